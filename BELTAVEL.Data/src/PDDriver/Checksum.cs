namespace BELTAVEL.Data.PDDriver
{
  /// <summary>
  /// Calculate checksum
  /// </summary>
  public static class Checksum
  {

    /// <summary>
    /// Calculate checksum
    /// </summary>
    /// <param name="data">Data to checksum</param>
    /// <param name="count">Amount to checksum</param>
    /// <param name="offset">Start of the data buffer</param>
    /// <returns>Sum of the bytes</returns>
    public static ushort GetChecksum(byte[] data, int count, int offset = 0)
    {

      ushort cs = 0;

      if (data != null)
      {
        for (int i = 0; i < count; i++)
        {
          int pos = i + offset;
          if (pos < data.Length)
          {
            cs = (ushort)(cs + data[pos]);
          }
        }
      }
      return cs;
    }
  }
}
