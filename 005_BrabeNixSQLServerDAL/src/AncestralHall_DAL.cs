/*
 * Reads and writes rows of the AncestralHall table for the IAncestralHall interface. Each method
 * that touches the database creates its own db object and hands it either parameters built from
 * db.ParameterArry entries or SQL text assembled from caller strings, so instances hold no state
 * and calls need no set order. Add and Update share the parameter list built by Parameter.
 * GetModel turns a row from GetDataTable or GetAncestralHallInfoById into an AncestralHall_Model.
 * Removal is either physical through Delete or a flag change through Hidden. SetIntro, SetCheck
 * and SetMusic each write one column for one Id.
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
    /// 宗祠DAL
    /// </summary>
    public class AncestralHall_DAL : IAncestralHall
    {
        /// <summary>
        /// 新增宗祠（CreateTime取数据库默认当前时间）
        /// </summary>
        /// <param name="model">宗祠model</param>
        /// <returns>返回受影响的行</returns>
        public int Add(AncestralHall_Model model)
        {
            // Values come from Parameter with null strings already turned into empty strings. Id
            // is not in the column list, so model.Id plays no part in the insert.
            db.ParameterArry[] prstr = Parameter(model);
            string sql = "insert into AncestralHall(AncestralHallId,Name,PreName,CreateId,Province,City,Introduction,MusicId,TempleId,IsCheck,IsDel,AcceeCount,IsIntro)"
                + " values(@AncestralHallId,@Name,@PreName,@CreateId,@Province,@City,@Introduction,@MusicId,@TempleId,@IsCheck,@IsDel,@AcceeCount,@IsIntro)";
            db op = new db();
            return op.ExcSql(sql, prstr);
        }

        /// <summary>
        /// 保存宗祠
        /// </summary>
        /// <param name="model">宗祠model</param>
        /// <returns>返回受影响的行</returns>
        public int Update(AncestralHall_Model model)
        {
            // Every listed column is overwritten from the model, so a partly filled model blanks
            // the rest: a null Name is written as an empty string and an unset MusicId as 0. Load
            // the current row first, for example through GetModel, before changing a few fields.
            // If no row has the given Id, nothing changes.
            db.ParameterArry[] prstr = Parameter(model);
            string sql = "update AncestralHall set AncestralHallId=@AncestralHallId,Name=@Name,PreName=@PreName,CreateId=@CreateId,Province=@Province,City=@City,Introduction=@Introduction,"
                + "MusicId=@MusicId,TempleId=@TempleId,IsCheck=@IsCheck,IsDel=@IsDel,AcceeCount=@AcceeCount,IsIntro=@IsIntro where Id=@Id";
            db op = new db();
            return op.ExcSql(sql, prstr);
        }

        /// <summary>
        /// 删除宗祠
        /// </summary>
        /// <param name="id">宗祠Id</param>
        /// <returns>返回受影响的行</returns>
        public int Delete(int id)
        {
            // This removes the row outright, unlike Hidden, which only changes a flag and keeps
            // the data.
            db.ParameterArry[] prstr = {
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@Id",objValue=id}
                                     };
            db op = new db();
            return op.ExcSql("delete from AncestralHall where Id=@Id", prstr);
        }

        /// <summary>
        /// 隐藏宗祠（IsDel=1）
        /// </summary>
        /// <param name="id">宗祠Id</param>
        /// <returns>返回受影响的行</returns>
        public int Hidden(int id)
        {
            // The row stays in the table. getMyCreateAncestralHallItems called with IsDel 0 then
            // leaves it out, while GetDataTable and GetAncestralHallInfoById still return it
            // unless a filter excludes it.
            db.ParameterArry[] prstr = {
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@Id",objValue=id}
                                     };
            db op = new db();
            return op.ExcSql("update AncestralHall set IsDel=1 where Id=@Id", prstr);
        }

        /// <summary>
        /// 根据条件获取宗祠列表
        /// </summary>
        /// <param name="filter">条件，不带where</param>
        /// <returns></returns>
        public DataTable GetDataTable(string filter)
        {
            string whereStr = "";
            // A null, empty or whitespace-only filter adds no where clause and so returns every
            // row. Otherwise the text is appended as given: IsCheck=1 yields select * from
            // AncestralHall  where IsCheck=1.
            if (filter != null && filter.Trim() != "")
            {
                whereStr = " where " + filter;
            }
            db op = new db();
            return op.GetSql_DataTable("select * from AncestralHall " + whereStr);
        }

        /// <summary>
        /// 检查宗祠编号是否已存在
        /// </summary>
        /// <param name="AncestralHallId">宗祠编号</param>
        /// <returns></returns>
        public bool IsExistAncestralHallId(string AncestralHallId)
        {
            // A null number is searched as an empty string.
            db.ParameterArry[] prstr = {
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@AncestralHallId",objValue=AncestralHallId ?? ""}
                                     };
            db op = new db();
            // The scalar count is turned into text and then into an int. Any count of 1 or more
            // makes the method return true.
            int num = Convert.ToInt32(op.GetOneFile("select count(Id) from AncestralHall where AncestralHallId=@AncestralHallId", prstr).ToString());
            return num > 0;
        }

        /// <summary>
        /// 从list中的字符随机取出Rndlen个组成宗祠编号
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
        /// 查询我创建过的宗祠
        /// </summary>
        /// <param name="CreateId">创建人</param>
        /// <param name="RequeryItems">请求的列</param>
        /// <param name="IsDel">是否被删除</param>
        /// <returns></returns>
        public DataTable getMyCreateAncestralHallItems(int CreateId, string RequeryItems, int IsDel)
        {
            db.ParameterArry[] prstr = {
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@CreateId",objValue=CreateId},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@IsDel",objValue=IsDel}
                                     };
            // Only CreateId and IsDel travel as parameters, and RequeryItems becomes the select
            // list exactly as passed: Id,Name yields select Id,Name from AncestralHall where
            // CreateId=@CreateId and IsDel=@IsDel. Rows from a list narrower than the columns
            // GetModel reads cannot be passed to GetModel.
            string sql = "select " + RequeryItems + " from AncestralHall where CreateId=@CreateId and IsDel=@IsDel";
            db op = new db();
            return op.GetSql_DataTable(sql, prstr);
        }

        /// <summary>
        /// 根据Id获取宗祠信息
        /// </summary>
        /// <param name="Id">宗祠Id</param>
        /// <returns></returns>
        public DataTable GetAncestralHallInfoById(int Id)
        {
            db.ParameterArry[] prstr = {
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@Id",objValue=Id}
                                     };
            db op = new db();
            // This returns a table rather than a model, and the table is empty when no row has
            // this Id. Check the row count before passing Rows[0] to GetModel.
            return op.GetSql_DataTable("select * from AncestralHall where Id=@Id", prstr);
        }

        /// <summary>
        /// 设置宗祠 推荐或者取消推荐
        /// </summary>
        /// <param name="Id">宗祠Id</param>
        /// <param name="CancleOrIntro">推荐或取消推荐标识</param>
        /// <returns>返回受影响的行</returns>
        public int SetIntro(int Id, int CancleOrIntro)
        {
            db.ParameterArry[] prstr = {
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@IsIntro",objValue=CancleOrIntro},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@Id",objValue=Id}
                                     };
            db op = new db();
            // CancleOrIntro is written to IsIntro as given, with no check that it is 0 or 1. When
            // no row has this Id, no row is changed.
            return op.ExcSql("update AncestralHall set IsIntro=@IsIntro where Id=@Id", prstr);
        }

        /// <summary>
        /// 设置宗祠 审核或者取消审核
        /// </summary>
        /// <param name="Id">宗祠Id</param>
        /// <param name="CancleOrIntro">审核或取消审核标识</param>
        /// <returns>返回受影响的行</returns>
        public int SetCheck(int Id, int CancleOrIntro)
        {
            db.ParameterArry[] prstr = {
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@IsCheck",objValue=CancleOrIntro},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@Id",objValue=Id}
                                     };
            db op = new db();
            // This follows the same shape as SetIntro but targets IsCheck. The value goes in
            // unchecked, so a caller passing 2 stores 2.
            return op.ExcSql("update AncestralHall set IsCheck=@IsCheck where Id=@Id", prstr);
        }

        /// <summary>
        /// 设置宗祠背景音乐
        /// </summary>
        /// <param name="Id">宗祠Id</param>
        /// <param name="MusicId">音乐Id</param>
        /// <returns>返回受影响的行</returns>
        public int SetMusic(int Id, int MusicId)
        {
            db.ParameterArry[] prstr = {
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@MusicId",objValue=MusicId},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@Id",objValue=Id}
                                     };
            db op = new db();
            // Only MusicId changes, and nothing here checks that the music Id refers to anything.
            return op.ExcSql("update AncestralHall set MusicId=@MusicId where Id=@Id", prstr);
        }

        /// <summary>
        /// 数据行转宗祠实体
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public AncestralHall_Model GetModel(DataRow dr)
        {
            // Every column is read by name, so the row must include all fifteen columns, as select
            // * does; a missing column makes the DataRow indexer throw ArgumentException. Text
            // columns use ToString, which turns a database null into an empty string. Numbers and
            // CreateTime go through StringHelper.
            AncestralHall_Model model = new AncestralHall_Model();
            model.Id = StringHelper.isNumber_int(dr["Id"]);
            model.AncestralHallId = dr["AncestralHallId"].ToString();
            model.Name = dr["Name"].ToString();
            model.PreName = dr["PreName"].ToString();
            model.CreateId = StringHelper.isNumber_int(dr["CreateId"]);
            model.Province = StringHelper.isNumber_int(dr["Province"]);
            model.City = StringHelper.isNumber_int(dr["City"]);
            model.Introduction = dr["Introduction"].ToString();
            model.MusicId = StringHelper.isNumber_int(dr["MusicId"]);
            model.TempleId = StringHelper.isNumber_int(dr["TempleId"]);
            model.CreateTime = StringHelper.isDatetime(dr["CreateTime"]);
            model.IsCheck = StringHelper.isNumber_int(dr["IsCheck"]);
            model.IsDel = StringHelper.isNumber_int(dr["IsDel"]);
            model.AcceeCount = StringHelper.isNumber_int(dr["AcceeCount"]);
            model.IsIntro = StringHelper.isNumber_int(dr["IsIntro"]);
            return model;
        }

        /// <summary>
        /// 按条件更新
        /// </summary>
        /// <param name="Upfilter">更新内容</param>
        /// <param name="filter">条件，不带where</param>
        public void filterUpdate(string Upfilter, string filter)
        {
            // Only null or an empty string counts as no condition, and then the update runs on
            // every row of the table. Any other text gets where put in front of it with no
            // trimming.
            if (filter == null || filter == "")
            {
                filter = "";
            }
            else
            {
                filter = "  where " + filter;
            }
            db op = new db();
            // Upfilter becomes the set list verbatim: IsDel=0 with filter CreateId=5 runs update
            // AncestralHall Set IsDel=0   where CreateId=5. Execute_Noget gives nothing back, so
            // the caller cannot learn how many rows changed.
            op.Execute_Noget("update AncestralHall Set " + Upfilter + " " + filter);
        }

        /// <summary>
        /// 宗祠参数
        /// </summary>
        private db.ParameterArry[] Parameter(AncestralHall_Model model)
        {
            // Strings are coalesced to empty strings so no parameter carries null. Introduction is
            // sent as Text and the other strings as VarChar. @Id comes last and serves the where
            // clause of Update.
            db.ParameterArry[] prstr = {
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@AncestralHallId",objValue=model.AncestralHallId ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@Name",objValue=model.Name ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@PreName",objValue=model.PreName ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@CreateId",objValue=model.CreateId},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@Province",objValue=model.Province},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@City",objValue=model.City},
                                        new db.ParameterArry(){dbType=SqlDbType.Text,parName="@Introduction",objValue=model.Introduction ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@MusicId",objValue=model.MusicId},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@TempleId",objValue=model.TempleId},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@IsCheck",objValue=model.IsCheck},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@IsDel",objValue=model.IsDel},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@AcceeCount",objValue=model.AcceeCount},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@IsIntro",objValue=model.IsIntro},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@Id",objValue=model.Id}
                                     };
            return prstr;
        }
    }
}
