using BELTAVEL.CommonStrings;
namespace GalviTix.PNIPrimeCompass.Controls
{
    partial class CompassCalibrationWizard
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private WizardPages wizardPages1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private CompassCalibrationStartInstructionsControl compassCalibrationStartInstructionsControl1;
        private CompassCalibrationNextStepControl compassCalibrationNextStepControl1;
        private System.Windows.Forms.TabPage tabPage3;
        private CompassCalibrationResultsControl compassCalibrationResultsControl1;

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
            this.wizardPages1 = new WizardPages();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.compassCalibrationStartInstructionsControl1 = new CompassCalibrationStartInstructionsControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.compassCalibrationNextStepControl1 = new CompassCalibrationNextStepControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.compassCalibrationResultsControl1 = new CompassCalibrationResultsControl();
            this.wizardPages1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizardPages1
            // 
            this.wizardPages1.Controls.Add(this.tabPage1);
            this.wizardPages1.Controls.Add(this.tabPage2);
            this.wizardPages1.Controls.Add(this.tabPage3);
            this.wizardPages1.Location = new System.Drawing.Point(3, 3);
            this.wizardPages1.Name = "wizardPages1";
            this.wizardPages1.SelectedIndex = 0;
            this.wizardPages1.Size = new System.Drawing.Size(1033, 570);
            this.wizardPages1.TabIndex = 0;
            this.wizardPages1.Tag = "";
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.White;
            this.tabPage1.Controls.Add(this.compassCalibrationStartInstructionsControl1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1025, 544);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            // 
            // compassCalibrationStartInstructionsControl1
            // 
            this.compassCalibrationStartInstructionsControl1.BackColor = System.Drawing.Color.Transparent;
            this.compassCalibrationStartInstructionsControl1.CompassCalManager = null;
            this.compassCalibrationStartInstructionsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.compassCalibrationStartInstructionsControl1.Location = new System.Drawing.Point(3, 3);
            this.compassCalibrationStartInstructionsControl1.Name = "compassCalibrationStartInstructionsControl1";
            this.compassCalibrationStartInstructionsControl1.Size = new System.Drawing.Size(1019, 538);
            this.compassCalibrationStartInstructionsControl1.TabIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.White;
            this.tabPage2.Controls.Add(this.compassCalibrationNextStepControl1);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(1025, 544);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "tabPage2";
            // 
            // compassCalibrationNextStepControl1
            // 
            this.compassCalibrationNextStepControl1.BackColor = System.Drawing.Color.Transparent;
            this.compassCalibrationNextStepControl1.CompassCalManager = null;
            this.compassCalibrationNextStepControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.compassCalibrationNextStepControl1.Location = new System.Drawing.Point(3, 3);
            this.compassCalibrationNextStepControl1.Name = "compassCalibrationNextStepControl1";
            this.compassCalibrationNextStepControl1.Size = new System.Drawing.Size(1019, 538);
            this.compassCalibrationNextStepControl1.TabIndex = 0;
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.Color.White;
            this.tabPage3.Controls.Add(this.compassCalibrationResultsControl1);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(1025, 544);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Tag = "C";
            this.tabPage3.Text = "tabPage3";
            // 
            // compassCalibrationResultsControl1
            // 
            this.compassCalibrationResultsControl1.BackColor = System.Drawing.Color.Transparent;
            this.compassCalibrationResultsControl1.CompassCalManager = null;
            this.compassCalibrationResultsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.compassCalibrationResultsControl1.Location = new System.Drawing.Point(3, 3);
            this.compassCalibrationResultsControl1.Name = "compassCalibrationResultsControl1";
            this.compassCalibrationResultsControl1.Size = new System.Drawing.Size(1019, 538);
            this.compassCalibrationResultsControl1.TabIndex = 0;
            // 
            // CompassCalibrationWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.wizardPages1);
            this.Name = "CompassCalibrationWizard";
            this.Size = new System.Drawing.Size(1049, 583);
            this.SizeChanged += new System.EventHandler(this.CompassCalibrationWizard_SizeChanged);
            this.wizardPages1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion


    }
}
