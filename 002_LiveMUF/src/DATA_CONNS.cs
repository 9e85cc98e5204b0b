/*
 * Holds the program's two shared ADODB connections, one for the spot tables and one for the
 * call-locator table, and opens, closes and maintains them from one stored settings record. The
 * record sits in a one-entry list that is read and replaced through GetCon. DATABASE_CONNECTION
 * builds connection strings from it according to the database type letter and opens both
 * connections. DATABASE_DISCONNECTION closes them and sets both fields to null. MS_ACCESS_COMPACT
 * and ARCHIVE_DATA close the connections, work on the database file, then reopen them, so a
 * reference to datLiveMuf or datCallLoc kept elsewhere goes stale across those calls.
 * SET_LOCATOR_LENGTH and APPLY_INDEXES run schema statements over the open connections, and caught
 * failures are logged through ERROR_THINGS or reported in a returned string.
 */
using System;
using System.Diagnostics;
using System.Collections;
using System.Threading;
using System.IO;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Reflection;
using System.Windows.Forms;
using System.Data;
using System.Data.Odbc;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using ADODB;

using CommandType = ADODB.CommandTypeEnum;
using Connection = ADODB.Connection;
using Parameter = ADODB.Parameter;
using Microsoft.VisualBasic.FileIO;



namespace Live_MUF
{
    /// <summary>
    /// All members are static, so the two connections and the settings record are shared by the
    /// whole process. The lock in GetCon guards only the settings list, not the connections.
    /// </summary>
    public class DATA_CONNS
    {
        #region "Structures"
        // OLE DB Connection string for data source (database)
        public const string strJetOle = "Microsoft.Jet.Oledb.4.0";
        /// <summary>
        /// Connection for the spot-side tables (tblspot, tblallspots, tblannounce, tblchat).
        /// DATABASE_CONNECTION replaces it with a new object and gives it the spots connection
        /// string.
        /// </summary>
        [CLSCompliant(false)]
        public static Connection datLiveMuf = new ConnectionClass();
        /// <summary>
        /// Connection for tbldxstation, opened with the call connection string. After
        /// DATABASE_DISCONNECTION it stays null until DATABASE_CONNECTION runs again.
        /// </summary>
        [CLSCompliant(false)]
        public static Connection datCallLoc = new ConnectionClass();

        // Holds handle/name pairs for data source connections
        static ArrayList arrDataConnections = SetNames();
        public static bool blnDbError = false;

        /// <summary>
        /// One full set of connection settings, of which DATABASE_CONNECTION reads a different
        /// subset per type letter. "m" uses driver, server, port, database, user, password and
        /// options. "s" uses the driver as provider, plus server, port, database and either SSPI or
        /// user and password. "a" and "q" use only the driver and the two file paths. The code also
        /// accepts "q", and boolReadWrite is not read anywhere in this class.
        /// </summary>
        public struct sqlConnectData
        {
            // Login name
            public string strSqlServerName;

            // Database Name
            public string strSqlServerDb;

            // User name
            public string strSqlUserName;

            // Password
            public string strSqlPassword;

            // database type a=access,m=my sql,s= sql server
            public string strDatabaseType;

            // Database portt 3306 is the default for mysql or my or 1433 is the default microsoft sql server
            public int intSqlPortNo;

            // Database options (CLIENT_COMPRESS CLIENT_LOCAL_FILES    CLIENT_INTERACTIVE)
            public int intSqlOptions;

            // windows user trusted connect
            public bool blnSSPI;

            // drivername for odbc connections
            public string strDrivername;

            // flag to allow users to write spots or no
            public bool boolReadWrite;

            // Access db call location path
            public string strDbPathCall;

            // Access db spots path
            public string strDbPathSpots;


            public sqlConnectData(string strSqlServerName, string strSqlServerDb, string strSqlUserName, string strSqlPassword, string strDatabaseType, int intSqlPortNo, int intSqlOptions, 
                bool blnSSPI, string strDrivername, bool boolReadWrite, string strDbPathCall, string strDbPathSpots)
            {
                // Set the structure members to its arguments
                this.strSqlServerName = strSqlServerName;
                this.strSqlServerDb = strSqlServerDb;
                this.strSqlUserName = strSqlUserName;
                this.strSqlPassword = strSqlPassword;
                this.strDatabaseType = strDatabaseType;
                this.intSqlPortNo = intSqlPortNo;
                this.intSqlOptions = intSqlOptions;
                this.blnSSPI = blnSSPI;
                this.strDrivername = strDrivername;
                this.boolReadWrite = boolReadWrite;
                this.strDbPathCall = strDbPathCall;
                this.strDbPathSpots = strDbPathSpots;

            }
        } // sqlConnectData

        // This class holds the connection name and the sqlConnectData structure
        private class CONN_SETTINGS
        {
            /// <summary>
            /// Name of the entry; SetNames names its only entry MYLIST, but lookups here go by
            /// index 0, not by this name.
            /// </summary>
            internal string strConnName;
            /// <summary>
            /// A struct stored inside a class, so GetCon's setter replaces the whole value on the
            /// object held in the list.
            /// </summary>
            internal sqlConnectData SqlDataConnections;

            public CONN_SETTINGS(string strConnName, sqlConnectData SqlDataConnections)
            {
                this.strConnName = strConnName;
                this.SqlDataConnections = SqlDataConnections;
            }
        }
        #endregion

