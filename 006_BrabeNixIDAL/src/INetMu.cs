/*
 * Contract for NetMu records: RndNum over an ArrayList, an existence test for a string MuId, add,
 * per-user listing with chosen columns, detail load, delete, hide, CheckPassOrCancle, update,
 * filter reads, and the shared SetIntro, SetCheck, SetMusic and filterUpdate.
 */
using System.Collections;
using System.Data;
using BrabeNix.Model;
namespace BrabeNix.IDAL
{
    /// <summary>
    /// 网墓数据访问。实现：BrabeNix.SQLServerDAL.NetMu_DAL。
    /// </summary>
    public interface INetMu
    {
        string RndNum(ArrayList list, int Rndlen);
        bool IsExistNetMuId(string MuId);
        int AddNetMu(NetMu_Model model);
        DataTable getMyCreateMetMus(int UserId, string propertyItems);
        NetMu_Model getNetMuDetailInfo(int NetMuId);
        int DeleteNetMu(int NetMuId);
        int HiddenNetMu(int NetMuId);
        int CheckPassOrCancle(int type, int NetMuId);
        int updateNetMu(NetMu_Model model);
        int SetIntro(int Id, int CancleOrIntro);
        int SetCheck(int Id, int CancleOrIntro);
        DataTable GetDataTable(string filter);
        int SetMusic(int Id, int MusicId);
        void filterUpdate(string Upfilter, string filter);
    }
}
