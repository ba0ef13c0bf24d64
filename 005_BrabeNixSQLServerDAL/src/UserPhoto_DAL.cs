/*
 * Maps UserPhoto rows to UserPhoto_Model objects and writes them back through DbHelper. GetModel
 * converts a DataRow, such as one returned by GetDataTable, into a model by column name. Numeric
 * and date cells pass through StringHelper as text. Add and Update bind typed parameters, while
 * delete, GetDataTable and UpdateCheck build their SQL by concatenation.
 */
using System.Linq;
using BrabeNix.Model;
using System.Data;
using BrabeNix.IDAL;
using BrabeNix.Common;

namespace BrabeNix.SQLServerDAL
{
    public class UserPhoto_DAL : IUserPhoto
    {
        public Model.UserPhoto_Model GetModel(DataRow dr)
        {
            // Columns are looked up by name, and DataTable resolves names case-insensitively, so
            // "ID" and "Id" refer to the same column. Each named column must exist in the row's
            // table, because the DataRow indexer throws for an unknown name.
            UserPhoto_Model md = new UserPhoto_Model();
            if (dr["ID"] != null)
            {
                // The cell is converted to text and then parsed by StringHelper.isNumber_int, so
                // the model receives whatever that helper produces for the text.
                md.Id = StringHelper.isNumber_int(dr["Id"].ToString());
            }
            if (dr["ClassID"] != null)
            {
                md.ClassId = StringHelper.isNumber_int(dr["ClassID"].ToString());
            }
            if (dr["photoName"] != null)
            {
                md.PhotoName = dr["photoName"].ToString();
            }
            if (dr["CreateId"] != null)
            {
                md.CreateId = StringHelper.isNumber_int(dr["CreateId"].ToString());
            }
            if (dr["hits"] != null)
            {
                md.Hits = StringHelper.isNumber_int(dr["hits"].ToString());
            }
            if (dr["Addtime"] != null)
            {
                // Addtime is parsed from its string form by StringHelper.isDatetime rather than
                // read as a DateTime.
                md.Addtime = StringHelper.isDatetime(dr["Addtime"].ToString());
            }
            if (dr["photoUrl"] != null)
            {
                md.PhotoUrl =dr["photoUrl"].ToString() ;
            }
            if (dr["Ischeck"] != null)
            {
                md.IsCheck =StringHelper.isNumber_int( dr["Ischeck"].ToString());
            }
            if (dr["Readme"] != null)
            {
                md.Readme = dr["Readme"].ToString(); ;
            }
            if (dr["isdel"] != null)
            {
                md.IsDel = StringHelper.isNumber_int(dr["isdel"].ToString());
            }
            if (dr["Types"] != null)
            {
                md.Types = StringHelper.isNumber_int(dr["Types"].ToString());
            }
            if (dr["ChannelID"] != null)
            {
                md.ChannelID = StringHelper.isNumber_int(dr["ChannelID"].ToString());
            }
            return md;
        }



        public int Add(Model.UserPhoto_Model md)
        {
            // Add writes eight columns. Id, hits, Addtime and isdel are not in the insert list, so
            // the table supplies their values.
            int tag = -1;
            DbHelper.ParameterArry[] par = new DbHelper.ParameterArry[8];
            par[0].objValue = md.ClassId; par[0].parName = "@ClassID"; par[0].dbType = SqlDbType.Int;
            par[1].objValue = md.PhotoName; par[1].parName = "@photoName"; par[1].dbType = SqlDbType.VarChar;
            par[2].objValue = md.CreateId; par[2].parName = "@CreateId"; par[2].dbType = SqlDbType.Int;
            par[3].objValue = md.PhotoUrl; par[3].parName = "@photoUrl"; par[3].dbType = SqlDbType.VarChar;
            par[4].objValue = md.IsCheck; par[4].parName = "@Ischeck"; par[4].dbType = SqlDbType.Int;
            par[5].objValue = md.Readme; par[5].parName = "@Readme"; par[5].dbType = SqlDbType.Text;
            par[6].objValue = md.Types; par[6].parName = "@Types"; par[6].dbType = SqlDbType.Int;
            par[7].objValue = md.ChannelID; par[7].parName = "@ChannelID"; par[7].dbType = SqlDbType.Int;
            DbHelper db = new DbHelper();
            tag = db.ExcSql("Insert into UserPhoto(ClassID,photoName,CreateId,photoUrl,Ischeck,Readme,Types,ChannelID) values(@ClassID,@photoName,@CreateId,@photoUrl,@Ischeck,@Readme,@Types,@ChannelID)", par);
            return tag;
        }





        public int delete(string filter)
        {
            int flg = -1;
            DbHelper DB = new DbHelper();
            // An empty filter produces no where clause. With an empty filter, delete("") removes
            // every row in UserPhoto.
            if (filter != "")
            {
                filter = " where " + filter;
            }
            string Sql = "delete from UserPhoto  " + filter;
            flg = DB.ExcSql(Sql);
            return flg;

        }
        public DataTable GetDataTable(string filter)
        {
            DbHelper DB = new DbHelper();
            // As in delete, an empty filter returns the whole table, and any other text becomes
            // the where condition.
            if (filter != "")
            {
                filter = " where " + filter;
            }
            return DB.GetSql_DataTable("Select * from  UserPhoto " + filter);
        }

        public int UpdateCheck(Model.UserPhoto_Model md)
        {
            int returnInt = 0;
            DbHelper db = new DbHelper();
            try
            {
                // IsCheck and Id are concatenated into the SQL as integers. For example, IsCheck=1
                // and Id=7 give "Update UserPhoto Set Ischeck=1 where id=7".
                returnInt = db.ExcSql("Update UserPhoto Set Ischeck=" + md.IsCheck + " where id=" + md.Id.ToString());

            }
            catch
            {
                // Any exception is reported as -1, and the finally block still closes the helper.
                returnInt = -1;
            }
            finally
            {
                db.close();
            }

            return returnInt;
        }

        public int Update(UserPhoto_Model md)
        {
            int rst = -1;
            // Update binds six values. CreateId, Types, ChannelID, hits, Addtime and isdel are not
            // in the set list, so their stored values are kept.
            DbHelper.ParameterArry[] par = new DbHelper.ParameterArry[6];
            par[0].objValue = md.ClassId; par[0].parName = "@ClassID"; par[0].dbType = SqlDbType.Int;
            par[1].objValue = md.PhotoName; par[1].parName = "@photoName"; par[1].dbType = SqlDbType.VarChar;
            par[2].objValue = md.Id; par[2].parName = "@ID"; par[2].dbType = SqlDbType.Int;
            par[3].objValue = md.PhotoUrl; par[3].parName = "@photoUrl"; par[3].dbType = SqlDbType.VarChar;
            par[4].objValue = md.IsCheck; par[4].parName = "@Ischeck"; par[4].dbType = SqlDbType.Int;
            par[5].objValue = md.Readme; par[5].parName = "@Readme"; par[5].dbType = SqlDbType.Text;
            DbHelper DB = new DbHelper();
            // There is no catch, so an exception from ExcSql reaches the caller.
            rst = DB.ExcSql("Update UserPhoto Set ClassID=@ClassID,photoName=@photoName,photoUrl=@photoUrl,Ischeck=@Ischeck,Readme=@Readme where id=@ID ", par);
            return rst;
        }
    }
}
