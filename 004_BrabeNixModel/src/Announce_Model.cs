/*
 * Carries one announcement as plain settable properties: its title, content, hot and new flags,
 * and add time.
 */
using System;
namespace BrabeNix.Model
{
    /// <summary>
    /// 公告
    /// </summary>
    public class Announce_Model
    {
        public Announce_Model()
        { }
        #region Model
        private int id;
        private string title;
        private string content;
        /// <summary>
        /// Hot and IsNew are ints that stay 0 until set, with no range check.
        /// </summary>
        private int hot;
        private int isNew;
        /// <summary>
        /// Addtime is a DateTime here, unlike the string Addtime in Alms_Model, and is
        /// DateTime.MinValue until set.
        /// </summary>
        private DateTime addtime;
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
        public string Content
        {
            set { content = value; }
            get { return content; }
        }
        public int Hot
        {
            set { hot = value; }
            get { return hot; }
        }
        public int IsNew
        {
            set { isNew = value; }
            get { return isNew; }
        }
        public DateTime Addtime
        {
            set { addtime = value; }
            get { return addtime; }
        }
        #endregion Model
    }
}
