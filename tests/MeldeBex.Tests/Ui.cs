using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace MeldeBex.Tests
{
    /// <summary>
    /// MainForm on its own UI thread, as Program starts it; the test drives it with Invoke and
    /// answers the message boxes that the program shows.
    /// </summary>
    public sealed class Ui : IDisposable
    {
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        private readonly Thread thread;
        public MainForm Form;
        public Exception Error;

        public Ui()
        {
            TestEnv.Init();
            ManualResetEventSlim ready = new ManualResetEventSlim();
            thread = new Thread(() =>
            {
                try
                {
                    Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
                    Form = new MainForm();
                    Form.Shown += (s, e) => ready.Set();
                    Application.Run(Form);
                }
                catch (Exception e)
                {
                    Error = e;
                }
                ready.Set();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.Wait(TimeSpan.FromSeconds(60));
        }

        public T Call<T>(Func<T> f)
        {
            return (T)Form.Invoke(f);
        }

        public void Call(Action a)
        {
            Form.Invoke(a);
        }

        /// <summary>A control or field of the form.</summary>
        public T Get<T>(string name)
        {
            return (T)typeof(MainForm).GetField(name, Any).GetValue(Form);
        }

        /// <summary>Runs one of the form's event handlers without waiting (it may show a message box).</summary>
        public void Click(string handler, object sender = null)
        {
            MethodInfo m = typeof(MainForm).GetMethod(handler, Any);
            Form.BeginInvoke(new Action(() => m.Invoke(Form, new object[] { sender ?? Form, EventArgs.Empty })));
        }

        /// <summary>Waits for the next message box, answers it and returns its text.</summary>
        public string Answer(DialogResult result)
        {
            DateTime end = DateTime.Now.AddSeconds(60);
            while (DateTime.Now < end)
            {
                string text = Call(() =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                    if (box == null) return null;
                    string msg = (string)box.GetType().GetField("msgbox_text", Any).GetValue(box);
                    box.GetType().GetMethod(result == DialogResult.OK ? "OkClick" : result + "Click", Any).Invoke(box, new object[] { box, EventArgs.Empty });
                    return msg;
                });
                if (text != null) return text;
                Thread.Sleep(100);
            }
            throw new TimeoutException("no message box");
        }

        public void WaitFor(Func<bool> condition, int seconds = 60)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!Call(condition))
            {
                if (DateTime.Now > end) throw new TimeoutException("condition not met");
                Thread.Sleep(100);
            }
        }

        public void Dispose()
        {
            if (Error == null && thread.IsAlive)
            {
                Form.BeginInvoke(new Action(Form.Close));
                Answer(DialogResult.Yes);
            }
            thread.Join(TimeSpan.FromSeconds(30));
        }
    }
}
