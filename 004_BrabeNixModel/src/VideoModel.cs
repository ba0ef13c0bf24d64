/*
 * Holds one video entry: a title, a Pic reference, up to five address strings, a description, a
 * type string, add time, Hot and CommedLevel numbers and an IsCheck flag. Properties store and
 * return values unchanged with no checks.
 */
using System;
namespace BrabeNix.Model
{
    /// <summary>
    /// 视频类
    /// </summary>
    public class VideoModel
    {
        public VideoModel()
        { }
        #region Model
        private int id;
        private string title;
        private string pic;
        /// <summary>
        /// Address1 through Address5 are five independent slots, not a list. Any of them may be
        /// null, and nothing here orders them or removes duplicates, so callers choosing a source
        /// must check each one.
        /// </summary>
        private string address1;
        private string address2;
        private string address3;
        private string address4;
        private string address5;
        private string description;
        /// <summary>
        /// VideoType is a string, so no fixed set of types is enforced.
        /// </summary>
        private string videoType;
        /// <summary>
        /// addTime reads DateTime.MinValue until assigned.
        /// </summary>
        private DateTime addTime;
        /// <summary>
        /// hot, commedLevel and isCheck have no initializers and start at 0, and any int is
        /// accepted.
        /// </summary>
        private int hot;
        private int commedLevel;
        private int isCheck;
        public int Id
        {
            set { id = value; }
            get { return id; }
        }
        public string Title
        {
            set { title = value; }
            get { return title; }
        }
        public string Pic
        {
            set { pic = value; }
            get { return pic; }
        }
        public string Address1
        {
            set { address1 = value; }
            get { return address1; }
        }

        public string Address2
        {
            set { address2 = value; }
            get { return address2; }
        }
        public string Address3
        {
            set { address3 = value; }
            get { return address3; }
        }
        public string Address4
        {
            set { address4 = value; }
            get { return address4; }
        }
        public string Address5
        {
            set { address5 = value; }
            get { return address5; }
        }
        public string Description
        {
            set { description = value; }
            get { return description; }
        }
        public string VideoType
        {
            set { videoType = value; }
            get { return videoType; }
        }
        public DateTime AddTime
        {
            set { addTime = value; }
            get { return addTime; }
        }
        public int Hot
        {
            set { hot = value; }
            get { return hot; }
        }
        public int CommedLevel
        {
            set { commedLevel = value; }
            get { return commedLevel; }
        }
        public int IsCheck
        {
            set { isCheck = value; }
            get { return isCheck; }
        }
        #endregion Model
    }
}
