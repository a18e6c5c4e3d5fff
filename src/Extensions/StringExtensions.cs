using System.Globalization;

namespace ADFSCustomAuth.Extensions
{
    /// <summary>
    /// String extensions
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Same as string.IsNullOrEmpty, callable on a null string.
        /// </summary>
        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// Lower case by English rules, so "I" gives "i" whatever the server's culture.
        /// </summary>
        public static string ToLowerEng(this string value)
        {
            return value.ToLower(new CultureInfo("en-US"));
        }
    }
}
