/*
 * Reads and writes the Agent table for agent accounts: login, add, full update, lookup by Id,
 * filtered listing and recording of the latest login. Each method creates its own db instance and
 * passes SQL text, with a ParameterArry array where values are bound, to hdb.ExcSql or
 * hdb.GetSql_DataTable. AgentLogin chains the others: it looks for a row matching the trimmed,
 * lowercased user name and the EncryptString form of the password, calls UpdateAgentLast on that
 * row's first column, then stores GetModel(id) in the ASP.NET session under "AgentInfo".
 * GetModel(int) relies on GetModel(DataRow) to map Agent columns onto AgentModel.
 */
using System;
using System.Web;
using BrabeNix.IDAL;
using System.Data.SqlClient;
using System.Data;
using BrabeNix.Common;
using BrabeNix.Model;

namespace BrabeNix.SQLServerDAL
{
    /// <summary>
    /// Implements IAgent and holds no fields, so calls share no state apart from the session entry
    /// AgentLogin writes.
    /// </summary>
    public class AgentDAL : IAgent
    {
        #region c
        /// <summary>
        /// 代理登陆
        /// </summary>
        /// <param name="model"></param>
        public int AgentLogin(AgentModel model)
        {
            // Stays -1 unless a matching row is found and every later step succeeds; 0 means
            // logged in, and -1 covers both wrong credentials and any exception.
            int result = -1;
            db hdb = new db();
            try
            {
                // Both inputs are trimmed and lowercased, so " Admin " is looked up as "admin".
                // The password is lowercased before EncryptString.GetEncrypt, so a stored AgentPwd
                // matches only if it holds the encrypted form of the lowercased password.
                // Appending "" turns a null from GetEncrypt into an empty string, and a null
                // AgentUserName or AgentPwd throws inside the try and yields -1.
                db.ParameterArry[] pArry =
                    {
                        new db.ParameterArry {parName = "@AgentUserName", dbType = SqlDbType.VarChar, objValue = model.AgentUserName.Trim().ToLower() },
                        new db.ParameterArry {parName = "@AgentPwd", dbType = SqlDbType.VarChar, objValue = EncryptString.GetEncrypt(model.AgentPwd.Trim().ToLower()) + "" }
                    };
                // Top 1 takes a single row even if several agents share the same name and
                // password.
                DataTable dt = hdb.GetSql_DataTable("Select Top 1 * from Agent where AgentUserName=@AgentUserName and AgentPwd=@AgentPwd", pArry);
                if (dt.Rows.Count > 0)
                {
                    result = 0;
                    // Column 0 of the row is taken as the Id. UpdateAgentLast runs before GetModel
                    // so that the session copy already holds the incremented LoginCount and the
                    // new LoginTime and LoginIP.
                    UpdateAgentLast(Convert.ToInt32(dt.Rows[0][0]));
                    // Needs a live HttpContext. Without one, the session write throws and the
                    // method returns -1, even though UpdateAgentLast has already recorded the
                    // login.
                    HttpContext.Current.Session["AgentInfo"] = GetModel(Convert.ToInt32(dt.Rows[0][0]));
                }

            }
            catch
            {
                result = -1;
            }
            finally
            {
                // Runs on every path. UpdateAgentLast and GetModel each open their own db instance
                // rather than using this one.
                hdb.close();
            }
            return result;

        }
        /// <summary>
        /// 获得会员model
        /// </summary>
        /// <param name="dr">数据集</param>
        public BrabeNix.Model.AgentModel GetModel(DataRow dr)
        {
            // Works with any row whose table has all the Agent columns read below; an unknown
            // column name makes the DataRow indexer throw ArgumentException.
            BrabeNix.Model.AgentModel model = new BrabeNix.Model.AgentModel();
            // A database NULL comes back as DBNull.Value rather than null, so it passes these
            // checks and becomes an empty string. Columns read through Convert.ToInt32 or
            // DateTime.Parse therefore need non-NULL values, because parsing an empty string
            // throws FormatException.
            if (dr["Id"] != null)
            {
                model.Id = Convert.ToInt32(dr["Id"].ToString());
            }
            if (dr["AgentUserName"] != null)
            {
                model.AgentUserName = dr["AgentUserName"].ToString();
            }

            if (dr["AgentPwd"] != null)
            {
                model.AgentPwd = dr["AgentPwd"].ToString();
            }

            if (dr["Purview"] != null)
            {
                model.Purview = dr["Purview"].ToString();
            }

            if (dr["TrueName"] != null)
            {
                model.TrueName = dr["TrueName"].ToString();
            }

            if (dr["LoginPro"] != null)
            {
                model.LoginPro = Convert.ToInt32(dr["LoginPro"].ToString());
            }

            if (dr["LoginCity"] != null)
            {
                model.LoginCity = Convert.ToInt32(dr["LoginCity"].ToString());
            }
            if (dr["Disu"] != null)
            {
                model.Disu = Convert.ToInt32(dr["Disu"].ToString());
            }

            if (dr["LoginIP"] != null)
            {
                model.LoginIP = dr["LoginIP"].ToString();
            }
            if (dr["LoginTime"] != null)
            {
                model.LoginTime = DateTime.Parse(dr["LoginTime"].ToString());
            }
            if (dr["RegTime"] != null)
            {
                model.RegTime = DateTime.Parse(dr["RegTime"].ToString());
            }
            if (dr["LoginCount"] != null)
            {
                model.LoginCount = Convert.ToInt32(dr["LoginCount"].ToString());
            }
            if (dr["Company"] != null)
            {
                model.Company = dr["Company"].ToString();
            }
            if (dr["Email"] != null)
            {
                model.Email = dr["Email"].ToString();
            }
            if (dr["Tel"] != null)
            {
                model.Tel = dr["Tel"].ToString();
            }
            if (dr["Zip"] != null)
            {
                model.Zip = dr["Zip"].ToString();
            }
            if (dr["Fax"] != null)
            {
                model.Fax = dr["Fax"].ToString();
            }
            if (dr["Address"] != null)
            {
                model.Address = dr["Address"].ToString();
            }
            if (dr["IsCheck"] != null)
            {
                // IsCheck, Forms and IsLock go through StringHelper.isNumber_int instead of
                // Convert.ToInt32, so how empty or non-numeric text is handled for these three is
                // decided there.
                model.IsCheck = StringHelper.isNumber_int(dr["IsCheck"].ToString());
            }
            if (dr["Forms"] != null)
            {
                model.Forms = StringHelper.isNumber_int(dr["Forms"].ToString());
            }
            if (dr["IsLock"] != null)
            {
                model.IsLock = StringHelper.isNumber_int(dr["IsLock"].ToString());
            }

            // A model is always returned; properties for skipped columns keep AgentModel's
            // defaults.
            return model;

        }

