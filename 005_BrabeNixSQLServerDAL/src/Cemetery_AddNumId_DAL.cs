/*
 * Reads and writes rows of the Cemetery_AddNumId table. Each row ties a Numid to a cemetery name
 * and id, a temple id, an X/Y position, an add time, a network address and a user id. Add binds
 * its values through param, and GetData calls GetDataTable and maps every row with GetModel.
 * Delete forwards to delete, while Update and delete take raw SQL fragments. Failures are caught
 * inside each method: the write methods return -1 and GetDataTable returns an empty table.
 */
using System.Collections.Generic;
using BrabeNix.Model;
using BrabeNix.IDAL;
using BrabeNix.Common;
using System.Data.SqlClient;
using System.Data;

namespace BrabeNix.SQLServerDAL
{
    /// <summary>
    /// 根据地理位置设置墓葬(IP设置墓碑)
    /// </summary>
    public class Cemetery_AddNumId_DAL : ICemetery_AddNumId
    {
        private db.ParameterArry[] par = new db.ParameterArry[9];

        /// <summary>
        /// 构造函数
        /// </summary>
        public Cemetery_AddNumId_DAL()
        {
        }
        #region 参数
        /// <summary>
        /// 参数
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public db.ParameterArry[] param(Cemetery_AddNumId_Model md)
        {
            // Builds all ten parameters from the model, including @id and @Addtime, in a fixed
            // order. Add's insert text names only the other eight, so Id and Addtime are not
            // written by it.
            db.ParameterArry[] par = new db.ParameterArry[10];
            par[0].dbType = System.Data.SqlDbType.Int;
            par[0].objValue = md.Id;
            par[0].parName = "@id";

            par[1].dbType = System.Data.SqlDbType.VarChar;
            par[1].objValue = md.NumId;
            par[1].parName = "@Numid";

            par[2].dbType = System.Data.SqlDbType.VarChar;
            par[2].objValue = md.CemeteryNames;
            par[2].parName = "@CemeteryNames";

            par[3].dbType = System.Data.SqlDbType.Int;
            par[3].objValue = md.CemeteryId;
            par[3].parName = "@CemeteryId";

            par[4].dbType = System.Data.SqlDbType.Int;
            par[4].objValue = md.TempleId;
            par[4].parName = "@TempleId";

            par[5].dbType = System.Data.SqlDbType.Int;
            par[5].objValue = md.PositionX;
            par[5].parName = "@positionX";

            par[6].dbType = System.Data.SqlDbType.Int;
            par[6].objValue = md.PositionY;
            par[6].parName = "@positionY";

            par[7].dbType = System.Data.SqlDbType.VarChar;
            par[7].objValue = md.Addtime;
            par[7].parName = "@Addtime";

            par[8].dbType = System.Data.SqlDbType.VarChar;
            par[8].objValue = md.NetIP;
            par[8].parName = "@NetIP";

            par[9].dbType = System.Data.SqlDbType.Int;
            par[9].objValue = md.UserId;
            par[9].parName = "@UserId";

            return par;
        }
        #endregion