        #region "Routines"

        // Set default names for the data sources in the array
        static ArrayList SetNames()
        {
            try
            {
                // Runs from the static field initializer before any other use of the class. It
                // stores a single MYLIST entry with empty strings, zero port and options, and
                // boolReadWrite true. The type letter therefore matches no branch until settings
                // are assigned through GetCon.
                arrDataConnections = new ArrayList();
                arrDataConnections.Add(new CONN_SETTINGS("MYLIST", new sqlConnectData("", "", "", "", "", 0, 0, false, "", true, "", "")));
                return arrDataConnections;
            }
            catch (Exception ex)
            {
                // On failure both the field and the return value are null. Every later GetCon
                // access then throws at its lock, is caught, and falls back to the empty default
                // settings.
                arrDataConnections = null;
            }

            return null;
        } // SetNames

        /// <summary>
        /// Returns a copy, since sqlConnectData is a struct: changing a field on the result has no
        /// effect until the whole value is assigned back through the setter. Each GetCon.x in a
        /// caller takes the lock and copies again.
        /// </summary>
        public static sqlConnectData GetCon
        {
            get
            {
                // Returned only when the lookup fails; its strings are null and its numbers zero.
                sqlConnectData returnData = new sqlConnectData();
                ERROR_THINGS clsErr;

                try
                {
                    // The list object itself is the lock for both get and set.
                    lock (arrDataConnections)
                    {
                        // Only the first entry is ever read or written, the MYLIST entry made by
                        // SetNames.
                        return ((CONN_SETTINGS)arrDataConnections[0]).SqlDataConnections;
                    }
                }
                catch (Exception exc)
                {
                    ProjectData.SetProjectError(exc);
                    clsErr = new ERROR_THINGS();
                    // Logs the Visual Basic error number taken from exc together with the full
                    // exception text. The getter then returns the empty default instead of
                    // throwing.
                    clsErr.ERROR_HANDLING((double)Information.Err().Number, "DATA_CONNS.GetCon.GET(" + exc.ToString() + ")", EventLogEntryType.Error);
                    ProjectData.ClearProjectError();
                    return returnData;
                }

            }

            set
            {
                ERROR_THINGS clsErr;

                try
                {
                    // Writes into the CONN_SETTINGS object held in the list, so every later get
                    // sees the new value.
                    lock (arrDataConnections)
                    {
                        ((CONN_SETTINGS)arrDataConnections[0]).SqlDataConnections = value;
                        return;
                    }
                }
                catch (Exception exc)
                {
                    ProjectData.SetProjectError(exc);
                    clsErr = new ERROR_THINGS();
                    // A failed set is logged and otherwise ignored, leaving the previous settings
                    // in place.
                    clsErr.ERROR_HANDLING((double)Information.Err().Number, "DATA_CONNS.GetCon.SET(" + exc.ToString() + ")", EventLogEntryType.Error);
                    ProjectData.ClearProjectError();
                }

            }
        }

