/*
 * Three power choices: Alkaline, Lithium and DeckBox, numbered 0 to 2.
 */
namespace BELTAVEL.Data
{
   public enum PinnaclePowerSource
   {
      Alkaline,
      Lithium,
      DeckBox
   }
}
