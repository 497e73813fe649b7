using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Licensing.Tests
{
    /// <summary>
    /// Plays the user for the licensing dialogs: runs code on its own UI thread and, on a timer,
    /// hands each newly shown form to a handler; message boxes are read and closed.
    /// </summary>
    internal sealed class FormDriver
    {
        private readonly HashSet<Form> _seen = new HashSet<Form>();
        private readonly Action<Form> _onForm;

        /// <summary>
        /// The texts of the message boxes shown, in order.
        /// </summary>
        public readonly List<string> Messages = new List<string>();

        /// <summary>
        /// Creates a driver that passes each shown form (other than message boxes) to onForm.
        /// </summary>
        public FormDriver(Action<Form> onForm)
        {
            _onForm = onForm;
        }

        /// <summary>
        /// Runs work on a new UI thread while the driver answers the dialogs, and returns its result.
        /// </summary>
        public T Run<T>(Func<T> work)
        {
            T result = default(T);
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    timer.Tick += (sender, e) => Drive();
                    timer.Start();
                    try
                    {
                        result = work();
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            if (!thread.Join(TimeSpan.FromSeconds(60)))
            {
                throw new TimeoutException("A dialog was left open.");
            }
            if (error != null)
            {
                throw error;
            }
            return result;
        }

        private void Drive()
        {
            List<Form> open = new List<Form>();
            foreach (Form form in Application.OpenForms)
            {
                open.Add(form);
            }
            foreach (Form form in open)
            {
                if (!form.Visible || !_seen.Add(form))
                {
                    continue;
                }
                // Mono's message box keeps its text in a private field.
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null)
                {
                    Messages.Add((string)text.GetValue(form));
                    form.Close();
                }
                else
                {
                    // Run from the message loop, not inside the tick, so message boxes the handler
                    // opens are driven by later ticks.
                    Form shown = form;
                    shown.BeginInvoke((MethodInvoker)(() => _onForm(shown)));
                }
            }
        }

        /// <summary>
        /// The named control of the form.
        /// </summary>
        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }
    }
}
