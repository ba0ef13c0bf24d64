/*
 * Holds the settings of a paged query and hands them to a pager object from the data layer.
 * ControlBind binds the control in Obj and recordcount returns a count. Both read the current
 * field values at call time, so set the properties before calling either one.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

namespace BrabeNix.Bll
{
    public class Pager
    {
        /// <summary>
        /// Created once for each Pager instance as it is constructed, and shared by both methods.
        /// </summary>
        private BrabeNix.IDAL.IPager PageBind = DALFactory.Conn.CreatePager();
        private Control obj;
        public Control Obj { get => obj; set => obj = value; }
        private string tablename = "";
        public string TableName { get => tablename; set => tablename = value; }
        /// <summary>
        /// When no column list is set, " * " is passed.
        /// </summary>
        private string recolumns = " * ";
        public string Recolumns { get => recolumns; set => recolumns = value; }
        private string orderfld = "";
        public string Orderfld { get => orderfld; set => orderfld = value; }
        private int pageIndex = 1;
        public int PageIndex { get => pageIndex; set => pageIndex = value; }
        private int pageSize = 10;
        public int PageSize { get => pageSize; set => pageSize = value; }
        private string orderType = "";
        public string OrderType { get => orderType; set => orderType = value; }
        private string whereStr = "";
        public string WhereStr { get => whereStr; set => whereStr = value; }
        private string ident = "";
        public string Ident { get => ident; set => ident = value; }

        /// <summary>
        /// 绑定控件
        /// </summary>
        public void ControlBind()
        {
            PageBind.ControlBind(Obj, tablename, recolumns, orderfld, pageIndex, pageSize, orderType, whereStr, ident);
        }

        /// <summary>
        /// Passes the same arguments as ControlBind and returns the int that ReCount gives.
        /// </summary>
        public int recordcount()
        {
            return PageBind.ReCount(Obj,tablename, recolumns, orderfld, pageIndex, pageSize, orderType, whereStr, ident);
        }
    }
}
