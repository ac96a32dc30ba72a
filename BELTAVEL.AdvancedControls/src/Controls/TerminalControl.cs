/*
 * Received bytes arrive through the port's DataReceived event and are turned into lines of text or
 * hex digits in the _lines buffer. A UI timer copies that buffer into the read-only rich text box
 * at most every 250 ms, and only when a flag has been raised. Keys typed into the box go straight
 * to the port one byte at a time. The command box below sends a whole line ending in a carriage
 * return and records it in the command manager's history. Breaks, display mode, disabling and
 * clearing are driven from tool strip menus. Logging is switched by the owner through
 * ChangeLogStatus, and the control is told of it through StartLoggingAnimation,
 * StopLoggingAnimation and SetLogPath, which drive the byte counter and path on the top strip.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using BELTAVEL.Communications;
using BELTAVEL.AdvancedControls.Business;
using BELTAVEL.Data.Interfaces;
using BELTAVEL.Controls;
using BELTAVEL.Controls.Common;
using BELTAVEL.CommonStrings;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace BELTAVEL.AdvancedControls.Controls {
  public partial class TerminalControl : UserControl, ITerminal {
    /// <summary>
    /// Caps the text box length in characters. The constructor assigns it to MaxLength, replacing
    /// the designer's larger value, and UpdateTerminalUI keeps only the last this-many characters
    /// of the joined buffer.
    /// </summary>
    private static readonly int Max_Display_Characters = 25000;

    private List<string> _lines = new List<string>();     // index is line number, string is buffer used for current line
    private int _colNum;                                  // 0 base column number
    /// <summary>
    /// Upper bound on buffered lines. ProcessData and ProcessDataHex drop lines from the front
    /// three at a time once it is passed, so 1501 lines become 1498.
    /// </summary>
    private readonly int MAX_LINES = 1500;

    /// <summary>
    /// Appended to every command sent from the history box; the history itself stores the command
    /// without it.
    /// </summary>
    private string COMMAND_END =  "\r" ;

    /// <summary>
    /// Code page 437 turns each received byte into one display character in ProcessData.
    /// </summary>
    private Encoding _encode = Encoding.GetEncoding(437);

    /// <summary>
    /// Kept across calls so a carriage return ending one received chunk and a line feed starting
    /// the next still give one line break.
    /// </summary>
    private bool _previousWasCarriageReturn;

    private System.Windows.Forms.Timer _timerLog = new System.Windows.Forms.Timer();
    /// <summary>
    /// Redraw timer, run at 250 ms only while the control is visible; it repaints only when
    /// ReadyForUpdate has been raised.
    /// </summary>
    private System.Windows.Forms.Timer _timerUIUpdate = new System.Windows.Forms.Timer();
    private object _lock = new object();
    /// <summary>
    /// Raised after data is processed and cleared by the timer tick, so many received chunks
    /// between two ticks cost a single redraw.
    /// </summary>
    private bool _readyForUpdate;
    
    private CommandHistoryControl commandHistoryControl = new CommandHistoryControl();
    private ToolStripControlHost toolStripControlHost = null;

    /// <summary>
    /// When set, received data is dropped before display and the text box turns light yellow; bytes
    /// are still counted while logging.
    /// </summary>
    private bool disabled = false;
    private bool logging = false;
    private string _logName = "";
    /// <summary>
    /// Running count shown by _timerLog: every received byte while logging, plus the characters of
    /// text passed to AppendText in blue.
    /// </summary>
    private ulong _bytes = 0;

    public bool Silent { get; set; }

    [DllImport("user32.dll")]
    public static extern bool LockWindowUpdate(IntPtr hWndLock);

    public CommandManager CommandManager { get; set; }
    private bool _showHex;
    private BasePort _port;

    /// <summary>
    /// Swapping ports unsubscribes the old port before subscribing the new one, so only the current
    /// port feeds status and data into this control. The hard break item is enabled only for serial
    /// ports; assigning null leaves its state as it was.
    /// </summary>
    public BasePort Port {
      get { return _port; }
      set {
        if (value != _port) {
          if (_port != null) {
            _port.StatusChanged -= OnPortStatusChanged;
            _port.DataReceived -= OnDataReceived;
          }

          _port = value;

          if (_port != null) {
            _port.StatusChanged += OnPortStatusChanged;
            _port.DataReceived += OnDataReceived;

            hardBreakToolStripMenuItem.Enabled = _port.PortType == PortType.BELTAVEL_Serial;
          }
        }
      }
    }

    /// <summary>
    /// Written from OnDataReceived, EchoCharacters and the timer tick; the setter takes the lock
    /// only when the value actually changes.
    /// </summary>
    public bool ReadyForUpdate {
      get { return _readyForUpdate; }
      set {
        if (_readyForUpdate != value){
          lock (_lock) {
            _readyForUpdate = value;
          }
        }
      }
    }
    
    /// <summary>
    /// Only switches the mode and the two menu checks. Text already in the buffer keeps the format
    /// it was built in, and new data uses the new one.
    /// </summary>
    public bool ShowHex {
      get { return _showHex; }
      set {
        _showHex = value;
        displayHexToolStripMenuItem.Checked = value;
        displayAsciiToolStripMenuItem.Checked = !value;
      }
    }

    /// <summary>
    /// Stored on the port, so with no port the getter reports Soft and the setter does nothing,
    /// leaving the menu checks unchanged. Setting it keeps exactly one of the two break items
    /// checked.
    /// </summary>
    public BreakType BreakType {
      get {
        if (Port != null)
          return Port.BreakType;
        else
          return BreakType.SoftwareBreak;
      }
      set {
        if (Port == null)
          return;

        Port.BreakType = value;
        softBreakToolStripMenuItem.Checked = (value == BreakType.SoftwareBreak);
        hardBreakToolStripMenuItem.Checked = (value == BreakType.HardwareBreak);
      }
    }

    public delegate void StopScripHandler();
    public event StopScripHandler StopScript;

    public delegate void ChangeLogStatusHandler();
    public event ChangeLogStatusHandler ChangeLogStatus;

    public delegate void RenameHandler(string name);

    /// <summary>
    /// Wires the history box's Enter key, drop-down and click to the same send path as the Send
    /// button. Both timers are only hooked up here; the redraw timer starts in
    /// TerminalControl_VisibleChanged and the log timer in StartLoggingAnimation.
    /// </summary>
    public TerminalControl() {
      InitializeComponent();

      LocalizeControl();

      this.textBoxReceived.MaxLength = Max_Display_Characters;
      this.commandHistoryControl.comboBox.KeyPress += new KeyPressEventHandler(toolStripSpringTextBoxInput_KeyPress);
      this.commandHistoryControl.comboBox.DropDown += new EventHandler(toolStripSpringTextBoxInput_DropDown);
      this.commandHistoryControl.Click += new EventHandler(buttonSend_Click);
      this.toolStripBottom.Renderer = new BELTAVELRenderer();
      this.textBoxReceived.SetDoubleBuffered();
      this.AddToolStripCustomControls();


      _timerLog.Tick += new EventHandler(_timerLog_Tick);
      _timerUIUpdate.Tick += new EventHandler(_timerUIUpdate_Tick);

      this.CommandManager = null;
    }

    /// <summary>
    /// Shows or hides the whole top strip, which holds the log button, path, byte counter and find
    /// box.
    /// </summary>
    public void ShowLoggingStatus(bool show) {
      this.toolStripTop.Visible = show;
    }

    /// <summary>
    /// When the control is wider than 500 pixels the full log path is shown, otherwise just its
    /// file name. The box is sized to the measured text plus 10 pixels.
    /// </summary>
    private void UpdateLogName() {
      var path = Path.GetFileName(_logName);

      var textSize = TextRenderer.MeasureText(_logName, toolStripTextBoxLogPath.Font);
      var textSize2 = TextRenderer.MeasureText(path, toolStripTextBoxLogPath.Font);

      if (this.Width > 500) {
        toolStripTextBoxLogPath.Size = new Size(textSize.Width + 10, 25);
        toolStripTextBoxLogPath.Text = _logName;
      }
      else {
        toolStripTextBoxLogPath.Size = new Size(textSize2.Width + 10, 25);
        toolStripTextBoxLogPath.Text = path;
      }
    }
    
    /// <summary>
    /// Reads the logging flag, so it must come after StartLoggingAnimation for the path box and
    /// copy button to appear. When not logging it only stores the name and hides both.
    /// </summary>
    public void SetLogPath(string name)   {
      _logName = name;
      this.toolStripTextBoxLogPath.Visible = logging;
      this.toolStripButtonCopyPath.Visible = logging;

      if (logging) 
        UpdateLogName();      
    }

    /// <summary>
    /// Uses Invoke, so a caller on another thread waits until the UI thread has set the label.
    /// </summary>
    public void SetScriptLabel(string text) {
      this.Invoke(new Action(() => {
        this.toolStripLabelScript.Text = text;
      }));
    }

    /// <summary>
    /// CRLF pairs are removed first, so the text lands on one buffer line. It fills the trailing
    /// empty line if there is one, otherwise a new line, and then an empty line is added with the
    /// column reset so received data starts below it. It redraws at once instead of waiting for the
    /// timer.
    /// </summary>
    public void AppendText(string text, Color color, Font font = null) {
      text = text.Replace("\r\n", "");
      if (_lines.Count > 0 && string.IsNullOrEmpty(_lines[_lines.Count - 1]))
        _lines[_lines.Count - 1] = text;
      else
        _lines.Add(text);

      _lines.Add(string.Empty);
      _colNum = 0;

      if (logging && color == Color.Blue)
        _bytes += (ulong)text.Length;

      UpdateTerminalUI();
    }

    public void SetMainFocus() {
      this.Focus();
      textBoxReceived.Focus();
    }

    public bool EchoChars { get; set; }

    /// <summary>
    /// Switches the bottom strip between large sizes (20 pt command text, 16.5 pt output) and
    /// normal sizes (9 pt, 8.25 pt). The break button keeps AutoSize off in both modes, while the
    /// other two buttons follow the flag. Layout is suspended so the strip lays out once at the
    /// end.
    /// </summary>
    public void ShowLargeFonts(bool largeFonts = false) {
      toolStripBottom.SuspendLayout();
      toolStripDropDownButton.AutoSize = largeFonts;
      toolStripDropDownButton.Size = largeFonts ? new Size(60, 53) : new System.Drawing.Size(29, 22);
      toolStripDropDownButton.ImageScaling = largeFonts ? ToolStripItemImageScaling.None : ToolStripItemImageScaling.SizeToFit;
      toolStripDropDownButton.DisplayStyle = largeFonts ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Image;

      toolStripSplitButtonBreak.AutoSize = false;
      toolStripSplitButtonBreak.Size = largeFonts ? new Size(60, 53) : new System.Drawing.Size(29, 22);
      toolStripSplitButtonBreak.ImageScaling = largeFonts ? ToolStripItemImageScaling.None : ToolStripItemImageScaling.SizeToFit;
      toolStripSplitButtonBreak.DisplayStyle = largeFonts ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Image;

      toolStripButtonSend.AutoSize = largeFonts;
      toolStripButtonSend.Size = largeFonts ? new Size(60, 53) : new System.Drawing.Size(29, 22);
      toolStripButtonSend.ImageScaling = largeFonts ? ToolStripItemImageScaling.None : ToolStripItemImageScaling.SizeToFit;
      toolStripButtonSend.DisplayStyle = largeFonts ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Image;

      float fontSize = largeFonts ? 20f : 9f;
      float fontSizeReceived = largeFonts ? 16.5f : 8.25f;

      this.textBoxReceived.Font = new System.Drawing.Font("Courier New", fontSizeReceived, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);

      this.commandHistoryControl.comboBox.Font = new System.Drawing.Font("Segoe UI", fontSize, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);


      this.commandHistoryControl.Padding = largeFonts ? new System.Windows.Forms.Padding(2) : new System.Windows.Forms.Padding(0);
      this.Padding = largeFonts ? new System.Windows.Forms.Padding(2) : new System.Windows.Forms.Padding(0);

      toolStripBottom.ResumeLayout();
    }

    /// <summary>
    /// Composited painting double-buffers the control and its children, which cuts flicker when the
    /// text box is rewritten on every redraw.
    /// </summary>
    protected override CreateParams CreateParams {
      get {
        CreateParams cp = base.CreateParams;
        cp.ExStyle |= 0x02000000;  // Turn on WS_EX_COMPOSITED
        return cp;
      }
    }

    private void OnChangeLogStatus() {
      if (ChangeLogStatus != null)
        ChangeLogStatus();
    }

    private void OnStopScript() {
      if (StopScript != null)
        StopScript();
    }

    /// <summary>
    /// Runs on the UI thread while visible. The flag is cleared before redrawing, so data arriving
    /// during the redraw raises it again for the next tick.
    /// </summary>
    private void _timerUIUpdate_Tick(object sender, EventArgs e) {
      if (this.ReadyForUpdate) {
        this.ReadyForUpdate = false;
        UpdateTerminalUI();
      }
    }

    /// <summary>
    /// Hosts the command history control on the bottom strip. Until this runs toolStripControlHost
    /// is null, which SetHistorySize checks because the strip already lays out inside
    /// InitializeComponent.
    /// </summary>
    private void AddToolStripCustomControls() {
      this.toolStripBottom.SuspendLayout();
      this.toolStripControlHost = new ToolStripControlHost(this.commandHistoryControl);
      this.toolStripBottom.Items.Add(this.toolStripControlHost);
      this.toolStripBottom.ResumeLayout();
    }

    /// <summary>
    /// The background is set together with the command box: white when open, light yellow if
    /// disabled, and light gray when closed. When the call comes from another thread, both are
    /// posted to the UI thread with BeginInvoke; otherwise they run at once. A closed port disables
    /// the box and clears any half-typed command.
    /// </summary>
    private void OnPortStatusChanged() {
      if (_port == null)
        return;

      bool isOpen = _port.IsOpen();

      try {
        EventHandler update = delegate {
            if (isOpen)
              this.textBoxReceived.BackColor = disabled ? Color.LightYellow : Color.White;
            else
              this.textBoxReceived.BackColor = Color.LightGray;

            if (isOpen) {
              this.toolStripBottom.Enabled = true;
              this.textBoxReceived.Enabled = true;
              this.commandHistoryControl.comboBox.Enabled = true;
            }
            else {
              this.toolStripBottom.Enabled = true;
              this.commandHistoryControl.comboBox.Enabled = false;
              this.commandHistoryControl.comboBox.Text = string.Empty;
            }
        };
        if (this.InvokeRequired)
          this.textBoxReceived.BeginInvoke(update);
        else
          update(this, EventArgs.Empty);
      }
      catch (Exception e) { }
    }

    private void ClearData() {
      _lines.Clear();
      _colNum = 0;
    }

    /// <summary>
    /// Logging counts the bytes before the Silent and disabled checks, so the counter keeps running
    /// while display is suppressed; the data is read from the event args once either way. The
    /// buffer is then updated and the flag raised for the next timer tick instead of redrawing
    /// here.
    /// </summary>
    private void OnDataReceived(object sender, PortDataReceivedEventArgs e) {
      byte[] data = null;

      if (logging) {
        data = e.ReceivedData();
        _bytes += (ulong)data.Length;
      }

      if (Silent || disabled)
        return;

      if (!logging)
        data = e.ReceivedData();

      lock (_lock) {
        if (ShowHex)
          ProcessDataHex(data);
        else
          ProcessData(data);
      }

      this.ReadyForUpdate = true;

    }

    /// <summary>
    /// Rebuilds the whole text from _lines joined by line feeds and keeps only the tail that fits
    /// MaxLength: 26000 joined characters against a 25000 limit drop the first 1000. The caret then
    /// moves to the end and the box scrolls down so the newest data is in view.
    /// </summary>
    private void UpdateTerminalUI() {
      try {
        // LockWindowUpdate stops the text box from painting while its text is replaced; passing
        // zero afterwards lets it paint again. Where user32 lacks it the text is replaced unlocked.
        try { LockWindowUpdate(this.textBoxReceived.Handle); } catch (EntryPointNotFoundException) { }


        lock (_lock) {
        int linesCount = _lines.Count;

        if (linesCount > 0) {
          var result = new StringBuilder(_lines[0]);
          for (var i = 1; i < linesCount; i++) {
            result.Append("\n");
            if (i < _lines.Count)
              result.Append(_lines[i]);
          }

          var data = result.ToString();
          var charNum = data.Length - this.textBoxReceived.MaxLength;
          if (charNum > 0)
            data = data.Substring(charNum);

          this.textBoxReceived.Text = data;
        }
        else
          this.textBoxReceived.Text = "";
        }

        // Clears the undo history that each replacement of Text would otherwise build up.
        this.textBoxReceived.ClearUndo();
        this.textBoxReceived.SelectionStart = this.textBoxReceived.Text.Length;
        this.textBoxReceived.ScrollToBottom();
      }
      catch (Exception e) { }

      try { LockWindowUpdate(IntPtr.Zero); } catch (EntryPointNotFoundException) { }
    }

    /// <summary>
    /// Acts only when EchoChars is set. Each char is narrowed to its low 8 bits and fed through the
    /// same processing as received data, so sent text looks as if it had been received. The redraw
    /// waits for the next timer tick.
    /// </summary>
    private void EchoCharacters(string s) {
      if (EchoChars) {
        byte[] data = new byte[s.Length];
        for (int i = 0; i < s.Length; i++)
          data[i] = (byte)s[i];

        if (ShowHex)
          ProcessDataHex(data);
        else
          ProcessData(data);

        ReadyForUpdate = true;
      }
    }

    /// <summary>
    /// The port and the echo get the command plus COMMAND_END, while the history gets the bare
    /// command: typing ID sends ID followed by a carriage return and stores ID.
    /// </summary>
    private void buttonSend_Click(object sender, EventArgs e) {
      if (_port.IsOpen()) {
        string command = this.commandHistoryControl.comboBox.Text;
        string commandEnd = command + COMMAND_END;
        _port.Write(commandEnd);
        EchoCharacters(commandEnd);
        this.commandHistoryControl.comboBox.Text = string.Empty;

        if (this.CommandManager != null)
          this.CommandManager.AddCommandToMRU(command);
      }
    }

    /// <summary>
    /// Case-insensitive search of the displayed text that starts after the current selection and
    /// wraps to the top when no match lies beyond it. With text "ab ab", search "ab" and caret at
    /// 0, the search begins at 0+2=2, finds "ab" at offset 1 of the rest and selects from 3. A
    /// second search starts at 5, the end, so it wraps and selects from 0. With no match the
    /// caret goes to the end and false is returned.
    /// </summary>
    private bool FindText(string text) {
      var found = false;
      if (!string.IsNullOrEmpty(text)) {
        text = text.ToLower();
        var content = this.textBoxReceived.Text.ToLower();
        found = content.Contains(text);
        if (found) {
          var index = this.textBoxReceived.SelectionStart;

          var newcontent = content;

          if (index >= 0) {
            var nextpos = index + text.Length;
            if (newcontent.Length > nextpos) {
              var newcontent2 = newcontent.Substring(nextpos);
              if (!string.IsNullOrEmpty(newcontent2) && newcontent2.Contains(text)) {
                newcontent = newcontent2;
                index = nextpos;
              }
              else
                index = 0;
            }
            else
              index = 0;
          }

          var realIdx = index + newcontent.IndexOf(text);

          this.textBoxReceived.Focus();
          this.textBoxReceived.SelectionStart = realIdx;
          this.textBoxReceived.SelectionLength = text.Length;
        }
      }

      if (!found) {
        this.textBoxReceived.Focus();
        this.textBoxReceived.SelectionStart = this.textBoxReceived.Text.Length;
        this.textBoxReceived.SelectionLength = 0;
      }

      return found;
    }

    /// <summary>
    /// Ctrl+V writes clipboard text straight to the port instead of pasting into the read-only box.
    /// Return is suppressed so KeyPress does not also send it, and a single carriage return goes
    /// out instead. F3 repeats the search, and Ctrl+F moves focus to the find box.
    /// </summary>
    private void textBoxReceived_KeyDown(object sender, KeyEventArgs e) {
      if ((e.Control) && (e.KeyCode == Keys.V)) {
        e.Handled = true;
        if (_port.IsOpen()) {
          if (Clipboard.ContainsText(TextDataFormat.Text)) {
            string text = Clipboard.GetData(DataFormats.Text).ToString();
            _port.Write(text);
          }
        }
      }
      else if (e.KeyCode == Keys.Return) {
        e.SuppressKeyPress = true;
        if (_port.IsOpen())
          _port.Write("\r");
      }
      else if (e.KeyCode == Keys.F3) {
        FindText(this.toolStripTextFind.Text);
      }
      else if ((e.Control) && (e.KeyCode == Keys.F)) {
        this.toolStripTextFind.Focus();
        base.OnKeyDown(e);
      }
      else
        base.OnKeyDown(e);
    }

    /// <summary>
    /// Every other typed character goes to the port as one byte and is echoed. Character 22, which
    /// Ctrl+V produces, is skipped because KeyDown already handled the paste. Handled stops the box
    /// from inserting anything itself.
    /// </summary>
    private void textBoxReceived_KeyPress(object sender, KeyPressEventArgs e) {
      e.Handled = true;

      if (_port.IsOpen() && e.KeyChar != 22) {
        _port.Write(new byte[] { (byte)e.KeyChar }, 0, 1);
        string keyChar = string.Empty + e.KeyChar;
        EchoCharacters(keyChar);
      }
    }

    private void buttonBreak_Click(object sender, EventArgs e) {
      OnStopScript();

      if (hardBreakToolStripMenuItem.Checked)
        _port.SendBreak(500);
      else {
        string cmd = "===";
        _port.Write(cmd);
        EchoCharacters(cmd);
      }
    }

    // Helper method to put the string into a nice string in hex format  
    public static string StringArrayToHexString(string s) {
      // Each char becomes two uppercase hex digits of its low 8 bits, with no separator: "A1"
      // gives "4131".
      StringBuilder ret = new StringBuilder(s.Length * 2);

      foreach (char c in s) {
        ret.AppendFormat("{0:X2}", (byte)c);
      }
      return ret.ToString();
    }

    // Helper method to put the byte array into a nice string in hex format

    public static string ByteArrayToHexString(byte[] ba) {
      // Room for three characters per byte covers the two hex digits plus a possible newline. Each
      // line feed byte (10) also ends the output line, so {0x41, 0x0A, 0x42} gives "410A" and then
      // "42" on the next line.
      StringBuilder hex = new StringBuilder(ba.Length * 3);
      foreach (byte b in ba) {
        hex.AppendFormat("{0:X2}", b);
        if (b == 10)
          hex.Append('\n');
      }
      return hex.ToString();
    }

    /// <summary>
    /// Stops any running script first, then makes Hard the current break type so the split button
    /// repeats it. It transmits only when a port is open.
    /// </summary>
    private void SendHardBreak() {
      OnStopScript();
      BreakType = BreakType.HardwareBreak;

      if ((Port != null) && Port.IsOpen())
        Port.SendBreak(500);
    }

    /// <summary>
    /// CheckOnClick toggles the item before this runs. With a port present, setting BreakType then
    /// checks it explicitly, so clicking an item that is already checked leaves it checked.
    /// </summary>
    private void hardBreakToolStripMenuItem_Click(object sender, EventArgs e) {
      SendHardBreak();
    }

    /// <summary>
    /// Same order as SendHardBreak, but the break is the three characters === written as text and
    /// echoed like typed input.
    /// </summary>
    private void SendSoftBreak() {
      OnStopScript();
      BreakType = BreakType.SoftwareBreak;

      if ((Port != null) && Port.IsOpen()) {
        string cmd = "===";
        Port.Write(cmd);
        EchoCharacters(cmd);
      }
    }

    private void softBreakToolStripMenuItem_Click(object sender, EventArgs e) {
      SendSoftBreak();
    }

    /// <summary>
    /// Runs every 200 ms while logging to show the running byte count.
    /// </summary>
    private void _timerLog_Tick(object sender, EventArgs e) {
      this.toolStripLabel.Text = _bytes.ToString() + " bytes";
    }

    /// <summary>
    /// Zeroes the counter before turning logging on, so each log session counts from 0. Call it
    /// before SetLogPath so the path controls become visible.
    /// </summary>
    public void StartLoggingAnimation() {
      _bytes = 0;

      logging = true;
      _timerLog.Interval = 200;
      _timerLog.Start();

      this.toolStripButtonLog.ToolTipText = "Stop Logging";

    }

    /// <summary>
    /// Stops the counter display and clears its label; _bytes keeps its last value until the next
    /// start.
    /// </summary>
    public void StopLoggingAnimation() {
      _timerLog.Stop();

      logging = false;
      this.toolStripLabel.Text = "";

      this.toolStripButtonLog.ToolTipText = "Log to File";
    }

    /// <summary>
    /// Empties both the text box and the line buffer; clearing only the box would let the next
    /// redraw bring the old lines back.
    /// </summary>
    public void ClearWindow() {
      textBoxReceived.Clear();
      _lines.Clear();
      _colNum = 0;
    }

    private void clearToolStripMenuItem_Click(object sender, EventArgs e) {
      ClearWindow();
    }

    private void displayHexToolStripMenuItem_Click(object sender, EventArgs e) {
      ShowHex = true;
    }

    private void displayAsciiToolStripMenuItem_Click(object sender, EventArgs e) {
      ShowHex = false;
    }

    private void LoggingStatus_Click(object sender, EventArgs e) {
      OnChangeLogStatus();
    }

    /// <summary>
    /// Repeats whichever break type was last chosen. With no port, BreakType reads Soft and nothing
    /// is sent because the open-port check fails.
    /// </summary>
    private void toolStripSplitButtonBreak_ButtonClick(object sender, EventArgs e) {
      if (BreakType == BreakType.SoftwareBreak)
        SendSoftBreak();
      else
        SendHardBreak();
    }

    /// <summary>
    /// Alt+B anywhere in the control fires the current break; the null EventArgs is never read.
    /// </summary>
    private void TerminalControl_KeyUp(object sender, KeyEventArgs e) {
      if (e.Alt && (e.KeyCode == Keys.B))
        toolStripSplitButtonBreak_ButtonClick(this, null);
    }

    /// <summary>
    /// Refills the drop-down from the command manager's recent list each time it opens; without a
    /// manager the current items stay.
    /// </summary>
    private void toolStripSpringTextBoxInput_DropDown(object sender, EventArgs e) {
      if (this.CommandManager == null)
        return;

      List<string> commands = this.CommandManager.GetRecentCommandsFromMRU();

      this.commandHistoryControl.comboBox.Items.Clear();

      for (int i = 0; i < commands.Count; i++)
        this.commandHistoryControl.comboBox.Items.Add(commands[i]);
    }

    /// <summary>
    /// Enter sends the typed command and closes the list; Handled keeps the combo box from handling
    /// the key itself.
    /// </summary>
    private void toolStripSpringTextBoxInput_KeyPress(object sender, KeyPressEventArgs e) {
      if (e.KeyChar.Equals('\r')) {
        e.Handled = true;
		this.buttonSend_Click(this, null);
        this.commandHistoryControl.comboBox.DroppedDown = false;
      }
    }


    /// <summary>
    /// Stretches the command box over the gap between the break button's right edge and the send
    /// button's left edge, less 12 pixels: with those edges at 70 and 400 it gets 318 pixels.
    /// Heights follow the send button, so large fonts resize the box too.
    /// </summary>
    private void SetHistorySize() {
      if (toolStripControlHost == null)
        return;

      this.commandHistoryControl.SuspendLayout();
      this.toolStripControlHost.Height = this.toolStripButtonSend.Height;
      this.commandHistoryControl.Height = this.toolStripButtonSend.Height;

      var newSize = this.toolStripButtonSend.Bounds.Left - this.toolStripSplitButtonBreak.Bounds.Right - 12;
      this.toolStripControlHost.Width = newSize;
      this.commandHistoryControl.Width = newSize;

      this.commandHistoryControl.ResumeLayout();
    }

    private void toolStrip_LayoutCompleted(object sender, EventArgs e) {
      SetHistorySize();
    }

    const int WM_DESTROY = 0x0002;

    //Overrides WndProc
    protected override void WndProc(ref Message m) {
      // On window destruction the redraw timer is stopped and the thread pauses 100 ms before
      // default handling.
      if (m.Msg == WM_DESTROY) {
        _timerUIUpdate.Stop();
        Thread.Sleep(100);
      }

      base.WndProc(ref m);
    }

    /// <summary>
    /// Redrawing runs only while the control is visible. Data still collects in _lines while it is
    /// hidden, and showing it again raises the flag so the next tick brings the box up to date.
    /// </summary>
    private void TerminalControl_VisibleChanged(object sender, EventArgs e) {
      if (Visible) {
        ReadyForUpdate = true;
        _timerUIUpdate.Interval = 250;
        _timerUIUpdate.Start();
      }
      else
        _timerUIUpdate.Stop();
    }

    /// <summary>
    /// Process "normal" received data, that is, process a new byte
    /// stream each time this is called.
    /// 
    /// This routine adds the text to any existing text that was previously
    /// shown in the Received window.
    /// </summary>
    /// <param name="data"></param>
    private void ProcessData(byte[] data) {
      // A CR ends the line unless the previous byte was also a CR, and an LF ends it unless a CR
      // came just before. So CRLF and CR CR each give one break, while LF CR gives two.
      for (int i = 0; i < data.Length; i++) {
        char c = (char)data[i];

        if (c == '\r') {
          if (!_previousWasCarriageReturn)
            _lines.Add(string.Empty);
          _colNum = 0;
          _previousWasCarriageReturn = true;
        }
        else {
          var previousWasCarriageReturn = _previousWasCarriageReturn;
          _previousWasCarriageReturn = false;

          if (c == '\n') {
            if (!previousWasCarriageReturn)
              _lines.Add(string.Empty);
            _colNum = 0;
          }
          else if (c == '\b') {
            if (_colNum > 0) {
              _colNum--;
              string str = _lines[_lines.Count - 1];
              str = str.Substring(0, _colNum);
              _lines[_lines.Count - 1] = str;
            }
          }
          else {
            // NUL bytes are shown as spaces; the decoded character is checked again below for the
            // same reason.
            if (c == '\0')
              c = ' ';
            
            if (_lines.Count == 0) {
              _lines.Add(string.Empty);
              _colNum = 0;
            }

            string line = _lines[_lines.Count - 1];
            var newChar = _encode.GetString(data, i, 1);
            newChar = newChar.Replace('\0', ' ');

            // Writing past the end appends; otherwise the character at _colNum is replaced, so
            // "ABCD" at column 1 with x gives "AxCD".
            if (_colNum >= line.Length)
              line = line + newChar;
            else {
              string s1 = (_colNum > 0) ? line.Substring(0, _colNum) : string.Empty;
              string s2 = (_colNum < line.Length - 1) ? line.Substring(_colNum + 1) : string.Empty;
              line = s1 + newChar + s2;
            }

            _lines[_lines.Count - 1] = line;

            ++_colNum;
          }
        }
      }

      var maxLines = MAX_LINES;

      // Removes three of the oldest lines at a time until the count is at or under MAX_LINES.
      // _colNum is unaffected because only the oldest lines go.
      while (_lines.Count > maxLines) {

        for (var ii = 0; ii < 3; ii++) {
          _lines[0] = string.Empty;
          _lines.RemoveAt(0);
        }
      }

    }

    /// <summary>
    /// Process received data that will be converted to hex characters before
    /// display.
    /// </summary>
    /// <param name="data"></param>
    private void ProcessDataHex(byte[] data) {
      // Hex mode keeps no column. Each byte appends two hex digits to the last line, and a line
      // feed byte (10) starts a new line after its own digits, so 0x31 0x0D 0x0A shows as 310D0A.
      StringBuilder strb = new StringBuilder();

      if (_lines.Count == 0)
        _lines.Add(string.Empty);

      for (int i = 0; i < data.Length; i++) {
        byte b = data[i];

        strb.Clear();
        strb.Append(_lines[_lines.Count - 1]);
        strb.AppendFormat("{0:X2}", b);
        _lines[_lines.Count - 1] = strb.ToString();

        if (b == 10)
          _lines.Add(string.Empty);
      }

      var maxLines = MAX_LINES;

      // Same front trimming as ProcessData.
      while (_lines.Count > maxLines) {

        for (var ii = 0; ii < 3; ii++) {
          _lines[0] = string.Empty;
          _lines.RemoveAt(0);
        }
      }
    }

    /// <summary>
    /// Redoes the choice between full path and file name when the width changes while logging.
    /// </summary>
    private void TerminalControl_SizeChanged(object sender, EventArgs e) {
      if (this.logging)
        UpdateLogName();
    }

    /// <summary>
    /// Right-click opens the drop-down menu as well.
    /// </summary>
    private void toolStripDropDownButton_MouseDown(object sender, MouseEventArgs e) {
      ToolStripDropDownButton button = (ToolStripDropDownButton) sender;

      if (e.Button == MouseButtons.Right)
        button.ShowDropDown();
    }

    private void toolStripSplitButtonBreak_MouseDown(object sender, MouseEventArgs e) {
      ToolStripSplitButton button = (ToolStripSplitButton) sender;

      if (e.Button == MouseButtons.Right)
        button.ShowDropDown();
    }

    private void LocalizeControl() {
    }

    /// <summary>
    /// Toggles the disabled state read by OnDataReceived and OnPortStatusChanged; received data is
    /// not buffered while disabled.
    /// </summary>
    private void disableWindowToolStripMenuItem_Click(object sender, EventArgs e) {
      disabled = !disabled;
      this.disableWindowToolStripMenuItem.Text = disabled ? "Enable Window" : "Disable Window";
      this.textBoxReceived.BackColor = disabled ? Color.LightYellow : Color.White;    
    }

    /// <summary>
    /// Stopping an active log needs a Yes in the confirmation box, while starting needs none.
    /// Either way the owner handles the change through ChangeLogStatus.
    /// </summary>
    private void toolStripButtonLog_Click(object sender, EventArgs e) {
      if (logging) {
        var res = MessageBoxEx.YesNo(BELTAVEL.CommonStrings.CommonStrings.StopLogging, BELTAVEL.CommonStrings.CommonStrings.Logging, true);

        if (res != System.Windows.Forms.DialogResult.Yes)
          return;
      }

      this.OnChangeLogStatus();
    }

    /// <summary>
    /// Copies the log path only when one has been set.
    /// </summary>
    private void toolStripButtonCopyPath_Click(object sender, EventArgs e) {
      if (!string.IsNullOrEmpty(_logName)) {
        Clipboard.SetText(_logName);
      }
    }

    /// <summary>
    /// Empty search text is ignored here; passed on, it would only move the caret to the end.
    /// </summary>
    private void toolStripButtonFind_Click(object sender, EventArgs e) {
      var text = this.toolStripTextFind.Text;
      if (!string.IsNullOrEmpty(text))
        FindText(text);
    }

    private void toolStripTextFind_KeyUp(object sender, KeyEventArgs e) {
      if (e.KeyCode == Keys.Return) {
        var text = this.toolStripTextFind.Text;
        if (!string.IsNullOrEmpty(text))
          FindText(text);
      }
    }
 }
}
