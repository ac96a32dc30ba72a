namespace BELTAVEL.AdvancedControls.Controls
{
    partial class RecorderFileControl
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
            this.checkBox = new System.Windows.Forms.CheckBox();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.labelFileSize = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // checkBox
            // 
            this.checkBox.AutoSize = true;
            this.checkBox.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.checkBox.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.checkBox.Location = new System.Drawing.Point(0, 0);
            this.checkBox.Name = "checkBox";
            this.checkBox.Size = new System.Drawing.Size(68, 20);
            this.checkBox.TabIndex = 0;
            this.checkBox.Text = "file name";
            this.checkBox.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkBox.UseVisualStyleBackColor = true;
            this.checkBox.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.BackColor = System.Drawing.Color.LightSteelBlue;
            this.progressBar.Location = new System.Drawing.Point(232, 4);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(168, 12);
            this.progressBar.TabIndex = 1;
            // 
            // labelFileSize
            // 
            this.labelFileSize.BackColor = System.Drawing.Color.Transparent;
            this.labelFileSize.Location = new System.Drawing.Point(116, 3);
            this.labelFileSize.Name = "labelFileSize";
            this.labelFileSize.Size = new System.Drawing.Size(110, 13);
            this.labelFileSize.TabIndex = 2;
            this.labelFileSize.Text = "(size)";
            this.labelFileSize.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // RecorderFileControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.labelFileSize);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.checkBox);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "RecorderFileControl";
            this.Size = new System.Drawing.Size(401, 20);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public System.Windows.Forms.CheckBox checkBox;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label labelFileSize;
    }
}
