using BrabeNix.Model;
using BrabeNix.DALFactory;
using BrabeNix.IDAL;
using System.Data;
using BrabeNix.Enumerations;

namespace BrabeNix.Bll
{
    /// <summary>
    /// Most bool methods here turn the data layer's int into true only when it is above zero, so
    /// zero and negative results both read as false.
    /// </summary>
    public class Article
    {
        private IArticle art = Conn.CreateArticle();
        /// <summary>
        /// 发布文章
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool AddArticle(Article_Model model)
        {
            return art.AddArticle(model) > 0 ? true : false;
        }
        /// <summary>
        /// 更新文章
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool UpdateArticle(Article_Model model)
        {
            return art.UpdateArticle(model) > 0 ? true : false;
        }
        /// <summary>
        /// 通过id选出文章模型
        /// </summary>
        /// <param name="ArticleID"></param>
        /// <returns></returns>
        public Article_Model getArticleModelByArticleID(int ArticleID)
        {
            return art.getArticleModelByArticleID(ArticleID);
        }
        /// <summary>
        /// 删除文章
        /// </summary>
        /// <param name="ArticleID"></param>
        /// <returns></returns>
        public bool DeleteArticle(int ArticleID)
        {
            return art.DeleteArticle(ArticleID) > 0 ? true : false;
        }
        /// <summary>
        /// 物理删除
        /// </summary>
        /// <param name="ArticleID"></param>
        /// <returns></returns>
        public int PhyicDeleteArticle(int ArticleID)
        {
            // Unlike DeleteArticle, this passes the raw int from the data layer through unchanged.
            return art.PhyicDeleteArticle(ArticleID);
        }
        /// <summary>
        /// 审核通过
        /// </summary>
        /// <param name="ArticleID"></param>
        /// <returns></returns>
        public bool CheckArticle(int ArticleID)
        {
            return art.CheckArticle(ArticleID) > 0 ? true : false;
        }
        /// <summary>
        /// 回收站还原文章
        /// </summary>
        /// <param name="ArticleID"></param>
        /// <returns></returns>
        public bool RebackArticle(int ArticleID)
        {
            return art.RebackArticle(ArticleID) > 0 ? true : false;
        }
        /// <summary>
        /// 全部还原
        /// </summary>
        /// <returns></returns>
        public bool RebackAllArticle()
        {
            return art.RebackAllArticle() > 0 ? true : false;
        }

        /// <summary>
        /// 分类获取文章
        /// </summary>
        /// <param name="queryPropertys"></param>
        /// <param name="IsMaster"></param>
        /// <param name="EditorId"></param>
        /// <param name="ChannelTypeID"></param>
        /// <param name="channelType"></param>
        /// <param name="ClassId"></param>
        /// <returns></returns>
        public DataTable getKindsOfArticle(string queryPropertys, int IsMaster, int EditorId, int ChannelTypeID, Channel_Enum.Channel_Type channelType, int ClassId)
        {
            return art.getKindsOfArticle(queryPropertys, IsMaster, EditorId, ChannelTypeID, channelType, ClassId);
        }

        /// <summary>
        /// 设置置顶
        /// </summary>
        /// <param name="ArticleId"></param>
        /// <param name="SubmitOrCancle"></param>
        public int SetTop(int ArticleId,int SubmitOrCancle)
        {
            return art.SetTop(ArticleId, SubmitOrCancle);
        }
        /// <summary>
        /// 设置推荐
        /// </summary>
        /// <param name="ArticleId"></param>
        /// <param name="SubmitOrCancle"></param>
        public int SetCommend(int ArticleId, int SubmitOrCancle)
        {
            return art.SetCommend(ArticleId, SubmitOrCancle);
        }
        /// <summary>
        /// 设置热点
        /// </summary>
        /// <param name="ArticleId"></param>
        /// <param name="SubmitOrCancle"></param>
        public int SetHot(int ArticleId ,int SubmitOrCancle)
        {
            return art.SetHot(ArticleId, SubmitOrCancle);
        }
        /// <summary>
        /// 审核通过
        /// </summary>
        /// <param name="ArticleId"></param>
        /// <param name="SubmitOrCancle"></param>
        /// <returns></returns>
        public int SetCheck(int ArticleId,int SubmitOrCancle)
        {
            return art.SetCheck(ArticleId, SubmitOrCancle);
        }
        public DataTable nextItem(int id)
        {
            // Picks the nearest article with a smaller ArticleId: descending order with top 1
            // returns the id just below. For id 10 with rows 7, 8 and 12 it returns 8. An empty
            // table means there is no such row.
            string strSql = "select top 1 *from Article where ArticleId<{0} order by ArticleId desc";
            // id is an int, so the formatted text only ever holds digits and an optional minus
            // sign.
            strSql = string.Format(strSql, id);
            // Reads through SQLServerDAL.DbHelper directly instead of the IArticle instance from
            // the factory.
            SQLServerDAL.DbHelper easyData = new SQLServerDAL.DbHelper();

            return easyData.GetSql_DataTable(strSql);
        }
        public DataTable preItem(int id)
        {
            // Mirror of nextItem: returns the nearest larger ArticleId. For id 10 with rows 7, 8
            // and 12 it returns 12.
            string strSql = "select top 1 *from Article where ArticleId>{0} order by ArticleId asc";

            strSql = string.Format(strSql, id);
            SQLServerDAL.DbHelper easyData = new SQLServerDAL.DbHelper();
            return easyData.GetSql_DataTable(strSql);
        }
    }
}
