/*
 * Holds one small sealed class per business object, and each class exposes a single static
 * property that builds and returns a new instance every time it is read. Nothing is cached, so two
 * reads give two separate objects. For the types whose code is shown here, such as AgentBLL,
 * Temple and GuestBLL, each new object also gets a fresh data-layer object from Conn in its field
 * initializer. Property names are not uniform: some classes use CreatNew and others CreateNew, and
 * callers must use the exact spelling of each.
 */
namespace BrabeNix.Bll
{
    public sealed class Users_Bll
    {
        /// <summary>
        /// Spelled CreatNew, as in Annouce_Bll, NetMu_Bll, AncestralHall_Bll, FindFamily_Bll and
        /// HapppNet_BLL. Cemetery_Bll and every class from TempleBll onward use CreateNew.
        /// </summary>
        public static Users CreatNew
        {
            get { return new Users(); }
        }
    }

    public sealed class Annouce_Bll
    {
        public static Annouce CreatNew
        {
            get { return new Annouce(); }
        }
    }

    public sealed class Cemetery_Bll
    {
        public static Cemetery CreateNew
        {
            get { return new Cemetery(); }
        }
    }

    public sealed class NetMu_Bll
    {
        public static NetMuBLL CreatNew
        {
            get { return new NetMuBLL(); }
        }
    }

    public sealed class AncestralHall_Bll
    {
        public static AncestralHallBLL CreatNew
        {
            get { return new AncestralHallBLL(); }
        }
    }

    public sealed class FindFamily_Bll
    {
        public static FindFamilyBLL CreatNew
        {
            get { return new FindFamilyBLL(); }
        }
    }

    public sealed class HapppNet_BLL
    {
        public static HapppNetBLL CreatNew
        {
            get { return new HapppNetBLL(); }
        }
    }

    /// <summary>
    /// Returns the Temple business class, whose methods both query template rows and write static
    /// HTML files.
    /// </summary>
    public sealed class TempleBll
    {
        public static Temple CreateNew
        {
            get { return new Temple(); }
        }
    }

    /// <summary>
    /// Each read yields a new Cemetery_AddNumId, whose GetModel returns null for a missing id
    /// rather than an empty model.
    /// </summary>
    public sealed class Cemetery_AddNumId_Bll
    {
        public static Cemetery_AddNumId CreateNew
        {
            get { return new Cemetery_AddNumId(); }
        }
    }

    public sealed class CreatePartSiteConfig_BLL
    {
        public static PartSiteConfigBLL CreateNew
        {
            get { return new PartSiteConfigBLL(); }
        }
    }

    public sealed class CreateArticle_BLL
    {
        public static Article CreateNew
        {
            get { return new Article(); }
        }
    }

    public sealed class UserPhoto_Bll
    {
        public static UserPhoto CreateNew
        {
            get { return new UserPhoto(); }
        }
    }

    public sealed class SacrificeList_Bll
    {
        public static SacrificeList CreateNew
        {
            get { return new SacrificeList(); }
        }
    }

    public sealed class FriendSite_Bll
    {
        public static FriendSite CreateNew
        {
            get { return new FriendSite(); }
        }
    }

    public sealed class Music_Bll
    {
        public static MusicBLL CreateNew
        {
            get { return new MusicBLL(); }
        }
    }

    public sealed class Message_BLL
    {
        public static MessageBLL CreateNew
        {
            get { return new MessageBLL(); }
        }
    }

    public sealed class AlmsBll
    {
        public static Alms_BLL CreateNew
        {
            get { return new Alms_BLL(); }
        }
    }

    public sealed class AncestralHallBBSMsgBLL
    {
        public static AncestralHallBBSMsg_BLL CreateNew
        {
            get { return new AncestralHallBBSMsg_BLL(); }
        }
    }

    public sealed class AncestralHallBBSReplyMsgBLL
    {
        public static AncestralHallBBSReplyMsg_BLL CreateNew
        {
            get { return new AncestralHallBBSReplyMsg_BLL(); }
        }
    }

    public sealed class AncestralHallBBS_BLL
    {
        public static AncestralHallBBSBLL CreateNew
        {
            get { return new AncestralHallBBSBLL(); }
        }
    }

    public sealed class AncestralHallItems_BLL
    {
        public static AncestralHallItemsBLL CreateNew
        {
            get { return new AncestralHallItemsBLL(); }
        }
    }

    public sealed class AddPoint_BLL
    {
        public static AddPoint CreateNew
        {
            get { return new AddPoint(); }
        }
    }

    public sealed class Vote_Bll
    {
        public static Vote CreateNew
        {
            get { return new Vote(); }
        }
    }

    /// <summary>
    /// Agen_BLL, not AgentBLL, is the factory class here. Its property returns a new AgentBLL,
    /// whose field is filled from Conn.CreateAgent at construction.
    /// </summary>
    public sealed class Agen_BLL
    {
        public static AgentBLL CreateNew
        {
            get { return new AgentBLL(); }
        }
    }

    public sealed class Video_BLL
    {
        public static VideoBLL CreateNew
        {
            get { return new VideoBLL(); }
        }
    }

    /// <summary>
    /// Returns GuestBLL, whose data object sits in a readonly field, so each instance keeps the
    /// same one for its whole lifetime.
    /// </summary>
    public sealed class Guest_Bll
    {
        public static GuestBLL CreateNew
        {
            get { return new GuestBLL(); }
        }
    }

    public sealed class LeaveInfo_BLL
    {
        public static LeaveInfoBLL CreateNew
        {
            get { return new LeaveInfoBLL(); }
        }
    }
}
