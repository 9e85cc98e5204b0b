/*
 * Routes SQL work to one of four engine classes chosen by a one-letter type code ("m" ADO_MYSQL,
 * "a" ADO_ACCESS, "s" ADO_SQLSERVER, "q" ADO_SQLite), creating a fresh engine object for each
 * call. The shared connection settings live as element 0 of a static list and are read or replaced
 * as a whole through GetCon under a lock. The query dispatchers first check APP_SHUTDOWN, then log
 * any exception through ERROR_THINGS and return false or null instead of throwing. Maintenance
 * routines built on these dispatchers swap in a downloaded logger file, move from the "a" engine
 * to SQLite, widen locator and callsign columns, purge listed callsigns and run index scripts.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace Live_MUF
{
    /// <summary>
    /// Every member is static apart from the nested types, so the whole program shares one settings
    /// list and one set of flags; there is no per-instance state.
    /// </summary>
    public class ADO_BASE
    {
        /// <summary>
        /// Names for keys of the ADO_SQL_STRING.SET_SQL catalogue.
        /// </summary>
        public static class SQL_ENumber
        {
            public const int iINSERT_DOWNLOADED_CALLSIGN_RETURN_IDS = 67;
            public const int iCHECK_TOTAL_LOCATORS_MADE_ON_SOTARef_FOR_BAND = 1019;
        }

        /// <summary>
        /// Provider name of the Jet 4.0 OLE DB engine.
        /// </summary>
        public const string strJetOle = "Microsoft.Jet.Oledb.4.0";
        /// <summary>
        /// When true, each of the five query dispatchers below returns false or null at once,
        /// before any engine object is created. DISCONNECT_DATABASE and the maintenance routines do
        /// not test it themselves; they only feel it through the dispatchers they call.
        /// </summary>
        public static bool APP_SHUTDOWN = false;

        /// <summary>
        /// Set true on entry and false on exit by SET_ANN_LENGTH, DELETE_DERIVED_LOCATORS and
        /// SET_LOCATOR_LENGTH, in both their success paths and their catch blocks. Nothing in this
        /// class reads it.
        /// </summary>
        public static bool dbLocked = false;
        /// <summary>
        /// Static field initializers run in textual order, so this runs before arrDataConnections
        /// is assigned. ALLOW_LOGGER therefore sees null and enablelogger starts false. Moving
        /// these declarations would change that starting value.
        /// </summary>
        public static bool enablelogger = ALLOW_LOGGER();

        /// <summary>
        /// Returns true only when the settings list exists, has at least one entry, and its
        /// database type is neither null nor "a". Any exception gives false. If GetCon fails it
        /// returns a default struct whose type is null, so that case also ends in false.
        /// </summary>
        private static bool ALLOW_LOGGER()
        {
            try
            {
                //REM QUICK CHECK ON CONNECTIONS DETAILS
                if (arrDataConnections is null)
                {
                    return false;
                }

                if (arrDataConnections.Count == 0)
                {
                    return false;
                }

                if (ADO_BASE.GetCon.strDatabaseType is null)
                {
                    return false;
                }

                if (ADO_BASE.GetCon.strDatabaseType == "a")
                {
                    return false;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Holds CONN_SETTINGS objects. Only index 0 is ever read or written, through GetCon, so
        /// any further entries would be ignored.
        /// </summary>
        private static ArrayList arrDataConnections = SetNames();

        /// <summary>
        /// Builds the one-entry list named "MYLIST" with blank placeholder settings, which later
        /// code replaces through GetCon's setter. If construction throws, an empty list is returned
        /// instead. GetCon's index 0 then throws on every access, and each of those calls is logged
        /// and yields a default struct.
        /// </summary>
        private static ArrayList SetNames()
        {
            try
            {
                // Arguments are positional in constructor order. So 150, 200 and 600 land in
                // CMD_TIMEOUT, CONN_TIMEOUT and CONN_LIFETIME, and 1 and 50 in MINPOOL and
                // MAXPOOL. The last four set pooling on, compression off, reset on and
                // strSynchronous to "off". The database type is the empty string, so no dispatcher
                // branch matches until real settings are stored.
                ArrayList NAMES = new ArrayList() { new CONN_SETTINGS("MYLIST", new sqlConnectData("", "", "", "", "", 0, 0, false, "", true, "", "", "", false, "", 150, 200, 600, "", 1, 50, true, false, true, "off")) };

                return NAMES;
            }
            catch
            {
                return new ArrayList();
            }
        }

        /// <summary>
        /// A value type: GetCon hands back a copy, so assigning a field of that copy changes
        /// nothing stored. Callers must change the copy and assign it back through GetCon, as
        /// DOWNLOAD_LOGGER does.
        /// </summary>
        public struct sqlConnectData
        {
            public string strSqlServerName;
            public string strSqlServerDb;
            public string strSqlUserName;
            public string strSqlPassword;
            /// <summary>
            /// One-letter engine code tested by the dispatchers: "m", "a", "s" or "q". Any other
            /// value, including the empty string or null, matches no branch, so the dispatchers
            /// return their initial false or null.
            /// </summary>
            public string strDatabaseType;
            public int intSqlPortNo;
            public int intSqlOptions;
            public bool blnSSPI;
            public string strDrivername;
            public bool boolReadWrite;
            /// <summary>
            /// File paths for the call/locator, spots and logger databases. The SQLite move sets
            /// the first two to .db3 files under LM_SQLite, and DOWNLOAD_LOGGER sets the logger
            /// path.
            /// </summary>
            public string strDbPathCall;
            public string strDbPathSpots;
            public string strDbPathLogger;
            public string strSqlLoggerName;
            public bool boolUseLogger;

            public int CMD_TIMEOUT;
            public int CONN_TIMEOUT;
            public int CONN_LIFETIME;
            public string MY_MC;
            public int MINPOOL;
            public int MAXPOOL;
            public bool DB_POOL;
            public bool DB_COMPRESS;
            public bool CONN_RESET;
            public string strSynchronous;

            /// <summary>
            /// Parameter order differs from the field order: strSqlLoggerName, boolUseLogger and
            /// strDbPathLogger come after strDbPathSpots in that sequence. Positional callers such
            /// as SetNames and the SQLite migration must follow this constructor order.
            /// </summary>
            public sqlConnectData(string strSqlServerName, string strSqlServerDb, string strSqlUserName, string strSqlPassword, string strDatabaseType, int intSqlPortNo, int intSqlOptions, bool blnSSPI, string strDrivername, bool boolReadWrite, string strDbPathCall, string strDbPathSpots, string strSqlLoggerName, bool boolUseLogger, string strDbPathLogger, int CMD_TIMEOUT, int CONN_TIMEOUT, int CONN_LIFETIME, string MY_MC, int MINPOOL, int MAXPOOL, bool DB_POOL, bool DB_COMPRESS, bool CONN_RESET, string strSynchronous)
            {
                this.strSqlServerName = strSqlServerName;
                this.strSqlServerDb = strSqlServerDb;
                this.strSqlUserName = strSqlUserName;
                this.strSqlPassword = strSqlPassword;

                this.strDatabaseType = strDatabaseType;
                this.intSqlPortNo = intSqlPortNo;
                this.intSqlOptions = intSqlOptions; //4 required for SQL server
                this.blnSSPI = blnSSPI;
                this.strDrivername = strDrivername;
                this.boolReadWrite = boolReadWrite;
                this.strDbPathCall = strDbPathCall;
                this.strDbPathSpots = strDbPathSpots;
                this.strSqlLoggerName = strSqlLoggerName;
                this.boolUseLogger = boolUseLogger;
                this.strDbPathLogger = strDbPathLogger;
                //SQLite/WRITE CACHING

                this.CMD_TIMEOUT = CMD_TIMEOUT;               //'CMD WAIT TIME
                this.CONN_TIMEOUT = CONN_TIMEOUT;             //'CONNECTION OPEN TIME
                this.CONN_LIFETIME = CONN_LIFETIME;           //'SECONDS BETWEEN CLOSURE OF CONNECTION
                // Filled from the local machine name in upper case, whatever is passed as the
                // MY_MC argument.
                this.MY_MC = Environment.MachineName.ToUpper();             //'THIS MACHINE NAME 
                this.MINPOOL = MINPOOL;                     //'MINIMUM ALLOWED POOLS
                this.MAXPOOL = MAXPOOL;                     //'MAXIMUM ALLOWED POOLS
                this.DB_POOL = DB_POOL;                     //'USE CONNECTION POOLING
                this.DB_COMPRESS = DB_COMPRESS;             //'KEEP COMPRESSION OFF
                this.CONN_RESET = CONN_RESET;               //'LEAVE CONNECTION ALIVE FOR REUSE (SET TO FALSE FOR POOLING TO TRUE FOR NO POOLING)
                this.strSynchronous = strSynchronous;         // 'set to default sync
            }
        }

        /// <summary>
        /// Pairs a connection name with its settings. Because this is a class held by reference in
        /// the list, assigning its SqlDataConnections field updates the stored entry in place.
        /// </summary>
        private class CONN_SETTINGS
        {
            internal string strConnName;
            internal sqlConnectData SqlDataConnections;

            public CONN_SETTINGS(string strConnName, sqlConnectData SqlDataConnections)
            {
                this.strConnName = strConnName;
                this.SqlDataConnections = SqlDataConnections;
            }
        }

        /// <summary>
        /// The single point of access to the shared settings. Get returns a copy of entry 0, and
        /// set overwrites entry 0 with a whole new struct. Each access takes the list's SyncRoot
        /// lock on its own, so the lock is held for the get and the set separately.
        /// </summary>
        public static sqlConnectData GetCon
        {
            get
            {
                try
                {
                    lock (arrDataConnections.SyncRoot)
                    {
                        // The as-cast yields null for an element that is not CONN_SETTINGS. The
                        // member access then throws, and the catch below turns that into a logged
                        // default struct, as it does for an empty list.
                        return (arrDataConnections[0] as CONN_SETTINGS).SqlDataConnections;
                    }
                }
                catch (Exception ex)
                {
                    ERROR_THINGS error_handler = new ERROR_THINGS();
                    error_handler.ERR_HND("ADO.GetCon.GET(" + ex.ToString() + ")");
                    // A default struct has null strings, zero numbers and false flags. Its null
                    // database type makes the dispatchers fall through every branch and
                    // ALLOW_LOGGER return false.
                    return new sqlConnectData();
                }
            }

            // Replaces the whole settings struct. If the list is empty the exception is logged and
            // nothing is stored, so the old settings stay in force.
            set
            {
                try
                {
                    lock (arrDataConnections.SyncRoot)
                    {
                        (arrDataConnections[0] as CONN_SETTINGS).SqlDataConnections = value;
                    }
                }
                catch (Exception ex)
                {
                    ERROR_THINGS error_handler = new ERROR_THINGS();
                    error_handler.ERR_HND("ADO.GetCon.SET(" + ex.ToString() + ")");
                }
            }
        }

        /// <summary>
        /// Closes the engine's connection only for "a" and "q". For "m" and "s" the branches are
        /// empty, and any other code does nothing. Exceptions are logged, not rethrown.
        /// </summary>
        public static void DISCONNECT_DATABASE(string db_type, DataBaseType databasetype)
        {
            try
            {
                if (db_type == "m")
                {
                    // NOT REQUIRED (POOLING IS TRUE)
                }
                else if (db_type == "a")
                {
                    ADO_ACCESS ado_data = new ADO_ACCESS();
                    ado_data.KILL_DATABASE_CONNECTION(databasetype);
                }
                else if (db_type == "s")
                {
                    // NOT REQUIRED (POOLING IS TRUE)
                }
                else if (db_type == "q")
                {
                    ADO_SQLite ado_data = new ADO_SQLite();
                    ado_data.DATABASE_DISCONNECTION(databasetype);
                }
            }
            catch (Exception ex)
            {
                ERROR_THINGS error_handler = new ERROR_THINGS();
                error_handler.ERR_HND("ADO.DISCONNECT_DATABASE(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Runs a statement that returns no rows and reports success as the engine class's boolean
        /// result. It returns false on shutdown, for an unknown type code, or when the engine call
        /// throws. The bothered flag is forwarded only to the Access engine, and the SQLite engine
        /// receives a literal true in that position.
        /// </summary>
        public static bool EXECUTE_NO_RETURN_SQL(string db_type, string exec_sql, DataBaseType databasetype, bool error_stack = false, bool bothered = true)
        {
            bool result = false;
            if (APP_SHUTDOWN)
            {
                return false; // EXIT NOW, THIS WILL STOP LOCAL FILES BEING LOCKED WHEN UPDATING
            }
            try
            {
                if (db_type == "m")
                {
                    ADO_MYSQL ado_mysql = new ADO_MYSQL();
                    result = ado_mysql.EXECUTE_NO_RETURN_SQL(exec_sql, databasetype, error_stack);
                }
                else if (db_type == "a")
                {
                    ADO_ACCESS ado_access = new ADO_ACCESS();
                    result = ado_access.EXECUTE_NO_RETURN_SQL(exec_sql, databasetype, error_stack, bothered);
                }
                else if (db_type == "s")
                {
                    ADO_SQLSERVER ado_data = new ADO_SQLSERVER();
                    result = ado_data.EXECUTE_NO_RETURN_SQL(exec_sql, databasetype, error_stack);
                }
                else if (db_type == "q")
                {
                    ADO_SQLite ado_data = new ADO_SQLite();
                    result = ado_data.EXECUTE_NO_RETURN_SQL(exec_sql, databasetype, error_stack, true);
                }

                return result;
            }
            catch (Exception ex)
            {
                ERROR_THINGS error_handler = new ERROR_THINGS();
                error_handler.ERR_HND("ADO.EXECUTE_NO_RETURN_SQL(" + ex.ToString() + ")");
                // The engine call is the last step to assign result, so an exception thrown there
                // leaves result false.
                return result;
            }
        }

        /// <summary>
        /// Same dispatch and failure rules as EXECUTE_NO_RETURN_SQL, but it calls each engine's
        /// NO_THREAD method and has no bothered flag. Code in this class uses it where a step's
        /// return value is checked before the next step, such as the table copy in
        /// SET_LOCATOR_LENGTH and each line in APPLY_INDEXES.
        /// </summary>
        public static bool EXECUTE_NO_RETURN_SQL_NO_THREAD(string db_type, string exec_sql, DataBaseType databasetype, bool error_stack = false)
        {
            if (APP_SHUTDOWN)
            {
                return false;
            }

            bool result = false;
            try
            {
                if (db_type == "m")
                {
                    ADO_MYSQL ado_mysql = new ADO_MYSQL();
                    result = ado_mysql.EXECUTE_NO_RETURN_SQL_NO_THREAD(exec_sql, databasetype, error_stack);
                }
                else if (db_type == "a")
                {
                    ADO_ACCESS ado_access = new ADO_ACCESS();
                    result = ado_access.EXECUTE_NO_RETURN_SQL_NO_THREAD(exec_sql, databasetype, error_stack);
                }
                else if (db_type == "s")
                {
                    ADO_SQLSERVER ado_data = new ADO_SQLSERVER();
                    result = ado_data.EXECUTE_NO_RETURN_SQL_NO_THREAD(exec_sql, databasetype, error_stack);
                }
                else if (db_type == "q")
                {
                    ADO_SQLite ado_data = new ADO_SQLite();
                    result = ado_data.EXECUTE_NO_RETURN_SQL_NO_THREAD(exec_sql, databasetype, error_stack);
                }

                return result;
            }
            catch (Exception ex)
            {
                ERROR_THINGS error_handler = new ERROR_THINGS();
                error_handler.ERR_HND("ADO.EXECUTE_NO_RETURN_SQL_NO_THREAD(" + ex.ToString() + ")");
                return result;
            }
        }

        /// <summary>
        /// Runs a catalogued query chosen by sql_num, with up to ten string parameters passed
        /// through unchanged, and returns a DataTableReader. The target database defaults to
        /// logger. The result is null on shutdown, for an unknown type code, or after a logged
        /// exception.
        /// </summary>
        public static DataTableReader RETURN_CONN_FOR_SQL(string db_type, int sql_num, DataBaseType databasetype = DataBaseType.logger, string value0 = "", string value1 = "", string value2 = "", string value3 = "", string value4 = "", string value5 = "", string value6 = "", string value7 = "", string value8 = "", string value9 = "")
        // Return a datacat.conn
        {
            if (APP_SHUTDOWN)
            {
                return null;
            }

            DataTableReader result = null;
            try
            {
                if (db_type == "m")
                {
                    ADO_MYSQL ado_mysql = new ADO_MYSQL();
                    result = ado_mysql.RETURN_CONN_FOR_SQL(sql_num, databasetype, value0, value1, value2, value3, value4, value5, value6, value7, value8, value9);
                }
                else if (db_type == "a")
                {
                    ADO_ACCESS ado_access = new ADO_ACCESS();
                    result = ado_access.RETURN_CONN_FOR_SQL(sql_num, databasetype, value0, value1, value2, value3, value4, value5, value6, value7, value8, value9);
                }
                else if (db_type == "s")
                {
                    ADO_SQLSERVER ado_data = new ADO_SQLSERVER();
                    result = ado_data.RETURN_CONN_FOR_SQL(sql_num, databasetype, value0, value1, value2, value3, value4, value5, value6, value7, value8, value9);
                }
                else if (db_type == "q")
                {
                    ADO_SQLite ado_data = new ADO_SQLite();
                    result = ado_data.RETURN_CONN_FOR_SQL(sql_num, databasetype, value0, value1, value2, value3, value4, value5, value6, value7, value8, value9);
                }

                return result;
            }
            catch (Exception ex)
            {
                ERROR_THINGS error_handler = new ERROR_THINGS();
                error_handler.ERR_HND("ADO.RETURN_CONN_FOR_SQL(" + ex.ToString() + ")");
                return null;
            }
        }

        /// <summary>
        /// Same routing as RETURN_CONN_FOR_SQL, but it returns a DataTable and the target database
        /// must be given. Because exceptions are caught here and turned into null, callers detect
        /// failure by a null result rather than by catching.
        /// </summary>
        public static DataTable RETURN_DT_FOR_SQL(string db_type, int sql_num, DataBaseType databasetype, string value0 = "", string value1 = "", string value2 = "", string value3 = "", string value4 = "", string value5 = "", string value6 = "", string value7 = "", string value8 = "", string value9 = "")
        // Return a datatable
        {
            if (APP_SHUTDOWN)
            {
                return null;
            }

            DataTable result = null;
            try
            {
                if (db_type == "m")
                {
                    ADO_MYSQL ado_mysql = new ADO_MYSQL();
                    result = ado_mysql.RETURN_DT_FOR_SQL(sql_num, databasetype, value0, value1, value2, value3, value4, value5, value6, value7, value8, value9);
                }
                else if (db_type == "a")
                {
                    ADO_ACCESS ado_access = new ADO_ACCESS();
                    result = ado_access.RETURN_DT_FOR_SQL(sql_num, databasetype, value0, value1, value2, value3, value4, value5, value6, value7, value8, value9);
                }
                else if (db_type == "s")
                {
                    ADO_SQLSERVER ado_data = new ADO_SQLSERVER();
                    result = ado_data.RETURN_DT_FOR_SQL(sql_num, databasetype, value0, value1, value2, value3, value4, value5, value6, value7, value8, value9);
                }
                else if (db_type == "q")
                {
                    ADO_SQLite ado_data = new ADO_SQLite();
                    result = ado_data.RETURN_DT_FOR_SQL(sql_num, databasetype, value0, value1, value2, value3, value4, value5, value6, value7, value8, value9);
                }

                return result;
            }
            catch (Exception ex)
            {
                ERROR_THINGS error_handler = new ERROR_THINGS();
                error_handler.ERR_HND("ADO.RETURN_DT_FOR_SQL(" + ex.ToString() + ")");
                return null;
            }
        }


        /// <summary>
        /// Runs raw SQL text rather than a catalogue number and returns a DataTableReader. It is
        /// null on shutdown, for an unknown type code, or after a logged exception.
        /// </summary>
        public static DataTableReader EXECUTE_SQL(string db_type, string sqltext, DataBaseType databasetype)
        {
            if (APP_SHUTDOWN)
            {
                return null;
            }

            DataTableReader result = null;
            try
            {
                if (db_type == "m")
                {
                    ADO_MYSQL ado_mysql = new ADO_MYSQL();
                    result = ado_mysql.EXECUTE_SQL(sqltext, databasetype);
                }
                else if (db_type == "a")
                {
                    ADO_ACCESS ado_access = new ADO_ACCESS();
                    result = ado_access.EXECUTE_SQL(sqltext, databasetype);
                }
                else if (db_type == "s")
                {
                    ADO_SQLSERVER ado_data = new ADO_SQLSERVER();
                    result = ado_data.EXECUTE_SQL(sqltext, databasetype);
                }
                else if (db_type == "q")
                {
                    ADO_SQLite ado_data = new ADO_SQLite();
                    result = ado_data.EXECUTE_SQL(sqltext, databasetype);
                }

                return result;
            }
            catch (Exception ex)
            {
                ERROR_THINGS error_handler = new ERROR_THINGS();
                error_handler.ERR_HND("ADO.EXECUTE_SQL(" + ex.ToString() + ")");
                return null;
            }
        }

        /// <summary>
        /// Replaces the logger database with a freshly downloaded one in LM_SQLite and points the
        /// settings at it. Steps run in order: prepare folders, remove stale downloads, download
        /// and run the extractor, check that rau_logger.db3 appeared, archive any current files,
        /// move the new file in, then update GetCon. It returns a running text report; each early
        /// failure returns that report with a reason appended.
        /// </summary>
        public static string DOWNLOAD_LOGGER()
        {
            ERROR_THINGS error_handler = new ERROR_THINGS();
            string strInfo = "";
            try
            {
                // *** FILE COPY ***

                FILE_THINGS File_Thing = new FILE_THINGS();
                ADO_SQL_STRING ado_sql_string = new ADO_SQL_STRING();

                WebUpdates Mybrowser = new WebUpdates();

                // The path separator is a backslash unless the user settings flag mono_linux, in
                // which case a forward slash is used. It is appended to each directory name built
                // below.
                var direcChar = @"\";
                if (USER_THINGS.GetUserDetail.mono_linux == true)
                {
                    direcChar = @"/";
                }

                // Target folder for SQLite files, created below if missing; the archive folder is
                // handled the same way.
                var strNewDB = FILE_THINGS.clsFILE_PATHS.strBaseMufPath + "LM_SQLite" + direcChar;
                // *** CREATE IN BASE SQLITE IF NOT FOUND ***

                if (!Directory.Exists(strNewDB))
                {
                    Directory.CreateDirectory(strNewDB);
                }

                // ** CREATE ARCHIVE DIRECTORY
                if (!Directory.Exists(FILE_THINGS.clsFILE_PATHS.strBaseMufPath + "Archive" + direcChar))
                {
                    Directory.CreateDirectory(FILE_THINGS.clsFILE_PATHS.strBaseMufPath + "Archive" + direcChar);
                }


                // ****** KILL DOWNLOADS IF EXISTS SO NO 'DUPE' EXCEPTIONS IN EXTRACTON ****

                if (File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseWebUpdates + "rau_logger.exe"))
                {
                    File.Delete(FILE_THINGS.clsFILE_PATHS.strBaseWebUpdates + "rau_logger.exe");
                }

                if (File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseWebUpdates + "rau_logger.db3"))
                {
                    File.Delete(FILE_THINGS.clsFILE_PATHS.strBaseWebUpdates + "rau_logger.db3");
                }


                // *** DOWNLOAD THE FILE ***
                strInfo = Mybrowser.DOWNLOAD_FILE_FROM_INTERNET(FILE_THINGS.clsFILE_PATHS.strWebExeUpdatePath + "rau_logger.exe", FILE_THINGS.clsFILE_PATHS.strBaseWebUpdates + "rau_logger.exe") + STRING_THINGS.GetVb_CrLf;
                if (strInfo.IndexOf("Unable to download file") > -1)
                {
                    strInfo = strInfo + "Logger update failed (No download)....";
                    return strInfo;
                } // FAIL

                // *** EXTRACT EXECUTABLE DATA ***
                if (File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseWebUpdates + "rau_logger.exe"))
                {
                    // Starts the downloaded executable and blocks until it exits. The next check
                    // expects it to have left rau_logger.db3 in the web updates folder.
                    using (Process ExtractFiles = System.Diagnostics.Process.Start(FILE_THINGS.clsFILE_PATHS.strBaseWebUpdates + "rau_logger.exe"))
                    {
                        ExtractFiles.WaitForExit();
                    }
                }
                else
                {
                    strInfo = strInfo + "Logger update failed (No exe in web updates)....";
                    return strInfo;
                }

                // *** CHECKING EXTRACTION WAS A SUCCESS ****
                if (!File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseWebUpdates + "rau_logger.db3"))
                {
                    strInfo = strInfo + "Logger update failed (db3 file extraction failed?)....";
                    return strInfo; // fail
                }
                // *** ARCHIVE THE CURRENT LOGGER AND PROCEED IF ALL OK ***
                if (File.Exists(GetCon.strDbPathLogger))
                {
                    DISCONNECT_DATABASE("q", DataBaseType.logger);
                    DISCONNECT_DATABASE("q", DataBaseType.logger);
                    System.Threading.Thread.Sleep(150);

                    // The archive name is "logger_user_" plus the date string from
                    // CREATE_DATE_STRING at the current UTC time. This keeps it apart from the
                    // "logger_" archives made in the next block.
                    string strLoggerDB = FILE_THINGS.clsFILE_PATHS.strBaseMufPath + "Archive" + direcChar + "logger_user_" + ado_sql_string.CREATE_DATE_STRING(DateTime.UtcNow) + ".db3";
                    File_Thing.COPY_FILE_FROM_TO(GetCon.strDbPathLogger, strLoggerDB);
                    // The original is deleted only if the archive copy is found. If the delete
                    // throws, the failure is noted in the report but the method carries on.
                    if (File.Exists(strLoggerDB))
                    {
                        // aONLY REMOVE IF FIRST BIT HAS SUCCEEDED
                        try
                        {
                            File.Delete(GetCon.strDbPathLogger);
                            strInfo = strInfo + "Found logger file and moved it to " + strLoggerDB + STRING_THINGS.GetVb_CrLf;
                        }
                        catch
                        {
                            strInfo = strInfo + "Logger update failed (Could not move .db3 file in new SQLite folder to archive)....";
                        }
                    }
                }
                // Handles an older rau_logger.db3 already in LM_SQLite that is not the current
                // logger. If the current logger is that same path, the earlier block has already
                // archived and deleted it, so this test fails and the else branch moves the new
                // file in.
                if (File.Exists(strNewDB + "rau_logger.db3") && strNewDB + "rau_logger.db3" != GetCon.strDbPathLogger)
                {
                    string strLoggerDB = FILE_THINGS.clsFILE_PATHS.strBaseMufPath + "Archive" + direcChar + "logger_" + ado_sql_string.CREATE_DATE_STRING(DateTime.UtcNow) + ".db3";
                    DISCONNECT_DATABASE("q", DataBaseType.logger);
                    DISCONNECT_DATABASE("q", DataBaseType.logger);
                    System.Threading.Thread.Sleep(150);
                    File_Thing.COPY_FILE_FROM_TO(strNewDB + "rau_logger.db3", strLoggerDB);
                    if (File.Exists(strLoggerDB))
                    { // ONLY REMOVE IF FIRST BIT HAS SUCCEEDED
                        try
                        {
                            File.Delete(strNewDB + "rau_logger.db3");
                        }
                        catch
                        {
                        }
                    }

                    System.Threading.Thread.Sleep(150);
                    // The new file is moved in only if the older copy is gone. If the delete
                    // failed, the method returns the failure report before GetCon is changed, so
                    // the settings keep the old logger path.
                    if (!File.Exists(strNewDB + "rau_logger.db3"))
                    {
                        File_Thing.MOVE_FILE_FROM_TO(FILE_THINGS.clsFILE_PATHS.strBaseWebUpdates + "rau_logger.db3", strNewDB + "rau_logger.db3");
                        strInfo = strInfo + "Found logger file and moved it to " + strLoggerDB + STRING_THINGS.GetVb_CrLf;
                    }
                    else
                    {
                        strInfo = strInfo + "Logger update failed (Could not move .db3 file in new SQLite folder to archive)....";
                        return strInfo;
                    }
                }
                else
                {
                    // No older file stands in the way, so the extracted file is moved straight
                    // into LM_SQLite.
                    File_Thing.MOVE_FILE_FROM_TO(FILE_THINGS.clsFILE_PATHS.strBaseWebUpdates + "rau_logger.db3", strNewDB + "rau_logger.db3");
                }

                strInfo = strInfo + "Old Logger path: " + GetCon.strDbPathLogger + STRING_THINGS.GetVb_CrLf;

                // Copy, change and assign back, because GetCon returns a struct copy. This points
                // the logger at the new file and turns the logger on.
                var var_GetCon = GetCon;
                var_GetCon.strDbPathLogger = strNewDB + "rau_logger.db3";
                var_GetCon.boolUseLogger = true;
                GetCon = var_GetCon;  // CHANGE LOGGER DATABASE
                                      // *** TEST THE LOGGER AND DELETE ***
                strInfo = strInfo + "New Logger path: " + GetCon.strDbPathLogger + STRING_THINGS.GetVb_CrLf;

                // The final success or failure message rests only on the new file being present.
                // The settings have already been changed by this point either way.
                if (File.Exists(strNewDB + "rau_logger.db3"))
                {
                    strInfo = strInfo + "Logger update successful.";
                }
                else
                {
                    strInfo = strInfo + "Logger update failed (No .db3 in new SQLite folder)....";
                }

                return strInfo;
            }
            catch (Exception ex)
            {
                // Any unexpected exception is logged with the report so far, and the same report
                // plus the exception text is returned to the caller.
                error_handler.ERR_HND("ADO.DOWNLOAD_LOGGER(" + strInfo + ":" + ex.ToString() + ")");
                return strInfo + STRING_THINGS.GetVb_CrLf + ex.ToString();
            }
        }

        /// <summary>
        /// Moves from the "a" engine to SQLite. It downloads and runs an extractor that yields
        /// spots.db3 and call_loc.db3, and reads telnet connections and beacons from the current
        /// databases. It then swaps the settings to "q", rewrites those rows into the new files and
        /// saves the settings. The strDbType argument must be "a"; any other value returns an error
        /// message with nothing changed.
        /// </summary>
        public static string UPGRADE_FROM_ACCESS_TO_SQLite(string strDbType)
        {
            ERROR_THINGS error_handler = new ERROR_THINGS();
            string strInfo = "";
            bool strOK = false;
            var direcChar = @"\";
            if (USER_THINGS.GetUserDetail.mono_linux == true)
            {
                direcChar = @"/";
            }

            string strNewDB = FILE_THINGS.clsFILE_PATHS.strBaseMufPath + "LM_SQLite" + direcChar;
            try
            {
                FILE_THINGS File_Thing = new FILE_THINGS();
                ADO_SQL_STRING ado_sql_string = new ADO_SQL_STRING();

                // Captured before the settings are replaced, so the report ends with the old
                // Access file paths.
                string strWarning = "ACCESS Call/Loc Database: " + GetCon.strDbPathCall + STRING_THINGS.GetVb_CrLf + "ACCESS Spots Database: " + GetCon.strDbPathSpots;

                if (strDbType != "a")
                {
                    return "Error, you are not using Microsoft Access....!";
                }

                // ADD DIRECTORIES / DOWNLOAD FILE AS NEEDED 
                WebUpdates Mybrowser = new WebUpdates();

                if (!Directory.Exists(strNewDB))
                {
                    Directory.CreateDirectory(strNewDB);
                }

                if (File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseWebUpdates + "call_loc.exe"))
                {
                    File.Delete(FILE_THINGS.clsFILE_PATHS.strBaseWebUpdates + "call_loc.exe");
                }

                // As in DOWNLOAD_LOGGER, the download counts as failed only when its text contains
                // "Unable to download file". In that case the download text is returned and no
                // files are touched.
                strInfo = Mybrowser.DOWNLOAD_FILE_FROM_INTERNET(FILE_THINGS.clsFILE_PATHS.strWebExeUpdatePath + "call_loc.exe", FILE_THINGS.clsFILE_PATHS.strBaseWebUpdates + "call_loc.exe") + STRING_THINGS.GetVb_CrLf;
                if (strInfo.IndexOf("Unable to download file") > -1)
                {
                    strOK = false;
                }
                // FAIL
                else
                {
                    strOK = true; // OK
                }

                if (!strOK)
                {
                    return strInfo; // fail
                }

                // ***** DOWLOAD STEP SUCCESS - carry on ******

                // *** KILL EXISTING VERIONS 
                // IF NOT EXISTS, ALL GOOD, IF EXISTS ARCHIVE THEN DELETE
                if (File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseWebUpdates + "spots.db3"))
                {
                    File.Delete(FILE_THINGS.clsFILE_PATHS.strBaseWebUpdates + "spots.db3");
                }

                if (File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseWebUpdates + "call_loc.db3"))
                {
                    File.Delete(FILE_THINGS.clsFILE_PATHS.strBaseWebUpdates + "call_loc.db3");
                }

                // *** EXECUTE THE EXTRACTION ***
                using (Process ExtractFiles = System.Diagnostics.Process.Start(FILE_THINGS.clsFILE_PATHS.strBaseWebUpdates + "call_loc.exe"))
                {
                    ExtractFiles.WaitForExit();
                }

                // *** CHECKING EXTRACTION WAS A SUCCESS ****
                if (!File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseWebUpdates + "spots.db3") | !File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseWebUpdates + "call_loc.db3"))
                {
                    strInfo = "Error extracting data from file download.....";
                    error_handler.ERR_HND("ADO.UPGRADE_FROM_ACCESS_TO_SQLite(" + strInfo);
                    return strInfo + STRING_THINGS.GetVb_CrLf + " ....error.....";
                }
                // *** READ ALL THE CURRENT ACCESS TELNET CONNECTIONS **
                // ARCHIVE FIRST THEN TRY TO INSERT, IF WORKS THEN DELETE
                // IF NOT EXISTS, ALL GOOD, IF EXISTS ARCHIVE THEN DELETE
                if (!File.Exists(strNewDB + "spots.db3"))
                {
                    File_Thing.MOVE_FILE_FROM_TO(FILE_THINGS.clsFILE_PATHS.strBaseWebUpdates + "spots.db3", strNewDB + "spots.db3");
                }

                File_Thing.MOVE_FILE_FROM_TO(FILE_THINGS.clsFILE_PATHS.strBaseWebUpdates + "call_loc.db3", strNewDB + "call_loc.db3");


                // *** READ ACCESS TELNET CONS 
                DataTable dtTelConns = null;
                try
                {
                    // Both reads use the current "a" settings and must run before GetCon is
                    // replaced, or they would query the new SQLite files. RETURN_DT_FOR_SQL
                    // catches its own exceptions and returns null, and a null table makes the
                    // import step below skip that data.
                    dtTelConns = RETURN_DT_FOR_SQL(GetCon.strDatabaseType, 65, DataBaseType.spots);
                }
                catch (Exception ex)
                {
                    dtTelConns = null;
                    strInfo = strInfo + "Unable to upgrade telnet connections data to SQLite: " + ex.ToString().Replace(STRING_THINGS.GetVb_CrLf, " ") + STRING_THINGS.GetVb_CrLf;
                }


                // *** READ ACCESS BEACONS ***
                DataTable dtBeacons = null;
                try
                {
                    dtBeacons = RETURN_DT_FOR_SQL(GetCon.strDatabaseType, 68, DataBaseType.spots);
                }
                catch (Exception ex)
                {
                    dtBeacons = null;
                    strInfo = strInfo + "Unable to upgrade beacon data to SQLite: " + ex.ToString().Replace(STRING_THINGS.GetVb_CrLf, " ") + STRING_THINGS.GetVb_CrLf;
                }

                // *** CHANGE THE You are using to SQL LITE ****
                ADO_BASE.sqlConnectData setcon_mem = new sqlConnectData("", "", "", "", "q", 0, 0, false, "SQLite3 ODBC Driver", true, strNewDB + "call_loc.db3", strNewDB + "spots.db3", "", false, "", 150, 200, 600, "", 1, 50, true, false, true, "on"); // SQlite supports concurrency
                GetCon = setcon_mem;
                strInfo = strInfo + "Database system swapped to SQLite OK so far..." + STRING_THINGS.GetVb_CrLf;

                // *** ADD TELNET CONNECTIONS AND MY BEACONS ***
                DataRow[] strTelConRows;
                if (dtTelConns is object)
                {
                    strTelConRows = dtTelConns.Select();

                    // The target table is emptied before the import loop, using the variant whose
                    // result is known before inserts begin. Rows then go in one statement each.
                    string strTelCMD = "DELETE FROM tbl_telnet_conns";
                    EXECUTE_NO_RETURN_SQL_NO_THREAD(GetCon.strDatabaseType, strTelCMD, DataBaseType.spots);

                    for (int i = 0, loopTo = strTelConRows.Length - 1; i <= loopTo; i++)
                    {
                        // The catalogue key is the number joined to the type code, so with type
                        // "q" this asks SET_SQL for "12q". The seven column values are converted
                        // to strings in the order SET_SQL expects.
                        strTelCMD = ado_sql_string.SET_SQL("12" + GetCon.strDatabaseType, Convert.ToString(strTelConRows[i]["TelnetType"]), Convert.ToString(strTelConRows[i]["Friendly_Name"]), Convert.ToString(strTelConRows[i]["ip_host"]), Convert.ToString(strTelConRows[i]["port"]), Convert.ToString(strTelConRows[i]["username"]), Convert.ToString(strTelConRows[i]["password"]), Convert.ToString(strTelConRows[i]["ConnectStr"]), "", "", "");
                        EXECUTE_NO_RETURN_SQL(GetCon.strDatabaseType, strTelCMD, DataBaseType.spots);

                    }

                    strInfo = strInfo + "telnet connections data importing into SQLite" + STRING_THINGS.GetVb_CrLf;
                }

                if (dtBeacons is object)
                {
                    string strCMD1 = "DELETE FROM tbl_cat_mem";
                    EXECUTE_NO_RETURN_SQL_NO_THREAD(GetCon.strDatabaseType, strCMD1, DataBaseType.spots);
                    strTelConRows = dtBeacons.Select();

                    for (int i = 0, loopTo1 = strTelConRows.Length - 1; i <= loopTo1; i++)
                    {
                        // Uses key "43" plus the type code. The frequency is formatted through
                        // DBL_FIX for the new type and the info text passes through PAD_QUOTES;
                        // the other five values are plain string conversions.
                        strCMD1 = ado_sql_string.SET_SQL("43" + GetCon.strDatabaseType, Convert.ToString(strTelConRows[i]["Mem_ID"]), Convert.ToString(strTelConRows[i]["Mem_Band"]), Convert.ToString(strTelConRows[i]["Mem_Mode"]), ado_sql_string.DBL_FIX(GetCon.strDatabaseType, Convert.ToDouble(strTelConRows[i]["Mem_Freq"])), ado_sql_string.PAD_QUOTES(Convert.ToString(strTelConRows[i]["Mem_Info"])), Convert.ToString(strTelConRows[i]["Mem_Callsign"]), Convert.ToString(strTelConRows[i]["Cust_ID"]), "", "", "");
                        EXECUTE_NO_RETURN_SQL(GetCon.strDatabaseType, strCMD1, DataBaseType.spots);
                    }

                    strInfo = strInfo + "Beacons data importing into SQLite" + STRING_THINGS.GetVb_CrLf;
                }

                // *** CONFIRM ALL OK AND CLOSE THE APP ***
                strInfo = strInfo + STRING_THINGS.GetVb_CrLf + "Upgrade complete, check error file." + STRING_THINGS.GetVb_CrLf;
                strInfo = strInfo + "DX and ES info not upgraded. Yor access files have been left intact so you can link back to them in the future if needed." + STRING_THINGS.GetVb_CrLf;
                strInfo = strInfo + "Please DO NOT CLOSE Live MUF for the next 30 minutes, you can continue to use it normally for DXC etc but DO NOT run any updates as the DXC info and beacons are still being written to the SQLite database." + STRING_THINGS.GetVb_CrLf;
                strInfo = strInfo + "Until the DXC / Beacon insert is complete (~30 minutes) the DXC spots input into the database will be stacked, please be patient as the app will catch up." + STRING_THINGS.GetVb_CrLf;
                strInfo = strInfo + strWarning + STRING_THINGS.GetVb_CrLf + STRING_THINGS.GetVb_CrLf;
                // *** SAVE SETTINGS ***
                CLOSE_APP Closer = new CLOSE_APP();
                Closer.SETTINGS_SAVER(false, false);
                File_Thing.WRITE_TEXT_FILE(strNewDB + "access_to_SQLite.txt", strInfo, false);
                strInfo = strInfo + "This info is written to file: " + strNewDB + "access_to_SQLite.txt";

                if (File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseWebUpdates + "call_loc.exe"))
                {
                    File.Delete(FILE_THINGS.clsFILE_PATHS.strBaseWebUpdates + "call_loc.exe");
                }

                // A last catalogued statement, key "19" plus the type code, is run against spots
                // with no parameters after the report is built. Its result does not affect the
                // returned text.
                EXECUTE_NO_RETURN_SQL(GetCon.strDatabaseType, ado_sql_string.SET_SQL("19" + GetCon.strDatabaseType, "", "", "", "", "", "", "", "", "", ""), DataBaseType.spots);

                return strInfo;
            }
            catch (Exception ex)
            {
                // On an exception the settings may already have been swapped, depending on where
                // it was thrown. The report so far and the exception are logged and returned.
                error_handler.ERR_HND("ADO.UPGRADE_FROM_ACCESS_TO_SQLite(" + strInfo + ":" + ex.ToString() + ")");
                return strInfo + STRING_THINGS.GetVb_CrLf + ex.ToString();
            }
        }

        public static bool blnDbError = false;


        /// <summary>
        /// Runs the catalogued statement with key "61" plus the current type code against spots,
        /// with dbLocked held true for the duration.
        /// </summary>
        public static void SET_ANN_LENGTH()
        {
            try
            {
                dbLocked = true;
                ADO_SQL_STRING ado_sql_string = new ADO_SQL_STRING();

                EXECUTE_NO_RETURN_SQL_NO_THREAD(GetCon.strDatabaseType, ado_sql_string.SET_SQL("61" + GetCon.strDatabaseType, "", "", "", "", "", "", "", "", "", ""), DataBaseType.spots);

                dbLocked = false;
            }
            catch (Exception ex)
            {
                ERROR_THINGS error_handler = new ERROR_THINGS();
                error_handler.ERR_HND("ADO.SET_ANN_LENGTH_LENGTH(" + ex.ToString() + ")");
                dbLocked = false;
            }
        }

        /// <summary>
        /// Runs catalogued statement "69" plus the type code against the call/locator database. Its
        /// one parameter is a timestamp fifty years before the current UTC time, formatted with "-"
        /// between date parts, a space before the time and ":" between time parts.
        /// </summary>
        public static void DELETE_DERIVED_LOCATORS()
        {
            try
            {
                dbLocked = true;
                ADO_SQL_STRING ado_sql_string = new ADO_SQL_STRING();

                EXECUTE_NO_RETURN_SQL(GetCon.strDatabaseType, ado_sql_string.SET_SQL("69" + GetCon.strDatabaseType, ado_sql_string.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow.AddYears(-50), "-", " ", ":", true), "", "", "", "", "", "", "", "", ""), DataBaseType.callloc);

                dbLocked = false;
            }
            catch (Exception ex)
            {
                ERROR_THINGS error_handler = new ERROR_THINGS();
                error_handler.ERR_HND("ADO.DELETE_DERIVED_LOCATORS(" + ex.ToString() + ")");
                dbLocked = false;
            }
        }

        /// <summary>
        /// Reads rubbish_calls.txt from the mapping folder and issues one DELETE on tbldxstation
        /// for each line. The lines are taken as callsigns to remove. If the file is missing
        /// nothing happens.
        /// </summary>
        public static void DELETE_BAD_CALLS()
        {
            try
            {
                ADO_SQL_STRING ado_sql_string = new ADO_SQL_STRING();
                var direcChar = @"\";
                if (USER_THINGS.GetUserDetail.mono_linux == true)
                {
                    direcChar = @"/";
                }
                // bad calls//bad callsign check
                if (File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseMufPathMapping + direcChar + "rubbish_calls.txt"))
                {
                    FILE_THINGS FileSystem = new FILE_THINGS();
                    string strFilename;
                    // The file is split on line feeds, so each element may still end in a carriage
                    // return, which is stripped below.
                    string[] strFile = FileSystem.READ_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathMapping + direcChar + "rubbish_calls.txt").Split(Convert.ToChar(STRING_THINGS.GetVb_Lf));
                    string strTable = "";
                    // For the "a" engine the statement becomes "delete * from", because Access
                    // expects the asterisk. Other engines get plain "delete from".
                    if (GetCon.strDatabaseType == "a")
                    {
                        strTable = "*";
                    }
                    else
                    {
                        strTable = "";
                    }

                    for (int i = 0, loopTo = strFile.GetUpperBound(0); i <= loopTo; i++)
                    {
                        // Each line is cleaned of LF and CR, trimmed, and passed through
                        // PAD_QUOTES before being placed inside quotes. For example "XYZ\r"
                        // becomes "XYZ". An empty line still produces a delete for dxcallsign=''.
                        strFilename = ado_sql_string.PAD_QUOTES(strFile[i].Replace(STRING_THINGS.GetVb_Lf, "").Replace(STRING_THINGS.GetVb_Cr, "").Trim());
                        // error_stack is passed as true for each delete. Each line runs as its own
                        // statement, and one failing does not stop the rest.
                        EXECUTE_NO_RETURN_SQL_NO_THREAD(GetCon.strDatabaseType, "delete " + strTable + " from tbldxstation where dxcallsign='" + strFilename + "';", DataBaseType.callloc, true);
                    }
                }
            }
            catch (Exception ex)
            {
                ERROR_THINGS error_handler = new ERROR_THINGS();
                error_handler.ERR_HND("ADO.DELETE_BAD_CALLS(" + ex.ToString() + ")");
            }
        }

        public static void SET_LOCATOR_LENGTH()
        {
            ERROR_THINGS error_handler = new ERROR_THINGS();
            try
            {
                // If the stored type is null, ToLower throws before the ?? can apply. The outer
                // catch then logs the error and clears dbLocked. Types other than "a", "s" and
                // "m", including "q", match no case and change nothing.
                dbLocked = true;

                // initial
                switch (GetCon.strDatabaseType.ToLower() ?? "")
                {
                    // ADDING A COPY TO ALLOW DESTRUCTIVE METHOD
                    case "a":
                        {
                            // Access is handled by rebuilding each table: copy it into a temporary
                            // table with explicit column widths, drop the original, recreate it
                            // from the copy with SELECT INTO, drop the copy and recreate the
                            // indexes. Each of the three tables has its own try block, so a
                            // failure on one does not stop the others.
                            string strTblName = "";
                            ADO_SQL_STRING ado_sql_string = new ADO_SQL_STRING();
                            try
                            {
                                // The temporary name is "T" plus CREATE_DATE_STRING of local time,
                                // recomputed before each table.
                                strTblName = "T" + ado_sql_string.CREATE_DATE_STRING(DateTime.Now);

                                try
                                {
                                    // Drops any table left with that name; a failure here is
                                    // expected when none exists and is swallowed.
                                    EXECUTE_NO_RETURN_SQL_NO_THREAD(GetCon.strDatabaseType, "DROP TABLE " + strTblName + ";", DataBaseType.spots, true);
                                }
                                catch
                                {
                                }

                                // all in
                                EXECUTE_NO_RETURN_SQL_NO_THREAD(GetCon.strDatabaseType, "CREATE TABLE " + strTblName + "(DxDateTime DATETIME,DxCall1 TEXT(20),DxLoc1 TEXT(12),DxCall2 TEXT(20),DxLoc2 TEXT(12),Freq DOUBLE,qtf1 DOUBLE,Elev1 DOUBLE,QRB1 DOUBLE,SpotInfo TEXT(255),CentreLoc TEXT(12),CritFreq DOUBLE,MUF DOUBLE,TryFrom TEXT(12),TryTo TEXT(12),Qtf2 DOUBLE,Elev2 DOUBLE,QRB2 DOUBLE,FOT DOUBLE,Qrb_To_Midpoint DOUBLE);", DataBaseType.spots);
                                // This copy's result is the only one checked. If it fails, the
                                // throw skips the DROP of tblspot so the original data stays, and
                                // the catch logs and pauses 200 ms.
                                if (!EXECUTE_NO_RETURN_SQL_NO_THREAD(GetCon.strDatabaseType, "INSERT INTO " + strTblName + " SELECT * FROM tblspot;", DataBaseType.spots))
                                {
                                    throw new Exception("Copy of tblspot into " + strTblName + " did not complete, tblspot kept");
                                }
                                EXECUTE_NO_RETURN_SQL_NO_THREAD(GetCon.strDatabaseType, "DROP TABLE tblspot;", DataBaseType.spots);
                                // SELECT INTO recreates tblspot with the column types of the
                                // temporary table. Those types carry the TEXT(12) locator and
                                // TEXT(20) callsign widths defined above.
                                EXECUTE_NO_RETURN_SQL_NO_THREAD(GetCon.strDatabaseType, "SELECT * INTO tblspot FROM " + strTblName + ";", DataBaseType.spots);
                                EXECUTE_NO_RETURN_SQL_NO_THREAD(GetCon.strDatabaseType, "DROP TABLE " + strTblName + ";", DataBaseType.spots);
                                // Indexes are lost when the table is dropped, so they are created
                                // again on the rebuilt table.
                                EXECUTE_NO_RETURN_SQL_NO_THREAD(GetCon.strDatabaseType, "CREATE INDEX order1 ON tblSPOT(DxDateTime ASC);", DataBaseType.spots);
                                EXECUTE_NO_RETURN_SQL_NO_THREAD(GetCon.strDatabaseType, "CREATE INDEX order2 ON tblSPOT(DxCall1 ASC);", DataBaseType.spots);
                                EXECUTE_NO_RETURN_SQL_NO_THREAD(GetCon.strDatabaseType, "CREATE INDEX order3 ON tblSPOT(MUF ASC);", DataBaseType.spots);
                            }
                            catch (Exception ex)
                            {
                                error_handler.ERR_HND("DATA_CONNS.SET_DATATYPES_TO_12.tblspot(" + ex.ToString() + ")");
                                System.Threading.Thread.Sleep(200);
                            }

                            // Same rebuild for tblallspots, with locator columns at TEXT(12) and
                            // its five indexes recreated afterwards.
                            try
                            {
                                strTblName = "T" + ado_sql_string.CREATE_DATE_STRING(DateTime.Now);
                                try
                                {
                                    EXECUTE_NO_RETURN_SQL_NO_THREAD(GetCon.strDatabaseType, "DROP TABLE " + strTblName + ";", DataBaseType.spots, true);
                                }
                                catch
                                {
                                }

                                // **** ALLSPOTS
                                EXECUTE_NO_RETURN_SQL_NO_THREAD(GetCon.strDatabaseType, "CREATE TABLE " + strTblName + "(Spot_Date DATETIME,Spot_Call1 TEXT(20),Spot_Loc1 TEXT(12),Spot_Call2 TEXT(20),Spot_Loc2 TEXT(12),Spot_Freq DOUBLE,Spot_Detail TEXT(255),Spot_Mode TEXT(50));", DataBaseType.spots);
                                if (!EXECUTE_NO_RETURN_SQL_NO_THREAD(GetCon.strDatabaseType, "INSERT INTO " + strTblName + " SELECT * FROM tblallspots;", DataBaseType.spots))
                                {
                                    throw new Exception("Copy of tblallspots into " + strTblName + " did not complete, tblallspots kept");
                                }
                                EXECUTE_NO_RETURN_SQL_NO_THREAD(GetCon.strDatabaseType, "DROP TABLE tblallspots;", DataBaseType.spots);
                                EXECUTE_NO_RETURN_SQL_NO_THREAD(GetCon.strDatabaseType, "SELECT * INTO tblallspots FROM " + strTblName + ";", DataBaseType.spots);
                                EXECUTE_NO_RETURN_SQL_NO_THREAD(GetCon.strDatabaseType, "DROP TABLE " + strTblName + ";", DataBaseType.spots);
                                EXECUTE_NO_RETURN_SQL_NO_THREAD(GetCon.strDatabaseType, "CREATE INDEX Orderbycalls1 ON tblAllSpots(Spot_Call1 DESC);", DataBaseType.spots);
                                EXECUTE_NO_RETURN_SQL_NO_THREAD(GetCon.strDatabaseType, "CREATE INDEX Orderbycalls2 ON tblAllSpots(Spot_Call2 DESC);", DataBaseType.spots);
                                EXECUTE_NO_RETURN_SQL_NO_THREAD(GetCon.strDatabaseType, "CREATE INDEX Orderbydate1 ON tblAllSpots(Spot_Date ASC);", DataBaseType.spots);
                                EXECUTE_NO_RETURN_SQL_NO_THREAD(GetCon.strDatabaseType, "CREATE INDEX Orderbydate2 ON tblAllSpots(Spot_Date DESC);", DataBaseType.spots);
                                EXECUTE_NO_RETURN_SQL_NO_THREAD(GetCon.strDatabaseType, "CREATE INDEX OrderbyProp ON tblAllSpots(Spot_Mode ASC);", DataBaseType.spots);
                            }
                            catch (Exception ex)
                            {
                                error_handler.ERR_HND("DATA_CONNS.SET_DATATYPES_TO_12.tblallspots(" + ex.ToString() + ")");
                                System.Threading.Thread.Sleep(200);
                            }


                            // **** CALLLOC
                            try
                            {
                                // Same rebuild for tbldxstation, but against the call/locator
                                // database rather than spots.
                                strTblName = "T" + ado_sql_string.CREATE_DATE_STRING(DateTime.Now);
                                try
                                {
                                    EXECUTE_NO_RETURN_SQL_NO_THREAD(GetCon.strDatabaseType, "DROP TABLE " + strTblName + ";", DataBaseType.callloc, true);
                                }
                                catch
                                {
                                }

                                EXECUTE_NO_RETURN_SQL_NO_THREAD(GetCon.strDatabaseType, "CREATE TABLE " + strTblName + "(DxCallsign TEXT(20), DxLocatorID TEXT(12), DxDate DATETIME);", DataBaseType.callloc);
                                if (!EXECUTE_NO_RETURN_SQL_NO_THREAD(GetCon.strDatabaseType, "INSERT INTO " + strTblName + " SELECT * FROM tbldxstation;", DataBaseType.callloc))
                                {
                                    throw new Exception("Copy of tbldxstation into " + strTblName + " did not complete, tbldxstation kept");
                                }
                                EXECUTE_NO_RETURN_SQL_NO_THREAD(GetCon.strDatabaseType, "DROP TABLE tbldxstation;", DataBaseType.callloc);
                                EXECUTE_NO_RETURN_SQL_NO_THREAD(GetCon.strDatabaseType, "SELECT * INTO tbldxstation FROM " + strTblName + ";", DataBaseType.callloc);
                                EXECUTE_NO_RETURN_SQL_NO_THREAD(GetCon.strDatabaseType, "DROP TABLE " + strTblName + ";", DataBaseType.callloc);
                                EXECUTE_NO_RETURN_SQL_NO_THREAD(GetCon.strDatabaseType, "CREATE INDEX indDxCallsign ON tbldxstation(DxCallsign ASC);", DataBaseType.callloc);
                            }
                            catch (Exception ex)
                            {
                                error_handler.ERR_HND("DATA_CONNS.SET_DATATYPES_TO_12.tbldxstation(" + ex.ToString() + ")");
                                System.Threading.Thread.Sleep(200);
                            }

                            break;
                        }

                    // SQL Server can change column types in place, so each column is altered with
                    // its own statement and no copy is needed.
                    case "s":
                        {
                            EXECUTE_NO_RETURN_SQL_NO_THREAD(GetCon.strDatabaseType, "alter table tblspot alter column CentreLoc varchar(12);", DataBaseType.spots);
                            EXECUTE_NO_RETURN_SQL_NO_THREAD(GetCon.strDatabaseType, "alter table tblspot alter column TryFrom varchar(12);", DataBaseType.spots);
                            EXECUTE_NO_RETURN_SQL_NO_THREAD(GetCon.strDatabaseType, "alter table tblspot alter column TryTo varchar(12);", DataBaseType.spots);
                            EXECUTE_NO_RETURN_SQL_NO_THREAD(GetCon.strDatabaseType, "alter table tblspot alter column DxLoc1 varchar(12);", DataBaseType.spots);
                            EXECUTE_NO_RETURN_SQL_NO_THREAD(GetCon.strDatabaseType, "alter table tblspot alter column DxLoc2 varchar(12);", DataBaseType.spots);
                            EXECUTE_NO_RETURN_SQL_NO_THREAD(GetCon.strDatabaseType, "alter table tblallspots alter column Spot_Loc1 varchar(12);", DataBaseType.spots);
                            EXECUTE_NO_RETURN_SQL_NO_THREAD(GetCon.strDatabaseType, "alter table tblallspots alter column Spot_Loc2 varchar(12);", DataBaseType.spots);
                            EXECUTE_NO_RETURN_SQL_NO_THREAD(GetCon.strDatabaseType, "alter table tbldxstation alter column DxCallsign varchar(20);", DataBaseType.spots);
                            EXECUTE_NO_RETURN_SQL_NO_THREAD(GetCon.strDatabaseType, "alter table tbldxstation alter column DxLocatorID varchar(12);", DataBaseType.spots);
                            break;
                        }

                    // MySQL allows several MODIFY COLUMN clauses in one ALTER TABLE, so each table
                    // needs a single statement.
                    case "m":
                        {
                            EXECUTE_NO_RETURN_SQL_NO_THREAD(GetCon.strDatabaseType, "alter table tblspot modify column centreloc varchar(12),modify column tryfrom varchar(12),modify column tryto varchar(12),modify column dxloc1 varchar(12),modify column dxloc2 varchar(12);", DataBaseType.spots);
                            EXECUTE_NO_RETURN_SQL_NO_THREAD(GetCon.strDatabaseType, "alter table tblallspots modify column spot_loc1 varchar(12),modify column spot_loc2 varchar(12);", DataBaseType.spots);
                            EXECUTE_NO_RETURN_SQL_NO_THREAD(GetCon.strDatabaseType, "alter table tbldxstation modify column dxcallsign varchar(20),modify column dxlocatorid varchar(12);", DataBaseType.callloc);
                            break;
                        }
                }

                dbLocked = false;
            }
            catch (Exception ex)
            {
                error_handler.ERR_HND("ADO.SET_DATATYPES_TO_12(" + ex.ToString() + ")");
                dbLocked = false;
            }
        }

        /// <summary>
        /// Chooses which of the program's databases an engine call addresses. The engine classes
        /// receive it with every statement; this class uses callloc, spots and logger.
        /// </summary>
        public enum DataBaseType
        {
            callloc = 1,
            spots = 2,
            logger = 3,
            dde = 4,
            cat = 5
        }

        /// <summary>
        /// Groups, for each of the five DataBaseType targets, a statement count and a StringBuilder
        /// of SQL text, plus the first database. Copying this struct copies the StringBuilder
        /// references, so copies share and append to the same builders.
        /// </summary>
        public struct DB_TRANSACTION
        {
            public DataBaseType firstDataBase;
            public int CountCallLoc;
            public int CountsqlSpots;
            public int CountsqlLogger;
            public int CountsqlDDE;
            public int CountsqlCAT;
            public System.Text.StringBuilder sqlCallLoc;
            public System.Text.StringBuilder sqlSpots;
            public System.Text.StringBuilder sqlLogger;
            public System.Text.StringBuilder sqlDDE;
            public System.Text.StringBuilder sqlCAT;

            public DB_TRANSACTION(DataBaseType firstDataBase, int CountCallLoc, int CountsqlSpots, int CountsqlLogger, int CountsqlDDE, int CountsqlCAT, System.Text.StringBuilder sqlCallLoc, System.Text.StringBuilder sqlSpots, System.Text.StringBuilder sqlLogger, System.Text.StringBuilder sqlDDE, System.Text.StringBuilder sqlCAT)
            {
                this.firstDataBase = firstDataBase;
                this.CountCallLoc = CountCallLoc;
                this.CountsqlSpots = CountsqlSpots;
                this.CountsqlLogger = CountsqlLogger;
                this.CountsqlDDE = CountsqlDDE;
                this.CountsqlCAT = CountsqlCAT;
                this.sqlCallLoc = sqlCallLoc;
                this.sqlSpots = sqlSpots;
                this.sqlLogger = sqlLogger;
                this.sqlDDE = sqlDDE;
                this.sqlCAT = sqlCAT;
            }
        }

        /// <summary>
        /// Bundles a target database, a SQL string and an error flag into one object, a reference
        /// type that can be passed or queued as a unit.
        /// </summary>
        public class DB_DATA_TYPES
        {
            internal DataBaseType AsyncDataBaseType;
            internal string AsyncSQL;
            internal bool AsyncError;

            public DB_DATA_TYPES(DataBaseType AsyncDataBaseType, string AsyncSQL, bool AsyncError)
            {
                this.AsyncDataBaseType = AsyncDataBaseType;
                this.AsyncSQL = AsyncSQL;
                this.AsyncError = AsyncError;
            }
        }

        /// <summary>
        /// Runs each statement line of a text file against the spots database and records the
        /// outcome per line. It does this only when the stored type is "q"; otherwise it returns an
        /// empty string at once.
        /// </summary>
        public static string APPLY_INDEXES(string file_name)
        {
            var strResult = "";

            if (GetCon.strDatabaseType != "q")
            {
                return "";
            }

            try
            {
                var ReadSet = new FILE_THINGS();

                if (File.Exists(file_name))
                {
                    // Line feeds are removed and the text split on carriage returns, so each CRLF
                    // line becomes one statement. A file using bare LF endings would become a
                    // single combined statement.
                    var strColl = ReadSet.READ_TEXT_FILE(file_name).Replace(STRING_THINGS.GetVb_Lf, "").Split(Convert.ToChar(STRING_THINGS.GetVb_Cr));
                    for (int i = 0, loopTo = strColl.GetUpperBound(0); i <= loopTo; i++)
                    {
                        // Skips blank lines and lines starting with "#". The | evaluates both
                        // sides, so the appended space keeps Substring from throwing on an empty
                        // line: "" becomes " ", whose first character is not "#", and the empty
                        // test then skips it.
                        if (!(string.IsNullOrEmpty(strColl[i].Trim()) | (strColl[i].Trim() + " ").Substring(0, 1) == "#"))
                        {
                            try
                            {
                                // A true result records "NO ERRORS" for that line and false
                                // records "ERRORS". A thrown exception is swallowed and leaves no
                                // line in the report.
                                if (EXECUTE_NO_RETURN_SQL_NO_THREAD(GetCon.strDatabaseType, strColl[i], DataBaseType.spots))
                                {
                                    strResult = strResult + "EVENT = '" + strColl[i] + "', NO ERRORS" + STRING_THINGS.GetVb_CrLf;
                                }
                                else
                                {
                                    strResult = strResult + "EVENT = '" + strColl[i] + "', ERRORS, see Live MUF error file for detail." + STRING_THINGS.GetVb_CrLf;
                                }
                            }
                            catch
                            {
                            }
                        } // no blanks or comments
                    }

                    try
                    {
                        // When the report is written, the caller gets a message naming
                        // UPDATE_INDEXES.txt in the errors folder. If writing fails, the error is
                        // logged and the raw report text is returned below instead.
                        ReadSet.WRITE_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathErrors + "UPDATE_INDEXES.txt", strResult, false);
                        return "Index update file available in : " + FILE_THINGS.clsFILE_PATHS.strBaseMufPathErrors + "UPDATE_INDEXES.txt";
                    }
                    catch (Exception ex)
                    {
                        ERROR_THINGS error_handler = new ERROR_THINGS();
                        error_handler.ERR_HND("ADO.APPLY_INDEXES(" + ex.ToString() + ")");
                    }
                }
            }
            catch (Exception ex)
            {
                ERROR_THINGS error_handler = new ERROR_THINGS();
                error_handler.ERR_HND("ADO.APPLY_INDEXES(" + ex.ToString() + ")");
            }

            // Reached when the file is missing (empty string), after a failed report write, or
            // after an outer exception; it returns whatever report text was built.
            return strResult;
        }
    }
}
