using System;
using System.Text;

namespace BELTAVEL.Data.PDDriver
{
  /// <summary>
  /// Class for holding Sentinel V Features Fixed Leader Subsystem serializable. 
  /// </summary>
  public class SentinelVFeaturesData
  {
    private const int SentinelVFeaturesDataSize = 4;
    private const int SentinelVFeaturesFeatureIdSize = 33;
    private const int SentinelVFeaturesMagicCodeSize = 41;
    private const int SentinelVFeaturesFeatureStatusSize = 12;
    private byte[] _data;
    private readonly int _offset;
    private readonly int _size;
    private int _index;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="data">byte array for decoding class header</param>
    /// <param name="offset">offset to class header in byte array</param>
    /// <param name="size">size of the Fixed Leader Subsystem Sentinel V Features</param>
    public SentinelVFeaturesData(byte[] data, int offset, int size)
    {
      _data = data;
      _size = size;
      _offset = offset;
      _index = _offset + SentinelVFeaturesDataSize; // Set our offset to the first data starting point
    }

    ~SentinelVFeaturesData()
    {
      _data = null;
    }

    #region Accessors
    /// <summary>
    /// Gets/Sets the number of feature structures. Must be between 0 and 16.
    /// </summary>
    public int FeatureCount
    {
      get
      {
        _index = _offset + 2;
        return _data[_index];
      }

      set
      {
        _index = _offset + 2;
        _data[_index] = (byte)value;
      }
    }

    /// <summary>
    /// Returns the serialized bytes of our data
    /// </summary>
    public byte[] Data
    {
      get
      {
        byte[] data = new byte[_size];
        Buffer.BlockCopy(_data, _offset, data, 0, _size);
        return data;
      }
    }

    #endregion

    #region Generators
    /// <summary>
    /// Create the SVF buffer used to append to the Fixed Leader Subsystem
    /// </summary>
    /// <param name="numFeatures">Number of features</param>
    /// <returns>Byte array of the SVF bytes</returns>
    public byte[] CreateDataBytes(int numFeatures)
    {
      // Create the data array for the SVF DataSet
      byte[] sVFdata = new byte[SentinelVFeaturesDataSize + (SentinelVFeaturesFeatureIdSize + SentinelVFeaturesFeatureStatusSize + SentinelVFeaturesMagicCodeSize) * numFeatures];
      Array.Clear(sVFdata, 0, sVFdata.Length);

      // Write the SVF ID (must be 0x7003)
      Buffer.BlockCopy(BitConverter.GetBytes((Int16)0x7003), 0, sVFdata, 0, 2);
      // Set the number of features
      Buffer.BlockCopy(BitConverter.GetBytes((Int16)(byte)numFeatures), 0, sVFdata, 2, 1);

      return sVFdata;
    }

    #endregion

    /// <summary>
    /// Gets the Feature ID for the specified feature number.
    /// </summary>
    /// <param name="featureNumber"></param>
    /// <returns></returns>
    public string GetFeatureId(int featureNumber)
    {
      byte[] data = new byte[SentinelVFeaturesFeatureIdSize];

      // Calc the index offset
      _index = _offset + SentinelVFeaturesDataSize + ((SentinelVFeaturesFeatureIdSize + SentinelVFeaturesMagicCodeSize + SentinelVFeaturesFeatureStatusSize) * (featureNumber - 1));

      Buffer.BlockCopy(_data, _index, data, 0, SentinelVFeaturesFeatureIdSize);
      return Encoding.ASCII.GetString(data);
    }

    /// <summary>
    /// Gets the Magic Code for the specified feature number.
    /// </summary>
    /// <param name="featureNumber"></param>
    /// <returns></returns>
    public string GetFeatureMagicCode(int featureNumber)
    {
      byte[] data = new byte[SentinelVFeaturesMagicCodeSize];

      // Calc the index offset
      _index = _offset + SentinelVFeaturesDataSize + ((SentinelVFeaturesFeatureIdSize + SentinelVFeaturesMagicCodeSize + SentinelVFeaturesFeatureStatusSize) * (featureNumber - 1)) + SentinelVFeaturesFeatureIdSize;

      Buffer.BlockCopy(_data, _index, data, 0, SentinelVFeaturesMagicCodeSize);
      return Encoding.ASCII.GetString(data);
    }

    /// <summary>
    /// Gets the status for the specified feature number.
    /// </summary>
    /// <param name="featureNumber"></param>
    /// <returns></returns>
    public string GetFeatureStatus(int featureNumber)
    {
      byte[] data = new byte[SentinelVFeaturesFeatureStatusSize];

      // Calc the index offset
      _index = _offset + SentinelVFeaturesDataSize + ((SentinelVFeaturesFeatureIdSize + SentinelVFeaturesMagicCodeSize + SentinelVFeaturesFeatureStatusSize) * (featureNumber - 1)) + SentinelVFeaturesFeatureIdSize + SentinelVFeaturesMagicCodeSize;

      Buffer.BlockCopy(_data, _index, data, 0, SentinelVFeaturesFeatureStatusSize);
      return Encoding.ASCII.GetString(data);
    }

    /// <summary>
    /// Sets the Feature ID for the specified feature number.
    /// </summary>
    /// <param name="featureNumber"></param>
    /// <param name="id"></param>
    public void SetFeatureId(int featureNumber, string id)
    {
      // Calc the index offset
      _index = _offset + SentinelVFeaturesDataSize + ((SentinelVFeaturesFeatureIdSize + SentinelVFeaturesMagicCodeSize + SentinelVFeaturesFeatureStatusSize) * (featureNumber - 1));

      byte[] data = Encoding.ASCII.GetBytes(id);
      Buffer.BlockCopy(data, 0, _data, _index, data.Length > SentinelVFeaturesFeatureIdSize ? SentinelVFeaturesFeatureIdSize : data.Length);
    }

    /// <summary>
    /// Sets the Magic Code for the specified feature number.
    /// </summary>
    /// <param name="featureNumber"></param>
    /// <param name="magicCode"></param>
    public void SetMagicCode(int featureNumber, string magicCode)
    {
      // Calc the index offset
      _index = _offset + SentinelVFeaturesDataSize + ((SentinelVFeaturesFeatureIdSize + SentinelVFeaturesMagicCodeSize + SentinelVFeaturesFeatureStatusSize) * (featureNumber - 1)) + SentinelVFeaturesFeatureIdSize;

      byte[] data = Encoding.ASCII.GetBytes(magicCode);
      Buffer.BlockCopy(data, 0, _data, _index, data.Length > SentinelVFeaturesMagicCodeSize ? SentinelVFeaturesMagicCodeSize : data.Length);
    }

    /// <summary>
    /// Sets the Status for the specified feature number.
    /// </summary>
    /// <param name="featureNumber"></param>
    /// <param name="status"></param>
    public void SetStatus(int featureNumber, string status)
    {
      // Calc the index offset
      _index = _offset + SentinelVFeaturesDataSize + ((SentinelVFeaturesFeatureIdSize + SentinelVFeaturesMagicCodeSize + SentinelVFeaturesFeatureStatusSize) * (featureNumber - 1)) + SentinelVFeaturesFeatureIdSize + SentinelVFeaturesMagicCodeSize;

      byte[] data = Encoding.ASCII.GetBytes(status);
      Buffer.BlockCopy(data, 0, _data, _index, data.Length > SentinelVFeaturesFeatureStatusSize ? SentinelVFeaturesFeatureStatusSize : data.Length);
    }

  }
}
