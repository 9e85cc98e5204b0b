/*
 * Formats spot data into the text layouts the program emits: a DX cluster 'DX de' line, an ADIF
 * record, a caret-separated line, a propagation note with distances and bearings, and full and
 * one-line MUF reports. RECREATE_SPIDER_SPOT builds on RECREATE_DX_SPOT: it feeds in a
 * time-blanked line and extracts the comment from the result. RECREATE_DX_SPOT reads the user's
 * long-call setting and RECREATE_MUF_SPOT reads the Es options, so their output follows those
 * settings. Each RECREATE_ method catches its own exceptions and returns an error sentence instead
 * of throwing, so callers cannot assume the returned text is a formatted spot. POPULATE_PROP_MODES
 * swallows errors silently.
 */
using System;
using System.Data;
namespace Live_MUF
{
    public class PROCESSED_DXC_DATA
    {
        /// <summary>
        /// Taken from ES_THINGS.clsES_OPTIONS when this object is created. RECREATE_MUF_SPOT reads
        /// its double-hop switches, minimum distance, layer height and cboE_USER_MASL.
        /// </summary>
        private ES_THINGS.ES_OPTIONS clsES_OPTIONS = ES_THINGS.clsES_OPTIONS;
        /// <summary>
        /// Fills the combo with the propId column of a spots-database query and selects the first
        /// entry. With no rows, the combo is left empty and its text unchanged. Any exception is
        /// swallowed, which can leave the list cleared or partly filled.
        /// </summary>
        public void POPULATE_PROP_MODES(System.Windows.Forms.ComboBox combo)
        {
            try
            {
                DataTableReader dtr = null;
                // The query key passed to SET_SQL is "19" joined to the database type, so each
                // database type gets its own variant. The other ten arguments are empty.
                dtr = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL("19" + ADO_BASE.GetCon.strDatabaseType, "", "", "", "", "", "", "", "", "", ""), ADO_BASE.DataBaseType.spots);
                combo.Items.Clear();
                if ((dtr.HasRows))
                {
                    while (dtr.Read())
                    {
                        combo.Items.Add(dtr["propId"]);
                    }
                    // HasRows means at least one item was added, so Items[0] exists.
                    combo.Text = Convert.ToString(combo.Items[0]);
                }

                // Close and clear.
                dtr.Close();

                dtr = null;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Recreates the original DX Call spot for modifying. 
        /// </summary>
        /// <param name="spot_detail">this is a full spot string.. terminated by chr10 & chr13</param>
        /// <param name="call1">Call of person spotting</param>
        /// <param name="call2">Call of person being spotted</param>
        /// <returns></returns>
        public string RECREATE_DX_SPOT(string spot_detail, string call1, string call2, DateTime sp_date, double sp_freq, string end_char, bool do_trim, bool remove_time, bool pure_spot)
        {
            // Rebuilds a cluster line. It strips the leading tag, spotter, frequency and spotted
            // call from spot_detail, keeps the rest as a fixed 35-character comment, then prepends
            // a freshly formatted spotted call, frequency and spotter.
            try
            {
                string innerTrim = null;
                int count = 0;
                // Width the remaining comment is forced to, by padding or truncation.
                int original_length = 35;
                int freqDigits = 0;
                // Call field width: 14 with long spotter calls enabled, 7 otherwise.
                if (USER_THINGS.GetUserWindow.blnUseLongSpotterCall)
                {
                    freqDigits = 14;
                }
                else
                {
                    freqDigits = 7;
                }
                // The appended space guarantees that the IndexOf below finds a space even when the
                // line has none.
                innerTrim = spot_detail.Replace("DX de ", "").Replace("DX DE ", "") + " ";
                // Removes the spotter call, the first word. For example, 'G4ABC: 50110.0 EA8XYZ
                // JN12 tnx 1234Z' becomes '50110.0 EA8XYZ JN12 tnx 1234Z'.
                innerTrim = innerTrim.Substring(innerTrim.IndexOf(" ") + 1).Trim();
                // Removes the frequency. The two appended spaces make IndexOf land at the end when
                // no space remains, which yields an empty string instead of an exception.
                innerTrim = innerTrim.Substring((innerTrim + "  ").IndexOf(" ")).Trim();
                // Removes the spotted call, leaving only the comment text.
                innerTrim = innerTrim.Substring((innerTrim + "  ").IndexOf(" ")).Trim();
                innerTrim = innerTrim.PadRight(original_length).Substring(0, original_length);
                // The spotted call is cut to freqDigits-1 characters and padded to freqDigits, so
                // at least one space always separates it from the comment. With 7, EA8XYZ becomes
                // 'EA8XYZ '.
                innerTrim = call2.PadRight(freqDigits - 1).Substring(0, freqDigits - 1).Trim().PadRight(freqDigits).Substring(0, freqDigits) + innerTrim;
                // Frequencies above this value get an 11-character field and a spotter field one
                // character narrower, which keeps the rest of the line in the same columns.
                if (sp_freq > 99999.99)
                {
                    // The comma is swapped for a dot so that cultures with a comma decimal
                    // separator still give dot-separated output.
                    innerTrim = STRING_THINGS.NUMBER_TO_STR(sp_freq * 1000, "0.0").ToString().Replace(",", ".").PadLeft(11) + "  " + innerTrim;
                    innerTrim = (call1.PadRight(freqDigits - 1).Substring(0, freqDigits - 1).Trim() + ":            ").Substring(0, freqDigits) + innerTrim;
                }
                else
                {
                    // Example: sp_freq 50.11 gives '50110.0', left-padded to 10 characters.
                    innerTrim = STRING_THINGS.NUMBER_TO_STR(sp_freq * 1000, "0.0").ToString().Replace(",", ".").PadLeft(10) + "  " + innerTrim;
                    // The spotter field is freqDigits+1 wide. With 7, G4ABC becomes 'G4ABC:  ' (8
                    // characters), while the branch above gives 'G4ABC: ' (7 characters) for the
                    // same call.
                    innerTrim = (call1.PadRight(freqDigits).Substring(0, freqDigits).Trim() + ":".PadRight(freqDigits)).Substring(0, freqDigits + 1) + innerTrim;
                }
                // The output style is chosen in this order: do_trim, then remove_time, then
                // pure_spot, else the HH:mm form.
                if (do_trim)
                {
                    // end_char is trimmed here, so a CR/LF ending is removed, since Trim treats
                    // those characters as whitespace.
                    innerTrim = "DX de " + innerTrim.Trim() + end_char.Trim();
                    // Each pass turns triple spaces into double and double into single. The count
                    // stops the loop after six passes.
                    while (innerTrim.IndexOf("  ") > -1)
                    {
                        innerTrim = innerTrim.Replace("   ", "  ");
                        innerTrim = innerTrim.Replace("  ", " ");
                        count = count + 1;
                        if (count > 5)
                        {
                            break;
                        }
                    }
                }
                else if (remove_time)
                {
                    // Six spaces stand in for the time, so the line keeps its width without a
                    // timestamp.
                    innerTrim = "DX de " + innerTrim + "      " + end_char;
                }
                else if (pure_spot)
                {
                    // pure_spot appends the time as HHmm followed by a capital Z.
                    innerTrim = "DX de " + innerTrim + " " + STRING_THINGS.DATE_TO_STR(sp_date, "HHmm") + "Z" + end_char;
                }
                else
                {
                    // Any '.' in the formatted time is turned into ':' before the lowercase z.
                    innerTrim = "DX de " + innerTrim + " " + STRING_THINGS.DATE_TO_STR(sp_date, "HH:mm").Replace(".", ":") + "z" + end_char;
                }

                return innerTrim;
            }
            catch (Exception exps)
            {
                ERROR_THINGS clserr = new ERROR_THINGS();

                // A null spot_detail, which makes the Replace above throw, is logged as 'Null...'.
                if (spot_detail == null)
                {
                    spot_detail = "Null...";
                }
                clserr.ERR_HND("RECREATE_DX_SPOT(" + spot_detail + " - " + exps + ")");
                return "Error processing spot in class PROCESSED_DXC_DATA..";
            }
        }


        /// <summary>
        /// Builds the SQL text for POPULATE_PROP_MODES and the date strings used by
        /// RECREATE_SPIDER_SPOT.
        /// </summary>
        private ADO_SQL_STRING clsADO_SQL_STRING = new ADO_SQL_STRING();
        /// <summary>
        /// Returns a line suitable for including in an adi file.
        /// </summary>
        /// <param name="call1">Call of person spotting</param>
        /// <param name="call2">Call of person being spotted</param>
        /// <param name="loc1">locator of person spotting</param>
        /// <param name="loc2">locator of person spotted</param>
        /// <param name="sp_date">date of spot</param>
        /// <param name="sp_freq">frequency of spot</param>
        /// <param name="propmode">propagation mode</param>
        /// <returns></returns>
        public string RECREATE_ADI_SPOT(string call1, string call2, string loc1, string loc2, DateTime sp_date, double sp_freq, string propmode, string end_char)
        {
            // Each ADIF field is written as <NAME:length>value, with the length taken from the
            // text actually emitted. For example, 50.11 gives <FREQ:6>50.110, and the yyyyMMdd
            // date always gives <QSO_DATE:8>.
            try
            {
                string ret_val;
                string tempTxt = sp_date.ToString("yyyyMMdd");
                ret_val = "<QSO_DATE:" + tempTxt.Length.ToString() + ">" + tempTxt;
                // HHmmss always produces six characters, so TIME_ON carries length 6.
                tempTxt = sp_date.ToString("HHmmss");
                ret_val = ret_val + "<TIME_ON:" + tempTxt.Length.ToString() + ">" + tempTxt;
                tempTxt = sp_freq.ToString("0.000");
                ret_val = ret_val + "<FREQ:" + tempTxt.Length.ToString() + ">" + tempTxt;

                //sanitizing PROP_MODE
                tempTxt = propmode.Replace("IONO", "ION");
                // After IONO becomes ION, AU is widened to AUR. UNKNOWN is then left out of the
                // record entirely.
                if ((tempTxt == "AU"))
                {
                    tempTxt = "AUR";
                }

                if ((tempTxt != "UNKNOWN"))
                {
                    ret_val = ret_val + "<PROP_MODE:" + tempTxt.Length.ToString() + ">" + tempTxt;
                }

                ret_val = ret_val + "<CALL:" + call2.Length.ToString() + ">" + call2;
                // A grid square of three characters or fewer is omitted rather than written.
                if (loc2.Length > 3)
                {
                    ret_val = ret_val + "<GRIDSQUARE:" + loc2.Length.ToString() + ">" + loc2;
                }

                ret_val = ret_val + "<STATION_CALLSIGN:" + call1.Length.ToString() + ">" + call1;
                if (loc1.Length > 3)
                {
                    ret_val = ret_val + "<MY_GRIDSQUARE:" + loc1.Length.ToString() + ">" + loc1;
                }

                // <EOR> closes the record and end_char follows it, so the caller chooses the line
                // ending.
                ret_val += "<EOR>";
                ret_val += end_char;

                return ret_val;
            }
            catch (Exception exps)
            {
                ERROR_THINGS errs = new ERROR_THINGS();
                errs.ERR_HND("RECREATE_ADI_SPOT(" + call1 + "/" + call2 + " - " + exps + ")");
                return "Error processing spot in class PROCESSED_DXC_ADI..";
            }
        }


        /// <summary>
        /// recreates a spot in SPIDER/SOTA format.
        /// </summary>
        /// <param name="spot_detail"></param>
        /// <param name="call1">spotter</param>
        /// <param name="call2">spotted</param>
        /// <param name="sp_date"></param>
        /// <param name="sp_freq"></param>
        /// <param name="IsSpider">true for SPIDER format, false for the modified test format.</param>
        /// <returns></returns>
        public string RECREATE_SPIDER_SPOT(string spot_detail, string call1, string call2, DateTime sp_date, double sp_freq, Boolean IsSpider)
        {
            // IsSpider true gives: frequency times 1000 with a dot decimal, the spotted call, a
            // spider date, the comment, the spotter, then six carets of empty trailing fields.
            // False gives: the raw sp_freq, an SQL-style date, the same comment and spotter, and
            // one trailing caret.
            try
            {
                string strSpider = null;
                string innerTrim = "";
                SPOT_ELEMENT_LOOKUPS clsSPOT = new SPOT_ELEMENT_LOOKUPS();
                if ((IsSpider))
                {
                    strSpider = STRING_THINGS.NUMBER_TO_STR(sp_freq * 1000, "0.0").Replace(",", ".") + "^";
                    strSpider = strSpider + call2 + "^";
                    strSpider = strSpider + (clsADO_SQL_STRING.CREATE_SPIDER_DATE(sp_date)).ToString() + "^"; //'2025-06-06 20:30:00^"
                    // The comment is recovered by rebuilding the spot with the time blanked
                    // (remove_time true) and passing that line to GET_INFO_FROM_SPOT.
                    innerTrim = RECREATE_DX_SPOT(spot_detail, call1, call2, sp_date, sp_freq, "", false, true, false);
                    strSpider = strSpider + clsSPOT.GET_INFO_FROM_SPOT(innerTrim).Trim() + "^";
                    strSpider = strSpider + call1 + "^^^^^^";
                }

                else
                {
                    // Here the frequency is written unscaled, using the current culture's number
                    // formatting.
                    strSpider = sp_freq.ToString() + "^";
                    strSpider = strSpider + call2 + "^";
                    strSpider = strSpider + clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(sp_date, "-", " ", ":", true) + "^"; //'2025-06-06 20:30:00^"
                    innerTrim = RECREATE_DX_SPOT(spot_detail, call1, call2, sp_date, sp_freq, "", false, true, false);
                    strSpider = strSpider + clsSPOT.GET_INFO_FROM_SPOT(innerTrim).Trim() + "^";
                    strSpider = strSpider + call1 + "^";
                    //Modified format: freq^activator^stamp^comment^spotter^operation_details^activator_watts (only certain fields for testing).

                }
                return strSpider;
            }
            catch
            {
                return "Error processing spot in class PROCESSED_DXC_DATA.RECREATE_SPIDER_SPOT";
            }
        }



        /// <summary>
        /// Recreates the DX Call spot for modifying with band info. 
        /// </summary>
        /// <param name="spot_detail">this is a full spot string.. terminated by chr10/chr13</param>
        /// <param name="call1">Call of person spotting</param>
        /// <param name="call2">Call of person being spotted</param>
        /// <returns></returns>
        public string RECREATE_DX_CALC(string spot_detail, string call1, string call2, DateTime sp_date, double sp_freq, string end_char, string sp_mode, string sp_loc1, string sp_loc2, string Home_Loc)
        {
            // Appends the mode and band to spot_detail, then up to three CRLF-separated QTF and
            // QRB lines: sp_loc1 to sp_loc2, Home_Loc to sp_loc1, and Home_Loc to sp_loc2.
            try
            {
                Filters_And_Prop clsfilt = new Filters_And_Prop();
                clsLiveMufCalcs clsCALC = new clsLiveMufCalcs();

                string innerTrim = null;
                double qrb = 0;
                double il_qtf_LtoN = 0;
                double alphaDEG = 0;

                int lqrbR = 0;
                int temp_lqrbS = 0;
                int temp_lqrbE = 0;
                int il_qtf_LtoN_r = 0;
                int temp_s_qtf_LtoN = 0;
                int temp_m_qtf_LtoN = 0;

                innerTrim = spot_detail + "PROPAGATION MODE ~ ***" + sp_mode + "*** on (" + clsfilt.GET_FREQUENCY_BAND(sp_freq) + ")";
                // Runs only when the two locator lengths sum to 12, as with two six-character
                // locators. A 4 and 8 split also passes this test.
                if (((sp_loc1.Length) + (sp_loc2.Length) == 12))
                {
                    // qtf1 & qrb1 & elev1 for all of the 1st loc to the dx loc.
                    clsCALC.WGS84_QRB_QTF(clsCALC.CALCULATE_LATITUDE(sp_loc1), clsCALC.CALCULATE_LONGITUDE(sp_loc1), clsCALC.CALCULATE_LATITUDE(sp_loc2), clsCALC.CALCULATE_LONGITUDE(sp_loc2), true, false, ref qrb, ref il_qtf_LtoN, ref alphaDEG);
                    // qrb and il_qtf_LtoN are reused by the next two calls, so each result is
                    // rounded to an int and saved straight away. Convert.ToInt32 rounds halves to
                    // even.
                    lqrbR = System.Convert.ToInt32(qrb);
                    il_qtf_LtoN_r = System.Convert.ToInt32(il_qtf_LtoN);
                }

                // Home_Loc to sp_loc1, only when that locator has exactly six characters.
                if ((sp_loc1.Length) == 6)
                {
                    // qtf1 & qrb1 & elev1 for all of the 1st loc to the dx loc.
                    clsCALC.WGS84_QRB_QTF(clsCALC.CALCULATE_LATITUDE(Home_Loc), clsCALC.CALCULATE_LONGITUDE(Home_Loc), clsCALC.CALCULATE_LATITUDE(sp_loc1), clsCALC.CALCULATE_LONGITUDE(sp_loc1), true, false, ref qrb, ref il_qtf_LtoN, ref alphaDEG);
                    temp_lqrbS = System.Convert.ToInt32(qrb);
                    temp_s_qtf_LtoN = System.Convert.ToInt32(il_qtf_LtoN);
                }

                if ((sp_loc2.Length) == 6)
                {
                    // qtf1 & qrb1 & elev1 for all of the 1st loc to the dx loc.
                    clsCALC.WGS84_QRB_QTF(clsCALC.CALCULATE_LATITUDE(Home_Loc), clsCALC.CALCULATE_LONGITUDE(Home_Loc), clsCALC.CALCULATE_LATITUDE(sp_loc2), clsCALC.CALCULATE_LONGITUDE(sp_loc2), true, false, ref qrb, ref il_qtf_LtoN, ref alphaDEG);
                    temp_lqrbE = System.Convert.ToInt32(qrb);
                    temp_m_qtf_LtoN = System.Convert.ToInt32(il_qtf_LtoN);
                }

                if (((sp_loc1.Length) + (sp_loc2.Length) == 12))
                {
                    innerTrim = innerTrim + STRING_THINGS.GetVb_CrLf + "FROM " + sp_loc1 + " TO " + sp_loc2 + ": ";
                    // QTF is shown with three digits, for example 45 becomes 045.
                    innerTrim = innerTrim + "QTF=" + STRING_THINGS.NUMBER_TO_STR(il_qtf_LtoN_r, "000") + ",  QRB=" + lqrbR + "km";
                }

                if ((sp_loc1.Length) == 6)
                {
                    // Home_Loc must have at least six characters, or Substring throws and the
                    // catch returns the error text.
                    innerTrim = innerTrim + STRING_THINGS.GetVb_CrLf + "FROM " + Home_Loc.Substring(0, 6) + " TO " + sp_loc1 + ": ";
                    innerTrim = innerTrim + "QTF=" + STRING_THINGS.NUMBER_TO_STR(temp_s_qtf_LtoN, "000") + ",  QRB=" + temp_lqrbS + "km";
                    innerTrim = innerTrim + " (" + call1 + ")";
                }

                if ((sp_loc2.Length) == 6)
                {
                    innerTrim = innerTrim + STRING_THINGS.GetVb_CrLf + "FROM " + Home_Loc.Substring(0, 6) + " TO " + sp_loc2 + ": ";
                    innerTrim = innerTrim + "QTF=" + STRING_THINGS.NUMBER_TO_STR(temp_m_qtf_LtoN, "000") + ",  QRB=" + temp_lqrbE + "km";
                    innerTrim = innerTrim + " (" + call2 + ")";
                }
                return innerTrim;
            }
            catch
            {
                return "Error processing spot in class RECREATE_DX_CALC..";
            }
        }




        /// <summary>
        /// recreates a spot in lowband_muf format.
        /// </summary>
        /// <param name="freq"></param>
        /// <param name="dxloc1"></param>
        /// <param name="dxloc2"></param>
        /// <param name="qtf1"></param>
        /// <param name="qrb1"></param>
        /// <param name="elev1"></param>
        /// <param name="qtf2"></param>
        /// <param name="qrb2"></param>
        /// <param name="elev2"></param>
        /// <param name="end_char"></param>
        /// <param name="do_trim"></param>
        /// <param name="muf"></param>
        /// <param name="fot"></param>
        /// <param name="tryfrom"></param>
        /// <param name="tryto"></param>
        /// <returns></returns>
        public string RECREATE_MUF_SPOT(double freq, string dxloc1, string dxloc2, double qtf1, double qrb1, double elev1, double qtf2, double qrb2, double elev2, string end_char, bool do_trim, double muf, double fot, string tryfrom, string tryto, string centreLoc, double critfreq)
        {
            // Produces four lines: the path, the centre and critical frequency, the try-towards
            // path, and MUF/FOT, followed by an optional double-hop block. Locators are padded
            // with six spaces before Substring(0, 6), so short or empty ones are cut or blanked
            // rather than throwing.
            try
            {

                clsLiveMufCalcs clsCALC = new clsLiveMufCalcs();
                Filters_And_Prop clsfilt = new Filters_And_Prop();
                string innerTrim = "";

                //below trims these for inclusion in the call.
                innerTrim = ("es from " + (dxloc1 + "      ").Substring(0, 6).Trim() + " to " + (dxloc2 + "      ").Substring(0, 6).Trim() + " on " + STRING_THINGS.NUMBER_TO_STR(freq, "0.000") + ". (QTF=" + System.Convert.ToInt32(qtf1).ToString() + ") (El=" + System.Convert.ToInt32(elev1).ToString() + ") (QRB=" + System.Convert.ToInt32(qrb1).ToString() + "km)");
                innerTrim = innerTrim + STRING_THINGS.GetVb_CrLf + ("Centre=" + (centreLoc + "      ").Substring(0, 6).Trim() + " Crit Freq=" + STRING_THINGS.NUMBER_TO_STR(critfreq,"0.0") + "MHz");

                innerTrim = innerTrim + STRING_THINGS.GetVb_CrLf + ("From " + (tryfrom + "      ").Substring(0, 6).Trim() + " try towards " + (tryto + "      ").Substring(0, 6).Trim() + "   (QTF=" + System.Convert.ToInt32(qtf2).ToString() + ") (El=" + System.Convert.ToInt32(elev2).ToString() + ") (QRB=" + System.Convert.ToInt32(qrb2).ToString() + "km)");
                innerTrim = innerTrim + STRING_THINGS.GetVb_CrLf + "MUF=" + STRING_THINGS.NUMBER_TO_STR(muf,"0.0") + "MHz  FOT=" + STRING_THINGS.NUMBER_TO_STR(fot, "0.0") + "MHz";
                // Elevation notes use elev2 rounded half to even. For example, -5.4 gives -5 and
                // '(Below horizon....)', -8.5 gives -8 and the same note, and -0.4 rounds to 0
                // with no note.
                if (System.Convert.ToInt32(elev2) < -8)
                {
                    innerTrim += " (Below horizon, multi/chordal?)";
                }
                else if (System.Convert.ToInt32(elev2) < -3)
                {
                    innerTrim += " (Below horizon....)";
                }
                else if (System.Convert.ToInt32(elev2) < 0)
                {
                    innerTrim += " (Below horizon.. chordal?)";
                }
                // The double-hop block runs when the band of freq is 6m, 4m or 2m, that band's
                // switch is on, and qrb1 rounded to an int reaches txt_ALL_MIN_QRB_DOUBLE.
                if ((clsES_OPTIONS.chk_6m_Double & (System.Convert.ToInt32(qrb1) >= clsES_OPTIONS.txt_ALL_MIN_QRB_DOUBLE) & (clsfilt.GET_FREQUENCY_BAND(freq) == "6m")) | (clsES_OPTIONS.chk_4m_Double & (System.Convert.ToInt32(qrb1) >= clsES_OPTIONS.txt_ALL_MIN_QRB_DOUBLE) & (clsfilt.GET_FREQUENCY_BAND(freq) == "4m")) | (clsES_OPTIONS.chk_2m_Double & (System.Convert.ToInt32(qrb1) >= clsES_OPTIONS.txt_ALL_MIN_QRB_DOUBLE) & (clsfilt.GET_FREQUENCY_BAND(freq) == "2m")))
                {
                    // Attempted Double hop calculations for 2m or 4m or 6m.
                    string temp_muf = null;
                    string temp_trial_loc = null;
                    string temp_trial_qtf = null;
                    string temp_trial_qrb = null;
                    string temp_trial_elev = null;
                    double[,] temp_trial_loc_double = null;
                    string tempMUF_str = "";

                    tempMUF_str = tempMUF_str + STRING_THINGS.GetVb_CrLf + "    ................................................................................" + STRING_THINGS.GetVb_CrLf;


                    tempMUF_str = tempMUF_str + ("    ***Double Hop Calc (1) from " + (dxloc1 + "      ").Substring(0, 6) + " to " + (centreLoc + "      ").Substring(0, 6).Trim() + "***") + STRING_THINGS.GetVb_CrLf;
                    // Hop 1 MUF from dxloc1 to centreLoc, using that pair's QRB, the configured
                    // layer height, freq and cboE_USER_MASL.
                    temp_muf = STRING_THINGS.NUMBER_TO_STR(clsCALC.CALCULATE_MUF(clsCALC.CALCULATE_LATITUDE(dxloc1), clsCALC.CALCULATE_LONGITUDE(dxloc1), clsCALC.CALCULATE_LATITUDE(centreLoc), clsCALC.CALCULATE_LONGITUDE(centreLoc), Convert.ToDouble(clsCALC.CALCULATE_QRB(clsCALC.CALCULATE_LATITUDE(dxloc1), clsCALC.CALCULATE_LONGITUDE(dxloc1), clsCALC.CALCULATE_LATITUDE(centreLoc), clsCALC.CALCULATE_LONGITUDE(centreLoc))), clsES_OPTIONS.cboE_Layer_Height, freq, clsES_OPTIONS.cboE_USER_MASL), "0.0").ToString();
                    clsCALC.CALCULATE_MIDLOCATOR(clsCALC.CALCULATE_LATITUDE(dxloc1), clsCALC.CALCULATE_LONGITUDE(dxloc1), clsCALC.CALCULATE_LATITUDE(centreLoc), clsCALC.CALCULATE_LONGITUDE(centreLoc));
                    // The hop's exact midpoint comes back as a 2-D array, and its [0,0] and [0,1]
                    // values are passed on as that point's latitude and longitude.
                    temp_trial_loc_double = clsCALC.CALCULATE_MIDPOINT_EXACT_FNC(clsCALC.CALCULATE_LATITUDE(dxloc1), clsCALC.CALCULATE_LONGITUDE(dxloc1), clsCALC.CALCULATE_LATITUDE(centreLoc), clsCALC.CALCULATE_LONGITUDE(centreLoc));
                    // The trial locator is derived from tryfrom and that midpoint. QTF below is
                    // taken to the midpoint itself, while QRB and elevation use the trial locator.
                    temp_trial_loc = clsCALC.CALCULATE_DESTINATION_LOCATOR(clsCALC.CALCULATE_LATITUDE(tryfrom), clsCALC.CALCULATE_LONGITUDE(tryfrom), temp_trial_loc_double[0, 0], temp_trial_loc_double[0, 1], 6);
                    temp_trial_qtf = clsCALC.CALCULATE_QTF_FAST(clsCALC.CALCULATE_LATITUDE(tryfrom), clsCALC.CALCULATE_LONGITUDE(tryfrom), temp_trial_loc_double[0, 0], temp_trial_loc_double[0, 1]).ToString();
                    temp_trial_qrb = clsCALC.CALCULATE_QRB(clsCALC.CALCULATE_LATITUDE(tryfrom), clsCALC.CALCULATE_LONGITUDE(tryfrom), clsCALC.CALCULATE_LATITUDE(temp_trial_loc), clsCALC.CALCULATE_LONGITUDE(temp_trial_loc)).ToString();
                    temp_trial_elev = clsCALC.CALCULATE_ELEVATION(clsES_OPTIONS.cboE_Layer_Height, clsCALC.CALCULATE_LATITUDE(tryfrom), clsCALC.CALCULATE_LONGITUDE(tryfrom), clsCALC.CALCULATE_LATITUDE(temp_trial_loc), clsCALC.CALCULATE_LONGITUDE(temp_trial_loc)).ToString();
                    // tryfrom.Substring(0, 6) is not padded here, so a tryfrom shorter than six
                    // characters throws and the whole method returns its error text. The numeric
                    // strings are parsed back and rounded for display.
                    tempMUF_str = tempMUF_str + ("     >>MUF=" + temp_muf + "MHz. From " + tryfrom.Substring(0, 6) + " try to " + temp_trial_loc + "(qtf=" + System.Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(temp_trial_qtf)).ToString() + ", El=" + System.Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(temp_trial_elev)).ToString() + ", QRB=" + System.Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(temp_trial_qrb)).ToString() + "km)<<" + STRING_THINGS.GetVb_CrLf);


                    tempMUF_str = tempMUF_str + ("    ***Double Hop Calc (2) from " + (centreLoc + "      ").Substring(0, 6).Trim() + " to " + (dxloc2 + "      ").Substring(0, 6).Trim() + "***") + STRING_THINGS.GetVb_CrLf;
                    // Hop 2 repeats the same steps for centreLoc to dxloc2.
                    temp_muf = STRING_THINGS.NUMBER_TO_STR(clsCALC.CALCULATE_MUF(clsCALC.CALCULATE_LATITUDE(centreLoc), clsCALC.CALCULATE_LONGITUDE(centreLoc), clsCALC.CALCULATE_LATITUDE(dxloc2), clsCALC.CALCULATE_LONGITUDE(dxloc2), Convert.ToDouble(clsCALC.CALCULATE_QRB(clsCALC.CALCULATE_LATITUDE(centreLoc), clsCALC.CALCULATE_LONGITUDE(centreLoc), clsCALC.CALCULATE_LATITUDE(dxloc2), clsCALC.CALCULATE_LONGITUDE(dxloc2))), clsES_OPTIONS.cboE_Layer_Height, freq, clsES_OPTIONS.cboE_USER_MASL), "0.0").ToString();
                    clsCALC.CALCULATE_MIDLOCATOR(clsCALC.CALCULATE_LATITUDE(centreLoc), clsCALC.CALCULATE_LONGITUDE(centreLoc), clsCALC.CALCULATE_LATITUDE(dxloc2), clsCALC.CALCULATE_LONGITUDE(dxloc2));
                    temp_trial_loc_double = clsCALC.CALCULATE_MIDPOINT_EXACT_FNC(clsCALC.CALCULATE_LATITUDE(dxloc2), clsCALC.CALCULATE_LONGITUDE(dxloc2), clsCALC.CALCULATE_LATITUDE(centreLoc), clsCALC.CALCULATE_LONGITUDE(centreLoc));
                    temp_trial_loc = clsCALC.CALCULATE_DESTINATION_LOCATOR(clsCALC.CALCULATE_LATITUDE(tryfrom), clsCALC.CALCULATE_LONGITUDE(tryfrom), temp_trial_loc_double[0, 0], temp_trial_loc_double[0, 1], 6);
                    temp_trial_qtf = clsCALC.CALCULATE_QTF_FAST(clsCALC.CALCULATE_LATITUDE(tryfrom), clsCALC.CALCULATE_LONGITUDE(tryfrom), temp_trial_loc_double[0, 0], temp_trial_loc_double[0, 1]).ToString();
                    temp_trial_qrb = clsCALC.CALCULATE_QRB(clsCALC.CALCULATE_LATITUDE(tryfrom), clsCALC.CALCULATE_LONGITUDE(tryfrom), clsCALC.CALCULATE_LATITUDE(temp_trial_loc), clsCALC.CALCULATE_LONGITUDE(temp_trial_loc)).ToString();
                    temp_trial_elev = clsCALC.CALCULATE_ELEVATION(clsES_OPTIONS.cboE_Layer_Height, clsCALC.CALCULATE_LATITUDE(tryfrom), clsCALC.CALCULATE_LONGITUDE(tryfrom), clsCALC.CALCULATE_LATITUDE(temp_trial_loc), clsCALC.CALCULATE_LONGITUDE(temp_trial_loc)).ToString();
                    tempMUF_str = tempMUF_str + ("     >>MUF=" + temp_muf + "MHz. From " + tryfrom.Substring(0, 6) + " try to " + temp_trial_loc + "(qtf=" + System.Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(temp_trial_qtf)).ToString() + ", El=" + System.Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(temp_trial_elev)).ToString() + ", QRB=" + System.Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(temp_trial_qrb)).ToString() + "km)<<");
                    tempMUF_str = tempMUF_str + STRING_THINGS.GetVb_CrLf + "    ................................................................................";

                    innerTrim = innerTrim + tempMUF_str;

                }

                return innerTrim;
            }
            catch
            {
                return "Error processing spot in class RECREATE_MUF_SPOT..";
            }
        }




        /// <summary>
        /// recreates a spot in lowband_muf format.
        /// </summary>
        /// <param name="estime"></param>
        /// <param name="freq"></param>
        /// <param name="dxloc1"></param>
        /// <param name="dxloc2"></param>
        /// <param name="qtf1"></param>
        /// <param name="qrb1"></param>
        /// <param name="elev1"></param>
        /// <param name="qtf2"></param>
        /// <param name="qrb2"></param>
        /// <param name="elev2"></param>
        /// <param name="end_char"></param>
        /// <param name="do_trim"></param>
        /// <param name="muf"></param>
        /// <param name="fot"></param>
        /// <param name="tryfrom"></param>
        /// <param name="tryto"></param>
        /// <returns></returns>
        public string RECREATE_CUT_MUF_SPOT(string estime, double freq, string dxloc1, string dxloc2, double qtf1, double qrb1, double elev1, double qtf2, double qrb2, double elev2, string end_char, bool do_trim, double muf, double fot, string tryfrom, string tryto, string centreLoc, double critfreq)
        {
            // One-line form of RECREATE_MUF_SPOT's try-towards and MUF/FOT lines, prefixed with
            // estime, with the same padded locators and no double-hop block.
            try
            {

                clsLiveMufCalcs clsCALC = new clsLiveMufCalcs();
                Filters_And_Prop clsfilt = new Filters_And_Prop();
                string innerTrim = "";

                innerTrim = (estime + " From " + (tryfrom + "      ").Substring(0, 6).Trim() + " try " + (tryto + "      ").Substring(0, 6).Trim() + "   (QTF=" + System.Convert.ToInt32(qtf2).ToString() + ") (El=" + System.Convert.ToInt32(elev2).ToString() + ") (QRB=" + System.Convert.ToInt32(qrb2).ToString() + "km)");
                innerTrim = innerTrim + (" MUF=" + STRING_THINGS.NUMBER_TO_STR(muf, "0.0") + "MHz  FOT=" + STRING_THINGS.NUMBER_TO_STR(fot, "0.0") + "MHz");
                // Same thresholds as RECREATE_MUF_SPOT, applied to elev2 after rounding half to
                // even.
                if (System.Convert.ToInt32(elev2) < -8)
                {
                    innerTrim += " (Below horizon, multi/chordal?)";
                }
                else if (System.Convert.ToInt32(elev2) < -3)
                {
                    innerTrim += " (Below horizon....)";
                }
                else if (System.Convert.ToInt32(elev2) < 0)
                {
                    innerTrim += " (Below horizon.. chordal?)";
                }
                return innerTrim;
            }
            catch
            {
                return "Error processing spot in class RECREATE_CUT_MUF_SPOT..";
            }
        }
    }
}
