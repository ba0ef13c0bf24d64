/*
 * Holds one love wall entry as five settable values with no checks. BgColor and BgImg are ints
 * rather than a color or a path, so their meaning is left to the code that reads them. pDate stays
 * DateTime.MinValue unless set.
 */
using System;
namespace BrabeNix.Model
{
    /// <summary>
    /// 爱心墙留言
    /// </summary>
    public class LoveWall_Model
    {
        public LoveWall_Model()
        { }
        #region Model
        private DateTime pDate;
        private string content;
        private string author;
        private int bgColor;
        private int bgImg;
        public DateTime PDate
        {
            set { pDate = value; }
            get { return pDate; }
        }
        public string Content
        {
            set { content = value; }
            get { return content; }
        }
        public string Author
        {
            set { author = value; }
            get { return author; }
        }
        public int BgColor
        {
            set { bgColor = value; }
            get { return bgColor; }
        }
        public int BgImg
        {
            set { bgImg = value; }
            get { return bgImg; }
        }
        #endregion Model
    }
}
