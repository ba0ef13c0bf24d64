/*
 * Maps the memorial table to memorial_model objects and back, with each method creating its own db
 * helper so the class holds no state. Insert and full update bind the same parameter array from
 * Parameter. After inserting, Add runs a second query that looks up the newest id carrying the
 * inserted Numid and returns that id instead of a row count. The flag setters all go through
 * SetColumn, which writes one int column by id, while IndexOnTop and MemorialPwd_Set update their
 * own column groups. Del, UserDel, GetDataTable and filterUpdate append caller-built condition
 * text that must already begin with where.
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
    /// 纪念馆DAL；条件参数均带where（如 " where id=5"）
    /// </summary>
    public class Memorial_DAL : IMemorial
    {
        /// <summary>
        /// 添加一条数据
        /// </summary>
        /// <param name="md">需要添加的模型</param>
        /// <returns>成功返回新ID，不成功返回0，错误返回-1</returns>
        public int Add(memorial_model md)
        {
            // Builds every parameter from the model, with null strings bound as ""; the same array
            // feeds Update, whose where clause uses @id.
            db.ParameterArry[] pr = Parameter(md);
            // Hot, IsIndexTop and the two IndexTop times are not written, so a new row leaves them
            // to the table. Addtime is written from the model, so the caller must set md.Addtime
            // to a date inside SQL Server's datetime range.
            string sql = "insert into memorial(Numid,Names,Surname,UserName,OtherName,Picture,Sex,Nation,Place,Occupation,Belief,"
                + "Birthday,LunarCalendar_Birth,DepartTime,LunarCalendar_depart,"
                + "Surname_two,UserName_two,OtherName_two,Picture_two,Sex_two,Nation_two,Place_two,Occupation_two,Belief_two,"
                + "Birthday_two,LunarCalendar_Birth_two,DepartTime_two,LunarCalendar_depart_two,"
                + "BirthType,DepartType,BirthType_Two,DepartType_Two,IsEncrypt,GetPwd,ReadMe,CreateId,Province,City,Memorial_Type,"
                + "Addtime,NetIp,IsCheck,IsWelfare,IsCommend,Ishot,MusicId,IsDel,TempleId)"
                + " values(@Numid,@Names,@Surname,@UserName,@OtherName,@Picture,@Sex,@Nation,@Place,@Occupation,@Belief,"
                + "@Birthday,@LunarCalendar_Birth,@DepartTime,@LunarCalendar_depart,"
                + "@Surname_two,@UserName_two,@OtherName_two,@Picture_two,@Sex_two,@Nation_two,@Place_two,@Occupation_two,@Belief_two,"
                + "@Birthday_two,@LunarCalendar_Birth_two,@DepartTime_two,@LunarCalendar_depart_two,"
                + "@BirthType,@DepartType,@BirthType_Two,@DepartType_Two,@IsEncrypt,@GetPwd,@ReadMe,@CreateId,@Province,@City,@Memorial_Type,"
                + "@Addtime,@NetIp,@IsCheck,@IsWelfare,@IsCommend,@Ishot,@MusicId,@IsDel,@TempleId)";
            db op = new db();
            int result = op.ExcSql(sql, pr);
            // A zero or negative count from ExcSql is passed back unchanged, so the id lookup runs
            // only after an insert that affected at least one row.
            if (result <= 0)
            {
                return result;
            }
            //编号唯一，按编号取回新ID
            db.ParameterArry[] prNum = {
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@Numid",objValue=md.NumId ?? ""}
                                     };
            db op2 = new db();
            // The new row is found through its Numid. If several rows share that Numid, top 1 with
            // order by id desc picks the highest id.
            object newId = op2.GetOneFile("select top 1 id from memorial where Numid=@Numid order by id desc", prNum);
            // On success, Add returns the looked-up id rather than the affected-row count.
            return StringHelper.isNumber_int(newId);
        }

        /// <summary>
        /// 修改一条数据
        /// </summary>
        /// <param name="md">需要修改的实体（Addtime、Hot及首页推荐字段不在此修改）</param>
        /// <returns>返回受影响的行，错误返回-1</returns>
        public int Update(memorial_model md)
        {
            // The array's @id drives the where clause, so md.Id must hold the stored id; an id
            // matching no row updates nothing.
            db.ParameterArry[] pr = Parameter(md);
            // Every listed column is overwritten from the model, including IsCheck, IsCommend,
            // Ishot, IsDel and CreateId, so a model built from scratch resets them. Fill it
            // through GetModel first when only some fields should change.
            string sql = "update memorial set Numid=@Numid,Names=@Names,Surname=@Surname,UserName=@UserName,OtherName=@OtherName,Picture=@Picture,"
                + "Sex=@Sex,Nation=@Nation,Place=@Place,Occupation=@Occupation,Belief=@Belief,"
                + "Birthday=@Birthday,LunarCalendar_Birth=@LunarCalendar_Birth,DepartTime=@DepartTime,LunarCalendar_depart=@LunarCalendar_depart,"
                + "Surname_two=@Surname_two,UserName_two=@UserName_two,OtherName_two=@OtherName_two,Picture_two=@Picture_two,Sex_two=@Sex_two,"
                + "Nation_two=@Nation_two,Place_two=@Place_two,Occupation_two=@Occupation_two,Belief_two=@Belief_two,"
                + "Birthday_two=@Birthday_two,LunarCalendar_Birth_two=@LunarCalendar_Birth_two,DepartTime_two=@DepartTime_two,LunarCalendar_depart_two=@LunarCalendar_depart_two,"
                + "BirthType=@BirthType,DepartType=@DepartType,BirthType_Two=@BirthType_Two,DepartType_Two=@DepartType_Two,IsEncrypt=@IsEncrypt,GetPwd=@GetPwd,"
                + "ReadMe=@ReadMe,CreateId=@CreateId,Province=@Province,City=@City,Memorial_Type=@Memorial_Type,"
                + "NetIp=@NetIp,IsCheck=@IsCheck,IsWelfare=@IsWelfare,IsCommend=@IsCommend,Ishot=@Ishot,MusicId=@MusicId,IsDel=@IsDel,TempleId=@TempleId"
                + " where id=@id";
            // The count from ExcSql is returned unchanged.
            db op = new db();
            return op.ExcSql(sql, pr);
        }

        /// <summary>
        /// 管理员删除纪念馆（物理删除）
        /// </summary>
        /// <param name="filter">带where的条件</param>
        /// <returns>返回受影响的行</returns>
        public int Del(string filter)
        {
            db op = new db();
            // filter is appended directly and must begin with where; for example " where id=5"
            // gives "delete from memorial  where id=5". An empty filter leaves no where clause and
            // deletes every row.
            return op.ExcSql("delete from memorial " + filter);
        }

        /// <summary>
        /// 用户删除纪念馆（IsDel=1）
        /// </summary>
        /// <param name="filter">带where的条件</param>
        /// <returns>返回受影响的行</returns>
        public int UserDel(string filter)
        {
            db op = new db();
            // This follows the same filter convention as Del, but the rows stay and only IsDel
            // becomes 1; for example " where id=5" gives "update memorial set IsDel=1  where
            // id=5".
            return op.ExcSql("update memorial set IsDel=1 " + filter);
        }

        /// <summary>
        /// 获取纪念馆列表
        /// </summary>
        /// <param name="filter">带where的条件</param>
        /// <returns></returns>
        public DataTable GetDataTable(string filter)
        {
            db op = new db();
            // Every column is returned, so each row can be passed to GetModel. No IsDel filter is
            // added, so soft-deleted memorials appear unless the filter excludes them, and an
            // empty filter returns the whole table.
            return op.GetSql_DataTable("select * from memorial " + filter);
        }

        /// <summary>
        /// 数据行转纪念馆实体
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public memorial_model GetModel(DataRow dr)
        {
            // Every column is read by name, so the row must contain all of them, as rows from
            // GetDataTable do; a missing column makes the DataRow indexer throw. Text columns
            // holding NULL come back as "" through ToString.
            memorial_model md = new memorial_model();
            md.Id = StringHelper.isNumber_int(dr["id"]);
            // NumId is the value Add later uses to find the id of a newly inserted row.
            md.NumId = dr["Numid"].ToString();
            md.Names = dr["Names"].ToString();
            md.Surname = dr["Surname"].ToString();
            md.UserName = dr["UserName"].ToString();
            md.OtherName = dr["OtherName"].ToString();
            md.Picture = dr["Picture"].ToString();
            md.Sex = dr["Sex"].ToString();
            md.Nation = dr["Nation"].ToString();
            md.Place = dr["Place"].ToString();
            md.Occupation = dr["Occupation"].ToString();
            md.Belief = dr["Belief"].ToString();
            md.Birthday = dr["Birthday"].ToString();
            md.LunarCalendar_Birth = dr["LunarCalendar_Birth"].ToString();
            md.DepartTime = dr["DepartTime"].ToString();
            md.LunarCalendar_depart = dr["LunarCalendar_depart"].ToString();
            md.Surname_two = dr["Surname_two"].ToString();
            md.UserName_two = dr["UserName_two"].ToString();
            md.OtherName_two = dr["OtherName_two"].ToString();
            md.Picture_two = dr["Picture_two"].ToString();
            md.Sex_two = dr["Sex_two"].ToString();
            md.Nation_two = dr["Nation_two"].ToString();
            md.Place_two = dr["Place_two"].ToString();
            md.Occupation_two = dr["Occupation_two"].ToString();
            md.Belief_two = dr["Belief_two"].ToString();
            md.Birthday_two = dr["Birthday_two"].ToString();
            md.LunarCalendar_Birth_two = dr["LunarCalendar_Birth_two"].ToString();
            md.DepartTime_two = dr["DepartTime_two"].ToString();
            md.LunarCalendar_depart_two = dr["LunarCalendar_depart_two"].ToString();
            md.BirthType = dr["BirthType"].ToString();
            md.DepartType = dr["DepartType"].ToString();
            md.BirthType_Two = dr["BirthType_Two"].ToString();
            md.DepartType_Two = dr["DepartType_Two"].ToString();
            md.IsEncrypt = StringHelper.isNumber_int(dr["IsEncrypt"]);
            md.GetPwd = dr["GetPwd"].ToString();
            md.ReadMe = dr["ReadMe"].ToString();
            md.CreateId = StringHelper.isNumber_int(dr["CreateId"]);
            md.Province = StringHelper.isNumber_int(dr["Province"]);
            md.City = StringHelper.isNumber_int(dr["City"]);
            // Hot is first turned into a string and then parsed as a decimal, unlike the int
            // columns, which pass the raw value to isNumber_int.
            md.Hot = StringHelper.isNumber_decimal(dr["Hot"].ToString());
            md.Memorial_Type = StringHelper.isNumber_int(dr["Memorial_Type"]);
            // Update never writes Addtime, so this is the value stored when the row was added.
            md.Addtime = StringHelper.isDatetime(dr["Addtime"]);
            md.NetIp = dr["NetIp"].ToString();
            md.IsCheck = StringHelper.isNumber_int(dr["IsCheck"]);
            md.IsWelfare = StringHelper.isNumber_int(dr["IsWelfare"]);
            md.IsCommend = StringHelper.isNumber_int(dr["IsCommend"]);
            md.Ishot = StringHelper.isNumber_int(dr["Ishot"]);
            md.MusicId = StringHelper.isNumber_int(dr["MusicId"]);
            md.IsDel = StringHelper.isNumber_int(dr["IsDel"]);
            // IsIndexTop and the two IndexTop times are read here but written only by IndexOnTop,
            // never through Parameter.
            md.IsIndexTop = StringHelper.isNumber_int(dr["IsIndexTop"]);
            // The begin and end times are assigned only when the column is not NULL; otherwise the
            // properties keep the value a new memorial_model gives them.
            if (dr["IndexTop_BeginTime"] != DBNull.Value)
            {
                md.IndexTop_Begintime = StringHelper.isDatetime(dr["IndexTop_BeginTime"]);
            }
            // The end time follows the same NULL rule as the begin time.
            if (dr["IndexTop_Endtime"] != DBNull.Value)
            {
                md.IndexTop_Endtime = StringHelper.isDatetime(dr["IndexTop_Endtime"]);
            }
            md.TempleId = StringHelper.isNumber_int(dr["TempleId"]);
            return md;
        }

        /// <summary>
        /// 首页推荐（置顶及起止时间）
        /// </summary>
        /// <param name="md"></param>
        /// <returns>返回受影响的行</returns>
        public int IndexOnTop(memorial_model md)
        {
            // Any time equal to DateTime.MinValue is bound as DBNull.Value, so an unset time
            // clears the column instead of sending a date below the earliest value SQL Server's
            // datetime accepts. For example, a model with only IndexTop_Endtime set stores NULL as
            // the begin time.
            db.ParameterArry[] pr = {
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@IsIndexTop",objValue=md.IsIndexTop},
                                        new db.ParameterArry(){dbType=SqlDbType.DateTime,parName="@IndexTop_BeginTime",objValue=md.IndexTop_Begintime == DateTime.MinValue ? (object)DBNull.Value : md.IndexTop_Begintime},
                                        new db.ParameterArry(){dbType=SqlDbType.DateTime,parName="@IndexTop_Endtime",objValue=md.IndexTop_Endtime == DateTime.MinValue ? (object)DBNull.Value : md.IndexTop_Endtime},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@id",objValue=md.Id}
                                     };
            db op = new db();
            // Only the flag and the two times change; every other column keeps its value.
            return op.ExcSql("update memorial set IsIndexTop=@IsIndexTop,IndexTop_BeginTime=@IndexTop_BeginTime,IndexTop_Endtime=@IndexTop_Endtime where id=@id", pr);
        }

        /// <summary>
        /// 纪念馆访问密码设置
        /// </summary>
        /// <param name="md"></param>
        /// <returns>返回受影响的行</returns>
        public int MemorialPwd_Set(memorial_model md)
        {
            // Only IsEncrypt and GetPwd are written, and a null GetPwd becomes an empty string.
            db.ParameterArry[] pr = {
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@IsEncrypt",objValue=md.IsEncrypt},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@GetPwd",objValue=md.GetPwd ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@id",objValue=md.Id}
                                     };
            db op = new db();
            return op.ExcSql("update memorial set IsEncrypt=@IsEncrypt,GetPwd=@GetPwd where id=@id", pr);
        }

        /// <summary>
        /// 从list中的字符随机取出RndLen个组成馆号
        /// </summary>
        /// <param name="list">可用字符</param>
        /// <param name="RndLen">编号长度</param>
        /// <returns></returns>
        public string RndNum(ArrayList list, int RndLen)
        {
            // Each call seeds a new Random from a fresh Guid's hash code, so calls made in quick
            // succession get different seeds.
            Random rnd = new Random(Guid.NewGuid().GetHashCode());
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Elements are drawn with replacement, so they may repeat; for example, list {A,B,C}
            // with RndLen 4 can give "CABA". An RndLen of 0 or less yields an empty string. With
            // an empty list, Next(0) returns 0, so list[0] throws ArgumentOutOfRangeException.
            for (int i = 0; i < RndLen; i++)
            {
                // Append(object) writes each element's ToString, so an element longer than one
                // character makes the result longer than RndLen.
                sb.Append(list[rnd.Next(list.Count)]);
            }
            // The code is not checked here against Numid values already stored.
            return sb.ToString();
        }

        /// <summary>
        /// 审核 取消审核
        /// </summary>
        /// <param name="Id">纪念馆id</param>
        /// <param name="CancleOrIntro">1 审核 2 取消审核</param>
        /// <returns>返回受影响的行</returns>
        public int SetCheck(int Id, int CancleOrIntro)
        {
            // The value is written to IsCheck as given; the 1 and 2 meanings are caller
            // conventions and are not checked.
            return SetColumn("IsCheck", Id, CancleOrIntro);
        }

        /// <summary>
        /// 推荐 取消推荐
        /// </summary>
        /// <param name="Id">纪念馆id</param>
        /// <param name="CancleOrIntro">1推荐，2取消</param>
        /// <returns>返回受影响的行</returns>
        public int SetIntro(int Id, int CancleOrIntro)
        {
            // The flag is stored in the IsCommend column.
            return SetColumn("IsCommend", Id, CancleOrIntro);
        }

        /// <summary>
        /// 设置纪念馆背景音乐
        /// </summary>
        /// <param name="Id">纪念馆id</param>
        /// <param name="MusicId">音乐id</param>
        /// <returns>返回受影响的行</returns>
        public int SetMusic(int Id, int MusicId)
        {
            // MusicId is written as given, with no check that the music record exists.
            return SetColumn("MusicId", Id, MusicId);
        }

        /// <summary>
        /// 在线签到 取消签到
        /// </summary>
        /// <param name="Id">纪念馆id</param>
        /// <param name="CancleOrIntro">1成功签到 2取消签到</param>
        /// <returns>返回受影响的行</returns>
        public int SetOnlineSign(int Id, int CancleOrIntro)
        {
            // GetModel does not read IsOnlineSign back, so this flag never reaches memorial_model.
            return SetColumn("IsOnlineSign", Id, CancleOrIntro);
        }

        /// <summary>
        /// 按条件更新
        /// </summary>
        /// <param name="Upfilter">更新内容</param>
        /// <param name="filter">带where的条件</param>
        public void filterUpdate(string Upfilter, string filter)
        {
            db op = new db();
            // Upfilter is the set list, and filter must begin with where; for example Upfilter
            // "Ishot=1" and filter " where id=5" give "update memorial Set Ishot=1  where id=5".
            // An empty filter updates every row, and nothing is returned to the caller.
            op.Execute_Noget("update memorial Set " + Upfilter + " " + filter);
        }

        /// <summary>
        /// 按id设置单个整型列
        /// </summary>
        private int SetColumn(string column, int Id, int value)
        {
            // Only the value and id are bound as parameters. column is spliced into the statement
            // text, so it must be a real column name; all four callers pass a fixed literal.
            db.ParameterArry[] pr = {
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@value",objValue=value},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@id",objValue=Id}
                                     };
            db op = new db();
            // For example, SetCheck(7, 1) runs "update memorial set IsCheck=@value where id=@id"
            // with @value 1 and @id 7.
            return op.ExcSql("update memorial set " + column + "=@value where id=@id", pr);
        }

        /// <summary>
        /// 纪念馆参数
        /// </summary>
        private db.ParameterArry[] Parameter(memorial_model md)
        {
            // There is one entry for every placeholder in Add and Update, including @id for
            // Update's where clause. Strings fall back to "", ints and Addtime are bound directly,
            // and ReadMe is bound as Text while the other strings use VarChar.
            db.ParameterArry[] pr = {
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@Numid",objValue=md.NumId ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@Names",objValue=md.Names ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@Surname",objValue=md.Surname ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@UserName",objValue=md.UserName ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@OtherName",objValue=md.OtherName ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@Picture",objValue=md.Picture ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@Sex",objValue=md.Sex ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@Nation",objValue=md.Nation ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@Place",objValue=md.Place ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@Occupation",objValue=md.Occupation ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@Belief",objValue=md.Belief ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@Birthday",objValue=md.Birthday ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@LunarCalendar_Birth",objValue=md.LunarCalendar_Birth ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@DepartTime",objValue=md.DepartTime ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@LunarCalendar_depart",objValue=md.LunarCalendar_depart ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@Surname_two",objValue=md.Surname_two ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@UserName_two",objValue=md.UserName_two ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@OtherName_two",objValue=md.OtherName_two ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@Picture_two",objValue=md.Picture_two ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@Sex_two",objValue=md.Sex_two ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@Nation_two",objValue=md.Nation_two ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@Place_two",objValue=md.Place_two ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@Occupation_two",objValue=md.Occupation_two ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@Belief_two",objValue=md.Belief_two ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@Birthday_two",objValue=md.Birthday_two ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@LunarCalendar_Birth_two",objValue=md.LunarCalendar_Birth_two ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@DepartTime_two",objValue=md.DepartTime_two ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@LunarCalendar_depart_two",objValue=md.LunarCalendar_depart_two ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@BirthType",objValue=md.BirthType ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@DepartType",objValue=md.DepartType ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@BirthType_Two",objValue=md.BirthType_Two ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@DepartType_Two",objValue=md.DepartType_Two ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@IsEncrypt",objValue=md.IsEncrypt},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@GetPwd",objValue=md.GetPwd ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.Text,parName="@ReadMe",objValue=md.ReadMe ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@CreateId",objValue=md.CreateId},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@Province",objValue=md.Province},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@City",objValue=md.City},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@Memorial_Type",objValue=md.Memorial_Type},
                                        new db.ParameterArry(){dbType=SqlDbType.DateTime,parName="@Addtime",objValue=md.Addtime},
                                        new db.ParameterArry(){dbType=SqlDbType.VarChar,parName="@NetIp",objValue=md.NetIp ?? ""},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@IsCheck",objValue=md.IsCheck},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@IsWelfare",objValue=md.IsWelfare},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@IsCommend",objValue=md.IsCommend},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@Ishot",objValue=md.Ishot},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@MusicId",objValue=md.MusicId},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@IsDel",objValue=md.IsDel},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@TempleId",objValue=md.TempleId},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@id",objValue=md.Id}
                                     };
            // A new array is built on every call, so Add and Update never share parameter objects.
            return pr;
        }
    }
}
