/*
 * Declares administrator login from a model and loading an Admin_Model from a DataRow or by id.
 */
using System.Data;
using BrabeNix.Model;
namespace BrabeNix.IDAL
{
    /// <summary>
    /// 管理员数据访问。实现：BrabeNix.SQLServerDAL.Admin_DAL。
    /// </summary>
    public interface IAdmin
    {
        int AdminLogin(Admin_Model model);
        Admin_Model GetModel(DataRow dr);
        Admin_Model GetModel(int id);
    }
}
