/*
 * Maps rows of the Cemetery table to and from Cemetery_Model and runs its inserts, reads, deletes
 * and single-column updates against SQL Server through the db helper. Add and the Set methods send
 * values as typed parameters built into db.ParameterArry arrays. GetDataTable, delete and
 * filterUpdate splice caller-supplied condition text straight into the SQL. GetModel turns one row
 * returned by GetDataTable into a model. Each method creates its own db instance. Add and delete
 * close it in a finally block and report failures through negative return codes, while the other
 * methods let exceptions reach the caller.
 */
using System;
using System.Linq;
using System.Data;
using BrabeNixCommon =BrabeNix.Common;
namespace BrabeNix.SQLServerDAL
{
    public class Cemetery_DAL:IDAL.ICemetery
    {
        #region ICemetery 成员

        /// <summary>
        /// Binds eleven parameters, in the same order as the insert's column list, and inserts one
        /// row. Returns ExcSql's result, or -1 if the call throws.
        /// </summary>
        public int Add(Model.Cemetery_Model md)
        {
            int Result = 0;
            // The array length must equal the number of slots filled below, so adding a column
            // means growing this size as well as adding both the SQL name and the value.
            db.ParameterArry[] ps = new db.ParameterArry[11];
            ps[0].dbType = SqlDbType.VarChar;
            ps[0].objValue = md.Numid;
            ps[0].parName = "@Numid";
           
            ps[1].dbType = SqlDbType.VarChar;
            ps[1].objValue =md.Names;
            ps[1].parName = "@Names";

            ps[2].dbType =SqlDbType.Int;
            ps[2].objValue =md.Province;
            ps[2].parName="@province";

            ps[3].dbType = SqlDbType.Int;
            ps[3].objValue = md.City;
            ps[3].parName = "@city";

           
            ps[4].dbType = SqlDbType.Int;
            ps[4].objValue=md.CreateId;
            ps[4].parName = "@CreateId";

            ps[5].dbType = SqlDbType.Int;
            ps[5].objValue = md.TempleId;
            ps[5].parName = "@TempleId";

            ps[6].dbType = SqlDbType.Int;
            ps[6].objValue = md.Ischeck;
            ps[6].parName ="@Ischeck";


            ps[7].dbType = SqlDbType.Int;
            ps[7].objValue = md.MusicId;
            ps[7].parName = "@MusicId";

            ps[8].dbType = SqlDbType.Int;
            ps[8].objValue = md.IsCommend;
            ps[8].parName = "@IsCommend";

            ps[9].dbType = SqlDbType.Int;
            ps[9].objValue = md.Isdel;
            ps[9].parName = "@Isdel";

            ps[10].dbType = SqlDbType.DateTime;
            ps[10].objValue = md.Addtime;
            ps[10].parName = "@Addtime";

            string sql = "Insert into Cemetery(Numid,names,province,city,CreateId,TempleId,Ischeck,MusicId,IsCommend,Isdel,Addtime)";
            // The Isdel column is written as the literal 0 rather than from @Isdel, so a new row
            // starts with Isdel 0 whatever md.Isdel holds.
            sql += " values(@Numid,@names,@province,@city,@CreateId,@TempleId,@Ischeck,@MusicId,@IsCommend,0,@Addtime)";

            db db0 = new db();
            try
            {
                Result = db0.ExcSql(sql, ps);
            }
            catch
            {
                // Any failure, from the connection to a constraint error, is reported to the
                // caller as -1 instead of an exception.
                Result = -1;
            }
            finally
            {
             // Runs on both the success and the failure path, so the connection is released either
             // way.
             db0.close();   
            }
            return Result;
        }

        /// <summary>
        /// Copies one Cemetery row into a new model. The row must contain every column read here,
        /// including hot, which Add never sets; a missing column makes the DataRow indexer throw.
        /// </summary>
        public BrabeNix.Model.Cemetery_Model GetModel(System.Data.DataRow dr)
        {
            Model.Cemetery_Model md = new Model.Cemetery_Model();
            //判断数据行是否为null
            if (dr["id"] != null) md.Id = BrabeNixCommon.StringHelper.isNumber_int(dr["id"].ToString());
            if (dr["Numid"] != null) md.Numid = dr["Numid"].ToString();
            if (dr["names"] != null) md.Names = dr["names"].ToString();
            // Numeric columns are turned into text and then converted by
            // StringHelper.isNumber_int, while Numid and names stay as text.
            if (dr["province"] != null) md.Province = BrabeNixCommon.StringHelper.isNumber_int(dr["province"].ToString());
            if (dr["city"] != null) md.City =BrabeNixCommon.StringHelper.isNumber_int(dr["city"].ToString());
            if (dr["CreateId"] != null) md.CreateId = BrabeNixCommon.StringHelper.isNumber_int(dr["CreateId"].ToString());
            if (dr["TempleId"] != null) md.TempleId = BrabeNixCommon.StringHelper.isNumber_int(dr["TempleId"].ToString());
            if (dr["Ischeck"] != null) md.Ischeck = BrabeNixCommon.StringHelper.isNumber_int(dr["Ischeck"].ToString());
            if (dr["MusicId"] != null) md.MusicId = BrabeNixCommon.StringHelper.isNumber_int(dr["MusicId"].ToString());
            if (dr["IsCommend"] != null) md.IsCommend = BrabeNixCommon.StringHelper.isNumber_int(dr["IsCommend"].ToString());
            if (dr["Isdel"] != null) md.Isdel = BrabeNixCommon.StringHelper.isNumber_int(dr["Isdel"].ToString());
            // Addtime is parsed back from its string form by StringHelper.isDatetime rather than
            // cast directly.
            if (dr["Addtime"] != null) md.Addtime = BrabeNixCommon.StringHelper.isDatetime(dr["Addtime"].ToString());
            if (dr["hot"] != null) md.Hot = BrabeNixCommon.StringHelper.isNumber_int(dr["hot"].ToString());
            return md;
        }

