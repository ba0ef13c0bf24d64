/*
 * Data access for HappyPet records: insert, full update, soft delete, single-flag updates, a
 * free-form update and queries, each creating a new db instance per call. The write methods fill
 * db.ParameterArry slots with a name, SQL type and value, then splice those names into the SQL
 * text with string.Format, so the text and the parameter list come from the same array. Deletion
 * only sets IsDel to 1, so getMyCreateHappyPet hides deleted rows while getHappyPetById and
 * GetDatatable still return them unless the caller filters on IsDel. GetModel(DataRow) maps a full
 * row back onto a HappyPetModel.
 */
using System;
using System.Linq;
using System.Data;
using BrabeNix.IDAL;
using BrabeNix.Model;
using BrabeNix.Common;

namespace BrabeNix.SQLServerDAL
{
    public class HappyPet_DAL : IHappyPet
    {
        #region IHappyPet 成员

        public int AddHappyPet(HappyPetModel model)
        {
            // Holds the result of ExcSql. There is no try/catch, so exceptions from the insert
            // reach the caller.
            int result = 0;
            //添加宠物名称数组
            db.ParameterArry[] ParaArry = new db.ParameterArry[11];

            ParaArry[0].dbType = SqlDbType.VarChar;
            ParaArry[0].parName = "@PetName";
            ParaArry[0].objValue = model.PetName;

            ParaArry[1].dbType = SqlDbType.VarChar;
            ParaArry[1].parName = "@PetPhoto";
            ParaArry[1].objValue = model.PetPhoto;

            ParaArry[2].dbType = SqlDbType.Int;
            ParaArry[2].parName = "@CreateId";
            ParaArry[2].objValue = model.CreateId;

            ParaArry[3].dbType = SqlDbType.DateTime;
            ParaArry[3].parName = "@CreateTime";
            ParaArry[3].objValue = model.CreateTime;

            ParaArry[4].dbType = SqlDbType.VarChar;
            ParaArry[4].parName = "@Content";
            ParaArry[4].objValue = model.Content;

            ParaArry[5].dbType = SqlDbType.Int;
            ParaArry[5].parName = "@IsCheck";
            ParaArry[5].objValue = model.IsCheck;

            ParaArry[6].dbType = SqlDbType.Int;
            ParaArry[6].parName = "@IsDel";
            ParaArry[6].objValue = model.IsDel;

            ParaArry[7].dbType = SqlDbType.Int;
            ParaArry[7].parName = "@AcceeCount";
            ParaArry[7].objValue = model.AcceeCount;

            ParaArry[8].dbType = SqlDbType.Int;
            ParaArry[8].parName = "@TempleId";
            ParaArry[8].objValue = model.TempleId;

            ParaArry[9].dbType = SqlDbType.Int;
            ParaArry[9].parName = "@MusicId";
            ParaArry[9].objValue = model.MusicId;

            ParaArry[10].dbType = SqlDbType.Int;
            ParaArry[10].parName = "@IsIntro";
            ParaArry[10].objValue = model.IsIntro;

            // There is no column list, so the eleven values fill the table's insertable columns in
            // table order. Slots 0 to 10 must follow that order and match its count, otherwise
            // values land in the wrong columns or the insert fails.
            string sql = "insert into HappyPet values ({0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10})";
            // string.Format replaces {n} with the name in slot n, e.g. {0} becomes @PetName, so
            // the text reads values (@PetName,@PetPhoto,...,@IsIntro).
            sql = string.Format(sql, ParaArry[0].parName, ParaArry[1].parName, ParaArry[2].parName, ParaArry[3].parName,
                ParaArry[4].parName, ParaArry[5].parName, ParaArry[6].parName, ParaArry[7].parName, ParaArry[8].parName,
                ParaArry[9].parName, ParaArry[10].parName);
            db Db = new db();
            result = Db.ExcSql(sql, ParaArry);
            return result;
        }

