using System;
using BELTAVEL.Data.DataTypes;

namespace BELTAVEL.Data.PDDriver
{
  public partial class PD4Data
  {

    /// <summary>
    /// Get the PD4 BottomVelocity
    /// </summary>
    /// <param name="velocity">Array to store the bottom track velocity</param>
    public void BottomVelocity(double[] velocity)
    {
      _index = 5; // Beginning of the Bottom-Track Velocity
      for (int i = 0; i < 4; i++)
      {
        short us = BitConverter.ToInt16(_data, _index);

        if (us == short.MinValue)
        {
          velocity[i] = double.NaN;
        }
        else
        {
          velocity[i] = Units.FromMilli(us);
        }
        _index += 2;
      }
    }

    /// <summary>
    /// Get the PD4 Range
    /// </summary>
    /// <param name="distance">Array to store the bottom track Range</param>
    public void Range(double[] distance)
    {
      _index = 13;
      for (int i = 0; i < 4; i++)
      {
        distance[i] = Units.FromCenti(BitConverter.ToUInt16(_data, _index));
        _index += 2;
      }
    }

    /// <summary>
    /// Get the PD4 VesselVelocity
    /// </summary>
    /// <param name="velocity">Array to store the bottom track vessel velocity</param>
    public void VesselVelocity(double[] velocity)
    {
      _index = 22; // Beginning of the Bottom-Track Vessel Velocity

      for (int i = 0; i < 4; i++)
      {
        short us = BitConverter.ToInt16(_data, _index);

        if (us == short.MinValue)
        {
          velocity[i] = double.NaN;
        }
        else
        {
          velocity[i] = Units.FromMilli(us);
        }

        _index += 2;
      }
    }

  }
}
