/*
 * Holds one sale number entry as eleven fields, each behind a property that stores and returns the
 * value as given. A member price and an agent price are kept side by side. userState and
 * agentState are separate ints that are set independently of each other.
 */
using System;
namespace BrabeNix.Model
{
    /// <summary>
    /// 靓号
    /// </summary>
    public class SaleNumber_Model
    {
        public SaleNumber_Model()
        { }
        #region Model
        private int id;
        private string number;
        /// <summary>
        /// Both prices are decimal, so an amount such as 19.90 is kept exactly rather than as a
        /// binary fraction.
        /// </summary>
        private decimal memberPrice;
        private int agentID;
        private decimal agentPrice;
        private int saleType;
        private int reCommend;
        private int userId;
        private int userState;
        private int agentState;
        /// <summary>
        /// Unlike the other models, addtime is a string, not a DateTime. No date parsing or range
        /// check happens when it is set, and any formatting is up to callers.
        /// </summary>
        private string addtime;
        public int Id
        {
            set { id = value; }
            get { return id; }
        }
        public string Number
        {
            set { number = value; }
            get { return number; }
        }
        public decimal MemberPrice
        {
            set { memberPrice = value; }
            get { return memberPrice; }
        }
        public int AgentID
        {
            set { agentID = value; }
            get { return agentID; }
        }
        public decimal AgentPrice
        {
            set { agentPrice = value; }
            get { return agentPrice; }
        }
        public int SaleType
        {
            set { saleType = value; }
            get { return saleType; }
        }
        public int ReCommend
        {
            set { reCommend = value; }
            get { return reCommend; }
        }
        public int UserId
        {
            set { userId = value; }
            get { return userId; }
        }
        public int UserState
        {
            set { userState = value; }
            get { return userState; }
        }
        public int AgentState
        {
            set { agentState = value; }
            get { return agentState; }
        }
        public string Addtime
        {
            set { addtime = value; }
            get { return addtime; }
        }
        #endregion Model
    }
}
