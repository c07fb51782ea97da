using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace mxIrigbCardConf.Tests
{
    /// <summary>
    /// Starts the real form on the stand-in card, as Program does, with no saved settings and no
    /// card settings in the environment until a test sets them.
    /// </summary>
    public abstract class FormTestBase : IDisposable
    {
        protected const string KeyPath = @"SOFTWARE\SELMERIA\IRIGPCI";
        private readonly List<Form> forms = new List<Form>();

        protected FormTestBase()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            SetCard(null);
            Registry.LocalMachine.DeleteSubKeyTree(KeyPath, false);
        }

        protected static void SetCard(string hwid, string revcode = null, string status = null)
        {
            Environment.SetEnvironmentVariable("MXIRIG_HWID", hwid);
            Environment.SetEnvironmentVariable("MXIRIG_REVCODE", revcode);
            Environment.SetEnvironmentVariable("MXIRIG_STATUS", status);
        }

        protected FormMxIrigbConfig Open()
        {
            var form = new FormMxIrigbConfig();
            this.forms.Add(form);
            form.Show();
            return form;
        }

        protected static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        protected static string Items(Form form, string comboBoxName)
        {
            return string.Join("|", Find<ComboBox>(form, comboBoxName).Items.Cast<string>());
        }

        /// <summary>
        /// Runs action and returns the text of the message box it shows, closing that box.
        /// </summary>
        protected static string CaptureMessage(Action action)
        {
            string text = null;
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                    if (box != null)
                    {
                        text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                        box.Close();
                    }
                };
                timer.Start();
                action();
            }

            return text;
        }

        /// <summary>
        /// Lets the form's message loop run until condition holds, for at most five seconds.
        /// </summary>
        protected static void WaitFor(Func<bool> condition)
        {
            var end = DateTime.Now.AddSeconds(5);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }

            Assert.True(condition());
        }

        public void Dispose()
        {
            foreach (var form in this.forms.Where(f => !f.IsDisposed))
            {
                form.Close();
            }
        }
    }
}
