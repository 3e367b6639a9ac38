using System;
using GeminiHub;

/// <summary>The hub stand-in (stubs/GeminiHub) running in this process on a free loopback port, without the discovery listener.</summary>
public sealed class HubStandIn : IDisposable
{
    private HubStandIn(GeminiHubServer server) { Server = server; }

    public static HubStandIn Start() => new HubStandIn(new GeminiHubServer(0));

    /// <summary>The device, for tests that look at or change its state.</summary>
    public GeminiHubServer Server { get; }
    public int Port => Server.Port;
    public string Endpoint => "127.0.0.1:" + Port;

    public void Dispose() => Server.Dispose();
}
