using System.Data;
using BrabeNix.IDAL;
using BrabeNix.Model;
using BrabeNix.DALFactory;

namespace BrabeNix.Bll
{
    /// <summary>
    /// 视频
    /// </summary>
    public class VideoBLL
    {
        private readonly IVideo dal;
        public VideoBLL()
        {
            dal = Conn.CreateVideo();
        }

        /// <summary>
        /// 增加视频
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Add(VideoModel model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新视频
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Update(VideoModel model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public DataTable GetDataTable(string filter)
        {
            return dal.GetDataTable(filter);
        }
    }
}
