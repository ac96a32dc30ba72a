/*
 * Start page shown while no session window is active. It offers a new serial and a new Ethernet
 * connection and lists the recent ports of both kinds, newest first; every choice is passed on
 * through NewConnection, a recent port as its serialized string with PortType.BELTAVEL_None.
 * The recent list is rebuilt each time the page is shown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BELTAVEL.CommonStrings;
using BELTAVEL.Communications;

namespace GalviTix.Controls
{
    public partial class StartupControl : UserControl
    {
        public delegate void NewConnectionHandler(PortType type, string serializedPort);
        public event NewConnectionHandler NewConnection;

        public PortManager PortManager { get; set; }

        public StartupControl()
        {
            InitializeComponent();
            LocalizeControl();
        }

        private void LocalizeControl()
        {
            buttonSerial.Text = CommonStrings.New + " " + CommonStrings.Serial;
            buttonEthernet.Text = CommonStrings.New + " " + CommonStrings.Ethernet;
        }

        private void OnNewConnection(PortType type, string serializedPort)
        {
            NewConnection?.Invoke(type, serializedPort);
        }

        /// <summary>
        /// Lists the recent serial ports, then the recent Ethernet ports, each captioned like the
        /// recent-port menus with the name or address and the baud rate or port number.
        /// </summary>
        private void UpdateRecentPorts()
        {
            listBoxRecent.Items.Clear();
            if (PortManager == null) return;
            foreach (PortType type in new[] { PortType.BELTAVEL_Serial, PortType.BELTAVEL_Ethernet })
            {
                foreach (string s in PortManager.GetRecentPortCollectionFromMRU(type))
                {
                    List<string> pieces = new List<string>();
                    PortSettingsSerializer.Decode(s, ref pieces);
                    if (pieces.Count < 3) continue;
                    listBoxRecent.Items.Add(new RecentPort { Caption = pieces[1] + " : " + pieces[2], Serialized = s });
                }
            }
        }

        private void StartupControl_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                UpdateRecentPorts();
            }
        }

        private void ButtonSerial_Click(object sender, EventArgs e)
        {
            OnNewConnection(PortType.BELTAVEL_Serial, string.Empty);
        }

        private void ButtonEthernet_Click(object sender, EventArgs e)
        {
            OnNewConnection(PortType.BELTAVEL_Ethernet, string.Empty);
        }

        private void ListBoxRecent_MouseClick(object sender, MouseEventArgs e)
        {
            int index = listBoxRecent.IndexFromPoint(e.Location);
            if (index >= 0)
            {
                OnNewConnection(PortType.BELTAVEL_None, ((RecentPort)listBoxRecent.Items[index]).Serialized);
            }
        }

        private void ListBoxRecent_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && listBoxRecent.SelectedItem != null)
            {
                OnNewConnection(PortType.BELTAVEL_None, ((RecentPort)listBoxRecent.SelectedItem).Serialized);
            }
        }

        private class RecentPort
        {
            public string Caption;
            public string Serialized;

            public override string ToString()
            {
                return Caption;
            }
        }
    }
}
