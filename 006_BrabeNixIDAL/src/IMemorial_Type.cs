/*
 * Contract for memorial types: read rows by filter, update one model, and map a DataRow to a
 * model.
 */
using System.Data;
using BrabeNix.Model;
namespace BrabeNix.IDAL
{
    /// <summary>
    /// 纪念馆类型数据访问。实现：BrabeNix.SQLServerDAL.Memorial_Type_DAL。
    /// </summary>
    public interface IMemorial_Type
    {
        DataTable GetDataTable(string filter);
        int Update(Memorial_Type_Model model);
        Memorial_Type_Model GetModel(DataRow dr);
    }
}
