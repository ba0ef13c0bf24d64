/*
 * Business layer for sacrifice entries. Adding, row mapping, filtered queries, paged queries and
 * record counts all pass through to a factory-created data-access object. SaCrificePoint prices a
 * sacrifice action from cached site settings and checks the user's balance, loaded through
 * Users_Bll. It records the charge through Point_Log_Bll and reports the outcome as a number.
 */
using System;
using System.Web;
using System.Data;

using BrabeNix.IDAL;
using BrabeNix.Model;
using BrabeNix.Common;


namespace BrabeNix.Bll
{
    /// <summary>
    /// 业务逻辑类SacrificeList 的摘要说明。
    /// </summary>
    public class SacrificeList
    {
        private readonly ISacrificeList dal = BrabeNix.DALFactory.Conn.CreateSacrificeList();
        #region  成员方法

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(BrabeNix.Model.SacrificeList_Model md)
        {
            // A null entry returns -1 without calling the data layer.
            if (md == null)
                return -1;
            return dal.Add(md);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public BrabeNix.Model.SacrificeList_Model GetModel(System.Data.DataRow dr)
        {

            return dal.GetModel(dr);
        }
        public BrabeNix.Model.SacrificeList_Model GetModel(int id)
        {
            BrabeNix.Model.SacrificeList_Model model = new BrabeNix.Model.SacrificeList_Model();
            // If several rows match, the last one wins; no match returns the default-constructed
            // model.
            foreach (DataRow dr in GetDataTable(" id=" + id).Rows)
            {
                model = GetModel(dr);
            }
            return model;
        }
        public DataTable GetDataTable(string filter)
        {

            return dal.GetDataTable(filter);
        }
        /// <summary>
        /// 获得分页数据
        /// </summary>
        public DataTable GetDataTable(int PageSize, int pageindex, string filter)
        {

            return dal.GetDataTable(PageSize, pageindex, filter);
        }
        public int GetReDataRecord(string filter)
        {

            return dal.GetReDataRecord(filter);
        }

        /// <summary>
        /// 操作添加祭文的时候必须有点数
        /// </summary>
        /// <param name="Classid"></param>
        /// <param name="Readme"></param>
        /// <param name="Userid"></param>
        /// <returns></returns>
        public int SaCrificePoint(int Classid, string Readme, int Userid)
        {
            // Result codes: the log store's return value when a charge is recorded, 0 when the
            // balance is too low or anything throws, and 1 when the action costs nothing.
            int CMessage = 0;
            try
            {
                // The user is loaded before the price is known, even for actions that turn out to
                // be free.
                Users_Model userModel = Users_Bll.CreatNew.GetModel(Userid);
                int DoPoint = 0;
                // Classid selects the cached price and appends a matching note to Readme. Values 1
                // and 2, negatives and anything above 9 have no case, so DoPoint stays 0 and
                // Readme is unchanged.
                switch (Classid)
                {
                    case 0:
                        DoPoint = System_Lable.SystemGetCache.MusicPoint;
                        Readme = Readme + "点歌扣出点数" + DoPoint + "点";
                        break;
                    case 3:
                        DoPoint = System_Lable.SystemGetCache.Incense;
                        Readme = Readme + "上香扣出点数" + DoPoint + "点";
                        break;
                    case 4:
                        DoPoint = System_Lable.SystemGetCache.Flower;
                        Readme = Readme + "献花扣出点数" + DoPoint + "点";
                        break;
                    case 5:
                        DoPoint = System_Lable.SystemGetCache.candlePoint;
                        Readme = Readme + "点烛扣出点数" + DoPoint + "点";
                        break;
                    case 6:
                        DoPoint = System_Lable.SystemGetCache.drinkPoint;
                        Readme = Readme + "敬酒扣出点数" + DoPoint + "点";
                        break;
                    case 7:
                        DoPoint = System_Lable.SystemGetCache.tributePoint;
                        Readme = Readme + "贡品扣出点数" + DoPoint + "点";
                        break;
                    case 8:
                        DoPoint = System_Lable.SystemGetCache.kowtowedPoint;
                        Readme = Readme + "叩拜扣出点数" + DoPoint + "点";
                        break;
                    case 9:
                        DoPoint = System_Lable.SystemGetCache.releasePoint;
                        Readme = Readme + "超度扣出点数" + DoPoint + "点";
                        break;
                }
                // The log record is built in every case but stored only when a positive price is
                // affordable.
                Point_Log_Model pointModel = new Point_Log_Model();
                pointModel.Addtime = DateTime.Now;
                pointModel.NetIp = StringHelper.Ip();
                pointModel.Point = DoPoint;
                pointModel.Readme = Readme;
                pointModel.UserId = Userid;
                // Example: Classid 3 with an Incense price of 5. A user with 10 points gets the
                // record added and Add's result returned; a user with 3 points gets 0. A price of
                // 0 returns 1 with nothing written. The balance is only compared here; this method
                // never assigns Point.
                if (DoPoint > 0)
                {
                    if (userModel.Point >= DoPoint)
                    {
                        CMessage = Bll.Point_Log_Bll.CreateNew.Add(pointModel);
                    }
                    else
                    {
                        CMessage = 0;
                    }
                }
                else
                {
                    CMessage = 1;
                }
            }
            catch
            {
                CMessage = 0;
            }
            return CMessage;
        }

        #endregion

      }
}
