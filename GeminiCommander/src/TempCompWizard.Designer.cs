namespace Gemini_Commander
{
    partial class TempCompWizard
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TempCompWizard));
            this.TitleLBL = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.InstrTB = new System.Windows.Forms.TextBox();
            this.ModeCB = new System.Windows.Forms.ComboBox();
            this.ModeLBL = new System.Windows.Forms.Label();
            this.ModeNicknameLBL = new System.Windows.Forms.Label();
            this.ModeNicknameTB = new System.Windows.Forms.TextBox();
            this.FocuserNameLBL = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // TitleLBL
            // 
            this.TitleLBL.AutoSize = true;
            this.TitleLBL.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TitleLBL.Location = new System.Drawing.Point(12, 15);
            this.TitleLBL.Name = "TitleLBL";
            this.TitleLBL.Size = new System.Drawing.Size(75, 20);
            this.TitleLBL.TabIndex = 0;
            this.TitleLBL.Text = "TitleLBL";
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.Location = new System.Drawing.Point(193, 256);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(164, 30);
            this.button1.TabIndex = 1;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button2.Location = new System.Drawing.Point(449, 292);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(84, 30);
            this.button2.TabIndex = 2;
            this.button2.Text = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // InstrTB
            // 
            this.InstrTB.BackColor = System.Drawing.SystemColors.Window;
            this.InstrTB.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.InstrTB.Location = new System.Drawing.Point(17, 48);
            this.InstrTB.Multiline = true;
            this.InstrTB.Name = "InstrTB";
            this.InstrTB.ReadOnly = true;
            this.InstrTB.Size = new System.Drawing.Size(516, 171);
            this.InstrTB.TabIndex = 3;
            this.InstrTB.TabStop = false;
            // 
            // ModeCB
            // 
            this.ModeCB.FormattingEnabled = true;
            this.ModeCB.Items.AddRange(new object[] {
            "A",
            "B",
            "C",
            "D",
            "E"});
            this.ModeCB.Location = new System.Drawing.Point(139, 227);
            this.ModeCB.Name = "ModeCB";
            this.ModeCB.Size = new System.Drawing.Size(41, 21);
            this.ModeCB.TabIndex = 4;
            this.ModeCB.Text = "A";
            this.ModeCB.Visible = false;
            // 
            // ModeLBL
            // 
            this.ModeLBL.AutoSize = true;
            this.ModeLBL.Location = new System.Drawing.Point(96, 230);
            this.ModeLBL.Name = "ModeLBL";
            this.ModeLBL.Size = new System.Drawing.Size(37, 13);
            this.ModeLBL.TabIndex = 5;
            this.ModeLBL.Text = "Mode:";
            this.ModeLBL.Visible = false;
            // 
            // ModeNicknameLBL
            // 
            this.ModeNicknameLBL.AutoSize = true;
            this.ModeNicknameLBL.Location = new System.Drawing.Point(240, 230);
            this.ModeNicknameLBL.Name = "ModeNicknameLBL";
            this.ModeNicknameLBL.Size = new System.Drawing.Size(88, 13);
            this.ModeNicknameLBL.TabIndex = 6;
            this.ModeNicknameLBL.Text = "Mode Nickname:";
            this.ModeNicknameLBL.Visible = false;
            // 
            // ModeNicknameTB
            // 
            this.ModeNicknameTB.Location = new System.Drawing.Point(334, 227);
            this.ModeNicknameTB.MaxLength = 16;
            this.ModeNicknameTB.Name = "ModeNicknameTB";
            this.ModeNicknameTB.Size = new System.Drawing.Size(120, 20);
            this.ModeNicknameTB.TabIndex = 7;
            this.ModeNicknameTB.Visible = false;
            // 
            // FocuserNameLBL
            // 
            this.FocuserNameLBL.AutoSize = true;
            this.FocuserNameLBL.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FocuserNameLBL.Location = new System.Drawing.Point(12, 296);
            this.FocuserNameLBL.Name = "FocuserNameLBL";
            this.FocuserNameLBL.Size = new System.Drawing.Size(125, 20);
            this.FocuserNameLBL.TabIndex = 0;
            this.FocuserNameLBL.Text = "Focuser Name";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(379, 12);
            this.progressBar1.MarqueeAnimationSpeed = 1;
            this.progressBar1.Maximum = 6;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(154, 23);
            this.progressBar1.TabIndex = 8;
            // 
            // TempCompWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(550, 331);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.ModeNicknameTB);
            this.Controls.Add(this.ModeNicknameLBL);
            this.Controls.Add(this.ModeLBL);
            this.Controls.Add(this.ModeCB);
            this.Controls.Add(this.InstrTB);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.FocuserNameLBL);
            this.Controls.Add(this.TitleLBL);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TempCompWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Temperature Coefficient Wizard";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TempCompWizard_FormClosing);
            this.Load += new System.EventHandler(this.TempCompWizard_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label TitleLBL;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TextBox InstrTB;
        private System.Windows.Forms.ComboBox ModeCB;
        private System.Windows.Forms.Label ModeLBL;
        private System.Windows.Forms.Label ModeNicknameLBL;
        private System.Windows.Forms.TextBox ModeNicknameTB;
        private System.Windows.Forms.Label FocuserNameLBL;
        private System.Windows.Forms.ProgressBar progressBar1;
    }
}
