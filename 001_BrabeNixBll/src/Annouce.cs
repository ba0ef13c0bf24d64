/*
 * Passes announcement add, list, delete, lookup and update calls to a data access object created
 * per instance by the Conn factory, and turns the counts returned by writes into booleans.
 */
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace BrabeNix.Bll
{
	/// <summary>
	///公告管理
	/// </summary>
	public class Annouce
	{
        private BrabeNix.IDAL.IAnnounce announceDAL= BrabeNix.DALFactory.Conn.CreateAnnounce();
        public Annouce()
		{}

        public bool addAnnounce(Model.Announce_Model model)
        {
            int reVal = 0;
            reVal = announceDAL.Add(model);
            
            // Any count above zero means success, so 0 or a negative result both give false.
            return reVal > 0 ? true : false;
        }

        public DataTable GetAnnounceList()
        {
            // An empty filter is passed, so the data layer's unfiltered list is returned.
            return announceDAL.GetAnnounceList("");
        }

         public DataTable GetDataTable(string filter)
        {
            return announceDAL.GetAnnounceList(filter);
        }

        public bool deleteAnnounce(int id)
        {
            int reVal = announceDAL.del(id);
            return reVal > 0 ? true : false;
        }

        public  Model.Announce_Model getAnnouceById(int id)
        {

            return announceDAL.GetModel(id);
            
        }

        public bool updateAnnouce(Model.Announce_Model model)
        {
          
            return announceDAL.update(model) > 0 ? true : false;
        }
    }
}
