/*
 * Carries one music entry's name, path, integer type, creator id, add time and id as get/set
 * properties over private fields, with no validation. A new instance holds only language defaults:
 * 0 for the ints, null for the strings and DateTime.MinValue for AddTime.
 */
using System;

namespace BrabeNix.Model
{
    public class MusicModel
    {
        private int _id;
        private string musicName;

        public string MusicName
        {
            get { return musicName; }
            set { musicName = value; }
        }
        private string musicPath;

        public string MusicPath
        {
            get { return musicPath; }
            set { musicPath = value; }
        }
        /// <summary>
        /// MusicType is a bare int, and this class gives no meaning or range to its values.
        /// </summary>
        private int musicType;

        public int MusicType
        {
            get { return musicType; }
            set { musicType = value; }
        }
        private int createId;

        public int CreateId
        {
            get { return createId; }
            set { createId = value; }
        }
        private DateTime addTime;

        public DateTime AddTime
        {
            get { return addTime; }
            set { addTime = value; }
        }

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
    }
}