        /// <summary>
        /// Overwrites ten columns of the row whose Id equals model.Id. IsIntro is not touched here;
        /// it changes only through SetIntro or filterUpdate.
        /// </summary>
        public int UpdateHappPet(HappyPetModel model)
        {
            int result = 0;
            //添加宠物名称数组
            db.ParameterArry[] ParaArry = new db.ParameterArry[11];

            ParaArry[0].dbType = SqlDbType.VarChar;
            ParaArry[0].parName = "@PetName";
            ParaArry[0].objValue = model.PetName;

            ParaArry[1].dbType = SqlDbType.VarChar;
            ParaArry[1].parName = "@PetPhoto";
            ParaArry[1].objValue = model.PetPhoto;

            ParaArry[2].dbType = SqlDbType.Int;
            ParaArry[2].parName = "@CreateId";
            ParaArry[2].objValue = model.CreateId;

            ParaArry[3].dbType = SqlDbType.DateTime;
            ParaArry[3].parName = "@CreateTime";
            ParaArry[3].objValue = model.CreateTime;

            ParaArry[4].dbType = SqlDbType.VarChar;
            ParaArry[4].parName = "@Content";
            ParaArry[4].objValue = model.Content;

            ParaArry[5].dbType = SqlDbType.Int;
            ParaArry[5].parName = "@IsCheck";
            ParaArry[5].objValue = model.IsCheck;

            ParaArry[6].dbType = SqlDbType.Int;
            ParaArry[6].parName = "@IsDel";
            ParaArry[6].objValue = model.IsDel;

            ParaArry[7].dbType = SqlDbType.Int;
            ParaArry[7].parName = "@AcceeCount";
            ParaArry[7].objValue = model.AcceeCount;

            ParaArry[8].dbType = SqlDbType.Int;
            ParaArry[8].parName = "@TempleId";
            ParaArry[8].objValue = model.TempleId;

            ParaArry[9].dbType = SqlDbType.Int;
            ParaArry[9].parName = "@MusicId";
            ParaArry[9].objValue = model.MusicId;

            // Slot 10 carries the key for the where clause, where the insert put IsIntro.
            ParaArry[10].dbType = SqlDbType.Int;
            ParaArry[10].parName = "@Id";
            ParaArry[10].objValue = model.Id;

            // Every listed column is replaced from model, including CreateId, CreateTime and
            // AcceeCount, so the model must hold the full current values and not just the edited
            // ones.
            string sql = "update HappyPet set PetName={0},PetPhoto={1},CreateId={2},CreateTime={3},Content={4},IsCheck={5},IsDel={6},AcceeCount={7},TempleId={8},MusicId={9} where Id={10}";
            sql = string.Format(sql, ParaArry[0].parName, ParaArry[1].parName, ParaArry[2].parName, ParaArry[3].parName,
                ParaArry[4].parName, ParaArry[5].parName, ParaArry[6].parName, ParaArry[7].parName, ParaArry[8].parName,
                ParaArry[9].parName, ParaArry[10].parName);
            db Db = new db();
            result = Db.ExcSql(sql, ParaArry);
            return result;
        }
        /// <summary>
        /// 获取我创建的的欢乐萌级宠信息
        /// </summary>
        /// <param name="queryItems"></param>
        /// <param name="CreateId"></param>
        /// <returns></returns>
        public DataTable getMyCreateHappyPet(string queryItems, int CreateId)
        {
            DataTable dt = new DataTable();
            string sql = "";
            db.ParameterArry[] Para = new db.ParameterArry[1];
            Para[0].dbType = SqlDbType.Int;
            Para[0].parName = "@CreateId";
            Para[0].objValue = CreateId;
            // queryItems is spliced in as the select list, e.g. "Id,PetName" or "*". CreateId is
            // bound as a parameter, and IsDel=0 drops rows soft-deleted by DeleteHappyPet.
            sql = "select " + queryItems + " from HappyPet where CreateId=@CreateId and IsDel=0";
            db Db = new db();
            dt = Db.GetSql_DataTable(sql, Para);
            return dt;
        }
        /// <summary>
        /// 根据Id查询欢乐萌级宠信息
        /// </summary>
        /// <param name="queryItems"></param>
        /// <param name="Id"></param>
        /// <returns></returns>
        public DataTable getHappyPetById(string queryItems, int Id)
        {
            DataTable dt = new DataTable();
            string sql = "";
            db.ParameterArry[] Para = new db.ParameterArry[1];
            Para[0].dbType = SqlDbType.Int;
            Para[0].parName = "@Id";
            Para[0].objValue = Id;
            // There is no IsDel test, so a soft-deleted pet is still found by its Id. The table is
            // empty when no pet has this Id.
            sql = "select " + queryItems + " from HappyPet where Id=@Id";
            db Db = new db();
            dt = Db.GetSql_DataTable(sql, Para);
            return dt;
        }

