/*
 * Turns channel enum values into their display text, and builds an int-to-text map of every
 * channel for use as a data source.
 */
using System;
using System.Collections.Generic;
using BrabeNix.Enumerations;

namespace BrabeNix.Bll
{
    /// <summary>
    /// 频道枚举类.
    /// </summary>
    public class Channel
    {

        #region 获取枚举---频道频道则

        
        /// <summary>
        /// Only four channel values have a case. Any other number, including an enum member without
        /// a case, gives an empty string.
        /// </summary>
        public static string ChannelStr(int intInfo)
        {
            string Str = "";
            switch (intInfo)
            {
                case (int)Channel_Enum.Channel_Type.enum_ShiPu:
                    Str = EnumDescription.GetFieldText(Channel_Enum.Channel_Type.enum_ShiPu);
                    break;
                case (int)Channel_Enum.Channel_Type.enum_Temple:
                    Str = EnumDescription.GetFieldText(Channel_Enum.Channel_Type.enum_Temple);
                    break;
                case (int)Channel_Enum.Channel_Type.enum_Clan:
                    Str = EnumDescription.GetFieldText(Channel_Enum.Channel_Type.enum_Clan);
                    break;
                case (int)Channel_Enum.Channel_Type.enum_Cemetery:
                    Str = EnumDescription.GetFieldText(Channel_Enum.Channel_Type.enum_Cemetery);
                    break;
            }
            return Str;
        }
        /// <summary>
        /// 绑定频道到数据源
        /// </summary>
        /// <returns></returns>
        public static Dictionary<int, string> ChannelBind()
        {
            Dictionary<int, string> dic = new Dictionary<int, string>();
            // Enum.GetValues lists every member, so a channel missing from ChannelStr appears with
            // empty text. Two members sharing one number would make Add throw on the duplicate
            // key.
            foreach (Channel_Enum.Channel_Type chelNo in Enum.GetValues(typeof(Channel_Enum.Channel_Type)))
            {
                dic.Add((int)chelNo, ChannelStr((int)chelNo));
            }
            return dic;
        }
        #endregion
    }
}
