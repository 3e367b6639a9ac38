/*
 * Shows a network configuration panel. The current settings appear in read-only labels, and the
 * new settings are entered in IP entry controls and a checkbox. Setting CurrentIP, CurrentMask,
 * CurrentGateway or DHCPOn writes both the label and the matching editor, so each editor starts
 * from the current value. The other setters change only their label. Current-value getters parse
 * the label text back, while the Static* properties read the editors.
 */
using System;
using System.Net;
using System.Windows.Forms;

namespace ASCOM.DalroTix.UI.Controls
{
    public partial class IPConfigControl : UserControl
    {
        /// <summary>
        /// These return what the user has entered in the editors, which may differ from the
        /// matching Current* values shown in the labels.
        /// </summary>
        public IPAddress StaticIP { get { return ipAddressControlIP.CurrentValue; } }
        public IPAddress StaticMask { get { return ipAddressControlMask.CurrentValue; } }
        public IPAddress StaticGateway { get { return ipAddressControlGateway.CurrentValue; } }
        public bool StaticDHCPon { get { return checkBoxDHCP.Checked; } }

        public IPConfigControl()
        {
            InitializeComponent();
        }

        public IPAddress CurrentIP
        {
            get { return IPAddress.Parse(labelCurrentIPValue.Text); }
            set 
            { 
                labelCurrentIPValue.Text = value.ToString();
                // Seeds the editor with the current address, so leaving it untouched reproduces
                // the current setting.
                ipAddressControlIP.CurrentValue = value;
            }
        }

        public IPAddress CurrentMask
        {
            get { return IPAddress.Parse(labelCurrentMaskValue.Text); }
            set 
            { 
                labelCurrentMaskValue.Text = value.ToString();
                ipAddressControlMask.CurrentValue = value;
            }
        }

        public IPAddress CurrentGateway
        {
            get { return IPAddress.Parse(labelCurrentGatewayValue.Text); }
            set 
            { 
                labelCurrentGatewayValue.Text = value.ToString();
                ipAddressControlGateway.CurrentValue = value;
            }
        }

        public IPAddress PrimaryDNS
        {
            get { return IPAddress.Parse(labelCurrentPrimaryDNSValue.Text); }
            set { labelCurrentPrimaryDNSValue.Text = value.ToString(); }
        }

        public IPAddress SecondaryDNS
        {
            get { return IPAddress.Parse(labelCurrentSecondaryDNSValue.Text); }
            set { labelCurrentSecondaryDNSValue.Text = value.ToString(); }
        }

        public IPAddress DefaultIP
        {
            get { return IPAddress.Parse(labelCurrentDefaultIPValue.Text); }
            set { labelCurrentDefaultIPValue.Text = value.ToString(); }
        }

        public IPAddress DefaultMask
        {
            get { return IPAddress.Parse(labelCurrentDefaultMaskValue.Text); }
            set { labelCurrentDefaultMaskValue.Text = value.ToString(); }
        }

        public string NetBIOSName
        {
            get { return labelCurrentNetBiosNameValue.Text; }
            set { labelCurrentNetBiosNameValue.Text = value.ToString(); }
        }

        public string MacAddress
        {
            get { return labelCurrentMACAddressValue.Text; }
            set {labelCurrentMACAddressValue.Text = value.ToString(); }
        }

        public bool DHCPOn
        {
            // Convert.ToBoolean accepts "True" or "False" in any case, which matches what
            // bool.ToString writes in the setter below.
            get { return Convert.ToBoolean(labelCurrentDHCPStatusValue.Text); }
            set { 
                labelCurrentDHCPStatusValue.Text = value.ToString();
                // Keeps the DHCP checkbox in step with the status shown in the label.
                checkBoxDHCP.Checked = value;
            }
        }
    }
}
