/*
 * Checks an administrator's name and password against the Admin table. On a match it counts the
 * login, stamps its time and address, and puts the admin's Admin_Model in the web session under
 * "AdminInfo". AdminLogin drives this by calling UpdateAdminLast and then GetModel(int), which
 * maps the fetched row through GetModel(DataRow).
 */
using System;
using BrabeNix.IDAL;
using BrabeNix.Model;
using BrabeNix.Common;
using System.Data;

namespace BrabeNix.SQLServerDAL
{
    /// <summary>
    /// 管理表数据访问
    /// </summary>
    public class Admin_DAL : IAdmin
    {
        /// <summary>
        /// 管理登录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int AdminLogin(Admin_Model model)
        {
            // Stays -1 unless a row matches, so a wrong login and an exception both give -1; 0
            // means success.
            int ret = -1;
            db obj = new db();
            try
            {
                db.ParameterArry[] par = new db.ParameterArry[2];
                par[0].dbType = System.Data.SqlDbType.VarChar;
                par[0].parName = "@UserName";
                // Both values are trimmed and lowercased, so " Admin " and "admin" query the same.
                // The password then passes through EncryptString.GetEncrypt, so the PassWord
                // column must hold that transformed form for a match.
                par[0].objValue = model.UserName.Trim().ToLower();

                par[1].dbType = System.Data.SqlDbType.VarChar;
                par[1].parName = "@PassWord";
                par[1].objValue = EncryptString.GetEncrypt(model.Pwd.Trim().ToLower());

                DataTable dt = obj.GetSql_DataTable("Select Top 1 * from Admin where UserName=@UserName and PassWord=@PassWord", par);
                if (dt.Rows.Count > 0)
                {
                    // The id is read from the row's first column.
                    int id = Convert.ToInt32(dt.Rows[0][0]);
                    ret = 0;//登录成功
                    // Updating first means the session copy already carries the new login time,
                    // address and count.
                    UpdateAdminLast(id);
                    System.Web.HttpContext.Current.Session["AdminInfo"] = GetModel(id);
                }
            }
            catch
            {
                ret = -1;
            }
            finally
            {
                obj.close();//关闭数据流
            }
            return ret;
        }

        /// <summary>
        /// 得到数据接口
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public Admin_Model GetModel(DataRow dr)
        {
            Admin_Model adm = new Admin_Model();
            // A database NULL arrives as DBNull.Value, passes these tests and becomes an empty
            // string through ToString; for ID, Purview or LoginTimes, Convert.ToInt32 then throws
            // on that empty string.
            if (dr["ID"] != null)
            {
                adm.Id = Convert.ToInt32(dr["ID"].ToString());
            }
            if (dr["UserName"] != null)
            {
                adm.UserName = dr["UserName"].ToString();
            }
            if (dr["Password"] != null)
            {
                adm.Pwd = dr["Password"].ToString();
            }
            if (dr["Purview"] != null)
            {
                adm.Purview = Convert.ToInt32(dr["Purview"].ToString());
            }
            if (dr["LastLoginIP"] != null)
            {
                adm.LastLoginIp = dr["LastLoginIP"].ToString();
            }
            if (dr["LastLoginTime"] != null)
            {
                adm.LastLoginTime = dr["LastLoginTime"].ToString();
            }
            if (dr["LastLogoutTime"]!=null)
            {
                adm.LastLoginOutTime = dr["LastLogoutTime"].ToString();
            }
            if (dr["LoginTimes"]!=null)
            {
                adm.LoginTimes = Convert.ToInt32(dr["LoginTimes"].ToString());
            }
            return adm;
        }
        /// <summary>
        /// 指定管理表ID得到自身
        /// </summary>
        /// <param name="id">管理表ID</param>
        /// <returns>自身</returns>
        public Admin_Model GetModel(int id)
        {
            Admin_Model adm = new Admin_Model();
            db obj = new db();
            // With no matching id, the blank model created above is returned, not null.
            DataTable dt = obj.GetSql_DataTable("Select Top 1 * from Admin  Where Id=" + id);
            if (dt.Rows.Count > 0)
            {
                adm = GetModel(dt.Rows[0]);
            }
            return adm;
        }
        /// <summary>
        /// 管理登录成功更新绑定次数与时间地址
        /// </summary>
        /// <param name="id">管理ID</param>
        private void UpdateAdminLast(int id)
        {
            db obj = new db();
            db.ParameterArry[] par = new db.ParameterArry[2];
            par[0].dbType = System.Data.SqlDbType.VarChar;
            par[0].parName = "@LastLoginTime";
            par[0].objValue = System.DateTime.Now.ToString("s");

            par[1].dbType = System.Data.SqlDbType.VarChar;
            par[1].parName = "@LastLoginIP";
            par[1].objValue = StringHelper.Ip();

            // One call adds one to loginTimes; the time is sent as a sortable yyyy-MM-ddTHH:mm:ss
            // string.
            string sql = "Update Admin Set loginTimes=loginTimes+1,LastLoginTime=@LastLoginTime,LastLoginIP=@LastLoginIP  where id=" + id.ToString();
            obj.ExcSql(sql, par);
            obj.close();
        }
    }
}
