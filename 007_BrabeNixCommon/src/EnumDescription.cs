/*
 * Turns an enum value into display text by reading the DescriptionAttribute on its field through
 * reflection, falling back to the value's own text.
 */
using System.ComponentModel;
using System.Reflection;

namespace BrabeNix.Enumerations
{
    /// <summary>
    /// 枚举描述读取类
    /// </summary>
    public class EnumDescription
    {
        /// <summary>
        /// 获取枚举值的描述文字（DescriptionAttribute），没有描述时返回枚举名称
        /// </summary>
        /// <param name="enumValue">枚举值</param>
        /// <returns>描述文字</returns>
        public static string GetFieldText(object enumValue)
        {
            if (enumValue == null)
            {
                return "";
            }
            // ToString gives the member name, which is the field name: Channel_Type.enum_Clan
            // finds field enum_Clan and returns "宗祠". A value with no named member, such as
            // (Channel_Type)99, gives "99", GetField returns null, and "99" is returned.
            FieldInfo field = enumValue.GetType().GetField(enumValue.ToString());
            if (field != null)
            {
                DescriptionAttribute attr = (DescriptionAttribute)System.Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
                if (attr != null)
                {
                    return attr.Description;
                }
            }
            return enumValue.ToString();
        }
    }
}
