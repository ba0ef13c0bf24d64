/*
 * Carries the settings of one ancestral-hall forum as plain settable properties: its hall id, top
 * and bottom texts, announcement, creation time, and check and delete flags.
 */
using System;
namespace BrabeNix.Model
{
    /// <summary>
    /// 宗祠论坛
    /// </summary>
    public class AncestralHallBBS_Model
    {
        public AncestralHallBBS_Model()
        { }
        #region Model
        private int id;
        private int ancestralHallId;
        private string bBSTop;
        private string bBSBottom;
        private string bBSAnnouce;
        /// <summary>
        /// CreateTime is a DateTime that stays DateTime.MinValue until set.
        /// </summary>
        private DateTime createTime;
        private int isCheck;
        /// <summary>
        /// IsCheck and IsDel are int flags that stay 0 until set, and the class does not limit them
        /// to 0 or 1.
        /// </summary>
        private int isDel;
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
        public string BBSTop
        {
            set { bBSTop = value; }
            get { return bBSTop; }
        }
        public string BBSBottom
        {
            set { bBSBottom = value; }
            get { return bBSBottom; }
        }
        public string BBSAnnouce
        {
            set { bBSAnnouce = value; }
            get { return bBSAnnouce; }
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
        #endregion Model
    }
}
