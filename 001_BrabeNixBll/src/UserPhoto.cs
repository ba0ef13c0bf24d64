/*
 * User photos and their categories are managed through two data-access objects from Conn, one for
 * photos and one for photo classes. Each method guards its input before calling down: null models
 * give -1, and ids of 0 or below give 0 or -1. An empty filter skips the photo query. GetModel and
 * GetModelClass build single records by querying with an id filter and mapping the returned row.
 */
using BrabeNix.IDAL;
using BrabeNix.DALFactory;
using BrabeNix.Model;
using System.Data;
using BrabeNix.Common;
namespace BrabeNix.Bll
{
    public class UserPhoto
    {
        private IUserPhoto UserPhoto_Factory = Conn.CreateUserPhoto();
        /// <summary>
        /// 添加照片
        /// </summary>
        /// <param name="md"></param>
        public int Add(UserPhoto_Model md)
        {
            if (md == null) return -1;
            return UserPhoto_Factory.Add(md);
        }
        /// <summary>
        /// 删除图片
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int delete(int id)
        {
            // Ids of 0 or below return 0 here, unlike delClass, which returns -1 for the same
            // input.
            if (id <= 0) return 0;
            return UserPhoto_Factory.delete(" id=" + id.ToString());
        }
        /// <summary>
        /// 获取一个实体
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public UserPhoto_Model GetModel(int id)
        {
            UserPhoto_Model md = new UserPhoto_Model();
            // The filter " id=N" goes through GetDataTable. The result is the first matching row's
            // model, or a new empty model when nothing matches.
            DataTable dt = GetDataTable("  id=" + id.ToString());
            if (dt.Rows.Count > 0)
            {
                md = UserPhoto_Factory.GetModel(dt.Rows[0]);
            }
            return md;
        }
        /// <summary>
        /// 获取图片
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public DataTable GetDataTable(string filter)
        {
            DataTable dt = new DataTable();
            // An empty filter returns a new table with no columns and runs no query. A null filter
            // is not equal to "", so it is passed on to the query.
            if (filter != "")
            {
                dt = UserPhoto_Factory.GetDataTable(filter);
            }
            return dt;
        }
        #region 图片分类
        /// <summary>
        /// This second object is created alongside the photo object for each UserPhoto instance and
        /// serves only the category methods below.
        /// </summary>
        IUserPhoto_Class UserPhotoClass_Factory = Conn.CreatePhotoClass();
        /// <summary>
        /// 获取类别
        /// </summary>
        /// <returns></returns>
        public DataTable GetDataTable_Class(string filter)
        {
            return UserPhotoClass_Factory.GetDataTable(filter);
        }
        /// <summary>
        /// 修改类别
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public int UpdateClass(UserPhoto_Class_Model md)
        {
            if (md == null) return -1;
            return UserPhotoClass_Factory.Update(md);
        }
        /// <summary>
        /// 添加类别
        /// </summary>
        /// <param name="md"></param>
        public int AddClass(UserPhoto_Class_Model md)
        {
            if (md == null) return -1;
            return UserPhotoClass_Factory.Add(md);
        }
        /// <summary>
        /// 删除类别
        /// </summary>
        /// <param name="_id"></param>
        /// <returns></returns>
        public int delClass(int _id)
        {
            if (_id <= 0) return -1;
            // Only Id is set on the model handed to del; all other fields keep their defaults.
            UserPhoto_Class_Model md = new UserPhoto_Class_Model();
            md.Id = _id;
            return UserPhotoClass_Factory.del(md);
        }
        /// <summary>
        /// 获取类别
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public T UserPhoto_Class_Column<T>(string columnName, int id)
        {
            // The caller picks T for the named column of the category with this id, and the data
            // layer performs the conversion.
            return UserPhotoClass_Factory.GetModelColumn<T>(columnName, id);
        }
        /// <summary>
        /// 获取单一类别模型
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public UserPhoto_Class_Model GetModelClass(int id)
        {
            UserPhoto_Class_Model md = new UserPhoto_Class_Model();
            DataTable dt = UserPhotoClass_Factory.GetDataTable(" id=" + id.ToString());
            // The loop keeps the model of the last row returned. With no rows the caller gets a
            // new, empty model.
            foreach (DataRow dr in dt.Rows)
            {
                md = UserPhotoClass_Factory.GetModel(dr);
            }

            return md;
        }

        /// <summary>
        /// 审核
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public int UpdateCheck(UserPhoto_Model md)
        {
            if (md == null) return -1;
            return UserPhoto_Factory.UpdateCheck(md);
        }
        /// <summary>
        /// 完全修改
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public int Update(UserPhoto_Model md)
        {
            if (md == null) return -1;
            return UserPhoto_Factory.Update(md);
        }
        #endregion


    }
}
