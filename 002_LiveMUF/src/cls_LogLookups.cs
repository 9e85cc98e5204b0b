/*
 * Gathers the database lookups behind a logging screen. There are single-row reads that turn a
 * callsign, frequency, id or locator into a value, fillers that load WinForms combo boxes and
 * grids, and background checks that report back through publish_data events. Almost every read
 * follows one pattern: run a numbered SQLNO statement through ADO_BASE, take the first row if any,
 * close the reader, and return a fixed fallback both when nothing matches and when an exception is
 * logged through ERR_HND. The background paths copy their inputs into instance fields and start a
 * thread; the worker reads those fields and raises an event carrying LoggerPointer. POPULATE_DXCC
 * fills the static prefix table that FIND_DXCC_ID searches, so it must run before a callsign can
 * resolve to anything but 1.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using static Live_MUF.publish_data;

namespace Live_MUF
{
    /// <summary>
    /// Each instance carries its own worker-thread handles and pending inputs, while the DXCC
    /// prefix table is static and shared by every instance.
    /// </summary>
    public class cls_LogLookups
    {
        /// <summary>
        /// One set of helpers per instance. Most statement arguments below pass through
        /// clsADO_SQL_STRING before they reach ADO_BASE: PAD_QUOTES for text, DBL_FIX for doubles,
        /// and the date builders for times.
        /// </summary>
        private ADO_SQL_STRING clsADO_SQL_STRING = new ADO_SQL_STRING();
        ERROR_THINGS clsERR = new ERROR_THINGS();
        clsLiveMufCalcs clsMUF_CALCS = new clsLiveMufCalcs();
        CALL_LOCS clsCALL_LOCS = new CALL_LOCS();
        /// <summary>
        /// Line-separated prefix table written by POPULATE_DXCC and searched by FIND_DXCC_ID. Each
        /// line holds prefix_lookup, the character with code 7, then dxcc_id. Because it is static,
        /// one load serves every instance; while it is empty, FIND_DXCC_ID returns 1 for every
        /// call.
        /// </summary>
        private static string strDXCC_LOOKUP = "";
        /// <summary>
        /// Inputs for the LOOKUP_NEW_ELEMENT workers, already passed through PAD_QUOTES.
        /// LU_NEW_BAND holds either a band description or '%', which the workers treat as "no
        /// per-band check".
        /// </summary>
        private string LU_NEW_IOTA = "";
        private string LU_NEW_COUNTY = "";
        private string LU_NEW_STATE = "";
        private string LU_NEW_CALLSIGN = "";
        private string LU_NEW_BAND = "";
        private string LU_NEW_HOMECALL = "";
        /// <summary>
        /// Handed unchanged to every event the background workers raise. Each starter method
        /// overwrites it, so a worker raises its event with whatever pointer was set last.
        /// </summary>
        private IntPtr LoggerPointer = IntPtr.Zero;
        /// <summary>
        /// Callsign for THREAD_LMLOC_LOOKUP, already passed through PAD_QUOTES by LOOKUP_LOCATOR_LM
        /// before the worker starts.
        /// </summary>
        private string lm_Scall;
        /// <summary>
        /// thrDuper serves both LOOKUP_DUPE and DB_QRB_UPDATE. Only DB_QRB_UPDATE checks IsAlive,
        /// so a dupe check that is still running makes it report 'Update failed', while LOOKUP_DUPE
        /// replaces the handle regardless.
        /// </summary>
        private Thread thrDuper;
        private Thread thrLMLOOKUP;
        private Thread thrLOOKUP_NEW;
        private Thread thrUSA;


        /// <summary>
        /// Value type returned by the callsign and US callbook lookups. Each caller starts from a
        /// filled default copy, and a failed read returns that copy holding whatever fields were
        /// set before the error.
        /// </summary>
        public struct CALL_DETAIL
        {
            public int dxcallsign_id;
            public string callsign;
            public string loc;
            public string opname;
            public string iota_id;
            public string county_id;
            public int state_id;
            public string wab;
            public bool no_qsl;
            public string manager;
        }

        
        /// <summary>
        /// Returns true when SELECT_LOOKUP_PROP_LM finds at least one row for the given text; the
        /// row's columns are never read. Any exception gives false, so a database failure reads the
        /// same as "not found".
        /// </summary>
        public bool CHK_PROP_LM(string LM)
        {
            try
            {
                bool bLM = false;
                System.Data.DataTableReader dtLM = null;

                dtLM = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_LOOKUP_PROP_LM), ADO_BASE.DataBaseType.logger, clsADO_SQL_STRING.PAD_QUOTES(LM));
                if (dtLM.HasRows) { while (dtLM.Read()) { bLM = true; break; } }
                dtLM.Close();
                dtLM = null;
                return bLM;
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.CHK_PROP_LM(" + exx.ToString() + ")");
                return false;
            }
        }

        /// <summary>
        /// Reads prop_id from the first row of the same query CHK_PROP_LM uses. No row, a stored
        /// prop_id of 0, and any exception all become 14, so callers never receive 0.
        /// </summary>
        public int LOOKUP_PROP_LM(string LM)
        {
            try
            {
                int iProp = 0;
                System.Data.DataTableReader dtLM = null;

                dtLM = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_LOOKUP_PROP_LM), ADO_BASE.DataBaseType.logger, clsADO_SQL_STRING.PAD_QUOTES(LM));
                if (dtLM.HasRows) { while (dtLM.Read()) { iProp = Convert.ToInt32(dtLM["prop_id"]); break; } }
                dtLM.Close();
                dtLM = null;
                if (iProp == 0) { iProp = 14; }
                return iProp;
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.LOOKUP_PROP_LM(" + exx.ToString() + ")");
                return 14;
            }
        }
        /// <summary>
        /// Reverse of LOOKUP_PROP_LM: takes a prop id and returns prop_LM from the first matching
        /// row. It returns 'UNKNOWN' when there is no row and also when the read fails.
        /// </summary>
        public string LOOKUP_PROP_STRING(int LM)
        {
            try
            {
                string iProp = "UNKNOWN";
                System.Data.DataTableReader dtLM = null;

                dtLM = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.LOOKUP_PROP_FOR_QSO), ADO_BASE.DataBaseType.logger, LM.ToString());
                if (dtLM.HasRows) { while (dtLM.Read()) { iProp = dtLM["prop_LM"].ToString(); break; } }
                dtLM.Close();
                dtLM = null;
                return iProp;
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.LOOKUP_PROP_STRING(" + exx.ToString() + ")");
                return "UNKNOWN";
            }
        }

        /// <summary>
        /// Works out a propagation-mode string for one contact. The home and DX locators become
        /// latitude and longitude, which give the QRB and the TEP_CHECK_GEO result. All of it goes
        /// to GET_PROPAGATION_MODE together with prop_Text, the call, the frequency and the
        /// contact's day of year, and the text written into strrData is shortened before it is
        /// returned.
        /// </summary>
        public string LOOKUP_PROP_FOR_QSO(string strHomeLoc,string prop_call, string strDxLoc, string prop_Text, double freq, DateTime qsoDate)
        {
            try
            {
                string strrData = "";
                double dHomeLat = clsMUF_CALCS.CALCULATE_LATITUDE(strHomeLoc);
                double dHomeLon = clsMUF_CALCS.CALCULATE_LONGITUDE(strHomeLoc);

                // NaN marks "no DX position". If neither the given locator nor the DXCC fallback
                // yields one, it stays NaN, iQRB stays 0 and bTEP stays false, and these values
                // are still passed to GET_PROPAGATION_MODE.
                double dDxLat = Double.NaN;
                double dDxLon = Double.NaN;
                int iQRB = 0;
                bool bTEP = false;

                // A locator that fails CHECK_LOCATOR_SYNTAX comes back empty, which triggers the
                // fallback below: the callsign is validated and the locator stored for its DXCC
                // entity is used instead.
                strDxLoc = clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(strDxLoc);
                if (strDxLoc == "")
                {
                    CALL_LOCS CLL = new CALL_LOCS();
                    DXCC_ETC DX = new DXCC_ETC();
                    strDxLoc = DX.FIND_DXCC(CLL.VALIDATE_CALLSIGN(prop_call, false, 0, false)).strLocator;
                }
                if (strDxLoc.Length > 0)
                {
                    dDxLat = clsMUF_CALCS.CALCULATE_LATITUDE(strDxLoc);
                    dDxLon = clsMUF_CALCS.CALCULATE_LONGITUDE(strDxLoc);
                    // Convert.ToInt32 rounds to the nearest integer and sends exact halves to the
                    // even neighbour, so 1234.5 becomes 1234 and 1235.5 becomes 1236.
                    iQRB = Convert.ToInt32(clsMUF_CALCS.CALCULATE_QRB(dHomeLat, dHomeLon, dDxLat, dDxLon));
                    GEO_MAG GEO = new GEO_MAG();
                    bTEP = GEO.TEP_CHECK_GEO(dHomeLat, dHomeLon, dDxLat, dDxLon);
                }
                Filters_And_Prop fpr = new Filters_And_Prop();
                fpr.GET_PROPAGATION_MODE(prop_Text, prop_call, freq, iQRB, bTEP, true, dHomeLat, dHomeLon, dDxLat, dDxLon, qsoDate.DayOfYear, ref strrData);

                // Shortens two mode names: 'TROPO' becomes 'TR' and 'RAIN' becomes 'RS'. Any other
                // text passes through unchanged.
                return strrData.Replace("TROPO","TR").Replace("RAIN","RS");
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.LOOKUP_PROP_FOR_QSO(" + exx.ToString() + ")");
                return "UNKNOWN";
            }

        }

        /// <summary>
        /// Builds a short square reference from a locator, only for DXCC refs that start with 'G'
        /// or 'EI'. The locator becomes latitude and longitude, then a grid reference text from
        /// LATLON_TO_NGR (the flag is true for the EI branch), and three or four characters are
        /// picked from that text. Every other case returns an empty string.
        /// </summary>
        public string LOOKUP_WAB(string Loc, string DXCC_ref)
        {
            try
            {
                string strWAB = "";
                // Trimmed first, so a padded ref still passes the length and prefix tests below.
                DXCC_ref = DXCC_ref.Trim();
                // Loc must pass CHECK_LOCATOR_SYNTAX and have at least six characters, so a
                // four-character square alone never produces a result.
                if ((clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(Loc).Length > 0) && (Loc.Length > 5) && (DXCC_ref.Length > 0))
                {
                    // Appending a space lets the two-character test run on a one-character ref
                    // such as 'G' without Substring throwing.
                    if ((DXCC_ref.Substring(0, 1) == "G") || (DXCC_ref + " ").Substring(0, 2) == "EI")
                    {

                        string strNGR = null;
                        // The EI branch is taken when 'EI' appears anywhere in the ref, not only
                        // at the start as tested above.
                        if (DXCC_ref.IndexOf("EI") > -1)
                        {
                            strNGR = clsMUF_CALCS.LATLON_TO_NGR(clsMUF_CALCS.CALCULATE_LATITUDE(Loc.Trim()), clsMUF_CALCS.CALCULATE_LONGITUDE(Loc.Trim()), true).Trim();
                        }
                        else
                        {
                            strNGR = clsMUF_CALCS.LATLON_TO_NGR(clsMUF_CALCS.CALCULATE_LATITUDE(Loc.Trim()), clsMUF_CALCS.CALCULATE_LONGITUDE(Loc.Trim()), false).Trim();
                        }
                        if (strNGR.Length > 0)
                        {
                            if (DXCC_ref.IndexOf("EI") > -1)
                            {
                                // EI form: the first character, the third character, and the first
                                // character after the last space. An NGR text 'O 123 456' gives
                                // 'O', '1' and '4', so the result is 'O14'.
                                strWAB = (strNGR.Substring(0, 1) + strNGR.Substring(2, 1) + strNGR.Substring(strNGR.LastIndexOf(" ") + 1, 1));
                            }
                            else
                            {
                                // Other form: the first two characters, the fourth, and the first
                                // character after the last space. 'SU 123 456' gives 'SU', '1' and
                                // '4', so the result is 'SU14'. A shorter NGR makes Substring
                                // throw, and the catch returns an empty string.
                                strWAB = (strNGR.Substring(0, 2) + strNGR.Substring(3, 1) + strNGR.Substring(strNGR.LastIndexOf(" ") + 1, 1));

                            }
                        }
                    }
                }
                return strWAB;
            }

            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.LOOKUP_WAB(" + exx.ToString() + ")");
                return "";
            }
        }

        /// <summary>
        /// Describes one logged contact as 'date,callsign,freq,rst_out,rst_in;' for the given
        /// qso_id. The date is formatted by CREATE_SQL_FRIENDLY_DATE with '-', ' ' and ':'
        /// separators. Returns an empty string when the id is not found or the read fails.
        /// </summary>
        public string LOOKUP_LOG_DELETE_INFO(int qso_id)
        {
            try
            {
                string Data = "";
                System.Data.DataTableReader dtCall = null;

                dtCall = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_LOG_DELETE_INFO), ADO_BASE.DataBaseType.logger, qso_id.ToString());
                if (dtCall.HasRows && dtCall.Read())
                {
                    Data = clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(Convert.ToDateTime(dtCall["start_date"]), "-", " ", ":", true)
                        + "," + dtCall["callsign"].ToString()
                        + "," + dtCall["freq"].ToString()
                        + "," + dtCall["rst_out"].ToString()
                        + "," + dtCall["rst_in"].ToString()
                    + ";";
                }
                dtCall.Close();
                dtCall = null;
                return Data;

            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.LOOKUP_CALL_ID(" + exx.ToString() + ")");
                return "";
            }
        }


        /// <summary>
        /// Returns dxcallsign_id for a callsign and locator pair, both trimmed and passed through
        /// PAD_QUOTES. No row, a NULL id, or an exception all give 0.
        /// </summary>
        public int LOOKUP_CALL_ID(string callsign, string locator)
        {
            try
            {
                int dxcall = 0;
                System.Data.DataTableReader dtCall = null;

                dtCall = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_LM_LOOKUP_CALL), ADO_BASE.DataBaseType.logger, clsADO_SQL_STRING.PAD_QUOTES(callsign.Trim()), clsADO_SQL_STRING.PAD_QUOTES(locator.Trim()));
                // The && chain stops at the first false test, so Read() is only called when rows
                // exist and the column is only read after a successful Read().
                if (dtCall.HasRows && dtCall.Read() && dtCall["dxcallsign_id"] != DBNull.Value) { dxcall = Convert.ToInt32(dtCall["dxcallsign_id"]); }
                dtCall.Close();
                dtCall = null;
                return dxcall;

            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.LOOKUP_CALL_ID(" + exx.ToString() + ")");
                return 0;
            }
        }



        /// <summary>
        /// Finds a logged contact that matches a callsign within a time window and a frequency
        /// range, as SELECT_QSO_ID_IS_DUPE defines the match. The window runs from qso_date minus
        /// minute_plus_minus minutes to qso_date plus the same amount, so 12:00 with 2 searches
        /// 11:58 to 12:02. Returns the first qso_id, or 0 when nothing matches, the id is NULL, or
        /// the read fails.
        /// </summary>
        public int LOOKUP_QSO_ID(string callsign, DateTime qso_date, int minute_plus_minus, double min_freq, double max_freq)
        {
            try
            {
                int qso_id = 0;
                System.Data.DataTableReader dtCall = null;

                dtCall = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_QSO_ID_IS_DUPE), ADO_BASE.DataBaseType.logger,
                clsADO_SQL_STRING.PAD_QUOTES(callsign.Trim())
                , clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(qso_date.AddMinutes(-minute_plus_minus), "-", " ", ":", true)
                , clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(qso_date.AddMinutes(minute_plus_minus), "-", " ", ":", true)
                , clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, min_freq)
                , clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, max_freq));

                if (dtCall.HasRows && dtCall.Read() && dtCall["qso_id"] != DBNull.Value) { qso_id = Convert.ToInt32(dtCall["qso_id"]); }
                dtCall.Close();
                dtCall = null;
                return qso_id;

            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.LOOKUP_CALL_ID(" + exx.ToString() + ")");
                return 0;
            }
        }


        /// <summary>
        /// Returns iota_id from the first row SELECT_IOTA_ONLY_DXCC gives for a DXCC id. It returns
        /// an empty string when there is no row or on error.
        /// </summary>
        public string LOOKUP_IOTA_ONLY_DXCC(int dxcc_id)
        {
            try
            {
                string strReturn = "";
                DataTableReader dtLookUp = null;

                dtLookUp = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_IOTA_ONLY_DXCC), ADO_BASE.DataBaseType.logger, dxcc_id.ToString());
                if (dtLookUp.HasRows)
                {
                    while (dtLookUp.Read())
                    {
                        strReturn = dtLookUp["iota_id"].ToString();
                        break;
                    }
                }
                dtLookUp.Close();
                dtLookUp = null;
                return strReturn;
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.LOOKUP_IOTA_ONLY_DXCC(" + exx.ToString() + ")");
                return "";
            }
        }


        /// <summary>
        /// Returns five strings from the first row of SELECT_LATEST_QSO, in this order: callsign,
        /// locator, freq, contest_id, prop_LM. The array is created before the try, so on no row
        /// the caller gets five empty strings, and on error it gets those slots filled before the
        /// failure.
        /// </summary>
        public string[] LOOKUP_LAST_QSO()
        {
            string[] strReturn = {"", "", "", "", ""};
            try
            {
                DataTableReader dtLookUp = null;

                dtLookUp = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_LATEST_QSO));
                if (dtLookUp.HasRows)
                {
                    while (dtLookUp.Read())
                    {
                        strReturn[0] = dtLookUp["callsign"].ToString();
                        strReturn[1] = dtLookUp["locator"].ToString();
                        strReturn[2] = dtLookUp["freq"].ToString();
                        strReturn[3] = dtLookUp["contest_id"].ToString();
                        strReturn[4] = dtLookUp["prop_LM"].ToString();

                        break;
                    }
                }
                dtLookUp.Close();
                dtLookUp = null;
                return strReturn;

            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.LOOKUP_LAST_QSO(" + exx.ToString() + ")");
                return strReturn;
            }
        }


        /// <summary>
        /// Returns band name, low frequency and high frequency as strings. A positive freq looks
        /// the band up by frequency; zero or a negative value looks it up by the sBand name. When
        /// nothing matches or the read fails, the defaults '20m', '14.0' and '14.35' come back.
        /// </summary>
        public string[] LOOKUP_LM_BAND(double freq, string sBand)
        {
            string[] band_desc = {"20m", "14.0", "14.35"};
            try
            {
                DataTableReader dtLookUp = null;
                // Both branches query the spots database, not the logger one. The frequency goes
                // through DBL_FIX with the database type, and the band name through PAD_QUOTES.
                if (freq > 0) { dtLookUp = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_SPOT_BAND_FROM_FREQ), ADO_BASE.DataBaseType.spots, clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, freq)); }
                else { dtLookUp = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_SPOT_BAND_FROM_BAND), ADO_BASE.DataBaseType.spots, clsADO_SQL_STRING.PAD_QUOTES(sBand)); }
                if (dtLookUp.HasRows)
                {
                    while (dtLookUp.Read())
                    {
                        band_desc[0] = dtLookUp["band_name"].ToString();
                        band_desc[1] = dtLookUp["low_freq"].ToString();
                        band_desc[2] = dtLookUp["high_freq"].ToString();
                        break;
                    }
                }
                dtLookUp.Close();
                dtLookUp = null;
                return band_desc;

            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.LOOKUP_LM_BAND(" + exx.ToString() + ")");
                return band_desc;
            }
        }




        /// <summary>
        /// Returns spots between lFreq and hFreq from the last iMins minutes as a DataTable, with
        /// spotcount passed as a further statement argument; it returns null on error. With iMins
        /// 15 the window runs from fifteen minutes before the current UTC time up to that time.
        /// </summary>
        public DataTable LOOKUP_LM_SPOT_FOR_BAND(double lFreq, double hFreq, int iMins, int spotcount, bool bSkim)
        {
            try
            {
                // Both window ends are built by CREATE_SQL_FRIENDLY_DATE_ENCAPS with the database
                // type, so the statement receives them in that type's date form.
                string SQL_Time = clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE_ENCAPS(DateTime.UtcNow.AddMinutes(-iMins), ADO_BASE.GetCon.strDatabaseType, "-", " ", ":");
                string SQL_Time_Now = clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE_ENCAPS(DateTime.UtcNow, ADO_BASE.GetCon.strDatabaseType, "-", " ", ":");
                string SQL_Skim = "";
                // When bSkim is false, an extra condition drops every spot whose spot_detail
                // contains '#S#'. When bSkim is true, the clause stays empty and those spots are
                // kept.
                if (!bSkim) { SQL_Skim = " AND spot_detail not LIKE '%#S#%' "; }
                return ADO_BASE.RETURN_DT_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_SPOT_BAND_DATA), ADO_BASE.DataBaseType.spots, lFreq.ToString(), hFreq.ToString(), spotcount.ToString(), SQL_Time, SQL_Time_Now, SQL_Skim);
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.LOOKUP_LM_SPOT_FOR_BAND(" + exx.ToString() + ")");
                return null;
            }
        }

        /// <summary>
        /// Returns 'IOTA: ' followed by iota_name for a reference. It returns an empty string,
        /// without the prefix, when nothing matches or on error.
        /// </summary>
        public string LOOKUP_IOTA_NAME(string iota_ref)
        {
            try
            {
                string iota_name = "";
                DataTableReader dtLookUp = null;

                dtLookUp = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_LOOKUP_IOTA_NAME), ADO_BASE.DataBaseType.logger, clsADO_SQL_STRING.PAD_QUOTES(iota_ref));
                if (dtLookUp.HasRows)
                {
                    while (dtLookUp.Read())
                    {
                        iota_name = "IOTA: " + dtLookUp["iota_name"].ToString();
                        break;
                    }
                }
                dtLookUp.Close();
                dtLookUp = null;
                return iota_name;
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.LOOKUP_IOTA_NAME(" + exx.ToString() + ")");
                return "";
            }
        }

        /// <summary>
        /// Looks up band_id by the whole-number part of freq, so 14.074 and 14.35 both query with
        /// '14'. Returns 0 when no row matches or on error.
        /// </summary>
        public int LOOKUP_BAND_ID(double freq)
        {
            try
            {
                int band_id = 0;
                DataTableReader LoggerReader = null;

                LoggerReader = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_LOOKUP_BAND), ADO_BASE.DataBaseType.logger, Math.Floor(freq).ToString());
                if (LoggerReader.HasRows && LoggerReader.Read()) { band_id = Convert.ToInt32(LoggerReader["band_id"]); }
                LoggerReader.Close();
                LoggerReader = null;
                if (band_id == 0) { band_id = 0; }
                return band_id;
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.LOOKUP_BAND_ID(" + exx.ToString() + ")");
                return 0;
            }
        }

        /// <summary>
        /// Runs the same floor-based query as LOOKUP_BAND_ID but returns band_desc, or an empty
        /// string. LOOKUP_IF_NEW_DXCC, LOOKUP_IF_NEW_LOCATOR and LOOKUP_NEW_ELEMENT pass its result
        /// on as their band filter.
        /// </summary>
        public string LOOKUP_BAND_DESC(double freq)
        {
            try
            {
                string band_desc = "";
                DataTableReader LoggerReader = null;

                LoggerReader = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_LOOKUP_BAND), ADO_BASE.DataBaseType.logger, Math.Floor(freq).ToString());
                if (LoggerReader.HasRows && LoggerReader.Read()) { band_desc = LoggerReader["band_desc"].ToString(); }
                LoggerReader.Close();
                LoggerReader = null;
                return band_desc;
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.LOOKUP_BAND_DESC(" + exx.ToString() + ")");
                return "";
            }
        }

        /// <summary>
        /// Returns [low, high] frequency for a band name, which is lower-cased before the
        /// spots-database query. No row, a NULL low_freq, or an error leaves the wide default {0,
        /// 80000}.
        /// </summary>
        public double[] LOOKUP_MIN_MAX_FREQ_BY_BAND(string bandid)
        {
            double[] dreturn = {0, 80000};
            try
            {
                DataTableReader LoggerReader = null;

                LoggerReader = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_SPOT_BAND_FROM_BAND), ADO_BASE.DataBaseType.spots, clsADO_SQL_STRING.PAD_QUOTES(bandid.ToLower()));
                if (LoggerReader.HasRows && LoggerReader.Read() && LoggerReader["low_freq"] != DBNull.Value) { dreturn[0] = NUMBER_THINGS.STR_TO_NUM(LoggerReader["low_freq"].ToString()); dreturn[1] = NUMBER_THINGS.STR_TO_NUM(LoggerReader["high_freq"].ToString()); }
                LoggerReader.Close();
                LoggerReader = null;
                return dreturn;
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.LOOKUP_MIN_MAX_FREQ_BY_BAND(" + exx.ToString() + ")");
                return dreturn;
            }
        }




       

        /// <summary>
        /// Starts a background lookup of a callsign's locator in the callloc database. The result
        /// arrives later through Raise_LOGGER_LM_LOC_LOOKUP, not as a return value. The callsign
        /// and pointer are stored first because the worker reads them from fields.
        /// </summary>
        public void LOOKUP_LOCATOR_LM(string cs, IntPtr ptr)
        {
            try
            {
                // PAD_QUOTES is applied before storing, so the worker can pass lm_Scall straight
                // to its statement.
                lm_Scall = clsADO_SQL_STRING.PAD_QUOTES(cs);
                LoggerPointer = ptr;
                
                
                
                // Only one such lookup runs at a time: while the previous worker is alive, no new
                // thread starts. lm_Scall and LoggerPointer have already been overwritten above,
                // so the running worker may use either call, and no extra event is raised for the
                // new one.
                if (thrLMLOOKUP!=null)
                {
                    if (!thrLMLOOKUP.IsAlive)
                    {
                        thrLMLOOKUP = new Thread(THREAD_LMLOC_LOOKUP);
                        thrLMLOOKUP.IsBackground = true;
                        thrLMLOOKUP.Priority = ThreadPriority.Normal;
                        thrLMLOOKUP.Start();
                    }
                }
                else
                {
                    thrLMLOOKUP = new Thread(THREAD_LMLOC_LOOKUP);
                    thrLMLOOKUP.IsBackground = true;
                    thrLMLOOKUP.Priority = ThreadPriority.Normal;
                    thrLMLOOKUP.Start();
                }
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.LOOKUP_LOCATOR_LM(" + exx.ToString() + ")");
            }
        }
        /// <summary>
        /// Worker for LOOKUP_LOCATOR_LM. It raises the event with dxlocatorid from the first row
        /// only. When no row matches, or on error, no event is raised at all, so listeners cannot
        /// count on a reply.
        /// </summary>
        private void THREAD_LMLOC_LOOKUP()
        {
            try
            {
                DataTableReader dtcs = null;
                dtcs = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.LIVE_MUF_LOOKUP_CALL), ADO_BASE.DataBaseType.callloc, lm_Scall);
                if (dtcs.HasRows) { while (dtcs.Read()) { publish_data.Raise_LOGGER_LM_LOC_LOOKUP(Convert.ToString(dtcs["dxlocatorid"]), LoggerPointer); break; } }
                dtcs.Close();
                dtcs = null;
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.THREAD_LMLOC_LOOKUP(" + exx.ToString() + ")");
            }
        }
        /// <summary>
        /// Synchronous form of LOOKUP_LOCATOR_LM. It runs the same statement against the same
        /// database but returns dxlocatorid directly, or an empty string when there is no row or on
        /// error.
        /// </summary>
        public string LOOKUP_LOCATOR_LM_RETURN(string callsign)
        {
            try
            {
                DataTableReader dtcs = null;
                dtcs = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.LIVE_MUF_LOOKUP_CALL), ADO_BASE.DataBaseType.callloc, clsADO_SQL_STRING.PAD_QUOTES(callsign));
                // The parameter is reused to hold the result, so it is cleared only after the
                // query has been built from it.
                callsign = "";
                if (dtcs.HasRows && dtcs.Read()) { callsign = Convert.ToString(dtcs["dxlocatorid"]); }
                dtcs.Close();
                dtcs = null;
                return callsign;
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.LOOKUP_LOCATOR_LM_RETURN(" + exx.ToString() + ")");
                return "";
            }
        }


        /// <summary>
        /// Returns true when the first column of the first row of SELECT_EXISTS_HOME converts to a
        /// number above 0. No row, a value of 0, or an error gives false.
        /// </summary>
        public bool LOOKUP_IF_HOME_EXISTS()
        {
            try
            {

                DataTableReader dtcs = null;

                bool bdata = false;
                dtcs = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_EXISTS_HOME));
                if (dtcs.HasRows && dtcs.Read()) { if (NUMBER_THINGS.STR_TO_NUM(dtcs[0].ToString()) > 0) { bdata = true; } }
                dtcs.Close();
                dtcs = null;
                return bdata;

            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.LOOKUP_IF_HOME_EXISTS(" + exx.ToString() + ")");
                return false;
            }
        }


        /// <summary>
        /// Returns the stored details for a callsign as a CALL_DETAIL. The extra ' AND OLD_RECORD=0
        /// ' argument limits the statement to records whose OLD_RECORD is 0.
        /// </summary>
        public CALL_DETAIL LOOKUP_LOCATOR(string cs)
        {
            CALL_DETAIL cdp;
            // Defaults returned when nothing matches: id 1, state 1, iota and county 'NONE', the
            // rest empty or false. A struct declared without new must have every field assigned
            // before it can be returned, which is why all ten are set here.
            cdp.dxcallsign_id = 1;
            cdp.callsign = "";
            cdp.loc = "";
            cdp.opname = "";
            cdp.iota_id = "NONE";
            cdp.county_id = "NONE";
            cdp.state_id = 1;
            cdp.wab = "";
            cdp.no_qsl = false;
            cdp.manager = "";
            try
            {
                DataTableReader dtcs = null;

                dtcs = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_LOOKUP_CALL), ADO_BASE.DataBaseType.logger, clsADO_SQL_STRING.PAD_QUOTES(cs), " AND OLD_RECORD=0 ");
                // Fields are copied one by one from the first row. If a conversion throws
                // part-way, the catch returns the struct with the fields copied so far and
                // defaults for the rest. The locator goes through CHECK_LOCATOR_SYNTAX, so a
                // stored value it rejects comes back empty.
                if (dtcs.HasRows) { while (dtcs.Read()) { cdp.dxcallsign_id = Convert.ToInt32(dtcs["dxcallsign_id"]); cdp.callsign = dtcs["callsign"].ToString(); cdp.loc = clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(dtcs["loc"].ToString()); cdp.opname = dtcs["opname"].ToString(); cdp.iota_id = dtcs["iota_id"].ToString(); cdp.county_id = dtcs["county_id"].ToString(); cdp.state_id = Convert.ToInt32(dtcs["state_id"]); cdp.wab = dtcs["wab"].ToString(); cdp.no_qsl = Convert.ToBoolean(dtcs["no_qsl"]); cdp.manager = dtcs["manager"].ToString(); break; } }
                dtcs.Close();
                dtcs = null;
                return cdp;
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.LOOKUP_LOCATOR(" + exx.ToString() + ")");
                return cdp;
            }
        }




        /// <summary>
        /// Runs the same OLD_RECORD=0 query as LOOKUP_LOCATOR but returns only opname, or an empty
        /// string.
        /// </summary>
        public string LOOKUP_DXS_OPNAME(string cs)
        {
            try
            {

                DataTableReader dtcs = null;

                dtcs = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_LOOKUP_CALL), ADO_BASE.DataBaseType.logger, clsADO_SQL_STRING.PAD_QUOTES(cs), " AND OLD_RECORD=0 ");
                cs = "";
                if (dtcs.HasRows) { while (dtcs.Read()) { cs = dtcs["opname"].ToString(); break; } }
                dtcs.Close();
                dtcs = null;
                return cs;
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.LOOKUP_DXS_OPNAME(" + exx.ToString() + ")");
                return "";
            }
        }

        /// <summary>
        /// Runs the same query and returns iota_id. The two fallbacks differ: no row gives an empty
        /// string, while an exception gives 'NONE'.
        /// </summary>
        public string LOOKUP_DXS_IOTA(string cs)
        {
            try
            {

                DataTableReader dtcs = null;

                dtcs = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_LOOKUP_CALL), ADO_BASE.DataBaseType.logger, clsADO_SQL_STRING.PAD_QUOTES(cs), " AND OLD_RECORD=0 ");
                cs = "";
                if (dtcs.HasRows) { while (dtcs.Read()) { cs = dtcs["iota_id"].ToString(); break; } }
                dtcs.Close();
                dtcs = null;
                return cs;
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.LOOKUP_DXS_IOTA(" + exx.ToString() + ")");
                return "NONE";
            }
        }

        /// <summary>
        /// Refills the combo with every equipment row, shown as 'id: notes', and selects the row
        /// whose equipment_id equals id. If no row matches and the text is still empty, the first
        /// row's text is used.
        /// </summary>
        public void POPULATE_EQUIP(System.Windows.Forms.ComboBox cbo, int id)
        {
            try
            {

                DataTableReader dtIOTA = null;
                string strfirst = "";
                int ifirst = 0;
                cbo.Items.Clear();
                dtIOTA = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_LOOKUP_EQUIP));
                if (dtIOTA.HasRows)
                {
                    while (dtIOTA.Read())
                    {
                        if (ifirst == 0) { ifirst++; strfirst = dtIOTA["equipment_id"].ToString() + ": " + dtIOTA["notes"].ToString(); }
                        
                        cbo.Items.Add(dtIOTA["equipment_id"].ToString() + ": " + dtIOTA["notes"].ToString());
                        if (id == Convert.ToInt32(dtIOTA["equipment_id"]))
                        {
                            cbo.Text = dtIOTA["equipment_id"].ToString() + ": " + dtIOTA["notes"].ToString();
                        }
                    }
                }
                dtIOTA.Close();
                dtIOTA = null;
                if (string.IsNullOrEmpty(cbo.Text)) { cbo.Text = strfirst; }
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.POPULATE_EQUIP(" + exx.ToString() + ")");
            }
        }


        /// <summary>
        /// Refills the combo with every prop_LM value and selects the entry whose text equals LM.
        /// If none equals it, no selection is made here.
        /// </summary>
        public void POPULATE_PROP(System.Windows.Forms.ComboBox cbo, string LM)
        {
            try
            {

                DataTableReader dtIOTA = null;
                cbo.Items.Clear();

                dtIOTA = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_LOOkUP_PROPLM));
                if (dtIOTA.HasRows)
                {
                    while (dtIOTA.Read())
                    {
                        cbo.Items.Add(dtIOTA["prop_LM"]);
                        if (LM == dtIOTA["prop_LM"].ToString())
                        {
                            cbo.Text = LM;
                        }
                    }
                }
                dtIOTA.Close();
                dtIOTA = null;

            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.POPULATE_PROP(" + exx.ToString() + ")");
            }
        }



        /// <summary>
        /// Adds 'Award ' plus each award_type except 'NONE'. Unlike the other fillers it does not
        /// clear the combo first, so repeated calls append the same entries again.
        /// </summary>
        public void POPULATE_AWARD_SEARCH(System.Windows.Forms.ComboBox cbo)
        {
            try
            {

                DataTableReader dtIOTA = null;

                dtIOTA = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_LOOKUP_AWARD_TYPE));
                if (dtIOTA.HasRows)
                {
                    while (dtIOTA.Read())
                    {
                        if (dtIOTA["award_type"].ToString() != "NONE")
                        {
                            cbo.Items.Add("Award " + dtIOTA["award_type"].ToString());
                        }
                    }
                }
                dtIOTA.Close();
                dtIOTA = null;

            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.POPULATE_AWARD_SEARCH(" + exx.ToString() + ")");
            }
        }

        /// <summary>
        /// Fills an award combo in one of two modes. With fill_type, it lists award types after a
        /// leading 'NONE' and selects award_type. Otherwise it lists the award_id values for
        /// award_type and always ends with 'NONE' selected.
        /// </summary>
        public void POPULATE_AWARD(System.Windows.Forms.ComboBox cbo, string award_type, bool fill_type, string dxcc_ref)
        {
            try
            {

                DataTableReader dtIOTA = null;

                cbo.Items.Clear();

                if (fill_type)
                {
                    cbo.Items.Add("NONE");
                    dtIOTA = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_LOOKUP_AWARD_TYPE));
                    if (dtIOTA.HasRows)
                    {
                        while (dtIOTA.Read())
                        {
                            cbo.Items.Add(dtIOTA["award_type"]);
                            if (award_type == dtIOTA["award_type"].ToString())
                            {
                                cbo.Text = award_type;
                            }
                        }
                    }
                    dtIOTA.Close();
                }
                else
                {
                    cbo.Items.Add("NONE");
                    // For award_type 'NONE' no query runs, so the list holds just 'NONE'.
                    if (award_type != "NONE")
                    {
                        if (award_type == "SOTA")
                        {
                            

                            // Cuts a ref such as 'ABC (DEF)' back to the text before the bracket:
                            // IndexOf finds '(' at 4, and Substring(0, 3) keeps 'ABC'. The test is
                            // > 0, so a ref that starts with '(' is left whole.
                            if (dxcc_ref.IndexOf("(") > 0) { dxcc_ref = dxcc_ref.Substring(0, dxcc_ref.IndexOf("(") - 1).Trim(); }
                            // SOTA values are filtered by both the award type and the shortened
                            // DXCC ref. Every other type is filtered by type alone.
                            dtIOTA = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_LOOKUP_AWARD_VAL_SOTA), ADO_BASE.DataBaseType.logger, clsADO_SQL_STRING.PAD_QUOTES(award_type), clsADO_SQL_STRING.PAD_QUOTES(dxcc_ref));
                        }
                        else
                        {
                            dtIOTA = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_LOOKUP_AWARD_VAL), ADO_BASE.DataBaseType.logger, clsADO_SQL_STRING.PAD_QUOTES(award_type));
                        }
                        if (dtIOTA.HasRows)
                        {
                            while (dtIOTA.Read())
                            {
                                cbo.Items.Add(dtIOTA["award_id"]);
                            }
                        }
                        dtIOTA.Close();
                    }
                    cbo.Text = "NONE";
                }
                dtIOTA = null;

            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.POPULATE_AWARD(" + exx.ToString() + ")");
            }
        }



        public void POPULATE_PROP_ID(System.Windows.Forms.ComboBox cbo, int id)
        {
            try
            {

                DataTableReader dtIOTA = null;
                cbo.Items.Clear();

                dtIOTA = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_LOOkUP_PROPLM));
                if (dtIOTA.HasRows)
                {
                    while (dtIOTA.Read())
                    {
                        cbo.Items.Add(dtIOTA["prop_LM"].ToString());
                        if (id == Convert.ToInt32(dtIOTA["prop_id"]))
                        {
                            cbo.Text = dtIOTA["prop_LM"].ToString();
                        }
                    }
                }
                dtIOTA.Close();
                dtIOTA = null;

            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.POPULATE_PROP_ID(" + exx.ToString() + ")");
            }
        }

        /// <summary>
        /// Maintenance pass that fills in missing lookup and log values. It first runs two
        /// table-creation statements. Then, for each row of SELECT_CALLSIGN_MISSING and of
        /// SELECT_OPERATOR_MISSING, it runs the matching update with that row's call_lookup and
        /// op_lookup, and it returns a message with both counts.
        /// </summary>
        public string POPULATE_MISSING_NAMES()
        {
            try
            {
                // Each statement key here is the SQLNO number followed by the database type text,
                // because int plus string concatenates: number 7 with type 'x' gives '7x', and
                // SET_SQL receives that combined text.
                ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL(((int)SQL.SQLNO.CREATE_TABLE_FOR_MISSING_CALLS) + ADO_BASE.GetCon.strDatabaseType), ADO_BASE.DataBaseType.logger, false);
                ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL(((int)SQL.SQLNO.CREATE_TABLE_FOR_MISSING_OPS) + ADO_BASE.GetCon.strDatabaseType), ADO_BASE.DataBaseType.logger, false);

                string strReturn = "";
                DataTableReader dtName = null;
                string strCall = "";
                string strOp = "";
                int ict = 0;

                dtName = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_CALLSIGN_MISSING));
                if (dtName.HasRows)
                {
                    while (dtName.Read())
                    {
                        strCall = dtName["call_lookup"].ToString();
                        strOp = dtName["op_lookup"].ToString();
                        // Each update runs while the select's reader is still open, one statement
                        // per row. ict counts rows processed, not rows the update actually
                        // changed.
                        ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL(((int)SQL.SQLNO.UPDATE_CALLSIGN_MISSING) + ADO_BASE.GetCon.strDatabaseType, strCall, strOp), ADO_BASE.DataBaseType.logger, false);
                        ict++;
                    }
                }
                dtName.Close();
                dtName = null;

                // Example: 3 rows in the first pass and 5 in the second produce ' 3 lookups where
                // updated, 5 log entries where updated. ', then a line break and the error-log
                // hint.
                strReturn = " " + ict.ToString() + " lookups where updated, ";
                ict = 0;

                dtName = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_OPERATOR_MISSING));
                if (dtName.HasRows)
                {
                    while (dtName.Read())
                    {
                        strCall = dtName["call_lookup"].ToString();
                        strOp = dtName["op_lookup"].ToString();
                        ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL(((int)SQL.SQLNO.UPDATE_OPERATOR_MISSING) + ADO_BASE.GetCon.strDatabaseType, strCall, strOp), ADO_BASE.DataBaseType.logger, false);
                        ict++;
                    }
                }
                dtName.Close();
                dtName = null;

                strReturn = strReturn + ict.ToString() + " log entries where updated. " + STRING_THINGS.GetVb_CrLf;
                return strReturn + " Please check the error log for any issues.";

            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.POPULATE_MISSING_NAMES(" + exx.ToString() + ")");
                return "Errors!!! Please check the error log for the problem..";
            }
        }




        /// <summary>
        /// Refills the combo with every mode_id and then sets its text to mode, whether or not mode
        /// is in the list.
        /// </summary>
        public void POPULATE_MODE(System.Windows.Forms.ComboBox cbo, string mode)
        {
            try
            {

                DataTableReader dtMode = null;
                cbo.Items.Clear();

                dtMode = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_LOOkUP_MODE));
                if (dtMode.HasRows)
                {
                    while (dtMode.Read())
                    {
                        cbo.Items.Add(dtMode["mode_id"]);
                    }
                }
                dtMode.Close();
                dtMode = null;

                cbo.Text = mode;
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.POPULATE_PROP(" + exx.ToString() + ")");
            }
        }


        /// <summary>
        /// Lists home calls as 'id: callsign - locator' and selects the entry whose callsign_id
        /// equals id.
        /// </summary>
        public void POPULATE_HOMECALL(System.Windows.Forms.ComboBox cbo, int id)
        {
            try
            {

                DataTableReader dtIOTA = null;
                string strReturn = "";
                cbo.Items.Clear();

                dtIOTA = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_LOOKUP_HOMECALL));
                if (dtIOTA.HasRows)
                {
                    while (dtIOTA.Read())
                    {
                        cbo.Items.Add(dtIOTA["callsign_id"].ToString() + ": " + dtIOTA["callsign"].ToString() + " - " + dtIOTA["locator"].ToString());
                        if (id == Convert.ToInt32(dtIOTA["callsign_id"]))
                        {
                            cbo.Text = dtIOTA["callsign_id"].ToString() + ": " + dtIOTA["callsign"].ToString() + " - " + dtIOTA["locator"].ToString();
                        }
                        else
                        { strReturn = dtIOTA["callsign_id"].ToString() + ": " + dtIOTA["callsign"].ToString() + " - " + dtIOTA["locator"].ToString(); }
                        
                    }
                }
                dtIOTA.Close();
                dtIOTA = null;
                // Fallback when nothing matched: strReturn holds the last row that did not match.
                // With rows 1, 2 and 3 and id 9, the third entry is chosen.
                if (string.IsNullOrEmpty(cbo.Text)) { cbo.Text = strReturn; }
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.POPULATE_HOMECALL(" + exx.ToString() + ")");
            }
        }

        /// <summary>
        /// Mutable holder for one contact's extra card fields. The constructor takes the values in
        /// the same order as the fields are declared, and LOOKUP_QSL_EXTRA creates one with 0 and
        /// empty strings, then overwrites it from the database.
        /// </summary>
        public class QSL_EXTRA
        {
            internal int QSO_ID;
            internal string sEQSL_QSLRDATE;
            internal string sEQSL_QSLSDATE;
            internal string sEQSL_QSL_RCVD;
            internal string sEQSL_QSL_SENT;
            internal string sLOTW_QSLRDATE;
            internal string sLOTW_QSLSDATE;
            internal string sLOTW_QSL_RCVD;
            internal string sLOTW_QSL_SENT;
            internal string sQSLRDATE;
            internal string sQSLSDATE;
            internal string sQSL_SENT_VIA;
            internal string sQSL_RCVD_VIA;
            internal string sQSLMSG;
            internal string sCREDIT_SUBMITTED;
            internal string sCREDIT_GRANTED;

            public QSL_EXTRA(
                int QSO_ID,
                string sEQSL_QSLRDATE,
                string sEQSL_QSLSDATE, 
                string sEQSL_QSL_RCVD, 
                string sEQSL_QSL_SENT, 
                string sLOTW_QSLRDATE, 
                string sLOTW_QSLSDATE,
                string sLOTW_QSL_RCVD, 
                string sLOTW_QSL_SENT, 
                string sQSLRDATE, 
                string sQSLSDATE, 
                string sQSL_SENT_VIA, 
                string sQSL_RCVD_VIA, 
                string sQSLMSG, 
                string sCREDIT_SUBMITTED, 
                string sCREDIT_GRANTED)
            {
                this.QSO_ID           = QSO_ID         ;
                this.sEQSL_QSLRDATE   = sEQSL_QSLRDATE ;
                this.sEQSL_QSLSDATE   = sEQSL_QSLSDATE ;
                this.sEQSL_QSL_RCVD   = sEQSL_QSL_RCVD ;
                this.sEQSL_QSL_SENT   = sEQSL_QSL_SENT ;
                this.sLOTW_QSLRDATE   = sLOTW_QSLRDATE ;
                this.sLOTW_QSLSDATE   = sLOTW_QSLSDATE ;
                this.sLOTW_QSL_RCVD   = sLOTW_QSL_RCVD ;
                this.sLOTW_QSL_SENT   = sLOTW_QSL_SENT ;
                this.sQSLRDATE        = sQSLRDATE      ;
                this.sQSLSDATE        = sQSLSDATE      ;
                this.sQSL_SENT_VIA    = sQSL_SENT_VIA  ;
                this.sQSL_RCVD_VIA    = sQSL_RCVD_VIA  ;
                this.sQSLMSG          = sQSLMSG        ;
                this.sCREDIT_SUBMITTED= sCREDIT_SUBMITTED;
                this.sCREDIT_GRANTED  = sCREDIT_GRANTED;

            }
        }

        /// <summary>
        /// Reads the extra card fields for qso_id, passing the WHERE text and '1' as statement
        /// arguments. With no row or on error, the result is a QSL_EXTRA holding 0 and empty
        /// strings.
        /// </summary>
        public QSL_EXTRA LOOKUP_QSL_EXTRA(int qso_id)
        {
            try
            {
                QSL_EXTRA qEx = new QSL_EXTRA(0,"","","","","","","","","","","","","","","");
                DataTableReader returnData = null;

                returnData = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_QSL_EXTRA), ADO_BASE.DataBaseType.logger, " where qso_id=" + qso_id.ToString(), "1");
                if (returnData.HasRows) 
                {
                    // There is no break here, unlike most readers in this class, so if several
                    // rows come back, the last one's values win.
                    while (returnData.Read())
                    {
                        // qso_id goes through STR_TO_NUM and then Convert.ToInt32, which rounds a
                        // fractional value to the nearest integer, sending exact halves to the
                        // even neighbour.
                        qEx.QSO_ID = Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(returnData["qso_id"].ToString()));
                        qEx.sEQSL_QSLRDATE = returnData["eqsl_qslrdate"].ToString();
                        qEx.sEQSL_QSLSDATE= returnData["eqsl_qslsdate"].ToString();
                        qEx.sEQSL_QSL_RCVD= returnData["eqsl_qsl_rcvd"].ToString();
                        qEx.sEQSL_QSL_SENT= returnData["eqsl_qsl_sent"].ToString();
                        qEx.sLOTW_QSLRDATE= returnData["lotw_qslrdate"].ToString();
                        qEx.sLOTW_QSLSDATE= returnData["lotw_qslsdate"].ToString();
                        qEx.sLOTW_QSL_RCVD= returnData["lotw_qsl_rcvd"].ToString();
                        qEx.sLOTW_QSL_SENT= returnData["lotw_qsl_sent"].ToString();
                        qEx.sQSLRDATE     = returnData["qslrdate"].ToString();
                        qEx.sQSLSDATE     = returnData["qslsdate"].ToString();
                        qEx.sQSL_RCVD_VIA = returnData["qsl_rcvd_via"].ToString();
                        qEx.sQSL_SENT_VIA = returnData["qsl_sent_via"].ToString();
                        qEx.sQSLMSG = returnData["qsl_comments"].ToString();
                        qEx.sCREDIT_SUBMITTED = returnData["credit_submitted"].ToString();
                        qEx.sCREDIT_GRANTED = returnData["credit_granted"].ToString();
                    }
                }
                returnData.Close();
                returnData = null;
                return qEx;

            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.LOOKUP_QSL_EXTRA(" + exx.ToString() + ")");
                return new QSL_EXTRA(0, "", "", "", "", "", "", "", "", "", "", "", "", "", "", "");
            }
        }

        /// <summary>
        /// Recreates the table that LOOKUP_QSL_EXTRA reads. Only for database type 'q' is
        /// tbl_qsl_extra dropped first. The returned hint is the same whether or not the statements
        /// worked, because no result from them is inspected here.
        /// </summary>
        public string FIX_EQSL_COMMENTS()
        {
            try
            {
                if (ADO_BASE.GetCon.strDatabaseType=="q") { ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, "DROP TABLE IF EXISTS tbl_qsl_extra", ADO_BASE.DataBaseType.logger, false); }
                ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL(((int)SQL.SQLNO.CREATE_TABLE_FOR_QSL_EXTRA) + ADO_BASE.GetCon.strDatabaseType), ADO_BASE.DataBaseType.logger, false);
                return " Please check the error log for any issues.";
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.POPULATE_MISSING_NAMES(" + exx.ToString() + ")");
                return "Errors!!! Please check the error log for the problem..";
            }
        }



        /// <summary>
        /// Refills an IOTA combo with entries matching txt, limited to dxccid when one is given,
        /// and picks the text to show. With dropdown set, it also focuses the combo and opens its
        /// list.
        /// </summary>
        public void POPULATE_IOTA(System.Windows.Forms.ComboBox cbo, string txt, string dxccid = "", bool dropdown = false)
        {
            try
            {

                DataTableReader dt = null;
                string strReturn = "";
                cbo.Items.Clear();
                // With a dxccid, the DXCC-specific statement receives both txt and dxccid. Without
                // one, only txt is used.
                if (dxccid.Length > 0) { dt = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_LOOKUP_IOTA_DXCC), ADO_BASE.DataBaseType.logger, clsADO_SQL_STRING.PAD_QUOTES(txt), clsADO_SQL_STRING.PAD_QUOTES(dxccid)); } else { dt = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_LOOKUP_IOTA), ADO_BASE.DataBaseType.logger, clsADO_SQL_STRING.PAD_QUOTES(txt)); }
                if (dt.HasRows)
                {
                    while (dt.Read())
                    {
                        // A row counts as the preferred pick when its orderby is 1 and its
                        // only_dxcc equals dxccid; with several such rows the last one wins. A
                        // non-numeric orderby throws, which leaves the combo half filled and logs
                        // the error.
                        if ((Convert.ToInt32(dt["orderby"].ToString()) == 1) && (dt["only_dxcc"].ToString() == dxccid))
                        {
                            strReturn = dt["iota_id"].ToString();
                        }
                        cbo.Items.Add(dt["iota_id"].ToString());
                    }
                }
                dt.Close();
                dt = null;

                // Choice order: the preferred row; otherwise the typed txt when a dxccid was
                // given; otherwise 'NONE'.
                if (strReturn.Length > 0) { cbo.Text = strReturn; }
                else if (dxccid.Length > 0) { cbo.Text = txt; }
                else { cbo.Text = "NONE"; }
                if (dropdown)
                {
                    cbo.Focus();
                    cbo.DroppedDown = true;
                }
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.POPULATE_IOTA(" + exx.ToString() + ")");
            }
        }



        /// <summary>
        /// Lists states filtered by txt as 'id:ref' with no space. The text is always reset to
        /// '1:NONE', whatever txt was.
        /// </summary>
        public void POPULATE_STATE(System.Windows.Forms.ComboBox cbo, string txt = "")
        {
            try
            {

                DataTableReader dt = null;
                cbo.Items.Clear();
                dt = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_LOOKUP_STATE), ADO_BASE.DataBaseType.logger, clsADO_SQL_STRING.PAD_QUOTES(txt));
                if (dt.HasRows)
                {
                    while (dt.Read())
                    {
                        cbo.Items.Add(dt["state_id"].ToString() + ":" + dt["state_ref"].ToString());
                    }
                }
                dt.Close();
                dt = null;

                cbo.Text = "1:NONE";
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.POPULATE_STATE(" + exx.ToString() + ")");
            }
        }





        /// <summary>
        /// Builds a '|'-delimited list of the calls in contest ct between min_freq and max_freq and
        /// writes it into strCtest. It starts as '|' and each call appends 'call|', so two calls
        /// give '|A|B|', and a caller can test membership by searching for '|' + call + '|'.
        /// </summary>
        public void POPULATE_CONTEST_CALLS_LIST(ref string strCtest, int ct, double min_freq, double max_freq)
        {
            try
            {

                DataTableReader dt = null;

                // Reset before the query, so the list always starts with a single '|'. On error it
                // keeps whatever was appended before the failure.
                strCtest = "|";
               
                dt = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_CTEST_CALLS_LIST), ADO_BASE.DataBaseType.logger,
                 ct.ToString()
                 , clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, min_freq)
                 , clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, max_freq));
                if (dt.HasRows)
                {
                    while (dt.Read())
                    {
                        strCtest += dt["ctestCall"].ToString() + "|";
                    }
                }
                dt.Close();
                dt = null;

            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.POPULATE_CONTEST_CALLS_LIST(" + exx.ToString() + ")");
            }
        }













        /// <summary>
        /// Lists up to No_recs contest ids, either newest start_date first or by id ascending, and
        /// selects ct. Afterwards it makes sure '1' and ct are both in the list and that the shown
        /// value is at least 1.
        /// </summary>
        public void POPULATE_CONTEST(System.Windows.Forms.ComboBox cbo, int ct, int No_recs, bool orderby_date)
        {
            try
            {

                DataTableReader dt = null;
                cbo.Items.Clear();
                string strOrder = " order by start_date desc ";
                if (!orderby_date) { strOrder = " order by contest_id asc "; }
                dt = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_LOOKUP_CONTEST), ADO_BASE.DataBaseType.logger, strOrder, No_recs.ToString());
                if (dt.HasRows)
                {
                    while (dt.Read())
                    {
                        cbo.Items.Add(dt["contest_id"].ToString());
                        if (ct == Convert.ToInt32(dt["contest_id"]))
                        {
                            cbo.Text = dt["contest_id"].ToString();
                        }
                    }
                }
                dt.Close();
                dt = null;
                // '1' is added whenever it is missing, so the fallback below always has a matching
                // item.
                if (cbo.FindStringExact("1") < 0) { cbo.Items.Add("1"); }
                // Example: ct 0 is not listed, so '0' is added and selected, and the next line
                // replaces it with '1' because 0 is below 1. A negative ct ends the same way.
                if (cbo.FindStringExact(ct.ToString()) < 0) { cbo.Items.Add(ct.ToString()); cbo.Text = ct.ToString(); }
                if (NUMBER_THINGS.STR_TO_NUM(cbo.Text) < 1) { cbo.Text = "1"; }

            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.POPULATE_CONTEST(" + exx.ToString() + ")");
            }
        }

        /// <summary>
        /// Runs the same query as POPULATE_CONTEST, but entries read 'id: name' and the fallback
        /// entry is '1: NONE'.
        /// </summary>
        public void POPULATE_CONTEST_WITH_TITLE(System.Windows.Forms.ComboBox cbo, int ct, int No_recs, bool orderby_date)
        {
            try
            {

                DataTableReader dt = null;
                cbo.Items.Clear();
                string strOrder = " order by start_date desc ";
                if (!orderby_date) { strOrder = " order by contest_id asc "; }
                dt = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_LOOKUP_CONTEST), ADO_BASE.DataBaseType.logger, strOrder, No_recs.ToString());
                if (dt.HasRows)
                {
                    while (dt.Read())
                    {
                        cbo.Items.Add(dt["contest_id"].ToString() + ": " + dt["contest_name"].ToString());
                        if (ct == Convert.ToInt32(dt["contest_id"]))
                        {
                            cbo.Text = dt["contest_id"].ToString() + ": " + dt["contest_name"].ToString();
                        }
                    }
                }
                dt.Close();
                dt = null;
                
                // '1: NONE' is added whenever it is missing, mirroring the '1' fallback in
                // POPULATE_CONTEST.
                if (cbo.FindStringExact("1: NONE") < 0) { cbo.Items.Add("1: NONE"); }
                // FindString matches the start of an entry, ignoring case, so the ': ' in the
                // prefix stops ct 1 from matching '12: ...'. The first entry that starts this way
                // is selected.
                if (cbo.FindString(ct.ToString() + ": ") > -1) { cbo.Text = cbo.Items[cbo.FindString(ct.ToString() + ": ")].ToString(); }
                // When no entry starts with ct, or ct is below 1, '1: NONE' is shown instead.
                if (cbo.FindString(ct.ToString() + ": ") > -1) { if (ct<1) { cbo.Text = "1: NONE"; }; }
                else { cbo.Text = "1: NONE"; }

            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.POPULATE_CONTEST(" + exx.ToString() + ")");
            }
        }


        /// <summary>
        /// Does two jobs. The first read lists every DXCC entity ordered by alternate_ref and, for
        /// the entry matching id, shows region and name in lbl. The second read, ordered by
        /// dxcc_id, rebuilds the static prefix table that FIND_DXCC_ID searches.
        /// </summary>
        public void POPULATE_DXCC(System.Windows.Forms.ComboBox cbo, System.Windows.Forms.Label lbl, int id)
        {
            try
            {

                DataTableReader dt = null;
                string strReturn = "";
                string strLookup = "";
                cbo.Items.Clear();
                // The ORDER BY text is passed as the statement argument; other methods pass a
                // WHERE clause into the same SELECT_LOOKUP_DXCC statement.
                dt = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_LOOKUP_DXCC), ADO_BASE.DataBaseType.logger, "ORDER BY alternate_ref");
                if (dt.HasRows)
                {
                    while (dt.Read())
                    {
                        strReturn = dt["dxcc_id"].ToString() + ": " + dt["alternate_ref"].ToString();
                        // Example: alternate_ref 'AB' and dxcc_ref 'CD' for id 12 give '12: AB
                        // (CD)'; equal refs give just '12: AB'.
                        if (!(dt["alternate_ref"].ToString() == dt["dxcc_ref"].ToString())) { strReturn = strReturn + " (" + dt["dxcc_ref"].ToString() + ")"; }
                        cbo.Items.Add(strReturn);
                        if (id == Convert.ToInt32(dt["dxcc_id"]))
                        {
                            cbo.Text = strReturn;
                            if (dt["region"].ToString() != dt["dxcc_name"].ToString())
                            {
                                lbl.Text = dt["region"].ToString() + " (" + dt["dxcc_name"].ToString() + ")";
                            }
                            else { lbl.Text = dt["region"].ToString(); }
                        }
                    }
                }
                dt.Close();

                dt = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_LOOKUP_DXCC), ADO_BASE.DataBaseType.logger, "ORDER BY dxcc_id");
                if (dt.HasRows)
                {
                    while (dt.Read())
                    {
                        // One line per entity: prefix_lookup, the character with code 7 as
                        // separator, dxcc_id, then a line break. FIND_DXCC_ID finds a prefix in
                        // this text and reads the id after the next separator.
                        strLookup += dt["prefix_lookup"].ToString() + Convert.ToChar(7).ToString() + dt["dxcc_id"].ToString() + STRING_THINGS.GetVb_CrLf;
                    }
                }
                dt.Close();
                // The shared table is replaced only when something was read, so an empty result
                // keeps the previous table.
                if (strLookup.Length > 0) { lock (strDXCC_LOOKUP) { strDXCC_LOOKUP = strLookup; } }
                dt = null;
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.POPULATE_DXCC(" + exx.ToString() + ")");
            }
        }



        /// <summary>
        /// Resolves a callsign to a dxcc_id by matching it against the prefix table from
        /// POPULATE_DXCC. It tries the exact-call forms first and then ever shorter leading
        /// prefixes, and takes the first hit, so the longest known prefix wins. Anything unmatched,
        /// an id below 1, or any exception gives 1.
        /// </summary>
        public int FIND_DXCC_ID(string DxCall)
        {
            CALL_LOCS CLL = new CALL_LOCS();
            STRING_THINGS ST = new STRING_THINGS();
            try
            {
                // The validated, upper-cased call is kept as strValidCheck. SUFFIX_ID_REPLACER may
                // return a different form, and dif records whether it did, which adds one more
                // search pattern.
                string strValidCheck = CLL.VALIDATE_CALLSIGN(DxCall, false, CALL_LOCS.BADLOCTYPE.LOGGED_CALL_IGNORED, false).ToUpper();
                DxCall = CLL.SUFFIX_ID_REPLACER(strValidCheck);
                int CLen = DxCall.Length;
                int dif = 0;
                string dxcc = null;
                int dx = 0;
                if (strValidCheck != DxCall) { dif = 1; }
                // Patterns for validated call 'ABCD' when the replacer leaves it unchanged (dif
                // 0): ',A,', ',AB,', ',ABC,', ',ABCD,', ',=ABCD,', five in all. When the replacer
                // changed it, slot CLen holds ',=' plus the replaced call and an extra last slot
                // holds ',=' plus the original call, so the original exact form is tried first.
                string[] CT = new string[CLen + dif + 1];
                for (int cn = 0; cn <= CLen + dif; cn++)
                {
                    // Setting dif to 0 on the last slot also lowers the loop bound, so the loop
                    // ends right after that slot is filled.
                    if (dif == 1 & cn == CLen + dif) { dif = 0; CT[cn] = ",=" + strValidCheck + ","; }
                    else if (cn == CLen) { CT[cn] = ",=" + DxCall.Substring(0, cn) + ","; }
                    else { CT[cn] = "," + DxCall.Substring(0, cn + 1) + ","; }
                }
                // A local copy of the reference is taken once, so a concurrent POPULATE_DXCC
                // replacing the static field cannot change the text between IndexOf and Substring.
                string sDxccLook = strDXCC_LOOKUP;
                // Searches from the last pattern down: exact-call forms, then the longest prefix,
                // then shorter ones. The commas around each pattern mean only whole comma-bounded
                // entries match, so ',AB,' does not hit inside ',ABC,'.
                for (int Cnn = CT.GetUpperBound(0); Cnn >= CT.GetLowerBound(0); Cnn += -1)
                {

                    dx = sDxccLook.IndexOf(CT[Cnn]);
                    if (dx > -1)
                    {
                        // Takes five characters after the separator that follows the match, turns
                        // commas into spaces, trims, passes the text through
                        // REPLACE_CARRIAGE_DATA, and keeps what comes before the first space. The
                        // five-character window caps the id that can be read at five digits.
                        dxcc = ST.REPLACE_CARRIAGE_DATA(sDxccLook.Substring(sDxccLook.IndexOf(Convert.ToChar(7), dx) + 1, 5).Replace(",", " ").Trim(), " ");
                        if (dxcc.IndexOf(" ") > -1)
                        {
                            dxcc = dxcc.Substring(0, dxcc.IndexOf(" ")).Trim();
                        }
                        dx = Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(dxcc));
                        // Setting Cnn to the lower bound makes the loop's decrement end it after
                        // this pass, so the first hit stands.
                        Cnn = CT.GetLowerBound(0);
                    }
                    else
                    {
                        // A miss resets dx to -1, so when no pattern matches, the check below
                        // turns the result into 1.
                        dx = -1;
                    }
                }
                if (dx < 1)
                {
                    dx = 1;
                }
                return dx;
            }
            catch
            {
                return 1;
            }
        }

        /// <summary>
        /// Chains FIND_DXCC_ID and LOOKUP_DXCC_REF_BY_ID, so an unmatched call resolves through id
        /// 1 rather than failing.
        /// </summary>
        public string FIND_DXCC_REF(string DxCall)
        {
            try
            {
                return LOOKUP_DXCC_REF_BY_ID(FIND_DXCC_ID(DxCall));
            }
            catch
            {
                return "Q";
            }
        }

        /// <summary>
        /// Returns dxcc_ref for an id: 'Q' when no row matches and '?' when the read throws, so
        /// callers can tell the two cases apart.
        /// </summary>
        public string LOOKUP_DXCC_REF_BY_ID(int id)
        {
            try
            {
                string strReturn = "Q";
                DataTableReader dt = null;
                dt = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_LOOKUP_DXCC), ADO_BASE.DataBaseType.logger, "where dxcc_id=" + id.ToString());
                if (dt.HasRows)
                {
                    while (dt.Read())
                    {
                        strReturn = dt["dxcc_ref"].ToString();
                        break;
                    }
                }
                dt.Close();
                dt = null;
                return strReturn;
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.LOOKUP_DXCC_REF_BY_ID(" + exx.ToString() + ")");
                return "?";
            }
        }

        /// <summary>
        /// Builds a description of a DXCC entity: region, the name in brackets when it differs,
        /// then continent and time zone. It also writes the cq and itu values into the two text
        /// boxes. It returns '?' when the id is not found or on error.
        /// </summary>
        public string LOOKUP_DXCC_EXTRA(int id, System.Windows.Forms.TextBox txtCq, System.Windows.Forms.TextBox txtItU)
        {
            try
            {
                string strReturn = "";
                DataTableReader dt = null;
                dt = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_LOOKUP_DXCC), ADO_BASE.DataBaseType.logger, "where dxcc_id=" + id.ToString());
                if (dt.HasRows)
                {
                    if (dt.Read())
                    {
                        if (dt["region"].ToString() != dt["dxcc_name"].ToString())
                        {
                            strReturn = dt["region"].ToString() + " (" + dt["dxcc_name"].ToString() + ")";
                        }
                        else { strReturn = dt["region"].ToString(); }
                        // The three branches differ only in what precedes the number, which is
                        // formatted with the '0.00' pattern. A positive tz gets '+', zero gets an
                        // extra space, and a negative value carries its own sign.
                        if (NUMBER_THINGS.STR_TO_NUM(dt["tz"].ToString()) > 0) { strReturn += "(Continent = " + dt["continent"].ToString() + ", Tz = +" + STRING_THINGS.NUMBER_TO_STR(NUMBER_THINGS.STR_TO_NUM(dt["tz"].ToString()), "0.00") + ")"; }
                        else if (NUMBER_THINGS.STR_TO_NUM(dt["tz"].ToString()) == 0) { strReturn += "(Continent = " + dt["continent"].ToString() + ", Tz =  " + STRING_THINGS.NUMBER_TO_STR(NUMBER_THINGS.STR_TO_NUM(dt["tz"].ToString()), "0.00") + ")"; }
                        else { strReturn += "(Continent = " + dt["continent"].ToString() + ", Tz = " + STRING_THINGS.NUMBER_TO_STR(NUMBER_THINGS.STR_TO_NUM(dt["tz"].ToString()), "0.00") + ")"; }
                        // The text boxes are written only when a row was read; otherwise they keep
                        // their previous text.
                        txtCq.Text = dt["cq"].ToString();
                        txtItU.Text = dt["itu"].ToString();
                    }
                }
                dt.Close();
                dt = null;
                if (strReturn.Length == 0) { strReturn = "?"; }
                return strReturn;
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.LOOKUP_DXCC(" + exx.ToString() + ")");
                return "?";
            }
        }



        /// <summary>
        /// Reads a US call from the local SELECT_US_CALLSIGN_LOOKUP statement into a CALL_DETAIL.
        /// new CALL_DETAIL() leaves dxcallsign_id 0, no_qsl false, and iota_id and manager null,
        /// and this method never sets them. The row's state_text lands in the wab field.
        /// </summary>
        public CALL_DETAIL LOOKUP_US_CALLBOOK_DIRECT_LOCAL(string us_call)
        {
            CALL_DETAIL cdp = new CALL_DETAIL();
            cdp.callsign = us_call;
            cdp.loc = "";
            cdp.opname = "";
            cdp.county_id = "";
            cdp.wab = "";
            cdp.state_id = 1;
          
            try
            {
                DataTableReader odBcon = null;
               
                odBcon = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_US_CALLSIGN_LOOKUP), ADO_BASE.DataBaseType.logger, clsADO_SQL_STRING.PAD_QUOTES(us_call));
                if (odBcon.HasRows)
                {
                    if (odBcon.Read())
                    {
                        cdp.loc = odBcon["loc"].ToString();
                        cdp.opname = odBcon["opname"].ToString();
                        cdp.county_id = odBcon["county_id"].ToString();
                        cdp.state_id = Convert.ToInt32(odBcon["state_id"]) ;
                        cdp.wab = odBcon["state_text"].ToString();
                    }
                }
                odBcon.Close();
                odBcon = null;
                return cdp;

            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.LOOKUP_US_CALLBOOK_DIRECT_LOCAL(" + exx.ToString() + ")");
                return cdp;
            }
        }

        /// <summary>
        /// Fetches the same details through WebUpdates.GET_USA_DB and parses the text reply. It
        /// returns the defaults set above when the reply does not fit.
        /// </summary>
        public CALL_DETAIL LOOKUP_US_CALLBOOK_DIRECT_WEB(string us_call)
        {
            CALL_DETAIL cdp = new CALL_DETAIL();
            cdp.callsign = us_call;
            cdp.loc = "";
            cdp.opname = "";
            cdp.county_id = "";
            cdp.wab = "";
            cdp.state_id = 1;
            try
            {
                
                WebUpdates clsWeb = new WebUpdates();

                // The reply is split on the GetVb_CrLf text with StringSplitOptions.None, so empty
                // lines are kept and field positions stay fixed.
                string[] strBits = clsWeb.GET_USA_DB(cdp.callsign).Split(new string[] { STRING_THINGS.GetVb_CrLf }, StringSplitOptions.None);
                // The reply must have at least six lines (upper bound above 4), and its first line
                // must equal the call, ignoring case and surrounding spaces. Lines two to six are
                // then the locator, name, county, numeric state id and wab. A non-numeric state
                // line throws, and the struct is returned with the fields set so far.
                if (strBits.GetUpperBound(0) > 4)
                {
                    if (cdp.callsign.ToUpper() == strBits[0].Trim().ToUpper())
                    {
                        cdp.loc = clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(strBits[1]);
                        cdp.opname = strBits[2];
                        cdp.county_id = strBits[3];
                        cdp.state_id = Convert.ToInt32(strBits[4]);
                        cdp.wab = strBits[5];
                    }
                }
                return cdp;
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.LOOKUP_US_CALLBOOK_DIRECT_WEB(" + exx.ToString() + ")");
                return cdp;
            }
        }
        /// <summary>
        /// Callsign read by LOOKUP_US_CALL_THREAD; LOOKUP_US_CALL writes it before it may start a
        /// worker.
        /// </summary>
        private string US_Scall = "";

        /// <summary>
        /// Background form of the web callbook lookup; the result arrives through
        /// Raise_LOGGER_USA_CALLBOOK. As with LOOKUP_LOCATOR_LM, a call made while the previous
        /// worker is alive starts nothing new but still overwrites US_Scall and LoggerPointer.
        /// </summary>
        public void LOOKUP_US_CALL(string us_call, IntPtr ptr)
        {
            try
            {
                US_Scall = us_call;
                LoggerPointer = ptr;
                
                if (thrUSA != null)
                {
                    if (!thrUSA.IsAlive)
                    {
                        thrUSA = new Thread(LOOKUP_US_CALL_THREAD);
                        thrUSA.IsBackground = true;
                        thrUSA.Priority = ThreadPriority.Normal;
                        thrUSA.Start();
                    }
                }
                else
                {
                    thrUSA = new Thread(LOOKUP_US_CALL_THREAD);
                    thrUSA.IsBackground = true;
                    thrUSA.Priority = ThreadPriority.Normal;
                    thrUSA.Start();
                }
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.LOOKUP_US_CALL(" + exx.ToString() + ")");
            }
        }
        /// <summary>
        /// Worker body for LOOKUP_US_CALL. It is public but depends on US_Scall and LoggerPointer
        /// having been set first.
        /// </summary>
        public void LOOKUP_US_CALL_THREAD()
        {
            CALL_DETAIL cdp = new CALL_DETAIL();
            cdp.callsign = US_Scall;
            cdp.loc = "";
            cdp.opname = "";
            cdp.county_id = "";
            cdp.state_id = 1;
            try
            {
               
                WebUpdates clsWeb = new WebUpdates();

                // Parses the reply the same way as LOOKUP_US_CALLBOOK_DIRECT_WEB, with the same
                // six-line and matching-call checks.
                string[] strBits = clsWeb.GET_USA_DB(cdp.callsign).Split(new string[] { STRING_THINGS.GetVb_CrLf }, StringSplitOptions.None);
                if (strBits.GetUpperBound(0) > 4)
                {
                    if (cdp.callsign.ToUpper() == strBits[0].Trim().ToUpper())
                    {
                        cdp.loc = clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(strBits[1]);
                        cdp.opname = strBits[2];
                        cdp.county_id = strBits[3];
                        cdp.state_id = Convert.ToInt32(strBits[4]);
                        cdp.wab = strBits[5];
                        // The event is raised only inside the match, so a mismatch, a short reply
                        // or an error produces no event.
                        publish_data.Raise_LOGGER_USA_CALLBOOK(cdp,LoggerPointer);
                    }
                }
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.LOOKUP_US_CALL(" + exx.ToString() + ")");
            }
        }
        /// <summary>
        /// Returns nr_out from the first row for a contest id, as text. It returns '0' both when
        /// nothing is found and on error.
        /// </summary>
        public string LOOKUP_CTEST_SERIAL(int id)
        {
            try
            {
                string strReturn = "";
                DataTableReader dt = null;
                dt = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_CTEST_SERIAL_NO), ADO_BASE.DataBaseType.logger, id.ToString());
                if (dt.HasRows)
                {
                    while (dt.Read())
                    {
                        strReturn = dt["nr_out"].ToString();
                        break;
                    }
                }
                dt.Close();
                dt = null;
                if (strReturn.Length == 0) { strReturn = "0"; }
                return strReturn;
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.LOOKUP_CTEST_SERIAL(" + exx.ToString() + ")");
                return "0";
            }
        }

        public string LOOKUP_DXCC_LOCATOR(int id)
        {
            try
            {
                string strReturn = "";
                DataTableReader LoggerReader = null;

                LoggerReader = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_LOOKUP_DXCC), ADO_BASE.DataBaseType.logger, "where dxcc_id=" + id.ToString());
                if (LoggerReader.HasRows)
                {
                    while (LoggerReader.Read())
                    {
                        // Degrees are converted to radians before the call: 2π/360 is about
                        // 0.01745, so 45 becomes about 0.7854.
                        strReturn = clsMUF_CALCS.CALCULATE_LOCATOR(Convert.ToDouble(LoggerReader["lat"]) * (2 * Math.PI / 360), Convert.ToDouble(LoggerReader["lon"]) * (2 * Math.PI / 360), 6);
                        break;
                    }
                }
                LoggerReader.Close();
                LoggerReader = null;
                if (strReturn.Length == 0) { strReturn = ""; }
                return strReturn;
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.LOOKUP_DXCC(" + exx.ToString() + ")");
                return "";
            }
        }
        /// <summary>
        /// Returns dxcc_ref for an id, like LOOKUP_DXCC_REF_BY_ID, but gives an empty string both
        /// when not found and on error. LOOKUP_IF_NEW_DXCC uses it to name the entity.
        /// </summary>
        public string LOOKUP_DXCC_PRIMARY(int id)
        {
            try
            {
                string strReturn = "";
                DataTableReader dt = null;

                dt = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_LOOKUP_DXCC), ADO_BASE.DataBaseType.logger, "where dxcc_id=" + id.ToString());
                if (dt.HasRows)
                {
                    while (dt.Read())
                    {
                        strReturn = dt["dxcc_ref"].ToString();
                        break;
                    }
                }
                dt.Close();
                dt = null;
                if (strReturn.Length == 0) { strReturn = ""; }
                return strReturn;
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.LOOKUP_DXCC_PRIMARY(" + exx.ToString() + ")");
                return "";
            }
        }


        /// <summary>
        /// Returns the region, followed by ' (dxcc_name)' when the name differs, or an empty
        /// string.
        /// </summary>
        public string LOOKUP_DXCC_NAME(int id)
        {
            try
            {
                string strReturn = "";
                DataTableReader dt = null;

                dt = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_LOOKUP_DXCC), ADO_BASE.DataBaseType.logger, "where dxcc_id=" + id.ToString());
                if (dt.HasRows)
                {
                    if (dt.Read())
                    {
                        if (dt["region"].ToString() != dt["dxcc_name"].ToString())
                        {
                            strReturn = dt["region"].ToString() + " (" + dt["dxcc_name"].ToString() + ")";
                        }
                        else { strReturn = dt["region"].ToString(); }
                    }
                }
                dt.Close();
                dt = null;
                if (strReturn.Length == 0) { strReturn = ""; }
                return strReturn;
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.LOOKUP_DXCC_NAME(" + exx.ToString() + ")");
                return "";
            }
        }

        /// <summary>
        /// Returns the display name built as in LOOKUP_DXCC_NAME in slot 0 and dxcc_ref in slot 1,
        /// from one SELECT_LOOKUP_DXCC_DXCCID query. It returns two empty strings when not found or
        /// on error.
        /// </summary>
        public string[] LOOKUP_DXCC_NAME_PRIMARY(int id)
        {
            string[] strReturn = { "", "" };
            try
            {

                DataTableReader dt = null;

                dt = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_LOOKUP_DXCC_DXCCID), ADO_BASE.DataBaseType.logger, id.ToString());
                if (dt.HasRows)
                {
                    if (dt.Read())
                    {
                        if (dt["region"].ToString() != dt["dxcc_name"].ToString())
                        {
                            strReturn[0] = dt["region"].ToString() + " (" + dt["dxcc_name"].ToString() + ")";
                            strReturn[1] = dt["dxcc_ref"].ToString();
                        }
                        else {
                            strReturn[0] = dt["region"].ToString();
                            strReturn[1] = dt["dxcc_ref"].ToString();
                        }
                    }
                }
                dt.Close();
                dt = null;
                return strReturn;
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.LOOKUP_DXCC_NAME(" + exx.ToString() + ")");
                return new string[] { "", "" };
            }
        }
    
        /// <summary>
        /// Maps an internal dxcc id to dxcc_number. It returns 0 when not found, on error, or when
        /// the stored value does not parse as an integer.
        /// </summary>
        public int LOOKUP_DXCC_ARRL_NUMBER(int id)
        {
            try
            {
                int iReturn = 0;

                DataTableReader dt = null;

                dt = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_LOOKUP_DXCC_ARRLNO), ADO_BASE.DataBaseType.logger, id.ToString());
                if (dt.HasRows)
                {
                    if (dt.Read())
                    {
                        iReturn =  Convert.ToInt32(dt["dxcc_number"].ToString());
                    }
                }
                dt.Close();
                dt = null;
                return iReturn;
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.LOOKUP_DXCC_ARRL_NUMBER(" + exx.ToString() + ")");
                return 0;
            }
        }

        /// <summary>
        /// Reverse of LOOKUP_DXCC_ARRL_NUMBER: returns dxcc_ID for a number. The fallback for both
        /// not found and error is 1, the same fallback FIND_DXCC_ID uses.
        /// </summary>
        public int LOOKUP_DXCC_BY_ARRL_NUMBER(int id)
        {
            try
            {
                int iReturn = 1;

                DataTableReader dt = null;

                dt = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_LOOKUP_DXCC_FOR_ARRLNO), ADO_BASE.DataBaseType.logger, id.ToString());
                if (dt.HasRows)
                {
                    if (dt.Read())
                    {
                        iReturn = Convert.ToInt32(dt["dxcc_ID"].ToString());
                    }
                }
                dt.Close();
                dt = null;
                return iReturn;
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.LOOKUP_DXCC_BY_ARRL_NUMBER(" + exx.ToString() + ")");
                return 1;
            }
            
        }


        /// <summary>
        /// Answers whether an entity is new for homecall, either across the whole log or on the
        /// band of freq. The entity is compared by its dxcc_ref from LOOKUP_DXCC_PRIMARY, and the
        /// band by the LOOKUP_BAND_DESC text.
        /// </summary>
        public string LOOKUP_IF_NEW_DXCC(string homecall,double freq,int dxcc_id,bool AllBands)
        {
            try
            {
                string strReturn = "NO";
                DataTableReader dt = null;
                string dxccprim = LOOKUP_DXCC_PRIMARY(dxcc_id);
                string strBand = LOOKUP_BAND_DESC(freq);
                if (AllBands)
                { dt = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.LIVE_MUF_IS_NEW_DXCC_ALL_LOG), ADO_BASE.DataBaseType.logger, clsADO_SQL_STRING.PAD_QUOTES(dxccprim), clsADO_SQL_STRING.PAD_QUOTES(homecall)); }
                else
                { dt = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.LIVE_MUF_IS_NEW_DXCC_BAND), ADO_BASE.DataBaseType.logger, clsADO_SQL_STRING.PAD_QUOTES(dxccprim), clsADO_SQL_STRING.PAD_QUOTES(homecall), clsADO_SQL_STRING.PAD_QUOTES(strBand)); }
                if (dt.HasRows)
                {
                    while (dt.Read())
                    {
                        // Only the first row is read. 'YES' comes back only when its count_dxcc is
                        // 0; a count above 0, or no row at all, leaves 'NO', and an error gives
                        // '?'.
                        if (Convert.ToInt32(dt["count_dxcc"]) > 0) { strReturn = "NO"; break; }
                        else { strReturn = "YES"; break; }
                    }
                }
                dt.Close();
                dt = null;
                return strReturn;
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.LOOKUP_IF_NEW_DXCC(" + exx.ToString() + ")");
                return "?";
            }
        }
        /// <summary>
        /// Returns equipment_ID for a rig name from LIVE_MUF_IS_RIG_IN_USE. It returns 0 when the
        /// rig is not listed and 1 on error.
        /// </summary>
        public int LOOKUP_RIG(string rig)
        {
            try
            {
                int iRig = 0;
                DataTableReader dt = null;


                dt = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.LIVE_MUF_IS_RIG_IN_USE), ADO_BASE.DataBaseType.logger, clsADO_SQL_STRING.PAD_QUOTES(rig));


                if (dt.HasRows)
                {
                    while (dt.Read())
                    {
                        iRig = Convert.ToInt32(dt["equipment_ID"].ToString());
                        break;
                    }
                }
                dt.Close();
                dt = null;
                return iRig;
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.LOOKUP_DXCC_BY_ARRL_NUMBER(" + exx.ToString() + ")");
                return 1;
            }

        }

        /// <summary>
        /// Passes the first four characters of the locator, the band description for freq, homecall
        /// and the pointer on to CALL_LOCS.LOCATOR_COUNT, which reports the answer. A locator
        /// shorter than four characters makes Substring throw, and the error is only logged.
        /// </summary>
        public void LOOKUP_IF_NEW_LOCATOR(string locator, double freq, string homecall, IntPtr ptr)
        {
            try
            {
                string strBand = LOOKUP_BAND_DESC(freq);
                clsCALL_LOCS.LOCATOR_COUNT(locator.Substring(0, 4), strBand, homecall, ptr);
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.LOOKUP_IF_NEW_LOCATOR(" + exx.ToString() + ")");
            }
        }






        /// <summary>
        /// Starts a background check of whether an IOTA, county, state or callsign is new for
        /// homecall. The answer comes through Raise_LOGGER_IS_NEW_ELEMENT with the type and one of
        /// 'YES', 'NO', '!!!' or an empty string. A new thread is created for each call, and the
        /// inputs are stored in fields because the worker reads them from there.
        /// </summary>
        public void LOOKUP_NEW_ELEMENT(string element_id, double freq, string homecall, string element_type,bool ByBand, IntPtr ptr)
        {
            try
            {
                LU_NEW_HOMECALL = clsADO_SQL_STRING.PAD_QUOTES(homecall);
                LoggerPointer = ptr;

                // Type matching is case-insensitive through ToUpper. Any other type leaves
                // thrLOOKUP_NEW as it was, so the Start below throws on a null or already-started
                // thread and the catch logs it.
                element_type = element_type.ToUpper();
                if (element_type == "IOTA")
                {
                    LU_NEW_IOTA = clsADO_SQL_STRING.PAD_QUOTES(element_id);
                    thrLOOKUP_NEW = new Thread(THREAD_LOOKUP_NEW_ELEMENT_IOTA);
                }
                else if (element_type == "COUNTY")
                {
                    LU_NEW_COUNTY = clsADO_SQL_STRING.PAD_QUOTES(element_id);
                    thrLOOKUP_NEW = new Thread(THREAD_LOOKUP_NEW_ELEMENT_COUNTY);
                }
                else if (element_type == "STATE")
                {
                    LU_NEW_STATE = clsADO_SQL_STRING.PAD_QUOTES(element_id);
                    thrLOOKUP_NEW = new Thread(THREAD_LOOKUP_NEW_ELEMENT_STATE);
                }
                else if (element_type == "CALL")
                {
                    LU_NEW_CALLSIGN = clsADO_SQL_STRING.PAD_QUOTES(element_id);
                    thrLOOKUP_NEW = new Thread(THREAD_LOOKUP_NEW_ELEMENT_CALL);
                }
                // With ByBand false the band becomes '%', and the worker then skips its per-band
                // stage. This is set before Start, so the worker sees the value.
                if (ByBand) { LU_NEW_BAND = LOOKUP_BAND_DESC(freq); } else { LU_NEW_BAND = "%"; }
                thrLOOKUP_NEW.IsBackground = true;
                thrLOOKUP_NEW.Priority = ThreadPriority.Normal;
                thrLOOKUP_NEW.Start();
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.LOOKUP_NEW_ELEMENT(" + exx.ToString() + ")");
            }
        }

        /// <summary>
        /// Two-stage check. The first count runs over all bands ('%'): above 0 gives 'NO', and
        /// exactly 0 gives '!!!', meaning never seen at all. Only when the result is 'NO' and a
        /// band was given does a second count run on that band: above 0 keeps 'NO', and 0 gives
        /// 'YES', meaning seen before but not on this band.
        /// </summary>
        private void THREAD_LOOKUP_NEW_ELEMENT_IOTA()
        {
            try
            {
                string strResult = "";
                DataTableReader dt = null;

                dt = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.LIVE_MUF_IS_NEW_IOTA), ADO_BASE.DataBaseType.logger, LU_NEW_IOTA, LU_NEW_HOMECALL, "%");
                if (dt.HasRows)
                {

                    while (dt.Read())
                    {
                        if (Convert.ToInt32(dt[0]) > 0) { strResult = "NO"; break; }
                        else { strResult = "!!!"; break; }
                    }
                }
                dt.Close();
                // The length test adds nothing once the value equals 'NO'. The band stage runs
                // only after an all-bands 'NO'.
                if ((strResult.Length > 0) && (strResult == "NO") && (LU_NEW_BAND != "%")) {

                    dt = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.LIVE_MUF_IS_NEW_IOTA), ADO_BASE.DataBaseType.logger, LU_NEW_IOTA, LU_NEW_HOMECALL, LU_NEW_BAND);
                    if (dt.HasRows)
                    {

                        while (dt.Read())
                        {
                            if (Convert.ToInt32(dt[0]) > 0) { strResult = "NO"; break; }
                            else { strResult = "YES"; break; }
                        }
                    }
                    dt.Close();
                }
                dt = null;
                // The event is raised on every path without an exception, even when the first
                // query returned no row and the result is empty. An exception raises nothing.
                publish_data.Raise_LOGGER_IS_NEW_ELEMENT("IOTA", strResult, LoggerPointer);
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.THREAD_LOOKUP_NEW_ELEMENT_IOTA(" + exx.ToString() + ")");
            }
        }
        /// <summary>
        /// Applies the same two-stage logic as the IOTA worker, using LIVE_MUF_IS_NEW_COUNTY and
        /// LU_NEW_COUNTY, and reports type 'COUNTY'.
        /// </summary>
        private void THREAD_LOOKUP_NEW_ELEMENT_COUNTY()
        {
            try
            {
                string strResult = "";
                DataTableReader dt = null;

                dt = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.LIVE_MUF_IS_NEW_COUNTY), ADO_BASE.DataBaseType.logger, LU_NEW_COUNTY, LU_NEW_HOMECALL, "%");
                if (dt.HasRows)
                {

                    while (dt.Read())
                    {
                        if (Convert.ToInt32(dt[0]) > 0) { strResult = "NO"; break; }
                        else { strResult = "!!!"; break; }
                    }
                }
                dt.Close();
                if ((strResult.Length > 0) && (strResult == "NO") && (LU_NEW_BAND != "%"))
                {
                    dt = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.LIVE_MUF_IS_NEW_COUNTY), ADO_BASE.DataBaseType.logger, LU_NEW_COUNTY, LU_NEW_HOMECALL, LU_NEW_BAND);
                    if (dt.HasRows)
                    {
                        while (dt.Read())
                        {
                            if (Convert.ToInt32(dt[0]) > 0) { strResult = "NO"; break; }
                            else { strResult = "YES"; break; }
                        }
                    }
                    dt.Close();
                }
                dt = null;
                publish_data.Raise_LOGGER_IS_NEW_ELEMENT("COUNTY", strResult, LoggerPointer);
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.THREAD_LOOKUP_NEW_ELEMENT_COUNTY(" + exx.ToString() + ")");
            }
        }
        /// <summary>
        /// Applies the same two-stage logic, using LIVE_MUF_IS_NEW_STATE and LU_NEW_STATE, and
        /// reports type 'STATE'.
        /// </summary>
        private void THREAD_LOOKUP_NEW_ELEMENT_STATE()
        {
            try
            {
                string strResult = "";
                DataTableReader dt = null;

                dt = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.LIVE_MUF_IS_NEW_STATE), ADO_BASE.DataBaseType.logger, LU_NEW_STATE, LU_NEW_HOMECALL, "%");
                if (dt.HasRows)
                {

                    while (dt.Read())
                    {
                        if (Convert.ToInt32(dt[0]) > 0) { strResult = "NO"; break; }
                        else { strResult = "!!!"; break; }
                    }
                }
                dt.Close();

                if ((strResult.Length > 0) && (strResult == "NO") && (LU_NEW_BAND != "%"))
                {
                    dt = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.LIVE_MUF_IS_NEW_STATE), ADO_BASE.DataBaseType.logger, LU_NEW_STATE, LU_NEW_HOMECALL, LU_NEW_BAND);
                    if (dt.HasRows)
                    {
                        while (dt.Read())
                        {
                            if (Convert.ToInt32(dt[0]) > 0) { strResult = "NO"; break; }
                            else { strResult = "YES"; break; }
                        }
                    }
                    dt.Close();
                }
                dt = null;
                publish_data.Raise_LOGGER_IS_NEW_ELEMENT("STATE", strResult, LoggerPointer);
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.THREAD_LOOKUP_NEW_ELEMENT_STATE(" + exx.ToString() + ")");
            }
        }
        /// <summary>
        /// Applies the same two-stage logic, using LIVE_MUF_IS_NEW_CALLSIGN and LU_NEW_CALLSIGN,
        /// and reports type 'CALL'.
        /// </summary>
        private void THREAD_LOOKUP_NEW_ELEMENT_CALL()
        {
            try
            {
                string strResult = "";
                DataTableReader dt = null;

                dt = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.LIVE_MUF_IS_NEW_CALLSIGN), ADO_BASE.DataBaseType.logger, LU_NEW_CALLSIGN, LU_NEW_HOMECALL, "%");
                if (dt.HasRows)
                {

                    while (dt.Read())
                    {
                        if (Convert.ToInt32(dt[0]) > 0) { strResult = "NO"; break; }
                        else { strResult = "!!!"; break; }
                    }
                }
                dt.Close();
                if ((strResult.Length > 0) && (strResult == "NO") && (LU_NEW_BAND != "%"))
                {
                    dt = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.LIVE_MUF_IS_NEW_CALLSIGN), ADO_BASE.DataBaseType.logger, LU_NEW_CALLSIGN, LU_NEW_HOMECALL, LU_NEW_BAND);
                    if (dt.HasRows)
                    {

                        while (dt.Read())
                        {
                            if (Convert.ToInt32(dt[0]) > 0) { strResult = "NO"; break; }
                            else { strResult = "YES"; break; }
                        }
                    }
                    dt.Close();
                }
                dt = null;
                publish_data.Raise_LOGGER_IS_NEW_ELEMENT("CALL", strResult, LoggerPointer);
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.THREAD_LOOKUP_NEW_ELEMENT_CALL(" + exx.ToString() + ")");
            }
        }
        /// <summary>
        /// Builds a text list of locators from the log, one entry per line. 'SQR' gives one
        /// validated locator per line from the locator column. 'LINE' gives 'loc,locator' pairs
        /// where both values pass CHECK_LOCATOR_SYNTAX.
        /// </summary>
        public string POPULATE_TEXTFILE(int sql_no, string sWhere, string mType, int numrecs)
        {
            try
            {
                DataTableReader dt = null;
                string strLoc = "";
                string strLocCS = "";
                string strTextData = "";
                int tcount = 0;
                mType = mType.ToUpper();
                if (mType == "SQR")
                {
                    dt = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.LIVE_MUF_POP_LOCATOR_FOR_SQL), ADO_BASE.DataBaseType.logger, sWhere);
                }
                else
                {
                    // Any mType other than 'SQR' uses the line query, but only 'LINE' adds text,
                    // so an unknown type returns an empty string.
                    dt = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.LIVE_MUF_POP_LOCATOR_FOR_LINE), ADO_BASE.DataBaseType.logger, sWhere);
                }

                if (dt.HasRows)
                {
                    while (dt.Read())
                    {
                        
                        if (mType == "SQR")
                        {
                            strLocCS = clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(Convert.ToString(dt["locator"]));
                            // tcount counts only the lines written, so rows with an invalid
                            // locator do not use up numrecs.
                            if (!string.IsNullOrEmpty(strLocCS)) { strTextData += strLocCS + STRING_THINGS.GetVb_CrLf; tcount++; }
                        }
                        else if (mType == "LINE")
                        {
                            strLoc = clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(Convert.ToString(dt["loc"]));
                            strLocCS = clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(Convert.ToString(dt["locator"]));
                            if ((!string.IsNullOrEmpty(strLoc)) & (!string.IsNullOrEmpty(strLocCS))) { strTextData += strLoc + "," + strLocCS + STRING_THINGS.GetVb_CrLf; tcount++; }
                        }
                        // Stops once numrecs lines are written, so numrecs 10 gives at most 10
                        // lines. The test runs after each row, so a numrecs of 0 or less stops
                        // after the first row and keeps it only if valid.
                        if (tcount >= numrecs) { break; }
                    }
                }
                dt.Close();
                dt = null;
                return strTextData;

            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.POPULATE_TEXTFILE(" + exx.ToString() + ")");
                return "";
            }
        }
        /// <summary>
        /// Binds the rows of statement sql_no, run with sWhere and NoRecs as arguments, to the grid
        /// and returns the row count. Columns are generated from the data, cells open for editing
        /// on entry, and the clipboard copy mode is set to EnableWithAutoHeaderText.
        /// </summary>
        public int POPULATE_GRID_VIEW(System.Windows.Forms.DataGridView dgv, int sql_no, int NoRecs, string sWhere, bool User_resize)
        {
            try
            {
                DataTable dtLog = null;

                dtLog = ADO_BASE.RETURN_DT_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, sql_no, ADO_BASE.DataBaseType.logger, sWhere, NoRecs.ToString());
                System.Windows.Forms.DataGridView qsoData;
                qsoData = dgv;
                qsoData.RowHeadersWidth = 15;
                qsoData.AutoGenerateColumns = true;
                // User_resize true turns automatic sizing off (only if it was on) and lets the
                // user resize rows and columns. false sizes rows and columns to the displayed
                // cells.
                if (User_resize)
                {
                    if (dgv.AutoSizeColumnsMode != DataGridViewAutoSizeColumnsMode.None)
                    {
                        qsoData.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.None;
                        qsoData.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.None;
                    }
                    qsoData.AllowUserToResizeColumns = true;
                    qsoData.AllowUserToResizeRows = true;
                }
                else
                {
                    qsoData.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
                    qsoData.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
                }
                qsoData.DataSource = dtLog;
                qsoData.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                qsoData.EditMode = DataGridViewEditMode.EditOnEnter;
                qsoData.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithAutoHeaderText;
                // If the statement yields no table, dtLog is null, this line throws, and the catch
                // returns 0 after the grid settings above have already been applied.
                return dtLog.Rows.Count;
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.POPULATE_GRID_VIEW1(" + exx.ToString() + ")");
                return 0;
            }
        }
        /// <summary>
        /// Date-range overload: sDate and fDate go to the statement together with an optional
        /// home-call clause. Unlike the first overload, it leaves ClipboardCopyMode unchanged.
        /// </summary>
        public int POPULATE_GRID_VIEW(System.Windows.Forms.DataGridView dgv, int sql_no, string sDate, string fDate, bool User_resize, int call_operator)
        {
            try
            {
                DataTable dtLog = null;
                string strHomecall = "";
                // A call_operator above 0 adds ' AND l.HomeCall_ID= n '; 0 or less adds nothing,
                // so every home call is shown. The clause uses the alias l, which the sql_no
                // statement must define.
                if (call_operator > 0) { strHomecall = " AND l.HomeCall_ID= " + call_operator.ToString() + " "; }
                dtLog = ADO_BASE.RETURN_DT_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, sql_no, ADO_BASE.DataBaseType.logger, sDate, fDate, strHomecall);
                System.Windows.Forms.DataGridView qsoData;
                qsoData = dgv;
                qsoData.RowHeadersWidth = 15;
                qsoData.AutoGenerateColumns = true;                
                if (User_resize)
                {
                    if (dgv.AutoSizeColumnsMode != DataGridViewAutoSizeColumnsMode.None)
                    {
                        qsoData.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.None;
                        qsoData.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.None;
                    }
                    qsoData.AllowUserToResizeColumns = true;
                    qsoData.AllowUserToResizeRows = true;
                }
                else
                {
                    qsoData.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
                    qsoData.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
                }
                qsoData.DataSource = dtLog;
                qsoData.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                qsoData.EditMode = DataGridViewEditMode.EditOnEnter;
 
                return dtLog.Rows.Count;
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.POPULATE_GRID_VIEW2(" + exx.ToString() + ")");
                return 0;
            }
        }
        /// <summary>
        /// Adds a frequency range ahead of the date range; otherwise it behaves like the date-range
        /// overload.
        /// </summary>
        public int POPULATE_GRID_VIEW(System.Windows.Forms.DataGridView dgv, int sql_no, string sFreq,string fFreq, string sDate, string fDate, bool User_resize, int call_operator)
        {
            try
            {
                DataTable dtLog = null;
                string strHomecall = "";
                if (call_operator > 0) { strHomecall = " AND l.HomeCall_ID= " + call_operator.ToString() + " "; }
                dtLog = ADO_BASE.RETURN_DT_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, sql_no, ADO_BASE.DataBaseType.logger, sFreq, fFreq, sDate, fDate, strHomecall);
                System.Windows.Forms.DataGridView qsoData;
                qsoData = dgv;
                qsoData.RowHeadersWidth = 15;
                qsoData.AutoGenerateColumns = true;
                if (User_resize)
                {
                    if (dgv.AutoSizeColumnsMode != DataGridViewAutoSizeColumnsMode.None)
                    {
                        qsoData.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.None;
                        qsoData.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.None;
                    }
                    qsoData.AllowUserToResizeColumns = true;
                    qsoData.AllowUserToResizeRows = true;
                }
                else
                {
                    qsoData.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
                    qsoData.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
                }
                qsoData.DataSource = dtLog;
                qsoData.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                qsoData.EditMode = DataGridViewEditMode.EditOnEnter;
  
                return dtLog.Rows.Count;
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.POPULATE_GRID_VIEW3(" + exx.ToString() + ")");
                return 0;
            }
        }
        /// <summary>
        /// Inputs for DUPE_THREAD, written by LOOKUP_DUPE before each start.
        /// </summary>
        private string dupe_callsign = "";
        private int dupe_contest_id = 0;
        private int dupe_number = 0;
        private int dupe_FREQ=0;

        /// <summary>
        /// Starts a dupe check for a callsign within a contest and frequency value; the answer
        /// comes through Raise_LOGGER_IS_DUPE. A new thread replaces thrDuper on every call without
        /// checking the previous one, so overlapping calls share the same input fields.
        /// </summary>
        public void LOOKUP_DUPE(string callsign, int contest_id, int d_number, int d_FREQ, IntPtr ptr)
        {
            try
            {
                LoggerPointer = ptr;
                // Only the callsign is quoted; the contest id and frequency reach the statement as
                // integers converted to text.
                dupe_callsign = clsADO_SQL_STRING.PAD_QUOTES(callsign);
                dupe_contest_id = contest_id;
                dupe_number = d_number;
                dupe_FREQ = d_FREQ;
                thrDuper = new Thread(DUPE_THREAD);
                thrDuper.IsBackground = true;
                thrDuper.Priority = ThreadPriority.Normal;
                thrDuper.Start();
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.LOOKUP_DUPE(" + exx.ToString() + ")");
            }
        }


        /// <summary>
        /// Synchronous check for imported contacts. It returns the qso_id of a contact matching the
        /// callsign at datetime within minfreq to maxfreq, or 0.
        /// </summary>
        public int LOOKUP_DUPE_IMPORT(string callsign, string datetime, double minfreq, double maxfreq)
        {
            try
            {
                int iDupe = 0;
                DataTableReader dt = null;
                dt = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_LOOKUP_DUPE_IMPORTED), ADO_BASE.DataBaseType.logger, clsADO_SQL_STRING.PAD_QUOTES(datetime), clsADO_SQL_STRING.PAD_QUOTES(callsign), clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, minfreq), clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, maxfreq));

                if (dt.HasRows && dt.Read())
                {
                    // count_qso must be above 0 before qso_id is read from the same row.
                    if (Convert.ToInt32(dt["count_qso"]) > 0) { iDupe = Convert.ToInt32(dt["qso_id"]); }
                }
                dt.Close();
                dt = null;
                return iDupe;
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.LOOKUP_DUPE_IMPORT(" + exx.ToString() + ")");
                return 0;
            }
        }



        /// <summary>
        /// Reports a dupe when dupe_count is strictly greater than dupe_number. With dupe_number 0
        /// a count of 1 is already a dupe; with 1, a count of 2 is needed.
        /// </summary>
        private void DUPE_THREAD()
        {
            bool dupe = false;
            try
            {
                DataTableReader dt = null;
                dt = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_COUNT_DUPES), ADO_BASE.DataBaseType.logger, dupe_callsign, dupe_contest_id.ToString(), dupe_FREQ.ToString());
                if (dt.HasRows)
                {
                    while (dt.Read())
                    {
                        if (Convert.ToInt32(dt["dupe_count"]) > dupe_number)
                        {
                            dupe = true;
                        }
                        break;
                    }
                }
                dt.Close();
                dt = null;
                // Raised on every path that reaches here, with false when no row came back. An
                // exception raises no event.
                publish_data.Raise_LOGGER_IS_DUPE(dupe, LoggerPointer);
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.DUPE_THREAD(" + exx.ToString() + ")");
            }
        }




        /// <summary>
        /// Computes the QRB between a locator and the locator of home call homecall_id via
        /// CALCULATE_QRB. Both must have at least four characters after CHECK_LOCATOR_SYNTAX;
        /// otherwise, or on error, the result is 0.
        /// </summary>
        public double LOOKUP_QRB_HOME_LOC(string loc, int homecall_id)
        {
            try
            {
                // LOOKUP_HOME_LOC returns the stored locator unchecked, so it is validated here
                // before use.
                string strHomeLoc = LOOKUP_HOME_LOC(homecall_id);
                loc = clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(loc);
                strHomeLoc = clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(strHomeLoc);
                if ((strHomeLoc.Length > 3) & (loc.Length > 3))
                {
                    return clsMUF_CALCS.CALCULATE_QRB(clsMUF_CALCS.CALCULATE_LATITUDE(loc), clsMUF_CALCS.CALCULATE_LONGITUDE(loc), clsMUF_CALCS.CALCULATE_LATITUDE(strHomeLoc), clsMUF_CALCS.CALCULATE_LONGITUDE(strHomeLoc));
                }
                else { return 0; }
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.LOOKUP_QRB_HOME_LOC(" + exx.ToString() + ")");
                return 0;
            }

        }

        /// <summary>
        /// Returns the locator stored for a home call id, as stored, or an empty string.
        /// </summary>
        public string LOOKUP_HOME_LOC(int homecall_id)
        {
            try
            {
                DataTableReader dtloc = null;
                string strhomeloc = "";
                dtloc = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_LOOKUP_HOMECALL_FROM_ID), ADO_BASE.DataBaseType.logger, homecall_id.ToString());
                if (dtloc.HasRows && dtloc.Read())
                {
                    strhomeloc = Convert.ToString(dtloc["locator"]);
                }
                dtloc.Close();
                dtloc = null;
                return strhomeloc;
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.LOOKUP_HOME_LOC(" + exx.ToString() + ")");
                return "";
            }
        }




        /// <summary>
        /// Maps state text to state_id. It returns 1 when not found or on error, the same state id
        /// the callbook defaults use.
        /// </summary>
        public int LOOKUP_STATE(string txt)
        {
            try
            {
                DataTableReader dt = null;
                int state_id = 1;
                dt = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_LOOKUP_STATE_FROM_TXT), ADO_BASE.DataBaseType.logger, clsADO_SQL_STRING.PAD_QUOTES(txt));
                if (dt.HasRows)
                {
                    while (dt.Read())
                    {
                        state_id = Convert.ToInt32(dt["state_id"]);
                        break;
                    }
                }
                dt.Close();
                dt = null;
                return state_id;
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.LOOKUP_STATE(" + exx.ToString() + ")");
                return 1;
            }
        }
        /// <summary>
        /// Reverse mapping: returns state_ref for an id, or 'NONE'.
        /// </summary>
        public string LOOKUP_STATE_FROM_ID(int miid)
        {
            try
            {
                DataTableReader dt = null;
                string strReturn = "NONE";
                dt = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_LOOKUP_STATE_FROM_ID), ADO_BASE.DataBaseType.logger, miid.ToString());
                if (dt.HasRows)
                {
                    while (dt.Read())
                    {
                        strReturn = Convert.ToString(dt["state_ref"]);
                        break;
                    }
                }
                dt.Close();
                dt = null;
                return strReturn;
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.LOOKUP_STATE_FROM_ID(" + exx.ToString() + ")");
                return "NONE";
            }
        }
        /// <summary>
        /// Finds a home call record by callsign and locator prefix and returns callsign_id, or 0.
        /// </summary>
        public int LOOKUP_HOME_RECORD(string callsign, string locator = "")
        {
            try
            {
                DataTableReader dt = null;
                int iHomeID = 0;
                // The locator becomes a prefix pattern of at most six characters plus '%'.
                // 'AB12CD34' gives 'AB12CD%', 'AB12' gives 'AB12%', and an empty locator gives '%'
                // alone.
                if (locator.Trim().Length > 6) { locator = locator.Trim().Substring(0, 6) + "%"; } else { locator = locator.Trim() + "%"; }
                dt = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_LOOKUP_HOMECALL_FROM_CALLLOC), ADO_BASE.DataBaseType.logger, clsADO_SQL_STRING.PAD_QUOTES(callsign), clsADO_SQL_STRING.PAD_QUOTES(locator));
                if (dt.HasRows)
                {
                    if (dt.Read())
                    {
                        iHomeID = Convert.ToInt32(dt["callsign_id"]);
                    }
                }
                dt.Close();
                dt = null;
                return iHomeID;
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.LOOKUP_HOME_RECORD(" + exx.ToString() + ")");
                return 0;
            }
        }
        /// <summary>
        /// Returns the callsign for a home call id, or an empty string.
        /// </summary>
        public string LOOKUP_HOMECALL(int id)
        {
            try
            {
                DataTableReader dtIOTA = null;
                string strReturn = "";
                dtIOTA = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ((int)SQL.SQLNO.SELECT_HOMECALL_FOR_ID), ADO_BASE.DataBaseType.logger, id.ToString());
                if (dtIOTA.HasRows)
                {
                    if (dtIOTA.Read())
                    {
                        strReturn = dtIOTA["callsign"].ToString();
                    }
                }
                dtIOTA.Close();
                dtIOTA = null;
                return strReturn;
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.POPULATE_HOMECALL(" + exx.ToString() + ")");
                return "";
            }
        }


        /// <summary>
        /// Statement number used by THREAD_DB_QRB_UPDATE, chosen by DB_QRB_UPDATE before the worker
        /// starts.
        /// </summary>
        private int intQrbSql = 0;

        /// <summary>
        /// Starts a background recalculation of stored QRB values. Fullupdate picks between two
        /// statement numbers for the rows to process, and the outcome is reported through
        /// Raise_LOGGER_QRB_UPDATE.
        /// </summary>
        public void DB_QRB_UPDATE(IntPtr ptr, bool Fullupdate)
        {
            try
            {
               
                LoggerPointer = ptr;
                if (Fullupdate) { intQrbSql = 1034; } else { intQrbSql = 1102; }
                // thrDuper is shared with LOOKUP_DUPE, so a dupe check that is still running also
                // counts as busy. The caller then gets 'Update failed' at once, and the refusal is
                // logged.
                if (thrDuper != null)
                {
                    if (!thrDuper.IsAlive)
                    {
                        thrDuper = new Thread(THREAD_DB_QRB_UPDATE);
                        thrDuper.IsBackground = true;
                        thrDuper.Priority = ThreadPriority.Normal;
                        thrDuper.Start();
                    }
                    else
                    {
                        publish_data.Raise_LOGGER_QRB_UPDATE("Update failed", LoggerPointer);
                        clsERR.ERR_HND("ADD_DATA.DB_QRB_UPDATE(The thread is already in use, try again later)");
                    }
                }
                else
                {
                    thrDuper = new Thread(THREAD_DB_QRB_UPDATE);
                    thrDuper.IsBackground = true;
                    thrDuper.Priority = ThreadPriority.Normal;
                    thrDuper.Start();
                }
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.DB_QRB_UPDATE(" + exx.ToString() + ")");
            }
        }
        /// <summary>
        /// Loads the candidate rows, then for each one computes the QRB from locator and homeloc
        /// and writes it back, one update at a time.
        /// </summary>
        private void THREAD_DB_QRB_UPDATE()
        {
            try
            {
                DataTable qsoData = ADO_BASE.RETURN_DT_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, intQrbSql, ADO_BASE.DataBaseType.logger);
                
                System.Data.DataRow[] rQrb = null;

  
                // DataTable.Select filters and sorts in memory: rows with qso_id above 0, in
                // ascending qso_id order.
                rQrb = qsoData.Select("qso_id>0", "qso_id ASC");
                double dQRB = 0;
                string strSql = "";
                

                for (int qsoRead=0;qsoRead<rQrb.Length;qsoRead++)
                {
                    dQRB = 0;
                    strSql = "";
                    // If either locator fails CHECK_LOCATOR_SYNTAX, 0 is written instead, so a
                    // previously stored value is reset.
                    if ((clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(rQrb[qsoRead]["locator"].ToString()).Length > 0) & (clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(rQrb[qsoRead]["homeloc"].ToString()).Length > 0))
                    {
                        dQRB = clsMUF_CALCS.CALCULATE_QRB(clsMUF_CALCS.CALCULATE_LATITUDE(rQrb[qsoRead]["locator"].ToString()), clsMUF_CALCS.CALCULATE_LONGITUDE(rQrb[qsoRead]["locator"].ToString()), clsMUF_CALCS.CALCULATE_LATITUDE(rQrb[qsoRead]["homeloc"].ToString()), clsMUF_CALCS.CALCULATE_LONGITUDE(rQrb[qsoRead]["homeloc"].ToString()));
                    }
                    else { dQRB = 0; }
                    // The AND qrb<> condition turns the update into a no-op when the stored value
                    // already equals the new one, so a rerun changes only the rows that differ.
                    strSql = "update tbl_logbook SET qrb=" + clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, dQRB) + " where qso_id=" + rQrb[qsoRead]["qso_id"].ToString() + " AND qrb<>" + clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, dQRB) + " ;";
                        ADO_BASE.EXECUTE_NO_RETURN_SQL(ADO_BASE.GetCon.strDatabaseType, strSql, ADO_BASE.DataBaseType.logger, false, true);
                    // Pauses 5 ms per row, so 10,000 rows add at least 50 seconds.
                    Thread.Sleep(5);
                }
                rQrb = null;
                qsoData.Dispose();
                // Success is reported after the loop, however many updates had an effect. Any
                // exception, even on an early row, stops the remaining rows and reports 'Update
                // failed'.
                publish_data.Raise_LOGGER_QRB_UPDATE("Update succeeded", LoggerPointer);
            }
            catch (Exception exx)
            {
                clsERR.ERR_HND("cll.THREAD_DB_QRB_UPDATE(" + exx.ToString() + ")");
                publish_data.Raise_LOGGER_QRB_UPDATE("Update failed", LoggerPointer);
            }
        }
    }
}
