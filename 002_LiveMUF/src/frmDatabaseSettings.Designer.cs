namespace Live_MUF
{
    public partial class frmDatabaseSettings
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label Label1;
        private System.Windows.Forms.Label Label4;
        private System.Windows.Forms.Label Label3;
        private System.Windows.Forms.TextBox txtSqlName;
        private System.Windows.Forms.TextBox txtSqlCatalog;
        private System.Windows.Forms.TextBox txtSqlUser;
        private System.Windows.Forms.TextBox txtSqlPass;
        private System.Windows.Forms.CheckBox chkSqlSettings;
        private System.Windows.Forms.CheckBox chkSSPI;
        private System.Windows.Forms.CheckBox chkMySqlSettings;
        private System.Windows.Forms.Label lblCatalog;
        private System.Windows.Forms.TextBox txtDriver;
        private System.Windows.Forms.TextBox txtOptions;
        private System.Windows.Forms.Label lblOptions;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.Label Label5;
        private System.Windows.Forms.TextBox txtDbPathCall;
        private System.Windows.Forms.Button cmdDbPathCall;
        private System.Windows.Forms.Button cmdDbPathSpots;
        private System.Windows.Forms.TextBox txtDbPathSpots;
        private System.Windows.Forms.Label Label6;
        private System.Windows.Forms.OpenFileDialog dlgOpenCall;
        private System.Windows.Forms.OpenFileDialog dlgOpenSpots;
        private System.Windows.Forms.Label lblErrors;
        private System.Windows.Forms.CheckBox chkReadonly;
        private System.Windows.Forms.TextBox txtLogger;
        private System.Windows.Forms.Label lblLogger;
        private System.Windows.Forms.CheckBox chkUseLogger;
        private System.Windows.Forms.Button cmdDbPathLogger;
        private System.Windows.Forms.TextBox txtDbPathLogger;
        private System.Windows.Forms.Label lblLoggerMdb;
        private System.Windows.Forms.OpenFileDialog dlgOpenLogger;
        private System.Windows.Forms.Panel pnlSQL;
        private System.Windows.Forms.CheckBox CONN_RESET;
        private System.Windows.Forms.CheckBox DB_COMPRESS;
        private System.Windows.Forms.CheckBox DB_POOL;
        private System.Windows.Forms.TextBox MAXPOOL;
        private System.Windows.Forms.TextBox MINPOOL;
        private System.Windows.Forms.TextBox CONN_LIFETIME;
        private System.Windows.Forms.TextBox CONN_TIMEOUT;
        private System.Windows.Forms.TextBox CMD_TIMEOUT;
        private System.Windows.Forms.CheckBox strSynchronous;
        private System.Windows.Forms.CheckBox chkSQLite;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && this.components != null)
                {
                    this.components.Dispose();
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Button cmdUpdate;
            System.Windows.Forms.Label Label2;
            System.Windows.Forms.Label Label13;
            System.Windows.Forms.Label Label12;
            System.Windows.Forms.Label Label11;
            System.Windows.Forms.Label Label10;
            System.Windows.Forms.Label Label9;
            System.Windows.Forms.Label Label8;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDatabaseSettings));
            this.chkSqlSettings = new System.Windows.Forms.CheckBox();
            this.chkMySqlSettings = new System.Windows.Forms.CheckBox();
            this.chkReadonly = new System.Windows.Forms.CheckBox();
            this.txtDbPathCall = new System.Windows.Forms.TextBox();
            this.txtDbPathSpots = new System.Windows.Forms.TextBox();
            this.chkSQLite = new System.Windows.Forms.CheckBox();
            this.txtSqlName = new System.Windows.Forms.TextBox();
            this.txtSqlCatalog = new System.Windows.Forms.TextBox();
            this.chkSSPI = new System.Windows.Forms.CheckBox();
            this.txtLogger = new System.Windows.Forms.TextBox();
            this.lblLogger = new System.Windows.Forms.Label();
            this.chkUseLogger = new System.Windows.Forms.CheckBox();
            this.txtDbPathLogger = new System.Windows.Forms.TextBox();
            this.MAXPOOL = new System.Windows.Forms.TextBox();
            this.MINPOOL = new System.Windows.Forms.TextBox();
            this.CONN_LIFETIME = new System.Windows.Forms.TextBox();
            this.CMD_TIMEOUT = new System.Windows.Forms.TextBox();
            this.CONN_RESET = new System.Windows.Forms.CheckBox();
            this.DB_COMPRESS = new System.Windows.Forms.CheckBox();
            this.DB_POOL = new System.Windows.Forms.CheckBox();
            this.CONN_TIMEOUT = new System.Windows.Forms.TextBox();
            this.strSynchronous = new System.Windows.Forms.CheckBox();
            this.Label1 = new System.Windows.Forms.Label();
            this.lblCatalog = new System.Windows.Forms.Label();
            this.txtSqlUser = new System.Windows.Forms.TextBox();
            this.txtSqlPass = new System.Windows.Forms.TextBox();
            this.Label4 = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            this.txtDriver = new System.Windows.Forms.TextBox();
            this.txtOptions = new System.Windows.Forms.TextBox();
            this.lblOptions = new System.Windows.Forms.Label();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.Label5 = new System.Windows.Forms.Label();
            this.cmdDbPathCall = new System.Windows.Forms.Button();
            this.cmdDbPathSpots = new System.Windows.Forms.Button();
            this.Label6 = new System.Windows.Forms.Label();
            this.dlgOpenCall = new System.Windows.Forms.OpenFileDialog();
            this.dlgOpenSpots = new System.Windows.Forms.OpenFileDialog();
            this.lblErrors = new System.Windows.Forms.Label();
            this.cmdDbPathLogger = new System.Windows.Forms.Button();
            this.lblLoggerMdb = new System.Windows.Forms.Label();
            this.dlgOpenLogger = new System.Windows.Forms.OpenFileDialog();
            this.pnlSQL = new System.Windows.Forms.Panel();
            cmdUpdate = new System.Windows.Forms.Button();
            Label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.ToolTip ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
            Label13 = new System.Windows.Forms.Label();
            Label12 = new System.Windows.Forms.Label();
            Label11 = new System.Windows.Forms.Label();
            Label10 = new System.Windows.Forms.Label();
            Label9 = new System.Windows.Forms.Label();
            Label8 = new System.Windows.Forms.Label();
            this.pnlSQL.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdUpdate
            // 
            cmdUpdate.Location = new System.Drawing.Point(160, 399);
            cmdUpdate.Name = "cmdUpdate";
            cmdUpdate.Size = new System.Drawing.Size(88, 24);
            cmdUpdate.TabIndex = 32;
            cmdUpdate.Text = "&UPDATE";
            cmdUpdate.Click += new System.EventHandler(this.cmdUpdate_Click);
            // 
            // Label2
            // 
            Label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            Label2.Location = new System.Drawing.Point(16, 0);
            Label2.Name = "Label2";
            Label2.Size = new System.Drawing.Size(240, 16);
            Label2.TabIndex = 0;
            Label2.Text = "Driver";
            Label2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // chkSqlSettings
            // 
            this.chkSqlSettings.Location = new System.Drawing.Point(24, 40);
            this.chkSqlSettings.Name = "chkSqlSettings";
            this.chkSqlSettings.Size = new System.Drawing.Size(112, 16);
            this.chkSqlSettings.TabIndex = 2;
            this.chkSqlSettings.Text = "Use SQL Server?";
            ToolTip1.SetToolTip(this.chkSqlSettings, "Use this UNTICKED unless you are running the SQL SERVER / SQL Express version \r\nif in doubt then UNTICK!");
            // 
            // chkMySqlSettings
            // 
            this.chkMySqlSettings.Location = new System.Drawing.Point(24, 56);
            this.chkMySqlSettings.Name = "chkMySqlSettings";
            this.chkMySqlSettings.Size = new System.Drawing.Size(112, 21);
            this.chkMySqlSettings.TabIndex = 3;
            this.chkMySqlSettings.Text = "Use MySQL?";
            ToolTip1.SetToolTip(this.chkMySqlSettings, "Use this UNTICKED unless you are running the mySQL version, if in doubt then UNTICK!");
            // 
            // chkReadonly
            // 
            this.chkReadonly.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.chkReadonly.ForeColor = System.Drawing.Color.Red;
            this.chkReadonly.Location = new System.Drawing.Point(126, 305);
            this.chkReadonly.Name = "chkReadonly";
            this.chkReadonly.Size = new System.Drawing.Size(136, 21);
            this.chkReadonly.TabIndex = 30;
            this.chkReadonly.Text = "Read only (why?!!)";
            ToolTip1.SetToolTip(this.chkReadonly, "Force the database into readonly, no data will be written to the database!");
            // 
            // txtDbPathCall
            // 
            this.txtDbPathCall.Enabled = false;
            this.txtDbPathCall.Location = new System.Drawing.Point(8, 262);
            this.txtDbPathCall.Name = "txtDbPathCall";
            this.txtDbPathCall.Size = new System.Drawing.Size(88, 20);
            this.txtDbPathCall.TabIndex = 22;
            ToolTip1.SetToolTip(this.txtDbPathCall, "The path to the callsign / locator database");
            // 
            // txtDbPathSpots
            // 
            this.txtDbPathSpots.Enabled = false;
            this.txtDbPathSpots.Location = new System.Drawing.Point(144, 262);
            this.txtDbPathSpots.Name = "txtDbPathSpots";
            this.txtDbPathSpots.Size = new System.Drawing.Size(88, 20);
            this.txtDbPathSpots.TabIndex = 25;
            ToolTip1.SetToolTip(this.txtDbPathSpots, "The path to the spots database");
            // 
            // chkSQLite
            // 
            this.chkSQLite.Location = new System.Drawing.Point(144, 40);
            this.chkSQLite.Name = "chkSQLite";
            this.chkSQLite.Size = new System.Drawing.Size(112, 16);
            this.chkSQLite.TabIndex = 4;
            this.chkSQLite.Text = "Use SQLite";
            ToolTip1.SetToolTip(this.chkSQLite, "Use this UNTICKED unless you are running the SQLite version, if in doubt then UNTICK!");
            // 
            // txtSqlName
            // 
            this.txtSqlName.Enabled = false;
            this.txtSqlName.Location = new System.Drawing.Point(8, 96);
            this.txtSqlName.Name = "txtSqlName";
            this.txtSqlName.Size = new System.Drawing.Size(104, 20);
            this.txtSqlName.TabIndex = 7;
            ToolTip1.SetToolTip(this.txtSqlName, "For SQL Express this is the server and instance i.e.\r\nMYSERVER\\SQLEXPRESS");
            // 
            // txtSqlCatalog
            // 
            this.txtSqlCatalog.Enabled = false;
            this.txtSqlCatalog.Location = new System.Drawing.Point(8, 136);
            this.txtSqlCatalog.Name = "txtSqlCatalog";
            this.txtSqlCatalog.Size = new System.Drawing.Size(104, 20);
            this.txtSqlCatalog.TabIndex = 11;
            ToolTip1.SetToolTip(this.txtSqlCatalog, "Database name i.e. LIVE_MUF");
            // 
            // chkSSPI
            // 
            this.chkSSPI.Location = new System.Drawing.Point(8, 178);
            this.chkSSPI.Name = "chkSSPI";
            this.chkSSPI.Size = new System.Drawing.Size(120, 24);
            this.chkSSPI.TabIndex = 14;
            this.chkSSPI.Text = "SSPI Security?";
            ToolTip1.SetToolTip(this.chkSSPI, "Use windows authentication for database connection");
            // 
            // txtLogger
            // 
            this.txtLogger.Location = new System.Drawing.Point(144, 136);
            this.txtLogger.Name = "txtLogger";
            this.txtLogger.Size = new System.Drawing.Size(104, 20);
            this.txtLogger.TabIndex = 13;
            ToolTip1.SetToolTip(this.txtLogger, "Logger Database name i.e. RAU_LOGGER\r\n(If the same as Initial catalog then set as such)");
            this.txtLogger.Visible = false;
            // 
            // lblLogger
            // 
            this.lblLogger.Location = new System.Drawing.Point(144, 120);
            this.lblLogger.Name = "lblLogger";
            this.lblLogger.Size = new System.Drawing.Size(104, 16);
            this.lblLogger.TabIndex = 12;
            this.lblLogger.Text = "logger db name";
            ToolTip1.SetToolTip(this.lblLogger, "Logger Database name i.e. RAU_LOGGER");
            this.lblLogger.Visible = false;
            // 
            // chkUseLogger
            // 
            this.chkUseLogger.Location = new System.Drawing.Point(144, 56);
            this.chkUseLogger.Name = "chkUseLogger";
            this.chkUseLogger.Size = new System.Drawing.Size(112, 21);
            this.chkUseLogger.TabIndex = 5;
            this.chkUseLogger.Text = "Use Logger";
            ToolTip1.SetToolTip(this.chkUseLogger, "Built in Logger, read manual before enabling!");
            this.chkUseLogger.Visible = false;
            // 
            // txtDbPathLogger
            // 
            this.txtDbPathLogger.Enabled = false;
            this.txtDbPathLogger.Location = new System.Drawing.Point(8, 304);
            this.txtDbPathLogger.Name = "txtDbPathLogger";
            this.txtDbPathLogger.Size = new System.Drawing.Size(88, 20);
            this.txtDbPathLogger.TabIndex = 28;
            ToolTip1.SetToolTip(this.txtDbPathLogger, "The path to the spots database");
            this.txtDbPathLogger.Visible = false;
            // 
            // MAXPOOL
            // 
            this.MAXPOOL.Location = new System.Drawing.Point(19, 241);
            this.MAXPOOL.Name = "MAXPOOL";
            this.MAXPOOL.Size = new System.Drawing.Size(104, 20);
            this.MAXPOOL.TabIndex = 56;
            ToolTip1.SetToolTip(this.MAXPOOL, "Max number of pools\r\nUsed for SQL Server,SQLite and MySQL");
            // 
            // MINPOOL
            // 
            this.MINPOOL.Location = new System.Drawing.Point(19, 200);
            this.MINPOOL.Name = "MINPOOL";
            this.MINPOOL.Size = new System.Drawing.Size(104, 20);
            this.MINPOOL.TabIndex = 54;
            ToolTip1.SetToolTip(this.MINPOOL, "Min number of pools\r\nUsed for SQL Server,SQLite and MySQL");
            // 
            // CONN_LIFETIME
            // 
            this.CONN_LIFETIME.Location = new System.Drawing.Point(19, 160);
            this.CONN_LIFETIME.Name = "CONN_LIFETIME";
            this.CONN_LIFETIME.Size = new System.Drawing.Size(104, 20);
            this.CONN_LIFETIME.TabIndex = 52;
            ToolTip1.SetToolTip(this.CONN_LIFETIME, "How long the pool lives for\r\nUsed for SQL Server and MySQL ");
            // 
            // CMD_TIMEOUT
            // 
            this.CMD_TIMEOUT.Location = new System.Drawing.Point(19, 74);
            this.CMD_TIMEOUT.Name = "CMD_TIMEOUT";
            this.CMD_TIMEOUT.Size = new System.Drawing.Size(104, 20);
            this.CMD_TIMEOUT.TabIndex = 48;
            ToolTip1.SetToolTip(this.CMD_TIMEOUT, "timeout for commands\r\nUsed for SQL Server and MySQL");
            // 
            // CONN_RESET
            // 
            this.CONN_RESET.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.CONN_RESET.ForeColor = System.Drawing.Color.Red;
            this.CONN_RESET.Location = new System.Drawing.Point(16, 321);
            this.CONN_RESET.Name = "CONN_RESET";
            this.CONN_RESET.Size = new System.Drawing.Size(136, 21);
            this.CONN_RESET.TabIndex = 59;
            this.CONN_RESET.Text = "Reset Conn?";
            ToolTip1.SetToolTip(this.CONN_RESET, "Used in MySQL");
            // 
            // DB_COMPRESS
            // 
            this.DB_COMPRESS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.DB_COMPRESS.ForeColor = System.Drawing.Color.Red;
            this.DB_COMPRESS.Location = new System.Drawing.Point(16, 294);
            this.DB_COMPRESS.Name = "DB_COMPRESS";
            this.DB_COMPRESS.Size = new System.Drawing.Size(136, 21);
            this.DB_COMPRESS.TabIndex = 58;
            this.DB_COMPRESS.Text = "Compress Data?";
            ToolTip1.SetToolTip(this.DB_COMPRESS, "Used in MySQL");
            // 
            // DB_POOL
            // 
            this.DB_POOL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.DB_POOL.ForeColor = System.Drawing.Color.Red;
            this.DB_POOL.Location = new System.Drawing.Point(16, 267);
            this.DB_POOL.Name = "DB_POOL";
            this.DB_POOL.Size = new System.Drawing.Size(136, 21);
            this.DB_POOL.TabIndex = 57;
            this.DB_POOL.Text = "Use Pools?";
            ToolTip1.SetToolTip(this.DB_POOL, "Used for SQL Server,SQLite and MySQL");
            // 
            // CONN_TIMEOUT
            // 
            this.CONN_TIMEOUT.Location = new System.Drawing.Point(19, 114);
            this.CONN_TIMEOUT.Name = "CONN_TIMEOUT";
            this.CONN_TIMEOUT.Size = new System.Drawing.Size(104, 20);
            this.CONN_TIMEOUT.TabIndex = 50;
            ToolTip1.SetToolTip(this.CONN_TIMEOUT, "How long a connections persists in the pool\r\nUsed for SQL Server and MySQL");
            // 
            // strSynchronous
            // 
            this.strSynchronous.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.strSynchronous.ForeColor = System.Drawing.Color.Red;
            this.strSynchronous.Location = new System.Drawing.Point(16, 348);
            this.strSynchronous.Name = "strSynchronous";
            this.strSynchronous.Size = new System.Drawing.Size(136, 21);
            this.strSynchronous.TabIndex = 61;
            this.strSynchronous.Text = "Synchronous?";
            ToolTip1.SetToolTip(this.strSynchronous, "Used in SQLite\r\nMuch faster (x10!) if turned off but database can become corrupted after a power failure.\r\nIf the data not that important to you then turn this off  (unticked)");
            // 
            // Label13
            // 
            Label13.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            Label13.Location = new System.Drawing.Point(3, 12);
            Label13.Name = "Label13";
            Label13.Size = new System.Drawing.Size(149, 37);
            Label13.TabIndex = 60;
            Label13.Text = "MySQL, SQLite and SQL Server pooling";
            // 
            // Label12
            // 
            Label12.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            Label12.Location = new System.Drawing.Point(16, 225);
            Label12.Name = "Label12";
            Label12.Size = new System.Drawing.Size(128, 16);
            Label12.TabIndex = 55;
            Label12.Text = "Max Pool";
            // 
            // Label11
            // 
            Label11.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            Label11.Location = new System.Drawing.Point(16, 184);
            Label11.Name = "Label11";
            Label11.Size = new System.Drawing.Size(128, 16);
            Label11.TabIndex = 53;
            Label11.Text = "Min Pool";
            // 
            // Label10
            // 
            Label10.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            Label10.Location = new System.Drawing.Point(16, 144);
            Label10.Name = "Label10";
            Label10.Size = new System.Drawing.Size(128, 16);
            Label10.TabIndex = 51;
            Label10.Text = "Connection Life";
            // 
            // Label9
            // 
            Label9.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            Label9.Location = new System.Drawing.Point(16, 98);
            Label9.Name = "Label9";
            Label9.Size = new System.Drawing.Size(128, 16);
            Label9.TabIndex = 49;
            Label9.Text = "Connection Timeout";
            // 
            // Label8
            // 
            Label8.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            Label8.Location = new System.Drawing.Point(16, 58);
            Label8.Name = "Label8";
            Label8.Size = new System.Drawing.Size(128, 16);
            Label8.TabIndex = 47;
            Label8.Text = "Command Timeout";
            // 
            // Label1
            // 
            this.Label1.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.Label1.Location = new System.Drawing.Point(8, 80);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(104, 16);
            this.Label1.TabIndex = 6;
            this.Label1.Text = "Server Name";
            // 
            // lblCatalog
            // 
            this.lblCatalog.Location = new System.Drawing.Point(8, 120);
            this.lblCatalog.Name = "lblCatalog";
            this.lblCatalog.Size = new System.Drawing.Size(104, 16);
            this.lblCatalog.TabIndex = 10;
            this.lblCatalog.Text = "Initial Catalog";
            // 
            // txtSqlUser
            // 
            this.txtSqlUser.Enabled = false;
            this.txtSqlUser.Location = new System.Drawing.Point(8, 222);
            this.txtSqlUser.Name = "txtSqlUser";
            this.txtSqlUser.Size = new System.Drawing.Size(104, 20);
            this.txtSqlUser.TabIndex = 18;
            // 
            // txtSqlPass
            // 
            this.txtSqlPass.AllowDrop = true;
            this.txtSqlPass.Enabled = false;
            this.txtSqlPass.Location = new System.Drawing.Point(144, 222);
            this.txtSqlPass.Name = "txtSqlPass";
            this.txtSqlPass.PasswordChar = '*';
            this.txtSqlPass.Size = new System.Drawing.Size(104, 20);
            this.txtSqlPass.TabIndex = 20;
            // 
            // Label4
            // 
            this.Label4.Location = new System.Drawing.Point(144, 206);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(104, 16);
            this.Label4.TabIndex = 19;
            this.Label4.Text = "Password";
            // 
            // Label3
            // 
            this.Label3.Location = new System.Drawing.Point(8, 206);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(104, 16);
            this.Label3.TabIndex = 17;
            this.Label3.Text = "Username";
            // 
            // txtDriver
            // 
            this.txtDriver.BackColor = System.Drawing.Color.LightGray;
            this.txtDriver.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtDriver.Location = new System.Drawing.Point(8, 16);
            this.txtDriver.MaxLength = 120;
            this.txtDriver.Name = "txtDriver";
            this.txtDriver.Size = new System.Drawing.Size(256, 20);
            this.txtDriver.TabIndex = 1;
            // 
            // txtOptions
            // 
            this.txtOptions.Enabled = false;
            this.txtOptions.Location = new System.Drawing.Point(144, 182);
            this.txtOptions.Name = "txtOptions";
            this.txtOptions.Size = new System.Drawing.Size(104, 20);
            this.txtOptions.TabIndex = 16;
            // 
            // lblOptions
            // 
            this.lblOptions.Location = new System.Drawing.Point(144, 166);
            this.lblOptions.Name = "lblOptions";
            this.lblOptions.Size = new System.Drawing.Size(104, 16);
            this.lblOptions.TabIndex = 15;
            this.lblOptions.Text = "Options";
            // 
            // txtPort
            // 
            this.txtPort.Enabled = false;
            this.txtPort.Location = new System.Drawing.Point(144, 96);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(104, 20);
            this.txtPort.TabIndex = 9;
            // 
            // lblPort
            // 
            this.lblPort.Location = new System.Drawing.Point(144, 80);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(104, 16);
            this.lblPort.TabIndex = 8;
            this.lblPort.Text = "Port Number";
            // 
            // Label5
            // 
            this.Label5.Location = new System.Drawing.Point(8, 246);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(112, 16);
            this.Label5.TabIndex = 21;
            this.Label5.Text = "Call/Loc file path";
            // 
            // cmdDbPathCall
            // 
            this.cmdDbPathCall.Enabled = false;
            this.cmdDbPathCall.Location = new System.Drawing.Point(96, 262);
            this.cmdDbPathCall.Name = "cmdDbPathCall";
            this.cmdDbPathCall.Size = new System.Drawing.Size(24, 20);
            this.cmdDbPathCall.TabIndex = 23;
            this.cmdDbPathCall.Text = "...";
            // 
            // cmdDbPathSpots
            // 
            this.cmdDbPathSpots.Enabled = false;
            this.cmdDbPathSpots.Location = new System.Drawing.Point(232, 262);
            this.cmdDbPathSpots.Name = "cmdDbPathSpots";
            this.cmdDbPathSpots.Size = new System.Drawing.Size(24, 20);
            this.cmdDbPathSpots.TabIndex = 26;
            this.cmdDbPathSpots.Text = "...";
            // 
            // Label6
            // 
            this.Label6.Location = new System.Drawing.Point(144, 246);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(104, 16);
            this.Label6.TabIndex = 24;
            this.Label6.Text = "Spots file path";
            // 
            // dlgOpenCall
            // 
            this.dlgOpenCall.Filter = "Db3 Files|*.db3|Db Files|*.db*|Access Files|*.mdb";
            this.dlgOpenCall.RestoreDirectory = true;
            this.dlgOpenCall.ShowReadOnly = true;
            this.dlgOpenCall.SupportMultiDottedExtensions = true;
            this.dlgOpenCall.Title = "Link to Db file";
            // 
            // dlgOpenSpots
            // 
            this.dlgOpenSpots.Filter = "Db3 Files|*.db3|Db Files|*.db*|Access Files|*.mdb";
            this.dlgOpenSpots.RestoreDirectory = true;
            this.dlgOpenSpots.ShowReadOnly = true;
            this.dlgOpenSpots.SupportMultiDottedExtensions = true;
            this.dlgOpenSpots.Title = "Link to Db file";
            // 
            // lblErrors
            // 
            this.lblErrors.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblErrors.ForeColor = System.Drawing.Color.Red;
            this.lblErrors.Location = new System.Drawing.Point(8, 332);
            this.lblErrors.Name = "lblErrors";
            this.lblErrors.Size = new System.Drawing.Size(248, 64);
            this.lblErrors.TabIndex = 31;
            // 
            // cmdDbPathLogger
            // 
            this.cmdDbPathLogger.Enabled = false;
            this.cmdDbPathLogger.Location = new System.Drawing.Point(96, 304);
            this.cmdDbPathLogger.Name = "cmdDbPathLogger";
            this.cmdDbPathLogger.Size = new System.Drawing.Size(24, 20);
            this.cmdDbPathLogger.TabIndex = 29;
            this.cmdDbPathLogger.Text = "...";
            this.cmdDbPathLogger.Visible = false;
            // 
            // lblLoggerMdb
            // 
            this.lblLoggerMdb.Location = new System.Drawing.Point(8, 288);
            this.lblLoggerMdb.Name = "lblLoggerMdb";
            this.lblLoggerMdb.Size = new System.Drawing.Size(104, 16);
            this.lblLoggerMdb.TabIndex = 27;
            this.lblLoggerMdb.Text = "Log file path";
            this.lblLoggerMdb.Visible = false;
            // 
            // dlgOpenLogger
            // 
            this.dlgOpenLogger.Filter = "Db3 Files|*.db3|Db Files|*.db*|Access Files|*.mdb";
            this.dlgOpenLogger.RestoreDirectory = true;
            this.dlgOpenLogger.ShowReadOnly = true;
            this.dlgOpenLogger.SupportMultiDottedExtensions = true;
            this.dlgOpenLogger.Title = "Link to Db file";
            // 
            // pnlSQL
            // 
            this.pnlSQL.Controls.Add(this.strSynchronous);
            this.pnlSQL.Controls.Add(Label13);
            this.pnlSQL.Controls.Add(this.CONN_RESET);
            this.pnlSQL.Controls.Add(this.DB_COMPRESS);
            this.pnlSQL.Controls.Add(this.DB_POOL);
            this.pnlSQL.Controls.Add(this.MAXPOOL);
            this.pnlSQL.Controls.Add(Label12);
            this.pnlSQL.Controls.Add(this.MINPOOL);
            this.pnlSQL.Controls.Add(Label11);
            this.pnlSQL.Controls.Add(this.CONN_LIFETIME);
            this.pnlSQL.Controls.Add(Label10);
            this.pnlSQL.Controls.Add(this.CONN_TIMEOUT);
            this.pnlSQL.Controls.Add(Label9);
            this.pnlSQL.Controls.Add(this.CMD_TIMEOUT);
            this.pnlSQL.Controls.Add(Label8);
            this.pnlSQL.Enabled = false;
            this.pnlSQL.Location = new System.Drawing.Point(270, 12);
            this.pnlSQL.Name = "pnlSQL";
            this.pnlSQL.Size = new System.Drawing.Size(156, 376);
            this.pnlSQL.TabIndex = 47;
            // 
            // frmDatabaseSettings
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(436, 436);
            this.Controls.Add(this.pnlSQL);
            this.Controls.Add(this.cmdDbPathLogger);
            this.Controls.Add(this.txtDbPathLogger);
            this.Controls.Add(this.lblLoggerMdb);
            this.Controls.Add(this.chkUseLogger);
            this.Controls.Add(this.txtLogger);
            this.Controls.Add(this.lblLogger);
            this.Controls.Add(this.chkSQLite);
            this.Controls.Add(this.lblErrors);
            this.Controls.Add(this.cmdDbPathSpots);
            this.Controls.Add(this.txtDbPathSpots);
            this.Controls.Add(this.Label6);
            this.Controls.Add(this.cmdDbPathCall);
            this.Controls.Add(this.txtDbPathCall);
            this.Controls.Add(this.Label5);
            this.Controls.Add(this.chkReadonly);
            this.Controls.Add(this.txtOptions);
            this.Controls.Add(this.txtPort);
            this.Controls.Add(this.txtDriver);
            this.Controls.Add(this.txtSqlPass);
            this.Controls.Add(this.txtSqlUser);
            this.Controls.Add(this.txtSqlCatalog);
            this.Controls.Add(this.txtSqlName);
            this.Controls.Add(this.lblOptions);
            this.Controls.Add(this.lblPort);
            this.Controls.Add(Label2);
            this.Controls.Add(this.chkMySqlSettings);
            this.Controls.Add(this.chkSSPI);
            this.Controls.Add(cmdUpdate);
            this.Controls.Add(this.chkSqlSettings);
            this.Controls.Add(this.Label4);
            this.Controls.Add(this.Label3);
            this.Controls.Add(this.lblCatalog);
            this.Controls.Add(this.Label1);
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.Name = "frmDatabaseSettings";
            this.Text = "Data Source";
            this.pnlSQL.ResumeLayout(false);
            this.pnlSQL.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
