/*
 * Lets the user choose how the instrument sends measurement data over UDP and applies that choice
 * through the open port. The constructor fills the radio buttons and text boxes from the
 * UdpOutputParams it is given. Each radio button's CheckedChanged handler writes the chosen
 * BroadcastType back into that same object and enables the destination IP box only when the mode
 * is not automatic broadcast. Pressing Set validates the IP and then the port, both of which also
 * write into the parameters. Only when the port is open are the parameters sent through
 * AdcpCommunicator and the dialog closed with DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using System.Net;

using BELTAVEL.CommonStrings;
using BELTAVEL.Data.DataTypes;
using BELTAVEL.Communications;
using BELTAVEL.Controls.Common;

namespace BELTAVEL.AdvancedControls.Controls
{
    using CommonStrings = BELTAVEL.CommonStrings.CommonStrings;

    /// <summary>
    /// Dialog to select whether to use point to point or broadcast, and manual or automatic
    /// </summary>
    public class UdpDataOutputForm : Form
    {
        private System.ComponentModel.IContainer components;
        private Label labelComputerIP;
        private Label labelLocalIP;
        private Panel panel4;
        private Label labelAddress;
        private BELTAVEL.Controls.Common.EditControl editControlPort;
        private Label labelPort;
        private BELTAVEL.Controls.Common.EditControl editControlIP;
        private Label labelDestinationIP;
        private Panel panel5;
        private Label labelSelectDataOutputType;
        private BELTAVEL.Controls.Common.HighlightButton highlightButtonSet;
        /// <summary>
        /// Each of the three radio buttons carries its BroadcastType in Tag, which
        /// radioButton_CheckedChanged casts back, so a new mode needs a button with a matching Tag
        /// wired to that shared handler.
        /// </summary>
        private RadioButton radioButtonBcManual;
        private RadioButton radioButtonBcAuto;
        private RadioButton radioButtonP2P;

        /// <summary>
        /// The current communications port for the application
        /// </summary>
        private BasePort _port;

        /// <summary>
        /// Holds the settings the dialog shows; the radio handler, ValidateIP and ValidatePort
        /// write into it before SetOutput sends it.
        /// </summary>
        private UdpOutputParams _udpParams;

        /// <summary>
        /// Type of commands that should be sent, different for WinRiver and RiverPro, 
        /// </summary>
        private AdcpType _adcpType;

        /// <summary>
        /// Previously entered IP address for the ADCP
        /// </summary>
        private string _ip;

        #region constructors

        public UdpDataOutputForm(BasePort port, UdpOutputParams udpParams, AdcpType adcpType)
        {
            InitializeComponent();
            LocalizeControl();

            // _port must be assigned before GetLocalIPAddress runs on the next line, because that
            // method reads its PortType.
            _port = port;
            _udpParams = udpParams;
            labelLocalIP.Text = GetLocalIPAddress();

            // Setting Checked raises radioButton_CheckedChanged, which stores the same mode back
            // and enables or disables the IP box. A Broadcast value outside these three cases
            // leaves every button unchecked.
            switch (_udpParams.Broadcast)
            {
                case BroadcastType.PeerToPeer:
                    radioButtonP2P.Checked = true;
                    break;
                case BroadcastType.BroadcastAuto:
                    radioButtonBcAuto.Checked = true;
                    break;
                case BroadcastType.BroadcastManual:
                    radioButtonBcManual.Checked = true;
                    break;
            }

            // This runs after the radio buttons are set, so the stored address replaces any text
            // the handler put into the IP box.
            editControlIP.Text = _udpParams.DestinationIp;
            _ip = _udpParams.DestinationIp;

            editControlPort.Text = _udpParams.Port.ToString();
            _adcpType = adcpType;
        }

        #endregion

        #region methods

        public String GetLocalIPAddress()
        {
            // Only an IP port has a local address to show; any other port type gives the label an
            // empty string.
            if (_port.PortType == PortType.BELTAVEL_Ethernet)
            {
                BELTAVELEthernetPort ethPort = (BELTAVELEthernetPort)_port;
                return ethPort.LocalIP();
            }

            return String.Empty;
        }

        /// <summary>
        /// set the text of the controls based on localization
        /// </summary>
        private void LocalizeControl()
        {
            Text = CommonStrings.DataOutput;

            labelComputerIP.Text = CommonStrings.LocalComputerIP;
            labelSelectDataOutputType.Text = CommonStrings.SelectDataOutputType;

            radioButtonP2P.Text = CommonStrings.PeerToPeer;
            radioButtonBcAuto.Text = CommonStrings.BroadcastAuto;
            radioButtonBcManual.Text = CommonStrings.BroadcastManual;

            labelAddress.Text = CommonStrings.Address;
            labelDestinationIP.Text = CommonStrings.DestinationIP;
            labelPort.Text = CommonStrings.Port;

            highlightButtonSet.Text = CommonStrings.Set;
        }

        /// <summary>
        /// Verify a user-entered string is a valid port.
        /// </summary>
        /// <param name="port">The port to be checked</param>
        /// <returns></returns>
        private int ValidatePort(string port)
        {
            int portValue = 0;

            // Accepts only a non-empty string that parses as a positive integer no larger than
            // IPEndPoint.MaxPort. For example, "10000" stores 10000 in _udpParams.Port and returns
            // it, while "abc" or "-5" shows an error and returns 0, which SetOutput treats as
            // failure.
            if (!string.IsNullOrEmpty(port) && int.TryParse(port, out portValue) && Convert.ToInt32(port) > 0 && portValue <= IPEndPoint.MaxPort)
            {
                _udpParams.Port = portValue;
                return portValue;
            }
            else
            {
                MessageBoxEx.Error(CommonStrings.Err_InvalidPortNumber, null);

                return 0;
            }
        }

        /// <summary>
        /// The IP Address can only be Broadcast Automatic.  Otherwise, we need to 
        /// check to verify the IP Address is correct.
        /// </summary>
        /// <param name="ipString">The IP Address to be checked</param>
        /// <returns></returns>
        private bool ValidateIP(string ipString)
        {
            bool ret = true;

            // In automatic broadcast the IP box is disabled, so its text is not checked and
            // DestinationIp keeps its previous value.
            if (_udpParams.Broadcast == BroadcastType.BroadcastAuto)
            {
                return true;
            }

            IPAddress address;
            if (!IPAddress.TryParse(ipString, out address))
            {
                ret = false;
                MessageBoxEx.Error(CommonStrings.Err_EnterValidIPAddress, null);
            }

            _udpParams.DestinationIp = ipString;

            return ret;
        }

        /// <summary>
        /// Change the SetOutput settings based on if the user selected
        /// Broadcast Automatic or not.
        /// </summary>
        /// <param name="sender">The radio button</param>
        /// <param name="e">The event</param>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            // Unchecking the previously selected button also raises this event; only the newly
            // checked button updates the settings.
            if (rb.Checked)
            {
                _udpParams.Broadcast = (BELTAVEL.Communications.BroadcastType)rb.Tag;
                editControlIP.Enabled = (_udpParams.Broadcast != BroadcastType.BroadcastAuto);
                if (_adcpType == AdcpType.AdcpRiverRayPC && editControlIP.Enabled == false)
                {
                    editControlIP.Text = @"255.255.255.255";
                }
            }
        }

        /// <summary>
        /// Apply the data output setting to the system and close the dialog
        /// </summary>
        private void SetOutput()
        {
            string ipString = editControlIP.Text;
            string portString = editControlPort.Text;

            // The IP is checked before the port, so when both are invalid only the IP error is
            // shown, and any failure keeps the dialog open.
            if (ValidateIP(ipString))
            {
                if (ValidatePort(portString) == 0)
                {
                    return;
                }

                // With no port or a closed one, nothing is sent and the dialog stays open without
                // a message.
                if ((_port != null) && (_port.IsOpen()))
                {
                    AdcpCommunicator communicator = new AdcpCommunicator(_port);

                    _udpParams.DestinationIp = ipString;

                    communicator.SetUdpOutput(_udpParams, _adcpType);

                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
        }

        private void highlightButtonSet_Click(object sender, EventArgs e)
        {
            SetOutput();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this gives each radio button its BroadcastType Tag and wires the
        /// handlers. It must run before the constructor checks a button so that the handler fires.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelComputerIP = new System.Windows.Forms.Label();
            this.labelLocalIP = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.labelAddress = new System.Windows.Forms.Label();
            this.editControlPort = new BELTAVEL.Controls.Common.EditControl();
            this.labelPort = new System.Windows.Forms.Label();
            this.editControlIP = new BELTAVEL.Controls.Common.EditControl();
            this.labelDestinationIP = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.radioButtonBcManual = new System.Windows.Forms.RadioButton();
            this.radioButtonBcAuto = new System.Windows.Forms.RadioButton();
            this.radioButtonP2P = new System.Windows.Forms.RadioButton();
            this.labelSelectDataOutputType = new System.Windows.Forms.Label();
            this.highlightButtonSet = new BELTAVEL.Controls.Common.HighlightButton();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelComputerIP
            // 
            this.labelComputerIP.AutoSize = true;
            this.labelComputerIP.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelComputerIP.Location = new System.Drawing.Point(3, 9);
            this.labelComputerIP.Name = "labelComputerIP";
            this.labelComputerIP.Size = new System.Drawing.Size(97, 13);
            this.labelComputerIP.TabIndex = 9;
            this.labelComputerIP.Text = "Local computer IP";
            // 
            // labelLocalIP
            // 
            this.labelLocalIP.AutoSize = true;
            this.labelLocalIP.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelLocalIP.Location = new System.Drawing.Point(139, 9);
            this.labelLocalIP.Name = "labelLocalIP";
            this.labelLocalIP.Size = new System.Drawing.Size(11, 13);
            this.labelLocalIP.TabIndex = 13;
            this.labelLocalIP.Text = "-";
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(84, 188, 0);
            this.panel4.Controls.Add(this.labelAddress);
            this.panel4.Controls.Add(this.editControlPort);
            this.panel4.Controls.Add(this.labelPort);
            this.panel4.Controls.Add(this.editControlIP);
            this.panel4.Controls.Add(this.labelDestinationIP);
            this.panel4.Location = new System.Drawing.Point(3, 137);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(406, 86);
            this.panel4.TabIndex = 35;
            // 
            // labelAddress
            // 
            this.labelAddress.AutoSize = true;
            this.labelAddress.BackColor = System.Drawing.Color.Transparent;
            this.labelAddress.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAddress.ForeColor = System.Drawing.Color.White;
            this.labelAddress.Location = new System.Drawing.Point(3, 3);
            this.labelAddress.Name = "labelAddress";
            this.labelAddress.Size = new System.Drawing.Size(94, 29);
            this.labelAddress.TabIndex = 0;
            this.labelAddress.Text = "Address";
            // 
            // editControlPort
            // 
            this.editControlPort.EditType = BELTAVEL.Controls.Common.EditType.String;
            this.editControlPort.Error = false;
            this.editControlPort.ForeColor = System.Drawing.Color.Black;
            this.editControlPort.Location = new System.Drawing.Point(165, 59);
            this.editControlPort.MaxLength = 5;
            this.editControlPort.Name = "editControlPort";
            this.editControlPort.Size = new System.Drawing.Size(100, 20);
            this.editControlPort.TabIndex = 6;
            this.editControlPort.Text = "10000";
            // 
            // labelPort
            // 
            this.labelPort.AutoSize = true;
            this.labelPort.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelPort.ForeColor = System.Drawing.Color.White;
            this.labelPort.Location = new System.Drawing.Point(58, 62);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(28, 13);
            this.labelPort.TabIndex = 5;
            this.labelPort.Text = "Port";
            // 
            // editControlIP
            // 
            this.editControlIP.EditType = BELTAVEL.Controls.Common.EditType.String;
            this.editControlIP.Error = false;
            this.editControlIP.ForeColor = System.Drawing.Color.Black;
            this.editControlIP.Location = new System.Drawing.Point(164, 35);
            this.editControlIP.Name = "editControlIP";
            this.editControlIP.Size = new System.Drawing.Size(100, 20);
            this.editControlIP.TabIndex = 8;
            // 
            // labelDestinationIP
            // 
            this.labelDestinationIP.AutoSize = true;
            this.labelDestinationIP.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelDestinationIP.ForeColor = System.Drawing.Color.White;
            this.labelDestinationIP.Location = new System.Drawing.Point(58, 38);
            this.labelDestinationIP.Name = "labelDestinationIP";
            this.labelDestinationIP.Size = new System.Drawing.Size(79, 13);
            this.labelDestinationIP.TabIndex = 7;
            this.labelDestinationIP.Text = "Destination IP";
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.FromArgb(0, 91, 191);
            this.panel5.Controls.Add(this.radioButtonBcManual);
            this.panel5.Controls.Add(this.radioButtonBcAuto);
            this.panel5.Controls.Add(this.radioButtonP2P);
            this.panel5.Controls.Add(this.labelSelectDataOutputType);
            this.panel5.Location = new System.Drawing.Point(3, 25);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(406, 106);
            this.panel5.TabIndex = 35;
            // 
            // radioButtonBcManual
            // 
            this.radioButtonBcManual.AutoSize = true;
            this.radioButtonBcManual.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonBcManual.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.radioButtonBcManual.ForeColor = System.Drawing.Color.White;
            this.radioButtonBcManual.Location = new System.Drawing.Point(58, 84);
            this.radioButtonBcManual.Name = "radioButtonBcManual";
            this.radioButtonBcManual.Size = new System.Drawing.Size(124, 17);
            this.radioButtonBcManual.TabIndex = 7;
            this.radioButtonBcManual.TabStop = true;
            this.radioButtonBcManual.Tag = BroadcastType.BroadcastManual;
            this.radioButtonBcManual.Text = "Broadcast (Manual)";
            this.radioButtonBcManual.UseVisualStyleBackColor = false;
            this.radioButtonBcManual.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButtonBcAuto
            // 
            this.radioButtonBcAuto.AutoSize = true;
            this.radioButtonBcAuto.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonBcAuto.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.radioButtonBcAuto.ForeColor = System.Drawing.Color.White;
            this.radioButtonBcAuto.Location = new System.Drawing.Point(58, 61);
            this.radioButtonBcAuto.Name = "radioButtonBcAuto";
            this.radioButtonBcAuto.Size = new System.Drawing.Size(110, 17);
            this.radioButtonBcAuto.TabIndex = 7;
            this.radioButtonBcAuto.TabStop = true;
            this.radioButtonBcAuto.Tag = BroadcastType.BroadcastAuto;
            this.radioButtonBcAuto.Text = "Broadcast (Auto)";
            this.radioButtonBcAuto.UseVisualStyleBackColor = false;
            this.radioButtonBcAuto.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButtonP2P
            // 
            this.radioButtonP2P.AutoSize = true;
            this.radioButtonP2P.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonP2P.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.radioButtonP2P.ForeColor = System.Drawing.Color.White;
            this.radioButtonP2P.Location = new System.Drawing.Point(58, 38);
            this.radioButtonP2P.Name = "radioButtonP2P";
            this.radioButtonP2P.Size = new System.Drawing.Size(86, 17);
            this.radioButtonP2P.TabIndex = 7;
            this.radioButtonP2P.TabStop = true;
            this.radioButtonP2P.Tag = BroadcastType.PeerToPeer;
            this.radioButtonP2P.Text = "Peer to Peer";
            this.radioButtonP2P.UseVisualStyleBackColor = false;
            this.radioButtonP2P.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // labelSelectDataOutputType
            // 
            this.labelSelectDataOutputType.AutoSize = true;
            this.labelSelectDataOutputType.BackColor = System.Drawing.Color.Transparent;
            this.labelSelectDataOutputType.Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSelectDataOutputType.ForeColor = System.Drawing.Color.White;
            this.labelSelectDataOutputType.Location = new System.Drawing.Point(3, 3);
            this.labelSelectDataOutputType.Name = "labelSelectDataOutputType";
            this.labelSelectDataOutputType.Size = new System.Drawing.Size(254, 29);
            this.labelSelectDataOutputType.TabIndex = 0;
            this.labelSelectDataOutputType.Text = "Select Data Output Type";
            // 
            // highlightButtonSet
            // 
            this.highlightButtonSet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.highlightButtonSet.BackColor = System.Drawing.Color.Transparent;
            this.highlightButtonSet.DisabledTextColor = System.Drawing.Color.LightGray;
            this.highlightButtonSet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.highlightButtonSet.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.highlightButtonSet.ForeColor = System.Drawing.Color.FromArgb(0, 91, 191);
            this.highlightButtonSet.HighlightColor = System.Drawing.Color.FromArgb(41, 57, 85);
            this.highlightButtonSet.HighlightTextColor = System.Drawing.Color.White;
            this.highlightButtonSet.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.highlightButtonSet.Location = new System.Drawing.Point(298, 233);
            this.highlightButtonSet.Name = "highlightButtonSet";
            this.highlightButtonSet.Size = new System.Drawing.Size(102, 31);
            this.highlightButtonSet.TabIndex = 18;
            this.highlightButtonSet.Text = "Set";
            this.highlightButtonSet.UseVisualStyleBackColor = false;
            this.highlightButtonSet.Click += new System.EventHandler(this.highlightButtonSet_Click);
            // 
            // UdpDataOutputForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(412, 276);
            this.Controls.Add(this.highlightButtonSet);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.labelLocalIP);
            this.Controls.Add(this.labelComputerIP);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UdpDataOutputForm";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Change Data Output";
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
