/*
 * Hosts a fixed dialog that shows the Wi-Fi settings of the hub for one instance and lets the user
 * send new ones or restore the defaults. Every read and write goes through
 * SharedResources.GetGeminiConnectionManager(InstanceID).HubController. After Shown, a 500 ms
 * timer calls UpdateWiFiInfo again and again so the top group keeps reflecting HubConfiguration
 * and CachedWiFiIPSettings. The input boxes are checked when they lose focus, and checked again in
 * ApplyButton_Click before ConfigureWiFi is called. Applying, restoring or opening the IP setup
 * ends with the form closed, and applying or restoring also disconnects every client so the hub
 * can reconfigure.
 */
using System;
using System.Net;

namespace ASCOM.DalroTix.UI
{
	public class NetworkConfigForm : System.Windows.Forms.Form
	{
		#region Class Level Declarations

		/// <summary>
		/// Key that selects the connection manager for every hub access on this form; it is fixed
		/// at construction.
		/// </summary>
		private readonly int InstanceID;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label WiFiFirmwareLBL;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label currentConnectionMode;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button RestoreButton;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label CurrentWEPIndexLBL;
		private System.Windows.Forms.Label CurrentSecurityKeyLBL;
		private System.Windows.Forms.Label CurrentSecurityTypeLBL;
		private System.Windows.Forms.Label CurrentNetworkNameLBL;
		private System.Windows.Forms.Label CurrentIPAddressLBL;
		private System.Windows.Forms.Button ApplyButton;
		private System.Windows.Forms.TextBox KeyBox;
		private System.Windows.Forms.ComboBox TypeBox;
		private System.Windows.Forms.TextBox NameBox;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Button CloseBTN;
		/// <summary>
		/// Polling timer whose Interval is set to 500 ms in the designer. Shown turns it on, and
		/// both CloseBTN_Click and FormClosing turn it off, so it only ticks while the dialog is
		/// visible.
		/// </summary>
		private System.Windows.Forms.Timer ConnectionMonitor;
        private System.ComponentModel.BackgroundWorker NetworkSettingsBGWorker;
        /// <summary>
        /// Holds the items "1" to "4" with the first one selected. It stays disabled until the user
        /// commits a WEP type in TypeBox.
        /// </summary>
        private System.Windows.Forms.DomainUpDown IndexBox;
		private System.Windows.Forms.Label ConnectionStatusLBL;
		private System.Windows.Forms.Label WiFiModStatus;
		private System.Windows.Forms.Label FirmwareVersion;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.Button buttonScan;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label labelNetworkStatus;
		private System.Windows.Forms.Button buttonIPConfig;

		public NetworkConfigForm(int instanceID)
		{
			// Builds the controls first; InstanceID is only read by the event handlers, which
			// cannot run before the form is shown.
			InitializeComponent();
			InstanceID = instanceID;
		}

		#endregion

		#region Event Handlers

		private void NetworkConfigForm_Load(object sender, System.EventArgs e)
		{
			// The WEP index is ignored unless a WEP type is chosen, so it starts disabled.
			// ApplyButton_Click then falls back to index 1.
			IndexBox.Enabled = false;

			// Fills the labels once before Shown starts the timer, so the first view is not blank
			// for half a second.
			UpdateWiFiInfo();
        }

		private delegate void formUpdater();

		private void ConnectionMonitor_Tick(object sender, System.EventArgs e)
		{
			try
			{
				// Any failure while refreshing stops the timer first, so the error is not raised
				// again every 500 ms, and is then rethrown wrapped with the original as inner
				// exception.
				Invoke(new formUpdater(UpdateWiFiInfo));
			}
			catch (Exception ex)
			{
				ConnectionMonitor.Enabled = false;
                throw new ApplicationException("Connection Error During Network Configuration", ex);
            }
        }

