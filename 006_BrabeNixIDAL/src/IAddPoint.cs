/*
 * Declares adding, deleting by id and loading by id of AddPoint_Model records.
 */
using System.Data;
using BrabeNix.Model;
namespace BrabeNix.IDAL
{
    /// <summary>
    /// 充值卡数据访问。实现：BrabeNix.SQLServerDAL.AddPoint_DAL。
    /// </summary>
    public interface IAddPoint
    {
        int Add(AddPoint_Model model);
        int Del(int id);
        AddPoint_Model GetModel(int id);
    }
}
