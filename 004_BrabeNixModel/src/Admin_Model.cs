/*
 * Carries one administrator record as plain settable properties, with no checks.
 */
using System;
namespace BrabeNix.Model
{
    /// <summary>
    /// 管理员
    /// </summary>
    public class Admin_Model
    {
        public Admin_Model()
        { }
        #region Model
        private int id;
        private string userName;
        /// <summary>
        /// Pwd is stored exactly as assigned; this class does no hashing or comparison of it.
        /// </summary>
        private string pwd;
        /// <summary>
        /// Purview is an int here, while AgentModel keeps its Purview as a string, so values cannot
        /// be copied between the two without conversion.
        /// </summary>
        private int purview;
        private int loginTimes;
        private string lastLoginIp;
        /// <summary>
        /// LastLoginTime and LastLoginOutTime are strings, so their format is whatever the caller
        /// stores, and this class cannot order or compare them as times.
        /// </summary>
        private string lastLoginTime;
        private string lastLoginOutTime;
        public int Id
        {
            set { id = value; }
            get { return id; }
        }
        public string UserName
        {
            set { userName = value; }
            get { return userName; }
        }
        public string Pwd
        {
            set { pwd = value; }
            get { return pwd; }
        }
        public int Purview
        {
            set { purview = value; }
            get { return purview; }
        }
        public int LoginTimes
        {
            set { loginTimes = value; }
            get { return loginTimes; }
        }
        public string LastLoginIp
        {
            set { lastLoginIp = value; }
            get { return lastLoginIp; }
        }
        public string LastLoginTime
        {
            set { lastLoginTime = value; }
            get { return lastLoginTime; }
        }
        public string LastLoginOutTime
        {
            set { lastLoginOutTime = value; }
            get { return lastLoginOutTime; }
        }
        #endregion Model
    }
}
