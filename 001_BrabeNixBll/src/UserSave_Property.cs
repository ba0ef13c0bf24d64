/*
 * Holds fixed settings for storing a signed-in user's data. It reads a storage mode from
 * configuration and supplies a cookie name, plus the key names for the user name, ID, email and
 * role. Every property is read-only.
 */
using System.Web;
using BrabeNix.Common;
using BrabeNix.Config;

namespace BrabeNix.Bll
{
    /// <summary>
    /// 用户保存 Cookie 属性类 
    /// </summary>
    public class UserSave_Property
    {
        /// <summary>
        /// 用户保存类型
        /// 1 Cookie , 2 session , 3 cache
        /// </summary>
        private int _types = StringHelper.isNumber_int(StringHelper.ReadConfig("cors"));

        /// <summary>
        /// The value is the "cors" config entry passed through StringHelper.isNumber_int. It is
        /// read once, when an instance is built, so an existing instance does not see later config
        /// changes.
        /// </summary>
        public int Types
        {
            get { return _types; }
        }

        /// <summary>
        /// cookies名称
        /// </summary >
        private string _UserCook = "BrabeNix_999qm";
        public string UserCook
        {
            get { return _UserCook; }
        }

        /// <summary>
        /// 用户保存的用户名的节点名称 
        /// </summary>
        private string _UserName = "UserName";

        public string UserName
        {
            get { return _UserName; }

        }

        /// <summary>
        /// 用户保存ID的节点名称
        /// </summary>
        private string _UserId = "UserId";

        /// <summary>
        /// The key names here and in the other properties are constant strings.
        /// </summary>
        public string UserId
        {
            get { return _UserId; }
        }

        /// <summary>
        /// 用户保存Email的节点名称 
        /// </summary>
        private string _Email = "UserEmail";

        public string Email
        {
            get { return _Email; }
        }

        /// <summary>
        /// 用户保存角色的节点名称 
        /// </summary>
        private string _Purview = "Purview";

        public string Purview
        {
            get { return _Purview; }
        }

    }

}
