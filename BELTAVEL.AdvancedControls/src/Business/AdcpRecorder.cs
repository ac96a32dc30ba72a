using System;
using BELTAVEL.Communications;

namespace BELTAVEL.AdvancedControls.Business
{
    /// <summary>
    /// The instrument recorder as a session sees it: the communicator of its port and the state
    /// of a download.
    /// </summary>
    public class AdcpRecorder
    {
        private const byte CAN = 0x18;

        private AdcpCommunicator _adcpCommunicator;

        /// <summary>
        /// Raised for every chunk the communicator's port receives.
        /// </summary>
        public event EventHandler<PortDataReceivedEventArgs> DataReceived;

        /// <summary>
        /// Setting a communicator moves the DataReceived relay from the old port to the new one.
        /// </summary>
        public AdcpCommunicator AdcpCommunicator
        {
            get { return _adcpCommunicator; }
            set
            {
                if (_adcpCommunicator != null && _adcpCommunicator.Port != null)
                    _adcpCommunicator.Port.DataReceived -= OnPortDataReceived;
                _adcpCommunicator = value;
                if (_adcpCommunicator != null && _adcpCommunicator.Port != null)
                    _adcpCommunicator.Port.DataReceived += OnPortDataReceived;
            }
        }

        /// <summary>
        /// True while the recorder sends files.
        /// </summary>
        public bool IsDownloading { get; set; }

        /// <summary>
        /// Tells the instrument to stop sending and marks the download as over.
        /// </summary>
        public void CancelDownload()
        {
            if (_adcpCommunicator != null && _adcpCommunicator.Port != null && _adcpCommunicator.Port.IsOpen())
                _adcpCommunicator.Port.Write(new byte[] { CAN, CAN }, 0, 2);
            IsDownloading = false;
        }

        private void OnPortDataReceived(object sender, PortDataReceivedEventArgs e)
        {
            if (DataReceived != null)
                DataReceived(this, e);
        }
    }
}
