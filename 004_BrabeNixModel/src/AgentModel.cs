/*
 * Carries one agent account record as plain settable properties with no validation: contact
 * details, location numbers, permission text, check and lock flags, and login history.
 */
using System;
namespace BrabeNix.Model
{
    /// <summary>
    /// 代理商
    /// </summary>
    public class AgentModel
    {
        public AgentModel()
        { }
        #region Model
        private int id;
        private string agentUserName;
        /// <summary>
        /// AgentPwd is held as assigned; the class neither hashes nor compares it.
        /// </summary>
        private string agentPwd;
        private string trueName;
        private string company;
        private string address;
        private string tel;
        private string fax;
        private string email;
        private string zip;
        /// <summary>
        /// LoginPro and LoginCity are ints, so they hold numbers rather than names, and the class
        /// does not check them against any list.
        /// </summary>
        private int loginPro;
        private int loginCity;
        private int disu;
        private int forms;
        /// <summary>
        /// Purview is a string here, unlike the int in Admin_Model, so its contents are whatever
        /// text the caller stores.
        /// </summary>
        private string purview;
        /// <summary>
        /// IsCheck and IsLock are ints that stay 0 until set, and the class does not restrict them
        /// to 0 or 1.
        /// </summary>
        private int isCheck;
        private int isLock;
        /// <summary>
        /// LoginCount is a plain int with no increment logic here, so a caller must read it, add to
        /// it and set it back.
        /// </summary>
        private int loginCount;
        private string loginIP;
        /// <summary>
        /// LoginTime and RegTime are DateTime values, unlike the string times in Admin_Model. They
        /// hold DateTime.MinValue until set, so an unset time cannot be told apart from that value.
        /// </summary>
        private DateTime loginTime;
        private DateTime regTime;
        public int Id
        {
            set { id = value; }
            get { return id; }
        }
        public string AgentUserName
        {
            set { agentUserName = value; }
            get { return agentUserName; }
        }
        public string AgentPwd
        {
            set { agentPwd = value; }
            get { return agentPwd; }
        }
        public string TrueName
        {
            set { trueName = value; }
            get { return trueName; }
        }
        public string Company
        {
            set { company = value; }
            get { return company; }
        }
        public string Address
        {
            set { address = value; }
            get { return address; }
        }
        public string Tel
        {
            set { tel = value; }
            get { return tel; }
        }
        public string Fax
        {
            set { fax = value; }
            get { return fax; }
        }
        public string Email
        {
            set { email = value; }
            get { return email; }
        }
        public string Zip
        {
            set { zip = value; }
            get { return zip; }
        }
        public int LoginPro
        {
            set { loginPro = value; }
            get { return loginPro; }
        }
        public int LoginCity
        {
            set { loginCity = value; }
            get { return loginCity; }
        }
        public int Disu
        {
            set { disu = value; }
            get { return disu; }
        }
        public int Forms
        {
            set { forms = value; }
            get { return forms; }
        }
        public string Purview
        {
            set { purview = value; }
            get { return purview; }
        }
        public int IsCheck
        {
            set { isCheck = value; }
            get { return isCheck; }
        }
        public int IsLock
        {
            set { isLock = value; }
            get { return isLock; }
        }
        public int LoginCount
        {
            set { loginCount = value; }
            get { return loginCount; }
        }
        public string LoginIP
        {
            set { loginIP = value; }
            get { return loginIP; }
        }
        public DateTime LoginTime
        {
            set { loginTime = value; }
            get { return loginTime; }
        }
        public DateTime RegTime
        {
            set { regTime = value; }
            get { return regTime; }
        }
        #endregion Model
    }
}
