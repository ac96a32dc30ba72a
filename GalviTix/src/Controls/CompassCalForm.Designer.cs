namespace GalviTix.Controls
{
    partial class CompassCalForm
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
            this.compassCalibrationWizard = new GalviTix.PNIPrimeCompass.Controls.CompassCalibrationWizard();
            this.SuspendLayout();
            // 
            // compassCalibrationWizard
            // 
            this.compassCalibrationWizard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.compassCalibrationWizard.Location = new System.Drawing.Point(0, 0);
            this.compassCalibrationWizard.Name = "compassCalibrationWizard";
            this.compassCalibrationWizard.Size = new System.Drawing.Size(1049, 583);
            this.compassCalibrationWizard.TabIndex = 0;
            // 
            // CompassCalForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1049, 583);
            this.Controls.Add(this.compassCalibrationWizard);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CompassCalForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Compass Calibration";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CompassCalForm_FormClosing);
            this.ResumeLayout(false);
        }

        #endregion

        private GalviTix.PNIPrimeCompass.Controls.CompassCalibrationWizard compassCalibrationWizard;
    }
}
