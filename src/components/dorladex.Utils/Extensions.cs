/*
 * Extension methods that pass strings, exceptions and objects on to the console or to the Utils
 * helpers.
 */
using System;

namespace dorladex.Utils
{
    public static class Extensions
    {
        public static void WriteLine(this string text)
        {
            Console.WriteLine(text);
        }

        /// <summary>
        /// Always returns false after logging the message under the title "Error", so a caller can
        /// return its result directly.
        /// </summary>
        public static bool ShowError(this Exception exception)
        {
            return Utils.ShowError(exception.Message, "Error");
        }

        public static T Deserialize<T>(this string xml)
        {
            return Utils.Deserialize<T>(xml);
        }

        public static string XmlCleanSerialize(this object value)
        {
            return Utils.XmlCleanSerialize(value);
        }
    }
}
