/*
 * The logged-in user's name, email, id and permission level are read from, written to and cleared
 * from one cookie. The cookie name and its keys come from a UserSave_Property instance. Each
 * getter maps the two not-found markers returned by Cookie.GetValue to a default: empty text, 0,
 * or the Guest level. SaveType_Factory returns this class when the store type setting is 0.
 */
using BrabeNix.Common;
using BrabeNix.Enumerations;
using System.Collections.Specialized;
namespace BrabeNix.Bll
{
    public class Cookies_Property : BrabeNix.IDAL.IUserSaveType_Property
    {

        private UserSave_Property property = new UserSave_Property();
        /// <summary>
        /// 返回用户名 
        /// </summary>
        public string GetUserName
        {
            get
            {
                string objTemp = Cookie.GetValue(property.UserCook, property.UserName);
                if (objTemp == "CookieNonexistence" || objTemp == "KeyNonexistence")
                {
                    objTemp = "";
                }

                return objTemp;
            }
        }
        /// <summary>
        /// 返回邮箱
        /// </summary>
        public string GetEmail
        {
            get
            {
                string objTemp = Cookie.GetValue(property.UserCook, property.Email);

                if (objTemp == "CookieNonexistence" || objTemp == "KeyNonexistence")
                {
                    objTemp = "";
                }
                return objTemp;
            }
        }
        /// <summary>
        /// 登录用户ID
        /// </summary>
        public int GetUserID
        {
            get
            {
                string objTemp = Cookie.GetValue(property.UserCook, property.UserId);
                if (objTemp == "CookieNonexistence" || objTemp == "KeyNonexistence")
                {
                    // A missing id becomes "0", so a signed-out visitor reads as user id 0.
                    // UserExit relies on that to skip the logout-time update.
                    objTemp = "0";
                }

                return StringHelper.isNumber_int(objTemp);
            }
        }
        /// <summary>
        /// 记录用户信息到cookies
        /// </summary>
        /// <param name="ValueArry"></param>
        /// <param name="ExpTime"></param>
        public void WriteUserInfo(NameValueCollection ValueArry, int ExpTime)
        {
            string domain = StringHelper.ReadConfig("Cook_Domain");
            // With an empty Cook_Domain setting the cookie is written without a domain. Any other
            // value is passed on as the cookie domain.
            if (domain == "")
            {
                Cookie.SetObj(property.UserCook, ExpTime, ValueArry);
            }
            else
            {
                Cookie.SetObj(property.UserCook, ExpTime, ValueArry, domain);
            }
        }

        /// <summary>
        /// 用户退出
        /// </summary>
        public void UserExit()
        {
            //修改退出时间
            if (GetUserID != 0)
            {
                // The logout time is recorded before the cookie is deleted, because the user id is
                // read from that cookie and would be gone afterwards.
                new Users().UpdateLastOutTime(" and UserId=" + GetUserID.ToString());
            }
            Cookie.Del(property.UserCook);
        }

        /// <summary>
        /// 获取权限
        /// </summary>
        public UserTypeEnum GetPurview
        {
            get
            {
                string strTemp = Cookie.GetValue(property.UserCook, property.Purview);
                if (strTemp == "CookieNonexistence" || strTemp == "KeyNonexistence")
                {
                    // A missing permission value falls back to Guest, written as its integer value
                    // and then cast back to the enum.
                    strTemp = ((int)UserTypeEnum.Guest).ToString();
                }
                return (UserTypeEnum)StringHelper.isNumber_int(strTemp);
            }
        }
    }
}
