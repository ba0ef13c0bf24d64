/*
 * Passes caller-built SQL text straight to a new db object and returns a DataTable, a DataSet or
 * ExcSql's integer result. No parameters are bound and exceptions are not caught here.
 */
using BrabeNix.IDAL;
using System.Data.SqlClient;
using System.Data;

namespace BrabeNix.SQLServerDAL
{
    public class ExcuteSqlText_DAL : IExcuteSqlText
    {
        #region IExcuteSqlText 成员

        public DataTable GetDataTable(string cmdText)
        {
            DataTable dt = new DataTable();
            db obj = new db();
            dt = obj.GetSql_DataTable(cmdText);
            return dt;
        }
        public DataSet GetDataSet(string cmdText)
        {
            DataSet ds = new DataSet();
            db obj = new db();
            ds = obj.GetSql_DataSet(cmdText);
            return ds;
        }
        #endregion

        #region IExcuteSqlText 成员

        /// <summary>
        /// The integer is whatever db.ExcSql returns for the statement.
        /// </summary>
        public int ExcuteResult(string cmdText)
        {
            int rets = 0;
            db obj = new db();
            rets = obj.ExcSql(cmdText);
            return rets;
        }

        #endregion
    }
}
