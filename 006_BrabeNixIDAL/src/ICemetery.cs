/*
 * Contract for cemeteries: add, filter reads, delete and bulk update by filter, DataRow mapping,
 * and per-id setters SetIntro, SetCheck and SetMusic.
 */
using System.Data;
using BrabeNix.Model;
namespace BrabeNix.IDAL
{
    /// <summary>
    /// 公墓数据访问。实现：BrabeNix.SQLServerDAL.Cemetery_DAL。
    /// </summary>
    public interface ICemetery
    {
        int Add(Cemetery_Model md);
        Cemetery_Model GetModel(DataRow dr);
        DataTable GetDataTable(string filter);
        int delete(string filter);
        int SetIntro(int Id, int CancleOrIntro);
        int SetCheck(int Id, int CancleOrIntro);
        /// <summary>
        /// filterUpdate returns nothing, so callers cannot learn how many rows changed.
        /// </summary>
        void filterUpdate(string Upfilter, string filter);
        int SetMusic(int Id, int MusicId);
    }
}
