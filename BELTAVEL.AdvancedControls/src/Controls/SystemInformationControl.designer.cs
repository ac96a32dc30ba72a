namespace BELTAVEL.AdvancedControls.Controls
{
    partial class SystemInformationControl
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.PictureBox pictureBoxAdcp;
        private System.Windows.Forms.Label labelSystemType;
        private System.Windows.Forms.Label labelNumberOfBeams;
        private System.Windows.Forms.Label labelDescSerialNumber;
        private System.Windows.Forms.Label labelSerialNumber;
        private System.Windows.Forms.Label labelDescFrequency;
        private System.Windows.Forms.Label labelDescBeamAngle;
        private System.Windows.Forms.Label labelDescFirmVersion;
        private System.Windows.Forms.Label labelFrequency;
        private System.Windows.Forms.Label labelBeamAngle;
        private System.Windows.Forms.Label labelFirmwareVersion;
        private System.Windows.Forms.LinkLabel linkLabel;
        private System.Windows.Forms.Label labelDescFirmUpdate;
        private System.Windows.Forms.Label labelInfo;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Component Designer generated code.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel = new System.Windows.Forms.Panel();
            this.labelInfo = new System.Windows.Forms.Label();
            this.linkLabel = new System.Windows.Forms.LinkLabel();
            this.labelDescFirmUpdate = new System.Windows.Forms.Label();
            this.labelFirmwareVersion = new System.Windows.Forms.Label();
            this.labelBeamAngle = new System.Windows.Forms.Label();
            this.labelFrequency = new System.Windows.Forms.Label();
            this.labelSerialNumber = new System.Windows.Forms.Label();
            this.labelDescFirmVersion = new System.Windows.Forms.Label();
            this.labelDescBeamAngle = new System.Windows.Forms.Label();
            this.labelDescFrequency = new System.Windows.Forms.Label();
            this.labelDescSerialNumber = new System.Windows.Forms.Label();
            this.labelNumberOfBeams = new System.Windows.Forms.Label();
            this.labelSystemType = new System.Windows.Forms.Label();
            this.pictureBoxAdcp = new System.Windows.Forms.PictureBox();
            this.panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAdcp)).BeginInit();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.BackColor = System.Drawing.Color.Transparent;
            this.panel.Controls.Add(this.labelInfo);
            this.panel.Controls.Add(this.linkLabel);
            this.panel.Controls.Add(this.labelDescFirmUpdate);
            this.panel.Controls.Add(this.labelFirmwareVersion);
            this.panel.Controls.Add(this.labelBeamAngle);
            this.panel.Controls.Add(this.labelFrequency);
            this.panel.Controls.Add(this.labelSerialNumber);
            this.panel.Controls.Add(this.labelDescFirmVersion);
            this.panel.Controls.Add(this.labelDescBeamAngle);
            this.panel.Controls.Add(this.labelDescFrequency);
            this.panel.Controls.Add(this.labelDescSerialNumber);
            this.panel.Controls.Add(this.labelNumberOfBeams);
            this.panel.Controls.Add(this.labelSystemType);
            this.panel.Controls.Add(this.pictureBoxAdcp);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Margin = new System.Windows.Forms.Padding(0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(400, 138);
            this.panel.TabIndex = 1;
            // 
            // labelInfo
            // 
            this.labelInfo.AutoSize = true;
            this.labelInfo.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelInfo.ForeColor = System.Drawing.Color.White;
            this.labelInfo.Location = new System.Drawing.Point(116, 119);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(128, 13);
            this.labelInfo.TabIndex = 31;
            this.labelInfo.Text = "Please turn on wireless ";
            // 
            // linkLabel
            // 
            this.linkLabel.AutoSize = true;
            this.linkLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.linkLabel.ForeColor = System.Drawing.Color.White;
            this.linkLabel.LinkColor = System.Drawing.Color.Yellow;
            this.linkLabel.Location = new System.Drawing.Point(116, 119);
            this.linkLabel.Name = "linkLabel";
            this.linkLabel.Size = new System.Drawing.Size(0, 13);
            this.linkLabel.TabIndex = 30;
            this.linkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // labelDescFirmUpdate
            // 
            this.labelDescFirmUpdate.AutoSize = true;
            this.labelDescFirmUpdate.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelDescFirmUpdate.ForeColor = System.Drawing.Color.White;
            this.labelDescFirmUpdate.Location = new System.Drawing.Point(6, 119);
            this.labelDescFirmUpdate.Name = "labelDescFirmUpdate";
            this.labelDescFirmUpdate.Size = new System.Drawing.Size(94, 13);
            this.labelDescFirmUpdate.TabIndex = 29;
            this.labelDescFirmUpdate.Text = "Firmware update";
            // 
            // labelFirmwareVersion
            // 
            this.labelFirmwareVersion.AutoSize = true;
            this.labelFirmwareVersion.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelFirmwareVersion.ForeColor = System.Drawing.Color.White;
            this.labelFirmwareVersion.Location = new System.Drawing.Point(116, 97);
            this.labelFirmwareVersion.Name = "labelFirmwareVersion";
            this.labelFirmwareVersion.Size = new System.Drawing.Size(11, 13);
            this.labelFirmwareVersion.TabIndex = 28;
            this.labelFirmwareVersion.Text = "-";
            // 
            // labelBeamAngle
            // 
            this.labelBeamAngle.AutoSize = true;
            this.labelBeamAngle.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelBeamAngle.ForeColor = System.Drawing.Color.White;
            this.labelBeamAngle.Location = new System.Drawing.Point(116, 77);
            this.labelBeamAngle.Name = "labelBeamAngle";
            this.labelBeamAngle.Size = new System.Drawing.Size(11, 13);
            this.labelBeamAngle.TabIndex = 28;
            this.labelBeamAngle.Text = "-";
            // 
            // labelFrequency
            // 
            this.labelFrequency.AutoSize = true;
            this.labelFrequency.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelFrequency.ForeColor = System.Drawing.Color.White;
            this.labelFrequency.Location = new System.Drawing.Point(116, 57);
            this.labelFrequency.Name = "labelFrequency";
            this.labelFrequency.Size = new System.Drawing.Size(11, 13);
            this.labelFrequency.TabIndex = 28;
            this.labelFrequency.Text = "-";
            // 
            // labelSerialNumber
            // 
            this.labelSerialNumber.AutoSize = true;
            this.labelSerialNumber.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelSerialNumber.ForeColor = System.Drawing.Color.White;
            this.labelSerialNumber.Location = new System.Drawing.Point(116, 37);
            this.labelSerialNumber.Name = "labelSerialNumber";
            this.labelSerialNumber.Size = new System.Drawing.Size(11, 13);
            this.labelSerialNumber.TabIndex = 28;
            this.labelSerialNumber.Text = "-";
            // 
            // labelDescFirmVersion
            // 
            this.labelDescFirmVersion.AutoSize = true;
            this.labelDescFirmVersion.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelDescFirmVersion.ForeColor = System.Drawing.Color.White;
            this.labelDescFirmVersion.Location = new System.Drawing.Point(6, 97);
            this.labelDescFirmVersion.Name = "labelDescFirmVersion";
            this.labelDescFirmVersion.Size = new System.Drawing.Size(94, 13);
            this.labelDescFirmVersion.TabIndex = 27;
            this.labelDescFirmVersion.Text = "Firmware version";
            // 
            // labelDescBeamAngle
            // 
            this.labelDescBeamAngle.AutoSize = true;
            this.labelDescBeamAngle.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelDescBeamAngle.ForeColor = System.Drawing.Color.White;
            this.labelDescBeamAngle.Location = new System.Drawing.Point(6, 77);
            this.labelDescBeamAngle.Name = "labelDescBeamAngle";
            this.labelDescBeamAngle.Size = new System.Drawing.Size(67, 13);
            this.labelDescBeamAngle.TabIndex = 27;
            this.labelDescBeamAngle.Text = "Beam angle";
            // 
            // labelDescFrequency
            // 
            this.labelDescFrequency.AutoSize = true;
            this.labelDescFrequency.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelDescFrequency.ForeColor = System.Drawing.Color.White;
            this.labelDescFrequency.Location = new System.Drawing.Point(6, 57);
            this.labelDescFrequency.Name = "labelDescFrequency";
            this.labelDescFrequency.Size = new System.Drawing.Size(60, 13);
            this.labelDescFrequency.TabIndex = 27;
            this.labelDescFrequency.Text = "Frequency";
            // 
            // labelDescSerialNumber
            // 
            this.labelDescSerialNumber.AutoSize = true;
            this.labelDescSerialNumber.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelDescSerialNumber.ForeColor = System.Drawing.Color.White;
            this.labelDescSerialNumber.Location = new System.Drawing.Point(6, 37);
            this.labelDescSerialNumber.Name = "labelDescSerialNumber";
            this.labelDescSerialNumber.Size = new System.Drawing.Size(45, 13);
            this.labelDescSerialNumber.TabIndex = 27;
            this.labelDescSerialNumber.Text = "Serial #";
            // 
            // labelNumberOfBeams
            // 
            this.labelNumberOfBeams.AutoSize = true;
            this.labelNumberOfBeams.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelNumberOfBeams.ForeColor = System.Drawing.Color.White;
            this.labelNumberOfBeams.Location = new System.Drawing.Point(180, 15);
            this.labelNumberOfBeams.Name = "labelNumberOfBeams";
            this.labelNumberOfBeams.Size = new System.Drawing.Size(64, 13);
            this.labelNumberOfBeams.TabIndex = 2;
            this.labelNumberOfBeams.Text = "# of beams";
            // 
            // labelSystemType
            // 
            this.labelSystemType.AutoSize = true;
            this.labelSystemType.Font = new System.Drawing.Font("Arial Unicode MS", 18F);
            this.labelSystemType.ForeColor = System.Drawing.Color.White;
            this.labelSystemType.Location = new System.Drawing.Point(3, 3);
            this.labelSystemType.Name = "labelSystemType";
            this.labelSystemType.Size = new System.Drawing.Size(139, 29);
            this.labelSystemType.TabIndex = 2;
            this.labelSystemType.Text = "System Type";
            // 
            // pictureBoxAdcp
            // 
            this.pictureBoxAdcp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxAdcp.Location = new System.Drawing.Point(263, 7);
            this.pictureBoxAdcp.Name = "pictureBoxAdcp";
            this.pictureBoxAdcp.Size = new System.Drawing.Size(134, 125);
            this.pictureBoxAdcp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxAdcp.TabIndex = 0;
            this.pictureBoxAdcp.TabStop = false;
            // 
            // SystemInformationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.OliveDrab;
            this.Controls.Add(this.panel);
            this.DoubleBuffered = true;
            this.Name = "SystemInformationControl";
            this.Size = new System.Drawing.Size(400, 138);
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAdcp)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
