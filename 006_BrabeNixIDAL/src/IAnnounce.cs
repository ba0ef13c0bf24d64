/*
 * Contract for announcements: add, update and delete single rows, load one model by id, and list
 * rows by filter as a DataTable.
 */
using System.Data;
using BrabeNix.Model;
namespace BrabeNix.IDAL
{
    /// <summary>
    /// 公告数据访问。实现：BrabeNix.SQLServerDAL.Announce_DAL。
    /// </summary>
    public interface IAnnounce
    {
        int Add(Announce_Model model);
        int del(int id);
        int update(Announce_Model model);
        Announce_Model GetModel(int id);
        DataTable GetAnnounceList(string filter);
    }
}
