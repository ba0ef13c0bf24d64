/*
 * Stores and reads site announcements in the Announce table through the db helper. Add, del,
 * update and GetModel(int) pass their values as named parameters, wrap the call in
 * try/catch/finally so that d is closed, and return -1 or a blank model when the call throws.
 * GetModel(DataRow) turns a fetched row into an Announce_Model, and GetAnnounceList returns raw
 * rows for a condition supplied by the caller.
 */
using System;
using System.Linq;
using System.Data;
using BrabeNix.Enumerations;
using BrabeNix.Common;
using BrabeNix.IDAL;
using BrabeNix.Model;
using BrabeNix.Config;
namespace BrabeNix.SQLServerDAL
{
    public class Announce_DAL : IAnnounce
    {

        #region IAnnounce 成员
        /// <summary>
        /// 添加公告
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Add(Announce_Model model)
        {
            db d = new db();
            // -1 is returned if building the parameters or running the insert throws.
            int n = -1;
            try
            {
                // Five parameters for the five listed columns; the id column is not supplied by
                // this insert.
                db.ParameterArry[] p = new db.ParameterArry[5];

                p[0].dbType = SqlDbType.VarChar;
                p[0].objValue = model.Title;
                p[0].parName = "@Title";

                p[1].dbType = SqlDbType.Text;
                p[1].objValue = model.Content;
                p[1].parName = "@Content";

                p[2].dbType = SqlDbType.DateTime;
                p[2].objValue = model.Addtime;
                p[2].parName = "@Addtime";

                p[3].dbType = SqlDbType.Int;
                p[3].objValue = model.Hot;
                p[3].parName = "@Hot";

                p[4].dbType = SqlDbType.Int;
                p[4].objValue = model.IsNew;
                p[4].parName = "@isNew";

                n = d.ExcSql("Insert into Announce(title,Content,addtime,hot,isNew) values(@Title,@Content,@Addtime,@Hot,@isNew)", p);
            }
            catch (Exception ex)
            {
                CustomException c = new CustomException(ex);
            }
            finally
            {
                d.close();
            }
            return n;
        }
        /// <summary>
        /// 删除公告
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int del(int id)
        {
            db d = new db();
            int n = -1;
            try
            {
                // A single @id parameter, so the id is bound rather than written into the SQL
                // text.
                db.ParameterArry[] p = new db.ParameterArry[1];
                p[0].dbType = SqlDbType.Int;
                p[0].objValue = id;
                p[0].parName = "@id";
                n = d.ExcSql("delete From Announce where id=@id", p);
            }
            catch (Exception ex)
            {
                CustomException c = new CustomException(ex);
            }
            finally
            {
                d.close();
            }
            return n;
        }

        /// <summary>
        /// 更新公告
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int update(Announce_Model model)
        {
            db d = new db();
            int n = -1;
            try
            {
                // Slot 5 holds the key used by the where clause. The slots are filled out of index
                // order, but all six are set before ExcSql runs.
                db.ParameterArry[] p = new db.ParameterArry[6];
                p[5].dbType = SqlDbType.Int;
                p[5].objValue = model.Id;
                p[5].parName = "@id";

                p[0].dbType = SqlDbType.VarChar;
                p[0].objValue = model.Title;
                p[0].parName = "@Title";

                p[1].dbType = SqlDbType.Text;
                p[1].objValue = model.Content;
                p[1].parName = "@Content";

                p[2].dbType = SqlDbType.DateTime;
                p[2].objValue = model.Addtime;
                p[2].parName = "@Addtime";

                p[3].dbType = SqlDbType.Int;
                p[3].objValue = model.Hot;
                p[3].parName = "@Hot";

                p[4].dbType = SqlDbType.Int;
                p[4].objValue = model.IsNew;
                p[4].parName = "@isNew";

                // Every column is overwritten from model, so a field left empty in model replaces
                // the stored value. A model whose Id matches no row updates nothing.
                n = d.ExcSql("Update Announce Set Title=@Title,Content=@Content,Addtime=@Addtime,Hot=@Hot,isNew=@isNew where id=@id", p);
            }
            catch (Exception ex)
            {
                CustomException c = new CustomException(ex);
            }
            finally
            {
                d.close();
            }
            return n;
        }


        /// <summary>
        /// Builds an Announce_Model from one row. The row must carry all six columns named here,
        /// because an unknown column name makes the indexer throw.
        /// </summary>
        public Model.Announce_Model GetModel(DataRow dr)
        {
            Model.Announce_Model am = new Announce_Model();
            if (dr["id"] != null)
            {
                am.Id = StringHelper.isNumber_int(dr["id"].ToString());
            }
            if (dr["Title"] != null)
            {
                am.Title = dr["Title"].ToString();
            }
            if (dr["Content"] != null)
            {
                am.Content = dr["Content"].ToString();
            }
            if (dr["Addtime"] != null)
            {
                // Addtime goes through its text form and Convert.ToDateTime, which parses with the
                // current culture, so the stored value must print as a date that parses back.
                am.Addtime = Convert.ToDateTime(dr["Addtime"].ToString());
            }
            if (dr["hot"] != null)
            {
                am.Hot = StringHelper.isNumber_int(dr["hot"].ToString());
            }
            if (dr["isNew"] != null)
            {
                am.IsNew = StringHelper.isNumber_int(dr["isNew"].ToString());
            }
            return am;
        }

        /// <summary>
        /// Top 1 keeps the loop to one pass. With no match, or with an exception, the new empty
        /// model created first is returned.
        /// </summary>
        public Model.Announce_Model GetModel(int id)
        {
            Announce_Model n = new Announce_Model();
            db d = new db();
            try
            {
                db.ParameterArry[] p = new db.ParameterArry[1];
                p[0].dbType = SqlDbType.Int;
                p[0].objValue = id;
                p[0].parName = "@id";

                DataTable dt = d.GetSql_DataTable("Select Top 1 *  From Announce where id=@id", p);
                foreach (DataRow dr in dt.Rows)
                {
                    n = GetModel(dr);
                }
            }
            catch (Exception ex)
            {
                CustomException c = new CustomException(ex);
            }
            finally
            {
                d.close();
            }
            return n;
        }



        /// <summary>
        /// filter is raw SQL placed after WHERE, e.g. "hot=1" gives "select * from Announce   where
        /// hot=1", and the empty string lists every row. There is no try/catch here, so query
        /// errors reach the caller.
        /// </summary>
        public DataTable GetAnnounceList(string filter)
        {
            DataTable dt = new DataTable();
            db d = new db();
            // Pass "" rather than null when there is no condition, because only "" is tested here.
            if (filter != "")
            {
                filter = " where " + filter;
            }
            string sql = "select * from Announce  " + filter;
            dt = d.GetSql_DataTable(sql);
            return dt;
        }
        #endregion
    }
}
