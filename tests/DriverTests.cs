using System;
using System.Reflection;
using System.Threading;
using ASCOM;
using ASCOM.DalroTix;
using ASCOM.Utilities;
using Xunit;

public class DriverTests : IDisposable
{
    private readonly HubStandIn hub = HubStandIn.Start();

    public DriverTests() => SharedResources.GetGeminiConnectionManager(0).SetHubConnectionEndpoint(hub.Endpoint);

    public void Dispose()
    {
        SharedResources.GetGeminiConnectionManager(0).DisconnectAllClients();
        hub.Dispose();
    }

    private static void Profile(string progId, string name, string value)
    {
        using (var profile = new Profile { DeviceType = "Focuser" })
            profile.WriteValue(progId, name, value);
    }

    [Fact]
    public void ProfileSettingsFallBackAndParse()
    {
        var create = typeof(SharedResources).GetMethod("CreateConnectionString", BindingFlags.NonPublic | BindingFlags.Static);
        string saved = Environment.GetEnvironmentVariable("GeminiIntegrationTestEndpoint");
        try
        {
            Environment.SetEnvironmentVariable("GeminiIntegrationTestEndpoint", null);
            Assert.Equal("127.0.0.1:9760", create.Invoke(null, new object[] { 7 }));
            Environment.SetEnvironmentVariable("GeminiIntegrationTestEndpoint", "127.0.0.1:4000");
            Assert.Equal("127.0.0.1:4000", create.Invoke(null, new object[] { 7 }));
            SharedResources.SetConnectionString(7, "/dev/ttyS7");
            Assert.Equal("/dev/ttyS7", create.Invoke(null, new object[] { 7 }));
        }
        finally
        {
            // Restores the variable so later tests see the value the process had.
            Environment.SetEnvironmentVariable("GeminiIntegrationTestEndpoint", saved);
        }

        SharedResources.SetTemperatureOffset(7, -1.5);
        Assert.Equal(-1.5, SharedResources.GetTemperatureOffset(7));
        // A value that is not a number reads back as 0.0, and the default name of mode C is Mode
        // C.
        Profile("ASCOM.DalroTix7.Focuser", "TemperatureOffset", "warm");
        Assert.Equal(0.0, SharedResources.GetTemperatureOffset(7));
        Assert.Equal("Mode C", SharedResources.GetTCName(7, 'C'));
        SharedResources.SetTCName(7, 'C', "Winter");
        Assert.Equal("Winter", SharedResources.GetTCName(7, 'C'));
    }

    [Fact]
    public void RegisterSecondGeminiIsOnlyTrueForRegisteredHubAndExactTrue()
    {
        using (var profile = new Profile { DeviceType = "Focuser" })
        {
            // Unregistering first makes the check start with no registered hub, where the answer
            // is false. Afterwards only the exact text True counts.
            profile.Unregister(SharedResources.FocuserDriverId);
            Assert.False(SharedResources.RegisterSecondGemini);
            try
            {
                Profile(SharedResources.FocuserDriverId, "SecondGemini", "True");
                Assert.True(SharedResources.RegisterSecondGemini);
                Profile(SharedResources.FocuserDriverId, "SecondGemini", "true");
                Assert.False(SharedResources.RegisterSecondGemini);
            }
            finally
            {
                // Removes the registration again, together with the planted value.
                profile.Unregister(SharedResources.FocuserDriverId);
            }
        }
    }

