using System;
using System.Windows.Forms;
using Optec;

namespace ASCOM.DalroTix.UI
{
    /// <summary>
    /// The hub's wired LAN port: shows its current settings and sends the static address, mask,
    /// gateway and DHCP choice entered below them.
    /// </summary>
    public partial class WiredSetup : Form
    {
        private readonly int InstanceID;

        public WiredSetup(int instanceID)
        {
            InitializeComponent();
            InstanceID = instanceID;
        }

        private void WiredSetup_Load(object sender, EventArgs e)
        {
            ShowSettings(ipConfigControl, SharedResources.GetGeminiConnectionManager(InstanceID).HubController.WiredIPSettings);
        }

        private void ApplyButton_Click(object sender, EventArgs e)
        {
            try
            {
                SharedResources.GetGeminiConnectionManager(InstanceID).HubController.SetWiredIPSettings(ipConfigControl.StaticIP, ipConfigControl.StaticMask, ipConfigControl.StaticGateway, ipConfigControl.StaticDHCPon);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // A part left empty or above 255 lands here too; the dialog stays open.
                MessageBox.Show(ex.Message, "Settings Not Applied");
            }
        }

        /// <summary>
        /// Fills the control from one port's settings; WiFiIPSetup shares it.
        /// </summary>
        internal static void ShowSettings(Controls.IPConfigControl control, WiFiIPSettings settings)
        {
            control.CurrentIP = settings.CurrentIP;
            control.CurrentMask = settings.CurrentMask;
            control.CurrentGateway = settings.CurrentGateway;
            control.PrimaryDNS = settings.PrimaryDNS;
            control.SecondaryDNS = settings.SecondaryDNS;
            control.DefaultIP = settings.DefaultIP;
            control.DefaultMask = settings.DefaultMask;
            control.NetBIOSName = settings.NetBIOSName;
            control.MacAddress = settings.MacAddress;
            control.DHCPOn = settings.CurrentDHCP;
        }
    }
}
