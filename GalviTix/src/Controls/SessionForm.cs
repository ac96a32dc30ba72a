/*
 * Wraps one communication session in a dockable window that shows a terminal and, when enabled, a
 * live ensemble display. The Session setter attaches the session's status, ensemble and reopen
 * events and hands the terminal and logging callbacks to its script runner. Logging is started or
 * stopped either from the terminal or by scripts, and both paths share Ask, StartLogging and
 * StopLogging. A timer sends a keep-alive byte on idle network ports. Closing the form tears the
 * logger, port and session down in a fixed order.
 */
using System;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using BELTAVEL.AdvancedControls.Business;
using BELTAVEL.AdvancedControls.Controls;
using BELTAVEL.Communications;
using BELTAVEL.CommonStrings;
using BELTAVEL.Data.PDDriver;
using GalviTix.Controls;
using GalviTix.Properties;

namespace GalviTix.Controls
{
    public sealed partial class SessionForm : DockContent
    {
        /// <summary>
        /// Carries data into and out of Ask across the thread hop. name goes in as a suggestion and
        /// comes back as the chosen file, restoreDirectory goes in, and procede and overwrite come
        /// back out.
        /// </summary>
        public class AskArg
        {
            public string name;
            public bool overwrite;
            public bool procede;
            public bool restoreDirectory;
        }
        public delegate void AskCallback(AskArg arg);
        public delegate void UpdateAnimationCallback(bool start);
        /// <summary>
        /// Setting this re-runs UpdateLayout, so the splitter and the docking of the ensemble
        /// display follow the new visibility.
        /// </summary>
        public bool ShowTerminal
        {
            get { return terminalControl.Visible; }
            set
            {
                terminalControl.Visible = value;
                UpdateLayout();
            }
        }

        /// <summary>
        /// Null means the title follows the port's LongName; otherwise it is the name the user gave
        /// in the rename box.
        /// </summary>
        public string TextOverride { get; set; }

        public void SetCommandManager(CommandManager manager)
        {
            terminalControl.CommandManager = manager;
        }

        /// <summary>
        /// Hiding the display disables the data session, clears its contents and turns off ensemble
        /// monitoring. Showing it again re-enables collection but starts from the cleared state.
        /// </summary>
        public bool ShowEnsembleDisplay
        {
            get { return ensembleDisplayControl.Visible; }
            set
            {
                _session.DataSession.Disabled = !value;
                if (!value)
                    _session.DataSession.Clear();
                ensembleDisplayControl.Visible = value;
                _session.MonitorEnsemble = value;
                UpdateLayout();
            }
        }

        /// <summary>
        /// Static, so it is shared by every SessionForm; each constructor assigns a new timer to
        /// it.
        /// </summary>
        private static System.Timers.Timer _keepAlive;
        /// <summary>
        /// 1000 * 60 * 3 = 180000 ms. KeepAlive uses half of this, 90000 ms, as its idle threshold.
        /// </summary>
        private const double KEEP_ALIVE_MSEC = 1000 * 60 * 3;     // check for inactivity every 3 minutes

        private BELTAVEL.AdvancedControls.Business.Session _session;

        /// <summary>
        /// Encoding.ASCII turns characters outside ASCII into '?'. Text is dropped when no log file
        /// is open.
        /// </summary>
        public void LogTextForScript(string text)
        {
            if (_session.DataLogger.IsOpen)
            {
                byte[] buf = Encoding.ASCII.GetBytes(text);
                _session.DataLogger.Write(buf);
            }
        }

        /// <summary>
        /// Acts as a toggle for scripts. If a log is already open, it waits 500 ms, stops logging
        /// and ignores the arguments. An empty name forces the file dialog.
        /// </summary>
        public void LogToFileForScript(string name, bool ask, bool overwrite)
        {
            if (_session.DataLogger.IsOpen)
            {
                Thread.Sleep(500);
                StopLogging();
                return;
            }

            if (String.IsNullOrEmpty(name))
            {
                ask = true;
            }

            if (ask)
            {
                AskArg arg = new AskArg()
                {
                    name = name,
                    overwrite = overwrite,
                    restoreDirectory = true
                };
                // If the dialog throws with RestoreDirectory on, it is shown once more with it
                // off; a second failure propagates to the caller.
                try
                {
                    Ask(arg);
                }
                catch (Exception)
                {
                    arg.restoreDirectory = false;
                    Ask(arg);
                }
                // procede is false when the dialog or the overwrite/append prompt was cancelled,
                // so no log is started.
                if (!arg.procede)
                {
                    return;
                }
                name = arg.name;
                overwrite = arg.overwrite;
            }

            StartLogging(name, overwrite);
        }

