/*
 * Turns the search-panel controls of this form into SQL filter text and passes it, with a numeric
 * query selector, to clsLogLookups.POPULATE_GRID_VIEW, which fills grid_log_search and returns the
 * record count shown in lbl_log_RecCount. LOG_LOC_SEARCH, LOG_DXCC_SEARCH and PULL_SEARCH all read
 * the operator id from the text before the first colon of Search_operator. PULL_SEARCH can also
 * send its results to the map, by writing them to a text file and raising an event. The grid click
 * handler stores the chosen row's qso_id in intEditQsoRecord, and the searches reset that value to
 * zero. The other handlers fill a RichTextBox context menu from the selected text, copy a parsed
 * spot into the entry fields, ask the rig for its frequency, and set mode and propagation from the
 * signal-report boxes while lblRecordNumber holds no number.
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
        /// Doubles each single quote so the value can sit inside a single-quoted SQL literal, e.g.
        /// O'Neil becomes O''Neil. Other characters pass through unchanged, including the LIKE
        /// wildcards % and _, so text typed into a LIKE field still works as a pattern.
        /// </summary>
        private static string SQL_QUOTE_FIX(string value)
        {
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Builds a WHERE clause on alias l by appending "condition AND " fragments, one for each
        /// control that holds a usable value. The propagation step always appends a term, so after
        /// trimming the text always ends in AND, and it is passed on that way. PULL_SEARCH is
        /// different: it strips that trailing AND.
        /// </summary>
        private void LOG_LOC_SEARCH()
        {
            try
            {
                // The finally block restores the default cursor even when parsing or the query
                // throws.
                this.Cursor = Cursors.WaitCursor;

                // Parses the integer before the first colon, e.g. "3:XYZ" gives 3. If there is no
                // colon, IndexOf returns -1 and Substring throws. The catch block then logs the
                // error and no search runs.
                Int32 intOp = Convert.ToInt32(Search_operator.Text.Substring(0, Search_operator.Text.IndexOf(":")));
                string tWhere = "";
                // Attaches ctxQso the first time a search runs, so that rows in the result grid
                // offer that menu.
                if (grid_log_search.ContextMenuStrip == null)
                {
                    grid_log_search.ContextMenuStrip = ctxQso;
                }
                // Clears the selected record, so a record picked from an earlier result is not
                // kept once the grid is refilled.
                intEditQsoRecord = 0;

                // The callsign is matched with LIKE, so wildcards the user types still apply. Each
                // later fragment is joined with AND, so the clause begins either with this test or
                // with a bare WHERE.
                if (search_call.Text.Trim().Length > 0)
                {
                    tWhere = " WHERE l.callsign like '" + SQL_QUOTE_FIX(search_call.Text.Trim()) + "' AND ";
                }
                else
                {
                    tWhere = " WHERE  ";
                }

                // The frequency range is added only when both bounds parse as numbers. The single
                // & evaluates both checks. DBL_FIX receives the database type, which it uses to
                // format each bound.
                if (NUMBER_THINGS.IS_NUMBER(search_min_freq.Text) & NUMBER_THINGS.IS_NUMBER(search_max_freq.Text))
                {
                    tWhere += ("  (l.freq between " + clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, Convert.ToDouble(search_min_freq.Text)) + " AND " + clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, Convert.ToDouble(search_max_freq.Text)) + ") AND ");
                }

                // The date range follows the same rule: both boxes must hold dates. Each date is
                // formatted with "-", " " and ":" separators for the current database type.
                if (STRING_THINGS.IS_DATE(txt_log_start.Text.Trim()) & STRING_THINGS.IS_DATE(txt_log_finish.Text.Trim()))
                {
                    tWhere += ("  (l.start_date between " + clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE_ENCAPS(Convert.ToDateTime(txt_log_start.Text.Trim()), ADO_BASE.GetCon.strDatabaseType, "-", " ", ":") + " AND " + clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE_ENCAPS(Convert.ToDateTime(txt_log_finish.Text.Trim()), ADO_BASE.GetCon.strDatabaseType, "-", " ", ":") + ") AND ");
                }

                if (search_loc.Text.Trim().Length > 0)
                {
                    tWhere += ("  l.locator like '" + SQL_QUOTE_FIX(search_loc.Text.Trim()) + "' AND ");
                }

                // "NON" means no propagation was chosen. In that case, rows whose prop_id equals
                // the id LOOKUP_PROP_LM returns for "SAT" are excluded, so those rows appear only
                // when SAT is picked explicitly.
                if (search_prop.Text.Trim() != "NON")
                {
                    tWhere += ("  l.prop_id =" + (clsLogLookups.LOOKUP_PROP_LM(search_prop.Text)).ToString() + " AND ");
                }
                else
                {
                    tWhere += ("  l.prop_id <>" + (clsLogLookups.LOOKUP_PROP_LM("SAT")).ToString() + " AND ");
                }

                // The mode box uses "NON" as its no-filter entry, while the IOTA box uses "NONE".
                // Each sentinel must match the text of its own combo box exactly.
                if (search_mode.Text.Trim() != "NON")
                {
                    tWhere += ("  l.mode_id like '" + SQL_QUOTE_FIX(search_mode.Text.Trim()) + "' AND ");
                }

                if (search_iota.Text.Trim() != "NONE")
                {
                    tWhere += ("  l.iota_id like '" + SQL_QUOTE_FIX(search_iota.Text.Trim()) + "' AND ");
                }

                // An empty or whitespace county adds no county filter.
                if (!string.IsNullOrEmpty(search_county.Text.Trim()))
                {
                    tWhere += ("  l.county_id like '" + SQL_QUOTE_FIX(search_county.Text.Trim()) + "' AND ");
                }

                // Three-state check box. Checked requires xband>0, Unchecked requires xband=0, and
                // Indeterminate adds nothing, so both kinds of row are returned.
                if (chkSearchIncXband.CheckState == CheckState.Checked)
                {
                    tWhere += (" l.xband>0 AND ");
                }
                else
                {
                    if (chkSearchIncXband.CheckState == CheckState.Unchecked)
                    {
                        tWhere += (" l.xband=0 AND ");
                    }
                }

                    // "1:NONE" means no state filter. Otherwise the number before the colon
                    // becomes the id, e.g. "12:ABC" gives state_id =12.
                    if (search_state.Text.Trim() != "1:NONE")
                {
                    tWhere += (" l.state_id =" + Convert.ToInt32(search_state.Text.Trim().Substring(0, search_state.Text.Trim().IndexOf(":")).Trim()).ToString() + " AND ");
                }

                // The CQ and ITU zone filters are added only when their boxes hold numbers. Each
                // value goes through Convert.ToInt32 before it enters the text.
                if (NUMBER_THINGS.IS_NUMBER(search_cq.Text))
                {
                    tWhere += (" l.dxcc_Cq =" + Convert.ToInt32(search_cq.Text).ToString() + " AND ");
                }

                if (NUMBER_THINGS.IS_NUMBER(search_itu.Text))
                {
                    tWhere += (" l.dxcc_Itu =" + Convert.ToInt32(search_itu.Text).ToString() + " AND ");
                }

                // Matches when any of the five award columns equals the chosen award. coalesce
                // maps a null column to '?', so a null compares as plain unequal text.
                if (Search_Award.Text != "NONE")
                {
                    string award = SQL_QUOTE_FIX(Search_Award.Text);
                    tWhere += (" (coalesce(award_type1,'?')='" + award + "' OR coalesce(award_type2,'?')='" + award + "' OR coalesce(award_type3,'?')='" + award + "' OR coalesce(award_type4,'?')='" + award + "' OR coalesce(award_type5,'?')='" + award + "')  AND ");
                }
                // An operator id of 0 or less leaves the filter out, so contacts from every
                // operator are returned.
                if (intOp > 0)
                {
                    tWhere += " l.HomeCall_ID= " + intOp.ToString() + " AND ";
                }
                // Trims, then pads one space on each side, so the clause can be joined to
                // surrounding query text without running words together.
                tWhere = tWhere.Trim();
                tWhere = " " + tWhere + " ";

                // Query selector 1023 and the value 1000 are passed unchanged, together with the
                // per-logger user_resize setting. The returned count is shown as text in the
                // record label.
                lbl_log_RecCount.Text = clsLogLookups.POPULATE_GRID_VIEW(grid_log_search, 1023, 1000, tWhere, cls_mirenex.galterio_log[ilog_Num].user_resize).ToString();
            }
            catch (Exception ex)
            {
                // Errors are logged with the method name and full exception text and are not
                // rethrown, so a failed search leaves the grid as it was.
                clsERR.ERR_HND("log.LOG_LOC_SEARCH(" + ex.ToString() + ")");
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Runs one of two parameterised queries instead of building WHERE text: selector 1022
        /// takes a frequency range and dates, and selector 1021 takes only dates. When
        /// strDatabaseType is "a", no query runs, but the cursor change and the intEditQsoRecord
        /// reset still happen.
        /// </summary>
        private void LOG_DXCC_SEARCH()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                if (grid_log_search.ContextMenuStrip == null)
                {
                    grid_log_search.ContextMenuStrip = ctxQso;
                }
                intEditQsoRecord = 0;
                // Parses the operator id as in LOG_LOC_SEARCH. Here it is passed as its own
                // argument instead of being written into SQL text.
                int intOp = Convert.ToInt32(Search_operator.Text.Substring(0, Search_operator.Text.IndexOf(":")));
                if ((ADO_BASE.GetCon.strDatabaseType != "a"))
                {
                    // Checks four cases in order: both filters, dates only, frequency only,
                    // neither. Unlike the other searches, the date text is not trimmed before
                    // IS_DATE and Convert.ToDateTime.
                    if (NUMBER_THINGS.IS_NUMBER(search_min_freq.Text) & NUMBER_THINGS.IS_NUMBER(search_max_freq.Text) & STRING_THINGS.IS_DATE(txt_log_start.Text) & STRING_THINGS.IS_DATE(txt_log_finish.Text))
                    {
                        // Dates are formatted with CREATE_SQL_FRIENDLY_DATE (flag true), not the
                        // ENCAPS form used in LOG_LOC_SEARCH, because the query receives them as
                        // separate arguments.
                        lbl_log_RecCount.Text = clsLogLookups.POPULATE_GRID_VIEW(grid_log_search, 1022, clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, Convert.ToDouble(search_min_freq.Text)), clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, Convert.ToDouble(search_max_freq.Text)), clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(Convert.ToDateTime(txt_log_start.Text), "-", " ", ":", true), clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(Convert.ToDateTime(txt_log_finish.Text), "-", " ", ":", true), cls_mirenex.galterio_log[ilog_Num].user_resize, intOp).ToString();
                    }
                    else if (STRING_THINGS.IS_DATE(txt_log_start.Text) & STRING_THINGS.IS_DATE(txt_log_finish.Text))
                    {
                        lbl_log_RecCount.Text = clsLogLookups.POPULATE_GRID_VIEW(grid_log_search, 1021, clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(Convert.ToDateTime(txt_log_start.Text), "-", " ", ":", true), clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(Convert.ToDateTime(txt_log_finish.Text), "-", " ", ":", true), cls_mirenex.galterio_log[ilog_Num].user_resize, intOp).ToString();
                    }
                    else if (NUMBER_THINGS.IS_NUMBER(search_min_freq.Text) & NUMBER_THINGS.IS_NUMBER(search_max_freq.Text))
                    {
                        // When only a frequency is given, the fixed range 1850-01-01 to 2999-01-01
                        // stands in for the dates. For example, min 14000 and max 14350 with empty
                        // dates still run selector 1022 over that wide span.
                        lbl_log_RecCount.Text = clsLogLookups.POPULATE_GRID_VIEW(grid_log_search, 1022, clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, Convert.ToDouble(search_min_freq.Text)), clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, Convert.ToDouble(search_max_freq.Text)), "1850-01-01 00:00:00", "2999-01-01 00:00:00", cls_mirenex.galterio_log[ilog_Num].user_resize, intOp).ToString();
                    }
                    else
                    {
                        // With no usable filters, selector 1021 runs over the same fixed date
                        // span, limited only by operator.
                        lbl_log_RecCount.Text = clsLogLookups.POPULATE_GRID_VIEW(grid_log_search, 1021, "1850-01-01 00:00:00", "2999-01-01 00:00:00", cls_mirenex.galterio_log[ilog_Num].user_resize, intOp).ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("log.LOG_DXCC_SEARCH(" + ex.ToString() + ")");
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// A shared search for many selectors. It builds a WHERE clause on unaliased columns,
        /// removes the trailing AND or the empty WHERE, and then, depending on sql_number, fills
        /// the grid, runs a date-only query, builds a separate clause for 1104, or exports the
        /// results to the map for 35 and 36. Selectors that match none of these branches build the
        /// clause but show nothing.
        /// </summary>
        private void PULL_SEARCH(int sql_number)
        {
            try
            {
                string t_where = "";
                int intOp = 0;
                bool default_sort = false;
                if (grid_log_search.ContextMenuStrip == null)
                {
                    grid_log_search.ContextMenuStrip = ctxQso;
                }

                // A grid without columns has not been filled yet. Only then are saved column
                // widths loaded after the fill, so widths the user changed during the session are
                // kept on later searches.
                if (grid_log_search.ColumnCount == 0)
                {
                    default_sort = true;
                }
                intOp = Convert.ToInt32(Search_operator.Text.Substring(0, Search_operator.Text.IndexOf(":")));
                if (search_call.Text.Trim().Length > 0)
                {
                    t_where = " WHERE callsign like '" + SQL_QUOTE_FIX(search_call.Text.Trim()) + "' AND ";
                }
                else
                {
                    t_where = " WHERE  ";
                }

                if (NUMBER_THINGS.IS_NUMBER(search_min_freq.Text) & NUMBER_THINGS.IS_NUMBER(search_max_freq.Text))
                {
                    t_where += (" (freq between " + clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, Convert.ToDouble(search_min_freq.Text)) + " AND " + clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, Convert.ToDouble(search_max_freq.Text)) + ") AND ");
                }

                if (STRING_THINGS.IS_DATE(txt_log_start.Text.Trim()) & STRING_THINGS.IS_DATE(txt_log_finish.Text.Trim()))
                {
                    t_where += (" (start_date between " + clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE_ENCAPS(Convert.ToDateTime(txt_log_start.Text.Trim()), ADO_BASE.GetCon.strDatabaseType, "-", " ", ":") + " AND " + clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE_ENCAPS(Convert.ToDateTime(txt_log_finish.Text.Trim()), ADO_BASE.GetCon.strDatabaseType, "-", " ", ":") + ") AND ");
                }

                if (search_loc.Text.Trim().Length > 0)
                {
                    // The text "NULL" is removed before matching, e.g. "IO91NULL" becomes "IO91".
                    // The length check above uses the text before removal, so an entry of only
                    // "NULL" produces locator like ''.
                    t_where += (" locator like '" + SQL_QUOTE_FIX(search_loc.Text.Replace("NULL", "").Trim()) + "' AND ");
                }

                // Unlike LOG_LOC_SEARCH, "NON" adds no propagation term here.
                if (search_prop.Text.Trim() != "NON")
                {
                    t_where += (" prop_id=" + (clsLogLookups.LOOKUP_PROP_LM(search_prop.Text)).ToString() + " AND ");
                }

                if (search_mode.Text.Trim() != "NON")
                {
                    t_where += (" mode_id like '" + SQL_QUOTE_FIX(search_mode.Text.Trim()) + "' AND ");
                }

                if (search_iota.Text.Trim() != "NONE")
                {
                    t_where += (" iota_id like '" + SQL_QUOTE_FIX(search_iota.Text.Trim()) + "' AND ");
                }
                // Here the operator test comes before the county test. The terms are ANDed, so
                // their order does not change the result.
                if (intOp > 0)
                {
                    t_where += " HomeCall_ID = " + intOp.ToString() + " AND ";
                }
                if (!string.IsNullOrEmpty(search_county.Text.Trim()))
                {
                    t_where += (" county_id like '" + SQL_QUOTE_FIX(search_county.Text.Trim()) + "' AND ");
                }
                else
                {
                    // For selector 1083, an empty county box excludes rows whose county is 'NONE'.
                    // The inner empty test repeats what the else branch already implies.
                    if (sql_number == 1083 & string.IsNullOrEmpty(search_county.Text.Trim()))
                    {
                        t_where += " county_id <> 'NONE' AND ";
                    }
                }

                if (search_state.Text.Trim() != "1:NONE")
                {
                    t_where += (" state_id=" + Convert.ToInt32(search_state.Text.Trim().Substring(0, search_state.Text.Trim().IndexOf(":")).Trim()).ToString() + " AND ");
                }
                else
                {
                    // For selector 1082, with no state chosen, rows with state_id 1 are excluded.
                    // That is the id carried by the "1:NONE" entry.
                    if (sql_number == 1082 & search_state.Text.Trim() == "1:NONE")
                    {
                        t_where += (" state_id <> 1 AND ");
                    }
                }

                if (NUMBER_THINGS.IS_NUMBER(search_cq.Text))
                {
                    t_where += (" dxcc_Cq =" + Convert.ToInt32(search_cq.Text).ToString() + " AND ");
                }

                if (NUMBER_THINGS.IS_NUMBER(search_itu.Text))
                {
                    t_where += (" dxcc_Itu =" + Convert.ToInt32(search_itu.Text).ToString() + " AND ");
                }

                if (Search_Award.Text != "NONE")
                {
                    string award = SQL_QUOTE_FIX(Search_Award.Text);
                    t_where += (" (coalesce(award_type1,'?')='" + award + "' OR coalesce(award_type2,'?')='" + award + "' OR coalesce(award_type3,'?')='" + award + "' OR coalesce(award_type4,'?')='" + award + "' OR coalesce(award_type5,'?')='" + award + "')  AND ");
                }

                // A contest filter is added only when STR_TO_NUM gives more than 1. The trimmed
                // text is then parsed again with Convert.ToInt32.
                if (NUMBER_THINGS.STR_TO_NUM(search_contest.Text) > 1)
                {
                    t_where += (" contest_id=" + Convert.ToInt32(search_contest.Text.Trim()).ToString() + " AND ");
                }

                // "1: Q" is the no-filter entry for DXCC. Any other entry contributes its number
                // before the colon, e.g. "230: ABC" gives dxcc_id=230.
                if (search_DXCC.Text.Trim() != "1: Q")
                {
                    t_where += (" dxcc_id=" + Convert.ToInt32(search_DXCC.Text.Trim().Substring(0, search_DXCC.Text.Trim().IndexOf(":")).Trim()).ToString() + " AND ");
                }
                // The QRB box sets a minimum distance (qrb>=), not an exact match.
                if (NUMBER_THINGS.IS_NUMBER(search_qrb.Text))
                {
                    t_where += (" qrb>=" + clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, Convert.ToDouble(search_qrb.Text)) + " AND ");
                }

                if (!string.IsNullOrEmpty(search_dxmanager.Text.Trim()))
                {
                    t_where += (" dxmanager like '" + SQL_QUOTE_FIX(search_dxmanager.Text.Trim()) + "' AND ");
                }

                // Three-state check box: Checked gives qso_ok<>0, Unchecked gives qso_ok=0,
                // Indeterminate adds nothing.
                if (search_ok.CheckState == CheckState.Checked)
                {
                    t_where += (" qso_ok<>0 AND ");
                }
                else
                {
                    if (search_ok.CheckState == CheckState.Unchecked)
                    {
                        t_where += (" qso_ok=0 AND ");
                    }
                }

                if (chkSearchIncXband.CheckState == CheckState.Checked)
                {
                    t_where += (" xband>0 AND ");
                }
                else
                {
                    if (chkSearchIncXband.CheckState == CheckState.Unchecked)
                    {
                        t_where += (" xband=0 AND ");
                    }
                }

                // For selector 35, rows with prop_id 11 are excluded unless "SAT" is the chosen
                // propagation. This uses a fixed id, whereas LOG_LOC_SEARCH looks the id up
                // through LOOKUP_PROP_LM.
                if (sql_number == 35 & search_prop.Text.Trim() != "SAT")
                {
                    t_where += " prop_id<>11 AND ";
                }

                // Selector 1089 limits dxcc_ref to the listed values and also requires a non-empty
                // wab.
                if (sql_number == 1089)
                {
                    t_where += " dxcc_ref in ('EI','GI','G','GD','GU','GJ','GW','GM','GM/S','GI','EI') and wab<>''  AND ";
                }

                // Padding to five characters keeps Substring from throwing on short text. For
                // example, "Award XYZ" becomes searchAward "XYZ". Unlike the Search_Award filter,
                // these columns are compared without coalesce.
                if (Search_type.Text.PadRight(5, Convert.ToChar(" ")).Substring(0, 5) == "Award")
                {
                    string searchAward = SQL_QUOTE_FIX(Search_type.Text.Replace("Award ", ""));
                    t_where += ("(award_type1='" + searchAward + "' or award_type2='" + searchAward + "' or award_type3='" + searchAward + "' or award_type4='" + searchAward + "' or award_type5='" + searchAward + "') AND ");
                }
                // Every fragment ends in "AND ", so after trimming the text is either "WHERE"
                // alone or ends with "AND".
                t_where = t_where.Trim();


                // With no filters at all, the clause becomes empty instead of a bare WHERE.
                if (t_where == "WHERE")
                {
                    t_where = "";
                }
                else
                {
                    if (t_where.EndsWith("AND"))
                    {
                        // Cuts the final four characters, " AND". For example, "WHERE (freq
                        // between 1 AND 2) AND" becomes "WHERE (freq between 1 AND 2)".
                        t_where = t_where.Substring(0, t_where.Length - 4);
                    }
                }
                // Selector 1099 throws away everything built above. It keeps only a callsign
                // prefix match that starts with AND, not WHERE, e.g. "AB1" gives " AND callsign
                // like 'AB1%'", or an empty string when there is no callsign.
                if (sql_number == 1099)
                {
                    if (!string.IsNullOrEmpty(search_call.Text.Trim()))
                    {
                        t_where = " AND callsign like '" + SQL_QUOTE_FIX(search_call.Text.Trim()) + "%'";
                    }
                    else
                    {
                        t_where = "";
                    }
                }

                // The map name is resolved whatever the selector, but only the map branches for 35
                // and 36 use it.
                string friend_name = SHARED_MAPPING.GetFriendlyName(cboSearchMapType.Text).Replace("MAP SETTINGS", "Mapping");

                // The wait cursor is set only after the clause is built. If parsing fails before
                // this point, the catch block runs and finally still restores the default cursor.
                t_where = " " + t_where + " ";
                this.Cursor = Cursors.WaitCursor;
                if (sql_number == 15)
                {
                    // Selector 15 runs query 1015, with the row limit read from
                    // cboSearchNumberRecs. If that box holds no integer, Convert.ToInt32 throws
                    // and the search is logged as failed.
                    lbl_log_RecCount.Text = clsLogLookups.POPULATE_GRID_VIEW(grid_log_search, 1015, Convert.ToInt32(cboSearchNumberRecs.Text), t_where, cls_mirenex.galterio_log[ilog_Num].user_resize).ToString();
                    if (default_sort)
                        clsFORM_THINGS.DATA_GRID_LOAD_COLUMN_SIZE(grid_log_search, FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + this.Name + logger_Number);
                }
                else if (sql_number == 1081 | sql_number == 1082 | sql_number == 1083 | sql_number == 1089 | sql_number == 1099 | sql_number == 1100 | sql_number == 1101)
                {
                    // These selectors are passed through unchanged with the built clause and row
                    // limit. They also restore saved widths on the first fill.
                    lbl_log_RecCount.Text = clsLogLookups.POPULATE_GRID_VIEW(grid_log_search, sql_number, Convert.ToInt32(cboSearchNumberRecs.Text), t_where, cls_mirenex.galterio_log[ilog_Num].user_resize).ToString();
                    if (default_sort)
                        clsFORM_THINGS.DATA_GRID_LOAD_COLUMN_SIZE(grid_log_search, FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + this.Name + logger_Number);
                }
                else if (sql_number == 1097 | sql_number == 1104)
                {
                    string dtStart = null;
                    string dtFinish = null;
                    // Uses the entered dates when both are valid. Otherwise it falls back to the
                    // span 1850-01-01 to 2999-01-01.
                    if (STRING_THINGS.IS_DATE(txt_log_start.Text.Trim()) & STRING_THINGS.IS_DATE(txt_log_finish.Text.Trim()))
                    {
                        dtStart = clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(Convert.ToDateTime(txt_log_start.Text.Trim()), "-", " ", ":", true);
                        dtFinish = clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(Convert.ToDateTime(txt_log_finish.Text.Trim()), "-", " ", ":", true);
                    }
                    else
                    {
                        dtStart = "1850-01-01 00:00:00";
                        dtFinish = "2999-01-01 00:00:00";
                    }
                    if (sql_number == 1097)
                    {
                        // Selector 1097 passes the dates and operator as separate arguments. The
                        // WHERE text built above is not used.
                        lbl_log_RecCount.Text = clsLogLookups.POPULATE_GRID_VIEW(grid_log_search, sql_number, dtStart, dtFinish, cls_mirenex.galterio_log[ilog_Num].user_resize, intOp).ToString();
                    }
                    else if (sql_number == 1104)
                    {
                        // Selector 1104 replaces the built clause with its own complete one, using
                        // alias l plus alias p for propagation. The date strings are quoted
                        // directly into the text.
                        t_where = "where l.start_date between '" + dtStart + "'  and '" + dtFinish + "' ";

                        if (NUMBER_THINGS.IS_NUMBER(search_min_freq.Text) & NUMBER_THINGS.IS_NUMBER(search_max_freq.Text))
                        {
                            t_where += " and l.freq between " + clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, Convert.ToDouble(search_min_freq.Text)) + " and " + clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, Convert.ToDouble(search_max_freq.Text));
                        }
                        if (search_prop.Text != "NON")
                        {
                            // Here the propagation id is written as a quoted string and compared
                            // on p.prop_id, whereas the other filters compare it as a bare number.
                            t_where += " and p.prop_id='" + (clsLogLookups.LOOKUP_PROP_LM(search_prop.Text)).ToString() + "'";
                        }
                        if (intOp > 0)
                        {
                            t_where += " AND l.HomeCall_ID = " + intOp.ToString() + " ";
                        }
                        t_where += " ORDER BY l.start_date";
                        // ORDER BY is always appended. A limit of 10000 rows is appended for every
                        // database type except "s".
                        if (ADO_BASE.GetCon.strDatabaseType != "s")
                            t_where += " limit 10000";
                        lbl_log_RecCount.Text = clsLogLookups.POPULATE_GRID_VIEW(grid_log_search, sql_number, Convert.ToInt32(cboSearchNumberRecs.Text), t_where, cls_mirenex.galterio_log[ilog_Num].user_resize).ToString();
                    }
                }
                else if (sql_number == 35)
                {
                    // Selectors 35 and 36 open the mapping menu node, write the query rows to
                    // RAU_LOGGER.txt in the mapping folder, and raise the map event. Both use text
                    // query 35 and differ only in the style "SQR" or "LINE".
                    FORM_LOADERS NewForm_loader = new FORM_LOADERS();
                    NewForm_loader.MENU_NODE_SELECT("Mapping", friend_name, true);

                    FILE_THINGS NewFileThing = new FILE_THINGS();
                    NewFileThing.WRITE_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathMapping + "RAU_LOGGER.txt", clsLogLookups.POPULATE_TEXTFILE(35, t_where, "SQR", Convert.ToInt32(cboSearchNumberRecs.Text)), false);
                    // The event is raised only after the file has been written, so a listener that
                    // opens this path finds the current search's rows.
                    publish_data.Raise_LOGGER_TO_MAP(FILE_THINGS.clsFILE_PATHS.strBaseMufPathMapping + "RAU_LOGGER.txt", "SQR", cboSearchMapType.Text);
                }
                else if (sql_number == 36)
                {
                    FORM_LOADERS NewForm_loader = new FORM_LOADERS();
                    NewForm_loader.MENU_NODE_SELECT("Mapping", friend_name, true);

                    FILE_THINGS NewFileThing = new FILE_THINGS();
                    NewFileThing.WRITE_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathMapping + "RAU_LOGGER.txt", clsLogLookups.POPULATE_TEXTFILE(35, t_where, "LINE", Convert.ToInt32(cboSearchNumberRecs.Text)), false);
                    publish_data.Raise_LOGGER_TO_MAP(FILE_THINGS.clsFILE_PATHS.strBaseMufPathMapping + "RAU_LOGGER.txt", "LINE", cboSearchMapType.Text);
                }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("log.PULL_SEARCH(" + ex.ToString() + ")");
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        
        /// <summary>
        /// Records which QSO a later edit should target. A data-row click stores its qso_id, but
        /// only once initialStart is true. A header click (RowIndex -1), or a value that cannot be
        /// converted, such as DBNull or a missing column, sets the selection to 0.
        /// </summary>
        private void grid_log_search_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (grid_log_search.ContextMenuStrip == null)
                {
                    grid_log_search.ContextMenuStrip = ctxQso;
                }
                if (e.RowIndex > -1)
                {
                    DataGridViewRow row = grid_log_search.Rows[e.RowIndex];
                    if (initialStart)
                    {
                        try
                        {
                            intEditQsoRecord = Convert.ToInt32(row.Cells["qso_id"].Value);
                        }
                        catch
                        {
                            intEditQsoRecord = 0;
                        }
                    }
                    else
                    {
                        intEditQsoRecord = 0;
                    }
                }
                else
                {
                    intEditQsoRecord = 0;
                }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("log.grid_log_search_CellClick(" + ex.ToString() + ")");
                intEditQsoRecord = 0;
            }
        }

        /// <summary>
        /// Rebuilds the RichTextBox context menu each time it opens. All items and captured values
        /// are reset first, then re-enabled from the selected text. If the menu is opened from a
        /// control that is not a RichTextBox, selected is null, and the resulting exception is
        /// logged.
        /// </summary>
        private void ctxDXCC_Opening(System.Object sender, CancelEventArgs e)
        {
            try
            {
                mnuSpotToLog.Visible = false;
                RichTextBox selected = null;
                DXCC_ETC dxcc_Etc = new DXCC_ETC();
                strGrabSpotCall = "";
                strGrabSpotFreq = "";
                mnuCopy.Enabled = false;
                mnuCallsignToLog.Enabled = false;
                mnuFreqToLog.Enabled = false;
                mnuFreqToRig.Enabled = false;
                mnuDxcc1.Visible = false;
                mnuDxcc2.Visible = false;
                mnuDxcc3.Visible = false;
                selected = ctxDXCC.SourceControl as RichTextBox;

                if (selected.SelectedText.Trim().Length > 0)
                {
                    strCopyText = selected.SelectedText;
                    mnuCopy.Enabled = true;
                    // Numeric text is treated as a frequency. Commas become dots, and the value is
                    // divided by 1000 and rounded to four places, e.g. "14025" gives 14.025.
                    // Sending it to the rig is offered only when the logger has catFT847 set.
                    if (NUMBER_THINGS.IS_NUMBER(strCopyText.Trim()))
                    {
                        strCopyText = Math.Round(NUMBER_THINGS.STR_TO_NUM(strCopyText.Trim().Replace(",", ".")) / 1000d, 4).ToString();
                        mnuFreqToLog.Enabled = true;
                        if (cls_mirenex.galterio_log[ilog_Num].catFT847)
                        {
                            mnuFreqToRig.Enabled = true;
                        }
                        strGrabSpotFreq = strCopyText.Trim();
                    }
                    else if (clsCALL_LOCS.VALIDATE_CALLSIGN(strCopyText, false, 0, true).Length > 0)
                    {
                        mnuCallsignToLog.Enabled = true;
                    }
                }
                else
                {
                    strCopyText = "";
                }

                // Treats the text as a spot line when it is longer than 70 characters and starts
                // with "DX DE " in any case. The & operator evaluates both sides, so the Substring
                // runs even for short text. The padding keeps it from throwing.
                if (strCopyText.Trim().Length > 70 & (strCopyText.Trim() + "       ").Substring(0, 6).ToUpper() == "DX DE ")
                {
                    // Parsing errors are swallowed. The spot item becomes visible only after both
                    // the call and the frequency have been parsed.
                    try
                    {
                        SPOT_ELEMENT_LOOKUPS spotLookup = new SPOT_ELEMENT_LOOKUPS();
                        strGrabSpotCall = spotLookup.GET_DXCALL_FROM_SPOT(strCopyText.Trim(), false);
                        strGrabSpotFreq = (spotLookup.GET_FREQ_FROM_SPOT(strCopyText.Trim())).ToString().Replace(",", ".");
                        mnuSpotToLog.Visible = true;
                        if (cls_mirenex.galterio_log[ilog_Num].catFT847)
                        {
                            mnuFreqToRig.Enabled = true;
                        }
                        mnuSpotToLog.Text = "spot - " + strGrabSpotCall + " to log?";
                    }
                    catch
                    {
                    }
                }
                else if (strCopyText.Trim().Length > 0 & strCopyText.Trim().Length < 16)
                {
                    // Text of 1 to 15 characters is looked up as a callsign. Line breaks are
                    // removed first.
                    STRING_THINGS strThing = new STRING_THINGS();
                    mnuDxcc1.Text = strThing.REMOVE_CARRIAGE_RETURN(strCopyText).Trim();
                    string callSign = clsCALL_LOCS.VALIDATE_CALLSIGN(mnuDxcc1.Text, false, 0, true);
                    if (callSign.Length > 1)
                    {
                        mnuDxcc1.Visible = true;
                        mnuDxcc3.Visible = true;
                        DXCC_ETC.DXCC_INFO filDXCC = new DXCC_ETC.DXCC_INFO();
                        filDXCC = dxcc_Etc.FIND_DXCC(callSign);
                        if (filDXCC.CountryName.Length > 0)
                        {
                            mnuDxcc1.Text = "Call?: " + mnuDxcc1.Text;
                            // Two locators are tried. The one Find_Locator returns for this
                            // callsign is preferred. The DXCC entry's own locator is the fallback
                            // and is shown with "??". Only a six-character result is used. Your
                            // own locator is the text after the last "-" in cboMyCall.
                            string tLOC = clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(filDXCC.strLocator);
                            filDXCC.strLocator = clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(clsCALL_LOCS.Find_Locator(callSign));
                            double myDist = 0;
                            double myBear = 0;
                            double missingCoord = 0;
                            if (filDXCC.strLocator.Length == 6)
                            {
                                clsMUF_CALCS.WGS84_QRB_QTF((clsMUF_CALCS.CALCULATE_LATITUDE(cboMyCall.Text.Substring(cboMyCall.Text.LastIndexOf("-") + 1).Trim())), (clsMUF_CALCS.CALCULATE_LONGITUDE(cboMyCall.Text.Substring(cboMyCall.Text.LastIndexOf("-") + 1).Trim())), (clsMUF_CALCS.CALCULATE_LATITUDE(filDXCC.strLocator)), (clsMUF_CALCS.CALCULATE_LONGITUDE(filDXCC.strLocator)), true, false, ref myDist, ref myBear, ref missingCoord);
                                // Distance and bearing are rounded with Convert.ToInt32, which
                                // rounds halves to the nearest even number.
                                mnuDxcc1.Text += " in " + filDXCC.strLocator + ", QRB = " + Convert.ToInt32(myDist).ToString() + "km, QTF = " + Convert.ToInt32(myBear).ToString();
                            }
                            else if (tLOC.Length == 6)
                            {
                                clsMUF_CALCS.WGS84_QRB_QTF((clsMUF_CALCS.CALCULATE_LATITUDE(cboMyCall.Text.Substring(cboMyCall.Text.LastIndexOf("-") + 1).Trim())), (clsMUF_CALCS.CALCULATE_LONGITUDE(cboMyCall.Text.Substring(cboMyCall.Text.LastIndexOf("-") + 1).Trim())), (clsMUF_CALCS.CALCULATE_LATITUDE(tLOC)), (clsMUF_CALCS.CALCULATE_LONGITUDE(tLOC)), true, false, ref myDist, ref myBear, ref missingCoord);
                                mnuDxcc1.Text += " in " + tLOC + "??, QRB = " + Convert.ToInt32(myDist).ToString() + "km, QTF = " + Convert.ToInt32(myBear).ToString();
                            }
                            // The country line is shown only when FIND_DXCC returned a non-empty
                            // CountryName.
                            mnuDxcc2.Text = "DXCC: " + filDXCC.CountryName + " (" + filDXCC.FirstPrefix + "), ITU: " + filDXCC.ITU_Zone + ", CQ: " + filDXCC.CQ_Zone + ", Area: " + filDXCC.continent;
                            mnuDxcc2.Visible = true;
                        }
                    }
                }
                else
                {
                    mnuSpotToLog.Text = "";
                }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("log.ctxDXCC_Opening(" + ex.ToString() + ")");
            }
        }

        private void mnuSpotToLog_Click(object sender, EventArgs e)
        {
            // Copies the spot into the entry boxes only when ctxDXCC_Opening captured a callsign.
            // The frequency is copied as the text produced there.
            if (strGrabSpotCall.Length > 0)
            {
                txtCallsign.Text = strGrabSpotCall;
                txtFreq.Text = strGrabSpotFreq;
            }
        }

        /// <summary>
        /// Asks the rig for its current frequency. This happens only when publishing is enabled,
        /// initialStart is true and the logger has catFT847 set. On mono_linux it always goes
        /// through REQUEST_CAT. Otherwise the OMNI setting chooses between creating a cls_omni,
        /// which is not stored, and REQUEST_CAT with the logger's port, baud, stop bit, RTS and DTR
        /// settings.
        /// </summary>
        private void lblGetQrgCat_Click(object sender, EventArgs e)
        {
            try
            {
                if (publish_data.blnRaise & initialStart)
                {
                    if (cls_mirenex.galterio_log[ilog_Num].catFT847)
                    {
                        if (!USER_THINGS.GetUserDetail.mono_linux)
                        {
                            if (cls_mirenex.galterio_log[ilog_Num].OMNI)
                            {
                                cls_omni NewOmni = new cls_omni(logger_Number, LoggerHandle.ToString());
                            }
                            else
                            {
                                clsCAT_LOGGER.REQUEST_CAT(LoggerHandle.ToString(), cls_mirenex.galterio_log[ilog_Num].CatRig, DateTime.UtcNow, -2, "-1", cls_mirenex.galterio_log[ilog_Num].catCommPort, cls_mirenex.galterio_log[ilog_Num].catBaud, cls_mirenex.galterio_log[ilog_Num].catStopbit, 1, cls_mirenex.galterio_log[ilog_Num].RTS, cls_mirenex.galterio_log[ilog_Num].DTR);
                            }
                        }
                        else
                        {
                            clsCAT_LOGGER.REQUEST_CAT(LoggerHandle.ToString(), cls_mirenex.galterio_log[ilog_Num].CatRig, DateTime.UtcNow, -2, "-1", cls_mirenex.galterio_log[ilog_Num].catCommPort, cls_mirenex.galterio_log[ilog_Num].catBaud, cls_mirenex.galterio_log[ilog_Num].catStopbit, 1, cls_mirenex.galterio_log[ilog_Num].RTS, cls_mirenex.galterio_log[ilog_Num].DTR);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("log.lblGetQrgCat_Click(" + ex.ToString() + ")");
            }
        }

        private void cmdDXCClear_Click(object sender, EventArgs e)
        {
            try
            {
                // Clears the text of rtfDXC. Any exception is logged.
                rtfDXC.Text = "";
            }
            catch (Exception ex)
            {

                clsERR.ERR_HND("log.cmdDXCClear_Click(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Runs only while lblRecordNumber holds no number. A three-character report can change the
        /// mode when auto_mode is on. A leading + or - sets J3E, and all digits set A1A and clear
        /// cboMode2, e.g. "599". A third character of A in any case sets propagation AU whether or
        /// not auto_mode is on, e.g. "59A". An empty box turns red.
        /// </summary>
        private void txtRstOut_TextChanged(System.Object sender, EventArgs e)
        {
            try
            {
                TextBox seditCall = sender as TextBox;
                if (!NUMBER_THINGS.IS_NUMBER(lblRecordNumber.Text))
                {
                    if (seditCall.Text.Trim().Length == 3)
                    {
                        if (cls_mirenex.galterio_log[ilog_Num].auto_mode)
                        {
                            // The sign is tested before IS_NUMBER, so "-10" always gives J3E, even
                            // if it would parse as a number. cboMode2 is left unchanged in this
                            // case.
                            if (seditCall.Text.Trim().Substring(0, 1) == "+" | seditCall.Text.Trim().Substring(0, 1) == "-")
                            {
                                cboMode1.Text = "J3E";
                            }
                            else
                            {
                                if (NUMBER_THINGS.IS_NUMBER(seditCall.Text.Trim()))
                                {
                                    cboMode1.Text = "A1A";
                                    cboMode2.Text = "";
                                }
                            }
                        }
                        if (seditCall.Text.Trim().ToUpper().Substring(2,1) == "A")
                        {
                            cboProp.Text = "AU";
                        }
                        seditCall.BackColor = cls_mirenex.galterio_log[ilog_Num].clrBackBoxes;
                    }
                    else if (seditCall.Text.Trim().Length == 0)
                    {
                        seditCall.BackColor = Color.Red;
                    }
                    else
                    {
                        seditCall.BackColor = cls_mirenex.galterio_log[ilog_Num].clrBackBoxes;
                    }
                }
                else
                {
                    seditCall.BackColor = cls_mirenex.galterio_log[ilog_Num].clrBackBoxes;
                }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("log.txtRstOut_TextChanged(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Runs when the incoming-report box loses focus, on the same no-record-number condition,
        /// and only with auto_mode and at least two characters. Two characters set J3E and clear
        /// cboMode2, e.g. "59". Three characters follow the rules of txtRstOut_TextChanged, e.g.
        /// "579" gives A1A. Exceptions are ignored without logging.
        /// </summary>
        private void txtRstIn_LostFocus(object sender, EventArgs e)
        {
            try
            {
                if (!NUMBER_THINGS.IS_NUMBER(lblRecordNumber.Text))
                {
                    TextBox seditCall = sender as TextBox;
                    if (cls_mirenex.galterio_log[ilog_Num].auto_mode & seditCall.Text.Trim().Length > 1)
                    {
                        if (seditCall.Text.Trim().Length == 2)
                        {
                            cboMode1.Text = "J3E";
                            cboMode2.Text = "";
                        }
                        else if (seditCall.Text.Trim().Length == 3)
                        {
                            if (seditCall.Text.Trim().Substring(0, 1) == "+" | seditCall.Text.Trim().Substring(0, 1) == "-")
                            {
                                cboMode1.Text = "J3E";
                            }
                            else
                            {
                                if (NUMBER_THINGS.IS_NUMBER(seditCall.Text.Trim()))
                                {
                                    cboMode1.Text = "A1A";
                                    cboMode2.Text = "";
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

    }
}
