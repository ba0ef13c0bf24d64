/*
 * Records one points operation: an amount, the user and their UserType, the client network
 * address, the time and a Readme note. Properties are direct field pass-throughs.
 */
using System;
namespace BrabeNix.Model
{
    /// <summary>
    /// 积分操作记录表
    /// </summary>
    public class Point_Log_Model
    {
        public Point_Log_Model()
        { }
        #region Model
        private int id = 0;
        /// <summary>
        /// Point is a decimal, so fractional amounts are kept exactly. Nothing limits its sign, so
        /// a log row can hold a deduction as a negative value.
        /// </summary>
        private decimal point = 0;
        private string netip = "";
        private int userid = 0;
        private DateTime addtime;
        private string readme = "";
        /// <summary>
        /// userType has no initializer, but as an int it still starts at 0.
        /// </summary>
        private int userType;
        public int Id
        {
            set { id = value; }
            get { return id; }
        }
        public decimal Point
        {
            set { point = value; }
            get { return point; }
        }
        public string NetIp
        {
            set { netip = value; }
            get { return netip; }
        }
        public int UserId
        {
            set { userid = value; }
            get { return userid; }
        }
        public DateTime Addtime
        {
            set { addtime = value; }
            get { return addtime; }
        }
        public string Readme
        {
            set { readme = value; }
            get { return readme; }
        }
        public int UserType
        {
            set { userType = value; }
            get { return userType; }
        }
        #endregion Model

    }
}
