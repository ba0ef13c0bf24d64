/*
 * Contract for memorials: add, update, admin and user deletes by filter, filter reads, DataRow
 * mapping, index top and password setting from a model, RndNum over an ArrayList, and per-id
 * check, intro, music and online-sign setters plus filterUpdate.
 */
using System.Collections;
using System.Data;
using BrabeNix.Model;
namespace BrabeNix.IDAL
{
    /// <summary>
    /// 纪念馆数据访问。实现：BrabeNix.SQLServerDAL.Memorial_DAL。
    /// </summary>
    public interface IMemorial
    {
        int Add(memorial_model md);
        int Update(memorial_model md);
        int Del(string filter);
        int UserDel(string filter);
        DataTable GetDataTable(string filter);
        memorial_model GetModel(DataRow dr);
        int IndexOnTop(memorial_model md);
        int MemorialPwd_Set(memorial_model md);
        string RndNum(ArrayList list, int RndLen);
        int SetCheck(int Id, int CancleOrIntro);
        int SetIntro(int Id, int CancleOrIntro);
        int SetMusic(int Id, int MusicId);
        int SetOnlineSign(int Id, int CancleOrIntro);
        void filterUpdate(string Upfilter, string filter);
    }
}
