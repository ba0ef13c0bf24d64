/*
 * Handles SaleNumber rows. add inserts one, NumberIsTrue counts the rows with a given SaleType and
 * Number, GetModel reads one by id, and three list methods return rows for a condition supplied by
 * the caller. add, NumberIsTrue and the list methods close their db in a finally block and report
 * failures as -1 or an empty table, while GetModel(int) has no catch. A count above zero from
 * NumberIsTrue means a row with that SaleType and Number pair is already stored.
 */
using System;
using System.Linq;
using System.Data;
using BrabeNix.Enumerations;
using BrabeNix.Common;
using BrabeNix.IDAL;
using BrabeNix.Model;
using BrabeNix.Config;
namespace BrabeNix.SQLServerDAL
{
    public class SaleNumber_DAL : ISaleNumber
    {
        #region ISaleNumber 成员

        public int add(Model.SaleNumber_Model model)
        {
            db.ParameterArry[] p = new db.ParameterArry[10];
            p[0].dbType = SqlDbType.Int;
            p[0].objValue = model.SaleType;
            p[0].parName = "@SaleType";

            p[2].dbType = SqlDbType.VarChar;
            p[2].objValue = model.Number;
            p[2].parName = "@Number";

            p[1].dbType = SqlDbType.Decimal;
            p[1].objValue = model.MemberPrice;
            p[1].parName = "@MemberPrice";

            p[3].dbType = SqlDbType.Decimal;
            p[3].objValue = model.AgentPrice;
            p[3].parName = "@AgentPrice";

            p[4].dbType = SqlDbType.Int;
            p[4].objValue = model.ReCommend;
            p[4].parName = "@ReCommend";

            p[5].dbType = SqlDbType.Int;
            p[5].objValue = model.UserId;
            p[5].parName = "@UserId";

            p[6].dbType = SqlDbType.Int;
            p[6].objValue = model.AgentID;
            p[6].parName = "@AgentID";

            p[7].dbType = SqlDbType.Int;
            p[7].objValue = model.AgentState;
            p[7].parName = "@AgentState";

            p[8].dbType = SqlDbType.Int;
            p[8].objValue = model.UserState;
            p[8].parName = "@UserState";

            p[9].dbType = SqlDbType.DateTime;
            p[9].objValue = DateTime.Now;
            p[9].parName = "@Addtime";

            // Stays -1 unless ExcSql completes.
            int n = -1;
            db d = new db();
            try
            {
                // Each placeholder name in this text must match a parName set in p.
                string sql = "Insert into SaleNumber(Number,SaleType,MemberPrice,AgentPrice,ReCommend,UserId,AgentID,AgentState,UserState) values(@Number,@SaleType,@MemberPrice,@AgentPrice,@ReCommend,@UserId,@AgentID,@AgentState,@UserState)";
                n = d.ExcSql(sql, p);
            }
            catch (Exception ex)
            {
                CustomException c = new CustomException(ex);
            }
            finally
            {
                d.close();
            }
            return n;
        }
        /// <summary>
        /// Maps one SaleNumber row to a model; all eleven column names below must exist in the
        /// row's table, or the indexer throws. The test reads "ID" and the value reads "id":
        /// DataTable column lookup falls back to a case-insensitive match, so both reach the same
        /// column.
        /// </summary>
        public Model.SaleNumber_Model GetModel(DataRow dr)
        {
            Model.SaleNumber_Model sm = new Model.SaleNumber_Model();
            if (dr["ID"] != null)
            {
                sm.Id = StringHelper.isNumber_int(dr["id"].ToString());
            }
            if (dr["Number"] != null)
            {
                sm.Number = dr["Number"].ToString();
            }
            if (dr["SaleType"] != null)
            {
                sm.SaleType = StringHelper.isNumber_int(dr["SaleType"].ToString());
            }
            if (dr["MemberPrice"] != null)
            {
                sm.MemberPrice = StringHelper.isNumber_decimal(dr["MemberPrice"].ToString());
            }
            if (dr["AgentPrice"] != null)
            {
                sm.AgentPrice = StringHelper.isNumber_decimal(dr["AgentPrice"].ToString());
            }
            if (dr["ReCommend"] != null)
            {
                sm.ReCommend = StringHelper.isNumber_int(dr["ReCommend"].ToString());
            }
            if (dr["UserId"] != null)
            {
                sm.UserId = StringHelper.isNumber_int(dr["UserId"].ToString());
            }
            if (dr["AgentID"] != null)
            {
                sm.AgentID = StringHelper.isNumber_int(dr["AgentID"].ToString());
            }
            if (dr["AgentState"] != null)
            {
                sm.AgentState = StringHelper.isNumber_int(dr["AgentState"].ToString());
            }
            if (dr["UserState"] != null)
            {
                sm.UserState = StringHelper.isNumber_int(dr["UserState"].ToString());
            }
            if (dr["Addtime"] != null)
            {
                // Addtime stays as text, in whatever form ToString gives for the stored value.
                sm.Addtime = dr["Addtime"].ToString();
            }
            return sm;
        }

