/*
 * Formats a number as currency with the current thread culture's symbol, separators and decimals.
 */
using System.Globalization;

namespace dorladex.Utils
{
    public static class ConvertUtils
    {
        public static string ToCurrency(double value)
        {
            return value.ToString("C", CultureInfo.CurrentCulture);
        }
    }
}
