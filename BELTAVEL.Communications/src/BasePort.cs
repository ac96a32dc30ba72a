/*
 * Holds received bytes in one fixed array that concrete ports fill through AppendByteResponse and
 * callers drain through ReadInternal, ReadInternalByte or PullByteResponse, or inspect through
 * GetByteResponse and WaitForByte. Every access to the array and its count goes through a single
 * static lock, so all port instances share it. SendBuffer empties the stored reply before writing,
 * so a reply gathered afterwards holds only bytes received after the send. The base open, close,
 * read and write members do nothing or report failure until a derived port overrides them.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Threading;

namespace BELTAVEL.Communications
{
    public class BasePort : IDisposable
    {
        /// <summary>
        /// Capacity of the receive array; bytes appended beyond it are dropped.
        /// </summary>
        public const int MAX_BUFFER_SIZE = 20000;
        #region Delegates

        public delegate void StatusChangeHandler(); 

        #endregion

        #region Fields

        /// <summary>
        /// Valid received bytes always start at index 0 and run up to _usedBytes - 1.
        /// </summary>
        protected byte[] _buffer;
        protected int _usedBytes;
        private PortStatus _status;
        /// <summary>
        /// Static, so every BasePort instance locks on the same object and buffer access is
        /// serialized across all ports.
        /// </summary>
        private static readonly object instanceLock = new object(); 

        #endregion

        #region Constructors

        /// <summary>
        /// A port built over a stream defaults to a hardware break.
        /// </summary>
        public BasePort(Stream stream)
        {
            InputStream = stream;
            _buffer = new byte[MAX_BUFFER_SIZE];
            _usedBytes = 0;
            BreakType = BreakType.HardwareBreak;
        }

        /// <summary>
        /// Without a stream the port defaults to a software break.
        /// </summary>
        public BasePort()
        {
            _buffer = new byte[MAX_BUFFER_SIZE];
            _usedBytes = 0;
            BreakType = BreakType.SoftwareBreak;
        }

        #endregion

        #region Events

        /// <summary>
        /// The DataReceived event is fired when a port receives data
        /// </summary>
        public event EventHandler<PortDataReceivedEventArgs> DataReceived;

        /// <summary>
        /// The StatusChanged event is fired whenever the status of the port changes;  "Status" is the new status.
        /// </summary>
        public event StatusChangeHandler StatusChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the port type for this port
        /// </summary>
        public PortType PortType { get; set; }

        /// <summary>
        /// Gets or sets the break type for this port
        /// </summary>
        public BreakType BreakType { get; set; }

        /// <summary>
        /// Gets the Current Status of the port (open, closed, unused, etc)
        /// </summary>
        public PortStatus Status
        {
            get
            { return _status; }
            protected set
            {
                // StatusChanged is raised only on a real change; assigning the current status
                // again raises nothing.
                if (_status != value)
                {
                    _status = value;
                    OnStatusChanged();
                }
            }
        }

        public int ResponseSize
        {
            get 
            {
                return _usedBytes; 
            }
            // The assigned value is ignored, so any assignment empties the stored response.
            set 
            { 
                lock (instanceLock)
                {
                    _usedBytes = 0; 
                }
            }
        }

        /// <summary>
        /// Gets the response as an ASCII string
        /// </summary>
        public string Response 
        { 
            get
            {
                lock (instanceLock)
                {
                    // The bytes are copied under the lock so the string comes from one consistent
                    // snapshot; ASCIIEncoding turns bytes above 127 into '?'.
                    byte[] resposne = new byte[_usedBytes];

                    for (int i = 0; i < _usedBytes; i++)
                    {
                        resposne[i] = _buffer[i];
                    }

                    ASCIIEncoding encoding = new ASCIIEncoding();
                    return encoding.GetString(resposne);
                }                
            }
        }

        /// <summary>
        /// Gets the input stream for this port
        /// </summary>
        public Stream InputStream { get; set; }

        /// <summary>
        /// Gets the time at which this port was last written to
        /// </summary>
        public DateTime TimeSent { get; set; }

        /// <summary>
        /// Calls the StatusChanged event
        /// </summary>
        public void OnStatusChanged()
        {
            if (StatusChanged != null)
                StatusChanged();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Simple Name header to be used for this port
        /// </summary>
        public virtual string Name
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the full descriptive name for this port.
        /// </summary>
        public virtual string LongName { get { return string.Empty; } }

        /// <summary>
        /// Virtual method Open
        /// </summary>
        public virtual bool Open()
        {
            return false;
        }

        /// <summary>
        /// Virtual method Close
        /// </summary>
        public virtual void Close()
        {
        }

        /// <summary>
        /// Virtual method IsOpen
        /// </summary>
        public virtual bool IsOpen()
        {
            return false;
        }

        public virtual int Read(byte[] buffer, int offset, int count)
        {
            return 0;
        }

        public int ReadInternal(byte[] buffer, int offset, int count)
        {
            lock (instanceLock)
            {
                // Takes the smaller of count and the stored count. With 10 bytes stored and count
                // 4, it copies 4, shifts the remaining 6 to the front and leaves _usedBytes at 6.
                int size = count > _usedBytes ? _usedBytes : count;
                for (int i = 0; i < size; i++)
                {
                    buffer[offset + i] = _buffer[i];
                }

                // Builds a new array each call with the unread bytes moved down by size; the tail
                // is zero-filled, so arrays handed out earlier by GetByteResponse no longer see
                // new data.
                byte[] newBuffer = new byte[MAX_BUFFER_SIZE];
                Array.Copy(_buffer, size, newBuffer, 0, MAX_BUFFER_SIZE - size);
                _buffer = newBuffer;

                _usedBytes -= size; return size;
            }
        }
		
		public bool ReadInternalByte(out byte ch, int milliseconds = 1000)
        {
            // Polls for the first stored byte until it arrives or the timeout passes.
            DateTime timeStart = DateTime.Now; bool waiting = true;

            while (waiting)
            {
				lock (instanceLock)			
                {
                	if (_usedBytes > 0)
                	{
						ch = _buffer[0]; _usedBytes--; 
						if (_usedBytes > 0)
						{
							// Removes the consumed byte by shifting the rest down one place,
							// keeping the data at index 0.
							Array.Copy(_buffer, 1, _buffer, 0, _usedBytes);
						}
                    	return true;
					}
					else
					{
                    	TimeSpan timespan = DateTime.Now - timeStart;
                    	// The timeout is checked only while the buffer is empty, so a byte that is
                    	// already present is returned no matter how long the call has waited.
                    	if (timespan.TotalMilliseconds > milliseconds)
                    	{
                       		waiting = false;
                    	}
                	}
                }
				// Sleeps outside the lock so code appending received bytes can take it between
				// polls.
				Thread.Sleep(2);
            }

			ch = 0; return false;
        }

        public virtual int ReadByte()
        {
            return -1;
        }

        public virtual int BytesToRead()
        {
            return 0;
        }

        public virtual void Write(byte[] buffer, int offset, int count)
        {

        }

        public virtual void Write(string name)
        {
            // Encoding.ASCII replaces characters outside ASCII with '?' before the bytes are
            // written.
            byte[] bytes = System.Text.Encoding.ASCII.GetBytes(name);
            Write(bytes, 0, bytes.Length);
        }

        public virtual void Write(byte ch)
        {

        }

        /// <summary>
        /// Sends a Break Signal in the serial stream
        /// </summary>
        public virtual void SendBreak()
        {

        }

        /// <summary>
        /// Sends a Break Signal in the serial stream
        /// </summary>
        public virtual void SendBreak(int milliseconds)
        {

        }


        public virtual void ClearInputBuffer()
        {

        }

        public void ClearBuffers()
        {
            // The stored response is always cleared, but the port's own input buffer is cleared
            // only while the port is open.
            ClearByteResponse();

            if (IsOpen())
                ClearInputBuffer();
        }

        public void OnDataReceived(byte[] buffer)
        {
            // Empty buffers raise no event.
            if (DataReceived != null && buffer.Length > 0)
            {
                DataReceived(this, new PortDataReceivedEventArgs(buffer));
            }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Close runs only on the Dispose() path.
            if (disposing)
            {
                Close();
            }
        }

        #endregion

        #region Byte-Mode Communications

        public void ClearByteResponse()
        {
            lock (instanceLock)
            {
                _usedBytes = 0;
            }
        }

        public byte[] PullByteResponse()
        {
            // Returns null, not an empty array, when nothing is stored; otherwise it returns a
            // copy and empties the store.
            byte[] result = null;

            lock (instanceLock)
            {
                if (_usedBytes > 0)
                {
                    result = new byte[_usedBytes];
                    Array.Copy(_buffer, result, _usedBytes);
                    _usedBytes = 0;
                }
            }

            return result;
        }

        public void GetByteResponse(out byte[] buffer, out int bufferSize)
        {
            lock (instanceLock)
            {
                // Hands out the internal array itself, not a copy, so its contents can change
                // after the lock is released as more bytes are appended.
                buffer = _buffer;
                bufferSize = _usedBytes;
            }
        }

        public void AppendByteResponse(byte[] buffer, int size)
        {
            lock (instanceLock)
            {
                // Truncates to the free space. With 19990 bytes stored and size 50, only 10 are
                // copied and the other 40 are silently lost.
                int available = MAX_BUFFER_SIZE - _usedBytes;
                int amount = available < size ? available : size;

                if (amount > 0)
                {
                    Array.Copy(buffer, 0, _buffer, _usedBytes, amount);
                    _usedBytes += amount;
                }
            }
        }

        public void SendBuffer(byte[] buffer, int bufferSize, int milliseconds)
        {
            // Clearing before the write makes the stored response hold only the reply to this
            // send.
            ClearByteResponse();

            if (IsOpen())
            {
                ClearInputBuffer();
                Write(buffer, 0, bufferSize);
                TimeSent = DateTime.Now;

                DateTime timeStart = DateTime.Now; bool waiting = true;
                while (waiting)
                {
                    // Always waits the full period whether or not a reply arrives, pumping Windows
                    // messages so the UI and any received-data handling keep running.
                    Application.DoEvents();
                    TimeSpan timespan = DateTime.Now - timeStart;
                    if (timespan.TotalMilliseconds > milliseconds)
                        waiting = false;
                }
            }
        }

        public bool WaitForByte(int milliseconds, byte byteToFind, out byte[] buffer, out int bufferSize)
        {
            DateTime timeStart = DateTime.Now; bool waiting = true;
            while (waiting)
            {
                // Messages are pumped only on a thread that runs a message loop; a script thread
                // just waits a little.
                if (Application.MessageLoop)
                    Application.DoEvents();
                else
                    Thread.Sleep(1);

                TimeSpan timespan = DateTime.Now - timeStart;

                // A byteToFind of zero disables the search, so the call runs to the timeout and
                // returns false.
                if (byteToFind > 0)
                {
                    lock (instanceLock)
                    {
                        // The outputs are assigned under the lock on each pass, so a true result
                        // returns the live array and the count at the moment of the match.
                        buffer = _buffer; bufferSize = _usedBytes;
                        for (int i = 0; i < _usedBytes; i++)
                        {
                            if (_buffer[i] == byteToFind)
                            {
                                return true;
                            }
                        }
                    }
                }

                if (timespan.TotalMilliseconds > milliseconds)
                {
                    waiting = false;
                }
            }

            // Reached only after the timeout, when waiting is false, so the method returns false
            // along with whatever bytes have arrived.
            GetByteResponse(out buffer, out bufferSize);
            return waiting;
        }

        #endregion
    }
}
