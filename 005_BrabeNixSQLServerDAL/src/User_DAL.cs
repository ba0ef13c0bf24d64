/*
 * Manages rows of the Users table for the IUser interface: creating and editing accounts, locking,
 * deleting, checking logins, and keeping track of online time. Most methods create a db helper,
 * bind values through a db.ParameterArry array, run the statement inside try/catch/finally, and
 * close the helper in finally. A caught exception is wrapped in CustomException and not rethrown,
 * so these methods return a sentinel value instead of raising an error. UserLogin calls
 * UpdateLastLoginTime after a successful check. That method, UpdateLastOutTime and CheckUserOnline
 * work together through the RealTime, LastLogin, loginOutTime, IsOnline and OnlineTime columns.
 * Several methods append a filter string supplied by the caller directly after a WHERE condition,
 * so that string must begin with " and ".
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BrabeNix.IDAL;
using BrabeNix.Model;
using BrabeNix.Common;
using BrabeNix.Config;
namespace BrabeNix.SQLServerDAL {	
	public class User_DAL:IUser	
	{
        /// <summary>
        /// 更改用户密码
        /// </summary>
        /// <param name="model">用户</param>
        /// <returns>影响行数</returns>
        public int updatePwd(Users_Model model)
        {
            // The value stays -1 when ExcSql throws, because the catch does not assign t, which
            // lets callers tell a failure apart from zero rows updated.
            int t = -1;
            db.ParameterArry[] parameterArray = new db.ParameterArry[2];
            parameterArray[0].dbType = SqlDbType.Int;
            parameterArray[0].objValue =model.UserId;
	        parameterArray[0].parName="@UserId";
	         
            parameterArray[1].dbType = SqlDbType.VarChar;
            // The password is stored exactly as the model holds it, and UserLogin compares the
            // stored value with the value it is given, so both must use the same form.
            parameterArray[1].objValue = model.Pwd;
            parameterArray[1].parName = "@Pwd";
	        
            db db = new db();
            try
            {
                t = db.ExcSql("Update  [Users] Set Pwd=@Pwd where Userid=@UserId", parameterArray);
            }
            catch (Exception ex)
            {
                // The exception is wrapped but not rethrown, so control continues to finally and
                // the method returns -1.
                CustomException c = new CustomException(ex);
            }
            finally
            {
                // close runs on both the success path and the failure path.
                db.close();
            }
            return t;
         }


        /// <summary>
        /// 更新用户资料
        /// </summary>
        /// <param name="model">用户</param>
        /// <returns>影响行数</returns>
        public int update(Users_Model model)
        {
            int t = -1;
            // There are ten slots, and UserName and Pwd are not among them, so this edit cannot
            // rename a user or change a password; updatePwd and AdminUpdate handle the password.
            db.ParameterArry[] parameterArray = new db.ParameterArry[10];
            parameterArray[0].dbType = SqlDbType.Int;
            parameterArray[0].objValue =model.UserId;
	        parameterArray[0].parName="@UserId";
	          
            parameterArray[1].dbType = SqlDbType.VarChar;
            parameterArray[1].objValue = model.UserEmail;
            parameterArray[1].parName = "@UserEmail";
	         
	        parameterArray[2].dbType = SqlDbType.VarChar;
            parameterArray[2].objValue = model.Sex;
            parameterArray[2].parName = "@Sex";
	          
            parameterArray[3].dbType = SqlDbType.VarChar;
            parameterArray[3].objValue = model.HomePage;
            parameterArray[3].parName = "@HomePage";
	         
	        parameterArray[4].dbType = SqlDbType.VarChar;
            parameterArray[4].objValue = model.QQ;
            parameterArray[4].parName = "@QQ";
	         
	        parameterArray[5].dbType = SqlDbType.VarChar;
            parameterArray[5].objValue = model.Msn;
            parameterArray[5].parName = "@MSN";
	         
	        parameterArray[6].dbType = SqlDbType.VarChar;
            // The birthday is bound as text in whatever string form the model holds it.
            parameterArray[6].objValue = model.Birthday;
            parameterArray[6].parName = "@birthday";
	         
	        parameterArray[7].dbType = SqlDbType.VarChar;
            parameterArray[7].objValue = model.Quesion;
            parameterArray[7].parName = "@Quesion";
	         
	        parameterArray[8].dbType = SqlDbType.VarChar;
            parameterArray[8].objValue = model.Answer;
            parameterArray[8].parName = "@Answer";
	         
	        parameterArray[9].dbType = SqlDbType.VarChar;
            parameterArray[9].objValue = model.UserMobile;
            parameterArray[9].parName = "@UserMobile";
	        
            db db = new db();
            try
            {
                // Nine profile columns are written, and the row is selected by Userid.
                t =db.ExcSql("Update  [Users] Set Sex=@Sex,Quesion=@Quesion,Answer=@Answer,UserEmail=@UserEmail,birthday=@birthday,UserMobile=@UserMobile,HomePage=@HomePage,QQ=@QQ,MSN=@MSN  where Userid=@UserId", parameterArray);
            }
            catch (Exception ex)
            {
               CustomException c= new CustomException(ex);	
            }
            finally
            {
                db.close();
            }
            return t;
         }

        /// <summary>
        /// 后台用户资料更新
        /// </summary>
        /// <param name="model">用户</param>
        /// <returns>影响行数</returns>
        public int AdminUpdate(Users_Model model)
        {
            int t = -1;
            // In addition to what update writes, this method also writes Pwd, LockUser, AddTime,
            // Article, City, Province, Readme, UserDel and UserPhoto. UserName is still left
            // unchanged.
            db.ParameterArry[] parameterArray = new db.ParameterArry[19];
            parameterArray[0].dbType = SqlDbType.Int;
            parameterArray[0].objValue =model.UserId;
	        parameterArray[0].parName="@UserId";
	          
            parameterArray[1].dbType = SqlDbType.VarChar;
            parameterArray[1].objValue = model.UserEmail;
            parameterArray[1].parName = "@UserEmail";
	         
	        parameterArray[2].dbType = SqlDbType.VarChar;
            parameterArray[2].objValue = model.Sex;
            parameterArray[2].parName = "@Sex";
	          
            parameterArray[3].dbType = SqlDbType.VarChar;
            parameterArray[3].objValue = model.HomePage;
            parameterArray[3].parName = "@HomePage";
	         
	        parameterArray[4].dbType = SqlDbType.VarChar;
            parameterArray[4].objValue = model.QQ;
            parameterArray[4].parName = "@QQ";
	         
	        parameterArray[5].dbType = SqlDbType.VarChar;
            parameterArray[5].objValue = model.Msn;
            parameterArray[5].parName = "@MSN";
	         
	        parameterArray[6].dbType = SqlDbType.VarChar;
            parameterArray[6].objValue = model.Birthday;
            parameterArray[6].parName = "@birthday";
	         
	        parameterArray[7].dbType = SqlDbType.VarChar;
            parameterArray[7].objValue = model.Quesion;
            parameterArray[7].parName = "@Quesion";
	         
	        parameterArray[8].dbType = SqlDbType.VarChar;
            parameterArray[8].objValue = model.Answer;
            parameterArray[8].parName = "@Answer";
	         
	        parameterArray[9].dbType = SqlDbType.VarChar;
            parameterArray[9].objValue = model.UserMobile;
            parameterArray[9].parName = "@UserMobile";
	         
	        parameterArray[10].dbType = SqlDbType.VarChar;
            parameterArray[10].objValue = model.Pwd;
            parameterArray[10].parName = "@Pwd";
	         
	        parameterArray[11].dbType = SqlDbType.Int;
            parameterArray[11].objValue = model.LockUser;
            parameterArray[11].parName = "@LockUser";
	          
            parameterArray[12].dbType = SqlDbType.VarChar;
            // AddTime is sent as text; GetModel fills model.AddTime from the column's ToString
            // form, so a model read with GetModel can be written back here.
            parameterArray[12].objValue = model.AddTime;
            parameterArray[12].parName = "@AddTime";
	         
	       parameterArray[13].dbType = SqlDbType.Int;
            parameterArray[13].objValue = model.Article;
            parameterArray[13].parName = "@Article";
	          
            parameterArray[14].dbType = SqlDbType.Int;
            parameterArray[14].objValue = model.City;
            parameterArray[14].parName = "@City";
	         
	        parameterArray[15].dbType = SqlDbType.Int;
            parameterArray[15].objValue = model.Province;
            parameterArray[15].parName = "@Province";
	         
	        parameterArray[16].dbType = SqlDbType.Text;
            parameterArray[16].objValue = model.Readme;
            parameterArray[16].parName = "@Readme";
	         
	        parameterArray[17].dbType = SqlDbType.Int;
            parameterArray[17].objValue = model.UserDel;
            parameterArray[17].parName = "@UserDel";
	         
	        parameterArray[18].dbType = SqlDbType.VarChar;
            parameterArray[18].objValue = model.UserPhoto;
            parameterArray[18].parName = "@UserPhoto";
	        
          
            db db = new db();
            try
            {
                string SqlStr = "Update  [Users] Set Sex=@Sex,Quesion=@Quesion,Answer=@Answer,UserEmail=@UserEmail,birthday=@birthday,UserMobile=@UserMobile,HomePage=@HomePage,QQ=@QQ,MSN=@MSN,Pwd=@Pwd,LockUser=@LockUser,AddTime=@AddTime,Article=@Article,City=@City,Province=@Province,Readme=@Readme,UserDel=@UserDel,UserPhoto=@UserPhoto where Userid=@UserId";
                t = db.ExcSql(SqlStr, parameterArray);
            }
            catch (Exception ex)
            {
                CustomException c = new CustomException(ex);
            }
            finally
            {
                db.close();
            }
            return t;
         }

        /// <summary>
        /// 添加用户
        /// </summary>
        /// <param name="model">用户</param>
        /// <returns>影响行数</returns>
        public int Add(Users_Model model)
        {
            int t = -1;
            db.ParameterArry[] parameterArray = new db.ParameterArry[20];
            parameterArray[0].dbType = SqlDbType.Int;
            parameterArray[0].objValue = 0;
	        parameterArray[0].parName="@UserId";
	         
	         parameterArray[1].dbType = SqlDbType.VarChar;
            parameterArray[1].objValue = model.UserName;
            parameterArray[1].parName = "@UserName";
	          
	         parameterArray[2].dbType = SqlDbType.VarChar;
            parameterArray[2].objValue = model.UserEmail;
            parameterArray[2].parName = "@UserEmail";
	         
	         parameterArray[3].dbType = SqlDbType.Int;
            parameterArray[3].objValue = model.Article;
            parameterArray[3].parName = "@Article";
	          
            parameterArray[4].dbType = SqlDbType.VarChar;
            parameterArray[4].objValue = model.Pwd;
            parameterArray[4].parName = "@Pwd";
	         
	        parameterArray[5].dbType = SqlDbType.VarChar;
            parameterArray[5].objValue = model.Sex;
            parameterArray[5].parName = "@Sex";
	         
	        parameterArray[6].dbType = SqlDbType.VarChar;
            parameterArray[6].objValue = model.HomePage;
            parameterArray[6].parName = "@HomePage";
	         
	        parameterArray[7].dbType = SqlDbType.VarChar;
            parameterArray[7].objValue = model.QQ;
            parameterArray[7].parName = "@QQ";
	         
	        parameterArray[8].dbType = SqlDbType.VarChar;
            parameterArray[8].objValue = model.Msn;
            parameterArray[8].parName = "@MSN";
	         
	        parameterArray[9].dbType = SqlDbType.VarChar;
            // LastIP is taken from StringHelper.Ip() when the call is made, not from the model.
            parameterArray[9].objValue =BrabeNix.Common.StringHelper.Ip();
            parameterArray[9].parName = "@LastIP";
	          
            parameterArray[10].dbType = SqlDbType.VarChar;
            parameterArray[10].objValue = model.Birthday;
            parameterArray[10].parName = "@birthday";
	         
	        parameterArray[11].dbType = SqlDbType.VarChar;
            parameterArray[11].objValue = model.Quesion;
            parameterArray[11].parName = "@Quesion";
	         
	        parameterArray[12].dbType = SqlDbType.VarChar;
            parameterArray[12].objValue = model.Answer;
            parameterArray[12].parName = "@Answer";
	         
	        parameterArray[13].dbType = SqlDbType.VarChar;
            parameterArray[13].objValue = model.UserMobile;
            parameterArray[13].parName = "@UserMobile";
	         
	        parameterArray[14].dbType = SqlDbType.Decimal;
            parameterArray[14].objValue = model.Point;
            parameterArray[14].parName = "@userpoint";
	         
	        parameterArray[15].dbType = SqlDbType.Int;
            parameterArray[15].objValue =model.Province;
            parameterArray[15].parName = "@province";
	         
	        parameterArray[16].dbType = SqlDbType.Decimal;
            parameterArray[16].objValue =model.Integral;
            parameterArray[16].parName = "@integral";
	         
	        parameterArray[17].dbType = SqlDbType.Decimal;
            parameterArray[17].objValue = model.LockUser;
            parameterArray[17].parName = "@lockuser";
	         
	        parameterArray[18].dbType = SqlDbType.Text;
            parameterArray[18].objValue = model.Readme;
            parameterArray[18].parName = "@Readme";
	         
	        parameterArray[19].dbType = SqlDbType.Int;
            parameterArray[19].objValue =model.City;
            parameterArray[19].parName = "@City";

            db db = new db();
            try
            {
                // Because the insert lists its columns, any column not listed, such as Userid,
                // AddTime or UserPhoto, takes whatever the table defines for it.
                string SqlStr = "Insert into Users(UserName,UserEmail,Article,Pwd,Sex,HomePage,QQ,MSN,LastIP,lockuser,birthday,UserMobile,Quesion,Answer,userpoint,province,City,integral,Readme)values(@UserName,@UserEmail,@Article,@Pwd,@Sex,@HomePage,@QQ,@MSN,@LastIP,@lockuser,@birthday,@UserMobile,@Quesion,@Answer,@userpoint,@province,@City,@integral,@Readme)";
                t = db.ExcSql(SqlStr, parameterArray);
            }
            catch (Exception ex)
            {
                CustomException c = new CustomException(ex);
            }
            finally
            {
                db.close();
            }
            return t;
        }
       
        /// <summary>
        /// 返回用户对象
        /// </summary>
        /// <param name="dr">DataRow</param>
        /// <returns> Users_Model</returns>
        public Users_Model GetModel(DataRow dr)
        {
            // This model is returned even when reading stops partway, so a caller may receive a
            // model with only some fields filled.
            Users_Model model = new Users_Model();

            try
            {
                // Numeric columns go through their text form into StringHelper.isNumber_int or
                // isNumber_decimal instead of a direct cast.
                if (dr["Userid"] != null) { model.UserId =  BrabeNix.Common.StringHelper.isNumber_int(dr["Userid"].ToString());}
	          
                if (dr["UserName"] != null) { model.UserName = dr["UserName"].ToString(); }
                if (dr["UserEmail"] != null) { model.UserEmail = dr["UserEmail"].ToString(); }
                if (dr["Article"] != null) { model.Article =  BrabeNix.Common.StringHelper.isNumber_int(dr["Article"].ToString());}
                if (dr["Pwd"] != null) { model.Pwd = dr["Pwd"].ToString(); }
                if (dr["Sex"] != null) { model.Sex = dr["Sex"].ToString(); }
                if (dr["HomePage"] != null) { model.HomePage = dr["HomePage"].ToString(); }
                if (dr["Addtime"] != null) { model.AddTime = dr["Addtime"].ToString(); }
                // Column lookups on a DataRow ignore case when the names are unambiguous, so
                // "logins" and "Logins" address the same column.
                if (dr["logins"] != null) { model.Logins =  BrabeNix.Common.StringHelper.isNumber_int(dr["Logins"].ToString());}
                if (dr["QQ"] != null) { model.QQ = dr["QQ"].ToString(); }
                if (dr["MSN"] != null) { model.Msn = dr["MSN"].ToString(); }
                // Date columns are tested against DBNull because DBNull.ToString() returns an
                // empty string and Convert.ToDateTime("") throws; when the column is NULL,
                // LastLogin keeps its default value.
                if (dr["lastlogin"] != DBNull.Value) { model.LastLogin = Convert.ToDateTime(dr["lastlogin"].ToString()); }
                if (dr["loginOutTime"] != DBNull.Value) { model.loginOutTime = Convert.ToDateTime(dr["loginOutTime"].ToString()); }
                if (dr["OnlineTime"] != null) { model.OnlineTime =  BrabeNix.Common.StringHelper.isNumber_decimal(dr["OnlineTime"].ToString());}
                if (dr["LastIP"] != null) { model.LastIP = dr["LastIP"].ToString(); }
                if (dr["lockuser"] != null) { model.LockUser =  BrabeNix.Common.StringHelper.isNumber_int(dr["LockUser"].ToString());}
                if (dr["birthday"] != null) { model.Birthday = dr["Birthday"].ToString(); }
                if (dr["Quesion"] != null) { model.Quesion = dr["Quesion"].ToString(); }
                if (dr["Answer"] != null) { model.Answer = dr["Answer"].ToString(); }
                if (dr["UserPhoto"] != null) { model.UserPhoto = dr["UserPhoto"].ToString(); }
                if (dr["UserDel"] != null) { model.UserDel =  BrabeNix.Common.StringHelper.isNumber_int(dr["UserDel"].ToString());}
                if (dr["UserMobile"] != null) { model.UserMobile = dr["UserMobile"].ToString(); }
                if (dr["userpoint"] != null) { model.Point =  BrabeNix.Common.StringHelper.isNumber_decimal(dr["userpoint"].ToString());}
                if (dr["province"] != null) { model.Province =  BrabeNix.Common.StringHelper.isNumber_int(dr["province"].ToString());}
                if (dr["City"] != null) { model.City =  BrabeNix.Common.StringHelper.isNumber_int(dr["City"].ToString());}
                if (dr["integral"] != null) { model.Integral =  BrabeNix.Common.StringHelper.isNumber_decimal(dr["integral"].ToString());}
                if (dr["Readme"] != null) { model.Readme = dr["Readme"].ToString(); }
                if (dr["IsOnline"] != null) { model.IsOnline =  BrabeNix.Common.StringHelper.isNumber_int(dr["IsOnline"].ToString());}
                
            }
            catch (Exception ex)
            {
                // A column missing from the row makes the indexer throw. The exception ends up
                // here, and the model keeps only the fields assigned before that column.
                CustomException c = new CustomException(ex);
            }
            return model;

        }

         /// <summary>
        /// 删除用户
        /// </summary>
        /// <param name="id">用户id</param>
        /// <returns>影响行数</returns>
        public int Del(int id)
        {
            int t = -1;
            db.ParameterArry[] parameterArray = new db.ParameterArry[1];
            parameterArray[0].dbType = SqlDbType.Int;
            parameterArray[0].objValue = id;
	        parameterArray[0].parName="@UserId";
	        
	        db db = new db();
            try
            {
                // The row is deleted outright; the result is -1 on error, otherwise the count from
                // ExcSql.
                t = db.ExcSql("delete from [Users]  where Userid=@UserId", parameterArray);
            }
            catch (Exception ex)
            {
                CustomException c = new CustomException(ex);
            }
            finally
            {
                db.close();
            }
            return t;
         }


         /// <summary>
        /// 锁定用户
        /// </summary>
        /// <param name="UserId">用户id</param>
        /// <returns>影响行数</returns>
        public int UserLock(int UserId)
        {
            int t = -1;
            db.ParameterArry[] parameterArray = new db.ParameterArry[2];
            parameterArray[0].dbType = SqlDbType.Int;
            parameterArray[0].objValue =UserId;
	        parameterArray[0].parName="@UserId";
	         
	        parameterArray[1].dbType = SqlDbType.VarChar;
            // The value 1 marks the account as locked and UserUnLock writes 0. UserLogin treats
            // the text "1" as locked, and the login and logout updates only touch rows where
            // Lockuser=0.
            parameterArray[1].objValue = 1;
            parameterArray[1].parName = "@lockuser";
	        
	        db db = new db();
            try
            {
                t =db.ExcSql("Update  [Users] Set lockuser=@lockuser where Userid=@UserId", parameterArray);
            }
            catch (Exception ex)
            {
                CustomException c = new CustomException(ex);
            }
            finally
            {
                db.close();
            }
            return t;
         }

         /// <summary>
        /// 解锁用户
        /// </summary>
        /// <param name="UserId">用户id</param>
        /// <returns>影响行数</returns>
        public int UserUnLock(int UserId)
        {
            int t = -1;
            db.ParameterArry[] parameterArray = new db.ParameterArry[2];
            parameterArray[0].dbType = SqlDbType.Int;
            parameterArray[0].objValue =UserId;
	        parameterArray[0].parName="@UserId";
	         
	        parameterArray[1].dbType = SqlDbType.VarChar;
            parameterArray[1].objValue = 0;
            parameterArray[1].parName = "@lockuser";
	        
	        db db = new db();
            try
            {
                t =db.ExcSql("Update  [Users] Set lockuser=@lockuser where Userid=@UserId", parameterArray);
            }
            catch (Exception ex)
            {
                CustomException c = new CustomException(ex);
            }
            finally
            {
                db.close();
            }
            return t;
         }

         /// <summary>
        /// 检测用户名存不存在
        /// </summary>
        /// <param name="UserName">用户名</param>
        /// <returns>同名用户数</returns>
        public int IsObjUserName(string UserName)
        {
            // The result is the number of users with this exact name, so 0 means the name is free
            // and -1 means the query failed.
            int t = 0;
            db.ParameterArry[] parameterArray = new db.ParameterArry[1];
            parameterArray[0].dbType = SqlDbType.VarChar;
            parameterArray[0].objValue = UserName;
	        parameterArray[0].parName="@UserName";
	        
	        db db = new db();
            try
            {
                // COUNT returns an int in SQL Server, which matches the (int) unboxing cast; if
                // the cast fails, the catch turns the failure into -1.
                t = (int)db.GetOneFile("Select Count(Userid) From Users Where UserName=@UserName", parameterArray);
            }
            catch (Exception ex)
            {
                t = -1;
                CustomException c = new CustomException(ex);
            }
            finally
            {
                db.close();
            }
            return t;
         }

        /// <summary>
        ///用户登录
        /// </summary>
        /// <param name="model">用户(用户名和密码)</param>
        /// <returns>0用户不存在 -1出错 -2被禁用 1成功</returns>
        public int UserLogin(Users_Model model)
        {
            // The value stays 0 when no row matches both the name and the password, which the
            // documented return codes read as "user does not exist".
            int t = 0;
            SqlDataReader dr;
            db db = new db();
            try
            {
                db.ParameterArry[] parameterArray = new db.ParameterArry[2];
                parameterArray[0].dbType = SqlDbType.VarChar;
                parameterArray[0].objValue = model.UserName;
                parameterArray[0].parName = "@Un";

                parameterArray[1].dbType = SqlDbType.VarChar;
                parameterArray[1].objValue = model.Pwd;
                parameterArray[1].parName = "@Pwd";

              
                // Because of Top 1, the loop below runs at most once.
                dr = db.GetSqlDataReader("Select Top 1 * from [Users] Where UserName=@Un and Pwd=@Pwd", parameterArray);
                while (dr.Read())
                {
                    // Only the exact text "1" counts as locked; 0 and NULL, which ToString turns
                    // into an empty string, both let the login succeed.
                    if (dr["lockuser"].ToString() == "1")
                    { t = -2; }
                    else
                    {
                        t = 1;
                        // The id is written back into the caller's model, and finally uses it to
                        // build the filter.
                        model.UserId = BrabeNix.Common.StringHelper.isNumber_int( dr["UserId"].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                t = -1;
                CustomException c = new CustomException(ex);
            }
            finally
            {
                // The last-login update runs only after a successful login. UpdateLastLoginTime
                // has no try block, so an error inside it propagates out of UserLogin.
                if (t == 1)
                {
                    // The filter is built from the integer id; for UserId 42 it becomes "  and
                    // UserId=42" and is appended after "Where Lockuser=0".
                    UpdateLastLoginTime("  and UserId=" + model.UserId);
                }
                db.close();
            }
            return t;
        }



        /// <summary>
        /// 获取DataTable
        /// </summary>
        /// <param name="filter">过滤</param>
        /// <param name="sp">过滤参数</param>
        /// <returns> DataTable</returns>
        public System.Data.DataTable GetDataTable(string filter, System.Data.SqlClient.SqlParameter[] sp)
        {
           
            db db = new db();
            DataTable dt = new DataTable();
            try
            {
                // The fixed Userid<>0 condition lets the filter always start with " and ". For
                // example, the filter " and UserName=@n" works with an sp array that supplies @n.
                string SqlStr = "Select * from Users Where Userid<>0 " + filter;
                dt = db.GetSql_DataTable(SqlStr, sp);
            }
            catch (Exception ex)
            {
                CustomException c = new CustomException(ex);
            }
            finally
            {
                db.close();
            }
            return dt;
        }

         /// <summary>
        /// 更新用户登录信息
        /// </summary>
        /// <param name="Filter">过滤条件</param>
        public void UpdateLastLoginTime(string Filter)
        {
            db.ParameterArry[] parameterArray = new db.ParameterArry[1];
            parameterArray[0].dbType = SqlDbType.VarChar;
            parameterArray[0].objValue = BrabeNix.Common.StringHelper.Ip();
            parameterArray[0].parName = "@LastIP";

            db db = new db();
            // In a SQL Server UPDATE, expressions on the right read the old row values, so
            // loginOutTime receives the previous RealTime before RealTime is overwritten. Both
            // RealTime and LastLogin are set from the application clock in the "s" format,
            // yyyy-MM-ddTHH:mm:ss.
            db.ExcSql("Update [Users] Set  loginOutTime=RealTime,LastIP=@LastIP,IsOnline=1,RealTime='" + System.DateTime.Now.ToString("s") + "', LastLogin='" + System.DateTime.Now.ToString("s") + "' Where Lockuser=0  " + Filter, parameterArray);
            db.close();
        }

        /// <summary>
        /// 更新用户退出
        /// </summary>
        /// <param name="Filter">过滤条件</param>
        public void UpdateLastOutTime(string Filter)
        {
            // The minutes since lastlogin are added to OnlineTime using the database clock.
            // datediff(n) counts minute boundaries crossed, so a login at 10:00:50 and a logout at
            // 10:05:10 adds 5. Locked users are skipped.
            string SqlStr = "  Update [Users] Set IsOnline=0,loginOutTime='" + System.DateTime.Now.ToString("s") + "',OnlineTime=OnlineTime+datediff(n,lastlogin,getdate()) Where Lockuser=0   " + Filter;
            db db = new db();
            // Every value is already inside the SQL text, so the statement runs without
            // parameters.
            db.Execute_Noget(SqlStr);
            db.close();

        }
        /// <summary>
        /// 更新用户在线时间
        /// </summary>
        /// <param name="Filter">过滤条件</param>
        /// <param name="checkTime_Int">检测间隔(分钟)</param>
        public void CheckUserOnline(string Filter, int checkTime_Int)
        {
            // A single timestamp is captured once, so every comparison and assignment in the
            // statement uses the same moment.
            string d = System.DateTime.Now.ToString("s");
            // IsOnline becomes 0 when more than checkTime_Int minutes have passed since RealTime.
            // With checkTime_Int 5, a RealTime 12 minutes old gives 0 and one 3 minutes old gives
            // 1.
            string SqlStr = "  Update Users set  IsOnline=(case when datediff(n,RealTime,'" + d + "')>" + checkTime_Int + " then 0  else 1 end )";
            // An empty filter only recomputes IsOnline across all unlocked users. A non-empty
            // filter also adds the elapsed minutes to OnlineTime and refreshes RealTime; with a
            // 5-minute limit, a 3-minute gap adds 3 and a 12-minute gap adds 0.
            if (Filter != "")
            {
                // This fragment begins with a comma because it continues the SET list after
                // IsOnline, and it ends without one because the WHERE clause follows directly.
                SqlStr = SqlStr + ", OnlineTime=OnlineTime+(case when abs(datediff(n,RealTime,getdate()))>" + checkTime_Int + " then 0  else   (datediff(n,RealTime,'" + d + "'))end ),"+"  RealTime='"+ d +"'";
            }
            // As in the other update methods, a non-empty Filter must begin with " and " so that
            // it extends the Lockuser=0 condition.
            SqlStr = SqlStr + " where  Lockuser=0 " + Filter;
            db db = new db();
            db.Execute_Noget(SqlStr);
            db.close();
        }
        /// <summary>
        /// 用户积分消费积分
        /// </summary>
        /// <param name="Point"> 积分数</param>
        /// <param name="UserId">用户id</param>
        public void DrePoint(int Point, int UserId)
        {
            // Points are subtracted with no lower bound, so the balance can go below zero.
            string SqlStr = "Update Users set userpoint=userpoint-(@userpoint) where UserId=@UserId";
            db.ParameterArry[] MyPar = new db.ParameterArry[2];
            MyPar[0].dbType = SqlDbType.Decimal;
            MyPar[0].parName = "@userpoint";
            // Math.Abs makes 10 and -10 both subtract 10; for int.MinValue, Math.Abs throws
            // OverflowException before any SQL runs.
            MyPar[0].objValue = System.Math.Abs(Point);
            MyPar[1].dbType = SqlDbType.BigInt;
            MyPar[1].parName = "@UserId";
            MyPar[1].objValue = UserId;
          db db = new db();
            // The affected-row count is ignored, and with no try block an error here propagates to
            // the caller.
            db.ExcSql(SqlStr, MyPar);
            db.close();
        }


	}	
}
