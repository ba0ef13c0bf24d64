/*
 * Contract for videos: add and update a model, and read rows by filter.
 */
using System.Data;
using BrabeNix.Model;
namespace BrabeNix.IDAL
{
    /// <summary>
    /// 视频数据访问。实现：BrabeNix.SQLServerDAL.Video_DAL。
    /// </summary>
    public interface IVideo
    {
        int Add(VideoModel model);
        int Update(VideoModel model);
        DataTable GetDataTable(string filter);
    }
}
