namespace BELTAVEL.AdvancedControls.Controls
{
    partial class WorkingFolderControl
    {
        private System.ComponentModel.IContainer components = null;
        private BELTAVEL.Controls.Common.HighlightButton buttonBrowse;
        private BELTAVEL.Controls.Common.TextBoxWithBorder textBoxWorkingFolder;
        private System.Windows.Forms.Label labelWorkingFolder;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.labelWorkingFolder = new System.Windows.Forms.Label();
            this.buttonBrowse = new BELTAVEL.Controls.Common.HighlightButton();
            this.textBoxWorkingFolder = new BELTAVEL.Controls.Common.TextBoxWithBorder();
            this.SuspendLayout();
            // 
            // labelWorkingFolder
            // 
            this.labelWorkingFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelWorkingFolder.AutoSize = true;
            this.labelWorkingFolder.BackColor = System.Drawing.Color.Transparent;
            this.labelWorkingFolder.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelWorkingFolder.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(113)))), ((int)(((byte)(143)))), ((int)(((byte)(64)))));
            this.labelWorkingFolder.Location = new System.Drawing.Point(3, 3);
            this.labelWorkingFolder.Name = "labelWorkingFolder";
            this.labelWorkingFolder.Size = new System.Drawing.Size(167, 29);
            this.labelWorkingFolder.TabIndex = 35;
            this.labelWorkingFolder.Text = "Working Folder";
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBrowse.BackColor = System.Drawing.Color.Transparent;
            this.buttonBrowse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonBrowse.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.buttonBrowse.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(91)))), ((int)(((byte)(191)))));
            this.buttonBrowse.HighlightColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(57)))), ((int)(((byte)(85)))));
            this.buttonBrowse.HighlightTextColor = System.Drawing.Color.White;
            this.buttonBrowse.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonBrowse.Location = new System.Drawing.Point(273, 26);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(102, 31);
            this.buttonBrowse.TabIndex = 37;
            this.buttonBrowse.Text = "Change";
            this.buttonBrowse.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonBrowse.UseVisualStyleBackColor = false;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // textBoxWorkingFolder
            // 
            this.textBoxWorkingFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxWorkingFolder.BackColor = System.Drawing.Color.White;
            this.textBoxWorkingFolder.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(118)))), ((int)(((byte)(192)))));
            this.textBoxWorkingFolder.Location = new System.Drawing.Point(8, 35);
            this.textBoxWorkingFolder.Name = "textBoxWorkingFolder";
            this.textBoxWorkingFolder.ReadOnly = true;
            this.textBoxWorkingFolder.Size = new System.Drawing.Size(259, 22);
            this.textBoxWorkingFolder.TabIndex = 36;
            // 
            // WorkingFolderControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.buttonBrowse);
            this.Controls.Add(this.textBoxWorkingFolder);
            this.Controls.Add(this.labelWorkingFolder);
            this.Name = "WorkingFolderControl";
            this.Size = new System.Drawing.Size(378, 60);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
