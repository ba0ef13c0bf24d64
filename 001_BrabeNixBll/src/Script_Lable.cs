/*
 * Replaces a [$ScriptMemory(n,true|false,h)$] tag in template text with a script tag that loads
 * ScriptMemory.aspx for a given id and channel, taking the install directory from the cached site
 * settings.
 */
using System;
using System.Text;
using BrabeNix.Common;
using BrabeNix.Config;

namespace BrabeNix.Bll
{
    /// <summary>
    /// 脚本管理工厂
    /// </summary>
    public class Script_Lable
    {
        /// <summary>
        /// The tag name and true/false match in any case; selectnum and ScrollH must be digits
        /// only, so [$ScriptMemory(5,TRUE,200)$] matches while a tag with spaces or a minus sign
        /// does not.
        /// </summary>
        private static System.Text.RegularExpressions.Regex ScriptRx = new System.Text.RegularExpressions.Regex(@"(\[\$ScriptMemory\((?<selectnum>([0-9]+))\,(?<IsScroll>(true|false))\,(?<ScrollH>([0-9]+))\)\$\])", System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
        //脚本标签

        /// <summary>
        /// 脚本替换
        /// </summary>
        /// <param name="Context"></param>
        /// <param name="chetype"></param>
        /// <param name="_id"></param>
        /// <returns></returns>
        public static string ScriptLable_Replace(string Context, BrabeNix.Enumerations.Channel_Enum.Channel_Type chetype, string _id)
        {
            try
            {
                // Only the first match supplies the values, though String.Replace swaps every
                // identical copy of that tag text. With no match the value is empty,
                // String.Replace throws on an empty search string, and the catch returns the text
                // unchanged.
                System.Text.RegularExpressions.Match match_ScriptRx = ScriptRx.Match(Context);
                string selectnumPre_Str = match_ScriptRx.Groups["selectnum"].Value;
                string IsScrollPre_Str = match_ScriptRx.Groups["IsScroll"].Value;
                string ScrollHPre_Str = match_ScriptRx.Groups["ScrollH"].Value;

                Context = Context.Replace(match_ScriptRx.Value, "<script src='" + Bll.System_Lable.SystemGetCache.InstallDir + "Script/ScriptMemory.aspx?id=" + _id + "&channel=" + chetype.ToString() + "&num=" + selectnumPre_Str + "&IsScroll=" + IsScrollPre_Str + "&h=" + ScrollHPre_Str + "'></script>");

            }
            catch
            { }
            return Context;
        }

        /// <summary>
        /// 脚本替换，重载
        /// </summary>
        /// <param name="stbing"></param>
        /// <param name="chetype"></param>
        /// <param name="_id"></param>
        /// <returns></returns>
        public static StringBuilder ScriptLable_Replace(StringBuilder stbing, BrabeNix.Enumerations.Channel_Enum.Channel_Type chetype, string _id)
        {
            StringBuilder str_bit_builder = new StringBuilder();
            // AppendLine adds a line break after the replaced text, so the returned builder ends
            // with one more newline than the input.
            str_bit_builder.AppendLine(ScriptLable_Replace(stbing.ToString(), chetype, _id));
            return str_bit_builder;
        }
    }

}
