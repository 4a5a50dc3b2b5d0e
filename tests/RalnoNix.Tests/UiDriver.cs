using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace RalnoNix.Tests
{
    /// <summary>
    /// Drives the program's forms as a user does: a body runs on a UI thread, menus are clicked,
    /// and the modal dialogs they open are answered in turn. Message box texts are collected.
    /// </summary>
    internal static class UiDriver
    {
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public static string Dir
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        public static void Run(Action body)
        {
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                try { body(); }
                catch (Exception e) { error = e; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            if (!thread.Join(TimeSpan.FromMinutes(2)))
            {
                throw new TimeoutException("the UI thread did not finish");
            }
            if (error != null)
            {
                throw new Exception("UI thread: " + error.Message, error);
            }
        }

        /// <summary>The first start: no Setting.ini or Config.ini beside the program.</summary>
        public static void ForgetSettings()
        {
            System.IO.File.Delete(Dir + "Setting.ini");
            System.IO.File.Delete(Dir + "Config.ini");
        }

        public static FormMain StartMain()
        {
            FormMain form = new FormMain();
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static T Field<T>(object owner, string name)
        {
            Type type = owner.GetType();
            while (type.GetField(name, Any) == null)
            {
                type = type.BaseType;
            }
            return (T)type.GetField(name, Any).GetValue(owner);
        }

        public static void Click(object owner, string name)
        {
            object item = Field<object>(owner, name);
            if (item is ToolStripItem)
            {
                ((ToolStripItem)item).PerformClick();
            }
            else
            {
                ((Button)item).PerformClick();
            }
        }

        public static string IniValue(string file, string key)
        {
            foreach (string line in System.IO.File.ReadAllLines(Dir + file))
            {
                if (line.StartsWith(key + "="))
                {
                    return line.Substring(key.Length + 1);
                }
            }
            return null;
        }

        /// <summary>
        /// Runs action; each modal dialog it opens goes to the next answer, and one left without
        /// an answer is closed. Returns the texts of the message boxes shown.
        /// </summary>
        public static List<string> Answer(Action action, params Action<Form>[] answers)
        {
            List<string> messages = new List<string>();
            Queue<Action<Form>> queue = new Queue<Action<Form>>(answers);
            HashSet<Form> seen = new HashSet<Form>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!form.Modal || !form.Visible || !form.IsHandleCreated || seen.Contains(form))
                    {
                        continue;
                    }
                    seen.Add(form);
                    FieldInfo text = form.GetType().GetField("msgbox_text", Any);
                    if (text != null)
                    {
                        messages.Add((string)text.GetValue(form));
                    }
                    if (queue.Count > 0)
                    {
                        queue.Dequeue()(form);
                    }
                    else
                    {
                        form.Close();
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return messages;
        }

        /// <summary>Types text into a grid cell and ends the edit, as a user does.</summary>
        public static void Edit(DataGridView grid, int row, int column, string text)
        {
            grid.CurrentCell = grid.Rows[row].Cells[column];
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            grid.EndEdit();
        }

        /// <summary>An answer for an open or save dialog: types path and presses its button.</summary>
        public static Action<Form> FileName(string path)
        {
            return form =>
            {
                object dialog = Field<object>(form, "owner");
                Field<ComboBox>(dialog, "fileNameComboBox").Text = path;
                Field<Button>(dialog, "openSaveButton").PerformClick();
            };
        }

        /// <summary>An answer that waits in the dialog (it keeps doing its work) until it closes.</summary>
        public static void Wait(Form form)
        {
        }
    }
}
