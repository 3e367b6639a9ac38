using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AltAzEngine;
using ASCOM.DalroTix;
using ASCOM.DeviceInterface;
using Optec;
using Xunit;

public class AltAzTests
{
    /// <summary>
    /// SiderealDegreesPerSecond is one turn of hour angle per sidereal day of 86164.0989 s, about
    /// 0.0041781 degrees per second.
    /// </summary>
    const double Rad = Math.PI / 180, SiderealDegreesPerSecond = 360 / 86164.0989;

    /// <summary>Horizon position (azimuth from north through east) of hour angle and declination, and the textbook
    /// parallactic angle q (positive west of the meridian); the engine's angle is the derotation angle, -q.</summary>
    static (double alt, double az, double q) Sky(double lat, double ha, double dec)
    {
        // The azimuth's atan2 negates the east-west part so that a negative hour angle, east of
        // the meridian, gives 0 to 180. On the meridian sin(ha) is 0, so q is 0 while
        // tan(lat)cos(dec) exceeds sin(dec).
        double f = lat * Rad, h = ha * Rad, d = dec * Rad;
        return (Math.Asin(Math.Sin(f) * Math.Sin(d) + Math.Cos(f) * Math.Cos(d) * Math.Cos(h)) / Rad,
            Math.Atan2(-Math.Cos(d) * Math.Sin(h), Math.Sin(d) * Math.Cos(f) - Math.Cos(d) * Math.Cos(h) * Math.Sin(f)) / Rad,
            Math.Atan2(Math.Sin(h), Math.Tan(f) * Math.Cos(d) - Math.Sin(d) * Math.Cos(h)) / Rad);
    }

    static void WaitFor(Func<bool> condition)
    {
        // Polls at most 500 times at 20 ms, about 10 s, and returns quietly on timeout so that the
        // next assertion reports the failure.
        for (int i = 0; i < 500 && !condition(); i++)
            Thread.Sleep(20);
    }

    /// <summary>
    /// One case east and one west of the meridian. At hour angle -45 the reference q is about -105,
    /// so the engine's angle is about +105.
    /// </summary>
    [Theory]
    [InlineData(40, -45, 60)]
    [InlineData(40, 135, 60)]
    public void HorizonGivesHourAngleDeclinationParallacticAngleAndRate(double lat, double ha, double dec)
    {
        var s = Sky(lat, ha, dec);
        double angle = AltitudeAzimuthLibrary.FindParallacticAngle(lat, s.az, s.alt);
        Assert.Equal(ha, AltitudeAzimuthLibrary.HourAngle(lat, s.az, s.alt), 1e-6);
        Assert.Equal(dec, AltitudeAzimuthLibrary.Declination(lat, s.az, s.alt), 1e-6);
        Assert.Equal(-s.q, angle, 1e-6);
        Assert.Equal(-Math.Sign(ha), Math.Sign(angle));
        // The rate is the change of the derotation angle as the hour angle runs at the sidereal rate.
        double rate = -(Sky(lat, ha + 0.001, dec).q - Sky(lat, ha - 0.001, dec).q) / (0.002 / SiderealDegreesPerSecond);
        Assert.Equal(rate, AltitudeAzimuthLibrary.RotationRate(lat, s.az, s.alt), 1e-9);
    }

    [Theory]
    [InlineData(180, 50)]
    public void ParallacticAngleIsZeroOnTheMeridian(double az, double alt)
    {
        Assert.Equal(0, AltitudeAzimuthLibrary.FindParallacticAngle(40, az, alt), 1e-9);
    }

    [Fact]
    public void BufferWrapsAtItsSize()
    {
        var buffer = new AltAzEngine.Buffer(3);
        for (int i = 1; i <= 4; i++)
            buffer.AddValue(i, -i);
        // The fourth value overwrites slot 0, leaving 4, 2, 3, and Index points at slot 1, the
        // next one to be written.
        Assert.Equal(new[] { 4f, 2, 3 }, buffer.BufferedData.Select(p => p.Item1));
        Assert.Equal(1, buffer.Index);
    }

    /// <summary>A mount held at one position, that can report a slew and a field angle.</summary>
    class Mount : ITelescopeV3
    {
        public double Altitude => 30;
        public double Azimuth => 100;
        public double SiteLatitude => 40;
        public bool Slewing { get; set; }
        public bool Connected { get; set; } = true;
        public string CommandString(string command, bool raw = false) => command == "mount.field_angle_degs" ? "12.5" : "0";
        public string Description => Name;
        public string DriverInfo => Name;
        public string DriverVersion => "1";
        public short InterfaceVersion => 3;
        public string Name => "Mount";
        public ArrayList SupportedActions => new ArrayList();
        public string Action(string actionName, string actionParameters) => "";
        public void CommandBlind(string command, bool raw = false) { }
        public bool CommandBool(string command, bool raw = false) => false;
        public void SetupDialog() { }
        public void Dispose() { }
    }

    /// <summary>
    /// A float, so the WaitFor conditions can compare it exactly with the core's ParallacticAngle.
    /// </summary>
    static readonly float Geometric = (float)AltitudeAzimuthLibrary.FindParallacticAngle(40, 100, 30);