		/// <summary>
		/// Reads the live hub state and rewrites every status label. It runs on each tick, after a
		/// WEP apply and on load, so it must stay cheap and free of side effects on the hub.
		/// </summary>
		private void UpdateWiFiInfo()
		{
			// Are we still connected?
			if (SharedResources.GetGeminiConnectionManager(InstanceID).HubController.IsOpen)
			{
				// Update Wi-Fi Adapter & Device status.
				FirmwareVersion.Text = SharedResources.GetGeminiConnectionManager(InstanceID).HubController.HubConfiguration.WiFiFirmwareVersion;

				// The action buttons follow the connection: they are enabled here and disabled in
				// the else branch when the hub is closed.
				ApplyButton.Enabled = true;
				RestoreButton.Enabled = true;

				// Only the first failing condition is shown. Precedence is module missing, then
				// incompatible firmware, then no communication, and otherwise healthy.
				if (!SharedResources.GetGeminiConnectionManager(InstanceID).HubController.HubConfiguration.WiFiInstalled)
				{
					WiFiModStatus.Text = "WiFi Module Not Attached";
					WiFiModStatus.ForeColor = System.Drawing.Color.Red;
					// The font is only replaced when its bold state must change, which avoids
					// creating a new Font object on every 500 ms tick.
					if (!WiFiModStatus.Font.Bold) WiFiModStatus.Font  = new System.Drawing.Font(WiFiModStatus.Font,System.Drawing.FontStyle.Bold);
                }

                else if (!SharedResources.GetGeminiConnectionManager(InstanceID).HubController.HubConfiguration.WiFiFirmwareCompatible)
                {
                    WiFiModStatus.Text = "Incompatible Firmware Version";
                    WiFiModStatus.ForeColor = System.Drawing.Color.Red;
                    if (!WiFiModStatus.Font.Bold) WiFiModStatus.Font = new System.Drawing.Font(WiFiModStatus.Font, System.Drawing.FontStyle.Bold);
                }

                else if (!SharedResources.GetGeminiConnectionManager(InstanceID).HubController.HubConfiguration.WiFiConnected)
				{
					WiFiModStatus.Text = "Communication Problem";
					WiFiModStatus.ForeColor = System.Drawing.Color.Red;
					if (!WiFiModStatus.Font.Bold) WiFiModStatus.Font = new System.Drawing.Font(WiFiModStatus.Font, System.Drawing.FontStyle.Bold);
				}

				else
				{
					WiFiModStatus.Text = "Connected and Functioning Properly";
					WiFiModStatus.ForeColor = System.Drawing.SystemColors.ControlText;
					// Turns the bold back off when the module recovers after an earlier error
					// state.
					if (WiFiModStatus.Font.Bold) WiFiModStatus.Font = new System.Drawing.Font(WiFiModStatus.Font, System.Drawing.FontStyle.Regular);
				}
                
				CurrentIPAddressLBL.Text = SharedResources.GetGeminiConnectionManager(InstanceID).HubController.HubConfiguration.WiFiEthernetAddress;
				CurrentNetworkNameLBL.Text = SharedResources.GetGeminiConnectionManager(InstanceID).HubController.HubConfiguration.WiFiServiceSetIdentifier;
				// Same letter codes that ApplyButton_Click sends: A open, B WPA passphrase, C WPA
				// key, D WEP-40, E WEP-104. Any other value leaves the previous text in place.
				switch (SharedResources.GetGeminiConnectionManager(InstanceID).HubController.HubConfiguration.WiFiSecurityMode)
				{
					case "A":
						CurrentSecurityTypeLBL.Text = "Open (No Security)";
						break;
					case "B":
						CurrentSecurityTypeLBL.Text = "WPA With Passphrase";
						break;
					case "C":
						CurrentSecurityTypeLBL.Text = "WPA With Key";
						break;
					case "D":
						CurrentSecurityTypeLBL.Text = "WEP-40";
						break;
					case "E":
						CurrentSecurityTypeLBL.Text = "WEP-104";
						break;
				}
				// While the module is configuring, the status depends on whether it is
				// broadcasting its own configuration network (InOptecConfigMode) and, if not, on
				// the cached DHCP flag.
				if(SharedResources.GetGeminiConnectionManager(InstanceID).HubController.CachedWiFiIPSettings.InConfigurationMode)
				{
                    // Not broadcasting the configuration network
                    if (!InOptecConfigMode)
                    {
                        if (!SharedResources.GetGeminiConnectionManager(InstanceID).HubController.CachedWiFiIPSettings.CurrentDHCP)
                        {
                            labelNetworkStatus.Text = "Static IP Mode";
                        }
                        else if (SharedResources.GetGeminiConnectionManager(InstanceID).HubController.CachedWiFiIPSettings.CurrentDHCP)
                        {
                            labelNetworkStatus.Text = "Connecting...";
                        }
                    }
                    else // broadcasting the configuration network
                    {
                        labelNetworkStatus.Text = "Broadcasting";
                    }

                    // The stored key is only displayed when the cached settings use DHCP; static
                    // IP mode shows "NA".
                    if (!SharedResources.GetGeminiConnectionManager(InstanceID).HubController.CachedWiFiIPSettings.CurrentDHCP)
                        CurrentSecurityKeyLBL.Text = "NA";
                    else
                        CurrentSecurityKeyLBL.Text = SharedResources.GetGeminiConnectionManager(InstanceID).HubController.HubConfiguration.WiFiSecurityKey;
                }
				else
				{
                    // Outside configuration mode the key is never displayed. The label shows "NA"
                    // normally and stays blank while the configuration network is active.
                    if (!InOptecConfigMode)
                        CurrentSecurityKeyLBL.Text = "NA";
                    else
                        CurrentSecurityKeyLBL.Text = String.Empty;
                    labelNetworkStatus.Text = "Connected";
				}

				CurrentWEPIndexLBL.Text = SharedResources.GetGeminiConnectionManager(InstanceID).HubController.HubConfiguration.WiFiKeyIndex.ToString();
			}

			// No, we are not connected.
			else
			{
				// When the hub is closed, Apply and Restore are disabled and every value label is
				// cleared, so stale settings are not mistaken for current ones.
				ApplyButton.Enabled = false;
				RestoreButton.Enabled = false;
				WiFiModStatus.Text = "Disabled";
				CurrentIPAddressLBL.Text = "";
				CurrentNetworkNameLBL.Text = "";
				CurrentSecurityTypeLBL.Text = "";
				CurrentSecurityKeyLBL.Text = "";
				CurrentWEPIndexLBL.Text = "";
				labelNetworkStatus.Text = "";
			}
		}

