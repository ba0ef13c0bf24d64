/*
 * Holds the values of one message entry and its reply as a mutable record. Each private field is
 * exposed through a property whose getter returns it and whose setter stores the given value
 * unchanged, with no validation, conversion or cross-field checks. No property reads another, so
 * callers may set them in any order, and any field never assigned keeps its language default.
 */
using System;
namespace BrabeNix.Model
{
	/// <summary>
	/// 实体类 Guest_Model。
	/// </summary>
	public class Guest_Model
	{
		#region Model

        /// <summary>
        /// GuestId starts at 0 until set. The class neither generates nor checks identifiers, so
        /// any uniqueness must come from whoever assigns it.
        /// </summary>
        private int guestId;
        public int GuestId
        {
            get { return guestId; }
            set { guestId = value; }
        }

        /// <summary>
        /// String fields in this class start as null, not empty, when never assigned, so readers of
        /// these properties should expect null.
        /// </summary>
        private string guestName;
        /// <summary>
        /// 留言人
        /// </summary>
        public string GuestName
        {
            get { return guestName; }
            set { guestName = value; }
        }

        /// <summary>
        /// Stored as a plain int. The setter accepts any value, so no range of codes is enforced
        /// here.
        /// </summary>
        private int guestSex;
        /// <summary>
        /// 留言人性别
        /// </summary>
        public int GuestSex
        {
            get { return guestSex; }
            set { guestSex = value; }
        }

        private string guestQQ;
        /// <summary>
        /// qq
        /// </summary>
        public string GuestQQ
        {
            get { return guestQQ; }
            set { guestQQ = value; }
        }

        private string guestMsn;
        /// <summary>
        /// msn
        /// </summary>
        public string GuestMsn
        {
            get { return guestMsn; }
            set { guestMsn = value; }
        }

        private string guestEmail;
        /// <summary>
        /// email
        /// </summary>
        public string GuestEmail
        {
            get { return guestEmail; }
            set { guestEmail = value; }
        }

        private string guestWebPage;
        /// <summary>
        /// 个人主页
        /// </summary>
        public string GuestWebPage
        {
            get { return guestWebPage; }
            set { guestWebPage = value; }
        }

        private string guestFeel;
        public string GuestFeel
        {
            get { return guestFeel; }
            set { guestFeel = value; }
        }

        private string guestHeadPortrait;
        /// <summary>
        /// 头像
        /// </summary>
        public string GuestHeadPortrait
        {
            get { return guestHeadPortrait; }
            set { guestHeadPortrait = value; }
        }

        private string guestIP;
        /// <summary>
        /// 留言人ip
        /// </summary>
        public string GuestIP
        {
            get { return guestIP; }
            set { guestIP = value; }
        }

        private string guestTitle;
        /// <summary>
        /// 留言标题
        /// </summary>
        public string GuestTitle
        {
            get { return guestTitle; }
            set { guestTitle = value; }
        }

        private string guestContent;
        /// <summary>
        /// 留言内容
        /// </summary>
        public string GuestContent
        {
            get { return guestContent; }
            set { guestContent = value; }
        }

        /// <summary>
        /// An unassigned DateTime field holds DateTime.MinValue, so a record whose time was never
        /// set reports that value rather than null.
        /// </summary>
        private DateTime guestTime;
        /// <summary>
        /// 留言时间
        /// </summary>
        public DateTime GuestTime
        {
            get { return guestTime; }
            set { guestTime = value; }
        }

        private string adminReply;
        /// <summary>
        /// 留言回复
        /// </summary>
        public string AdminReply
        {
            get { return adminReply; }
            set { adminReply = value; }
        }

        /// <summary>
        /// Also defaults to DateTime.MinValue until assigned. It is not tied to AdminReply, so
        /// setting one leaves the other unchanged.
        /// </summary>
        private DateTime adminReplyTime;
        /// <summary>
        /// 留言回复时间
        /// </summary>
        public DateTime AdminReplyTime
        {
            get { return adminReplyTime; }
            set { adminReplyTime = value; }
        }

        /// <summary>
        /// The explicit 0 equals the int default, so a new instance starts with this flag at 0. The
        /// setter still accepts any other int.
        /// </summary>
        private int isPassed=0;
        /// <summary>
        /// 是否审阅
        /// </summary>
        public int IsPassed
        {
            get { return isPassed; }
            set { isPassed = value; }
        }

        private int isPrivate =0;
        /// <summary>
        /// 是否私密
        /// </summary>
        public int IsPrivate
        {
            get { return isPrivate; }
            set { isPrivate = value; }
        }

        /// <summary>
        /// Starts at 0 like the flags above, through the default rather than an initializer.
        /// </summary>
        private int isDl;
        /// <summary>
        /// 是否代理人
        /// </summary>
        public int IsDl
        {
            get { return isDl; }
            set { isDl = value; }
        }

        /// <summary>
        /// Also 0 until assigned. No code here links it to the other flags.
        /// </summary>
        private int isUser;
        /// <summary>
        /// 是否注册会员
        /// </summary>
        public int IsUser
        {
            get { return isUser; }
            set { isUser = value; }
        }

		#endregion Model

	}
}
