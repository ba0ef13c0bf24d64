/*
 * Stores and reads rows of the video table through the db helper, passing VideoModel fields as
 * typed VarChar, DateTime and Int parameters. Add inserts by position, so its value list depends
 * on the table's column order. Update rewrites the text columns of one row by id and leaves
 * AddTime and the three trailing columns alone. GetDataTable reads rows using a condition built by
 * the caller. Each call creates a new db instance and lets exceptions reach the caller.
 */
using System;
using System.Linq;
using System.Data;
using BrabeNix.Model;
namespace BrabeNix.SQLServerDAL
{
    public class Video_DAL:IDAL.IVideo
    {
        #region IVideo 成员

        /// <summary>
        /// Stamps model.AddTime with the current time on the caller's own object before binding it,
        /// so the caller can read the stored time afterwards.
        /// </summary>
        public int Add(VideoModel model)
        {
            int result = 0; 
            db.ParameterArry[] ds = new db.ParameterArry[10];
            model.AddTime = DateTime.Now;
            ds[0].dbType = SqlDbType.VarChar;
            ds[0].parName = "@Address1";
            ds[0].objValue = model.Address1;

            ds[1].dbType = SqlDbType.VarChar;
            ds[1].parName = "@Address2";
            ds[1].objValue = model.Address2;

            ds[2].dbType = SqlDbType.VarChar;
            ds[2].parName = "@Address3";
            ds[2].objValue = model.Address3;

            ds[3].dbType = SqlDbType.VarChar;
            ds[3].parName = "@Address4";
            ds[3].objValue = model.Address4;

            ds[4].dbType = SqlDbType.VarChar;
            ds[4].parName = "@Address5";
            ds[4].objValue = model.Address5;

            ds[5].dbType = SqlDbType.VarChar;
            ds[5].parName = "@Description";
            ds[5].objValue = model.Description;

            ds[6].dbType = SqlDbType.VarChar;
            ds[6].parName = "@Pic";
            ds[6].objValue = model.Pic;

            ds[7].dbType = SqlDbType.VarChar;
            ds[7].parName = "@Title";
            ds[7].objValue = model.Title;

            ds[8].dbType = SqlDbType.VarChar;
            ds[8].parName = "@VideoType";
            ds[8].objValue = model.VideoType;

            ds[9].dbType = SqlDbType.DateTime;
            ds[9].parName = "@AddTime";
            ds[9].objValue = model.AddTime;

            // No column list is given, so the values must follow the table's column order exactly:
            // Title through AddTime, then three columns set to 0.
            string sql = "insert into video values (@Title,@Pic,@Address1,@Address2,@Address3,@Address4,@Address5,@VideoType,@Description,@AddTime,0,0,0)";
          
            db db0 = new db();
            result = db0.ExcSql(sql, ds);
            return result;
        }


        /// <summary>
        /// Matches the row by model.Id. Nine text fields are bound plus the Int key, and AddTime is
        /// never changed.
        /// </summary>
        public int Update(Model.VideoModel model)
        {
            int result = 0;
            
            db.ParameterArry[] ds = new db.ParameterArry[10];
          
            ds[0].dbType = SqlDbType.VarChar;
            ds[0].parName = "@Address1";
            ds[0].objValue = model.Address1;

            ds[1].dbType = SqlDbType.VarChar;
            ds[1].parName = "@Address2";
            ds[1].objValue = model.Address2;

            ds[2].dbType = SqlDbType.VarChar;
            ds[2].parName = "@Address3";
            ds[2].objValue = model.Address3;

            ds[3].dbType = SqlDbType.VarChar;
            ds[3].parName = "@Address4";
            ds[3].objValue = model.Address4;

            ds[4].dbType = SqlDbType.VarChar;
            ds[4].parName = "@Address5";
            ds[4].objValue = model.Address5;

            ds[5].dbType = SqlDbType.VarChar;
            ds[5].parName = "@Description";
            ds[5].objValue = model.Description;

            ds[6].dbType = SqlDbType.VarChar;
            ds[6].parName = "@Pic";
            ds[6].objValue = model.Pic;

            ds[7].dbType = SqlDbType.VarChar;
            ds[7].parName = "@Title";
            ds[7].objValue = model.Title;

            ds[8].dbType = SqlDbType.VarChar;
            ds[8].parName = "@VideoType";
            ds[8].objValue = model.VideoType;

            ds[9].dbType = SqlDbType.Int;
            ds[9].parName = "@Id";
            ds[9].objValue = model.Id;

            string sql = "update video set Address1=@Address1,Address2=@Address2,Address3=@Address3,Address4=@Address4,Address5=@Address5,Description=@Description,Pic=@Pic,Title=@Title,VideoType=@VideoType where id=@Id";
           
            db db0 = new db();
            result = db0.ExcSql(sql, ds);
            return result;
        }

        /// <summary>
        /// filter is placed after where with string.Format, so it must be a complete SQL condition
        /// such as "id=5". Unlike Cemetery_DAL.GetDataTable, no blank check is made here.
        /// </summary>
        public DataTable GetDataTable(string filter)
        {
            DataTable dt = new DataTable(); 
            string sql = "select *from video where {0}";
            sql = string.Format(sql, filter);
            db db0 = new db();
            dt = db0.GetSql_DataTable(sql);
            return dt;
        }

        
        #endregion
    }
}
