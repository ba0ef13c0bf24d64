using System.Data;
using BrabeNix.IDAL;
using BrabeNix.Model;
using BrabeNix.DALFactory;

namespace BrabeNix.Bll
{
    /// <summary>
    /// 功德捐款
    /// </summary>
    public class Alms_BLL
    {
        private readonly IAlms dal;
        public Alms_BLL()
        {
            dal = Conn.CreateAlms();
        }

        /// <summary>
        /// 增加一条捐款记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Add(Alms_Model model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public DataTable GetDataTable(string filter)
        {
            return dal.GetDataTable(filter);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public Alms_Model GetModel(DataRow dr)
        {
            return dal.GetModel(dr);
        }

        /// <summary>
        /// 设置支付状态
        /// </summary>
        /// <param name="isPay"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public int setPay(int isPay, string filter)
        {
            return dal.setPay(isPay, filter);
        }

        /// <summary>
        /// 删除捐款记录
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public int Delete(string filter)
        {
            return dal.Delete(filter);
        }
    }
}
