/*
 * Adds score records through a data access object; instances come only from CreateNew, because the
 * constructor is private.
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
	/// Integral_Bll
	/// </summary>
	public class Integral
	{
        private IIntegral IntegralDAL= Conn.CreateIntegral();

        private Integral()
        { }
        /// <summary>
        /// 增加一条积分记录
        /// </summary>
        /// <param name="model">实体类</param>
        /// <returns></returns>
        public int Add(Integral_Model model)
        {
            // A null model gives -1 without calling the data layer.
            if (model == null) return -1;
            return IntegralDAL.Add(model);
        }


        /// <summary>
        /// Each read builds a new instance with its own data access object.
        /// </summary>
        public static Integral CreateNew
        {
            get
            {
                return new Integral();
            }
        }
	}
}
