/*
 * Runs the local COM server's register and unregister commands and reaches its drivers through
 * ASCOM.DriverAccess by ProgID. The first test serves the default focuser against an in-process
 * hub. The second shows that the ProgIDs ending in 1 resolve only while the setup dialog's
 * RegisterSecondDriver box is checked.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using ASCOM.DalroTix;
using ASCOM.DalroTix.UI;
using Xunit;

public class LocalServerTests
{
    [Fact]
    public void RegisteredFocuserIsServedThroughDriverAccessUntilUnregistered()
    {
        using (var hub = HubStandIn.Start())
        {
            // Connection manager 0 is pointed at the hub before registering, so the served focuser
            // connects to it.
            SharedResources.GetGeminiConnectionManager(0).SetHubConnectionEndpoint(hub.Endpoint);
            LocalServer.Main(new[] { "/register" });
            var focuser = new ASCOM.DriverAccess.Focuser("ASCOM.DalroTix.Focuser") { Connected = true };
            focuser.Move(1234);
            while (focuser.IsMoving)
                Thread.Sleep(20);
            Assert.Equal(1234, focuser.Position);
            focuser.Connected = false;
        }
        // Unregistering removes the ProgID, so creating the driver afterwards fails with
        // COMException.
        LocalServer.Main(new[] { "/unregister" });
        Assert.Throws<COMException>(() => new ASCOM.DriverAccess.Focuser("ASCOM.DalroTix.Focuser"));
    }

    /// <summary>The setup dialog's second-driver box, in a running server.</summary>
    [Fact]
    public void SecondHubIsServedOnlyWhileRegisterSecondGeminiIsSet()
    {
        LocalServer.Main(new[] { "/register" });
        try
        {
            Assert.Throws<COMException>(() => new ASCOM.DriverAccess.Rotator("ASCOM.DalroTix1.Rotator"));
            using (var dialog = new SetupDialogForm(0))
            {
                var box = SetupDialogTests.Get<CheckBox>(dialog, "RegisterSecondDriver");
                // Checking the box opens a message box, and Answer clicks its OK button.
                SetupDialogTests.Answer("OK", () => box.Checked = true);
                // Setting a name on index 1 and reading it back through the DalroTix1 focuser
                // shows that the second driver works against index 1.
                SharedResources.SetTCName(1, 'A', "Second hub");
                Assert.Equal("Second hub", new ASCOM.DriverAccess.Focuser("ASCOM.DalroTix1.Focuser").Action("GetTempCoeffName", "A"));
                Assert.Equal("Gemini Rotator", new ASCOM.DriverAccess.Rotator("ASCOM.DalroTix1.Rotator").Name);
                SetupDialogTests.Answer("OK", () => box.Checked = false);
            }
            Assert.Throws<COMException>(() => new ASCOM.DriverAccess.Focuser("ASCOM.DalroTix1.Focuser"));
        }
        finally
        {
            // Unregistering in finally means a failed assertion does not leave the drivers
            // registered.
            LocalServer.Main(new[] { "/unregister" });
        }
    }
}
