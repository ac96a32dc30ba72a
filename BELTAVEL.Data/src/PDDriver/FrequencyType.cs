using System;

namespace BELTAVEL.Data.PDDriver
{
    /// <summary>
    /// Frequency Option.
    /// </summary>
    [Flags]
    public enum FrequencyType
    {
        Freq75Khz = 0x0,
        Freq150Khz = 0x1,
        Freq300Khz = 0x2,
        Freq600Khz = 0x3,
        Freq1200Khz = 0x4,
        Freq2400Khz = 0x5,
        Freq38Khz = 0x6,
        Mask = 7,
        Freq44Khz = Freq38Khz,  //Pro Hydro ISM - 44Khz
    }
}
