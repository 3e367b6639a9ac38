using System.Windows.Forms;
using ASCOM.DalroTix.Properties;

namespace ASCOM.DalroTix.UI
{
    partial class SetupDialogForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        internal ComboBox ComPortName;
        private PictureBox picASCOM;
        internal ComboBox NetworkAddress;
        internal Button Connect;
        internal Button Disconnect;
        private Timer ConnectionMonitor;
        internal GroupBox ConnectionSetupGroup;
        private Button OkButton;
        internal GroupBox ConfigureButtonsGroup;
        internal TrackBar LedBrightness;
        internal PictureBox PowerLight;
        internal Button SearchNetwork;
        private System.Windows.Forms.Label label7;
        private Label label2;
        internal TextBox TcpPort;
        internal CheckBox UseTcpEndpoint;
        internal CheckBox UseSerialEndpoint;
        private ToolTip toolTip;
        private ToolTip toolTip1;
        private Button buttonAbout;
        internal Label FirmwareVersion;
        internal Label DriverVersion;
        private GroupBox groupHubController;
        private PictureBox pictureBox1;
        private Label labelFirmware;
        private Label label3;
        internal Button ConfigureWifi;
        internal Button ConfigureRotator;
        internal Button ConfigureFocuser;
        internal Button buttonCFGWiredLan;
        private CheckBox RegisterSecondDriver;
        internal Label labelSerialNumber;
        internal Label labelSerialNumberText;
        internal CheckBox checkBoxAltAzMode;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetupDialogForm));
            this.ConnectionSetupGroup = new System.Windows.Forms.GroupBox();
            this.UseTcpEndpoint = new System.Windows.Forms.CheckBox();
            this.UseSerialEndpoint = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.TcpPort = new System.Windows.Forms.TextBox();
            this.NetworkAddress = new System.Windows.Forms.ComboBox();
            this.SearchNetwork = new System.Windows.Forms.Button();
            this.ComPortName = new System.Windows.Forms.ComboBox();
            this.ConfigureWifi = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.ConnectionMonitor = new System.Windows.Forms.Timer(this.components);
            this.OkButton = new System.Windows.Forms.Button();
            this.picASCOM = new System.Windows.Forms.PictureBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.Connect = new System.Windows.Forms.Button();
            this.PowerLight = new System.Windows.Forms.PictureBox();
            this.Disconnect = new System.Windows.Forms.Button();
            this.LedBrightness = new System.Windows.Forms.TrackBar();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupHubController = new System.Windows.Forms.GroupBox();
            this.ConfigureButtonsGroup = new System.Windows.Forms.GroupBox();
            this.checkBoxAltAzMode = new System.Windows.Forms.CheckBox();
            this.buttonCFGWiredLan = new System.Windows.Forms.Button();
            this.ConfigureRotator = new System.Windows.Forms.Button();
            this.ConfigureFocuser = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.FirmwareVersion = new System.Windows.Forms.Label();
            this.labelFirmware = new System.Windows.Forms.Label();
            this.buttonAbout = new System.Windows.Forms.Button();
            this.DriverVersion = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.RegisterSecondDriver = new System.Windows.Forms.CheckBox();
            this.labelSerialNumberText = new System.Windows.Forms.Label();
            this.labelSerialNumber = new System.Windows.Forms.Label();
            this.ConnectionSetupGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picASCOM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PowerLight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LedBrightness)).BeginInit();
            this.groupHubController.SuspendLayout();
            this.ConfigureButtonsGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // ConnectionSetupGroup
            // 
            this.ConnectionSetupGroup.Controls.Add(this.UseTcpEndpoint);
            this.ConnectionSetupGroup.Controls.Add(this.UseSerialEndpoint);
            this.ConnectionSetupGroup.Controls.Add(this.label2);
            this.ConnectionSetupGroup.Controls.Add(this.TcpPort);
            this.ConnectionSetupGroup.Controls.Add(this.NetworkAddress);
            this.ConnectionSetupGroup.Controls.Add(this.SearchNetwork);
            this.ConnectionSetupGroup.Controls.Add(this.ComPortName);
            this.ConnectionSetupGroup.Location = new System.Drawing.Point(179, 19);
            this.ConnectionSetupGroup.Name = "ConnectionSetupGroup";
            this.ConnectionSetupGroup.Size = new System.Drawing.Size(341, 113);
            this.ConnectionSetupGroup.TabIndex = 12;
            this.ConnectionSetupGroup.TabStop = false;
            this.ConnectionSetupGroup.Text = "Connection Setup";
            // 
            // UseTcpEndpoint
            // 
            this.UseTcpEndpoint.AutoSize = true;
            this.UseTcpEndpoint.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.UseTcpEndpoint.Location = new System.Drawing.Point(14, 44);
            this.UseTcpEndpoint.Name = "UseTcpEndpoint";
            this.UseTcpEndpoint.Size = new System.Drawing.Size(66, 17);
            this.UseTcpEndpoint.TabIndex = 21;
            this.UseTcpEndpoint.Text = "Network";
            this.UseTcpEndpoint.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.UseTcpEndpoint.UseVisualStyleBackColor = true;
            this.UseTcpEndpoint.CheckedChanged += new System.EventHandler(this.UseTcpEndpoint_CheckedChanged);
            // 
            // UseSerialEndpoint
            // 
            this.UseSerialEndpoint.AutoSize = true;
            this.UseSerialEndpoint.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.UseSerialEndpoint.Location = new System.Drawing.Point(6, 19);
            this.UseSerialEndpoint.Name = "UseSerialEndpoint";
            this.UseSerialEndpoint.Size = new System.Drawing.Size(74, 17);
            this.UseSerialEndpoint.TabIndex = 20;
            this.UseSerialEndpoint.Text = "Serial Port";
            this.UseSerialEndpoint.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.UseSerialEndpoint.UseVisualStyleBackColor = true;
            this.UseSerialEndpoint.CheckedChanged += new System.EventHandler(this.UseSerialEndpoint_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(30, 74);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 13);
            this.label2.TabIndex = 19;
            this.label2.Text = "TCP Port";
            this.label2.Visible = false;
            // 
            // TcpPort
            // 
            this.TcpPort.Location = new System.Drawing.Point(86, 69);
            this.TcpPort.Name = "TcpPort";
            this.TcpPort.Size = new System.Drawing.Size(71, 20);
            this.TcpPort.TabIndex = 18;
            this.TcpPort.Text = "9760";
            this.TcpPort.Visible = false;
            // 
            // NetworkAddress
            // 
            this.NetworkAddress.CausesValidation = false;
            this.NetworkAddress.DataBindings.Add(new System.Windows.Forms.Binding("Text", this, "NetworkEndpoint", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.NetworkAddress.Location = new System.Drawing.Point(86, 42);
            this.NetworkAddress.Name = "NetworkAddress";
            this.NetworkAddress.Size = new System.Drawing.Size(237, 21);
            this.NetworkAddress.TabIndex = 15;
            this.toolTip.SetToolTip(this.NetworkAddress, "The network address to be used for Wired and Wireless connections");
            this.NetworkAddress.SelectedIndexChanged += new System.EventHandler(this.NetworkAddress_SelectedIndexChanged);
            // 
            // SearchNetwork
            // 
            this.SearchNetwork.Location = new System.Drawing.Point(209, 69);
            this.SearchNetwork.Name = "SearchNetwork";
            this.SearchNetwork.Size = new System.Drawing.Size(114, 23);
            this.SearchNetwork.TabIndex = 14;
            this.SearchNetwork.Text = "Search Network...";
            this.toolTip.SetToolTip(this.SearchNetwork, "Search for Gemini devices on the network");
            this.SearchNetwork.UseVisualStyleBackColor = true;
            // 
            // ComPortName
            // 
            this.ComPortName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this, "COMPort", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.ComPortName.Enabled = false;
            this.ComPortName.FormattingEnabled = true;
            this.ComPortName.Location = new System.Drawing.Point(86, 17);
            this.ComPortName.Name = "ComPortName";
            this.ComPortName.Size = new System.Drawing.Size(237, 21);
            this.ComPortName.TabIndex = 9;
            this.toolTip.SetToolTip(this.ComPortName, "The COM port to be used for the Serial connection.");
            this.ComPortName.SelectedIndexChanged += new System.EventHandler(this.ComPortName_SelectedIndexChanged);
            // 
            // ConfigureWifi
            // 
            this.ConfigureWifi.Location = new System.Drawing.Point(24, 19);
            this.ConfigureWifi.Name = "ConfigureWifi";
            this.ConfigureWifi.Size = new System.Drawing.Size(88, 23);
            this.ConfigureWifi.TabIndex = 13;
            this.ConfigureWifi.Text = "Wireless LAN...";
            this.toolTip.SetToolTip(this.ConfigureWifi, "Configure Wi-Fi connection settings");
            this.ConfigureWifi.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(169, 182);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(83, 29);
            this.label7.TabIndex = 5;
            this.label7.Text = "LED Brightness:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ConnectionMonitor
            // 
            this.ConnectionMonitor.Enabled = true;
            this.ConnectionMonitor.Interval = 250;
            // 
            // OkButton
            // 
            this.OkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OkButton.CausesValidation = false;
            this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkButton.Location = new System.Drawing.Point(559, 242);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(61, 25);
            this.OkButton.TabIndex = 1;
            this.OkButton.Text = "Ok";
            this.toolTip.SetToolTip(this.OkButton, "Save all changes and close this window");
            this.OkButton.UseVisualStyleBackColor = true;
            // 
            // picASCOM
            // 
            this.picASCOM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picASCOM.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picASCOM.Image = global::ASCOM.DalroTix.Properties.Resources.ASCOM;
            this.picASCOM.InitialImage = global::ASCOM.DalroTix.Properties.Resources.ASCOM;
            this.picASCOM.Location = new System.Drawing.Point(572, 13);
            this.picASCOM.Name = "picASCOM";
            this.picASCOM.Size = new System.Drawing.Size(48, 56);
            this.picASCOM.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picASCOM.TabIndex = 3;
            this.picASCOM.TabStop = false;
            this.toolTip.SetToolTip(this.picASCOM, "This program is ASCOM-compliant");
            this.picASCOM.Click += new System.EventHandler(this.BrowseToAscom);
            this.picASCOM.DoubleClick += new System.EventHandler(this.BrowseToAscom);
            // 
            // Connect
            // 
            this.Connect.Enabled = false;
            this.Connect.Location = new System.Drawing.Point(58, 19);
            this.Connect.Name = "Connect";
            this.Connect.Size = new System.Drawing.Size(88, 23);
            this.Connect.TabIndex = 12;
            this.Connect.Text = "Connect";
            this.toolTip.SetToolTip(this.Connect, "Connect using the settings specified below");
            this.Connect.UseVisualStyleBackColor = true;
            // 
            // PowerLight
            // 
            this.PowerLight.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PowerLight.Image = global::ASCOM.DalroTix.Properties.Resources.GreyLight;
            this.PowerLight.Location = new System.Drawing.Point(13, 19);
            this.PowerLight.MaximumSize = new System.Drawing.Size(22, 22);
            this.PowerLight.Name = "PowerLight";
            this.PowerLight.Size = new System.Drawing.Size(22, 22);
            this.PowerLight.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PowerLight.TabIndex = 22;
            this.PowerLight.TabStop = false;
            this.toolTip.SetToolTip(this.PowerLight, "Indicates whether connection is established");
            // 
            // Disconnect
            // 
            this.Disconnect.Enabled = false;
            this.Disconnect.Location = new System.Drawing.Point(58, 47);
            this.Disconnect.Name = "Disconnect";
            this.Disconnect.Size = new System.Drawing.Size(88, 23);
            this.Disconnect.TabIndex = 12;
            this.Disconnect.Text = "Disconnect";
            this.toolTip.SetToolTip(this.Disconnect, "Disconnect from the currently used network");
            this.Disconnect.UseVisualStyleBackColor = true;
            // 
            // LedBrightness
            // 
            this.LedBrightness.Enabled = false;
            this.LedBrightness.Location = new System.Drawing.Point(265, 174);
            this.LedBrightness.Maximum = 100;
            this.LedBrightness.Name = "LedBrightness";
            this.LedBrightness.Size = new System.Drawing.Size(242, 45);
            this.LedBrightness.TabIndex = 4;
            this.LedBrightness.TickFrequency = 10;
            this.toolTip.SetToolTip(this.LedBrightness, "Adjust the brightness of the power indicator LED");
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 3000;
            this.toolTip1.InitialDelay = 0;
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ReshowDelay = 1000;
            // 
            // groupHubController
            // 
            this.groupHubController.Controls.Add(this.ConfigureButtonsGroup);
            this.groupHubController.Controls.Add(this.Disconnect);
            this.groupHubController.Controls.Add(this.PowerLight);
            this.groupHubController.Controls.Add(this.Connect);
            this.groupHubController.Controls.Add(this.ConnectionSetupGroup);
            this.groupHubController.Controls.Add(this.LedBrightness);
            this.groupHubController.Controls.Add(this.label7);
            this.groupHubController.Location = new System.Drawing.Point(11, 12);
            this.groupHubController.Name = "groupHubController";
            this.groupHubController.Size = new System.Drawing.Size(542, 237);
            this.groupHubController.TabIndex = 23;
            this.groupHubController.TabStop = false;
            this.groupHubController.Text = "Gemini / Hercules Controller";
            // 
            // ConfigureButtonsGroup
            // 
            this.ConfigureButtonsGroup.Controls.Add(this.checkBoxAltAzMode);
            this.ConfigureButtonsGroup.Controls.Add(this.buttonCFGWiredLan);
            this.ConfigureButtonsGroup.Controls.Add(this.ConfigureRotator);
            this.ConfigureButtonsGroup.Controls.Add(this.ConfigureFocuser);
            this.ConfigureButtonsGroup.Controls.Add(this.ConfigureWifi);
            this.ConfigureButtonsGroup.Location = new System.Drawing.Point(34, 76);
            this.ConfigureButtonsGroup.Name = "ConfigureButtonsGroup";
            this.ConfigureButtonsGroup.Size = new System.Drawing.Size(129, 161);
            this.ConfigureButtonsGroup.TabIndex = 24;
            this.ConfigureButtonsGroup.TabStop = false;
            this.ConfigureButtonsGroup.Text = "Configure";
            // 
            // checkBoxAltAzMode
            // 
            this.checkBoxAltAzMode.AutoSize = true;
            this.checkBoxAltAzMode.Location = new System.Drawing.Point(24, 135);
            this.checkBoxAltAzMode.Name = "checkBoxAltAzMode";
            this.checkBoxAltAzMode.Size = new System.Drawing.Size(80, 17);
            this.checkBoxAltAzMode.TabIndex = 31;
            this.checkBoxAltAzMode.Text = "AltAz Mode";
            this.checkBoxAltAzMode.UseVisualStyleBackColor = true;
            this.checkBoxAltAzMode.CheckedChanged += new System.EventHandler(this.checkBoxAltAzMode_CheckedChanged);
            // 
            // buttonCFGWiredLan
            // 
            this.buttonCFGWiredLan.Location = new System.Drawing.Point(24, 48);
            this.buttonCFGWiredLan.Name = "buttonCFGWiredLan";
            this.buttonCFGWiredLan.Size = new System.Drawing.Size(88, 23);
            this.buttonCFGWiredLan.TabIndex = 24;
            this.buttonCFGWiredLan.Text = "Wired LAN...";
            this.buttonCFGWiredLan.UseVisualStyleBackColor = true;
            // 
            // ConfigureRotator
            // 
            this.ConfigureRotator.Location = new System.Drawing.Point(24, 106);
            this.ConfigureRotator.Name = "ConfigureRotator";
            this.ConfigureRotator.Size = new System.Drawing.Size(88, 23);
            this.ConfigureRotator.TabIndex = 23;
            this.ConfigureRotator.Text = "Rotator...";
            this.ConfigureRotator.UseVisualStyleBackColor = true;
            // 
            // ConfigureFocuser
            // 
            this.ConfigureFocuser.Location = new System.Drawing.Point(24, 77);
            this.ConfigureFocuser.Name = "ConfigureFocuser";
            this.ConfigureFocuser.Size = new System.Drawing.Size(88, 23);
            this.ConfigureFocuser.TabIndex = 23;
            this.ConfigureFocuser.Text = "Focuser...";
            this.ConfigureFocuser.UseVisualStyleBackColor = true;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Image = global::ASCOM.DalroTix.Properties.Resources.Jalrobex;
            this.pictureBox1.InitialImage = global::ASCOM.DalroTix.Properties.Resources.Jalrobex;
            this.pictureBox1.Location = new System.Drawing.Point(572, 75);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(48, 50);
            this.pictureBox1.TabIndex = 24;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.BrowseToJalrobex);
            // 
            // FirmwareVersion
            // 
            this.FirmwareVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.FirmwareVersion.AutoSize = true;
            this.FirmwareVersion.Location = new System.Drawing.Point(221, 256);
            this.FirmwareVersion.Name = "FirmwareVersion";
            this.FirmwareVersion.Size = new System.Drawing.Size(28, 13);
            this.FirmwareVersion.TabIndex = 26;
            this.FirmwareVersion.Text = "x.x.x";
            // 
            // labelFirmware
            // 
            this.labelFirmware.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelFirmware.AutoSize = true;
            this.labelFirmware.Location = new System.Drawing.Point(135, 256);
            this.labelFirmware.Name = "labelFirmware";
            this.labelFirmware.Size = new System.Drawing.Size(90, 13);
            this.labelFirmware.TabIndex = 25;
            this.labelFirmware.Text = "Firmware Version:";
            // 
            // buttonAbout
            // 
            this.buttonAbout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAbout.Location = new System.Drawing.Point(559, 194);
            this.buttonAbout.Name = "buttonAbout";
            this.buttonAbout.Size = new System.Drawing.Size(61, 23);
            this.buttonAbout.TabIndex = 27;
            this.buttonAbout.Text = "About...";
            this.buttonAbout.UseVisualStyleBackColor = true;
            // 
            // DriverVersion
            // 
            this.DriverVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.DriverVersion.AutoSize = true;
            this.DriverVersion.Location = new System.Drawing.Point(80, 256);
            this.DriverVersion.Name = "DriverVersion";
            this.DriverVersion.Size = new System.Drawing.Size(49, 13);
            this.DriverVersion.TabIndex = 26;
            this.DriverVersion.Text = "00.00.00";
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 256);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(76, 13);
            this.label3.TabIndex = 25;
            this.label3.Text = "Driver Version:";
            // 
            // RegisterSecondDriver
            // 
            this.RegisterSecondDriver.AutoSize = true;
            this.RegisterSecondDriver.Location = new System.Drawing.Point(413, 255);
            this.RegisterSecondDriver.Name = "RegisterSecondDriver";
            this.RegisterSecondDriver.Size = new System.Drawing.Size(136, 17);
            this.RegisterSecondDriver.TabIndex = 28;
            this.RegisterSecondDriver.Text = "Register Second Driver";
            this.RegisterSecondDriver.UseVisualStyleBackColor = true;
            this.RegisterSecondDriver.CheckedChanged += new System.EventHandler(this.registerSecondDriver_CheckedChanged);
            // 
            // labelSerialNumberText
            // 
            this.labelSerialNumberText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelSerialNumberText.AutoSize = true;
            this.labelSerialNumberText.Location = new System.Drawing.Point(276, 256);
            this.labelSerialNumberText.Name = "labelSerialNumberText";
            this.labelSerialNumberText.Size = new System.Drawing.Size(76, 13);
            this.labelSerialNumberText.TabIndex = 29;
            this.labelSerialNumberText.Text = "Serial Number:";
            // 
            // labelSerialNumber
            // 
            this.labelSerialNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelSerialNumber.AutoSize = true;
            this.labelSerialNumber.Location = new System.Drawing.Point(350, 256);
            this.labelSerialNumber.Name = "labelSerialNumber";
            this.labelSerialNumber.Size = new System.Drawing.Size(27, 13);
            this.labelSerialNumber.TabIndex = 30;
            this.labelSerialNumber.Text = "xxxx";
            // 
            // SetupDialogForm
            // 
            this.AcceptButton = this.OkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(632, 278);
            this.ControlBox = false;
            this.Controls.Add(this.labelSerialNumber);
            this.Controls.Add(this.labelSerialNumberText);
            this.Controls.Add(this.RegisterSecondDriver);
            this.Controls.Add(this.buttonAbout);
            this.Controls.Add(this.DriverVersion);
            this.Controls.Add(this.FirmwareVersion);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.groupHubController);
            this.Controls.Add(this.labelFirmware);
            this.Controls.Add(this.picASCOM);
            this.Controls.Add(this.OkButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetupDialogForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Jalrobex Focusing Rotator Setup";
            this.Shown += new System.EventHandler(this.SetupDialogForm_Shown);
            this.ConnectionSetupGroup.ResumeLayout(false);
            this.ConnectionSetupGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picASCOM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PowerLight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LedBrightness)).EndInit();
            this.groupHubController.ResumeLayout(false);
            this.groupHubController.PerformLayout();
            this.ConfigureButtonsGroup.ResumeLayout(false);
            this.ConfigureButtonsGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
