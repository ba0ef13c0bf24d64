namespace BrabeNix.Config {
    /// <summary>
    /// 站点配置
    /// </summary>
    public class SiteConfig {
        /// <summary>
        /// 获取站点配置信息（配置文件修改过时重新读取）
        /// </summary>
        /// <returns>站点配置信息</returns>
        public static SiteConfigInfo GetConfig() {
            return SiteConfigFileManager.LoadConfig();
        }
    }
}
