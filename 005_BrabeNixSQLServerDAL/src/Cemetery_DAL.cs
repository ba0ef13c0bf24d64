using System;
using System.Linq;
using System.Data;
using BrabeNixCommon =BrabeNix.Common;
namespace BrabeNix.SQLServerDAL
{
    public class Cemetery_DAL:IDAL.ICemetery
    {
        #region ICemetery 成员

        public int Add(Model.Cemetery_Model md)
        {
            int Result = 0;
            db.ParameterArry[] md2 = new db.ParameterArry[11];
            md2[0].dbType = SqlDbType.VarChar;
            md2[0].objValue = md.Numid;
            md2[0].parName = "@Numid";
           
            md2[1].dbType = SqlDbType.VarChar;
            md2[1].objValue =md.Names;
            md2[1].parName = "@Names";

            md2[2].dbType =SqlDbType.Int;
            md2[2].objValue =md.Province;
            md2[2].parName="@province";

            md2[3].dbType = SqlDbType.Int;
            md2[3].objValue = md.City;
            md2[3].parName = "@city";

           
            md2[4].dbType = SqlDbType.Int;
            md2[4].objValue=md.CreateId;
            md2[4].parName = "@CreateId";

            md2[5].dbType = SqlDbType.Int;
            md2[5].objValue = md.TempleId;
            md2[5].parName = "@TempleId";

            md2[6].dbType = SqlDbType.Int;
            md2[6].objValue = md.Ischeck;
            md2[6].parName ="@Ischeck";


            md2[7].dbType = SqlDbType.Int;
            md2[7].objValue = md.MusicId;
            md2[7].parName = "@MusicId";

            md2[8].dbType = SqlDbType.Int;
            md2[8].objValue = md.IsCommend;
            md2[8].parName = "@IsCommend";

            md2[9].dbType = SqlDbType.Int;
            md2[9].objValue = md.Isdel;
            md2[9].parName = "@Isdel";

            md2[10].dbType = SqlDbType.DateTime;
            md2[10].objValue = md.Addtime;
            md2[10].parName = "@Addtime";

            string sql = "Insert into Cemetery(Numid,names,province,city,CreateId,TempleId,Ischeck,MusicId,IsCommend,Isdel,Addtime)";
            sql += " values(@Numid,@names,@province,@city,@CreateId,@TempleId,@Ischeck,@MusicId,@IsCommend,0,@Addtime)";

            db db0 = new db();
            try
            {
                Result = db0.ExcSql(sql, md2);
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

        public BrabeNix.Model.Cemetery_Model GetModel(System.Data.DataRow dr)
        {
            Model.Cemetery_Model md0 = new Model.Cemetery_Model();
            //判断数据行是否为null
            if (dr["id"] != null) md0.Id = BrabeNixCommon.StringHelper.isNumber_int(dr["id"].ToString());
            if (dr["Numid"] != null) md0.Numid = dr["Numid"].ToString();
            if (dr["names"] != null) md0.Names = dr["names"].ToString();
            if (dr["province"] != null) md0.Province = BrabeNixCommon.StringHelper.isNumber_int(dr["province"].ToString());
            if (dr["city"] != null) md0.City =BrabeNixCommon.StringHelper.isNumber_int(dr["city"].ToString());
            if (dr["CreateId"] != null) md0.CreateId = BrabeNixCommon.StringHelper.isNumber_int(dr["CreateId"].ToString());
            if (dr["TempleId"] != null) md0.TempleId = BrabeNixCommon.StringHelper.isNumber_int(dr["TempleId"].ToString());
            if (dr["Ischeck"] != null) md0.Ischeck = BrabeNixCommon.StringHelper.isNumber_int(dr["Ischeck"].ToString());
            if (dr["MusicId"] != null) md0.MusicId = BrabeNixCommon.StringHelper.isNumber_int(dr["MusicId"].ToString());
            if (dr["IsCommend"] != null) md0.IsCommend = BrabeNixCommon.StringHelper.isNumber_int(dr["IsCommend"].ToString());
            if (dr["Isdel"] != null) md0.Isdel = BrabeNixCommon.StringHelper.isNumber_int(dr["Isdel"].ToString());
            if (dr["Addtime"] != null) md0.Addtime = BrabeNixCommon.StringHelper.isDatetime(dr["Addtime"].ToString());
            if (dr["hot"] != null) md0.Hot = BrabeNixCommon.StringHelper.isNumber_int(dr["hot"].ToString());
            return md0;
        }

        public DataTable GetDataTable(string filter)
        {
            DataTable dt = new DataTable("Cemetery_Dt");
            string str = "";
            db db0 = new db();
            if (filter.Trim() != "") 
            {
                str = " Where " + filter;
            }
            
            dt=db0.GetSql_DataTable("Select * from Cemetery "+str);
            return dt;
        }

        public int delete(string filter)
        {
            int Result = 0;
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

        public void filterUpdate(string Upfilter, string filter)
        {
            db db1 = new db();
            if ((filter ?? "") != "") { filter = "  where "+filter; }
            db1.Execute_Noget("update Cemetery Set " + Upfilter + " "+filter);
        }
        #endregion
        #region 设置背景音乐
        public int SetMusic(int Id, int MusicId)
        {
            string sql = "update Cemetery set MusicId=@MusicId where Id=@ID";
            int Result = 0;
            db.ParameterArry[] db1 = new db.ParameterArry[2];
            db1[0].dbType = SqlDbType.Int;
            db1[0].parName = "@MusicId";
            db1[0].objValue = MusicId;
            db1[1].dbType = SqlDbType.Int;
            db1[1].parName = "@ID";
            db1[1].objValue = Id;

            db db0 = new db();
            Result = db0.ExcSql(sql, db1);
            return Result;
        }
        #endregion

        #endregion
    }
}
