/*
 * Tests the driver setup dialog's controller: which of Disconnected Invalid, Disconnected Valid
 * and Connected its state machine moves to, and how it builds and saves a candidate connection
 * string. It also tests the focuser, rotator and temperature compensation configuration
 * controllers. Each controller creates its own form in a private field named view, which the tests
 * read and fill by reflection before calling the controller's private apply methods. The
 * constructor points connection manager 0 and the stored TCP port at the in-process hub, so an
 * address typed without a port resolves to that hub. The configuration tests change one value on
 * the device behind the dialog, to check that applying writes only the fields the user edited.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ASCOM.DalroTix;
using ASCOM.DalroTix.UI;
using ASCOM.DalroTix.UI.TemperatureCompensation;
using Optec;
using Xunit;

public class SetupDialogTests : IDisposable
{
    private const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Instance;
    private readonly HubStandIn hub = HubStandIn.Start();
    private readonly IConnectionManager manager = SharedResources.GetGeminiConnectionManager(0);
    private Optec.Gemini.Focuser Focuser => SharedResources.GetGemini(0).FocusControllerInstance;
    private Optec.Gemini.Rotator Rotator => SharedResources.GetGemini(0).RotatorControllerInstance;

    public SetupDialogTests()
    {
        manager.SetHubConnectionEndpoint(hub.Endpoint);
        SharedResources.SetTCPPort(0, hub.Port);
    }

    public void Dispose()
    {
        manager.DisconnectAllClients();
        hub.Dispose();
    }

    private void OpenHub() => manager.ConnectClient(manager.GetNewClientId());

    internal static T Get<T>(object o, string name) => (T)o.GetType().GetField(name, Any).GetValue(o);

    private static void Call(object o, string name, params object[] args) => o.GetType().GetMethod(name, Any).Invoke(o, args);

    private static SetupDialogController Dialog(out SetupDialogForm view)
    {
        var controller = new SetupDialogController(0);
        view = Get<SetupDialogForm>(controller, "view");
        return controller;
    }

    /// <summary>
    /// CurrentState is looked up on UiControllerStateMachine itself, because reflection on the
    /// controller's own type does not return a private field declared on its base class.
    /// </summary>
    private static SetupDialogState State(SetupDialogController c) =>
        (SetupDialogState)typeof(UiControllerStateMachine).GetField("CurrentState", Any).GetValue(c);

    private static void Tcp(SetupDialogForm v, string address)
    {
        v.UseTcpEndpoint.Checked = true;
        v.NetworkAddress.Text = address;
    }

    /// <summary>
    /// Clearing both boxes leaves no endpoint, so the candidate string is empty and the state goes
    /// to Disconnected Invalid.
    /// </summary>
    private static void Neither(SetupDialogForm v) => v.UseTcpEndpoint.Checked = v.UseSerialEndpoint.Checked = false;

    /// <summary>Runs an action that shows a message box and clicks the button with the given text.</summary>
    internal static void Answer(string button, Action run)
    {
        var timer = new Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            // Ampersands are stripped because they mark keyboard accelerators in button text, so
            // "&Yes" matches "Yes". The timer is stopped before the click, so at most one button
            // is ever clicked.
            foreach (var b in Application.OpenForms.Cast<Form>().Where(f => f.Modal).SelectMany(f => f.Controls.OfType<Button>()))
                if (b.Text.Replace("&", "") == button) { timer.Stop(); b.PerformClick(); return; }
        };
        timer.Start();
        run();
        // Disposing the timer also stops it when no matching button was found.
        timer.Dispose();
    }

    [Fact]
    public void StartStateGoesConnectedValidOrInvalid()
    {
        var c = Dialog(out var v);
        Tcp(v, "127.0.0.1");
        State(c).HandleConnectionStringChanged();
        Assert.IsType<SetupDialogDisconnectedValidState>(State(c));

        c = Dialog(out v);
        Neither(v);
        State(c).HandleConnectionStringChanged();
        Assert.IsType<SetupDialogDisconnectedInvalidState>(State(c));

        // Once a client holds the hub open, the dialog starts Connected even with no endpoint
        // chosen, and shows the firmware read from the hub.
        OpenHub();
        c = Dialog(out v);
        Neither(v);
        State(c).HandleConnectionStringChanged();
        Assert.IsType<SetupDialogConnectedState>(State(c));
        Assert.Equal(manager.HubController.HubConfiguration.FirmwareVersion, v.FirmwareVersion.Text);
    }

    [Fact]
    public void OnlyAnEditToAValidStringIsSaved()
    {
        SharedResources.SetConnectionString(0, "before");
        var c = Dialog(out var v);
        Neither(v);
        State(c).HandleConnectionStringChanged();
        Tcp(v, "127.0.0.1");
        State(c).HandleConnectionStringChanged();
        Assert.IsType<SetupDialogDisconnectedValidState>(State(c));
        Assert.Equal(hub.Endpoint, SharedResources.GetConnectionString(0));
        Tcp(v, "127.0.0.2");
        State(c).HandleConnectionStringChanged();
        Assert.Equal("127.0.0.2:" + hub.Port, SharedResources.GetConnectionString(0));

        // An edit that leaves the string invalid does not overwrite the stored value.
        SharedResources.SetConnectionString(0, "kept");
        Neither(v);
        State(c).HandleConnectionStringChanged();
        Assert.IsType<SetupDialogDisconnectedInvalidState>(State(c));
        Assert.Equal("kept", SharedResources.GetConnectionString(0));
    }

    [Fact]
    public void ConnectAndDisconnectMoveOnOnlyWhenTheHubDid()
    {
        var c = Dialog(out var v);
        // With port 1 the connect attempt throws and the state stays Disconnected Valid; restoring
        // the hub port then lets the same state connect.
        SharedResources.SetTCPPort(0, 1);
        Tcp(v, "127.0.0.1");
        State(c).HandleConnectionStringChanged();
        Assert.ThrowsAny<Exception>(() => State(c).HandleConnectRequested());
        Assert.IsType<SetupDialogDisconnectedValidState>(State(c));

        SharedResources.SetTCPPort(0, hub.Port);
        State(c).HandleConnectRequested();
        Assert.IsType<SetupDialogConnectedState>(State(c));

        // Answering No to the confirmation keeps both the hub connection and the Connected state;
        // only Yes closes the hub and returns to Disconnected Valid.
        Answer("No", () => State(c).HandleDisconnectRequested());
        Assert.True(manager.HubController.IsOpen);
        Assert.IsType<SetupDialogConnectedState>(State(c));
        Answer("Yes", () => State(c).HandleDisconnectRequested());
        Assert.False(manager.HubController.IsOpen);
        Assert.IsType<SetupDialogDisconnectedValidState>(State(c));
    }

    [Fact]
    public void CandidateConnectionString()
    {
        var c = Dialog(out var v);
        v.UseSerialEndpoint.Checked = true;
        v.ComPortName.Text = "COM7";
        Assert.Equal("COM7", c.CreateCandidateConnectionString());

        SharedResources.SetTCPPort(0, 1234);
        Tcp(v, "127.0.0.5 - Ethernet");
        Assert.Equal("127.0.0.5:1234", c.CreateCandidateConnectionString());

        // When the address matches a discovered entry, that entry's port 9761 wins over the stored
        // 1234 and is saved as the TCP port.
        c.GetType().GetField("IPAddresses", Any).SetValue(c, new List<SetupDialogController.ConnectionDetails> { new SetupDialogController.ConnectionDetails("127.0.0.5", 9761) });
        Assert.Equal("127.0.0.5:9761", c.CreateCandidateConnectionString());
        Assert.Equal("9761", SharedResources.GetTCPPort(0));

        // Clearing the stored port in the ASCOM profile leaves the port box to decide: 4321 when
        // it is filled, and 9760 when it is empty.
        using (var profile = new ASCOM.Utilities.Profile { DeviceType = "Focuser" })
            profile.WriteValue(SharedResources.FocuserDriverId, "TCPPort", "");
        v.TcpPort.Text = "4321";
        v.NetworkAddress.Text = "127.0.0.6";
        Assert.Equal("127.0.0.6:4321", c.CreateCandidateConnectionString());
        v.TcpPort.Text = "";
        Assert.Equal("127.0.0.6:9760", c.CreateCandidateConnectionString());

        Neither(v);
        Assert.Equal("", c.CreateCandidateConnectionString());
    }

    [Fact]
    public void NicknameMustHave1To32Characters()
    {
        OpenHub();
        // The two controllers validate with differently named private handlers, so each is paired
        // with its own handler name.
        foreach (var (controller, handler) in new (object, string)[] {
            (new FocuserConfigurationController(0), "validateNickname"), (new RotatorConfigurationController(0), "Nickname_Validating") })
        {
            var view = Get<Form>(controller, "view");
            var box = Get<TextBox>(view, "Nickname");
            // An empty name and 33 characters are refused with an ErrorProvider message; exactly
            // 32 characters are accepted with no message.
            foreach (var (text, refused) in new[] { ("", true), (new string('n', 33), true), (new string('n', 32), false) })
            {
                box.Text = text;
                var e = new CancelEventArgs();
                Call(controller, handler, box, e);
                Assert.Equal(refused, e.Cancel);
                Assert.Equal(refused, !string.IsNullOrEmpty(Get<ErrorProvider>(view, "ErrorProvider").GetError(box)));
            }
        }
    }

    [Fact]
    public void FocuserConfigurationSendsOnlyWhatChanged()
    {
        OpenHub();
        var before = Focuser.CurrentConfiguration;
        var c = new FocuserConfigurationController(0);
        var v = Get<FocuserConfigurationForm>(c, "view");
        // HomeAtStartup changes on the device after the dialog has loaded its copy, so the final
        // check shows that applying did not write the old value back.
        Focuser.SetHomeAtStart(!before.HomeAtStartup); // changed behind the dialog, untouched in it
        v.Nickname.Text = before.Nickname + "x";
        v.BacklashCompensationEnabled.Checked = !before.BacklashCompensationEnabled;
        v.BacklashCompensationSteps.Value = before.BacklashCompensationSteps + 1;
        v.TemperatureCompensationAtStart.Checked = !before.TemperatureCompensationEnabledAtStartup;
        // The temperature offset is kept in SharedResources, as the last assertion reads it there
        // rather than from the device configuration.
        v.TemperatureOffset.Value = -1.5m;
        Call(c, "setFocuserConfigurationFromView");

        var after = Focuser.CurrentConfiguration;
        Assert.Equal(before.Nickname + "x", after.Nickname);
        Assert.Equal(!before.BacklashCompensationEnabled, after.BacklashCompensationEnabled);
        Assert.Equal(before.BacklashCompensationSteps + 1, after.BacklashCompensationSteps);
        Assert.Equal(!before.TemperatureCompensationEnabledAtStartup, after.TemperatureCompensationEnabledAtStartup);
        Assert.Equal(!before.HomeAtStartup, after.HomeAtStartup);
        Assert.Equal(-1.5, SharedResources.GetTemperatureOffset(0));
    }

    [Fact]
    public void RotatorConfigurationSendsOnlyWhatChanged()
    {
        OpenHub();
        var before = Rotator.CurrentConfiguration;
        // Direction reversal is read from its own property, not from CurrentConfiguration.
        var reversed = Rotator.DirectionReversed;
        var c = new RotatorConfigurationController(0);
        var v = Get<RotatorConfigurationForm>(c, "view");
        // As in the focuser test, this change made behind the dialog must survive the apply.
        Rotator.SetHomeAtStartup(!before.HomeAtStartup); // changed behind the dialog, untouched in it
        v.Nickname.Text = before.Nickname + "x";
        v.BacklashCompensationEnabled.Checked = !before.BacklashCompensationEnabled;
        v.BacklashCompensationSteps.Value = before.BacklashCompensationSteps + 1;
        v.ReverseDirection.Checked = !reversed;
        Call(c, "SetRotatorConfigurationFromView");

        var after = Rotator.CurrentConfiguration;
        Assert.Equal(before.Nickname + "x", after.Nickname);
        Assert.Equal(!before.BacklashCompensationEnabled, after.BacklashCompensationEnabled);
        Assert.Equal(before.BacklashCompensationSteps + 1, after.BacklashCompensationSteps);
        Assert.Equal(!before.HomeAtStartup, after.HomeAtStartup);
        Assert.Equal(!reversed, Rotator.DirectionReversed);
    }

    [Fact]
    public void TemperatureCompensationSendsChangedCoefficientsModeAndNames()
    {
        OpenHub();
        // Set before the dialog is built, so the loaded view shows 12000 in CoefficientC.
        Focuser.SetTemperatureCompensationCoefficient('C', 12000);
        var before = Focuser.CurrentConfiguration;
        var c = new TemperatureCompensationConfigurationController(0);
        var v = Get<TemperatureCompensationConfigurationForm>(c, "view");
        Assert.Equal(12000, v.CoefficientC.Value);
        // Coefficient A changes on the device after loading while B is edited in the dialog; A
        // keeping its +5 shows that untouched coefficients are not resent.
        Focuser.SetTemperatureCompensationCoefficient('A', before.TemperatureCoefficients[0] + 5); // behind the dialog
        v.CoefficientB.Value = before.TemperatureCoefficients[1] - 7;
        // Picks whichever of modes C and D is not current, so the apply always has a mode change
        // to send.
        var mode = before.TemperatureCompensationMode == 'C' ? 'D' : 'C';
        (mode == 'C' ? v.ModeC : v.ModeD).Checked = true;
        v.NameE.Text = "Refractor";
        Call(c, "SetTemperatureCompensationFromView");

        var after = Focuser.CurrentConfiguration;
        Assert.Equal(before.TemperatureCoefficients[0] + 5, after.TemperatureCoefficients[0]);
        Assert.Equal(before.TemperatureCoefficients[1] - 7, after.TemperatureCoefficients[1]);
        Assert.Equal(mode, after.TemperatureCompensationMode);
        // The name is read back from SharedResources by driver index 0 and letter E.
        Assert.Equal("Refractor", SharedResources.GetTCName(0, 'E'));
    }
}
