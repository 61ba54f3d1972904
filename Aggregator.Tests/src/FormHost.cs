using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Aggregator.Tests
{
    /// <summary>
    /// Runs FormAggregator as Main does, on its own thread with its own message loop, in the
    /// test output folder (where Aggregator.exe, its stand-in libraries and Aggregator.ini are).
    /// </summary>
    public sealed class FormHost : IDisposable
    {
        public FormAggregator Form;
        private static Control invoker;

        public static string Folder => Path.GetDirectoryName(typeof(FormAggregator).Assembly.Location);

        /// <summary>
        /// One message loop serves every form of the test run; Mono's WinForms does not take a
        /// second loop on a new thread well.
        /// </summary>
        private static Control Invoker()
        {
            if (invoker == null)
            {
                var ready = new ManualResetEvent(false);
                var thread = new Thread(() =>
                {
                    invoker = new Control();
                    invoker.CreateControl();
                    ready.Set();
                    Application.Run();
                });
                thread.SetApartmentState(ApartmentState.STA);
                thread.IsBackground = true;
                thread.Start();
                ready.WaitOne();
            }
            return invoker;
        }

        public FormHost()
        {
            Environment.CurrentDirectory = Folder;
            SetStatic("aggregatorisrunning", true);
            SetStatic("listeningForConnections", false);
            // The local users' spot history is static: each form of the test run starts it empty.
            FormAggregator.listSpotsForLocalUserHistory.Clear();
            FormAggregator.listTimeSpotsAddedToLocalUserHistory.Clear();
            var shown = new ManualResetEvent(false);
            Invoker().Invoke((Action)(() =>
            {
                Form = new FormAggregator();
                Form.Shown += (s, e) => shown.Set();
                Form.Show();
            }));
            Assert(shown.WaitOne(30000), "form did not open");
            // The start-up work runs from a 500 ms timer once the window is shown.
            WaitFor(() => !Get<System.Windows.Forms.Timer>("timerPerformStartUpFunctions").Enabled);
            Thread.Sleep(300);
        }

        public static void Assert(bool condition, string message)
        {
            if (!condition) throw new Exception(message);
        }

        public T Ui<T>(Func<T> func) => (T)Invoker().Invoke(func);

        public void Ui(Action action) => Invoker().Invoke(action);

        public T Control<T>(string name) where T : Control =>
            Ui(() => (T)Form.Controls.Find(name, true)[0]);

        /// <summary>Brings the control's tab to the front, as a user would, and clicks it.</summary>
        public void Click(string name)
        {
            Ui(() =>
            {
                Control control = Form.Controls.Find(name, true)[0];
                for (Control parent = control.Parent; parent != null; parent = parent.Parent)
                {
                    var page = parent as TabPage;
                    if (page != null) ((TabControl)page.Parent).SelectedTab = page;
                }
                if (control is Button) ((Button)control).PerformClick();
                else if (control is RadioButton) ((RadioButton)control).Checked = true;
                else ((CheckBox)control).Checked = !((CheckBox)control).Checked;
            });
        }

        public string Text(string name) => Ui(() => Form.Controls.Find(name, true)[0].Text);

        public void SetText(string name, string text) => Ui(() => Form.Controls.Find(name, true)[0].Text = text);

        public string[] Items(string listBox) => Ui(() =>
        {
            var items = ((ListBox)Form.Controls.Find(listBox, true)[0]).Items;
            var lines = new string[items.Count];
            items.CopyTo(lines, 0);
            return lines;
        });

        /// <summary>Connects the primary Skimmer to a decoder on this port and waits for the sign-on.</summary>
        public void ConnectPrimary(int port)
        {
            SetText("textBoxPort", port.ToString());
            Click("buttonSkimmerConnect");
            WaitFor(() => !Form.Controls.Find("labelSkmUserMsg", true)[0].Text.StartsWith("Attempting"));
        }

        public T Get<T>(string field) => Ui(() => (T)Field(field).GetValue(Form));

        public void Set(string field, object value) => Ui(() => Field(field).SetValue(Form, value));

        public object Call(string method, params object[] args) =>
            Ui(() => typeof(FormAggregator).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(Form, args));

        public static void SetStatic(string field, object value) => Field(field).SetValue(null, value);

        private static FieldInfo Field(string name) =>
            typeof(FormAggregator).GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);

        /// <summary>Waits, pumping nothing itself, until the condition holds on the form's thread.</summary>
        public void WaitFor(Func<bool> condition, int milliseconds = 20000)
        {
            DateTime end = DateTime.UtcNow.AddMilliseconds(milliseconds);
            while (!Ui(condition))
            {
                Assert(DateTime.UtcNow < end, "condition not met in time");
                Thread.Sleep(100);
            }
        }

        public void Dispose()
        {
            if (!Ui(() => Form.IsDisposed))
            {
                Ui(() => Form.Close());
            }
            // The program opens its log once per process; each form of the test run opens it again.
            Ui(() => ((StreamWriter)Field("swForLogFile").GetValue(null))?.Close());
        }
    }
}
