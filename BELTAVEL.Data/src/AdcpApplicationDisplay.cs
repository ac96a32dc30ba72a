/*
 * Lists three display choices: up-mounted, down on buoy, down on vessel.
 */
namespace BELTAVEL.Data
{
   public enum AdcpApplicationDisplay
   {
      Display_Up_Mounted,
      Display_Down_Buoy,
      Display_Down_Vessel
   }  
}
