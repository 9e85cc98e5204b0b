/*
 * Builds date text and SQL statement strings for several database dialects, picked by a short key,
 * and never touches a database itself. SET_SQL maps a key made of an operation number and a
 * dialect letter (a, s, m or q) to one statement, splices up to ten caller strings into it as
 * given, then trims it and appends strEndChar. The date helpers turn a DateTime into fixed-width
 * digit text or into whole seconds since the start of 1970. DBL_FIX renders a double as
 * zero-padded fixed-point text for the M and Q letters. On failure, every method except DBL_FIX
 * reports through ERROR_THINGS.ERROR_HANDLING using the VB Err object and returns an empty string
 * or zero, while DBL_FIX returns "0" without logging. The only shared state is strEndChar, which
 * SET_SQL reads on each call, so changing it affects every later statement from that instance.
 */
using System;
using System.Diagnostics;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Live_MUF
{
    /// <summary>
    /// Holds no connection or database state; an instance carries only the terminator in
    /// strEndChar, so one instance can serve any number of calls, and two instances can end their
    /// statements differently.
    /// </summary>
    public class SqlCommandText
    {
        /// <summary>
        /// Text appended to every statement SET_SQL returns from its normal path, after trimming.
        /// It is public, so a caller can change it between calls: setting it to "" returns bare
        /// statements. It is not added to the empty string SET_SQL returns on error.
        /// </summary>
        public string strEndChar;

        /// <summary>
        /// Sets the default terminator, so a new instance ends each statement with a semicolon
        /// until strEndChar is changed.
        /// </summary>
        public SqlCommandText()
        {
            strEndChar = ";";
        }

        /// <summary>
        /// Formats the date as year, month and day joined by dashes, a space, then hour, minute and
        /// second joined by colons: month 3, day 7, hour 4, minute 5, second 9 give -03-07 04:05:09
        /// after the year. Hour comes from DateTime.Hour, so it is on a 24-hour clock. The year is
        /// not padded, so a year below 1000 gives fewer than four digits. Milliseconds and
        /// DateTime.Kind play no part in the text.
        /// </summary>
        public string CREATE_SQL_FRIENDLY_DATE(DateTime dateToDo)
        {
            string functionReturnValue;
            ERROR_THINGS errorClass;

            try
            {
                // Each two-digit field puts a 0 in front and keeps the last two characters, so 3
                // becomes "03" and stays "03", while 12 becomes "012" and is cut to "12". This
                // works only because month, day, hour, minute and second never exceed two digits.
                functionReturnValue = dateToDo.Year.ToString() + "-" + Strings.Right("0" + dateToDo.Month, 2) + "-" + Strings.Right("0" + dateToDo.Day, 2) + " " + Strings.Right("0" + dateToDo.Hour, 2) + ":" + Strings.Right("0" + dateToDo.Minute, 2) + ":" + Strings.Right("0" + dateToDo.Second, 2);
            }
            catch (Exception e)
            {
                // SetProjectError loads the exception into the VB Err object. It must run before
                // Information.Err() is read below, or Number and Description would not describe
                // this exception.
                ProjectData.SetProjectError(e);
                errorClass = new ERROR_THINGS();

                // The message carries the method name and the input date, so the log entry shows
                // which value failed; a new ERROR_THINGS is created for each failure.
                errorClass.ERROR_HANDLING(Information.Err().Number, "CREATE_SQL_FRIENDLY_DATE(" + dateToDo.ToString() + " - " + Information.Err().Description + ")", EventLogEntryType.Error);

                // An empty string marks failure; a successful result always has its separators and
                // at least fifteen characters, so it is never empty.
                functionReturnValue = "";
                // Resets the Err object so this error does not carry over into later Err checks
                // made elsewhere in the program.
                ProjectData.ClearProjectError();
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Uses the same fields and zero padding as CREATE_SQL_FRIENDLY_DATE but no separators,
        /// giving one run of digits. For a four-digit year it is always 14 characters, year first,
        /// so two such strings compare in the same order as the dates they came from.
        /// </summary>
        public string CREATE_DATE_STRING(DateTime dateToDo)
        {
            string functionReturnValue;
            ERROR_THINGS errorClass;

            try
            {
                // Hour 9, minute 30 and second 0, for example, give 093000 as the last six
                // characters.
                functionReturnValue = dateToDo.Year.ToString() + Strings.Right("0" + dateToDo.Month, 2) + Strings.Right("0" + dateToDo.Day, 2) + Strings.Right("0" + dateToDo.Hour, 2) + Strings.Right("0" + dateToDo.Minute, 2) + Strings.Right("0" + dateToDo.Second, 2);
            }
            catch (Exception e)
            {
                ProjectData.SetProjectError(e);
                errorClass = new ERROR_THINGS();

                // Logged the same way as the formatted variant, tagged with this method's name and
                // the input date.
                errorClass.ERROR_HANDLING(Information.Err().Number, "CREATE_DATE_STRING(" + dateToDo.ToString() + " - " + Information.Err().Description + ")", EventLogEntryType.Error);

                functionReturnValue = "";
                ProjectData.ClearProjectError();
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Returns whole seconds from the start of 1970 to dt as an int. Subtract works on the raw
        /// tick counts and ignores DateTime.Kind, so a local time yields a count on the local
        /// clock, not a UTC one. Dates before 1970 give negative numbers.
        /// </summary>
        public int CREATE_SPIDER_DATE(DateTime dt)
        {
            int functionReturnValue;
            try
            {
                // Math.Round uses banker's rounding by default, so a fraction of exactly one half
                // goes to the even neighbour: 10.5 seconds gives 10 and 11.5 seconds gives 12. The
                // checked cast throws OverflowException once the count leaves the int range, past
                // 2147483647 seconds (about 68 years after the start point) or below the matching
                // negative limit; the catch below turns that into 0.
                functionReturnValue = checked((int)Math.Round(dt.Subtract(new DateTime(1970, 1, 1, 0, 0, 0)).TotalSeconds));
            }
            catch (Exception e)
            {
                ProjectData.SetProjectError(e);
                ERROR_THINGS errorClass = new ERROR_THINGS();

                // Same logging path as the string helpers, tagged with this method's name and the
                // input value.
                errorClass.ERROR_HANDLING(Information.Err().Number, "CREATE_SPIDER_DATE(" + dt.ToString() + " - " + Information.Err().Description + ")", EventLogEntryType.Error);

                // Zero on failure is also the real result for the start instant itself, so the
                // value alone does not show which case happened.
                functionReturnValue = 0;
                ProjectData.ClearProjectError();
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Renders dubl as text for a statement. db_type here is the bare dialect letter, compared
        /// after ToUpper so case does not matter, not the numbered key SET_SQL takes. M and Q get
        /// zero-padded fixed-point text; any other letter gets the default ToString. A null db_type
        /// throws on ToUpper and the catch returns "0".
        /// </summary>
        public string DBL_FIX(string db_type, double dubl)
        {
            string functionReturnValue;
            try
            {
                switch (db_type.ToUpper())
                {
                    case "M":
                        // The custom format pads to at least 16 integer digits and always prints
                        // 15 decimals: 1.5 gives 0000000000000001.500000000000000 and -2 gives
                        // -0000000000000002.000000000000000. Zero placeholders set only a minimum,
                        // so a value with more integer digits prints all of them. The decimal
                        // separator comes from the current culture, and Replace turns a comma
                        // separator into a point.
                        functionReturnValue = dubl.ToString("0000000000000000.000000000000000").Replace(",", ".");
                        break;
                    case "Q":
                        // Produces exactly the same text as the M branch.
                        functionReturnValue = dubl.ToString("0000000000000000.000000000000000").Replace(",", ".");
                        break;
                    default:
                        // Default formatting follows the current culture, so with a comma decimal
                        // separator the comma stays in the result.
                        functionReturnValue = dubl.ToString();
                        break;
                }

            }
            catch (Exception e)
            {
                ProjectData.SetProjectError(e);
                // Unlike the other methods, nothing is logged here; the caller receives the text
                // 0.
                functionReturnValue = "0";
                ProjectData.ClearProjectError();
            }
            return functionReturnValue;
        }


        // set_Sql 
        public string SET_SQL(string db_type, string value0, string value1, string value2, string value3, string value4, string value5, string value6, string value7, string value8, string value9)
        {
            // db_type is lowered with LCase before matching, so "25M" and "25m" select the same
            // branch. The forms of one operation differ only in syntax: the a forms put # around
            // dates, use Cdbl on numeric text and TOP n; the s forms use TOP n and some
            // square-bracket names; the m and q forms put LIMIT n at the end. Every value goes in
            // exactly as given, so its text must already be valid at the point where it lands.
            string functionReturnValue;
            ERROR_THINGS errorClass;
            try
            {

                // Starting empty means an unmatched key falls through the switch and comes back as
                // strEndChar alone, for example ";" for a key such as "99a".
                functionReturnValue = "";
                // ### Gets Latest locator for callsign
                switch (Strings.LCase(db_type))
                {
                    case "1a":
                        // Sorted newest DxDate first, so the first row holds the latest locator
                        // stored for callsign value0; all four dialects share this text.
                        functionReturnValue = "select DxLocatorID from tbldxstation where DxCallsign ='" + value0 + "' order by DxDate DESC";
                        break;
                    case "1s":
                        functionReturnValue = "select DxLocatorID from tbldxstation where DxCallsign ='" + value0 + "' order by DxDate DESC";
                        break;
                    case "1m":
                        functionReturnValue = "select DxLocatorID from tbldxstation where DxCallsign ='" + value0 + "' order by DxDate DESC";
                        break;
                    case "1q":
                        functionReturnValue = "select DxLocatorID from tbldxstation where DxCallsign ='" + value0 + "' order by DxDate DESC";
                        break;

                    // 2 --Gets Locator for Callsigns
                    case "2a":
                        // value0 and value1 are LIKE patterns, so % leaves either filter open.
                        // Results are sorted by callsign and capped at 100 rows, through TOP 100
                        // in the a and s forms and LIMIT 100 in the m and q forms.
                        functionReturnValue = "select top 100 DxCallsign, DxLocatorID ,DxDate from tbldxstation where DxCallsign like '" + value0 + "' and DxLocatorID like '" + value1 + "' order by DxCallsign ASC";
                        break;
                    case "2s":
                        functionReturnValue = "select top 100 DxCallsign, DxLocatorID, DxDate from tbldxstation where DxCallsign like '" + value0 + "' and DxLocatorID like '" + value1 + "' order by DxCallsign ASC";
                        break;
                    case "2m":
                        functionReturnValue = "select DxCallsign, DxLocatorID, DxDate from tbldxstation where DxCallsign like '" + value0 + "' and DxLocatorID like '" + value1 + "' order by DxCallsign ASC  limit 100";
                        break;
                    case "2q":
                        functionReturnValue = "select DxCallsign, DxLocatorID, DxDate from tbldxstation where DxCallsign like '" + value0 + "' and DxLocatorID like '" + value1 + "' order by DxCallsign ASC  limit 100";
                        break;

                    // 3 - INSERT_STATION
                    case "3a":
                        // value2 is the DxDate text and is quoted in every dialect, unlike the
                        // date filters elsewhere, which use # in the a form.
                        functionReturnValue = "INSERT INTO tbldxstation (DxCallsign, DxLocatorID, DxDate) VALUES('" + value0 + "','" + value1 + "','" + value2 + "')";
                        break;
                    case "3s":
                        functionReturnValue = "INSERT INTO tbldxstation (DxCallsign, DxLocatorID, DxDate) VALUES('" + value0 + "','" + value1 + "','" + value2 + "')";
                        break;
                    case "3m":
                        functionReturnValue = "INSERT INTO tbldxstation (DxCallsign, DxLocatorID, DxDate) VALUES('" + value0 + "','" + value1 + "','" + value2 + "')";
                        break;
                    case "3q":
                        functionReturnValue = "INSERT INTO tbldxstation (DxCallsign, DxLocatorID, DxDate) VALUES('" + value0 + "','" + value1 + "','" + value2 + "')";
                        break;

                    // 4 -> DELETE STATION
                    case "4a":
                        // Removes every row for the callsign, not just the newest one that case 1
                        // would read first.
                        functionReturnValue = "Delete from tbldxstation where DxCallsign='" + value0 + "'";
                        break;
                    case "4s":
                        functionReturnValue = "Delete from tbldxstation where DxCallsign='" + value0 + "'";
                        break;
                    case "4m":
                        functionReturnValue = "Delete from tbldxstation where DxCallsign='" + value0 + "'";
                        break;
                    case "4q":
                        functionReturnValue = "Delete from tbldxstation where DxCallsign='" + value0 + "'";
                        break;

                    // 5 -> ADD_CALL
                    case "5a":
                        // Counts rows for callsign value0 dated on or after value1; COUNT over
                        // DxLocatorID counts only rows where that column is not null. The a form
                        // delimits the date with #, the others with apostrophes, so value1 must be
                        // bare date text without delimiters of its own.
                        functionReturnValue = "SELECT Count(tbldxstation.DxLocatorID) AS CountOfDxLocatorID from tbldxstation where DxCallsign ='" + value0 + "' And DxDate >=#" + value1 + "#";
                        break;
                    case "5s":
                        functionReturnValue = "SELECT Count(tbldxstation.DxLocatorID) AS CountOfDxLocatorID from tbldxstation where DxCallsign ='" + value0 + "' And DxDate >='" + value1 + "'";
                        break;
                    case "5m":
                        functionReturnValue = "SELECT Count(tbldxstation.DxLocatorID) AS CountOfDxLocatorID from tbldxstation where DxCallsign ='" + value0 + "' And DxDate >='" + value1 + "'";
                        break;
                    case "5q":
                        functionReturnValue = "SELECT Count(tbldxstation.DxLocatorID) AS CountOfDxLocatorID from tbldxstation where DxCallsign ='" + value0 + "' And DxDate >='" + value1 + "'";
                        break;
                    // 6 --Delete_Prop
                    case "6a":
                        // Removes every tblprop row whose PropCheck equals value0, whatever its
                        // propId.
                        functionReturnValue = "DELETE FROM tblprop WHERE PropCheck = '" + value0 + "'";
                        break;
                    case "6s":
                        functionReturnValue = "DELETE FROM tblprop WHERE PropCheck = '" + value0 + "'";
                        break;
                    case "6m":
                        functionReturnValue = "DELETE FROM tblprop WHERE PropCheck = '" + value0 + "'";
                        break;
                    case "6q":
                        functionReturnValue = "DELETE FROM tblprop WHERE PropCheck = '" + value0 + "'";
                        break;
                    //7 - Add prop data
                    case "7a":
                        // All three values are quoted, SortOrder included; case 20 also matches
                        // SortOrder as quoted text, so a row added here can be removed there by
                        // passing the same three strings.
                        functionReturnValue = "INSERT INTO tblprop (propId, PropCheck, SortOrder) VALUES('" + value0 + "','" + value1 + "','" + value2 + "')";
                        break;
                    case "7s":
                        functionReturnValue = "INSERT INTO tblprop (propId, PropCheck, SortOrder) VALUES('" + value0 + "','" + value1 + "','" + value2 + "')";
                        break;
                    case "7m":
                        functionReturnValue = "INSERT INTO tblprop (propId, PropCheck, SortOrder) VALUES('" + value0 + "','" + value1 + "','" + value2 + "')";
                        break;
                    case "7q":
                        functionReturnValue = "INSERT INTO tblprop (propId, PropCheck, SortOrder) VALUES('" + value0 + "','" + value1 + "','" + value2 + "')";
                        break;
                    // 8 - Delete all prop data
                    case "8a":
                        // Unconditional: empties tblprop. The trailing space is removed by the
                        // final Trim.
                        functionReturnValue = "DELETE FROM tblprop ";
                        break;
                    case "8s":
                        functionReturnValue = "DELETE FROM tblprop ";
                        break;
                    case "8m":
                        functionReturnValue = "DELETE FROM tblprop ";
                        break;
                    case "8q":
                        functionReturnValue = "DELETE FROM tblprop ";
                        break;
                    //9 - Load Rule data
                    case "9a":
                        // Reads every rule row ordered by SortOrder, lowest first, with the same
                        // three columns case 7 inserts.
                        functionReturnValue = "SELECT propId, PropCheck, SortOrder FROM tblprop order by SortOrder asc";
                        break;
                    case "9s":
                        functionReturnValue = "SELECT propId, PropCheck, SortOrder FROM tblprop order by SortOrder asc";
                        break;
                    case "9m":
                        functionReturnValue = "SELECT propId, PropCheck, SortOrder FROM tblprop order by SortOrder asc";
                        break;
                    case "9q":
                        functionReturnValue = "SELECT propId, PropCheck, SortOrder FROM tblprop order by SortOrder asc";
                        break;
                    // 10 - Add Announcemnt
                    case "10a":
                        // value0 is the announcement text and value1 its date text, both quoted in
                        // every dialect.
                        functionReturnValue = "INSERT INTO tblannounce (ann_text,ann_date) VALUES('" + value0 + "','" + value1 + "')";
                        break;
                    case "10s":
                        functionReturnValue = "INSERT INTO tblannounce (ann_text,ann_date) VALUES('" + value0 + "','" + value1 + "')";
                        break;
                    case "10m":
                        functionReturnValue = "INSERT INTO tblannounce (ann_text,ann_date) VALUES('" + value0 + "','" + value1 + "')";
                        break;
                    case "10q":
                        functionReturnValue = "INSERT INTO tblannounce (ann_text,ann_date) VALUES('" + value0 + "','" + value1 + "')";
                        break;

                    // 11 --Query TELNET
                    case "11a":
                        // TelnetType must equal value0 exactly, while value1 is a LIKE pattern on
                        // Friendly_Name, so % lists every connection of that type.
                        functionReturnValue = "Select * from tbl_telnet_conns WHERE telnettype='" + value0 + "' and Friendly_Name like '" + value1 + "'";
                        break;
                    case "11s":
                        functionReturnValue = "Select * from tbl_telnet_conns WHERE telnettype='" + value0 + "' and Friendly_Name like '" + value1 + "'";
                        break;
                    case "11m":
                        functionReturnValue = "Select * from tbl_telnet_conns WHERE telnettype='" + value0 + "' and Friendly_Name like '" + value1 + "'";
                        break;
                    case "11q":
                        functionReturnValue = "Select * from tbl_telnet_conns WHERE telnettype='" + value0 + "' and Friendly_Name like '" + value1 + "'";
                        break;

                    // 12 -- ADD TELNET
                    case "12a":
                        // The port, value3, is inserted without quotes, so it must be a numeric
                        // literal; an empty value3 leaves two commas side by side and the
                        // statement does not parse. The a and s forms bracket the column names,
                        // the m and q forms use bare names.
                        functionReturnValue = "INSERT INTO tbl_telnet_conns ([TelnetType],[Friendly_Name],[ip_host],[port],[username], [password],[ConnectStr])  VALUES ('" + value0 + "','" + value1 + "','" + value2 + "'," + value3 + ",'" + value4 + "','" + value5 + "','" + value6 + "')";
                        break;
                    case "12s":
                        functionReturnValue = "INSERT INTO tbl_telnet_conns ([TelnetType],[Friendly_Name],[ip_host],[port],[username], [password],[ConnectStr])  VALUES ('" + value0 + "','" + value1 + "','" + value2 + "'," + value3 + ",'" + value4 + "','" + value5 + "','" + value6 + "')";
                        break;
                    case "12m":
                        functionReturnValue = "INSERT INTO tbl_telnet_conns (TelnetType,Friendly_Name,ip_host,port,username, password,ConnectStr)  VALUES ('" + value0 + "','" + value1 + "','" + value2 + "'," + value3 + ",'" + value4 + "','" + value5 + "','" + value6 + "')";
                        break;
                    case "12q":
                        functionReturnValue = "INSERT INTO tbl_telnet_conns (TelnetType,Friendly_Name,ip_host,port,username, password,ConnectStr)  VALUES ('" + value0 + "','" + value1 + "','" + value2 + "'," + value3 + ",'" + value4 + "','" + value5 + "','" + value6 + "')";
                        break;

                    // 13 --Query TELNETS
                    case "13a":
                        // Lists every connection of type value0 in name order; unlike case 11
                        // there is no pattern on the name.
                        functionReturnValue = "Select * from tbl_telnet_conns WHERE TelnetType='" + value0 + "' ORDER BY Friendly_Name ASC";
                        break;
                    case "13s":
                        functionReturnValue = "Select * from tbl_telnet_conns WHERE TelnetType='" + value0 + "' ORDER BY Friendly_Name ASC";
                        break;
                    case "13m":
                        functionReturnValue = "Select * from tbl_telnet_conns WHERE TelnetType='" + value0 + "' ORDER BY Friendly_Name ASC";
                        break;
                    case "13q":
                        functionReturnValue = "Select * from tbl_telnet_conns WHERE TelnetType='" + value0 + "' ORDER BY Friendly_Name ASC";
                        break;

                    // 14 -- DELETE TELNET
                    case "14a":
                        // Deletes by the pair TelnetType and Friendly_Name, the same pair case 35
                        // uses to find the row it updates.
                        functionReturnValue = "DELETE FROM tbl_telnet_conns WHERE [TELNETTYPE]='" + value0 + "' AND [Friendly_Name]='" + value1 + "'";
                        break;
                    case "14s":
                        functionReturnValue = "DELETE FROM tbl_telnet_conns WHERE TELNETTYPE='" + value0 + "' AND Friendly_Name='" + value1 + "'";
                        break;
                    case "14m":
                        functionReturnValue = "DELETE FROM tbl_telnet_conns WHERE TELNETTYPE='" + value0 + "' AND Friendly_Name='" + value1 + "'";
                        break;
                    case "14q":
                        functionReturnValue = "DELETE FROM tbl_telnet_conns WHERE TELNETTYPE='" + value0 + "' AND Friendly_Name='" + value1 + "'";
                        break;

                    // 15 -- INSET TELNET DATA
                    case "15a":
                        // Same columns and value order as case 12, but here the port value3 is
                        // quoted; only the a form brackets the column names.
                        functionReturnValue = "Insert into tbl_telnet_conns([TelnetType], [Friendly_Name], [ip_host], [port], [username], [password],[ConnectStr]) VALUES('" + value0 + "','" + value1 + "','" + value2 + "','" + value3 + "','" + value4 + "','" + value5 + "','" + value6 + "')";
                        break;
                    case "15s":
                        functionReturnValue = "Insert into tbl_telnet_conns(TelnetType, Friendly_Name, ip_host, port, username, password,ConnectStr) VALUES('" + value0 + "','" + value1 + "','" + value2 + "','" + value3 + "','" + value4 + "','" + value5 + "','" + value6 + "')";
                        break;
                    case "15m":
                        functionReturnValue = "Insert into tbl_telnet_conns(TelnetType, Friendly_Name, ip_host, port, username, password,ConnectStr) VALUES('" + value0 + "','" + value1 + "','" + value2 + "','" + value3 + "','" + value4 + "','" + value5 + "','" + value6 + "')";
                        break;
                    case "15q":
                        functionReturnValue = "Insert into tbl_telnet_conns(TelnetType, Friendly_Name, ip_host, port, username, password,ConnectStr) VALUES('" + value0 + "','" + value1 + "','" + value2 + "','" + value3 + "','" + value4 + "','" + value5 + "','" + value6 + "')";
                        break;
                    // 16
                    case "16a":
                        // Empties tblspider; case 17 creates that table and case 18 adds rows to
                        // it.
                        functionReturnValue = "delete  from tblspider";
                        break;
                    case "16s":
                        functionReturnValue = "delete  from tblspider";
                        break;
                    case "16m":
                        functionReturnValue = "delete  from tblspider";
                        break;
                    case "16q":
                        functionReturnValue = "delete  from tblspider";
                        break;
                    //17
                    case "17a":
                        // spiderCommand is the primary key, so inserting the same command twice
                        // through case 18 is rejected by the database; spidertype is not part of
                        // the key. The a form types both columns as text, the others as varchar.
                        functionReturnValue = "Create table tblspider ([spidertype]  text (50), [spiderCommand]  text (255),CONSTRAINT [spiderCommand] primary key([spiderCommand] )) ";
                        break;
                    case "17s":
                        functionReturnValue = "Create table tblspider ([spidertype]  varchar (50), [spiderCommand]  varchar (255), CONSTRAINT [spiderCommand] primary key([spiderCommand] )) ";
                        break;
                    case "17m":
                        functionReturnValue = "Create table tblspider (spidertype  varchar (50), spiderCommand  varchar (255), CONSTRAINT spiderCommand primary key(spiderCommand )) ";
                        break;
                    case "17q":
                        functionReturnValue = "Create table tblspider ([spidertype]  varchar (50), [spiderCommand]  varchar (255), CONSTRAINT [spiderCommand] primary key([spiderCommand] )) ";
                        break;
                    //18
                    case "18a":
                        // Both values are quoted; value1 goes into spiderCommand, the key column.
                        functionReturnValue = "Insert into tblspider(spidertype,spiderCommand) VALUES('" + value0 + "','" + value1 + "')";
                        break;
                    case "18s":
                        functionReturnValue = "Insert into tblspider(spidertype,spiderCommand) VALUES('" + value0 + "','" + value1 + "')";
                        break;
                    case "18m":
                        functionReturnValue = "Insert into tblspider(spidertype,spiderCommand) VALUES('" + value0 + "','" + value1 + "')";
                        break;
                    case "18q":
                        functionReturnValue = "Insert into tblspider(spidertype,spiderCommand) VALUES('" + value0 + "','" + value1 + "')";
                        break;
                    //19
                    case "19a":
                        // Each rule identifier once, in ascending order.
                        functionReturnValue = "SELECT Distinct propId FROM tblprop order by propId asc";
                        break;
                    case "19s":
                        functionReturnValue = "SELECT Distinct propId FROM tblprop order by propId asc";
                        break;
                    case "19m":
                        functionReturnValue = "SELECT Distinct propId FROM tblprop order by propId asc";
                        break;
                    case "19q":
                        functionReturnValue = "SELECT Distinct propId FROM tblprop order by propId asc";
                        break;
                    //20
                    case "20a":
                        // Deletes only rows matching all three values exactly, that is, one entry
                        // in the form case 7 inserted it.
                        functionReturnValue = "DELETE FROM tblprop WHERE propId='" + value0 + "' and PropCheck='" + value1 + "' and SortOrder='" + value2 + "'";
                        break;
                    case "20s":
                        functionReturnValue = "DELETE FROM tblprop WHERE propId='" + value0 + "' and PropCheck='" + value1 + "' and SortOrder='" + value2 + "'";
                        break;
                    case "20m":
                        functionReturnValue = "DELETE FROM tblprop WHERE propId='" + value0 + "' and PropCheck='" + value1 + "' and SortOrder='" + value2 + "'";
                        break;
                    case "20q":
                        functionReturnValue = "DELETE FROM tblprop WHERE propId='" + value0 + "' and PropCheck='" + value1 + "' and SortOrder='" + value2 + "'";
                        break;
                    //21
                    case "21a":
                        // value0 is the row count (TOP here, LIMIT in m and q), value1 the
                        // direction after ann_Date, such as DESC. value5 lands between the closing
                        // bracket and ORDER BY, so it must be empty or continue the condition, for
                        // example by starting with AND. The four prefixes excluded here are
                        // exactly the ones cases 23 and 56 select.
                        functionReturnValue = "Select TOP " + value0 + " ann_text,ann_date from tblannounce WHERE (ann_text not like 'WX DE%' and ann_text not like 'TO SOLAR%' and ann_text not like 'WWV DE%' and  ann_text not like 'WCY DE%') " + value5 + " ORDER BY ann_Date " + value1 + "";
                        break;
                    case "21s":
                        functionReturnValue = "Select TOP " + value0 + " ann_text,ann_date from tblannounce WHERE (ann_text not like 'WX DE%' and ann_text not like 'TO SOLAR%' and ann_text not like 'WWV DE%' and  ann_text not like 'WCY DE%') " + value5 + " ORDER BY ann_Date " + value1 + "";
                        break;
                    case "21m":
                        // The m and q forms move the count into a LIMIT at the end, so value0 must
                        // be a bare number for either style.
                        functionReturnValue = "Select ann_text,ann_date from tblannounce WHERE (ann_text not like 'WX DE%' and ann_text not like 'TO SOLAR%' and ann_text not like 'WWV DE%' and  ann_text not like 'WCY DE%') " + value5 + " ORDER BY ann_Date " + value1 + " limit " + value0 + "";
                        break;
                    case "21q":
                        functionReturnValue = "Select ann_text,ann_date from tblannounce WHERE (ann_text not like 'WX DE%' and ann_text not like 'TO SOLAR%' and ann_text not like 'WWV DE%' and  ann_text not like 'WCY DE%') " + value5 + " ORDER BY ann_Date " + value1 + " limit " + value0 + "";
                        break;
                    //22
                    case "22a":
                        // Adds an inclusive ann_date window from value2 to value3, # delimited in
                        // the a form and quoted elsewhere; value0, value1 and value5 keep their
                        // roles from case 21.
                        functionReturnValue = "Select TOP " + value0 + " ann_text,ann_date from tblannounce WHERE (ann_text not like 'WX DE%' and ann_text not like 'TO SOLAR%' and ann_text not like 'WWV DE%' and  ann_text not like 'WCY DE%') AND (ann_date>=#" + value2 + "# and ann_date<=#" + value3 + "#) " + value5 + " ORDER BY ann_Date " + value1 + "";
                        break;
                    case "22s":
                        functionReturnValue = "Select TOP " + value0 + " ann_text,ann_date from tblannounce WHERE (ann_text not like 'WX DE%' and ann_text not like 'TO SOLAR%' and ann_text not like 'WWV DE%' and  ann_text not like 'WCY DE%') AND (ann_date>='" + value2 + "' and ann_date<='" + value3 + "') " + value5 + " ORDER BY ann_Date " + value1 + "";
                        break;
                    case "22m":
                        functionReturnValue = "Select ann_text,ann_date from tblannounce WHERE (ann_text not like 'WX DE%' and ann_text not like 'TO SOLAR%' and ann_text not like 'WWV DE%' and  ann_text not like 'WCY DE%') AND (ann_date>='" + value2 + "' and ann_date<='" + value3 + "') " + value5 + " ORDER BY ann_Date " + value1 + " limit " + value0 + "";
                        break;
                    case "22q":
                        functionReturnValue = "Select ann_text,ann_date from tblannounce WHERE (ann_text not like 'WX DE%' and ann_text not like 'TO SOLAR%' and ann_text not like 'WWV DE%' and  ann_text not like 'WCY DE%') AND (ann_date>='" + value2 + "' and ann_date<='" + value3 + "') " + value5 + " ORDER BY ann_Date " + value1 + " limit " + value0 + "";
                        break;
                    //23
                    case "23a":
                        // Only announcements starting with one of the three prefixes that case 21
                        // leaves out alongside WX DE, ordered by value1; unlike case 21 there is
                        // no value5 slot.
                        functionReturnValue = "Select TOP " + value0 + " ann_text,ann_date from tblannounce WHERE (ann_text like 'TO SOLAR%' or ann_text like 'WWV DE%' or  ann_text like 'WCY DE%') ORDER BY ann_Date " + value1 + "";
                        break;
                    case "23s":
                        functionReturnValue = "Select TOP " + value0 + " ann_text,ann_date from tblannounce WHERE (ann_text like 'TO SOLAR%' or ann_text like 'WWV DE%' or  ann_text like 'WCY DE%') ORDER BY ann_Date " + value1 + "";
                        break;
                    case "23m":
                        functionReturnValue = "Select ann_text,ann_date from tblannounce WHERE (ann_text like 'TO SOLAR%' or ann_text like 'WWV DE%' or  ann_text like 'WCY DE%') ORDER BY ann_Date " + value1 + " limit " + value0 + "";
                        break;
                    case "23q":
                        functionReturnValue = "Select ann_text,ann_date from tblannounce WHERE (ann_text like 'TO SOLAR%' or ann_text like 'WWV DE%' or  ann_text like 'WCY DE%') ORDER BY ann_Date " + value1 + " limit " + value0 + "";
                        break;
                    //24
                    case "24a":
                        // Case 23 with an inclusive ann_date window from value2 to value3 added.
                        functionReturnValue = "Select TOP " + value0 + " ann_text,ann_date from tblannounce WHERE (ann_text like 'TO SOLAR%' or ann_text like 'WWV DE%' or  ann_text like 'WCY DE%') AND (ann_date>=#" + value2 + "# and ann_date<=#" + value3 + "#) ORDER BY ann_Date " + value1 + "";
                        break;
                    case "24s":
                        functionReturnValue = "Select TOP " + value0 + " ann_text,ann_date from tblannounce WHERE (ann_text like 'TO SOLAR%' or ann_text like 'WWV DE%' or  ann_text like 'WCY DE%') AND (ann_date>='" + value2 + "' and ann_date<='" + value3 + "') ORDER BY ann_Date " + value1 + "";
                        break;
                    case "24m":
                        functionReturnValue = "Select ann_text,ann_date from tblannounce WHERE (ann_text like 'TO SOLAR%' or ann_text like 'WWV DE%' or  ann_text like 'WCY DE%') AND (ann_date>='" + value2 + "' and ann_date<='" + value3 + "') ORDER BY ann_Date " + value1 + " limit " + value0 + "";
                        break;
                    case "24q":
                        functionReturnValue = "Select ann_text,ann_date from tblannounce WHERE (ann_text like 'TO SOLAR%' or ann_text like 'WWV DE%' or  ann_text like 'WCY DE%') AND (ann_date>='" + value2 + "' and ann_date<='" + value3 + "') ORDER BY ann_Date " + value1 + " limit " + value0 + "";
                        break;
                    //25
                    case "25a":
                        // value0, value1 and value2 are whole predicates joined with AND, so each
                        // must be a complete condition; an always-true one such as 1=1 fills a
                        // slot that has nothing to filter. value3 is the direction after Spot_Date
                        // and value4 the row count. The leading space goes in the final Trim.
                        functionReturnValue = " Select TOP " + value4 + " * from tblallspots WHERE " + value0 + " AND " + value1 + " AND " + value2 + " ORDER BY Spot_Date " + value3 + "";
                        break;
                    case "25s":
                        functionReturnValue = " Select TOP " + value4 + " * from tblallspots WHERE " + value0 + " AND " + value1 + " AND " + value2 + " ORDER BY Spot_Date " + value3 + "";
                        break;
                    case "25m":
                        functionReturnValue = " Select * from tblallspots WHERE " + value0 + " AND " + value1 + " AND " + value2 + " ORDER BY Spot_Date " + value3 + " LIMIT " + value4 + "";
                        break;
                    case "25q":
                        functionReturnValue = " Select * from tblallspots WHERE " + value0 + " AND " + value1 + " AND " + value2 + " ORDER BY Spot_Date " + value3 + " LIMIT " + value4 + "";
                        break;
                    //26
                    case "26a":
                        // Case 25 with an inclusive Spot_Date window from value5 to value6 added.
                        functionReturnValue = " Select TOP " + value4 + " * from tblallspots WHERE " + value0 + " AND " + value1 + " AND " + value2 + " AND (Spot_Date>=#" + value5 + "# and Spot_Date<=#" + value6 + "#) ORDER BY Spot_Date " + value3 + "";
                        break;
                    case "26s":
                        functionReturnValue = " Select TOP " + value4 + " * from tblallspots WHERE " + value0 + " AND " + value1 + " AND " + value2 + " AND (Spot_Date>='" + value5 + "' and Spot_Date<='" + value6 + "') ORDER BY Spot_Date " + value3 + "";
                        break;
                    case "26m":
                        functionReturnValue = " Select * from tblallspots WHERE " + value0 + " AND " + value1 + " AND " + value2 + " AND (Spot_Date>='" + value5 + "' and Spot_Date<='" + value6 + "') ORDER BY Spot_Date " + value3 + " LIMIT " + value4 + "";
                        break;
                    case "26q":
                        functionReturnValue = " Select * from tblallspots WHERE " + value0 + " AND " + value1 + " AND " + value2 + " AND (Spot_Date>='" + value5 + "' and Spot_Date<='" + value6 + "') ORDER BY Spot_Date " + value3 + " LIMIT " + value4 + "";
                        break;
                    //27
                    case "27a":
                        // value0 and value5 are two predicates joined with AND, and value3 follows
                        // them directly with no ORDER BY keyword, so any ordering must be written
                        // inside value3 itself; value4 is the row count.
                        functionReturnValue = " Select TOP " + value4 + " * from tblspot WHERE " + value0 + " AND " + value5 + " " + value3 + "";
                        break;
                    case "27s":
                        functionReturnValue = " Select TOP " + value4 + " * from tblspot WHERE " + value0 + " AND " + value5 + " " + value3 + "";
                        break;
                    case "27m":
                        functionReturnValue = " Select * from tblspot WHERE " + value0 + " AND " + value5 + " " + value3 + " LIMIT " + value4 + "";
                        break;
                    case "27q":
                        functionReturnValue = " Select * from tblspot WHERE " + value0 + " AND " + value5 + " " + value3 + " LIMIT " + value4 + "";
                        break;
                    //28
                    case "28a":
                        // Places an inclusive DxDateTime window from value1 to value2 between the
                        // two predicates; value3 again carries its own ordering text.
                        functionReturnValue = " Select TOP " + value4 + " * from tblspot WHERE " + value0 + "  AND (DxDateTime>=#" + value1 + "# and DxDateTime<=#" + value2 + "#)   AND " + value5 + " " + value3 + "";
                        break;
                    case "28s":
                        functionReturnValue = " Select TOP " + value4 + " * from tblspot WHERE " + value0 + "  AND (DxDateTime>='" + value1 + "' and DxDateTime<='" + value2 + "')   AND " + value5 + " " + value3 + "";
                        break;
                    case "28m":
                        functionReturnValue = " Select * from tblspot WHERE " + value0 + " AND (DxDateTime>='" + value1 + "' and DxDateTime<='" + value2 + "')  AND " + value5 + " " + value3 + " LIMIT " + value4 + "";
                        break;
                    case "28q":
                        functionReturnValue = " Select * from tblspot WHERE " + value0 + " AND (DxDateTime>='" + value1 + "' and DxDateTime<='" + value2 + "')  AND " + value5 + " " + value3 + " LIMIT " + value4 + "";
                        break;
                    //29
                    case "29a":
                        // Ordering is built in: newest DxDateTime first, ties broken by higher MUF
                        // and then by higher Freq; value0 is the predicate and value4 the row
                        // count.
                        functionReturnValue = " Select TOP " + value4 + " * from tblspot WHERE " + value0 + "  AND (DxDateTime>=#" + value1 + "# and DxDateTime<=#" + value2 + "#) ORDER BY DxDateTime DESC,MUF DESC,Freq DESC ";
                        break;
                    case "29s":
                        functionReturnValue = " Select TOP " + value4 + " * from tblspot WHERE " + value0 + "  AND (DxDateTime>='" + value1 + "' and DxDateTime<='" + value2 + "') ORDER BY DxDateTime DESC,MUF DESC,Freq DESC ";
                        break;
                    case "29m":
                        functionReturnValue = " Select * from tblspot WHERE " + value0 + " AND (DxDateTime>='" + value1 + "' and DxDateTime<='" + value2 + "') ORDER BY DxDateTime DESC,MUF DESC,Freq DESC  LIMIT " + value4 + "";
                        break;
                    case "29q":
                        functionReturnValue = " Select * from tblspot WHERE " + value0 + " AND (DxDateTime>='" + value1 + "' and DxDateTime<='" + value2 + "') ORDER BY DxDateTime DESC,MUF DESC,Freq DESC  LIMIT " + value4 + "";
                        break;
                    //30
                    case "30a":
                        // The m and q forms use IF NOT EXISTS, so running them again changes
                        // nothing; the a and s forms have no such guard and are rejected by the
                        // database when tblchat already exists. Each dialect uses its own
                        // long-text type for Chat_Data.
                        functionReturnValue = "create TABLE tblchat ( chat_type text(10), chat_date  DATETIME, Chat_Data memo)";
                        break;
                    case "30s":
                        functionReturnValue = "create TABLE tblchat ( chat_type varchar(10), chat_date  DATETIME, Chat_Data text)";
                        break;
                    case "30m":
                        functionReturnValue = "create TABLE IF NOT EXISTS  tblchat (chat_type  char(10), chat_date  DATETIME, Chat_Data  MEDIUMTEXT)";
                        break;
                    case "30q":
                        functionReturnValue = "create TABLE IF NOT EXISTS  tblchat (chat_type  char(10), chat_date  DATETIME, Chat_Data  MEDIUMTEXT)";
                        break;
                    //31
                    case "31a":
                        // A composite index on type then date, the column that cases 33 and 34
                        // filter on exactly followed by the one they sort on.
                        functionReturnValue = "CREATE INDEX indexCHAT ON tblchat(chat_type,chat_date)";
                        break;
                    case "31s":
                        functionReturnValue = "CREATE INDEX indexCHAT ON tblchat(chat_type,chat_date)";
                        break;
                    case "31m":
                        functionReturnValue = "CREATE INDEX indexCHAT ON tblchat(chat_type,chat_date)";
                        break;
                    case "31q":
                        functionReturnValue = "CREATE INDEX indexCHAT ON tblchat(chat_type,chat_date)";
                        break;
                    //32
                    case "32a":
                        // All three values are quoted, the date in value1 included.
                        functionReturnValue = "INSERT INTO tblchat (chat_type,chat_date,Chat_Data) VALUES('" + value0 + "','" + value1 + "','" + value2 + "')";
                        break;
                    case "32s":
                        functionReturnValue = "INSERT INTO tblchat (chat_type,chat_date,Chat_Data) VALUES('" + value0 + "','" + value1 + "','" + value2 + "')";
                        break;
                    case "32m":
                        functionReturnValue = "INSERT INTO tblchat (chat_type,chat_date,Chat_Data) VALUES('" + value0 + "','" + value1 + "','" + value2 + "')";
                        break;
                    case "32q":
                        functionReturnValue = "INSERT INTO tblchat (chat_type,chat_date,Chat_Data) VALUES('" + value0 + "','" + value1 + "','" + value2 + "')";
                        break;
                    //33
                    case "33a":
                        // value4 is the exact chat type, value0 the count and value1 the
                        // direction; value5, as in case 21, must be empty or continue the WHERE
                        // condition.
                        functionReturnValue = "Select TOP " + value0 + " chat_type,chat_date,chat_data from tblchat WHERE (chat_type='" + value4 + "') " + value5 + " ORDER BY chat_date " + value1 + "";
                        break;
                    case "33s":
                        functionReturnValue = "Select TOP " + value0 + " chat_type,chat_date,chat_data from tblchat WHERE (chat_type='" + value4 + "') " + value5 + " ORDER BY chat_date " + value1 + "";
                        break;
                    case "33m":
                        functionReturnValue = "Select chat_type,chat_date,chat_data from tblchat WHERE (chat_type='" + value4 + "') " + value5 + " ORDER BY chat_date " + value1 + " limit " + value0 + "";
                        break;
                    case "33q":
                        functionReturnValue = "Select chat_type,chat_date,chat_data from tblchat WHERE (chat_type='" + value4 + "') " + value5 + " ORDER BY chat_date " + value1 + " limit " + value0 + "";
                        break;
                    //34
                    case "34a":
                        // Case 33 with an inclusive chat_date window from value2 to value3 added.
                        functionReturnValue = "Select TOP " + value0 + " chat_type,chat_date,chat_data from tblchat  WHERE (chat_type='" + value4 + "') AND (chat_date>=#" + value2 + "# and chat_date<=#" + value3 + "#) " + value5 + " ORDER BY chat_date " + value1 + "";
                        break;
                    case "34s":
                        functionReturnValue = "Select TOP " + value0 + " chat_type,chat_date,chat_data from tblchat WHERE (chat_type='" + value4 + "') AND (chat_date>='" + value2 + "' and chat_date<='" + value3 + "') " + value5 + " ORDER BY chat_date " + value1 + "";
                        break;
                    case "34m":
                        functionReturnValue = "Select chat_type,chat_date,chat_data from tblchat WHERE (chat_type='" + value4 + "') AND (chat_date>='" + value2 + "' and chat_date<='" + value3 + "') " + value5 + " ORDER BY chat_date " + value1 + " limit " + value0 + "";
                        break;
                    case "34q":
                        functionReturnValue = "Select chat_type,chat_date,chat_data from tblchat WHERE (chat_type='" + value4 + "') AND (chat_date>='" + value2 + "' and chat_date<='" + value3 + "') " + value5 + " ORDER BY chat_date " + value1 + " limit " + value0 + "";
                        break;
                    //35
                    case "35a":
                        // The new port, value1, goes in unquoted, so it must be numeric; the row
                        // is found by TelnetType value2 and Friendly_Name value3, the same pair
                        // case 14 deletes by.
                        functionReturnValue = "UPDATE tbl_telnet_conns SET ip_host='" + value0 + "', port=" + value1 + "  WHERE TelnetType='" + value2 + "' and Friendly_Name='" + value3 + "'";
                        break;
                    case "35s":
                        functionReturnValue = "UPDATE tbl_telnet_conns SET ip_host='" + value0 + "', port=" + value1 + "  WHERE TelnetType='" + value2 + "' and Friendly_Name='" + value3 + "'";
                        break;
                    case "35m":
                        functionReturnValue = "UPDATE tbl_telnet_conns SET ip_host='" + value0 + "', port=" + value1 + "  WHERE TelnetType='" + value2 + "' and Friendly_Name='" + value3 + "'";
                        break;
                    case "35q":
                        functionReturnValue = "UPDATE tbl_telnet_conns SET ip_host='" + value0 + "', port=" + value1 + "  WHERE TelnetType='" + value2 + "' and Friendly_Name='" + value3 + "'";
                        break;
                    //36
                    case "36a":
                        // Keeps only spots whose two locators are both not null and not empty.
                        // value3 is a LIKE pattern on SPOT_MODE, so % matches every mode; the
                        // window from value1 to value2 is inclusive, the order is always newest
                        // first, and value4 is the row count.
                        functionReturnValue = " Select TOP " + value4 + " * from tblallspots WHERE " + value0 + "  AND (spot_Date>=#" + value1 + "# and spot_Date<=#" + value2 + "#) AND (Spot_Loc1 is not null and Spot_Loc2 is not null) AND (Spot_Loc1<>'' and Spot_Loc2<>'')  AND SPOT_MODE like '" + value3 + "' ORDER BY spot_Date  DESC ";
                        break;
                    case "36s":
                        functionReturnValue = " Select TOP " + value4 + " * from tblallspots WHERE " + value0 + "  AND (spot_Date>='" + value1 + "' and spot_Date<='" + value2 + "') AND (Spot_Loc1 is not null and Spot_Loc2 is not null) AND (Spot_Loc1<>'' and Spot_Loc2<>'')  AND SPOT_MODE like '" + value3 + "' ORDER BY spot_Date  DESC ";
                        break;
                    case "36m":
                        functionReturnValue = " Select * from tblallspots WHERE " + value0 + " AND (spot_Date>='" + value1 + "' and spot_Date<='" + value2 + "') AND (Spot_Loc1 is not null and Spot_Loc2 is not null) AND (Spot_Loc1<>'' and Spot_Loc2<>'')  AND SPOT_MODE like '" + value3 + "' ORDER BY spot_Date DESC  LIMIT " + value4 + "";
                        break;
                    case "36q":
                        functionReturnValue = " Select * from tblallspots WHERE " + value0 + " AND (spot_Date>='" + value1 + "' and spot_Date<='" + value2 + "') AND (Spot_Loc1 is not null and Spot_Loc2 is not null) AND (Spot_Loc1<>'' and Spot_Loc2<>'')  AND SPOT_MODE like '" + value3 + "' ORDER BY spot_Date DESC  LIMIT " + value4 + "";
                        break;
                    //37 area fill
                    case "37a":
                        // value0 is a ready-made predicate that uses @ wherever a date delimiter
                        // belongs: the a form turns each @ into #, the others into an apostrophe,
                        // so X>=@v@ becomes X>=#v# or X>='v'. A null value0 makes Replace throw,
                        // and the catch then returns an empty string. value1 and value2 are
                        // unquoted numbers, and there is no row limit.
                        functionReturnValue = " Select DxDateTime, MUF from tblspot WHERE " + value0.Replace("@", "#") + " And Qrb_To_Midpoint<" + value1 + "  and Freq>=" + value2 + " ORDER BY DxDateTime DESC";
                        break;
                    case "37s":
                        functionReturnValue = " Select DxDateTime, MUF from tblspot WHERE " + value0.Replace("@", "'") + " And Qrb_To_Midpoint<" + value1 + "  and Freq>=" + value2 + " ORDER BY DxDateTime DESC";
                        break;
                    case "37m":
                        functionReturnValue = " Select DxDateTime, MUF from tblspot WHERE " + value0.Replace("@", "'") + " And Qrb_To_Midpoint<" + value1 + "  and Freq>=" + value2 + " ORDER BY DxDateTime DESC";
                        break;
                    case "37q":
                        functionReturnValue = " Select DxDateTime, MUF from tblspot WHERE " + value0.Replace("@", "'") + " And Qrb_To_Midpoint<" + value1 + "  and Freq>=" + value2 + " ORDER BY DxDateTime DESC";
                        break;

                    //38  ADD_FREQ
                    case "38a":
                        // Counts spots in the inclusive window from value0 to value1 whose calls
                        // start with value2 and value3, whose detail contains value5, and whose
                        // frequency lies between value4 and value6, so value5 sits between the two
                        // frequency bounds in the argument list. The a form converts the bound
                        // text with Cdbl; the others compare against quoted text.
                        functionReturnValue = "Select count(spot_date) from tblallspots where (Spot_Date>=#" + value0 + "# AND Spot_Date<=#" + value1 + "#)  AND Spot_Call1 like '" + value2 + "%' and Spot_Call2 like '" + value3 + "%' and (Spot_Freq>=Cdbl('" + value4 + "') and Spot_Freq<=Cdbl('" + value6 + "'))  and   Spot_Detail like '%" + value5 + "%'";
                        break;
                    case "38s":
                        functionReturnValue = "Select count(spot_date) from tblallspots where (Spot_Date>='" + value0 + "' AND Spot_Date<='" + value1 + "')  AND Spot_Call1 like '" + value2 + "%' and Spot_Call2 like '" + value3 + "%' and (Spot_Freq>='" + value4 + "'  and Spot_Freq<='" + value6 + "')  and   Spot_Detail like '%" + value5 + "%'";
                        break;
                    case "38m":
                        functionReturnValue = "Select count(spot_date) from tblallspots where (Spot_Date>='" + value0 + "' AND Spot_Date<='" + value1 + "')  AND Spot_Call1 like '" + value2 + "%' and Spot_Call2 like '" + value3 + "%' and (Spot_Freq>='" + value4 + "'  and Spot_Freq<='" + value6 + "')  and   Spot_Detail like '%" + value5 + "%'";
                        break;
                    case "38q":
                        functionReturnValue = "Select count(spot_date) from tblallspots where (Spot_Date>='" + value0 + "' AND Spot_Date<='" + value1 + "')  AND Spot_Call1 like '" + value2 + "%' and Spot_Call2 like '" + value3 + "%' and (Spot_Freq>='" + value4 + "'  and Spot_Freq<='" + value6 + "')  and  Spot_Detail like '%" + value5 + "%'";
                        break;
                    //39
                    // clear Msys...Value0 is table name
                    case "39a":
                        // Passes value0 through unchanged except for Trim and strEndChar: a value0
                        // of tblspot comes back as tblspot; in every dialect.
                        functionReturnValue = "" + value0;
                        break;
                    case "39s":
                        functionReturnValue = "" + value0;
                        break;
                    case "39m":
                        functionReturnValue = "" + value0;
                        break;
                    case "39q":
                        functionReturnValue = "" + value0;
                        break;
                    //40
                    // reset column Msys...Value0 is table name
                    case "40a":
                        // The same pass-through as case 39, in every dialect.
                        functionReturnValue = "" + value0;
                        break;
                    case "40s":
                        functionReturnValue = "" + value0;
                        break;
                    case "40m":
                        functionReturnValue = "" + value0;
                        break;
                    case "40q":
                        functionReturnValue = "" + value0;
                        break;
                    //41
                    case "41a":
                        // Mem_ID is the primary key, so a second entry with the same Mem_ID
                        // through case 43 is rejected by the database. The a form declares no
                        // column defaults, while s, m and q do; only the m form adds indexes on
                        // band, mode, callsign and frequency, and only the m form uses IF NOT
                        // EXISTS.
                        functionReturnValue = "CREATE TABLE tbl_cat_mem ([Mem_Callsign] TEXT(20) Not Null,[Mem_Band] TEXT(5) Not Null,[Mem_Mode] TEXT(7) Not Null,[Mem_Freq] double Not Null,[Mem_Info] MEMO, [Mem_ID] TEXT(100) NOT Null,[Cust_ID] INT, Constraint [Mem_ID] primary key ([Mem_ID]))";
                        break;
                    case "41s":
                        // The s form is assembled in pieces with CRLF between them; those inner
                        // line breaks stay in the statement, since the final Trim only touches the
                        // two ends.
                        functionReturnValue = " CREATE TABLE [tbl_cat_mem] ( \r\n";
                        functionReturnValue += " [Mem_Callsign] [varchar] (20) COLLATE Latin1_General_CI_AS NOT NULL CONSTRAINT [DF__tbl_cat_m__Mem_C__540C7B00] DEFAULT ('HUH'), \r\n";
                        functionReturnValue += " [Mem_Band] [varchar] (5) COLLATE Latin1_General_CI_AS NOT NULL CONSTRAINT [DF__tbl_cat_m__Mem_B__55009F39] DEFAULT ('2M'), \r\n";
                        functionReturnValue += " [Mem_Mode] [varchar] (7) COLLATE Latin1_General_CI_AS NOT NULL CONSTRAINT [DF__tbl_cat_m__Mem_M__55F4C372] DEFAULT ('CW'), \r\n";
                        functionReturnValue += " [Mem_Freq] [float] NULL CONSTRAINT [DF__tbl_cat_m__Mem_F__56E8E7AB] DEFAULT (0), \r\n";
                        functionReturnValue += " [Mem_Info] [varchar] (7000) COLLATE Latin1_General_CI_AS NULL CONSTRAINT [DF__tbl_cat_m__Mem_I__57DD0BE4] DEFAULT (null), \r\n";
                        functionReturnValue += " [Mem_ID] [varchar] (100) COLLATE Latin1_General_CI_AS NOT NULL CONSTRAINT [DF__tbl_cat_m__Mem_I__58D1301D] DEFAULT ('144050.000000CW'), \r\n";
                        functionReturnValue += " [Cust_ID] [int] , \r\n";
                        functionReturnValue += " CONSTRAINT [PK__tbl_cat_mem__69FBBC1F] PRIMARY KEY    \r\n";
                        functionReturnValue += " ( \r\n";
                        functionReturnValue += " [Mem_ID] \r\n";
                        functionReturnValue += " )  ON [PRIMARY]  \r\n";
                        functionReturnValue += " ) ON [PRIMARY]";
                        break;
                    case "41m":
                        // Mem_Info is varchar(7000) here and in the s and q forms, but MEMO in the
                        // a form.
                        functionReturnValue = "CREATE TABLE  IF NOT EXISTS tbl_cat_mem (\r\n Mem_Callsign  varchar(20) NOT NULL default 'HUH',\r\n Mem_Band varchar(5) NOT NULL default '2M', \r\n Mem_Mode varchar(7) NOT NULL default 'CW', \r\n Mem_Freq  Double  default 0,\r\n Mem_Info  varchar(7000),\r\n Mem_ID  varchar(100) NOT NULL default '144050.000000CW',\r\n Cust_ID INT default 0,\r\n KEY Mem_Band (Mem_Band), \r\n KEY Mem_Mode (Mem_Mode),\r\n KEY Mem_Callsign (Mem_Callsign),\r\n KEY Mem_Freq (Mem_Freq),  primary key (Mem_ID))";
                        break;
                    case "41q":
                        functionReturnValue = "CREATE TABLE tbl_cat_mem  ( Mem_Callsign varchar(20) Not Null default 'HUH',  Mem_Band varchar(5) NOT NULL default '2M',  Mem_Mode varchar(7) NOT NULL default 'CW',  Mem_Freq  double default 0,  Mem_Info  varchar(7000),  Mem_ID  varchar(100) NOT NULL default '144050.000000CW', Cust_ID INT default 0, primary key (Mem_ID))";
                        break;
                    //42
                    case "42a":
                        // value0, value1 and value3 are LIKE patterns on band, mode and callsign,
                        // in that order of meaning, and value2 is the raw ORDER BY list, so it
                        // must name at least one column; an empty value2 leaves ORDER BY with
                        // nothing after it.
                        functionReturnValue = "SELECT tbl_cat_mem.* FROM tbl_cat_mem  WHERE  tbl_cat_mem.Mem_Band  Like '" + value0 + "' AND  tbl_cat_mem.Mem_Callsign  Like '" + value3 + "' AND  tbl_cat_mem.Mem_Mode Like '" + value1 + "' ORDER BY " + value2 + "";
                        break;
                    case "42s":
                        functionReturnValue = "SELECT tbl_cat_mem.* FROM tbl_cat_mem  WHERE  tbl_cat_mem.Mem_Band  Like '" + value0 + "' AND  tbl_cat_mem.Mem_Callsign  Like '" + value3 + "' AND  tbl_cat_mem.Mem_Mode Like '" + value1 + "' ORDER BY " + value2 + "";
                        break;
                    case "42m":
                        functionReturnValue = "SELECT tbl_cat_mem.* FROM tbl_cat_mem  WHERE  tbl_cat_mem.Mem_Band  Like '" + value0 + "' AND  tbl_cat_mem.Mem_Callsign  Like '" + value3 + "' AND  tbl_cat_mem.Mem_Mode Like '" + value1 + "' ORDER BY " + value2 + "";
                        break;
                    case "42q":
                        // The q form names columns without the table prefix; the filter and
                        // parameters are otherwise the same.
                        functionReturnValue = "SELECT * FROM tbl_cat_mem  WHERE  Mem_Band  Like '" + value0 + "' AND  Mem_Callsign  Like '" + value3 + "' AND  Mem_Mode Like '" + value1 + "' ORDER BY " + value2 + "";
                        break;
                    //43
                    case "43a":
                        // Values follow the listed column order Mem_ID, band, mode, frequency,
                        // info, callsign, customer id, not the order the table declares; every
                        // value is quoted, Mem_Freq and Cust_ID included. The embedded CRLF is
                        // plain whitespace inside the statement.
                        functionReturnValue = "INSERT INTO tbl_cat_mem (Mem_ID,Mem_Band,Mem_Mode,Mem_Freq,Mem_Info,Mem_Callsign,Cust_ID) \r\n VALUES('" + value0 + "','" + value1 + "','" + value2 + "','" + value3 + "','" + value4 + "','" + value5 + "','" + value6 + "')";
                        break;
                    case "43s":
                        functionReturnValue = "INSERT INTO tbl_cat_mem (Mem_ID,Mem_Band,Mem_Mode,Mem_Freq,Mem_Info,Mem_Callsign,Cust_ID) \r\n VALUES('" + value0 + "','" + value1 + "','" + value2 + "','" + value3 + "','" + value4 + "','" + value5 + "','" + value6 + "')";
                        break;
                    case "43m":
                        functionReturnValue = "INSERT INTO tbl_cat_mem (Mem_ID,Mem_Band,Mem_Mode,Mem_Freq,Mem_Info,Mem_Callsign,Cust_ID) \r\n VALUES('" + value0 + "','" + value1 + "','" + value2 + "','" + value3 + "','" + value4 + "','" + value5 + "','" + value6 + "')";
                        break;
                    case "43q":
                        functionReturnValue = "INSERT INTO tbl_cat_mem (Mem_ID,Mem_Band,Mem_Mode,Mem_Freq,Mem_Info,Mem_Callsign,Cust_ID) \r\n VALUES('" + value0 + "','" + value1 + "','" + value2 + "','" + value3 + "','" + value4 + "','" + value5 + "','" + value6 + "')";
                        break;
                    //44
                    case "44a":
                        // Removes at most one entry, since Mem_ID is the primary key that case 41
                        // declares.
                        functionReturnValue = "Delete from tbl_cat_mem WHERE Mem_ID='" + value0 + "'";
                        break;
                    case "44s":
                        functionReturnValue = "Delete from tbl_cat_mem WHERE Mem_ID='" + value0 + "'";
                        break;
                    case "44m":
                        functionReturnValue = "Delete from tbl_cat_mem WHERE Mem_ID='" + value0 + "'";
                        break;
                    case "44q":
                        functionReturnValue = "Delete from tbl_cat_mem WHERE Mem_ID='" + value0 + "'";
                        break;
                    //45
                    case "45a":
                        // Count-only form of the tblspot search in cases 28 and 29: value0 is the
                        // predicate and the DxDateTime window from value1 to value2 is inclusive.
                        functionReturnValue = " Select count(DxDateTime) from tblspot WHERE " + value0 + "  AND (DxDateTime>=#" + value1 + "# and DxDateTime<=#" + value2 + "#)";
                        break;
                    case "45s":
                        functionReturnValue = " Select count(DxDateTime) from tblspot WHERE " + value0 + "  AND (DxDateTime>='" + value1 + "' and DxDateTime<='" + value2 + "')";
                        break;
                    case "45m":
                        functionReturnValue = " Select count(DxDateTime) from tblspot WHERE " + value0 + " AND (DxDateTime>='" + value1 + "' and DxDateTime<='" + value2 + "')";
                        break;
                    case "45q":
                        functionReturnValue = " Select count(DxDateTime) from tblspot WHERE " + value0 + " AND (DxDateTime>='" + value1 + "' and DxDateTime<='" + value2 + "')";
                        break;
                    //46
                    case "46a":
                        // Count-only form of case 36, with the same filters and no ordering or
                        // limit.
                        functionReturnValue = " Select count(spot_Date) from tblallspots WHERE " + value0 + "  AND (spot_Date>=#" + value1 + "# and spot_Date<=#" + value2 + "#) AND (Spot_Loc1 is not null and Spot_Loc2 is not null) AND (Spot_Loc1<>'' and Spot_Loc2<>'')  AND SPOT_MODE like '" + value3 + "'";
                        break;
                    case "46s":
                        functionReturnValue = " Select count(spot_Date) from tblallspots WHERE " + value0 + "  AND (spot_Date>='" + value1 + "' and spot_Date<='" + value2 + "') AND (Spot_Loc1 is not null and Spot_Loc2 is not null) AND (Spot_Loc1<>'' and Spot_Loc2<>'')  AND SPOT_MODE like '" + value3 + "'";
                        break;
                    case "46m":
                        functionReturnValue = " Select count(spot_Date) from tblallspots WHERE " + value0 + " AND (spot_Date>='" + value1 + "' and spot_Date<='" + value2 + "') AND (Spot_Loc1 is not null and Spot_Loc2 is not null) AND (Spot_Loc1<>'' and Spot_Loc2<>'')  AND SPOT_MODE like '" + value3 + "'";
                        break;
                    case "46q":
                        functionReturnValue = " Select count(spot_Date) from tblallspots WHERE " + value0 + " AND (spot_Date>='" + value1 + "' and spot_Date<='" + value2 + "') AND (Spot_Loc1 is not null and Spot_Loc2 is not null) AND (Spot_Loc1<>'' and Spot_Loc2<>'')  AND SPOT_MODE like '" + value3 + "'";
                        break;

                    // 47 - Clear spots
                    case "47a":
                        // Bounds here are strict: a spot exactly at value2 or value3, or exactly
                        // at frequency value4 or value5, is kept. Both calls must match exactly,
                        // not by pattern. The a form converts the frequency text with Cdbl; the
                        // others compare with quoted text.
                        functionReturnValue = "delete from tblspot where \r\n (dxcall1='" + value0 + "' and dxcall2='" + value1 + "') and \r\n (DxDateTime>#" + value2 + "# and DxDateTime<#" + value3 + "#) and  \r\n(Freq>Cdbl('" + value4 + "') and Freq<Cdbl('" + value5 + "')) ";
                        break;
                    case "47s":
                        functionReturnValue = "delete from tblspot where \r\n (dxcall1='" + value0 + "' and dxcall2='" + value1 + "') and \r\n (DxDateTime>'" + value2 + "' and DxDateTime<'" + value3 + "') and  \r\n(Freq>'" + value4 + "' and Freq<'" + value5 + "') ";
                        break;
                    case "47m":
                        functionReturnValue = "delete from tblspot where \r\n (dxcall1='" + value0 + "' and dxcall2='" + value1 + "') and \r\n (DxDateTime>'" + value2 + "' and DxDateTime<'" + value3 + "') and  \r\n(Freq>'" + value4 + "' and Freq<'" + value5 + "') ";
                        break;
                    case "47q":
                        functionReturnValue = "delete from tblspot where \r\n (dxcall1='" + value0 + "' and dxcall2='" + value1 + "') and \r\n (DxDateTime>'" + value2 + "' and DxDateTime<'" + value3 + "') and  \r\n(Freq>'" + value4 + "' and Freq<'" + value5 + "') ";
                        break;
                    // 48 - Clear all spots
                    case "48a":
                        // The same rule as case 47 applied to the tblallspots columns: exact
                        // calls, strict date and frequency bounds.
                        functionReturnValue = "delete from tblallspots where \r\n (Spot_Call1='" + value0 + "' and Spot_Call2='" + value1 + "') and \r\n (Spot_Date>#" + value2 + "# and Spot_Date<#" + value3 + "#) and \r\n (Spot_Freq>Cdbl('" + value4 + "') and Spot_Freq<Cdbl('" + value5 + "')) ";
                        break;
                    case "48s":
                        functionReturnValue = "delete from tblallspots where \r\n (Spot_Call1='" + value0 + "' and Spot_Call2='" + value1 + "') and \r\n (Spot_Date>'" + value2 + "' and Spot_Date<'" + value3 + "') and \r\n (Spot_Freq>'" + value4 + "' and Spot_Freq<'" + value5 + "') ";
                        break;
                    case "48m":
                        functionReturnValue = "delete from tblallspots where \r\n (Spot_Call1='" + value0 + "' and Spot_Call2='" + value1 + "') and \r\n (Spot_Date>'" + value2 + "' and Spot_Date<'" + value3 + "') and \r\n (Spot_Freq>'" + value4 + "' and Spot_Freq<'" + value5 + "') ";
                        break;
                    case "48q":
                        functionReturnValue = "delete from tblallspots where \r\n (Spot_Call1='" + value0 + "' and Spot_Call2='" + value1 + "') and \r\n (Spot_Date>'" + value2 + "' and Spot_Date<'" + value3 + "') and \r\n (Spot_Freq>'" + value4 + "' and Spot_Freq<'" + value5 + "') ";
                        break;
                    //49
                    case "49a":
                        // Counts announcements in the inclusive window from value0 to value1 whose
                        // text contains value2 anywhere.
                        functionReturnValue = "Select count(ann_date) from tblannounce where (ann_date>=#" + value0 + "# AND ann_date<=#" + value1 + "#) and ann_text like '%" + value2 + "%'";
                        break;
                    case "49s":
                        functionReturnValue = "Select count(ann_date) from tblannounce where (ann_date>='" + value0 + "' AND ann_date<='" + value1 + "') and ann_text like '%" + value2 + "%'";
                        break;
                    case "49m":
                        functionReturnValue = "Select count(ann_date) from tblannounce where (ann_date>='" + value0 + "' AND ann_date<='" + value1 + "') and ann_text like '%" + value2 + "%'";
                        break;
                    case "49q":
                        functionReturnValue = "Select count(ann_date) from tblannounce where (ann_date>='" + value0 + "' AND ann_date<='" + value1 + "') and ann_text like '%" + value2 + "%'";
                        break;
                    //50
                    case "50a":
                        // Returns only a WHERE tail, not a whole statement: the condition holds
                        // when no tblallspots row matches the filters of case 38, with the same
                        // parameter layout. It is trimmed and given strEndChar like every other
                        // result.
                        functionReturnValue = " WHERE (SELECT COUNT(Spot_Date) sd FROM tblallspots\r\n where (Spot_Date>=#" + value0 + "# AND Spot_Date<=#" + value1 + "#)\r\n AND Spot_Call1  like '" + value2 + "%'\r\n and Spot_Call2  like '" + value3 + "%'\r\n and (Spot_Freq>=Cdbl('" + value4 + "') and Spot_Freq<=Cdbl('" + value6 + "'))\r\n  and   Spot_Detail  like '%" + value5 + "%')=0";
                        break;
                    case "50s":
                        functionReturnValue = " WHERE (SELECT COUNT(Spot_Date) sd FROM tblallspots\r\n where (Spot_Date>='" + value0 + "' AND Spot_Date<='" + value1 + "')\r\n AND Spot_Call1  like '" + value2 + "%'\r\n and Spot_Call2  like '" + value3 + "%'\r\n and (Spot_Freq>='" + value4 + "' and Spot_Freq<='" + value6 + "')\r\n  and   Spot_Detail  like '%" + value5 + "%')=0";
                        break;
                    case "50m":
                        functionReturnValue = " WHERE (SELECT COUNT(Spot_Date) sd FROM tblallspots\r\n where (Spot_Date>='" + value0 + "' AND Spot_Date<='" + value1 + "')\r\n AND Spot_Call1  like '" + value2 + "%'\r\n and Spot_Call2  like '" + value3 + "%'\r\n and (Spot_Freq>='" + value4 + "' and Spot_Freq<='" + value6 + "')\r\n  and   Spot_Detail  like '%" + value5 + "%')=0";
                        break;
                    case "50q":
                        functionReturnValue = " WHERE (SELECT COUNT(Spot_Date) sd FROM tblallspots\r\n where (Spot_Date>='" + value0 + "' AND Spot_Date<='" + value1 + "')\r\n AND Spot_Call1  like '" + value2 + "%'\r\n and Spot_Call2  like '" + value3 + "%'\r\n and (Spot_Freq>='" + value4 + "' and Spot_Freq<='" + value6 + "')\r\n  and  Spot_Detail  like '%" + value5 + "%')=0";
                        break;
                    //51
                    case "51a":
                        // A WHERE tail that holds when case 49 would count zero announcements for
                        // the same value0, value1 and value2.
                        functionReturnValue = " WHERE (SELECT COUNT(ann_date) sd FROM tblannounce\r\n where (ann_date>=#" + value0 + "# AND ann_date<=#" + value1 + "#) and\r\n ann_text  like '%" + value2 + "%')=0";
                        break;
                    case "51s":
                        functionReturnValue = " WHERE (SELECT COUNT(ann_date) sd FROM tblannounce\r\n where (ann_date>='" + value0 + "' AND ann_date<='" + value1 + "') and\r\n ann_text  like '%" + value2 + "%')=0";
                        break;
                    case "51m":
                        functionReturnValue = " WHERE (SELECT COUNT(ann_date) sd FROM tblannounce\r\n where (ann_date>='" + value0 + "' AND ann_date<='" + value1 + "') and\r\n ann_text  like '%" + value2 + "%')=0";
                        break;
                    case "51q":
                        functionReturnValue = " WHERE (SELECT COUNT(ann_date) sd FROM tblannounce\r\n where (ann_date>='" + value0 + "' AND ann_date<='" + value1 + "') and\r\n ann_text  like '%" + value2 + "%')=0";
                        break;
                    //52 - Get Max freq per band
                    case "52a":
                        // One row per band with its highest stored frequency, bands ordered by
                        // that maximum from lowest; only the a form writes AS before the alias.
                        functionReturnValue = "SELECT Mem_Band,MAX(Mem_Freq) AS MAX_FREQ  FROM tbl_cat_mem GROUP BY Mem_Band ORDER BY MAX(Mem_Freq)";
                        break;
                    case "52s":
                        functionReturnValue = "SELECT Mem_Band,MAX(Mem_Freq) MAX_FREQ  FROM tbl_cat_mem GROUP BY Mem_Band ORDER BY MAX(Mem_Freq)";
                        break;
                    case "52m":
                        functionReturnValue = "SELECT Mem_Band,MAX(Mem_Freq) MAX_FREQ  FROM tbl_cat_mem GROUP BY Mem_Band ORDER BY MAX(Mem_Freq)";
                        break;
                    case "52q":
                        functionReturnValue = "SELECT Mem_Band,MAX(Mem_Freq) MAX_FREQ  FROM tbl_cat_mem GROUP BY Mem_Band ORDER BY MAX(Mem_Freq)";
                        break;
                    //53 - Get Count of all freq stored
                    case "53a":
                        // COUNT over a column counts its non-null values only; the result column
                        // reuses the name Mem_Freq.
                        functionReturnValue = "SELECT count(Mem_Freq) AS Mem_Freq  FROM tbl_cat_mem";
                        break;
                    case "53s":
                        functionReturnValue = "SELECT count(Mem_Freq) AS Mem_Freq  FROM tbl_cat_mem";
                        break;
                    case "53m":
                        functionReturnValue = "SELECT count(Mem_Freq) AS Mem_Freq  FROM tbl_cat_mem";
                        break;
                    case "53q":
                        functionReturnValue = "SELECT count(Mem_Freq) AS Mem_Freq  FROM tbl_cat_mem";
                        break;
                    //54 - Alter frequency table to have customer ID field
                    case "54a":
                        // The s form leaves out the COLUMN keyword; the table created by case 41
                        // already declares Cust_ID.
                        functionReturnValue = "Alter Table tbl_cat_mem ADD COLUMN Cust_Id INT ";
                        break;
                    case "54s":
                        functionReturnValue = "Alter Table tbl_cat_mem ADD Cust_Id INT ";
                        break;
                    case "54m":
                        functionReturnValue = "Alter Table tbl_cat_mem ADD COLUMN Cust_Id INT ";
                        break;
                    case "54q":
                        functionReturnValue = "Alter Table tbl_cat_mem ADD COLUMN Cust_Id INT ";
                        break;
                    //55 Remove all frequencies without customer ID
                    case "55a":
                        // Both tests are needed, because Cust_Id=0 is never true for a row where
                        // Cust_Id is NULL.
                        functionReturnValue = "Delete from tbl_cat_mem WHERE Cust_Id=0 or Cust_Id is NULL";
                        break;
                    case "55s":
                        functionReturnValue = "Delete from tbl_cat_mem WHERE Cust_Id=0 or Cust_Id is NULL";
                        break;
                    case "55m":
                        functionReturnValue = "Delete from tbl_cat_mem WHERE Cust_Id=0 or Cust_Id is NULL";
                        break;
                    case "55q":
                        functionReturnValue = "Delete from tbl_cat_mem WHERE Cust_Id=0 or Cust_Id is NULL";
                        break;

                    //56 Get weather broadcasts
                    case "56a":
                        // Only WX DE announcements, the prefix case 21 leaves out; value0 is the
                        // count and value1 the direction.
                        functionReturnValue = "Select TOP " + value0 + " ann_text,ann_date from tblannounce WHERE (ann_text like 'WX DE%') ORDER BY ann_Date " + value1 + "";
                        break;
                    case "56s":
                        functionReturnValue = "Select TOP " + value0 + " ann_text,ann_date from tblannounce WHERE (ann_text like 'WX DE%') ORDER BY ann_Date " + value1 + "";
                        break;
                    case "56m":
                        functionReturnValue = "Select ann_text,ann_date from tblannounce WHERE (ann_text like 'WX DE%') ORDER BY ann_Date " + value1 + " limit " + value0 + "";
                        break;
                    case "56q":
                        functionReturnValue = "Select ann_text,ann_date from tblannounce WHERE (ann_text like 'WX DE%') ORDER BY ann_Date " + value1 + " limit " + value0 + "";
                        break;
                    //57
                    case "57a":
                        // Case 56 with an inclusive ann_date window from value2 to value3 added.
                        functionReturnValue = "Select TOP " + value0 + " ann_text,ann_date from tblannounce WHERE (ann_text like 'WX DE%') AND (ann_date>=#" + value2 + "# and ann_date<=#" + value3 + "#) ORDER BY ann_Date " + value1 + "";
                        break;
                    case "57s":
                        functionReturnValue = "Select TOP " + value0 + " ann_text,ann_date from tblannounce WHERE (ann_text like 'WX DE%') AND (ann_date>='" + value2 + "' and ann_date<='" + value3 + "') ORDER BY ann_Date " + value1 + "";
                        break;
                    case "57m":
                        functionReturnValue = "Select ann_text,ann_date from tblannounce WHERE (ann_text like 'WX DE%') AND (ann_date>='" + value2 + "' and ann_date<='" + value3 + "') ORDER BY ann_Date " + value1 + " limit " + value0 + "";
                        break;
                    case "57q":
                        functionReturnValue = "Select ann_text,ann_date from tblannounce WHERE (ann_text like 'WX DE%') AND (ann_date>='" + value2 + "' and ann_date<='" + value3 + "') ORDER BY ann_Date " + value1 + " limit " + value0 + "";
                        break;
                    //58 query spots as coverage map
                    case "58a":
                        // Groups spots by the first four characters of Centreloc and returns, for
                        // each group, its row count and average MUF; value0 is a raw predicate and
                        // the DxDateTime window from value1 to value2 is inclusive. No ordering or
                        // limit is applied.
                        functionReturnValue = " Select  left(Centreloc,4) as Centre_loc, COUNT(left(Centreloc,4)) as Count_Centre_loc, AVG(MUF) as avg_muf from tblspot WHERE " + value0 + "  AND (DxDateTime>=#" + value1 + "# and DxDateTime<=#" + value2 + "#) group by left(Centreloc,4) ";
                        break;
                    case "58s":
                        functionReturnValue = " Select  left(Centreloc,4) as Centre_loc, COUNT(left(Centreloc,4)) as Count_Centre_loc, AVG(MUF) as avg_muf from tblspot WHERE " + value0 + "  AND (DxDateTime>='" + value1 + "' and DxDateTime<='" + value2 + "') group by left(Centreloc,4)";
                        break;
                    case "58m":
                        functionReturnValue = " Select left(Centreloc,4) as Centre_loc, COUNT(left(Centreloc,4)) as Count_Centre_loc, AVG(MUF) as avg_muf from tblspot WHERE " + value0 + " AND (DxDateTime>='" + value1 + "' and DxDateTime<='" + value2 + "') group by left(Centreloc,4) ";
                        break;
                    case "58q":
                        functionReturnValue = " Select left(Centreloc,4) as Centre_loc, COUNT(left(Centreloc,4)) as Count_Centre_loc, AVG(MUF) as avg_muf from tblspot WHERE " + value0 + " AND (DxDateTime>='" + value1 + "' and DxDateTime<='" + value2 + "') group by left(Centreloc,4)  ";
                        break;
                }
                // Runs for every branch: Trim strips the leading spaces and the trailing spaces or
                // CRLFs some texts carry, then strEndChar is appended, so "DELETE FROM tblprop "
                // becomes "DELETE FROM tblprop;".
                functionReturnValue = functionReturnValue.Trim() + strEndChar;

            }
            catch (Exception e)
            {
                // Loads the exception into the VB Err object so the Number and Description read
                // below belong to it.
                ProjectData.SetProjectError(e);
                errorClass = new ERROR_THINGS();

                // Logs the key and all ten values joined with |, so the entry shows exactly which
                // inputs were being turned into a statement.
                errorClass.ERROR_HANDLING(Information.Err().Number, "SET_SQL(" + db_type + "|" + value0 + "|" + value1 + "|" + value2 + "|" + value3 + "|" + value4 + "|" + value5 + "|" + value6 + "|" + value7 + "|" + value8 + "|" + value9 + " --" + Information.Err().Description + ")", EventLogEntryType.Error);

                // Empty, with no terminator, unlike the lone strEndChar from an unknown key, so
                // while strEndChar is not empty a caller can tell a failure from an unmatched key.
                functionReturnValue = "";
                ProjectData.ClearProjectError();
            }

            return functionReturnValue;
        }
    }
}
