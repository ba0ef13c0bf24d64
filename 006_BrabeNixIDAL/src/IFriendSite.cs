using System.Data;
using BrabeNix.Model;
namespace BrabeNix.IDAL
{
    /// <summary>
    /// 友情链接数据访问。实现：BrabeNix.SQLServerDAL.FriendSite_DAL。
    /// 树中尚无调用方；成员为实现类的全部公开方法，供 Bll.FriendSite 使用。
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
