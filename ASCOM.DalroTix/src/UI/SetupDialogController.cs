using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Optec;
using DalroTix;
using System.IO.Ports;
using System.Net;
using System.Diagnostics;
using System.Collections;

namespace ASCOM.DalroTix.UI {
    /// <summary> Represents a SetupDialog UI controller within a State Machine design pattern. </summary>
    /// <seealso cref="T:ASCOM.DalroTix.UI.UiControllerStateMachine"/>
    public class SetupDialogController : UiControllerStateMachine {
        
        private readonly SetupDialogForm view;
        internal readonly int InstanceID;
        List<ConnectionDetails> IPAddresses = new List<ConnectionDetails>();

        public SetupDialogController(int instanceID) {
            InstanceID = instanceID;
            view = new SetupDialogForm(instanceID);
            // The start state is created before the controls are filled, but it is entered only
            // after the event handlers are wired.
            var initialState = new SetupDialogStartState(this, view);
            SetInitialControlStates();
            SubscribeToViewEvents();
            TransitionToState(initialState);
        }

        private void SetInitialControlStates() {
            var driverVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            view.DriverVersion.Text = driverVersion;

            var serialPortNames = System.IO.Ports.SerialPort.GetPortNames();
            view.ComPortName.Items.Clear();
            view.ComPortName.Items.AddRange(serialPortNames);
            if (view.ComPortName.Items.Count > 0) {
                view.ComPortName.SelectedIndex = 0;
            }

            var conStr = SharedResources.GetConnectionString(InstanceID);

            // The stored connection string is selected only when it names a port that is present
            // now; otherwise the first port stays selected.
            if (view.ComPortName.Items.Contains(conStr)) {
                view.ComPortName.SelectedItem = conStr;
            }

            // derive UI settings from out of the possible strings
            try {
                // A connection string that cannot be parsed is logged, and neither endpoint option
                // is checked.
                var endpoint = GeminiDeviceEndpoint.FromConnectionString(conStr);
                if (endpoint is TcpDeviceEndpoint) {
                    view.UseTcpEndpoint.Checked = true;
                }
                else {
                    view.UseSerialEndpoint.Checked = true;
                }
            }
            catch (Exception ex) {
                EventLogger.LogMessage("Enable to configure endpoint controls because of:\n" + ex, TraceLevel.Error);
            }

            view.labelSerialNumber.Visible = false;
            view.labelSerialNumberText.Visible = false;
            view.FirmwareVersion.Visible = false;
        }

        private SetupDialogState UiState {
            get { return CurrentState as SetupDialogState; }
        }

        #region Public Properties 

        public bool HubIsConnected => SharedResources.GetGeminiConnectionManager(InstanceID).HubController.IsOpen;
   
        #endregion
        
        #region Event Subscription 

        private void SubscribeToViewEvents() {
            view.Closing += View_Closing;
            view.ConnectionSettingsChanged += RequestConnectionStringUpdate;         
            view.Connect.Click += RequestConnectToHub;
            view.Disconnect.Click += RequestDisconnectFromHub;
            view.LedBrightness.ValueChanged += RequestLedBrightnessChange;
            view.SearchNetwork.Click += RequestSearchNetwork;
            view.ConfigureWifi.Click += ConfigureWifi_Click;
            view.ConfigureRotator.Click += RequestConfigureRotator;
            view.ConfigureFocuser.Click += RequestConfigureFocuser;
            view.buttonCFGWiredLan.Click += ConfigureWired_Click;
        }

