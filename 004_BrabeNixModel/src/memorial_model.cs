/*
 * Holds one memorial record that can describe one or two people. The first person has name, photo,
 * sex, nation, place, occupation, belief, birth and death fields, and the second person has a
 * parallel set with the _two suffix. Around these sit access settings, ownership, location,
 * popularity, moderation and promotion flags, and music and template ids. Every field has a
 * default, so strings start empty rather than null. Each property is a direct pass-through with no
 * validation, so callers must keep related fields consistent.
 */
using System;

namespace BrabeNix.Model
{
    public class memorial_model
    {
        private int id = 0;
        /// <summary>
        /// numid is a string key kept alongside the int id. Cemetery_AddNumId_Model also carries a
        /// string NumId of the same type.
        /// </summary>
        private string numid = "";
        /// <summary>
        /// names is separate from surname, username and othername. Nothing here builds it from
        /// them, so changing one name part does not update it.
        /// </summary>
        private string names = "";
        private string surname = "";
        private string username = "";
        private string othername = "";
        private string picture = "";
        private string sex = "";
        private string nation = "";
        private string place = "";
        private string occupation = "";
        private string belief = "";
        /// <summary>
        /// Birth and death times are strings, each paired with a lunar-calendar string. Nothing
        /// converts between the two calendars or checks that they agree, so the caller must set
        /// both.
        /// </summary>
        private string birthday = "";
        private string lunarcalendar_birth = "";
        private string departtime = "";
        private string lunarcalendar_depart = "";
        /// <summary>
        /// The _two fields mirror the first person's fields one for one. Nothing here marks whether
        /// the second set is in use, so callers must work it out from the values, for example an
        /// empty surname_two.
        /// </summary>
        private string surname_two = "";
        private string username_two = "";
        private string othername_two = "";
        private string picture_two = "";
        private string sex_two = "";
        private string nation_two = "";
        private string place_two = "";
        private string occupation_two = "";
        private string belief_two = "";
        private string birthday_two = "";
        private string lunarcalendar_birth_two = "";
        private string departtime_two = "";
        private string lunarcalendar_depart_two = "";
        /// <summary>
        /// birthtype, departtype and their _two counterparts are strings, and no fixed set of
        /// values is enforced here.
        /// </summary>
        private string birthtype = "";
        private string departtype = "";
        private string birthtype_two = "";
        private string departtype_two = "";
        /// <summary>
        /// isencrypt is an int flag stored next to getpwd. Nothing in this class ties the two
        /// together or checks either one.
        /// </summary>
        private int isencrypt = 0;
        private string getpwd = "";
        private string readme = "";
        private int createid = 0;
        /// <summary>
        /// province and city are int ids of the same type as Province_Model.Id and City_Model.Id.
        /// Nothing keeps the city inside the province.
        /// </summary>
        private int province = 0;
        private int city = 0;
        /// <summary>
        /// hot is a decimal starting at 0M, while ishot below is a separate int flag. Neither is
        /// computed from the other.
        /// </summary>
        private decimal hot = 0M;
        private int memorial_Type = 0;
        /// <summary>
        /// addtime is set to DateTime.Now, in local time, when the object is constructed. An
        /// instance built to receive loaded values keeps that construction time until Addtime is
        /// assigned, so a missed assignment quietly stamps the current moment.
        /// </summary>
        private DateTime addtime = DateTime.Now;
        private string netip = "";
        /// <summary>
        /// ischeck, iswelfare, iscommend, ishot, isdel and isindextop are int flags starting at 0,
        /// and their setters accept any integer.
        /// </summary>
        private int ischeck = 0;
        private int iswelfare = 0;
        private int iscommend = 0;
        private int ishot = 0;
        /// <summary>
        /// musicid and templeId start at 0 and are not checked against anything.
        /// </summary>
        private int musicid = 0;
        private int isdel = 0;
        private int isindextop = 0;
        /// <summary>
        /// Unlike addtime, the top-of-index window bounds have no initializer and read
        /// DateTime.MinValue until set. Nothing checks that the begin time comes before the end
        /// time or that isindextop matches the window. A flag of 0 with a window set, or a flag of
        /// 1 with no window, is therefore possible.
        /// </summary>
        private DateTime indextop_begintime;
        private DateTime indextop_endtime;
        private int templeId = 0;

        /// <summary>
        /// The constructor does no work; all defaults, including the DateTime.Now stamp, come from
        /// the field initializers above.
        /// </summary>
        public memorial_model()
        { }

        public int Id
        {
            set { id = value; }
            get { return id; }
        }

        public string NumId
        {
            set { numid = value; }
            get { return numid; }
        }

        public string Names
        {
            set { names = value; }
            get { return names; }
        }

        public string Surname
        {
            set { surname = value; }
            get { return surname; }
        }

        public string UserName
        {
            set { username = value; }
            get { return username; }
        }

        public string OtherName
        {
            set { othername = value; }
            get { return othername; }
        }