        /// <summary>
        /// Rebuilds both connections from GetCon and opens them. It returns the empty strConnect on
        /// success, or a fixed message when any step failed. Only failures of the two Open calls
        /// are written to the error log; failures while building strings or setting properties are
        /// only counted.
        /// </summary>
        public static string DATABASE_CONNECTION()
        {
            int intErrors;
            string strConnect = "";
            string strConnectCall = "";
            string strConnectSpots = "";

            // Fresh objects on every call, so connections opened earlier must be closed first.
            // MS_ACCESS_COMPACT and ARCHIVE_DATA do this through DATABASE_DISCONNECTION.
            datLiveMuf = new ConnectionClass();
            datCallLoc = new ConnectionClass();

            intErrors = 0;

            try
            {
                // The letter is compared in lower case, so "A" and "a" pick the same branch. A
                // letter that matches no case leaves both strings empty, yet they are still
                // assigned and opened below.
                switch (GetCon.strDatabaseType.ToLower())
                {

                    // Driver-style string with port and options. For example, server srv, port
                    // 3306 and options 3 give "...;Server=srv;Port=3306;...;Option=3;". Both
                    // strings are identical, so both connections reach the same database.
                    case "m":
                        {
                            strConnectCall = "Driver=" + GetCon.strDrivername + ";Server=" + GetCon.strSqlServerName + ";Port=" + Conversions.ToString(GetCon.intSqlPortNo) + ";Database=" + GetCon.strSqlServerDb + ";User Id=" + GetCon.strSqlUserName +
                            ";Password=" + GetCon.strSqlPassword + ";Option=" + Conversions.ToString(GetCon.intSqlOptions) + ";";
                            strConnectSpots = "Driver=" + GetCon.strDrivername + ";Server=" + GetCon.strSqlServerName + ";Port=" + Conversions.ToString(GetCon.intSqlPortNo) + ";Database=" + GetCon.strSqlServerDb + ";User Id=" + GetCon.strSqlUserName +
                                ";Password=" + GetCon.strSqlPassword + ";Option=" + Conversions.ToString(GetCon.intSqlOptions) + ";";
                            break;
                        }
                    case "s":
                        {
                            // The credential part is built first and appended after the server
                            // part below. The final order is provider, source, catalog, then
                            // credentials.
                            if (GetCon.blnSSPI)
                            {
                                strConnectCall = "Integrated Security=SSPI;";
                                strConnectSpots = "Integrated Security=SSPI;";
                            }
                            else
                            {
                                strConnectCall = "User Id=" + GetCon.strSqlUserName + ";Password=" + GetCon.strSqlPassword + ";";
                                strConnectSpots = "User Id=" + GetCon.strSqlUserName + ";Password=" + GetCon.strSqlPassword + ";";
                            }

                            // For example, with server srv, port 1433, database live and SSPI on,
                            // this gives "Provider=<driver>;Data Source=srv,1433;Initial
                            // Catalog=live;Integrated Security=SSPI;". The port follows a comma
                            // inside Data Source rather than having a key of its own.
                            strConnectCall = "Provider=" + GetCon.strDrivername + ";Data Source=" + GetCon.strSqlServerName + "," + Conversions.ToString(GetCon.intSqlPortNo)
                            + ";Initial Catalog=" + GetCon.strSqlServerDb + ";" + strConnectCall;
                            strConnectSpots = "Provider=" + GetCon.strDrivername + ";Data Source=" + GetCon.strSqlServerName + "," + Conversions.ToString(GetCon.intSqlPortNo)
                            + ";Initial Catalog=" + GetCon.strSqlServerDb + ";" + strConnectSpots;

                            break;
                        }

                    // For "a" and "q" the two strings differ: strDbPathSpots feeds datLiveMuf and
                    // strDbPathCall feeds datCallLoc, so spots and call locations can live in
                    // separate files.
                    case "a":
                        {
                            strConnectCall = "Provider=" + GetCon.strDrivername + ";Data Source=" +
                            GetCon.strDbPathCall + ";Jet OLEDB:Database Password=YOUR_DB_PASSWORD;";

                            strConnectSpots = "Provider=" + GetCon.strDrivername + ";Data Source=" +
                            GetCon.strDbPathSpots + ";Jet OLEDB:Database Password=YOUR_DB_PASSWORD;";
                            break;
                        }

                    // File paths in driver form, given through Database= and with no password.
                    case "q":
                        {
                            strConnectCall = "Driver=" + GetCon.strDrivername + ";Database=" + GetCon.strDbPathCall + ";";
                            strConnectSpots = "Driver=" + GetCon.strDrivername + ";Database=" + GetCon.strDbPathSpots + ";";
                            break;
                        }
                }
            }

            catch (Exception Err)
            {
                // Counted only; nothing is logged for a failure in this block.
                intErrors = intErrors + 1;
            }

            // Attempt to connect to the data source
            try
            {
                // The spots string goes to datLiveMuf and the call string to datCallLoc; for "m"
                // and "s" the two strings are the same.
                datLiveMuf.ConnectionString = strConnectSpots;
                datCallLoc.ConnectionString = strConnectCall;

                switch (GetCon.strDatabaseType.ToLower())
                {
                    case "a":
                        {
                            // A CommandTimeout of 0 makes ADO wait without limit; this is set only
                            // for the "a" type.
                            datLiveMuf.CommandTimeout = 0;
                            datCallLoc.CommandTimeout = 0;
                            break;
                        }
                }
            }

            catch (Exception exc)
            {
                intErrors = intErrors + 1;
            }

            try
            {
                // Empty arguments and -1 for options make Open use the ConnectionString set above.
                // Each Open has its own try, so a failure of the first still lets the second be
                // attempted.
                datLiveMuf.Open("", "", "", -1);
            }
            catch (Exception exc)
            {
                ProjectData.SetProjectError(exc);
                intErrors = intErrors + 1;
                ERROR_THINGS clsErr = new ERROR_THINGS();
                clsErr.ERROR_HANDLING((double)Information.Err().Number, "DATABASE_CONNECTION(" + Information.Err().Description + ")", EventLogEntryType.Error);
                ProjectData.ClearProjectError();
            }

            try
            {
                datCallLoc.Open("", "", "", -1);
            }
            catch (Exception exc)
            {
                ProjectData.SetProjectError(exc);
                intErrors = intErrors + 1;
                ERROR_THINGS clsErr = new ERROR_THINGS();
                clsErr.ERROR_HANDLING((double)Information.Err().Number, "DATABASE_CONNECTION(" + Information.Err().Description + ")", EventLogEntryType.Error);
                ProjectData.ClearProjectError();
            }

            // Any counted failure, including one from string building, turns the result into this
            // message. Callers can test for an empty return to detect success.
            if (intErrors > 0)
            {
                return "DATABASE_CONNECTION Errors occurred, see error log";
            }

            return strConnect;
        } // DATABASE_CONNECTION

