namespace Live_MUF
{
    partial class frmFreqPopup
    {
        private System.ComponentModel.IContainer components;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.Button cmd160 = new System.Windows.Forms.Button();
            System.Windows.Forms.Button cmd40 = new System.Windows.Forms.Button();
            System.Windows.Forms.Button cmd80 = new System.Windows.Forms.Button();
            System.Windows.Forms.Button cmd30 = new System.Windows.Forms.Button();
            System.Windows.Forms.Button cmd6 = new System.Windows.Forms.Button();
            System.Windows.Forms.Button cmd15 = new System.Windows.Forms.Button();
            System.Windows.Forms.Button cmd10 = new System.Windows.Forms.Button();
            System.Windows.Forms.Button cmd17 = new System.Windows.Forms.Button();
            System.Windows.Forms.Button cmdp70 = new System.Windows.Forms.Button();
            System.Windows.Forms.Button cmd2 = new System.Windows.Forms.Button();
            System.Windows.Forms.Button cmdp23 = new System.Windows.Forms.Button();
            System.Windows.Forms.Button cmd4 = new System.Windows.Forms.Button();
            System.Windows.Forms.Button cmd12 = new System.Windows.Forms.Button();
            System.Windows.Forms.Button cmd20 = new System.Windows.Forms.Button();
            System.Windows.Forms.Button cmd60 = new System.Windows.Forms.Button();
            System.Windows.Forms.Button cmdExit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cmd160
            // 
            cmd160.Location = new System.Drawing.Point(63, 6);
            cmd160.Name = "cmd160";
            cmd160.Size = new System.Drawing.Size(42, 21);
            cmd160.TabIndex = 1;
            cmd160.Text = "1.82";
            cmd160.UseVisualStyleBackColor = true;
            cmd160.Click += new System.EventHandler(this.cmdFreqs_Click);
            // 
            // cmd40
            // 
            cmd40.Location = new System.Drawing.Point(7, 29);
            cmd40.Name = "cmd40";
            cmd40.Size = new System.Drawing.Size(56, 21);
            cmd40.TabIndex = 4;
            cmd40.Text = "7.04";
            cmd40.UseVisualStyleBackColor = true;
            cmd40.Click += new System.EventHandler(this.cmdFreqs_Click);
            // 
            // cmd80
            // 
            cmd80.Location = new System.Drawing.Point(106, 6);
            cmd80.Name = "cmd80";
            cmd80.Size = new System.Drawing.Size(36, 21);
            cmd80.TabIndex = 2;
            cmd80.Text = "3.5";
            cmd80.UseVisualStyleBackColor = true;
            cmd80.Click += new System.EventHandler(this.cmdFreqs_Click);
            // 
            // cmd30
            // 
            cmd30.Location = new System.Drawing.Point(65, 29);
            cmd30.Name = "cmd30";
            cmd30.Size = new System.Drawing.Size(56, 21);
            cmd30.TabIndex = 5;
            cmd30.Text = "10.1";
            cmd30.UseVisualStyleBackColor = true;
            cmd30.Click += new System.EventHandler(this.cmdFreqs_Click);
            // 
            // cmd6
            // 
            cmd6.Location = new System.Drawing.Point(65, 76);
            cmd6.Name = "cmd6";
            cmd6.Size = new System.Drawing.Size(56, 21);
            cmd6.TabIndex = 11;
            cmd6.Text = "50.1";
            cmd6.UseVisualStyleBackColor = true;
            cmd6.Click += new System.EventHandler(this.cmdFreqs_Click);
            // 
            // cmd15
            // 
            cmd15.Location = new System.Drawing.Point(65, 53);
            cmd15.Name = "cmd15";
            cmd15.Size = new System.Drawing.Size(56, 21);
            cmd15.TabIndex = 8;
            cmd15.Text = "21.1";
            cmd15.UseVisualStyleBackColor = true;
            cmd15.Click += new System.EventHandler(this.cmdFreqs_Click);
            // 
            // cmd10
            // 
            cmd10.Location = new System.Drawing.Point(7, 76);
            cmd10.Name = "cmd10";
            cmd10.Size = new System.Drawing.Size(56, 21);
            cmd10.TabIndex = 10;
            cmd10.Text = "28.05";
            cmd10.UseVisualStyleBackColor = true;
            cmd10.Click += new System.EventHandler(this.cmdFreqs_Click);
            // 
            // cmd17
            // 
            cmd17.Location = new System.Drawing.Point(7, 53);
            cmd17.Name = "cmd17";
            cmd17.Size = new System.Drawing.Size(56, 21);
            cmd17.TabIndex = 7;
            cmd17.Text = "18.11";
            cmd17.UseVisualStyleBackColor = true;
            cmd17.Click += new System.EventHandler(this.cmdFreqs_Click);
            // 
            // cmdp70
            // 
            cmdp70.Location = new System.Drawing.Point(65, 99);
            cmdp70.Name = "cmdp70";
            cmdp70.Size = new System.Drawing.Size(56, 21);
            cmdp70.TabIndex = 14;
            cmdp70.Text = "432.2";
            cmdp70.UseVisualStyleBackColor = true;
            cmdp70.Click += new System.EventHandler(this.cmdFreqs_Click);
            // 
            // cmd2
            // 
            cmd2.Location = new System.Drawing.Point(7, 99);
            cmd2.Name = "cmd2";
            cmd2.Size = new System.Drawing.Size(56, 21);
            cmd2.TabIndex = 13;
            cmd2.Text = "144.3";
            cmd2.UseVisualStyleBackColor = true;
            cmd2.Click += new System.EventHandler(this.cmdFreqs_Click);
            // 
            // cmdp23
            // 
            cmdp23.Location = new System.Drawing.Point(123, 99);
            cmdp23.Name = "cmdp23";
            cmdp23.Size = new System.Drawing.Size(56, 21);
            cmdp23.TabIndex = 15;
            cmdp23.Text = "1296.2";
            cmdp23.UseVisualStyleBackColor = true;
            cmdp23.Click += new System.EventHandler(this.cmdFreqs_Click);
            // 
            // cmd4
            // 
            cmd4.Location = new System.Drawing.Point(123, 76);
            cmd4.Name = "cmd4";
            cmd4.Size = new System.Drawing.Size(56, 21);
            cmd4.TabIndex = 12;
            cmd4.Text = "70.2";
            cmd4.UseVisualStyleBackColor = true;
            cmd4.Click += new System.EventHandler(this.cmdFreqs_Click);
            // 
            // cmd12
            // 
            cmd12.Location = new System.Drawing.Point(123, 53);
            cmd12.Name = "cmd12";
            cmd12.Size = new System.Drawing.Size(56, 21);
            cmd12.TabIndex = 9;
            cmd12.Text = "24.9";
            cmd12.UseVisualStyleBackColor = true;
            cmd12.Click += new System.EventHandler(this.cmdFreqs_Click);
            // 
            // cmd20
            // 
            cmd20.Location = new System.Drawing.Point(123, 29);
            cmd20.Name = "cmd20";
            cmd20.Size = new System.Drawing.Size(56, 21);
            cmd20.TabIndex = 6;
            cmd20.Text = "14.05";
            cmd20.UseVisualStyleBackColor = true;
            cmd20.Click += new System.EventHandler(this.cmdFreqs_Click);
            // 
            // cmd60
            // 
            cmd60.Location = new System.Drawing.Point(143, 6);
            cmd60.Name = "cmd60";
            cmd60.Size = new System.Drawing.Size(36, 21);
            cmd60.TabIndex = 3;
            cmd60.Text = "5.4";
            cmd60.UseVisualStyleBackColor = true;
            cmd60.Click += new System.EventHandler(this.cmdFreqs_Click);
            // 
            // cmdExit
            // 
            cmdExit.Location = new System.Drawing.Point(7, 6);
            cmdExit.Name = "cmdExit";
            cmdExit.Size = new System.Drawing.Size(56, 21);
            cmdExit.TabIndex = 0;
            cmdExit.Text = "exit";
            cmdExit.UseVisualStyleBackColor = true;
            cmdExit.Click += new System.EventHandler(this.cmdExit_Click);
            // 
            // frmFreqPopup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(128, 255, 255);
            this.ClientSize = new System.Drawing.Size(186, 127);
            this.Controls.Add(cmdExit);
            this.Controls.Add(cmdp23);
            this.Controls.Add(cmd4);
            this.Controls.Add(cmd160);
            this.Controls.Add(cmd12);
            this.Controls.Add(cmd40);
            this.Controls.Add(cmd20);
            this.Controls.Add(cmd80);
            this.Controls.Add(cmd60);
            this.Controls.Add(cmd30);
            this.Controls.Add(cmdp70);
            this.Controls.Add(cmd17);
            this.Controls.Add(cmd2);
            this.Controls.Add(cmd10);
            this.Controls.Add(cmd6);
            this.Controls.Add(cmd15);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmFreqPopup";
            this.Text = "frmFreqPopup";
            this.ResumeLayout(false);
        }
    }
}