        #region 得到函数
        /// <summary>
        /// Maps one row to a model. A null row yields a blank model. Any exception, such as a
        /// column name missing from the row, makes the method return null instead, so callers like
        /// GetData can receive null entries.
        /// </summary>
        public Cemetery_AddNumId_Model GetModel(DataRow dr)
        {
            Cemetery_AddNumId_Model md = new Cemetery_AddNumId_Model();

            try
            {
                if (dr != null)
                {
                    if (dr["id"] != null)
                    {
                        // Numeric columns go through StringHelper.isNumber_int on their text form.
                        // A database NULL arrives as DBNull.Value, passes the null test and
                        // becomes an empty string first.
                        md.Id = StringHelper.isNumber_int(dr["id"].ToString());
                    }

                    if (dr["Numid"] != null)
                    {
                        md.NumId = dr["Numid"].ToString();
                    }

                    if (dr["CemeteryNames"] != null)
                    {
                        md.CemeteryNames = dr["CemeteryNames"].ToString();
                    }

                    if (dr["CemeteryId"] != null)
                    {
                        md.CemeteryId = StringHelper.isNumber_int(dr["CemeteryId"].ToString());
                    }

                    if (dr["TempleId"] != null)
                    {
                        md.TempleId = StringHelper.isNumber_int(dr["TempleId"].ToString());
                    }

                    if (dr["positionX"] != null)
                    {
                        md.PositionX = StringHelper.isNumber_int(dr["positionX"].ToString());
                    }

                    if (dr["positionY"] != null)
                    {
                        md.PositionY = StringHelper.isNumber_int(dr["positionY"].ToString());
                    }

                    if (dr["Addtime"] != null)
                    {
                        md.Addtime = dr["Addtime"].ToString();
                    }

                    if (dr["NetIP"] != null)
                    {
                        md.NetIP = dr["NetIP"].ToString();
                    }
                    if (dr["UserId"] != null)
                    {
                        md.UserId = StringHelper.isNumber_int(dr["UserId"].ToString());
                    }
                }

            }
            catch
            {
                md = null;
            }
            return md;
        }
        #endregion
        #region 增加一个对象
        /// <summary>
        /// 增加一个对象
        /// </summary>
        public int Add(Cemetery_AddNumId_Model md)
        {
            int Result = 0;
            db.ParameterArry[] par = param(md);
            string strSql = @"Insert into Cemetery_AddNumId(Numid,CemeteryNames,CemeteryId,TempleId,positionX,positionY,NetIP,UserId)
             values(@Numid,@CemeteryNames,@CemeteryId,@TempleId,@positionX,@positionY,@NetIP,@UserId)";

            try
            {
                db obj = new db();

                // Returns whatever ExcSql reports for the insert, or -1 from the catch below.
                Result = obj.ExcSql(strSql, par);
                obj.close();
            }
            catch
            {
                Result = -1;
            }

            return Result;
        }
        #endregion
        #region 删除一个以上的对象
        /// <summary>
        /// 删除一个以上的对象
        /// </summary>
        public int Delete(string filter)
        {
            // Same filter rules as delete, so an empty string removes every row.
            return delete(filter);
        }
        #endregion
        #region 得到对象集
        /// <summary>
        ///  得到对象集
        /// </summary>
        public List<Cemetery_AddNumId_Model> GetData(string filter)
        {
            List<Cemetery_AddNumId_Model> li = new List<Cemetery_AddNumId_Model>();
            DataTable dt = GetDataTable(filter);
            // GetDataTable returns an empty table when the query fails, so this list is then empty
            // rather than an error being raised.
            foreach (DataRow dr in dt.Rows)
            {
                li.Add(GetModel(dr));
            }
            return li;
        }
        #endregion  
        #region 得到数据表
        /// <summary>
        /// 得到数据表
        /// </summary>
        public DataTable GetDataTable(string filter)
        {
            // filter is raw condition text without the word where. For example, "UserId=4 and
            // TempleId=2" gives "Select * from Cemetery_AddNumId  where UserId=4 and TempleId=2";
            // an empty string selects the whole table.
            string strFilter = "";
            if (filter != "")
            {
                strFilter += "  where " + filter;

            }


            db conn = new db();
            DataTable dt = new DataTable();
            // Query errors are swallowed here, leaving the empty DataTable created above as the
            // result.
            try
            {
                dt = conn.GetSql_DataTable("Select * from Cemetery_AddNumId" + strFilter);
            }
            catch
            {


            }
            conn.close();
            return dt;
        }
        #endregion
        #region 更新

        /// <summary>
        /// 更新
        /// </summary>
        public int Update(string Upfilter, string filter)
        {
            // Upfilter is the raw SET list and filter the raw condition. For example,
            // Update("positionX=10,positionY=20", "id=3") runs "update Cemetery_AddNumId Set
            // positionX=10,positionY=20   where id=3". An empty filter applies the SET to every
            // row. Returns ExcSql's result, or -1 on any exception.
            int Result = 0;
            try
            {


                if (filter != "")
                {
                    filter = " where " + filter;
                }
                db obj = new db();
                Result = obj.ExcSql("update Cemetery_AddNumId Set " + Upfilter + "  " + filter);
            }
            catch
            {
                Result = -1;
            }
            return Result;
        }
        #endregion
        #region 删除
        /// <summary>
        /// 删除
        /// </summary>
        public int delete(string filter)
        {
            int Result = 0;
            try
            {
                db obj = new db();
                // An empty filter adds no where clause, so every row in Cemetery_AddNumId is
                // deleted.
                if (filter != "")
                {
                    filter = " where " + filter;
                }
                Result = obj.ExcSql("delete From Cemetery_AddNumId " + filter);
                obj.close();
            }
            catch
            {
                Result = -1;

            }
            return Result;
        }
        #endregion
    }
}
