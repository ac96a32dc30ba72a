/*
 * Sets up the base binary decoder to search for the single sync word 0x7f7f with a security word,
 * and wraps each ensemble it returns in a PD0Ensemble built from that ensemble's data array. The
 * navigation methods hide the base ones with new rather than overriding them, so a call through a
 * PDBinaryDecoder reference still returns the base Ensemble. A null from the base is passed
 * through as null.
 */
using System;
using System.IO;

namespace BELTAVEL.Data.PDDriver 
{
  public class PD0Decoder : PDBinaryDecoder
  {
    private const int MAX_BYTES_UNSUCCESSREAD_ALLOWED = 200000;

    public PD0Decoder()
    {
      SearchList.Clear();
      SearchList.Add((UInt16)0x7f7f);
      HasSecurityWord = true;
    }

    public PD0Decoder(Stream stream):base(stream)
    {
      SearchList.Clear();
      SearchList.Add((UInt16)0x7f7f);
      HasSecurityWord = true;
      // Only the stream constructor raises the unsuccessful-read limit to 200000; the
      // parameterless one keeps the base setting.
      MaxUnsucccessReads = MAX_BYTES_UNSUCCESSREAD_ALLOWED; 
    }

    public new PD0Ensemble First()
    {
      Ensemble ensemble = base.First();
      if (ensemble != null)
        return new PD0Ensemble(ensemble.EnsembleDataArray());
      else
        return null;
    }

    public new PD0Ensemble Last()
    {
      Ensemble ensemble = base.Last();
      if (ensemble != null)
        return new PD0Ensemble(ensemble.EnsembleDataArray());
      else
        return null;
    }

    public new PD0Ensemble Middle()
    {
      Ensemble ensemble = base.Middle();
      if (ensemble != null)
        return new PD0Ensemble(ensemble.EnsembleDataArray());
      else
        return null;
    }

    public new PD0Ensemble Next()
    {
      Ensemble ensemble = base.Next();
      if (ensemble != null)
        return new PD0Ensemble(ensemble.EnsembleDataArray());
      else
        return null;
    }

    public new PD0Ensemble Previous()
    {
      Ensemble ensemble = base.Previous();
      if (ensemble != null)
        return new PD0Ensemble(ensemble.EnsembleDataArray());
      else
        return null;
    }
  }
}
