/*
 * Hosts a DataDownloadProgressControl that performs the recorder download, and closes itself once
 * that control reports completion. The constructor hands the port and the file-selection choice to
 * the control and starts a repeating one-second timer. Each tick polls RecoveryComplete; when it
 * is set, the tick stops the timer, sets DialogResult to Cancel or OK according to UserCanceled,
 * and closes the form on the UI thread. The static CheckForRecorder can be called beforehand to
 * confirm that an open port has a recorder.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using BELTAVEL.CommonStrings;
using BELTAVEL.Communications;
using BELTAVEL.Controls.Common;
using System.Timers;

namespace BELTAVEL.AdvancedControls.Controls
{
    using CommonStrings = BELTAVEL.CommonStrings.CommonStrings;

    /// <summary>
    /// This class is a container for the DataDownloadProgress control, which
    /// handles the recorder data downloading process.
    /// </summary>
    public class DataDownloadForm : Form
    {

        #region private variable 

        // the timer with 1-second interval, tirgger periodic update function to monitor data downloading status
        private System.Timers.Timer _timer;

        private System.ComponentModel.IContainer components;
        private DataDownloadProgressControl dataDownloadProgressControl;

        #endregion

        #region constructors

        public DataDownloadForm(BasePort port, bool selectIndividualFiles)
        {
            InitializeComponent();
            LocalizeControl();
            // These overwrite the null port and the true selection flag that InitializeComponent
            // gives the control, so they must come after it.
            this.dataDownloadProgressControl.Port = port;
            this.dataDownloadProgressControl.SelectIndividualFiles = selectIndividualFiles;

            // resize the window size to fit the data download progress bar since no file selection UI is shown
            if (selectIndividualFiles == false)
            {
                // Without file selection the form is cut to 140 pixels high and keeps its width;
                // VisibleChanged sets the height to 160 when the form is shown again.
                Size thisSize = Size;
                this.Size = new Size(thisSize.Width, 140);
            }

            // set the timer - interval 1-second - periodic update function to monitor data downloading status  
            this._timer = new System.Timers.Timer(1000);
            _timer.Elapsed +=new ElapsedEventHandler(_timer_Elapsed);
            this._timer.AutoReset = true;
            this._timer.Enabled = true; 
        }

        #endregion

        #region methods

        public static bool CheckForRecorder(BasePort port, ref bool mCommands)
        {
            string errMsg = string.Empty;

            // A closed port and a failed CheckRecorder both show an error and return false.
            // mCommands is passed through to CheckRecorder by reference, and errMsg carries its
            // message.
            if (port.IsOpen())
            {
                AdcpCommunicator communicator = new AdcpCommunicator(port);
                if (communicator.CheckRecorder(ref errMsg, ref mCommands) == false)
                {
                    MessageBoxEx.Error(errMsg, null);
                    return false;
                }
            }
            else
            {
                MessageBoxEx.Error(CommonStrings.Err_PleaseOpenComPortFirst, null);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Timer function. Periodically check if RecoveryComplete is flaged or not. When RecoveryComplete
        /// flag is set, it means the data downloading process is complete. It will automatically Close this 
        /// form.
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The event handler</param>
        private void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // This runs on a thread-pool thread because the timer is a System.Timers.Timer, which
            // is why the close below goes through BeginInvoke instead of calling Close directly.
            Boolean result = this.dataDownloadProgressControl.RecoveryComplete;
            if (result == true)
            {
                // stop the timer
                this._timer.Enabled = false;
                // mark the DialogResult based on whether user has canceled or not
                this.DialogResult = (this.dataDownloadProgressControl.UserCanceled ? System.Windows.Forms.DialogResult.Cancel : System.Windows.Forms.DialogResult.OK);
                // close this form
                if (this.components != null)
                    this.BeginInvoke(new EventHandler(delegate { this.Close(); }));
            }
        }

        private void DataDownloadDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Detaching the handler stops later ticks from reaching the form while it closes.
            // Removing it with a new delegate works because delegates with the same target and
            // method compare equal.
            this._timer.Elapsed -= new ElapsedEventHandler(_timer_Elapsed);
        }

        void DataDownloadDialog_VisibleChanged(object sender, EventArgs e)
        {
            // resize the window when it is shown again
            // window still shows empty file selection UI panel when the 'SelectIndividualFiles' is set to false ; 
            // window size reset - due to *bug* from winform (20090219)
            if (this.Visible && dataDownloadProgressControl.SelectIndividualFiles == false)
            {
                Size thisSize = Size;
                this.Size = new Size(thisSize.Width, 160);
            }
        }

        /// <summary>
        /// set the text of the controls based on localization
        /// </summary>
        private void LocalizeControl()
        {
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this subscribes FormClosing and VisibleChanged to their handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dataDownloadProgressControl = new DataDownloadProgressControl();
            this.SuspendLayout();
            // 
            // dataDownloadProgressControl
            // 
            this.dataDownloadProgressControl.AutoSize = true;
            this.dataDownloadProgressControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.dataDownloadProgressControl.BackColor = System.Drawing.Color.White;
            this.dataDownloadProgressControl.Location = new System.Drawing.Point(0, 0);
            this.dataDownloadProgressControl.MinimumSize = new System.Drawing.Size(510, 402);
            this.dataDownloadProgressControl.Name = "dataDownloadProgressControl";
            this.dataDownloadProgressControl.Port = null;
            this.dataDownloadProgressControl.SelectIndividualFiles = true;
            this.dataDownloadProgressControl.Size = new System.Drawing.Size(510, 402);
            this.dataDownloadProgressControl.TabIndex = 0;
            // 
            // DataDownloadDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(510, 422);
            this.ControlBox = false;
            this.Controls.Add(this.dataDownloadProgressControl);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DataDownloadDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Download Data";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DataDownloadDialog_FormClosing);
            this.VisibleChanged += new System.EventHandler(this.DataDownloadDialog_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
