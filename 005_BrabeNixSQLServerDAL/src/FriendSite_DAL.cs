/*
 * Stores and reads link entries in the FriendSite table: site name, URL, intro, logo, admin
 * contact, password, flags, ordering, type and channel. Add and update bind every value as a
 * parameter. Delete and update append a caller-supplied SQL fragment after a fixed "where id<>0 "
 * clause. GetModel(int) fetches one row by a bound id and hands it to GetModel(DataRow) for
 * field-by-field mapping.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BrabeNix.Model;
using BrabeNix.IDAL;
using BrabeNix.Common;

namespace BrabeNix.SQLServerDAL
{
    /// <summary>
    /// 设置数据加载操作类
    /// </summary>
    public class FriendSite_DAL : IFriendSite
    {
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Add(FriendSite_Model model)
        {
            // ret holds ExcSql's result after a successful insert.
            int ret = 0; db obj = new db();
            try
            {
                // A null model returns -1 at once, and a failed insert returns 0 from the catch,
                // so both 0 and -1 mean nothing was added.
                if (model == null)
                {
                    return -1;
                }
                else
                {
                    #region parms db.ParameterArry
                    // Thirteen parameters match the thirteen columns of the insert text below by
                    // name. Only LinkType and SiteName carry an explicit size, 4 and 100.
                    db.ParameterArry[] par = new db.ParameterArry[13];
                    par[0].dbType = System.Data.SqlDbType.Int;
                    par[0].parName = "@LinkType";
                    par[0].objValue = model.LinkType;
                    par[0].size = 4;


                    par[1].dbType = System.Data.SqlDbType.NVarChar;
                    par[1].parName = "@SiteName";
                    par[1].objValue = model.SiteName;
                    par[1].size = 100;

                    par[2].dbType = System.Data.SqlDbType.NVarChar;
                    par[2].parName = "@SiteUrl";
                    par[2].objValue = model.SiteUrl;

                    par[3].dbType = System.Data.SqlDbType.NVarChar;
                    par[3].parName = "@SiteIntro";
                    par[3].objValue = model.SiteIntro;

                    par[4].dbType = System.Data.SqlDbType.NVarChar;
                    par[4].parName = "@logoUrl";
                    par[4].objValue = model.LogoUrl;

                    par[5].dbType = System.Data.SqlDbType.NVarChar;
                    par[5].parName = "@SiteAdmin";
                    par[5].objValue = model.SiteAdmin;

                    par[6].dbType = System.Data.SqlDbType.NVarChar;
                    par[6].parName = "@Email";
                    par[6].objValue = model.Email;

                    par[7].dbType = System.Data.SqlDbType.NVarChar;
                    par[7].parName = "@SitePassWord";
                    par[7].objValue = model.SitePwd;

                    par[8].dbType = System.Data.SqlDbType.Int;
                    par[8].parName = "@IsGood";
                    par[8].objValue = model.IsGood;

                    par[9].dbType = System.Data.SqlDbType.Int;
                    par[9].parName = "@IsCheck";
                    par[9].objValue = model.IsCheck;

                    par[10].dbType = System.Data.SqlDbType.Int;
                    par[10].parName = "@Orders";
                    par[10].objValue = model.Orders;

                    par[11].dbType = System.Data.SqlDbType.Int;
                    par[11].parName = "@TypeId";
                    par[11].objValue = model.TypeId;

                    par[12].dbType = System.Data.SqlDbType.VarChar;
                    par[12].parName = "@Channel";
                    par[12].objValue = model.Channel;


                    #endregion
                    // Id and Addtime are not in the column list, so this insert does not set them.
                    string strSql = "Insert into FriendSite(LinkType,SiteName,SiteUrl,SiteIntro,logoUrl,SiteAdmin,Email,SitePassWord,IsGood,IsCheck,Orders,typeid,channel) values(@LinkType,@SiteName,@SiteUrl,@SiteIntro,@logoUrl,@SiteAdmin,@Email,@SitePassWord,@IsGood,@IsCheck,@Orders,@TypeId,@Channel)";

                    ret = obj.ExcSql(strSql, par);
                }

            }
            catch
            {
                ret = 0;
            }
            obj.close();
            return ret;
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public int Delete(string filter)
        {
            db obj = new db();
            int ret = 0;
            try
            {
                // filter is appended after "where id<>0 ", so it must start with a connective. For
                // example, " and id=7" gives "delete  From FriendSite where id<>0  and id=7". An
                // empty filter deletes every row whose id is not 0. Exceptions return -1.
                string cmdtext = "delete  From FriendSite where id<>0 " + filter;
                ret = obj.ExcSql(cmdtext);
            }
            catch
            {
                ret = -1;
            }
            return ret;
        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="model"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public int update(FriendSite_Model model, string filter)
        {
            int ret = 0; db obj = new db();
            try
            {
                // As in Add, a null model returns -1 and a failed statement returns 0 from the
                // catch.
                if (model == null)
                {
                    return -1;
                }
                else
                {
                    #region parms db.ParameterArry
                    // Only eleven parameters are built here. TypeId and Channel are not part of
                    // the SET list, so update leaves typeid and channel unchanged.
                    db.ParameterArry[] par = new db.ParameterArry[11];
                    par[0].dbType = System.Data.SqlDbType.Int;
                    par[0].parName = "@LinkType";
                    par[0].objValue = model.LinkType;
                    par[0].size = 4;


                    par[1].dbType = System.Data.SqlDbType.NVarChar;
                    par[1].parName = "@SiteName";
                    par[1].objValue = model.SiteName;
                    par[1].size = 100;

                    par[2].dbType = System.Data.SqlDbType.NVarChar;
                    par[2].parName = "@SiteUrl";
                    par[2].objValue = model.SiteUrl;

                    par[3].dbType = System.Data.SqlDbType.NVarChar;
                    par[3].parName = "@SiteIntro";
                    par[3].objValue = model.SiteIntro;

                    par[4].dbType = System.Data.SqlDbType.NVarChar;
                    par[4].parName = "@logoUrl";
                    par[4].objValue = model.LogoUrl;

                    par[5].dbType = System.Data.SqlDbType.NVarChar;
                    par[5].parName = "@SiteAdmin";
                    par[5].objValue = model.SiteAdmin;

                    par[6].dbType = System.Data.SqlDbType.NVarChar;
                    par[6].parName = "@Email";
                    par[6].objValue = model.Email;

                    par[7].dbType = System.Data.SqlDbType.NVarChar;
                    par[7].parName = "@SitePassWord";
                    par[7].objValue = model.SitePwd;

                    par[8].dbType = System.Data.SqlDbType.Int;
                    par[8].parName = "@IsGood";
                    par[8].objValue = model.IsGood;

                    par[9].dbType = System.Data.SqlDbType.Int;
                    par[9].parName = "@IsCheck";
                    par[9].objValue = model.IsCheck;

                    par[10].dbType = System.Data.SqlDbType.Int;
                    par[10].parName = "@Orders";
                    par[10].objValue = model.Orders;

                    #endregion
                    // filter follows the same rule as Delete, for example " and id=7". An empty
                    // filter gives every row whose id is not 0 the same values.
                    string strSql = "Update FriendSite Set LinkType=@LinkType,SiteName=@SiteName,SiteUrl=@SiteUrl,SiteIntro=@SiteIntro,logoUrl=@logoUrl,SiteAdmin=@SiteAdmin,Email=@Email,SitePassWord=@SitePassWord,IsGood=@IsGood,IsCheck=@IsCheck,Orders=@Orders where id<>0 " + filter;

                    ret = obj.ExcSql(strSql, par);
                }
            }
            catch
            {
                ret = 0;
            }
            obj.close();
            return ret;
        }
        /// <summary>
        /// 得到VO
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public FriendSite_Model GetModel(DataRow dr)
        {
            FriendSite_Model v = new FriendSite_Model();
            // Database NULLs arrive as DBNull.Value, pass these null tests and become empty
            // strings through ToString. Numeric columns are then handed to
            // StringHelper.isNumber_int.
            if (dr["id"] != null)
            {
                v.Id = StringHelper.isNumber_int(dr["id"].ToString());
            }
            if (dr["LinkType"] != null)
            {
                v.LinkType = StringHelper.isNumber_int(dr["LinkType"].ToString());
            }
            if (dr["SiteName"] != null)
            {
                v.SiteName = dr["SiteName"].ToString();
            }
            if (dr["SiteUrl"] != null)
            {
                v.SiteUrl = dr["SiteUrl"].ToString();
            }
            if (dr["SiteIntro"] != null)
            {
                v.SiteIntro = dr["SiteIntro"].ToString();
            }
            if (dr["logoUrl"] != null)
            {
                v.LogoUrl = dr["logoUrl"].ToString();
            }
            if (dr["SiteAdmin"] != null)
            {
                v.SiteAdmin = dr["SiteAdmin"].ToString();
            }
            if (dr["Email"] != null)
            {
                v.Email = dr["Email"].ToString();
            }
            if (dr["SitePassWord"] != null)
            {
                v.SitePwd = dr["SitePassWord"].ToString();
            }
            if (dr["Addtime"] != null)
            {
                // Addtime is parsed with Convert.ToDateTime, which throws on an empty string, so a
                // NULL Addtime makes this method throw rather than keep the default.
                v.Addtime = Convert.ToDateTime(dr["Addtime"].ToString());
            }
            if (dr["IsGood"] != null)
            {
                v.IsGood = StringHelper.isNumber_int(dr["IsGood"].ToString());
            }
            if (dr["IsCheck"] != null)
            {
                v.IsCheck = StringHelper.isNumber_int(dr["IsCheck"].ToString());
            }
            if (dr["channel"] != null)
            {
                v.Channel = dr["channel"].ToString();
            }
            if (dr["Orders"] != null)
            {
                v.Orders = StringHelper.isNumber_int(dr["Orders"].ToString());
            }
            if (dr["typeid"]!=null)
            {
                v.TypeId = StringHelper.isNumber_int(dr["typeid"].ToString());
            }
            return v;
        }
        /// <summary>
        /// 得到VO
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public FriendSite_Model GetModel(int id)
        {
            FriendSite_Model v = new FriendSite_Model();
            // The id is bound as a four-byte Int parameter, unlike the text filters used by Delete
            // and update.
            db.ParameterArry[] par = new db.ParameterArry[1];
            db obj = new db();
            par[0].parName = "@id";
            par[0].dbType = System.Data.SqlDbType.Int;
            par[0].objValue = id;
            par[0].size = 4;
            DataTable dt = obj.GetSql_DataTable("Select Top 1  * from FriendSite where id= @id", par);
            // Top 1 limits this to at most one pass. When no row has this id, the blank model
            // created above is returned instead of null.
            foreach (DataRow dr in dt.Rows)
            {
                v = GetModel(dr);
            }
            obj.close();
            return v;
        }
    }
}
