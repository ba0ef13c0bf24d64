/*
 * Adds, edits, removes and hides rows of the AncestralHallItems table, and reads them back as
 * DataTables. Each method builds its own parameter array and SQL and hands both to a new db
 * instance, so calls share no state and may come in any order. Hiding sets IsDel to 1 and keeps
 * the row, while deleting removes it. Each comes in two forms: one keyed by the hall's
 * AncestralHallId, which touches every item of that hall, and one keyed by the item's own Id. The
 * read methods insert caller text into the SQL unchanged.
 */
using System;
using BrabeNix.IDAL;
using BrabeNix.Model;
using System.Data;
using System.Data.SqlClient;

namespace BrabeNix.SQLServerDAL
{
   public class AncestralHallItems_DAL:IAncestralHallItems
    {
       /// <summary>
       /// 新增条目
       /// </summary>
       /// <param name="model">AncestralHallId条目的model</param>
       /// <returns>返回受影响的行</returns>
       public int Add(AncestralHallItems_Model model)
       {
           int result = 0;

           // Array order matters twice here: the Format call below picks parameter names by index,
           // and the insert has no column list, so entry i must match the table's i-th insertable
           // column.
           db.ParameterArry[] prstr = {
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@AncestralHallId",objValue=model.AncestralHallId},
                                        new db.ParameterArry(){dbType=SqlDbType.Text,parName="@ItemName",objValue=model.ItemName},
                                        new db.ParameterArry(){dbType=SqlDbType.Text,parName="@ItemLogo",objValue=model.ItemLogo},
                                        new db.ParameterArry(){dbType=SqlDbType.Text,parName="@Introduction",objValue=model.Introduction},
                                        new db.ParameterArry(){dbType=SqlDbType.DateTime, parName="@CreateTime",objValue=model.CreateTime},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@IsCheck",objValue=model.IsCheck},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@IsDel",objValue=model.IsDel},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@IsSys",objValue=model.IsSys}
                                     };

           string sql = @"insert into AncestralHallItems values ({0},{1},{2},{3},{4},{5},{6},{7})";
           // Only parameter names are substituted, not values, giving "insert into
           // AncestralHallItems values (@AncestralHallId,@ItemName,...,@IsSys)"; the actual values
           // still travel through prstr.
           sql = string.Format(sql, prstr[0].parName, prstr[1].parName, prstr[2].parName, prstr[3].parName, 
                                       prstr[4].parName, prstr[5].parName, prstr[6].parName, prstr[7].parName);

           db op = new db();
           result = op.ExcSql(sql, prstr);
           return result;
       }

       /// <summary>
       /// 保存条目
       /// </summary>
       /// <param name="model">AncestralHallId条目的model</param>
       /// <returns>返回受影响的行</returns>
       public int Update(AncestralHallItems_Model model)
       {
           int result = 0;
           // Unlike Add, IsSys is absent, so an update never changes it; slot 7 holds Id instead,
           // which only picks the row in the where clause.
           db.ParameterArry[] prstr = {
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@AncestralHallId",objValue=model.AncestralHallId},
                                        new db.ParameterArry(){dbType=SqlDbType.Text,parName="@ItemName",objValue=model.ItemName},
                                        new db.ParameterArry(){dbType=SqlDbType.Text,parName="@ItemLogo",objValue=model.ItemLogo},
                                        new db.ParameterArry(){dbType=SqlDbType.Text,parName="@Introduction",objValue=model.Introduction},
                                        new db.ParameterArry(){dbType=SqlDbType.DateTime, parName="@CreateTime",objValue=model.CreateTime},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@IsCheck",objValue=model.IsCheck},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@IsDel",objValue=model.IsDel},
                                        new db.ParameterArry(){dbType=SqlDbType.Int,parName="@Id",objValue=model.Id}
                                     };

           // Placeholders {0}–{7} map to prstr indices 0–7, so reordering the array without the
           // text, or the text without the array, writes values into the wrong columns.
           string sql = @"update AncestralHallItems set AncestralHallId={0},ItemName={1},ItemLogo={2},Introduction={3},CreateTime={4},IsCheck={5},IsDel={6} where Id={7}";
           sql = string.Format(sql, prstr[0].parName, prstr[1].parName, prstr[2].parName, prstr[3].parName,
                                       prstr[4].parName, prstr[5].parName, prstr[6].parName, prstr[7].parName);


