using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace POSRest.Tests
{
    /// <summary>
    /// Answers the program's modal dialogs in turn, as a user would: each step gets the newest
    /// modal form once it differs from the one the previous step answered.
    /// </summary>
    class Dialogs : IDisposable
    {
        readonly Timer timer = new Timer { Interval = 250 };
        readonly Queue<Action<Form>> steps;
        Form last;
        Exception failure;

        public Dialogs(params Action<Form>[] answers)
        {
            steps = new Queue<Action<Form>>(answers);
            timer.Tick += (sender, e) =>
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                if (top == null || top == last || steps.Count == 0) return;
                last = top;
                Action<Form> step = steps.Dequeue();
                // Posted, so that a dialog the step opens runs its loop outside this tick.
                // A failing step closes its dialog, so the program goes on and the test reports it.
                top.BeginInvoke(new Action(() =>
                {
                    try { step(top); }
                    catch (Exception e) { failure = failure ?? e; top.Close(); }
                }));
            };
            timer.Start();
        }

        /// <summary>Every step has run and the last dialog answered is closed.</summary>
        public bool Done => steps.Count == 0 && (last == null || !last.Visible);

        public void Dispose()
        {
            timer.Dispose();
            if (failure != null) throw new Exception("a dialog step failed", failure);
        }
    }

    static class Ui
    {
        /// <summary>Clicks (or opens) something and answers the dialogs it brings, in turn.</summary>
        public static void Answer(Action open, params Action<Form>[] steps)
        {
            using (Dialogs dialogs = new Dialogs(steps))
            {
                open();
                if (!Until(() => dialogs.Done, 30)) throw new TimeoutException("dialogs left unanswered");
            }
        }

        static string plain(string text) => string.Join(" ", (text ?? "").Replace("&&", "&").Split(new[] { ' ', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));

        public static IEnumerable<Control> All(Control root) => root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        public static T Find<T>(Control root, string text) where T : Control =>
            All(root).OfType<T>().First(c => plain(c.Text) == text);

        /// <summary>Clicks the control showing this text (its Click handlers run).</summary>
        public static void Click(Control root, string text) => Click(Find<Control>(root, text));

        public static void Click(Control control) =>
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });

        public static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(owner);

        /// <summary>Runs the message loop until the condition holds (or the time is up).</summary>
        public static bool Until(Func<bool> condition, int seconds = 20)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.Elapsed.TotalSeconds > seconds) return false;
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            return true;
        }

        /// <summary>A local server accepts connections on this port.</summary>
        public static bool Listening(int port)
        {
            try { new System.Net.Sockets.TcpClient("127.0.0.1", port).Close(); return true; }
            catch { return false; }
        }

        /// <summary>The task's result, the message loop running meanwhile (awaits resume on it).</summary>
        public static T Await<T>(System.Threading.Tasks.Task<T> task)
        {
            Until(() => task.IsCompleted, 30);
            return task.GetAwaiter().GetResult();
        }

        /// <summary>The text of the tickets cups-pdf printed since the given time (pdftotext).</summary>
        public static string PrintedSince(DateTime since)
        {
            string dir = Path.Combine(Environment.GetEnvironmentVariable("HOME") ?? "/root", "PDF");
            if (!Directory.Exists(dir)) return "";
            return string.Join("\n", new DirectoryInfo(dir).GetFiles("*.pdf").Where(f => f.LastWriteTimeUtc >= since.ToUniversalTime())
                .OrderBy(f => f.LastWriteTimeUtc).Select(f => Run("pdftotext", "-layout " + f.FullName + " -")));
        }

        public static string Run(string file, string args)
        {
            using (Process p = Process.Start(new ProcessStartInfo(file, args) { RedirectStandardOutput = true, UseShellExecute = false }))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        /// <summary>Starts a serial device of stubs/serial.sh and waits for its port.</summary>
        public static Process SerialDevice(string stubs, string port, params string[] args)
        {
            Process p = Process.Start(new ProcessStartInfo("bash", "\"" + Path.Combine(stubs, "serial.sh") + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\""))) { UseShellExecute = false });
            Until(() => File.Exists(port), 10);
            return p;
        }
    }
}
