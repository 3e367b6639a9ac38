/*
 * Turns a connection string into a TCP or serial endpoint and opens it as a Stream. It also hands
 * back an action that drops unread input and the object whose disposal closes the link. TimeoutMs
 * bounds the TCP connect and each read and write on both kinds.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using System.Text.RegularExpressions;

namespace Optec
{
    /// <summary>Where the hub is reached: "host:port" over TCP, or a serial port name (COMn or a device path such as /dev/ttyUSB0 or a pty link).</summary>
    public abstract class GeminiDeviceEndpoint
    {
        internal const int TimeoutMs = 3000;

        /// <exception cref="ArgumentException">The string names neither a TCP nor a serial endpoint.</exception>
        public static GeminiDeviceEndpoint FromConnectionString(string s)
        {
            // Surrounding spaces are trimmed before matching, so " COM3 " is taken as COM3.
            s = s?.Trim() ?? string.Empty;
            // Tested first, case-insensitively, so "com3" or "/dev/ttyUSB0" is always serial, even
            // if the path holds a colon.
            if (Regex.IsMatch(s, @"^(COM\d+|/\S+)$", RegexOptions.IgnoreCase)) {
                return new SerialDeviceEndpoint { PortName = s };
            }
            // The host is anything without a colon or space, so an IPv6 literal does not match.
            // Five digits such as "99999" pass the pattern but fail the range check and throw.
            var m = Regex.Match(s, @"^([^:\s]+):(\d{1,5})$");
            if (m.Success && int.TryParse(m.Groups[2].Value, out var port) && port > 0 && port <= 65535) {
                return new TcpDeviceEndpoint { Host = m.Groups[1].Value, Port = port };
            }
            throw new ArgumentException($"'{s}' is neither host:port nor a serial port name", nameof(s));
        }

        /// <summary>Opens the link: the stream, how to drop unread input, and what to dispose to close it.</summary>
        internal abstract Stream Connect(out Action discardInput, out IDisposable owner);
    }

    public class TcpDeviceEndpoint : GeminiDeviceEndpoint
    {
        public string Host { get; set; }
        public int Port { get; set; }

        public override string ToString() => Host + ":" + Port;

        internal override Stream Connect(out Action discardInput, out IDisposable owner)
        {
            var client = new TcpClient { NoDelay = true };
            try {
                // Wait returns false after TimeoutMs while the connect may still be running. The
                // TimeoutException is caught by the bare catch below, which closes the client.
                if (!client.ConnectAsync(Host, Port).Wait(TimeoutMs)) {
                    throw new TimeoutException($"No answer from {this}");
                }
            }
            catch (AggregateException ex) {
                client.Close();
                throw new IOException($"Cannot connect to {this}: {ex.InnerException?.Message}", ex.InnerException);
            }
            catch {
                client.Close();
                throw;
            }
            var stream = client.GetStream();
            stream.ReadTimeout = stream.WriteTimeout = TimeoutMs;
            // Reads only bytes already received, so it never blocks, and it drops stale replies
            // left from an earlier command.
            discardInput = () => { while (stream.DataAvailable) stream.ReadByte(); };
            owner = client;
            return stream;
        }
    }

    public class SerialDeviceEndpoint : GeminiDeviceEndpoint
    {
        public string PortName { get; set; }

        public override string ToString() => PortName;

        internal override Stream Connect(out Action discardInput, out IDisposable owner)
        {
            // Fixed at 115200 baud, 8 data bits, no parity, one stop bit. If Open throws, nothing
            // is returned.
            var port = new SerialPort(PortName, 115200, Parity.None, 8, StopBits.One) { ReadTimeout = TimeoutMs, WriteTimeout = TimeoutMs };
            port.Open();
            discardInput = port.DiscardInBuffer;
            owner = port;
            return port.BaseStream;
        }
    }
}
