/*
 * Checks the Optec hub library against an in-process hub server from HubStandIn. It covers
 * connection-string parsing, the shared connection across clients, focuser and rotator moves, and
 * refused calls. xUnit builds a new instance for each test, so every test gets a fresh server and
 * a GeminiManager aimed at it. Dispose drops every client before stopping the server.
 */
using System;
using System.Diagnostics;
using System.Threading;
using Optec;
using Xunit;

public class HubLibraryTests : IDisposable
{
    private readonly HubStandIn hub = HubStandIn.Start();
    private readonly GeminiManager gemini;

    public HubLibraryTests() { gemini = new GeminiManager(hub.Endpoint, 0, null); }

    public void Dispose()
    {
        // Clients are dropped first, so the shared hub connection closes while the server is still
        // listening.
        gemini.GeminiInstance.DisconnectAllClients();
        hub.Dispose();
    }

    /// <summary>
    /// Polls every 50 ms for at most 5 seconds and returns quietly on timeout, leaving the next
    /// assertion to report a move that never ended.
    /// </summary>
    private static void WaitWhile(Func<bool> moving)
    {
        for (var watch = Stopwatch.StartNew(); moving() && watch.ElapsedMilliseconds < 5000;) Thread.Sleep(50);
    }

    [Fact]
    public void ConnectionStringsGiveTcpOrSerialEndpoints()
    {
        var tcp = Assert.IsType<TcpDeviceEndpoint>(GeminiDeviceEndpoint.FromConnectionString("gemini.local:9760"));
        Assert.Equal(("gemini.local", 9760), (tcp.Host, tcp.Port));
        Assert.Equal("COM3", Assert.IsType<SerialDeviceEndpoint>(GeminiDeviceEndpoint.FromConnectionString("COM3")).PortName);
        Assert.IsType<SerialDeviceEndpoint>(GeminiDeviceEndpoint.FromConnectionString("/tmp/gemini-tty"));
    }

    /// <summary>
    /// Port 70000 is above the 65535 TCP maximum, and the second string has two colons between host
    /// and port.
    /// </summary>
    [Theory]
    [InlineData("127.0.0.1:70000"), InlineData("addr::9760")]
    public void InvalidConnectionStringsAreRefused(string s)
        => Assert.Throws<ArgumentException>(() => GeminiDeviceEndpoint.FromConnectionString(s));

    [Fact]
    public void ClientsShareOneConnectionThatClosesWithTheLast()
    {
        var manager = gemini.GeminiInstance;
        Guid first = manager.GetNewClientId(), second = manager.GetNewClientId();
        manager.ConnectClient(first);
        manager.ConnectClient(second);
        manager.DisconnectClient(first);
        // The second client is still connected, so the one connection stays up; IsOpen turns false
        // only after the last client disconnects.
        Assert.Equal(1, hub.Server.ConnectionCount);
        Assert.Equal("1.2.3", manager.HubController.HubConfiguration.FirmwareVersion);
        manager.DisconnectClient(second);
        Assert.False(manager.HubController.IsOpen);
    }

    [Fact]
    public void FocuserMoveReachesItsTarget()
    {
        gemini.GeminiInstance.ConnectClient(Guid.NewGuid());
        var focuser = gemini.FocusControllerInstance;
        // The assertion expects the hub to start the focuser at 25000 steps, so the target is
        // 25000 + 3000 = 28000.
        focuser.MoveTo(focuser.PositionInSteps + 3000);
        Assert.True(focuser.Moving);
        WaitWhile(() => focuser.Moving);
        Assert.Equal(28000, focuser.PositionInSteps);
    }

    [Fact]
    public void RotatorMovePastOneTurnLandsModuloATurn()
    {
        gemini.GeminiInstance.ConnectClient(Guid.NewGuid());
        var rotator = gemini.RotatorControllerInstance;
        // The assertions treat one turn as 360000: 370000 lands at 10000, and with a 355 offset
        // the sky position wraps to 5 (10 + 355 = 365, less 360).
        rotator.MoveToRotator(370000);
        WaitWhile(() => rotator.Moving);
        Assert.Equal(10000, rotator.CurrentStatus.PositionInInstPA);
        rotator.SkyPAOffset = 355;
        Assert.Equal(5f, rotator.Position, 3);
    }

    [Fact]
    public void ClosedHubAndRefusedValuesThrow()
    {
        // No client has connected yet, so the hub is closed and the move fails with
        // InvalidOperationException; once it is open, a negative target fails with
        // ArgumentException instead.
        Assert.Throws<InvalidOperationException>(() => gemini.FocusControllerInstance.MoveTo(100));
        gemini.GeminiInstance.ConnectClient(Guid.NewGuid());
        Assert.Throws<ArgumentException>(() => gemini.FocusControllerInstance.MoveTo(-1));
    }
}
