/*
 * Where an instrument sends its UDP data output: the destination address, the UDP port and
 * whether it sends to one peer or broadcasts (with the broadcast address found automatically or
 * set by hand).
 */
namespace BELTAVEL.Communications
{
    public enum BroadcastType
    {
        PeerToPeer = 0,
        BroadcastAuto,
        BroadcastManual
    }

    public class UdpOutputParams
    {
        public BroadcastType Broadcast { get; set; }

        public string DestinationIp { get; set; }

        public int Port { get; set; }
    }
}
