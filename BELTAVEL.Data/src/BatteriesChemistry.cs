/*
 * Two battery chemistry choices, Alkaline and Lithium, numbered 0 and 1.
 */
namespace BELTAVEL.Data
{
   public enum BatteriesChemistry
   {
      Alkaline,
      Lithium
   }
}
