/*
 * Holds one city entry: its Id, ClassName text, the owning ProvinceID, a ProvinceName string and
 * Addtime. ProvinceID and ProvinceName are stored independently, so nothing keeps them consistent
 * and callers must set both.
 */
using System;
namespace BrabeNix.Model
{
    /// <summary>
    /// 省市_市
    /// </summary>
    public class City_Model
    {
        public City_Model()
        { }
        #region Model
        private int id = 0;
        private string classname = "";
        private int provinceid = 0;
        private string provinceName = "";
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
        public int ProvinceID
        {
            set { provinceid = value; }
            get { return provinceid; }
        }
        public string ProvinceName
        {
            set { provinceName = value; }
            get { return provinceName; }
        }
        public DateTime Addtime
        {
            set { addtime = value; }
            get { return addtime; }
        }
        #endregion Model

    }
}
