/*
 * Packet format identifiers, in which PD5 differs from PD4 by 0x100.
 */
namespace BELTAVEL.Data.PDDriver
{
    public enum IdType
    {
        PD4DataId = 0x7D,
        PD5DataId = 0x17D,
        PD0DataId = 0x7F7F,
        WavePacketId = 0x795F,
    }
}
