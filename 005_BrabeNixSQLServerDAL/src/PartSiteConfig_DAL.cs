/*
 * Inserts, updates and looks up rows of PartSiteConfig, with lookups keyed by a province and city
 * pair. Each method uses a fresh DbHelper and parameterized SQL text. Add and update return the
 * count from ExcSql, where -1 marks a logged failure. The existence check reads a single count
 * through GetOneFile. The model lookup reads the first matching row by column position from a
 * reader it closes itself, and falls back to zero and empty values when nothing matches.
 */
using System;
using System.Text;
using BrabeNix.IDAL;
using BrabeNix.Model;
using System.Data.SqlClient;
using System.Data;

namespace BrabeNix.SQLServerDAL
{
    public class PartSiteConfig_DAL : IPartSiteConfig
    {
        /// <summary>
        /// 添加一条分公司站点配置记录 2013年9月23日
        /// </summary>
        public int AddSiteConfig(PartSiteConfigModel model)
        {
            int result = 0;
            // Eight values in the same order as the insert statement. Version is sent as Text and
            // the others as VarChar or Int.
            DbHelper.ParameterArry[] par = new DbHelper.ParameterArry[]{
                new DbHelper.ParameterArry{parName="@SiteName",dbType=SqlDbType.VarChar,
                    objValue=model.SiteName},
                new DbHelper.ParameterArry{parName="@LogoURL",dbType=SqlDbType.VarChar,
                    objValue=model.LogoURL},
                new DbHelper.ParameterArry{parName="@MangerName",dbType=SqlDbType.VarChar,
                    objValue=model.MangerName},
                new DbHelper.ParameterArry{parName="@ManagerEmail",dbType=SqlDbType.VarChar,
                    objValue=model.ManagerEmail},
                new DbHelper.ParameterArry{parName="@SiteQQ",dbType=SqlDbType.VarChar,
                    objValue=model.SiteQQ},
                new DbHelper.ParameterArry{parName="@Version",dbType=SqlDbType.Text,
                    objValue=model.Version},
                new DbHelper.ParameterArry{parName="@Province",dbType=SqlDbType.Int,
                    objValue=model.Province},
                new DbHelper.ParameterArry{parName="@City",dbType=SqlDbType.Int,
                    objValue=model.City}
            };

            // No column list, so the values must follow the table's column order. Id, which
            // GetModel reads as the first column, is not supplied.
            string sql = "insert into PartSiteConfig values (@SiteName,@LogoURL,@MangerName,@ManagerEmail,@SiteQQ,@Version,@Province,@City)";
            BrabeNix.SQLServerDAL.DbHelper db = new BrabeNix.SQLServerDAL.DbHelper();
            result  = db.ExcSql(sql, par);
            return result;
        }

        /// <summary>
        /// 修改一条分公司站点配置的记录  2013年9月23日
        /// </summary>
        public int UpdateSiteConfig(PartSiteConfigModel model)
        {
            int result = 0;
            // Province and City are left out of the update, so a site keeps its location. The row
            // is chosen by Id.
            DbHelper.ParameterArry[] par = new DbHelper.ParameterArry[]{              
                new DbHelper.ParameterArry{parName="@SiteName",dbType=SqlDbType.VarChar,
                    objValue=model.SiteName},
                new DbHelper.ParameterArry{parName="@LogoURL",dbType=SqlDbType.VarChar,
                    objValue=model.LogoURL},
                new DbHelper.ParameterArry{parName="@MangerName",dbType=SqlDbType.VarChar,
                    objValue=model.MangerName},
                new DbHelper.ParameterArry{parName="@ManagerEmail",dbType=SqlDbType.VarChar,
                    objValue=model.ManagerEmail},
                new DbHelper.ParameterArry{parName="@SiteQQ",dbType=SqlDbType.VarChar,
                    objValue=model.SiteQQ},
                new DbHelper.ParameterArry{parName="@Version",dbType=SqlDbType.Text,
                    objValue=model.Version},                
                new DbHelper.ParameterArry{parName="@Id",dbType=SqlDbType.Int,
                    objValue=model.Id}
            };

            string sql = "update PartSiteConfig set SiteName=@SiteName,LogoURL=@LogoURL,MangerName=@MangerName,ManagerEmail=@ManagerEmail,SiteQQ=@SiteQQ,Version=@Version where Id=@Id";
            BrabeNix.SQLServerDAL.DbHelper db = new BrabeNix.SQLServerDAL.DbHelper();
            // Gives the number of rows with that Id that were changed, or -1 on a logged failure.
            result = db.ExcSql(sql, par);
            return result;

        }

        /// <summary>
        /// 判断要查询的分公司是否存在 2013年9月23日
        /// </summary>
        public bool IsExistSiteConfig(int province, int city)
        {
            int num = 0;
            DbHelper.ParameterArry[] par = new DbHelper.ParameterArry[]{
                new DbHelper.ParameterArry{parName="@Province",dbType=SqlDbType.Int,
                    objValue=province},
                new DbHelper.ParameterArry{parName="@City",dbType=SqlDbType.Int,
                    objValue=city}
            };

            string sql = "select count(id) from PartSiteConfig where Province=@Province and City=@City";
            BrabeNix.SQLServerDAL.DbHelper db = new BrabeNix.SQLServerDAL.DbHelper();
            // count(id) always yields one row, so GetOneFile returns a value here rather than
            // null. ToString and Convert turn the boxed count into an int.
            num = Convert.ToInt32(db.GetOneFile(sql, par).ToString());
            return num > 0 ? true : false;
        }


        /// <summary>
        /// 一条模型记录 2013年9月23日
        /// </summary>
        public PartSiteConfigModel GetModel(int province, int city)
        {
            DbHelper.ParameterArry[] par = new DbHelper.ParameterArry[]{                
                new DbHelper.ParameterArry{parName="@Province",dbType=SqlDbType.Int,
                    objValue=province},
                new DbHelper.ParameterArry{parName="@City",dbType=SqlDbType.Int,
                    objValue=city}
            };
            string sql = "select * from PartSiteConfig where Province=@Province and City=@City";           
            DbHelper db = new DbHelper();
            // The reader keeps the connection open until it is closed in the finally block below,
            // which also closes the connection.
            SqlDataReader reader = db.GetSqlDataReader(sql, par);
            PartSiteConfigModel model = new PartSiteConfigModel();
            // These are the values returned when no row matches, so callers can detect a miss by
            // Id being 0.
            model.Id = 0;
            model.SiteName = "";
            model.LogoURL = "";
            model.MangerName = "";
            model.ManagerEmail = "";
            model.SiteQQ = "";
            model.Version = "";
            model.Province = 0;
            model.City = 0;
            try
            {
                if (reader.Read())
                {
                    // Columns are read by position 0 to 8. The table's column order must therefore
                    // be Id, SiteName, LogoURL, MangerName, ManagerEmail, SiteQQ, Version,
                    // Province, City. GetString throws on a NULL value, and only the first
                    // matching row is used.
                    model.Id = reader.GetInt32(0);
                    model.SiteName = reader.GetString(1);
                    model.LogoURL = reader.GetString(2);
                    model.MangerName = reader.GetString(3);
                    model.ManagerEmail = reader.GetString(4);
                    model.SiteQQ = reader.GetString(5);
                    model.Version = reader.GetString(6);
                    model.Province = reader.GetInt32(7);
                    model.City = reader.GetInt32(8);
                }
            }
            finally
            {
                reader.Close();
            }
            return model;
        }
    }
}
