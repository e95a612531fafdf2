using System;
using System.Linq;

namespace QUANETIX.BT.Common
{
    public static class Extensions
    {
        /// <summary>The object's text; empty for null.</summary>
        public static string ToStr(this object value)
        {
            return value?.ToString() ?? string.Empty;
        }

        /// <summary>The object's text as an int; 0 when it is not one.</summary>
        public static int ToInt(this object value)
        {
            return int.TryParse(value.ToStr().Trim(), out var result) ? result : 0;
        }

        public static string DeleteWhiteSpace(this string value)
        {
            return value == null ? string.Empty : new string(value.Where(c => !char.IsWhiteSpace(c)).ToArray());
        }

        /// <summary>
        /// Replaces the n-th of the comma-separated keys with the n-th value, in order; a key with
        /// no value, or a null value, is replaced with nothing.
        /// </summary>
        public static string Replaces(this string value, string commaKeys, params string[] values)
        {
            var keys = commaKeys.Split(',');
            for (var i = 0; i < keys.Length; i++)
            {
                value = value.Replace(keys[i], i < values.Length ? values[i] ?? string.Empty : string.Empty);
            }
            return value;
        }

        /// <summary>True for null, empty or white space.</summary>
        public static bool IsNull(this string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }

        public static bool IsNotNull(this string value)
        {
            return !string.IsNullOrWhiteSpace(value);
        }
    }
}
