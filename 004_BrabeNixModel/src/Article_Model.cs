/*
 * Holds one article record as a mutable object, with each private field below paired with a public
 * property whose setter stores the value as given and whose getter returns it. No property checks,
 * converts or links to another. Any consistency between values, such as between the flag fields,
 * has to be kept by the code that fills the object.
 */
using System;
namespace BrabeNix.Model
{
    /// <summary>
    /// 文章
    /// </summary>
    public class Article_Model
    {
        /// <summary>
        /// The constructor does nothing. A new instance starts with its int fields at 0, its string
        /// fields null and updateTime at DateTime.MinValue until a setter runs.
        /// </summary>
        public Article_Model()
        { }
        #region Model
        private int articleID;
        private int channelType;
        private int channelTypeID;
        private int classID;
        /// <summary>
        /// The title text and its styling are stored apart: the text here, then the type, color and
        /// the titleFontBlod and titleFontIta ints after it. Nothing here merges them into markup.
        /// </summary>
        private string title;
        private int titleFontType;
        /// <summary>
        /// The color is kept as a free string, so its format is whatever the caller writes.
        /// </summary>
        private string titleFontColor;
        private int titleFontBlod;
        private int titleFontIta;
        private string keyWord;
        private string author;
        private string copyFrom;
        private string content;
        private int includePic;
        private string defaultPicUrl;
        /// <summary>
        /// This is an int with no bound enforced here, so a value of 0 or below is stored
        /// unchanged.
        /// </summary>
        private int maxCharPerPage;
        private int hits;
        private int readScore;
        private int appraiseNum;
        private int editorId;
        /// <summary>
        /// The fields from isMaster through isDel are ints rather than bools, so a setter accepts
        /// any integer, not just 0 and 1. Code reading them must decide how to treat other values.
        /// </summary>
        private int isMaster;
        private int isPassed;
        private int isCommend;
        private int isHot;
        private int isTop;
        private int isDel;
        /// <summary>
        /// When never set this stays DateTime.MinValue, which a reader cannot tell apart from a
        /// stored minimum date.
        /// </summary>
        private DateTime updateTime;
        public int ArticleID
        {
            set { articleID = value; }
            get { return articleID; }
        }
        public int ChannelType
        {
            set { channelType = value; }
            get { return channelType; }
        }
        public int ChannelTypeID
        {
            set { channelTypeID = value; }
            get { return channelTypeID; }
        }
        public int ClassID
        {
            set { classID = value; }
            get { return classID; }
        }
        public string Title
        {
            set { title = value; }
            get { return title; }
        }
        public int TitleFontType
        {
            set { titleFontType = value; }
            get { return titleFontType; }
        }
        public string TitleFontColor
        {
            set { titleFontColor = value; }
            get { return titleFontColor; }
        }
        public int TitleFontBlod
        {
            set { titleFontBlod = value; }
            get { return titleFontBlod; }
        }
        public int TitleFontIta
        {
            set { titleFontIta = value; }
            get { return titleFontIta; }
        }
        public string KeyWord
        {
            set { keyWord = value; }
            get { return keyWord; }
        }
        public string Author
        {
            set { author = value; }
            get { return author; }
        }
        public string CopyFrom
        {
            set { copyFrom = value; }
            get { return copyFrom; }
        }
        public string Content
        {
            set { content = value; }
            get { return content; }
        }
        public int IncludePic
        {
            set { includePic = value; }
            get { return includePic; }
        }
        public string DefaultPicUrl
        {
            set { defaultPicUrl = value; }
            get { return defaultPicUrl; }
        }
        public int MaxCharPerPage
        {
            set { maxCharPerPage = value; }
            get { return maxCharPerPage; }
        }
        public int Hits
        {
            set { hits = value; }
            get { return hits; }
        }
        public int ReadScore
        {
            set { readScore = value; }
            get { return readScore; }
        }
        public int AppraiseNum
        {
            set { appraiseNum = value; }
            get { return appraiseNum; }
        }
        public int EditorId
        {
            set { editorId = value; }
            get { return editorId; }
        }
        public int IsMaster
        {
            set { isMaster = value; }
            get { return isMaster; }
        }
        public int IsPassed
        {
            set { isPassed = value; }
            get { return isPassed; }
        }
        public int IsCommend
        {
            set { isCommend = value; }
            get { return isCommend; }
        }
        public int IsHot
        {
            set { isHot = value; }
            get { return isHot; }
        }
        public int IsTop
        {
            set { isTop = value; }
            get { return isTop; }
        }
        public int IsDel
        {
            set { isDel = value; }
            get { return isDel; }
        }
        public DateTime UpdateTime
        {
            set { updateTime = value; }
            get { return updateTime; }
        }
        #endregion Model
    }
}