        public Session Session
        {
            get
            {
                return _session;
            }

            // Detaches the old session's handlers before switching, so a replaced session no
            // longer calls into this form. The port, script terminal and logging callbacks are
            // wired only after the new handlers are attached. Setting null only clears the
            // terminal's port.
            set
            {
                if (_session != null)
                {
                    _session.PortStatusChanged -= OnSessionStatusChanged;
                    _session.GotEnsemble -= OnGotEnsemble;
                    _session.ReopenPort -= OnReopenPort;
                }
                _session = value;
                if (_session != null)
                {
                    _session.PortStatusChanged += OnSessionStatusChanged;
                    _session.GotEnsemble += OnGotEnsemble;
                    _session.ReopenPort += OnReopenPort;

                    terminalControl.Port = _session.Port;
                    _session.Script.Terminal = terminalControl;
                    _session.Script.LogToFile = LogToFileForScript;
                    _session.Script.LogText = LogTextForScript;

                    _session.Port.OnStatusChanged();
                }
                else
                {
                    terminalControl.Port = null;
                }
            }
        }

        public TerminalControl Terminal => terminalControl;
        #region Helper General

        /// <summary>
        /// Raised by the terminal to stop the running script of this session.
        /// </summary>
        private void TerminalControl_StopScript()
        {
            _session.Script.Stop();
        }

        /// <summary>
        /// Raised by the terminal's log control. An open log is stopped without confirmation;
        /// otherwise LogToFile shows the file dialog.
        /// </summary>
        private void TerminalControl_ChangeLogStatus()
        {
            if (_session.DataLogger.IsOpen)
            {
                StopLogging();
            }
            else
            {
                LogToFile();
            }
        }

        /// <summary>
        /// Pre-fills the rename box with the current title, which may already be an override.
        /// </summary>
        public void ShowRename(object sender, EventArgs e)
        {
            renameControl.newName = Text;
            renameControl.Visible = true;
        }

        /// <summary>
        /// An empty name, or one equal to the port's LongName, clears the override so the title
        /// tracks the port again; any other name is kept as the override.
        /// </summary>
        public void OnRename(string name)
        {
            if ((name.Length == 0) || (name.Equals(Session.Port.LongName)))
            {
                TextOverride = null;
            }
            else
            {
                TextOverride = name;
            }
            SessionStatusChanged();
        }

        /// <summary>
        /// May be called from any thread; off the UI thread it re-posts itself with BeginInvoke and
        /// returns at once.
        /// </summary>
        public void UpdateAnimation(bool start)
        {
            if (terminalControl.InvokeRequired)
            {
                terminalControl.BeginInvoke(new UpdateAnimationCallback(UpdateAnimation), new object[] { start });
                return;
            }
            if (start)
            {
                terminalControl.StartLoggingAnimation();
            }
            else
            {
                terminalControl.StopLoggingAnimation();
            }
        }

        public void SetMainFocus()
        {
            terminalControl.SetMainFocus();
        }

        #endregion
        #region Terminal Logging

        // Logging
        private void StopLogging()
        {
            // Checks whether a log was open before closing it, so the "stopped" message appears
            // only when a log was actually running. Close and the animation stop always run.
            bool stop = false;
            if (_session.DataLogger.IsOpen)
            {
                stop = true;
            }
            _session.DataLogger.Close();
            UpdateAnimation(false);
            if (stop)
            {
                UpdateLoggingStatus(string.Empty, false);
            }
        }

        /// <summary>
        /// Posted with BeginInvoke, so the message shows up after the caller returns. On stop, name
        /// is empty, which clears the terminal's log path.
        /// </summary>
        private void UpdateLoggingStatus(string name, bool start)
        {
            if (terminalControl != null)
            {
                terminalControl.BeginInvoke((EventHandler)delegate
                {
                    string msg;
                    if (start)
                    {
                        msg = "[" + CommonStrings.LoggingStartedTo + ": " + name + "]";
                    }
                    else
                    {
                        msg = "[" + CommonStrings.LoggingStopped + "]";
                    }
                    msg += Environment.NewLine;
                    terminalControl.AppendText(msg, Color.DarkBlue, null);
                    terminalControl.SetLogPath(name);
                });
            }
        }

