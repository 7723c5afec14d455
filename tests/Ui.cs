using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ViewerHost;

namespace Tests
{
    /// <summary>Runs test code on one long-lived UI thread (Windows Forms under Mono wants one), starts
    /// the host as its program does, and answers modal dialogs from a timer.</summary>
    public static class Ui
    {
        static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        static Control uiThread;

        static Ui()
        {
            Thread t = new Thread(() =>
            {
                uiThread = new Control();
                IntPtr handle = uiThread.Handle;
                foreach (Action a in queue.GetConsumingEnumerable()) a();
            }) { IsBackground = true };
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
        }

        public static void Run(Action action)
        {
            Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                queue.Add(() => { try { action(); } catch (Exception e) { error = e; } finally { done.Set(); } });
                if (!done.Wait(TimeSpan.FromMinutes(2)))
                {
                    // A dialog that no test answers: close every open form so that this test fails
                    // and the next one can run.
                    uiThread.BeginInvoke((Action)(() => { foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) f.Close(); }));
                    done.Wait();
                    throw new TimeoutException("The test did not end within two minutes (a dialog left open?)", error);
                }
            }
            if (error != null)
                throw new Exception(error.Message, error);
        }

        /// <summary>Runs the test with a host started from the given command line, shown, and closed after.</summary>
        public static void WithHost(string[] args, Action<HostForm> test)
        {
            Run(() =>
            {
                HostForm host = Program.Start(args);
                try
                {
                    host.Show();
                    Application.DoEvents();
                    test(host);
                }
                finally
                {
                    host.Close();
                    host.Dispose();
                }
            });
        }

        /// <summary>A fresh folder for a test's files.</summary>
        public static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "t" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>A file under stubs/ViewerHost/models, as copied beside the host.</summary>
        public static string Model(string name)
        {
            return Path.Combine(Path.GetDirectoryName(typeof(Program).Assembly.Location), "models", name);
        }

        /// <summary>When a form whose type name or caption contains <paramref name="match"/> opens
        /// (a modal one included), runs <paramref name="answer"/> on it once.</summary>
        public static void WhenShown(string match, Action<Form> answer)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            int ticks = 0;
            timer.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && (x.GetType().Name.Contains(match) || (x.Text ?? "").Contains(match)));
                if (f == null && ++ticks < 100)
                    return;
                timer.Stop();
                timer.Dispose();
                if (f != null)
                    answer(f);
            };
            timer.Start();
        }

        /// <summary>The text of a message box (Mono's box draws it from a field).</summary>
        public static string MessageText(Form box)
        {
            return (string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(box);
        }

        /// <summary>The first control of a type that satisfies the test, searched through the form.</summary>
        public static T Find<T>(Control parent, Func<T, bool> test = null) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T t && (test == null || test(t)))
                    return t;
                T found = Find(c, test);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>Answers the next file dialog: types the path and presses Open, or presses
        /// Cancel when the path is null.</summary>
        public static void AnswerFileDialog(string path)
        {
            WhenShown("DialogForm", f =>
            {
                if (path != null)
                {
                    Find<ComboBox>(f, c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                    Find<Button>(f, b => b.Text.Replace("&", "") == "Open" || b.Text.Replace("&", "") == "Save").PerformClick();
                }
                else
                    Find<Button>(f, b => b.Text.Replace("&", "") == "Cancel").PerformClick();
            });
        }
    }
}
