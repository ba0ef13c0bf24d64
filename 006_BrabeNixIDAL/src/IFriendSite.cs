/*
 * Contract for friend site links: add, delete by filter, update a model under a filter, and load a
 * model from a DataRow or by id.
 */
using System.Data;
using BrabeNix.Model;
namespace BrabeNix.IDAL
{
    /// <summary>
    /// 友情链接数据访问。实现：BrabeNix.SQLServerDAL.FriendSite_DAL。
    /// </summary>
    public interface IFriendSite
    {
        int Add(FriendSite_Model model);
        int Delete(string filter);
        int update(FriendSite_Model model, string filter);
        FriendSite_Model GetModel(DataRow dr);
        FriendSite_Model GetModel(int id);
    }
}
