/*
 * Holds one memorial type entry as seven fields, each behind a property that stores and returns
 * the value unchanged.
 */
using System;
namespace BrabeNix.Model
{
    /// <summary>
    /// 纪念馆类型
    /// </summary>
    public class Memorial_Type_Model
    {
        public Memorial_Type_Model()
        { }
        #region Model
        private int id;
        private string typeName;
        private string typePoint;
        private string readme;
        private DateTime addtime;
        /// <summary>
        /// OrderId is a plain int and duplicates are allowed. Any ordering by it happens in the
        /// code that reads these objects, not here.
        /// </summary>
        private int orderId;
        private int typeInt;
        public int Id
        {
            set { id = value; }
            get { return id; }
        }
        public string TypeName
        {
            set { typeName = value; }
            get { return typeName; }
        }
        public string TypePoint
        {
            set { typePoint = value; }
            get { return typePoint; }
        }
        public string Readme
        {
            set { readme = value; }
            get { return readme; }
        }
        public DateTime Addtime
        {
            set { addtime = value; }
            get { return addtime; }
        }
        public int OrderId
        {
            set { orderId = value; }
            get { return orderId; }
        }
        public int TypeInt
        {
            set { typeInt = value; }
            get { return typeInt; }
        }
        #endregion Model
    }
}