		private void NameBox_Leave(object sender, System.EventArgs e)
		{
			// Blocks nothing. It only warns when the name is outside 1 to 32 characters, and
			// ApplyButton_Click separately rejects an empty name.
			if (NameBox.Text.Length < 1 || NameBox.Text.Length > 32)
				System.Windows.Forms.MessageBox.Show("The network name must contain between 1 and 32 characters.","Name Length Out Of Range");
		}

		/// <summary>
		/// Only user-committed changes raise this event, so a type chosen in code by
		/// ButtonScan_Click leaves the enabled state of IndexBox as it was.
		/// </summary>
		private void TypeBox_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			if (TypeBox.SelectedItem.ToString() == "WEP-40" || TypeBox.SelectedItem.ToString() == "WEP-104")
				IndexBox.Enabled = true;
			else
				IndexBox.Enabled = false;
		}

		private void IndexBox_Leave(object sender, System.EventArgs e)
		{
			// Compares the text, not SelectedItem, so a typed value such as "5" or "01" triggers
			// the warning.
			if (IndexBox.Text != "1" && IndexBox.Text != "2" && IndexBox.Text != "3" && IndexBox.Text != "4")
				System.Windows.Forms.MessageBox.Show("You must input a number between 1 and 4.","Index Out Of Range");
		}

		/// <summary>
		/// Length rules depend on the chosen type. For example, WEP-40 accepts 5 ASCII or 10 hex
		/// characters, so a 7-character key warns. Only lengths are checked, not the characters
		/// themselves.
		/// </summary>
		private void KeyBox_Leave(object sender, System.EventArgs e)
		{
			if (TypeBox.SelectedItem?.ToString() == "WPA With Passphrase")
			{
				if (KeyBox.Text.Length < 8 | KeyBox.Text.Length > 63)
				{
					System.Windows.Forms.MessageBox.Show("The passphrase must contain between 8 and 63 ASCII characters.","Passphrase Length Out Of Range");
				}
			}
			else if (TypeBox.SelectedItem?.ToString() == "WPA With Key")
			{
				if (KeyBox.Text.Length != 64)
				{
					System.Windows.Forms.MessageBox.Show("The key must contain exactly 64 hexadecimal characters.","Key Length Out Of Range");
				}
			}
			else if (TypeBox.SelectedItem?.ToString() == "WEP-40")
			{
				if (KeyBox.Text.Length != 10 && KeyBox.Text.Length != 5)
				{
					System.Windows.Forms.MessageBox.Show("The key must contain either exactly 5 ASCII characters or exactly 10 hexadecimal characters.","Key Length Out Of Range");
				}
			}
			else if (TypeBox.SelectedItem?.ToString() == "WEP-104")
			{
				if (KeyBox.Text.Length != 13 && KeyBox.Text.Length != 26)
				{
					System.Windows.Forms.MessageBox.Show("The key must contain either exactly 13 ASCII characters or exactly 26 hexadecimal characters.","Key Length Out Of Range");
				}
			}
		}

