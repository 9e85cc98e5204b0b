/*
 * Lets the user view and change the program's database connection settings, held in
 * ADO_BASE.GetCon, for SQL Server, MySQL, SQLite or the Jet fallback. Load copies the stored
 * settings into the controls and then ticks the matching checkbox. The event raised by that tick
 * drives Current_Data_settings, which enables or disables the server fields, file-path fields and
 * the pooling panel. The checkbox handlers are attached only in Load, so the loading code and
 * later user clicks share the same enable logic. The UPDATE button reads the controls back and
 * writes them through GetCon. It then sets static flags on ADO_BASE and ADO_MYSQL and starts a
 * background thread that saves the settings and raises the update event.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

namespace Live_MUF
{
    public partial class frmDatabaseSettings : Form
    {
        /// <summary>
        /// Only Load, Activated and FormClosing are subscribed here. The button Click is wired by
        /// InitializeComponent, and every checkbox, browse-button and dialog handler is attached
        /// later by my_form_handlers inside Load.
        /// </summary>
        public frmDatabaseSettings()
        {
            base.Load += this.frmDatabaseSettings_Load;
            base.Activated += this.frmDatabaseSettings_Activated;
            base.FormClosing += this.frmDatabaseSettings_FormClosing;
            this.InitializeComponent();
        }

        private void chkSqlSettings_CheckedChanged(object sender, EventArgs e)
        {
            // Runs for user clicks and also when Checked is set in code, for example by Load or by
            // the other database checkboxes unticking this one.
            this.Current_Data_settings(this.chkSqlSettings, this.chkSqlSettings.Checked);
        }

        /// <summary>
        /// Four exclusive layouts chosen by which checkbox changed and whether it is now ticked.
        /// SQL Server and MySQL get server fields, SQLite gets file paths plus pooling, and
        /// anything else (including any box being unticked) falls to the last branch. That branch
        /// is the file-based layout with the pooling panel disabled.
        /// </summary>
        private void Current_Data_settings(CheckBox chkName, bool chkState)
        {
            try
            {
                // The & is the non-short-circuit operator, so the name comparison and the state
                // are both evaluated. The branch needs the SQL Server box and a ticked state.
                if (chkName.Name == "chkSqlSettings" & chkState)
                {
                    this.pnlSQL.Enabled = true;
                    this.lblCatalog.Text = "Initial Catalog";
                    // If MySQL was ticked, this raises its CheckedChanged, which re-enters this
                    // method with a false state and runs the final branch before the lines below
                    // continue. Setting an already-false box raises nothing.
                    this.chkMySqlSettings.Checked = false;
                    this.txtSqlName.Enabled = true;
                    this.txtSqlCatalog.Enabled = true;
                    this.chkSSPI.Enabled = true;
                    // With SSPI ticked, Windows authentication is used, so user name and password
                    // are greyed out. chkSSPI_Click keeps the same rule when the box is clicked
                    // later.
                    if (!this.chkSSPI.Checked)
                    {
                        this.txtSqlUser.Enabled = true;
                        this.txtSqlPass.Enabled = true;
                    }
                    else
                    {
                        this.txtSqlUser.Enabled = false;
                        this.txtSqlPass.Enabled = false;
                    }
                    // The logger name box appears only when the static ADO_BASE.enablelogger flag
                    // and the Use Logger tick are both true.
                    if (ADO_BASE.enablelogger & this.chkUseLogger.Checked)
                    {
                        this.txtLogger.Visible = true;
                        this.lblLogger.Visible = true;
                    }
                    else
                    {
                        this.txtLogger.Visible = false;
                        this.lblLogger.Visible = false;
                    }
                    this.lblOptions.Enabled = false;
                    this.txtOptions.Enabled = false;
                    this.lblPort.Enabled = true;
                    this.txtPort.Enabled = true;
                    // The default is filled in only when the box is empty or whitespace. A port
                    // loaded from settings as "0" is not empty and stays "0".
                    if (string.IsNullOrEmpty(this.txtPort.Text.Trim()))
                    {
                        this.txtPort.Text = "1433";
                    }
                    // Server databases do not use the file paths, so both path boxes, their browse
                    // buttons and the logger path are locked.
                    this.txtDbPathCall.Enabled = false;
                    this.txtDbPathSpots.Enabled = false;
                    this.cmdDbPathCall.Enabled = false;
                    this.cmdDbPathSpots.Enabled = false;
                    this.txtDbPathLogger.Enabled = false;
                    this.cmdDbPathLogger.Enabled = false;
                }
                else if (chkName.Name == "chkMySqlSettings" & chkState)
                {
                    this.pnlSQL.Enabled = true;
                    // For MySQL the same catalog box is relabelled "Data Source"; the SQL Server
                    // branch sets it back to "Initial Catalog".
                    this.lblCatalog.Text = "Data Source";
                    this.chkSqlSettings.Checked = false;
                    this.txtSqlName.Enabled = true;
                    this.txtSqlCatalog.Enabled = true;
                    // SSPI is not offered for MySQL, so user name and password are always enabled
                    // here whatever chkSSPI holds.
                    this.chkSSPI.Enabled = false;
                    this.txtSqlUser.Enabled = true;
                    this.txtSqlPass.Enabled = true;
                    if (ADO_BASE.enablelogger & this.chkUseLogger.Checked)
                    {
                        this.txtLogger.Visible = true;
                        this.lblLogger.Visible = true;
                    }
                    else
                    {
                        this.txtLogger.Visible = false;
                        this.lblLogger.Visible = false;
                    }
                    this.lblOptions.Enabled = true;
                    this.txtOptions.Enabled = true;
                    this.lblPort.Enabled = true;
                    this.txtPort.Enabled = true;
                    this.txtDbPathCall.Enabled = false;
                    this.txtDbPathSpots.Enabled = false;
                    this.cmdDbPathCall.Enabled = false;
                    this.cmdDbPathSpots.Enabled = false;
                    this.txtDbPathLogger.Enabled = false;
                    this.cmdDbPathLogger.Enabled = false;
                    // Port and options get defaults only when blank, so values loaded from
                    // settings survive a re-tick. chkMySqlSettings_Click overwrites them
                    // unconditionally instead.
                    if (string.IsNullOrEmpty(this.txtPort.Text.Trim()))
                    {
                        this.txtPort.Text = "3306";
                    }
                    if (string.IsNullOrEmpty(this.txtOptions.Text.Trim()))
                    {
                        this.txtOptions.Text = "16834";
                    }
                }
                else if (chkName.Name == "chkSQLite" & chkState)
                {
                    // SQLite keeps the pooling panel enabled but uses file paths, so every server
                    // field, SSPI, options and port are disabled.
                    this.pnlSQL.Enabled = true;
                    this.txtSqlName.Enabled = false;
                    this.txtSqlCatalog.Enabled = false;
                    this.txtSqlUser.Enabled = false;
                    this.txtSqlPass.Enabled = false;
                    this.txtLogger.Visible = false;
                    this.lblLogger.Visible = false;
                    this.chkSSPI.Enabled = false;
                    this.lblOptions.Enabled = false;
                    this.txtOptions.Enabled = false;
                    this.lblPort.Enabled = false;
                    this.txtPort.Enabled = false;
                    this.txtDbPathCall.Enabled = true;
                    this.txtDbPathSpots.Enabled = true;
                    this.cmdDbPathCall.Enabled = true;
                    this.cmdDbPathSpots.Enabled = true;
                    // The logger path and its browse button unlock only when the logger feature is
                    // on and ticked.
                    if (ADO_BASE.enablelogger & this.chkUseLogger.Checked)
                    {
                        this.txtDbPathLogger.Enabled = true;
                        this.cmdDbPathLogger.Enabled = true;
                    }
                    else
                    {
                        this.txtDbPathLogger.Enabled = false;
                        this.cmdDbPathLogger.Enabled = false;
                    }
                }
                else
                {
                    // Reached for the Jet layout and whenever any database box is unticked. The
                    // pooling panel is disabled and the call and spots paths are enabled.
                    this.pnlSQL.Enabled = false;
                    this.txtSqlName.Enabled = false;
                    this.txtSqlCatalog.Enabled = false;
                    this.txtSqlUser.Enabled = false;
                    this.txtSqlPass.Enabled = false;
                    this.txtLogger.Visible = false;
                    this.lblLogger.Visible = false;
                    this.chkSSPI.Enabled = false;
                    this.lblOptions.Enabled = false;
                    this.txtOptions.Enabled = false;
                    this.lblPort.Enabled = false;
                    this.txtPort.Enabled = false;
                    this.txtDbPathCall.Enabled = true;
                    this.txtDbPathSpots.Enabled = true;
                    this.cmdDbPathCall.Enabled = true;
                    this.cmdDbPathSpots.Enabled = true;
                    if (ADO_BASE.enablelogger & this.chkUseLogger.Checked)
                    {
                        this.txtDbPathLogger.Enabled = true;
                        this.cmdDbPathLogger.Enabled = true;
                    }
                    else
                    {
                        this.txtDbPathLogger.Enabled = false;
                        this.cmdDbPathLogger.Enabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                var objErr = new ERROR_THINGS();
                // Failures are logged through ERROR_THINGS with the full exception text and are
                // not shown to the user.
                objErr.ERR_HND("Current_Data_settings(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Validates, fills blanks, copies every control into the settings object and picks the
        /// database type code. It then writes the settings back through GetCon and starts the save
        /// thread. Any exception after the validation block skips the write-back and the save and
        /// retitles the form.
        /// </summary>
        private void cmdUpdate_Click(object sender, EventArgs e)
        {
            var objSettings = ADO_BASE.GetCon;
            try
            {
                // Applies only to SQL Server or MySQL. For example, MySQL ticked with an empty
                // catalog box shows the message and returns before anything is changed. SQLite and
                // Jet need no server fields.
                if ((this.chkSqlSettings.Checked | this.chkMySqlSettings.Checked) & (string.IsNullOrEmpty(this.txtSqlName.Text.Trim()) | string.IsNullOrEmpty(this.txtSqlCatalog.Text.Trim()) | string.IsNullOrEmpty(this.txtPort.Text.Trim())))
                {
                    MessageBox.Show("Incomplete data, you need dbname/server/port etc", "Incomplete database settings", MessageBoxButtons.OK);
                    return;
                }
            }
            catch
            {
            }

            try
            {
                if (string.IsNullOrEmpty(this.txtPort.Text.Trim()))
                {
                    // Convert.ToInt32 throws on an empty string, so a blank port becomes "0" here.
                    // Otherwise the conversion below would fail and nothing would be saved.
                    this.txtPort.Text = "0";
                }
            }
            catch
            {
            }

            try
            {
                if (string.IsNullOrEmpty(this.txtOptions.Text.Trim()))
                {
                    // Same as the port: a blank options box becomes "0" so its integer conversion
                    // succeeds.
                    this.txtOptions.Text = "0";
                }
            }
            catch
            {
            }

            try
            {
                this.Cursor = Cursors.WaitCursor;
                objSettings.strSqlServerName = this.txtSqlName.Text;
                objSettings.strSqlServerDb = this.txtSqlCatalog.Text;
                objSettings.strSqlUserName = this.txtSqlUser.Text;
                objSettings.strSqlPassword = this.txtSqlPass.Text;
                objSettings.blnSSPI = this.chkSSPI.Checked;
                objSettings.strDrivername = this.txtDriver.Text.Trim();
                // A non-numeric port such as "14a3" throws FormatException here and jumps to the
                // catch block, so GetCon is not reassigned and the save thread does not start.
                objSettings.intSqlPortNo = Convert.ToInt32(this.txtPort.Text);
                objSettings.intSqlOptions = Convert.ToInt32(this.txtOptions.Text);
                objSettings.strSqlLoggerName = this.txtLogger.Text.Trim();
                objSettings.boolUseLogger = this.chkUseLogger.Checked;
                // An empty logger name falls back to the catalog name. For example, catalog
                // "LIVE_MUF" gives logger name "LIVE_MUF", which is also written into the box.
                if (string.IsNullOrEmpty(this.txtLogger.Text.Trim()))
                {
                    objSettings.strSqlLoggerName = objSettings.strSqlServerDb;
                    this.txtLogger.Text = objSettings.strSqlLoggerName;
                }
                // The five pooling boxes are not blank-filled like port and options, so an empty
                // or non-numeric entry in any of them aborts the update via the catch.
                objSettings.CMD_TIMEOUT = Convert.ToInt32(this.CMD_TIMEOUT.Text);
                objSettings.CONN_TIMEOUT = Convert.ToInt32(this.CONN_TIMEOUT.Text);
                objSettings.CONN_LIFETIME = Convert.ToInt32(this.CONN_LIFETIME.Text);
                objSettings.MINPOOL = Convert.ToInt32(this.MINPOOL.Text);
                objSettings.MAXPOOL = Convert.ToInt32(this.MAXPOOL.Text);
                objSettings.DB_POOL = this.DB_POOL.Checked;
                objSettings.DB_COMPRESS = this.DB_COMPRESS.Checked;
                objSettings.CONN_RESET = this.CONN_RESET.Checked;
                // The SQLite synchronous setting is stored as the string "on" or "off", not as a
                // bool. Load compares against "on" to restore the tick.
                if (this.strSynchronous.Checked)
                {
                    objSettings.strSynchronous = "on";
                }
                else
                {
                    objSettings.strSynchronous = "off";
                }

                // Type codes: "s" SQL Server, "m" MySQL, "q" SQLite, and "a" for the fallback. The
                // checks run in this order, so if more than one box were ticked, SQL Server would
                // win.
                if (this.chkSqlSettings.Checked)
                {
                    objSettings.strDatabaseType = "s";
                    // The driver name is only defaulted when the box is blank, so a driver typed
                    // by the user is kept.
                    if (string.IsNullOrEmpty(this.txtDriver.Text.Trim()))
                    {
                        objSettings.strDrivername = "sqloledb";
                        this.txtDriver.Text = "sqloledb";
                    }
                }
                else if (this.chkMySqlSettings.Checked)
                {
                    objSettings.strDatabaseType = "m";
                    if (string.IsNullOrEmpty(this.txtDriver.Text.Trim()))
                    {
                        objSettings.strDrivername = "Not needed, .net driver used";
                        this.txtDriver.Text = "Not needed, .net driver used";
                    }
                }
                else if (this.chkSQLite.Checked)
                {
                    objSettings.strDatabaseType = "q";
                    if (string.IsNullOrEmpty(this.txtDriver.Text.Trim()))
                    {
                        objSettings.strDrivername = "Not needed, .net driver used";
                        this.txtDriver.Text = "Not needed, .net driver used";
                    }

                    // A path is kept only if the file exists. Otherwise it is replaced by the base
                    // MUF path plus the default file name, so a blank or mistyped box silently
                    // becomes, for example, base path + "call_loc.db3".
                    if (File.Exists(this.txtDbPathCall.Text.Trim()))
                    {
                        objSettings.strDbPathCall = this.txtDbPathCall.Text.Trim();
                    }
                    else
                    {
                        objSettings.strDbPathCall = FILE_THINGS.clsFILE_PATHS.strBaseMufPath + "call_loc.db3";
                    }

                    if (File.Exists(this.txtDbPathSpots.Text.Trim()))
                    {
                        objSettings.strDbPathSpots = this.txtDbPathSpots.Text.Trim();
                    }
                    else
                    {
                        objSettings.strDbPathSpots = FILE_THINGS.clsFILE_PATHS.strBaseMufPath + "spots.db3";
                    }

                    // The logger path follows the same exists-or-default rule even when the logger
                    // is not in use.
                    if (File.Exists(this.txtDbPathLogger.Text.Trim()))
                    {
                        objSettings.strDbPathLogger = this.txtDbPathLogger.Text.Trim();
                    }
                    else
                    {
                        objSettings.strDbPathLogger = FILE_THINGS.clsFILE_PATHS.strBaseMufPath + "logger.db3";
                    }
                }
                else
                {
                    // The fallback uses the Jet driver name and the .mdb defaults below, with the
                    // same exists-or-default rule as SQLite.
                    objSettings.strDatabaseType = "a";
                    if (string.IsNullOrEmpty(this.txtDriver.Text.Trim()))
                    {
                        objSettings.strDrivername = "Microsoft.Jet.Oledb.4.0";
                        this.txtDriver.Text = "Microsoft.Jet.Oledb.4.0";
                    }

                    if (File.Exists(this.txtDbPathCall.Text.Trim()))
                    {
                        objSettings.strDbPathCall = this.txtDbPathCall.Text.Trim();
                    }
                    else
                    {
                        objSettings.strDbPathCall = FILE_THINGS.clsFILE_PATHS.strBaseMufPath + "call_loc.mdb";
                    }

                    if (File.Exists(this.txtDbPathSpots.Text.Trim()))
                    {
                        objSettings.strDbPathSpots = this.txtDbPathSpots.Text.Trim();
                    }
                    else
                    {
                        objSettings.strDbPathSpots = FILE_THINGS.clsFILE_PATHS.strBaseMufPath + "spots.mdb";
                    }

                    if (File.Exists(this.txtDbPathLogger.Text.Trim()))
                    {
                        objSettings.strDbPathLogger = this.txtDbPathLogger.Text.Trim();
                    }
                    else
                    {
                        objSettings.strDbPathLogger = FILE_THINGS.clsFILE_PATHS.strBaseMufPath + "logger.mdb";
                    }
                }
                try
                {
                    // The checkbox is inverted: ticking Read only stores boolReadWrite = false.
                    if (!this.chkReadonly.Checked)
                    {
                        objSettings.boolReadWrite = true;
                    }
                    else
                    {
                        objSettings.boolReadWrite = false;
                    }
                }
                catch
                {
                }

                // The static logger flag is turned off only for the "a" type. Load and
                // chkUseLogger_CheckedChanged read this flag to show or hide the logger controls.
                if (objSettings.strDatabaseType == "a")
                {
                    ADO_BASE.enablelogger = false;
                }
                else
                {
                    ADO_BASE.enablelogger = true;
                }

                // Commits the edited settings through GetCon. This happens before the save thread
                // starts, so that thread reads the new type code.
                ADO_BASE.GetCon = objSettings;
                // Set on every update, whatever database type was chosen.
                ADO_MYSQL.blnResetConn = true; // for mysql database
                // The title shows the UTC time from DATE_TO_STR with any '.' turned into ':'. For
                // example, "14.05" becomes "Settings updated (14:05z)".
                this.Text = "Settings updated (" + STRING_THINGS.DATE_TO_STR(DateTime.UtcNow, "HH:mm").Replace(".", ":") + "z)";
                this.Cursor = Cursors.Default;
                // Saving happens on another thread after the cursor is restored, so the form
                // returns to normal before the save finishes.
                this.LOCAL_SAVER_STARTER();
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                var objERR = new ERROR_THINGS();
                objERR.ERR_HND_MSG(ex.ToString(), "frmDatabaseSettings.cmdUpdate_Click(" + ex.ToString() + ")");
                this.Text = "Errors... Check error log";
            }
        }

        /// <summary>
        /// Runs LOCAL_SAVER_THREAD on a new thread whose priority comes from
        /// APP_THINGS.GetPriority. As a background thread it does not keep the process alive at
        /// exit.
        /// </summary>
        private void LOCAL_SAVER_STARTER()
        {
            try
            {
                var thrLocalSaver = new Thread(this.LOCAL_SAVER_THREAD)
                {
                    Priority = APP_THINGS.GetPriority("APP", ThreadPriority.Normal, true),
                    IsBackground = true
                };
                thrLocalSaver.Start();
            }
            catch (Exception ex)
            {
                var objErr = new ERROR_THINGS();
                objErr.ERR_HND("frmDatabaseSettings.LOCAL_SAVER_STARTER(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Runs off the UI thread. It saves the settings, raises the logger/database settings event
        /// and, for SQLite, sets ADO_SQLite.bDBSETTINGS. Errors are only logged.
        /// </summary>
        private void LOCAL_SAVER_THREAD()
        {
            try
            {
                // need to save new settings
                var objSave = new CLOSE_APP();
                objSave.SETTINGS_SAVER(false, true);
                publish_data.Raise_LOGGER_DB_SETTINGS_UPDATED(true);
                // Reads the type from GetCon, which cmdUpdate_Click assigned before starting this
                // thread.
                if (ADO_BASE.GetCon.strDatabaseType == "q")
                {
                    ADO_SQLite.bDBSETTINGS = true;
                }
            }
            catch (Exception ex)
            {
                var objErr = new ERROR_THINGS();
                objErr.ERR_HND("frmDatabaseSettings.LOCAL_SAVER_THREAD(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Tracks this form in the tabbed-form list, keyed by the window handle as a string. Load
        /// adds it, Activated focuses it and FormClosing removes it.
        /// </summary>
        private FORM_THINGS clsFORM_THINGS = new FORM_THINGS();

        private void frmDatabaseSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // The same handle key used in Load removes the tab entry. Any failure is ignored
                // so closing always proceeds.
                this.clsFORM_THINGS.REMOVE_TABBED_FORM(this.Handle.ToString());
            }
            catch
            {
            }
        }

        private void frmDatabaseSettings_Activated(object sender, EventArgs e)
        {
            try
            {
                // Brings this form's tab to the front whenever the window is activated. Errors are
                // ignored.
                this.clsFORM_THINGS.FOCUS_TABBED_FORM(this.Handle.ToString());
            }
            catch
            {
            }
        }

        /// <summary>
        /// Attaches every checkbox, browse-button and dialog handler. It is called once from Load,
        /// before the stored settings are copied in, so those assignments raise these events.
        /// </summary>
        private void my_form_handlers()
        {
            this.chkSqlSettings.CheckedChanged += this.chkSqlSettings_CheckedChanged;
            this.chkSSPI.Click += this.chkSSPI_Click;
            this.chkMySqlSettings.CheckedChanged += this.chkMySqlSettings_CheckedChanged;
            // For a user click, CheckedChanged runs first and then Click. Setting Checked in code
            // raises only CheckedChanged, so the Click defaults apply only to real clicks.
            this.chkMySqlSettings.Click += this.chkMySqlSettings_Click;
            this.chkSqlSettings.Click += this.chkSqlSettings_Click;
            this.cmdDbPathCall.Click += this.cmdDbPathCall_Click;
            this.cmdDbPathSpots.Click += this.cmdDbPathSpots_Click;
            this.cmdDbPathLogger.Click += this.cmdDbPathLogger_Click;
            this.dlgOpenCall.FileOk += this.dlgOpenCall_FileOk;
            this.dlgOpenSpots.FileOk += this.dlgOpenSpots_FileOk;
            this.dlgOpenLogger.FileOk += this.dlgOpenLogger_FileOk;
            this.chkSQLite.CheckedChanged += this.chkSQLite_CheckedChanged;
            this.chkUseLogger.CheckedChanged += this.chkUseLogger_CheckedChanged;
        }

        /// <summary>
        /// Handlers are attached first, then plain values are copied in, then one database checkbox
        /// is ticked so its event lays out the controls. Finally the read-only and logger
        /// visibility are set.
        /// </summary>
        private void frmDatabaseSettings_Load(object sender, EventArgs e)
        {
            try
            {
                this.my_form_handlers();
                try
                {
                    // Registers the form under its handle string with the tab caption "Db
                    // Settings". A failure here is ignored and loading continues.
                    this.clsFORM_THINGS.ADD_TABBED_FORM(this.Handle.ToString(), "Db Settings");
                }
                catch
                {
                }

                this.Left = 0;
                this.Top = 0;
                string unixSep;
                string winSep;
                // "\\" is one backslash. On Windows, forward slashes in stored paths become
                // backslashes, for example "C:/muf/spots.mdb" becomes "C:\muf\spots.mdb". On
                // mono_linux, backslashes become forward slashes.
                unixSep = "\\";
                // The null is always replaced in one of the two branches below, before Replace
                // uses it.
                winSep = null;
                if (USER_THINGS.GetUserDetail.mono_linux)
                {
                    unixSep = "/";
                    winSep = @"\";
                }
                else
                {
                    winSep = "/";
                }

                this.txtSqlName.Text = ADO_BASE.GetCon.strSqlServerName;
                this.txtSqlCatalog.Text = ADO_BASE.GetCon.strSqlServerDb;
                this.txtSqlUser.Text = ADO_BASE.GetCon.strSqlUserName;
                this.txtSqlPass.Text = ADO_BASE.GetCon.strSqlPassword;
                this.chkSSPI.Checked = ADO_BASE.GetCon.blnSSPI;
                this.txtDriver.Text = ADO_BASE.GetCon.strDrivername;
                // Integer settings are shown with ToString, so a stored port of 0 appears as "0"
                // rather than blank, and the defaulting in Current_Data_settings will not touch
                // it.
                this.txtPort.Text = ADO_BASE.GetCon.intSqlPortNo.ToString();
                this.txtOptions.Text = ADO_BASE.GetCon.intSqlOptions.ToString();
                this.txtDbPathCall.Text = ADO_BASE.GetCon.strDbPathCall.Replace(winSep, unixSep);
                this.txtDbPathSpots.Text = ADO_BASE.GetCon.strDbPathSpots.Replace(winSep, unixSep);
                this.txtDbPathLogger.Text = ADO_BASE.GetCon.strDbPathLogger.Replace(winSep, unixSep);
                this.txtLogger.Text = ADO_BASE.GetCon.strSqlLoggerName;
                // If the stored value is true, this raises chkUseLogger_CheckedChanged before any
                // database box is ticked.
                this.chkUseLogger.Checked = ADO_BASE.GetCon.boolUseLogger;
                this.CMD_TIMEOUT.Text = ADO_BASE.GetCon.CMD_TIMEOUT.ToString();
                this.CONN_TIMEOUT.Text = ADO_BASE.GetCon.CONN_TIMEOUT.ToString();
                this.CONN_LIFETIME.Text = ADO_BASE.GetCon.CONN_LIFETIME.ToString();
                this.MINPOOL.Text = ADO_BASE.GetCon.MINPOOL.ToString();
                this.MAXPOOL.Text = ADO_BASE.GetCon.MAXPOOL.ToString();
                this.DB_POOL.Checked = ADO_BASE.GetCon.DB_POOL;
                this.DB_COMPRESS.Checked = ADO_BASE.GetCon.DB_COMPRESS;
                this.CONN_RESET.Checked = ADO_BASE.GetCon.CONN_RESET;
                // Any value other than exactly "on", including "off" or empty, leaves the
                // Synchronous box unticked.
                if (ADO_BASE.GetCon.strSynchronous == "on")
                {
                    this.strSynchronous.Checked = true;
                }
                else
                {
                    this.strSynchronous.Checked = false;
                }

                if (ADO_BASE.GetCon.strDatabaseType == "s")
                {
                    this.pnlSQL.Enabled = true;
                    // Ticking raises chkSqlSettings_CheckedChanged, so the SQL Server branch of
                    // Current_Data_settings enables the server fields. Click is not raised, so
                    // driver and port are not overwritten.
                    this.chkSqlSettings.Checked = true;
                    if (ADO_BASE.enablelogger & this.chkUseLogger.Checked)
                    {
                        this.txtLogger.Visible = true;
                        this.lblLogger.Visible = true;
                    }
                    else
                    {
                        this.txtLogger.Visible = false;
                        this.lblLogger.Visible = false;
                    }
                }
                else if (ADO_BASE.GetCon.strDatabaseType == "m")
                {
                    // The MySQL driver box always shows the fixed text on load, replacing any
                    // stored driver name.
                    this.txtDriver.Text = "Not needed, .net driver used";
                    this.pnlSQL.Enabled = true;
                    this.chkMySqlSettings.Checked = true;
                    if (ADO_BASE.enablelogger & this.chkUseLogger.Checked)
                    {
                        this.txtLogger.Visible = true;
                        this.lblLogger.Visible = true;
                    }
                    else
                    {
                        this.txtLogger.Visible = false;
                        this.lblLogger.Visible = false;
                    }
                }
                else if (ADO_BASE.GetCon.strDatabaseType == "q")
                {
                    this.txtDriver.Text = "Not needed, .net driver used";
                    this.pnlSQL.Enabled = true;
                    // Ticking MySQL first runs the MySQL layout. Ticking SQLite then unticks
                    // MySQL, which runs the final branch, and then applies the SQLite layout, so
                    // the SQLite layout is what remains.
                    this.chkMySqlSettings.Checked = true;
                    this.chkSQLite.Checked = true;
                    this.chkMySqlSettings.Checked = false;
                    this.chkSSPI.Enabled = false;
                    this.txtDbPathCall.Enabled = true;
                    this.txtDbPathSpots.Enabled = true;
                    this.cmdDbPathCall.Enabled = true;
                    this.cmdDbPathSpots.Enabled = true;
                }
                else
                {
                    // If both boxes are already unticked, no CheckedChanged is raised, so the path
                    // fields and browse buttons are enabled explicitly here.
                    this.chkSqlSettings.Checked = false;
                    this.chkMySqlSettings.Checked = false;
                    this.chkSSPI.Enabled = false;
                    this.txtDbPathCall.Enabled = true;
                    this.txtDbPathSpots.Enabled = true;
                    this.cmdDbPathCall.Enabled = true;
                    this.cmdDbPathSpots.Enabled = true;
                }

                try
                {
                    if (!ADO_BASE.GetCon.boolReadWrite)
                    {
                        // Inverse of cmdUpdate_Click: a stored boolReadWrite of false shows as
                        // Read only ticked.
                        this.chkReadonly.Checked = true;
                    }
                    else
                    {
                        this.chkReadonly.Checked = false;
                    }
                }
                catch
                {
                }

                // The logger checkbox, path label, path box and browse button start hidden in the
                // designer. They are revealed only when the static logger flag is on; nothing here
                // hides them again.
                if (ADO_BASE.enablelogger)
                {
                    this.chkUseLogger.Visible = true;
                    this.lblLoggerMdb.Visible = true;
                    this.txtDbPathLogger.Visible = true;
                    this.cmdDbPathLogger.Visible = true;
                }
            }
            catch (Exception ex)
            {
                var objERR = new ERROR_THINGS();
                objERR.ERR_HND("frmDatabaseSettings_Load(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// By the time Click fires the tick has already toggled, so an unticked SSPI box enables
        /// user name and password and a ticked one disables them.
        /// </summary>
        private void chkSSPI_Click(object sender, EventArgs e)
        {
            try
            {
                if (!this.chkSSPI.Checked)
                {
                    this.txtSqlUser.Enabled = true;
                    this.txtSqlPass.Enabled = true;
                }
                else
                {
                    this.txtSqlUser.Enabled = false;
                    this.txtSqlPass.Enabled = false;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Any exception from the layout method is swallowed here as well as logged inside it.
        /// </summary>
        private void chkMySqlSettings_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.Current_Data_settings(this.chkMySqlSettings, this.chkMySqlSettings.Checked);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs after CheckedChanged on a user click. When ticked it unticks the other two database
        /// boxes and overwrites driver, port and options with the MySQL values even if they are
        /// filled, then reapplies the MySQL layout. When unticked it restores the Jet driver name
        /// and hides the logger name.
        /// </summary>
        private void chkMySqlSettings_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.chkMySqlSettings.Checked)
                {
                    this.chkSqlSettings.Checked = false;
                    this.chkSQLite.Checked = false;
                    this.txtDriver.Text = "Not needed, .net driver used";
                    this.txtPort.Text = "3306";
                    this.txtOptions.Text = "16834";
                    this.Current_Data_settings(this.chkMySqlSettings, true);
                }
                else
                {
                    this.txtDriver.Text = "Microsoft.Jet.Oledb.4.0";
                    this.txtLogger.Visible = false;
                    this.lblLogger.Visible = false;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same pattern as the MySQL click handler for SQL Server. Ticking always forces "sqloledb"
        /// and port 1433. Unticking restores the Jet driver text and hides the logger name box.
        /// </summary>
        private void chkSqlSettings_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.chkSqlSettings.Checked)
                {
                    this.chkMySqlSettings.Checked = false;
                    this.chkSQLite.Checked = false;
                    this.txtDriver.Text = "sqloledb";
                    this.txtPort.Text = "1433";
                    this.Current_Data_settings(this.chkSqlSettings, true);
                }
                else
                {
                    this.txtDriver.Text = "Microsoft.Jet.Oledb.4.0";
                    this.txtLogger.Visible = false;
                    this.lblLogger.Visible = false;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets the file filter from the SQLite tick and seeds the dialog with the current path's
        /// directory and file name. The chosen file is copied into the text box only by
        /// dlgOpenCall_FileOk.
        /// </summary>
        private void cmdDbPathCall_Click(object sender, EventArgs e)
        {
            try
            {
                string unixSep = "\\";
                if (USER_THINGS.GetUserDetail.mono_linux)
                {
                    unixSep = "/";
                }

                if (this.chkSQLite.Checked)
                {
                    this.dlgOpenCall.DefaultExt = "db3";
                    this.dlgOpenCall.Filter = "Db3 Files|*.db3|Db Files|*.db*";
                }
                else
                {
                    this.dlgOpenCall.DefaultExt = "mdb";
                    this.dlgOpenCall.Filter = "Access Files|*.mdb";
                }

                try
                {
                    // Splitting "C:\data\call_loc.mdb" gives FileName "call_loc.mdb" and
                    // InitialDirectory "C:\data\". The first InitialDirectory value is replaced
                    // two lines down. With no separator, LastIndexOf gives -1, so FileName is the
                    // whole text and the directory is empty.
                    this.dlgOpenCall.InitialDirectory = this.txtDbPathCall.Text.Substring(0, this.txtDbPathCall.Text.IndexOf(unixSep) + 1);
                    this.dlgOpenCall.FileName = this.txtDbPathCall.Text.Substring(this.txtDbPathCall.Text.LastIndexOf(unixSep) + 1);
                    this.dlgOpenCall.InitialDirectory = this.txtDbPathCall.Text.Substring(0, this.txtDbPathCall.Text.LastIndexOf(unixSep) + 1);
                }
                catch
                {
                }

                // The result of ShowDialog is ignored. A chosen path arrives through the FileOk
                // event instead.
                this.dlgOpenCall.ShowDialog();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same flow as the call-path browser, using the spots dialog and text box.
        /// </summary>
        private void cmdDbPathSpots_Click(object sender, EventArgs e)
        {
            try
            {
                string unixSep = "\\";
                if (USER_THINGS.GetUserDetail.mono_linux)
                {
                    unixSep = "/";
                }

                if (this.chkSQLite.Checked)
                {
                    this.dlgOpenSpots.DefaultExt = "db3";
                    this.dlgOpenSpots.Filter = "Db3 Files|*.db3|Db Files|*.db*";
                }
                else
                {
                    this.dlgOpenSpots.DefaultExt = "mdb";
                    this.dlgOpenSpots.Filter = "Access Files|*.mdb";
                }

                try
                {
                    // The InitialDirectory set here is replaced by the assignment two lines down,
                    // which takes the text up to and including the last separator.
                    this.dlgOpenSpots.InitialDirectory = this.txtDbPathSpots.Text.Substring(this.txtDbPathSpots.Text.IndexOf(unixSep) + 1);
                    this.dlgOpenSpots.FileName = this.txtDbPathSpots.Text.Substring(this.txtDbPathSpots.Text.LastIndexOf(unixSep) + 1);
                    this.dlgOpenSpots.InitialDirectory = this.txtDbPathSpots.Text.Substring(0, this.txtDbPathSpots.Text.LastIndexOf(unixSep) + 1);
                }
                catch
                {
                }

                this.dlgOpenSpots.ShowDialog();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same flow again for the logger path. Its button is only enabled when the logger feature
        /// is on and ticked.
        /// </summary>
        private void cmdDbPathLogger_Click(object sender, EventArgs e)
        {
            try
            {
                string unixSep = "\\";
                if (USER_THINGS.GetUserDetail.mono_linux)
                {
                    unixSep = "/";
                }

                if (this.chkSQLite.Checked)
                {
                    this.dlgOpenLogger.DefaultExt = "db3";
                    this.dlgOpenLogger.Filter = "Db3 Files|*.db3|Db Files|*.db*";
                }
                else
                {
                    this.dlgOpenLogger.DefaultExt = "mdb";
                    this.dlgOpenLogger.Filter = "Access Files|*.mdb";
                }

                try
                {
                    this.dlgOpenLogger.InitialDirectory = this.txtDbPathLogger.Text.Substring(0, this.txtDbPathLogger.Text.IndexOf(unixSep) + 1);
                    this.dlgOpenLogger.FileName = this.txtDbPathLogger.Text.Substring(this.txtDbPathLogger.Text.LastIndexOf(unixSep) + 1);
                    this.dlgOpenLogger.InitialDirectory = this.txtDbPathLogger.Text.Substring(0, this.txtDbPathLogger.Text.LastIndexOf(unixSep) + 1);
                }
                catch
                {
                }

                this.dlgOpenLogger.ShowDialog();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Copies the full selected path into the call-path box. cmdUpdate_Click keeps it only if
        /// the file exists.
        /// </summary>
        private void dlgOpenCall_FileOk(object sender, CancelEventArgs e)
        {
            try
            {
                this.txtDbPathCall.Text = this.dlgOpenCall.FileName;
            }
            catch
            {
            }
        }

        private void dlgOpenSpots_FileOk(object sender, CancelEventArgs e)
        {
            try
            {
                this.txtDbPathSpots.Text = this.dlgOpenSpots.FileName;
            }
            catch
            {
            }
        }

        private void dlgOpenLogger_FileOk(object sender, CancelEventArgs e)
        {
            try
            {
                this.txtDbPathLogger.Text = this.dlgOpenLogger.FileName;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Ticking unticks MySQL and SQL Server, each of which re-enters Current_Data_settings with
        /// a false state, and only then applies the SQLite layout. Unticking shows the Jet driver
        /// name and disables the pooling panel.
        /// </summary>
        private void chkSQLite_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkSQLite.Checked)
            {
                this.pnlSQL.Enabled = true;
                this.chkMySqlSettings.Checked = false;
                this.chkSqlSettings.Checked = false;
                this.txtDriver.Text = "Not needed, .net driver used";
                this.Current_Data_settings(this.chkSQLite, true);
            }
            else
            {
                this.txtDriver.Text = "Microsoft.Jet.Oledb.4.0";
                this.pnlSQL.Enabled = false;
                this.txtLogger.Visible = false;
                this.lblLogger.Visible = false;
            }
        }

        /// <summary>
        /// Does nothing when the logger feature flag is off. When ticked with a server database it
        /// shows the logger name box; otherwise it enables the logger file path. Unticking hides
        /// and disables both.
        /// </summary>
        private void chkUseLogger_CheckedChanged(object sender, EventArgs e)
        {
            if (ADO_BASE.enablelogger)
            {
                if (this.chkUseLogger.Checked)
                {
                    if (this.chkMySqlSettings.Checked | this.chkSqlSettings.Checked)
                    {
                        this.txtLogger.Visible = true;
                        this.lblLogger.Visible = true;
                    }
                    else
                    {
                        this.txtDbPathLogger.Enabled = true;
                        this.cmdDbPathLogger.Enabled = true;
                    }
                }
                else
                {
                    this.txtLogger.Visible = false;
                    this.lblLogger.Visible = false;
                    this.txtDbPathLogger.Enabled = false;
                    this.cmdDbPathLogger.Enabled = false;
                }
            }
        }
    }
}
