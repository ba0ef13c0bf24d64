/*
 * Business layer for pet records; each method hands off to a factory-created data-access object.
 * The GetModel overloads stack on each other: GetModel(int) builds an id filter for
 * GetModel(string), which maps each row of GetDataTable through GetModel(DataRow).
 */
using System.Web;
using System.Data;

using BrabeNix.IDAL;
using BrabeNix.Model;

namespace BrabeNix.Bll
{
    /// <summary>
    /// HapppNetBLL 
    /// </summary>
    public class HapppNetBLL
    {
        /// <summary>
        /// A new data-access object from the factory for each instance.
        /// </summary>
        private readonly IHappyPet dal = DALFactory.Conn.CreateHappyPet();

        #region  BasicMethod
        /// <summary>
        /// 增加远程宠物
        /// </summary>
        public int AddHappyPet(BrabeNix.Model.HappyPetModel model)
        {
            return dal.AddHappyPet(model);
            
        }
        public int UpdateHappPet(BrabeNix.Model.HappyPetModel model)
        {
            return dal.UpdateHappPet(model);//无逻辑
        }
        #endregion

        #region ExtensionMethod

        public DataTable getMyCreateHappyPet(string queryItems, int CreateId)
        {
            return dal.getMyCreateHappyPet(queryItems, CreateId);
        }
        public DataTable getHappyPetById(string queryItems, int Id)
        {
            return dal.getHappyPetById(queryItems, Id);
        }
        public int DeleteHappyPet(int Id)
        {
            return dal.DeleteHappyPet(Id);
        }
        /// <summary>
        /// 设为推荐
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="CancleOrIntro"></param>
        /// <returns></returns>
        public int SetIntro(int Id, int CancleOrIntro)
        {
            return dal.SetIntro(Id, CancleOrIntro);
        }
        /// <summary>
        ///  设为通过审批
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="CancleOrIntro"></param>
        /// <returns></returns>
        public int SetCheck(int Id, int CancleOrIntro)
        {
            return dal.SetCheck(Id, CancleOrIntro);
        }
        public int SetMusic(int Id, int MusicId)
        {
            return dal.SetMusic(Id, MusicId);
        }
        public void filterUpdate(string Upfilter, string filter)
        {
           // No check is made here, so an empty or null Upfilter is passed straight to the data
           // layer.
           dal.filterUpdate(Upfilter,filter);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public BrabeNix.Model.HappyPetModel GetModel(DataRow dr)
        {
            return dal.GetModel(dr);
        }

        public BrabeNix.Model.HappyPetModel GetModel(string filter)
        {
            HappyPetModel model = new HappyPetModel();
            // Every row is mapped and the last one wins. An empty result leaves the default model
            // rather than null.
            foreach (DataRow dr in GetDataTable(filter).Rows)
            {
                model = GetModel(dr);
            }
            return model;
        }

        /// <summary>
        /// 通过查询条件得到数据集
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public DataTable GetDataTable(string filter)
        {
            return dal.GetDatatable(filter);
        }

        public BrabeNix.Model.HappyPetModel GetModel(int id)
        {
            // For id 5 the filter becomes " id=5", which GetModel(string) passes to GetDataTable.
            return GetModel(" id=" + id);
        }

        #endregion

    }
}
