namespace ASCOM.DalroTix.UI
{
    partial class TempCompSetupForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TempCompSetupForm));
            this.ModeA = new System.Windows.Forms.RadioButton();
            this.ModeB = new System.Windows.Forms.RadioButton();
            this.ModeC = new System.Windows.Forms.RadioButton();
            this.ModeD = new System.Windows.Forms.RadioButton();
            this.ModeE = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.NameA = new System.Windows.Forms.TextBox();
            this.NameB = new System.Windows.Forms.TextBox();
            this.NameC = new System.Windows.Forms.TextBox();
            this.NameD = new System.Windows.Forms.TextBox();
            this.NameE = new System.Windows.Forms.TextBox();
            this.CoeffA = new System.Windows.Forms.TextBox();
            this.CoeffB = new System.Windows.Forms.TextBox();
            this.CoeffC = new System.Windows.Forms.TextBox();
            this.CoeffD = new System.Windows.Forms.TextBox();
            this.CoeffE = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.ApplyBTN = new System.Windows.Forms.Button();
            this.CloseBTN = new System.Windows.Forms.Button();
            this.DescriptionPanel = new System.Windows.Forms.Panel();
            this.CoeffPanel = new System.Windows.Forms.Panel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.DescriptionPanel.SuspendLayout();
            this.CoeffPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ModeA
            // 
            this.ModeA.AutoSize = true;
            this.ModeA.Location = new System.Drawing.Point(28, 79);
            this.ModeA.Name = "ModeA";
            this.ModeA.Size = new System.Drawing.Size(62, 17);
            this.ModeA.TabIndex = 3;
            this.ModeA.TabStop = true;
            this.ModeA.Tag = "A";
            this.ModeA.Text = "Mode A";
            this.toolTip.SetToolTip(this.ModeA, "Pick which mode to use for compensation");
            this.ModeA.UseVisualStyleBackColor = true;
            this.ModeA.CheckedChanged += new System.EventHandler(this.ModeRB_CheckedChanged);
            // 
            // ModeB
            // 
            this.ModeB.AutoSize = true;
            this.ModeB.Location = new System.Drawing.Point(28, 103);
            this.ModeB.Name = "ModeB";
            this.ModeB.Size = new System.Drawing.Size(62, 17);
            this.ModeB.TabIndex = 3;
            this.ModeB.TabStop = true;
            this.ModeB.Tag = "B";
            this.ModeB.Text = "Mode B";
            this.toolTip.SetToolTip(this.ModeB, "Pick which mode to use for compensation");
            this.ModeB.UseVisualStyleBackColor = true;
            this.ModeB.CheckedChanged += new System.EventHandler(this.ModeRB_CheckedChanged);
            // 
            // ModeC
            // 
            this.ModeC.AutoSize = true;
            this.ModeC.Location = new System.Drawing.Point(27, 125);
            this.ModeC.Name = "ModeC";
            this.ModeC.Size = new System.Drawing.Size(62, 17);
            this.ModeC.TabIndex = 3;
            this.ModeC.TabStop = true;
            this.ModeC.Tag = "C";
            this.ModeC.Text = "Mode C";
            this.toolTip.SetToolTip(this.ModeC, "Pick which mode to use for compensation");
            this.ModeC.UseVisualStyleBackColor = true;
            this.ModeC.CheckedChanged += new System.EventHandler(this.ModeRB_CheckedChanged);
            // 
            // ModeD
            // 
            this.ModeD.AutoSize = true;
            this.ModeD.Location = new System.Drawing.Point(28, 148);
            this.ModeD.Name = "ModeD";
            this.ModeD.Size = new System.Drawing.Size(63, 17);
            this.ModeD.TabIndex = 3;
            this.ModeD.TabStop = true;
            this.ModeD.Tag = "D";
            this.ModeD.Text = "Mode D";
            this.toolTip.SetToolTip(this.ModeD, "Pick which mode to use for compensation");
            this.ModeD.UseVisualStyleBackColor = true;
            this.ModeD.CheckedChanged += new System.EventHandler(this.ModeRB_CheckedChanged);
            // 
            // ModeE
            // 
            this.ModeE.AutoSize = true;
            this.ModeE.Location = new System.Drawing.Point(27, 171);
            this.ModeE.Name = "ModeE";
            this.ModeE.Size = new System.Drawing.Size(62, 17);
            this.ModeE.TabIndex = 3;
            this.ModeE.TabStop = true;
            this.ModeE.Tag = "E";
            this.ModeE.Text = "Mode E";
            this.toolTip.SetToolTip(this.ModeE, "Pick which mode to use for compensation");
            this.ModeE.UseVisualStyleBackColor = true;
            this.ModeE.CheckedChanged += new System.EventHandler(this.ModeRB_CheckedChanged);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.label1.Location = new System.Drawing.Point(9, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(442, 37);
            this.label1.TabIndex = 4;
            this.label1.Text = "Select the desired compensation mode and adjust coefficient values or names if you wish. Click 'Apply Changes' to save your settings.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(24, 60);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Mode";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(313, 60);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Coefficient";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(107, 60);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(71, 13);
            this.label9.TabIndex = 5;
            this.label9.Text = "Description";
            // 
            // NameA
            // 
            this.NameA.Location = new System.Drawing.Point(3, 3);
            this.NameA.Name = "NameA";
            this.NameA.Size = new System.Drawing.Size(187, 20);
            this.NameA.TabIndex = 6;
            this.NameA.Text = "Mode description";
            this.NameA.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Name_KeyPress);
            // 
            // NameB
            // 
            this.NameB.Location = new System.Drawing.Point(3, 26);
            this.NameB.Name = "NameB";
            this.NameB.Size = new System.Drawing.Size(187, 20);
            this.NameB.TabIndex = 6;
            this.NameB.Text = "Mode description";
            this.NameB.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Name_KeyPress);
            // 
            // NameC
            // 
            this.NameC.Location = new System.Drawing.Point(3, 49);
            this.NameC.Name = "NameC";
            this.NameC.Size = new System.Drawing.Size(187, 20);
            this.NameC.TabIndex = 6;
            this.NameC.Text = "Mode description";
            this.NameC.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Name_KeyPress);
            // 
            // NameD
            // 
            this.NameD.Location = new System.Drawing.Point(3, 72);
            this.NameD.Name = "NameD";
            this.NameD.Size = new System.Drawing.Size(187, 20);
            this.NameD.TabIndex = 6;
            this.NameD.Text = "Mode description";
            this.NameD.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Name_KeyPress);
            // 
            // NameE
            // 
            this.NameE.Location = new System.Drawing.Point(3, 95);
            this.NameE.Name = "NameE";
            this.NameE.Size = new System.Drawing.Size(187, 20);
            this.NameE.TabIndex = 6;
            this.NameE.Text = "Mode description";
            this.NameE.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Name_KeyPress);
            // 
            // CoeffA
            // 
            this.CoeffA.Location = new System.Drawing.Point(3, 3);
            this.CoeffA.Name = "CoeffA";
            this.CoeffA.Size = new System.Drawing.Size(57, 20);
            this.CoeffA.TabIndex = 7;
            this.CoeffA.Tag = "Mode A";
            this.CoeffA.Text = "??";
            this.CoeffA.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // CoeffB
            // 
            this.CoeffB.Location = new System.Drawing.Point(3, 26);
            this.CoeffB.Name = "CoeffB";
            this.CoeffB.Size = new System.Drawing.Size(57, 20);
            this.CoeffB.TabIndex = 7;
            this.CoeffB.Tag = "Mode B";
            this.CoeffB.Text = "??";
            this.CoeffB.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // CoeffC
            // 
            this.CoeffC.Location = new System.Drawing.Point(3, 49);
            this.CoeffC.Name = "CoeffC";
            this.CoeffC.Size = new System.Drawing.Size(57, 20);
            this.CoeffC.TabIndex = 7;
            this.CoeffC.Tag = "Mode C";
            this.CoeffC.Text = "??";
            this.CoeffC.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // CoeffD
            // 
            this.CoeffD.Location = new System.Drawing.Point(3, 72);
            this.CoeffD.Name = "CoeffD";
            this.CoeffD.Size = new System.Drawing.Size(57, 20);
            this.CoeffD.TabIndex = 7;
            this.CoeffD.Tag = "Mode D";
            this.CoeffD.Text = "??";
            this.CoeffD.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // CoeffE
            // 
            this.CoeffE.Location = new System.Drawing.Point(3, 95);
            this.CoeffE.Name = "CoeffE";
            this.CoeffE.Size = new System.Drawing.Size(57, 20);
            this.CoeffE.TabIndex = 7;
            this.CoeffE.Tag = "Mode E";
            this.CoeffE.Text = "??";
            this.CoeffE.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(389, 81);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(48, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "steps/°C";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(389, 104);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(48, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "steps/°C";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(389, 127);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(48, 13);
            this.label6.TabIndex = 8;
            this.label6.Text = "steps/°C";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(389, 150);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(48, 13);
            this.label7.TabIndex = 8;
            this.label7.Text = "steps/°C";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(389, 173);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(48, 13);
            this.label8.TabIndex = 8;
            this.label8.Text = "steps/°C";
            // 
            // ApplyBTN
            // 
            this.ApplyBTN.Location = new System.Drawing.Point(247, 210);
            this.ApplyBTN.Name = "ApplyBTN";
            this.ApplyBTN.Size = new System.Drawing.Size(99, 23);
            this.ApplyBTN.TabIndex = 9;
            this.ApplyBTN.Text = "Ok";
            this.toolTip.SetToolTip(this.ApplyBTN, "Save the new temperature compensation settings");
            this.ApplyBTN.UseVisualStyleBackColor = true;
            this.ApplyBTN.Click += new System.EventHandler(this.ApplyBTN_Click);
            // 
            // CloseBTN
            // 
            this.CloseBTN.Location = new System.Drawing.Point(362, 210);
            this.CloseBTN.Name = "CloseBTN";
            this.CloseBTN.Size = new System.Drawing.Size(75, 23);
            this.CloseBTN.TabIndex = 10;
            this.CloseBTN.Text = "Close";
            this.toolTip.SetToolTip(this.CloseBTN, "Close this window");
            this.CloseBTN.UseVisualStyleBackColor = true;
            this.CloseBTN.Click += new System.EventHandler(this.CloseBTN_Click);
            // 
            // DescriptionPanel
            // 
            this.DescriptionPanel.Controls.Add(this.NameA);
            this.DescriptionPanel.Controls.Add(this.NameB);
            this.DescriptionPanel.Controls.Add(this.NameC);
            this.DescriptionPanel.Controls.Add(this.NameD);
            this.DescriptionPanel.Controls.Add(this.NameE);
            this.DescriptionPanel.Location = new System.Drawing.Point(96, 76);
            this.DescriptionPanel.Name = "DescriptionPanel";
            this.DescriptionPanel.Size = new System.Drawing.Size(200, 125);
            this.DescriptionPanel.TabIndex = 11;
            this.toolTip.SetToolTip(this.DescriptionPanel, "A short description of the temperature mode");
            // 
            // CoeffPanel
            // 
            this.CoeffPanel.Controls.Add(this.CoeffA);
            this.CoeffPanel.Controls.Add(this.CoeffB);
            this.CoeffPanel.Controls.Add(this.CoeffC);
            this.CoeffPanel.Controls.Add(this.CoeffD);
            this.CoeffPanel.Controls.Add(this.CoeffE);
            this.CoeffPanel.Location = new System.Drawing.Point(316, 76);
            this.CoeffPanel.Name = "CoeffPanel";
            this.CoeffPanel.Size = new System.Drawing.Size(67, 124);
            this.CoeffPanel.TabIndex = 12;
            this.toolTip.SetToolTip(this.CoeffPanel, "The temperature coefficient to be used for compensation");
            // 
            // TempCompSetupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(451, 243);
            this.Controls.Add(this.CoeffPanel);
            this.Controls.Add(this.DescriptionPanel);
            this.Controls.Add(this.CloseBTN);
            this.Controls.Add(this.ApplyBTN);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ModeE);
            this.Controls.Add(this.ModeD);
            this.Controls.Add(this.ModeC);
            this.Controls.Add(this.ModeB);
            this.Controls.Add(this.ModeA);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TempCompSetupForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Temperature Compensation Setup";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.TempCompSetupForm_Load);
            this.DescriptionPanel.ResumeLayout(false);
            this.DescriptionPanel.PerformLayout();
            this.CoeffPanel.ResumeLayout(false);
            this.CoeffPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.RadioButton ModeA;
        private System.Windows.Forms.RadioButton ModeB;
        private System.Windows.Forms.RadioButton ModeC;
        private System.Windows.Forms.RadioButton ModeD;
        private System.Windows.Forms.RadioButton ModeE;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox NameA;
        private System.Windows.Forms.TextBox NameB;
        private System.Windows.Forms.TextBox NameC;
        private System.Windows.Forms.TextBox NameD;
        private System.Windows.Forms.TextBox NameE;
        private System.Windows.Forms.TextBox CoeffA;
        private System.Windows.Forms.TextBox CoeffB;
        private System.Windows.Forms.TextBox CoeffC;
        private System.Windows.Forms.TextBox CoeffD;
        private System.Windows.Forms.TextBox CoeffE;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button ApplyBTN;
        private System.Windows.Forms.Button CloseBTN;
        private System.Windows.Forms.Panel DescriptionPanel;
        private System.Windows.Forms.Panel CoeffPanel;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
