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
using Gemini_Commander;
using GeminiHub;
using Optec;
using Xunit;

public class CommanderTests : IDisposable
{
    private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
    /// <summary>
    /// The firmware files sit in stubs/firmware, four directories above the test output directory.
    /// </summary>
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
    private ASCOM.DriverAccess.Focuser Focuser(string endpoint = null)
    {
        // The endpoint is set before registering and connecting. The focuser is kept in the field
        // so that Dispose can disconnect it.
        SharedResources.GetGeminiConnectionManager(0).SetHubConnectionEndpoint(endpoint ?? hub.Endpoint);
        LocalServer.Main(new[] { "/register" });
        focuser = new ASCOM.DriverAccess.Focuser("ASCOM.DalroTix.Focuser") { Connected = true };
        return focuser;
    }

    /// <summary>
    /// Looks for a private instance field first and falls back to a property of that name when
    /// there is none.
    /// </summary>
    private static object Get(object o, string name) =>
        o.GetType().GetField(name, Private)?.GetValue(o) ?? o.GetType().GetProperty(name, Private).GetValue(o);

    private static void Set(object o, string name, object value) => o.GetType().GetField(name, Private).SetValue(o, value);

    /// <summary>
    /// Invokes a private event handler with a null sender and empty event arguments.
    /// </summary>
    private static void Call(object o, string name) => o.GetType().GetMethod(name, Private).Invoke(o, new object[] { null, EventArgs.Empty });

