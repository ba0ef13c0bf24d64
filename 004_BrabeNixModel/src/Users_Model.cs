/*
 * Holds one user's account, login, contact and score values as a serializable data object, with
 * every property simply reading or writing its own private field. Most fields start at 0 or an
 * empty string, so a fresh instance has no null strings, except birthday. The DateTime fields
 * lastlogin and loginouttime start at DateTime.MinValue. The [Serializable] attribute lets runtime
 * serializers copy the object field by field.
 */
using System;

namespace BrabeNix.Model
{
    /// <summary>
    /// 用户实体类
    /// </summary>
    [Serializable]
    public class Users_Model
    {
        /// <summary>
        /// The constructor itself does nothing; the field initializers below supply every starting
        /// value.
        /// </summary>
        public Users_Model()
        { }

        #region 字段变量
        private Int32 userid = 0;
        private String username = "";
        private String useremail = "";
        /// <summary>
        /// Integer counters and flags here accept any Int32, including negatives, since no setter
        /// checks its input.
        /// </summary>
        private Int32 article = 0;
        private String pwd = "";
        private String sex = "";
        private String homepage = "";
        /// <summary>
        /// addtime is a string rather than a DateTime, so no date format is enforced when it is
        /// set.
        /// </summary>
        private String addtime = "";
        private Int32 logins = 0;
        private String qq = "";
        private String msn = "";
        /// <summary>
        /// lastlogin and loginouttime have no initializer and read DateTime.MinValue until
        /// assigned.
        /// </summary>
        private DateTime lastlogin;
        private DateTime loginouttime;
        private Decimal onlinetime = 0;
        /// <summary>
        /// isonline, lockuser and userdel are stored as Int32 rather than bool, so this class does
        /// not limit them to two values.
        /// </summary>
        private Int32 isonline = 0;
        private String lastip = "";
        private Int32 lockuser = 0;
        
        /// <summary>
        /// Unlike the other strings, birthday has no initializer and is null on a new object.
        /// </summary>
        private String birthday;
        private String quesion = "";
        private String answer = "";
        private String userphoto = "";
        private Int32 userdel = 0;
        private String usermobile = "";
        /// <summary>
        /// point, integral and onlinetime are decimals starting at 0, keeping fractional amounts
        /// exact.
        /// </summary>
        private Decimal point = 0;
        private Int32 province = 0;
        private Int32 city = 0;
        private Decimal integral = 0;
        private String readme = "";
        #endregion
        #region 实体对象
        public Int32 UserId
        {
            get { return userid; }
            set { userid = value; }
        }
        public String UserName
        {
            get { return username; }
            set { username = value; }
        }
        public String UserEmail
        {
            get { return useremail; }
            set { useremail = value; }
        }
        public Int32 Article
        {
            get { return article; }
            set { article = value; }
        }
        public String Pwd
        {
            get { return pwd; }
            set { pwd = value; }
        }
        public String Sex
        {
            get { return sex; }
            set { sex = value; }
        }
        public String HomePage
        {
            get { return homepage; }
            set { homepage = value; }
        }
        public String AddTime
        {
            get { return addtime; }
            set { addtime = value; }
        }
        public Int32 Logins
        {
            get { return logins; }
            set { logins = value; }
        }
        public String QQ
        {
            get { return qq; }
            set { qq = value; }
        }
        public String Msn
        {
            get { return msn; }
            set { msn = value; }
        }
        public DateTime LastLogin
        {
            get { return lastlogin; }
            set { lastlogin = value; }
        }
        /// <summary>
        /// This property name begins with a lowercase letter, unlike the rest, so code that binds
        /// by name must use this exact spelling.
        /// </summary>
        public DateTime loginOutTime
        {
            get { return loginouttime; }
            set { loginouttime = value; }
        }
        public Decimal OnlineTime
        {
            get { return onlinetime; }
            set { onlinetime = value; }
        }
        public Int32 IsOnline
        {
            get { return isonline; }
            set { isonline = value; }
        }
        public String LastIP
        {
            get { return lastip; }
            set { lastip = value; }
        }
        public Int32 LockUser
        {
            get { return lockuser; }
            set { lockuser = value; }
        }
        public String Birthday
        {
            get { return birthday; }
            set { birthday = value; }
        }
        /// <summary>
        /// The spelling Quesion is shared by the field and the property, so lookups by name must
        /// match it.
        /// </summary>
        public String Quesion
        {
            get { return quesion; }
            set { quesion = value; }
        }
        public String Answer
        {
            get { return answer; }
            set { answer = value; }
        }
        public String UserPhoto
        {
            get { return userphoto; }
            set { userphoto = value; }
        }
        public Int32 UserDel
        {
            get { return userdel; }
            set { userdel = value; }
        }
        public String UserMobile
        {
            get { return usermobile; }
            set { usermobile = value; }
        }
        public Decimal Point
        {
            get { return point; }
            set { point = value; }
        }
        public Int32 Province
        {
            get { return province; }
            set { province = value; }
        }
        public Int32 City
        {
            get { return city; }
            set { city = value; }
        }
        public Decimal Integral
        {
            get { return integral; }
            set { integral = value; }
        }
        public String Readme
        {
            get { return readme; }
            set { readme = value; }
        }
        #endregion
    }
}
