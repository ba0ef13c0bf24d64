/*
 * Holds the site settings that XmlSerializer reads from and writes to a file: name, title,
 * address, meta texts, the second-level-domain switch and the point cost of each offering. Each
 * public read/write property becomes an XML element, and the field initializers supply the value
 * of any element the file lacks.
 */
using System;

namespace BrabeNix.Config {
    /// <summary>
    /// 站点配置信息，对应config/siteconfig.config（XML序列化）
    /// </summary>
    [Serializable]
    public class SiteConfigInfo:IConfigInfo {
        /// <summary>
        /// XmlSerializer creates the object through its parameterless constructor before setting
        /// properties, so these initializers become the values of any missing element, such as "/"
        /// for InstallDir.
        /// </summary>
        private string _installDir = "/";
        private string _siteName = "";
        private string _siteTitle = "";
        private string _siteUrl = "";
        private string _meta_Keywords = "";
        private string _meta_Description = "";
        private int _isDns = 0;
        private string _dnsUrl = "";
        private int _musicPoint = 0;
        private int _incense = 0;
        private int _flower = 0;
        private int _candlePoint = 0;
        private int _drinkPoint = 0;
        private int _tributePoint = 0;
        private int _kowtowedPoint = 0;
        private int _releasePoint = 0;

        /// <summary>
        /// 站点安装目录，以"/"结尾
        /// </summary>
        public string InstallDir {
            // The setter neither adds nor checks the trailing "/"; the value is stored as given.
            get { return _installDir; }
            set { _installDir = value; }
        }

        /// <summary>
        /// 站点名称
        /// </summary>
        public string SiteName {
            get { return _siteName; }
            set { _siteName = value; }
        }

        /// <summary>
        /// 站点标题
        /// </summary>
        public string SiteTitle {
            get { return _siteTitle; }
            set { _siteTitle = value; }
        }

        /// <summary>
        /// 站点地址，以"/"结尾
        /// </summary>
        public string SiteUrl {
            get { return _siteUrl; }
            set { _siteUrl = value; }
        }

        /// <summary>
        /// 页面关键字
        /// </summary>
        public string Meta_Keywords {
            get { return _meta_Keywords; }
            set { _meta_Keywords = value; }
        }

        /// <summary>
        /// 页面描述
        /// </summary>
        public string Meta_Description {
            get { return _meta_Description; }
            set { _meta_Description = value; }
        }

        /// <summary>
        /// 是否启用二级域名（1启用）
        /// </summary>
        public int IsDns {
            // The class accepts any int here; the summary gives 1 as meaning enabled.
            get { return _isDns; }
            set { _isDns = value; }
        }

        /// <summary>
        /// 二级域名的主域名
        /// </summary>
        public string DnsUrl {
            get { return _dnsUrl; }
            set { _dnsUrl = value; }
        }

        /// <summary>
        /// 点歌所需点数
        /// </summary>
        public int MusicPoint {
            // The point costs default to 0 when absent from the file, and no range is checked, so
            // negative values are stored as given.
            get { return _musicPoint; }
            set { _musicPoint = value; }
        }

        /// <summary>
        /// 上香所需点数
        /// </summary>
        public int Incense {
            get { return _incense; }
            set { _incense = value; }
        }

        /// <summary>
        /// 献花所需点数
        /// </summary>
        public int Flower {
            get { return _flower; }
            set { _flower = value; }
        }

        /// <summary>
        /// 点烛所需点数
        /// </summary>
        public int candlePoint {
            // Property names are the XML element names, so lower-case names such as candlePoint
            // and drinkPoint must match the file exactly. Renaming one makes the serializer ignore
            // the existing element and leave the value at 0.
            get { return _candlePoint; }
            set { _candlePoint = value; }
        }

        /// <summary>
        /// 敬酒所需点数
        /// </summary>
        public int drinkPoint {
            get { return _drinkPoint; }
            set { _drinkPoint = value; }
        }

        /// <summary>
        /// 贡品所需点数
        /// </summary>
        public int tributePoint {
            get { return _tributePoint; }
            set { _tributePoint = value; }
        }

        /// <summary>
        /// 叩拜所需点数
        /// </summary>
        public int kowtowedPoint {
            get { return _kowtowedPoint; }
            set { _kowtowedPoint = value; }
        }

        /// <summary>
        /// 超度所需点数
        /// </summary>
        public int releasePoint {
            get { return _releasePoint; }
            set { _releasePoint = value; }
        }
    }
}
