/*
 * Wraps one hub connection as the focuser: every member sends one command tagged with the
 * focuser's device letter and waits for the hub's reply. Setters send a single command with its
 * value. Getters fetch a fresh configuration or status snapshot on each call and return one field
 * of it, so two reads are two exchanges and their values may come from different moments.
 * FocuserConfiguration and FocuserStatus turn the key/value dictionary from the reply into typed
 * fields, parsing numbers with the invariant culture. A missing key or a malformed number throws
 * during that parse.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Optec.Gemini
{
    /// <summary>The hub's focuser. Every member is one exchange with the hub.</summary>
    public class Focuser
    {
        private readonly HubLink link;

        internal Focuser(HubLink link) { this.link = link; }

        /// <summary>
        /// A null value adds nothing after the command; with a value, MoveTo(5000) corresponds to
        /// "&lt;F100MOVABS5000&gt;" in the form GeminiCommands describes.
        /// </summary>
        private Dictionary<string, string> Send(string command, object value = null) => link.Send(GeminiCommands.Focuser, command, value);

        public FocuserConfiguration CurrentConfiguration => new FocuserConfiguration(Send(GeminiCommands.GetConfiguration));
        public FocuserStatus CurrentStatus => new FocuserStatus(Send(GeminiCommands.GetStatus));

        public void Home() => Send(GeminiCommands.Home);
        public void Center() => Send(GeminiCommands.Center);
        public void Halt() => Send(GeminiCommands.Halt);
        public void MoveTo(int steps) => Send(GeminiCommands.MoveAbsolute, steps);
        /// <summary>
        /// Uses the hub's device letter, not the focuser's, so it restarts the whole hub, which is
        /// then in its bootloader for a few seconds after answering.
        /// </summary>
        public void Reboot() => link.Send(GeminiCommands.Hub, GeminiCommands.Reboot);
        public void ResetFoc() => Send(GeminiCommands.ResetFocuser);
        public void SetNickname(string nickname) => Send(GeminiCommands.SetNickname, nickname);
        /// <summary>
        /// Char plus string concatenates, so mode 'B' and value -12 send "B-12", the mode letter
        /// followed by the value.
        /// </summary>
        public void SetTemperatureCompensationCoefficient(char mode, int value) => Send(GeminiCommands.SetTempCoefficient, mode + value.ToString(CultureInfo.InvariantCulture));
        public void SetTemperatureCompensationMode(char mode) => Send(GeminiCommands.SetTempCompMode, mode);
        public void SetDeviceType(char type) => Send(GeminiCommands.SetDeviceType, type);
        /// <summary>
        /// Booleans go out as 1 or 0, the 0|1 form the setting commands take.
        /// </summary>
        public void EnableTemperatureCompensation(bool enable) => Send(GeminiCommands.EnableTempComp, enable ? 1 : 0);
        public void SetBacklashCompensationSteps(int steps) => Send(GeminiCommands.SetBacklashSteps, steps);
        public void SetBacklashCompensationMode(bool enable) => Send(GeminiCommands.SetBacklashEnabled, enable ? 1 : 0);
        public void SetTemperatureCompensationModeAtStartup(bool enable) => Send(GeminiCommands.SetTempCompAtStart, enable ? 1 : 0);
        public void SetHomeAtStart(bool enable) => Send(GeminiCommands.SetHomeAtStart, enable ? 1 : 0);

        /// <summary>
        /// Each of these getters costs a full GETCFG or GETSTA exchange; to read several fields at
        /// once, take CurrentConfiguration or CurrentStatus once and read them from that snapshot.
        /// </summary>
        public char TemperatureCompensationMode => CurrentConfiguration.TemperatureCompensationMode;
        public char DeviceType => CurrentConfiguration.DeviceType;
        public bool TemperatureCompensationEnabled => CurrentStatus.TemperatureCompensationEnabled;
        public bool TemperatureCompensationEnabledAtStartup => CurrentConfiguration.TemperatureCompensationEnabledAtStartup;
        public bool Homing => CurrentStatus.Homing;
        public bool Homed => CurrentStatus.Homed;
        public bool Moving => CurrentStatus.Moving;
        public bool BacklashCompensationEnabled => CurrentConfiguration.BacklashCompensationEnabled;
        public bool RemoteInOutControllerDetected => CurrentStatus.RemoteInOutControllerDetected;
        public int BacklashCompensationSteps => CurrentConfiguration.BacklashCompensationSteps;
        public int PositionInSteps => CurrentStatus.PositionInSteps;
        public int MaxPositionInSteps => CurrentConfiguration.MaximumPosition;
        public double StepSizeInMicrons => CurrentConfiguration.StepSizeInMicrons;
        public double TemperatureInCelsius => CurrentStatus.TemperatureInCelsius;
    }

    public class FocuserConfiguration
    {
        internal FocuserConfiguration(Dictionary<string, string> v)
        {
            Nickname = v["Nickname"];
            // Builds five values in the order A to E from the keys TempCoeffA through TempCoeffE,
            // so index 0 is mode A and index 4 is mode E.
            TemperatureCoefficients = "ABCDE".Select(mode => int.Parse(v["TempCoeff" + mode], CultureInfo.InvariantCulture)).ToList();
            MaximumPosition = int.Parse(v["MaxPosition"], CultureInfo.InvariantCulture);
            StepSizeInMicrons = double.Parse(v["StepSize"], CultureInfo.InvariantCulture);
            // Only the exact text "1" counts as true; "0", "true" or any other text reads as
            // false.
            BacklashCompensationEnabled = v["BacklashEnabled"] == "1";
            BacklashCompensationSteps = int.Parse(v["BacklashSteps"], CultureInfo.InvariantCulture);
            HomeAtStartup = v["HomeAtStart"] == "1";
            TemperatureCompensationEnabledAtStartup = v["TempCompAtStart"] == "1";
            // Takes the first character of the reported text; an empty value throws
            // IndexOutOfRangeException.
            TemperatureCompensationMode = v["TempCompMode"][0];
            DeviceType = v["DeviceType"][0];
        }

        /// <summary>
        /// Internal, so callers outside the library reach it only through Focuser's forwarding
        /// property.
        /// </summary>
        internal double StepSizeInMicrons { get; }
        internal char DeviceType { get; }
        public string Nickname { get; }
        /// <summary>One per mode, A..E.</summary>
        public List<int> TemperatureCoefficients { get; }
        public int MaximumPosition { get; }
        public bool BacklashCompensationEnabled { get; }
        public int BacklashCompensationSteps { get; }
        public bool HomeAtStartup { get; }
        public bool TemperatureCompensationEnabledAtStartup { get; }
        public char TemperatureCompensationMode { get; }
    }

    public class FocuserStatus
    {
        internal FocuserStatus(Dictionary<string, string> v)
        {
            PositionInSteps = int.Parse(v["Position"], CultureInfo.InvariantCulture);
            Moving = v["Moving"] == "1";
            Homing = v["Homing"] == "1";
            Homed = v["Homed"] == "1";
            TemperatureProbeDetected = v["TempProbe"] == "1";
            // The invariant culture keeps "21.5" as 21.5 on a PC whose locale writes decimals with
            // a comma.
            TemperatureInCelsius = double.Parse(v["Temperature"], CultureInfo.InvariantCulture);
            TemperatureCompensationEnabled = v["TempComp"] == "1";
            RemoteInOutControllerDetected = v["RemoteIO"] == "1";
        }

        internal int PositionInSteps { get; }
        internal bool Moving { get; }
        internal bool Homing { get; }
        internal bool Homed { get; }
        internal double TemperatureInCelsius { get; }
        internal bool TemperatureCompensationEnabled { get; }
        internal bool RemoteInOutControllerDetected { get; }
        public bool TemperatureProbeDetected { get; }
    }
}
