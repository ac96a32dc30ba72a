using System;

namespace BELTAVEL.AdvancedControls.Controls
{
    public class FirmwareUpdateForm : System.Windows.Forms.Form
    {
        #region Component Designer generated code

        #region Private Methods

        private void InitializeComponent()
        {
            panel1 = new System.Windows.Forms.Panel();
            firmwareUpdateControl1 = new BELTAVEL.AdvancedControls.Controls.FirmwareUpdateControl();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            panel1.BackColor = System.Drawing.Color.FromArgb(0, 118, 192);
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(407, 3);
            panel1.TabIndex = 23;
            // 
            // firmwareUpdateControl1
            // 
            firmwareUpdateControl1.BackColor = System.Drawing.Color.White;
            firmwareUpdateControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            firmwareUpdateControl1.Location = new System.Drawing.Point(0, 0);
            firmwareUpdateControl1.Name = "firmwareUpdateControl1";
            firmwareUpdateControl1.Size = new System.Drawing.Size(408, 173);
            firmwareUpdateControl1.TabIndex = 0;
            // 
            // FirmwareUpdateForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.Control;
            ClientSize = new System.Drawing.Size(408, 173);
            ControlBox = false;
            Controls.Add(panel1);
            Controls.Add(firmwareUpdateControl1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FirmwareUpdateForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Firmware Update";
            Shown += FirmwareUpdateForm_Shown;
            ResumeLayout(false);
        }
        #endregion
        #endregion

        #region Component Designer generated fields

        private System.ComponentModel.IContainer components;
        private FirmwareUpdateControl firmwareUpdateControl1;
        private System.Windows.Forms.Panel panel1;

        #endregion

        #region Constructor/Destructor

        public FirmwareUpdateForm(string fileName, BELTAVEL.Communications.BasePort port, Action<bool> setSilent, bool baudChange, bool inBootloader)
        {
            InitializeComponent();
            _fileName = fileName;
            _port = port;
            _setSilent = setSilent;
            _baudChange = baudChange;
            _inBootloader = inBootloader;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion // End Constructor/Destructor

        #region Public Properties

        public bool IsSuccessful
        {
            get { return firmwareUpdateControl1.IsSuccessful; }
        }

        #endregion

        #region Private Methods
        private string _fileName;

        private BELTAVEL.Communications.BasePort _port;

        private Action<bool> _setSilent;

        private bool _baudChange;

        private bool _inBootloader;

        private void FirmwareUpdateForm_Shown(object sender, EventArgs e)
        {
            firmwareUpdateControl1.StartFirmwareUpdate(_fileName, _port, _setSilent, _baudChange, _inBootloader);
        }

        #endregion
    }
}
