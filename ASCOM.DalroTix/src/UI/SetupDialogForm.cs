/*
 * Edits one driver instance's connection settings, keyed by InstanceID. The port and address combo
 * boxes are bound to COMPort and NetworkEndpoint, which read and write SharedResources directly
 * with no local copy. Selecting a port or address, checking an endpoint box and first showing the
 * form each raise ConnectionSettingsChanged for subscribers. The serial and network check boxes
 * exclude each other and enable only their own controls, while the second-driver and AltAz boxes
 * write straight through to SharedResources.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ASCOM.DalroTix.UI
{
    [ComVisible(false)]
    internal partial class SetupDialogForm : Form
    {
        private int InstanceID;

        public SetupDialogForm(int instanceID)
        {
            // Set before InitializeComponent, whose data bindings reach NetworkEndpoint and
            // COMPort, both keyed on this value.
            InstanceID = instanceID;
            InitializeComponent();
            // Instance 0 keeps the plain title; instance 1 gets " 2" appended, so the number shown
            // is one-based.
            if (instanceID > 0)
            {
                this.Text = this.Text + string.Format(" {0}", instanceID + 1);
            }
            ComPortName.Text = SharedResources.GetCOMPort(InstanceID);
            NetworkAddress.Text = SharedResources.GetNetworkEndpoint(InstanceID);
            // Setting Checked fires registerSecondDriver_CheckedChanged, but the box now equals
            // the stored value, so that handler skips the prompt.
            RegisterSecondDriver.Checked = SharedResources.RegisterSecondGemini;
        }

        /// <summary>
        /// Each get and set goes straight to SharedResources for this instance; the
        /// OnPropertyChanged binding on NetworkAddress calls the setter on every text edit, and
        /// ComPortName is bound to COMPort the same way.
        /// </summary>
        public string NetworkEndpoint
        {
            get
            {
                return SharedResources.GetNetworkEndpoint(InstanceID);
            }
            set
            {
                SharedResources.SetNetworkEndpoint(InstanceID, value);
            }
        }

        public string COMPort
        {
            get
            {
                return SharedResources.GetCOMPort(InstanceID);
            }
            set
            {
                SharedResources.SetCOMPort(InstanceID, value);
            }
        }

        /// <summary>
        /// Carries no endpoint values, only empty event args, so handlers read the current settings
        /// themselves.
        /// </summary>
        internal event EventHandler ConnectionSettingsChanged;

        protected virtual void OnConnectionStringChanged()
        {
            ConnectionSettingsChanged?.Invoke(this, EventArgs.Empty);
        }

        private void BrowseToAscom(object sender, EventArgs e)
        {
            BrowseToWebSite("http://ascom-standards.org/");
        }

        private void BrowseToJalrobex(object sender, EventArgs e)
        {
            BrowseToWebSite("http://www.vendor.example");
        }

        /// <summary>
        /// A null or empty url throws ArgumentNullException before any launch attempt. A
        /// Win32Exception shows a message only for the one error code tested below; any other
        /// exception shows a generic error message.
        /// </summary>
        private static void BrowseToWebSite(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                throw new ArgumentNullException("URL", "URL is null or empty");
            }
            try
            {
                System.Diagnostics.Process.Start(url);
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                if (ex.ErrorCode == -2147467259)
                {
                    MessageBox.Show("Unable to launch browser for " + url, "Browse to Web Site");
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Error browsing to " + url, "Browse to Web Site");
            }
        }

        private void EndpointChanged()
        {
            OnConnectionStringChanged();
        }

        /// <summary>
        /// Internal so it can be called from outside the form. When neither endpoint box is
        /// checked, the address, search and COM port controls are all disabled.
        /// </summary>
        internal void ConfigureEndpointControls()
        {
            NetworkAddress.Enabled = UseTcpEndpoint.Checked;
            SearchNetwork.Enabled = UseTcpEndpoint.Checked;
            ComPortName.Enabled = UseSerialEndpoint.Checked;
        }

        private void ComPortName_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnConnectionStringChanged();
        }

        private void NetworkAddress_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnConnectionStringChanged();
        }

        /// <summary>
        /// Raising the change here lets subscribers evaluate the settings loaded in the constructor
        /// as soon as the form is shown.
        /// </summary>
        private void SetupDialogForm_Shown(object sender, EventArgs e)
        {
            OnConnectionStringChanged();
            WindowState = FormWindowState.Minimized;
            base.Show();
            WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// Only checking acts; unchecking does nothing. Clearing UseTcpEndpoint re-enters its
        /// handler, which returns because it is unchecked, so the change is raised once. Example:
        /// checking Serial Port disables the address and search controls and enables the COM port
        /// list.
        /// </summary>
        private void UseSerialEndpoint_CheckedChanged(object sender, EventArgs e)
        {
            if (UseSerialEndpoint.Checked)
            {
                UseTcpEndpoint.Checked = false;
                EndpointChanged();
                ConfigureEndpointControls();
            }
        }

        /// <summary>
        /// Mirrors UseSerialEndpoint_CheckedChanged with the two boxes swapped.
        /// </summary>
        private void UseTcpEndpoint_CheckedChanged(object sender, EventArgs e)
        {
            if (UseTcpEndpoint.Checked)
            {
                UseSerialEndpoint.Checked = false;
                EndpointChanged();
                ConfigureEndpointControls();
            }
        }

        /// <summary>
        /// Putting the box back to the stored value re-raises this handler; the values then match,
        /// so it lands in the same revert without a prompt and stops.
        /// </summary>
        private void registerSecondDriver_CheckedChanged(object sender, EventArgs e)
        {
            // Skips the prompt when the box already matches the stored setting. On Cancel nothing
            // is stored or registered, and the box goes back to the stored setting.
            if (RegisterSecondDriver.Checked != SharedResources.RegisterSecondGemini &&
                MessageBox.Show("This will change the number of Gemini ASCOM Drivers. This will require UAC confirmation. You may need to restart ASCOM programs or your computer before the new driver is available. Continue?", "Add or Remove Gemini?", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                // Stored before registering, so the setting stays changed even if the registration
                // steps below fail.
                SharedResources.RegisterSecondGemini = RegisterSecondDriver.Checked;
                if (SharedResources.RegisterSecondGemini)
                {
                    // The two try blocks are separate, so class factory registration is still
                    // tried after object registration fails, and each failure is logged and shown.
                    try
                    {
                        LocalServer.LoadComObjectAssemblies();
                        LocalServer.RegisterObjects();
                    }
                    catch (Exception ex)
                    {
                        Optec.EventLogger.LogMessage(ex);
                        MessageBox.Show("Failed to register the new instance to the ASCOM service, it will not be available in the chooser.");
                    }
                    try
                    {
                        LocalServer.LoadComObjectAssemblies();
                        LocalServer.RegisterClassFactories();
                    }
                    catch (Exception ex)
                    {
                        Optec.EventLogger.LogMessage(ex);
                        MessageBox.Show("Failed to hot load the new Hub Instance to the ASCOM Server, you may need to restart your computer before this driver is available.");
                    }
                }
                else
                {
                    // After the second instance is removed, the class factories are registered
                    // again for what remains. A failure is logged and shown.
                    try
                    {
                        LocalServer.UnregisterInstance2();
                        LocalServer.RegisterClassFactories();
                    }
                    catch (Exception ex)
                    {
                        Optec.EventLogger.LogMessage(ex);
                        MessageBox.Show("Failed to remove the second Hub Instance from the ASCOM Server, you may need to restart your computer before this change takes effect.");
                    }
                }
            }
            else
                RegisterSecondDriver.Checked = SharedResources.RegisterSecondGemini;
        }

        /// <summary>
        /// Writes only when the box differs from the stored AltAz setting for this instance.
        /// </summary>
        private void checkBoxAltAzMode_CheckedChanged(object sender, EventArgs e)
        {
            if (SharedResources.AltAzMode(InstanceID) != checkBoxAltAzMode.Checked)
            {
                SharedResources.AltAzMode(InstanceID, checkBoxAltAzMode.Checked);
            }
        }
    }
}
