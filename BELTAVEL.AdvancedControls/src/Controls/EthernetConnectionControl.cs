/*
 * Lets the user enter or pick a host or IP address, a port number and a protocol, then opens or
 * closes one BasePort with a single button. The button handler checks the fields, then either
 * reconfigures the existing port or has PortManager create one. It opens the port and raises
 * PortOpened after an open or a close. UpdateUiToActivePort first refills the address and port
 * lists from PortManager's recent Ethernet entries, then overwrites them with the active port's
 * settings and locks the fields while it is open. PortManager must be set before the first
 * connect, because creating the first port goes through it.
 */
using System.Windows.Forms;
using BELTAVEL.Communications;
using System.Net.Sockets;
using System;
using BELTAVEL.Controls.Common;
using BELTAVEL.Data;
using System.Collections.Generic;
using System.Net;
using BELTAVEL.CommonStrings;
using BELTAVEL.Data.DataTypes;

namespace BELTAVEL.AdvancedControls.Controls
{
    public partial class EthernetConnectionControl : UserControl
    {
        #region Fields
        private bool _onlyTcp;
        /// <summary>
        /// The port this control opens and closes; it is null until the first connect or until a
        /// host assigns ActivePort.
        /// </summary>
        private BasePort _activePort;
        #endregion

        #region Constructor
        public EthernetConnectionControl()
        {
            InitializeComponent();

            LocalizeControl();

            // setup protocol selection
            comboBoxProtocol.SuspendLayout();
            // TCP must stay at index 0 and UDP at index 1, because SetComboBoxStatus picks the
            // recent entry's protocol by those indices.
            comboBoxProtocol.Items.Add(new EnumListItem() { Name = @"TCP", Value = (int)ProtocolType.Tcp, Valid = true });
            comboBoxProtocol.Items.Add(new EnumListItem() { Name = @"UDP", Value = (int)ProtocolType.Udp, Valid = true });
            comboBoxProtocol.SelectedIndex = 0;
            comboBoxProtocol.ResumeLayout();
        }
        #endregion

        #region Inner Types
        public delegate void PortOpenHandler(BasePort port);
        #endregion

        #region Events
        public event PortOpenHandler PortOpened;
        #endregion

        #region Properties
        public PortManager PortManager { get; set; }

        public BasePort ActivePort
        {
            get
            {
                return _activePort;
            }
            set
            {
                _activePort = value;
                // Assigning a port immediately rewrites the fields and the button text to match
                // it.
                UpdateUiToActivePort();
            }
        }

        public bool OnlyTcp
        {
            set
            {
                bool wasOnlyTcp = _onlyTcp;
                _onlyTcp = value;

                int  x = comboBoxAddress.Location.X;
                int  y = comboBoxAddress.Location.Y;
                int addressBoxWidth = comboBoxAddress.Size.Width;
                int addressBoxHeight = comboBoxAddress.Size.Height;

                int portBoxLocation = comboBoxPort.Location.X;
                // With TCP only, the address box grows over the protocol box and the gap, and the
                // port box shifts right by the same amount; with the designer layout, portOffset
                // is 147 - 3 - 140 = 4, the address width becomes 140 + 59 + 4 = 203, and the port
                // box moves to x = 147 + 59 + 4 = 210.
                int portOffset = portBoxLocation - x - addressBoxWidth;

                int protocalBoxWidth = comboBoxProtocol.Width;
    
                if (!_onlyTcp)
                {
                    if (wasOnlyTcp)
                    {
                        // Restore the Address text box and Port text box to the designer layout
                        comboBoxAddress.Size = new System.Drawing.Size(addressBoxWidth - protocalBoxWidth - portOffset, addressBoxHeight);
                        comboBoxPort.Location = new System.Drawing.Point(portBoxLocation - protocalBoxWidth - portOffset, y);
                    }

                    comboBoxProtocol.Visible = true;
                }
                else if (!wasOnlyTcp)
                {
                    // Re-shape the Address text box and Port text box
                    comboBoxAddress.Size = new System.Drawing.Size(addressBoxWidth + protocalBoxWidth + portOffset,addressBoxHeight);
                
                    // Re-shape port is not neccassy
                    comboBoxPort.Location = new System.Drawing.Point(portBoxLocation+protocalBoxWidth+portOffset,y);

                    // Disable protocal box
                    comboBoxProtocol.Visible = false;
                }
                
                Update();
            }
            get
            {
                return _onlyTcp;
            }
        }
        #endregion

