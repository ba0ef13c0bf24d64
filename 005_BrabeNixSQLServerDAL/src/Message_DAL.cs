/*
 * Adds, marks as read, lists and soft-deletes rows of the Message table. Add and Update bind their
 * values as parameters and use string.Format only to drop the parameter names into the SQL text.
 * GetDataTable and Delete splice caller text straight into the statement. None of the methods
 * catch exceptions.
 */
using System;
using BrabeNix.Model;
using System.Data;
using System.Data.SqlClient; 
using BrabeNix.IDAL;

namespace BrabeNix.SQLServerDAL
{
    /// <summary>
    /// 消息管理类
    /// </summary>
    public class Message_DAL :IMessage
    {
        #region 增加消息
        /// <summary>
        /// 增加消息
        /// </summary> 
        /// <returns>影响行数</returns> 
        public int Add(MessageModel model)
        {
            int rets = 0;
            // SendTime, IsView and ViewTime are overwritten before binding, so whatever the caller
            // set in them is ignored. A new message is always stored as unread, with its send and
            // view times set to now.
            model.SendTime = System.DateTime.Now;
            model.IsView = 0;
            model.ViewTime = DateTime.Now;
            db.ParameterArry[] par = new db.ParameterArry[11];
            par[0].dbType = System.Data.SqlDbType.Int;
            par[0].parName = "@SenderId";
            par[0].objValue = model.SenderId;

            par[1].dbType = System.Data.SqlDbType.Int;
            par[1].parName = "@SenderIsMaster";
            par[1].objValue = model.SenderIsMaster;


            par[2].dbType = System.Data.SqlDbType.VarChar;
            par[2].parName = "@Title";
            par[2].objValue = model.Title;

            par[3].dbType = System.Data.SqlDbType.Text;
            par[3].parName = "@Content";
            par[3].objValue = model.Content;

            par[4].dbType = System.Data.SqlDbType.Int;
            par[4].parName = "@ReciverId";
            par[4].objValue = model.ReciverId;

            par[5].dbType = System.Data.SqlDbType.Int;
            par[5].parName = "@ReciverIsMaster";
            par[5].objValue = model.ReciverIsMaster;

            par[6].dbType = System.Data.SqlDbType.Int;
            par[6].parName = "@IsAll";
            par[6].objValue = model.IsAll;

            par[7].dbType = System.Data.SqlDbType.Int;
            par[7].parName = "@IsDel";
            par[7].objValue = model.IsDel;

            par[8].dbType = System.Data.SqlDbType.DateTime;
            par[8].parName = "@SendTime";
            par[8].objValue = model.SendTime;


            par[9].dbType = System.Data.SqlDbType.Int;
            par[9].parName = "@IsView";
            par[9].objValue = model.IsView;

            par[10].dbType = System.Data.SqlDbType.DateTime;
            par[10].parName = "@ViewTime";
            par[10].objValue = model.ViewTime;
           
            // No column list is given, so the eleven values must follow the table's column order.
            // string.Format turns {0} into "@SenderId" and so on, so the text reads "insert into
            // Message values (@SenderId,@SenderIsMaster,...)" and the values stay bound as
            // parameters.
            string strsql = "insert into Message values ({0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10})";
            strsql = string.Format(strsql, par[0].parName, par[1].parName, par[2].parName, par[3].parName, par[4].parName, par[5].parName, par[6].parName, par[7].parName, par[8].parName, par[9].parName, par[10].parName);
            db obj = new db();
            rets = obj.ExcSql(strsql, par); 
            return rets;
        }
        #endregion
        #region 更新消息
        /// <summary>
        /// 更新消息
        /// </summary> 
        /// <returns> </returns> 
        public int Update(MessageModel model)
        {
            int rets = 0;
            // SendTime is changed on the model object only. The statement below writes just IsView
            // and ViewTime for the row with the given Id.
            model.SendTime = System.DateTime.Now;
            db.ParameterArry[] par = new db.ParameterArry[3];
            par[0].dbType = System.Data.SqlDbType.Int;
            par[0].parName = "@IsView";
            par[0].objValue = model.IsView;

            par[1].dbType = System.Data.SqlDbType.DateTime;
            par[1].parName = "@ViewTime";
            par[1].objValue = model.ViewTime;

            par[2].dbType = System.Data.SqlDbType.Int;
            par[2].parName = "@Id";
            par[2].objValue = model.Id;

            string strsql = "update Message set IsView={0},ViewTime={1} where id={2}";
            strsql = string.Format(strsql, par[0].parName, par[1].parName,par[2].parName); 
            db obj = new db();
            rets = obj.ExcSql(strsql, par);
            return rets;
        }
        #endregion
        #region  获得消息列表
        /// <summary>
        /// 获得消息列表
        /// </summary> 
        /// <returns> </returns> 
        public DataTable GetDataTable(string SearchPropertys, string filter)
        {
            DataTable dt = new DataTable();
            // SearchPropertys is the column list and filter the condition, for example
            // ("Id,Title", "ReciverId=3 and IsDel=0"). Since "where" is always present, filter
            // must not be empty.
            string sql = "select {0} from Message where {1}";

            sql = string.Format(sql, SearchPropertys, filter);
            db obj = new db();
            dt=obj.GetSql_DataTable(sql); 
            return dt;
        }
        #endregion
        #region 删除消息
        public int Delete(string filter)
        {
            // Rows are not removed; matching messages get IsDel=1. filter must be a non-empty
            // condition because "where" is fixed in the text.
            string sql = "update Message set IsDel=1 where {0}";
            sql = System.String.Format(sql, filter);
            db obj = new db();
            int ret = obj.ExcSql(sql);
            return ret;
        }
        #endregion
    }
}
