/*
 * Classifies amateur-radio spots by propagation mode and converts between frequencies, band names
 * and band selections for filtering, display and log export. GET_PROPAGATION_MODE starts from the
 * mode the caller passes in frv. Spot text, a shared keyword table and the Spotcall2 word may set
 * or override that mode, then per-frequency rules on distance, day of year and settings refine it,
 * and an optional geomagnetic check decides TEP. GET_FREQUENCY_BAND names the band of a frequency,
 * and GET_DXC_SPOT_COLOUR and CABRILLO_FREQ build on those names. ARRAY_BANDS lists the selection
 * names that GET_FREQ_RANGE, IS_VALID_FREQ and METRES_TO_MIN_FREQ understand, and CALLSIGN_WATCHER
 * pairs band tests from GET_CALLSIGN_WATCHER_FREQ with text searches. Most methods catch
 * exceptions, log them through ERROR_THINGS and return a fallback value such as "ERROR",
 * "UNKNOWN", false, 777 or Color.Black.
 */
using System;
using System.Drawing;

namespace Live_MUF
{
    /// <summary>
    /// Holds no fields of its own, so any instance behaves like any other and callers create one
    /// where needed; the only state involved lives in the option objects read from ES_THINGS and
    /// the keyword table read through SPOT_FILTER_ROUTINES.
    /// </summary>
    public class Filters_And_Prop
    {
        /// <summary>
        /// Writes the propagation mode of one spot into frv, which is both input and output: a
        /// value already in frv is kept unless a later rule replaces it, so callers wanting a fresh
        /// verdict pass an empty string. freq is compared against MHz thresholds and qrb against
        /// kilometre thresholds; QsoDOY is the day of the year used by the seasonal rules. Results
        /// set here include MS, ES, AU, FAI, EME, TROPO, IONO, F2, GWAVE, BS, TEP, DIGI, SAT and
        /// UNKNOWN, plus whatever column 1 of the keyword table holds.
        /// </summary>
        public void GET_PROPAGATION_MODE(string spotinfo, string Spotcall2, double freq, double qrb, bool POSSIBLE_TEP, bool chkMissingHfLocs, double lat1, double lon1, double lat2, double lon2, int QsoDOY, ref string frv)
        {
            // All steps share one try block, so an exception from the settings, the table load or
            // the geomagnetic check stops classification at that point and the catch below decides
            // what frv holds on return.
            try
            {
                int i = 0;
                // Becomes 1 only when the meteor-scatter test below sets MS; the 2 m rules read it
                // so that a non-empty MS verdict is not forced to TROPO for spots marked with
                // '#S#'.
                int strIgnoreMsk = 0;
                // Set to 1 for ordinary spots and left at 0 only for spots carrying both WSJT
                // markers. At 0 the keyword table and Spotcall2 mapping are skipped entirely, and
                // the TEP and F2 seasonal rules on 6 m, 4 m and 2 m may replace any mode already
                // present instead of only an empty or UNKNOWN one.
                int strIgnoreSpots = 0;
                string tmpfv = null;
                // The option objects are fetched on every call, so a changed setting applies from
                // the next spot onward. ES_OPTIONS supplies the VHF distance limits (minimum and
                // maximum ES distance per band) and the switches that mark digital sub-bands as
                // DIGI or open the 2 m ES windows.
                var ES_OPTIONS = ES_THINGS.clsES_OPTIONS;
                // HF_ES_OPTIONS holds, per HF band from 10 m to 30 m, an enable flag and a minimum
                // and maximum ES distance; the integer limits are converted to double before each
                // comparison with qrb.
                var HF_ES_OPTIONS = ES_THINGS.clsHF_ES_OPTIONS;

                // meteor scatter modes in the spot => MS unless forced to auto
                if (spotinfo.IndexOf("MSK144") > -1 || spotinfo.IndexOf("FSK441") > -1 || spotinfo.IndexOf("JTMS") > -1)
                {
                    // The three mode names are searched case-sensitively in the raw text. With
                    // chkForceMskAuto set nothing happens here and the spot goes through the
                    // normal rules; otherwise MS is set now, though for non-WSJT spots the keyword
                    // table or Spotcall2 mapping below can still replace it, and long-distance
                    // band rules such as the HF and 4 m F2 steps can too.
                    if (!ES_OPTIONS.chkForceMskAuto)
                    {
                        frv = "MS";
                        // Remembered separately from frv because frv can be changed afterwards;
                        // the 2 m short-range rule uses this flag, not the current mode, to decide
                        // whether a '#S#' spot may be forced to TROPO.
                        strIgnoreMsk = 1;
                    }
                }
                // WSJT DECODES ONLY: BYPASS SPOT BAND CHECK IN RAW SPOT
                if (spotinfo.IndexOf("#S#") == -1 || spotinfo.IndexOf("-#") == -1)
                {
                    // A spot counts as a WSJT decode only when both '#S#' and '-#' appear; missing
                    // either one, as in plain cluster text, keeps the table lookup and Spotcall2
                    // mapping active.
                    strIgnoreSpots = 1; // NOT WSJT DECODE
                }

                // FIRST CHECK MEMORY ARRAY AND POPULATE IF NEEDED
                if (strIgnoreSpots == 1)
                {
                    // The table is read as two columns: column 0 is a search string and column 1
                    // the mode it implies. GetUpperBound(0) is the last row index, so a result
                    // below 2 means fewer than three rows (an empty array gives -1) and the table
                    // is loaded before use.
                    string[,] SpotArray = SPOT_FILTER_ROUTINES.GetArray;
                    if (SpotArray.GetUpperBound(0) < 2)
                    {
                        try
                        {
                            { new SPOT_FILTER_ROUTINES().POPULATE_MEMORY_TABLES();
                                // The table is fetched again after loading so the search below
                                // uses the rows as they stand after POPULATE_MEMORY_TABLES.
                                SpotArray = SPOT_FILTER_ROUTINES.GetArray;
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failed load is logged and the search continues with whatever rows
                            // the array already had; with none, the loop does nothing and the spot
                            // is classified by the later rules alone.
                            ERROR_THINGS objErrs = new ERROR_THINGS();
                            objErrs.ERR_HND("FLT.GET_PROPAGATION_MODE_MODE.SPOTFILTER(" + ex.ToString() + ")");
                        }
                    }
                    i = 0;
                    // Rows are scanned from the top and the first key found ends the search, so a
                    // key that also occurs inside a longer key must sit below it or the longer one
                    // is never reached.
                    for (i = 0; i <= SpotArray.GetUpperBound(0); i++)
                    {
                        tmpfv = SpotArray[i, 0];
                        // The spot is upper-cased and padded with one space at each end, so a key
                        // stored with surrounding spaces matches a whole word even at the very
                        // start or end of the text. Example: spot 'es 1850km' becomes ' ES 1850KM
                        // ', which contains ' ES '. The search itself is case-sensitive, so keys
                        // need to be upper case to match.
                        if ((" " + spotinfo.ToUpper() + " ").IndexOf(tmpfv) > -1)
                        {
                            // A table hit replaces whatever frv held, including an MS set just
                            // above or a mode passed in by the caller.
                            frv = SpotArray[i, 1];
                            break;
                        }
                    }
                    SpotArray = null;


                    // Spotcall2 is compared exactly and after the table, so these words override
                    // the table's result: MUF, ES and SPORADIC all become ES, AURORA becomes AU,
                    // CQMS becomes MS, and FAI, EME, TROPO and IONO map to themselves. Any other
                    // value leaves frv as it was.
                    if (Spotcall2 == "MUF")
                    {
                        frv = "ES";
                    }
                    else if (Spotcall2 == "ES")
                    {
                        frv = "ES";
                    }
                    else if (Spotcall2 == "SPORADIC")
                    {
                        frv = "ES";
                    }
                    else if (Spotcall2 == "AURORA")
                    {
                        frv = "AU";
                    }
                    else if (Spotcall2 == "FAI")
                    {
                        frv = "FAI";
                    }
                    else if (Spotcall2 == "EME")
                    {
                        frv = "EME";
                    }
                    else if (Spotcall2 == "TROPO")
                    {
                        frv = "TROPO";
                    }
                    else if (Spotcall2 == "IONO")
                    {
                        frv = "IONO";
                    }
                    else if (Spotcall2 == "CQMS")
                    {
                        frv = "MS";
                    }

                    // An AUE verdict, whether from the table or from the caller, is reported as ES
                    // from here on.
                    if (frv == "AUE")
                    {
                        frv = "ES";
                    }

                    // MUF in the spot text on 50 - 300 MHz => ES
                    if (Spotcall2.ToUpper().IndexOf("MUF") > -1 && freq >= 50d && freq <= 300d)
                    {
                        // Catches MUF in another letter case or inside a longer word, e.g. 'muf'
                        // or 'MUF50', but only between 50 and 300 MHz and only when no mode has
                        // been settled yet; an exact 'MUF' was already mapped to ES above.
                        if (string.IsNullOrEmpty(frv) || frv == "UNKNOWN")
                            frv = "ES";
                    }
                }


                // HF
                if (freq < 33d)
                {
                    // localised HF spots
                    if (qrb < 1d)
                    {
                        // Spots under 1 km, including a distance of 0, are treated as local. With
                        // chkMissingHfLocs set an empty verdict becomes UNKNOWN so the spot drops
                        // out of the HF results; without it an empty or UNKNOWN verdict defaults
                        // to F2.
                        if (string.IsNullOrEmpty(frv) && chkMissingHfLocs)
                        {
                            // missing grid square
                            frv = "UNKNOWN";
                        }
                        else if (string.IsNullOrEmpty(frv) || frv == "UNKNOWN")
                        {
                            // Only reached when chkMissingHfLocs is off or frv was already
                            // UNKNOWN; an UNKNOWN passed in therefore also turns into F2 here.
                            frv = "F2";
                        }
                        // if missing grid square, miss out the local spots
                        else if (frv == "ES" && chkMissingHfLocs)
                        {
                            // An ES verdict is withdrawn under the missing-locator option, because
                            // a zero distance cannot support it.
                            frv = "UNKNOWN";
                        }
                        else if (freq < 4d)
                        {
                            // Any other mode already set, such as F2 or MS from the table, is
                            // replaced by GWAVE below 4 MHz. Example: frv 'MS' at 3.5 MHz and 0 km
                            // → GWAVE.
                            frv = "GWAVE";
                        }
                        else
                        {
                            // From 4 MHz up the same leftover modes become TROPO. Example: frv
                            // 'ES' at 7 MHz with the missing-locator option off → TROPO.
                            frv = "TROPO";
                        }
                    }

                    else if (qrb < 80d)
                    {
                        // Between 1 and 80 km an ES, empty or UNKNOWN verdict at 4 MHz or above
                        // becomes TROPO. Every other case becomes GWAVE, including ES below 4 MHz
                        // and any other mode at any frequency. Example: frv 'F2' at 14 MHz and 50
                        // km → GWAVE.
                        if ((frv == "ES" || string.IsNullOrEmpty(frv) || frv == "UNKNOWN") && freq >= 4d)
                        {
                            // local (DX < 80km) ES rarely seen or heard
                            frv = "TROPO";
                        }
                        else // 160/80, assume 'GWAVE'
                        {
                            frv = "GWAVE";
                        }
                    }
                    else if ((string.IsNullOrEmpty(frv) || frv == "UNKNOWN") && qrb < 100d)
                    {
                        // force local tropo
                        frv = "TROPO";
                    }
                    // 10m
                    else if (frv == "ES" && qrb >= 100d && qrb <= System.Convert.ToDouble(HF_ES_OPTIONS.int10mMax) && freq >= 27d && freq < 31d && HF_ES_OPTIONS.bln10m)
                    {
                        // allow 10m
                    }
                    else if (string.IsNullOrEmpty(frv) && qrb >= System.Convert.ToDouble(HF_ES_OPTIONS.int10mMin) && qrb <= System.Convert.ToDouble(HF_ES_OPTIONS.int10mMax) && freq >= 27d && freq < 31d && HF_ES_OPTIONS.bln10m)
                    {
                        // allow 10m
                        frv = "ES";
                    }
                    else if (string.IsNullOrEmpty(frv) && qrb < System.Convert.ToDouble(HF_ES_OPTIONS.int10mMin) && qrb > 79d && freq >= 27d && freq < 31d && HF_ES_OPTIONS.bln10m)
                    {
                        // below the 10m ES minimum
                        frv = "TROPO";
                    }

                    else if ((string.IsNullOrEmpty(frv) || frv == "ES") && qrb >= System.Convert.ToDouble(HF_ES_OPTIONS.int12mMin) && qrb <= System.Convert.ToDouble(HF_ES_OPTIONS.int12mMax) && freq >= 22d && freq < 27d && HF_ES_OPTIONS.bln12m)
                    {
                        // allow 12m
                        frv = "ES";
                    }
                    else if ((string.IsNullOrEmpty(frv) || frv == "ES") && qrb >= System.Convert.ToDouble(HF_ES_OPTIONS.int15mMin) && qrb <= System.Convert.ToDouble(HF_ES_OPTIONS.int15mMax) && freq >= 20d && freq < 22d && HF_ES_OPTIONS.bln15m)
                    {
                        // allow 15m
                        frv = "ES";
                    }
                    else if ((string.IsNullOrEmpty(frv) || frv == "ES") && qrb >= System.Convert.ToDouble(HF_ES_OPTIONS.int17mMin) && qrb <= System.Convert.ToDouble(HF_ES_OPTIONS.int17mMax) && freq >= 16d && freq < 20d && HF_ES_OPTIONS.bln17m)
                    {
                        // allow 17m
                        frv = "ES";
                    }
                    else if ((string.IsNullOrEmpty(frv) || frv == "ES") && qrb >= System.Convert.ToDouble(HF_ES_OPTIONS.int20mMin) && qrb <= System.Convert.ToDouble(HF_ES_OPTIONS.int20mMax) && freq >= 12d && freq < 16d && HF_ES_OPTIONS.bln20m)
                    {
                        // allow 20m
                        frv = "ES";
                    }
                    else if ((string.IsNullOrEmpty(frv) || frv == "ES") && qrb >= System.Convert.ToDouble(HF_ES_OPTIONS.int30mMin) && qrb <= System.Convert.ToDouble(HF_ES_OPTIONS.int30mMax) && freq >= 10d && freq < 12d && HF_ES_OPTIONS.bln30m)
                    {
                        // allow 30m
                        frv = "ES";
                    }

                    else if (frv == "ES")
                    {
                        // Only ES verdicts that none of the enabled per-band windows above claimed
                        // reach here; those windows (10 m 27–31, 12 m 22–27, 15 m 20–22, 17 m
                        // 16–20, 20 m 12–16, 30 m 10–12 MHz) keep or set ES inside their
                        // configured distance limits. This ladder then keeps ES from 100 km under
                        // 10 MHz, from 150 km under 20 MHz, or from 200 km otherwise, up to 12000
                        // km; shorter paths become BS and longer ones F2. Example: ES at 14 MHz
                        // and 120 km fails all three tests → BS.
                        if (qrb >= 100d && qrb < 12000d && freq < 10d)
                        {
                            // LIKELY ES below 10 MHz
                            frv = "ES";
                        }
                        else if (qrb >= 150d && qrb < 12000d && freq < 20d)
                        {
                            // LIKELY ES 10 - 20 MHz
                            frv = "ES";
                        }
                        else if (qrb >= 200d && qrb < 12000d)
                        {
                            // LIKELY ES 20 - 33 MHz
                            frv = "ES";
                        }
                        else if (qrb < 200d)
                        {
                            // all short range => BS
                            frv = "BS";
                        }
                        else
                        {
                            // beyond 12000 km => F2
                            frv = "F2";
                        }
                    }


                    // OTHERWISE, THE REST ARE F2 and NOT UNKNOWN
                    else if (qrb > 5200d && frv != "TEP" && frv != "F1" && frv != "EME")
                    {
                        // Beyond 5200 km on HF any mode other than TEP, F1 or EME is replaced by
                        // F2, including MS, TROPO or AU from the table, and an empty or UNKNOWN
                        // spot gets F2 here too. Example: frv 'MS' at 14 MHz and 6000 km → F2.
                        frv = "F2";
                    }
                    else if (string.IsNullOrEmpty(frv) || frv == "UNKNOWN")
                    {
                        // Empty or UNKNOWN spots under 100 km were settled by the branches above,
                        // as were empty 10 m spots between 80 km and the 10 m ES minimum, so this
                        // sorts the remaining longer paths: beyond 2300 km F2, under 200 km from
                        // 21 MHz TROPO, under 150 km from 10 MHz TROPO, otherwise F2. Example: 7
                        // MHz at 500 km → F2; 24 MHz at 180 km with the 12 m window disabled →
                        // TROPO.
                        if (qrb > 2300d)
                        {
                            frv = "F2";
                        }
                        // SHORT RANGE LOCAL
                        else if (qrb < 200d && freq >= 21d)
                        {
                            frv = "TROPO";
                        }
                        else if (qrb < 150d && freq >= 10d)
                        {
                            frv = "TROPO";
                        }
                        else if (qrb < 100d && freq < 2d)
                        {
                            frv = "GWAVE";
                        }
                        else if (qrb < 100d && freq < 7d)
                        {
                            frv = "ES";
                        }
                        else if (qrb < 100d && freq < 29d)
                        {
                            frv = "TROPO";
                        }
                        else
                        {
                            frv = "F2";
                        }
                    }
                }

                // 6M
                else if (freq < 70d)
                {
                    // no distance => UNKNOWN SPOT
                    if (qrb == 0d)
                    {
                        // Frequencies from 33 up to 70 MHz all use these 6 m rules, so 8 m spots
                        // are judged the same way. A zero distance cannot be judged, so only an
                        // empty verdict is filled in with UNKNOWN and any mode already present is
                        // kept.
                        if (string.IsNullOrEmpty(frv))
                            frv = "UNKNOWN";
                    }
                    else if (qrb > 0d && qrb < 110d)
                    {
                        //local station - tropo
                        if ((frv == "ES" || frv == "UNKNOWN" || string.IsNullOrEmpty(frv)))
                        {
                            // Under 110 km ES, UNKNOWN and empty verdicts become TROPO; other
                            // modes such as MS, AU or FAI are left as they are.
                            frv = "TROPO";
                        }
                    }
                    else
                    {
                        // summer/winter, possible TEP
                        if (qrb > 4500d && POSSIBLE_TEP)
                        {
                            // TEP needs a path over 4500 km, POSSIBLE_TEP from the caller, and a
                            // day before 151 or after 230. A spot the code treats as a WSJT decode
                            // (strIgnoreSpots 0) has any existing mode replaced; otherwise only an
                            // empty or UNKNOWN verdict changes.
                            if (QsoDOY < 151 || QsoDOY > 230)
                            {
                                if ((string.IsNullOrEmpty(frv) || frv == "UNKNOWN" || strIgnoreSpots == 0))
                                {
                                    frv = "TEP";
                                }
                            }
                        }

                        // When the caller says TEP is not possible, long paths before day 121 or
                        // after day 243 become F2 if the verdict is empty, already TEP, or a WSJT
                        // decode; this is the step that turns a TEP from the table or caller into
                        // F2 in winter.
                        if (qrb > 4500d && POSSIBLE_TEP == false)
                        {
                            if (QsoDOY < 121 || QsoDOY > 243)
                            {
                                if ((string.IsNullOrEmpty(frv) || frv == "TEP" || strIgnoreSpots == 0))
                                {
                                    frv = "F2";
                                }
                            }
                        }

                        if (qrb > 4500d)
                        {
                            if (QsoDOY >= 121 || QsoDOY <= 243)
                            {
                                // A long path still undecided becomes ES only while it is also
                                // shorter than the configured 6 m ES maximum distance.
                                if ((string.IsNullOrEmpty(frv) || frv == "UNKNOWN"))
                                {
                                    if (qrb < ES_OPTIONS.txt_6m_MAX_QRB)
                                    {
                                        frv = "ES"; // SUMMER POSSIBLE 6M ES
                                    }
                                }
                            }
                        }

                        // Beyond txt_6m_MAX_QRB ES is treated as implausible and an undecided spot
                        // is called F2. Within it, an undecided spot reaching txt_6m_MIN_QRB may
                        // become DIGI or ES, and anything still undecided falls to TROPO. A
                        // minimum of 0 switches the DIGI and ES step off.
                        if (qrb > ES_OPTIONS.txt_6m_MAX_QRB)
                        {
                            // ES NOT REASONABLE!
                            if (string.IsNullOrEmpty(frv) || frv == "UNKNOWN")
                                frv = "F2";
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(frv) || frv == "UNKNOWN")
                            {
                                if (qrb >= ES_OPTIONS.txt_6m_MIN_QRB && ES_OPTIONS.txt_6m_MIN_QRB > 0)
                                {
                                    // Example with a 500 km minimum and 2500 km maximum: an
                                    // undecided spot at 1500 km on 50.313 MHz lies above the
                                    // 50.26–50.3 MHz window and becomes ES; at 50.28 MHz with
                                    // chkES_50JT6M set it becomes DIGI; at 300 km it is below the
                                    // minimum and ends as TROPO.
                                    if (freq >= 50.26d && freq <= 50.3d && ES_OPTIONS.chkES_50JT6M)
                                    {
                                        // force digi/beacons
                                        frv = "DIGI";
                                    }
                                    else if (string.IsNullOrEmpty(frv) || frv == "UNKNOWN")
                                    {
                                        frv = "ES";
                                    }
                                }
                            }

                            // Also catches an UNKNOWN passed in by the caller or the table, so
                            // within the maximum distance only an explicit mode survives this
                            // branch.
                            if (string.IsNullOrEmpty(frv) || frv == "UNKNOWN")
                                frv = "TROPO";
                        }
                    }
                }

                // 4M
                else if (freq < 108.1d)
                {
                    // no distance => UNKNOWN SPOT
                    if (qrb == 0d)
                    {
                        // From 70 up to 108.1 MHz the 6 m pattern is repeated with a 280 km local
                        // limit; a zero distance only fills in UNKNOWN for an empty verdict.
                        if (string.IsNullOrEmpty(frv))
                        {
                            frv = "UNKNOWN";
                        }
                    }


                    else if (qrb > 0d && qrb < 280d)
                    {
                        //local station - tropo
                        if ((frv == "ES" || frv == "UNKNOWN" || string.IsNullOrEmpty(frv)))
                        {
                            // Under 280 km ES, UNKNOWN and empty verdicts become TROPO, so short 4
                            // m paths never report ES.
                            frv = "TROPO";
                        }
                    }
                    else
                    {
                        // summer/winter, possible TEP
                        if (qrb > 4500d && POSSIBLE_TEP)
                        {
                            // Same TEP test as on 6 m: over 4500 km, POSSIBLE_TEP set, day before
                            // 151 or after 230, and either undecided or a WSJT decode.
                            if (QsoDOY < 151 || QsoDOY > 230)
                            {
                                if ((string.IsNullOrEmpty(frv) || frv == "UNKNOWN" || strIgnoreSpots == 0))
                                {
                                    frv = "TEP";
                                }
                            }
                        }

                        if (qrb > 5200d)
                        {
                            // Over 5200 km every mode except TEP, F1, EME or SAT is forced to F2,
                            // including ES, MS and TROPO; a TEP set just above survives because it
                            // is excluded.
                            if (frv != "TEP" && frv != "F1" && frv != "EME" && frv != "SAT")
                            {
                                // long distance => F2
                                frv = "F2";
                            }
                        }
                        else if (string.IsNullOrEmpty(frv) || frv == "UNKNOWN")
                        {
                            // Between 280 and 5200 km an undecided spot becomes DIGI inside
                            // 70.26–70.295 MHz when chkES_70JT6M is set, TROPO below
                            // txt_4m_MIN_QRB, or ES at or above it when that minimum is positive.
                            // Example with an 800 km minimum: 70.2 MHz at 1200 km → ES; at 600 km
                            // → TROPO.
                            if (freq >= 70.26d && freq <= 70.295d && ES_OPTIONS.chkES_70JT6M)
                            {
                                // force digi/beacons
                                frv = "DIGI";
                            }
                            else if (qrb < ES_OPTIONS.txt_4m_MIN_QRB)
                            {
                                frv = "TROPO";
                            }
                            else if (qrb >= ES_OPTIONS.txt_4m_MIN_QRB && ES_OPTIONS.txt_4m_MIN_QRB > 0)
                            {
                                frv = "ES";
                            }

                            // Only an empty value falls back to TROPO; an UNKNOWN that none of the
                            // tests above changed, which happens when the minimum is 0 outside the
                            // DIGI window, stays UNKNOWN.
                            if (string.IsNullOrEmpty(frv))
                                frv = "TROPO";
                        }
                    }
                }



                // 2M
                else if (freq < 150d)
                {
                    // no distance => UNKNOWN SPOT
                    if (qrb == 0d)
                    {
                        // From 108.1 up to 150 MHz the 2 m rules apply; a zero distance fills in
                        // UNKNOWN for an empty verdict, and the sub-band steps below then skip it
                        // because it is no longer empty.
                        if (string.IsNullOrEmpty(frv))
                        {
                            // set to UNKNOWN
                            frv = "UNKNOWN";
                        }
                    }


                    else if (qrb > 0d && qrb < 700d)
                    {
                        // short range => ALL BECOME TROPO INCLUDING UNKNOWN
                        if ((frv == "ES" || frv == "UNKNOWN" || string.IsNullOrEmpty(frv)))
                        {
                            // Under 700 km an ES, UNKNOWN or empty verdict becomes TROPO, and no
                            // later 2 m step sets ES on a non-empty verdict, so short 2 m paths
                            // never report ES.
                            frv = "TROPO";
                        }
                    }
                    else if (qrb < ES_OPTIONS.txt_2m_MIN_QRB || ES_OPTIONS.txt_2m_MIN_QRB == 0)
                    {
                        // Applies from 700 km up to the 2 m ES minimum, or at every distance from
                        // 700 km when that minimum is 0. An empty verdict becomes TROPO, and a
                        // spot whose text contains '#S#' is forced to TROPO too unless the
                        // meteor-scatter test set MS. Example: a '#S#' spot arriving as ES at 900
                        // km with a 1200 km minimum → TROPO.
                        if ((string.IsNullOrEmpty(frv) || spotinfo.IndexOf("#S#") > -1) && (strIgnoreMsk == 0 || string.IsNullOrEmpty(frv)))
                        {
                            // WSJT DECODES: FORCE TROPO OVER SPORADIC
                            frv = "TROPO";
                        }
                    }
                    else if (qrb > 5200d)
                    {
                        // not F2, as MS cannot be ruled out
                        if (string.IsNullOrEmpty(frv))
                            frv = "UNKNOWN";
                    }

                    // The digital sub-band rules only touch a verdict that is still empty:
                    // 144.345–144.4 MHz with chkES_144WSJT and 144.1–144.15 MHz with chkES_144JT65
                    // become DIGI.
                    if (string.IsNullOrEmpty(frv))
                    {
                        // digital sub-bands
                        if (freq >= 144.345d)
                        {
                            if (freq <= 144.4d && ES_OPTIONS.chkES_144WSJT)
                            {
                                frv = "DIGI";
                            }
                        }
                        else if (freq >= 144.1d && freq <= 144.15d && ES_OPTIONS.chkES_144JT65)
                        {
                            frv = "DIGI";
                        }
                    }

                    if (string.IsNullOrEmpty(frv))
                    {
                        // Three ES windows, 144.26–144.34 MHz, strictly between 144.045 and
                        // 144.065 MHz, and 144.165–144.24 MHz, each need their own switch, a
                        // positive 2 m minimum and a distance at or above it; the day then picks
                        // ES for days 100 to 228 and TROPO otherwise. The windows do not overlap,
                        // so at most one fires. Example with a 1000 km minimum: 144.300 MHz at
                        // 1500 km on day 180 → ES, on day 300 → TROPO.
                        if (freq >= 144.26d && freq <= 144.34d && qrb >= ES_OPTIONS.txt_2m_MIN_QRB && ES_OPTIONS.txt_2m_MIN_QRB > 0 && ES_OPTIONS.chkES_144300)
                        {
                            // and day of year is for ES paths.
                            if (QsoDOY >= 100 & QsoDOY <= 228)
                            {
                                frv = "ES"; // summer es
                            }
                            else
                            {
                                frv = "TROPO"; // outside the ES season
                            }
                        }

                        if (freq > 144.045d && freq < 144.065d && qrb >= ES_OPTIONS.txt_2m_MIN_QRB && ES_OPTIONS.txt_2m_MIN_QRB > 0 && ES_OPTIONS.chkES_144050)
                        {
                            // and day of year is for ES paths.
                            if (QsoDOY >= 100 & QsoDOY <= 228)
                            {
                                frv = "ES"; // summer es
                            }
                            else
                            {
                                frv = "TROPO"; // outside the ES season
                            }
                        }

                        if (freq >= 144.165d && freq <= 144.240d && qrb >= ES_OPTIONS.txt_2m_MIN_QRB && ES_OPTIONS.txt_2m_MIN_QRB > 0 && ES_OPTIONS.chkES_144200)
                        {
                            // and day of year is for ES paths.
                            if (QsoDOY >= 100 & QsoDOY <= 228)
                            {
                                frv = "ES"; // summer es
                            }
                            else
                            {
                                frv = "TROPO"; // outside the ES season
                            }
                        }
                    }

                    // 144.155 - 144.500 beyond 4000 km => TEP or F2
                    if (freq >= 144.155d && freq <= 144.5d && qrb > 4000d)
                    {
                        // From 144.155 to 144.5 MHz beyond 4000 km, a TEP-capable path before day
                        // 151 or after day 230 becomes TEP when undecided or a WSJT decode;
                        // anything still empty or UNKNOWN then becomes F2, which also replaces the
                        // UNKNOWN set by the over-5200 km step.
                        if (POSSIBLE_TEP)
                        {
                            if (QsoDOY < 151 || QsoDOY > 230)
                            {
                                if ((string.IsNullOrEmpty(frv) || frv == "UNKNOWN" || strIgnoreSpots == 0))
                                {
                                    frv = "TEP";
                                }
                            }
                        }

                        if (string.IsNullOrEmpty(frv) || frv == "UNKNOWN")
                            frv = "F2";
                    }

                    // Whatever is still empty or UNKNOWN on 2 m ends as TROPO, including the
                    // UNKNOWN from a zero distance and from the over-5200 km step outside
                    // 144.155–144.5 MHz. Example: undecided 144.050 MHz at 6000 km arrives here as
                    // UNKNOWN and leaves as TROPO.
                    if (string.IsNullOrEmpty(frv) || frv == "UNKNOWN")
                        frv = "TROPO";
                }


                // 70cm
                else if (freq < 240d)
                {
                    // no distance => UNKNOWN SPOT
                    if (qrb == 0d)
                    {
                        // From 150 up to 240 MHz the rules are short; a zero distance fills in
                        // UNKNOWN for an empty verdict.
                        if (string.IsNullOrEmpty(frv))
                        {
                            frv = "UNKNOWN";
                        }
                    }


                    else if (qrb > 0d && qrb < 1399d)
                    {
                        // short range ES => TROPO
                        if (frv == "ES")
                        {
                            // Below 1399 km only ES is rewritten, to TROPO; an empty verdict is
                            // left alone here and becomes UNKNOWN in the final stage. Example:
                            // undecided at 500 km → UNKNOWN, undecided at 1500 km → TROPO.
                            frv = "TROPO";
                        }
                    }
                    else if (string.IsNullOrEmpty(frv) || frv == "UNKNOWN")
                    {
                        frv = "TROPO";
                    }
                }

                // OTHER FREQUENCY BANDS (IF ANY)
                else if (freq >= 240d)
                {
                    // no distance
                    if (qrb == 0d)
                    {
                        // From 240 MHz up an ES verdict never survives: every branch below
                        // replaces it with UNKNOWN. With no distance an undecided spot is taken as
                        // TROPO, unlike the lower ranges, which use UNKNOWN.
                        if (string.IsNullOrEmpty(frv))
                        {
                            // OFTEN TROPO ASSUMED!!!
                            frv = "TROPO";
                        }
                        else if (frv == "ES")
                        {
                            // ERROR CHECK
                            frv = "UNKNOWN";
                        }
                    }
                    else if (freq >= 500d && qrb > 3000d)
                    {
                        // long distance above 500 MHz => SAT
                        if (string.IsNullOrEmpty(frv) || frv == "UNKNOWN")
                        {
                            // At 500 MHz and above, paths over 3000 km are taken as satellite when
                            // undecided; between 240 and 500 MHz the same needs over 4500 km.
                            // Example: undecided 1296 MHz at 4000 km → SAT, 432 MHz at 4000 km →
                            // TROPO.
                            frv = "SAT";
                        }
                        else if (frv == "ES") // impossible on this band!
                        {
                            frv = "UNKNOWN";
                        }
                    }
                    else if (qrb > 4500d)
                    {
                        // long distance => SAT
                        if (string.IsNullOrEmpty(frv) || frv == "UNKNOWN")
                        {
                            frv = "SAT";
                        }
                        else if (frv == "ES") // impossible on this band!
                        {
                            frv = "UNKNOWN";
                        }
                    }

                    else if (string.IsNullOrEmpty(frv) || frv == "UNKNOWN")
                    {
                        // assume following for any other frequencies, including shf
                        frv = "TROPO";
                    }
                    else if (frv == "ES") // impossible on this band!
                    {
                        frv = "UNKNOWN";
                    }
                }
                // frequency not comparable
                else if (frv == "ES")
                {
                    // Every real frequency falls into one of the ranges above, so this is reached
                    // only for NaN, since every comparison with NaN is false. ES becomes UNKNOWN;
                    // an undecided spot becomes TROPO up to 3000 km and UNKNOWN beyond.
                    frv = "UNKNOWN";
                }
                else if (string.IsNullOrEmpty(frv) || frv == "UNKNOWN")
                {
                    if (qrb <= 3000d)
                    {
                        frv = "TROPO";
                    }
                    else
                    {
                        frv = "UNKNOWN";
                    }
                }

                // *****************************FINAL STAGE OF CHECKS BEFORE EXIT *************************
                if (string.IsNullOrEmpty(frv))
                {
                    // Final normalisation: an empty or null frv always leaves the normal path as
                    // UNKNOWN.
                    frv = "UNKNOWN";
                }
                else if (frv == "TEP" && POSSIBLE_TEP == false)
                {
                    // UNKNOWN UNTIL GEO CHECK RETURNED FOR SPECIFIC LAT/LON CO-ORDINATES
                    frv = "UNKNOWN";
                    // BUT CHANGE BACK IF GEO CHECK SAYS THE PATH MAY BE TEP.
                    if (qrb > 2000d)
                    {
                        // A TEP verdict while POSSIBLE_TEP is false can only come from the caller
                        // or the keyword table, since the band rules set TEP only when the flag is
                        // true. It is held as UNKNOWN and restored only if GEO_MAG confirms the
                        // path, and only paths over 2000 km are checked. The result overwrites the
                        // local copy of POSSIBLE_TEP alone. Example: TEP at 1500 km → UNKNOWN
                        // without calling GEO_MAG.
                        GEO_MAG objGEO = new GEO_MAG();
                        POSSIBLE_TEP = objGEO.TEP_CHECK_GEO(lat1, lon1, lat2, lon2);
                        if (POSSIBLE_TEP == true)
                        {
                            frv = "TEP";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The log message carries the spot text, Spotcall2, frequency and distance. frv
                // keeps any partial result reached before the failure and is set to UNKNOWN only
                // when still empty.
                ERROR_THINGS objErrs = new ERROR_THINGS();
                objErrs.ERR_HND("FLT.GET_PROPAGATION_MODE_MODE(" + spotinfo + ", " + Spotcall2 + ", " + freq.ToString() + ", " + qrb.ToString() + " - "
                                           + ex.ToString() + ")");

                if (string.IsNullOrEmpty(frv))
                {
                    frv = "UNKNOWN";
                }
            }
        }

        /// <summary>
        /// Maps a frequency in MHz to a band name; each band runs from the previous threshold up
        /// to, but not including, its own. Examples: 14.074 → '20m', 10.136 → '30m' (8–14), 50.313
        /// → '6m' (46–55), 144.3 → '2m', 432 → '70cm', 1296 → '23cm'. These are the names
        /// GET_DXC_SPOT_COLOUR and CABRILLO_FREQ expect.
        /// </summary>
        public string GET_FREQUENCY_BAND(double dblFreq)
        {
            try
            {
                // Zero and negative values are rejected before the ladder, which would otherwise
                // label them 'LF'.
                if (dblFreq <= 0d)
                {
                    return "ERROR";
                }

                if (dblFreq < 0.53d)
                {
                    return "LF";
                }
                else if (dblFreq < 1.7d)
                {
                    return "MF";
                }

                // From 1.7 MHz the amateur-band ladder takes over, and a value exactly on a
                // threshold belongs to the next band up, e.g. 2.0 → '80m' and 16.0 → '17m'.
                if (dblFreq < 2d)
                {
                    return "160m";
                }
                else if (dblFreq < 4d)
                {
                    return "80m";
                }
                else if (dblFreq < 6d)
                {
                    return "60m";
                }
                else if (dblFreq < 8d)
                {
                    return "40m";
                }
                else if (dblFreq < 14d)
                {
                    return "30m";
                }
                else if (dblFreq < 16d)
                {
                    return "20m";
                }
                else if (dblFreq < 20d)
                {
                    return "17m";
                }
                else if (dblFreq < 24d)
                {
                    return "15m";
                }
                else if (dblFreq < 28d)
                {
                    return "12m";
                }
                else if (dblFreq < 33d)
                {
                    return "10m";
                }
                else if (dblFreq < 46d)
                {
                    return "8m";
                }
                else if (dblFreq < 55d)
                {
                    return "6m";
                }
                else if (dblFreq < 80d)
                {
                    return "4m";
                }
                else if (dblFreq < 125.00001d)
                {
                    // The 125.00001 limit keeps exactly 125 MHz in '3m' rather than '2m'.
                    return "3m";
                }
                else if (dblFreq < 149d)
                {
                    return "2m";
                }
                else if (dblFreq < 300d)
                {
                    // From 149 up to 300 MHz the name is '1m'. GET_FREQ_RANGE and IS_VALID_FREQ
                    // draw their '2m' window up to 180 MHz, so a spot at 150 MHz is named '1m'
                    // here yet passes a '2m' selection there.
                    return "1m";
                }
                else if (dblFreq < 1000d)
                {
                    return "70cm";
                }
                else if (dblFreq < 2000d)
                {
                    return "23cm";
                }
                else if (dblFreq < 3000d)
                {
                    return "13cm";
                }
                else if (dblFreq < 5500d)
                {
                    return "8cm";
                }
                else if (dblFreq < 10000d)
                {
                    return "6cm";
                }
                else if (dblFreq < 13000d)
                {
                    return "3cm";
                }
                else if (dblFreq >= 12999d)
                {
                    // Every real value reaching this test is at least 13000, so 'SHF' covers all
                    // higher frequencies; a NaN input fails every comparison and returns 'ERROR'.
                    return "SHF";
                }
                else
                {
                    return "ERROR";
                }
            }
            catch (Exception ex)
            {
                ERROR_THINGS objErrs = new ERROR_THINGS();
                objErrs.ERR_HND("FLT.GET_FREQUENCY_BAND(" + dblFreq.ToString() + "-" + ex.ToString() + ")");
                return "ERROR";
            }
        }

        // WORK OUT FREQUENCY RANGE FROM BAND TEXT-STRINGS
        public string GET_FREQ_RANGE(string band, string searchtype)
        {
            // Builds a filter fragment for a band selection name: 'DXC' and 'DXC CALCS' test the
            // Spot_Freq column, 'ES CALCS' the Freq column, with limits written as quoted literals
            // and a space at each end of the fragment. A band or searchtype with no branch returns
            // 'ERROR', as does a null band, whose ToUpper throws into the catch. Example: ('20m',
            // 'DXC') → " (Spot_Freq>'12' AND Spot_Freq<='16') ".
            try
            {
                // fixed for 10m up/12m up
                if (band.ToUpper() == "10MUP")
                {
                    // Only the compact forms '10MUP' and '12MUP', in any letter case, are
                    // rewritten to the spaced names the branches compare against; every other name
                    // must match its branch exactly, case included.
                    band = "10m up";
                }

                if (band.ToUpper() == "12MUP")
                {
                    band = "12m up";
                }

                // 12M up
                if (band == "12m up")
                {
                    // Each branch returns only for the three known search types; any other
                    // searchtype, including null, falls out of the whole chain to the final
                    // 'ERROR'.
                    if (searchtype == "DXC" | searchtype == "DXC CALCS")
                    {
                        return " (Spot_Freq>'23') ";
                    }
                    else if (searchtype == "ES CALCS")
                    {
                        return " (Freq>'23') ";
                    }
                }

                // 10M up
                else if (band == "10m up")
                {
                    if (searchtype == "DXC" | searchtype == "DXC CALCS")
                    {
                        return " (Spot_Freq>'27') ";
                    }
                    else if (searchtype == "ES CALCS")
                    {
                        return " (Freq>'27') ";
                    }
                }

                // 4M Up
                else if (band == "4m up")
                {
                    if (searchtype == "DXC" | searchtype == "DXC CALCS")
                    {
                        return " (Spot_Freq>'60') ";
                    }
                    else if (searchtype == "ES CALCS")
                    {
                        return " (Freq>'60') ";
                    }
                }

                // 2M Up
                else if (band == "2m up")
                {
                    if (searchtype == "DXC" | searchtype == "DXC CALCS")
                    {
                        return " (Spot_Freq>'143') ";
                    }
                    else if (searchtype == "ES CALCS")
                    {
                        return " (Freq>'143') ";
                    }
                }

                // UHF+
                else if (band == "UHF+")
                {
                    if (searchtype == "DXC" | searchtype == "DXC CALCS")
                    {
                        return " (Spot_Freq>'300') ";
                    }
                    else if (searchtype == "ES CALCS")
                    {
                        return " (Freq>'300') ";
                    }
                }
                // LF
                else if (band == "LF")
                {
                    if (searchtype == "DXC" | searchtype == "DXC CALCS")
                    {
                        // For each name both methods handle, the DXC fragment uses the same bounds
                        // as IS_VALID_FREQ, lower limit excluded and upper limit included; a few
                        // ES CALCS fragments include their lower limit with >= instead.
                        return " (Spot_Freq>'0' AND Spot_Freq<='0.529') ";
                    }
                    else if (searchtype == "ES CALCS")
                    {
                        return " (Freq>'0' AND Freq<='0.529') ";
                    }
                }

                // MF
                else if (band == "MF")
                {
                    if (searchtype == "DXC" | searchtype == "DXC CALCS")
                    {
                        return " (Spot_Freq>'0.529' AND Spot_Freq<='1.7') ";
                    }
                    else if (searchtype == "ES CALCS")
                    {
                        return " (Freq>'0.529' AND Freq<='1.7') ";
                    }
                }

                // HF
                else if (band == "HF")
                {
                    if (searchtype == "DXC" | searchtype == "DXC CALCS")
                    {
                        // 'HF' runs from above 0 to 30 MHz, so it overlaps the LF and MF
                        // selections.
                        return " (Spot_Freq>'0' AND Spot_Freq<='30') ";
                    }
                    else if (searchtype == "ES CALCS")
                    {
                        return " (Freq>'0' AND Freq<='30') ";
                    }
                }

                // VHF+
                else if (band == "VHF+")
                {
                    if (searchtype == "DXC" | searchtype == "DXC CALCS")
                    {
                        // 'VUS' gives the same range as 'VHF+' in both fragments; it is not among
                        // the names ARRAY_BANDS offers.
                        return " (Spot_Freq>'30') ";
                    }
                    else if (searchtype == "ES CALCS")
                    {
                        return " (Freq>'30') ";
                    }
                }

                // VUS
                else if (band == "VUS")
                {
                    if (searchtype == "DXC" | searchtype == "DXC CALCS")
                    {
                        return " (Spot_Freq>'30') ";
                    }
                    else if (searchtype == "ES CALCS")
                    {
                        return " (Freq>'30') ";
                    }
                }

                // VHF
                else if (band == "VHF")
                {
                    if (searchtype == "DXC" | searchtype == "DXC CALCS")
                    {
                        return " (Spot_Freq>'30' AND Spot_Freq<='300') ";
                    }
                    else if (searchtype == "ES CALCS")
                    {
                        return " (Freq>'30' AND Freq<='300') ";
                    }
                }

                // UHF
                else if (band == "UHF")
                {
                    if (searchtype == "DXC" | searchtype == "DXC CALCS")
                    {
                        return " (Spot_Freq>'300' AND Spot_Freq<='1000') ";
                    }
                    else if (searchtype == "ES CALCS")
                    {
                        return " (Freq>='300' AND Freq<='1000') ";
                    }
                }

                // SHF
                else if (band == "SHF")
                {
                    if (searchtype == "DXC" | searchtype == "DXC CALCS")
                    {
                        return " (Spot_Freq>'1000') ";
                    }
                    else if (searchtype == "ES CALCS")
                    {
                        return " (Freq>'1000') ";
                    }
                }

                // 13cm Up
                else if (band == "13cm up")
                {
                    if (searchtype == "DXC" | searchtype == "DXC CALCS")
                    {
                        return " (Spot_Freq>'1600') ";
                    }
                    else if (searchtype == "ES CALCS")
                    {
                        return " (Freq>'1600') ";
                    }
                }

                // 6M+4M
                else if (band == "6m+4m")
                {
                    if (searchtype == "DXC" | searchtype == "DXC CALCS")
                    {
                        // Combined selections span several single bands and overlap one another,
                        // e.g. '6m+4m' covers 30–80 MHz and '2m70cm' 130–500 MHz.
                        return " (Spot_Freq>'30' AND Spot_Freq<='80') ";
                    }
                    else if (searchtype == "ES CALCS")
                    {
                        return " (Freq>='30' AND Freq<='80') ";
                    }
                }

                // 2M70cm
                else if (band == "2m70cm")
                {
                    if (searchtype == "DXC" | searchtype == "DXC CALCS")
                    {
                        return " (Spot_Freq>'130' AND Spot_Freq<='500') ";
                    }
                    else if (searchtype == "ES CALCS")
                    {
                        return " (Freq>='130' AND Freq<='500') ";
                    }
                }

                // 4m+3m
                else if (band == "4m+3m")
                {
                    if (searchtype == "DXC" | searchtype == "DXC CALCS")
                    {
                        return " (Spot_Freq>'60' AND Spot_Freq<='125') ";
                    }
                    else if (searchtype == "ES CALCS")
                    {
                        return " (Freq>='60' AND Freq<='125') ";
                    }
                }

                // 6m4m3m
                else if (band == "6m4m3m")
                {
                    if (searchtype == "DXC" | searchtype == "DXC CALCS")
                    {
                        return " (Spot_Freq>'30' AND Spot_Freq<='125') ";
                    }
                    else if (searchtype == "ES CALCS")
                    {
                        return " (Freq>='30' AND Freq<='125') ";
                    }
                }

                // 70+23
                else if (band == "70+23")
                {
                    if (searchtype == "DXC" | searchtype == "DXC CALCS")
                    {
                        return " (Spot_Freq>'300' AND Spot_Freq<='1600') ";
                    }
                    else if (searchtype == "ES CALCS")
                    {
                        return " (Freq>'300' AND Freq<='1600') ";
                    }
                }

                // '/////// HF BY AMATEUR BAND////////
                // 160m
                else if (band == "160m")
                {
                    if (searchtype == "DXC" | searchtype == "DXC CALCS")
                    {
                        // The DXC single-band windows tile the spectrum upward from 1 MHz, each
                        // starting where the previous one ends, so a frequency on a shared edge
                        // belongs to the lower band: exactly 16 MHz is in '20m', not '17m'.
                        return " (Spot_Freq>'1' AND Spot_Freq<='3') ";
                    }
                    else if (searchtype == "ES CALCS")
                    {
                        return " (Freq>'1' AND Freq<='3') ";
                    }
                }
                // 80m

                else if (band == "80m")
                {
                    if (searchtype == "DXC" | searchtype == "DXC CALCS")
                    {
                        return " (Spot_Freq>'3' AND Spot_Freq<='4') ";
                    }
                    else if (searchtype == "ES CALCS")
                    {
                        return " (Freq>'3' AND Freq<='4') ";
                    }
                }
                // 60m

                else if (band == "60m")
                {
                    if (searchtype == "DXC" | searchtype == "DXC CALCS")
                    {
                        return " (Spot_Freq>'4' AND Spot_Freq<='6') ";
                    }
                    else if (searchtype == "ES CALCS")
                    {
                        return " (Freq>'4' AND Freq<='6') ";
                    }
                }
                // 40m
                else if (band == "40m")
                {
                    if (searchtype == "DXC" | searchtype == "DXC CALCS")
                    {
                        return " (Spot_Freq>'6' AND Spot_Freq<='8') ";
                    }
                    else if (searchtype == "ES CALCS")
                    {
                        return " (Freq>'6' AND Freq<='8') ";
                    }
                }
                // 30m
                else if (band == "30m")
                {
                    if (searchtype == "DXC" | searchtype == "DXC CALCS")
                    {
                        return " (Spot_Freq>'8' AND Spot_Freq<='12') ";
                    }
                    else if (searchtype == "ES CALCS")
                    {
                        return " (Freq>'8' AND Freq<='12') ";
                    }
                }
                // 20m
                else if (band == "20m")
                {
                    if (searchtype == "DXC" | searchtype == "DXC CALCS")
                    {
                        return " (Spot_Freq>'12' AND Spot_Freq<='16') ";
                    }
                    else if (searchtype == "ES CALCS")
                    {
                        return " (Freq>'12' AND Freq<='16') ";
                    }
                }
                // 17m
                else if (band == "17m")
                {
                    if (searchtype == "DXC" | searchtype == "DXC CALCS")
                    {
                        return " (Spot_Freq>'16' AND Spot_Freq<='20') ";
                    }
                    else if (searchtype == "ES CALCS")
                    {
                        return " (Freq>'16' AND Freq<='20') ";
                    }
                }
                // 15m
                else if (band == "15m")
                {
                    if (searchtype == "DXC" | searchtype == "DXC CALCS")
                    {
                        return " (Spot_Freq>'20' AND Spot_Freq<='23') ";
                    }
                    else if (searchtype == "ES CALCS")
                    {
                        return " (Freq>'20' AND Freq<='23') ";
                    }
                }
                // 12m
                else if (band == "12m")
                {
                    if (searchtype == "DXC" | searchtype == "DXC CALCS")
                    {
                        return " (Spot_Freq>'23' AND Spot_Freq<='27') ";
                    }
                    else if (searchtype == "ES CALCS")
                    {
                        return " (Freq>'23' AND Freq<='27') ";
                    }
                }
                // 10m
                else if (band == "10m")
                {
                    if (searchtype == "DXC" | searchtype == "DXC CALCS")
                    {
                        return " (Spot_Freq>'27' AND Spot_Freq<='30') ";
                    }
                    else if (searchtype == "ES CALCS")
                    {
                        return " (Freq>'27' AND Freq<='30') ";
                    }
                }
                // 8m
                else if (band == "8m")
                {
                    if (searchtype == "DXC" | searchtype == "DXC CALCS")
                    {
                        // For 'ES CALCS' the '8m' and '6m' selections share the 30–60 MHz range,
                        // while the DXC fragments split that span at 46 MHz.
                        return " (Spot_Freq>'30' AND Spot_Freq<='46') ";
                    }
                    else if (searchtype == "ES CALCS")
                    {
                        // 30 MHz - 60 MHz
                        return " (Freq>'30' AND Freq<='60') ";
                    }
                }
                // 6m
                else if (band == "6m")
                {
                    if (searchtype == "DXC" | searchtype == "DXC CALCS")
                    {
                        return " (Spot_Freq>'46' AND Spot_Freq<='60') ";
                    }
                    else if (searchtype == "ES CALCS")
                    {
                        return " (Freq>'30' AND Freq<='60') ";
                    }
                }
                // 4m
                else if (band == "4m")
                {
                    if (searchtype == "DXC" | searchtype == "DXC CALCS")
                    {
                        return " (Spot_Freq>'60' AND Spot_Freq<='80') ";
                    }
                    else if (searchtype == "ES CALCS")
                    {
                        return " (Freq>'60' AND Freq<='80') ";
                    }
                }
                // 3m
                else if (band == "3m")
                {
                    if (searchtype == "DXC" | searchtype == "DXC CALCS")
                    {
                        return " (Spot_Freq>'80' AND Spot_Freq<='125') ";
                    }
                    else if (searchtype == "ES CALCS")
                    {
                        return " (Freq>'80' AND Freq<='125') ";
                    }
                }
                // 2m
                else if (band == "2m")
                {
                    if (searchtype == "DXC" | searchtype == "DXC CALCS")
                    {
                        return " (Spot_Freq>'125' AND Spot_Freq<='180') ";
                    }
                    else if (searchtype == "ES CALCS")
                    {
                        return " (Freq>'125' AND Freq<='180') ";
                    }
                }
                // 1m
                else if (band == "1m")
                {
                    if (searchtype == "DXC" | searchtype == "DXC CALCS")
                    {
                        return " (Spot_Freq>'180' AND Spot_Freq<='300') ";
                    }
                    else if (searchtype == "ES CALCS")
                    {
                        return " (Freq>'180' AND Freq<='300') ";
                    }
                }
                // 70cm
                else if (band == "70cm")
                {
                    if (searchtype == "DXC" | searchtype == "DXC CALCS")
                    {
                        return " (Spot_Freq>'300' AND Spot_Freq<='700') ";
                    }
                    else if (searchtype == "ES CALCS")
                    {
                        return " (Freq>'300' AND Freq<='700') ";
                    }
                }
                // 23cm
                else if (band == "23cm")
                {
                    if (searchtype == "DXC" | searchtype == "DXC CALCS")
                    {
                        return " (Spot_Freq>'700' AND Spot_Freq<='1600') ";
                    }
                    else if (searchtype == "ES CALCS")
                    {
                        return " (Freq>'700' AND Freq<='1600') ";
                    }
                }
                // 13cm
                else if (band == "13cm")
                {
                    if (searchtype == "DXC" | searchtype == "DXC CALCS")
                    {
                        return " (Spot_Freq>'1600' AND Spot_Freq<='3000') ";
                    }
                    else if (searchtype == "ES CALCS")
                    {
                        return " (Freq>'1600' AND Freq<='3000') ";
                    }
                }
                // 8cm
                else if (band == "8cm")
                {
                    if (searchtype == "DXC" | searchtype == "DXC CALCS")
                    {
                        return " (Spot_Freq>'3000' AND Spot_Freq<='5500') ";
                    }
                    else if (searchtype == "ES CALCS")
                    {
                        return " (Freq>'3000' AND Freq<='5500') ";
                    }
                }
                // 6cm
                else if (band == "6cm")
                {
                    if (searchtype == "DXC" | searchtype == "DXC CALCS")
                    {
                        return " (Spot_Freq>'5500' AND Spot_Freq<='7000') ";
                    }
                    else if (searchtype == "ES CALCS")
                    {
                        return " (Freq>'5500' AND Freq<='7000') ";
                    }
                }
                // 3cm
                else if (band == "3cm")
                {
                    if (searchtype == "DXC" | searchtype == "DXC CALCS")
                    {
                        return " (Spot_Freq>'7000' AND Spot_Freq<='11000') ";
                    }
                    else if (searchtype == "ES CALCS")
                    {
                        return " (Freq>'7000' AND Freq<='11000') ";
                    }
                }
                // 1cm
                else if (band == "1cm")
                {
                    if (searchtype == "DXC" | searchtype == "DXC CALCS")
                    {
                        return " (Spot_Freq>'11000') ";
                    }
                    else if (searchtype == "ES CALCS")
                    {
                        return " (Freq>'11000') ";
                    }
                }

                // ALL
                else if (band == "ALL")
                {
                    if (searchtype == "DXC" | searchtype == "DXC CALCS")
                    {
                        // Even 'ALL' excludes zero and negative frequencies.
                        return " (Spot_Freq>'0.0') ";
                    }
                    else if (searchtype == "ES CALCS")
                    {
                        return " (Freq>'0.0') ";
                    }
                }
                // ERROR
                return "ERROR";
            }
            catch (Exception ex)
            {
                ERROR_THINGS objErrs = new ERROR_THINGS();
                objErrs.ERR_HND("FLT.GET_FREQ_RANGE(" + ex.ToString() + ")");
                return "ERROR";
            }
        }

        // SET DXC_SPOT_COLOURS
        public Color GET_DXC_SPOT_COLOUR(string strFreq, DXC_FILTER_OPTIONS.Dxc_Spot_Colours clsDXC_SPOT_COLOURS)
        {
            // Looks up the display colour for a band name as GET_FREQUENCY_BAND produces it, or
            // for a message kind ('ANN', 'SOLAR', 'CHAT', 'TALK', 'WX'), converting the stored
            // colour text with ColorTranslator.FromHtml. Names are compared case-sensitively. An
            // unmatched name, including 'ERROR', gives Color.Black directly, and a colour string
            // FromHtml cannot convert throws into the catch, which logs it and also returns
            // Color.Black.
            try
            {
                // LF
                if (strFreq == "LF")
                {
                    return ColorTranslator.FromHtml(clsDXC_SPOT_COLOURS.lblColourLf);
                }

                // MF
                if (strFreq == "MF")
                {
                    // MF has no colour setting of its own and reuses the LF colour.
                    return ColorTranslator.FromHtml(clsDXC_SPOT_COLOURS.lblColourLf);
                }

                // 160
                if (strFreq == "160m")
                {
                    return ColorTranslator.FromHtml(clsDXC_SPOT_COLOURS.lblColour160m);
                }

                // 80
                else if (strFreq == "80m")
                {
                    return ColorTranslator.FromHtml(clsDXC_SPOT_COLOURS.lblColour80m);
                }

                // 60
                else if (strFreq == "60m")
                {
                    return ColorTranslator.FromHtml(clsDXC_SPOT_COLOURS.lblColour60m);
                }

                // 40
                else if (strFreq == "40m")
                {
                    return ColorTranslator.FromHtml(clsDXC_SPOT_COLOURS.lblColour40m);
                }

                // 30
                else if (strFreq == "30m")
                {
                    return ColorTranslator.FromHtml(clsDXC_SPOT_COLOURS.lblColour30m);
                }

                // 20
                else if (strFreq == "20m")
                {
                    return ColorTranslator.FromHtml(clsDXC_SPOT_COLOURS.lblColour20m);
                }

                // 17
                else if (strFreq == "17m")
                {
                    return ColorTranslator.FromHtml(clsDXC_SPOT_COLOURS.lblColour17m);
                }

                // 15
                else if (strFreq == "15m")
                {
                    return ColorTranslator.FromHtml(clsDXC_SPOT_COLOURS.lblColour15m);
                }

                // 12
                else if (strFreq == "12m")
                {
                    return ColorTranslator.FromHtml(clsDXC_SPOT_COLOURS.lblColour12m);
                }

                // 10
                else if (strFreq == "10m")
                {
                    return ColorTranslator.FromHtml(clsDXC_SPOT_COLOURS.lblColour10m);
                }

                // 8
                else if (strFreq == "8m")
                {
                    return ColorTranslator.FromHtml(clsDXC_SPOT_COLOURS.lblColour8m);
                }

                // 6
                else if (strFreq == "6m")
                {
                    return ColorTranslator.FromHtml(clsDXC_SPOT_COLOURS.lblColour6m);
                }

                // 4
                else if (strFreq == "4m")
                {
                    return ColorTranslator.FromHtml(clsDXC_SPOT_COLOURS.lblColour4m);
                }

                // 3
                else if (strFreq == "3m")
                {
                    return ColorTranslator.FromHtml(clsDXC_SPOT_COLOURS.lblColour3m);
                }

                // 2
                else if (strFreq == "2m")
                {
                    return ColorTranslator.FromHtml(clsDXC_SPOT_COLOURS.lblColour2m);
                }

                // 1
                else if (strFreq == "1m")
                {
                    return ColorTranslator.FromHtml(clsDXC_SPOT_COLOURS.lblColour1m);
                }

                // 70
                else if (strFreq == "70cm")
                {
                    return ColorTranslator.FromHtml(clsDXC_SPOT_COLOURS.lblColour70cm);
                }

                // 23
                else if (strFreq == "23cm")
                {
                    return ColorTranslator.FromHtml(clsDXC_SPOT_COLOURS.lblColour23cm);
                }

                // 13
                else if (strFreq == "13cm")
                {
                    return ColorTranslator.FromHtml(clsDXC_SPOT_COLOURS.lblColour13cm);
                }

                // 8
                else if (strFreq == "8cm")
                {
                    return ColorTranslator.FromHtml(clsDXC_SPOT_COLOURS.lblColour8cm);
                }

                // 6
                else if (strFreq == "6cm")
                {
                    return ColorTranslator.FromHtml(clsDXC_SPOT_COLOURS.lblColour6cm);
                }

                // 3
                else if (strFreq == "3cm")
                {
                    return ColorTranslator.FromHtml(clsDXC_SPOT_COLOURS.lblColour3cm);
                }
                // SHF
                else if (strFreq == "SHF")
                {
                    return ColorTranslator.FromHtml(clsDXC_SPOT_COLOURS.lblColourSHF);
                }

                // announcments override
                else if (strFreq == "ANN")
                {
                    // Message kinds share the lookup with bands, so callers pass these words in
                    // place of a band name to colour non-spot lines.
                    return ColorTranslator.FromHtml(clsDXC_SPOT_COLOURS.lblColourAnnounce);
                }

                // SOLAR
                else if (strFreq == "SOLAR")
                {
                    return ColorTranslator.FromHtml(clsDXC_SPOT_COLOURS.lblColourSolar);
                }

                // chat
                else if (strFreq == "CHAT")
                {
                    return ColorTranslator.FromHtml(clsDXC_SPOT_COLOURS.lblColourChat);
                }

                // TALK
                else if (strFreq == "TALK")
                {
                    return ColorTranslator.FromHtml(clsDXC_SPOT_COLOURS.lblColourTalk);
                }

                // WX
                else if (strFreq == "WX")
                {
                    return ColorTranslator.FromHtml(clsDXC_SPOT_COLOURS.lblColourWX);
                }

                // ///ERROR///////
                else
                {
                    return Color.Black;
                }
            }
            catch (Exception ex)
            {
                ERROR_THINGS objErrs = new ERROR_THINGS();
                objErrs.ERR_HND("FLT.GET_DXC_SPOT_COLOUR(" + strFreq + "-" + ex.ToString() + ")");
                return Color.Black;
            }
        }

        // returns the list of band selections (for use with combo-boxes)
        public string[] ARRAY_BANDS()
        {
            // A new array is built on every call, so a caller can bind, sort or edit its copy
            // without affecting other callers. Every entry has a matching branch in GET_FREQ_RANGE
            // and in IS_VALID_FREQ, and 'ALL' comes first.
            var cboArray = new string[] { "ALL", "LF", "MF", "HF", "12m up", "10m up", "4m up", "2m up", "6m+4m", "4m+3m", "6m4m3m", "2m70cm", "70+23", "13cm up",
                "UHF+", "VHF+", "VHF", "UHF", "SHF", "160m", "80m", "60m", "40m", "30m", "20m", "17m", "15m", "12m", "10m", "8m", "6m", "4m", "3m", "2m", "1m", "70cm",
                "23cm", "13cm", "8cm", "6cm", "3cm", "1cm" };
            return cboArray;
        }

        /// <summary>
        /// Tells whether a spot frequency in MHz lies inside a band selection from ARRAY_BANDS,
        /// using the DXC bounds of GET_FREQ_RANGE with the lower limit excluded and the upper limit
        /// included. Names are case-sensitive and the compact '10MUP' forms are not rewritten here.
        /// Example: (50.313, '6m') → true; (60, '4m') → false, since 60 belongs to '6m'.
        /// </summary>
        public bool IS_VALID_FREQ(double Spot_Freq, string mystrFr)
        {
            try
            {
                // CHECK VALIDITY OF FREQ TO MAKE SURE THAT THE SIGNAL CAN BE DISPLAYED.
                if (mystrFr == "ALL")
                // ////ALL/////////////////////////
                {
                    // Every branch can only return true; when its test fails, control skips the
                    // rest of the chain and reaches the final return false, as does any name
                    // without a branch.
                    if (Spot_Freq > 0d)
                    {
                        return true;
                    }
                }

                // 12M UP
                else if (mystrFr == "12m up")
                {
                    if (Spot_Freq > 23d)
                    {
                        return true;
                    }
                }

                // 10M UP
                else if (mystrFr == "10m up")
                {
                    if (Spot_Freq > 27d)
                    {
                        return true;
                    }
                }

                // 4M UP
                else if (mystrFr == "4m up")
                {
                    if (Spot_Freq > 60d)
                    {
                        return true;
                    }
                }

                // 2M UP
                else if (mystrFr == "2m up")
                {
                    if (Spot_Freq > 143d)
                    {
                        return true;
                    }
                }

                // /////OTHER AREAS////////////////////
                else if (mystrFr == "UHF+")
                {
                    if (Spot_Freq > 300d)
                    {
                        return true;
                    }
                }

                else if (mystrFr == "LF")
                {
                    if (Spot_Freq > 0d & Spot_Freq <= 0.529d)
                    {
                        return true;
                    }
                }

                else if (mystrFr == "MF")
                {
                    if (Spot_Freq > 0.529d & Spot_Freq <= 1.7d)
                    {
                        return true;
                    }
                }

                else if (mystrFr == "HF")
                {
                    // 'HF' starts just above 0 MHz, so LF and MF frequencies also pass an 'HF'
                    // selection.
                    if (Spot_Freq > 0d & Spot_Freq <= 30d)
                    {
                        return true;
                    }
                }

                else if (mystrFr == "VHF+")
                {
                    if (Spot_Freq > 30d)
                    {
                        return true;
                    }
                }

                // /////OTHER AREAS 2
                else if (mystrFr == "VHF")
                {
                    if (Spot_Freq > 30d && Spot_Freq <= 300d)
                    {
                        return true;
                    }
                }

                else if (mystrFr == "UHF")
                {
                    if (Spot_Freq > 300d & Spot_Freq <= 1000d)
                    {
                        return true;
                    }
                }

                else if (mystrFr == "SHF") // ////SHF/////////////////////////

                {
                    if (Spot_Freq > 1000d)
                    {
                        return true;
                    }
                }

                else if (mystrFr == "6m+4m") // ////6m+4m/////////////////////////
                {
                    if (Spot_Freq > 30d & Spot_Freq <= 80d)
                    {
                        return true;
                    }
                }


                else if (mystrFr == "4m+3m") // ////4m+3m/////////////////////////
                {
                    if (Spot_Freq > 60d & Spot_Freq <= 125d)
                    {
                        return true;
                    }
                }


                else if (mystrFr == "6m4m3m") // ////6m4m3m/////////////////////////
                {
                    if (Spot_Freq > 30d & Spot_Freq <= 125d)
                    {
                        return true;
                    }
                }


                else if (mystrFr == "70+23") // ////70+23/////////////////////////
                {
                    if (Spot_Freq > 300d & Spot_Freq <= 1600d)
                    {
                        return true;
                    }
                }


                else if (mystrFr == "2m70cm") // ////2m70cm/////////////////////////
                {
                    if (Spot_Freq > 130d & Spot_Freq <= 500d)
                    {
                        return true;
                    }
                }



                // SINGLE BANDS:

                // 160
                else if (mystrFr == "160m")
                {
                    // The single bands tile contiguously upward from 1 MHz, so every frequency
                    // above 1 MHz passes exactly one single-band name; between 0.529 and 1 MHz
                    // only area selections such as 'MF', 'HF' and 'ALL' pass.
                    if (Spot_Freq > 1d & Spot_Freq <= 3d)
                    {
                        return true;
                    }
                }
                // 80
                else if (mystrFr == "80m")
                {
                    if (Spot_Freq > 3d & Spot_Freq <= 4d)
                    {
                        return true;
                    }
                }
                // 60
                else if (mystrFr == "60m")
                {
                    if (Spot_Freq > 4d & Spot_Freq <= 6d)
                    {
                        return true;
                    }
                }

                // 40
                else if (mystrFr == "40m")
                {
                    if (Spot_Freq > 6d & Spot_Freq <= 8d)
                    {
                        return true;
                    }
                }
                // 30
                else if (mystrFr == "30m")
                {
                    if (Spot_Freq > 8d & Spot_Freq <= 12d)
                    {
                        return true;
                    }
                }
                // 20
                else if (mystrFr == "20m")
                {
                    if (Spot_Freq > 12d & Spot_Freq <= 16d)
                    {
                        return true;
                    }
                }
                // 17
                else if (mystrFr == "17m")
                {
                    if (Spot_Freq > 16d & Spot_Freq <= 20d)
                    {
                        return true;
                    }
                }
                // 15
                else if (mystrFr == "15m")
                {
                    if (Spot_Freq > 20d & Spot_Freq <= 23d)
                    {
                        return true;
                    }
                }
                // 12
                else if (mystrFr == "12m")
                {
                    if (Spot_Freq > 23d & Spot_Freq <= 27d)
                    {
                        return true;
                    }
                }
                // 10
                else if (mystrFr == "10m")
                {
                    if (Spot_Freq > 27d & Spot_Freq <= 30d)
                    {
                        return true;
                    }
                }
                // 8
                else if (mystrFr == "8m")
                {
                    if (Spot_Freq > 30d & Spot_Freq <= 46d)
                    {
                        return true;
                    }
                }
                // 6
                else if (mystrFr == "6m")
                {
                    if (Spot_Freq > 46d & Spot_Freq <= 60d)
                    {
                        return true;
                    }
                }
                // 4
                else if (mystrFr == "4m")
                {
                    if (Spot_Freq > 60d & Spot_Freq <= 80d)
                    {
                        return true;
                    }
                }
                // 3
                else if (mystrFr == "3m")
                {
                    if (Spot_Freq > 80d & Spot_Freq <= 125d)
                    {
                        return true;
                    }
                }
                // 2
                else if (mystrFr == "2m")
                {
                    if (Spot_Freq > 125d & Spot_Freq <= 180d)
                    {
                        return true;
                    }
                }
                // 1
                else if (mystrFr == "1m")
                {
                    if (Spot_Freq > 180d & Spot_Freq <= 300d)
                    {
                        return true;
                    }
                }
                // 70
                else if (mystrFr == "70cm")
                {
                    if (Spot_Freq > 300d & Spot_Freq <= 700d)
                    {
                        return true;
                    }
                }
                // 23
                else if (mystrFr == "23cm")
                {
                    if (Spot_Freq > 700d & Spot_Freq <= 1600d)
                    {
                        return true;
                    }
                }
                // 13
                else if (mystrFr == "13cm")
                {
                    if (Spot_Freq > 1600d & Spot_Freq <= 3000d)
                    {
                        return true;
                    }
                }
                // 13 => UP
                else if (mystrFr == "13cm up")
                {
                    // '13cm up' is open-ended like '1cm' and the other 'up' selections, so any
                    // frequency above 1600 MHz passes it.
                    if (Spot_Freq > 1600d)
                    {
                        return true;
                    }
                }

                // 8
                else if (mystrFr == "8cm")
                {
                    if (Spot_Freq > 3000d & Spot_Freq <= 5500d)
                    {
                        return true;
                    }
                }
                // 6
                else if (mystrFr == "6cm")
                {
                    if (Spot_Freq > 5500d & Spot_Freq <= 7000d)
                    {
                        return true;
                    }
                }
                // 3
                else if (mystrFr == "3cm")
                {
                    if (Spot_Freq > 7000d & Spot_Freq <= 11000d)
                    {
                        return true;
                    }
                }
                // 1
                else if (mystrFr == "1cm")
                {
                    if (Spot_Freq > 11000d)
                    {
                        return true;
                    }
                }

                // not in the selected range
                return false;
            }
            catch (Exception ex)
            {
                ERROR_THINGS objErrs = new ERROR_THINGS();
                objErrs.ERR_HND("FLT.IS_VALID_FREQ(" + ex.ToString() + ")");
                return false;
            }
        }

        // //////IS DXC WATCHER SPOT BAND WITHIN THE USER'S SELECTED FREQUENCY RANGE
        public bool GET_CALLSIGN_WATCHER_FREQ(string strFreq, string UserFreq)
        {
            // Decides whether a spot's band name (strFreq, as GET_FREQUENCY_BAND names bands)
            // falls under a watch entry's band selection (UserFreq). It works outward from the
            // spot band: each band branch lists the selections that include it, and any pair not
            // listed returns false. Example: ('6m', 'VHF') → true, ('6m', '4m up') → false. A null
            // argument throws on ToUpper and returns false through the catch.
            try
            {
                // 'ALL' against 'ALL' is accepted first and compared without regard to case; later
                // comparisons are case-sensitive apart from the '10MUP' and '12MUP' rewrites
                // below.
                if (strFreq.ToUpper() == "ALL" & UserFreq.ToUpper() == "ALL")
                {
                    return true;
                }

                // fixed for 10m up/12m up
                if (UserFreq.ToUpper() == "10MUP")
                {
                    // Both arguments are rewritten, so a watch saved as '10mup' compares equal to
                    // a spot band given as '10MUP' or '10m up'.
                    UserFreq = "10m up";
                }

                if (strFreq.ToUpper() == "10MUP")
                {
                    strFreq = "10m up";
                }

                if (UserFreq.ToUpper() == "12MUP")
                {
                    UserFreq = "12m up";
                }

                if (strFreq.ToUpper() == "12MUP")
                {
                    strFreq = "12m up";
                }

                // //HF////////
                if (strFreq == "HF" & UserFreq == "HF")
                {
                    // As a spot band 'HF' only matches an 'HF' selection; a spot band of 'HF' or
                    // 'ALL' against any other selection has no branch below and returns false.
                    return true;
                }

                // //LF////////
                if (strFreq == "LF")
                {
                    // Like every band branch, the exact-name test comes first, followed by the
                    // wider selections that cover the band; LF is covered by 'HF' and 'ALL' only.
                    if (strFreq == UserFreq)
                    {
                        return true;
                    }
                    else if (UserFreq == "HF")
                    {
                        return true;
                    }
                    else if (UserFreq == "ALL")
                    {
                        return true;
                    }
                }
                // //MF////////
                else if (strFreq == "MF")
                {
                    if (strFreq == UserFreq)
                    {
                        return true;
                    }
                    else if (UserFreq == "MF")
                    {
                        // An MF spot also passes an 'LF' selection, besides 'MF', 'HF' and 'ALL'.
                        return true;
                    }
                    else if (UserFreq == "LF")
                    {
                        return true;
                    }
                    else if (UserFreq == "HF")
                    {
                        return true;
                    }
                    else if (UserFreq == "ALL")
                    {
                        return true;
                    }
                }

                // //////160M////////
                else if (strFreq == "160m")
                {
                    if (strFreq == UserFreq)
                    {
                        return true;
                    }
                    else if (UserFreq == "HF")
                    {
                        return true;
                    }
                    else if (UserFreq == "ALL")
                    {
                        return true;
                    }
                }
                // //////80M////////
                else if (strFreq == "80m")
                {
                    if (strFreq == UserFreq)
                    {
                        return true;
                    }
                    else if (UserFreq == "HF")
                    {
                        return true;
                    }
                    else if (UserFreq == "ALL")
                    {
                        return true;
                    }
                }
                // //////60M////////
                else if (strFreq == "60m")
                {
                    if (strFreq == UserFreq)
                    {
                        return true;
                    }
                    else if (UserFreq == "HF")
                    {
                        return true;
                    }
                    else if (UserFreq == "ALL")
                    {
                        return true;
                    }
                }
                // //////40M////////
                else if (strFreq == "40m")
                {
                    if (strFreq == UserFreq)
                    {
                        return true;
                    }
                    else if (UserFreq == "HF")
                    {
                        return true;
                    }
                    else if (UserFreq == "ALL")
                    {
                        return true;
                    }
                }
                // //////30M////////
                else if (strFreq == "30m")
                {
                    if (strFreq == UserFreq)
                    {
                        return true;
                    }
                    else if (UserFreq == "HF")
                    {
                        return true;
                    }
                    else if (UserFreq == "ALL")
                    {
                        return true;
                    }
                }
                // //////20M////////
                else if (strFreq == "20m")
                {
                    if (strFreq == UserFreq)
                    {
                        return true;
                    }
                    else if (UserFreq == "HF")
                    {
                        return true;
                    }
                    else if (UserFreq == "ALL")
                    {
                        return true;
                    }
                }
                // //////17M////////
                else if (strFreq == "17m")
                {
                    if (strFreq == UserFreq)
                    {
                        return true;
                    }
                    else if (UserFreq == "HF")
                    {
                        return true;
                    }
                    else if (UserFreq == "ALL")
                    {
                        return true;
                    }
                }
                // //////15M////////
                else if (strFreq == "15m")
                {
                    if (strFreq == UserFreq)
                    {
                        return true;
                    }
                    else if (UserFreq == "HF")
                    {
                        return true;
                    }
                    else if (UserFreq == "ALL")
                    {
                        return true;
                    }
                }
                // //////12M////////
                else if (strFreq == "12m")
                {
                    if (strFreq == UserFreq)
                    {
                        return true;
                    }
                    else if (UserFreq == "HF")
                    {
                        return true;
                    }
                    else if (UserFreq == "ALL")
                    {
                        return true;
                    }
                    else if (UserFreq == "12m up")
                    {
                        // From 12m upward each branch adds the open-ended 'up' selections that
                        // start at or below it: 12m takes '12m up', 10m adds '10m up'.
                        return true;
                    }
                }
                // //////10M////////
                else if (strFreq == "10m")
                {
                    if (strFreq == UserFreq)
                    {
                        return true;
                    }
                    else if (UserFreq == "HF")
                    {
                        return true;
                    }
                    else if (UserFreq == "ALL")
                    {
                        return true;
                    }
                    else if (UserFreq == "12m up")
                    {
                        return true;
                    }
                    else if (UserFreq == "10m up")
                    {
                        return true;
                    }
                }
                // //////8M///
                else if (strFreq == "8m")
                {
                    if (strFreq == UserFreq)
                    {
                        return true;
                    }
                    else if (UserFreq == "VHF")
                    {
                        // From 8m upward the spot bands take the VHF-side selections 'VHF', 'VHF+'
                        // and 'VUS' and no longer match 'HF'.
                        return true;
                    }
                    else if (UserFreq == "VHF+")
                    {
                        return true;
                    }
                    else if (UserFreq == "VUS")
                    {
                        return true;
                    }
                    else if (UserFreq == "ALL")
                    {
                        return true;
                    }
                    else if (UserFreq == "12m up")
                    {
                        return true;
                    }
                    else if (UserFreq == "10m up")
                    {
                        return true;
                    }
                }
                // //////6M///
                else if (strFreq == "6m")
                {
                    if (strFreq == UserFreq)
                    {
                        return true;
                    }
                    else if (UserFreq == "VHF")
                    {
                        return true;
                    }
                    else if (UserFreq == "VHF+")
                    {
                        return true;
                    }
                    else if (UserFreq == "VUS")
                    {
                        return true;
                    }
                    else if (UserFreq == "ALL")
                    {
                        return true;
                    }
                    else if (UserFreq == "12m up")
                    {
                        return true;
                    }
                    else if (UserFreq == "10m up")
                    {
                        return true;
                    }
                    else if (UserFreq == "6m+4m")
                    {
                        // 6m belongs to '6m+4m' and '6m4m3m' but not to '4m up'; 4m adds '4m up'
                        // and '4m+3m', and 3m keeps '4m+3m' and '6m4m3m' without '6m+4m'.
                        return true;
                    }
                    // +3m
                    else if (UserFreq == "6m4m3m")
                    {
                        return true;
                    }
                }
                // //////4M////
                else if (strFreq == "4m")
                {
                    if (strFreq == UserFreq)
                    {
                        return true;
                    }
                    else if (UserFreq == "VHF")
                    {
                        return true;
                    }
                    else if (UserFreq == "VHF+")
                    {
                        return true;
                    }
                    else if (UserFreq == "VUS")
                    {
                        return true;
                    }
                    else if (UserFreq == "ALL")
                    {
                        return true;
                    }
                    else if (UserFreq == "12m up")
                    {
                        return true;
                    }
                    else if (UserFreq == "10m up")
                    {
                        return true;
                    }
                    else if (UserFreq == "4m up")
                    {
                        return true;
                    }
                    else if (UserFreq == "6m+4m")
                    {
                        return true;
                    }
                    else if (UserFreq == "4m+3m")
                    {
                        return true;
                    }
                    else if (UserFreq == "6m4m3m")
                    {
                        return true;
                    }
                }

                // //////3M///
                else if (strFreq == "3m")
                {
                    if (strFreq == UserFreq)
                    {
                        return true;
                    }
                    else if (UserFreq == "VHF")
                    {
                        return true;
                    }
                    else if (UserFreq == "VHF+")
                    {
                        return true;
                    }
                    else if (UserFreq == "VUS")
                    {
                        return true;
                    }
                    else if (UserFreq == "ALL")
                    {
                        return true;
                    }
                    else if (UserFreq == "12m up")
                    {
                        return true;
                    }
                    else if (UserFreq == "10m up")
                    {
                        return true;
                    }
                    else if (UserFreq == "4m up")
                    {
                        return true;
                    }
                    else if (UserFreq == "4m+3m")
                    {
                        return true;
                    }
                    else if (UserFreq == "6m4m3m")
                    {
                        return true;
                    }
                }


                // //////2M////
                else if (strFreq == "2m")
                {
                    if (strFreq == UserFreq)
                    {
                        return true;
                    }
                    else if (UserFreq == "VHF")
                    {
                        return true;
                    }
                    else if (UserFreq == "VHF+")
                    {
                        return true;
                    }
                    else if (UserFreq == "VUS")
                    {
                        return true;
                    }
                    else if (UserFreq == "ALL")
                    {
                        return true;
                    }
                    else if (UserFreq == "12m up")
                    {
                        return true;
                    }
                    else if (UserFreq == "10m up")
                    {
                        return true;
                    }
                    else if (UserFreq == "4m up")
                    {
                        return true;
                    }
                    else if (UserFreq == "2m up")
                    {
                        return true;
                    }
                    else if (UserFreq == "2m70cm")
                    {
                        // '2m70cm' appears only in the 2m and 70cm branches, so it matches no
                        // other spot band.
                        return true;
                    }
                }
                // //////1M////
                else if (strFreq == "1m")
                {
                    if (strFreq == UserFreq)
                    {
                        return true;
                    }
                    else if (UserFreq == "VHF")
                    {
                        return true;
                    }
                    else if (UserFreq == "VHF+")
                    {
                        return true;
                    }
                    else if (UserFreq == "VUS")
                    {
                        return true;
                    }
                    else if (UserFreq == "ALL")
                    {
                        return true;
                    }
                    else if (UserFreq == "12m up")
                    {
                        return true;
                    }
                    else if (UserFreq == "10m up")
                    {
                        return true;
                    }
                    else if (UserFreq == "4m up")
                    {
                        return true;
                    }
                    else if (UserFreq == "2m up")
                    {
                        return true;
                    }
                }
                // //////70CM/////
                else if (strFreq == "70cm")
                {
                    if (strFreq == UserFreq)
                    {
                        return true;
                    }
                    else if (UserFreq == "UHF")
                    {
                        // 70cm uses 'UHF' and 'UHF+' in place of 'VHF' and also takes '70+23'.
                        return true;
                    }
                    else if (UserFreq == "VHF+")
                    {
                        return true;
                    }
                    else if (UserFreq == "VUS")
                    {
                        return true;
                    }
                    else if (UserFreq == "ALL")
                    {
                        return true;
                    }
                    else if (UserFreq == "12m up")
                    {
                        return true;
                    }
                    else if (UserFreq == "10m up")
                    {
                        return true;
                    }
                    else if (UserFreq == "4m up")
                    {
                        return true;
                    }
                    else if (UserFreq == "2m up")
                    {
                        return true;
                    }
                    else if (UserFreq == "UHF+")
                    {
                        return true;
                    }
                    else if (UserFreq == "70+23")
                    {
                        return true;
                    }
                    else if (UserFreq == "2m70cm")
                    {
                        return true;
                    }
                }
                // //////23CM/////
                else if (strFreq == "23cm")
                {
                    if (strFreq == UserFreq)
                    {
                        return true;
                    }
                    else if (UserFreq == "SHF")
                    {
                        // 23cm and higher use 'SHF' instead of 'UHF'; '70+23' reaches up to 23cm,
                        // while '13cm up' starts at 13cm.
                        return true;
                    }
                    else if (UserFreq == "VHF+")
                    {
                        return true;
                    }
                    else if (UserFreq == "VUS")
                    {
                        return true;
                    }
                    else if (UserFreq == "ALL")
                    {
                        return true;
                    }
                    else if (UserFreq == "12m up")
                    {
                        return true;
                    }
                    else if (UserFreq == "10m up")
                    {
                        return true;
                    }
                    else if (UserFreq == "4m up")
                    {
                        return true;
                    }
                    else if (UserFreq == "2m up")
                    {
                        return true;
                    }
                    else if (UserFreq == "UHF+")
                    {
                        return true;
                    }
                    else if (UserFreq == "70+23")
                    {
                        return true;
                    }
                }
                // //////13CM/////
                else if (strFreq == "13cm")
                {
                    if (strFreq == UserFreq)
                    {
                        return true;
                    }
                    else if (UserFreq == "SHF")
                    {
                        return true;
                    }
                    else if (UserFreq == "VHF+")
                    {
                        return true;
                    }
                    else if (UserFreq == "VUS")
                    {
                        return true;
                    }
                    else if (UserFreq == "ALL")
                    {
                        return true;
                    }
                    else if (UserFreq == "12m up")
                    {
                        return true;
                    }
                    else if (UserFreq == "10m up")
                    {
                        return true;
                    }
                    else if (UserFreq == "4m up")
                    {
                        return true;
                    }
                    else if (UserFreq == "2m up")
                    {
                        return true;
                    }
                    else if (UserFreq == "UHF+")
                    {
                        return true;
                    }
                    else if (UserFreq == "13cm up")
                    {
                        return true;
                    }
                }
                // //////8CM/////
                else if (strFreq == "8cm")
                {
                    if (strFreq == UserFreq)
                    {
                        return true;
                    }
                    else if (UserFreq == "SHF")
                    {
                        return true;
                    }
                    else if (UserFreq == "VHF+")
                    {
                        return true;
                    }
                    else if (UserFreq == "VUS")
                    {
                        return true;
                    }
                    else if (UserFreq == "ALL")
                    {
                        return true;
                    }
                    else if (UserFreq == "12m up")
                    {
                        return true;
                    }
                    else if (UserFreq == "10m up")
                    {
                        return true;
                    }
                    else if (UserFreq == "4m up")
                    {
                        return true;
                    }
                    else if (UserFreq == "2m up")
                    {
                        return true;
                    }
                    else if (UserFreq == "UHF+")
                    {
                        return true;
                    }
                    else if (UserFreq == "13cm up")
                    {
                        return true;
                    }
                }
                // //////6CM/////
                else if (strFreq == "6cm")
                {
                    if (strFreq == UserFreq)
                    {
                        return true;
                    }
                    else if (UserFreq == "SHF")
                    {
                        return true;
                    }
                    else if (UserFreq == "VHF+")
                    {
                        return true;
                    }
                    else if (UserFreq == "VUS")
                    {
                        return true;
                    }
                    else if (UserFreq == "ALL")
                    {
                        return true;
                    }
                    else if (UserFreq == "12m up")
                    {
                        return true;
                    }
                    else if (UserFreq == "10m up")
                    {
                        return true;
                    }
                    else if (UserFreq == "4m up")
                    {
                        return true;
                    }
                    else if (UserFreq == "2m up")
                    {
                        return true;
                    }
                    else if (UserFreq == "UHF+")
                    {
                        return true;
                    }
                    else if (UserFreq == "13cm up")
                    {
                        return true;
                    }
                }
                // //////3CM/////
                else if (strFreq == "3cm")
                {
                    if (strFreq == UserFreq)
                    {
                        return true;
                    }
                    else if (UserFreq == "SHF")
                    {
                        return true;
                    }
                    else if (UserFreq == "VHF+")
                    {
                        return true;
                    }
                    else if (UserFreq == "VUS")
                    {
                        return true;
                    }
                    else if (UserFreq == "ALL")
                    {
                        return true;
                    }
                    else if (UserFreq == "12m up")
                    {
                        return true;
                    }
                    else if (UserFreq == "10m up")
                    {
                        return true;
                    }
                    else if (UserFreq == "4m up")
                    {
                        return true;
                    }
                    else if (UserFreq == "2m up")
                    {
                        return true;
                    }
                    else if (UserFreq == "UHF+")
                    {
                        return true;
                    }
                    else if (UserFreq == "13cm up")
                    {
                        return true;
                    }
                }
                // //////SHF/////
                else if (strFreq == "SHF")
                {
                    if (strFreq == UserFreq)
                    {
                        return true;
                    }
                    else if (UserFreq == "SHF")
                    {
                        return true;
                    }
                    else if (UserFreq == "VHF+")
                    {
                        return true;
                    }
                    else if (UserFreq == "VUS")
                    {
                        return true;
                    }
                    else if (UserFreq == "ALL")
                    {
                        return true;
                    }
                    else if (UserFreq == "12m up")
                    {
                        return true;
                    }
                    else if (UserFreq == "10m up")
                    {
                        return true;
                    }
                    else if (UserFreq == "4m up")
                    {
                        return true;
                    }
                    else if (UserFreq == "2m up")
                    {
                        return true;
                    }
                    else if (UserFreq == "UHF+")
                    {
                        return true;
                    }
                    else if (UserFreq == "13cm up")
                    {
                        return true;
                    }
                }

                // Any spot band without a branch, including GET_FREQUENCY_BAND's 'ERROR', ends
                // here as not watched.
                return false;
            }
            catch (Exception ex)
            {
                ERROR_THINGS objErrs = new ERROR_THINGS();
                objErrs.ERR_HND("FLT.GET_CALLSIGN_WATCHER_FREQ(" + ex.ToString() + ")");
                return false;
            }
        }

        /// <summary>
        /// Turns a band name, trimmed and upper-cased first, into one representative frequency in
        /// MHz, e.g. ' 2m ' → 144.3 and '23cm' → 1296.15. Some names share a value: '35CM' and
        /// '33CM' give 902, '1.25CM' and '12MM' give 24050. A name not listed returns 0.1, while a
        /// null name throws inside the try and returns 0, so the two outcomes differ.
        /// </summary>
        public double METRES_TO_FREQ(string mtr)
        {
            try
            {
                mtr = mtr.ToUpper().Trim();
                if (mtr == "LF")
                {
                    return 0.138d;
                }
                else if (mtr == "2190M")
                {
                    return 0.136d;
                }
                else if (mtr == "560M")
                {
                    return 0.501d;
                }
                else if (mtr == "160M")
                {
                    return 1.85d;
                }
                else if (mtr == "80M")
                {
                    return 3.5d;
                }
                else if (mtr == "60M")
                {
                    return 5.0d;
                }
                else if (mtr == "40M")
                {
                    return 7.0d;
                }
                else if (mtr == "30M")
                {
                    return 10.1d;
                }
                else if (mtr == "20M")
                {
                    return 14.2d;
                }
                else if (mtr == "17M")
                {
                    return 18.1d;
                }
                else if (mtr == "15M")
                {
                    return 21.01d;
                }
                else if (mtr == "12M")
                {
                    return 24.9d;
                }
                else if (mtr == "10M")
                {
                    return 28.01d;
                }
                else if (mtr == "8M")
                {
                    return 40.2d;
                }
                else if (mtr == "6M")
                {
                    return 50.11d;
                }
                else if (mtr == "4M")
                {
                    return 70.1d;
                }
                else if (mtr == "3M")
                {
                    return 98.0d;
                }
                else if (mtr == "2M")
                {
                    return 144.3d;
                }
                else if (mtr == "1.25M")
                {
                    return 220.0d;
                }
                else if (mtr == "1M")
                {
                    return 210.0d;
                }
                else if (mtr == "70CM")
                {
                    return 432.2d;
                }
                else if (mtr == "35CM")
                {
                    return 902.0d;
                }
                else if (mtr == "33CM")
                {
                    return 902.0d;
                }
                else if (mtr == "23CM")
                {
                    return 1296.15d;
                }
                else if (mtr == "13CM")
                {
                    return 2320.8d;
                }
                else if (mtr == "9CM")
                {
                    return 3400.1d;
                }
                else if (mtr == "6CM")
                {
                    return 5760.1d;
                }
                else if (mtr == "3CM")
                {
                    return 10368.1d;
                }
                else if (mtr == "1.25CM")
                {
                    return 24050.0d;
                }
                else if (mtr == "12MM")
                {
                    return 24050.0d;
                }
                else if (mtr == "6MM")
                {
                    return 47088.2d;
                }
                else if (mtr == "4MM")
                {
                    return 75976.2d;
                }
                else if (mtr == "2.5MM")
                {
                    return 120000.0d;
                }
                else if (mtr == "2MM")
                {
                    return 142000.0d;
                }
                else if (mtr == "1MM")
                {
                    return 241000.0d;
                }
                // Band-selection names such as 'HF', 'ALL' or '10m up' have no branch here and
                // also get 0.1.
                return 0.1d;
            }
            catch
            {
                // Unlike the other catch blocks, this one returns 0 without logging.
                return 0d;
            }
        }

        // lowest frequency of a band or band selection
        public double METRES_TO_MIN_FREQ(string mtr)
        {
            // Gives the lowest frequency in MHz for a single band or a selection name after
            // trimming and upper-casing, e.g. '4m up' → 70 and '13cm up' → 2320.8. Branches are
            // tested in order and the first match wins: 'ALL' and 'HF' give 28.0 from the 10M
            // branch, 'VHF' and 'VHF+' give 40.0 from the 8M branch, and '2m70cm' gives 144 from
            // the 2M branch. Unlisted names give 0.1 and a null name gives 0.
            try
            {
                mtr = mtr.ToUpper().Trim();
                if (mtr == "LF")
                {
                    return 0.138d;
                }
                else if (mtr == "MF")
                {
                    return 1.699;
                }
                else if (mtr == "2190M")
                {
                    return 0.136d;
                }
                else if (mtr == "560M")
                {
                    return 0.501d;
                }
                else if (mtr == "160M")
                {
                    // These values are band lower edges, so several differ from METRES_TO_FREQ:
                    // 160m gives 1.8 here instead of 1.85, and 20m 14.0 instead of 14.2.
                    return 1.8d;
                }
                else if (mtr == "80M")
                {
                    return 3.5d;
                }
                else if (mtr == "60M")
                {
                    return 5.0d;
                }
                else if (mtr == "40M")
                {
                    return 7.0d;
                }
                else if (mtr == "30M")
                {
                    return 10.1d;
                }
                else if (mtr == "20M")
                {
                    return 14.0d;
                }
                else if (mtr == "17M")
                {
                    return 18.07d;
                }
                else if (mtr == "15M")
                {
                    return 21.0d;
                }
                else if (mtr == "12M" | mtr == "12M UP")
                {
                    return 24.88d;
                }
                else if (mtr == "10M" | mtr == "ALL" | mtr == "HF" | mtr == "10M UP")
                {
                    return 28.0d;
                }
                else if (mtr == "8M" | mtr == "ALL" | mtr == "HF" | mtr == "10M UP" | mtr == "VHF+" | mtr == "VHF")
                {
                    return 40.0d;
                }
                else if (mtr == "6M" | mtr == "VHF+" | mtr == "VHF" | mtr == "6M+4M" | mtr == "6M4M3M")
                {
                    return 50.0d;
                }
                else if (mtr == "4M" | mtr == "4M UP" | mtr == "4M+3M")
                {
                    return 70.0d;
                }
                else if (mtr == "3M")
                {
                    return 98.0d;
                }
                else if (mtr == "2M" | mtr == "2M UP" | mtr == "2M70CM")
                {
                    return 144.0d;
                }
                else if (mtr == "1.25M")
                {
                    return 220.0d;
                }
                else if (mtr == "1M")
                {
                    return 210.0d;
                }
                else if (mtr == "70CM" | mtr == "UHF" | mtr == "UHF+" | mtr == "70+23" | mtr == "2M70CM")
                {
                    // 'UHF', 'UHF+' and '70+23' start from 432.2, the value the single 70cm band
                    // uses; on the next branch 'SHF' starts at 1296.
                    return 432.2d;
                }
                else if (mtr == "35CM")
                {
                    return 902.0d;
                }
                else if (mtr == "33CM")
                {
                    return 902.0d;
                }
                else if (mtr == "23CM" | mtr == "SHF")
                {
                    return 1296.0d;
                }
                else if (mtr == "13CM" | mtr == "13CM UP")
                {
                    return 2320.8d;
                }
                else if (mtr == "9CM")
                {
                    return 3400.1d;
                }
                else if (mtr == "6CM")
                {
                    return 5760.1d;
                }
                else if (mtr == "3CM")
                {
                    return 10368.1d;
                }
                else if (mtr == "1.25CM")
                {
                    return 24050.0d;
                }
                else if (mtr == "12MM")
                {
                    return 24050.0d;
                }
                else if (mtr == "6MM")
                {
                    return 47088.2d;
                }
                else if (mtr == "4MM")
                {
                    return 75976.2d;
                }
                else if (mtr == "2.5MM")
                {
                    return 120000.0d;
                }
                else if (mtr == "2MM")
                {
                    return 142000.0d;
                }
                else if (mtr == "1MM")
                {
                    return 241000.0d;
                }
                return 0.1d;
            }
            catch
            {
                return 0d;
            }
        }

        // DXC Callsign Watcher
        public int CALLSIGN_WATCHER(string raw_spot, string spot_freq, DXC_CALL_WATCHER.CALL_WATCHER clsCallWatcher)
        {
            // Returns the index of the first watch slot whose band selection covers spot_freq,
            // tested through GET_CALLSIGN_WATCHER_FREQ, and whose text occurs in the spot;
            // otherwise 777. Slots 0 to 44 are read, so strWatch and strFreq need at least 45
            // elements: a shorter array or a null entry throws and the catch also returns 777.
            try
            {
                int i = 0;
                // 777 lies outside the 0–44 slot range, so a caller can tell "no match" apart from
                // any slot index.
                for (i = 0; i <= 44; i++)
                {
                    // Blank slots are skipped before any test. The band is checked before the
                    // text; the text test upper-cases both sides and turns ':' in the spot into
                    // spaces first. Example: slot 3 holding 'abc' with band '6m', and spot_freq
                    // '6m' → returns 3 for a raw spot containing 'ABC:'.
                    if (clsCallWatcher.strWatch[i].Trim().Length > 0)
                    {
                        // Record is not empty;
                        // 1. Test Freq
                        if (GET_CALLSIGN_WATCHER_FREQ(spot_freq, clsCallWatcher.strFreq[i]))
                        {
                            // 2. Test the watched text within the spot
                            if (raw_spot.ToUpper().Replace(":", " ").IndexOf(clsCallWatcher.strWatch[i].ToUpper()) > -1)
                            {
                                // return the index value of the matching watch entry
                                return i;
                            }
                        }
                    }
                }
                // 777 if not found.
                return 777;
            }
            catch (Exception ex)
            {
                ERROR_THINGS objErrs = new ERROR_THINGS();
                objErrs.ERR_HND("FLT.CALLSIGN_WATCHER(" + ex.ToString() + ")");
                return 777;
            }
        }

        // RETURNED SHORTENED TEXT FOR EDI-DATAGRID COLUMN
        public string EDI_FREQ(double freq)
        {
            // Maps a frequency in MHz to a band label for the EDI grid using inclusive ranges
            // tested in ascending order, e.g. 144.3 → '145 MHz' and 10368.1 → '10 GHz'.
            // Frequencies between or outside the listed ranges, such as 28 or 222 MHz, give '???
            // MHz'. The GHz labels use a comma as decimal separator.
            try
            {
                if (freq >= 50d && freq <= 54d)
                    return "50 MHz";
                if (freq >= 70d && freq <= 71d)
                    return "70 MHz";
                if (freq >= 144d && freq <= 148d)
                    return "145 MHz";
                if (freq >= 430d && freq <= 445d)
                    return "435 MHz";
                if (freq >= 1200d && freq <= 1400d)
                    return "1,3 GHz";
                if (freq >= 2300d && freq <= 2450d)
                    return "2,3 GHz";
                if (freq >= 3400d && freq <= 3600d)
                    return "3,4 GHz";
                if (freq >= 5650d && freq <= 5850d)
                    return "5,7 GHz";
                if (freq >= 10000d && freq <= 11000d)
                    return "10 GHz";
                if (freq >= 24000d && freq <= 25000d)
                    return "24 GHz";
                if (freq >= 46000d && freq <= 48000d)
                    return "47 GHz";
                if (freq >= 70000d && freq <= 82000d)
                    return "76 GHz";
                if (freq >= 120000d && freq <= 130000d)
                    return "120 GHz";
                if (freq >= 140000d && freq <= 150000d)
                    return "144 GHz";
                if (freq >= 240000d && freq <= 270000d)
                    return "248 GHz";
                return "??? MHz";
            }
            catch (Exception ex)
            {
                ERROR_THINGS objErrs = new ERROR_THINGS();
                objErrs.ERR_HND("FLT.EDI_FREQ(" + ex.ToString() + ")");
                return "??? MHz";
            }
        }

        // RETURNS SHORTENED TEXT FOR CABRILLO DATAGRID COLUMN
        public string CABRILLO_FREQ(double freq)
        {
            // Starts from GET_FREQUENCY_BAND's name in upper case and replaces the UHF and
            // microwave names with frequency labels; other bands pass through as they are, e.g.
            // 50.1 → '6M', 144.3 → '2M', and a zero or negative frequency → 'ERROR'.
            try
            {
                string strTemp = GET_FREQUENCY_BAND(freq).ToUpper();
                // The 800–999 MHz test runs before the name checks because GET_FREQUENCY_BAND
                // calls that range '70cm', which would otherwise become '432'. Example: 903 MHz →
                // '902'.
                if (freq > 800d & freq < 999d)
                {
                    strTemp = "902";
                }
                else if (strTemp == "1M")
                {
                    // '1M' covers 149 up to 300 MHz, so e.g. 222.1 MHz → '222'.
                    strTemp = "222";
                }
                else if (strTemp == "70CM")
                {
                    strTemp = "432";
                }
                else if (strTemp == "23CM")
                {
                    strTemp = "1.2G";
                }
                else if (strTemp == "13CM")
                {
                    strTemp = "2.3G";
                }
                else if (strTemp == "8CM")
                {
                    strTemp = "3.4G";
                }
                else if (strTemp == "6CM")
                {
                    strTemp = "5.7G";
                }
                else if (strTemp == "3CM")
                {
                    strTemp = "10G";
                }
                else if (strTemp == "SHF")
                {
                    // SHF starts at 13000 MHz; below 30000 it is labelled '24G' and everything
                    // higher '47G', e.g. 24048 → '24G', 76032 → '47G'.
                    if (freq < 30000d)
                    {
                        strTemp = "24G";
                    }
                    else
                    {
                        strTemp = "47G";
                    }
                }
                else if (strTemp.Trim().Length == 0)
                {
                    strTemp = "???";
                }
                return strTemp;
            }
            catch (Exception ex)
            {
                ERROR_THINGS objErrs = new ERROR_THINGS();
                objErrs.ERR_HND("FLT.CABRILLO_FREQ(" + ex.ToString() + ")");
                return "???";
            }
        }
        // END OF FILTER & PROPAGATION ROUTINES
    }
}
