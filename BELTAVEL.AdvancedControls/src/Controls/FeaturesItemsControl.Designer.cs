using BELTAVEL.CommonStrings;

namespace BELTAVEL.AdvancedControls.Controls
{
    partial class FeaturesItemsControl
    {
        #region Component Designer generated code

        #region Private Methods

        private void InitializeComponent()
        {
            labelWP = new System.Windows.Forms.Label();
            labelVP = new System.Windows.Forms.Label();
            labelBT = new System.Windows.Forms.Label();
            labelWaves = new System.Windows.Forms.Label();
            labelCheckWP = new System.Windows.Forms.Label();
            labelCheckVB = new System.Windows.Forms.Label();
            labelCheckBT = new System.Windows.Forms.Label();
            labelCheckWaves = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // labelWP
            // 
            labelWP.AutoSize = true;
            labelWP.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            labelWP.Location = new System.Drawing.Point(14, 7);
            labelWP.Name = "labelWP";
            labelWP.Size = new System.Drawing.Size(75, 13);
            labelWP.TabIndex = 32;
            labelWP.Text = "Water profile";
            // 
            // labelVP
            // 
            labelVP.AutoSize = true;
            labelVP.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            labelVP.Location = new System.Drawing.Point(14, 30);
            labelVP.Name = "labelVP";
            labelVP.Size = new System.Drawing.Size(112, 13);
            labelVP.TabIndex = 33;
            labelVP.Text = "Vertical beam profile";
            // 
            // labelBT
            // 
            labelBT.AutoSize = true;
            labelBT.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            labelBT.Location = new System.Drawing.Point(151, 7);
            labelBT.Name = "labelBT";
            labelBT.Size = new System.Drawing.Size(73, 13);
            labelBT.TabIndex = 34;
            labelBT.Text = "Bottom track";
            // 
            // labelWaves
            // 
            labelWaves.AutoSize = true;
            labelWaves.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            labelWaves.Location = new System.Drawing.Point(151, 30);
            labelWaves.Name = "labelWaves";
            labelWaves.Size = new System.Drawing.Size(76, 13);
            labelWaves.TabIndex = 35;
            labelWaves.Text = "Waves gauge";
            // 
            // labelCheckWP
            // 
            labelCheckWP.AutoSize = true;
            labelCheckWP.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            labelCheckWP.Location = new System.Drawing.Point(-3, 7);
            labelCheckWP.Name = "labelCheckWP";
            labelCheckWP.Size = new System.Drawing.Size(11, 13);
            labelCheckWP.TabIndex = 36;
            labelCheckWP.Text = "-";
            // 
            // labelCheckVB
            // 
            labelCheckVB.AutoSize = true;
            labelCheckVB.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            labelCheckVB.Location = new System.Drawing.Point(-3, 30);
            labelCheckVB.Name = "labelCheckVB";
            labelCheckVB.Size = new System.Drawing.Size(11, 13);
            labelCheckVB.TabIndex = 37;
            labelCheckVB.Text = "-";
            // 
            // labelCheckBT
            // 
            labelCheckBT.AutoSize = true;
            labelCheckBT.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            labelCheckBT.Location = new System.Drawing.Point(134, 7);
            labelCheckBT.Name = "labelCheckBT";
            labelCheckBT.Size = new System.Drawing.Size(11, 13);
            labelCheckBT.TabIndex = 38;
            labelCheckBT.Text = "-";
            // 
            // labelCheckWaves
            // 
            labelCheckWaves.AutoSize = true;
            labelCheckWaves.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            labelCheckWaves.Location = new System.Drawing.Point(134, 30);
            labelCheckWaves.Name = "labelCheckWaves";
            labelCheckWaves.Size = new System.Drawing.Size(11, 13);
            labelCheckWaves.TabIndex = 39;
            labelCheckWaves.Text = "-";
            // 
            // FeaturesItemsControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.Transparent;
            Controls.Add(labelCheckWaves);
            Controls.Add(labelCheckBT);
            Controls.Add(labelCheckVB);
            Controls.Add(labelCheckWP);
            Controls.Add(labelWaves);
            Controls.Add(labelBT);
            Controls.Add(labelVP);
            Controls.Add(labelWP);
            DoubleBuffered = true;
            Name = "FeaturesItemsControl";
            Size = new System.Drawing.Size(288, 50);
            ResumeLayout(false);
            PerformLayout();

        }
        #endregion
        #endregion

        #region Component Designer generated fields

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelWP;
        private System.Windows.Forms.Label labelVP;
        private System.Windows.Forms.Label labelBT;
        private System.Windows.Forms.Label labelWaves;
        private System.Windows.Forms.Label labelCheckWP;
        private System.Windows.Forms.Label labelCheckVB;
        private System.Windows.Forms.Label labelCheckBT;
        private System.Windows.Forms.Label labelCheckWaves;

        #endregion

        #region Constructor/Destructor (Dispose)

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private bool _hideWaves;

        private bool _hideVBProfile;

        #endregion
    }
}