		private void ApplyButton_Click(object sender, System.EventArgs e)
		{
			// Order of checks: name and type must be present first, then a key unless the type is
			// open. Only then is anything sent to the hub.
			if (TypeBox.SelectedItem == null || NameBox.Text == "")
				System.Windows.Forms.MessageBox.Show("You must input a Network Name and a Security Type before applying your changes.","Input Not Complete");
			else if ((TypeBox.SelectedItem.ToString() != "Open (No Security)") && KeyBox.Text == "")
				System.Windows.Forms.MessageBox.Show("If your wireless network has WPA or WEP security, you must input a Security Key before applying your changes.","Key Not Found");
			else
			{
				try
				{
					// Maps the combo text to the letter code the hub expects. For example,
					// "WEP-104" ends as 'E', and an unmatched text stays 'A'.
					char SecurityCode = 'A';

					if	(TypeBox.SelectedItem.ToString() == "Open (No Security)")
						SecurityCode = 'A';
					if	(TypeBox.SelectedItem.ToString() == "WPA With Passphrase")
						SecurityCode = 'B';
					if	(TypeBox.SelectedItem.ToString() == "WPA With Key")
						SecurityCode = 'C';
					if	(TypeBox.SelectedItem.ToString() == "WEP-40")
						SecurityCode = 'D';
					if	(TypeBox.SelectedItem.ToString() == "WEP-104")
						SecurityCode = 'E';

					if(IndexBox.Enabled)
					{
						if (IndexBox.SelectedItem != null)
						{
							// The selected item is one of the strings "1" to "4", and
							// Convert.ToInt32 turns it into that number. The display is refreshed
							// right after the send.
							SharedResources.GetGeminiConnectionManager(InstanceID).HubController.ConfigureWiFi(NameBox.Text,SecurityCode,KeyBox.Text,Convert.ToInt32(IndexBox.SelectedItem));
							UpdateWiFiInfo();
                        }
						else
						{
							System.Windows.Forms.MessageBox.Show("You must input a WEP Index between 0 and 3.","Invalid WEP Index");
							// Returns before any disconnect, so the form stays open and connected
							// for a correction.
							return;
						}
					}

					else
						SharedResources.GetGeminiConnectionManager(InstanceID).HubController.ConfigureWiFi(NameBox.Text,SecurityCode,KeyBox.Text,1);
				}
				catch (ApplicationException)
				{
                    // When ConfigureWiFi reports an ApplicationException, clients are still
                    // disconnected, and then the original exception is rethrown unchanged. Only a
                    // disconnect failure replaces it with a wrapped Exception.
                    try
                    {
						SharedResources.GetGeminiConnectionManager(InstanceID).DisconnectAllClients();
                    }
                    catch (Exception exception)
                    {
                        throw new Exception("Error Disconnecting While Applying Changes", exception);
                    }
                    throw;
                }

				try
				{
                    // After a successful send, every client is dropped because the hub is about to
                    // reconfigure its network. The user is then told to reconnect through the
                    // setup dialog.
                    SharedResources.GetGeminiConnectionManager(InstanceID).DisconnectAllClients();
                }
				catch (Exception exception)
				{
                    throw new Exception("Error Disconnecting While Applying Changes", exception);
                }
				System.Windows.Forms.MessageBox.Show("WiFi network information updated. Wait approximately 30-60 seconds for the focuser hub to reconfigure itself, then use the setup dialog to reconnect to the hub.","Network Reconfiguring In Progress");
				// Closing also stops the timer through FormClosing, so no refresh runs against the
				// disconnected hub.
				this.Close();
			}
		}

