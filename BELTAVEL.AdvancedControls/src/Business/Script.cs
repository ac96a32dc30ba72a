/*
 * Runs a list of script lines on a background thread against a port. Lines starting with '$' are
 * dispatched to local actions: display mode, break, port reconfiguration, delay, logging, printed
 * notes, hex bytes, waits and exit. Lines starting with ';' are skipped, and every other line is
 * written to the port followed by the current terminator. RunScript and Run load the lines and
 * call Start, which resets the terminator and starts ScriptThread; Stop clears _keepRunning and
 * aborts the thread. The worker, the caller of Stop and the port's status event share
 * _keepRunning, _cmds and COMMAND_END.
 */
using System;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using BELTAVEL.AdvancedControls.Controls;
using BELTAVEL.Communications;
using System.Drawing;
using BELTAVEL.CommonStrings;

namespace BELTAVEL.AdvancedControls.Business
{
    /// <summary>
    /// Summary description for UtilitiesScript.
    /// </summary>
    public class Script
    {
        private BasePort _port;

        /// <summary>
        /// Terminator appended to every plain line and to the CK and TS commands; $E replaces it,
        /// and Start resets it to a carriage return for each run.
        /// </summary>
        private string COMMAND_END = "\r";

        private Thread _workerThread;
        private bool _keepRunning;
        /// <summary>
        /// True when the previous '$' command had an uppercase 'P' as its second character, so
        /// consecutive $P lines are not separated by an extra blank line in the log.
        /// </summary>
        private bool _lastP;

        /// <summary>
        /// Lines of the current script; replaced on each run and read by the worker thread.
        /// </summary>
        private string[] _cmds;

        public delegate void LogTextCallback(string text);
        public delegate void LogToFileCallback(string name, bool ask, bool overwrite);

        /// <summary>
        /// Optional callbacks set by the owner; each is checked for null before it is called.
        /// </summary>
        public LogToFileCallback LogToFile;
        public LogTextCallback LogText;

        /// <summary>
        /// Constructor
        /// </summary>
        public Script()
        {
            DelayMSec = 0;
        }

        /// <summary>
        /// Test if script is running
        /// </summary>
        public bool IsRunning
        {
            get { return _keepRunning; }
        }

        /// <summary>
        /// Get display terminal
        /// </summary>
        public TerminalControl Terminal { get; set; }

        /// <summary>
        /// Extra pause in milliseconds after each plain line sent to the port; zero or a negative
        /// value adds none.
        /// </summary>
        public int DelayMSec { get; set; }

        /// <summary>
        /// Script port
        /// </summary>
        public BasePort Port
        {
            get { return _port; }

            set
            {
                // Moves the status-change subscription from the old port to the new one, so a
                // replaced port no longer triggers Stop.
                if (value != _port)
                {
                    if (_port != null)
                    {
                        _port.StatusChanged -= OnPortStatusChanged;
                    }

                    _port = value;

                    if (_port != null)
                    {
                        _port.StatusChanged += OnPortStatusChanged;
                    }
                }
            }
        }

        /// <summary>
        /// CleanUp
        /// </summary>
        public void Cleanup()
        {
            Port = null;
            Stop();
            Terminal = null;
        }

        /// <summary>
        /// Worker loop that executes _cmds in order, restarts at index 0 when Execute returns 1
        /// ($R), and ends after the last line or on any error. Example: the lines {"AB", "$R"} send
        /// AB, loop back, and send AB again until Stop is called.
        /// </summary>
        public void ScriptThread()
        {
            Terminal.SetScriptLabel(" SCRIPT ");

            int i = 0;

            while (_keepRunning)
            {
                try
                {
                    if (i < _cmds.Length)
                    {
                        if (Execute(_cmds[i]) == 1)
                        {
                            i = 0;
                        }
                        else
                        {
                            i++;
                        }
                    }
                    else
                    {
                        _keepRunning = false;
                    }
                }
                catch (ThreadAbortException)
                {
                    _keepRunning = false;
                    Thread.ResetAbort();
                    return;
                }
                catch (Exception e)
                {
                    _keepRunning = false;
                    // Any other exception ends the run and reports the failing line through
                    // ExecuteP, which drops its first two characters, so the text after "$P" is
                    // what gets printed.
                    ExecuteP("$PScript command failed: " + _cmds[i] + e.Message);
                }
            }

            Terminal.SetScriptLabel("");
        }

