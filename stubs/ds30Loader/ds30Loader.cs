// Stand-in for the ds30 Loader bootloader library (third party, not served by any registry): the
// members Gemini Commander's Firmware_Upgrade_Assistant calls. It parses Intel HEX files against the
// PIC24HJ128GP204 memory map and writes the program rows over a serial port to the bootloader of
// the hub stand-in (stubs/GeminiHub/Bootloader.cs describes the protocol).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;

namespace ds30Loader
{
    /// <summary>
    /// Turns an Intel HEX file into 24-bit instruction words grouped by flash row and sends the
    /// rows over a serial port to a bootloader. clsHex.ParseHexFile checks each record's length and
    /// checksum and collects the data bytes by address. It then builds each word from the first
    /// three of every four file bytes, at PC address byte address / 2. Configuration words are only
    /// counted, any other address from progEnd up fails the parse, and words the file leaves out
    /// stay 0xFFFFFF. clsds30Loader.Write repeats a hello byte until the bootloader answers 'K',
    /// sends each parsed row as a checksummed 'W' frame, ends with 'X' and reports through the
    /// static Writeing event.
    /// </summary>
    public class clsDevice
    {
        public string name;
        public int progEnd;      // first PC address past program flash (two per instruction word)
        public int rowSize;      // instruction words written at once
        public int configStart;  // PC address range of the configuration bytes
        public int configEnd;
    }

    public static class clsDeviceDb
    {
        public static clsDevice DeviceGet(string deviceStr)
        {
            // Datasheet: 44K instruction words of flash (0x000000-0x0157FF), programmed in rows of
            // 64 instructions; configuration bytes at 0xF80000-0xF80017; no data EEPROM.
            if (deviceStr == "PIC24HJ128GP204")
                return new clsDevice { name = deviceStr, progEnd = 0x15800, rowSize = 64, configStart = 0xF80000, configEnd = 0xF80017 };
            return null;
        }
    }

    public class clsParseSettings
    {
        public clsDevice device;
    }

    public class clsWriteSettings
    {
        public string portName;
        public bool writeProgram;
        public int baudRate;
        public int timeout;
    }

    public class clsHexFileValidateEventArgs : EventArgs
    {
        public enum EventType { Start, Message, Valid }
        public EventType eventType;
        public string message;
    }

    public class clsHexFileParseEventArgs : EventArgs
    {
        public enum EventType { Start, Message, Warning, ParseFailed, Finished }
        public EventType eventType;
        public string message;
    }

    public class clsWriteingEventArgs : EventArgs
    {
        public enum EventType { programmingStart, configStart, writeProgramStart, writeProgramEnd, programmingStop, programmingMessage, pgmStepStart, pgmStepProgress, pgmStepEnd }
        public EventType eventType;
        public string message;
        public int tabLevel;     // percent done for the pgmStep events
    }

    public class clsHex
    {
        readonly string path;
        internal readonly SortedDictionary<int, int[]> rows = new SortedDictionary<int, int[]>();  // row PC address -> words
        public int progWordsUsed, progRowsUsed, eeWordsUsed, configWordsUsed;
        public event EventHandler<clsHexFileValidateEventArgs> HexFileValidate;
        public event EventHandler<clsHexFileParseEventArgs> HexFileParse;

        public clsHex(string hexFilePath)
        {
            path = hexFilePath;
        }

        public void ParseHexFile(clsParseSettings rParseSetting, bool validateOnly, int validateMode, ref bool parseSuccessful)
        {
            parseSuccessful = false;
            HexFileValidate?.Invoke(this, new clsHexFileValidateEventArgs { eventType = clsHexFileValidateEventArgs.EventType.Start });
            var bytes = new SortedDictionary<int, byte>();   // hex byte address -> byte
            try
            {
                int upper = 0, line = 0;
                bool end = false;
                foreach (string text in File.ReadAllLines(path).Select(l => l.Trim()).Where(l => l.Length > 0))
                {
                    line++;
                    if (end || text[0] != ':' || text.Length % 2 == 0)
                        throw new FormatException("line " + line + " is not a record");
                    byte[] rec = Enumerable.Range(0, text.Length / 2).Select(i => byte.Parse(text.Substring(1 + 2 * i, 2), NumberStyles.HexNumber)).ToArray();
                    if (rec.Length < 5 || rec[0] != rec.Length - 5 || rec.Sum(b => b) % 256 != 0)
                        throw new FormatException("line " + line + ": bad length or checksum");
                    int address = upper + (rec[1] << 8 | rec[2]);
                    switch (rec[3])
                    {
                        case 0: for (int i = 0; i < rec[0]; i++) bytes[address + i] = rec[4 + i]; break;
                        case 1: end = true; break;
                        case 2: upper = (rec[4] << 8 | rec[5]) << 4; break;
                        case 4: upper = (rec[4] << 8 | rec[5]) << 16; break;
                        default: throw new FormatException("line " + line + ": unknown record type " + rec[3]);
                    }
                }
                if (!end)
                    throw new FormatException("no end-of-file record");
            }
            catch (Exception ex) when (ex is FormatException || ex is IOException || ex is UnauthorizedAccessException)
            {
                HexFileValidate?.Invoke(this, new clsHexFileValidateEventArgs { eventType = clsHexFileValidateEventArgs.EventType.Message, message = ex.Message });
                return;
            }
            HexFileValidate?.Invoke(this, new clsHexFileValidateEventArgs { eventType = clsHexFileValidateEventArgs.EventType.Valid });
            if (validateOnly)
            {
                parseSuccessful = true;
                return;
            }

            // Every instruction word takes four bytes of the file (the fourth is a phantom byte) and
            // two PC addresses, so a word's PC address is its file byte address / 2.
            Parse(clsHexFileParseEventArgs.EventType.Start, null);
            clsDevice device = rParseSetting.device;
            rows.Clear();
            progWordsUsed = configWordsUsed = eeWordsUsed = 0;
            foreach (var word in bytes.Where(b => b.Key % 4 < 3).GroupBy(b => b.Key / 4 * 2))
            {
                int pc = word.Key;
                if (pc >= device.configStart && pc <= device.configEnd)
                {
                    configWordsUsed++;
                    continue;
                }
                if (pc >= device.progEnd)
                {
                    Parse(clsHexFileParseEventArgs.EventType.Message, string.Format("Address 0x{0:X6} is outside the memory of the {1}", pc, device.name));
                    Parse(clsHexFileParseEventArgs.EventType.ParseFailed, null);
                    return;
                }
                int rowAddress = pc - pc % (device.rowSize * 2);
                if (!rows.TryGetValue(rowAddress, out int[] row))
                    rows[rowAddress] = row = Enumerable.Repeat(0xFFFFFF, device.rowSize).ToArray();
                int value = row[pc % (device.rowSize * 2) / 2];
                foreach (var b in word)
                    value = value & ~(0xFF << 8 * (b.Key % 4)) | b.Value << 8 * (b.Key % 4);
                row[pc % (device.rowSize * 2) / 2] = value;
                progWordsUsed++;
            }
            progRowsUsed = rows.Count;
            parseSuccessful = true;
            Parse(clsHexFileParseEventArgs.EventType.Finished, null);
        }

