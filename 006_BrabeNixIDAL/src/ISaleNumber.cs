/*
 * Contract for sale numbers: add, map a DataRow, load by id, NumberIsTrue on a model returning an
 * int, and two filter reads, one of them for NetMu ids.
 */
using System.Data;
using BrabeNix.Model;
namespace BrabeNix.IDAL
{
    /// <summary>
    /// 靓号数据访问。实现：BrabeNix.SQLServerDAL.SaleNumber_DAL。
    /// </summary>
    public interface ISaleNumber
    {
        int add(SaleNumber_Model model);
        SaleNumber_Model GetModel(DataRow dr);
        SaleNumber_Model GetModel(int id);
        int NumberIsTrue(SaleNumber_Model model);
        DataTable GetDataTable(string filter);
        DataTable GetNetMuIdDataTable(string filter);
    }
}
