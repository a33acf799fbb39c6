using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ikaru.Tests
{
    /// <summary>
    /// Shared by the tests: a private settings folder, access to the forms' private members, and
    /// a way to answer the modal boxes that the program opens.
    /// </summary>
    public static class TestUtil
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        static TestUtil()
        {
            // SystemSetting keeps its file under ApplicationData, which Mono takes from XDG_CONFIG_HOME.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", NewFolder());
        }

        /// <summary>Makes the settings folder private to this test run.</summary>
        public static void Init() { }

        public static string NewFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "ikaru-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static T Get<T>(object target, string name)
        {
            var type = target as Type ?? target.GetType();
            for (; type != null; type = type.BaseType)
            {
                var field = type.GetField(name, All);
                if (field != null) return (T)field.GetValue(target is Type ? null : target);
                var property = type.GetProperty(name, All);
                if (property != null) return (T)property.GetValue(target is Type ? null : target);
            }
            throw new MissingMemberException(name);
        }

        public static object Call(object target, string name, params object[] args)
        {
            var type = target as Type ?? target.GetType();
            for (; type != null; type = type.BaseType)
            {
                var method = type.GetMethods(All).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
                if (method != null)
                {
                    try { return method.Invoke(target is Type ? null : target, args); }
                    catch (TargetInvocationException ex) { throw ex.InnerException; }
                }
            }
            throw new MissingMethodException(name);
        }

        /// <summary>Calls a "sender, e" event handler.</summary>
        public static void Click(object target, string handler, object sender = null)
        {
            Call(target, handler, sender, EventArgs.Empty);
        }

        /// <summary>
        /// Runs action; each modal form it opens is handed to answer (which sets its controls and
        /// returns the result to close it with). Returns the texts of the forms answered.
        /// </summary>
        public static List<string> Answer(Action action, params Func<Form, DialogResult>[] answers)
        {
            var seen = new List<string>();
            var before = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            var timer = new Timer { Interval = 50 };
            var next = 0;
            timer.Tick += (s, e) =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (before.Contains(form) || !form.Visible || !form.Modal) continue;
                    before.Add(form);
                    seen.Add(form.Text + "|" + MessageText(form));
                    var result = next < answers.Length ? answers[next++](form) : DialogResult.Cancel;
                    form.DialogResult = result;
                    if (result == DialogResult.None) before.Remove(form);
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return seen;
        }

        /// <summary>The text of a message box (Mono draws it; the form keeps it in a field).</summary>
        public static string MessageText(Form form)
        {
            var field = form.GetType().GetField("msgbox_text", All);
            return field == null ? "" : (string)field.GetValue(form);
        }

        /// <summary>Creates and shows the main window as Program.Main does.</summary>
        public static MainForm ShowMainForm()
        {
            Init();
            var form = new MainForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>Closes the main window, answering "No" to a save question.</summary>
        public static void CloseMainForm(MainForm form)
        {
            Answer(() => form.Close(), f => DialogResult.No);
            form.Dispose();
        }
    }
}
