/*
 * Data access for the NetMu table: each method builds SQL, creates a fresh db helper and runs it,
 * so calls share no state. Add and update both use the private Parameter method to build one
 * parameter array from a NetMu_Model. The single-field setters each run a one-column update by id.
 * A row can be removed in two ways: HiddenNetMu marks IsDel=1, which getMyCreateMetMus then
 * filters out, and DeleteNetMu removes the row. The filter-based methods place caller text
 * directly into the SQL.
 */
using System;
using System.Collections;
using System.Data;
using BrabeNix.IDAL;
using BrabeNix.Model;
using BrabeNix.Common;

namespace BrabeNix.SQLServerDAL
{
    /// <summary>
    /// 网墓DAL
    /// </summary>
    public class NetMu_DAL : INetMu
    {
        #region INetMu 成员

        /// <summary>
        /// 从list中的字符随机取出Rndlen个组成编号
        /// </summary>
        /// <param name="list">可用字符</param>
        /// <param name="Rndlen">编号长度</param>
        /// <returns></returns>
        public string RndNum(ArrayList list, int Rndlen)
        {
            // 与纪念馆编号同一生成方法
            return new Memorial_DAL().RndNum(list, Rndlen);
        }

        /// <summary>
        /// 检查网墓编号是否已存在
        /// </summary>
        /// <param name="MuId">网墓编号</param>
        /// <returns></returns>
        public bool IsExistNetMuId(string MuId)
        {
            // A null MuId is sent as an empty string, so the count then looks for rows whose MuId
            // is empty.
            db.ParameterArry[] Para = {
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@MuId",objValue=MuId ?? ""}
                                     };
            db Db = new db();
            // The scalar from GetOneFile is turned into text and then into an int. count(id) is 0
            // when nothing matches, giving false. Any count of one or more gives true, so
            // duplicate MuIds also report true.
            int num = Convert.ToInt32(Db.GetOneFile("select count(id) from NetMu where MuId=@MuId", Para).ToString());
            return num > 0;
        }

        /// <summary>
        /// 添加网墓（CreateDate取数据库默认当前时间）
        /// </summary>
        /// <param name="model"></param>
        /// <returns>返回受影响的行</returns>
        public int AddNetMu(NetMu_Model model)
        {
            // Parameter also supplies @id, which this insert does not reference. Only MuId,
            // MuName, Province, City, CreateId and TemplateId are inserted, and the other columns
            // are not set here.
            db.ParameterArry[] ParaArry = Parameter(model);
            string sql = "insert into NetMu(MuId,MuName,Province,City,CreateId,TemplateId) values(@MuId,@MuName,@Province,@City,@CreateId,@TemplateId)";
            db Db = new db();
            return Db.ExcSql(sql, ParaArry);
        }

        /// <summary>
        /// 获取我创建的网墓（未删除）
        /// </summary>
        /// <param name="UserId">创建人</param>
        /// <param name="propertyItems">要查询的列</param>
        /// <returns></returns>
        public DataTable getMyCreateMetMus(int UserId, string propertyItems)
        {
            db.ParameterArry[] Para = {
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@CreateId",objValue=UserId}
                                     };
            // propertyItems becomes the select list as written, for example "id,MuName", so it
            // must be a column list or "*". Rows hidden by HiddenNetMu (IsDel=1) are excluded.
            string sql = "select " + propertyItems + " from NetMu where CreateId=@CreateId and IsDel=0";
            db Db = new db();
            return Db.GetSql_DataTable(sql, Para);
        }

        /// <summary>
        /// 获取网墓明细；不存在时返回空实体
        /// </summary>
        /// <param name="NetMuId">网墓id</param>
        /// <returns></returns>
        public NetMu_Model getNetMuDetailInfo(int NetMuId)
        {
            // The model is created before the query, so when no row has this id the caller gets a
            // NetMu_Model with default field values, never null.
            NetMu_Model model = new NetMu_Model();
            db.ParameterArry[] Para = {
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@id",objValue=NetMuId}
                                     };
            db Db = new db();
            DataTable dt = Db.GetSql_DataTable("select * from NetMu where id=@id", Para);
            // There is no break, so if several rows matched, the last row's values would remain.
            // IsDel, IsCheck, IsIntro and MusicId are not read here.
            foreach (DataRow dr in dt.Rows)
            {
                model.Id = StringHelper.isNumber_int(dr["id"]);
                model.MuId = dr["MuId"].ToString();
                model.MuName = dr["MuName"].ToString();
                model.Province = StringHelper.isNumber_int(dr["Province"]);
                model.City = StringHelper.isNumber_int(dr["City"]);
                model.CreateId = StringHelper.isNumber_int(dr["CreateId"]);
                model.TemplateId = StringHelper.isNumber_int(dr["TemplateId"]);
                model.Hot = StringHelper.isNumber_int(dr["Hot"]);
                model.CreateDate = StringHelper.isDatetime(dr["CreateDate"]);
            }
            return model;
        }

        /// <summary>
        /// 删除网墓
        /// </summary>
        /// <param name="NetMuId"></param>
        /// <returns>返回受影响的行</returns>
        public int DeleteNetMu(int NetMuId)
        {
            db.ParameterArry[] Para = {
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@id",objValue=NetMuId}
                                     };
            db Db = new db();
            // Removes the row itself, unlike HiddenNetMu, which keeps it with IsDel=1.
            return Db.ExcSql("delete from NetMu where id=@id", Para);
        }

