/*
 * Contract with a single operation: adding a point log record.
 */
using BrabeNix.Model;
namespace BrabeNix.IDAL
{
    /// <summary>
    /// 点数日志数据访问。实现：BrabeNix.SQLServerDAL.Point_Log_DAL。
    /// </summary>
    public interface IPoint_Log
    {
        int Add(Point_Log_Model md);
    }
}
