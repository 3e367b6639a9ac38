using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ASCOM.DalroTix;
using ds30Loader;
using Gemini_Commander;
using GeminiHub;
using Optec;
using Xunit;

public class CommanderTests : IDisposable
{
    private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
    private static readonly string Firmware = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/firmware"));
    private readonly HubStandIn hub = HubStandIn.Start();
    private ASCOM.DriverAccess.Focuser focuser;

    public void Dispose()
    {
        if (focuser != null) focuser.Connected = false;
        SharedResources.GetGeminiConnectionManager(0).DisconnectAllClients();
        hub.Dispose();
    }

    /// <summary>The driver as Gemini Commander creates it: through its registration and the local server.</summary>
    private ASCOM.DriverAccess.Focuser Focuser()
    {
        SharedResources.GetGeminiConnectionManager(0).SetHubConnectionEndpoint(hub.Endpoint);
        LocalServer.Main(new[] { "/register" });
        focuser = new ASCOM.DriverAccess.Focuser("ASCOM.DalroTix.Focuser") { Connected = true };
        return focuser;
    }

    private static object Get(object o, string name) =>
        o.GetType().GetField(name, Private)?.GetValue(o) ?? o.GetType().GetProperty(name, Private).GetValue(o);

    private static void Set(object o, string name, object value) => o.GetType().GetField(name, Private).SetValue(o, value);

    private static void Call(object o, string name) => o.GetType().GetMethod(name, Private).Invoke(o, new object[] { null, EventArgs.Empty });

