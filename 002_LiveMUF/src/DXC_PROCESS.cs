/*
 * Turns raw DX cluster lines into classified announcements and processed DX spots, storing them in
 * the spot database and publishing them to windows, sound, the map and the telnet MUF feed.
 * CLEAN_DXC_DATA is the entry point: it classifies each line, sends announcement, chat and talk
 * lines straight to PROCESS_ANNOUNCE_DATA, and parses DX spots into rows of the in-memory table
 * dtDXC. A single background thread then runs KICK_OFF, which repeatedly runs four stages in a
 * fixed order. Stage 1 finds locators, distance, bearing and propagation mode; stage 2 writes to
 * the database; stage 3 feeds the windows and sound; stage 4 works out sporadic-E MUF figures.
 * Each stage selects rows by the PROCESSED, ADDED_TO_WINDOW, DB_ADDED and LOCKED columns that the
 * stage before it set. Adding rows and running a pass both happen under the static objLockProcess.
 */
using System;
using System.Text;

#region CLASS DXC_PROCESS
namespace Live_MUF
{
    /// <summary>
    /// Each instance owns its own spot table, worker thread and queue counter, but objLockProcess
    /// is static, so row adding and stage passes are serialized across every instance of this
    /// class.
    /// </summary>
    public class DXC_PROCESS
    {
        /// <summary>
        /// CLEAN_DXC_DATA compares the process thread count with this value. Above 35 threads the
        /// dupe window drops to 1 minute; above 100 the dupe check is turned off completely for
        /// that call.
        /// </summary>
        public const int intThreadOverload = 35;//if thread count hits this number then we have some sort of issue regarding processing.
        /// <summary>
        /// Read only in DX_SPOT_PROCESS_4. When this is true and blnInvokeMapEtc is also true, each
        /// accepted sporadic-E MUF result is raised through publish_data.Raise_TelnetServe_MUF.
        /// </summary>
        public bool Push_MUF_Data;
        /// <summary>
        /// Guards dtDXC: PROCESS_DXC_SPOT holds it while adding a row, and KICK_OFF holds it for a
        /// whole four-stage pass, so no row can be added part way through a pass.
        /// </summary>
        private static object objLockProcess = new object();
        bool bLin = USER_THINGS.GetUserDetail.mono_linux;

        #region STRUCTURE: PROCESSED DXC
        /// <summary>
        /// Result returned by CLEAN_DXC_DATA. dxspot_freq holds the band string that
        /// PROCESS_DXC_SPOT returns, not a number, and it stays null for non-DX lines or when an
        /// exception occurred.
        /// </summary>
        public struct DXC_SPOT_PROCESS
        {
            public string rawdata;
            public string datatype;
            public string dxspot_freq;
        }
        #endregion
        #region VARIABLES
        /// <summary>
        /// Added to every parsed spot frequency after the 0.001 scaling, so it is in the scaled
        /// unit. Because full_spot divides by dblMultiplier again, an offset of 0.0005 shows up as
        /// +0.5 in the rebuilt spot text.
        /// </summary>
        public double cw_skimmer;
        /// <summary>
        /// Compared with the DDE source selection in CLEAN_DXC_DATA, and passed as the source label
        /// with each telnet MUF event in stage 4.
        /// </summary>
        public string strDxcType = "DXC";
        /// <summary>
        /// Window filters. DX_SPOT_PROCESS_3 uses boolApplyFiltersToWindows and the strfreq band
        /// list from here to decide whether HF and VHF windows receive a spot.
        /// </summary>
        public DXC_FILTER_OPTIONS.DXC_Filters clsDXC_Filters =
                DXC_FILTER_OPTIONS.GetDXC_Filters("DXC", DXC_FILTER_OPTIONS.mDXF1, true);
        /// <summary>
        /// Propagation filter settings. They decide where locators come from in stage 1, which
        /// modes WINDOW_MODE_VERIFIER lets through, when prefix locators may be used, and which
        /// WSJT segments WSJT_TRAP accepts.
        /// </summary>
        public DXC_FILTER_OPTIONS.DXC_PROP_FILTERS clsDXC_PROP_FILTERS =
            DXC_FILTER_OPTIONS.GetDXC_PROP_FILTERS("DXC", DXC_FILTER_OPTIONS.mDXpf1, true);
        /// <summary>
        /// Supplies the user's callsign and locator: for the user's own call lookup, the
        /// RECREATE_DX_CALC text, and the try-from point and midpoint distance in the MUF
        /// calculation.
        /// </summary>
        USER_THINGS.User_Details clsUserDetail = USER_THINGS.GetUserDetail;
        /// <summary>
        /// Window switches (boolHF, boolVHF, boolAURORA, boolMUF) that gate which publish_data
        /// windows receive output in stages 3 and 4 and in PROCESS_ANNOUNCE_DATA.
        /// </summary>
        USER_THINGS.User_WindowsData clsUser_WindowsData = USER_THINGS.GetUserWindow;
        ADO_SQL_STRING clsADO_SQL_STRING = new ADO_SQL_STRING();
        SOUND_THINGS clsSOUND_THINGS = new SOUND_THINGS();
        /// <summary>
        /// blnDo_Db_Update, IntDupeMinutes, blnInvokeMapEtc and blnDupeCheck are overwritten by
        /// every CLEAN_DXC_DATA call. The worker thread reads them later, so a queued spot is
        /// handled with whatever values the latest call set, not the values that were current when
        /// it was queued.
        /// </summary>
        bool blnDo_Db_Update = true;
        int IntDupeMinutes = 1;
        bool blnInvokeMapEtc = true;
        bool blnDupeCheck;
        /// <summary>
        /// Work queue for DX spots. A row is added with PROCESSED=false and is deleted by stage 3,
        /// or by stage 4 for sporadic-E rows, once every stage has set its flags.
        /// </summary>
        System.Data.DataTable dtDXC = DXC_DT();
        /// <summary>
        /// showskimmer lets rows whose text contains "#S#" reach windows, sound and the map.
        /// showFML does the same for rows containing "FML1/". Rows with neither marker are always
        /// shown.
        /// </summary>
        public bool showskimmer;
        public bool showFML;
        /// <summary>
        /// The one worker thread that runs KICK_OFF. A new thread is created only when this is null
        /// or the previous thread has ended.
        /// </summary>
        System.Threading.Thread thrLooper;
        /// <summary>
        /// Number of DX spots queued but not yet covered by a pass. CLEAN_DXC_DATA increments it,
        /// and KICK_OFF decrements it once per pass, using Interlocked because the two sides run on
        /// different threads.
        /// </summary>
        private int iQue;

        #endregion

        #region DXC DATATABLE
        /// <summary>
        /// Builds the empty queue table. QTF and QRB stay DBNull until stage 1 fills them, and
        /// LOCKED starts as "" and is set to "PURGE" by stage 4. If adding a column throws, the
        /// partly built table is returned after the error is logged.
        /// </summary>
        private static System.Data.DataTable DXC_DT()
        {
            System.Data.DataTable dt = new System.Data.DataTable("tblAllSpots");
            try
            {
                dt.Columns.Add("Spot_Date", typeof(string));
                dt.Columns.Add("Spot_Call1", typeof(string));
                dt.Columns.Add("Spot_Loc1", typeof(string));
                dt.Columns.Add("Spot_Call2", typeof(string));
                dt.Columns.Add("Spot_Loc2", typeof(string));
                dt.Columns.Add("Spot_Freq", typeof(double));
                dt.Columns.Add("Spot_band", typeof(string));
                dt.Columns.Add("Spot_Detail", typeof(string));
                dt.Columns.Add("SpotInfo", typeof(string));
                dt.Columns.Add("Dupe_Detail", typeof(string));
                dt.Columns.Add("Spot_Mode", typeof(string));
                dt.Columns.Add("SPOTTER_TO_DX_TO_USER", typeof(string));
                dt.Columns.Add("PROCESSED", typeof(bool));
                dt.Columns.Add("ADDED_TO_WINDOW", typeof(bool));
                dt.Columns.Add("DB_ADDED", typeof(bool));
                dt.Columns.Add("QTF", typeof(double));
                dt.Columns.Add("QRB", typeof(double));
                dt.Columns.Add("LOCKED", typeof(string));
                return dt;
            }
            catch (Exception ex)
            {
                ERROR_THINGS er = new ERROR_THINGS();
                er.ERR_HND("DXC_DT(" + ex.ToString() + ")");
                return dt;
            }
        }
        #endregion

        #region CLASS SUBS AND FUNCTIONS
        /// <summary>
        /// Processes one received line and returns its raw text, its type and, for DX spots, its
        /// band. DX spots are only queued here; the database, window and map work happens later on
        /// the worker thread. Any exception yields a struct whose fields are all null.
        /// </summary>
        public DXC_SPOT_PROCESS CLEAN_DXC_DATA(string spotdata, bool dupecheck, int dupeminutes, bool Do_Db_Update, string spotdate, string user_call, bool invokeMapEtc = true)
        {
            try
            {
                DXC_SPOT_PROCESS p = new DXC_SPOT_PROCESS();
                blnDupeCheck = dupecheck;
                IntDupeMinutes = dupeminutes;
                // The thread count is used as a load gauge. For example, 120 threads turns the
                // dupe check off and sets a 1-minute window, 50 threads keeps the check but forces
                // 1 minute, and 30 threads leaves the caller's values unchanged.
                if (blnDupeCheck == true)
                {
                    int i = System.Diagnostics.Process.GetCurrentProcess().Threads.Count;
                    if (i > 100)
                    {
                        IntDupeMinutes = 1;
                        blnDupeCheck = false;
                    }
                    else if (i > intThreadOverload)
                    {
                        IntDupeMinutes = 1;
                    }
                }
                // These assignments change instance fields that the worker thread reads, so they
                // also affect any spots still waiting in dtDXC.
                blnDo_Db_Update = Do_Db_Update;
                blnInvokeMapEtc = invokeMapEtc;


                #region SORT SPOT TYPE: CALL1, CALL2 OR INFO_ UNKOWN
                p.rawdata = spotdata;
                // The type label returned here decides the route: announcement-like types go to
                // PROCESS_ANNOUNCE_DATA, "DX" goes to the spot queue, and "UNKNOWN" is only
                // returned to the caller.
                p.datatype = SORT_DXC_DATA_TYPES(spotdata, user_call);
                #endregion

                #region PROCESS FOR ANNOUNCEMENTS 
                // Announcements are stored and displayed synchronously on the caller's thread.
                // When spotdate is not a valid date, the current UTC time is used as the
                // announcement time instead.
                if (p.datatype == "WX" || p.datatype == "ANN" || p.datatype == "SOLAR" || p.datatype == "TALK" || p.datatype == "CHAT")
                {
                    if (STRING_THINGS.IS_DATE(spotdate) == true)
                    {
                        PROCESS_ANNOUNCE_DATA(spotdata, Convert.ToDateTime(spotdate), p.datatype);
                    }
                    else
                    {
                        PROCESS_ANNOUNCE_DATA(spotdata, DateTime.UtcNow, p.datatype);
                    }
                }
                #endregion

                #region PROCESS FOR DX SPOTS
                if (p.datatype == "DX")
                {
                    // The counter is raised before PROCESS_DXC_SPOT adds the row and starts the
                    // worker. A worker started by that call therefore sees iQue > 0 and runs at
                    // least one pass that includes this row.
                    System.Threading.Interlocked.Increment(ref iQue);
                    // The raw line goes to the DDE path only when DDE is enabled, the selected DDE
                    // source equals strDxcType, and the DDE filter option is off. This happens
                    // whether or not the spot later parses successfully.
                    if (MY_DDE.GetDDE("DDE", MY_DDE.dDDE, true).cboDdeDxc == strDxcType && MY_DDE.GetDDE("DDE", MY_DDE.dDDE, true).blnDDE_ENABLED &&
                            MY_DDE.GetDDE("DDE", MY_DDE.dDDE, true).chkDxcFilter == false)
                    {
                        MY_DDE.PASS_SPOT_TO_DDE_DB(spotdata);
                    }
                    // An unparseable spotdate is replaced with "", so PROCESS_DXC_SPOT stamps the
                    // row with the current UTC time instead.
                    if (STRING_THINGS.IS_DATE(spotdate) == true)
                    {
                        p.dxspot_freq = PROCESS_DXC_SPOT(spotdata, spotdate);
                    }
                    else
                    {
                        spotdate = "";
                        p.dxspot_freq = PROCESS_DXC_SPOT(spotdata, spotdate);
                    }
                }
                #endregion
                return p;
            }
            catch
            {
                // Any failure returns an empty struct, so callers must be prepared for null
                // rawdata, datatype and dxspot_freq.
                DXC_SPOT_PROCESS er = new DXC_SPOT_PROCESS();
                return er;
            }
        }
        #endregion

        #region SORT SPOT TYPE
        /// <summary>
        /// Classifies a line by its leading text, testing in a fixed order where the first match
        /// wins. Matching is done on an uppercased copy, so "dx de" and "DX DE" are treated alike.
        /// A null line throws inside the try and is reported as "UNKNOWN".
        /// </summary>
        private string SORT_DXC_DATA_TYPES(string strData, string user_call)
        {
            try
            {
                strData = strData.ToUpper();
                // Lines shorter than 8 characters are rejected here. This also guarantees that the
                // Substring(0, 6) and Substring(0, 8) calls below cannot run past the end of the
                // string.
                if (strData.Length < 8)
                {
                    return "UNKNOWN";
                }

                // A DX spot needs the prefix "DX DE" after trimming, plus more than 17 trimmed
                // characters. Lines with that prefix that are too short fall through to the later
                // tests.
                if (strData.Trim().PadRight(5).Substring(0, 5) == "DX DE" &
                        (strData.Trim().Length > 17))
                {
                    return "DX";
                }

                // Skimmer lines that start "SK DE" are also treated as DX. PROCESS_DXC_SPOT later
                // rewrites that prefix and tags the spot with "#S#".
                if (strData.Trim().PadRight(5).Substring(0, 5) == "SK DE" &
                       (strData.Trim().Length > 17))
                {
                    return "DX";
                }

                // Unlike the DX tests, these six-character prefixes are compared on the untrimmed
                // text, so a line with leading blanks will not match here.
                if (strData.Substring(0, 6) == "TO ALL" | strData.Substring(0, 6) == "ALL DE" |
                        strData.Substring(0, 6) == "TO // " | strData.Substring(0, 6) == " // DE")
                {
                    return "ANN";
                }

                // WWV and WCY headers, and lines starting "TO SOLAR", are classed as "SOLAR".
                // PROCESS_ANNOUNCE_DATA then passes them through ANN_SORT and may show them in the
                // aurora window.
                if (strData.Substring(0, 6) == "WWV DE" | strData.Substring(0, 6) == "WCY DE" |
                        strData.Substring(0, 8) == "TO SOLAR")
                {
                    return "SOLAR";
                }

                if (strData.Trim().PadRight(5).Substring(0, 5) == "WX DE")
                {
                    return "WX";
                }

                // Lines addressed to the user are tested first. For example, with user_call
                // "n0call", a line containing "N0CALL DE " and a colon is "TALK", while any other
                // line containing " DE " and a colon falls through to "CHAT".
                user_call = user_call.Trim().ToUpper() + " DE ";
                if (strData.IndexOf(user_call) > -1 & strData.IndexOf(":") > -1)
                {
                    return "TALK";
                }

                if (strData.IndexOf(" DE ") > -1 & strData.IndexOf(":") > -1)
                {
                    return "CHAT";
                }

                // Anything not matched above, including lines that are long enough but have no
                // recognised prefix, is reported as "UNKNOWN" and is not processed further.
                return "UNKNOWN";
            }
            catch (Exception ex)
            {
                ERROR_THINGS er = new ERROR_THINGS();
                er.ERR_HND("SORT_DXC_DATA_TYPES(" + strData + ", " + ex.ToString() + ")");
                return "UNKNOWN";
            }
        }
        #endregion

