/*
 * Sends hub-level commands over HubLink and turns each Key=Value reply into a HubConfiguration, a
 * WiFiIPSettings, a count or an XML string. Open also reads the configuration. The configuration
 * and the Wi-Fi settings are cached in fields: while the link is open, each get re-reads them from
 * the hub, and once it is closed the get returns the last values read, or null if none were read.
 * Commands that set values send them as one '|'-separated text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Xml.Linq;
using Optec.Gemini;

namespace Optec
{
    /// <summary>The hub itself: its link, configuration, LED, Wi-Fi module and wired LAN port.</summary>
    public class HubController
    {
        private readonly HubLink link;
        /// <summary>
        /// Set by Open and by each HubConfiguration get while the link is open; it keeps the last
        /// reading after Close and is null before the first successful Open.
        /// </summary>
        private HubConfiguration configuration;
        private WiFiIPSettings wiFiIPSettings;

        internal HubController(HubLink link) { this.link = link; }

        public bool IsOpen => link.IsOpen;

        /// <summary>Opens the endpoint and reads the hub configuration; closes again when that fails.</summary>
        public void Open()
        {
            link.Open();
            // If reading the configuration fails, the link is closed again, so IsOpen stays false
            // and ConnectionManager does not record the client; the original exception is
            // rethrown.
            try { configuration = ReadConfiguration(); }
            catch {
                link.Close();
                throw;
            }
        }

        public void Close() => link.Close();

        /// <summary>Read at Open, refreshed on each get while the hub is open.</summary>
        public HubConfiguration HubConfiguration => IsOpen ? configuration = ReadConfiguration() : configuration;

        /// <summary>
        /// False when the hub did not report a SerialNumber, and also when no configuration has
        /// ever been read; while open, each get sends a configuration request.
        /// </summary>
        public bool HasSerialNumberSupport => HubConfiguration?.SerialNumber != null;

        /// <summary>
        /// Example: "1234" gives 1234. A missing serial or a missing configuration gives 0, and a
        /// non-numeric serial throws FormatException.
        /// </summary>
        public int SerialNumber => int.Parse(HubConfiguration?.SerialNumber ?? "0", CultureInfo.InvariantCulture);

        public void SetLedBrightness(int value) => link.Send(GeminiCommands.Hub, GeminiCommands.SetLedBrightness, value);

        /// <summary>The Wi-Fi module's IP settings, read from the hub while it is open, else the last ones read.</summary>
        public WiFiIPSettings CachedWiFiIPSettings
            => IsOpen ? wiFiIPSettings = new WiFiIPSettings(link.Send(GeminiCommands.Hub, GeminiCommands.GetWiFiIP)) : wiFiIPSettings;

        /// <summary>The hub's wired LAN port.</summary>
        public WiFiIPSettings WiredIPSettings => new WiFiIPSettings(link.Send(GeminiCommands.Hub, GeminiCommands.GetWiredIP));

        /// <param name="securityCode">'A' open, 'B' WPA passphrase, 'C' WPA key, 'D' WEP-40, 'E' WEP-104.</param>
        public void ConfigureWiFi(string ssid, char securityCode, string key, int index)
            => link.Send(GeminiCommands.Hub, GeminiCommands.ConfigureWiFi, $"{ssid}|{securityCode}|{key}|{index}");

        public void ResetWiFiControllerToDefaults() => link.Send(GeminiCommands.Hub, GeminiCommands.ResetWiFi);

        public void SetWiredIPSettings(IPAddress ip, IPAddress mask, IPAddress gateway, bool dhcp)
            => SetIPSettings(GeminiCommands.SetWiredIP, ip, mask, gateway, dhcp);

        public void SetWiFiIPSettings(IPAddress ip, IPAddress mask, IPAddress gateway, bool dhcp)
            => SetIPSettings(GeminiCommands.SetWiFiIP, ip, mask, gateway, dhcp);

        private void SetIPSettings(string command, IPAddress ip, IPAddress mask, IPAddress gateway, bool dhcp)
            => link.Send(GeminiCommands.Hub, command, $"{ip}|{mask}|{gateway}|{(dhcp ? 1 : 0)}");

        /// <summary>Asks the hub to scan for Wi-Fi networks; returns how many it found.</summary>
        public int StartWiFiScan() => int.Parse(link.Send(GeminiCommands.Hub, GeminiCommands.StartWiFiScan)["Count"], CultureInfo.InvariantCulture);

        /// <summary>One network of the last scan (index 0..count-1) as a WiFiScanResult XML document.</summary>
        public string GetWiFiScanResult(int index)
        {
            // The scan entry is requested first; when the link is closed, Send throws here, before
            // the configuration is read.
            var entry = link.Send(GeminiCommands.Hub, GeminiCommands.GetScanResult, index);
            var hub = HubConfiguration;
            // If the reply lacks any of the keys read below, the indexer throws
            // KeyNotFoundException before the document is built.
            return new XElement("WiFiScanResult",
                new XElement("HubFirmwareVersion", hub.FirmwareVersion),
                new XElement("WiFiFirmwareVersion", hub.WiFiFirmwareVersion),
                new XElement("CurrentNetworkIndex", index),
                new XElement("ScanID", entry["ScanID"]),
                new XElement("FoundNetworkCount", entry["Count"]),
                new XElement("IndexedNetworkSSID", entry["SSID"]),
                new XElement("IndexedNetworkSecurityMode", entry["Security"]),
                new XElement("IndexedNetworkType", entry["Type"]),
                new XElement("IndexedNetworkSignalStrengh", entry["Signal"])).ToString();
        }

        private HubConfiguration ReadConfiguration() => new HubConfiguration(link.Send(GeminiCommands.Hub, GeminiCommands.GetConfiguration));
    }

    public class HubConfiguration
    {
        internal HubConfiguration(Dictionary<string, string> v)
        {
            // Each key read with the indexer is required, and a reply without it throws
            // KeyNotFoundException; SerialNumber is optional and stays null when absent.
            FirmwareVersion = v["FirmwareVersion"];
            LedBrightness = int.Parse(v["LedBrightness"], CultureInfo.InvariantCulture);
            v.TryGetValue("SerialNumber", out var serial);
            SerialNumber = serial;
            // The flags are true only for the exact text "1", so "true" or "01" read as false.
            WiFiInstalled = v["WiFiInstalled"] == "1";
            WiFiFirmwareVersion = v["WiFiFirmwareVersion"];
            // Passes when the text parses as a version of at least 1.1.0: "1.2" and "1.1.0" pass,
            // "1.0.9" fails, and "1.1" also fails because a missing build number counts as below
            // 0. Text that does not parse gives false without throwing.
            WiFiFirmwareCompatible = Version.TryParse(WiFiFirmwareVersion, out var wiFiVersion) && wiFiVersion >= new Version(1, 1, 0);
            WiFiConnected = v["WiFiConnected"] == "1";
            WiFiEthernetAddress = v["WiFiIP"];
            WiFiServiceSetIdentifier = v["WiFiSSID"];
            WiFiSecurityMode = v["WiFiSecurityMode"];
            WiFiSecurityKey = v["WiFiKey"];
            WiFiKeyIndex = int.Parse(v["WiFiKeyIndex"], CultureInfo.InvariantCulture);
        }

        internal string SerialNumber { get; }
        public string FirmwareVersion { get; }
        public int LedBrightness { get; }
        public bool WiFiInstalled { get; }
        public bool WiFiFirmwareCompatible { get; }
        public bool WiFiConnected { get; }
        public string WiFiFirmwareVersion { get; }
        public string WiFiEthernetAddress { get; }
        public string WiFiServiceSetIdentifier { get; }
        /// <summary>"A" open, "B" WPA passphrase, "C" WPA key, "D" WEP-40, "E" WEP-104.</summary>
        public string WiFiSecurityMode { get; }
        public string WiFiSecurityKey { get; }
        public int WiFiKeyIndex { get; }
    }

    /// <summary>IP settings of one of the hub's network ports (Wi-Fi module or wired LAN).</summary>
    public class WiFiIPSettings
    {
        /// <summary>
        /// Every key is required, and each address must parse, so a missing key throws
        /// KeyNotFoundException and an empty or malformed address throws FormatException.
        /// </summary>
        internal WiFiIPSettings(Dictionary<string, string> v)
        {
            InConfigurationMode = v["InConfigurationMode"] == "1";
            CurrentDHCP = v["DHCP"] == "1";
            CurrentIP = IPAddress.Parse(v["IP"]);
            CurrentMask = IPAddress.Parse(v["Mask"]);
            CurrentGateway = IPAddress.Parse(v["Gateway"]);
            PrimaryDNS = IPAddress.Parse(v["DNS1"]);
            SecondaryDNS = IPAddress.Parse(v["DNS2"]);
            DefaultIP = IPAddress.Parse(v["DefaultIP"]);
            DefaultMask = IPAddress.Parse(v["DefaultMask"]);
            NetBIOSName = v["NetBIOS"];
            MacAddress = v["MAC"];
        }

        public bool InConfigurationMode { get; }
        public bool CurrentDHCP { get; }
        public IPAddress CurrentIP { get; }
        public IPAddress CurrentMask { get; }
        public IPAddress CurrentGateway { get; }
        public IPAddress PrimaryDNS { get; }
        public IPAddress SecondaryDNS { get; }
        public IPAddress DefaultIP { get; }
        public IPAddress DefaultMask { get; }
        public string NetBIOSName { get; }
        public string MacAddress { get; }
    }
}
