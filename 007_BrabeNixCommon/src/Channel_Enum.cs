using System.ComponentModel;

namespace BrabeNix.Enumerations
{
    /// <summary>
    /// 频道枚举
    /// </summary>
    public class Channel_Enum
    {
        /// <summary>
        /// 频道类型。
        /// 值0~3为频道下拉列表所用的频道（Channel.ChannelStr）；
        /// News_开头的为生成静态页的频道，其名称同时是appSettings中实现CurrTempleContent的类名配置键、
        /// 模板目录名和静态页目录名（Html/{频道}/{编号}.html）。
        /// 各值互不相同，Channel.ChannelBind按整数值建字典。
        /// </summary>
        public enum Channel_Type
        {
            /// <summary>
            /// 墓园
            /// </summary>
            [Description("墓园")]
            enum_Cemetery = 0,
            /// <summary>
            /// 宗祠
            /// </summary>
            [Description("宗祠")]
            enum_Clan = 1,
            /// <summary>
            /// 世谱
            /// </summary>
            [Description("世谱")]
            enum_ShiPu = 2,
            /// <summary>
            /// 寺庙
            /// </summary>
            [Description("寺庙")]
            enum_Temple = 3,
            /// <summary>
            /// 纪念馆静态页（Memorial）
            /// </summary>
            [Description("纪念馆")]
            News_Memorial = 4,
            /// <summary>
            /// 宗祠静态页（AncestralHallBLL）
            /// </summary>
            [Description("宗祠")]
            News_Clan = 5,
            /// <summary>
            /// 网墓静态页（NetMuBLL）
            /// </summary>
            [Description("网墓")]
            News_Tomb = 6,
            /// <summary>
            /// 墓园静态页（Cemetery）
            /// </summary>
            [Description("墓园")]
            News_Cemetery = 7,
            /// <summary>
            /// 寻亲静态页（FindFamilyBLL）
            /// </summary>
            [Description("寻亲")]
            News_FindFamily = 8
        }
    }
}
