/*
 * Contract for provinces: add, update, delete by id, load one model by filter, list all, and
 * update ordering by id.
 */
using System.Data;
using BrabeNix.Model;
namespace BrabeNix.IDAL
{
    /// <summary>
    /// 省份数据访问。实现：BrabeNix.SQLServerDAL.Province_DAL。
    /// </summary>
    public interface IProvince
    {
        int Add(Province_Model model);
        int update(Province_Model model);
        int del(int id);
        Province_Model GetModel(string filter);
        DataTable ProvinceList();
        void UpdateOrder(int id);
    }
}
