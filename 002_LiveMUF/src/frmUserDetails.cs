/*
 * Loads the shared user settings record into this form's boxes, lets the user edit them, and
 * writes them back on UPDATE. Load registers the form as a tab keyed by its window handle string,
 * and Activated and FormClosing use that same key. cmdUpdate_Click checks the callsign, copies
 * every field into the record and fills blank lookup paths with defaults. Only if the locator
 * passes the syntax check does it store the record, save settings and start a background thread
 * that posts the callsign and locator to the database and the web.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;

namespace Live_MUF
{
	public class frmUserDetails : System.Windows.Forms.Form
	{
        private clsLiveMufCalcs clsMUF_CALCS = new clsLiveMufCalcs();
        private CALL_LOCS clsCALL_LOCS = new CALL_LOCS();
        private ADO_SQL_STRING clsADO_SQL_STRING = new ADO_SQL_STRING();
        FORM_THINGS clsFORM_THINGS = new FORM_THINGS();

        /// <summary>
        /// Keeps the Linux/Mono flag as it was loaded, before the user edits the check box.
        /// </summary>
        private bool LinChk;

		/// <summary>
		/// Removes this form's tab entry using the same handle key that Load added; any error is
		/// swallowed so closing goes ahead.
		/// </summary>
		private void frmUserDetails_FormClosing(System.Object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			try
			{
                clsFORM_THINGS.REMOVE_TABBED_FORM(Handle.ToString());
			}
			catch
			{
			}
        }

		/// <summary>
		/// Brings the matching tab into focus each time the form is activated, keyed by the handle
		/// string.
		/// </summary>
		private void frmUserDetails_Activated(System.Object sender, System.EventArgs e)
		{
			try
			{
                clsFORM_THINGS.FOCUS_TABBED_FORM(Handle.ToString());
			}
			catch
			{
			}
        }

        private void my_form_handlers()
        {
        }

        private void frmUserDetails_Load(System.Object sender, System.EventArgs e)
		{
            try
            {
                my_form_handlers();

                // The handle string is the key that Activated and FormClosing later look up.
                clsFORM_THINGS.ADD_TABBED_FORM(Handle.ToString(), "User Detail");

                USER_THINGS.User_Details uD = USER_THINGS.GetUserDetail;

                txtUserCall.Text = uD.strCallsign;
                txtUserQra.Text = uD.strLocator;
                txtTown.Text = uD.strTown;
                txtEmail.Text = uD.strEmail;
                txtWebbrowser.Text = uD.strBrowserPath;
                txtProxyPath.Text = uD.strProxyName;
                txtProxyPort.Text = uD.strProxyPort;
                txtProxyUsername.Text = uD.strProxyUser;
                txtProxyPassword.Text = uD.strProxyPass;
                txtProxyDomain.Text = uD.strProxyDomain;

                chkErrorsToEventLog.Checked = uD.chkErrorsToEventLog;
                txtForumKey.Text = uD.txtForumKey;

                strUpdatesPath.Text = uD.strUpdatesPath;
                strQRZPath.Text = uD.strQRZPath;
                strHAMCALLPath.Text = uD.strHAMCALLPath;
                strMMMPath.Text = uD.strMMMPath;
                strHamQTHPath.Text = uD.strHamQTHPath;
                mono_linux.Checked = uD.mono_linux;
                LinChk = uD.mono_linux;
                strQRZCqPath.Text = uD.strQRZCqPath;
  
                // Places the form at the top-left corner. If anything above throws, the remaining
                // boxes stay blank without any message.
                Top = 0;
                Left = 0;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Holds the most recent updater thread; each successful update replaces it with a new one.
        /// </summary>
        Thread thrSingleCallLocUpdate;

		private void cmdUpdate_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				string strCallTesting = txtUserCall.Text;
				
				//validate callsign
				try
				{
					// The validator returns a string; any result containing "ERROR" is shown to
					// the user and stops the update before any field is written. If validation
					// throws instead, the error is logged and the update carries on.
					strCallTesting = clsCALL_LOCS.VALIDATE_CALLSIGN(strCallTesting, true, CALL_LOCS.BADLOCTYPE.LOGGED_CALL_IGNORED, false);
					if (strCallTesting.IndexOf("ERROR") > - 1)
					{
						System.Windows.Forms.MessageBox.Show(strCallTesting);
						txtUserCall.Focus();
						return ;
					}
				}
				catch (Exception EX)
				{
                    ERROR_THINGS thrd = new ERROR_THINGS();
                    thrd.ERR_HND("frmUserDetails.cmdUpdate_Click_1(" + EX.ToString() + ")");
				}
				USER_THINGS.User_Details uD = USER_THINGS.GetUserDetail;
				try
				{
					uD.strProxyName = txtProxyPath.Text;
					uD.strProxyPort = txtProxyPort.Text;
					uD.strProxyUser = txtProxyUsername.Text;
					uD.strProxyPass = txtProxyPassword.Text;
					uD.strProxyDomain = txtProxyDomain.Text;
					uD.chkErrorsToEventLog = chkErrorsToEventLog.Checked;
					uD.txtForumKey = txtForumKey.Text.Trim();
					uD.strUpdatesPath = strUpdatesPath.Text.Trim();
					uD.strQRZPath = strQRZPath.Text.Trim();
					uD.strHAMCALLPath = strHAMCALLPath.Text.Trim();
					uD.strMMMPath = strMMMPath.Text.Trim();
					uD.strHamQTHPath = strHamQTHPath.Text.Trim();
                    uD.strQRZCqPath = strQRZCqPath.Text.Trim();

                    // Defaults apply only when the trimmed text is empty, so a box holding just
                    // spaces becomes "" and then gets the default; for example, a cleared QRZ box
                    // is saved as the qrz.com address.
                    if (string.IsNullOrEmpty(uD.strUpdatesPath))
						uD.strUpdatesPath =  ("https://" + ERROR_THINGS.NEW_WEB_ADDR + "/");

					if (string.IsNullOrEmpty(uD.strQRZPath))
						uD.strQRZPath = "http://www.qrz.com/db/";
					
					if (string.IsNullOrEmpty(uD.strHAMCALLPath))
						uD.strHAMCALLPath = "http://hamcall.net/cgi-bin/do_hamcallexe?callsign=";
					
					if (string.IsNullOrEmpty(uD.strMMMPath))
						uD.strMMMPath = "http://www.mmmonvhf.de/dbase.php?stichwort=";
					
					if (string.IsNullOrEmpty(uD.strHamQTHPath))
						uD.strHamQTHPath = "http://www.hamqth.com/";

                    if (string.IsNullOrEmpty(uD.strQRZCqPath))
                        uD.strQRZCqPath = "http://qrzcq.com/call/";

                    uD.mono_linux = mono_linux.Checked;
                }
				catch
				{
				}
				try
				{
					// The callsign is taken from the raw box text, trimmed and uppercased, not
					// from the string returned by the validator.
					uD.strCallsign = txtUserCall.Text.Trim().ToUpper();

                    SETTING_PATHS sPaths = new SETTING_PATHS();
                    // Runs after the lookup paths and the Mono flag are set, so those are the
                    // values passed in; the shared file path holder is passed by ref.
                    sPaths.File_IO_WEB_Paths(ref FILE_THINGS.clsFILE_PATHS, uD);
				}
				catch (Exception EX)
				{
                    ERROR_THINGS thrd = new ERROR_THINGS();
                    thrd.ERR_HND("frmUserDetails.mono_linux(" + EX.ToString() + ")");
				}
				try
				{
					// Text longer than 4 characters after trimming is kept, so "a.exe" (5) stays
					// while "x" becomes iexplore.exe; the box is rewritten with the value chosen.
					if (txtWebbrowser.Text.Trim().Length > 4)
						uD.strBrowserPath = txtWebbrowser.Text.Trim();
					else
						uD.strBrowserPath = "iexplore.exe";
					txtWebbrowser.Text = uD.strBrowserPath;
				}
				catch
				{
				}
                                
				try
				{
					uD.strEmail = txtEmail.Text;
				}
				catch
				{
				}
				try
				{
					uD.strTown = txtTown.Text;
				}
				catch
				{
				}

                // A result shorter than 2 characters counts as a bad locator.
                string strLoc = clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(txtUserQra.Text.ToUpper().Trim());
                if (strLoc.Length < 2)
                {
                    System.Windows.Forms.MessageBox.Show(
                            "Incorrect format for a locator (" + 
                            txtUserQra.Text + "), use like IN79JX",
                            "Bad locator format",
                            MessageBoxButtons.OK);

                    // On a bad locator the record gets IN79JX, but it is not stored back, no
                    // settings are saved and no updater thread starts.
                    uD.strLocator = "IN79JX";
                    txtUserQra.Focus();
                }
                else
                {
                    uD.strLocator = strLoc;
                    try
                    {
                        // Only the first successful update after blnFirstTimer is set centres the
                        // map, and only for locators of at least 6 characters.
                        if (uD.blnFirstTimer == true)
                        {
                            uD.blnFirstTimer = false;
                            //sets the map to my own locator with a set zoom and location
                            if (uD.strLocator.Length >= 6)
                                SHARED_MAPPING.SET_CENTRE_LOC(uD.strLocator);
                        }
                    }
                    catch { }

                    // The record is stored back before the settings saver starts, so the saver
                    // works with the edited values.
                    USER_THINGS.GetUserDetail = uD;

                    CLOSE_APP cA = new CLOSE_APP();
                    cA.SETTINGS_SAVER_STARTER();

                    // The title shows the UTC save time with a "z" suffix, for example "Settings
                    // updated (14:05z)".
                    this.Text = "Settings updated (" + STRING_THINGS.DATE_TO_STR(DateTime.UtcNow, "HH:mm") + "z)";
                    txtTown.Text = uD.strTown;
                    // Shows the locator as normalised by the syntax check.
                    txtUserQra.Text = strLoc;

                    // Runs on a background thread whose priority comes from APP_THINGS, so the
                    // form stays responsive while the callsign and locator are posted.
                    thrSingleCallLocUpdate = new Thread(SingleCallLocUpdate);
                    thrSingleCallLocUpdate.Priority = APP_THINGS.GetPriority("APP", System.Threading.ThreadPriority.Normal, true);

                    // make it a background one so we can kill it
                    thrSingleCallLocUpdate.IsBackground = true;

                    //start up the callsign / locator updater thread
                    thrSingleCallLocUpdate.Start();

                }
			}
			catch
			{
			}
        }//cmdUpdate_Click

        /// <summary>
        /// Reads the stored record when the thread runs, not the local copy used in
        /// cmdUpdate_Click, and sends the first 6 locator characters to the database and then to
        /// the web. A locator shorter than 6 characters makes Substring throw, and the catch then
        /// logs the callsign and locator.
        /// </summary>
        private void SingleCallLocUpdate()
        {
            try
            {
                clsCALL_LOCS.Add_update_Callsign_Locator_only_database(USER_THINGS.GetUserDetail.strCallsign, USER_THINGS.GetUserDetail.strLocator.Substring(0, 6),
                    clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow, "-", " ", ":", true), false);

                clsCALL_LOCS.Add_update_Callsign_Locator_only_web(USER_THINGS.GetUserDetail.strCallsign, USER_THINGS.GetUserDetail.strLocator.Substring(0, 6),
                    clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow, "-", " ", ":", true), true);


            }
            catch
            {
                ERROR_THINGS thrd = new ERROR_THINGS();
                thrd.ERR_HND("frmUserDetails.SingleCallLocUpdate(" + USER_THINGS.GetUserDetail.strCallsign + "," + USER_THINGS.GetUserDetail.strLocator + ")");
            }
        }

		private void cmdExit_Click(System.Object sender, System.EventArgs e)
		{
            this.Close();
        }

		/// <summary>
		/// Opens the help topic "new-user"; failures are ignored.
		/// </summary>
		private void lblhelp_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				FORM_LOADERS fL = new  FORM_LOADERS();
				fL.HELP_FORMS("new-user");
			}
			catch
			{
			}
        }

        /// <summary>
        /// Handlers are attached before InitializeComponent, which wires the button and label
        /// clicks itself.
        /// </summary>
        public frmUserDetails ()
		{
            Load += frmUserDetails_Load;
            Activated += frmUserDetails_Activated;
            FormClosing += frmUserDetails_FormClosing;
			InitializeComponent();
		}

		/// <summary>
		/// Restores the same default update address that cmdUpdate_Click uses for a blank box.
		/// </summary>
		private void lblUpDatePath_Click(System.Object sender, System.EventArgs e)
		{
			strUpdatesPath.Text = "https://" + ERROR_THINGS.NEW_WEB_ADDR + "/";
		}

		#region " Windows Form Designer generated code "

		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			// Only an explicit dispose releases the component container, which owns the tooltip
			// created in InitializeComponent.
			if (disposing)
			{
				if (! (components == null))
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  Do not modify it
		//using the code editor.
		internal System.Windows.Forms.TextBox txtUserQra;
		internal System.Windows.Forms.TextBox txtUserCall;
		internal System.Windows.Forms.TextBox txtTown;
		internal System.Windows.Forms.TextBox txtEmail;
		internal System.Windows.Forms.TextBox txtWebbrowser;
		internal System.Windows.Forms.TextBox txtProxyPath;
        internal System.Windows.Forms.TextBox txtProxyUsername;
        internal System.Windows.Forms.TextBox txtProxyPassword;
		internal System.Windows.Forms.TextBox txtProxyPort;
		internal System.Windows.Forms.TextBox txtProxyDomain;
		internal System.Windows.Forms.Label Label7;
		internal System.Windows.Forms.Label Label13;
		internal System.Windows.Forms.Label Label14;
		internal System.Windows.Forms.CheckBox chkErrorsToEventLog;
        internal System.Windows.Forms.TextBox txtForumKey;
		internal System.Windows.Forms.TextBox strUpdatesPath;
		internal System.Windows.Forms.Label Label18;
		internal System.Windows.Forms.TextBox strQRZPath;
		internal System.Windows.Forms.TextBox strHAMCALLPath;
        internal System.Windows.Forms.TextBox strMMMPath;
		internal System.Windows.Forms.TextBox strHamQTHPath;
        /// <summary>
        /// Check box for the Linux/Mono flag; its value is passed on to the path setup in
        /// cmdUpdate_Click.
        /// </summary>
        internal System.Windows.Forms.CheckBox mono_linux;
        internal System.Windows.Forms.TextBox strQRZCqPath;

        /// <summary>
        /// Builds the controls. The buttons and the help and update-path labels are locals whose
        /// Click events are wired here. The callsign and locator boxes force upper case, so the
        /// ToUpper calls in cmdUpdate_Click act as a second step.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUserDetails));
            System.Windows.Forms.Button cmdUpdate;
            System.Windows.Forms.Label Label2;
            System.Windows.Forms.Label Label1;
            System.Windows.Forms.Label Label3;
            System.Windows.Forms.Label Label4;
            System.Windows.Forms.Label Label5;
            System.Windows.Forms.Label Label6;
            System.Windows.Forms.Label lblTxtUserName;
            System.Windows.Forms.Label Label8;
            System.Windows.Forms.Label Label9;
            System.Windows.Forms.Label Label12;
            System.Windows.Forms.Label Label10;
            System.Windows.Forms.Label Label11;
            System.Windows.Forms.Label Label15;
            System.Windows.Forms.Label Label16;
            System.Windows.Forms.Label lblUpDatePath;
            System.Windows.Forms.Label Label19;
            System.Windows.Forms.Label Label20;
            System.Windows.Forms.Label Label21;
            System.Windows.Forms.Label lblhelp;
            System.Windows.Forms.Label Label22;
            System.Windows.Forms.Button cmdExit;
            System.Windows.Forms.ToolTip ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
            System.Windows.Forms.Label Label23;
            this.txtUserQra = new System.Windows.Forms.TextBox();
            this.txtUserCall = new System.Windows.Forms.TextBox();
            this.txtTown = new System.Windows.Forms.TextBox();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.txtWebbrowser = new System.Windows.Forms.TextBox();
            this.txtProxyPath = new System.Windows.Forms.TextBox();
            this.txtProxyUsername = new System.Windows.Forms.TextBox();
            this.txtProxyPassword = new System.Windows.Forms.TextBox();
            this.txtProxyPort = new System.Windows.Forms.TextBox();
            this.txtProxyDomain = new System.Windows.Forms.TextBox();
            this.chkErrorsToEventLog = new System.Windows.Forms.CheckBox();
            this.txtForumKey = new System.Windows.Forms.TextBox();
            this.strUpdatesPath = new System.Windows.Forms.TextBox();
            this.Label7 = new System.Windows.Forms.Label();
            this.Label13 = new System.Windows.Forms.Label();
            this.Label14 = new System.Windows.Forms.Label();
            this.Label18 = new System.Windows.Forms.Label();
            this.strQRZPath = new System.Windows.Forms.TextBox();
            this.strHAMCALLPath = new System.Windows.Forms.TextBox();
            this.strMMMPath = new System.Windows.Forms.TextBox();
            this.strHamQTHPath = new System.Windows.Forms.TextBox();
            this.mono_linux = new System.Windows.Forms.CheckBox();
            this.strQRZCqPath = new System.Windows.Forms.TextBox();
            cmdUpdate = new System.Windows.Forms.Button();
            Label2 = new System.Windows.Forms.Label();
            Label1 = new System.Windows.Forms.Label();
            Label3 = new System.Windows.Forms.Label();
            Label4 = new System.Windows.Forms.Label();
            Label5 = new System.Windows.Forms.Label();
            Label6 = new System.Windows.Forms.Label();
            lblTxtUserName = new System.Windows.Forms.Label();
            Label8 = new System.Windows.Forms.Label();
            Label9 = new System.Windows.Forms.Label();
            Label12 = new System.Windows.Forms.Label();
            Label10 = new System.Windows.Forms.Label();
            Label11 = new System.Windows.Forms.Label();
            Label15 = new System.Windows.Forms.Label();
            Label16 = new System.Windows.Forms.Label();
            lblUpDatePath = new System.Windows.Forms.Label();
            Label19 = new System.Windows.Forms.Label();
            Label20 = new System.Windows.Forms.Label();
            Label21 = new System.Windows.Forms.Label();
            lblhelp = new System.Windows.Forms.Label();
            Label22 = new System.Windows.Forms.Label();
            cmdExit = new System.Windows.Forms.Button();
            Label23 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cmdUpdate
            // 
            cmdUpdate.Location = new System.Drawing.Point(48, 411);
            cmdUpdate.Name = "cmdUpdate";
            cmdUpdate.Size = new System.Drawing.Size(88, 24);
            cmdUpdate.TabIndex = 41;
            cmdUpdate.Text = "&UPDATE";
            ToolTip1.SetToolTip(cmdUpdate, "Update settings, your callsign and locator will be posted to N0CALL central databa" +
        "se to update your call / locator");
            cmdUpdate.Click += new System.EventHandler(this.cmdUpdate_Click);
            // 
            // Label2
            // 
            Label2.Location = new System.Drawing.Point(9, 63);
            Label2.Name = "Label2";
            Label2.Size = new System.Drawing.Size(104, 16);
            Label2.TabIndex = 4;
            Label2.Text = "QRA Locator";
            ToolTip1.SetToolTip(Label2, "Enter your QRA (locator)");
            // 
            // Label1
            // 
            Label1.Location = new System.Drawing.Point(8, 23);
            Label1.Name = "Label1";
            Label1.Size = new System.Drawing.Size(104, 16);
            Label1.TabIndex = 1;
            Label1.Text = "Callsign";
            ToolTip1.SetToolTip(Label1, "Enter your callsign");
            // 
            // Label3
            // 
            Label3.Location = new System.Drawing.Point(8, 103);
            Label3.Name = "Label3";
            Label3.Size = new System.Drawing.Size(104, 16);
            Label3.TabIndex = 8;
            Label3.Text = "Town / City";
            ToolTip1.SetToolTip(Label3, "Enter your town (optional)");
            // 
            // Label4
            // 
            Label4.Location = new System.Drawing.Point(8, 143);
            Label4.Name = "Label4";
            Label4.Size = new System.Drawing.Size(104, 16);
            Label4.TabIndex = 10;
            Label4.Text = "Email Address";
            ToolTip1.SetToolTip(Label4, "Enter your email (optional)");
            // 
            // Label5
            // 
            Label5.Location = new System.Drawing.Point(152, 23);
            Label5.Name = "Label5";
            Label5.Size = new System.Drawing.Size(104, 16);
            Label5.TabIndex = 19;
            Label5.Text = "Web browser path";
            ToolTip1.SetToolTip(Label5, "Enter your web browser path and exe i.e. c:\\opera\\opera.exe, for internet explor" +
        "er just leave as iexplore.exe");
            // 
            // Label6
            // 
            Label6.Location = new System.Drawing.Point(152, 63);
            Label6.Name = "Label6";
            Label6.Size = new System.Drawing.Size(64, 16);
            Label6.TabIndex = 21;
            Label6.Text = "Proxy path";
            ToolTip1.SetToolTip(Label6, "Enter your proxy path if needed");
            // 
            // lblTxtUserName
            // 
            lblTxtUserName.Location = new System.Drawing.Point(152, 143);
            lblTxtUserName.Name = "txtProxyUser";
            lblTxtUserName.Size = new System.Drawing.Size(104, 16);
            lblTxtUserName.TabIndex = 25;
            lblTxtUserName.Text = "Proxy Username";
            ToolTip1.SetToolTip(lblTxtUserName, "Enter your proxy username (domain username normally) if needed");
            // 
            // Label8
            // 
            Label8.Location = new System.Drawing.Point(152, 183);
            Label8.Name = "Label8";
            Label8.Size = new System.Drawing.Size(104, 16);
            Label8.TabIndex = 27;
            Label8.Text = "Proxy Password";
            ToolTip1.SetToolTip(Label8, "Enter your proxy password (domain password normally) if needed");
            // 
            // Label9
            // 
            Label9.Location = new System.Drawing.Point(152, 103);
            Label9.Name = "Label9";
            Label9.Size = new System.Drawing.Size(64, 16);
            Label9.TabIndex = 23;
            Label9.Text = "Proxy Port";
            ToolTip1.SetToolTip(Label9, "Enter your proxy port if needed");
            // 
            // Label12
            // 
            Label12.Location = new System.Drawing.Point(152, 223);
            Label12.Name = "Label12";
            Label12.Size = new System.Drawing.Size(104, 16);
            Label12.TabIndex = 29;
            Label12.Text = "Proxy Domain";
            ToolTip1.SetToolTip(Label12, "Enter your domain name if needed");
            // 
            // Label10
            // 
            Label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            Label10.Location = new System.Drawing.Point(160, 3);
            Label10.Name = "Label10";
            Label10.Size = new System.Drawing.Size(120, 16);
            Label10.TabIndex = 18;
            Label10.Text = "WEB SETTINGS";
            // 
            // Label11
            // 
            Label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            Label11.Location = new System.Drawing.Point(8, 3);
            Label11.Name = "Label11";
            Label11.Size = new System.Drawing.Size(104, 16);
            Label11.TabIndex = 0;
            Label11.Text = "USER DETAILS";
            // 
            // Label15
            // 
            Label15.Location = new System.Drawing.Point(19, 223);
            Label15.Name = "Label15";
            Label15.Size = new System.Drawing.Size(112, 16);
            Label15.TabIndex = 15;
            Label15.Text = "= you must complete";
            // 
            // Label16
            // 
            Label16.Location = new System.Drawing.Point(8, 183);
            Label16.Name = "Label16";
            Label16.Size = new System.Drawing.Size(104, 16);
            Label16.TabIndex = 12;
            Label16.Text = "Forum Key";
            ToolTip1.SetToolTip(Label16, "Enter your login key for the Live MUF forum.\r\nIf you have not got one then go to" +
        " my website and create a login.\r\nAfter login you will see an area that says forum" +
        " login key for V7 users.");
            // 
            // lblUpDatePath
            // 
            lblUpDatePath.Location = new System.Drawing.Point(152, 264);
            lblUpDatePath.Name = "lblUpDatePath";
            lblUpDatePath.Size = new System.Drawing.Size(104, 16);
            lblUpDatePath.TabIndex = 31;
            lblUpDatePath.Text = "Update path";
            ToolTip1.SetToolTip(lblUpDatePath, "This should be left as is");
            lblUpDatePath.Click += new System.EventHandler(this.lblUpDatePath_Click);
            // 
            // Label19
            // 
            Label19.Location = new System.Drawing.Point(2, 305);
            Label19.Name = "Label19";
            Label19.Size = new System.Drawing.Size(82, 16);
            Label19.TabIndex = 33;
            Label19.Text = "QRZ:";
            ToolTip1.SetToolTip(Label19, "Web path for qrz.com callsign lookups");
            // 
            // Label20
            // 
            Label20.Location = new System.Drawing.Point(2, 327);
            Label20.Name = "Label20";
            Label20.Size = new System.Drawing.Size(82, 16);
            Label20.TabIndex = 35;
            Label20.Text = "HamCall:";
            ToolTip1.SetToolTip(Label20, "Web path for hamcall.net callsign lookups");
            // 
            // Label21
            // 
            Label21.Location = new System.Drawing.Point(3, 348);
            Label21.Name = "Label21";
            Label21.Size = new System.Drawing.Size(82, 16);
            Label21.TabIndex = 37;
            Label21.Text = "MMM:";
            ToolTip1.SetToolTip(Label21, "Web path for make more miles callsign lookups");
            // 
            // lblhelp
            // 
            lblhelp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            lblhelp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            lblhelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblhelp.ForeColor = System.Drawing.Color.Red;
            lblhelp.Location = new System.Drawing.Point(114, 51);
            lblhelp.Name = "lblhelp";
            lblhelp.Size = new System.Drawing.Size(32, 37);
            lblhelp.TabIndex = 6;
            lblhelp.Text = "?";
            lblhelp.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            ToolTip1.SetToolTip(lblhelp, "Click here for 1st time user quick setup guide");
            lblhelp.Click += new System.EventHandler(this.lblhelp_Click);
            // 
            // Label22
            // 
            Label22.Location = new System.Drawing.Point(3, 370);
            Label22.Name = "Label22";
            Label22.Size = new System.Drawing.Size(82, 16);
            Label22.TabIndex = 39;
            Label22.Text = "HamQTH:";
            ToolTip1.SetToolTip(Label22, "Web path for HamQTH.com callsign lookups");
            // 
            // cmdExit
            // 
            cmdExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cmdExit.Location = new System.Drawing.Point(152, 411);
            cmdExit.Name = "cmdExit";
            cmdExit.Size = new System.Drawing.Size(88, 23);
            cmdExit.TabIndex = 42;
            cmdExit.Text = "Exit";
            cmdExit.Click += new System.EventHandler(this.cmdExit_Click);
            // 
            // Label23
            // 
            Label23.Location = new System.Drawing.Point(2, 390);
            Label23.Name = "Label23";
            Label23.Size = new System.Drawing.Size(82, 16);
            Label23.TabIndex = 43;
            Label23.Text = "QRZ CQ:";
            ToolTip1.SetToolTip(Label23, "Web path for qrzcq.com callsign lookups");
            // 
            // txtUserQra
            // 
            this.txtUserQra.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtUserQra.Location = new System.Drawing.Point(9, 79);
            this.txtUserQra.MaxLength = 12;
            this.txtUserQra.Name = "txtUserQra";
            this.txtUserQra.Size = new System.Drawing.Size(104, 20);
            this.txtUserQra.TabIndex = 7;
            ToolTip1.SetToolTip(this.txtUserQra, "Enter your QRA (locator)");
            // 
            // txtUserCall
            // 
            this.txtUserCall.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtUserCall.Location = new System.Drawing.Point(8, 39);
            this.txtUserCall.MaxLength = 15;
            this.txtUserCall.Name = "txtUserCall";
            this.txtUserCall.Size = new System.Drawing.Size(104, 20);
            this.txtUserCall.TabIndex = 3;
            ToolTip1.SetToolTip(this.txtUserCall, "Enter your callsign");
            // 
            // txtTown
            // 
            this.txtTown.Location = new System.Drawing.Point(8, 119);
            this.txtTown.MaxLength = 30;
            this.txtTown.Name = "txtTown";
            this.txtTown.Size = new System.Drawing.Size(104, 20);
            this.txtTown.TabIndex = 9;
            ToolTip1.SetToolTip(this.txtTown, "Enter your town (optional)");
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(8, 159);
            this.txtEmail.MaxLength = 30;
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(128, 20);
            this.txtEmail.TabIndex = 11;
            ToolTip1.SetToolTip(this.txtEmail, "Enter your email (optional)");
            // 
            // txtWebbrowser
            // 
            this.txtWebbrowser.Location = new System.Drawing.Point(152, 39);
            this.txtWebbrowser.MaxLength = 150;
            this.txtWebbrowser.Name = "txtWebbrowser";
            this.txtWebbrowser.Size = new System.Drawing.Size(128, 20);
            this.txtWebbrowser.TabIndex = 20;
            ToolTip1.SetToolTip(this.txtWebbrowser, "Enter your web browser path and exe i.e. c:\\opera\\opera.exe, for internet explor" +
        "er just leave as iexplore.exe");
            // 
            // txtProxyPath
            // 
            this.txtProxyPath.Location = new System.Drawing.Point(152, 79);
            this.txtProxyPath.MaxLength = 150;
            this.txtProxyPath.Name = "txtProxyPath";
            this.txtProxyPath.Size = new System.Drawing.Size(128, 20);
            this.txtProxyPath.TabIndex = 22;
            ToolTip1.SetToolTip(this.txtProxyPath, "Enter your proxy path if needed");
            // 
            // txtProxyUsername
            // 
            this.txtProxyUsername.Location = new System.Drawing.Point(152, 159);
            this.txtProxyUsername.MaxLength = 150;
            this.txtProxyUsername.Name = "txtProxyUsername";
            this.txtProxyUsername.Size = new System.Drawing.Size(128, 20);
            this.txtProxyUsername.TabIndex = 26;
            ToolTip1.SetToolTip(this.txtProxyUsername, "Enter your proxy username (domain username normally) if needed");
            // 
            // txtProxyPassword
            // 
            this.txtProxyPassword.Location = new System.Drawing.Point(152, 199);
            this.txtProxyPassword.MaxLength = 150;
            this.txtProxyPassword.Name = "txtProxyPassword";
            this.txtProxyPassword.PasswordChar = '*';
            this.txtProxyPassword.Size = new System.Drawing.Size(128, 20);
            this.txtProxyPassword.TabIndex = 28;
            ToolTip1.SetToolTip(this.txtProxyPassword, "Enter your proxy password (domain password normally) if needed");
            // 
            // txtProxyPort
            // 
            this.txtProxyPort.Location = new System.Drawing.Point(152, 119);
            this.txtProxyPort.MaxLength = 6;
            this.txtProxyPort.Name = "txtProxyPort";
            this.txtProxyPort.Size = new System.Drawing.Size(72, 20);
            this.txtProxyPort.TabIndex = 24;
            ToolTip1.SetToolTip(this.txtProxyPort, "Enter your proxy port if needed");
            // 
            // txtProxyDomain
            // 
            this.txtProxyDomain.Location = new System.Drawing.Point(152, 239);
            this.txtProxyDomain.MaxLength = 150;
            this.txtProxyDomain.Name = "txtProxyDomain";
            this.txtProxyDomain.Size = new System.Drawing.Size(128, 20);
            this.txtProxyDomain.TabIndex = 30;
            ToolTip1.SetToolTip(this.txtProxyDomain, "Enter your domain name if needed");
            // 
            // chkErrorsToEventLog
            // 
            this.chkErrorsToEventLog.Location = new System.Drawing.Point(8, 238);
            this.chkErrorsToEventLog.Name = "chkErrorsToEventLog";
            this.chkErrorsToEventLog.Size = new System.Drawing.Size(128, 32);
            this.chkErrorsToEventLog.TabIndex = 16;
            this.chkErrorsToEventLog.Text = "Error log in event viewer?";
            ToolTip1.SetToolTip(this.chkErrorsToEventLog, "Log errors to windows event viewer rather than a text file. These are then viewab" +
        "le from the windows event viewer");
            this.chkErrorsToEventLog.UseVisualStyleBackColor = true;

            // 
            // txtForumKey
            // 
            this.txtForumKey.Location = new System.Drawing.Point(8, 199);
            this.txtForumKey.MaxLength = 30;
            this.txtForumKey.Name = "txtForumKey";
            this.txtForumKey.Size = new System.Drawing.Size(128, 20);
            this.txtForumKey.TabIndex = 13;
            ToolTip1.SetToolTip(this.txtForumKey, "Enter your login key for the Live MUF forum.\r\nIf you have not got one then go to" +
        " my website and create a login.\r\nAfter login you will see an area that says forum" +
        " login key for V7 users.");
            // 
            // strUpdatesPath
            // 
            this.strUpdatesPath.Location = new System.Drawing.Point(152, 280);
            this.strUpdatesPath.MaxLength = 150;
            this.strUpdatesPath.Name = "strUpdatesPath";
            this.strUpdatesPath.Size = new System.Drawing.Size(128, 20);
            this.strUpdatesPath.TabIndex = 32;
            ToolTip1.SetToolTip(this.strUpdatesPath, "This should be left as is");
            // 
            // Label7
            // 
            this.Label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label7.ForeColor = System.Drawing.Color.Red;
            this.Label7.Location = new System.Drawing.Point(81, 63);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(24, 16);
            this.Label7.TabIndex = 5;
            this.Label7.Text = "*";
            // 
            // Label13
            // 
            this.Label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label13.ForeColor = System.Drawing.Color.Red;
            this.Label13.Location = new System.Drawing.Point(56, 23);
            this.Label13.Name = "Label13";
            this.Label13.Size = new System.Drawing.Size(32, 16);
            this.Label13.TabIndex = 2;
            this.Label13.Text = "*";
            // 
            // Label14
            // 
            this.Label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label14.ForeColor = System.Drawing.Color.Red;
            this.Label14.Location = new System.Drawing.Point(8, 200);
            this.Label14.Name = "Label14";
            this.Label14.Size = new System.Drawing.Size(8, 16);
            this.Label14.TabIndex = 25;
            this.Label14.Text = "*";
            // 
            // Label18
            // 
            this.Label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label18.ForeColor = System.Drawing.Color.Red;
            this.Label18.Location = new System.Drawing.Point(4, 223);
            this.Label18.Name = "Label18";
            this.Label18.Size = new System.Drawing.Size(14, 16);
            this.Label18.TabIndex = 14;
            this.Label18.Text = "*";
            // 
            // strQRZPath
            // 
            this.strQRZPath.Location = new System.Drawing.Point(85, 302);
            this.strQRZPath.MaxLength = 150;
            this.strQRZPath.Name = "strQRZPath";
            this.strQRZPath.Size = new System.Drawing.Size(196, 20);
            this.strQRZPath.TabIndex = 34;
            // 
            // strHAMCALLPath
            // 
            this.strHAMCALLPath.Location = new System.Drawing.Point(85, 323);
            this.strHAMCALLPath.MaxLength = 150;
            this.strHAMCALLPath.Name = "strHAMCALLPath";
            this.strHAMCALLPath.Size = new System.Drawing.Size(196, 20);
            this.strHAMCALLPath.TabIndex = 36;
            // 
            // strMMMPath
            // 
            this.strMMMPath.Location = new System.Drawing.Point(85, 344);
            this.strMMMPath.MaxLength = 150;
            this.strMMMPath.Name = "strMMMPath";
            this.strMMMPath.Size = new System.Drawing.Size(196, 20);
            this.strMMMPath.TabIndex = 38;
            // 
            // strHamQTHPath
            // 
            this.strHamQTHPath.Location = new System.Drawing.Point(85, 366);
            this.strHamQTHPath.MaxLength = 150;
            this.strHamQTHPath.Name = "strHamQTHPath";
            this.strHamQTHPath.Size = new System.Drawing.Size(196, 20);
            this.strHamQTHPath.TabIndex = 40;
            // 
            // mono_linux
            // 
            this.mono_linux.Location = new System.Drawing.Point(8, 268);
            this.mono_linux.Name = "mono_linux";
            this.mono_linux.Size = new System.Drawing.Size(128, 32);
            this.mono_linux.TabIndex = 17;
            this.mono_linux.Text = "Running in Linux?";
            ToolTip1.SetToolTip(this.mono_linux, "If you are running Live MUF in Linux / Mono then tick this, otherwise LEAVE!");
            this.mono_linux.UseVisualStyleBackColor = true;
            // 
            // strQRZCqPath
            // 
            this.strQRZCqPath.Location = new System.Drawing.Point(85, 387);
            this.strQRZCqPath.MaxLength = 150;
            this.strQRZCqPath.Name = "strQRZCqPath";
            this.strQRZCqPath.Size = new System.Drawing.Size(196, 20);
            this.strQRZCqPath.TabIndex = 44;
            // 
            // frmUserDetails
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(288, 438);
            this.Controls.Add(Label23);
            this.Controls.Add(this.strQRZCqPath);
            this.Controls.Add(this.mono_linux);
            this.Controls.Add(Label22);
            this.Controls.Add(this.strHamQTHPath);
            this.Controls.Add(lblhelp);
            this.Controls.Add(Label21);
            this.Controls.Add(this.strMMMPath);
            this.Controls.Add(Label20);
            this.Controls.Add(this.strHAMCALLPath);
            this.Controls.Add(Label19);
            this.Controls.Add(this.strQRZPath);
            this.Controls.Add(this.Label18);
            this.Controls.Add(lblUpDatePath);
            this.Controls.Add(this.strUpdatesPath);
            this.Controls.Add(this.txtForumKey);
            this.Controls.Add(Label16);
            this.Controls.Add(cmdExit);
            this.Controls.Add(this.chkErrorsToEventLog);
            this.Controls.Add(Label15);
            this.Controls.Add(this.Label14);
            this.Controls.Add(this.Label13);
            this.Controls.Add(this.Label7);
            this.Controls.Add(Label12);
            this.Controls.Add(this.txtProxyDomain);
            this.Controls.Add(Label11);
            this.Controls.Add(Label10);
            this.Controls.Add(Label9);
            this.Controls.Add(this.txtProxyPort);
            this.Controls.Add(Label8);
            this.Controls.Add(this.txtProxyPassword);
            this.Controls.Add(lblTxtUserName);
            this.Controls.Add(this.txtProxyUsername);
            this.Controls.Add(Label6);
            this.Controls.Add(this.txtProxyPath);
            this.Controls.Add(Label5);
            this.Controls.Add(this.txtWebbrowser);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.txtTown);
            this.Controls.Add(this.txtUserQra);
            this.Controls.Add(this.txtUserCall);
            this.Controls.Add(Label4);
            this.Controls.Add(Label3);
            this.Controls.Add(cmdUpdate);
            this.Controls.Add(Label2);
            this.Controls.Add(Label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmUserDetails";
            this.Text = "User Details";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

		#endregion


    }
}
