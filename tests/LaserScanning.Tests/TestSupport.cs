using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The tests share one Windows Forms display and the program's static language data.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LaserScanning.Tests
{
    /// <summary>
    /// Opens the main window as Program.Main does, waits for its worker threads and answers the
    /// dialogs and message boxes that the program shows, from whatever thread they are shown.
    /// </summary>
    internal static class TestSupport
    {
        public static frmMain OpenMainWindow()
        {
            GeneralClient.UserLanguage = "SWE";
            GeneralClient.TargetDir = AppDomain.CurrentDomain.BaseDirectory;
            frmMain form = new frmMain();
            form.Show();
            return form;
        }

        /// <summary>Pumps the window's messages until its worker thread has ended.</summary>
        public static void WaitWhileBusy(frmMain form)
        {
            DateTime end = DateTime.Now.AddSeconds(120);
            do
            {
                Application.DoEvents();
                Thread.Sleep(5);
            } while (form.IsBusy && DateTime.Now < end);
            Application.DoEvents();
            if (form.IsBusy) throw new TimeoutException("The worker did not finish.");
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        public static string TempDir()
        {
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ollaser-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            System.IO.Directory.CreateDirectory(dir);
            return dir;
        }
    }

    /// <summary>
    /// While it lives, closes every message box (keeping its text in Messages) and runs the
    /// registered answer on each dialog of the given type, on the dialog's own thread.
    /// </summary>
    internal sealed class DialogAnswerer : IDisposable
    {
        public readonly List<string> Messages = new List<string>();
        private readonly Dictionary<Type, Action<Form>> m_Answers = new Dictionary<Type, Action<Form>>();
        private readonly HashSet<Form> m_Answered = new HashSet<Form>();
        private readonly Thread m_Watcher;
        private volatile bool m_Running = true;

        public DialogAnswerer()
        {
            m_Watcher = new Thread(watch) { IsBackground = true };
            m_Watcher.Start();
        }

        public DialogAnswerer On<T>(Action<T> answer) where T : Form
        {
            lock (m_Answers) m_Answers[typeof(T)] = f => answer((T)f);
            return this;
        }

        private void watch()
        {
            while (m_Running)
            {
                Thread.Sleep(30);
                Form[] forms;
                try { forms = Application.OpenForms.Cast<Form>().ToArray(); }
                catch (InvalidOperationException) { continue; }
                foreach (Form form in forms)
                {
                    if (m_Answered.Contains(form) || !form.Visible || !form.IsHandleCreated) continue;
                    Action<Form> answer = null;
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        answer = f =>
                        {
                            FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                            lock (Messages) Messages.Add((string)text.GetValue(f));
                            f.Close();
                        };
                    }
                    else
                    {
                        lock (m_Answers) m_Answers.TryGetValue(form.GetType(), out answer);
                    }
                    if (answer == null) continue;
                    m_Answered.Add(form);
                    Form target = form;
                    try { target.BeginInvoke((Action)(() => answer(target))); }
                    catch (InvalidOperationException) { m_Answered.Remove(form); }
                }
            }
        }

        public void Dispose()
        {
            m_Running = false;
            m_Watcher.Join();
        }
    }
}
