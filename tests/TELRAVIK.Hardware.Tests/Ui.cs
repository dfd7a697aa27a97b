using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace TELRAVIK.Hardware.Tests
{
    /// <summary>
    /// One UI thread with a message loop for all WinForms tests, and answers to the modal dialogs and
    /// message boxes that the library opens, given from timers on that thread.
    /// </summary>
    public static class Ui
    {
        private static Form host;
        private static Exception answerError;

        /// <summary>A hidden form on the UI thread: the parent the library's loaders are given.</summary>
        public static Form Host
        {
            get
            {
                if (host == null)
                {
                    ManualResetEvent ready = new ManualResetEvent(false);
                    Thread thread = new Thread(() =>
                    {
                        host = new Form();
                        host.CreateControl();
                        IntPtr handle = host.Handle;
                        ready.Set();
                        Application.Run();
                    });
                    thread.IsBackground = true;
                    thread.SetApartmentState(ApartmentState.STA);
                    thread.Start();
                    ready.WaitOne();
                }
                return host;
            }
        }

        /// <summary>Runs the action on the UI thread, rethrowing what it, or an answer given meanwhile, threw.</summary>
        public static void Run(Action action)
        {
            Exception error = null;
            answerError = null;
            IAsyncResult done = Host.BeginInvoke((MethodInvoker)delegate
            {
                try { action(); }
                catch (Exception e) { error = e; }
            });
            if (!done.AsyncWaitHandle.WaitOne(60000)) throw new TimeoutException("The UI action did not end.");
            if (error == null) error = answerError;
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>Pumps messages on the UI thread until the condition holds (or 10 s pass).</summary>
        public static bool WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return condition();
        }

        /// <summary>Called on the UI thread: answers the next visible form of type T once it shows.</summary>
        public static void WhenShown<T>(Action<T> answer) where T : Form
        {
            WhenShown(form => form is T, form => answer((T)form));
        }

        /// <summary>Called on the UI thread: answers the next message box with the button's result, handing its text on.</summary>
        public static void WhenMessage(DialogResult button, Action<string> text = null)
        {
            WhenShown(form => form.GetType().Name == "MessageBoxForm", form =>
            {
                if (text != null) text((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                form.DialogResult = button;
            });
        }

        /// <summary>Called on the UI thread: answers the next file or folder dialog by choosing the file or folder.</summary>
        public static void WhenFileDialog(string path)
        {
            WhenShown(form => form.GetType().Name == "DialogForm", form =>
            {
                object dialog = Field<object>(form, "owner");
                FolderBrowserDialog folders = dialog as FolderBrowserDialog;
                if (folders != null) folders.SelectedPath = path;
                else Field<ComboBox>(dialog, "fileNameComboBox").Text = path;
                Field<Button>(dialog, folders != null ? "okButton" : "openSaveButton").PerformClick();
            });
        }

        private static void WhenShown(Func<Form, bool> match, Action<Form> answer)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                Form shown = null;
                foreach (Form form in Application.OpenForms)
                    if (form.Visible && match(form)) shown = form;
                if (shown == null) return;
                timer.Dispose();
                try { answer(shown); }
                catch (Exception e) { answerError = answerError ?? e; }
            };
            timer.Start();
        }

        /// <summary>A private member of a library form or control, by name.</summary>
        public static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); ; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (field != null) return (T)field.GetValue(owner);
            }
        }

        /// <summary>Clicks a private button or tool strip item of a library form or control.</summary>
        public static void Click(object owner, string name)
        {
            object item = Field<object>(owner, name);
            if (item is Button) ((Button)item).PerformClick();
            else ((ToolStripItem)item).PerformClick();
        }
    }
}
