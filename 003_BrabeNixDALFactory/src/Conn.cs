/*
 * Picks a data-access implementation at run time and hands it back behind one of the BrabeNix.IDAL
 * interfaces. The path property reads the configured database type and returns one of two assembly
 * names. Each Create method appends a fixed class name to that assembly name, loads the assembly
 * by name and builds the type through reflection. The caller gets the object only through the
 * interface. The assembly name therefore also has to be the namespace that holds every data-access
 * class, and both assemblies must define the same class names.
 */
using System;
using System.Reflection;
using BrabeNix.IDAL;
using BrabeNix.Config;
namespace BrabeNix.DALFactory
{
    /// <summary>
    /// Holds no state. Every factory method depends only on the current value of path, so a change
    /// to the configured DbType affects the next call without any reset.
    /// </summary>
    public class Conn
    {
        /// <summary>
        /// Empty and has no fields to set up, so the class needs no call order before the factory
        /// methods are used.
        /// </summary>
        static Conn()
        { }

        /// <summary>
        /// Recomputed on every access by calling GetBaseConfig. Each Create method reads it twice:
        /// once to build the type name and once to load the assembly.
        /// </summary>
        public static string path
        {
            // The match ignores case and surrounding whitespace. For example, " Sql " becomes
            // "sql" and selects BrabeNix.SQLServerDAL. Any other value, such as "access" or
            // "mysql", falls through to BrabeNix.AccessDAL, so there are only two possible
            // results.
            get { if (BrabeNix.Config.BaseConfig.GetBaseConfig().DbType.ToLower().Trim() == "sql") return "BrabeNix.SQLServerDAL"; return "BrabeNix.AccessDAL"; }
        }
        /// <summary>
        /// Returns an IAdmin backed by whichever Admin_DAL class the configuration selects. Each
        /// method below follows the same three steps and changes only the class name and the target
        /// interface.
        /// </summary>
        public static IAdmin CreateAdmin()
        {
            // With DbType "sql", this gives "BrabeNix.SQLServerDAL.Admin_DAL". It must be the full
            // type name, because CreateInstance searches for that exact name inside the loaded
            // assembly.
            string ClassNamespace = path + ".Admin_DAL";

            // Assembly.Load throws if no assembly with that name can be found.
            // CreateInstance(string) uses the public parameterless constructor and returns null
            // when no type has that name.
            object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
            // A null from CreateInstance passes through this cast as null, so callers can receive
            // null. A type that exists but does not implement IAdmin throws InvalidCastException
            // here.
            return (IAdmin)objType;
        }

        public static IProvince CreateProvince()
        {
            string ClassNamespace = path + ".Province_DAL";

            object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
            return (IProvince)objType;
        }

        public static ICity CreateCity()
        {
            string ClassNamespace = path + ".City_DAL";

            object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
            return (ICity)objType;
        }

        public static IFriendSite CreateFriendSite()
        {
            string ClassNamespace = path + ".FriendSite_DAL";

            object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
            return (IFriendSite)objType;
        }

