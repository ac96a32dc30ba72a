using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BELTAVEL.CommonStrings;
using BELTAVEL.Communications;
using BELTAVEL.Controls.Common;

namespace BELTAVEL.AdvancedControls.Controls
{
  public partial class SetClockForm : Form
  {
    private IContainer components;
    private Label labelLocalDiff;
    private Label labelSetTime;
    private Panel panelLocal;
    private Label labelLocal;
    private Label labelLocalDate;
    private Label labelLocalTime;
    private HighlightButton buttonSetLocalTime;
    private Panel panelUtc;
    private Label labelUTC;
    private Label labelUTCDate;
    private Label labelUTCTime;
    private HighlightButton buttonSetGMTTime;
    private Panel panelManual;
    private Label labelManual;
    private HighlightButton buttonManualTime;
    private DateTimePicker dateTimePickerManual;

    public SetClockForm(BasePort port, DisplayClockType type = DisplayClockType.Both)
    {
      this.InitializeComponent();
      this.LocalizeControl();
      this._port = port;
      this.ClockDefaultTime = -1;
      this._type = type;
    }

    public int ClockDefaultTime { get; set; }

    private void LocalizeControl()
    {
      this.Text = CommonStrings.CommonStrings.SetADCPTime;
      this.labelSetTime.Text = CommonStrings.CommonStrings.SetTime;
      this.labelLocal.Text = CommonStrings.CommonStrings.LocalTime;
      this.labelUTC.Text = CommonStrings.CommonStrings.UTCTime;
      this.buttonSetLocalTime.Text = CommonStrings.CommonStrings.SetLocal;
      this.buttonSetGMTTime.Text = CommonStrings.CommonStrings.SetGMT;
      this.labelManual.Text = CommonStrings.CommonStrings.ManualTime;
      this.buttonManualTime.Text = CommonStrings.CommonStrings.Set;
    }

    private void SetTime(bool utc)
    {
      this.Hide();
      if (this._port != null && this._port.IsOpen())
      {
        this.pauseableObject.Pause();
        AdcpCommunicator communicator = new AdcpCommunicator(this._port);
        communicator.SendBreakAndWait();
        string ErrorDescription = string.Empty;
        if (!communicator.SetAdcpTimeFromPc(utc, ref ErrorDescription))
        {
          this.pauseableObject.Resume();
          MessageBoxEx.Error(ErrorDescription);
        }
        else
        {
          this.pauseableObject.Resume();
          MessageBoxEx.Info(CommonStrings.CommonStrings.Info_ClockSetSuccessfully);
        }
      }
      this.Close();
    }

    private void SetManualTime(string manualTime)
    {
      this.Hide();
      if (this._port != null && this._port.IsOpen())
      {
        this.pauseableObject.Pause();
        AdcpCommunicator communicator = new AdcpCommunicator(this._port);
        communicator.SendBreakAndWait();
        string ErrorDescription = string.Empty;
        if (!communicator.SetAdcpTimeManual(manualTime, ref ErrorDescription))
        {
          this.pauseableObject.Resume();
          MessageBoxEx.Error(ErrorDescription);
        }
        else
        {
          this.pauseableObject.Resume();
          MessageBoxEx.Info(CommonStrings.CommonStrings.Info_ClockSetSuccessfully);
        }
      }
      this.Close();
    }

    private void UpdateTime(object sender, EventArgs e)
    {
      this.BeginInvoke((EventHandler) ((a, b) =>
      {
        DateTime now = DateTime.Now;
        DateTime utcNow = DateTime.UtcNow;
        if (this.panelLocal.Visible)
        {
          this.labelLocalTime.Text = now.ToLongTimeString();
          this.labelLocalDate.Text = now.ToShortDateString();
          this.labelLocalDiff.Text = (now - utcNow).TotalHours.ToString() + " " + CommonStrings.CommonStrings.UnitHours;
        }
        if (!this.panelUtc.Visible)
          return;
        this.labelUTCTime.Text = utcNow.ToLongTimeString();
        this.labelUTCDate.Text = utcNow.ToShortDateString();
      }));
    }

    private void SetClockForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      this.FormClosing -= new FormClosingEventHandler(this.SetClockForm_FormClosing);
      if (this._timer != null)
      {
        this._timer.Elapsed -= new System.Timers.ElapsedEventHandler(this.UpdateTime);
        this._timer.Enabled = false;
        this._timer = null;
      }
      if (this._port != null)
        this._port = null;
      this.Dispose();
    }

