/*
 * Holds the fixed key strings for a session's XML form, so writing and reading share one spelling.
 * Each value equals its field name except SettingsHash, whose value is "Hash".
 */
namespace BELTAVEL.AdvancedControls.Business
{
    public class SessionXmlStrings
    {
        public static readonly string XmlVersion = "XmlVersion";
        public static readonly string Views = "Views";
        public static readonly string Session = "Session";
        public static readonly string Adcp = "Adcp";
        public static readonly string System = "System";
        public static readonly string Settings = "Settings";
        public static readonly string SettingsHash = "Hash";
        public static readonly string SystemId = "SystemId";
        
        public static readonly string SerialNumber = "SerialNumber";
        public static readonly string FirmwareVersion = "FirmwareVersion";
    }
}
