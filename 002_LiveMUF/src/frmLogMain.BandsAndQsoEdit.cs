/*
 * Handles the logger window's interactive work. A typed locator is turned into a distance and
 * bearings. A band-settings grid is edited and written back through numbered SQL templates.
 * Notifications reaching the data_pull_ handlers are marshalled onto the form with Invoke and
 * filtered by LoggerHandle. A stored QSO is edited in three steps: entering a grid_qso row records
 * its qso_id in intEditQsoRecord, the context menu loads it through EDIT_RECORD, and cmdSaveEdit
 * saves it and raises a new-QSO notice that reloads grid_qso. The band grid keeps its state in
 * lblBandSettingsID and lblBandSetRow, and per-window settings come from
 * cls_mirenex.galterio_log[ilog_Num].
 */
using System;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using static Live_MUF.socket_to_me;

namespace Live_MUF
{
    public partial class frmLogMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Recomputes the distance and bearings each time the locator text changes. An empty result
        /// from CHECK_LOCATOR_SYNTAX marks the locator as invalid: the text turns red, every result
        /// label is cleared, the new-locator label goes back to gray on white and the stored qrb
        /// becomes 0. The method never reads sender or e, so other code calls it with nulls to
        /// force a recalculation.
        /// </summary>
        private void txtLoc_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // checkLocator is always true here and is passed unchanged to WGS84_QRB_QTF.
                bool checkLocator = true;
                if (Operators.CompareString(clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(this.txtLoc.Text), "", false) == 0)
                {
                    this.txtLoc.ForeColor = Color.Red;
                    this.lblQrb.Text = "";
                    this.lblQtf.Text = "";
                    this.lblQtfReverse.Text = "";
                    this.lblQtfHim2Me.Text = "";
                    this.lblNewLoc.BackColor = Color.White;
                    this.lblNewLoc.Text = "";
                    this.lblNewLoc.ForeColor = Color.Gray;
                    cls_mirenex.galterio_log[this.ilog_Num].qrb = (double)0L;
                }
                else
                {
                    this.txtLoc.ForeColor = Color.Black;
                    // The own locator is the text after the last '-' of cboMyCall, so an entry
                    // shaped like '7: MYCALL - AA00' gives 'AA00'. With no '-', LastIndexOf
                    // returns -1 and the whole combo text is used.
                    string strMyLoc = Conversions.ToString(this.cboMyCall.Text.Substring(this.cboMyCall.Text.LastIndexOf("-") + 1).Trim());
                    double qraLat = this.clsMUF_CALCS.CALCULATE_LATITUDE(strMyLoc);
                    double qrbLat = this.clsMUF_CALCS.CALCULATE_LATITUDE(this.txtLoc.Text);
                    double qraLon = this.clsMUF_CALCS.CALCULATE_LONGITUDE(strMyLoc);
                    double qrbLon = this.clsMUF_CALCS.CALCULATE_LONGITUDE(this.txtLoc.Text);
                    // qrb is zeroed before the calculation. If WGS84_QRB_QTF throws, the catch
                    // then leaves 0 rather than the distance of an earlier locator.
                    cls_mirenex.galterio_log[this.ilog_Num].qrb = (double)0L;
                    double range = (double)0L;
                    double raw_qtf = (double)0L;
                    double raw_qtf_him2me = (double)0L;
                    // The results come back through the three ref parameters, which start at 0.
                    // range is stored in the log slot and shown in km.
                    this.clsMUF_CALCS.WGS84_QRB_QTF(qraLat, qraLon, qrbLat, qrbLon, true, checkLocator, ref range, ref raw_qtf, ref raw_qtf_him2me);
                    cls_mirenex.galterio_log[this.ilog_Num].qrb = range;

                    this.lblQrb.Text = STRING_THINGS.NUMBER_TO_STR(range, "0.0") + "km";
                    this.lblQtf.Text = STRING_THINGS.NUMBER_TO_STR(raw_qtf, "0.0");
                    // The reverse bearing is CALCULATE_QTF_LP applied to raw_qtf with 180.0. It
                    // and the him2me bearing are shown in whole degrees, while the forward bearing
                    // keeps one decimal.
                    this.lblQtfReverse.Text = STRING_THINGS.NUMBER_TO_STR(this.clsMUF_CALCS.CALCULATE_QTF_LP(raw_qtf, 180.0), "0");
                    this.lblQtfHim2Me.Text = STRING_THINGS.NUMBER_TO_STR(raw_qtf_him2me, "0");

                    // The new-locator lookup runs only once more than three characters have been
                    // entered, so a partial locator such as a two-letter field triggers no lookup.
                    if (this.txtLoc.Text.Length > 3)
                    {
                        // The callsign passed is the text after the first ':' of cboMyCall,
                        // trimmed, up to its first space: '7: MYCALL - AA00' gives 'MYCALL'. If no
                        // space follows the colon, Substring gets a length of -1 and throws, and
                        // the catch below reports it.
                        this.clsLogLookups.LOOKUP_IF_NEW_LOCATOR(this.txtLoc.Text, NUMBER_THINGS.STR_TO_NUM(this.txtFreq.Text), this.cboMyCall.Text.Substring(this.cboMyCall.Text.IndexOf(":") + 1).Trim().Substring(0, this.cboMyCall.Text.Substring(this.cboMyCall.Text.IndexOf(":") + 1).Trim().IndexOf(" ")).Trim(), this.LoggerHandle);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are reported through clsERR with the method name and the full exception
                // text instead of being rethrown, so typing carries on.
                this.clsERR.ERR_HND("log.txtLoc_TextChanged(" + Conversions.ToString(ex) + ")");
            }
        }

