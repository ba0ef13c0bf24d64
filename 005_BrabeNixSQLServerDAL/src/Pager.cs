/*
 * Fetches one page of rows, or the total row count, through the GetRecordFromPage stored
 * procedure; ControlBind then binds the page to a web data control. Both methods send the same
 * nine parameters: table name, returned columns, order field, page size, page index, an @IsCount
 * flag, order type, where text and @ident. Only @IsCount differs, 0 for rows and 1 for the count.
 * RunDataSetParameter is called with the result name "PagerList".
 */
using System;
using BrabeNix.Config;
using System.Data;
using System.Data.SqlClient;
using BrabeNix.IDAL;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace BrabeNix.SQLServerDAL
{
    /// <summary>
    /// 分页类
    /// </summary>
    public class Pager : IPager
    {
        /// <summary>
        /// obj is the control to fill. PageIndex and PageSize pick the page, and WhereStr,
        /// OrderType and ident go to the procedure as plain text.
        /// </summary>
        public void ControlBind(Control obj, string TableName,string ReColumns,string orderFld, int PageIndex, int PageSize, string OrderType, string WhereStr,string ident)
        {
            db db = new db();
            db.ParameterArry[] par = new db.ParameterArry[9];
            par[0].dbType = System.Data.SqlDbType.VarChar;
            par[0].objValue = TableName;
            par[0].parName = "@tblName";

            par[1].dbType = System.Data.SqlDbType.VarChar;
            par[1].objValue = ReColumns;
            par[1].parName = "@RetColumns";

            par[2].dbType = System.Data.SqlDbType.VarChar;
            par[2].objValue = orderFld;
            par[2].parName = "@Orderfld";

            par[3].dbType = System.Data.SqlDbType.Int;
            par[3].objValue = PageSize;
            par[3].parName = "@PageSize";

            par[4].dbType = System.Data.SqlDbType.Int;
            par[4].objValue = PageIndex;
            par[4].parName = "@PageIndex";

            par[5].dbType = System.Data.SqlDbType.Bit;
            par[5].objValue = 0;
            par[5].parName = "@IsCount";

            par[6].dbType = System.Data.SqlDbType.VarChar;
            par[6].objValue = OrderType;    
            par[6].parName = "@OrderType";

            par[7].dbType = System.Data.SqlDbType.VarChar;
            par[7].objValue = WhereStr;
            par[7].parName = "@strWhere";

            par[8].dbType = System.Data.SqlDbType.VarChar;
            par[8].objValue = ident;
            par[8].parName = "@ident";
            // Exceptions from the procedure call are not caught in ControlBind, unlike ReCount.
            DataTable dt = db.RunDataSetParameter("GetRecordFromPage", par, "PagerList");
            // The control is matched by exact runtime type, so a class derived from GridView,
            // DataList or the others matches none of these branches. A control of any other type
            // is left unbound without an error.
            if (obj.GetType() == typeof(GridView))//列表
            {
                GridView GV = (GridView)obj;
                GV.DataSource = dt;
                GV.DataBind();
            }
            else if (obj.GetType() == typeof(DataList))
            {
                DataList dl = (DataList)obj;
                dl.DataSource = dt;
                dl.DataBind();
            }
            else if (obj.GetType() == typeof(Repeater))
            {
                Repeater repea = (Repeater)obj;
                repea.DataSource = dt;
                repea.DataBind();
            }
            else if (obj.GetType() == typeof(FormView))
            {
                FormView Fview = (FormView)obj;
                Fview.DataSource = dt;
                Fview.DataBind();
            }
            else if (obj.GetType() == typeof(DataGrid))
            {
                DataGrid d = (DataGrid)obj;
                d.DataSource = dt;
                d.DataBind();
            }
            else if (obj.GetType() == typeof(DetailsView))
            {
                DetailsView dt1 = (DetailsView)obj;
                dt1.DataSource = dt;
                dt1.DataBind();
            }
        }
        /// <summary>
        /// 获取条数
        /// </summary> 
        /// <returns>总数</returns> 
        public int ReCount(Control obj, string TableName, string ReColumns, string orderFld, int PageIndex, int PageSize, string OrderType, string WhereStr, string ident)
        {
            int sum = 0;
            try
            {
                db db = new db();
                db.ParameterArry[] par = new db.ParameterArry[9];
                par[0].dbType = System.Data.SqlDbType.VarChar;
                par[0].objValue = TableName;
                par[0].parName = "@tblName";

                par[1].dbType = System.Data.SqlDbType.VarChar;
                par[1].objValue = ReColumns;
                par[1].parName = "@RetColumns";

                par[2].dbType = System.Data.SqlDbType.VarChar;
                par[2].objValue = orderFld;
                par[2].parName = "@Orderfld";

                par[3].dbType = System.Data.SqlDbType.Int;
                par[3].objValue = PageSize;
                par[3].parName = "@PageSize";

                par[4].dbType = System.Data.SqlDbType.Int;
                par[4].objValue = PageIndex;
                par[4].parName = "@PageIndex";

                // Here @IsCount is sent as Int with value 1, where ControlBind sends Bit with 0,
                // and the procedure then returns the count instead of rows. The paging values are
                // still sent, though only the count is read.
                par[5].dbType = System.Data.SqlDbType.Int;
                par[5].objValue = 1;
                par[5].parName = "@IsCount"; 

                par[6].dbType = System.Data.SqlDbType.VarChar;
                par[6].objValue = OrderType;
                par[6].parName = "@OrderType";

                par[7].dbType = System.Data.SqlDbType.VarChar;
                par[7].objValue = WhereStr;
                par[7].parName = "@strWhere";

                par[8].dbType = System.Data.SqlDbType.VarChar;
                par[8].objValue = ident;
                par[8].parName = "@ident";

                DataTable dt = db.RunDataSetParameter("GetRecordFromPage", par, "PagerList");
                // The total is taken from the first cell of the first row; a result holding 57
                // gives 57.
                sum = Convert.ToInt32(dt.Rows[0][0]);
            }
            catch (Exception e)
            {
                // On any failure, including an empty result table, a CustomException is built from
                // the error and the method returns 0.
                new CustomException(e);
            }
            return sum;

        }
    }
}
