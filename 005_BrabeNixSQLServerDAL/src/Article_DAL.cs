/*
 * Reads and writes the Article table, creating a new DbHelper in each method. Each method fills an
 * array of name/type/value parameters and passes it to ExcSql, GetSqlDataReader or
 * GetSql_DataTable. Deletion is normally logical. DeleteArticle sets IsDel to 1, RebackArticle and
 * RebackAllArticle set it back to 0, and getKindsOfArticle returns only rows with IsDel=0.
 * PhyicDeleteArticle removes the row itself. The Set* methods and CheckArticle each write one flag
 * column for one ArticleID. AddArticle and UpdateArticle catch exceptions and return 0, while the
 * other write methods let exceptions reach the caller.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using BrabeNix.IDAL;
using BrabeNix.Model;
using BrabeNix.Enumerations;


namespace BrabeNix.SQLServerDAL
{
    public class Article_DAL : IArticle
    {

        /// <summary>
        /// 增加文章
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int AddArticle(Article_Model model)
        {
            DbHelper DB = new DbHelper();
            // There are 26 slots, one per column except ArticleID. Their order is the order of the
            // VALUES list below.
            DbHelper.ParameterArry[] pars = new DbHelper.ParameterArry[26];
            // Title and Content are bound as Text. The other string columns are bound as VarChar.
            pars[0].dbType = SqlDbType.Text; pars[0].objValue = model.Title; pars[0].parName = "@Title";
            pars[1].dbType = SqlDbType.VarChar; pars[1].objValue = model.Author; pars[1].parName = "@Author";
            pars[2].dbType = SqlDbType.VarChar; pars[2].objValue = model.CopyFrom; pars[2].parName = "@CopyFrom";
            // The flag-like columns (IsMaster, IsHot, IsTop, IsCommend, IsPassed, IncludePic,
            // IsDel and the TitleFont switches) are stored as Int. Whatever integer the model
            // holds is written as it is.
            pars[3].dbType = SqlDbType.Int; pars[3].objValue = model.IsMaster; pars[3].parName = "@IsMaster";
            pars[4].dbType = SqlDbType.Int; pars[4].objValue = model.EditorId; pars[4].parName = "@EditorId";
            pars[5].dbType = SqlDbType.VarChar; pars[5].objValue = model.KeyWord; pars[5].parName = "@KeyWord";
            pars[6].dbType = SqlDbType.Int; pars[6].objValue = model.Hits; pars[6].parName = "@Hits";
            pars[7].dbType = SqlDbType.DateTime; pars[7].objValue = model.UpdateTime; pars[7].parName = "@UpdateTime";
            pars[8].dbType = SqlDbType.Int; pars[8].objValue = model.IsHot; pars[8].parName = "@IsHot";
            pars[9].dbType = SqlDbType.Int; pars[9].objValue = model.IsTop; pars[9].parName = "@IsTop";
            pars[10].dbType = SqlDbType.Int; pars[10].objValue = model.IsCommend; pars[10].parName = "@IsCommend";
            pars[11].dbType = SqlDbType.Int; pars[11].objValue = model.IsPassed; pars[11].parName = "@IsPassed";
            pars[12].dbType = SqlDbType.Text; pars[12].objValue = model.Content; pars[12].parName = "@Content";
            pars[13].dbType = SqlDbType.Int; pars[13].objValue = model.IncludePic; pars[13].parName = "@IncludePic";
            pars[14].dbType = SqlDbType.VarChar; pars[14].objValue = model.DefaultPicUrl; pars[14].parName = "@DefaultPicUrl";
            pars[15].dbType = SqlDbType.Int; pars[15].objValue = model.ReadScore; pars[15].parName = "@ReadScore";
            pars[16].dbType = SqlDbType.Int; pars[16].objValue = model.ClassID; pars[16].parName = "@ClassID";
            pars[17].dbType = SqlDbType.Int; pars[17].objValue = model.IsDel; pars[17].parName = "@IsDel";
            pars[18].dbType = SqlDbType.VarChar; pars[18].objValue = model.TitleFontColor; pars[18].parName = "@TitleFontColor";
            pars[19].dbType = SqlDbType.Int; pars[19].objValue = model.TitleFontType; pars[19].parName = "@TitleFontType";
            pars[20].dbType = SqlDbType.Int; pars[20].objValue = model.TitleFontBlod; pars[20].parName = "@TitleFontBlod";
            pars[21].dbType = SqlDbType.Int; pars[21].objValue = model.TitleFontIta; pars[21].parName = "@TitleFontIta";
            pars[22].dbType = SqlDbType.Int; pars[22].objValue = model.MaxCharPerPage; pars[22].parName = "@MaxCharPerPage";
            pars[23].dbType = SqlDbType.Int; pars[23].objValue = model.AppraiseNum; pars[23].parName = "@AppraiseNum";
            pars[24].dbType = SqlDbType.Int; pars[24].objValue = model.ChannelTypeID; pars[24].parName = "@ChannelTypeID";
            pars[25].dbType = SqlDbType.Int; pars[25].objValue = model.ChannelType; pars[25].parName = "@ChannelType";
            // The insert has no column list. The 26 values therefore have to follow the table's
            // column order after ArticleID, which is the same order getArticleModelByArticleID
            // reads by ordinal 1 to 26.
            string sql = "INSERT INTO [Article] VALUES (@Title,@Author,@CopyFrom,@IsMaster,@EditorId,@KeyWord,@Hits,@UpdateTime,@IsHot,@IsTop,@IsCommend,@IsPassed,@Content,@IncludePic,@DefaultPicUrl,@ReadScore,@ClassID,@IsDel,@TitleFontColor,@TitleFontType,@TitleFontBlod,@TitleFontIta,@MaxCharPerPage,@AppraiseNum,@ChannelTypeID,@ChannelType)";
            // i starts at 0. If ExcSql throws, the catch leaves i at 0, so callers see 0 for both
            // a failed insert and one that changed nothing.
            int i = 0;
            try
            {
                i = DB.ExcSql(sql, pars);
              
            }
            catch (Exception)
            {
               
            }
            return i;
        }




        /// <summary>
        /// 修改文章
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int UpdateArticle(Article_Model model)
        {
            DbHelper DB = new DbHelper();
            // There are 27 slots: the 26 column values in the same order as AddArticle, plus
            // ArticleID at index 26 for the where clause.
            DbHelper.ParameterArry[] pars = new DbHelper.ParameterArry[27];
            pars[0].dbType = SqlDbType.Text; pars[0].objValue = model.Title; pars[0].parName = "@Title";
            pars[1].dbType = SqlDbType.VarChar; pars[1].objValue = model.Author; pars[1].parName = "@Author";
            pars[2].dbType = SqlDbType.VarChar; pars[2].objValue = model.CopyFrom; pars[2].parName = "@CopyFrom";
            pars[3].dbType = SqlDbType.Int; pars[3].objValue = model.IsMaster; pars[3].parName = "@IsMaster";
            pars[4].dbType = SqlDbType.Int; pars[4].objValue = model.EditorId; pars[4].parName = "@EditorId";
            pars[5].dbType = SqlDbType.VarChar; pars[5].objValue = model.KeyWord; pars[5].parName = "@KeyWord";
            pars[6].dbType = SqlDbType.Int; pars[6].objValue = model.Hits; pars[6].parName = "@Hits";
            pars[7].dbType = SqlDbType.DateTime; pars[7].objValue = model.UpdateTime; pars[7].parName = "@UpdateTime";
            pars[8].dbType = SqlDbType.Int; pars[8].objValue = model.IsHot; pars[8].parName = "@IsHot";
            pars[9].dbType = SqlDbType.Int; pars[9].objValue = model.IsTop; pars[9].parName = "@IsTop";
            pars[10].dbType = SqlDbType.Int; pars[10].objValue = model.IsCommend; pars[10].parName = "@IsCommend";
            pars[11].dbType = SqlDbType.Int; pars[11].objValue = model.IsPassed; pars[11].parName = "@IsPassed";
            pars[12].dbType = SqlDbType.Text; pars[12].objValue = model.Content; pars[12].parName = "@Content";
            pars[13].dbType = SqlDbType.Int; pars[13].objValue = model.IncludePic; pars[13].parName = "@IncludePic";
            pars[14].dbType = SqlDbType.VarChar; pars[14].objValue = model.DefaultPicUrl; pars[14].parName = "@DefaultPicUrl";
            pars[15].dbType = SqlDbType.Int; pars[15].objValue = model.ReadScore; pars[15].parName = "@ReadScore";
            pars[16].dbType = SqlDbType.Int; pars[16].objValue = model.ClassID; pars[16].parName = "@ClassID";
            pars[17].dbType = SqlDbType.Int; pars[17].objValue = model.IsDel; pars[17].parName = "@IsDel";
            pars[18].dbType = SqlDbType.VarChar; pars[18].objValue = model.TitleFontColor; pars[18].parName = "@TitleFontColor";
            pars[19].dbType = SqlDbType.Int; pars[19].objValue = model.TitleFontType; pars[19].parName = "@TitleFontType";
            pars[20].dbType = SqlDbType.Int; pars[20].objValue = model.TitleFontBlod; pars[20].parName = "@TitleFontBlod";
            pars[21].dbType = SqlDbType.Int; pars[21].objValue = model.TitleFontIta; pars[21].parName = "@TitleFontIta";
            pars[22].dbType = SqlDbType.Int; pars[22].objValue = model.MaxCharPerPage; pars[22].parName = "@MaxCharPerPage";
            pars[23].dbType = SqlDbType.Int; pars[23].objValue = model.AppraiseNum; pars[23].parName = "@AppraiseNum";
            pars[24].dbType = SqlDbType.Int; pars[24].objValue = model.ChannelTypeID; pars[24].parName = "@ChannelTypeID";
            pars[25].dbType = SqlDbType.Int; pars[25].objValue = model.ChannelType; pars[25].parName = "@ChannelType";
            pars[26].dbType = SqlDbType.Int; pars[26].objValue = model.ArticleID; pars[26].parName = "@ArticleID";
            // Every column except ArticleID is overwritten from the model. Passing a model with
            // unset fields writes their defaults over the stored values.
            string sql = "update  Article set Title=@Title,Author=@Author,CopyFrom=@CopyFrom,IsMaster=@IsMaster,EditorId=@EditorId,KeyWord=@KeyWord,Hits=@Hits,UpdateTime=@UpdateTime,IsHot=@IsHot,IsTop=@IsTop,IsCommend=@IsCommend,IsPassed=@IsPassed,Content=@Content,IncludePic=@IncludePic,DefaultPicUrl=@DefaultPicUrl,ReadScore=@ReadScore,ClassID=@ClassID,IsDel=@IsDel,TitleFontColor=@TitleFontColor,TitleFontType=@TitleFontType,TitleFontBlod=@TitleFontBlod,TitleFontIta=@TitleFontIta,MaxCharPerPage=@MaxCharPerPage,AppraiseNum=@AppraiseNum,ChannelTypeID=@ChannelTypeID,ChannelType=@ChannelType where ArticleID=@ArticleID";
            // As in AddArticle, an exception is caught and 0 is returned.
            int i = 0;
            try
            {
                i = DB.ExcSql(sql, pars);
                
            }
            catch (Exception)
            {
              
            }
            return i;
        }


        /// <summary>
        /// 根据文章表的主键ArticleID获取实例
        /// </summary>
        /// <param name="ArticleID"></param>
        /// <returns></returns>
        public Article_Model getArticleModelByArticleID(int ArticleID)
        {
            // If no row matches, this default-constructed model is returned. Its ArticleID is the
            // int default of 0.
            Article_Model model = new Article_Model();

            DbHelper DB = new DbHelper();
            DbHelper.ParameterArry[] pars = new DbHelper.ParameterArry[1];
            pars[0].dbType = SqlDbType.Int; pars[0].objValue = ArticleID; pars[0].parName = "@ArticleID";
            // SELECT * is read by column position below, so the table's column order must stay as
            // the ordinals assume.
            string sql = "SELECT * FROM [Article] where ArticleID=@ArticleID";
            SqlDataReader DR = DB.GetSqlDataReader(sql, pars);
            try
            {
                // The loop copies every row it reads into the same model, so the last row read is
                // the one returned. ArticleID is the filter, so at most one row is expected.
                while (DR.Read())
                {
                    // GetInt32, GetString and GetDateTime throw on a NULL value. Every column read
                    // here must therefore be non-NULL in the stored row.
                    model.ArticleID = DR.GetInt32(0);
                    model.Title = DR.GetString(1);
                    model.Author = DR.GetString(2);
                    model.CopyFrom = DR.GetString(3);
                    model.IsMaster = DR.GetInt32(4);
                    model.EditorId = DR.GetInt32(5);
                    model.KeyWord = DR.GetString(6);
                    model.Hits = DR.GetInt32(7);
                    model.UpdateTime = DR.GetDateTime(8);
                    model.IsHot = DR.GetInt32(9);
                    model.IsTop = DR.GetInt32(10);
                    model.IsCommend = DR.GetInt32(11);
                    model.IsPassed = DR.GetInt32(12);
                    model.Content = DR.GetString(13);
                    model.IncludePic = DR.GetInt32(14);
                    model.DefaultPicUrl = DR.GetString(15);
                    model.ReadScore = DR.GetInt32(16);
                    model.ClassID = DR.GetInt32(17);
                    model.IsDel = DR.GetInt32(18);
                    model.TitleFontColor = DR.GetString(19);
                    model.TitleFontType = DR.GetInt32(20);
                    model.TitleFontBlod = DR.GetInt32(21);
                    model.TitleFontIta = DR.GetInt32(22);
                    model.MaxCharPerPage = DR.GetInt32(23);
                    model.AppraiseNum = DR.GetInt32(24);
                    model.ChannelTypeID = DR.GetInt32(25);
                    model.ChannelType = DR.GetInt32(26);
                }
            }
            finally
            {
                // The finally block closes and disposes the helper whether or not reading
                // succeeded, so the reader cannot be used after this method returns.
                DB.close();
                DB.Dispose();
            }
            return model;
        }

        /// <summary>
        /// 逻辑删除文章
        /// </summary>
        /// <param name="ArticleID"></param>
        /// <returns></returns>
        public int DeleteArticle(int ArticleID)
        {
            // This is a logical delete. The row stays in the table with IsDel=1, getKindsOfArticle
            // no longer returns it, and RebackArticle can restore it.
            string sql = "update Article set IsDel=1 where ArticleID=@ArticleID";
            DbHelper DB = new DbHelper();
            DbHelper.ParameterArry[] pars = new DbHelper.ParameterArry[1];
            pars[0].dbType = SqlDbType.Int; pars[0].objValue = ArticleID; pars[0].parName = "@ArticleID";
            int i = 0;
            // The result of ExcSql is returned directly, with no catch.
            i = DB.ExcSql(sql, pars);
            return i;
        }

        /// <summary>
        /// 物理删除文章
        /// </summary>
        /// <param name="ArticleID"></param>
        /// <returns></returns>
        public int PhyicDeleteArticle(int ArticleID)
        {
            // This removes the row permanently. Unlike DeleteArticle, RebackArticle cannot undo
            // it.
            string sql = "delete from Article where ArticleID=@ArticleID";
            DbHelper DB = new DbHelper();
            DbHelper.ParameterArry[] pars = new DbHelper.ParameterArry[1];
            pars[0].dbType = SqlDbType.Int; pars[0].objValue = ArticleID; pars[0].parName = "@ArticleID";
            int i = 0;
            i = DB.ExcSql(sql, pars);
            return i;
        }

        public int CheckArticle(int ArticleID)
        {
            // This always sets IsPassed to 1. SetCheck can write any value, including 0.
            string sql = "update Article set IsPassed=1 where ArticleID=@ArticleID";
            DbHelper DB = new DbHelper();
            DbHelper.ParameterArry[] pars = new DbHelper.ParameterArry[1];
            pars[0].dbType = SqlDbType.Int; pars[0].objValue = ArticleID; pars[0].parName = "@ArticleID";
            int i = 0;
            i = DB.ExcSql(sql, pars);
            return i;
        }


        public int RebackArticle(int ArticleID)
        {
            // This reverses DeleteArticle for one article by setting IsDel back to 0.
            string sql = "update Article set IsDel=0 where ArticleID=@ArticleID";
            DbHelper DB = new DbHelper();
            DbHelper.ParameterArry[] pars = new DbHelper.ParameterArry[1];
            pars[0].dbType = SqlDbType.Int; pars[0].objValue = ArticleID; pars[0].parName = "@ArticleID";
            int i = 0;
            i = DB.ExcSql(sql, pars);
            return i;
        }

        public int RebackAllArticle()
        {
            // This restores every logically deleted article in a single statement. It takes no
            // parameters.
            string sql = "update Article set IsDel=0 where IsDel=1";
            DbHelper DB = new DbHelper();          
            int i = 0;
            i = DB.ExcSql(sql);
            return i;
        }


        public DataTable getKindsOfArticle(string queryPropertys,int IsMaster,int EditorId,int ChannelTypeID,Channel_Enum.Channel_Type channelType,int ClassId)
        {
            DataTable dt = new DataTable();
            // queryPropertys is concatenated into the column list as raw text, for example
            // "ArticleID,Title". All five filters must match exactly, and soft-deleted rows (IsDel
            // other than 0) are excluded.
            string sql = "select " + queryPropertys + " from Article where IsMaster=@IsMaster and EditorId=@EditorId and ChannelTypeID=@ChannelTypeID and ChannelType=@ChannelType and ClassID=@ClassID and IsDel=0";
            DbHelper.ParameterArry[] pars = new DbHelper.ParameterArry[5];
            pars[0].dbType = System.Data.SqlDbType.Int; pars[0].parName = "@IsMaster"; pars[0].objValue = IsMaster;
            pars[1].dbType = System.Data.SqlDbType.Int; pars[1].parName = "@EditorId"; pars[1].objValue = EditorId;
            pars[2].dbType = System.Data.SqlDbType.Int; pars[2].parName = "@ChannelTypeID"; pars[2].objValue = ChannelTypeID;
            // The enum is bound as its underlying integer value, because the ChannelType column is
            // compared as Int.
            pars[3].dbType = System.Data.SqlDbType.Int; pars[3].parName = "@ChannelType"; pars[3].objValue = (int)channelType;
            pars[4].dbType = System.Data.SqlDbType.Int; pars[4].parName = "@ClassID"; pars[4].objValue = ClassId;
            DbHelper db = new DbHelper();
            dt = db.GetSql_DataTable(sql, pars);
            return dt;
        }


        /// <summary>
        /// SubmitOrCancle is written into IsTop without checks. For example, SetTop(12, 1) sets
        /// IsTop=1 for article 12, and SetTop(12, 0) clears it.
        /// </summary>
        public int SetTop(int ArticleId,int SubmitOrCancle)
        {
            string sql = "update Article set IsTop=@IsTop where ArticleID=@ArticleID";
            DbHelper db = new DbHelper();
            DbHelper.ParameterArry[] pars = new DbHelper.ParameterArry[2];
            pars[0].dbType = System.Data.SqlDbType.Int; pars[0].objValue = ArticleId; pars[0].parName = "@ArticleID";
            pars[1].dbType = System.Data.SqlDbType.Int; pars[1].objValue = SubmitOrCancle; pars[1].parName = "@IsTop";
            int i = 0;
            i = db.ExcSql(sql, pars);
            return i;
        }

        /// <summary>
        /// This follows the same pattern as SetTop, but writes the given value into IsCommend.
        /// </summary>
        public int SetCommend(int ArticleId,int SubmitOrCancle)
        {
            string sql = "update Article set IsCommend=@IsCommend where ArticleID=@ArticleID";
            DbHelper db = new DbHelper();
            DbHelper.ParameterArry[] pars = new DbHelper.ParameterArry[2];
            pars[0].dbType = System.Data.SqlDbType.Int; pars[0].objValue = ArticleId; pars[0].parName = "@ArticleID";
            pars[1].dbType = System.Data.SqlDbType.Int; pars[1].objValue = SubmitOrCancle; pars[1].parName = "@IsCommend";
            int i = 0;
            i = db.ExcSql(sql, pars);
            return i;
        }

        /// <summary>
        /// This follows the same pattern as SetTop, but writes the given value into IsHot.
        /// </summary>
        public int SetHot(int ArticleId,int SubmitOrCancle)
        {
            string sql = "update Article set IsHot=@IsHot where ArticleID=@ArticleID";
            DbHelper db = new DbHelper();
            DbHelper.ParameterArry[] pars = new DbHelper.ParameterArry[2];
            pars[0].dbType = System.Data.SqlDbType.Int; pars[0].objValue = ArticleId; pars[0].parName = "@ArticleID";
            pars[1].dbType = System.Data.SqlDbType.Int; pars[1].objValue = SubmitOrCancle; pars[1].parName = "@IsHot";
            int i = 0;
            i = db.ExcSql(sql, pars);
            return i;
        }

        /// <summary>
        /// This writes any value into IsPassed. CheckArticle covers only the case of setting it to
        /// 1.
        /// </summary>
        public int SetCheck(int ArticleId, int SubmitOrCancle)
        {
            string sql = "update Article set IsPassed=@IsPassed where ArticleID=@ArticleID";
            DbHelper db = new DbHelper();
            DbHelper.ParameterArry[] pars = new DbHelper.ParameterArry[2];
            pars[0].dbType = System.Data.SqlDbType.Int; pars[0].objValue = ArticleId; pars[0].parName = "@ArticleID";
            pars[1].dbType = System.Data.SqlDbType.Int; pars[1].objValue = SubmitOrCancle; pars[1].parName = "@IsPassed";
            int i = 0;
            i = db.ExcSql(sql, pars);
            return i;
        }
    }
}
