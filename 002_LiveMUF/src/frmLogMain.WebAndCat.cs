/*
 * Event handlers for the logger form. They maintain the IOTA, DXCC and award lookup lists, open
 * web lookups and send DX cluster commands for the context-menu callsign, handle clipboard actions
 * on the callsign box and reset the search tab. They also pass frequency and mode between the form
 * and the rig over CAT. The data_pull_ methods are callbacks that act only once initialStart is
 * true and when the handle or logger number they get matches this logger, and they push UI changes
 * through Invoke. Long jobs (DXCC/IOTA updates, award import) disable their button first and rely
 * on the matching data_pull_ callback to refresh the lists and enable it again. Per-log settings
 * are read from cls_mirenex.galterio_log at index ilog_Num.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Live_MUF
{
	public partial class frmLogMain : Form
	{
		/// <summary>
		/// Saves one IOTA entry and then reloads every IOTA list. On success it does the same as
		/// IOTA_REFRESH, also resets txtCounty and the only-DXCC box, and then moves the grid back
		/// to the row that was selected before.
		/// </summary>
		private void cmd_iota_update_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				ADD_DATA clsADD_DATA = new ADD_DATA();
				string strSelect = null;

				// this is to make sure that when record changed we return to the correct iota when not raise data
				try
				{
					// SelectedCells[0] throws when no cell is selected, and the catch then leaves
					// an empty id so the reselect step is skipped.
					strSelect = grid_iota.Rows[grid_iota.SelectedCells[0].RowIndex].Cells["iota_id"].Value.ToString();
				}
				catch
				{
					strSelect = "";
				}

				// The finally block resets the cursor, even when the update or the reload throws.
				this.Cursor = Cursors.WaitCursor;
				// The IOTA id is the continent and number joined by a dash, for example "EU" and
				// "005" give "EU-005". The only-DXCC text goes through STR_TO_NUM before the Int32
				// conversion.
				if (clsADD_DATA.UPDATE_IOTA(cbo_iota_Cont.Text + "-" + cbo_iota_number.Text, txt_iota_name.Text, txt_iota_dxcc.Text, Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(txt_iota_only_dxcc.Text))) == true)
				{
					clsLogLookups.POPULATE_GRID_VIEW(grid_iota, 1067, 1000, "", cls_mirenex.galterio_log[ilog_Num].user_resize);
					clsLogLookups.POPULATE_IOTA(cboIota, " ORDER BY iota_id", "", false);

					// One copy of cboIota's items fills the three other IOTA combos, and clearing
					// them first stops entries being added twice.
					string[] Iota = new string[cboIota.Items.Count];

					cboIota.Items.CopyTo(Iota, 0);
					search_iota.Items.Clear();
					cbo_home_iota.Items.Clear();
					cbo_dxs_iota.Items.Clear();
					search_iota.Items.AddRange(Iota);
					cbo_home_iota.Items.AddRange(Iota);
					cbo_dxs_iota.Items.AddRange(Iota);
					cbo_dxs_iota.Text = "NONE";
					txtCounty.Text = "NONE";
					search_iota.Text = "NONE";
					cboIota.Text = "NONE";
					cbo_home_iota.Text = "NONE";
					txt_iota_only_dxcc.Text = "0";
					// select the previous iota
					if (strSelect.Length > 0)
					{
						// A linear scan that stops at the first row whose iota_id matches. If the
						// id is no longer present, the grid keeps whatever current cell the reload
						// gave it.
						foreach (DataGridViewRow DataGridViewRow_1 in grid_iota.Rows)
						{
							if (grid_iota.Rows[DataGridViewRow_1.Index].Cells["iota_id"].Value.ToString() == strSelect)
							{
								grid_iota.CurrentCell = grid_iota.Rows[DataGridViewRow_1.Index].Cells[0];
								break;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("log.cmd_iota_update_Click(" + ex.ToString() + ")");
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Toggles the log panel, and the width goes back to 288 each time it is shown, whatever
		/// width it had before.
		/// </summary>
		private void spltLogger_DoubleClick(System.Object sender, System.EventArgs e)
		{
			try
			{
				if (pnlLog.Visible == true)
				{
					pnlLog.Visible = false;
				}
				else
				{
					pnlLog.Width = 288;
					pnlLog.Visible = true;
				}
			}
			catch
			{
			}
		}

		private void mnuShowTalk_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				// The talk splitter and rtfTalk are shown and hidden together, based on whether
				// rtfTalk is visible.
				if (rtfTalk.Visible == true)
				{
					SplTalk.Visible = false;
					rtfTalk.Visible = false;
				}
				else
				{
					SplTalk.Visible = true;
					rtfTalk.Visible = true;
				}
			}
			catch
			{
			}
		}

		private void mnuEMCTEST_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				// Puts a fixed callsign into the entry box and gives it focus.
				txtCallsign.Text = "EMCTEST";
				txtCallsign.Focus();
			}
			catch
			{
			}
		}

		private void Web_Hamcall_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				// The context callsign is uppercased, trimmed and stripped of "%", then added to
				// the user's configured base path and opened in the configured browser. Any
				// failure is swallowed with no message.
				clsFORM_THINGS.START_INTERNET_EXPLORER_ETC(USER_THINGS.GetUserDetail.strBrowserPath, USER_THINGS.GetUserDetail.strHAMCALLPath + TCallForContext.ToUpper().Trim().Replace("%", ""));
			}
			catch
			{
			}
		}

		private void Web_MMM_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Same as the other web lookups, but this one adds a fixed query suffix after the
				// callsign.
				clsFORM_THINGS.START_INTERNET_EXPLORER_ETC(USER_THINGS.GetUserDetail.strBrowserPath, USER_THINGS.GetUserDetail.strMMMPath + TCallForContext.ToUpper().Trim().Replace("%", "") + "&suche_news=1");
			}
			catch
			{
			}
		}

		private void Web_Qrz_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				clsFORM_THINGS.START_INTERNET_EXPLORER_ETC(USER_THINGS.GetUserDetail.strBrowserPath, USER_THINGS.GetUserDetail.strQRZPath + TCallForContext.ToUpper().Trim().Replace("%", ""));
			}
			catch
			{
			}
		}

		private void Web_HamQTH_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				clsFORM_THINGS.START_INTERNET_EXPLORER_ETC(USER_THINGS.GetUserDetail.strBrowserPath, USER_THINGS.GetUserDetail.strHamQTHPath + TCallForContext.ToUpper().Trim().Replace("%", ""));
			}
			catch
			{
			}
		}

		private void DXC_Manager_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				// Switches to the DXC tab first and puts focus on the submit box, then raises the
				// "SHOW/DXQSL <call>" command with CRLF through publish_data.
				tabLog.SelectedTab = tabLog.TabPages["tab_dxc"];
				cboDXCSubmit.Focus();
				Filters_And_Prop clsFilter = new Filters_And_Prop();
				publish_data.Raise_LOGGER_TO_DXC("SHOW/DXQSL " + TCallForContext.ToUpper().Trim().Replace("%", "") + STRING_THINGS.GetVb_CrLf, strDXCtext);
			}
			catch
			{
			}
		}

		private void ctxCallsign_cut_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				// Cut copies the text to the clipboard before clearing the box, so the text is
				// cleared even when there was nothing to copy.
				Clipboard.SetDataObject((Tcm.Text));
				Tcm.Text = "";
			}
			catch
			{
			}
		}

		private void ctxCallsign_copy_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				Clipboard.SetDataObject((Tcm.Text));
			}
			catch
			{
			}
		}

		private void ctxCallsign_paste_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				// Paste does nothing when the clipboard text is blank or only whitespace. Longer
				// text is cut to MaxLength, for example 14 characters with MaxLength 10 keeps the
				// first 10.
				string str = Clipboard.GetText();
				if (str.Trim().Length > 0)
				{
					if (str.Length > Tcm.MaxLength)
					{
						Tcm.Text = str.Substring(0, Tcm.MaxLength);
					}
					else
					{
						Tcm.Text = str;
					}
				}
			}
			catch
			{
			}
		}

		private void ctxCallsign_Delete_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				Tcm.Text = "";
			}
			catch
			{
			}
		}

		private void mnuHelp_Click(object sender, System.EventArgs e)
		{
			// This handler has no try block, so an exception from HELP_FORMS is not caught here.
			FORM_LOADERS clsFORM_LOADERS = new FORM_LOADERS();
			clsFORM_LOADERS.HELP_FORMS("GALTERIO Logger");
		}

		private void cmdUpdateDxccFromWeb_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				// Only Yes goes ahead, and No or Cancel leave everything as it was.
				if (clsFORM_THINGS.YN_MESSAGE("This will update the DXCC values to the ones that PRIRARIX uses (Takes around 5 minutes)." + STRING_THINGS.GetVb_CrLf + "ARE YOU REALLY SURE YOU WANT TO DO THIS?????", "Update the DXCC values to the ones that PRIRARIX uses", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
				{
					// The button stays disabled until data_pull_LOGGER_DXCC_UPDATE enables it
					// again and sets its text to the returned header.
					this.cmdUpdateDxccFromWeb.Enabled = false;
					this.cmdUpdateDxccFromWeb.Text = "Updating.....";
					// start downloading new file
					ADD_DATA clsADD_DATA = new ADD_DATA();
					clsADD_DATA.UPDATE_DXCC(LoggerHandle);
				}
			}
			catch
			{
			}
		}

		private void data_pull_LOGGER_DXCC_UPDATE(string strHeader, IntPtr LoggerPointer)
		{
			try
			{
				// Only the logger whose handle matches reacts. The three Invokes run on the UI
				// thread one after another, so the lists are reloaded before the button is
				// enabled.
				if (initialStart == true & LoggerHandle == LoggerPointer)
				{
					this.Invoke(new FORM_THINGS.enableupdate_LOAD_EMPTY_SUB(DXCC_REFRESH));
					this.Invoke(new FORM_THINGS.enableupdate_Cmd_enable(clsFORM_THINGS.update_Cmd_enable), cmdUpdateDxccFromWeb, true);
					this.Invoke(new FORM_THINGS.enableupdate_Cmd_text(clsFORM_THINGS.update_Cmd_text), cmdUpdateDxccFromWeb, strHeader);
				}
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("log.data_pull_LOGGER_DXCC_UPDATE(" + ex.ToString() + ")");
			}
		}

		private void DXCC_REFRESH()
		{
			try
			{
				// Reloads the DXCC grid in reference order and rebuilds cboDXCC. Its items are
				// then copied into the search and home combos, and those two combos take cboDXCC's
				// current text.
				clsLogLookups.POPULATE_GRID_VIEW(grid_dxcc, 1024, 25, " ORDER BY dxcc_ref,is_primary,alternate_ref ", cls_mirenex.galterio_log[ilog_Num].user_resize);
				clsLogLookups.POPULATE_DXCC(cboDXCC, lblDxccInfo, 1);
				string[] dxcc = new string[cboDXCC.Items.Count];
				cboDXCC.Items.CopyTo(dxcc, 0);
				search_DXCC.Items.Clear();
				cbo_home_dxcc.Items.Clear();
				search_DXCC.Items.AddRange(dxcc);
				cbo_home_dxcc.Items.AddRange(dxcc);
				search_DXCC.Text = cboDXCC.Text;
				cbo_home_dxcc.Text = cboDXCC.Text;
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("log.DXCC_REFRESH(" + ex.ToString() + ")");
			}
		}

		private void CLEAR_SEARCH()
		{
			// make field empty and refresh grid
			try
			{
				// Each search filter goes back to its default text. The two tri-state checkboxes
				// return to Indeterminate and the record limit returns to 1000.
				search_DXCC.Text = "1: Q";
				search_state.Text = "1:NONE";
				search_iota.Text = "NONE";
				search_prop.Text = "NON";
				search_mode.Text = "NON";
				Search_Award.Text = "NONE";
				Search_operator.Text = "0: ALLOPS - IO00OO";
				search_contest.Text = "1";
				search_call.Text = "";
				search_loc.Text = "";
				search_min_freq.Text = "";
				search_max_freq.Text = "";
				search_qrb.Text = "";
				search_dxmanager.Text = "";
				search_county.Text = "";
				txt_log_start.Text = "";
				txt_log_finish.Text = "";
				search_cq.Text = "";
				search_itu.Text = "";
				search_ok.CheckState = CheckState.Indeterminate;
				chkSearchIncXband.CheckState = CheckState.Indeterminate;
				cboSearchNumberRecs.Text = "1000";
				Search_type.Text = "Normal";

				// DataSource is set to null before Rows.Clear, because DataGridView throws when
				// rows are cleared on a grid still bound to a list.
				grid_log_search.DataSource = null;
				grid_log_search.Rows.Clear();
				grid_log_search.Columns.Clear();
			}
			catch
			{
			}
		}

		private void search_clear_Click(System.Object sender, System.EventArgs e)
		{
			CLEAR_SEARCH();
		}

		private void data_pull_LOGGER_MEM_TO_DXC(string callsign, string sfreq)
		{
			try
			{
				// Fills the spot frequency and callsign only when this log's mem_to_logger setting
				// is on.
				if (cls_mirenex.galterio_log[ilog_Num].mem_to_logger == true)
				{
					this.Invoke(new FORM_THINGS.enableupdate_textbox(clsFORM_THINGS.update_textbox), txtSpotFreq, sfreq);
					this.Invoke(new FORM_THINGS.enableupdate_textbox(clsFORM_THINGS.update_textbox), txtSpotCall, callsign);
				}
			}
			catch
			{
			}
		}

		private void DxcUser_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				tabLog.SelectedTab = tabLog.TabPages["tab_dxc"];
				cboDXCSubmit.Focus();
				Filters_And_Prop clsFilter = new Filters_And_Prop();
				// Same flow as DXC_Manager_Click, but it sends "SHOW/USER <call>" instead.
				publish_data.Raise_LOGGER_TO_DXC("SHOW/USER " + TCallForContext.ToUpper().Trim().Replace("%", "") + STRING_THINGS.GetVb_CrLf, strDXCtext);
			}
			catch
			{
			}
		}

		private void mnuOIRT_Click(object sender, System.EventArgs e)
		{
			try
			{
				FORM_LOADERS clsFORM_LOAD = new FORM_LOADERS();
				// "L" plus logger_Number names this logger as the target. data_pull_OIRT_DATA
				// compares DXC_TYPE with the same string, so only this window takes the reply.
				clsFORM_LOAD.MENU_NODE_SELECT("L" + logger_Number, "OIRT", true);
			}
			catch
			{
			}
		}

		private void mnuVOR_Click(object sender, System.EventArgs e)
		{
			try
			{
				FORM_LOADERS clsFORM_LOAD = new FORM_LOADERS();
				clsFORM_LOAD.MENU_NODE_SELECT("L" + logger_Number, "VOR", true);
			}
			catch
			{
			}
		}

		private void data_pull_OIRT_DATA(string CallBox, string FreqBox, string LocBox, string PropsBox, string InfoBox, string DXC_TYPE)
		{
			try
			{
				if ("L" + logger_Number == DXC_TYPE)
				{
					// OIRT_Return fills the spot call, frequency, locator, mode and RST boxes.
					// AFTER_OIRT then switches to the DXC tab, and Invoke is synchronous, so the
					// boxes are filled before the tab change.
					this.Invoke(new FORM_THINGS.enableupdate_OIRT_Return(clsFORM_THINGS.OIRT_Return), CallBox, FreqBox, LocBox, PropsBox, InfoBox, txtSpotCall, txtSpotFreq, txtSpotLoc, txtSpotMode, txtSpotRst, DXC_TYPE);
					this.Invoke(new FORM_THINGS.enableupdate_LOAD_EMPTY_SUB(AFTER_OIRT));
				}
			}
			catch
			{
			}
		}

		private void grid_log_search_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				// A double-click anywhere in the search results opens the QSO context menu at the
				// mouse position.
				ctxQso.Show(Cursor.Position);
			}
			catch
			{
			}
		}

		private void AFTER_OIRT()
		{
			try
			{
				tabLog.SelectTab("tab_dxc");
			}
			catch
			{
			}
		}

		private void data_pull_LOGGER_CALL_FREQ_FROM_BANDMAP(string sCall, double freq, string lognumber)
		{
			try
			{
				// Both the logger number and initialStart must match. A callsign of one character
				// or fewer is ignored, and so is a frequency of zero or less, so the other field
				// can still be updated.
				if (lognumber == logger_Number & initialStart == true)
				{
					if (sCall.Length > 1)
					{
						this.Invoke(new FORM_THINGS.enableupdate_textbox(clsFORM_THINGS.update_textbox), txtCallsign, sCall);
					}
					if (freq > 0)
					{
						this.Invoke(new FORM_THINGS.enableupdate_textbox(clsFORM_THINGS.update_textbox), txtFreq, freq.ToString());
					}
				}
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("log.data_pull_LOGGER_CALL_FREQ_FROM_BANDMAP(" + ex.ToString() + ")");
			}
		}

		private void data_pull_LOGGER_FREQ_FROM_CAT(double freq, string handle, bool oPOLL)
		{
			try
			{
				// The plain handle is the normal CAT reply. When the reply comes from polling,
				// txtFreq is updated only while lblRecordNumber is not numeric, so a record being
				// edited is not overwritten.
				if (handle == LoggerHandle.ToString() & initialStart == true)
				{
					if (oPOLL == true)
					{
						if (NUMBER_THINGS.IS_NUMBER(lblRecordNumber.Text) == false)
						{
							this.Invoke(new FORM_THINGS.enableupdate_textbox(clsFORM_THINGS.update_textbox), txtFreq, freq.ToString());
						}
					}
					else
					{
						this.Invoke(new FORM_THINGS.enableupdate_textbox(clsFORM_THINGS.update_textbox), txtFreq, freq.ToString());
					}
				}
				else if (handle == LoggerHandle.ToString() + "lblDxccFreqLabel" & initialStart == true & oPOLL == false)
				{
					// The frequency is multiplied by 1000 and formatted with "0.0", so 14.0745
					// becomes 14074.5. Replacing "," with "." keeps a dot as the separator under
					// locales that use a comma.
					this.Invoke(new FORM_THINGS.enableupdate_textbox(clsFORM_THINGS.update_textbox), txtSpotFreq, STRING_THINGS.NUMBER_TO_STR(freq * 1000, "0.0").Replace(",", ".").ToString());
				}
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("log.data_pull_LOGGER_FREQ_FROM_CAT(" + ex.ToString() + ")");
			}
		}

		private void data_pull_LOGGER_MODE_FROM_CAT(string rigmode, string handle, bool oPOLL)
		{
			try
			{
				// Uses the same handle and polling checks as the frequency callback. The mode goes
				// to cboMode1 only while no record number is shown, unless the reply did not come
				// from polling.
				if (handle == LoggerHandle.ToString() & initialStart == true)
				{
					if (oPOLL == true)
					{
						if (NUMBER_THINGS.IS_NUMBER(lblRecordNumber.Text) == false)
						{
							this.Invoke(new FORM_THINGS.enableupdate_Combo_text(clsFORM_THINGS.update_Combo_text), cboMode1, rigmode);
						}
					}
					else
					{
						this.Invoke(new FORM_THINGS.enableupdate_Combo_text(clsFORM_THINGS.update_Combo_text), cboMode1, rigmode);
					}
				}
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("log.data_pull_LOGGER_MODE_FROM_CAT(" + ex.ToString() + ")");
			}
		}

		private void data_pull_EYE_CAT_TO_RIG(double freq, string Logger_Num)
		{
			try
			{
				// Frequencies of zero or less and calls for other loggers are dropped. The rig
				// write itself runs on the UI thread through Invoke.
				if (initialStart == true && logger_Number == Logger_Num && freq > 0.0D)
				{
					this.Invoke(new EYE_CAT_TO_RIG(raise_EYE_CAT_TO_RIG), freq);
				}
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("log.data_pull_EYE_CAT_TO_RIG(" + ex.ToString() + ")");
			}
		}

		private void raise_EYE_CAT_TO_RIG(double freq)
		{
			try
			{
				// A rig write happens only when raising is on, the form is started and this log's
				// catFT847 flag is set.
				if (publish_data.blnRaise == true && initialStart == true && cls_mirenex.galterio_log[ilog_Num].catFT847 == true)
				{
					// The OMNI path is used only when it is not running on Mono/Linux and OMNI is
					// on. In every other case the frequency goes through SUBMIT_CAT with this
					// log's serial port settings.
					if (!USER_THINGS.GetUserDetail.mono_linux & cls_mirenex.galterio_log[ilog_Num].OMNI == true)
					{
						cls_omni cls_omni = new cls_omni(logger_Number, LoggerHandle.ToString());
						cls_omni.SET_RIG_FREQ(freq);
					}
					else
					{
						clsCAT_LOGGER.SUBMIT_CAT(LoggerHandle.ToString(), cls_mirenex.galterio_log[ilog_Num].CatRig, System.DateTime.UtcNow, freq, "", cls_mirenex.galterio_log[ilog_Num].catCommPort, cls_mirenex.galterio_log[ilog_Num].catBaud, cls_mirenex.galterio_log[ilog_Num].catStopbit, 1, cls_mirenex.galterio_log[ilog_Num].DTR, cls_mirenex.galterio_log[ilog_Num].RTS);
					}
				}
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("log.raise_EYE_CAT_TO_RIG(" + ex.ToString() + ")");
			}
		}

		private void tmrCat_Tick(System.Object sender, System.EventArgs e)
		{
			try
			{
				// Polls the rig only when the non-OMNI CAT path is active and no record number is
				// shown.
				if (publish_data.blnRaise == true && initialStart == true && cls_mirenex.galterio_log[ilog_Num].catFT847 == true && cls_mirenex.galterio_log[ilog_Num].OMNI == false)
				{
					if (NUMBER_THINGS.IS_NUMBER(lblRecordNumber.Text) == false)
					{
						clsCAT_LOGGER.REQUEST_CAT(LoggerHandle.ToString(), cls_mirenex.galterio_log[ilog_Num].CatRig, System.DateTime.UtcNow, -2, "-1", cls_mirenex.galterio_log[ilog_Num].catCommPort, cls_mirenex.galterio_log[ilog_Num].catBaud, cls_mirenex.galterio_log[ilog_Num].catStopbit, 1, cls_mirenex.galterio_log[ilog_Num].RTS, cls_mirenex.galterio_log[ilog_Num].DTR);
					}
				}
				else if (cls_mirenex.galterio_log[ilog_Num].catFT847 == false)
				{
					tmrCat.Stop();
				}
			}
			catch
			{
			}
		}

		private void lblDxccFreqLabel_DoubleClick(System.Object sender, System.EventArgs e)
		{
			try
			{
				if (publish_data.blnRaise == true && initialStart == true && cls_mirenex.galterio_log[ilog_Num].catFT847 == true)
				{
					if (!USER_THINGS.GetUserDetail.mono_linux & cls_mirenex.galterio_log[ilog_Num].OMNI == true)
					{
						// The suffixed handle sends the reply to the spot frequency branch of
						// data_pull_LOGGER_FREQ_FROM_CAT, not to txtFreq.
						cls_omni cls_omni = new cls_omni(logger_Number, LoggerHandle.ToString() + "lblDxccFreqLabel");
					}
					else
					{
						clsCAT_LOGGER.REQUEST_CAT(LoggerHandle.ToString() + "lblDxccFreqLabel", cls_mirenex.galterio_log[ilog_Num].CatRig, System.DateTime.UtcNow, -2, "-1", cls_mirenex.galterio_log[ilog_Num].catCommPort, cls_mirenex.galterio_log[ilog_Num].catBaud, cls_mirenex.galterio_log[ilog_Num].catStopbit, 1, cls_mirenex.galterio_log[ilog_Num].RTS, cls_mirenex.galterio_log[ilog_Num].DTR);
					}
				}
			}
			catch
			{
			}
		}

		private void mnuClear_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				RichTextBox rtfText = null;
				rtfText = new RichTextBox();
				// Finds the RichTextBox the context menu was opened on through the menu's
				// Owner.SourceControl, so one handler serves both text windows.
				rtfText = (RichTextBox)((ContextMenuStrip)((ToolStripMenuItem)sender).Owner).SourceControl;

				// rtfDXC gets the DX cluster header line, and any other box gets the talk window
				// header.
				if (ReferenceEquals(rtfText, rtfDXC))
				{
					rtfText.Text = "Live MUF " + strDXCtext + " Window" + STRING_THINGS.GetVb_CrLf;
				}
				else
				{
					rtfText.Text = "Live MUF " + strDXCtext + " Talk, Personal and Chat Window" + STRING_THINGS.GetVb_CrLf;
				}
				rtfText = new RichTextBox();
				rtfText.Dispose();
			}
			catch
			{
			}
		}

		private void mnuIotaAddUniqueDxcc_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				if (clsFORM_THINGS.YN_MESSAGE("This will add the new 'only DXCC' field to the IOTA table (you only need to do this once).", "only DXCC to IOTA", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
				{
					this.Cursor = Cursors.WaitCursor;

					// Runs SQL statement "1079" for the current database type on the logger
					// database, without a background thread. The IOTA lists are reloaded only when
					// the statement succeeds.
					if (ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL("1079" + ADO_BASE.GetCon.strDatabaseType, "", "", "", "", "", "", "", "", "", ""), ADO_BASE.DataBaseType.logger, false))
					{
						this.IOTA_REFRESH();
						MessageBox.Show("Success.", " 'only DXCC' added...", MessageBoxButtons.OK);
					}
					else
					{
						MessageBox.Show("Failed! See error log for reason", " 'only DXCC' not added...", MessageBoxButtons.OK);
					}

					this.Cursor = Cursors.Default;
				}
			}
			catch
			{
				// The cursor is reset here too, because an exception skips the reset inside the
				// try.
				this.Cursor = Cursors.Default;
			}
		}

		private void cmdUpdateIotaFromWeb_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				// Same confirmation flow as the DXCC update. The button is enabled again by
				// data_pull_LOGGER_IOTA_UPDATE.
				if (clsFORM_THINGS.YN_MESSAGE("This will update the IOTA values to the ones that PRIRARIX uses (Takes around 5 minutes)." + STRING_THINGS.GetVb_CrLf + "ARE YOU REALLY SURE YOU WANT TO DO THIS?????", "Update the IOTA values to the ones that PRIRARIX uses", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
				{
					this.cmdUpdateIotaFromWeb.Enabled = false;
					this.cmdUpdateIotaFromWeb.Text = "Updating.....";
					// start downloading new file
					ADD_DATA clsADD_DATA = new ADD_DATA();
					clsADD_DATA.UPDATE_IOTA(LoggerHandle);
				}
			}
			catch
			{
			}
		}

		private void data_pull_LOGGER_IOTA_UPDATE(string strHeader, IntPtr LoggerPointer)
		{
			try
			{
				// Uses the same handle check and Invoke order as the DXCC callback, but reloads
				// the IOTA lists.
				if (initialStart == true & LoggerHandle == LoggerPointer)
				{
					this.Invoke(new FORM_THINGS.enableupdate_LOAD_EMPTY_SUB(IOTA_REFRESH));
					this.Invoke(new FORM_THINGS.enableupdate_Cmd_enable(clsFORM_THINGS.update_Cmd_enable), cmdUpdateIotaFromWeb, true);
					this.Invoke(new FORM_THINGS.enableupdate_Cmd_text(clsFORM_THINGS.update_Cmd_text), cmdUpdateIotaFromWeb, strHeader);
				}
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("log.data_pull_LOGGER_IOTA_UPDATE(" + ex.ToString() + ")");
			}
		}

		private void IOTA_REFRESH()
		{
			try
			{
				// Rebuilds the IOTA grid and cboIota, copies the items into the search, home and
				// DX station combos, and sets all four to "NONE".
				clsLogLookups.POPULATE_GRID_VIEW(grid_iota, 1067, 1000, "", cls_mirenex.galterio_log[ilog_Num].user_resize);
				clsLogLookups.POPULATE_IOTA(cboIota, " ORDER BY iota_id", "", false);

				string[] Iota = new string[cboIota.Items.Count];

				cboIota.Items.CopyTo(Iota, 0);
				search_iota.Items.Clear();
				cbo_home_iota.Items.Clear();
				cbo_dxs_iota.Items.Clear();
				search_iota.Items.AddRange(Iota);
				cbo_home_iota.Items.AddRange(Iota);
				cbo_dxs_iota.Items.AddRange(Iota);
				cbo_dxs_iota.Text = "NONE";
				search_iota.Text = "NONE";
				cboIota.Text = "NONE";
				cbo_home_iota.Text = "NONE";
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("log.IOTA_REFRESH(" + ex.ToString() + ")");
			}
		}

		private void mnuCompactDatabase_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				// Runs only for database type "a" or "q", in either case. Any other type does
				// nothing and shows no message.
				if (ADO_BASE.GetCon.strDatabaseType.ToLower() == "a" | ADO_BASE.GetCon.strDatabaseType.ToLower() == "q")
				{
					if (clsFORM_THINGS.YN_MESSAGE("This will compact your logbook databases" + STRING_THINGS.GetVb_CrLf + "Please check the error file after this as this could trash the file.." + STRING_THINGS.GetVb_CrLf + "ARE YOU REALLY SURE YOU WANT TO DO THIS?????", "Compact SQLite database", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
					{
						this.Cursor = Cursors.WaitCursor;
						ADO_ACCESS.MS_ACCESS_COMPACT(ADO_BASE.GetCon.strDbPathLogger, ADO_BASE.DataBaseType.logger);
						this.Cursor = Cursors.Default;
						MessageBox.Show("Compact complete, please check the error file just in case...", "Compact SQLite database", MessageBoxButtons.OK);
					}
				}
			}
			catch (Exception ex)
			{
				// A local ERROR_THINGS instance is created here for the log entry.
				ERROR_THINGS clsERR = new ERROR_THINGS();
				clsERR.ERR_HND("log.mnuCompactDatabase_Click(" + ex.ToString() + ")");
				this.Cursor = Cursors.Default;
			}
		}

		private void cboAwardType_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				ComboBox cboAward = (ComboBox)sender;

				// The partner combo's name comes from the last character of the sender's name, so
				// a sender named "...3" pairs with "cboAwardId3". Find only searches pnlLog's
				// direct children, and [0] throws into the catch when no such combo exists.
				string AwardId = "cboAwardId" + cboAward.Name.Substring(cboAward.Name.Length - 1, 1);
				ComboBox cboAward2 = (ComboBox)pnlLog.Controls.Find(AwardId, false)[0];

				if (cboAward.Text == "NONE")
				{
					// The DXCC passed on is the text after the first colon, trimmed, so "1: Q"
					// gives "Q". Text with no colon is passed whole, because IndexOf returns -1.
					clsLogLookups.POPULATE_AWARD(cboAward2, "NONE", false, cboDXCC.Text.Substring(cboDXCC.Text.IndexOf(":") + 1).Trim());
				}
				else
				{
					clsLogLookups.POPULATE_AWARD(cboAward2, cboAward.Text, false, cboDXCC.Text.Substring(cboDXCC.Text.IndexOf(":") + 1).Trim());
				}
			}
			catch (Exception ex)
			{
				ERROR_THINGS clsERR = new ERROR_THINGS();
				clsERR.ERR_HND("log.cboAwardType_SelectedIndexChanged(" + ex.ToString() + ")");
			}
		}

		private void cmd_awd_from_file_Click(object sender, EventArgs e)
		{
			try
			{
				dlgOpenAwardFile.DefaultExt = "txt";
				dlgOpenAwardFile.Filter = "Text Files|*.txt";
				// Only shows the dialog. The import itself starts in dlgOpenAwardFile_FileOk.
				dlgOpenAwardFile.ShowDialog();
			}
			catch
			{
			}
		}

		private void dlgOpenAwardFile_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				IMPORT_AWARDS cls_AWARDS = new IMPORT_AWARDS();

				// The button stays disabled until the import finishes. LoggerHandle is passed so
				// the completion callback can be matched to this logger.
				this.cmd_awd_from_file.Enabled = false;
				this.cmd_awd_from_file.Text = "Please wait......";
				cls_AWARDS.READ_IN_AWARD_FILE(dlgOpenAwardFile.FileName, LoggerHandle);
			}
			catch (Exception ex)
			{
				ERROR_THINGS clsERR = new ERROR_THINGS();
				clsERR.ERR_HND("log.dlgOpenAwardFile_FileOk(" + ex.ToString() + ")");
			}
		}

		private void data_pull_LOGGER_IMPORT_AWARDS(bool success, int record_count, IntPtr LoggerPointer)
		{
			try
			{
				// Reloads the award lists on the UI thread only for this logger's handle, once the
				// form is started.
				if (initialStart == true && LoggerHandle == LoggerPointer)
				{
					this.Invoke(new FORM_THINGS.enableupdate_LOAD_EMPTY_SUB(AWARDS_REFRESH));
				}
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("log.data_pull_LOGGER_IOTA_UPDATE(" + ex.ToString() + ")");
			}
		}
	}
}
