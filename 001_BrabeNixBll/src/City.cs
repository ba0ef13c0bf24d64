/*
 * Business layer for province and city records: it checks arguments, forwards calls to a city data
 * access object created per instance, and resolves names by scanning the child list of a province.
 * ProvinceName and CityName both load the rows whose parent is the given province, find the row
 * whose id matches the city, and turn that row into a model through the data layer.
 */
using System.Data;

using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrabeNix.Common;
using BrabeNix.DALFactory;
using BrabeNix.IDAL;
namespace BrabeNix.Bll
{
	/// <summary>
	/// 省市管理
	/// </summary>
	public class City
	{
        private ICity city = Conn.CreateCity();        

        /// <summary>
        /// 实体Model化
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public BrabeNix.Model.City_Model GetModel(DataRow dr)
        {
            return city.GetModel(dr);
        }

        /// <summary>
        /// 添加一个对象
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Add(BrabeNix.Model.City_Model model)
        {
            // A null model gives -1 without touching the data layer; update follows the same rule.
            if (model == null)
            {
                return -1;
            }
            return city.Add(model);
        }        
        
        /// <summary>
        /// 修改一个省市
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int update(BrabeNix.Model.City_Model model)
        {
            if (model == null)
            {
                return -1;
            }
            return city.update(model);
        }

        /// <summary>
        /// 删除一个省市
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int delete(int id)
        {
            // Ids of zero or below are rejected with -1, so only positive ids reach the data
            // layer.
            if (id <= 0)
                return -1;
            return city.delete(id);
        }

        /// <summary>
        /// 获取省市列表
        /// </summary>
        /// <param name="parentid"></param>
        /// <returns></returns>
        public DataTable CityList(int parentid)
        {
            return city.CityList(parentid);
        }

        /// <summary>
        /// 修改地市排序
        /// </summary>
        /// <param name="id"></param>
        public void UpdateOrder(int id)
        {
            city.UpdateOrder(id);
        }        

        /// <summary>
        /// 根据省ID，市ID，查询省名称
        /// </summary>
        /// <param name="provinceId"></param>
        /// <param name="cityId"></param>
        /// <returns></returns>
        public string ProvinceName(int provinceId,int cityId){
            BrabeNix.Model.City_Model m = new BrabeNix.Model.City_Model();
            DataTable dt = city.CityList(provinceId);
            // Every row is checked and the loop does not stop on a match, so if two rows share the
            // id the last one wins; with no match m stays the freshly constructed model and its
            // ProvinceName is returned.
            for (int i = 0; i < dt.Rows.Count; i++) {
                DataRow dr = dt.Rows[i];
                // The id cell is read as text and converted with StringHelper.isNumber_int, so it
                // is compared with cityId as an integer.
                if (StringHelper.isNumber_int(dr["id"].ToString())==cityId) {
                    m = city.GetModel(dr);
                }
            }
            return m.ProvinceName;
        }
        /// <summary>
        /// 根据市ID,查询市名称
        /// </summary>
        /// <param name="provinceId"></param>
        /// <param name="cityId"></param>
        /// <returns></returns>
        public string CityName(int provinceId, int cityId)
        {
            BrabeNix.Model.City_Model m = new BrabeNix.Model.City_Model();
            DataTable dt = city.CityList(provinceId);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                // Same scan as ProvinceName, but the matched model's ClassName is returned
                // instead.
                if (StringHelper.isNumber_int(dr["id"].ToString()) == cityId)
                {
                    m = city.GetModel(dr);
                }
            }
            return m.ClassName;
        }
        
	}
}
