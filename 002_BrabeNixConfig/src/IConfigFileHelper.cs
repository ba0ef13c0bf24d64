namespace BrabeNix.Config {
    /// <summary>
    /// Contract for classes that load and save one configuration file, returning the loaded
    /// settings and reporting whether a save succeeded.
    /// </summary>
    public interface IConfigFileHelper {
        /// <summary>
        /// 加载站点配置信息，返回配置信息对象
        /// </summary>
        /// <returns>返回结果，如SiteConfigInfo</returns>
        IConfigInfo LoadConfig();

        /// <summary>
        /// 保存当前的配置信息，存储到指定的文件中
        /// </summary>
        /// <returns>是否保存成功</returns>
        bool SaveConfig();
    }
}
