/*
 * Describes one ADCP model: its identity, nominal and exact frequency, and coefficient and
 * exponent pairs for bottom-track and profile range, with separate NB rig and ship sets. It also
 * holds beam geometry and the Limits for user-settable ranges. Whether a vertical beam exists and
 * the beam angle in radians are computed from the stored values on each read. Serial number,
 * firmware version and feature flags are kept apart from the model description and stay empty
 * until an instrument report fills them.
 */
using System;
using System.Collections.Generic;

namespace BELTAVEL.Data.DataTypes
{
  public class Adcp
  {
    /// <summary>
    /// Values are grouped by family and numbered consecutively. The constructor does not set Id, so
    /// a new Adcp starts at the 0 member, SentinelV20_5Beam, not ADCP_Unknown.
    /// </summary>
    public enum SystemId
    { 
      //Sentinel
      SentinelV20_5Beam = 0,
      SentinelV50_5Beam = 1,
      SentinelV100_5Beam = 2,
      SentinelV20_4Beam = 3,
      SentinelV50_4Beam = 4,
      SentinelV100_4Beam = 5,

      //ChannelMaster
      ChannelMaster_1200 = 6,
      ChannelMaster_600 = 7,
      ChannelMaster_300 = 8,
      
      //Pinnacle
      Pinnacle_SC = 9,
      Pinnacle_DR = 10,

      //WorkhorseEx
      Workhorse_1200 = 11,
      Workhorse_600 = 12,
      Workhorse_300 = 13,

      //CoastalProfile
      CoastalProfile_1200 = 14,
      CoastalProfile_600 = 15,
      CoastalProfile_300 = 16,

      //Unknown
      ADCP_Unknown = 17
    }

    /// <summary>
    /// Only the serial number, firmware and Features are initialised here. Features stays null
    /// rather than an empty dictionary, and every Limits property also stays null.
    /// </summary>
    public Adcp()
    {
      SerialNumber = 0;
      FirmwareVersion = string.Empty;
      Features = null;
    }

    public SystemId Id { get; set; }
    public string Name { get; set; }
    public string SubName { get; set; }
    public double Frequency { get; set; }
    public double ExactFrequency { get; set; }
    public double BtRangeCoefficient { get; set; }
    public double BtRangeExponent { get; set; }
    public double ProfileRangeCoefficient { get; set; }
    public double ProfileRangeExponent { get; set; }
    public double ProfileRangeBinCoefficient { get; set; }
    public double ProfileRangeBinExponent { get; set; }
    public double ProfileRangeCoefficientNB_Rig { get; set; }
    public double ProfileRangeExponentNB_Rig { get; set; }
    public double ProfileRangeBinCoefficientNB_Rig { get; set; }
    public double ProfileRangeBinExponentNB_Rig { get; set; }
    public double ProfileRangeCoefficientNB_Ship { get; set; }
    public double ProfileRangeExponentNB_Ship { get; set; }
    public double ProfileRangeBinCoefficientNB_Ship { get; set; }
    public double ProfileRangeBinExponentNB_Ship { get; set; }
    public double BtSampleSize { get; set; }
    public double MaximumBtRange { get; set; }
    public double NominalRange { get; set; }
    public int BeamCount { get; set; }
    public double BeamAngle { get; set; }
    public string ImageName { get; set; }
    public Limits CellSize { get; set; }
    public Limits CellSizeNB { get; set; }
    public Limits Blank { get; set; }
    public Limits Range { get; set; }
    public Limits AmbVelocity { get; set; }
    public Limits AdcpDepth { get; set; }
    public Limits PingInterval { get; set; }
    public Limits PingInterval2 { get; set; }
    public double NominalTransmitPower { get; set; }
    
    public bool HasVerticalBeam
    {
      get
      {
        // True for more than four beams, or when Name equals "ChannelMaster" exactly, with case
        // counting, whatever the beam count.
        return BeamCount > 4 || Name == "ChannelMaster";
      }
    }

    public double BeamAngleInRad
    {
      // Converted on every read, so it follows later changes to BeamAngle.
      get { return Units.DegToRad( BeamAngle ); }
    }

    //These properties are filled in once Instrument is reported;
    public uint SerialNumber { get; set; }
    public string FirmwareVersion { get; set; } // PD0 Firmware Version
    public Dictionary<string, bool> Features { get; set; }

    //Ping Interval value calcualted from Nominal range
    public double DefaultPingInterval { get; set; }
  }
}
