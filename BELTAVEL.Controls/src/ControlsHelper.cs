/*
 * Small helpers shared by the BELTAVEL controls: the user's downloads folder, where recovered
 * recorder files are written, and extension methods that switch on double buffering for a control
 * and scroll a rich text box to its last line.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace BELTAVEL.Controls
{
    public static class ControlsHelper
    {
        /// <summary>
        /// Returns the Downloads folder in the user's profile, creating it when it does not exist
        /// yet so that files can be written there at once.
        /// </summary>
        public static string GetUserDownloadsPath()
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads");
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// Paints the control through a back buffer, so frequent text updates do not flicker.
        /// </summary>
        public static void SetDoubleBuffered(this Control control)
        {
            UiHelper.DoubleBuffering(control, true);
        }

        /// <summary>
        /// Moves the caret behind the last character and scrolls it into view.
        /// </summary>
        public static void ScrollToBottom(this RichTextBox textBox)
        {
            textBox.SelectionStart = textBox.TextLength;
            textBox.ScrollToCaret();
        }
    }
}