        /// <summary>
        /// 隐藏网墓（IsDel=1）
        /// </summary>
        /// <param name="NetMuId"></param>
        /// <returns>返回受影响的行</returns>
        public int HiddenNetMu(int NetMuId)
        {
            db.ParameterArry[] Para = {
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@id",objValue=NetMuId}
                                     };
            db Db = new db();
            // Soft delete: getNetMuDetailInfo still finds the row because it does not filter on
            // IsDel, but getMyCreateMetMus no longer returns it.
            return Db.ExcSql("update NetMu set IsDel=1 where id=@id", Para);
        }

        /// <summary>
        /// 审核或取消审核
        /// </summary>
        /// <param name="type">审核标识</param>
        /// <param name="NetMuId"></param>
        /// <returns>返回受影响的行</returns>
        public int CheckPassOrCancle(int type, int NetMuId)
        {
            // The argument order is swapped: this method takes the flag first, but SetCheck takes
            // the id first.
            return SetCheck(NetMuId, type);
        }

        /// <summary>
        /// 更新网墓资料
        /// </summary>
        /// <param name="model"></param>
        /// <returns>返回受影响的行</returns>
        public int updateNetMu(NetMu_Model model)
        {
            // Uses the same parameter array as AddNetMu, with @id selecting the row. All six data
            // columns are overwritten, including MuId and CreateId, so a model with only some
            // fields set writes empty strings or default values into the rest.
            db.ParameterArry[] ParaArry = Parameter(model);
            string sql = "update NetMu set MuId=@MuId,MuName=@MuName,Province=@Province,City=@City,CreateId=@CreateId,TemplateId=@TemplateId where id=@id";
            db Db = new db();
            return Db.ExcSql(sql, ParaArry);
        }

        /// <summary>
        /// 设置网墓 推荐或者取消推荐
        /// </summary>
        /// <param name="Id">网墓id</param>
        /// <param name="CancleOrIntro">推荐或取消推荐标识</param>
        /// <returns>返回受影响的行</returns>
        public int SetIntro(int Id, int CancleOrIntro)
        {
            // The flag is stored as given; this method does not limit it to particular values.
            db.ParameterArry[] Para = {
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@IsIntro",objValue=CancleOrIntro},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@id",objValue=Id}
                                     };
            db Db = new db();
            return Db.ExcSql("update NetMu set IsIntro=@IsIntro where id=@id", Para);
        }

        /// <summary>
        /// 设置网墓 审核或者取消审核
        /// </summary>
        /// <param name="Id">网墓id</param>
        /// <param name="CancleOrIntro">审核或取消审核标识</param>
        /// <returns>返回受影响的行</returns>
        public int SetCheck(int Id, int CancleOrIntro)
        {
            // Same form as SetIntro but writes IsCheck; CheckPassOrCancle calls this method.
            db.ParameterArry[] Para = {
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@IsCheck",objValue=CancleOrIntro},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@id",objValue=Id}
                                     };
            db Db = new db();
            return Db.ExcSql("update NetMu set IsCheck=@IsCheck where id=@id", Para);
        }

        /// <summary>
        /// 获取网墓列表
        /// </summary>
        /// <param name="filter">条件，不带where</param>
        /// <returns></returns>
        public DataTable GetDataTable(string filter)
        {
            string whereStr = "";
            // A null or whitespace-only filter selects all NetMu rows; other text must be a full
            // condition, since it follows " where " as written.
            if (filter != null && filter.Trim() != "")
            {
                whereStr = " where " + filter;
            }
            db Db = new db();
            return Db.GetSql_DataTable("select * from NetMu " + whereStr);
        }

        /// <summary>
        /// 设置网墓背景音乐
        /// </summary>
        /// <param name="Id">网墓id</param>
        /// <param name="MusicId">音乐id</param>
        /// <returns>返回受影响的行</returns>
        public int SetMusic(int Id, int MusicId)
        {
            // MusicId is stored without this method checking that a Music row with that id exists.
            db.ParameterArry[] Para = {
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@MusicId",objValue=MusicId},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@id",objValue=Id}
                                     };
            db Db = new db();
            return Db.ExcSql("update NetMu set MusicId=@MusicId where id=@id", Para);
        }

        /// <summary>
        /// 按条件更新
        /// </summary>
        /// <param name="Upfilter">更新内容</param>
        /// <param name="filter">条件，不带where</param>
        public void filterUpdate(string Upfilter, string filter)
        {
            // Only a null or exactly empty filter drops the where clause, and then the update
            // applies to every row in NetMu.
            if (filter == null || filter == "")
            {
                filter = "";
            }
            else
            {
                filter = "  where " + filter;
            }
            db Db = new db();
            // Upfilter is the text after "Set": "Hot=Hot+1" with filter "id=5" gives "update NetMu
            // Set Hot=Hot+1   where id=5". Nothing is returned, so callers cannot learn how many
            // rows changed.
            Db.Execute_Noget("update NetMu Set " + Upfilter + " " + filter);
        }

        #endregion

        /// <summary>
        /// 网墓参数
        /// </summary>
        private db.ParameterArry[] Parameter(NetMu_Model model)
        {
            // Supplies every parameter used by both AddNetMu and updateNetMu, so a column added to
            // either statement needs its parameter here. Null MuId or MuName becomes an empty
            // string.
            db.ParameterArry[] ParaArry = {
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@MuId",objValue=model.MuId ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@MuName",objValue=model.MuName ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@Province",objValue=model.Province},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@City",objValue=model.City},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@CreateId",objValue=model.CreateId},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@TemplateId",objValue=model.TemplateId},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@id",objValue=model.Id}
                                     };
            return ParaArry;
        }
    }
}
