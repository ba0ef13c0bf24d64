/*
 * Passes guest operations (listing, fetching by id, deleting, checkPass, addReply and addGuest)
 * straight to an IGuest data object. It returns the results unchanged and adds no checks of its
 * own.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrabeNix.Common;
using BrabeNix.Model;
using BrabeNix.DALFactory;
using BrabeNix.IDAL;

namespace BrabeNix.Bll
{
	public class GuestBLL
	{
		/// <summary>
		/// Readonly, so the data object chosen by Conn.CreateGuest at construction serves every
		/// call for this instance's lifetime.
		/// </summary>
		private readonly IGuest guestDAL = Conn.CreateGuest();

		/// <summary>
		/// 用于从数据库中获取用户信息
		/// </summary>
		/// <returns></returns>
		public DataTable getGuestList()
		{
			return guestDAL.getGuestList();
		}

		public DataTable getGuestInfoByGuestId(int guestId)
		{
			return guestDAL.getGuestInfoByGuestId(guestId);
		}

		public int deleteGuestByGuestId(int guestId)
		{
			return guestDAL.deleteGuestByGuestId(guestId);
		}

		public int checkPass(int guestId,int passOrNoPass)
		{
			// passOrNoPass is forwarded as given; no range is checked here.
			return guestDAL.checkPass(guestId, passOrNoPass);
		}

		public int addReply(int guestId, string replyContent, DateTime addTime)
		{
			return guestDAL.addReply(guestId, replyContent, addTime);
		}

		public int addGuest(Guest_Model model)
		{
			return guestDAL.addGuest(model);
		}
	}

}
