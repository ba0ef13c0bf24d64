/*
 * Holds one photo: its category ClassId, name and URL, uploader CreateId, hit count, add time,
 * review and deletion status, a note, a type and a channel id. Every field except addtime has an
 * initializer, so the ints start at 0 and the strings start empty.
 */
using System;
namespace BrabeNix.Model
{
    /// <summary>
    /// 图片表
    /// </summary>
    public class UserPhoto_Model
    {
        public UserPhoto_Model()
        { }
        #region Model
        private int id = 0;
        private int classid = 0;
        private string photoname = "";
        private int createid = 0;
        /// <summary>
        /// hits starts at 0 and has no increment method, so counting happens outside this class.
        /// </summary>
        private int hits = 0;
        private DateTime addtime;

        private string photourl = "";
        /// <summary>
        /// ischeck and isdel start at 0, which the property comments below describe as unreviewed
        /// and valid. The setters accept any int, including values outside those documented states.
        /// </summary>
        private int ischeck = 0;
        private string readme = "";
        private int isdel = 0;
        /// <summary>
        /// Types and ChannelID are plain ints with no range defined here.
        /// </summary>
        private int types = 0;
        private int channelid = 0;
        public int Id
        {
            set { id = value; }
            get { return id; }
        }
        public int ClassId
        {
            set { classid = value; }
            get { return classid; }
        }
        public string PhotoName
        {
            set { photoname = value; }
            get { return photoname; }
        }

        public int CreateId
        {
            set { createid = value; }
            get { return createid; }
        }
        public int Hits
        {
            set { hits = value; }
            get { return hits; }
        }
        public DateTime Addtime
        {
            set { addtime = value; }
            get { return addtime; }
        }
        
        /// <summary>
        /// 图片地址
        /// </summary>
        public string PhotoUrl
        {
            set { photourl = value; }
            get { return photourl; }
        }
        /// <summary>
        /// 审核状态 1审核 0未审核
        /// </summary>
        public int IsCheck
        {
            set { ischeck = value; }
            get { return ischeck; }
        }
        /// <summary>
        /// 说明
        /// </summary>
        public string Readme
        {
            set { readme = value; }
            get { return readme; }
        }
        /// <summary>
        /// 删除状态0有效1删除2待删除
        /// </summary>
        public int IsDel
        {
            set { isdel = value; }
            get { return isdel; }
        }
        public int Types
        {
            set { types = value; }
            get { return types; }
        }
        public int ChannelID
        {
            set { channelid = value; }
            get { return channelid; }
        }
        #endregion Model

    }
}
