/*
 * Business layer for the love-declaration wall: adding messages, counting them and paging through
 * them, each by a direct call to a factory-created data-access object.
 */
using BrabeNix.Config;
using BrabeNix.Common;
using BrabeNix.IDAL;
using BrabeNix.Model;
using BrabeNix.DALFactory;
using System.Data.SqlClient;
namespace BrabeNix.Bll
{
    /// <summary>
    /// 爱情宣言墙...业务类.
    /// </summary>
    public class LoveWallBLL
    {
        private readonly ILoveWall dal = DALFactory.Conn.CreageLoveWall();
        public int AddLoveWallMsg(BrabeNix.Model.LoveWall_Model model)
        {
            return dal.AddLoveWallMsg(model);
        }

        /// <summary>
        /// 获得宣言总数...
        /// </summary>
        /// <returns></returns>
        public int GetLoveWallMsgNum()
        {
            return dal.GetLoveWallMsgNum();
        }

        /// <summary>
        /// 分页调用爱情宣言
        /// </summary>
        public SqlDataReader getGetLoveWallMsg(string searchContent, int pageIndex, int pageSize, int isCount)
        {
            // Returns an open SqlDataReader, so the caller owns it and must close or dispose it to
            // release its resources.
            return dal.getGetLoveWallMsg(searchContent, pageIndex, pageSize, isCount);
        }
    }
}