        void Parse(clsHexFileParseEventArgs.EventType type, string message)
        {
            HexFileParse?.Invoke(this, new clsHexFileParseEventArgs { eventType = type, message = message });
        }
    }

    public static class clsds30Loader
    {
        public delegate void WriteingDelegate(object sender, clsWriteingEventArgs e);
        public static event WriteingDelegate Writeing;

        const byte Hello = 0xC1, WriteRow = (byte)'W', Done = (byte)'X', Ok = (byte)'K';

        public static void Initialize(string path, ref bool result)
        {
            result = true;
        }

        public static void Write(clsDevice device, clsHex hex, clsWriteSettings settings, int firmwareOnly, ref bool writeSuccessful)
        {
            writeSuccessful = false;
            Raise(clsWriteingEventArgs.EventType.programmingStart, "Searching for the bootloader on " + settings.portName + "...");
            using (SerialPort port = new SerialPort(settings.portName, settings.baudRate))
            {
                port.Open();
                DateTime start = DateTime.UtcNow;
                bool found = false;
                while (!found && DateTime.UtcNow.Subtract(start).TotalMilliseconds < settings.timeout)
                {
                    port.Write(new[] { Hello }, 0, 1);
                    found = Reply(port, 250) == Ok;
                }
                if (!found)
                {
                    Raise(clsWriteingEventArgs.EventType.programmingStop, "No bootloader answered before the timeout");
                    return;
                }
                // Hellos sent before the bootloader started are answered together: drop the extra answers.
                System.Threading.Thread.Sleep(200);
                port.DiscardInBuffer();
                Raise(clsWriteingEventArgs.EventType.programmingMessage, "Found the " + device.name + " bootloader");

                if (settings.writeProgram)
                {
                    Raise(clsWriteingEventArgs.EventType.writeProgramStart, "Writing " + hex.rows.Count + " flash rows...");
                    Raise(clsWriteingEventArgs.EventType.pgmStepStart, null, 0);
                    int written = 0;
                    foreach (var row in hex.rows)
                    {
                        // 'W', row address (3 bytes, high first), the words (3 bytes each, low first), checksum
                        byte[] frame = new byte[1 + 3 + device.rowSize * 3 + 1];
                        frame[0] = WriteRow;
                        frame[1] = (byte)(row.Key >> 16); frame[2] = (byte)(row.Key >> 8); frame[3] = (byte)row.Key;
                        for (int i = 0; i < device.rowSize; i++)
                            for (int b = 0; b < 3; b++)
                                frame[4 + i * 3 + b] = (byte)(row.Value[i] >> 8 * b);
                        frame[frame.Length - 1] = (byte)-frame.Skip(1).Sum(x => x);
                        port.Write(frame, 0, frame.Length);
                        if (Reply(port, 2000) != Ok)
                        {
                            Raise(clsWriteingEventArgs.EventType.pgmStepEnd, null, 0);
                            Raise(clsWriteingEventArgs.EventType.programmingStop, string.Format("The bootloader refused the row at 0x{0:X6}", row.Key));
                            return;
                        }
                        Raise(clsWriteingEventArgs.EventType.pgmStepProgress, null, ++written * 100 / hex.rows.Count);
                    }
                    Raise(clsWriteingEventArgs.EventType.pgmStepEnd, null, 0);
                    Raise(clsWriteingEventArgs.EventType.writeProgramEnd, written + " rows written");
                }
                port.Write(new[] { Done }, 0, 1);
                writeSuccessful = Reply(port, 2000) == Ok;
                Raise(clsWriteingEventArgs.EventType.programmingStop, writeSuccessful ? "Programming finished, the device restarts" : "The bootloader did not confirm the end");
            }
        }

        static int Reply(SerialPort port, int milliseconds)
        {
            port.ReadTimeout = milliseconds;
            try { return port.ReadByte(); }
            catch (TimeoutException) { return -1; }
        }

        static void Raise(clsWriteingEventArgs.EventType type, string message, int percent = 0)
        {
            Writeing?.Invoke(null, new clsWriteingEventArgs { eventType = type, message = message, tabLevel = percent });
        }
    }
}
