/*
 * Short messages between users are sent, updated, listed and deleted through a data-access object
 * from Conn. Filter and column-list strings pass through unchanged. GetModel is the only method
 * with its own logic: it maps one result row onto a MessageModel, so rows from GetDataTable must
 * include every column it reads.
 */
using BrabeNix.IDAL;
using BrabeNix.Model;
using BrabeNix.DALFactory;
using System.Data;
using BrabeNix.Common;

namespace BrabeNix.Bll
{
    public class MessageBLL
    {
        /// <summary>
        /// The object is created for each MessageBLL instance, so each new MessageBLL asks Conn for
        /// its own data-access object.
        /// </summary>
        private IMessage DAL = Conn.CreateMessage();
        /// <summary>
        /// 发送短信
        /// </summary>
        /// <param name="model"></param>
        /// <returns>返回0表示发送失败</returns>
        public int Add(MessageModel model)
        {
            return DAL.Add(model);
        }

        /// <summary>
        /// 更新短信
        /// </summary>
        /// <param name="model"></param>
        /// <returns>返回0表示发送失败</returns>
        public int Update(MessageModel model)
        {
            return DAL.Update(model);
        }
        /// <summary>
        /// 获取短消息集合
        /// </summary>
        /// <param name="SearchPropertys"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public DataTable GetDataTable(string SearchPropertys, string filter)
        {
            return DAL.GetDataTable(SearchPropertys, filter);
        }
        /// <summary>
        /// 取短信详细内容
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public MessageModel GetModel(DataRow row)
        {
            MessageModel model = new MessageModel();
            // A null row returns an empty model instead of throwing, so callers can pass a lookup
            // result without checking it first.
            if (row != null)
            {
                // Each column named here must exist in the row, or the DataRow indexer throws
                // ArgumentException. Numeric and date columns go through StringHelper conversions,
                // and Id reads the lower-case column "id".
                model.Content = row["Content"].ToString();
                model.Id = StringHelper.isNumber_int(row["id"].ToString());
                model.IsAll = StringHelper.isNumber_int(row["IsAll"].ToString());
                model.IsDel = StringHelper.isNumber_int(row["IsDel"].ToString());
                model.IsView = StringHelper.isNumber_int(row["IsView"].ToString());
                model.ReciverId = StringHelper.isNumber_int(row["ReciverId"].ToString());
                model.ReciverIsMaster = StringHelper.isNumber_int(row["ReciverIsMaster"].ToString());
                model.SenderId = StringHelper.isNumber_int(row["SenderId"].ToString());
                model.SenderIsMaster = StringHelper.isNumber_int(row["SenderIsMaster"].ToString());
                model.SendTime = StringHelper.isDatetime(row["SendTime"].ToString());
                model.Title = row["Title"].ToString();
                model.ViewTime = StringHelper.isDatetime(row["ViewTime"].ToString());
            }
            return model;
        }

        /// <summary>
        /// 删除短信
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public int Delete(string filter)
        {
            return DAL.Delete(filter);
        }

    }
}
