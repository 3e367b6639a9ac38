// Stand-in for the focusing-rotator hub device: its focuser, rotator, temperature probe, settings, Wi-Fi module
// and wired LAN port, served over TCP on 127.0.0.1 with the command set in Optec.Gemini.GeminiCommands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Optec.Gemini;
using C = Optec.Gemini.GeminiCommands;

namespace GeminiHub
{
    public sealed class GeminiHubServer : IDisposable
    {
        private readonly object sync = new object();
        private readonly TcpListener listener;
        private readonly List<TcpClient> clients = new List<TcpClient>();
        private readonly DateTime poweredOn = DateTime.UtcNow;
        private readonly Axis focuser = new Axis(10000), rotator = new Axis(30000);
        private UdpClient discovery;
        private bool tempComp;
        private double tempCompReference;
        private int scanId;

        // The device's settings, as GETCFG / GETWIP / GETLIP report them.
        public readonly Dictionary<string, string> Hub = HubDefaults(), WiFiIP = WiFiDefaults(), WiredIP = WiredDefaults(),
            FocuserSettings = FocuserDefaults(), RotatorSettings = RotatorDefaults();
        public bool TemperatureProbe = true, RemoteInOut;
        /// <summary>What a Wi-Fi scan finds: SSID, security code (0 open, 1 WEP, 5 WPA, 9 WPA2, 13 mixed), type, signal.</summary>
        public readonly List<Tuple<string, int, int, int>> Networks = new List<Tuple<string, int, int, int>> {
            Tuple.Create("Observatory", 9, 1, 82), Tuple.Create("Dome", 13, 1, 64), Tuple.Create("Visitors", 0, 1, 41), Tuple.Create("OldShed", 1, 1, 23) };