        #endregion

        #region 增

        /// <summary>
        /// 添加代理
        /// </summary>
        /// <param name="model">代理</param>
        public int AddAgent(AgentModel model)
        {
            // Receives whatever hdb.ExcSql returns. There is no try block here, so an exception
            // from ExcSql reaches the caller.
            int error = 0;
            // AgentPwd is bound as given, without the lowercasing and EncryptString step
            // AgentLogin applies, so the caller must pass the value in the form that AgentLogin
            // compares against.
            db.ParameterArry[] pArry =
                {                    
                    new db.ParameterArry {parName = "@AgentUserName", dbType = SqlDbType.VarChar, objValue = model.AgentUserName },     
                    new db.ParameterArry {parName = "@AgentPwd", dbType = SqlDbType.VarChar, objValue = model.AgentPwd },
                    new db.ParameterArry {parName = "@Purview", dbType = SqlDbType.Text, objValue = model.Purview }, 
                    new db.ParameterArry {parName = "@TrueName", dbType = SqlDbType.VarChar, objValue = model.TrueName },  
                    new db.ParameterArry {parName = "@Company", dbType = SqlDbType.VarChar, objValue = model.Company },  
                    new db.ParameterArry {parName = "@Zip", dbType = SqlDbType.Char, objValue = model.Zip },  
                    new db.ParameterArry {parName = "@Email", dbType = SqlDbType.VarChar, objValue = model.Email },  
                    new db.ParameterArry {parName = "@Tel", dbType = SqlDbType.VarChar, objValue = model.Tel },
                    new db.ParameterArry {parName = "@Fax", dbType = SqlDbType.VarChar, objValue = model.Fax },  
                    new db.ParameterArry {parName = "@Address", dbType = SqlDbType.VarChar, objValue = model.Address },  
                    new db.ParameterArry {parName = "@IsCheck", dbType = SqlDbType.Int, objValue = model.IsCheck },
                    new db.ParameterArry {parName = "@LoginIP", dbType = SqlDbType.VarChar, objValue = model.LoginIP},
                    new db.ParameterArry {parName = "@LoginTime", dbType = SqlDbType.DateTime, objValue = model.LoginTime },  
                    new db.ParameterArry {parName = "@LoginCount", dbType = SqlDbType.Int, objValue = model.LoginCount }, 
                    new db.ParameterArry {parName = "@LoginPro", dbType = SqlDbType.Int, objValue = model.LoginPro },  
                    new db.ParameterArry {parName = "@LoginCity", dbType = SqlDbType.Int, objValue = model.LoginCity }, 
                    new db.ParameterArry {parName = "@RegTime", dbType = SqlDbType.DateTime, objValue = model.RegTime },  
                    new db.ParameterArry {parName = "@Disu", dbType = SqlDbType.Int, objValue = model.Disu },
                    new db.ParameterArry {parName = "@Forms", dbType = SqlDbType.Int, objValue = model.Forms },
                    new db.ParameterArry {parName = "@IsLock", dbType = SqlDbType.Int, objValue = model.IsLock }
                };
            // The insert names no columns, so the twenty placeholders across these two lines must
            // follow the Agent table's column order exactly. Adding or reordering a table column
            // means editing this list.
            string sql = "insert into Agent values (@AgentUserName,@AgentPwd,@Purview,@TrueName,@Company,@Zip,@Email,@Tel,@Fax,@Address";
            sql += ",@IsCheck,@LoginIP,@LoginTime,@LoginCount,@LoginPro,@LoginCity,@RegTime,@Disu,@Forms,@IsLock)";
            db hdb = new db();
            error = hdb.ExcSql(sql, pArry);
            return error;

        }

