using System.Data;
using BrabeNix.Model;
namespace BrabeNix.IDAL
{
    /// <summary>
    /// 视频数据访问。实现：BrabeNix.SQLServerDAL.Video_DAL。
    /// 树中尚无调用方；成员为实现类的全部公开方法，供 Bll.VideoBLL 使用。
    /// </summary>
    public interface IVideo
    {
        int Add(VideoModel model);
        int Update(VideoModel model);
        DataTable GetDataTable(string filter);
    }
}
