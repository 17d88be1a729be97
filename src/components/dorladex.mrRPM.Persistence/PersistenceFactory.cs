/*
 * Builds an IPersistence as either a PersistenceLiteDB from a connection string or a
 * PersistenceFilesystem from a directory, passing the numeric store id in its string form. Any
 * construction failure is traced through TraceUtils and rethrown with throw;, which keeps the
 * original stack. Extensions adds a date-only comparison.
 */
using System;
using dorladex.Utils;

namespace dorladex.mrRPM.Persistence
{
    public static class PersistenceFactory
    {
        public static IPersistence CreatePersistenceDB(string connectionString, int storeId)
        {
            try
            {
                return new PersistenceLiteDB(connectionString, storeId.ToString());
            }
            catch (Exception ex)
            {
                TraceUtils.WriteLine(ex.ToString(), true);
                throw;
            }
        }

        public static IPersistence CreatePersistenceFilesystem(string directory, int storeId)
        {
            try
            {
                return new PersistenceFilesystem(directory, storeId.ToString());
            }
            catch (Exception ex)
            {
                TraceUtils.WriteLine(ex.ToString(), true);
                throw;
            }
        }
    }

    public static class Extensions
    {
        /// <summary>
        /// Compares only year, month and day and ignores time of day, so 11 PM and 1 AM of the same
        /// calendar day match.
        /// </summary>
        public static bool IsSameDate(this DateTime sourceDate, DateTime targetDate)
        {
            return
                sourceDate.Year == targetDate.Year &&
                sourceDate.Month == targetDate.Month &&
                sourceDate.Day == targetDate.Day;
        }
    }
}
