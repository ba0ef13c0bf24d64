/*
 * Contract with a single operation: adding an integral record from a model.
 */
using BrabeNix.Model;
namespace BrabeNix.IDAL
{
    /// <summary>
    /// 积分数据访问。实现：BrabeNix.SQLServerDAL.Integral_DAL。
    /// </summary>
    public interface IIntegral
    {
        int Add(Integral_Model model);
    }
}
