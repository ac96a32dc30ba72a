/*
 * State of a port as raised through BasePort.StatusChanged. Closed is the initial state.
 */
namespace BELTAVEL.Communications
{
    public enum PortStatus
    {
        Closed = 0,
        Open
    }
}
