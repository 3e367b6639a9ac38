namespace ASCOM.DalroTix.UI
{
    partial class RotatorConfigurationForm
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
            this.ReverseDirection = new System.Windows.Forms.CheckBox();
            this.OK = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.ErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.BacklashCompensationSteps)).BeginInit();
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
            // ReverseDirection
            // 
            this.ReverseDirection.AutoSize = true;
            this.ReverseDirection.Location = new System.Drawing.Point(15, 95);
            this.ReverseDirection.Name = "ReverseDirection";
            this.ReverseDirection.Size = new System.Drawing.Size(110, 17);
            this.ReverseDirection.TabIndex = 6;
            this.ReverseDirection.Text = "Reverse direction";
            this.ReverseDirection.UseVisualStyleBackColor = true;
            // 
            // OK
            // 
            this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OK.Location = new System.Drawing.Point(124, 125);
            this.OK.Name = "OK";
            this.OK.Size = new System.Drawing.Size(75, 23);
            this.OK.TabIndex = 7;
            this.OK.Text = "OK";
            this.OK.UseVisualStyleBackColor = true;
            // 
            // Cancel
            // 
            this.Cancel.CausesValidation = false;
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Location = new System.Drawing.Point(205, 125);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(75, 23);
            this.Cancel.TabIndex = 8;
            this.Cancel.Text = "Cancel";
            this.Cancel.UseVisualStyleBackColor = true;
            // 
            // ErrorProvider
            // 
            this.ErrorProvider.ContainerControl = this;
            // 
            // RotatorConfigurationForm
            // 
            this.AcceptButton = this.OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Cancel;
            this.ClientSize = new System.Drawing.Size(300, 160);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.ReverseDirection);
            this.Controls.Add(this.HomeOnStart);
            this.Controls.Add(this.labelSteps);
            this.Controls.Add(this.BacklashCompensationSteps);
            this.Controls.Add(this.BacklashCompensationEnabled);
            this.Controls.Add(this.Nickname);
            this.Controls.Add(this.labelNickname);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RotatorConfigurationForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Rotator Configuration";
            ((System.ComponentModel.ISupportInitialize)(this.BacklashCompensationSteps)).EndInit();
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
        internal System.Windows.Forms.CheckBox ReverseDirection;
        internal System.Windows.Forms.Button OK;
        internal System.Windows.Forms.Button Cancel;
        internal System.Windows.Forms.ErrorProvider ErrorProvider;
    }
}
