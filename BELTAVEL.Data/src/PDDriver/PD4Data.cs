using System;
using BELTAVEL.Data.DataTypes;

namespace BELTAVEL.Data.PDDriver
{
  /// <summary>
  /// PD4 portion of the structured data file
  /// </summary>
  public partial class PD4Data
  {

    // Header
    /// <summary>
    /// Byte array of the structured data
    /// </summary>
    protected byte[] _data;
    /// <summary>
    /// Offset in the byte array to the start of the PD4 data
    /// </summary>
    protected int _offset;
    private readonly int _size; // Size of data block
    private int _index; // Index to the position in the data array

    private readonly int _frequency;        // FrequencyType

    /// <summary>
    /// Constructor for PD4 data in the structured data array
    /// </summary>
    /// <param name="data">Array containing the structured data</param>
    /// <param name="offset">Location in the array for the PD4 data</param>
    /// <param name="size">Amount of data in the PD4 data block</param>
    public PD4Data(byte[] data, int offset, int size)
    {
      _data = data;
      _size = size;
      _offset = offset;
      _index = _offset;

      switch ((FrequencyType)(_data[_index] & 0x07))
      {
        case FrequencyType.Freq150Khz:
          _frequency = 153600;
          break;
        case FrequencyType.Freq300Khz:
          _frequency = 307200;
          break;
        case FrequencyType.Freq600Khz:
          _frequency = 614400;
          break;
        case FrequencyType.Freq1200Khz:
          _frequency = 1228800;
          break;
        default:
          _frequency = -1; // Set to an invalid number
          break;
      }
    }

    /// <summary>
    /// Amount of data in the PD4 data block
    /// </summary>
    public int Size
    {
      get { return _size; }
    }

    /// <summary>
    /// Get the PD4 system configuration
    /// </summary>
    public int SystemConfig
    {
      get { return _data[4]; }
    }

    /// <summary>
    /// Get the PD4 bottom status
    /// </summary>
    public int BottomStatus
    {
      get { return _data[21]; }
    }

    /// <summary>
    /// Get the PD4 RefLayerStart
    /// </summary>
    public double RefLayerStart
    {
      get
      {
        _index = 30; // Beginning of Reference Layer Average
        return Units.FromDeci((double)BitConverter.ToInt16(_data, _index));
      }
    }

    /// <summary>
    /// Get the PD4 RefLayerEnd
    /// </summary>
    public double RefLayerEnd
    {
      get
      {
        _index = 32; // End of Reference Layer Average
        return Units.FromDeci((double)BitConverter.ToInt16(_data, _index));
      }
    }

    /// <summary>
    /// Get the PD4 RefLayerStatus
    /// </summary>
    public int RefLayerStatus
    {
      get { return _data[34]; }
    }

    /// <summary>
    /// Get the PD4 hours
    /// </summary>
    public int Hours
    {
      get { return _data[35]; }
    }

    /// <summary>
    /// Get the PD4 minutes
    /// </summary>
    public int Minutes
    {
      get { return _data[36]; }
    }

    /// <summary>
    /// Get the PD4 seconds
    /// </summary>
    public int Seconds
    {
      get { return _data[37]; }
    }

    /// <summary>
    /// Get the PD4 milliseconds
    /// </summary>
    public int Milliseconds
    {
      get { return _data[38] * 10; }
    }

    /// <summary>
    /// Get the PD4 built in test results
    /// </summary>
    public int BITResults
    {
      get { return (BitConverter.ToInt16(_data, 39)); }
    }

    /// <summary>
    /// Get the PD4 speed of sound
    /// </summary>
    public int SpeedOfSound
    {
      get { return (BitConverter.ToInt16(_data, 41)); }
    }

    /// <summary>
    /// Get or set the PD4 temperature
    /// </summary>
    public double Temperature
    {
      get
      {
        short i = BitConverter.ToInt16(_data, 43);
        return Units.FromCenti(i);
      }
      set
      {
        short i = (short)Units.ToCentiRound(value);
        byte[] temp = BitConverter.GetBytes(i);
        Buffer.BlockCopy(temp, 0, _data, 43, 2);
      }
    }

    /// <summary>
    /// Get the PD4 frequency
    /// </summary>
    public int Frequency
    {
      get { return _frequency; }
    }

  }
}