    /// <summary>Runs a handler; a file dialog it opens picks file, each message box gets answer. Gives the boxes' captions.</summary>
    private static string Answering(Action run, DialogResult answer, string file = null)
    {
        var captions = new List<string>();
        var seen = new HashSet<Form>();
        var timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && seen.Add(f)).ToList())
                if (f.GetType().GetField("owner", Private)?.GetValue(f) is FileDialog dialog)
                {
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Private).GetValue(dialog)).Text = file;
                    ((Button)typeof(FileDialog).GetField("openSaveButton", Private).GetValue(dialog)).PerformClick();
                }
                else
                {
                    captions.Add(f.Text);
                    f.DialogResult = answer;
                }
        };
        timer.Start();
        try { run(); }
        finally { timer.Stop(); }
        return string.Join(",", captions);
    }

    [Fact]
    public void WizardCoefficientIsNegatedTruncatedSlopeSavedToMode()
    {
        var wizard = new TempCompWizard(Focuser());
        Set(wizard, "FirstPosition", focuser.Position - 649);
        Set(wizard, "FirstTemp", focuser.Temperature + 10);
        Set(wizard, "CurrentStep", 4);
        Assert.Equal("", Answering(() => Call(wizard, "button1_Click"), DialogResult.No));
        Assert.Equal(64, Get(wizard, "Coefficient"));   // -(-649 / 10) = 64.9

        Call(wizard, "button2_Click");
        ((ComboBox)Get(wizard, "ModeCB")).Text = "B";
        ((TextBox)Get(wizard, "ModeNicknameTB")).Text = "Newtonian";
        Assert.Equal("Save Successful,Set Mode Active?", Answering(() => Call(wizard, "button1_Click"), DialogResult.Yes));
        Assert.Equal("64 Newtonian B", focuser.Action("GetTempCoeffValue", "B") + " " + focuser.Action("GetTempCoeffName", "B") + " " + focuser.Action("GetSelectedTempCompMode", ""));
    }

    [Fact]
    public void WizardAsksUnderFiveDegreesAndWarnsOutOfRange()
    {
        var wizard = new TempCompWizard(Focuser());
        Set(wizard, "FirstPosition", focuser.Position - 20000);
        Set(wizard, "FirstTemp", focuser.Temperature + 1);
        Set(wizard, "CurrentStep", 4);
        Assert.Equal("Continue?", Answering(() => Call(wizard, "button1_Click"), DialogResult.No));
        Assert.Equal(0, Get(wizard, "Coefficient"));
        Assert.Equal("Continue?,Coefficient Out Of Bounds", Answering(() => Call(wizard, "button1_Click"), DialogResult.Yes));
    }

    [Theory]
    [InlineData("Gemini V1.3.0.hex", "")]
    [InlineData("Gemini V1.2.3.hex", "Older Version Selected")]
    [InlineData("Gemini 1.3.0.hex", "Bad Filename")]
    public void BrowseTakesNewerVersionAndAsksOtherwise(string name, string question)
    {
        string file = Path.Combine(Path.GetTempPath(), name);
        File.Copy(Path.Combine(Firmware, "Gemini V1.3.0.hex"), file, true);
        using (var form = new Firmware_Upgrade_Assistant(null, null))
        {
            Set(form, "CurrentFirmwareVersion", new Version("1.2.3.0"));
            Assert.Equal(question, Answering(() => Call(form, "BrowseBtn_Click"), DialogResult.No, file));
            Assert.Equal(question == "" ? file : "", ((TextBox)Get(form, "HexFilePathTB")).Text);
        }
    }

    [Fact]
    public void BootloaderWriteLeavesHexProgramWordsInHub()
    {
        var device = clsDeviceDb.DeviceGet(deviceStr: "PIC24HJ128GP204");
        var hex = new clsHex(hexFilePath: Path.Combine(Firmware, "Gemini V1.3.0.hex"));
        bool parsed = false, written = false;
        hex.ParseHexFile(rParseSetting: new clsParseSettings { device = device }, validateOnly: false, validateMode: 0, parseSuccessful: ref parsed);
        Assert.Equal("True 6 2 1", $"{parsed} {hex.progWordsUsed} {hex.progRowsUsed} {hex.configWordsUsed}");

        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        string tty = Path.Combine(Path.GetTempPath(), "commander-test-tty");
        using (var socat = Process.Start("socat", $"pty,link={tty},raw,echo=0 tcp:127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}"))
        using (var client = listener.AcceptTcpClient())
        {
            var bootloader = new Thread(() => Bootloader.Serve(client.GetStream()));
            bootloader.Start();
            var settings = new clsWriteSettings { portName = tty, baudRate = 115200, timeout = 5000, writeProgram = true };
            try { clsds30Loader.Write(device: device, hex: hex, settings: settings, firmwareOnly: 0, writeSuccessful: ref written); }
            finally
            {
                bootloader.Join();
                socat.Kill();
            }
        }
        listener.Stop();
        Assert.True(written);
        Assert.Equal(new[] { 0x040200, 0, 0xFFFFFF }, Bootloader.Rows[0].Take(3));
        Assert.Equal(new[] { 0x20800F, 0xEB0000, 0xE80000, 0x37FFFE, 0xFFFFFF }, Bootloader.Rows[0x200].Take(5));
    }

    [Fact]
    public void VersionCheckerReadsDocumentAndFailsWhenUnreachable()
    {
        var free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        var server = new HttpListener();
        server.Prefixes.Add($"http://127.0.0.1:{port}/");
        server.Start();
        new Thread(() =>
        {
            var context = server.GetContext();
            var body = File.ReadAllBytes(Path.Combine(Firmware, "versions.xml"));
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }).Start();
        NewVersionChecker.VersionDocumentUrl = $"http://127.0.0.1:{port}/firmware/versions.xml";
        Assert.True(new NewVersionChecker().GetLatestVersionInfo("GeminiFirmware", out Version version, out string url));
        Assert.Equal($"1.3.0 http://127.0.0.1:{port}/firmware/Gemini V1.3.0.hex", version + " " + url);

        server.Close();
        Assert.False(new NewVersionChecker().GetLatestVersionInfo("GeminiFirmware", out version, out url));
        Assert.Contains("failed", url);
    }
}