           db op = new db();
           result = op.ExcSql(sql, prstr);
           return result;
       }

       /// <summary>
       /// 删除祠堂的全部条目
       /// </summary>
       /// <param name="id">祠堂ID</param>
       /// <returns>返回受影响的行</returns>
       public int Delete(int id)
       {
           int result = 0;
           db.ParameterArry[] prstr ={
                                      new db.ParameterArry(){dbType=SqlDbType.Int,parName="@AncestralHallId",objValue=id}
                                  };
           db op = new db();
           // Matches on AncestralHallId, so every item of the hall goes, not the item whose Id
           // equals id; DeleteById is the per-item form.
           string sql = "delete from AncestralHallItems where AncestralHallId=@AncestralHallId";
           result = op.ExcSql(sql, prstr);
           return result;

       }

       /// <summary>
       /// 通过隐藏祠堂管理页面的相应祠堂条目
       /// </summary>
       /// <param name="id">祠堂ID</param>
       /// <returns>返回受影响的行</returns>
       public int Hidden(int id)
       {
           int result = 0;
           db.ParameterArry[] prstr ={
                                      new db.ParameterArry(){dbType=SqlDbType.Int,parName="@AncestralHallId",objValue=id}
                                  };
           db op = new db();
           // A soft delete of the whole hall: rows stay, and
           // getAncestralHallItemsByAncestralHallId called with IsDel 1 still returns them.
           string sql = "update  AncestralHallItems set IsDel=1 where AncestralHallId=@AncestralHallId";
           result = op.ExcSql(sql, prstr);
           return result;
       }

       /// <summary>
       /// 删除祠堂相应条目
       /// </summary>
       /// <param name="id">条目ID</param>
       /// <returns>返回受影响的条目</returns>
       public int DeleteById(int id)
       {
           int result = 0;
           db.ParameterArry[] prstr ={
                                      new db.ParameterArry(){dbType=SqlDbType.Int,parName="@Id",objValue=id}
                                  };
           db op = new db();
           // Matches the item's own Id rather than its hall, unlike Delete above.
           string sql = "delete from AncestralHallItems where Id=@Id";
           result = op.ExcSql(sql, prstr);
           return result;
       }

       /// <summary>
       /// 通过隐藏祠堂管理页面的相应祠堂条目
       /// </summary>
       /// <param name="id">条目ID</param>
       /// <returns>返回受影响的行</returns>
       public int HiddenById(int id)
       {
           int result = 0;
           db.ParameterArry[] prstr ={
                                      new db.ParameterArry(){dbType=SqlDbType.Int,parName="@Id",objValue=id}
                                  };
           db op = new db();
           // The same soft delete as Hidden, limited to the item whose Id matches.
           string sql = "update  AncestralHallItems set IsDel=1 where Id=@Id";
           result = op.ExcSql(sql, prstr);
           return result;
       }

       /// <summary>
       /// 获取具体某一祠堂的某些条目
       /// </summary>
       /// <param name="id">祠堂ID</param>
       /// <param name="RequeryItems">请求的列</param>
       /// <param name="IsDel">是否被删除</param>
       /// <returns>DataTable</returns>
       public DataTable getAncestralHallItemsByAncestralHallId(int id, string RequeryItems, int IsDel)
       {
           DataTable dt = new DataTable();
           db.ParameterArry[] prstr ={
                                      new db.ParameterArry(){dbType=SqlDbType.Int,parName="@AncestralHallId",objValue=id},
                                      new db.ParameterArry(){dbType=SqlDbType.Int,parName="@IsDel",objValue=IsDel}
                                  };
           // RequeryItems fills the column list unchanged, e.g. "Id,ItemName", while the hall id
           // and IsDel are bound as parameters. The descending IsSys order lists items with IsSys
           // 1 before those with 0.
           string sql = "select {0} from AncestralHallItems where AncestralHallId=@AncestralHallId and IsDel=@IsDel order by IsSys desc ";
           sql = string.Format(sql, RequeryItems);
           db op = new db();
           dt = op.GetSql_DataTable(sql, prstr);
           return dt;
       }


       public DataTable GetDataTable(string filter)
       {
           DataTable dt = new DataTable();
           // The filter is required: an empty one leaves "where " with no condition, which does
           // not parse, so pass e.g. "IsCheck=1".
           string strSql = "select *from AncestralHallItems where {0}";
           strSql = string.Format(strSql,filter);
           db op = new db();
           dt = op.GetSql_DataTable(strSql);
           return dt;
       }
    }
}
