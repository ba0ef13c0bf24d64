/*
 * Wraps an ICemetery_AddNumId data object with a few guards. Null models and empty delete filters
 * are turned away with -1, and both GetModel overloads turn any exception into a null result.
 */
using System.Collections.Generic;
using System.Data;
using BrabeNix.DALFactory;
using BrabeNix.IDAL;
using BrabeNix.Model;

namespace BrabeNix.Bll
{
    public class Cemetery_AddNumId
    {
        private ICemetery_AddNumId CreateAddNumid = Conn.CreateCemetery_AddNumId();

        public int Add(Cemetery_AddNumId_Model md)
        {
            if (md == null)
                return -1;

            return CreateAddNumid.Add(md);
        }

        public Cemetery_AddNumId_Model GetModel(int id)
        {
            Cemetery_AddNumId_Model model = new Cemetery_AddNumId_Model();
            try
            {
                // When no row matches the filter, Rows[0] throws and the catch turns that into
                // null, so callers must check for null. For example, id 7 sends the filter "
                // id=7".
                model = CreateAddNumid.GetModel(CreateAddNumid.GetDataTable(" id=" + id).Rows[0]);
            }
            catch
            {
                model = null;
            }
            return model;
        }

        public Cemetery_AddNumId_Model GetModel(DataRow dr)
        {
            Cemetery_AddNumId_Model model = new Cemetery_AddNumId_Model();
            try
            {
                model = CreateAddNumid.GetModel(dr);
            }
            catch
            {
                model = null;
            }
            return model;
        }

        public List<Cemetery_AddNumId_Model> GetData(string filter)
        {
            return CreateAddNumid.GetData(filter);
        }

        public int Update(string Upfilter, string filter)
        {
            return CreateAddNumid.Update(Upfilter, filter);
        }

        public int delete(string filter)
        {
            // Only the empty string is refused. A null filter is not equal to "" and goes on to
            // the data layer.
            if (filter == "")
                return -1;
            else
                return CreateAddNumid.delete(filter);
        }
    }
}
