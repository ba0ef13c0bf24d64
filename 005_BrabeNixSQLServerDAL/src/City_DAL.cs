/*
 * Maintains the City table, where each city belongs to a province through ProvinceID and also
 * stores the province name. Add inserts the name, province id and province name; update renames a
 * city by id; delete removes one by id; and CityList returns a province's cities with the newest
 * Addtime first. UpdateOrder stamps Addtime with the current time, which moves a city to the top
 * of CityList, so Addtime serves as the sort key. GetModel maps a row to City_Model.
 */
using System;
using BrabeNix.IDAL;
using BrabeNix.Model;
using BrabeNix.Common;
using System.Data;
using System.Data.SqlClient;
using BrabeNix.Config;

namespace BrabeNix.SQLServerDAL
{
    /// <summary>
    /// 城市分类DAL
    /// </summary>
    public class City_DAL : ICity
    {
        #region c
        /// <summary>
        /// 获得model
        /// </summary>
        /// <param name="dr">dr</param>
        public City_Model GetModel(DataRow dr)
        {
            // Convert.ToInt32 on id and ProvinceID and Convert.ToDateTime on Addtime need non-NULL
            // values, because a DBNull passes the != null checks and those conversions then fail.
            City_Model model = new City_Model();
            if (dr["id"] != null)
            {
                model.Id = Convert.ToInt32(dr["id"]);
            }
            if (dr["className"] != null)
            {
                model.ClassName = dr["className"].ToString();
            }
            if (dr["ProvinceID"] != null)
            {
                model.ProvinceID = Convert.ToInt32(dr["ProvinceID"]);
            }
            if (dr["ProvinceName"] != null)
            {
                model.ProvinceName = dr["ProvinceName"].ToString();
            }
            if (dr["Addtime"] != null)
            {
                model.Addtime = Convert.ToDateTime(dr["Addtime"].ToString());
            }
            return model;
        }
        #endregion

        #region 增

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="model">添加model</param>
        public int Add(BrabeNix.Model.City_Model model)
        {
            // Returns 0 once ExcSql completes without throwing, whatever it returns, and -1 on any
            // exception. In contrast, update passes ExcSql's result through.
            int error = -1;
            db hdb = new db();
            try
            {
                db.ParameterArry[] pArry =
                    {
                        new db.ParameterArry {parName = "@className", dbType = SqlDbType.VarChar, objValue = model.ClassName ?? "" },
                        new db.ParameterArry {parName = "@ProvinceName", dbType = SqlDbType.VarChar, objValue = model.ProvinceName ?? "" }
                    };
                // ClassName and ProvinceName fall back to "" when null, ProvinceID is an int
                // written into the text, and Addtime is not supplied here.
                hdb.ExcSql("Insert into City(className,ProvinceID,ProvinceName) values(@className," + model.ProvinceID + ",@ProvinceName)", pArry);
                error = 0;
            }
            catch
            {
                error = -1;
            }
            return error;
        }

        #endregion

        #region 改

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="model">修改的model</param>
        public int update(BrabeNix.Model.City_Model model)
        {
            int error = -1;
            db hdb = new db();
            try
            {
                db.ParameterArry[] pArry =
                    {
                        new db.ParameterArry {parName = "@className", dbType = SqlDbType.VarChar, objValue = model.ClassName ?? "" }
                    };
                // Only className changes; ProvinceID and ProvinceName keep their stored values,
                // and an id with no row matches nothing.
                error = hdb.ExcSql("Update City Set className=@className where id=" + model.Id + " ", pArry);
            }
            catch
            {
                error = -1;
            }
            return error;
        }

        #endregion

        #region 删

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id">要删除的id</param>
        public int delete(int id)
        {
            int error = -1;
            db hdb = new db();
            try
            {
                // Returns ExcSql's result, or -1 if it throws.
                error = hdb.ExcSql("delete from  City  where id=" + id + " ");
            }
            catch
            {
                error = -1;
            }
            

            return error;
        }
        #endregion

        #region 获得

        /// <summary>
        /// 返回城市列表
        /// </summary>
        public DataTable CityList(int parentid)
        {
            DataTable dt = new DataTable();
            db hdb = new db();
            // Ordered by addtime desc, so the most recently added or refreshed city comes first. A
            // parentid with no cities gives an empty table.
            dt = hdb.GetSql_DataTable("Select * from City where ProvinceID=" + parentid + " order by addtime desc");
            return dt;
        }

        /// <summary>
        /// 把刷新时间
        /// </summary>
        /// <param name="id">修改的id</param>
        public void UpdateOrder(int id)
        {
            db hdb = new db();
            // Sets Addtime to the web server's local time in "s" form, which puts this city first
            // in CityList for its province. Execute_Noget has no try block here, so failures
            // propagate.
            string sql = "update City Set Addtime='" + DateTime.Now.ToString("s") + "' where id=" + id + " ";
            hdb.Execute_Noget(sql);
        }
    }
    #endregion
}
