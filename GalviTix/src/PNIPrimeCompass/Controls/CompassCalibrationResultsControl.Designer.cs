namespace GalviTix.PNIPrimeCompass.Controls
{
    partial class CompassCalibrationResultsControl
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            buttonSave = new System.Windows.Forms.Button();
            buttonFactoryDefault = new System.Windows.Forms.Button();
            buttonRecalibrate = new System.Windows.Forms.Button();
            buttonAbort = new System.Windows.Forms.Button();
            resultsControl = new ResultsControl();
            this.SuspendLayout();
            //
            // buttonSave
            //
            buttonSave.BackColor = System.Drawing.Color.FromArgb(0, 118, 192);
            buttonSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            buttonSave.ForeColor = System.Drawing.Color.White;
            buttonSave.Image = BELTAVEL.Images.Properties.Resources.adcp0;
            buttonSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            buttonSave.Location = new System.Drawing.Point(665, 260);
            buttonSave.Name = "buttonSave";
            buttonSave.Padding = new System.Windows.Forms.Padding(3);
            buttonSave.Size = new System.Drawing.Size(180, 50);
            buttonSave.TabIndex = 22;
            buttonSave.Text = "Save to ADCP";
            buttonSave.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            buttonSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            buttonSave.UseVisualStyleBackColor = false;
            buttonSave.Click += buttonSave_Click;
            //
            // buttonFactoryDefault
            //
            buttonFactoryDefault.BackColor = System.Drawing.Color.FromArgb(0, 118, 192);
            buttonFactoryDefault.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            buttonFactoryDefault.ForeColor = System.Drawing.Color.White;
            buttonFactoryDefault.Image = BELTAVEL.Images.Properties.Resources.restore0;
            buttonFactoryDefault.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            buttonFactoryDefault.Location = new System.Drawing.Point(665, 200);
            buttonFactoryDefault.Name = "buttonFactoryDefault";
            buttonFactoryDefault.Padding = new System.Windows.Forms.Padding(3);
            buttonFactoryDefault.Size = new System.Drawing.Size(180, 50);
            buttonFactoryDefault.TabIndex = 22;
            buttonFactoryDefault.Text = "Factory Default";
            buttonFactoryDefault.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            buttonFactoryDefault.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            buttonFactoryDefault.UseVisualStyleBackColor = false;
            buttonFactoryDefault.Click += buttonFactoryDefault_Click;
            //
            // buttonRecalibrate
            //
            buttonRecalibrate.BackColor = System.Drawing.Color.FromArgb(0, 118, 192);
            buttonRecalibrate.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            buttonRecalibrate.ForeColor = System.Drawing.Color.White;
            buttonRecalibrate.Image = BELTAVEL.Images.Properties.Resources.reload0;
            buttonRecalibrate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            buttonRecalibrate.Location = new System.Drawing.Point(665, 140);
            buttonRecalibrate.Name = "buttonRecalibrate";
            buttonRecalibrate.Padding = new System.Windows.Forms.Padding(3);
            buttonRecalibrate.Size = new System.Drawing.Size(180, 50);
            buttonRecalibrate.TabIndex = 22;
            buttonRecalibrate.Text = "Re-Calibrate";
            buttonRecalibrate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            buttonRecalibrate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            buttonRecalibrate.UseVisualStyleBackColor = false;
            buttonRecalibrate.Click += buttonReCalibrate_Click;
            //
            // buttonAbort
            //
            buttonAbort.BackColor = System.Drawing.Color.Red;
            buttonAbort.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            buttonAbort.ForeColor = System.Drawing.Color.White;
            buttonAbort.Image = BELTAVEL.Images.Properties.Resources.close0;
            buttonAbort.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            buttonAbort.Location = new System.Drawing.Point(665, 380);
            buttonAbort.Name = "buttonAbort";
            buttonAbort.Padding = new System.Windows.Forms.Padding(3);
            buttonAbort.Size = new System.Drawing.Size(180, 50);
            buttonAbort.TabIndex = 23;
            buttonAbort.Text = "Abort";
            buttonAbort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            buttonAbort.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            buttonAbort.UseVisualStyleBackColor = false;
            buttonAbort.Visible = false;
            buttonAbort.Click += buttonAbort_Click;
            //
            // resultsControl
            //
            resultsControl.BackColor = System.Drawing.Color.Transparent;
            resultsControl.Location = new System.Drawing.Point(0, 0);
            resultsControl.Margin = new System.Windows.Forms.Padding(0);
            resultsControl.Name = "resultsControl";
            resultsControl.Size = new System.Drawing.Size(460, 200);
            resultsControl.TabIndex = 13;
            //
            // CompassCalibrationResultsControl
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(buttonAbort);
            this.Controls.Add(buttonSave);
            this.Controls.Add(buttonFactoryDefault);
            this.Controls.Add(buttonRecalibrate);
            this.Controls.Add(resultsControl);
            this.Name = "CompassCalibrationResultsControl";
            this.Size = new System.Drawing.Size(890, 450);
            this.ResumeLayout(false);
        }

        #endregion
        private ResultsControl resultsControl;
        private System.Windows.Forms.Button buttonRecalibrate;
        private System.Windows.Forms.Button buttonFactoryDefault;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonAbort;
    }
}
