/*
 * Wraps one hub connection as the rotator, sending each command with the rotator's device letter.
 * Configuration and status replies are parsed into typed snapshots, and every getter fetches a new
 * snapshot. Position combines the mechanical angle from status with SkyPAOffset, which no member
 * here sends to the hub. For example, a mechanical 350000 with offset 20 gives 370 % 360 = 10
 * degrees; a mechanical 10000 with offset -30 gives -20, because C# % keeps the sign, and then
 * (-20 + 360) % 360 = 340.
 */
using System.Collections.Generic;
using System.Globalization;

namespace Optec.Gemini
{
    /// <summary>The hub's rotator. Angles on the device are mechanical, in thousandths of a degree;
    /// Position adds the sky offset, which is held here in memory (the driver saves it).</summary>
    public class Rotator
    {
        private readonly HubLink link;

        internal Rotator(HubLink link) { this.link = link; }

        /// <summary>
        /// Addresses the rotator's device letter; a null value sends the bare command.
        /// </summary>
        private Dictionary<string, string> Send(string command, object value = null) => link.Send(GeminiCommands.Rotator, command, value);

        public RotatorConfiguration CurrentConfiguration => new RotatorConfiguration(Send(GeminiCommands.GetConfiguration));
        public RotatorStatus CurrentStatus => new RotatorStatus(Send(GeminiCommands.GetStatus));

        public void Home() => Send(GeminiCommands.Home);
        public void Halt() => Send(GeminiCommands.Halt);
        /// <summary>The device lands on the angle modulo one turn (360000).</summary>
        public void MoveToRotator(int thousandthsOfDegree) => Send(GeminiCommands.MoveRotator, thousandthsOfDegree);
        public void SetNickname(string nickname) => Send(GeminiCommands.SetNickname, nickname);
        public void SetBacklashCompensationSteps(int steps) => Send(GeminiCommands.SetBacklashSteps, steps);
        /// <summary>
        /// Booleans are sent as 1 or 0, matching the 0|1 settings.
        /// </summary>
        public void SetBacklashCompensationMode(bool enable) => Send(GeminiCommands.SetBacklashEnabled, enable ? 1 : 0);
        public void SetDirectionReversed(bool reversed) => Send(GeminiCommands.SetReversed, reversed ? 1 : 0);
        public void SetHomeAtStartup(bool enable) => Send(GeminiCommands.SetHomeAtStart, enable ? 1 : 0);

        /// <summary>True while the hub is open.</summary>
        public bool Connected => link.IsOpen;
        /// <summary>
        /// Each getter is its own GETSTA or GETCFG exchange, so values read one after another are
        /// not one consistent snapshot.
        /// </summary>
        public bool Homed => CurrentStatus.Homed;
        public bool Homing => CurrentStatus.Homing;
        public bool Moving => CurrentStatus.Moving;
        public bool BacklashCompensationEnabled => CurrentConfiguration.BacklashCompensationEnabled;
        /// <summary>
        /// Comes from the configuration's "Reversed" key, which SetDirectionReversed writes.
        /// </summary>
        public bool DirectionReversed => CurrentConfiguration.DirectionReversed;
        public string Nickname => CurrentConfiguration.Nickname;
        public int BacklashCompensationSteps => CurrentConfiguration.BacklashCompensationSteps;
        /// <summary>Steps in one turn.</summary>
        public int MaxPositionInSteps => CurrentConfiguration.StepsPerTurn;

        /// <summary>Sky angle less mechanical angle, in degrees.</summary>
        public float SkyPAOffset { get; set; }

        /// <summary>The sky angle in degrees, 0..360: mechanical + SkyPAOffset.</summary>
        public float Position => ((CurrentStatus.PositionInInstPA / 1000.0f + SkyPAOffset) % 360.0f + 360.0f) % 360.0f;
    }

    public class RotatorConfiguration
    {
        internal RotatorConfiguration(Dictionary<string, string> v)
        {
            // A missing key throws KeyNotFoundException, so the reply must carry all six keys.
            Nickname = v["Nickname"];
            BacklashCompensationEnabled = v["BacklashEnabled"] == "1";
            BacklashCompensationSteps = int.Parse(v["BacklashSteps"], CultureInfo.InvariantCulture);
            HomeAtStartup = v["HomeAtStart"] == "1";
            // Only the exact text "1" reads as true.
            DirectionReversed = v["Reversed"] == "1";
            // Exposed through Rotator.MaxPositionInSteps.
            StepsPerTurn = int.Parse(v["StepsPerTurn"], CultureInfo.InvariantCulture);
        }

        internal bool DirectionReversed { get; }
        internal int StepsPerTurn { get; }
        public string Nickname { get; }
        public bool BacklashCompensationEnabled { get; }
        public int BacklashCompensationSteps { get; }
        public bool HomeAtStartup { get; }
    }

    /// <summary>Angles in thousandths of a degree, mechanical.</summary>
    public class RotatorStatus
    {
        internal RotatorStatus(Dictionary<string, string> v)
        {
            // Mechanical angle in thousandths of a degree, with no sky offset applied; "90000"
            // means 90 degrees.
            PositionInInstPA = int.Parse(v["Position"], CultureInfo.InvariantCulture);
            // Parsed the same way as Position; a missing or non-numeric "Target" throws.
            TargetPositionInInstPA = int.Parse(v["Target"], CultureInfo.InvariantCulture);
            Moving = v["Moving"] == "1";
            Homing = v["Homing"] == "1";
            Homed = v["Homed"] == "1";
        }

        internal bool Moving { get; }
        internal bool Homing { get; }
        internal bool Homed { get; }
        /// <summary>
        /// Public, so callers can read the raw mechanical angle that Rotator.Position converts to a
        /// sky angle.
        /// </summary>
        public int PositionInInstPA { get; }
        public int TargetPositionInInstPA { get; }
    }
}