        /// <summary>
        /// Stop script execution
        /// </summary>
        public void Stop()
        {
            // Does nothing unless a run is active; _keepRunning is cleared first, so the loop also
            // exits if the abort does not take effect.
            if (_keepRunning && _workerThread != null)
            {
                _keepRunning = false;
                Terminal.SetScriptLabel("");
                
                try
                {
                    // Abort raises ThreadAbortException inside ScriptThread and Join waits for the
                    // thread to end; exceptions here are swallowed, and the thread reference is
                    // dropped in every case.
                    _workerThread.Abort();
                    _workerThread.Join();
                }
                catch (Exception )
                {
                }
                finally
                {
                    _workerThread = null;
                }                
            }
        }

        /// <summary>Run script from an array of strings
        /// </summary>
        /// <param name="commands"></param>
        public void RunScript(string[] commands)
        {
            // A run only starts on an open port, and any earlier run is stopped before the new
            // lines are loaded.
            if (_port == null || !_port.IsOpen())
            {
                return;
            }

            Stop();

            if (commands == null)
            {
                return;
            }

            _cmds = commands;

            Start();
        }

        /// <summary>
        /// Select a script file.
        /// </summary>
        /// <param name="fileName"></param>
        public void Run(string fileName)
        {
            if (_port == null || !_port.IsOpen())
            {
                return;
            }

            Stop();

            try
            {
                // Each line of the file becomes one command; a read error shows a message box and
                // no run is started.
                _cmds = File.ReadAllLines(fileName);
                Start();
            }
            catch (Exception e)
            {
                MessageBoxEx.Error(CommonStrings.CommonStrings.Err_ErrorOpeningReadingFile + " - " + fileName + " (" + e.Message + ")");
            }
        }

        private void Start()
        {
            // Each run starts with a carriage-return terminator, undoing any $E from a previous
            // run.
            COMMAND_END = "\r";
              _keepRunning = true;
              _workerThread = new Thread(ScriptThread);
              _workerThread.Name = "Utilities Script Thread";
              _workerThread.Start();
        }

        /// <summary>
        /// Process Hex ($A) command and update UI to show Ascii
        /// </summary>
        private void ExecuteA()
        {
            if (Terminal != null)
            {
              Terminal.ShowHex = false;
            }
        }

        /// <summary>
        /// Process Break command ($B)
        /// </summary>
        private void ExecuteB()
        {
            _port.SendBreak();
        }

        /// <summary>
        /// Process com port change command (PORT:BAUD, Parity, DataSize, StopSize)
        ///   $CCOM1:9600,N,8,1
        /// </summary>
        /// <param name="command"></param>
        private void ExecuteC(string command)
        {
            // Only the serial port type can be reconfigured; the current settings are captured so
            // any parameter left out of the command keeps its value.
            if (_port == null || _port.PortType != PortType.BELTAVEL_Serial)
            {
                return;
            }

            bool restartPort = false;

            var sp = (BELTAVELSerialPort)_port;

            var port = sp.Port.PortName;
            var baud = sp.Port.BaudRate;
            var parity = sp.Port.Parity;
            var databits = sp.Port.DataBits;
            var stopbits = sp.Port.StopBits;

            try
            {
                if (command.Length > 2)
                {
                    string cmd = command.Substring(2);
                    cmd = cmd.Trim();
                    char[] delimiters = new[] {':', ',', ' '};
                    // Example: "$CCOM1:9600,N,8,1" splits into {"COM1","9600","N","8","1"}; a port
                    // name of three characters or fewer keeps the current name.
                    string[] parms = cmd.Split(delimiters, System.StringSplitOptions.RemoveEmptyEntries);

                    
                    if (parms.Length >= 1 & parms[0].Length > 3)
                    {
                        port = parms[0];
                    }

                    if (parms.Length >= 2)
                    {
                        int.TryParse(parms[1], out baud);
                    }

                    if (parms.Length >= 3)
                    {
                        // Parity is read from the first letter only (N, O or E); any other letter
                        // keeps the current parity.
                        switch (parms[2][0])
                        {
                            case 'N':
                                parity = Parity.None;
                                break;
                            case 'O':
                                parity = Parity.Odd;
                                break;
                            case 'E':
                                parity = Parity.Even;
                                break;
                        }
                    }

                    if (parms.Length >= 4)
                    {
                        // A data-bits value starting with 7 gives 7 and anything else gives 8;
                        // stop bits are Two only when the value starts with 2, otherwise One.
                        databits = parms[3][0] == '7' ? 7 : 8;
                    }

                    if (parms.Length >= 5)
                    {
                        stopbits = parms[4][0] == '2' ? StopBits.Two : StopBits.One;
                    }

                    // The port is closed only after every parameter has been parsed; if parsing
                    // throws first, restartPort stays false and the old port is left as it was.
                    restartPort = true;
                    sp.Close();
                }
            }
            catch (Exception)
            {
            }

            finally
            {
                if (restartPort)
                {
                    // A new SerialPortEx with the merged settings replaces the old one, is opened,
                    // and is sent CK plus the current terminator.
                    sp.Port = new SerialPortEx
                                              {
                                                  PortName = port,
                                                  BaudRate = baud,
                                                  Parity = parity,
                                                  DataBits = databits,
                                                  StopBits = stopbits
                                              };
                    sp.Open();
                    sp.Write("CK" + COMMAND_END);
                }
            }
        }

