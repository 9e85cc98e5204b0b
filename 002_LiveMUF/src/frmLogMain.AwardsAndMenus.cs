/*
 * Handlers on the logger form for award lookups and the award editor grid, IOTA and WAB lookups,
 * the extra-QSL grid, and several menu and label shortcuts. AWARDS_REFRESH fills the first award
 * type and award id combos through clsLogLookups.POPULATE_AWARD and then copies those items into
 * the other four slots and the editor and search combos, so every slot offers the same list. In
 * the award editor, choosing a type reloads grid_awards, entering a cell copies that row into the
 * edit boxes, and the update button writes those boxes and then reloads the grid. Per-log settings
 * come from cls_mirenex.galterio_log[ilog_Num], and most failures are either passed to
 * clsERR.ERR_HND or ignored by empty catch blocks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace Live_MUF
{
	public partial class frmLogMain : Form
	{
        /// <summary>
        /// Rebuilds all award combos from scratch. The type combos and id combos are first emptied
        /// so that AddRange does not stack a second copy on top of old items, and each one is then
        /// reset to the "NONE" entry.
        /// </summary>
        private void AWARDS_REFRESH()
        {
            try
            {
                cmd_awd_from_file.Enabled = true;
                cmd_awd_from_file.Text = "Update from file";
                cboAwardType1.Items.Clear();
                cboAwardType2.Items.Clear();
                cboAwardType3.Items.Clear();
                cboAwardType4.Items.Clear();
                cboAwardType5.Items.Clear();
                cbo_awd_type.Items.Clear();

                cboAwardId1.Items.Clear();
                cboAwardId2.Items.Clear();
                cboAwardId3.Items.Clear();
                cboAwardId4.Items.Clear();
                cboAwardId5.Items.Clear();

                Search_Award.Items.Clear();

                // The DXCC filter is the text after the first colon in cboDXCC, trimmed. For
                // example, "12: ABC" becomes "ABC". If the text has no colon, IndexOf gives -1,
                // the start index becomes 0, and the whole text is used.
                clsLogLookups.POPULATE_AWARD(cboAwardType1, "NONE", true, cboDXCC.Text.Substring(cboDXCC.Text.IndexOf(":") + 1).Trim());
                // Copies the items just loaded into cboAwardType1 into a string array, so that the
                // other slots and the editor and search combos share one list instead of each
                // calling the lookup again.
                var A_type_arr = new string[cboAwardType1.Items.Count];
                cboAwardType1.Items.CopyTo(A_type_arr, 0);
                cboAwardType2.Items.AddRange(A_type_arr);
                cboAwardType3.Items.AddRange(A_type_arr);
                cboAwardType4.Items.AddRange(A_type_arr);
                cboAwardType5.Items.AddRange(A_type_arr);
                cbo_awd_type.Items.AddRange(A_type_arr);
                Search_Award.Items.AddRange(A_type_arr);
                cboAwardType1.Text = "NONE";
                cboAwardType2.Text = "NONE";
                cboAwardType3.Text = "NONE";
                cboAwardType4.Text = "NONE";
                cboAwardType5.Text = "NONE";
                cbo_awd_type.Text = "NONE";
                Search_Award.Text = "NONE";

                // Loads award ids with the same DXCC filter; the false flag selects the id list
                // here, while the type list above was loaded with true.
                clsLogLookups.POPULATE_AWARD(cboAwardId1, "NONE", false, cboDXCC.Text.Substring(cboDXCC.Text.IndexOf(":") + 1).Trim());
                var A_id_arr = new string[cboAwardId1.Items.Count];
                cboAwardId1.Items.CopyTo(A_id_arr, 0);
                cboAwardId2.Items.AddRange(A_id_arr);
                cboAwardId3.Items.AddRange(A_id_arr);
                cboAwardId4.Items.AddRange(A_id_arr);
                cboAwardId5.Items.AddRange(A_id_arr);
                cboAwardId1.Text = "NONE";
                cboAwardId2.Text = "NONE";
                cboAwardId3.Text = "NONE";
                cboAwardId4.Text = "NONE";
                cboAwardId5.Text = "NONE";

                // Search types are reloaded last, after Search_Award has its new award list.
                LOAD_SEARCH_TYPES();

            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("log.IOTA_REFRESH(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Saves the award name and DXCC number from the edit boxes, reloads the grid, and moves
        /// the cursor back to the row that was selected before the save.
        /// </summary>
        private void cmd_awd_update_Click(object sender, EventArgs e)
        {
            try
            {
                ADD_DATA add_data = new ADD_DATA();
                string str_id;

                // If nothing is selected, SelectedCells[0] throws and the catch leaves the id
                // empty; an empty id then skips the reselect loop at the end.
                try
                {
                    str_id = grid_awards.Rows[grid_awards.SelectedCells[0].RowIndex].Cells["award_id"].Value.ToString();
                }
                catch
                {
                    str_id = "";
                }

                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                // Text values go through PAD_QUOTES before reaching the SQL layer. The DXCC number
                // is made non-negative with Math.Abs, so "-291" is saved as 291.
                add_data.UPDATE_AWARD_NAME(clsADO_SQL_STRING.PAD_QUOTES(cbo_awd_type.Text), clsADO_SQL_STRING.PAD_QUOTES(txt_awd_id.Text),
                                clsADO_SQL_STRING.PAD_QUOTES(txt_awd_name.Text),
                                Convert.ToInt32(Math.Abs(NUMBER_THINGS.STR_TO_NUM(txt_awd_dxcc_number.Text)).ToString()));
                // The edit boxes are cleared before the grid reloads; reselecting a row below
                // fills them again.
                txt_awd_id.Text = "NONE";
                txt_awd_name.Text = "";
                txt_awd_dxcc_number.Text = "";

                // Award type slot 1 is reloaded only when it shows the type that was just edited.
                // This reload passes an empty DXCC filter.
                if (cboAwardType1.Text == cbo_awd_type.Text)
                {
                    clsLogLookups.POPULATE_AWARD(cboAwardType1, cbo_awd_type.Text, true, "");
                }

                // Reloads up to 10000 award rows of the current type, using this log's user_resize
                // setting.
                clsLogLookups.POPULATE_GRID_VIEW(grid_awards, clsNETWORK.MsgCodes.mtLoggerAwardAdifs, 10000, cbo_awd_type.Text, cls_mirenex.galterio_log[ilog_Num].user_resize);

                if (str_id.Length>0)
                {
                    // Finds the saved award id again in the reloaded rows. Setting CurrentCell
                    // raises grid_awards_CellEnter, which copies that row back into the edit
                    // boxes. Only the first match is used.
                    foreach (DataGridViewRow dr in grid_awards.Rows)
                    {
                        if (grid_awards.Rows[dr.Index].Cells["award_id"].Value.ToString() == str_id)
                        {
                            grid_awards.CurrentCell = grid_awards.Rows[dr.Index].Cells[0];
                            break;
                        }
                    }
                }

            }
            catch (System.Exception excep)
            {
                clsERR.ERR_HND("log.cmd_awd_update_Click(" + excep.ToString() + ")");
            }
            finally
            {
                // The cursor is restored in finally, so it also returns to normal when the save or
                // the reload throws.
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Reloads the award grid for the chosen type. An empty or "NONE" type loads at most one
        /// "NONE" row and resets the edit boxes to their defaults.
        /// </summary>
        private void cbo_awd_type_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                if (string.IsNullOrEmpty(cbo_awd_type.Text) || cbo_awd_type.Text == "NONE")
                {
                    // The wait cursor is set only in this branch, but finally resets the cursor on
                    // every path.
                    this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                    clsLogLookups.POPULATE_GRID_VIEW(grid_awards, clsNETWORK.MsgCodes.mtLoggerAwardAdifs, 1, "NONE", cls_mirenex.galterio_log[ilog_Num].user_resize);
                    txt_awd_id.Text = "NONE";
                    txt_awd_name.Text = "NONE";
                    txt_awd_dxcc_number.Text = "0";
                }
                else
                {
                    clsLogLookups.POPULATE_GRID_VIEW(grid_awards, clsNETWORK.MsgCodes.mtLoggerAwardAdifs, 10000, cbo_awd_type.Text, cls_mirenex.galterio_log[ilog_Num].user_resize);
                }
            }
            catch (System.Exception excep)
            {
                clsERR.ERR_HND("log.cbo_awd_type_SelectedIndexChanged(" + excep.ToString() + ")");
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }

        }

        /// <summary>
        /// Fills the three edit boxes from the row that gained focus. A null cell value throws on
        /// ToString and is logged, which can leave some boxes showing values from the previous row.
        /// </summary>
        private void grid_awards_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewRow dgr = grid_awards.Rows[e.RowIndex];
                txt_awd_id.Text = dgr.Cells["award_id"].Value.ToString();
                txt_awd_name.Text = dgr.Cells["award_name"].Value.ToString();
                txt_awd_dxcc_number.Text = dgr.Cells["dxcc_number"].Value.ToString();
            }
            catch (System.Exception excep)
            {
                clsERR.ERR_HND("log.grid_awards_CellEnter(" + excep.ToString() + ")");
            }
        }

        /// <summary>
        /// Puts the award being edited into award slot 1 of the current QSO. If the id is not in
        /// the slot 1 list, it is added first so the combo can show it; the IndexOf check stops it
        /// being added twice.
        /// </summary>
        private void cmd_awd_to_current_qso_Click(object sender, EventArgs e)
        {
            try
            {
                cboAwardType1.Text = cbo_awd_type.Text;
                if (cboAwardId1.Items.IndexOf(txt_awd_id.Text) > -1)
                {
                    cboAwardId1.Text = txt_awd_id.Text;
                }
                else
                {
                    cboAwardId1.Items.Add(txt_awd_id.Text);
                    cboAwardId1.Text = txt_awd_id.Text;
                }
            }
            catch (System.Exception excep)
            {
                clsERR.ERR_HND("log.cmd_awd_to_current_qso_Click(" + excep.ToString() + ")");
            }
        }

        /// <summary>
        /// Changes the logbook database structure after a Yes answer; No and Cancel do nothing. It
        /// runs one SQL template and then, for each award slot 1 to 5, adds the award_type and
        /// award_id columns named with that slot number and runs one more template for that slot.
        /// </summary>
        private void mnuAwardUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                if (clsFORM_THINGS.YN_MESSAGE("This will add award tables your logbook databases" + STRING_THINGS.GetVb_CrLf + "Please check the error file after this as this could trash the file.." + STRING_THINGS.GetVb_CrLf + "ARE YOU REALLY SURE YOU WANT TO DO THIS?????", "Add award structure", System.Windows.Forms.MessageBoxButtons.YesNoCancel) == System.Windows.Forms.DialogResult.Yes)
                {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                // A failure in any statement ends the rest of the loop and is logged here.
                // Execution then carries on to compaction and the completion message.
                try
                {
                    ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType,
                        clsADO_SQL_STRING.SET_SQL(
                            "1088" + ADO_BASE.GetCon.strDatabaseType,
                            "", "", "", "", "", "", "", "", "", ""),
                        ADO_BASE.DataBaseType.logger, false);


                    int i;
                    for (i = 1; i <= 5; i++)
                    {

                        ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL(
                            "1087" + ADO_BASE.GetCon.strDatabaseType, "award_type" + i.ToString(),
                            "", "", "", "", "", "", "", "", ""), ADO_BASE.DataBaseType.logger, false);

                        ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL(
                            "1087" + ADO_BASE.GetCon.strDatabaseType, "award_id" + i.ToString(),
                            "", "", "", "", "", "", "", "", ""), ADO_BASE.DataBaseType.logger, false);

                        ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL(
                            "1090" + ADO_BASE.GetCon.strDatabaseType, i.ToString(),
                            "", "", "", "", "", "", "", "", ""), ADO_BASE.DataBaseType.logger, false);
                    }
                }
                catch (System.Exception excep)
                {
                    clsERR.ERR_HND("log.mnuAwardUpdate_Click2(" + excep.ToString() + ")");
                }

                // The logger database file is compacted after the structure changes, whatever
                // database type is configured.
                ADO_ACCESS.MS_ACCESS_COMPACT(ADO_BASE.GetCon.strDbPathLogger, ADO_BASE.DataBaseType.logger);

                this.Cursor = System.Windows.Forms.Cursors.Default;
                    System.Windows.Forms.MessageBox.Show("Complete (close the logbook and reopen if the QSO tab is empty and it should not be..)." + STRING_THINGS.GetVb_CrLf + "Please check the error file just in case...", "Add award structure", System.Windows.Forms.MessageBoxButtons.OK);
                }
            }
            catch (System.Exception excep)
            {
                clsERR.ERR_HND("log.mnuAwardUpdate_Click(" + excep.ToString() + ")");
            }
        }

        /// <summary>
        /// Looks up the WAB value for the QSO locator in the DXCC taken from the text after the
        /// colon in cboDXCC.
        /// </summary>
        private void lblWab_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                txtWab.Text = clsLogLookups.LOOKUP_WAB(txtLoc.Text, cboDXCC.Text.Substring(cboDXCC.Text.IndexOf(":") + 1).Trim());
            }
            catch (System.Exception excep)
            {
                clsERR.ERR_HND("log.lblWab_DoubleClick(" + excep.ToString() + ")");
            }
        }

        /// <summary>
        /// Shows an "Updating WAB" status in mnuQrbInfo and starts the update of WAB values across
        /// the log for this logger handle. The status text is not reset here.
        /// </summary>
        private void mnuWabPopulate_Click(object sender, EventArgs e)
        {
            try
            {
                mnuQrbInfo.Visible = true;
                mnuQrbInfo.Text = "Updating WAB....";
                ADD_DATA add_data = new ADD_DATA();
                add_data.UPDATE_WAB_ALL(LoggerHandle);
            }
            catch (System.Exception excep)
            {
                clsERR.ERR_HND("log.mnuWabPopulate_Click(" + excep.ToString() + ")");
            }
        }

        /// <summary>
        /// A double-click handler shared by the award header labels. The slot number is the first
        /// character left after "lbl_awards" is removed from the label name. For example,
        /// "lbl_awards3_header" gives "3_header", then "3", so cboAwardType3 and cboAwardId3 are
        /// used.
        /// </summary>
        private void lbl_awards1_header_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {
                Label lbl = sender as System.Windows.Forms.Label;
                object obj;
                ComboBox cboA;
                ComboBox cboB;


                // Find is called with searchAllChildren false, so the combos must be direct
                // children of pnlLog. If there is no match, [0] throws and the error is logged.
                obj = pnlLog.Controls.Find("cboAwardType" + lbl.Name.Replace("lbl_awards", "").Substring(0, 1), false)[0] as ComboBox;
                cboA = (ComboBox)obj;
                obj = pnlLog.Controls.Find("cboAwardId" + lbl.Name.Replace("lbl_awards", "").Substring(0, 1), false)[0] as ComboBox;
                cboB = (ComboBox)obj;
                // Reloads only this slot's id list, filtered by the type shown in the same slot
                // and by the current DXCC.
                clsLogLookups.POPULATE_AWARD(cboB, cboA.Text, false, cboDXCC.Text.Substring(cboDXCC.Text.IndexOf(":") + 1).Trim());

            }
            catch (System.Exception excep)
            {
                clsERR.ERR_HND("log.lbl_awards1_header_DoubleClick(" + excep.ToString() + ")");
            }
        }

        /// <summary>
        /// Switches to the DX cluster tab and sends a SHOW/DX command for the context callsign. The
        /// callsign is uppercased and trimmed, '%' is removed, and a CRLF is added so the command
        /// ends as a line.
        /// </summary>
        private void DXC_Show_dx_Click(object sender, EventArgs e)
        {
            try
            {
                tabLog.SelectedTab = tabLog.TabPages["tab_dxc"];
                cboDXCSubmit.Focus();
                var filters_And_Prop = new Filters_And_Prop();
                publish_data.Raise_LOGGER_TO_DXC("SHOW/DX " + TCallForContext.ToUpper().Trim().Replace("%", "") + STRING_THINGS.GetVb_CrLf, strDXCtext);
            }
            catch { }
        }

        /// <summary>
        /// Fills a default sent report only when the box is empty. Mode A1A gets the three-digit
        /// 599 and every other mode gets 59, so a typed report is never overwritten.
        /// </summary>
        private void lblRstOut_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtRstOut.Text.Trim().Length == 0)
                {
                    if (cboMode1.Text == "A1A")
                    { txtRstOut.Text = "599"; }
                    else
                    { txtRstOut.Text = "59"; }
                }
            }
            catch { }
        }

        /// <summary>
        /// Applies the same default rule as the sent report to the received report box.
        /// </summary>
        private void lblRstIn_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtRstIn.Text.Trim().Length == 0)
                {
                    if (cboMode1.Text == "A1A")
                    { txtRstIn.Text = "599"; }
                    else
                    { txtRstIn.Text = "59"; }
                }
            }
            catch { }
        }

        /// <summary>
        /// Opens the Call Watch window through the form loader, passing the cluster text.
        /// </summary>
        private void mnuCallwatch_Click(object sender, EventArgs e)
        {
            try
            {
                FORM_LOADERS form = new FORM_LOADERS();
                form.MENU_NODE_SELECT(strDXCtext, "Call Watch", true);
            }
            catch { }
        }

        /// <summary>
        /// Sets the search range to the whole current UTC day by adding 00:00:00 and 23:59:59 to
        /// the same date string.
        /// </summary>
        private void lblSchDateFromTo_Click(object sender, EventArgs e)
        {

            try
            {
                txt_log_start.Text = clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow, "-", " ", ":", false) + " 00:00:00";
                txt_log_finish.Text = clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow, "-", " ", ":", false) + " 23:59:59";
            }
            catch { }
        }

        /// <summary>
        /// Resets the contest selector text to "1".
        /// </summary>
        private void lblddl_Contest_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                ddl_Contest.Text = "1";
            }
            catch { }
        }

        /// <summary>
        /// Opens the configured browser at the QRZ CQ path with the cleaned context callsign added
        /// to the end.
        /// </summary>
        private void WebQrzCq_Click(object sender, EventArgs e)
        {
            try
            {
                clsFORM_THINGS.START_INTERNET_EXPLORER_ETC(USER_THINGS.GetUserDetail.strBrowserPath, USER_THINGS.GetUserDetail.strQRZCqPath + TCallForContext.ToUpper().Trim().Replace("%", ""));
            }
            catch { }
        }

        /// <summary>
        /// Exports an HF contest file. boolHFCtest is set before anything else. The template and
        /// save dialogs appear only when the contest id is above 1, so ids of 0 and 1 go straight
        /// to the contest files window.
        /// </summary>
        private void cmd_ctest_export_HF_Click(object sender, EventArgs e)
        {
            boolHFCtest = true;
            if (NUMBER_THINGS.STR_TO_NUM(lbl_contest_id.Text) > 1)
            {
                // The template path is cleared before the dialog opens, so cancelling it leaves
                // strHFTemplate empty; only dlgHfTemplate_FileOk sets a path.
                strHFTemplate = "";
                dlgHfTemplate.ShowDialog();
                // The default file name is the user's callsign with '/' and '\' changed to '-'.
                // For example, "X/Y\Z" becomes "X-Y-Z", so the callsign cannot be read as a folder
                // path.
                dlgSaveFileVHFContest.FileName = USER_THINGS.GetUserDetail.strCallsign.Replace("/", "-").Replace("\\", "-");
                try
                {
                    if (!dlgSaveFileVHFContest.CheckPathExists)
                    {
                        dlgSaveFileVHFContest.InitialDirectory = FILE_THINGS.clsFILE_PATHS.strBaseMufPath;
                    }
                }
                catch
                {
                    dlgSaveFileVHFContest.InitialDirectory = FILE_THINGS.clsFILE_PATHS.strBaseMufPath;
                }
                dlgSaveFileVHFContest.Filter = "Log Files|*.log";
                dlgSaveFileVHFContest.ShowDialog();
            }
            // The contest files window opens whether or not the dialogs were shown.
            FORM_LOADERS form = new FORM_LOADERS();
            form.MENU_NODE_SELECT("RAU Logger", "Contest files", true);
        }

        /// <summary>
        /// Records the chosen template file; this event fires only when the user confirms a file in
        /// dlgHfTemplate.
        /// </summary>
        private void dlgHfTemplate_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                strHFTemplate = dlgHfTemplate.FileName;
            }
            catch { }
        }

        /// <summary>
        /// Switches whether the name box is in the tab order. When it is added back, it is given
        /// tab index 21.
        /// </summary>
        private void lblName_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (txtName.TabStop)
                {
                    txtName.TabStop = false;
                }
                else
                {
                    txtName.TabStop = true;
                    txtName.TabIndex = 21;
                }
            }
            catch { }
        }

        /// <summary>
        /// While RST is ignored, both report boxes are removed from the tab order so tabbing skips
        /// them; unchecking puts them back.
        /// </summary>
        private void chkIgnoreRst_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                if ((sender as System.Windows.Forms.CheckBox).Checked)
                {
                    txtRstIn.TabStop = false;
                    txtRstOut.TabStop = false;
                }
                else
                {
                    txtRstIn.TabStop = true;
                    txtRstOut.TabStop = true;
                }
            }
            catch { }
        }

        /// <summary>
        /// Reloads the DX station IOTA list. The DXCC ARRL number is worked out from the DX
        /// callsign (callsign to DXCC id to ARRL number) and passed as a string, and the current
        /// combo text is handed in as the value to keep.
        /// </summary>
        private void lbl_dxs_iota_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {
                clsLogLookups.POPULATE_IOTA(cbo_dxs_iota, cbo_dxs_iota.Text, clsLogLookups.LOOKUP_DXCC_ARRL_NUMBER(clsLogLookups.FIND_DXCC_ID(txt_dxs_call.Text)).ToString(), true);
            }
            catch (System.Exception excep)
            {
                clsERR.ERR_HND("log.lbl_dxs_iota_DoubleClick(" + excep.ToString() + ")");
            }
        }

        /// <summary>
        /// Reloads the home station IOTA list from the home callsign, the same way as for the DX
        /// station.
        /// </summary>
        private void lbl_home_iota_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {
                clsLogLookups.POPULATE_IOTA(cbo_home_iota, cbo_home_iota.Text, clsLogLookups.LOOKUP_DXCC_ARRL_NUMBER(clsLogLookups.FIND_DXCC_ID(txt_home_call.Text)).ToString(), true);
            }
            catch (System.Exception excep)
            {
                clsERR.ERR_HND("log.lbl_home_iota_DoubleClick(" + excep.ToString() + ")");
            }
        }

        /// <summary>
        /// Reloads the search IOTA list from the search callsign, the same way as the other IOTA
        /// lookups.
        /// </summary>
        private void lbl_search_iota_Click(object sender, System.EventArgs e)
        {
            try
            {
                clsLogLookups.POPULATE_IOTA(search_iota, search_iota.Text, clsLogLookups.LOOKUP_DXCC_ARRL_NUMBER(clsLogLookups.FIND_DXCC_ID(search_call.Text)).ToString(), true);
            }
            catch (System.Exception excep)
            {
                clsERR.ERR_HND("log.lbl_home_iota_DoubleClick(" + excep.ToString() + ")");
            }
        }

        /// <summary>
        /// Copies the QTF label into the contest QTF label as "QTF: " plus its text, but only when
        /// this log's qtf_on_form setting is on; an empty QTF clears the contest label. Visible is
        /// changed only when it differs from what is wanted.
        /// </summary>
        private void lblQtf_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (cls_mirenex.galterio_log[ilog_Num].qtf_on_form)
                {
                    if (string.IsNullOrEmpty(lblQtf.Text.Trim()))
                    {
                        lblQtfCtest.Text = "";
                    }
                    else
                    {
                        lblQtfCtest.Text = "QTF: " + lblQtf.Text;
                    }
                    if (!lblQtfCtest.Visible) { lblQtfCtest.Visible = true; }
                }
                else
                {
                    if (lblQtfCtest.Visible) { lblQtfCtest.Visible = false; }
                }
            }
            catch (System.Exception excep)
            {
                clsERR.ERR_HND("log.lbl_home_iota_DoubleClick(" + excep.ToString() + ")");
            }
        }

        /// <summary>
        /// Deletes the QSO currently loaded for editing. A record number of 0 or below means none
        /// is loaded, and nothing happens.
        /// </summary>
        private void mnuDeleteQso_Click(object sender, EventArgs e)
        {
            try
            {
                if (intEditQsoRecord > 0)
                {
                    ADD_DATA add_data = new ADD_DATA();
                    add_data.DELETE_QSO(intEditQsoRecord, LoggerHandle);
                }
            }
            catch ( System.Exception excep)
            {
                clsERR.ERR_HND("log.mnuDeleteQso_Click(" + excep.ToString() + ")");
            }
        }

        /// <summary>
        /// Copies the logger database file into an Archive folder under the base path. Database
        /// types other than "a" or "q" (in either case) return without asking anything.
        /// </summary>
        private void mnuBackupDatabase_Click(object sender, EventArgs e)
        {
            try
            {
                if (ADO_BASE.GetCon.strDatabaseType.ToLower() != "a" && ADO_BASE.GetCon.strDatabaseType.ToLower() != "q")
                { return; }

                if (clsFORM_THINGS.YN_MESSAGE("This will Backup the logger database. The app will be locked during the process and this could take some time..", "Backup logger database?", System.Windows.Forms.MessageBoxButtons.YesNoCancel) == System.Windows.Forms.DialogResult.Yes)
                {
                    this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                    // The backup name is a UTC date string followed by "_mireNex_bu.db3", so a
                    // backup taken at a different time gets a different name.
                    string d = clsADO_SQL_STRING.CREATE_DATE_STRING(DateTime.UtcNow) + "_mireNex_bu.db3";
                    FILE_THINGS file_things = new FILE_THINGS();
                    string sL = "\\";

                    // The path separator is '/' only for type "q" when the user is on Mono on
                    // Linux; in every other case it is '\'.
                    if (ADO_BASE.GetCon.strDatabaseType.ToLower() == "q")
                    {
                        if (USER_THINGS.GetUserDetail.mono_linux)
                        {
                            sL = "/";
                        }
                    }

                    // The Archive folder is created if it is missing, before the copy runs.
                    if (!System.IO.Directory.Exists(FILE_THINGS.clsFILE_PATHS.strBaseMufPath + "Archive" + sL))
                    {
                        System.IO.Directory.CreateDirectory(FILE_THINGS.clsFILE_PATHS.strBaseMufPath + "Archive" + sL);
                    }
                    file_things.COPY_FILE_FROM_TO(ADO_BASE.GetCon.strDbPathLogger, FILE_THINGS.clsFILE_PATHS.strBaseMufPath + "Archive" + sL + d);

                    System.Windows.Forms.MessageBox.Show("Logger Db backed up as " + FILE_THINGS.clsFILE_PATHS.strBaseMufPath + "Archive" + sL + d, "Db backed up..", System.Windows.Forms.MessageBoxButtons.OK);
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("log.mnuBackupDatabase_Click(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Forwards to the clear-QSO handler with null sender and arguments, so that handler must
        /// not use either one.
        /// </summary>
        private void mnuClearRecord_Click(object sender, EventArgs e)
        {
            try
            {
                cmdClearQso_Click(null, null);
            }
            catch { }
        }

        /// <summary>
        /// Forwards to the county label's double-click handler with null arguments.
        /// </summary>
        private void mnuUsCounty_Click(object sender, EventArgs e)
        {
            try
            {
                lblCounty_DoubleClick(null, null);
            }
            catch { }
        }

        /// <summary>
        /// Clicking the frequency label opens the same band popup as the menu item.
        /// </summary>
        private void lblFreq_Click(object sender, EventArgs e)
        {
            try
            {
                mnuFreqPopup_Click(null, null);
            }
            catch { }
        }

        /// <summary>
        /// Places the band popup 10 pixels beyond the bottom and right edges of txtFreq, measured
        /// from the form's top and left. The sums are worked out as integers before + "" turns them
        /// into strings. For example, Top 100 and Bottom 50 give "160".
        /// </summary>
        private void mnuFreqPopup_Click(object sender, EventArgs e)
        {
            try
            {
                FORM_LOADERS form = new FORM_LOADERS();
                form.BAND_POPUP(Handle, this.Top + txtFreq.Bottom + 10 + "", this.Left + txtFreq.Right + 10 + "");
            }
            catch { } 
        }

        /// <summary>
        /// Finds the DX station's WAB from its locator, taking the DXCC reference from the DX
        /// callsign instead of a combo.
        /// </summary>
        private void lblDxWab_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                txt_dxs_wab.Text=clsLogLookups.LOOKUP_WAB(txt_dxs_loc.Text, clsLogLookups.FIND_DXCC_REF(txt_dxs_call.Text));
            }
            catch { }
        }

        /// <summary>
        /// Finds the home station's WAB from its locator and the text after the colon in
        /// cbo_home_dxcc.
        /// </summary>
        private void lblHdWab_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                txt_home_wab.Text=clsLogLookups.LOOKUP_WAB(txt_home_loc.Text, cbo_home_dxcc.Text.Substring(cbo_home_dxcc.Text.IndexOf(":") + 1).Trim());
            }
            catch { }
        }

        /// <summary>
        /// Opens the band map that belongs to this logger. The last two characters of
        /// AccessibleDefaultActionDescription are added to both node names; for example, an ending
        /// of "01" gives "Logger-01" and "BandMap01". A shorter description throws, and the error
        /// is ignored.
        /// </summary>
        private void mnuDxcBM_Click(object sender, EventArgs e)
        {
            try
            {
                FORM_LOADERS form = new FORM_LOADERS();
                form.MENU_NODE_SELECT("Logger-" + AccessibleDefaultActionDescription.Substring(AccessibleDefaultActionDescription.Length - 2, 2), "BandMap" + AccessibleDefaultActionDescription.Substring(AccessibleDefaultActionDescription.Length - 2, 2), true);
            }
            catch { }
        }

        /// <summary>
        /// After confirmation, runs the missing-name repair and shows the text it returns in a
        /// message box.
        /// </summary>
        private void mnuBrokenNames_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    if (clsFORM_THINGS.YN_MESSAGE("This will set operator names to empty if the op name equals the DX callsign. " + STRING_THINGS.GetVb_CrLf + "This fixes an ADIF import bug in earlier versions of Live MUF." + STRING_THINGS.GetVb_CrLf + "This will also update the logged names with the DX station lookup. This could take some time.." + STRING_THINGS.GetVb_CrLf + "ARE YOU REALLY SURE YOU WANT TO DO THIS?????", "Set operator names to empty - update DX station?", System.Windows.Forms.MessageBoxButtons.YesNoCancel) == System.Windows.Forms.DialogResult.Yes)
                    {

                        this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                        System.Windows.Forms.MessageBox.Show(clsLogLookups.POPULATE_MISSING_NAMES(), "Process finished...",System.Windows.Forms.MessageBoxButtons.OK);
                        this.Cursor = System.Windows.Forms.Cursors.Default;
                    }
                }
                catch
                {
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                }
            }
            catch (System.Exception excep)
            {
                ERROR_THINGS error_things = new ERROR_THINGS();
                error_things.ERR_HND("log.mnuBrokenNames_Click(" + excep.ToString() + ")");
            }
        }

        private void mnuCatPull_Click(object sender, EventArgs e)
        {
            try
            {
                lblGetQrgCat_Click(null, null);
            }
            catch { }
        }

        /// <summary>
        /// After confirmation, runs the e-QSL comments update and shows the text it returns.
        /// </summary>
        private void mnuEQslCols_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    if (clsFORM_THINGS.YN_MESSAGE("This will create e-qsl comments field in the data. " + STRING_THINGS.GetVb_CrLf + "This will wipe all current data (if you have done this already then DON'T do again!!!). This could take some time.." + STRING_THINGS.GetVb_CrLf + "ARE YOU REALLY SURE YOU WANT TO DO THIS?????", "Create e-qsl comments field?", System.Windows.Forms.MessageBoxButtons.YesNoCancel) == System.Windows.Forms.DialogResult.Yes)
                    {

                        this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                        System.Windows.Forms.MessageBox.Show(clsLogLookups.FIX_EQSL_COMMENTS(), "Process finished...");
                        this.Cursor = System.Windows.Forms.Cursors.Default;
                    }
                }
                catch
                {
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                }
            }
            catch (System.Exception excep)
            {
                ERROR_THINGS error_things = new ERROR_THINGS();
                error_things.ERR_HND("log.mnuBrokenNames_Click(" + excep.ToString() + ")");
            }
        }

        /// <summary>
        /// Searches the extra-QSL data by callsign and loads the first match into the edit fields.
        /// An empty box does nothing. The entered text becomes a LIKE pattern, so any wildcards
        /// typed by the user apply.
        /// </summary>
        private void cmdQslExtraSearch_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtQslXCallsign.Text.Trim().Length > 0)
                {
                    strQslXSearch = txtQslXCallsign.Text.Trim();
                    // Single quotes in the callsign are doubled so they stay inside the SQL string
                    // literal.
                    string str_sql = "where callsign like '" + strQslXSearch.Replace("'", "''") + "'";

                    // Loads at most 1000 rows that match the where clause into grid_qsl_extra.
                    clsLogLookups.POPULATE_GRID_VIEW(grid_qsl_extra, clsNETWORK.MsgCodes.mtLoggerExtraQsl, 1000, str_sql, cls_mirenex.galterio_log[ilog_Num].user_resize);

                    // Only the first row is copied into the fields; the other rows can be loaded
                    // by clicking them in the grid. lQslXUpdated is cleared so the previous update
                    // status is not shown with this record.
                    if (grid_qsl_extra.RowCount > 0)
                    {
                        QslXid.Text = (Convert.ToInt32(grid_qsl_extra.Rows[0].Cells["qso_id"].Value)).ToString().Trim();
                        txtQslXCallsign.Text = grid_qsl_extra.Rows[0].Cells["Callsign"].Value.ToString().Trim();
                        eqsl_qslrdate.Text = grid_qsl_extra.Rows[0].Cells["eqsl_qslrdate"].Value.ToString().Trim();
                        eqsl_qslsdate.Text = grid_qsl_extra.Rows[0].Cells["eqsl_qslsdate"].Value.ToString().Trim();
                        lotw_qslrdate.Text = grid_qsl_extra.Rows[0].Cells["lotw_qslrdate"].Value.ToString().Trim();
                        lotw_qslsdate.Text = grid_qsl_extra.Rows[0].Cells["lotw_qslsdate"].Value.ToString().Trim();
                        eqsl_qsl_rcvd.Text = grid_qsl_extra.Rows[0].Cells["eqsl_qsl_rcvd"].Value.ToString().Trim();
                        eqsl_qsl_sent.Text  = grid_qsl_extra.Rows[0].Cells["eqsl_qsl_sent"].Value.ToString().Trim();
                        lotw_qsl_rcvd.Text  = grid_qsl_extra.Rows[0].Cells["lotw_qsl_rcvd"].Value.ToString().Trim();
                        lotw_qsl_sent.Text = grid_qsl_extra.Rows[0].Cells["lotw_qsl_sent"].Value.ToString().Trim();
                        qslrdate.Text = grid_qsl_extra.Rows[0].Cells["qslrdate"].Value.ToString().Trim();
                        qslsdate.Text = grid_qsl_extra.Rows[0].Cells["qslsdate"].Value.ToString().Trim();
                        qsl_rcvd_via.Text = grid_qsl_extra.Rows[0].Cells["qsl_rcvd_via"].Value.ToString().Trim();
                        qsl_sent_via.Text = grid_qsl_extra.Rows[0].Cells["qsl_sent_via"].Value.ToString().Trim();
                        qsl_comments.Text = grid_qsl_extra.Rows[0].Cells["qsl_comments"].Value.ToString().Trim();
                        credit_submitted.Text = grid_qsl_extra.Rows[0].Cells["credit_submitted"].Value.ToString().Trim();
                        credit_granted.Text = grid_qsl_extra.Rows[0].Cells["credit_granted"].Value.ToString().Trim();
                        lQslXUpdated.Text = "";

                    }
                }

            }
            catch { }
        }

        /// <summary>
        /// Copies the clicked row of the extra-QSL grid into the edit fields. A RowIndex of -1
        /// means the header was clicked and is ignored.
        /// </summary>
        private void grid_qsl_extra_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex>-1)
                {
                // qso_id goes through Convert.ToInt32 before it is shown, so a value that is not
                // numeric throws and is handled below.
                QslXid.Text = (Convert.ToInt32(grid_qsl_extra.Rows[e.RowIndex].Cells["qso_id"].Value)).ToString().Trim();
                    txtQslXCallsign.Text = grid_qsl_extra.Rows[e.RowIndex].Cells["Callsign"].Value.ToString().Trim();
                    eqsl_qslrdate.Text = grid_qsl_extra.Rows[e.RowIndex].Cells["eqsl_qslrdate"].Value.ToString().Trim();
                    eqsl_qslsdate.Text = grid_qsl_extra.Rows[e.RowIndex].Cells["eqsl_qslsdate"].Value.ToString().Trim();
                    lotw_qslrdate.Text = grid_qsl_extra.Rows[e.RowIndex].Cells["lotw_qslrdate"].Value.ToString().Trim();
                    lotw_qslsdate.Text = grid_qsl_extra.Rows[e.RowIndex].Cells["lotw_qslsdate"].Value.ToString().Trim();
                    eqsl_qsl_rcvd.Text = grid_qsl_extra.Rows[e.RowIndex].Cells["eqsl_qsl_rcvd"].Value.ToString().Trim();
                    eqsl_qsl_sent.Text  = grid_qsl_extra.Rows[e.RowIndex].Cells["eqsl_qsl_sent"].Value.ToString().Trim();
                    lotw_qsl_rcvd.Text  = grid_qsl_extra.Rows[e.RowIndex].Cells["lotw_qsl_rcvd"].Value.ToString().Trim();
                    lotw_qsl_sent.Text = grid_qsl_extra.Rows[e.RowIndex].Cells["lotw_qsl_sent"].Value.ToString().Trim();
                    qslrdate.Text = grid_qsl_extra.Rows[e.RowIndex].Cells["qslrdate"].Value.ToString().Trim();
                    qslsdate.Text = grid_qsl_extra.Rows[e.RowIndex].Cells["qslsdate"].Value.ToString().Trim();
                    qsl_rcvd_via.Text = grid_qsl_extra.Rows[e.RowIndex].Cells["qsl_rcvd_via"].Value.ToString().Trim();
                    qsl_sent_via.Text = grid_qsl_extra.Rows[e.RowIndex].Cells["qsl_sent_via"].Value.ToString().Trim();
                    qsl_comments.Text = grid_qsl_extra.Rows[e.RowIndex].Cells["qsl_comments"].Value.ToString().Trim();
                    credit_submitted.Text = grid_qsl_extra.Rows[e.RowIndex].Cells["credit_submitted"].Value.ToString().Trim();
                    credit_granted.Text = grid_qsl_extra.Rows[e.RowIndex].Cells["credit_granted"].Value.ToString().Trim();

                }

            }
            catch (System.Exception excep)
            {
                // After the error is logged, the id box is filled with question marks. The id then
                // no longer matches the partly loaded row that was clicked.
                clsERR.ERR_HND("log.grid_qsl_extra_CellClick(" + excep.ToString() + ")");
                QslXid.Text = "????????";
            }
        }

    }
}
