namespace BELTAVEL.AdvancedControls.Controls {
  partial class TerminalControl {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TerminalControl));
      this.toolStripBottom = new System.Windows.Forms.ToolStrip();
      this.toolStripLabelScript = new System.Windows.Forms.ToolStripLabel();
      this.toolStripButtonSend = new System.Windows.Forms.ToolStripButton();
      this.toolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
      this.clearWindowStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.disableWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.displayHexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.displayAsciiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSplitButtonBreak = new System.Windows.Forms.ToolStripSplitButton();
      this.hardBreakToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.softBreakToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripLabel = new System.Windows.Forms.ToolStripLabel();
      this.textBoxReceived = new BELTAVEL.Controls.Common.RichTextBoxWithContextMenu();
      this.toolStripTop = new System.Windows.Forms.ToolStrip();
      this.toolStripButtonLog = new System.Windows.Forms.ToolStripButton();
      this.toolStripTextBoxLogPath = new System.Windows.Forms.ToolStripTextBox();
      this.toolStripButtonCopyPath = new System.Windows.Forms.ToolStripButton();
      this.toolStripButtonFind = new System.Windows.Forms.ToolStripButton();
      this.toolStripTextFind = new System.Windows.Forms.ToolStripTextBox();
      this.toolStripBottom.SuspendLayout();
      this.toolStripTop.SuspendLayout();
      this.SuspendLayout();
      // 
      // toolStripBottom
      // 
      this.toolStripBottom.BackColor = System.Drawing.Color.Transparent;
      this.toolStripBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.toolStripBottom.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.toolStripBottom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabelScript,
            this.toolStripButtonSend,
            this.toolStripDropDownButton,
            this.toolStripSplitButtonBreak});
      this.toolStripBottom.Location = new System.Drawing.Point(0, 405);
      this.toolStripBottom.Name = "toolStripBottom";
      this.toolStripBottom.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
      this.toolStripBottom.Size = new System.Drawing.Size(801, 25);
      this.toolStripBottom.TabIndex = 0;
      this.toolStripBottom.TabStop = true;
      this.toolStripBottom.Text = "toolStripBottom";
      this.toolStripBottom.LayoutCompleted += new System.EventHandler(this.toolStrip_LayoutCompleted);
      // 
      // toolStripLabelScript
      // 
      this.toolStripLabelScript.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.toolStripLabelScript.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripLabelScript.ForeColor = System.Drawing.Color.White;
      this.toolStripLabelScript.Name = "toolStripLabelScript";
      this.toolStripLabelScript.Size = new System.Drawing.Size(0, 22);
      // 
      // toolStripButtonSend
      // 
      this.toolStripButtonSend.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.toolStripButtonSend.AutoSize = false;
      this.toolStripButtonSend.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolStripButtonSend.ForeColor = System.Drawing.Color.White;
      this.toolStripButtonSend.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSend.Image")));
      this.toolStripButtonSend.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonSend.Name = "toolStripButtonSend";
      this.toolStripButtonSend.Size = new System.Drawing.Size(23, 22);
      this.toolStripButtonSend.Text = "Send";
      this.toolStripButtonSend.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      this.toolStripButtonSend.Click += new System.EventHandler(this.buttonSend_Click);
      // 
      // toolStripDropDownButton
      // 
      this.toolStripDropDownButton.AutoSize = false;
      this.toolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearWindowStripMenuItem,
            this.disableWindowToolStripMenuItem,
            this.toolStripSeparator1,
            this.displayHexToolStripMenuItem,
            this.displayAsciiToolStripMenuItem});
      this.toolStripDropDownButton.ForeColor = System.Drawing.Color.White;
      this.toolStripDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton.Image")));
      this.toolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripDropDownButton.Name = "toolStripDropDownButton";
      this.toolStripDropDownButton.Size = new System.Drawing.Size(29, 22);
      this.toolStripDropDownButton.Text = "Options";
      this.toolStripDropDownButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      this.toolStripDropDownButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolStripDropDownButton_MouseDown);
      // 
      // clearWindowStripMenuItem
      // 
      this.clearWindowStripMenuItem.Name = "clearWindowStripMenuItem";
      this.clearWindowStripMenuItem.Size = new System.Drawing.Size(159, 22);
      this.clearWindowStripMenuItem.Text = "Clear Window";
      this.clearWindowStripMenuItem.Click += new System.EventHandler(this.clearToolStripMenuItem_Click);
      // 
      // disableWindowToolStripMenuItem
      // 
      this.disableWindowToolStripMenuItem.Name = "disableWindowToolStripMenuItem";
      this.disableWindowToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
      this.disableWindowToolStripMenuItem.Text = "Disable Window";
      this.disableWindowToolStripMenuItem.Click += new System.EventHandler(this.disableWindowToolStripMenuItem_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(156, 6);
      // 
      // displayHexToolStripMenuItem
      // 
      this.displayHexToolStripMenuItem.Name = "displayHexToolStripMenuItem";
      this.displayHexToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
      this.displayHexToolStripMenuItem.Text = "Display Hex";
      this.displayHexToolStripMenuItem.Click += new System.EventHandler(this.displayHexToolStripMenuItem_Click);
      // 
      // displayAsciiToolStripMenuItem
      // 
      this.displayAsciiToolStripMenuItem.Checked = true;
      this.displayAsciiToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
      this.displayAsciiToolStripMenuItem.Name = "displayAsciiToolStripMenuItem";
      this.displayAsciiToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
      this.displayAsciiToolStripMenuItem.Text = "Display ASCII";
      this.displayAsciiToolStripMenuItem.Click += new System.EventHandler(this.displayAsciiToolStripMenuItem_Click);
      // 
      // toolStripSplitButtonBreak
      // 
      this.toolStripSplitButtonBreak.AutoSize = false;
      this.toolStripSplitButtonBreak.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolStripSplitButtonBreak.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.hardBreakToolStripMenuItem,
            this.softBreakToolStripMenuItem});
      this.toolStripSplitButtonBreak.ForeColor = System.Drawing.Color.White;
      this.toolStripSplitButtonBreak.Image = ((System.Drawing.Image)(resources.GetObject("toolStripSplitButtonBreak.Image")));
      this.toolStripSplitButtonBreak.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripSplitButtonBreak.Margin = new System.Windows.Forms.Padding(0, 1, 2, 2);
      this.toolStripSplitButtonBreak.Name = "toolStripSplitButtonBreak";
      this.toolStripSplitButtonBreak.Size = new System.Drawing.Size(32, 22);
      this.toolStripSplitButtonBreak.Text = "Break";
      this.toolStripSplitButtonBreak.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      this.toolStripSplitButtonBreak.ButtonClick += new System.EventHandler(this.toolStripSplitButtonBreak_ButtonClick);
      this.toolStripSplitButtonBreak.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolStripSplitButtonBreak_MouseDown);
      // 
      // hardBreakToolStripMenuItem
      // 
      this.hardBreakToolStripMenuItem.CheckOnClick = true;
      this.hardBreakToolStripMenuItem.Name = "hardBreakToolStripMenuItem";
      this.hardBreakToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.H)));
      this.hardBreakToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
      this.hardBreakToolStripMenuItem.Text = "Hard Break";
      this.hardBreakToolStripMenuItem.Click += new System.EventHandler(this.hardBreakToolStripMenuItem_Click);
      // 
      // softBreakToolStripMenuItem
      // 
      this.softBreakToolStripMenuItem.Checked = true;
      this.softBreakToolStripMenuItem.CheckOnClick = true;
      this.softBreakToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
      this.softBreakToolStripMenuItem.Name = "softBreakToolStripMenuItem";
      this.softBreakToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.S)));
      this.softBreakToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
      this.softBreakToolStripMenuItem.Text = "Soft Break";
      this.softBreakToolStripMenuItem.Click += new System.EventHandler(this.softBreakToolStripMenuItem_Click);
      // 
      // toolStripLabel
      // 
      this.toolStripLabel.ForeColor = System.Drawing.Color.White;
      this.toolStripLabel.Name = "toolStripLabel";
      this.toolStripLabel.Size = new System.Drawing.Size(0, 22);
      // 
      // textBoxReceived
      // 
      this.textBoxReceived.BackColor = System.Drawing.Color.White;
      this.textBoxReceived.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.textBoxReceived.DetectUrls = false;
      this.textBoxReceived.Dock = System.Windows.Forms.DockStyle.Fill;
      this.textBoxReceived.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.textBoxReceived.Location = new System.Drawing.Point(0, 25);
      this.textBoxReceived.MaxLength = 120000;
      this.textBoxReceived.Name = "textBoxReceived";
      this.textBoxReceived.ReadOnly = true;
      this.textBoxReceived.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
      this.textBoxReceived.Size = new System.Drawing.Size(801, 380);
      this.textBoxReceived.TabIndex = 7;
      this.textBoxReceived.TabStop = false;
      this.textBoxReceived.Text = "";
      this.textBoxReceived.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxReceived_KeyDown);
      this.textBoxReceived.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxReceived_KeyPress);
      // 
      // toolStripTop
      // 
      this.toolStripTop.BackColor = System.Drawing.Color.Transparent;
      this.toolStripTop.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.toolStripTop.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonLog,
            this.toolStripTextBoxLogPath,
            this.toolStripButtonCopyPath,
            this.toolStripLabel,
            this.toolStripButtonFind,
            this.toolStripTextFind});
      this.toolStripTop.Location = new System.Drawing.Point(0, 0);
      this.toolStripTop.Name = "toolStripTop";
      this.toolStripTop.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
      this.toolStripTop.Size = new System.Drawing.Size(801, 25);
      this.toolStripTop.TabIndex = 13;
      this.toolStripTop.TabStop = true;
      this.toolStripTop.Text = "toolStripTop";
      // 
      // toolStripButtonLog
      // 
      this.toolStripButtonLog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolStripButtonLog.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonLog.Image")));
      this.toolStripButtonLog.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonLog.Name = "toolStripButtonLog";
      this.toolStripButtonLog.Size = new System.Drawing.Size(23, 22);
      this.toolStripButtonLog.Text = "Log to File";
      this.toolStripButtonLog.Click += new System.EventHandler(this.toolStripButtonLog_Click);
      // 
      // toolStripTextBoxLogPath
      // 
      this.toolStripTextBoxLogPath.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(118)))), ((int)(((byte)(192)))));
      this.toolStripTextBoxLogPath.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.toolStripTextBoxLogPath.Font = new System.Drawing.Font("Segoe UI", 9F);
      this.toolStripTextBoxLogPath.ForeColor = System.Drawing.Color.White;
      this.toolStripTextBoxLogPath.HideSelection = false;
      this.toolStripTextBoxLogPath.Margin = new System.Windows.Forms.Padding(10, 0, 1, 0);
      this.toolStripTextBoxLogPath.Name = "toolStripTextBoxLogPath";
      this.toolStripTextBoxLogPath.ReadOnly = true;
      this.toolStripTextBoxLogPath.Size = new System.Drawing.Size(500, 25);
      // 
      // toolStripButtonCopyPath
      // 
      this.toolStripButtonCopyPath.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolStripButtonCopyPath.ForeColor = System.Drawing.Color.White;
      this.toolStripButtonCopyPath.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonCopyPath.Image")));
      this.toolStripButtonCopyPath.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonCopyPath.Name = "toolStripButtonCopyPath";
      this.toolStripButtonCopyPath.Size = new System.Drawing.Size(23, 22);
      this.toolStripButtonCopyPath.Text = "Copy";
      this.toolStripButtonCopyPath.ToolTipText = "Copy Path to Clipboard";
      this.toolStripButtonCopyPath.Visible = false;
      this.toolStripButtonCopyPath.Click += new System.EventHandler(this.toolStripButtonCopyPath_Click);
      // 
      // toolStripButtonFind
      // 
      this.toolStripButtonFind.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.toolStripButtonFind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolStripButtonFind.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonFind.Image")));
      this.toolStripButtonFind.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonFind.Name = "toolStripButtonFind";
      this.toolStripButtonFind.Size = new System.Drawing.Size(23, 22);
      this.toolStripButtonFind.Text = "Find";
      this.toolStripButtonFind.Click += new System.EventHandler(this.toolStripButtonFind_Click);
      // 
      // toolStripTextFind
      // 
      this.toolStripTextFind.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.toolStripTextFind.Font = new System.Drawing.Font("Segoe UI", 9F);
      this.toolStripTextFind.MaxLength = 10;
      this.toolStripTextFind.Name = "toolStripTextFind";
      this.toolStripTextFind.Size = new System.Drawing.Size(100, 25);
      this.toolStripTextFind.KeyUp += new System.Windows.Forms.KeyEventHandler(this.toolStripTextFind_KeyUp);
      // 
      // TerminalControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(118)))), ((int)(((byte)(192)))));
      this.Controls.Add(this.textBoxReceived);
      this.Controls.Add(this.toolStripTop);
      this.Controls.Add(this.toolStripBottom);
      this.Name = "TerminalControl";
      this.Size = new System.Drawing.Size(801, 430);
      this.SizeChanged += new System.EventHandler(this.TerminalControl_SizeChanged);
      this.VisibleChanged += new System.EventHandler(this.TerminalControl_VisibleChanged);
      this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TerminalControl_KeyUp);
      this.toolStripBottom.ResumeLayout(false);
      this.toolStripBottom.PerformLayout();
      this.toolStripTop.ResumeLayout(false);
      this.toolStripTop.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private BELTAVEL.Controls.Common.RichTextBoxWithContextMenu textBoxReceived;
    private System.Windows.Forms.ToolStrip toolStripBottom;
    private System.Windows.Forms.ToolStripButton toolStripButtonSend;
    private System.Windows.Forms.ToolStripSplitButton toolStripSplitButtonBreak;
    private System.Windows.Forms.ToolStripMenuItem hardBreakToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem softBreakToolStripMenuItem;
    private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton;
    private System.Windows.Forms.ToolStripMenuItem clearWindowStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem displayHexToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem displayAsciiToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripMenuItem disableWindowToolStripMenuItem;
    private System.Windows.Forms.ToolStripLabel toolStripLabel;
    private System.Windows.Forms.ToolStripLabel toolStripLabelScript;
    private System.Windows.Forms.ToolStrip toolStripTop;
    private System.Windows.Forms.ToolStripButton toolStripButtonLog;
    private System.Windows.Forms.ToolStripTextBox toolStripTextBoxLogPath;
    private System.Windows.Forms.ToolStripButton toolStripButtonCopyPath;
    private System.Windows.Forms.ToolStripTextBox toolStripTextFind;
    private System.Windows.Forms.ToolStripButton toolStripButtonFind;
  }
}
