/*
 * Handles the context menus, spot entry and socket events of the telnet window for the one
 * connection type held in clsTelForm.myType. Socket callbacks ignore other types, and they change
 * form text through Invoke because they may arrive off the UI thread. The shared field rtfSender
 * is pointed at whichever rich text box opened the context menu, so Save, Clear and Copy act on
 * that box. The mnuFreeze caption doubles as a pause flag: "Pause" means running and "Resume"
 * means paused. A keep-alive timer sends periodic text and reconnects after a drop, and
 * SUBMIT_DX_SPOT either sends a DX command or, in simulate mode, queues a fixed-width spot line
 * locally.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Threading;
using System.ComponentModel;
using System.Diagnostics;

namespace Live_MUF
{
	public partial class frmTelCon : System.Windows.Forms.Form
	{
		/// <summary>
		/// Opens the settings node "Filters" for this connection type, and reports a failure to the
		/// error handler rather than to the window.
		/// </summary>
		private void mnuFilters_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				clsFORM_LOADERS.MENU_NODE_SELECT(clsTelForm.myType, "Filters", true);
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("tnt.mnuFilters_Click(" + ex.ToString() + ")");
			}

		}

		private void mnuSave_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				rtfSender = new System.Windows.Forms.RichTextBox();
				dlgSaveFile.FileName = clsTelForm.myType + "_Window";
				// The clicked item's owner is the context menu, and its SourceControl is the box
				// the menu was opened on; dlgSaveFile_FileOk saves whatever rtfSender holds, so it
				// must be set before the dialog is shown.
				rtfSender = (RichTextBox)(((ContextMenuStrip)((ToolStripMenuItem)sender).Owner).SourceControl);
				// ShowDialog blocks, and a confirmed file name raises dlgSaveFile_FileOk, which
				// writes rtfSender to that file.
				dlgSaveFile.ShowDialog();
				rtfSender = new System.Windows.Forms.RichTextBox();
				rtfSender.Dispose();
			}
			catch
			{
			}
		}

		private void dlgSaveFile_FileOk(System.Object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Keeps the current caption so that the finally block restores it whether the save
			// succeeds or throws.
			string strFreez = mnuFreeze.Text;
			try
			{
				// The caption is set to the paused state "Resume", and the 100 ms sleep passes
				// before the box is written to disk.
				mnuFreeze.Text = "Resume";
				System.Threading.Thread.Sleep(100);
				rtfSender.SaveFile(dlgSaveFile.FileName);
			}
			catch
			{
			}
			finally
			{
				mnuFreeze.Text = strFreez;
			}

		}

		private void mnuCopy_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				// strCopyText is filled by ctxRFT_Menu_Opening from the selection at the moment
				// the menu opened, and it is empty when nothing was selected.
				Clipboard.SetDataObject(strCopyText);
			}
			catch
			{
			}
		}

		private void mnuTelnetCommands_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				clsFORM_THINGS.Telnet_Command_Menus(clsTelForm.myType + " Commands");
			}
			catch
			{
			}
		}

		private void cboTelCon_Enter(System.Object sender, System.EventArgs e)
		{
			try
			{
				// Places the caret after the last character with a zero-length selection, so
				// typing on entry appends instead of replacing the text.
				cboTelCon.Select((cboTelCon.Text).Length, 0);
			}
			catch
			{
			}
		}

		private void mnuHelp_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				// REPLACE_DXC maps the type before it is lowercased and given the suffix " help"
				// to name the help form.
				clsFORM_LOADERS.HELP_FORMS(REPLACE_DXC(clsTelForm.myType).ToLower() + " help");
			}
			catch 
			{
			}
		}

		private void mnuClear_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				rtfSender = new System.Windows.Forms.RichTextBox();
				// Same lookup as in mnuSave_Click: the menu's SourceControl decides which box is
				// cleared.
				rtfSender = (RichTextBox)(((ContextMenuStrip)((ToolStripMenuItem)sender).Owner).SourceControl);
				mnuFreeze.Text = "Resume";
				System.Threading.Thread.Sleep(100);
				// The main DXC box gets the plain window heading, and any other box the menu was
				// opened on gets the talk, personal and chat heading.
				if (rtfSender == rtfDXC)
				{
					rtfSender.Text = "Live MUF " + clsTelForm.myType + " Window" + STRING_THINGS.GetVb_CrLf;
				}
				else
				{
					rtfSender.Text = "Live MUF " + clsTelForm.myType + " Talk, Personal and Chat Window" + STRING_THINGS.GetVb_CrLf;
				}
				// Sets "Pause" whatever the caption was before clearing, and the catch does the
				// same, so a failure does not leave the window paused.
				mnuFreeze.Text = "Pause";
				rtfSender = new System.Windows.Forms.RichTextBox();
				rtfSender.Dispose();
			}
			catch
			{
				mnuFreeze.Text = "Pause";
			}

		}

		/// <summary>
		/// Ignores state changes for other connection types. For example, type "DXC", friendly name
		/// " node " and state X give the caption "DXC NODE X".
		/// </summary>
		private void telnetSocket_ConnectionState(socket_to_me.enumTelnetConnState enmState, string strConnType)
		{
			try
			{
				if (strConnType == clsTelForm.myType)
				{
					this.Invoke(new FORM_THINGS.enableupdate_formtext(clsFORM_THINGS.update_formtext), new object[] { this, clsTelForm.myType + " " + clsTelForm.clsTelnetTypeSettings.friendlyname.Trim().ToUpper() + " " + enmState.ToString()});
				}
			}
			catch(Exception ex)
			{
				try
				{

					USER_THINGS.User_WindowsData userWindow = USER_THINGS.GetUserWindow;
					// If building the caption fails, the exception text is written to the main box
					// in the warning colour, also through Invoke, and a second failure is
					// swallowed.
					this.Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[] { rtfDXC, "STATE_ERROR: " + ex.ToString(), userWindow.boolFormsAutoScroll, ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_Warn_colour), STRING_THINGS.GetVb_CrLf, ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_fore_colour), userWindow.chkAntiFlicker, false});
				}
				catch 
				{
				}

			}
		}

		/// <summary>
		/// Does nothing once boolThreadStopper is set. strData is not used here; an arrival for
		/// this type only triggers a worker thread.
		/// </summary>
		private void telnetSocket_DataArrived(string strData, string strConnType)
		{
			try
			{
				if (boolThreadStopper) return;
				if (strConnType == clsTelForm.myType)
				{
					//DON'T REMOVE THE LINE OF CODE BELOW
					string strResult = clsTelForm.myType.Substring(0, 2);
					// Only types starting with DX, WW, BB or KS start a worker; a type shorter
					// than two characters makes Substring throw, and the catch reports it.
					if (strResult == "DX" | strResult == "WW" | strResult == "BB" | strResult == "KS")
					{
						// Counts this arrival toward the periodic memory flush on the UI thread,
						// before the running-thread test, so arrivals that start no worker are
						// counted too.
						this.Invoke(new FORM_THINGS.enableupdate_LOAD_EMPTY_SUB(MEM_MANAGE));
						// At most one worker runs at a time: while the previous thread is still
						// Running, this arrival starts nothing.
						if (thrDataIncoming != null && thrDataIncoming.ThreadState == System.Threading.ThreadState.Running) { return; }
						if (!boolThreadStopper)
						{
							//Hiccup if DX and WW arrive at the same time OR BB & DX
							if (strResult == "DX")
							{
								// The prefix selects the worker, for example "WWC" gives "WW",
								// which selects WWC_DATA_INCOMING_THREAD.
								thrDataIncoming = new System.Threading.Thread(DXC_DATA_INCOMING_THREAD);
							}
							else if (strResult == "WW")
							{
								thrDataIncoming = new System.Threading.Thread(WWC_DATA_INCOMING_THREAD);
							}
							else if (strResult == "BB")
							{
								thrDataIncoming = new System.Threading.Thread(BBS_DATA_INCOMING_THREAD);
							}
							else if (strResult == "KS")
							{
								thrDataIncoming = new System.Threading.Thread(KST_DATA_INCOMING_THREAD);
							}
							// A background thread does not keep the process alive on exit, and its
							// priority comes from the application's "CALC" setting.
							thrDataIncoming.IsBackground = true;
							thrDataIncoming.Priority = APP_THINGS.GetPriority("CALC", ThreadPriority.Normal, true);
							// A thread just created is never alive, so this test always passes and
							// the worker starts.
							if (!thrDataIncoming.IsAlive) thrDataIncoming.Start();
						}
					}
				}
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("tnt.telnetSocket_DataArrived(" + ex.ToString() + ")");
			}
		}

		/// <summary>
		/// Counts calls in intMemManage and flushes once the count exceeds intMemMaxT. With
		/// intMemMaxT = 3 the fourth call flushes and resets the count to 0, so one call in every
		/// intMemMaxT + 1 flushes.
		/// </summary>
		private void MEM_MANAGE()
		{
			try
			{
				intMemManage = intMemManage + 1;
				if (intMemManage > intMemMaxT)
				{
					intMemManage = 0;
					MemoryManagement clsMemMan = new MemoryManagement();
					clsMemMan.FlushMemory(0);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Brings the timer's running state into line with the KeepAlive setting: it starts the
		/// timer only if stopped and stops it only if running, so repeated calls change nothing
		/// once the two agree.
		/// </summary>
		private void KEEP_ALIVE()
		{
			try
			{
				if (clsTelForm.clsTelnetTypeSettings.KeepAlive)
				{
					if (!(tmrKeepAlive.Enabled))
					{
						tmrKeepAlive.Start();
					}
				}
				else if (tmrKeepAlive.Enabled)
				{
					tmrKeepAlive.Stop();
				}
			}
			catch
			{
			}
		}

		private void tmrKeepAlive_Tick(System.Object sender, System.EventArgs e)
		{
			try
			{
				// If keep-alive was switched off, KEEP_ALIVE stops the timer and this tick does
				// nothing more.
				if (!clsTelForm.clsTelnetTypeSettings.KeepAlive) { KEEP_ALIVE(); return; } //to catch close
				intTimer++;
				// intTimer counts ticks up to KeepAliveTime times 60. For example, KeepAliveTime 5
				// acts on the 300th tick, and the count then restarts from 0.
				if (intTimer >= (clsTelForm.clsTelnetTypeSettings.KeepAliveTime * 60))
				{
					intTimer = 0;
					// After a disconnect made by the user, neither the keep-alive text nor the
					// reconnect is sent.
					if (!blnUserDisconn)
					{
						//Keepalive code
						USER_THINGS.User_WindowsData userWindow = USER_THINGS.GetUserWindow;
						// Keep-alive text is sent only while connected, and the optional "...Keep
						// Alive..." notice follows when chkKeepAliveShow is set.
						if (telnetSocket.tcpConnectState)
						{
							//The method will check and send real or modified keepalive text
							telnetSocket.SendData(clsTelForm.keepalivetext);
							try
							{
								if (clsTelForm.clsTelnetTypeSettings.chkKeepAliveShow) clsFORM_THINGS.update_RTF(rtfDXC, "...Keep Alive..." + STRING_THINGS.GetVb_CrLf, userWindow.boolFormsAutoScroll, ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_Warn_colour), "", ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_fore_colour), userWindow.chkAntiFlicker, false);
							}
							catch
							{
							}
						}
						// Tested on its own rather than as an else, so the state is read again
						// after any keep-alive send in this tick.
						if (!(telnetSocket.tcpConnectState))
						{
							//Connection Manager
							try
							{
								clsFORM_THINGS.update_RTF(rtfDXC, STRING_THINGS.GetVb_CrLf + "Connection lost..." + STRING_THINGS.GetVb_CrLf, userWindow.boolFormsAutoScroll, ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_Warn_colour), "", ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_fore_colour), userWindow.chkAntiFlicker, false);
								// The notice and disconnect text go out before TELNET_CONNECT_UP,
								// and their failures are swallowed so that the reconnect still
								// runs.
								if (telnetSocket != null) telnetSocket.SendData(clsTelForm.disconnecttext);
							}
							catch
							{
							}
							TELNET_CONNECT_UP();
						}
					}
				}

			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("tnt.tmrDxcEvents_Tick(" + ex.ToString() + ")");
			}
		}

		private void mnuAlarms_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				// Alarms and DDE use the type mapped by REPLACE_DXC, while Filters, Call Watch,
				// OIRT and VOR use the raw type.
				clsFORM_LOADERS.MENU_NODE_SELECT(REPLACE_DXC(clsTelForm.myType), "Alarms", true);
			}
			catch
			{
			}
		}

		private void mnuDDE_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				clsFORM_LOADERS.MENU_NODE_SELECT(REPLACE_DXC(clsTelForm.myType), "DDE", true);
			}
			catch 
			{
			}
		}

		private void txtSpotRst_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter (character code 13) in the report box submits the spot, and Handled keeps the
			// key out of the text box.
			if (STRING_THINGS.STR_TO_ASC(e.KeyChar.ToString()) == 13)
			{
				SUBMIT_DX_SPOT();
				e.Handled = true;
			}
		}


		/// <summary>
		/// Validates the callsign and frequency, builds a cluster DX command, stores the callsign
		/// and locator and starts a web update, then either queues a simulated spot or sends the
		/// command, and finally clears the inputs.
		/// </summary>
		private void SUBMIT_DX_SPOT()
		{
			ADO_SQL_STRING clsADO = new ADO_SQL_STRING();
			USER_THINGS.User_WindowsData userWindow = USER_THINGS.GetUserWindow;
			try
			{
				CALL_LOCS clsCallLocs = new CALL_LOCS();
				clsLiveMufCalcs clsCalc = new clsLiveMufCalcs();
				// Called first so that the timer state follows the current keep-alive setting.
				KEEP_ALIVE(); //to catch close

				// Cleared before any early return, so they stay empty unless a locator of six
				// characters is stored below.
				DxcSpotcallsign = "";
				DxcSpotlocator = "";

				// An empty callsign box returns silently, with no message and no fields cleared.
				if ((txtSpotCall.Text).Trim().Length == 0) return;

				// Check callsign is valid syntax
				string strSpotLine = clsCallLocs.VALIDATE_CALLSIGN((txtSpotCall.Text).Trim(), true, 5, false); 

				// A mode of "UNKNOWN" is shortened to "?" inside the angle brackets.
				string strMode = (txtSpotMode.Text).Replace("UNKNOWN", "?");
				// Check locator is valid syntax
				string strLocCheck = "";
				try {
					// A checked locator of six characters ending "MM" loses its last pair, so
					// "JO01MM" becomes "JO01". If the check throws, strLocCheck stays empty and
					// the spot goes on without a DX locator.
					strLocCheck = clsCalc.CHECK_LOCATOR_SYNTAX(txtSpotLoc.Text);
					if (strLocCheck.Length == 6 && (strLocCheck.Substring(strLocCheck.Length - 2, 2) == "MM"))
					{
						strLocCheck = strLocCheck.Substring(0, 4);
					}
				}
				catch (Exception ex) {
					clsERR.ERR_HND("txtSpotRst_Click-strDxLocatorFUF(" + ex.ToString() + ")");
				}
				string strDxLocatorFUF = strLocCheck.Trim();
				// A validation result containing "ERROR" is shown in the warning colour, focus
				// returns to the callsign box, and nothing is sent.
				if (strSpotLine.IndexOf("ERROR") > -1)
				{
					try
					{
						clsFORM_THINGS.update_RTF(rtfDXC, strSpotLine.Replace(STRING_THINGS.GetVb_CrLf, "") + STRING_THINGS.GetVb_CrLf, userWindow.boolFormsAutoScroll, ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_Warn_colour), "", ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_fore_colour), userWindow.chkAntiFlicker, false);
					}
					catch
					{
					}
					txtSpotCall.Focus();
					return;
				}
				// A frequency that is not numeric stops the submission in the same way, with focus
				// on the frequency box.
				if(!NUMBER_THINGS.IS_NUMBER(txtSpotFreq.Text))
				{
					try
					{
						clsFORM_THINGS.update_RTF(rtfDXC, "ERROR: " + txtSpotFreq.Text + ", not a numeric value" + STRING_THINGS.GetVb_CrLf, userWindow.boolFormsAutoScroll, ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_Warn_colour), "", ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_fore_colour), userWindow.chkAntiFlicker, false);
					}
					catch
					{
					}
					txtSpotFreq.Focus();
					return;
				}

				//Create line for DX cluster
				strSpotLine = "DX " + txtSpotCall.Text.Trim() + " " + txtSpotFreq.Text.Trim().Replace(",", ".") + " ";
				if (!(clsTelForm.clsTelnetTypeSettings.chkFlipLocs))
				{
					// The own locator comes first. For example, "IO91WM", mode "ES", DX locator
					// "FN42" and report "59" give "...IO91WM<ES>FN42 59". The own locator needs at
					// least six characters, or Substring throws into the catch below, and the DX
					// locator is cut to at most six.
					strSpotLine = strSpotLine + "" + ((USER_THINGS.GetUserDetail.strLocator).Substring(0, 6)) + "<" + strMode + ">" + ((strDxLocatorFUF + "      ").Substring(0, 6).Trim()) + " " + (txtSpotRst.Text).Trim();
				}
				else
				{
					// With chkFlipLocs set, the DX locator comes first and the own locator after
					// the mode.
					strSpotLine = strSpotLine + "" + ((strDxLocatorFUF + "      ").Substring(0, 6).Trim()) + "<" + strMode + ">" + (USER_THINGS.GetUserDetail.strLocator).Substring(0, 6) + " " + (txtSpotRst.Text).Trim();
				}

				try
				{
					// The echo appears only when enabled and not simulating, wrapped in <<< >>> in
					// the input colour.
					if (clsTelForm.clsTelnetTypeSettings.chkEcho & mnuSimulate.Text != "Cancel Sim")
					{
						clsFORM_THINGS.update_RTF(rtfDXC, "<<<" + strSpotLine.Replace(STRING_THINGS.GetVb_CrLf, "") + ">>>" + STRING_THINGS.GetVb_CrLf, userWindow.boolFormsAutoScroll, ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_Input_colour), "", ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_fore_colour), userWindow.chkAntiFlicker, false);
					}
				}
				catch
				{
				}

				// Checked again, and only a result of six or more characters stores the pair; a
				// four-character locator like "JO01" skips the database and the web update.
				strDxLocatorFUF = clsCalc.CHECK_LOCATOR_SYNTAX(strDxLocatorFUF);
				if (strDxLocatorFUF.Length >= 6)
				{
					DxcSpotcallsign = txtSpotCall.Text;
					DxcSpotlocator = strDxLocatorFUF.Substring(0, 6);
					//Only add to db if checkmark is on
					if ((!(clsTelForm.clsTelnetTypeSettings.chkSubmitSim) & mnuSimulate.Text == "Cancel Sim") | !(blnLocCfm)) boolSubmitLocToPRIRARIX = false; else boolSubmitLocToPRIRARIX = true; 

					// Just above, boolSubmitLocToPRIRARIX is false when simulating with
					// chkSubmitSim off or when blnLocCfm is not set. The local database entry is
					// written with the current UTC time either way, then SingleCallLocWebUpdate
					// runs on a background thread.
					clsCallLocs.Add_update_Callsign_Locator_only_database(DxcSpotcallsign, DxcSpotlocator, clsADO.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow, "-", " ", ":", true), false);
					thrSingleCallLocUpdate = new System.Threading.Thread(SingleCallLocWebUpdate);
					thrSingleCallLocUpdate.Priority = APP_THINGS.GetPriority("NET", ThreadPriority.Normal, true);
					thrSingleCallLocUpdate.IsBackground = true;
					thrSingleCallLocUpdate.Start();
				}
				// Simulate mode builds a fixed-width "DX de" line locally instead of sending a
				// command to the cluster.
				if (mnuSimulate.Text == "Cancel Sim")
				{
					string strSimSpot = null;
					string strSimLocs = null;
					strSimSpot = "DX de ";
					// The spotter call is cut to seven characters and given a colon, padded to
					// eight, so "G4ABC" gives "G4ABC:  ".
					strSimSpot += ((txtSpotterCall.Text.Trim() + "       ").Substring(0, 7).Trim() + ":                ").Substring(0, 8);
 					// The frequency is formatted as "0.0" with a dot and right-aligned by taking
 					// the last 11 characters. For example, "50110" gives "   50110.0 ", followed
 					// by one more space.
 					strSimSpot = strSimSpot + (("            " + STRING_THINGS.NUMBER_TO_STR(NUMBER_THINGS.STR_TO_NUM(txtSpotFreq.Text.Trim().Replace(",", ".")), "0.0").Replace(",", ".") + " ").Substring((("            " + STRING_THINGS.NUMBER_TO_STR(NUMBER_THINGS.STR_TO_NUM(txtSpotFreq.Text.Trim().Replace(",", ".")), "0.0").Replace(",", ".") + " ").Length) - 11)) + " ";
					// The DX callsign is cut to 12 characters and padded to a fixed width of 13.
					strSimSpot += ((txtSpotCall.Text.Trim() + "            ").Substring(0, 12).Trim() + "             ").Substring(0, 13);
					string strSpotterLocater = clsCallLocs.Find_Locator(txtSpotterCall.Text.Trim());
					if (!(clsTelForm.clsTelnetTypeSettings.chkFlipLocs))
					{
						// Trailing spaces make the locator part at least 31 characters long, so
						// the cut to exactly 31 that follows cannot run short.
						strSimLocs = (strSpotterLocater + "      ").Substring(0, 6).Trim() + "<" + strMode + ">" + ((strDxLocatorFUF + "      ").Substring(0, 6).Trim()) + " " + (txtSpotRst.Text).Trim() + "                               ";
					}
					else
					{
						strSimLocs = " " + ((strDxLocatorFUF + "      ").Substring(0, 6).Trim()) + "<" + strMode + ">" + ((strSpotterLocater + "      ").Substring(0, 6).Trim()) + " " + (txtSpotRst.Text).Trim() + "                               ";
					}
					//force maximum
					strSimSpot += (strSimLocs).Substring(0, 31);
					
					// Appends UTC hours and minutes as HHMM plus "Z", for example 9:05 gives
					// "0905Z".
					strSimSpot = strSimSpot + Convert.ToString(System.DateTime.UtcNow.Hour).PadLeft(2, Convert.ToChar("0")) + Convert.ToString(System.DateTime.UtcNow.Minute).PadLeft(2, Convert.ToChar("0")) + "Z";
					//HOLD SIM SPOT FOR LATER ADD
					if (!(clsTelForm.clsTelnetTypeSettings.chkAddDataToDb))
					{
						// With chkAddDataToDb off, the simulated spot is rebuilt and processed
						// here; the frequency passed is divided by 1000, so 50110 becomes 50.11.
						DXC_PROCESS clsDXCProcess = new DXC_PROCESS();
						PROCESSED_DXC_DATA clsProcData = new PROCESSED_DXC_DATA();
						System.String strTIME_DATE_SQL = clsADO.CREATE_SQL_FRIENDLY_DATE(System.DateTime.UtcNow, "-", " ", ":", true);
						System.String strTemp = clsProcData.RECREATE_DX_SPOT(txtSpotterCall.Text.Trim() + ": " + STRING_THINGS.NUMBER_TO_STR(NUMBER_THINGS.STR_TO_NUM(txtSpotFreq.Text.Trim().Replace(",", ".")), "0.0").Replace(",", ".") + " " + txtSpotCall.Text.Trim() + " " + strSimLocs.Substring(0, 31) + " ",  txtSpotterCall.Text.Trim(), txtSpotCall.Text.Trim(), System.DateTime.UtcNow, (NUMBER_THINGS.STR_TO_NUM(txtSpotFreq.Text.Trim().Replace(",", ".")) / 1000), STRING_THINGS.GetVb_CrLf, false, false, false);
						//clean the preclean
						strTemp = strTemp.Replace("++++", "+").Replace("+++", "+").Replace("++", "+").Replace("++", "+");
						// Runs of plus signs are collapsed first, then the line is cleaned with
						// this type's dupe_check and dupe_minutes settings.
						clsDXCProcess.CLEAN_DXC_DATA(strTemp, clsTelForm.clsTelnetTypeSettings.dupe_check, clsTelForm.clsTelnetTypeSettings.dupe_minutes, true, strTIME_DATE_SQL, "", true);
					}
					//ADD To QUEUE
					telnetSocket.EXTERNAL_ADD_TO_QUEUE(strSimSpot.Replace("<UNKNOWN>", "<?>") + System.Convert.ToChar(13).ToString() + STRING_THINGS.GetVb_Lf);
				}
				else
				{
					// Outside simulate mode the command goes to the cluster with CRLF. The
					// simulated line above is only put in the socket's own queue with CR and LF.
					telnetSocket.SendData(strSpotLine.Replace("<UNKNOWN>", "<?>") + STRING_THINGS.GetVb_CrLf);
				}
				// The inputs are cleared only after success, and the frequency is kept unless
				// chkClearQrgSpotTool is set.
				txtSpotCall.Text = "";
				txtSpotLoc.Text = "";
				txtSpotRst.Text = "";
				//Clear QRG MUF Tool
				if (clsTelForm.clsTelnetTypeSettings.chkClearQrgSpotTool)
				{
					txtSpotFreq.Text = "";
				}
				// blnLocCfm is reset, so the next spot computes boolSubmitLocToPRIRARIX as false
				// unless the flag is set again.
				blnLocCfm = false;
			}
			catch (Exception ex)
			{
				// Any failure is shown in the main box and also passed to the error handler.
				string strErr = ex.ToString();
				try
				{
					clsFORM_THINGS.update_RTF(rtfDXC, "ERROR: " + strErr + STRING_THINGS.GetVb_CrLf, userWindow.boolFormsAutoScroll, ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_Warn_colour), "", ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_fore_colour), userWindow.chkAntiFlicker, false);
				}
				catch
				{
				}
				clsERR.ERR_HND("tnt.SUBMIT_DX_SPOT(" + strErr + ")");
			}
		}

		private void mnuCallWatch_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				// Call Watch, OIRT and VOR each open their own settings node for the raw type.
				clsFORM_LOADERS.MENU_NODE_SELECT(clsTelForm.myType, "Call Watch", true);
			}
			catch 
			{
			}
		}

		private void mnuOIRT_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				clsFORM_LOADERS.MENU_NODE_SELECT(clsTelForm.myType, "OIRT", true);
			}
			catch 
			{
			}
		}

		private void mnuVOR_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				clsFORM_LOADERS.MENU_NODE_SELECT(clsTelForm.myType, "VOR", true);
			}
			catch 
			{
			}
		}

		private void mnuFreeze_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				// The caption is the pause state, and resuming also sends the keep-alive text.
				if (mnuFreeze.Text == "Pause")
				{
					mnuFreeze.Text = "Resume";
				}
				else
				{
					mnuFreeze.Text = "Pause";
					telnetSocket.SendData(clsTelForm.keepalivetext);
				}
			}
			catch 
			{
			}
		}

		/// <summary>
		/// Resets the dynamic menu items, records the selection of the box that opened the menu,
		/// then offers spot-tool and beacon items for a selected spot line or callsign details for
		/// a short selection.
		/// </summary>
		private void ctxRFT_Menu_Opening(System.Object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				USER_THINGS.User_Details userDetail = USER_THINGS.GetUserDetail;

				clsLiveMufCalcs clsCalc = new clsLiveMufCalcs();
				CALL_LOCS clsCallLocs = new CALL_LOCS();
				DXCC_ETC clsDXCC = new DXCC_ETC();
				STRING_THINGS clsString = new STRING_THINGS();

				mnuDxcc1.Text = "";
				mnuDxcc2.Text = "";
				strGrabSpotCall = "";
				strGrabSpotFreq = "";
				strGrabSpotLoc = "";
				
				
				mnuDxcc1.Visible = false; mnuDxcc2.Visible = false; mnuDxcc3.Visible = false; mnuCopy.Enabled = false; mnuSpotToSpotTool.Visible = false; mnuSpotToBeacon.Visible = false;
				
				rtfSender = new System.Windows.Forms.RichTextBox();
				ContextMenuStrip ctxMenu = ctxRFT_Menu;
				
				rtfSender = (RichTextBox)(ctxMenu.SourceControl);
				if (rtfSender.SelectedText.Trim().Length > 0)
				{
					strCopyText = rtfSender.SelectedText;
					mnuCopy.Enabled = true;
				}
				else
				{
					strCopyText = "";
				}
				// A spot line is more than 70 characters and starts with "DX DE " in any case; the
				// padding lets short text be compared without Substring throwing.
				if (strCopyText.Trim().Length > 70 & ((strCopyText.Trim() + "       ").Substring(0, 6).ToUpper()) == "DX DE ")
				{
					//DX/WWV
					try {

						mnuSpotToSpotTool.Text = "";
						SPOT_ELEMENT_LOOKUPS clsSpotLook = new SPOT_ELEMENT_LOOKUPS();
						strGrabSpotCall = clsSpotLook.GET_DXCALL_FROM_SPOT(strCopyText.Trim(), false);
						// The spot frequency is multiplied by 1000 with a dot decimal, so 50.11
						// becomes "50110".
						strGrabSpotFreq = (clsSpotLook.GET_FREQ_FROM_SPOT(strCopyText.Trim()) * 1000).ToString().Replace(",", ".");
						strGrabSpotLoc = clsCalc.CHECK_LOCATOR_SYNTAX(clsCallLocs.Find_Locator(strGrabSpotCall));
						mnuSpotToSpotTool.Text = strGrabSpotCall + " on " + strGrabSpotFreq + " to Spot tool?";
						mnuSpotToBeacon.Text = strGrabSpotCall + " on " + strGrabSpotFreq + " to beacon list?";
						mnuDxcc3.Visible = true; mnuSpotToSpotTool.Visible = true; mnuSpotToBeacon.Visible = true;
					}
					catch  
					{
					}
				}
				else if (strCopyText.Trim().Length > 0 & strCopyText.Trim().Length < 16)
				{
					//CALLSIGN
					mnuDxcc1.Text = clsString.REMOVE_CARRIAGE_RETURN(strCopyText).Trim();
					// Selections of 1 to 15 characters are treated as a callsign, and a validation
					// result longer than one character counts as valid.
					string strValid = clsCallLocs.VALIDATE_CALLSIGN(mnuDxcc1.Text, false, 0, true);
					if (strValid.Length > 1)
					{
						mnuDxcc1.Visible = true;
						mnuDxcc3.Visible = true;
						//GET LOCATOR
						DXCC_ETC.DXCC_INFO strDXCC = default(DXCC_ETC.DXCC_INFO);
						strDXCC = clsDXCC.FIND_DXCC(strValid);
						// An empty country name means the prefix was not found, so only the bare
						// callsign item is shown.
						if ((strDXCC.CountryName).Length > 0)
						{
							mnuDxcc1.Text = "Call?: " + mnuDxcc1.Text;
							string strStaticLoc = clsCalc.CHECK_LOCATOR_SYNTAX(strDXCC.strLocator);
							// The country's static locator is kept as a fallback, and the locator
							// stored for the callsign is preferred.
							strDXCC.strLocator = clsCalc.CHECK_LOCATOR_SYNTAX(clsCallLocs.Find_Locator(strValid));  //Check call locator as its more correct
							double dkms = 0;
							double dmiles = 0;
							double dngmiles = 0;
							// A six-character callsign locator is used as is; otherwise the static
							// locator is used and marked "??".
							if (strDXCC.strLocator.Length == 6)
							{
								// The results come back through the ref arguments and are rounded
								// with Convert.ToInt32 for the menu text.
								clsCalc.WGS84_QRB_QTF(clsCalc.CALCULATE_LATITUDE(userDetail.strLocator), clsCalc.CALCULATE_LONGITUDE(userDetail.strLocator), clsCalc.CALCULATE_LATITUDE(strDXCC.strLocator), clsCalc.CALCULATE_LONGITUDE(strDXCC.strLocator), true, false, ref dkms, ref dmiles, ref dngmiles);
								ToolStripMenuItem mnuCallItem = mnuDxcc1; mnuCallItem.Text = mnuCallItem.Text + ((" in " + strDXCC.strLocator) + ", QRB = " + Convert.ToInt32(dkms).ToString() + "km, QTF = " + Convert.ToInt32(dmiles).ToString());
							}
							else if (strStaticLoc.Length == 6)
							{
								clsCalc.WGS84_QRB_QTF(clsCalc.CALCULATE_LATITUDE(userDetail.strLocator), clsCalc.CALCULATE_LONGITUDE(userDetail.strLocator), clsCalc.CALCULATE_LATITUDE(strStaticLoc), clsCalc.CALCULATE_LONGITUDE(strStaticLoc), true, false, ref dkms, ref dmiles, ref dngmiles);
								ToolStripMenuItem mnuStaticItem = mnuDxcc1; mnuStaticItem.Text = mnuStaticItem.Text + ((" in " + strStaticLoc) + "??, QRB = " + Convert.ToInt32(dkms).ToString() + "km, QTF = " + Convert.ToInt32(dmiles).ToString());
							}
							// The second line shows the country, first prefix, ITU and CQ zones
							// and continent.
							mnuDxcc2.Text = "DXCC: " + strDXCC.CountryName + " (" + strDXCC.FirstPrefix + "), ITU: " + strDXCC.ITU_Zone + ", CQ: " + strDXCC.CQ_Zone + ", Area: " + strDXCC.continent;
							mnuDxcc2.Visible = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("tnt.ctxRtfMenu_Popup(" + ex.ToString() + ")");
			}
			finally
			{
				try
				{
					// Runs on every opening, even after an error: rtfSender is replaced by a new
					// box that is disposed at once, and the opening counts toward MEM_MANAGE.
					rtfSender = new System.Windows.Forms.RichTextBox();
					rtfSender.Dispose();
					MEM_MANAGE();
				}
				catch
				{
				}
			}
		}

		private void mnuSimulate_Click(System.Object sender, System.EventArgs e)
		{
			// The caption of mnuSimulate is the mode flag that SUBMIT_DX_SPOT reads. Simulate
			// shows the spotter-call box, hides the QRB, QTF and MUF labels and disables
			// cboTelCon.
			if (mnuSimulate.Text == "Cancel Sim")
			{
				mnuSimulate.Text = "Simulate";
                txtSpotterCall.Visible = false;
				lblSpotterCall.Visible = false;
				lblQTF.Visible = true;
				lblQRB.Visible = true;
				lblMufInd.Visible = true;
				cboTelCon.Enabled = true;
				cmdSubmitSpot.Text = "Add Spot";
			}
			else
			{
				mnuSimulate.Text = "Cancel Sim";
				txtSpotterCall.Visible = true;
                lblSpotterCall.Visible = true;
				lblQTF.Visible = false;
				lblQRB.Visible = false;
				lblMufInd.Visible = false;
				cboTelCon.Enabled = false;
				cmdSubmitSpot.Text = "Simulate";
			}
		}

		private void tmrAGW_Tick(System.Object sender, System.EventArgs e)
		{
			try
			{
				// Each tick with AGW enabled starts a new background poll thread, without checking
				// whether the previous one has finished.
				if (clsTelForm.clsTelnetTypeSettings.chkEnableAGW)
				{
					thrAGW = new System.Threading.Thread(POLL_AGW);
					thrAGW.IsBackground = true;
					thrAGW.Priority = APP_THINGS.GetPriority("NET", ThreadPriority.Normal, true);
					thrAGW.Start();
				}
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("tnt.tmrAGW_Tick(" + ex.ToString() + ")");
			}
		}

		private void POLL_AGW()
		{
			try
			{
				// Runs off the UI thread, so errors go to the error handler instead of the window.
				telnetSocket.AGW_DB_SUCK("", clsTelForm.clsTelnetTypeSettings.chkAllAGW, "AGW");
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("tnt.POLL_AGW(" + ex.ToString() + ")");
			}
		}

		private void mnuEnableTNS_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				// The caption is the state: "Disable TNS" means the server is running.
				if (mnuEnableTNS.Text == "Disable TNS")
				{
					TNS_START_STOP(false);
				}
				else
				{
					mnuEnableTNS.Text = "Disable TNS";
					// The server is created only when null; stopping sets it to null, so the next
					// enable builds a new one.
					if (V7_TNS == null) V7_TNS = new Live_MUF_SOCKET_SERVER();
					V7_TNS.Start_Connection(Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true));
				}
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("tnt.mnuEnableTNS_Click(" + ex.ToString() + ")");
			}
		}

		private void TNS_START_STOP(bool SeeMe)
		{
			try
			{
				// false stops the server and clears it; true only updates SetLocal on the existing
				// server, and an exception from either branch is swallowed.
				if (!SeeMe) 
				{
					mnuEnableTNS.Text = "Enable TNS";
					V7_TNS.Stop_Connection();
					V7_TNS = null;
				}
				else
				{
					V7_TNS.SetLocal = Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true);
				}
			}
			catch
			{
			}
		}

		private void V7_TNS_start_listener(string strData, string strserve)
		{
			STRING_THINGS clsString = new STRING_THINGS();
			try
			{
				// Echo happens only when the server's serverEcho is set and the event names this
				// connection type.
				if (Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).serverEcho & clsTelForm.myType == strserve)
				{
					USER_THINGS.User_WindowsData userWindow = USER_THINGS.GetUserWindow;
					this.Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[] { rtfDXC, clsString.REMOVE_CARRIAGE_RETURN(strData).Trim() + STRING_THINGS.GetVb_CrLf, userWindow.boolFormsAutoScroll, ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_Warn_colour), "", ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_fore_colour), userWindow.chkAntiFlicker, false });
				}
			}
			catch
			{
			}
			// Storing chat does not depend on the echo above: it needs ChatToDb and type "DXC",
			// and it always stores under "DXC".
			if (clsTelForm.clsTelnetTypeSettings.ChatToDb & clsTelForm.myType == "DXC")
			{
				try
				{
					CHAT_TO_DB clsDb = new CHAT_TO_DB();
					clsDb.ADD_DATA_TO_CHAT_DB(clsString.REMOVE_CARRIAGE_RETURN(strData).Trim() + STRING_THINGS.GetVb_CrLf, "DXC");
				}
				catch
				{
				}
			}
		}

		private void V7_TNS_stop_listener(string strData, string strserve)
		{
			STRING_THINGS clsString = new STRING_THINGS();
			try
			{
				if (Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).serverEcho & clsTelForm.myType == strserve)
				{
					USER_THINGS.User_WindowsData userWindow = USER_THINGS.GetUserWindow;
					this.Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[] { rtfDXC, clsString.REMOVE_CARRIAGE_RETURN(strData).Trim() + STRING_THINGS.GetVb_CrLf, userWindow.boolFormsAutoScroll, ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_Warn_colour), "", ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_fore_colour), userWindow.chkAntiFlicker, false });
				}
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("tnt.V7_TNS_stop_listener" + ex.ToString() + ")");
			}
			// The stop listener tests strserve against the type instead of "DXC", and it still
			// stores under "DXC".
			if (clsTelForm.clsTelnetTypeSettings.ChatToDb & clsTelForm.myType == strserve)
			{
				try
				{
					CHAT_TO_DB clsDb = new CHAT_TO_DB();
					clsDb.ADD_DATA_TO_CHAT_DB(clsString.REMOVE_CARRIAGE_RETURN(strData).Trim() + STRING_THINGS.GetVb_CrLf, "DXC");
				}
				catch
				{
				}
			}
		}
	}
}
