/*
 * Loads a configuration object from a file by XML deserialization and saves it back by
 * serialization, reading the file again only when its last-write time differs from the time stored
 * at the previous load. The instance LoadConfig and SaveConfig work on the static ConfigInfo and
 * ConfigFilePath, so both must be set first. The runtime type of the current ConfigInfo decides
 * which type the file is read as.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace BrabeNix.Config {
    /// <summary>
    /// 配置文件读写基类：XML反序列化加载、按文件修改时间重新加载、序列化保存
    /// </summary>
    public class ConfigFileHelper:IConfigFileHelper {
        /// <summary>
        /// 上次加载时配置文件的修改时间
        /// </summary>
        private static DateTime m_fileoldchange;

        /// <summary>
        /// 获取或设置当前配置信息（派生类以自己的配置信息隐藏此成员）
        /// </summary>
        public static IConfigInfo ConfigInfo { get; set; }

        /// <summary>
        /// 获取或设置配置文件路径（派生类以自己的文件路径隐藏此成员）
        /// </summary>
        public static string ConfigFilePath { get; set; }

        /// <summary>
        /// 加载配置信息：配置文件修改过则按当前配置信息的类型重新反序列化
        /// </summary>
        /// <returns>配置信息</returns>
        public virtual IConfigInfo LoadConfig() {
            // The shared last-write time is passed by reference so that a reload records the new
            // time. It starts at the default DateTime, so the first call reads the file.
            ConfigInfo = LoadConfig(ref m_fileoldchange, ConfigFilePath, ConfigInfo, true);
            return ConfigInfo;
        }

        /// <summary>
        /// 保存当前的配置信息到配置文件
        /// </summary>
        /// <returns>是否保存成功</returns>
        public virtual bool SaveConfig() {
            return SaveConfig(ConfigFilePath, ConfigInfo);
        }

        /// <summary>
        /// 反序列化配置文件
        /// </summary>
        /// <param name="configFilePath">配置文件路径</param>
        /// <param name="type">配置信息类型</param>
        /// <returns>配置信息对象</returns>
        public static object DeserializeInfo(string configFilePath, Type type) {
            // FileShare.ReadWrite lets the file be opened while another handle has it open for
            // writing. The using block closes the stream even if Deserialize throws, and
            // exceptions from here are not caught.
            using (FileStream fs = new FileStream(configFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) {
                XmlSerializer serializer = new XmlSerializer(type);
                return serializer.Deserialize(fs);
            }
        }

        /// <summary>
        /// 加载配置信息
        /// </summary>
        /// <param name="fileoldchange">上次加载时文件的修改时间，重新加载后更新</param>
        /// <param name="configFilePath">配置文件路径</param>
        /// <param name="configinfo">当前配置信息，其类型即反序列化的类型</param>
        /// <param name="checkTime">是否只在文件修改过时才重新加载</param>
        /// <returns>配置信息</returns>
        protected static IConfigInfo LoadConfig(ref DateTime fileoldchange, string configFilePath, IConfigInfo configinfo, bool checkTime) {
            if (checkTime) {
                // Example: with stored time T1 and a file that now reports T2, the times differ,
                // the stored time becomes T2 and the file is read again. A second call with no
                // write in between returns the object unchanged.
                DateTime filenewchange = File.GetLastWriteTime(configFilePath);
                if (fileoldchange != filenewchange) {
                    fileoldchange = filenewchange;
                    // configinfo must not be null, because its runtime type is what the serializer
                    // is built for.
                    configinfo = (IConfigInfo)DeserializeInfo(configFilePath, configinfo.GetType());
                }
            } else {
                // With checkTime false the file is read unconditionally, and the stored time is
                // still refreshed so that a later checked call does not reload the same contents.
                fileoldchange = File.GetLastWriteTime(configFilePath);
                configinfo = (IConfigInfo)DeserializeInfo(configFilePath, configinfo.GetType());
            }
            return configinfo;
        }

        /// <summary>
        /// 保存配置信息到指定文件（XML序列化）
        /// </summary>
        /// <param name="configFilePath">配置文件路径</param>
        /// <param name="configinfo">配置信息</param>
        /// <returns>是否保存成功</returns>
        public static bool SaveConfig(string configFilePath, IConfigInfo configinfo) {
            try {
                // FileShare.None keeps other handles from opening the file while it is being
                // written.
                using (FileStream fs = new FileStream(configFilePath, FileMode.Create, FileAccess.Write, FileShare.None)) {
                    XmlSerializer serializer = new XmlSerializer(configinfo.GetType());
                    serializer.Serialize(fs, configinfo);
                }
                return true;
            } catch (Exception ex) {
                // Any failure is reported by constructing a CustomException, whose constructor
                // writes to Trace. The exception is not thrown, so callers learn of the failure
                // only from the false result.
                new CustomException(ex);
                return false;
            }
        }
    }
}
