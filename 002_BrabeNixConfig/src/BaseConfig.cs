/*
 * Holds the database type and connection string in one process-wide instance read from
 * appSettings. The install directory and cache prefix are read afresh on each access and fall back
 * to a default when the value is empty.
 */
using BrabeNix.Common;

namespace BrabeNix.Config {
    /// <summary>
    /// 基本配置：数据库类型与连接字符串、站点安装目录、缓存前缀（读取appSettings）
    /// </summary>
    public class BaseConfig {
        /// <summary>
        /// 唯一的基本配置实例，首次使用时从appSettings读取
        /// </summary>
        private static readonly BaseConfig _baseConfig = new BaseConfig();

        private string _dbType;
        private string _dbConnectstring;

        /// <summary>
        /// Runs only once, when the static instance is created, so later edits to DbType or
        /// DbConnectstring in appSettings are not seen here unless a caller assigns the properties.
        /// </summary>
        private BaseConfig() {
            _dbType = StringHelper.ReadConfig("DbType");
            _dbConnectstring = StringHelper.ReadConfig("DbConnectstring");
        }

        /// <summary>
        /// 获取基本配置（同一实例，运行时可修改其属性）
        /// </summary>
        /// <returns>基本配置</returns>
        public static BaseConfig GetBaseConfig() {
            return _baseConfig;
        }

        /// <summary>
        /// 数据库类型，"sql"为SQL Server（appSettings键DbType）
        /// </summary>
        public string DbType {
            get { return _dbType; }
            // Setting this changes the single shared instance, so every later caller of
            // GetBaseConfig sees the new value.
            set { _dbType = value; }
        }

        /// <summary>
        /// 数据库连接字符串（appSettings键DbConnectstring）
        /// </summary>
        public string DbConnectstring {
            get { return _dbConnectstring; }
            set { _dbConnectstring = value; }
        }

        /// <summary>
        /// 站点安装目录（appSettings键SiteInstaDir，默认"/"）
        /// </summary>
        public static string GetSiteInstaDir {
            get {
                // Example: an empty SiteInstaDir yields "/", while "/site/" is returned unchanged.
                string dir = StringHelper.ReadConfig("SiteInstaDir");
                return dir == "" ? "/" : dir;
            }
        }

        /// <summary>
        /// 缓存键前缀（appSettings键CachePrefix，默认"BrabeNix"）
        /// </summary>
        public static string GetCachePrefix {
            get {
                string prefix = StringHelper.ReadConfig("CachePrefix");
                return prefix == "" ? "BrabeNix" : prefix;
            }
        }
    }
}
