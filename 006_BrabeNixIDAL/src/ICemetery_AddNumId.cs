/*
 * Contract for cemetery number records: GetModel maps one DataRow, GetData returns models as a
 * List while GetDataTable returns the raw rows, and update and delete also take filter strings.
 */
using System.Collections.Generic;
using System.Data;
using BrabeNix.Model;
namespace BrabeNix.IDAL
{
    /// <summary>
    /// 公墓编号数据访问。实现：BrabeNix.SQLServerDAL.Cemetery_AddNumId_DAL。
    /// </summary>
    public interface ICemetery_AddNumId
    {
        Cemetery_AddNumId_Model GetModel(DataRow dr);
        int Add(Cemetery_AddNumId_Model md);
        List<Cemetery_AddNumId_Model> GetData(string filter);
        DataTable GetDataTable(string filter);
        int Update(string Upfilter, string filter);
        int delete(string filter);
    }
}
