/*
 * Contract for the guestbook: list all entries, read one by id, delete, set pass state, add a
 * reply with its time, and add a new entry.
 */
using System;
using System.Data;
using BrabeNix.Model;
namespace BrabeNix.IDAL
{
    /// <summary>
    /// 留言板数据访问。实现：BrabeNix.SQLServerDAL.Guest_DAL。
    /// </summary>
    public interface IGuest
    {
        DataTable getGuestList();
        DataTable getGuestInfoByGuestId(int guestId);
        int deleteGuestByGuestId(int guestId);
        int checkPass(int guestId, int passOrNoPass);
        int addReply(int guestId, string replyContent, DateTime addTime);
        int addGuest(Guest_Model model);
    }
}
