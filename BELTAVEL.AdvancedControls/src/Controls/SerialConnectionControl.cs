/*
 * Shows a serial connection panel: a port list, a baud list and buttons that open or close one
 * serial port and report the result to the host. The host supplies PortManager, which creates
 * ports and lists the ones already in use. ActivePort holds the current port and follows its
 * StatusChanged event. Every port change ends in UpdateUiToActivePortFunc, which rebuilds the port
 * list and syncs the selections and button text. FindAdcp reuses that routine to move the
 * selections to a detected instrument, then opens it through SwitchPortConnectionStatus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO.Ports;
using System.Text.RegularExpressions;
using BELTAVEL.Controls;
using BELTAVEL.Controls.Common;
using BELTAVEL.Data;
using BELTAVEL.Data.DataTypes;
using BELTAVEL.Communications;


namespace BELTAVEL.AdvancedControls.Controls
{
    using CommonStrings = BELTAVEL.CommonStrings.CommonStrings;

    public class SerialConnectionControl : UserControl
    {
        /// <summary>
        /// Kept in descending order and in the same order as the baud combo items, because BaudRate
        /// and MinBaudRate turn a combo index straight into an entry here.
        /// </summary>
        private int[] _bauds = new int[] { 115200, 57600, 38400, 19200, 9600, 4800, 2400, 1200 };
        private int _baud;
        /// <summary>
        /// Starts at the smallest entry, so setting MinBaudRate to 1200 does not rebuild the list.
        /// </summary>
        private int _minBaud = 1200;
        private string _com = String.Empty;
        /// <summary>
        /// Rebuilt by SetComboBoxComPortStatus in the same order as the port combo items; Valid
        /// marks ports not held open by another managed port.
        /// </summary>
        private List<EnumListItem> SerialPorts = new List<EnumListItem>();

        /// <summary>
        /// Last port name, baud and open state drawn by UpdateUiToActivePortFunc, so a redundant
        /// refresh can return early.
        /// </summary>
        private bool _connected;

        private IContainer components = null;
        private ComboBoxWithBorder comboBoxComPort;
        private ComboBox comboBoxBaudRate;
        private ComboBox comboBoxParity;
        private HighlightButton buttonConnect;
        private HighlightButton buttonFind;


        /// <summary>
        /// PortManager used to discover what serial port are available
        /// </summary>
        public PortManager PortManager { get; set; }

        /// <summary>
        /// Active port for the connection
        /// </summary>
        private BasePort _activePort;
        public BasePort ActivePort
        {
            get
            {
                return _activePort;
            }
            set
            {
                // Handlers move from the old port to the new one only on a real change, so the
                // same port is never subscribed twice; the UI is refreshed either way.
                if (value != _activePort)
                {
                    if (_activePort != null)
                        _activePort.StatusChanged -= OnPortStatusChanged;

                    _activePort = value;

                    if (_activePort != null)
                        _activePort.StatusChanged += OnPortStatusChanged;
                }

                UpdateUiToActivePort();
            }
        }


        /// <summary>
        /// Default time out used for the find ADCP button
        /// </summary>
        public int DefaultTimeOut { get; set; }



        public bool UseSoftwareBreak { get; set; }
        public bool UseBothBreaks;

        /// <summary>
        /// Baud rate currently selected
        /// </summary>
        public int BaudRate
        {
            get
            {
                // Index maps into _bauds by position, e.g. with MinBaudRate 9600 the items are
                // 115200 to 9600 and index 4 gives 9600; with no selection the first entry,
                // 115200, is returned.
                if (comboBoxBaudRate.SelectedIndex >= 0)
                    return _bauds[comboBoxBaudRate.SelectedIndex];
                return _bauds[0];
            }
        }


        public SerialConnectionControl()
        {
            // Set before the designer code runs; LocalizeControl needs the buttons that
            // InitializeComponent creates.
            DefaultTimeOut = 3000;
            InitializeComponent();
            LocalizeControl();
        }

        #region Helper Functions
        public void FocusUI()
        {
            // Moves focus to the port list only while a port exists and is closed.
            if (_activePort != null && !_activePort.IsOpen())
                comboBoxComPort.Focus();
        }
        #endregion

        /// <summary>
        /// Min BaudRate
        /// </summary>
        public int MinBaudRate
        {
            get
            {
                return _minBaud;
            }
            set
            {
                // The list is rebuilt from _bauds down to the first rate below the limit, e.g.
                // 4800 keeps 115200 to 4800 and drops 2400 and 1200.
                if (_minBaud != value)
                {
                    comboBoxBaudRate.Items.Clear();
                    for (int i = 0; i < _bauds.Length; i++)
                    {
                        if (_bauds[i] < value)
                            break;

                        comboBoxBaudRate.Items.Add(_bauds[i].ToString());
                    }
                }
                _minBaud = value;
            }
        }


        public void SetComboBoxStatus()
        {
            if (PortManager == null)
                return;

            // Only the most recent serial entry is used; after decoding, element 1 is the port
            // name and element 2 the baud text.
            List<string> recentPorts = PortManager.GetRecentPortCollectionFromMRU(PortType.BELTAVEL_Serial);
            if (recentPorts.Count > 0)
            {
                List<string> recentPort = new List<string>();
                PortSettingsSerializer.Decode(recentPorts[0], ref recentPort);

                string com = recentPort[1];
                string baud = recentPort[2];

                // A stored port or baud with no matching item leaves that selection as it was.
                for (int i = 0; i < comboBoxComPort.Items.Count; i++)
                {
                    string p = comboBoxComPort.Items[i].ToString();

                    if (com.Equals(p))
                        comboBoxComPort.SelectedIndex = i;
                }

                for (int i = 0; i < comboBoxBaudRate.Items.Count; i++)
                {
                    string b = comboBoxBaudRate.Items[i].ToString();

                    if (baud.Equals(b))
                        comboBoxBaudRate.SelectedIndex = i;
                }
            }
        }

        private void LocalizeControl()
        {
            buttonFind.Text = CommonStrings.Find;
            buttonConnect.Text = CommonStrings.Connect;
        }

        #region Port Control Methods
        private void OnPortStatusChanged()
        {
            UpdateUiToActivePort();
        }
        #endregion

        #region User Interface Events

        private void buttonConnect_Click(object sender, EventArgs e)
        {
            if (OnBeforePortOpen() == false)
                return;

            SwitchPortConnectionStatus();
        }
        public void SwitchPortConnectionStatus()
        {
            // A baud rate must also be selected, since its text is parsed below.
            if (comboBoxComPort.SelectedItem == null || comboBoxBaudRate.SelectedItem == null)
                return;

            string com = comboBoxComPort.SelectedItem.ToString();
            int baud = int.Parse(comboBoxBaudRate.SelectedItem.ToString());

            if (_activePort != null)
            {
                // An open port is closed and PortOpened is raised with the closed port, so
                // subscribers get the same event for both directions.
                if (_activePort.IsOpen())
                {
                    _activePort.Close();
                    OnPortOpened(_activePort);
                    return;
                }
                else
                {
                    ((BELTAVELSerialPort)_activePort).Port.Initialize(com, baud);
                }
            }
            else
            {
                // Needs PortManager to be set; a created port is not routed through the ActivePort
                // setter, so no status handler is attached here.
                _activePort = PortManager.CreateSerialPort(com, baud);
            }

            try
            {
                // When Open returns false, an error is shown and PortOpened is not raised.
                if (_activePort.Open() == false)
                {
                    MessageBoxEx.Error(CommonStrings.Err_FailedToOpenPort + " " + com, null);
                    return;
                }
            }
            catch (Exception)
            {
                MessageBoxEx.Error(CommonStrings.Err_FailedToOpenPort + " " + com, null);
                return;
            }

            OnPortOpened(_activePort);
        }
        #endregion

        public void SetComboBoxComPortStatus()
        {
            string[] comPorts = System.IO.Ports.SerialPort.GetPortNames();
            try
            {
                // Sorts by the digits in each name so that COM9 comes before COM10; a name without
                // digits makes int.Parse throw, and the catch keeps the order as returned.
                Array.Sort(comPorts,
                    delegate(string a, string b)
                    {
                        return int.Parse(Regex.Replace(a, "[^0-9]", "")) - int.Parse(Regex.Replace(b, "[^0-9]", ""));
                    });
            }
            catch (Exception) { }

            if (PortManager == null)
                return;
            IEnumerable<BELTAVELSerialPort> activeSerialPorts = PortManager.GetSerialPorts();

            SerialPorts.Clear();
            for (int i = 0; i < comPorts.Length; i++)
            {
                // A port is flagged invalid when another open port managed by PortManager, other
                // than ActivePort, already uses that name.
                IEnumerable<BELTAVELSerialPort> tempSerialPorts = activeSerialPorts.Where(ssp => (ssp.Port.PortName == comPorts[i]
                                                                                                && ssp.IsOpen() == true
                                                                                                && ssp != this.ActivePort));
                bool validPorts = tempSerialPorts == null || tempSerialPorts.Count() == 0;
                SerialPorts.Add(new EnumListItem() { Name = comPorts[i], Value = i, Valid = validPorts });
            }

            comboBoxComPort.SuspendLayout();
            comboBoxComPort.Items.Clear();
            for (int i = 0; i < SerialPorts.Count; i++)
            {
                comboBoxComPort.Items.Add(SerialPorts[i]);
            }
            // Repopulating always resets the selection to the first port, so callers that want
            // another port must reselect it.
            if (SerialPorts.Count > 0)
                comboBoxComPort.SelectedIndex = 0;
            comboBoxComPort.ResumeLayout();
        }



        /// <summary>
        /// Handlers can veto a connect by returning false; with several handlers, only the last
        /// one's result counts.
        /// </summary>
        public delegate bool BeforeOpenHandler();
        public event BeforeOpenHandler BeforeOpen;
        public delegate void PortOpenHandler(BasePort port);
        public event PortOpenHandler PortOpened;

        #region Update UI Methods
        public delegate void UpdateUiToActivePortCallback();
        private void UpdateUiToActivePort()
        {
            // StatusChanged can fire on a port thread, so the refresh is queued to the UI thread
            // with BeginInvoke.
            if (this.InvokeRequired)
                this.BeginInvoke(new UpdateUiToActivePortCallback(UpdateUiToActivePort));
            else
                UpdateUiToActivePortFunc();

        }

        public void EnableFind()
        {
            this.buttonFind.Visible = true;
        }


        public void UpdateUiToActivePortFunc()
        {
            bool isConnected = false;
            // Exact type test, so a null port or any other port type resets the panel to a closed
            // state at 9600.
            if (_activePort == null || _activePort.GetType() != typeof(BELTAVELSerialPort))
            {
                SetComboBoxComPortStatus();
                comboBoxComPort.Enabled = true;
                comboBoxBaudRate.Enabled = true;
                _connected = false;
                _baud = 0;

                comboBoxBaudRate.SelectedItem = "9600";
                buttonConnect.Text = isConnected ? CommonStrings.Disconnect : CommonStrings.Connect;
                _com = String.Empty;

                return;
            }


            BELTAVELSerialPort s = (BELTAVELSerialPort)_activePort;
            isConnected = s.IsOpen();
            string com1 = s.Port.PortName;
            int baud1 = s.Port.BaudRate;

            comboBoxBaudRate.SelectedItem = s.Port.BaudRate.ToString();

            // Same port and baud: return if the open state and the shown port also match;
            // otherwise update the button text and fall through to a full refresh.
            if (_com == com1 &&
                _baud == baud1)
            {
                if (isConnected == _connected &&
                    comboBoxComPort.SelectedIndex >= 0 &&
                    comboBoxComPort.Items[comboBoxComPort.SelectedIndex].ToString() == com1)
                    return;

                buttonConnect.Text = isConnected ? CommonStrings.Disconnect : CommonStrings.Connect;
            }



            _connected = isConnected;
            _com = com1;
            _baud = baud1;



            // The rebuild selects the first port, so the loop below selects the active port's name
            // again.
            SetComboBoxComPortStatus();
            comboBoxComPort.SuspendLayout();
            // Port and baud choices stay locked while connected.
            comboBoxComPort.Enabled = !isConnected;
            for (int i = 0; i < SerialPorts.Count; i++)
            {
                if (com1 == SerialPorts[i].Name)
                {
                    comboBoxComPort.SelectedItem = SerialPorts[i];
                    break;
                }
            }
            comboBoxComPort.ResumeLayout();

            comboBoxBaudRate.Enabled = !isConnected;
            comboBoxBaudRate.SelectedItem = s.Port.BaudRate.ToString();
            buttonConnect.Text = isConnected ? CommonStrings.Disconnect : CommonStrings.Connect;

        }
        #endregion

        public void OnPortOpened(BasePort port)
        {
            if (PortOpened != null)
            {
                PortOpened(port);
            }
        }

        public bool OnBeforePortOpen()
        {
            if (BeforeOpen == null)
                return true;
            return BeforeOpen();
        }

        private void buttonFind_Click(object sender, EventArgs ex)
        {
            FindAdcp();
        }

        private bool FindAdcp()
        {
            if (comboBoxComPort.SelectedItem == null)
                return false;

            bool retVal = false;

            BELTAVELSerialPort tempport = new BELTAVELSerialPort();
            string com = comboBoxComPort.SelectedItem.ToString();

            // The 0 entry is skipped; rates are tried in order 9600, 115200, 57600, 38400, 19200,
            // 4800.
            int[] baudTry = new int[] { 0, 9600, 115200, 57600, 38400, 19200, 4800 };

            AdcpCommunicator adcp = new AdcpCommunicator(tempport);
            tempport.BreakType = BreakType.CHANGE;

            // Open with the right baud rate
            for (int i = 0; i < baudTry.Length; i++)
            {
                int baud = baudTry[i];

                if (baud != 0)
                {
                    if (i <= 0 || baud != baudTry[0])
                    {
                        if (tempport.IsOpen() == false)
                        {
                            // A fresh port object is built for each rate because the previous try
                            // closed its port.
                            tempport.Port = new BELTAVEL.Communications.SerialPortEx();
                            tempport.Port.Initialize(com, baud);
                        }


                        if (tempport.Open())
                        {
                            string returnValue;
                            // UseBothBreaks lets the communicator send the breaks; otherwise a 500
                            // break is sent, "===" is written when UseSoftwareBreak is set, and
                            // the reply is read until ">" or DefaultTimeOut.
                            if (UseBothBreaks)
                            {
                                returnValue = adcp.SendBothBreaksAndWait();
                            }
                            else
                            {
                                tempport.SendBreak(500);
                                if (UseSoftwareBreak)
                                {
                                    tempport.Write("===");
                                }
                                returnValue = adcp.WaitForPrompt(DefaultTimeOut, ">");
                            }
                            // Success means the reply contains "RD Instruments"; the temporary
                            // port is shown through _activePort so the combos jump to its name and
                            // rate, then _activePort is cleared so SwitchPortConnectionStatus
                            // opens a new port from those selections.
                            if (returnValue.Contains("RD Instruments"))
                            {
                                if (_activePort != null)
                                    _activePort.StatusChanged -= OnPortStatusChanged;
                                _activePort = tempport;
                                tempport.Close();
                                UpdateUiToActivePortFunc();
                                _activePort = null;
                                SwitchPortConnectionStatus();
                                return true;
                            }
                        }
                        tempport.Close();

                        // Brief pause between attempts; the whole search runs on the calling
                        // thread.
                        System.Threading.Thread.Sleep(100);
                    }
                }
            }
            // Reached only after every rate fails, so the method returns false.
            MessageBoxEx.Error(CommonStrings.Err_FailedFindADCPSettings, null);
            return retVal;
        }

        protected override void Dispose(bool disposing)
        {            
            {
                if (disposing && _activePort != null)
                    _activePort.StatusChanged -= OnPortStatusChanged;
                // Standard designer disposal of container components before the base control.
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Designer layout; the baud items must match _bauds, the Find button stays hidden until
        /// EnableFind, the parity box is never shown, and LocalizeControl replaces the button
        /// texts.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBoxBaudRate = new ComboBox();
            this.comboBoxParity = new ComboBox();
            this.buttonFind = new HighlightButton();
            this.buttonConnect = new HighlightButton();
            this.comboBoxComPort = new ComboBoxWithBorder();
            this.SuspendLayout();
            // 
            // comboBoxBaudRate
            // 
            this.comboBoxBaudRate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxBaudRate.FlatStyle = FlatStyle.Popup;
            this.comboBoxBaudRate.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxBaudRate.FormattingEnabled = true;
            this.comboBoxBaudRate.ItemHeight = 21;
            this.comboBoxBaudRate.Items.AddRange(new object[] {
            "115200",
            "57600",
            "38400",
            "19200",
            "9600",
            "4800",
            "2400",
            "1200"});
            this.comboBoxBaudRate.Location = new Point(127, 12);
            this.comboBoxBaudRate.Margin = new Padding(3, 0, 1, 0);
            this.comboBoxBaudRate.Name = "comboBoxBaudRate";
            this.comboBoxBaudRate.Size = new Size(100, 29);
            this.comboBoxBaudRate.TabIndex = 1;
            // 
            // comboBoxParity
            // 
            this.comboBoxParity.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxParity.FlatStyle = FlatStyle.Popup;
            this.comboBoxParity.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxParity.FormattingEnabled = true;
            this.comboBoxParity.Location = new Point(168, 77);
            this.comboBoxParity.Margin = new Padding(3, 0, 1, 0);
            this.comboBoxParity.Name = "comboBoxParity";
            this.comboBoxParity.Size = new Size(80, 29);
            this.comboBoxParity.TabIndex = 0;
            this.comboBoxParity.Visible = false;
            // 
            // buttonFind
            // 
            this.buttonFind.BackColor = Color.Transparent;
            this.buttonFind.DisabledTextColor = Color.LightGray;
            this.buttonFind.FlatAppearance.BorderColor = Color.White;
            this.buttonFind.FlatStyle = FlatStyle.Flat;
            this.buttonFind.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonFind.ForeColor = Color.White;
            this.buttonFind.HighlightColor = Color.FromArgb(41, 57, 85);
            this.buttonFind.HighlightTextColor = Color.White;
            this.buttonFind.Location = new Point(233, 12);
            this.buttonFind.Margin = new Padding(0);
            this.buttonFind.Name = "buttonFind";
            this.buttonFind.Size = new Size(57, 29);
            this.buttonFind.TabIndex = 3;
            this.buttonFind.Text = "Find";
            this.buttonFind.TextImageRelation = TextImageRelation.ImageAboveText;
            this.buttonFind.UseVisualStyleBackColor = false;
            this.buttonFind.Visible = false;
            this.buttonFind.Click += new EventHandler(this.buttonFind_Click);
            // 
            // buttonConnect
            // 
            this.buttonConnect.BackColor = Color.Transparent;
            this.buttonConnect.DisabledTextColor = Color.LightGray;
            this.buttonConnect.FlatAppearance.BorderColor = Color.White;
            this.buttonConnect.FlatStyle = FlatStyle.Flat;
            this.buttonConnect.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonConnect.ForeColor = Color.White;
            this.buttonConnect.HighlightColor = Color.FromArgb(41, 57, 85);
            this.buttonConnect.HighlightTextColor = Color.White;
            this.buttonConnect.Location = new Point(294, 12);
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.Size = new Size(102, 29);
            this.buttonConnect.TabIndex = 2;
            this.buttonConnect.Text = "Disconnect";
            this.buttonConnect.UseVisualStyleBackColor = false;
            this.buttonConnect.Click += new EventHandler(this.buttonConnect_Click);
            // 
            // comboBoxComPort
            // 
            this.comboBoxComPort.BorderColor = Color.White;
            this.comboBoxComPort.BorderStyle = ButtonBorderStyle.Solid;
            this.comboBoxComPort.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboBoxComPort.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxComPort.FlatStyle = FlatStyle.Popup;
            this.comboBoxComPort.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxComPort.FormattingEnabled = true;
            this.comboBoxComPort.IntegralHeight = false;
            this.comboBoxComPort.ItemHeight = 23;
            this.comboBoxComPort.Location = new Point(3, 12);
            this.comboBoxComPort.Margin = new Padding(3, 0, 1, 0);
            this.comboBoxComPort.Name = "comboBoxComPort";
            this.comboBoxComPort.Size = new Size(120, 29);
            this.comboBoxComPort.TabIndex = 0;
            // 
            // SerialConnectionControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.buttonFind);
            this.Controls.Add(this.buttonConnect);
            this.Controls.Add(this.comboBoxParity);
            this.Controls.Add(this.comboBoxBaudRate);
            this.Controls.Add(this.comboBoxComPort);
            this.Name = "SerialConnectionControl";
            this.Size = new Size(420, 52);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
