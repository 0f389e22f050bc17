using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests.Shared
{
    /// <summary>
    /// One STA thread with a message loop for every test; tests run their steps on it and wait between them.
    /// </summary>
    public static class Ui
    {
        private static readonly SynchronizationContext Context = Start();

        private static SynchronizationContext Start()
        {
            SynchronizationContext ctx = null;
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread t = new Thread(() =>
            {
                ctx = new WindowsFormsSynchronizationContext();
                SynchronizationContext.SetSynchronizationContext(ctx);
                ready.Set();
                Application.Run();
            });
            t.SetApartmentState(ApartmentState.STA);
            t.IsBackground = true;
            t.Start();
            ready.WaitOne();
            return ctx;
        }

        public static T Run<T>(Func<T> f)
        {
            T res = default(T);
            Exception err = null;
            Context.Send(o => { try { res = f(); } catch (Exception e) { err = e; } }, null);
            if (err != null)
                throw new Exception("UI step failed", err);
            return res;
        }

        public static void Run(Action a)
        {
            Run(() => { a(); return 0; });
        }

        /// <summary>Runs a step that opens a modal box, without waiting for it.</summary>
        public static void Post(Action a)
        {
            Context.Post(o => a(), null);
        }

        /// <summary>Waits until cond (checked on the UI thread) holds.</summary>
        public static void WaitFor(Func<bool> cond, int ms = 5000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!Run(cond))
            {
                Assert.True(DateTime.Now < end, "timed out waiting");
                Thread.Sleep(20);
            }
        }

        /// <summary>A private control or field of a form.</summary>
        public static T Get<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>Runs a private event handler of a form, as its control does.</summary>
        public static void Call(object form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, System.EventArgs.Empty });
        }

        /// <summary>Waits for a message box, closes it and gives its text.</summary>
        public static string CloseMessageBox()
        {
            Form box = null;
            WaitFor(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(o => o.GetType().Name.Contains("MessageBox"))) != null);
            return Run(() => { string text = string.Join(" ", box.Controls.Cast<Control>().Select(o => o.Text)) + " " + Get<string>(box, "msgbox_text"); box.Close(); return text; });
        }
    }
}
