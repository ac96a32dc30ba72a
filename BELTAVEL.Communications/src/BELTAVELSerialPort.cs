/*
 * A port on a serial line. Open opens the SerialPortEx held in Port and starts a reader thread that
 * appends every received chunk to the stored response and raises DataReceived; the device is
 * polled, since SerialPort.DataReceived is not raised everywhere. A software break writes "===",
 * any other break type holds a line break; either clears the stored response first. Change reopens
 * the line at a new baud rate.
 */
using System;
using System.IO;
using System.Threading;

namespace BELTAVEL.Communications
{
    public class BELTAVELSerialPort : BasePort
    {
        #region Fields

        private Thread _reader;
        private volatile bool _reading;

        #endregion

        #region Constructors

        public BELTAVELSerialPort()
        {
            PortType = PortType.BELTAVEL_Serial;
            Port = new SerialPortEx();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets, sets the serial device; swap it only while the port is closed
        /// </summary>
        public SerialPortEx Port { get; set; }

        /// <summary>
        /// Device name without its folder, e.g. COM1 or ttyS0
        /// </summary>
        public override string Name
        {
            get { return (Port == null) ? string.Empty : Path.GetFileName(Port.PortName); }
        }

        public override string LongName
        {
            get { return (Port == null) ? string.Empty : Port.PortName + " : " + Port.BaudRate.ToString(); }
        }

        #endregion

        #region Methods

        public override bool Open()
        {
            try
            {
                if (!Port.IsOpen)
                    Port.Open();
            }
            catch (Exception)
            {
                return false;
            }

            ClearByteResponse();
            if (_reader == null)
            {
                _reading = true;
                _reader = new Thread(ReadLoop);
                _reader.Name = "Serial Reader " + Name;
                _reader.IsBackground = true;
                _reader.Start(Port);
            }

            Status = PortStatus.Open;
            return true;
        }

        public override void Close()
        {
            _reading = false;
            if (_reader != null && _reader != Thread.CurrentThread)
                _reader.Join(1000);
            _reader = null;

            try
            {
                if (Port != null && Port.IsOpen)
                    Port.Close();
            }
            catch (Exception)
            {
            }

            Status = PortStatus.Closed;
        }

        public override bool IsOpen()
        {
            return Port != null && Port.IsOpen;
        }

        /// <summary>
        /// Reopens the line at a new baud rate
        /// </summary>
        public void Change(int baudRate)
        {
            Close();
            Port.BaudRate = baudRate;
            Open();
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            if (!IsOpen())
                return;

            Port.Write(buffer, offset, count);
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
            if (!IsOpen())
                return;

            if (BreakType == BreakType.SoftwareBreak)
            {
                Write("===");
            }
            else
            {
                Port.BreakState = true;
                Thread.Sleep(milliseconds);
                Port.BreakState = false;
                TimeSent = DateTime.Now;
            }
        }

        public override void ClearInputBuffer()
        {
            if (IsOpen())
                Port.DiscardInBuffer();
        }

        private void ReadLoop(object device)
        {
            SerialPortEx port = (SerialPortEx)device;
            byte[] chunk = new byte[4096];

            while (_reading)
            {
                int count = 0;
                try
                {
                    int available = port.BytesToRead;
                    if (available > 0)
                        count = port.Read(chunk, 0, Math.Min(available, chunk.Length));
                }
                catch (Exception)
                {
                    // The device went away or was closed; Close ends the loop.
                }

                if (count > 0)
                {
                    byte[] data = new byte[count];
                    Array.Copy(chunk, data, count);
                    AppendByteResponse(data, count);
                    OnDataReceived(data);
                }
                else
                {
                    Thread.Sleep(5);
                }
            }
        }

        #endregion
    }
}
