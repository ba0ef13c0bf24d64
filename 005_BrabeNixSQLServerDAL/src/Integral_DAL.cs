/*
 * Awards points to a member at most once per day for a given client IP, type and note. Add sends
 * one T-SQL batch inside a transaction. The batch counts today's Integral_Log rows for the user
 * that match the IP from StringHelper.Ip(), Types and Readme, and only when none exist does it add
 * Num to Users.integral and write the log row. Repeating the same request on the same day
 * therefore changes nothing.
 */
using System;
using BrabeNix.IDAL;
using BrabeNix.Model;
using BrabeNix.Common;
using System.Data;
using System.Data.SqlClient;
using System.Web;

namespace BrabeNix.SQLServerDAL
{
    /// <summary>
    /// 会员积分DAL
    /// </summary>
    public class Integral_DAL : IIntegral
    {
        /// <summary>
        /// 添加--防刷新Url版
        /// </summary>
        /// <param name="model">model</param>
        public int Add(BrabeNix.Model.Integral_Model model)
        {
            // Both the award and the skipped case run the batch to completion, so -1 signals only
            // an exception and not a refused award.
            int error = 0;
            db hdb = new db();
            string sql = " ";
            sql += " BEGIN TRANSACTION ";
            sql += " DECLARE @errorSum INT  ";
            sql += " DECLARE @Iscount INT  ";
            // DateDiff(dd, getdate(), addtime)=0 selects rows whose addtime falls on the database
            // server's current calendar day. Readme is matched with like '%'+@Readme+'%', so an
            // empty Readme matches any logged note of that type from that IP.
            sql += "  Select  @Iscount=Count(id) from Integral_Log Where (DateDiff(dd,getdate(),addtime)=0) and  Userid=" + model.UserId + " and NetIp=@NetIp and types=@Types and Readme like '%'+@Readme+'%'  ";
            sql += " SET @errorSum=0  ";
            // Example: user 7 with Num 10. The first call today finds 0 rows, adds 10 and logs it;
            // a second call from the same IP with the same Types and Readme finds 1 row and skips
            // both statements. Num is wrapped in parentheses, so -5 becomes integral+(-5) and
            // deducts points.
            sql += " if @Iscount<=0  begin  ";
            //修改积分
            sql += " Update Users Set integral=integral+(" + model.Num + ") where Userid=" + model.UserId + "  ";
            //写入积分日志
            sql += " Insert into Integral_Log(Num,UserId,Readme,NetIP,Types) values(" + model.Num + "," + model.UserId + ",@Readme,@NetIp,@Types)  ";
            sql += "  end ";
            sql += " COMMIT TRANSACTION  ";
            // IP, Types and Readme are bound as parameters, with "" turning nulls into empty
            // strings, while UserId and Num are written straight into the text above.
            db.ParameterArry[] pArry =
                {
                    new db.ParameterArry {parName = "@NetIp", dbType = SqlDbType.VarChar, objValue = StringHelper.Ip() + "" },
                    new db.ParameterArry {parName = "@Types", dbType = SqlDbType.VarChar, objValue = model.Types + "" },
                    new db.ParameterArry {parName = "@Readme", dbType = SqlDbType.VarChar, objValue = model.Readme + "" }
                };
            try
            {
                error = hdb.ExcSql(sql, pArry);
            }
            catch
            {
                error = -1;
            }
            finally
            {
                // Runs whether or not ExcSql threw.
                hdb.close();
            }
            return error;
        }
        /// <summary>
        /// 扣除
        /// </summary>
        /// <param name="model">model</param>
        public int subtract(Integral_Model model)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="filter">filter</param>
        public int del(string filter)
        {
            throw new NotSupportedException();
        }
    }
}
