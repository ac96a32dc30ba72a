/*
 * The program's message boxes, shown in the program's own MessageExForm: an error, information or
 * warning with one OK button, a Yes/No question, and the Overwrite/Append/Cancel question asked when
 * a log file exists already. The form disposes of its image when it closes, so each box gets a new
 * one.
 */
namespace System.Windows.Forms
{
    using System.Drawing;
    using BELTAVEL.AdvancedControls.Controls;

    /// <summary>
    /// Message boxes in the style of the program
    /// </summary>
    public static class MessageBoxEx
    {
        /// <summary>
        /// Shows an error with an OK button
        /// </summary>
        public static void Error(string text, string caption = null)
        {
            ShowOk(text, caption ?? "Error", SystemIcons.Error);
        }

        /// <summary>
        /// Shows information with an OK button
        /// </summary>
        public static void Info(string text, string caption = null)
        {
            ShowOk(text, caption ?? "Information", SystemIcons.Information);
        }

        /// <summary>
        /// Shows a warning with an OK button
        /// </summary>
        public static void Warning(string text, string caption = null)
        {
            ShowOk(text, caption ?? "Warning", SystemIcons.Warning);
        }

        /// <summary>
        /// Asks a Yes/No question, with the warning image when warning is set; returns Yes or No.
        /// With Button2 as default the No button has the focus.
        /// </summary>
        public static DialogResult YesNo(string text, string caption, bool warning, MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1)
        {
            using (var form = new MessageExForm(caption, text, (warning ? SystemIcons.Warning : SystemIcons.Question).ToBitmap(), "Yes", "No"))
            {
                Button yes = FindButton(form, "buttonOk");
                Button no = FindButton(form, "buttonCancel");
                form.AcceptButton = defaultButton == MessageBoxDefaultButton.Button2 ? no : yes;
                form.ActiveControl = (Control)form.AcceptButton;
                return form.ShowDialog() == DialogResult.OK ? DialogResult.Yes : DialogResult.No;
            }
        }

        /// <summary>
        /// Asks whether to overwrite (Yes) or append to (No) a file; Escape or the close button gives
        /// Cancel.
        /// </summary>
        public static DialogResult OverwriteAppendCancel(string text, string caption)
        {
            using (var form = new MessageExForm(caption ?? "Question", text, SystemIcons.Question.ToBitmap(), "Overwrite", "Append"))
            {
                FindButton(form, "buttonCancel").DialogResult = DialogResult.No;
                form.CancelButton = FindButton(form, "buttonClose");
                DialogResult result = form.ShowDialog();
                return result == DialogResult.OK ? DialogResult.Yes : result;
            }
        }

        private static void ShowOk(string text, string caption, Icon icon)
        {
            using (var form = new MessageExForm(caption, text, icon.ToBitmap(), "OK"))
            {
                form.ShowCancel = false;
                form.ShowDialog();
            }
        }

        private static Button FindButton(Form form, string name)
        {
            return (Button)form.Controls.Find(name, true)[0];
        }
    }
}
