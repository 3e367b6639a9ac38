namespace ASCOM.DalroTix.UI.TemperatureCompensation
{
    partial class TemperatureCompensationConfigurationForm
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
            this.labelMode = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.labelCoefficient = new System.Windows.Forms.Label();
            this.ModeA = new System.Windows.Forms.RadioButton();
            this.NameA = new System.Windows.Forms.TextBox();
            this.CoefficientA = new System.Windows.Forms.NumericUpDown();
            this.ModeB = new System.Windows.Forms.RadioButton();
            this.NameB = new System.Windows.Forms.TextBox();
            this.CoefficientB = new System.Windows.Forms.NumericUpDown();
            this.ModeC = new System.Windows.Forms.RadioButton();
            this.NameC = new System.Windows.Forms.TextBox();
            this.CoefficientC = new System.Windows.Forms.NumericUpDown();
            this.ModeD = new System.Windows.Forms.RadioButton();
            this.NameD = new System.Windows.Forms.TextBox();
            this.CoefficientD = new System.Windows.Forms.NumericUpDown();
            this.ModeE = new System.Windows.Forms.RadioButton();
            this.NameE = new System.Windows.Forms.TextBox();
            this.CoefficientE = new System.Windows.Forms.NumericUpDown();
            this.OK = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.CoefficientA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CoefficientB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CoefficientC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CoefficientD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CoefficientE)).BeginInit();
            this.SuspendLayout();
            // 
            // labelMode
            // 
            this.labelMode.AutoSize = true;
            this.labelMode.Location = new System.Drawing.Point(12, 12);
            this.labelMode.Name = "labelMode";
            this.labelMode.Size = new System.Drawing.Size(34, 13);
            this.labelMode.TabIndex = 0;
            this.labelMode.Text = "Mode";
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(90, 12);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(35, 13);
            this.labelName.TabIndex = 1;
            this.labelName.Text = "Name";
            // 
            // labelCoefficient
            // 
            this.labelCoefficient.AutoSize = true;
            this.labelCoefficient.Location = new System.Drawing.Point(240, 12);
            this.labelCoefficient.Name = "labelCoefficient";
            this.labelCoefficient.Size = new System.Drawing.Size(59, 13);
            this.labelCoefficient.TabIndex = 2;
            this.labelCoefficient.Text = "Coefficient";
            // 
            // ModeA
            // 
            this.ModeA.AutoSize = true;
            this.ModeA.Location = new System.Drawing.Point(15, 37);
            this.ModeA.Name = "ModeA";
            this.ModeA.Size = new System.Drawing.Size(62, 17);
            this.ModeA.TabIndex = 3;
            this.ModeA.TabStop = true;
            this.ModeA.Text = "Mode A";
            this.ModeA.UseVisualStyleBackColor = true;
            // 
            // NameA
            // 
            this.NameA.Location = new System.Drawing.Point(90, 35);
            this.NameA.Name = "NameA";
            this.NameA.Size = new System.Drawing.Size(140, 20);
            this.NameA.TabIndex = 4;
            // 
            // CoefficientA
            // 
            this.CoefficientA.Location = new System.Drawing.Point(240, 35);
            this.CoefficientA.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.CoefficientA.Minimum = new decimal(new int[] {
            9999,
            0,
            0,
            -2147483648});
            this.CoefficientA.Name = "CoefficientA";
            this.CoefficientA.Size = new System.Drawing.Size(70, 20);
            this.CoefficientA.TabIndex = 5;
            // 
            // ModeB
            // 
            this.ModeB.AutoSize = true;
            this.ModeB.Location = new System.Drawing.Point(15, 63);
            this.ModeB.Name = "ModeB";
            this.ModeB.Size = new System.Drawing.Size(62, 17);
            this.ModeB.TabIndex = 6;
            this.ModeB.TabStop = true;
            this.ModeB.Text = "Mode B";
            this.ModeB.UseVisualStyleBackColor = true;
            // 
            // NameB
            // 
            this.NameB.Location = new System.Drawing.Point(90, 61);
            this.NameB.Name = "NameB";
            this.NameB.Size = new System.Drawing.Size(140, 20);
            this.NameB.TabIndex = 7;
            // 
            // CoefficientB
            // 
            this.CoefficientB.Location = new System.Drawing.Point(240, 61);
            this.CoefficientB.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.CoefficientB.Minimum = new decimal(new int[] {
            9999,
            0,
            0,
            -2147483648});
            this.CoefficientB.Name = "CoefficientB";
            this.CoefficientB.Size = new System.Drawing.Size(70, 20);
            this.CoefficientB.TabIndex = 8;
            // 
            // ModeC
            // 
            this.ModeC.AutoSize = true;
            this.ModeC.Location = new System.Drawing.Point(15, 89);
            this.ModeC.Name = "ModeC";
            this.ModeC.Size = new System.Drawing.Size(62, 17);
            this.ModeC.TabIndex = 9;
            this.ModeC.TabStop = true;
            this.ModeC.Text = "Mode C";
            this.ModeC.UseVisualStyleBackColor = true;
            // 
            // NameC
            // 
            this.NameC.Location = new System.Drawing.Point(90, 87);
            this.NameC.Name = "NameC";
            this.NameC.Size = new System.Drawing.Size(140, 20);
            this.NameC.TabIndex = 10;
            // 
            // CoefficientC
            // 
            this.CoefficientC.Location = new System.Drawing.Point(240, 87);
            this.CoefficientC.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.CoefficientC.Minimum = new decimal(new int[] {
            9999,
            0,
            0,
            -2147483648});
            this.CoefficientC.Name = "CoefficientC";
            this.CoefficientC.Size = new System.Drawing.Size(70, 20);
            this.CoefficientC.TabIndex = 11;
            // 
            // ModeD
            // 
            this.ModeD.AutoSize = true;
            this.ModeD.Location = new System.Drawing.Point(15, 115);
            this.ModeD.Name = "ModeD";
            this.ModeD.Size = new System.Drawing.Size(62, 17);
            this.ModeD.TabIndex = 12;
            this.ModeD.TabStop = true;
            this.ModeD.Text = "Mode D";
            this.ModeD.UseVisualStyleBackColor = true;
            // 
            // NameD
            // 
            this.NameD.Location = new System.Drawing.Point(90, 113);
            this.NameD.Name = "NameD";
            this.NameD.Size = new System.Drawing.Size(140, 20);
            this.NameD.TabIndex = 13;
            // 
            // CoefficientD
            // 
            this.CoefficientD.Location = new System.Drawing.Point(240, 113);
            this.CoefficientD.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.CoefficientD.Minimum = new decimal(new int[] {
            9999,
            0,
            0,
            -2147483648});
            this.CoefficientD.Name = "CoefficientD";
            this.CoefficientD.Size = new System.Drawing.Size(70, 20);
            this.CoefficientD.TabIndex = 14;
            // 
            // ModeE
            // 
            this.ModeE.AutoSize = true;
            this.ModeE.Location = new System.Drawing.Point(15, 141);
            this.ModeE.Name = "ModeE";
            this.ModeE.Size = new System.Drawing.Size(62, 17);
            this.ModeE.TabIndex = 15;
            this.ModeE.TabStop = true;
            this.ModeE.Text = "Mode E";
            this.ModeE.UseVisualStyleBackColor = true;
            // 
            // NameE
            // 
            this.NameE.Location = new System.Drawing.Point(90, 139);
            this.NameE.Name = "NameE";
            this.NameE.Size = new System.Drawing.Size(140, 20);
            this.NameE.TabIndex = 16;
            // 
            // CoefficientE
            // 
            this.CoefficientE.Location = new System.Drawing.Point(240, 139);
            this.CoefficientE.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.CoefficientE.Minimum = new decimal(new int[] {
            9999,
            0,
            0,
            -2147483648});
            this.CoefficientE.Name = "CoefficientE";
            this.CoefficientE.Size = new System.Drawing.Size(70, 20);
            this.CoefficientE.TabIndex = 17;
            // 
            // OK
            // 
            this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OK.Location = new System.Drawing.Point(154, 170);
            this.OK.Name = "OK";
            this.OK.Size = new System.Drawing.Size(75, 23);
            this.OK.TabIndex = 18;
            this.OK.Text = "OK";
            this.OK.UseVisualStyleBackColor = true;
            // 
            // Cancel
            // 
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Location = new System.Drawing.Point(235, 170);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(75, 23);
            this.Cancel.TabIndex = 19;
            this.Cancel.Text = "Cancel";
            this.Cancel.UseVisualStyleBackColor = true;
            // 
            // TemperatureCompensationConfigurationForm
            // 
            this.AcceptButton = this.OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Cancel;
            this.ClientSize = new System.Drawing.Size(324, 205);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.CoefficientE);
            this.Controls.Add(this.NameE);
            this.Controls.Add(this.ModeE);
            this.Controls.Add(this.CoefficientD);
            this.Controls.Add(this.NameD);
            this.Controls.Add(this.ModeD);
            this.Controls.Add(this.CoefficientC);
            this.Controls.Add(this.NameC);
            this.Controls.Add(this.ModeC);
            this.Controls.Add(this.CoefficientB);
            this.Controls.Add(this.NameB);
            this.Controls.Add(this.ModeB);
            this.Controls.Add(this.CoefficientA);
            this.Controls.Add(this.NameA);
            this.Controls.Add(this.ModeA);
            this.Controls.Add(this.labelCoefficient);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelMode);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TemperatureCompensationConfigurationForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Temperature Compensation";
            ((System.ComponentModel.ISupportInitialize)(this.CoefficientA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CoefficientB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CoefficientC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CoefficientD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CoefficientE)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelMode;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Label labelCoefficient;
        internal System.Windows.Forms.RadioButton ModeA;
        internal System.Windows.Forms.RadioButton ModeB;
        internal System.Windows.Forms.RadioButton ModeC;
        internal System.Windows.Forms.RadioButton ModeD;
        internal System.Windows.Forms.RadioButton ModeE;
        internal System.Windows.Forms.TextBox NameA;
        internal System.Windows.Forms.TextBox NameB;
        internal System.Windows.Forms.TextBox NameC;
        internal System.Windows.Forms.TextBox NameD;
        internal System.Windows.Forms.TextBox NameE;
        internal System.Windows.Forms.NumericUpDown CoefficientA;
        internal System.Windows.Forms.NumericUpDown CoefficientB;
        internal System.Windows.Forms.NumericUpDown CoefficientC;
        internal System.Windows.Forms.NumericUpDown CoefficientD;
        internal System.Windows.Forms.NumericUpDown CoefficientE;
        internal System.Windows.Forms.Button OK;
        internal System.Windows.Forms.Button Cancel;
    }
}
