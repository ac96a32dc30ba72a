/*
 * Carries one chunk of bytes that a port has just received to the DataReceived handlers.
 */
using System;

namespace BELTAVEL.Communications
{
    public class PortDataReceivedEventArgs : EventArgs
    {
        private readonly byte[] _data;

        public PortDataReceivedEventArgs(byte[] buffer)
        {
            _data = buffer;
        }

        /// <summary>
        /// Gets the received bytes
        /// </summary>
        public byte[] ReceivedData()
        {
            return _data;
        }
    }
}