        public GeminiHubServer(int port)
        {
            // The server listens only on the loopback address, so only programs on this machine
            // reach it, unlike a hub on a network. SETWIP and SETLIP change only the addresses
            // that are reported, never where this server listens.
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            focuser.Set(Int(FocuserSettings["MaxPosition"]) / 2);
            PowerUp();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public int Port { get; }
        public int ConnectionCount { get { lock (clients) return clients.Count; } }

        /// <summary>Answers the discovery datagram on 127.0.0.1:30303 with the hub's NetBIOS name and MAC.</summary>
        public void StartDiscovery()
        {
            // Discovery is answered only on loopback, so it reaches only programs on this machine
            // and not a network broadcast.
            try { discovery = new UdpClient(new IPEndPoint(IPAddress.Loopback, C.DiscoveryPort)); }
            catch (SocketException ex) {
                Console.Error.WriteLine("Discovery not answered: " + ex.Message);
                return;
            }
            new Thread(() => {
                try {
                    while (true) {
                        var from = new IPEndPoint(IPAddress.Any, 0);
                        if (!Encoding.ASCII.GetString(discovery.Receive(ref from)).StartsWith(C.DiscoveryRequest)) continue;
                        var reply = Encoding.ASCII.GetBytes($"{WiredIP["NetBIOS"]}\r\n{WiredIP["MAC"]}\r\n");
                        discovery.Send(reply, reply.Length, from);
                    }
                }
                catch (Exception) { }   // closed
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Stop();
            discovery?.Close();
            lock (clients) clients.ForEach(c => c.Close());
        }

        private void Accept()
        {
            try {
                while (true) {
                    var client = listener.AcceptTcpClient();
                    lock (clients) clients.Add(client);
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (Exception) { }   // listener stopped
        }

        private void Serve(TcpClient client)
        {
            try {
                using (client) {
                    var stream = client.GetStream();
                    var frame = new MemoryStream();
                    for (int b; (b = stream.ReadByte()) >= 0;) {
                        if (b == '<') frame.SetLength(0);
                        frame.WriteByte((byte)b);
                        if (b != '>') continue;
                        var m = Regex.Match(Encoding.UTF8.GetString(frame.ToArray()), @"^<([HFR])\d{3}([A-Z]{6})(.*)>$", RegexOptions.Singleline);
                        var reply = m.Success ? Execute(m.Groups[1].Value[0], m.Groups[2].Value, m.Groups[3].Value)
                            : C.Refused + "Malformed command\n";
                        var bytes = Encoding.UTF8.GetBytes(reply);
                        stream.Write(bytes, 0, bytes.Length);
                        if (m.Success && m.Groups[1].Value == "H" && m.Groups[2].Value == C.Reboot) {
                            Bootloader.Serve(stream);
                            lock (sync) PowerUp();
                        }
                    }
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            finally { lock (clients) clients.Remove(client); }
        }

        /// <summary>Does what the command says and answers "!", Key=Value lines and "END", or "?reason".</summary>
        private string Execute(char device, string command, string value)
        {
            lock (sync) {
                try {
                    Update();
                    var settings = device == C.Focuser ? FocuserSettings : device == C.Rotator ? RotatorSettings : null;
                    var axis = device == C.Focuser ? focuser : rotator;
                    switch (device == C.Hub ? "H" + command : command) {
                        case "H" + C.GetConfiguration: return Reply(Hub.Concat(new[] { Pair("WiFiIP", WiFiIP["IP"]) }));
                        case "H" + C.SetLedBrightness: Hub["LedBrightness"] = Number(value, 0, 100); break;
                        case "H" + C.Reboot: break;
                        case "H" + C.ResetHub:
                            Restore(Hub, HubDefaults(), Hardware);
                            Restore(WiFiIP, WiFiDefaults(), "MAC");
                            Restore(WiredIP, WiredDefaults(), "MAC");
                            break;
                        // Storing the Wi-Fi settings joins no network here: WiFiConnected keeps
                        // its value, and only InConfigurationMode changes.
                        case "H" + C.ConfigureWiFi: ConfigureWiFi(value); break;
                        case "H" + C.ResetWiFi:
                            Restore(Hub, HubDefaults(), Hardware.Concat(new[] { "LedBrightness" }).ToArray());
                            Restore(WiFiIP, WiFiDefaults(), "MAC");
                            break;
                        case "H" + C.GetWiFiIP: return Reply(WiFiIP);
                        case "H" + C.SetWiFiIP: SetIP(WiFiIP, value); break;
                        case "H" + C.GetWiredIP: return Reply(WiredIP);
                        case "H" + C.SetWiredIP: SetIP(WiredIP, value); break;
                        // A scan here returns the fixed Networks list at once, with a new ScanID,
                        // instead of searching for networks in range.
                        case "H" + C.StartWiFiScan:
                            scanId++;
                            return Reply(new[] { Pair("Count", Networks.Count.ToString()) });
                        case "H" + C.GetScanResult:
                            var n = Networks[Int(Number(value, 0, Networks.Count - 1))];
                            return Reply(new[] { Pair("SSID", n.Item1), Pair("Security", n.Item2.ToString()), Pair("Type", n.Item3.ToString()),
                                Pair("Signal", n.Item4.ToString()), Pair("ScanID", scanId.ToString()), Pair("Count", Networks.Count.ToString()) });
                        case C.GetConfiguration: return Reply(settings);
                        case C.GetStatus:
                            var status = new List<KeyValuePair<string, string>> {
                                Pair("Position", ((int)Math.Round(axis.Position)).ToString(CultureInfo.InvariantCulture)),
                                Pair("Target", ((int)Math.Round(axis.Target)).ToString(CultureInfo.InvariantCulture)),
                                Pair("Moving", Flag(axis.Moving)), Pair("Homing", Flag(axis.Homing)), Pair("Homed", Flag(axis.Homed)) };
                            if (device == C.Focuser) status.AddRange(new[] { Pair("TempProbe", Flag(TemperatureProbe)),
                                Pair("Temperature", Temperature.ToString("0.0", CultureInfo.InvariantCulture)), Pair("TempComp", Flag(tempComp)), Pair("RemoteIO", Flag(RemoteInOut)) });
                            return Reply(status);
                        case C.Home: axis.Home(); break;
                        case C.Halt: axis.Halt(); break;
                        case C.SetNickname: settings["Nickname"] = value.Length >= 1 && value.Length <= 32 ? value : throw new ArgumentException("1 to 32 characters expected"); break;
                        // Backlash steps and the enable flag are only stored; Axis always moves
                        // straight to its target with no backlash take-up, unlike a drive that
                        // applies these settings.
                        case C.SetBacklashSteps: settings["BacklashSteps"] = Number(value, 0, 999); break;
                        case C.SetBacklashEnabled: settings["BacklashEnabled"] = Number(value, 0, 1); break;
                        case C.SetHomeAtStart: settings["HomeAtStart"] = Number(value, 0, 1); break;
                        case C.Center when device == C.Focuser: focuser.MoveTo(MaxPosition / 2); break;
                        case C.MoveAbsolute when device == C.Focuser: focuser.MoveTo(Int(Number(value, 0, MaxPosition))); break;
                        case C.ResetFocuser when device == C.Focuser: Restore(FocuserSettings, FocuserDefaults()); tempComp = false; break;
                        case C.SetTempCoefficient when device == C.Focuser:
                            FocuserSettings["TempCoeff" + Letter(value.Substring(0, Math.Min(1, value.Length)), "ABCDE")] = Number(value.Substring(1), -MaxPosition, MaxPosition);
                            break;
                        case C.SetTempCompMode when device == C.Focuser: FocuserSettings["TempCompMode"] = Letter(value, "ABCDE"); break;
                        case C.SetDeviceType when device == C.Focuser: FocuserSettings["DeviceType"] = Letter(value, "ABCDEFGHIJKLMNOPQRSTUVWXYZ"); break;
                        case C.SetTempCompAtStart when device == C.Focuser: FocuserSettings["TempCompAtStart"] = Number(value, 0, 1); break;
                        case C.EnableTempComp when device == C.Focuser:
                            if (value == "1" && !TemperatureProbe) throw new ArgumentException("No temperature probe");
                            tempComp = Number(value, 0, 1) == "1";
                            tempCompReference = Temperature;
                            break;
                        case C.MoveRotator when device == C.Rotator:
                            rotator.MoveTo(((long.Parse(Number(value, int.MinValue, int.MaxValue), CultureInfo.InvariantCulture) % 360000) + 360000) % 360000);
                            break;
                        case C.ResetRotator when device == C.Rotator: Restore(RotatorSettings, RotatorDefaults()); break;
                        // Reversed is only stored; the rotator's positions and direction of travel
                        // do not change with it.
                        case C.SetReversed when device == C.Rotator: RotatorSettings["Reversed"] = Number(value, 0, 1); break;
                        default: throw new ArgumentException($"Unknown command {device}{command}");
                    }
                    return Reply(Enumerable.Empty<KeyValuePair<string, string>>());
                }
                catch (ArgumentException ex) {
                    return C.Refused + ex.Message.Split('\n')[0] + "\n";
                }
            }
        }

        /// <summary>What the hub is rather than how it is set: kept by factory resets.</summary>
        private static readonly string[] Hardware = { "FirmwareVersion", "SerialNumber", "WiFiInstalled", "WiFiFirmwareVersion", "WiFiConnected" };

        private int MaxPosition => Int(FocuserSettings["MaxPosition"]);

        /// <summary>The probe's reading drifts slowly: three degrees either side of 15 C over an hour.</summary>
        private double Temperature => 15 + 3 * Math.Sin((DateTime.UtcNow - poweredOn).TotalSeconds * Math.PI / 1800);

        /// <summary>Temperature compensation: each whole degree of drift moves the focuser by the active mode's coefficient.</summary>
        private void Update()
        {
            // The drift follows the synthetic Temperature sine wave and not a measured probe
            // reading, so compensation moves come from that curve.
            var drift = Temperature - tempCompReference;
            if (!tempComp || focuser.Moving || Math.Abs(drift) < 1) return;
            var coefficient = Int(FocuserSettings["TempCoeff" + FocuserSettings["TempCompMode"]]);
            focuser.MoveTo(Math.Max(0, Math.Min(MaxPosition, Math.Round(focuser.Position + drift * coefficient))));
            tempCompReference = Temperature;
        }

        private void PowerUp()
        {
            if (FocuserSettings["HomeAtStart"] == "1") focuser.Home();
            if (RotatorSettings["HomeAtStart"] == "1") rotator.Home();
            tempComp = TemperatureProbe && FocuserSettings["TempCompAtStart"] == "1";
            tempCompReference = Temperature;
        }

        private void ConfigureWiFi(string value)
        {
            var p = value.Split('|');
            if (p.Length != 4 || p[0].Length < 1 || p[0].Length > 32) throw new ArgumentException("ssid|security|key|index expected, ssid of 1 to 32 characters");
            var security = Letter(p[1], "ABCDE");
            Hub["WiFiKeyIndex"] = Number(p[3], 1, 4);
            Hub["WiFiSSID"] = p[0];
            Hub["WiFiSecurityMode"] = security;
            Hub["WiFiKey"] = security == "A" ? string.Empty : p[2];
            WiFiIP["InConfigurationMode"] = "0";
        }

        private static void SetIP(Dictionary<string, string> port, string value)
        {
            var p = value.Split('|');
            if (p.Length != 4 || !p.Take(3).All(a => IPAddress.TryParse(a, out var ip) && ip.AddressFamily == AddressFamily.InterNetwork))
                throw new ArgumentException("ip|mask|gateway|dhcp expected");
            port["IP"] = p[0];
            port["Mask"] = p[1];
            port["Gateway"] = p[2];
            port["DHCP"] = Number(p[3], 0, 1);
        }

        private static string Reply(IEnumerable<KeyValuePair<string, string>> values)
            => C.Accepted + "\n" + string.Concat(values.Select(v => v.Key + "=" + v.Value + "\n")) + C.End + "\n";

        private static KeyValuePair<string, string> Pair(string key, string value) => new KeyValuePair<string, string>(key, value);
        private static string Flag(bool value) => value ? "1" : "0";
        private static int Int(string value) => int.Parse(value, CultureInfo.InvariantCulture);

        private static string Number(string value, int min, int max)
            => long.TryParse(value, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out var n) && n >= min && n <= max
                ? n.ToString(CultureInfo.InvariantCulture) : throw new ArgumentException($"A number from {min} to {max} expected");

        private static string Letter(string value, string allowed)
            => value.Length == 1 && allowed.Contains(value) ? value : throw new ArgumentException($"One of {allowed} expected");

        private static void Restore(Dictionary<string, string> settings, Dictionary<string, string> defaults, params string[] keep)
        {
            foreach (var p in defaults.Where(p => !keep.Contains(p.Key))) settings[p.Key] = p.Value;
        }

        private static Dictionary<string, string> HubDefaults() => new Dictionary<string, string> {
            { "FirmwareVersion", "1.2.3" }, { "SerialNumber", "10123" }, { "LedBrightness", "75" },
            { "WiFiInstalled", "1" }, { "WiFiFirmwareVersion", "1.1.2" }, { "WiFiConnected", "1" },
            { "WiFiSSID", "OptecConfig" }, { "WiFiSecurityMode", "A" }, { "WiFiKey", "" }, { "WiFiKeyIndex", "1" } };

        private static Dictionary<string, string> WiFiDefaults() => new Dictionary<string, string> {
            { "InConfigurationMode", "1" }, { "DHCP", "0" }, { "IP", "192.168.199.3" }, { "Mask", "255.255.255.0" }, { "Gateway", "192.168.199.1" },
            { "DNS1", "192.168.199.1" }, { "DNS2", "0.0.0.0" }, { "DefaultIP", "192.168.199.3" }, { "DefaultMask", "255.255.255.0" },
            { "NetBIOS", "GEMINI" }, { "MAC", "00-04-A3-5C-21-7E" } };

        private static Dictionary<string, string> WiredDefaults() => new Dictionary<string, string> {
            { "InConfigurationMode", "0" }, { "DHCP", "1" }, { "IP", "192.168.1.60" }, { "Mask", "255.255.255.0" }, { "Gateway", "192.168.1.1" },
            { "DNS1", "192.168.1.1" }, { "DNS2", "0.0.0.0" }, { "DefaultIP", "169.254.1.1" }, { "DefaultMask", "255.255.0.0" },
            { "NetBIOS", "GEMINI" }, { "MAC", "00-04-A3-5C-21-7D" } };

        private static Dictionary<string, string> FocuserDefaults() => new Dictionary<string, string> {
            { "Nickname", "Focuser" }, { "MaxPosition", "50000" }, { "StepSize", "0.5" }, { "TempCoeffA", "0" }, { "TempCoeffB", "0" },
            { "TempCoeffC", "0" }, { "TempCoeffD", "0" }, { "TempCoeffE", "0" }, { "TempCompMode", "A" }, { "TempCompAtStart", "0" },
            { "BacklashEnabled", "1" }, { "BacklashSteps", "40" }, { "HomeAtStart", "0" }, { "DeviceType", "A" } };

        private static Dictionary<string, string> RotatorDefaults() => new Dictionary<string, string> {
            { "Nickname", "Rotator" }, { "StepsPerTurn", "72000" }, { "BacklashEnabled", "0" }, { "BacklashSteps", "20" },
            { "HomeAtStart", "0" }, { "Reversed", "0" } };

        /// <summary>One motor: moves from where it is to its target at a finite speed (units per second).</summary>
        private sealed class Axis
        {
            private readonly double speed;
            private double from, to;
            private DateTime started = DateTime.UtcNow;
            private bool homing, homed;

            public Axis(double speed) { this.speed = speed; }

            public double Target => to;
            public double Position
            {
                get {
                    var travelled = speed * (DateTime.UtcNow - started).TotalSeconds;
                    return Math.Abs(to - from) <= travelled ? to : from + Math.Sign(to - from) * travelled;
                }
            }
            public bool Moving => Position != to;
            public bool Homing => homing && Moving;
            public bool Homed => homed || (homing && !Moving);

            public void Set(double position) => from = to = position;
            public void MoveTo(double target)
            {
                homed = Homed;
                homing = false;
                from = Position;
                to = target;
                started = DateTime.UtcNow;
            }
            public void Halt() => MoveTo(Position);
            public void Home()
            {
                MoveTo(0);
                homing = true;
                homed = false;
            }
        }
    }
}
