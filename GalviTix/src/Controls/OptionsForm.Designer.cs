namespace GalviTix.Controls
{
    partial class OptionsForm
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
            this.checkBoxLargeFonts = new System.Windows.Forms.CheckBox();
            this.checkBoxEcho = new System.Windows.Forms.CheckBox();
            this.checkBoxOpenLastPort = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // checkBoxLargeFonts
            // 
            this.checkBoxLargeFonts.AutoSize = true;
            this.checkBoxLargeFonts.Location = new System.Drawing.Point(20, 20);
            this.checkBoxLargeFonts.Name = "checkBoxLargeFonts";
            this.checkBoxLargeFonts.TabIndex = 0;
            this.checkBoxLargeFonts.Text = "Large fonts";
            // 
            // checkBoxEcho
            // 
            this.checkBoxEcho.AutoSize = true;
            this.checkBoxEcho.Location = new System.Drawing.Point(20, 50);
            this.checkBoxEcho.Name = "checkBoxEcho";
            this.checkBoxEcho.TabIndex = 1;
            this.checkBoxEcho.Text = "Echo typed characters";
            // 
            // checkBoxOpenLastPort
            // 
            this.checkBoxOpenLastPort.AutoSize = true;
            this.checkBoxOpenLastPort.Location = new System.Drawing.Point(20, 80);
            this.checkBoxOpenLastPort.Name = "checkBoxOpenLastPort";
            this.checkBoxOpenLastPort.TabIndex = 2;
            this.checkBoxOpenLastPort.Text = "Open last port on start-up";
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(110, 120);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 25);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(195, 120);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 25);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            // 
            // OptionsForm
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(290, 160);
            this.Controls.Add(this.checkBoxLargeFonts);
            this.Controls.Add(this.checkBoxEcho);
            this.Controls.Add(this.checkBoxOpenLastPort);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox checkBoxLargeFonts;
        private System.Windows.Forms.CheckBox checkBoxEcho;
        private System.Windows.Forms.CheckBox checkBoxOpenLastPort;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
