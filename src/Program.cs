/*
 * Entry point: prints start messages, checks that at least two arguments were given, then builds
 * an OperationController and calls Process. Any exception from parsing or processing is shown
 * through the ShowError extension and gives exit code -1; success returns 0. RpmConfiguration
 * holds the settings the controller loads and hands to RPMServiceManager.
 */
using dorladex.mrRPM.Receipt;
using dorladex.mrRPM.RPMWebService;
using dorladex.Utils;
using System;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

namespace dorladex.mrRPM
{
    using static dorladex.mrRPM.ConfigHelper;
    using static dorladex.Utils.FileUtils;
    using static dorladex.Utils.Utils;
    using mrRPM.Data;

    static class Program
    {
        /// <summary>
        /// Process may open Windows Forms, which require a single-threaded apartment thread.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
			Console.WriteLine("Inicio.");
			TraceUtils.WriteLine("Started.");

			// IsValid returns whatever Utils.ShowError returns for a bad argument list, and Main
			// treats false as exit code -1.
			if (!IsValid(args))
			{
				return -1;
			}

			try
			{
				var opController = new OperationController(args);
				opController.Process();
				TraceUtils.WriteLine("Completed.");
				Console.WriteLine("Terminado.");
			}
			catch (Exception e)
			{
				// Exceptions thrown by the constructor for bad arguments also end up here, so
				// their message reaches the user.
				e.ShowError();
				return -1;
			}

			return 0; // Sin errores.
        }

        private static bool IsValid(string[] args)
        {
            if (args == null)
            {
                return ShowError("Empty arguments.");
            }

            if (args.Length < 2)
            {
                return ShowError("Invalid number of arguments.");
            }

            return true;
        }

        /// <summary>
        /// Rejects a blank path or one that already exists, reporting through ShowError and
        /// returning its result.
        /// </summary>
        private static bool IsTargetFileValid(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                return ShowError("Target file missing.");
            }

            if (File.Exists(path))
            {
                return ShowError("Target file already exists.");
            }

            return true;
        }

        private static bool IsSourceFileValid(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                return ShowError("Source file missing.");
            }

            if (!File.Exists(path))
            {
                return ShowError("Source file not found or not accessible.");
            }

            return true;
        }

        private static bool ShowError(string message)
        {
            return dorladex.Utils.Utils.ShowError(message, "Error");
        }
    }

    /// <summary>
    /// CreateManager passes the whole object to RPMServiceManager, and PrintReceipt reads
    /// PrinterName from it.
    /// </summary>
    public class RpmConfiguration
    {
        public int ClientId { get; set; }
        public string ClerkId { get; set; }
        public int PosId { get; set; }
        public int StoreId { get; set; }
        public string Url { get; set; }
        public string PrinterName { get; set; }
        public string DatabasePath { get; set; }
    }
}
