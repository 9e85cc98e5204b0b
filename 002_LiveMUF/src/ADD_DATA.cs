/*
 * Builds SQL text and writes it to the logger database: QSO rows in tbl_logbook, DX callsign rows,
 * IOTA and DXCC reference rows, WAB values, contests, equipment, home-station records, award names
 * and QSL data. Several public entry points first store their inputs in instance fields and then
 * start a background thread, and the thread method reads those same fields, so the fields must be
 * set before Start. SAVE_DATA leads into KICK_OFF. KICK_OFF normalises the award pairs, adds the
 * county, creates or refreshes the DX callsign row and fills the distance, then hands off to
 * CREATE_QSO or UPDATE_QSO. The long-running refreshes end by raising a publish_data event that
 * carries a status string and the stored LoggerPointer. Each method catches its own exceptions and
 * reports them through ERR_HND or ERR_HND_MSG, and every bool-returning method returns false when
 * it catches one.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Live_MUF
{
    /// <summary>
    /// HIS CLASS IS INVOKED WHEN WE NEED TO CREATE OR UPDATE INFO INTO THE SQL DATABASE
    /// </summary>
    public class ADD_DATA
    {
        /// <summary>
        /// Thread references for the background jobs. SAVE_DATA uses thrLooper, UPDATE_QSL uses
        /// thrQSL and UPDATE_WAB_ALL uses thrGeneral. Both UPDATE_IOTA(nint) and UPDATE_DXCC store
        /// their thread in thrDXCC. Each start overwrites the stored reference, and nothing here
        /// joins or checks these threads afterwards.
        /// </summary>
        private Thread thrLooper;
        private Thread thrQSL;
        private Thread thrDXCC;
        private Thread thrGeneral;
        /// <summary>
        /// Shared SQL-text helper, used for quote padding (PAD_QUOTES), database-specific date and
        /// number formatting, and the numbered query templates reached through SET_SQL.
        /// </summary>
        private ADO_SQL_STRING clsADO_SQL_STRING = new ADO_SQL_STRING();
        private ERROR_THINGS clsERR = new ERROR_THINGS();
        /// <summary>
        /// Window or receiver handle passed to every publish_data event. Each entry point assigns
        /// it before its work runs. The QSO save path and DELETE_QSO raise Raise_LOGGER_NEW_QSO
        /// only when it is not IntPtr.Zero. The IOTA, DXCC, WAB and QSL refreshes raise their
        /// events whatever its value.
        /// </summary>
        private nint LoggerPointer = IntPtr.Zero;
        /// <summary>
        /// QSO record being saved. SAVE_DATA stores it here. KICK_OFF then changes it in place,
        /// normalising the award fields and setting callsign_id and qrb, before it passes the
        /// record to CREATE_QSO or UPDATE_QSO.
        /// </summary>
        private cls_mirenex.log_settings clsQsoinfo;

        /// <summary>
        /// tbl_logbook row to edit, set by SAVE_DATA. KICK_OFF updates that row when the value is
        /// above zero, and inserts a new row when it is zero or negative.
        /// </summary>
        private int ADD_DATA_qso_edit_id;
        /// <summary>
        /// Set from SAVE_DATA's blninput_wait. CREATE_QSO and UPDATE_QSO use it to pick
        /// EXECUTE_NO_RETURN_SQL_NO_THREAD when it is true and EXECUTE_NO_RETURN_SQL when it is
        /// false.
        /// </summary>
        private bool input_wait = true;
        /// <summary>
        /// QSL option flags stored by UPDATE_QSL before its thread starts. THREAD_UPDATE_QSL reads
        /// them to decide which numbered QSL queries to run.
        /// </summary>
        private cls_mirenex.log_settings clsQslSettings;
        /// <summary>
        /// Lookup helper used for callsign ids, IOTA names, QRB from the home locator, and the text
        /// shown before a QSO is deleted.
        /// </summary>
        private cls_LogLookups clsLogLookups = new cls_LogLookups();
        /// <summary>
        /// Calculation helper used to turn a locator into latitude and longitude, to convert those
        /// to an NGR string, and to check locator syntax before it is stored.
        /// </summary>
        private clsLiveMufCalcs clsMUF_CALCS = new clsLiveMufCalcs();

        /// <summary>
        /// Inserts a tbl_dxcallsign row built from the QSO. Address, email, phone and equip are
        /// empty, and no_qsl and old_record are 0. It returns true once the insert call completes,
        /// and KICK_OFF uses that result to decide whether to look up the new row's callsign_id
        /// again.
        /// </summary>
        private bool CREATE_NEW_DX_CALL(cls_mirenex.log_settings qsoinfo)
        {
            try
            {
                // A state_id of 0 is stored as 1. UPDATE_DXCALL writes state_id only when it is
                // above 1, so a 1 acts as the "not set" value that a later update can replace.
                if (qsoinfo.state_id == 0)
                    qsoinfo.state_id = 1;
                string strsql = "";
                strsql = strsql + "INSERT INTO tbl_dxcallsign ( callsign, loc,opname, address, email,manager,phone, iota_id, county_id, state_id, wab, equip, no_qsl,old_record, record_date) ";
                // Every text value passes through PAD_QUOTES so that embedded single quotes do not
                // end the SQL literal. record_date is the current UTC time, formatted for the
                // active database type.
                strsql = strsql + "values ('" + clsADO_SQL_STRING.PAD_QUOTES(qsoinfo.callsign) + "', '" + clsADO_SQL_STRING.PAD_QUOTES(qsoinfo.locator) + "', '" + clsADO_SQL_STRING.PAD_QUOTES(qsoinfo.op_name) + "', '', '', '" + clsADO_SQL_STRING.PAD_QUOTES(qsoinfo.dxManager) + "', ";
                strsql = strsql + " '', '" + clsADO_SQL_STRING.PAD_QUOTES(qsoinfo.iota_id) + "', '" + clsADO_SQL_STRING.PAD_QUOTES(qsoinfo.county_id) + "', " + qsoinfo.state_id + ", '" + clsADO_SQL_STRING.PAD_QUOTES(qsoinfo.wab) + "', '', 0, 0, " +
                         clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE_ENCAPS(DateTime.UtcNow, ADO_BASE.GetCon.strDatabaseType, "-", " ", ":") + ");";
                // Runs synchronously, so the row exists by the time KICK_OFF calls LOOKUP_CALL_ID
                // again. The executor's return value is not checked, so true here only means no
                // exception was thrown.
                ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, strsql, ADO_BASE.DataBaseType.logger, false);
                return true;
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("LAD.CREATE_NEW_DX_CALL(" + ex + ")");
                return false;
            }
        }

        /// <summary>
        /// Refreshes an existing tbl_dxcallsign row with only those QSO fields that hold a value,
        /// so data already stored is not blanked by an empty field in a later QSO.
        /// </summary>
        private void UPDATE_DXCALL(cls_mirenex.log_settings qsoinfo)
        {
            try
            {
                string strsql = null;
                string strsql_append = "";

                // Each optional fragment ends with a comma, and record_date is always appended
                // last, so the SET list stays valid whatever is included. For example, an empty
                // op_name and a wab of "AB12" give "SET  wab='AB12',record_date=...".
                if ((qsoinfo.op_name.Trim().Length > 0))
                    strsql_append = strsql_append + " opname='" + clsADO_SQL_STRING.PAD_QUOTES(qsoinfo.op_name) + "',";
                // A field counts as filled only after removing "NONE" and trimming. The manager
                // must then be longer than 2 characters and iota_id longer than 3. A county counts
                // if any character is left, and state_id must be above 1, which skips the 0 or 1
                // default.
                if ((qsoinfo.dxManager.Replace("NONE", "").Trim().Length > 2))
                    strsql_append = strsql_append + " manager='" + clsADO_SQL_STRING.PAD_QUOTES(qsoinfo.dxManager) + "',";
                if ((qsoinfo.iota_id.Replace("NONE", "").Trim().Length > 3))
                    strsql_append = strsql_append + " iota_id='" + clsADO_SQL_STRING.PAD_QUOTES(qsoinfo.iota_id) + "',";
                if ((qsoinfo.county_id.Replace("NONE", "").Trim().Length > 0))
                    strsql_append = strsql_append + " county_id='" + clsADO_SQL_STRING.PAD_QUOTES(qsoinfo.county_id) + "',";
                if ((qsoinfo.state_id > 1))
                    strsql_append = strsql_append + " state_id=" + qsoinfo.state_id + ",";
                if ((qsoinfo.wab.Trim().Length > 0))
                    strsql_append = strsql_append + " wab='" + clsADO_SQL_STRING.PAD_QUOTES(qsoinfo.wab) + "',";

                // The row is matched on the callsign and loc pair. This is the same pair KICK_OFF
                // passes to LOOKUP_CALL_ID to decide that this row exists.
                strsql = "update tbl_dxcallsign SET " + strsql_append + "record_date=" + clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE_ENCAPS(DateTime.UtcNow, ADO_BASE.GetCon.strDatabaseType,
                    "-", " ", ":") + " where callsign='" + clsADO_SQL_STRING.PAD_QUOTES(qsoinfo.callsign) + "' and loc='" + clsADO_SQL_STRING.PAD_QUOTES(qsoinfo.locator) + "';";

                // Unlike the insert in CREATE_NEW_DX_CALL, this update goes through
                // EXECUTE_NO_RETURN_SQL rather than the NO_THREAD variant.
                ADO_BASE.EXECUTE_NO_RETURN_SQL(ADO_BASE.GetCon.strDatabaseType, strsql, ADO_BASE.DataBaseType.logger, false, true);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("LAD.UPDATE_DXCALL(" + ex + ")");
            }
        }

        /// <summary>
        /// Stores the event handle and runs UPDATE_IOTA_THREAD on a background thread at normal
        /// priority. The method returns straight away, and the result arrives later through
        /// Raise_LOGGER_IOTA_UPDATE.
        /// </summary>
        public void UPDATE_IOTA(nint Logger_Pointer)
        {
            try
            {
                LoggerPointer = Logger_Pointer;
                thrDXCC = new Thread(UPDATE_IOTA_THREAD);
                thrDXCC.IsBackground = true;
                thrDXCC.Priority = ThreadPriority.Normal;
                thrDXCC.Start();
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("LAD.UPDATE_IOTA(" + ex + ")");
            }
        }

        /// <summary>
        /// Rebuilds tbl_iota from a pipe-separated text file, one island per line. Each line
        /// becomes a delete followed by an insert, so running it again replaces rows rather than
        /// duplicating them.
        /// </summary>
        private void UPDATE_IOTA_THREAD()
        {
            try
            {
                {
                    string strsql = null;
                    FILE_THINGS filethings = new FILE_THINGS();
                    string[] arrline = null;
                    string[] arr = null;
                    // A local iota_ME.dat in the mapping folder is used when it exists. Otherwise
                    // the web update is run first and iota.dat is read. Lines are split on LF
                    // only, so each field has any CR removed separately below.
                    if(File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseMufPathMapping + "iota_ME.dat"))
                        arrline = filethings.READ_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathMapping + "iota_ME.dat").Split(System.Convert.ToChar(STRING_THINGS.GetVb_Lf));
                    else
                    {
                        WebUpdates clsWeb = new WebUpdates();
                        string strWebStatus = clsWeb.UPDATE_IOTA_FILE_FROM_WEB() + STRING_THINGS.GetVb_CrLf;
                        // The web result counts as failed if it contains "Error" anywhere. The
                        // thread then logs it, raises "Errors..." and returns before any row is
                        // changed.
                        if (strWebStatus.IndexOf("Error") > -1)
                        {
                            clsERR.ERR_HND("LAD.UPDATE_IOTA_THREAD(Error, cannot update IOTA File from web: " + strWebStatus + ")");
                            publish_data.Raise_LOGGER_IOTA_UPDATE("Errors...", LoggerPointer);
                            return;
                        }
                        else
                            arrline = filethings.READ_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathMapping + "iota.dat").Split(
                                System.Convert.ToChar(STRING_THINGS.GetVb_Lf));
                    }

                    int i = 0;

                    ArrayList arrSQLlines = new ArrayList();
                    StringBuilder sbsql = new StringBuilder();

                    StringBuilder sbsql_inner = new StringBuilder();

                    // Only lines with a pipe after the first character are used; blank lines and
                    // lines starting with a pipe are skipped. Fields are used in this order: 0 is
                    // iota_id, 1 is the name, 2 is the dxcc_id list and 3 is only_dxcc, which is
                    // inserted unquoted as a number. A line with fewer than four fields throws,
                    // and the outer catch then ends the whole update.
                    for (i = 0; i <= arrline.GetUpperBound(0); i++)
                    {
                        if (arrline[i].IndexOf("|") > 0)
                        {
                            arr = arrline[i].Split(System.Convert.ToChar("|"));

                            sbsql = new StringBuilder();
                            sbsql_inner = new StringBuilder();
                            // The iota_id goes into the delete and the insert trimmed and without
                            // quote padding. The name in field 1 is the only value passed through
                            // PAD_QUOTES.
                            sbsql.AppendLine("Delete from tbl_iota where iota_id = ('" + arr[0].Replace(STRING_THINGS.GetVb_Cr, "").Trim() + "')");
                            sbsql_inner.AppendLine("INSERT INTO tbl_iota ");
                            sbsql_inner.AppendLine("(iota_id, iota_name, dxcc_id, only_dxcc) ");
                            sbsql_inner.AppendLine("VALUES ");
                            strsql = clsADO_SQL_STRING.PAD_QUOTES(arr[1]).Replace(STRING_THINGS.GetVb_Cr, "").Trim();
                            sbsql_inner.AppendLine(" ('" + arr[0].Replace(STRING_THINGS.GetVb_Cr, "").Trim() + "', '" + strsql + "', '" + arr[2].Replace(STRING_THINGS.GetVb_Cr, "").Trim() + "' , " +
                                                   arr[3].Replace(STRING_THINGS.GetVb_Cr, "").Trim() + ");");
                            // Statement pairs are collected for the whole file before anything
                            // runs. A malformed line therefore aborts during parsing, before any
                            // row has been deleted.
                            arrSQLlines.Add(new[] {sbsql.ToString(), sbsql_inner.ToString()});
                        }
                    }

                    // sbsql holds the delete built for the last matching line. It stays empty when
                    // no line matched, and then no SQL is executed at all.
                    if (sbsql.ToString().Length > 5)
                    {
                        string[] arrsql = null;
                        for (i = 0; i <= arrSQLlines.Count - 1; i++)
                        {
                            arrsql = (string[]) arrSQLlines[i];
                            // Within each pair the delete runs before the insert, so the new row
                            // does not sit beside the old one. There is a 3 ms pause between
                            // pairs.
                            ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, arrsql[0], ADO_BASE.DataBaseType.logger, false);
                            ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, arrsql[1], ADO_BASE.DataBaseType.logger, false);
                            Thread.Sleep(3);
                        }
                    }

                    // The same "Update from Web" text is raised whether the lines came from
                    // iota_ME.dat or from the downloaded file.
                    publish_data.Raise_LOGGER_IOTA_UPDATE("Update from Web", LoggerPointer);
                }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("LAD.UPDATE_IOTA_THREAD(" + ex + ")");
                publish_data.Raise_LOGGER_IOTA_UPDATE("Errors...", LoggerPointer);
            }
        }

        /// <summary>
        /// Stores the event handle and recomputes WAB values for logbook rows on a background
        /// thread at normal priority. It returns at once, and the count is reported later through
        /// Raise_LOGGER_QRB_UPDATE.
        /// </summary>
        public void UPDATE_WAB_ALL(nint Logger_Pointer)
        {
            try
            {
                LoggerPointer = Logger_Pointer;
                thrGeneral = new Thread(UPDATE_WAB_ALL_THREAD);
                thrGeneral.IsBackground = true;
                thrGeneral.Priority = ThreadPriority.Normal;
                thrGeneral.Start();
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("LAD.UPDATE_WAB_ALL(" + ex + ")");
            }
        }

        private void UPDATE_WAB_ALL_THREAD()
        {
            try
            {
                DataTableReader clsDataRead = null;
                string strsql = "";
                string wab = "";
                int wablen = 0;
                bool blnEI = false;
                int wab_done = 0;
                // Query template 1103 for the current database type supplies the rows. The loop
                // reads the columns dxcc_ref, locator, loc, qso_id and callsign from them.
                strsql = clsADO_SQL_STRING.SET_SQL("1103" + ADO_BASE.GetCon.strDatabaseType, "", "", "", "", "", "", "", "", "", "");

                clsDataRead = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, strsql, ADO_BASE.DataBaseType.logger);
                if (clsDataRead.HasRows)
                {
                    while (clsDataRead.Read())
                    {
                        try
                        {
                            // A dxcc_ref of "EI" selects the other grid in LATLON_TO_NGR and a
                            // three-character WAB below. Any other value gives four characters.
                            if (clsDataRead["dxcc_ref"].ToString() == "EI")
                            {
                                blnEI = true;
                            }
                            else
                            {
                                blnEI = false;
                            }

                            // The locator is turned into latitude and longitude, then into an NGR
                            // string. An empty result leaves the row unchanged.
                            wab = clsMUF_CALCS.LATLON_TO_NGR(clsMUF_CALCS.CALCULATE_LATITUDE(clsDataRead["locator"].ToString()),
                                clsMUF_CALCS.CALCULATE_LONGITUDE(clsDataRead["locator"].ToString()), blnEI).Trim();



                            if (wab.Length > 0)
                            {
                                // Worked trace for a result such as "SU 12345 67890" (not EI):
                                // characters 0–1 give "SU", character 3 gives "1", and the
                                // character after the last space gives "6", so the WAB is "SU16"
                                // with length 4. For a result such as "O 12345 67890" (EI), the
                                // pieces "O", "1" and "6" give "O16". A result too short for these
                                // Substring calls throws, and the inner catch handles it.
                                if (blnEI)
                                {
                                    wablen = 3;
                                    wab = wab.Substring(0, 1) + wab.Substring(2, 1) + wab.Substring(wab.LastIndexOf(" ") + 1, 1);
                                }
                                else
                                {
                                    wablen = 4;
                                    wab = wab.Substring(0, 2) + wab.Substring(3, 1) + wab.Substring(wab.LastIndexOf(" ") + 1, 1);
                                }

                                // The single & evaluates both tests. The callsign row is also
                                // updated only when the row has a loc and the WAB has the expected
                                // length. Otherwise only the logbook row is updated, even when the
                                // length check failed.
                                if ((clsDataRead["loc"].ToString().Length > 0 &
                                     (wab.Length == wablen)))
                                {
                                    // The WAB goes in unpadded and qso_id is inserted as raw
                                    // column text. The callsign update matches on the callsign and
                                    // loc pair, like UPDATE_DXCALL.
                                    strsql = "update tbl_logbook set wab='" + wab + "' where qso_id=" + clsDataRead["qso_id"] +
                                             ";";
                                    ADO_BASE.EXECUTE_NO_RETURN_SQL(ADO_BASE.GetCon.strDatabaseType, strsql, ADO_BASE.DataBaseType.logger, false
                                        , true);
                                    strsql = "update tbl_dxcallsign set wab='" + clsADO_SQL_STRING.PAD_QUOTES(wab) + "' where callsign='" + clsADO_SQL_STRING.PAD_QUOTES(clsDataRead["callsign"].ToString()) +
                                             "' and loc='" + clsADO_SQL_STRING.PAD_QUOTES(clsDataRead["loc"].ToString()) + "';";
                                    ADO_BASE.EXECUTE_NO_RETURN_SQL(ADO_BASE.GetCon.strDatabaseType, strsql, ADO_BASE.DataBaseType.logger, false
                                        , true);
                                    // wab_done counts logbook rows written, in both branches, and
                                    // it becomes the number in the closing status text.
                                    wab_done++;
                                }
                                else
                                {
                                    strsql = "update tbl_logbook set wab='" + wab + "' where qso_id=" + clsDataRead["qso_id"] +
                                             ";";
                                    ADO_BASE.EXECUTE_NO_RETURN_SQL(ADO_BASE.GetCon.strDatabaseType, strsql, ADO_BASE.DataBaseType.logger, false
                                        , true);
                                    wab_done++;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure on one row is logged and the loop moves on to the next
                            // row, so one bad locator does not stop the batch.
                            clsERR.ERR_HND("LAD.UPDATE_WAB_ALL_THREAD-set wab(" + ex + ")");
                        }
                    }
                }

                // The reader is closed even when it had no rows. The event then reports a count
                // such as "0 WAB's updated".
                clsDataRead.Close();
                clsDataRead = null;

                publish_data.Raise_LOGGER_QRB_UPDATE(wab_done + " WAB's updated", LoggerPointer);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("LAD.UPDATE_WAB_ALL_THREAD(" + ex + ")");
            }
        }


        /// <summary>
        /// Stores the event handle and runs UPDATE_DXCC_THREAD in the background, using the thrDXCC
        /// slot that UPDATE_IOTA(nint) also uses.
        /// </summary>
        public void UPDATE_DXCC(nint Logger_Pointer)
        {
            try
            {
                LoggerPointer = Logger_Pointer;
                thrDXCC = new Thread(UPDATE_DXCC_THREAD);
                thrDXCC.IsBackground = true;
                thrDXCC.Priority = ThreadPriority.Normal;
                thrDXCC.Start();
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("LAD.UPDATE_DXCC(" + ex + ")");
            }
        }

        /// <summary>
        /// Tries to refresh the DXCC file from the web, then updates or inserts one tbl_dxcc row
        /// for each entry of SHARED_MAPPING.clsMappingData.arrPrefixes.
        /// </summary>
        private void UPDATE_DXCC_THREAD()
        {
            try
            {
                {
                    //WE UPDATE THE FILE
                    WebUpdates clsWeb = new WebUpdates();
                    string strWebStatus = clsWeb.UPDATE_DXCC_FILE_FROM_WEB() + STRING_THINGS.GetVb_CrLf;

                    // If the web refresh reports an error, the thread logs it and raises
                    // "Errors...", but it does not return. It goes on with the prefix table
                    // already in memory and, if nothing later throws, finishes with "Update from
                    // Web".
                    if (strWebStatus.IndexOf("Error") > -1)
                    {
                        clsERR.ERR_HND("LAD.UPDATE_DXCC_THREAD(Error, cannot update DXCC File from web: " + strWebStatus + ")");
                        publish_data.Raise_LOGGER_DXCC_UPDATE("Errors...", LoggerPointer);
                    }

                    DataTableReader clsDataRead = null;
                    int insert_Rows = 0;
                    // Columns of the prefix table as this loop uses them: 0 dxcc_ref, 1 latitude,
                    // 2 longitude, 3 name, 4 prefix_lookup, 5 itu, 6 cq, 7 continent, 10 region,
                    // 11 tz, 12 alternate_ref, 13 dxcc_number, 14 is_primary and 15 deleted.
                    string[,] arr = SHARED_MAPPING.clsMappingData.arrPrefixes;
                    int i = 0;
                    string strsql = "";

                    // Sets alternate_ref to the same literal on the row whose dxcc_ref already
                    // holds it. This runs before the loop, which matches rows on the dxcc_ref and
                    // alternate_ref pair.
                    strsql = "Update tbl_dxcc SET alternate_ref='VS9SVS9S' WHERE dxcc_ref='VS9SVS9S' and alternate_ref<>'VS9SVS9S' ;";
                    ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, strsql, ADO_BASE.DataBaseType.logger, true);

                    for (i = 0; i <= arr.GetUpperBound(0); i++)
                    {
                        insert_Rows = 0;
                        strsql = "";
                        // Query 1068 counts the tbl_dxcc rows for this dxcc_ref and alternate_ref
                        // pair. A positive count_dxcc leads to an update, and zero leads to the
                        // insert path.
                        clsDataRead = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, 1068, ADO_BASE.DataBaseType.logger, arr[i, 0],
                            arr[i, 12]);

                        if (clsDataRead.HasRows && clsDataRead.Read())
                        {
                            insert_Rows = System.Convert.ToInt32(clsDataRead["count_dxcc"]);
                        }
                        clsDataRead.Close();
                        if (insert_Rows > 0)
                        {
                            strsql = "Update tbl_dxcc ";
                            // is_primary text is lower-cased and mapped, so "True" becomes -1 and
                            // "False" becomes 0. Latitude and longitude are scaled by .001, so a
                            // value of 51500 becomes 51.5. DBL_FIX formats both for the database.
                            // Commas are removed from region after quote padding.
                            strsql = strsql + "Set itu=" + arr[i, 5] + ",dxcc_number=" + System.Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(arr[i, 13])) + ",region='" +
                                     clsADO_SQL_STRING.PAD_QUOTES(arr[i, 10]).Replace(",", "") + "', cq=" + arr[i, 6] + ", continent='" + arr[i, 7] +
                                     "', tz='" + arr[i, 11] + "', is_primary=" + arr[i, 14].ToLower().Replace("true", "-1").Replace("false", "0") + ", lat=" +
                                     clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, NUMBER_THINGS.STR_TO_NUM(arr[i, 1]) * .001) + ", lon=" +
                                     clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, NUMBER_THINGS.STR_TO_NUM(arr[i, 2]) * .001) + ", prefix_lookup='" +
                                     arr[i, 4] + "', deleted='" + arr[i, 15] + "' ";
                            strsql = strsql + "WHERE dxcc_ref='" + arr[i, 0] + "' AND alternate_ref='" + arr[i, 12] + "';";
                        }
                        else
                        {
                            // Query 1069 gives the id to use for the new row, read from
                            // new_dxcc_id. If there are no rows, insert_Rows stays 0.
                            clsDataRead = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, 1069, ADO_BASE.DataBaseType.logger);
                            insert_Rows = 0;
                            if (clsDataRead.HasRows && clsDataRead.Read())
                            {
                                insert_Rows = System.Convert.ToInt32(clsDataRead["new_dxcc_id"]);
                            }
                            clsDataRead.Close();
                            // An insert is built only when the id is above 1. An id of 0 or 1
                            // leaves strsql empty, and this prefix is then skipped.
                            if (insert_Rows > 1)
                            {
                                string tmp_start_date = "1900-01-01 00:00:00";
                                string tmp_end_date = "2500-01-01 00:00:00";
                                // A deleted flag of "Y" sets the finish date equal to the start
                                // constant, so the row's date range is empty. Other rows keep the
                                // far-future end constant.
                                if (arr[i, 15] == "Y")
                                    tmp_end_date = tmp_start_date;
                                strsql = "INSERT INTO tbl_dxcc ";
                                strsql = strsql + "(dxcc_id, dxcc_ref, dxcc_name, itu, cq, continent, region, tz, is_primary, alternate_ref, date_start, date_finish, dxcc_number, lat, lon, prefix_lookup, deleted) ";
                                strsql = strsql + "VALUES ";
                                // Column order here must match the list above: the id, the
                                // reference, the name without commas, itu and cq as integers, and
                                // so on, ending with prefix_lookup and deleted.
                                strsql = strsql + " ('" + insert_Rows + "', '" + arr[i, 0] + "', '" + clsADO_SQL_STRING.PAD_QUOTES(arr[i, 3]).Replace(",", "") + "' , " + System.Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(arr[i, 5])) + ", " + System.Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(arr[i, 6])) + ", '" + arr[i, 7] + "', '" + clsADO_SQL_STRING.PAD_QUOTES(arr[i, 10]).Replace(",", "") + "', '" + arr[i, 11] + "', " + arr[i, 14].ToLower().Replace("true", "-1").Replace("false", "0") + ", '" + arr[i, 12] + "', " + clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE_ENCAPS(Convert.ToDateTime(tmp_start_date), ADO_BASE.GetCon.strDatabaseType, "-", " ", ":") + ", " + clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE_ENCAPS(Convert.ToDateTime(tmp_end_date), ADO_BASE.GetCon.strDatabaseType, "-", " ", ":") + ", " + System.Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(arr[i, 13])) + ", " + clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, NUMBER_THINGS.STR_TO_NUM(arr[i, 1]) * .001) + ", " + clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, NUMBER_THINGS.STR_TO_NUM(arr[i, 2]) * .001) + ", '" + arr[i, 4] + "', '" + arr[i, 15] + "')";
                            }
                        }
                        // strsql is empty when the insert path found no usable id. Executing only
                        // non-empty text avoids sending a blank statement.
                        if (strsql.Length > 0)
                            ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, strsql, ADO_BASE.DataBaseType.logger, true);
                        clsDataRead = null;
                    }
                    publish_data.Raise_LOGGER_DXCC_UPDATE("Update from Web", LoggerPointer);
                }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("LAD.UPDATE_DXCC_THREAD(" + ex + ")");
                publish_data.Raise_LOGGER_DXCC_UPDATE("Errors...", LoggerPointer);
            }
        }

        /// <summary>
        /// Rewrites every column of the tbl_contest row given by contest_id. It returns true once
        /// the call completes, without checking the executor's result.
        /// </summary>
        public bool UPDATE_CONTEST(int contest_id, DateTime start_date, DateTime end_date, string contest_name, double freq, string mode_id, int pKM,
            int dxcc_mult, int text_mult, int loc_mult, int has_serial, string remarks, int cq, int itu, int use_loc)
        {
            try
            {
                StringBuilder sbSql = new StringBuilder();
                sbSql.AppendLine("update tbl_contest SET ");
                // Dates use the same database-specific formatting as the inserts. Text fields go
                // through PAD_QUOTES, and freq goes through DBL_FIX so its decimal form suits the
                // database.
                sbSql.AppendLine("start_date=" + clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE_ENCAPS(start_date, ADO_BASE.GetCon.strDatabaseType, "-", " ", ":") +
                                 ", end_date=" + clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE_ENCAPS(end_date, ADO_BASE.GetCon.strDatabaseType, "-", " ", ":") + ", ");
                sbSql.AppendLine("contest_name='" + clsADO_SQL_STRING.PAD_QUOTES(contest_name) + "', freq=" + clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, freq) + ", ");
                sbSql.AppendLine("mode_id='" + clsADO_SQL_STRING.PAD_QUOTES(mode_id) + "', pKM=" + pKM + ", ");
                sbSql.AppendLine("dxcc_mult=" + dxcc_mult + ", text_mult=" + text_mult + ", loc_mult=" + loc_mult + ", ");
                sbSql.AppendLine("has_serial=" + has_serial + ", remarks='" + clsADO_SQL_STRING.PAD_QUOTES(remarks) + "', ");
                sbSql.AppendLine("cq=" + cq + ", itu=" + itu + ",use_loc=" + use_loc + " ");
                sbSql.AppendLine("where contest_id=" + contest_id + ";");

                ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, sbSql.ToString(), ADO_BASE.DataBaseType.logger, false);
                return true;
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND_MSG("LAD.UPDATE_DXCALL(" + ex + ")", "LAD.UPDATE_CONTEST(" + ex + ")");
                return false;
            }
        }

        /// <summary>
        /// Fills query template 1086 with the award type, id, name and dxcc number, then runs it
        /// synchronously. Errors are logged and not returned.
        /// </summary>
        public void UPDATE_AWARD_NAME(string award_type, string award_id, string award_name, int dxcc_number)
        {
            try
            {
                string sbSql = "";
                sbSql = clsADO_SQL_STRING.SET_SQL("1086" + ADO_BASE.GetCon.strDatabaseType, award_type, award_id, award_name,
                    dxcc_number.ToString(), "", "", "", "", "", "");
                ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, sbSql, ADO_BASE.DataBaseType.logger, true);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND_MSG("LAD.UPDATE_AWARD_NAME(" + ex + ")", "LAD.UPDATE_AWARD_NAME(" + ex + ")");
            }
        }

        /// <summary>
        /// Replaces the tbl_qsl_extra row for one QSO. It returns a status sentence on success and
        /// "Update failed" on any exception, without logging it.
        /// </summary>
        public string UPDATE_QSL_EXTRA(int qso_id, string eqsl_qslrdate, string eqsl_qslsdate, string lotw_qslrdate, string lotw_qslsdate,
            string eqsl_qsl_rcvd, string eqsl_qsl_sent, string lotw_qsl_rcvd, string lotw_qsl_sent, string qslrdate, string qslsdate,
            string qsl_rcvd_via, string qsl_sent_via, string qsl_comments, string credit_submitted, string credit_granted)
        {
            try
            {
                // The old row is deleted before the insert, so each qso_id ends up with exactly
                // one extra row and no update path is needed.
                string strsql = "delete from tbl_qsl_extra where qso_id=" + qso_id + ";";

                ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, strsql, ADO_BASE.DataBaseType.logger, true);
                // Date strings are checked and formatted by CHECK_DATE_AND_RETURN_FRIENDLY. Status
                // and via fields keep only their first character: "Y" becomes "Y" and "" becomes
                // "" through PadRight(2). qsl_comments is cut to 140 characters and the credit
                // fields to 1000, before quote padding. A null argument throws and returns "Update
                // failed".
                strsql = "Insert into tbl_qsl_extra (qso_id,eqsl_qslrdate,eqsl_qslsdate,lotw_qslrdate,lotw_qslsdate,eqsl_qsl_rcvd,eqsl_qsl_sent,lotw_qsl_rcvd ,lotw_qsl_sent,qslrdate,qslsdate,qsl_rcvd_via,qsl_sent_via,qsl_comments,credit_submitted,credit_granted) values " +
                         "(" + qso_id + "," +
                         //eqsl_qslrdate
                         clsADO_SQL_STRING.CHECK_DATE_AND_RETURN_FRIENDLY(eqsl_qslrdate, ADO_BASE.GetCon.strDatabaseType) + "," +
                         //eqsl_qslsdate
                         clsADO_SQL_STRING.CHECK_DATE_AND_RETURN_FRIENDLY(eqsl_qslsdate, ADO_BASE.GetCon.strDatabaseType) + "," +
                         //lotw_qslrdate
                         clsADO_SQL_STRING.CHECK_DATE_AND_RETURN_FRIENDLY(lotw_qslrdate, ADO_BASE.GetCon.strDatabaseType) + "," +
                         //lotw_qslsdate
                         clsADO_SQL_STRING.CHECK_DATE_AND_RETURN_FRIENDLY(lotw_qslsdate, ADO_BASE.GetCon.strDatabaseType) + ",'" +
                         //eqsl_qsl_rcvd
                         eqsl_qsl_rcvd.PadRight(2).Substring(0, 1).Trim() + "','" +
                         //eqsl_qsl_sent
                         eqsl_qsl_sent.PadRight(2).Substring(0, 1).Trim() + "','" +
                         //lotw_qsl_rcvd
                         lotw_qsl_rcvd.PadRight(2).Substring(0, 1).Trim() + "','" +
                         //lotw_qsl_sent
                         lotw_qsl_sent.PadRight(2).Substring(0, 1).Trim() + "'," +
                         //qslrdate
                         clsADO_SQL_STRING.CHECK_DATE_AND_RETURN_FRIENDLY(qslrdate, ADO_BASE.GetCon.strDatabaseType) + "," +
                         //qslsdate
                         clsADO_SQL_STRING.CHECK_DATE_AND_RETURN_FRIENDLY(qslsdate, ADO_BASE.GetCon.strDatabaseType) + ",'" +
                         //qsl_rcvd_via
                         qsl_rcvd_via.PadRight(2).Substring(0, 1).Trim() + "','" +
                         //qsl_sent_via
                         qsl_sent_via.PadRight(2).Substring(0, 1).Trim() + "','" +
                         //qsl_comments
                         clsADO_SQL_STRING.PAD_QUOTES(qsl_comments.PadRight(140).Substring(0, 140).Trim()) + "','" +
                         //credit submitted
                         clsADO_SQL_STRING.PAD_QUOTES(credit_submitted.PadRight(1000).Substring(0, 1000).Trim()) + "','" +
                         //credit granted
                         clsADO_SQL_STRING.PAD_QUOTES(credit_granted.PadRight(1000).Substring(0, 1000).Trim()) + "');";

                ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, strsql, ADO_BASE.DataBaseType.logger, true);

                // The success text includes the qso_id and the current UTC time, for example
                // "record 42 updated <time>.".
                return "record " + qso_id + " updated " + clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow, "-", " ", ":", true) + ".";
            }
            catch
            {
                return "Update failed";
            }
        }

        /// <summary>
        /// Updates tbl_equipment when Equipment_id parses above zero, and inserts a new row
        /// otherwise. It returns the executor's own result.
        /// </summary>
        public bool UPDATE_EQUIP(string Equipment_id, string Rig, string Ant, string Amp, string Watts, string Magl, string Notes)
        {
            try
            {
                StringBuilder sbSql = new StringBuilder();

                if (System.Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(Equipment_id)) > 0)
                {
                    //EDIT OLD EQUIPMENT 
                    sbSql.AppendLine("Update tbl_equipment ");
                    // Appending spaces before Trim turns a null argument into an empty string,
                    // because C# concatenation treats null as empty. The text values therefore
                    // never reach PAD_QUOTES as null.
                    sbSql.AppendLine("SET Rig='" + clsADO_SQL_STRING.PAD_QUOTES(Rig + "  ").Trim() + "'");
                    sbSql.AppendLine(",Ant='" + clsADO_SQL_STRING.PAD_QUOTES(Ant + "  ").Trim() + "'");
                    sbSql.AppendLine(",Amp ='" + clsADO_SQL_STRING.PAD_QUOTES(Amp + "  ").Trim() + "'");
                    // Watts and Magl are parsed with STR_TO_NUM, so text that is not a number goes
                    // through that helper. DBL_FIX then formats the value for the database.
                    sbSql.AppendLine(",Watts =" + clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, NUMBER_THINGS.STR_TO_NUM(Watts)));
                    sbSql.AppendLine(",Magl =" + clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, NUMBER_THINGS.STR_TO_NUM(Magl)));
                    sbSql.AppendLine(",Notes ='" + clsADO_SQL_STRING.PAD_QUOTES(Notes + "  ").Trim() + "' ");
                    // Equipment_id goes into the WHERE clause as it was given, while the branch
                    // test used its parsed value.
                    sbSql.AppendLine("WHERE Equipment_id=" + Equipment_id + ";");
                }
                else
                {
                    //CREATE NEW EQUIPMENT 
                    sbSql.AppendLine("INSERT INTO  tbl_equipment (Rig,Ant,Amp,Watts, Magl, Notes) VALUES (");
                    sbSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(Rig + "  ").Trim() + "',");
                    sbSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(Ant + "  ").Trim() + "',");
                    sbSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(Amp + "  ").Trim() + "',");
                    sbSql.AppendLine(clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, NUMBER_THINGS.STR_TO_NUM(Watts)) + ",");
                    sbSql.AppendLine(clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, NUMBER_THINGS.STR_TO_NUM(Magl)) + ",");
                    sbSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(Notes + "  ").Trim() + "');");
                }

                return ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, sbSql.ToString(), ADO_BASE.DataBaseType.logger, true);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND_MSG("LAD.UPDATE_DXCALL(" + ex + ")", "LAD.UPDATE_EQUIP(" + ex + ")");
                return false;
            }
        }

        /// <summary>
        /// Saves a home-station record, updating it when callsign_id parses above zero and
        /// inserting it otherwise. state_id and dxcc_id arrive as "number:label" strings, and only
        /// the number is stored.
        /// </summary>
        public bool UPDATE_HOME(string callsign_id, string callsign, string locator, string opname, string address1, string address2, string city,
            string country, string postcode, string email, string phone, string iota_id, string county, string state_id, string dxcc_id, string wab,
            string masl, string qsl_manager)
        {
            try
            {
                StringBuilder sbSql = new StringBuilder();

                // Missing combo values get defaults whose number part is 1, and a missing iota_id
                // becomes "NONE", so the parsing below always has text to work on.
                if (string.IsNullOrEmpty(state_id))
                    state_id = "1:NONE";
                if (string.IsNullOrEmpty(dxcc_id))
                    dxcc_id = "1: Q";
                if (string.IsNullOrEmpty(iota_id))
                    iota_id = "NONE";

                // A value without a colon gets one appended, so that Substring(0, IndexOf(":"))
                // takes the whole value: "7" becomes "7:", which gives 7.
                if (state_id.IndexOf(":") == -1)
                    state_id = state_id + ":";
                if (dxcc_id.IndexOf(":") == -1)
                    dxcc_id = dxcc_id + ":";

                if (System.Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(callsign_id)) > 0)
                {
                    //EDIT OLD HOME 
                    sbSql.AppendLine("Update tbl_home ");
                    sbSql.AppendLine("SET callsign='" + clsADO_SQL_STRING.PAD_QUOTES(callsign + "  ").Trim() + "',");
                    // The locator is quote-padded, trimmed and passed through CHECK_LOCATOR_SYNTAX
                    // before it is stored. Unlike the other fields it gets no extra spaces, so a
                    // null here is not turned into an empty string first.
                    sbSql.AppendLine("locator='" + clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(clsADO_SQL_STRING.PAD_QUOTES(locator).Trim()) + "',");
                    sbSql.AppendLine("opname='" + clsADO_SQL_STRING.PAD_QUOTES(opname + "  ").Trim() + "',");
                    sbSql.AppendLine("address1='" + clsADO_SQL_STRING.PAD_QUOTES(address1 + "  ").Trim() + "',");
                    sbSql.AppendLine("address2='" + clsADO_SQL_STRING.PAD_QUOTES(address2 + "  ").Trim() + "',");
                    sbSql.AppendLine("city='" + clsADO_SQL_STRING.PAD_QUOTES(city + "  ").Trim() + "',");
                    sbSql.AppendLine("country='" + clsADO_SQL_STRING.PAD_QUOTES(country + "  ").Trim() + "',");
                    sbSql.AppendLine("postcode='" + clsADO_SQL_STRING.PAD_QUOTES(postcode + "  ").Trim() + "',");
                    sbSql.AppendLine("email='" + clsADO_SQL_STRING.PAD_QUOTES(email + "  ").Trim() + "',");
                    sbSql.AppendLine("phone='" + clsADO_SQL_STRING.PAD_QUOTES(phone + "  ").Trim() + "', ");
                    sbSql.AppendLine("iota_id='" + clsADO_SQL_STRING.PAD_QUOTES(iota_id + "  ").Trim() + "', ");
                    sbSql.AppendLine("county='" + clsADO_SQL_STRING.PAD_QUOTES(county + "  ").Trim() + "', ");
                    // Convert.ToInt32 on the part before the colon: "12:ABC" gives 12. A part that
                    // is not a number throws, and the method then returns false.
                    sbSql.AppendLine("state_id=" + System.Convert.ToInt32(state_id.Substring(0, state_id.IndexOf(":"))) + ", ");
                    sbSql.AppendLine("dxcc_id=" + System.Convert.ToInt32(dxcc_id.Substring(0, dxcc_id.IndexOf(":"))) + ", ");
                    sbSql.AppendLine("wab='" + clsADO_SQL_STRING.PAD_QUOTES(wab + "  ").Trim() + "', ");
                    sbSql.AppendLine("masl=" + clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, NUMBER_THINGS.STR_TO_NUM(masl)) + ", ");
                    sbSql.AppendLine("qsl_manager='" + clsADO_SQL_STRING.PAD_QUOTES(qsl_manager + "  ").Trim() + "' ");
                    // The WHERE clause converts callsign_id with Convert.ToInt32, while the branch
                    // test used STR_TO_NUM. Text that STR_TO_NUM accepts but Convert rejects
                    // throws here and returns false.
                    sbSql.AppendLine(" WHERE callsign_id=" + System.Convert.ToInt32(callsign_id) + ";");
                }
                else
                {
                    //CREATE NEW HOME CALL 
                    sbSql.AppendLine("INSERT INTO  tbl_home (callsign,locator,opname,address1,address2,city,country,postcode,email,phone,iota_id,county,");
                    sbSql.AppendLine("state_id,dxcc_id,wab,masl, qsl_manager) VALUES (");
                    sbSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(callsign + "  ").Trim() + "',");
                    sbSql.AppendLine("'" + clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(clsADO_SQL_STRING.PAD_QUOTES(locator).Trim()) + "',");
                    sbSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(opname + "  ").Trim() + "',");
                    sbSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(address1 + "  ").Trim() + "',");
                    sbSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(address2 + "  ").Trim() + "',");
                    sbSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(city + "  ").Trim() + "',");
                    sbSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(country + "  ").Trim() + "',");
                    sbSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(postcode + "  ").Trim() + "',");
                    sbSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(email + "  ").Trim() + "',");
                    sbSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(phone + "  ").Trim() + "',");
                    sbSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(iota_id + "  ").Trim() + "' ,");
                    sbSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(county + "  ").Trim() + "',");
                    sbSql.AppendLine(System.Convert.ToInt32(state_id.Substring(0, state_id.IndexOf(":"))) + ",");
                    sbSql.AppendLine(System.Convert.ToInt32(dxcc_id.Substring(0, dxcc_id.IndexOf(":"))) + ",");
                    sbSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(wab + "  ").Trim() + "',");
                    sbSql.AppendLine(clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, NUMBER_THINGS.STR_TO_NUM(masl)) + ",");
                    sbSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(qsl_manager + "  ").Trim() + "');");
                }

                return ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, sbSql.ToString(), ADO_BASE.DataBaseType.logger, true);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND_MSG("LAD.UPDATE_HOME(" + ex + ")", "LAD.UPDATE_HOME(" + ex + ")");
                return false;
            }
        }

        /// <summary>
        /// Saves a DX station from its edit form. It updates the tbl_dxcallsign row found by the
        /// callsign and loc pair, or inserts a new row when none matches, and returns the
        /// executor's result.
        /// </summary>
        public bool UPDATE_DXSTATION(string callsign, string loc, string opname, string address, string email, string manager, string phone,
            string iota_id, string county_id, int state_id, string wab, string equip, int no_qsl, int old_record)
        {
            try
            {
                StringBuilder sbSql = new StringBuilder();
                // The same callsign and loc pair identifies the row that KICK_OFF and
                // UPDATE_DXCALL work on, so the update branch leaves callsign and loc unchanged.
                int dxcallsign_id = clsLogLookups.LOOKUP_CALL_ID(callsign, loc);
                if ((dxcallsign_id > 0))
                {
                    sbSql.AppendLine("UPDATE tbl_dxcallsign ");
                    sbSql.AppendLine("SET opname='" + clsADO_SQL_STRING.PAD_QUOTES(opname + " ").Trim() + "',");
                    sbSql.AppendLine("address='" + clsADO_SQL_STRING.PAD_QUOTES(address + " ").Trim() + "',");
                    sbSql.AppendLine("email='" + clsADO_SQL_STRING.PAD_QUOTES(email + " ").Trim() + "',");
                    sbSql.AppendLine("manager='" + clsADO_SQL_STRING.PAD_QUOTES(manager + " ").Trim() + "',");
                    sbSql.AppendLine("phone='" + clsADO_SQL_STRING.PAD_QUOTES(phone + " ").Trim() + "',");
                    // iota_id is quote-padded but not trimmed, and it gets no appended space,
                    // unlike the other text fields.
                    sbSql.AppendLine("iota_id='" + clsADO_SQL_STRING.PAD_QUOTES(iota_id) + "',");
                    sbSql.AppendLine("county_id='" + clsADO_SQL_STRING.PAD_QUOTES(county_id + " ").Trim() + "',");
                    sbSql.AppendLine("state_id=" + state_id + ",");
                    sbSql.AppendLine("wab='" + clsADO_SQL_STRING.PAD_QUOTES(wab + " ").Trim() + "',");
                    sbSql.AppendLine("equip='" + clsADO_SQL_STRING.PAD_QUOTES(equip + " ").Trim() + "',");
                    // no_qsl and old_record are stored negated: 1 becomes -1 and 0 stays 0. This
                    // matches the -1 used for true in the DXCC is_primary mapping.
                    sbSql.AppendLine("no_qsl=" + -no_qsl + ",");
                    sbSql.AppendLine("old_record=" + -old_record + ",");
                    sbSql.AppendLine("record_date=" +
                                     clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE_ENCAPS(DateTime.UtcNow, ADO_BASE.GetCon.strDatabaseType, "-", " ", ":"));
                    sbSql.AppendLine(" WHERE dxcallsign_id=" + dxcallsign_id + ";");
                }
                else
                {
                    sbSql.AppendLine("INSERT INTO  tbl_dxcallsign (callsign, loc,opname,address,email,manager,phone,iota_id,");
                    sbSql.AppendLine("county_id,state_id,wab,equip,no_qsl,old_record,record_date) VALUES(");
                    sbSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(callsign + " ").Trim() + "',");
                    // Only the insert passes the locator through CHECK_LOCATOR_SYNTAX. The update
                    // branch never writes loc.
                    sbSql.AppendLine("'" + clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(clsADO_SQL_STRING.PAD_QUOTES(loc + " ").Trim()) + "',");
                    sbSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(opname + " ").Trim() + "',");
                    sbSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(address + " ").Trim() + "',");
                    sbSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(email + " ").Trim() + "',");
                    sbSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(manager + " ").Trim() + "',");
                    sbSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(phone + " ").Trim() + "',");
                    sbSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(iota_id) + "',");
                    sbSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(county_id + " ").Trim() + "',");
                    sbSql.AppendLine(state_id + ",");
                    sbSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(wab + " ").Trim() + "',");
                    sbSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(equip + " ").Trim() + "',");
                    sbSql.AppendLine(-no_qsl + ",");
                    sbSql.AppendLine(-old_record + ",");
                    sbSql.AppendLine(" " +
                                     clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE_ENCAPS(DateTime.UtcNow, ADO_BASE.GetCon.strDatabaseType, "-", " ", ":") +
                                     ");");
                }
                return ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, sbSql.ToString(), ADO_BASE.DataBaseType.logger, true);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND_MSG("LAD.UPDATE_DXSTATION(" + ex + ")", "LAD.UPDATE_DXSTATION(" + ex + ")");
                return false;
            }
        }

        /// <summary>
        /// Saves one tbl_iota row from input, choosing update or insert according to whether
        /// LOOKUP_IOTA_NAME returns a non-blank name for the id.
        /// </summary>
        public bool UPDATE_IOTA(string iota_id, string iota_name, string dxcc_id, int only_dxcc)
        {
            try
            {
                string sbSql = "";
                int exists = clsLogLookups.LOOKUP_IOTA_NAME(iota_id).Trim().Length;
                dxcc_id = dxcc_id.Trim();
                // dxcc_id is trimmed and wrapped in commas, so "12" becomes ",12," and "12,34"
                // becomes ",12,34,". Values that already start or end with a comma keep it. An
                // empty dxcc_id throws on Substring, and the method returns false.
                if ((dxcc_id.Substring(0, 1) != ","))
                    dxcc_id = "," + dxcc_id;
                if ((dxcc_id.Substring(dxcc_id.Length - 1, 1) != ","))
                    dxcc_id = dxcc_id + ",";

                if ((exists > 0))
                {
                    sbSql = "UPDATE tbl_iota " + " SET iota_name='" + clsADO_SQL_STRING.PAD_QUOTES(iota_name + " ").Trim() +
                            "', dxcc_id='" + clsADO_SQL_STRING.PAD_QUOTES(dxcc_id + " ").Trim() + "'," + "  only_dxcc=" + only_dxcc + " " +
                            " WHERE iota_id='" + clsADO_SQL_STRING.PAD_QUOTES(iota_id) + "';";
                }
                else
                {
                    sbSql = "INSERT INTO  tbl_iota (iota_id, iota_name,dxcc_id,only_dxcc)" + " VALUES( '" +
                            clsADO_SQL_STRING.PAD_QUOTES(iota_id + " ").Trim() + "'," + "  '" + clsADO_SQL_STRING.PAD_QUOTES(iota_name + " ").Trim() +
                            "'," + " '" + clsADO_SQL_STRING.PAD_QUOTES(dxcc_id + " ").Trim() + "'," + " " + only_dxcc + ");";
                }
                return ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, sbSql, ADO_BASE.DataBaseType.logger, true);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND_MSG("LAD.UPDATE_IOTA(" + ex + ")", "LAD.UPDATE_IOTA(" + ex + ")");
                return false;
            }
        }


        /// <summary>
        /// Inserts a tbl_contest row with the same columns and formatting as UPDATE_CONTEST, but
        /// without contest_id. It returns true once the call completes, whatever the executor
        /// reports.
        /// </summary>
        public bool CREATE_CONTEST(DateTime start_date, DateTime end_date, string contest_name, double freq, string mode_id, int pKM,
            int dxcc_mult, int text_mult, int loc_mult, int has_serial, string remarks, int cq, int itu, int use_loc)
        {
            try
            {
                string strsql = null;

                strsql = "INSERT INTO tbl_contest (start_date,end_date,contest_name,freq,mode_id,pKM,dxcc_mult,text_mult,loc_mult,has_serial,remarks,cq,itu,use_loc) values( " +
                         clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE_ENCAPS(start_date, ADO_BASE.GetCon.strDatabaseType, "-", " ", ":") + "," +
                         clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE_ENCAPS(end_date, ADO_BASE.GetCon.strDatabaseType, "-", " ", ":") + ", '" +
                         clsADO_SQL_STRING.PAD_QUOTES(contest_name) + "'," + clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, freq) + ", '" + clsADO_SQL_STRING.PAD_QUOTES(mode_id) + "'," +
                         pKM + ", " + dxcc_mult + "," + text_mult + ", " + loc_mult + ", " + has_serial + ",'" + clsADO_SQL_STRING.PAD_QUOTES(remarks) + "', " + cq +
                         ", " + itu + ", " + use_loc + ");";
                ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, strsql, ADO_BASE.DataBaseType.logger, false);
                return true;
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND_MSG("LAD.UPDATE_DXCALL(" + ex + ")", "LAD.CREATE_CONTEST(" + ex + ")");
                return false;
            }
        }

        /// <summary>
        /// Asks for confirmation, then removes a QSO and its QSL extra row. There is no try/catch
        /// here, so exceptions reach the caller.
        /// </summary>
        public void DELETE_QSO(int iQSO, nint LoggerPointer)
        {
            this.LoggerPointer = LoggerPointer;
            // The descriptive text is fetched first because it is used both in the prompt and in
            // the deletion log line.
            string Delete_info = clsLogLookups.LOOKUP_LOG_DELETE_INFO(iQSO);
            FORM_THINGS messy = new FORM_THINGS();
            // The dialog offers Yes, No and Cancel, and only Yes deletes.
            if((messy.YN_MESSAGE("REALLY REALLY REALLY DELETE QSO!!!:" + STRING_THINGS.GetVb_CrLf + Delete_info + " from the database?!?!?",
                "Delete QSO from database FOREVER!!!", MessageBoxButtons.YesNoCancel) == DialogResult.Yes))
            {
                FILE_THINGS filethings = new FILE_THINGS();
                STRING_THINGS strings = new STRING_THINGS();
                // The deletion is appended to deleted_qsos.txt in the errors folder, with a UTC
                // timestamp, before any row is removed. The carriage returns are removed so each
                // entry stays on one line.
                filethings.WRITE_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathErrors + "deleted_qsos.txt", clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow, "-", " ", ":", true) + " - QSO Deleted: " + strings.REMOVE_CARRIAGE_RETURN(Delete_info) + STRING_THINGS.GetVb_CrLf, true);
                // The logbook row is deleted first and then its tbl_qsl_extra row, both
                // synchronously and keyed on the same qso_id.
                ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, "Delete from tbl_logbook where qso_id=" + iQSO + ";", ADO_BASE.DataBaseType.logger, false);
                ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, "Delete from tbl_qsl_extra where qso_id=" + iQSO + ";", ADO_BASE.DataBaseType.logger, false);
                // The new-QSO event is raised only for a non-zero handle. DELETE_QSO also stores
                // the handle in the field.
                if(LoggerPointer != IntPtr.Zero)
                    publish_data.Raise_LOGGER_NEW_QSO(LoggerPointer);
            }
        }

        /// <summary>
        /// Inserts one tbl_logbook row from the prepared QSO. The column list and the VALUES list
        /// must stay in the same order, because they are matched by position.
        /// </summary>
        private void CREATE_QSO(cls_mirenex.log_settings qsoinfo, nint ptr, bool input_wait)
        {
            try
            {
                LoggerPointer = ptr;
                StringBuilder sbSql = new StringBuilder();

                // An empty or blank iota_id is stored as "NONE". This is the same value KICK_OFF
                // and UPDATE_DXCALL treat as "no IOTA".
                if (string.IsNullOrEmpty(qsoinfo.iota_id.Trim()))
                    qsoinfo.iota_id = "NONE";

                sbSql.AppendLine("INSERT INTO tbl_logbook (start_date,finish_date,callsign,locator,");
                sbSql.AppendLine("op_name,dxcc_ref,dxcc_name,iota_id,county_id,state_id,rst_in,nr_in,");
                sbSql.AppendLine("rst_out,nr_out,freq,prop_id,mode_id,xband,equipment_id,");
                sbSql.AppendLine("pwr,remarks,callsign_id,qsl_req,qsl_rx,qsl_tx,");
                sbSql.AppendLine("qso_ok,no_qsl,contest_id,contest_extra,dxcc_id,dxcc_cq,dxcc_itu,HomeCall_ID,dxManager,wab,band_id,mode_2,qrb, ");
                sbSql.AppendLine("award_type1,award_id1,award_type2,award_id2,award_type3,award_id3,award_type4,award_id4,award_type5,award_id5)");
                sbSql.AppendLine("VALUES (");
                sbSql.AppendLine(clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE_ENCAPS(qsoinfo.start_date, ADO_BASE.GetCon.strDatabaseType, "-", " ", ":") +
                                 ",");
                sbSql.AppendLine(clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE_ENCAPS(qsoinfo.finish_date, ADO_BASE.GetCon.strDatabaseType, "-", " ", ":") +
                                 ",");
                sbSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(qsoinfo.callsign) + "',");
                sbSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(qsoinfo.locator) + "',");
                sbSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(qsoinfo.op_name) + "',");
                sbSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(qsoinfo.dxcc_ref) + "',");
                sbSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(qsoinfo.dxcc_name) + "',");
                sbSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(qsoinfo.iota_id.Trim()) + "',");
                sbSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(qsoinfo.county_id) + "', ");
                // Numeric fields are converted to text, parsed with STR_TO_NUM and turned back
                // into int, so the SQL always receives a plain integer literal.
                sbSql.AppendLine(System.Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(qsoinfo.state_id.ToString())) + ",");
                sbSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(qsoinfo.rst_in) + "',");
                sbSql.AppendLine(System.Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(qsoinfo.nr_in.ToString())) + ",");
                sbSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(qsoinfo.rst_out) + "',");
                sbSql.AppendLine(System.Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(qsoinfo.nr_out.ToString())) + ",");
                sbSql.AppendLine(clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, qsoinfo.freq) + ",");
                sbSql.AppendLine(qsoinfo.prop_id + ",");
                sbSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(qsoinfo.mode_id) + "',");
                sbSql.AppendLine(System.Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(qsoinfo.xband.ToString())) + ",");
                sbSql.AppendLine(qsoinfo.equipment_id + ",");
                sbSql.AppendLine(clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, qsoinfo.pwr) + ",");
                sbSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(qsoinfo.remarks) + "', ");
                sbSql.AppendLine(System.Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(qsoinfo.callsign_id.ToString())) + ",");
                sbSql.AppendLine(qsoinfo.qsl_req + ",");
                sbSql.AppendLine(qsoinfo.qsl_rx + ",");
                sbSql.AppendLine(qsoinfo.qsl_tx + ",");
                sbSql.AppendLine(qsoinfo.qso_ok + ",");
                sbSql.AppendLine(qsoinfo.no_qsl + ",");
                sbSql.AppendLine(System.Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(qsoinfo.contest_id.ToString())) + ",");
                sbSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(qsoinfo.contest_extra) + "', ");
                sbSql.AppendLine(System.Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(qsoinfo.dxcc_id.ToString())) + ",");
                sbSql.AppendLine(System.Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(qsoinfo.dxcc_Cq.ToString())) + ",");
                sbSql.AppendLine(System.Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(qsoinfo.dxcc_Itu.ToString())) + ",");
                sbSql.AppendLine(qsoinfo.HomeCall_ID + ",");
                sbSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(qsoinfo.dxManager) + "',");
                sbSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(qsoinfo.wab) + "',");
                sbSql.AppendLine(qsoinfo.band_id + ",");
                sbSql.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(qsoinfo.mode2) + "', ");
                sbSql.AppendLine(clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, qsoinfo.qrb) + ",");
                // The award fields are added without PAD_QUOTES because KICK_OFF has already
                // quote-padded them or set them to "NONE". Calling this method without KICK_OFF
                // skips that step.
                sbSql.AppendLine("'" + qsoinfo.award_type1 + "',");
                sbSql.AppendLine("'" + qsoinfo.award_id1 + "',");
                sbSql.AppendLine("'" + qsoinfo.award_type2 + "',");
                sbSql.AppendLine("'" + qsoinfo.award_id2 + "',");
                sbSql.AppendLine("'" + qsoinfo.award_type3 + "',");
                sbSql.AppendLine("'" + qsoinfo.award_id3 + "',");
                sbSql.AppendLine("'" + qsoinfo.award_type4 + "',");
                sbSql.AppendLine("'" + qsoinfo.award_id4 + "',");
                sbSql.AppendLine("'" + qsoinfo.award_type5 + "',");
                sbSql.AppendLine("'" + qsoinfo.award_id5 + "'");
                sbSql.AppendLine(");");
                // input_wait true runs the insert through the NO_THREAD executor. False uses
                // EXECUTE_NO_RETURN_SQL, called with the same flags as UPDATE_DXCALL.
                if (input_wait)
                {
                    ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, sbSql.ToString(),
                        ADO_BASE.DataBaseType.logger, false);
                }
                else
                {
                    ADO_BASE.EXECUTE_NO_RETURN_SQL(ADO_BASE.GetCon.strDatabaseType, sbSql.ToString(), ADO_BASE.DataBaseType.logger, false,
                        true);
                }

                // The new-QSO event is raised only for a non-zero handle, so that callers without
                // a window can save silently.
                if (LoggerPointer != IntPtr.Zero)
                    publish_data.Raise_LOGGER_NEW_QSO(LoggerPointer);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("LAD.CREATE_QSO(" + ex + ")");
            }
        }

        /// <summary>
        /// Rewrites every column of the tbl_logbook row qso_edit_id, using the same values and
        /// formatting as CREATE_QSO. The award fields also rely on KICK_OFF's quote padding.
        /// </summary>
        private void UPDATE_QSO(cls_mirenex.log_settings qsoinfo, int qso_edit_id, nint ptr, bool input_wait)
        {
            try
            {
                LoggerPointer = ptr;
                StringBuilder sbSql = new StringBuilder();

                if (string.IsNullOrEmpty(qsoinfo.iota_id.Trim()))
                    qsoinfo.iota_id = "NONE";

                sbSql.AppendLine("UPDATE tbl_logbook SET ");
                sbSql.AppendLine("start_date=" + clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE_ENCAPS(qsoinfo.start_date, ADO_BASE.GetCon.strDatabaseType, "-", " ", ":") +
                                 ",");
                sbSql.AppendLine("finish_date=" + clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE_ENCAPS(qsoinfo.finish_date, ADO_BASE.GetCon.strDatabaseType, "-", " ", ":") +
                                 ",");
                sbSql.AppendLine("callsign='" + clsADO_SQL_STRING.PAD_QUOTES(qsoinfo.callsign) + "',");
                sbSql.AppendLine("locator='" + clsADO_SQL_STRING.PAD_QUOTES(qsoinfo.locator) + "',");
                sbSql.AppendLine("op_name='" + clsADO_SQL_STRING.PAD_QUOTES(qsoinfo.op_name) + "',");
                sbSql.AppendLine("dxcc_ref='" + clsADO_SQL_STRING.PAD_QUOTES(qsoinfo.dxcc_ref) + "',");
                sbSql.AppendLine("dxcc_name='" + clsADO_SQL_STRING.PAD_QUOTES(qsoinfo.dxcc_name) + "',");
                sbSql.AppendLine("iota_id='" + clsADO_SQL_STRING.PAD_QUOTES(qsoinfo.iota_id.Trim()) + "',");
                sbSql.AppendLine("county_id='" + clsADO_SQL_STRING.PAD_QUOTES(qsoinfo.county_id) + "',");
                sbSql.AppendLine("state_id=" + System.Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(qsoinfo.state_id.ToString())) + ",");
                sbSql.AppendLine("rst_in='" + clsADO_SQL_STRING.PAD_QUOTES(qsoinfo.rst_in) + "',");
                sbSql.AppendLine("nr_in=" + System.Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(qsoinfo.nr_in.ToString())) + ",");
                sbSql.AppendLine("rst_out='" + clsADO_SQL_STRING.PAD_QUOTES(qsoinfo.rst_out) + "',");
                sbSql.AppendLine("nr_out=" + System.Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(qsoinfo.nr_out.ToString())) + ",");
                sbSql.AppendLine("freq=" + clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, qsoinfo.freq) + ",");
                sbSql.AppendLine("prop_id=" + qsoinfo.prop_id + ",");
                sbSql.AppendLine("mode_id='" + clsADO_SQL_STRING.PAD_QUOTES(qsoinfo.mode_id) + "',");
                sbSql.AppendLine("xband=" + System.Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(qsoinfo.xband.ToString())) + ",");
                sbSql.AppendLine("equipment_id=" + qsoinfo.equipment_id + ",");
                sbSql.AppendLine("pwr=" + clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, qsoinfo.pwr) + ",");
                sbSql.AppendLine("remarks='" + clsADO_SQL_STRING.PAD_QUOTES(qsoinfo.remarks) + "',");
                sbSql.AppendLine("callsign_id=" + System.Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(qsoinfo.callsign_id.ToString())) + ",");
                sbSql.AppendLine("qsl_req=" + qsoinfo.qsl_req + ",");
                sbSql.AppendLine("qsl_rx=" + qsoinfo.qsl_rx + ",");
                sbSql.AppendLine("qsl_tx=" + qsoinfo.qsl_tx + ",");
                sbSql.AppendLine("qso_ok=" + qsoinfo.qso_ok + ",");
                sbSql.AppendLine("no_qsl=" + qsoinfo.no_qsl + ",");
                sbSql.AppendLine("contest_id=" + System.Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(qsoinfo.contest_id.ToString())) + ",");
                sbSql.AppendLine("contest_extra='" + clsADO_SQL_STRING.PAD_QUOTES(qsoinfo.contest_extra) + "',");
                sbSql.AppendLine("dxcc_id=" + System.Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(qsoinfo.dxcc_id.ToString())) + ",");
                sbSql.AppendLine("dxcc_cq=" + System.Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(qsoinfo.dxcc_Cq.ToString())) + ",");
                sbSql.AppendLine("dxcc_itu=" + System.Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(qsoinfo.dxcc_Itu.ToString())) + ",");
                sbSql.AppendLine("HomeCall_ID=" + qsoinfo.HomeCall_ID + ",");
                sbSql.AppendLine("dxManager='" + clsADO_SQL_STRING.PAD_QUOTES(qsoinfo.dxManager) + "',");
                sbSql.AppendLine("wab='" + clsADO_SQL_STRING.PAD_QUOTES(qsoinfo.wab) + "',");
                sbSql.AppendLine("band_id=" + qsoinfo.band_id + ",");
                sbSql.AppendLine("mode_2='" + clsADO_SQL_STRING.PAD_QUOTES(qsoinfo.mode2) + "',");
                sbSql.AppendLine("qrb=" + clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, qsoinfo.qrb) + ",");
                sbSql.AppendLine("award_type1='" + qsoinfo.award_type1 + "',");
                sbSql.AppendLine("award_id1='" + qsoinfo.award_id1 + "',");
                sbSql.AppendLine("award_type2='" + qsoinfo.award_type2 + "',");
                sbSql.AppendLine("award_id2='" + qsoinfo.award_id2 + "',");
                sbSql.AppendLine("award_type3='" + qsoinfo.award_type3 + "',");
                sbSql.AppendLine("award_id3='" + qsoinfo.award_id3 + "',");
                sbSql.AppendLine("award_type4='" + qsoinfo.award_type4 + "',");
                sbSql.AppendLine("award_id4='" + qsoinfo.award_id4 + "',");
                sbSql.AppendLine("award_type5='" + qsoinfo.award_type5 + "',");
                sbSql.AppendLine("award_id5='" + qsoinfo.award_id5 + "'");
                // Only the row chosen by qso_edit_id is changed. KICK_OFF calls this method only
                // when that id is above zero.
                sbSql.AppendLine(" WHERE qso_id=" + qso_edit_id + ";");
                if (input_wait)
                {
                    ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, sbSql.ToString(),
                        ADO_BASE.DataBaseType.logger, false);
                }
                else
                {
                    ADO_BASE.EXECUTE_NO_RETURN_SQL(ADO_BASE.GetCon.strDatabaseType, sbSql.ToString(), ADO_BASE.DataBaseType.logger, false,
                        true);
                }
                if (LoggerPointer != IntPtr.Zero)
                    publish_data.Raise_LOGGER_NEW_QSO(LoggerPointer);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("LAD.UPDATE_QSO(" + ex + ")");
            }
        }

        /// <summary>
        /// Adds a county for a dxcc when query 1012 finds no matching county. Errors are logged and
        /// not returned.
        /// </summary>
        private void ADD_COUNTY(string county, int dxcc)
        {
            try
            {
                STRING_THINGS clsSTRING_THINGS = new STRING_THINGS();
                //REMOVE QUOTES ETC FOR THIS SEARCH
                county = clsSTRING_THINGS.REMOVE_QUOTES(county);
                DataTableReader clsADO = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, 1012, ADO_BASE.DataBaseType.logger, county.Trim(),
                    dxcc.ToString());
                // Template 1064 receives the county twice, followed by the dxcc number. The insert
                // runs synchronously before the QSO is saved.
                if ((!clsADO.HasRows))
                {
                    //NEW COUNTY
                    ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType,
                        clsADO_SQL_STRING.SET_SQL("1064" + ADO_BASE.GetCon.strDatabaseType, county, county, dxcc.ToString(), "", "", "", "", "", "", ""),
                        ADO_BASE.DataBaseType.logger, false);
                }
                clsADO.Close();
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("LAD.ADD_COUNTY(" + ex + ")");
            }
        }

        /// <summary>
        /// SAVES A NEW QSO OR UPDATES AN EXISTING ONE, ON A BACKGROUND THREAD IF REQUESTED
        /// </summary>
        /// <param name="qsoinfo"></param>
        /// <param name="qso_edit_id"></param>
        /// <param name="LoggerPointer"></param>
        /// <param name="use_thread"></param>
        /// <param name="blninput_wait"></param>
        public void SAVE_DATA(cls_mirenex.log_settings qsoinfo, int qso_edit_id, nint LoggerPointer, bool use_thread = true, bool blninput_wait = true)
        {
            try
            {
                //CREATES THE THREAD AND XITS

                if (use_thread)
                {
                    // Threaded path: the thread is created first, the QSO and options are copied
                    // into the fields that KICK_OFF reads, and only then is it started.
                    thrLooper = new Thread(KICK_OFF);
                    thrLooper.IsBackground = true;
                    // Priority comes from APP_THINGS.GetPriority for "CALC", with Normal as the
                    // fallback.
                    thrLooper.Priority = APP_THINGS.GetPriority("CALC", ThreadPriority.Normal, true);
                
                    clsQsoinfo = qsoinfo;
                    input_wait = blninput_wait;
                    this.LoggerPointer = LoggerPointer;
                    ADD_DATA_qso_edit_id = qso_edit_id;
                
                    thrLooper.Start();
                }
                else
                {
                    // Direct path: the same fields are set and KICK_OFF runs on the caller's
                    // thread, so the save has finished when SAVE_DATA returns.
                    clsQsoinfo = qsoinfo;
                    this.LoggerPointer = LoggerPointer;
                    ADD_DATA_qso_edit_id = qso_edit_id;
                    input_wait = blninput_wait;
                    KICK_OFF();
                }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("LAD.SAVE_DATA(" + ex + ")");
            }
        }

        /// <summary>
        /// Prepares clsQsoinfo and writes it. It normalises the five award pairs, adds the county,
        /// creates or refreshes the DX callsign, fills qrb, then inserts or updates the logbook
        /// row. Nothing is written to the logbook when callsign is empty.
        /// </summary>
        private void KICK_OFF()
        {
            try
            {
                //REMOVE OODLES OF STUPID BLANKS AND PAD QUOTES TO AVOID SQL ERRORS

                if ((clsQsoinfo.award_type1.Length == 0 | clsQsoinfo.award_id1.Length == 0 | clsQsoinfo.award_type1 == "NONE" |
                     clsQsoinfo.award_id1 == "NONE"))
                {
                    // A pair where either part is empty or "NONE" becomes "NONE"/"NONE", so
                    // half-filled pairs are not stored. The single | evaluates all four tests, so
                    // a null part throws and the save stops in the catch.
                    clsQsoinfo.award_type1 = "NONE";
                    clsQsoinfo.award_id1 = "NONE";
                }
                else
                {
                    // Quote padding happens here, once, because CREATE_QSO and UPDATE_QSO insert
                    // the award fields as they are.
                    clsQsoinfo.award_type1 = clsADO_SQL_STRING.PAD_QUOTES(clsQsoinfo.award_type1);
                    clsQsoinfo.award_id1 = clsADO_SQL_STRING.PAD_QUOTES(clsQsoinfo.award_id1);
                }

                if ((clsQsoinfo.award_type2.Length == 0 | clsQsoinfo.award_id2.Length == 0 | clsQsoinfo.award_type2 == "NONE" |
                     clsQsoinfo.award_id2 == "NONE"))
                {
                    clsQsoinfo.award_type2 = "NONE";
                    clsQsoinfo.award_id2 = "NONE";
                }
                else
                {
                    clsQsoinfo.award_type2 = clsADO_SQL_STRING.PAD_QUOTES(clsQsoinfo.award_type2);
                    clsQsoinfo.award_id2 = clsADO_SQL_STRING.PAD_QUOTES(clsQsoinfo.award_id2);
                }

                if ((clsQsoinfo.award_type3.Length == 0 | clsQsoinfo.award_id3.Length == 0 | clsQsoinfo.award_type3 == "NONE" |
                     clsQsoinfo.award_id3 == "NONE"))
                {
                    clsQsoinfo.award_type3 = "NONE";
                    clsQsoinfo.award_id3 = "NONE";
                }
                else
                {
                    clsQsoinfo.award_type3 = clsADO_SQL_STRING.PAD_QUOTES(clsQsoinfo.award_type3);
                    clsQsoinfo.award_id3 = clsADO_SQL_STRING.PAD_QUOTES(clsQsoinfo.award_id3);
                }

                if ((clsQsoinfo.award_type4.Length == 0 | clsQsoinfo.award_id4.Length == 0 | clsQsoinfo.award_type4 == "NONE" |
                     clsQsoinfo.award_id4 == "NONE"))
                {
                    clsQsoinfo.award_type4 = "NONE";
                    clsQsoinfo.award_id4 = "NONE";
                }
                else
                {
                    clsQsoinfo.award_type4 = clsADO_SQL_STRING.PAD_QUOTES(clsQsoinfo.award_type4);
                    clsQsoinfo.award_id4 = clsADO_SQL_STRING.PAD_QUOTES(clsQsoinfo.award_id4);
                }

                if ((clsQsoinfo.award_type5.Length == 0 | clsQsoinfo.award_id5.Length == 0 | clsQsoinfo.award_type5 == "NONE" |
                     clsQsoinfo.award_id5 == "NONE"))
                {
                    clsQsoinfo.award_type5 = "NONE";
                    clsQsoinfo.award_id5 = "NONE";
                }
                else
                {
                    clsQsoinfo.award_type5 = clsADO_SQL_STRING.PAD_QUOTES(clsQsoinfo.award_type5);
                    clsQsoinfo.award_id5 = clsADO_SQL_STRING.PAD_QUOTES(clsQsoinfo.award_id5);
                }

                // The county is checked and added before the callsign and QSO writes, using the
                // QSO's dxcc_id.
                ADD_COUNTY(clsQsoinfo.county_id, clsQsoinfo.dxcc_id);

                //OK, THIS CALL MAY NEED ADDING
                bool blnDxNew = false;
                if ((clsQsoinfo.callsign.Length > 0))
                {
                    cls_LogLookups clsLookups = new cls_LogLookups();
                    // The callsign and locator pair decides between a new callsign row and an
                    // update of the existing one. A result of 0 means no row was found.
                    clsQsoinfo.callsign_id = clsLookups.LOOKUP_CALL_ID(clsQsoinfo.callsign, clsQsoinfo.locator);

                    if ((clsQsoinfo.callsign_id == 0))
                    {
                        //NEW CALLSIGN
                        blnDxNew = CREATE_NEW_DX_CALL(clsQsoinfo);
                    }
                    else
                    {
                        //UPDATE CALLSIGN WITH ANY NEW DATA
                        UPDATE_DXCALL(clsQsoinfo);
                    }
                }

                //THIS CHANGES QRB DETAILS FOR HOWEVER THE USER HAS CHANGED HOME
                if (clsQsoinfo.dxcc_id == 1 & clsQsoinfo.qso_ok == 0)
                {
                    // With dxcc_id 1 and qso_ok 0, qrb is forced to 0. Otherwise a qrb below 1 is
                    // computed from the locator and HomeCall_ID, but only if a locator exists. A
                    // qrb of 1 or more that was already set is kept.
                    clsQsoinfo.qrb = 0;
                }
                else if ((clsQsoinfo.qrb < 1 && clsQsoinfo.locator.Length > 0))
                    clsQsoinfo.qrb = clsLogLookups.LOOKUP_QRB_HOME_LOC(clsQsoinfo.locator, clsQsoinfo.HomeCall_ID);

                // After a new callsign row is created, its id is fetched again so the logbook row
                // references it rather than 0.
                if (blnDxNew)
                    clsQsoinfo.callsign_id = clsLogLookups.LOOKUP_CALL_ID(clsQsoinfo.callsign, clsQsoinfo.locator);

                if ((clsQsoinfo.callsign.Length > 0))
                {
                    // An edit id above zero updates that logbook row, and any other value inserts
                    // a new one.
                    if ((ADD_DATA_qso_edit_id > 0))
                    {
                        UPDATE_QSO(clsQsoinfo, ADD_DATA_qso_edit_id, LoggerPointer, input_wait);
                    }
                    else
                    {
                        CREATE_QSO(clsQsoinfo, LoggerPointer, input_wait);
                    }
                }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("LAD.KICK_OFF(" + ex + ")");
            }
        }

        /// <summary>
        /// Stores the event handle and the QSL option flags, then runs THREAD_UPDATE_QSL on a
        /// background thread at normal priority.
        /// </summary>
        public void UPDATE_QSL(nint loggerhandle, cls_mirenex.log_settings qsl_settings)
        {
            try
            {
                LoggerPointer = loggerhandle;
                this.clsQslSettings = qsl_settings;
                thrQSL = new Thread(THREAD_UPDATE_QSL);
                thrQSL.IsBackground = true;
                thrQSL.Priority = ThreadPriority.Normal;
                thrQSL.Start();
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("LAD.UPDATE_QSL(" + ex + ")");
            }
        }

        /// <summary>
        /// Runs the QSL-table queries chosen by the stored flags, then reports how many cards the
        /// count query finds.
        /// </summary>
        private void THREAD_UPDATE_QSL()
        {
            try
            {
                // A local ADO_SQL_STRING is created here and hides the field of the same name
                // inside this method.
                ADO_SQL_STRING clsADO_SQL_STRING = new ADO_SQL_STRING();
                string homecall = "";
                // When qsl_all_my_calls is set, the text ",l.homecall_id" is passed as the first
                // argument of every template below. Otherwise that argument is empty.
                if ((clsQslSettings.qsl_all_my_calls))
                    homecall = ",l.homecall_id";

                {
                    // Template 1051 always runs first. Each later template runs only when its flag
                    // is set, in the order written, so several flags can apply together.
                    ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL("1051" +
                            ADO_BASE.GetCon.strDatabaseType,
                        homecall, "", "", "", "", "", "", "", "", ""), ADO_BASE.DataBaseType.logger, true);
                }

                if ((clsQslSettings.qsl_only_req))
                {
                    ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL("1052" +
                            ADO_BASE.GetCon.strDatabaseType,
                        homecall, "", "", "", "", "", "", "", "", ""), ADO_BASE.DataBaseType.logger, true);
                }

                if ((clsQslSettings.qsl_all_rxed_cards))
                {
                    ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL("1105" +
                            ADO_BASE.GetCon.strDatabaseType,
                        homecall, "", "", "", "", "", "", "", "", ""), ADO_BASE.DataBaseType.logger, true);
                }

                if ((clsQslSettings.qsl_call))
                {
                    ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL("1092" +
                            ADO_BASE.GetCon.strDatabaseType,
                            homecall, "", "", "", "", "", "", "", "", ""), ADO_BASE.DataBaseType.logger, true);
                }

                if ((clsQslSettings.qsl_call_band))
                {
                    ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL("1093" +
                            ADO_BASE.GetCon.strDatabaseType,
                        homecall, "", "", "", "", "", "", "", "", ""), ADO_BASE.DataBaseType.logger, true);
                }

                if ((clsQslSettings.qsl_call_band_prop))
                {
                    ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL("1094" +
                            ADO_BASE.GetCon.strDatabaseType,
                        homecall, "", "", "", "", "", "", "", "", ""), ADO_BASE.DataBaseType.logger, true);
                }

                if ((clsQslSettings.qsl_call_band_prop_loc))
                {
                    ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL("1095" +
                            ADO_BASE.GetCon.strDatabaseType,
                        homecall, "", "", "", "", "", "", "", "", ""), ADO_BASE.DataBaseType.logger, true);
                }

                if ((clsQslSettings.qsl_call_band_mode))
                {
                    ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType,
                        clsADO_SQL_STRING.SET_SQL("1096" + ADO_BASE.GetCon.strDatabaseType, homecall, "", "", "", "", "", "", "", "", ""),
                        ADO_BASE.DataBaseType.logger, true);
                }

                DataTableReader clsADO = null;
                string sz = "0";

                {
                    // Query 1031 supplies count_qsl, and only the first row is read. With no rows
                    // the status stays "0"; otherwise it becomes, for example, "Not printed: 17".
                    clsADO = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, 1031, ADO_BASE.DataBaseType.logger);
                    if (clsADO.HasRows)
                    {
                        while (clsADO.Read())
                        {
                            sz = "Not printed: " + System.Convert.ToString(clsADO["count_qsl"]);
                            break;
                        }
                    }
                    clsADO.Close();
                    clsADO = null;
                }

                // The status string goes out through Raise_LOGGER_QSL_TABLE_UPDATE. On an
                // exception this event is not raised, and the error is only logged.
                publish_data.Raise_LOGGER_QSL_TABLE_UPDATE(sz, LoggerPointer);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("LAD.THREAD_UPDATE_QSL(" + ex + ")");
            }
        }
    }
}
