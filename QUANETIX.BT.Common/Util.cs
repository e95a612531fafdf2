using System;
using System.Text;

namespace QUANETIX.BT.Common
{
    public static class Util
    {
        /// <summary>The UTF-8 bytes of the text in Base64; empty for null.</summary>
        public static string ConvertToBase64(string text)
        {
            return text == null ? string.Empty : Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }

        private const string Digits = "零壹贰叁肆伍陆柒捌玖";
        private static readonly string[] Units = { "", "拾", "佰", "仟" };
        private static readonly string[] GroupUnits = { "", "万", "亿", "万亿" };

        /// <summary>
        /// The amount in Chinese capitals as written on a bid: 1234 gives 壹仟贰佰叁拾肆元整,
        /// 1001.05 gives 壹仟零壹元零伍分. Rounded to the fen.
        /// </summary>
        public static string ConvertToChinese(decimal amount)
        {
            var sb = new StringBuilder();
            if (amount < 0) sb.Append("负");
            var fen = (long)Math.Round(Math.Abs(amount) * 100, MidpointRounding.AwayFromZero);
            var yuan = fen / 100;
            var jiao = (int)(fen / 10 % 10);
            var cent = (int)(fen % 10);
            if (yuan > 0)
            {
                AppendYuan(sb, yuan);
                sb.Append("元");
            }
            if (jiao > 0) sb.Append(Digits[jiao]).Append("角");
            else if (cent > 0 && yuan > 0) sb.Append("零");
            if (cent > 0) sb.Append(Digits[cent]).Append("分");
            else if (yuan > 0 || jiao > 0) sb.Append("整");
            else sb.Append("零元整");
            return sb.ToString();
        }

        private static void AppendYuan(StringBuilder sb, long yuan)
        {
            var groups = new System.Collections.Generic.List<int>();
            for (; yuan > 0; yuan /= 10000) groups.Add((int)(yuan % 10000));
            var started = false;
            var pendingZero = false;
            for (var g = groups.Count - 1; g >= 0; g--)
            {
                var value = groups[g];
                if (value == 0)
                {
                    pendingZero = started;
                    continue;
                }
                if (started && (pendingZero || value < 1000)) sb.Append("零");
                var zero = false;
                var emitted = false;
                for (var pos = 3; pos >= 0; pos--)
                {
                    var d = value / (int)Math.Pow(10, pos) % 10;
                    if (d == 0)
                    {
                        zero = emitted;
                        continue;
                    }
                    if (zero) sb.Append("零");
                    sb.Append(Digits[d]).Append(Units[pos]);
                    zero = false;
                    emitted = true;
                }
                sb.Append(GroupUnits[g]);
                started = true;
                pendingZero = false;
            }
        }
    }
}
