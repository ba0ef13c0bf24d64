/*
 * Holds one item placed under an ancestral hall, linked through AncestralHallId to the Id of an
 * AncestralHall_Model. All properties copy straight to and from private fields without validation.
 */
using System;
namespace BrabeNix.Model
{
    /// <summary>
    /// 祠堂下面的项目表 如 聊聊堂里面的 时代先锋 
    /// </summary>
    public class AncestralHallItems_Model
    {
        public AncestralHallItems_Model()
        { }
        #region Model
        private int id;
        private int ancestralHallId;
        private string itemName;
        private string itemLogo;
        private string introduction;
        /// <summary>
        /// CreateTime has no initializer, so it reads DateTime.MinValue until a caller assigns it.
        /// </summary>
        private DateTime createTime;
        /// <summary>
        /// IsCheck, IsDel and IsSys are int flags, not bool, so any integer can be stored. Nothing
        /// here limits them to 0 or 1, and all three start at 0.
        /// </summary>
        private int isCheck;
        private int isDel;
        private int isSys;
        public int Id
        {
            set { id = value; }
            get { return id; }
        }
        public int AncestralHallId
        {
            set { ancestralHallId = value; }
            get { return ancestralHallId; }
        }
        public string ItemName
        {
            set { itemName = value; }
            get { return itemName; }
        }
        public string ItemLogo
        {
            set { itemLogo = value; }
            get { return itemLogo; }
        }
        public string Introduction
        {
            set { introduction = value; }
            get { return introduction; }
        }
        public DateTime CreateTime
        {
            set { createTime = value; }
            get { return createTime; }
        }
        public int IsCheck
        {
            set { isCheck = value; }
            get { return isCheck; }
        }
        public int IsDel
        {
            set { isDel = value; }
            get { return isDel; }
        }
        public int IsSys
        {
            set { isSys = value; }
            get { return isSys; }
        }
        #endregion Model

    }
}
