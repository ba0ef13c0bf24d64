/*
 * Wraps the point-record data access object behind add, delete and lookup calls, and maps a
 * numeric usage state to a display label. Each instance gets its own data access object from the
 * Conn factory, and each call goes straight through to it.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrabeNix.DALFactory;
using BrabeNix.IDAL;
using BrabeNix.Model;
namespace BrabeNix.Bll
{
	/// <summary>
	///业务逻辑类AddPoint 的摘要说明。
	/// </summary>
	public class AddPoint
	{
        private IAddPoint point = Conn.CreateAddPoint();

        /// <summary>
        /// 增加一个模型
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Add(AddPoint_Model model)
        {
            // A null model is turned away with -1 before the data layer is reached; otherwise the
            // data layer's result is returned as is.
            if (model == null) return -1;
            return point.Add(model);
        }

        /// <summary>
        /// 销毁一个记录
        ///  </summary>
        /// <param name="id">this primary key</param>
        public int Del(int id)
        {
           
            return point.Del(id);
        }

        /// <summary>
        /// 根据ID查询实体
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public AddPoint_Model GetModel(int id)
        {
            return point.GetModel(id);
        }

        /// <summary>
        /// Maps 0 and 1 to their labels; any other state, such as 2 or -1, falls through the switch
        /// and gives an empty string.
        /// </summary>
        public static string EnumStr(int state)
        {
            string backstr = "";
            switch (state)
            {
                case 0:
                    backstr = "未使用";
                    break;
                case 1:
                    backstr = "已使用";
                    break;                
            }
            return backstr;
        } 

	}
}