        /// <summary>
        /// The id is formatted into the text, e.g. 7 gives "Select * from SaleNumber Where id=7".
        /// There is no Top 1, so if several rows matched the last one would win. No match gives a
        /// blank model, and query errors reach the caller.
        /// </summary>
        public Model.SaleNumber_Model GetModel(int id)
        {
            SaleNumber_Model n = new SaleNumber_Model();
            db d = new db();
            DataTable dt = d.GetSql_DataTable("Select * from SaleNumber Where id=" + id);
            foreach (DataRow dr in dt.Rows)
            {
                n = GetModel(dr);
            }
            return n;
        }

        /// <summary>
        /// Returns how many rows already have this SaleType and Number, e.g. 0 when the pair is new
        /// and 1 when one copy exists. Any exception gives -1, so callers must treat a negative
        /// value as a failure and not as "absent".
        /// </summary>
        public int NumberIsTrue(Model.SaleNumber_Model model)
        {
            int num = 0;
            db d = new db();
            try
            {

                db.ParameterArry[] p = new db.ParameterArry[2];
                p[0].dbType = SqlDbType.Int;
                p[0].objValue = model.SaleType;
                p[0].parName = "@SaleType";

                p[1].dbType = SqlDbType.VarChar;
                p[1].objValue = model.Number;
                p[1].parName = "@Number";

                string sql = "Select Count(id) From SaleNumber where SaleType=@SaleType and Number=@Number";
                // The value from GetOneFile goes through Convert.ToInt32, so it must be a number
                // or a numeric string.
                num = Convert.ToInt32(d.GetOneFile(sql, p));
            }
            catch
            {
                num = -1;
            }
            finally
            {
                d.close();
            }
            return num;
        }

        /// <summary>
        /// filter is appended after "where id&lt;&gt;0 ", so it must start with a connector, e.g. "
        /// and SaleType=1 order by id desc". An empty filter returns every row with a nonzero id,
        /// and errors give an empty table.
        /// </summary>
        public DataTable GetDataTable(string filter)
        {
            db d = new db();
            DataTable dt = new DataTable();
            try
            {
                dt = d.GetSql_DataTable("Select  * from SaleNumber where id<>0 " + filter);
            }
            catch (Exception ex)
            {
                CustomException c = new CustomException(ex);
            }
            finally
            {
                d.close();
            }
            return dt;
        }

        /// <summary>
        /// Runs the same query as GetDataTable; only the filter passed in makes its result differ.
        /// </summary>
        public DataTable GetNetMuIdDataTable(string filter)
        {
            db d = new db();
            DataTable dt = new DataTable();
            try
            {
                dt = d.GetSql_DataTable("Select  * from SaleNumber where id<>0 " + filter);
            }
            catch (Exception ex)
            {
                CustomException c = new CustomException(ex);
            }
            finally
            {
                d.close();
            }
            return dt;

        }

        /// <summary>
        /// The same query once more, so the filter rules of GetDataTable apply unchanged.
        /// </summary>
        public DataTable GetAncestralHallIdDataTable(string filter)
        {
            db d = new db();
            DataTable dt = new DataTable();
            try
            {
                dt = d.GetSql_DataTable("Select  * from SaleNumber where id<>0 " + filter);
            }
            catch (Exception ex)
            {
                CustomException c = new CustomException(ex);
            }
            finally
            {
                d.close();
            }
            return dt;
        }
        #endregion
    }
}
