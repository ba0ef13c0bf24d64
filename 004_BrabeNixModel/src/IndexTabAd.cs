/*
 * A plain data holder for four values: an integer id, two strings and an add time. Each value sits
 * behind a get/set property that reads or writes its private field with no checks, so null or
 * empty strings are stored as given.
 */
using System;

namespace BrabeNix.Model
{
    /// <summary>
    /// 首页标签广告实体类
    /// </summary>
    public class IndexTabAd
    {
        /// <summary>
        /// Leaves every field at its language default: Id 0, both strings null and Addtime
        /// DateTime.MinValue, until the properties are set.
        /// </summary>
        public IndexTabAd()
        { }
        /// <summary>
        /// The parameters share the field names, so the "this." prefix is what makes each line
        /// assign to the field rather than back to the parameter.
        /// </summary>
        public IndexTabAd(int _id,string _pictext,string _picTitle,DateTime _addtime)
        {
            this._id = _id;
            this._pictext = _pictext;
            this._picTitle = _picTitle;
            this._addtime = _addtime;
        }
        #region Property
        private int _id;
        private string _pictext;
        private string _picTitle;
        private DateTime _addtime;
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public string Pictext
        {
            get { return _pictext; }
            set { _pictext = value; }
        }
        public string PicTitle
        {
            get { return _picTitle; }
            set { _picTitle = value; }
        }
        public DateTime Addtime
        {
            get { return _addtime; }
            set { _addtime = value; }
        }
        #endregion
    }
}
