using System;

namespace BELTAVEL.Data.PDDriver
{
  /// <summary>
  /// Base class for ensemble
  /// </summary>
  public class Ensemble
  {
    private byte[] _ensembleData;

    /// <summary>
    /// Constructor for an existing ensemble
    /// </summary>
    /// <param name="data">Raw data of the ensemble</param>
    public Ensemble(byte[] data)
    {
      _ensembleData = data;
      IsProcessed = false;
    }

    /// <summary>
    /// Destructor for Ensemble
    /// </summary>
    ~Ensemble()
    {
      _ensembleData = null;
      HeaderData = null;
    }

    /// <summary>
    /// Get the ensemble ID
    /// </summary>
    public ushort Id
    {
      get { if (_ensembleData == null) return 0; return BitConverter.ToUInt16(_ensembleData, 0); }
    }

    /// <summary>
    /// Get the size of data array
    /// </summary>
    public int Length
    {
      get { return _ensembleData.Length; }
    }

    /// <summary>
    /// Header data info for ensemble data
    /// </summary>
    public Header HeaderData { get; set; }

    /// <summary>
    /// Header ID
    /// </summary>
    protected byte HeaderId { get; set; }

    /// <summary>
    /// Flag indicating if the ensemble has a security word
    /// </summary>
    protected bool HasSecurityWord { get; set; }

    /// <summary>
    /// Flag indicating if the ensemble has been processed
    /// </summary>
    public bool IsProcessed { get; set; }

    /// <summary>
    /// Get the data array for the ENTIRE ensemble
    /// </summary>
    /// <returns>Ensemble data array</returns>
    public byte[] EnsembleDataArray()
    {
      return _ensembleData;
    }

    /// <summary>
    /// Set the entire structured data array for the ensemble
    /// </summary>
    /// <param name="data">Data to be set</param>
    public void SetEnsembleDataArray(byte[] data)
    {
      _ensembleData = data;
    }

    /// <summary>
    /// Create a new ensemble
    /// </summary>
    /// <param name="id">ID for the ensemble</param>
    /// <param name="size">Size of ensemble</param>
    /// <param name="HeaderSize">Size of the header</param>
    /// <param name="hasSecurityWord">True = ensemble has a security word | False = no security word</param>
    public void CreateNew(ushort id, int size, int HeaderSize, bool hasSecurityWord)
    {

      HasSecurityWord = hasSecurityWord;

      _ensembleData = new byte[size];

      HeaderData = new Header(_ensembleData, HeaderSize);

      HeaderData.Id = id;
      HeaderData.DataTypes = 0;

      // Set the size of the ensemble - 2 for the checksum
      HeaderData.ChecksumOffset = (ushort)(size - 2);

      RecalculateChecksum();
    }

    /// <summary>
    /// Get the ID for the data at the index of the array
    /// </summary>
    /// <param name="index">Location in the array</param>
    /// <returns>ID or if not found 0xFFFF</returns>
    public ushort DataId(int index)
    {
      // Index larger than the data
      if (index >= HeaderData.DataTypes) return ushort.MaxValue;

      // Location of ID bytes
      return (BitConverter.ToUInt16(_ensembleData, HeaderData.Offset(index)));
    }

    /// <summary>
    /// Get the size of the data in bytes
    /// </summary>
    /// <param name="index">Position in the array of the first data byte</param>
    /// <returns>Length of the data in bytes</returns>
    public int DataSize(int index)
    {
      // Index larger than the data
      if (index >= HeaderData.DataTypes) return 0;

      int size;                            // Size of the data in bytes
      int start = HeaderData.Offset(index);  // Start offset of the data

      // If the index is the last ensemble in the structured data
      if ((index == HeaderData.DataTypes - 1))
      {
        int cs = 0;
        if (HasSecurityWord) cs = 2;

        // Size is the difference between the checksum and start
        size = HeaderData.ChecksumOffset - start - cs;
      }
      else
      {
        // Size is the difference between the next start offset and start
        size = HeaderData.Offset(index + 1) - HeaderData.Offset(index);
      }
      return size;
    }

    /// <summary>
    /// Recalculate the ensemble checksum
    /// </summary>
    public void RecalculateChecksum()
    {
      Buffer.BlockCopy(BitConverter.GetBytes(Checksum.GetChecksum(_ensembleData, _ensembleData.Length - 2)), 0, _ensembleData, _ensembleData.Length - 2, 2);
    }

