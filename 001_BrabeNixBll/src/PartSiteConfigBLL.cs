/*
 * Forwards site-configuration add, update, existence check and lookup to an IPartSiteConfig data
 * object. A configuration is addressed by a province and city pair.
 */
using BrabeNix.Common;
using BrabeNix.DALFactory;
using BrabeNix.IDAL;
using BrabeNix.Model;

namespace BrabeNix.Bll
{
    public class PartSiteConfigBLL
    {
        private IPartSiteConfig dal = Conn.CreatePartSiteConfig();
        

        public int AddSiteConfig(PartSiteConfigModel model)
        {
            return dal.AddSiteConfig(model);
        }

        public int UpdateSiteConfig(PartSiteConfigModel model)
        {
            return dal.UpdateSiteConfig(model);
        }

        /// <summary>
        /// Answers for the same province and city pair that GetModel looks up, without loading the
        /// model.
        /// </summary>
        public bool IsExistSiteConfig(int province, int city)
        {
            return dal.IsExistSiteConfig(province, city);
        }

        public PartSiteConfigModel GetModel(int province, int city)
        {
            return dal.GetModel(province, city);
        }
    }
}
