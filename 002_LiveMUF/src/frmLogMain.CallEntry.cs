/*
 * Resets and fills the QSO entry form, reacts to edits of the callsign and DXCC fields, and starts
 * a background callsign lookup. CLEAN_RECORD clears the entry controls back to defaults taken from
 * cls_mirenex.galterio_log[ilog_Num]. When its startup flag is true it also loads the lookup combo
 * boxes and grids and copies each combo's items into the matching search, home and DX-station
 * combos. The key, mouse and text-change handlers use lblRecordNumber holding a number as the sign
 * that an existing record is being edited. txtCallsign_TextChanged calls CALL_LOOKUP, which copies
 * current form values into shared fields before starting THREAD_CALL_LOOKUP on a new background
 * thread.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Net.Mail;
using System.Media;
using MySql.Data.MySqlClient;

namespace Live_MUF
{
    public partial class frmLogMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Clears the entry fields for a new record; with startup true it also populates every
        /// lookup list, which later calls leave alone. Any exception outside the awards block skips
        /// the rest of the reset and is reported through clsERR.ERR_HND.
        /// </summary>
        private void CLEAN_RECORD(bool startup)
        {
            try
            {
                txtCallsign.Focus(); //seems to be needed for tab order to work from activated
                // The first ten characters of the formatted UTC date go to the date box, and the
                // remainder from index 10, trimmed, goes to the start-time box below.
                txtDateStart.Text = clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow, "-", " ", ":", true).Substring(0, 10).Trim();
                txtDateFinish.Text = "";
                txtStartTime.Text = clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow, "-", " ", ":", true).Substring(10).Trim();
                txtDateStart.ForeColor = Color.Red;
                txtStartTime.ForeColor = Color.Red;
                txtFinishTime.Text = "";
                txtCallsign.Text = "";
                txtName.Text = "";
                txtRstOut.Text = "";
                // Leaving edit mode recomputes the outgoing number. In edit mode with contest_id 1
                // or less and nr_out 0, txtNrOut keeps whatever it held. Outside edit mode only
                // nr_out is checked and contest_id is ignored.
                if (blnEditMode)
                {
                    //TURN OFF EDIT MODE
                    blnEditMode = false;
                    //IF CONTEST INCREMENT CONTEST NR
                    if (cls_mirenex.galterio_log[ilog_Num].nr_out > 0 & cls_mirenex.galterio_log[ilog_Num].contest_id > 1)
                    {
                        // Both contest branches give the same result: any contest_id above 1
                        // fetches the contest serial, whatever nr_out is.
                        txtNrOut.Text = clsLogLookups.LOOKUP_CTEST_SERIAL(cls_mirenex.galterio_log[ilog_Num].contest_id);
                    }
                    else if (cls_mirenex.galterio_log[ilog_Num].contest_id > 1)
                    {
                        txtNrOut.Text = clsLogLookups.LOOKUP_CTEST_SERIAL(cls_mirenex.galterio_log[ilog_Num].contest_id);
                    }
                    else if (cls_mirenex.galterio_log[ilog_Num].nr_out > 0)
                    {
                        // With nr_out 41 the box shows "42".
                        txtNrOut.Text = (cls_mirenex.galterio_log[ilog_Num].nr_out + 1).ToString();
                    }
                }
                else if (cls_mirenex.galterio_log[ilog_Num].nr_out > 0)
                {
                    txtNrOut.Text = (cls_mirenex.galterio_log[ilog_Num].nr_out + 1).ToString();
                    // The incoming-number box joins the tab order only while outgoing numbers are
                    // in use; the else branch takes it out and blanks the outgoing number.
                    txtNrIn.TabStop = true;
                }
                else
                {
                    txtNrIn.TabStop = false;
                    txtNrOut.Text = "";
                }
                txtRstIn.Text = "";
                txtNrIn.Text = "";
                txtctestextra.Text = "";
                txtLoc.Text = "";
                chkQslRequested.Checked = false;
                txtWab.Text = "";
                if (startup)
                {
                    clsLogLookups.POPULATE_GRID_VIEW(grid_dxcc, 1024, 25, " ORDER BY dxcc_ref,is_primary,alternate_ref ", cls_mirenex.galterio_log[ilog_Num].user_resize);
                    this.Refresh();
                }
                {
                    string[] DXCC;
                    if (startup)
                    {
                        // The array is sized from cboDXCC after it is populated, so the copy holds
                        // the full list. Items.AddRange appends rather than replaces, so each
                        // startup call adds the whole list to the search and home combos again.
                        clsLogLookups.POPULATE_DXCC(cboDXCC, lblDxccInfo, 1);
                        DXCC = new string[cboDXCC.Items.Count];
                        cboDXCC.Items.CopyTo(DXCC, 0);
                        search_DXCC.Items.AddRange(DXCC);
                        cbo_home_dxcc.Items.AddRange(DXCC);
                        search_DXCC.Text = cboDXCC.Text;
                        cbo_home_dxcc.Text = cboDXCC.Text;
                    }
                    else
                    {
                        // The same text is written back when the callsign is cleared in
                        // txtCallsign_TextChanged.
                        cboDXCC.Text = "1: Q";
                        search_DXCC.Text = "1: Q";
                    }
                    string[] IOTAS;
                    if (startup)
                    {
                        // The IOTA list is copied into three other combos, and all of them start
                        // at "NONE".
                        clsLogLookups.POPULATE_IOTA(cboIota, " ORDER BY iota_id", "", false);
                        IOTAS = new string[cboIota.Items.Count];
                        cboIota.Items.CopyTo(IOTAS, 0);
                        search_iota.Items.AddRange(IOTAS);
                        cbo_home_iota.Items.AddRange(IOTAS);
                        cbo_dxs_iota.Items.AddRange(IOTAS);
                        cbo_dxs_iota.Text = "NONE";
                        txtCounty.Text = "NONE";
                        search_iota.Text = "NONE";
                        cboIota.Text = "NONE";
                        cbo_home_iota.Text = "NONE";
                    }
                    else
                    {
                        cboIota.Text = "NONE";
                        txtCounty.Text = "NONE";
                    }
                    // If setting cboDXCC.Text above selects a matching item,
                    // cboDXCC_SelectedIndexChanged fills these labels. Resetting them here
                    // overwrites that.
                    lblDxccInfo.Text = "NO DXCC";
                    lblDxccExtra.Text = "";
                    string[] STATES;
                    if (startup)
                    {
                        // The state combos take the text of whatever cboState shows after
                        // population. Later resets only set cboState itself.
                        clsLogLookups.POPULATE_STATE(cboState, " ORDER BY state_ref");
                        STATES = new string[cboState.Items.Count];
                        cboState.Items.CopyTo(STATES, 0);
                        search_state.Items.AddRange(STATES);
                        cbo_home_state.Items.AddRange(STATES);
                        cbo_dxs_state.Items.AddRange(STATES);
                        search_state.Text = cboState.Text;
                        cbo_home_state.Text = cboState.Text;
                        cbo_dxs_state.Text = cboState.Text;
                    }
                    else
                    {
                        cboState.Text = "1:NONE";
                    }
                    txtRemarks.Text = "";
                    // Frequency and, below, power come from the log settings on every reset, so a
                    // value typed for the last QSO is not carried over.
                    txtFreq.Text = cls_mirenex.galterio_log[ilog_Num].freq.ToString();
                    string[] props;
                    if (startup)
                    {
                        // Propagation and mode lists have no else branch, so later resets leave
                        // their selections as they were.
                        clsLogLookups.POPULATE_PROP(cboProp, cls_mirenex.galterio_log[ilog_Num].prop_LM);
                        props = new string[cboProp.Items.Count];
                        cboProp.Items.CopyTo(props, 0);
                        search_prop.Items.AddRange(props);
                        txtSpotMode.Items.AddRange(props);
                        search_prop.Text = "NON";
                        txtSpotMode.Text = "UNKNOWN";
                    }
                    if (startup)
                    {
                        clsLogLookups.POPULATE_MODE(cboMode1, cls_mirenex.galterio_log[ilog_Num].mode_id);
                        string[] MODES = new string[cboMode1.Items.Count];
                        cboMode1.Items.CopyTo(MODES, 0);
                        search_mode.Items.AddRange(MODES);
                        cbo_ctest_mode.Items.AddRange(MODES);
                        search_mode.Text = "NON";
                        // The contest-mode combo starts at the configured mode_id rather than a
                        // blank value.
                        cbo_ctest_mode.Text = cls_mirenex.galterio_log[ilog_Num].mode_id;
                    }
                    txtPwr.Text = cls_mirenex.galterio_log[ilog_Num].pwr.ToString();
                    txt_xband.Text = "0";
                    if (startup)
                    {
                        clsLogLookups.POPULATE_EQUIP(cboEquip, cls_mirenex.galterio_log[ilog_Num].equipment_id);
                    }
                    if (startup)
                    {
                        // The entry contest list and the search contest list are filled with
                        // different arguments. On later resets only the text is set, and it is set
                        // again further down in both cases.
                        clsLogLookups.POPULATE_CONTEST(ddl_Contest, cls_mirenex.galterio_log[ilog_Num].contest_id, 40, true);
                        clsLogLookups.POPULATE_CONTEST(search_contest, 1, 100000, true);
                    }
                    else
                    {
                        ddl_Contest.Text = cls_mirenex.galterio_log[ilog_Num].contest_id.ToString();
                    }
                    if (startup)
                    {
                        // CALL_LOOKUP parses cboMyCall's text, so that text must contain a ":" and
                        // a "-" for a lookup to start.
                        clsLogLookups.POPULATE_HOMECALL(cboMyCall, cls_mirenex.galterio_log[ilog_Num].HomeCall_ID);
                    }
                    if (startup)
                    {
                        // When band_setting_desc is set, " desc " is passed as the ordering text
                        // for the band grid.
                        string bandsdesc = "";
                        if (cls_mirenex.galterio_log[ilog_Num].band_setting_desc)
                        {
                            bandsdesc = " desc ";
                        }
                        clsLogLookups.POPULATE_GRID_VIEW(grid_band, 1013, 200, bandsdesc, cls_mirenex.galterio_log[ilog_Num].user_resize);
                    }
                    if (startup)
                    {
                        UPDATE_GRIDQSO();
                        this.Refresh();
                    }
                    if (startup)
                    {
                        clsLogLookups.POPULATE_GRID_VIEW(grid_equip, 1038, 25, "", cls_mirenex.galterio_log[ilog_Num].user_resize);
                    }
                    if (startup)
                    {
                        clsLogLookups.POPULATE_GRID_VIEW(grid_home, 1039, 25, "", cls_mirenex.galterio_log[ilog_Num].user_resize);
                    }
                    if (startup)
                    {
                        clsLogLookups.POPULATE_GRID_VIEW(grid_iota, 1067, 1000, "", cls_mirenex.galterio_log[ilog_Num].user_resize);
                        for (int i = 1; i <= 999; i++)
                        {
                            // Zero-pads to three digits by keeping the last three characters: 7
                            // gives "007", 42 gives "0042", cut to "042", and 999 gives "00999",
                            // cut to "999".
                            cbo_iota_number.Items.Add(("00" + i.ToString()).Substring(("00" + i.ToString()).Length - 3));
                        }
                    }
                    System.Collections.Queue Maps;
                    if (startup)
                    {
                        Maps = SHARED_MAPPING.GetMapList();
                        // The count is read before the loop because each Dequeue shrinks
                        // Maps.Count. With 6 maps, a live count would stop after 3.
                        int mapCount = Maps.Count;
                        for (int i = 0; i <= mapCount - 1; i++)
                        {
                            cboSearchMapType.Items.Add(Maps.Dequeue().ToString());
                        }
                        cboSearchMapType.Text = "DATE_MAP";
                    }
                    if (startup)
                    {
                        clsLogLookups.POPULATE_GRID_VIEW(grid_contest, 1026, "", "", cls_mirenex.galterio_log[ilog_Num].user_resize, 0);
                        // The record-count list holds 1 to 100 one at a time (100 items), then 150
                        // to 1000 by 50 (18), 1500 to 100000 by 500 (198), and 250000 to 1000000
                        // by 250000 (4). The bound 1000001 lets 1000000 in.
                        for (int i = 1; i <= 100; i++)
                            cboSearchNumberRecs.Items.Add(i.ToString());
                        for (int i = 150; i <= 1000; i += 50)
                            cboSearchNumberRecs.Items.Add(i.ToString());
                        for (int i = 1500; i <= 100000; i += 500)
                            cboSearchNumberRecs.Items.Add(i.ToString());
                        for (int i = 250000; i <= 1000001; i += 250000)
                            cboSearchNumberRecs.Items.Add(i.ToString());
                        cboSearchNumberRecs.Text = "1000";
                    }
                    chkDxCluster.Checked = false;
                    chkQsoOK.Checked = false;
                    chkDontQsl.Checked = false;
                    // The contest text is set here on every call, so on startup it overrides
                    // whatever POPULATE_CONTEST selected.
                    ddl_Contest.Text = cls_mirenex.galterio_log[ilog_Num].contest_id.ToString();
                    chk_qsl_out.Checked = false;
                    chk_qsl_in.Checked = false;
                    txtManager.Text = "";
                    cboMode2.Text = cls_mirenex.galterio_log[ilog_Num].mode2;
                    lblDupe.Text = "";
                    // Invoke runs the label update on the form's UI thread and needs the window
                    // handle to exist. Each "new" marker label is emptied and set to gray on
                    // white.
                    this.Invoke(new FORM_THINGS.enableupdate_Label_text_colouring(clsFORM_THINGS.update_Label_text_colouring), lblNewLoc, "", Color.Gray, Color.White);
                    this.Invoke(new FORM_THINGS.enableupdate_Label_text_colouring(clsFORM_THINGS.update_Label_text_colouring), lblNewCallsign, "", Color.Gray, Color.White);
                    this.Invoke(new FORM_THINGS.enableupdate_Label_text_colouring(clsFORM_THINGS.update_Label_text_colouring), lblNewState, "", Color.Gray, Color.White);
                    this.Invoke(new FORM_THINGS.enableupdate_Label_text_colouring(clsFORM_THINGS.update_Label_text_colouring), lblNewIota, "", Color.Gray, Color.White);
                    this.Invoke(new FORM_THINGS.enableupdate_Label_text_colouring(clsFORM_THINGS.update_Label_text_colouring), lblNewDxcc, "", Color.Gray, Color.White);
                    this.Invoke(new FORM_THINGS.enableupdate_Label_text_colouring(clsFORM_THINGS.update_Label_text_colouring), lblNewCounty, "", Color.Gray, Color.White);
                    txtCallsign.Focus(); //seems to be needed for tab order to work from activated
                    // An empty record label and intEditQsoRecord 0 mark that no stored QSO is
                    // being edited. The Enter handler and the callsign handler both test this
                    // label.
                    lblRecordNumber.Text = "";
                    intEditQsoRecord = 0;
                    if (startup)
                    {
                        cmdSaveEdit.Visible = false;
                        cmdNextQso.Enabled = true;
                        cmdNextQso.Visible = true;
                        cmdCq.Enabled = true;
                        cmdNextQso.Enabled = true;
                        cmdQuit.Enabled = true;
                    }
                    if (startup)
                    {
                        // Awards are refreshed before the award-type combos are given their saved
                        // values below.
                        AWARDS_REFRESH();
                    }
                    // This inner catch keeps a failure in the award settings, such as a null
                    // award_type, from skipping the column-size load that follows.
                    try
                    {
                        // An empty saved award type shows as "NONE". The five award IDs are always
                        // reset to "NONE".
                        if (cls_mirenex.galterio_log[ilog_Num].award_type1.Length > 0)
                        {
                            cboAwardType1.Text = cls_mirenex.galterio_log[ilog_Num].award_type1;
                        }
                        else
                        {
                            cboAwardType1.Text = "NONE";
                        }
                        if (cls_mirenex.galterio_log[ilog_Num].award_type2.Length > 0)
                        {
                            cboAwardType2.Text = cls_mirenex.galterio_log[ilog_Num].award_type2;
                        }
                        else
                        {
                            cboAwardType2.Text = "NONE";
                        }
                        if (cls_mirenex.galterio_log[ilog_Num].award_type3.Length > 0)
                        {
                            cboAwardType3.Text = cls_mirenex.galterio_log[ilog_Num].award_type3;
                        }
                        else
                        {
                            cboAwardType3.Text = "NONE";
                        }
                        if (cls_mirenex.galterio_log[ilog_Num].award_type4.Length > 0)
                        {
                            cboAwardType4.Text = cls_mirenex.galterio_log[ilog_Num].award_type4;
                        }
                        else
                        {
                            cboAwardType4.Text = "NONE";
                        }
                        if (cls_mirenex.galterio_log[ilog_Num].award_type5.Length > 0)
                        {
                            cboAwardType5.Text = cls_mirenex.galterio_log[ilog_Num].award_type5;
                        }
                        else
                        {
                            cboAwardType5.Text = "NONE";
                        }
                        cboAwardId1.Text = "NONE";
                        cboAwardId2.Text = "NONE";
                        cboAwardId3.Text = "NONE";
                        cboAwardId4.Text = "NONE";
                        cboAwardId5.Text = "NONE";
                    }
                    catch (Exception thrower)
                    {
                        clsERR.ERR_HND("log.CLEAN_RECORD-AWD(" + thrower.ToString() + ")");
                    }
                    // Saved column widths are read from a file under the base data path named
                    // after the form and logger_Number. This happens only when user_resize is on.
                    if (startup & cls_mirenex.galterio_log[ilog_Num].user_resize)
                    {
                        clsFORM_THINGS.DATA_GRID_LOAD_COLUMN_SIZE_ALL(tabLog, FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + this.Name + logger_Number);
                    }

                }
            }
            catch (Exception thrower)
            {
                clsERR.ERR_HND("log.CLEAN_RECORD(" + thrower.ToString() + ")");
            }
        }
        /// <summary>
        /// Parses the number before the first ":" of the combo text, so "1: Q" gives 1. Text with
        /// no ":" makes Substring throw, and the outer catch reports it.
        /// </summary>
        private void cboDXCC_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cboDXCC.Text.Length > 0)
                {
                    string EXTRA = clsLogLookups.LOOKUP_DXCC_EXTRA(Convert.ToInt32((cboDXCC.Text.Substring(0, cboDXCC.Text.IndexOf(":"))).Trim()), txtQsoCq, txtQsoItu);
                    // The lookup result is split at its last "(": "ABC (xyz)" gives info "ABC" and
                    // extra "(xyz)". A result with no "(" throws and is reported.
                    lblDxccInfo.Text = EXTRA.Substring(0, EXTRA.LastIndexOf("(")).Trim();
                    // An info text of "Q" clears the extra label and returns the new-DXCC marker
                    // to the same gray on white that CLEAN_RECORD uses.
                    if (lblDxccInfo.Text == "Q")
                    {
                        lblDxccExtra.Text = "";
                        lblNewDxcc.Text = "";
                        lblNewDxcc.BackColor = Color.White;
                        lblNewDxcc.ForeColor = Color.Gray;
                    }
                    else
                    {
                        lblDxccExtra.Text = EXTRA.Substring(EXTRA.LastIndexOf("(")).Trim();
                    }
                }
                try
                {
                    // The one-shot flag is cleared before repopulating, so a repopulation that
                    // raises this event again does not repopulate a second time. The catch also
                    // clears it, so a failed attempt does not leave it set.
                    if (boolDXCC_CHANGER)
                    {
                        boolDXCC_CHANGER = false;
                        this.Invoke(new FORM_THINGS.enableupdate_cbo_lbl_int(clsLogLookups.POPULATE_DXCC), cboDXCC, lblDxccInfo, myEditQsiDXCC);
                    }
                }
                catch (Exception thrower)
                {
                    clsERR.ERR_HND("log.cboDXCC_SelectedIndexChanged-DXCC_CHANGER(" + thrower.ToString() + ")");
                    boolDXCC_CHANGER = false;
                }
            }
            catch (Exception thrower)
            {
                clsERR.ERR_HND("log.cboDXCC_SelectedIndexChanged(" + thrower.ToString() + ")");
            }
        }
        private void txtSubmitQso_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                // Code 13 is the carriage return. Enter only submits when qso_on_return is enabled
                // in the log settings.
                if (STRING_THINGS.STR_TO_ASC(e.KeyChar.ToString()) == 13 & cls_mirenex.galterio_log[ilog_Num].qso_on_return)
                {
                    // ignore empty calls and calls with 1 character
                    if (txtCallsign.Text.Trim().Length > 1)
                    {
                        // A numeric record label means an existing QSO is being edited, so Enter
                        // goes through the edit-save button handler instead of saving a new
                        // record.
                        if (!NUMBER_THINGS.IS_NUMBER(lblRecordNumber.Text))
                        {
                            SAVE_RECORD(0);
                        }
                        else
                        {
                            ///stops saves being done from return whilst editing,: THE BUTTON IS PUSHED
                            cmdSaveEdit_Click(null, null);
                        }
                    }
                    // The keystroke is marked handled for every Enter that passes the first test,
                    // even when the callsign is too short to save.
                    e.Handled = true;
                }
            }
            catch (Exception thrower)
            {
                clsERR.ERR_HND("log.txtSubmitQso_KeyPress(" + thrower.ToString() + ")");
            }
        }

        /// <summary>
        /// Only when mono_linux is set is the callsign context menu attached to the clicked text
        /// box and shown at the click point on right click. Errors are silently ignored.
        /// </summary>
        private void txtCall_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (USER_THINGS.GetUserDetail.mono_linux)
                {
                    // on Linux the context menu is shown manually on right click
                    if (e.Button == System.Windows.Forms.MouseButtons.Right)
                    {
                        Tcm = sender as TextBox;
                        Tcm.ContextMenuStrip = ctxCallsign;
                        Tcm.ContextMenuStrip.Show(Tcm, e.Location);
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Records the text of a right-clicked box for the context menu. Any other button clears it
        /// first, so a stale callsign is not reused.
        /// </summary>
        private void txtCall_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                TCallForContext = "";
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    Tcm = sender as TextBox;
                    TCallForContext = Tcm.Text;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// With two or more characters each change starts a lookup once initialStart is set. With
        /// fewer, and no record being edited, the fields that describe the station are cleared.
        /// </summary>
        private void txtCallsign_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (txtCallsign.Text.Trim().Length > 1)
                {
                    if (initialStart)
                    {
                        CALL_LOOKUP();
                    }
                }
                else
                {
                    // STR_TO_NUM of the record label is 0 when no record is loaded, so an edited
                    // record's fields survive clearing its callsign.
                    if (NUMBER_THINGS.STR_TO_NUM(lblRecordNumber.Text) == 0)
                    {
                        blnEditMode = false;
                        txtName.Text = "";
                        chkQsoOK.Checked = false;
                        chkDontQsl.Checked = false;
                        lblDxccInfo.Text = "NO DXCC";
                        lblDxccExtra.Text = "";
                        cboDXCC.Text = "1: Q";
                        cboIota.Text = "NONE";
                        cboState.Text = "1:NONE";
                        txtCounty.Text = "NONE";
                        txtQsoItu.Text = "";
                        txtQsoCq.Text = "";
                        txtLoc.Text = "";
                        lblQrb.Text = "";
                        lblQtf.Text = "";
                        lblQtfReverse.Text = "";
                        lblQtfHim2Me.Text = "";
                        lblDupe.Text = "";
                        txtWab.Text = "";
                        txtManager.Text = "";
                        if (initialStart)
                        {
                            // The lookup also runs with the emptied fields, so results tied to the
                            // previous callsign are refreshed.
                            CALL_LOOKUP();
                        }
                        if (cls_mirenex.galterio_log[ilog_Num].auto_rst)
                        {
                            // Default report is "59", or "599" when the mode text starts with "A".
                            // Only empty RST boxes are filled. An empty mode text makes Substring
                            // throw, and the catch reports it.
                            string dftrst = "59";
                            if (cboMode1.Text.Substring(0, 1) == "A")
                            {
                                dftrst = dftrst + "9";
                            }
                            if (string.IsNullOrEmpty(txtRstOut.Text))
                            {
                                txtRstOut.Text = dftrst;
                            }
                            if (string.IsNullOrEmpty(txtRstIn.Text))
                            {
                                txtRstIn.Text = dftrst;
                            }
                        }
                    }
                }
            }
            catch (Exception thrower)
            {
                clsERR.ERR_HND("log.txtCallsign_TextChanged(" + thrower.ToString() + ")");
            }
        }

        /// <summary>
        /// Copies current form values into shared fields on the calling thread, then starts
        /// THREAD_CALL_LOOKUP in the background. Any parse failure is reported and no thread
        /// starts.
        /// </summary>
        private void CALL_LOOKUP()
        {
            try
            {
                STRING_THINGS swap = new STRING_THINGS();
                strCallChange = swap.SWAP_BACKSLASH(txtCallsign.Text.Trim());
                strLocChange = clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(txtLoc.Text.Trim());
                // Home call is the text after the first ":", trimmed and cut at its first space:
                // "5: ABC DEF - GH" gives "ABC". The home locator is the text after the last "-",
                // giving "GH". No space after the colon part makes Substring throw.
                strHomeCallChange = cboMyCall.Text.Substring(cboMyCall.Text.IndexOf(":") + 1).Trim().Substring(0, cboMyCall.Text.Substring(cboMyCall.Text.IndexOf(":") + 1).Trim().IndexOf(" ")).Trim();
                strHomeLocChange = cboMyCall.Text.Substring(cboMyCall.Text.LastIndexOf("-") + 1).Trim();
                strFreqChange = txtFreq.Text.Trim();
                strContestChange = ddl_Contest.Text;
                // Gives 0 when no record is being edited, matching the test in
                // txtCallsign_TextChanged.
                intIsInEditChange = Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(lblRecordNumber.Text));
                strIOTA_Change = cboIota.Text;
                // A new thread is created on each call and replaces the reference in
                // thrCallLookup. As a background thread it does not keep the process alive when
                // the form closes.
                thrCallLookup = new Thread(new ThreadStart(THREAD_CALL_LOOKUP));
                thrCallLookup.IsBackground = true;
                thrCallLookup.Priority = System.Threading.ThreadPriority.Normal;
                thrCallLookup.Start();
            }
            catch (Exception thrower)
            {
                clsERR.ERR_HND("log.CALL_LOOKUP(" + thrower.ToString() + ")");
            }
        }
    }
}