        /// <summary>
        /// Returns every Cemetery row when filter is blank, otherwise only the rows matching it.
        /// filter is raw SQL condition text and must not be null, because Trim is called on it.
        /// </summary>
        public DataTable GetDataTable(string filter)
        {
            DataTable dt = new DataTable("Cemetery_Dt");
            string str = "";
            db db0 = new db();
            if (filter.Trim() != "") 
            {
                // For example, the filter "Isdel=0" yields the query Select * from Cemetery  Where
                // Isdel=0.
                str = " Where " + filter;
            }
            
            dt=db0.GetSql_DataTable("Select * from Cemetery "+str);
            return dt;
        }

        public int delete(string filter)
        {
            int Result = 0;
            // A blank filter returns -2 without touching the database, so this method cannot empty
            // the whole table. A null filter throws from Trim.
            if (filter.Trim() == "") return -2;
            db db0 = new db();
            try
            {
                Result = db0.ExcSql("delete From Cemetery where " + filter);
            }
            catch
            {
                Result = -1;
            }
            finally
            {
                db0.close();
            }
            return Result;
        }
        #region 2014.9.21 日新增 设置推荐
        /// <summary>
        /// Writes CancleOrIntro into IsCommend for the row with the given id and returns ExcSql's
        /// result. Unlike Add, exceptions are not caught here.
        /// </summary>
        public int SetIntro(int Id, int CancleOrIntro)
        {
            int result = 0;
            string sql = "update Cemetery set IsCommend=@IsCommend where id=@id";
            db.ParameterArry[] ps = new db.ParameterArry[2];
            ps[0].dbType = SqlDbType.Int;
            ps[0].parName = "@IsCommend";
            ps[0].objValue = CancleOrIntro;
            ps[1].dbType = SqlDbType.Int;
            ps[1].parName = "@id";
            ps[1].objValue = Id;
            db db0 = new db();
            result = db0.ExcSql(sql, ps);
            return result;
        }

        /// <summary>
        /// Follows the same pattern as SetIntro but targets Ischeck. CancleOrIntro is stored as
        /// given, so the caller decides which values mean checked.
        /// </summary>
        public int SetCheck(int Id, int CancleOrIntro)
        {
            int result = 0;
            string sql = "update Cemetery set Ischeck=@IsCheck where id=@id";
            db.ParameterArry[] ps = new db.ParameterArry[2];
            ps[0].dbType = SqlDbType.Int;
            ps[0].parName = "@IsCheck";
            ps[0].objValue = CancleOrIntro;
            ps[1].dbType = SqlDbType.Int;
            ps[1].parName = "@id";
            ps[1].objValue = Id;
            db db0 = new db();
            result = db0.ExcSql(sql, ps);
            return result;
        }

        /// <summary>
        /// Upfilter is the text after Set, for example "hot=hot+1", and filter is the condition. A
        /// null or empty filter leaves no where clause, so the update then applies to every row.
        /// </summary>
        public void filterUpdate(string Upfilter, string filter)
        {
            db db0 = new db();
            if ((filter ?? "") != "") { filter = "  where "+filter; }
            db0.Execute_Noget("update Cemetery Set " + Upfilter + " "+filter);
        }
        #endregion
        #region 设置背景音乐
        /// <summary>
        /// Stores MusicId for one cemetery, found by id, and returns ExcSql's result without
        /// catching exceptions.
        /// </summary>
        public int SetMusic(int Id, int MusicId)
        {
            string sql = "update Cemetery set MusicId=@MusicId where Id=@ID";
            int Result = 0;
            db.ParameterArry[] ps = new db.ParameterArry[2];
            ps[0].dbType = SqlDbType.Int;
            ps[0].parName = "@MusicId";
            ps[0].objValue = MusicId;
            ps[1].dbType = SqlDbType.Int;
            ps[1].parName = "@ID";
            ps[1].objValue = Id;

            db db0 = new db();
            Result = db0.ExcSql(sql, ps);
            return Result;
        }
        #endregion

        #endregion
    }
}
