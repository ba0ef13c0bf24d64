/*
 * Reads and updates memorial_Type rows through fresh db instances. GetDataTable always selects
 * rows whose ID is not 0 and appends the caller's filter text, Update rewrites the editable
 * columns of one row by Id, and GetModel maps a row to Memorial_Type_Model. Exceptions in the two
 * database methods are passed to a new CustomException and not rethrown, so callers see an empty
 * table or -1 instead.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BrabeNix.Common;
using BrabeNix.Config;
using BrabeNix.Model;
using BrabeNix.IDAL;

namespace BrabeNix.SQLServerDAL
{
    /// <summary>
    /// 英雄列表DAL
    /// </summary>
    public class Memorial_Type_DAL : IMemorial_Type
    {
       
        /// <summary>
        /// dt集合
        /// </summary>
        /// <param name="filter">filter</param>
        public DataTable GetDataTable(string filter)
        {
            DataTable dt = new DataTable();
            db hdb = new db();
            try
            {
                // filter is appended directly after "Where ID<>0 ", so it must start with and, or,
                // or order by, for example "and TypeInt=1 order by OrderId". An empty filter
                // returns every row except ID 0.
                dt = hdb.GetSql_DataTable("Select * from memorial_Type Where ID<>0 " + filter);
            }
            catch (Exception e)
            {
                // The CustomException is created and then dropped, and dt keeps the empty table
                // from above, so a failed query looks the same as a query with no rows.
                CustomException msgerr = new CustomException(e);
            }
            finally
            {
                hdb.close();
            }
            return dt;
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="model">修改</param>
        public int Update(BrabeNix.Model.Memorial_Type_Model model)
        {
            // Returns ExcSql's result, or -1 after any exception.
            int error = 0;
            db hdb = new db();
            // Only OrderId, TypeName, TypePoint and Readme are set by the update; Addtime and
            // TypeInt keep their stored values.
            db.ParameterArry[] pArry = new db.ParameterArry[5];
            pArry[0].dbType = SqlDbType.Int;
            pArry[0].objValue = model.Id;
            pArry[0].parName = "@Id";
            pArry[1].dbType = SqlDbType.VarChar;
            pArry[1].objValue = model.TypeName;
            pArry[1].parName = "@TypeName";
            pArry[2].dbType = SqlDbType.VarChar;
            pArry[2].objValue = model.TypePoint;
            pArry[2].parName = "@TypePoint";
            pArry[3].dbType = SqlDbType.VarChar;
            pArry[3].objValue = model.Readme;
            pArry[3].parName = "@Readme";
            pArry[4].dbType = SqlDbType.Int;
            pArry[4].objValue = model.OrderId;
            pArry[4].parName = "@OrderId";
            try
            {
                error = hdb.ExcSql("Update memorial_Type Set  OrderId=@OrderId, TypeName=@TypeName,TypePoint=@TypePoint,Readme=@Readme where id=@Id", pArry);
            }
            catch (Exception e)
            {
                CustomException msgerr = new CustomException(e);
                error = -1;
            }
            finally
            {
                // Runs on both the success and failure paths.
                hdb.close();
            }
            return error;
        }
        /// <summary>
        /// 获得model
        /// </summary>
        /// <param name="dr">dr</param>
        public BrabeNix.Model.Memorial_Type_Model GetModel(DataRow dr)
        {
            // Id, OrderId and TypeInt go through StringHelper.isNumber_int. Addtime uses
            // Convert.ToDateTime and needs a non-NULL value, because a DBNull passes the != null
            // check and turns into an empty string.
            BrabeNix.Model.Memorial_Type_Model model = new BrabeNix.Model.Memorial_Type_Model();
            if (dr["Id"] != null)
            {
                model.Id = Common.StringHelper.isNumber_int(dr["Id"].ToString());
            }
            if (dr["TypeName"] != null)
            {
                model.TypeName = dr["TypeName"].ToString();
            }
            if (dr["TypePoint"] != null)
            {
                model.TypePoint = dr["TypePoint"].ToString();
            }
            if (dr["Readme"] != null)
            {
                model.Readme = dr["Readme"].ToString();
            }
            if (dr["Addtime"] != null)
            {
                model.Addtime = Convert.ToDateTime(dr["Addtime"].ToString());
            }
            if (dr["OrderId"] != null)
            {
                model.OrderId = Common.StringHelper.isNumber_int(dr["OrderId"].ToString());
            }
            if (dr["TypeInt"] != null)
            {
                model.TypeInt = Common.StringHelper.isNumber_int(dr["TypeInt"].ToString());
            }
            return model;
        }
    }
}
