/*
 * Stores forum settings for an ancestral hall in the AncestralHallBBS table: top and bottom text,
 * an announcement, a creation time, a check flag and an IsDel flag. Writes build a ParameterArry
 * array, put its parameter names into the SQL text with string.Format, and hand text and array to
 * a fresh db instance. Most operations key on AncestralHallId rather than the row Id, so Delete,
 * Hidden and the two content updates act on every row of one hall, while Update targets one row by
 * Id. Hidden sets IsDel to 1, and getAncestralHallBBSByAncestralHallId filters on IsDel, which is
 * how hidden rows drop out of reads.
 */
using System;
using BrabeNix.IDAL;
using BrabeNix.Model;
using System.Data.SqlClient;
using System.Data;

namespace BrabeNix.SQLServerDAL
{
    /// <summary>
    /// 祠堂文化论坛数据访问类
    /// </summary>
    public class AncestralHallBBS_DAL : IAncestralHallBBS
    {
        #region IAncestralHallBBS 成员
        #region 增
        /// <summary>
        /// 插入祠堂论坛
        /// </summary>
        /// <param name="model">实体</param>
        /// <returns></returns>
        public int Add(AncestralHallBBS_Model model)
        {
            // Receives whatever hdb.ExcSql returns; nothing here reads back a new row Id.
            int id=0;
            //创建参数
            db.ParameterArry[] Parameters = 
                    {                    
                        new db.ParameterArry{parName="@AncestralHallId",dbType=SqlDbType.Int,objValue=model.AncestralHallId},         
                        new db.ParameterArry{parName="@BBSTop",dbType=SqlDbType.Text,objValue=model.BBSTop},       
                        new db.ParameterArry{parName="@BBSBottom",dbType=SqlDbType.Text,objValue=model.BBSBottom},       
                        new db.ParameterArry{parName="@BBSAnnouce",dbType=SqlDbType.Text,objValue=model.BBSAnnouce},   
                        new db.ParameterArry{parName="@CreateTime",dbType=SqlDbType.DateTime,objValue=model.CreateTime},
                        new db.ParameterArry{parName="@IsCheck",dbType=SqlDbType.Int,objValue=model.IsCheck},
                        new db.ParameterArry{parName="@IsDel",dbType=SqlDbType.Int,objValue=model.IsDel}
                    };
            //组织sql语句
            string sql = "insert into AncestralHallBBS values ({0},{1},{2},{3},{4},{5},{6})";
            // string.Format replaces {0} to {6} with the names at array indexes 0 to 6, so the
            // values list follows the array order. Because the insert names no columns, that order
            // must also match the table's column order.
            sql = string.Format(sql, Parameters[0].parName, Parameters[1].parName, Parameters[2].parName, Parameters[3].parName, Parameters[4].parName, Parameters[5].parName, Parameters[6].parName);
            db hdb = new db();
            // No try block, so exceptions reach the caller.
            id = hdb.ExcSql(sql, Parameters);
            return id;
        }
        #endregion 增

        #region 查
        /// <summary>
        /// 查询祠堂论坛
        /// </summary>
        /// <param name="filter">要查询的字段</param>
        /// <returns></returns>
        public DataTable GetDataTable(string filter)
        {
            // Unlike AgentDAL.GetDataTable, where is always emitted, so the caller must pass a
            // condition such as "AncestralHallId=3 and IsDel=0".
            string sql = "select *from AncestralHallBBS where {0}";
            sql = string.Format(sql, filter);
            db hdb = new db();
            DataTable dt = new DataTable();
            dt = hdb.GetSql_DataTable(sql);
            return dt;
        }
        #endregion 查

        #region 改
        /// <summary>
        /// 修改祠堂论坛的信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Update(AncestralHallBBS_Model model)
        {
            // As in Add, the returned value is whatever ExcSql gives back.
            int id=0;
            //创建参数
            db.ParameterArry[] Parameters = 
                    {                    
                        new db.ParameterArry{parName="@AncestralHallId",dbType=SqlDbType.Int,objValue=model.AncestralHallId},         
                        new db.ParameterArry{parName="@BBSTop",dbType=SqlDbType.Text,objValue=model.BBSTop},       
                        new db.ParameterArry{parName="@BBSBottom",dbType=SqlDbType.Text,objValue=model.BBSBottom},       
                        new db.ParameterArry{parName="@BBSAnnouce",dbType=SqlDbType.Text,objValue=model.BBSAnnouce},   
                        new db.ParameterArry{parName="@CreateTime",dbType=SqlDbType.DateTime,objValue=model.CreateTime},
                        new db.ParameterArry{parName="@IsCheck",dbType=SqlDbType.Int,objValue=model.IsCheck},
                        new db.ParameterArry{parName="@IsDel",dbType=SqlDbType.Int,objValue=model.IsDel},
                        new db.ParameterArry{parName="@Id",dbType=SqlDbType.Int,objValue=model.Id}
                    };
            //组织sql语句
            string sql = "update  AncestralHallBBS set AncestralHallId={0},BBSTop={1},BBSBottom={2},BBSAnnouce={3},CreateTime={4},IsCheck={5},IsDel={6} where Id={7}";
            // Index 7 is @Id, so only the row with this Id is rewritten. Every other column,
            // including IsDel and CreateTime, takes the model's values.
            sql = string.Format(sql, Parameters[0].parName, Parameters[1].parName, Parameters[2].parName, Parameters[3].parName, Parameters[4].parName, Parameters[5].parName, Parameters[6].parName, Parameters[7].parName);
            db hdb = new db();
            id = hdb.ExcSql(sql, Parameters);
            return id;
        }
        #endregion 改

