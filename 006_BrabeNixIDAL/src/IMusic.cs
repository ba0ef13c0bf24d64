/*
 * Contract for background music: filtered and full-list reads as DataTable, DataRow mapping, and
 * add, update and delete by id.
 */
using System.Data;
using BrabeNix.Model;
namespace BrabeNix.IDAL
{
    /// <summary>
    /// 背景音乐数据访问。实现：BrabeNix.SQLServerDAL.MusicDAL。
    /// </summary>
    public interface IMusic
    {
        DataTable GetDataTable(string filter);
        MusicModel GetModel(DataRow row);
        DataTable queryAllMusic();
        int AddMusic(MusicModel model);
        int UpdateMusic(MusicModel model);
        int DeleteMusic(int Id);
    }
}
