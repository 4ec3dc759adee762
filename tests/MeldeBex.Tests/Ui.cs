using System;
using System.Collections.Concurrent;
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
        // Mono's WinForms marshals BackgroundWorker events to the first thread that ran a form:
        // every session runs on that one thread, one after the other, as Program runs it.
        private static readonly BlockingCollection<Action> sessions = new BlockingCollection<Action>();
        private readonly ManualResetEventSlim ended = new ManualResetEventSlim();
        public MainForm Form;
        public Exception Error;

        static Ui()
        {
            Thread thread = new Thread(() =>
            {
                // Exceptions escaping Application.Run reach the catch below and are kept in Error,
                // instead of going to a thread exception dialog.
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
                foreach (Action session in sessions.GetConsumingEnumerable())
                {
                    session();
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            // A background thread does not keep the test process alive after the last test.
            thread.IsBackground = true;
            thread.Start();
        }

        public Ui()
        {
            TestEnv.Init();
            ManualResetEventSlim ready = new ManualResetEventSlim();
            sessions.Add(() =>
            {
                try
                {
                    Form = new MainForm();
                    // The constructor returns only once the form is shown, so Invoke has a window
                    // handle.
                    Form.Shown += (s, e) => ready.Set();
                    Application.Run(Form);
                }
                catch (Exception e)
                {
                    Error = e;
                }
                // Also set when the form fails or closes before Shown, so the constructor does not
                // wait the full 60 seconds.
                ready.Set();
                ended.Set();
            });
            if (!ready.Wait(TimeSpan.FromSeconds(60))) throw new TimeoutException("the program did not start");
        }

        public T Call<T>(Func<T> f)
        {
            return (T)Form.Invoke(f);
        }

        public void Call(Action a)
        {
            Form.Invoke(a);
        }

        /// <summary>Runs on the UI thread without waiting (it may show a message box).</summary>
        public void Post(Action a)
        {
            Form.BeginInvoke(a);
        }

        /// <summary>A control or field of the form.</summary>
        public T Get<T>(string name)
        {
            return (T)typeof(MainForm).GetField(name, Any).GetValue(Form);
        }

        /// <summary>Runs one of the form's event handlers without waiting (it may show a message box).</summary>
        public void Click(string handler, object sender = null, EventArgs e = null)
        {
            MethodInfo m = typeof(MainForm).GetMethod(handler, Any);
            // Sender defaults to the form and e to EventArgs.Empty.
            Form.BeginInvoke(new Action(() => m.Invoke(Form, new object[] { sender ?? Form, e ?? EventArgs.Empty })));
        }

        /// <summary>Runs one of the form's event handlers and waits for it.</summary>
        public void Run(string handler, object sender = null, EventArgs e = null)
        {
            MethodInfo m = typeof(MainForm).GetMethod(handler, Any);
            Call(() => { m.Invoke(Form, new object[] { sender ?? Form, e ?? EventArgs.Empty }); });
        }

        /// <summary>Waits for the next message box, answers it and returns its text once it has closed.</summary>
        public string Answer(DialogResult result)
        {
            DateTime end = DateTime.Now.AddSeconds(60);
            // Stops early when the program has ended, which also ends in the TimeoutException.
            while (DateTime.Now < end && !ended.IsSet)
            {
                // A box counts only while visible, so one that has closed is not answered twice.
                Form box = Call(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible));
                if (box != null)
                {
                    string msg = (string)box.GetType().GetField("msgbox_text", Any).GetValue(box);
                    // OK maps to OkClick; other results use their name, so Yes gives YesClick.
                    MethodInfo click = box.GetType().GetMethod(result == DialogResult.OK ? "OkClick" : result + "Click", Any);
                    // Posted, because the click may lead to another modal box that would block a
                    // waiting call.
                    Post(() => click.Invoke(box, new object[] { box, EventArgs.Empty }));
                    while (box.Visible && !ended.IsSet) Thread.Sleep(50);
                    return msg;
                }
                Thread.Sleep(100);
            }
            throw new TimeoutException("no message box");
        }

        public void WaitFor(Func<bool> condition, int seconds = 60)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            // The condition runs on the UI thread before the deadline is checked, so one already
            // true returns at once.
            while (!Call(condition))
            {
                if (DateTime.Now > end) throw new TimeoutException("condition not met");
                Thread.Sleep(100);
            }
        }

        public void Dispose()
        {
            if (!ended.IsSet)
            {
                // Closing the form is expected to show a message box, which is answered with Yes.
                Post(Form.Close);
                Answer(DialogResult.Yes);
            }
            if (!ended.Wait(TimeSpan.FromSeconds(30))) throw new TimeoutException("the program did not close");
        }
    }
}
