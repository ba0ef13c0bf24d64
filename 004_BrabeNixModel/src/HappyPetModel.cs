/*
 * Holds one pet record as twelve private fields, each exposed through a property that stores and
 * returns the value unchanged. Its CreateId, CreateTime, TempleId, MusicId, AcceeCount, IsCheck,
 * IsIntro and IsDel match properties that AncestralHall_DAL.GetModel fills on its own entity.
 * Nothing here reads rows into this type.
 */
using System;
namespace BrabeNix.Model
{
    /// <summary>
    /// 快乐宠物
    /// </summary>
    public class HappyPetModel
    {
        public HappyPetModel()
        { }
        #region Model
        private int id;
        private string petName;
        /// <summary>
        /// PetPhoto is held only as a string, and no path or file check happens when it is set.
        /// </summary>
        private string petPhoto;
        private string content;
        private int createId;
        private DateTime createTime;
        private int templeId;
        private int musicId;
        /// <summary>
        /// acceeCount is a plain int with no increment helper. It starts at 0, and any counting is
        /// done by whoever sets it.
        /// </summary>
        private int acceeCount;
        private int isCheck;
        private int isIntro;
        private int isDel;
        public int Id
        {
            set { id = value; }
            get { return id; }
        }
        public string PetName
        {
            set { petName = value; }
            get { return petName; }
        }
        public string PetPhoto
        {
            set { petPhoto = value; }
            get { return petPhoto; }
        }
        public string Content
        {
            set { content = value; }
            get { return content; }
        }
        public int CreateId
        {
            set { createId = value; }
            get { return createId; }
        }
        public DateTime CreateTime
        {
            set { createTime = value; }
            get { return createTime; }
        }
        public int TempleId
        {
            set { templeId = value; }
            get { return templeId; }
        }
        public int MusicId
        {
            set { musicId = value; }
            get { return musicId; }
        }
        public int AcceeCount
        {
            set { acceeCount = value; }
            get { return acceeCount; }
        }
        public int IsCheck
        {
            set { isCheck = value; }
            get { return isCheck; }
        }
        public int IsIntro
        {
            set { isIntro = value; }
            get { return isIntro; }
        }
        public int IsDel
        {
            set { isDel = value; }
            get { return isDel; }
        }
        #endregion Model
    }
}