    /// <summary>Runs a handler; a file dialog it opens picks file, each message box gets answer. Gives the boxes' captions.</summary>
    private static string Answering(Action run, DialogResult answer, string file = null)
    {
        var captions = new List<string>();
        var seen = new HashSet<Form>();
        var timer = new System.Windows.Forms.Timer { Interval = 100 };
        // A modal dialog runs its own message loop, which keeps delivering these ticks on this
        // thread while run is blocked. seen makes each modal form handled once.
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
                    // Setting DialogResult on a modal form closes it with that answer, so every
                    // message box gets the same one.
                    captions.Add(f.Text);
                    f.DialogResult = answer;
                }
        };
        timer.Start();
        try { run(); }
        finally { timer.Stop(); }
        // Captions in the order the boxes were found, comma-separated; empty when none opened.
        return string.Join(",", captions);
    }

    /// <summary>A web server on a free loopback port that the version check reads from, answering each request with answer until closed.</summary>
    private static HttpListener Web(Action<HttpListenerContext> answer)
    {
        // Port 0 lets the system pick a free port, which is released again for HttpListener to
        // take.
        var free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        var server = new HttpListener();
        server.Prefixes.Add($"http://127.0.0.1:{port}/");
        server.Start();
        new Thread(() =>
        {
            // Each request gets the answer and then a closed response. GetContext throws once the
            // server is closed, which ends the thread.
            try { while (true) { var context = server.GetContext(); answer(context); context.Response.Close(); } }
            catch (Exception) { }   // closed
        }) { IsBackground = true }.Start();
        NewVersionChecker.VersionDocumentUrl = $"http://127.0.0.1:{port}/firmware/versions.xml";
        return server;
    }

    private static void Write(HttpListenerContext context, byte[] body) => context.Response.OutputStream.Write(body, 0, body.Length);

    [Fact]
    public void WizardCoefficientIsNegatedTruncatedSlopeSavedToMode()
    {
        var wizard = new TempCompWizard(Focuser());
        // The first point is 649 steps lower and 10 degrees warmer, a slope of -64.9 steps per
        // degree. Coefficient keeps 64 with the fraction dropped, and no box opens at this
        // temperature change.
        Set(wizard, "FirstPosition", focuser.Position - 649);
        Set(wizard, "FirstTemp", focuser.Temperature + 10);
        Set(wizard, "CurrentStep", 4);
        Assert.Equal("", Answering(() => Call(wizard, "button1_Click"), DialogResult.No));
        Assert.Equal(64, Get(wizard, "Coefficient"));   // -(-649 / 10) = 64.9

        Call(wizard, "button2_Click");
        ((ComboBox)Get(wizard, "ModeCB")).Text = "B";
        ((TextBox)Get(wizard, "ModeNicknameTB")).Text = "Newtonian";
        // Saving mode B shows two boxes; answering Yes to the second makes B the selected mode.
        Assert.Equal("Save Successful,Set Mode Active?", Answering(() => Call(wizard, "button1_Click"), DialogResult.Yes));
        Assert.Equal("64 Newtonian B", focuser.Action("GetTempCoeffValue", "B") + " " + focuser.Action("GetTempCoeffName", "B") + " " + focuser.Action("GetSelectedTempCompMode", ""));
    }

    [Fact]
    public void WizardAsksUnderFiveDegreesAndRefusesOutOfRange()
    {
        var wizard = new TempCompWizard(Focuser());
        // A change of 1 degree is under five, so the wizard asks first. No leaves Coefficient at
        // 0; Yes computes 20000 steps per degree and refuses it.
        Set(wizard, "FirstPosition", focuser.Position - 20000);
        Set(wizard, "FirstTemp", focuser.Temperature + 1);
        Set(wizard, "CurrentStep", 4);
        Assert.Equal("Continue?", Answering(() => Call(wizard, "button1_Click"), DialogResult.No));
        Assert.Equal(0, Get(wizard, "Coefficient"));
        Assert.Equal("Continue?,Coefficient Out Of Bounds", Answering(() => Call(wizard, "button1_Click"), DialogResult.Yes));
        Assert.True(((Button)Get(wizard, "button1")).Enabled);   // still on step 4: capture again
    }

    /// <summary>A focuser read that fails while capturing (here: no temperature probe) is shown, and nothing is captured.</summary>
    [Theory]
    [InlineData(2)]
    [InlineData(4)]
    public void WizardCaptureFailureIsShownAndStaysOnStep(int step)
    {
        var wizard = new TempCompWizard(Focuser());
        // Without the probe the hub gives no temperature, so the focuser read during the capture
        // fails.
        hub.Server.TemperatureProbe = false;
        Set(wizard, "CurrentStep", step);
        Assert.Equal("Point Not Captured", Answering(() => Call(wizard, "button1_Click"), DialogResult.OK));
        Assert.True(((Button)Get(wizard, "button1")).Enabled);
    }

    [Theory]
    [InlineData("Gemini V1.3.0.hex", "")]
    [InlineData("Gemini V1.2.3.hex", "Older Version Selected")]
    [InlineData("Gemini 1.3.0.hex", "Bad Filename")]
    public void BrowseTakesNewerVersionAndAsksOtherwise(string name, string question)
    {
        string file = Path.Combine(Path.GetTempPath(), name);
        // Each name gets the same 1.3.0 file. Against the installed 1.2.3, only a well-formed
        // newer name is taken without asking, and answering No to the other boxes leaves the path
        // empty.
        File.Copy(Path.Combine(Firmware, "Gemini V1.3.0.hex"), file, true);
        using (var form = new Firmware_Upgrade_Assistant(null, null))
        {
            Set(form, "CurrentFirmwareVersion", new Version("1.2.3.0"));
            Assert.Equal(question, Answering(() => Call(form, "BrowseBtn_Click"), DialogResult.No, file));
            Assert.Equal(question == "" ? file : "", ((TextBox)Get(form, "HexFilePathTB")).Text);
        }
    }

    [Fact]
    public void FactoryResetWithoutSerialPortReportsTheError()
    {
        // The focuser is reached over the network, not a serial port, so the reset confirmed with
        // Yes ends in an Error box.
        var form = new Firmware_Upgrade_Assistant(Focuser(), null);
        Assert.Equal("Factory Reset,Error", Answering(() => Call(form, "FactoryReset_Click"), DialogResult.Yes));
    }

    [Fact]
    public void ClosedAssistantNoLongerListensToTheBootloader()
    {
        var form = new Firmware_Upgrade_Assistant(null, null);
        form.Dispose();
        // Reads the private field behind the static Writeing event. With no subscribers it is
        // null, which counts as no listener.
        var listeners = (Delegate)typeof(ds30Loader.clsds30Loader).GetField("Writeing", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        Assert.DoesNotContain(form, listeners?.GetInvocationList().Select(d => d.Target) ?? new object[0]);
    }

    /// <summary>Auto download: the version document and the HEAD request answer, the download itself fails.</summary>
    [Fact]
    public void FailedAutoDownloadIsShownAndEnablesNoUpload()
    {
        var server = Web(context =>
        {
            if (context.Request.Url.AbsolutePath.EndsWith(".xml"))
                Write(context, File.ReadAllBytes(Path.Combine(Firmware, "versions.xml")));
            else
                context.Response.StatusCode = context.Request.HttpMethod == "HEAD" ? 200 : 500;
        });
        try
        {
            var form = new Firmware_Upgrade_Assistant(null, null);
            Answering(() =>
            {
                Call(form, "AutoDownloadBtn_Click");
                // Pumps messages for up to 10 s while the assistant reports a download in
                // progress, so its handlers and the error box can run on this thread.
                for (var start = DateTime.UtcNow; (bool)Get(form, "fileIsDownloading") && DateTime.UtcNow - start < TimeSpan.FromSeconds(10);)
                    Application.DoEvents();
            }, DialogResult.OK);
            Assert.False(((Button)Get(form, "UploadNowBtn")).Enabled);
        }
        finally { server.Close(); }
    }

    /// <summary>The upload as the assistant runs it: the driver's serial endpoint on a pty bridged to the hub.</summary>
    [Fact]
    public void UploadNowWritesTheHexFileThroughTheBootloader()
    {
        string tty = Path.Combine(Path.GetTempPath(), "commander-test-tty");
        // socat makes a pseudo-terminal at tty joined to the hub's TCP port; the pause gives it
        // time to create the link.
        using (var socat = Process.Start("socat", $"pty,link={tty},raw,echo=0 tcp:127.0.0.1:{hub.Port}"))
        {
            try
            {
                Thread.Sleep(500);
                // Switches hub 0 to the serial path; it is reset in finally so that the setting
                // does not outlive this test.
                SharedResources.SetCOMPort(0, tty);
                var form = new Firmware_Upgrade_Assistant(Focuser(tty), new ASCOM.DriverAccess.Rotator("ASCOM.DalroTix.Rotator"));
                // The load handler is called directly because the form is never shown.
                Call(form, "Firmware_Upgrade_Assistant_Load");
                ((TextBox)Get(form, "HexFilePathTB")).Text = Path.Combine(Firmware, "Gemini V1.3.0.hex");
                Assert.Equal("Bootloader,Upload Complete", Answering(() => Call(form, "UploadNowBtn_Click"), DialogResult.OK));
            }
            finally
            {
                SharedResources.SetCOMPort(0, "");
                socat.Kill();
            }
        }
        // The bootloader keeps rows by PC address, and words the file leaves out read 0xFFFFFF.
        // With 64-word rows spanning 128 addresses, 0x200 starts the fifth row.
        Assert.Equal(new[] { 0x040200, 0, 0xFFFFFF }, Bootloader.Rows[0].Take(3));
        Assert.Equal(new[] { 0x20800F, 0xEB0000, 0xE80000, 0x37FFFE, 0xFFFFFF }, Bootloader.Rows[0x200].Take(5));
    }

    [Fact]
    public void VersionCheckerReadsDocumentAndFailsWhenUnreachable()
    {
        var server = Web(context => Write(context, File.ReadAllBytes(Path.Combine(Firmware, "versions.xml"))));
        Assert.True(new NewVersionChecker().GetLatestVersionInfo("GeminiFirmware", out Version version, out string url));
        // The link the document gives resolves under this server's prefix.
        Assert.Equal($"1.3.0 {server.Prefixes.First()}firmware/Gemini V1.3.0.hex", version + " " + url);

        server.Close();
        // Once the server is closed, the check returns false and url carries a message containing
        // failed.
        Assert.False(new NewVersionChecker().GetLatestVersionInfo("GeminiFirmware", out version, out url));
        Assert.Contains("failed", url);
    }
}
