using System;
using BELTAVEL.Data.DataTypes;

namespace BELTAVEL.Data.PDDriver
{
  /// <summary>
  /// PD5 portion of the structured data file
  /// </summary>
  public class PD5Data : PD4Data
  {
    /// <summary>
    /// Constructor for PD5 data in the structured data array
    /// </summary>
    /// <param name="data">Array containing the structured data</param>
    /// <param name="offset">Location in the array for the PD5 data</param>
    /// <param name="size">Amount of data in the PD5 data block</param>
    public PD5Data(byte[] data, int offset, int size)
      : base(data, offset, size) { }

    /// <summary>
    /// Get the PD5 Salinity
    /// </summary>
    public int Salinity
    {
      get { if (_data.Length <= 45) return 0; return _data[45]; }
    }

    /// <summary>
    /// Get the PD5 Depth
    /// </summary>
    public double Depth
    {
      get { if (_data.Length <= 47) return 0; return Units.FromDeci((double)BitConverter.ToInt16(_data, 46)); }
    }

    /// <summary>
    /// Get the PD5 Pitch
    /// </summary>
    public double Pitch
    {
      get { if (_data.Length <= 49) return 0; return Units.FromCenti((double)BitConverter.ToInt16(_data, 48)); }
    }

    /// <summary>
    /// Get the PD5 Roll
    /// </summary>
    public double Roll
    {
      get { if (_data.Length <= 51) return 0; return Units.FromCenti((double)BitConverter.ToInt16(_data, 50)); }
    }

    /// <summary>
    /// Get the PD5 Heading
    /// </summary>
    public double Heading
    {
      get { if (_data.Length <= 53) return 0; return Units.FromCenti((double)BitConverter.ToInt16(_data, 52)); }
    }

    /// <summary>
    /// Get the PD5 BottomDMG
    /// </summary>
    /// <param name="distance">Array to store the bottom track distance made good</param>
    public void BottomDMG(double[] distance)
    {
      int index = 54;
      for (int i = 0; i < 4; i++)
      {
        distance[i] = Units.FromDeci(BitConverter.ToInt32(_data, index));
        index += 4;
      }
    }

    /// <summary>
    /// Get the PD5 RefLayerDMG
    /// </summary>
    /// <param name="distance">Array to store the reference layer distance made good</param>
    public void RefLayerDMG(double[] distance)
    {
      int index = 70; // Beginning of Reference Layer distance made good
      for (int i = 0; i < 4; i++)
      {
        distance[i] = Units.FromDeci(BitConverter.ToInt32(_data, index));
        index += 4;
      }
    }

  }
}
