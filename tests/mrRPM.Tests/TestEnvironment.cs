/*
 * Test harness shared by every test class. SaleServiceStub runs the sale service as a separate
 * dotnet process on a loopback port and exposes what it recorded, and MrRpmCollection shares one
 * instance across the mrRPM collection. TestEnvironment writes the program's mrRPM.xml for a given
 * service URL and creates throwaway paths. It also runs WinForms jobs on a single STA thread,
 * where timer-driven steps find controls, click them and answer message boxes. Tests call
 * Configure before creating a manager or controller, then call RunWindow for operations that open
 * a window.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace dorladex.mrRPM.Tests
{
    // Starts the sale service stand-in (stubs/SaleService, built by the README's test command) on a free loopback port.
    public sealed class SaleServiceStub : IDisposable
    {
        private readonly Process process;

        public string Url { get; }

        public string RecordsPath { get; }

        /// <summary>
        /// xUnit uses this parameterless constructor for the collection fixture; tests that need
        /// altered data pass an edit function instead.
        /// </summary>
        public SaleServiceStub() : this(null)
        {
        }

        internal SaleServiceStub(Func<string, string> editData)
        {
            var root = TestEnvironment.RepositoryRoot;
            var stubDir = Path.Combine(root, "stubs", "SaleService");
            // If several builds exist under bin, the most recently written SaleService.dll is
            // used.
            var dll = Directory.GetFiles(Path.Combine(stubDir, "bin"), "SaleService.dll", SearchOption.AllDirectories).OrderByDescending(File.GetLastWriteTime).First();
            var data = TestEnvironment.NewFile("SaleServiceData.json");
            // The service reads a private copy of its data file, optionally rewritten by editData,
            // so the file in the repository is never changed.
            File.WriteAllText(data, (editData ?? (d => d))(File.ReadAllText(Path.Combine(stubDir, "SaleServiceData.json"))));
            RecordsPath = TestEnvironment.NewFile("records.json");

            // Port 0 makes the OS pick a free port. The listener is stopped right away so the
            // service can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            Url = $"http://127.0.0.1:{port}/SaleService.asmx";
            process = Process.Start(new ProcessStartInfo("dotnet", $"\"{dll}\" --urls http://127.0.0.1:{port} --data \"{data}\" --records \"{RecordsPath}\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            // Redirected output is read and discarded so the child process never blocks on a full
            // pipe.
            process.OutputDataReceived += (s, e) => { };
            process.BeginOutputReadLine();

            // Polls every 200 ms until a TCP connect succeeds. After 30 seconds the exception
            // filter no longer matches, so the SocketException propagates out of the constructor.
            for (var deadline = DateTime.Now.AddSeconds(30); ; Thread.Sleep(200))
            {
                try { using (new TcpClient("127.0.0.1", port)) return; }
                catch (SocketException) when (DateTime.Now < deadline) { }
            }
        }

        /// <summary>
        /// Empty until the service first writes its records file.
        /// </summary>
        public string Records => File.Exists(RecordsPath) ? File.ReadAllText(RecordsPath) : string.Empty;

        /// <summary>
        /// Counts occurrences of the quoted field name followed by a colon across everything
        /// recorded so far. The name goes into the pattern unescaped.
        /// </summary>
        public int Count(string name) => Regex.Matches(Records, $"\"{name}\":").Count;

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
        }
    }

    /// <summary>
    /// Every class marked with this collection shares one service instance and runs sequentially,
    /// which matters because they all rewrite the same mrRPM.xml and working directory.
    /// </summary>
    [CollectionDefinition("mrRPM")]
    public class MrRpmCollection : ICollectionFixture<SaleServiceStub>
    {
    }

    public static class TestEnvironment
    {
        /// <summary>
        /// The clerk-code test compares this against the code the service recorded, to show the
        /// code was changed.
        /// </summary>
        public static readonly string ClerkCode = "Tendero7x";

        public static string ExeDirectory => Path.GetDirectoryName(typeof(OperationController).Assembly.Location);

        /// <summary>
        /// Walks up from the executable's folder to the first ancestor containing a stubs folder.
        /// If none exists, dir becomes null and Path.Combine throws.
        /// </summary>
        public static string RepositoryRoot
        {
            get
            {
                var dir = ExeDirectory;
                while (!Directory.Exists(Path.Combine(dir, "stubs"))) dir = Path.GetDirectoryName(dir);
                return dir;
            }
        }

        /// <summary>
        /// Each call makes a new unique folder under the temp path; only the folder is created, not
        /// the file.
        /// </summary>
        public static string NewFile(string name)
        {
            var dir = Path.Combine(Path.GetTempPath(), "mrRPM.Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }

        // Writes mrRPM.xml beside mrRPM.exe with a new local database; returns the database path.
        public static string Configure(string url)
        {
            Directory.SetCurrentDirectory(ExeDirectory);
            var database = NewFile("mrRPM.db");
            var sample = File.ReadAllText(Path.Combine(RepositoryRoot, "src", "mrRPM.xml"));
            // Each pattern replaces the matching element within a line of the sample config,
            // keeping every other setting.
            sample = Regex.Replace(sample, "<Url>.*</Url>", $"<Url>{url}</Url>");
            sample = Regex.Replace(sample, "<DatabasePath>.*</DatabasePath>", $"<DatabasePath>{database}</DatabasePath>");
            File.WriteAllText(Path.Combine(ExeDirectory, "mrRPM.xml"), sample);
            return database;
        }

        /// <summary>
        /// The controller is built only to obtain a manager; its CheckBalance operation and output
        /// path are never processed.
        /// </summary>
        public static RPMServiceManager CreateManager()
        {
            return new OperationController(new[] { "CheckBalance", NewFile("unused.txt") }).CreateManager();
        }

        public static string Run(params string[] args)
        {
            new OperationController(args).Process();
            // These tests pass the output path last, so the caller gets the file to read.
            return args.Last();
        }

        // The job's window: Mono leaves it out of Application.OpenForms once a message box has closed.
        public static Form Window { get; private set; }

        /// <summary>
        /// Searches nested controls too. Returns null when no window has been captured yet or no
        /// control of that name and type exists.
        /// </summary>
        public static T Find<T>(string name) where T : Control
        {
            return Window?.Controls.Find(name, true).OfType<T>().FirstOrDefault();
        }

        // A window step: waits for the window's ErrorLabel, checks its message and closes the window.
        public static Func<bool> ErrorShownThenClose(string message)
        {
            return () =>
            {
                var error = Find<Label>("ErrorLabel");
                if (!error.Visible) return false;
                Assert.Equal(message, error.Text);
                // The close is posted with BeginInvoke so it runs after the current timer tick
                // returns.
                Window.BeginInvoke(new Action(Window.Close));
                return true;
            };
        }

        public static void Click(string name)
        {
            var button = Find<Button>(name);
            // PerformClick is posted so the click handler, which may open a modal box, runs
            // outside the timer tick that called it.
            button.BeginInvoke(new Action(button.PerformClick));
        }

        // Mono's WindowsFormsSynchronizationContext posts to the first UI thread only: every window runs on this one.
        private static readonly BlockingCollection<Action> UiThread = StartUiThread();

        private static BlockingCollection<Action> StartUiThread()
        {
            var queue = new BlockingCollection<Action>();
            // The background STA thread runs queued actions one after another for the rest of the
            // test run.
            var thread = new Thread(() => { foreach (var action in queue.GetConsumingEnumerable()) action(); }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return queue;
        }

        // Runs a window job on the UI thread; each step runs on a timer tick until it returns true.
        // Message boxes are answered "Yes" as they appear.
        public static void RunWindow(Action job, params Func<bool>[] steps)
        {
            Exception error = null;
            Window = null;
            var done = new ManualResetEventSlim();
            UiThread.Add(() =>
            {
                var step = 0;
                var deadline = DateTime.Now.AddSeconds(60);
                var timer = new System.Windows.Forms.Timer { Interval = 300 };
                timer.Tick += (s, e) =>
                {
                    // Window is only taken from the first non-box form seen, and the OpenForms,
                    // OwnedForms and ActiveForm sources are combined so it is still found.
                    var forms = Application.OpenForms.Cast<Form>().Concat(Window?.OwnedForms ?? new Form[0]).Concat(new[] { Form.ActiveForm }).Where(f => f != null && f.Visible).Distinct().ToList();
                    var boxes = forms.Where(f => f.GetType().Name == "MessageBoxForm").ToList();
                    // Setting DialogResult on a modal box closes it with Yes. Steps wait while any
                    // box is visible.
                    boxes.ForEach(box => box.DialogResult = DialogResult.Yes);
                    Window = Window ?? forms.Except(boxes).FirstOrDefault();
                    if (boxes.Any()) return;
                    try
                    {
                        // The 60-second limit covers the whole job, not each step, and is still
                        // checked after all steps have run.
                        if (DateTime.Now > deadline) throw new TimeoutException($"Window step {step} did not finish.");
                        if (step < steps.Length && steps[step]()) step++;
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                        timer.Stop();
                        // ExitThread ends the job's message loop so job returns and the failure
                        // can be reported.
                        Application.ExitThread();
                    }
                };
                timer.Start();
                try { job(); }
                catch (Exception ex) { error = error ?? ex; }
                timer.Dispose();
                done.Set();
            });
            done.Wait();
            // The error is rethrown on the test thread, so xUnit reports it there.
            if (error != null) throw error;
        }

        public static string PdfText(DateTime since)
        {
            for (var deadline = DateTime.Now.AddSeconds(30); DateTime.Now < deadline; Thread.Sleep(500))
            {
                // Looks in HOME/PDF (or /root/PDF) and the cups-pdf spool for the oldest PDF
                // written since the given time, retrying every 500 ms for 30 seconds.
                var pdf = new[] { Path.Combine(Environment.GetEnvironmentVariable("HOME") ?? "/root", "PDF"), "/var/spool/cups-pdf/ANONYMOUS" }
                    .Where(Directory.Exists).SelectMany(d => Directory.GetFiles(d, "*.pdf"))
                    .Where(f => File.GetLastWriteTime(f) >= since).OrderBy(File.GetLastWriteTime).FirstOrDefault();
                if (pdf == null) continue;
                Thread.Sleep(500);
                // pdftotext with -layout writes the text to standard output, keeping column
                // positions so receipt lines stay intact.
                var process = Process.Start(new ProcessStartInfo("pdftotext", $"-layout \"{pdf}\" -") { UseShellExecute = false, RedirectStandardOutput = true });
                var text = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return text;
            }
            // Reached only when no PDF appeared within the 30 seconds.
            throw new FileNotFoundException("No receipt PDF was printed.");
        }
    }
}
