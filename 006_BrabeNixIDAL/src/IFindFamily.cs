/*
 * Contract for family search records: add and update a model, hide and delete by id, reads that
 * take a column list plus a creator or record id, DataRow mapping, a filter list, and the
 * SetIntro, SetCheck, SetMusic and filterUpdate shape also found in the cemetery and pet
 * contracts.
 */
using System.Collections.Generic;
using System.Data;
using BrabeNix.Model;
namespace BrabeNix.IDAL
{
    /// <summary>
    /// 寻亲数据访问。实现：BrabeNix.SQLServerDAL.FindFamilyDAL。
    /// </summary>
    public interface IFindFamily
    {
        int AddFamilyInfo(FindFamilyModel model);
        int HiddenFamilyInfo(int id);
        int DeleteFamilyInfo(int id);
        DataTable SearchUserCreateFamilyInfo(string QueryPropertys, int CreateId, int CheckedOrNo);
        int UpdateFamilyInfo(FindFamilyModel model);
        DataTable SearchFamilyInfoById(string QueryPropertys, int Id);
        int SetIntro(int Id, int CancleOrIntro);
        int SetCheck(int Id, int CancleOrIntro);
        int SetMusic(int Id, int MusicId);
        void filterUpdate(string Upfilter, string filter);
        FindFamilyModel GetModel(DataRow dr);
        List<FindFamilyModel> GetList(string filter);
    }
}
