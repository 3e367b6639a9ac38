/*
 * Shows the Wi-Fi module's cached IP settings on load, using the same fill routine as WiredSetup.
 * Apply sends the static address, mask, gateway and DHCP choice to the hub of connection
 * InstanceID.
 */
using System;
using System.Windows.Forms;

namespace ASCOM.DalroTix.UI
{
    /// <summary>
    /// The Wi-Fi module's IP settings, shown and sent the way WiredSetup does for the wired port.
    /// </summary>
    public partial class WiFiIPSetup : Form
    {
        private readonly int InstanceID;

        public WiFiIPSetup(int instanceID)
        {
            InitializeComponent();
            InstanceID = instanceID;
        }

        private void WiFiIPSetup_Load(object sender, EventArgs e)
        {
            WiredSetup.ShowSettings(ipConfigControl, SharedResources.GetGeminiConnectionManager(InstanceID).HubController.CachedWiFiIPSettings);
        }

        private void ApplyButton_Click(object sender, EventArgs e)
        {
            try
            {
                SharedResources.GetGeminiConnectionManager(InstanceID).HubController.SetWiFiIPSettings(ipConfigControl.StaticIP, ipConfigControl.StaticMask, ipConfigControl.StaticGateway, ipConfigControl.StaticDHCPon);
                // Reached only if SetWiFiIPSettings returned without throwing. A throw skips this
                // line and shows the message instead, so the dialog stays open and the caller
                // never sees OK for a failed send.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Settings Not Applied");
            }
        }
    }
}
