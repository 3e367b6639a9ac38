// Stand-in for the focusing-rotator hub device: a console program on 127.0.0.1 (port from the first argument, default 9760)
// that answers the hub protocol (Optec.Gemini.GeminiCommands) and the discovery datagram on 127.0.0.1:30303.
using System;
using System.Threading;

namespace GeminiHub
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            var server = new GeminiHubServer(args.Length > 0 ? int.Parse(args[0]) : 9760);
            server.StartDiscovery();
            Console.WriteLine($"Hub stand-in listening on 127.0.0.1:{server.Port}");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
