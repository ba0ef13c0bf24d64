/*
 * Holds one poll with a title and room for eight choices, each stored as a fixed pair of fields:
 * the text in selectN and its tally in sumNumN. Every property simply stores and returns its
 * value. No code here adds up tallies, checks that a choice text is present or links a count to
 * its choice.
 */
using System;
namespace BrabeNix.Model
{
    /// <summary>
    /// 投票
    /// </summary>
    public class Vote_Model
    {
        /// <summary>
        /// Unset choices stay null with a count of 0. A poll that fills three choices leaves
        /// Select4 through Select8 null and SumNum4 through SumNum8 at 0.
        /// </summary>
        public Vote_Model()
        { }
        #region Model
        private int id;
        private string title;
        private string select1;
        /// <summary>
        /// Each count is an int kept apart from its choice text, and no total is stored. A caller
        /// sums SumNum1 through SumNum8 itself: counts of 3 and 5 with six zeros give 8 votes.
        /// </summary>
        private int sumNum1;
        private string select2;
        private int sumNum2;
        private string select3;
        private int sumNum3;
        private string select4;
        private int sumNum4;
        private string select5;
        private int sumNum5;
        private string select6;
        private int sumNum6;
        private string select7;
        /// <summary>
        /// The choices are not held in an array, so adding a ninth choice means adding new fields
        /// and properties here.
        /// </summary>
        private int sumNum7;
        private string select8;
        private int sumNum8;
        /// <summary>
        /// isNew and voteType are ints, so any integer is stored. What their values mean is decided
        /// by the code that reads them.
        /// </summary>
        private int isNew;
        private DateTime addtime;
        private int voteType;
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
        public string Select1
        {
            set { select1 = value; }
            get { return select1; }
        }
        public int SumNum1
        {
            set { sumNum1 = value; }
            get { return sumNum1; }
        }
        public string Select2
        {
            set { select2 = value; }
            get { return select2; }
        }
        public int SumNum2
        {
            set { sumNum2 = value; }
            get { return sumNum2; }
        }
        public string Select3
        {
            set { select3 = value; }
            get { return select3; }
        }
        public int SumNum3
        {
            set { sumNum3 = value; }
            get { return sumNum3; }
        }
        public string Select4
        {
            set { select4 = value; }
            get { return select4; }
        }
        public int SumNum4
        {
            set { sumNum4 = value; }
            get { return sumNum4; }
        }
        public string Select5
        {
            set { select5 = value; }
            get { return select5; }
        }
        public int SumNum5
        {
            set { sumNum5 = value; }
            get { return sumNum5; }
        }
        public string Select6
        {
            set { select6 = value; }
            get { return select6; }
        }
        public int SumNum6
        {
            set { sumNum6 = value; }
            get { return sumNum6; }
        }
        public string Select7
        {
            set { select7 = value; }
            get { return select7; }
        }
        public int SumNum7
        {
            set { sumNum7 = value; }
            get { return sumNum7; }
        }
        public string Select8
        {
            set { select8 = value; }
            get { return select8; }
        }
        public int SumNum8
        {
            set { sumNum8 = value; }
            get { return sumNum8; }
        }
        public int IsNew
        {
            set { isNew = value; }
            get { return isNew; }
        }
        public DateTime Addtime
        {
            set { addtime = value; }
            get { return addtime; }
        }
        public int VoteType
        {
            set { voteType = value; }
            get { return voteType; }
        }
        #endregion Model
    }
}
