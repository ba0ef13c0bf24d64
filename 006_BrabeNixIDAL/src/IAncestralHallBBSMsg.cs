/*
 * Contract for ancestral hall forum messages: add a model, read chosen columns by filter as a
 * DataTable, or delete by filter.
 */
using System.Data;
using BrabeNix.Model;
namespace BrabeNix.IDAL
{
    /// <summary>
    /// 宗祠论坛留言数据访问。实现：BrabeNix.SQLServerDAL.AncestralHallBBSMsg_DAL。
    /// </summary>
    public interface IAncestralHallBBSMsg
    {
        int Add(AncestralHallBBSMsgModel model);
        DataTable GetDataTable(string queryProperties, string filter);
        int Delete(string filter);
    }
}
