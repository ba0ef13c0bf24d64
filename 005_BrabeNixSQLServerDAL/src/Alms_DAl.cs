/*
 * Reads and writes rows of the Alms table, converting between DataRow and Alms_Model and building
 * SQL text that is handed to db for execution. ItemsParamer packs a model into a fixed-order
 * parameter array that Add uses for its insert. GetDataTable, Delete and setPay take a
 * caller-written filter and place it verbatim after WHERE. Each method creates its own db
 * instance, so no state is shared between calls.
 */
using System;
using System.Linq;
using System.Data;
using BrabeNix.IDAL;
using BrabeNix.Model;
using BrabeNix.Common;

namespace BrabeNix.SQLServerDAL
{
    class Alms_DAl : IAlms
    {
        /// <summary>
        /// Positions are fixed, and Add overwrites entry 6 by index, so inserting or reordering
        /// entries shifts which parameter Add replaces. The elements are written field by field
        /// without being constructed first.
        /// </summary>
        private db.ParameterArry[] ItemsParamer(Alms_Model md)
        {
            db.ParameterArry[] pras = new db.ParameterArry[12];
            pras[0].dbType = SqlDbType.Int;
            pras[0].objValue = md.Id;
            pras[0].parName = "@id";
            pras[1].dbType = SqlDbType.DateTime;
            pras[1].objValue = StringHelper.isDatetime(md.Addtime); ;
            pras[1].parName = "@Addtime";
            pras[2].dbType = SqlDbType.Money;
            pras[2].objValue = md.Almsmoney;
            pras[2].parName = "@Almsmoney";
            pras[3].dbType = SqlDbType.Int;
            pras[3].objValue = md.AmsType;
            pras[3].parName = "@AmsType";
            pras[4].dbType = SqlDbType.VarChar;
            pras[4].objValue = md.ChannelId;
            pras[4].parName = "@ChannelId";
            pras[5].dbType = SqlDbType.VarChar;
            pras[5].objValue = md.Email;
            pras[5].parName = "@Email";
            pras[6].dbType = SqlDbType.VarChar;
            pras[6].objValue = md.NetIP;
            pras[6].parName = "@NetIP";
            pras[7].dbType = SqlDbType.VarChar;
            pras[7].objValue = md.Readme;
            pras[7].parName = "@Readme";
            pras[8].dbType = SqlDbType.VarChar;
            pras[8].objValue = md.TrueName;
            pras[8].parName = "@TrueName";
            pras[9].dbType = SqlDbType.Int;
            pras[9].objValue = md.TypeId;
            pras[9].parName = "@TypeId";
            pras[10].dbType = SqlDbType.Int;
            pras[10].objValue = md.UserId;
            pras[10].parName = "@UserId";
            pras[11].dbType = SqlDbType.Int;
            pras[11].objValue = md.State;
            pras[11].parName = "@State";
            return pras;
        }
        /// <summary>
        /// 获取Dt
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public System.Data.DataTable GetDataTable(string filter)
        {
            DataTable dtResult = new DataTable();
            db db = new db();
            // A null or empty filter selects the whole table. A filter such as "state=1" becomes
            // "Select * from Alms  where state=1", with the text pasted in as raw SQL.
            if ((filter ?? "") != "")
            {
                filter = " where " + filter;
            }
            string selStr = "Select * from Alms " + filter;
            dtResult = db.GetSql_DataTable(selStr);
            return dtResult;
        }
        /// <summary>
        /// 根据行生成Model
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public BrabeNix.Model.Alms_Model GetModel(DataRow dr)
        {
            Alms_Model md = new Alms_Model();
            {
                // The check reads "ID" but the value reads "id", which works because DataRow
                // column lookup ignores case when the match is unambiguous. A database NULL comes
                // back as DBNull, not null, so it passes each check and ToString turns it into an
                // empty string.
                if (dr["ID"] != null)
                    md.Id = StringHelper.isNumber_int(dr["id"].ToString());
                if (dr["TrueName"] != null)
                    md.TrueName = dr["TrueName"].ToString();
                if (dr["Email"] != null)
                    md.Email = dr["Email"].ToString();
                if (dr["UserId"] != null)
                    md.UserId = StringHelper.isNumber_int(dr["UserId"].ToString());
                if (dr["NetIP"] != null)
                    md.NetIP = dr["NetIP"].ToString();
                if (dr["ChannelId"] != null)
                    md.ChannelId = dr["ChannelId"].ToString();
                if (dr["TypeId"] != null)
                    md.TypeId = StringHelper.isNumber_int(dr["TypeId"].ToString());
                if (dr["Readme"] != null)
                    md.Readme = dr["Readme"].ToString();

                if (dr["Almsmoney"] != null)
                {
                    try
                    {
                        md.Almsmoney = Convert.ToDouble(dr["Almsmoney"].ToString());
                    }
                    catch
                    {
                        md.Almsmoney = 0;
                    }
                }
                if (dr["AmsType"] != null)
                    md.AmsType = StringHelper.isNumber_int(dr["AmsType"].ToString());
                if (dr["AddTime"] != null)
                    md.Addtime = dr["AddTime"].ToString();
                if (dr["state"] != null)
                    md.State = StringHelper.isNumber_int(dr["state"].ToString());
            }
            return md;
        }
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public int Add(BrabeNix.Model.Alms_Model md)
        {
            // Stays -1 if anything in the try throws; otherwise it holds whatever db.ExcSql
            // returns.
            int outID = 0;
            db db = new db();
            db.ParameterArry[] pras = ItemsParamer(md);
            try
            {
                // The NetIP value from the model is replaced with the result of StringHelper.Ip(),
                // so the caller cannot choose it.
                pras[6].objValue = StringHelper.Ip();
                // Only ten columns are inserted, so the @id and @Addtime entries built by
                // ItemsParamer are passed but never referenced.
                string sqlStr = "Insert into Alms(TrueName,Email,UserId,NetIP,ChannelId,TypeId,Readme,Almsmoney,AmsType,state)";
                sqlStr += " values(@TrueName,@Email,@UserId,@NetIP,@ChannelId,@TypeId,@Readme,@Almsmoney,@AmsType,@state)";
                outID = db.ExcSql(sqlStr, pras);
            }
            catch
            {
                outID = -1;
            }
            return outID;
        }
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public int Delete(string filter)
        {
            // The filter is inserted as the whole WHERE clause. Unlike Add, there is no catch
            // here, so database exceptions reach the caller.
            string sqlStr = "delete from Alms where {0}";
            sqlStr = string.Format(sqlStr, filter);
            db db = new db();
            int outID = 0;
            outID = db.ExcSql(sqlStr);
            return outID;
        }

        /// <summary>
        /// Writes isPay into the state column of the matching rows. For example, setPay(1, "id=5")
        /// runs "update Alms set state=1  where id=5". Exceptions are not caught.
        /// </summary>
        public int setPay(int isPay, string filter)
        {
            string sqlStr = "update Alms set state={0}  where {1}";
            sqlStr = string.Format(sqlStr, isPay, filter);
            db db = new db();
            int outID = 0;
            outID = db.ExcSql(sqlStr);
            return outID;

        }
    }
}
