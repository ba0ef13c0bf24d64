/*
 * Raw SQL text is run through one shared data-access object, created once when the class is first
 * used. The results come back as a DataTable, a DataSet, or an int from ExcuteResult. The static
 * methods add no checks of their own, so callers must build the command text themselves.
 */
using BrabeNix.Model;
using BrabeNix.DALFactory;
using BrabeNix.IDAL;
using System.Data;
namespace BrabeNix.Bll
{
    public class ExcuteSqlTextBLL
    {
        private static IExcuteSqlText Dal = Conn.CreateExcuteSqlText_DAL();

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="cmdText"></param>
        /// <returns></returns>
        public static DataTable GetDataTable(string cmdText)
        {
            return Dal.GetDataTable(cmdText);
        }
        /// <summary>
        /// 获得dataset对象
        /// </summary>
        /// <param name="cmdText"></param>
        /// <returns></returns>
        public static DataSet GetDataSet(string cmdText)
        {
            return Dal.GetDataSet(cmdText);
        }
        /// <summary>
        /// 执行任意语句(若语句中有结果集返回则抛出异常)
        /// </summary>
        /// <param name="cmdText"></param>
        /// <returns></returns>
        public static int ExcuteResult(string cmdText)
        {
            return Dal.ExcuteResult(cmdText);
        }
    }
}
