/*
 * Business layer for site users: it checks arguments, forwards account calls to a user data access
 * object created per instance, and runs the login sequence. GetModel builds parameterized filters
 * for the data layer. On success, UserLogin reloads the user through GetModel, records a score
 * award through Integral.CreateNew, and writes the user's details through SaveType_Factory.
 * User_Bll.CreateNew gives a new Users on each read.
 */
using System.Data;using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrabeNix.Model;
using BrabeNix.IDAL;
using BrabeNix.DALFactory;
using System.Collections.Specialized;
using BrabeNix.Common;
namespace BrabeNix.Bll
{
	/// <summary>
	/// 用户
	/// </summary>
    public class Users
	{
        private IUser User_DAL = Conn.CreateUsers();		

		public Users()
		{
		}       

		/// <summary>
		/// 修改密码
		/// </summary>
		public int updatePwd(BrabeNix.Model.Users_Model model){
            if (model == null) return -1;
			return User_DAL.updatePwd(model);
		}
        /// <summary>
        /// 修改资料
        /// </summary>
        public int update(BrabeNix.Model.Users_Model model)
        {
            if (model == null) return -1;
            return User_DAL.update(model);
        }
        /// <summary>
        /// 管理员修改资料 
        /// </summary>
        public int AdminUpdate(Users_Model model)
        {
            return User_DAL.AdminUpdate(model);
        }
        /// <summary>
        /// 判断用户是否存在
        /// </summary>
        /// <param name="Un"></param>
        /// <returns></returns>
        public int IsObjUserName(string Un)
        {
            // Only the empty string is rejected with -1; null is passed on to the data layer.
            if (Un == "") return -1;
            return  User_DAL.IsObjUserName(Un);
        }

        /// <summary>
        /// 添加用户
        /// </summary>
		public int Add(Users_Model model)
		{
            if (model == null) return -1;
			return User_DAL.Add(model);
		}
        /// <summary>
        /// 根据用户ID查询实体
        /// </summary>
		public Users_Model GetModel(int Userid)
		{
			BrabeNix.Model.Users_Model mo=new BrabeNix.Model.Users_Model();
			try
			{
				// The id is sent as the Int parameter @id rather than being placed in the filter
				// text, which begins with " and ".
				SqlParameter[] paras = new SqlParameter[]{
					new SqlParameter("@id",System.Data.SqlDbType.Int)
				};
                paras[0].Value =Userid;
				System.Data.DataTable dt= User_DAL.GetDataTable(" and Userid=@id", paras);
                // If several rows come back the last one wins; with none, the new, unfilled model
                // is returned rather than null.
                foreach (System.Data.DataRow dr in dt.Rows)
				{
					mo= User_DAL.GetModel(dr);
				}
			}
			finally
			{                              
			}
			return mo;
		}
        /// <summary>
        /// 根据用户名查询实体
        /// </summary>
		public Users_Model GetModel(string UserName)
		{
            BrabeNix.Model.Users_Model mo = new BrabeNix.Model.Users_Model();

			try
			{
				// The name is sent as the VarChar parameter @UserName; the same last-row and
				// empty-result rules apply.
				SqlParameter[] paras = new SqlParameter[]{
					new SqlParameter("@UserName",System.Data.SqlDbType.VarChar)
				};
				paras[0].Value =UserName;
				System.Data.DataTable dt= User_DAL.GetDataTable(" and UserName=@UserName", paras);
                foreach (System.Data.DataRow dr in dt.Rows)
				{
					mo= User_DAL.GetModel(dr);
				}
			}
			finally
			{
               
			}
			return mo;
		}

		/// <summary>
		/// 获取用户列表
		/// </summary>
		/// <returns></returns>
		public System.Data.DataTable GetDataTable()
		{
			// An empty parameter array and an empty filter ask the data layer for the whole user
			// list.
			SqlParameter[] paras = new SqlParameter[]{
			};
			return User_DAL.GetDataTable("", paras);
		}