        /// <summary>
        /// Soft delete: the row stays and only IsDel becomes 1, which getMyCreateHappyPet filters
        /// out. Calling it twice just writes 1 again.
        /// </summary>
        public int DeleteHappyPet(int Id)
        {
            int result = 0;
            db.ParameterArry[] Para = new db.ParameterArry[1];
            Para[0].dbType = SqlDbType.Int;
            Para[0].parName = "@Id";
            Para[0].objValue = Id;
            string sql = "update HappyPet set IsDel=1 where Id=@Id";
            db Db = new db();
            result = Db.ExcSql(sql, Para);
            return result;
        }

        /// <summary>
        /// 设置欢乐萌级宠 推荐或者取消推荐
        /// </summary>
        /// <param name="Id">欢乐萌级宠id 对Id自增数字</param>
        /// <param name="CancleOrIntro">推荐或取消推荐标识</param>
        /// <returns></returns>
        public int SetIntro(int Id, int CancleOrIntro)
        {
            int result = 0;
            // CancleOrIntro is written as given, with no range check, so the caller decides which
            // numbers mean recommended and not recommended.
            string sql = "update HappyPet set IsIntro=@IsIntro where id=@id";
            db.ParameterArry[] Para = new db.ParameterArry[2];
            Para[0].dbType = SqlDbType.Int;
            Para[0].parName = "@IsIntro";
            Para[0].objValue = CancleOrIntro;

            Para[1].dbType = SqlDbType.Int;
            Para[1].parName = "@id";
            Para[1].objValue = Id;
            db Db = new db();
            result = Db.ExcSql(sql, Para);
            return result;
        }

        /// <summary>
        /// 设置欢乐萌级宠 审核或者取消审核
        /// </summary>
        /// <param name="Id">欢乐萌级宠id 对Id自增数字</param>
        /// <param name="CancleOrIntro">审核或取消审核标识</param>
        /// <returns></returns>
        public int SetCheck(int Id, int CancleOrIntro)
        {
            int result = 0;
            // Same shape as SetIntro but writes IsCheck. UpdateHappPet also overwrites IsCheck
            // with whatever the model holds.
            string sql = "update HappyPet set IsCheck=@IsCheck where id=@id";
            db.ParameterArry[] Para = new db.ParameterArry[2];
            Para[0].dbType = SqlDbType.Int;
            Para[0].parName = "@IsCheck";
            Para[0].objValue = CancleOrIntro;

            Para[1].dbType = SqlDbType.Int;
            Para[1].parName = "@id";
            Para[1].objValue = Id;
            db Db = new db();
            result = Db.ExcSql(sql, Para);
            return result;
        }

        /// <summary>
        /// '设置欢乐萌级宠背景音乐
        /// '参数1 欢乐萌级宠Id
        /// '参数2 音乐Id
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="MusicId"></param>
        /// <returns></returns>
        public int SetMusic(int Id, int MusicId)
        {
            string strsql = "";
            int result = 0;
            // MusicId is stored as given; this method does not look up the music entry it points
            // to.
            strsql = "update HappyPet set MusicId=@MusicId where Id=@ID";
            db.ParameterArry[] ParaArry = new db.ParameterArry[2];
            ParaArry[0].dbType = SqlDbType.Int;
            ParaArry[0].parName = "@MusicId";
            ParaArry[0].objValue = MusicId;

            ParaArry[1].dbType = SqlDbType.Int;
            ParaArry[1].parName = "@ID";
            ParaArry[1].objValue = Id;
            db Db = new db();
            result = Db.ExcSql(strsql, ParaArry);
            return result;
        }