        /// <summary>
        /// Closes and releases both shared connections; db_Type appears only in log text. It
        /// returns an empty string when every step succeeded, otherwise a fixed message.
        /// </summary>
        public static string DATABASE_DISCONNECTION(string db_Type)
        {
            string strRet = "";

            try
            {
                int intErrors = 0;
                ERROR_THINGS clsErr = new ERROR_THINGS();

                try
                {
                    // The null check lets this run again after an earlier disconnection, when both
                    // fields are already null and nothing is closed.
                    if (datLiveMuf != null)
                        datLiveMuf.Close();
                }
                catch (Exception exc)
                {
                    ProjectData.SetProjectError(exc);
                    intErrors = intErrors + 1;
                    // Error number 3704 still counts toward the returned message but is not
                    // logged. Every other close error is logged as a warning.
                    if (Information.Err().Number != 3704)
                    {
                        clsErr.ERROR_HANDLING((double)Information.Err().Number, "DATABASE_DISCONNECTION(" + db_Type + "," + Information.Err().Description + ")", EventLogEntryType.Warning);
                    }
                    ProjectData.ClearProjectError();
                }

                try
                {
                    // A separate try, so datCallLoc is still closed when closing datLiveMuf
                    // failed.
                    if (datCallLoc != null)
                        datCallLoc.Close();
                }
                catch (Exception exc)
                {
                    ProjectData.SetProjectError(exc);
                    intErrors = intErrors + 1;
                    if (Information.Err().Number != 3704)
                    {
                        clsErr.ERROR_HANDLING((double)Information.Err().Number, "DATABASE_DISCONNECTION(" + db_Type + "," + Information.Err().Description + ")", EventLogEntryType.Warning);
                    }
                    ProjectData.ClearProjectError();
                }

                try
                {
                    // From here until the next DATABASE_CONNECTION, any use of datLiveMuf or
                    // datCallLoc meets null.
                    datLiveMuf = null;
                }
                catch (Exception exc)
                {
                    ProjectData.SetProjectError(exc);
                    intErrors = intErrors + 1;
                    if (Information.Err().Number != 3704)
                    {
                        clsErr.ERROR_HANDLING((double)Information.Err().Number, "DATABASE_DISCONNECTION(" + db_Type + "," + Information.Err().Description + ")", EventLogEntryType.Warning);
                    }
                    ProjectData.ClearProjectError();
                }

                try
                {
                    datCallLoc = null;
                }
                catch (Exception exc)
                {
                    ProjectData.SetProjectError(exc);
                    intErrors = intErrors + 1;
                    if (Information.Err().Number != 3704)
                    {
                        clsErr.ERROR_HANDLING((double)Information.Err().Number, "DATABASE_DISCONNECTION(" + db_Type + "," + Information.Err().Description + ")", EventLogEntryType.Warning);
                    }
                    ProjectData.ClearProjectError();
                }


                if (intErrors > 0)
                {
                    return "DATABASE_DISCONNECTION Errors occurred, see error log";
                }
            }

            catch (Exception exc)
            {
                // Reached only if something outside the inner tries throws, such as creating
                // ERROR_THINGS; the result is the same message.
                strRet = "DATABASE_DISCONNECTION Errors occurred, see error log";
            }


            return strRet;
        } // DATABASE_DISCONNECTION

        /// <summary>
        /// Compacts an Access file through the late-bound JRO.JetEngine COM object into a .tmp copy
        /// and swaps that copy over the original. With ignoreMySql false, it runs only for type "a"
        /// and closes and reopens the shared connections around the work. With ignoreMySql true, it
        /// compacts the given file for any type and leaves the connections alone.
        /// </summary>
        public static void MS_ACCESS_COMPACT(string filepath, bool ignoreMySql = false)

        {
            string strConnect;
            bool blnClosed = false;
            object jetEngine;
            object[] parameters;
            ERROR_THINGS clsErr = new ERROR_THINGS();

            try
            {
                // Check the database type is access first
                if (Operators.CompareString(GetCon.strDatabaseType.ToLower(), "a", false) != 0 && !ignoreMySql)
                    return;

                if (!ignoreMySql)
                {
                    // Closes both connections so the file is not held open through them while it
                    // is compacted and replaced. blnClosed then tells the catch to reopen them.
                    DATABASE_DISCONNECTION(GetCon.strDatabaseType.ToLower());
                    blnClosed = true;
                }
                strConnect = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + filepath;
                // Created by ProgID at run time; if that COM class cannot be found, the creation
                // throws and the catch handles it like any other failure.
                jetEngine = RuntimeHelpers.GetObjectValue(Activator.CreateInstance(Type.GetTypeFromProgID("JRO.JetEngine")));
                // Source and destination for CompactDatabase: for spots.mdb, the compacted copy is
                // written to spots.mdb.tmp beside it.
                parameters = new object[] {
                    strConnect,
                    "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + filepath + ".tmp ;Jet OLEDB:Engine Type=5"
                };
                jetEngine.GetType().InvokeMember("CompactDatabase", BindingFlags.InvokeMethod, null, RuntimeHelpers.GetObjectValue(jetEngine), parameters);
                // The original is deleted only after CompactDatabase returns, so a failed compact
                // leaves it untouched.
                File.Delete(filepath);
                File.Move(filepath + ".tmp", filepath);
                // Releases the COM object at once rather than leaving it for garbage collection.
                Marshal.ReleaseComObject(RuntimeHelpers.GetObjectValue(jetEngine));
                jetEngine = null;

                if (!ignoreMySql)
                    DATABASE_CONNECTION();

            }
            catch (Exception exc)
            {
                ProjectData.SetProjectError(exc);
                clsErr.ERROR_HANDLING((double)Information.Err().Number, "DATA_CONNS.MS_ACCESS_COMPACT(" + exc.ToString() + ")", EventLogEntryType.Error);
                ProjectData.ClearProjectError();
                // Reopens only if this call closed the connections, so with ignoreMySql true a
                // failure leaves the connection state as the caller had it.
                if (blnClosed)
                    DATABASE_CONNECTION();
            }
        } // MS_ACCESS_COMPACT


