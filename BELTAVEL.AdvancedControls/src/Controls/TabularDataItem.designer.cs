namespace BELTAVEL.AdvancedControls.Controls
{
    partial class TabularDataItem 
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label;
        private BELTAVEL.Controls.Common.DisabledTextBox textBox;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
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
        /// Component Designer generated code.
        /// </summary>
        private void InitializeComponent()
        {
            this.label = new System.Windows.Forms.Label();
            this.textBox = new BELTAVEL.Controls.Common.DisabledTextBox();
            this.SuspendLayout();
            // 
            // label
            // 
            this.label.ForeColor = System.Drawing.Color.White;
            this.label.Location = new System.Drawing.Point(4, 4);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(87, 13);
            this.label.TabIndex = 0;
            this.label.Text = "label";
            // 
            // textBox
            // 
            this.textBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.textBox.Location = new System.Drawing.Point(103, 0);
            this.textBox.Name = "textBox";
            this.textBox.ReadOnly = true;
            this.textBox.Size = new System.Drawing.Size(88, 20);
            this.textBox.TabIndex = 1;
            this.textBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // TabularDataItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.textBox);
            this.Controls.Add(this.label);
            this.Name = "TabularDataItem";
            this.Size = new System.Drawing.Size(191, 22);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
