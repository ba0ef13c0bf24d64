/*
 * Declares listing, row-to-model conversion, adding, deleting and setting payment of Alms records;
 * Delete and setPay select rows by condition text.
 */
using System.Data;
using BrabeNix.Model;
namespace BrabeNix.IDAL
{
    /// <summary>
    /// 捐款数据访问。实现：BrabeNix.SQLServerDAL.Alms_DAl（internal 类）。
    /// </summary>
    public interface IAlms
    {
        DataTable GetDataTable(string filter);
        Alms_Model GetModel(DataRow dr);
        int Add(Alms_Model md);
        int Delete(string filter);
        int setPay(int isPay, string filter);
    }
}
