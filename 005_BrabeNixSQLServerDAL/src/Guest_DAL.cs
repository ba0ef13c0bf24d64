/*
 * Reads and writes rows of the Guest table, which holds visitor messages, on behalf of the IGuest
 * interface. Each method creates its own db helper and fills a db.ParameterArry array with a type,
 * name and value for each placeholder. It then passes the SQL text and that array to
 * GetSql_DataTable for reads or to ExcSql for writes, and returns the table or the count that
 * ExcSql reports. No state is shared between calls. A message is stored with addGuest, then
 * approved or hidden with checkPass and answered with addReply, each of which finds the row by
 * GuestId.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BrabeNix.Common;
using BrabeNix.Model;
using BrabeNix.IDAL;

namespace BrabeNix.SQLServerDAL
{
    /// <summary>
    /// 在线留言 表Guest 的操作
    /// </summary>
    public class Guest_DAL:IGuest
    {
       
        /// <summary>
        /// 获取留言列表
        /// </summary>
         /// <returns>DataTable</returns>
        public DataTable getGuestList()
        {
            DataTable dt = new DataTable();
            // All columns of every message come back, newest GuestTime first; IsPassed is not
            // filtered here, so approved and unapproved messages both appear.
            string query = "select * from Guest order by GuestTime desc";
            // The query has no placeholders, so the overload without a parameter array is used,
            // and its table replaces the empty one created above.
            dt = new db().GetSql_DataTable(query);
            return dt;
        }
        /// <summary>
        /// 根据留言编号读取留言信息
        /// </summary>
        /// <param name="guestId">留言编号</param>
        /// <returns>DataTable</returns>
        public DataTable getGuestInfoByGuestId(int guestId)
        {
            DataTable guestTable = new DataTable();

            // There is one slot for each @ placeholder in the query, and parName must spell the
            // placeholder exactly as it appears in the SQL text.
            db.ParameterArry[] para = new db.ParameterArry[1];

            para[0].dbType = System.Data.SqlDbType.Int;
            para[0].parName = "@GuestId";
            para[0].objValue = guestId;


            // The result holds only the rows whose GuestId equals the argument; callers read the
            // message from the returned table's rows.
            string query = "select *from Guest where GuestId=@GuestId";
            db db = new db();
            guestTable=db.GetSql_DataTable(query, para);
    
            return guestTable;
        }
          /// <summary>
        /// 删除留言
        /// </summary>
        /// <param name="guestId">留言编号</param>
        /// <returns>影响行数</returns>
        public int deleteGuestByGuestId(int guestId)
        {
            // This method has no try block, unlike the User_DAL methods, so an exception from
            // ExcSql reaches the caller instead of a count.
            int exCount = 0;
            db.ParameterArry[] para = new db.ParameterArry[1];
            
            para[0].dbType = System.Data.SqlDbType.Int;
            para[0].parName="@GuestId";
            para[0].objValue=guestId;

         
            // The row is removed outright, including any reply stored on it.
            string query = "delete from Guest where GuestId=@GuestId";
            db db = new db();
            exCount=db.ExcSql(query, para);
            return exCount;
        }
          /// <summary>
        ///  检测是否通过显示
        /// </summary>
        /// <param name="guestId">留言编号</param>
        /// <param name="passOrNoPass">1表示通过 0表示不通过</param>
        /// <returns>影响行数</returns>
        public int checkPass(int guestId, int passOrNoPass)
        {
            int exCount = 0;
            // Slot 0 carries the key that selects the row and slot 1 carries the new flag value.
            db.ParameterArry[] para = new db.ParameterArry[2];

            para[0].dbType = System.Data.SqlDbType.Int;
            para[0].parName = "@GuestId";
            para[0].objValue = guestId;
       
            para[1].dbType = System.Data.SqlDbType.Int;
            para[1].parName = "@IsPassed";
            // passOrNoPass is stored as given; it is not checked against 1 or 0, so any int ends
            // up in IsPassed.
            para[1].objValue = passOrNoPass;

            // Only IsPassed changes, so the message text and any reply are left as they were.
            string query = "update  Guest set IsPassed=@IsPassed  where GuestId=@GuestId";
              db db = new db();
            exCount=db.ExcSql(query, para);
            
            return exCount;
        }
        /// <summary>
        /// 回复留言
        /// </summary>
        /// <param name="guestId">留言编号</param>
        /// <param name="replyContent">回复内容</param>
        /// <param name="addTime"> 添加时间</param>
        /// <returns>影响行数</returns>
        public int addReply(int guestId, string replyContent, DateTime addTime)
        {
            int exCount = 0;

            // Slot 0 selects the row; slots 1 and 2 carry the reply text and its time.
            db.ParameterArry[] para = new db.ParameterArry[3];
        
            para[0].dbType = System.Data.SqlDbType.Int;
            para[0].parName = "@GuestId";
            para[0].objValue = guestId;
          
            para[1].dbType = System.Data.SqlDbType.VarChar;
            para[1].parName = "@AdminReply";
            para[1].objValue = replyContent;
           
            para[2].dbType = System.Data.SqlDbType.DateTime;
            para[2].parName = "@AdminReplyTime";
            // The reply time comes from the caller; this method does not read the clock itself.
            para[2].objValue = addTime;

            // Any earlier reply and reply time on the same message are overwritten, so only the
            // latest reply is kept.
            string query = "update  Guest set AdminReply=@AdminReply,AdminReplyTime=@AdminReplyTime  where GuestId=@GuestId";
           db db = new db();
            exCount=db.ExcSql(query, para);
            return exCount;
        }
        /// <summary>
        /// 添加留言
        /// </summary>
        /// <param name="model"> 留言</param>
        /// <returns>影响行数</returns>
        public int addGuest(Guest_Model model)
        {
            // The caller's model is changed in place: any reply the caller set is cleared and the
            // reply time is set to now, so a new message never starts with a reply, and the caller
            // sees these values after the call.
            model.AdminReply = "";
            model.AdminReplyTime = DateTime.Now;
            int exCount = 0;
            // There are eighteen slots, one for each placeholder in the VALUES clause below.
            db.ParameterArry[] para = new db.ParameterArry[18];
    
            para[0].dbType = System.Data.SqlDbType.VarChar;
            para[0].parName = "@GuestName";
            para[0].objValue = model.GuestName;
            para[1].dbType = System.Data.SqlDbType.Int;
            para[1].parName = "@GuestSex";
            para[1].objValue = model.GuestSex;
            
            para[2].dbType = System.Data.SqlDbType.VarChar;
            para[2].parName = "@GuestQQ";
            para[2].objValue = model.GuestQQ;
            
            para[3].dbType = System.Data.SqlDbType.VarChar;
            para[3].parName = "@GuestMsn";
            para[3].objValue = model.GuestMsn;
           
            para[4].dbType = System.Data.SqlDbType.VarChar;
            para[4].parName = "@GuestEmail";
            para[4].objValue = model.GuestEmail;
           
            para[5].dbType = System.Data.SqlDbType.Text;
            para[5].parName = "@GuestWebPage";
            para[5].objValue = model.GuestWebPage;
           
            para[6].dbType = System.Data.SqlDbType.VarChar;
            para[6].parName = "@GuestFeel";
            para[6].objValue = model.GuestFeel;
           
            para[7].dbType = System.Data.SqlDbType.VarChar;
            para[7].parName = "@GuestHeadPortrait";
            para[7].objValue = model.GuestHeadPortrait;
          
            para[8].dbType = System.Data.SqlDbType.VarChar;
            para[8].parName = "@GuestIP";
            para[8].objValue = model.GuestIP;
            
            para[9].dbType = System.Data.SqlDbType.VarChar;
            para[9].parName = "@GuestTitle";
            para[9].objValue = model.GuestTitle;
            
            para[10].dbType = System.Data.SqlDbType.Text;
            para[10].parName = "@GuestContent";
            para[10].objValue = model.GuestContent;
          
            para[11].dbType = System.Data.SqlDbType.DateTime;
            para[11].parName = "@GuestTime";
            // GuestTime comes from the model rather than the clock, and getGuestList sorts on this
            // column.
            para[11].objValue = model.GuestTime;
          
            para[12].dbType = System.Data.SqlDbType.Text;
            para[12].parName = "@AdminReply";
            para[12].objValue = model.AdminReply;
            
            para[13].dbType = System.Data.SqlDbType.DateTime;
            para[13].parName = "@AdminReplyTime";
            para[13].objValue = model.AdminReplyTime;
            
            para[14].dbType = System.Data.SqlDbType.Int;
            para[14].parName = "@IsPassed";
            // The initial approval flag is taken from the model; checkPass changes it later.
            para[14].objValue = model.IsPassed;
           
            para[15].dbType = System.Data.SqlDbType.Int;
            para[15].parName = "@IsPrivate";
            para[15].objValue = model.IsPrivate;
         
            para[16].dbType = System.Data.SqlDbType.Int;
            para[16].parName = "@IsDl";
            para[16].objValue = model.IsDl;
           
            para[17].dbType = System.Data.SqlDbType.Int;
            para[17].parName = "@IsUser";
            para[17].objValue = model.IsUser;

            // With no column list, the eighteen values fill the table's columns by position, so
            // the placeholder order must follow the Guest table's column order; adding or
            // reordering a column in the table changes what this statement writes.
            string query = "insert into Guest values (@GuestName,@GuestSex,@GuestQQ,@GuestMsn,@GuestEmail,@GuestWebPage,@GuestFeel,@GuestHeadPortrait,@GuestIP,@GuestTitle,@GuestContent,@GuestTime,@AdminReply,@AdminReplyTime,@IsPassed,@IsPrivate,@IsDl,@IsUser)";
            db db = new db();
            exCount=db.ExcSql(query, para);
       
           
            return exCount;
        }
    }
}
