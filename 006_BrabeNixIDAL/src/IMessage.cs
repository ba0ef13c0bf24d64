/*
 * Contract for site messages: add and update a model, read chosen columns by filter, and delete by
 * filter.
 */
using System.Data;
using BrabeNix.Model;
namespace BrabeNix.IDAL
{
    /// <summary>
    /// 站内短消息数据访问。实现：BrabeNix.SQLServerDAL.Message_DAL。
    /// </summary>
    public interface IMessage
    {
        int Add(MessageModel model);
        int Update(MessageModel model);
        DataTable GetDataTable(string SearchPropertys, string filter);
        int Delete(string filter);
    }
}
