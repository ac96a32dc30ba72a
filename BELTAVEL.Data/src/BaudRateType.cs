/*
 * Eight serial speeds listed fastest first, so BAUD_115200 is value 0.
 */
namespace BELTAVEL.Data
{
   public enum BaudRateType
   {
      BAUD_115200,
      BAUD_57600,
      BAUD_38400,
      BAUD_19200,
      BAUD_9600,
      BAUD_4800,
      BAUD_2400,
      BAUD_1200,
   }
}
