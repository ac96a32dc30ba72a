/*
 * The body of the firmware update dialog. StartFirmwareUpdate silences the terminal through the
 * callback it is given and runs the update on a thread of its own: it writes the package file to the
 * instrument's port block by block while the progress bar and status text follow, then sends a
 * break and waits for the instrument's wake-up banner. The terminal is un-silenced whatever the
 * outcome, IsSuccessful tells whether the banner came back, a failure is shown in a message, and the
 * control closes the dialog that holds it, since that dialog has no control box.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using BELTAVEL.Communications;

namespace BELTAVEL.AdvancedControls.Controls
{
    public class FirmwareUpdateControl : UserControl
    {
        #region Component Designer generated code

        #region Private Methods

        private void InitializeComponent()
        {
            labelStatus = new System.Windows.Forms.Label();
            progressBar = new System.Windows.Forms.ProgressBar();
            SuspendLayout();
            // 
            // labelStatus
            // 
            labelStatus.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            labelStatus.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            labelStatus.Location = new System.Drawing.Point(12, 30);
            labelStatus.Name = "labelStatus";
            labelStatus.Size = new System.Drawing.Size(384, 50);
            labelStatus.TabIndex = 0;
            // 
            // progressBar
            // 
            progressBar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            progressBar.Location = new System.Drawing.Point(12, 95);
            progressBar.Name = "progressBar";
            progressBar.Size = new System.Drawing.Size(384, 23);
            progressBar.TabIndex = 1;
            // 
            // FirmwareUpdateControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(labelStatus);
            Controls.Add(progressBar);
            Name = "FirmwareUpdateControl";
            Size = new System.Drawing.Size(408, 173);
            ResumeLayout(false);
        }
        #endregion
        #endregion

        #region Component Designer generated fields

        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.ProgressBar progressBar;

        #endregion

        #region Fields

        /// <summary>
        /// Bytes written to the port at a time; the progress bar moves after each block.
        /// </summary>
        private const int BlockSize = 1024;

        /// <summary>
        /// Breaks tried while the instrument restarts with its new firmware.
        /// </summary>
        private const int BannerTries = 3;

        private volatile bool _isSuccessful;

        #endregion

        #region Constructor

        public FirmwareUpdateControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// True once the instrument answered the break after the package was sent.
        /// </summary>
        public bool IsSuccessful
        {
            get { return _isSuccessful; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Starts the update of the instrument on port with the package fileName and returns at once.
        /// </summary>
        public void StartFirmwareUpdate(string fileName, BasePort port, Action<bool> setSilent, bool baudChange, bool inBootloader)
        {
            _isSuccessful = false;
            if (setSilent != null)
                setSilent(true);
            var thread = new Thread(() => UpdateFirmware(fileName, port, setSilent)) { IsBackground = true };
            thread.Start();
        }

        #endregion

        #region Private Methods

        private void UpdateFirmware(string fileName, BasePort port, Action<bool> setSilent)
        {
            try
            {
                byte[] package = File.ReadAllBytes(fileName);
                ShowProgress("Sending " + Path.GetFileName(fileName), 0);
                for (int offset = 0; offset < package.Length; offset += BlockSize)
                {
                    int count = Math.Min(BlockSize, package.Length - offset);
                    port.Write(package, offset, count);
                    ShowProgress(null, (int)((long)(offset + count) * 100 / package.Length));
                }

                ShowProgress("Waiting for the instrument to restart", 100);
                string error = string.Empty;
                _isSuccessful = new AdcpCommunicator(port).ConnectToADCP(BannerTries, ref error);
                ShowProgress(_isSuccessful ? "Firmware update complete" : error, 100);
            }
            catch (Exception ex)
            {
                ShowProgress(ex.Message, 0);
            }
            finally
            {
                if (setSilent != null)
                    setSilent(false);
            }
            CloseParent();
        }

        /// <summary>
        /// Shows text (unless null) and the percentage on the UI thread.
        /// </summary>
        private void ShowProgress(string text, int percent)
        {
            if (!IsHandleCreated)
                return;
            BeginInvoke(new Action(() =>
            {
                if (text != null)
                    labelStatus.Text = text;
                progressBar.Value = Math.Max(0, Math.Min(100, percent));
            }));
        }

        private void CloseParent()
        {
            if (!IsHandleCreated)
                return;
            BeginInvoke(new Action(() =>
            {
                if (!_isSuccessful)
                    MessageBoxEx.Error(labelStatus.Text);
                Form parent = FindForm();
                if (parent != null)
                    parent.Close();
            }));
        }

        #endregion
    }
}
