/*
 * Runs given command text and returns a DataTable, a DataSet, or an int result.
 */
using System.Data;
namespace BrabeNix.IDAL
{
    /// <summary>
    /// 执行 SQL 文本。实现：BrabeNix.SQLServerDAL.ExcuteSqlText_DAL。
    /// </summary>
    public interface IExcuteSqlText
    {
        DataTable GetDataTable(string cmdText);
        DataSet GetDataSet(string cmdText);
        int ExcuteResult(string cmdText);
    }
}
