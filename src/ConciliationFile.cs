/*
 * Writes one CSV conciliation record per transaction into a new file under a year and month folder
 * below RootPath. Save first asks GetConciliationPath for a file name that does not exist yet,
 * then builds the record with GetCsvLine and the GetCsv helpers and writes it. The client and POS
 * ids are copied from the configuration once, in the constructor.
 */
using dorladex.mrRPM.Data;
using dorladex.Utils;
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;

namespace dorladex.mrRPM
{
    public class ConciliationFile
    {
        private int ClientId { get; set; }
        public int PosId { get; private set; }
        public string RootPath { get; private set; }

        public ConciliationFile(string rootPath, RpmConfiguration config)
        {
            ClientId = config.ClientId;
            PosId = config.PosId;

            RootPath = rootPath;
        }

        /// <summary>
        /// Loops until it finds a path that is not taken: it reads DateTime.Now, creates the year
        /// and month folder, and builds the name from the client id, the POS id and the timestamp.
        /// If that file exists, it waits one second and tries again with a fresh time, so it never
        /// overwrites a file.
        /// </summary>
        private string GetConciliationPath()
        {
            string GetFilename(int clientId, int posId, DateTime now)
            {
                var filename = $"{clientId}_{posId}_{DateUtils.GetTimestamp(now)}.csv";

                return filename;
            }

            while (true)
            {
                var now = DateTime.Now;
                var directory = Path.Combine(RootPath, TimestampPath(now));

                Directory.CreateDirectory(directory);

                var file = Path.Combine(directory, GetFilename(ClientId, PosId, now));

                TraceUtils.WriteLine($"Conciliation file: {file}", true);

                if (!File.Exists(file))
                {
                    return file;
                }

                TraceUtils.WriteLine($"{file} already exists.", true);

                // The one-second wait makes the next pass read a later DateTime.Now before it
                // builds the name again.
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// The file holds exactly one line with no trailing newline, because WriteAllText writes
        /// the text from GetCsvLine as it is.
        /// </summary>
        public void Save(ResponseInfo response, string productName, double amount)
        {
            var file = GetConciliationPath();
            var csv = GetCsvLine(ClientId, response, productName, amount);

            File.WriteAllText(file, csv);
        }

        /// <summary>
        /// Builds nine fields in a fixed order: client, three references, authorization, date,
        /// time, product and amount. Every field except the last adds a trailing comma, so the line
        /// does not end with a separator.
        /// </summary>
        private static string GetCsvLine(int clientId, ResponseInfo response, string productName, double amount)
        {
            var builder = new StringBuilder();

            builder.Append(GetCsv(clientId));
            builder.Append(GetCsv(response.Reference1));
            builder.Append(GetCsv(response.Reference2));
            builder.Append(GetCsv(response.Reference3));
            builder.Append(GetCsv(response.ProviderAuthorization));
            builder.Append(GetCsvDate(response.TransactionDate));
            builder.Append(GetCsvTime(response.TransactionDate));
            builder.Append(GetCsv(productName));
            builder.Append(GetCsv(amount, false));

            return builder.ToString();
        }

        private static string GetCsv(int value, bool addComma = true)
        {
            if (!addComma)
            {
                return $"{value}";
            }

            return $"{value},";
        }

        /// <summary>
        /// The invariant culture makes the decimal mark a dot, so 12.5 becomes "12.5" and does not
        /// clash with the comma separator.
        /// </summary>
        private static string GetCsv(double value, bool addComma = true)
        {
            if (!addComma)
            {
                return value.ToString(CultureInfo.InvariantCulture);
            }

            return value.ToString(CultureInfo.InvariantCulture) + ",";
        }

        private static string GetCsvDate(DateTime value)
        {
            return value.ToString("dd/MM/yyyy") + ",";
        }

        private static string GetCsvTime(DateTime value)
        {
            return value.ToString("HH:mm:ss") + ",";
        }

        private static string GetCsv(float value)
        {
            return $"{value},";
        }

        /// <summary>
        /// Null or empty input becomes an empty quoted field. Embedded quotes are doubled, so a"b
        /// becomes "a""b",.
        /// </summary>
        private static string GetCsv(string value, bool addQuotes = true, bool addComma = true)
        {
            string Sanitize() { return value.Replace("\"", @""""""); }

            var text = string.IsNullOrEmpty(value) ? string.Empty : Sanitize();

            if (addQuotes)
            {
                text = $"\"{text}\"";
            }

            if (!addComma)
            {
                return text;
            }

            return $"{text},";
        }


        /// <summary>
        /// Gives a relative path such as &lt;year&gt;/MAR, which GetConciliationPath then combines
        /// with RootPath.
        /// </summary>
        private static string TimestampPath(DateTime date)
        {
            return Path.Combine($@"{date.Year}", ThreeLettersMonth(date));
        }

        private static string ThreeLettersMonth(DateTime date)
        {
            string[] name = { "ENE", "FEB", "MAR", "ABR", "MAY", "JUN", "JUL", "AGO", "SEP", "OCT", "NOV", "DIC" };
            // Month runs from 1 to 12, so subtracting one gives indexes 0 to 11 into the twelve
            // abbreviations.
            var index = date.Month - 1;

            return name[index];
        }
    }
}
