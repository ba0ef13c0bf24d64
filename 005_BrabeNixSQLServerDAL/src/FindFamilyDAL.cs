/*
 * Reads and writes rows of the FindFamily table through the db helper. Each method creates its own
 * helper and the class has no fields, so no state carries over between calls. Insert and full
 * update share one parameter array from Parameter, and its @names must match the placeholders in
 * both SQL texts. Single-column setters bind an int value plus the row Id; delete removes the row,
 * while hiding only sets IsDel=1. Queries either return a raw DataTable with a caller-chosen
 * column list or, in GetList, map every row of a select * through GetModel into FindFamilyModel
 * objects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BrabeNix.IDAL;
using BrabeNix.Model;
using BrabeNix.Common;

namespace BrabeNix.SQLServerDAL
{
    /// <summary>
    /// 寻亲DAL
    /// </summary>
    public class FindFamilyDAL : IFindFamily
    {
        #region IFindFamily 成员

        /// <summary>
        /// 增加一条寻亲信息（RegisterTime取数据库默认当前时间）
        /// </summary>
        /// <param name="model"></param>
        /// <returns>返回受影响的行</returns>
        public int AddFamilyInfo(FindFamilyModel model)
        {
            // Builds every parameter from the model, with null strings bound as empty strings; the
            // same builder also feeds UpdateFamilyInfo, which is why the array carries @Id.
            db.ParameterArry[] ParaArry = Parameter(model);
            // Id and RegisterTime are not written here. The 29 columns must stay in the same order
            // as the 29 placeholders in values(...), because the insert pairs them by position
            // while the parameters bind by name.
            string sql = "insert into FindFamily(Title,ItemName,PreName,PostfixName,OtherName,Sex,Age,Birthday,DepartBirthday,BirthType,Nation,BirthPlace,Country,Work,LostPlace,"
                + "Phone,Telephone,Email,Qq,ContactAddress,LostPerInfo,CreateId,IsCheck,IsDel,Photo,AcceeCount,TempleId,MusicId,IsIntro)"
                + " values(@Title,@ItemName,@PreName,@PostfixName,@OtherName,@Sex,@Age,@Birthday,@DepartBirthday,@BirthType,@Nation,@BirthPlace,@Country,@Work,@LostPlace,"
                + "@Phone,@Telephone,@Email,@Qq,@ContactAddress,@LostPerInfo,@CreateId,@IsCheck,@IsDel,@Photo,@AcceeCount,@TempleId,@MusicId,@IsIntro)";
            // A fresh helper is created for this call, and the count from ExcSql is returned
            // without inspection.
            db Db = new db();
            return Db.ExcSql(sql, ParaArry);
        }

        /// <summary>
        /// 隐藏寻亲信息（IsDel=1）
        /// </summary>
        /// <param name="id"></param>
        /// <returns>返回受影响的行</returns>
        public int HiddenFamilyInfo(int id)
        {
            // The row stays in the table. SearchUserCreateFamilyInfo stops returning it because it
            // filters on IsDel=0, but SearchFamilyInfoById and GetList apply no such filter and
            // still see it.
            db.ParameterArry[] Para = {
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@Id",objValue=id}
                                     };
            db Db = new db();
            return Db.ExcSql("update FindFamily set IsDel=1 where Id=@Id", Para);
        }

        /// <summary>
        /// 删除寻亲信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns>返回受影响的行</returns>
        public int DeleteFamilyInfo(int id)
        {
            // Unlike HiddenFamilyInfo, this removes the row physically; an id with no row matches
            // nothing.
            db.ParameterArry[] Para = {
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@Id",objValue=id}
                                     };
            db Db = new db();
            return Db.ExcSql("delete from FindFamily where Id=@Id", Para);
        }

        /// <summary>
        /// 获取用户创建的寻亲信息（未删除）
        /// </summary>
        /// <param name="QueryPropertys">要查询的列</param>
        /// <param name="CreateId">创建人</param>
        /// <param name="CheckedOrNo">审核标识</param>
        /// <returns></returns>
        public DataTable SearchUserCreateFamilyInfo(string QueryPropertys, int CreateId, int CheckedOrNo)
        {
            // Both ids are bound as int parameters; only the column list is spliced into the
            // statement text.
            db.ParameterArry[] Para = {
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@CreateId",objValue=CreateId},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@IsCheck",objValue=CheckedOrNo}
                                     };
            // QueryPropertys is inserted verbatim and must be a valid FindFamily column list; for
            // example "Id,Title" gives "select Id,Title from FindFamily where ...". Only rows with
            // IsDel=0 come back, so hidden entries are excluded.
            string sql = "select " + QueryPropertys + " from FindFamily where CreateId=@CreateId and IsCheck=@IsCheck and IsDel=0";
            db Db = new db();
            return Db.GetSql_DataTable(sql, Para);
        }

        /// <summary>
        /// 用户更新寻亲信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns>返回受影响的行</returns>
        public int UpdateFamilyInfo(FindFamilyModel model)
        {
            // This is the same array AddFamilyInfo uses, and here @Id selects the target row.
            // model.Id must hold the stored Id; an Id matching no row updates nothing.
            db.ParameterArry[] ParaArry = Parameter(model);
            // Every column except Id and RegisterTime is overwritten from the model, including
            // CreateId, IsCheck, IsDel and AcceeCount. A model built from scratch therefore resets
            // those columns, so load the current row through GetModel first when only some fields
            // should change.
            string sql = "update FindFamily set Title=@Title,ItemName=@ItemName,PreName=@PreName,PostfixName=@PostfixName,OtherName=@OtherName,Sex=@Sex,Age=@Age,"
                + "Birthday=@Birthday,DepartBirthday=@DepartBirthday,BirthType=@BirthType,Nation=@Nation,BirthPlace=@BirthPlace,Country=@Country,Work=@Work,LostPlace=@LostPlace,"
                + "Phone=@Phone,Telephone=@Telephone,Email=@Email,Qq=@Qq,ContactAddress=@ContactAddress,LostPerInfo=@LostPerInfo,CreateId=@CreateId,"
                + "IsCheck=@IsCheck,IsDel=@IsDel,Photo=@Photo,AcceeCount=@AcceeCount,TempleId=@TempleId,MusicId=@MusicId,IsIntro=@IsIntro where Id=@Id";
            db Db = new db();
            return Db.ExcSql(sql, ParaArry);
        }

        /// <summary>
        /// 根据Id获取寻亲信息
        /// </summary>
        /// <param name="QueryPropertys">要查询的列</param>
        /// <param name="Id"></param>
        /// <returns></returns>
        public DataTable SearchFamilyInfoById(string QueryPropertys, int Id)
        {
            // The column-list rule of SearchUserCreateFamilyInfo applies here too, but with no
            // IsDel or IsCheck filter, so hidden and unreviewed rows are returned as well. A
            // narrow column list yields rows that GetModel cannot map, because GetModel reads
            // every column by name.
            db.ParameterArry[] Para = {
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@Id",objValue=Id}
                                     };
            string sql = "select " + QueryPropertys + " from FindFamily where Id=@Id";
            db Db = new db();
            return Db.GetSql_DataTable(sql, Para);
        }

        /// <summary>
        /// 设置寻亲 推荐或者取消推荐
        /// </summary>
        /// <param name="Id">寻亲id</param>
        /// <param name="CancleOrIntro">推荐或取消推荐标识</param>
        /// <returns>返回受影响的行</returns>
        public int SetIntro(int Id, int CancleOrIntro)
        {
            // CancleOrIntro is written to IsIntro as given; no range check is made, so callers
            // decide what each value means.
            db.ParameterArry[] Para = {
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@IsIntro",objValue=CancleOrIntro},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@Id",objValue=Id}
                                     };
            db Db = new db();
            return Db.ExcSql("update FindFamily set IsIntro=@IsIntro where Id=@Id", Para);
        }

        /// <summary>
        /// 设置寻亲 审核或者取消审核
        /// </summary>
        /// <param name="Id">寻亲id</param>
        /// <param name="CancleOrIntro">审核或取消审核标识</param>
        /// <returns>返回受影响的行</returns>
        public int SetCheck(int Id, int CancleOrIntro)
        {
            // This has the same shape as SetIntro but writes IsCheck, the column that
            // SearchUserCreateFamilyInfo filters on.
            db.ParameterArry[] Para = {
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@IsCheck",objValue=CancleOrIntro},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@Id",objValue=Id}
                                     };
            db Db = new db();
            return Db.ExcSql("update FindFamily set IsCheck=@IsCheck where Id=@Id", Para);
        }

        /// <summary>
        /// 设置寻亲背景音乐
        /// </summary>
        /// <param name="Id">寻亲id</param>
        /// <param name="MusicId">音乐id</param>
        /// <returns>返回受影响的行</returns>
        public int SetMusic(int Id, int MusicId)
        {
            // MusicId is written as given, with no check here that such a music record exists.
            db.ParameterArry[] Para = {
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@MusicId",objValue=MusicId},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@Id",objValue=Id}
                                     };
            db Db = new db();
            return Db.ExcSql("update FindFamily set MusicId=@MusicId where Id=@Id", Para);
        }

        /// <summary>
        /// 按条件更新
        /// </summary>
        /// <param name="Upfilter">更新内容</param>
        /// <param name="filter">条件，不带where</param>
        public void filterUpdate(string Upfilter, string filter)
        {
            // Only null and the exact empty string count as no filter. A whitespace-only filter
            // still gets "  where " prepended, whereas GetList trims the filter before testing it.
            if (filter == null || filter == "")
            {
                filter = "";
            }
            else
            {
                // The caller passes the condition without the where keyword. For example, Upfilter
                // "IsIntro=1" and filter "Id=3" give "update FindFamily Set IsIntro=1   where
                // Id=3".
                filter = "  where " + filter;
            }
            db Db = new db();
            // With no filter the statement has no where clause and updates every row. Upfilter is
            // spliced in as the set list, so it must be valid SQL such as
            // "AcceeCount=AcceeCount+1". Nothing is returned, so callers cannot learn how many
            // rows changed.
            Db.Execute_Noget("update FindFamily Set " + Upfilter + " " + filter);
        }

        /// <summary>
        /// 数据行转寻亲实体
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public FindFamilyModel GetModel(DataRow dr)
        {
            // Each column is read by name, so the row must come from a query that selected all of
            // them, as GetList's select * does; a missing column makes the DataRow indexer throw.
            FindFamilyModel model = new FindFamilyModel();
            model.Id = StringHelper.isNumber_int(dr["Id"]);
            // For text columns, ToString turns a database NULL (DBNull) into an empty string
            // rather than null.
            model.Title = dr["Title"].ToString();
            model.ItemName = StringHelper.isNumber_int(dr["ItemName"]);
            model.PreName = dr["PreName"].ToString();
            model.PostfixName = dr["PostfixName"].ToString();
            model.OtherName = dr["OtherName"].ToString();
            model.Sex = dr["Sex"].ToString();
            model.Age = StringHelper.isNumber_int(dr["Age"]);
            model.Birthday = dr["Birthday"].ToString();
            model.DepartBirthday = dr["DepartBirthday"].ToString();
            model.BirthType = dr["BirthType"].ToString();
            model.Nation = dr["Nation"].ToString();
            model.BirthPlace = dr["BirthPlace"].ToString();
            model.Country = dr["Country"].ToString();
            model.Work = dr["Work"].ToString();
            model.LostPlace = dr["LostPlace"].ToString();
            model.Phone = dr["Phone"].ToString();
            model.Telephone = dr["Telephone"].ToString();
            model.Email = dr["Email"].ToString();
            model.Qq = dr["Qq"].ToString();
            model.ContactAddress = dr["ContactAddress"].ToString();
            model.LostPerInfo = dr["LostPerInfo"].ToString();
            // RegisterTime is read back here even though Parameter never binds it, so its value is
            // whatever the table stored at insert.
            model.RegisterTime = StringHelper.isDatetime(dr["RegisterTime"]);
            model.CreateId = StringHelper.isNumber_int(dr["CreateId"]);
            model.IsCheck = StringHelper.isNumber_int(dr["IsCheck"]);
            model.IsDel = StringHelper.isNumber_int(dr["IsDel"]);
            model.Photo = dr["Photo"].ToString();
            model.AcceeCount = StringHelper.isNumber_int(dr["AcceeCount"]);
            model.TempleId = StringHelper.isNumber_int(dr["TempleId"]);
            model.MusicId = StringHelper.isNumber_int(dr["MusicId"]);
            model.IsIntro = StringHelper.isNumber_int(dr["IsIntro"]);
            return model;
        }

        /// <summary>
        /// 根据条件返回寻亲实体列表
        /// </summary>
        /// <param name="filter">条件，不带where</param>
        /// <returns></returns>
        public List<FindFamilyModel> GetList(string filter)
        {
            List<FindFamilyModel> list = new List<FindFamilyModel>();
            string whereStr = "";
            // A null, empty or whitespace-only filter selects the whole table. Otherwise the
            // condition, given without the where keyword, is appended; for example "IsCheck=1"
            // gives "select * from FindFamily  where IsCheck=1".
            if (filter != null && filter.Trim() != "")
            {
                whereStr = " where " + filter;
            }
            db Db = new db();
            // select * is required because GetModel reads every column. Rows with IsDel=1 are
            // included unless the filter excludes them.
            DataTable dt = Db.GetSql_DataTable("select * from FindFamily " + whereStr);
            foreach (DataRow dr in dt.Rows)
            {
                // The query has no order by, so the list follows whatever row order the database
                // returns.
                list.Add(GetModel(dr));
            }
            return list;
        }

        #endregion

        /// <summary>
        /// 寻亲参数
        /// </summary>
        private db.ParameterArry[] Parameter(FindFamilyModel model)
        {
            // There is one entry per placeholder used by the insert and update statements, plus
            // @Id for the update's where clause. String properties fall back to "" through ??, so
            // null fields are stored as empty strings rather than NULL, while int properties are
            // bound directly. LostPerInfo is bound as Text; the other strings are VarChar.
            db.ParameterArry[] ParaArry = {
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@Title",objValue=model.Title ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@ItemName",objValue=model.ItemName},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@PreName",objValue=model.PreName ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@PostfixName",objValue=model.PostfixName ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@OtherName",objValue=model.OtherName ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@Sex",objValue=model.Sex ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@Age",objValue=model.Age},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@Birthday",objValue=model.Birthday ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@DepartBirthday",objValue=model.DepartBirthday ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@BirthType",objValue=model.BirthType ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@Nation",objValue=model.Nation ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@BirthPlace",objValue=model.BirthPlace ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@Country",objValue=model.Country ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@Work",objValue=model.Work ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@LostPlace",objValue=model.LostPlace ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@Phone",objValue=model.Phone ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@Telephone",objValue=model.Telephone ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@Email",objValue=model.Email ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@Qq",objValue=model.Qq ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@ContactAddress",objValue=model.ContactAddress ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.Text,parName="@LostPerInfo",objValue=model.LostPerInfo ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@CreateId",objValue=model.CreateId},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@IsCheck",objValue=model.IsCheck},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@IsDel",objValue=model.IsDel},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@Photo",objValue=model.Photo ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@AcceeCount",objValue=model.AcceeCount},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@TempleId",objValue=model.TempleId},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@MusicId",objValue=model.MusicId},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@IsIntro",objValue=model.IsIntro},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@Id",objValue=model.Id}
                                     };
            // A new array is built on every call, so the insert and update never share parameter
            // objects.
            return ParaArry;
        }
    }
}
