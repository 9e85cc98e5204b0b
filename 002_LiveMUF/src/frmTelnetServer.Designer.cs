using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace Live_MUF
{
    partial class frmTelnetServer : System.Windows.Forms.Form
    {
        private System.Windows.Forms.CheckBox chkenabled;
        private System.Windows.Forms.CheckBox chkConnectOnStart;
        private System.Windows.Forms.CheckBox chkread_only;
        private System.Windows.Forms.CheckBox chkechoBack;
        private System.Windows.Forms.TextBox txtCallsign;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.CheckBox chkRequiresLogin;
        private System.Windows.Forms.Label lblSettings;
        private System.Windows.Forms.CheckBox Push_MUF;
        private System.Windows.Forms.CheckBox Use_Pipe;
        private System.Windows.Forms.CheckBox chkUserFilters;
        private System.Windows.Forms.CheckBox chkMireNex;
        private System.Windows.Forms.CheckBox ipv6;
        private System.Windows.Forms.CheckBox onlyskimmer;
        private System.Windows.Forms.CheckBox onlyDX;
        private System.Windows.Forms.CheckBox chkServerEcho;
        private System.Windows.Forms.CheckBox onlyFML;

        private System.ComponentModel.IContainer components = null;
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label lblCallsign;
            System.Windows.Forms.Label lblPassword;
            System.Windows.Forms.Label lblPort;
            System.Windows.Forms.Button cmdSave;
            System.Windows.Forms.Button cmdExit;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Live_MUF.frmTelnetServer));
            this.chkenabled = new System.Windows.Forms.CheckBox();
            this.txtCallsign = new System.Windows.Forms.TextBox();
            this.chkConnectOnStart = new System.Windows.Forms.CheckBox();
            this.chkread_only = new System.Windows.Forms.CheckBox();
            this.chkechoBack = new System.Windows.Forms.CheckBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.chkRequiresLogin = new System.Windows.Forms.CheckBox();
            this.chkServerEcho = new System.Windows.Forms.CheckBox();
            this.lblSettings = new System.Windows.Forms.Label();
            this.Push_MUF = new System.Windows.Forms.CheckBox();
            this.Use_Pipe = new System.Windows.Forms.CheckBox();
            this.chkUserFilters = new System.Windows.Forms.CheckBox();
            this.chkMireNex = new System.Windows.Forms.CheckBox();
            this.ipv6 = new System.Windows.Forms.CheckBox();
            this.onlyskimmer = new System.Windows.Forms.CheckBox();
            this.onlyDX = new System.Windows.Forms.CheckBox();
            this.onlyFML = new System.Windows.Forms.CheckBox();
            lblCallsign = new System.Windows.Forms.Label();
            lblPassword = new System.Windows.Forms.Label();
            lblPort = new System.Windows.Forms.Label();
            cmdSave = new System.Windows.Forms.Button();
            cmdExit = new System.Windows.Forms.Button();
            System.Windows.Forms.ToolTip ttTNS = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // chkenabled
            // 
            this.chkenabled.Location = new System.Drawing.Point(8, 3);
            this.chkenabled.Name = "chkenabled";
            this.chkenabled.Size = new System.Drawing.Size(128, 20);
            this.chkenabled.TabIndex = 0;
            this.chkenabled.Text = " Server visible?";
            ttTNS.SetToolTip(this.chkenabled, "Allow Live MUF to act as a telnet server");
            // 
            // lblCallsign
            // 
            lblCallsign.Location = new System.Drawing.Point(144, 14);
            lblCallsign.Name = "lblCallsign";
            lblCallsign.Size = new System.Drawing.Size(100, 16);
            lblCallsign.TabIndex = 10;
            lblCallsign.Text = "Callsign?";
            ttTNS.SetToolTip(lblCallsign, "Username the client must supply to login");
            // 
            // txtCallsign
            // 
            this.txtCallsign.Location = new System.Drawing.Point(144, 30);
            this.txtCallsign.MaxLength = 12;
            this.txtCallsign.Name = "txtCallsign";
            this.txtCallsign.Size = new System.Drawing.Size(100, 20);
            this.txtCallsign.TabIndex = 11;
            ttTNS.SetToolTip(this.txtCallsign, "Username the client must supply to login");
            // 
            // lblPassword
            // 
            lblPassword.Location = new System.Drawing.Point(144, 56);
            lblPassword.Name = "lblPassword";
            lblPassword.Size = new System.Drawing.Size(100, 16);
            lblPassword.TabIndex = 12;
            lblPassword.Text = "Password?";
            ttTNS.SetToolTip(lblPassword, "Password the client must supply to login");
            // 
            // chkConnectOnStart
            // 
            this.chkConnectOnStart.Location = new System.Drawing.Point(8, 27);
            this.chkConnectOnStart.Name = "chkConnectOnStart";
            this.chkConnectOnStart.Size = new System.Drawing.Size(128, 20);
            this.chkConnectOnStart.TabIndex = 1;
            this.chkConnectOnStart.Text = "Connect On Start?";
            ttTNS.SetToolTip(this.chkConnectOnStart, "Start the telnet server on form start");
            // 
            // chkread_only
            // 
            this.chkread_only.Location = new System.Drawing.Point(8, 51);
            this.chkread_only.Name = "chkread_only";
            this.chkread_only.Size = new System.Drawing.Size(128, 20);
            this.chkread_only.TabIndex = 2;
            this.chkread_only.Text = "Read Only?";
            ttTNS.SetToolTip(this.chkread_only, "Only pass data to the client, do not accept incoming commands");
            // 
            // chkechoBack
            // 
            this.chkechoBack.Location = new System.Drawing.Point(8, 75);
            this.chkechoBack.Name = "chkechoBack";
            this.chkechoBack.Size = new System.Drawing.Size(128, 20);
            this.chkechoBack.TabIndex = 3;
            this.chkechoBack.Text = "Client Echo Back?";
            ttTNS.SetToolTip(this.chkechoBack, "Echo user commands back to client");
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(144, 72);
            this.txtPassword.MaxLength = 12;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(100, 20);
            this.txtPassword.TabIndex = 13;
            ttTNS.SetToolTip(this.txtPassword, "Password the client must supply to login");
            // 
            // txtPort
            // 
            this.txtPort.Location = new System.Drawing.Point(144, 120);
            this.txtPort.MaxLength = 12;
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(100, 20);
            this.txtPort.TabIndex = 15;
            ttTNS.SetToolTip(this.txtPort, "Port for live MUF to listen for clients. Make sure this is a number i.e. 23 and m" +
        "ake sure the port you use is not used already!");
            // 
            // lblPort
            // 
            lblPort.Location = new System.Drawing.Point(144, 104);
            lblPort.Name = "lblPort";
            lblPort.Size = new System.Drawing.Size(100, 16);
            lblPort.TabIndex = 14;
            lblPort.Text = "Port?";
            ttTNS.SetToolTip(lblPort, "Port for live MUF to listen for clients. Make sure the port you use is not used al" +
        "ready!");
            // 
            // chkRequiresLogin
            // 
            this.chkRequiresLogin.Location = new System.Drawing.Point(8, 123);
            this.chkRequiresLogin.Name = "chkRequiresLogin";
            this.chkRequiresLogin.Size = new System.Drawing.Size(128, 20);
            this.chkRequiresLogin.TabIndex = 5;
            this.chkRequiresLogin.Text = "Requires Login?";
            ttTNS.SetToolTip(this.chkRequiresLogin, "Does the user require a login?");
            // 
            // chkServerEcho
            // 
            this.chkServerEcho.Location = new System.Drawing.Point(8, 99);
            this.chkServerEcho.Name = "chkServerEcho";
            this.chkServerEcho.Size = new System.Drawing.Size(128, 20);
            this.chkServerEcho.TabIndex = 4;
            this.chkServerEcho.Text = "Server Echo Back?";
            ttTNS.SetToolTip(this.chkServerEcho, "Echo client commands back to server");
            // 
            // lblSettings
            // 
            this.lblSettings.Location = new System.Drawing.Point(48, 238);
            this.lblSettings.Name = "lblSettings";
            this.lblSettings.Size = new System.Drawing.Size(161, 19);
            this.lblSettings.TabIndex = 20;
            this.lblSettings.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            ttTNS.SetToolTip(this.lblSettings, "Password the client must supply to login");
            // 
            // cmdSave
            // 
            cmdSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cmdSave.Location = new System.Drawing.Point(42, 259);
            cmdSave.Name = "cmdSave";
            cmdSave.Size = new System.Drawing.Size(75, 23);
            cmdSave.TabIndex = 21;
            cmdSave.Text = "Save";
            cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // cmdExit
            // 
            cmdExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cmdExit.Location = new System.Drawing.Point(146, 259);
            cmdExit.Name = "cmdExit";
            cmdExit.Size = new System.Drawing.Size(75, 23);
            cmdExit.TabIndex = 22;
            cmdExit.Text = "Exit";
            cmdExit.Click += new System.EventHandler(this.cmdExit_Click);
            // 
            // Push_MUF
            // 
            this.Push_MUF.Location = new System.Drawing.Point(8, 171);
            this.Push_MUF.Name = "Push_MUF";
            this.Push_MUF.Size = new System.Drawing.Size(136, 20);
            this.Push_MUF.TabIndex = 7;
            this.Push_MUF.Text = "Push MUF data?";
            ttTNS.SetToolTip(this.Push_MUF, "Ticked this will send calculated MUF data to clients");
            // 
            // Use_Pipe
            // 
            this.Use_Pipe.Location = new System.Drawing.Point(8, 195);
            this.Use_Pipe.Name = "Use_Pipe";
            this.Use_Pipe.Size = new System.Drawing.Size(128, 20);
            this.Use_Pipe.TabIndex = 8;
            this.Use_Pipe.Text = "Use pipe in push?";
            ttTNS.SetToolTip(this.Use_Pipe, "Ticked this will replace carriage return with | in calculated MUF data to clients" +
        "");
            // 
            // chkUserFilters
            // 
            this.chkUserFilters.Location = new System.Drawing.Point(8, 147);
            this.chkUserFilters.Name = "chkUserFilters";
            this.chkUserFilters.Size = new System.Drawing.Size(136, 20);
            this.chkUserFilters.TabIndex = 6;
            this.chkUserFilters.Text = "Use V7 Filters?";
            ttTNS.SetToolTip(this.chkUserFilters, "Ticked this will apply your DXC filters to data supplied to clients");
            // 
            // chkMireNex
            // 
            this.chkMireNex.Location = new System.Drawing.Point(8, 219);
            this.chkMireNex.Name = "chkMireNex";
            this.chkMireNex.Size = new System.Drawing.Size(158, 20);
            this.chkMireNex.TabIndex = 9;
            this.chkMireNex.Text = "DXC RAU Logger link?";
            ttTNS.SetToolTip(this.chkMireNex, "Ticked this will pass raw dxc info to RAU Logger");
            // 
            // ipv6
            // 
            this.ipv6.Location = new System.Drawing.Point(146, 147);
            this.ipv6.Name = "ipv6";
            this.ipv6.Size = new System.Drawing.Size(107, 20);
            this.ipv6.TabIndex = 16;
            this.ipv6.Text = "Use IPv6?";
            ttTNS.SetToolTip(this.ipv6, "When ticked the server will listen on IPv6 rather than IPv4");
            // 
            // onlyskimmer
            // 
            this.onlyskimmer.Location = new System.Drawing.Point(146, 171);
            this.onlyskimmer.Name = "onlyskimmer";
            this.onlyskimmer.Size = new System.Drawing.Size(107, 20);
            this.onlyskimmer.TabIndex = 17;
            this.onlyskimmer.Text = "Only Skimmer?";
            ttTNS.SetToolTip(this.onlyskimmer, "When ticked the server will only pass skimmer spots");
            // 
            // onlyDX
            // 
            this.onlyDX.Location = new System.Drawing.Point(146, 219);
            this.onlyDX.Name = "onlyDX";
            this.onlyDX.Size = new System.Drawing.Size(107, 20);
            this.onlyDX.TabIndex = 19;
            this.onlyDX.Text = "Only DX spots?";
            ttTNS.SetToolTip(this.onlyDX, "When ticked the server will only pass DX spots");
            // 
            // onlyFML
            // 
            this.onlyFML.Location = new System.Drawing.Point(146, 195);
            this.onlyFML.Name = "onlyFML";
            this.onlyFML.Size = new System.Drawing.Size(107, 20);
            this.onlyFML.TabIndex = 18;
            this.onlyFML.Text = "Only FML?";
            ttTNS.SetToolTip(this.onlyFML, "When ticked the server will only pass FM List spots");
            // 
            // frmTelnetServer
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(264, 284);
            this.Controls.Add(this.onlyFML);
            this.Controls.Add(this.onlyDX);
            this.Controls.Add(this.onlyskimmer);
            this.Controls.Add(this.ipv6);
            this.Controls.Add(this.chkMireNex);
            this.Controls.Add(this.Use_Pipe);
            this.Controls.Add(this.Push_MUF);
            this.Controls.Add(this.lblSettings);
            this.Controls.Add(this.chkUserFilters);
            this.Controls.Add(this.chkServerEcho);
            this.Controls.Add(this.chkRequiresLogin);
            this.Controls.Add(cmdExit);
            this.Controls.Add(cmdSave);
            this.Controls.Add(lblPort);
            this.Controls.Add(this.txtPort);
            this.Controls.Add(lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(lblCallsign);
            this.Controls.Add(this.chkechoBack);
            this.Controls.Add(this.chkread_only);
            this.Controls.Add(this.chkConnectOnStart);
            this.Controls.Add(this.txtCallsign);
            this.Controls.Add(this.chkenabled);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(272, 268);
            this.Name = "frmTelnetServer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Telnet Server";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
