using BrabeNix.IDAL;
using BrabeNix.Model;
using System.Data;
using BrabeNix.DALFactory;
namespace BrabeNix.Bll
{
    /// <summary>
    /// 宗祠论坛留言
    /// </summary>
    public class AncestralHallBBSMsg_BLL
    {
        IAncestralHallBBSMsg Dal = Conn.CreateAncestralHallBBSMsg_DAL();
        /// <summary>
        /// 提交留言
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Add(AncestralHallBBSMsgModel model)
        {
            return Dal.Add(model);
        }
        /// <summary>
        /// 获取留言
        /// </summary>
        /// <param name="queryProperties"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public DataTable GetDataTable(string queryProperties, string filter)
        {
            return Dal.GetDataTable(queryProperties, filter);
        }
        /// <summary>
        /// 删除留言
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public int Delete(string filter)
        {
            return Dal.Delete(filter);
        }
    }
}
