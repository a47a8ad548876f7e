/*
 * Turns a decimal amount string into the Chinese uppercase money form. ConvertSum parses the text,
 * rounds it to fen and splits it into yuan, jiao and fen. IntegerPart cuts the yuan into
 * four-digit groups from the low end and adds each group's section unit. GroupText spells one
 * group with the thousand, hundred and ten units, and a single zero character stands in for each
 * run of skipped digits.
 */
using System;
using System.Text;

namespace yUtil
{
    public class RMB
    {
        private const string Digits = "零壹贰叁肆伍陆柒捌玖";
        private static readonly string[] Units = { "", "拾", "佰", "仟" };
        private static readonly string[] Sections = { "", "万", "亿", "万亿" };

        /// <summary>
        /// 金额转人民币大写，如 1234.5 为 壹仟贰佰叁拾肆元伍角整；不是数字时为 ""
        /// </summary>
        public static string ConvertSum(string amount)
        {
            decimal d;
            if (!decimal.TryParse(amount, out d))
            {
                return "";
            }
            string sign = d < 0 ? "负" : "";
            d = Math.Round(Math.Abs(d), 2);
            long yuan = (long)Math.Floor(d);
            // Rounding first makes the fraction times 100 exact. For example, 12.345 rounds to
            // 12.34 under Math.Round's default to-even rule, so fen is 34.
            int fen = (int)((d - yuan) * 100);
            StringBuilder sb = new StringBuilder();
            if (yuan > 0)
            {
                sb.Append(IntegerPart(yuan)).Append("元");
            }
            int jiao = fen / 10, f = fen % 10;
            if (jiao == 0 && f == 0)
            {
                return sign + (yuan == 0 ? "零元" : sb.ToString()) + "整";
            }
            if (jiao > 0)
            {
                sb.Append(Digits[jiao]).Append("角");
            }
            else if (yuan > 0)
            {
                // When jiao is zero but fen is not, a zero character joins yuan and fen. For
                // example, 1.05 gives 壹元零伍分.
                sb.Append("零");
            }
            if (f > 0)
            {
                sb.Append(Digits[f]).Append("分");
            }
            else
            {
                sb.Append("整");
            }
            return sign + sb.ToString();
        }

        private static string IntegerPart(long n)
        {
            var groups = new global::System.Collections.Generic.List<int>();
            for (; n > 0; n /= 10000)
            {
                groups.Add((int)(n % 10000));
            }
            string result = "";
            bool zero = false;
            for (int s = groups.Count - 1; s >= 0; s--)
            {
                int g = groups[s];
                if (g == 0)
                {
                    // A zero group only marks a gap and writes nothing by itself, so 10000 ends at
                    // 壹万 with no trailing zero.
                    zero = result.Length > 0;
                    continue;
                }
                // A zero goes before a group when a whole group was skipped or the group has fewer
                // than four digits. For example, 10005 gives groups [5, 1], which spell 壹万零伍.
                if (result.Length > 0 && (zero || g < 1000))
                {
                    result += "零";
                }
                zero = false;
                result += GroupText(g) + Sections[s];
            }
            return result;
        }

        private static string GroupText(int g)
        {
            string t = "";
            bool zero = false;
            for (int i = 3; i >= 0; i--)
            {
                int digit = (int)(g / Math.Pow(10, i)) % 10;
                if (digit == 0)
                {
                    // Zeros inside a group collapse to one zero character before the next nonzero
                    // digit, and trailing zeros write nothing. For example, 1205 gives 壹仟贰佰零伍.
                    zero = t.Length > 0;
                    continue;
                }
                t += (zero ? "零" : "") + Digits[digit] + Units[i];
                zero = false;
            }
            return t;
        }
    }
}
