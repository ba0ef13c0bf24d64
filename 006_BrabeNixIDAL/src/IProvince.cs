using System.Data;
using BrabeNix.Model;
namespace BrabeNix.IDAL
{
    /// <summary>
    /// 省份数据访问。实现类 BrabeNix.SQLServerDAL.Province_DAL 尚不存在；签名取自 Bll.Province 的调用。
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