        /// <summary>
        /// Returns the logger's Open result; the animation and the status message appear only on
        /// success.
        /// </summary>
        private bool StartLogging(string name, bool overwrite)
        {
            bool ret = _session.DataLogger.Open(name, overwrite);
            if (ret)
            {
                UpdateAnimation(true);
                UpdateLoggingStatus(name, true);
            }
            return ret;
        }

        private void UpdateLoggingStatus()
        {
        }

        /// <summary>
        /// Uses Invoke rather than BeginInvoke, so the caller waits and sees the filled-in arg.
        /// procede and overwrite are reset first. The default name is the port name, a
        /// _yyyyMMdd_HHmmss timestamp and ".out".
        /// </summary>
        private void Ask(AskArg arg)
        {
            if (InvokeRequired)
            {
                Invoke(new AskCallback(Ask), new object[] { arg });
                return;
            }
            arg.procede = false;
            arg.overwrite = false;
            // Select and opens a new Log file.
            SaveFileDialog saveFileDialog = new SaveFileDialog
            {
                Title = CommonStrings.LogToFile,
                Filter = CommonStrings.AllFiles + " (*.*)|*.*",
                CheckFileExists = false,
                CheckPathExists = false,
                RestoreDirectory = arg.restoreDirectory,
                CreatePrompt = false,
                OverwritePrompt = false,
                FileName = String.IsNullOrEmpty(arg.name) ? _session.Port.Name + DateTime.Now.ToString("_yyyyMMdd_HHmmss") + ".out" : arg.name
            };

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                arg.procede = true;
                arg.name = saveFileDialog.FileName;
                // For an existing file, Yes means overwrite, Cancel abandons, and any other answer
                // leaves overwrite false, which means append.
                if (File.Exists(arg.name))
                {
                    DialogResult result = MessageBoxEx.OverwriteAppendCancel(CommonStrings.FileExists, null);
                    if (result == DialogResult.Cancel)
                    {
                        arg.procede = false;
                        return;
                    }
                    arg.overwrite = result == DialogResult.Yes;
                }
            }
        }

        /// <summary>
        /// Unlike the terminal toggle, this path asks for confirmation before stopping an open log
        /// and shows the logger's error if opening fails.
        /// </summary>
        private void LogToFile()
        {
            // Check to see if the file is open to stop the logging.
            if (_session.DataLogger.IsOpen)
            {
                DialogResult result = MessageBoxEx.YesNo(CommonStrings.StopLogging, CommonStrings.Logging, true, MessageBoxDefaultButton.Button1);
                if (result == DialogResult.Yes) StopLogging();
            }
            else  //  Start Logging to file.
            {
                AskArg arg = new AskArg()
                {
                    overwrite = false,
                    procede = false,
                    name = string.Empty,
                    restoreDirectory = true
                };
                try
                {
                    Ask(arg);
                }
                catch (Exception)
                {
                    arg.restoreDirectory = false;
                    Ask(arg);
                }
                if (arg.procede)
                {
                    bool ret = StartLogging(arg.name, arg.overwrite);
                    if (ret == false)
                    {
                        MessageBoxEx.Error(_session.DataLogger.Error, null);
                    }
                }
            }
            UpdateLoggingStatus();
        }

        private void ButtonLog_Click(object sender, EventArgs e)
        {
            LogToFile();
        }


        #endregion
        #region Event handlers

