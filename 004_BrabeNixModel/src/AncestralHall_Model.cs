/*
 * Holds one ancestral hall record: a numeric Id and a separate string AncestralHallId, its names,
 * a location given as Province and City ints, music and template ids, creation time, and status
 * flags and a counter. Every property is a direct field pass-through with no checks or derived
 * values.
 */
using System;
namespace BrabeNix.Model
{
    /// <summary>
    /// 祠堂
    /// </summary>
    public class AncestralHall_Model
    {
        public AncestralHall_Model()
        { }
        #region Model
        private int id;
        /// <summary>
        /// AncestralHallId is a string while Id is an int, so they are two separate keys. Code that
        /// matches halls must compare against the right one.
        /// </summary>
        private string ancestralHallId;   
        private string name;   
        private string preName;
        private int createId;
        /// <summary>
        /// Province and City are plain ints with the same type as the Id of Province_Model and
        /// City_Model. Nothing here checks that the city belongs to the province.
        /// </summary>
        private int province;
        private int city;
        private string introduction;
        private int musicId;
        private int templeId;
        private DateTime createTime;
        private int isCheck;
        private int isDel;
        /// <summary>
        /// AcceeCount is a plain int with no increment helper, so any counting happens outside this
        /// class; it starts at 0.
        /// </summary>
        private int acceeCount;
        private int isIntro;

        public int Id
        {
            set { id = value; }
            get { return id; }
        }
        /// <summary>
        /// 祠堂ID
        /// </summary>
        public string AncestralHallId
        {
            set { ancestralHallId = value; }
            get { return ancestralHallId; }
        }
        public string Name
        {
            set { name = value; }
            get { return name; }
        }
        public string PreName
        {
            set { preName = value; }
            get { return preName; }
        }
        public int CreateId
        {
            set { createId = value; }
            get { return createId; }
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
        public string Introduction
        {
            set { introduction = value; }
            get { return introduction; }
        }
        public int MusicId
        {
            set { musicId = value; }
            get { return musicId; }
        }
        public int TempleId
        {
            set { templeId = value; }
            get { return templeId; }
        }
        public DateTime CreateTime
        {
            set { createTime = value; }
            get { return createTime; }
        }
        public int IsCheck
        {
            set { isCheck = value; }
            get { return isCheck; }
        }
        public int IsDel
        {
            set { isDel = value; }
            get { return isDel; }
        }
        public int AcceeCount
        {
            set { acceeCount = value; }
            get { return acceeCount; }
        }
        public int IsIntro
        {
            set { isIntro = value; }
            get { return isIntro; }
        }
        #endregion Model
    }
}
