/*
 * Pulls reference data from web servers over HTTP, optionally through a user-configured proxy, and
 * turns it into local files and database rows: callsign/locator records, telnet cluster
 * connections, spot filters, a DXCC prefix file and an IOTA file. Nearly every download goes
 * through PULL_WEBPAGE, which returns either the page text or an error text instead of throwing,
 * so callers test the returned string before trusting it. UPDATE_CALLSIGNS_FROM_WEB and
 * AUTO_GET_NO_WEEKS share the timestamp file auto_UD.dat: the first writes it after a complete
 * pass, and the second reads it to choose how many weeks of records to request. CHECK_FOR_NEW_EXE
 * and GET_LATEST_EXE compare the running product version with the number the server returns, and
 * the latter also downloads the update programs. SILENT_UPDATE_STARTER runs the same update
 * methods on a background thread, and each thread writes a UTC-stamped line to
 * silent_call_update.txt.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Net;
using System.Data;
using System.Threading;

namespace Live_MUF
{
    class WebUpdates
    {
        /// <summary>
        /// Pairs one SQL statement with an update flag, so IMPORT_TELNET_CONNS can queue statements
        /// while it parses and run them afterwards in order; both places that queue one in this
        /// class pass false.
        /// </summary>
        public struct DXC_IMPORTS
        {
            public string strSql;
            public bool update;

            public DXC_IMPORTS(string strSql, bool update)
            {
                this.strSql = strSql;
                this.update = update;
            }
        }
        /// <summary>
        /// Replaced by a new Thread on every SILENT_UPDATE_STARTER call, so only the most recently
        /// created updater is referenced here.
        /// </summary>
        private Thread thrSilentUpdater;
        /// <summary>
        /// Set by CREATE_PROXY_LINK and read by PULL_WEBPAGE right after; it persists between
        /// requests, so when building a new proxy throws, the request gets the previous proxy, or
        /// null before any success.
        /// </summary>
        private WebProxy prxWebProxy;
        public static bool blnAppUpdate;
        private ADO_SQL_STRING clsADO_SQL_STRING = new ADO_SQL_STRING();
        /// <summary>
        /// Used both as the file name appended to the remote mini-html path and as the name of the
        /// local copy in strBaseWebUpdates.
        /// </summary>
        private string strTelnetFile = "telnet.html";
        private clsLiveMufCalcs clsMUF_CALCS = new clsLiveMufCalcs();
        /// <summary>
        /// Builds the proxy from the stored user details, converting the port text with
        /// Convert.ToInt32; any failure, such as a non-numeric port, is logged through ERR_HND and
        /// leaves prxWebProxy unchanged.
        /// </summary>
        private void CREATE_PROXY_LINK()
        {
            try
            {
                USER_THINGS.User_Details MyUserInfo = USER_THINGS.GetUserDetail;
                this.prxWebProxy = new WebProxy(MyUserInfo.strProxyName, Convert.ToInt32(MyUserInfo.strProxyPort));
                // Both sides of the non-short-circuit & are evaluated; credentials are attached
                // only when user name and password are both non-empty, with the domain passed as
                // stored, even if empty.
                if (MyUserInfo.strProxyUser.Length > 0 & MyUserInfo.strProxyPass.Length > 0)
                {
                    this.prxWebProxy.Credentials = new NetworkCredential(MyUserInfo.strProxyUser, MyUserInfo.strProxyPass, MyUserInfo.strProxyDomain);
                }
            }
            catch (Exception e)
            {
                ERROR_THINGS clsErr = new ERROR_THINGS();
                clsErr.ERR_HND("CREATE_PROXY_LINK(" + e.ToString() + ")");
            }
        }
        /// <summary>
        /// Fetches one URL with a GET and returns the whole body as a string; webtimeout is in
        /// milliseconds, as HttpWebRequest.Timeout expects. On any exception it returns text
        /// starting 'Web page Error() ' followed by the exception, so a caller that writes the
        /// result straight to disk stores that text as if it were data.
        /// </summary>
        private string PULL_WEBPAGE(string webpage, int webtimeout)
        {
            try
            {
                string pull_string_back = "";
                USER_THINGS.User_Details MyUserInfo = USER_THINGS.GetUserDetail;
                var wrGETURL = (HttpWebRequest)WebRequest.Create(webpage);

                wrGETURL.Timeout = webtimeout;
                wrGETURL.ContentType = "text/html";
                wrGETURL.KeepAlive = false;
                // The proxy is applied only when the port text is numeric and a proxy name is set;
                // otherwise the request keeps its own proxy setting.
                if (NUMBER_THINGS.IS_NUMBER(MyUserInfo.strProxyPort) & MyUserInfo.strProxyName.Length > 0)
                {
                    CREATE_PROXY_LINK();
                    wrGETURL.Proxy = prxWebProxy;
                }
                WebResponse result = wrGETURL.GetResponse();
                Stream objStream = result.GetResponseStream();
                // A StreamReader built without an encoding reads the body as UTF-8 unless a byte
                // order mark says otherwise, whatever charset the response declares.
                pull_string_back = new StreamReader(objStream).ReadToEnd();

                objStream.Close();
                result.Close();
                wrGETURL = null;
                return pull_string_back;
            }
            catch (Exception e)
            {
                ERROR_THINGS clsErr = new ERROR_THINGS();
                // Exceptions whose text contains this protocol-violation fragment skip the error
                // log, but the caller still receives the error text below.
                if (e.ToString().IndexOf("ver committed a protocol violation") == -1)
                {
                    clsErr.ERR_HND("PULL_WEBPAGE(" + webpage + "," + webtimeout.ToString() + "," + e.ToString() + ")");
                }
                return "Web page Error() " + e.ToString();
            }
        }//PU
        /// <summary>
        /// Public entry to PULL_WEBPAGE that supplies the user's configured page timeout;
        /// PULL_WEBPAGE already catches its own exceptions, so this catch mainly guards the timeout
        /// lookup.
        /// </summary>
        public string PASS_WEB_DATA_TO_PRIRARIX(string webpage)
        {
            try
            {
                return PULL_WEBPAGE(webpage, FORM_THINGS.GetBufferFont.intWebPageTimeOut);
            }
            catch (Exception e)
            {
                ERROR_THINGS clsErr = new ERROR_THINGS();
                clsErr.ERR_HND("PASS_WEB_DATA_TO_PRIRARIX(" + webpage + "," + e.ToString() + ")");
                return "Web page Error() " + e.ToString();
            }
        }//PASS..
        /// <summary>
        /// Downloads the callsign/locator list covering at least NoOfWeeks weeks, saves a cleaned
        /// copy locally, then parses it line by line and passes each valid record to
        /// Add_update_Callsign_Locator_only_database. It returns a report of updated records plus a
        /// summary count, or an error text if anything throws; doSilent suppresses the per-line
        /// progress messages and the two-second pause, but not the final summary.
        /// </summary>
        public string UPDATE_CALLSIGNS_FROM_WEB(int NoOfWeeks, bool doSilent = false)
        {
            try
            {
                string return_info = "";
                string strTemp = null;
                string call_db = null;
                string loc_db = null;
                string loc_24hrs_db = null;
                string loc_sql = null;
                int rec_count = 0;
                int rec_updated = 0;
                // A local calculator instance does the locator syntax checks in this method,
                // rather than the class field of the same name.
                var clsMUF_CALCS = new clsLiveMufCalcs();
                CALL_LOCS clsCall = new CALL_LOCS();
                // NoOfWeeks acts as a minimum: AUTO_GET_NO_WEEKS can widen it from the age of the
                // last successful run, and the result picks the remote file name, e.g. 2 gives
                // mini_call_loc_WK2.html.
                NoOfWeeks = AUTO_GET_NO_WEEKS(NoOfWeeks);
                var clsFile = new FILE_THINGS();
                // Quote cleanup before saving: each quote-comma-quote becomes a bare comma and the
                // remaining quotes are removed, so "AB1CD","FN42AA","xyz" is saved as
                // AB1CD,FN42AA,xyz. A failed download saves the error text instead, which is then
                // parsed like data.
                clsFile.WRITE_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseWebUpdates + "mini_call_loc_WK" + NoOfWeeks.ToString() + ".html", PULL_WEBPAGE(FILE_THINGS.clsFILE_PATHS.strWebMiniHtml + "mini_call_loc_WK" + NoOfWeeks.ToString() + ".html", FORM_THINGS.GetBufferFont.intWebPageTimeOut).Replace((Convert.ToChar(34).ToString() + "," + Convert.ToChar(34).ToString()), ",").Replace(Convert.ToChar(34).ToString(), ""), false);//cleanup and rewrite to local html
                try
                {
                    // Failures while raising progress messages are swallowed so the update carries
                    // on.
                    if (!doSilent)
                    {
                        publish_data.Raise_FORM_DATA("CALL UPDATES:" + FILE_THINGS.clsFILE_PATHS.strBaseWebUpdates + "mini_call_loc_WK" + NoOfWeeks.ToString() + " downloaded from central Db", "MAIN", "", "", 0);
                    }
                    if (!doSilent)
                    {
                        Thread.Sleep(2000);
                    }
                }
                catch { }
                var clsMM = new MemoryManagement();
                // The list is read back from the saved copy rather than from the downloaded
                // string, so parsing works on the cleaned text on disk.
                string[] strAllLines = System.IO.File.ReadAllLines(FILE_THINGS.clsFILE_PATHS.strBaseWebUpdates + "mini_call_loc_WK" + NoOfWeeks.ToString() + ".html");
                var STR_THING = new STRING_THINGS();
                // Each line needs at least two commas: the call is the text before the first
                // comma, the locator the text between the first and second, and the time field
                // everything after the second. A line with fewer commas makes WEB_STRING_SEARCH
                // throw, which ends the whole update in the outer catch before auto_UD.dat is
                // rewritten.
                for (int i = 0; i <= strAllLines.GetUpperBound(0); i++)
                {
                    strTemp = "";
                    rec_count++;
                    strTemp = (strAllLines[i]);
                    // Example: for AB1CD,FN42AA,rest the call is AB1CD and strTemp becomes
                    // FN42AA,rest; the next two steps split off FN42AA, passed through
                    // CHECK_LOCATOR_SYNTAX, and leave rest, trimmed, as the time field.
                    call_db = WEB_STRING_SEARCH(strTemp, 0, ",").Trim();//CALL
                    strTemp = WEB_STRING_SEARCH(strTemp, 1, ",");
                    loc_db = clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(WEB_STRING_SEARCH(strTemp, 0, ",")).Trim();//LOCATOR
                    strTemp = WEB_STRING_SEARCH(strTemp, 1, ",").Trim();
                    loc_24hrs_db = strTemp;
                    loc_sql = loc_24hrs_db;
                    // A record is stored only with a call longer than two characters, a
                    // six-character locator and a time field of exactly 19 characters; rejected
                    // lines still count towards rec_count. The non-short-circuit & evaluates all
                    // three tests.
                    if (call_db.Length > 2 & loc_db.Length == 6 & loc_sql.Length == 19)
                    {
                        // rec_updated and the report grow only when the database call returns
                        // true.
                        if (clsCall.Add_update_Callsign_Locator_only_database(call_db, loc_db, loc_sql, false))
                        {
                            return_info += STRING_THINGS.GetVb_Tab + call_db + "-" + loc_db + " " + loc_sql + " UPDATED" + STRING_THINGS.GetVb_CrLf;
                            rec_updated++;
                        }
                    }
                    try
                    {
                        if (!doSilent)
                        {
                            publish_data.Raise_FORM_DATA("Processing callsign / Locator " + rec_count, "MAIN", "", "", 0);
                        }
                    } catch { }

                }//i
                // The summary is raised even in silent mode, and the three-second pause before the
                // next message replaces it also runs when doSilent is true.
                try
                {
                    publish_data.Raise_FORM_DATA("Updated " + rec_updated + " callsign / Locator of " + rec_count + " total records. Live MUF calculator V7", "MAIN", "", "", 0);
                    Thread.Sleep(3000);
                    publish_data.Raise_FORM_DATA("Live MUF calculator V7", "MAIN", "", "", 0);
                } catch { }
                // The timestamp uses local time, matching the DateTime.Now that AUTO_GET_NO_WEEKS
                // compares it with, and is written only after every line was processed without an
                // exception.
                string sql_TimeDate = clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(System.DateTime.Now, "-", " ", ":", true);
                clsFile.WRITE_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseWebUpdates + "auto_UD.dat", sql_TimeDate, false);
                return return_info + "ADDED/UPDATED " + rec_updated + " CALL/LOC FROM " + rec_count + " RECORDS.";
            }
            catch (Exception e)
            {
                // Any exception, including one from a malformed line, is logged and returned as
                // text starting 'Web Update Error() '.
                ERROR_THINGS clsErr = new ERROR_THINGS();
                clsErr.ERR_HND("UPDATE_CALLSIGNS_FROM_WEB(" + e.ToString() + ")");
                return "Web Update Error() " + e.ToString();
            }           
        }//UPD
        /// <summary>
        /// Splits webdata at the first occurrence of Delimiter: jobType 0 returns the text to its
        /// left, jobType 1 the text after it, and any other jobType an empty string. Exactly one
        /// character is skipped after the match, so the split lines up only with single-character
        /// delimiters, as both callers pass.
        /// </summary>
        private string WEB_STRING_SEARCH(string webdata, int jobType, string Delimiter)
        {
            string return_info = "";
            return_info = "";
            if (jobType == 0)
            {
                // When the delimiter is absent, IndexOf gives -1 and Substring(0, -1) throws
                // ArgumentOutOfRangeException, which the calling method's catch handles.
                return_info = webdata.Substring(0, webdata.IndexOf(Delimiter));//returns left hand data
            }
            else if (jobType == 1)
            {
                // When the delimiter is absent, -1 + 1 gives 0 and the whole string comes back, so
                // "abc" yields "abc".
                return_info = webdata.Substring(webdata.IndexOf(Delimiter) + 1);//returns right hand data
            }
            return return_info;
        }//WEBSS
        /// <summary>
        /// Downloads a comma-separated list of telnet cluster connections and looks up each entry
        /// in the connections table by type and friendly name. It queues statements for entries not
        /// found and, when Update_Current is true, for found entries whose host or port differs.
        /// Statements run only after parsing completes, so no queued statement runs when parsing
        /// throws. username and password go into each new entry's statement, and dxcname replaces
        /// Replacer inside the type when it is longer than two characters.
        /// </summary>
        public string IMPORT_TELNET_CONNS(string username, string password, bool Update_Current, string dxcname, string Replacer, bool AD1C)
        {
            try
            {
                // When AD1C is true the list is fetched from the external muf.php address first;
                // if no local copy exists afterwards, AD1C is cleared so the strWebMiniHtml copy
                // is tried instead. The download result strings are ignored; only the file check
                // decides.
                if (AD1C)
                {
                    //download from dxcluster.info and extract to file
                    DOWNLOAD_FILE_FROM_INTERNET("https://www.dxcluster.info/telnet/muf.php", FILE_THINGS.clsFILE_PATHS.strBaseWebUpdates + strTelnetFile);
                    //if the above fails (or the others then use local)
                    if (!File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseWebUpdates + strTelnetFile))
                    {
                        AD1C = false;
                    }
                }
                if (!AD1C)
                {
                    DOWNLOAD_FILE_FROM_INTERNET(FILE_THINGS.clsFILE_PATHS.strWebMiniHtml + strTelnetFile,
                    FILE_THINGS.clsFILE_PATHS.strBaseWebUpdates + strTelnetFile);
                }
                string[] cell = null;
                string ttype = null;
                string name = null;
                string host = null;
                string port = null;
                string options = null;
                System.Collections.ArrayList CollSqlImports = new System.Collections.ArrayList();//--create an arraylist which will hold all sql statements
                string[] strAllLines = System.IO.File.ReadAllLines(FILE_THINGS.clsFILE_PATHS.strBaseWebUpdates + strTelnetFile);
                // One snapshot of the connection table is read before the loop and never
                // refreshed, so entries queued during parsing are not visible to later lookups,
                // and two identical new lines in the file are both queued.
                DataTable dtAllData = ADO_BASE.RETURN_DT_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, 65,
                    ADO_BASE.DataBaseType.spots, "", "", "", "", "", "", "", "", "", "");//get clean table
                DataRow[] MyDataRow = null;
                int import_int = 0;
                // Each data line is expected as type,name,host,port after removing '<br>' and the
                // outer whitespace; fields past the fourth are ignored.
                for (int i = 0; i <= strAllLines.GetUpperBound(0); i++)
                {//each cell is new record / field
                    cell = (strAllLines[i].Replace("<br>", "").Trim()).Split((Convert.ToChar(",")));
                    // Blank lines and lines starting with '<' are skipped; any other line with
                    // fewer than four comma fields throws IndexOutOfRangeException and ends the
                    // import through the outer catch.
                    if (cell[0].Length > 0 && cell[0].Substring(0, 1) != "<")
                    {
                        if (dxcname.Length > 2)
                        {
                            // Example: with Replacer 'XX' and dxcname 'ABC', the type 'XX' becomes
                            // 'ABC'; a dxcname of two characters or fewer leaves the type as
                            // listed.
                            ttype = cell[0].Trim().Replace(Replacer, dxcname);
                        }
                        else
                        {
                            ttype = cell[0].Trim();
                        }
                        name = cell[1].Trim();
                        host = cell[2].Trim();
                        port = cell[3];
                        // Single quotes are doubled so names containing an apostrophe cannot break
                        // the DataTable filter; LIKE without wildcards must match the whole name,
                        // and DataTable string comparison ignores case by default.
                        MyDataRow = dtAllData.Select("telnettype='" + ttype.Replace("'", "''") + "' and Friendly_Name like '" + name.Replace("'", "''") + "'");
                        if (MyDataRow.Length == 0)
                        {
                            options = "";
                            // The option checks run in sequence and each match overwrites options,
                            // so the last matching rule wins: a KS-type name containing both '-50'
                            // and '-LF' ends up with '5'. WWC gets a '/N' option carrying the
                            // username, and BBS gets 'PACKET'.
                            if (ttype == "WWC")
                            {
                                options = "/N " + username + " 14345";
                            }
                            // Substring(0, 2) throws when the type is shorter than two characters,
                            // which aborts the import through the outer catch.
                            if (ttype.Substring(0, 2) == "KS" & System.Convert.ToString(name).IndexOf("-50") > -1)
                            {
                                options = "1";//-50
                            }
                            if (ttype.Substring(0, 2) == "KS" & System.Convert.ToString(name).IndexOf("-144") > -1)
                            {
                                options = "2";//-144
                            }
                            if (ttype.Substring(0, 2) == "KS" & System.Convert.ToString(name).IndexOf("-mWave") > -1)
                            {
                                options = "3";//-mWave
                            }
                            if (ttype.Substring(0, 2) == "KS" & System.Convert.ToString(name).IndexOf("-JT65") > -1)
                            {
                                options = "4";// -JT65
                            }
                            if (ttype.Substring(0, 2) == "KS" & System.Convert.ToString(name).IndexOf("-LF") > -1)
                            {
                                options = "5";// -LF
                            }
                            if (ttype.Substring(0, 2) == "KS" & System.Convert.ToString(name).IndexOf("-6mReg3") > -1)
                            {
                                options = "6";// -6mReg3
                            }
                            if (ttype.Substring(0, 2) == "KS" & System.Convert.ToString(name).IndexOf("-6mReg2") > -1)
                            {
                                options = "7";//-6mReg2
                            }
                            if (ttype.Substring(0, 2) == "KS" & System.Convert.ToString(name).IndexOf("-2mReg2") > -1)
                            {
                                options = "8";// -2mReg2
                            }
                            if (ttype.Substring(0, 2) == "KS" & System.Convert.ToString(name).IndexOf("-2mReg3") > -1)
                            {
                                options = "9";// -2mReg3
                            }
                            if (ttype == "BBS")
                            {
                                options = "PACKET";
                            }
                            // The new entry is only queued here; nothing is written until the loop
                            // has finished.
                            CollSqlImports.Add(new DXC_IMPORTS(clsADO_SQL_STRING.SET_SQL("12" + ADO_BASE.GetCon.strDatabaseType,
                                ttype, name, host, port, username, password, options, "", "", ""), false));
                        }
                        else
                        {
                            // A failure while comparing an existing row is logged under
                            // UPDATE_EXISTING, and the loop continues with the next line.
                            try
                            {
                                // Precedence groups this as Update_Current && (same type & same
                                // name) && (host differs | port differs), all compared trimmed and
                                // lower-cased; a matched row with an unchanged host and port
                                // queues nothing.
                                if (Update_Current && Convert.ToString(MyDataRow[0]["TelnetType"]).Trim().ToLower() == ttype.Trim().ToLower() & Convert.ToString(MyDataRow[0]["Friendly_Name"]).Trim().ToLower() == name.Trim().ToLower() && (Convert.ToString(MyDataRow[0]["ip_host"]).Trim().ToLower() != host.Trim().ToLower() | Convert.ToString(MyDataRow[0]["port"]).Trim().ToLower() != port.Trim().ToLower()))
                                {
                                    CollSqlImports.Add(new DXC_IMPORTS(clsADO_SQL_STRING.SET_SQL("35" + ADO_BASE.GetCon.strDatabaseType,
                                    host, port,//setse
                                    ttype, name, "", "", "",
                                    "", "", ""), false));
                                }
                            }
                            catch (Exception e)
                            {
                                ERROR_THINGS clsErr = new ERROR_THINGS();
                                clsErr.ERR_HND("IMPORT_TELNET_CONNS.UPDATE_EXISTING(" + e.ToString() + ")");                                
                            }
                        }
                    }
                }
                // Queued statements run one at a time in file order, with a 5 ms pause between
                // them.
                foreach (DXC_IMPORTS a in CollSqlImports)
                {
                    ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, a.strSql,
                        ADO_BASE.DataBaseType.spots, false);
                    Thread.Sleep(5);
                    import_int++;
                }
                // The success text is returned once the loop finishes; whether each statement took
                // effect is left to EXECUTE_NO_RETURN_SQL_NO_THREAD.
                return "TELNET WEB IMPORT SUCCEEDED";
            }
            catch (Exception e)
            {
                ERROR_THINGS clsErr = new ERROR_THINGS();
                clsErr.ERR_HND("IMPORT_TELNET_CONNS(" + e.ToString() + ")");
                return "Telnet web Import Error() " + e.ToString();
            }
        }//SPOTS
        /// <summary>
        /// Asks the version service (RequestType=3) for the latest version and returns true when
        /// the number built from the running ProductVersion is lower than the number built from the
        /// reply; any exception gives false. timeout is passed straight to PULL_WEBPAGE, in
        /// milliseconds.
        /// </summary>
        public bool CHECK_FOR_NEW_EXE(int timeout)
        {
            try
            {
                string strUSER_Version = System.Windows.Forms.Application.ProductVersion;
                string strWEB_Version = null;
                double WEB_NumVersion = 0;
                double USER_NumVersion = 0;
                USER_THINGS.User_Details MyUserInfo = USER_THINGS.GetUserDetail;
                strWEB_Version = PULL_WEBPAGE(FILE_THINGS.clsFILE_PATHS.strWebPrirarixBase + "aspx_various/text_return_so.aspx?RequestType=3&DxCall=" +
                    MyUserInfo.strCallsign + "&DxLoc=" +
                    MyUserInfo.strLocator + "&DxDate=" +
                    clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(System.DateTime.UtcNow, "-", " ", ":", true) + "&Updater=" +
                    MyUserInfo.strCallsign + "&currentV=" + strUSER_Version.Replace(".", ""),
                    timeout).Trim();
                if (strWEB_Version.Length > 5)
                {
                    int pos = strWEB_Version.LastIndexOf("|") + 1;
                    if (pos > 0)
                    {
                        strWEB_Version = strWEB_Version.Substring(pos);
                    }
                    else
                    {
                        strWEB_Version = "";
                    }
                }
                WEB_NumVersion = NUMBER_THINGS.STR_TO_NUM(strUSER_Version.Replace(".", ""));
                USER_NumVersion = NUMBER_THINGS.STR_TO_NUM(strWEB_Version.Replace(".", ""));
                // True only when the cut reply is longer than five characters, the running number
                // is below the reply number and both exceed 1; with the example above, 7123 < 7124
                // gives true.
                if (strWEB_Version.Length > 5 & WEB_NumVersion < USER_NumVersion & USER_NumVersion > 1 & WEB_NumVersion > 1)
                {
                    return true;
                }
                return false;
            }
            catch
            {
                // Any exception returns false without logging.
                return false;
            }
        }//CH..
        /// <summary>
        /// Fetches a URL with the configured timeout and trims the result; because PULL_WEBPAGE
        /// returns failures as text, callers see 'Web page Error() ...' for network errors, and an
        /// empty string only when something else here throws.
        /// </summary>
        public string PULL_WEB_DXC_DATA(string webpath)
        {
            try
            {
                int timeOut = FORM_THINGS.GetBufferFont.intWebPageTimeOut;
                return PULL_WEBPAGE(webpath, timeOut).Trim();
            }
            catch
            {//catch error being thrown from get latest web data
                return "";
            }
        }//PULLWDXC
        /// <summary>
        /// Requests RequestType=5 from the host in ERROR_THINGS.NEW_USADB_ADDR over HTTPS, adding
        /// us_call as given after the user, time and version fields; it returns the trimmed reply
        /// or error text, and an empty string when the method itself throws.
        /// </summary>
        public string GET_USA_DB(string us_call)
        {
            ERROR_THINGS clsErr = new ERROR_THINGS();
            try
            {
                string strUSER_Version = System.Windows.Forms.Application.ProductVersion;               
                USER_THINGS.User_Details MyUserInfo = USER_THINGS.GetUserDetail;
                return PULL_WEBPAGE("https://" + ERROR_THINGS.NEW_USADB_ADDR + "/aspx_various/text_return_so.aspx?RequestType=5&DxCall=" +
                    MyUserInfo.strCallsign + "&DxLoc=" +
                    MyUserInfo.strLocator + "&DxDate=" +
                    clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(System.DateTime.UtcNow, "-", " ", ":", true) + "&Updater=" +
                    MyUserInfo.strCallsign + "&currentV=" + strUSER_Version.Replace(".", "") + "&uscall=" + us_call,
                    FORM_THINGS.GetBufferFont.intWebPageTimeOut).Trim();
            }
            catch (Exception e)
            {
                clsErr.ERR_HND("webupdates.GET_USA_DB(" + e.ToString() + ")");
                return "";
            }
        }//GETUSADB
        /// <summary>
        /// Repeats the CHECK_FOR_NEW_EXE version query and, when the reply number is higher than
        /// the running number, downloads lm_updater.exe and then the program named by
        /// FILE_THINGS.strUPDATE_EXE into strBaseMufPath. It always answers with a message for the
        /// user rather than a status code.
        /// </summary>
        public string GET_LATEST_EXE()
        {

            ERROR_THINGS clsErr = new ERROR_THINGS();
            try
            {
                string strUSER_Version = System.Windows.Forms.Application.ProductVersion;
                string strWEB_Version = null;
                double WEB_NumVersion = 0;
                double USER_NumVersion = 0;
                USER_THINGS.User_Details MyUserInfo = USER_THINGS.GetUserDetail;
                strWEB_Version = PULL_WEBPAGE(FILE_THINGS.clsFILE_PATHS.strWebPrirarixBase + "aspx_various/text_return_so.aspx?RequestType=3&DxCall=" +
                    MyUserInfo.strCallsign + "&DxLoc=" +
                    MyUserInfo.strLocator + "&DxDate=" +
                    clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(System.DateTime.UtcNow, "-", " ", ":", true) + "&Updater=" +
                    MyUserInfo.strCallsign + "&currentV=" + strUSER_Version.Replace(".", ""),
                    FORM_THINGS.GetBufferFont.intWebPageTimeOut).Trim();
                // Same cut as in CHECK_FOR_NEW_EXE: the text after the last '|' for replies longer
                // than five characters, and empty when there is no '|'.
                if (strWEB_Version.Length > 5)
                {
                    int pos = strWEB_Version.LastIndexOf("|") + 1;
                    if (pos > 0)
                    {
                        strWEB_Version = strWEB_Version.Substring(pos);
                    }
                    else
                    {
                        strWEB_Version = "";
                    }
                }
                WEB_NumVersion = NUMBER_THINGS.STR_TO_NUM(strUSER_Version.Replace(".", ""));
                USER_NumVersion = NUMBER_THINGS.STR_TO_NUM(strWEB_Version.Replace(".", ""));

                 // A reply that is too short or has no '|' fails this test and goes to the final
                 // else, which reports an unreadable server version.
                 if (strWEB_Version.Length > 5)
                {
                    // The updater program is fetched first; DOWNLOAD_FILE_FROM_INTERNET returns
                    // errors as text, so a failed updater download is not seen here and the main
                    // download still runs.
                    if (USER_NumVersion > WEB_NumVersion & USER_NumVersion > 1 & WEB_NumVersion > 1)
                    {
                        try
                        {
                            DOWNLOAD_FILE_FROM_INTERNET(FILE_THINGS.clsFILE_PATHS.strWebExeUpdatePath + "lm_updater.exe", FILE_THINGS.clsFILE_PATHS.strBaseMufPath + "lm_updater.exe");
                        }
                        catch (Exception e)
                        {
                            clsErr.ERR_HND("GET_LATEST_EXE.lm_updater_failed_to_download(" + e.ToString() + ")");
                        }
                    }
                    if (USER_NumVersion > WEB_NumVersion & USER_NumVersion > 1 & WEB_NumVersion > 1)
                    {
                        // Because of &&, the main download is skipped entirely when mono_linux is
                        // true and the method returns the ready message; otherwise a result
                        // containing 'Unable to download file' returns the failure text.
                        if (USER_THINGS.GetUserDetail.mono_linux == false && DOWNLOAD_FILE_FROM_INTERNET(FILE_THINGS.clsFILE_PATHS.strWebExeUpdatePath + FILE_THINGS.strUPDATE_EXE, FILE_THINGS.clsFILE_PATHS.strBaseMufPath + FILE_THINGS.strUPDATE_EXE).IndexOf("Unable to download file") > - 1)
                        {
                            return "FAILED UPDATE WHILE TRYING TO DOWNLOAD " + FILE_THINGS.clsFILE_PATHS.strWebExeUpdatePath + FILE_THINGS.strUPDATE_EXE;
                        }
                        return "UPDATED FILE AVAILABLE, V7_updates.exe has been saved in " + FILE_THINGS.clsFILE_PATHS.strBaseMufPath + STRING_THINGS.GetVb_CrLf + STRING_THINGS.GetVb_CrLf +
                            " Click on the button again to execute the update (RUN UPDATE), you will terminate your current live muf app. The update will run, you will need to click on extract and overwrite older files with the updated files PLEASE MAKE SURE LIVE MUF HAS CLOSED BEFORE EXTRACTING FILES!" +
                            STRING_THINGS.GetVb_CrLf + "After this is complete live MUF should restart. " +
                            STRING_THINGS.GetVb_CrLf + "If the updater fails then you will have to restart Live MUF manually." + STRING_THINGS.GetVb_CrLf + "Linux users, you will need to go to file/exit to close Live MUF and then the update will start.";
                    }
                    // Reached when the reply number is not higher than the running one, which
                    // includes an older server version, as long as both numbers exceed 1.
                    if (USER_NumVersion > 1 & WEB_NumVersion > 1)
                    {
                        return "FAILED UPDATE, exe file is the same, so nothing to do :-)";
                    }
                }
                else
                {
                    // Logged under a fixed tag; the returned message asks the user to retry and
                    // gives a support contact.
                    clsErr.ERR_HND("GET_LATEST_EXE(v7_exe.asp)");
                    return "FAILED UPDATE, error reading date stamp on the remote file (try again as the server might be busy. As a last resort email: support@" + ERROR_THINGS.NEW_WEB_ADDR + " ).";
                }
                // Reached when either version number is 1 or less.
                return "??";
            }
            catch (Exception e)
            {
                clsErr.ERR_HND("GET_LATEST_EXE(" + e.ToString() + ")");
                return "FAILED UPDATE, see error log for details";
            }
        }//exe version control
        /// <summary>
        /// Saves webpage to CopyTofile with WebClient and returns a description instead of
        /// throwing: text starting 'File ' on success, and 'Unable to download file ' plus the URL
        /// on any failure, which GET_LATEST_EXE detects with IndexOf. The client is disposed in
        /// finally on both paths.
        /// </summary>
        public string DOWNLOAD_FILE_FROM_INTERNET(string webpage, string CopyTofile)
        {
            var myWebClient = new WebClient();
            try
            {
                myWebClient.DownloadFile(webpage, CopyTofile);
                return "File " + webpage + " downloaded to " + CopyTofile;
            }
            catch
            {
                return "Unable to download file " + webpage;
            }
            finally
            {
                myWebClient.Dispose();
            }
        }//downlaod file
        /// <summary>
        /// Downloads the spot filter list, saves a cleaned copy, and adds each valid entry through
        /// SET_SQL statements run directly against the spots database. When DeleteCurrent is true,
        /// a clearing statement runs once before the first entry is added; when it is false, the
        /// per-entry statement keyed on the blocked text runs before each add.
        /// </summary>
        public string UPDATE_SPOT_FILTER_FROM_WEB(bool DeleteCurrent)
        {
            try
            {

                string strTemp = null;
                string return_info = "";
                string cand = null;
                string cand_to_block = null;
                string ADIF_cand = null;
                int rec_count = 0;
                int rec_updated = 0;
                var STR_THING = new STRING_THINGS();
                var clsFile = new FILE_THINGS();
                // Each quote-comma-quote becomes a tab and the remaining quotes are removed, so
                // "AB","XYZ1","ABC" is saved as AB, XYZ1 and ABC separated by tabs.
                clsFile.WRITE_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseWebUpdates + "spot_filter.html", PULL_WEBPAGE(FILE_THINGS.clsFILE_PATHS.strWebMiniHtml + "spot_filter.html", FORM_THINGS.GetBufferFont.intWebPageTimeOut).Replace((Convert.ToChar(34).ToString() + "," + Convert.ToChar(34).ToString()), STRING_THINGS.GetVb_Tab).Replace(Convert.ToChar(34).ToString(), ""), false);
                string[] strAllLines = System.IO.File.ReadAllLines(FILE_THINGS.clsFILE_PATHS.strBaseWebUpdates + "spot_filter.html");
                // Each line needs at least two tabs; a line with fewer makes WEB_STRING_SEARCH
                // throw, and the catch ends the import after the statements for earlier lines have
                // already run.
                for (int i = 0; i <= strAllLines.GetUpperBound(0); i++)
                {
                    strTemp = "";
                    rec_count++;
                    strTemp = (strAllLines[i]);
                    cand = WEB_STRING_SEARCH(strTemp, 0, STRING_THINGS.GetVb_Tab).Trim();
                    strTemp = WEB_STRING_SEARCH(strTemp, 1, STRING_THINGS.GetVb_Tab);
                    // The blocked text goes through PAD_QUOTES before the length test, so the test
                    // applies to the padded form.
                    cand_to_block = clsADO_SQL_STRING.PAD_QUOTES(WEB_STRING_SEARCH(strTemp, 0, STRING_THINGS.GetVb_Tab).Trim());
                    strTemp = WEB_STRING_SEARCH(strTemp, 1, STRING_THINGS.GetVb_Tab).Trim();
                    ADIF_cand = strTemp;
                    // An entry is kept when the first field has at least two characters and the
                    // other two at least three each; rejected lines are still listed in the report
                    // as NOT ADDED.
                    if (cand.Length > 1 & cand_to_block.Length > 2 & ADIF_cand.Length > 2)//filter the junk
                    {
                        // rec_count counts every line, rejected ones included, so the clearing
                        // statement runs only if the file's very first line passes the filter
                        // above.
                        if (DeleteCurrent &&  rec_count == 1)
                        {
                            //clear out the current filtered calls list
                            ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL("8" + ADO_BASE.GetCon.strDatabaseType, "", "", "", "", "", "", "", "", "", ""),
                               ADO_BASE.DataBaseType.spots, false);
                        } else if (!DeleteCurrent)
                        {
                            //clears an entry before an attempt to add it
                            ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL("6" + ADO_BASE.GetCon.strDatabaseType, cand_to_block, "", "", "", "", "", "", "", "", ""),
                            ADO_BASE.DataBaseType.spots, false);
                        }                       
                        //then add the new list allowing for real time adds
                        ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL("7" +
                            ADO_BASE.GetCon.strDatabaseType, cand, cand_to_block, ADIF_cand, "", "", "", "", "", "", ""), ADO_BASE.DataBaseType.spots, false);                        
                        // Every accepted line is reported as ADDED without checking the
                        // statements' results.
                        return_info += STRING_THINGS.GetVb_Tab + cand + "-" + cand_to_block + " " + ADIF_cand + " ADDED" + STRING_THINGS.GetVb_CrLf;//return_info
                        rec_updated++;
                    }
                    else
                    {
                        return_info += STRING_THINGS.GetVb_Tab + cand + "-" + cand_to_block + " " + ADIF_cand + " NOT ADDED" + STRING_THINGS.GetVb_CrLf;//return_info
                    }

                }
                return return_info + "IMPORTED " + rec_updated + " SPOT FILTERS FROM " + rec_count + " RECORDS.";

            }
            catch (Exception e)
            {
                ERROR_THINGS clsErr = new ERROR_THINGS();
                clsErr.ERR_HND("UPDATE_SPOT_FILTER_FROM_WEB(" + e.ToString() + ")");
                return "Web Update Error() " + e.ToString();
            }
        }//spots
        /// <summary>
        /// Downloads wpx.html and, if it contains control character 7 or '!', saves it as
        /// wpxloc.dat with tabs removed and reloads prefix data through
        /// SHARED_MAPPING.clsMappingData.LOAD_PREFIX_FILE.
        /// </summary>
        public string UPDATE_DXCC_FILE_FROM_WEB()
        {
            try
            {
                string returnData = PULL_WEBPAGE(FILE_THINGS.clsFILE_PATHS.strWebMiniHtml + "wpx.html", FORM_THINGS.GetBufferFont.intWebPageTimeOut);
                // A reply with neither marker is returned after 'Error...' and leaves wpxloc.dat
                // as it was.
                if (returnData.IndexOf(Convert.ToChar(7)) == -1 & returnData.IndexOf("!") == -1)
                {
                    return "Error..." + STRING_THINGS.GetVb_CrLf + returnData;
                }
                else
                {
                    var clsFile = new FILE_THINGS();
                    clsFile.WRITE_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathMapping + "wpxloc.dat", returnData.Replace(STRING_THINGS.GetVb_Tab, ""), false);
                    // wpxloc.dat is rewritten either way, but when wpxloc_ME.dat exists, that file
                    // is the one loaded and the message says the new file was ignored.
                    if (System.IO.File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseMufPathMapping + "wpxloc_ME.dat"))
                    {
                        SHARED_MAPPING.clsMappingData.LOAD_PREFIX_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathMapping + "wpxloc_ME.dat");//when us me file exists it over rides the web file
                        return "IMPORTING NEW DXCC FILE IGNORED AS wpxloc_ME.dat EXISTS";
                    }
                    else
                    {
                        SHARED_MAPPING.clsMappingData.LOAD_PREFIX_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathMapping + "wpxloc.dat");//loads only the std file
                        return "IMPORTING NEW DXCC FILE SUCCESSFUL";
                    }

                }
            }
            catch (Exception e)
            {
                ERROR_THINGS clsErr = new ERROR_THINGS();
                clsErr.ERR_HND("UPDATE_DXCC_FILE_FROM_WEB(" + e.ToString() + ")");
                return "Web Update Error() " + e.ToString();
            }
        }//dxcc
        /// <summary>
        /// Downloads iota.html and, if it contains '|', saves it as iota.dat; unlike the DXCC
        /// update, nothing is reloaded here, and the result text only reports whether iota_ME.dat
        /// exists.
        /// </summary>
        public string UPDATE_IOTA_FILE_FROM_WEB()
        {
            try
            {
                string returnData = PULL_WEBPAGE(FILE_THINGS.clsFILE_PATHS.strWebMiniHtml + "iota.html", FORM_THINGS.GetBufferFont.intWebPageTimeOut);
                if (returnData.IndexOf("|") == -1)
                {
                    return "Error..." + STRING_THINGS.GetVb_CrLf + returnData;
                }
                else
                {
                    var clsFile = new FILE_THINGS();
                    clsFile.WRITE_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathMapping + "iota.dat", returnData, false);
                    if (System.IO.File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseMufPathMapping + "iota_ME.dat"))
                    {
                        return "IMPORTING NEW IOTA FILE IGNORED AS iota_ME.dat EXISTS";
                    }
                    else
                    {
                        return "IMPORTING NEW IOTA FILE SUCCESSFUL";
                    }

                }
            }
            catch (Exception e)
            {
                ERROR_THINGS clsErr = new ERROR_THINGS();
                clsErr.ERR_HND("UPDATE_IOTA_FILE_FROM_WEB(" + e.ToString() + ")");
                return "Web Update Error() " + e.ToString();
            }
        }//iota
        /// <summary>
        /// Starts one background updater thread: callsonly true runs STARTUP_UPDATE_THREAD (a
        /// one-week callsign update plus the DXCC file), and false runs SILENT_UPDATE_THREAD
        /// (callsigns, spot filters, DXCC). Any exception while creating or starting the thread is
        /// swallowed, so the caller gets no sign of failure.
        /// </summary>
        public void SILENT_UPDATE_STARTER(bool callsonly = false)
        {
            try
            {
                if (callsonly)
                {
                    thrSilentUpdater = new Thread(new ThreadStart(STARTUP_UPDATE_THREAD));
                }
                else
                {
                    thrSilentUpdater = new Thread(new ThreadStart(SILENT_UPDATE_THREAD));
                }
                thrSilentUpdater.Priority = APP_THINGS.GetPriority("APP", ThreadPriority.Normal, true);
                // As a background thread it does not keep the process alive if the application
                // exits mid-update.
                thrSilentUpdater.IsBackground = true;
                try
                {
                    if (thrSilentUpdater.IsAlive)
                        return;
                }
                catch
                { }
                thrSilentUpdater.Start();
            }
            catch
            { }
        }//SILENT UPDATE
        /// <summary>
        /// Waits one second, then runs a silent callsign update with a one-week minimum.
        /// </summary>
        private void STARTUP_UPDATE_THREAD()
        {
            try
            {
                Thread.Sleep(1000);
                UPDATE_CALLSIGNS_FROM_WEB(1, true);
            }
            catch
            { }
            // Kept in its own try so the DXCC refresh and the UTC-stamped log line, ending in 'z',
            // still run after a callsign failure.
            try{
                UPDATE_DXCC_FILE_FROM_WEB();
                var clsFile = new FILE_THINGS();
                clsFile.WRITE_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseWebUpdates + "silent_call_update.txt",
                    "SILENT UPDATE DATE: " + clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(System.DateTime.UtcNow, "-", " ", ":", true) + "z" + STRING_THINGS.GetVb_CrLf, true);
            }        
            catch
            { }
        }
        /// <summary>
        /// Picks the week window for UPDATE_CALLSIGNS_FROM_WEB from the days since the stored
        /// timestamp, never going below NoOfWeeks*7-1 days. With NoOfWeeks 1: ten days since the
        /// last run stays 10 and gives 2 weeks, half a day is raised to 6 and gives 1 week, and 40
        /// days gives 8. With NoOfWeeks 4 and 3 days, the floor of 27 days gives 4.
        /// </summary>
        private int AUTO_GET_NO_WEEKS(int NoOfWeeks)
        {
            try
            {
                //returns how many weeks into the past the app asks the website for in the web file containing call, locator, date
                //the last update time is stored in the file strBaseWebUpdates auto_UD.dat
                //the values returned are 1,2,3,4,8,26,52 or 99 weeks
                //if the last update is 364 days or more ago (or unknown) it defaults to 99 weeks
                var clsFile = new FILE_THINGS();
                var ADO_SQL_STRING = new ADO_SQL_STRING();
                string strWebDate = null;
                double daysdif = 0;
                int returnweeks = 0;             
                if (System.IO.File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseWebUpdates + "auto_UD.dat"))
                {
                    strWebDate = clsFile.READ_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseWebUpdates + "auto_UD.dat");
                    if (!STRING_THINGS.IS_DATE(strWebDate))
                    {
                        //make up an old date if the file is corrupt
                        strWebDate = "2004-04-19 10:21:11";
                    }
                    // Math.Abs makes a timestamp in the future count the same as one that far in
                    // the past.
                    daysdif = Math.Abs(Convert.ToDateTime(strWebDate).Subtract(DateTime.Now).TotalDays);
                    //can't be less than noofweeks variable passed to this function
                    if (NoOfWeeks * 7 -1 > daysdif)
                    {
                        daysdif = NoOfWeeks * 7 - 1;//minus 1 is used so that if the app is left open for 24 hours and NoOfWeeks is one this option is used
                    }
                    if (daysdif < 7)
                    {
                        returnweeks = 1;//1 week
                    }
                    else if (daysdif < 14)
                    {
                        returnweeks = 2;//2 weeks
                    }
                    else if (daysdif < 21)
                    {
                        returnweeks = 3;//3 weeks
                    }
                    else if (daysdif < 28)
                    {
                        returnweeks = 4;//4 weeks
                    }
                    else if (daysdif < 56)
                    {
                        returnweeks = 8;//2months
                    }                   
                    else if (daysdif < 182)
                    {
                        returnweeks = 26;//6months
                    }
                    else if (daysdif < 364)
                    {
                        returnweeks = 52;//1year
                    }
                    else
                    {
                        returnweeks = 99;//99weeks
                    }
                }
                else
                {
                    returnweeks = 99;//99weeks
                }
                return returnweeks;
            }
            catch (Exception e)
            {
                ERROR_THINGS clsErr = new ERROR_THINGS();
                clsErr.ERR_HND("AUTO_GET_NO_WEEKS(" + e.ToString() + ")");
                // Any exception is logged and returns 1 week, whatever NoOfWeeks was.
                return 1;
            }
        }

        /// <summary>
        /// Waits one second, runs the callsign and spot filter updates either with their reports
        /// logged or silently, and then refreshes the DXCC file in both cases. The outer catch
        /// swallows everything, so the thread ends quietly on any failure.
        /// </summary>
        private void SILENT_UPDATE_THREAD()//update thread
        {
            try
            {
                Thread.Sleep(1000);
                var clsFile = new FILE_THINGS();
                var usData = USER_THINGS.GetUserWindow;
                var clsMM = new MemoryManagement();
                // In logging mode the callsign update runs with doSilent false, so its progress
                // messages and pauses appear. Operands are evaluated left to right, so the
                // timestamp is taken before either update starts, and both reports go into one
                // write after they finish.
                if (usData.chkLogSilentToFile)
                {
                    clsFile.WRITE_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseWebUpdates + "silent_call_update.txt",
                        "SILENT UPDATE DATE: " + clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(System.DateTime.UtcNow, "-", " ", ":", true) + "z" +
                        STRING_THINGS.GetVb_CrLf + UPDATE_CALLSIGNS_FROM_WEB(1) + STRING_THINGS.GetVb_CrLf +
                        UPDATE_SPOT_FILTER_FROM_WEB(false) +
                        STRING_THINGS.GetVb_CrLf + STRING_THINGS.GetVb_CrLf, true);
                }
                else
                {
                    // Silent mode wraps each step in its own try so a failure in one does not skip
                    // the next, and calls FlushMemory(0) between steps.
                    try
                    {
                        UPDATE_CALLSIGNS_FROM_WEB(1, true);
                    }
                    catch { }
                    clsMM.FlushMemory(0);
                    try
                    {
                        UPDATE_SPOT_FILTER_FROM_WEB(false);
                    }
                    catch { }
                    clsMM.FlushMemory(0);
                 try{
                      clsFile.WRITE_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseWebUpdates + "silent_call_update.txt",
                                      "SILENT UPDATE DATE: " + clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(System.DateTime.UtcNow, "-", " ", ":", true) + "z" +
                                      STRING_THINGS.GetVb_CrLf, true);
                  }
                    catch
                    { }
                    clsMM.FlushMemory(0);
                }
                // The DXCC refresh runs after either branch; its own catch turns failures into a
                // returned text, which is discarded here.
                UPDATE_DXCC_FILE_FROM_WEB();
                clsMM.FlushMemory(0);
            }
            catch
            {
            }
        }
    }
}
