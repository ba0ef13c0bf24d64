/*
 * Adds, queries and deletes rows of the AncestralHallBBSReplyMsg table, creating a new DbHelper
 * for every call. Add passes typed parameters to DbHelper.ExcSql. GetDataTable and Delete insert
 * caller-supplied SQL fragments directly into the statement text.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using BrabeNix.IDAL;
using BrabeNix.Model;

namespace BrabeNix.SQLServerDAL
{
    public class AncestralHallBBSReplyMsg_DAL: IAncestralHallBBSReplyMsg
    {
        public int Add(AncestralHallBBSReplyMsgModel model)
        {
             int i=0;
           
            // The four slots are bound in the order the insert lists them: message id, content,
            // publish time, user id.
            DbHelper.ParameterArry[] pars = new DbHelper.ParameterArry[4];
            pars[0].dbType = SqlDbType.Int; pars[0].parName = "@AncestralHallBBSMsgId"; pars[0].objValue = model.AncestralHallBBSMsgId;
            pars[1].dbType = SqlDbType.Text; pars[1].parName = "@Content"; pars[1].objValue = model.Content;
            pars[2].dbType = SqlDbType.DateTime; pars[2].parName = "@PublishTime"; pars[2].objValue = model.PublishTime;
            pars[3].dbType = SqlDbType.Int; pars[3].parName = "@UserId"; pars[3].objValue = model.UserId;

            // There is no column list, so the values fill the table's columns in their declared
            // order. A change to the table layout must be matched here.
            string sql = "insert into AncestralHallBBSReplyMsg values (@AncestralHallBBSMsgId,@Content,@PublishTime,@UserId)";
          

            DbHelper DB=new  DbHelper();
            // The method returns ExcSql's value unchanged. Any exception from the call propagates
            // to the caller.
            i = DB.ExcSql(sql, pars);
            return i;
        }
        public System.Data.DataTable GetDataTable(string queryProperties, string filter)
        {
            System.Data.DataTable dt = new DataTable();
            // queryProperties becomes the column list and filter becomes the condition. For
            // example, ("Content", "UserId=3") gives "select Content from AncestralHallBBSReplyMsg
            // where UserId=3". A where keyword is always written, so filter must not be empty.
            string sql = "select {0} from AncestralHallBBSReplyMsg where {1}";
            sql=string.Format(sql,queryProperties,filter);
            

            DbHelper DB = new DbHelper();
            dt = DB.GetSql_DataTable(sql);
            return dt;
        }

        public int Delete(string filter)
        {
            int i=0;
            // filter is required here as well. Its text is placed verbatim after the where
            // keyword.
            string sql = "delete from AncestralHallBBSReplyMsg where {0}";
            sql=string.Format(sql,filter);  
            DbHelper DB = new DbHelper();
            i = DB.ExcSql(sql);
            return i;
        }
     
    }
}
