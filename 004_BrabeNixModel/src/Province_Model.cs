/*
 * Holds one province entry: an Id, ClassName text and Addtime. City_Model keeps a ProvinceID of
 * the same int type, and ClassName here starts empty rather than null.
 */
using System;
namespace BrabeNix.Model
{
    /// <summary>
    /// 省市_省
    /// </summary>
    public class Province_Model
    {
        public Province_Model()
        { }
        #region Model
        private int id = 0;
        private string classname = "";
        private DateTime addtime;

        public int Id
        {
            set { id = value; }
            get { return id; }
        }
        public string ClassName
        {
            set { classname = value; }
            get { return classname; }
        }
        public DateTime Addtime
        {
            set { addtime = value; }
            get { return addtime; }
        }
        #endregion Model

    }
}
