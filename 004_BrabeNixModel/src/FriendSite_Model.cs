using System;

namespace BrabeNix.Model
{
   /// <summary>
   /// Partner site record. Most strings start as "" and ints at 0.
   /// </summary>
   public class FriendSite_Model
    {
       /// <summary>
       /// ID
       /// </summary>
       private int id = 0;
       /// <summary>
       /// 1公墓/2陵园
       /// </summary>
       private int linktype = 2;
       /// <summary>
       /// 网站名称
       /// </summary>
       private string sitename = "";
       /// <summary>
       /// 网站地址
       /// </summary>
       private string siteurl = "";
       /// <summary>
       /// 网站简介
       /// </summary>
       private string siteintro = "";
       /// <summary>
       /// LOGO地址
       /// </summary>
       private string logourl = "";
       /// <summary>
       /// 管理员名称
       /// </summary>
       private string siteadmin = "";
       /// <summary>
       /// 管理员邮箱
       /// </summary>
       private string email = "";
       /// <summary>
       /// 管理员密码
       /// </summary>
       private string sitepwd = "";
       /// <summary>
       /// 版主推荐
       /// </summary>
       private int isgood = 0;
       /// <summary>
       /// 审核状态
       /// </summary>
       private int ischeck = 0;
       /// <summary>
       /// Has no summary. Starts at 0 and accepts any int.
       /// </summary>
       private int orders = 0;
       /// <summary>
       /// 栏目ID
       /// </summary>
       private string channel = "";
       /// <summary>
       /// 类型ID
       /// </summary>
       private int typeid = 0;

       public FriendSite_Model()
       { }
       #region Model
       /// <summary>
       /// 栏目ID
       /// </summary>
       public string Channel
       {
           // The summary calls it a column ID, yet it is a string, so it is compared as text, not
           // as a number.
           set { channel = value; }
           get { return channel; }
       }
       /// <summary>
       /// 类型ID
       /// </summary>
       public int TypeId
       {
           set { typeid = value; }
           get { return typeid; }
       }
       public int Orders
       {
           set { orders = value; }
           get { return orders; }
       }
       /// <summary>
       /// Declared among the properties. With no initializer it reads DateTime.MinValue until set.
       /// </summary>
       private DateTime addtime;
       public DateTime Addtime
       {
           set { addtime = value; }
           get { return addtime; }
       }
       /// <summary>
       /// ID
       /// </summary>
       public int Id
       {
           set { id = value; }
           get { return id; }
       }
       /// <summary>
       /// 1公墓/2陵园
       /// </summary>
       public int LinkType
       {
           // Defaults to 2, unlike the other ints here. The setter accepts any int, not only the 1
           // and 2 in the summary.
           set { linktype = value; }
           get { return linktype; }
       }
       /// <summary>
       /// 网站名称
       /// </summary>
       public string SiteName
       {
           set { sitename = value; }
           get { return sitename; }
       }
       /// <summary>
       /// 网站地址
       /// </summary>
       public string SiteUrl
       {
           set { siteurl = value; }
           get { return siteurl; }
       }
       /// <summary>
       /// 网站简介
       /// </summary>
       public string SiteIntro
       {
           set { siteintro = value; }
           get { return siteintro; }
       }
       /// <summary>
       /// LOGO地址
       /// </summary>
       public string LogoUrl
       {
           set { logourl = value; }
           get { return logourl; }
       }
       /// <summary>
       /// 管理员名称
       /// </summary>
       public string SiteAdmin
       {
           set { siteadmin = value; }
           get { return siteadmin; }
       }
       /// <summary>
       /// 管理员邮箱
       /// </summary>
       public string Email
       {
           set { email = value; }
           get { return email; }
       }
       /// <summary>
       /// 管理员密码
       /// </summary>
       public string SitePwd
       {
           set { sitepwd = value; }
           get { return sitepwd; }
       }
       /// <summary>
       /// 版主推荐
       /// </summary>
       public int IsGood
       {
           set { isgood = value; }
           get { return isgood; }
       }
       /// <summary>
       /// 审核状态
       /// </summary>
       public int IsCheck
       {
           // Review status starts at 0; any int is accepted.
           set { ischeck = value; }
           get { return ischeck; }
       }
       #endregion Model


    }
}
