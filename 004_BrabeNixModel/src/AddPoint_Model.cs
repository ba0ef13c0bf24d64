/*
 * Carries one recharge card record as plain settable properties, with no validation or conversion.
 */
using System;
namespace BrabeNix.Model
{
    /// <summary>
    /// 充值卡（点卡）
    /// </summary>
    public class AddPoint_Model
    {
        public AddPoint_Model()
        { }
        #region Model
        private int id;
        /// <summary>
        /// CardNum and CardPwd are kept exactly as assigned, as plain text within this object.
        /// </summary>
        private string cardNum;
        private string cardPwd;
        /// <summary>
        /// MemberPrice and AgentPrice are decimal, so money values keep exact decimal digits rather
        /// than binary floating-point approximations.
        /// </summary>
        private decimal memberPrice;
        private int point;
        private decimal agentPrice;
        /// <summary>
        /// State, UseId and UseType stay 0 until set, and the class gives these numbers no meaning
        /// of its own.
        /// </summary>
        private int state;
        private int useId;
        private int useType;
        /// <summary>
        /// UseTime and AddTime are strings, so whatever text the caller stores, including null,
        /// comes back unchanged with no date parsing.
        /// </summary>
        private string useTime;
        private string addTime;
        public int Id
        {
            set { id = value; }
            get { return id; }
        }
        public string CardNum
        {
            set { cardNum = value; }
            get { return cardNum; }
        }
        public string CardPwd
        {
            set { cardPwd = value; }
            get { return cardPwd; }
        }
        public decimal MemberPrice
        {
            set { memberPrice = value; }
            get { return memberPrice; }
        }
        public int Point
        {
            set { point = value; }
            get { return point; }
        }
        public decimal AgentPrice
        {
            set { agentPrice = value; }
            get { return agentPrice; }
        }
        public int State
        {
            set { state = value; }
            get { return state; }
        }
        public int UseId
        {
            set { useId = value; }
            get { return useId; }
        }
        public int UseType
        {
            set { useType = value; }
            get { return useType; }
        }
        public string UseTime
        {
            set { useTime = value; }
            get { return useTime; }
        }
        public string AddTime
        {
            set { addTime = value; }
            get { return addTime; }
        }
        #endregion Model
    }
}