        /// <summary>
        /// Sets locator columns to 12 characters and callsign columns to 20 in tblspot, tblallspots
        /// and tbldxstation, using a different method per database type; other type letters do
        /// nothing. Both connections must already be open.
        /// </summary>
        public static void SET_LOCATOR_LENGTH()
        {
            ERROR_THINGS clsErr = new ERROR_THINGS();

            string strTmp;
            SqlCommandText cmd;
            long i;
            object objRows;
            object objDummy;
            string strTableName;

            try
            {
                strTmp = GetCon.strDatabaseType.ToLower();
                switch (strTmp ?? "")
                {
                    // The column types are changed by rebuilding each table. It creates a T-named
                    // table with the wanted types, copies the rows in, drops the original,
                    // recreates it from the copy with SELECT INTO, drops the copy, and then
                    // rebuilds the indexes, which SELECT INTO does not carry over.
                    case "a":
                        {
                            // EVOLUTION CHANGE TO DATA TYPE OF LOCATOR FIELDS

                            objRows = 0;
                            strTableName = "";
                            cmd = new SqlCommandText();
                            // LIVE SPOT DATABASE
                            try
                            {

                                // The temporary name is T followed by CREATE_DATE_STRING of the
                                // current time; each of the three blocks makes its own name.
                                strTableName = "T" + cmd.CREATE_DATE_STRING(DateTime.Now);
                                // Removes any table already holding that name; a failure, such as
                                // when no such table exists, is ignored.
                                try
                                {
                                    datLiveMuf.Execute("DROP TABLE " + strTableName + ";", out objRows, (int)CommandTypeEnum.adCmdText);
                                    i = Conversions.ToLong(objRows);
                                    objRows = null;
                                }
                                catch (Exception exc)
                                {
                                }

                                // This column list must stay in step with tblspot, because every
                                // row is copied across with SELECT *.
                                datLiveMuf.Execute("CREATE TABLE " + strTableName + "(DxDateTime DATETIME,DxCall1 TEXT(20),DxLoc1 TEXT(12),DxCall2 TEXT(20),DxLoc2 TEXT(12),Freq DOUBLE,qtf1 DOUBLE,Elev1 DOUBLE,QRB1 DOUBLE,SpotInfo TEXT(255),CentreLoc TEXT(12),CritFreq DOUBLE,MUF DOUBLE,TryFrom TEXT(12),TryTo TEXT(12),Qtf2 DOUBLE,Elev2 DOUBLE,QRB2 DOUBLE,FOT DOUBLE,Qrb_To_Midpoint DOUBLE);", out objDummy, (int)CommandTypeEnum.adCmdText);
                                i = Conversions.ToLong(objRows);
                                objRows = null;

                                datLiveMuf.Execute("INSERT INTO " + strTableName + " SELECT * FROM tblspot;", out objRows, (int)CommandTypeEnum.adCmdText);
                                i = Conversions.ToLong(objRows);
                                objRows = null;

                                // The original is dropped only after the copy succeeded. If a
                                // later statement in this block fails, the rows remain in the T
                                // table, which the catch does not remove.
                                datLiveMuf.Execute("DROP TABLE tblspot;", out objRows, (int)CommandTypeEnum.adCmdText);
                                i = Conversions.ToLong(objRows);
                                objRows = null;

                                // SELECT INTO gives the new tblspot the column types of the T
                                // table, which is how the new text sizes reach the real table.
                                datLiveMuf.Execute("SELECT * INTO tblspot FROM " + strTableName + ";", out objRows, (int)CommandTypeEnum.adCmdText);
                                i = Conversions.ToLong(objRows);
                                objRows = null;

                                datLiveMuf.Execute("DROP TABLE " + strTableName + ";", out objRows, (int)CommandTypeEnum.adCmdText);
                                i = Conversions.ToLong(objRows);
                                objRows = null;

                                // The three tblspot indexes are rebuilt by name; they must be
                                // recreated here because the table was just made by SELECT INTO.
                                datLiveMuf.Execute("CREATE INDEX order1 ON tblSPOT(DxDateTime ASC);", out objRows, (int)CommandTypeEnum.adCmdText);
                                i = Conversions.ToLong(objRows);
                                objRows = null;

                                datLiveMuf.Execute("CREATE INDEX order2 ON tblSPOT(DxCall1 ASC);", out objRows, (int)CommandTypeEnum.adCmdText);
                                i = Conversions.ToLong(objRows);
                                objRows = null;

                                datLiveMuf.Execute("CREATE INDEX order3 ON tblSPOT(MUF ASC);", out objRows, (int)CommandTypeEnum.adCmdText);
                                i = Conversions.ToLong(objRows);
                                objRows = null;
                            }
                            catch (Exception exc)
                            {
                                ProjectData.SetProjectError(exc);
                                clsErr.ERROR_HANDLING((double)Information.Err().Number, "DATA_CONNS.SET_DATATYPES_TO_12.tblspot(" + exc.ToString() + ")", EventLogEntryType.Error);
                                // Each table has its own try, so a failure is logged, followed by
                                // a 200 ms pause, and the next table is still processed.
                                Thread.Sleep(200);
                                ProjectData.ClearProjectError();
                            }

                            //LIVE SPOT DATABASE - ALL SPOTS
                            try
                            {

                                // Same rebuild sequence for tblallspots, with a new temporary
                                // name.
                                strTableName = "T" + cmd.CREATE_DATE_STRING(DateTime.Now);
                                try
                                {
                                    datLiveMuf.Execute("DROP TABLE " + strTableName + ";", out objRows, (int)CommandTypeEnum.adCmdText);
                                    i = Conversions.ToLong(objRows);
                                    objRows = null;
                                }
                                catch (Exception exc)
                                {
                                }

                                // This column list mirrors tblallspots for the SELECT * copy
                                // below, with locators at TEXT(12) and calls at TEXT(20).
                                datLiveMuf.Execute("CREATE TABLE " + strTableName + "(Spot_Date DATETIME,Spot_Call1 TEXT(20),Spot_Loc1 TEXT(12),Spot_Call2 TEXT(20),Spot_Loc2 TEXT(12),Spot_Freq DOUBLE,Spot_Detail TEXT(255),Spot_Mode TEXT(50));", out objDummy, (int)CommandTypeEnum.adCmdText);
                                i = Conversions.ToLong(objRows);
                                objRows = null;

                                datLiveMuf.Execute("INSERT INTO " + strTableName + " SELECT * FROM tblallspots;", out objRows, (int)CommandTypeEnum.adCmdText);
                                i = Conversions.ToLong(objRows);
                                objRows = null;

                                datLiveMuf.Execute("DROP TABLE tblallspots;", out objRows, (int)CommandTypeEnum.adCmdText);
                                i = Conversions.ToLong(objRows);
                                objRows = null;

                                datLiveMuf.Execute("SELECT * INTO tblallspots FROM " + strTableName + ";", out objRows, (int)CommandTypeEnum.adCmdText);
                                i = Conversions.ToLong(objRows);
                                objRows = null;

                                datLiveMuf.Execute("DROP TABLE " + strTableName + ";", out objRows, (int)CommandTypeEnum.adCmdText);
                                i = Conversions.ToLong(objRows);
                                objRows = null;

                                // Five indexes are rebuilt, including both an ascending and a
                                // descending one on Spot_Date.
                                datLiveMuf.Execute("CREATE INDEX Orderbycalls1 ON tblAllSpots(Spot_Call1 DESC);", out objRows, (int)CommandTypeEnum.adCmdText);
                                i = Conversions.ToLong(objRows);
                                objRows = null;

                                datLiveMuf.Execute("CREATE INDEX Orderbycalls2 ON tblAllSpots(Spot_Call2 DESC);", out objRows, (int)CommandTypeEnum.adCmdText);
                                i = Conversions.ToLong(objRows);
                                objRows = null;

                                datLiveMuf.Execute("CREATE INDEX Orderbydate1 ON tblAllSpots(Spot_Date ASC);", out objRows, (int)CommandTypeEnum.adCmdText);
                                i = Conversions.ToLong(objRows);
                                objRows = null;

                                datLiveMuf.Execute("CREATE INDEX Orderbydate2 ON tblAllSpots(Spot_Date DESC);", out objRows, (int)CommandTypeEnum.adCmdText);
                                i = Conversions.ToLong(objRows);
                                objRows = null;

                                datLiveMuf.Execute("CREATE INDEX OrderbyProp ON tblAllSpots(Spot_Mode ASC);", out objRows, (int)CommandTypeEnum.adCmdText);
                                i = Conversions.ToLong(objRows);
                                objRows = null;
                            }
                            catch (Exception exc)
                            {
                                ProjectData.SetProjectError(exc);
                                clsErr.ERROR_HANDLING((double)Information.Err().Number, "DATA_CONNS.SET_DATATYPES_TO_12.tblallspots(" + exc.ToString() + ")", EventLogEntryType.Error);
                                Thread.Sleep(200);
                                ProjectData.ClearProjectError();
                            }


                            //CALL LOCATOR DATABASE
                            try
                            {

                                // Same rebuild for tbldxstation, which lives behind the
                                // call-locator connection, so every statement in this block goes
                                // through datCallLoc.
                                strTableName = "T" + cmd.CREATE_DATE_STRING(DateTime.Now);
                                try
                                {
                                    datCallLoc.Execute("DROP TABLE " + strTableName + ";", out objRows, (int)CommandTypeEnum.adCmdText);
                                    i = Conversions.ToLong(objRows);
                                    objRows = null;
                                }
                                catch (Exception exc)
                                {
                                }

                                datCallLoc.Execute("CREATE TABLE " + strTableName + "(DxCallsign TEXT(20), DxLocatorID TEXT(12), DxDate DATETIME);", out objDummy, (int)CommandTypeEnum.adCmdText);
                                i = Conversions.ToLong(objRows);
                                objRows = null;

                                datCallLoc.Execute("INSERT INTO " + strTableName + " SELECT * FROM tbldxstation;", out objRows, (int)CommandTypeEnum.adCmdText);
                                i = Conversions.ToLong(objRows);
                                objRows = null;

                                datCallLoc.Execute("DROP TABLE tbldxstation;", out objRows, (int)CommandTypeEnum.adCmdText);
                                i = Conversions.ToLong(objRows);
                                objRows = null;

                                datCallLoc.Execute("SELECT * INTO tbldxstation FROM " + strTableName + ";", out objRows, (int)CommandTypeEnum.adCmdText);
                                i = Conversions.ToLong(objRows);
                                objRows = null;

                                datCallLoc.Execute("DROP TABLE " + strTableName + ";", out objRows, (int)CommandTypeEnum.adCmdText);
                                i = Conversions.ToLong(objRows);
                                objRows = null;

                                datCallLoc.Execute("CREATE INDEX indDxCallsign ON tbldxstation(DxCallsign ASC);", out objRows, (int)CommandTypeEnum.adCmdText);
                                i = Conversions.ToLong(objRows);
                                objRows = null;
                            }
                            catch (Exception exc)
                            {
                                ProjectData.SetProjectError(exc);
                                clsErr.ERROR_HANDLING((double)Information.Err().Number, "DATA_CONNS.SET_DATATYPES_TO_12.tbldxstation(" + exc.ToString() + ")", EventLogEntryType.Error);
                                Thread.Sleep(200);
                                ProjectData.ClearProjectError();
                            }

                            break;
                        }


                    // SQL Server changes each column in place, one statement per column. These
                    // statements have no try of their own, so the first failure skips the rest of
                    // this branch and lands in the outer catch.
                    case "s":
                        {
                            // EVOLUTION CHANGE TO DATA TYPE OF LOCATOR FIELDS
                            datLiveMuf.Execute("alter table tblspot alter column CentreLoc varchar(12);", out objDummy, (int)CommandTypeEnum.adCmdText);
                            datLiveMuf.Execute("alter table tblspot alter column TryFrom varchar(12);", out objDummy, (int)CommandTypeEnum.adCmdText);
                            datLiveMuf.Execute("alter table tblspot alter column TryTo varchar(12);", out objDummy, (int)CommandTypeEnum.adCmdText);
                            datLiveMuf.Execute("alter table tblspot alter column DxLoc1 varchar(12);", out objDummy, (int)CommandTypeEnum.adCmdText);
                            datLiveMuf.Execute("alter table tblspot alter column DxLoc2 varchar(12);", out objDummy, (int)CommandTypeEnum.adCmdText);

                            datLiveMuf.Execute("alter table tblallspots alter column Spot_Loc1 varchar(12);", out objDummy, (int)CommandTypeEnum.adCmdText);
                            datLiveMuf.Execute("alter table tblallspots alter column Spot_Loc2 varchar(12);", out objDummy, (int)CommandTypeEnum.adCmdText);

                            datCallLoc.Execute("alter table tbldxstation alter column DxCallsign varchar(20);", out objDummy, (int)CommandTypeEnum.adCmdText);
                            datCallLoc.Execute("alter table tbldxstation alter column DxLocatorID varchar(12);", out objDummy, (int)CommandTypeEnum.adCmdText);

                            break;
                        }
                    // MySQL lets one ALTER TABLE change several columns with MODIFY COLUMN. As in
                    // the "s" branch, a failure stops the remaining statements.
                    case "m":
                        {
                            // LIVE SPOT DATABASE
                            datLiveMuf.Execute("alter table tblspot modify column centreloc varchar(12),modify column tryfrom varchar(12),modify column tryto varchar(12),modify column dxloc1 varchar(12),modify column dxloc2 varchar(12);", out objDummy, (int)CommandTypeEnum.adCmdText);

                            datLiveMuf.Execute("alter table tblallspots modify column spot_loc1 varchar(12),modify column spot_loc2 varchar(12);", out objDummy, (int)CommandTypeEnum.adCmdText);

                            datCallLoc.Execute("alter table tbldxstation modify column dxcallsign varchar(20),modify column dxlocatorid varchar(12);", out objDummy, (int)CommandTypeEnum.adCmdText);

                            break;
                        }
                }
            }
            catch (Exception exc)
            {
                ProjectData.SetProjectError(exc);
                clsErr.ERROR_HANDLING((double)Information.Err().Number, "DATA_CONNS.SET_DATATYPES_TO_12(" + exc.ToString() + ")", EventLogEntryType.Error);
                ProjectData.ClearProjectError();
            }
        }


