using System.Collections.Specialized;
using System.Web;
using BrabeNix.Common;
using BrabeNix.Enumerations;

namespace BrabeNix.Bll
{
    public class Session_Property : BrabeNix.IDAL.IUserSaveType_Property
    {

        private UserSave_Property property = new UserSave_Property();

        /// <summary>
        /// 读取会话中的节点值，不存在时返回空字符串
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private string GetValue(string key)
        {
            // The user information is kept as one NameValueCollection under the cookie name, as
            // Cookies_Property keeps it in one cookie.
            HttpContext context = HttpContext.Current;
            if (context == null || context.Session == null)
            {
                return "";
            }
            NameValueCollection values = context.Session[property.UserCook] as NameValueCollection;
            if (values == null || values[key] == null)
            {
                return "";
            }
            return values[key];
        }

        /// <summary>
        /// 返回用户名 
        /// </summary>
        public string GetUserName
        {
            get
            {
                return GetValue(property.UserName);
            }
        }
        /// <summary>
        /// 返回邮箱
        /// </summary>
        public string GetEmail
        {
            get
            {
                return GetValue(property.Email);
            }
        }
        /// <summary>
        /// 登录用户ID
        /// </summary>
        public int GetUserID
        {
            get
            {
                string objTemp = GetValue(property.UserId);
                if (objTemp == "")
                {
                    objTemp = "0";
                }

                return StringHelper.isNumber_int(objTemp);
            }
        }
        /// <summary>
        /// 记录用户信息到session
        /// </summary>
        /// <param name="ValueArry"></param>
        /// <param name="ExpTime"></param>
        public void WriteUserInfo(NameValueCollection ValueArry, int ExpTime)
        {
            // ExpTime is not used: the entry lasts as long as the session.
            HttpContext.Current.Session[property.UserCook] = new NameValueCollection(ValueArry);
        }

        /// <summary>
        /// 用户退出
        /// </summary>
        public void UserExit()
        {
            //修改退出时间
            if (GetUserID != 0)
            {
                new Users().UpdateLastOutTime(" and UserId=" + GetUserID.ToString());
            }
            HttpContext.Current.Session.Remove(property.UserCook);
        }

        /// <summary>
        /// 获取权限
        /// </summary>
        public UserTypeEnum GetPurview
        {
            get
            {
                string strTemp = GetValue(property.Purview);
                if (strTemp == "")
                {
                    strTemp = ((int)UserTypeEnum.Guest).ToString();
                }
                return (UserTypeEnum)StringHelper.isNumber_int(strTemp);
            }
        }
    }
}
