/*
 * Vote records are read and changed through a data-access object from Conn. Null models and ids of
 * 0 or below are answered with -1 before any call is made. delAll deletes a comma-separated list
 * of ids one by one through Del.
 */
using System;
using BrabeNix.IDAL;
using BrabeNix.Model;
using System.Data;
using BrabeNix.DALFactory;
using BrabeNix.Config;
using BrabeNix.Common;
namespace BrabeNix.Bll
{
    /// <summary>
    /// 用户投票
    /// </summary>
    public class Vote
    {
        private IVote vote = Conn.CreateVote();

        public Vote_Model GetModel(DataRow dr)
        {
            return vote.GetModel(dr);
        }

        public Vote_Model GetModel(int id)
        {
            return vote.GetModel(id);
        }

        public int Add(Vote_Model model)
        {
            if (model == null) return -1;
            return vote.Add(model);
        }

        public int Update(Vote_Model model)
        {
            if (model == null) return -1;
            return vote.Update(model);
        }

        public int Del(int id)
        {
            if (id <= 0) return -1;
            return vote.Del(id);
        }
        /// <summary>
        /// 删除所有
        /// </summary>
        /// <returns></returns>
        public int delAll(string filter)
        {
            // Each non-empty piece is converted and passed to Del. For "3,7" it calls Del(3) and
            // then Del(7) and returns Del(7)'s result, or -1 when no piece is non-empty. An
            // exception ends the loop and is passed to a CustomException, and the last result is
            // still returned.
            string [] fts = StringHelper.SplitString(filter, ",");
            int result = -1;
            try
            {
                foreach (string ft in fts)
                {
                    if (ft != "")
                    {
                        result = Del(StringHelper.isNumber_int(ft));
                    }
                }
            }
            catch (Exception ex)
            {

                CustomException cs = new CustomException(ex);
            }
            return result;
        }

        public DataTable GetDataTable(string filter)
        {
            return vote.GetDataTable(filter);
        }
    }
}
