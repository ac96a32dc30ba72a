using System;
using System.IO;
using BELTAVEL.Communications;

namespace BELTAVEL.AdvancedControls.Business
{
    /// <summary>
    /// Summary description for DataLogger.
    /// </summary>
    public class DataLogger
    {
        private BasePort _port;
        private FileStream _stream;

        #region Constructor/Destructor
        /// <summary>
        /// Constructor: Initializes the data for the DataLogger.
        /// </summary>
        public DataLogger()
        {
            Name = string.Empty;
            Error = string.Empty;
            _stream = null;
            Size = 0;
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~DataLogger()
        {
            Cleanup();
        }

        /// <summary>
        /// CleanUp Accesor to be bale to
        /// trigger manually the cleanUp
        /// </summary>
        public void Cleanup()
        {
            Port = null;
            Close();
        }
        #endregion


        #region Properties
        /// <summary>
        /// Common Name
        /// </summary>
        public string Error { get; private set; }

        /// <summary>
        /// get Common Name
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// File size
        /// </summary>
        public long Size { get; private set; }

        /// <summary>
        /// Is data is being logged to file?
        /// </summary>
        public bool IsOpen
        {
            get { return _stream != null; }
        }

        /// <summary>
        /// Get or set collection port
        /// </summary>
        public BasePort Port
        {
            get { return _port; }

            set
            {
                if (value != _port)
                {
                    if (_port != null)
                    {
                        _port.DataReceived -= OnDataReceived;
                    }

                    _port = value;

                    if (_port != null)
                    {
                        _port.DataReceived += OnDataReceived;
                    }
                }
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Open the file
        /// </summary>
        /// <param name="name"></param>
        /// <param name="overwrite"></param>
        /// <returns></returns>
        public bool Open(string name, bool overwrite = false)
        {
            Close();
            try
            {
                _stream = new FileStream(name, overwrite ? FileMode.Create : FileMode.Append, FileAccess.Write, FileShare.Read);
                Error = string.Empty;
                Name = name;
                Size = _stream.Position;
                return true;
            }
            catch (Exception e)
            {
                _stream = null;
                Name = string.Empty;
                Size = 0;
                Error = "Error opening the file " + name + " (" + e.Message + ")";
            }

            return false;
        }

        /// <summary>
        /// Write data received
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool Write(byte[] data)
        {
            if (_stream != null)
            {
                try
                {
                    _stream.Write(data, 0, data.Length);
                    Size = _stream.Position;
                    return true;
                }
                catch (Exception e)
                {
                    Error = "Error writing to the file " + Name + " (" + e.Message + ")";
                }
            }
            return false;
        }

        /// <summary>
        /// Close the file
        /// </summary>
        public void Close()
        {
            if (_stream != null)
            {
                _stream.Close();
                _stream = null;
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Port Event received
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDataReceived(object sender, PortDataReceivedEventArgs e)
        {
            if (_stream == null) return;
            Write(e.ReceivedData());
        }
        #endregion
    }
}
