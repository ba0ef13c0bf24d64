/*
 * Contract for ancestral hall items: add and update take a model, delete and hide each come in two
 * by-id forms, and reads return a DataTable for one hall or for a filter.
 */
using System.Data;
using BrabeNix.Model;
namespace BrabeNix.IDAL
{
    /// <summary>
    /// 宗祠条目数据访问。实现：BrabeNix.SQLServerDAL.AncestralHallItems_DAL。
    /// </summary>
    public interface IAncestralHallItems
    {
        int Add(AncestralHallItems_Model model);
        int Update(AncestralHallItems_Model model);
        int Delete(int id);
        int Hidden(int id);
        int DeleteById(int id);
        int HiddenById(int id);
        DataTable getAncestralHallItemsByAncestralHallId(int id, string RequeryItems, int IsDel);
        DataTable GetDataTable(string filter);
    }
}
