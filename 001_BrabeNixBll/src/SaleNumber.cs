/*
 * Number records are added, edited and listed through a data-access object from Conn. Null models
 * are rejected before they reach that object. IsCommend turns a stored state value into display
 * text for the recommended flag.
 */
using BrabeNix.Model;
using BrabeNix.IDAL;
using BrabeNix.DALFactory;
using BrabeNix.SQLServerDAL;
using System.Data;
using System.Data.SqlClient;
using BrabeNix.Common;
namespace BrabeNix.Bll
{
    public class SaleNumber
    {
        /// <summary>
        /// One data-access object is obtained from Conn for each SaleNumber instance when the
        /// instance is constructed.
        /// </summary>
        private ISaleNumber  CreateNum = Conn.CreateSaleNumber();
        /// <summary>
        /// 添加数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int add(SaleNumber_Model  model)
        {
            // A null model returns -1 without calling the data layer; NumberIsTrue follows the
            // same rule.
            if (model==null)
            {
                return -1;
            }
         return    CreateNum.add(model);
        }
        /// <summary>
        /// 获取列队实体
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public SaleNumber_Model GetModel(DataRow dr)
        {
            // This row-based overload maps an existing row, such as one from GetDataTable. The id
            // overload leaves the lookup to the data layer.
            return CreateNum.GetModel(dr);
        }
        /// <summary>
        /// 获取单独实体
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public SaleNumber_Model GetModel(int id)
        {
            return CreateNum.GetModel(id);
        }
        /// <summary>
        /// 是否推荐
        /// </summary>
        /// <param name="_StateNum"></param>
        /// <returns></returns>
        public string IsCommend(string _StateNum)
        {
            // The value is converted with StringHelper.isNumber_int. A result of 1 shows as 推荐
            // (recommended), and any other converted value shows as 正常 (normal).
            if (StringHelper.isNumber_int(_StateNum) == 1)
            {
                return "推荐";
            }
            else
            {
                return "正常";
            }
        }
        /// <summary>
        /// 修改号码资料
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int NumberIsTrue(SaleNumber_Model model)
        {
            if (model == null) return -1;
          return   CreateNum.NumberIsTrue(model);
        }
        /// <summary>
        /// 获取档期数据集
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public DataTable GetDataTable(string filter)
        {
            return CreateNum.GetDataTable(filter);
        }
        /// <summary>
        /// 获取网签的档期数据集
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public DataTable GetNetMuIdDataTable(string filter)
        {
            return CreateNum.GetNetMuIdDataTable(filter);
    }
}
}
