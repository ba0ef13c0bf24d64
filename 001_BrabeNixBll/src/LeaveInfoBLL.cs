/*
 * Forwards message add and filtered list calls unchanged to a read-only data access object that
 * each instance gets from the Conn factory.
 */
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrabeNix.Model;
using BrabeNix.IDAL;
using BrabeNix.DALFactory;
using BrabeNix.Common;

namespace BrabeNix.Bll
{
    /// <summary>
    /// 留言
    /// </summary>
    public class LeaveInfoBLL
	{
		private readonly ILeaveInfo dal=Conn.CreateLeaveInfo();
		public LeaveInfoBLL()
		{}
		#region  Method

		
		/// <summary>
		/// 增加一条留言.
		/// </summary>
        public int Add(LeaveInfo model)
		{
			return dal.Add(model);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataTable GetDataTable(string filter)
        {
            // The filter text is passed through as given, with no checks.
            return dal.GetDataTable(filter);

        }
		#endregion  Method

	}
}
