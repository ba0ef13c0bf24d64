/*
 * Contract for member photos: map a DataRow, add, delete by filter, filter reads, and two updates
 * from a model, UpdateCheck and a general Update.
 */
using System.Data;
using BrabeNix.Model;
namespace BrabeNix.IDAL
{
    /// <summary>
    /// 会员相片数据访问。实现：BrabeNix.SQLServerDAL.UserPhoto_DAL。
    /// </summary>
    public interface IUserPhoto
    {
        UserPhoto_Model GetModel(DataRow dr);
        int Add(UserPhoto_Model md);
        int delete(string filter);
        DataTable GetDataTable(string filter);
        int UpdateCheck(UserPhoto_Model md);
        int Update(UserPhoto_Model md);
    }
}