        #endregion

        #region 改

        /// <summary>
        /// 更新代理
        /// </summary>
        /// <param name="model">代理</param>
        public int UpdateAgent(AgentModel model)
        {
            // Same pattern as AddAgent, with @Id added as the 21st parameter for the where clause.
            int error = 0;
            // Every column except Id is overwritten, including AgentPwd and the login statistics.
            // The model should therefore come fully loaded, for example from GetModel(int), or its
            // unset properties replace the stored data.
            db.ParameterArry[] pArry =
                {                    
                    new db.ParameterArry {parName = "@AgentUserName", dbType = SqlDbType.VarChar, objValue = model.AgentUserName },     
                    new db.ParameterArry {parName = "@AgentPwd", dbType = SqlDbType.VarChar, objValue = model.AgentPwd },
                    new db.ParameterArry {parName = "@Purview", dbType = SqlDbType.Text, objValue = model.Purview }, 
                    new db.ParameterArry {parName = "@TrueName", dbType = SqlDbType.VarChar, objValue = model.TrueName },  
                    new db.ParameterArry {parName = "@Company", dbType = SqlDbType.VarChar, objValue = model.Company },  
                    new db.ParameterArry {parName = "@Zip", dbType = SqlDbType.Char, objValue = model.Zip },  
                    new db.ParameterArry {parName = "@Email", dbType = SqlDbType.VarChar, objValue = model.Email },  
                    new db.ParameterArry {parName = "@Tel", dbType = SqlDbType.VarChar, objValue = model.Tel },
                    new db.ParameterArry {parName = "@Fax", dbType = SqlDbType.VarChar, objValue = model.Fax },  
                    new db.ParameterArry {parName = "@Address", dbType = SqlDbType.VarChar, objValue = model.Address },  
                    new db.ParameterArry {parName = "@IsCheck", dbType = SqlDbType.Int, objValue = model.IsCheck },
                    new db.ParameterArry {parName = "@LoginIP", dbType = SqlDbType.VarChar, objValue = model.LoginIP},
                    new db.ParameterArry {parName = "@LoginTime", dbType = SqlDbType.DateTime, objValue = model.LoginTime },  
                    new db.ParameterArry {parName = "@LoginCount", dbType = SqlDbType.Int, objValue = model.LoginCount }, 
                    new db.ParameterArry {parName = "@LoginPro", dbType = SqlDbType.Int, objValue = model.LoginPro },  
                    new db.ParameterArry {parName = "@LoginCity", dbType = SqlDbType.Int, objValue = model.LoginCity }, 
                    new db.ParameterArry {parName = "@RegTime", dbType = SqlDbType.DateTime, objValue = model.RegTime },  
                    new db.ParameterArry {parName = "@Disu", dbType = SqlDbType.Int, objValue = model.Disu },
                    new db.ParameterArry {parName = "@Forms", dbType = SqlDbType.Int, objValue = model.Forms },
                    new db.ParameterArry {parName = "@IsLock", dbType = SqlDbType.Int, objValue = model.IsLock },
                    new db.ParameterArry {parName = "@Id", dbType = SqlDbType.Int, objValue = model.Id }
                };
            string sql = "update Agent set AgentUserName=@AgentUserName,AgentPwd=@AgentPwd,Purview=@Purview,TrueName=@TrueName,Company=@Company";
            sql += ",Zip=@Zip,Email=@Email,Tel=@Tel,Fax=@Fax,Address=@Address";
            sql += ",IsCheck=@IsCheck,LoginIP=@LoginIP,LoginTime=@LoginTime,LoginCount=@LoginCount,LoginPro=@LoginPro,LoginCity=@LoginCity,RegTime=@RegTime,";
            // An Id with no matching row changes nothing.
            sql += "Disu=@Disu,Forms=@Forms,IsLock=@IsLock where Id=@Id";
            db hdb = new db();
            error = hdb.ExcSql(sql, pArry);
            return error;
        }

