namespace BrabeNix.Config {
    /// <summary>
    /// 配置信息类的标记接口，如SiteConfigInfo
    /// </summary>
    public interface IConfigInfo {
    }
}
