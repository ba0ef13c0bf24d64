/*
 * Wraps an IAgent data object for agent login, lookup, update and insert. Every method except the
 * string-filter GetModel hands its arguments straight to that object and returns its result
 * unchanged, so return codes and exceptions come from the data layer.
 */
using System.Data;
using BrabeNix.DALFactory;
using BrabeNix.IDAL;
using BrabeNix.Model;

namespace BrabeNix.Bll
{
    public class AgentBLL
    {
        /// <summary>
        /// Created once for each AgentBLL instance through Conn.CreateAgent and shared by all its
        /// methods.
        /// </summary>
        private IAgent dal = Conn.CreateAgent();
        /// <summary>
        /// 代理登陆
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int AgentLogin(AgentModel model)
        {
            return dal.AgentLogin(model);
        }

        /// <summary>
        /// 获取代理商对象
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public AgentModel GetModel(DataRow dr)
        {
            return dal.GetModel(dr);
        }

        public AgentModel GetModel(string filter)
        {
            // Starts as an empty model, so a filter that matches no rows returns this blank object
            // rather than null. When several rows match, the loop keeps only the last one.
            AgentModel model = new AgentModel();
            DataTable dt = GetDataTable(filter);
            foreach (DataRow dr in dt.Rows)
            {
                model = GetModel(dr);
            }

            return model;
        }
        
        public AgentModel GetModel(int id)
        {
            return dal.GetModel(id);
        }

        public void UpdateAgentLast(int id)
        {
            dal.UpdateAgentLast(id);
        }

        public DataTable GetDataTable(string filter)
        {
            return dal.GetDataTable(filter);
        }
        /// <summary>
        /// 更新代理信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int UpdateAgent(AgentModel model)
        {
            return dal.UpdateAgent(model);
        }

        public int AddAgent(AgentModel model)
        {
            return  dal.AddAgent(model);
        }

    }
}