        public delegate void SessionStatusChangedCallback();
        /// <summary>
        /// Status events can arrive off the UI thread, so they are re-posted with BeginInvoke
        /// before the title and icon are touched.
        /// </summary>
        public void OnSessionStatusChanged()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new SessionStatusChangedCallback(OnSessionStatusChanged), new object[] { });
                return;
            }
            SessionStatusChanged();
        }

        /// <summary>
        /// Layout is suspended while the title and icon change. The active document pane is
        /// refreshed so its tab shows the new text and icon.
        /// </summary>
        private void SessionStatusChanged()
        {
            SuspendLayout();
            Text = TextOverride == null ? Session.Port.LongName : TextOverride;
            if (Session.Port.IsOpen())
            {
                Icon = Resources.Connected;
            }
            else
            {
                Icon = Resources.Disconnected;
            }
            if (DockPanel.ActiveDocumentPane != null)
            {
                DockPanel.ActiveDocumentPane.Refresh();
            }
            ResumeLayout();
        }


        /// <summary>
        /// Ensembles that arrive while the display is hidden are dropped rather than buffered.
        /// </summary>
        private void OnGotEnsemble(Ensemble ens)
        {
            if (ensembleDisplayControl.Visible) ensembleDisplayControl.Update(ens);
        }

        /// <summary>
        /// Runs on the UI thread and only when the port is open and no script is running. It casts
        /// the port to the serial type, switches to the new baud rate, writes "CK" followed by a
        /// carriage return, and pauses 100 ms. Any exception is caught and ignored.
        /// </summary>
        private void OnReopenPort(int baud)
        {
            BeginInvoke(new Action(delegate ()
            {
                if (_session.Port.IsOpen())
                {
                    if (!_session.Script.IsRunning)
                    {
                        try
                        {
                            BELTAVELSerialPort port = (BELTAVELSerialPort)_session.Port;
                            port.Change(baud);
                            if (port.IsOpen())
                            {
                                port.Write("CK" + (char)13);
                            }
                            Thread.Sleep(100);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }));
        }
        #endregion
        #region Helper Form

        /// <summary>
        /// Logging is stopped before the port closes. The session is then released and set to null,
        /// which detaches its events, and finally the timer handler is removed. An exception at any
        /// step skips the remaining steps.
        /// </summary>
        private void SessionForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                StopLogging();
                Session.Port.Close();
                Session.Port = null;
                Session.InUse = false;
                Session = null;
                _keepAlive.Elapsed -= KeepAlive;
            }
            catch (Exception ) { }
        }

        /// <summary>
        /// One-byte buffer reused for every keep-alive write.
        /// </summary>
        private readonly byte[] _keepAliveBuff = new byte[1];
        /// <summary>
        /// Called on a thread-pool thread by System.Timers.Timer. Only Ethernet ports get a write,
        /// and only when both the last activity and the last send are at least 90 s old. For
        /// example, 60 s since activity returns at once, while 100 s since activity and 120 s since
        /// sending writes one byte. The generation-0 collection runs for any open port.
        /// </summary>
        private void KeepAlive(Object source, ElapsedEventArgs e)
        {
            if ((_session != null) && (_session.Port != null) && (_session.Port.IsOpen()))
            {
                if (_session.Port.PortType == PortType.BELTAVEL_Ethernet)
                {
                    DateTime now = DateTime.Now;
                    TimeSpan span = now - _session.LastActivity;
                    if (span.TotalMilliseconds < KEEP_ALIVE_MSEC / 2)
                    {
                        return;
                    }
                    span = now - _session.Port.TimeSent;
                    if (span.TotalMilliseconds < KEEP_ALIVE_MSEC / 2)
                    {
                        return;
                    }

                    _session.Port.Write(_keepAliveBuff, 0, 1);
                }

                GC.Collect(0);
            }
        }

        /// <summary>
        /// Runs the chosen file directly through the session's script runner, bypassing the script
        /// editor.
        /// </summary>
        private void ButtonScript_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog
            {
                Filter = CommonStrings.AllFiles + " (*.*)|*.*"
            };
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                _session.Script.Run(dlg.FileName);
            }
        }

        /// <summary>
        /// The splitter is shown only when both panes are visible. With the terminal hidden, the
        /// ensemble display fills the form; otherwise it docks at the top above the terminal.
        /// </summary>
        private void UpdateLayout()
        {
            splitter.Visible = (ShowEnsembleDisplay) && (ShowTerminal);
            ensembleDisplayControl.Dock = (ShowTerminal) ? DockStyle.Top : DockStyle.Fill;
            terminalControl.Refresh();
        }
        #endregion
        #region Main Constructor
        public SessionForm()
        {
            InitializeComponent();
            LocalizeControl();

            // Each form hooks its own KeepAlive handler to the timer, which first fires 180000 ms
            // after Start.
            _keepAlive = new System.Timers.Timer(KEEP_ALIVE_MSEC);
            _keepAlive.Elapsed += KeepAlive;
            _keepAlive.Start();

            terminalControl.ChangeLogStatus += TerminalControl_ChangeLogStatus;
            terminalControl.StopScript += TerminalControl_StopScript;
            renameControl.Rename += OnRename;

            // Font size and echo come from the saved user settings once, at construction.
            bool large = Settings.Default.LargeFonts;
            terminalControl.ShowLargeFonts(large);

            terminalControl.EchoChars = Settings.Default.EchoTypedChars;
            UpdateLayout();
        }

        /// <summary>
        /// Whenever the form becomes visible and has a port, it asks the port to report its status
        /// again.
        /// </summary>
        private void SessionForm_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                if (Session != null)
                {
                    if (Session.Port != null)
                    {
                        Session.Port.OnStatusChanged();
                    }
                }
            }
        }

        private void LocalizeControl()
        {
        }

        #endregion
    }
}
