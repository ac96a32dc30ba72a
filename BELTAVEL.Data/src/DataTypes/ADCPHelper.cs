/*
 * Static lookups from instrument data to ADCP descriptors: GetAdcpType maps a firmware number to
 * an AdcpType through a fixed two-column table, and GetVGroup maps a frequency in hertz to a group
 * string.
 */
using System;

namespace BELTAVEL.Data.DataTypes
{
  /// <summary>
  /// ADCP static helper class.
  /// </summary>
  public class AdcpHelper
  {

    // Firmware to ADCP name mapping.
    private static readonly int[,] _models =
     {
            { 4, 1 },
            { 5, 1 },
            { 8, 2 },
            { 9, 6 },
            { 10, 3 },
            { 11, 2 },
            { 14, 7 },
            { 16, 2 },
            { 19, 6 },
            { 23, 7 },
            { 28, 10 },
            { 31, 9 },
            { 34, 8 },
            { 37, 6 },
            { 41, 5 },
            { 43, 2 },
            { 44, 4 },
            { 47, 0 }, 
            { 50, 2 },
            { 51, 2 },
            { 52, 2 },
            { 53, 6 },
            { 55, 5 },
            { 56, 11 },
            { 57, 16 },
            { 61, 15 },
            { 66, 13 },
            { 67, 14 },
            { 74, 17 },
            { 83, 18 },
            { 84, 19 }
        };


    // Determines the ADCP type from the firmware.
    public static AdcpType GetAdcpType( int firmware, int beams = 5 )
    {
      // This is a linear scan. Firmware numbers in the table are unique, so the first match is the
      // only match.
      for ( int i = 0; i < _models.GetLength( 0 ); ++i )
      {
        if ( firmware == _models[ i, 0 ] )
        {
          AdcpType type = (AdcpType)_models[ i, 1 ];
          // Only a caller passing beams = 4 turns RiverPro into RioPro; the default of 5 keeps the
          // table value.
          if ( type == AdcpType.RiverPro && beams == 4 )
            type = AdcpType.RioPro;
          return type;
        }
      }
      // No model is assigned to this firmware version.
      return AdcpType.Unknown;
    }

    public static string GetVGroup( double frequency )
    {
      string group = string.Empty;
      // Divides the frequency by 100000 and floors it, so 307200 gives 3 and the group "100". Any
      // result other than 3, 4 or 9 returns the empty string.
      switch ( (int)Math.Floor( frequency / 100000 ) )
      {
        case 3: // 300 kHz
          group = "100";
          break;
        case 4:
          group = "50";
          break;
        case 9:
          group = "20";
          break;
      }
      return group;
    }
  }  
}
