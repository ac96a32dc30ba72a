/*
 * Shows one recorder file as a row: a checkbox carrying the file name, a size label and a progress
 * bar. Selected reads and writes the checkbox, and every change to it, by click or by code, raises
 * SelectionChanged for the owning list. Setting FileSize or FileProgress redraws the bar as a
 * whole-number percentage of one against the other.
 */
using System;
using System.Windows.Forms;

namespace BELTAVEL.AdvancedControls.Controls
{
    /// <summary>
    /// A User Control that contains, the file name, the file size, the file check box and the file download progress bar. 
    /// </summary>
    public partial class RecorderFileControl : UserControl
    {
        /// <summary>
        /// The name of the recorded file
        /// </summary>
        private string _fileName;
        /// <summary>
        /// The size in bytes of the recorded file
        /// </summary>
        private UInt64 _fileSize;
        /// <summary>
        /// The file progress in bytes of number of file bytes completed
        /// </summary>
        private UInt64 _fileProgress;
        /// <summary>
        /// Handler for a change of the file selection
        /// </summary>
        public delegate void SelectionChangedHandler();
        /// <summary>
        /// Notification of a check box change
        /// </summary>
        public event RecorderFileControl.SelectionChangedHandler SelectionChanged;
        /// <summary>
        /// When a check box is clicked on, check the number of files selected and update the UI with the total size in bytes of the selected file list. 
        /// </summary>
        public void OnSelectionChanged()
        {
            // With no subscribers the event is null, and invoking it would throw, so it is checked
            // first.
            if (this.SelectionChanged != null)
            {
                SelectionChanged();
            }
        }
        /// <summary>
        /// The number of bytes of the selected file downloaded so far. 
        /// </summary>
        public UInt64 FileProgress
        {
            get
            {
                return _fileProgress;
            }
            set
            {
                _fileProgress = value;
                // Each progress update redraws the bar at once, so it has to be set on the UI
                // thread that owns the control.
                this.UpdateProgressBar();
            }
        }
        /// <summary>
        /// The total file size in bytes downloaded by the recorder file control
        /// </summary>
        public UInt64 FileSize
        {
            get
            {
                return _fileSize;
            }
            set
            {
                _fileSize = value;
                // The size is shown as a raw byte count. Changing it also rescales the bar against
                // the current progress.
                this.labelFileSize.Text = _fileSize.ToString() +  " bytes";
                this.UpdateProgressBar();
            }
        }
        /// <summary>
        /// The index of the file
        /// </summary>
        public int Index { get; set; }
        /// <summary>
        /// Assert that this file is selected to be downloaded if true.
        /// </summary>
        public bool Selected
        {
            get
            {
                // The checkbox is the only record of selection. Setting this raises CheckedChanged
                // when the value actually changes.
                return this.checkBox.Checked;
            }
            set
            {
                this.checkBox.Checked = value;                
            }
        }
        /// <summary>
        /// The full file name of the file. 
        /// </summary>
        public string FileName
        {
            get
            {
                return _fileName;
            }
            set
            {
                _fileName = value;
                // The file name replaces any earlier checkbox text.
                this.checkBox.Text = _fileName;
            }
        }
        /// <summary>
        /// Initialize the file control the the UI and localize it
        /// </summary>
        public RecorderFileControl()
        {
            this.InitializeComponent();
            this.LocalizeControl();
        }
        /// <summary>
        /// Update the progress bar with the percentage of the file downloaded. 
        /// </summary>
        private void UpdateProgressBar()
        {
            //If there is no filesize, keep the bar empty
            if (this.FileSize == 0)
            {
                // A zero size would divide by zero, so the bar stays empty.
                progressBar.Value = 0;
                return;
            }

            // Example: 500 of 1,000 bytes gives 50. The cast truncates, so 999 of 1,000 gives 99.
            int percent = (int)((100.0 * FileProgress) / FileSize);
            // Progress above the size gives more than 100 and is ignored, which leaves the bar at
            // its last value; ProgressBar.Value throws outside 0 to 100.
            if (percent >= 0 && percent <= 100)
            {
                //let it show that some bytes were downloaded, so change 0% download to 1% to update the download progress bar
                if (percent == 0 && _fileProgress > 0)
                {
                    // Example: 4 of 1,000 bytes is 0.4 %, which truncates to 0 and is shown as 1
                    // so the first bytes appear on the bar.
                    percent = 1;
                }

                // The assignment is skipped when the value has not changed.
                if (percent != this.progressBar.Value)
                {
                    progressBar.Value = percent;
                }
            }
        }
        /// <summary>
        /// When one of the files is check, notify the file control manager to check all recalculate number of selected files. 
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">Event arguments</param>
        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            // This runs both for clicks and for code that sets Selected.
            OnSelectionChanged();
        }
        /// <summary>
        /// Apply localized text for labels
        /// </summary>
        private void LocalizeControl()
        {
        }
    }
}
