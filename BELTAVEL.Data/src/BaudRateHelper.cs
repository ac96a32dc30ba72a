/*
 * Maps between BaudRateType members and the integer baud rates they name, in both directions,
 * using two static switch lookups that share no state. The two directions handle unmatched input
 * differently, so converting there and back does not always return the starting value.
 */
namespace BELTAVEL.Data
{
    public class BaudRateHelper
    {
        /// <summary>
        /// Returns the bit rate for each of the eight listed members. Any other value, such as an
        /// integer cast to the enum, yields 0.
        /// </summary>
        public static int BaudRateTypeToValue(BaudRateType value)
        {
            switch (value)
            {
                case BaudRateType.BAUD_1200:
                    return 1200;
                case BaudRateType.BAUD_2400:
                    return 2400;
                case BaudRateType.BAUD_4800:
                    return 4800;
                case BaudRateType.BAUD_9600:
                    return 9600;
                case BaudRateType.BAUD_19200:
                    return 19200; 
                case BaudRateType.BAUD_38400:
                    return 38400; 
                case BaudRateType.BAUD_57600:
                    return 57600;
                case BaudRateType.BAUD_115200:
                    return 115200;
                default:
                    return 0;
            }           
        }

        /// <summary>
        /// Only these exact rates are recognised; for example, 9600 gives BAUD_9600.
        /// </summary>
        public static BaudRateType BaudRateToType(int value)
        {
            switch (value)
            {
                case 1200:
                    return BaudRateType.BAUD_1200;
                case 2400:
                    return BaudRateType.BAUD_2400;
                case 4800:
                    return BaudRateType.BAUD_4800;
                case 9600:
                    return BaudRateType.BAUD_9600;
                case 19200:
                    return BaudRateType.BAUD_19200;
                case 38400:
                    return BaudRateType.BAUD_38400;
                case 57600:
                    return BaudRateType.BAUD_57600;
                case 115200:
                    return BaudRateType.BAUD_115200;
                // Any other integer, such as 9601, 0, or the 0 returned above for an unmatched
                // member, falls back to BAUD_115200 instead of failing.
                default:
                    return BaudRateType.BAUD_115200;
            }           
        }
    }
}
