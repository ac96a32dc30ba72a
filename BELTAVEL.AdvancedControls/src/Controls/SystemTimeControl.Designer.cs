using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BELTAVEL.Controls.Common;

namespace BELTAVEL.AdvancedControls.Controls
{
  public partial class SystemTimeControl : RealTimePanelControl
  {
    private IContainer components;
    private Panel panel;
    private Label labelSysTime;
    private Label labelSystemDate;
    private Label labelSystemTime;
    private HighlightButton buttonSetTime;

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.panel = new Panel();
      this.labelSysTime = new Label();
      this.labelSystemDate = new Label();
      this.labelSystemTime = new Label();
      this.buttonSetTime = new HighlightButton();
      this.panel.SuspendLayout();
      this.SuspendLayout();
      this.panel.BackColor = Color.Transparent;
      this.panel.Controls.Add(this.labelSysTime);
      this.panel.Controls.Add(this.labelSystemDate);
      this.panel.Controls.Add(this.labelSystemTime);
      this.panel.Controls.Add(this.buttonSetTime);
      this.panel.Location = new Point(0, 0);
      this.panel.Margin = new Padding(0);
      this.panel.Name = "panel";
      this.panel.Size = new Size(406, 86);
      this.panel.TabIndex = 1;
      this.labelSysTime.AutoSize = true;
      this.labelSysTime.BackColor = Color.Transparent;
      this.labelSysTime.Font = new Font("Arial Unicode MS", 18f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.labelSysTime.ForeColor = Color.White;
      this.labelSysTime.Location = new Point(5, 5);
      this.labelSysTime.Name = "labelSysTime";
      this.labelSysTime.Size = new Size(153, 33);
      this.labelSysTime.TabIndex = 23;
      this.labelSysTime.Text = "System Time";
      this.labelSystemDate.AutoSize = true;
      this.labelSystemDate.Font = new Font("Segoe UI", 8.25f);
      this.labelSystemDate.ForeColor = Color.White;
      this.labelSystemDate.Location = new Point(175, 64);
      this.labelSystemDate.Name = "labelSystemDate";
      this.labelSystemDate.Size = new Size(63, 13);
      this.labelSystemDate.TabIndex = 25;
      this.labelSystemDate.Text = "01/01/2020";
      this.labelSystemTime.AutoSize = true;
      this.labelSystemTime.Font = new Font("Segoe UI", 20.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.labelSystemTime.ForeColor = Color.White;
      this.labelSystemTime.Location = new Point(6, 45);
      this.labelSystemTime.Name = "labelSystemTime";
      this.labelSystemTime.Size = new Size(163, 37);
      this.labelSystemTime.TabIndex = 26;
      this.labelSystemTime.Text = "10:21:34 am";
      this.buttonSetTime.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.buttonSetTime.BackColor = Color.Transparent;
      this.buttonSetTime.DisabledTextColor = Color.LightGray;
      this.buttonSetTime.FlatStyle = FlatStyle.Flat;
      this.buttonSetTime.Font = new Font("Segoe UI", 12f);
      this.buttonSetTime.ForeColor = Color.White;
      this.buttonSetTime.HighlightColor = Color.FromArgb(0, 64, 0);
      this.buttonSetTime.HighlightTextColor = Color.White;
      this.buttonSetTime.ImageAlign = ContentAlignment.MiddleLeft;
      this.buttonSetTime.Location = new Point(300, 50);
      this.buttonSetTime.Name = "buttonSetTime";
      this.buttonSetTime.Size = new Size(102, 31);
      this.buttonSetTime.TabIndex = 24;
      this.buttonSetTime.Text = "Set Time";
      this.buttonSetTime.UseVisualStyleBackColor = false;
      this.buttonSetTime.Click += new System.EventHandler(this.buttonSetTime_Click);
      this.AutoScaleDimensions = new SizeF(6f, 13f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.BackColor = Color.FromArgb(0, 118, 192);
      this.Controls.Add(this.panel);
      this.DoubleBuffered = true;
      this.Name = "SystemTimeControl";
      this.Size = new Size(406, 86);
      this.panel.ResumeLayout(false);
      this.panel.PerformLayout();
      this.ResumeLayout(false);
    }
  }
}
