/*
 * Holds one posting that searches for a relative. It has a title, the sought person's names and
 * personal details, where they were lost, the poster's contact details, and moderation, view and
 * display settings. Each property reads and writes its own private field with no validation or
 * conversion.
 */
using System;
namespace BrabeNix.Model
{
    /// <summary>
    /// Marked Serializable, so binary serializers persist the private fields by name. Renaming any
    /// of them breaks reading data saved under the earlier names.
    /// </summary>
    [Serializable]
    public class FindFamilyModel
    {
        public FindFamilyModel()
        { }
        #region Model
        private int id;
        /// <summary>
        /// 标题
        /// </summary>
        private string title = "";
        /// <summary>
        /// Only title has an initializer. Every other string field below starts as null, so callers
        /// that concatenate them or call methods on them must check for null first. ItemName holds
        /// an int.
        /// </summary>
        private int  itemName;   
        private string  preName;   
        private string  postfixName;   
        private string  otherName;   
        /// <summary>
        /// Sex is a string here, so no fixed set of values is enforced.
        /// </summary>
        private string  sex;   
        /// <summary>
        /// Age is an int with no range check, so zero or negative values are accepted. It is not
        /// derived from Birthday.
        /// </summary>
        private int age;   
        /// <summary>
        /// Birthday and DepartBirthday are strings, not DateTime, so any text is accepted and
        /// nothing parses or compares them as dates.
        /// </summary>
        private string birthday;
        private string departBirthday;   
        private string birthType;   
        private string nation;   
        private string birthPlace;
        private string country;
        private string work;
        private string lostPlace;
        /// <summary>
        /// Phone, Telephone, Email, Qq and ContactAddress are free text with no format checks.
        /// </summary>
        private string phone;
        private string telephone;
        private string email;
        private string qq;
        private string contactAddress;
        private string lostPerInfo;
        /// <summary>
        /// RegisterTime has no initializer, so it reads DateTime.MinValue until assigned.
        /// </summary>
        private DateTime registerTime;
        private int createId;
        /// <summary>
        /// IsCheck, IsDel and IsIntro are int flags that start at 0, and any integer is accepted.
        /// </summary>
        private int isCheck;
        private int isDel;
        private string photo;
        /// <summary>
        /// AcceeCount starts at 0 and is never changed by this class, so any counting happens in
        /// callers.
        /// </summary>
        private int acceeCount;
        /// <summary>
        /// TempleId and MusicId start at 0, and nothing here checks that they refer to existing
        /// rows.
        /// </summary>
        private int templeId;
        private int musicId;
        private int isIntro;
        public int Id
        {
            set { id = value; }
            get { return id; }
        }
        /// <summary>
        /// 寻亲标题
        /// </summary>
        public string Title
        {
            set { title = value; }
            get { return title; }
        }
        public int ItemName
        {
            set { itemName = value; }
            get { return itemName; }
        }
        public string PreName
        {
            set { preName = value; }
            get { return preName; }

        }
        
        public string PostfixName
        {
            set { postfixName = value; }
            get { return postfixName; }
        }
        
        public string OtherName
        {
            set { otherName = value; }
            get { return otherName; }
        }
        
        public string Sex
        {
            set { sex = value; }
            get { return sex; }
        }
        
        public int Age
        {
            set { age = value; }
            get { return age; }
        }
        
        public string Birthday
        {
            set { birthday = value; }
            get { return birthday; }
        }
        
        public string DepartBirthday
        {
            set { departBirthday = value; }
            get { return departBirthday; }
        }
        
        public string BirthType
        {
            set { birthType = value; }
            get { return birthType; }
        }
        
        public string Nation
        {
            set { nation = value; }
            get { return nation; }
        }
        
        public string BirthPlace
        {
            set { birthPlace = value; }
            get { return birthPlace; }
        }
        public string Country
        {
            set { country = value; }
            get { return country; }
        }
        public string Work
        {
            set { work = value; }
            get { return work; }
        }
        public string LostPlace
        {
            set { lostPlace = value; }
            get { return lostPlace; }
        }
        public string Phone
        {
            set { phone = value; }
            get { return phone; }
        }
        public string Telephone
        {
            set { telephone = value; }
            get { return telephone; }
        }
        public string Email
        {
            set { email = value; }
            get { return email; }
        }
        public string Qq
        {
            set { qq = value; }
            get { return qq; }
        }
        public string ContactAddress
        {
            set { contactAddress = value; }
            get { return contactAddress; }
        }
        public string LostPerInfo
        {
            set { lostPerInfo = value; }
            get { return lostPerInfo; }
        }
        public DateTime RegisterTime
        {
            set { registerTime = value; }
            get { return registerTime; }
        }
        public int CreateId
        {
            set { createId = value; }
            get { return createId; }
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
        public string Photo
        {
            set { photo = value; }
            get { return photo; }
        }
        public int AcceeCount
        {
            set { acceeCount = value; }
            get { return acceeCount; }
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
        public int IsIntro
        {
            set { isIntro = value; }
            get { return isIntro; }
        }
        #endregion Model

    }
}
