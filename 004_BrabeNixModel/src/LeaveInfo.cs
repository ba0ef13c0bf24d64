/*
 * Holds one left message as eight private fields, each behind a property that stores and returns
 * the value as given. Email and LinkPic are free strings whose format is not checked here.
 */
using System;
namespace BrabeNix.Model
{
    /// <summary>
    /// 留言信息
    /// </summary>
    public class LeaveInfo
    {
        /// <summary>
        /// Nothing is set in the constructor. leaveTime stays DateTime.MinValue and types and
        /// channelID stay 0 until assigned.
        /// </summary>
        public LeaveInfo()
        { }
        #region Model
        private string leaveName;
        private string topic;
        private string email;
        private string linkPic;
        private string leaveContent;
        private DateTime leaveTime;
        private int types;
        private int channelID;
        public string LeaveName
        {
            set { leaveName = value; }
            get { return leaveName; }
        }
        public string Topic
        {
            set { topic = value; }
            get { return topic; }
        }
        public string Email
        {
            set { email = value; }
            get { return email; }
        }
        public string LinkPic
        {
            set { linkPic = value; }
            get { return linkPic; }
        }
        public string LeaveContent
        {
            set { leaveContent = value; }
            get { return leaveContent; }
        }
        public DateTime LeaveTime
        {
            set { leaveTime = value; }
            get { return leaveTime; }
        }
        public int Types
        {
            set { types = value; }
            get { return types; }
        }
        public int ChannelID
        {
            set { channelID = value; }
            get { return channelID; }
        }
        #endregion Model
    }
}
