/*
 * Builds one hub's objects around a single HubLink, so the connection manager with its
 * HubController, the Gemini.Focuser and the Gemini.Rotator all send through the same link.
 * ConnectionManager tracks client ids in a set under a lock. A ConnectClient call opens the hub
 * through HubController.Open when it is not already open, and the hub is closed when the last
 * recorded client disconnects or when all clients are dropped at once. The endpoint is parsed from
 * a connection string and stored on the link, and it is used at the next open.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using ASCOM.Common.Interfaces;

namespace Optec
{
    /// <summary>One hub: its connection manager and the controllers of its focuser and rotator, all on one link.</summary>
    public class GeminiManager
    {
        public GeminiManager(string connectionString, int instanceId, ILogger logger)
        {
            var link = new HubLink(logger);
            var manager = new ConnectionManager(link, new HubController(link));
            // A bad connection string only logs a warning and the manager is still built, but the
            // link then has no endpoint, so a later ConnectClient fails in HubLink.Open with
            // InvalidOperationException.
            try { manager.SetHubConnectionEndpoint(connectionString); }
            catch (ArgumentException ex) { EventLogger.LogMessage($"Hub {instanceId}: {ex.Message}", TraceLevel.Warning); }
            GeminiInstance = manager;
            FocusControllerInstance = new Gemini.Focuser(link);
            RotatorControllerInstance = new Gemini.Rotator(link);
        }

        public IConnectionManager GeminiInstance { get; }
        public Gemini.Focuser FocusControllerInstance { get; }
        public Gemini.Rotator RotatorControllerInstance { get; }
    }

    /// <summary>Shares one hub link between clients: the first client opens it, the last one to leave closes it.</summary>
    public interface IConnectionManager
    {
        Guid GetNewClientId();
        void ConnectClient(Guid id);
        bool IsClientConnected(Guid id);
        void DisconnectClient(Guid id);
        void DisconnectAllClients();
        void SetHubConnectionEndpoint(string connectionString);
        HubController HubController { get; }
    }

    internal sealed class ConnectionManager : IConnectionManager
    {
        private readonly HashSet<Guid> clients = new HashSet<Guid>();
        private readonly HubLink link;

        internal ConnectionManager(HubLink link, HubController hubController)
        {
            this.link = link;
            HubController = hubController;
        }

        public HubController HubController { get; }

        public Guid GetNewClientId() => Guid.NewGuid();

        public void ConnectClient(Guid id)
        {
            lock (clients) {
                // Opening comes before the id is added, so when Open throws, the client is not
                // recorded; adding an id that is already present leaves one entry.
                if (!HubController.IsOpen) HubController.Open();
                clients.Add(id);
            }
        }

        public bool IsClientConnected(Guid id)
        {
            lock (clients) return clients.Contains(id);
        }

        public void DisconnectClient(Guid id)
        {
            lock (clients) {
                // Closes only when this call removed an id and none are left, so an unknown or
                // repeated id cannot close the hub under other clients.
                if (clients.Remove(id) && clients.Count == 0) HubController.Close();
            }
        }

        public void DisconnectAllClients()
        {
            lock (clients) {
                clients.Clear();
                HubController.Close();
            }
        }

        /// <summary>Takes effect at the next open.</summary>
        /// <exception cref="ArgumentException">Not a valid connection string.</exception>
        public void SetHubConnectionEndpoint(string connectionString)
            => link.Endpoint = GeminiDeviceEndpoint.FromConnectionString(connectionString);
    }
}
