/*
 * Contract for articles: create, update and load by id, two kinds of delete, check and reback
 * operations, one list query that takes several criteria, and four flag setters.
 */
using System.Data;
using BrabeNix.Model;
using BrabeNix.Enumerations;
namespace BrabeNix.IDAL
{
    /// <summary>
    /// 文章数据访问。实现：BrabeNix.SQLServerDAL.Article_DAL。
    /// </summary>
    public interface IArticle
    {
        int AddArticle(Article_Model model);
        int UpdateArticle(Article_Model model);
        Article_Model getArticleModelByArticleID(int ArticleID);
        int DeleteArticle(int ArticleID);
        int PhyicDeleteArticle(int ArticleID);
        int CheckArticle(int ArticleID);
        int RebackArticle(int ArticleID);
        int RebackAllArticle();
        DataTable getKindsOfArticle(string queryPropertys, int IsMaster, int EditorId, int ChannelTypeID, Channel_Enum.Channel_Type channelType, int ClassId);
        /// <summary>
        /// SetTop, SetCommend, SetHot and SetCheck share one signature, an article id plus an int
        /// SubmitOrCancle, so callers can switch between them without other changes.
        /// </summary>
        int SetTop(int ArticleId, int SubmitOrCancle);
        int SetCommend(int ArticleId, int SubmitOrCancle);
        int SetHot(int ArticleId, int SubmitOrCancle);
        int SetCheck(int ArticleId, int SubmitOrCancle);
    }
}