        /// <summary> Configure wifi click.
        /// </summary>
        /// <param name="sender">   Event sender. </param>
        /// <param name="e">        Event information. </param>
        private void ConfigureWifi_Click(object sender, EventArgs e) {
            try {
                if (SharedResources.GetGeminiConnectionManager(InstanceID).HubController.IsOpen) {
                    // Comparing as Version orders "1.10.0" above "1.2.0", where a string
                    // comparison would not. A firmware text that cannot be parsed throws and is
                    // reported by the catch.
                    if (new Version(SharedResources.GetGeminiConnectionManager(InstanceID).HubController.HubConfiguration.FirmwareVersion) >= new Version("1.2.0")) {
                        using (var NetConfig = new NetworkConfigForm(InstanceID)) {
                            NetConfig.ShowDialog();
                        }
                    }
                    else {
                        MessageBox.Show("You need to be at firmware version 1.2.0 or higher and have a WiFi board to use this feature.");
                    }
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
            finally {
                // If the dialog left the hub closed, the UI state is moved to disconnected so the
                // controls match the connection.
                if (!SharedResources.GetGeminiConnectionManager(InstanceID).HubController.IsOpen) {
                    RequestDisconnectFromHub(null, null);
                }
            }
        }


        /// <summary> Configure wired hard ware click.
        /// </summary>
        /// <param name="sender">   Event sender. </param>
        /// <param name="e">        Event information. </param>
        private void ConfigureWired_Click(object sender, EventArgs e) {
            try {
                // Unlike the WiFi handler, there is no open-connection check here. Reading the
                // configuration while disconnected may throw, and that is reported in the message
                // box.
                if (new Version(SharedResources.GetGeminiConnectionManager(InstanceID).HubController.HubConfiguration.FirmwareVersion) >= new Version("1.2.0")) {
                    using (var WSetup = new WiredSetup(InstanceID)) {
                        WSetup.ShowDialog();
                    }
                }
                else {
                    MessageBox.Show("You need to be at firmware version 1.2.0 or higher to use this feature.");
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
            finally {
                // Same as in ConfigureWifi_Click: a closed hub is brought back to the disconnected
                // state whatever the dialog did.
                if (!SharedResources.GetGeminiConnectionManager(InstanceID).HubController.IsOpen) {
                    RequestDisconnectFromHub(null, null);
                }
            }
        }
        
        /// <summary> Request the configuration of the rotator.
        /// </summary>
        /// <param name="sender">       The sender. </param>
        /// <param name="eventArgs">    Event information. </param>
        private void RequestConfigureRotator(object sender, EventArgs eventArgs) {
            UiState.HandleConfigureRotatorRequested();
        }

        /// <summary> Request configuration of the focuser.
        /// </summary>
        /// <param name="sender">   Event Sender. </param>
        /// <param name="ea">       Event information. </param>
        private void RequestConfigureFocuser(object sender, EventArgs ea) {
            UiState.HandleConfigureFocuserRequested();
        }

        /// <summary> Request a Network search.  Display found devices in the combo box.
        /// </summary>
        /// <param name="sender">       The sender. </param>
        /// <param name="eventArgs">    Event information. </param>
        private void RequestSearchNetwork(object sender, EventArgs eventArgs) {
            var originalCursor = Cursor.Current;
            try {
                Cursor.Current = Cursors.WaitCursor;
                // The UDP search must run before DetectedIPs is read below. A failure here is
                // ignored, which still leaves the DNS results usable.
                try { MicrochipUdpDiscovery.Search(string.Empty); } catch { }   // If this fails (as it's an experimental function) ignore
                var MyIPAddresses = SearchNetworkForGeminiDevices();
                var newFoundIPS = MicrochipUdpDiscovery.DetectedIPs;
                view.NetworkAddress.Items.Clear();
     
                foreach (var udpFoundDevice in newFoundIPS) {
                    // Discovery replies are classified by name. "GEMINI" devices use port 9760 and
                    // "OPTECWIFI" devices use port 9761. Replies matching neither are dropped.
                    if (udpFoundDevice.Item2.Contains("GEMINI")) { // Only add Gemini's to the list
                        var udpFoundConnection = new ConnectionDetails($"{udpFoundDevice.Item1}", 9760);
                        // Contains relies on ConnectionDetails.Equals, so a device found by both
                        // DNS and UDP discovery with the same address and port is listed once.
                        if (!MyIPAddresses.Contains(udpFoundConnection)) {
                            MyIPAddresses = MyIPAddresses.Concat(new ConnectionDetails[] { udpFoundConnection });
                        }
                    }
                    else if (udpFoundDevice.Item2.Contains("OPTECWIFI")) { 
                        var udpFoundConnection = new ConnectionDetails($"{udpFoundDevice.Item1}", 9761);
                        if (!MyIPAddresses.Contains(udpFoundConnection)) {
                            MyIPAddresses = MyIPAddresses.Concat(new ConnectionDetails[] { udpFoundConnection });
                        }
                    }
                }

                // The list is materialized here so that CreateCandidateConnectionString can later
                // map the selected address back to its port, which the combo box text alone does
                // not carry.
                IPAddresses = MyIPAddresses.ToList();
                // The placeholder is added as an item, so the SelectedIndex check below still
                // selects it when nothing is found.
                if (!MyIPAddresses.Any()) view.NetworkAddress.Items.Add("None Found");
                
                foreach (var connectionDetails in MyIPAddresses) {
                    string connectionIsOnKind = " - Ethernet";
                    // Port 9761 marks a WiFi device; every other port is shown as Ethernet. The
                    // suffix is cut off again by Split(' ') when the connection string is built.
                    if (connectionDetails.PortNumber == 9761) {
                        connectionIsOnKind = " - WiFi";
                    }
                    view.NetworkAddress.Items.Add($"{connectionDetails.IPAddress}{connectionIsOnKind}");
                }

                if (view.NetworkAddress.Items.Count > 0) view.NetworkAddress.SelectedIndex = 0;
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
            finally {
                Cursor.Current = originalCursor;
            }
        }

        /// <summary> Request a change to the led brightness.
        /// </summary>
        /// <param name="sender">   The sender. </param>
        /// <param name="e">        Event information. </param>
        private void RequestLedBrightnessChange(object sender, EventArgs e) {
            // The state handler runs before the command is sent, so a state that does not support
            // this action can throw and stop the send.
            UiState.HandleLedBrightnessChange(); // manage whether current UI state upports this action
            SharedResources.GetGeminiConnectionManager(InstanceID).HubController.SetLedBrightness(view.LedBrightness.Value);
        }

        /// <summary> Request disconnect of the driver instance from the device
        /// </summary>
        /// <param name="sender">   Event sender. </param>
        /// <param name="e">        Event information. </param>
        private void RequestDisconnectFromHub(object sender, EventArgs e) {
            UiState.HandleDisconnectRequested(); // manage whether current UI state upports this action
        }

        /// <summary> Request that the current driver instance is to be connected to the device.
        /// </summary>
        /// <param name="sender">   Event sender. </param>
        /// <param name="e">        Event information. </param>
        /// <exception cref="T:System.Exception">Another driver instance is already connected to the device.</exception>
        private void RequestConnectToHub(object sender, EventArgs e) {
            try {
                UiState.HandleConnectRequested(); // manage whether current UI state supports this action
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary> Request an update of the connection string based on UI selection.
        /// </summary>
        /// <param name="sender">   Event sender. </param>
        /// <param name="e">        Event information. </param>
        private void RequestConnectionStringUpdate(object sender, EventArgs e) {
            UiState.HandleConnectionStringChanged();     
        }

        /// <summary> Event handler. Called by View for view closing events. </summary>
        /// <param name="sender">   Event sender. </param>
        /// <param name="e">        Cancel event information. </param>
        private void View_Closing(object sender, CancelEventArgs e) {
            EventLogger.LogMessage("Handle View Closing event", TraceLevel.Info);
        }

        /// <summary> Shows the selector view as a dialog.
        /// </summary>
        public void ShowDialog() {
            view.ShowDialog();
            view.Dispose();
        }

        #endregion

        internal bool IsConnectionStringValid(string connectionString) {
            try {
                // don't actually care about the device endpoint object returned, only whether the
                // connection string can be parsed. 
                var endpoint = GeminiDeviceEndpoint.FromConnectionString(connectionString);
                return true;
            }
            catch (ArgumentException) {
                return false;
            }
        }

        /// <summary> Construct a candidate connection string from the current user selection.
        /// </summary>
        /// <returns> The built connection string. </returns>
        internal string CreateCandidateConnectionString() {
            try {                
                if (view.UseSerialEndpoint.Checked) {
                    return view.ComPortName.Text;
                }
                if (view.UseTcpEndpoint.Checked) {
                    var originalPort = SharedResources.GetTCPPort(InstanceID);
                    // A stored port that is not an integer is discarded so that it cannot end up
                    // in the connection string.
                    if ((originalPort == null) || !Int32.TryParse(originalPort, out int port)) {
                        originalPort = string.Empty;
                    }
                    var addressFromDialog = view.NetworkAddress.Text.Split(' ').First();

                    // A port learned from discovery overrides the stored port and is persisted for
                    // this instance.
                    foreach (var connectionDetails in IPAddresses) {
                        if (addressFromDialog == connectionDetails.IPAddress) {
                            originalPort = connectionDetails.PortNumber.ToString();
                            SharedResources.SetTCPPort(InstanceID, connectionDetails.PortNumber);
                            break;
                        }
                    }

                    // When no port is known, the port text box is used. If that is empty too, the
                    // default port 9760 is used.
                    if ((originalPort == null) || originalPort== "") {
                        originalPort = string.IsNullOrEmpty(view.TcpPort.Text) ? "9760" : view.TcpPort.Text;
                    }
                    return $"{addressFromDialog}:{originalPort}";
                }

                // Returns an empty string when neither endpoint type is selected or when building
                // the string throws. Callers can use IsConnectionStringValid to reject it.
                return string.Empty;

            }
            catch (Exception) {
                return string.Empty;
            }
        }

        /// <summary> Attempt to make a connection to the Gemini device and synchronize the hub configuration data. 
        /// In any error case, the current connection is closed.
        /// </summary>
        /// <exception cref="T:System.Exception"> Another driver instance is already connected to the device. </exception>
        internal void ConnectToHub() {
            var connectionString = CreateCandidateConnectionString();
            // The endpoint is updated before the open check, so an already open controller is left
            // on its existing connection. The connection string is saved only after Open returns
            // without throwing.
            SharedResources.GetGeminiConnectionManager(InstanceID).SetHubConnectionEndpoint(connectionString);
            
            if (!SharedResources.GetGeminiConnectionManager(InstanceID).HubController.IsOpen) {
                SharedResources.GetGeminiConnectionManager(InstanceID).HubController.Open();
            }

            SharedResources.SetConnectionString(InstanceID, connectionString);
        }

        /// <summary> Fill the UI data bindings with the actual settings from the Gemini device. 
        /// </summary>
        /// <exception cref="InvalidOperationException">not connected</exception>
        internal void DataBindHubControllerSettings() {

            if (!SharedResources.GetGeminiConnectionManager(InstanceID).HubController.IsOpen) {
                throw new InvalidOperationException("not connected");
            }

            var hubController = SharedResources.GetGeminiConnectionManager(InstanceID).HubController;
                       
            view.LedBrightness.Value = hubController.HubConfiguration.LedBrightness;

            view.FirmwareVersion.Text = hubController.HubConfiguration.FirmwareVersion;
            view.FirmwareVersion.Visible = true;

            // The serial number is shown only when the hub supports it and reports a positive
            // value; otherwise the labels stay hidden from the initial setup.
            if (hubController.HasSerialNumberSupport && (hubController.SerialNumber > 0)) {
                view.labelSerialNumber.Visible = true;
                view.labelSerialNumberText.Visible = true;
                view.labelSerialNumber.Text = hubController.SerialNumber.ToString();
            }

            view.checkBoxAltAzMode.Enabled = true;
            view.checkBoxAltAzMode.Checked = SharedResources.AltAzMode(InstanceID);
        }

        /// <summary> Disconnects from hub.
        /// </summary>
        internal void DisconnectFromHub() {
            var dialogResult = MessageBox.Show("This will disconnect the Gemini from all clients. Are you sure you want to continue?",
              "Disconnect", MessageBoxButtons.YesNo);
            if (dialogResult == DialogResult.Yes) {
                SharedResources.GetGeminiConnectionManager(InstanceID).DisconnectAllClients();
            }
        }

        /// <summary> Gets IPs for gemini host.
        /// </summary>
        /// <param name="netbiosName">  The name of the netbios. </param>
        /// <param name="port">         The port. </param>
        /// <returns> The IP address for the gemini host. </returns>
        private IEnumerable<ConnectionDetails> GetIPsForGeminiHost(string netbiosName, int port) {
            var ips = new List<ConnectionDetails>();
            try {
                // The device name is resolved through DNS. A failed lookup is logged and gives an
                // empty list rather than an exception.
                foreach (var ip in Dns.GetHostAddresses(netbiosName)) {
                    ips.Add(new ConnectionDetails($"{ip}", port));
                }
            }
            catch (Exception e) {
                EventLogger.LogMessage(e.ToString() ?? "", TraceLevel.Error);
            }
            return ips;
        }

        /// <summary> Searches  for the network for gemini devices.
        /// </summary>
        /// <returns> The network for gemini devices. </returns>
        internal IEnumerable<ConnectionDetails> SearchNetworkForGeminiDevices() {
            var possibleGeminiIPs = GetIPsForGeminiHost("GEMINI", 9760);
            var possibleOptecWifiIPs = GetIPsForGeminiHost("OPTECWIFI", 9761);
            // Union removes duplicates through ConnectionDetails equality, and is evaluated lazily
            // when enumerated.
            var allDiscoveredDevices = possibleGeminiIPs.Union(possibleOptecWifiIPs);
            return allDiscoveredDevices;
        }

        /// <summary> Saves the connection string.
        /// </summary>
        /// <param name="candidate"> The candidate. </param>
        internal void SaveConnectionString(string candidate) {
            SharedResources.SetConnectionString(InstanceID, candidate);
        }

        /// <summary> An IP address together with the TCP port a device listens on.
        /// </summary>
        internal class ConnectionDetails {
            public string IPAddress;
            public int PortNumber;

            internal ConnectionDetails(string ip, int port) {
                IPAddress = ip;
                PortNumber = port;
            }

            public override bool Equals(object obj) {
                var other = obj as ConnectionDetails;
                if (other == null) {
                    return false;
                }
                return other.IPAddress == IPAddress && other.PortNumber == PortNumber;
            }

            public override int GetHashCode() {
                // Equal address and port always give equal hashes, consistent with Equals. A null
                // IPAddress would throw here.
                return (IPAddress.GetHashCode() + PortNumber.GetHashCode()).GetHashCode();
            }
        }
    }
}
