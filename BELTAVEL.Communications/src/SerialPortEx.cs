/*
 * The serial device under a BELTAVELSerialPort: a System.IO.Ports.SerialPort with Initialize, which
 * sets the device name and baud rate of a closed port in one call.
 */
using System.IO.Ports;

namespace BELTAVEL.Communications
{
    public class SerialPortEx : SerialPort
    {
        /// <summary>
        /// Sets the device name and the baud rate of the closed port
        /// </summary>
        public void Initialize(string portName, int baudRate)
        {
            PortName = portName;
            BaudRate = baudRate;
        }
    }
}