    [Theory]
    [InlineData("GetDeviceNickname", "SetDeviceNickname", "Main focuser")]
    [InlineData("GetBacklashCompSteps", "SetBacklashCompSteps", "77")]
    [InlineData("GetBacklashCompEnabled", "SetBacklashCompEnabled", "False")]
    [InlineData("GetTempComp", "SetTempComp", "True")]
    [InlineData("GetTempCompAtStart", "SetTempCompAtStart", "True")]
    [InlineData("GetSelectedTempCompMode", "SetTempCompMode", "C")]
    [InlineData("GetDeviceType", "SetDeviceType", "B")]
    [InlineData("GetTempCoeffName", "SetTempCoeffName", "Summer")]
    [InlineData("GetTempOffset", "SetTempOffset", "-1.5")]
    public void FocuserSetActionsAreReadBack(string get, string set, string value)
    {
        var focuser = new Focuser { Connected = true };
        // Coefficient names take mode|name to set and the mode letter to read, as in B|Summer and
        // B.
        bool named = get == "GetTempCoeffName";
        focuser.Action(set, named ? "B|" + value : value);
        Assert.Equal(value, focuser.Action(get, named ? "B" : string.Empty));
    }

    [Fact]
    public void FocuserActionsRefuseUnknownNamesAndBadParameters()
    {
        var focuser = new Focuser { Connected = true };
        Assert.Throws<ActionNotImplementedException>(() => focuser.Action("Dance", ""));
        // With hub 0's connection string set to the network endpoint, the driver reports a Network
        // connection.
        SharedResources.SetConnectionString(0, hub.Endpoint);
        Assert.Equal("Network", focuser.Action("GetConnectionType", ""));
        focuser.Action("SetTempCoeffValue", "E|-12");
        Assert.Equal("-12", focuser.Action("GetTempCoeffValue", "E"));
        // Mode F is refused, as are a missing value and a non-numeric one. Unparsable values for
        // the other verbs throw FormatException instead.
        Assert.Throws<DriverException>(() => focuser.Action("GetTempCoeffValue", "F"));
        Assert.Throws<DriverException>(() => focuser.Action("SetTempCoeffValue", "A"));
        Assert.Throws<DriverException>(() => focuser.Action("SetTempCoeffValue", "A|x"));
        Assert.Throws<FormatException>(() => focuser.Action("SetBacklashCompSteps", "many"));
        Assert.Throws<FormatException>(() => focuser.Action("SetTempComp", "yes"));
        Assert.Equal("1.2.3", focuser.Action("GetFirmwareVersion", ""));
        focuser.Action("HomeDevice", "");
        // Homing shows at once; IsMoving is then polled until the move ends before IsHomed is
        // read.
        Assert.Equal("True", focuser.Action("GetIsHoming", ""));
        while (focuser.IsMoving)
            Thread.Sleep(20);
        Assert.Equal("True", focuser.Action("GetIsHomed", ""));
        // Drops the hub connection, so the driver shows as disconnected.
        focuser.Action("ForceHubDisconnect", "");
        Assert.False(focuser.Connected);
    }

    [Fact]
    public void RotatorActionsAreReadBackAndRefuseUnknownNames()
    {
        var rotator = new Rotator { Connected = true };
        // The rotator refuses CenterDevice, yet accepts the settings verbs and connects or
        // disconnects hub 0's shared telescope.
        Assert.Throws<ActionNotImplementedException>(() => rotator.Action("CenterDevice", ""));
        rotator.Action("SetDeviceNickname", "Top");
        rotator.Action("SetBacklashCompSteps", "33");
        rotator.Action("SetBacklashCompEnabled", "True");
        Assert.Equal("Top|33|True", string.Join("|", rotator.Action("GetDeviceNickname", ""), rotator.Action("GetBacklashCompSteps", ""), rotator.Action("GetBacklashCompEnabled", "")));
        Assert.Throws<FormatException>(() => rotator.Action("SetBacklashCompSteps", "x"));
        rotator.Action("ConnectTelescope", "");
        Assert.True(SharedResources.GetTelescope(0).Connected);
        rotator.Action("DisconnectTelescope", "");
        Assert.False(SharedResources.GetTelescope(0).Connected);
    }

