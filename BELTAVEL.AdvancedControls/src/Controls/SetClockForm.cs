/*
 * Holds the dialog's refresh timer, the object paused during port traffic, the port, and which
 * clock panels show.
 */
using System.Timers;
using System.Windows.Forms;
using BELTAVEL.CommonStrings;
using BELTAVEL.Communications;

namespace BELTAVEL.AdvancedControls.Controls
{
  public partial class SetClockForm : Form
  {
    private System.Timers.Timer _timer = new System.Timers.Timer();
    public IPauseableObject pauseableObject;
    private BasePort _port;
    private DisplayClockType _type;
  }
}
