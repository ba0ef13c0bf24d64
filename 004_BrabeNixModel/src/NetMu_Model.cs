/*
 * Holds one record as nine fields, each with a property that stores and returns the value
 * unchanged.
 */
using System;
namespace BrabeNix.Model
{
    /// <summary>
    /// 网墓
    /// </summary>
    public class NetMu_Model
    {
        public NetMu_Model()
        { }
        #region Model
        private int id;
        /// <summary>
        /// muId is a string identifier kept beside the int id. Nothing here keeps the two unique or
        /// in step.
        /// </summary>
        private string muId;
        private string muName;
        private int province;
        private int city;
        private int createId;
        /// <summary>
        /// This is named templateId, while Cemetery_Model and HappyPetModel use templeId. Code
        /// mapping between these models must use the matching property name.
        /// </summary>
        private int templateId;
        private int hot;
        private DateTime createDate;
        public int Id
        {
            set { id = value; }
            get { return id; }
        }
        public string MuId
        {
            set { muId = value; }
            get { return muId; }
        }
        public string MuName
        {
            set { muName = value; }
            get { return muName; }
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
        public int TemplateId
        {
            set { templateId = value; }
            get { return templateId; }
        }
        public int Hot
        {
            set { hot = value; }
            get { return hot; }
        }
        public DateTime CreateDate
        {
            set { createDate = value; }
            get { return createDate; }
        }
        #endregion Model
    }
}