        private void rtfDXC_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            try
            {
                // Focus moves to cboDXCSubmit before the browser starts. Any failure to open the
                // link is silently ignored.
                this.cboDXCSubmit.Focus();
                // The browser is the one set in the user's stored details, and it is given the
                // clicked link text.
                this.clsFORM_THINGS.START_INTERNET_EXPLORER_ETC(USER_THINGS.GetUserDetail.strBrowserPath, e.LinkText);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Entering a band row zeroes intEditQsoRecord, so the edit menu does nothing until a
        /// grid_qso row is entered again. The row index is kept as text in lblBandSetRow for
        /// cmd_bandsettings_update_Click.
        /// </summary>
        private void grid_band_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                this.intEditQsoRecord = 0;
                this.lblBandSetRow.Text = Conversions.ToString(e.RowIndex);
                this.FILL_GRID_BAND(e.RowIndex);
            }
            catch (Exception ex)
            {
                this.clsERR.ERR_HND("log.grid_band_CellClick(" + Conversions.ToString(ex) + ")");
            }
        }

        /// <summary>
        /// Copies one grid_band row into the band editor controls. The combos are filled by the
        /// lookup helpers from the row's ids rather than set by text. An out-of-range rownum, such
        /// as -1 on an empty grid, throws inside the try and is only reported. The error tag
        /// matches the one used by the CellEnter handler.
        /// </summary>
        private void FILL_GRID_BAND(int rownum)
        {
            try
            {
                DataGridViewRow band_row = this.grid_band.Rows[rownum];
                this.lblBandSettingsID.Text = Conversions.ToString(band_row.Cells["band_settings_id"].Value);
                this.clsLogLookups.POPULATE_PROP_ID(this.cbo_band_prop, Conversions.ToInteger(band_row.Cells["prop_id"].Value));
                this.txt_band_pwr.Text = Conversions.ToString(band_row.Cells["pwr"].Value);
                this.txt_bandset_freq.Text = Conversions.ToString(band_row.Cells["freq"].Value);
                this.clsLogLookups.POPULATE_MODE(this.cbo_band_mode, Conversions.ToString(band_row.Cells["mode_id"].Value));
                this.clsLogLookups.POPULATE_HOMECALL(this.cbo_band_call, Conversions.ToInteger(band_row.Cells["callsign_id"].Value));
                this.clsLogLookups.POPULATE_EQUIP(this.cbo_band_equip, Conversions.ToInteger(band_row.Cells["equipment_id"].Value));
            }
            catch (Exception ex)
            {
                this.clsERR.ERR_HND("log.grid_band_CellClick(" + Conversions.ToString(ex) + ")");
            }
        }

        /// <summary>
        /// Copies the band editor values into the main QSO entry controls. This happens only when a
        /// band row has been loaded, which means lblBandSettingsID holds a number.
        /// </summary>
        private void cmd_bandsettings_make_current_Click(object sender, EventArgs e)
        {
            try
            {
                if (NUMBER_THINGS.IS_NUMBER(this.lblBandSettingsID.Text))
                {
                    this.cboProp.Text = Conversions.ToString(this.cbo_band_prop.Text);
                    this.txtPwr.Text = Conversions.ToString(this.txt_band_pwr.Text);
                    this.txtFreq.Text = Conversions.ToString(this.txt_bandset_freq.Text);
                    this.cboMode1.Text = Conversions.ToString(this.cbo_band_mode.Text);
                    this.cboMyCall.Text = Conversions.ToString(this.cbo_band_call.Text);
                    this.cboEquip.Text = Conversions.ToString(this.cbo_band_equip.Text);
                    // The change handlers are called directly with null arguments so that
                    // everything derived from the new values is rebuilt. txtLoc_TextChanged must
                    // rerun because a different cboMyCall changes the own locator even when txtLoc
                    // itself is unchanged.
                    this.txtCallsign_TextChanged(null, null);
                    this.txtLoc_TextChanged(null, null);
                    this.cboIota_SelectedIndexChanged(null, null);
                    this.txtCounty_TextChanged(null, null);
                    this.cboState_SelectedIndexChanged(null, null);
                }
            }
            catch (Exception ex)
            {
                this.clsERR.ERR_HND("log.cmd_bandsettings_make_current_Click(" + Conversions.ToString(ex) + ")");
            }
        }

        private void cmd_bandsettings_update_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Both labels must hold numbers: the id of the band setting loaded in the editor
                // and the grid row it came from.
                if (NUMBER_THINGS.IS_NUMBER(this.lblBandSettingsID.Text) & NUMBER_THINGS.IS_NUMBER(this.lblBandSetRow.Text))
                {
                    string strBandSetId = null;
                    try
                    {
                        // The selected record's id is captured before the grid is reloaded, so the
                        // same record can be found again afterwards. With no selected cell,
                        // SelectedCells[0] throws, the id stays empty and the reselect step below
                        // is skipped.
                        strBandSetId = Conversions.ToString(this.grid_band.Rows[this.grid_band.SelectedCells[0].RowIndex].Cells["band_settings_id"].Value);
                    }
                    catch
                    {
                        strBandSetId = "";
                    }

                    string strDesc = "";
                    // strDesc becomes ' desc ' when the window's band_setting_desc flag is set. It
                    // is passed to POPULATE_GRID_VIEW together with the band grid query 1013.
                    if (cls_mirenex.galterio_log[this.ilog_Num].band_setting_desc)
                    {
                        strDesc = " desc ";
                    }

                    // The template id is '1055' followed by the database type, so each database
                    // type has its own update text. The callsign and equipment ids are the digits
                    // before the first ':' of their combo text, so '12: something' gives 12. Text
                    // without ':' or with a non-numeric prefix throws, and no update runs. Power
                    // and frequency pass through DBL_FIX for the database type. The band id comes
                    // from the frequency through LOOKUP_BAND_ID, and lblBandSettingsID identifies
                    // the record.
                    string strSQlUpdateBandSettings = this.clsADO_SQL_STRING.SET_SQL("1055" + ADO_BASE.GetCon.strDatabaseType, Conversions.ToString(Conversions.ToInteger(Operators.ConcatenateObject(this.cbo_band_call.Text.Substring(0, this.cbo_band_call.Text.IndexOf(":")), ""))), Conversions.ToString(this.clsLogLookups.LOOKUP_PROP_LM(this.cbo_band_prop.Text)), this.cbo_band_mode.Text, this.clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, (double)NUMBER_THINGS.STR_TO_NUM(this.txt_band_pwr.Text)), this.clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, (double)NUMBER_THINGS.STR_TO_NUM(this.txt_bandset_freq.Text)), Conversions.ToString(Conversions.ToInteger(Operators.ConcatenateObject(this.cbo_band_equip.Text.Substring(0, this.cbo_band_equip.Text.IndexOf(":")), ""))), Conversions.ToString(this.clsLogLookups.LOOKUP_BAND_ID((double)NUMBER_THINGS.STR_TO_NUM(this.txt_bandset_freq.Text))), this.lblBandSettingsID.Text, "", "");
                    ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, strSQlUpdateBandSettings, ADO_BASE.DataBaseType.logger, false);
                    // The grid is reloaded after the write, and the editor is refilled from the
                    // same row position. The loop below then finds the record whose id was
                    // captured earlier, which matters if the reload changed the row order.
                    this.clsLogLookups.POPULATE_GRID_VIEW(this.grid_band, 1013, 200, strDesc, cls_mirenex.galterio_log[this.ilog_Num].user_resize);
                    this.FILL_GRID_BAND(Conversions.ToInteger(this.lblBandSetRow.Text));
                    if (strBandSetId.Length > 0)
                    {
                        foreach (DataGridViewRow rw in this.grid_band.Rows)
                        {
                            // Ids are compared as strings in binary, case-sensitive mode, and the
                            // loop stops at the first match.
                            if (Operators.CompareString(Conversions.ToString(this.grid_band.Rows[rw.Index].Cells["band_settings_id"].Value), strBandSetId, false) == 0)
                            {
                                // Cell 0 of the matched row becomes current, which moves the
                                // grid's focus back onto the edited record.
                                this.grid_band.CurrentCell = this.grid_band.Rows[rw.Index].Cells[0];
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.clsERR.ERR_HND("log.cmd_bandsettings_update_Click(" + Conversions.ToString(ex) + ")");
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Inserts a new band setting from the editor values. It uses template '1054' plus the
        /// database type, with the same parameter order as the update but without an id.
        /// lblBandSettingsID must be numeric, so a row has to be loaded into the editor first.
        /// </summary>
        private void cmd_bandsettings_addnew_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (NUMBER_THINGS.IS_NUMBER(this.lblBandSettingsID.Text))
                {
                    string strDesc = "";
                    if (cls_mirenex.galterio_log[this.ilog_Num].band_setting_desc)
                    {
                        strDesc = " desc ";
                    }

                    string strSQlInsertBandSettings = this.clsADO_SQL_STRING.SET_SQL("1054" + ADO_BASE.GetCon.strDatabaseType, Conversions.ToString(Conversions.ToInteger(Operators.ConcatenateObject(this.cbo_band_call.Text.Substring(0, this.cbo_band_call.Text.IndexOf(":")), ""))), Conversions.ToString(this.clsLogLookups.LOOKUP_PROP_LM(this.cbo_band_prop.Text)), this.cbo_band_mode.Text, this.clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, (double)NUMBER_THINGS.STR_TO_NUM(this.txt_band_pwr.Text)), this.clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, (double)NUMBER_THINGS.STR_TO_NUM(this.txt_bandset_freq.Text)), Conversions.ToString(Conversions.ToInteger(Operators.ConcatenateObject(this.cbo_band_equip.Text.Substring(0, this.cbo_band_equip.Text.IndexOf(":")), ""))), Conversions.ToString(this.clsLogLookups.LOOKUP_BAND_ID((double)NUMBER_THINGS.STR_TO_NUM(this.txt_bandset_freq.Text))), "", "", "");
                    ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, strSQlInsertBandSettings, ADO_BASE.DataBaseType.logger, false);
                    this.clsLogLookups.POPULATE_GRID_VIEW(this.grid_band, 1013, 200, strDesc, cls_mirenex.galterio_log[this.ilog_Num].user_resize);
                    // After the reload, the editor is filled from the grid's last row. Whether
                    // that row is the inserted record depends on the row order that query 1013
                    // returns. On an empty grid this passes -1, and FILL_GRID_BAND reports the
                    // error.
                    this.FILL_GRID_BAND(this.grid_band.RowCount - 1);
                }
            }
            catch (Exception ex)
            {
                this.clsERR.ERR_HND("log.cmd_bandsettings_addnew_Click(" + Conversions.ToString(ex) + ")");
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Receives a line from a telnet connection. It acts only after initialStart and only when
        /// TelType equals strDXCtext, the connection type this window follows. Each Invoke runs
        /// update_RTF on the form's thread and blocks the caller until it finishes.
        /// </summary>
        private void data_pull_DXC_TO_LOGGER(string sData, string TelType, Color clrStart)
        {
            try
            {
                if (this.initialStart & Operators.CompareString(this.strDXCtext, TelType, false) == 0 & this.initialStart)
                {
                    var stringProcess = new STRING_THINGS();
                    sData = stringProcess.CLEAN_CARRIAGE_DATA(sData);
                    // Every accepted line is appended to rtfDXC in clrStart after
                    // CLEAN_CARRIAGE_DATA has processed it.
                    this.Invoke(new FORM_THINGS.enableupdate_RTF(this.clsFORM_THINGS.update_RTF), this.rtfDXC, sData, USER_THINGS.GetUserWindow.boolFormsAutoScroll, clrStart, "", Color.Black, USER_THINGS.GetUserWindow.chkAntiFlicker, false);
                    // Talk lines are chosen by exclusion. A line must be longer than 8 characters
                    // and must not begin with 'DX DE', 'TO ALL', 'ALL DE', 'TO // ', ' // DE', 'TO
                    // SOLAR', 'WWV DE', 'WCY DE' or 'WX DE'. The 'DX DE' and 'WX DE' tests trim
                    // the line and pad it with five spaces so the 5-character Substring cannot
                    // fail. The other tests use the raw text, which the length check keeps at 9 or
                    // more characters.
                    if (sData.Length > 8 && Operators.CompareString((sData.Trim() + "     ").ToUpper().Substring(0, 5), "DX DE", false) != 0 && Operators.CompareString(sData.ToUpper().Substring(0, 6), "TO ALL", false) != 0 && Operators.CompareString(sData.ToUpper().Substring(0, 6), "ALL DE", false) != 0 && Operators.CompareString(sData.ToUpper().Substring(0, 6), "TO // ", false) != 0 && Operators.CompareString(sData.ToUpper().Substring(0, 6), " // DE", false) != 0 && Operators.CompareString(sData.ToUpper().Substring(0, 8), "TO SOLAR", false) != 0 && !(Operators.CompareString(sData.ToUpper().Substring(0, 6), "WWV DE", false) == 0 | Operators.CompareString(sData.ToUpper().Substring(0, 6), "WCY DE", false) == 0) && Operators.CompareString((sData.Trim() + "     ").ToUpper().Substring(0, 5), "WX DE", false) != 0)
                    {
                        // A line goes to rtfTalk when it holds this connection's username followed
                        // by ' DE ' and any ':'. It also goes there when it holds ' DE ' and ': '
                        // anywhere, so 'MYCALL DE OTHER: hi' passes either test. Other lines
                        // appear only in rtfDXC.
                        if (sData.ToUpper().IndexOf(this.clsTelnetTypeSettings.username.Trim().ToUpper() + " DE ") > -1 & sData.ToUpper().IndexOf(":") > -1)
                        {
                            this.Invoke(new FORM_THINGS.enableupdate_RTF(this.clsFORM_THINGS.update_RTF), this.rtfTalk, sData, USER_THINGS.GetUserWindow.boolFormsAutoScroll, clrStart, "", Color.Black, USER_THINGS.GetUserWindow.chkAntiFlicker, false);
                        }
                        else if (sData.ToUpper().IndexOf(" DE ") > -1 & sData.ToUpper().IndexOf(": ") > -1)
                        {
                            this.Invoke(new FORM_THINGS.enableupdate_RTF(this.clsFORM_THINGS.update_RTF), this.rtfTalk, sData, USER_THINGS.GetUserWindow.boolFormsAutoScroll, clrStart, "", Color.Black, USER_THINGS.GetUserWindow.chkAntiFlicker, false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.clsERR.ERR_HND("log.data_pull_DXC_TO_LOGGER(" + Conversions.ToString(ex) + ")");
            }
        }

        /// <summary>
        /// Shows 'Dupe qso!' or clears the label. The handle test makes each logger window respond
        /// only to results for its own LoggerHandle.
        /// </summary>
        private void data_pull_LOGGER_IS_DUPE(bool yn, IntPtr LoggerPointer)
        {
            try
            {
                if (this.initialStart & (LoggerPointer == this.LoggerHandle))
                {
                    if (yn)
                    {
                        this.Invoke(new FORM_THINGS.enableupdate_Label_text(this.clsFORM_THINGS.update_Label_text), this.lblDupe, "Dupe qso!");
                    }
                    else
                    {
                        this.Invoke(new FORM_THINGS.enableupdate_Label_text(this.clsFORM_THINGS.update_Label_text), this.lblDupe, "");
                    }
                }
            }
            catch (Exception ex)
            {
                this.clsERR.ERR_HND("log.data_pull_IS_DUPE(" + Conversions.ToString(ex) + ")");
            }
        }

        /// <summary>
        /// yn is shown on lblNewLoc exactly as received. It is highlighted dark red on yellow when
        /// it equals 'YES' in any case or exactly matches strAllTimeNewDxcc. Otherwise it is gray
        /// on white, the colours txtLoc_TextChanged uses for a cleared label.
        /// </summary>
        private void data_pull_LOGGER_IS_NEW_LOC(string yn, IntPtr LoggerPointer)
        {
            try
            {
                if (this.initialStart & (LoggerPointer == this.LoggerHandle))
                {
                    Color colForeCol = Color.Gray;
                    Color colBackcol = Color.White;
                    if (Operators.CompareString(yn.ToUpper(), "YES", false) == 0 | Operators.CompareString(yn, this.strAllTimeNewDxcc, false) == 0)
                    {
                        colForeCol = Color.DarkRed;
                        colBackcol = Color.Yellow;
                    }

                    this.Invoke(new FORM_THINGS.enableupdate_Label_text_colouring(this.clsFORM_THINGS.update_Label_text_colouring), this.lblNewLoc, yn, colForeCol, colBackcol);
                }
            }
            catch (Exception ex)
            {
                this.clsERR.ERR_HND("log.data_pull_IS_NEW_LOC(" + Conversions.ToString(ex) + ")");
            }
        }

        /// <summary>
        /// Reloads grid_qso through query 1091 with no sort suffix. It is public and takes no
        /// arguments so it can be the target of the enableupdate_gridqso delegate passed to Invoke.
        /// </summary>
        public void UPDATE_GRIDQSO()
        {
            try
            {
                this.clsLogLookups.POPULATE_GRID_VIEW(this.grid_qso, 1091, 50, "", cls_mirenex.galterio_log[this.ilog_Num].user_resize);
            }
            catch (Exception ex)
            {
                this.clsERR.ERR_HND("log.UPDATE_GRIDQSO(" + Conversions.ToString(ex) + ")");
            }
        }


        /// <summary>
        /// Refreshes grid_qso when the new-QSO notice carries this window's handle or a zero
        /// handle, which any started window accepts. cmdSaveEdit_Click raises the notice with its
        /// own handle, so the saving window refreshes itself.
        /// </summary>
        private void data_pull_LOGGER_NEW_QSO(IntPtr LoggerPointer)
        {
            try
            {
                if (this.initialStart)
                {
                    if (LoggerPointer == this.LoggerHandle)
                    {
                        this.Invoke(new enableupdate_gridqso(UPDATE_GRIDQSO));
                    }
                    else if (LoggerPointer == (IntPtr)0L)
                    {
                        this.Invoke(new enableupdate_gridqso(UPDATE_GRIDQSO));
                    }
                }
            }
            catch (Exception ex)
            {
                this.clsERR.ERR_HND("log.data_pull_NEW_QSO(" + Conversions.ToString(ex) + ")");
            }
        }

        /// <summary>
        /// Hands a locator found by lookup to update_txtbox_if_empty for txtLoc. Only a notice
        /// addressed to this window's handle is used.
        /// </summary>
        private void data_pull_LOGGER_LM_LOC_LOOKUP(string yn, IntPtr LoggerPointer)
        {
            try
            {
                if (this.initialStart & this.LoggerHandle == LoggerPointer)
                {
                    this.Invoke(new FORM_THINGS.enableupdate_txtbox_if_empty(this.clsFORM_THINGS.update_txtbox_if_empty), this.txtLoc, yn);
                }
            }
            catch (Exception ex)
            {
                this.clsERR.ERR_HND("log.data_pull_LOGGER_LM_LOC_LOOKUP(" + Conversions.ToString(ex) + ")");
            }
        }

        /// <summary>
        /// Enters edit mode only when grid_qso_CellEnter has stored a qso_id above 0. The quit,
        /// next-QSO and CQ buttons stay locked, and the save button stays visible, until
        /// cmdSaveEdit_Click gets a true result from SAVE_RECORD. A save that returns false leaves
        /// them as they are.
        /// </summary>
        private void mnuEditQso_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.intEditQsoRecord > 0)
                {
                    this.cmdQuit.Enabled = false;
                    this.cmdNextQso.Enabled = false;
                    this.cmdNextQso.Visible = false;
                    this.cmdCq.Enabled = false;
                    this.cmdSaveEdit.Visible = true;
                    this.EDIT_RECORD();
                }
            }
            catch (Exception ex)
            {
                this.clsERR.ERR_HND("log.mnuEditQso_Click(" + Conversions.ToString(ex) + ")");
            }
        }

        private void grid_qso_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Double-clicking a cell opens the QSO context menu at the mouse position in
                // screen coordinates. Any error is ignored.
                this.ctxQso.Show(Cursor.Position);
            }
            catch
            {
            }
        }

        /// <summary>
        /// intEditQsoRecord is zeroed first. A header cell (row -1), entry before initialStart, or
        /// a qso_id that fails to convert all leave no edit target.
        /// </summary>
        private void grid_qso_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                this.intEditQsoRecord = 0;
                if (e.RowIndex > -1)
                {
                    DataGridViewRow grid_row = this.grid_qso.Rows[e.RowIndex];
                    if (this.initialStart)
                    {
                        try
                        {
                            this.intEditQsoRecord = Conversions.ToInteger(grid_row.Cells["qso_id"].Value);
                        }
                        catch
                        {
                            this.intEditQsoRecord = 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.clsERR.ERR_HND("log.grid_qso_CellClick(" + Conversions.ToString(ex) + ")");
            }
        }

        /// <summary>
        /// Loads QSO intEditQsoRecord into the entry controls through query 1016. The form is
        /// cleared with CLEAN_RECORD(false) only once a row has been read. blnEditMode is set again
        /// after that clearing, so it is true while the fields are loaded.
        /// </summary>
        private void EDIT_RECORD()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                DataTableReader qso_Reader = null;
                this.txtCallsign.Focus();
                this.blnEditMode = true;
                qso_Reader = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, 1016, ADO_BASE.DataBaseType.logger, Conversions.ToString(this.intEditQsoRecord));
                // Only the first row is used. If none comes back, the controls keep their contents
                // and the reader is simply closed.
                if (qso_Reader.HasRows && qso_Reader.Read())
                {
                    this.CLEAN_RECORD(false);
                    this.blnEditMode = true;
                    this.lblRecordNumber.Text = Conversions.ToString(qso_Reader["qso_id"]);
                    this.intEditQsoRecord = Conversions.ToInteger(qso_Reader["qso_id"]);
                    this.chkDxCluster.Checked = false;
                    this.txtCallsign.Text = Conversions.ToString(qso_Reader["callsign"]);
                    this.txtName.Text = Conversions.ToString(qso_Reader["op_name"]);
                    this.txtLoc.Text = Conversions.ToString(qso_Reader["locator"]);
                    // The text from CREATE_SQL_FRIENDLY_DATE is split by position. Its first ten
                    // characters become the date box, and the trimmed remainder becomes the time
                    // box, so the helper must put a ten-character date first.
                    this.txtDateStart.Text = this.clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(Conversions.ToDate(qso_Reader["start_date"]), "-", " ", ":", true).Substring(0, 10).Trim();
                    this.txtDateFinish.Text = this.clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(Conversions.ToDate(qso_Reader["finish_date"]), "-", " ", ":", true).Substring(0, 10).Trim();
                    this.txtStartTime.Text = this.clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(Conversions.ToDate(qso_Reader["start_date"]), "-", " ", ":", true).Substring(10).Trim();
                    this.txtFinishTime.Text = this.clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(Conversions.ToDate(qso_Reader["finish_date"]), "-", " ", ":", true).Substring(10).Trim();
                    // Only the start date and start time are forced to black. The finish fields
                    // keep their current colour.
                    this.txtDateStart.ForeColor = Color.Black;
                    this.txtStartTime.ForeColor = Color.Black;
                    this.txtRstOut.Text = Conversions.ToString(qso_Reader["rst_out"]);
                    this.txtNrOut.Text = Conversions.ToString(qso_Reader["nr_out"]);
                    this.txtRstIn.Text = Conversions.ToString(qso_Reader["rst_in"]);
                    this.txtNrIn.Text = Conversions.ToString(qso_Reader["nr_in"]);
                    this.txtctestextra.Text = Conversions.ToString(qso_Reader["contest_extra"]);
                    // The IOTA list is refilled in iota_id order before the stored value is
                    // applied.
                    this.clsLogLookups.POPULATE_IOTA(this.cboIota, " ORDER BY iota_id");
                    this.cboIota.Text = Conversions.ToString(qso_Reader["iota_id"]);
                    this.txtCounty.Text = Conversions.ToString(qso_Reader["county_id"]);
                    this.clsLogLookups.POPULATE_STATE(this.cboState, " ORDER BY state_ref");
                    // The "id:" prefix keeps id 1 from matching an entry "12:...". If no entry
                    // starts with it, FindString returns -1 and the state is left unset.
                    int intStateIndex = this.cboState.FindString(Conversions.ToString(qso_Reader["state_id"]) + ":");
                    if (intStateIndex > -1)
                    {
                        this.cboState.Text = this.cboState.Items[intStateIndex].ToString();
                    }
                    this.txtFreq.Text = Conversions.ToString(qso_Reader["freq"]);
                    // The property, mode, equipment and home callsign combos are filled by the
                    // lookup helpers from the stored ids, not set by text.
                    this.clsLogLookups.POPULATE_PROP_ID(this.cboProp, Conversions.ToInteger(qso_Reader["prop_id"]));
                    this.clsLogLookups.POPULATE_MODE(this.cboMode1, Conversions.ToString(qso_Reader["mode_id"]));
                    this.txt_xband.Text = Conversions.ToString(qso_Reader["xband"]);
                    this.clsLogLookups.POPULATE_EQUIP(this.cboEquip, Conversions.ToInteger(qso_Reader["equipment_id"]));
                    this.txtPwr.Text = Conversions.ToString(qso_Reader["pwr"]);
                    this.txtRemarks.Text = Conversions.ToString(qso_Reader["remarks"]);
                    // Flags stored as integers become booleans by negation: 1 gives -1 and -1
                    // gives 1, both true, while 0 stays false.
                    this.chkQslRequested.Checked = Conversions.ToBoolean(-Conversions.ToInteger(qso_Reader["qsl_req"]));
                    this.chk_qsl_in.Checked = Conversions.ToBoolean(-Conversions.ToInteger(qso_Reader["qsl_rx"]));
                    this.chk_qsl_out.Checked = Conversions.ToBoolean(-Conversions.ToInteger(qso_Reader["qsl_tx"]));
                    // A contest id missing from the list is added first so the combo can show it.
                    // Every award type and award id below uses the same add-if-missing step.
                    if (!this.ddl_Contest.Items.Contains(Conversions.ToString(qso_Reader["contest_id"])))
                    {
                        this.ddl_Contest.Items.Add(Conversions.ToString(qso_Reader["contest_id"]));
                    }

                    this.ddl_Contest.Text = Conversions.ToString(qso_Reader["contest_id"]);
                    this.txtQsoCq.Text = Conversions.ToString(qso_Reader["dxcc_cq"]);
                    this.txtQsoItu.Text = Conversions.ToString(qso_Reader["dxcc_itu"]);
                    this.clsLogLookups.POPULATE_HOMECALL(this.cboMyCall, Conversions.ToInteger(qso_Reader["HomeCall_ID"]));
                    this.txtManager.Text = Conversions.ToString(qso_Reader["DxManager"]);
                    this.txtWab.Text = Conversions.ToString(qso_Reader["WAB"]);
                    this.cboMode2.Text = Conversions.ToString(qso_Reader["mode_2"]);
                    this.chkQsoOK.Checked = Conversions.ToBoolean(-Conversions.ToInteger(qso_Reader["qso_ok"]));
                    this.chkDontQsl.Checked = Conversions.ToBoolean(-Conversions.ToInteger(qso_Reader["no_qsl"]));
                    // The DXCC id is kept in myEditQsiDXCC and applied after the reader closes.
                    this.myEditQsiDXCC = Conversions.ToInteger(qso_Reader["dxcc_id"]);
                    // The award fields have their own try. A failure there is logged as
                    // EDIT_RECORD-AWD, the earlier fields stay loaded, and the reader close and
                    // DXCC step still run.
                    try
                    {
                        if (this.cboAwardType1.Items.IndexOf(Conversions.ToString(qso_Reader["award_type1"])) > -1)
                        {
                            this.cboAwardType1.Text = Conversions.ToString(qso_Reader["award_type1"]);
                        }
                        else
                        {
                            this.cboAwardType1.Items.Add(Conversions.ToString(qso_Reader["award_type1"]));
                            this.cboAwardType1.Text = Conversions.ToString(qso_Reader["award_type1"]);
                        }

                        if (this.cboAwardId1.Items.IndexOf(Conversions.ToString(qso_Reader["award_id1"])) > -1)
                        {
                            this.cboAwardId1.Text = Conversions.ToString(qso_Reader["award_id1"]);
                        }
                        else
                        {
                            this.cboAwardId1.Items.Add(Conversions.ToString(qso_Reader["award_id1"]));
                            this.cboAwardId1.Text = Conversions.ToString(qso_Reader["award_id1"]);
                        }

                        if (this.cboAwardType2.Items.IndexOf(Conversions.ToString(qso_Reader["award_type2"])) > -1)
                        {
                            this.cboAwardType2.Text = Conversions.ToString(qso_Reader["award_type2"]);
                        }
                        else
                        {
                            this.cboAwardType2.Items.Add(Conversions.ToString(qso_Reader["award_type2"]));
                            this.cboAwardType2.Text = Conversions.ToString(qso_Reader["award_type2"]);
                        }

                        if (this.cboAwardId2.Items.IndexOf(Conversions.ToString(qso_Reader["award_id2"])) > -1)
                        {
                            this.cboAwardId2.Text = Conversions.ToString(qso_Reader["award_id2"]);
                        }
                        else
                        {
                            this.cboAwardId2.Items.Add(Conversions.ToString(qso_Reader["award_id2"]));
                            this.cboAwardId2.Text = Conversions.ToString(qso_Reader["award_id2"]);
                        }

                        if (this.cboAwardType3.Items.IndexOf(Conversions.ToString(qso_Reader["award_type3"])) > -1)
                        {
                            this.cboAwardType3.Text = Conversions.ToString(qso_Reader["award_type3"]);
                        }
                        else
                        {
                            this.cboAwardType3.Items.Add(Conversions.ToString(qso_Reader["award_type3"]));
                            this.cboAwardType3.Text = Conversions.ToString(qso_Reader["award_type3"]);
                        }

                        if (this.cboAwardId3.Items.IndexOf(Conversions.ToString(qso_Reader["award_id3"])) > -1)
                        {
                            this.cboAwardId3.Text = Conversions.ToString(qso_Reader["award_id3"]);
                        }
                        else
                        {
                            this.cboAwardId3.Items.Add(Conversions.ToString(qso_Reader["award_id3"]));
                            this.cboAwardId3.Text = Conversions.ToString(qso_Reader["award_id3"]);
                        }

                        if (this.cboAwardType4.Items.IndexOf(Conversions.ToString(qso_Reader["award_type4"])) > -1)
                        {
                            this.cboAwardType4.Text = Conversions.ToString(qso_Reader["award_type4"]);
                        }
                        else
                        {
                            this.cboAwardType4.Items.Add(Conversions.ToString(qso_Reader["award_type4"]));
                            this.cboAwardType4.Text = Conversions.ToString(qso_Reader["award_type4"]);
                        }

                        if (this.cboAwardId4.Items.IndexOf(Conversions.ToString(qso_Reader["award_id4"])) > -1)
                        {
                            this.cboAwardId4.Text = Conversions.ToString(qso_Reader["award_id4"]);
                        }
                        else
                        {
                            this.cboAwardId4.Items.Add(Conversions.ToString(qso_Reader["award_id4"]));
                            this.cboAwardId4.Text = Conversions.ToString(qso_Reader["award_id4"]);
                        }

                        if (this.cboAwardType5.Items.IndexOf(Conversions.ToString(qso_Reader["award_type5"])) > -1)
                        {
                            this.cboAwardType5.Text = Conversions.ToString(qso_Reader["award_type5"]);
                        }
                        else
                        {
                            this.cboAwardType5.Items.Add(Conversions.ToString(qso_Reader["award_type5"]));
                            this.cboAwardType5.Text = Conversions.ToString(qso_Reader["award_type5"]);
                        }

                        if (this.cboAwardId5.Items.IndexOf(Conversions.ToString(qso_Reader["award_id5"])) > -1)
                        {
                            this.cboAwardId5.Text = Conversions.ToString(qso_Reader["award_id5"]);
                        }
                        else
                        {
                            this.cboAwardId5.Items.Add(Conversions.ToString(qso_Reader["award_id5"]));
                            this.cboAwardId5.Text = Conversions.ToString(qso_Reader["award_id5"]);
                        }
                    }
                    catch (Exception exAward)
                    {
                        this.clsERR.ERR_HND("log.EDIT_RECORD-AWD(" + Conversions.ToString(exAward) + ")");
                    }
                }

                qso_Reader.Close();
                qso_Reader.Dispose();
                qso_Reader = null;
                // This runs whether or not a row was read, so when no row came back it uses
                // whatever myEditQsiDXCC already held. POPULATE_DXCC fills cboDXCC and
                // lblDxccInfo, and then boolDXCC_CHANGER is set.
                if (this.myEditQsiDXCC > 0)
                {
                    this.clsLogLookups.POPULATE_DXCC(this.cboDXCC, this.lblDxccInfo, this.myEditQsiDXCC);
                    this.boolDXCC_CHANGER = true;
                }
            }
            catch (Exception ex)
            {
                this.clsERR.ERR_HND("log.EDIT_RECORD(" + Conversions.ToString(ex) + ")");
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void cmdSaveEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // The record id comes from lblRecordNumber, which EDIT_RECORD filled. Non-numeric
                // text throws in ToInteger and is only reported.
                int dblNum = Conversions.ToInteger(this.lblRecordNumber.Text);
                if (this.SAVE_RECORD(dblNum))
                {
                    this.cmdQuit.Enabled = true;
                    this.cmdNextQso.Enabled = true;
                    this.cmdNextQso.Visible = true;
                    this.cmdCq.Enabled = true;
                    this.txtCallsign.Focus();
                    this.cmdSaveEdit.Visible = false;
                    // Setting a space and then an empty string gives two real text changes, so
                    // TextChanged fires even when the box was already empty.
                    this.txtCallsign.Text = " ";
                    this.txtCallsign.Text = "";
                    // The notice carries this window's handle, which data_pull_LOGGER_NEW_QSO
                    // matches in order to reload grid_qso.
                    publish_data.Raise_LOGGER_NEW_QSO(this.LoggerHandle);
                }
            }
            catch (Exception ex)
            {
                this.clsERR.ERR_HND("log.cmdSaveEdit_Click(" + Conversions.ToString(ex) + ")");
            }
        }

        /// <summary>
        /// Maps the search type text to a search. Most choices pass a query number to PULL_SEARCH,
        /// while DXCC and Locator use their own methods. Matching is exact and case-sensitive, and
        /// empty text, 'Normal' and any unlisted text all fall back to query 15.
        /// </summary>
        private void cmd_log_search_Click(object sender, EventArgs e)
        {
            try
            {
                if (Operators.CompareString(this.Search_type.Text, "", false) == 0)
                {
                    this.PULL_SEARCH(15);
                }
                else if (Operators.CompareString(this.Search_type.Text, "Normal", false) == 0)
                {
                    this.PULL_SEARCH(15);
                }
                else if (Operators.CompareString(this.Search_type.Text, "DXCC", false) == 0)
                {
                    this.LOG_DXCC_SEARCH();
                }
                else if (Operators.CompareString(this.Search_type.Text, "DXCC by mode", false) == 0)
                {
                    this.PULL_SEARCH(1097);
                }
                else if (Operators.CompareString(this.Search_type.Text, "Locator", false) == 0)
                {
                    this.LOG_LOC_SEARCH();
                }
                else if (Operators.CompareString(this.Search_type.Text, "IOTA", false) == 0)
                {
                    this.PULL_SEARCH(1081);
                }
                else if (Operators.CompareString(this.Search_type.Text, "State", false) == 0)
                {
                    this.PULL_SEARCH(1082);
                }
                else if (Operators.CompareString(this.Search_type.Text, "County", false) == 0)
                {
                    this.PULL_SEARCH(1083);
                }
                else if (Operators.CompareString(this.Search_type.Text, "WAB", false) == 0)
                {
                    this.PULL_SEARCH(1089);
                }
                else if (Operators.CompareString(this.Search_type.Text, "Qso to map", false) == 0)
                {
                    this.PULL_SEARCH(36);
                }
                else if (Operators.CompareString(this.Search_type.Text, "Sqr to map", false) == 0)
                {
                    this.PULL_SEARCH(35);
                }
                else if (Operators.CompareString(this.Search_type.Text, "Outstanding QSLs", false) == 0)
                {
                    this.PULL_SEARCH(1099);
                }
                else if (Operators.CompareString(this.Search_type.Text, "CQ Zone", false) == 0)
                {
                    this.PULL_SEARCH(1100);
                }
                else if (Operators.CompareString(this.Search_type.Text, "ITU Zone", false) == 0)
                {
                    this.PULL_SEARCH(1101);
                }
                else if (Operators.CompareString(this.Search_type.Text, "MMM Contrib", false) == 0)
                {
                    this.PULL_SEARCH(1104);
                }
                else
                {
                    this.PULL_SEARCH(15);
                }
            }
            catch (Exception ex)
            {
                this.clsERR.ERR_HND("log.cmd_log_search_Click(" + Conversions.ToString(ex) + ")");
            }
        }
    }
}