    /// <summary>
    /// Add new data to the ensemble
    /// </summary>
    /// <param name="newData">Data to add to the ensemble</param>
    public void Add(byte[] newData)
    {
      // The new data array size 2 for checksum, and defined size.
      byte[] newEns = new byte[_ensembleData.Length + 2 + newData.Length];

      int dataCnt = HeaderData.DataTypes; // Number of dynamic data types
      ushort[] offsets = new ushort[dataCnt + 1]; // Buffer to store old offsets

      // NOTE ON USING OFFSETS - When calling SetOffset, the space is not shifted
      // in the ensemble.  This causes a mismatch in expected offsets.  For example,
      // if 6 offsets and no data are added, than the first offset will be 6+12 (18) instead of
      // 6 because no space has been added to the ensemble yet.

      // Create the offset buffer with the new size (sequence is important). 
      for (int i = 0; i < dataCnt; i++)
        offsets[i] = (ushort)(HeaderData.Offset(i) + 2);

      // Create the last entry.
      int cs = 0;
      if (HasSecurityWord) cs = 2;
      offsets[dataCnt] = (ushort)(HeaderData.ChecksumOffset - cs + 2);

      // Set the new values for offsets and checksum.
      HeaderData.ChecksumOffset = (ushort)(_ensembleData.Length + newData.Length);
      HeaderData.DataTypes = (byte)(dataCnt + 1);

      // Copy the Header, the check sum, and the id and size to the new array.
      Buffer.BlockCopy(_ensembleData, 0, newEns, 0, dataCnt == 0 ? 6 : HeaderData.Offset(0));

      // Copy the new offsets to the array.
      for (int i = 0; i <= dataCnt; i++)
      {
        ushort data = (offsets[i]);
        Buffer.BlockCopy(BitConverter.GetBytes(data), 0, newEns, 6 + (i * 2), 2);
      }

      // Copy the old data to the array.
      for (int i = 0; i < dataCnt; i++)
      {
        int size = (offsets[i + 1]) - (offsets[i]);
        Buffer.BlockCopy(_ensembleData, HeaderData.Offset(i), newEns, (offsets[i]), size);
      }

      // Copy the new data.
      ushort start = offsets[dataCnt];
      Buffer.BlockCopy(newData, 0, newEns, start, newData.Length);

      // Check if security word
      if (HasSecurityWord)
      {
        Buffer.BlockCopy(_ensembleData, _ensembleData.Length - 4, newEns, newEns.Length - 4, 2);
      }

      // Replace the new ensemble.
      _ensembleData = newEns;
      RecalculateChecksum();

      Decode(newEns);
    }

    /// <summary>
    /// Add new data in order. OFFSETS MUST BE IN ORDER.
    /// </summary>
    /// <param name="newData">Data to be added to the array</param>
    public void AddInOrder(byte[] newData)
    {
      // The new data array size 2 for checksum, and defined size.
      byte[] ens = new byte[_ensembleData.Length + 2 + newData.Length];

      int dataCnt = HeaderData.DataTypes; // Number of dynamic data types
      ushort[] offsets = new ushort[dataCnt + 1]; // Buffer to store old offsets

      ushort id = BitConverter.ToUInt16(newData, 0); // Get the id of the new data

      // Create the offset buffer with the new size (sequence is important). 
      for (int i = 0; i < dataCnt; i++)
        offsets[i] = BitConverter.ToUInt16(_ensembleData, HeaderData.Offset(i));

      // Create the last entry.
      offsets[dataCnt] = ushort.MaxValue;

      ushort newOffset = (ushort)(HeaderData.Offset(0) + 2); // Position of next added data in array
      int offsetLoc = 6; // Position of offset in array
      int arrayLoc = 0; // Current position in the data array
      bool idAdded = false; // Flag indicating data has been added to the array

      // Loop through all data sets. Insert the new data in the correct
      // order.
      for (int i = 0; i <= dataCnt; i++)
      {
        Buffer.BlockCopy(BitConverter.GetBytes(newOffset), 0, ens, offsetLoc, 2);
        offsetLoc += 2;

        // Check if the new ID < next data id and the new data has
        // not been added
        if (id < offsets[arrayLoc] && false == idAdded)
        {
          Buffer.BlockCopy(newData, 0, ens, newOffset, newData.Length);
          newOffset += (ushort)(newData.Length);
          idAdded = true;
        }
        else
        {
          int size = DataSize(arrayLoc); // Get the size of the data

          // Copy the data to the array
          Buffer.BlockCopy(_ensembleData, HeaderData.Offset(arrayLoc), ens, newOffset, size);
          newOffset += (ushort)(size);
          arrayLoc++;
        }
      }

      // Check if security word
      if (HasSecurityWord)
      {
        Buffer.BlockCopy(_ensembleData, _ensembleData.Length - 4, ens, ens.Length - 4, 2);
      }

      // Set New Header Information
      HeaderData.ChecksumOffset = (ushort)(_ensembleData.Length + newData.Length);
      HeaderData.DataTypes = (byte)(dataCnt + 1);
      Buffer.BlockCopy(_ensembleData, 0, ens, 0, 6);

      // Replace the new array
      _ensembleData = ens;
      RecalculateChecksum();

      Decode(ens);
    }

