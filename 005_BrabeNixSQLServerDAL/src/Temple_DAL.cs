/*
 * Data access for the Temple table plus a general reader for any table. Add and Update write
 * parameterised rows from a Temple_Model. GetDataTable and GetModel read rows back as DataTables
 * and models. delete and GetTableColumn build SQL by appending caller-supplied condition text, and
 * GetTableColumn also appends a table name. Each method creates its own db instance.
 */
using System;
using System.Data;
using BrabeNix.IDAL;
using BrabeNix.Model;
using BrabeNix.Common;

namespace BrabeNix.SQLServerDAL
{
    /// <summary>
    /// 模板DAL
    /// </summary>
    public class Temple_DAL : ITemple
    {
        /// <summary>
        /// 添加模板（Addtime取数据库默认当前时间）
        /// </summary>
        /// <param name="model"></param>
        /// <returns>返回受影响的行</returns>
        public int Add(Temple_Model model)
        {
            // Point is cast to int before sending, and the cast truncates any fraction toward
            // zero: 12.7 is stored as 12. GetModel reads it back as a decimal. Null strings become
            // empty strings.
            db.ParameterArry[] prstr = {
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@TempleName",objValue=model.TempleName ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@TemplePath",objValue=model.TemplePath ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@Thumbimg",objValue=model.Thumbimg ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@Point",objValue=(int)model.Point},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@ChannelID",objValue=model.ChannelID},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@Types",objValue=model.Types}
                                     };
            string sql = "insert into Temple(TempleName,TemplePath,Thumbimg,Point,ChannelID,Types) values(@TempleName,@TemplePath,@Thumbimg,@Point,@ChannelID,@Types)";
            db op = new db();
            return op.ExcSql(sql, prstr);
        }

        /// <summary>
        /// 修改模板
        /// </summary>
        /// <param name="model"></param>
        /// <returns>返回受影响的行</returns>
        public int Update(Temple_Model model)
        {
            // Overwrites all six data columns of the row with @Id. Unset model strings become
            // empty strings, and the same int cast applies to Point.
            db.ParameterArry[] prstr = {
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@TempleName",objValue=model.TempleName ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@TemplePath",objValue=model.TemplePath ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@Thumbimg",objValue=model.Thumbimg ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@Point",objValue=(int)model.Point},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@ChannelID",objValue=model.ChannelID},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@Types",objValue=model.Types},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@Id",objValue=model.Id}
                                     };
            string sql = "update Temple set TempleName=@TempleName,TemplePath=@TemplePath,Thumbimg=@Thumbimg,Point=@Point,ChannelID=@ChannelID,Types=@Types where Id=@Id";
            db op = new db();
            return op.ExcSql(sql, prstr);
        }

        /// <summary>
        /// 按条件删除模板
        /// </summary>
        /// <param name="filter">条件，不带where</param>
        /// <returns>返回受影响的行</returns>
        public int delete(string filter)
        {
            db op = new db();
            // The filter follows " where " as written: "Id=3" gives "delete from Temple where
            // Id=3", and the result is the number of rows removed.
            return op.ExcSql("delete from Temple where " + filter);
        }

        /// <summary>
        /// 获取模板列表
        /// </summary>
        /// <param name="filter">条件，不带where，可带order by</param>
        /// <returns></returns>
        public DataTable GetDataTable(string filter)
        {
            string whereStr = "";
            // The text is placed after " where ", so any order by must follow a condition, for
            // example "Types=1 order by Id desc".
            if (filter != null && filter.Trim() != "")
            {
                whereStr = " where " + filter;
            }
            db op = new db();
            return op.GetSql_DataTable("select * from Temple " + whereStr);
        }

        /// <summary>
        /// 把模板行数据转化为实体对象
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public Temple_Model GetModel(DataRow dr)
        {
            Temple_Model model = new Temple_Model();
            model.Id = StringHelper.isNumber_int(dr["Id"]);
            model.TempleName = dr["TempleName"].ToString();
            model.TemplePath = dr["TemplePath"].ToString();
            model.Thumbimg = dr["Thumbimg"].ToString();
            // Point is turned into its string form before StringHelper parses it as a decimal,
            // while the other numeric columns are passed as objects.
            model.Point = StringHelper.isNumber_decimal(dr["Point"].ToString());
            model.Addtime = StringHelper.isDatetime(dr["Addtime"]);
            model.ChannelID = StringHelper.isNumber_int(dr["ChannelID"]);
            model.Types = StringHelper.isNumber_int(dr["Types"]);
            return model;
        }

        /// <summary>
        /// 根据表名称读取该表全部数据（含列）
        /// </summary>
        /// <param name="TbName">表名</param>
        /// <returns></returns>
        public DataTable GetTableColumn(string TbName)
        {
            // An empty filter makes the overload skip the where clause, so every row of the table
            // is returned.
            return GetTableColumn(TbName, "");
        }

        /// <summary>
        /// 根据表名称和条件读取数据
        /// </summary>
        /// <param name="TbName">表名</param>
        /// <param name="filter">条件，不带where</param>
        /// <returns></returns>
        public DataTable GetTableColumn(string TbName, string filter)
        {
            string whereStr = "";
            if (filter != null && filter.Trim() != "")
            {
                whereStr = " where " + filter;
            }
            db op = new db();
            // TbName goes into the SQL as written, so it must name a table or view that can be
            // selected from. For TbName "Music" and filter "id=1", the text is "select * from
            // Music where id=1".
            return op.GetSql_DataTable("select * from " + TbName + whereStr);
        }
    }
}