    [Fact]
    public void ReverseDerotationFlipsTheSign()
    {
        var core = new CoreInstance(() => null, () => new Mount());
        WaitFor(() => core.ParallacticAngle == Geometric);
        Assert.Equal(Geometric, core.ParallacticAngle);
        double rate = core.RotationRate;
        core.ReverseDerotation = true;
        WaitFor(() => core.ParallacticAngle == -Geometric);
        Assert.Equal(-Geometric, core.ParallacticAngle);
        Assert.Equal(-rate, core.RotationRate);
        core.RunParallacticAngleCompensation = false;
    }

    [Fact]
    public void PWPathUsesTheMountsFieldAngle()
    {
        // With these two settings the core takes the field angle the Mount answers to
        // CommandString, 12.5, and reports it negated.
        var core = new CoreInstance(() => null, () => new Mount()) { UsePWCalculation = true, TelescopeProgID = "ASCOM.PWI4.Telescope" };
        WaitFor(() => core.ParallacticAngle != 0);
        Assert.Equal(-12.5f, core.ParallacticAngle);
        Assert.NotEqual(Geometric, core.ParallacticAngle);
        core.RunParallacticAngleCompensation = false;
    }

    static void WithHubRotator(Action<Optec.Gemini.Rotator> test)
    {
        using (var hub = HubStandIn.Start())
        {
            var gemini = new GeminiManager(hub.Endpoint, 0, null);
            gemini.GeminiInstance.ConnectClient(gemini.GeminiInstance.GetNewClientId());
            try { test(gemini.RotatorControllerInstance); }
            finally { gemini.GeminiInstance.DisconnectAllClients(); }
        }
    }

    [Fact]
    public void CoreKeepsTheRotatorsSkyAngle()
    {
        WithHubRotator(rotator =>
        {
            rotator.SkyPAOffset = 250;
            var core = new CoreInstance(() => rotator, () => new ASCOM.Simulator.Telescope { Connected = true });
            // The core first turns the sky angle to 0, about 50 degrees mechanically.
            WaitFor(() => rotator.Moving);
            WaitFor(() => !rotator.Moving);
            // 20 degrees back: a large negative error, which the core must still report as a move.
            float target = (rotator.Position + core.ParallacticAngle + 340) % 360, step = 360f / rotator.MaxPositionInSteps;
            core.MoveRotator(target);
            WaitFor(() => rotator.Moving);
            Assert.True(core.IsMoving);
            // Wraps the difference into -180..180 first, so crossing 0 counts as near: sky 0.5
            // against target 359.9 gives (0.5 - 359.9 + 540) % 360 - 180 = 0.6.
            Func<float> skyError = () => Math.Abs((rotator.Position + core.ParallacticAngle - target + 540) % 360 - 180);
            WaitFor(() => !rotator.Moving && skyError() < step && Math.Abs(core.ErrorInSteps) < 1);
            core.RunParallacticAngleCompensation = false;
            WaitFor(() => !rotator.Moving);
            Assert.InRange(skyError(), 0, step);
            Assert.InRange(Math.Abs(core.ErrorInSteps), 0, 1);
        });
    }

    [Fact]
    public void SlewWithoutCorrectionShiftsTheTarget()
    {
        WithHubRotator(rotator =>
        {
            float before = rotator.Position;
            // No mount until CorrectForSlews is off: the core's thread starts in its constructor.
            Mount mount = null;
            var core = new CoreInstance(() => rotator, () => mount) { CorrectForSlews = false };
            mount = new Mount { Slewing = true };
            core.MoveRotator(before + 90);
            // With the mount slewing and no correction, the +90 move never runs. The target
            // settles at the unmoved position plus the geometric angle, wrapped into 0-360.
            WaitFor(() => Math.Abs(core.TargetPosition - (before + Geometric + 360) % 360) < 0.01);
            core.RunParallacticAngleCompensation = false;
            Assert.Equal((before + Geometric + 360) % 360, core.TargetPosition, 0.01);
            Assert.Equal(before, rotator.Position);
        });
    }

    [Fact]
    public void AltAzModeStartsAndStopsTheCore()
    {
        // Saved before the mode starts, so the monitor form has it to apply when it loads.
        SharedResources.ReverseDerotation(0, true);
        SharedResources.GetTelescope(0).Connected = true;
        SharedResources.AltAzMode(0, true);
        CoreInstance core = SharedResources.AltAzCores(0);
        try
        {
            // The monitor applies the saved settings when it loads; its first tick shows that its loop runs.
            WaitFor(() => Application.OpenForms.OfType<AltAzMonitor>().FirstOrDefault()?.Controls["labelValues"].Text.Length > 0);
            Assert.True(core.ReverseDerotation);
        }
        finally
        {
            SharedResources.ReverseDerotation(0, false);
            SharedResources.AltAzMode(0, false);
        }
        // Switching the mode off removes the core, so the lookup throws; a second switch-off must
        // not fail.
        Assert.Throws<KeyNotFoundException>(() => SharedResources.AltAzCores(0));
        SharedResources.AltAzMode(0, false); // no core is running now
        Assert.False(core.RunParallacticAngleCompensation);
        Assert.False(SharedResources.GetTelescope(0).Connected);
        WaitFor(() => !Application.OpenForms.OfType<AltAzMonitor>().Any());
        Assert.Empty(Application.OpenForms.OfType<AltAzMonitor>());
    }
}
