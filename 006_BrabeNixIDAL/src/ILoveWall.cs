/*
 * Contract for the love wall: add a message, count messages, and search one page of them, returned
 * as a SqlDataReader.
 */
using System.Data.SqlClient;
using BrabeNix.Model;
namespace BrabeNix.IDAL
{
    /// <summary>
    /// 爱心墙数据访问。实现：BrabeNix.SQLServerDAL.LoveWall_DAL。
    /// </summary>
    public interface ILoveWall
    {
        int AddLoveWallMsg(LoveWall_Model model);
        int GetLoveWallMsgNum();
        SqlDataReader getGetLoveWallMsg(string searchContent, int pageIndex, int pageSize, int isCount);
    }
}