        /// <summary>
        /// 获得model
        /// </summary>
        /// <param name="id">参数id</param>
        public BrabeNix.Model.AgentModel GetModel(int id)
        {
            // Starts as an empty model so the method never returns null. An Id with no row gives
            // back a model with default values, such as Id 0.
            BrabeNix.Model.AgentModel amodel = new BrabeNix.Model.AgentModel();

            db hdb = new db();
            // id is an int, so only digits and possibly a minus sign enter the SQL text.
            DataTable dt = hdb.GetSql_DataTable("Select Top 1 * from Agent  Where Id=" + id);
            if (dt.Rows.Count > 0)
            {
                amodel = GetModel(dt.Rows[0]);
            }
            return amodel;
        }

        /// <summary>
        /// 更新最后登录
        /// </summary>
        /// <param name="id">参数id</param>
        public void UpdateAgentLast(int id)
        {
            db hdb = new db();
            // LoginTime is written in the "s" sortable pattern (yyyy-MM-ddTHH:mm:ss) from the web
            // server's local clock, not the database clock. LoginIP is bound from
            // StringHelper.Ip(), where appending "" turns a null into an empty string. Under SQL
            // arithmetic, a NULL LoginCount stays NULL after +1.
            string sql = "Update Agent Set LoginCount=LoginCount+1,LoginTime='" + System.DateTime.Now.ToString("s") + "',LoginIP=@LoginIP  where Id=" + id.ToString();
            db.ParameterArry[] pArry =
                {
                    new db.ParameterArry {parName = "@LoginIP", dbType = SqlDbType.VarChar, objValue = StringHelper.Ip() + "" }
                };
            hdb.ExcSql(sql, pArry);
            // There is no try block, so an exception from ExcSql propagates to AgentLogin.
            // AgentLogin catches it and returns -1 before the session is set.
            hdb.close();
        }

        #endregion

        #region 查

        /// <summary>
        /// 返回DataTable
        /// </summary>
        /// <param name="filter">参数</param>
        public DataTable GetDataTable(string filter)
        {
            // filter is raw SQL placed after where, for example "IsLock=0 order by Id". A null or
            // empty filter returns the whole Agent table.
            DataTable dt = new DataTable();
            string sql = "select *from Agent ";
            if (!string.IsNullOrEmpty(filter))
            {
                sql += "where " + filter;
            }
            db hdb = new db();
            dt = hdb.GetSql_DataTable(sql);
            return dt;
        }
        #endregion
    }
}
