/*
 * Describes one points change as four settable values: the user, the amount in Num as a signed int
 * (so negative values fit), and two strings for its kind and a note. There is no id or time field,
 * and no property validates its input.
 */
using System;
namespace BrabeNix.Model
{
    /// <summary>
    /// 积分变动
    /// </summary>
    public class Integral_Model
    {
        public Integral_Model()
        { }
        #region Model
        private int userId;
        private int num;
        private string types;
        private string readme;
        public int UserId
        {
            set { userId = value; }
            get { return userId; }
        }
        public int Num
        {
            set { num = value; }
            get { return num; }
        }
        public string Types
        {
            set { types = value; }
            get { return types; }
        }
        public string Readme
        {
            set { readme = value; }
            get { return readme; }
        }
        #endregion Model
    }
}
