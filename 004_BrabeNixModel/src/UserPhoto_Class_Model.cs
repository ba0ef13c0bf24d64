/*
 * Holds one photo category: an Id, ClassName, a Readme note and Addtime. The strings start empty
 * rather than null, and Addtime reads DateTime.MinValue until set. Nothing here links a category
 * to UserPhoto_Model.ClassId.
 */
using System;
namespace BrabeNix.Model
{
    /// <summary>
    /// 图片分类表
    /// </summary>
    public class UserPhoto_Class_Model
    {
        public UserPhoto_Class_Model()
        { }
        #region Model
        private int id = 0;
        private string classname = "";
        private string readme = "";
        private DateTime addtime;
        public int Id
        {
            set { id = value; }
            get { return id; }
        }
        public string ClassName
        {
            set { classname = value; }
            get { return classname; }
        }
        public string Readme
        {
            set { readme = value; }
            get { return readme; }
        }
        public DateTime Addtime
        {
            set { addtime = value; }
            get { return addtime; }
        }
        #endregion Model

    }
}
