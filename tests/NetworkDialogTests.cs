/*
 * Drives the hub's network dialogs, NetworkConfigForm and WiredSetup, by calling their private
 * handlers through reflection against an in-process hub. The constructor points connection manager
 * 0 at that hub and connects one client, and the handlers read and write the hub through that
 * manager. WithDialog lets a handler that opens modal forms run to completion. The tests then
 * reconnect and read the hub's configuration to see what was sent.
 */
using System;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using ASCOM.DalroTix;
using ASCOM.DalroTix.UI;
using Optec;
using Xunit;

public class NetworkDialogTests : IDisposable
{
    private readonly HubStandIn hub = HubStandIn.Start();
    private readonly IConnectionManager manager = SharedResources.GetGeminiConnectionManager(0);

    public NetworkDialogTests()
    {
        manager.SetHubConnectionEndpoint(hub.Endpoint);
        manager.ConnectClient(manager.GetNewClientId());
    }

    public void Dispose()
    {
        manager.DisconnectAllClients();
        hub.Dispose();
    }

    /// <summary>
    /// Reads a private instance field by name; with a wrong name GetField returns null and the call
    /// fails with NullReferenceException.
    /// </summary>
    private static T Get<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

    /// <summary>
    /// Invokes a private handler with the (sender, EventArgs) pair that WinForms event handlers
    /// take, passing a null sender.
    /// </summary>
    private static void Call(object o, string name) => o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { null, EventArgs.Empty });

    /// <summary>Runs a handler; the first modal form it opens is handed to answer, any later one is closed.</summary>
    private static string WithDialog(Action run, Action<Form> answer)
    {
        string caption = null;
        // A WinForms timer ticks on the UI thread's message loop, which a modal ShowDialog keeps
        // pumping, so the tick runs while run is still blocked inside the dialog.
        var timer = new Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms)
                if (f.Modal) { caption = caption ?? f.Text; (answer ?? (d => d.Close()))(f); answer = null; return; }
        };
        timer.Start();
        run();
        timer.Stop();
        return caption;
    }

    [Fact]
    public void ApplySendsNetworkAndRefusesEmptyName()
    {
        using (var form = new NetworkConfigForm(0))
        {
            var ssid = manager.HubController.HubConfiguration.WiFiServiceSetIdentifier;
            Get<ComboBox>(form, "TypeBox").SelectedIndex = 3;
            Call(form, "TypeBox_SelectionChangeCommitted");
            Get<DomainUpDown>(form, "IndexBox").SelectedIndex = 2;
            Get<TextBox>(form, "KeyBox").Text = "0123456789";
            Get<ComboBox>(form, "TypeBox").SelectedIndex = -1;
            Call(form, "KeyBox_Leave");
            Get<ComboBox>(form, "TypeBox").SelectedIndex = 3;
            // NameBox is still empty, so Apply stops at the Input Not Complete prompt and the SSID
            // on the hub stays as it was.
            Assert.Equal("Input Not Complete", WithDialog(() => Call(form, "ApplyButton_Click"), null));
            Assert.Equal(ssid, manager.HubController.HubConfiguration.WiFiServiceSetIdentifier);

            Get<TextBox>(form, "NameBox").Text = "Observatory";
            WithDialog(() => Call(form, "ApplyButton_Click"), null);
            // A successful Apply leaves the hub connection closed, so a new client must connect
            // before the configuration can be read.
            Assert.False(manager.HubController.IsOpen);
            manager.ConnectClient(manager.GetNewClientId());
            var config = manager.HubController.HubConfiguration;
            // TypeBox index 3 gave mode D, and IndexBox index 2 gave key index 3.
            Assert.Equal(new object[] { "Observatory", "D", 3 }, new object[] { config.WiFiServiceSetIdentifier, config.WiFiSecurityMode, config.WiFiKeyIndex });
        }
        using (var form = new NetworkConfigForm(0))
        {
            Get<TextBox>(form, "NameBox").Text = "Dome";
            Get<ComboBox>(form, "TypeBox").SelectedIndex = 4;
            Call(form, "TypeBox_SelectionChangeCommitted");
            Get<TextBox>(form, "KeyBox").Text = "0123456789abc";
            WithDialog(() => Call(form, "ApplyButton_Click"), null);
            manager.ConnectClient(manager.GetNewClientId());
            var config = manager.HubController.HubConfiguration;
            // With type index 4 and IndexBox left alone, the hub gets mode E and key index 1.
            Assert.Equal(new object[] { "Dome", "E", 1 }, new object[] { config.WiFiServiceSetIdentifier, config.WiFiSecurityMode, config.WiFiKeyIndex });
        }
    }

    [Fact]
    public void ScannerChoiceFillsNameAndType()
    {
        using (var form = new NetworkConfigForm(0))
        {
            // The scan opens a modal network list. The answer selects the entry named Dome and
            // clicks OK, which copies its name and security type into the main form.
            WithDialog(() => Call(form, "ButtonScan_Click"), f =>
            {
                foreach (ListViewItem item in Get<ListView>(f, "NetworkList").Items)
                    item.Selected = item.Text == "Dome";
                Get<Button>(f, "OKBTN").PerformClick();
            });
            Assert.Equal("Dome", Get<TextBox>(form, "NameBox").Text);
            Assert.Equal("WPA With Passphrase", Get<ComboBox>(form, "TypeBox").Text);
        }
    }

    [Fact]
    public void WiredDialogAppliesStaticAddress()
    {
        using (var form = new WiredSetup(0))
        {
            form.Show();
            var control = Get<ASCOM.DalroTix.UI.Controls.IPConfigControl>(form, "ipConfigControl");
            Get<ASCOM.DalroTix.UI.Controls.IPAddressControl>(control, "ipAddressControlIP").CurrentValue = IPAddress.Parse("10.1.2.3");
            Get<CheckBox>(control, "checkBoxDHCP").Checked = false;
            Call(form, "ApplyButton_Click");
            Assert.Equal(DialogResult.OK, form.DialogResult);
        }
        // Read after the form is disposed; the IP and the DHCP flag are joined so one assertion
        // checks both.
        var wired = manager.HubController.WiredIPSettings;
        Assert.Equal("10.1.2.3 False", wired.CurrentIP + " " + wired.CurrentDHCP);
    }

    [Theory]
    [InlineData("WiFiInstalled", "0", "WiFi Module Not Attached")]
    [InlineData("WiFiFirmwareVersion", "1.0.9", "Incompatible Firmware Version")]
    [InlineData("WiFiConnected", "0", "Communication Problem")]
    [InlineData("WiFiConnected", "1", "Connected and Functioning Properly")]
    public void WiFiStatusFollowsModule(string key, string value, string status)
    {
        // Each row changes one hub value before the form is built, then runs UpdateWiFiInfo
        // directly and reads the status label.
        hub.Server.Hub[key] = value;
        using (var form = new NetworkConfigForm(0))
        {
            form.GetType().GetMethod("UpdateWiFiInfo", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
            Assert.Equal(status, Get<Label>(form, "WiFiModStatus").Text);
        }
    }
}
