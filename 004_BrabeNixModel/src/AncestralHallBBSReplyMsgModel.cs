/*
 * Holds one reply to a forum message, where AncestralHallBBSMsgId carries the Id of the
 * AncestralHallBBSMsgModel it answers. Properties are plain pass-throughs, so the strings stay
 * null and PublishTime stays DateTime.MinValue until set.
 */
using System;
namespace BrabeNix.Model
{
	/// <summary>
	/// 留言的回复主内容表
	/// </summary>
	public class AncestralHallBBSReplyMsgModel
	{
		public AncestralHallBBSReplyMsgModel()
		{}
		#region Model
		private int id;
		private int ancestralHallBBSMsgId;
		private string content;
		private DateTime publishTime;
		private int userId;
		public int Id
		{
			set{ id=value;}
			get{return id;}
		}
		public int AncestralHallBBSMsgId
		{
			set{ ancestralHallBBSMsgId=value;}
			get{return ancestralHallBBSMsgId;}
		}
		public string Content
		{
			set{ content=value;}
			get{return content;}
		}
		public DateTime PublishTime
		{
			set{ publishTime=value;}
			get{return publishTime;}
		}
		public int UserId
		{
			set{ userId=value;}
			get{return userId;}
		}
		#endregion Model

	}
}
