/*
 * Routes shared application events into one telnet window and its connection, and handles that
 * window's menus, clicks and refreshes. Each data_pull_ handler checks an incoming type string
 * against clsTelForm.myType so that only the matching form instance reacts. UI changes go through
 * this.Invoke with FORM_THINGS delegates, so they run on the form's thread whichever thread raised
 * the event. V7_TNS_StatusUpdate relays socket-server traffic to the DXC window, to the telnet
 * socket and, optionally, to a chat database. A settings change toggles the AGW and keep-alive
 * timers, callbox visibility and window titles, and reconnects a live session.
 */
using Live_MUF;
using System;
using System.Diagnostics;
using System.Net.Sockets;
using System.Threading;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms;
using System.Drawing;


namespace Live_MUF
{
	public partial class frmTelCon : System.Windows.Forms.Form
	{
		#region  Form crap

		public frmTelCon()
		{
			// The lifecycle handlers are subscribed first, and InitializeComponent then builds the
			// designer controls.
			Load += frmTelCon_Load;
			Activated += frmTelCon_Activated;
			FormClosing += frmTelCon_FormClosing;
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
				// Sitting in finally, the base Dispose still runs if disposing the component
				// container throws.
				base.Dispose(disposing);
			}
		}


#endregion
		#region Refresh

		private void refresh_rtf(RichTextBox rtf1)
		{
			try
			{
				// Rich box is resizing:
				rtf1.SuspendLayout();
				// Wrapping Refresh in Suspend/ResumeLayout forces an immediate repaint without
				// intermediate layout passes; any exception is logged through clsERR with the
				// method name.
				rtf1.Refresh();
				rtf1.ResumeLayout();
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("DXC.refresh_rtf(" + ex.ToString() + ")");
			}
		}

		#endregion
		#region RTF Controller

		#region RTF Text and Mouse Events

		// Control redrawing of dxc spotting window as required:
		private void rtfDXC_TextChanged(System.Object sender, System.EventArgs e)
		{
			try
			{
				refresh_rtf(rtfDXC);
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("DXC.rtfDXC_TextChanged(Redraw:  " + ex.ToString() + ")");
			}
		}

		private void rtfTalk_TextChanged(System.Object sender, System.EventArgs e)
		{
			try
			{
				refresh_rtf(rtfTalk);
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("DXC.rtfTalk_TextChanged(Redraw:  " + ex.ToString() + ")");
			}
		}

