using System;

namespace BELTAVEL.Data.PDDriver
{
  /// <summary>
  /// PD5 class
  /// </summary>
  public class PD5Ensemble : Ensemble
  {

    private const int PD5_ENS_SIZE = 88;

    /// <summary>
    /// PD5 Constructor
    /// Create a new PD5 if data is null
    /// If data is not null then set the array data containing
    /// the data structure and decode the data
    /// </summary>
    /// <param name="data">Byte array of the structured data or NULL</param>
    public PD5Ensemble(byte[] data)
      : base(data)
    {
      if (data == null || data.Length == 0)
      {
        // Create an empty PD5
        CreateNew(381, PD5_ENS_SIZE, 4, false); // 381 is the id for PD5.
        return;
      }
      else
      {
        // Decode the data
        SetEnsembleDataArray(data);
        HasSecurityWord = false;
        Decode(data);
      }
    }

    /// <summary>
    /// PD5 data
    /// </summary>
    public PD5Data PD5Data { get; set; }

    /// <summary>
    /// Create the PD5 ensemble
    /// Start by decoding the header.
    /// Then decode the PD5Data.
    /// </summary>
    /// <param name="data">Byte array of the structured data</param>
    protected override void Decode(byte[] data)
    {
      HeaderData = null;
      PD5Data = null;
      if (data == null) return;

      int headersize = 4;

      CreateHeader(headersize);

      // Create the PD5 data portion.
      int size = HeaderData.ChecksumOffset - headersize;
      PD5Data = new PD5Data(data, headersize, size);
    }

  }
}
