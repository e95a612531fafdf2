using System;
using System.ComponentModel;

namespace QUANETIX.BT.Common
{
    public static class EnumUtil
    {
        /// <summary>
        /// The member's [Description]; without one, its name, or null when nameIfNone is false.
        /// </summary>
        public static string GetDescription(this Enum value, bool nameIfNone = true)
        {
            var name = value.ToString();
            var field = value.GetType().GetField(name);
            var attribute = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return attribute?.Description ?? (nameIfNone ? name : null);
        }
    }
}
