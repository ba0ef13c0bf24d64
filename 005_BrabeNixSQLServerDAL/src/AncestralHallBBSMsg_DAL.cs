/*
 * Builds SQL against the AncestralHallBBSMsg table and passes it, with any parameter array, to a
 * new db instance made inside each call, so the three methods share no state and can be called in
 * any order. Add binds every model value as a named parameter. GetDataTable and Delete instead
 * place caller text straight into the statement with string.Format, so their callers must pass
 * complete SQL fragments. Each method returns whatever its db call gives back, unchanged.
 */
using System;
using BrabeNix.IDAL;
using BrabeNix.Model;
using System.Data.SqlClient;
using System.Data;

namespace BrabeNix.SQLServerDAL
{
    public class AncestralHallBBSMsg_DAL:IAncestralHallBBSMsg
    {
        /// <summary>
        /// 新增一条用户评论
        /// </summary>
        /// <param name="model">祠堂BBS帖子评论实体model</param>
        /// <returns>新增评论受影响的行数</returns>
         public int Add(AncestralHallBBSMsgModel model)
        {
            int result = 0;
            db.ParameterArry[] parameterArry ={ 
                                                  new db.ParameterArry(){dbType=SqlDbType.Int,parName="@AncestralHallItemId",objValue=model.AncestralHallItemId},
                                                  new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@Title",objValue=model.Title},
                                                  new db.ParameterArry(){dbType=SqlDbType.Text,parName="@Content",objValue=model.Content},
                                                  new db.ParameterArry(){dbType=SqlDbType.DateTime,parName="@PublishTime",objValue=model.PublishTime},
                                                  new db.ParameterArry(){dbType=SqlDbType.Int,parName="@UserId",objValue=model.UserId},
                                                  new db.ParameterArry(){dbType=SqlDbType.Int,parName="@Hits",objValue=model.Hits}
                                              };
            // With no column list, the six values are matched to table columns by position alone,
            // so the table's insertable columns must be exactly these six in this order; the array
            // above may be in any order because it binds by name.
            string sql = @"insert into AncestralHallBBSMsg values (@AncestralHallItemId,@Title,@Content,@PublishTime,@UserId,@Hits)";
            db op = new db();
            result = op.ExcSql(sql, parameterArry);
            return result;
        }

         /// <summary>
         /// 通过查询属性和过滤条件来查询帖子
         /// </summary>
         /// <param name="queryProperties">查询属性</param>
         /// <param name="filter">过滤条件</param>
         /// <returns>DataTable</returns>
         public DataTable GetDataTable(string queryProperties, string filter)
         {
             DataTable dt = new DataTable();
             string strSql = "select {0} from AncestralHallBBSMsg where {1}";
             // Both arguments are required: queryProperties "Id,Title" and filter "UserId=5" give
             // "select Id,Title from AncestralHallBBSMsg where UserId=5", while an empty filter
             // leaves "where " with nothing after it, which does not parse.
             strSql = string.Format(strSql, queryProperties, filter);
             db op = new db();
             dt = op.GetSql_DataTable(strSql);

             return dt;
         }


         public int Delete(string filter)
         {
             int result = 0;
             string strSql = "delete from AncestralHallBBSMsg where {0}";
             // The filter decides the scope alone: "Id=3" removes only matching rows, while a
             // condition true for every row, such as "1=1", empties the table.
             strSql = string.Format(strSql,filter);
             db op = new db();
             result = op.ExcSql(strSql);
             return result;
         }
    }
}
