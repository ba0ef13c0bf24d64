/*
 * Contract for members: password, self and admin updates, add, delete, lock and unlock, a name
 * check, login from a model, a read that takes SqlParameter values with its filter, last login and
 * logout stamping by filter, online checking, and DrePoint with a point count and user id.
 */
using System.Data;
using System.Data.SqlClient;
using BrabeNix.Model;
namespace BrabeNix.IDAL
{
    /// <summary>
    /// 会员数据访问。实现：BrabeNix.SQLServerDAL.User_DAL。
    /// </summary>
    public interface IUser
    {
        int updatePwd(Users_Model model);
        int update(Users_Model model);
        int AdminUpdate(Users_Model model);
        int Add(Users_Model model);
        Users_Model GetModel(DataRow dr);
        int Del(int id);
        int UserLock(int UserId);
        int UserUnLock(int UserId);
        int IsObjUserName(string UserName);
        int UserLogin(Users_Model model);
        DataTable GetDataTable(string filter, SqlParameter[] sp);
        void UpdateLastLoginTime(string Filter);
        void UpdateLastOutTime(string Filter);
        void CheckUserOnline(string Filter, int checkTime_Int);
        void DrePoint(int Point, int UserId);
    }
}
