/*
 * Contract for part-site config keyed by province and city: add, update, test for existence, and
 * load the model.
 */
using BrabeNix.Model;
namespace BrabeNix.IDAL
{
    /// <summary>
    /// 分站配置数据访问。实现：BrabeNix.SQLServerDAL.PartSiteConfig_DAL。
    /// </summary>
    public interface IPartSiteConfig
    {
        int AddSiteConfig(PartSiteConfigModel model);
        int UpdateSiteConfig(PartSiteConfigModel model);
        bool IsExistSiteConfig(int province, int city);
        PartSiteConfigModel GetModel(int province, int city);
    }
}
