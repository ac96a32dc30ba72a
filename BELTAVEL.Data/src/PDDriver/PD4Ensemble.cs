using System;

namespace BELTAVEL.Data.PDDriver
{
  /// <summary>
  /// PD4 class
  /// </summary>
  public class PD4Ensemble : Ensemble
  {
    private const int PD4_ENS_SIZE = 47;

    /// <summary>
    /// PD4 Constructor
    /// Create a new PD4 if data is null
    /// If data is not null then set the array data containing
    /// the data structure and decode the data
    /// </summary>
    /// <param name="data">Byte array of the structured data or NULL</param>
    public PD4Ensemble(byte[] data)
      : base(data)
    {
      if (data == null || data.Length == 0)
      {
        // Create an empty PD4
        CreateNew(125, PD4_ENS_SIZE, 4, false); // 125 is the id for PD4.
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
    /// PD4 data
    /// </summary>
    public PD4Data PD4Data { get; set; }

    /// <summary>
    /// Create the PD4 ensemble
    /// Start by decoding the header.
    /// Then decode the PD4Data.
    /// </summary>
    /// <param name="data">Byte array of the structured data</param>
    protected override void Decode(byte[] data)
    {
      HeaderData = null;
      PD4Data = null;
      if (data == null) return;

      int headersize = 4;
      CreateHeader(headersize);

      // Create the PD4 data portion.
      int size = HeaderData.ChecksumOffset - headersize;
      PD4Data = new PD4Data(data, headersize, size);
    }

  }
}
