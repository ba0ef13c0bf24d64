/*
 * Both methods take the same arguments: a Control, table, columns, order field, page index and
 * size, order type, where text and ident; only ReCount returns a value, an int.
 */
using System.Web.UI;
namespace BrabeNix.IDAL
{
    /// <summary>
    /// 分页绑定。实现：BrabeNix.SQLServerDAL.Pager。
    /// </summary>
    public interface IPager
    {
        void ControlBind(Control obj, string TableName, string ReColumns, string orderFld, int PageIndex, int PageSize, string OrderType, string WhereStr, string ident);
        int ReCount(Control obj, string TableName, string ReColumns, string orderFld, int PageIndex, int PageSize, string OrderType, string WhereStr, string ident);
    }
}
