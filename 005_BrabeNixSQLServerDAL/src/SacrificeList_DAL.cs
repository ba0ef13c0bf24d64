/*
 * Maps SacrificeList rows to and from SacrificeList_Model. Parameter turns a model into a fixed
 * eleven-entry array that Add reads by index, so the two must change together. Reads come as a
 * whole filtered table, one page, or a row count, each building its SQL from a caller's filter
 * text. GetModel turns one returned row into a model. Each call makes its own db instance.
 */
using BrabeNix.IDAL;
using BrabeNix.Model;
using System.Data.SqlClient;
using System.Data;
using BrabeNix.Common;
using System.Web;
namespace BrabeNix.SQLServerDAL
{
    public class SacrificeList_DAL : ISacrificeList
    {

        /// <summary>
        /// Add relies on these positions: 0 id, 1 UserName, 2 TrueName, 3 Content, 4 PhotoId, 5
        /// Addtime, 6 NetIp, 7 channelId, 8 TypeId, 9 classid, 10 UserId; inserting or moving an
        /// entry shifts which name lands in which column.
        /// </summary>
        public db.ParameterArry[] Parameter(SacrificeList_Model model)
        {
            db.ParameterArry[] pr = new db.ParameterArry[] { 
                             new db.ParameterArry(){objValue=model.Id,parName="@id",dbType=SqlDbType.Int},
                             new db.ParameterArry(){objValue=model.UserName,parName="@UserName",dbType=SqlDbType.VarChar},
                             new db.ParameterArry(){objValue=model.TrueName,parName="@TrueName",dbType=SqlDbType.VarChar},
                             new db.ParameterArry(){objValue=model.Content,parName="@Content",dbType=SqlDbType.VarChar},
                             new db.ParameterArry(){objValue=model.PhotoId,parName="@PhotoId",dbType=SqlDbType.Int},
                             new db.ParameterArry(){objValue=model.Addtime,parName="@Addtime",dbType=SqlDbType.VarChar},
                             new db.ParameterArry(){objValue=model.NetIp,parName="@NetIp",dbType=SqlDbType.VarChar},
                             new db.ParameterArry(){objValue=model.ChannelId,parName="@channelId",dbType=SqlDbType.VarChar},
                             new db.ParameterArry(){objValue=model.TypeId,parName="@TypeId",dbType=SqlDbType.Int},
                             new db.ParameterArry(){objValue=model.Classid,parName="@classid",dbType=SqlDbType.Int},
							  new db.ParameterArry(){objValue=model.UserId,parName="@UserId",dbType=SqlDbType.Int}
             
            };

            return pr;
        }


        public int Add(SacrificeList_Model model)
        {
            db.ParameterArry[] parameterArry = Parameter(model);
            db op = new db();
            int result = 0;

            try
            {
                // Id and Addtime are not in the column list, so indices 0 and 5 are skipped in the
                // Format call below, although the whole array is still passed along with the
                // statement.
                string sql = "Insert into SacrificeList(UserName,TrueName,Content,PhotoId,NetIp,channelId,TypeId,classid,UserId) ";
                sql += " values({0},{1},{2},{3},{4},{5},{6},{7},{8})";
                sql = string.Format(sql, parameterArry[1].parName, parameterArry[2].parName, parameterArry[3].parName,
                                       parameterArry[4].parName, parameterArry[6].parName, parameterArry[7].parName,
                                       parameterArry[8].parName, parameterArry[9].parName, parameterArry[10].parName);
                result = op.ExcSql(sql, parameterArry);
            }
            catch
            {
                // Any exception while building or running the insert makes Add return -1; the
                // finally block calls close on success and failure alike.
                result = -1;
            }
            finally
            {
                op.close();
            }
            return result;
        }




        public DataTable GetDataTable(string filter)
        {
            // Only the exact empty string means no condition; "classid=2" becomes " Where
            // classid=2".
            if (filter != "")
            {
                filter = " Where " + filter;
            }
            string strSql = "Select * from SacrificeList " + filter;
            db op = new db();
            DataTable dt = op.GetSql_DataTable(strSql);
            return dt;
        }



        public DataTable GetDataTable(int PageSize, int pageindex, string filter)
        {

            // Pages newest first by id. With PageSize 10 and pageindex 3, the subquery takes the
            // 20 highest matching ids and the outer query returns the next 10; with pageindex 1
            // the subquery is TOP 0, so nothing is skipped. The filter appears in both WHERE
            // clauses and must be a non-empty condition, since "WHERE  and" would not parse.
            string strSql = string.Format(@"SELECT TOP {0} * FROM SacrificeList WHERE {1} and [ID] NOT IN (SELECT TOP {2} [ID] FROM SacrificeList WHERE {1} ORDER BY id DESC ) ORDER BY id DESC ", PageSize, filter, (pageindex - 1) * PageSize);

            db op = new db();
            DataTable dt = op.GetSql_DataTable(strSql);
            op.close();
            op.Dispose();
            return dt;

        }


        /// <summary>
        /// Each column is looked up by name, so the row must carry all eleven names or the DataRow
        /// indexer throws; numeric columns pass through StringHelper.isNumber_int on their string
        /// form.
        /// </summary>
        public SacrificeList_Model GetModel(DataRow dr)
        {
            SacrificeList_Model model = new SacrificeList_Model();
             //ID
            if (dr["ID"] != null)
            {
                model.Id = StringHelper.isNumber_int(dr["id"].ToString());
            }

            //username
            if (dr["UserName"] != null)
            {
                model.UserName = dr["UserName"].ToString();
            }
			//UserId
            if (dr["UserId"] != null)
            {
                model.UserId = StringHelper.isNumber_int(dr["UserId"].ToString());
            }
            //TrueName
            if (dr["TrueName"] != null)
            {
                model.TrueName = dr["TrueName"].ToString();
            }


            //Content
            if (dr["Content"] != null)
            {
                model.Content = dr["Content"].ToString();
            }


            //PhotoId
            if (dr["PhotoId"] != null)
            {
                model.PhotoId = StringHelper.isNumber_int(dr["PhotoId"].ToString());
            }


            //Addtime
            if (dr["Addtime"] != null)
            {
                // Addtime stays text, in whatever form the column value's ToString produces.
                model.Addtime = dr["Addtime"].ToString();
            }



            //NetIp
            if (dr["NetIp"] != null)
            {
                model.NetIp = dr["NetIp"].ToString();
            }


            //channelId
            if (dr["channelId"] != null)
            {
                model.ChannelId = dr["channelId"].ToString();
            }



            //TypeId
            if (dr["TypeId"] != null)
            {
                model.TypeId = StringHelper.isNumber_int(dr["TypeId"].ToString());
            }



            //classid
            if (dr["classid"] != null)
            {
                model.Classid =StringHelper.isNumber_int(dr["classid"].ToString());
            }

            return model;
        }

        /// <summary>
        /// Uses the same filter rule as GetDataTable, where only "" means no condition, and returns
        /// the count.
        /// </summary>
        public int GetReDataRecord(string filter)
        {
            if (filter != "")
            {
                filter = " Where " + filter;
            }
            string strSql = "Select Count(id) from SacrificeList " + filter;
            db op = new db();
            // Count(id) comes back from SQL Server as an int, which this unboxing cast requires;
            // it counts matching rows whose id is not null.
            return (int)op.GetOneFile(strSql);
        }
    }
}
