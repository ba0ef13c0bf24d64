using System.Data;
using BrabeNix.Model;
namespace BrabeNix.IDAL
{
    /// <summary>
    /// 宗祠论坛留言数据访问。实现：BrabeNix.SQLServerDAL.AncestralHallBBSMsg_DAL。
    /// 树中尚无调用方；成员为实现类的全部公开方法，供 Bll.AncestralHallBBSMsg_BLL 使用。
    /// </summary>
    public interface IAncestralHallBBSMsg
    {
        int Add(AncestralHallBBSMsgModel model);
        DataTable GetDataTable(string queryProperties, string filter);
        int Delete(string filter);
    }
}