        #region Public Methods
        public void FocusUI()
        {
            // Focus goes to the address box only when no port is open, since the fields are
            // disabled while connected.
            if (_activePort == null || !_activePort.IsOpen())
                comboBoxAddress.Focus();
        }
        #endregion

        #region Private Methods

        private void buttonConnect_Click(object sender, EventArgs e)
        {
            // The connection is switched first so that the refresh reads the port's new open
            // state.
            SwitchPortConnectionStatus();

            UpdateUiToActivePort();
        }

        private void SwitchPortConnectionStatus()
        {
            string hostOrIp = comboBoxAddress.Text;
            string portStr = comboBoxPort.Text;

            // Missing input returns silently, with no message and no event.
            if (string.IsNullOrEmpty(hostOrIp) || string.IsNullOrEmpty(portStr) || comboBoxProtocol.SelectedIndex == -1)
            {
                return;
            }

            var protocolType = (ProtocolType)((EnumListItem)comboBoxProtocol.SelectedItem).Value;

            // trim off spaces caused by indenting...
            hostOrIp = hostOrIp.TrimStart(new char[] { }).TrimEnd(new char[] { });

            IPAddress netIp = null;
            // A failed parse leaves netIp null, which later sends the text to the host-name
            // overload of SetPort.
            IPAddress.TryParse(hostOrIp, out netIp);

            int portNum;
            bool parse = int.TryParse(portStr, out portNum);
            // Text that fails to parse, or a port of zero or less, is rejected with a message
            // before the port is touched.
            if (!parse || portNum <= 0)
            {
                MessageBoxEx.Error(BELTAVEL.CommonStrings.CommonStrings.Err_InvalidPortNumber + @": " + portStr);
                return;
            }

            if (_activePort != null)
            {
                // An open port makes the button act as disconnect: the port is closed and
                // PortOpened is raised with the now-closed port, so a handler tells the two cases
                // apart by calling IsOpen().
                if (_activePort.IsOpen())
                {
                    _activePort.Close();
                    OnPortOpened(_activePort);
                    return;
                }

                // A closed existing port is reused: its address, port number and protocol are
                // replaced before the open below.
                var tcpEtherPort = (BELTAVELEthernetPort)_activePort;

                try
                {
                    Cursor.Current = Cursors.WaitCursor;

                    if (netIp == null)
                    {
                        tcpEtherPort.SetPort(hostOrIp, portNum, protocolType);
                    }
                    else
                    {
                        tcpEtherPort.SetPort(netIp, portNum, protocolType);
                    }
                }
                catch (Exception)
                {
                    Cursor.Current = Cursors.Default;
                    MessageBoxEx.Error(BELTAVEL.CommonStrings.CommonStrings.Err_FailedToOpenPort + @" " + hostOrIp + @":" + portStr);
                    return;
                }
            }
            else
            {
                //active port is null so lets set up our first connection
                Cursor.Current = Cursors.WaitCursor;
                // The first connect goes through PortManager, so PortManager must already be set.
                _activePort = PortManager.CreateEthernetPort(hostOrIp, portNum, protocolType);
            }            

            try
            {
                // When Open returns false, the error shows the entered host and port text and
                // PortOpened is not raised.
                if (!_activePort.Open())
                {
                    Cursor.Current = Cursors.Default;
                    MessageBoxEx.Error(BELTAVEL.CommonStrings.CommonStrings.Err_FailedToOpenPort + @" " + hostOrIp + @":" + portStr);
                    return;
                }

                Cursor.Current = Cursors.Default;
            }
            catch (Exception)
            {
                Cursor.Current = Cursors.Default;
                MessageBoxEx.Error(BELTAVEL.CommonStrings.CommonStrings.Err_FailedToOpenPort + @" " + hostOrIp + @":" + portStr);
                return;
            }
            
            OnPortOpened(_activePort);
        }

        public void DisableProtocol()
        {
            // Leaving a single TCP item makes SetComboBoxStatus take its one-item branch, so
            // recent UDP entries cannot switch the protocol.
            comboBoxProtocol.Items.Clear();
            comboBoxProtocol.Items.Add(new EnumListItem() { Name = @"TCP", Value = (int)ProtocolType.Tcp, Valid = true });
            comboBoxProtocol.SelectedIndex = 0;
            comboBoxProtocol.Enabled = false;    
        }

