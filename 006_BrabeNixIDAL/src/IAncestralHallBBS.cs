/*
 * Declares the contract for AncestralHallBBS records: add, update, delete or hide by id, list by
 * condition or by AncestralHall id with chosen columns and an IsDel value, and separate updates
 * for top and bottom content.
 */
using System.Data;
using BrabeNix.Model;
namespace BrabeNix.IDAL
{
    /// <summary>
    /// 宗祠论坛数据访问。实现：BrabeNix.SQLServerDAL.AncestralHallBBS_DAL。
    /// </summary>
    public interface IAncestralHallBBS
    {
        int Add(AncestralHallBBS_Model model);
        DataTable GetDataTable(string filter);
        int Update(AncestralHallBBS_Model model);
        int Delete(int id);
        int Hidden(int id);
        DataTable getAncestralHallBBSByAncestralHallId(int id, string RequeryItems, int IsDel);
        int UpdateTopContent(AncestralHallBBS_Model model);
        int UpdateBottomContent(AncestralHallBBS_Model model);
    }
}
