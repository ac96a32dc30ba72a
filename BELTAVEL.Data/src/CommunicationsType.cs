/*
 * Two link choices: Serial is value 0 and Ethernet is value 1.
 */
namespace BELTAVEL.Data
{
   public enum CommunicationsType
   {
      Serial,
      Ethernet
   }
}
