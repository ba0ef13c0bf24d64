/*
 * Carries one donation record as plain settable properties; callers build it for Alms_BLL.Add or
 * get it back from Alms_BLL.GetModel.
 */
using System;
namespace BrabeNix.Model
{
    /// <summary>
    /// 捐款（功德）
    /// </summary>
    public class Alms_Model
    {
        public Alms_Model()
        { }
        #region Model
        private int id;
        private string trueName;
        private string email;
        private int userId;
        private string netIP;
        /// <summary>
        /// ChannelId is a string while TypeId is an int, so the two ids are stored and compared
        /// differently.
        /// </summary>
        private string channelId;
        private int typeId;
        private string readme;
        /// <summary>
        /// Almsmoney is a double, so amounts are held as binary floating point, unlike the decimal
        /// prices in AddPoint_Model. Rounding for sums and display is left to callers.
        /// </summary>
        private double almsmoney;
        private int amsType;
        /// <summary>
        /// Addtime is a string, so its format is whatever the caller stores.
        /// </summary>
        private string addtime;
        /// <summary>
        /// State stays 0 until set. Alms_BLL.setPay changes the pay status in storage through a
        /// filter, not through this object.
        /// </summary>
        private int state;
        public int Id
        {
            set { id = value; }
            get { return id; }
        }
        public string TrueName
        {
            set { trueName = value; }
            get { return trueName; }
        }
        public string Email
        {
            set { email = value; }
            get { return email; }
        }
        public int UserId
        {
            set { userId = value; }
            get { return userId; }
        }
        public string NetIP
        {
            set { netIP = value; }
            get { return netIP; }
        }
        public string ChannelId
        {
            set { channelId = value; }
            get { return channelId; }
        }
        public int TypeId
        {
            set { typeId = value; }
            get { return typeId; }
        }
        public string Readme
        {
            set { readme = value; }
            get { return readme; }
        }
        public double Almsmoney
        {
            set { almsmoney = value; }
            get { return almsmoney; }
        }
        public int AmsType
        {
            set { amsType = value; }
            get { return amsType; }
        }
        public string Addtime
        {
            set { addtime = value; }
            get { return addtime; }
        }
        public int State
        {
            set { state = value; }
            get { return state; }
        }
        #endregion Model
    }
}
