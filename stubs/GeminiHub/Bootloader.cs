// Stand-in for the hub's bootloader (entered by <H123REBOOT>), as the bootloader library stand-in
// (stubs/ds30Loader) talks to it. Protocol, one byte answers 'K' (done) or 'N' (refused):
//   0xC1                      hello, sent by the loader until answered; other bytes before it are ignored
//   'W' address words sum     one flash row: its PC address (3 bytes, high first), 64 instruction words
//                             (3 bytes each, low first) and a checksum making address + words + sum 0 mod 256
//   'X'                       end: the hub restarts
// It leaves (the hub restarts) without a hello within 5 seconds, or when the loader goes quiet for 2.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GeminiHub
{
    public static class Bootloader
    {
        public const int FlashEnd = 0x15800, RowWords = 64;

        /// <summary>The program flash rows written so far: row PC address -> instruction words.</summary>
        public static readonly Dictionary<int, int[]> Rows = new Dictionary<int, int[]>();

        public static void Serve(Stream stream)
        {
            int timeout = stream.ReadTimeout;
            try {
                stream.ReadTimeout = 5000;
                for (int b = 0; b != 0xC1;)
                    if ((b = Read(stream)) < 0) return;
                stream.WriteByte((byte)'K');
                stream.ReadTimeout = 2000;
                while (true) {
                    int command = Read(stream);
                    if (command == 0xC1 || command == 'X') stream.WriteByte((byte)'K');
                    if (command == 'X' || command < 0) return;
                    if (command != 'W') continue;
                    var frame = new byte[3 + RowWords * 3 + 1];
                    for (int i = 0, n = 1; i < frame.Length; i += n)
                        if ((n = Read(stream, frame, i)) <= 0) return;
                    int address = frame[0] << 16 | frame[1] << 8 | frame[2];
                    bool ok = frame.Sum(b => b) % 256 == 0 && address % (RowWords * 2) == 0 && address < FlashEnd;
                    if (ok)
                        lock (Rows) Rows[address] = Enumerable.Range(0, RowWords).Select(i => frame[3 + 3 * i] | frame[4 + 3 * i] << 8 | frame[5 + 3 * i] << 16).ToArray();
                    stream.WriteByte((byte)(ok ? 'K' : 'N'));
                }
            }
            finally { stream.ReadTimeout = timeout; }
        }

        private static int Read(Stream stream, byte[] buffer = null, int offset = 0)
        {
            try { return buffer == null ? stream.ReadByte() : stream.Read(buffer, offset, buffer.Length - offset); }
            catch (IOException) { return -1; }   // nothing within the timeout
        }
    }
}