        public static IAnnounce CreateAnnounce()
        {
            string ClassNamespace = path + ".Announce_DAL";

            object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
            return (IAnnounce)objType;
        }
        public static IPager CreatePager()
        {
            // This is the only class name here made of the bare word with no suffix. The string
            // must equal the type's name exactly in both assemblies.
            string ClassNamespace = path + ".Pager";

            object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
            return (IPager)objType;
        }
        public static IVote CreateVote()
        {
            string ClassNamespace = path + ".Vote_DAL";

            object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
            return (IVote)objType;
        }
        public static IAddPoint CreateAddPoint()
        {
            string ClassNamespace = path + ".AddPoint_DAL";

            object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
            return (IAddPoint)objType;
        }
        public static IPoint_Log CreatePointLog()
        {
            string ClassNamespace = path + ".Point_Log_DAL";

            object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
            return (IPoint_Log)objType;
        }
        public static IArticle CreateArticle()
        {
            string ClassNamespace = path + ".Article_DAL";

            object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
            return (IArticle)objType;
        }
        public static ISaleNumber CreateSaleNumber()
        {
            string ClassNamespace = path + ".SaleNumber_DAL";

            object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
            return (ISaleNumber)objType;
        }
        public static IGuest CreateGuest()
        {
            string ClassNamespace = path + ".Guest_DAL";

            object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
            return (IGuest)objType;
        }
        /// <summary>
        /// The method name is plural, but the type it builds is User_DAL. The class string alone
        /// decides what gets instantiated.
        /// </summary>
        public static IUser CreateUsers()
        {
            string ClassNamespace = path + ".User_DAL";

            object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
            return (IUser)objType;
        }
        public static IIntegral CreateIntegral()
        {
            string ClassNamespace = path + ".Integral_DAL";

            object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
            return (IIntegral)objType;
        }
        public static IMemorial_Type CreateMemorial_Type()
        {
            string ClassNamespace = path + ".Memorial_Type_DAL";

            object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
            return (IMemorial_Type)objType;
        }
        public static IMemorial CreateMemorial()
        {
            string ClassNamespace = path + ".Memorial_DAL";

            object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
            return (IMemorial)objType;
        }
        /// <summary>
        /// Builds LoveWall_DAL. The method name has no effect on which type is created; only the
        /// string below matters.
        /// </summary>
        public static ILoveWall CreageLoveWall()
        {
            string ClassNamespace = path + ".LoveWall_DAL";
            object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
            return (ILoveWall)objType;
        }
        public static INetMu CreateNetMu()
        {
            string ClassNamespace = path + ".NetMu_DAL";
            object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
            return (INetMu)objType;
        }
        public static IUserPhoto CreateUserPhoto()
        {
            string ClassNamespace = path + ".UserPhoto_DAL";
            object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
            return (IUserPhoto)objType;
        }
        public static IUserPhoto_Class CreatePhotoClass()
        {
            // Type lookup by this CreateInstance overload is case-sensitive. The lowercase "class"
            // in this name therefore has to match the class as declared.
            string ClassNamespace = path + ".UserPhoto_class_DAL";
            object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
            return (IUserPhoto_Class)objType;
        }
        public static IFindFamily CreateFindFamily()
        {
            // Like the Agent, Music and LeaveInfo lookups, this one has no underscore before DAL.
            // Each class name is spelled out individually rather than derived from a shared
            // pattern.
            string ClassNamespace = path + ".FindFamilyDAL";
            object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
            return (IFindFamily)objType;
        }
        public static ICemetery CreateCemetery()
        {
            string ClassNamespace = path + ".Cemetery_DAL";
            object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
            return (ICemetery)objType;
        }
        public static IHappyPet CreateHappyPet()
        {
            string ClassNamespace = path + ".HappyPet_DAL";
            object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
            return (IHappyPet)objType;
        }
        public static ITemple CreateTemple()
        {
            string ClassNamespace = path + ".Temple_DAL";
            object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
            return (ITemple)objType;
        }
        public static IAncestralHall CreateAncestralHall()
        {
            string ClassNamespace = path + ".AncestralHall_DAL";
            object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
            return (IAncestralHall)objType;
        }
        public static IAncestralHallBBS CreateAncestralHallBBS()
        {
            string ClassNamespace = path + ".AncestralHallBBS_DAL";
            object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
            return (IAncestralHallBBS)objType;
        }
        public static IAncestralHallItems CreateAncestralHallItems()
        {
            string ClassNamespace = path + ".AncestralHallItems_DAL";
            object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
            return (IAncestralHallItems)objType;
        }
        public static IAgent CreateAgent()
        {
            string ClassNamespace = path + ".AgentDAL";
            object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
            return (IAgent)objType;
        }
        public static ICemetery_AddNumId CreateCemetery_AddNumId()
        {
            string ClassNamespace = path + ".Cemetery_AddNumId_DAL";

            object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
            return (ICemetery_AddNumId)objType;
        }
        public static IPartSiteConfig CreatePartSiteConfig()
        {
            string ClassNamespace = path + ".PartSiteConfig_DAL";

            object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
            return (IPartSiteConfig)objType;
        }
        public static ISacrificeList CreateSacrificeList()
        {
            string ClassNamespace = path + ".SacrificeList_DAL";

            object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
            return (ISacrificeList)objType;
        }
        public static IMusic CreateMusic()
        {
            string ClassNamespace = path + ".MusicDAL";

            object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
            return (IMusic)objType;
        }
        public static IMessage CreateMessage()
        {
            string ClassNamespace = path + ".Message_DAL";

            object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
            return (IMessage)objType;
        }
        public static IAlms CreateAlms()
        {
            // The string is used exactly as written, with a lowercase final "l". The lookup
            // succeeds only if the class in the selected assembly is spelled with that same
            // casing.
            string ClassNamespace = path + ".Alms_DAl";

            object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
            return (IAlms)objType;
        }
        public static IAncestralHallBBSMsg CreateAncestralHallBBSMsg_DAL()
        {

            string ClassNamespace = path + ".AncestralHallBBSMsg_DAL";

            object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
            return (IAncestralHallBBSMsg)objType;

        }
        public static IAncestralHallBBSReplyMsg CreateAncestralHallBBSReplyMsg_DAL()
        {

            string ClassNamespace = path + ".AncestralHallBBSReplyMsg_DAL";

            object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
            return (IAncestralHallBBSReplyMsg)objType;

        }
        /// <summary>
        /// The returned object has no fixed entity behind it, unlike the other factories. Like
        /// them, it still depends on the selected assembly defining a class named
        /// ExcuteSqlText_DAL.
        /// </summary>
        public static IExcuteSqlText CreateExcuteSqlText_DAL()
        {

            string ClassNamespace = path + ".ExcuteSqlText_DAL";

            object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
            return (IExcuteSqlText)objType;

        }

        public static IVideo CreateVideo()
        {

            string ClassNamespace = path + ".Video_DAL";

            object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
            return (IVideo)objType;

        }

        /// <summary>
        /// Each call returns a fresh instance; nothing is cached between calls. Callers that want
        /// to reuse one data-access object must keep the returned reference themselves.
        /// </summary>
        public static ILeaveInfo CreateLeaveInfo()
        {

            string ClassNamespace = path + ".LeaveInfoDAL";

            object objType = Assembly.Load(path).CreateInstance(ClassNamespace);
            return (ILeaveInfo)objType;
            
        }
    }
}
