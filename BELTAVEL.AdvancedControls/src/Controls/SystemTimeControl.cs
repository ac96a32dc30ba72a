/*
 * Shows the instrument's clock by reading its time once and then advancing it locally from the PC
 * clock. UpdateSystemTime pauses other traffic, asks the device for its time and stores the gap
 * from the PC time; every half second the timer adds that gap to DateTime.Now. Set Time opens the
 * clock dialog and reads the device again after an OK result.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BELTAVEL.CommonStrings;
using BELTAVEL.Communications;

namespace BELTAVEL.AdvancedControls.Controls
{
  public partial class SystemTimeControl : RealTimePanelControl
  {
    private Timer _timer = new Timer();
    private DateTime _clock = DateTime.Now;
    /// <summary>
    /// Device time minus PC time; it stays zero until the first successful read, so the label shows
    /// PC time until then.
    /// </summary>
    private TimeSpan _diff;

    public SystemTimeControl()
    {
      this.InitializeComponent();
      this.LocalizeControl();
      this._timer.Interval = 500;
      this._timer.Tick += new EventHandler(this.UpdateClock);
      this._timer.Start();
    }

    ~SystemTimeControl()
    {
      this.Cleanup();
    }

    public void Cleanup()
    {
      if (this._timer != null)
      {
        if (this._timer.Enabled)
          this._timer.Stop();
        this._timer.Tick -= new EventHandler(this.UpdateClock);
      }
      base.Cleanup();
    }

    private void LocalizeControl()
    {
      this.labelSysTime.Text = CommonStrings.CommonStrings.SystemTime;
      this.buttonSetTime.Text = CommonStrings.CommonStrings.SetTime;
    }

    [Category("Custom")]
    public bool ButtonVisibility
    {
      get
      {
        return this.buttonSetTime.Visible;
      }
      set
      {
        this.buttonSetTime.Visible = value;
      }
    }

    private void buttonSetTime_Click(object sender, EventArgs e)
    {
      // Each set button in the dialog returns OK; a null or closed port skips the dialog entirely.
      if (this.Port == null || !this.Port.IsOpen() || new SetClockForm(this.Port) { pauseableObject = this.pausableObject }.ShowDialog() != DialogResult.OK)
        return;
      this.UpdateSystemTime();
    }

    private void UpdateClock(object sender, EventArgs e)
    {
      DateTime dateTime = DateTime.Now + this._diff;
      this.labelSystemTime.Text = dateTime.ToLongTimeString();
      this.labelSystemDate.Text = dateTime.ToShortDateString();
    }

    public void UpdateSystemTime()
    {
      if (this.Port == null || !this.Port.IsOpen())
        return;
      if (this._timer.Enabled)
        this._timer.Stop();
      AdcpCommunicator communicator = new AdcpCommunicator(this.Port);
      DateTime now = DateTime.Now;
      this.pausableObject.Pause();
      DateTime? time = communicator.GetTime();
      this.pausableObject.Resume();
      // On a failed read the timer stays stopped, so the label freezes on its last value.
      if (!time.HasValue)
        return;
      this._clock = time.Value;
      // For example, a device reply of 10:00:00 read at PC time 09:59:58.5 becomes 10:00:01, which
      // gives a gap of +2.5 s.
      this._clock = this._clock.AddMilliseconds(1000.0);
      this._diff = this._clock - now;
      this._timer.Start();
    }
  }
}