		/// <summary>
		/// 用户登录，返回结果字符串
		/// </summary>
		/// <param name="Un"></param>
		/// <param name="Pwd"></param>
		/// <param name="ExpTime"></param>
		/// <param name="ErrMsg"></param>
		/// <returns></returns>
		public int UserLogin(string Un, string Pwd,int ExpTime,int UserAddIntegral, out string ErrMsg)
		{
            // ErrMsg starts as "ERROR" and keeps that value for any result other than -2, 0, -1 or
            // 1; the numeric result is returned unchanged in every case.
            ErrMsg = "ERROR";
            BrabeNix.Model.Users_Model model = new Users_Model();
			model.Pwd = Pwd;
			model.UserName = Un;
			int reVal = User_DAL.UserLogin(model);
			if (reVal == -2)
			{
				ErrMsg = "对不起，该用户已经锁定，具体原因请联系管理员！";
			}
			else if (reVal == 0)
			{
				ErrMsg = "用户名，密码输入错误!";
			}
			else if (reVal == -1)
			{
				ErrMsg = "未知错误！";
			}
			else if (reVal == 1)
			{
				ErrMsg = "登录成功";
				// The full record is reloaded by name first because the score entry and the saved
				// login details need its UserId and UserEmail.
				model = GetModel(Un);
                BrabeNix.Model.Integral_Model mo = new Integral_Model();
                mo.Types = "Add";
                mo.UserId = model.UserId;
                mo.Readme = "用户(" + Un + ")登录成功,增加积分";
                mo.Num = UserAddIntegral;
                // The score entry adds UserAddIntegral points with type "Add"; its return value is
                // ignored.
                Integral.CreateNew.Add(mo);

                UserSave_Property user_s = new UserSave_Property();
                NameValueCollection nv = new NameValueCollection();
                nv.Add(user_s.UserName, model.UserName);
                nv.Add(user_s.UserId, model.UserId.ToString());
                nv.Add(user_s.Email, model.UserEmail.ToString());
                // The saved details mark the user as a Member on every login, and ExpTime is
                // passed to the writer returned by SaveType_Factory.Create().
                nv.Add(user_s.Purview, ((int)BrabeNix.Enumerations.UserTypeEnum.Member).ToString());
                SaveType_Factory.Create().WriteUserInfo(nv, ExpTime);
			}
			return reVal;
		}

		/// <summary>
		/// 更新登录时间
		/// </summary>
		/// <param name="Filter"></param>
		public void UpdateLastLoginTime(string Filter)
		{
			User_DAL.UpdateLastLoginTime(Filter);
		}

		/// <summary>
		/// 更新退出时间
		/// </summary>
		/// <param name="Filter"></param>
		public void UpdateLastOutTime(string Filter)
		{
			User_DAL.UpdateLastOutTime(Filter);
		}

		/// <summary>
		/// 更新用户是否离线
		/// </summary>
		/// <param name="Filter"></param>
		/// <param name="checkTime_Int"></param>
		public void CheckUserOnline(string Filter, int checkTime_Int)
		{
			User_DAL.CheckUserOnline(Filter, checkTime_Int);
		}

		/// <summary>
		/// 删除用户
		/// </summary>
		/// <param name="id"></param>
		public int Del(int id)
		{
			return User_DAL.Del(id);
		}

		/// <summary>
		/// 锁定用户
		/// </summary>
		/// <param name="UserId"></param>
		public int UserLock(int UserId)
		{
			return User_DAL.UserLock(UserId);
		}

		/// <summary>
		/// 解锁用户
		/// </summary>
		/// <param name="UserId"></param>
		public int UserUnLock(int UserId)
		{
			return User_DAL.UserUnLock(UserId);
		}

		/// <summary>
		/// 冲值积分
		/// </summary>
		/// <param name="Point"></param>
		/// <param name="UserId"></param>
		public void DrePoint(int Point, int UserId)
		{
			User_DAL.DrePoint(Point, UserId);
		}
       

        
	}

    /// <summary>
    /// Each read of CreateNew returns a new Users with its own data access object.
    /// </summary>
    public sealed class User_Bll
    {
        public static Users CreateNew
        {
            get
            {
                return new Users();
            }
        }
    }
}
