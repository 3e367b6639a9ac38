/*
 * Sends one discovery datagram from an ephemeral UDP port and collects the replies that arrive
 * within about one second. Each reply is stored as the sender's address paired with the reply
 * decoded as ASCII. The new list replaces DetectedIPs in one assignment at the end, so readers see
 * either the previous list or the complete new one.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Optec.Gemini;

namespace Optec
{
    /// <summary>Finds hubs on the network: sends the discovery datagram to DiscoveryAddress, UDP port 30303,
    /// and gathers the replies for about a second.</summary>
    public static class MicrochipUdpDiscovery
    {
        public static List<Tuple<string, string>> DetectedIPs { get; private set; } = new List<Tuple<string, string>>();

        /// <summary>The broadcast address on a real network; runs and tests set GeminiDiscoveryAddress=127.0.0.1.</summary>
        public static string DiscoveryAddress { get; set; } = Environment.GetEnvironmentVariable("GeminiDiscoveryAddress") ?? "255.255.255.255";

        public static void Search(string unused)
        {
            var found = new List<Tuple<string, string>>();
            using (var udp = new UdpClient(new IPEndPoint(IPAddress.Any, 0))) {
                var target = IPAddress.Parse(DiscoveryAddress);
                udp.EnableBroadcast = target.Equals(IPAddress.Broadcast);
                var request = Encoding.ASCII.GetBytes(GeminiCommands.DiscoveryRequest);
                udp.Send(request, request.Length, new IPEndPoint(target, GeminiCommands.DiscoveryPort));
                var end = DateTime.UtcNow.AddSeconds(1);
                for (var left = end - DateTime.UtcNow; left > TimeSpan.Zero; left = end - DateTime.UtcNow) {
                    // The timeout is the time left plus 1 ms, so a remainder under a millisecond
                    // still gives a positive timeout rather than 0, which would mean waiting
                    // without limit.
                    udp.Client.ReceiveTimeout = (int)left.TotalMilliseconds + 1;
                    var from = new IPEndPoint(IPAddress.Any, 0);
                    byte[] reply;
                    try { reply = udp.Receive(ref from); }
                    catch (SocketException) { break; }
                    found.Add(Tuple.Create(from.Address.ToString(), Encoding.ASCII.GetString(reply)));
                }
            }
            DetectedIPs = found;
        }
    }
}
