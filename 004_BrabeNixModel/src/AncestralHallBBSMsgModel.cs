/*
 * Holds one forum message as plain settable properties with no checks: an Id, the
 * AncestralHallItemId it is posted under, title and content text, publish time, author UserId and
 * a Hits counter. Each property reads and writes its own private field directly.
 */
using System;
namespace BrabeNix.Model
{
	/// <summary>
	/// 论坛留言信息
	/// </summary>
	public class AncestralHallBBSMsgModel
	{
		public AncestralHallBBSMsgModel()
		{}
		#region Model
		private int id;
		private int ancestralHallItemId;
		private string title;
		private string content;
		private DateTime publishTime;
		private int userId;
		private int hits;
		public int Id
		{
			set{ id=value;}
			get{return id;}
		}
		public int AncestralHallItemId
		{
			set{ ancestralHallItemId=value;}
			get{return ancestralHallItemId;}
		}
		public string Title
		{
			set{ title=value;}
			get{return title;}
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
		public int Hits
		{
			set{ hits=value;}
			get{return hits;}
		}
		#endregion Model

	}
}
