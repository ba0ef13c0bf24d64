/*
 * Admin login and admin lookups are forwarded to the data-access object that Conn.CreateAdmin
 * supplies when each Admin instance is built. Only the login adds a check of its own.
 */
using BrabeNix.IDAL;
using BrabeNix.DALFactory;
using BrabeNix.Model;
using System.Data;
namespace BrabeNix.Bll
{
    /// <summary>
    /// 管理员登录
    /// </summary>
    public class Admin
    {
        private IAdmin Master = Conn.CreateAdmin();
        public int AdminLogin(Admin_Model model)
        {
            // A null model returns -1 at once and never reaches the data layer.
            if (model == null)
            {
                return -1;
            }
            return Master.AdminLogin(model);
        }
        /// <summary>
        /// 分页专用
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public Admin_Model GetModel(DataRow dr)
        {
            return Master.GetModel(dr);
        }
        /// <summary>
        /// 根据ID获取
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Admin_Model GetModel(int id)
        {
            return Master.GetModel(id);
        }
    }
}