    private void buttonSetLocalTime_Click(object sender, EventArgs e)
    {
      this.SetTime(false);
      this.ClockDefaultTime = 0;
    }

    private void buttonSetGMTTime_Click(object sender, EventArgs e)
    {
      this.SetTime(true);
      this.ClockDefaultTime = 1;
    }

    private void buttonManualTime_Click(object sender, EventArgs e)
    {
      this.SetManualTime(this.dateTimePickerManual.Text);
    }

    private void SetClockForm_Load(object sender, EventArgs e)
    {
      bool singleClock = false;
      if (this._type == DisplayClockType.Local)
      {
        singleClock = true;
        this.panelUtc.Visible = false;
      }
      else if (this._type == DisplayClockType.GMT)
      {
        singleClock = true;
        this.panelUtc.Location = new Point(this.panelLocal.Location.X, this.panelLocal.Location.Y);
        this.panelLocal.Visible = false;
      }
      if (singleClock)
        this.Size = new Size(this.Width, this.Height - 88);
      this.UpdateTime(this, null);
      this._timer.Interval = 500.0;
      this._timer.Elapsed += new System.Timers.ElapsedEventHandler(this.UpdateTime);
      this._timer.Enabled = true;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.labelLocalDiff = new Label();
      this.labelSetTime = new Label();
      this.panelLocal = new Panel();
      this.labelLocal = new Label();
      this.labelLocalDate = new Label();
      this.labelLocalTime = new Label();
      this.buttonSetLocalTime = new HighlightButton();
      this.panelUtc = new Panel();
      this.labelUTC = new Label();
      this.labelUTCDate = new Label();
      this.labelUTCTime = new Label();
      this.buttonSetGMTTime = new HighlightButton();
      this.panelManual = new Panel();
      this.dateTimePickerManual = new DateTimePicker();
      this.labelManual = new Label();
      this.buttonManualTime = new HighlightButton();
      this.panelLocal.SuspendLayout();
      this.panelUtc.SuspendLayout();
      this.panelManual.SuspendLayout();
      this.SuspendLayout();
      this.labelLocalDiff.AutoSize = true;
      this.labelLocalDiff.Font = new Font("Segoe UI", 8.25f);
      this.labelLocalDiff.ForeColor = Color.White;
      this.labelLocalDiff.Location = new Point(173, 15);
      this.labelLocalDiff.Name = "labelLocalDiff";
      this.labelLocalDiff.Size = new Size(69, 13);
      this.labelLocalDiff.TabIndex = 22;
      this.labelLocalDiff.Text = "+1:00 hours";
      this.labelSetTime.AutoSize = true;
      this.labelSetTime.BackColor = Color.Transparent;
      this.labelSetTime.Font = new Font("Arial Unicode MS", 27.75f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.labelSetTime.ForeColor = Color.FromArgb(113, 143, 64);
      this.labelSetTime.Location = new Point(3, 3);
      this.labelSetTime.Name = "labelSetTime";
      this.labelSetTime.Size = new Size(154, 45);
      this.labelSetTime.TabIndex = 23;
      this.labelSetTime.Text = "Set Time";
      this.panelLocal.BackColor = Color.FromArgb(0, 91, 191);
      this.panelLocal.Controls.Add(this.labelLocal);
      this.panelLocal.Controls.Add(this.labelLocalDiff);
      this.panelLocal.Controls.Add(this.labelLocalDate);
      this.panelLocal.Controls.Add(this.labelLocalTime);
      this.panelLocal.Controls.Add(this.buttonSetLocalTime);
      this.panelLocal.Location = new Point(3, 51);
      this.panelLocal.Name = "panelLocal";
      this.panelLocal.Size = new Size(406, 86);
      this.panelLocal.TabIndex = 34;
      this.labelLocal.AutoSize = true;
      this.labelLocal.BackColor = Color.Transparent;
      this.labelLocal.Font = new Font("Arial Unicode MS", 18f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.labelLocal.ForeColor = Color.White;
      this.labelLocal.Location = new Point(3, 3);
      this.labelLocal.Name = "labelLocal";
      this.labelLocal.Size = new Size(122, 29);
      this.labelLocal.TabIndex = 0;
      this.labelLocal.Text = "Local Time";
      this.labelLocalDate.AutoSize = true;
      this.labelLocalDate.Font = new Font("Segoe UI", 8.25f);
      this.labelLocalDate.ForeColor = Color.White;
      this.labelLocalDate.Location = new Point(173, 62);
      this.labelLocalDate.Name = "labelLocalDate";
      this.labelLocalDate.Size = new Size(63, 13);
      this.labelLocalDate.TabIndex = 22;
      this.labelLocalDate.Text = "01/01/2020";
      this.labelLocalTime.AutoSize = true;
      this.labelLocalTime.Font = new Font("Segoe UI", 20.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.labelLocalTime.ForeColor = Color.White;
      this.labelLocalTime.Location = new Point(4, 43);
      this.labelLocalTime.Name = "labelLocalTime";
      this.labelLocalTime.Size = new Size(163, 37);
      this.labelLocalTime.TabIndex = 22;
      this.labelLocalTime.Text = "10:21:34 am";
      this.buttonSetLocalTime.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.buttonSetLocalTime.BackColor = Color.Transparent;
      this.buttonSetLocalTime.DialogResult = DialogResult.OK;
      this.buttonSetLocalTime.DisabledTextColor = Color.LightGray;
      this.buttonSetLocalTime.FlatStyle = FlatStyle.Flat;
      this.buttonSetLocalTime.Font = new Font("Segoe UI", 12f);
      this.buttonSetLocalTime.ForeColor = Color.White;
      this.buttonSetLocalTime.HighlightColor = Color.FromArgb(0, 64, 0);
      this.buttonSetLocalTime.HighlightTextColor = Color.White;
      this.buttonSetLocalTime.ImageAlign = ContentAlignment.MiddleLeft;
      this.buttonSetLocalTime.Location = new Point(298, 48);
      this.buttonSetLocalTime.Name = "buttonSetLocalTime";
      this.buttonSetLocalTime.Size = new Size(102, 31);
      this.buttonSetLocalTime.TabIndex = 18;
      this.buttonSetLocalTime.Text = "Set Local";
      this.buttonSetLocalTime.UseVisualStyleBackColor = false;
      this.buttonSetLocalTime.Click += new EventHandler(this.buttonSetLocalTime_Click);
      this.panelUtc.BackColor = Color.FromArgb(84, 188, 0);
      this.panelUtc.Controls.Add(this.labelUTC);
      this.panelUtc.Controls.Add(this.labelUTCDate);
      this.panelUtc.Controls.Add(this.labelUTCTime);
      this.panelUtc.Controls.Add(this.buttonSetGMTTime);
      this.panelUtc.Location = new Point(3, 143);
      this.panelUtc.Name = "panelUtc";
      this.panelUtc.Size = new Size(406, 86);
      this.panelUtc.TabIndex = 34;
      this.labelUTC.AutoSize = true;
      this.labelUTC.BackColor = Color.Transparent;
      this.labelUTC.Font = new Font("Arial Unicode MS", 18f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.labelUTC.ForeColor = Color.White;
      this.labelUTC.Location = new Point(3, 3);
      this.labelUTC.Name = "labelUTC";
      this.labelUTC.Size = new Size(165, 29);
      this.labelUTC.TabIndex = 0;
      this.labelUTC.Text = "GMT/UTC Time";
      this.labelUTCDate.AutoSize = true;
      this.labelUTCDate.Font = new Font("Segoe UI", 8.25f);
      this.labelUTCDate.ForeColor = Color.White;
      this.labelUTCDate.Location = new Point(173, 62);
      this.labelUTCDate.Name = "labelUTCDate";
      this.labelUTCDate.Size = new Size(63, 13);
      this.labelUTCDate.TabIndex = 22;
      this.labelUTCDate.Text = "01/01/2020";
      this.labelUTCTime.AutoSize = true;
      this.labelUTCTime.Font = new Font("Segoe UI", 20.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.labelUTCTime.ForeColor = Color.White;
      this.labelUTCTime.Location = new Point(4, 43);
      this.labelUTCTime.Name = "labelUTCTime";
      this.labelUTCTime.Size = new Size(163, 37);
      this.labelUTCTime.TabIndex = 22;
      this.labelUTCTime.Text = "10:21:34 am";
      this.buttonSetGMTTime.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.buttonSetGMTTime.BackColor = Color.Transparent;
      this.buttonSetGMTTime.DialogResult = DialogResult.OK;
      this.buttonSetGMTTime.DisabledTextColor = Color.LightGray;
      this.buttonSetGMTTime.FlatStyle = FlatStyle.Flat;
      this.buttonSetGMTTime.Font = new Font("Segoe UI", 12f);
      this.buttonSetGMTTime.ForeColor = Color.White;
      this.buttonSetGMTTime.HighlightColor = Color.FromArgb(0, 64, 0);
      this.buttonSetGMTTime.HighlightTextColor = Color.White;
      this.buttonSetGMTTime.ImageAlign = ContentAlignment.MiddleLeft;
      this.buttonSetGMTTime.Location = new Point(298, 48);
      this.buttonSetGMTTime.Name = "buttonSetGMTTime";
      this.buttonSetGMTTime.Size = new Size(102, 31);
      this.buttonSetGMTTime.TabIndex = 18;
      this.buttonSetGMTTime.Text = "Set GMT";
      this.buttonSetGMTTime.UseVisualStyleBackColor = false;
      this.buttonSetGMTTime.Click += new EventHandler(this.buttonSetGMTTime_Click);
      this.panelManual.BackColor = Color.FromArgb(188, 84, 0);
      this.panelManual.Controls.Add(this.dateTimePickerManual);
      this.panelManual.Controls.Add(this.labelManual);
      this.panelManual.Controls.Add(this.buttonManualTime);
      this.panelManual.Location = new Point(3, 235);
      this.panelManual.Name = "panelManual";
      this.panelManual.Size = new Size(406, 86);
      this.panelManual.TabIndex = 35;
      this.dateTimePickerManual.CustomFormat = "yy/MM/dd HH:mm:ss";
      this.dateTimePickerManual.Format = DateTimePickerFormat.Custom;
      this.dateTimePickerManual.Location = new Point(8, 57);
      this.dateTimePickerManual.Name = "dateTimePickerManual";
      this.dateTimePickerManual.Size = new Size(200, 20);
      this.dateTimePickerManual.TabIndex = 19;
      this.labelManual.AutoSize = true;
      this.labelManual.BackColor = Color.Transparent;
      this.labelManual.Font = new Font("Arial Unicode MS", 18f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.labelManual.ForeColor = Color.White;
      this.labelManual.Location = new Point(3, 3);
      this.labelManual.Name = "labelManual";
      this.labelManual.Size = new Size(139, 29);
      this.labelManual.TabIndex = 0;
      this.labelManual.Text = "manual time";
      this.buttonManualTime.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.buttonManualTime.BackColor = Color.Transparent;
      this.buttonManualTime.DialogResult = DialogResult.OK;
      this.buttonManualTime.DisabledTextColor = Color.LightGray;
      this.buttonManualTime.FlatStyle = FlatStyle.Flat;
      this.buttonManualTime.Font = new Font("Segoe UI", 12f);
      this.buttonManualTime.ForeColor = Color.White;
      this.buttonManualTime.HighlightColor = Color.FromArgb(0, 64, 0);
      this.buttonManualTime.HighlightTextColor = Color.White;
      this.buttonManualTime.ImageAlign = ContentAlignment.MiddleLeft;
      this.buttonManualTime.Location = new Point(298, 48);
      this.buttonManualTime.Name = "buttonManualTime";
      this.buttonManualTime.Size = new Size(102, 31);
      this.buttonManualTime.TabIndex = 18;
      this.buttonManualTime.Text = "set";
      this.buttonManualTime.UseVisualStyleBackColor = false;
      this.buttonManualTime.Click += new EventHandler(this.buttonManualTime_Click);
      this.AutoScaleDimensions = new SizeF(6f, 13f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.BackColor = Color.White;
      this.ClientSize = new Size(412, 324);
      this.Controls.Add(this.panelManual);
      this.Controls.Add(this.labelSetTime);
      this.Controls.Add(this.panelUtc);
      this.Controls.Add(this.panelLocal);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "SetClockForm";
      this.ShowIcon = false;
      this.SizeGripStyle = SizeGripStyle.Hide;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "Set Time";
      this.FormClosing += new FormClosingEventHandler(this.SetClockForm_FormClosing);
      this.Load += new EventHandler(this.SetClockForm_Load);
      this.panelLocal.ResumeLayout(false);
      this.panelLocal.PerformLayout();
      this.panelUtc.ResumeLayout(false);
      this.panelUtc.PerformLayout();
      this.panelManual.ResumeLayout(false);
      this.panelManual.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
