/*
 * Runs the logbook window's open and close sequence and keeps its per-logbook state between
 * sessions. Load subscribes the publish_data handlers, takes the logbook number from the last two
 * characters of AccessibleDefaultActionDescription, then restores tab order, hidden fields, combo
 * histories and the settings slot cls_mirenex.galterio_log[ilog_Num], and may start CAT polling.
 * FormClosing writes control values back into that same slot before saving it, stores tab order
 * and column widths, and removes the same handlers that my_form_handlers added. logger_Number and
 * ilog_Num are set early in Load and every later file name and slot access depends on them. The
 * quit handlers save any pending record, then a SHUTDOWN record, then close the form, which runs
 * FormClosing.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

namespace Live_MUF
{
    public partial class frmLogMain
    {
        #region Form Events
        /// <summary>
        /// Copies the form's current values into the logbook's settings slot, saves them, then
        /// detaches every publish_data handler. The inner catch logs any failure; the outer empty
        /// catch only swallows an exception thrown while logging, so closing is never blocked.
        /// </summary>
        private void frmLogMain_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            try
            {
                try
                {
                    // Cleared first; Load sets this true only after its restore steps have
                    // finished.
                    initialStart = false;
                    // Keyed by the two-character logbook number, the same key
                    // Form_position_On_Open uses in Load, so each logbook remembers its own window
                    // position.
                    clsFORM_THINGS.Form_position_On_Close(this, AccessibleDefaultActionDescription.Substring(AccessibleDefaultActionDescription.Length - 2), false);
                    try
                    {
                        // The key is the window handle string, matching ADD_TABBED_FORM in Load.
                        // Its own try keeps a failure here from skipping the saves below.
                        clsFORM_THINGS.REMOVE_TABBED_FORM(Handle.ToString());
                        cls_mirenex.galterio_log[ilog_Num].pnlInfo = pnlInfo.Height;
                    }
                    catch (Exception ex)
                    {
                        clsERR.ERR_HND("log.FormClosing_pnlInfo(" + ex.ToString() + ")");
                    }
                    // Frequency and power are stored as numbers converted from the text boxes,
                    // while the mode fields keep the combo text as typed.
                    cls_mirenex.galterio_log[ilog_Num].freq = NUMBER_THINGS.STR_TO_NUM(txtFreq.Text);
                    cls_mirenex.galterio_log[ilog_Num].prop_LM = cboProp.Text;
                    // The propagation text is kept as entered and also turned into an id through
                    // the lookup, so both forms are saved together.
                    cls_mirenex.galterio_log[ilog_Num].prop_id = clsLogLookups.LOOKUP_PROP_LM(cboProp.Text);
                    cls_mirenex.galterio_log[ilog_Num].mode_id = cboMode1.Text;
                    cls_mirenex.galterio_log[ilog_Num].mode2 = cboMode2.Text;
                    cls_mirenex.galterio_log[ilog_Num].pwr = NUMBER_THINGS.STR_TO_NUM(txtPwr.Text);
                    // Both combos hold "id:text". Text without a colon makes Substring throw, so
                    // this sits in its own try to let the buffer saves, the settings save, the tab
                    // order and all unsubscribing still run.
                    try
                    {
                        // Example: "12:IC-7300" gives IndexOf(":") = 2, Substring(0, 2) = "12",
                        // stored as 12. Text like ":x" yields an empty id, which Convert.ToInt32
                        // rejects and the catch below logs.
                        cls_mirenex.galterio_log[ilog_Num].equipment_id = Convert.ToInt32(cboEquip.Text.Substring(0, cboEquip.Text.IndexOf(":")));
                        cls_mirenex.galterio_log[ilog_Num].HomeCall_ID = Convert.ToInt32(cboMyCall.Text.Substring(0, cboMyCall.Text.IndexOf(":")));
                    }
                    catch (Exception ex)
                    {
                        clsERR.ERR_HND("log.FormClosing_ids(" + ex.ToString() + ")");
                    }

                    // Buffer keys are form Name + logger_Number + control name, the same keys
                    // LOAD_COMBO_BUFFER_TEXT uses in Load, so each logbook keeps its own combo
                    // history.
                    clsFORM_THINGS.SAVE_COMBO_BUFFER_TEXT(this, cboDXCSubmit, Name + logger_Number + "_cboDXCSubmit");
                    clsFORM_THINGS.SAVE_COMBO_BUFFER_TEXT(this, cboDXCTalk, Name + logger_Number + "_cboDXCTalk");
                    clsFORM_THINGS.SAVE_COMBO_BUFFER_TEXT(this, cboMode2, Name + logger_Number + "_cboMode2");

                    // The galterio_log fields written above must be set before this save, or the
                    // stored settings lag one session behind.
                    cls_mirenex.SAVE_USER_LOGBOOK_SETTINGS(AccessibleDefaultActionDescription.Substring(AccessibleDefaultActionDescription.Length - 2));

                    // Load sets this true; it is cleared here before the handlers are removed.
                    publish_data.LOGGER_ON = false;
                    // Writes the file that LOAD_TAB_ORDER reads on the next open.
                    SAVE_TAB_ORDER();

                    // Column widths are written only when the user_resize flag in the settings
                    // slot is set; otherwise the stored sizes stay as they were.
                    if (cls_mirenex.galterio_log[ilog_Num].user_resize == true)
                    {
                        clsFORM_THINGS.DATA_GRID_SAVE_COLUMN_SIZE_ALL(tabLog, FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + Name + logger_Number);
                    }

                    // Each removal must match one subscription in my_form_handlers, using the same
                    // method. A handler left attached keeps this closed form reachable from
                    // publish_data and still runs when that event is raised.
                    publish_data.DXC_TO_LOGGER -= new publish_data.DXC_TO_LOGGEREventHandler(data_pull_DXC_TO_LOGGER);
                    publish_data.LOGGER_IS_DUPE -= new publish_data.LOGGER_IS_DUPEEventHandler(data_pull_LOGGER_IS_DUPE);
                    publish_data.LOGGER_IS_NEW_LOC -= new publish_data.LOGGER_IS_NEW_LOCEventHandler(data_pull_LOGGER_IS_NEW_LOC);
                    publish_data.LOGGER_NEW_QSO -= new publish_data.LOGGER_NEW_QSOEventHandler(data_pull_LOGGER_NEW_QSO);
                    publish_data.LOGGER_LM_LOC_LOOKUP -= new publish_data.LOGGER_LM_LOC_LOOKUPEventHandler(data_pull_LOGGER_LM_LOC_LOOKUP);
                    publish_data.LOGGER_QSL_TABLE_UPDATE -= new publish_data.LOGGER_QSL_TABLE_UPDATEEventHandler(data_pull_LOGGER_QSL_TABLE_UPDATE);
                    publish_data.LOGGER_QRB_UPDATE -= new publish_data.LOGGER_QRB_UPDATEEventHandler(data_pull_LOGGER_QRB_UPDATE);
                    publish_data.EYE_TO_LOGGER -= new publish_data.EYE_TO_LOGGEREventHandler(data_pull_EYE_TO_LOGGER);
                    publish_data.LOGGER_IS_NEW_ELEMENT -= new publish_data.LOGGER_IS_NEW_ELEMENTEventHandler(data_pull_LOGGER_IS_NEW_ELEMENT);
                    publish_data.LOGGER_USER_SETTINGS_UPDATED -= new publish_data.LOGGER_USER_SETTINGS_UPDATEDEventHandler(data_pull_LOGGER_USER_SETTINGS_UPDATED);
                    publish_data.LOGGER_USA_CALLBOOK -= new publish_data.LOGGER_USA_CALLBOOKEventHandler(data_pull_LOGGER_USA_CALLBOOK);
                    publish_data.LOGGER_DXCC_UPDATE -= new publish_data.LOGGER_DXCC_UPDATEEventHandler(data_pull_LOGGER_DXCC_UPDATE);
                    publish_data.LOGGER_MEM_TO_DXC -= new publish_data.LOGGER_MEM_TO_DXCEventHandler(data_pull_LOGGER_MEM_TO_DXC);
                    publish_data.OIRT_DATA -= new publish_data.OIRT_DATAEventHandler(data_pull_OIRT_DATA);
                    publish_data.LOGGER_CALL_FREQ_FROM_BANDMAP -= new publish_data.LOGGER_CALL_FREQ_FROM_BANDMAPEventHandler(data_pull_LOGGER_CALL_FREQ_FROM_BANDMAP);
                    publish_data.LOGGER_FREQ_FROM_CAT -= new publish_data.LOGGER_FREQ_FROM_CATEventHandler(data_pull_LOGGER_FREQ_FROM_CAT);
                    publish_data.LOGGER_MODE_FROM_CAT -= new publish_data.LOGGER_MODE_FROM_CATEventHandler(data_pull_LOGGER_MODE_FROM_CAT);
                    publish_data.EYE_CAT_TO_RIG -= new publish_data.EYE_CAT_TO_RIGEventHandler(data_pull_EYE_CAT_TO_RIG);
                    publish_data.LOGGER_IOTA_UPDATE -= new publish_data.LOGGER_IOTA_UPDATEEventHandler(data_pull_LOGGER_IOTA_UPDATE);
                    publish_data.LOGGER_IMPORT_AWARDS -= new publish_data.LOGGER_IMPORT_AWARDSEventHandler(data_pull_LOGGER_IMPORT_AWARDS);
                }
                catch (Exception ex)
                {
                    clsERR.ERR_HND("log.FormClosing(" + ex.ToString() + ")");
                }
            }
            catch
            {
            }

        }
        #endregion Form Events
        /// <summary>
        /// Writes every tab page name, lowercased and each followed by the CrLf separator, in
        /// current display order to log{NN}_tab_settings.dat. Example: tabs Log and Search become
        /// "log", CrLf, "search", CrLf.
        /// </summary>
        private void SAVE_TAB_ORDER()
        {

            try
            {
                // Each item from TabPages is cast to TabPage because the loop variable is untyped.
                TabPage tb = null;
                string strTabList = "";
                foreach (var _tab in tabLog.TabPages)
                {
                    tb = (TabPage)_tab;
                    strTabList += tb.Name.ToLower() + STRING_THINGS.GetVb_CrLf;
                }
                FILE_THINGS cls_file = new FILE_THINGS();
                cls_file.WRITE_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "log" + logger_Number + "_tab_settings.dat", strTabList, false);
                
            }
            catch (Exception ex)
            {
                                clsERR.ERR_HND("log.SAVE_TAB_ORDER(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Reads the list SAVE_TAB_ORDER wrote and moves the named pages to the front in file
        /// order, leaving unlisted pages after them. Splitting on Lf alone leaves a trailing CR on
        /// each entry, which Trim removes before the name lookup.
        /// </summary>
        private void LOAD_TAB_ORDER()
        {
            try
            {
                FILE_THINGS cls_file = new FILE_THINGS();
                string[] strTab_items = cls_file.READ_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "log" + logger_Number + "_tab_settings.dat").Split(Convert.ToChar(STRING_THINGS.GetVb_Lf));
                var tb_items = new ArrayList();
                int cnt = 0;
                int tb_cnt = 0;
                TabPage tb = null;
                for (cnt = 0; cnt <= strTab_items.GetUpperBound(0); cnt++)
                {
                    // Counts non-blank entries so an empty or missing list returns early and the
                    // designer order stays untouched.
                    if (strTab_items[cnt].Length > 2) tb_cnt += 1;
                }
                if (tb_cnt - 1 < 0) return;

                // Walks the lines from last to first because each page is inserted at index 0.
                // Example: file order a, b, c is collected as c, b, a; inserting c, then b, then a
                // at the front gives a, b, c.
                for (cnt = strTab_items.GetUpperBound(0); cnt >= 0; cnt--)
                {
                    if (strTab_items[cnt].Trim().Length > 2)
                    {
                        // Names were saved lowercased. A name with no matching page adds null,
                        // which the null check below skips; any other lookup error is ignored.
                        try { tb_items.Add(tabLog.TabPages[strTab_items[cnt].Trim().ToLower()]); } catch { }
                    }
                }
                foreach (var t in tb_items)
                {
                    tb = (TabPage)t;
                    if (tb != null)
                    {
                        tabLog.TabPages.Remove(tb);
                        tabLog.TabPages.Insert(0, tb);
                    }
                }
                // tb holds the last page moved, which is the first name in the file, so that page
                // becomes the selected tab.
                if (tb != null) tabLog.SelectedTab = tb;

            }
            catch (Exception ex)
            {
                                clsERR.ERR_HND("log.LOAD_TAB_ORDER(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Attaches the form to every publish_data event it handles. The FormClosing list must stay
        /// in step with this one, one removal per subscription.
        /// </summary>
        private void my_form_handlers()
        {
            // The KeyPress handler comes from clsFORM_THINGS and is attached only to cboDXCTalk.
            cboDXCTalk.KeyPress += new System.Windows.Forms.KeyPressEventHandler(clsFORM_THINGS.comboBoxShipto_KeyPress);

            publish_data.DXC_TO_LOGGER += new publish_data.DXC_TO_LOGGEREventHandler(data_pull_DXC_TO_LOGGER);
            publish_data.LOGGER_IS_DUPE += new publish_data.LOGGER_IS_DUPEEventHandler(data_pull_LOGGER_IS_DUPE);
            publish_data.LOGGER_IS_NEW_LOC += new publish_data.LOGGER_IS_NEW_LOCEventHandler(data_pull_LOGGER_IS_NEW_LOC);
            publish_data.LOGGER_NEW_QSO += new publish_data.LOGGER_NEW_QSOEventHandler(data_pull_LOGGER_NEW_QSO);
            publish_data.LOGGER_LM_LOC_LOOKUP += new publish_data.LOGGER_LM_LOC_LOOKUPEventHandler(data_pull_LOGGER_LM_LOC_LOOKUP);
            publish_data.LOGGER_QSL_TABLE_UPDATE += new publish_data.LOGGER_QSL_TABLE_UPDATEEventHandler(data_pull_LOGGER_QSL_TABLE_UPDATE);
            publish_data.LOGGER_QRB_UPDATE += new publish_data.LOGGER_QRB_UPDATEEventHandler(data_pull_LOGGER_QRB_UPDATE);
            publish_data.EYE_TO_LOGGER += new publish_data.EYE_TO_LOGGEREventHandler(data_pull_EYE_TO_LOGGER);
            publish_data.LOGGER_IS_NEW_ELEMENT += new publish_data.LOGGER_IS_NEW_ELEMENTEventHandler(data_pull_LOGGER_IS_NEW_ELEMENT);
            publish_data.LOGGER_USER_SETTINGS_UPDATED += new publish_data.LOGGER_USER_SETTINGS_UPDATEDEventHandler(data_pull_LOGGER_USER_SETTINGS_UPDATED);
            publish_data.LOGGER_USA_CALLBOOK += new publish_data.LOGGER_USA_CALLBOOKEventHandler(data_pull_LOGGER_USA_CALLBOOK);
            publish_data.LOGGER_DXCC_UPDATE += new publish_data.LOGGER_DXCC_UPDATEEventHandler(data_pull_LOGGER_DXCC_UPDATE);
            publish_data.LOGGER_MEM_TO_DXC += new publish_data.LOGGER_MEM_TO_DXCEventHandler(data_pull_LOGGER_MEM_TO_DXC);
            publish_data.OIRT_DATA += new publish_data.OIRT_DATAEventHandler(data_pull_OIRT_DATA);
            publish_data.LOGGER_CALL_FREQ_FROM_BANDMAP += new publish_data.LOGGER_CALL_FREQ_FROM_BANDMAPEventHandler(data_pull_LOGGER_CALL_FREQ_FROM_BANDMAP);
            publish_data.LOGGER_FREQ_FROM_CAT += new publish_data.LOGGER_FREQ_FROM_CATEventHandler(data_pull_LOGGER_FREQ_FROM_CAT);
            publish_data.LOGGER_MODE_FROM_CAT += new publish_data.LOGGER_MODE_FROM_CATEventHandler(data_pull_LOGGER_MODE_FROM_CAT);
            publish_data.EYE_CAT_TO_RIG += new publish_data.EYE_CAT_TO_RIGEventHandler(data_pull_EYE_CAT_TO_RIG);
            publish_data.LOGGER_IOTA_UPDATE += new publish_data.LOGGER_IOTA_UPDATEEventHandler(data_pull_LOGGER_IOTA_UPDATE);
            publish_data.LOGGER_IMPORT_AWARDS += new publish_data.LOGGER_IMPORT_AWARDSEventHandler(data_pull_LOGGER_IMPORT_AWARDS);
        }
        /// <summary>
        /// Runs the restore steps in a fixed order: handlers, logbook number and tab order, home
        /// record check, settings slot, buffers and defaults, hidden fields, CAT start, context
        /// menus. Each group has its own try so a failure in one still lets the later groups run.
        /// </summary>
        private void frmLogMain_Load(System.Object sender, System.EventArgs e)
        {
            try
            {
                // Subscribed before anything else, so events raised during loading can already
                // reach the form.
                my_form_handlers();

                try
                {
                    // The logbook number is the last two characters of
                    // AccessibleDefaultActionDescription. It must be set before LOAD_TAB_ORDER and
                    // before any galterio_log access. A parse failure here is swallowed by the
                    // empty catch below.
                    logger_Number = AccessibleDefaultActionDescription.Substring(AccessibleDefaultActionDescription.Length - 2);
                    // Example: a description ending in "03" gives logger_Number "03" for file
                    // names such as log03_tab_settings.dat and ilog_Num 3 as the galterio_log
                    // index.
                    ilog_Num = Convert.ToInt32(logger_Number);
                    LoggerHandle = Handle;
                    // Registered under the window handle string; FormClosing removes the same key.
                    clsFORM_THINGS.ADD_TABBED_FORM(Handle.ToString(), "Log" + AccessibleDefaultActionDescription.Substring(AccessibleDefaultActionDescription.Length - 2));
                    Text = Text + " " + AccessibleDefaultActionDescription.Substring(AccessibleDefaultActionDescription.Length - 2);
                    cboDXC_LIST.Text = "DXC";
                    // Restores tab order before CHECK_HIDDEN runs further down and may remove
                    // hidden tabs.
                    LOAD_TAB_ORDER();
                    clsFORM_THINGS.SET_FORM_WINDOW_BUFFER_FONT(rtfDXC, "dxc");
                    clsFORM_THINGS.SET_FORM_WINDOW_BUFFER_FONT(rtfTalk, "dxc");
                }
                catch
                {
                                    }

                try
                {
                    // When no home record exists, one is created from the user's callsign, locator
                    // and email. POPULATE_DXCC gets throwaway controls, so anything it fills in is
                    // discarded.
                    if (clsLogLookups.LOOKUP_IF_HOME_EXISTS() == false)
                    {
                        ADD_DATA clsadd = new ADD_DATA();
                        clsLogLookups.POPULATE_DXCC(new ComboBox(), new Label(), 1);
                        int dxcc_id = clsLogLookups.FIND_DXCC_ID(USER_THINGS.GetUserDetail.strCallsign);

                        // The DXCC argument is sent as "id:", for example 223 becomes "223:",
                        // matching the id:text form used by the combos.
                        clsadd.UPDATE_HOME("", USER_THINGS.GetUserDetail.strCallsign, USER_THINGS.GetUserDetail.strLocator, "", "", "", "", "", "", USER_THINGS.GetUserDetail.strEmail, "", "NONE", "", "1:NONE", dxcc_id.ToString() + ":", "", "0", "");
                    }
                }
                catch (Exception ex)
                {
                                        clsERR.ERR_HND("log.Load_callexists?(" + ex.ToString() + ")");
                }

                try
                {
                    // Replaces the whole slot with the stored settings; every later read of
                    // galterio_log[ilog_Num] in Load, and the writes in FormClosing, use this
                    // slot.
                    cls_mirenex.galterio_log[ilog_Num] = cls_mirenex.LOAD_USER_LOGBOOK_SETTINGS(logger_Number);
                    UPDATE_COLOURS();
                }
                catch (Exception ex)
                {
                                        clsERR.ERR_HND("log.Load_logger_settings(" + ex.ToString() + ")");
                }

                // Set here and cleared in FormClosing.
                publish_data.LOGGER_ON = true;
                clsFORM_THINGS.Form_position_On_Open(this, AccessibleDefaultActionDescription.Substring(AccessibleDefaultActionDescription.Length - 2), false);
                // The finally block puts the default cursor back, even if a step below throws.
                Cursor = System.Windows.Forms.Cursors.WaitCursor;
                Show();


                // The form is shown before the record is cleared and the buffers are loaded into
                // it.
                CLEAN_RECORD(true);

                clsFORM_THINGS.LOAD_COMBO_BUFFER_TEXT(this, cboDXCSubmit, Name + logger_Number + "_cboDXCSubmit");
                clsFORM_THINGS.LOAD_COMBO_BUFFER_TEXT(this, cboDXCTalk, Name + logger_Number + "_cboDXCTalk");
                clsFORM_THINGS.LOAD_COMBO_BUFFER_TEXT(this, cboMode2, Name + logger_Number + "_cboMode2");
                // Fills the default mode list only when no saved buffer supplied any items, so a
                // saved history is never merged with the defaults.
                if (cboMode2.Items.Count < 1)
                {
                    cboMode2.Items.AddRange(new object[] { "AM", "ATV", "CHIP", "CLO", "CONTESTI", "CW", "DIGITALVOICE", "DOMINO", "DSTAR", "FAX", "FM", "FSK441", "HELL", "ISCAT", "JT4", "JT6M", "JT9", "JT44", "JT65", "MFSK", "MT63", "OLIVIA", "OPERA", "PAC", "PAX", "PKT", "PSK", "PSK2K", "Q15", "ROS", "RTTY", "RTTYM", "SSB", "SSTV", "THOR", "THRB", "TOR", "V4", "VOI", "WINMOR", "WSPR" });
                }

                // Only contest numbers above 1 fetch the next serial into txtNrOut. Example: "5"
                // gives 5.0, so LOOKUP_CTEST_SERIAL(5) is called; "1" or text that converts to 0
                // skips the lookup.
                if (NUMBER_THINGS.STR_TO_NUM(ddl_Contest.Text) > 1.0)
                {
                    txtNrOut.Text = clsLogLookups.LOOKUP_CTEST_SERIAL(Convert.ToInt32(ddl_Contest.Text));
                }
                // Marks the end of the main restore; FormClosing clears it first thing.
                initialStart = true;

                // Restores the panel height that FormClosing saved into the same slot.
                pnlInfo.Height = cls_mirenex.galterio_log[ilog_Num].pnlInfo;
                blnFlasher = cls_mirenex.galterio_log[ilog_Num].blnFlasher;

                // Applies field visibility and tab stops now that the settings slot and tab order
                // are loaded.
                CHECK_HIDDEN();
                try
                {
                    // CAT is started only when catFT847 is set. With polling on and OMNI off,
                    // tmrCat gets the catPollms interval and starts; with OMNI on, and not under
                    // mono_linux, a single frequency read runs through lblGetQrgCat_Click instead
                    // of the timer.
                    if (cls_mirenex.galterio_log[ilog_Num].catFT847 == true)
                    {
                        if (cls_mirenex.galterio_log[ilog_Num].CatPoll == true && cls_mirenex.galterio_log[ilog_Num].OMNI == false)
                        {
                            Invoke(new FORM_THINGS.enableupdate_Timer_Settime(clsFORM_THINGS.update_Timer_Settime), new object[] { tmrCat, cls_mirenex.galterio_log[ilog_Num].catPollms});
                            tmrCat.Start();
                        }
                        else if (USER_THINGS.GetUserDetail.mono_linux == false && cls_mirenex.galterio_log[ilog_Num].OMNI == true)
                        {
                            Invoke(new FORM_THINGS.enableupdate_WhateverYouWant(lblGetQrgCat_Click), new object[] { null, null });
                        }
                    }
                    // Autocomplete is turned on only when not running under mono_linux. It reaches
                    // combos placed directly on pnlLog and combos inside a panel on a tab page,
                    // since TabPage is itself a Panel; combos placed directly on a tab page are
                    // not reached.
                    if (USER_THINGS.GetUserDetail.mono_linux == false)
                    {
                        foreach (System.Windows.Forms.Control c in pnlLog.Controls)
                        {
                            if (c is System.Windows.Forms.ComboBox)
                            {
                                ((System.Windows.Forms.ComboBox)c).AutoCompleteSource = AutoCompleteSource.ListItems;
                                ((System.Windows.Forms.ComboBox)c).AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                            }
                        }

                        foreach (System.Windows.Forms.Control cb in tabLog.Controls)
                        {
                            if (cb is System.Windows.Forms.Panel)
                            {
                                foreach (System.Windows.Forms.Control pd in cb.Controls)
                                {
                                    if (pd is System.Windows.Forms.Panel)
                                    {
                                        foreach (System.Windows.Forms.Control cc in pd.Controls)
                                        {
                                            if (cc is System.Windows.Forms.ComboBox)
                                            {
                                                ((System.Windows.Forms.ComboBox)cc).AutoCompleteSource = AutoCompleteSource.ListItems;
                                                ((System.Windows.Forms.ComboBox)cc).AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Index 0 throws if CHECK_HIDDEN removed every tab; the catch below logs it
                    // and Load continues with LOAD_CONTEXTS.
                    tabLog.TabPages[0].Show();
                }
                catch (Exception ex)
                {
                                        clsERR.ERR_HND("log.Load_catStart(" + ex.ToString() + ")");
                }
                // Runs outside the CAT try, so context menus are set even when the CAT start
                // fails.
                LOAD_CONTEXTS();
            }
            catch (Exception ex)
            {
                                clsERR.ERR_HND("log.Load(" + ex.ToString() + ")");
            }
            finally
            {
                Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Gives the six callsign text boxes one shared menu: an empty ContextMenu under
        /// mono_linux, otherwise the ctxCallsign strip, so all six boxes behave the same.
        /// </summary>
        private void LOAD_CONTEXTS()
        {
            // Context dependant on OS

            try
            {
                if (USER_THINGS.GetUserDetail.mono_linux == true)
                {
                    var b = new ContextMenu();
                    txtCallsign.ContextMenu = b;
                    txtSpotCall.ContextMenu = b;
                    txt_dxs_call.ContextMenu = b;
                    txt_home_call.ContextMenu = b;
                    search_call.ContextMenu = b;
                    txtManager.ContextMenu = b; // and manager
                }
                else
                {
                    txtCallsign.ContextMenuStrip = ctxCallsign;
                    txtSpotCall.ContextMenuStrip = ctxCallsign;
                    txt_dxs_call.ContextMenuStrip = ctxCallsign;
                    txt_home_call.ContextMenuStrip = ctxCallsign;
                    search_call.ContextMenuStrip = ctxCallsign;
                    txtManager.ContextMenuStrip = ctxCallsign; // and manager
                }
            }
            catch (Exception ex)
            {
                                clsERR.ERR_HND("log.LOAD_CONTEXTS(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Fills the search type list and selects "Normal", lets the award search add its own
        /// entries, then lists the home callsigns and appends an all-operators entry that becomes
        /// the selection.
        /// </summary>
        private void LOAD_SEARCH_TYPES()
        {
            // search_TYPE
            try
            {
                Search_type.Items.Clear();
                Search_type.Items.AddRange(new object[] { "Normal", "DXCC", "DXCC by mode", "Outstanding QSLs", "Locator", "IOTA", "State", "County", "WAB", "CQ Zone", "ITU Zone", "Qso to map", "Sqr to map", "MMM Contrib" });
                Search_type.Text = "Normal";
                clsLogLookups.POPULATE_AWARD_SEARCH(Search_type);
                clsLogLookups.POPULATE_HOMECALL(Search_operator, 1);
                Search_operator.Items.Add("0: ALLOPS - IO00OO");
                Search_operator.Text = "0: ALLOPS - IO00OO";
            }
            catch (Exception ex)
            {
                                clsERR.ERR_HND("log.LOAD_SEARCH_TYPES(" + ex.ToString() + ")");
            }

        }
        /// <summary>
        /// Reads three files: log{NN}hidden.dat as raw text, log{NN}fieldtaborder.dat as lines, and
        /// raul.dat from the mapping path as comma-separated lines. Each raul.dat line starts with
        /// a key and then lists control names; the key decides whether those controls are visible
        /// and which tab index they get.
        /// </summary>
        private void CHECK_HIDDEN()
        {
            try
            {
                string load_path;
                string load_file_text = "";
                string[] Hide_objects = null;
                string[] current_object = null;
                string[] tabOrder = null;
                bool isVis = true;
                var items_hidden = new ArrayList();
                load_path = FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "log" + logger_Number + "hidden.dat";
                load_file_text = clsFILE_THINGS.READ_TEXT_FILE(load_path);
                load_path = FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "log" + logger_Number + "fieldtaborder.dat";
                tabOrder = clsFILE_THINGS.READ_TEXT_FILE(load_path).Split(Convert.ToChar(STRING_THINGS.GetVb_Lf));
                load_path = FILE_THINGS.clsFILE_PATHS.strBaseMufPathMapping + "raul.dat";
                int i = 0;
                int t = 0;
                // Without raul.dat, items_hidden stays empty and the two loops below change no
                // control or tab.
                if (System.IO.File.Exists(load_path) == true && System.IO.File.Exists(load_path) == true)
                {
                    Hide_objects = clsFILE_THINGS.READ_TEXT_FILE(load_path).Split(Convert.ToChar(STRING_THINGS.GetVb_Lf));
                    for (i = 0; i <= Hide_objects.GetUpperBound(0); i++)
                    {
                        current_object = Hide_objects[i].Split(new char[] { Convert.ToChar(",") });
                        // A plain substring search over the whole hidden.dat text, so the key only
                        // has to appear somewhere in that file for its controls to be hidden.
                        if (load_file_text.IndexOf(current_object[0].Trim()) > -1)
                            isVis = false;
                        else
                            isVis = true;
                        // -1 means no tab order was found and leaves TabStop and TabIndex alone; 0
                        // turns TabStop off; a positive value sets TabIndex.
                        t = -1;
                        for (int k = 0; k <= tabOrder.GetUpperBound(0); k++)
                        {
                            // Order lines look like "(3) Call sign": the text after ")" becomes
                            // "Hide_Call_sign", and a key found inside it takes that line's
                            // number. Substring(1, IndexOf(")") - 1) yields "3", so t = 3.
                            if (("Hide_" + tabOrder[k].Substring(tabOrder[k].IndexOf(")") + 1).Trim().Replace(" ", "_")).IndexOf(current_object[0].Trim()) > -1)
                            {
                                t = Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(tabOrder[k].Trim().Substring(1, tabOrder[k].IndexOf(")") - 1)));
                                // Pushes k past the end so the first matching order line wins.
                                k = tabOrder.GetUpperBound(0) + 1;
                            }
                        }

                        // Starts at 1 to skip the key; numeric fields are skipped too, so only
                        // control names are recorded.
                        for (int j = 1; j <= current_object.GetUpperBound(0); j++)
                        {
                            if (current_object[j].Trim().Length > 0 && NUMBER_THINGS.IS_NUMBER(current_object[j].Trim()) == false)
                            {
                                items_hidden.Add(new Hidden_items(current_object[j].Trim(), isVis, t));
                            }
                        }
                    }
                }
                Hidden_items hid;
                // Scans the list from the end and stops at the first entry whose name matches, so
                // for a control named twice the later raul.dat entry wins. Names with "tab_" at
                // position 4 or later are left to the tab page loop below.
                foreach (System.Windows.Forms.Control c in pnlLog.Controls)
                {
                    for (i = items_hidden.Count - 1; i >= 0; i--)
                    {
                        hid = (Hidden_items)items_hidden[i];
                        if (hid.object_name.IndexOf("tab_") < 4 && c.Name == hid.object_name)
                        {
                            // cmdSaveEdit keeps its designer visibility and tab settings;
                            // cmdNextQso keeps its visibility but still gets the tab settings.
                            if (c.Name == "cmdSaveEdit")
                                break;
                            if (c.Name != "cmdNextQso")
                                c.Visible = hid.is_visible;
                            if (hid.tabOrder == 0)
                            {
                                c.TabStop = false;
                                break;
                            }
                            else if (hid.tabOrder > 0)
                            {
                                c.TabStop = true;
                                c.TabIndex = hid.tabOrder;
                                break;
                            }
                            break;
                        }
                    }
                }

                // Only hidden entries whose names contain "tab_" remove a page; visible entries
                // leave the page in place.
                foreach (System.Windows.Forms.TabPage c in tabLog.TabPages)
                {
                    for (i = items_hidden.Count - 1; i >= 0; i--)
                    {
                        hid = (Hidden_items)items_hidden[i];
                        if (hid.object_name.IndexOf("tab_") > -1 && c.Name == hid.object_name)
                        {
                            if (hid.is_visible)
                                break;
                            tabLog.TabPages.Remove(c);
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                                clsERR.ERR_HND("log.CHECK_HIDDEN(" + ex.ToString() + ")");
            }
        }
        /// <summary>
        /// Stamps the start date and time from one UtcNow read each; any "." in the time is swapped
        /// for ":". Black text replaces whatever colour the fields showed before.
        /// </summary>
        private void lblStartTime_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                txtDateStart.Text = STRING_THINGS.DATE_TO_STR(System.DateTime.UtcNow, "yyyy-MM-dd");
                txtStartTime.Text = STRING_THINGS.DATE_TO_STR(System.DateTime.UtcNow, "HH:mm:ss").Replace(".", ":");
                txtDateStart.ForeColor = Color.Black;
                txtStartTime.ForeColor = Color.Black;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Same stamping as the start label, without the colour change or a try.
        /// </summary>
        private void lblFinishTime_Click(System.Object sender, System.EventArgs e)
        {
            txtDateFinish.Text = STRING_THINGS.DATE_TO_STR(System.DateTime.UtcNow, "yyyy-MM-dd");
            txtFinishTime.Text = STRING_THINGS.DATE_TO_STR(System.DateTime.UtcNow, "HH:mm:ss").Replace(".", ":");
        }

        /// <summary>
        /// A callsign over two characters with a non-numeric record number is saved first. The
        /// non-short-circuit &amp; evaluates both checks. The record is then cleared, saved again
        /// with "SHUTDOWN" as the callsign, and Close triggers FormClosing. Example: "G4ABC" (5
        /// characters) with an empty record label is saved before shutdown.
        /// </summary>
        private void cmdQuit_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (txtCallsign.Text.Trim().Length > 2 & !NUMBER_THINGS.IS_NUMBER(lblRecordNumber.Text))
                    SAVE_RECORD(0);
                CLEAN_RECORD(false);
                txtCallsign.Text = "SHUTDOWN";
                SAVE_RECORD(0);
                Close();
            }
            catch (Exception ex)
            {
                                clsERR.ERR_HND("log.cmdQuit_Click(" + ex.ToString() + ")");
            }
        }
        /// <summary>
        /// Same steps as cmdQuit_Click; the two need to stay identical so both quit paths save the
        /// same records.
        /// </summary>
        private void mnuQuit_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (txtCallsign.Text.Trim().Length > 2 & !NUMBER_THINGS.IS_NUMBER(lblRecordNumber.Text))
                    SAVE_RECORD(0);
                CLEAN_RECORD(false);
                txtCallsign.Text = "SHUTDOWN";
                SAVE_RECORD(0);
                Close();
            }
            catch (Exception ex)
            {
                                clsERR.ERR_HND("log.mnuQuit_Click(" + ex.ToString() + ")");
            }
        }
    }
}
