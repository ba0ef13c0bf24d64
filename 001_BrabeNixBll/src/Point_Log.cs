/*
 * Writes point log records through a factory-created data-access object. Point_Log_Bll.CreateNew
 * hands out a new Point_Log on every access.
 */
using BrabeNix.IDAL;
using BrabeNix.Model;
using BrabeNix.DALFactory;

namespace BrabeNix.Bll
{
    /// <summary>
    /// Point_Log_Model字段。。
    /// </summary>
    public class Point_Log
    {
        private readonly IPoint_Log CreatePointLog = BrabeNix.DALFactory.Conn.CreatePointLog();


        public int Add(BrabeNix.Model.Point_Log_Model md)
        {
            // A null record returns -1 without reaching the data layer.
            if (md == null)
                return -1;
            return CreatePointLog.Add(md);
        }
    }

    public sealed class Point_Log_Bll
    {
        /// <summary>
        /// 得到该类的实体
        /// </summary>
        public static Point_Log CreateNew
        {
            // Each get builds a fresh Point_Log, and with it a fresh data-access object.
            get { return new Point_Log(); }
        }
    }
}
