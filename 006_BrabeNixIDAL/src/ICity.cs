/*
 * Contract for cities: map a DataRow, add, update, delete by id, list the cities under a parent
 * id, and update ordering by id.
 */
using System.Data;
using BrabeNix.Model;
namespace BrabeNix.IDAL
{
    /// <summary>
    /// 城市数据访问。实现：BrabeNix.SQLServerDAL.City_DAL。
    /// </summary>
    public interface ICity
    {
        City_Model GetModel(DataRow dr);
        int Add(City_Model model);
        int update(City_Model model);
        int delete(int id);
        DataTable CityList(int parentid);
        void UpdateOrder(int id);
    }
}
