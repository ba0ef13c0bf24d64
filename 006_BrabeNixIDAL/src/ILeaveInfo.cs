/*
 * Contract for leave info: add one model, or read rows by filter as a DataTable.
 */
using System.Data;
using BrabeNix.Model;
namespace BrabeNix.IDAL
{
    /// <summary>
    /// 留言信息数据访问。实现：BrabeNix.SQLServerDAL.LeaveInfoDAL。
    /// </summary>
    public interface ILeaveInfo
    {
        int Add(LeaveInfo model);
        DataTable GetDataTable(string filter);
    }
}
