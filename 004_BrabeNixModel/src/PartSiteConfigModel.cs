/*
 * Holds one sub-site's settings: name, logo location, manager name and email, QQ contact, a
 * version string, and its Province and City ids. All fields are plain pass-throughs, with strings
 * starting as null and ints at 0.
 */
using System;
namespace BrabeNix.Model
{
    /// <summary>
    /// 分站信息
    /// </summary>
    [Serializable]
    public class PartSiteConfigModel
    {
        /// <summary>
        /// The class is marked Serializable, so the private field names are part of any
        /// binary-serialized form. Renaming mangerName or any other field breaks reading stored
        /// copies.
        /// </summary>
        public PartSiteConfigModel()
        { }
        #region Model
        private int id;
        private string siteName;
        private string logoURL;
        private string mangerName;
        private string managerEmail;
        private string siteQQ;
        /// <summary>
        /// Version is free text, and nothing here parses or compares it.
        /// </summary>
        private string version;
        private int province;
        private int city;
        public int Id
        {
            set { id = value; }
            get { return id; }
        }
        public string SiteName
        {
            set { siteName = value; }
            get { return siteName; }
        }
        public string LogoURL
        {
            set { logoURL = value; }
            get { return logoURL; }
        }
        public string MangerName
        {
            set { mangerName = value; }
            get { return mangerName; }
        }
        public string ManagerEmail
        {
            set { managerEmail = value; }
            get { return managerEmail; }
        }
        public string SiteQQ
        {
            set { siteQQ = value; }
            get { return siteQQ; }
        }
        public string Version
        {
            set { version = value; }
            get { return version; }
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
        #endregion Model
    }
}
