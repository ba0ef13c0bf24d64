/*
 * Business layer for ancestral hall announcements. Every method passes its arguments to a
 * data-access object and returns that object's result. The data-access object is built by the
 * factory when the class is instantiated. GetModel is the only method with its own logic: it
 * fetches a table with a filter and copies the table's first row into a fresh model.
 */
using System.Data;
using BrabeNix.DALFactory;
using BrabeNix.IDAL;
using BrabeNix.Common;
using BrabeNix.Model;
namespace BrabeNix.Bll
{
    /// <summary>
    /// AncestralHallBBSBLL 的摘要说明
    /// </summary>
    public class AncestralHallBBSBLL
    {
        /// <summary>
        /// The field initializer runs for each new instance, so every instance gets its own
        /// data-access object from the factory. All methods below go through this object.
        /// </summary>
        private readonly IAncestralHallBBS dal = DALFactory.Conn.CreateAncestralHallBBS();
        #region  BasicMethod
        
        /// <summary>
        /// 添加宗祠公告
        /// </summary>
        public int Add(BrabeNix.Model.AncestralHallBBS_Model model)
        {
            return dal.Add(model);
        }
        public int Update(BrabeNix.Model.AncestralHallBBS_Model model)
        {
            return dal.Update(model);
        }
        public int Delete(int id)
        {
            return dal.Delete(id);
        }
        public int Hidden(int id)
        {
            return dal.Hidden(id);
        }
        /// <summary>
        /// 根据宗祠ID查询宗祠公告
        /// </summary>
        public System.Data.DataTable getAncestralHallBBSByAncestralHallId(int id,string RequeryItems, int IsDel)
        {
            return dal.getAncestralHallBBSByAncestralHallId(id, RequeryItems, 0);
        }
        /// <summary>
        /// 修改发言框上墙壁
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int UpdateTopContent(BrabeNix.Model.AncestralHallBBS_Model model)
        {
            return dal.UpdateTopContent(model);//修改发言框上墙壁
        }

        public int UpdateBottomContent(BrabeNix.Model.AncestralHallBBS_Model model)
        {
            return dal.UpdateBottomContent(model);//修改发言框下墙壁
        }

        #endregion  BasicMethod

        #region ExtensionMethod
        public DataTable GetDataTable(string filter)
        {
            return dal.GetDataTable(filter);
        }
        /// <summary>
        /// Only the first matching row is used. When nothing matches, the newly constructed model
        /// is returned with its fields unset, so a null check cannot tell "no row" from "found".
        /// </summary>
        public BrabeNix.Model.AncestralHallBBS_Model GetModel(string filter)
        {
            AncestralHallBBS_Model model = new AncestralHallBBS_Model();
            DataTable dt = new DataTable();
            dt = GetDataTable(filter);
            if (dt.Rows.Count > 0)
            {
                // Each column is read as text and converted through StringHelper. The column names
                // must match those in the query result, or the DataRow indexer throws.
                model.AncestralHallId = StringHelper.isNumber_int(dt.Rows[0]["AncestralHallId"].ToString());
                model.BBSAnnouce = dt.Rows[0]["BBSAnnouce"].ToString();
                model.BBSBottom = dt.Rows[0]["BBSBottom"].ToString();
                model.BBSTop = dt.Rows[0]["BBSTop"].ToString();
                model.CreateTime = StringHelper.isDatetime(dt.Rows[0]["CreateTime"].ToString());
                model.Id = StringHelper.isNumber_int(dt.Rows[0]["Id"].ToString());
                model.IsCheck = StringHelper.isNumber_int(dt.Rows[0]["IsCheck"].ToString());
                model.IsDel = StringHelper.isNumber_int(dt.Rows[0]["IsDel"].ToString());
            }
            return model;
        }
        
        #endregion  ExtensionMethod
    }
}