        /// <summary>
        /// Runs an update whose SET list and condition are raw SQL text from the caller. For
        /// example, Upfilter "AcceeCount=AcceeCount+1" with filter "Id=5" gives "update HappyPet
        /// Set AcceeCount=AcceeCount+1   where Id=5". A null or empty filter leaves out the WHERE,
        /// so every row is updated.
        /// </summary>
        public void filterUpdate(string Upfilter, string filter)
        {
            db Db = new db();

            if (filter == null || filter == "")
            {
                filter = "";
            }
            else
            {
                filter = "  where " + filter;
            }
            string sql = "update HappyPet Set " + Upfilter + " " + filter;
            // Nothing is returned, so the caller does not learn how many rows changed.
            Db.Execute_Noget(sql);
            Db.close();
        }

        /// <summary>
        /// Maps one row to a HappyPetModel. Every column named here must exist in the row's table,
        /// because the DataRow indexer throws for an unknown name. Rows from getMyCreateHappyPet or
        /// getHappyPetById fetched with a narrower queryItems list therefore cannot be passed in.
        /// </summary>
        public Model.HappyPetModel GetModel(DataRow dr)
        {
            HappyPetModel mod = new HappyPetModel();
            if (dr["Id"] != null)
            {
                // Here the raw cell object goes to StringHelper, not its ToString text as in the
                // other DAL classes in this folder.
                mod.Id = StringHelper.isNumber_int(dr["Id"]);
            }
            if (dr["PetName"] != null)
            {
                mod.PetName = dr["PetName"].ToString();
            }
            if (dr["PetPhoto"] != null)
            {
                mod.PetPhoto = dr["PetPhoto"].ToString();
            }
            if (dr["CreateId"] != null)
            {
                mod.CreateId = StringHelper.isNumber_int(dr["CreateId"]);
            }
            if (dr["CreateTime"] != null)
            {
                mod.CreateTime = StringHelper.isDatetime(dr["CreateTime"]);
            }
            if (dr["Content"] != null)
            {
                mod.Content = dr["Content"].ToString();
            }
            if (dr["IsCheck"] != null)
            {
                mod.IsCheck = StringHelper.isNumber_int(dr["IsCheck"]);
            }
            if (dr["IsDel"] != null)
            {
                mod.IsDel = StringHelper.isNumber_int(dr["IsDel"]);
            }
            if (dr["AcceeCount"] != null)
            {
                mod.AcceeCount = StringHelper.isNumber_int(dr["AcceeCount"]);
            }
            if (dr["TempleId"] != null)
            {
                mod.TempleId = StringHelper.isNumber_int(dr["TempleId"]);
            }
            if (dr["MusicId"] != null)
            {
                mod.MusicId = StringHelper.isNumber_int(dr["MusicId"]);
            }
            if (dr["IsIntro"] != null)
            {
                mod.IsIntro = StringHelper.isNumber_int(dr["IsIntro"]);
            }
            return mod;
        }

        /// <summary>
        /// filter is raw SQL after WHERE, e.g. "IsCheck=1 and IsDel=0". A null or empty filter
        /// returns every row, soft-deleted ones included.
        /// </summary>
        public DataTable GetDatatable(string filter)
        {
            DataTable dt = new DataTable();
            string strsql = "";
            string whereStr = "";
            if (filter != null && filter != "")
            {
                whereStr += "  where " + filter;
            }
            strsql = "select * from HappyPet " + whereStr;
            db Db = new db();
            dt = Db.GetSql_DataTable(strsql);
            return dt;
        }

        #endregion
    }
}
