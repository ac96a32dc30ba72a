/*
 * A plain-text editor for command scripts, loaded from and saved to files line by line, whose
 * lines are read back through Commands.
 */
using System;
using System.Windows.Forms;

using BELTAVEL.CommonStrings;
using System.IO;

namespace BELTAVEL.AdvancedControls.Controls
{
    public partial class ScriptEditorControl : UserControl
    {
        public ScriptEditorControl()
        {
            InitializeComponent();
            LocalizeControl();
        }

        public string[] Commands { get { return textBoxEditor.Lines; } }

        /// <summary>
        /// Returns false on any read error, and silent suppresses the error box. On failure the
        /// editor keeps its previous text, because Lines is only set after a successful read.
        /// </summary>
        public bool OpenFile(string fileName, bool silent = false)
        {
            string[] lines = null;
            try
            {
                lines = System.IO.File.ReadAllLines(fileName);
                textBoxEditor.Lines = lines;
                return true;
            }
            catch (Exception ex)
            {
                if (!silent)
                {
                    MessageBoxEx.Error(CommonStrings.CommonStrings.Err_ErrorOpeningReadingFile + " - " + fileName + " (" + ex.Message + ")");
                }
            }
            return false;
        }

        /// <summary>
        /// Writes one file line per editor line, replacing any existing file, and reports a failure
        /// in a message box before returning false.
        /// </summary>
        public bool SaveFile(string fileName)
        {
            try
            {
                System.IO.File.WriteAllLines(fileName, textBoxEditor.Lines);
                return true;
            }
            catch (Exception ex)
            {
                MessageBoxEx.Error(CommonStrings.CommonStrings.Err_ErrorSavingFile + " - " + fileName + " (" + ex.Message + ")");
            }
            return false;
        }        

        private void LocalizeControl()
        {
        }

        /// <summary>
        /// Replacing the clipboard with its own text drops any formatting. Because the key is not
        /// marked handled, the box's normal paste then inserts that plain text. An image on the
        /// clipboard cancels the paste, and any clipboard error is swallowed so the normal paste
        /// goes ahead.
        /// </summary>
        private void TextBoxEditor_KeyDown(object sender, KeyEventArgs e)
        {
            // Paste special action for Control-V and Shift-Insert
            if ((e.Control && e.KeyCode == Keys.V) || (e.Shift && e.KeyCode == Keys.Insert))
            {
                try
                {
                    // Don't paste if we are pasting an image.
                    if (Clipboard.ContainsImage())
                    {
                        e.Handled = true;
                        return;
                    }

                    // Only pasted text.
                    Clipboard.SetText(Clipboard.GetText());
                }
                catch (Exception)
                {                    
                }
            }
        }
    }
}
