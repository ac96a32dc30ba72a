namespace GalviTix.Controls
{
    partial class DataDisplayForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.ensembleDisplayControl = new EnsembleDisplayControl();
            this.labelStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ensembleDisplayControl
            // 
            this.ensembleDisplayControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ensembleDisplayControl.Name = "ensembleDisplayControl";
            this.ensembleDisplayControl.TabIndex = 0;
            // 
            // labelStatus
            // 
            this.labelStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(118)))), ((int)(((byte)(192)))));
            this.labelStatus.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelStatus.ForeColor = System.Drawing.Color.White;
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Padding = new System.Windows.Forms.Padding(4);
            this.labelStatus.Size = new System.Drawing.Size(943, 24);
            this.labelStatus.TabIndex = 1;
            // 
            // DataDisplayForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(943, 686);
            this.Controls.Add(this.ensembleDisplayControl);
            this.Controls.Add(this.labelStatus);
            this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.Document;
            this.Name = "DataDisplayForm";
            this.Text = "DataDisplayForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DataDisplayForm_FormClosing);
            this.ResumeLayout(false);
        }

        #endregion

        private EnsembleDisplayControl ensembleDisplayControl;
        private System.Windows.Forms.Label labelStatus;
    }
}