    /// <summary>
    /// Remove the data with the specified ID is the data exists
    /// </summary>
    /// <param name="id">ID of data to delete</param>
    public void Remove(ushort id)
    {
      int idIndex = -1;
      for (int i = 0; i < HeaderData.DataTypes; i++)
      {
        if (DataId(i) == id)
        {
          idIndex = i;
          break;
        }
      }

      if (idIndex < 0) return;

      // Amount needed for checksum
      int cs = 0;
      if (HasSecurityWord) cs = 2;
      int size = DataSize(idIndex);                          // Size of data to remove
      byte[] tempEns = new byte[_ensembleData.Length - 2 - size]; // New data after removing data
      int dataCnt = HeaderData.DataTypes;  // Number of data types
      ushort[] offsets = new ushort[dataCnt + 1]; // Array to store the offsets

      // Fill the offsets with the old values
      for (int i = 0; i < dataCnt; i++)
        offsets[i] = (ushort)(HeaderData.Offset(i));

      // Create the last entry
      offsets[dataCnt] = ((ushort)(HeaderData.ChecksumOffset - cs));

      // Move the offsets that are before the remove point up by 2 bytes
      // This will reposition them to the correct location in the data
      for (int i = 0; i < idIndex; i++)
      {
        HeaderData.ModifyOffset(i, (ushort)(offsets[i] - 2));
      }

      // Move the offsets that are after the remove point up by 2 byes and move
      // back by the size of the removed data
      for (int i = idIndex; i < dataCnt; i++)
      {
        HeaderData.ModifyOffset(i, (ushort)(offsets[i + 1] - size - 2));
      }

      // Set the new checksum offset
      HeaderData.ChecksumOffset = (ushort)(_ensembleData.Length - 2 - size - 2);
      // Change the number of data in the ensemble
      HeaderData.DataTypes = (byte)(dataCnt - 1);

      // Copy old header 
      Buffer.BlockCopy(_ensembleData, 0, tempEns, 0, HeaderData.Offset(0));

      // Copy the data that is before and after the removed data
      int temp = 0;

      for (int i = 0; i < dataCnt; i++)
      {
        // Make sure to exclude the data
        if (i != idIndex)
        {
          int len = (offsets[i + 1]) - (offsets[i]);
          Buffer.BlockCopy(_ensembleData, offsets[i], tempEns, HeaderData.Offset(temp), len);
          temp++;
        }
      }

      // Check if security word
      if (HasSecurityWord)
      {
        Buffer.BlockCopy(_ensembleData, _ensembleData.Length - 4, tempEns, tempEns.Length - 4, 2);
      }

      _ensembleData = tempEns; // Set the new array
      RecalculateChecksum();

      Decode(tempEns);
    }

    /// <summary>
    /// Decode the ensemble data
    /// </summary>
    /// <param name="data">Data to decoder</param>
    protected virtual void Decode(byte[] data)
    {
      // Create the Base header
      ushort id = BitConverter.ToUInt16(data, 6);

      // Create the header
      HeaderData = new Header(_ensembleData, id);

    }

    /// <summary>
    /// Create the header data
    /// </summary>
    /// <param name="size">Size of header array</param>
    protected void CreateHeader(int size)
    {
      // Create the header 
      HeaderData = new Header(_ensembleData, size);
    }
  }
}
