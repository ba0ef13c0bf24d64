/*
 * Keeps one process-wide copy of the site configuration, read from an XML file whose path is
 * resolved once and cached in the static filename field. The static constructor records the file's
 * last write time and deserializes it; LoadConfig hands that timestamp by ref, together with the
 * cached object, to the base helper, and SaveConfig writes the cached object back to the same
 * path.
 */
using System;
using System.Web;
using System.Xml.Serialization;
using System.IO;

using BrabeNix.Common;


namespace BrabeNix.Config {
    /// <summary>
    /// 站点配置文件管理类
    /// </summary>
    public class SiteConfigFileManager:ConfigFileHelper {
        /// <summary>
        /// 站点配置信息
        /// </summary>
        private static SiteConfigInfo _configInfo;
        private static DateTime m_fileoldchange;
        public static string filename = null;

        static SiteConfigFileManager() {
            m_fileoldchange = File.GetLastWriteTime(ConfigFilePath);
            try {
                _configInfo = (SiteConfigInfo)DeserializeInfo(ConfigFilePath, typeof(SiteConfigInfo));
            } catch {
                // A failed first read is retried once, and only if the file exists; otherwise
                // _configInfo stays null, and a second failure escapes as a
                // TypeInitializationException.
                if (File.Exists(ConfigFilePath)) {
                    _configInfo = (SiteConfigInfo)DeserializeInfo(ConfigFilePath, typeof(SiteConfigInfo));
                }
            }
        }

        /// <summary>
        /// 获取或设置站点配置信息，类型SiteConfigInfo
        /// </summary>
        public new static IConfigInfo ConfigInfo {
            get { return _configInfo; }
            // Assigning any IConfigInfo that is not a SiteConfigInfo throws InvalidCastException.
            set { _configInfo = (SiteConfigInfo)value; }
        }

        /// <summary>
        /// 获取存储站点配置信息的文件路径
        /// </summary>
        public static string ConfigFilePath {
            get {
                // Mapped only while filename is null, so a path already assigned to filename is
                // kept.
                if (filename == null)
                    filename = Utils.GetMapPath(BaseConfig.GetSiteInstaDir + "config/siteconfig.config");
                return filename;
            }
        }

        /// <summary>
        /// 加载站点配置信息，返回站点配置信息对象
        /// </summary>
        /// <returns>返回结果，类型为SiteConfigInfo</returns>
        public static SiteConfigInfo LoadConfig() {
            try {
                // One retry after any exception; a second failure propagates to the caller.
                ConfigInfo = LoadConfig(ref m_fileoldchange,ConfigFilePath, ConfigInfo, true);
            } catch {
                ConfigInfo = LoadConfig(ref m_fileoldchange, ConfigFilePath, ConfigInfo, true);
            }

            return ConfigInfo as SiteConfigInfo;
        }

        /// <summary>
        /// 保存当前的站点配置信息，存储到指定的文件中
        /// </summary>
        /// <returns>是否保存成功</returns>
        public override bool SaveConfig() {
            return SaveConfig(ConfigFilePath,ConfigInfo);
        }
    }
}
