/*
 * Declares the contract for AncestralHall records: add, update, delete or hide by id, list by
 * condition, random id generation and an existence check, per-creator listing with chosen columns
 * and an IsDel value, lookup by id, and single-field setters for intro, check and music.
 */
using System.Collections;
using System.Data;
using BrabeNix.Model;
namespace BrabeNix.IDAL
{
    /// <summary>
    /// 宗祠数据访问。实现：BrabeNix.SQLServerDAL.AncestralHall_DAL。
    /// </summary>
    public interface IAncestralHall
    {
        int Add(AncestralHall_Model model);
        int Update(AncestralHall_Model model);
        int Delete(int id);
        int Hidden(int id);
        DataTable GetDataTable(string filter);
        bool IsExistAncestralHallId(string AncestralHallId);
        string RndNum(ArrayList list, int Rndlen);
        DataTable getMyCreateAncestralHallItems(int CreateId, string RequeryItems, int IsDel);
        DataTable GetAncestralHallInfoById(int Id);
        int SetIntro(int Id, int CancleOrIntro);
        int SetCheck(int Id, int CancleOrIntro);
        int SetMusic(int Id, int MusicId);
        AncestralHall_Model GetModel(DataRow dr);
        void filterUpdate(string Upfilter, string filter);
    }
}
