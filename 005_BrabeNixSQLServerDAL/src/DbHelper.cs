/*
 * Wraps one SqlConnection, built from the connection string in BaseConfig, and runs SQL text,
 * stored procedures and paged queries on it for the data-access classes. Public methods turn
 * ParameterArry values into SqlParameters through the DataCommand overloads, open the shared
 * connection, execute, and close it in a finally block, so later calls can reuse the instance. The
 * reader-returning methods leave the connection open and tie its closing to the returned
 * SqlDataReader. Execute_Noget and GetSql_DataSet also dispose the connection through close().
 * Failures in the parameterized ExcSql are written to a log file and returned as -1 instead of
 * being thrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text.RegularExpressions;
using BrabeNix.Config;
using BrabeNix.Model;
using System.Data.Common;
using System.Text;
using System.Web;

namespace BrabeNix.SQLServerDAL
{
    public class DbHelper : IDisposable
    {
        /// <summary>
        /// The single connection behind every method on this instance. Opening an already open
        /// SqlConnection throws, so calls on one instance must not overlap, including while a
        /// returned reader is still open.
        /// </summary>
        private SqlConnection _Connection;
        private static string ConnStr // 内部属性
        {

            get
            {
                // Read from BaseConfig on every access rather than stored in a field.
                return BaseConfig.GetBaseConfig().DbConnectstring;
            }
        }
        public DbHelper()
        {
            // The connection is only created here, not opened; each method opens it when it runs.
            _Connection = GetConnection();
        }


        private SqlConnection GetConnection()
        {
            // Sets the field as well as returning it, so the constructor's assignment stores the
            // same object.
            _Connection = new SqlConnection(ConnStr);
            return _Connection;
        }

        /// <summary>
        /// Builds a command on the shared connection and copies each ParameterArry into a
        /// SqlParameter with its name, type, size, direction and value, in array order. The array
        /// must not be null because its Length is read; callers with no parameters pass an empty
        /// array.
        /// </summary>
        private SqlCommand DataCommand(string storedProcNameOrSqlString, ParameterArry[] parameter, CommandType types)
        {

            SqlCommand command = new SqlCommand(storedProcNameOrSqlString, _Connection);
            command.CommandType = types;
            for (int i = 0; i < parameter.Length; i++)
            {
                ParameterArry item = parameter[i];
                SqlParameter sqlParameter = new SqlParameter(item.parName, item.dbType, item.size);
                sqlParameter.Direction = item.PbDirection;
                sqlParameter.Value = item.objValue;
                command.Parameters.Add(sqlParameter);
            }
            return command;
        }

        private SqlCommand DataCommand(string storedProcNameOrSqlString, ParameterArry[] Parameter)
        {
            // The two-argument form treats the first argument as a stored procedure name.
            return DataCommand(storedProcNameOrSqlString, Parameter, CommandType.StoredProcedure);
        }
        private SqlCommand DataTextCommand(string storedProcNameOrSqlString, ParameterArry[] Parameter)
        {
            return DataCommand(storedProcNameOrSqlString, Parameter, CommandType.Text);
        }
        /// <summary>
        /// Appends a ReturnValue parameter after the caller's ones, so the procedure's RETURN code
        /// can be read from the "ReturnValue" parameter once the command has run.
        /// </summary>
        private SqlCommand DataIntCommand(string storedProcNameOrSqlString, ParameterArry[] Parameter)
        {
            SqlCommand command = DataCommand(storedProcNameOrSqlString, Parameter);
            command.Parameters.Add(new SqlParameter("ReturnValue", SqlDbType.Int, 4, ParameterDirection.ReturnValue, true, 0, 0, string.Empty, DataRowVersion.Default, null));
            return command;
        }

        ///<summary>
        /// 返回一个只读记录集
        /// </summary>
        public SqlDataReader GetSqlDataReader(string StrSql)
        {
            // An empty array rather than null, since DataCommand reads the array's Length.
            ParameterArry[] par = new ParameterArry[] { };
            _Connection.Open();
            SqlCommand com = DataTextCommand(StrSql, par);
            // CloseConnection hands the connection to the reader: closing or disposing the reader
            // closes the connection, and until then it stays open.
            return com.ExecuteReader(CommandBehavior.CloseConnection);
        }

        ///<summary>
        /// 返回一个只读记录集
        /// </summary>
        public SqlDataReader GetSqlDataReader(string Sqlstr, ParameterArry[] par)
        {
            // Same contract as the overload above: the returned reader owns the open connection.
            _Connection.Open();
            SqlCommand com = DataTextCommand(Sqlstr, par);
            return com.ExecuteReader(CommandBehavior.CloseConnection);
        }



        /// <summary>
        /// 执行SQL语句，无返回值
        /// </summary>
        /// <param name="SqlString"></param>
        public void Execute_Noget(string SqlString)
        {
            try
            {
                _Connection.Open();
                ParameterArry[] par = new ParameterArry[] { };
                SqlCommand com = DataTextCommand(SqlString, par);
                com.ExecuteNonQuery();
            }
            finally
            {
                _Connection.Close();
                // Besides closing, close() disposes the shared connection. The other execute
                // methods here only close it.
                close();
            }
        }

        /// <summary>
        /// ExecuteNonQuery
        /// </summary>
        /// <param name="Sql"></param>
        /// <returns></returns>
        public int ExcSql(string Sql)
        {
            // Returns the affected row count from ExecuteNonQuery. Exceptions reach the caller,
            // and the connection is still closed in finally.
            int result = 0;
            try
            {
                _Connection.Open();
                SqlCommand command = new SqlCommand(Sql, _Connection);
                command.CommandType = CommandType.Text;
                result = command.ExecuteNonQuery();

            }
            finally
            {
                _Connection.Close();
            }
            return result;
        }
        /// <summary>
        /// 执行带参数的 执行语句 表示为 insert  delete update
        /// </summary>
        /// <param name="Sql"></param>
        /// <param name="Parameter"></param>
        /// <returns></returns>
        public int ExcSql(string Sql, ParameterArry[] Parameter)
        {
            int result = 0;
            try
            {
                _Connection.Open();
                SqlCommand command = DataTextCommand(Sql, Parameter);
                result = command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Failures come back as -1 and are logged rather than thrown. A result of 0 means
                // the statement ran but changed no rows.
                result = (-1);
                Log(ex);
            }
            finally
            {
                _Connection.Close();
            }
            return result;
        }


        /// <summary>
        /// 带参数 返回一个值
        /// </summary>
        /// <param name="Strsql"></param>
        /// <returns></returns>
        public object GetOneFile(string Strsql, ParameterArry[] par)
        {
            object result = null;
            SqlDataAdapter com = new SqlDataAdapter();
            com.SelectCommand = DataTextCommand(Strsql, par);
            DataSet ds = new DataSet();
            try
            {
                // Opened before Fill on purpose: Fill leaves an already open connection open, so
                // the finally block is what closes it.
                _Connection.Open();
                
                com.Fill(ds);
                // Expects the statement to yield at least one result set. With no rows the result
                // stays null; otherwise it is the first column of the first row, such as the
                // number from a select count(...).
                if (ds.Tables[0].Rows.Count > 0)
                {
                    result = ds.Tables[0].Rows[0][0];
                }
            }
            finally
            {
                _Connection.Close();
            }
            return result;
        }
        /// <summary>
        /// 返回一个值
        /// </summary>
        /// <param name="Strsql"></param>
        /// <returns></returns>
        public object GetOneFile(string Strsql)
        {
            object result = null;
            // The adapter builds its own text command from the string on the shared connection,
            // with no parameters.
            SqlDataAdapter com = new SqlDataAdapter(Strsql, _Connection);
            DataSet ds = new DataSet();
            try
            {
                _Connection.Open();
                com.Fill(ds);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    result = ds.Tables[0].Rows[0][0];
                }
            }
            finally
            {
                _Connection.Close();
            }
            return result;
        }
        /// <summary>
        /// 取得DataSet
        /// </summary>
        /// <param name="Sqlstr"></param>
        /// <returns></returns>
        public DataSet GetSql_DataSet(string Sqlstr)
        {
            try
            {
                DataSet ds = new DataSet();
                _Connection.Open();
                ParameterArry[] par = new ParameterArry[] { };
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = DataTextCommand(Sqlstr, par);
                // Fill adds one table to the DataSet for each result set the SQL returns.
                sda.Fill(ds);
                return ds;
            }
            catch (SqlException ex)
            {
                throw ex;
            }
            finally
            {
                _Connection.Close();
                close();
            }

        }

        /// <summary>
        /// 取得DataTable
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataTable GetSql_DataTable(string sql)
        {
            _Connection.Open();
            DataTable DT = new DataTable();
            try
            {
                ParameterArry[] par = new ParameterArry[] { };
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = DataTextCommand(sql, par);
                // Fill(DataTable) loads only the first result set into the new table.
                sda.Fill(DT);

            }
            finally
            {
                _Connection.Close();
            }
            return DT;


        }


        /// <summary>
        /// 带参数的调用方式
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="par"></param>
        /// <returns></returns>
        public DataTable GetSql_DataTable(string sql, ParameterArry[] par)
        {
            _Connection.Open();
            DataTable DT = new DataTable();
            try
            {
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = DataTextCommand(sql, par);
                sda.Fill(DT);
            }
            finally
            {
                _Connection.Close();
            }
            return DT;
        }

        /// <summary>
        /// SqlParameter 的带参数重载
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="Sp"></param>
        /// <returns></returns>
        public DataTable GetSql_DataTable(string sql, SqlParameter[] Sp)
        {
            _Connection.Open();
            DataTable DT = new DataTable();
            try
            {
                SqlDataAdapter sda = new SqlDataAdapter();
                // The command keeps the default CommandType.Text. A SqlParameter can sit in only
                // one command's collection at a time, so the array must not still belong to
                // another command.
                SqlCommand command = new SqlCommand(sql, _Connection);
                command.Parameters.AddRange(Sp);
                sda.SelectCommand = command;
                sda.Fill(DT);
            }
            finally
            {
                _Connection.Close();
            }
            return DT;
        }

        /// <summary>
        /// 分页查询
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="currentPage"></param>
        /// <param name="pagesize"></param>
        /// <param name="recordcount"></param>
        /// <returns></returns>
        public DataSet GetPage(string sql, int currentPage, int pagesize, out int recordcount)
        {
            // The count runs as a separate query before the page is fetched.
            recordcount = GetPageRecord(sql);
            // Ceiling division: 23 records with pagesize 10 give (23 + 9) / 10 = 3 pages. pagesize
            // must be above zero.
            int pagecount = (recordcount + pagesize - 1) / pagesize;
            // Out-of-range pages are clamped: page 5 of 3 becomes 3. With no records pagecount is
            // 0, so the page first drops to 0 and the next check raises it to 1.
            if (currentPage > pagecount)
                currentPage = pagecount;
            if (currentPage <= 0)
                currentPage = 1;
            DataSet DS = new DataSet();
            // Zero-based offset: page 3 with size 10 starts at record 20.
            int startrecord = ((currentPage - 1) * pagesize);
            //打开SqlDataAdapter
            SqlDataAdapter sda = new SqlDataAdapter(sql, _Connection);
            // The connection is closed here, so Fill opens and closes it itself. This overload
            // runs the whole query, skips the first startrecord rows on the client and keeps at
            // most pagesize rows in a table named PagerTable. For the example above that is rows
            // 20 to 22.
            sda.Fill(DS, startrecord, pagesize, "PagerTable");
            return DS;
        }
        /// <summary>
        /// 获取分页记录总数
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public int GetPageRecord(string sql)
        {
            // ORDER BY is stripped because SQL Server rejects it in a derived table without TOP.
            // For example, "select * from t order by id" becomes "select count(*) from (select *
            // from t ) as temp". The pattern's dot does not cross line breaks, so the cut stops at
            // the end of that line; the rest of the text keeps its case.
            sql = Regex.Replace(sql, @"order by.*", "", RegexOptions.IgnoreCase);
            // As a derived table, every column of the query must have a name. The count covers all
            // rows the query would return.
            sql = "select count(*) from (" + sql + ") as temp";
            SqlCommand cmd = new SqlCommand(sql, _Connection);
            cmd.Connection.Open();
            try
            {
                // count(*) returns an int, so the cast of ExecuteScalar's object holds.
                return (int)cmd.ExecuteScalar();
            }
            finally
            {
                _Connection.Close();
            }
        }


        /// <summary>
        /// 执行存储过程，返回DataTable
        /// </summary>
        /// <param name="StrParameter"></param>
        /// <param name="Parameter"></param>
        /// <param name="TableName"></param>
        /// <returns></returns>
        public DataTable RunDataSetParameter(string StrParameter, ParameterArry[] Parameter, string TableName)
        {
            // The table takes the given name. The first argument runs as a stored procedure
            // through the two-argument DataCommand.
            DataTable DT = new DataTable(TableName);
            try
            {
                _Connection.Open();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = DataCommand(StrParameter, Parameter);
                sda.Fill(DT);
            }
            finally
            {
                _Connection.Close();
            }
            return DT;
        }
        /// <summary>
        /// 关闭数据库连接
        /// </summary>
        public void close()
        {
            _Connection.Close();
            // Called by Execute_Noget and GetSql_DataSet, and directly by the data classes after
            // they finish reading.
            _Connection.Dispose();
        }

        #region IDisposable 成员

        public void Dispose()
        {
            dispose(true);
            // SuppressFinalize keeps the finalizer below from running once the object has been
            // disposed.
            GC.SuppressFinalize(this);
        }

        protected virtual void dispose(bool disposeing)
        {
            // Only the explicit Dispose path touches the connection. The finalizer passes false
            // because other managed objects may already have been finalized by then.
            if (disposeing == true && _Connection != null)
            {
                _Connection.Dispose();
            }
        }
        ~DbHelper()
        {
            this.dispose(false);
        }

        #endregion

        /// <summary>
        /// A plain parameter description consumed by DataCommand: each field maps onto the matching
        /// SqlParameter constructor argument or property. Fields left unset keep the struct
        /// defaults of null and zero.
        /// </summary>
        public struct ParameterArry
        {
            public string parName;
            public SqlDbType dbType;
            public int size;
            public object objValue;
            public ParameterDirection PbDirection;
        }


        /// <summary>  
        /// 保存异常信息到日志文件中  
        /// </summary>  
        /// <param name="ex">异常实例</param>  
        private void Log(Exception ex)
        {

            // A fixed absolute path. File.AppendText creates a missing file but not a missing
            // directory.
            string filepath = "E:\\ex\\ExceptionLog.txt";
            StringBuilder error = new StringBuilder();
            // Each entry holds the raw URL and local time, then the exception source and message,
            // separated by blank lines. Outside a web request the URL is left empty.
            error.Append((HttpContext.Current != null ? HttpContext.Current.Request.RawUrl : "") + "       " + DateTime.Now.ToString());
            error.Append("\r\n");
            error.Append("\r\n");
            error.Append(ex.Source);
            error.Append("\r\n");
            error.Append("\r\n");
            error.Append(ex.Message);
            error.Append("\r\n");
            StreamWriter w;
            // Only UnauthorizedAccessException is swallowed. Any other error opening the file
            // escapes from the catch block in ExcSql to its caller.
            try
            {
                w = File.AppendText(filepath);
                Log(error.ToString(), w);
                w.Close();
            }
            catch (UnauthorizedAccessException)
            {
            }


        }


        /// <summary>  
        /// 日志记录  
        /// </summary>  
        /// <param name="logMessage">日志信息</param>  
        /// <param name="w">日志文件写入器</param>  
        private void Log(String logMessage, TextWriter w)
        {
            // Each entry starts after two line breaks and ends with a dashed separator. It is
            // flushed before the caller closes the writer.
            w.Write("\r\n\r\n");
            w.WriteLine("{0}", logMessage);
            w.WriteLine("-------------------------------");
            w.Flush();
        }

    }
}