        // ************************************
        // ARCHIVE DATA
        //archive the live data 
        // ************************************
        public static string ARCHIVE_DATA(string filepath)
        {
            // Result of the method, sharing its name: the archive file path on success or an error
            // text on failure.
            string ARCHIVE_DATA;
            var clsFile = new FILE_THINGS();
            string backupPath;
            object objDummy;
            SqlCommandText cmd = new SqlCommandText();
            ERROR_THINGS clsErr = new ERROR_THINGS();

            try
            {
                // Closes both connections before the copy, whatever the database type, so the file
                // is copied while not open through them.
                DATABASE_DISCONNECTION(GetCon.strDatabaseType.ToLower());
                // Archive folder under strBaseMufPath. CreateDirectory does nothing when the
                // folder already exists; any other failure here is ignored and surfaces at the
                // copy instead.
                backupPath = FILE_THINGS.clsFILE_PATHS.strBaseMufPath + @"Archive\";
                try
                {
                    Directory.CreateDirectory(backupPath);
                }
                catch (Exception exc)
                {
                }

                // The file name is Spot_archive_ plus CREATE_DATE_STRING of the UTC time, plus the
                // extension GET_FILE_EXTENSION returns for the source.
                backupPath = backupPath + "Spot_archive_" + cmd.CREATE_DATE_STRING(DateTime.UtcNow) + clsFile.GET_FILE_EXTENSION(filepath);
                clsFile.COPY_FILE_FROM_TO(filepath, backupPath);
                // Reopened only after the copy, so the archive holds the data as it was before the
                // deletes below. If the copy throws, the catch does not reopen, and both
                // connections stay null.
                DATABASE_CONNECTION();

                // Empties the four spot-side tables; tbldxstation behind datCallLoc is kept.
                datLiveMuf.Execute("delete from tblannounce;", out objDummy, (int)CommandTypeEnum.adCmdText);
                datLiveMuf.Execute("delete from tblchat;", out objDummy, (int)CommandTypeEnum.adCmdText);
                datLiveMuf.Execute("delete from tblspot;", out objDummy, (int)CommandTypeEnum.adCmdText);
                datLiveMuf.Execute("delete from tblallspots;", out objDummy, (int)CommandTypeEnum.adCmdText);

                ARCHIVE_DATA = backupPath;
            }
            catch (Exception exc)
            {
                ProjectData.SetProjectError(exc);
                clsErr.ERROR_HANDLING((double)Information.Err().Number, "DATA_CONNS.ARCHIVE_DATA(" + exc.ToString() + ")", EventLogEntryType.Error);
                // This fixed text replaces the path, so callers tell failure from success by
                // comparing against it.
                ARCHIVE_DATA = "ERRORS OCCURED!!!!!";
                ProjectData.ClearProjectError();
            }

            return ARCHIVE_DATA;
        } // ARCHIVE_DATA