        #region 删
        /// <summary>
        /// 删除祠堂论坛
        /// </summary>
        /// <param name="id">祠堂ID</param>
        /// <returns></returns>
        public int Delete(int id)
        {
            int error=0;
            // Matches on AncestralHallId, not Id, so the argument is a hall id and all forum rows
            // of that hall are removed.
            string sql = "delete from AncestralHallBBS where AncestralHallId=@AncestralHallId";
            db.ParameterArry[] Parameters = 
                    {                    
                        new db.ParameterArry{parName="@AncestralHallId",dbType=SqlDbType.Int,objValue=id}
                    };
            db hdb = new db();
            error = hdb.ExcSql(sql, Parameters);


            return error;
        }
        /// <summary>
        /// 隐藏祠堂论坛
        /// </summary>
        /// <param name="id">祠堂ID</param>
        /// <returns></returns>
        public int Hidden(int id)
        {
            int error = 0;
            // The rows stay in the table, but IsDel becomes 1 for every row of this hall.
            // getAncestralHallBBSByAncestralHallId called with IsDel 0 then leaves them out.
            string sql = "update AncestralHallBBS set IsDel=1 where AncestralHallId=@AncestralHallId";
            db.ParameterArry[] Parameters = 
                    {                    
                        new db.ParameterArry{parName="@AncestralHallId",dbType=SqlDbType.Int,objValue=id}
                    };
            db hdb = new db();
            error = hdb.ExcSql(sql, Parameters);
            return error;
        }
        #endregion 删
        #region 其它操作

        /// <summary>
        /// 根据AncestralHallBBS表的AncestralHallId查询祠堂论坛信息
        /// </summary>
        /// <param name="id">祠堂ID</param>
        /// <param name="RequeryItems">查询项</param>
        /// <param name="IsDel">祠堂论坛是否删除的标识符，为1时是，为零时不是</param>
        /// <returns></returns>
        public DataTable getAncestralHallBBSByAncestralHallId(int id,string RequeryItems,int IsDel)
        {
            DataTable dt = new DataTable();
            //创建参数
            db.ParameterArry[] Parameters = 
                    {                    
                        new db.ParameterArry{parName="@AncestralHallId",dbType=SqlDbType.Int,objValue=id},
                        new db.ParameterArry{parName="@IsDel",dbType=SqlDbType.Int,objValue=IsDel}
                    };
            //组织sql语句
            string sql = "select {0} from AncestralHallBBS where AncestralHallId=@AncestralHallId and IsDel=@IsDel";
            // RequeryItems becomes the column list, for example "BBSTop,BBSBottom" or "*". Only
            // {0} is replaced, and @AncestralHallId and @IsDel stay in the text for binding.
            sql = string.Format(sql, RequeryItems);
            db hdb = new db();
            dt = hdb.GetSql_DataTable(sql, Parameters);
            return dt;
        }
        /// <summary>
        /// 更新祠堂论坛的内容
        /// </summary>
        /// <param name="model">祠堂论坛实体</param>
        /// <returns></returns>
        public int UpdateTopContent(AncestralHallBBS_Model model)
        {
            //创建参数
            db.ParameterArry[] Parameters = 
                    {                    
                        new db.ParameterArry{parName="@AncestralHallId",dbType=SqlDbType.Int,objValue=model.AncestralHallId},
                        new db.ParameterArry{parName="@BBSTop",dbType=SqlDbType.Text,objValue=model.BBSTop}
                    };
            //组织sql语句
            string sql = "update AncestralHallBBS set BBSTop=@BBSTop where AncestralHallId=@AncestralHallId";
            // Only BBSTop changes, and it changes for every row of model.AncestralHallId; the
            // model's other properties are ignored.
            db hdb = new db();
            return hdb.ExcSql(sql, Parameters);
        }
        /// <summary>
        /// 更新祠堂论坛的内容
        /// </summary>
        /// <param name="model">祠堂论坛实体</param>
        /// <returns></returns>
        public int UpdateBottomContent(AncestralHallBBS_Model model)
        {
            //创建参数
            db.ParameterArry[] Parameters = 
                    {                    
                        new db.ParameterArry{parName="@AncestralHallId",dbType=SqlDbType.Int,objValue=model.AncestralHallId},
                        new db.ParameterArry{parName="@BBSBottom",dbType=SqlDbType.Text,objValue=model.BBSBottom}
                    };
            //组织sql语句
            string sql = "update AncestralHallBBS set BBSBottom=@BBSBottom where AncestralHallId=@AncestralHallId";
            // Counterpart of UpdateTopContent for BBSBottom, with the same hall-wide scope.
            db hdb = new db();
            return hdb.ExcSql(sql, Parameters);
        }
        #endregion 其它操作
        #endregion

    }
}