        #region DELETE SPOTS FROM DATABASES
        /// <summary>
        /// Runs SQL templates 47 and 48, selected by database type, against the spots database. The
        /// match uses both callsigns, a window of 31 seconds either side of date1, and a frequency
        /// window of ±0.01. For example, a spot at 12:00:00 on 14.025 matches from 11:59:29 to
        /// 12:00:31 and from 14.015 to 14.035.
        /// </summary>
        public bool DELETE_SPOTS_FROM_DATABASES(string call1, string call2, DateTime date1, double freq1, string full_spot)
        {
            try
            {
                #region SPOTLIVE
                ADO_BASE.EXECUTE_NO_RETURN_SQL(ADO_BASE.GetCon.strDatabaseType,
                        clsADO_SQL_STRING.SET_SQL("47" + ADO_BASE.GetCon.strDatabaseType,
                                                        call1, call2,
                                                        clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(date1.AddSeconds(-31), "-", " ", ":", true),
                                                        clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(date1.AddSeconds(31), "-", " ", ":", true),
                                                        clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, freq1 - 0.01),
                                                        clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, freq1 + 0.01),
                                                        "", "", "", ""), ADO_BASE.DataBaseType.spots, false, true);
                #endregion
                #region SPOTTYPE
                ADO_BASE.EXECUTE_NO_RETURN_SQL(ADO_BASE.GetCon.strDatabaseType,
                        clsADO_SQL_STRING.SET_SQL("48" + ADO_BASE.GetCon.strDatabaseType,
                                                        call1, call2,
                                                        clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(date1.AddSeconds(-31), "-", " ", ":", true),
                                                        clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(date1.AddSeconds(31), "-", " ", ":", true),
                                                        clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, freq1 - 0.01),
                                                        clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, freq1 + 0.01),
                                                        "", "", "", ""), ADO_BASE.DataBaseType.spots, false, true);
                #endregion
                // After both statements run, a timestamped line with the full spot text, carriage
                // returns removed, is appended to deleted_spots.txt in the error folder. Any
                // exception skips this step and returns false.
                FILE_THINGS f = new FILE_THINGS();
                STRING_THINGS s = new STRING_THINGS();
                f.WRITE_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathErrors + "deleted_spots.txt",
                                        clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow, "-", " ", ":", true)
                                        + " - Spot Deleted: " + s.REMOVE_CARRIAGE_RETURN(full_spot) + STRING_THINGS.GetVb_CrLf, true);
                return true;
            }
            catch (Exception ex)
            {
                ERROR_THINGS er = new ERROR_THINGS();
                er.ERR_HND("PROCESSED_DXC_DATA.DELETE_SPOTS_FROM_DATABASES(" + ex.ToString() + ")");
                return false;
            }
        }
        #endregion

        #region PROCESS DXC SPOT
        /// <summary>
        /// Parses one DX spot line into callsigns, a scaled frequency, a band, and three text
        /// forms: SpotInfo, full_spot and Dupe_Detail. It adds a row to dtDXC and makes sure the
        /// worker thread is running. The return value is the band, or whatever band value had been
        /// found before an exception.
        /// </summary>
        private string PROCESS_DXC_SPOT(string SpotData, string spotdate)
        {
            string Spot_band = "";
            string rd = "";
            //get the data back to basics
            try
            {
                Filters_And_Prop spot_mode = new Filters_And_Prop();
                CALL_LOCS c = new CALL_LOCS();
                string Spot_Call1;
                string Spot_Call2 = "";
                double Spot_Freq = 0;
                string full_spot;
                string Dupe_Detail;
                string SpotInfo = null;
                STRING_THINGS st = new STRING_THINGS();
                ADO_SQL_STRING s_sql = new ADO_SQL_STRING();
                string skimmed = "";

                // rd keeps the untouched input for error messages and for the frequency parser,
                // because SpotData is cut down step by step as each field is taken off the front.
                rd = SpotData.ToString();
                #region 0) SET UP AND ORIENTATE
                #region PAD THE DATA IF NOT CORRECTLY FORMATTED
                // Lines with no colon in their first 26 characters are rebuilt into the "DX DE
                // CALL: rest" form. For example, "DX DE CALL 14025.0 DX1 CQ" becomes "DX DE CALL:
                // 14025.0 DX1 CQ". This is the only place where the whole line is uppercased.
                if (SpotData.PadRight(26).Substring(0, 26).IndexOf(":") == -1)
                {
                    SpotData = SpotData.ToUpper().Replace("DX DE ", "").Trim();
                    SpotData = "DX DE " + SpotData.Substring(0, SpotData.IndexOf(" ")) + ": " + SpotData.Substring(SpotData.IndexOf(" "));
                }
                #endregion
                #region SKIMMER SPOTS
                // A skimmer line keeps its "SK DE " text until here. Rewriting it as "DX DE " lets
                // the rest of the parser treat it the same as a normal spot, and the "#S#" tag
                // keeps it marked as a skimmer spot.
                if (SpotData.PadRight(26).Substring(0, 26).IndexOf("SK DE ") > -1)
                {
                    SpotData = SpotData.Replace("SK DE ", "DX DE ");
                    skimmed = "#S#";
                }
                #endregion
                #region GET THE CALLSIGN
                Spot_Call1 = SpotData.Substring(0, SpotData.IndexOf(":")).ToUpper().Trim();
                if (Spot_Call1.IndexOf("-") > -1)
                {
                    if (Spot_Call1.IndexOf("#") > -1)
                    {
                        skimmed = "#S#";
                    }
                    Spot_Call1 = Spot_Call1.Substring(0, Spot_Call1.IndexOf("-")).ToUpper().Trim();
                }
                Spot_Call1 = st.REMOVE_QUOTES(st.TRAILING_CHAR(st.TRAILING_CHAR(Spot_Call1.Replace("DX DE", "").Trim(), "?"), "/"));
                #endregion
                #region SETUP FREQUENCY
                // The text after the colon must contain a space so that the frequency can be split
                // off. An empty remainder becomes "0.0 CALL ", giving frequency 0 and the
                // spotter's call as the DX call. A single word is followed by the spotter's call.
                SpotData = SpotData.Substring(SpotData.IndexOf(":") + 1).Trim();
                if (SpotData.IndexOf(" ") == -1)
                {
                    if (string.IsNullOrEmpty(SpotData) == true)
                    {
                        SpotData = "0.0 " + Spot_Call1 + " ";
                    }
                    else
                    {
                        SpotData = SpotData + " " + Spot_Call1 + " ";
                    }

                }

               
                // The first word is the raw frequency. For example, "14025.0" scales to 14.025
                // with cw_skimmer at 0. The scaled value is what the band lookup, the ≤30 / >30
                // window split and the database all use.
                Spot_Freq =
                      NUMBER_THINGS.STR_TO_NUM_DXC(SpotData.Substring(0, SpotData.IndexOf(" ")), rd);
                Spot_Freq = (Spot_Freq * dblMultiplier) + cw_skimmer;
                Spot_band = spot_mode.GET_FREQUENCY_BAND(Spot_Freq);
                #endregion
                #region SETUP CALLSIGN OF SPOTTER
                // After the frequency is removed, the text is padded so it always contains a
                // space. This lets the DX call be taken from the first word; an empty remainder
                // falls back to the spotter's call.
                SpotData = SpotData.Substring(SpotData.IndexOf(" ") + 1).Trim();
                if (SpotData.IndexOf(" ") == -1)
                {
                    if (string.IsNullOrEmpty(SpotData) == true)
                    {
                        SpotData = Spot_Call1 + " ";
                    }
                    else
                    {
                        SpotData += " ";
                    }
                }

                if (SpotData.IndexOf(" ") == -1)
                {
                    SpotData = Spot_Call1 + " .                                     " + SpotData;
                    Spot_Call2 = SpotData.Substring(0, SpotData.IndexOf(" ")).ToUpper();
                }
                else
                {
                    Spot_Call2 = SpotData.Substring(0, SpotData.IndexOf(" ")).ToUpper();
                }





                // The DX call is passed through REPLACE_SILLY_SUFFIX and has quotes, "?"
                // characters and a trailing "/" removed. A blank result is stored as "NULL" so
                // that later lookups and SQL always have a value.
                Spot_Call2 = st.REMOVE_QUOTES(c.REPLACE_SILLY_SUFFIX(Spot_Call2)).Replace("?", "");
                Spot_Call2 = st.TRAILING_CHAR(Spot_Call2, "/");
                if (Spot_Call2.Trim().Length == 0)
                {
                    Spot_Call2 = "NULL";
                }
                #endregion
                #region SETUP SPOT INFORMATION
                // A "#S#" anywhere in the remaining text also marks the spot as skimmed, in
                // addition to the two earlier checks on the prefix and the spotter call.
                if (SpotData.IndexOf("#S#") > -1)
                {
                    skimmed = "#S#";
                }

                // The info text is what follows the DX call. When the call is longer than 13
                // characters, the cut is made at a fixed offset of 13 instead. The "¬!¬" marker is
                // prefixed before Trim and then removed, so only trailing blanks are trimmed at
                // this point.
                if (Spot_Call2.Length > 13)
                {
                    SpotData = ("¬!¬" + SpotData.Substring(13)).Trim().Replace("¬!¬", "");
                }
                else
                {
                    SpotData = ("¬!¬" + SpotData.Substring(SpotData.PadRight(2).IndexOf(" ") + 1)).Trim().Replace("¬!¬", "");
                }

                // Leading blanks are kept only when the first 15 characters of the info are all
                // blank. Otherwise the info is fully trimmed.
                if (SpotData.PadRight(15).Substring(0, 15).Trim().Length > 0)
                {
                    SpotData = SpotData.Trim();
                }
                // Width used for SpotInfo when the user's 30-character option is on. Non-skimmer
                // spots use 30; skimmer spots use 29 for the CW, WPM, RTTY, NCDXF and PSK patterns
                // below, and 40 otherwise.
                int intpadmax = 30;
                if (skimmed == "#S#")
                {
                    // Skimmer text loses a time token of whitespace plus four digits plus "Z",
                    // such as " 1230Z", when the regex finds one. The four double-space
                    // replacements then shrink the gap it leaves.
                    string tc = st.REG_EX_RETURN_VALUE(SpotData, @"(\s)([0-2])([0-9])([0-5])([0-9])(Z)");
                    if (tc.Length == 6)
                    {
                        SpotData = SpotData.Replace(tc, "").Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").Replace("  ", " ");
                    }

                    //WSPR
                    if (SpotData.ToUpper().IndexOf(" CQ ") > -1 && SpotData.ToUpper().IndexOf(" DB ") > -1 && SpotData.ToUpper().LastIndexOf("Z") + 1 == SpotData.Length)
                    {
                        // Reached when the text contains " CQ " and " DB " and ends in "Z". It
                        // cuts the final "Z" and the five characters before it. For example, "...
                        // DB 1230Z" loses " 1230Z".
                        SpotData = SpotData.Substring(0, SpotData.ToUpper().LastIndexOf("Z") - 5);
                    }







                    if (SpotData.PadLeft(4).IndexOf(" CW ") > -1)
                    {
                        intpadmax = 29;
                    }
                    else if (SpotData.IndexOf(" WPM ") > -1)
                    {
                        intpadmax = 29;
                    }
                    else if (SpotData.IndexOf("RTTY") > -1)
                    {
                        intpadmax = 29;
                    }
                    else if (SpotData.IndexOf("NCDXF") > -1)
                    {
                        intpadmax = 29;
                    }
                    else if (SpotData.IndexOf("CW") > -1 & SpotData.IndexOf("CQ") > -1)
                    {
                        intpadmax = 29;
                    }
                    else if (SpotData.IndexOf("CW ") > -1 & SpotData.IndexOf("WPM  C") > -1)
                    {
                        intpadmax = 29;
                    }
                    else if (SpotData.IndexOf("PSK") > -1 && SpotData.IndexOf(" BPS ") > -1)
                    {
                        intpadmax = 29;
                    }
                    else
                    {
                        intpadmax = 40;
                    }
                }
                // With the option on, SpotInfo is a space, the info padded or cut to intpadmax
                // characters, and a space. With it off, the info is padded to 30 and cut to 28.
                // For example, info "CQ" becomes " CQ" + 26 blanks + " ", 30 characters in total.
                if (USER_THINGS.GetUserWindow.blnUse30charInfo)
                {
                    SpotInfo = " " + SpotData.PadRight(intpadmax).Substring(0, intpadmax) + " ";
                }
                else
                {
                    SpotInfo = " " + SpotData.PadRight(30).Substring(0, 28) + " ";
                }
                
                // Dupe_Detail keeps only the first 24 characters of the info, so dupe matching
                // compares a shorter and steadier slice than the display text.
                Dupe_Detail = " " + SpotData.PadRight(30).Substring(0, 24) + "    ";
                // f is the last character of the trimmed info. PadLeft(5) guarantees at least five
                // characters, so the Substring calls cannot fail even when the info is empty.
                string f = SpotInfo.Trim().PadLeft(5).Substring(SpotInfo.Trim().PadLeft(5).Length - 1, 1);
                // A skimmer spot whose info still ends in "Z" has its last five characters dropped
                // from full_spot. For example, "CW 20 DB 1230Z" is rebuilt without "1230Z".
                // SpotInfo itself keeps the time.
                if (skimmed == "#S#" && f == "Z")
                {
                    f = SpotInfo.Trim().PadLeft(5).Substring(0, (SpotInfo.Trim().PadLeft(5).Length - 5 ));
                    // full_spot has the form "CALL1: freq CALL2 info", with "#S#" appended for
                    // skimmer spots. The frequency is divided by dblMultiplier again so that it
                    // returns to the spotted scale, for example 14.025 back to about 14025.
                    full_spot = Spot_Call1 + ": " + (Spot_Freq / dblMultiplier).ToString() +
                            " " + Spot_Call2 + " " + f.Trim()  + skimmed;
                }
                else
                {
                    full_spot = Spot_Call1 + ": " + (Spot_Freq / dblMultiplier).ToString() +
                            " " + Spot_Call2 + " " + SpotInfo.Trim() + skimmed;
                }

                

                // Dupe_Detail has the same layout as full_spot but uses the 24-character info.
                // Stage 2 passes it to the dupe checker, and DX_SPOT_CHK_DUPE_SQL turns it into a
                // search pattern.
                Dupe_Detail = Spot_Call1 + ": " + (Spot_Freq / dblMultiplier).ToString() +
                        " " + Spot_Call2 + " " + Dupe_Detail.Trim() + skimmed;
                #endregion
                #endregion
                #region ADD TO PROCESS LISTS
                // A DataTable is not safe for concurrent writes. Holding the shared lock keeps
                // this insert from overlapping a stage pass on the worker thread.
                lock (objLockProcess)
                {
                    try
                    {



                        System.Data.DataRow dr = dtDXC.NewRow();
                        dr.BeginEdit();
                        // Spot_Date is always a string. The caller's date is kept when it parses;
                        // otherwise the current UTC time is formatted with
                        // CREATE_SQL_FRIENDLY_DATE. Stage 1 reads the value back with
                        // Convert.ToDateTime.
                        if (STRING_THINGS.IS_DATE(spotdate))
                        {
                            dr["Spot_Date"] = spotdate;
                        }
                        else
                        {
                            dr["Spot_Date"] = s_sql.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow, "-", " ", ":", true);
                        }
                        dr["Spot_Call1"] = Spot_Call1;
                        dr["Spot_Loc1"] = "";
                        dr["Spot_Call2"] = Spot_Call2;
                        dr["Spot_Loc2"] = "";
                        dr["Spot_Freq"] = Spot_Freq;
                        dr["Spot_band"] = Spot_band;
                        // The three text columns are passed through PAD_QUOTES once here. The
                        // INSERT statements in stages 2 and 4 concatenate Spot_Detail without
                        // padding it again.
                        dr["Spot_Detail"] = s_sql.PAD_QUOTES(full_spot);
                        dr["SpotInfo"] = s_sql.PAD_QUOTES(SpotInfo);
                        dr["Dupe_Detail"] = s_sql.PAD_QUOTES(Dupe_Detail);
                        dr["Spot_Mode"] = "";
                        dr["SPOTTER_TO_DX_TO_USER"] = "";
                        // All three flags start false, which is the only state stage 1 selects
                        // (PROCESSED=False).
                        dr["PROCESSED"] = false;
                        dr["ADDED_TO_WINDOW"] = false;
                        dr["DB_ADDED"] = false;
                        dr["LOCKED"] = "";
                        dr.EndEdit();
                        dtDXC.Rows.Add(dr);
                        dr = null;
                    }
                    catch (Exception ex)
                    {
                        ERROR_THINGS er = new ERROR_THINGS();
                        er.ERR_HND("PROCESS_DXC_SPOT_PLACE10(" + rd + ", " + ex.ToString() + ")");
                    }
                }

                #region CALL THREAD TO PROCESS THE SPOT INFORMATION
                // Starts the worker if it is not already running. The padded raw line is passed
                // only so it can appear in an error message.
                CREATE_DX_SPOT_PROCESS_THREAD(s_sql.PAD_QUOTES(rd));
                // For database type "a", each queued spot adds a 25 ms pause on the caller's
                // thread before returning.
                if (ADO_BASE.GetCon.strDatabaseType == "a")
                {
                    System.Threading.Thread.Sleep(25);
                }
                #endregion

                #endregion
                c = null;
                return Spot_band;

            }
            catch (Exception ex)
            {
                ERROR_THINGS er = new ERROR_THINGS();
                er.ERR_HND("PROCESS_DXC_SPOT(" + rd + ", " + ex.ToString() + ")");
                return Spot_band;
            }
        }
        #endregion

        #region CREATE DX_SPOT_PROCESS_THREAD
        private void CREATE_DX_SPOT_PROCESS_THREAD(string rawdata)
        {
            try
            {
                // An existing, still-running worker is left alone. Because iQue has already been
                // incremented, it will make another pass and pick up the new row.
                if (thrLooper != null)
                {
                    if (thrLooper.IsAlive == false)
                    {
                        // The worker is a background thread, so it does not keep the process alive
                        // on exit. Its priority comes from the "CALC" setting, with Normal as the
                        // default.
                        thrLooper = new System.Threading.Thread(KICK_OFF);
                        thrLooper.IsBackground = true;
                        thrLooper.Priority = APP_THINGS.GetPriority("CALC", System.Threading.ThreadPriority.Normal, true);
                        thrLooper.Start();
                    }
                }
                else
                {
                    thrLooper = new System.Threading.Thread(KICK_OFF);
                    thrLooper.IsBackground = true;
                    thrLooper.Priority = APP_THINGS.GetPriority("CALC", System.Threading.ThreadPriority.Normal, true);
                    thrLooper.Start();
                }
              
               
            }
            catch (Exception ex)
            {
                ERROR_THINGS er = new ERROR_THINGS();
                er.ERR_HND("CREATE_DX_SPOT_PROCESS_THREAD(" + rawdata + ", " + ex.ToString() + ")");
            }
        }
        private void KICK_OFF()
        {
            try
            {
                // Makes one full pass for each queued spot. Every pass handles all pending rows,
                // so three spots queued together usually give one pass that does the real work and
                // two passes that find nothing new.
                for (; iQue > 0;)
                {
                    // The lock is held for the whole pass, so PROCESS_DXC_SPOT cannot add rows
                    // while a stage is selecting or editing them.
                    lock (objLockProcess)
                    {
                        FINALIZE_DX_SPOT_PROCESS_THREAD();
                        System.Threading.Interlocked.Decrement(ref iQue);
                    }
                }
            }
            catch (Exception ex)
            {
                ERROR_THINGS er = new ERROR_THINGS();
                er.ERR_HND("KICK_OFF(" + ex.ToString() + ")");
            }
        }
        #endregion

        #region FINALIZE_DX_SPOT_PROCESS_THREAD
        /// <summary>
        /// Scale factor from the spotted frequency to the stored one, for example 14025 × 0.001 =
        /// 14.025. The dupe checker also uses it as the ±tolerance, and as the substitute value
        /// when a frequency is zero.
        /// </summary>
        public const double dblMultiplier = 0.001;
        private void FINALIZE_DX_SPOT_PROCESS_THREAD()
        {
            try
            {
                // Spins until any other pass clears the blocker, then claims it.
                do
                {
                    //timeout feature not needed on a thread
                }
               while (BoolProcessBlocker == true);
                BoolProcessBlocker = true;

                // The order is required. Each stage selects rows by flags that the previous stage
                // sets: 1 sets PROCESSED, 2 sets DB_ADDED, 3 sets ADDED_TO_WINDOW and deletes
                // non-ES rows, and 4 handles the ES rows that remain.
                DX_SPOT_PROCESS_1();
                DX_SPOT_PROCESS_2();
                DX_SPOT_PROCESS_3();
                DX_SPOT_PROCESS_4();
                return;
            }
            catch (Exception ex)
            {
                ERROR_THINGS er = new ERROR_THINGS();
                er.ERR_HND("FINALIZE_DX_SPOT_PROCESS_THREAD(" + ex.ToString() + ")");
                return;//just to ensure we can proceed in the event of a failure.
            }
            finally
            {
                // Cleared in finally, so an exception in any stage does not leave later passes
                // spinning forever.
                BoolProcessBlocker = false;
            }
        }
        /// <summary>
        /// Busy flag for FINALIZE_DX_SPOT_PROCESS_THREAD; true while a four-stage pass is running.
        /// </summary>
        private bool BoolProcessBlocker;
        #endregion

        #region UPDATE AVAILABLE LOCS, SQL_APPEND QUEUE
        /// <summary>
        /// Stage 1. For every unprocessed row, oldest first, it resolves locators for both calls,
        /// from the database, from the info text, or from the DXCC prefix. It then fills QRB and
        /// QTF, works out the propagation mode, builds the display text, and marks the row
        /// PROCESSED.
        /// </summary>
        private void DX_SPOT_PROCESS_1()
        {
            ERROR_THINGS er = new ERROR_THINGS();
            try
            {
                clsLiveMufCalcs c = new clsLiveMufCalcs();
                System.Data.DataRow[] dra_update = null;
                int i = 0, intDaCount = 0;
                string loc1 = null, loc2 = null;
                double latChk = 0, lonChk = 0, lat2 = 0, lon2 = 0, qrb1 = 0;
                string spot_mode = "";
                string Spot_detail;
                bool midpoint = false;
                Filters_And_Prop filt_class = new Filters_And_Prop();
                CALL_LOCS cl = new CALL_LOCS();
                string strSpot_Call1 = null;
                string strSpot_Call2 = null;
                double dblSpot_Freq = 0;
                string strSpot_Info = null;
                string dt_loc1 = "";
                string dt_loc2 = "";
                DateTime spotdx=new DateTime();
                PROCESSED_DXC_DATA pd = new PROCESSED_DXC_DATA();


                #region POPULATE AVAILABLE CALLSIGNS
                // Only rows that are still PROCESSED=False are taken. Sorting by Spot_Date works
                // because the date strings come from CREATE_SQL_FRIENDLY_DATE or the caller.
                dra_update = dtDXC.Select("PROCESSED=False", "Spot_Date ASC");
                #region START TO PROCESS FOR LOCATIONS
                i = 0;
                intDaCount = dra_update.Length;
                for (; i < intDaCount; i++)
                {//favour Blocal, then spot info, local w6, spot info w6, local prefix dxcc, spot info prefix, db prefix, db w6
                    loc1 = "";
                    loc2 = "";
                    strSpot_Call1 = System.Convert.ToString(dra_update[i]["Spot_Call1"]);
                    strSpot_Call2 = System.Convert.ToString(dra_update[i]["Spot_Call2"]);
                    strSpot_Info = System.Convert.ToString(dra_update[i]["SpotInfo"]);
                    dblSpot_Freq = System.Convert.ToDouble(dra_update[i]["Spot_Freq"]);
                    // Both calls are passed through VALIDATE_CALLSIGN before the database lookup.
                    // The validated DX call is also checked for a "/B" ending, which marks a
                    // beacon in the guess step below.
                    dt_loc1 = cl.VALIDATE_CALLSIGN(strSpot_Call1, false, CALL_LOCS.BADLOCTYPE.LOGGED_CALL_IGNORED, false);
                    dt_loc2 = cl.VALIDATE_CALLSIGN(strSpot_Call2, false, CALL_LOCS.BADLOCTYPE.LOGGED_CALL_IGNORED, false); 
                    spotdx = System.Convert.ToDateTime(dra_update[i]["Spot_Date"]);
                    Spot_detail = System.Convert.ToString(dra_update[i]["Spot_detail"]).Trim();
                    // With chkInfoOverDb on and the frequency at or above txtMinRegExFreq,
                    // locators found in the info text take priority. Below that frequency, or with
                    // the option off, database locators come first and the info text only fills
                    // gaps.
                    if (clsDXC_PROP_FILTERS.chkInfoOverDb)//remote loc1 and loc2 if not HF band
                    {
                        if (dblSpot_Freq >= clsDXC_PROP_FILTERS.txtMinRegExFreq)
                        {
                            DX_LOC_PROCESS_FROM_INFO(dblSpot_Freq, strSpot_Call1, strSpot_Call2, strSpot_Info, ref loc1, ref loc2);
                            string strLoc1 = "";
                            string strLoc2 = "";

                            // Locators from the info text are trusted outright only for skimmer
                            // spots where both are longer than 5 characters. In every other case
                            // they are reconciled with the database values by
                            // DX_LOC_PROCESS_GUESS_MAIN.
                            if (loc1.Length > 5 & loc2.Length > 5 && Spot_detail.IndexOf("#S#") > -1)
                            {
                                strLoc1 = loc1;
                                strLoc2 = loc2;
                            }
                            else
                            {
                                DX_LOC_PROCESS_FROM_DB(dt_loc1, ref strLoc1);
                                DX_LOC_PROCESS_FROM_DB(dt_loc2, ref strLoc2);
                                // Here strLoc1 and strLoc2 hold the database locators, and loc1
                                // and loc2 hold the ones taken from the info text.
                                DX_LOC_PROCESS_GUESS_MAIN(strLoc1, strLoc2, ref loc1, ref loc2, dt_loc2.EndsWith("/B") == true);
                            }
                        }
                        else
                        {
                            DX_LOC_PROCESS_FROM_DB(dt_loc1, ref loc1);
                            DX_LOC_PROCESS_FROM_DB(dt_loc2, ref loc2);
                            DX_LOC_PROCESS_FROM_INFO(dblSpot_Freq, strSpot_Call1, strSpot_Call2, strSpot_Info, ref loc1, ref loc2);
                        }
                    }
                    else
                    {
                        DX_LOC_PROCESS_FROM_DB(dt_loc1, ref loc1);
                        DX_LOC_PROCESS_FROM_DB(dt_loc2, ref loc2);
                        DX_LOC_PROCESS_FROM_INFO(dblSpot_Freq, strSpot_Call1, strSpot_Call2, strSpot_Info, ref loc1, ref loc2);
                    }
                    #region ADD TO ES MAPPING
                    try
                    {
                        // The logger event receives the locators before the prefix fallback, so a
                        // call without a known locator is sent with an empty locator.
                        if (ADO_BASE.GetCon.boolUseLogger == true && blnInvokeMapEtc == true)
                        {
                            publish_data.Raise_LOGGER_DXC_EYE(strSpot_Call1, loc1, strSpot_Call2, loc2, dblSpot_Freq, strSpot_Info.Trim());
                        }
                    }
                    catch (Exception ex)
                    {
                        er.ERR_HND("DX_SPOT_PROCESS_1_DXC_EYE(" + ex.ToString() + ")");
                    }
                    #endregion
                    // When no locator was found, the DXCC prefix supplies coordinates. It supplies
                    // a locator too only if the band option allows it. Otherwise the coordinates
                    // come from the locator itself.
                    if (string.IsNullOrEmpty(loc1) == true)
                    {
                        DX_LOC_PROCESS_FROM_PREFIX(dblSpot_Freq, strSpot_Call1, ref loc1, ref latChk, ref lonChk);
                    }
                    else
                    {
                        latChk = c.CALCULATE_LATITUDE(loc1);
                        lonChk = c.CALCULATE_LONGITUDE(loc1);
                    }
  
                    if (string.IsNullOrEmpty(loc2) == true)
                    {
                        DX_LOC_PROCESS_FROM_PREFIX(dblSpot_Freq, strSpot_Call2, ref loc2, ref lat2, ref lon2);
                    }
                    else
                    {
                        lat2 = c.CALCULATE_LATITUDE(loc2);
                        lon2 = c.CALCULATE_LONGITUDE(loc2);
                    }
                    // Nulls become "" so that the Length checks below and the column writes cannot
                    // fail.
                    if (loc1 == null)
                    {
                        loc1 = "";
                    }
                    if (loc2 == null)
                    {
                        loc2 = "";
                    }
                    dra_update[i].BeginEdit();
                    dra_update[i]["Spot_Loc1"] = loc1;
                    dra_update[i]["Spot_Loc2"] = loc2;
                    dra_update[i].EndEdit();
                    // Distance and bearing are computed only when both locators have at least 6
                    // characters. Otherwise both are stored as 0, and a QRB of 0 later makes stage
                    // 4 skip the MUF calculation for ES rows.
                    if (loc1.Length > 5 & loc2.Length > 5)
                    {
                        dra_update[i].BeginEdit();
                        dra_update[i]["QRB"] = c.CALCULATE_QRB(latChk, lonChk, lat2, lon2);
                        dra_update[i]["QTF"] = c.CALCULATE_QTF_FAST(latChk, lonChk, lat2, lon2);
                        dra_update[i].EndEdit();
                        qrb1 = System.Convert.ToDouble(dra_update[i]["QRB"]);
                    }
                    else
                    {
                        qrb1 = 0;
                        dra_update[i].BeginEdit();
                        dra_update[i]["QRB"] = 0;
                        dra_update[i]["QTF"] = 0;
                        dra_update[i].EndEdit();
                    }
                    // The TEP check and the mode lookup use the coordinates, which may come from
                    // DXCC prefixes even when no locator was stored. spot_mode is set through the
                    // ref argument.
                    GEO_MAG geom = new GEO_MAG();
                    midpoint = geom.TEP_CHECK_GEO(latChk, lonChk, lat2, lon2);
                    filt_class.GET_PROPAGATION_MODE(strSpot_Info, strSpot_Call2, dblSpot_Freq,
                            qrb1, midpoint, clsDXC_PROP_FILTERS.chkMissingHfLocs, latChk,
                            lonChk, lat2, lon2, spotdx.DayOfYear, ref spot_mode);

                    #region DEFINE AND PASS SQL TO BE UPDATED
                    // The display block is a dashed rule, then "HH:mmz [rebuilt spot] dd MMM".
                    // RECREATE_DX_CALC then extends it using both locators and the user's locator.
                    // Stage 3 sends this text to the windows.
                    string fmt = "-------------------------------------------------";
                    fmt = fmt + STRING_THINGS.GetVb_CrLf + STRING_THINGS.DATE_TO_STR(Convert.ToDateTime(dra_update[i]["Spot_Date"]), "HH:mm") +
                        "z [" + pd.RECREATE_DX_SPOT(Spot_detail, strSpot_Call1, strSpot_Call2, spotdx, dblSpot_Freq, "", true, false, false) + "] " +
                        STRING_THINGS.DATE_TO_STR(spotdx, "dd MMM") + STRING_THINGS.GetVb_CrLf;
                    fmt = pd.RECREATE_DX_CALC(fmt, strSpot_Call1, strSpot_Call2, spotdx, dblSpot_Freq, "", spot_mode, loc1, loc2, clsUserDetail.strLocator);
                    dra_update[i].BeginEdit();
                    dra_update[i]["Spot_Mode"] = spot_mode;
                    dra_update[i]["SPOTTER_TO_DX_TO_USER"] = fmt;
                    dra_update[i]["ADDED_TO_WINDOW"] = false;
                    dra_update[i]["DB_ADDED"] = false;
                    // Setting PROCESSED with both other flags false hands the row to stage 2.
                    dra_update[i]["PROCESSED"] = true;
                    dra_update[i].EndEdit();
                    #endregion
                }
                dra_update = null;
                cl = null;
                pd = null;
                #endregion
                #endregion
            }
            catch (Exception ex)
            {
                er.ERR_HND("DX_SPOT_PROCESS_1(" + ex.ToString() + ")");
            }
        }
        #endregion

        #region UPDATE WINDOWS / MAPS, SQL_APPEND DB
        /// <summary>
        /// Stage 2. It decides for each newly processed row whether the spot is already stored. New
        /// spots are inserted into tblallspots; dupes are flagged so that stage 3 shows nothing for
        /// them.
        /// </summary>
        private void DX_SPOT_PROCESS_2()
        {//update windows and maps on spot group being added.
            try
            {
                ADO_SQL_STRING clsADO_SQL_STRING = new ADO_SQL_STRING();
                clsLiveMufCalcs c = new clsLiveMufCalcs();
                System.Data.DataRow[] dra = null;
                int i = 0, intDaCount = 0;
                System.Text.StringBuilder sSql = null;
                bool blnDb_Dupe = false;
                DateTime spotdx=new DateTime();
                double spotfreq = 0;
                string Spot_Call1 = null;
                string Spot_Call2 = null;
                string Spot_Loc1 = null;
                string Spot_Loc2 = null;
                string spot_mode = null;
                string strSpot_Info = null;
                string Dupe_Detail = null;
                #region SQLAPPEND COMMAND (add ignore if
                // For database type "m", the insert is written as "INSERT IGNORE INTO"; for other
                // types it is a plain INSERT.
                string strAppendSql = "";
                try
                {
                    if (ADO_BASE.GetCon.strDatabaseType == "m")
                    {
                        strAppendSql = " IGNORE ";
                    }
                }
                catch
                {
                }
                #endregion
                dra = dtDXC.Select("PROCESSED=true and ADDED_TO_WINDOW=false and DB_ADDED=false", "Spot_Date ASC");
                i = 0;
                intDaCount = dra.Length;

                for (; i < intDaCount; i++)
                {
                    spotdx = System.Convert.ToDateTime(dra[i]["Spot_Date"]);
                    Spot_Call1 = dra[i]["Spot_Call1"].ToString();
                    Spot_Loc1 = dra[i]["Spot_Loc1"].ToString();
                    Spot_Call2 = dra[i]["Spot_Call2"].ToString();
                    Spot_Loc2 = dra[i]["Spot_Loc2"].ToString();
                    spotfreq = System.Convert.ToDouble(dra[i]["Spot_Freq"]);
                    strSpot_Info = dra[i]["Spot_Detail"].ToString();
                    spot_mode = dra[i]["Spot_Mode"].ToString();
                    Dupe_Detail = dra[i]["Dupe_Detail"].ToString();
                    // DB_ADDED is set before the dupe check and the insert. The row leaves stage 2
                    // even if that work fails, and it moves on to stage 3.
                    dra[i].BeginEdit();
                    dra[i]["PROCESSED"] = true;//dont process again
                    dra[i]["ADDED_TO_WINDOW"] = false;//nor the window
                    dra[i]["DB_ADDED"] = true;//ok maybe the db
                    dra[i].EndEdit();
                    blnDb_Dupe = false;
                    #region DETERMINE OF SQL IS TO BE UPDATED
                    try
                    {
                        // On a read-only connection every row is treated as a dupe, so it is
                        // neither inserted nor shown by stage 3. With dupe checking and database
                        // updates both on, template 38 decides. In any other case the row is
                        // treated as new.
                        if (ADO_BASE.GetCon.boolReadWrite == false)
                        {
                            blnDb_Dupe = true;
                        }
                        else if (blnDupeCheck == true & blnDo_Db_Update == true)
                        {//this function checks if spot is already in database.No point duplicating
                           // The check covers IntDupeMinutes either side of the spot time and
                           // ±0.001 in frequency, and matches the spotter, the DX call and the
                           // Dupe_Detail pattern.
                           blnDb_Dupe = DX_SPOT_DUPE_CHECKER(spotfreq, spotdx, IntDupeMinutes, Dupe_Detail, Spot_Call2, Spot_Call1,"38");

                        }
                        else if (blnDo_Db_Update == false)
                        {
                            blnDb_Dupe = false;
                        }
                    }
                    catch
                    {
                    }
                    #endregion
                    #region IF SPOT ALREADY EXISTS, CHANGE PROCESSED TO TRUE AND ADDED_TO_WINDOW TO TRUE
                    // Setting ADDED_TO_WINDOW makes stage 3 skip the row. An ES dupe is renamed
                    // "UNKNOWN" so that stage 3's delete removes it and stage 4 never works out a
                    // MUF for it.
                    if (blnDb_Dupe == true)//change the properties of the row so that it isnt reprocessed
                    {
                        dra[i].BeginEdit();
                        dra[i]["ADDED_TO_WINDOW"] = true;
                        dra[i].EndEdit();
                        if (spot_mode == "ES")
                        {
                            dra[i].BeginEdit();
                            dra[i]["Spot_Mode"] = "UNKNOWN";
                            dra[i].EndEdit();
                            spot_mode = "UNKNOWN";
                        }
                    }
                   
                    
                    #endregion
                    #region CONSTRUCT SQL AND PASS SPOT TO DATABASE
                    else if (ADO_BASE.GetCon.boolReadWrite == true)
                    {//if all good, lock the changes to the data back to the table/thread
                        
                        // The statement is built only when blnDo_Db_Update is on. With updates
                        // off, the row simply carries on to stage 3 without being stored.
                        sSql = new System.Text.StringBuilder();
                        if (blnDo_Db_Update == true)
                        {
                            if (blnDupeCheck & ADO_BASE.GetCon.strDatabaseType == "m")
                            {
                                sSql.AppendLine("INSERT "+ strAppendSql +" INTO ");
                                sSql.AppendLine("tblallspots (Spot_Date,Spot_Call1,Spot_Loc1,");
                                sSql.AppendLine("Spot_Call2,Spot_Loc2,Spot_Freq,Spot_Detail,Spot_Mode) VALUES(");
                                sSql.AppendLine(clsADO_SQL_STRING.DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) +
                                    clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(spotdx, "-", " ", ":", true) +
                                    clsADO_SQL_STRING.DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + ",");
                                sSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(Spot_Call1) + "',");
                                sSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(Spot_Loc1) + "',");
                                sSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(Spot_Call2) + "',");
                                sSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(Spot_Loc2) + "',");
                                sSql.AppendLine("'" + clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, spotfreq) + "',");
                                // Spot_Detail is not padded here because it was passed through
                                // PAD_QUOTES when the row was built. All the other text values are
                                // padded here.
                                sSql.AppendLine("'" + strSpot_Info + "',");
                                sSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(spot_mode) + "')");
                            }
                            else
                            {
                                sSql.AppendLine("INSERT " + strAppendSql + " INTO ");
                                sSql.AppendLine("tblallspots (Spot_Date,Spot_Call1,Spot_Loc1,");
                                sSql.AppendLine("Spot_Call2,Spot_Loc2,Spot_Freq,Spot_Detail,Spot_Mode) VALUES(");
                                sSql.AppendLine(clsADO_SQL_STRING.DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) +
                                    clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(spotdx, "-", " ", ":", true) +
                                    clsADO_SQL_STRING.DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + ",");
                                sSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(Spot_Call1) + "',");
                                sSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(Spot_Loc1) + "',");
                                sSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(Spot_Call2) + "',");
                                sSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(Spot_Loc2) + "',");
                                sSql.AppendLine("'" + clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, spotfreq) + "',");
                                sSql.AppendLine("'" + strSpot_Info + "',");
                                sSql.AppendLine("'"+ clsADO_SQL_STRING.PAD_QUOTES(spot_mode)+"')");
                            }
                            // When map and window output is enabled the statement runs through
                            // EXECUTE_NO_RETURN_SQL_NO_THREAD; otherwise it runs through
                            // EXECUTE_NO_RETURN_SQL. Both go through template 39.
                            if (blnInvokeMapEtc)
                            {
                                ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType,
                                  clsADO_SQL_STRING.SET_SQL("39" + ADO_BASE.GetCon.strDatabaseType,
                                  sSql.ToString(),"", "", "", "", "", "", "", "", ""),
                                  ADO_BASE.DataBaseType.spots, false);
                            }
                            else
                            {
                                ADO_BASE.EXECUTE_NO_RETURN_SQL(ADO_BASE.GetCon.strDatabaseType,
                                           clsADO_SQL_STRING.SET_SQL("39" + ADO_BASE.GetCon.strDatabaseType,
                                           sSql.ToString(), "", "", "", "", "", "", "", "", ""),
                                           ADO_BASE.DataBaseType.spots, false, true);
                            }

                            // With SQL echo turned on, the executed statement is shown in the
                            // "SQL" window on one line.
                            if (publish_data.PULL_SQL_DATA == true)
                            {
                                publish_data.Raise_FORM_DATA("Spot Db Sql executed; Data = " + STRING_THINGS.GetVb_CrLf
                                                            + sSql.ToString().Replace(STRING_THINGS.GetVb_CrLf, " "), "SQL", "", "", spotfreq);
                            }
                        }
                    }
                    #endregion
                }
                dra = null;
                sSql = null;
            }
            catch (Exception ex)
            {
                ERROR_THINGS er = new ERROR_THINGS();
                er.ERR_HND("DX_SPOT_PROCESS_2(" + ex.ToString() + ")");
            }

        }
        #endregion

        #region UPDATE WINDOWS AND MAPS
        /// <summary>
        /// Stage 3. It handles stored rows that have not yet been shown: it plays sounds and feeds
        /// the HF, VHF and aurora windows and the map, then deletes every finished row except
        /// sporadic-E rows, which stage 4 still needs.
        /// </summary>
        private void DX_SPOT_PROCESS_3()
        {//update the windows, seperated because its a main for front-end speed on display of spots (a).
            //populate HF alarms (b).populate HF/MF/LF String Array (c)
            try
            {
                clsLiveMufCalcs c = new clsLiveMufCalcs();
                System.Data.DataRow[] dra = null;
                int i = 0, intDaCount = 0;
                double spot_freq = 0;
                string Spot_Loc1 = null;
                string Spot_Loc2 = null;
                bool ssk = false;
                //POPULATE WINDOWS OR PASS TO SOUND, RANGES OR DELETE FROM DB
                dra = dtDXC.Select("PROCESSED=true and ADDED_TO_WINDOW=false and DB_ADDED=true", "Spot_Date ASC");
                i = 0;
                intDaCount = dra.Length;

                string strmode;
                string siinfo;
                string sdetail;//full_spot
                for (; i < intDaCount; i++)
                {
                    // Wrapping the band in "#" makes the strfreq lookup match whole entries. For
                    // example, band "B" is tested as "#B#", so a band list entry "#BB#" does not
                    // match it.
                    strmode = "#" + System.Convert.ToString(dra[i]["Spot_band"]) + "#";
                    sdetail = System.Convert.ToString(dra[i]["SPOTTER_TO_DX_TO_USER"]);
                    siinfo = System.Convert.ToString(dra[i]["Spot_Mode"]).ToUpper();
                    spot_freq = System.Convert.ToDouble(dra[i]["Spot_Freq"]);
                    Spot_Loc1 = System.Convert.ToString(dra[i]["Spot_Loc1"]);
                    Spot_Loc2 = System.Convert.ToString(dra[i]["Spot_Loc2"]);
                    // All three flags are set true before any output. The row is marked finished
                    // even if an output call throws, and the delete step below can then remove it.
                    dra[i].BeginEdit();
                    dra[i]["PROCESSED"] = true;//don't process again
                    dra[i]["ADDED_TO_WINDOW"] = true;//not anymore, chap
                    dra[i]["DB_ADDED"] = true;//already happy
                    dra[i].EndEdit();
                    #region ADD TO SOUND
                    // All sound, window and map output here is skipped when blnInvokeMapEtc is
                    // off. The row is still marked and deleted.
                    if (blnInvokeMapEtc == true)
                    {
                        // Non-ES modes play their sound here. ES sounds are played in stage 4,
                        // where the MUF value is known.
                        if (siinfo != "ES")
                        {
                            clsSOUND_THINGS.PLAY_SOUND(siinfo, 0, spot_freq, "HUH");
                        }
                        #region CHECK FOR SKIMMER
                        // ssk is true for plain spots, for skimmer spots when showskimmer is on,
                        // and for "FML1/" spots when showFML is on. A spot with both markers is
                        // shown if either flag is on.
                        if (sdetail.IndexOf("#S#") == -1 & sdetail.IndexOf("FML1/") == -1)
                        {//dont waste CPU on instructions that will never be used if these are not required
                            ssk = true;
                        }
                        else if (showskimmer == true & sdetail.IndexOf("#S#") > -1)
                        {
                            ssk = true;
                        }
                        else if (showFML == true & sdetail.IndexOf("FML1/") > -1)
                        {
                            ssk = true;
                        }
                        else
                        {
                            ssk = false;
                        }
                        #endregion
                        if (ssk == true)
                        {
                            //POPULATE HF hfalarm and hf ranges if hf
                            if (spot_freq <= 30)
                            {
                                // Spots at 30 or below go to the HF window and spots above 30 go
                                // to the VHF window. With window filters on, the band must be in
                                // strfreq and the mode must pass WINDOW_MODE_VERIFIER; with
                                // filters off, every spot is sent.
                                if (clsUser_WindowsData.boolHF == true)
                                {
                                    if (clsDXC_Filters.boolApplyFiltersToWindows == true)
                                    {
                                        if (clsDXC_Filters.strfreq.IndexOf(strmode) > -1)
                                        {
                                            if (WINDOW_MODE_VERIFIER(siinfo) == true)
                                            {
                                                publish_data.Raise_FORM_DATA(sdetail, "HF", "", "", spot_freq);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        publish_data.Raise_FORM_DATA(sdetail, "HF", "", "", spot_freq);
                                    }
                                }
                            }
                            else if (spot_freq > 30)
                            {
                                if (clsUser_WindowsData.boolVHF == true)
                                {
                                    if (clsDXC_Filters.boolApplyFiltersToWindows == true)
                                    {
                                        if (clsDXC_Filters.strfreq.IndexOf(strmode) > -1)
                                        {
                                            if (WINDOW_MODE_VERIFIER(siinfo) == true)
                                            {
                                                publish_data.Raise_FORM_DATA(sdetail, "VHF", "", "", spot_freq);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        publish_data.Raise_FORM_DATA(sdetail, "VHF", "", "", spot_freq);
                                    }
                                }
                            }
                            // Aurora spots go to the aurora window whenever it is enabled, without
                            // the band and mode filters.
                            if (siinfo == "AU" && clsUser_WindowsData.boolAURORA == true)
                            {
                                publish_data.Raise_FORM_DATA(sdetail, "AU", "", "", spot_freq);
                            }
                            // Only non-ES spots with two 6-character locators are mapped here,
                            // with a MUF of 0. ES spots are mapped by stage 4 together with their
                            // MUF.
                            if (Spot_Loc1 != null & Spot_Loc2 != null)
                            {
                                if (siinfo != "ES")
                                {
                                    if (Spot_Loc1.Length > 5 & Spot_Loc2.Length > 5)
                                    {
                                        POPULATE_MAP_WINDOWS(spot_freq, siinfo, 0);
                                    }
                                }
                            }
                        }
                    }

                    #endregion
                }
                #region REMOVE ALL PROCESSED AND ADDED TO WINDOWS, DB TRUE AND SPOT_MODE NOT 'ES'
                // Every finished row that is not ES is deleted. The rows were never accepted, so
                // Delete removes them from the table at once. ES rows stay for stage 4.
                dra = dtDXC.Select("PROCESSED=true and ADDED_TO_WINDOW=true and DB_ADDED = true and Spot_Mode<>'ES'", "Spot_Date ASC");
                for (i = 0; i <= dra.Length - 1; i++)
                {
                    dra[i].Delete();
                }
                #endregion
                dra = null;

            }
            catch (Exception ex)
            {
                ERROR_THINGS er = new ERROR_THINGS();
                er.ERR_HND("DX_SPOT_PROCESS_3(" + ex.ToString() + ")");
            }
        }
        #endregion
        #region
        /// <summary>
        /// Stage 4 handles sporadic-E rows. For each ES row with two known locators and a distance,
        /// it works out the elevation, midpoint, critical frequency, MUF and FOT from the user's
        /// locator. The result is shown, published, stored in tblspot and mapped, and the row is
        /// then marked "PURGE" and deleted.
        /// </summary>
        private void DX_SPOT_PROCESS_4()
        {//protocol for ES
            try
            {
                clsLiveMufCalcs c = new clsLiveMufCalcs();
                FILE_THINGS f = new FILE_THINGS();
                ADO_SQL_STRING sc = new ADO_SQL_STRING();
                // E-layer height, user height, alarm thresholds and display options for the MUF
                // calculation all come from this options object.
                ES_THINGS.ES_OPTIONS escls = ES_THINGS.clsES_OPTIONS;
                PROCESSED_DXC_DATA pd = new PROCESSED_DXC_DATA();
                System.Data.DataRow[] dra = null;
                int i = 0, intDaCount = 0;
                string fmt = "";
                System.Text.StringBuilder sSql = new System.Text.StringBuilder();
                double mufg = 0, qrb = 0;
                double[,] midpoint_array = null;
                double mufmap = 0, freqg = 0;
                int intSrb = 0;
                bool showskim = false;
                double spot_freq = 0, stf = 0, dblWgsRef = 0;
                var spotdx = default(DateTime);
                string Spot_Call1 = null;
                string Spot_Loc1 = null;
                string Spot_Call2 = null;
                string Spot_Loc2 = null;
                string Spot_Detail = null;
                string spot_mode = null;
                string Dupe_Detail = null;
                mufg = 0;
                #region SQLAPPEND COMMAND (add ignore if
                // As in stage 2, the insert becomes "INSERT IGNORE INTO" for database type "m".
                // That same type also skips the dupe query before the tblspot insert.
                string strAppendSql = "";
                try
                {
                    if (ADO_BASE.GetCon.strDatabaseType == "m")
                    {
                        strAppendSql = " IGNORE ";
                    }
                }
                catch
                {
                }
                #endregion
                // Only ES rows that stage 3 has finished with and that are not yet purged are
                // taken. A row whose handling threw before it was marked stays unpurged and is
                // tried again on the next pass.
                dra = dtDXC.Select("PROCESSED=true and ADDED_TO_WINDOW=TRUE and DB_ADDED=true and Spot_Mode='ES' AND LOCKED<>'PURGE'", "Spot_Date ASC");



                #region SO LONG AS THERE IS SOMETHING
                try
                {
                    i = 0;
                    intDaCount = dra.Length;
                    for (; i < intDaCount; i++)
                    {
                        #region SETUP
                        // mufmap, freqg and fmt are reset for each row. They decide later whether
                        // the map is updated and what the MUF window shows.
                        mufmap = 0;
                        freqg = 0;
                        fmt = "";
                        qrb = System.Convert.ToDouble(dra[i]["QRB"]);
                        stf = System.Convert.ToDouble(dra[i]["QTF"]);
                        spot_freq = System.Convert.ToDouble(dra[i]["Spot_Freq"]);
                        spotdx = System.Convert.ToDateTime(dra[i]["Spot_Date"]);
                        Spot_Call1 = dra[i]["Spot_Call1"].ToString();
                        Spot_Loc1 = dra[i]["Spot_Loc1"].ToString();
                        Spot_Call2 = dra[i]["Spot_Call2"].ToString();
                        Spot_Loc2 = dra[i]["Spot_Loc2"].ToString();
                        Spot_Detail = dra[i]["Spot_Detail"].ToString();
                        spot_mode = dra[i]["Spot_Mode"].ToString();
                        Dupe_Detail = dra[i]["Dupe_Detail"].ToString();
                        #region SHOWSKIM
                        // The same show rule as stage 3: plain spots always, skimmer spots only
                        // with showskimmer, and "FML1/" spots only with showFML.
                        if (Spot_Detail.IndexOf("#S#") == -1 & Spot_Detail.IndexOf("FML1/") == -1)
                        {
                            showskim = true;
                        }
                        else if (showskimmer == true & Spot_Detail.IndexOf("#S#") > -1)
                        {
                            showskim = true;
                        }
                        else if (showFML == true & Spot_Detail.IndexOf("FML1/") > -1)
                        {
                            showskim = true;
                        }
                        else
                        {
                            showskim = false;
                        }
                        #endregion
                        #endregion
                        #region CALCULATE MUF
                        // The MUF is worked out only with two locators of at least 6 characters
                        // and a QRB above 0. Any other row goes to the unknown-locations branch.
                        if (Spot_Loc1.Length >= 6 & Spot_Loc2.Length >= 6 & qrb > 0)
                        {
                            try
                            {
                                #region SETUP
                                double elev1 = 0;
                                string strcentre = null;
                                double critfreq = 0;
                                string strtryfrom = null;
                                string tryto = null;
                                double qtf2 = 0;
                                double qrb2 = 0;
                                double elev2 = 0;
                                double fot = 0;
                                double srb = 0;
                                #endregion
                                #region CALCULATE
                                // elev1 is the elevation angle over the full path, based on the
                                // configured E-layer height.
                                elev1 = c.CALCULATE_ELEVATION(escls.cboE_Layer_Height, c.CALCULATE_LATITUDE(Spot_Loc1), c.CALCULATE_LONGITUDE(Spot_Loc1), c.CALCULATE_LATITUDE(Spot_Loc2), c.CALCULATE_LONGITUDE(Spot_Loc2));
                                // The midpoint coordinates are used for the centre locator, for
                                // the user's distance to the midpoint, and as the reference point
                                // below when elev1 is under -3.
                                midpoint_array = c.CALCULATE_MIDPOINT_EXACT_FNC(c.CALCULATE_LATITUDE(Spot_Loc1), c.CALCULATE_LONGITUDE(Spot_Loc1), c.CALCULATE_LATITUDE(Spot_Loc2), c.CALCULATE_LONGITUDE(Spot_Loc2));
                                strcentre = c.CALCULATE_LOCATOR(midpoint_array[0, 0], midpoint_array[0, 1], 12);
                                // intSrb is the user's distance to the path midpoint, converted to
                                // an integer. The ES sound alarm compares it with
                                // cbo_es_alarm_qrb.
                                intSrb = Convert.ToInt32(c.CALCULATE_QRB(c.CALCULATE_LATITUDE(clsUserDetail.strLocator), c.CALCULATE_LONGITUDE(clsUserDetail.strLocator), midpoint_array[0, 0], midpoint_array[0, 1]));
                                if (elev1 < -3)
                                {//below the horizon, work to the midpoint
                                    // When elev1 is under -3, the critical frequency and MUF are
                                    // computed to the midpoint instead of to the far end. The
                                    // full-path qrb is still passed in both cases.
                                    critfreq = c.CALCULATE_CRITFREQ(c.CALCULATE_LATITUDE(Spot_Loc1), c.CALCULATE_LONGITUDE(Spot_Loc1), midpoint_array[0, 0], midpoint_array[0, 1], qrb, elev1, spot_freq, escls.cboE_Layer_Height, escls.cboE_USER_MASL);
                                    mufg = c.CALCULATE_MUF(c.CALCULATE_LATITUDE(Spot_Loc1), c.CALCULATE_LONGITUDE(Spot_Loc1), midpoint_array[0, 0], midpoint_array[0, 1], qrb, escls.cboE_Layer_Height, spot_freq, escls.cboE_USER_MASL);
                                }
                                else
                                {
                                    critfreq = c.CALCULATE_CRITFREQ(c.CALCULATE_LATITUDE(Spot_Loc1), c.CALCULATE_LONGITUDE(Spot_Loc1), c.CALCULATE_LATITUDE(Spot_Loc2), c.CALCULATE_LONGITUDE(Spot_Loc2), qrb, elev1, spot_freq, escls.cboE_Layer_Height, escls.cboE_USER_MASL);
                                    mufg = c.CALCULATE_MUF(c.CALCULATE_LATITUDE(Spot_Loc1), c.CALCULATE_LONGITUDE(Spot_Loc1), c.CALCULATE_LATITUDE(Spot_Loc2), c.CALCULATE_LONGITUDE(Spot_Loc2), qrb, escls.cboE_Layer_Height, spot_freq, escls.cboE_USER_MASL);
                                }
                                // The suggested path runs from the user's locator to a destination
                                // locator through the midpoint. If the user's locator equals
                                // either end of the spot, the other end becomes the target
                                // instead.
                                strtryfrom = clsUserDetail.strLocator;
                                tryto = c.CALCULATE_DESTINATION_LOCATOR(c.CALCULATE_LATITUDE(clsUserDetail.strLocator), c.CALCULATE_LONGITUDE(clsUserDetail.strLocator), midpoint_array[0, 0], midpoint_array[0, 1], 12);

                                if (strtryfrom == Spot_Loc2) { tryto = Spot_Loc1; }
                                if (strtryfrom == Spot_Loc1) { tryto = Spot_Loc2; }

                                // qrb2 and qtf2 are the WGS84 distance and bearing for the user's
                                // suggested path, and elev2 is its elevation. FOT is derived from
                                // both path distances, the MUF and the critical frequency.
                                c.WGS84_QRB_QTF(c.CALCULATE_LATITUDE(strtryfrom), c.CALCULATE_LONGITUDE(strtryfrom), c.CALCULATE_LATITUDE(tryto), c.CALCULATE_LONGITUDE(tryto), true, false, ref qrb2, ref qtf2, ref dblWgsRef);
                                elev2 = c.CALCULATE_ELEVATION(escls.cboE_Layer_Height, c.CALCULATE_LATITUDE(strtryfrom), c.CALCULATE_LONGITUDE(strtryfrom), c.CALCULATE_LATITUDE(tryto), c.CALCULATE_LONGITUDE(tryto));
                                fot = c.CALCULATE_FOT(qrb2, qrb, elev2, escls.cboE_Layer_Height, mufg, spot_freq, escls.cboE_USER_MASL, critfreq);
                                // srb is the user's distance to the midpoint as a double. It
                                // drives the 5000 km worldwide rule below.
                                srb = c.CALCULATE_QRB(c.CALCULATE_LATITUDE(strtryfrom), c.CALCULATE_LONGITUDE(strtryfrom), midpoint_array[0, 0], midpoint_array[0, 1]);
                                #endregion
                                #region INSERT DATA
                                try
                                {
                                    // NaN and negative MUF values are set to 0. Only results with
                                    // 0 < MUF < 300.1 are accepted; any other value goes to the
                                    // else branch, which purges the row with no output.
                                    if (double.IsNaN(mufg) || mufg < 0)
                                    {
                                        mufg = 0;
                                    }
                                    if (mufg > 0 & mufg < 300.1)
                                    {
                                        // The worldwide rule only hides output. The row is still
                                        // purged and inserted into tblspot below. mufmap stays 0,
                                        // though, so a distant midpoint is not mapped and uses the
                                        // other execute path.
                                        if (!(escls.chk_SHOW_ES_WORLDWIDE == false & srb > 5000))
                                        {//midpoints further than 5000km are only shown worldwide
                                            if (clsUser_WindowsData.boolMUF == true & blnInvokeMapEtc == true)
                                            {
                                                // chkCutMuf selects the short RECREATE_CUT_MUF_SPOT
                                                // form. Otherwise the window text is the dashed
                                                // header block plus RECREATE_MUF_SPOT.
                                                if (escls.chkCutMuf == true)
                                                {
                                                    fmt = pd.RECREATE_CUT_MUF_SPOT(STRING_THINGS.DATE_TO_STR(spotdx, "HH:mm") + "z", spot_freq, Spot_Loc1, Spot_Loc2, stf, qrb, elev1, qtf2, qrb2, elev2, "", false, mufg, fot, strtryfrom, tryto, strcentre, critfreq);
                                                }
                                                else
                                                {
                                                    fmt = "-------------------------------------------------";
                                                    fmt = fmt + STRING_THINGS.GetVb_CrLf + STRING_THINGS.DATE_TO_STR(spotdx, "HH:mm") +
                                                        "z [" + pd.RECREATE_DX_SPOT(Spot_Detail.Trim(), Spot_Call1, Spot_Call2, spotdx, spot_freq, "", true, false, false) + "] " +
                                                        STRING_THINGS.DATE_TO_STR(spotdx, "dd MMM") + STRING_THINGS.GetVb_CrLf;
                                                    fmt = fmt + pd.RECREATE_MUF_SPOT(spot_freq, Spot_Loc1, Spot_Loc2, stf, qrb, elev1, qtf2, qrb2, elev2, "", false, mufg, fot, strtryfrom, tryto, strcentre, critfreq);
                                                }
                                            }
                                            // The telnet MUF text has the same header and MUF
                                            // block as the long form, without the dashed rule.
                                            if (Push_MUF_Data == true && blnInvokeMapEtc == true)
                                            {
                                                publish_data.Raise_TelnetServe_MUF(STRING_THINGS.DATE_TO_STR(spotdx, "HH:mm") +
                                                    "z [" + pd.RECREATE_DX_SPOT(Spot_Detail.Trim(), Spot_Call1, Spot_Call2, spotdx, spot_freq, "", true, false, false) + "] " +
                                                    STRING_THINGS.DATE_TO_STR(spotdx, "dd MMM") + STRING_THINGS.GetVb_CrLf +
                                                    pd.RECREATE_MUF_SPOT(spot_freq, Spot_Loc1, Spot_Loc2, stf, qrb, elev1, qtf2, qrb2, elev2, "", false, mufg, fot, strtryfrom, tryto, strcentre, critfreq), strDxcType, spot_freq, mufg);
                                            }



                                            #region ADD TO MAPPING
                                            try
                                            {
                                                // Setting mufmap above 0 marks the row for mapping
                                                // and makes the tblspot insert use the NO_THREAD
                                                // execute path.
                                                if (blnInvokeMapEtc == true)
                                                {
                                                    mufmap = System.Convert.ToDouble(mufg);
                                                    freqg = spot_freq;
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                ERROR_THINGS er = new ERROR_THINGS();
                                                er.ERR_HND("DX_SPOT_PROCESS_4.0POPULATE_MAPPING_DB(" + ex.ToString() + ")");
                                            }

                                            try
                                            {
                                                // Only for the callsign "N0CALL" with town "MUF",
                                                // one plot line is written to es_plot.txt. It holds
                                                // the UTC date, the frequency rounded to an integer
                                                // and padded to three digits (50.1 gives "050"), and
                                                // both locators.
                                                if (clsUserDetail.strCallsign == "N0CALL" & clsUserDetail.strTown == "MUF")
                                                {
                                                    string strData = "";
                                                    strData = sc.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow, "-", " ", ":", true) + Convert.ToInt32(spot_freq).ToString().PadLeft(3, Convert.ToChar("0")) + Spot_Loc1 + Spot_Loc2;
                                                    f.WRITE_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPath + "es_plot.txt", strData, false);
                                                }
                                            }
                                            catch
                                            {
                                            }
                                            #endregion
                                            #region LOG THE MUF POSSIBILITY TO THE WINDOW
                                            // A one-line summary goes to the MAIN window. It holds
                                            // the MUF, the first six characters of the target
                                            // locator, the bearing and distance, the FOT, any
                                            // HORIZON_CHECK note and the spot time.
                                            if (blnInvokeMapEtc == true)
                                            {
                                                if (showskim == true)
                                                {
                                                    publish_data.Raise_FORM_DATA("MUF @ " + STRING_THINGS.NUMBER_TO_STR(mufg, "0.00") +
                                                     "MHz, try to " + (tryto + "      ").Substring(0, 6).Trim() + " (qtf " + STRING_THINGS.NUMBER_TO_STR(qtf2, "0") + " / qrb " +
                                                    STRING_THINGS.NUMBER_TO_STR(qrb2, "0") + ")    FOT @ " + STRING_THINGS.NUMBER_TO_STR(fot, "0.0") +
                                                    "MHz" + HORIZON_CHECK(elev2) + "(" + STRING_THINGS.DATE_TO_STR(spotdx, "HH:mm") + "z)", "MAIN", "", "", spot_freq);
                                                }
                                            }
                                            #endregion
                                        }
                                        #region SET THIS SPOT TO BE DELETED
                                        // Marking the row "PURGE" keeps later passes from
                                        // selecting it again, and the delete step at the end of
                                        // this stage removes it.
                                        dra[i].BeginEdit();
                                        dra[i]["LOCKED"] = "PURGE";
                                        dra[i].EndEdit();
                                        #endregion
                                        #region ADD TO DATABASE
                                        // The tblspot insert needs both database updates and a
                                        // read-write connection. When dupe checking is on and the
                                        // database type is not "m", template 71 must first find no
                                        // match.
                                        if (blnDo_Db_Update == true && ADO_BASE.GetCon.boolReadWrite == true)
                                        {
                                            bool blnDbDupe = false;
                                            if (blnDupeCheck & ADO_BASE.GetCon.strDatabaseType != "m")
                                            {
                                                blnDbDupe = DX_SPOT_DUPE_CHECKER(spot_freq, spotdx, IntDupeMinutes, Dupe_Detail, Spot_Call2, Spot_Call1, "71");
                                            }
                                            if (blnDbDupe == false)
                                            {
                                                sSql = new System.Text.StringBuilder();
                                                sSql.AppendLine("INSERT " + strAppendSql + " INTO ");
                                                sSql.AppendLine("tblspot (DxDateTime,DxCall1,DxLoc1,DxCall2,DxLoc2,Freq,qtf1,Elev1,QRB1,SpotInfo,CentreLoc,");
                                                sSql.AppendLine("CritFreq,MUF,TryFrom,TryTo,Qtf2,Elev2,QRB2,FOT,Qrb_To_Midpoint) values (");
                                                sSql.AppendLine(clsADO_SQL_STRING.DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) +
                                                        sc.CREATE_SQL_FRIENDLY_DATE(spotdx, "-", " ", ":", true) +
                                                        clsADO_SQL_STRING.DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + ",");
                                                sSql.AppendLine("'" + sc.PAD_QUOTES(Spot_Call1) + "',");
                                                sSql.AppendLine("'" + sc.PAD_QUOTES(Spot_Loc1) + "',");
                                                sSql.AppendLine("'" + sc.PAD_QUOTES(Spot_Call2) + "',");
                                                sSql.AppendLine("'" + sc.PAD_QUOTES(Spot_Loc2) + "',");
                                                sSql.AppendLine("'" + clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, spot_freq) + "',");
                                                sSql.AppendLine("'" + clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, stf) + "',");
                                                sSql.AppendLine("'" + clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, elev1) + "',");
                                                sSql.AppendLine("'" + clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, qrb) + "',");
                                                // The info column is stored with "DX de " put in
                                                // front of the spot text. That text was already
                                                // passed through PAD_QUOTES when the row was built.
                                                sSql.AppendLine("'DX de " + Spot_Detail.Trim() + "',");
                                                sSql.AppendLine("'" + sc.PAD_QUOTES(strcentre) + "',");
                                                sSql.AppendLine("'" + clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, critfreq) + "',");
                                                sSql.AppendLine("'" + clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, mufg) + "',");
                                                sSql.AppendLine("'" + sc.PAD_QUOTES(strtryfrom) + "','" + sc.PAD_QUOTES(tryto) + "',");
                                                sSql.AppendLine("'" + clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, qtf2) + "',");
                                                sSql.AppendLine("'" + clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, elev2) + "',");
                                                sSql.AppendLine("'" + clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, qrb2) + "',");
                                                sSql.AppendLine("'" + clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, fot) + "',");
                                                sSql.AppendLine("'" + clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, srb) + "')");

                                                // As in stage 2, the execute call depends on the
                                                // flags. The NO_THREAD variant is used only when map
                                                // output is on and mufmap was set.
                                                if (blnInvokeMapEtc == true & mufmap > 0)
                                                {
                                                    ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType,
                                                                               sc.SET_SQL("40" + ADO_BASE.GetCon.strDatabaseType,
                                                                               sSql.ToString(), "", "", "", "", "", "", "", "", ""),
                                                                               ADO_BASE.DataBaseType.spots, false);

                                                }
                                                else
                                                {
                                                    ADO_BASE.EXECUTE_NO_RETURN_SQL(ADO_BASE.GetCon.strDatabaseType,
                                                               sc.SET_SQL("40" + ADO_BASE.GetCon.strDatabaseType,
                                                               sSql.ToString(), "", "", "", "", "", "", "", "", ""),
                                                               ADO_BASE.DataBaseType.spots, false, true);
                                                }
                                                if (publish_data.PULL_SQL_DATA == true)
                                                {
                                                    publish_data.Raise_FORM_DATA("MUF Db Sql executed; Data = " + STRING_THINGS.GetVb_CrLf + sSql.ToString().Replace(STRING_THINGS.GetVb_CrLf, ""), "SQL", "", "", spot_freq);
                                                }
                                            }
                                        }
                                        #endregion
                                        #region POPULATE MAP
                                        try
                                        {
                                            // The map receives the spot's frequency, the mode "ES"
                                            // and the MUF only when mufmap was set above.
                                            if (blnInvokeMapEtc == true & mufmap > 0)
                                            {
                                                POPULATE_MAP_WINDOWS(freqg, "ES", mufmap);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            ERROR_THINGS er = new ERROR_THINGS();
                                            er.ERR_HND("DX_SPOT_PROCESS_4.PASS_TO_MUF_MAPS(" + ex.ToString() + ")");
                                        }
                                        #endregion
                                    }
                                    else
                                    {
                                        // A MUF outside the accepted range still purges the row,
                                        // with no output and no insert.
                                        dra[i].BeginEdit();
                                        dra[i]["LOCKED"] = "PURGE";
                                        dra[i].EndEdit();
                                    }
                                }
                                catch (Exception ex)
                                {
                                    ERROR_THINGS er = new ERROR_THINGS();
                                    er.ERR_HND("DX_SPOT_PROCESS(4).0_ES_SQL" + ex.Source + ", " + ex.ToString() + ")");
                                }
                                // fmt is empty unless the MUF window branch above built it. In
                                // that case nothing is shown in the MUF window.
                                if (fmt == null)
                                {
                                    fmt = "";
                                }
                                if (clsUser_WindowsData.boolMUF == true & fmt.Replace(STRING_THINGS.GetVb_CrLf, "").Length > 0 & blnInvokeMapEtc == true)
                                {
                                    if (showskim == true)
                                    {
                                        // MUF results above the ES alarm level are coloured dark
                                        // red in the MUF window; all others are dark blue.
                                        if (mufg > escls.cbo_ES_Alarm)
                                        {
                                            publish_data.Raise_FORM_DATA(fmt, "MUF", "", System.Drawing.ColorTranslator.ToHtml(System.Drawing.Color.DarkRed), spot_freq);
                                        }
                                        else
                                        {//default color
                                            publish_data.Raise_FORM_DATA(fmt, "MUF", "", System.Drawing.ColorTranslator.ToHtml(System.Drawing.Color.DarkBlue), spot_freq);
                                        }
                                    }
                                }
                                #endregion
                            }
                            catch (Exception ex)
                            {
                                ERROR_THINGS er = new ERROR_THINGS();
                                er.ERR_HND("DX_SPOT_PROCESS_4.1(" + ex.Source + ", " + ex.ToString() + ")");
                            }
                        }
                        else
                        {
                            #region UNKNOWN LOCATIONS
                            try
                            {
                                // ES rows without usable locators are purged at once. When the MUF
                                // window and the show rule allow it, the spot is shown with its
                                // mode, its band and an "unknown locator(s)?" note.
                                dra[i].BeginEdit();
                                dra[i]["LOCKED"] = "PURGE";
                                dra[i].EndEdit();
                                if (blnInvokeMapEtc == true)
                                {
                                    if (showskim == true & clsUser_WindowsData.boolMUF == true)
                                    {
                                        fmt = "-------------------------------------------------";
                                        fmt = fmt + STRING_THINGS.GetVb_CrLf + STRING_THINGS.DATE_TO_STR(Convert.ToDateTime(dra[i]["Spot_Date"]), "HH:mm") + "z ";
                                        fmt = fmt + " [DX de " + Convert.ToString(dra[i]["Spot_detail"]).Trim() + "]";
                                        fmt = fmt + " " + STRING_THINGS.DATE_TO_STR(Convert.ToDateTime(dra[i]["Spot_Date"]), "dd MMM");
                                        fmt = fmt + STRING_THINGS.GetVb_CrLf + "PROPAGATION MODE ~ ***" + Convert.ToString(dra[i]["Spot_Mode"]) + "*** (on " + Convert.ToString(dra[i]["Spot_band"]) + ", unknown locator(s)?)";
                                        publish_data.Raise_FORM_DATA(fmt, "MUF", "", System.Drawing.ColorTranslator.ToHtml(System.Drawing.Color.DarkBlue), spot_freq);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                ERROR_THINGS er = new ERROR_THINGS();
                                er.ERR_HND("DX_SPOT_PROCESS_4.2.UNKNOWNLOCS(" + ex.ToString() + ")");
                            }
                            #endregion
                        }
                        #endregion
                        #region ADD TO SOUND
                        // The ES sound plays for every shown ES row when cbo_es_alarm_qrb is 0.
                        // Otherwise it plays only when intSrb, the user's distance to the
                        // midpoint, is at or below that limit.
                        if (blnInvokeMapEtc == true)
                        {
                            if (showskim == true)
                            {
                                if (ES_THINGS.clsES_OPTIONS.cbo_es_alarm_qrb == 0)
                                {
                                    clsSOUND_THINGS.PLAY_SOUND("ES", mufg, spot_freq, "HUH");
                                }
                                else if (intSrb <= ES_THINGS.clsES_OPTIONS.cbo_es_alarm_qrb)
                                {
                                    clsSOUND_THINGS.PLAY_SOUND("ES", mufg, spot_freq, "HUH");
                                }
                            }
                        }
                        #endregion
                    }
                }
                catch (Exception ex)
                {
                    ERROR_THINGS er = new ERROR_THINGS();
                    er.ERR_HND("DX_SPOT_PROCESS_4.3(" + ex.ToString() + ")");
                }
                #endregion
                #region DELETE FROM LIST
                #region REMOVE ALL PROCESSED AND ADDED TO WINDOWS, DB TRUE AND SPOT_MODE ES PURGED
                dra = null;
                // Removes every purged ES row. Rows that stayed unpurged because of an exception
                // remain and are retried on the next pass.
                dra = dtDXC.Select("PROCESSED=true and ADDED_TO_WINDOW=true and DB_ADDED = true and Spot_Mode='ES' AND LOCKED='PURGE'", "Spot_Date ASC");
                i = 0;
                intDaCount = dra.Length;
                for (; i <= intDaCount - 1; i++)
                {
                    dra[i].Delete();
                }
                #endregion
                #endregion
                dra = null;
                pd = null;
            }
            catch (Exception ex)
            {
                ERROR_THINGS er = new ERROR_THINGS();
                er.ERR_HND("DX_SPOT_PROCESS_4.4(" + ex.ToString() + ")");
            }
        }
        #endregion

        #region DXC_LOC_PROCESS_FROM_PREFIX
        /// <summary>
        /// Looks up the DXCC entry for the validated call. The latitude and longitude are always
        /// taken from it, but the locator is set only when the band's prefix option allows it.
        /// </summary>
        private void DX_LOC_PROCESS_FROM_PREFIX(double Spot_Freq, string Spot_Call, ref string loc, ref double latChk, ref double lonChk)
        {
            try
            {
                CALL_LOCS c = new CALL_LOCS();
                DXCC_ETC p = new DXCC_ETC();
                clsLiveMufCalcs cls = new clsLiveMufCalcs();
                DXCC_ETC.DXCC_INFO d = default(DXCC_ETC.DXCC_INFO);
                d = p.FIND_DXCC(c.VALIDATE_CALLSIGN(Spot_Call, false, 0, false));
                latChk = d.Latitude;
                lonChk = d.longitude;
                // HF spots at or below txtMaxHfPrefix need chkMissingHfLocs, and spots at 30 and
                // above need chkMissingVHfLocs. A frequency between txtMaxHfPrefix and 30 gets
                // coordinates but no locator.
                if (Spot_Freq <= clsDXC_PROP_FILTERS.txtMaxHfPrefix & clsDXC_PROP_FILTERS.chkMissingHfLocs == true)
                {
                    loc = d.strLocator;
                }
                else if (Spot_Freq >= 30 & clsDXC_PROP_FILTERS.chkMissingVHfLocs == true)
                {
                    loc = d.strLocator;
                }
            }
            catch (Exception ex)
            {
                ERROR_THINGS er = new ERROR_THINGS();
                er.ERR_HND("DX_LOC_PROCESS_FROM_PREFIX(" + ex.ToString() + ")");
            }
        }
        #endregion

        #region DX_LOC_PROCESS_GUESS_MAIN
        /// <summary>
        /// Reconciles the locators from the info text (loc1, loc2) with the database ones (loctmp1,
        /// loctmp2). It first swaps the info locators when they seem to be in reverse order, then
        /// lets DX_LOC_PROCESS_GUESS_SUB replace weak guesses with database values.
        /// </summary>
        private void DX_LOC_PROCESS_GUESS_MAIN(string loctmp1, string loctmp2, ref string loc1, ref string loc2, bool blnBcn)
        {
            try
            {
                string gl = "";
                // Squares are compared on their first four characters after padding to 6. For
                // example, database loc1 "AA11BB" and info loc2 "AA11CC" cause a swap. Two empty
                // strings also compare equal, but the swap then needs a non-empty loc2.
                if (loctmp1.PadRight(6, Convert.ToChar(" ")).Substring(0, 4) == loc2.PadRight(6,
                        Convert.ToChar(" ")).Substring(0, 4))
                {//WE KNOW THAT Loc1, Loc2 BUT IF CALL1=CALL2, Loc1 = Loc2
                    if (string.IsNullOrEmpty(loc2) == false)
                    {
                        gl = loc2;
                        loc2 = loc1;
                        loc1 = gl;
                    }
                }
                else if (loctmp2.PadRight(6, Convert.ToChar(" ")).Substring(0, 4) == loc1.PadRight(6,
                        Convert.ToChar(" ")).Substring(0, 4) & string.IsNullOrEmpty(loc1) == false)
                {
                    gl = loc2;
                    loc2 = loc1;
                    loc1 = gl;
                }

                // loc1 always goes through the guess rule. For a beacon (a DX call ending in "/B")
                // with a database locator, the database value replaces loc2 outright.
                DX_LOC_PROCESS_GUESS_SUB(loctmp1, ref loc1);
                if (blnBcn == true & loctmp2.Length > 0)
                {
                    loc2 = loctmp2;
                }
                else
                {
                    DX_LOC_PROCESS_GUESS_SUB(loctmp2, ref loc2);
                }
            }
            catch(Exception ex)
                  {
                ERROR_THINGS er = new ERROR_THINGS();
                er.ERR_HND("DX_LOC_PROCESS_GUESS_MAIN(" + ex.ToString() + ")");
            }
        }
        #endregion

        #region DX_LOC_PROCESS_GUESS_SUB
        /// <summary>
        /// Replaces loc with the 6-character database locator loctmp in two cases: when loc is not
        /// 6 characters long, or when it is a 6-character locator in the same square whose last two
        /// letters are "MM". For example, "AA11MM" with database "AA11BC" becomes "AA11BC", while
        /// "AA11BC" with database "AA22DE" is kept.
        /// </summary>
        private void DX_LOC_PROCESS_GUESS_SUB(string loctmp, ref string loc)
        {
            try
            {
                if (loctmp.Length == 6)
                {
                    if (loc.Length == 6)
                    {
                        if (loc.Substring(4, 2) == "MM" && (loctmp.Substring(0, 4) == loc.Substring(0, 4)))
                        {//FOUND A BEST GUESS
                            loc = loctmp;
                        }
                    }
                    else
                    {
                        loc = loctmp;
                    }
                }
            }
            catch (Exception ex)
            {
                ERROR_THINGS er = new ERROR_THINGS();
                er.ERR_HND("DX_LOC_PROCESS_GUESS_SUB(" + ex.ToString() + ")");
            }
        }
        #endregion

        #region DXC_LOC_FROM_DB
        /// <summary>
        /// Fills loc only when it is still empty. The user's own callsign gets the user's locator
        /// without a query; any other call is looked up by DX_FIND_LOC.
        /// </summary>
        private void DX_LOC_PROCESS_FROM_DB(string sCallVal, ref string loc)
        {
            try
            {
                if (string.IsNullOrEmpty(loc) == true)
                {
                    if (sCallVal == clsUserDetail.strCallsign)
                    {
                        loc = clsUserDetail.strLocator;
                    }
                    else
                    {
                        loc = DX_FIND_LOC(sCallVal.Trim());
                    }
                }
            }
            catch (Exception ex)
            {
                ERROR_THINGS er = new ERROR_THINGS();
                er.ERR_HND("DX_LOC_PROCESS_FROM_DB(" + ex.ToString() + ")");
            }
        }
        #endregion

        #region DXC_FIND_LOC
        /// <summary>
        /// Runs template 1 against the callloc database and returns DxLocatorID from the first row.
        /// An empty callsign skips the query, and no rows, a null reader or an exception all return
        /// "".
        /// </summary>
        private string DX_FIND_LOC(string callsign)
        {
            try
            {
                string loc = "";
                if (callsign.Length > 0)
                {
                    System.Data.DataTableReader ID = null;
                    ID = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType,
                                                clsADO_SQL_STRING.SET_SQL("1" + ADO_BASE.GetCon.strDatabaseType,
                                                callsign, "", "", "", "", "", "", "", "", ""),ADO_BASE.DataBaseType.callloc);
                    if (ID != null)
                    {
                        if (ID.HasRows == true)
                        {
                            while (ID.Read())
                            {
                                loc = ID["DxLocatorID"].ToString();
                                break;
                            }
                        }
                        ID.Close();
                    }
                    ID = null;
                }
                return loc;
            }
            catch (Exception ex)
            {
                ERROR_THINGS er = new ERROR_THINGS();
                er.ERR_HND("DX_FIND_LOC(" + callsign.Trim() + " - " + ex.ToString() + ")");
                return "";
            }
        }
        #endregion

        #region DX_LOC_FROM_INFO
        /// <summary>
        /// Fills missing locators from locators written in the spot's info text, and can store them
        /// in the callloc database. All of the following are required: the regex option, a
        /// frequency at or above txtMinRegExFreq, at least one missing locator, and a DX call that
        /// validates unchanged, is longer than 2 characters and passes SILLY_CALL_CHECKS.
        /// </summary>
        private void DX_LOC_PROCESS_FROM_INFO(double Spot_Freq, string Spot_Call1,
                string Spot_Call2, string SpotInfo, ref string loc1, ref string loc2)
        {
            try
            {
                CALL_LOCS cl = new CALL_LOCS();
                STRING_THINGS st = new STRING_THINGS();
                string[] sALoc = null;
                string strloc1 = null;
                string strCall = null;
                if (clsDXC_PROP_FILTERS.chkMissingVHfRegExLocs == true)
                {
                    if (Spot_Freq >= System.Convert.ToDouble(clsDXC_PROP_FILTERS.txtMinRegExFreq))
                    {
                        if (string.IsNullOrEmpty(loc1) | string.IsNullOrEmpty(loc2))
                        {//if one of the locs are missing
                            strCall = Spot_Call2.ToUpper();
                            if (cl.VALIDATE_CALLSIGN(strCall, false, 0, false) == strCall && strCall.Length > 2 && cl.SILLY_CALL_CHECKS(strCall).Length > 0)
                            {
                                strloc1 = SpotInfo;
                                // The known locator is passed to REGEX_GET_LOCATORS as a hint: the
                                // first 6 characters of loc1, then of loc2, then the first 4 of
                                // each, and otherwise "".
                                if (loc1.Length >= 6)
                                {
                                    sALoc = st.REGEX_GET_LOCATORS(strloc1, loc1.ToUpper().Substring(0, 6));
                                }
                                else if (loc2.Length >= 6)
                                {
                                    sALoc = st.REGEX_GET_LOCATORS(strloc1, loc2.ToUpper().Substring(0, 6));
                                }
                                else if (loc1.Length >= 4)
                                {
                                    sALoc = st.REGEX_GET_LOCATORS(strloc1, loc1.ToUpper().Substring(0, 4));
                                }
                                else if (loc2.Length >= 4)
                                {
                                    sALoc = st.REGEX_GET_LOCATORS(strloc1, loc2.ToUpper().Substring(0, 4));
                                }
                                else
                                {
                                    sALoc = st.REGEX_GET_LOCATORS(strloc1, "");
                                }

                                // With both locators missing, the first two regex results go to
                                // call1 and call2. With only one missing, the first result fills
                                // it. Storing needs read-write mode, database updates on and
                                // chkMissingLocStore on.
                                if (loc1.Length == 0 & loc2.Length == 0)
                                {
                                    loc1 = sALoc[0];
                                    loc2 = sALoc[1];
                                    if (ADO_BASE.GetCon.boolReadWrite == true & blnDo_Db_Update == true)
                                    {
                                        if (loc1.Length > 0 && loc2.Length > 0 && clsDXC_PROP_FILTERS.chkMissingLocStore)
                                        {
                                            // Template 3 stores the call and its locator with a
                                            // date 100 years before now.
                                            ADO_BASE.EXECUTE_NO_RETURN_SQL(ADO_BASE.GetCon.strDatabaseType,
                                                    clsADO_SQL_STRING.SET_SQL("3" + ADO_BASE.GetCon.strDatabaseType,
                                                    Spot_Call1, loc1, clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(System.DateTime.UtcNow.AddYears(-100), "-", " ", ":", true), "", "", "", "", "", "", ""), ADO_BASE.DataBaseType.callloc, false, true);
                                            ADO_BASE.EXECUTE_NO_RETURN_SQL(ADO_BASE.GetCon.strDatabaseType,
                                                    clsADO_SQL_STRING.SET_SQL("3" + ADO_BASE.GetCon.strDatabaseType,
                                                    Spot_Call2, loc2, clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(System.DateTime.UtcNow.AddYears(-100), "-", " ", ":", true), "", "", "", "", "", "", ""), ADO_BASE.DataBaseType.callloc, false, true);
                                        }
                                    }
                                }
                                else if (loc1.Length == 0)
                                {
                                    loc1 = sALoc[0];
                                    if (ADO_BASE.GetCon.boolReadWrite == true & blnDo_Db_Update == true)
                                    {
                                        if (loc1.Length > 0 && clsDXC_PROP_FILTERS.chkMissingLocStore)
                                        {
                                            ADO_BASE.EXECUTE_NO_RETURN_SQL(ADO_BASE.GetCon.strDatabaseType,
                                                    clsADO_SQL_STRING.SET_SQL("3" + ADO_BASE.GetCon.strDatabaseType,
                                                    Spot_Call1, loc1, clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(System.DateTime.UtcNow.AddYears(-100), "-", " ", ":", true), "", "", "", "", "", "", ""), ADO_BASE.DataBaseType.callloc, false, true);
                                        }
                                    }
                                }
                                else if (loc2.Length == 0)
                                {
                                    loc2 = sALoc[0];
                                    if (ADO_BASE.GetCon.boolReadWrite == true & blnDo_Db_Update == true)
                                    {
                                        if (loc2.Length > 0 && clsDXC_PROP_FILTERS.chkMissingLocStore)
                                        {
                                            ADO_BASE.EXECUTE_NO_RETURN_SQL(ADO_BASE.GetCon.strDatabaseType,
                                                    clsADO_SQL_STRING.SET_SQL("3" + ADO_BASE.GetCon.strDatabaseType,
                                                    Spot_Call2, loc2, clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(System.DateTime.UtcNow.AddYears(-100), "-", " ", ":", true), "", "", "", "", "", "", ""), ADO_BASE.DataBaseType.callloc, false, true);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ERROR_THINGS er = new ERROR_THINGS();
                er.ERR_HND("DX_LOC_PROCESS_FROM_INFO(" + ex.ToString() + ")");
            }
        }
        #endregion

        #region DX_SPOT_CHK_DUPE_SQL
        /// <summary>
        /// Turns the spot text into the info pattern for the dupe queries. Skimmer text, any text
        /// that still contains "DX DE", and errors all give "%", which matches any info. Other text
        /// has quotes, "_", "[", "]", "&lt;", "&gt;" and "DX DE " replaced by "%".
        /// </summary>
        private string DX_SPOT_CHK_DUPE_SQL(string DXINFO)
        {
            try
            {
                if (DXINFO.IndexOf("#S#") > -1)
                {//if it is a skimmer spot you dont need all the addon detail.when comparing spot v spot data
                    DXINFO = "%";
                }
                else
                {//Normal Spot
                    STRING_THINGS st = new STRING_THINGS();
                    // Double blanks are reduced to one, the text is trimmed, and each blank
                    // becomes "%". For example, "CQ  TEST" becomes "CQ%TEST". The two "%%" passes
                    // then merge any adjacent wildcards.
                    DXINFO = st.REPLACE_QUOTES(st.REMOVE_CARRIAGE_RETURN(DXINFO) + "  ", "%").Replace("_", "%").Replace("[", "%").Replace("]", "%").Replace("DX DE ", "%").Replace("DX de ", "%").Replace("<", "%").Replace(">", "%").Replace("  ", " ").Trim().Replace(" ", "%").Replace("%%", "%").Replace("%%", "%");
                    if (DXINFO.ToUpper().Contains("DX DE") == true)
                    {
                        DXINFO = "%";
                    }
                }
                return DXINFO;
            }
            catch (Exception ex)
            {
                ERROR_THINGS er = new ERROR_THINGS();
                er.ERR_HND("DXC_PROCESS.DX_SPOT_CHK_DUPE_TEXT(" + ex.ToString() + ")");
                return "%";
            }
        }
        #endregion

        #region DX_SPOT_DUPE_CHECKER
        /// <summary>
        /// Returns True If Spot Is A Dupe or false if it isnt
        /// </summary>
        public bool DX_SPOT_DUPE_CHECKER(double dblFreq, DateTime dxdate, int intDupeMins,
                        string DXINFO, string DXCALL, string DXSPOTTER, string sql_num)
        {
            // Counts matching stored spots with template sql_num. The match covers intDupeMins
            // either side of dxdate plus one extra second at each end, a frequency of dblFreq
            // ±0.001, the spotter, the DX call and the info pattern. A count above zero means
            // dupe.
            try
            {
                ADO_SQL_STRING s_sql = new ADO_SQL_STRING();
                STRING_THINGS stri = new STRING_THINGS();
                string sSql = "";
                string strFrom = "";
                string strTo = "";
                int intCountDate = 0;
                // A zero frequency becomes 0.001, so the range searched is 0 to 0.002 and not
                // -0.001 to 0.001.
                if (dblFreq == 0)
                {
                    dblFreq += dblMultiplier;
                }
                // For example, a spot at 12:00:00 with 1 dupe minute searches from 11:58:59 to
                // 12:01:01.
                strFrom = s_sql.CREATE_SQL_FRIENDLY_DATE(dxdate.AddMinutes(-intDupeMins).AddSeconds(-1), "-", " ", ":", true);
                strTo = s_sql.CREATE_SQL_FRIENDLY_DATE(dxdate.AddMinutes(intDupeMins).AddSeconds(1), "-", " ", ":", true);
                DXINFO = DX_SPOT_CHK_DUPE_SQL(DXINFO);
                sSql = s_sql.SET_SQL(sql_num + ADO_BASE.GetCon.strDatabaseType, strFrom, 
                        strTo, DXSPOTTER.Trim(), DXCALL.Trim(),
                            s_sql.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, dblFreq - dblMultiplier),
                            DXINFO, s_sql.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, dblFreq + dblMultiplier), "", "", "");


                try
                {
                    System.Data.DataTableReader ID = null;
                    ID = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, sSql, ADO_BASE.DataBaseType.spots);
                    if (ID != null)
                    {
                        if (ID.HasRows == true)
                        {
                            while (ID.Read())
                            {
                                // Only the count_date column of the first row is read.
                                intCountDate = Convert.ToInt32(ID["count_date"]);
                                break;
                            }
                        }
                        ID.Close();
                        ID = null;
                    }
                }
                catch (Exception ex)
                {
                    ERROR_THINGS er = new ERROR_THINGS();
                    er.ERR_HND("DXC_PROCESS.DX_SPOT_DUPE_CHECKER_RAW(" + ex.ToString() + " - From SQL: " + sSql + ")");
                    // A failed query is logged and counts as zero, so the spot is treated as new
                    // and will be inserted.
                    intCountDate = 0;
                }
              
                if (intCountDate > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                ERROR_THINGS er = new ERROR_THINGS();
                er.ERR_HND("DXC_PROCESS.DX_SPOT_DUPE_CHECKER(" + ex.ToString() + ")");
                return false;
            }
        }
        /// <summary>
        /// Builds the same dupe query as DX_SPOT_DUPE_CHECKER, with the same time window, frequency
        /// tolerance and info pattern, but fixed to template 50. It returns the SQL text without
        /// running it, or "" on error.
        /// </summary>
        public string DX_SPOT_DUPE_SQL(double dblFreq, DateTime dxdate, int intDupeMins,
                        string DXINFO, string DXCALL, string DXSPOTTER)
        {
            try
            {
                ADO_SQL_STRING s_sql = new ADO_SQL_STRING();
                string sSql = "";
                string strFrom = "";
                string strTo = "";
                if (dblFreq == 0)
                {
                    dblFreq += dblMultiplier;
                }
                strFrom = s_sql.CREATE_SQL_FRIENDLY_DATE(dxdate.AddMinutes(-intDupeMins).AddSeconds(-1), "-", " ", ":", true);
                strTo = s_sql.CREATE_SQL_FRIENDLY_DATE(dxdate.AddMinutes(intDupeMins).AddSeconds(1), "-", " ", ":", true);
                DXINFO = DX_SPOT_CHK_DUPE_SQL(DXINFO);
                sSql = s_sql.SET_SQL("50" + ADO_BASE.GetCon.strDatabaseType, strFrom, strTo, DXSPOTTER.Trim(), DXCALL.Trim(),
                        s_sql.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, dblFreq - dblMultiplier),
                        DXINFO, s_sql.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, dblFreq + dblMultiplier), "", "", "");
                return sSql;
            }
            catch (Exception ex)
            {
                ERROR_THINGS er = new ERROR_THINGS();
                er.ERR_HND("DXC_PROCESS.DX_SPOT_DUPE_SQL(" + ex.ToString() + ")");
                return "";
            }
        }
        #endregion

        #region DX_ANNOUNCE_DUPE_CHECKER
        /// <summary>
        /// Returns True If Spot Is A Dupe or false if it isnt
        /// </summary>
        public bool DX_ANNOUNCE_DUPE_CHECKER(DateTime dxdate, int intDupeMins, string DXINFO)
        {
            // Counts stored announcements with template 49 within intDupeMins either side of
            // dxdate, plus one second at each end, matching a pattern built from the announcement
            // text. A count above zero means dupe, and any query failure counts as not a dupe.
            try
            {
                ADO_SQL_STRING s_sql = new ADO_SQL_STRING();
                STRING_THINGS stri = new STRING_THINGS();
                string sSql = "";
                string strFrom = "";
                string strTo = "";
                int intCountDate = 0;
                strFrom = s_sql.CREATE_SQL_FRIENDLY_DATE(dxdate.AddMinutes(-intDupeMins).AddSeconds(-1), "-", " ", ":", true);
                strTo = s_sql.CREATE_SQL_FRIENDLY_DATE(dxdate.AddMinutes(intDupeMins).AddSeconds(1), "-", " ", ":", true);
                DXINFO = stri.REPLACE_QUOTES(stri.REMOVE_CARRIAGE_RETURN(DXINFO) + "  ", "_").Replace("’", "'").Replace("'", "%").Replace(" ", "%");
                sSql = s_sql.SET_SQL("49" + ADO_BASE.GetCon.strDatabaseType, strFrom, strTo, DXINFO.Trim().PadRight(45).Trim().Replace("_", "%").ToUpper().Replace("TO ALL DE", "ALL DE"), "", "", "", "", "", "", "");
                try
                {
                    System.Data.DataTableReader ID = null;
                    ID = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, sSql, ADO_BASE.DataBaseType.spots);
                    // The first column of the first row holds the count. A null reader throws
                    // inside the inner try and leaves the count at 0.
                    if (ID.HasRows == true && ID.Read())
                    {
                        intCountDate = Convert.ToInt32(ID[0]);
                    }
                    ID.Close();
                    ID = null;
                }
                catch
                {
                }
              
                if (intCountDate > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                ERROR_THINGS er = new ERROR_THINGS();
                er.ERR_HND("DXC_PROCESS.DX_ANNOUNCE_DUPE_CHECKER(" + ex.ToString() + ")");
                return false;
            }
        }
        /// <summary>
        /// Builds the announcement duplicate query from template 51 without running it.
        /// PROCESS_ANNOUNCE_DATA appends it to its INSERT ... SELECT statement for database type
        /// "m".
        /// </summary>
        public string DX_ANNOUNCE_DUPE_SQL(DateTime dxdate, int intDupeMins, string DXINFO)
        {
            try
            {
                ADO_SQL_STRING s_sql = new ADO_SQL_STRING();
                STRING_THINGS stri = new STRING_THINGS();
                string sSql = "";
                string strFrom = "";
                string strTo = "";
                strFrom = s_sql.CREATE_SQL_FRIENDLY_DATE(dxdate.AddMinutes(-intDupeMins).AddSeconds(-1), "-", " ", ":", true);
                strTo = s_sql.CREATE_SQL_FRIENDLY_DATE(dxdate.AddMinutes(intDupeMins).AddSeconds(1), "-", " ", ":", true);
                DXINFO = stri.REPLACE_QUOTES(stri.REMOVE_CARRIAGE_RETURN(DXINFO) + "  ", "%");
                sSql = s_sql.SET_SQL("51" + ADO_BASE.GetCon.strDatabaseType, strFrom, strTo, DXINFO.Trim().PadRight(45).Trim().Replace(" ", "%").ToUpper().Replace("TO ALL DE", "ALL DE"), "", "", "", "", "", "", "");
                return sSql;
            }
            catch (Exception ex)
            {
                ERROR_THINGS er = new ERROR_THINGS();
                er.ERR_HND("DXC_PROCESS.DX_ANNOUNCE_DUPE_CHECKER(" + ex.ToString() + ")");
                return "";
            }
        }
        #endregion

        #region HORIZON_CHECK

        /// <summary>
        /// Adds a note about the suggested path's elevation to the MAIN window line.
        /// Convert.ToInt32 rounds to the nearest integer first, so -3.4 becomes -3 and gets the
        /// "chordal?" note, -8.6 becomes -9 and gets the multi/chordal note, and 0 or above gets "
        /// ".
        /// </summary>
        private string HORIZON_CHECK(double elev2)
        {
            try
            {
                if (Convert.ToInt32(elev2) < -8)
                {
                    return " (Below horizon, multi/chordal?) ";
                }
                else if (Convert.ToInt32(elev2) < -3)
                {
                    return " (Below horizon....) ";
                }
                else if (Convert.ToInt32(elev2) < 0)
                {
                    return " (Below horizon.. chordal?) ";
                }
                return " ";
            }
            catch
            {
                return " ";
            }
        }
        #endregion

        #region PROCESS_ANNOUNCE_DATA
        /// <summary>
        /// Stores and shows one announcement, talk or chat line. Line breaks are removed and quotes
        /// padded, ANN and SOLAR lines are reformatted, dupes are checked, and the text is written
        /// to the chat database or the announcement table. Solar headers are also shown in the
        /// aurora window.
        /// </summary>
        private void PROCESS_ANNOUNCE_DATA(string ann_text, DateTime ann_date, string data_type)
        {//convert the time for console

            try
            {
                ADO_SQL_STRING s_sql = new ADO_SQL_STRING();
                bool found_dupe = false;
                try
                {
                    ann_text = s_sql.PAD_QUOTES(ann_text.Replace(STRING_THINGS.GetVb_CrLf, "").Replace(STRING_THINGS.GetVb_Cr, "").Replace(STRING_THINGS.GetVb_Lf, "")).Trim();
                    CHAT_TO_DB c = new CHAT_TO_DB();
                    if (data_type == null)
                    {
                        data_type = "";
                    }

                    // Only ANN and SOLAR lines are rewritten by ANN_SORT. WX, TALK and CHAT text
                    // is stored as it arrived, after line breaks are removed and quotes padded.
                    if (data_type == "ANN" | data_type == "SOLAR")
                    {
                        ann_text = ANN_SORT(ann_text);
                    }

                    // TALK and CHAT lines are never dupe-checked. Other types are checked against
                    // IntDupeMinutes around the announcement time.
                    if (blnDupeCheck == true & (data_type != "TALK" & data_type != "CHAT"))
                    {
                        found_dupe = DX_ANNOUNCE_DUPE_CHECKER(ann_date, IntDupeMinutes, ann_text);
                    }
                    if (ADO_BASE.GetCon.boolReadWrite == true && blnDo_Db_Update == true)
                    {
                        // TALK and CHAT lines go to the chat database with "<BR>" appended, under
                        // different source labels. Other types go to the announcement table
                        // through the branches below.
                        if (data_type == "TALK")
                        {
                            c.ADD_DATA_TO_CHAT_DB(ann_text + "<BR>", "DXC_TALK");
                        }
                        else if (data_type == "CHAT")
                        {
                            c.ADD_DATA_TO_CHAT_DB(ann_text + "<BR>", "DXC_CHAT");
                        }
                        else if (blnDupeCheck == false)
                        {
                            // With dupe checking off, template 10 inserts every announcement.
                            ADO_BASE.EXECUTE_NO_RETURN_SQL(ADO_BASE.GetCon.strDatabaseType,
                                    s_sql.SET_SQL("10" + ADO_BASE.GetCon.strDatabaseType, ann_text,
                                    s_sql.CREATE_SQL_FRIENDLY_DATE(ann_date, "-", " ", ":", true), "", "", "", "", "", "", "", ""),
                                        ADO_BASE.DataBaseType.spots, false, true);
                        }
                        else if (blnDupeCheck == true && found_dupe == false)
                        {
                            // A new announcement found while dupe checking is on is inserted here.
                            // Type "m" uses an INSERT ... SELECT from a one-row derived table,
                            // followed by the DX_ANNOUNCE_DUPE_SQL text; other types use template
                            // 10.
                            string strAppendSql = null;

                            if (ADO_BASE.GetCon.strDatabaseType.ToLower() == "m")
                            {
                                strAppendSql = "INSERT INTO tblannounce (ann_text,ann_date) " + STRING_THINGS.GetVb_CrLf;
                                strAppendSql = strAppendSql + "SELECT" + STRING_THINGS.GetVb_CrLf;
                                strAppendSql = strAppendSql + "p.ann_text," + STRING_THINGS.GetVb_CrLf;
                                strAppendSql = strAppendSql + "p.ann_date" + STRING_THINGS.GetVb_CrLf;
                                strAppendSql = strAppendSql + "FROM" + STRING_THINGS.GetVb_CrLf;
                                strAppendSql = strAppendSql + "(" + STRING_THINGS.GetVb_CrLf;
                                strAppendSql = strAppendSql + "SELECT '" + s_sql.CREATE_SQL_FRIENDLY_DATE(ann_date, "-", " ", ":", true) + "' ann_date," + STRING_THINGS.GetVb_CrLf;
                                strAppendSql = strAppendSql + "'" + ann_text + "' ann_text" + STRING_THINGS.GetVb_CrLf;
                                strAppendSql = strAppendSql + ") p" + STRING_THINGS.GetVb_CrLf;
                                strAppendSql = strAppendSql + "" + DX_ANNOUNCE_DUPE_SQL(ann_date, IntDupeMinutes, ann_text);
                            }
                            else
                            {
                                strAppendSql = s_sql.SET_SQL("10" + ADO_BASE.GetCon.strDatabaseType, ann_text,
                                    s_sql.CREATE_SQL_FRIENDLY_DATE(ann_date, "-", " ", ":", true), "", "", "", "", "", "", "", "");
                            }
                            ADO_BASE.EXECUTE_NO_RETURN_SQL(ADO_BASE.GetCon.strDatabaseType, strAppendSql, ADO_BASE.DataBaseType.spots, false, true);
                        }
                    }
                }
                catch (Exception ex)
                {
                    ERROR_THINGS er = new ERROR_THINGS();
                    er.ERR_HND("PROCESS_ANNOUNCE_DATA(" + ann_text +", " + ex.ToString() + ")");
                }
                #region Update Form Window
                // Only the aurora window is fed here, and only with lines whose first six
                // characters are "WWV DE", "WCY DE" or "TO SOL". With database updates on, a dupe
                // is not shown.
                if (clsUser_WindowsData.boolAURORA == true)
                {//if established to be a dupe it will not put in the DB nor the WINDOW
                    if (blnDo_Db_Update == false | found_dupe == false)//i.e. NOT A DUPE if yes then dont add.
                    {
                        string strHdr = ann_text.Trim().ToUpper().PadRight(6).Substring(0, 6);
                        if (strHdr == "WWV DE" | strHdr == "WCY DE" | strHdr == "TO SOL")
                        {
                            //just show solar / environmental stuff
                            publish_data.Raise_FORM_DATA("-------------------------------------------------" + STRING_THINGS.GetVb_CrLf + ann_text
                                                    + " " + s_sql.CREATE_SQL_FRIENDLY_DATE(ann_date, "-", " ", ":", false), "AU", "", "", 0);
                        }
                    }
                }
                #endregion
            }
            catch
            {
            }
        }
        #endregion

        #region ANN_SORT
        /// <summary>
        /// Rewrites an announcement into "To ALL de CALL: text" or "WWV de CALL text". The sender
        /// is cut at "&lt;" and at "-". The three header patterns are tested in order; text that
        /// matches none is trimmed, null returns "", and any exception returns the text unchanged.
        /// </summary>
        private  string ANN_SORT(string ann_data)
        {

            string strOrg = ann_data;
            try
            {
                string strSplit = "";
                if (ann_data == null)
                {
                    return "";
                }
                // The first form has a "Z> :" header. For example, "To ALL de CALL-2 <1230Z> :
                // hello" becomes "To ALL de CALL: hello". If the header has no "<", the Substring
                // throws and the original text is returned.
                if (ann_data.ToUpper().IndexOf("Z> :") > -1 &
                        ann_data.ToUpper().Replace("// DE", "ALL DE").IndexOf("ALL DE ") > -1)
                {
                    string strSplit1 = "To ALL de ";
                    strSplit = ann_data.Substring(0, ann_data.ToUpper().IndexOf("Z> :"));
                    ann_data = ann_data.Replace(strSplit + "Z> :", "");
                    strSplit = strSplit.ToUpper().Replace("// DE", "ALL DE").Replace("TO ALL DE ", "").Replace("ALL DE ", "").Replace("Z> :", "").Trim();
                    strSplit = strSplit.Substring(0, strSplit.ToUpper().IndexOf("<")).Trim();
                    if (strSplit.IndexOf("-") > -1)
                    {
                        strSplit = strSplit.Substring(0, strSplit.IndexOf("-")).ToUpper().Trim();
                    }
                    return strSplit1 + strSplit + ": " + ann_data.Replace("  ", " ").Trim();
                }
                else if (ann_data.ToUpper().IndexOf(">:") > -1 & ann_data.ToUpper().IndexOf("WWV DE ") > -1)
                {
                    // The WWV form takes the sender from between "WWV DE " and "<". When the text
                    // around the "<" passes IS_NUMBER, it is put back in front of the body as a
                    // two-digit "<NN>:" tag.
                    string strSplit2 = "";
                    string strSplit1 = "WWV de ";
                    strSplit = ann_data.Substring(0, ann_data.ToUpper().IndexOf(">:"));
                    ann_data = ann_data.Replace(strSplit, "");
                    strSplit = strSplit.ToUpper().Replace("WWV DE ", "").Replace(">:", "").Trim();
                    strSplit2 = strSplit.Substring(strSplit.ToUpper().IndexOf("<") - 1, strSplit.Length - (strSplit.ToUpper().IndexOf("<") - 1)).Trim();
                    if (NUMBER_THINGS.IS_NUMBER(strSplit2) == true)
                    {
                        ann_data = " <" + ("00" + strSplit2).Substring(("00" + strSplit2).Length - 2, 2) + ">: " + ann_data.Trim();
                    }
                    strSplit = strSplit.Substring(0, strSplit.ToUpper().IndexOf("<")).Trim();
                    if (strSplit.IndexOf("-") > -1)
                    {
                        strSplit = strSplit.Substring(0, strSplit.IndexOf("-")).ToUpper().Trim();
                    }
                    return strSplit1 + strSplit + " " + ann_data.Replace("  ", " ").Trim();
                }
                else if (ann_data.ToUpper().IndexOf(":") > -1 &
                        ann_data.ToUpper().Replace("// DE", "ALL DE").IndexOf("ALL DE ") > -1)
                {
                    string strSplit1 = "To ALL de ";
                    // The plain form splits at the first colon. For example, "ALL DE CALL: hi"
                    // becomes "To ALL de CALL: hi".
                    strSplit = ann_data.Substring(0, ann_data.ToUpper().IndexOf(":") + 1);
                    ann_data = ann_data.Replace(strSplit, "");
                    strSplit = strSplit.ToUpper().Replace("// DE", "ALL DE").Replace("TO ALL DE ", "").Replace("ALL DE ", "").Replace(":", "").Trim();
                    if (strSplit.IndexOf("-") > -1)
                    {
                        strSplit = strSplit.Substring(0, strSplit.IndexOf("-")).ToUpper().Trim();
                    }
                    return strSplit1 + strSplit + ": " + ann_data.Replace("  ", " ").Trim();
                }
                // A single Replace pass only halves runs of blanks. For example, four blanks
                // become two, not one.
                return  ann_data.Trim().Replace("  ", " ").Trim();
            }
            catch (Exception ex)
            {
                ERROR_THINGS er = new ERROR_THINGS();
                er.ERR_HND("ANN_SORT(" + ex.ToString() + ")");
                return strOrg;
            }
        }
        #endregion

        #region POPULATE_MAP_WINDOWS()
        /// <summary>
        /// Sends one spot to the shared mapping trigger. Stage 3 passes the mode with a MUF of 0,
        /// and stage 4 passes "ES" with the computed MUF.
        /// </summary>
        private void POPULATE_MAP_WINDOWS(double Spot_freq, string Spot_Mode, double Spot_MUF)//CONTROLLER
          {//ROUTING ALGORYTHM FOR POPULTAING MAPPING COORDS AND DIFFERENT OBJECTS FOR DIFFERENT TYPES OF INFORMATION
            try
            {

                SHARED_MAPPING.clsMappingData.MAP_SPOT_TRIGGER(Spot_freq,   Spot_Mode,   Spot_MUF);

            }
            catch (Exception ex)
            {
                ERROR_THINGS er = new ERROR_THINGS();
                er.ERR_HND("POPULATE_MAPPING_DB(" + ex.ToString() + ")");
            }
        }
        #endregion

        #region WINDOW VERIFIERS FOR IF MODES ARE DETECTED
        private bool WINDOW_MODE_VERIFIER(string spotmode)
        {
            try
            {
                // The mode is uppercased and trimmed, and then its propagation filter flag decides
                // whether the spot may reach a filtered window. Modes not listed here, and any
                // exception, return true so the spot is shown.
                spotmode = spotmode.ToUpper().Trim();
                if (spotmode == "AU")
                {
                    return clsDXC_PROP_FILTERS.AU;//aurora
                }
                else if (spotmode == "BS")
                {
                    return clsDXC_PROP_FILTERS.BS;//backscatter
                }
                else if (spotmode == "DIGI")
                {
                    return clsDXC_PROP_FILTERS.DIGI;//digipeater
                }
                else if (spotmode == "EME")
                {
                    return clsDXC_PROP_FILTERS.EME;//moonbounce
                }
                else if (spotmode == "ES")
                {
                    return clsDXC_PROP_FILTERS.ES;//sporadic-e
                }
                else if (spotmode == "F2")
                {
                    return clsDXC_PROP_FILTERS.F2;//sky wave direct
                }
                else if (spotmode == "FAI")
                {
                    return clsDXC_PROP_FILTERS.FAI;//meteor trail between two points
                }
                else if (spotmode == "IONO")
                {
                    return clsDXC_PROP_FILTERS.IONO;//unspecified ionospheric coupling
                }
                else if (spotmode == "MS")
                {
                    return clsDXC_PROP_FILTERS.MS;//meteor scatter/echo
                }
                else if (spotmode == "RAIN")
                {
                    return clsDXC_PROP_FILTERS.RAIN;//rain
                }
                else if (spotmode == "SAT")
                {
                    return clsDXC_PROP_FILTERS.SAT;//via satellite
                }
                else if (spotmode == "TEP")
                {
                    return clsDXC_PROP_FILTERS.TEP;//transequatorial
                }
                else if (spotmode == "TROPO")
                {
                    return clsDXC_PROP_FILTERS.TROPO;//unspecified tropospheric coupling
                }
                else if (spotmode == "UNKNOWN")
                {
                    return clsDXC_PROP_FILTERS.UNKNOWN;//unknown
                }
                return true;//if null do it anyway.
            }
            catch
            {
                return true;
            }
        }
        #endregion

        #region WSJT TRAP
        /// <summary>
        /// Returns false when the spot's frequency falls in one of three segments and the matching
        /// filter option is off: 144.34–144.4, 144.1–144.15 or 50.22–50.3, ends included. For
        /// example, 144.36 with chkFilter2mFSK off returns false. Every other frequency, and any
        /// exception, returns true.
        /// </summary>
        public bool WSJT_TRAP(string rawdata)
        {
            try
            {
                double fr = 0;
                SPOT_ELEMENT_LOOKUPS spel = new SPOT_ELEMENT_LOOKUPS();
                fr = spel.GET_FREQ_FROM_SPOT(rawdata);
                if (fr >= 144.34 & fr <= 144.4)
                {//2m FSK
                    if (clsDXC_PROP_FILTERS.chkFilter2mFSK == false)
                    {
                        return false;
                    }
                }
                else if (fr >= 144.1 & fr <= 144.15)
                {//2m JT65
                    if (clsDXC_PROP_FILTERS.chkFilter2mJT65 == false)
                    {
                        return false;
                    }
                }
                else if (fr >= 50.22 & fr <= 50.3)
                {//6m SSB/USB mode for WSJT-X meteor scatter
                    if (clsDXC_PROP_FILTERS.chkFilter6mWSJT == false)
                    {
                        return false;
                    }
                }
                return true;
            }
            catch
            {
                return true;
            }
        }
        #endregion
    }
}
#endregion
