using System.Data;
using BrabeNix.IDAL;
using BrabeNix.Model;
using BrabeNix.DALFactory;

namespace BrabeNix.Bll
{
    /// <summary>
    /// 友情链接
    /// </summary>
    public class FriendSite
    {
        private readonly IFriendSite dal;
        public FriendSite()
        {
            dal = Conn.CreateFriendSite();
        }

        /// <summary>
        /// 添加友情链接
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Add(FriendSite_Model model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 删除友情链接
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public int Delete(string filter)
        {
            return dal.Delete(filter);
        }

        /// <summary>
        /// 更新友情链接
        /// </summary>
        /// <param name="model"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public int update(FriendSite_Model model, string filter)
        {
            return dal.update(model, filter);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public FriendSite_Model GetModel(DataRow dr)
        {
            return dal.GetModel(dr);
        }

        /// <summary>
        /// 根据ID得到一个对象实体
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public FriendSite_Model GetModel(int id)
        {
            return dal.GetModel(id);
        }
    }
}
