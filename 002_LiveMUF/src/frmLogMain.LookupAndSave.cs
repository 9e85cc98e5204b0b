/*
 * Looks up a typed callsign in the background to fill the QSO log form, and saves the form as a
 * log record. THREAD_CALL_LOOKUP reads the form-wide *Change string fields and the current slot
 * cls_mirenex.galterio_log[ilog_Num], then pushes its results to the controls through Invoke with
 * the clsFORM_THINGS delegates. The blnTHREAD_CALL_LOOKUP flag makes overlapping runs wait in
 * turn. SAVE_RECORD reads the controls into the same slot and saves the record returned by COPY().
 * It then starts a thread that shares the locator, raises a cluster spot line depending on
 * chkDxCluster, and clears the form. Both button handlers end in SAVE_RECORD; the CQ button first
 * puts "CQ" in the callsign box.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using static Live_MUF.FORM_THINGS;

namespace Live_MUF
{
    public partial class frmLogMain : Form
    {
        /// <summary>
        /// Calls Invoke for every control update, so it is meant to run off the UI thread. The /MM,
        /// /AM and special-call steps come after the history fill, so they override what the
        /// history wrote.
        /// </summary>
        private void THREAD_CALL_LOOKUP()
        {
            try
            {
                // Waits in 20 ms steps while another run holds the flag, then claims it. The
                // normal end and the catch both clear it, so an exception does not leave later
                // lookups spinning forever.
                while (blnTHREAD_CALL_LOOKUP)
                    System.Threading.Thread.Sleep(20);
                blnTHREAD_CALL_LOOKUP = true;
                // Blanks the auto-locator label first, so a locator from the previous call is not
                // left on show while this lookup runs.
                Invoke(new enableupdate_Label_text(clsFORM_THINGS.update_Label_text), new object[] { lblAutoLoc, string.Empty });
                // The local copy of the typed locator decides boolHomeLoc below. It is also the
                // fallback locator when nothing can be derived from the call.
                string localStrLoc = strLocChange;
                // Only a call that VALIDATE_CALLSIGN returns as non-empty is looked up. Any other
                // call takes the else branch at the end, which greys the six "new" indicator
                // labels.
                if (clsCALL_LOCS.VALIDATE_CALLSIGN(strCallChange, false, CALL_LOCS.BADLOCTYPE.LOGGED_CALL_IGNORED, false).Length > 0)
                {

                    // Stores the DXCC id on the slot, because the IOTA, QRB/QTF and new-DXCC steps
                    // below all read it from there.
                    cls_mirenex.galterio_log[ilog_Num].dxcc_id = clsLogLookups.FIND_DXCC_ID(strCallChange);
                    // boolHomeLoc is true only when no locator was typed. It stays true unless a
                    // locator is derived from the call, and it is one of the conditions for the
                    // QRB/QTF step.
                    bool boolHomeLoc = false;
                    if (localStrLoc.Length == 0)
                        boolHomeLoc = true;
                    // dxcc value
                    Invoke(new enableupdate_Combo_Find(clsFORM_THINGS.update_Combo_Find), new object[] { cboDXCC, cls_mirenex.galterio_log[ilog_Num].dxcc_id + ":" });
                    cls_LogLookups.CALL_DETAIL callDetail;
                    // An empty callsign in the returned detail means the call has no stored
                    // history, which sends control to the else-if branch.
                    callDetail = clsLogLookups.LOOKUP_LOCATOR(strCallChange);
                    // History fills the fields only outside edit mode (intIsInEditChange 0), so
                    // opening an existing record never overwrites what it already holds.
                    if (callDetail.callsign.Length > 0 & intIsInEditChange == 0)
                    {
                        // autoloc box
                        if (cls_mirenex.galterio_log[ilog_Num].auto_loc)
                        {
                            // The locator box is overwritten only when the slot has auto_loc on.
                            // The label on the next step always shows the looked-up value.
                            Invoke(new enableupdate_textbox(clsFORM_THINGS.update_textbox), new object[] { txtLoc, callDetail.loc });
                        }
                        // auto loc indicator
                        Invoke(new enableupdate_Label_text(clsFORM_THINGS.update_Label_text), new object[] { lblAutoLoc, callDetail.loc });
                        // iota value
                        Invoke(new enableupdate_Combo_text(clsFORM_THINGS.update_Combo_text), new object[] { cboIota, callDetail.iota_id });
                        // county
                        Invoke(new enableupdate_textbox(clsFORM_THINGS.update_textbox), new object[] { txtCounty, callDetail.county_id });
                        // state
                        Invoke(new enableupdate_Combo_Find(clsFORM_THINGS.update_Combo_Find), new object[] { cboState, callDetail.state_id + ":" });
                        // WAB
                        Invoke(new enableupdate_textbox(clsFORM_THINGS.update_textbox), new object[] { txtWab, callDetail.wab });
                        // name
                        Invoke(new enableupdate_textbox(clsFORM_THINGS.update_textbox), new object[] { txtName, callDetail.opname });
                        // don't qsl
                        Invoke(new enableupdate_chk_box_check(clsFORM_THINGS.update_chk_box_check), new object[] { callDetail.no_qsl, chkDontQsl });
                        // qso ok
                        Invoke(new enableupdate_chk_box_check(clsFORM_THINGS.update_chk_box_check), new object[] { false, chkQsoOK });
                        // manager
                        Invoke(new enableupdate_textbox(clsFORM_THINGS.update_textbox), new object[] { txtManager, callDetail.manager });
                    }
                    // no prior history
                    else if (intIsInEditChange == 0)
                    {
                        // check for a locator in the call
                        if (strCallChange.Length > 2)
                        {
                            // SHUTDOWN and EMCTEST skip locator derivation; their branch below
                            // just blanks lblNewLoc.
                            if (strCallChange != "SHUTDOWN" & strCallChange != "EMCTEST")
                            {
                                // A result longer than 3 characters counts as a locator found from
                                // the call itself. Anything shorter falls through to the typed
                                // locator.
                                var strLocLookup = clsLogLookups.LOOKUP_LOCATOR_LM_RETURN(strCallChange.Trim());
                                if (strLocLookup.Length > 3)
                                {
                                    // A locator found here clears boolHomeLoc, so the QRB/QTF step
                                    // will not use the DXCC locator.
                                    boolHomeLoc = false;
                                    if (cls_mirenex.galterio_log[ilog_Num].auto_loc)
                                    {
                                        Invoke(new enableupdate_textbox(clsFORM_THINGS.update_textbox), new object[] { txtLoc, strLocLookup });
                                    }
                                    Invoke(new enableupdate_Label_text(clsFORM_THINGS.update_Label_text), new object[] { lblAutoLoc, strLocLookup });
                                    // Sets callDetail.loc only when it is still empty, so any
                                    // locator already held in the detail wins.
                                    if (callDetail.loc.Length == 0)
                                        callDetail.loc = strLocLookup;
                                }
                                else if (localStrLoc.Length > 0)
                                {
                                    // With no locator from the call, the typed one is kept in
                                    // callDetail.loc for the QRB/QTF test further down.
                                    if (callDetail.loc.Length == 0)
                                        callDetail.loc = localStrLoc;
                                }
                                else if (callDetail.loc.Length == 0)
                                {
                                    // There is neither a derived nor a typed locator, so the
                                    // new-locator indicator is reset to blank grey on white.
                                    Invoke(new enableupdate_Label_text_colouring(clsFORM_THINGS.update_Label_text_colouring), new object[] { lblNewLoc, "", Color.Gray, Color.White });
                                }
                                // IOTA update
                                if (strIOTA_Change == "NONE" && cls_mirenex.galterio_log[ilog_Num].dxcc_id > 1)
                                {
                                    // This runs only while the IOTA field still reads "NONE" and
                                    // the DXCC id is above 1. The IOTA combo is changed only if
                                    // the lookup returns non-empty text.
                                    string strIotaOnlyDxcc = clsLogLookups.LOOKUP_IOTA_ONLY_DXCC(cls_mirenex.galterio_log[ilog_Num].dxcc_id);
                                    if (strIotaOnlyDxcc.Length > 0)
                                    {
                                        Invoke(new enableupdate_Combo_text(clsFORM_THINGS.update_Combo_text), new object[] { cboIota, strIotaOnlyDxcc });
                                    }
                                }
                            }
                            else
                            {
                                // SHUTDOWN and EMCTEST only get the locator indicator reset here.
                                Invoke(new enableupdate_Label_text_colouring(clsFORM_THINGS.update_Label_text_colouring), new object[] { lblNewLoc, "", Color.Gray, Color.White });
                            }
                        }
                        else
                        {
                            // Calls of one or two characters get IOTA "NONE" and all six indicator
                            // labels reset, since no lookup is tried for them.
                            Invoke(new enableupdate_Combo_text(clsFORM_THINGS.update_Combo_text), new object[] { cboIota, "NONE" });
                            Invoke(new enableupdate_Label_text_colouring(clsFORM_THINGS.update_Label_text_colouring), new object[] { lblNewLoc, "", Color.Gray, Color.White });
                            Invoke(new enableupdate_Label_text_colouring(clsFORM_THINGS.update_Label_text_colouring), new object[] { lblNewCallsign, "", Color.Gray, Color.White });
                            Invoke(new enableupdate_Label_text_colouring(clsFORM_THINGS.update_Label_text_colouring), new object[] { lblNewState, "", Color.Gray, Color.White });
                            Invoke(new enableupdate_Label_text_colouring(clsFORM_THINGS.update_Label_text_colouring), new object[] { lblNewIota, "", Color.Gray, Color.White });
                            Invoke(new enableupdate_Label_text_colouring(clsFORM_THINGS.update_Label_text_colouring), new object[] { lblNewDxcc, "", Color.Gray, Color.White });
                            Invoke(new enableupdate_Label_text_colouring(clsFORM_THINGS.update_Label_text_colouring), new object[] { lblNewCounty, "", Color.Gray, Color.White });
                        }
                    }

                    // clear /MM and /AM
                    if (strCallChange.EndsWith("/MM") | strCallChange.EndsWith("/AM"))
                    {
                        // Calls ending /MM or /AM are forced to DXCC id 1. This also keeps them
                        // out of the QRB/QTF and new-DXCC steps, which both need an id above 1.
                        cls_mirenex.galterio_log[ilog_Num].dxcc_id = 1;
                        Invoke(new enableupdate_Label_text(clsFORM_THINGS.update_Label_text), new object[] { lblDxccInfo, "NO DXCC" });
                        Invoke(new enableupdate_Combo_text(clsFORM_THINGS.update_Combo_text), new object[] { cboDXCC, "1: Q" });
                        // State and the QSO OK tick are left as they are while editing. The DXCC,
                        // county and label values are still overwritten.
                        if (intIsInEditChange == 0)
                            Invoke(new enableupdate_Combo_text(clsFORM_THINGS.update_Combo_text), new object[] { cboState, "1:NONE" });
                        Invoke(new enableupdate_textbox(clsFORM_THINGS.update_textbox), new object[] { txtCounty, "NONE" });
                        if (intIsInEditChange == 0)
                            Invoke(new enableupdate_chk_box_check(clsFORM_THINGS.update_chk_box_check), new object[] { true, chkQsoOK });

                    }

                    // some fixes for special calls
                    else if (strCallChange == "CQ" | strCallChange == "SHUTDOWN" | strCallChange == "EMCTEST")
                    {
                        // CQ, SHUTDOWN and EMCTEST get QSO OK cleared and the same display values
                        // as /MM. Here the slot's dxcc_id is not reset, but SAVE_RECORD later
                        // reads the id back from the combo text, "1: Q", which gives 1.
                        if (intIsInEditChange == 0)
                            Invoke(new enableupdate_chk_box_check(clsFORM_THINGS.update_chk_box_check), new object[] { false, chkQsoOK });
                        Invoke(new enableupdate_Label_text(clsFORM_THINGS.update_Label_text), new object[] { lblDxccInfo, "NO DXCC" });
                        Invoke(new enableupdate_Combo_text(clsFORM_THINGS.update_Combo_text), new object[] { cboDXCC, "1: Q" });
                        if (intIsInEditChange == 0)
                            Invoke(new enableupdate_Combo_text(clsFORM_THINGS.update_Combo_text), new object[] { cboState, "1:NONE" });
                        Invoke(new enableupdate_textbox(clsFORM_THINGS.update_textbox), new object[] { txtCounty, "NONE" });


                    }

                    // else tick qso ok on
                    else if (intIsInEditChange == 0)
                    {
                        // Any other valid call outside edit mode gets QSO OK ticked.
                        Invoke(new enableupdate_chk_box_check(clsFORM_THINGS.update_chk_box_check), new object[] { true, chkQsoOK });
                    }

                    // qrb/qtf
                    if (cls_mirenex.galterio_log[ilog_Num].dxcc_id > 1 & callDetail.loc.Length == 0 & boolHomeLoc)
                    {
                        // Reached only with a DXCC id above 1, no locator in the call detail and
                        // no typed locator. The distance and bearing then run from the home
                        // locator to the locator returned for the DXCC.
                        var strDxccLocator = clsLogLookups.LOOKUP_DXCC_LOCATOR(cls_mirenex.galterio_log[ilog_Num].dxcc_id);
                        double _QTF = 0d;
                        double _QTF_corrections = 0d;
                        double _QRB = 0d;
                        clsMUF_CALCS.WGS84_QRB_QTF(clsMUF_CALCS.CALCULATE_LATITUDE(strHomeLocChange), clsMUF_CALCS.CALCULATE_LONGITUDE(strHomeLocChange), clsMUF_CALCS.CALCULATE_LATITUDE(strDxccLocator), clsMUF_CALCS.CALCULATE_LONGITUDE(strDxccLocator), true, true, ref _QRB, ref _QTF, ref _QTF_corrections);
                        // Distance is shown with one decimal and a "km" suffix. Bearing has one
                        // decimal; the correction and reverse values are shown whole.
                        Invoke(new enableupdate_Label_text(clsFORM_THINGS.update_Label_text), new object[] { lblQrb, STRING_THINGS.NUMBER_TO_STR(_QRB, "0.0") + "km" });
                        Invoke(new enableupdate_Label_text(clsFORM_THINGS.update_Label_text), new object[] { lblQtf, STRING_THINGS.NUMBER_TO_STR(_QTF, "0.0") });
                        Invoke(new enableupdate_Label_text(clsFORM_THINGS.update_Label_text), new object[] { lblQtfHim2Me, STRING_THINGS.NUMBER_TO_STR(_QTF_corrections, "0") });
                        Invoke(new enableupdate_Label_text(clsFORM_THINGS.update_Label_text), new object[] { lblQtfReverse, STRING_THINGS.NUMBER_TO_STR(clsMUF_CALCS.CALCULATE_QTF_LP(_QTF, 180), "0") });
                    } // qrb/qtf calcs done

                    // new dxcc
                    if (cls_mirenex.galterio_log[ilog_Num].dxcc_id > 1 & NUMBER_THINGS.STR_TO_NUM(strFreqChange) > 0)
                    {
                        string strRetVal;
                        // The first query passes true. A "YES" shows strAllTimeNewDxcc in dark red
                        // on yellow. A "NO" triggers a second query with false, whose "YES" is
                        // coloured the same way and any other answer grey. Any other answer from
                        // the first query stays as plain text.
                        strRetVal = clsLogLookups.LOOKUP_IF_NEW_DXCC(strHomeCallChange, NUMBER_THINGS.STR_TO_NUM(strFreqChange), cls_mirenex.galterio_log[ilog_Num].dxcc_id, true);
                        Invoke(new enableupdate_Label_text(clsFORM_THINGS.update_Label_text), new object[] { lblNewDxcc, strRetVal });
                        if (strRetVal == "YES")
                        {
                            Invoke(new enableupdate_Label_text_colouring(clsFORM_THINGS.update_Label_text_colouring), new object[] { lblNewDxcc, strAllTimeNewDxcc, Color.DarkRed, Color.Yellow });
                        }
                        else if (strRetVal == "NO")
                        {
                            strRetVal = clsLogLookups.LOOKUP_IF_NEW_DXCC(strHomeCallChange, NUMBER_THINGS.STR_TO_NUM(strFreqChange), cls_mirenex.galterio_log[ilog_Num].dxcc_id, false);
                            Invoke(new enableupdate_Label_text(clsFORM_THINGS.update_Label_text), new object[] { lblNewDxcc, strRetVal });
                            if (strRetVal == "YES")
                            {
                                Invoke(new enableupdate_Label_text_colouring(clsFORM_THINGS.update_Label_text_colouring), new object[] { lblNewDxcc, strRetVal, Color.DarkRed, Color.Yellow });
                            }
                            else
                            {
                                Invoke(new enableupdate_Label_text_colouring(clsFORM_THINGS.update_Label_text_colouring), new object[] { lblNewDxcc, strRetVal, Color.Gray, Color.White });
                            }
                        }
                        // now lookup call
                        if (initialStart && strCallChange != "CQ" & strCallChange != "SHUTDOWN" & strCallChange != "EMCTEST")
                        {
                            if (strCallChange.Length > 2)
                            {
                                // Nothing from this call is shown here. Calls of one or two
                                // characters instead get lblNewCallsign blanked.
                                clsLogLookups.LOOKUP_NEW_ELEMENT(strCallChange, NUMBER_THINGS.STR_TO_NUM(strFreqChange), strHomeCallChange, "CALL", false, LoggerHandle);
                            }
                            else
                            {
                                Invoke(new enableupdate_Label_text(clsFORM_THINGS.update_Label_text), new object[] { lblNewCallsign, "" });
                            }
                        }
                        // now lookup DUPE
                        if (strContestChange != "1")
                        {
                            // The dupe check is skipped when the contest text is "1". A
                            // non-numeric contest text makes Convert.ToInt32 throw, and the catch
                            // logs it and releases the flag.
                            if (strCallChange.Length > 2)
                            {
                                if (intIsInEditChange == 0)
                                {
                                    // The third argument is 0 outside edit mode and 1 while
                                    // editing. The frequency is floored to a whole number first,
                                    // so 144.3 is passed as 144.
                                    clsLogLookups.LOOKUP_DUPE(strCallChange, Convert.ToInt32(strContestChange), 0, Convert.ToInt32(Math.Floor(NUMBER_THINGS.STR_TO_NUM(strFreqChange))), LoggerHandle);
                                }
                                else
                                {
                                    clsLogLookups.LOOKUP_DUPE(strCallChange, Convert.ToInt32(strContestChange), 1, Convert.ToInt32(Math.Floor(NUMBER_THINGS.STR_TO_NUM(strFreqChange))), LoggerHandle);
                                }
                            }
                            else
                            {
                                Invoke(new enableupdate_Label_text(clsFORM_THINGS.update_Label_text), new object[] { lblDupe, "" });
                            }
                        }

                    }
                }
                else
                {
                    // An invalid call resets all six indicator labels to blank grey on white.
                    Invoke(new enableupdate_Label_text_colouring(clsFORM_THINGS.update_Label_text_colouring), new object[] { lblNewLoc, "", Color.Gray, Color.White });
                    Invoke(new enableupdate_Label_text_colouring(clsFORM_THINGS.update_Label_text_colouring), new object[] { lblNewCallsign, "", Color.Gray, Color.White });
                    Invoke(new enableupdate_Label_text_colouring(clsFORM_THINGS.update_Label_text_colouring), new object[] { lblNewState, "", Color.Gray, Color.White });
                    Invoke(new enableupdate_Label_text_colouring(clsFORM_THINGS.update_Label_text_colouring), new object[] { lblNewIota, "", Color.Gray, Color.White });
                    Invoke(new enableupdate_Label_text_colouring(clsFORM_THINGS.update_Label_text_colouring), new object[] { lblNewDxcc, "", Color.Gray, Color.White });
                    Invoke(new enableupdate_Label_text_colouring(clsFORM_THINGS.update_Label_text_colouring), new object[] { lblNewCounty, "", Color.Gray, Color.White });
                }


                // Hides the auto-locator label when the slot has auto_loc on, and shows it when
                // auto_loc is off.
                if (cls_mirenex.galterio_log[ilog_Num].auto_loc)
               {
                    lblAutoLoc.Visible = false;

                }
                else
                {
                    lblAutoLoc.Visible = true;

                }
                // Releases the flag so a waiting run can proceed.
                blnTHREAD_CALL_LOOKUP = false;
            }
            catch (Exception ex)
            {
                // The full exception text is logged. The flag is cleared here too, because the
                // normal release was skipped.
                clsERR.ERR_HND("log.THREAD_CALL_LOOKUP(" + ex.ToString() + ")");
                blnTHREAD_CALL_LOOKUP = false;
            }
        }
        /// <summary>
        /// Copies the form into the current log slot, saves it, shares the locator, optionally
        /// posts a cluster spot and clears the form. It returns false for an invalid callsign, a
        /// field that cannot be read (logged and shown; nothing is saved and the form is kept) or
        /// an error outside the inner blocks.
        /// </summary>
        private bool SAVE_RECORD(int qso_edit_id = 0)
        {
            try
            {
                // The finally block restores the default cursor on every exit, including the early
                // false returns.
                Cursor = Cursors.WaitCursor;
                // callsign_id is reset to 0 before the fields are read.
                cls_mirenex.galterio_log[ilog_Num].callsign_id = 0;
                try
                {
                    // Makes sure publish_data.LOGGER_ON is true before anything is saved.
                    if (!publish_data.LOGGER_ON)
                    {
                        publish_data.LOGGER_ON = true;
                    }

                    // The start is parsed from date, a space, then time. Text that cannot be
                    // parsed throws into the inner catch, so nothing is saved.
                    cls_mirenex.galterio_log[ilog_Num].start_date = Convert.ToDateTime(txtDateStart.Text + " " + txtStartTime.Text);
                    // check for late logging
                    if (STRING_THINGS.IS_DATE(txtDateFinish.Text + " " + txtFinishTime.Text))
                    {
                        if (Convert.ToDateTime(txtDateFinish.Text + " " + txtFinishTime.Text) > Convert.ToDateTime(txtDateStart.Text + " " + txtStartTime.Text))
                        {
                            cls_mirenex.galterio_log[ilog_Num].finish_date = Convert.ToDateTime(txtDateFinish.Text + " " + txtFinishTime.Text);
                        }
                        else
                        {
                            cls_mirenex.galterio_log[ilog_Num].finish_date = Convert.ToDateTime(txtDateStart.Text + " " + txtStartTime.Text).AddSeconds(30d);
                        }
                    }
                    else
                    {
                        cls_mirenex.galterio_log[ilog_Num].finish_date = Convert.ToDateTime(txtDateStart.Text + " " + txtStartTime.Text).AddSeconds(30d);
                    }

                    // A validated call shorter than 2 characters is refused: a message is shown,
                    // focus returns to the box and false is returned before anything is saved.
                    cls_mirenex.galterio_log[ilog_Num].callsign = clsCALL_LOCS.VALIDATE_CALLSIGN(txtCallsign.Text.Trim(), false, 5, false);
                    if (cls_mirenex.galterio_log[ilog_Num].callsign.Length < 2)
                    {
                        MessageBox.Show("Callsign " + Convert.ToChar(34) + txtCallsign.Text.Trim() + Convert.ToChar(34) + " is not valid", "Error saving record", MessageBoxButtons.OK);
                        txtCallsign.Focus();
                        return false;
                    }
                    var stringTHINGS = new STRING_THINGS();
                    // The locator is stored in the form returned by CHECK_LOCATOR_SYNTAX.
                    cls_mirenex.galterio_log[ilog_Num].locator = clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(txtLoc.Text.Trim());
                    cls_mirenex.galterio_log[ilog_Num].op_name = stringTHINGS.REMOVE_QUOTES(txtName.Text.Trim());
                    // dxcc_ref is the text after the first colon, trimmed, so "1: Q" gives "Q".
                    // Without a colon, IndexOf returns -1, the +1 makes it 0, and the whole text
                    // is taken.
                    cls_mirenex.galterio_log[ilog_Num].dxcc_ref = cboDXCC.Text.Substring(cboDXCC.Text.IndexOf(":") + 1).Trim();
                    cls_mirenex.galterio_log[ilog_Num].dxcc_name = lblDxccInfo.Text;
                    cls_mirenex.galterio_log[ilog_Num].iota_id = cboIota.Text.Trim();
                    cls_mirenex.galterio_log[ilog_Num].county_id = txtCounty.Text.Trim();
                    // A blank county is saved as "NONE", the same value the lookup writes for
                    // special calls.
                    if (cls_mirenex.galterio_log[ilog_Num].county_id.Length == 0)
                    {
                        cls_mirenex.galterio_log[ilog_Num].county_id = "NONE";
                    }

                    // The number before the colon is taken, e.g. "1:NONE" gives 1. Text without a
                    // colon makes Substring throw, and the inner catch reports it and saves nothing.
                    cls_mirenex.galterio_log[ilog_Num].state_id = Convert.ToInt32(cboState.Text.Substring(0, cboState.Text.IndexOf(":")));
                    cls_mirenex.galterio_log[ilog_Num].rst_in = stringTHINGS.REMOVE_QUOTES(txtRstIn.Text.Trim());
                    // Convert.ToInt32 on a double rounds to the nearest whole number, with halves
                    // going to the even number, so 2.5 is stored as 2.
                    cls_mirenex.galterio_log[ilog_Num].nr_in = Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(txtNrIn.Text.Trim()));
                    cls_mirenex.galterio_log[ilog_Num].rst_out = stringTHINGS.REMOVE_QUOTES(txtRstOut.Text.Trim());
                    cls_mirenex.galterio_log[ilog_Num].nr_out = Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(txtNrOut.Text.Trim()));
                    cls_mirenex.galterio_log[ilog_Num].freq = NUMBER_THINGS.STR_TO_NUM(txtFreq.Text.Trim());
                    cls_mirenex.galterio_log[ilog_Num].prop_id = clsLogLookups.LOOKUP_PROP_LM(cboProp.Text);
                    cls_mirenex.galterio_log[ilog_Num].prop_LM = cboProp.Text;
                    cls_mirenex.galterio_log[ilog_Num].mode_id = cboMode1.Text;
                    // The cross-band value is floored first, so 3.9 becomes 3. This differs from
                    // the rounding used for the serial numbers.
                    cls_mirenex.galterio_log[ilog_Num].xband = Convert.ToInt32(Math.Floor(NUMBER_THINGS.STR_TO_NUM(txt_xband.Text)));
                    // Like the state, the equipment combo must contain a colon, or the inner catch
                    // stops the save.
                    cls_mirenex.galterio_log[ilog_Num].equipment_id = Convert.ToInt32(cboEquip.Text.Substring(0, cboEquip.Text.IndexOf(":")));
                    cls_mirenex.galterio_log[ilog_Num].pwr = NUMBER_THINGS.STR_TO_NUM(txtPwr.Text);
                    cls_mirenex.galterio_log[ilog_Num].remarks = stringTHINGS.REMOVE_QUOTES(txtRemarks.Text);
                    cls_mirenex.galterio_log[ilog_Num].callsign_id = cls_mirenex.galterio_log[ilog_Num].callsign_id;

                    // Each tick box is stored as -1 when checked and 0 when not.
                    cls_mirenex.galterio_log[ilog_Num].qsl_req = -Convert.ToInt32(chkQslRequested.Checked);
                    cls_mirenex.galterio_log[ilog_Num].qsl_rx = -Convert.ToInt32(chk_qsl_in.Checked);
                    cls_mirenex.galterio_log[ilog_Num].qsl_tx = -Convert.ToInt32(chk_qsl_out.Checked);
                    cls_mirenex.galterio_log[ilog_Num].qso_ok = -Convert.ToInt32(chkQsoOK.Checked);
                    cls_mirenex.galterio_log[ilog_Num].no_qsl = -Convert.ToInt32(chkDontQsl.Checked);
                    // CQ, SHUTDOWN and EMCTEST are always saved with qso_ok 0, whatever the tick
                    // box shows.
                    if (cls_mirenex.galterio_log[ilog_Num].callsign == "CQ" | cls_mirenex.galterio_log[ilog_Num].callsign == "SHUTDOWN" | cls_mirenex.galterio_log[ilog_Num].callsign == "EMCTEST")
                    {
                        cls_mirenex.galterio_log[ilog_Num].qso_ok = 0;
                    }

                    cls_mirenex.galterio_log[ilog_Num].contest_id = Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(this.ddl_Contest.Text));
                    cls_mirenex.galterio_log[ilog_Num].contest_extra = stringTHINGS.REMOVE_QUOTES(this.txtctestextra.Text.Trim());
                    // The id before the colon replaces the one the lookup stored, so a combo
                    // reading "1: Q" saves dxcc_id 1.
                    cls_mirenex.galterio_log[ilog_Num].dxcc_id = Convert.ToInt32(cboDXCC.Text.Substring(0, cboDXCC.Text.IndexOf(":")).Trim());
                    cls_mirenex.galterio_log[ilog_Num].dxcc_Cq = Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(txtQsoCq.Text.Trim()));
                    cls_mirenex.galterio_log[ilog_Num].dxcc_Itu = Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(txtQsoItu.Text.Trim()));
                    // The home call id is the number before the colon in cboMyCall. A missing
                    // colon throws into the inner catch.
                    cls_mirenex.galterio_log[ilog_Num].HomeCall_ID = Convert.ToInt32(cboMyCall.Text.Substring(0, cboMyCall.Text.IndexOf(":")));
                    cls_mirenex.galterio_log[ilog_Num].dxManager = stringTHINGS.REMOVE_QUOTES(txtManager.Text);
                    cls_mirenex.galterio_log[ilog_Num].wab = stringTHINGS.REMOVE_QUOTES(txtWab.Text);
                    // band_id is derived from the frequency read above, so it follows any
                    // frequency edit.
                    cls_mirenex.galterio_log[ilog_Num].band_id = clsLogLookups.LOOKUP_BAND_ID(cls_mirenex.galterio_log[ilog_Num].freq);
                    // The second mode is uppercased and stripped of quotes, then padded with ten
                    // spaces, cut to 10 and trimmed. The saved value is therefore at most 10
                    // characters, and "usb" becomes "USB".
                    cls_mirenex.galterio_log[ilog_Num].mode2 = (stringTHINGS.REMOVE_QUOTES(cboMode2.Text.ToUpper().Trim()) + "          ").Substring(0, 10).Trim();
                    cls_mirenex.galterio_log[ilog_Num].award_type1 = cboAwardType1.Text;
                    cls_mirenex.galterio_log[ilog_Num].award_id1 = cboAwardId1.Text;
                    cls_mirenex.galterio_log[ilog_Num].award_type2 = cboAwardType2.Text;
                    cls_mirenex.galterio_log[ilog_Num].award_id2 = cboAwardId2.Text;
                    cls_mirenex.galterio_log[ilog_Num].award_type3 = cboAwardType3.Text;
                    cls_mirenex.galterio_log[ilog_Num].award_id3 = cboAwardId3.Text;
                    cls_mirenex.galterio_log[ilog_Num].award_type4 = cboAwardType4.Text;
                    cls_mirenex.galterio_log[ilog_Num].award_id4 = cboAwardId4.Text;
                    cls_mirenex.galterio_log[ilog_Num].award_type5 = cboAwardType5.Text;
                    cls_mirenex.galterio_log[ilog_Num].award_id5 = cboAwardId5.Text;

                }
                catch (Exception ex2)
                {
                    // Any field that fails to read is logged and its full exception shown.
                    // Returning false means the slot may be part filled, but nothing is saved and
                    // the form is kept.
                    clsERR.ERR_HND("log.SAVE_RECORD_popclass(" + ex2.ToString() + ")");
                    MessageBox.Show(ex2.ToString());
                    return false;
                }
                // All later steps read clsUpdateRecord, the object returned by COPY(), rather than
                // the slot.
                clsUpdateRecord = cls_mirenex.galterio_log[ilog_Num].COPY();
                ADD_DATA _ADD_DATA = new ADD_DATA();
                // SAVE_DATA sits outside the inner try blocks. A failure there reaches the outer
                // catch, returns false and skips clearing the form.
                _ADD_DATA.SAVE_DATA(clsUpdateRecord, qso_edit_id, LoggerHandle, true, true);
                // update the callsign data
                try
                {
                    // also don't add a location if it is a CQ Call or SHUTDOWN
                    if (clsUpdateRecord.callsign != "CQ" & clsUpdateRecord.callsign != "EMCTEST" & clsUpdateRecord.callsign != "SHUTDOWN")
                    {
                        // Locators of 3 to 5 characters trigger no update. Longer ones are cut to
                        // their first six characters before they are shared.
                        if (clsUpdateRecord.locator.Length > 2)
                        {
                            if (clsUpdateRecord.locator.Length >= 6)
                            {
                                DxcSpotcallsign = clsUpdateRecord.callsign;
                                DxcSpotlocator = clsUpdateRecord.locator.Substring(0, 6);
                                boolSubmitLocToLM = true;
                                // The second submit flag is false only when the cluster box is
                                // unchecked. Checked and indeterminate both set it true.
                                if (chkDxCluster.CheckState == CheckState.Unchecked)
                                {
                                    boolSubmitLocToPRIRARIX = false;
                                }
                                else
                                {
                                    boolSubmitLocToPRIRARIX = true;
                                }

                                // The background thread is started only after the call, locator
                                // and both submit flags are assigned. Being a background thread,
                                // it does not keep the process alive on exit.
                                this.thrSingleCallLocUpdate = new System.Threading.Thread(new System.Threading.ThreadStart(this.SingleCallLocWebUpdate));
                                thrSingleCallLocUpdate.Priority = APP_THINGS.GetPriority("NET", System.Threading.ThreadPriority.Normal, true);
                                thrSingleCallLocUpdate.IsBackground = true;
                                thrSingleCallLocUpdate.Start();
                            }
                        }
                    }
                }
                catch (Exception ex3)
                {
                    // A failure here is only logged; the record is already saved and the method
                    // goes on.
                    clsERR.ERR_HND("log.SAVE_RECORD.FAILED_CALL_LOC_PUSH(" + ex3.ToString() + ")");
                }
                try
                {
                    string strDxcLine = null;
                    // When checked, the full spot line is built: "DX", the call, the frequency
                    // times 1000 (14.025 gives "14025.0", with any comma turned into a dot), the
                    // own-call part, the propagation in angle brackets, then the locator and the
                    // remarks.
                    if (this.chkDxCluster.CheckState == CheckState.Checked)
                    {
                        if (clsUpdateRecord.callsign != "CQ" & clsUpdateRecord.callsign != "EMCTEST" & clsUpdateRecord.callsign != "SHUTDOWN" & clsUpdateRecord.locator.Length > 2)
                        {
                            strDxcLine = "DX " + clsUpdateRecord.callsign + " " + STRING_THINGS.NUMBER_TO_STR(clsUpdateRecord.freq * 1000d, "0.0").Replace(",", ".");
                            // The own-call part is the text after the last "-" in cboMyCall,
                            // padded and cut to 6 characters, then trimmed.
                            strDxcLine += " " + (cboMyCall.Text.Substring(cboMyCall.Text.LastIndexOf("-") + 1).Trim() + "      ").Substring(0, 6).Trim();

                            // A propagation value of "UNKNOWN" is sent as "?".
                            strDxcLine += "<" + clsUpdateRecord.prop_LM.Replace("UNKNOWN", "?") + ">";
                            strDxcLine += clsUpdateRecord.locator;
                            strDxcLine += " " + this.txtRemarks.Text;
                            publish_data.Raise_LOGGER_TO_DXC(strDxcLine, strDXCtext);
                        }
                        else if (clsUpdateRecord.callsign != "CQ" & clsUpdateRecord.callsign != "EMCTEST" & clsUpdateRecord.callsign != "SHUTDOWN" & clsUpdateRecord.locator.Length == 0)
                        {
                            // With no locator at all, the spot carries "QRA??" in place of a
                            // locator. A locator of one or two characters, or a special call, is
                            // not spotted and only logs a failure.
                            strDxcLine = "DX " + clsUpdateRecord.callsign + " " + STRING_THINGS.NUMBER_TO_STR(clsUpdateRecord.freq * 1000d, "0.0").Replace(",", ".");
                            strDxcLine += " " + (cboMyCall.Text.Substring(cboMyCall.Text.LastIndexOf("-") + 1).Trim() + "      ").Substring(0, 6).Trim();

                            strDxcLine += "<" + clsUpdateRecord.prop_LM.Replace("UNKNOWN", "?") + ">";
                            strDxcLine += "QRA??";
                            strDxcLine += " " + this.txtRemarks.Text;
                            publish_data.Raise_LOGGER_TO_DXC(strDxcLine, strDXCtext);
                        }
                        else
                        {
                            clsERR.ERR_HND("log.SAVE_RECORD.FAILED_DXC_PUSH(Check qso...)");
                        }
                    }

                    else if (this.chkDxCluster.CheckState == CheckState.Indeterminate)
                    {
                        // The indeterminate state sends a short spot: the call, the frequency and
                        // the remarks, with no own-call part, propagation or locator.
                        if (clsUpdateRecord.callsign != "CQ" & clsUpdateRecord.callsign != "EMCTEST" & clsUpdateRecord.callsign != "SHUTDOWN")
                        {
                            strDxcLine = "DX " + clsUpdateRecord.callsign + " " + STRING_THINGS.NUMBER_TO_STR(clsUpdateRecord.freq * 1000d, "0.0").Replace(",", ".");
                            strDxcLine += " " + this.txtRemarks.Text;
                            publish_data.Raise_LOGGER_TO_DXC(strDxcLine, strDXCtext);
                        }
                        else
                        {
                            clsERR.ERR_HND("log.SAVE_RECORD.FAILED_DXC_PUSH(Check qso...)");
                        }
                    }

                }
                catch (Exception ex4)
                {
                    // Spot failures are logged; the save still counts as successful.
                    clsERR.ERR_HND("log.SAVE_RECORD.FAILED_DXC_PUSH(" + ex4.ToString() + ")");
                }
                try
                {
                    // A non-empty second mode is uppercased in the box and passed to
                    // User_Command_Add_Data. Any failure in this step is silently ignored.
                    if (cboMode2.Text.Trim().Length > 0)
                    {
                        cboMode2.Text = cboMode2.Text.ToUpper().Trim();
                        clsFORM_THINGS.User_Command_Add_Data(cboMode2, true, false);
                    }
                }
                catch
                {
                }
                // The form is cleared only on this path, after the save; every false return keeps
                // what the user entered.
                CLEAN_RECORD(false);
                return true;
            }
            catch (Exception ex5)
            {
                clsERR.ERR_HND("log.SAVE_RECORD(" + ex5.ToString() + ")");
                return false;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// The result of SAVE_RECORD is not used here; its own failures are handled inside it.
        /// </summary>
        private void cmdNextQso_Click(object sender, EventArgs e)
        {
            try
            {
                SAVE_RECORD();
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("log.cmdNextQso_Click(" + ex.ToString() + ")");
            }
        }
        private void cmdCq_Click(object sender, EventArgs e)
        {
            try
            {
                // Sets the callsign to "CQ" and runs the start-time label handler with null
                // arguments before saving. The saved CQ record gets qso_ok 0 and has no locator
                // push or spot.
                this.txtCallsign.Text = "CQ";
                lblStartTime_Click(null, null);
                SAVE_RECORD();
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("log.cmdCq_Click(" + ex.ToString() + ")");
            }
        }
    }
}
