using AltAzEngine;
using System;
using System.Threading;
using System.Windows.Forms;

namespace ASCOM.DalroTix
{
    /// <summary>
    /// Per-instance container for an Alt/Az calculation engine instance.
    /// </summary>
    internal class AltAzInstance : IDisposable
    {
        internal int InstanceID { get; private set;}
        private AltAzMonitor AltAzMonitorUI { get; set; }
        internal AltAzEngine.CoreInstance AltAzCore { get; private set; }

        /// <summary>
        /// Create an instance of the driver's Alt/Az calculation engine. Each driver instance should have an Alt/Az Engine instance within it.
        /// </summary>
        internal AltAzInstance(int InstanceID)
        {
            this.InstanceID=InstanceID;
            // The delegates look up the rotator and telescope on each call, so the engine follows
            // whatever the shared resources hold for this ID.
            AltAzCore = new AltAzEngine.CoreInstance(
                    () => SharedResources.GetGemini(InstanceID).RotatorControllerInstance,
                    () => SharedResources.GetTelescope(InstanceID)
                );
        }

        /// <summary>
        /// Create the Alt/Az calculator's monitor form.
        /// </summary>
        internal void InitUI()
        {
            // The monitor needs InstanceID, so the constructor must run before this.
            this.AltAzMonitorUI = new AltAzMonitor(InstanceID);
            // Spin Off Thread & Show
            new Thread(() => { AltAzMonitorUI.ShowDialog(); }).Start();
        }

        #region IDisposable Support
        /// <summary>
        /// Clean up resources.
        /// </summary>
        public void Dispose()
        {
            // The form lives on the monitor thread, so it is disposed through Invoke; each step
            // swallows failures so the later steps still run.
            try { this.AltAzMonitorUI.Invoke(new Action(() => { this.AltAzMonitorUI.Dispose(); })); } catch { }
            try { this.AltAzMonitorUI = null; } catch { }
            // Disconnects the linked telescope before the engine is dropped.
            try { this.AltAzCore.Telescope.Connected = false; } catch { }
            // Stops the engine's derotation thread from moving the rotator once dropped.
            try { this.AltAzCore.RunParallacticAngleCompensation = false; } catch { }
            try { this.AltAzCore = null; } catch { }
        }
        #endregion
    }
}
