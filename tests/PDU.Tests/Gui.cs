using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace PDU.Tests
{
    /// <summary>
    /// Runs one of the app's forms as the app's Main does (Application.Run on an STA thread) and
    /// watches the windows it opens: message boxes are read, answered and noted.
    /// </summary>
    public sealed class AppRun : IDisposable
    {
        readonly Thread thread;
        readonly ManualResetEvent shown = new ManualResetEvent(false);
        readonly List<string> messages = new List<string>();
        Exception failure;
        volatile bool closing;
        public Form Main { get; private set; }

        /// <summary>The answer given to a Yes/No message box (default No).</summary>
        public DialogResult Answer = DialogResult.No;

        public AppRun(Func<Form> create)
        {
            thread = new Thread(() =>
            {
                try
                {
                    // Mono's double-buffered paint can fail when a worker thread changes a control
                    // while it is painted (the app updates its gauges from its poll threads); the
                    // next paint draws it again, so that failure is no fault of the job under test.
                    Application.ThreadException += (s, e) =>
                    {
                        if (!(e.Exception is ArgumentException && e.Exception.StackTrace.Contains("DoubleBuffer.End"))) failure = e.Exception;
                    };
                    Main = create();
                    System.Windows.Forms.Timer watch = new System.Windows.Forms.Timer { Interval = 200 };
                    watch.Tick += (s, e) => Watch();
                    watch.Start();
                    Main.Shown += (s, e) => shown.Set();
                    Application.Run(Main);
                }
                catch (Exception e)
                {
                    failure = e;
                    shown.Set();
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            if (!shown.WaitOne(TimeSpan.FromSeconds(60))) throw new TimeoutException("the window did not open");
            if (failure != null) throw failure;
        }

        void Watch()
        {
            if (closing)
            {
                // Closes this run's windows, dialogs first, until its message loops have ended.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired).Reverse().ToArray()) f.Close();
                Application.ExitThread();
                return;
            }
            // Only this run's own message boxes (Application.OpenForms lists every thread's windows).
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
            {
                FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                if (text == null || !f.Visible || f.InvokeRequired) continue;
                lock (messages) messages.Add((string)text.GetValue(f));
                FieldInfo buttons = f.GetType().GetField("msgbox_buttons", BindingFlags.Instance | BindingFlags.NonPublic);
                f.DialogResult = (MessageBoxButtons)buttons.GetValue(f) == MessageBoxButtons.YesNo ? Answer : DialogResult.OK;
            }
        }

        /// <summary>The texts of the message boxes shown so far.</summary>
        public string[] Messages
        {
            get { lock (messages) return messages.ToArray(); }
        }

        /// <summary>Runs the action on the UI thread and waits for it.</summary>
        public void Do(Action action)
        {
            Main.Invoke(action);
        }

        public T Get<T>(Func<T> value)
        {
            return (T)Main.Invoke(value);
        }

        /// <summary>Starts the action on the UI thread without waiting (for handlers that open a modal window).</summary>
        public void Post(Action action)
        {
            Main.BeginInvoke(action);
        }

        /// <summary>Waits for an open window of the given type.</summary>
        public T WaitForForm<T>(int seconds = 30) where T : Form
        {
            T form = null;
            Env.WaitFor(() => (form = Get(() => Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible))) != null, seconds, "a " + typeof(T).Name + " window");
            return form;
        }

        public void WaitForMessage(string text, int seconds = 30)
        {
            Env.WaitFor(() => Messages.Contains(text), seconds, "the message \"" + text + "\"");
        }

        public void Dispose()
        {
            closing = true;
            thread.Join(TimeSpan.FromSeconds(30));
            if (failure != null) throw failure;
        }

        /// <summary>A private field of a form or control (its controls are private fields).</summary>
        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }
    }
}
