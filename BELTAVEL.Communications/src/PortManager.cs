/*
 * Creates the ports of the program and keeps every port it made, so that the serial connection
 * control can tell which devices other sessions hold. It also keeps the recent-port list in the
 * settings store, most recent first: AddPortToMRU puts a port's settings line at the front, and
 * CreatePort builds and opens a port again from such a line.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO.Ports;
using System.Linq;
using System.Net.Sockets;

namespace BELTAVEL.Communications
{
    public class PortManager
    {
        private readonly IPortSettings _settings;
        private readonly List<BasePort> _ports = new List<BasePort>();

        public PortManager(IPortSettings settings)
        {
            _settings = settings;
        }

        /// <summary>
        /// Creates a closed port of the given type, or, from a recent-port line, the port it
        /// describes, opened where possible; null when the line cannot be read.
        /// </summary>
        public BasePort CreatePort(PortType type, string serializedPort)
        {
            BasePort port;

            if (string.IsNullOrEmpty(serializedPort))
            {
                if (type == PortType.BELTAVEL_Serial)
                    port = new BELTAVELSerialPort();
                else if (type == PortType.BELTAVEL_Ethernet)
                    port = new BELTAVELEthernetPort();
                else
                    return null;

                _ports.Add(port);
                return port;
            }

            List<string> pieces = new List<string>();
            PortSettingsSerializer.Decode(serializedPort, ref pieces);
            try
            {
                switch (PortSettingsSerializer.GetPortType(pieces))
                {
                    case PortType.BELTAVEL_Serial:
                        BELTAVELSerialPort serialPort = (BELTAVELSerialPort)CreateSerialPort(pieces[1], int.Parse(pieces[2]));
                        if (pieces.Count >= 6)
                        {
                            serialPort.Port.Parity = (Parity)Enum.Parse(typeof(Parity), pieces[3]);
                            serialPort.Port.DataBits = int.Parse(pieces[4]);
                            serialPort.Port.StopBits = (StopBits)Enum.Parse(typeof(StopBits), pieces[5]);
                        }
                        port = serialPort;
                        break;

                    case PortType.BELTAVEL_Ethernet:
                        ProtocolType protocolType = pieces[3].ToUpper().Contains("TCP") ? ProtocolType.Tcp : ProtocolType.Udp;
                        port = CreateEthernetPort(pieces[1], int.Parse(pieces[2]), protocolType);
                        break;

                    default:
                        return null;
                }
            }
            catch (Exception)
            {
                return null;
            }

            if (port.Open())
                AddPortToMRU(port);
            return port;
        }

        public BasePort CreateSerialPort(string portName, int baudRate)
        {
            BELTAVELSerialPort port = new BELTAVELSerialPort();
            port.Port.Initialize(portName, baudRate);
            _ports.Add(port);
            return port;
        }

        public BasePort CreateEthernetPort(string hostOrIp, int portNum, ProtocolType protocolType)
        {
            BELTAVELEthernetPort port = new BELTAVELEthernetPort();
            port.SetPort(hostOrIp, portNum, protocolType);
            _ports.Add(port);
            return port;
        }

        /// <summary>
        /// Gets the serial ports made so far
        /// </summary>
        public IEnumerable<BELTAVELSerialPort> GetSerialPorts()
        {
            return _ports.OfType<BELTAVELSerialPort>().ToList();
        }

        /// <summary>
        /// Gets the recent-port lines of one port type, most recent first
        /// </summary>
        public List<string> GetRecentPortCollectionFromMRU(PortType type)
        {
            List<string> result = new List<string>();
            foreach (string line in _settings.GetMostRecentlyUsedPorts())
            {
                List<string> pieces = new List<string>();
                PortSettingsSerializer.Decode(line, ref pieces);
                if (PortSettingsSerializer.GetPortType(pieces) == type)
                    result.Add(line);
            }
            return result;
        }

        /// <summary>
        /// Puts the port's settings at the front of the recent-port list
        /// </summary>
        public void AddPortToMRU(BasePort port)
        {
            List<string> pieces = new List<string>();
            if (port is BELTAVELSerialPort)
            {
                SerialPortEx serial = ((BELTAVELSerialPort)port).Port;
                pieces.Add(PortSettingsSerializer.SerialName);
                pieces.Add(serial.PortName);
                pieces.Add(serial.BaudRate.ToString());
                pieces.Add(serial.Parity.ToString());
                pieces.Add(serial.DataBits.ToString());
                pieces.Add(serial.StopBits.ToString());
            }
            else if (port is BELTAVELEthernetPort)
            {
                BELTAVELEthernetPort ethernet = (BELTAVELEthernetPort)port;
                pieces.Add(PortSettingsSerializer.EthernetName);
                pieces.Add(ethernet.Name);
                pieces.Add(ethernet.PortNum.ToString());
                pieces.Add(ethernet.ProtocolType.ToString());
            }
            else
            {
                return;
            }

            string line = PortSettingsSerializer.Encode(pieces);
            StringCollection recent = _settings.GetMostRecentlyUsedPorts();
            while (recent.Contains(line))
                recent.Remove(line);
            recent.Insert(0, line);

            _settings.UpdateMRUFlag();
        }
    }
}
