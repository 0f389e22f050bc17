using System;
using System.Globalization;

namespace GeneralLib
{
    /// <summary>
    /// 值转换：包装一个值，按需取 int/double/float/bool/string，无法转换时给 0、false 或 ""
    /// </summary>
    public class ConvertOper
    {
        private readonly string mValue;

        public ConvertOper(object value)
        {
            // Null becomes the empty string so every getter can call Trim without a null check;
            // empty text then converts to 0 or false.
            mValue = value == null ? "" : value.ToString();
        }

        public static ConvertOper Convert(object value)
        {
            return new ConvertOper(value);
        }

        public string Value
        {
            get { return mValue; }
        }

        /// <summary>
        /// 小数截去小数部分，"True"/"False" 给 1/0
        /// </summary>
        public int ToInt
        {
            get
            {
                int i;
                if (int.TryParse(mValue.Trim(), out i)) return i;
                bool b;
                if (bool.TryParse(mValue.Trim(), out b)) return b ? 1 : 0;
                double d = ToDouble;
                // Values outside the int range give 0 instead of an overflowing cast; for example
                // "3e10" parses as 3e10 and returns 0.
                return d > int.MaxValue || d < int.MinValue ? 0 : (int)d;
            }
        }

        public double ToDouble
        {
            get
            {
                double d;
                string s = mValue.Trim();
                // The invariant culture is tried first so "1.5" reads as 1.5 on any machine; the
                // current culture is the fallback for local forms such as a comma decimal.
                if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return d;
                if (double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out d)) return d;
                return 0;
            }
        }

        public float ToFloat
        {
            get { return (float)ToDouble; }
        }

        /// <summary>
        /// 标签里的布尔值可能写成 True/False，也可能写成 1/0
        /// </summary>
        public bool ToBoolean
        {
            get
            {
                bool b;
                if (bool.TryParse(mValue.Trim(), out b)) return b;
                return ToDouble != 0;
            }
        }

        /// <summary>
        /// 取开头的数字部分（最多一个小数点），如版本号 "16.0.4266" 给 "16.0"；没有数字给 "0"
        /// </summary>
        public static string DoNumberString(string s)
        {
            string r = "";
            bool dot = false;
            foreach (char c in (s ?? "").Trim())
            {
                // A dot is kept only once and only after at least one digit, so ".5" gives "0" and
                // "1.2.3" stops at "1.2".
                if (char.IsDigit(c)) r += c;
                else if (c == '.' && !dot && r.Length > 0) { dot = true; r += c; }
                else break;
            }
            // A trailing dot is dropped, so "7.x" gives "7" rather than "7.".
            r = r.TrimEnd('.');
            return r.Length > 0 ? r : "0";
        }

        /// <summary>
        /// "mm:ss" 或 "hh:mm:ss" 转秒数
        /// </summary>
        public static int TimeToSecond(string time)
        {
            int sec = 0;
            // Each colon-separated part multiplies the running total by 60, so "1:02:03" gives
            // (1*60+2)*60+3 = 3723. An unparsable part counts as 0, and null or "" gives 0.
            foreach (string part in (time ?? "").Split(':'))
                sec = sec * 60 + Convert(part).ToInt;
            return sec;
        }

        /// <summary>
        /// 四舍五入（0.5 进位），dec 为小数位数
        /// </summary>
        public static double Round45(double value, int dec)
        {
            // dec is clamped to 0..15 because Math.Round rejects other digit counts; AwayFromZero
            // makes 2.5 round to 3 rather than the default banker's 2.
            return Math.Round(value, Math.Max(0, Math.Min(15, dec)), MidpointRounding.AwayFromZero);
        }

        public static string Round45String(double value, int dec)
        {
            // The same clamp keeps the F format's decimals equal to the rounded digits; the text
            // uses the current culture's decimal separator.
            return Round45(value, dec).ToString("F" + Math.Max(0, Math.Min(15, dec)));
        }

        /// <summary>
        /// 百分比文字，如 GetPercent(1, 2) 给 "50.00%"；total 为 0 时按 0 计
        /// </summary>
        public static string GetPercent(double value, double total, int dec = 2)
        {
            // A zero total yields "0.00%" (with the default dec) instead of dividing by zero.
            return Round45String(total == 0 ? 0 : value * 100 / total, dec) + "%";
        }

        /// <summary>
        /// 文字行数
        /// </summary>
        public static int GetStrRows(string s)
        {
            // Both CRLF and LF count as breaks. Null or empty text still counts as one row, and a
            // trailing newline adds one more.
            return (s ?? "").Split(new[] { "\r\n", "\n" }, StringSplitOptions.None).Length;
        }
    }
}
