/*
 * Holds the single stream to a hub and runs each command as one locked request and reply: pending
 * input is discarded, the text is written, and reply lines are read up to the end marker. Open
 * gets the stream, a discard action and an owner to dispose at Close from the endpoint, and a
 * non-null stream is what marks the link open.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using ASCOM.Common.Interfaces;
using Optec.Gemini;

namespace Optec
{
    /// <summary>The one link to a hub, shared by its controllers: one exchange at a time.</summary>
    internal sealed class HubLink
    {
        private readonly object sync = new object();
        private readonly ILogger logger;
        private Stream stream;
        private Action discardInput;
        private IDisposable owner;

        internal HubLink(ILogger logger) { this.logger = logger; }

        internal GeminiDeviceEndpoint Endpoint { get; set; }

        internal bool IsOpen => stream != null;

        internal void Open()
        {
            lock (sync) {
                if (stream != null) return;
                if (Endpoint == null) throw new InvalidOperationException("No valid hub endpoint is set");
                stream = Endpoint.Connect(out discardInput, out owner);
                Log(LogLevel.Information, $"Hub link open on {Endpoint}");
            }
        }

        internal void Close()
        {
            lock (sync) {
                if (stream == null) return;
                // Disposing owner releases the connection; a failure there is only logged, so
                // stream is still cleared and the link reads as closed.
                try { owner.Dispose(); } catch (Exception ex) { EventLogger.LogMessage(ex); }
                stream = null;
                Log(LogLevel.Information, $"Hub link to {Endpoint} closed");
            }
        }

        /// <summary>Sends one command and returns the hub's Key=Value answer.</summary>
        internal Dictionary<string, string> Send(char device, string command, object value = null)
        {
            var text = GeminiCommands.Format(device, command, value);
            lock (sync) {
                if (stream == null) throw new InvalidOperationException("The hub is not connected");
                try {
                    // Drops bytes left from an earlier exchange, such as the rest of an answer
                    // that timed out while the link stayed open, so the first line read belongs to
                    // this command.
                    discardInput();
                    var bytes = Encoding.UTF8.GetBytes(text);
                    stream.Write(bytes, 0, bytes.Length);
                    var line = ReadLine();
                    if (line.StartsWith(GeminiCommands.Refused)) {
                        Log(LogLevel.Warning, $"{text} refused: {line}");
                        throw new ArgumentException(line.Substring(1));
                    }
                    var reply = new Dictionary<string, string>();
                    while ((line = ReadLine()) != GeminiCommands.End) {
                        var i = line.IndexOf('=');
                        // Lines without '=' or starting with it are skipped, and a repeated key
                        // keeps its last value; "A=b=c" gives key A with value "b=c".
                        if (i > 0) reply[line.Substring(0, i)] = line.Substring(i + 1);
                    }
                    return reply;
                }
                catch (IOException ex) when ((ex.InnerException as SocketException)?.SocketErrorCode is SocketError.TimedOut or SocketError.WouldBlock) {
                    throw new TimeoutException($"No answer from the hub to {text}", ex);
                }
                catch (IOException ex) {
                    Close();
                    throw new InvalidOperationException($"The hub link failed during {text}: {ex.Message}", ex);
                }
            }
        }

        private string ReadLine()
        {
            var bytes = new MemoryStream();
            int b;
            // Reads byte by byte up to '\n' and drops each '\r'; an end of stream before a newline
            // throws IOException, which Send treats as a link failure and closes the link.
            while ((b = stream.ReadByte()) != '\n') {
                if (b < 0) throw new IOException("The hub closed the connection");
                if (b != '\r') bytes.WriteByte((byte)b);
            }
            return Encoding.UTF8.GetString(bytes.ToArray());
        }

        private void Log(LogLevel level, string message) => logger?.Log(level, message);
    }
}
