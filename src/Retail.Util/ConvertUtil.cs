using System;
using System.Globalization;
using Retail.Object;

namespace Retail.Util
{
    /// <summary>
    /// Lenient conversions of settings and data values. A value that does not convert gives the
    /// type's empty value.
    /// </summary>
    public class ConvertUtil
    {
        public static ConvertUtil Instance { get; } = new ConvertUtil();

        public string ToString(object value)
        {
            return value == null ? "" : value.ToString();
        }

        /// <summary>
        /// A fraction is truncated, so 42.3 gives 42.
        /// </summary>
        public int ToInt32(object value)
        {
            return (int)ToDouble(value);
        }

        public double ToDouble(object value)
        {
            double result;
            return double.TryParse(ToString(value), NumberStyles.Any, CultureInfo.CurrentCulture, out result) ? result : 0;
        }

        public decimal ToDecimal(object value)
        {
            decimal result;
            return decimal.TryParse(ToString(value), NumberStyles.Any, CultureInfo.CurrentCulture, out result) ? result : 0;
        }

        /// <summary>
        /// True for true, "true", "1" and "Y".
        /// </summary>
        public bool ToBoolean(object value)
        {
            string text = ToString(value).Trim();
            return text.Equals("true", StringComparison.OrdinalIgnoreCase) || text == "1" || text.Equals("Y", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Rounds to pointCount decimals: half up (away from zero), up or down.
        /// </summary>
        public decimal RoundAmountDecimal(decimal amount, int pointCount, E_RoundType roundType)
        {
            decimal scale = (decimal)Math.Pow(10, pointCount);
            switch (roundType)
            {
                case E_RoundType.Up:
                    return Math.Ceiling(amount * scale) / scale;
                case E_RoundType.Down:
                    return Math.Floor(amount * scale) / scale;
                default:
                    return Math.Round(amount, pointCount, MidpointRounding.AwayFromZero);
            }
        }
    }
}
