/*
 * Same shape as the forum message contract, for replies: add a reply model, read chosen columns by
 * filter, or delete by filter.
 */
using System.Data;
using BrabeNix.Model;
namespace BrabeNix.IDAL
{
    /// <summary>
    /// 宗祠论坛回复数据访问。实现：BrabeNix.SQLServerDAL.AncestralHallBBSReplyMsg_DAL。
    /// </summary>
    public interface IAncestralHallBBSReplyMsg
    {
        int Add(AncestralHallBBSReplyMsgModel model);
        DataTable GetDataTable(string queryProperties, string filter);
        int Delete(string filter);
    }
}
