/*
 * Backs the logging form's equipment, home-station and DX-station tabs, plus a few lookup and
 * contest-export handlers. Save buttons pass the edit fields to ADD_DATA and, only when it reports
 * success, reload the grids and combo boxes through clsLogLookups. Grid cell-enter events copy the
 * chosen row back into the edit fields. Combo items use an "id:text" form: the code finds items by
 * the "id:" prefix and reads ids from the text before the first colon. Lookup results for IOTA,
 * state, county and call return through data_pull_LOGGER_IS_NEW_ELEMENT, which acts only when the
 * handle matches LoggerHandle and initialStart is set.
 */
using System;
using Live_MUF;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace Live_MUF
{
    public partial class frmLogMain
    {
        /// <summary>
        /// Saves a new equipment record; the empty first argument is the id, unlike the
        /// current-record buttons, which work from an existing id. The grid and cboEquip are
        /// reloaded only when UPDATE_EQUIP returns true.
        /// </summary>
        private void cmd_equip_new_Click(object sender, EventArgs e)
        {
            try
            {
                // The finally block restores the default cursor even when the save or a reload
                // throws.
                Cursor = Cursors.WaitCursor;
                ADD_DATA data_things = new ADD_DATA();
                if (data_things.UPDATE_EQUIP("", txt_equip_rig.Text, txt_equip_ant.Text, txt_equip_amp.Text, txt_equip_Watts.Text, txt_equip_magl.Text, txt_equip_notes.Text))
                {
                    // An empty filter string loads the whole equipment table; the DX-station calls
                    // below pass a " where ..." clause in this position instead.
                    clsLogLookups.POPULATE_GRID_VIEW(grid_equip, (int)FILE_THINGS.eDB_TABLES.bbEQUIP, 25, "", cls_mirenex.galterio_log[ilog_Num].user_resize);
                    // Reselects the entry cboEquip showed before, using the id in front of its
                    // colon, e.g. "3:Rig" gives Substring(0, 1) = "3", so 3. Text with no colon
                    // makes IndexOf return -1 and Substring throw. The handler then logs the error
                    // after the save has already happened.
                    clsLogLookups.POPULATE_EQUIP(cboEquip, int.Parse(cboEquip.Text.Substring(0, cboEquip.Text.IndexOf(":"))));
                }
            }
            catch (Exception ex) {  clsERR.ERR_HND("log.cmd_equip_new_Click(" + ex.ToString() + ")"); }
            finally { Cursor = Cursors.Default; }
        }

        /// <summary>
        /// FindString is a case-insensitive prefix match. The trailing colon stops id "1" from
        /// matching an item such as "12:...". When nothing matches, FindString returns -1,
        /// Items[-1] throws, and the error is only logged.
        /// </summary>
        private void cmd_equip_current_Click(object sender, EventArgs e)
        {
            try
            {
                cboEquip.Text = cboEquip.Items[cboEquip.FindString(lbl_equip_id.Text + ":")].ToString();
            }
            catch (Exception ex) {  clsERR.ERR_HND("log.cmd_equip_new_Click(" + ex.ToString() + ")"); }
        }

        /// <summary>
        /// Any cell entry resets intEditQsoRecord to 0 before the row is copied into the
        /// home-station fields.
        /// </summary>
        private void grid_home_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                intEditQsoRecord = 0;
                FILL_GRID_HOME(e.RowIndex);
            }
            catch (Exception ex) {  clsERR.ERR_HND("log.grid_home_CellEnter(" + ex.ToString() + ")"); }
        }

        /// <summary>
        /// Each named column must exist and hold a non-null value. A null Value throws at that
        /// line, so fields before it are already overwritten and the rest keep their old contents.
        /// </summary>
        private void FILL_GRID_HOME(int rownum)
        {
            try
            {
                DataGridViewRow dgView = grid_home.Rows[rownum];
                lbl_home_callsign_id.Text = dgView.Cells["callsign_id"].Value.ToString();
                txt_home_call.Text = dgView.Cells["callsign"].Value.ToString();
                txt_home_loc.Text = dgView.Cells["locator"].Value.ToString();
                txt_home_opname.Text = dgView.Cells["opname"].Value.ToString();
                txt_home_address1.Text = dgView.Cells["address1"].Value.ToString();
                txt_home_address2.Text = dgView.Cells["address2"].Value.ToString();
                txt_home_city.Text = dgView.Cells["city"].Value.ToString();
                txt_home_postcode.Text = dgView.Cells["postcode"].Value.ToString();
                txt_home_country.Text = dgView.Cells["country"].Value.ToString();
                txt_home_email.Text = dgView.Cells["email"].Value.ToString();
                txt_home_phone.Text = dgView.Cells["phone"].Value.ToString();
                // IOTA needs an exact whole-item match, while state and DXCC below match by their
                // "id:" prefix.
                cbo_home_iota.Text = cbo_home_iota.Items[cbo_home_iota.FindStringExact(dgView.Cells["iota_id"].Value.ToString())].ToString();
                txt_home_county.Text = dgView.Cells["county"].Value.ToString();
                // For example, a state_id of 5 selects the first item that starts with "5:". A
                // missing id throws through Items[-1].
                cbo_home_state.Text = cbo_home_state.Items[cbo_home_state.FindString(dgView.Cells["state_id"].Value.ToString() + ":")].ToString();
                cbo_home_dxcc.Text = cbo_home_dxcc.Items[cbo_home_dxcc.FindString(dgView.Cells["dxcc_id"].Value.ToString() + ":")].ToString();
                txt_home_wab.Text = dgView.Cells["wab"].Value.ToString();
                txt_home_masl.Text = dgView.Cells["masl"].Value.ToString();
                txt_home_manager.Text = dgView.Cells["qsl_manager"].Value.ToString();
            }
            catch (Exception ex) {  clsERR.ERR_HND("log.FILL_GRID_HOME(" + ex.ToString() + ")"); }
        }

        /// <summary>
        /// Updates the record whose id sits in lbl_home_callsign_id. cmd_home_add_Click sends an
        /// empty id instead to create a new record.
        /// </summary>
        private void cmd_home_update_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                ADD_DATA data_things = new ADD_DATA();
                if (data_things.UPDATE_HOME(lbl_home_callsign_id.Text, txt_home_call.Text, txt_home_loc.Text, txt_home_opname.Text, txt_home_address1.Text, txt_home_address2.Text, txt_home_city.Text, txt_home_country.Text, txt_home_postcode.Text, txt_home_email.Text, txt_home_phone.Text, cbo_home_iota.Text, txt_home_county.Text, cbo_home_state.Text, cbo_home_dxcc.Text, txt_home_wab.Text, txt_home_masl.Text, txt_home_manager.Text))
                {
                    // Records the selected row's callsign_id before the reload so the same record
                    // can be selected again afterwards.
                    string prevSearch;
                    // With no selected cell, SelectedCells[0] throws, prevSearch becomes empty,
                    // and no reselection is tried.
                    try { prevSearch = grid_home.Rows[grid_home.SelectedCells[0].RowIndex].Cells["callsign_id"].Value.ToString(); }
                    catch { prevSearch = ""; }

                    clsLogLookups.POPULATE_GRID_VIEW(grid_home, (int)FILE_THINGS.eDB_TABLES.bbHOME, 25, "", cls_mirenex.galterio_log[ilog_Num].user_resize);
                    // Rebuilds the my-call combo and keeps the id it showed before; this needs
                    // cboMyCall text in "id:..." form.
                    clsLogLookups.POPULATE_HOMECALL(cboMyCall, int.Parse(cboMyCall.Text.Substring(0, cboMyCall.Text.IndexOf(":"))));

                    // Walks the reloaded rows and stops at the first one whose callsign_id matches
                    // the saved id, making its first cell current.
                    if (prevSearch.Length > 0)
                    {
                        foreach (DataGridViewRow dgview in grid_home.Rows)
                        {
                            if (grid_home.Rows[dgview.Index].Cells["callsign_id"].Value.ToString() == prevSearch)
                            {
                                grid_home.CurrentCell = grid_home.Rows[dgview.Index].Cells[0];
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex) {  clsERR.ERR_HND("log.cmd_home_update_Click(" + ex.ToString() + ")"); }
            finally { Cursor = Cursors.Default; }
        }

        /// <summary>
        /// Adds a new home-station record. On success it refreshes the grid and three callsign
        /// combos, all seeded with the id read from cboMyCall.
        /// </summary>
        private void cmd_home_add_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                ADD_DATA data_things = new ADD_DATA();
                if (data_things.UPDATE_HOME("", txt_home_call.Text, txt_home_loc.Text, txt_home_opname.Text, txt_home_address1.Text, txt_home_address2.Text, txt_home_city.Text, txt_home_country.Text, txt_home_postcode.Text, txt_home_email.Text, txt_home_phone.Text, cbo_home_iota.Text, txt_home_county.Text, cbo_home_state.Text, cbo_home_dxcc.Text, txt_home_wab.Text, txt_home_masl.Text, txt_home_manager.Text))
                {
                    clsLogLookups.POPULATE_GRID_VIEW(grid_home, (int)FILE_THINGS.eDB_TABLES.bbHOME, 25, "", cls_mirenex.galterio_log[ilog_Num].user_resize);
                    clsLogLookups.POPULATE_HOMECALL(cboMyCall, int.Parse(cboMyCall.Text.Substring(0, cboMyCall.Text.IndexOf(":"))));
                    clsLogLookups.POPULATE_HOMECALL(cbo_band_call, int.Parse(cboMyCall.Text.Substring(0, cboMyCall.Text.IndexOf(":"))));
                    // The id is parsed from cboMyCall, not from Search_operator, so all three
                    // combos start from the same selection.
                    clsLogLookups.POPULATE_HOMECALL(Search_operator, int.Parse(cboMyCall.Text.Substring(0, cboMyCall.Text.IndexOf(":")).Replace(":", "")));
                    // Adds an extra item with id 0 to the rebuilt Search_operator list and selects
                    // it. It uses the same "id: call - locator" layout that the callsign parsing
                    // elsewhere in this file expects.
                    Search_operator.Items.Add((object)"0: ALLOPS - IO00OO");
                    Search_operator.Text = "0: ALLOPS - IO00OO";
                }
            }
            catch (Exception ex) {  clsERR.ERR_HND("log.cmd_home_add_Click(" + ex.ToString() + ")"); }
            finally { Cursor = Cursors.Default; }
        }

        /// <summary>
        /// Selects the cboMyCall entry whose "id:" prefix matches the home record shown in the edit
        /// fields. A missing id throws and is logged.
        /// </summary>
        private void cmd_home_current_Click(object sender, EventArgs e)
        {
            try
            {
                cboMyCall.Text = cboMyCall.Items[cboMyCall.FindString(lbl_home_callsign_id.Text + ":")].ToString();
            }
            catch (Exception ex) {  clsERR.ERR_HND("log.cmd_home_current_Click(" + ex.ToString() + ")"); }
        }

        /// <summary>
        /// As with the home grid, entering a cell clears intEditQsoRecord before the DX-station
        /// fields are filled.
        /// </summary>
        private void grid_dxs_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                intEditQsoRecord = 0;
                FILL_GRID_DXS(e.RowIndex);
            }
            catch (Exception ex) {  clsERR.ERR_HND("log.grid_home_CellEnter(" + ex.ToString() + ")"); }
        }

        /// <summary>
        /// Copies the selected DX-station row into the edit fields. A null cell stops the copy
        /// partway, the same as FILL_GRID_HOME.
        /// </summary>
        private void FILL_GRID_DXS(int rownum)
        {
            try
            {
                DataGridViewRow dgView = grid_dxs.Rows[rownum];
                txt_dxs_call.Text = dgView.Cells["callsign"].Value.ToString();
                txt_dxs_loc.Text = dgView.Cells["loc"].Value.ToString();
                txt_dxs_name.Text = dgView.Cells["opname"].Value.ToString();
                txt_dxs_address.Text = dgView.Cells["address"].Value.ToString();
                // IOTA text is taken directly from the cell here, while the home tab looks it up
                // among the combo items.
                cbo_dxs_iota.Text = dgView.Cells["iota_id"].Value.ToString();
                txt_dxs_county.Text = dgView.Cells["county_id"].Value.ToString();
                cbo_dxs_state.Text = cbo_dxs_state.Items[cbo_dxs_state.FindString(dgView.Cells["state_id"].Value.ToString() + ":")].ToString();
                txt_dxs_email.Text = dgView.Cells["email"].Value.ToString();
                txt_dxs_wab.Text = dgView.Cells["wab"].Value.ToString();
                txt_dxs_manager.Text = dgView.Cells["manager"].Value.ToString();
                // The stored value is converted to an int, negated, then to bool, and any non-zero
                // value counts as checked. For example, 1 gives -1 and then true, -1 gives 1 and
                // then true, and 0 gives false.
                chk_dxs_noqsl.Checked = Convert.ToBoolean(-Convert.ToInt32(dgView.Cells["no_qsl"].Value));
                chk_dxs_old.Checked = Convert.ToBoolean(-Convert.ToInt32(dgView.Cells["old_record"].Value));
                txt_dxs_phone.Text = dgView.Cells["phone"].Value.ToString();
                txt_dxs_equip.Text = dgView.Cells["equip"].Value.ToString();
            }
            catch (Exception ex) {  clsERR.ERR_HND("log.FILL_GRID_DXS(" + ex.ToString() + ")"); }
        }

        /// <summary>
        /// Saves the DX-station fields. No record id is passed, so the callsign text is the only
        /// key sent. The state id comes from the text before the colon, and the two checkboxes are
        /// sent as 1 or 0.
        /// </summary>
        private void cmd_dxs_update_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                ADD_DATA data_things = new ADD_DATA();
                if (data_things.UPDATE_DXSTATION(txt_dxs_call.Text, txt_dxs_loc.Text, txt_dxs_name.Text, txt_dxs_address.Text, txt_dxs_email.Text, txt_dxs_manager.Text, txt_dxs_phone.Text, cbo_dxs_iota.Text, txt_dxs_county.Text, int.Parse(cbo_dxs_state.Text.Substring(0, cbo_dxs_state.Text.IndexOf(":"))), txt_dxs_wab.Text, txt_dxs_equip.Text, Convert.ToInt32(chk_dxs_noqsl.Checked), Convert.ToInt32(chk_dxs_old.Checked)))
                {
                    // Reloads the grid with rows for this callsign, newest record_date first.
                    // Single quotes are doubled so the callsign stays inside the SQL string
                    // literal. Because it is used as a LIKE pattern, any wildcard characters typed
                    // into it take effect.
                    clsLogLookups.POPULATE_GRID_VIEW(grid_dxs, (int)FILE_THINGS.eDB_TABLES.bbDXSTATIONS, 25, " where callsign like '" + txt_dxs_call.Text.Trim().Replace("'", "''") + "' ORDER BY record_date desc", cls_mirenex.galterio_log[ilog_Num].user_resize);
                }
            }
            catch (Exception ex) {  clsERR.ERR_HND("log.cmd_dxs_update_Click(" + ex.ToString() + ")"); }
            finally { Cursor = Cursors.Default; }
        }

        /// <summary>
        /// Resets the DX-station edit fields to blanks and defaults without touching the grid or
        /// the database.
        /// </summary>
        private void cmd_dxs_clear_Click(object sender, EventArgs e)
        {
            try
            {
                txt_dxs_call.Text = "";
                txt_dxs_loc.Text = "";
                txt_dxs_name.Text = "";
                txt_dxs_address.Text = "";
                // "NONE" for IOTA and "1:NONE" for state are the values that
                // cboIota_SelectedIndexChanged and cboState_SelectedIndexChanged treat as no
                // entry. Values pushed from here with cmd_dxs_push_Click therefore start no
                // lookup.
                cbo_dxs_iota.Text = "NONE";
                txt_dxs_county.Text = "NONE";
                cbo_dxs_state.Text = "1:NONE";
                txt_dxs_email.Text = "";
                txt_dxs_wab.Text = "";
                txt_dxs_manager.Text = "";
                txt_dxs_equip.Text = "";
                txt_dxs_phone.Text = "";
                chk_dxs_noqsl.Checked = false;
                chk_dxs_old.Checked = false;
            }
            catch (Exception ex) {  clsERR.ERR_HND("log.cmd_dxs_clear_Click(" + ex.ToString() + ")"); }
        }

        /// <summary>
        /// Loads the DX-station history for the callsign in the main entry field, not the DX tab's
        /// own field. An empty callsign leaves the grid unchanged.
        /// </summary>
        private void cmd_dxs_pull_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                if (txtCallsign.Text.Trim().Length > 0)
                {
                    STRING_THINGS string_things = new STRING_THINGS();
                    // SWAP_BACKSLASH is applied to the callsign before quote doubling, the same
                    // preparation the main-field lookups below use.
                    clsLogLookups.POPULATE_GRID_VIEW(grid_dxs, (int)FILE_THINGS.eDB_TABLES.bbDXSTATIONS, 25, " where callsign like '" + string_things.SWAP_BACKSLASH(txtCallsign.Text.Trim()).Replace("'", "''") + "' ORDER BY record_date desc", cls_mirenex.galterio_log[ilog_Num].user_resize);
                }
            }
            catch (Exception ex) {  clsERR.ERR_HND("log.cmd_dxs_pull_Click(" + ex.ToString() + ")"); }
            finally { Cursor = Cursors.Default; }
        }

        /// <summary>
        /// Copies the DX-station fields into the main entry fields. Nothing happens when the DX
        /// callsign is blank.
        /// </summary>
        private void cmd_dxs_push_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                if (txt_dxs_call.Text.Trim().Length > 0)
                {
                    txtCallsign.Text = txt_dxs_call.Text.Trim();
                    txtLoc.Text = txt_dxs_loc.Text.Trim();
                    txtName.Text = txt_dxs_name.Text;
                    cboIota.Text = cbo_dxs_iota.Text;
                    // State is copied only while lblRecordNumber does not hold a number. In every
                    // other case cboState keeps its current value.
                    if (!NUMBER_THINGS.IS_NUMBER(lblRecordNumber.Text))
                    {
                        cboState.Text = cbo_dxs_state.Text;
                    }
                    txtCounty.Text = txt_dxs_county.Text;
                    txtWab.Text = txt_dxs_wab.Text;
                    txtManager.Text = txt_dxs_manager.Text;
                }
            }
            catch (Exception ex) {  clsERR.ERR_HND("log.cmd_dxs_pull_Click(" + ex.ToString() + ")"); }
            finally { Cursor = Cursors.Default; }
        }

        /// <summary>
        /// Searches by the DX tab's callsign. A blank callsign instead clears every other DX field
        /// to the same defaults as cmd_dxs_clear_Click.
        /// </summary>
        private void cmd_dxs_search_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                bool before = false;
                // A grid with no columns has not been loaded yet, so saved column widths are
                // applied only after this first population.
                if (grid_dxs.ColumnCount == 0)
                {
                    before = true;
                }
                if (txt_dxs_call.Text.Trim().Length > 0)
                {
                    clsLogLookups.POPULATE_GRID_VIEW(grid_dxs, (int)FILE_THINGS.eDB_TABLES.bbDXSTATIONS, 25, " where callsign like '" + txt_dxs_call.Text.Trim().Replace("'", "''") + "' ORDER BY record_date desc", cls_mirenex.galterio_log[ilog_Num].user_resize);
                    if (before)
                    {
                        // The saved-widths file name joins the data path, this form's Name and
                        // logger_Number, so each logger window keeps its own layout.
                        clsFORM_THINGS.DATA_GRID_LOAD_COLUMN_SIZE(grid_dxs, FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + this.Name + logger_Number);
                    }
                }
                else
                {
                    txt_dxs_loc.Text = "";
                    txt_dxs_name.Text = "";
                    txt_dxs_address.Text = "";
                    cbo_dxs_iota.Text = "NONE";
                    txt_dxs_county.Text = "NONE";
                    cbo_dxs_state.Text = "1:NONE";
                    txt_dxs_email.Text = "";
                    txt_dxs_wab.Text = "";
                    txt_dxs_manager.Text = "";
                    txt_dxs_equip.Text = "";
                    txt_dxs_phone.Text = "";
                    chk_dxs_noqsl.Checked = false;
                    chk_dxs_old.Checked = false;
                }
            }
            catch (Exception ex) {  clsERR.ERR_HND("log.cmd_dxs_search_Click(" + ex.ToString() + ")"); }
            finally { Cursor = Cursors.Default; }
        }

        /// <summary>
        /// Attaches the ctxQso context menu on the first click and leaves any existing menu alone.
        /// Exceptions are silently ignored.
        /// </summary>
        private void grid_dxs_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                intEditQsoRecord = 0;
                if (grid_dxs.ContextMenuStrip == null)
                {
                    grid_dxs.ContextMenuStrip = ctxQso;
                }
            }
            catch { }
        }

        /// <summary>
        /// Runs only once initialStart is set. It starts a new-element check only for a real IOTA
        /// value with a numeric frequency, and otherwise blanks the result labels.
        /// </summary>
        private void cboIota_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (initialStart)
                {
                    if (cboIota.Text != "NONE" && NUMBER_THINGS.IS_NUMBER(txtFreq.Text) && cboIota.Text.Length > 0)
                    {
                        // Takes the callsign between the first colon and the last hyphen of
                        // cboMyCall. For example, "12: CALL - LOC" gives Substring(3, 9 - 2 - 1 =
                        // 6) = " CALL ", trimmed to "CALL". Text with no hyphen produces a
                        // negative length that throws, and the empty catch ignores it.
                        string cmpCall = cboMyCall.Text.Substring(cboMyCall.Text.IndexOf(":") + 1, cboMyCall.Text.LastIndexOf("-") - cboMyCall.Text.IndexOf(":") - 1).Trim();
                        // "IOTA" and LoggerHandle match the type name and handle that
                        // data_pull_LOGGER_IS_NEW_ELEMENT checks when colouring lblNewIota.
                        clsLogLookups.LOOKUP_NEW_ELEMENT(cboIota.Text, NUMBER_THINGS.STR_TO_NUM(txtFreq.Text), cmpCall, "IOTA", true, LoggerHandle);
                        lblIotaName.Text = clsLogLookups.LOOKUP_IOTA_NAME(cboIota.Text);
                    }
                    else
                    {
                        // Resets the label to the same gray-on-white colours that
                        // data_pull_LOGGER_IS_NEW_ELEMENT uses for a result that is not new.
                        lblNewIota.Text = "";
                        lblIotaName.Text = "";
                        lblNewIota.BackColor = Color.White;
                        lblNewIota.ForeColor = Color.Gray;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Same gating as the IOTA handler, with "1:NONE" as the empty value.
        /// </summary>
        private void cboState_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (initialStart)
                {
                    if (cboState.Text != "1:NONE" && NUMBER_THINGS.IS_NUMBER(txtFreq.Text) && cboState.Text.Length > 0)
                    {
                        string cmpCall = cboMyCall.Text.Substring(cboMyCall.Text.IndexOf(":") + 1, cboMyCall.Text.LastIndexOf("-") - cboMyCall.Text.IndexOf(":") - 1).Trim();
                        // Only the numeric id before the colon is sent, e.g. "5:Name" becomes "5".
                        clsLogLookups.LOOKUP_NEW_ELEMENT(cboState.Text.Substring(0, cboState.Text.IndexOf(':')), NUMBER_THINGS.STR_TO_NUM(txtFreq.Text), cmpCall, "STATE", true, LoggerHandle);
                    }
                    else
                    {
                        lblNewState.Text = "";
                        lblNewState.BackColor = Color.White;
                        lblNewState.ForeColor = Color.Gray;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Runs on every keystroke, so a lookup starts only once the text is longer than two
        /// characters. The "NON" prefix test means typing "NONE" never starts one: "N" and "NO" are
        /// too short, and "NON" and "NONE" are excluded.
        /// </summary>
        private void txtCounty_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (initialStart)
                {
                    if (!txtCounty.Text.ToUpper().StartsWith("NON") && NUMBER_THINGS.IS_NUMBER((string)txtFreq.Text) && (txtCounty.Text.Length > 2))
                    {
                        // Uses the same colon-to-last-hyphen parsing of cboMyCall as the IOTA
                        // handler.
                        string cmpCall = (cboMyCall.Text.Substring(cboMyCall.Text.IndexOf(':') + 1, (cboMyCall.Text.LastIndexOf("-") - cboMyCall.Text.IndexOf(':')) - 1)).Trim();
                        clsLogLookups.LOOKUP_NEW_ELEMENT(txtCounty.Text, NUMBER_THINGS.STR_TO_NUM(txtFreq.Text), cmpCall, "COUNTY", true, LoggerHandle);
                    }
                    else
                    {
                        lblNewCounty.Text = "";
                        lblNewCounty.BackColor = Color.White;
                        lblNewCounty.ForeColor = Color.Gray;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Applies an incoming callsign, locator and frequency only when logger_num matches this
        /// form's logger_Number. Each write goes through Invoke, which runs the update on the
        /// form's UI thread and waits for it to finish.
        /// </summary>
        private void data_pull_EYE_TO_LOGGER(string callsign, string loc, double freq, string logger_num)
        {
            try
            {
                if (initialStart && logger_Number == logger_num)
                {
                    this.Invoke(new FORM_THINGS.enableupdate_textbox(clsFORM_THINGS.update_textbox), txtFreq, freq.ToString());
                    // With no locator supplied, txtLoc is cleared before the callsign is written.
                    // A supplied locator is written after the callsign, so it is the last value
                    // left in txtLoc.
                    if (loc.Length == 0)
                    {
                        this.Invoke(new FORM_THINGS.enableupdate_textbox(clsFORM_THINGS.update_textbox), txtLoc, "");
                    }
                    this.Invoke(new FORM_THINGS.enableupdate_textbox(clsFORM_THINGS.update_textbox), txtCallsign, callsign);
                    if (loc.Length > 0)
                    {
                        this.Invoke(new FORM_THINGS.enableupdate_textbox(clsFORM_THINGS.update_textbox), txtLoc, loc);
                    }
                }
            }
            catch (Exception ex) {  clsERR.ERR_HND("log.data_pull_NEW_QSO(" + ex.ToString() + ")"); }
        }

        /// <summary>
        /// Colours one of four new-element labels with the result text yn. The element names match
        /// the strings the lookup handlers above send, and any other el_type is ignored.
        /// </summary>
        private void data_pull_LOGGER_IS_NEW_ELEMENT(string el_type, string yn, IntPtr LoggerPointer)
        {
            try
            {
                if (initialStart && LoggerHandle == LoggerPointer)
                {
                    Color frontColour = Color.Gray;
                    Color backColour = Color.White;
                    // Only yn is upper-cased, so strAllTimeNewDxcc matches only if it is itself
                    // upper case. Either match switches the label to dark red on yellow, and
                    // anything else stays gray on white.
                    if (yn.ToUpper() == "YES" || yn.ToUpper() == strAllTimeNewDxcc)
                    {
                        backColour = Color.Yellow;
                        frontColour = Color.DarkRed;
                    }
                    switch (el_type)
                    {
                        case "IOTA":
                            this.Invoke(new FORM_THINGS.enableupdate_Label_text_colouring(clsFORM_THINGS.update_Label_text_colouring), lblNewIota, yn, frontColour, backColour);
                            break;
                        case "COUNTY":
                            this.Invoke(new FORM_THINGS.enableupdate_Label_text_colouring(clsFORM_THINGS.update_Label_text_colouring), lblNewCounty, yn, frontColour, backColour);
                            break;
                        case "STATE":
                            this.Invoke(new FORM_THINGS.enableupdate_Label_text_colouring(clsFORM_THINGS.update_Label_text_colouring), lblNewState, yn, frontColour, backColour);
                            break;
                        case "CALL":
                            this.Invoke(new FORM_THINGS.enableupdate_Label_text_colouring(clsFORM_THINGS.update_Label_text_colouring), lblNewCallsign, yn, frontColour, backColour);
                            break;
                    }
                }
            }
            catch (Exception ex) {  clsERR.ERR_HND("log.data_pull_NEW_QSO(" + ex.ToString() + ")"); }
        }

        /// <summary>
        /// Fills the outgoing serial only when the log's contest_id is above 1. Otherwise txtNrOut
        /// is left unchanged.
        /// </summary>
        private void lblNrOut_Click(object sender, EventArgs e)
        {
            try
            {
                if (cls_mirenex.galterio_log[ilog_Num].contest_id > 1)
                {
                    txtNrOut.Text = clsLogLookups.LOOKUP_CTEST_SERIAL(cls_mirenex.galterio_log[ilog_Num].contest_id);
                }
            }
            catch (Exception ex) {  clsERR.ERR_HND("log.lblNrOut_Click(" + ex.ToString() + ")"); }
        }

        /// <summary>
        /// Clears boolHFCtest so the dialog's FileOk handler writes the VHF contest export, not
        /// Cabrillo. The dialog is shown only when lbl_contest_id holds a value above 1.
        /// </summary>
        private void cmd_ctest_export_VHF_Click(object sender, EventArgs e)
        {
            try
            {
                boolHFCtest = false;
                if (NUMBER_THINGS.STR_TO_NUM(lbl_contest_id.Text) > 1.0)
                {
                    // Uses the user's callsign as the default file name, with both slash kinds
                    // turned into hyphens, e.g. "CALL/P" becomes "CALL-P".
                    dlgSaveFileVHFContest.FileName = USER_THINGS.GetUserDetail.strCallsign.Replace("/", "-").Replace("\\", "-");
                    try
                    {
                        // InitialDirectory is set only when the dialog's CheckPathExists option is
                        // off or reading it throws; otherwise the dialog keeps its own starting
                        // folder.
                        if (!dlgSaveFileVHFContest.CheckPathExists)
                        {
                            dlgSaveFileVHFContest.InitialDirectory = FILE_THINGS.clsFILE_PATHS.strBaseMufPath;
                        }
                    }
                    catch
                    {
                        dlgSaveFileVHFContest.InitialDirectory = FILE_THINGS.clsFILE_PATHS.strBaseMufPath;
                    }
                    dlgSaveFileVHFContest.Filter = "EDI Files|*.edi|Cabrillo Files|*.log";
                    dlgSaveFileVHFContest.ShowDialog();
                }
                // ShowDialog is modal, so any export write has finished before the contest-files
                // menu node is selected. That selection also happens when no dialog was shown.
                FORM_LOADERS form_loaders = new FORM_LOADERS();
                form_loaders.MENU_NODE_SELECT("RAU Logger", "Contest files", true);
            }
            catch (Exception ex) {  clsERR.ERR_HND("log.cmd_ctest_export_Click(" + ex.ToString() + ")"); }
        }

        /// <summary>
        /// Writes the chosen export to the file picked in the dialog, then stores the folder and
        /// file name in LOG_EXPORTS' static fields.
        /// </summary>
        private void dlgSaveFileVHFContest_FileOk(object sender, CancelEventArgs e)
        {
            try
            {
                // The separator used to split the chosen path is "/" under mono_linux and a
                // backslash otherwise.
                string bslash = "\\";
                if (USER_THINGS.GetUserDetail.mono_linux)
                {
                    bslash = "/";
                }
                string export_list = "";
                // boolHFCtest, set before the dialog opened, selects Cabrillo output with
                // strHFTemplate. Otherwise the VHF contest export is built.
                if (boolHFCtest)
                {
                    CABRILLO cabrillo = new CABRILLO();
                    export_list = cabrillo.EXPORT_CABRILLO(Convert.ToInt32(lbl_contest_id.Text), strHFTemplate);
                }
                else
                {
                    LOG_EXPORTS exports = new LOG_EXPORTS();
                    Cursor = Cursors.WaitCursor;
                    export_list = exports.EXPORT_VHF_CONTEST(Convert.ToInt32(lbl_contest_id.Text));
                }
                clsFILE_THINGS.WRITE_TEXT_FILE(dlgSaveFileVHFContest.FileName, export_list, false);
                // The folder keeps its trailing separator. For example, "C:\logs\CALL.edi" gives
                // filepath "C:\logs\" and filename "CALL.edi".
                LOG_EXPORTS.filepath = dlgSaveFileVHFContest.FileName.Substring(0, dlgSaveFileVHFContest.FileName.LastIndexOf(bslash) + 1);
                LOG_EXPORTS.filename = dlgSaveFileVHFContest.FileName.Substring(dlgSaveFileVHFContest.FileName.LastIndexOf(bslash) + 1);
                Cursor = Cursors.Default;
            }
            catch
            {
                // Any failure is swallowed with only the cursor reset. e.Cancel is never set, so
                // the dialog closes either way.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Jumps to the same contest-files menu node that the VHF export button selects.
        /// </summary>
        private void mnuContestFiles_Click(object sender, EventArgs e)
        {
            try
            {
                FORM_LOADERS form_loaders = new FORM_LOADERS();
                form_loaders.MENU_NODE_SELECT("RAU Logger", "Contest files", true);
            }
            catch { }
        }

        /// <summary>
        /// Shares the county double-click behaviour, passing null sender and args, which that
        /// handler does not read.
        /// </summary>
        private void lblUsState_DoubleClick(object sender, EventArgs e)
        {
            lblCounty_DoubleClick(null, null);
        }

        /// <summary>
        /// Starts a callsign lookup for the main callsign only when it has at least two characters
        /// after trimming.
        /// </summary>
        private void lblCounty_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (txtCallsign.Text.Trim().Length > 1)
                {
                    STRING_THINGS string_things = new STRING_THINGS();
                    clsLogLookups.LOOKUP_US_CALL(string_things.SWAP_BACKSLASH(txtCallsign.Text.Trim()), LoggerHandle);
                }
            }
            catch (Exception ex) {  clsERR.ERR_HND("log.lblCounty_DoubleClick(" + ex.ToString() + ")"); }
        }

        /// <summary>
        /// Setting Text to the value it already holds raises no TextChanged. Clearing it first
        /// makes restoring the same locator raise the event again, so whatever txtLoc's handler
        /// does runs again.
        /// </summary>
        private void lblLoc_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtLoc.Text.Trim().Length > 0)
                {
                    string h = txtLoc.Text;
                    txtLoc.Text = "";
                    txtLoc.Text = h;
                }
            }
            catch (Exception ex) {  clsERR.ERR_HND("log.lblLoc_Click(" + ex.ToString() + ")"); }
        }

        /// <summary>
        /// Fills txtLoc from a locator lookup on the main callsign. A result of three characters or
        /// fewer leaves the field unchanged.
        /// </summary>
        private void lblLoc_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (txtCallsign.Text.Trim().Length > 0)
                {
                    STRING_THINGS string_things = new STRING_THINGS();
                    string strLook = string_things.SWAP_BACKSLASH(txtCallsign.Text.Trim());
                    strLook = clsLogLookups.LOOKUP_LOCATOR_LM_RETURN(strLook);
                    if (strLook.Length > 3)
                    {
                        txtLoc.Text = strLook;
                    }
                }
            }
            catch (Exception ex) {  clsERR.ERR_HND("log.lblLoc_DoubleClick(" + ex.ToString() + ")"); }
        }

        /// <summary>
        /// Looks up the DXCC id for the main callsign and repopulates cboDXCC and lblDxccInfo only
        /// when the returned id is above 1.
        /// </summary>
        private void lblMainDxccLabel_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                STRING_THINGS string_things = new STRING_THINGS();
                int dxcc_found = clsLogLookups.FIND_DXCC_ID(string_things.SWAP_BACKSLASH(txtCallsign.Text.Trim()));
                if (dxcc_found > 1)
                {
                    clsLogLookups.POPULATE_DXCC(cboDXCC, lblDxccInfo, dxcc_found);
                }
            }
            catch (Exception ex) {  clsERR.ERR_HND("log.lblMainDxccLabel_DoubleClick(" + ex.ToString() + ")"); }
        }

        /// <summary>
        /// Suspends layout around a Refresh so the rich text box is repainted without layout passes
        /// in between.
        /// </summary>
        private void refresh_rtf(RichTextBox rtf1)
        {
            try
            {
                rtf1.SuspendLayout();
                rtf1.Refresh();
                rtf1.ResumeLayout();
            }
            catch (Exception ex) {  clsERR.ERR_HND("DXC.refresh_rtf(" + ex.ToString() + ")"); }
        }

        /// <summary>
        /// When the "DX Cluster" tab is selected and myRefreshRtf is false, both rich text boxes
        /// are hidden and shown again to force a repaint. The tab is found by its caption text, so
        /// renaming the tab stops this.
        /// </summary>
        private void tabLog_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (!myRefreshRtf)
                {
                    if (tabLog.SelectedTab.Text == "DX Cluster")
                    {
                        rtfDXC.Hide();
                        rtfDXC.Show();
                        rtfTalk.Hide();
                        rtfTalk.Show();
                    }
                }
            }
            catch (Exception ex) {  clsERR.ERR_HND("log.tabLog_SelectedIndexChanged(" + ex.ToString() + ")"); }
        }
    }
}
