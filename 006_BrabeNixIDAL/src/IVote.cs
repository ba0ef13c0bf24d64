/*
 * Contract for votes: load a model from a DataRow or by id, add, update, delete by id, and filter
 * reads.
 */
using System.Data;
using BrabeNix.Model;
namespace BrabeNix.IDAL
{
    /// <summary>
    /// 投票数据访问。实现：BrabeNix.SQLServerDAL.Vote_DAL。
    /// </summary>
    public interface IVote
    {
        Vote_Model GetModel(DataRow dr);
        Vote_Model GetModel(int id);
        int Add(Vote_Model model);
        int Update(Vote_Model model);
        int Del(int id);
        DataTable GetDataTable(string filter);
    }
}
