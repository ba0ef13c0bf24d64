/*
 * Maintains the Province table, a list of named entries ordered by Addtime. Add, update and del
 * run parameterised SQL, and GetModel reads the first row of a filtered query. ProvinceList
 * returns all rows with the newest Addtime first, and UpdateOrder resets an entry's Addtime to the
 * database clock so the entry moves to the top of that list.
 */
using System;
using System.Data;
using BrabeNix.IDAL;
using BrabeNix.Model;
using BrabeNix.Common;

namespace BrabeNix.SQLServerDAL
{
    /// <summary>
    /// 省份分类DAL
    /// </summary>
    public class Province_DAL : IProvince
    {
        /// <summary>
        /// 添加省份
        /// </summary>
        /// <param name="model">添加model</param>
        /// <returns>返回受影响的行</returns>
        public int Add(Province_Model model)
        {
            // Only ClassName is inserted, and a null name is stored as an empty string.
            db.ParameterArry[] pArry =
                {
                    new db.ParameterArry {parName = "@ClassName", dbType = SqlDbType.VarChar, objValue = model.ClassName ?? "" }
                };
            db hdb = new db();
            return hdb.ExcSql("Insert into Province(ClassName) values(@ClassName)", pArry);
        }

        /// <summary>
        /// 修改省份名称
        /// </summary>
        /// <param name="model">修改的model</param>
        /// <returns>返回受影响的行</returns>
        public int update(Province_Model model)
        {
            db.ParameterArry[] pArry =
                {
                    new db.ParameterArry {parName = "@ClassName", dbType = SqlDbType.VarChar, objValue = model.ClassName ?? "" },
                    new db.ParameterArry {parName = "@Id", dbType = SqlDbType.Int, objValue = model.Id }
                };
            db hdb = new db();
            return hdb.ExcSql("Update Province Set ClassName=@ClassName where Id=@Id", pArry);
        }

        /// <summary>
        /// 删除省份
        /// </summary>
        /// <param name="id">要删除的id</param>
        /// <returns>返回受影响的行</returns>
        public int del(int id)
        {
            db.ParameterArry[] pArry =
                {
                    new db.ParameterArry {parName = "@Id", dbType = SqlDbType.Int, objValue = id }
                };
            db hdb = new db();
            // Removes the row outright; the result is 0 if no row has this id.
            return hdb.ExcSql("delete from Province where Id=@Id", pArry);
        }

        /// <summary>
        /// 按条件获得一个省份，条件不带where；没有时返回空model
        /// </summary>
        /// <param name="filter">条件</param>
        public Province_Model GetModel(string filter)
        {
            // Created before the query so that a filter with no match yields a default model
            // rather than null.
            Province_Model model = new Province_Model();
            string whereStr = "";
            // A blank filter reads the whole table; other text must be a complete condition.
            if (filter != null && filter.Trim() != "")
            {
                whereStr = " where " + filter;
            }
            db hdb = new db();
            DataTable dt = hdb.GetSql_DataTable("Select * from Province " + whereStr);
            foreach (DataRow dr in dt.Rows)
            {
                model.Id = StringHelper.isNumber_int(dr["Id"]);
                model.ClassName = dr["ClassName"].ToString();
                model.Addtime = StringHelper.isDatetime(dr["Addtime"]);
                // Stops after the first row. The query has no order by, so when several rows
                // match, this SQL does not fix which row comes first.
                break;
            }
            return model;
        }

        /// <summary>
        /// 返回省份列表（最近刷新的在前）
        /// </summary>
        public DataTable ProvinceList()
        {
            db hdb = new db();
            // UpdateOrder overwrites Addtime, so this order reflects the latest refresh, not the
            // time of insertion.
            return hdb.GetSql_DataTable("Select * from Province order by Addtime desc");
        }

        /// <summary>
        /// 刷新时间，使该省份排到最前
        /// </summary>
        /// <param name="id">修改的id</param>
        public void UpdateOrder(int id)
        {
            db.ParameterArry[] pArry =
                {
                    new db.ParameterArry {parName = "@Id", dbType = SqlDbType.Int, objValue = id }
                };
            db hdb = new db();
            // The affected-row count from ExcSql is discarded, so an unknown id gives the caller
            // no sign.
            hdb.ExcSql("update Province Set Addtime=getdate() where Id=@Id", pArry);
        }
    }
}
