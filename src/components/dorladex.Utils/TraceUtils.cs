/*
 * Appends lines to a log file next to the executing assembly, with an optional prefix of local
 * time to the millisecond.
 */
using System;
using System.IO;
using System.Reflection;

namespace dorladex.Utils
{
    public static class TraceUtils
    {
        /// <summary>
        /// Lets only one thread in this process append at a time; other processes are not covered
        /// by this lock.
        /// </summary>
        private static readonly object Sync = new object();

        public static readonly string TracePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "mrRPM.log");

        public static void WriteLine(string message)
        {
            WriteLine(message, false);
        }

        public static void WriteLine(string message, bool addTimestamp)
        {
            // With a timestamp, the line is the date, the time with milliseconds, one space, then
            // the message.
            var line = addTimestamp ? $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} {message}" : message;

            lock (Sync)
            {
                File.AppendAllText(TracePath, line + Environment.NewLine);
            }
        }
    }
}
