/*
 * Verdict of a compass calibration record; the member name is shown as the result text and
 * written to the saved results.
 */
namespace GalviTix.PNIPrimeCompass
{
  public enum CalibrationStatus
  {
    Unknown,
    Passed,
    Marginal,
    Failed,
    FactoryDefaults
  }
}
