using System.Data;
using BrabeNix.Model;
namespace BrabeNix.IDAL
{
    /// <summary>
    /// 模板数据访问。实现类 BrabeNix.SQLServerDAL.Temple_DAL 尚不存在；签名取自 Bll.Temple 的调用。
    /// </summary>
    public interface ITemple
    {
        int Add(Temple_Model model);
        int Update(Temple_Model model);
        int delete(string filter);
        DataTable GetDataTable(string filter);
        Temple_Model GetModel(DataRow dr);
        DataTable GetTableColumn(string TbName);
        DataTable GetTableColumn(string TbName, string filter);
    }
}
