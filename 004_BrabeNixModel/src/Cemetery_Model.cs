/*
 * Carries one cemetery row as a plain holder of thirteen private fields, each with a public
 * property that stores and returns the value without checks. Numid is a string while Id is an int,
 * so the two identifiers are kept separately and nothing here ties one to the other.
 */
using System;
namespace BrabeNix.Model
{
    /// <summary>
    /// 公墓
    /// </summary>
    public class Cemetery_Model
    {
        /// <summary>
        /// With this empty constructor, the ints start at 0, the strings at null and addtime at
        /// DateTime.MinValue.
        /// </summary>
        public Cemetery_Model()
        { }
        #region Model
        private int id;
        private string numid;
        private string names;
        /// <summary>
        /// Province and City are separate ints, and nothing here checks that the two values fit
        /// together.
        /// </summary>
        private int province;
        private int city;
        private int createId;
        private int templeId;
        private int musicId;
        private int hot;
        /// <summary>
        /// isCommend, ischeck and isdel are ints, so any integer is accepted, not only 0 and 1.
        /// </summary>
        private int isCommend;
        private int ischeck;
        private int isdel;
        private DateTime addtime;
        public int Id
        {
            set { id = value; }
            get { return id; }
        }
        public string Numid
        {
            set { numid = value; }
            get { return numid; }
        }
        public string Names
        {
            set { names = value; }
            get { return names; }
        }
        public int Province
        {
            set { province = value; }
            get { return province; }
        }
        public int City
        {
            set { city = value; }
            get { return city; }
        }
        public int CreateId
        {
            set { createId = value; }
            get { return createId; }
        }
        public int TempleId
        {
            set { templeId = value; }
            get { return templeId; }
        }
        public int MusicId
        {
            set { musicId = value; }
            get { return musicId; }
        }
        public int Hot
        {
            set { hot = value; }
            get { return hot; }
        }
        public int IsCommend
        {
            set { isCommend = value; }
            get { return isCommend; }
        }
        public int Ischeck
        {
            set { ischeck = value; }
            get { return ischeck; }
        }
        public int Isdel
        {
            set { isdel = value; }
            get { return isdel; }
        }
        public DateTime Addtime
        {
            set { addtime = value; }
            get { return addtime; }
        }
        #endregion Model
    }
}
