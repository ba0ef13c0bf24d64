/*
 * Declares agent login, creation, update, last-access update and listing, plus loading an
 * AgentModel from a DataRow or by id.
 */
using System.Data;
using BrabeNix.Model;
namespace BrabeNix.IDAL
{
    /// <summary>
    /// 代理商数据访问。实现：BrabeNix.SQLServerDAL.AgentDAL。
    /// </summary>
    public interface IAgent
    {
        int AgentLogin(AgentModel model);
        AgentModel GetModel(DataRow dr);
        int AddAgent(AgentModel model);
        int UpdateAgent(AgentModel model);
        AgentModel GetModel(int id);
        void UpdateAgentLast(int id);
        DataTable GetDataTable(string filter);
    }
}
