using BELTAVEL.CommonStrings;
namespace GalviTix.PNIPrimeCompass.Controls
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using BELTAVEL.AdvancedControls;

    partial class CompassCalibrationStartInstructionsControl
    {

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label labelInstructions;
        private System.Windows.Forms.Button buttonStartCalibration;
        private System.Windows.Forms.RadioButton radioButtonWithoutFixture;
        private System.Windows.Forms.RadioButton radioButtonWithFixture;
        private System.Windows.Forms.Label labelCalType;
        private System.Windows.Forms.Button buttonFactoryDefault;
        private ResultsControl resultsControl;
        private System.Windows.Forms.Label labelStatus;
        private Button buttonSaveToFile;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelInstructions = new System.Windows.Forms.Label();
            this.radioButtonWithoutFixture = new System.Windows.Forms.RadioButton();
            this.radioButtonWithFixture = new System.Windows.Forms.RadioButton();
            this.labelCalType = new System.Windows.Forms.Label();
            this.buttonStartCalibration = new System.Windows.Forms.Button();
            this.buttonFactoryDefault = new System.Windows.Forms.Button();
            this.labelStatus = new System.Windows.Forms.Label();
            this.buttonSaveToFile = new System.Windows.Forms.Button();
            this.resultsControl = new ResultsControl();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("Corbel", 24F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(113)))), ((int)(((byte)(143)))), ((int)(((byte)(64)))));
            this.labelTitle.Location = new System.Drawing.Point(3, 3);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(446, 39);
            this.labelTitle.TabIndex = 19;
            this.labelTitle.Text = "Compass calibration instructions";
            // 
            // labelInstructions
            // 
            this.labelInstructions.AutoSize = true;
            this.labelInstructions.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelInstructions.Location = new System.Drawing.Point(7, 60);
            this.labelInstructions.Name = "labelInstructions";
            this.labelInstructions.Size = new System.Drawing.Size(594, 112);
            this.labelInstructions.TabIndex = 12;
            this.labelInstructions.Text = "Step 1. Follow the instructions provided on this screen to begin the calibration" +
                ".\r\n\r\nStep 2. Deploy the VM insuring that the retaining Rings are at the top of t" +
                "he pipe or rental hat.\r\n\r\nStep 3. Follow the instructions on this screen to add" +
                " the VM to the software for rotation\r\n\r\nStep 4. Once complete, verify the qua" +
                "lity of the calibration.";
            // 
            // radioButtonWithoutFixture
            // 
            this.radioButtonWithoutFixture.AutoSize = true;
            this.radioButtonWithoutFixture.Font = new Font("Microsoft Sans Serif", 9.75F);
            this.radioButtonWithoutFixture.Location = new System.Drawing.Point(665, 108);
            this.radioButtonWithoutFixture.Name = "radioButtonWithoutFixture";
            this.radioButtonWithoutFixture.Size = new System.Drawing.Size(172, 20);
            this.radioButtonWithoutFixture.TabIndex = 24;
            this.radioButtonWithoutFixture.TabStop = true;
            this.radioButtonWithoutFixture.Text = "Without calibration fixture";
            this.radioButtonWithoutFixture.UseVisualStyleBackColor = true;
            this.radioButtonWithoutFixture.CheckedChanged += new System.EventHandler(this.radioButtonWithoutFixture_CheckedChanged);
            // 
            // radioButtonWithFixture
            // 
            this.radioButtonWithFixture.AutoSize = true;
            this.radioButtonWithFixture.Checked = true;
            this.radioButtonWithFixture.Font = new Font("Microsoft Sans Serif", 9.75F);
            this.radioButtonWithFixture.Location = new System.Drawing.Point(665, 82);
            this.radioButtonWithFixture.Name = "radioButtonWithFixture";
            this.radioButtonWithFixture.Size = new System.Drawing.Size(154, 20);
            this.radioButtonWithFixture.TabIndex = 23;
            this.radioButtonWithFixture.TabStop = true;
            this.radioButtonWithFixture.Text = "With calibration fixture";
            this.radioButtonWithFixture.UseVisualStyleBackColor = true;
            this.radioButtonWithFixture.CheckedChanged += new System.EventHandler(this.radioButtonWithFixture_CheckedChanged);
            // 
            // labelCalType
            // 
            this.labelCalType.AutoSize = true;
            this.labelCalType.Font = new System.Drawing.Font("Corbel", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelCalType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(113)))), ((int)(((byte)(143)))), ((int)(((byte)(64)))));
            this.labelCalType.Location = new System.Drawing.Point(660, 53);
            this.labelCalType.Name = "labelCalType";
            this.labelCalType.Size = new System.Drawing.Size(148, 26);
            this.labelCalType.TabIndex = 25;
            this.labelCalType.Text = "Calibration type";
            // 
            // buttonStartCalibration
            // 
            this.buttonStartCalibration.BackColor = Color.FromArgb(0, 118, 192);
            this.buttonStartCalibration.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.buttonStartCalibration.ForeColor = Color.White;
            this.buttonStartCalibration.Image = BELTAVEL.Images.Properties.Resources.next0;
            this.buttonStartCalibration.Location = new System.Drawing.Point(665, 140);
            this.buttonStartCalibration.Name = "buttonStartCalibration";
            this.buttonStartCalibration.Size = new System.Drawing.Size(180, 160);
            this.buttonStartCalibration.TabIndex = 20;
            this.buttonStartCalibration.Text = "Start Calibration";
            this.buttonStartCalibration.TextAlign = ContentAlignment.BottomCenter;
            this.buttonStartCalibration.UseVisualStyleBackColor = false;
            this.buttonStartCalibration.Click += new System.EventHandler(this.buttonStartCalibration_Click);
            // 
            // buttonFactoryDefault
            // 
            this.buttonFactoryDefault.BackColor = Color.FromArgb(0, 118, 192);
            this.buttonFactoryDefault.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.buttonFactoryDefault.ForeColor = Color.White;
            this.buttonFactoryDefault.Image = BELTAVEL.Images.Properties.Resources.restore0;
            this.buttonFactoryDefault.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonFactoryDefault.Location = new System.Drawing.Point(665, 310);
            this.buttonFactoryDefault.Name = "buttonFactoryDefault";
            this.buttonFactoryDefault.Padding = new Padding(3);
            this.buttonFactoryDefault.Size = new System.Drawing.Size(180, 50);
            this.buttonFactoryDefault.TabIndex = 26;
            this.buttonFactoryDefault.Text = "Factory Default";
            this.buttonFactoryDefault.TextAlign = ContentAlignment.MiddleLeft;
            this.buttonFactoryDefault.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonFactoryDefault.UseVisualStyleBackColor = false;
            this.buttonFactoryDefault.Click += new System.EventHandler(this.buttonFactoryDefault_Click);
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Font = new System.Drawing.Font("Corbel", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(113)))), ((int)(((byte)(143)))), ((int)(((byte)(64)))));
            this.labelStatus.Location = new System.Drawing.Point(17, 397);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(204, 26);
            this.labelStatus.TabIndex = 28;
            this.labelStatus.Text = "Compass calibrated on";
            // 
            // buttonSaveToFile
            // 
            this.buttonSaveToFile.BackColor = Color.FromArgb(0, 118, 192);
            this.buttonSaveToFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.buttonSaveToFile.ForeColor = Color.White;
            this.buttonSaveToFile.Image = BELTAVEL.Images.Properties.Resources.save0;
            this.buttonSaveToFile.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonSaveToFile.Location = new System.Drawing.Point(665, 373);
            this.buttonSaveToFile.Name = "buttonSaveToFile";
            this.buttonSaveToFile.Padding = new Padding(3);
            this.buttonSaveToFile.Size = new System.Drawing.Size(180, 50);
            this.buttonSaveToFile.TabIndex = 29;
            this.buttonSaveToFile.Text = "Save to File";
            this.buttonSaveToFile.TextAlign = ContentAlignment.MiddleLeft;
            this.buttonSaveToFile.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonSaveToFile.UseVisualStyleBackColor = false;
            this.buttonSaveToFile.Click += new System.EventHandler(this.buttonSaveToFile_Click);
            // 
            // resultsControl
            // 
            this.resultsControl.BackColor = Color.Transparent;
            this.resultsControl.Location = new System.Drawing.Point(10, 206);
            this.resultsControl.Name = "resultsControl";
            this.resultsControl.Size = new System.Drawing.Size(495, 167);
            this.resultsControl.TabIndex = 27;
            // 
            // CompassCalibrationStartInstructionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.buttonSaveToFile);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.resultsControl);
            this.Controls.Add(this.buttonFactoryDefault);
            this.Controls.Add(this.labelCalType);
            this.Controls.Add(this.radioButtonWithoutFixture);
            this.Controls.Add(this.radioButtonWithFixture);
            this.Controls.Add(this.buttonStartCalibration);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.labelInstructions);
            this.Name = "CompassCalibrationStartInstructionsControl";
            this.Size = new System.Drawing.Size(890, 450);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
