/*
 * Handles the logger window's DX cluster input, clipboard menus and the DXCC, contest and
 * equipment lookup tabs. A keypress handler sends typed lines to the cluster connection named by
 * strDXCtext and echoes talk and chat lines into rtfTalk, while cboDXC_LIST_SelectedIndexChanged
 * picks the connection settings and colours that echo uses. Each lookup grid's CellEnter handler
 * copies the entered row into edit boxes and an id label, and also sets intEditQsoRecord to 0. The
 * update and new buttons read those boxes back, write through ADO_BASE or ADD_DATA, reload the
 * grid and its combo box, and then reselect the row that was selected before. Picking a contest
 * decides which QSO entry fields are tab stops.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Live_MUF
{
	public partial class frmLogMain : Form
	{
		/// <summary>
		/// Enter (character 13) sends the submit text to the cluster. Any other key only stores the
		/// talk combo's text in its command history.
		/// </summary>
		private void cboDXCSubmit_KeyPress(object sender, KeyPressEventArgs e)
		{
			try
			{
				// Every keypress in the submit box sets LOGGER_ON, before the key itself is
				// examined.
				if (!publish_data.LOGGER_ON)
				{
					publish_data.LOGGER_ON = true;
				}
				// if Enter Key passed then submit to DXC
				if (STRING_THINGS.STR_TO_ASC(e.KeyChar.ToString()) == 13)
				{
					string Submit = cboDXCSubmit.Text.Trim();
					// The talk command is upper-cased so that "t…" and "ch…" prefixes match as
					// well.
					string TalkCmd = cboDXCTalk.Text.Trim().ToUpper();

					// add to list of submit commands used by station
					clsFORM_THINGS.User_Command_Add_Data(cboDXCSubmit, false, true);

					// Example: with TalkCmd "TALK G0ABC" and Submit "hello", the cluster gets
					// "TALK G0ABC hello" plus CR LF. The same line is echoed to rtfTalk behind a
					// UTC "HHmmZ " prefix. If Submit is empty, the else branch runs instead.
					if (TalkCmd.StartsWith("T") & Submit.Length > 0)
					{
						publish_data.Raise_LOGGER_TO_DXC(TalkCmd + " " + Submit + STRING_THINGS.GetVb_CrLf, strDXCtext);

						// and echo out back to screen IF it is a talk to ......!
						Filters_And_Prop Colors = new Filters_And_Prop();

						// The echo colour is the "TALK" entry of the spot colour set for
						// strDXCType. The fore colour comes from the connection settings chosen in
						// cboDXC_LIST_SelectedIndexChanged.
						clsFORM_THINGS.update_RTF(rtfTalk, STRING_THINGS.DATE_TO_STR(DateTime.UtcNow, "HHmm") + "Z " + TalkCmd + " " + Submit + STRING_THINGS.GetVb_CrLf, USER_THINGS.GetUserWindow.boolFormsAutoScroll, Colors.GET_DXC_SPOT_COLOUR("TALK", DXC_FILTER_OPTIONS.GetDxc_Spot_Colours(this.strDXCType, DXC_FILTER_OPTIONS.mDXc1, true)), "", ColorTranslator.FromHtml(this.clsTelnetTypeSettings.window_fore_colour), USER_THINGS.GetUserWindow.chkAntiFlicker, false);
					}
					else if (TalkCmd.StartsWith("CH") & Submit.Length > 0)
					{
						// A CH prefix is sent and echoed the same way, and it also uses the TALK
						// colour.
						publish_data.Raise_LOGGER_TO_DXC((TalkCmd.Trim() + " " + Submit + STRING_THINGS.GetVb_CrLf), strDXCtext);

						// and echo out back to screen IF it is a talk to ......!
						Filters_And_Prop Colors = new Filters_And_Prop();

						clsFORM_THINGS.update_RTF(rtfTalk, STRING_THINGS.DATE_TO_STR(DateTime.UtcNow, "HHmm") + "Z " + TalkCmd + " " + Submit + STRING_THINGS.GetVb_CrLf, USER_THINGS.GetUserWindow.boolFormsAutoScroll, Colors.GET_DXC_SPOT_COLOUR("TALK", DXC_FILTER_OPTIONS.GetDxc_Spot_Colours(this.strDXCType, DXC_FILTER_OPTIONS.mDXc1, true)), "", ColorTranslator.FromHtml(this.clsTelnetTypeSettings.window_fore_colour), USER_THINGS.GetUserWindow.chkAntiFlicker, false);
					}
					else
					{
						// When there is no T or CH prefix, or Submit is empty, the bare Submit
						// text goes out. With an empty Submit only CR LF is sent.
						publish_data.Raise_LOGGER_TO_DXC(Submit + STRING_THINGS.GetVb_CrLf, strDXCtext);
					}

					// Marks the key as handled, so the Enter character is not passed on to the
					// combo box.
					e.Handled = true;
				}
				else
				{
					// add to list of Talk To commands used by station
					if (cboDXCTalk.Text.Length > 0)
					{
						clsFORM_THINGS.User_Command_Add_Data(cboDXCTalk, true, true);
					}
				}
			}
			catch (Exception ex)
			{
				// Errors are logged with the handler name and the full exception text.
				clsERR.ERR_HND("log.cboDXCSubmit_KeyPress(" + ex.ToString() + ")");
			}
		}

		/// <summary>
		/// Reuses the start-time label's click logic. Failures are ignored.
		/// </summary>
		private void mnuUpdateStartTime_Click(object sender, EventArgs e)
		{
			try
			{
				// set start time to last time and update qslog start time
				this.lblStartTime_Click(null, null);
			}
			catch
			{
			}
		}

		/// <summary>
		/// A numeric outgoing serial makes txtNrIn a tab stop. Non-numeric text leaves the tab stop
		/// as it was, because nothing here turns it off.
		/// </summary>
		private void txtNrOut_TextChanged(object sender, EventArgs e)
		{
			try
			{
				if (NUMBER_THINGS.IS_NUMBER(txtNrOut.Text))
					txtNrIn.TabStop = true;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Loads the settings for the chosen connection name, or for "DXC" when the combo text is
		/// empty. Both windows then get that connection's colours.
		/// </summary>
		private void cboDXC_LIST_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				strDXCtext = this.cboDXC_LIST.Text;

				if (strDXCtext.Length > 0)
				{
					clsTelnetTypeSettings = socket_to_me.GetName(strDXCtext, socket_to_me.sAt1, true);
				}
				else
				{
					this.clsTelnetTypeSettings = socket_to_me.GetName("DXC", socket_to_me.sAt1, true);
				}

				this.SplTalk.Visible = this.clsTelnetTypeSettings.show_split;
				this.rtfDXC.BackColor = ColorTranslator.FromHtml(this.clsTelnetTypeSettings.window_back_colour);
				this.rtfDXC.ForeColor = ColorTranslator.FromHtml(this.clsTelnetTypeSettings.window_fore_colour);
				this.rtfTalk.BackColor = ColorTranslator.FromHtml(this.clsTelnetTypeSettings.window_back_colour);
				this.rtfTalk.ForeColor = ColorTranslator.FromHtml(this.clsTelnetTypeSettings.window_fore_colour);
				// rtfTalk is only made visible and refreshed when the split is on. When it is off,
				// only SplTalk is hidden and rtfTalk's own visibility is left unchanged.
				if (this.clsTelnetTypeSettings.show_split)
				{
					this.rtfTalk.Visible = this.clsTelnetTypeSettings.show_split;
					this.rtfTalk.Refresh();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Leaves QSO edit mode. intEditQsoRecord 0 makes ctxQso_Opening hide the edit and delete
		/// items, and CLEAN_RECORD(false) then clears the entry.
		/// </summary>
		private void cmdClearQso_Click(object sender, EventArgs e)
		{
			try
			{
				this.lblRecordNumber.Text = "";
				this.intEditQsoRecord = 0;
				this.cmdSaveEdit.Visible = false;
				this.cmdNextQso.Enabled = true;
				this.cmdNextQso.Visible = true;
				this.cmdCq.Enabled = true;
				this.cmdNextQso.Enabled = true;
				this.cmdQuit.Enabled = true;
				this.CLEAN_RECORD(false);
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("log.cmdClearQso_Click(" + ex.ToString() + ")");
			}
		}

		private void mnuSearchCopy_Click(object sender, EventArgs e)
		{
			try
			{
				// If the active control is not a DataGridView, the cast throws and the empty catch
				// turns the menu into a no-op.
				DataGridView grd = (DataGridView)this.ActiveControl;
				// Header text is only included when headers are selected, unlike
				// mnuCopyWithHeads_Click, which always includes it.
				grd.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithAutoHeaderText;
				Clipboard.SetDataObject((object)grd.GetClipboardContent());
			}
			catch
			{
			}
		}

		private void ctxQso_Opening(object sender, CancelEventArgs e)
		{
			try
			{
				// Zero means no QSO record is loaded for editing, so edit and delete are hidden.
				if (this.intEditQsoRecord == 0)
				{
					mnuEditQso.Visible = false;
					mnuDeleteQso.Visible = false;
				}
				else
				{
					mnuEditQso.Visible = true;
					mnuDeleteQso.Visible = true;
				}
			}
			catch
			{
			}
		}

		private void mnuCopyWithHeads_Click(object sender, EventArgs e)
		{
			try
			{
				DataGridView grd = (DataGridView)this.ActiveControl;
				grd.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
				Clipboard.SetDataObject((object)grd.GetClipboardContent());
			}
			catch
			{
			}
		}

		/// <summary>
		/// Copies each named column of the entered row into the DXCC edit boxes. A DBNull cell
		/// yields an empty string. An exception stops the copy, so the boxes after it keep their
		/// old text.
		/// </summary>
		private void grid_dxcc_CellEnter(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				// Entering a lookup grid cancels any QSO edit, the same as in the contest and
				// equipment grids.
				intEditQsoRecord = 0;
				DataGridViewRow row = grid_dxcc.Rows[e.RowIndex];
				this.txt_dxcc_ref.Text = row.Cells["dxcc_ref"].Value.ToString();
				this.txt_dxcc_name.Text = row.Cells["dxcc_name"].Value.ToString();
				this.txt_dxcc_alternate_ref.Text = row.Cells["alternate_ref"].Value.ToString();
				this.txt_dxcc_region.Text = row.Cells["region"].Value.ToString();
				this.txt_dxcc_number.Text = row.Cells["dxcc_number"].Value.ToString();
				this.txt_dxcc_itu.Text = row.Cells["itu"].Value.ToString();
				this.txt_dxcc_cq.Text = row.Cells["cq"].Value.ToString();
				this.txt_dxcc_continent.Text = row.Cells["continent"].Value.ToString();
				this.txt_dxcc_tz.Text = row.Cells["tz"].Value.ToString();
				this.txt_dxcc_lat.Text = row.Cells["lat"].Value.ToString();
				this.txt_dxcc_lon.Text = row.Cells["lon"].Value.ToString();
				this.txt_dxcc_prime.Text = row.Cells["is_primary"].Value.ToString();
				this.txt_dxcc_date_start.Text = row.Cells["date_start"].Value.ToString();
				this.txt_dxcc_date_finish.Text = row.Cells["date_finish"].Value.ToString();
				this.txt_dxcc_prefix_lookup.Text = row.Cells["prefix_lookup"].Value.ToString();
				// lbl_dxcc_id holds the row key that the update and "current" buttons read back.
				this.lbl_dxcc_id.Text = row.Cells["dxcc_id"].Value.ToString();
				this.txt_dxcc_deleted.Text = row.Cells["deleted"].Value.ToString();
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("log.grid_dxcc_CellEnter(" + ex.ToString() + ")");
			}
		}

		/// <summary>
		/// Saves the prefix list, dates and deleted flag for the DXCC id in lbl_dxcc_id, then
		/// reloads the grid and cboDXCC.
		/// </summary>
		private void cmd_dxcc_update_Click(object sender, EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				string str = clsADO_SQL_STRING.REPLACE_CR_TO_STR_BR(txt_dxcc_prefix_lookup.Text.Trim(), 99).Replace(STRING_THINGS.GetVb_Tab, "").Replace(" ", "");
				string lu_id = null;
				try
				{
					// Remembers the id of the first selected cell's row so it can be reselected
					// after the reload. With no selection it is "".
					lu_id = this.grid_dxcc.Rows[grid_dxcc.SelectedCells[0].RowIndex].Cells["dxcc_id"].Value.ToString();
				}
				catch
				{
					lu_id = "";
				}

				// A non-numeric lbl_dxcc_id throws here, and the outer catch logs it before
				// anything is written.
				int id = Convert.ToInt32(lbl_dxcc_id.Text);
				// The list is enclosed in commas, so "G,M,2E" becomes ",G,M,2E,". An empty list
				// becomes ",".
				if (!str.StartsWith(","))
				{
					str = "," + str;
				}
				if (!str.EndsWith(","))
				{
					str = str + ",";
				}

				string deleteME = txt_dxcc_deleted.Text;
				// Anything other than exactly "Y" or "N", including "y", is saved as "N".
				if (deleteME != "Y" & deleteME != "N")
				{
					deleteME = "N";
				}

				string dStart = txt_dxcc_date_start.Text;
				string dFinish = txt_dxcc_date_finish.Text;
				// An unparseable start date, or one before 1800, becomes 1900-01-01 00:00:00.
				if (!STRING_THINGS.IS_DATE(dStart))
				{
					dStart = clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(Convert.ToDateTime("1900-01-01 00:00:00"), "-", " ", ":", true);
				}
				else if (Convert.ToDateTime(dStart).Year < 1800)
				{
					dStart = clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(Convert.ToDateTime("1900-01-01 00:00:00"), "-", " ", ":", true);
				}
				else
				{
					dStart = clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(Convert.ToDateTime(dStart), "-", " ", ":", true);
				}
				// An unparseable finish date becomes 1900-01-01 for deleted rows and 2500-01-01
				// for live rows.
				if (!STRING_THINGS.IS_DATE(dFinish))
				{
					if (deleteME == "Y")
					{
						dFinish = clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(Convert.ToDateTime("1900-01-01 00:00:00"), "-", " ", ":", true);
					}
					else
					{
						dFinish = clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(Convert.ToDateTime("2500-01-01 00:00:00"), "-", " ", ":", true);
					}
				}
				else if (Convert.ToDateTime(dFinish).Year < 1800 | Convert.ToDateTime(dFinish) < Convert.ToDateTime(dStart))
				{
					if (deleteME == "Y")
					{
						dFinish = clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(Convert.ToDateTime(dStart), "-", " ", ":", true);
					}
					else
					{
						dFinish = clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(Convert.ToDateTime("2500-01-01 00:00:00"), "-", " ", ":", true);
					}
				}
				else
				{
					dFinish = clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(Convert.ToDateTime(dFinish), "-", " ", ":", true);
				}

				// will be true to get quote encapsulation
				dStart = clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE_ENCAPS(Convert.ToDateTime(dStart), ADO_BASE.GetCon.strDatabaseType, "-", " ", ":");
				dFinish = clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE_ENCAPS(Convert.ToDateTime(dFinish), ADO_BASE.GetCon.strDatabaseType, "-", " ", ":");
				// The statement key is "1025" joined with the database type, filled with the
				// prefixes, start, finish, deleted flag and id.
				ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL("1025" + ADO_BASE.GetCon.strDatabaseType, str, dStart, dFinish, deleteME, id.ToString(), "", "", "", "", ""), ADO_BASE.DataBaseType.logger, false);
				clsLogLookups.POPULATE_GRID_VIEW(grid_dxcc, 1024, 25, " ORDER BY dxcc_ref,is_primary,alternate_ref ", cls_mirenex.galterio_log[ilog_Num].user_resize);
				// cboDXCC text is read as "number: name". For example "223: England" re-populates
				// with 223. Text without a colon makes Substring throw, and the error is logged.
				clsLogLookups.POPULATE_DXCC(cboDXCC, lblDxccInfo, Convert.ToInt32(cboDXCC.Text.Substring(0, cboDXCC.Text.IndexOf(":")).Trim()));

				// Walks the reloaded rows and makes the first cell of the remembered id's row
				// current, which raises CellEnter again for that row.
				if (lu_id.Length > 0)
				{
					foreach (DataGridViewRow row in grid_dxcc.Rows)
					{
						if (grid_dxcc.Rows[row.Index].Cells["dxcc_id"].Value.ToString() == lu_id)
						{
							grid_dxcc.CurrentCell = grid_dxcc.Rows[row.Index].Cells[0];
							break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("log.cmd_dxcc_update_Click(" + ex.ToString() + ")");
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Selects the cboDXCC item beginning with the id and a colon, for example "223:". If no
		/// item matches, FindString returns -1, the index throws and the error is logged.
		/// </summary>
		private void cmd_dxcc_current_Click(object sender, EventArgs e)
		{
			try
			{
				if (NUMBER_THINGS.IS_NUMBER(lbl_dxcc_id.Text))
				{
					cboDXCC.Text = cboDXCC.Items[cboDXCC.FindString(lbl_dxcc_id.Text.Trim() + ":")].ToString();
				}
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("log.cmd_dxcc_current_Click(" + ex.ToString() + ")");
			}
		}

		private void grid_contest_CellEnter(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				intEditQsoRecord = 0;
				DataGridViewRow row = grid_contest.Rows[e.RowIndex];
				// The dates are shown as yyyy-MM-dd HH:mm:ss. Any '.' in the result becomes ':'.
				this.txt_ctest_start.Text = STRING_THINGS.DATE_TO_STR(Convert.ToDateTime(row.Cells["start_date"].Value), "yyyy-MM-dd HH:mm:ss").Replace(".", ":");
				this.txt_ctest_finish.Text = STRING_THINGS.DATE_TO_STR(Convert.ToDateTime(row.Cells["end_date"].Value), "yyyy-MM-dd HH:mm:ss").Replace(".", ":");
				this.txt_ctest_name.Text = row.Cells["contest_name"].Value.ToString();
				this.txt_ctest_freq.Text = row.Cells["freq"].Value.ToString();
				this.cbo_ctest_mode.Text = row.Cells["mode_id"].Value.ToString();
				// The flags are stored as integers. Negating and converting treats any nonzero
				// value as checked: -1 becomes 1 (true) and 0 stays false.
				this.chk_ctest_km_points.Checked = Convert.ToBoolean(-Convert.ToInt32(row.Cells["pKM"].Value));
				// loc_mult 2 checks both locator boxes. Other values only set the plain locator
				// box. The new and update buttons write the same encoding back through kilo.
				if (Convert.ToInt32(row.Cells["loc_mult"].Value) == 2)
				{
					chk_ctest_loc_uk_mult.Checked = true;
					chk_ctest_loc_mult.Checked = true;
				}
				else
				{
					chk_ctest_loc_uk_mult.Checked = false;
					chk_ctest_loc_mult.Checked = Convert.ToBoolean(-Convert.ToInt32(row.Cells["loc_mult"].Value));
				}
				this.chk_ctest_dxccmult.Checked = Convert.ToBoolean(-Convert.ToInt32(row.Cells["dxcc_mult"].Value));
				this.chk_ctest_mult.Checked = Convert.ToBoolean(-Convert.ToInt32(row.Cells["text_mult"].Value));
				this.chk_ctest_serial.Checked = Convert.ToBoolean(-Convert.ToInt32(row.Cells["has_serial"].Value));
				this.txt_ctest_remarks.Text = row.Cells["remarks"].Value.ToString();
				this.chk_ctest_cq.Checked = Convert.ToBoolean(-Convert.ToInt32(row.Cells["cq"].Value));
				this.chk_ctest_itu.Checked = Convert.ToBoolean(-Convert.ToInt32(row.Cells["itu"].Value));
				this.chk_ctest_use_loc.Checked = Convert.ToBoolean(-Convert.ToInt32(row.Cells["use_loc"].Value));
				this.lbl_contest_id.Text = row.Cells["contest_id"].Value.ToString();
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("log.grid_contest_CellEnter(" + ex.ToString() + ")");
			}
		}

		/// <summary>
		/// Applies the contest shown in the edit boxes to the QSO entry, but only when its
		/// frequency box is numeric.
		/// </summary>
		private void cmd_ctest_current_Click(object sender, EventArgs e)
		{
			try
			{
				if (NUMBER_THINGS.IS_NUMBER(this.txt_ctest_freq.Text))
				{
					this.cboMode1.Text = cbo_ctest_mode.Text;
					// Adds the contest id to ddl_Contest if it is missing, then selects it. That
					// selection can run ddl_Contest_SelectedIndexChanged, and the tab stops set
					// below then override its choices.
					if (this.ddl_Contest.FindStringExact(this.lbl_contest_id.Text) < 0)
					{
						this.ddl_Contest.Items.Add((object)this.lbl_contest_id.Text);
					}

					this.ddl_Contest.Text = this.lbl_contest_id.Text;
					// The frequency is normalised through double, so "14.0700" becomes "14.07".
					txtFreq.Text = Convert.ToDouble(txt_ctest_freq.Text).ToString();

					// A serial is only looked up for contest ids above 1. Writing txtNrOut can
					// also make txtNrIn a tab stop through txtNrOut_TextChanged.
					if (chk_ctest_serial.Checked & Convert.ToInt32(lbl_contest_id.Text) > 1)
					{
						txtNrOut.Text = clsLogLookups.LOOKUP_CTEST_SERIAL(Convert.ToInt32(lbl_contest_id.Text));
					}

					if (chk_ctest_mult.Checked)
					{
						txtctestextra.TabStop = true;
					}
					else
					{
						txtctestextra.TabStop = false;
					}

					// Contest 1 never tabs into the extra text field, whatever the multiplier box
					// says.
					if (Convert.ToInt32(lbl_contest_id.Text) == 1)
					{
						// general qso id
						txtctestextra.TabStop = false;
					}

					if (chk_ctest_cq.Checked)
					{
						txtQsoCq.TabStop = true;
					}
					else
					{
						txtQsoCq.TabStop = false;
					}

					if (chk_ctest_itu.Checked)
					{
						txtQsoItu.TabStop = true;
					}
					else
					{
						txtQsoItu.TabStop = false;
					}

					if (chk_ctest_use_loc.Checked)
					{
						txtLoc.TabStop = true;
					}
					else
					{
						txtLoc.TabStop = false;
					}

					if (chk_ctest_serial.Checked)
					{
						txtNrIn.TabStop = true;
					}
					else
					{
						txtNrIn.TabStop = false;
					}

					// Reruns the callsign and locator handlers so they reflect the newly chosen
					// contest.
					txtCallsign.Focus();
					txtCallsign_TextChanged(null, null);
					txtLoc_TextChanged(null, null);
				}
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("log.cmd_ctest_current_Click(" + ex.ToString() + ")");
			}
		}

		/// <summary>
		/// Creates a contest from the edit boxes. Bad dates or frequency make the conversion throw,
		/// and ERR_HND_MSG receives the exception.
		/// </summary>
		private void cmd_ctest_new_Click(object sender, EventArgs e)
		{
			try
			{
				ADD_DATA add = new ADD_DATA();
				this.Cursor = Cursors.WaitCursor;
				int kilo;
				// kilo is 2 for the UK locator multiplier, otherwise 1 or 0 from the plain locator
				// box.
				if (chk_ctest_loc_uk_mult.Checked)
				{
					kilo = 2;
				}
				else
				{
					kilo = Convert.ToInt32(chk_ctest_loc_mult.Checked);
				}

				if (add.CREATE_CONTEST(Convert.ToDateTime(txt_ctest_start.Text), Convert.ToDateTime(txt_ctest_finish.Text), this.txt_ctest_name.Text, Convert.ToDouble(txt_ctest_freq.Text), cbo_ctest_mode.Text, Convert.ToInt32(chk_ctest_km_points.Checked), Convert.ToInt32(chk_ctest_dxccmult.Checked), Convert.ToInt32(chk_ctest_mult.Checked), kilo, Convert.ToInt32(chk_ctest_serial.Checked), txt_ctest_remarks.Text, Convert.ToInt32(chk_ctest_cq.Checked), Convert.ToInt32(chk_ctest_itu.Checked), Convert.ToInt32(chk_ctest_use_loc.Checked)))
				{
					// After a successful insert, reloads the grid, modes and both contest lists.
					// ddl_Contest keeps its current numeric selection.
					clsLogLookups.POPULATE_GRID_VIEW(grid_contest, 1026, "", "", cls_mirenex.galterio_log[ilog_Num].user_resize, 0);
					clsLogLookups.POPULATE_MODE(cbo_ctest_mode, cbo_ctest_mode.Text);
					clsLogLookups.POPULATE_CONTEST(search_contest, 1, 100000, true);
					clsLogLookups.POPULATE_CONTEST(ddl_Contest, Convert.ToInt32(ddl_Contest.Text), 25, true);
					this.txtCallsign.Focus();
				}
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND_MSG(ex.ToString(), "log.cmd_ctest_new_Click(" + ex.ToString() + ")");
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Updates the contest whose id is in lbl_contest_id, using the same kilo encoding as
		/// cmd_ctest_new_Click.
		/// </summary>
		private void cmd_ctest_update_Click(object sender, EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				ADD_DATA add = new ADD_DATA();
				int kilo;
				if (this.chk_ctest_loc_uk_mult.Checked)
				{
					kilo = 2;
				}
				else
				{
					kilo = Convert.ToInt32(this.chk_ctest_loc_mult.Checked);
				}

				if (add.UPDATE_CONTEST(Convert.ToInt32(this.lbl_contest_id.Text), Convert.ToDateTime(this.txt_ctest_start.Text), Convert.ToDateTime(this.txt_ctest_finish.Text), this.txt_ctest_name.Text, Convert.ToDouble(this.txt_ctest_freq.Text), this.cbo_ctest_mode.Text, Convert.ToInt32(this.chk_ctest_km_points.Checked), Convert.ToInt32(this.chk_ctest_dxccmult.Checked), Convert.ToInt32(this.chk_ctest_mult.Checked), kilo, Convert.ToInt32(this.chk_ctest_serial.Checked), this.txt_ctest_remarks.Text, Convert.ToInt32(this.chk_ctest_cq.Checked), Convert.ToInt32(this.chk_ctest_itu.Checked), Convert.ToInt32(this.chk_ctest_use_loc.Checked)))
				{
					// The selected row id is read after the save and used to reselect that row
					// once the grid reloads.
					string lu_id = null;
					try
					{
						lu_id = this.grid_contest.Rows[grid_contest.SelectedCells[0].RowIndex].Cells["contest_id"].Value.ToString();
					}
					catch
					{
						lu_id = "";
					}

					clsLogLookups.POPULATE_GRID_VIEW(grid_contest, 1026, "", "", cls_mirenex.galterio_log[ilog_Num].user_resize, 0);
					clsLogLookups.POPULATE_MODE(this.cbo_ctest_mode, this.cbo_ctest_mode.Text);
					if (lu_id.Length > 0)
					{
						foreach (DataGridViewRow row in this.grid_contest.Rows)
						{
							if (this.grid_contest.Rows[row.Index].Cells["contest_id"].Value.ToString() == lu_id)
							{
								this.grid_contest.CurrentCell = this.grid_contest.Rows[row.Index].Cells[0];
								break;
							}
						}
					}

					this.txtCallsign.Focus();
				}
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND_MSG(ex.ToString(), "log.cmd_ctest_update_Click(" + ex.ToString() + ")");
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Contest 1 gives tab stops to the general QSO fields and removes them from the contest
		/// extras. Any other id reverses this, but it leaves txtctestextra, txtQsoCq, txtQsoItu and
		/// txtLoc as they were. Non-numeric text throws and is logged.
		/// </summary>
		private void ddl_Contest_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				if (Convert.ToInt32(this.ddl_Contest.Text) == 1)
				{
					txtctestextra.TabStop = false;
					txtNrIn.TabStop = false;
					txtName.TabStop = true;
					cboIota.TabStop = true;
					txtCounty.TabStop = true;
					cboState.TabStop = true;
					txtRemarks.TabStop = true;
					txtWab.TabStop = true;
					txt_xband.TabStop = true;
					chkQsoOK.TabStop = true;
					chkDxCluster.TabStop = true;
					txtManager.TabStop = true;
					txtQsoCq.TabStop = false;
					txtQsoItu.TabStop = false;
					txtLoc.TabStop = true;
				}
				else
				{
					txtName.TabStop = false;
					cboIota.TabStop = false;
					txtCounty.TabStop = false;
					cboState.TabStop = false;
					txtRemarks.TabStop = false;
					txtWab.TabStop = false;
					txt_xband.TabStop = false;
					chkQsoOK.TabStop = false;
					chkDxCluster.TabStop = false;
					txtManager.TabStop = false;
					txtNrIn.TabStop = true;
				}
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("log.ddl_Contest_SelectedIndexChanged(" + ex.ToString() + ")");
			}
		}

		/// <summary>
		/// Only acts when lblDupe shows text. It then opens the search tab and searches for the
		/// current callsign.
		/// </summary>
		private void lblDupe_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.lblDupe.Text.Trim().Length > 0)
				{
					this.tabLog.SelectTab("tab_log_search");
					STRING_THINGS swap = new STRING_THINGS();
					this.search_call.Text = swap.SWAP_BACKSLASH(this.txtCallsign.Text.Trim());
					this.cmd_log_search_Click(null, null);
				}
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("log.lblDupe_Click(" + ex.ToString() + ")");
			}
		}

		/// <summary>
		/// Same as lblDupe_Click, except the search filters are cleared first and there is no check
		/// on lblDupe.
		/// </summary>
		private void lblCallsign_DoubleClick(object sender, EventArgs e)
		{
			try
			{
				this.tabLog.SelectTab("tab_log_search");
				CLEAR_SEARCH();
				STRING_THINGS swap = new STRING_THINGS();
				// clear all filters and display the board that is dupd
				this.search_call.Text = swap.SWAP_BACKSLASH(this.txtCallsign.Text.Trim());
				this.cmd_log_search_Click(null, null);
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("log.lblCallsign_DoubleClick(" + ex.ToString() + ")");
			}
		}

		/// <summary>
		/// Acts only after initialStart and when the pointer matches this window's LoggerHandle, so
		/// events for other logger windows are ignored. Invoke runs the menu update on the form's
		/// thread, with the caption "***" + yn + "***".
		/// </summary>
		private void data_pull_LOGGER_QSL_TABLE_UPDATE(string yn, IntPtr LoggerPointer)
		{
			try
			{
				if (initialStart & this.LoggerHandle == LoggerPointer)
				{
					this.Invoke(new FORM_THINGS.enableupdate_menu_Item(clsFORM_THINGS.menu_Item), new object[] { true, this.mnuQslInfo, "***" + yn + "***", true });
				}
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("log.data_pull_LOGGER_QSL_TABLE_UPDATE(" + ex.ToString() + ")");
			}
		}

		private void data_pull_LOGGER_QRB_UPDATE(string yn, IntPtr LoggerPointer)
		{
			try
			{
				if (initialStart & this.LoggerHandle == LoggerPointer)
				{
					this.Invoke(new FORM_THINGS.enableupdate_menu_Item(clsFORM_THINGS.menu_Item), new object[] { true, this.mnuQrbInfo, "***" + yn + "***", true });
				}
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("log.data_pull_LOGGER_QRB_UPDATE(" + ex.ToString() + ")");
			}
		}

		/// <summary>
		/// Copies strCopyText. Any clipboard failure is ignored.
		/// </summary>
		private void mnuCopy_Click(object sender, EventArgs e)
		{
			try
			{
				Clipboard.SetDataObject(this.strCopyText);
			}
			catch
			{
			}
		}

		private void mnuCallsignToLog_Click(object sender, EventArgs e)
		{
			try
			{
				this.txtCallsign.Text = this.strCopyText.Trim();
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("log.mnuCallsignToLog_Click(" + ex.ToString() + ")");
			}
		}

		private void mnuFreqToLog_Click(object sender, EventArgs e)
		{
			try
			{
				// The copied text is read as a number and rounded to 4 decimals, so "14.07512"
				// gives 14.0751.
				this.txtFreq.Text = Math.Round(NUMBER_THINGS.STR_TO_NUM(this.strCopyText.Trim()), 4).ToString();
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("log.mnuFreqToLog_Click(" + ex.ToString() + ")");
			}
		}

		private void mnuFreqToRig_Click(object sender, EventArgs e)
		{
			try
			{
				// The rig is only tuned when raising is on, initialStart is set, catFT847 is set
				// and the grabbed spot frequency is above zero.
				if (publish_data.blnRaise & initialStart & cls_mirenex.galterio_log[ilog_Num].catFT847 & NUMBER_THINGS.STR_TO_NUM(this.strGrabSpotFreq.Trim()) > 0.0)
				{
					// OMNI is used when it is configured and not running on Mono/Linux. Otherwise
					// a CAT command is sent with the stored port, baud, stop bit, DTR and RTS
					// settings.
					if (!USER_THINGS.GetUserDetail.mono_linux & cls_mirenex.galterio_log[ilog_Num].OMNI)
					{
						cls_omni omni = new cls_omni(logger_Number, this.LoggerHandle.ToString());
						omni.SET_RIG_FREQ(NUMBER_THINGS.STR_TO_NUM(this.strGrabSpotFreq.Trim()));
					}
					else
					{
						clsCAT_LOGGER.SUBMIT_CAT(this.LoggerHandle.ToString(), cls_mirenex.galterio_log[ilog_Num].CatRig, DateTime.UtcNow, NUMBER_THINGS.STR_TO_NUM(this.strGrabSpotFreq.Trim()), "", cls_mirenex.galterio_log[ilog_Num].catCommPort, cls_mirenex.galterio_log[ilog_Num].catBaud, cls_mirenex.galterio_log[ilog_Num].catStopbit, 0, cls_mirenex.galterio_log[ilog_Num].DTR, cls_mirenex.galterio_log[ilog_Num].RTS);
					}
				}
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("log.mnuFreqToRig_Click(" + ex.ToString() + ")");
			}
		}

		private void grid_equip_CellEnter(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				intEditQsoRecord = 0;
				// Shares the row-copy step with other callers through FILL_GRID_EQUIP.
				FILL_GRID_EQUIP(e.RowIndex);
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("log.grid_equip_CellEnter(" + ex.ToString() + ")");
			}
		}

		/// <summary>
		/// Copies the equipment row at rownum into the edit boxes. lbl_equip_id becomes the key
		/// that cmd_equip_update_Click saves under.
		/// </summary>
		private void FILL_GRID_EQUIP(int rownum)
		{
			try
			{
				DataGridViewRow row = grid_equip.Rows[rownum];
				this.lbl_equip_id.Text = row.Cells["Equipment_id"].Value.ToString();
				this.txt_equip_rig.Text = row.Cells["Rig"].Value.ToString();
				this.txt_equip_ant.Text = row.Cells["Ant"].Value.ToString();
				this.txt_equip_amp.Text = row.Cells["Amp"].Value.ToString();
				this.txt_equip_Watts.Text = row.Cells["Watts"].Value.ToString();
				this.txt_equip_magl.Text = row.Cells["Magl"].Value.ToString();
				this.txt_equip_notes.Text = row.Cells["Notes"].Value.ToString();
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("log.FILL_GRID_EQUIP(" + ex.ToString() + ")");
			}
		}

		private void cmd_equip_update_Click(object sender, EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				ADD_DATA add = new ADD_DATA();
				// Saves the boxes under lbl_equip_id. Only a true result triggers the reload and
				// reselect.
				if (add.UPDATE_EQUIP(this.lbl_equip_id.Text, this.txt_equip_rig.Text, this.txt_equip_ant.Text, this.txt_equip_amp.Text, this.txt_equip_Watts.Text, this.txt_equip_magl.Text, this.txt_equip_notes.Text))
				{
					string lu_id = null;
					try
					{
						lu_id = this.grid_equip.Rows[grid_equip.SelectedCells[0].RowIndex].Cells["equipment_id"].Value.ToString();
					}
					catch
					{
						lu_id = "";
					}

					clsLogLookups.POPULATE_GRID_VIEW(grid_equip, 1038, 25, "", cls_mirenex.galterio_log[ilog_Num].user_resize);
					// cboEquip text is read as "id:name", and the part before the colon is
					// re-selected after the reload. Text without a colon throws and is logged.
					clsLogLookups.POPULATE_EQUIP(this.cboEquip, Convert.ToInt32(this.cboEquip.Text.Substring(0, this.cboEquip.Text.IndexOf(":"))));

					if (lu_id.Length > 0)
					{
						foreach (DataGridViewRow row in this.grid_equip.Rows)
						{
							if (this.grid_equip.Rows[row.Index].Cells["equipment_id"].Value.ToString() == lu_id)
							{
								this.grid_equip.CurrentCell = this.grid_equip.Rows[row.Index].Cells[0];
								break;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("log.cmd_equip_update_Click(" + ex.ToString() + ")");
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}
	}
}