        public void SetComboBoxStatus(string excludeProtocol = null)
        {
            if (PortManager == null)
                return;

            // Each entry is a serialized settings string; after decoding, items 1 to 3 are read as
            // address, port and protocol.
            List<string> portList = PortManager.GetRecentPortCollectionFromMRU(PortType.BELTAVEL_Ethernet);

            comboBoxAddress.SuspendLayout();
            comboBoxPort.SuspendLayout();

            comboBoxAddress.Enabled = true;
            comboBoxPort.Enabled = true;

            comboBoxAddress.Items.Clear();
            comboBoxPort.Items.Clear();

            int i = 0;
            foreach (string buff in portList)
            {
                List<string> props = new List<string>();
                PortSettingsSerializer.Decode(buff, ref props);

                String curAddress = props[1];
                String curPort = props[2];
                String curProtocol = props[3];

                bool showWhildFlag = true;
                // Entries whose protocol text equals excludeProtocol are skipped entirely and do
                // not count toward i.
                if (!string.IsNullOrEmpty(excludeProtocol))
                {
                    if (props[3] == excludeProtocol)
                    {
                        showWhildFlag = false;
                    }
                }

                if (showWhildFlag)
                {
                    // Duplicates are dropped, so each address and each port appears once even when
                    // several entries share one.
                    if (!comboBoxAddress.Items.Contains(curAddress))
                    {
                        comboBoxAddress.Items.Add(curAddress);
                    }

                    if (!comboBoxPort.Items.Contains(curPort))
                    {
                        comboBoxPort.Items.Add(curPort);
                    }

                    // i counts only shown entries, so the first one that is not excluded sets the
                    // selections. Index 0 holds that entry's own address and port, because the
                    // lists were just cleared and it was added first.
                    if (i == 0)
                    {
                        comboBoxAddress.SelectedIndex = 0;
                        comboBoxPort.SelectedIndex = 0;

                        if (comboBoxProtocol.Items.Count == 1)
                        {
                            comboBoxProtocol.SelectedIndex = 0;
                        }
                        else
                        {
                            // Protocol text containing TCP in any letter case selects index 0;
                            // anything else selects UDP at index 1.
                            comboBoxProtocol.SelectedIndex = curProtocol.ToUpper().Contains(@"TCP") ? 0 : 1;
                        }
                    }

                    i++;
                }
            }

            comboBoxAddress.ResumeLayout();
            comboBoxPort.ResumeLayout();
        }

        public void UpdateUiToActivePort()
        {
            bool portOpen = false;

            // The lists are refilled first and then overwritten below with the port's values; in
            // the reverse order, the recent-entry selection would replace the port's values.
            SetComboBoxStatus();

            // Only an exact BELTAVELEthernetPort is shown. A null port or any other type keeps the
            // recent-entry values and shows the connect text, since portOpen is still false here.
            if ((_activePort == null) || (_activePort.GetType() != typeof(BELTAVELEthernetPort)))
            {
                buttonConnect.Text = portOpen ? BELTAVEL.CommonStrings.CommonStrings.Disconnect : BELTAVEL.CommonStrings.CommonStrings.Connect;
                return;
            }

            comboBoxAddress.SuspendLayout();
            comboBoxPort.SuspendLayout();
            comboBoxProtocol.SuspendLayout();

            var port = (BELTAVELEthernetPort)_activePort;
            portOpen = port.IsOpen();
            comboBoxAddress.Text = port.Name;
            // A port number of 0 shows the text Port instead of a number.
            comboBoxPort.Text = (port.PortNum == 0) ? @"Port" : port.PortNum.ToString();

            foreach (EnumListItem item in comboBoxProtocol.Items)
            {
                if (item.Value == (int)port.ProtocolType)
                    comboBoxProtocol.SelectedItem = item;
            }

            // The fields are locked while the port is open, so their text always matches the
            // connected port.
            comboBoxAddress.Enabled = !portOpen;
            comboBoxPort.Enabled = !portOpen;
            comboBoxProtocol.Enabled = !portOpen;

            buttonConnect.Text = portOpen ? BELTAVEL.CommonStrings.CommonStrings.Disconnect : BELTAVEL.CommonStrings.CommonStrings.Connect;

            comboBoxAddress.ResumeLayout();
            comboBoxPort.ResumeLayout();
            comboBoxProtocol.ResumeLayout();
        }

        public void OnPortOpened(BasePort port)
        {
            // Copying the delegate to a local first means the null check and the call see the same
            // value, even if a handler unsubscribes in between.
            PortOpenHandler handler = PortOpened;

            if (handler != null)
                handler(port);
        }
        #endregion

        #region Private Funcitons
        private void LocalizeControl()
        {
        }
        #endregion

    }
}
