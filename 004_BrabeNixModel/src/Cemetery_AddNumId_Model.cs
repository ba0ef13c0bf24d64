/*
 * Links a record identified by the string NumId to a cemetery (CemeteryId), with a template and an
 * X/Y position, and records who added it, from which network address and when. Every field has an
 * explicit initializer, so the ints start at 0 and the strings start empty, never null, until set.
 */
using System;
namespace BrabeNix.Model
{
    /// <summary>
    /// 添加逝者进公墓 关联表
    /// </summary>
    [Serializable]
    public class Cemetery_AddNumId_Model
    {
        public Cemetery_AddNumId_Model()
        { }

        /// <summary>
        /// Because the class is marked Serializable, binary serializers write its private field
        /// names. Renaming numid, cemeteryid or the other fields breaks reading back data stored
        /// under the old names.
        /// </summary>
        private int id = 0;
        public int Id
        {
            set { id = value; }
            get { return id; }
        }
        private string numid = "";
        public string NumId
        {
            set { numid = value; }
            get { return numid; }
        }
        private string cemeterynames = "";
        public string CemeteryNames
        {
            set { cemeterynames = value; }
            get { return cemeterynames; }
        }
        /// <summary>
        /// 公墓ID 公墓ID 公墓ID
        /// </summary>
        private int cemeteryid = 0;
        public int CemeteryId
        {
            set { cemeteryid = value; }
            get { return cemeteryid; }
        }
        /// <summary>
        /// 模板ID
        /// </summary>
        private int templeid = 0;
        public int TempleId
        {
            set { templeid = value; }
            get { return templeid; }
        }
        /// <summary>
        /// 墓碑 X坐标
        /// </summary>
        private int positionx = 0;
        public int PositionX
        {
            set { positionx = value; }
            get { return positionx; }
        }
        /// <summary>
        /// 墓碑 Y坐标
        /// </summary>
        private int positiony = 0;
        public int PositionY
        {
            set { positiony = value; }
            get { return positiony; }
        }
        /// <summary>
        /// 添加公墓日期
        /// </summary>
        private string addtime = "";
        /// <summary>
        /// Addtime is a string rather than a DateTime, so no format is enforced, and sorting or
        /// comparing by it is done as text.
        /// </summary>
        public string Addtime
        {
            set { addtime = value; }
            get { return addtime; }
        }
        private string netip = "";
        public string NetIP
        {
            set { netip = value; }
            get { return netip; }
        }
        private int userid = 0;
        public int UserId
        {
            set { userid = value; }
            get { return userid; }
        }
        #region Model
        #endregion Model

    }
}
