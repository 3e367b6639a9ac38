namespace ASCOM.DalroTix
{
    partial class AltAzMonitor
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
            this.labelProgID = new System.Windows.Forms.Label();
            this.textBoxProgID = new System.Windows.Forms.TextBox();
            this.buttonApply = new System.Windows.Forms.Button();
            this.buttonConnect = new System.Windows.Forms.Button();
            this.buttonDisconnect = new System.Windows.Forms.Button();
            this.checkBoxReverse = new System.Windows.Forms.CheckBox();
            this.checkBoxCorrectForSlews = new System.Windows.Forms.CheckBox();
            this.checkBoxUsePW4 = new System.Windows.Forms.CheckBox();
            this.labelValues = new System.Windows.Forms.Label();
            this.pictureBoxError = new System.Windows.Forms.PictureBox();
            this.timerUpdate = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxError)).BeginInit();
            this.SuspendLayout();
            // 
            // labelProgID
            // 
            this.labelProgID.AutoSize = true;
            this.labelProgID.Location = new System.Drawing.Point(12, 15);
            this.labelProgID.Name = "labelProgID";
            this.labelProgID.Size = new System.Drawing.Size(93, 13);
            this.labelProgID.TabIndex = 0;
            this.labelProgID.Text = "Telescope ProgID:";
            // 
            // textBoxProgID
            // 
            this.textBoxProgID.Location = new System.Drawing.Point(115, 12);
            this.textBoxProgID.Name = "textBoxProgID";
            this.textBoxProgID.Size = new System.Drawing.Size(200, 20);
            this.textBoxProgID.TabIndex = 1;
            // 
            // buttonApply
            // 
            this.buttonApply.Location = new System.Drawing.Point(321, 10);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(75, 23);
            this.buttonApply.TabIndex = 2;
            this.buttonApply.Text = "Apply";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // buttonConnect
            // 
            this.buttonConnect.Location = new System.Drawing.Point(12, 40);
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.Size = new System.Drawing.Size(150, 23);
            this.buttonConnect.TabIndex = 3;
            this.buttonConnect.Text = "Connect Telescope";
            this.buttonConnect.UseVisualStyleBackColor = true;
            this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
            // 
            // buttonDisconnect
            // 
            this.buttonDisconnect.Location = new System.Drawing.Point(168, 40);
            this.buttonDisconnect.Name = "buttonDisconnect";
            this.buttonDisconnect.Size = new System.Drawing.Size(150, 23);
            this.buttonDisconnect.TabIndex = 4;
            this.buttonDisconnect.Text = "Disconnect Telescope";
            this.buttonDisconnect.UseVisualStyleBackColor = true;
            this.buttonDisconnect.Click += new System.EventHandler(this.buttonConnect_Click);
            // 
            // checkBoxReverse
            // 
            this.checkBoxReverse.AutoSize = true;
            this.checkBoxReverse.Location = new System.Drawing.Point(12, 72);
            this.checkBoxReverse.Name = "checkBoxReverse";
            this.checkBoxReverse.Size = new System.Drawing.Size(118, 17);
            this.checkBoxReverse.TabIndex = 5;
            this.checkBoxReverse.Text = "Reverse Derotation";
            this.checkBoxReverse.UseVisualStyleBackColor = true;
            this.checkBoxReverse.CheckedChanged += new System.EventHandler(this.checkBoxReverse_CheckedChanged);
            // 
            // checkBoxCorrectForSlews
            // 
            this.checkBoxCorrectForSlews.AutoSize = true;
            this.checkBoxCorrectForSlews.Location = new System.Drawing.Point(140, 72);
            this.checkBoxCorrectForSlews.Name = "checkBoxCorrectForSlews";
            this.checkBoxCorrectForSlews.Size = new System.Drawing.Size(110, 17);
            this.checkBoxCorrectForSlews.TabIndex = 6;
            this.checkBoxCorrectForSlews.Text = "Correct For Slews";
            this.checkBoxCorrectForSlews.UseVisualStyleBackColor = true;
            this.checkBoxCorrectForSlews.CheckedChanged += new System.EventHandler(this.checkBoxCorrectForSlews_CheckedChanged);
            // 
            // checkBoxUsePW4
            // 
            this.checkBoxUsePW4.AutoSize = true;
            this.checkBoxUsePW4.Location = new System.Drawing.Point(260, 72);
            this.checkBoxUsePW4.Name = "checkBoxUsePW4";
            this.checkBoxUsePW4.Size = new System.Drawing.Size(130, 17);
            this.checkBoxUsePW4.TabIndex = 7;
            this.checkBoxUsePW4.Text = "Use PWI4 Field Angle";
            this.checkBoxUsePW4.UseVisualStyleBackColor = true;
            this.checkBoxUsePW4.CheckedChanged += new System.EventHandler(this.checkBoxUsePW4_CheckedChanged);
            // 
            // labelValues
            // 
            this.labelValues.Location = new System.Drawing.Point(12, 98);
            this.labelValues.Name = "labelValues";
            this.labelValues.Size = new System.Drawing.Size(384, 130);
            this.labelValues.TabIndex = 8;
            // 
            // pictureBoxError
            // 
            this.pictureBoxError.BackColor = System.Drawing.Color.White;
            this.pictureBoxError.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxError.Location = new System.Drawing.Point(12, 234);
            this.pictureBoxError.Name = "pictureBoxError";
            this.pictureBoxError.Size = new System.Drawing.Size(384, 140);
            this.pictureBoxError.TabIndex = 9;
            this.pictureBoxError.TabStop = false;
            this.pictureBoxError.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxError_Paint);
            // 
            // timerUpdate
            // 
            this.timerUpdate.Interval = 250;
            this.timerUpdate.Tick += new System.EventHandler(this.timerUpdate_Tick);
            // 
            // AltAzMonitor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(408, 386);
            this.Controls.Add(this.pictureBoxError);
            this.Controls.Add(this.labelValues);
            this.Controls.Add(this.checkBoxUsePW4);
            this.Controls.Add(this.checkBoxCorrectForSlews);
            this.Controls.Add(this.checkBoxReverse);
            this.Controls.Add(this.buttonDisconnect);
            this.Controls.Add(this.buttonConnect);
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.textBoxProgID);
            this.Controls.Add(this.labelProgID);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "AltAzMonitor";
            this.Text = "AltAz Monitor";
            this.Load += new System.EventHandler(this.AltAzMonitor_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxError)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelProgID;
        private System.Windows.Forms.TextBox textBoxProgID;
        private System.Windows.Forms.Button buttonApply;
        private System.Windows.Forms.Button buttonConnect;
        private System.Windows.Forms.Button buttonDisconnect;
        private System.Windows.Forms.CheckBox checkBoxReverse;
        private System.Windows.Forms.CheckBox checkBoxCorrectForSlews;
        private System.Windows.Forms.CheckBox checkBoxUsePW4;
        private System.Windows.Forms.Label labelValues;
        private System.Windows.Forms.PictureBox pictureBoxError;
        private System.Windows.Forms.Timer timerUpdate;
    }
}
