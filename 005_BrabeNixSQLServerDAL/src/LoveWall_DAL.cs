/*
 * Inserts, counts and pages rows of the LoveWallInfo table, each method creating its own DbHelper.
 * Inserts go through the parameterized ExcSql, and the count through a reader that is read once
 * before the helper is closed. Listing calls the GetRecordFromPage stored procedure through a
 * string built with string.Format, and the open reader is handed back to the caller.
 */
using System;
using BrabeNix.IDAL;
using BrabeNix.Model;
using System.Data.SqlClient;

namespace BrabeNix.SQLServerDAL
{
    public class LoveWall_DAL : ILoveWall
    {
        /// <summary>
        /// 新增一条爱的寄语 2013年4月17日
        /// </summary>
        public int AddLoveWallMsg(LoveWall_Model model)
        {
            int result = 0;
            BrabeNix.SQLServerDAL.DbHelper d = new DbHelper();
            // No column list, so the five values must line up with the table's columns in order.
            string sql = "insert into LoveWallInfo values (@PDate,@Content,@Author,@BgColor,@BgImg)";
            BrabeNix.SQLServerDAL.DbHelper.ParameterArry[] arry ={
                                                               new  DbHelper.ParameterArry{parName="@PDate",dbType=System.Data.SqlDbType.DateTime,
                                                               objValue=model.PDate},
                                                               new  DbHelper.ParameterArry{parName="@Content",dbType=System.Data.SqlDbType.VarChar,
                                                               objValue=model.Content},
                                                               new  DbHelper.ParameterArry{parName="@Author",dbType=System.Data.SqlDbType.VarChar,
                                                               objValue=model.Author},
                                                               new  DbHelper.ParameterArry{parName="@BgColor",dbType=System.Data.SqlDbType.Int,
                                                               objValue=model.BgColor},
                                                               new  DbHelper.ParameterArry{parName="@BgImg",dbType=System.Data.SqlDbType.Int,
                                                               objValue=model.BgImg}
                                                           };
            // Returns 1 for a successful insert, or -1 when ExcSql logged a failure.
            result = d.ExcSql(sql, arry);
            return result;
        }

        /// <summary>
        /// 获取爱的寄语总数目 2013年4月17日
        /// </summary>
        public int GetLoveWallMsgNum()
        {
            int result = 0;
            string sql = "select count(id) from LoveWallInfo";
            BrabeNix.SQLServerDAL.DbHelper db = new DbHelper();
            SqlDataReader read = db.GetSqlDataReader(sql);
            // count(id) always yields one row, so Read succeeds, and the int result suits
            // GetInt32.
            if (read.Read())
            {
                result = read.GetInt32(0);
            }
            db.close();
            db.Dispose();
            return result;
        }

        /// <summary>
        /// 获取爱的寄语列表 2013-4-17
        /// <param name="isCount">是否显示统计数据，1为显示，0为隐藏</param>>
        /// </summary>
        /// <returns></returns>
        public SqlDataReader getGetLoveWallMsg(string searchContent, int pageIndex, int pageSize,int isCount)
        {
            SqlDataReader d = null;
            // Placeholders are filled by position: {0} page size, {1} page index, {2} search text,
            // {3} the count flag.
            string sql = "exec GetRecordFromPage @tblName='LoveWallInfo',@RetColumns='*',@Orderfld='Id',@PageSize={0},@PageIndex={1},@IsCount={3},@OrderType='desc',@strWhere=' content like ''%{2}%''',@ident='Id'";
            // Quotes are quadrupled because @strWhere is itself SQL text inside a string literal.
            // O'Brien becomes O''''Brien, the literal's value reads like '%O''Brien%', and that
            // text matches O'Brien. Any % or _ in the search still acts as a LIKE wildcard.
            string safeContent = (searchContent ?? string.Empty).Replace("'", "''''");
            sql = string.Format(sql, pageSize, pageIndex, safeContent,isCount);
            DbHelper db = new DbHelper();
            // The reader owns the open connection. The caller must close it, which then closes the
            // connection.
            d = db.GetSqlDataReader(sql);
            return d;
        }

    }
}
