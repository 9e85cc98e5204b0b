/*
 * Handles the logger form's spot tool, its mini MUF display and several menu and event handlers. A
 * flash timer blinks the "new" labels. A settings event from another thread re-applies timers,
 * colours and visibility through Invoke. Typing in the spot call, locator, frequency or mode boxes
 * starts RECALC_MINI_MUF, which copies the inputs into fields and runs MINI_MUF on a background
 * thread to show QTF, QRB and an ES MUF. SUBMIT_DX_SPOT checks the inputs, builds a "DX" line for
 * the cluster and stores the callsign and locator. When the spot has a full locator, it also
 * starts a thread that updates the web. Most handlers catch their own exceptions and report them
 * to an error handler or ignore them.
 */
using System;
using System.Drawing;
using System.Runtime.Versioning;
using System.Threading;
using System.Windows.Forms;

namespace Live_MUF
{
    public partial class frmLogMain
    {
        /// <summary>
        /// Runs on each flash timer tick and does nothing unless blnFlasher is set. The same rule
        /// is applied to six labels. A label with a gray foreground gets a white background. A
        /// label whose flash flag is set, or whose all-time flag is set while its text equals
        /// strAllTimeNewDxcc, swaps between LightBlue and Yellow on each tick. Any other label
        /// stays solid yellow.
        /// </summary>
        private void tmrFlasher_Tick(object sender, EventArgs e)
        {
            try
            {
                if (blnFlasher == true)
                {
                    if (!(lblNewCallsign.ForeColor == Color.Gray))
                    {
                        // `&` binds tighter than `|`, so the test reads as: flag set, or (all-time
                        // flag set and text equals strAllTimeNewDxcc).
                        if (cls_mirenex.galterio_log[ilog_Num].blnFlashNewCallsign | cls_mirenex.galterio_log[ilog_Num].blnFlashNewCallsignAllTime & lblNewCallsign.Text == strAllTimeNewDxcc)
                        { if (lblNewCallsign.BackColor == Color.LightBlue) { lblNewCallsign.BackColor = Color.Yellow; } else { lblNewCallsign.BackColor = Color.LightBlue; } }
                        else if (lblNewCallsign.BackColor != Color.Yellow) { lblNewCallsign.BackColor = Color.Yellow; }
                    }
                    else if (lblNewCallsign.BackColor != Color.White)
                    { lblNewCallsign.BackColor = Color.White; }
                    if (!(lblNewDxcc.ForeColor == Color.Gray))
                    {
                        // The all-time test compares with strAllTimeNewDxcc, the same string used
                        // for every label.
                        if (cls_mirenex.galterio_log[ilog_Num].blnFlashNewDxcc | cls_mirenex.galterio_log[ilog_Num].blnFlashNewDxccAllTime & lblNewDxcc.Text == strAllTimeNewDxcc)
                        { if (lblNewDxcc.BackColor == Color.LightBlue) { lblNewDxcc.BackColor = Color.Yellow; } else { lblNewDxcc.BackColor = Color.LightBlue; } }
                        else if (lblNewDxcc.BackColor != Color.Yellow) { lblNewDxcc.BackColor = Color.Yellow; }
                    }
                    else if (lblNewDxcc.BackColor != Color.White)
                    { lblNewDxcc.BackColor = Color.White; }
                    if (!(lblNewLoc.ForeColor == Color.Gray))
                    {
                        if (cls_mirenex.galterio_log[ilog_Num].blnFlashNewLoc | cls_mirenex.galterio_log[ilog_Num].blnFlashNewLocAllTime & lblNewLoc.Text == strAllTimeNewDxcc)
                        { if (lblNewLoc.BackColor == Color.LightBlue) { lblNewLoc.BackColor = Color.Yellow; } else { lblNewLoc.BackColor = Color.LightBlue; } }
                        else if (lblNewLoc.BackColor != Color.Yellow) { lblNewLoc.BackColor = Color.Yellow; }
                    }
                    else if (lblNewLoc.BackColor != Color.White)
                    { lblNewLoc.BackColor = Color.White; }
                    if (!(lblNewCounty.ForeColor == Color.Gray))
                    {
                        if (cls_mirenex.galterio_log[ilog_Num].blnFlashNewCounty | cls_mirenex.galterio_log[ilog_Num].blnFlashNewCountyAllTime & lblNewCounty.Text == strAllTimeNewDxcc)
                        { if (lblNewCounty.BackColor == Color.LightBlue) { lblNewCounty.BackColor = Color.Yellow; } else { lblNewCounty.BackColor = Color.LightBlue; } }
                        else if (lblNewCounty.BackColor != Color.Yellow) { lblNewCounty.BackColor = Color.Yellow; }
                    }
                    else if (lblNewCounty.BackColor != Color.White)
                    { lblNewCounty.BackColor = Color.White; }
                    if (!(lblNewIota.ForeColor == Color.Gray))
                    {
                        if (cls_mirenex.galterio_log[ilog_Num].blnFlashNewIota | cls_mirenex.galterio_log[ilog_Num].blnFlashNewIotaAllTime & lblNewIota.Text == strAllTimeNewDxcc)
                        { if (lblNewIota.BackColor == Color.LightBlue) { lblNewIota.BackColor = Color.Yellow; } else { lblNewIota.BackColor = Color.LightBlue; } }
                        else if (lblNewIota.BackColor != Color.Yellow) { lblNewIota.BackColor = Color.Yellow; }
                    }
                    else if (lblNewIota.BackColor != Color.White)
                    { lblNewIota.BackColor = Color.White; }
                    if (!(lblNewState.ForeColor == Color.Gray))
                    {
                        if (cls_mirenex.galterio_log[ilog_Num].blnFlashNewState | cls_mirenex.galterio_log[ilog_Num].blnFlashNewStateAllTime & lblNewState.Text == strAllTimeNewDxcc)
                        { if (lblNewState.BackColor == Color.LightBlue) { lblNewState.BackColor = Color.Yellow; } else { lblNewState.BackColor = Color.LightBlue; } }
                        else if (lblNewState.BackColor != Color.Yellow) { lblNewState.BackColor = Color.Yellow; }
                    }
                    else if (lblNewState.BackColor != Color.White)
                    { lblNewState.BackColor = Color.White; }

                }
            }
            catch (Exception ex)
            { clsERR.ERR_HND("log.tmrFlasher_Tick(" + ex.ToString() + ")"); }
        }
        /// <summary>
        /// Handles a settings-changed notification. It acts only after the form has started and
        /// only when the logger number matches this form's own number, so notifications meant for
        /// other logger windows are ignored.
        /// </summary>
        private void data_pull_LOGGER_USER_SETTINGS_UPDATED(bool yn, string strlogger_Number)
        {
            try
            {
                if (initialStart == true && strlogger_Number == logger_Number)
                {
                    if (yn == true)
                    {
                        // The flag is copied first so that the next tick of tmrFlasher sees the
                        // new value; the Invoke calls below then start or stop the timer.
                        blnFlasher = cls_mirenex.galterio_log[ilog_Num].blnFlasher;
                        // Each control update goes through this.Invoke because the notification
                        // can arrive off the UI thread. The CAT timer gets its interval before it
                        // is started or stopped.
                        this.Invoke(new FORM_THINGS.enableupdate_Timer_StartStop(clsFORM_THINGS.update_Timer_StartStop), new object[] { tmrFlasher, cls_mirenex.galterio_log[ilog_Num].blnFlasher });
                        this.Invoke(new FORM_THINGS.enableupdate_Timer_Settime(clsFORM_THINGS.update_Timer_Settime), new object[] { tmrCat, cls_mirenex.galterio_log[ilog_Num].catPollms });
                        this.Invoke(new FORM_THINGS.enableupdate_Timer_StartStop(clsFORM_THINGS.update_Timer_StartStop), new object[] { tmrCat, cls_mirenex.galterio_log[ilog_Num].CatPoll });
                        this.Invoke(new FORM_THINGS.enableupdate_LOAD_EMPTY_SUB(UPDATE_COLOURS));
                        this.Invoke(new FORM_THINGS.enableupdate_LOAD_EMPTY_SUB(CHECK_HIDDEN));
                        // lblAutoLoc is shown only when automatic locator is off.
                        bool yn_Label = true;
                        if (cls_mirenex.galterio_log[ilog_Num].auto_loc == true) { yn_Label = false; }
                        this.Invoke(new FORM_THINGS.enableupdate_labelVisible(clsFORM_THINGS.update_labelVisible), new object[] { lblAutoLoc, yn_Label });
                        // When not running under mono/linux and both OMNI and CatPoll are set, the
                        // frequency-fetch click handler is invoked at once, with two null
                        // arguments.
                        if (USER_THINGS.GetUserDetail.mono_linux == false && cls_mirenex.galterio_log[ilog_Num].OMNI == true && cls_mirenex.galterio_log[ilog_Num].CatPoll == true)
                        { this.Invoke(new FORM_THINGS.enableupdate_WhateverYouWant(lblGetQrgCat_Click), new object[2]); }
                    }
                }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("log.data_pull_LOGGER_USER_SETTINGS_UPDATED(" + ex.ToString() + ")");

            }
        }
        /// <summary>
        /// Gives the stored box colours to every TextBox, CheckBox and ComboBox that sits directly
        /// in pnlLog. Controls are matched by lower-cased type name, so controls nested inside
        /// child containers, and subclasses with other type names, are not recoloured.
        /// </summary>
        private void UPDATE_COLOURS()
        {
            try
            {
                for (int i = 0; i <= pnlLog.Controls.Count - 1; i++)
                {
                    if (pnlLog.Controls[i].GetType().Name.ToLower() == "textbox")
                    {
                        TextBox txt_tmp = pnlLog.Controls[i] as TextBox;
                        txt_tmp.ForeColor = cls_mirenex.galterio_log[ilog_Num].clrForeBoxes;
                        txt_tmp.BackColor = cls_mirenex.galterio_log[ilog_Num].clrBackBoxes;
                    }
                    else if (pnlLog.Controls[i].GetType().Name.ToLower() == "checkbox")
                    {
                        CheckBox chk_tmp = pnlLog.Controls[i] as CheckBox;
                        chk_tmp.ForeColor = cls_mirenex.galterio_log[ilog_Num].clrForeBoxes;
                        chk_tmp.BackColor = cls_mirenex.galterio_log[ilog_Num].clrBackBoxes;

                    }
                    else if (pnlLog.Controls[i].GetType().Name.ToLower() == "combobox")
                    {
                        ComboBox cbo_tmp = pnlLog.Controls[i] as ComboBox;
                        cbo_tmp.ForeColor = cls_mirenex.galterio_log[ilog_Num].clrForeBoxes;
                        cbo_tmp.BackColor = cls_mirenex.galterio_log[ilog_Num].clrBackBoxes;

                    }
                }
                lblDxccInfo.BackColor = cls_mirenex.galterio_log[ilog_Num].clrBackBoxes;
                lblDxccInfo.ForeColor = cls_mirenex.galterio_log[ilog_Num].clrForeBoxes;
                spltLogger.BackColor = cls_mirenex.galterio_log[ilog_Num].clrBackBoxes;
                // Runs after the colour pass, so an empty RST box still shows red over the user's
                // background colour.
                if (txtRstIn.Text.Length == 0)
                { txtRstIn.BackColor = Color.Red; }
                if (txtRstOut.Text.Length == 0)
                { txtRstOut.BackColor = Color.Red; }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("log.UPDATE_COLOURS(" + ex.ToString() + ")");
            }
        }
        /// <summary>
        /// Fills form fields from a callbook lookup, but only for the logger whose handle matches
        /// LoggerHandle. Empty values never overwrite existing entries.
        /// </summary>
        private void data_pull_LOGGER_USA_CALLBOOK(cls_LogLookups.CALL_DETAIL clsCALL_DETAIL, IntPtr LoggerPointer)
        {
            try
            {
                if (initialStart == true && LoggerPointer == LoggerHandle)
                {
                    // Only a locator of at least six characters is copied.
                    if (clsCALL_DETAIL.loc.Length > 5)
                    {
                        this.Invoke(new FORM_THINGS.enableupdate_textbox(clsFORM_THINGS.update_textbox), new object[] { txtLoc, clsCALL_DETAIL.loc });
                    }
                    if (clsCALL_DETAIL.opname.Length > 0)
                    {
                        this.Invoke(new FORM_THINGS.enableupdate_textbox(clsFORM_THINGS.update_textbox), new object[] { txtName, clsCALL_DETAIL.opname });
                    }
                    if (clsCALL_DETAIL.county_id.Length > 0)
                    {
                        this.Invoke(new FORM_THINGS.enableupdate_textbox(clsFORM_THINGS.update_textbox), new object[] { txtCounty, clsCALL_DETAIL.county_id });
                    }
                    // The state combo takes the wab text, and only when state_id is above 1.
                    if (clsCALL_DETAIL.state_id > 1)
                    {
                        this.Invoke(new FORM_THINGS.enableupdate_Combo_text(clsFORM_THINGS.update_Combo_text), new object[] { cboState, clsCALL_DETAIL.wab });
                    }
                }
            }
            catch (Exception ex) { clsERR.ERR_HND("log.data_pull_LOGGER_USA_CALLBOOK(" + ex.ToString() + ")"); }
        }
        /// <summary>
        /// Refills the IOTA combo for the DXCC entry chosen in cboDXCC. The number before the first
        /// ":" is parsed; for example, "223: name" gives 223. Text without ":" makes Substring
        /// throw, and the error is logged.
        /// </summary>
        private void lblIota_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                clsLogLookups.POPULATE_IOTA(cboIota, cboIota.Text, clsLogLookups.LOOKUP_DXCC_ARRL_NUMBER(Convert.ToInt32(cboDXCC.Text.Substring(0, cboDXCC.Text.IndexOf(":")))).ToString(), true);
            }
            catch (Exception ex) { clsERR.ERR_HND("log.lblIota_DoubleClick(" + ex.ToString() + ")"); }
        }
        /// <summary>
        /// Runs statement "1032" for the current database type against the logger database with no
        /// result, then labels the menu "Empty table". The cursor is reset in finally even when the
        /// call fails.
        /// </summary>
        private void mnuQslClear_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                ADO_BASE.EXECUTE_NO_RETURN_SQL(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL("1032" + ADO_BASE.GetCon.strDatabaseType), ADO_BASE.DataBaseType.logger);
                mnuQslInfo.Text = "Empty table";

            }
            catch (Exception ex)
            { clsERR.ERR_HND("log.mnuQslClear_Click(" + ex.ToString() + ")"); }
            finally { this.Cursor = Cursors.Default; }
        }
        private void mnuPrintQsl_Click(object sender, EventArgs e)
        {
            try
            {
                FORM_LOADERS fl = new FORM_LOADERS();
                fl.MENU_NODE_SELECT("RAU Logger", "QSL Cards");
            }
            catch { }
        }
        /// <summary>
        /// Shows the QSL info item as "Updating...." before calling UPDATE_QSL. This handler never
        /// changes that text back.
        /// </summary>
        private void mnuUpdateQsl_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                mnuQslInfo.Visible = true;
                mnuQslInfo.Text = "Updating....";
                ADD_DATA ad_data = new ADD_DATA();
                ad_data.UPDATE_QSL(LoggerHandle, cls_mirenex.galterio_log[ilog_Num]);

            }
            catch (Exception ex)
            { clsERR.ERR_HND("log.mnuUpdateQsl_Click(" + ex.ToString() + ")"); }
            finally { this.Cursor = Cursors.Default; }
        }
        private void mnuLogSettings_Click(object sender, EventArgs e)
        {
            try
            {
                FORM_LOADERS floader = new FORM_LOADERS();
                // Uses the last two characters of AccessibleDefaultActionDescription as the logger
                // suffix; for example, "…01" selects node "Logger-01". Descriptions shorter than
                // two characters throw, and the error is swallowed.
                floader.MENU_NODE_SELECT("Logger-" + this.AccessibleDefaultActionDescription.Substring(this.AccessibleDefaultActionDescription.Length - 2, 2), "Settings");
            }
            catch { }
        }
        /// <summary>
        /// mnuUpdateQrb and mnuUpdateQrbNulls differ only in the boolean passed to DB_QRB_UPDATE,
        /// true here and false below.
        /// </summary>
        private void mnuUpdateQrb_Click(object sender, EventArgs e)
        {
            try
            {
                mnuQrbInfo.Visible = true;
                mnuQrbInfo.Text = "Updating QRB....";
                clsLogLookups.DB_QRB_UPDATE(LoggerHandle, true);
            }
            catch { }
        }
        private void mnuUpdateQrbNulls_Click(object sender, EventArgs e)
        {
            try
            {
                mnuQrbInfo.Visible = true;
                mnuQrbInfo.Text = "Updating QRB....";
                clsLogLookups.DB_QRB_UPDATE(LoggerHandle, false);
            }
            catch { }
        }
        private void mnuAdif_Click(object sender, EventArgs e)
        {
            try
            {
                FORM_LOADERS fl = new FORM_LOADERS();
                fl.MENU_NODE_SELECT("RAU Logger", "ADIF");
            }
            catch { }
        }
        private void cmdSubmitSpot_Click(object sender, EventArgs e)
        {
            try
            {
                // Turns the logger publishing flag on before submitting, so the spot raised in
                // SUBMIT_DX_SPOT is published.
                if (publish_data.LOGGER_ON == false)
                {
                    publish_data.LOGGER_ON = true;
                }
                SUBMIT_DX_SPOT();
            }
            catch { }
        }
        /// <summary>
        /// Checks the spot inputs, builds and publishes a cluster "DX" command and stores the call
        /// and locator. Validation errors are written to rtfDXC in the warning colour, focus moves
        /// to the bad field, and the method returns without publishing.
        /// </summary>
        private void SUBMIT_DX_SPOT()
        {
            ERROR_THINGS error_handler = new ERROR_THINGS();
            ADO_SQL_STRING sql_string = new ADO_SQL_STRING();
            USER_THINGS.User_WindowsData user_window = USER_THINGS.GetUserWindow;
            try
            {
                CALL_LOCS gccl = new CALL_LOCS();
                clsLiveMufCalcs clmc = new clsLiveMufCalcs();
                // Clearing these first keeps an earlier spot's values out of the background update
                // when this call returns early.
                DxcSpotcallsign = ""; DxcSpotlocator = "";
                if (txtSpotCall.Text.Trim().Length == 0)
                { return; }
                string str_tmp1 = gccl.VALIDATE_CALLSIGN(txtSpotCall.Text.Trim(), true, 5, false);
                string tmpMode = txtSpotMode.Text.Replace("UNKNOWN", "?");
                string strDxLocatorFUF = "";
                // A six-character locator ending in "MM" is cut to its first four characters; for
                // example, "JO01MM" becomes "JO01". A failed syntax check is logged and leaves the
                // locator empty.
                try { strDxLocatorFUF = clmc.CHECK_LOCATOR_SYNTAX(txtSpotLoc.Text); if (strDxLocatorFUF.Length == 6 && strDxLocatorFUF.Substring(strDxLocatorFUF.Length - 2, 2) == "MM") { strDxLocatorFUF = strDxLocatorFUF.Substring(0, 4); } }
                catch (Exception exError)
                { error_handler.ERR_HND("txtSpotRst_Click-strDxLocatorFUF(" + exError.ToString() + ")"); }
                strDxLocatorFUF = strDxLocatorFUF.Trim();
                // VALIDATE_CALLSIGN reports a problem by including "ERROR" in the string it
                // returns, and that string is shown as is.
                if (str_tmp1.IndexOf("ERROR") > -1)
                {
                    try { clsFORM_THINGS.update_RTF(rtfDXC, (str_tmp1.Replace(STRING_THINGS.GetVb_CrLf, "")) + STRING_THINGS.GetVb_CrLf, user_window.boolFormsAutoScroll, ColorTranslator.FromHtml(clsTelnetTypeSettings.window_Warn_colour), "", ColorTranslator.FromHtml(clsTelnetTypeSettings.window_fore_colour), user_window.chkAntiFlicker, false); }
                    catch { }
                    txtSpotCall.Focus();
                    return;
                }
                else
                {
                    if (NUMBER_THINGS.IS_NUMBER(txtSpotFreq.Text) == false)
                    {
                        try { clsFORM_THINGS.update_RTF(rtfDXC, "ERROR: " + txtSpotFreq.Text + ", not a numeric value" + STRING_THINGS.GetVb_CrLf, user_window.boolFormsAutoScroll, ColorTranslator.FromHtml(clsTelnetTypeSettings.window_Warn_colour), "", ColorTranslator.FromHtml(clsTelnetTypeSettings.window_fore_colour), user_window.chkAntiFlicker, false); }
                        catch { }
                        txtSpotFreq.Focus();
                        return;
                    }
                    // The frequency has commas turned into dots and runs of "+" reduced to one;
                    // for example, "50,125" becomes "50.125".
                    str_tmp1 = "DX " + txtSpotCall.Text.Trim() + (" " + txtSpotFreq.Text.Trim()).Replace(",", ".").Replace("++++", "+").Replace("+++", "+").Replace("++", "+").Replace("++", "+");
                    // The tail is "<my 6-char locator><MODE>dxloc rst", or reversed when
                    // chkFlipLocs is set. The DX locator is padded to six characters, cut and
                    // trimmed, so "JO01" stays "JO01" and an empty one adds nothing. A user
                    // locator shorter than six characters throws into the outer catch.
                    if (clsTelnetTypeSettings.chkFlipLocs == false)
                    { str_tmp1 += " " + (USER_THINGS.GetUserDetail.strLocator.Substring(0, 6) + "<" + tmpMode + ">" + ((strDxLocatorFUF + "      ").Substring(0, 6)).Trim() + " " + txtSpotRst.Text.Trim()); }
                    else
                    { str_tmp1 += " " + (((strDxLocatorFUF + "      ").Substring(0, 6)).Trim() + "<" + tmpMode + ">" + USER_THINGS.GetUserDetail.strLocator.Substring(0, 6) + " " + txtSpotRst.Text.Trim()); }
                    try
                    {
                        // With echo on, the command is shown locally in the input colour, wrapped
                        // in <<< and >>>.
                        if (clsTelnetTypeSettings.chkEcho == true)
                        {

                            clsFORM_THINGS.update_RTF(rtfDXC, ("<<<" + str_tmp1.Replace(STRING_THINGS.GetVb_CrLf, "")) + ">>>" + STRING_THINGS.GetVb_CrLf, user_window.boolFormsAutoScroll, ColorTranslator.FromHtml(clsTelnetTypeSettings.window_Input_colour), "", ColorTranslator.FromHtml(clsTelnetTypeSettings.window_fore_colour), user_window.chkAntiFlicker, false);
                        }
                    }
                    catch { }
                    strDxLocatorFUF = clmc.CHECK_LOCATOR_SYNTAX(strDxLocatorFUF);
                    // The locator is stored and sent on only when it is at least six characters
                    // long after the second syntax check. A four-character "MM"-trimmed locator is
                    // skipped here.
                    if (strDxLocatorFUF.Length >= 6)
                    {
                        DxcSpotcallsign = txtSpotCall.Text; DxcSpotlocator = strDxLocatorFUF.Substring(0, 6);
                        // The web submission flag copies the confirmation state, so only a locator
                        // confirmed with cmdCfm is sent to the web.
                        if (blnLocCfm == false) { boolSubmitLocToPRIRARIX = false; } else { boolSubmitLocToPRIRARIX = true; }
                        // The database write happens on the UI thread. The background thread
                        // repeats it only if boolSubmitLocToLM is set.
                        gccl.Add_update_Callsign_Locator_only_database(DxcSpotcallsign, DxcSpotlocator, sql_string.CREATE_SQL_FRIENDLY_DATE(System.DateTime.UtcNow, "-", " ", ":"), false);
                        // DxcSpotcallsign and DxcSpotlocator are set before Start, because
                        // SingleCallLocWebUpdate reads them from those fields.
                        thrSingleCallLocUpdate = new Thread(new ThreadStart(SingleCallLocWebUpdate));
                        thrSingleCallLocUpdate.Priority = APP_THINGS.GetPriority("NET", System.Threading.ThreadPriority.Normal);
                        thrSingleCallLocUpdate.IsBackground = true;
                        thrSingleCallLocUpdate.Start();
                    }
                    // The cluster command is published even when no locator was stored. Any
                    // remaining "<UNKNOWN>" mode tag becomes "<?>".
                    publish_data.Raise_LOGGER_TO_DXC(str_tmp1.Replace("<UNKNOWN>", "<?>") + STRING_THINGS.GetVb_CrLf, strDXCtext);
                    txtSpotCall.Text = ""; txtSpotLoc.Text = ""; txtSpotRst.Text = "";
                    // Call, locator and RST are always cleared after publishing; the frequency is
                    // cleared only when chkClearQrgSpotTool is set.
                    if (clsTelnetTypeSettings.chkClearQrgSpotTool)
                    { txtSpotFreq.Text = ""; }
                }

                return;
            }
            catch (Exception exError)
            {
                // Unexpected failures are shown in rtfDXC and also passed to the error handler.
                String esTmp = exError.ToString();
                try
                {
                    clsFORM_THINGS.update_RTF(rtfDXC, "ERROR: " + esTmp + STRING_THINGS.GetVb_CrLf, user_window.boolFormsAutoScroll, ColorTranslator.FromHtml(clsTelnetTypeSettings.window_Warn_colour), "", ColorTranslator.FromHtml(clsTelnetTypeSettings.window_fore_colour), user_window.chkAntiFlicker, false);
                }
                catch { }
                error_handler.ERR_HND("log.SUBMIT_DX_SPOT(" + esTmp + ")");
            }

        }
        /// <summary>
        /// Runs on the background thread started by SUBMIT_DX_SPOT, using the spot fields and flags
        /// that were set before the thread started.
        /// </summary>
        private void SingleCallLocWebUpdate()
        {
            try
            {
                CALL_LOCS gccl = new CALL_LOCS();
                ADO_SQL_STRING sql_string = new ADO_SQL_STRING();
                if (boolSubmitLocToLM == true) { gccl.Add_update_Callsign_Locator_only_database(DxcSpotcallsign, DxcSpotlocator, sql_string.CREATE_SQL_FRIENDLY_DATE(System.DateTime.UtcNow, "-", " ", ":"), false); }
                // If the web update returns text containing "ERROR", the method logs and returns
                // before the flags below are reset.
                if (boolSubmitLocToPRIRARIX == true) { if (gccl.Add_update_Callsign_Locator_only_web(DxcSpotcallsign, DxcSpotlocator, sql_string.CREATE_SQL_FRIENDLY_DATE(System.DateTime.UtcNow, "-", " ", ":"), boolSubmitLocToPRIRARIX).IndexOf("ERROR") > -1) { clsERR.ERR_HND("log.SingleCallLocUpdate(" + txtSpotCall.Text + "," + txtSpotLoc.Text + ")"); return; } }
                // Sets the flags back to their defaults for the next spot: no repeated database
                // write, and web submission on.
                boolSubmitLocToLM = false; boolSubmitLocToPRIRARIX = true;
            }
            catch { ERROR_THINGS error_handler = new ERROR_THINGS(); error_handler.ERR_HND("log.SingleCallLocUpdate(" + txtSpotCall.Text + "," + txtSpotLoc.Text + ")"); }
        }
        /// <summary>
        /// A new call clears the confirmation, the distance labels and the locator. It then fills
        /// the locator from the stored lookup when auto-locator is on. boolMiniBusy holds back the
        /// locator, frequency and mode handlers during this, so only one recalculation runs, and
        /// finally clears it.
        /// </summary>
        private void txtSpotCall_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (txtSpotCall.Text.Length > 0)
                {

                    blnLocCfm = false;
                }
                boolMiniBusy = true;
                clsLiveMufCalcs clmc = new clsLiveMufCalcs();
                CALL_LOCS gccl = new CALL_LOCS();
                lblQtfDxc.Text = ""; lblQRBDxc.Text = ""; lblMufInd.Text = "";
                // Red marks the locator as not confirmed until cmdCfm accepts it.
                txtSpotLoc.Text = ""; txtSpotLoc.ForeColor = Color.Red;
                // `&` is non-short-circuit, so the syntax check runs whether or not chkAutoLocator
                // is set.
                if (clmc.CHECK_LOCATOR_SYNTAX(txtSpotLoc.Text).Length == 0 & clsTelnetTypeSettings.chkAutoLocator == true)
                { txtSpotLoc.Text = gccl.Find_Locator(txtSpotCall.Text.Trim()); }
                RECALC_MINI_MUF();
                return;
            }
            catch
            {; }
            finally { boolMiniBusy = false; }
        }
        private void txtSpotLoc_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Recalculates once the locator has more than two characters. A locator shorter
                // than six characters, or ending "MM", loses its confirmation and turns red.
                if (txtSpotLoc.Text.Length > 2 && boolMiniBusy == false) { RECALC_MINI_MUF(); if (txtSpotLoc.Text.Length < 6 || txtSpotLoc.Text.EndsWith("MM")) { blnLocCfm = false; txtSpotLoc.ForeColor = Color.Red; } }
            }
            catch { }
        }
        private void txtSpotFreq_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Only numeric frequency text triggers a recalculation.
                if (NUMBER_THINGS.IS_NUMBER(txtSpotFreq.Text) == true && boolMiniBusy == false) { RECALC_MINI_MUF(); }
            }
            catch { }
        }
        private void txtSpotMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (boolMiniBusy == false)
            {
                lblMufInd.Text = "";
                this.RECALC_MINI_MUF();
            }
        }
        /// <summary>
        /// Does nothing until the call has more than two characters. It copies the locator (after
        /// its syntax check), mode and frequency into fields for the worker, then starts MINI_MUF
        /// on a new background thread. The thread is stored in thrSingleCallLocUpdate whether or
        /// not one existed before.
        /// </summary>
        private void RECALC_MINI_MUF()
        {
            try
            {
                clsLiveMufCalcs clmc = new clsLiveMufCalcs();
                if (txtSpotCall.Text.Trim().Length > 2)
                {
                    if (thrSingleCallLocUpdate != null)
                    { miniLocCheck = clmc.CHECK_LOCATOR_SYNTAX(txtSpotLoc.Text); miniSpotMode = txtSpotMode.Text; miniSpotFreq = txtSpotFreq.Text; thrSingleCallLocUpdate = new Thread(MINI_MUF); thrSingleCallLocUpdate.IsBackground = true; thrSingleCallLocUpdate.Priority = APP_THINGS.GetPriority("CALC", ThreadPriority.Normal); thrSingleCallLocUpdate.Start(); }
                    else { miniLocCheck = clmc.CHECK_LOCATOR_SYNTAX(txtSpotLoc.Text); miniSpotMode = txtSpotMode.Text; miniSpotFreq = txtSpotFreq.Text; thrSingleCallLocUpdate = new Thread(MINI_MUF); thrSingleCallLocUpdate.IsBackground = true; thrSingleCallLocUpdate.Priority = APP_THINGS.GetPriority("CALC", ThreadPriority.Normal); thrSingleCallLocUpdate.Start(); }
                }
            }
            catch { }
        }
        /// <summary>
        /// Runs only for a six-character checked locator. After a 150 ms pause it computes QTF and
        /// QRB from the user's locator to the DX locator and shows them as whole numbers through
        /// Invoke. When the second syntax check yields nothing, all three labels are cleared.
        /// </summary>
        private void MINI_MUF()
        {
            try
            {
                USER_THINGS.User_Details ud = USER_THINGS.GetUserDetail;
                string tmpLoc; clsLiveMufCalcs clmc = new clsLiveMufCalcs();
                tmpLoc = miniLocCheck;
                if (miniLocCheck.Length == 6)
                {
                    System.Threading.Thread.Sleep(150);
                    try
                    {
                        tmpLoc = clmc.CHECK_LOCATOR_SYNTAX(miniLocCheck);
                        if (tmpLoc.Length > 0)
                        {
                            this.Invoke(new FORM_THINGS.enableupdate_Label_text(clsFORM_THINGS.update_Label_text), new object[] { lblQtfDxc, "qtf: " + (Convert.ToInt32(clmc.CALCULATE_QTF_FAST(clmc.CALCULATE_LATITUDE(ud.strLocator), clmc.CALCULATE_LONGITUDE(ud.strLocator), clmc.CALCULATE_LATITUDE(tmpLoc), clmc.CALCULATE_LONGITUDE(tmpLoc)))).ToString() });
                            this.Invoke(new FORM_THINGS.enableupdate_Label_text(clsFORM_THINGS.update_Label_text), new object[] { lblQRBDxc, "(" + (Convert.ToInt32(clmc.CALCULATE_QRB(clmc.CALCULATE_LATITUDE(ud.strLocator), clmc.CALCULATE_LONGITUDE(ud.strLocator), clmc.CALCULATE_LATITUDE(tmpLoc), clmc.CALCULATE_LONGITUDE(tmpLoc)))).ToString() + "km)" });
                            // A MUF is worked out only for mode "ES" with a numeric frequency
                            // above zero.
                            if (NUMBER_THINGS.IS_NUMBER(miniSpotFreq) == true && miniSpotMode == "ES")
                            {
                                double qrg = NUMBER_THINGS.STR_TO_NUM(miniSpotFreq);
                                if (qrg > 0)
                                {
                                    // The frequency is divided by 1000 before it goes into
                                    // CALCULATE_MUF; for example, 50125 becomes 50.125. The result
                                    // is shown rounded to one decimal place.
                                    qrg /= 1000;
                                    qrg = clmc.CALCULATE_MUF(clmc.CALCULATE_LATITUDE(ud.strLocator), clmc.CALCULATE_LONGITUDE(ud.strLocator), clmc.CALCULATE_LATITUDE(tmpLoc), clmc.CALCULATE_LONGITUDE(tmpLoc), clmc.CALCULATE_QRB(clmc.CALCULATE_LATITUDE(ud.strLocator), clmc.CALCULATE_LONGITUDE(ud.strLocator), clmc.CALCULATE_LATITUDE(tmpLoc), clmc.CALCULATE_LONGITUDE(tmpLoc)), ES_THINGS.clsES_OPTIONS.cboE_Layer_Height, qrg, ES_THINGS.clsES_OPTIONS.cboE_USER_MASL);
                                    this.Invoke(new FORM_THINGS.enableupdate_Label_text(clsFORM_THINGS.update_Label_text), new object[] { lblMufInd, "MUF: " + (Math.Round(qrg, 1)).ToString() + "MHz" });
                                }
                            }
                        }
                        else { this.Invoke(new FORM_THINGS.enableupdate_Label_text(clsFORM_THINGS.update_Label_text), new object[] { lblQtfDxc, "" }); this.Invoke(new FORM_THINGS.enableupdate_Label_text(clsFORM_THINGS.update_Label_text), new object[] { lblQRBDxc, "" }); this.Invoke(new FORM_THINGS.enableupdate_Label_text(clsFORM_THINGS.update_Label_text), new object[] { lblMufInd, "" }); }
                    }
                    catch (Exception exError)
                    {
                        ERROR_THINGS error_handler = new ERROR_THINGS();
                        error_handler.ERR_HND("frmTelCon.MINI_MUF(" + exError.ToString() + ")");
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Limits the RST/info length so the spot line fits. The limit is 29 minus the mode length
        /// (with "UNKNOWN" counted as "?") minus 8 minus the locator length. For example, mode "ES"
        /// with locator "JO01AB" gives 29-2-8-6 = 13. Longer text is cut to that limit. If the
        /// limit goes negative, the exception is logged.
        /// </summary>
        private void txtSpotRst_Enter(object sender, EventArgs e)

        {
            try
            {
                int maxrst = 0;
                maxrst = 29 - txtSpotMode.Text.Replace("UNKNOWN", "?").Length - 8;
                maxrst -= txtSpotLoc.Text.Length;
                if (txtSpotRst.TextLength > maxrst)
                {
                    txtSpotRst.Text = (txtSpotRst.Text).Substring(0, maxrst);
                }
                txtSpotRst.MaxLength = maxrst;
                frmTelConToolTips.SetToolTip(txtSpotRst, "Maximum length of RST/Info is " + ((int)(maxrst)).ToString());
            }

            catch (Exception exError)
            { ERROR_THINGS error_handler = new ERROR_THINGS(); error_handler.ERR_HND("txtSpotRst_Enter(" + exError.ToString() + ")"); }
        }
        private void txtSpotRst_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter (code 13) submits the spot. Handled stops the key from reaching the text
                // box.
                if (STRING_THINGS.STR_TO_ASC(e.KeyChar.ToString()) == 13) { SUBMIT_DX_SPOT(); e.Handled = true; }
            }
            catch { }
        }
        /// <summary>
        /// Uses the same limit as txtSpotRst_Enter and trims the text the same way, but only
        /// updates the tooltip and leaves MaxLength unchanged.
        /// </summary>
        private void txtSpotRst_MouseHover(object sender, EventArgs e)
        {
            try
            {
                int maxrst = 0;
                maxrst = 29 - txtSpotMode.Text.Replace("UNKNOWN", "?").Length - 8;
                maxrst -= txtSpotLoc.Text.Length;
                if (txtSpotRst.TextLength > maxrst)
                {
                    txtSpotRst.Text = (txtSpotRst.Text).Substring(0, maxrst);
                }
                frmTelConToolTips.SetToolTip(txtSpotRst, "Add info, hit return key to submit DX spot" + STRING_THINGS.GetVb_CrLf + "(Maximum length of RST/Info is " + ((int)(maxrst)).ToString() + ")");
            }
            catch { }
        }
        private void cmdCfm_Click(object sender, EventArgs e)
        {
            try
            {
                // A locator is confirmed only when it has at least six characters and does not end
                // in "MM". Confirmed locators turn black and are the only ones SUBMIT_DX_SPOT
                // sends to the web.
                if (txtSpotLoc.Text.Length < 6 || txtSpotLoc.Text.EndsWith("MM"))
                {
                    blnLocCfm = false; txtSpotLoc.ForeColor = Color.Red;
                }
                else
                {
                    txtSpotLoc.ForeColor = Color.Black; blnLocCfm = true;
                }
            }
            catch { blnLocCfm = false; }
        }
        /// <summary>
        /// Copies the chosen IOTA row into the edit fields. iota_id is split by position; for
        /// example, "EU-005" gives "EU" and "005". A shorter id or a null cell throws, and the
        /// error is logged.
        /// </summary>
        private void grid_iota_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewRow row = grid_iota.Rows[e.RowIndex];
                txt_iota_name.Text = row.Cells["iota_name"].Value.ToString();
                txt_iota_dxcc.Text = row.Cells["dxcc_id"].Value.ToString();
                cbo_iota_Cont.Text = row.Cells["iota_id"].Value.ToString().Substring(0, 2);
                cbo_iota_number.Text = row.Cells["iota_id"].Value.ToString().Substring(3, 3);
                txt_iota_only_dxcc.Text= row.Cells["only_dxcc"].Value.ToString();


            }
            catch (Exception ex)
            { clsERR.ERR_HND("log.grid_iota_CellEnter("+ex.ToString()+")"); }
        }
    }
}
