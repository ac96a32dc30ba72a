using System;
namespace BELTAVEL.Data.PDDriver
{
  /// <summary>
  /// Header data for the ensemble
  /// </summary>
  public class Header
  {
    /// <summary>
    /// Constant for offfsets 
    /// </summary>
    public const int TO_OFFSETS = 6;

    // Structured Data
    private byte[] _data;

    private int _size;

    /// <summary>
    /// Constructor for a new header
    /// </summary>
    /// <param name="data">Raw data for the header and ensemble</param>
    /// <param name="size">Size of the header</param>
    public Header(byte[] data, int size)
    {
      _data = data;
      _size = size;
    }

    /// <summary>
    /// Destructor for header
    /// </summary>
    ~Header()
    {
      _data = null;
      _size = 0;
    }

    /// <summary>
    /// Get the size of the header
    /// </summary>
    public int Size
    {
      get { return _size; }
    }

    /// <summary>
    /// Get the ID for the structured data
    /// </summary>
    public ushort Id
    {
      get { return BitConverter.ToUInt16(_data, 0); }
      set { Buffer.BlockCopy(BitConverter.GetBytes(value), 0, _data, 0, 2); }
    }

    /// <summary>
    /// Get the checksum offset for the header
    /// </summary>
    public ushort ChecksumOffset
    {
      get { int index = 2; return BitConverter.ToUInt16(_data, index); }
      set { Buffer.BlockCopy(BitConverter.GetBytes(value), 0, _data, 2, 2); }
    }

    /// <summary>
    /// Get the spare for the structured data / header
    /// </summary>
    public byte Spare
    {
      get { if (_size <= 4) return 0; return _data[4]; }
      set { if (_size > 4) _data[4] = value; }
    }

    /// <summary>
    ///  Get the number of data types in the structured data / header
    /// </summary>
    public byte DataTypes
    {
      get { if (_size <= 5) return 0; return _data[5]; }
      set { if (_size > 5) _data[5] = value; }
    }

    /// <summary>
    /// Get the data offset in the structured data / header
    /// </summary>
    /// <param name="index">Offsets index to read</param>
    /// <returns>Offset of the data or 0 if outside the header</returns>
    public ushort Offset(int index)
    {
      int i = 6 + ((ushort)index * 2);
      if (_size <= i) return 0;
      return BitConverter.ToUInt16(_data, i);
    }

    /// <summary>
    /// Modify the data / header offset at the index to the new offset
    /// </summary>
    /// <param name="index">Offsets index to change</param>
    /// <param name="offset">New offset value</param>
    public void ModifyOffset(int index, ushort offset)
    {
      Buffer.BlockCopy(BitConverter.GetBytes(offset), 0, _data, (6) + ((ushort)index * 2), 2);
    }
  }
}
