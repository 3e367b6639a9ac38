using System;
using System.Runtime.InteropServices;
using System.Threading;
using ASCOM.DalroTix;
using Xunit;

public class LocalServerTests
{
    [Fact]
    public void RegisteredFocuserIsServedThroughDriverAccessUntilUnregistered()
    {
        using (var hub = HubStandIn.Start())
        {
            SharedResources.GetGeminiConnectionManager(0).SetHubConnectionEndpoint(hub.Endpoint);
            LocalServer.Main(new[] { "/register" });
            var focuser = new ASCOM.DriverAccess.Focuser("ASCOM.DalroTix.Focuser") { Connected = true };
            focuser.Move(1234);
            while (focuser.IsMoving)
                Thread.Sleep(20);
            Assert.Equal(1234, focuser.Position);
            focuser.Connected = false;
        }
        LocalServer.Main(new[] { "/unregister" });
        Assert.Throws<COMException>(() => new ASCOM.DriverAccess.Focuser("ASCOM.DalroTix.Focuser"));
    }

    /// <summary>As the setup dialog's second-driver box does it, in a running server.</summary>
    [Fact]
    public void SecondHubIsServedOnlyWhileRegisterSecondGeminiIsSet()
    {
        LocalServer.Main(new[] { "/register" });
        try
        {
            Assert.Throws<COMException>(() => new ASCOM.DriverAccess.Rotator("ASCOM.DalroTix1.Rotator"));
            SharedResources.RegisterSecondGemini = true;
            LocalServer.LoadComObjectAssemblies();
            LocalServer.RegisterObjects();
            LocalServer.RegisterClassFactories();
            SharedResources.SetTCName(1, 'A', "Second hub");
            Assert.Equal("Second hub", new ASCOM.DriverAccess.Focuser("ASCOM.DalroTix1.Focuser").Action("GetTempCoeffName", "A"));
            Assert.Equal("Gemini Rotator", new ASCOM.DriverAccess.Rotator("ASCOM.DalroTix1.Rotator").Name);
            SharedResources.RegisterSecondGemini = false;
            LocalServer.UnregisterInstance2();
            LocalServer.RegisterClassFactories();
            Assert.Throws<COMException>(() => new ASCOM.DriverAccess.Focuser("ASCOM.DalroTix1.Focuser"));
        }
        finally
        {
            LocalServer.Main(new[] { "/unregister" });
        }
    }
}
