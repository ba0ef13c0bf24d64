namespace BrabeNix.Model
{
    /// <summary>
    /// Offering record. Strings start as "" and ints at 0.
    /// </summary>
    public class SacrificeList_Model
    {
        /// <summary>
        /// ID
        /// </summary>
        private int id = 0;
        /// <summary>
        /// 用户名
        /// </summary>
        private string username = "";
        /// <summary>
        /// 用户IDID
        /// </summary>
        private int userid = 0;
        /// <summary>
        /// 逝者名字
        /// </summary>
        private string truename = "";
        /// <summary>
        /// 留言内容
        /// </summary>
        private string content = "";
        /// <summary>
        /// 添加时间
        /// </summary>
        private string addtime = "";
        /// <summary>
        /// 频道ID
        /// </summary>
        private string channelId = "";
        /// <summary>
        /// 图片ID
        /// </summary>
        private int photoid = 0;
        /// <summary>
        /// Has no summary. Starts at 0 and accepts any int.
        /// </summary>
        private int classid = 0;
        /// <summary>
        /// 类型ID
        /// </summary>
        private int typeId = 0;
        /// <summary>
        /// NET_IP
        /// </summary>
        private string netIp = "";
        public SacrificeList_Model()
        { }

        /// <summary>
        /// ID
        /// </summary>
        public int Id
        {
            set { id = value; }
            get { return id; }
        }
        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName
        {
            // Both UserName and UserId are stored. Nothing here keeps them in step.
            set { username = value; }
            get { return username; }
        }

        /// <summary>
        /// 用户IDID
        /// </summary>
        public int UserId
        {
            set { userid = value; }
            get { return userid; }
        }

        /// <summary>
        /// 逝者名字
        /// </summary>
        public string TrueName
        {
            // The name is stored as text, not linked by id to a memorial record.
            set { truename = value; }
            get { return truename; }
        }
       
        /// <summary>
        ///留言内容
        /// </summary>
        public string Content
        {
            set { content = value; }
            get { return content; }
        }
        /// <summary>
        /// 添加时间
        /// </summary>
        public string Addtime
        {
            // The add time is a string, not a DateTime, so sorting compares text and no date
            // format is enforced.
            set { addtime = value; }
            get { return addtime; }
        }
        /// <summary>
        /// 频道ID
        /// </summary>
        public string ChannelId
        {
            // The summary calls it an ID, but it is a string compared as text.
            set { channelId = value; }
            get { return channelId; }
        }
        /// <summary>
        /// 图片ID
        /// </summary>
        public int PhotoId
        {
            set { photoid = value; }
            get { return photoid; }
        }
        public int Classid
        {
            set { classid = value; }
            get { return classid; }
        }
        /// <summary>
        /// 类型ID
        /// </summary>
        public int TypeId
        {
            set { typeId = value; }
            get { return typeId; }
        }

        /// <summary>
        /// NET_IP
        /// </summary>
        public string NetIp
        {
            // The address is a free string with no format check.
            set { netIp = value; }
            get { return netIp; }
        }

    }
}
