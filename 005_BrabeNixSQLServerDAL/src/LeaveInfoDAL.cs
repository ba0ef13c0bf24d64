/*
 * Inserts message-board records into the LeaveInfo table and reads them back, each method using
 * its own db instance. Add binds all eight model values as named parameters. GetDataTable adds a
 * where clause only when it is given a filter.
 */
using System;
using BrabeNix.IDAL;
using BrabeNix.Model;
using System.Data;
using System.Data.SqlClient;
namespace BrabeNix.SQLServerDAL
{
    public class LeaveInfoDAL : ILeaveInfo
    {
        /// <summary>
        /// 留言板-新增留言/评论记录
        /// </summary>
        /// <param name="model">LeaveInfo的实体类</param>
        /// <returns>返回-1表示执行数据库发生错误，其他为执行数据库影响行数</returns>
        public int Add(LeaveInfo model)
        {
            int result = 0;
            // With no column list, values are matched to columns by their position in this values
            // list; the array below binds by name, so its own order does not matter.
            string strSql = @"insert into LeaveInfo values (@LeaveName,@Topic,@Email,@LinkPic,@LeaveContent,@LeaveTime,@Types,@ChannelID)";
            db.ParameterArry[] parameterArry =new db.ParameterArry[]{
                        new db.ParameterArry {dbType=SqlDbType.VarChar,objValue=model.LeaveName,parName="@LeaveName"},
                        new db.ParameterArry {dbType=SqlDbType.VarChar,objValue=model.Topic,parName="@Topic"},
                        new db.ParameterArry {dbType=SqlDbType.VarChar,objValue=model.Email,parName="@Email"},
                        new db.ParameterArry {dbType=SqlDbType.VarChar,objValue=model.LinkPic,parName="@LinkPic"},
                        new db.ParameterArry {dbType=SqlDbType.Text,parName="@LeaveContent",objValue=model.LeaveContent},
                        new db.ParameterArry {dbType=SqlDbType.DateTime,parName="@LeaveTime",objValue=model.LeaveTime},
                        new db.ParameterArry {dbType=SqlDbType.Int,parName="@Types",objValue=model.Types},
                        new db.ParameterArry {dbType=SqlDbType.Int,parName="@ChannelID",objValue=model.ChannelID}
                        
            };

            db op = new db();
            result = op.ExcSql(strSql, parameterArry);
            return result;
        }

        /// <summary>
        /// 获取留言板/评论记录工具
        /// </summary>
        /// <param name="filter">过滤条件</param>
        /// <returns>返回LeaveInfo的DataTable</returns>
        public DataTable GetDataTable(string filter)
        {
            DataTable dt = new DataTable();
            string strSql = "select *from LeaveInfo";
            string desFilter = " where {0}";
            // Null and "" both mean no condition: filter "Types=1" yields "select *from LeaveInfo
            // where Types=1", while null yields the whole table.
            if (string.IsNullOrEmpty(filter))
            {
                desFilter = "";
            }
            else
            {
                desFilter = string.Format(desFilter,filter);
            }
            strSql += desFilter;
            db op = new db();
            dt = op.GetSql_DataTable(strSql);
            return dt; 
        }
    }
}
