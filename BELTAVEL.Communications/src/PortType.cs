/*
 * Kind of connection a port uses. BELTAVEL_None is the value of a port whose type is not yet known,
 * such as a port still to be built from a recent-port string.
 */
namespace BELTAVEL.Communications
{
    public enum PortType
    {
        BELTAVEL_None = 0,
        BELTAVEL_Serial,
        BELTAVEL_Ethernet
    }
}
