namespace GalviTix.Controls
{
    partial class StartupControl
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
            this.labelTitle = new System.Windows.Forms.Label();
            this.buttonSerial = new System.Windows.Forms.Button();
            this.buttonEthernet = new System.Windows.Forms.Button();
            this.labelRecent = new System.Windows.Forms.Label();
            this.listBoxRecent = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold);
            this.labelTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(118)))), ((int)(((byte)(192)))));
            this.labelTitle.Location = new System.Drawing.Point(30, 25);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "BELTAVEL Toolz";
            // 
            // buttonSerial
            // 
            this.buttonSerial.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(118)))), ((int)(((byte)(192)))));
            this.buttonSerial.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.buttonSerial.ForeColor = System.Drawing.Color.White;
            this.buttonSerial.Image = BELTAVEL.Images.Properties.Resources.serial0;
            this.buttonSerial.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSerial.Location = new System.Drawing.Point(36, 80);
            this.buttonSerial.Name = "buttonSerial";
            this.buttonSerial.Size = new System.Drawing.Size(260, 50);
            this.buttonSerial.TabIndex = 1;
            this.buttonSerial.Text = "New Serial";
            this.buttonSerial.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonSerial.UseVisualStyleBackColor = false;
            this.buttonSerial.Click += new System.EventHandler(this.ButtonSerial_Click);
            // 
            // buttonEthernet
            // 
            this.buttonEthernet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(118)))), ((int)(((byte)(192)))));
            this.buttonEthernet.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.buttonEthernet.ForeColor = System.Drawing.Color.White;
            this.buttonEthernet.Image = BELTAVEL.Images.Properties.Resources.ethernet0;
            this.buttonEthernet.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonEthernet.Location = new System.Drawing.Point(36, 140);
            this.buttonEthernet.Name = "buttonEthernet";
            this.buttonEthernet.Size = new System.Drawing.Size(260, 50);
            this.buttonEthernet.TabIndex = 2;
            this.buttonEthernet.Text = "New Ethernet";
            this.buttonEthernet.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonEthernet.UseVisualStyleBackColor = false;
            this.buttonEthernet.Click += new System.EventHandler(this.ButtonEthernet_Click);
            // 
            // labelRecent
            // 
            this.labelRecent.AutoSize = true;
            this.labelRecent.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.labelRecent.Location = new System.Drawing.Point(340, 80);
            this.labelRecent.Name = "labelRecent";
            this.labelRecent.TabIndex = 3;
            this.labelRecent.Text = "Recent";
            // 
            // listBoxRecent
            // 
            this.listBoxRecent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxRecent.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listBoxRecent.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            this.listBoxRecent.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(118)))), ((int)(((byte)(192)))));
            this.listBoxRecent.IntegralHeight = false;
            this.listBoxRecent.Location = new System.Drawing.Point(344, 110);
            this.listBoxRecent.Name = "listBoxRecent";
            this.listBoxRecent.Size = new System.Drawing.Size(580, 420);
            this.listBoxRecent.TabIndex = 4;
            this.listBoxRecent.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ListBoxRecent_MouseClick);
            this.listBoxRecent.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ListBoxRecent_KeyDown);
            // 
            // StartupControl
            // 
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.buttonSerial);
            this.Controls.Add(this.buttonEthernet);
            this.Controls.Add(this.labelRecent);
            this.Controls.Add(this.listBoxRecent);
            this.Name = "StartupControl";
            this.Size = new System.Drawing.Size(969, 577);
            this.VisibleChanged += new System.EventHandler(this.StartupControl_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Button buttonSerial;
        private System.Windows.Forms.Button buttonEthernet;
        private System.Windows.Forms.Label labelRecent;
        private System.Windows.Forms.ListBox listBoxRecent;
    }
}