    [Fact]
    public void RotatorAnglesFollowSyncAndWrapAcrossZero()
    {
        var rotator = new Rotator { Connected = true };
        void Wait() { while (rotator.IsMoving) Thread.Sleep(20); }
        rotator.MoveMechanical(100);
        Wait();
        // Syncing to 10 at mechanical 100 puts the sky angle 90 below the mechanical one.
        rotator.Sync(10);
        SharedResources.GetGeminiConnectionManager(1).SetHubConnectionEndpoint(hub.Endpoint);
        var second = new ASCOM.DalroTix.MultiInstance.Rotator { Connected = true };
        // A second hub's sync to 200 must leave hub 0's saved offset alone, which a fresh Rotator
        // reads back.
        second.Sync(200);
        second.Dispose();
        new Rotator(); // reads hub 0's saved offset again
        Assert.Equal(10, rotator.Position, 2);
        // Sky 40 is mechanical 130. Moving -150 gives -20, wrapped to 340, and moving +30 from 340
        // gives 370, wrapped to 10.
        rotator.MoveAbsolute(40);
        Wait();
        Assert.Equal(130, rotator.MechanicalPosition, 2);
        rotator.Move(-150);
        Wait();
        Assert.Equal(340, rotator.MechanicalPosition, 2);
        rotator.Move(30);
        Wait();
        Assert.Equal(10, rotator.MechanicalPosition, 2);
        // Syncing to the mechanical angle makes sky and mechanical angles equal again for later
        // tests.
        rotator.Sync(rotator.MechanicalPosition);
    }

    [Fact]
    public void FocuserTemperatureAddsOffsetAndNeedsProbe()
    {
        SharedResources.SetTemperatureOffset(0, 2.5);
        var focuser = new Focuser { Connected = true };
        // The instance keeps the 2.5 it read when set up, so resetting the saved offset afterwards
        // does not change its reading.
        SharedResources.SetTemperatureOffset(0, 0);
        Assert.Equal(SharedResources.GetGemini(0).FocusControllerInstance.TemperatureInCelsius + 2.5, focuser.Temperature, 1);
        hub.Server.TemperatureProbe = false;
        // Without the probe, reading the temperature throws DriverException.
        Assert.Throws<DriverException>(() => focuser.Temperature);
    }

    [Fact]
    public void TempCompSetupFormSendsChangedValuesAndModeOnClose()
    {
        var focuser = new Focuser { Connected = true };
        focuser.Action("SetTempCompMode", "A");
        // The parameterless constructor must build and dispose without a focuser.
        new ASCOM.DalroTix.UI.TempCompSetupForm().Dispose();
        // Kept so the coefficient can be put back at the end.
        var originalB = focuser.Action("GetTempCoeffValue", "B");
        var form = new ASCOM.DalroTix.UI.TempCompSetupForm(focuser);
        Func<string, object> field = name => typeof(ASCOM.DalroTix.UI.TempCompSetupForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        Action<string> call = name => typeof(ASCOM.DalroTix.UI.TempCompSetupForm).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
        call("TempCompSetupForm_Load");
        Assert.True(((System.Windows.Forms.RadioButton)field("ModeA")).Checked);
        ((System.Windows.Forms.TextBox)field("CoeffB")).Text = "-33";
        ((System.Windows.Forms.TextBox)field("NameB")).Text = "Spring";
        // Apply sends the changed B coefficient and name but keeps mode A; the second Apply puts B
        // back.
        call("ApplyBTN_Click");
        Assert.Equal("-33", focuser.Action("GetTempCoeffValue", "B"));
        Assert.Equal("Spring", focuser.Action("GetTempCoeffName", "B"));
        Assert.Equal("A", focuser.Action("GetSelectedTempCompMode", ""));
        ((System.Windows.Forms.TextBox)field("CoeffB")).Text = originalB;
        call("ApplyBTN_Click");
        Assert.Equal(originalB, focuser.Action("GetTempCoeffValue", "B"));
        ((System.Windows.Forms.RadioButton)field("ModeD")).Checked = true;
        // Closing sends the mode chosen on the form, here D.
        call("CloseBTN_Click");
        Assert.Equal("D", focuser.Action("GetSelectedTempCompMode", ""));
    }
}