		// Refresh Menu Option:
		private void mnuRefreshRTF_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				// Setting Visible off and on again hides and re-shows the box, which repaints it.
				// The talk box is cycled only when already shown, so a hidden talk pane stays
				// hidden.
				rtfDXC.Visible = false;
				rtfDXC.Visible = true;
				if (rtfTalk.Visible)
				{
					rtfTalk.Visible = false;
					rtfTalk.Visible = true;
				}
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("DXC.mnuRefreshRTF_Click(Refresh:  " + ex.ToString() + ")");
			}
		}

		#endregion
		private void V7_TNS_StatusUpdate(string strData, string strserve)
		{

			// THIS IS PART OF THE SOCKET SERVER:
			// TO SERVE ANY CLIENTS THAT WANT TELNET DATA (SPOTS, WWV, TO AND FROM OUR TELNET OWNER (THEM).

			STRING_THINGS cs = new STRING_THINGS();

			// IndexOf returns -1 when a phrase is absent, so the sum plus 2 is above zero only if
			// at least one phrase is present. For example, "Connection from x" gives 0 + -1 + 2 =
			// 1, but a line with neither phrase gives 0. Such lines are echoed even when
			// serverEcho is off or strserve is another type. Each of the three stages has its own
			// try block, so a failure in one does not skip the others.
			try
			{
				// UPDATE THE DXC WINODW:
				if ((Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).serverEcho && clsTelForm.myType == strserve) || strData.ToUpper().IndexOf("CONNECTION FROM") + strData.ToUpper().IndexOf("CLIENT AUTHENTICATED FROM") + 2 > 0)
				{
					this.Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[] {
						rtfDXC,
						cs.REMOVE_CARRIAGE_RETURN(strData).Trim() + STRING_THINGS.GetVb_CrLf,
						USER_THINGS.GetUserWindow.boolFormsAutoScroll,
						ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_Warn_colour),
						"",
						ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_fore_colour),
                        USER_THINGS.GetUserWindow.chkAntiFlicker,
						false
					});
				}
			}
			catch
			{
			}
			// SEND AWAY:
			// ONLY IF SERVER IS READ/WRITE (READ ONLY LEAVE THIS!!!!!)

			try
			{
				// A sum of -3 means none of the three control phrases occur; lines starting with
				// "LIVE MUF" or "CONNECTION" are also held back, so only ordinary client text
				// reaches the telnet host.
				if (!Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).read_only && clsTelForm.myType == strserve && strData.ToUpper().IndexOf("CLIENT AUTHENTICATED FROM") + strData.ToUpper().IndexOf("COMMAND:(") + strData.ToUpper().IndexOf("CONNECTION FROM") == -3 && !Strings.UCase(strData).StartsWith("LIVE MUF") & !Strings.UCase(strData).StartsWith("CONNECTION"))
				{
					telnetSocket.SendData(cs.REMOVE_CARRIAGE_RETURN(strData).Trim() + STRING_THINGS.GetVb_CrLf);
				}
			}
			catch
			{
			}

			// IF user wants to log their DX cluster activity?
			if (clsTelForm.clsTelnetTypeSettings.ChatToDb && clsTelForm.myType == "DXC")
			{
				// The database write happens only on DXC-type forms with ChatToDb set; failures
				// are ignored.
				try
				{
					CHAT_TO_DB cdb = new CHAT_TO_DB();
					cdb.ADD_DATA_TO_CHAT_DB(cs.REMOVE_CARRIAGE_RETURN(strData).Trim() + STRING_THINGS.GetVb_CrLf, "DXC");
				}
				catch
				{
				}
			}


		}
		/// <summary>
		/// Frequency is written before callsign, and only on a form whose type reads "DXC" after
		/// upper-casing.
		/// </summary>
		private void data_pull_CAT_MEM_TO_DXC(string callsign, string sfreq)
		{
			// SEND TO DXC
			// RADIO AND MEM(ORY) CALLSIGN FROM DXC...
			try
			{
				if (Strings.UCase(clsTelForm.myType) == "DXC")
				{
					this.Invoke(new FORM_THINGS.enableupdate_textbox(clsFORM_THINGS.update_textbox), new object[] {
						txtSpotFreq,
						sfreq
					});
					this.Invoke(new FORM_THINGS.enableupdate_textbox(clsFORM_THINGS.update_textbox), new object[] {
						txtSpotCall,
						callsign
					});
				}
			}
			catch
			{
				// dont need to do anything about this one
			}
		}
		/// <summary>
		/// The first block needs both changedstuff and a matching type, but the AGW and keep-alive
		/// blocks run on every call and simply follow the current settings.
		/// </summary>
		private void data_pull_TelnetSettings(bool changedstuff, string dxctype)
		{
			// do a few settings can be "set" / "unset" on the fly
			try
			{
				if (changedstuff && dxctype == clsTelForm.myType)
				{

					// LOAD STRING 1
					this.Invoke(new FORM_THINGS.enableupdate_LOAD_STRING_SUB(GET_TEL_TYPE), new object[] { clsTelForm.myType });

					if (clsTelForm.clsTelnetTypeSettings.chkCallboxDisabled)
					{
						// Hiding the callbox also clears its text, so an old recipient is not kept
						// while the box is unused.
						this.Invoke(new FORM_THINGS.enableupdate_Combo_ShowHide(clsFORM_THINGS.update_Combo_ShowHide), new object[] { cboTelConUsers, false });
						this.Invoke(new FORM_THINGS.enableupdate_Combo_text(clsFORM_THINGS.update_Combo_text), new object[] { cboTelConUsers, "" });
					}
					else if (!clsTelForm.clsTelnetTypeSettings.chkCallboxDisabled)
					{
						this.Invoke(new FORM_THINGS.enableupdate_Combo_ShowHide(clsFORM_THINGS.update_Combo_ShowHide), new object[] { cboTelConUsers, true });
					}

					// rename tabs friendly name if exists----------
					if (clsTelForm.clsTelnetTypeSettings.friendlyname.Length > 0)
					{
						// Only a non-empty friendly name changes the titles; the window text
						// becomes "<type> - <name>".
						this.Invoke(new FORM_THINGS.enableupdate_TABBED_FORM_TITLE(clsFORM_THINGS.update_TABBED_FORM_TITLE), new object[] { this, clsTelForm.clsTelnetTypeSettings.friendlyname });
						this.Invoke(new FORM_THINGS.enableupdate_formtext(clsFORM_THINGS.update_formtext), new object[] { this, clsTelForm.myType + " - " + clsTelForm.clsTelnetTypeSettings.friendlyname });
					}

					// a live session reconnects with the new host, port and login
					if (telnetSocket != null && telnetSocket.tcpConnectState && !blnUserDisconn)
					{
						// A session the user closed themselves (blnUserDisconn) is left closed.
						TELNET_CONNECT_UP();
					}
				}

				// ENABLE AGW TERM???
				if (clsTelForm.clsTelnetTypeSettings.chkEnableAGW && clsTelForm.myType == "DXC")
				{
					if (!(tmrAGW.Enabled))
					{
						// The timer is started only if it is stopped, so a running AGW timer is
						// not restarted.
						this.Invoke(new FORM_THINGS.enableupdate_Timer_StartStop(clsFORM_THINGS.update_Timer_StartStop), new object[] { tmrAGW, true });
					}
				}
				else if (!clsTelForm.clsTelnetTypeSettings.chkEnableAGW && clsTelForm.myType == "DXC")
				{

					if (tmrAGW.Enabled)
					{
						this.Invoke(new FORM_THINGS.enableupdate_Timer_StartStop(clsFORM_THINGS.update_Timer_StartStop), new object[] { tmrAGW, false });
						// Stop the service here:
						APP_THINGS appagw = new APP_THINGS();
						// The LIVE_MUF_AGW service is stopped only when the timer was running,
						// i.e. on the enabled-to-disabled change.
						appagw.STOP_SERVICE("LIVE_MUF_AGW");
					}
				}

				// KEEP ALIVE-------
				if (clsTelForm.clsTelnetTypeSettings.KeepAlive)
				{
					if (!(tmrKeepAlive.Enabled))
					{
						// timer to ping the Telnet serve:
						this.Invoke(new FORM_THINGS.enableupdate_Timer_StartStop(clsFORM_THINGS.update_Timer_StartStop), new object[] { tmrKeepAlive, true });
					}
				}
				else if (!clsTelForm.clsTelnetTypeSettings.KeepAlive && tmrKeepAlive.Enabled == true)
				{
					intTimer = 0;
					// The counter reset and stop happen only when keep-alive goes from on to off.
					this.Invoke(new FORM_THINGS.enableupdate_Timer_StartStop(clsFORM_THINGS.update_Timer_StartStop), new object[] { tmrKeepAlive, false });
				}

			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("tnt.mySETTINGS_ALTERED_TelnetSettings" + ex.ToString() + ")");
			}
		}

		private void rtfDXC_MouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{

				rtfSender = new System.Windows.Forms.RichTextBox();
				if (sender.GetType().Name == "RichTextBox")
				{
					// SEND THIS CONTROL TO THAT CONTROL:
					rtfSender = (System.Windows.Forms.RichTextBox)sender;
					// On WWC forms, a selection of 4 to 11 characters (measured before trimming)
					// becomes a private-message prefix. For example, selecting "AB1CD" yields
					// "/MSG AB1CD " with the caret at the end, ready for the message text. It goes
					// to the user combo when the callbox is enabled, otherwise to the command
					// combo.
					if (rtfSender.SelectedText.Length > 3 & rtfSender.SelectedText.Length < 12 & clsTelForm.myType == "WWC")
					{
						if (clsTelForm.clsTelnetTypeSettings.chkCallboxDisabled == false)
						{
							this.cboTelConUsers.Text = "/MSG " + rtfSender.SelectedText.Trim() + " ";
							cboTelCon.Focus();
							cboTelConUsers.SelectionStart = this.cboTelConUsers.Text.Length;
						}
						else
						{
							this.cboTelCon.Text = "/MSG " + rtfSender.SelectedText.Trim() + " ";
							cboTelCon.Focus();
							cboTelCon.SelectionStart = this.cboTelCon.Text.Length;
						}
					}
				}
				rtfSender = new System.Windows.Forms.RichTextBox();
				rtfSender.Dispose();
			}
			catch
			{
			}
		}

		// RECEIVED:---

		private void data_pull_CAT_FREQ_TO_DXC(string sfreq)
		{
			// SEND TO DXC WINDOW
			try
			{
				// Only a form whose type upper-cases to "DXC" takes the radio frequency.
				if (Strings.UCase(clsTelForm.myType) == "DXC")
				{
					this.Invoke(new FORM_THINGS.enableupdate_textbox(clsFORM_THINGS.update_textbox), new object[] {
						txtSpotFreq,
						sfreq
					});
				}
			}
			catch
			{
				// dont need to do anything about this one
			}
		}

		private void data_pull_COMMAND_DATA(string data, string dtype)
		{
			try
			{
				// This match is case-insensitive on both sides, unlike the exact comparisons in
				// most other handlers.
				if (Strings.UCase(clsTelForm.myType) == Strings.UCase(dtype))
				{
					this.Invoke(new FORM_THINGS.enableupdate_Command_Return(clsFORM_THINGS.Command_Return), new object[] { data, cboTelCon });
				}
			}
			catch
			{
			}
		}
		private void data_pull_OIRT_DATA(string CallBox, string FreqBox, string LocBox, string PropsBox, string InfoBox, string DXC_TYPE)
		{
			// pull out any OIRT / RIRT spot data
			try
			{
				if (clsTelForm.myType == DXC_TYPE)
				{
					// The five parsed values and the five spot controls go together to
					// OIRT_Return, which fills the spot fields.
					this.Invoke(new FORM_THINGS.enableupdate_OIRT_Return(clsFORM_THINGS.OIRT_Return), new object[] { CallBox, FreqBox, LocBox, PropsBox, InfoBox, txtSpotCall, txtSpotFreq, txtSpotLoc, txtSpotMode, txtSpotRst, DXC_TYPE });
				}
			}
			catch
			{
			}
		}

		#region Menu Event Handlers

		private void mnuTalkWindow_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				// The splitter and talk box are toggled together, keyed on the talk box's current
				// visibility.
				if (rtfTalk.Visible)
				{
					// HIDE
					splTalk.Visible = false;
					rtfTalk.Visible = false;
				}
				else
				{
					// SHOW
					splTalk.Visible = true;
					rtfTalk.Visible = true;
				}
			}
			catch
			{
			}
		}


		private void mnuTelnetText_Click(System.Object sender, System.EventArgs e)
		{
            // Make sure it is open:
            try
            {
                // Opens the Text Watch node for this form's type; errors are logged rather than
                // thrown.
                clsFORM_LOADERS.MENU_NODE_SELECT(clsTelForm.myType, "Text Watch", true);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("tnt.mnuTelnetText_Click(" + ex.ToString() + ")");
            }
        }
		private void clsTELNET_WATCH_TRIGGER_POPULATE_TELWATCH(string tnw_type, TELNET_WATCH.TELNET_WATCHER tnw)
		{
			// raise this when we have a new teln(e)t(t) setting....
			try
			{
				// Only the form whose type matches keeps the new watch collection; every other
				// form ignores the event.
				if (tnw_type == clsTelForm.myType)
					clsTELNET_WATCH.tnw_collection = tnw;
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("tnt.clsTELNET_WATCH_TRIGGER_POPULATE_TELWATCH_" + clsTelForm.myType + "(" + ex.ToString() + ")");
			}
		}
		private void data_pull_TELNET_WATCH(string teltype)
		{
			// trigger all the telnet watching functions
			try
			{
				// Repopulation uses this form's type and the base .dat path from FILE_THINGS.
				if (teltype == clsTelForm.myType)
					clsTELNET_WATCH.POPULATE_TELNET_WATCH(9, clsTelForm.myType, FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat);
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("tnt.data_pull_TELNET_WATCH_" + clsTelForm.myType + "(" + ex.ToString() + ")");
			}

		}

		#endregion

		#region Combo Text Changes


		// Combo / Text changes
		private void cboTelConUsers_TextChanged(System.Object sender, System.EventArgs e)
		{
			try
			{
				// For KS types, message plus recipient is held to 256 characters. For example, a
				// 5-character recipient gives the message box a MaxLength of 251, and an empty
				// recipient restores 256.
				if (Strings.Mid(clsTelForm.myType, 1, 2) == "KS")
				{
					if (cboTelConUsers.Text.Trim().Length > 0)
					{
						cboTelCon.MaxLength = 256 - cboTelConUsers.Text.Trim().Length;
					}
					else
					{
						if (cboTelCon.MaxLength != 256)
							cboTelCon.MaxLength = 256;
					}
				}
			}
			catch
			{
			}

		}

		/// <summary>
		/// Types are collapsed to a family name by their first two characters: "DX3" becomes "DXC",
		/// "KS1" becomes "KST", and anything else, or any failure, returns the input unchanged.
		/// </summary>
		private string REPLACE_DXC(string s)
		{
			try
			{
				if (Strings.Mid(s, 1, 2) == "DX")
				{
					return "DXC";
				}
				else if (Strings.Mid(s, 1, 2) == "KS")
				{
					return "KST";
				}
				else
				{
					return s;
				}
			}
			catch
			{
				return s;
			}
		}

		#endregion

		private void mnuSpotToSpotTool_Click(System.Object sender, System.EventArgs e)
		{
			// Move back to spotting window:
			try
			{
				// The grabbed spot values are copied straight into the spot fields; no Invoke is
				// used, since a menu click runs on the form's thread.
				txtSpotCall.Text = strGrabSpotCall;
				txtSpotFreq.Text = strGrabSpotFreq;

			}
			catch
			{
			}
		}

		private void mnuSpotToBeacon_Click(System.Object sender, System.EventArgs e)
		{
			// Send Freq and callsign on to Beacon Node:
			try
			{
				// The Beacons node is opened before the event is raised, so it is loaded when the
				// call, frequency and locator arrive.
				clsFORM_LOADERS.MENU_NODE_SELECT("Misc Tools", "Beacons", true);
				publish_data.Raise_DXC_TO_MEM(strGrabSpotCall, strGrabSpotFreq, strGrabSpotLoc);

			}
			catch
			{
			}
		}
		private void data_pull_ENABLE_TNS(bool IsEnabled, string TelType)
		{
			// enable TNS
			try
			{
				if (clsTelForm.myType == TelType)
				{
					// Menu visibility and the start/stop of the socket server both follow
					// IsEnabled.
					this.Invoke(new FORM_THINGS.enableupdate_menuitemVisible(clsFORM_THINGS.update_menuitemVisible), new object[] { mnuEnableTNS, IsEnabled });
					this.Invoke(new FORM_THINGS.enableupdate_SubBool(TNS_START_STOP), new object[] { IsEnabled });
				}
			}
			catch
			{
			}
		}
		private void data_pull_TelnetServeMUF(string data, string dxctype, double freq, double MUF)
		{
			// when we receive a muf signal from the spot parser
			try
			{
				// The text is forwarded only when the type matches and V7_TNS is non-null.
				if (clsTelForm.myType == dxctype && V7_TNS is object)
				{
					USER_THINGS.User_Details myinfo = USER_THINGS.GetUserDetail;

					if (Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).Use_Pipe)
					{
						// With Use_Pipe, lines are joined under one prefix: "a\r\nb" becomes "MUF
						// de <call>: a|b". Otherwise each line gets its own prefix: "MUF de
						// <call>: a\r\nMUF de <call>: b".
						data = "MUF de " + myinfo.strCallsign + ": " + data.Replace(STRING_THINGS.GetVb_CrLf, "|");
					}
					else
					{
						data = "MUF de " + myinfo.strCallsign + ": " + data.Replace(STRING_THINGS.GetVb_CrLf, STRING_THINGS.GetVb_CrLf + "MUF de " + myinfo.strCallsign + ": ");
					}

					if (!Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).use_filters)
					{
						// no active filter....so just forward on:
						V7_TNS.client_add_Data(data + Convert.ToChar(13) + STRING_THINGS.GetVb_Lf, null);
					}
					else
					{
						// With filters on, the spot is sent only if the filter's strfreq list
						// contains the band name wrapped in #, so band B needs "#B#" in the list.
						Filters_And_Prop clsFiltProp = new Filters_And_Prop();
						// Band filter:
						if (DXC_FILTER_OPTIONS.GetDXC_Filters(clsTelForm.myType, DXC_FILTER_OPTIONS.mDXF1, true).strfreq.IndexOf("#" + clsFiltProp.GET_FREQUENCY_BAND(freq) + "#") > -1)
						{
							V7_TNS.client_add_Data(data + Convert.ToChar(13) + STRING_THINGS.GetVb_Lf, null);
						}
					}
				}
			}
			catch
			{
			}
		}
		private void cmdCfm_Click(object sender, EventArgs e)
		{
			// We clicked on the Confirm Loc button....
			try
			{
				// A locator shorter than 6 characters or ending in "MM" is marked unconfirmed in
				// red: "IO91" fails, "IO91WM" passes. Any exception also leaves it unconfirmed.
				if (txtSpotLoc.Text.Length < 6 | txtSpotLoc.Text.EndsWith("MM"))
				{
					blnLocCfm = false;
					txtSpotLoc.ForeColor = Color.Red;
				}
				else
				{
					txtSpotLoc.ForeColor = Color.Black;
					blnLocCfm = true;
				}
			}
			catch
			{
				blnLocCfm = false;
			}
		}
		private void data_pull_LOGGER_TO_DXC( string sData, string TelType)
		{
			// Send the data to the virtual connection
			STRING_THINGS cs = new STRING_THINGS();
			try
			{
				// Send er up...:
				if (Strings.UCase(clsTelForm.myType) == TelType)
					telnetSocket.SendData(cs.REMOVE_CARRIAGE_RETURN(sData).Trim() + STRING_THINGS.GetVb_CrLf);
            }
			catch
			{
			}

		}
		private void data_pull_WEBSPOT_TO_DX_WINDOW(string dxspot, string DXCnumber)
		{
			// from the http spotting proces
			try
			{
				if (Strings.UCase(clsTelForm.myType) == DXCnumber)
				{
					// The connection type is set only if still empty, and the spot is queued
					// through EXTERNAL_ADD_TO_QUEUE rather than sent directly.
					System.Threading.Thread.Sleep(10);
					// Pull in the connectivity status first....
					if (telnetSocket.GET_CONN_TYPE() == "")
						telnetSocket.SET_CONN_TYPE(DXCnumber);
					// SPLIT STUFF
					telnetSocket.EXTERNAL_ADD_TO_QUEUE(dxspot);
				}
			}
			catch
			{
			}

		}
		private void lblDxcFreqLabel_DoubleClick(object sender, EventArgs e)
		{
			// request the current frequency from the radio in cat mode:
			try
			{
                // Both request paths are gated by catFT847 on entry 1 of galterio_log. OmniRig is
                // used only off Mono/Linux with OMNI set; otherwise a direct CAT request goes to
                // the configured port and line settings. The reply arrives through
                // data_pull_LOGGER_FREQ_FROM_CAT.
                if (cls_mirenex.galterio_log[1].catFT847)
                {
                    if (USER_THINGS.GetUserDetail.mono_linux == false & cls_mirenex.galterio_log[1].OMNI) // IF OMNI TRIGGER OMNIRIG:
                    {
                        // Tell omni rig what we want to do and what port we wish to use!
                        new cls_omni("1", myhandle.ToString());

                    }
                    else
                    {
                        // Tell my CAT reader what we want to do and what port we wish to use!        
                        CAT_LOGGER cls_logcat = new CAT_LOGGER();

                        // handle,ftdx3000/ft840/k3/ft897,time,freq,pttoption,COM1-255,9600->4800->1200,stopbit,attempts
                        cls_logcat.REQUEST_CAT(Handle.ToString(), cls_mirenex.galterio_log[1].CatRig, DateTime.UtcNow, -2.0, "-1", cls_mirenex.galterio_log[1].catCommPort, cls_mirenex.galterio_log[1].catBaud, cls_mirenex.galterio_log[1].catStopbit, 1, cls_mirenex.galterio_log[1].RTS, cls_mirenex.galterio_log[1].DTR);
                    }
                }
            }
			catch
			{
			}
		}
		private void data_pull_LOGGER_FREQ_FROM_CAT(double freq, string handle, bool oPoll)
		{
			// got frequency back from the radio via CAT:
			try
			{
				// Only non-poll replies whose handle equals myhandle are shown. The value is
				// multiplied by 1000 and formatted "0.0", with any comma changed to a dot. For
				// example, 14.025 becomes "14025.0" whatever the culture's decimal separator.
				if (myhandle == handle & !oPoll)
				{
					this.Invoke(new FORM_THINGS.enableupdate_textbox(clsFORM_THINGS.update_textbox), new object[] {
						txtSpotFreq,
						STRING_THINGS.NUMBER_TO_STR(freq * 1000, "0.0").Replace(",", ".")
					});
				}
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("tnt.data_pull_LOGGER_FREQ_FROM_CAT(" + ex.ToString() + ")");
			}

		}

		#endregion

		/// <summary>
		/// Each form instance creates its own telnet socket, socket server and helper objects when
		/// it is constructed.
		/// </summary>
		private  socket_to_me telnetSocket = new socket_to_me();
		ERROR_THINGS clsERR = new ERROR_THINGS();
		Live_MUF_SOCKET_SERVER V7_TNS = new Live_MUF_SOCKET_SERVER();
		FORM_LOADERS clsFORM_LOADERS = new FORM_LOADERS();
		TELNET_WATCH clsTELNET_WATCH = new TELNET_WATCH();
		FORM_THINGS clsFORM_THINGS = new FORM_THINGS();
		bool boolSubmitLocToPRIRARIX = true;
		string miniLocCheck = "";
		string miniSpotMode = "";
		string miniSpotFreq = "";
		mdlText_to_voice clsTEXT_TO_VOICE = new mdlText_to_voice();
		int intMemMaxT = 500;
	}
}
