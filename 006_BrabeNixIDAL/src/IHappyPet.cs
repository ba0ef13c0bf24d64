/*
 * Contract for pet records: add and update a model, read by creator or by id with a column list,
 * delete by id, the shared SetIntro, SetCheck, SetMusic and filterUpdate setters, DataRow mapping
 * and a filter read.
 */
using System.Data;
using BrabeNix.Model;
namespace BrabeNix.IDAL
{
    /// <summary>
    /// 快乐宠物数据访问。实现：BrabeNix.SQLServerDAL.HappyPet_DAL。
    /// </summary>
    public interface IHappyPet
    {
        int AddHappyPet(HappyPetModel model);
        int UpdateHappPet(HappyPetModel model);
        DataTable getMyCreateHappyPet(string queryItems, int CreateId);
        DataTable getHappyPetById(string queryItems, int Id);
        int DeleteHappyPet(int Id);
        int SetIntro(int Id, int CancleOrIntro);
        int SetCheck(int Id, int CancleOrIntro);
        int SetMusic(int Id, int MusicId);
        void filterUpdate(string Upfilter, string filter);
        HappyPetModel GetModel(DataRow dr);
        DataTable GetDatatable(string filter);
    }
}
