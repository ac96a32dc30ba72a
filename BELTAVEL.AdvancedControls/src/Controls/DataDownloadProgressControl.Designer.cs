namespace BELTAVEL.AdvancedControls.Controls
{
    partial class DataDownloadProgressControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonSelectAll = new System.Windows.Forms.Button();
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelTotalSize = new System.Windows.Forms.Label();
            this.buttonGetInfo = new System.Windows.Forms.Button();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.panel = new System.Windows.Forms.Panel();
            this.labelTotalFileSizeInBytes = new System.Windows.Forms.Label();
            this.labelBytes = new System.Windows.Forms.Label();
            this.progressBarMemory = new System.Windows.Forms.ProgressBar();
            this.label2 = new System.Windows.Forms.Label();
            this.panelSelectFiles = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelDownloadLocation = new System.Windows.Forms.Label();
            this.buttonDownload = new System.Windows.Forms.Button();
            this.textBox_downloadFolder = new System.Windows.Forms.TextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.labelPerc = new System.Windows.Forms.Label();
            this.progressBarOverall = new System.Windows.Forms.ProgressBar();
            this.labelOverallProgress = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panel.SuspendLayout();
            this.panelSelectFiles.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonSelectAll
            // 
            this.buttonSelectAll.BackColor = System.Drawing.Color.FromArgb(0, 118, 192);
            this.buttonSelectAll.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.buttonSelectAll.ForeColor = System.Drawing.Color.White;
            this.buttonSelectAll.Location = new System.Drawing.Point(3, 258);
            this.buttonSelectAll.Name = "buttonSelectAll";
            this.buttonSelectAll.Size = new System.Drawing.Size(125, 25);
            this.buttonSelectAll.TabIndex = 10;
            this.buttonSelectAll.Text = "Select All/None";
            this.buttonSelectAll.UseVisualStyleBackColor = false;
            this.buttonSelectAll.Click += new System.EventHandler(this.buttonSelectAll_Click);
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            this.labelTitle.ForeColor = System.Drawing.Color.FromArgb(113, 143, 64);
            this.labelTitle.Location = new System.Drawing.Point(3, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(239, 25);
            this.labelTitle.TabIndex = 11;
            this.labelTitle.Text = "Select files to download";
            // 
            // labelTotalSize
            // 
            this.labelTotalSize.AutoSize = true;
            this.labelTotalSize.Location = new System.Drawing.Point(296, 265);
            this.labelTotalSize.Name = "labelTotalSize";
            this.labelTotalSize.Size = new System.Drawing.Size(54, 13);
            this.labelTotalSize.TabIndex = 15;
            this.labelTotalSize.Text = "Total Size";
            // 
            // buttonGetInfo
            // 
            this.buttonGetInfo.BackColor = System.Drawing.Color.FromArgb(0, 118, 192);
            this.buttonGetInfo.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.buttonGetInfo.ForeColor = System.Drawing.Color.White;
            this.buttonGetInfo.Location = new System.Drawing.Point(404, 2);
            this.buttonGetInfo.Name = "buttonGetInfo";
            this.buttonGetInfo.Size = new System.Drawing.Size(100, 25);
            this.buttonGetInfo.TabIndex = 16;
            this.buttonGetInfo.Text = "Get Info";
            this.buttonGetInfo.UseVisualStyleBackColor = false;
            this.buttonGetInfo.Visible = false;
            this.buttonGetInfo.Click += new System.EventHandler(this.buttonGetInfo_Click);
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel.AutoSize = true;
            this.tableLayoutPanel.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.Padding = new System.Windows.Forms.Padding(3);
            this.tableLayoutPanel.Size = new System.Drawing.Size(495, 222);
            this.tableLayoutPanel.TabIndex = 18;
            // 
            // panel
            // 
            this.panel.AutoScroll = true;
            this.panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel.Controls.Add(this.tableLayoutPanel);
            this.panel.Location = new System.Drawing.Point(3, 29);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(501, 223);
            this.panel.TabIndex = 19;
            // 
            // labelTotalFileSizeInBytes
            // 
            this.labelTotalFileSizeInBytes.Location = new System.Drawing.Point(360, 265);
            this.labelTotalFileSizeInBytes.Name = "labelTotalFileSizeInBytes";
            this.labelTotalFileSizeInBytes.Size = new System.Drawing.Size(100, 13);
            this.labelTotalFileSizeInBytes.TabIndex = 20;
            this.labelTotalFileSizeInBytes.Text = "0";
            this.labelTotalFileSizeInBytes.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelBytes
            // 
            this.labelBytes.AutoSize = true;
            this.labelBytes.Location = new System.Drawing.Point(465, 265);
            this.labelBytes.Name = "labelBytes";
            this.labelBytes.Size = new System.Drawing.Size(32, 13);
            this.labelBytes.TabIndex = 20;
            this.labelBytes.Text = "bytes";
            // 
            // progressBarMemory
            // 
            this.progressBarMemory.BackColor = System.Drawing.Color.SteelBlue;
            this.progressBarMemory.ForeColor = System.Drawing.Color.DarkRed;
            this.progressBarMemory.Location = new System.Drawing.Point(4, 52);
            this.progressBarMemory.Name = "progressBarMemory";
            this.progressBarMemory.RightToLeftLayout = true;
            this.progressBarMemory.Size = new System.Drawing.Size(222, 10);
            this.progressBarMemory.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBarMemory.TabIndex = 21;
            this.progressBarMemory.Value = 40;
            this.progressBarMemory.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(167, 13);
            this.label2.TabIndex = 22;
            this.label2.Text = "Memory - Total ABC (Used DEF%)";
            this.label2.Visible = false;
            // 
            // panelSelectFiles
            // 
            this.panelSelectFiles.AutoSize = true;
            this.panelSelectFiles.Controls.Add(this.labelTitle);
            this.panelSelectFiles.Controls.Add(this.buttonSelectAll);
            this.panelSelectFiles.Controls.Add(this.labelTotalSize);
            this.panelSelectFiles.Controls.Add(this.buttonGetInfo);
            this.panelSelectFiles.Controls.Add(this.labelBytes);
            this.panelSelectFiles.Controls.Add(this.panel);
            this.panelSelectFiles.Controls.Add(this.labelTotalFileSizeInBytes);
            this.panelSelectFiles.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSelectFiles.Location = new System.Drawing.Point(0, 0);
            this.panelSelectFiles.Name = "panelSelectFiles";
            this.panelSelectFiles.Size = new System.Drawing.Size(510, 286);
            this.panelSelectFiles.TabIndex = 24;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.labelDownloadLocation);
            this.panel2.Controls.Add(this.buttonDownload);
            this.panel2.Controls.Add(this.textBox_downloadFolder);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 286);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(510, 49);
            this.panel2.TabIndex = 25;
            // 
            // labelDownloadLocation
            // 
            this.labelDownloadLocation.AutoSize = true;
            this.labelDownloadLocation.Location = new System.Drawing.Point(3, 3);
            this.labelDownloadLocation.Name = "labelDownloadLocation";
            this.labelDownloadLocation.Size = new System.Drawing.Size(269, 13);
            this.labelDownloadLocation.TabIndex = 18;
            this.labelDownloadLocation.Text = "Downloaded files will be saved to the following location:";
            // 
            // buttonDownload
            // 
            this.buttonDownload.BackColor = System.Drawing.Color.FromArgb(0, 118, 192);
            this.buttonDownload.Font = new System.Drawing.Font("Segoe UI", 14.25F);
            this.buttonDownload.ForeColor = System.Drawing.Color.White;
            this.buttonDownload.Location = new System.Drawing.Point(307, 3);
            this.buttonDownload.Name = "buttonDownload";
            this.buttonDownload.Size = new System.Drawing.Size(197, 40);
            this.buttonDownload.TabIndex = 17;
            this.buttonDownload.Text = "Download";
            this.buttonDownload.UseVisualStyleBackColor = false;
            this.buttonDownload.Click += new System.EventHandler(this.buttonDownload_Click);
            // 
            // textBox_downloadFolder
            // 
            this.textBox_downloadFolder.BackColor = System.Drawing.SystemColors.Window;
            this.textBox_downloadFolder.Enabled = false;
            this.textBox_downloadFolder.Location = new System.Drawing.Point(3, 19);
            this.textBox_downloadFolder.Multiline = true;
            this.textBox_downloadFolder.Name = "textBox_downloadFolder";
            this.textBox_downloadFolder.Size = new System.Drawing.Size(291, 20);
            this.textBox_downloadFolder.TabIndex = 16;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.Controls.Add(this.labelPerc);
            this.panel3.Controls.Add(this.progressBarOverall);
            this.panel3.Controls.Add(this.labelOverallProgress);
            this.panel3.Controls.Add(this.buttonCancel);
            this.panel3.Controls.Add(this.progressBarMemory);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 335);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(510, 67);
            this.panel3.TabIndex = 25;
            // 
            // labelPerc
            // 
            this.labelPerc.Location = new System.Drawing.Point(92, 0);
            this.labelPerc.Name = "labelPerc";
            this.labelPerc.Size = new System.Drawing.Size(100, 13);
            this.labelPerc.TabIndex = 23;
            this.labelPerc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // progressBarOverall
            // 
            this.progressBarOverall.Location = new System.Drawing.Point(3, 16);
            this.progressBarOverall.Name = "progressBarOverall";
            this.progressBarOverall.Size = new System.Drawing.Size(498, 15);
            this.progressBarOverall.Step = 1;
            this.progressBarOverall.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBarOverall.TabIndex = 17;
            // 
            // labelOverallProgress
            // 
            this.labelOverallProgress.AutoSize = true;
            this.labelOverallProgress.Location = new System.Drawing.Point(3, 0);
            this.labelOverallProgress.Name = "labelOverallProgress";
            this.labelOverallProgress.Size = new System.Drawing.Size(83, 13);
            this.labelOverallProgress.TabIndex = 16;
            this.labelOverallProgress.Text = "Overall progress";
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = System.Drawing.Color.FromArgb(0, 118, 192);
            this.buttonCancel.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.buttonCancel.ForeColor = System.Drawing.Color.White;
            this.buttonCancel.Location = new System.Drawing.Point(404, 37);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(100, 25);
            this.buttonCancel.TabIndex = 15;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // DataDownloadProgressControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panelSelectFiles);
            this.MinimumSize = new System.Drawing.Size(510, 40);
            this.Name = "DataDownloadProgressControl";
            this.Size = new System.Drawing.Size(510, 402);
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.panelSelectFiles.ResumeLayout(false);
            this.panelSelectFiles.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button buttonSelectAll;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label labelTotalSize;
        private System.Windows.Forms.Button buttonGetInfo;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.Label labelTotalFileSizeInBytes;
        private System.Windows.Forms.Label labelBytes;
        private System.Windows.Forms.ProgressBar progressBarMemory;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panelSelectFiles;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label labelDownloadLocation;
        private System.Windows.Forms.Button buttonDownload;
        private System.Windows.Forms.TextBox textBox_downloadFolder;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ProgressBar progressBarOverall;
        private System.Windows.Forms.Label labelOverallProgress;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelPerc;
    }
}
