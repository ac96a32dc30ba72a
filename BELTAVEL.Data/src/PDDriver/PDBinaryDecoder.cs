using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace BELTAVEL.Data.PDDriver
{
  /// <summary>
  /// Decode binary PD0, PD4, PD5 data
  /// </summary>
  public class PDBinaryDecoder
  {

    // Size of the byte array MUST be a multiple of the physical sector.
    // NTFS supports 512, 1024, 2048, 4096, 8192, 16384, 32768, and 65536.
    private const int MAX_BYTES_TO_READ = 65536;
    private const int MAX_ENS_SIZE = 25000;
    private const int MIN_ENS_SIZE = 10;

    // ************* MEMBERS ***********
    private readonly Stream _dataStream;
    private static System.Timers.Timer _timer;  // Holds the Timer so the event doesn't get lost
    private byte[] _dataHolder;
    private byte[] _tempBuffer;
    private bool _readyForNext;
    private Thread _worker;
    private int _dataHolderSize;
    private bool _keepRunning = true;

    /// <summary>
    /// States for getting the ensemble
    /// </summary>
    protected enum DecodeState
    {
      /// <summary>
      /// Get the ID
      /// </summary>
      Id,

      /// <summary>
      /// Get the size from the ensemble
      /// </summary>
      Size,

      /// <summary>
      /// Get the data
      /// </summary>
      Data,
    }

    // *********************************
    //	Constructors

    /// <summary>
    /// Constructor
    /// </summary>
    public PDBinaryDecoder()
    {
      Initialize();
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="stream">Stream containing the data to decode</param>
    public PDBinaryDecoder(Stream stream)
    {
      Initialize();

      // By setting this DataStream to Synchronized, the writes can be done asynchronously (in the background).
      if (stream != null) _dataStream = Stream.Synchronized(stream);

      // Initialize the size either with the size from the past ensemble or the size of the last data file (or a guess).
      SizeGuess = 1;

      // Defines if the binary ensemble should include the Security Word.
      HasSecurityWord = true;
    }

    /// <summary>
    /// This event gets fired when a new ensemble is ready.
    /// </summary>
    public event EventHandler<GotEnsembleEventArgs> OnGotEnsemble;

    /// <summary>
    /// Working instance of the DataStream
    /// </summary>
    public Stream DataStream
    {
      get { return _dataStream; }
    }

    /// <summary>
    /// Used by Change Position events to wait until the current reading has
    /// finished before moving on to the next reading.
    /// </summary>
    public bool ReadyForNext
    {
      get { return _readyForNext; }
      set { _readyForNext = value; }
    }

    /// <summary>
    /// Initialized the size of the next ensemble based upon the size of the last ensemble.
    /// </summary>
    protected int SizeGuess { get; set; }

    /// <summary>
    /// Flags if the ensemble has the security word.
    /// </summary>
    protected bool HasSecurityWord { get; set; }

    /// <summary>
    /// Contains a list of IDs used to sync the Decoder.
    /// </summary>
    public List<ushort> SearchList { get; set; }

    /// <summary>
    /// Max number of unsuccessful attempts to find data.
    /// </summary>
    public uint MaxUnsucccessReads { get; set; }

    /// <summary>
    /// Search the specified data (intended for real time). This verify data function is not
    /// intended to decode logged data in the GUI.<br/>
    /// What this function does:
    ///         <ul>
    ///             <li>It is fast</li>
    ///             <li>It keeps the partial ensemble if less than MAX_ENS_SIZE</li>
    ///             <li>It raises an event when an ensemble is complete.</li>
    ///         </ul>
    ///
    /// What this function does not do:
    ///         <ul>
    ///             <li>It will not keep a partial ensemble over MAX_ENS_SIZE</li>
    ///         </ul>
    /// </summary>
    /// <param name="data">Date to verify.</param>
    /// <param name="dataLength">Length of the data to verify</param>
    /// <param name="numToSearch">Number of ensemble to search.</param>
    public void VerifyData(byte[] data, int dataLength = -1, int numToSearch = -1)
    {
      if (dataLength <= 0) dataLength = data.Length;
      if (dataLength == 0) return;

      // The length of the array of bytes to process is be determined by the:
      //     size of remaining temp data + size of the data.
      // Setup a new array that contains the size of the remaining temp data + size of the data.
      // This allows the data at the beginning of the array to get into the correct position.
      // NOTE: A short size of _dataHolder and using a Realloc would slow performance considerable.
      int size = dataLength;
      if (_dataHolderSize > 0) size += _dataHolderSize;

      byte[] newData = new byte[size]; // Byte Array that contains data to be processed.
      if (_dataHolderSize > 0)
        Buffer.BlockCopy(_dataHolder, 0, newData, 0, _dataHolderSize);

      Buffer.BlockCopy(data, 0, newData, _dataHolderSize, dataLength);
      _dataHolderSize = 0;

      // Start with the data decode state.
      DecodeState state = DecodeState.Id;

      int ensSize = 0; // Size of the ensemble including the checksum
      int checkSize = 2;

      ushort id = 0;
      int index = 0; // Contains the location to store data in the array.
      int numFound = 0;
      int lastEnsFound = -1;  // Keep the data with the last ensemble found.
      int lastEnsSize = 0;    // Size of the last complete ensemble found at lastEnsFound.

      try
      {
        // Add bytes till a complete ensemble is found. This function will continue
        // until there are either NO data bytes left, and/or an ensemble is found.
        while (true)
        {
          // The checksum size must be added to the run through location to see if it is beyond
          // the size of the byte array.  If it is, then the last partial ensemble needs to be
          // stored in the member _dataHolder and continued with the next call with more data.
          if (index + checkSize > newData.Length)
          {
            // If the index is less than zero and we are still not synced, copy the length of the data
            // array into the _dataHolder. This will aid in building a large array of data to cross
            // the MAX_ENS_SIZE before identifying an ensemble.
            // If the index is NOT less than zero, that mean we have synced with an ensemble but there is
            // still data to to be processed as an ensemble.  (If the full ensemble is not in the data we have,
            // it will be wrong to only save the part of that data that can become part of the ensemble.  We
            // will need to reprocess the entire partial ensemble over again when data is added.)
            if (lastEnsFound < 0) // Not synced with an ensemble. Save the data.
            {
              // If one partial ensemble is at the end of the array and an event occurs (LoadStop, Combine, etc.)
              // we will have to save the data from the start of the data at the first ID identified up to the
              // end of the array of bytes.
              if (_dataHolder.Length < size) _dataHolder = new byte[size];
              Buffer.BlockCopy(newData, 0, _dataHolder, 0, size);
              _dataHolderSize = size;
              break;
            }
            // We have synced to an ensemble.
            // Save the partially found ensemble and any remaining data.
            // NOTE: The last partial ensemble is also saved.
            size = newData.Length - lastEnsFound - lastEnsSize;
            if (_dataHolder.Length < size) _dataHolder = new byte[size];
            Buffer.BlockCopy(newData, lastEnsFound + lastEnsSize, _dataHolder, 0, size);

            _dataHolderSize = size;

            break;
          }

          switch (state)
          {
            // Look for ID using the SearchList
            case DecodeState.Id:
              Buffer.BlockCopy(newData, index, _tempBuffer, 0, 2);
              id = BitConverter.ToUInt16(_tempBuffer, 0);

              bool foundId = false;
              foreach (ushort i in SearchList)
              {
                if (i == id)
                {
                  foundId = true;
                  state = DecodeState.Size;
                  lastEnsFound = index;
                  lastEnsSize = 0;
                  index += 2;
                  break;
                }
              }

              if (!foundId) index += 1;

              checkSize = 2;
              continue;

            // Look at size and compare to ensemble limits.
            case DecodeState.Size:

              Buffer.BlockCopy(newData, index, _tempBuffer, 2, 2);
              ensSize = BitConverter.ToUInt16(_tempBuffer, 2) + 2; // Add the checksum

              // If ensSize indicates and size out of bounds or the data area is full, go back into Id mode.
              if ((ensSize < MIN_ENS_SIZE) || ensSize > MAX_ENS_SIZE)
              {
                index--; // go back to avoid false Id state
                state = DecodeState.Id;
                continue;
              }

              index += 2;
              checkSize = ensSize - 4; // subtract the ID & Size & Add the checksum
              state = DecodeState.Data;

              continue;

            // Verify the checksum.
            case DecodeState.Data:
              Buffer.BlockCopy(newData, index, _tempBuffer, 4, checkSize);
              ushort cs = BitConverter.ToUInt16(_tempBuffer, ensSize - 2); // Actual checksum

              if (Checksum.GetChecksum(_tempBuffer, ensSize - 2) == cs)
              {
                index += checkSize;
                state = DecodeState.Id;
                checkSize = 2;

                if (OnGotEnsemble != null)
                {
                  byte[] ens = new byte[ensSize];
                  Buffer.BlockCopy(_tempBuffer, 0, ens, 0, ensSize);
                  OnGotEnsemble(this, new GotEnsembleEventArgs(new Ensemble(ens)));

                  // Stop searching after we find the number of ensembles specified
                  numFound++;
                  if (numToSearch > 0 && numFound >= numToSearch)
                  {
                    return;
                  }
                  lastEnsSize = ensSize;
                }

              }
              else
              {
                // If checksum wrong: go back into Id mode & start Id at the next character
                index = index - 3;
                checkSize = 2;
                state = DecodeState.Id;
              }
              continue;
          }
        }

      }
      catch (Exception)
      {
        // No exception should happen here. 
        // This means there is a BUG that must be corrected (range checking for example).
      }
    }

    /// <summary>
    /// This function goes to the next PD0.
    /// Steps:
    ///  1. Look for PD0.
    ///  2. Read PD0 bytes.
    ///  3. Control bytes are 1st four bytes.
    ///  4. Read Size Bytes.
    ///  5. Verify second set of control bytes.
    ///  6. Read rest of data.
    ///  7. Verify CRC.
    ///  Save start and end location of each step.
    ///
    /// </summary>
    /// <returns>Next ensemble or null if none found</returns>
    public Ensemble Next()
    {
      // Start with the ID
      DecodeState state = DecodeState.Id;

      int ensSize = 0;
      int checkSize = 2;

      uint numFailed = 0;

      try
      {
        // Make sure the stream is seakable
        if (!DataStream.CanSeek) return null;

        while (true)
        {
          numFailed++;
          // Check for max unsuccessful reads
          if (numFailed > MaxUnsucccessReads && MaxUnsucccessReads != 0) return null;

          // See if we have at least enough bytes left to read
          if (DataStream.Position + checkSize > DataStream.Length) break;

          switch (state)
          {
            // Look for ID
            case DecodeState.Id:
              DataStream.Read(_tempBuffer, 0, 2);
              ushort id = BitConverter.ToUInt16(_tempBuffer, 0);

              bool foundId = false;

              // Look for ID in SearchList
              foreach (ushort i in SearchList)
              {
                if (i == id)
                {
                  foundId = true;
                  state = DecodeState.Size;
                  break;
                }
              }
              // Check if the device was not the correct ID
              if (!foundId) DataStream.Position -= 1;

              checkSize = 2;
              continue;

            // Look at size and compare to ensemble limits.
            case DecodeState.Size:
              DataStream.Read(_tempBuffer, 2, 2);
              ensSize = BitConverter.ToUInt16(_tempBuffer, 2) + 2; // Add the checksum

              // Check if the size was too small or too big
              if ((ensSize < MIN_ENS_SIZE) || (ensSize > MAX_ENS_SIZE))
              {
                // If the file is not correct, go back into Id mode.
                // 1 for the size and 1 for the current position after the device was located.
                DataStream.Position -= 3;
                state = DecodeState.Id;
                continue;
              }

              checkSize = ensSize - 4; // subtract the ID & Size & add the checksum
              state = DecodeState.Data;

              continue;

            // Verify the checksum.
            case DecodeState.Data:
              DataStream.Read(_tempBuffer, 4, checkSize);

              ushort cs = BitConverter.ToUInt16(_tempBuffer, ensSize - 2);

              // Check for correct checksum
              if (Checksum.GetChecksum(_tempBuffer, ensSize - 2) == cs)
              {
                SizeGuess = ensSize;

                // Copy ensemble into an ensemble
                byte[] ens = new byte[ensSize];
                Buffer.BlockCopy(_tempBuffer, 0, ens, 0, ensSize);

                return new Ensemble(ens);
              }

              // Go back into Id mode & start Id at the next character
              DataStream.Position = DataStream.Position - ensSize + 1;
              SizeGuess = 1;
              checkSize = 2;
              state = DecodeState.Id;
              continue;
          }
        }
      }
      catch (ObjectDisposedException) { }

      // No more data
      return null;
    }

    /// <summary>
    /// This function goes to the previous PD0.
    /// Steps:
    ///  1. Look for PD0.
    ///  2. Read PD0 bytes.
    ///  3. Control bytes are 1st four bytes.
    ///  4. Read Size Bytes.
    ///  5. Verify second set of control bytes.
    ///  6. Read rest of data.
    ///  7. Verify CRC.
    ///  Save start and end location of each step.
    ///
    /// </summary>
    /// <returns>Previous ensemble or null if none found</returns>
    public Ensemble Previous()
    {
      // Start with the ID
      DecodeState state = DecodeState.Id;

      int ensSize = 0;
      int checkSize = 2;
      int numFailed = 0;

      try
      {
        // Make sure the stream is seakable
        if (!DataStream.CanSeek) return null;

        while (true)
        {
          switch (state)
          {

            // Look for ID
            case DecodeState.Id:
              numFailed++;
              // Check for max unsuccessful reads
              if (numFailed > MaxUnsucccessReads && MaxUnsucccessReads != 0) return null;

              // Check if we need to move to the previos ensemble
              if (DataStream.Position < 2 * SizeGuess) return null;

              // Move position to give enough space for the minimum size of an ensemble
              DataStream.Position -= 2 * SizeGuess;

              // Read device ID at current position
              DataStream.Read(_tempBuffer, 0, 2);
              ushort id = BitConverter.ToUInt16(_tempBuffer, 0);

              bool foundId = false;
              // Search the search list to find a device
              foreach (ushort i in SearchList)
              {
                if (i == id)
                {
                  foundId = true;
                  state = DecodeState.Size;
                  break;
                }
              }

              // Check if we have found a device
              if (!foundId)
              {
                DataStream.Position += SizeGuess - 2;
                SizeGuess = 1;
              }

              checkSize = 2;
              continue;

            // Look at size and compare to ensemble limits.
            case DecodeState.Size:
              // See if we have at least enough bytes left to read
              if (DataStream.Position + checkSize > DataStream.Length)
              {
                SizeGuess = 1;
                DataStream.Position += SizeGuess - 2;
                state = DecodeState.Id;
                continue;
              }

              // Read the device size
              DataStream.Read(_tempBuffer, 2, 2);
              ensSize = BitConverter.ToUInt16(_tempBuffer, 2) + 2; // Add the checksum

              // Check if the size was too small or too big
              if ((ensSize < MIN_ENS_SIZE) || ensSize > MAX_ENS_SIZE)
              {
                // Go back into Id mode & start Id at the next character
                DataStream.Position += SizeGuess - 5;
                SizeGuess = 1;
                state = DecodeState.Id;
                continue;
              }

              checkSize = ensSize - 4; // subtract the ID & Size & Add the checksum
              state = DecodeState.Data;

              continue;

            // Verify the checksum.
            case DecodeState.Data:
              // Check if we have enough data for a good ensemble
              if (DataStream.Position + checkSize > DataStream.Length)
              {
                // Go back into Id mode & start Id at the next character
                SizeGuess = 1;
                DataStream.Position -= 5;
                state = DecodeState.Id;
                continue;
              }

              // Read the data
              DataStream.Read(_tempBuffer, 4, checkSize);

              ushort cs = BitConverter.ToUInt16(_tempBuffer, ensSize - 2);

              // Check for correct checksum
              if (Checksum.GetChecksum(_tempBuffer, ensSize - 2) == cs)
              {
                // Found an ensemble
                SizeGuess = ensSize;

                // Copy ensemble into an ensemble
                byte[] ens = new byte[ensSize];
                Buffer.BlockCopy(_tempBuffer, 0, ens, 0, ensSize);

                return new Ensemble(ens);
              }

              // Go back into Id mode & start Id at the next character
              DataStream.Position -= ensSize;
              SizeGuess = 1;
              checkSize = 2;
              state = DecodeState.Id;
              continue;
          }
        }
      }
      catch (ObjectDisposedException) { }

      // No more data
      return null;
    }

    /// <summary>
    /// Get the first ensemble
    /// </summary>
    /// <returns>First ensemble or null if none found</returns>
    public Ensemble First()
    {
      try
      {
        if (!DataStream.CanSeek) return null;

        // Move to the beginning of the file
        DataStream.Seek(0, SeekOrigin.Begin);
        return Next();
      }
      catch (Exception) { }
      return null;
    }

    /// <summary>
    /// Get the middle ensemble
    /// </summary>
    /// <returns>Ensemble found after the middle of the stream or null if none found</returns>
    public Ensemble Middle()
    {
      try
      {
        if (!DataStream.CanSeek) return null;

        long middle = DataStream.Length / 2;  // Get the middle of the file

        // Move to the middle of the file
        DataStream.Seek(middle, SeekOrigin.Begin);
        return Next();
      }
      catch (Exception) { }
      return null;
    }

    /// <summary>
    /// Get the last ensemble
    /// </summary>
    /// <returns>Last ensemble or null if none found</returns>
    public Ensemble Last()
    {
      try
      {
        if (!DataStream.CanSeek) return null;

        // Move to the EOF
        DataStream.Seek(0, SeekOrigin.End);
        SizeGuess = 1;

        // Read the previous back from the end of the file
        return Previous();
      }
      catch (ObjectDisposedException) { }
      return null;
    }

    /// <summary>
    /// Reset the array holding the data
    /// </summary>
    public void Reset()
    {
      _dataHolderSize = 0;
    }

    /// <summary>
    /// Set the position of the data stream to the
    /// start of the data stream
    /// </summary>
    public void Rewind()
    {
      try
      {
        if (!DataStream.CanSeek) return;
        DataStream.Seek(0, SeekOrigin.Begin);
        _dataHolderSize = 0;
      }
      catch (Exception) { return; }
    }

    /// <summary>
    /// Start a thread to decode and raise an event when
    /// an ensemble is found.
    /// </summary>
    public void Start()
    {
      _keepRunning = true;
      _worker = new Thread(BaseDecoderThread) { Name = "BaseDecoder Thread" };
      _worker.Start();
    }

    /// <summary>
    /// Stop decoding the ensembles.
    /// </summary>
    public void Stop()
    {
      try
      {
        _keepRunning = false;
        if (_worker != null)
        {
          _worker.Abort();
          _worker = null;
        }
        if (_timer != null)
        {
          _timer.Stop();
          _timer = null;
        }
      }
      catch (ThreadStateException) { }
      catch (System.Security.SecurityException) { }
    }

    /// <summary>
    /// Initialize the decoder
    /// Build holder for tempory data
    /// Build a search list to search for device ids
    /// </summary>
    private void Initialize()
    {
      _tempBuffer = new byte[MAX_ENS_SIZE];
      _dataHolder = new byte[MAX_BYTES_TO_READ];
      _dataHolderSize = 0;

      // Create the device list to search.
      SearchList = new List<ushort>() { 0x7F7F, 125, 381 };
    }

    /// <summary>
    /// This function gets the next ensemble and raises an event
    /// when in ensemble is found.
    /// </summary>
    private void BaseDecoderThread()
    {
      _readyForNext = true;
      while (_keepRunning)
      {
        try
        {
          if (_readyForNext)
          {
            Ensemble ens = Next();
            if (OnGotEnsemble != null)
            {
              _readyForNext = false;
              OnGotEnsemble(this, new GotEnsembleEventArgs(ens));
            }

            // Done: Get out.
            if (ens == null)
            {
              Stop();
            }
          }
        }
        catch (ThreadAbortException)
        {
          Thread.ResetAbort();
          break;
        }
      }
    }
  }
}