		/// <summary>
		/// A failed reset is reported after a disconnect attempt. The final disconnect and Close
		/// then run no matter what happened.
		/// </summary>
		private void RestoreButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				SharedResources.GetGeminiConnectionManager(InstanceID).HubController.ResetWiFiControllerToDefaults();
				System.Windows.Forms.MessageBox.Show("WiFi network information reset. If you wish to connect to the default WiFi network, wait approximately 30 seconds for the focuser hub to reconfigure itself, then use the setup dialog to reconnect to the hub.","Network Reset In Progress");
			}
			catch (Exception ex)
			{
                try
                {
                    // Errors from this disconnect are swallowed so that the reset failure message
                    // below is still shown.
                    SharedResources.GetGeminiConnectionManager(InstanceID).DisconnectAllClients();
                }
                catch (Exception)
                {}
				System.Windows.Forms.MessageBox.Show("The WiFi network information was not reset:" + Environment.NewLine + ex.Message, "Network Reset Failed");
            }
            finally
			{
                try
                {
                    SharedResources.GetGeminiConnectionManager(InstanceID).DisconnectAllClients();
                }
                catch (Exception) { }
                finally
                {
                    // The inner finally ensures that the form closes even when the final
                    // disconnect throws.
                    this.Close();
                }
            }
		}

		private void CloseBTN_Click(object sender, System.EventArgs e)
		{
			// Stops polling before Close; FormClosing repeats this for the other ways the form can
			// close.
			ConnectionMonitor.Enabled = false;
			this.Close();
		}

		private void NetworkConfigForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			ConnectionMonitor.Enabled = false;
		}

		private void NetworkConfigForm_Shown(object sender, System.EventArgs e)
		{
			ConnectionMonitor.Enabled = true;
		}

		private void ButtonScan_Click(object sender, System.EventArgs e)
		{
				// These checks run in order: module present, firmware at least 1.1.0, then not
				// busy configuring. Each failure shows a message and returns before the form
				// hides.
				if(!SharedResources.GetGeminiConnectionManager(InstanceID).HubController.HubConfiguration.WiFiInstalled)
				{
					System.Windows.Forms.MessageBox.Show("The WiFi module must be attached in order to use the WiFi scanner.");
					return;
				}

				// The version text is parsed outside the try below, so a parse failure is not
				// reported through the scanner failure message. The comparison is numeric: "1.0.9"
				// is below "1.1.0".
				Version FirmwareVersion = new Version(SharedResources.GetGeminiConnectionManager(InstanceID).HubController.HubConfiguration.WiFiFirmwareVersion);
				if (FirmwareVersion<new Version("1.1.0"))
				{
					System.Windows.Forms.MessageBox.Show("Your WiFi module firmware does not support the scanner feature. Please contact Vendor Support (support@vendor.example) for assistance upgrading.");
					return;
				}
				
				// No scanning while configuring, unless broadcasting the configuration network
				if (SharedResources.GetGeminiConnectionManager(InstanceID).HubController.CachedWiFiIPSettings.InConfigurationMode && !InOptecConfigMode)
				{
					System.Windows.Forms.MessageBox.Show("You cannot scan while the WiFi board is configuring or connecting to a network.");
					return;
				}

				var dialogResult = false;
				try
				{
					// The form hides while the modal scanner runs, and finally shows it again
					// whether the scan succeeds, is cancelled or throws.
					Hide();

					using (WiFiScannerForm WFForm = new WiFiScannerForm(InstanceID))
					{
						if (WFForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
						{
							dialogResult = true;
							// Set the form fields
							NameBox.Text = WFForm.SelectedNetwork.IndexedNetworkSSID;
							// Scanner mode codes are mapped to TypeBox positions: 0 to open (0), 1
							// to WEP-40 (3), and 5, 9 or 13 to WPA With Passphrase (1). Any other
							// code keeps the current type.
							switch (WFForm.SelectedNetwork.IndexedNetworkSecurityMode)
							{
								case 0: // OPEN
									TypeBox.SelectedIndex = 0;
									break;
								case 1: // WEP
									TypeBox.SelectedIndex = 3;
									break;
								case 5: // WPA1
								case 9: // WPA2
								case 13: // mixed WPA1 and WPA2
                        			TypeBox.SelectedIndex = 1;
									break;
							}
							// let user enter the key manually
	                        KeyBox.BackColor = System.Drawing.Color.LightGoldenrodYellow;
						}
					}
				}
				catch (Exception ex)
				{
					System.Windows.Forms.MessageBox.Show("Failure running the WiFi scanner. The exception follows:" + Environment.NewLine + ex.Message);
				}
				finally
				{
					Show();
					// Focus moves to the key only after an OK result, because the key must always
					// be typed by hand.
					if (dialogResult)
					{
						KeyBox.Focus();
					}
				}
		}

		/// <summary>
		/// Any keystroke clears the highlight that ButtonScan_Click sets after filling the fields
		/// from a scan.
		/// </summary>
		private void KeyBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// The user may be starting to manually enter the key
			KeyBox.BackColor = System.Drawing.SystemColors.Window;
		}

		/// <summary>
		/// True only while the hub reports the fixed configuration address together with the fixed
		/// configuration network name. UpdateWiFiInfo and ButtonScan_Click use it to tell
		/// broadcasting apart from connecting.
		/// </summary>
		private bool InOptecConfigMode
		{
			get
			{
				return IPAddress.Parse(SharedResources.GetGeminiConnectionManager(InstanceID).HubController.HubConfiguration.WiFiEthernetAddress).Equals(IPAddress.Parse("192.168.199.3")) && SharedResources.GetGeminiConnectionManager(InstanceID).HubController.HubConfiguration.WiFiServiceSetIdentifier == "OptecConfig";
			}
		}

		/// <summary>
		/// Hands IP editing to a separate modal dialog. The finally block shows and then closes
		/// this form in every case, including when the module is missing or an error is shown.
		/// </summary>
		private void ButtonIPConfig_Click(object sender, EventArgs e)
		{
			try
			{
				if (SharedResources.GetGeminiConnectionManager(InstanceID).HubController.HubConfiguration.WiFiInstalled)
				{
					using (WiFiIPSetup Setup = new WiFiIPSetup(InstanceID))
					{
						Hide();
						Setup.ShowDialog();
					}
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("The WiFi module must be installed in order to change the IP settings");
				}
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message);
			}
			finally
			{
				Show();
				Close();
			}
		}


		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the timer and tooltip that the designer placed in components, then lets the
            // base form dispose its controls.
            if (disposing && (components != null))
		    {
			    components.Dispose();
		    }
		    base.Dispose( disposing );
        }

        #region VS Designer

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.WiFiFirmwareLBL = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.CurrentWEPIndexLBL = new System.Windows.Forms.Label();
            this.CurrentSecurityKeyLBL = new System.Windows.Forms.Label();
            this.CurrentSecurityTypeLBL = new System.Windows.Forms.Label();
            this.CurrentNetworkNameLBL = new System.Windows.Forms.Label();
            this.CurrentIPAddressLBL = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonScan = new System.Windows.Forms.Button();
            this.IndexBox = new System.Windows.Forms.DomainUpDown();
            this.ApplyButton = new System.Windows.Forms.Button();
            this.KeyBox = new System.Windows.Forms.TextBox();
            this.TypeBox = new System.Windows.Forms.ComboBox();
            this.NameBox = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.RestoreButton = new System.Windows.Forms.Button();
            this.currentConnectionMode = new System.Windows.Forms.Label();
            this.CloseBTN = new System.Windows.Forms.Button();
            this.ConnectionMonitor = new System.Windows.Forms.Timer(this.components);
            this.NetworkSettingsBGWorker = new System.ComponentModel.BackgroundWorker();
            this.ConnectionStatusLBL = new System.Windows.Forms.Label();
            this.WiFiModStatus = new System.Windows.Forms.Label();
            this.FirmwareVersion = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.labelNetworkStatus = new System.Windows.Forms.Label();
            this.buttonIPConfig = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // WiFiFirmwareLBL
            // 
            this.WiFiFirmwareLBL.AutoSize = true;
            this.WiFiFirmwareLBL.Location = new System.Drawing.Point(27, 9);
            this.WiFiFirmwareLBL.Name = "WiFiFirmwareLBL";
            this.WiFiFirmwareLBL.Size = new System.Drawing.Size(90, 13);
            this.WiFiFirmwareLBL.TabIndex = 0;
            this.WiFiFirmwareLBL.Text = "Firmware Version:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.CurrentWEPIndexLBL);
            this.groupBox1.Controls.Add(this.CurrentSecurityKeyLBL);
            this.groupBox1.Controls.Add(this.CurrentSecurityTypeLBL);
            this.groupBox1.Controls.Add(this.CurrentNetworkNameLBL);
            this.groupBox1.Controls.Add(this.CurrentIPAddressLBL);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Location = new System.Drawing.Point(19, 76);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(340, 146);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Current WiFi Settings";
            // 
            // CurrentWEPIndexLBL
            // 
            this.CurrentWEPIndexLBL.AutoSize = true;
            this.CurrentWEPIndexLBL.Location = new System.Drawing.Point(98, 119);
            this.CurrentWEPIndexLBL.Name = "CurrentWEPIndexLBL";
            this.CurrentWEPIndexLBL.Size = new System.Drawing.Size(0, 13);
            this.CurrentWEPIndexLBL.TabIndex = 10;
            // 
            // CurrentSecurityKeyLBL
            // 
            this.CurrentSecurityKeyLBL.AutoSize = true;
            this.CurrentSecurityKeyLBL.Location = new System.Drawing.Point(98, 96);
            this.CurrentSecurityKeyLBL.Name = "CurrentSecurityKeyLBL";
            this.CurrentSecurityKeyLBL.Size = new System.Drawing.Size(0, 13);
            this.CurrentSecurityKeyLBL.TabIndex = 9;
            // 
            // CurrentSecurityTypeLBL
            // 
            this.CurrentSecurityTypeLBL.AutoSize = true;
            this.CurrentSecurityTypeLBL.Location = new System.Drawing.Point(98, 73);
            this.CurrentSecurityTypeLBL.Name = "CurrentSecurityTypeLBL";
            this.CurrentSecurityTypeLBL.Size = new System.Drawing.Size(0, 13);
            this.CurrentSecurityTypeLBL.TabIndex = 8;
            // 
            // CurrentNetworkNameLBL
            // 
            this.CurrentNetworkNameLBL.AutoSize = true;
            this.CurrentNetworkNameLBL.Location = new System.Drawing.Point(98, 50);
            this.CurrentNetworkNameLBL.Name = "CurrentNetworkNameLBL";
            this.CurrentNetworkNameLBL.Size = new System.Drawing.Size(0, 13);
            this.CurrentNetworkNameLBL.TabIndex = 7;
            // 
            // CurrentIPAddressLBL
            // 
            this.CurrentIPAddressLBL.AutoSize = true;
            this.CurrentIPAddressLBL.Location = new System.Drawing.Point(98, 27);
            this.CurrentIPAddressLBL.Name = "CurrentIPAddressLBL";
            this.CurrentIPAddressLBL.Size = new System.Drawing.Size(0, 13);
            this.CurrentIPAddressLBL.TabIndex = 6;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(7, 119);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(85, 13);
            this.label10.TabIndex = 5;
            this.label10.Text = "WEP Key Index:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(23, 96);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(69, 13);
            this.label9.TabIndex = 5;
            this.label9.Text = "Security Key:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(17, 73);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(75, 13);
            this.label8.TabIndex = 4;
            this.label8.Text = "Security Type:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(11, 50);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(81, 13);
            this.label7.TabIndex = 3;
            this.label7.Text = "Network Name:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(15, 27);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(76, 13);
            this.label6.TabIndex = 2;
            this.label6.Text = "     IP Address:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.buttonIPConfig);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.buttonScan);
            this.groupBox2.Controls.Add(this.IndexBox);
            this.groupBox2.Controls.Add(this.ApplyButton);
            this.groupBox2.Controls.Add(this.KeyBox);
            this.groupBox2.Controls.Add(this.TypeBox);
            this.groupBox2.Controls.Add(this.NameBox);
            this.groupBox2.Controls.Add(this.label19);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Location = new System.Drawing.Point(19, 228);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(340, 235);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "New WiFi Settings";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 147);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(336, 52);
            this.label1.TabIndex = 11;
            this.label1.Text = "Note: Double check the security settings for scanned networks. \r\nSome routers may" +
    " not broadcast WEP40 vs 104 or WPA PW vs PSK.\r\nThe WPA modes are correct for both" +
    " WPA and WPA2.\r\n\r\n";
            // 
            // buttonScan
            // 
            this.buttonScan.Location = new System.Drawing.Point(6, 202);
            this.buttonScan.Name = "buttonScan";
            this.buttonScan.Size = new System.Drawing.Size(75, 23);
            this.buttonScan.TabIndex = 10;
            this.buttonScan.Text = "Scan";
            this.buttonScan.UseVisualStyleBackColor = true;
            this.buttonScan.Click += new System.EventHandler(this.ButtonScan_Click);
            // 
            // IndexBox
            // 
            this.IndexBox.Items.Add("1");
            this.IndexBox.Items.Add("2");
            this.IndexBox.Items.Add("3");
            this.IndexBox.Items.Add("4");
            this.IndexBox.Location = new System.Drawing.Point(101, 119);
            this.IndexBox.Name = "IndexBox";
            this.IndexBox.Size = new System.Drawing.Size(120, 20);
            this.IndexBox.TabIndex = 4;
            this.IndexBox.SelectedIndex = 0;
            this.toolTip.SetToolTip(this.IndexBox, "The key index you are using if you have a WEP encrypted network");
            this.IndexBox.Leave += new System.EventHandler(this.IndexBox_Leave);
            // 
            // ApplyButton
            // 
            this.ApplyButton.AutoSize = true;
            this.ApplyButton.Location = new System.Drawing.Point(201, 202);
            this.ApplyButton.Name = "ApplyButton";
            this.ApplyButton.Size = new System.Drawing.Size(133, 23);
            this.ApplyButton.TabIndex = 5;
            this.ApplyButton.Text = "Apply New Settings";
            this.toolTip.SetToolTip(this.ApplyButton, "Send your network information to the focuser hub");
            this.ApplyButton.UseVisualStyleBackColor = true;
            this.ApplyButton.Click += new System.EventHandler(this.ApplyButton_Click);
            // 
            // KeyBox
            // 
            this.KeyBox.Location = new System.Drawing.Point(101, 92);
            this.KeyBox.Name = "KeyBox";
            this.KeyBox.Size = new System.Drawing.Size(224, 20);
            this.KeyBox.TabIndex = 3;
            this.toolTip.SetToolTip(this.KeyBox, "Security key must exactly match the key you use for this Wi-Fi network");
            this.KeyBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyBox_KeyDown);
            this.KeyBox.Leave += new System.EventHandler(this.KeyBox_Leave);
            // 
            // TypeBox
            // 
            this.TypeBox.FormattingEnabled = true;
            this.TypeBox.Items.AddRange(new object[] {
            "Open (No Security)",
            "WPA With Passphrase",
            "WPA With Key",
            "WEP-40",
            "WEP-104"});
            this.TypeBox.Location = new System.Drawing.Point(101, 69);
            this.TypeBox.Name = "TypeBox";
            this.TypeBox.Size = new System.Drawing.Size(224, 21);
            this.TypeBox.TabIndex = 2;
            this.TypeBox.Text = "Open (No Security)";
            this.toolTip.SetToolTip(this.TypeBox, "The security type used by your Wi-Fi network");
            this.TypeBox.SelectionChangeCommitted += new System.EventHandler(this.TypeBox_SelectionChangeCommitted);
            // 
            // NameBox
            // 
            this.NameBox.Location = new System.Drawing.Point(101, 46);
            this.NameBox.Name = "NameBox";
            this.NameBox.Size = new System.Drawing.Size(224, 20);
            this.NameBox.TabIndex = 1;
            this.toolTip.SetToolTip(this.NameBox, "The name of the Wi-Fi network you wish to use");
            this.NameBox.Leave += new System.EventHandler(this.NameBox_Leave);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(98, 26);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(145, 13);
            this.label19.TabIndex = 6;
            this.label19.Text = "Standard WiFi (Infrastructure)";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(7, 118);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(85, 13);
            this.label15.TabIndex = 5;
            this.label15.Text = "WEP Key Index:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(23, 95);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(69, 13);
            this.label14.TabIndex = 5;
            this.label14.Text = "Security Key:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(17, 72);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(75, 13);
            this.label13.TabIndex = 4;
            this.label13.Text = "Security Type:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(15, 26);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(77, 13);
            this.label11.TabIndex = 2;
            this.label11.Text = "Network Type:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(11, 49);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(81, 13);
            this.label12.TabIndex = 3;
            this.label12.Text = "Network Name:";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(11, 466);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(107, 33);
            this.label5.TabIndex = 3;
            this.label5.Text = "Restore WiFi settings to factory defaults:";
            // 
            // RestoreButton
            // 
            this.RestoreButton.AutoSize = true;
            this.RestoreButton.Location = new System.Drawing.Point(12, 502);
            this.RestoreButton.Name = "RestoreButton";
            this.RestoreButton.Size = new System.Drawing.Size(78, 23);
            this.RestoreButton.TabIndex = 6;
            this.RestoreButton.Text = "Restore";
            this.toolTip.SetToolTip(this.RestoreButton, "Restore the focuser hub Wi-Fi settings to factory default");
            this.RestoreButton.UseVisualStyleBackColor = true;
            this.RestoreButton.Click += new System.EventHandler(this.RestoreButton_Click);
            // 
            // currentConnectionMode
            // 
            this.currentConnectionMode.AutoSize = true;
            this.currentConnectionMode.Location = new System.Drawing.Point(152, 9);
            this.currentConnectionMode.Name = "currentConnectionMode";
            this.currentConnectionMode.Size = new System.Drawing.Size(0, 13);
            this.currentConnectionMode.TabIndex = 2;
            // 
            // CloseBTN
            // 
            this.CloseBTN.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CloseBTN.AutoSize = true;
            this.CloseBTN.Location = new System.Drawing.Point(293, 502);
            this.CloseBTN.Name = "CloseBTN";
            this.CloseBTN.Size = new System.Drawing.Size(75, 23);
            this.CloseBTN.TabIndex = 0;
            this.CloseBTN.Text = "Close";
            this.toolTip.SetToolTip(this.CloseBTN, "Close this form");
            this.CloseBTN.UseVisualStyleBackColor = true;
            this.CloseBTN.Click += new System.EventHandler(this.CloseBTN_Click);
            // 
            // ConnectionMonitor
            // 
            this.ConnectionMonitor.Interval = 500;
            this.ConnectionMonitor.Tick += new System.EventHandler(this.ConnectionMonitor_Tick);
            // 
            // ConnectionStatusLBL
            // 
            this.ConnectionStatusLBL.AutoSize = true;
            this.ConnectionStatusLBL.Location = new System.Drawing.Point(16, 31);
            this.ConnectionStatusLBL.Name = "ConnectionStatusLBL";
            this.ConnectionStatusLBL.Size = new System.Drawing.Size(105, 13);
            this.ConnectionStatusLBL.TabIndex = 5;
            this.ConnectionStatusLBL.Text = "WiFi Module Status: ";
            // 
            // WiFiModStatus
            // 
            this.WiFiModStatus.AutoSize = true;
            this.WiFiModStatus.Location = new System.Drawing.Point(127, 31);
            this.WiFiModStatus.Name = "WiFiModStatus";
            this.WiFiModStatus.Size = new System.Drawing.Size(0, 13);
            this.WiFiModStatus.TabIndex = 8;
            // 
            // FirmwareVersion
            // 
            this.FirmwareVersion.AutoSize = true;
            this.FirmwareVersion.Location = new System.Drawing.Point(127, 9);
            this.FirmwareVersion.Name = "FirmwareVersion";
            this.FirmwareVersion.Size = new System.Drawing.Size(0, 13);
            this.FirmwareVersion.TabIndex = 9;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(34, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(83, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "Network Status:";
            // 
            // labelNetworkStatus
            // 
            this.labelNetworkStatus.AutoSize = true;
            this.labelNetworkStatus.Location = new System.Drawing.Point(127, 54);
            this.labelNetworkStatus.Name = "labelNetworkStatus";
            this.labelNetworkStatus.Size = new System.Drawing.Size(46, 13);
            this.labelNetworkStatus.TabIndex = 11;
            this.labelNetworkStatus.Text = "Standby";
            // 
            // buttonIPConfig
            // 
            this.buttonIPConfig.Location = new System.Drawing.Point(101, 202);
            this.buttonIPConfig.Name = "buttonIPConfig";
            this.buttonIPConfig.Size = new System.Drawing.Size(75, 23);
            this.buttonIPConfig.TabIndex = 12;
            this.buttonIPConfig.Text = "IP Config";
            this.buttonIPConfig.UseVisualStyleBackColor = true;
            this.buttonIPConfig.Click += new System.EventHandler(this.ButtonIPConfig_Click);
            // 
            // NetworkConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 537);
            this.Controls.Add(this.labelNetworkStatus);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.FirmwareVersion);
            this.Controls.Add(this.WiFiModStatus);
            this.Controls.Add(this.ConnectionStatusLBL);
            this.Controls.Add(this.CloseBTN);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.RestoreButton);
            this.Controls.Add(this.currentConnectionMode);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.WiFiFirmwareLBL);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "NetworkConfigForm";
            this.Text = "Network Configuration Form";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NetworkConfigForm_FormClosing);
            this.Load += new System.EventHandler(this.NetworkConfigForm_Load);
            this.Shown += new System.EventHandler(this.NetworkConfigForm_Shown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #endregion
    }
}
