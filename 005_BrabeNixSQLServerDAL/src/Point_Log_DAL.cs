/*
 * Deducts a point amount from an agent's or a user's balance and records the deduction in
 * point_log. Both steps run in one SQL batch wrapped in begin tran and commit tran.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using BrabeNix.Model;
using BrabeNix.IDAL;

namespace BrabeNix.SQLServerDAL
{
    /// <summary>
    /// 用词记录
    /// </summary>
    public class Point_Log_DAL:IPoint_Log
    {
        #region 增加一个对象
        #region 增加
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="md">记录对象</param>
        /// <returns></returns>
        public int Add(Point_Log_Model md)
        {

            int Result = 0;
            db.ParameterArry[] par = new db.ParameterArry[5];

            par[0].dbType = System.Data.SqlDbType.Decimal;
            par[0].objValue = md.Point;
            par[0].parName = "@Point";


            par[1].dbType = System.Data.SqlDbType.VarChar;
            par[1].objValue = md.NetIp;
            par[1].parName = "@netIP";

            par[2].dbType = System.Data.SqlDbType.Int;
            par[2].objValue = md.UserId;
            par[2].parName = "@UserId";

            par[3].dbType = System.Data.SqlDbType.VarChar;
            par[3].objValue = md.Readme;
            par[3].parName = "@Readme";

            par[4].dbType = System.Data.SqlDbType.Int;
            par[4].objValue = md.UserType;
            par[4].parName = "@UserType";

            db obj = new db();
            try
            {
                string strSql = "begin tran ";
                // UserType 1 deducts from Agent.Disu and 0 from Users.userpoint; any other value
                // skips the deduction and only writes the log row. A UserId of 0 drops the where
                // clause, so the amount is subtracted from every row of that table.
                if (md.UserType == 1)
                {
                    if (md.UserId != 0)
                    {
                        strSql += "  Update Agent Set Disu=Disu-(@Point)  where Id=@UserId ";
                    }
                    else
                    {
                        strSql += "  Update Agent Set Disu=Disu-(@Point)";
                    }
                }
                else if (md.UserType == 0)
                {
                    if (md.UserId != 0)
                    {
                        strSql += "  Update Users Set userpoint=userpoint-(@Point)  where Userid=@UserId ";
                    }
                    else
                    {
                        strSql += "  Update Users Set userpoint=userpoint-(@Point)";
                    }
                }
                // For UserType 0 and UserId 12 the batch reads "begin tran   Update Users Set
                // userpoint=userpoint-(@Point)  where Userid=@UserId   insert into point_log(...)
                // values(...)  commit tran", sent with all five parameters.
                strSql += "  insert into point_log(point,NetIp,UserId,Readme,UserType) values(@Point,@netIP,@UserId,@Readme,@UserType) ";
                strSql += " commit tran";

                // Returns ExcSql's result, or -1 if the batch throws; the db object is closed in
                // every case.
                Result = obj.ExcSql(strSql, par);
            }
            catch
            {
                Result = -1;
            }
            finally
            {
                obj.close();
            }
            return Result;
        }
        #endregion
        #endregion

    }
}
