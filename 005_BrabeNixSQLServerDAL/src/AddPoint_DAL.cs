/*
 * Reads and writes rows of the AddPoint table through the db helper. Add maps an AddPoint_Model
 * onto eight named parameters and inserts one row, Del removes a row by id, and GetModel(int)
 * fetches one row and passes it to GetModel(DataRow), which copies each column onto a new model.
 * The methods that touch the database each create their own db instance.
 */
using System;
using System.Data;
using BrabeNix.Enumerations;
using BrabeNix.Common;
using BrabeNix.IDAL;
using BrabeNix.Model;
using BrabeNix.Config;
namespace BrabeNix.SQLServerDAL
{
    public class AddPoint_DAL : IAddPoint
    {
        #region IAddPoint 成员

        public int Add(Model.AddPoint_Model model)
        {
            // Stays -1 if the insert throws, so callers can tell a failure apart from the result
            // ExcSql reports.
            int n = -1;
            // One slot per placeholder in the insert below; each parName must match a placeholder
            // name in the SQL text.
            db.ParameterArry[] p = new db.ParameterArry[8];

            p[0].dbType = SqlDbType.VarChar;
            p[0].objValue = model.CardNum;
            p[0].parName = "@CardNum";

            p[1].dbType = SqlDbType.VarChar;
            p[1].objValue = model.CardPwd;
            p[1].parName = "@CardPwd";

            p[2].dbType = SqlDbType.VarChar;
            p[2].objValue = model.MemberPrice;
            p[2].parName = "@MemberPrice";

            p[3].dbType = SqlDbType.Int;
            p[3].objValue = model.UseType;
            p[3].parName = "@UseType";

            p[4].dbType = SqlDbType.Decimal;
            p[4].objValue = model.AgentPrice;
            p[4].parName = "@AgentPrice";

            p[5].dbType = SqlDbType.Int;
            p[5].objValue = model.Point;
            p[5].parName = "@Point";

            p[6].dbType = SqlDbType.Int;
            p[6].objValue = model.State;
            p[6].parName = "@State";

            p[7].dbType = SqlDbType.Int;
            p[7].objValue = model.UseId;
            p[7].parName = "@Useid";

            db d = new db();
            try
            {
                string sql = "Insert into AddPoint(CardNum,CardPwd,MemberPrice,AgentPrice,Point,state,UseType,Useid) values(@CardNum,@CardPwd,@MemberPrice,@AgentPrice,@Point,@state,@UseType,@Useid)";
                // The result of ExcSql is returned as is, and the finally block closes d whether
                // the insert succeeds or throws.
                n = d.ExcSql(sql, p);
            }
            catch (Exception ex)
            {
                n = -1;
                CustomException c = new CustomException(ex);
            }
            finally
            {
                d.close();
            }
            return n;
        }

        public int Del(int id)
        {
            db d = new db();
            // The integer id is formatted straight into the text, e.g. id 42 gives "delete From
            // AddPoint where id=42". Unlike Add there is no catch, so an exception from ExcSql
            // reaches the caller.
            int n = d.ExcSql("delete From AddPoint where id=" + id);
            d.close();
            return n;
        }



        /// <summary>
        /// Copies one AddPoint row onto a new model. Every column named below must exist in the
        /// row's table, because the DataRow indexer throws for an unknown column name, so the row
        /// should come from a select * on AddPoint.
        /// </summary>
        public Model.AddPoint_Model GetModel(DataRow dr)
        {
            Model.AddPoint_Model am = new Model.AddPoint_Model();
            if (dr["id"] != null)
            {
                // Numeric columns go through their text form and StringHelper's parsers rather
                // than direct casts.
                am.Id = StringHelper.isNumber_int(dr["id"].ToString());
            }
            if (dr["CardNum"] != null)
            {
                am.CardNum = dr["CardNum"].ToString();
            }
            if (dr["CardPwd"] != null)
            {
                am.CardPwd = dr["CardPwd"].ToString();
            }
            if (dr["MemberPrice"] != null)
            {
                am.MemberPrice = StringHelper.isNumber_decimal(dr["MemberPrice"].ToString());
            }
            if (dr["AgentPrice"] != null)
            {
                am.AgentPrice = StringHelper.isNumber_decimal(dr["AgentPrice"].ToString());
            }
            if (dr["Point"] != null)
            {
                am.Point = StringHelper.isNumber_int(dr["Point"].ToString());
            }
            if (dr["state"] != null)
            {
                am.State = StringHelper.isNumber_int(dr["state"].ToString());
            }
            if (dr["UseType"] != null)
            {
                am.UseType = StringHelper.isNumber_int(dr["UseType"].ToString());
            }
            if (dr["Useid"] != null)
            {
                am.UseId = StringHelper.isNumber_int(dr["Useid"].ToString());
            }
            if (dr["UseTime"] != null)
            {
                // UseTime and Addtime stay as text, in whatever form ToString gives for the stored
                // value.
                am.UseTime = dr["UseTime"].ToString();
            }
            if (dr["Addtime"] != null)
            {
                am.AddTime = dr["Addtime"].ToString();
            }
            return am;
        }

        /// <summary>
        /// Returns a blank model, not null, when no row has this id or the query throws; Top 1
        /// means the loop runs at most once.
        /// </summary>
        public Model.AddPoint_Model GetModel(int id)
        {
            db d = new db();
            AddPoint_Model a = new AddPoint_Model();
            try
            {
                DataTable dt = d.GetSql_DataTable("Select Top 1 * From AddPoint where id=" + id);
                foreach (DataRow dr in dt.Rows)
                {
                    a = GetModel(dr);
                }
            }
            catch (Exception ex)
            {
                CustomException c = new CustomException(ex);
            }
            finally
            {
                d.close();
            }
            return a;
        }

        #endregion
    }
}
