/*
 * A port on the network, over TCP or UDP. SetPort gives the host (name or address), the port number
 * and the protocol; Open connects and starts a reader thread that appends every received chunk to
 * the stored response and raises DataReceived. When the far end closes a TCP connection the port
 * closes itself, on the thread that opened it where that thread has a message loop. A network link
 * carries no line break, so every break type writes "===" after clearing the stored response.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace BELTAVEL.Communications
{
    public class BELTAVELEthernetPort : BasePort
    {
        #region Fields

        private Socket _socket;
        private string _host = string.Empty;
        private Thread _reader;
        private volatile bool _reading;
        private SynchronizationContext _context;

        #endregion

        #region Constructors

        public BELTAVELEthernetPort()
        {
            PortType = PortType.BELTAVEL_Ethernet;
            ProtocolType = ProtocolType.Tcp;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the address of the far end; a host name is resolved when the port opens
        /// </summary>
        public IPAddress IPAddress { get; private set; }

        /// <summary>
        /// Gets the port number of the far end, 0 while not set
        /// </summary>
        public int PortNum { get; private set; }

        /// <summary>
        /// Gets the protocol, Tcp or Udp
        /// </summary>
        public ProtocolType ProtocolType { get; private set; }

        /// <summary>
        /// The host name or address as given
        /// </summary>
        public override string Name
        {
            get { return _host; }
        }

        public override string LongName
        {
            get { return _host + ":" + PortNum.ToString() + " " + ProtocolType.ToString().ToUpper(); }
        }

        #endregion

        #region Methods

        public void SetPort(string host, int portNum, ProtocolType protocolType)
        {
            _host = host;
            IPAddress address;
            IPAddress = IPAddress.TryParse(host, out address) ? address : null;
            PortNum = portNum;
            ProtocolType = protocolType;
        }

        public void SetPort(IPAddress address, int portNum, ProtocolType protocolType)
        {
            _host = address.ToString();
            IPAddress = address;
            PortNum = portNum;
            ProtocolType = protocolType;
        }

        /// <summary>
        /// Gets the local address the connection goes out from
        /// </summary>
        public string LocalIP()
        {
            if (IsOpen() && _socket.LocalEndPoint != null)
                return ((IPEndPoint)_socket.LocalEndPoint).Address.ToString();

            foreach (IPAddress address in Dns.GetHostAddresses(Dns.GetHostName()))
            {
                if (address.AddressFamily == AddressFamily.InterNetwork)
                    return address.ToString();
            }
            return IPAddress.Loopback.ToString();
        }

        public override bool Open()
        {
            if (IsOpen())
                return true;

            try
            {
                if (IPAddress == null)
                    IPAddress = Array.Find(Dns.GetHostAddresses(_host), a => a.AddressFamily == AddressFamily.InterNetwork);

                SocketType socketType = (ProtocolType == ProtocolType.Udp) ? SocketType.Dgram : SocketType.Stream;
                _socket = new Socket(IPAddress.AddressFamily, socketType, ProtocolType);
                _socket.Connect(new IPEndPoint(IPAddress, PortNum));
            }
            catch (Exception)
            {
                if (_socket != null)
                    _socket.Close();
                _socket = null;
                return false;
            }

            ClearByteResponse();
            _context = SynchronizationContext.Current;
            _reading = true;
            _reader = new Thread(ReadLoop);
            _reader.Name = "Ethernet Reader " + Name;
            _reader.IsBackground = true;
            _reader.Start(_socket);

            Status = PortStatus.Open;
            return true;
        }

        public override void Close()
        {
            _reading = false;
            if (_reader != null && _reader != Thread.CurrentThread)
                _reader.Join(1000);
            _reader = null;

            if (_socket != null)
                _socket.Close();
            _socket = null;

            Status = PortStatus.Closed;
        }

        public override bool IsOpen()
        {
            return _socket != null;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            Socket socket = _socket;
            if (socket == null)
                return;

            try
            {
                socket.Send(buffer, offset, count, SocketFlags.None);
            }
            catch (SocketException)
            {
            }
            TimeSent = DateTime.Now;
        }

        public override void Write(byte ch)
        {
            Write(new byte[] { ch }, 0, 1);
        }

        public override void SendBreak()
        {
            SendBreak(500);
        }

        public override void SendBreak(int milliseconds)
        {
            // The reply to the break must not be judged against text stored before it.
            ClearByteResponse();
            Write("===");
        }

        private void ReadLoop(object state)
        {
            Socket socket = (Socket)state;
            byte[] chunk = new byte[8192];

            while (_reading)
            {
                int count;
                try
                {
                    if (!socket.Poll(100000, SelectMode.SelectRead))
                        continue;
                    count = socket.Receive(chunk);
                }
                catch (SocketException)
                {
                    // A UDP send to a closed port reports here; the link itself stays usable.
                    if (ProtocolType == ProtocolType.Udp)
                        continue;
                    count = 0;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }

                if (count > 0)
                {
                    byte[] data = new byte[count];
                    Array.Copy(chunk, data, count);
                    AppendByteResponse(data, count);
                    OnDataReceived(data);
                }
                else if (ProtocolType == ProtocolType.Tcp)
                {
                    // The far end closed the connection.
                    if (_reading)
                    {
                        if (_context != null)
                            _context.Post(s => { if (_socket == socket) Close(); }, null);
                        else
                            Close();
                    }
                    return;
                }
            }
        }

        #endregion
    }
}
