using System;

namespace BrabeNix.Model
{
   /// <summary>
   /// Template record. Strings start as "" and numbers at zero, so a new instance returns no null
   /// until null is assigned.
   /// </summary>
   public class Temple_Model
    {
       /// <summary>
       /// ID
       /// </summary>
       private int id = 0;
       /// <summary>
       /// 类型名称
       /// </summary>
       private string templename = "";
       /// <summary>
       /// 模板路径
       /// </summary>
       private string templepath = "";
       /// <summary>
       /// 缩略图
       /// </summary>
       private string thumbimg = "";
       /// <summary>
       /// 收费设置
       /// </summary>
       private decimal point = 0M;
       /// <summary>
       /// 添加日期
       /// </summary>
       private DateTime addtime;
       /// <summary>
       /// 栏目ID
       /// </summary>
       private int channelid = 0;
       /// <summary>
       /// 类型 1后台使用 0客户使用
       /// </summary>
       private int types = 0;
       public Temple_Model()
       { }

       /// <summary>
       /// ID
       /// </summary>
       public int Id
       {
           set { id = value; }
           get { return id; }
       }

       /// <summary>
       /// 类型名称
       /// </summary>
       public string TempleName
       {
           set { templename = value; }
           get { return templename; }
       }

       /// <summary>
       /// 模板路径
       /// </summary>
       public string TemplePath
       {
           set { templepath = value; }
           get { return templepath; }
       }

       /// <summary>
       /// 缩略图
       /// </summary>
       public string Thumbimg
       {
           set { thumbimg = value; }
           get { return thumbimg; }
       }

       /// <summary>
       /// 收费设置
       /// </summary>
       public decimal Point
       {
           // Decimal keeps the charge exact. For example, 0.1M + 0.2M is exactly 0.3M. A new
           // template starts at 0M.
           set { point = value; }
           get { return point; }
       }

       /// <summary>
       /// 添加日期
       /// </summary>
       public DateTime Addtime
       {
           // addtime has no initializer, so it reads DateTime.MinValue until set.
           set { addtime = value; }
           get { return addtime; }
       }

       /// <summary>
       /// 栏目ID
       /// </summary>
       public int ChannelID
       {
           set { channelid = value; }
           get { return channelid; }
       }

       /// <summary>
       /// 类型 1后台使用 0客户使用
       /// </summary>
       public int Types
       {
           // The summary names only 1 and 0, but the setter takes any int unchecked.
           set { types = value; }
           get { return types; }
       }
    }
}
