namespace GalviTix.PNIPrimeCompass.Controls {
    partial class ResultsControl {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing ) {
            if( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            this.labelStd = new System.Windows.Forms.Label();
            this.labelXYCov = new System.Windows.Forms.Label();
            this.labelZCov = new System.Windows.Forms.Label();
            this.labelStdDev = new System.Windows.Forms.Label();
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelXYCoverage = new System.Windows.Forms.Label();
            this.labelZCoverage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelStd
            // 
            this.labelStd.AutoSize = true;
            this.labelStd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.labelStd.Location = new System.Drawing.Point(23, 60);
            this.labelStd.Name = "labelStd";
            this.labelStd.Size = new System.Drawing.Size(121, 16);
            this.labelStd.TabIndex = 1;
            this.labelStd.Text = "Standard deviation";
            // 
            // labelXYCov
            // 
            this.labelXYCov.AutoSize = true;
            this.labelXYCov.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.labelXYCov.Location = new System.Drawing.Point(23, 95);
            this.labelXYCov.Name = "labelXYCov";
            this.labelXYCov.Size = new System.Drawing.Size(90, 16);
            this.labelXYCov.TabIndex = 2;
            this.labelXYCov.Text = "X-Y coverage";
            // 
            // labelZCov
            // 
            this.labelZCov.AutoSize = true;
            this.labelZCov.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.labelZCov.Location = new System.Drawing.Point(23, 130);
            this.labelZCov.Name = "labelZCov";
            this.labelZCov.Size = new System.Drawing.Size(77, 16);
            this.labelZCov.TabIndex = 3;
            this.labelZCov.Text = "Z coverage";
            // 
            // labelStdDev
            // 
            this.labelStdDev.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.labelStdDev.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelStdDev.Location = new System.Drawing.Point(210, 60);
            this.labelStdDev.Name = "labelStdDev";
            this.labelStdDev.Size = new System.Drawing.Size(60, 16);
            this.labelStdDev.TabIndex = 4;
            this.labelStdDev.Text = "0.00";
            this.labelStdDev.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("Corbel", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(113)))), ((int)(((byte)(143)))), ((int)(((byte)(64)))));
            this.labelTitle.Location = new System.Drawing.Point(3, 3);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(233, 39);
            this.labelTitle.TabIndex = 20;
            this.labelTitle.Text = "Compass results";
            // 
            // labelXYCoverage
            // 
            this.labelXYCoverage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.labelXYCoverage.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelXYCoverage.Location = new System.Drawing.Point(210, 95);
            this.labelXYCoverage.Name = "labelXYCoverage";
            this.labelXYCoverage.Size = new System.Drawing.Size(60, 16);
            this.labelXYCoverage.TabIndex = 4;
            this.labelXYCoverage.Text = "0.00";
            this.labelXYCoverage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelZCoverage
            // 
            this.labelZCoverage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.labelZCoverage.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelZCoverage.Location = new System.Drawing.Point(210, 130);
            this.labelZCoverage.Name = "labelZCoverage";
            this.labelZCoverage.Size = new System.Drawing.Size(60, 16);
            this.labelZCoverage.TabIndex = 4;
            this.labelZCoverage.Text = "0.00";
            this.labelZCoverage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ResultsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.labelZCoverage);
            this.Controls.Add(this.labelXYCoverage);
            this.Controls.Add(this.labelStdDev);
            this.Controls.Add(this.labelZCov);
            this.Controls.Add(this.labelXYCov);
            this.Controls.Add(this.labelStd);
            this.DoubleBuffered = true;
            this.Name = "ResultsControl";
            this.Size = new System.Drawing.Size(691, 409);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelStd;
        private System.Windows.Forms.Label labelXYCov;
        private System.Windows.Forms.Label labelZCov;
        private System.Windows.Forms.Label labelStdDev;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label labelXYCoverage;
        private System.Windows.Forms.Label labelZCoverage;
    }
}
