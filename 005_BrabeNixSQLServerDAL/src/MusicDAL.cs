/*
 * Reads and writes rows of the Music table through the db helper, and each method creates its own
 * db instance, so no state is kept between calls. Queries return raw DataTables, and GetModel
 * turns one row of such a table into a MusicModel. Inserts, updates and deletes use parameterised
 * ExcSql calls and report the affected-row count.
 */
using System;
using System.Data;
using BrabeNix.IDAL;
using BrabeNix.Model;
using BrabeNix.Common;

namespace BrabeNix.SQLServerDAL
{
    /// <summary>
    /// 背景音乐DAL
    /// </summary>
    public class MusicDAL : IMusic
    {
        /// <summary>
        /// 获取音乐列表
        /// </summary>
        /// <param name="filter">条件，不带where</param>
        /// <returns></returns>
        public DataTable GetDataTable(string filter)
        {
            string whereStr = "";
            // A null, empty or whitespace-only filter leaves whereStr empty and selects every row.
            // Any other text goes after " where " as written, so it must be a complete SQL
            // condition: "MusicType=2" gives "select * from Music  where MusicType=2".
            if (filter != null && filter.Trim() != "")
            {
                whereStr = " where " + filter;
            }
            db op = new db();
            return op.GetSql_DataTable("select * from Music " + whereStr);
        }

        /// <summary>
        /// 根据数据行获取音乐实体
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public MusicModel GetModel(DataRow row)
        {
            // The row must have the columns id, MusicName, MusicPath, MusicType, CreateId and
            // AddTime, as rows from GetDataTable or queryAllMusic do; a missing column makes the
            // DataRow indexer throw. Numeric and date values go through StringHelper rather than
            // direct casts.
            MusicModel model = new MusicModel();
            model.Id = StringHelper.isNumber_int(row["id"]);
            model.MusicName = row["MusicName"].ToString();
            model.MusicPath = row["MusicPath"].ToString();
            model.MusicType = StringHelper.isNumber_int(row["MusicType"]);
            model.CreateId = StringHelper.isNumber_int(row["CreateId"]);
            model.AddTime = StringHelper.isDatetime(row["AddTime"]);
            return model;
        }

        /// <summary>
        /// 全部音乐列表
        /// </summary>
        /// <returns></returns>
        public DataTable queryAllMusic()
        {
            db op = new db();
            // Unlike GetDataTable with an empty filter, this query fixes the order to ascending
            // id.
            return op.GetSql_DataTable("select * from Music order by id asc");
        }

        /// <summary>
        /// 添加音乐（AddTime取数据库默认当前时间）
        /// </summary>
        /// <param name="model"></param>
        /// <returns>返回受影响的行</returns>
        public int AddMusic(MusicModel model)
        {
            // A null name or path is sent as an empty string, so this insert never passes null for
            // them. id and AddTime are not in the column list, so their values are not supplied
            // here.
            db.ParameterArry[] prstr = {
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@MusicName",objValue=model.MusicName ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@MusicPath",objValue=model.MusicPath ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@MusicType",objValue=model.MusicType},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@CreateId",objValue=model.CreateId}
                                     };
            string sql = "insert into Music(MusicName,MusicPath,MusicType,CreateId) values(@MusicName,@MusicPath,@MusicType,@CreateId)";
            db op = new db();
            return op.ExcSql(sql, prstr);
        }

        /// <summary>
        /// 修改音乐
        /// </summary>
        /// <param name="model"></param>
        /// <returns>返回受影响的行</returns>
        public int UpdateMusic(MusicModel model)
        {
            // Uses the same parameters as AddMusic plus @id. Every listed column is overwritten,
            // so a model with only some fields set writes empty strings or default values into the
            // rest. An id with no match affects 0 rows.
            db.ParameterArry[] prstr = {
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@MusicName",objValue=model.MusicName ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@MusicPath",objValue=model.MusicPath ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@MusicType",objValue=model.MusicType},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@CreateId",objValue=model.CreateId},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@id",objValue=model.Id}
                                     };
            string sql = "update Music set MusicName=@MusicName,MusicPath=@MusicPath,MusicType=@MusicType,CreateId=@CreateId where id=@id";
            db op = new db();
            return op.ExcSql(sql, prstr);
        }

        /// <summary>
        /// 删除音乐
        /// </summary>
        /// <param name="Id"></param>
        /// <returns>返回受影响的行</returns>
        public int DeleteMusic(int Id)
        {
            db.ParameterArry[] prstr = {
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@id",objValue=Id}
                                     };
            db op = new db();
            // Removes the row outright; the result is 0 when no row has that id.
            return op.ExcSql("delete from Music where id=@id", prstr);
        }
    }
}
