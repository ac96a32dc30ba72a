/*
 * Turns a port's settings into the one-line text kept in the recent-port list and back. The pieces
 * are joined by '|', which no device name, host name, address or number contains. Piece 0 names
 * the port type ("Serial" or "Ethernet"); then a serial port has its device name, baud rate,
 * parity, data bits and stop bits, and an Ethernet port its host or address, port number and
 * protocol. Example: "Serial|/dev/ttyS0|9600|None|8|One", "Ethernet|192.168.1.10|1001|Tcp".
 */
using System.Collections.Generic;

namespace BELTAVEL.Communications
{
    public static class PortSettingsSerializer
    {
        public const char Separator = '|';
        public const string SerialName = "Serial";
        public const string EthernetName = "Ethernet";

        /// <summary>
        /// Joins the pieces of a port's settings into one line
        /// </summary>
        public static string Encode(List<string> pieces)
        {
            return string.Join(Separator.ToString(), pieces);
        }

        /// <summary>
        /// Splits a line made by Encode into its pieces; false when the line is empty
        /// </summary>
        public static bool Decode(string serialized, ref List<string> pieces)
        {
            pieces.Clear();
            if (string.IsNullOrEmpty(serialized))
                return false;

            pieces.AddRange(serialized.Split(Separator));
            return true;
        }

        /// <summary>
        /// Gets the port type piece 0 names
        /// </summary>
        public static PortType GetPortType(List<string> pieces)
        {
            if (pieces.Count >= 3 && pieces[0] == SerialName)
                return PortType.BELTAVEL_Serial;
            if (pieces.Count >= 4 && pieces[0] == EthernetName)
                return PortType.BELTAVEL_Ethernet;
            return PortType.BELTAVEL_None;
        }
    }
}
