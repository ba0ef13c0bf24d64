/*
 * Contract for sacrifice lists: add, read all matching rows or one page of them by filter, map a
 * DataRow, and count matching records.
 */
using System.Data;
using BrabeNix.Model;
namespace BrabeNix.IDAL
{
    /// <summary>
    /// 祭品清单数据访问。实现：BrabeNix.SQLServerDAL.SacrificeList_DAL。
    /// </summary>
    public interface ISacrificeList
    {
        int Add(SacrificeList_Model model);
        DataTable GetDataTable(string filter);
        DataTable GetDataTable(int PageSize, int pageindex, string filter);
        SacrificeList_Model GetModel(DataRow dr);
        int GetReDataRecord(string filter);
    }
}