        /// <summary>Change port command
        /// </summary>
        /// <param name="cmd"></param>
        private void ChangePort(string cmd)
        {
            if (_port == null || _port.PortType != PortType.BELTAVEL_Serial)
            {
                return;
            }

            // Drops the first two characters and trims; the next digit picks a baud from the
            // table, 1 through 8. Example: "CB4" gives index 3, so 9600; a digit outside 1-8 keeps
            // the current baud. The caller passes the whole uppercased line with its terminator,
            // so the terminator counts toward the length check.
            cmd = cmd.Remove(0, 2);
            cmd = cmd.Trim();

            if (cmd.Length >= 3)
            {
              int[] bauds = new int[] { 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200 };

              var sp = (BELTAVELSerialPort)Port;

              var baud = sp.Port.BaudRate;
              var port = sp.Port.PortName;
              int index = (cmd[0] - '0') - 1;

                if (index >= 0 && index < bauds.Length)
                {
                    baud = bauds[index];
                }

                // The port is reopened at the new baud only if it is open now; the 250 ms pauses
                // separate the close from the CB line just written and the reopen from the close.
                if (Port.IsOpen())
                {
                    Thread.Sleep(250);
                    Port.Close();
                    Thread.Sleep(250);
                    sp.Port.Initialize(port, baud);
                    sp.Open();
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// Process Hex command ($H), change display to Hex
        /// </summary>
        private void ExecuteH()
        {
            if (Terminal != null)
            {
                Terminal.ShowHex = true;
            }
        }

        /// <summary>
        /// Process delay command ($D5) - time in seconds
        /// </summary>
        /// <param name="command"></param>
        private void ExecuteD(string command)
        {
            try
            {
                if (command.Length > 2)
                {
                    // Seconds may be fractional and are rounded to milliseconds, so "$D1.5" sleeps
                    // 1500 ms; a value that does not parse is ignored and the script goes on at
                    // once.
                    int d = (int)Math.Round(double.Parse(command.Substring(2).Trim()) * 1000.0);
                    Thread.Sleep(d);
                }
            }
            catch (Exception )
            {
            }
        }

        /// <summary>
        /// Change termination characters ($E80)
        /// </summary>
        /// <param name="command"></param>
        private void ExecuteE(string command)
        {
            string hexCharacters = command.Substring(2);
            hexCharacters = hexCharacters.Replace(" ", "");

            // Hex pairs after "$E" become the new terminator, with spaces ignored and invalid
            // pairs or an odd trailing digit skipped. Example: "$E0D 0A" gives a carriage return
            // and a line feed; "$E" alone leaves the terminator empty.
            COMMAND_END = string.Empty;

            for (int i = 0; i < hexCharacters.Length - 1; i += 2)
            {
                int hex;
                if (int.TryParse(hexCharacters.Substring(i, 2), NumberStyles.HexNumber, null, out hex))
                {
                    COMMAND_END += ((char)hex);
                }
            }
        }

        /// <summary>
        /// Execute file logging command ($l...) or ($L...)
        /// </summary>
        /// <param name="command"></param>
        private void ExecuteL(string command)
        {
            // Lowercase "$l" appends to the log file and any other second character overwrites it.
            // A bare file name is placed in the user's Personal folder, and an empty name is
            // passed on unchanged.
            bool overwrite = command[1] != 'l';

            string name = command.Substring(2);
            name = name.Trim();

            if (!string.IsNullOrEmpty(name))
            {
                if (string.IsNullOrEmpty(Path.GetDirectoryName(name)))
                {
                    name = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\" + name;
                }
            }

            if (LogToFile != null) LogToFile(name, false, overwrite);
        }

        /// <summary>
        /// Display print text (display text from script)
        /// </summary>
        /// <param name="command"></param>
        private void ExecuteP(string command)
        {
            // Prints the text after "$P" in brackets, both to the log and in blue to the terminal;
            // unless the previous command was also $P, a blank line is logged first. Example:
            // "$PDone" logs "[Done]".
            Thread.Sleep(200);
            string txt = command.Substring(2);
            txt = "[" + txt + "]" + Environment.NewLine;

            if (!_lastP)
            {
                if (LogText != null) LogText(Environment.NewLine);
            }

            if (LogText != null) LogText(txt);

            if (Terminal != null)
            {
                // Invoke blocks the worker until the UI thread has appended the text, including
                // the 200 ms sleep inside the delegate.
                Terminal.Invoke(new EventHandler(delegate
                {
                    Terminal.AppendText(txt, Color.Blue);
                    Thread.Sleep(200);
                }));
            }
        }

        /// <summary>
        /// Send hex characters to port ($S)
        /// </summary>
        /// <param name="command"></param>
        private void ExecuteS(string command)
        {
            // Bytes are written one at a time with 50 ms between them, and the pairs are read the
            // same way as in ExecuteE, so "$S41 42" sends two bytes.
            _port.ResponseSize = 0;
            var s = new byte[1];

            string hexCharacters = command.Substring(2);
            hexCharacters = hexCharacters.Replace(" ", "");

            for (int i = 0; i < hexCharacters.Length - 1; i += 2)
            {
                int hex;
                if (int.TryParse(hexCharacters.Substring(i, 2), NumberStyles.HexNumber, null, out hex))
                {
                    s[0] = (byte)hex;
                    _port.Write(s, 0, 1);
                    Thread.Sleep(50);
                }
            }
        }

        /// <summary>
        /// Display text sent to port (text)
        /// </summary>
        /// <param name="command"></param>
        private void ExecuteText(string command)
        {
            // Sends the text after "$t" with the platform newline rather than COMMAND_END.
            string txt = command.Substring(2) + Environment.NewLine;
            _port.Write(txt);
        }

        /// <summary>
        /// Send TS Command
        /// </summary>
        private void ExecuteT()
        {
            DateTime now = DateTime.Now;
            // Builds "TS yy/MM/dd HH:mm:ss" from local time with invariant formatting, so the
            // separators are always '/' and ':'.
            string t = now.ToString("yy/MM/dd", CultureInfo.InvariantCulture); ;
            string s = now.ToString(" HH:mm:ss", CultureInfo.InvariantCulture);
            string cmd = "TS " + t + s + COMMAND_END;

            _port.Write(cmd);
        }

        /// <summary>
        /// Execute wait for byte ($W...) command
        /// </summary>
        /// <param name="command"></param>
        private void ExecuteW(string command)
        {
            string txt = command.Substring(2);
            int comma = txt.IndexOf(',');

            // The default wait is 1,440,000 ms (24 minutes) unless a number of seconds follows a
            // comma; for example, "$W13,5" waits up to 5000 ms for byte 13.
            int timeout = 1440000;

            if (comma > 0)
            {
                double dtimeout;
                if (double.TryParse(txt.Substring(comma + 1), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out dtimeout))
                {
                    timeout = (int)(dtimeout*1000);
                }

                txt = txt.Substring(0, comma);
            }

            byte inp = 0;
            // The awaited byte is either one quoted character or a decimal number cut to its low 8
            // bits; a result of 0, or a value that does not parse, skips the wait.
            if (txt.Length >= 3 && txt[0] == '"' && txt[2] == '"')
            {
                inp = (byte)txt[1];
            }
            else
            {
                int value;
                if (int.TryParse(txt, out value))
                {
                    inp = (byte)value;
                }
            }

            if (inp > 0 && Port != null)
            {
                byte[] buffer;
                int bytes;

                Port.WaitForByte(timeout, inp, out buffer, out bytes);
            }
        }

        /// <summary>
        /// Execute exit ($X)
        /// </summary>
        private void ExecuteX()
        {
            // The script runs on its own thread, so the main window is closed on the UI thread, which
            // ends the program. Application.Exit is not used: Mono holds its lock on the open forms
            // while they close, and closing the sessions waits for finalizers that need that lock.
            TerminalControl terminal = Terminal;
            // BeginInvoke queues the close without waiting, so the worker goes on to the next
            // line.
            terminal.BeginInvoke(new MethodInvoker(() => ((Form)terminal.TopLevelControl).Close()));
        }

        /// <summary>
        /// Execute a script command
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        private int Execute(string command)
        {
            // Returns 1 only for $R, which makes ScriptThread restart at the first line; every
            // other line returns 0, and null lines and ';' comment lines do nothing.
            if (command == null)
            {
                return 0;
            }

            if (command.Length > 0 && command[0] == ';')
            {
                return 0;
            }

            if (command.Length > 0 && command[0] == '$')
            {
                // Subcommands match in either case, except that "$t" sends text and "$T" sends a
                // timestamp. A line of just "$" has no second character, so this index throws and
                // the worker's handler ends the run.
                char subcommand = command[1];
                switch (Char.ToUpper(subcommand))
                {
                    case 'A':
                        ExecuteA();
                        break;
                    case 'B':
                        ExecuteB();
                        break;
                    case 'C': // Change Com port
                        ExecuteC(command);
                        break;
                    case 'D': // Delay
                        ExecuteD(command);
                        break;
                    case 'E':
                        ExecuteE(command);
                        break;
                    case 'H':
                        ExecuteH();
                        break;
                    case 'L':
                        ExecuteL(command);
                        break;
                    case 'P':
                        ExecuteP(command);
                        break;
                    case 'R':
                        return 1;
                    case 'S':
                        ExecuteS(command);
                        break;
                    case 'T':
                        if (subcommand == 't')
                        {
                            ExecuteText(command);
                        }
                        else
                        {
                            ExecuteT();
                        }
                        break;
                    case 'W':
                        ExecuteW(command);
                        break;
                    case 'X':
                        ExecuteX();
                        break;
                }

                // Only an uppercase "$P" counts as a print for the blank-line spacing.
                _lastP = command[1] == 'P';
            }
            else
            {
                // Normal terminal output

                string cmd = command;
                // Plain lines get the terminator and are sent only while the port is open;
                // otherwise they are skipped without notice.
                cmd += COMMAND_END;

                if (_port != null && _port.IsOpen())
                {
                    _port.ResponseSize = 0;
                    _port.Write(cmd);

                    // Lines containing CR1 in any case wait 300 ms and all others 10 ms, before
                    // the optional DelayMSec pause.
                    Thread.Sleep(cmd.ToUpper().Contains("CR1") ? 300 : 10);

                    if (DelayMSec > 0)
                    {
                        Thread.Sleep(DelayMSec);
                    }

                    cmd = cmd.ToUpper();
                    // A line containing CB anywhere, in any case, also reopens the local port at
                    // the baud ChangePort picks from the line.
                    if (cmd.Contains("CB"))
                    {
                       ChangePort(cmd);
                    }
                }

            }

            return 0;
        }

        /// <summary>
        /// Port status changed
        /// </summary>
        private void OnPortStatusChanged()
        {
            // Stops the run when the status event fires while no port is set.
            if (_port == null)
            {
                Stop();
            }
        }
    }
}
