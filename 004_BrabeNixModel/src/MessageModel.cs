/*
 * Holds one internal short message as twelve fields, each behind a property that stores and
 * returns the value with no checks. Sender and receiver are each described by an id plus an int
 * flag. isAll, isView and isDel are further int flags that accept any integer.
 */
using System;
namespace BrabeNix.Model
{
    /// <summary>
    /// 站内短消息
    /// </summary>
    public class MessageModel
    {
        public MessageModel()
        { }
        #region Model
        private int id;
        private string title;
        private string content;
        private int senderId;
        private int senderIsMaster;
        private int reciverId;
        private int reciverIsMaster;
        private int isAll;
        private int isView;
        private int isDel;
        private DateTime sendTime;
        /// <summary>
        /// viewTime has no link to isView, so a message can carry a view time while isView is 0, or
        /// the reverse. When unset it stays DateTime.MinValue.
        /// </summary>
        private DateTime viewTime;
        public int Id
        {
            set { id = value; }
            get { return id; }
        }
        public string Title
        {
            set { title = value; }
            get { return title; }
        }
        public string Content
        {
            set { content = value; }
            get { return content; }
        }
        public int SenderId
        {
            set { senderId = value; }
            get { return senderId; }
        }
        public int SenderIsMaster
        {
            set { senderIsMaster = value; }
            get { return senderIsMaster; }
        }
        public int ReciverId
        {
            set { reciverId = value; }
            get { return reciverId; }
        }
        public int ReciverIsMaster
        {
            set { reciverIsMaster = value; }
            get { return reciverIsMaster; }
        }
        public int IsAll
        {
            set { isAll = value; }
            get { return isAll; }
        }
        public int IsView
        {
            set { isView = value; }
            get { return isView; }
        }
        public int IsDel
        {
            set { isDel = value; }
            get { return isDel; }
        }
        public DateTime SendTime
        {
            set { sendTime = value; }
            get { return sendTime; }
        }
        public DateTime ViewTime
        {
            set { viewTime = value; }
            get { return viewTime; }
        }
        #endregion Model
    }
}
