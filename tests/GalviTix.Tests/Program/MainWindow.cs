/*
 * Drives the program's main window for the tests the way a user does: Main is built from its
 * arguments as Program builds it and shown on the shared UI thread; menu items and buttons are
 * clicked through their own handlers, text goes into the terminal's command box, and the modal
 * dialogs the program opens (file dialogs, message boxes, its own forms) are found among the open
 * forms and answered while the program waits for them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GalviTix.Controls;
using GalviTix.Tests.Support;
using WeifenLuo.WinFormsUI.Docking;

namespace GalviTix.Tests.Program
{
    public sealed class MainWindow : IDisposable
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public MainWindow(params string[] args)
        {
            Main = UiThread.Run(() =>
            {
                var main = new Main(args);
                main.Show();
                return main;
            });
        }

        public Main Main { get; private set; }

        public SessionForm Active
        {
            get { return UiThread.Run(() => Call(Main, "get_ActiveMdiChild") as SessionForm); }
        }

        public IDockContent[] Documents
        {
            get { return UiThread.Run(() => Field<DockPanel>(Main, "dockPanel").Documents.ToArray()); }
        }

        public static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, Members);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(name, Members | BindingFlags.DeclaredOnly);
                if (method != null)
                    return method.Invoke(owner, args);
            }
            throw new MissingMethodException(owner.GetType().Name, name);
        }

        /// <summary>Runs a user action that may open a modal dialog, without waiting for it.</summary>
        public void Later(Action action)
        {
            UiThread.Run(() => { Main.BeginInvoke(action); });
        }

        public void Click(string menuItem)
        {
            UiThread.Run(() => Field<ToolStripItem>(Main, menuItem).PerformClick());
        }

        /// <summary>
        /// Opens an Ethernet session from the start page (from New > Ethernet once the start page is
        /// hidden) and connects it to 127.0.0.1:port.
        /// </summary>
        public SessionForm OpenEthernet(int port, bool udp = false)
        {
            UiThread.Run(() =>
            {
                var startPage = Field<StartupControl>(Main, "startupControl");
                if (startPage.Visible)
                    Field<Button>(startPage, "buttonEthernet").PerformClick();
                else
                    Field<ToolStripItem>(Main, "newEthernetConnectionToolStripMenuItem").PerformClick();
            });
            UiThread.Run(() =>
            {
                var ethernet = Field<Control>(Main, "ethernetConnectionControl");
                Field<ComboBox>(ethernet, "comboBoxAddress").Text = "127.0.0.1";
                Field<ComboBox>(ethernet, "comboBoxPort").Text = port.ToString();
                Field<ComboBox>(ethernet, "comboBoxProtocol").SelectedIndex = udp ? 1 : 0;
                Call(Field<Control>(ethernet, "buttonConnect"), "OnClick", EventArgs.Empty);
            });
            return Active;
        }

        public static string Terminal(SessionForm form)
        {
            return UiThread.Run(() => Field<RichTextBox>(form.terminalControl, "textBoxReceived").Text);
        }

        /// <summary>Types a command into the command box and sends it; true once the reply shows.</summary>
        public static bool Send(SessionForm form, string command, string reply, int milliseconds = 5000)
        {
            UiThread.Run(() =>
            {
                var box = Field<ComboBox>(Field<object>(form.terminalControl, "commandHistoryControl"), "comboBox");
                box.Text = command;
                Field<ToolStripButton>(form.terminalControl, "toolStripButtonSend").PerformClick();
            });
            return reply == null || UiThread.WaitFor(() => Terminal(form).Contains(reply), milliseconds);
        }

        public static T WaitForForm<T>(Func<T, bool> match = null, int milliseconds = 10000) where T : Form
        {
            T found = null;
            UiThread.WaitFor(() => (found = Application.OpenForms.OfType<T>().FirstOrDefault(f => match == null || match(f))) != null, milliseconds);
            return found;
        }

        /// <summary>Answers the open file dialog with a full path, as if typed and confirmed.</summary>
        public static void AnswerFileDialog(string path)
        {
            Form dialog = WaitForForm<Form>(f => f.GetType().FullName.Contains("DialogForm"));
            UiThread.Run(() =>
            {
                dialog.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                dialog.Controls.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
            });
        }

        /// <summary>Returns the text of the message box that opens and confirms it.</summary>
        public static string AnswerMessage(int milliseconds = 10000)
        {
            Form box = WaitForForm<Form>(f => f.GetType().Name == "MessageExForm", milliseconds);
            if (box == null)
                return null;
            return UiThread.Run(() =>
            {
                string text = string.Join(" ", Descendants(box).OfType<Label>().Select(l => l.Text));
                box.Close();
                return text;
            });
        }

        public static IEnumerable<Control> Descendants(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control inner in Descendants(child))
                    yield return inner;
            }
        }

        public void Dispose()
        {
            UiThread.Run(() =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                    form.Close();
                Main.Close();
                Main.Dispose();
            });
        }
    }
}
