/*
 * Hosts a dockable script editor whose toolbar opens and saves script files and passes the
 * editor's command lines to whoever subscribes to SendScript. Open and Save share _name, which
 * pre-fills the save dialog and, once set, becomes the window title. The Send split button keeps
 * its target in whichever menu item is checked. A plain click, RunScript and the menu choices
 * therefore all end in SendToCurrent or SendToAll. Stop goes out through the same event with null
 * commands.
 */
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using BELTAVEL.AdvancedControls.Business;
using BELTAVEL.AdvancedControls.Controls;
using BELTAVEL.CommonStrings;
using System.Drawing;
using BELTAVEL.Communications;
using System.IO;
using BELTAVEL.Controls;
using BELTAVEL.Images.Properties;

namespace GalviTix.Controls
{
    public partial class ScriptForm : DockContent
    {
        /// <summary>
        /// toAll says whether the commands go to every session or only to the current one; commands
        /// is null when Stop is pressed.
        /// </summary>
        public delegate void SendScriptHandler(bool toAll, string[] commands);
        public event SendScriptHandler SendScript;
        public void OnSendScript(bool toAll, string[] commands)
        {
            SendScript?.Invoke(toAll, commands);
        }

        /// <summary>
        /// Full path of the last script opened or saved; it stays empty until one succeeds, so the
        /// save dialog starts blank and the title is left unchanged.
        /// </summary>
        private string _name;

        public ScriptForm()
        {
            InitializeComponent();
            LocalizeForm();
            toolStrip.Renderer = new BELTAVELRenderer();
            _name = String.Empty;
        }

        /// <summary>
        /// Reuses the split button's own handler, so it follows whichever target is checked, which
        /// is the current session by default.
        /// </summary>
        public void RunScript()
        {
            ToolStripSplitButtonSend_ButtonClick(this, null);
        }

        private void LocalizeForm()
        {
            Text = CommonStrings.ScriptEditor;
            toolStripButtonOpen.Text = CommonStrings.Open;
            toolStripButtonSave.Text = CommonStrings.Save;
            toolStripSplitButtonSend.Text = CommonStrings.Send;
        }

        private void ToolStripButtonOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog
            {
                Filter = CommonStrings.AllFiles + " (*.*)|*.*"
            };
            DialogResult result = dlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                // _name and the title change only when OpenFile reports success, so a failed open
                // keeps the previous file's name.
                if (scriptEditorControl.OpenFile(dlg.FileName, false))
                {
                    _name = dlg.FileName;
                    UpdateTitle();
                }
            }

        }

        private void ToolStripButtonSave_Click(object sender, EventArgs e)
        {
            // OverwritePrompt is off, so choosing an existing file passes it straight to SaveFile
            // without asking for confirmation.
            SaveFileDialog dlg = new SaveFileDialog
            {
                Filter = CommonStrings.AllFiles + " (*.*)|*.*",
                CheckFileExists = false,
                CheckPathExists = false,
                RestoreDirectory = true,
                CreatePrompt = false,
                OverwritePrompt = false,
                FileName = _name
            };
            DialogResult result = dlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                if (scriptEditorControl.SaveFile(dlg.FileName))
                {
                    _name = dlg.FileName;
                    UpdateTitle();
                }
            }
        }



        private void SendToCurrent()
        {
            OnSendScript(false, scriptEditorControl.Commands);
        }

        private void SendToAll()
        {
            OnSendScript(true, scriptEditorControl.Commands);
        }

        private void ToolStripSplitButtonSend_ButtonClick(object sender, EventArgs e)
        {
            if (sendToCurrentToolStripMenuItem.Checked)
            {
                SendToCurrent();
                return;
            }

            SendToAll();
        }

        private void SendToCurrentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Checking one item and unchecking the other keeps exactly one target selected. The
            // choice is kept for later button clicks and RunScript, and the script is also sent at
            // once.
            toolStripSplitButtonSend.Image = Resources.about0;
            sendToAllToolStripMenuItem.Checked = false;
            sendToCurrentToolStripMenuItem.Checked = true;
            SendToCurrent();
        }

        private void SendToAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            toolStripSplitButtonSend.Image = Resources.new0;
            sendToAllToolStripMenuItem.Checked = true;
            sendToCurrentToolStripMenuItem.Checked = false;
            SendToAll();
        }

        private void toolStripButtonStop_Click(object sender, EventArgs e)
        {
            // Stop is told apart from a send only by the null command array, so subscribers must
            // accept null.
            OnSendScript(false, null);
        }

        private void UpdateTitle()
        {
            // Shows only the file part of the path, so scripts\init.txt becomes init.txt; with no
            // name yet, the localized title stays.
            if (!string.IsNullOrEmpty(_name))
            {
                Text = Path.GetFileName(_name);
            }
        }
    }
}