        public string Picture
        {
            set { picture = value; }
            get { return picture; }
        }

        public string Sex
        {
            set { sex = value; }
            get { return sex; }
        }

        public string Nation
        {
            set { nation = value; }
            get { return nation; }
        }

        public string Place
        {
            set { place = value; }
            get { return place; }
        }

        public string Occupation
        {
            set { occupation = value; }
            get { return occupation; }
        }

        public string Belief
        {
            set { belief = value; }
            get { return belief; }
        }

        public string Birthday
        {
            set { birthday = value; }
            get { return birthday; }
        }

        public string LunarCalendar_Birth
        {
            set { lunarcalendar_birth = value; }
            get { return lunarcalendar_birth; }
        }

        public string DepartTime
        {
            set { departtime = value; }
            get { return departtime; }
        }

        public string LunarCalendar_depart
        {
            set { lunarcalendar_depart = value; }
            get { return lunarcalendar_depart; }
        }

        /// <summary>
        /// Each _two property has the same type as its first-person counterpart, so code that
        /// copies or compares the two people can pair them by dropping the suffix. Only
        /// BirthType_Two and DepartType_Two spell the suffix with a capital T.
        /// </summary>
        public string Surname_two
        {
            set { surname_two = value; }
            get { return surname_two; }
        }

        public string UserName_two
        {
            set { username_two = value; }
            get { return username_two; }
        }

        public string OtherName_two
        {
            set { othername_two = value; }
            get { return othername_two; }
        }

        public string Picture_two
        {
            set { picture_two = value; }
            get { return picture_two; }
        }

        public string Sex_two
        {
            set { sex_two = value; }
            get { return sex_two; }
        }

        public string Nation_two
        {
            set { nation_two = value; }
            get { return nation_two; }
        }

        public string Place_two
        {
            set { place_two = value; }
            get { return place_two; }
        }

        public string Occupation_two
        {
            set { occupation_two = value; }
            get { return occupation_two; }
        }

        public string Belief_two
        {
            set { belief_two = value; }
            get { return belief_two; }
        }

        public string Birthday_two
        {
            set { birthday_two = value; }
            get { return birthday_two; }
        }

        public string LunarCalendar_Birth_two
        {
            set { lunarcalendar_birth_two = value; }
            get { return lunarcalendar_birth_two; }
        }

        public string DepartTime_two
        {
            set { departtime_two = value; }
            get { return departtime_two; }
        }

        public string LunarCalendar_depart_two
        {
            set { lunarcalendar_depart_two = value; }
            get { return lunarcalendar_depart_two; }
        }

        public string BirthType
        {
            set { birthtype = value; }
            get { return birthtype; }
        }

        public string DepartType
        {
            set { departtype = value; }
            get { return departtype; }
        }

        public string BirthType_Two
        {
            set { birthtype_two = value; }
            get { return birthtype_two; }
        }

        public string DepartType_Two
        {
            set { departtype_two = value; }
            get { return departtype_two; }
        }

        public int IsEncrypt
        {
            set { isencrypt = value; }
            get { return isencrypt; }
        }

        public string GetPwd
        {
            set { getpwd = value; }
            get { return getpwd; }
        }

        public string ReadMe
        {
            set { readme = value; }
            get { return readme; }
        }

        public int CreateId
        {
            set { createid = value; }
            get { return createid; }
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

        public decimal Hot
        {
            set { hot = value; }
            get { return hot; }
        }

        public int Memorial_Type
        {
            set { memorial_Type = value; }
            get { return memorial_Type; }
        }

        public DateTime Addtime
        {
            set { addtime = value; }
            get { return addtime; }
        }

        public string NetIp
        {
            set { netip = value; }
            get { return netip; }
        }

        public int IsCheck
        {
            set { ischeck = value; }
            get { return ischeck; }
        }

        public int IsWelfare
        {
            set { iswelfare = value; }
            get { return iswelfare; }
        }

        public int IsCommend
        {
            set { iscommend = value; }
            get { return iscommend; }
        }

        public int Ishot
        {
            set { ishot = value; }
            get { return ishot; }
        }

        public int MusicId
        {
            set { musicid = value; }
            get { return musicid; }
        }

        public int IsDel
        {
            set { isdel = value; }
            get { return isdel; }
        }

        public int IsIndexTop
        {
            set { isindextop = value; }
            get { return isindextop; }
        }

        /// <summary>
        /// Setting IsIndexTop does not set these times, and setting these times does not change
        /// IsIndexTop.
        /// </summary>
        public DateTime IndexTop_Begintime
        {
            set { indextop_begintime = value; }
            get { return indextop_begintime; }
        }

        public DateTime IndexTop_Endtime
        {
            set { indextop_endtime = value; }
            get { return indextop_endtime; }
        }

        public int TempleId
        {
            set { templeId = value; }
            get { return templeId; }
        }

    }
}
