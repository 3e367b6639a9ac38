// Stand-ins for two telescope drivers the alt-az mode talks to: a simulated mount
// (ASCOM.Simulator.Telescope) and a mount that also reports its field angle
// (ASCOM.PWI4.Telescope). Each tracks a fixed sky position from a fixed site; altitude, azimuth and
// field angle follow from the sidereal time now.
using System;
using System.Collections;
using System.Globalization;
using System.Runtime.InteropServices;
using ASCOM.DeviceInterface;

namespace ASCOM.Simulator
{
    [ProgId("ASCOM.Simulator.Telescope")]
    public class Telescope : ITelescopeV3
    {
        const double Rad = Math.PI / 180;
        public const double SiteLongitude = -75;
        readonly double rightAscension, declination = 30;
        bool connected;

        /// <summary>Tracks the sky position two hours east of the meridian at construction.</summary>
        public Telescope() { rightAscension = LocalSiderealTime(DateTime.UtcNow) + 2; }

        public bool Connected { get => connected; set => connected = value; }
        public virtual string Description => "Simulated alt-az mount tracking a fixed sky position";
        public string DriverInfo => Description;
        public string DriverVersion => "1.0";
        public short InterfaceVersion => 3;
        public virtual string Name => "Mount simulator";
        public ArrayList SupportedActions => new ArrayList();
        /// <summary>
        /// SiteLatitude is fixed at 40 and read-only in this stub, whereas the ASCOM telescope
        /// interface lets a driver's site latitude be set.
        /// </summary>
        public double SiteLatitude => 40;
        /// <summary>
        /// Slewing is always false in this stub: the mount only tracks its fixed position and never
        /// slews, unlike a simulator that reports true while a slew is under way.
        /// </summary>
        public bool Slewing => false;
        public double Altitude => Horizontal(DateTime.UtcNow).alt;
        public double Azimuth => Horizontal(DateTime.UtcNow).az;

        public string Action(string actionName, string actionParameters) =>
            throw new ActionNotImplementedException($"Action {actionName} is not implemented by {Name}.");
        public void CommandBlind(string command, bool raw = false) => CommandString(command, raw);
        public bool CommandBool(string command, bool raw = false) => bool.Parse(CommandString(command, raw));
        public virtual string CommandString(string command, bool raw = false) =>
            throw new DriverException($"{Name} does not know the command '{command}'.");
        /// <summary>
        /// SetupDialog shows nothing in this stub, whereas an ASCOM driver's SetupDialog opens its
        /// settings window.
        /// </summary>
        public void SetupDialog() { }
        public void Dispose() => connected = false;

        /// <summary>Local sidereal time in hours (GMST from the J2000 epoch, plus the longitude).</summary>
        static double LocalSiderealTime(DateTime utc)
        {
            double days = (utc - new DateTime(2000, 1, 1, 12, 0, 0, DateTimeKind.Utc)).TotalDays;
            double lst = (18.697374558 + 24.06570982441908 * days + SiteLongitude / 15) % 24;
            return lst < 0 ? lst + 24 : lst;
        }

        protected double HourAngle(DateTime utc) => (LocalSiderealTime(utc) - rightAscension) * 15 * Rad;

        (double alt, double az) Horizontal(DateTime utc)
        {
            if (!connected)
                throw new NotConnectedException($"{Name} is not connected.");
            double h = HourAngle(utc), d = declination * Rad, lat = SiteLatitude * Rad;
            double alt = Math.Asin(Math.Sin(lat) * Math.Sin(d) + Math.Cos(lat) * Math.Cos(d) * Math.Cos(h));
            double az = Math.Atan2(-Math.Cos(d) * Math.Sin(h), Math.Sin(d) * Math.Cos(lat) - Math.Cos(d) * Math.Cos(h) * Math.Sin(lat));
            return (alt / Rad, (az / Rad + 360) % 360);
        }

        /// <summary>Parallactic angle in degrees at the given time: 0 on the meridian, negative east of it.</summary>
        protected double ParallacticAngle(DateTime utc)
        {
            double h = HourAngle(utc), d = declination * Rad, lat = SiteLatitude * Rad;
            return Math.Atan2(Math.Sin(h), Math.Tan(lat) * Math.Cos(d) - Math.Sin(d) * Math.Cos(h)) / Rad;
        }
    }
}

namespace ASCOM.PWI4
{
    [ProgId("ASCOM.PWI4.Telescope")]
    public class Telescope : ASCOM.Simulator.Telescope
    {
        public override string Description => "Simulated alt-az mount that reports its field angle";
        public override string Name => "Field angle mount simulator";

        public override string CommandString(string command, bool raw = false)
        {
            if (!Connected)
                throw new NotConnectedException($"{Name} is not connected.");
            DateTime now = DateTime.UtcNow;
            switch (command)
            {
                case "mount.field_angle_degs":
                    return ParallacticAngle(now).ToString(CultureInfo.InvariantCulture);
                case "mount.field_angle_rate_degs_per_sec":
                    double change = ParallacticAngle(now.AddSeconds(1)) - ParallacticAngle(now.AddSeconds(-1));
                    change = (change + 540) % 360 - 180;
                    return (change / 2).ToString(CultureInfo.InvariantCulture);
                default:
                    return base.CommandString(command, raw);
            }
        }
    }
}
