/*
 * Contract for photo album classes: filter reads, update, add, delete by model, DataRow mapping,
 * and GetModelColumn, which returns one named column for an id typed as T.
 */
using System.Data;
using BrabeNix.Model;
namespace BrabeNix.IDAL
{
    /// <summary>
    /// 会员相册分类数据访问。实现：BrabeNix.SQLServerDAL.UserPhoto_class_DAL。
    /// </summary>
    public interface IUserPhoto_Class
    {
        DataTable GetDataTable(string filter);
        int Update(UserPhoto_Class_Model md);
        int Add(UserPhoto_Class_Model md);
        int del(UserPhoto_Class_Model md);
        UserPhoto_Class_Model GetModel(DataRow dr);
        T GetModelColumn<T>(string columnName, int id);
    }
}
