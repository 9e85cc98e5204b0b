/*
 * A search form that looks up callsigns and QRA locators through CALL_LOCS, stores single
 * call/locator pairs, and opens external lookup pages in a browser. The Search and Update buttons
 * copy the text boxes into two shared string fields. Each then starts a background thread that
 * reads those fields, does the database work, and marshals every control change back to the UI
 * thread with Invoke. The output box's context menu checks short selected text as a possible
 * callsign and shows its DXCC data, distance and bearing. Load, Activated and FormClosing restore
 * position, register, focus and remove the form in a tabbed-form list keyed by its window handle.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace Live_MUF
{
	public class frmCallLoc : Form
	{
		/// <summary>
		/// A new search thread is created on every Search click, so this field only refers to the
		/// most recent one.
		/// </summary>
		private Thread trdCallLocSearch;

		private Thread thrSingleCallLocUpdate;

		/// <summary>
		/// Selected text captured when the context menu opens; Copy uses this value, not the
		/// selection at click time.
		/// </summary>
		private string strCopyText;

		private FORM_THINGS clsFORM_THINGS = new FORM_THINGS();

		private clsLiveMufCalcs clsMUF_CALCS = new clsLiveMufCalcs();

		private CALL_LOCS clsCALL_LOCS = new CALL_LOCS();

		private ADO_SQL_STRING clsADO_SQL_STRING = new ADO_SQL_STRING();

		private STRING_THINGS clsSTRING_THINGS = new STRING_THINGS();

		private IContainer components;

		private Button cmdUpdate;

		private TextBox txtUserQra;

		private TextBox txtUserCall;

		private RichTextBox rtfDXC;

		private Button cmdSearch;

		private ContextMenuStrip ctxRFT_Menu;

		private ToolStripSeparator mnuDxcc3;

		private ToolStripMenuItem mnuDxcc1;

		private ToolStripMenuItem mnuDxcc2;

		private ToolStripMenuItem mnuCopy;

		private SaveFileDialog dlgSaveFile;

		/// <summary>
		/// Input handed from the UI thread to the worker threads; click handlers write it before
		/// starting a thread, and the workers rewrite it with the wildcard or the validated call.
		/// </summary>
		private string strCallThr = "";

		private string strLocThr = "";

		public frmCallLoc()
		{
			// Handlers are attached before InitializeComponent, so they are in place before the
			// form is shown.
			Load += frmCallLoc_Load;
			Activated += frmCallLoc_Activated;
			FormClosing += frmCallLoc_FormClosing;
			InitializeComponent();
		}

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
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmCallLoc));
			Button cmdVhfDL = new Button();
			Button cmdSearchBuck = new Button();
			Button cmdSearchQrz = new Button();
			Label Label2 = new Label();
			Label Label1 = new Label();
			ToolTip ToolTip1 = new ToolTip(components);
			Button cmdHamQth = new Button();
			Panel pnlCallSearch = new Panel();
			Splitter Splitter1 = new Splitter();
			ToolStripMenuItem mnuClear = new ToolStripMenuItem();
			ToolStripMenuItem mnuSave = new ToolStripMenuItem();
			Button cmdQrzCq = new Button();
			cmdSearch = new Button();
			cmdUpdate = new Button();
			txtUserQra = new TextBox();
			txtUserCall = new TextBox();
			rtfDXC = new RichTextBox();
			ctxRFT_Menu = new ContextMenuStrip(components);
			mnuCopy = new ToolStripMenuItem();
			mnuDxcc3 = new ToolStripSeparator();
			mnuDxcc1 = new ToolStripMenuItem();
			mnuDxcc2 = new ToolStripMenuItem();
			dlgSaveFile = new SaveFileDialog();
			pnlCallSearch.SuspendLayout();
			ctxRFT_Menu.SuspendLayout();
			SuspendLayout();
			// cmdVhfDL
			cmdVhfDL.BackColor = SystemColors.InactiveBorder;
			cmdVhfDL.Font = new Font("Arial Black", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			cmdVhfDL.Location = new Point(8, 250);
			cmdVhfDL.Name = "cmdVhfDL";
			cmdVhfDL.Size = new Size(120, 33);
			cmdVhfDL.TabIndex = 7;
			cmdVhfDL.Text = "MMM on VHF";
			ToolTip1.SetToolTip(cmdVhfDL, "Search VHF-DATABASE of the make more miles team - www.mmmonvhf.de\r\nAll info about the database on www.vhf-database.example/DATABASE/database.html");
			cmdVhfDL.UseVisualStyleBackColor = false;
			cmdVhfDL.Click += cmdVhfDL_Click;
			// cmdSearchBuck
			cmdSearchBuck.BackColor = SystemColors.InactiveBorder;
			cmdSearchBuck.Image = (Image)resources.GetObject("cmdSearchBuck.Image");
			cmdSearchBuck.Location = new Point(8, 210);
			cmdSearchBuck.Name = "cmdSearchBuck";
			cmdSearchBuck.Size = new Size(120, 32);
			cmdSearchBuck.TabIndex = 6;
			ToolTip1.SetToolTip(cmdSearchBuck, "Search HAMCALL for the callsign");
			cmdSearchBuck.UseVisualStyleBackColor = false;
			cmdSearchBuck.Click += cmdSearchBuck_Click;
			// cmdSearchQrz
			cmdSearchQrz.BackColor = SystemColors.InactiveBorder;
			cmdSearchQrz.Image = (Image)resources.GetObject("cmdSearchQrz.Image");
			cmdSearchQrz.Location = new Point(8, 170);
			cmdSearchQrz.Name = "cmdSearchQrz";
			cmdSearchQrz.Size = new Size(120, 32);
			cmdSearchQrz.TabIndex = 5;
			ToolTip1.SetToolTip(cmdSearchQrz, "Search QRZ for the callsign");
			cmdSearchQrz.UseVisualStyleBackColor = false;
			cmdSearchQrz.Click += cmdSearchQrz_Click;
			// Label2
			Label2.Location = new Point(16, 48);
			Label2.Name = "Label2";
			Label2.Size = new Size(104, 16);
			Label2.TabIndex = 11;
			Label2.Text = "QRA Locator";
			// Label1
			Label1.Location = new Point(16, 8);
			Label1.Name = "Label1";
			Label1.Size = new Size(104, 16);
			Label1.TabIndex = 3;
			Label1.Text = "Callsign";
			// cmdSearch
			cmdSearch.BackColor = SystemColors.InactiveBorder;
			cmdSearch.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			cmdSearch.Location = new Point(8, 96);
			cmdSearch.Name = "cmdSearch";
			cmdSearch.Size = new Size(120, 32);
			cmdSearch.TabIndex = 3;
			cmdSearch.Text = "&SEARCH";
			ToolTip1.SetToolTip(cmdSearch, "Search for calls / locators in the database");
			cmdSearch.UseVisualStyleBackColor = false;
			// cmdUpdate
			cmdUpdate.BackColor = SystemColors.InactiveBorder;
			cmdUpdate.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			cmdUpdate.Location = new Point(8, 131);
			cmdUpdate.Name = "cmdUpdate";
			cmdUpdate.Size = new Size(120, 32);
			cmdUpdate.TabIndex = 4;
			cmdUpdate.Text = "&UPDATE";
			ToolTip1.SetToolTip(cmdUpdate, "Update the current call / locator to the local database and also send update to live MUF central database.");
			cmdUpdate.UseVisualStyleBackColor = false;
			// txtUserQra
			txtUserQra.CharacterCasing = CharacterCasing.Upper;
			txtUserQra.Location = new Point(16, 64);
			txtUserQra.MaxLength = 6;
			txtUserQra.Name = "txtUserQra";
			txtUserQra.Size = new Size(104, 20);
			txtUserQra.TabIndex = 2;
			ToolTip1.SetToolTip(txtUserQra, "Enter a locator or part of a locator to search on, wildcard is %");
			// txtUserCall
			txtUserCall.CharacterCasing = CharacterCasing.Upper;
			txtUserCall.Location = new Point(16, 24);
			txtUserCall.MaxLength = 15;
			txtUserCall.Name = "txtUserCall";
			txtUserCall.Size = new Size(104, 20);
			txtUserCall.TabIndex = 1;
			ToolTip1.SetToolTip(txtUserCall, "Enter a call or part of a call to search on, wildcard is %");
			// cmdHamQth
			cmdHamQth.BackColor = SystemColors.InactiveBorder;
			cmdHamQth.Font = new Font("Arial Black", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			cmdHamQth.ForeColor = Color.FromArgb(0, 0, 192);
			cmdHamQth.Image = (Image)resources.GetObject("cmdHamQth.Image");
			cmdHamQth.ImageAlign = ContentAlignment.BottomCenter;
			cmdHamQth.Location = new Point(8, 291);
			cmdHamQth.Name = "cmdHamQth";
			cmdHamQth.Size = new Size(120, 33);
			cmdHamQth.TabIndex = 12;
			cmdHamQth.Text = "HamQTH.com";
			cmdHamQth.TextAlign = ContentAlignment.TopCenter;
			ToolTip1.SetToolTip(cmdHamQth, "Search HamQTH.com by Tom, N0CALL\r\nAll info about the database on http://www.hamqth.com/about.php");
			cmdHamQth.UseVisualStyleBackColor = false;
			cmdHamQth.Click += cmdHamQth_Click;
			// pnlCallSearch
			pnlCallSearch.AutoScroll = true;
			pnlCallSearch.BackColor = Color.Cyan;
			pnlCallSearch.Controls.Add(cmdQrzCq);
			pnlCallSearch.Controls.Add(cmdHamQth);
			pnlCallSearch.Controls.Add(cmdVhfDL);
			pnlCallSearch.Controls.Add(cmdSearchBuck);
			pnlCallSearch.Controls.Add(cmdSearchQrz);
			pnlCallSearch.Controls.Add(cmdSearch);
			pnlCallSearch.Controls.Add(cmdUpdate);
			pnlCallSearch.Controls.Add(txtUserQra);
			pnlCallSearch.Controls.Add(Label2);
			pnlCallSearch.Controls.Add(txtUserCall);
			pnlCallSearch.Controls.Add(Label1);
			pnlCallSearch.Dock = DockStyle.Left;
			pnlCallSearch.Location = new Point(0, 0);
			pnlCallSearch.Name = "pnlCallSearch";
			pnlCallSearch.Size = new Size(134, 373);
			pnlCallSearch.TabIndex = 8;
			// Splitter1
			Splitter1.Location = new Point(134, 0);
			Splitter1.Name = "Splitter1";
			Splitter1.Size = new Size(2, 373);
			Splitter1.TabIndex = 9;
			Splitter1.TabStop = false;
			// mnuClear
			mnuClear.Name = "mnuClear";
			mnuClear.Size = new Size(145, 22);
			mnuClear.Text = "Clear Window";
			mnuClear.Click += mnuClear_Click;
			// mnuSave
			mnuSave.Name = "mnuSave";
			mnuSave.Size = new Size(145, 22);
			mnuSave.Text = "Save to file";
			mnuSave.Click += mnuSave_Click;
			// rtfDXC
			rtfDXC.BackColor = Color.LightCyan;
			rtfDXC.BorderStyle = BorderStyle.None;
			rtfDXC.ContextMenuStrip = ctxRFT_Menu;
			rtfDXC.Dock = DockStyle.Fill;
			rtfDXC.Font = new Font("Courier New", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			rtfDXC.Location = new Point(136, 0);
			rtfDXC.Name = "rtfDXC";
			rtfDXC.ReadOnly = true;
			rtfDXC.ScrollBars = RichTextBoxScrollBars.ForcedVertical;
			rtfDXC.ShowSelectionMargin = true;
			rtfDXC.Size = new Size(382, 373);
			rtfDXC.TabIndex = 0;
			rtfDXC.TabStop = false;
			rtfDXC.Text = "Call / Loc Search form, pulls top 100 records";
			// ctxRFT_Menu
			ctxRFT_Menu.Items.AddRange(new ToolStripItem[] { mnuCopy, mnuSave, mnuClear, mnuDxcc3, mnuDxcc1, mnuDxcc2 });
			ctxRFT_Menu.Name = "ctxRFT_Menu";
			ctxRFT_Menu.RenderMode = ToolStripRenderMode.System;
			ctxRFT_Menu.ShowImageMargin = false;
			ctxRFT_Menu.Size = new Size(146, 120);
			// mnuCopy
			mnuCopy.Enabled = false;
			mnuCopy.Name = "mnuCopy";
			mnuCopy.Size = new Size(145, 22);
			mnuCopy.Text = "Copy selected text";
			// mnuDxcc3
			mnuDxcc3.Name = "mnuDxcc3";
			mnuDxcc3.Size = new Size(142, 6);
			// mnuDxcc1
			mnuDxcc1.Name = "mnuDxcc1";
			mnuDxcc1.Size = new Size(145, 22);
			// mnuDxcc2
			mnuDxcc2.Name = "mnuDxcc2";
			mnuDxcc2.Size = new Size(145, 22);
			// dlgSaveFile
			dlgSaveFile.DefaultExt = "rtf";
			dlgSaveFile.Filter = "RTF Files|*.rtf";
			dlgSaveFile.Title = "Save Window to file";
			// cmdQrzCq
			cmdQrzCq.BackColor = SystemColors.InactiveBorder;
			cmdQrzCq.Font = new Font("Arial Black", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			cmdQrzCq.Location = new Point(8, 332);
			cmdQrzCq.Name = "cmdQrzCq";
			cmdQrzCq.Size = new Size(120, 33);
			cmdQrzCq.TabIndex = 13;
			cmdQrzCq.Text = "QRZ CQ";
			ToolTip1.SetToolTip(cmdQrzCq, "Search QRZ CQ database");
			cmdQrzCq.UseVisualStyleBackColor = false;
			cmdQrzCq.Click += cmdQrzCq_Click;
			// frmCallLoc
			AutoScaleBaseSize = new Size(5, 13);
			AutoScroll = true;
			ClientSize = new Size(518, 373);
			Controls.Add(rtfDXC);
			Controls.Add(Splitter1);
			Controls.Add(pnlCallSearch);
			Icon = (Icon)resources.GetObject("$this.Icon");
			MinimumSize = new Size(512, 368);
			Name = "frmCallLoc";
			StartPosition = FormStartPosition.Manual;
			Text = "Callsign / Locator Search";
			pnlCallSearch.ResumeLayout(false);
			pnlCallSearch.PerformLayout();
			ctxRFT_Menu.ResumeLayout(false);
			cmdSearch.Click += cmdSearch_Click;
			cmdUpdate.Click += cmdUpdate_Click;
			ctxRFT_Menu.Opening += ctxRFT_Menu_Opening;
			mnuCopy.Click += mnuCopy_Click;
			dlgSaveFile.FileOk += dlgSaveFile_FileOk;
			ResumeLayout(false);
			PerformLayout();
		}

		private void cmdSearch_Click(object sender, EventArgs e)
		{
			try
			{
				strCallThr = txtUserCall.Text.Trim();
				// The text box already forces upper case, so ToUpper only matters if the text is
				// set from code.
				strLocThr = txtUserQra.Text.Trim().ToUpper();
				cmdSearch.Refresh();
				trdCallLocSearch = new Thread(UserCallLocSearch);
				trdCallLocSearch.Priority = APP_THINGS.GetPriority("APP", ThreadPriority.Normal, true);
				// A background thread does not keep the process alive if the form or application
				// closes mid-search.
				trdCallLocSearch.IsBackground = true;
				// The caret is moved to the end with black text before the thread starts, so the
				// colour is set on the UI thread.
				rtfDXC.SelectionStart = rtfDXC.Text.Length;
				rtfDXC.SelectionColor = Color.Black;
				trdCallLocSearch.Start();
			}
			catch
			{
			}
		}

		private void UserCallLocSearch()
		{
			try
			{
				// The Search button is disabled and relabelled while the query runs, then restored
				// at the end or in the catch.
				Invoke((FORM_THINGS.enableupdate_anal_box)clsFORM_THINGS.anal_box, false, cmdSearch, "Searching..");
				// An empty field becomes the wildcard "%" so it matches anything; for example,
				// call "G4%" with an empty locator searches all locators for calls starting "G4".
				if (string.IsNullOrEmpty(strCallThr))
				{
					strCallThr = "%";
				}
				if (string.IsNullOrEmpty(strLocThr))
				{
					strLocThr = "%";
				}
				STRING_THINGS stringThings = new STRING_THINGS();
				// Only the callsign has its backslashes swapped; the locator is passed as entered.
				strCallThr = stringThings.SWAP_BACKSLASH(strCallThr);
				// The search runs on this worker thread, and only its result string goes through
				// Invoke to the text-wipe writer on the UI thread.
				Invoke((FORM_THINGS.enableupdate_RTF_text_wipe)clsFORM_THINGS.update_RTF_text_wipe, rtfDXC, clsCALL_LOCS.Find_Callsign_Locator(strCallThr, strLocThr));
				Invoke((FORM_THINGS.enableupdate_anal_box)clsFORM_THINGS.anal_box, true, cmdSearch, "&Search");
			}
			catch (Exception ex)
			{
				try
				{
					// The error write and the button restore are in separate try blocks, so the
					// button is re-enabled even if the message cannot be written.
					Invoke((FORM_THINGS.enableupdate_RTF)clsFORM_THINGS.update_RTF, rtfDXC, "ERROR, SEARCH FAILED: " + ex.Message, USER_THINGS.GetUserWindow.boolFormsAutoScroll, Color.Red, STRING_THINGS.GetVb_CrLf, Color.Black, USER_THINGS.GetUserWindow.chkAntiFlicker, false);
				}
				catch
				{
				}
				try
				{
					Invoke((FORM_THINGS.enableupdate_anal_box)clsFORM_THINGS.anal_box, true, cmdSearch, "&Search");
				}
				catch
				{
				}
			}
		}

		private void cmdUpdate_Click(object sender, EventArgs e)
		{
			try
			{
				strCallThr = txtUserCall.Text.Trim();
				strLocThr = txtUserQra.Text.Trim().ToUpper();
				cmdUpdate.Refresh();
				// Same thread pattern as Search, but the output is appended with update_RTF
				// instead of the wipe writer.
				thrSingleCallLocUpdate = new Thread(SingleCallLocUpdate);
				thrSingleCallLocUpdate.Priority = APP_THINGS.GetPriority("APP", ThreadPriority.Normal, true);
				thrSingleCallLocUpdate.IsBackground = true;
				thrSingleCallLocUpdate.Start();
			}
			catch
			{
			}
		}

		private void SingleCallLocUpdate()
		{
			try
			{
				string strResult = "";
				Invoke((FORM_THINGS.enableupdate_anal_box)clsFORM_THINGS.anal_box, false, cmdUpdate, "Updating.....");
				try
				{
					// If validation throws, both fields keep the raw trimmed input and the checks
					// below run on that.
					strCallThr = clsCALL_LOCS.VALIDATE_CALLSIGN(strCallThr, Report_Error: true, CALL_LOCS.BADLOCTYPE.LOGGED_CALL_IGNORED, replace_dash: false);
					strLocThr = clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(strLocThr);
				}
				catch
				{
				}
				Color forecolor = Color.Red;
				try
				{
					// The locator is checked first, so an empty result from CHECK_LOCATOR_SYNTAX
					// is reported even when the call is also bad.
					if (strLocThr.Length < 1)
					{
						forecolor = Color.Red;
						strResult = "ERROR, INVALID LOCATOR: " + strLocThr + "!";
					}
					else if (strCallThr.IndexOf("ERROR") > -1)
					{
						forecolor = Color.Red;
						strResult = strCallThr;
					}
					else
					{
						forecolor = Color.DarkGreen;
						// Both writes happen only after both checks pass: first the local
						// database, then the web update, each stamped with the current UTC time
						// and joined by a line break.
						strResult = clsCALL_LOCS.Add_update_Callsign_Locator_only_database(strCallThr, strLocThr, clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow, "-", " ", ":", true), true, false);
						strResult = strResult + STRING_THINGS.GetVb_CrLf + clsCALL_LOCS.Add_update_Callsign_Locator_only_web(strCallThr, strLocThr, clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow, "-", " ", ":", true), true);
					}
				}
				catch
				{
				}
				try
				{
					Invoke((FORM_THINGS.enableupdate_RTF)clsFORM_THINGS.update_RTF, rtfDXC, strResult, USER_THINGS.GetUserWindow.boolFormsAutoScroll, forecolor, STRING_THINGS.GetVb_CrLf, Color.Black, USER_THINGS.GetUserWindow.chkAntiFlicker, false);
				}
				catch
				{
				}
				// The button restore sits outside the inner try blocks, so it runs even when the
				// result could not be displayed.
				Invoke((FORM_THINGS.enableupdate_anal_box)clsFORM_THINGS.anal_box, true, cmdUpdate, "&UPDATE");
			}
			catch
			{
			}
		}

		private void frmCallLoc_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				// The position is saved and the tab entry removed using the same handle string
				// that Load registered.
				clsFORM_THINGS.Form_position_On_Close(this, "", false);
				clsFORM_THINGS.REMOVE_TABBED_FORM(Handle.ToString());
			}
			catch
			{
			}
		}

		private void frmCallLoc_Activated(object sender, EventArgs e)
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

		private void frmCallLoc_Load(object sender, EventArgs e)
		{
			try
			{
				my_form_handlers();
				clsFORM_THINGS.Form_position_On_Open(this, "", false);
				clsFORM_THINGS.SET_FORM_WINDOW_BUFFER_FONT(rtfDXC, "notdxc");
				// The handle string is the key that Activated and FormClosing use to focus and
				// remove this tab entry.
				clsFORM_THINGS.ADD_TABBED_FORM(Handle.ToString(), "Call/Loc");
			}
			catch
			{
			}
		}

		private void cmdSearchBuck_Click(object sender, EventArgs e)
		{
			try
			{
				// "%" is stripped because it is only a local wildcard; for example, "G4%" is sent
				// to the site as "G4".
				clsFORM_THINGS.START_INTERNET_EXPLORER_ETC(USER_THINGS.GetUserDetail.strBrowserPath, USER_THINGS.GetUserDetail.strHAMCALLPath + txtUserCall.Text.ToUpper().Trim().Replace("%", ""));
			}
			catch
			{
			}
		}

		private void cmdSearchQrz_Click(object sender, EventArgs e)
		{
			try
			{
				clsFORM_THINGS.START_INTERNET_EXPLORER_ETC(USER_THINGS.GetUserDetail.strBrowserPath, USER_THINGS.GetUserDetail.strQRZPath + txtUserCall.Text.ToUpper().Trim().Replace("%", ""));
			}
			catch
			{
			}
		}

		private void cmdVhfDL_Click(object sender, EventArgs e)
		{
			try
			{
				// This site also gets a fixed query suffix after the callsign.
				clsFORM_THINGS.START_INTERNET_EXPLORER_ETC(USER_THINGS.GetUserDetail.strBrowserPath, USER_THINGS.GetUserDetail.strMMMPath + txtUserCall.Text.ToUpper().Trim().Replace("%", "") + "&suche_news=1");
			}
			catch
			{
			}
		}

		private void ctxRFT_Menu_Opening(object sender, CancelEventArgs e)
		{
			try
			{
				USER_THINGS.User_Details userDetail = USER_THINGS.GetUserDetail;
				// All DXCC items and Copy are reset on every opening, so results from an earlier
				// selection never linger.
				mnuDxcc1.Text = "";
				mnuDxcc2.Text = "";
				mnuDxcc1.Visible = false;
				mnuDxcc2.Visible = false;
				mnuDxcc3.Visible = false;
				mnuCopy.Enabled = false;
				if (rtfDXC.SelectedText.Trim().Length > 0)
				{
					strCopyText = rtfDXC.SelectedText;
					mnuCopy.Enabled = true;
				}
				else
				{
					strCopyText = "";
				}
				// Only selections of 1 to 15 trimmed characters are treated as possible callsigns;
				// longer text only enables Copy.
				if (strCopyText.Trim().Length > 0 & strCopyText.Trim().Length < 16)
				{
					clsLiveMufCalcs mufCalcs = new clsLiveMufCalcs();
					DXCC_ETC dxccEtc = new DXCC_ETC();
					CALL_LOCS callLocs = new CALL_LOCS();
					mnuDxcc1.Text = clsSTRING_THINGS.REMOVE_CARRIAGE_RETURN(strCopyText).Trim();
					string strCall = callLocs.VALIDATE_CALLSIGN(mnuDxcc1.Text, Report_Error: false, 0, replace_dash: true);
					// A validated call must be longer than two characters before any DXCC lookup
					// is made.
					if (strCall.Length > 2)
					{
						mnuDxcc1.Visible = true;
						mnuDxcc3.Visible = true;
						DXCC_ETC.DXCC_INFO dxccInfo = default(DXCC_ETC.DXCC_INFO);
						dxccInfo = dxccEtc.FIND_DXCC(strCall);
						if (dxccInfo.CountryName.Length > 0)
						{
							mnuDxcc1.Text = "Call?: " + mnuDxcc1.Text;
							// Two locators are kept: the DXCC default for the prefix and the one
							// stored for this call. The stored one wins if it is a full six
							// characters; otherwise the DXCC one is used and marked "??".
							string strDxccLocator = mufCalcs.CHECK_LOCATOR_SYNTAX(dxccInfo.strLocator);
							dxccInfo.strLocator = mufCalcs.CHECK_LOCATOR_SYNTAX(callLocs.Find_Locator(strCall));
							double qrb = 0.0;
							double qtf = 0.0;
							double qrb2 = 0.0;
							if (dxccInfo.strLocator.Length == 6)
							{
								mufCalcs.WGS84_QRB_QTF(mufCalcs.CALCULATE_LATITUDE(userDetail.strLocator), mufCalcs.CALCULATE_LONGITUDE(userDetail.strLocator), mufCalcs.CALCULATE_LATITUDE(dxccInfo.strLocator), mufCalcs.CALCULATE_LONGITUDE(dxccInfo.strLocator), calc_qtf0: true, calc_qtf1: false, ref qrb, ref qtf, ref qrb2);
								ToolStripMenuItem menuItem = mnuDxcc1;
								// Distance and bearing from the user's own locator are rounded to
								// whole km and degrees with Convert.ToInt32.
								menuItem.Text = menuItem.Text + " in " + dxccInfo.strLocator + ", QRB = " + Convert.ToInt32(qrb) + "km, QTF = " + Convert.ToInt32(qtf);
							}
							else if (strDxccLocator.Length == 6)
							{
								mufCalcs.WGS84_QRB_QTF(mufCalcs.CALCULATE_LATITUDE(userDetail.strLocator), mufCalcs.CALCULATE_LONGITUDE(userDetail.strLocator), mufCalcs.CALCULATE_LATITUDE(strDxccLocator), mufCalcs.CALCULATE_LONGITUDE(strDxccLocator), calc_qtf0: true, calc_qtf1: false, ref qrb, ref qtf, ref qrb2);
								ToolStripMenuItem menuItem2 = mnuDxcc1;
								menuItem2.Text = menuItem2.Text + " in " + strDxccLocator + "??, QRB = " + Convert.ToInt32(qrb) + "km, QTF = " + Convert.ToInt32(qtf);
							}
							mnuDxcc2.Text = "DXCC: " + dxccInfo.CountryName + " (" + dxccInfo.FirstPrefix + "), ITU: " + dxccInfo.ITU_Zone + ", CQ: " + dxccInfo.CQ_Zone + ", Area: " + dxccInfo.continent;
							mnuDxcc2.Visible = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				ERROR_THINGS errorThings = new ERROR_THINGS();
				// Menu errors are passed to the shared error handler instead of being discarded.
				errorThings.ERR_HND("frmData.ctxRtfMenu_Popup(" + ex.ToString() + ")");
			}
		}

		private void mnuCopy_Click(object sender, EventArgs e)
		{
			try
			{
				Clipboard.SetDataObject(strCopyText);
			}
			catch
			{
			}
		}

		private void mnuSave_Click(object sender, EventArgs e)
		{
			try
			{
				// ShowDialog only picks the file; the actual write happens in dlgSaveFile_FileOk.
				dlgSaveFile.FileName = "Callsign Search";
				dlgSaveFile.InitialDirectory = FILE_THINGS.clsFILE_PATHS.strBaseMufPath;
				dlgSaveFile.ShowDialog();
			}
			catch
			{
			}
		}

		private void dlgSaveFile_FileOk(object sender, CancelEventArgs e)
		{
			try
			{
				// The whole window is saved with its colours, using the path chosen in the dialog.
				rtfDXC.SaveFile(dlgSaveFile.FileName);
			}
			catch
			{
			}
		}

		private void mnuClear_Click(object sender, EventArgs e)
		{
			try
			{
				// Clearing restores a header line and empties both search fields, so the next
				// search starts from wildcards.
				rtfDXC.Text = "Live MUF Call / Loc Search form (top 100)" + STRING_THINGS.GetVb_CrLf;
				txtUserCall.Text = "";
				txtUserQra.Text = "";
			}
			catch
			{
			}
		}

		private void cmdHamQth_Click(object sender, EventArgs e)
		{
			try
			{
				clsFORM_THINGS.START_INTERNET_EXPLORER_ETC(USER_THINGS.GetUserDetail.strBrowserPath, USER_THINGS.GetUserDetail.strHamQTHPath + txtUserCall.Text.ToUpper().Trim().Replace("%", ""));
			}
			catch
			{
			}
		}

		private void cmdQrzCq_Click(object sender, EventArgs e)
		{
			try
			{
				clsFORM_THINGS.START_INTERNET_EXPLORER_ETC(USER_THINGS.GetUserDetail.strBrowserPath, USER_THINGS.GetUserDetail.strQRZCqPath + txtUserCall.Text.ToUpper().Trim().Replace("%", ""));
			}
			catch
			{
			}
		}
	}
}
