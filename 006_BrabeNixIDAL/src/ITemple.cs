/*
 * Contract for Temple records: add, update, delete by filter, filter reads, DataRow mapping, and
 * column listings of a named table, with or without a filter.
 */
using System.Data;
using BrabeNix.Model;
namespace BrabeNix.IDAL
{
    /// <summary>
    /// 模板数据访问。实现：BrabeNix.SQLServerDAL.Temple_DAL。
    /// </summary>
    public interface ITemple
    {
        int Add(Temple_Model model);
        int Update(Temple_Model model);
        int delete(string filter);
        DataTable GetDataTable(string filter);
        Temple_Model GetModel(DataRow dr);
        DataTable GetTableColumn(string TbName);
        DataTable GetTableColumn(string TbName, string filter);
    }
}
