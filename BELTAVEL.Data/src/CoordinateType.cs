/*
 * Four coordinate frames, numbered 0 to 3 from Beam to Earth.
 */
namespace BELTAVEL.Data
{
   public enum CoordinateType
   {
      Beam,
      Instrument,
      Ship,
      Earth
   }
}
