/*
 * Business layer for the items under an ancestral hall. Each method passes through to a
 * factory-created data-access object, except GetModel, which copies the first row a filter matches
 * into an item model.
 */
using System.Data;
using BrabeNix.IDAL;
using BrabeNix.DALFactory;
using BrabeNix.Common;
using BrabeNix.Model;

namespace BrabeNix.Bll
{
    /// <summary>
    /// 宗祠所有项目业务逻辑类 的摘要说明
    /// </summary>
    public class AncestralHallItemsBLL
    {
        /// <summary>
        /// A new data-access object from the factory for each instance; all methods use it.
        /// </summary>
        private readonly IAncestralHallItems dal = DALFactory.Conn.CreateAncestralHallItems();
        #region  BasicMethod
        /// <summary>
        /// 添加宗祠的分类项目
        /// </summary>
        public int Add(BrabeNix.Model.AncestralHallItems_Model model)
        {
            return dal.Add(model);
        }
        public int Update(BrabeNix.Model.AncestralHallItems_Model model)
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
        public int DeleteById(int id)
        {
            return dal.DeleteById(id);
        }
        public int HiddenById(int id)
        {
            return dal.HiddenById(id);
        }
        /// <summary>
        /// 根据项目宗祠ID查询所有项目
        /// </summary>
        public System.Data.DataTable getAncestralHallItemsByAncestralHallId(int id, string RequeryItems, int IsDel)
        {
            return dal.getAncestralHallItemsByAncestralHallId(id, RequeryItems, IsDel);
        }
        #endregion  BasicMethod
        #region ExtensionMethod
        public DataTable GetDataTable(string filter)
        {
            return dal.GetDataTable(filter);
        }
        /// <summary>
        /// Only the first matching row is read. With no match, a default-constructed model is
        /// returned, not null.
        /// </summary>
        public BrabeNix.Model.AncestralHallItems_Model GetModel(string filter)
        {
            DataTable dt=new DataTable();
            dt = GetDataTable(filter);
            BrabeNix.Model.AncestralHallItems_Model model = new AncestralHallItems_Model();
            if (dt.Rows.Count > 0)
            {
                // The id column is indexed in lower case here. The other fields are read as text
                // and converted through StringHelper, and every column name must exist in the
                // result or indexing throws.
                model.Id = StringHelper.isNumber_int(dt.Rows[0]["id"].ToString());
                model.AncestralHallId = StringHelper.isNumber_int(dt.Rows[0]["AncestralHallId"].ToString());
                model.CreateTime = StringHelper.isDatetime(dt.Rows[0]["CreateTime"].ToString());
                model.Introduction = dt.Rows[0]["Introduction"].ToString();
                model.IsCheck = StringHelper.isNumber_int(dt.Rows[0]["IsCheck"].ToString());
                model.IsDel = StringHelper.isNumber_int(dt.Rows[0]["IsDel"].ToString());
                model.IsSys = StringHelper.isNumber_int(dt.Rows[0]["IsSys"].ToString());
                model.ItemLogo = dt.Rows[0]["ItemLogo"].ToString();
                model.ItemName = dt.Rows[0]["ItemName"].ToString();
            }
            return model;
        }
        #endregion  ExtensionMethod

    }
}
