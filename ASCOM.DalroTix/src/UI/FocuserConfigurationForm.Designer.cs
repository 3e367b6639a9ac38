namespace ASCOM.DalroTix.UI
{
    partial class FocuserConfigurationForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelNickname = new System.Windows.Forms.Label();
            this.Nickname = new System.Windows.Forms.TextBox();
            this.BacklashCompensationEnabled = new System.Windows.Forms.CheckBox();
            this.BacklashCompensationSteps = new System.Windows.Forms.NumericUpDown();
            this.labelSteps = new System.Windows.Forms.Label();
            this.HomeOnStart = new System.Windows.Forms.CheckBox();
            this.TemperatureCompensationAtStart = new System.Windows.Forms.CheckBox();
            this.labelTemperatureOffset = new System.Windows.Forms.Label();
            this.TemperatureOffset = new System.Windows.Forms.NumericUpDown();
            this.TemperatureCompensation = new System.Windows.Forms.Button();
            this.OK = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.ErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.BacklashCompensationSteps)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TemperatureOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // labelNickname
            // 
            this.labelNickname.AutoSize = true;
            this.labelNickname.Location = new System.Drawing.Point(12, 15);
            this.labelNickname.Name = "labelNickname";
            this.labelNickname.Size = new System.Drawing.Size(58, 13);
            this.labelNickname.TabIndex = 0;
            this.labelNickname.Text = "Nickname:";
            // 
            // Nickname
            // 
            this.Nickname.Location = new System.Drawing.Point(130, 12);
            this.Nickname.Name = "Nickname";
            this.Nickname.Size = new System.Drawing.Size(150, 20);
            this.Nickname.TabIndex = 1;
            // 
            // BacklashCompensationEnabled
            // 
            this.BacklashCompensationEnabled.AutoSize = true;
            this.BacklashCompensationEnabled.Location = new System.Drawing.Point(15, 43);
            this.BacklashCompensationEnabled.Name = "BacklashCompensationEnabled";
            this.BacklashCompensationEnabled.Size = new System.Drawing.Size(109, 17);
            this.BacklashCompensationEnabled.TabIndex = 2;
            this.BacklashCompensationEnabled.Text = "Backlash comp.";
            this.BacklashCompensationEnabled.UseVisualStyleBackColor = true;
            this.BacklashCompensationEnabled.CheckedChanged += new System.EventHandler(this.BacklashCompensationEnabled_CheckedChanged);
            // 
            // BacklashCompensationSteps
            // 
            this.BacklashCompensationSteps.Enabled = false;
            this.BacklashCompensationSteps.Location = new System.Drawing.Point(130, 42);
            this.BacklashCompensationSteps.Name = "BacklashCompensationSteps";
            this.BacklashCompensationSteps.Size = new System.Drawing.Size(70, 20);
            this.BacklashCompensationSteps.TabIndex = 3;
            // 
            // labelSteps
            // 
            this.labelSteps.AutoSize = true;
            this.labelSteps.Location = new System.Drawing.Point(206, 44);
            this.labelSteps.Name = "labelSteps";
            this.labelSteps.Size = new System.Drawing.Size(33, 13);
            this.labelSteps.TabIndex = 4;
            this.labelSteps.Text = "steps";
            // 
            // HomeOnStart
            // 
            this.HomeOnStart.AutoSize = true;
            this.HomeOnStart.Location = new System.Drawing.Point(15, 70);
            this.HomeOnStart.Name = "HomeOnStart";
            this.HomeOnStart.Size = new System.Drawing.Size(106, 17);
            this.HomeOnStart.TabIndex = 5;
            this.HomeOnStart.Text = "Home on start-up";
            this.HomeOnStart.UseVisualStyleBackColor = true;
            // 
            // TemperatureCompensationAtStart
            // 
            this.TemperatureCompensationAtStart.AutoSize = true;
            this.TemperatureCompensationAtStart.Location = new System.Drawing.Point(15, 95);
            this.TemperatureCompensationAtStart.Name = "TemperatureCompensationAtStart";
            this.TemperatureCompensationAtStart.Size = new System.Drawing.Size(205, 17);
            this.TemperatureCompensationAtStart.TabIndex = 6;
            this.TemperatureCompensationAtStart.Text = "Temperature compensation on start-up";
            this.TemperatureCompensationAtStart.UseVisualStyleBackColor = true;
            // 
            // labelTemperatureOffset
            // 
            this.labelTemperatureOffset.AutoSize = true;
            this.labelTemperatureOffset.Location = new System.Drawing.Point(12, 124);
            this.labelTemperatureOffset.Name = "labelTemperatureOffset";
            this.labelTemperatureOffset.Size = new System.Drawing.Size(112, 13);
            this.labelTemperatureOffset.TabIndex = 7;
            this.labelTemperatureOffset.Text = "Temperature offset (C):";
            // 
            // TemperatureOffset
            // 
            this.TemperatureOffset.DecimalPlaces = 1;
            this.TemperatureOffset.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.TemperatureOffset.Location = new System.Drawing.Point(130, 122);
            this.TemperatureOffset.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.TemperatureOffset.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            -2147483648});
            this.TemperatureOffset.Name = "TemperatureOffset";
            this.TemperatureOffset.Size = new System.Drawing.Size(70, 20);
            this.TemperatureOffset.TabIndex = 8;
            // 
            // TemperatureCompensation
            // 
            this.TemperatureCompensation.Location = new System.Drawing.Point(15, 153);
            this.TemperatureCompensation.Name = "TemperatureCompensation";
            this.TemperatureCompensation.Size = new System.Drawing.Size(185, 23);
            this.TemperatureCompensation.TabIndex = 9;
            this.TemperatureCompensation.Text = "Temperature Compensation...";
            this.TemperatureCompensation.UseVisualStyleBackColor = true;
            // 
            // OK
            // 
            this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OK.Location = new System.Drawing.Point(124, 190);
            this.OK.Name = "OK";
            this.OK.Size = new System.Drawing.Size(75, 23);
            this.OK.TabIndex = 10;
            this.OK.Text = "OK";
            this.OK.UseVisualStyleBackColor = true;
            // 
            // Cancel
            // 
            this.Cancel.CausesValidation = false;
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Location = new System.Drawing.Point(205, 190);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(75, 23);
            this.Cancel.TabIndex = 11;
            this.Cancel.Text = "Cancel";
            this.Cancel.UseVisualStyleBackColor = true;
            // 
            // ErrorProvider
            // 
            this.ErrorProvider.ContainerControl = this;
            // 
            // FocuserConfigurationForm
            // 
            this.AcceptButton = this.OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Cancel;
            this.ClientSize = new System.Drawing.Size(300, 225);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.TemperatureCompensation);
            this.Controls.Add(this.TemperatureOffset);
            this.Controls.Add(this.labelTemperatureOffset);
            this.Controls.Add(this.TemperatureCompensationAtStart);
            this.Controls.Add(this.HomeOnStart);
            this.Controls.Add(this.labelSteps);
            this.Controls.Add(this.BacklashCompensationSteps);
            this.Controls.Add(this.BacklashCompensationEnabled);
            this.Controls.Add(this.Nickname);
            this.Controls.Add(this.labelNickname);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FocuserConfigurationForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Focuser Configuration";
            ((System.ComponentModel.ISupportInitialize)(this.BacklashCompensationSteps)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TemperatureOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelNickname;
        internal System.Windows.Forms.TextBox Nickname;
        internal System.Windows.Forms.CheckBox BacklashCompensationEnabled;
        internal System.Windows.Forms.NumericUpDown BacklashCompensationSteps;
        private System.Windows.Forms.Label labelSteps;
        internal System.Windows.Forms.CheckBox HomeOnStart;
        internal System.Windows.Forms.CheckBox TemperatureCompensationAtStart;
        private System.Windows.Forms.Label labelTemperatureOffset;
        internal System.Windows.Forms.NumericUpDown TemperatureOffset;
        internal System.Windows.Forms.Button TemperatureCompensation;
        internal System.Windows.Forms.Button OK;
        internal System.Windows.Forms.Button Cancel;
        internal System.Windows.Forms.ErrorProvider ErrorProvider;
    }
}
