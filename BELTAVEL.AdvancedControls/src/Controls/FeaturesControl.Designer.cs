namespace BELTAVEL.AdvancedControls.Controls
{
    partial class FeaturesControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.panel = new System.Windows.Forms.Panel();
            this.featuresItemsControl = new FeaturesItemsControl();
            this.labelActive = new System.Windows.Forms.Label();
            this.labelFeatures = new System.Windows.Forms.Label();
            this.buttonActivate = new BELTAVEL.Controls.Common.HighlightButton();
            this.linkLabel = new System.Windows.Forms.LinkLabel();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.BackColor = System.Drawing.Color.Transparent;
            this.panel.Controls.Add(this.linkLabel);
            this.panel.Controls.Add(this.featuresItemsControl);
            this.panel.Controls.Add(this.labelActive);
            this.panel.Controls.Add(this.labelFeatures);
            this.panel.Controls.Add(this.buttonActivate);
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Margin = new System.Windows.Forms.Padding(0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(406, 86);
            this.panel.TabIndex = 1;
            // 
            // featuresItemsControl
            // 
            this.featuresItemsControl.BackColor = System.Drawing.Color.Transparent;
            this.featuresItemsControl.ForeColor = System.Drawing.Color.White;
            this.featuresItemsControl.HideVBProfile = false;
            this.featuresItemsControl.HideWaves = false;
            this.featuresItemsControl.Location = new System.Drawing.Point(10, 31);
            this.featuresItemsControl.Name = "featuresItemsControl";
            this.featuresItemsControl.Size = new System.Drawing.Size(288, 50);
            this.featuresItemsControl.TabIndex = 32;
            this.featuresItemsControl.TabStop = false;
            // 
            // labelActive
            // 
            this.labelActive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelActive.AutoSize = true;
            this.labelActive.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelActive.ForeColor = System.Drawing.Color.White;
            this.labelActive.Location = new System.Drawing.Point(320, 16);
            this.labelActive.Name = "labelActive";
            this.labelActive.Size = new System.Drawing.Size(63, 13);
            this.labelActive.TabIndex = 31;
            this.labelActive.Text = "✔ = Active";
            // 
            // labelFeatures
            // 
            this.labelFeatures.AutoSize = true;
            this.labelFeatures.BackColor = System.Drawing.Color.Transparent;
            this.labelFeatures.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFeatures.ForeColor = System.Drawing.Color.White;
            this.labelFeatures.Location = new System.Drawing.Point(5, 5);
            this.labelFeatures.Name = "labelFeatures";
            this.labelFeatures.Size = new System.Drawing.Size(99, 29);
            this.labelFeatures.TabIndex = 29;
            this.labelFeatures.Text = "Features";
            // 
            // buttonActivate
            // 
            this.buttonActivate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonActivate.BackColor = System.Drawing.Color.Transparent;
            this.buttonActivate.DisabledTextColor = System.Drawing.Color.LightGray;
            this.buttonActivate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonActivate.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.buttonActivate.ForeColor = System.Drawing.Color.White;
            this.buttonActivate.HighlightColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(57)))), ((int)(((byte)(85)))));
            this.buttonActivate.HighlightTextColor = System.Drawing.Color.White;
            this.buttonActivate.Location = new System.Drawing.Point(300, 50);
            this.buttonActivate.Name = "buttonActivate";
            this.buttonActivate.Size = new System.Drawing.Size(102, 31);
            this.buttonActivate.TabIndex = 30;
            this.buttonActivate.Text = "Activate";
            this.buttonActivate.UseVisualStyleBackColor = false;
            this.buttonActivate.Click += new System.EventHandler(this.buttonActivate_Click);
            // 
            // linkLabel
            // 
            this.linkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabel.AutoSize = true;
            this.linkLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.linkLabel.LinkColor = System.Drawing.Color.White;
            this.linkLabel.Location = new System.Drawing.Point(153, 15);
            this.linkLabel.Name = "linkLabel";
            this.linkLabel.Size = new System.Drawing.Size(73, 13);
            this.linkLabel.TabIndex = 36;
            this.linkLabel.TabStop = true;
            this.linkLabel.Text = "Feature String";
            this.linkLabel.VisitedLinkColor = System.Drawing.Color.White;
            this.linkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // FeaturesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(63)))), ((int)(((byte)(135)))));
            this.Controls.Add(this.panel);
            this.DoubleBuffered = true;
            this.Name = "FeaturesControl";
            this.Size = new System.Drawing.Size(406, 86);
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.Label labelActive;
        private System.Windows.Forms.Label labelFeatures;
        private BELTAVEL.Controls.Common.HighlightButton buttonActivate;
        private FeaturesItemsControl featuresItemsControl;
        private System.Windows.Forms.LinkLabel linkLabel;
    }
}
