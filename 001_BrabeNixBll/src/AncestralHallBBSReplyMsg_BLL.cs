/*
 * Replies on the ancestral-hall board are added, listed and deleted through a data-access object
 * from Conn. Filters are SQL condition text and are handed on unchanged. GetModel turns the first
 * matching row into a reply model.
 */
using BrabeNix.IDAL;
using BrabeNix.Model;
using System.Data;
using BrabeNix.DALFactory;
using BrabeNix.Common;
namespace BrabeNix.Bll
{
    public class AncestralHallBBSReplyMsg_BLL
    {
        IAncestralHallBBSReplyMsg Dal = Conn.CreateAncestralHallBBSReplyMsg_DAL();
        /// <summary>
        /// 提交回复
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Add(AncestralHallBBSReplyMsgModel model)
        {
            return Dal.Add(model);
        }
        /// <summary>
        /// 获取回复
        /// </summary>
        /// <param name="queryProperties"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public DataTable GetDataTable(string queryProperties, string filter)
        {
            return Dal.GetDataTable(queryProperties, filter);
        }
        /// <summary>
        /// 删除回复
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public int Delete(string filter)
        {
            return Dal.Delete(filter);
        }

        /// <summary>
        /// Queries all columns with the given filter, for example "id=3", and fills the model from
        /// row 0 only. With no rows the caller gets a new, unfilled model rather than null.
        /// </summary>
        public AncestralHallBBSReplyMsgModel GetModel(string filter)
        {
            DataTable dt = new DataTable();
            dt = GetDataTable("*", filter);
            AncestralHallBBSReplyMsgModel model = new AncestralHallBBSReplyMsgModel();
            if (dt.Rows.Count > 0)
            {
                // Column names must match these exactly, because the DataRow indexer throws
                // ArgumentException for an unknown column.
                model.Id = StringHelper.isNumber_int(dt.Rows[0]["id"].ToString());
                model.AncestralHallBBSMsgId = StringHelper.isNumber_int(dt.Rows[0]["AncestralHallBBSMsgId"].ToString());
                model.Content = dt.Rows[0]["Content"].ToString();
                model.PublishTime = StringHelper.isDatetime(dt.Rows[0]["PublishTime"].ToString());
                model.UserId = StringHelper.isNumber_int(dt.Rows[0]["UserId"].ToString());
            }

            return model;
        }
    }
}
