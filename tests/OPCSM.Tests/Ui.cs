/*
 * Runs every test body on one dedicated STA thread, so all windows are created and used on the
 * same thread. Run queues an action, waits up to 60 seconds and rethrows its error. Call, Click
 * and Field reach members of any visibility by reflection. AnswerBoxes answers modal boxes from a
 * Windows Forms timer. Parallel test runs are turned off because all tests share this thread and
 * the main-window singleton.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OPCSM.Tests
{
    /// <summary>
    /// Runs test code on one thread that owns every window, as the program's own thread does, and
    /// reaches the main window's handlers the way its menus do.
    /// </summary>
    public static class Ui
    {
        /// <summary>
        /// The one thread started below is the only consumer of this queue.
        /// </summary>
        private static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

        static Ui()
        {
            // Actions run one at a time in queue order; the thread has no message loop of its own,
            // so messages flow only through DoEvents or a modal dialog's loop.
            Thread t = new Thread(() => { foreach (Action a in queue.GetConsumingEnumerable()) a(); });
            // As a background thread it does not keep the test process alive.
            t.IsBackground = true;
            // Windows Forms needs a single-threaded apartment for its windows, clipboard and
            // dialogs.
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
        }

        public static void Run(Action action)
        {
            // The error is captured by the queued closure and read only after the wait ends.
            Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                queue.Add(() =>
                {
                    try { action(); }
                    catch (Exception e) { error = e; }
                    finally { done.Set(); }
                });
                // On timeout the action may still be running, and later Runs queue up behind it.
                if (!done.Wait(TimeSpan.FromSeconds(60)))
                    throw new TimeoutException("The window thread did not answer.");
            }
            if (error != null)
                throw new AggregateException(error);
        }

        public static object Call(object target, string method, params object[] args)
        {
            // The method is looked up by name alone; if none is found, `m` is null and Invoke
            // throws NullReferenceException.
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        public static void Click(object target, string handler)
        {
            // Handlers get a null sender and empty event arguments.
            Call(target, handler, null, EventArgs.Empty);
        }

        public static T Field<T>(object target, string name)
        {
            // A Type argument means a static field, read with a null instance.
            Type type = target as Type ?? target.GetType();
            FieldInfo f = type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            return (T)f.GetValue(target is Type ? null : target);
        }

        /// <summary>
        /// Runs action while a modal box may show, answering each box with a click on the button
        /// named answer, after typing file as the file name of a file dialog; returns the text of
        /// the boxes.
        /// </summary>
        public static string AnswerBoxes(Action action, string answer = "OK", string file = null)
        {
            string seen = string.Empty;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // ToList copies the open forms first, because answering a box closes it while the
                // loop runs.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    // The value of a non-public `msgbox_text` field, when the form has one, is
                    // added to the recorded text.
                    object message = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(f);
                    seen += f.Text + ": " + (message == null ? "" : message + " ") + string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text)) + "\n";
                    // Matching the exact type skips derived combo boxes; the last plain one is
                    // taken as the file name box.
                    ComboBox fileName = f.Controls.OfType<ComboBox>().LastOrDefault(c => c.GetType() == typeof(ComboBox));
                    if (file != null && fileName != null) fileName.Text = file;
                    Button b = f.Controls.OfType<Button>().FirstOrDefault(x => x.Text.Replace("&", "") == answer);
                    // A box without a matching button is closed instead.
                    if (b != null) b.PerformClick(); else f.Close();
                }
            };
            // Ticks only arrive while the action pumps messages, for example inside a modal box's
            // loop.
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return seen;
        }
    }
}
