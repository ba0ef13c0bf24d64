/*
 * Abstracts where the logged-in user is kept: read-only name, email, id and purview, WriteUserInfo
 * storing a name-value set with an expiry time, and UserExit.
 */
using System.Collections.Specialized;
using BrabeNix.Enumerations;
namespace BrabeNix.IDAL
{
    /// <summary>
    /// 登录用户信息的保存方式（Cookie 或 Session）。
    /// 实现：BrabeNix.Bll.Cookies_Property；BrabeNix.Bll.Session_Property（由 SaveType_Factory 反射加载）。
    /// </summary>
    public interface IUserSaveType_Property
    {
        string GetUserName { get; }
        string GetEmail { get; }
        int GetUserID { get; }
        void WriteUserInfo(NameValueCollection ValueArry, int ExpTime);
        void UserExit();
        UserTypeEnum GetPurview { get; }
    }
}
