/*
 * Lists the networks found by a Wi-Fi scan on the hub of connection InstanceID. On load,
 * StartWiFiScan gives a count, and each index below it is fetched and deserialized into a
 * WiFiScanResult that its row keeps as Tag. OK is enabled only while one row is selected, and it
 * reads that Tag back into SelectedNetwork.
 */
using System;
using System.Windows.Forms;

namespace ASCOM.DalroTix.UI
{
    /// <summary>
    /// Asks the hub's Wi-Fi module to scan and lists the networks found; OK hands the chosen one
    /// back as SelectedNetwork.
    /// </summary>
    public partial class WiFiScannerForm : Form
    {
        private readonly int InstanceID;

        public WiFiScanResult SelectedNetwork { get; private set; }

        public WiFiScannerForm(int instanceID)
        {
            InitializeComponent();
            InstanceID = instanceID;
        }

        private void WiFiScannerForm_Load(object sender, EventArgs e)
        {
            var hub = SharedResources.GetGeminiConnectionManager(InstanceID).HubController;
            // Results are fetched by index 0..count-1, so a count of zero or less leaves the list
            // empty and OK disabled.
            int count = hub.StartWiFiScan();
            for (int i = 0; i < count; i++)
            {
                var network = WiFiScanResult.Deserialize<WiFiScanResult>(hub.GetWiFiScanResult(i));
                var item = new ListViewItem(new[] { network.IndexedNetworkSSID, SecurityName(network.IndexedNetworkSecurityMode), network.IndexedNetworkSignalStrengh.ToString() });
                // The row keeps the whole result, so OKBTN_Click needs no second request to the
                // hub.
                item.Tag = network;
                NetworkList.Items.Add(item);
            }
        }

        /// <summary>
        /// The module's security codes, as NetworkConfigForm maps them to its security types.
        /// </summary>
        private static string SecurityName(int mode)
        {
            switch (mode)
            {
                case 0: return "Open";
                case 1: return "WEP";
                case 5: return "WPA";
                case 9: return "WPA2";
                case 13: return "WPA/WPA2";
                // A code not mapped above, e.g. 3, is shown as the bare number "3".
                default: return mode.ToString();
            }
        }

        private void NetworkList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Losing the selection disables OK again, which keeps SelectedItems[0] in OKBTN_Click
            // from being read on an empty selection.
            OKBTN.Enabled = NetworkList.SelectedItems.Count == 1;
        }

        private void OKBTN_Click(object sender, EventArgs e)
        {
            SelectedNetwork = (WiFiScanResult)NetworkList.SelectedItems[0].Tag;
            DialogResult = DialogResult.OK;
        }
    }
}
