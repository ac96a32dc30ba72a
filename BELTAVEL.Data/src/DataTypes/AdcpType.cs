namespace BELTAVEL.Data.DataTypes
{
   //Do not remove these values.
   //Values must match ADCP specific values.
   public enum AdcpType
   {
      Unknown = -1,
      SentinelV = 0,
      Broadband = 1,
      Workhorse = 2,
      RioGrande = 3,
      RiverRay = 4,
      Dvs = 5,
      Navigator = 6,
      OceanSurveyor = 7,
      Explorer = 8,
      StreamPro = 9,
      ChannelMaster = 10,
      RiverPro = 11,
      RioPro = 12,
      SentinelVRT = 13,
      Pathfinder = 14,
      Pinnacle = 15,
      Pioneer = 16,
      Tasman = 17,
      DVL = 18,
      CoastalProfile = 19,
      WorkhorseBootloader = 20,
      NGSPBootloader = 21,

      // Types of other instruments and programs
      Aquadopp = 22,
      AquadoppTradeShow = 23,
      AwacOld = 24,
      DSP = 25,
      HADCP = 26,
      Explorer_HADCP = 27,
      Explorer_LADCP = 28,
      Wavesmon = 29,
      WINRIVER = 30,
      AdcpRiverRayPC = 31
   }
}
