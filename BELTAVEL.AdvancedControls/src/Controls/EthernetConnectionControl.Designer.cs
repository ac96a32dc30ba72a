namespace BELTAVEL.AdvancedControls.Controls
{
    partial class EthernetConnectionControl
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
            this.buttonConnect = new BELTAVEL.Controls.Common.HighlightButton();
            this.comboBoxAddress = new System.Windows.Forms.ComboBox();
            this.comboBoxPort = new System.Windows.Forms.ComboBox();
            this.comboBoxProtocol = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // buttonConnect
            // 
            this.buttonConnect.BackColor = System.Drawing.Color.Transparent;
            this.buttonConnect.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.buttonConnect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonConnect.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonConnect.ForeColor = System.Drawing.Color.White;
            this.buttonConnect.HighlightColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(57)))), ((int)(((byte)(85)))));
            this.buttonConnect.Location = new System.Drawing.Point(294, 12);
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.Size = new System.Drawing.Size(102, 29);
            this.buttonConnect.TabIndex = 3;
            this.buttonConnect.Text = "Disconnect";
            this.buttonConnect.UseVisualStyleBackColor = false;
            this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
            // 
            // comboBoxAddress
            // 
            this.comboBoxAddress.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.comboBoxAddress.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxAddress.FormattingEnabled = true;
            this.comboBoxAddress.Location = new System.Drawing.Point(3, 12);
            this.comboBoxAddress.Margin = new System.Windows.Forms.Padding(3, 0, 1, 0);
            this.comboBoxAddress.Name = "comboBoxAddress";
            this.comboBoxAddress.Size = new System.Drawing.Size(140, 29);
            this.comboBoxAddress.TabIndex = 0;
            // 
            // comboBoxPort
            // 
            this.comboBoxPort.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.comboBoxPort.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxPort.FormattingEnabled = true;
            this.comboBoxPort.Location = new System.Drawing.Point(147, 12);
            this.comboBoxPort.Margin = new System.Windows.Forms.Padding(3, 0, 1, 0);
            this.comboBoxPort.Name = "comboBoxPort";
            this.comboBoxPort.Size = new System.Drawing.Size(80, 29);
            this.comboBoxPort.TabIndex = 1;
            // 
            // comboBoxProtocol
            // 
            this.comboBoxProtocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxProtocol.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.comboBoxProtocol.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxProtocol.FormattingEnabled = true;
            this.comboBoxProtocol.Location = new System.Drawing.Point(231, 12);
            this.comboBoxProtocol.Margin = new System.Windows.Forms.Padding(3, 0, 1, 0);
            this.comboBoxProtocol.Name = "comboBoxProtocol";
            this.comboBoxProtocol.Size = new System.Drawing.Size(59, 29);
            this.comboBoxProtocol.TabIndex = 2;
            // 
            // EthernetConnectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.comboBoxProtocol);
            this.Controls.Add(this.comboBoxPort);
            this.Controls.Add(this.comboBoxAddress);
            this.Controls.Add(this.buttonConnect);
            this.Name = "EthernetConnectionControl";
            this.Size = new System.Drawing.Size(420, 52);
            this.ResumeLayout(false);

        }

        #endregion

        private BELTAVEL.Controls.Common.HighlightButton buttonConnect;
        public System.Windows.Forms.ComboBox comboBoxAddress;
        public System.Windows.Forms.ComboBox comboBoxPort;
        public System.Windows.Forms.ComboBox comboBoxProtocol;
    }
}
