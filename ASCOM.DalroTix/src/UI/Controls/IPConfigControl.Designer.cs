namespace ASCOM.DalroTix.UI.Controls
{
    partial class IPConfigControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelCurrentDHCPStatusValue = new System.Windows.Forms.Label();
            this.labelCurrentMACAddressValue = new System.Windows.Forms.Label();
            this.labelCurrentNetBiosNameValue = new System.Windows.Forms.Label();
            this.labelCurrentDefaultMaskValue = new System.Windows.Forms.Label();
            this.labelCurrentDefaultIPValue = new System.Windows.Forms.Label();
            this.labelCurrentSecondaryDNSValue = new System.Windows.Forms.Label();
            this.labelCurrentPrimaryDNSValue = new System.Windows.Forms.Label();
            this.labelCurrentGatewayValue = new System.Windows.Forms.Label();
            this.labelCurrentMaskValue = new System.Windows.Forms.Label();
            this.labelCurrentIP = new System.Windows.Forms.Label();
            this.labelCurrentMask = new System.Windows.Forms.Label();
            this.labelCurrentGateway = new System.Windows.Forms.Label();
            this.labelCurrentPrimaryDNS = new System.Windows.Forms.Label();
            this.labelCurrentSecondaryDNS = new System.Windows.Forms.Label();
            this.labelCurrentDefaultIP = new System.Windows.Forms.Label();
            this.labelCurrentDefaultMask = new System.Windows.Forms.Label();
            this.labelCurrentNetBiosName = new System.Windows.Forms.Label();
            this.labelCurrentMACAddress = new System.Windows.Forms.Label();
            this.labelCurrentDHCPStatus = new System.Windows.Forms.Label();
            this.labelCurrentIPValue = new System.Windows.Forms.Label();
            this.labelPendingIP = new System.Windows.Forms.Label();
            this.labelPendingGateway = new System.Windows.Forms.Label();
            this.labelPendingDHCP = new System.Windows.Forms.Label();
            this.labelPendingMask = new System.Windows.Forms.Label();
            this.checkBoxDHCP = new System.Windows.Forms.CheckBox();
            this.ipAddressControlIP = new ASCOM.DalroTix.UI.Controls.IPAddressControl();
            this.ipAddressControlMask = new ASCOM.DalroTix.UI.Controls.IPAddressControl();
            this.ipAddressControlGateway = new ASCOM.DalroTix.UI.Controls.IPAddressControl();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 41.78674F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 58.21326F));
            this.tableLayoutPanel1.Controls.Add(this.labelCurrentDHCPStatusValue, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.labelCurrentMACAddressValue, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.labelCurrentNetBiosNameValue, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.labelCurrentDefaultMaskValue, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.labelCurrentDefaultIPValue, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.labelCurrentSecondaryDNSValue, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.labelCurrentPrimaryDNSValue, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelCurrentGatewayValue, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelCurrentMaskValue, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelCurrentIP, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelCurrentMask, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelCurrentGateway, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelCurrentPrimaryDNS, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelCurrentSecondaryDNS, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.labelCurrentDefaultIP, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.labelCurrentDefaultMask, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.labelCurrentNetBiosName, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.labelCurrentMACAddress, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.labelCurrentDHCPStatus, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.labelCurrentIPValue, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelPendingIP, 0, 10);
            this.tableLayoutPanel1.Controls.Add(this.labelPendingGateway, 0, 12);
            this.tableLayoutPanel1.Controls.Add(this.labelPendingDHCP, 0, 13);
            this.tableLayoutPanel1.Controls.Add(this.labelPendingMask, 0, 11);
            this.tableLayoutPanel1.Controls.Add(this.ipAddressControlIP, 1, 10);
            this.tableLayoutPanel1.Controls.Add(this.ipAddressControlMask, 1, 11);
            this.tableLayoutPanel1.Controls.Add(this.ipAddressControlGateway, 1, 12);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxDHCP, 1, 13);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 14;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.142857F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.142857F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.142857F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.142857F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.142857F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.142857F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.142857F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.142857F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.142857F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.142857F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.142857F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.142857F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.142857F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.142857F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(283, 363);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // labelCurrentDHCPStatusValue
            // 
            this.labelCurrentDHCPStatusValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelCurrentDHCPStatusValue.AutoSize = true;
            this.labelCurrentDHCPStatusValue.Location = new System.Drawing.Point(121, 231);
            this.labelCurrentDHCPStatusValue.Name = "labelCurrentDHCPStatusValue";
            this.labelCurrentDHCPStatusValue.Size = new System.Drawing.Size(29, 13);
            this.labelCurrentDHCPStatusValue.TabIndex = 19;
            this.labelCurrentDHCPStatusValue.Text = "True";
            // 
            // labelCurrentMACAddressValue
            // 
            this.labelCurrentMACAddressValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelCurrentMACAddressValue.AutoSize = true;
            this.labelCurrentMACAddressValue.Location = new System.Drawing.Point(121, 206);
            this.labelCurrentMACAddressValue.Name = "labelCurrentMACAddressValue";
            this.labelCurrentMACAddressValue.Size = new System.Drawing.Size(40, 13);
            this.labelCurrentMACAddressValue.TabIndex = 18;
            this.labelCurrentMACAddressValue.Text = "0.0.0.0";
            // 
            // labelCurrentNetBiosNameValue
            // 
            this.labelCurrentNetBiosNameValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelCurrentNetBiosNameValue.AutoSize = true;
            this.labelCurrentNetBiosNameValue.Location = new System.Drawing.Point(121, 181);
            this.labelCurrentNetBiosNameValue.Name = "labelCurrentNetBiosNameValue";
            this.labelCurrentNetBiosNameValue.Size = new System.Drawing.Size(40, 13);
            this.labelCurrentNetBiosNameValue.TabIndex = 17;
            this.labelCurrentNetBiosNameValue.Text = "0.0.0.0";
            // 
            // labelCurrentDefaultMaskValue
            // 
            this.labelCurrentDefaultMaskValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelCurrentDefaultMaskValue.AutoSize = true;
            this.labelCurrentDefaultMaskValue.Location = new System.Drawing.Point(121, 156);
            this.labelCurrentDefaultMaskValue.Name = "labelCurrentDefaultMaskValue";
            this.labelCurrentDefaultMaskValue.Size = new System.Drawing.Size(40, 13);
            this.labelCurrentDefaultMaskValue.TabIndex = 16;
            this.labelCurrentDefaultMaskValue.Text = "0.0.0.0";
            // 
            // labelCurrentDefaultIPValue
            // 
            this.labelCurrentDefaultIPValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelCurrentDefaultIPValue.AutoSize = true;
            this.labelCurrentDefaultIPValue.Location = new System.Drawing.Point(121, 131);
            this.labelCurrentDefaultIPValue.Name = "labelCurrentDefaultIPValue";
            this.labelCurrentDefaultIPValue.Size = new System.Drawing.Size(40, 13);
            this.labelCurrentDefaultIPValue.TabIndex = 15;
            this.labelCurrentDefaultIPValue.Text = "0.0.0.0";
            // 
            // labelCurrentSecondaryDNSValue
            // 
            this.labelCurrentSecondaryDNSValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelCurrentSecondaryDNSValue.AutoSize = true;
            this.labelCurrentSecondaryDNSValue.Location = new System.Drawing.Point(121, 106);
            this.labelCurrentSecondaryDNSValue.Name = "labelCurrentSecondaryDNSValue";
            this.labelCurrentSecondaryDNSValue.Size = new System.Drawing.Size(40, 13);
            this.labelCurrentSecondaryDNSValue.TabIndex = 14;
            this.labelCurrentSecondaryDNSValue.Text = "0.0.0.0";
            // 
            // labelCurrentPrimaryDNSValue
            // 
            this.labelCurrentPrimaryDNSValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelCurrentPrimaryDNSValue.AutoSize = true;
            this.labelCurrentPrimaryDNSValue.Location = new System.Drawing.Point(121, 81);
            this.labelCurrentPrimaryDNSValue.Name = "labelCurrentPrimaryDNSValue";
            this.labelCurrentPrimaryDNSValue.Size = new System.Drawing.Size(40, 13);
            this.labelCurrentPrimaryDNSValue.TabIndex = 13;
            this.labelCurrentPrimaryDNSValue.Text = "0.0.0.0";
            // 
            // labelCurrentGatewayValue
            // 
            this.labelCurrentGatewayValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelCurrentGatewayValue.AutoSize = true;
            this.labelCurrentGatewayValue.Location = new System.Drawing.Point(121, 56);
            this.labelCurrentGatewayValue.Name = "labelCurrentGatewayValue";
            this.labelCurrentGatewayValue.Size = new System.Drawing.Size(40, 13);
            this.labelCurrentGatewayValue.TabIndex = 12;
            this.labelCurrentGatewayValue.Text = "0.0.0.0";
            // 
            // labelCurrentMaskValue
            // 
            this.labelCurrentMaskValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelCurrentMaskValue.AutoSize = true;
            this.labelCurrentMaskValue.Location = new System.Drawing.Point(121, 31);
            this.labelCurrentMaskValue.Name = "labelCurrentMaskValue";
            this.labelCurrentMaskValue.Size = new System.Drawing.Size(40, 13);
            this.labelCurrentMaskValue.TabIndex = 11;
            this.labelCurrentMaskValue.Text = "0.0.0.0";
            // 
            // labelCurrentIP
            // 
            this.labelCurrentIP.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelCurrentIP.AutoSize = true;
            this.labelCurrentIP.Location = new System.Drawing.Point(20, 6);
            this.labelCurrentIP.Name = "labelCurrentIP";
            this.labelCurrentIP.Size = new System.Drawing.Size(95, 13);
            this.labelCurrentIP.TabIndex = 0;
            this.labelCurrentIP.Text = "Current IP Address";
            // 
            // labelCurrentMask
            // 
            this.labelCurrentMask.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelCurrentMask.AutoSize = true;
            this.labelCurrentMask.Location = new System.Drawing.Point(45, 31);
            this.labelCurrentMask.Name = "labelCurrentMask";
            this.labelCurrentMask.Size = new System.Drawing.Size(70, 13);
            this.labelCurrentMask.TabIndex = 1;
            this.labelCurrentMask.Text = "Current Mask";
            // 
            // labelCurrentGateway
            // 
            this.labelCurrentGateway.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelCurrentGateway.AutoSize = true;
            this.labelCurrentGateway.Location = new System.Drawing.Point(29, 56);
            this.labelCurrentGateway.Name = "labelCurrentGateway";
            this.labelCurrentGateway.Size = new System.Drawing.Size(86, 13);
            this.labelCurrentGateway.TabIndex = 2;
            this.labelCurrentGateway.Text = "Current Gateway";
            // 
            // labelCurrentPrimaryDNS
            // 
            this.labelCurrentPrimaryDNS.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelCurrentPrimaryDNS.AutoSize = true;
            this.labelCurrentPrimaryDNS.Location = new System.Drawing.Point(48, 81);
            this.labelCurrentPrimaryDNS.Name = "labelCurrentPrimaryDNS";
            this.labelCurrentPrimaryDNS.Size = new System.Drawing.Size(67, 13);
            this.labelCurrentPrimaryDNS.TabIndex = 3;
            this.labelCurrentPrimaryDNS.Text = "Primary DNS";
            // 
            // labelCurrentSecondaryDNS
            // 
            this.labelCurrentSecondaryDNS.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelCurrentSecondaryDNS.AutoSize = true;
            this.labelCurrentSecondaryDNS.Location = new System.Drawing.Point(31, 106);
            this.labelCurrentSecondaryDNS.Name = "labelCurrentSecondaryDNS";
            this.labelCurrentSecondaryDNS.Size = new System.Drawing.Size(84, 13);
            this.labelCurrentSecondaryDNS.TabIndex = 4;
            this.labelCurrentSecondaryDNS.Text = "Secondary DNS";
            // 
            // labelCurrentDefaultIP
            // 
            this.labelCurrentDefaultIP.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelCurrentDefaultIP.AutoSize = true;
            this.labelCurrentDefaultIP.Location = new System.Drawing.Point(24, 131);
            this.labelCurrentDefaultIP.Name = "labelCurrentDefaultIP";
            this.labelCurrentDefaultIP.Size = new System.Drawing.Size(91, 13);
            this.labelCurrentDefaultIP.TabIndex = 5;
            this.labelCurrentDefaultIP.Text = "Current Default IP";
            // 
            // labelCurrentDefaultMask
            // 
            this.labelCurrentDefaultMask.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelCurrentDefaultMask.AutoSize = true;
            this.labelCurrentDefaultMask.Location = new System.Drawing.Point(8, 156);
            this.labelCurrentDefaultMask.Name = "labelCurrentDefaultMask";
            this.labelCurrentDefaultMask.Size = new System.Drawing.Size(107, 13);
            this.labelCurrentDefaultMask.TabIndex = 6;
            this.labelCurrentDefaultMask.Text = "Current Default Mask";
            // 
            // labelCurrentNetBiosName
            // 
            this.labelCurrentNetBiosName.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelCurrentNetBiosName.AutoSize = true;
            this.labelCurrentNetBiosName.Location = new System.Drawing.Point(35, 181);
            this.labelCurrentNetBiosName.Name = "labelCurrentNetBiosName";
            this.labelCurrentNetBiosName.Size = new System.Drawing.Size(80, 13);
            this.labelCurrentNetBiosName.TabIndex = 8;
            this.labelCurrentNetBiosName.Text = "NetBIOS Name";
            // 
            // labelCurrentMACAddress
            // 
            this.labelCurrentMACAddress.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelCurrentMACAddress.AutoSize = true;
            this.labelCurrentMACAddress.Location = new System.Drawing.Point(44, 206);
            this.labelCurrentMACAddress.Name = "labelCurrentMACAddress";
            this.labelCurrentMACAddress.Size = new System.Drawing.Size(71, 13);
            this.labelCurrentMACAddress.TabIndex = 9;
            this.labelCurrentMACAddress.Text = "MAC Address";
            // 
            // labelCurrentDHCPStatus
            // 
            this.labelCurrentDHCPStatus.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelCurrentDHCPStatus.AutoSize = true;
            this.labelCurrentDHCPStatus.Location = new System.Drawing.Point(61, 231);
            this.labelCurrentDHCPStatus.Name = "labelCurrentDHCPStatus";
            this.labelCurrentDHCPStatus.Size = new System.Drawing.Size(54, 13);
            this.labelCurrentDHCPStatus.TabIndex = 7;
            this.labelCurrentDHCPStatus.Text = "DHCP On";
            // 
            // labelCurrentIPValue
            // 
            this.labelCurrentIPValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelCurrentIPValue.AutoSize = true;
            this.labelCurrentIPValue.Location = new System.Drawing.Point(121, 6);
            this.labelCurrentIPValue.Name = "labelCurrentIPValue";
            this.labelCurrentIPValue.Size = new System.Drawing.Size(40, 13);
            this.labelCurrentIPValue.TabIndex = 10;
            this.labelCurrentIPValue.Text = "0.0.0.0";
            // 
            // labelPendingIP
            // 
            this.labelPendingIP.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelPendingIP.AutoSize = true;
            this.labelPendingIP.Location = new System.Drawing.Point(73, 256);
            this.labelPendingIP.Name = "labelPendingIP";
            this.labelPendingIP.Size = new System.Drawing.Size(42, 13);
            this.labelPendingIP.TabIndex = 20;
            this.labelPendingIP.Text = "New IP";
            // 
            // labelPendingGateway
            // 
            this.labelPendingGateway.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelPendingGateway.AutoSize = true;
            this.labelPendingGateway.Location = new System.Drawing.Point(41, 306);
            this.labelPendingGateway.Name = "labelPendingGateway";
            this.labelPendingGateway.Size = new System.Drawing.Size(74, 13);
            this.labelPendingGateway.TabIndex = 22;
            this.labelPendingGateway.Text = "New Gateway";
            // 
            // labelPendingDHCP
            // 
            this.labelPendingDHCP.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelPendingDHCP.AutoSize = true;
            this.labelPendingDHCP.Location = new System.Drawing.Point(78, 337);
            this.labelPendingDHCP.Name = "labelPendingDHCP";
            this.labelPendingDHCP.Size = new System.Drawing.Size(37, 13);
            this.labelPendingDHCP.TabIndex = 23;
            this.labelPendingDHCP.Text = "DHCP";
            // 
            // labelPendingMask
            // 
            this.labelPendingMask.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelPendingMask.AutoSize = true;
            this.labelPendingMask.Location = new System.Drawing.Point(57, 281);
            this.labelPendingMask.Name = "labelPendingMask";
            this.labelPendingMask.Size = new System.Drawing.Size(58, 13);
            this.labelPendingMask.TabIndex = 21;
            this.labelPendingMask.Text = "New Mask";
            // 
            // checkBoxDHCP
            // 
            this.checkBoxDHCP.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxDHCP.AutoSize = true;
            this.checkBoxDHCP.Location = new System.Drawing.Point(121, 335);
            this.checkBoxDHCP.Name = "checkBoxDHCP";
            this.checkBoxDHCP.Size = new System.Drawing.Size(40, 17);
            this.checkBoxDHCP.TabIndex = 27;
            this.checkBoxDHCP.Text = "On";
            this.checkBoxDHCP.UseVisualStyleBackColor = true;
            // 
            // ipAddressControlIP
            // 
            this.ipAddressControlIP.Location = new System.Drawing.Point(121, 253);
            this.ipAddressControlIP.Name = "ipAddressControlIP";
            this.ipAddressControlIP.Size = new System.Drawing.Size(159, 19);
            this.ipAddressControlIP.TabIndex = 24;
            // 
            // ipAddressControlMask
            // 
            this.ipAddressControlMask.Location = new System.Drawing.Point(121, 278);
            this.ipAddressControlMask.Name = "ipAddressControlMask";
            this.ipAddressControlMask.Size = new System.Drawing.Size(159, 19);
            this.ipAddressControlMask.TabIndex = 25;
            // 
            // ipAddressControlGateway
            // 
            this.ipAddressControlGateway.Location = new System.Drawing.Point(121, 303);
            this.ipAddressControlGateway.Name = "ipAddressControlGateway";
            this.ipAddressControlGateway.Size = new System.Drawing.Size(159, 19);
            this.ipAddressControlGateway.TabIndex = 26;
            // 
            // IPConfigControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "IPConfigControl";
            this.Size = new System.Drawing.Size(289, 370);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion


        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label labelCurrentIP;
        private System.Windows.Forms.Label labelCurrentMask;
        private System.Windows.Forms.Label labelCurrentGateway;
        private System.Windows.Forms.Label labelCurrentPrimaryDNS;
        private System.Windows.Forms.Label labelCurrentSecondaryDNS;
        private System.Windows.Forms.Label labelCurrentDefaultIP;
        private System.Windows.Forms.Label labelCurrentDefaultMask;
        private System.Windows.Forms.Label labelCurrentDHCPStatus;
        private System.Windows.Forms.Label labelCurrentNetBiosName;
        private System.Windows.Forms.Label labelCurrentMACAddress;
        private System.Windows.Forms.Label labelCurrentDHCPStatusValue;
        private System.Windows.Forms.Label labelCurrentMACAddressValue;
        private System.Windows.Forms.Label labelCurrentNetBiosNameValue;
        private System.Windows.Forms.Label labelCurrentDefaultMaskValue;
        private System.Windows.Forms.Label labelCurrentDefaultIPValue;
        private System.Windows.Forms.Label labelCurrentSecondaryDNSValue;
        private System.Windows.Forms.Label labelCurrentPrimaryDNSValue;
        private System.Windows.Forms.Label labelCurrentGatewayValue;
        private System.Windows.Forms.Label labelCurrentMaskValue;
        private System.Windows.Forms.Label labelCurrentIPValue;
        private System.Windows.Forms.Label labelPendingIP;
        private System.Windows.Forms.Label labelPendingGateway;
        private System.Windows.Forms.Label labelPendingDHCP;
        private System.Windows.Forms.Label labelPendingMask;
        private UI.Controls.IPAddressControl ipAddressControlIP;
        private UI.Controls.IPAddressControl ipAddressControlMask;
        private UI.Controls.IPAddressControl ipAddressControlGateway;
        private System.Windows.Forms.CheckBox checkBoxDHCP;
    }
}
