using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AIMController.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AIMController.Tests
{
    /// <summary>Drives the program's windows as a user does: menus, lists and the dialogs they open.</summary>
    public static class Ui
    {
        /// <summary>What went wrong while acting on the last dialog, if anything did.</summary>
        public static Exception Failure;

        public const string Server = "127.0.0.1", User = "admin", Password = "admin123";

        /// <summary>The main window as Program.Main makes it, connected to the stand-in server.</summary>
        public static frmMain Connected(bool supportMode = false)
        {
            frmMain main = new frmMain(supportMode);
            Assert.True(main.Connect(Server, User, Password, false), main.Api.Error.Message);
            return main;
        }

        /// <summary>Once a form of type T shows (a dialog opened by the next call), acts on it; with seconds, only that long.</summary>
        public static Func<bool> OnForm<T>(Action<T> act, Func<T, bool> which = null, int seconds = 0) where T : Form
        {
            bool done = false;
            Failure = null;
            DateTime until = seconds > 0 ? DateTime.Now.AddSeconds(seconds) : DateTime.MaxValue;
            Timer timer = new Timer() { Interval = 30 };
            timer.Tick += (s, e) =>
            {
                if (DateTime.Now > until)
                {
                    timer.Dispose();
                    return;
                }
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (which == null || which(f)));
                if (form == null)
                    return;
                timer.Stop();
                timer.Dispose();
                done = true;
                try
                {
                    act(form);
                }
                catch (Exception ex)
                {
                    // the test's assertions after the dialog report it; keep what went wrong for them
                    Failure = ex;
                    form.Close();
                }
                // a dialog the test left open fails the test instead of hanging it
                Timer watchdog = new Timer() { Interval = 5000 };
                watchdog.Tick += (s2, e2) => { watchdog.Dispose(); if (form.Visible) form.Close(); };
                watchdog.Start();
            };
            timer.Start();
            return () => done;
        }

        /// <summary>Once a message box shows, keeps its text and answers it.</summary>
        public static Func<string> OnMessage(DialogResult answer = DialogResult.OK)
        {
            string text = null;
            OnForm<Form>(form =>
            {
                text = Get<string>(form, "msgbox_text");
                form.DialogResult = answer;
            }, form => form.GetType().Name == "MessageBoxForm");
            return () => text;
        }

        /// <summary>
        /// A new path in the tests' own folder. Mono's file dialog can hang when it closes while it makes
        /// thumbnails of the pictures in the folder it shows, so the files the tests save stay out of /tmp.
        /// </summary>
        public static string NewFile(string extension)
        {
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "aim-tests");
            System.IO.Directory.CreateDirectory(folder);
            return System.IO.Path.Combine(folder, Guid.NewGuid().ToString("N") + extension);
        }

        /// <summary>Once a file dialog shows, chooses the filter of the index if given, enters the path and presses Save or Open.</summary>
        public static Func<bool> OnFileDialog(string path, int filter = -1)
        {
            return OnForm<Form>(form =>
            {
                if (filter >= 0)
                    form.Controls.OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDownList).SelectedIndex = filter;
                form.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                form.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            }, form => form.GetType().Name == "DialogForm");
        }

        /// <summary>A field of the object or of its base classes, public or not.</summary>
        public static T Get<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        /// <summary>Calls a method of the object, public or not.</summary>
        public static object Call(object owner, string name, params object[] args)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
                if (method != null)
                    return method.Invoke(owner, args);
            }
            throw new MissingMethodException(owner.GetType().Name, name);
        }

        /// <summary>Lets the windows handle what other threads send them, until the condition holds.</summary>
        public static bool WaitFor(Func<bool> condition, int seconds = 10)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            return condition();
        }

        /// <summary>Chooses the combo box's item with the text.</summary>
        public static void Pick(ComboBox box, string text)
        {
            box.SelectedIndex = box.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == text);
        }

        /// <summary>Right-clicks the list and clicks its menu's item.</summary>
        public static void Menu(AIM_Controller.Classes.MangeListViews.ManageListView list, string item)
        {
            list.MouseUp(list._lvlistview, EventArgs.Empty);
            list._csMenu.Items.Cast<ToolStripItem>().First(i => i.Name == item || i.Text == item).PerformClick();
        }

        /// <summary>Clicks an item of one of the main window's menus.</summary>
        public static void MainMenu(frmMain main, string menu, string item)
        {
            main.MainMenuStrip.Items.Cast<ToolStripMenuItem>().Single(i => i.Text == menu).DropDownItems
                .Cast<ToolStripItem>().Single(i => i.Text == item).PerformClick();
        }

        /// <summary>Selects the row whose column has the text, as a click does.</summary>
        public static ListViewItem Select(ListView list, string column, string text)
        {
            int index = list.Columns[column].Index;
            foreach (ListViewItem item in list.Items)
                item.Selected = item.SubItems[index].Text == text;
            ListViewItem selected = list.Items.Cast<ListViewItem>().Single(i => i.Selected);
            return selected;
        }

        public static string Cell(ListViewItem item, string column)
        {
            return item.SubItems[item.ListView.Columns[column].Index].Text;
        }
    }
}
