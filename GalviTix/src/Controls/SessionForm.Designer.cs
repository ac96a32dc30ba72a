namespace GalviTix.Controls
{
    partial class SessionForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SessionForm));
            this.splitter = new System.Windows.Forms.Splitter();
            this.terminalControl = new BELTAVEL.AdvancedControls.Controls.TerminalControl();
            this.ensembleDisplayControl = new EnsembleDisplayControl();
            this.renameControl = new RenameControl();
            this.SuspendLayout();
            // 
            // splitter
            // 
            this.splitter.BackColor = System.Drawing.Color.Black;
            this.splitter.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter.Location = new System.Drawing.Point(0, 296);
            this.splitter.Name = "splitter";
            this.splitter.Size = new System.Drawing.Size(943, 3);
            this.splitter.TabIndex = 4;
            this.splitter.TabStop = false;
            // 
            // terminalControl
            // 
            this.terminalControl.AutoSize = true;
            this.terminalControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.terminalControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(118)))), ((int)(((byte)(192)))));
            this.terminalControl.BreakType = BELTAVEL.Communications.BreakType.HardwareBreak;
            this.terminalControl.CommandManager = null;
            this.terminalControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.terminalControl.EchoChars = false;
            this.terminalControl.Location = new System.Drawing.Point(0, 296);
            this.terminalControl.Margin = new System.Windows.Forms.Padding(0);
            this.terminalControl.Name = "terminalControl";
            this.terminalControl.Padding = new System.Windows.Forms.Padding(3);
            this.terminalControl.Port = null;
            this.terminalControl.ReadyForUpdate = false;
            this.terminalControl.ShowHex = false;
            this.terminalControl.Silent = false;
            this.terminalControl.Size = new System.Drawing.Size(943, 390);
            this.terminalControl.TabIndex = 0;
            // 
            // ensembleDisplayControl
            // 
            this.ensembleDisplayControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ensembleDisplayControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.ensembleDisplayControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.ensembleDisplayControl.Location = new System.Drawing.Point(0, 0);
            this.ensembleDisplayControl.Name = "ensembleDisplayControl";
            this.ensembleDisplayControl.Size = new System.Drawing.Size(943, 296);
            this.ensembleDisplayControl.TabIndex = 2;
            this.ensembleDisplayControl.Visible = false;
            // 
            // renameControl
            // 
            this.renameControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(57)))), ((int)(((byte)(85)))));
            this.renameControl.Location = new System.Drawing.Point(0, 0);
            this.renameControl.Name = "renameControl";
            this.renameControl.Size = new System.Drawing.Size(381, 43);
            this.renameControl.TabIndex = 5;
            this.renameControl.Visible = false;
            // 
            // SessionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(943, 686);
            this.Controls.Add(this.renameControl);
            this.Controls.Add(this.splitter);
            this.Controls.Add(this.terminalControl);
            this.Controls.Add(this.ensembleDisplayControl);
            this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.Document;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SessionForm";
            this.Text = "SessionForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SessionForm_FormClosing);
            this.VisibleChanged += new System.EventHandler(this.SessionForm_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public BELTAVEL.AdvancedControls.Controls.TerminalControl terminalControl;
        private EnsembleDisplayControl ensembleDisplayControl;
        private System.Windows.Forms.Splitter splitter;
        private RenameControl renameControl;
    }
}
