/*
 * Gives the tests one long-lived STA thread that acts as the program's UI thread, plus helpers
 * that answer modal windows, pump messages and reach private handlers and fields by reflection.
 * OnUIThread queues each test body to that thread and blocks until it finishes; StandIns runs the
 * python3 servers a test class needs. Parallel runs are off because all tests share that thread,
 * the static Profile and the program folder's files.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FDSMS.DTS.Tests
{
    /// <summary>
    /// Runs the tests' UI work on one thread with the WinForms synchronization context, as the
    /// program's UI thread, and puts back the program folder's Config.xml and ReportLogs.xml after it.
    /// </summary>
    public abstract class UITest : IDisposable
    {
        /// <summary>
        /// Maps each file name to the text read from it before the test.
        /// </summary>
        private readonly Dictionary<string, string> saved = new Dictionary<string, string>();

        /// <summary>
        /// xUnit creates a new instance per test, so both files are saved before and restored after
        /// every test. Init refreshes DBConnection from Config.xml, and clearing the login fields
        /// makes every test start logged out.
        /// </summary>
        protected UITest()
        {
            foreach (string name in new[] { "Config.xml", "ReportLogs.xml" })
            {
                saved[name] = File.ReadAllText(ProgramFile(name));
            }
            Profile.Init();
            Profile.UserID = Profile.UnitID = Profile.UnitName = Profile.LoginTime = null;
        }

        public void Dispose()
        {
            foreach (var file in saved)
            {
                File.WriteAllText(ProgramFile(file.Key), file.Value);
            }
        }

        protected static string ProgramFile(string name)
        {
            return Path.Combine(Application.StartupPath, name);
        }

        /// <summary>
        /// An unbounded queue of test bodies; only the UI thread takes from it, one at a time, in
        /// the order they were added.
        /// </summary>
        private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        /// <summary>
        /// The thread runs no Application.Run loop, so messages are pumped only by modal dialogs
        /// and by WaitFor's DoEvents, and that pumping is what lets the Answering timer fire.
        /// IsBackground lets the test process exit while the thread is still blocked on the queue.
        /// </summary>
        static UITest()
        {
            Thread thread = new Thread(() =>
            {
                // Installed before any form exists, so async completions started on this thread
                // are posted back to it.
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                foreach (Action action in work.GetConsumingEnumerable())
                {
                    action();
                }
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        protected static void OnUIThread(Action test)
        {
            // The UI thread writes error before setting done, and this thread reads it only after
            // Wait returns.
            Exception error = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            work.Add(() =>
            {
                try { test(); }
                catch (Exception ex) { error = ex; }
                done.Set();
            });
            done.Wait();
            if (error != null)
            {
                // Wrapping keeps the UI-thread exception as InnerException while raising it on the
                // test thread, so xUnit fails the test.
                throw new Exception(error.Message, error);
            }
        }

        /// <summary>
        /// Runs action while every modal window it opens is read and closed: a message box is
        /// answered with answer, any other dialog is closed. Returns what each one said.
        /// </summary>
        protected static List<string> Answering(DialogResult answer, Action action)
        {
            List<string> said = new List<string>();
            // A Windows Forms timer ticks on the thread that created it, here the UI thread, and
            // only while that thread pumps messages, for example inside a modal dialog started by
            // action.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // ToList takes a snapshot, because closing forms changes OpenForms during the
                // loop.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    // A form with a private msgbox_text field is treated as a message box: its
                    // text is recorded, and setting DialogResult ends its modal loop with answer.
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text == null)
                    {
                        said.Add(string.Join(" ", form.Controls.Cast<Control>().Select(c => c.Text)));
                        form.Close();
                        continue;
                    }
                    said.Add((string)text.GetValue(form));
                    form.DialogResult = answer;
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            return said;
        }

        /// <summary>
        /// Lets the form's thread handle its messages until done() holds, for ten seconds at most.
        /// </summary>
        protected static void WaitFor(Func<bool> done)
        {
            // 500 rounds of a 20 ms sleep give the ten seconds. done() is evaluated once more in
            // the assert, so a condition that turned true on the last round still passes.
            for (int i = 0; i < 500 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(done(), "timed out");
        }

        protected static void Call(object target, string handler)
        {
            // Only private instance methods of the runtime type are found, and a wrong name fails
            // with NullReferenceException. The target itself is passed as sender, along with
            // EventArgs.Empty, and exceptions from the handler arrive wrapped in
            // TargetInvocationException.
            target.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, new object[] { target, EventArgs.Empty });
        }

        protected static T Field<T>(object target, string name)
        {
            // Uses the same lookup as Call, so a private field declared on a base class is not
            // found.
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }
    }

    /// <summary>
    /// Starts the stand-ins of stubs/ on their default ports, as the shipped Config.xml and the
    /// service proxy expect, for the tests of one class.
    /// </summary>
    public class StandIns : IDisposable
    {
        /// <summary>
        /// A fresh temporary path per fixture instance, passed to fda.py as its last argument.
        /// </summary>
        public readonly string Received = Path.Combine(Path.GetTempPath(), "fda-received-" + Guid.NewGuid().ToString("N"));
        private readonly List<Process> servers = new List<Process>();

        public StandIns()
        {
            // Goes four folders up from the start-up folder to reach stubs.
            string stubs = Path.GetFullPath(Path.Combine(Application.StartupPath, "..", "..", "..", "..", "stubs"));
            // Port 8080 matches the proxy's fallback URL; 1433 is the standard SQL Server port.
            Start(Path.Combine(stubs, "fda", "fda.py") + " 8080 " + Received, 8080);
            Start(Path.Combine(stubs, "sqlserver", "tds.py"), 1433);
        }

        private void Start(string arguments, int port)
        {
            servers.Add(Process.Start(new ProcessStartInfo("python3", arguments) { UseShellExecute = false }));
            // Polls with a TCP connect up to 100 times, 100 ms apart, so each server gets about
            // ten seconds to start listening before the fixture fails.
            for (int i = 0; i < 100; i++)
            {
                try { new TcpClient("127.0.0.1", port).Close(); return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            throw new Exception("stand-in on port " + port + " did not start");
        }

        public void Dispose()
        {
            // Kill stops each python3 process without waiting for it to exit.
            foreach (Process server in servers)
            {
                server.Kill();
            }
        }
    }
}