        // ************************************
        // APPLY INDEXES
        // ************************************
        public static string APPLY_INDEXES(string file_name)
        {
            // Result text: empty when nothing ran, the report file location after a run, or the
            // report itself if writing the file failed.
            string TEST_CONNECTION = "";

            // For "m" and "s", nothing runs and the empty string is returned; every other letter
            // goes on. The | operator evaluates both comparisons.
            if (Operators.CompareString(GetCon.strDatabaseType.ToLower(), "m", false) == 0 | Operators.CompareString(GetCon.strDatabaseType.ToLower(), "s", false) == 0)
            {
                return TEST_CONNECTION;
            }

            try
            {
                var clsFile = new FILE_THINGS();
                string strReadData;
                string[] lines;
                int i;
                object objDummy;
                ERROR_THINGS clsErr;

                // A missing file also returns the empty string, with nothing logged.
                if (File.Exists(file_name))
                {
                    strReadData = clsFile.READ_TEXT_FILE(file_name);
                    // Strips every \n and splits on \r, so CRLF and CR line endings give one
                    // statement per line. An LF-only file collapses instead: "A\nB" becomes the
                    // single line "AB".
                    lines = strReadData.Replace("\n", "").Split('\r');
                    var loopTo = Information.UBound(lines, 1);
                    for (i = Information.LBound(lines, 1); i <= loopTo; i++)
                    {
                        // Skips blank lines and lines whose first non-space character is #.
                        // Because | does not short-circuit, the second test also runs on blank
                        // lines, and the appended space keeps Substring(0, 1) valid for them.
                        if (Operators.CompareString(lines[i].Trim(), "", false) == 0 | Operators.CompareString((lines[i].Trim() + " ").Substring(0, 1), "#", false) == 0)
                        {
                            continue;
                        }
                        try
                        {
                            // Each statement runs on datLiveMuf in its own try, so one failing
                            // line is recorded with its error number and description and the rest
                            // still run.
                            datLiveMuf.Execute(lines[i], out objDummy, (int)CommandTypeEnum.adCmdText);
                            TEST_CONNECTION = TEST_CONNECTION + "EVENT = '" + lines[i] + "', NO ERRORS\r\n";
                        }
                        catch (Exception exc)
                        {
                            ProjectData.SetProjectError(exc);
                            TEST_CONNECTION = TEST_CONNECTION + "EVENT = '" + lines[i] + "', error = " + Conversions.ToString(Information.Err().Number) + ", " + Information.Err().Description + "\r\n";
                            ProjectData.ClearProjectError();
                        }
                    }

                    try
                    {
                        // Writes the report to UPDATE_INDEXES.txt in the errors folder. Only after
                        // that succeeds is the result replaced by the file's location.
                        clsFile.WRITE_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathErrors + "UPDATE_INDEXES.txt", TEST_CONNECTION, false);
                        TEST_CONNECTION = "Index update file available in : " + FILE_THINGS.clsFILE_PATHS.strBaseMufPathErrors + "UPDATE_INDEXES.txt";
                    }
                    catch (Exception exc)
                    {
                        ProjectData.SetProjectError(exc);
                        clsErr = new ERROR_THINGS();
                        // If writing fails, the error is logged and the full report text is
                        // returned instead of the location.
                        clsErr.ERROR_HANDLING((double)Information.Err().Number, "DATA_CONNS.APPLY_INDEXES(" + Information.Err().Description + ")", EventLogEntryType.Error);
                        ProjectData.ClearProjectError();
                    }
                }
            }

            catch (Exception exc)
            {
                ProjectData.SetProjectError(exc);
                ERROR_THINGS clsErr = new ERROR_THINGS();
                clsErr.ERROR_HANDLING((double)Information.Err().Number, "DATA_CONNS.APPLY_INDEXES(" + Information.Err().Description + ")", EventLogEntryType.Error);
                ProjectData.ClearProjectError();
            }

            return TEST_CONNECTION;
        } // APPLY_INDEXES

        #endregion

    }

}
