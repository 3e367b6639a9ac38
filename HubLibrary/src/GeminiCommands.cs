using System.Globalization;

namespace Optec.Gemini
{
    /// <summary>
    /// The hub's command set, written down once for the library and the hub stand-in.
    /// A command is '&lt;', the device letter, three digits, a six-letter command, an optional value and '&gt;',
    /// e.g. "&lt;F100MOVABS5000&gt;". The hub answers "!", then one "Key=Value" line per reported value, then "END";
    /// or a single line "?reason" when it refuses the command or its value. Lines end with "\n".
    /// </summary>
    public static class GeminiCommands
    {
        public const char Hub = 'H', Focuser = 'F', Rotator = 'R';
        public const string Id = "100", Accepted = "!", Refused = "?", End = "END";

        // Focuser and rotator (and GETCFG on the hub)
        public const string GetConfiguration = "GETCFG";   // settings as Key=Value lines
        public const string GetStatus = "GETSTA";          // position, motion, temperature
        public const string Home = "HOMEDV";
        public const string Halt = "HALTMV";
        public const string SetNickname = "SETNKN";        // 1..32 characters
        public const string SetBacklashSteps = "SETBLS";   // 0..999
        public const string SetBacklashEnabled = "SETBLE"; // 0|1
        public const string SetHomeAtStart = "SETHOS";     // 0|1

        // Focuser
        public const string Center = "CENTER";
        public const string MoveAbsolute = "MOVABS";       // steps 0..MaxPosition
        public const string ResetFocuser = "RESETF";
        public const string SetTempCoefficient = "SETTCC"; // mode letter A..E then the value, e.g. "B-12"
        public const string SetTempCompMode = "SETTCM";    // A..E
        public const string SetDeviceType = "SETDVT";      // one letter
        public const string EnableTempComp = "SETTCE";     // 0|1
        public const string SetTempCompAtStart = "SETTCS"; // 0|1

        // Rotator
        public const string MoveRotator = "MOVEPA";        // thousandths of a degree, landing modulo one turn
        public const string ResetRotator = "RESETR";
        public const string SetReversed = "SETREV";        // 0|1

        // Hub
        public const string Reboot = "REBOOT";             // acknowledged, then the hub runs its bootloader for a few seconds
        public const string ResetHub = "RESETH";
        public const string SetLedBrightness = "SETLED";   // 0..100
        public const string ConfigureWiFi = "CFGWFI";      // ssid|code A..E|key|index 1..4
        public const string ResetWiFi = "DEFWFI";
        public const string GetWiFiIP = "GETWIP";          // Wi-Fi module IP settings
        public const string SetWiFiIP = "SETWIP";          // ip|mask|gateway|dhcp 0/1
        public const string GetWiredIP = "GETLIP";         // wired LAN port IP settings
        public const string SetWiredIP = "SETLIP";         // ip|mask|gateway|dhcp 0/1
        public const string StartWiFiScan = "SCANWF";      // answers Count
        public const string GetScanResult = "GETSCN";      // index 0..Count-1: SSID, Security, Type, Signal, ScanID, Count

        public const string DiscoveryRequest = "Discovery: Who is out there?";
        public const int DiscoveryPort = 30303;

        public static string Format(char device, string command, object value = null)
            => "<" + device + Id + command + System.Convert.ToString(value, CultureInfo.InvariantCulture) + ">";
    }
}
