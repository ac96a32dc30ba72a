/*
 * Runs a text command dialogue with an ADCP over a BasePort. It wakes the instrument with a
 * software ("===") or hardware break, writes CR-terminated commands, and re-reads Port.Response in
 * busy-wait loops until it sees an echo, a '>' prompt, a target string or a timeout. Higher-level
 * methods build on that core: they identify the instrument family from the wake-up banner, read
 * single settings through "<cmd>?" queries, and parse multi-line reports (PS0, ol, PA, pc2, MM/RR,
 * network screens) into Deployment settings or caller-supplied collections. Every call shares the
 * one port, so each send clears input and zeroes ResponseSize before writing, and one exchange
 * must end before the next starts. The waits call Application.DoEvents and set the wait cursor, so
 * a UI-thread caller keeps pumping messages while blocked.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using BELTAVEL.Data;
using BELTAVEL.Data.DataTypes;

namespace BELTAVEL.Communications
{
    /// <summary>
    /// Provides abilities to send commands to ADCP and read resposnes from it
    /// </summary>
    public class AdcpCommunicator
    {
        #region Constants

        /// <summary>
        /// Both SendCommand overloads cut the caller's command at its first carriage return and
        /// then add exactly one of these, so a command that already ends in COMMAND_END is not
        /// doubled.
        /// </summary>
        public const string COMMAND_END = "\r";                   // end of command character
        /// <summary>
        /// Written raw with no terminator by SendSoftwareBreak and SendSoftwareBreakAndWait; the
        /// reply is then awaited exactly as after a hardware break.
        /// </summary>
        private const string SOFTWARE_BREAK = "===";              // software break string

        /// <summary>
        /// ResetToFactoryDefaults sends this and counts a reply that contains it (the echo) and no
        /// "ERR" as success.
        /// </summary>
        public const string CommandFactoryDefaults = "CR1";
        /// <summary>
        /// Report command that ParsePs0 reads for frequency, serial number, firmware version and
        /// the vertical-beam flag.
        /// </summary>
        public const string CommandPS0 = "PS0";

        #endregion

        #region Fields

        /// <summary>
        /// Serial or Ethernet port to use.
        /// </summary>
        BasePort _port; 

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves the port null, so Port must be assigned before the break, wait and query methods
        /// are used. Defaults are 500 ms breaks, 10 s to wait for a break reply and a 1 s base
        /// command timeout.
        /// </summary>
        public AdcpCommunicator()
        {
            _port = null;

            BreakLengthMilliseconds = 500;
            BreakTimeoutMilliseconds = 10000;
            CommandTimeoutMilliseconds = 1000;
        }
        
        /// <summary>
        /// Sets the same timing defaults as the parameterless constructor; unlike the Port setter,
        /// it does not raise AdcpCommunicatorChange.
        /// </summary>
        public AdcpCommunicator(BasePort basePort)
        {
            _port = basePort;

            BreakLengthMilliseconds = 500;
            BreakTimeoutMilliseconds = 10000;
            CommandTimeoutMilliseconds = 1000;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets, sets the Communicator port. 
        /// </summary>
        public BasePort Port
        {
            get { return _port; }
            set
            {
                // The change event fires on every assignment, including a repeat of the same port
                // or null.
                _port = value;
                OnAdcpCommunicatorChange();
            }
        }
        
        /// <summary>
        /// Is this Communicator open.
        /// </summary>
        public bool IsOpen
        {
            get
            {
                // A missing port reads as closed instead of throwing.
                if (_port == null)
                    return false;

                return _port.IsOpen();
            }
        }
        
        /// <summary>
        /// Time that a break was send in the port
        /// </summary>
        public DateTime TimeSent
        {
            // SendBreak and SendRawCommand stamp this right after each write; SendCmd, the
            // two-argument SendCommand and SendCommandAndWait do not update it.
            get { return Port.TimeSent; }
        }

        /// <summary>
        /// Duration handed to Port.SendBreak by the parameterless SendBreak and by
        /// SendHardwareBreakAndWait.
        /// </summary>
        public int BreakLengthMilliseconds { get; set; }

        /// <summary>
        /// How long each break-and-wait method polls for the prompt before it returns whatever text
        /// has arrived.
        /// </summary>
        public int BreakTimeoutMilliseconds { get; set; }

        /// <summary>
        /// Base timeout for SendCmd and the queries. Several callers multiply it: ×4 for TS, ×5 for
        /// CJ, ×10 for PS0, ol and IS0, and ×50 by default for PA. SendCommandsWithResponse
        /// overwrites it with its own timeout argument, and that value stays in force for later
        /// calls.
        /// </summary>
        public int CommandTimeoutMilliseconds { get; set; }

        /// <summary>
        /// Only WaitForPrompt reads this. While it is true, that method skips its polling loop and
        /// returns the current response at once. Nothing in this class clears it, so the caller has
        /// to reset it before the next break-based connect.
        /// </summary>
        public bool Abort { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Classifies a break banner by case-insensitive substring tests. The tests run in a fixed
        /// order and the first match wins; an empty response, or text with none of the markers,
        /// gives Unknown. Order matters where markers overlap: a banner containing both "DVS" and
        /// "DVL" is reported as the type tested earlier. Two different phrases map to the same
        /// type.
        /// </summary>
        public BELTAVEL.Data.DataTypes.AdcpType QueryAdcpType(string response)
        {
            BELTAVEL.Data.DataTypes.AdcpType adcpType = AdcpType.Unknown;

            if (response.Length > 0)
            {
                //Uppercase the response for easier compare
                response = response.ToUpper();

                if (response.Contains("STREAMPRO"))
                    adcpType = BELTAVEL.Data.DataTypes.AdcpType.StreamPro;

                else if (response.Contains("RIO GRANDE"))
                    adcpType = BELTAVEL.Data.DataTypes.AdcpType.RioGrande;

                else if (response.Contains("RIVERRAY"))
                    adcpType = BELTAVEL.Data.DataTypes.AdcpType.RiverRay;

                else if (response.Contains("RIVERPRO"))
                    adcpType = BELTAVEL.Data.DataTypes.AdcpType.RiverPro;

                else if (response.Contains("RIOPRO"))
                    adcpType = BELTAVEL.Data.DataTypes.AdcpType.RioPro;

                else if (response.Contains("WORKHORSE"))
                    adcpType = BELTAVEL.Data.DataTypes.AdcpType.Workhorse;

                else if (response.Contains("SENTINELV"))
                    adcpType = BELTAVEL.Data.DataTypes.AdcpType.SentinelV;

                else if (response.Contains("CHANNEL MASTER") ||
                         response.Contains("HORIZONTAL ADCP"))
                    adcpType = BELTAVEL.Data.DataTypes.AdcpType.ChannelMaster;

                else if (response.Contains("DVS"))
                    adcpType = BELTAVEL.Data.DataTypes.AdcpType.Dvs;

                else if (response.Contains("PATHFINDER"))
                    adcpType = BELTAVEL.Data.DataTypes.AdcpType.Pathfinder;

                else if (response.Contains("PINNACLE"))
                    adcpType = BELTAVEL.Data.DataTypes.AdcpType.Pinnacle;

                else if (response.Contains("PIONEER"))
                    adcpType = BELTAVEL.Data.DataTypes.AdcpType.Pioneer;

                else if (response.Contains("TASMAN"))
                    adcpType = BELTAVEL.Data.DataTypes.AdcpType.Tasman;

                else if (response.Contains("DVL"))
                    adcpType = BELTAVEL.Data.DataTypes.AdcpType.DVL;

            }

            return adcpType;
        }

        /// <summary>
        /// Classifies a bootloader's reply to "V". "W2" is tested before "NGSP", both
        /// case-insensitively; anything else, including an empty reply, yields Unknown.
        /// </summary>
        public BELTAVEL.Data.DataTypes.AdcpType QueryBootloaderType(string response)
        {
            BELTAVEL.Data.DataTypes.AdcpType adcpType = AdcpType.Unknown;

            if (response.Length > 0)
            {
                if (response.ToUpper().Contains("W2"))
                    adcpType = BELTAVEL.Data.DataTypes.AdcpType.WorkhorseBootloader;

                else if (response.ToUpper().Contains("NGSP"))
                    adcpType = BELTAVEL.Data.DataTypes.AdcpType.NGSPBootloader;
            }

            return adcpType;
        }

        /// <summary>
        /// Send breaks to the ADCP and wait for a response.
        /// </summary>
        /// <param name="numTries">Number of breaks to try.</param>
        /// <param name="error">Error string to describe any problems.</param>
        /// <returns>True = got a response. False = no response.</returns>
        public bool ConnectToADCP(int numTries, ref string error, bool both = false)
        {
            // If the port isn't open try to open it
            if (!IsOpen && !Port.Open())
            {
                error = BELTAVEL.CommonStrings.CommonStrings.Err_FailedToOpenPort + " " + Port.LongName;
                return false;
            }

            // Each attempt first waits 500 ms. It then sends both breaks, when the port is serial
            // and both is true, or else one break of the port's configured type followed by
            // WaitForPrompt with BreakTimeoutMilliseconds. Only a reply containing the banner
            // string tested below counts as success; a prompt alone does not. With three tries and
            // a silent instrument this blocks for about 3 × (0.5 s + break time + 10 s).
            string resp = "";
            for (int i = 0; i < numTries; i++)
            {
                // Wait for boot code
                System.Threading.Thread.Sleep(500);

                //Either send both the software break then hw break or just do one
                if (Port.PortType == PortType.BELTAVEL_Serial && both)
                    resp = SendBothBreaksAndWait();
                else
                {
                    SendBreak();
                    resp = WaitForPrompt(BreakTimeoutMilliseconds);
                }

                //Check to see if ADCP awake
                if (resp.Contains("RD Instruments")) // assume valid response to break
                    return true;
            }

            // Only the last attempt's reply picks the message: empty means no response at all, and
            // any other text means an unexpected answer. A numTries of zero leaves resp empty and
            // so reports no response.
            error = (resp.Length == 0)
                                    ? BELTAVEL.CommonStrings.CommonStrings.Err_NoResponseFromADCP
                                    : BELTAVEL.CommonStrings.CommonStrings.Err_IncorresctResponse;
            return false;
        }

        /// <summary>
        /// Send breaks to the ADCP and wait for a response.
        /// </summary>
        /// <param name="numTries">Number of breaks to try.</param>
        /// <param name="error">Error string to describe any problems.</param>
        /// <returns>Type of the ADCP or bootloader, Unknown if there was no valid response.</returns>
        public BELTAVEL.Data.DataTypes.AdcpType GetAdcpType(int numTries, ref string error, bool both = false)
        {
            // If the port isn't open try to open it

            if (!IsOpen && !Port.Open())
            {
                error = BELTAVEL.CommonStrings.CommonStrings.Err_FailedToOpenPort + " " + Port.LongName;
                return BELTAVEL.Data.DataTypes.AdcpType.Unknown;
            }

            // Runs the same retry loop as ConnectToADCP, but also accepts a reply showing the
            // bootloader prompt "*\r\n>". The banner test runs first, so a normal banner is never
            // classified as a bootloader.
            string resp = "";
            for (int i = 0; i < numTries; i++)
            {
                // Wait for boot code
                System.Threading.Thread.Sleep(500);
                
                //Either send both the software break then hw break or just do one
                if (Port.PortType == PortType.BELTAVEL_Serial && both)
                    resp = SendBothBreaksAndWait();
                else
                {
                    SendBreak();
                    resp = WaitForPrompt(BreakTimeoutMilliseconds);
                }

                //Check to see if ADCP awake
                if (resp.Contains("RD Instruments"))
                    return QueryAdcpType(resp); // assume valid response to break
                else if (resp.Contains("*\r\n>"))
                {
                    // A bootloader is asked for its version with "V", and that reply, not the
                    // break banner, is classified. The method returns after this single query even
                    // when the reply matches no known bootloader.
                    resp = SendCommand("V", CommandTimeoutMilliseconds);
                    return QueryBootloaderType(resp);
                }
                
            }

            error = (resp.Length == 0)
                                    ? BELTAVEL.CommonStrings.CommonStrings.Err_NoResponseFromADCP
                                    : BELTAVEL.CommonStrings.CommonStrings.Err_IncorresctResponse;
            return BELTAVEL.Data.DataTypes.AdcpType.Unknown;
        }

        /// <summary>
        /// Get the recorder name from the ADCP.
        /// </summary>
        /// <param name="instType">Instrument type.</param>
        /// <returns>Name of the recorder.</returns>
        public string GetRecorderName(BELTAVEL.Data.DataTypes.AdcpType instType)
        {
            string name = string.Empty;

            //Send the command depending on the ADCP family
            if (instType == AdcpType.RiverRay ||
                instType == AdcpType.ChannelMaster ||
                instType == AdcpType.RiverPro ||
                instType == AdcpType.Pathfinder ||
                instType == AdcpType.Tasman ||
                instType == AdcpType.Pioneer ||
                instType == AdcpType.DVL)
            {
                name = GetCommandValue("MN");
            }
            else
            {
                name = GetCommandValue("RN");
            }

            // Values of two characters or fewer are returned unchanged. Otherwise the first two
            // characters are dropped and the rest is cut at the first '-': "RNABC-01" becomes
            // "ABC". A '-' right after those two characters leaves an empty string.
            if (!string.IsNullOrEmpty(name) && name.Length > 2)
            {
                name = name.Substring(2);
                int index = name.IndexOf("-");
                if (index >= 0)
                {
                    name = name.Substring(0, index);
                }
            }

            return name;
        }

        /// <summary>
        /// Calculate the CB setting from the baud
        /// </summary>
        /// <param name="baud">Baud to calculate from</param>
        /// <returns>CB setting</returns>
        public int GetCBValue(int baud)
        {
            // Computes round(log2(baud / 1200)) + 1, so doubling steps from 1200 map to codes 1 to
            // 8. For example, 1200 → 1; 9600 → log2(8) = 3 → 4; 115200 → log2(96) ≈ 6.58 → 7 → 8.
            // Results outside 1..8 return 0, such as 600 (−1 + 1 = 0) or 230400 (log2(192) ≈ 7.58
            // → 8 → 9). Nonstandard rates snap to the nearest code: 14400 → log2(12) ≈ 3.58 → 4 →
            // 5.
            int cbSetting = Convert.ToInt32(Math.Round(Math.Log(baud / 1200.0, 2))) + 1;
            if (cbSetting <= 0 || cbSetting > 8)
                cbSetting = 0;

            return cbSetting;
        }

        /// <summary>
        /// Get the time from the instrument.  
        /// NOTE: This will not change the baud on the instrument.
        /// </summary>
        /// <returns>DateTime from the instrument if successful.</returns>
        public DateTime? GetTime()
        {
            // GetCommandValue returns the "TS?" value with its spaces removed: the two-letter echo
            // followed by yy/MM/dd,hh:mm:ss.ff at fixed offsets. Anything shorter than 22
            // characters yields null.
            string str = GetCommandValue("TS");
            if (str.Length >= 22)
            {
                try
                {
                    // Two-character fields are read at offsets 2, 5, 8, 11, 14, 17 and 20,
                    // skipping the separators between them. A non-numeric field, or a value
                    // DateTime rejects, throws; the catch below swallows it and the method returns
                    // null.
                    int year = int.Parse(str.Substring(2, 2));
                    // Two-digit year window: 70–99 become 1970–1999, and 00–69 become 2000–2069.
                    year += year >= 70 ? 1900 : 2000;
                    int month = int.Parse(str.Substring(5, 2));
                    int day = int.Parse(str.Substring(8, 2));
                    int hour = int.Parse(str.Substring(11, 2));
                    int minute = int.Parse(str.Substring(14, 2));
                    int second = int.Parse(str.Substring(17, 2));
                    int hsec = int.Parse(str.Substring(20, 2));
                    return new DateTime(year, month, day, hour, minute, second, hsec);
                }
                catch (Exception) { }
            }

            return null;
        }

        /// <summary>
        /// Send the keep parameters command.
        /// </summary>
        /// <returns>True = Successful.</returns>
        public bool KeepParameters()
        {
            // Success needs the "CK" echo and no "ERR" anywhere in the reply. The empty reply from
            // a closed port or a silent instrument counts as failure.
            string str = SendCommand("CK", CommandTimeoutMilliseconds);
            return str.Contains("CK") && !str.Contains("ERR");
        }

        /// <summary>
        /// Reset the factory defaults.
        /// </summary>
        /// <returns>True = Successful.</returns>
        public bool ResetToFactoryDefaults()
        {
            // Judged the same way as KeepParameters: the reply must contain the command's own text
            // and no "ERR".
            string str = SendCommand(CommandFactoryDefaults, CommandTimeoutMilliseconds);
            return str.Contains(CommandFactoryDefaults) && !str.Contains("ERR");
        }

        public bool IsInstrumentResponding()
        {
            // The empty command goes out as a bare carriage return. With fewer than two characters
            // there is no echo to match, so SendCommand returns as soon as any '>' appears, or
            // after CommandTimeoutMilliseconds.
            bool isResponding = false;

            // ClearBuffers runs before the probe, so the prompt test looks only at text received
            // after this point.
            Port.ClearBuffers();

            // Send empty command and see if it responds
            if (SendCommand("", CommandTimeoutMilliseconds).Contains(">"))
            {
                isResponding = true;
            }

            return isResponding;
        }

        /// <summary>
        /// Close the port.
        /// </summary>
        public void Close()
        {
            //No return code as we always want to close the port.
            _port.Close();
            // The event is raised after Close returns, so listeners that read IsOpen see the port
            // after the close call.
            OnAdcpCommunicatorChange();
        }

        #region Events

        /// <summary>
        /// Handles a change of the communicator.
        /// </summary>
        public delegate void AdcpCommunicatorChangeHandler();

        /// <summary>
        /// Event that the port has been changed.
        /// </summary>
        public event AdcpCommunicatorChangeHandler AdcpCommunicatorChange;

        /// <summary>
        /// Public, so other code can raise the notification too; with no subscribers it does
        /// nothing. The Port setter and Close both call it.
        /// </summary>
        public void OnAdcpCommunicatorChange()
        {
            if (AdcpCommunicatorChange != null)
            {
                AdcpCommunicatorChange();
            }
        }

        #endregion

        #region Send Commands

        // Send BREAK command (use current break)
        public void SendBreak()
        {
            SendBreak(BreakLengthMilliseconds);
        }

        // Send BREAK command (for N milliseconds)
        public void SendBreak(int milliseconds)
        {
            // TimeSent is stamped after Port.SendBreak returns, so it marks the end of the break
            // call, not its start.
            Port.SendBreak(milliseconds);
            Port.TimeSent = DateTime.Now;
        }

        // Send software BREAK command (===)
        public void SendSoftwareBreak()
        {
            SendRawCommand(SOFTWARE_BREAK);
        }

        // Send hardware BREAK command and wait for its response
        public string SendHardwareBreakAndWait()
        {
            // BreakType is forced to HardwareBreak only around the SendBreak call and restored
            // before the wait, so the caller's configured break type is the same afterwards.
            BreakType breakType = Port.BreakType;
            Port.BreakType = BreakType.HardwareBreak;
            SendBreak(BreakLengthMilliseconds);
            Port.BreakType = breakType;
            return WaitForPrompt(BreakTimeoutMilliseconds);
        }

        // Send software BREAK command and wait for its response
        public string SendSoftwareBreakAndWait()
        {
            // The break string goes out without a CR, after SendRawCommand has cleared the input
            // buffer.
            SendRawCommand(SOFTWARE_BREAK);
            return WaitForPrompt(BreakTimeoutMilliseconds);
        }
        public string SendBothBreaksAndWait()
        {
            // The hardware break is sent unless the software break's reply holds both the banner
            // text and "*\r\n>". A reply with only one of them still triggers the hardware break,
            // and the second reply replaces the first; the caller gets whichever reply came last.
            string resp = SendSoftwareBreakAndWait();
            if (string.IsNullOrEmpty(resp) ||
                !resp.Contains("RD Instruments") ||
                !resp.Contains("*\r\n>"))
            {
                resp = SendHardwareBreakAndWait();
            }
            return resp;
        }

        // Send current break and wait for its response
        public string SendBreakAndWait()
        {
            // Dispatches on the port's configured BreakType; any value other than SoftwareBreak
            // takes the hardware path.
            if (Port.BreakType == BreakType.SoftwareBreak)
                return SendSoftwareBreakAndWait();

            return SendHardwareBreakAndWait();
        }

        // Send command
        public void SendRawCommand(String command)
        {
            // With no port this is a silent no-op.
            if (Port == null)
                return;

            // ResponseSize is zeroed even when the port is closed. When the port is open, input is
            // cleared before the write and TimeSent is stamped after it. Nothing is appended, so
            // callers add COMMAND_END themselves where the instrument needs it.
            Port.ResponseSize = 0;
            if (Port.IsOpen())
            {
                Port.ClearInputBuffer();
                Port.Write(command);
                Port.TimeSent = DateTime.Now;
            }
        }

        /// <summary>
        /// Send commands.
        /// </summary>
        /// <param name="commands">List of commands separated by return character.</param>
        /// <param name="error">Error description.</param>
        /// <param name="timeout">Time to wait for each command for a response in milliseconds, 1 second = 1000.</param>
        /// <param name="errorAndStop">True = Stop and return false if an error occurs.</param>
        /// <returns>True = Success.</returns>
        public bool SendCommands(string commands, ref string error, int timeout = 1000, bool errorAndStop = true)
        {
            error = string.Empty;
            bool success = true;
            // Lines are split on CR and LF with empty entries dropped, so "\r\n" pairs and blank
            // lines produce nothing. Lines shorter than two characters, or starting with ';', are
            // skipped.
            char[] splitter = new char[] { '\r', '\n' };
            //Split commands to individual commands using the return
            string[] commandList = commands.Split(splitter, StringSplitOptions.RemoveEmptyEntries);

            //Loop thru commands
            foreach (string command in commandList)
            {
                //Skip invalid or user comments starting with ';'
                if (command.Length < 2 || command[0] == ';')
                    continue;

                // Uses the two-argument SendCommand, which waits only for the two-character echo
                // and a prompt. Failure is judged here by an empty reply or "ERR", not by
                // SendCmd's stricter full-echo test.
                string resp = SendCommand(command, timeout);

                //Error in command
                if (string.IsNullOrEmpty(resp) || resp.Contains("ERR"))
                {
                    error += string.Format(BELTAVEL.CommonStrings.CommonStrings.Err_FailedToSendCommand, command) + Environment.NewLine +
                             BELTAVEL.CommonStrings.CommonStrings.Response + " '" + resp + "'" + Environment.NewLine;
                    success = false;
                    // With errorAndStop, the first failure ends the batch. Otherwise every line is
                    // still sent, each failure adds the command and its reply to error, and the
                    // result is false if any line failed.
                    if (errorAndStop)
                        return success;
                }

            }

            return success;
        }

        /// <summary>
        /// Send commands and retrieve the response.  Used in the Command Console.
        /// </summary>
        /// <param name="commands">List of commands separated by return character.</param>
        /// <param name="error">Error description.</param>
        /// <param name="resp">Response to return.</param>
        /// <param name="timeout">Timeout to wait for a response in milliseconds. 1 second = 1000.</param>
        /// <param name="ignorePromptAfterCS">True = Do not report a CS command without an error as failed.</param>
        /// <returns>True = Success.</returns>
        public bool SendCommandsWithResponse(string commands, ref string error, ref string resp, int timeout = 1000, bool ignorePromptAfterCS = true)
        {
            resp = string.Empty;
            error = string.Empty;
            bool success = true;
            char[] splitter = new char[] { '\r', '\n' };
            //Split commands to individual commands using the return
            string[] commandList = commands.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
            // The timeout is stored in CommandTimeoutMilliseconds because SendCmd reads it from
            // there; the new value remains after this method returns.
            CommandTimeoutMilliseconds = timeout;
            //Loop thru commands
            foreach (string createCommand in commandList)
            {
                //Skip invalid or user comments starting with ';'
                if (createCommand.Length < 2 || createCommand[0] == ';')
                    continue;

                // SendCmd demands the full command echo, a prompt and neither "ERR" nor "Err".
                // Each command's raw Port.Response is appended to resp whether or not it
                // succeeded.
                bool good = SendCmd(createCommand);
                string cmdResp = Port.Response;
                resp = resp + cmdResp;

                //Error in command
                if (!good)
                {
                    // A failed command is excused when ignorePromptAfterCS is set, its reply
                    // contains "CS" in any case, and there is no upper-case "ERR". Otherwise a
                    // message is added and success becomes false, but later commands are still
                    // sent.
                    if (!(ignorePromptAfterCS &&
                        cmdResp.ToUpper().Contains("CS") &&
                        !cmdResp.Contains("ERR")))
                    {
                        error += string.Format(BELTAVEL.CommonStrings.CommonStrings.Err_FailedToSendCommand, createCommand) + Environment.NewLine +
                                 BELTAVEL.CommonStrings.CommonStrings.Response + " '" + cmdResp + "'" + Environment.NewLine;
                        success = false;
                    }
                }

            }

            return success;
        }

        // Send command with return
        public void SendCommand(String command)
        {
            // The CR is added but no reply is awaited. A caller that needs the instrument to act
            // first must pause or wait itself, as SetUdpOutput does between its menu steps.
            SendRawCommand(command + COMMAND_END);
        }

        // Send command with return and wait for response
        public virtual bool SendCmd(String command, bool byChar = false)
        {
            // Only the text before the first CR is written and used as the echo to look for, so
            // "WN?\rXX" sends "WN?" and expects that echo.
            string cmdWithoutReturn = command;
            int index = command.IndexOf(COMMAND_END);
            if (index >= 0)
            {
                cmdWithoutReturn = command.Substring(0, index);
            }

            string echo = cmdWithoutReturn;

            if (Port != null)
            {
                Port.ResponseSize = 0;
                if (Port.IsOpen())
                {
                    Port.ClearInputBuffer();
                    // In byChar mode one byte is written per character, with a 10 ms pause after
                    // each, CR included; the cast keeps only each char's low byte.
                    if (byChar)
                    {
                        string com = cmdWithoutReturn + "\r";

                        for (int i = 0; i < com.Length; i++)
                        {
                            byte b = (byte)com[i];
                            Port.Write(b);
                            System.Threading.Thread.Sleep(10);
                        }
                    }
                    else
                    {
                        Port.Write(cmdWithoutReturn + "\r");
                    }
                    // Success needs a '>' prompt, the whole command text echoed somewhere, and
                    // neither "ERR" nor "Err". The echo passed to the wait is the full command,
                    // not the two characters SendCommand uses.
                    string resp = WaitForEchoAndPrompt(echo, CommandTimeoutMilliseconds);
                    return resp.Contains(">") && resp.Contains(echo) && 
                          !resp.Contains("ERR") && !resp.Contains("Err");
                }
            }

            // Returns false without writing when the port is null or closed.
            return false;
        }

        // Send command with return and wait for response
        public virtual String SendCommand(String command, int milliseconds)
        {
            string cmdWithoutReturn = command;
            int index = command.IndexOf(COMMAND_END);
            if (index >= 0)
            {
                cmdWithoutReturn = command.Substring(0, index);
            }

            // Only the first two characters serve as the echo. A command shorter than two
            // characters, such as an empty one, has no echo, so the wait returns on the first '>'.
            string echo = string.Empty;
            if (cmdWithoutReturn.Length >= 2)
            {
                echo = command.Substring(0, 2);
            }

            if (Port != null)
            {
                Port.ResponseSize = 0;
                if (Port.IsOpen())
                {
                    Port.ClearInputBuffer();
                    Port.Write(cmdWithoutReturn + COMMAND_END);
                    return WaitForEchoAndPrompt(echo, milliseconds);
                }
            }

            // A null or closed port gives an empty string, which callers treat like a timeout with
            // no reply.
            return string.Empty;
        }

        public string SendCommandAndWait(String command, string str, int milliseconds)
        {
            string cmdWithoutReturn = command;
            int index = command.IndexOf(COMMAND_END);
            if (index >= 0)
            {
                cmdWithoutReturn = command.Substring(0, index);
            }

            if (Port != null)
            {
                Port.ResponseSize = 0;
                if (Port.IsOpen())
                {
                    Port.ClearInputBuffer();
                    Port.Write(cmdWithoutReturn + COMMAND_END);
                    // The bool from WaitForString is discarded. The caller gets Port.Response as
                    // it stands at a match, at an "ERR" or at timeout, and has to inspect it.
                    WaitForString(str, milliseconds);
                    return Port.Response;
                }
            }

            return string.Empty;
        }

        #endregion

        #region Wait For...

        /// <summary>
        /// When sending a command, read incoming characters until we timeout and/or see the echo back from ADCP.
        /// </summary>
        /// <param name="echo">Echo (inlcuding command and subsystem) sent back from ADCP.</param>
        /// <param name="milliseconds">Time to wait in milliseconds, 1 second = 1000.</param>
        /// <returns></returns>
        public String WaitForEchoAndPrompt(string echo, int milliseconds)
        {
            DateTime requestTime = DateTime.Now;
            bool waiting = true;

            // Stays −1 until the echo is found. After that, only text from the echo onward is
            // searched for the prompt, so a '>' sitting before the echo cannot end the wait.
            int echoIndex = -1;

            try
            {
                while (waiting)
                {
                    // Pumping messages lets the form repaint during the loop. There is no sleep,
                    // so the loop spins continuously until a match or the timeout.
                    Application.DoEvents();
                    Cursor.Current = Cursors.WaitCursor;

                    TimeSpan ticksTest = DateTime.Now - requestTime;

                    if (String.IsNullOrEmpty(echo))
                    {
                        //If the echo is not known, just return when you find a prompt
                        if (Port.Response.Contains(">"))
                            return Port.Response;
                    }
                    else if (echoIndex < 0)
                    {
                        //It is possible that other characters can come before the echo.
                        //Search for the echo and return when the first echo character is located.
                        //Just searching for an entire string is to strict is some cases.
                        int index = Port.Response.IndexOf(echo);
                        // The echo is located in one pass and the prompt is tested from the next
                        // pass on, so a complete match always takes at least two iterations.
                        if (index >= 0)
                            echoIndex = index;
                    }
                    else if (Port.Response.Substring(echoIndex).Contains(">")) //Got one complete response
                    {
                        return Port.Response;
                    }

                    // The timeout test comes after the match tests, so a reply completed in the
                    // final pass still returns as a match. On timeout, the caller receives
                    // whatever Port.Response holds.
                    if (ticksTest.TotalMilliseconds > milliseconds) // timeout
                        waiting = false;
                }

                Cursor.Current = Cursors.Arrow;
            }
            catch (Exception)
            {
                // Any exception while polling, for example from a null Port, becomes an empty
                // string.
                return String.Empty;
            }

            return Port.Response;
        }

        /// <summary>
        /// Wait for character to return.
        /// </summary>
        /// <param name="c">Character to watch for.</param>
        /// <param name="milliseconds">Time to wait in milliseconds.</param> 
        /// <returns></returns>
        public String WaitForChar(char c, int milliseconds)
        {
            DateTime requestTime = DateTime.Now;

            bool waiting = true;
            // The character becomes a one-character string so the same Contains test applies.
            // Unlike WaitForString, this loop does not sleep between checks.
            string find = string.Empty + c;

            while (waiting)
            {
                Application.DoEvents();

                Cursor.Current = Cursors.WaitCursor;
                TimeSpan ticksTest = DateTime.Now - requestTime;

                if (Port.Response.Contains(find))
                {
                    return Port.Response;
                }

                if (ticksTest.TotalMilliseconds > milliseconds) // timeout
                    waiting = false;
            }

            Cursor.Current = Cursors.Arrow;
            return Port.Response;
        }

        /// <summary>
        /// Wait for string to return.
        /// </summary>
        /// <param name="str">String to search for.</param>
        /// <param name="milliseconds">Time to wait in milliseconds. Default 5000 or 5 seconds.</param> 
        /// <returns></returns>
        public bool WaitForString(string str, int milliseconds = 5000, string strErr = "ERR")
        {
            bool found = false;
            DateTime requestTime = DateTime.Now;

            bool waiting = true;

            while (waiting)
            {
                Application.DoEvents();
                // The 10 ms sleep caps polling at about a hundred checks a second.
                System.Threading.Thread.Sleep(10);

                Cursor.Current = Cursors.WaitCursor;
                TimeSpan ticksTest = DateTime.Now - requestTime;

                // The target is tested before the error marker, so a response containing both
                // returns true. A match on strErr returns false at once, without waiting out the
                // timeout.
                if (Port.Response.Contains(str))
                {
                    found = true;
                    break; 
                }
                
                else if (Port.Response.Contains(strErr))
                {
                    found = false;
                    break;
                }

                if (ticksTest.TotalMilliseconds > milliseconds) // timeout
                    waiting = false;
            }

            Cursor.Current = Cursors.Arrow;
            return found;
        }

        /// <summary>
        /// Sends both breaks on serial port and, if the prompt is returned, waits for a new line
        /// before sending both breaks again.
        /// </summary>
        public void WaitForSDI12AfterBreak()
        {
            // Continues only when the break reply contains a prompt; otherwise it returns after
            // this single round.
            string response = SendBothBreaksAndWait();

            if (!response.Contains(">"))
                return;

            //No characters in the buffer
            char ch = '\n';
            // ResponseSize is zeroed before waiting up to 10 s for a line feed. If the response
            // text is non-empty when that wait ends, whether or not a line feed arrived, both
            // breaks are sent once more.
            Port.ResponseSize = 0;

            string ct = WaitForChar(ch, 10000);
            if (ct.Length > 0)
                SendBothBreaksAndWait();
        }

        /// <summary>
        /// Wait for the prompt to return.
        /// </summary>
        /// <param name="milliseconds">Time to wait in milliseconds.</param> 
        /// <returns></returns>
        public String WaitForPrompt(int milliseconds, string prompt = ">")
        {
            DateTime requestTime = DateTime.Now;

            bool waiting = true;

            // Abort is read before each pass. An event handler run by DoEvents can set it to end
            // the wait early, and the method then returns whatever has arrived.
            while (waiting && !Abort)
            {
                Application.DoEvents();

                Cursor.Current = Cursors.WaitCursor;

                TimeSpan ticksTest = DateTime.Now - requestTime;

                //Found the prompt
                if (Port.Response.Contains(prompt))
                    return Port.Response;

                if (ticksTest.TotalMilliseconds > milliseconds) // timeout
                    waiting = false;
            }

            Cursor.Current = Cursors.Arrow;
            return Port.Response;
        }

        #endregion

        #region Connect

        /// <summary>
        /// Connect to ADCP and make sure it's SentinelV
        /// </summary>
        /// <param name="error">Return Error</param>
        /// <returns></returns>
        public bool ConnectToAdcp(ref string error)
        {
            if (Port == null)
            {
                error = "Port not initialized";
                return false;
            }

            bool timeout = false; // set if timeout occurs

            // The error is preset to the open-port message. If opening or the break throws
            // IOException or UnauthorizedAccessException, the method returns false with this text
            // still in place; other exception types propagate.
            error = "Cannot open communication port " + Port.LongName;

            try
            {
                if (!Port.IsOpen())
                {
                    Port.Open();
                }

                // Only a software break is sent. The reply must contain the family string tested
                // below, and that test is case-sensitive, unlike QueryAdcpType, which uppercases
                // first.
                string response = SendSoftwareBreakAndWait();

                if (response.Length == 0)
                {
                    error = "There was no response from ADCP on " + Port.LongName;
                    return false;
                }

                if (!response.Contains("SentinelV"))
                {
                    error = "Cannot connect as ADCP is not SentinelV";
                    return false;
                }

                // If the banner arrived without its prompt, up to one more second is spent
                // waiting; the outcome of that wait does not change the result.
                if (!response.Contains(">"))
                    WaitForPrompt(1000);

                error = string.Empty;
                return true;
            }
            catch (System.IO.IOException)
            {
                timeout = true;
            }
            catch (UnauthorizedAccessException) // port in use
            {
                timeout = true;
            }
            finally
            {

            }
            return !timeout;
        }

        public bool ParsePs0(BELTAVEL.Data.DataTypes.AdcpType adcpType, out int frequency, out bool hasVerticalBeam, out int serialNumber, out string fwVersion)
        {
            // All outputs are reset first. On a false return some may already hold values, because
            // fields are parsed in the order frequency, serial number, firmware.
            frequency = 0;
            hasVerticalBeam = false;
            serialNumber = 0;
            fwVersion = string.Empty;


            // Only these seven families are queried; any other type returns false without sending
            // anything.
            if (adcpType == BELTAVEL.Data.DataTypes.AdcpType.Pathfinder ||
                adcpType == BELTAVEL.Data.DataTypes.AdcpType.Pioneer ||
                adcpType == BELTAVEL.Data.DataTypes.AdcpType.Pinnacle ||
                adcpType == BELTAVEL.Data.DataTypes.AdcpType.Tasman ||
                adcpType == BELTAVEL.Data.DataTypes.AdcpType.SentinelV ||
                adcpType == BELTAVEL.Data.DataTypes.AdcpType.ChannelMaster ||
                adcpType == BELTAVEL.Data.DataTypes.AdcpType.DVL)
            {
                // PS0 is given ten times the base timeout, since the whole multi-line report must
                // arrive before the prompt.
                string resp = SendCommand(CommandPS0, CommandTimeoutMilliseconds * 10);

                string strFreq = "Frequency: ";
                string start = resp;
                int index = start.IndexOf(strFreq);
                if (index < 0)
                    return false;
                start = start.Substring(index + strFreq.Length);
                index = start.IndexOf("Hz");
                if (index < 0)
                    return false;
                // The text between "Frequency: " and the next "Hz" is parsed. int.TryParse accepts
                // surrounding spaces, so "Frequency: 614400 Hz" yields 614400. A non-numeric value
                // leaves frequency at 0 without failing the method.
                start = start.Substring(0, index);
                int.TryParse(start, out frequency);

                string strSN = "Serial Number: ";
                start = resp;
                index = start.IndexOf(strSN);
                if (index < 0)
                    return false;
                start = start.Substring(index + strSN.Length);
                index = start.IndexOf("\r");
                int indexN = start.IndexOf("\n");
                if (index < 0 && indexN < 0)
                    return false;
                // The value ends at whichever of CR and LF comes first, falling back to the other
                // when one is missing. CR at 8 and LF at 9 gives 8; no CR and LF at 9 gives 9.
                index = (index < 0) ? indexN : (indexN < 0 ? index : Math.Min(index, indexN));
                start = start.Substring(0, index);
                int.TryParse(start, out serialNumber);

                string strFw = "CPU Firmware: ";
                start = resp;
                index = start.IndexOf(strFw);
                if (index < 0)
                    return false;
                start = start.Substring(index + strFw.Length);
                index = start.IndexOf("\r");
                indexN = start.IndexOf("\n");
                if (index < 0 && indexN < 0)
                    return false;
                index = (index < 0) ? indexN : (indexN < 0 ? index : Math.Min(index, indexN));
                // Firmware is kept as trimmed text rather than parsed as a number.
                fwVersion = start.Substring(0, index).Trim();

                string response = resp.ToUpper();
                // Matching uses the upper-cased report. The first phrase has two spaces after the
                // colon, so a one-space variant would not match it; the second phrase is the
                // fallback.
                hasVerticalBeam = response.Contains("VERTICAL BEAM:  PISTON");
                if (!hasVerticalBeam)
                {
                    hasVerticalBeam = response.Contains("VERTICAL STAGE");
                }
                return true;
            }
            return false;
        }

        public virtual string GetCommandValue(string cmd)
        {
            string val = string.Empty;
            string cmd2  = cmd + "?";

            // The query "<cmd>?" goes through SendCmd, so a missing echo, a missing prompt, or any
            // "ERR" or "Err" returns an empty string.
            if (!SendCmd(cmd2))
                return string.Empty;

            string response = Port.Response;
            char[] splitter = new char[] { '\n', '\r' };
            // Splitting on CR and LF with empties removed turns a typical reply into echo line,
            // value line(s) and prompt. Fewer than three pieces means there is no value line, and
            // the result is empty.
            string[] ar = response.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
            if (ar.Length < 3)
            {
                return val;
            }
            // The value is the second piece, or the fourth when the command contains "&N" and at
            // least four pieces arrived. Trace: "WN?\r\nWN 030 --- Number of bins\r\n>" gives
            // three pieces. ar[1] is cut before "--", trimmed to "WN 030", and compacted below to
            // "WN030".
            val = (cmd.Contains("&N") && ar.Length > 3) ? ar[3] : ar[1];
            int index = val.IndexOf("--");
            // The cut applies only when "--" is past position 0, so a line that starts with "--"
            // is kept whole.
            if (index > 0)
            {
                val = val.Substring(0, index);
            }
            
            val = val.TrimStart().TrimEnd();

            // Internal spaces are removed, except in values containing "TB", "CX" or "CT", whose
            // spacing is kept.
            if (!val.Contains("TB") && !val.Contains("CX") && !val.Contains("CT"))
            {
                val = val.Replace(" ", "");
            }
            
            return val;
        }

        /// <summary>
        /// Get the system features.
        /// </summary>
        /// <param name="adcpType">Type of instrument.</param>
        /// <returns>Dictionary of key: Feature Description, value: Yes(true)/No(false)</returns>
        public Dictionary<string, bool> GetFeatures(BELTAVEL.Data.DataTypes.AdcpType adcpType = BELTAVEL.Data.DataTypes.AdcpType.Unknown)
        {
            Dictionary<string, bool> features = new Dictionary<string, bool>();
            // The list comes from "ol" with ten times the base timeout. An empty reply, an "ERR"
            // or a missing prompt returns an empty dictionary, which GetFeaturesSettings treats as
            // failure.
            string resp = SendCommand("ol", CommandTimeoutMilliseconds * 10);

            if (resp.Length == 0 || resp.Contains("ERR") || !resp.Contains(">"))
                return features;

            char[] splitter = new char[] { '\r' };

            // For this one family the report is split on LF instead of CR. When lines end in CR LF
            // and CR is the splitter, each line after the first starts with LF, which the trimming
            // below removes from the key.
            if (adcpType == BELTAVEL.Data.DataTypes.AdcpType.Pinnacle)
                splitter[0] = '\n';

            string[] commandList = resp.Split(splitter, StringSplitOptions.RemoveEmptyEntries);

            // Lines are ignored until one contains "Feature ", which marks the table header; every
            // later non-empty line is read as a row.
            bool isFeature = false;

            //Loop thru commands
            foreach (string command in commandList)
            {
                if (command.Contains("Feature "))
                    isFeature = true;
                else if ((string.IsNullOrEmpty(command)))
                    isFeature = false;
                else if (isFeature)
                {
                    // "Yes" is tested before "No", so a row containing both counts as available. A
                    // row with neither is skipped.
                    int yesNo = -1;

                    if (command.Contains("Yes"))
                        yesNo = 1;
                    else if (command.Contains("No"))
                        yesNo = 0;

                    // Rows of 30 characters or fewer are skipped. The key is the first 30
                    // characters, trimmed, so a feature name must fit in that column. A repeated
                    // key makes Dictionary.Add throw ArgumentException.
                    if (yesNo >= 0 && command.Length > 30)
                    {
                        string feature = command.Substring(0, 30);
                        feature = feature.TrimStart().TrimEnd();
                        features.Add(feature, yesNo == 1);
                    }
                }
            }

            return features;
        }


        public BELTAVEL.Data.DataTypes.AdcpType QueryInstrumentFamily(bool sendHardwareBreak=false, bool useBoth=false)
        {
            BELTAVEL.Data.DataTypes.AdcpType instType = AdcpType.Unknown;
            try
            {
                // A closed port returns Unknown without sending anything. Any exception, including
                // one from a null Port, is swallowed and also gives Unknown.
                if (Port.IsOpen()) // Check if we're connected to a recorder
                {
                    string Response = string.Empty;
                    // useBoth overrides sendHardwareBreak; with neither set, a software break is
                    // sent.
                    if (useBoth)
                        Response = SendBothBreaksAndWait();
                    else
                        Response = sendHardwareBreak ? SendHardwareBreakAndWait() : SendSoftwareBreakAndWait();

                    instType = QueryAdcpType(Response);
                }
            }
            catch { }

            return instType;
        }

        public bool SetAdcpTimeFromPc(bool utc, ref string error)
        {
            //Wait for the buffer to clear
            System.Threading.Thread.Sleep(50);
            error = string.Empty;

            // get time from the PC
            DateTime time = utc ? DateTime.UtcNow : DateTime.Now;
            // Invariant culture keeps '/' and ':' literal whatever the PC's regional settings. The
            // command becomes "TS yy/MM/dd,HH:mm:ss" on a 24-hour clock, from the UTC clock when
            // utc is set.
            string date = time.ToString("yy/MM/dd", CultureInfo.InvariantCulture);
            string timeStr = time.ToString(",HH:mm:ss", CultureInfo.InvariantCulture);

            // SendCommand cuts at the first CR and adds one back, so the COMMAND_END appended
            // below is not doubled. The reply is given four times the base timeout.
            string str = "TS " + date + timeStr;

            // send the TS command to set the time and date   
            string resp = SendCommand(str + AdcpCommunicator.COMMAND_END, 4 * CommandTimeoutMilliseconds);

            // check to see if it worked.
            if (resp.Contains(str) && !resp.Contains("ERR"))
            {
                return true;
            }
            else
            {
                // On failure the generic message gains a second line: the device's text from "ERR"
                // up to the next CR. An "ERR" at index 0, or none at all, adds nothing.
                int index = resp.IndexOf("ERR");
                error = BELTAVEL.CommonStrings.CommonStrings.Err_FailedToSetClock;

                //Additional reasons were provided.
                if (index > 0)
                {
                    string extraMsg = resp.Substring(index);

                    //Any extra character
                    int extraIndex = extraMsg.IndexOf('\r');
                    // Only a CR at a positive index trims the tail; otherwise the whole remainder
                    // is kept.
                    if (extraIndex > 0)
                    {
                        extraMsg = extraMsg.Substring(0, extraIndex);
                    }

                    error = error + Environment.NewLine + extraMsg;
                }
            }
            return false;
        }

        public bool SetAdcpTimeManual(string manualTime, ref string error)
        {
            //Wait for the buffer to clear
            System.Threading.Thread.Sleep(50);
            error = string.Empty;

            // The manual string is sent as given, with no format check. Success needs the reply to
            // echo the full "TS " + manualTime text without "ERR", and failure text is built as in
            // SetAdcpTimeFromPc.
            string str = "TS " + manualTime;

            // send the TS command to set the time and date   
            string resp = SendCommand(str + AdcpCommunicator.COMMAND_END, 4 * CommandTimeoutMilliseconds);

            // check to see if it worked.
            if (resp.Contains(str) && !resp.Contains("ERR"))
            {
                return true;
            }
            else
            {
                int index = resp.IndexOf("ERR");
                error = BELTAVEL.CommonStrings.CommonStrings.Err_FailedToSetClock;

                //Additional reasons were provided.
                if (index > 0)
                {
                    string extraMsg = resp.Substring(index);

                    //Any extra character
                    int extraIndex = extraMsg.IndexOf('\r');
                    if (extraIndex > 0)
                    {
                        extraMsg = extraMsg.Substring(0, extraIndex);
                    }

                    error = error + Environment.NewLine + extraMsg;
                }
            }

            return false;
        }

        public bool CheckRecorder(ref string error, ref bool mCommands)
        {
            error = string.Empty;
            mCommands = false;
            // A second double-break round is tried only when the first reply is completely empty.
            string resp = SendBothBreaksAndWait();
            if (String.IsNullOrEmpty(resp))
                resp = SendBothBreaksAndWait();

            if (resp.Contains("RD Instruments"))
            {
                // "r?" leads on to "m?" only when its reply has both the echo and "ERR". Any other
                // answer to "r?" accepts the device, with mCommands left false.
                resp = SendCommand("r?", 5000);
                if (resp.Contains("r?") && resp.Contains("ERR"))
                {
                    resp = SendCommand("m?", 5000);
                    // An "ERR" to "m?" means neither query set works. Otherwise mCommands is set,
                    // so the caller can tell which set answered.
                    if (resp.Contains("ERR"))
                    {
                        error = "This device does not support Y-modem recorder download";
                        return false;
                    }
                    else
                    {
                        mCommands = true;
                    }
                }
            }
            else
            {
                error = "There was no break response from ADCP";
                return false;
            }

            return true;
        }

        public bool GetRecorderInformation(ref AdcpType instType, ref ulong bytesUsed, ref ulong recorderSize, List<RecorderFileInfo> fileList)
        {
            // Both breaks are sent to identify the instrument. bytesUsed and fileList are reset,
            // but recorderSize keeps the caller's value unless a free-space figure is parsed
            // below.
            instType = QueryInstrumentFamily(true, true);
            bytesUsed = 0;
            fileList.Clear();

            // Send proper MM or RR
            if (instType == AdcpType.RiverRay || // Recorder does not have a directory structure
                instType == AdcpType.ChannelMaster ||
                instType == AdcpType.Pathfinder ||
                instType == AdcpType.Pioneer ||
                instType == AdcpType.RiverPro ||
                instType == AdcpType.Tasman ||
                instType == AdcpType.DVL)
            {
                // The MM reply is read afterwards from Port.Response, not from the return value;
                // up to 20 s are allowed.
                SendCommand("MM", 20000);

                // Parse MM reply
                string BytesUsed = string.Empty;

                string SubStr = "used =";
                // First format: the digits after "used =" up to the first comma.
                int index = Port.Response.IndexOf(SubStr);
                if (index > 0)
                {
                    BytesUsed = Port.Response.Substring(index + SubStr.Length);
                    BytesUsed = BytesUsed.Trim(); // Get rid of leading and trailing white space

                    index = BytesUsed.IndexOf(",");
                    BytesUsed = BytesUsed.Remove(index);
                    // A value that does not parse leaves bytesUsed at 0.
                    ulong.TryParse(BytesUsed, NumberStyles.AllowDecimalPoint, 
                                        CultureInfo.InvariantCulture, out bytesUsed);
                }
                else
                {
                    //Try the Pinnacle version "Used = 0.27 Mb  (282216 bytes)"
                    SubStr = "Used =";
                    // The capitalised label marks the second format: a megabyte figure, optionally
                    // followed by an exact byte count in parentheses.
                    index = Port.Response.IndexOf(SubStr);
                    if (index > 0)
                    {
                        BytesUsed = Port.Response.Substring(index + SubStr.Length);
                        string saveMsg = BytesUsed;
                        BytesUsed = BytesUsed.Trim(); // Get rid of leading and trailing white space

                        index = BytesUsed.IndexOf("M");
                        if (index > 0)
                        {
                            BytesUsed = BytesUsed.Remove(index);
                            Double mb = 0;
                            Double.TryParse(BytesUsed, NumberStyles.AllowDecimalPoint, 
                                                CultureInfo.InvariantCulture, out mb);
                            // Megabytes are converted at 1024 × 1024 bytes each, and the cast
                            // truncates any fraction.
                            bytesUsed = (ulong)(mb * 1024.0 * 1024);

                            //See if the bytes are include
                            int start = saveMsg.IndexOf("(");
                            int end = saveMsg.IndexOf("bytes");
                            // When "(" and then "bytes" follow, the exact count replaces the
                            // megabyte estimate; for the sample line in the comment above,
                            // bytesUsed ends as 282216.
                            if (start > 0 && end > start)
                            {
                                string byteStr = saveMsg.Substring(start + 1, end - start - 1).Trim();
                                ulong.TryParse(byteStr, NumberStyles.AllowDecimalPoint,
                                                        CultureInfo.InvariantCulture, out bytesUsed);
                            }
                        }

                        
                    }

                }

                string bytesFree = string.Empty;

                // Free space is parsed the same way, and recorderSize is set to bytesUsed plus the
                // free bytes, i.e. the total capacity. A free line without an 'M' leaves
                // recorderSize unchanged.
                SubStr = "Free =";
                index = Port.Response.IndexOf(SubStr);
                if (index > 0)
                {
                    bytesFree = Port.Response.Substring(index + SubStr.Length);
                    string save = bytesFree;
                    bytesFree = bytesFree.Trim(); // Get rid of leading and trailing white space

                    index = bytesFree.IndexOf("M");
                    if (index > 0)
                    {
                        bytesFree = bytesFree.Remove(index);
                        Double mb = 0;
                        Double.TryParse(bytesFree, NumberStyles.AllowDecimalPoint,
                                            CultureInfo.InvariantCulture, out mb);
                        // When a parenthesised count follows, it replaces this megabyte figure.
                        // For example, "(1048576 bytes)" makes recorderSize bytesUsed + 1048576.
                        recorderSize = bytesUsed + (ulong)(mb * 1024.0 * 1024);

                        //See if the bytes are include
                        int start = save.IndexOf("(");
                        int end = save.IndexOf("bytes");
                        if (start > 0 && end > start)
                        {
                            string byteStr = save.Substring(start + 1, end - start - 1).Trim();
                            ulong byteSize = 0;
                            ulong.TryParse(byteStr, NumberStyles.AllowDecimalPoint, 
                                                    CultureInfo.InvariantCulture, out byteSize);
                            recorderSize = bytesUsed + byteSize;
                        }
                    }

                    
                }
            }
            else if (instType == AdcpType.Workhorse ||
                     instType == AdcpType.RioGrande)
            {
                // The RR directory listing is awaited until "\r\n>" appears or 30 s pass, then
                // parsed into fileList; the used-bytes figure comes from the same Port.Response.
                string Response = SendCommandAndWait("RR", "\r\n>", 30000); // Parse "dir" listing 

                ParseFileInfo(Response, fileList);

                // Parse bytes used
                string BytesUsed = string.Empty;

                string SubStr = "used =";
                int index = Port.Response.IndexOf(SubStr);
                if (index > 0)
                {
                    BytesUsed = Port.Response.Substring(index + SubStr.Length).Trim();
                    // Here the number ends at the first space after "used =" and is parsed with
                    // default integer rules.
                    index = BytesUsed.IndexOf(" ");
                    ulong.TryParse(BytesUsed.Remove(index), out bytesUsed);
                }
            }

            // Always returns true. A family outside both groups leaves bytesUsed 0 and an empty
            // list, and parse failures only leave zeros.
            return true;
        }

        public void ParseFileInfo(string info, List<RecorderFileInfo> fileList)
        {
            //number of lines
            char[] splitter1 = new char[] { '\r', '\n' };

            //Number of bytes as words for each line
            char[] splitter2 = new char[] { ' ' };

            //Split commands to individual commands using the return
            string[] commandList = info.Split(splitter1, StringSplitOptions.RemoveEmptyEntries);

            //Loop thru commands
            foreach (string listItem in commandList)
            {
                //Skip "dir" folders.
                if (listItem.Contains("<DIR>") || !listItem.Contains("]"))
                    continue;

                string[] fileInfo = listItem.Split(splitter2, StringSplitOptions.RemoveEmptyEntries);

                for (int i = 0; i < fileInfo.Length; i++)
                {
                    // A word containing '-' at position 2 or later is read as the field after the
                    // size. The word before it is the byte count and word 0 the name; when it sits
                    // at position 3, word 1 is added as the extension. Trace: words NAME, EXT,
                    // 4096, a-b give "NAME.EXT" with 4096 bytes. Every such word on a line adds
                    // another entry, and an unparsable size gives 0.
                    if (fileInfo[i].Contains("-") && i >= 2)
                    {
                        ulong numBytes = 0;
                        ulong.TryParse(fileInfo[i - 1], out numBytes);

                        string filename = fileInfo[0];
                        if (i == 3)
                        {
                            filename += "." + fileInfo[1]; //filename.ext
                        }

                        RecorderFileInfo file = new RecorderFileInfo(filename, numBytes);
                        fileList.Add(file);
                    }
                }
            }
        }

        public void StartDownLoad(BELTAVEL.Data.DataTypes.AdcpType instType, int index)
        {
            if (instType == BELTAVEL.Data.DataTypes.AdcpType.RiverRay || // Recorder does not have a directory structure
                instType == BELTAVEL.Data.DataTypes.AdcpType.ChannelMaster ||
                instType == BELTAVEL.Data.DataTypes.AdcpType.Pathfinder ||
                instType == BELTAVEL.Data.DataTypes.AdcpType.Pioneer ||
                instType == BELTAVEL.Data.DataTypes.AdcpType.RiverPro ||
                instType == BELTAVEL.Data.DataTypes.AdcpType.Tasman ||
                instType == BELTAVEL.Data.DataTypes.AdcpType.DVL)
            {
                // For the group without directories, a single "MY" starts the transfer; no reply
                // is awaited, and ResponseSize is zeroed afterwards.
                SendCommand("MY"); // No echo or recedipt of anything in response
                Port.ResponseSize = 0;
            }
            else if (instType == BELTAVEL.Data.DataTypes.AdcpType.Workhorse ||
                      instType == BELTAVEL.Data.DataTypes.AdcpType.RioGrande)
            {
                // An index of −1 sends bare "RY"; any other value is appended as decimal digits,
                // so 2 gives "RY2". Families outside both groups send nothing.
                if (index == -1)
                {
                    SendCommand("RY"); // No echo or recedipt of anything in response
                }
                else
                {
                    SendCommand("RY" + index.ToString()); // No echo or recedipt of anything in response
                }
                Port.ResponseSize = 0;
            }
        }

        #endregion

        /// <summary>
        /// sends PA command which exercises sys test hardware and retrives results
        /// </summary>
        /// <param name="tests">Dictionary to keep test name and pass/fail status</param>
        /// <param name="multiplier">Timout multiplier. 50 = 50 seconds.</param>
        /// <returns>true = Pass</returns>
        public bool GetSystemTests(Dictionary<string, bool> tests, int multiplier = 50)
        {
            bool bTestsFailed = false;
            bool bPassed = false;

            // With the default multiplier of 50 and a 1000 ms base, the PA report is awaited for
            // up to 50 s.
            string resp = SendCommand("PA", multiplier * CommandTimeoutMilliseconds);

            char[] splitter = new char[] { '\n' };

            // Lines are split on LF only, so each keeps any trailing CR.
            string[] result = resp.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
            tests.Clear();
            for (int i = 0; i < result.Length; i++)
            {
                // A test line needs "..." after at least one character. The name is the text
                // before the first "...", and the test passes when "PASS" appears anywhere on the
                // line.
                int index1 = result[i].IndexOf("...");
                if (index1 > 0)
                {
                    string testName = result[i].Substring(0, index1);
                    bool testStatus = result[i].Contains("PASS");

                    //Keep the first result of a test
                    if (!tests.ContainsKey(testName))
                    {
                        tests.Add(testName, testStatus);
                    }
                }

                // check for test communication  errorss
                if (result[i].Contains("ERR:"))
                {
                    // Any line with "ERR:" fails the whole run and is stored under its full text
                    // as a failed test.
                    bTestsFailed = true;
                    tests.Add(result[i], false);
                }

                // Only a line starting with "GO" sets the pass flag. "NO-GO" does not start with
                // "GO", and its presence anywhere in the reply vetoes success below.
                if (result[i].StartsWith("GO"))
                {
                    bPassed = true;
                }

            }

            // check for completion
            if (!resp.Contains("NO-GO")
                && !bTestsFailed 
                && bPassed)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// sends PA command which exercises sys test hardware and retrives results for the Pinnacle
        /// </summary>
        /// <param name="tests">Dictionary to keep test name and result</param>
        /// <returns>true = Pass</returns>
        public bool GetSystemTestsPinnacle(Dictionary<string, string> tests)
        {
            bool bTestsFailed = false;
            bool bPassed = false;

            string resp = SendCommand("PA", 50 * CommandTimeoutMilliseconds);

            char[] splitter = new char[] { '\n' };

            string[] result = resp.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
            tests.Clear();
            for (int i = 0; i < result.Length; i++)
            {
                int index1 = result[i].IndexOf("...");
                if (index1 > 0)
                {
                    string testName = result[i].Substring(0, index1);
                    // A line counts as a result only if it contains PASS, FAIL or N/A. The stored
                    // value is whatever follows the last "...", and a later line with the same
                    // name overwrites the earlier one.
                    bool isResult = result[i].Contains("PASS") || result[i].Contains("FAIL") || result[i].Contains("N/A");

                    // Get the string after the last "..."
                    string testResult = result[i].Substring((result[i].LastIndexOf("...") + 3));
                    tests[testName] = testResult;
                    if (!isResult)
                    {
                        // A test line with no recognised result fails the run and skips the ERR
                        // and GO checks for that line.
                        bTestsFailed = true;                        
                        continue;
                    }
                }

                // check for test communication  errorss
                if (result[i].Contains("ERR:"))
                {
                    bTestsFailed = true;
                    // Error lines are stored under their full text with the value "ERR:".
                    tests[result[i]] = "ERR:";
                }

                if (result[i].StartsWith("GO"))
                {
                    bPassed = true;
                }

            }

            // check for completion
            if (!resp.Contains("NO-GO")
                && !bTestsFailed
                && bPassed)
            {
                return true;
            }

            return false;
        }

        public double? DecodePressureSensor()
        {
            // The "pt21" reading sits between the first '[' and the first ']'. Asterisks are
            // removed and the rest trimmed, so "[ 12.5* ]" yields 12.5.
            string resp = SendCommand("pt21", CommandTimeoutMilliseconds);

            //the value is in the between [ and ]
            int indx1 = resp.IndexOf("[");
            int indx2 = resp.IndexOf("]");
            
            double pv = 0.0;
            // Brackets with non-numeric text inside return 0.0, not null. Null means there was no
            // usable bracket pair, which includes a '[' at index 0.
            if (indx1 > 0 && indx2 > 0 && indx2 > indx1)
            {
                string pstr = resp.Substring(indx1 + 1, indx2 - indx1 - 1);

                if (pstr.Contains("*"))
                    pstr = pstr.Replace("*", "");

                pstr = pstr.Trim();
                double.TryParse(pstr, out pv);
                return pv;
            }

            return null;
        }

        /// <summary>
        /// Decodes the pressure from the PC2 output
        /// </summary>
        /// <param name="adcpType">Type of instrument.</param>
        /// <returns>Pressure if found.</returns>
        public double? DecodePressureSensorFromPc2(BELTAVEL.Data.DataTypes.AdcpType adcpType = BELTAVEL.Data.DataTypes.AdcpType.Unknown)
        {
            string resp = SendCommand("pc2", CommandTimeoutMilliseconds);

            char[] splitter = new char[] { '\r' };

            if (adcpType == BELTAVEL.Data.DataTypes.AdcpType.Pinnacle)
                splitter[0] = '\n';

            string[] readStrs = resp.Split(splitter, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < readStrs.Length; i++)
            {
                string val = readStrs[i];
                // The line after the first header containing "Press(m)" or "Depth(m)" holds the
                // values. A header with no line after it yields null.
                if (val.Contains("Press(m)") || val.Contains("Depth(m)"))
                {
                    if (i + 1 < readStrs.Length)
                    {
                        val = readStrs[i + 1];
                        char[] splitter1 = new char[] { ' ' };
                        string[] splitterValues = val.Split(splitter1, StringSplitOptions.RemoveEmptyEntries);
                        val = string.Empty;

                        // The column depends on the family: word 7 for the family split on LF,
                        // which needs more than 7 words; otherwise word 3, which needs more than
                        // 4. Too few words leave an empty string, which parses to 0.0 rather than
                        // null.
                        if (adcpType == BELTAVEL.Data.DataTypes.AdcpType.Pinnacle)
                        {
                            if (splitterValues.Length > 7 )
                                val = splitterValues[7];
                        }
                        else if (splitterValues.Length > 4 )
                            val = splitterValues[3];
                        
                        val = val.Trim();
                        double p = 0.0;
                        double.TryParse(val, out p);
                        return p;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Enables SDI-12
        /// </summary>
        /// <param name="enable">true = enable, false = disable</param>
        /// <param name="deployment">Depoyment class</param>
        /// <param name="error">Returns the error or not installed</param>
        /// <returns>True = Enabled</returns>
        public bool EnableSdi12(bool enable, BELTAVEL.Data.Deployment deployment, ref string error)
        {
            error = string.Empty;

            //Get the control values for the command
            int control1 = (int)deployment.GetSettingById(BELTAVEL.Data.DataTypes.SettingId.SDI12BreakCount).Value;
            // Both controls come from the deployment's SDI-12 settings, truncated to int. Enabling
            // with count 3 and length 0 sends "CJ 1,3,0" with five times the base timeout.
            int control2 = (int)deployment.GetSettingById(BELTAVEL.Data.DataTypes.SettingId.SDI12BreakLength).Value;

            //Create the command
            string cmd = string.Format("CJ {0},{1},{2}", enable ? 1 : 0, control1, control2);

            //Send command
            string resp = SendCommand(cmd, CommandTimeoutMilliseconds * 5);

            //Check for success
            bool result = resp.Contains("CJ") && !resp.Contains("ERR");
            
            //Check for fail reason
            if (resp.Contains("SDI-12 module not installed"))
            {
                // The not-installed text takes priority over the generic message. The result
                // itself still depends only on the "CJ" echo and the absence of "ERR".
                error = "SDI-12 module not installed";
            }
            else if (!result)
            {
                error = enable ? "Failed to turn on SDI-12" : "Failed to turn off SDI-12";
            }

            //Hardware triggered
            if (enable && result)
            {
                // Instructs the ADCP to output real-time data in SDI-12 compatible format
                cmd = control2 == 0 ? "IU 1,1,1,1,1" : "IU 2,2,2,2,2";
                // After a successful enable, a break length of 0 selects "IU 1,1,1,1,1" and any
                // other length "IU 2,2,2,2,2". The outcome of this SendCmd does not affect the
                // return value.
                SendCmd(cmd);
            }

            // Sdi12Enabled becomes 1 only for a successful enable. A disable, successful or not,
            // and a failed enable both store 0.
            deployment.GetSettingById(BELTAVEL.Data.DataTypes.SettingId.Sdi12Enabled).Value = (result && enable ? 1 : 0);
            return result;
        }

        /// <summary>
        /// Get and set the system features.
        /// </summary>
        /// <param name="deployment">Deployment information for the ADCP.</param>
        /// <param name="adcpType">Type of instrument.</param>
        /// <returns>True = Success, False = Failed</returns>
        public bool GetFeaturesSettings(BELTAVEL.Data.Deployment deployment, BELTAVEL.Data.DataTypes.AdcpType adcpType = BELTAVEL.Data.DataTypes.AdcpType.Unknown)
        {
            //Query the ADCP for the features available.
            Dictionary<string, bool> features = GetFeatures(adcpType);

            //Try again if none
            if (features.Count == 0)
            {
                // One retry is made. If it also returns nothing, the empty dictionary is still
                // stored on the ADCP before returning false.
                features = GetFeatures(adcpType); 
                
                //Still none, failed
                if (features.Count == 0)
                {
                    deployment.Adcp.Features = features;
                    return false;
                }
            }

            //Update settings based on the features detected.
            deployment.GetSettingById(BELTAVEL.Data.DataTypes.SettingId.Feature_BottomTrackType).Value = -1.0;
            // The bottom-track type was reset to −1 just above, and it stays −1 unless an enabled
            // bottom-track row names High or Base Accuracy.
            deployment.Adcp.Features = features;
            bool lowLatencySet = false;
            bool waterProfileSet = false;

            foreach (KeyValuePair<string, bool> f in features)
            {
                // The wave gauge needs an exact key match, while bottom-track rows match by
                // substring. Several rows may match, and a later enabled row overwrites the type
                // an earlier one chose. A disabled bottom-track row changes nothing.
                if (f.Key == "Wave Gauge")
                    deployment.GetSettingById(BELTAVEL.Data.DataTypes.SettingId.Feature_WavesEnabled).Value = Convert.ToDouble(f.Value);
                else if (f.Key.Contains("Bottom Track"))
                {
                    if (f.Value)
                    {
                        lowLatencySet = true;
                        if (f.Key.Contains("High Accuracy"))
                            deployment.GetSettingById(BELTAVEL.Data.DataTypes.SettingId.Feature_BottomTrackType).Value = 1.0;
                        else if (f.Key.Contains("Base Accuracy"))
                            deployment.GetSettingById(BELTAVEL.Data.DataTypes.SettingId.Feature_BottomTrackType).Value = 0.0;
                    }
                }
                else if (f.Key == "Water Profile")
                {
                    if(f.Value)
                        waterProfileSet = true;
                }
            }

            // The enabled flags are written once after the loop, as 1.0 or 0.0 from the collected
            // booleans.
            deployment.GetSettingById(BELTAVEL.Data.DataTypes.SettingId.Feature_BottomTrackEnabled).Value = Convert.ToDouble(lowLatencySet);
            deployment.GetSettingById(BELTAVEL.Data.DataTypes.SettingId.Feature_WaterProfileEnabled).Value = Convert.ToDouble(waterProfileSet);
            return true;
        }

        private bool GetSentinelVRTDeployment(BELTAVEL.Data.DataTypes.AdcpType adcpType, BELTAVEL.Data.Deployment deployment,
                                              BELTAVEL.Data.Options options, bool sendHardwareBreak = false)
        {
            //Get base information
            int frequency;
            bool mHasPiston;
            int sn;
            string fw;
            // PS0 is read at most twice, one second apart. A second failure returns false before
            // anything in the deployment changes.
            if (!ParsePs0(adcpType, out frequency, out mHasPiston, out sn, out fw))
            {
                //Try again.
                System.Threading.Thread.Sleep(1000);
                if (!ParsePs0(adcpType, out frequency, out mHasPiston, out sn, out fw))
                    return false;
            }

            // The ADCP entry is looked up by whole kilohertz using integer division (614400 Hz →
            // 614), with 5 passed when a vertical beam was reported and 4 otherwise.
            deployment.Adcp = options.GetAdcpByFrequency(frequency / 1000, mHasPiston ? 5 : 4, 0);
            deployment.Adcp.FirmwareVersion = fw;
            deployment.Adcp.SerialNumber = (uint)sn;

            //Blocks to clear
            deployment.GetSettingById(BELTAVEL.Data.DataTypes.SettingId.Blank).Value = 0.0;

            // Each command's current value is read with a "?" query and decoded into the
            // deployment. Commands that return no value are skipped, and DecodeCommand warnings
            // are discarded.
            string[] verticalCmds = { "EB", "ED", "ES", "ET", "EX", "WB", "WF", "WN", "WP", "WS", "WV", "ZP", "BP", "TE", "TP" };

            foreach (string cmd in verticalCmds)
            {
                string resp = GetCommandValue(cmd);
                if (string.IsNullOrEmpty(resp))
                    continue;
                string dummyWarning = "";
                BELTAVEL.Data.CommandHelper.DecodeCommand(resp, deployment, options, ref dummyWarning);
            }

            // GetFeaturesSettings runs with the default instrument type, so the feature report is
            // split on CR. A failure returns false after the ADCP entry and command values have
            // already been written.
            if (!GetFeaturesSettings(deployment))
            {
                return false;
            }

            // The application is picked from the three setting values read here. A useModePer of 1
            // or more selects OS. Below that, a speedLimit of exactly 1 leads to the wvCorr test
            // between NBI and NBC, and any other speedLimit selects PT3.
            double useModePer = 0.0;
            deployment.GetSettingValue(BELTAVEL.Data.DataTypes.SettingId.UseWorkhorseAmb, ref useModePer);

            double speedLimit = 0.0;
            deployment.GetSettingValue(BELTAVEL.Data.DataTypes.SettingId.SpeedLimit, ref speedLimit);

            double wvCorr = 0.0;
            deployment.GetSettingValue(BELTAVEL.Data.DataTypes.SettingId.SpeedLimit, ref wvCorr);

            //Select the application
            if (useModePer < 1.0)
            {
                if (speedLimit == 1)
                {
                    if (wvCorr == 0)
                        deployment.ApplicationInfo = options.GetApplicationByType(ApplicationType.NBI);
                    else
                        deployment.ApplicationInfo = options.GetApplicationByType(ApplicationType.NBC);
                }
                else
                    deployment.ApplicationInfo = options.GetApplicationByType(ApplicationType.PT3);
            }
            else
                deployment.ApplicationInfo = options.GetApplicationByType(ApplicationType.OS);

            return true;

        }

        private bool GetChannelMasterDeployment(BELTAVEL.Data.DataTypes.AdcpType adcpType, BELTAVEL.Data.Deployment deployment,
                                                BELTAVEL.Data.Options options, bool sendHardwareBreak = false)
        {
            //Get base information
            int frequency;
            int sn;
            string fw;
            bool mHasPiston;
            // Only one PS0 attempt is made, unlike the two in GetSentinelVRTDeployment.
            if (!ParsePs0(adcpType, out frequency, out mHasPiston, out sn, out fw))
            {
                return false;
            }

            // Frequency is rounded to the nearest kilohertz here, so 1228800 Hz gives 1229 where
            // integer division would give 1228. The second lookup argument is 2.
            deployment.Adcp = options.GetAdcpByFrequency((int)Math.Round(frequency / 1000.0), 2, 0);
            deployment.Adcp.FirmwareVersion = fw;
            deployment.Adcp.SerialNumber = (uint)sn;

            //Blocks to clear
            deployment.GetSettingById(BELTAVEL.Data.DataTypes.SettingId.Blank).Value = 0.0;

            //Issue all commands supported in horizontal ADCP.
            string[] hCmds = {"ED", "ES", "ET", "EX", "WB", "WF", "WN", "WP", "WS", "WR", "WQ", "VP", "CJ", "TE", "TP", "IO", "IE", "IB", "IS", "MR"};

            foreach (string cmd in hCmds)
            {
                string resp = GetCommandValue(cmd);
                if (string.IsNullOrEmpty(resp))
                    continue;
                string dummyWarning = ""; 
                BELTAVEL.Data.CommandHelper.DecodeCommand(resp, deployment, options, ref dummyWarning);
            }

            // Orientation is set to 1.0 (true) after the command values are decoded, so it
            // overrides anything they set.
            deployment.GetSettingById(BELTAVEL.Data.DataTypes.SettingId.Orientation).Value = Convert.ToDouble(true);
            deployment.AveragingIntervalFromPings();
            deployment.ApplicationInfo = options.GetApplicationByType(ApplicationType.OS);

            //Set max pings
            int pingsAve = (int)deployment.GetSettingById(BELTAVEL.Data.DataTypes.SettingId.JanusProfilePingCount).Value;
            // Index-velocity cells are refreshed from IS0, ignoring its return value. The end cell
            // is then capped at the profile ping count: an end cell of 40 with 20 pings becomes
            // 20.
            GetIndexVelocityCells(deployment);

            BELTAVEL.Data.DataTypes.Setting nc = deployment.GetSettingById(BELTAVEL.Data.DataTypes.SettingId.IndexVelocityEndCell);
            if (nc.Value > pingsAve)
                nc.Value = pingsAve;

            return true;
        }

        private bool GetPinnacleDeployment(BELTAVEL.Data.DataTypes.AdcpType adcpType, BELTAVEL.Data.Deployment deployment,
                                                BELTAVEL.Data.Options options)
        {
            //Get base information
            int frequency;
            int sn;
            string fw;
            bool mHasPiston;
            if (!ParsePs0(adcpType, out frequency, out mHasPiston, out sn, out fw))
            {
                return false;
            }

            // ParsePs0 must succeed, but only its firmware and serial number are used; the ADCP
            // entry comes from a fixed system id, not from the frequency.
            deployment.Adcp = options.GetAdcpById(BELTAVEL.Data.DataTypes.Adcp.SystemId.Pinnacle_SC);
            deployment.Adcp.FirmwareVersion = fw;
            deployment.Adcp.SerialNumber = (uint)sn;
            deployment.GetSettingById(BELTAVEL.Data.DataTypes.SettingId.Blank).Value = 0.0;

            //Issue all commands supported in Pinnacle.
            string[] onlyCmds = {"BP", "ED","ES", "ET", "EX", "NF", "NN", "NP", "NS","WF", "WN", "WP", "WS", "WV", "TE", "TP", "TO", "TB"};

            foreach (string cmd in onlyCmds)
            {
                string resp = GetCommandValue(cmd);
                if (string.IsNullOrEmpty(resp))
                    continue;
                string dummyWarning = "";
                BELTAVEL.Data.CommandHelper.DecodeCommand(resp, deployment, options, ref dummyWarning);
            }

            // Runs only after every listed value has been decoded into the deployment.
            deployment.UpdateBurstInfoFromCmdsSettings();

            return true;
        }

        public bool GetDeploymentFromAdcp(BELTAVEL.Data.Deployment deployment, BELTAVEL.Data.Options options, bool sendHardwareBreak = false)
        {
            // Uses a software break unless sendHardwareBreak is set; the two-break mode is not
            // used here.
            BELTAVEL.Data.DataTypes.AdcpType adcpType = QueryInstrumentFamily(sendHardwareBreak);

            return GetDeploymentFromAdcp(adcpType, deployment, options, sendHardwareBreak);
        }

        public bool GetDeploymentFromAdcp(BELTAVEL.Data.DataTypes.AdcpType adcpType, BELTAVEL.Data.Deployment deployment, BELTAVEL.Data.Options options, bool sendHardwareBreak = false)
        {
            // Any type not matched by the first two cases, including Unknown, goes to
            // GetPinnacleDeployment. For Unknown, ParsePs0 rejects the type, so the result is
            // false and the deployment is untouched.
            switch(adcpType)
            {
                case AdcpType.SentinelV:
                    return GetSentinelVRTDeployment(adcpType, deployment, options, sendHardwareBreak);
                case AdcpType.ChannelMaster:
                    return GetChannelMasterDeployment(adcpType, deployment, options, sendHardwareBreak);
                case AdcpType.Pinnacle:
                    return GetPinnacleDeployment(adcpType, deployment, options);
                default:
                    return GetPinnacleDeployment(adcpType, deployment, options);
            }
        }

        public void GetUdpOutput(UdpOutputParams udpParams, BELTAVEL.Data.DataTypes.AdcpType adcpType = BELTAVEL.Data.DataTypes.AdcpType.Unknown)
        {
            // Does nothing unless a port is set and open.
            if (_port != null && _port.IsOpen())
            {
                if (adcpType == BELTAVEL.Data.DataTypes.AdcpType.Pinnacle)
                {
                    // For this family the port is cast to the Ethernet port class, whose IPAddress
                    // is compared below. Port 280 is used when no port can be parsed from the
                    // reply.
                    BELTAVELEthernetPort ethPort = (BELTAVELEthernetPort)_port;
                    udpParams.Port = 280;

                    string msg = SendCommand("^NI", 10000);

                    string subStr = "UDP Data Destination:";
                    int p = 280;
                    int indx = msg.IndexOf(subStr);
                    if (indx > 0)
                    {
                        // The text after the label, minus one separator character, is split at the
                        // first ':' into address and port, with the port ending at the next CR. A
                        // line shaped "<addr>:<port>\r" fills both; without a ':' DestinationIp
                        // keeps its earlier value.
                        subStr = msg.Substring(indx + subStr.Length + 1);
                        indx = subStr.IndexOf(":");
                        if (indx > 0)
                        {
                            udpParams.DestinationIp = subStr.Substring(0, indx);
                            subStr = subStr.Substring(indx + 1);
                            indx = subStr.IndexOf("\r");
                            if (indx > 0)
                            {
                                subStr = subStr.Substring(0, indx);
                                int.TryParse(subStr, out p);
                            }
                        }
                    }

                    // The mode is inferred from the destination. The all-zero address or the
                    // port's own address means peer to peer, the all-ones broadcast address means
                    // automatic broadcast, and anything else means manual broadcast.
                    udpParams.Port = p;

                    //Set the broadcast type from the destination address
                    if (udpParams.DestinationIp == "0.0.0.0" ||
                        udpParams.DestinationIp == ethPort.IPAddress.ToString())
                        udpParams.Broadcast = BroadcastType.PeerToPeer;
                    else if (udpParams.DestinationIp == "255.255.255.255")
                        udpParams.Broadcast = BroadcastType.BroadcastAuto;
                    else
                        udpParams.Broadcast = BroadcastType.BroadcastManual;
                    
                    return;
                }

                // Other families report network settings on a CN6 screen, which is tested for
                // fixed phrases.
                string resp = SendCommand("CN6", CommandTimeoutMilliseconds);

                // Settings
                // Broadcast Settings
                if (resp.Contains("Network Directed Broadcast: Enabled"))
                {
                    if (resp.Contains("Automatic Broadcast IP Detection: Enabled"))
                    {
                        udpParams.Broadcast = BroadcastType.BroadcastAuto;
                    }
                    else // Manual
                    {
                        udpParams.Broadcast = BroadcastType.BroadcastManual;
                        // The manual broadcast address is the text after this label up to the next
                        // CR.
                        string subStr = "Broadcast IP(Manually Set):";
                        int index = resp.IndexOf(subStr);
                        subStr = resp.Substring(index + subStr.Length);
                        index = subStr.IndexOf("\r");
                        udpParams.DestinationIp = subStr.Substring(0, index);
                    }
                }
                else // Disabled
                {
                    udpParams.Broadcast = BroadcastType.PeerToPeer;
                }

                // IP Address
                if (udpParams.Broadcast == BroadcastType.PeerToPeer)
                {
                    // CN2 is read through GetCommandValue, which strips spaces, and the address is
                    // everything after "IP:". A value of four or more characters without "IP:"
                    // clears DestinationIp; a shorter value leaves it unchanged.
                    resp = GetCommandValue("CN2");
                    if (resp.Length >= 4)
                    {
                        var index = resp.IndexOf("IP:");
                        if (index >= 0)
                        {
                            resp = resp.Substring(index + 3);
                            udpParams.DestinationIp = resp;
                        }
                        else
                        {
                            udpParams.DestinationIp = string.Empty;
                        }
                    }
                    
                }

                // Port
                resp = GetCommandValue("CN4");
                // The port comes from CN4 the same way, after "Port:". A value with no label, or
                // an unparsable number, sets 0; a value under six characters leaves the port
                // unchanged.
                if (resp.Length >= 6)
                {
                    var index = resp.IndexOf("Port:");
                    if (index >= 0)
                    {
                        resp = resp.Substring(index + 5);
                        int p = 1000;
                        int.TryParse(resp, out p);
                        udpParams.Port = p;
                    }
                    else
                    {
                        udpParams.Port = 0;
                    }
                }

            }
        }

        public void SetUdpOutput(UdpOutputParams udpParams, BELTAVEL.Data.DataTypes.AdcpType adcpType = BELTAVEL.Data.DataTypes.AdcpType.Unknown)
        {
            if (adcpType == BELTAVEL.Data.DataTypes.AdcpType.Pinnacle)
            {
                // For this family a separate communicator on the same port, with its default 1 s
                // timeout, sends "^NU <address>:<port>"; whether it succeeded is not reported.
                AdcpCommunicator adcpCom = new AdcpCommunicator(_port);
                
                //Format "^NU 10.50.10.133:2345"
                string cmd = "^NU " + udpParams.DestinationIp + ":" + udpParams.Port.ToString();

                //Issue command
                adcpCom.SendCmd(cmd);
                return;
            }

            // Other families are set up through menu prompts. Each step is written without waiting
            // for a reply, and the 100 ms pauses give the instrument time before the next
            // keystroke. The order is fixed: UDP setup (CN5), the port number, broadcast setup
            // (CN7), then a Y/N answer whose branch decides the remaining entries.
            SendCommand("CN5");  // UDP Setup
            System.Threading.Thread.Sleep(100);
          
            // The port number is written raw, without a CR.
            _port.Write(udpParams.Port.ToString()); // Send Port
            System.Threading.Thread.Sleep(100);
            SendCommand("CN7");  // Enter Broadcast Setup
            System.Threading.Thread.Sleep(100);

            switch (udpParams.Broadcast)
            {
                case BroadcastType.PeerToPeer:
                    _port.Write("N");  // No Broadcast
                    System.Threading.Thread.Sleep(100);
                    SendCommand("CN3");  // IP Address Setup
                    System.Threading.Thread.Sleep(100);
                    // Only the last entry in each branch waits for echo and prompt, with the
                    // address's first two characters serving as its echo.
                    SendCommand(udpParams.DestinationIp, CommandTimeoutMilliseconds); // Send IP Address
                    break;
                case BroadcastType.BroadcastAuto:
                    _port.Write("Y");  // Broadcast Enabled
                    System.Threading.Thread.Sleep(100);
                    SendCommand("Y", CommandTimeoutMilliseconds); // Automatic IP Address
                    break;
                case BroadcastType.BroadcastManual:
                    _port.Write("Y");  // Broadcast Enabled
                    System.Threading.Thread.Sleep(100);
                    _port.Write("N");  // Automatic IP Address
                    System.Threading.Thread.Sleep(100);
                    SendCommand(udpParams.DestinationIp, CommandTimeoutMilliseconds); // Type in IP Address
                    break;
            }
        }

        public bool GetIndexVelocityCells(BELTAVEL.Data.Deployment deployment)
        {
            BELTAVEL.Data.DataTypes.Setting idxStart = deployment.GetSettingById(BELTAVEL.Data.DataTypes.SettingId.IndexVelocityStartCell);
            BELTAVEL.Data.DataTypes.Setting idxEnd = deployment.GetSettingById(BELTAVEL.Data.DataTypes.SettingId.IndexVelocityEndCell);

            //Reset the cell values to default
            idxStart.Value = 1.0;
            idxEnd.Value = 200.0;

            //Query the index settings
            string response = SendCommand("IS?", CommandTimeoutMilliseconds);
            // "IS?" must answer without "ERR" before "IS0" is sent with ten times the base
            // timeout.
            if (string.IsNullOrEmpty(response) || response.Contains("ERR"))
                return false;

            //Get the values
            response = SendCommand("IS0", CommandTimeoutMilliseconds * 10);
            if (string.IsNullOrEmpty(response) || response.Contains("ERR"))
                return false;

            //Response is not the command: "IS 1: 1, 5, 1,16.00"
            int index = response.IndexOf(" 1,");
            if (index < 0)
                return false;
            // Parsing starts at the first " 1," in the reply, so earlier text is dropped; every
            // line from there to the end of the report is examined.
            response = response.Substring(index);

            char[] newLineChar = { '\r', '\n' };
            string[] command = response.Split(newLineChar, StringSplitOptions.RemoveEmptyEntries);

            int earliestCell = 200;
            int latestCell = 0;
            for (int i = 0; i < command.Length; i++)
            {
                response = command[i];
                //Response is not the command: "IS 1: 1, 5, 1,16.00"
                index = response.IndexOf(",");
                // A line without a comma ends the scan. Otherwise the text after its first comma
                // must be a lone integer, such as " 17" giving 17; lines that do not parse are
                // skipped.
                if (index < 0)
                    break;
                response = response.Substring(index+1);
                //Hit the end
                int cellNbr = -1;
                if (int.TryParse(response, out cellNbr))
                {
                    // A value of 9999 stops the scan without being counted.
                    if (cellNbr == 9999)
                        break;

                    // Since earliestCell starts at 200, a smallest cell above 200 is recorded as
                    // 200. Cells 5, 12 and 9 give a start of 5 and an end of 12.
                    earliestCell = Math.Min(earliestCell, cellNbr);
                    latestCell = Math.Max(latestCell, cellNbr);
                }
                    
            }

            // Only if found some cells does the above loop detect the first/last
            // cell for the ensemble.
            if (latestCell > 0)
            {
                idxStart.Value = earliestCell;
                idxEnd.Value = latestCell;
            }

            return true;
        }

        #endregion
    }

}
