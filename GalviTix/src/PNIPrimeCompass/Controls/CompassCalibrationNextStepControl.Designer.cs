namespace GalviTix.PNIPrimeCompass.Controls
{
    partial class CompassCalibrationNextStepControl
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
            if (disposing && (components != null)) {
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
            labelTitle = new System.Windows.Forms.Label();
            buttonVideo = new System.Windows.Forms.Button();
            buttonAbort = new System.Windows.Forms.Button();
            buttonStartCalibration = new System.Windows.Forms.Button();
            instructionsControl = new InstructionsControl();
            this.SuspendLayout();
            //
            // labelTitle
            //
            labelTitle.AutoSize = true;
            labelTitle.Font = new System.Drawing.Font("Corbel", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelTitle.ForeColor = System.Drawing.Color.FromArgb(113, 143, 64);
            labelTitle.Location = new System.Drawing.Point(3, 3);
            labelTitle.Name = "labelTitle";
            labelTitle.Size = new System.Drawing.Size(99, 39);
            labelTitle.TabIndex = 22;
            labelTitle.Text = "Step 1";
            //
            // buttonVideo
            //
            buttonVideo.BackColor = System.Drawing.Color.FromArgb(0, 118, 192);
            buttonVideo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            buttonVideo.ForeColor = System.Drawing.Color.White;
            buttonVideo.Image = BELTAVEL.Images.Properties.Resources.video_play;
            buttonVideo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            buttonVideo.Location = new System.Drawing.Point(665, 324);
            buttonVideo.Name = "buttonVideo";
            buttonVideo.Padding = new System.Windows.Forms.Padding(3);
            buttonVideo.Size = new System.Drawing.Size(180, 50);
            buttonVideo.TabIndex = 23;
            buttonVideo.Text = "Video";
            buttonVideo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            buttonVideo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            buttonVideo.UseVisualStyleBackColor = false;
            buttonVideo.Click += buttonVideo_Click;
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
            buttonAbort.TabIndex = 21;
            buttonAbort.Text = "Abort";
            buttonAbort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            buttonAbort.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            buttonAbort.UseVisualStyleBackColor = false;
            buttonAbort.Click += buttonAbort_Click;
            //
            // buttonStartCalibration
            //
            buttonStartCalibration.BackColor = System.Drawing.Color.FromArgb(0, 118, 192);
            buttonStartCalibration.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            buttonStartCalibration.ForeColor = System.Drawing.Color.White;
            buttonStartCalibration.Image = BELTAVEL.Images.Properties.Resources.next0;
            buttonStartCalibration.Location = new System.Drawing.Point(665, 140);
            buttonStartCalibration.Name = "buttonStartCalibration";
            buttonStartCalibration.Size = new System.Drawing.Size(180, 160);
            buttonStartCalibration.TabIndex = 21;
            buttonStartCalibration.Text = "Take Sample";
            buttonStartCalibration.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            buttonStartCalibration.UseVisualStyleBackColor = false;
            buttonStartCalibration.Click += buttonNextStep_Click;
            //
            // instructionsControl
            //
            instructionsControl.BackColor = System.Drawing.Color.Transparent;
            instructionsControl.Location = new System.Drawing.Point(23, 60);
            instructionsControl.Name = "instructionsControl";
            instructionsControl.Size = new System.Drawing.Size(620, 400);
            instructionsControl.TabIndex = 11;
            instructionsControl.UpLooking = false;
            instructionsControl.WithFixture = true;
            //
            // CompassCalibrationNextStepControl
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(buttonVideo);
            this.Controls.Add(labelTitle);
            this.Controls.Add(buttonAbort);
            this.Controls.Add(buttonStartCalibration);
            this.Controls.Add(instructionsControl);
            this.DoubleBuffered = true;
            this.Name = "CompassCalibrationNextStepControl";
            this.Size = new System.Drawing.Size(890, 450);
            this.Paint += new System.Windows.Forms.PaintEventHandler(OnPaint);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Button buttonVideo;
        private System.Windows.Forms.Button buttonAbort;
        private InstructionsControl instructionsControl;
        private System.Windows.Forms.Button buttonStartCalibration;
    }
}
