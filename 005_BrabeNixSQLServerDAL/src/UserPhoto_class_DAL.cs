/*
 * Reads and maintains the UserPhoto_class table, which groups UserPhoto rows through
 * UserPhoto.classID. GetDataTable returns rows that GetModel turns into models. Update and Add
 * bind parameters and report failure as -1. del removes a class together with its photos in one
 * batch. GetModelColumn reads a single typed cell for a given id.
 */
using System.Linq;
using BrabeNix.Model;
using System.Data;
using BrabeNix.IDAL;
using BrabeNix.Common;

namespace BrabeNix.SQLServerDAL
{
    public class UserPhoto_class_DAL : IUserPhoto_Class
    {
        public DataTable GetDataTable( string filter)
        {
            DataTable dt = new DataTable();
            DbHelper DB = new DbHelper();
            string Sql = "Select * from UserPhoto_class ";
            // An empty filter returns every class row. Any other text is appended as the where
            // condition.
            if (filter != "")
            {
                Sql += " where " + filter;
            }
            dt = DB.GetSql_DataTable(Sql );
            return dt;
        }

        public int Update(UserPhoto_Class_Model md)
        {
            int rst = 0;
            try
            {
                DbHelper.ParameterArry[] par = new DbHelper.ParameterArry[3];
                par[0].objValue = md.ClassName; par[0].parName = "@ClassName"; par[0].dbType = SqlDbType.VarChar;
                par[1].objValue = md.Readme; par[1].parName = "@Readme"; par[1].dbType = SqlDbType.VarChar;
                par[2].objValue = md.Id; par[2].parName = "@ID"; par[2].dbType = SqlDbType.Int;
                string sql = "Update UserPhoto_class set ClassName=@ClassName,Readme=@Readme  where id=@ID";
                DbHelper DB = new DbHelper();
                rst = DB.ExcSql(sql, par);
            }
            catch
            {
                // Any exception, including one while building the parameters, turns into -1.
                rst = -1;
            }

            return rst;
        }

        public int Add(UserPhoto_Class_Model md)
        {
            int rst = 0;
            DbHelper db = new DbHelper();
            try
            {
                DbHelper.ParameterArry[] par = new DbHelper.ParameterArry[2];
                par[0].objValue = md.ClassName; par[0].parName = "@ClassName"; par[0].dbType = SqlDbType.VarChar;
                par[1].objValue = md.Readme; par[1].parName = "@Readme"; par[1].dbType = SqlDbType.VarChar;
                string sql = "Insert into UserPhoto_class(ClassName,Readme) values(@ClassName,@Readme)";
                rst = db.ExcSql(sql, par);
            }
            catch
            {
                rst = -1;
            }
            finally
            {
                // The helper is closed in finally, whether the insert succeeded or failed.
                db.close();
            }
            return rst;

        }

        public int del(UserPhoto_Class_Model md)
        {
            int rst = 0;
            DbHelper db = new DbHelper();
            try
            {
                // The batch deletes the class and every UserPhoto row whose classID matches,
                // inside one explicit transaction. For example, Id=5 deletes class 5 and its
                // photos together.
                string sql = " begin tran ";
                sql += "  delete From UserPhoto_class where id=" + md.Id;

                sql += "  delete From UserPhoto where classID=" + md.Id;
                sql += "  commit tran ";
                // Whatever ExcSql returns for the whole batch is passed back. On an exception, -1
                // is returned instead.
                rst = db.ExcSql(sql);

            }
            catch
            {
                rst = -1;
            }
            // This runs after the try/catch on both the success and failure paths.
            db.close();

            return rst;

        }

        public Model.UserPhoto_Class_Model GetModel(DataRow dr)
        {
            UserPhoto_Class_Model md = new UserPhoto_Class_Model();
            if (dr["id"] != null)
            {
                md.Id = StringHelper.isNumber_int(dr["id"].ToString());
            }
            if (dr["ClassName"] != null)
            {
                md.ClassName = dr["ClassName"].ToString();
            }
            if (dr["Readme"] != null)
            {
                md.Readme = dr["Readme"].ToString();
            }
            if (dr["Addtime"] != null)
            {
                md.Addtime = StringHelper.isDatetime(dr["Addtime"].ToString());
            }
            return md;
        }

        public T GetModelColumn<T>(string columnName, int id)
        {
            // If no row matches, default(T) is returned, for example 0 for int and null for
            // string.
            T o = default(T);
            DbHelper DB = new DbHelper();
            // columnName is concatenated into the select list. For example,
            // GetModelColumn<string>("ClassName", 3) selects ClassName for id 3.
            DataTable dt = DB.GetSql_DataTable("Select " + columnName + "  From UserPhoto_Class where id=" + id.ToString());
            foreach (DataRow dr in dt.Rows)
            {
                // The cast unboxes the cell directly. T must therefore be the column's exact CLR
                // type, and a NULL cell, which arrives as DBNull, makes the cast throw.
                o = (T)dr[0];
            }
            return o;
        }
    }
}
