/*
 * Wraps an IProvince data object and turns away plainly bad input before the data layer is
 * reached. A null model for Add or update, or a non-positive id for del, returns -1 with no
 * data-layer call.
 */
using System.Data;
using BrabeNix.Model;
using BrabeNix.Bll;
using BrabeNix.Common;
using BrabeNix.DALFactory;
using BrabeNix.IDAL;

namespace BrabeNix.Bll
{
    public class Province
    {
        private IProvince pro = Conn.CreateProvince();
        public int Add(Province_Model model)
        {
            if(model == null)
                return -1;
            return pro.Add(model);
        }

        public int del(int id)
        {
            if (id <= 0)
                return -1;

            return pro.del(id);
        }

        public DataTable ProvinceList()
        {
            return pro.ProvinceList();
        }

        public int update(Province_Model model)
        {
            if (model == null)
                return -1;
            return pro.update(model);
        }

        /// <summary>
        /// No guard here: any id, including zero or a negative one, is passed to UpdateOrder.
        /// </summary>
        public void UpdateOrder(int id)
        {
            pro.UpdateOrder(id);
        }

        public Province_Model GetModel(string filter)
        {
            return pro.GetModel(filter);
        }
        
    }

   
}
