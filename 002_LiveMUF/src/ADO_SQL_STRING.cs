/*
 * Builds SQL statement text for a fixed catalogue of queries, and turns dates, times, numbers and
 * free text into the string forms those statements need. SET_SQL lower-cases a key made of a query
 * number and a one-letter suffix, picks the matching branch, and pastes up to ten caller values
 * into it; a key it does not know yields only the terminator. Date delimiters inside SET_SQL come
 * from DATE_ENCAPS, which reads the shared ADO_BASE.GetCon.strDatabaseType, so the active
 * connection's type, not the key suffix, decides between # and an apostrophe. The other methods
 * are independent formatters that zero-pad date parts with dtChar; most of them catch exceptions,
 * log through ERROR_THINGS.ERR_HND and return a fallback value. SQL_TYPE and SQL.SQLNO put names
 * on some of the query numbers.
 */
using System;
namespace Live_MUF {
    /// <summary>
    /// Apart from static helpers of STRING_THINGS and the connection type read through
    /// ADO_BASE.GetCon, the methods here depend only on their arguments and the two fields below.
    /// Separate instances therefore give the same output, unless a caller changes strEndChar on one
    /// of them.
    /// </summary>
    public class ADO_SQL_STRING {
        /// <summary>
        /// Names for keys of the SET_SQL catalogue, passed as the sql_num of RETURN_CONN_FOR_SQL.
        /// </summary>
        public static class SQL_TYPE
        {
            /// <summary>
            /// SET_SQL handles 9 under the keys "9a", "9s", "9m" and "9q". All four build the same
            /// statement, which reads propId, PropCheck and SortOrder from tblprop in ascending
            /// SortOrder and takes no value arguments.
            /// </summary>
            public const int FILTER_TABLE = 9;
        }

        /// <summary>
        /// Appended after Trim to every statement that SET_SQL returns without an exception,
        /// including the result for an unknown key, which is then this text alone. It is a public
        /// instance field, so clearing it on one instance yields unterminated statements from that
        /// instance only. The date and text helpers do not use it.
        /// </summary>
        public string strEndChar = ";";
        /// <summary>
        /// Padding character for every date and time part. Convert.ToChar on a one-character string
        /// returns that character, so this is the digit zero and PadLeft(2, dtChar) turns 7 into
        /// 07.
        /// </summary>
        char dtChar = Convert.ToChar("0");

        /// <summary>
        /// Returns the statement for key db_type, the terminator alone when no case matches, or an
        /// empty string when building throws. Every value parameter defaults to an empty string, so
        /// an unused slot adds nothing to the text. Values are pasted in as given, with no quoting
        /// or escaping here; apostrophes inside text values must be doubled beforehand, which is
        /// what PAD_QUOTES does. Several slots take raw SQL fragments (extra conditions, sort
        /// directions, row counts, table or column names) rather than literal values, as noted for
        /// each case.
        /// </summary>
        public string SET_SQL(string db_type, string value0 = "", string value1 = "", string value2 = "", string value3 = "", string value4 = "", string value5 = "", string value6 = "", string value7 = "", string value8 = "", string value9 = "") {
            string answerString = "";
            try {
                // Lower-casing makes keys case-insensitive, so "25S" selects the "25s" branch. A
                // null db_type throws here, and the catch block returns an empty string.
                db_type = db_type.ToLower();
                switch (db_type) {
                    // Most query numbers come in variants named by a final letter. Where a row
                    // limit applies, the "a" and "s" texts put TOP n after SELECT, while "m" and
                    // "q" append LIMIT n at the end. The "a" texts also write # around dates in
                    // several places and use IIf, IsNull and Cdbl, where the others use
                    // apostrophes, coalesce and plain comparisons. This number reads one
                    // DxLocatorID stored for callsign value0; if there are several, the database
                    // decides which one comes first.
                    case "1a":
                    case "1s":
                        answerString = "select top 1 dxlocatorid from tbldxstation where dxcallsign ='" + value0 + "'";
                        break;
                    case "1m":
                    case "1q":
                        answerString = "select dxlocatorid from tbldxstation where dxcallsign ='" + value0 + "' limit 1";
                        break;
                    // Lists up to value2 stations whose callsign and locator match the LIKE
                    // patterns value0 and value1, sorted by callsign. No wildcards are added, so
                    // the caller supplies them: value0 "%" with value1 "%" returns the first
                    // value2 stations in callsign order. value2 is pasted unquoted as the row
                    // count, so it must be numeric text.
                    case "2a":
                    case "2s":
                        answerString = "select top " + value2 + " DxCallsign, DxLocatorID ,DxDate from tbldxstation where DxCallsign like '" + value0 + "' and DxLocatorID like '" + value1 + "' order by DxCallsign ASC";
                        break;
                    case "2m":
                    case "2q":
                        answerString = "select DxCallsign, DxLocatorID, DxDate from tbldxstation where DxCallsign like '" + value0 + "' and DxLocatorID like '" + value1 + "' order by DxCallsign ASC" + " limit " + value2;
                        break;
                    // The ON DUPLICATE KEY UPDATE clause assigns DxDate to itself. When the new
                    // row collides with an existing key, the statement still succeeds and leaves
                    // the stored row unchanged. The next three suffixes issue a plain INSERT, and
                    // a collision there is left to the table's own constraints.
                    case "3m":
                        answerString = "INSERT INTO tbldxstation (DxCallsign, DxLocatorID, DxDate) VALUES('" + value0 + "','" + value1 + "','" + value2 + "')" + " ON DUPLICATE KEY UPDATE " +
                                        "DxDate = DxDate";
                        break;
                    case "3a":
                    case "3s":
                    case "3q":
                        answerString = "INSERT INTO tbldxstation (DxCallsign, DxLocatorID, DxDate) VALUES('" + value0 + "','" + value1 + "','" + value2 + "')";
                        break;
                    // Deletes every tbldxstation row whose DxCallsign equals value0 exactly. An
                    // empty value0 therefore matches only rows that have an empty callsign.
                    case "4a":
                    case "4s":
                    case "4m":
                    case "4q":
                        answerString = "Delete from tbldxstation where DxCallsign='" + value0 + "'";
                        break;
                    // Counts stored locators for callsign value0 with DxDate on or after value1.
                    // The delimiters around value1 come from DATE_ENCAPS. With connection type "a"
                    // and value1 written as YYYY-MM-DD hh:mm:ss, the test reads DxDate
                    // >=#YYYY-MM-DD hh:mm:ss#; otherwise value1 is wrapped in apostrophes,
                    // whichever suffix the key carries.
                    case "5a":
                    case "5s":
                    case "5m":
                    case "5q":
                        answerString = "SELECT Count(tbldxstation.DxLocatorID) AS CountOfDxLocatorID from tbldxstation where DxCallsign ='" + value0 + "' And DxDate >=" + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + value1 + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType);
                        break;
                    // Deletes the tblprop rows whose PropCheck equals value0, across all propId
                    // values.
                    case "6a":
                    case "6s":
                    case "6m":
                    case "6q":
                        answerString = "DELETE FROM tblprop WHERE PropCheck = '" + value0 + "'";
                        break;
                    // Inserts one tblprop row. All three values, SortOrder included, are written
                    // as quoted text literals, and conversion to the column types is left to the
                    // database.
                    case "7a":
                    case "7s":
                    case "7m":
                    case "7q":
                        answerString = "INSERT INTO tblprop (propId, PropCheck, SortOrder) VALUES('" + value0 + "','" + value1 + "','" + value2 + "')";
                        break;
                    // There is no WHERE clause, so this empties tblprop entirely; case 7 can then
                    // refill it row by row.
                    case "8a":
                    case "8s":
                    case "8m":
                    case "8q":
                        answerString = "DELETE FROM tblprop ";
                        break;
                    case "9a":
                    case "9s":
                    case "9m":
                    case "9q":
                        answerString = "SELECT propId, PropCheck, SortOrder FROM tblprop order by SortOrder asc";
                        break;
                    // Stores announcement text value0 with date value1. The text goes into an
                    // apostrophe-quoted literal, so its apostrophes must already be doubled. The
                    // date delimiters follow DATE_ENCAPS.
                    case "10a":
                    case "10s":
                    case "10m":
                    case "10q":
                        answerString = "INSERT INTO tblannounce (ann_text,ann_date) VALUES ('" + value0 + "'," + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + value1 + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + ")";
                        break;
                    // Reads connection rows whose telnettype equals value0 and whose Friendly_Name
                    // matches the LIKE pattern value1. Passing "%" as value1 returns every
                    // connection of that type.
                    case "11a":
                    case "11s":
                    case "11m":
                    case "11q":
                        answerString = "Select * from tbl_telnet_conns WHERE telnettype='" + value0 + "' and Friendly_Name like '" + value1 + "'";
                        break;
                    // The "a" branch uses bracketed column names and writes port value3 without
                    // quotes, so value3 must be numeric text there. The "s", "m" and "q" branch
                    // quotes every value, port included. value6 fills ConnectStr.
                    case "12a":
                        answerString = "INSERT INTO tbl_telnet_conns ([TelnetType],[Friendly_Name],[ip_host],[port],[username], [password],[ConnectStr])  VALUES ('" + value0 + "','" + value1 + "','" + value2 + "'," + value3 + ",'" + value4 + "','" + value5 + "','" + value6 + "')";
                        break;
                    case "12s":
                    case "12m":
                    case "12q":
                        answerString = "Insert into tbl_telnet_conns (TelnetType, Friendly_Name, ip_host, port, username, password,ConnectStr) " + " VALUES " + "('" + value0 + "','" + value1 + "','" + value2 + "', " + "'" + value3 + "' ,'" + value4 + "','" + value5 + "','" + value6 + "')";
                        break;
                    // Returns all connections of type value0, sorted by Friendly_Name.
                    case "13a":
                    case "13s":
                    case "13m":
                    case "13q":
                        answerString = "Select * from tbl_telnet_conns WHERE TelnetType='" + value0 + "' ORDER BY Friendly_Name ASC";
                        break;
                    // Removes the connection identified by type value0 and Friendly_Name value1.
                    // No LIKE is used, so both must match exactly.
                    case "14a":
                    case "14s":
                    case "14m":
                    case "14q":
                        answerString = "DELETE FROM tbl_telnet_conns WHERE TELNETTYPE='" + value0 + "' AND Friendly_Name='" + value1 + "'";
                        break;
                    // Returns the distinct propId values of tblprop in ascending order.
                    case "19a":
                    case "19s":
                    case "19m":
                    case "19q":
                        answerString = "SELECT Distinct propId FROM tblprop order by propId asc";
                        break;
                    // Deletes tblprop rows that match all three of propId, PropCheck and
                    // SortOrder. SortOrder is compared as quoted text, the same way case 7 stores
                    // it.
                    case "20a":
                    case "20s":
                    case "20m":
                    case "20q":
                        answerString = "DELETE FROM tblprop WHERE propId='" + value0 + "' and PropCheck='" + value1 + "' and SortOrder='" + value2 + "'";
                        break;
                    // Reads the newest or oldest announcements, excluding texts that start with
                    // any of the four listed prefixes. value0 is the TOP row count. value1 is
                    // pasted after ORDER BY ann_Date, so it supplies ASC, DESC or nothing. value5
                    // is a raw fragment placed right after the exclusion group, so it must begin
                    // with AND or be empty. Example: value0 "50", value1 "DESC" and value5 "" give
                    // the 50 newest rows.
                    case "21a":
                    case "21s":
                        answerString = "Select TOP " + value0 + " ann_text,ann_date from tblannounce WHERE (ann_text not like 'WX DE%' and ann_text not like 'TO SOLAR%' and ann_text not like 'WWV DE%' and  ann_text not like 'WCY DE%') " + value5 + " ORDER BY ann_Date " + value1;
                        break;
                    // Same as the previous branch, with the row count moved to a trailing LIMIT
                    // value0.
                    case "21m":
                    case "21q":
                        answerString = "Select ann_text,ann_date from tblannounce WHERE (ann_text not like 'WX DE%' and ann_text not like 'TO SOLAR%' and ann_text not like 'WWV DE%' and  ann_text not like 'WCY DE%') " + value5 + " ORDER BY ann_Date " + value1 + " limit " + value0;
                        break;
                    // Adds an inclusive ann_date window from value2 to value3 to case 21. Here
                    // both bounds are wrapped by DATE_ENCAPS. The "m" and "q" branch below writes
                    // apostrophes directly, so it quotes with ' even when the connection type is
                    // "a".
                    case "22a":
                    case "22s":
                        answerString = "Select TOP " + value0 + " ann_text,ann_date from tblannounce WHERE (ann_text not like 'WX DE%' and ann_text not like 'TO SOLAR%' and ann_text not like 'WWV DE%' and  ann_text not like 'WCY DE%') AND (ann_date>=" + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + value2 + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + " and ann_date<=" + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + value3 + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + ") " + value5 + " ORDER BY ann_Date " + value1;
                        break;
                    case "22m":
                    case "22q":
                        answerString = "Select ann_text,ann_date from tblannounce WHERE (ann_text not like 'WX DE%' and ann_text not like 'TO SOLAR%' and ann_text not like 'WWV DE%' and  ann_text not like 'WCY DE%') AND (ann_date>='" + value2 + "' and ann_date<='" + value3 + "') " + value5 + " ORDER BY ann_Date " + value1 + " limit " + value0;
                        break;
                    // Reverses case 21 for three of its four prefixes: only texts beginning with
                    // one of these three are returned, newest or oldest first according to value1.
                    // The fourth prefix is read by cases 56 and 57.
                    case "23a":
                    case "23s":
                        answerString = "Select TOP " + value0 + " ann_text,ann_date from tblannounce WHERE (ann_text like 'TO SOLAR%' or ann_text like 'WWV DE%' or  ann_text like 'WCY DE%') ORDER BY ann_Date " + value1;
                        break;
                    case "23m":
                    case "23q":
                        answerString = "Select ann_text,ann_date from tblannounce WHERE (ann_text like 'TO SOLAR%' or ann_text like 'WWV DE%' or  ann_text like 'WCY DE%') ORDER BY ann_Date " + value1 + " limit " + value0;
                        break;
                    // Case 23 restricted to the inclusive window from value2 to value3. The bounds
                    // are delimited by DATE_ENCAPS in this branch and by literal apostrophes in
                    // the next.
                    case "24a":
                    case "24s":
                        answerString = "Select TOP " + value0 + " ann_text,ann_date from tblannounce WHERE (ann_text like 'TO SOLAR%' or ann_text like 'WWV DE%' or  ann_text like 'WCY DE%') AND (ann_date>=" + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + value2 + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + " and ann_date<=" + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + value3 + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + ") ORDER BY ann_Date " + value1;
                        break;
                    case "24m":
                    case "24q":
                        answerString = "Select ann_text,ann_date from tblannounce WHERE (ann_text like 'TO SOLAR%' or ann_text like 'WWV DE%' or  ann_text like 'WCY DE%') AND (ann_date>='" + value2 + "' and ann_date<='" + value3 + "') ORDER BY ann_Date " + value1 + " limit " + value0;
                        break;
                    // The WHERE part is built from three caller conditions, value0, value1 and
                    // value2, then cleaned by the Replace chain, which drops conditions that match
                    // everything. Trace for value0 "Spot_Freq>0.0", value1 "Spot_Call1 LIKE '%'"
                    // and value2 "Spot_Mode like '%'": removing the call filter, then the mode
                    // filter, leaves WHERE Spot_Freq>0.0 plus three spaces. Removing Spot_Freq>0.0
                    // leaves WHERE and four spaces before ORDER BY, which the fifth replacement
                    // turns into a bare ORDER BY, so all spots are read. The matches are case- and
                    // spacing-sensitive.
                    case "25a":
                    case "25s":
                        answerString = (" Select TOP " + value4 + " Spot_Date, Spot_Call1, spot_loc1, Spot_Call2, spot_loc2, Spot_Freq, Spot_Detail, Spot_Mode from tblallspots WHERE " + value0 + " AND " + value1 + " AND " + value2 + " ORDER BY Spot_Date " + value3).Replace("AND Spot_Call1 LIKE '%'", "").Replace("AND Spot_Mode like '%'", "").Replace("Spot_Freq>0.0 AND", "").Replace("Spot_Freq>0.0", "").Replace("WHERE    ORDER BY", "ORDER BY").Replace("WHERE   AND", "WHERE").Replace("WHERE    AND (", "WHERE (");
                        break;
                    // Same text and cleanup as the previous branch, with LIMIT value4 at the end
                    // instead of TOP value4.
                    case "25m":
                    case "25q":
                        answerString = (" Select Spot_Date, Spot_Call1, spot_loc1, Spot_Call2, spot_loc2, Spot_Freq, Spot_Detail, Spot_Mode from tblallspots WHERE " + value0 + " AND " + value1 + " AND " + value2 + " ORDER BY Spot_Date " + value3 + " LIMIT " + value4).Replace("AND Spot_Call1 LIKE '%'", "").Replace("AND Spot_Mode like '%'", "").Replace("Spot_Freq>0.0 AND", "").Replace("Spot_Freq>0.0", "").Replace("WHERE    ORDER BY", "ORDER BY").Replace("WHERE   AND", "WHERE").Replace("WHERE    AND (", "WHERE (");
                        break;
                    // Case 25 plus an inclusive Spot_Date window from value5 to value6. When all
                    // three filters match everything, the cleanup leaves WHERE, four spaces and
                    // AND ( before the window. The three-space WHERE AND pattern does not match
                    // that text, but the last replacement does and turns it into WHERE (, so the
                    // window becomes the whole condition.
                    case "26a":
                    case "26s":
                        answerString = (" Select TOP " + value4 + " Spot_Date, Spot_Call1, spot_loc1, Spot_Call2, spot_loc2, Spot_Freq, Spot_Detail, Spot_Mode from tblallspots WHERE " + value0 + " AND " + value1 + " AND " + value2 + " AND (Spot_Date>=" + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + value5 + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + " and Spot_Date<=" + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + value6 + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + ") ORDER BY Spot_Date " + value3).Replace("AND Spot_Call1 LIKE '%'", "").Replace("AND Spot_Mode like '%'", "").Replace("Spot_Freq>0.0 AND", "").Replace("Spot_Freq>0.0", "").Replace("WHERE    ORDER BY", "ORDER BY").Replace("WHERE   AND", "WHERE").Replace("WHERE    AND (", "WHERE (");
                        break;
                    case "26m":
                    case "26q":
                        answerString = (" Select Spot_Date, Spot_Call1, spot_loc1, Spot_Call2, spot_loc2, Spot_Freq, Spot_Detail, Spot_Mode from tblallspots WHERE " + value0 + " AND " + value1 + " AND " + value2 + " AND (Spot_Date>='" + value5 + "' and Spot_Date<='" + value6 + "') ORDER BY Spot_Date " + value3 + " LIMIT " + value4).Replace("AND Spot_Call1 LIKE '%'", "").Replace("AND Spot_Mode like '%'", "").Replace("Spot_Freq>0.0 AND", "").Replace("Spot_Freq>0.0", "").Replace("WHERE    ORDER BY", "ORDER BY").Replace("WHERE   AND", "WHERE").Replace("WHERE    AND (", "WHERE (");
                        break;
                    // Reads computed rows from tblspot where both value0 and value5 hold. value3
                    // follows the condition directly, with no ORDER BY keyword added, so any
                    // ordering clause has to be part of value3. value4 is the row limit.
                    case "27a":
                    case "27s":
                        answerString = " Select TOP " + value4 + " DxDateTime, DxCall1, dxloc1, DxCall2, dxloc2, Freq, qtf1, Elev1, QRB1, SpotInfo, centreloc, CritFreq, MUF, tryfrom, tryto, Qtf2, Elev2, QRB2, FOT, Qrb_To_Midpoint from tblspot WHERE " + value0 + " AND " + value5 + " " + value3;
                        break;
                    case "27m":
                    case "27q":
                        answerString = " Select DxDateTime, DxCall1, dxloc1, DxCall2, dxloc2, Freq, qtf1, Elev1, QRB1, SpotInfo, centreloc, CritFreq, MUF, tryfrom, tryto, Qtf2, Elev2, QRB2, FOT, Qrb_To_Midpoint from tblspot WHERE " + value0 + " AND " + value5 + " " + value3 + " LIMIT " + value4;
                        break;
                    // Case 27 with an inclusive DxDateTime window from value1 to value2, placed
                    // between value0 and value5.
                    case "28a":
                    case "28s":
                        answerString = " Select TOP " + value4 + " DxDateTime, DxCall1, dxloc1, DxCall2, dxloc2, Freq, qtf1, Elev1, QRB1, SpotInfo, centreloc, CritFreq, MUF, tryfrom, tryto, Qtf2, Elev2, QRB2, FOT, Qrb_To_Midpoint from tblspot WHERE  " + value0 + "  AND (DxDateTime>=" + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + value1 + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + " and DxDateTime<=" + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + value2 + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + ")   AND " + value5 + " " + value3;
                        break;
                    case "28m":
                    case "28q":
                        answerString = " Select DxDateTime, DxCall1, dxloc1, DxCall2, dxloc2, Freq, qtf1, Elev1, QRB1, SpotInfo, centreloc, CritFreq, MUF, tryfrom, tryto, Qtf2, Elev2, QRB2, FOT, Qrb_To_Midpoint from tblspot WHERE " + value0 + " AND (DxDateTime>='" + value1 + "' and DxDateTime<='" + value2 + "')  AND " + value5 + " " + value3 + " LIMIT " + value4;
                        break;
                    // Like case 28 but without value5 or value3. Rows are ordered by time, then
                    // MUF, then frequency, all descending, so the most recent rows come first.
                    case "29a":
                    case "29s":
                        answerString = " Select TOP " + value4 + " DxDateTime, DxCall1, dxloc1, DxCall2, dxloc2, Freq, qtf1, Elev1, QRB1, SpotInfo, centreloc, CritFreq, MUF, tryfrom, tryto, Qtf2, Elev2, QRB2, FOT, Qrb_To_Midpoint from tblspot WHERE  " + value0 + "  AND (DxDateTime>=" + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + value1 + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + " and DxDateTime<=" + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + value2 + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + ") ORDER BY DxDateTime DESC,MUF DESC,Freq DESC ";
                        break;
                    case "29m":
                    case "29q":
                        answerString = " Select DxDateTime, DxCall1, dxloc1, DxCall2, dxloc2, Freq, qtf1, Elev1, QRB1, SpotInfo, centreloc, CritFreq, MUF, tryfrom, tryto, Qtf2, Elev2, QRB2, FOT, Qrb_To_Midpoint from tblspot WHERE " + value0 + " AND (DxDateTime>='" + value1 + "' and DxDateTime<='" + value2 + "') ORDER BY DxDateTime DESC,MUF DESC,Freq DESC " + " LIMIT " + value4;
                        break;
                    // Creates tblchat, with column types that differ per branch. Only the "m" and
                    // "q" text has IF NOT EXISTS, so the "a" and "s" statements fail when the
                    // table already exists.
                    case "30a":
                        answerString = "create TABLE tblchat ( chat_type text(10), chat_date  DATETIME, Chat_Data memo)";
                        break;
                    case "30s":
                        answerString = "create TABLE tblchat ( chat_type varchar(10), chat_date  DATETIME, Chat_Data varchar(max))";
                        break;
                    case "30m":
                    case "30q":
                        answerString = "create TABLE IF NOT EXISTS  tblchat (" + "chat_type  char(10)," + "chat_date  DATETIME," + "Chat_Data  MEDIUMTEXT)";
                        break;
                    // Creates the index on chat_type and chat_date with no existence check in any
                    // branch. A second run therefore raises an error from the database.
                    case "31a":
                    case "31s":
                    case "31m":
                    case "31q":
                        answerString = "CREATE INDEX indexCHAT ON tblchat(chat_type,chat_date)";
                        break;
                    // Inserts a chat line of type value0, dated value1, with text value2. The date
                    // delimiters follow DATE_ENCAPS, and the text must arrive with its apostrophes
                    // doubled.
                    case "32a":
                    case "32s":
                    case "32m":
                    case "32q":
                        answerString = "INSERT INTO tblchat (chat_type,chat_date,Chat_Data) VALUES('" + value0 + "'," + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + value1 + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + ",'" + value2 + "')";
                        break;
                    // Reads chat rows of type value4. value5 is an extra raw fragment beginning
                    // with AND, value1 is the sort direction and value0 the row count, which
                    // mirrors the slot layout of case 21.
                    case "33a":
                    case "33s":
                        answerString = "Select TOP " + value0 + " chat_type,chat_date,chat_data from tblchat WHERE (chat_type='" + value4 + "') " + value5 + " ORDER BY chat_date " + value1;
                        break;
                    case "33m":
                    case "33q":
                        answerString = "Select chat_type,chat_date,chat_data from tblchat WHERE (chat_type='" + value4 + "') " + value5 + " ORDER BY chat_date " + value1 + " limit " + value0;
                        break;
                    // Case 33 with an inclusive chat_date window from value2 to value3. The "m"
                    // and "q" branch quotes the bounds itself instead of calling DATE_ENCAPS.
                    case "34a":
                    case "34s":
                        answerString = "Select TOP " + value0 + " chat_type,chat_date,chat_data from tblchat  WHERE (chat_type='" + value4 + "') AND (chat_date>=" + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + value2 + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + " and chat_date<=" + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + value3 + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + ") " + value5 + " ORDER BY chat_date " + value1;
                        break;
                    case "34m":
                    case "34q":
                        answerString = "Select chat_type,chat_date,chat_data from tblchat WHERE (chat_type='" + value4 + "') AND (chat_date>='" + value2 + "' " + "and chat_date<='" + value3 + "') " + value5 + " ORDER BY chat_date " + value1 + " limit " + value0;
                        break;
                    // Moves a telnet connection to host value0 and port value1, matched by type
                    // value2 and name value3. The port is unquoted here, so value1 must be numeric
                    // text.
                    case "35a":
                    case "35s":
                    case "35m":
                    case "35q":
                        answerString = "UPDATE tbl_telnet_conns SET ip_host='" + value0 + "', port=" + value1 + "  WHERE TelnetType='" + value2 + "' and Friendly_Name='" + value3 + "'";
                        break;
                    // Spots between value1 and value2 (BETWEEN is inclusive) that carry both
                    // locators, filtered by condition value0 and mode pattern value3.
                    // IIf(IsNull(...)) turns a missing locator into an empty string, so each
                    // locator must have at least one character. When value3 is "%", the Replace
                    // removes the mode test entirely; any other value stays as a LIKE pattern.
                    case "36a":
                        answerString = (" Select TOP " + value4 + " Spot_Date, Spot_Call1, spot_loc1, Spot_Call2, spot_loc2, Spot_Freq, Spot_Detail, Spot_Mode from tblallspots WHERE spot_Date between #" + value1 + "# and #" + value2 + "#  AND " + value0 + "  AND len(IIf(IsNull(Spot_Loc1),'',Spot_Loc1))>0 and len(IIf(IsNull(Spot_Loc2),'',Spot_Loc2))>0 AND SPOT_MODE like '" + value3 + "' ORDER BY spot_Date  DESC ").Replace("AND SPOT_MODE like '%'", "");
                        break;
                    // Same selection with quoted dates and coalesce in place of IIf(IsNull(...)).
                    // A value3 of "%" removes the mode test exactly as in the "a" branch.
                    case "36s":
                        answerString = (" Select TOP " + value4 + " Spot_Date, Spot_Call1, spot_loc1, Spot_Call2, spot_loc2, Spot_Freq, Spot_Detail, Spot_Mode from tblallspots WHERE spot_Date between '" + value1 + "' and '" + value2 + "' AND " + value0 + " AND len(coalesce(Spot_Loc1,''))>0 and len(coalesce(Spot_Loc2,''))>0 AND SPOT_MODE like '" + value3 + "' ORDER BY spot_Date  DESC ").Replace("AND SPOT_MODE like '%'", "");
                        break;
                    // Same again, with length instead of len and LIMIT value4 at the end.
                    case "36m":
                    case "36q":
                        answerString = (" Select Spot_Date, Spot_Call1, spot_loc1, Spot_Call2, spot_loc2, Spot_Freq, Spot_Detail, Spot_Mode from tblallspots WHERE spot_Date between '" + value1 + "' and '" + value2 + "'  AND " + value0 + "  AND length(coalesce(Spot_Loc1,''))>0 and length(coalesce(Spot_Loc2,''))>0 AND SPOT_MODE like '" + value3 + "' ORDER BY spot_Date DESC  LIMIT " + value4).Replace("AND SPOT_MODE like '%'", "");
                        break;
                    // Returns DxDateTime and MUF for rows that meet value0. Every @ in value0 is
                    // replaced by the DATE_ENCAPS delimiter, so the caller writes dates as @...@:
                    // "DxDateTime>=@X@" becomes DxDateTime>=#X# for connection type "a" and
                    // DxDateTime>='X' otherwise. value1 caps Qrb_To_Midpoint (strictly below) and
                    // value2 is the minimum Freq. A null value0 throws on Replace, and the method
                    // then returns an empty string.
                    case "37a":
                    case "37s":
                    case "37m":
                    case "37q":
                        answerString = " Select DxDateTime, MUF from tblspot WHERE  " + value0.Replace("@", DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType)) + " And Qrb_To_Midpoint<" + value1 + "  and Freq>=" + value2 + " ORDER BY DxDateTime DESC";
                        break;
                    // Counts spots in the inclusive window value0 to value1 whose first and second
                    // calls start with value2 and value3, whose Spot_Detail contains value5, and
                    // whose frequency lies between value4 and value6. The upper frequency is
                    // value6, not value5. This branch converts the bounds with Cdbl; the "s", "m"
                    // and "q" branches compare Spot_Freq with quoted text and leave the conversion
                    // to the database.
                    case "38a":
                        answerString = "Select TOP 1 count(spot_date) as count_date " + "from tblallspots where (Spot_Date>=#" + value0 + "# AND Spot_Date<=#" + value1 + "#) " + " AND Spot_Call1 like '" + value2 + "%' and Spot_Call2 like '" + value3 + "%' and (Spot_Freq>=Cdbl('" + value4 + "') and Spot_Freq<=Cdbl('" + value6 + "')) " + " and   Spot_Detail like '%" + value5 + "%'";
                        break;
                    case "38s":
                        answerString = "Select TOP 1 count(spot_date) as count_date " + "from tblallspots where (Spot_Date>='" + value0 + "' AND Spot_Date<='" + value1 + "') " + " AND Spot_Call1 like '" + value2 + "%' and Spot_Call2 like '" + value3 + "%' and (Spot_Freq>='" + value4 + "' " + " and Spot_Freq<='" + value6 + "') " + " and   Spot_Detail like '%" + value5 + "%'";
                        break;
                    case "38q":
                    case "38m":
                        answerString = "Select count(spot_date) as count_date " + "from tblallspots where Spot_Date>='" + value0 + "' AND Spot_Date<='" + value1 + "' " + " AND Spot_Call1 like '" + value2 + "%' and Spot_Call2 like '" + value3 + "%' and Spot_Freq>='" + value4 + "' " + " and Spot_Freq<='" + value6 + "' " + " and   Spot_Detail like '%" + value5 + "%' limit 1";
                        break;
                    // Pass-through: the statement is value0 itself, or empty when value0 is null,
                    // and it still goes through Trim and gets strEndChar. A null value0 therefore
                    // returns just the terminator, and a value0 that already ends with the
                    // terminator ends with it twice.
                    case "39a":
                    case "39s":
                    case "39m":
                    case "39q":
                        answerString = value0==null?"":value0;
                        break;
                    // Identical to case 39: value0 is passed through unchanged.
                    case "40a":
                    case "40s":
                    case "40m":
                    case "40q":
                        answerString = value0==null?"":value0;
                        break;
                    // Creates tbl_cat_mem keyed on Mem_ID. The column sets match across branches,
                    // but defaults, indexes and existence checks differ. This branch has no
                    // defaults; the "s" branch names each default and the primary key constraint;
                    // the "m" branch adds IF NOT EXISTS and four secondary keys; the "q" branch
                    // has defaults but no existence check.
                    case "41a":
                        answerString = "CREATE TABLE tbl_cat_mem ([Mem_Callsign] TEXT(20) Not Null,[Mem_Band] TEXT(5) Not Null,[Mem_Mode] TEXT(7) Not Null,[Mem_Freq] double Not Null,[Mem_Info] MEMO, [Mem_ID] TEXT(100) NOT Null,[Cust_ID] INT, Constraint [Mem_ID] primary key ([Mem_ID]))";
                        break;
                    // Lines are joined with STRING_THINGS.GetVb_CrLf. The breaks only lay the
                    // statement out over several lines; they act as whitespace inside the SQL.
                    case "41s":
                        answerString = " CREATE TABLE [tbl_cat_mem] ( " + STRING_THINGS.GetVb_CrLf +
                                        " [Mem_Callsign] [varchar] (20) COLLATE Latin1_General_CI_AS NOT NULL CONSTRAINT [DF__tbl_cat_m__Mem_C__540C7B00] DEFAULT ('HUH'), " + STRING_THINGS.GetVb_CrLf +
                                        " [Mem_Band] [varchar] (5) COLLATE Latin1_General_CI_AS NOT NULL CONSTRAINT [DF__tbl_cat_m__Mem_B__55009F39] DEFAULT ('2M'), " + STRING_THINGS.GetVb_CrLf +
                                        " [Mem_Mode] [varchar] (7) COLLATE Latin1_General_CI_AS NOT NULL CONSTRAINT [DF__tbl_cat_m__Mem_M__55F4C372] DEFAULT ('CW'), " + STRING_THINGS.GetVb_CrLf +
                                        " [Mem_Freq] [float] NULL CONSTRAINT [DF__tbl_cat_m__Mem_F__56E8E7AB] DEFAULT (0), " + STRING_THINGS.GetVb_CrLf +
                                        " [Mem_Info] [varchar] (7000) COLLATE Latin1_General_CI_AS NULL CONSTRAINT [DF__tbl_cat_m__Mem_I__57DD0BE4] DEFAULT (null), " + STRING_THINGS.GetVb_CrLf +
                                        " [Mem_ID] [varchar] (100) COLLATE Latin1_General_CI_AS NOT NULL CONSTRAINT [DF__tbl_cat_m__Mem_I__58D1301D] DEFAULT ('144050.000000CW'), " + STRING_THINGS.GetVb_CrLf +
                                        " [Cust_ID] [int] , " + STRING_THINGS.GetVb_CrLf +
                                        " CONSTRAINT [PK__tbl_cat_mem__69FBBC1F] PRIMARY KEY    " + STRING_THINGS.GetVb_CrLf +
                                        " ( " + STRING_THINGS.GetVb_CrLf +
                                        " [Mem_ID] " + STRING_THINGS.GetVb_CrLf +
                                        " )  ON [PRIMARY]  " + STRING_THINGS.GetVb_CrLf +
                                        " ) ON [PRIMARY]";
                        break;
                    case "41m":
                        answerString = "CREATE TABLE  IF NOT EXISTS tbl_cat_mem (" + STRING_THINGS.GetVb_CrLf + " Mem_Callsign  varchar(20) NOT NULL default 'HUH'," + STRING_THINGS.GetVb_CrLf + " Mem_Band varchar(5) NOT NULL default '2M', " + STRING_THINGS.GetVb_CrLf + " Mem_Mode varchar(7) NOT NULL default 'CW', " + STRING_THINGS.GetVb_CrLf + " Mem_Freq  Double  default 0," + STRING_THINGS.GetVb_CrLf + " Mem_Info  varchar(7000)," + STRING_THINGS.GetVb_CrLf + " Mem_ID  varchar(100) NOT NULL default '144050.000000CW'," + STRING_THINGS.GetVb_CrLf + " Cust_ID INT default 0," + STRING_THINGS.GetVb_CrLf + " KEY Mem_Band (Mem_Band), " + STRING_THINGS.GetVb_CrLf + " KEY Mem_Mode (Mem_Mode)," + STRING_THINGS.GetVb_CrLf + " KEY Mem_Callsign (Mem_Callsign)," + STRING_THINGS.GetVb_CrLf + " KEY Mem_Freq (Mem_Freq),  primary key (Mem_ID))";
                        break;
                    case "41q":
                        answerString = "CREATE TABLE tbl_cat_mem  ( Mem_Callsign varchar(20) Not Null default 'HUH',  Mem_Band varchar(5) NOT NULL default '2M',  Mem_Mode varchar(7) NOT NULL default 'CW',  Mem_Freq  double default 0,  Mem_Info  varchar(7000),  Mem_ID  varchar(100) NOT NULL default '144050.000000CW', Cust_ID INT default 0, primary key (Mem_ID))";
                        break;
                    // Reads memory rows whose band, mode and callsign match the LIKE patterns
                    // value0, value1 and value3. value2 is pasted after ORDER BY and must be a
                    // sort expression such as Mem_Freq. Passing "%" for a pattern disables that
                    // filter.
                    case "42a":
                    case "42s":
                    case "42m":
                    case "42q":
                        answerString = "SELECT * FROM tbl_cat_mem " + " WHERE " + " Mem_Band " + " Like '" + value0 + "' AND " + " Mem_Callsign " + " Like '" + value3 + "' AND " + " Mem_Mode Like '" + value1 + "' ORDER BY " + value2;
                        break;
                    // Inserts one memory row with every value quoted, including Mem_Freq in value3
                    // and Cust_ID in value6, so numeric conversion is left to the database. The
                    // slot order is Mem_ID, Mem_Band, Mem_Mode, Mem_Freq, Mem_Info, Mem_Callsign,
                    // Cust_ID, which differs from the CREATE TABLE column order.
                    case "43a":
                    case "43s":
                    case "43m":
                    case "43q":
                        answerString = "INSERT INTO tbl_cat_mem (Mem_ID,Mem_Band,Mem_Mode,Mem_Freq,Mem_Info,Mem_Callsign,Cust_ID) " + STRING_THINGS.GetVb_CrLf + " VALUES('" + value0 + "','" + value1 + "','" + value2 + "','" + value3 + "','" + value4 + "','" + value5 + "','" + value6 + "')";
                        break;
                    // Deletes the memory whose key Mem_ID equals value0.
                    case "44a":
                    case "44s":
                    case "44m":
                    case "44q":
                        answerString = "Delete from tbl_cat_mem WHERE Mem_ID='" + value0 + "'";
                        break;
                    // Counts tblspot rows that meet value0 inside the inclusive DxDateTime window
                    // value1 to value2. It uses the slot layout of case 28, but has no row limit
                    // or ordering.
                    case "45a":
                    case "45s":
                    case "45m":
                    case "45q":
                        answerString = " Select count(DxDateTime) as cpc from tblspot WHERE  " + value0 + "  AND (DxDateTime>=" + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + value1 + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + " and DxDateTime<=" + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + value2 + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + ")";
                        break;
                    // Count form of case 36: the same window, locator and mode filters, and the
                    // same removal of the mode test when value3 is "%".
                    case "46a":
                        answerString = (" Select count(spot_Date) as cpc from tblallspots WHERE spot_Date between #" + value1 + "# and #" + value2 + "#  AND " + value0 + "  AND len(IIf(IsNull(Spot_Loc1),'',Spot_Loc1))>0 and len(IIf(IsNull(Spot_Loc2),'',Spot_Loc2))>0 AND SPOT_MODE like '" + value3 + "'").Replace("AND SPOT_MODE like '%'", "");
                        break;
                    case "46s":
                        answerString = (" Select count(spot_Date) as cpc from tblallspots WHERE spot_Date between '" + value1 + "' and '" + value2 + "' AND " + value0 + "  AND len(coalesce(Spot_Loc1,''))>0 and len(coalesce(Spot_Loc2,''))>0 AND SPOT_MODE like '" + value3 + "'").Replace("AND SPOT_MODE like '%'", "");
                        break;
                    case "46m":
                    case "46q":
                        answerString = (" Select count(spot_Date) as cpc from tblallspots WHERE spot_Date between '" + value1 + "' and '" + value2 + "'  AND " + value0 + "  AND length(coalesce(Spot_Loc1,''))>0 and length(coalesce(Spot_Loc2,''))>0 AND SPOT_MODE like '" + value3 + "'").Replace("AND SPOT_MODE like '%'", "");
                        break;
                    // Deletes tblspot rows for the call pair value0 and value1 whose time lies
                    // strictly between value2 and value3 and whose Freq lies strictly between
                    // value4 and value5. The bounds are exclusive, unlike those of the counting
                    // cases, so a row exactly at a bound is kept. This branch converts the
                    // frequencies with Cdbl; the next one compares them as quoted text.
                    case "47a":
                        answerString = "delete from tblspot where " + " (dxcall1='" + value0 + "' and dxcall2='" + value1 + "')" + " and " + " (DxDateTime>#" + value2 + "# and DxDateTime<#" + value3 + "#)" + " and " + "(Freq>Cdbl('" + value4 + "')" + " and Freq<Cdbl('" + value5 + "')) ";
                        break;
                    case "47s":
                    case "47m":
                    case "47q":
                        answerString = "delete from tblspot where " + " (dxcall1='" + value0 + "' and dxcall2='" + value1 + "')" + " and " + " (DxDateTime>'" + value2 + "' and DxDateTime<'" + value3 + "')" + " and " + "(Freq>'" + value4 + "'" + " and Freq<'" + value5 + "') ";
                        break;
                    // The same exclusive-bound delete applied to tblallspots, keyed by Spot_Call1
                    // and Spot_Call2.
                    case "48a":
                        answerString = "delete from tblallspots where " + " (Spot_Call1='" + value0 + "' and Spot_Call2='" + value1 + "')" + " and " + " (Spot_Date>#" + value2 + "# and Spot_Date<#" + value3 + "#)" + " and " + " (Spot_Freq>Cdbl('" + value4 + "')" + " and Spot_Freq<Cdbl('" + value5 + "')) ";
                        break;
                    case "48s":
                    case "48m":
                    case "48q":
                        answerString = "delete from tblallspots where " + " (Spot_Call1='" + value0 + "' and Spot_Call2='" + value1 + "')" + " and " + " (Spot_Date>'" + value2 + "' and Spot_Date<'" + value3 + "')" + " and " + " (Spot_Freq>'" + value4 + "' and Spot_Freq<'" + value5 + "') ";
                        break;
                    // Counts announcements in the inclusive window value0 to value1 whose text
                    // contains value2. An empty value2 gives the pattern '%%', which matches any
                    // non-null text.
                    case "49a":
                    case "49s":
                    case "49m":
                    case "49q":
                        answerString = "Select count(ann_date) from tblannounce" + " where (ann_date>=" + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + value0 + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + " AND ann_date<=" + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + value1 + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + ") and ann_text like '%" + value2 + "%'";
                        break;
                    // Produces a clause, not a full statement: WHERE plus a condition that is true
                    // only when a subquery finds no spot matching the case 38 slots (value6 is
                    // again the upper frequency). The leading space is trimmed and strEndChar is
                    // appended as for every case, so the clause itself ends with the terminator.
                    case "50a":
                        answerString = " WHERE (SELECT COUNT(Spot_Date) sd FROM tblallspots" + " where (Spot_Date>=#" + value0 + "# AND Spot_Date<=#" + value1 + "#)" + " AND Spot_Call1  like '" + value2 + "%'" + " and Spot_Call2  like '" + value3 + "%'" + " and (Spot_Freq>=Cdbl('" + value4 + "') and Spot_Freq<=Cdbl('" + value6 + "'))" + "  and   Spot_Detail  like '%" + value5 + "%')=0";
                        break;
                    // The same clause with quoted dates and frequencies; the GetVb_CrLf breaks
                    // only split it over lines.
                    case "50s":
                    case "50m":
                    case "50q":
                        answerString = " WHERE (SELECT COUNT(Spot_Date) sd FROM tblallspots" + STRING_THINGS.GetVb_CrLf + " where (Spot_Date>='" + value0 + "' AND Spot_Date<='" + value1 + "')" + STRING_THINGS.GetVb_CrLf + " AND Spot_Call1  like '" + value2 + "%'" + STRING_THINGS.GetVb_CrLf + " and Spot_Call2  like '" + value3 + "%'" + STRING_THINGS.GetVb_CrLf + " and (Spot_Freq>='" + value4 + "' and Spot_Freq<='" + value6 + "')" + STRING_THINGS.GetVb_CrLf + "  and   Spot_Detail  like '%" + value5 + "%')=0";
                        break;
                    // Clause form of case 49: WHERE plus a condition that holds only when no
                    // announcement in the window contains value2. Date delimiters come from
                    // DATE_ENCAPS, and the terminator is appended as usual.
                    case "51a":
                    case "51s":
                    case "51m":
                    case "51q":
                        answerString = " WHERE (SELECT COUNT(ann_date) sd FROM tblannounce" + " where (ann_date>=" + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + value0 + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + " AND ann_date<=" + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + value1 + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + ") and" + " ann_text  like '%" + value2 + "%')=0";
                        break;
                    // Returns the highest stored frequency per band, ordered by that maximum, so
                    // bands come out in frequency order.
                    case "52a":
                    case "52s":
                    case "52m":
                    case "52q":
                        answerString = "SELECT Mem_Band,MAX(Mem_Freq) AS MAX_FREQ " + " FROM tbl_cat_mem GROUP BY Mem_Band ORDER BY MAX(Mem_Freq)";
                        break;
                    // Returns the number of stored memories. The count is aliased Mem_Freq, the
                    // name of the column it counts.
                    case "53a":
                    case "53s":
                    case "53m":
                    case "53q":
                        answerString = "SELECT count(Mem_Freq) AS Mem_Freq " + " FROM tbl_cat_mem";
                        break;
                    // Adds Cust_Id to tbl_cat_mem. This text uses ADD COLUMN; the "s" branch below
                    // uses plain ADD. Neither checks whether the column exists, so a repeat run
                    // raises an error from the database.
                    case "54a":
                    case "54m":
                    case "54q":
                        answerString = "Alter Table tbl_cat_mem ADD COLUMN Cust_Id INT ";
                        break;
                    case "54s":
                        answerString = "Alter Table tbl_cat_mem ADD Cust_Id INT ";
                        break;
                    // Removes memories whose Cust_Id is zero or null, which includes every row
                    // whose Cust_Id was never set.
                    case "55a":
                    case "55s":
                    case "55m":
                    case "55q":
                        answerString = "Delete from tbl_cat_mem WHERE Cust_Id=0 or Cust_Id is NULL";
                        break;
                    // Reads announcements that begin with the fourth prefix excluded by case 21,
                    // newest or oldest first according to value1, limited to value0 rows.
                    case "56a":
                    case "56s":
                        answerString = "Select TOP " + value0 + " ann_text,ann_date from tblannounce WHERE (ann_text like 'WX DE%') ORDER BY ann_Date " + value1;
                        break;
                    case "56m":
                    case "56q":
                        answerString = "Select ann_text,ann_date from tblannounce WHERE (ann_text like 'WX DE%') ORDER BY ann_Date " + value1 + " limit " + value0;
                        break;
                    // Case 56 restricted to an inclusive ann_date window from value2 to value3.
                    case "57a":
                    case "57s":
                        answerString = "Select TOP " + value0 + " ann_text,ann_date from tblannounce WHERE (ann_text like 'WX DE%') AND (ann_date>=" + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + value2 + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + " and ann_date<=" + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + value3 + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + ") ORDER BY ann_Date " + value1;
                        break;
                    case "57m":
                    case "57q":
                        answerString = "Select ann_text,ann_date from tblannounce WHERE (ann_text like 'WX DE%') AND (ann_date>='" + value2 + "' " + "and ann_date<='" + value3 + "') ORDER BY ann_Date " + value1 + " limit " + value0;
                        break;
                    // Groups the tblspot rows that meet value0 within the inclusive window by the
                    // first four characters of Centreloc, and returns the row count, average MUF
                    // and summed MUF of each group. The "a" and "s" text takes its bound
                    // delimiters from DATE_ENCAPS. The "m" branch quotes the bounds itself, and
                    // the "q" branch does the same but takes the prefix with substr(Centreloc,1,4)
                    // instead of left.
                    case "58a":
                    case "58s":
                        answerString = " Select  left(Centreloc,4) as Centre_loc, COUNT(left(Centreloc,4)) as Count_Centre_loc, AVG(MUF) as avg_muf,sum(MUF) as sum_muf  from tblspot WHERE  " + value0 + "  AND (DxDateTime>=" + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + value1 + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + " and DxDateTime<=" + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + value2 + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + ") group by left(Centreloc,4) ";
                        break;
                    case "58m":
                        answerString = " Select left(Centreloc,4) as Centre_loc, COUNT(left(Centreloc,4)) as Count_Centre_loc, AVG(MUF) as avg_muf,sum(MUF) as sum_muf " + "  from tblspot WHERE  " + value0 + " AND (DxDateTime>='" + value1 + "' and DxDateTime<='" + value2 + "') group by left(Centreloc,4) ";
                        break;
                    case "58q":
                        answerString = " Select substr(Centreloc,1,4) as Centre_loc, COUNT(substr(Centreloc,1,4)) as Count_Centre_loc, AVG(MUF) as avg_muf,sum(MUF) as sum_muf " + "  from tblspot WHERE " + value0 + " AND (DxDateTime>='" + value1 + "' and DxDateTime<='" + value2 + "') group by substr(Centreloc,1,4)  ";
                        break;
                    // Stations whose callsign matches the LIKE pattern value0, at most value2
                    // rows. There is no ORDER BY, so the database decides which rows fall under
                    // the limit.
                    case "59a":
                    case "59s":
                        answerString = "select top " + value2 + " DxCallsign, DxLocatorID ,DxDate from tbldxstation where DxCallsign like '" + value0 + "'";
                        break;
                    case "59m":
                    case "59q":
                        answerString = "select DxCallsign, DxLocatorID, DxDate from tbldxstation where DxCallsign like '" + value0 + "' " + " limit " + value2;
                        break;
                    // Stations whose locator matches the LIKE pattern value1, with the same row
                    // limit value2 and no ordering.
                    case "60a":
                    case "60s":
                        answerString = "select top " + value2 + " DxCallsign, DxLocatorID ,DxDate from tbldxstation where DxLocatorID like '" + value1 + "'";
                        break;
                    case "60m":
                    case "60q":
                        answerString = "select DxCallsign, DxLocatorID, DxDate from tbldxstation where DxLocatorID like '" + value1 + "' " + " limit " + value2;
                        break;
                    // Widens ann_text in each branch. The "q" branch only reads one announcement
                    // row instead, so running this number there changes nothing.
                    case "61a":
                        answerString = "alter table [tblAnnounce] ALTER column [ann_text] MEMO";
                        break;
                    case "61s":
                        answerString = "ALTER TABLE tblAnnounce ALTER COLUMN ann_text  varchar(8000)";
                        break;
                    case "61m":
                        answerString = "ALTER TABLE tblannounce modify COLUMN ann_text varchar(8000)";
                        break;
                    case "61q":
                        answerString = "select * from tblannounce limit 1";
                        break;
                    // Returns only the two locators of each spot, with null replaced by an empty
                    // string. value7 is pasted between the two length tests and must be a boolean
                    // operator: with "AND" both locators need at least four characters, with "OR"
                    // one is enough. value0 to value4 follow case 25, but no Replace cleanup runs
                    // here, so all three conditions must be real SQL.
                    case "62a":
                        answerString = " Select TOP " + value4 + " IIf(IsNull(Spot_Loc1),'',Spot_Loc1) as Spot_Loc1, IIf(IsNull(Spot_Loc2),'',Spot_Loc2) as Spot_Loc2 from tblallspots WHERE (len(IIf(IsNull(Spot_Loc1),'',Spot_Loc1))>=4 " + value7 + " len(IIf(IsNull(Spot_Loc2),'',Spot_Loc2))>=4) AND " + value0 + " AND " + value1 + " AND " + value2 + " ORDER BY Spot_Date " + value3;
                        break;
                    case "62s":
                        answerString = " Select TOP " + value4 + " coalesce(Spot_Loc1,'') as Spot_Loc1, coalesce(Spot_Loc2,'') as Spot_Loc2 from tblallspots WHERE (len(coalesce(Spot_Loc1,''))>=4 " + value7 + " len(coalesce(Spot_Loc2,''))>=4) AND " + value0 + " AND " + value1 + " AND " + value2 + " ORDER BY Spot_Date " + value3;
                        break;
                    case "62m":
                    case "62q":
                        answerString = " Select coalesce(Spot_Loc1,'') as Spot_Loc1, coalesce(Spot_Loc2,'') as Spot_Loc2 from tblallspots WHERE (length(coalesce(Spot_Loc1,''))>=4 " + value7 + " length(coalesce(Spot_Loc2,''))>=4) AND " + value0 + " AND " + value1 + " AND " + value2 + " ORDER BY Spot_Date " + value3 + " LIMIT " + value4;
                        break;
                    // Case 62 with an inclusive Spot_Date window from value5 to value6. This
                    // branch writes # around the bounds directly; the others write apostrophes.
                    case "63a":
                        answerString = " Select TOP " + value4 + " IIf(IsNull(Spot_Loc1),'',Spot_Loc1) as Spot_Loc1, IIf(IsNull(Spot_Loc2),'',Spot_Loc2) as Spot_Loc2 from tblallspots WHERE (len(IIf(IsNull(Spot_Loc1),'',Spot_Loc1))>=4 " + value7 + " len(IIf(IsNull(Spot_Loc2),'',Spot_Loc2))>=4) AND " + value0 + " AND " + value1 + " AND " + value2 + " AND (Spot_Date>=#" + value5 + "# and Spot_Date<=#" + value6 + "#) ORDER BY Spot_Date " + value3;
                        break;
                    case "63s":
                        answerString = " Select TOP " + value4 + " coalesce(Spot_Loc1,'') as Spot_Loc1, coalesce(Spot_Loc2,'') as Spot_Loc2 from tblallspots WHERE (len(coalesce(Spot_Loc1,''))>=4 " + value7 + " len(coalesce(Spot_Loc2,''))>=4) AND " + value0 + " AND " + value1 + " AND " + value2 + " AND (Spot_Date>='" + value5 + "' and Spot_Date<='" + value6 + "') ORDER BY Spot_Date " + value3;
                        break;
                    case "63m":
                    case "63q":
                        answerString = " Select coalesce(Spot_Loc1,'') as Spot_Loc1, coalesce(Spot_Loc2,'') as Spot_Loc2 from tblallspots WHERE (length(coalesce(Spot_Loc1,''))>=4 " + value7 + " length(coalesce(Spot_Loc2,''))>=4) AND " + value0 + " AND " + value1 + " AND " + value2 + " AND (Spot_Date>='" + value5 + "' and Spot_Date<='" + value6 + "') ORDER BY Spot_Date " + value3 + " LIMIT " + value4;
                        break;
                    // Drops tbl_cat_mem with no existence check; the case 41 statements can
                    // recreate it afterwards.
                    case "64q":
                    case "64s":
                    case "64m":
                    case "64a":
                        answerString = "drop Table tbl_cat_mem";
                        break;
                    case "65q":
                    case "65s":
                    case "65m":
                    case "65a":
                        answerString = "Select * from tbl_telnet_conns";
                        break;
                    // Replaces the locator and date stored for callsign value0: DxLocatorID
                    // becomes value1 and DxDate becomes value2, delimited by DATE_ENCAPS. If no
                    // row matches, nothing changes, so a new callsign needs an insert through case
                    // 3.
                    case "66q":
                    case "66s":
                    case "66m":
                    case "66a":
                        answerString = "update tbldxstation set DxLocatorID='" + value1 + "',DxDate=" + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + value2 + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + " where DxCallsign='" + value0 + "'";
                        break;
                    // Case 1 with the callsign column added, again limited to one row.
                    case "67a":
                    case "67s":
                        answerString = "select top 1 DxCallsign,DxLocatorID from tbldxstation where DxCallsign ='" + value0 + "'";
                        break;
                    case "67m":
                    case "67q":
                        answerString = "select DxCallsign,DxLocatorID from tbldxstation where DxCallsign ='" + value0 + "' limit 1";
                        break;
                    case "68q":
                    case "68s":
                    case "68m":
                    case "68a":
                        answerString = "SELECT * FROM tbl_cat_mem";
                        break;
                    // Deletes stations whose DxDate is strictly before value0, delimited by
                    // DATE_ENCAPS. Rows with a null DxDate fail the comparison and are kept.
                    case "69a":
                    case "69s":
                    case "69q":
                    case "69m":
                        answerString = "delete from tbldxstation where DxDate < " + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + value0 + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType);
                        break;
                    // Returns the first value0 telnet connection rows, with no ordering.
                    case "70a":
                    case "70s":
                        answerString = "Select TOP " + value0 + " * from tbl_telnet_conns";
                        break;
                    case "70m":
                    case "70q":
                        answerString = "Select * from tbl_telnet_conns limit " + value0;
                        break;
                    // Counts tblspot rows using the slot layout of case 38: window value0 to
                    // value1, call prefixes value2 and value3, frequency value4 to value6, and
                    // SpotInfo containing value5.
                    case "71a":
                        answerString = "Select TOP 1 count(DxDateTime) as count_date " + "from tblspot where (DxDateTime>=#" + value0 + "# AND DxDateTime<=#" + value1 + "#) " + " AND DxCall1 like '" + value2 + "%' and DxCall2 like '" + value3 + "%' and (Freq>=Cdbl('" + value4 + "') and Freq<=Cdbl('" + value6 + "')) " + " and SpotInfo like '%" + value5 + "%'";
                        break;
                    case "71s":
                        answerString = "Select TOP 1 count(DxDateTime) as count_date " + "from tblspot where (DxDateTime>='" + value0 + "' AND DxDateTime<='" + value1 + "') " + " AND DxCall1 like '" + value2 + "%' and DxCall2 like '" + value3 + "%' and (Freq>='" + value4 + "' " + " and Freq<='" + value6 + "') " + " and SpotInfo like '%" + value5 + "%'";
                        break;
                    case "71q":
                    case "71m":
                        answerString = "Select count(DxDateTime) as count_date " + "from tblspot where DxDateTime>='" + value0 + "' AND DxDateTime<='" + value1 + "' " + " AND DxCall1 like '" + value2 + "%' and DxCall2 like '" + value3 + "%' and Freq>='" + value4 + "' " + " and Freq<='" + value6 + "' " + " and SpotInfo like '%" + value5 + "%' limit 1";
                        break;
                    // Announcements in the inclusive window value0 to value1 whose text begins
                    // with either of two prefixes, newest first. The prefixes are written in lower
                    // and mixed case, so the database's collation decides whether stored text in
                    // other cases matches.
                    case "72a":
                    case "72s":
                    case "72q":
                    case "72m":
                        answerString = "SELECT ann_date,ann_text FROM tblannounce WHERE ann_date between " + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + value0 + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + " and " + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + value1 + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) +
                            " AND (ann_text like 'wcy de %' OR ann_text like 'WWV de %') order by ann_date desc";
                        break;
                    // Reads catalogue rows from the table named by value0, which is pasted
                    // unquoted as an identifier. Rows must have mag at most value1, and ra_text
                    // and dec_text of exactly 11 and 12 characters. This branch returns epoch as
                    // stored; the others turn a null epoch into -1, and the "m" and "q" branch
                    // counts characters with length instead of len.
                    case "500a":
                        answerString = " Select obj_text,ra_text,dec_text,mag,html_colour,epoch,RA, DECLI,X,Y,Z,vX,vY,vZ,PMRA,PMDEC,Distance from " + value0 + " where mag<= " + value1 + " and  len(ra_text)=11  and  len(dec_text)=12";
                        break;
                    case "500s":
                        answerString = " Select obj_text,ra_text,dec_text,mag,html_colour,coalesce(epoch,-1) as epoch,RA, DECLI,X,Y,Z,vX,vY,vZ,PMRA,PMDEC,Distance from " + value0 + " where mag<= " + value1 + " and  len(ra_text)=11  and  len(dec_text)=12";
                        break;
                    case "500m":
                    case "500q":
                        answerString = " Select obj_text,ra_text,dec_text,mag,html_colour,coalesce(epoch,-1) as epoch,RA, DECLI,X,Y,Z,vX,vY,vZ,PMRA,PMDEC,Distance from " + value0 + " where mag<= " + value1 + " and  length(ra_text)=11  and  length(dec_text)=12";
                        break;
                    // Same spot query and cleanup as case 25 for the "a" and "s" suffixes.
                    case "501a":
                    case "501s":
                        answerString = (" Select TOP " + value4 + " Spot_Date, Spot_Call1, spot_loc1, Spot_Call2, spot_loc2, Spot_Freq, Spot_Detail, Spot_Mode from tblallspots WHERE " + value0 + " AND " + value1 + " AND " + value2 + " ORDER BY Spot_Date " + value3).Replace("AND Spot_Call1 LIKE '%'", "").Replace("AND Spot_Mode like '%'", "").Replace("Spot_Freq>0.0 AND", "").Replace("Spot_Freq>0.0", "").Replace("WHERE    ORDER BY", "ORDER BY").Replace("WHERE   AND", "WHERE").Replace("WHERE    AND (", "WHERE (");
                        break;
                    // Wraps the filtered spots in the derived table z and applies ORDER BY and
                    // LIMIT outside it. The Replace chain of case 25 then runs over the whole
                    // text, including the inner WHERE.
                    case "501m":
                    case "501q":
                        answerString = ("Select * FROM (Select Spot_Date, Spot_Call1, spot_loc1, Spot_Call2, spot_loc2, Spot_Freq, Spot_Detail, Spot_Mode from tblallspots WHERE " + value0 + " AND " + value1 + " AND " + value2 + ") z ORDER BY Spot_Date " + value3 + " LIMIT " + value4).Replace("AND Spot_Call1 LIKE '%'", "").Replace("AND Spot_Mode like '%'", "").Replace("Spot_Freq>0.0 AND", "").Replace("Spot_Freq>0.0", "").Replace("WHERE    ORDER BY", "ORDER BY").Replace("WHERE   AND", "WHERE").Replace("WHERE    AND (", "WHERE (");
                        break;
                    // Same as case 26 for the "a" and "s" suffixes.
                    case "502a":
                    case "502s":
                        answerString = (" Select TOP " + value4 + " Spot_Date, Spot_Call1, spot_loc1, Spot_Call2, spot_loc2, Spot_Freq, Spot_Detail, Spot_Mode from tblallspots WHERE " + value0 + " AND " + value1 + " AND " + value2 + " AND (Spot_Date>=" + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + value5 + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + " and Spot_Date<=" + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + value6 + DATE_ENCAPS(ADO_BASE.GetCon.strDatabaseType) + ") ORDER BY Spot_Date " + value3).Replace("AND Spot_Call1 LIKE '%'", "").Replace("AND Spot_Mode like '%'", "").Replace("Spot_Freq>0.0 AND", "").Replace("Spot_Freq>0.0", "").Replace("WHERE    ORDER BY", "ORDER BY").Replace("WHERE   AND", "WHERE").Replace("WHERE    AND (", "WHERE (");
                        break;
                    // Case 26 in the derived-table form of case 501, with the window value5 to
                    // value6 inside z.
                    case "502m":
                    case "502q":
                        answerString = ("Select * FROM (Select Spot_Date, Spot_Call1, spot_loc1, Spot_Call2, spot_loc2, Spot_Freq, Spot_Detail, Spot_Mode from tblallspots WHERE " + value0 + " AND " + value1 + " AND " + value2 + " AND (Spot_Date>='" + value5 + "' and Spot_Date<='" + value6 + "')) z ORDER BY Spot_Date " + value3 + " LIMIT " + value4).Replace("AND Spot_Call1 LIKE '%'", "").Replace("AND Spot_Mode like '%'", "").Replace("Spot_Freq>0.0 AND", "").Replace("Spot_Freq>0.0", "").Replace("WHERE    ORDER BY", "ORDER BY").Replace("WHERE   AND", "WHERE").Replace("WHERE    AND (", "WHERE (");

                        break;
                    // Counts spots like case 38, but with exact matches on both locators (value2
                    // and value3) instead of call prefixes.
                    case "503a":
                        answerString = "Select TOP 1 count(spot_date) as count_date " + "from tblallspots where (Spot_Date>=#" + value0 + "# AND Spot_Date<=#" + value1 + "#) " + " AND Spot_loc1 = '" + value2 + "' and Spot_loc2 = '" + value3 + "' and (Spot_Freq>=Cdbl('" + value4 + "') and Spot_Freq<=Cdbl('" + value6 + "')) " + " and   Spot_Detail like '%" + value5 + "%'";
                        break;
                    case "503s":
                        answerString = "Select TOP 1 count(spot_date) as count_date " + "from tblallspots where (Spot_Date>='" + value0 + "' AND Spot_Date<='" + value1 + "') " + " AND Spot_loc1 = '" + value2 + "' and Spot_loc2 = '" + value3 + "' and (Spot_Freq>='" + value4 + "' " + " and Spot_Freq<='" + value6 + "') " + " and   Spot_Detail like '%" + value5 + "%'";
                        break;
                    // This text is identical to the "m" branch below.
                    case "503q":
                        answerString = "Select count(spot_date) as count_date " + "from tblallspots where Spot_Date>='" + value0 + "' AND Spot_Date<='" + value1 + "' " + " AND Spot_loc1 = '" + value2 + "' and Spot_loc2 = '" + value3 + "' and Spot_Freq>='" + value4 + "' " + " and Spot_Freq<='" + value6 + "' " + " and   Spot_Detail like '%" + value5 + "%' limit 1";
                        break;
                    case "503m":
                        answerString = "Select count(spot_date) as count_date " + "from tblallspots where Spot_Date>='" + value0 + "' AND Spot_Date<='" + value1 + "' " + " AND Spot_loc1 = '" + value2 + "' and Spot_loc2 = '" + value3 + "' and Spot_Freq>='" + value4 + "' " + " and Spot_Freq<='" + value6 + "' " + " and   Spot_Detail like '%" + value5 + "%' limit 1";
                        break;
                    // Builds the text of case 501 for every suffix, so the two numbers give the
                    // same statement.
                    case "504a":
                    case "504s":
                        answerString = (" Select TOP " + value4 + " Spot_Date, Spot_Call1, spot_loc1, Spot_Call2, spot_loc2, Spot_Freq, Spot_Detail, Spot_Mode from tblallspots WHERE " + value0 + " AND " + value1 + " AND " + value2 + " ORDER BY Spot_Date " + value3).Replace("AND Spot_Call1 LIKE '%'", "").Replace("AND Spot_Mode like '%'", "").Replace("Spot_Freq>0.0 AND", "").Replace("Spot_Freq>0.0", "").Replace("WHERE    ORDER BY", "ORDER BY").Replace("WHERE   AND", "WHERE").Replace("WHERE    AND (", "WHERE (");
                        break;
                    case "504m":
                    case "504q":
                        answerString = ("Select * FROM (Select Spot_Date, Spot_Call1, spot_loc1, Spot_Call2, spot_loc2, Spot_Freq, Spot_Detail, Spot_Mode from tblallspots WHERE " + value0 + " AND " + value1 + " AND " + value2 + ") z ORDER BY Spot_Date " + value3 + " LIMIT " + value4).Replace("AND Spot_Call1 LIKE '%'", "").Replace("AND Spot_Mode like '%'", "").Replace("Spot_Freq>0.0 AND", "").Replace("Spot_Freq>0.0", "").Replace("WHERE    ORDER BY", "ORDER BY").Replace("WHERE   AND", "WHERE").Replace("WHERE    AND (", "WHERE (");
                        break;
                    // Finds the band whose low and high edges enclose frequency value0, which is
                    // pasted unquoted. This number and the next two have no "a" branch, so such a
                    // key falls through to default and returns only the terminator.
                    case "505m":
                    case "505q":
                    case "505s":
                        answerString = "SELECT band_name,low_freq, high_freq from tblband WHERE " + value0 + " between low_freq and high_freq";
                        break;
                    // Returns the band row whose band_name equals value0.
                    case "506m":
                    case "506q":
                    case "506s":
                        answerString = "SELECT band_name,low_freq, high_freq from tblband WHERE band_name='" + value0 + "'";
                        break;
                    // Latest frequency per heard call within a frequency and date range. The inner
                    // query z takes the value2 calls with the most recent spot, filtering with
                    // BETWEEN value0 and value1 on frequency and value3 and value4 on date. The
                    // outer query joins back on call and that latest date and returns the highest
                    // frequency at that moment. The dates are pasted raw, so value3 and value4
                    // need their own delimiters. value5 follows value4 with no space and, in the
                    // outer query, sits directly before GROUP BY, so it should be empty or an AND
                    // condition ending in a space or a quote.
                    case "507s":
                        answerString = " Select t.spot_call2,max(t.spot_freq) as spot_freq,t.spot_date FROM tblallspots t inner join " + " (SELECT top " + value2 + " spot_call2,max(spot_date) as spot_date FROM tblallspots " +
                                                " where spot_freq between " + value0 + " and " + value1 + " and spot_date between  " + value3 + " and " + value4 + value5 + " group by spot_call2 order by max(spot_date) desc) z " + " on t.spot_call2=z.spot_call2 and t.spot_date=z.spot_date " +
                                                " where t.spot_freq between " + value0 + " and " + value1 + " and t.spot_date between  " + value3 + " and " + value4 + value5 + "GROUP BY t.spot_call2, t.spot_date";
                        break;
                    // Same statement with LIMIT value2 inside z, after its ORDER BY, in place of
                    // TOP.
                    case "507m":
                    case "507q":
                        answerString = " Select t.spot_call2,max(t.spot_freq) as spot_freq,t.spot_date FROM tblallspots t inner join " + " (SELECT  spot_call2,max(spot_date) as spot_date FROM tblallspots " +
                                                " where spot_freq between " + value0 + " and " + value1 + " and spot_date between  " + value3 + " and " + value4 + value5 + " group by spot_call2 order by max(spot_date) desc limit  " + value2 + ") z " + " on t.spot_call2=z.spot_call2 and t.spot_date=z.spot_date " +
                                                " where t.spot_freq between " + value0 + " and " + value1 + " and t.spot_date between  " + value3 + " and " + value4 + value5 + "GROUP BY t.spot_call2, t.spot_date";
                        break;
                    #region "tbl_logbook"

                    // From here on, keys have "s", "m" and "q" branches, and 1121 also has an "a"
                    // branch. Any other key ending in "a" falls through to default. This number
                    // counts every logbook row.
                    case "1001q":
                    case "1001s":
                    case "1001m":
                        answerString = "SELECT " +
                                        " COUNT(qso_id) qso_count " +
                                        " FROM tbl_logbook";
                        break;
                    // Returns every home station with its id and locator.
                    case "1002q":
                    case "1002s":
                    case "1002m":
                        answerString = "SELECT callsign_id,callsign,locator FROM tbl_home";
                        break;
                    // Returns the prop_id for the propagation code value0, matched exactly against
                    // prop_LM.
                    case "1003q":
                    case "1003s":
                    case "1003m":
                        answerString = "SELECT prop_id FROM tbl_prop where prop_LM='" + value0 + "'";
                        break;
                    case "1004q":
                    case "1004s":
                    case "1004m":
                        answerString = "SELECT equipment_id,notes FROM tbl_equipment";
                        break;
                    // Returns every propagation id and code, sorted by code.
                    case "1005q":
                    case "1005s":
                    case "1005m":
                        answerString = "SELECT prop_id,prop_LM FROM tbl_prop order by prop_LM";
                        break;
                    case "1006q":
                    case "1006s":
                    case "1006m":
                        answerString = "SELECT mode_id FROM tbl_mode";
                        break;
                    // Reads DXCC reference rows. value0 is pasted after the table name and carries
                    // any WHERE or ORDER BY clause, or nothing for the full table.
                    case "1007q":
                    case "1007s":
                    case "1007m":
                        answerString = "SELECT alternate_ref, dxcc_id, dxcc_ref, region, dxcc_name,prefix_lookup,continent,lat,lon,cq,itu,deleted,tz FROM tbl_dxcc " + value0;
                        break;
                    // Latest stored details for callsign value0, newest record_date first and
                    // limited to one row. value1 is a raw fragment placed after the callsign test,
                    // so it must start with AND or be empty.
                    case "1008s":
                        answerString = "SELECT TOP 1 callsign,loc,opname,iota_id,county_id,state_id,wab,dxcallsign_id,no_qsl,manager FROM tbl_dxcallsign WHERE callsign='" + value0 + "' " + value1 + " ORDER BY record_date desc";
                        break;
                    case "1008q":
                    case "1008m":
                        answerString = "SELECT callsign,loc,opname,iota_id,county_id,state_id,wab,dxcallsign_id,no_qsl,manager FROM tbl_dxcallsign WHERE callsign='" + value0 + "' " + value1 + " ORDER BY record_date desc limit 1";
                        break;
                    // Returns the dxcallsign_id of the newest record for callsign value0 at
                    // locator value1, or no row when none matches.
                    case "1009s":
                        answerString = "select TOP 1 dxcallsign_id FROM tbl_dxcallsign WHERE callsign='" + value0 + "' and loc='" + value1 + "' ORDER BY record_date desc";
                        break;
                    case "1009q":
                    case "1009m":
                        answerString = "select dxcallsign_id FROM tbl_dxcallsign WHERE callsign='" + value0 + "' and loc='" + value1 + "' ORDER BY record_date desc limit 1";
                        break;
                    // Returns IOTA ids with a constant orderby column of 0, the same three-column
                    // shape as case 1056. value0 carries any clause.
                    case "1010q":
                    case "1010s":
                    case "1010m":
                        answerString = "select iota_id,0 orderby,only_dxcc FROM tbl_iota " + value0;
                        break;
                    // Returns state references and ids. value0 carries any WHERE or ORDER BY
                    // clause.
                    case "1011q":
                    case "1011s":
                    case "1011m":
                        answerString = "select state_ref,state_id  FROM tbl_state " + value0;
                        break;
                    // Returns one county matched by id value0 and DXCC id value1. value1 is
                    // unquoted, so it must be numeric text.
                    case "1012s":
                        answerString = "Select TOP 1 county_id, county_name, dxcc_id from tbl_county " + "WHERE (county_id = '" + value0 + "' and tbl_county.dxcc_id=" + value1 + ") ";
                        break;
                    case "1012q":
                    case "1012m":
                        answerString = "Select county_id, county_name, dxcc_id from tbl_county WHERE (county_id = '" + value0 + "'" + " and tbl_county.dxcc_id=" + value1 + ") limit 1";
                        break;
                    // Returns band settings joined to their propagation code, sorted by frequency.
                    // value0 follows ORDER BY b.freq, so it can add ASC, DESC, or further sort
                    // columns after a comma.
                    case "1013q":
                    case "1013s":
                    case "1013m":
                        answerString = "SELECT b.freq,b.mode_id,p.prop_LM,b.pwr,b.callsign_id,b.equipment_id,b.band_id,b.prop_id,b.band_settings_id " + "FROM tbl_band_settings b inner join tbl_prop p on p.prop_id=b.prop_id ORDER BY b.freq " + value0;
                        break;
                    // Returns the band row whose MHz equals value0. value0 is pasted unquoted, so
                    // it must be numeric text, for example 144 to match a stored 144.
                    case "1014q":
                    case "1014s":
                    case "1014m":
                        answerString = "SELECT band_id,MHz,band_desc FROM tbl_band t where MHz=" + value0;
                        break;
                    // Logbook listing joined to the propagation name, newest first. value0 sits
                    // between the join and ORDER BY, so it holds a complete WHERE clause or
                    // nothing. value1 is the row count (TOP here, LIMIT in the next branch).
                    case "1015s":
                        answerString = "SELECT TOP " + value1 + " start_date,callsign, locator, rst_in, rst_out, nr_in, nr_out, freq,xband,mode_id,pwr,ppp.prop_name prop, qso_ok,qrb, qso_id,HomeCall_ID,qsl_req,qsl_tx,qsl_rx,no_qsl,DxManager,iota_id,county_id,state_id,contest_id,remarks,dxcc_Cq,dxcc_Itu,WAB,equipment_id,award_type1,award_id1,award_type2,award_id2,award_type3,award_id3,award_type4,award_id4,award_type5,award_id5,contest_id,contest_extra,dxcc_ref,mode_2 FROM tbl_logbook INNER JOIN (SELECT prop_id prid, prop_name FROM tbl_prop) ppp on ppp.prid=prop_id " + value0 + " ORDER BY start_date DESC ";
                        break;
                    case "1015q":
                    case "1015m":
                        answerString = "SELECT  start_date,callsign, locator, rst_in, rst_out, nr_in, nr_out, freq,xband,mode_id,pwr,ppp.prop_name prop, qso_ok,qrb, qso_id,HomeCall_ID,qsl_req,qsl_tx,qsl_rx,no_qsl,DxManager,iota_id,county_id,state_id,contest_id,remarks,dxcc_Cq,dxcc_Itu,WAB,equipment_id,award_type1,award_id1,award_type2,award_id2,award_type3,award_id3,award_type4,award_id4,award_type5,award_id5,contest_id,contest_extra,dxcc_ref,mode_2  FROM tbl_logbook INNER JOIN (SELECT prop_id prid, prop_name FROM tbl_prop) ppp on ppp.prid=prop_id " + value0 + " ORDER BY start_date DESC Limit " + value1;
                        break;
                    // Returns all columns of the QSO whose qso_id is value0. Null award columns
                    // come back as the text NONE, so readers get text for every award slot.
                    case "1016q":
                    case "1016s":
                    case "1016m":
                        answerString = "Select qso_id,start_date,finish_date,callsign,locator,op_name,dxcc_ref,dxcc_name,iota_id,county_id,state_id,rst_in,nr_in,rst_out,nr_out,freq,prop_id,mode_id,xband, " + STRING_THINGS.GetVb_CrLf + " equipment_id,pwr,remarks,callsign_id,qsl_req,qsl_rx,qsl_tx,qso_ok,no_qsl,contest_id,contest_extra,dxcc_id,dxcc_Cq,dxcc_Itu,HomeCall_ID,DxManager,WAB, " + STRING_THINGS.GetVb_CrLf + " band_id,mode_2,qrb,coalesce(award_type1,'NONE') as award_type1,coalesce(award_id1,'NONE') as award_id1,coalesce(award_type2,'NONE') as award_type2, " + STRING_THINGS.GetVb_CrLf + " coalesce(award_id2,'NONE') as award_id2,coalesce(award_type3,'NONE') as award_type3,coalesce(award_id3,'NONE') as award_id3,coalesce(award_type4,'NONE') as award_type4, " + STRING_THINGS.GetVb_CrLf + " coalesce(award_id4,'NONE') as award_id4,coalesce(award_type5,'NONE') as award_type5,coalesce(award_id5,'NONE') as award_id5 " + STRING_THINGS.GetVb_CrLf + " from tbl_logbook where qso_id=" + value0;
                        break;
                    // Returns contest rows, with value0 as a raw WHERE or ORDER BY clause and
                    // value1 as the row limit.
                    case "1017s":
                        answerString = "SELECT top " + value1 + " * FROM tbl_contest " + value0;
                        break;
                    case "1017q":
                    case "1017m":
                        answerString = "SELECT * FROM tbl_contest " + value0 + " limit " + value1;
                        break;
                    // Returns 1 when home call value1 has at least one valid, non-crossband QSO
                    // with DXCC value0 on band value2 outside propagation id 11, and 0 otherwise.
                    // The inner query is cut to one row by TOP 1 (LIMIT 1 in the next branch), and
                    // the outer count turns zero rows or one row into 0 or 1.
                    case "1018s":
                        answerString = "select count(dxcc_ref) count_dxcc from " + "(select top 1 x.dxcc_ref from " + " tbl_logbook l inner join tbl_dxcc x on x.dxcc_id=l.dxcc_id " +
                                        " inner join tbl_band b on b.band_id=l.band_id inner join tbl_home h on " +
                                        " h.callsign_id=l.homecall_id where " +
                                        " l.qso_ok<>0 and l.xband=0 and x.dxcc_ref='" + value0 + "' and l.prop_id<>11 " +
                                        " and h.callsign='" + value1 + "' and b.band_desc='" + value2 + "' and l.xband=0) c";
                        break;
                    case "1018q":
                    case "1018m":
                        answerString = "select count(dxcc_ref) count_dxcc from " + "(select x.dxcc_ref from " + " tbl_logbook l inner join tbl_dxcc x on x.dxcc_id=l.dxcc_id " +
                                        " inner join tbl_band b on b.band_id=l.band_id inner join tbl_home h on " +
                                        " h.callsign_id=l.homecall_id where " +
                                        " l.qso_ok<>0 and l.xband=0 and x.dxcc_ref='" + value0 + "' and l.prop_id<>11 " +
                                        " and h.callsign='" + value1 + "' and b.band_desc='" + value2 + "' and l.xband=0 limit 1) c";
                        break;
                    // Existence flag, built like case 1018, for the four-character locator value0
                    // worked by home call value2 on bands matching the LIKE pattern value1. A
                    // value1 of "%" covers all bands. The "q" branch uses substr where the other
                    // two use substring.
                    case "1019s":
                        answerString = "select count(locator) count_locator from " + "(select top 1 substring(l.locator,1,4) locator from " +
                                                                        " tbl_logbook l " +
                                                                        " inner join tbl_band b on b.band_id=l.band_id " +
                                                                        " inner join tbl_home h on h.callsign_id=l.homecall_id where " +
                                                                        " l.qso_ok<>0 and l.prop_id<>11 and substring(l.locator,1,4)='" + value0 + "' " +
                                                                        " and b.band_desc like '" + value1 + "' and l.xband=0 and h.callsign='" + value2 + "') c";

                        break;
                    case "1019m":
                        answerString = "select count(locator) count_locator from " + "(select substring(l.locator,1,4) locator from " +
                                                                       " tbl_logbook l " +
                                                                       " inner join tbl_band b on b.band_id=l.band_id " +
                                                                       " inner join tbl_home h on h.callsign_id=l.homecall_id where " +
                                                                       " l.qso_ok<>0 and l.prop_id<>11 and substring(l.locator,1,4)='" + value0 + "' " +
                                                                       " and b.band_desc like '" + value1 + "' and l.xband=0 and h.callsign='" + value2 + "' limit 1 ) c";

                        break;
                    case "1019q":
                        answerString = "select count(locator) count_locator from " + "(select substr(l.locator,1,4) locator from " +
                                                                       " tbl_logbook l " +
                                                                       " inner join tbl_band b on b.band_id=l.band_id " +
                                                                       " inner join tbl_home h on h.callsign_id=l.homecall_id where " +
                                                                       " l.qso_ok<>0 and l.prop_id<>11 and substr(l.locator,1,4)='" + value0 + "' " +
                                                                       " and b.band_desc like '" + value1 + "' and l.xband=0 and h.callsign='" + value2 + "' limit 1 ) c";
                        break;
                    // The same lookup as case 1009 under another number: the newest dxcallsign_id
                    // for callsign value0 at locator value1.
                    case "1020s":
                        answerString = "SELECT top 1 dxcallsign_id FROM tbl_dxcallsign WHERE callsign='" + value0 + "' and loc ='" + value1 + "' order by record_date desc";
                        break;
                    case "1020m":
                        answerString = "SELECT dxcallsign_id FROM tbl_dxcallsign WHERE callsign='" + value0 + "' and loc ='" + value1 + "' order by record_date desc limit 1";
                        break;
                    case "1020q":
                        answerString = "SELECT dxcallsign_id FROM tbl_dxcallsign WHERE callsign='" + value0 + "' and loc ='" + value1 + "' order by record_date desc limit 1";
                        break;
                    // Summary per band for the window value0 to value1, plus raw condition value2
                    // (starting with AND, or empty). The first half yields one ALL row: a constant
                    // one-row table with MHz 0 is joined to a whole-log aggregate that also
                    // carries MHz 0. The second half left-joins tbl_band to per-band aggregates,
                    // so bands without QSOs still appear, with zero counts through coalesce.
                    // Sorting by MHz puts ALL, at 0, ahead of every band with a positive MHz.
                    case "1021s":
                        answerString = " SELECT band_desc,count_dxcc,count_loc,count_iota,count_state,count_county,count_qso " +
                                        " FROM(" +
                                        " select MIN(b.MHz) MHz, 'ALL' band_desc,coalesce(d.count_dxcc,0) count_dxcc,coalesce(d.count_loc,0) count_loc, " +
                                        " coalesce(d.count_iota,0) count_iota,coalesce(d.count_state,0) count_state,coalesce(d.count_county,0) count_county, " +
                                        " coalesce(d.count_qso,0) count_qso " +
                                        " from (Select 0 MHZ) b inner join " +
                                        " (SELECT 0 MHZ, count(distinct CASE WHEN d.dxcc_ref ='Q' then null else d.dxcc_ref end) count_dxcc," +
                                        " count(distinct Case when len(l.locator)<4 then null else substring(l.locator,1,4) end) count_loc, " +
                                        " count(distinct Case when l.iota_id='NONE' then null else l.iota_id end) count_iota, " +
                                        " count(distinct Case when l.state_id=1 then null when coalesce(d.dxcc_number,1) not in (110,291) then null else l.state_id  end) count_state, " +
                                        " count(distinct Case when l.county_id='NONE' then null when coalesce(d.dxcc_number,1) not in (110,291) then null else l.county_id  end) count_county, " +
                                        " count(l.qso_id) count_qso " +
                                        " FROM tbl_logbook l inner join tbl_dxcc d on d.dxcc_id=l.dxcc_id " +
                                        " where l.qso_ok<>0 " +
                                        " and l.xband=0 " +
                                        " and l.prop_id <>11 and l.start_date between '" + value0 + "' and '" + value1 + "' " + value2 + ") d on b.MHz=d.MHz " +
                                        " group by  coalesce(d.count_dxcc,0),coalesce(d.count_loc,0),b.MHz,coalesce(d.count_iota,0),coalesce(d.count_county,0),coalesce(d.count_qso,0),coalesce(d.count_state,0) " +
                                        "    UNION " +
                                        " select MIN(b.MHz) MHz, b.band_desc,coalesce(d.count_dxcc,0) count_dxcc,coalesce(d.count_loc,0) count_loc, " +
                                        " coalesce(d.count_iota,0) count_iota,coalesce(d.count_state,0) count_state,coalesce(d.count_county,0) count_county, " +
                                        " coalesce(d.count_qso,0) count_qso " +
                                        " from tbl_band b left outer join (SELECT count(distinct CASE WHEN d.dxcc_ref ='Q' then null else d.dxcc_ref end) count_dxcc, " +
                                        " count(distinct Case when len(l.locator)<4 then null else substring(l.locator,1,4) end) count_loc, " +
                                        " count(distinct Case when l.iota_id='NONE' then null else l.iota_id end) count_iota, " +
                                        " count(distinct Case when l.state_id=1 then null when coalesce(d.dxcc_number,1) not in (110,291) then null else l.state_id  end) count_state, " +
                                        " count(distinct Case when l.county_id='NONE' then null when coalesce(d.dxcc_number,1) not in (110,291) then null else l.county_id  end) count_county, " +
                                        " count(l.qso_id) count_qso, " +
                                        " b.band_desc " +
                                        " FROM tbl_logbook l inner join tbl_dxcc d on d.dxcc_id=l.dxcc_id " +
                                        " inner join tbl_band b on b.band_id=l.band_id " +
                                        " where l.qso_ok<>0 " +
                                        " and l.xband=0  " +
                                        " and l.prop_id <>11 and l.start_date between '" + value0 + "' and '" + value1 + "' " + value2 +
                                        "  group by b.band_desc ) d on b.band_desc=d.band_desc group by " +
                                        " b.band_desc,coalesce(d.count_dxcc,0),coalesce(d.count_loc,0),coalesce(d.count_iota,0),coalesce(d.count_county,0),coalesce(d.count_qso,0),coalesce(d.count_state,0)) b ORDER BY MHz";
                        break;
                    // Counting rules shared by 1021 and 1097: a dxcc_ref of Q is left out of the
                    // DXCC count, and locators shorter than four characters, IOTA or county ids of
                    // NONE, and a state_id of 1 are ignored. States and counties count only for
                    // the two listed dxcc_number values, and a missing number is treated as 1.
                    // This branch gives the ALL row MHz -1 directly, without the constant table,
                    // and also returns the MHz column, so its result has one more column than the
                    // "s" and "q" branches.
                    case "1021m":
                        answerString = "select -1 MHz, 'ALL' band_desc,coalesce(d.count_dxcc,0) count_dxcc,coalesce(d.count_loc,0) count_loc, " +
        " coalesce(d.count_iota,0) count_iota,coalesce(d.count_state,0) count_state,coalesce(d.count_county,0) count_county, " +
        " coalesce(d.count_qso,0) count_qso " +
        " from (SELECT count(distinct CASE WHEN d.dxcc_ref ='Q' then null else d.dxcc_ref end) count_dxcc, " +
        " count(distinct Case when length(l.locator)<4 then null else substring(l.locator,1,4) end) count_loc, " +
        " count(distinct Case when l.iota_id='NONE' then null else l.iota_id end) count_iota, " +
        " count(distinct Case when l.state_id=1 then null when coalesce(d.dxcc_number,1) not in (110,291) then null else l.state_id  end) count_state, " +
        " count(distinct Case when l.county_id='NONE' then null when coalesce(d.dxcc_number,1) not in (110,291) then null else l.county_id  end) count_county, " +
        " count(l.qso_id) count_qso " +
        " FROM tbl_logbook l inner join tbl_dxcc d on d.dxcc_id=l.dxcc_id " +
        " where l.qso_ok<>0 " +
        " and l.xband=0  " +
        " and l.prop_id <>11 and l.start_date between '" + value0 + "' and '" + value1 + "' " + value2 + ") d " +
        " group by  coalesce(d.count_dxcc,0),coalesce(d.count_loc,0),coalesce(d.count_iota,0),coalesce(d.count_county,0),coalesce(d.count_state,0),coalesce(d.count_qso,0) " + STRING_THINGS.GetVb_CrLf + " union " + STRING_THINGS.GetVb_CrLf +
        " select MIN(b.MHz) MHz, b.band_desc,coalesce(d.count_dxcc,0) count_dxcc,coalesce(d.count_loc,0) count_loc, " +
        " coalesce(d.count_iota,0) count_iota,coalesce(d.count_state,0) count_state,coalesce(d.count_county,0) count_county, " +
        " coalesce(d.count_qso,0) count_qso " +
        " from tbl_band b left outer join (SELECT count(distinct CASE WHEN d.dxcc_ref ='Q' then null else d.dxcc_ref end) count_dxcc, " +
        " count(distinct Case when length(l.locator)<4 then null else substring(l.locator,1,4) end) count_loc, " +
        " count(distinct Case when l.iota_id='NONE' then null else l.iota_id end) count_iota, " +
        " count(distinct Case when l.state_id=1 then null when coalesce(d.dxcc_number,1) not in (110,291) then null else l.state_id  end) count_state, " +
        " count(distinct Case when l.county_id='NONE' then null when coalesce(d.dxcc_number,1) not in (110,291) then null else l.county_id  end) count_county, " +
        " count(l.qso_id) count_qso, " +
        " b.band_desc " +
        " FROM tbl_logbook l inner join tbl_dxcc d on d.dxcc_id=l.dxcc_id " +
        " inner join tbl_band b on b.band_id=l.band_id " +
        " where l.qso_ok<>0 " +
        " and l.xband=0  " +
        " and l.prop_id <>11 and l.start_date between '" + value0 + "' and '" + value1 + "' " + value2 +
        " group by b.band_desc ) d on b.band_desc=d.band_desc group by " +
        " b.band_desc,coalesce(d.count_dxcc,0),coalesce(d.count_loc,0),coalesce(d.count_iota,0),coalesce(d.count_county,0),coalesce(d.count_state,0),coalesce(d.count_qso,0) order by MHZ";
                        break;
                    // Same construction as the "s" branch, using length and substr, so the ALL row
                    // again sorts first at MHz 0.
                    case "1021q":
                        answerString = " SELECT band_desc,count_dxcc,count_loc,count_iota,count_state,count_county,count_qso " +
                                        " FROM(" +
                                        " select MIN(b.MHz) MHz, 'ALL' band_desc,coalesce(d.count_dxcc,0) count_dxcc,coalesce(d.count_loc,0) count_loc, " +
                                        " coalesce(d.count_iota,0) count_iota,coalesce(d.count_state,0) count_state,coalesce(d.count_county,0) count_county, " +
                                        " coalesce(d.count_qso,0) count_qso " +
                                        "  from (Select 0 MHZ) b inner join " +
                                        " (SELECT 0 MHZ, count(distinct CASE WHEN d.dxcc_ref ='Q' then null else d.dxcc_ref end) count_dxcc," +
                                        " count(distinct Case when length(l.locator)<4 then null else substr(l.locator,1,4) end) count_loc, " +
                                        " count(distinct Case when l.iota_id='NONE' then null else l.iota_id end) count_iota, " +
                                        " count(distinct Case when l.state_id=1 then null when coalesce(d.dxcc_number,1) not in (110,291) then null else l.state_id  end) count_state, " +
                                        " count(distinct Case when l.county_id='NONE' then null when coalesce(d.dxcc_number,1) not in (110,291) then null else l.county_id  end) count_county, " +
                                        " count(l.qso_id) count_qso " +
                                        " FROM tbl_logbook l inner join tbl_dxcc d on d.dxcc_id=l.dxcc_id " +
                                        " where l.qso_ok<>0 " +
                                        " and l.xband=0 " +
                                        " and l.prop_id <>11 and l.start_date between '" + value0 + "' and '" + value1 + "' " + value2 + ") d on b.MHz=d.MHz " +
                                        " group by  coalesce(d.count_dxcc,0),coalesce(d.count_loc,0),b.MHz,coalesce(d.count_iota,0),coalesce(d.count_county,0),coalesce(d.count_state,0),coalesce(d.count_qso,0) " +
                                        "      UNION " +
                                        " select MIN(b.MHz) MHz, b.band_desc,coalesce(d.count_dxcc,0) count_dxcc,coalesce(d.count_loc,0) count_loc, " +
                                        " coalesce(d.count_iota,0) count_iota,coalesce(d.count_state,0) count_state,coalesce(d.count_county,0) count_county, " +
                                        " coalesce(d.count_qso,0) count_qso " +
                                        " from tbl_band b left outer join (SELECT count(distinct CASE WHEN d.dxcc_ref ='Q' then null else d.dxcc_ref end) count_dxcc, " +
                                        " count(distinct Case when length(l.locator)<4 then null else substr(l.locator,1,4) end) count_loc, " +
                                        " count(distinct Case when l.iota_id='NONE' then null else l.iota_id end) count_iota, " +
                                        " count(distinct Case when l.state_id=1 then null when coalesce(d.dxcc_number,1) not in (110,291) then null else l.state_id  end) count_state, " +
                                        " count(distinct Case when l.county_id='NONE' then null when coalesce(d.dxcc_number,1) not in (110,291) then null else l.county_id  end) count_county, " +
                                        " count(l.qso_id) count_qso, " +
                                        " b.band_desc " +
                                        " FROM tbl_logbook l inner join tbl_dxcc d on d.dxcc_id=l.dxcc_id " +
                                        " inner join tbl_band b on b.band_id=l.band_id " +
                                        " where l.qso_ok<>0 " +
                                        " and l.xband=0  " +
                                        " and l.prop_id <>11 and l.start_date between '" + value0 + "' and '" + value1 + "'  " + value2 +
                                        " group by b.band_desc ) d on b.band_desc=d.band_desc group by " +
                                        " b.band_desc,coalesce(d.count_dxcc,0),coalesce(d.count_loc,0),coalesce(d.count_iota,0),coalesce(d.count_county,0),coalesce(d.count_state,0),coalesce(d.count_qso,0) ) b ORDER BY MHz";
                        break;
                    // Per-DXCC totals for frequencies between value0 and value1 and dates between
                    // value2 and value3, with value4 as an extra AND condition or empty. The left
                    // join keeps QSOs whose dxcc_id has no tbl_dxcc row and groups them under a
                    // null reference and name. Unlike case 1021, states and counties are counted
                    // here without the dxcc_number restriction.
                    case "1022s":
                        answerString = "select  d.dxcc_ref, d.dxcc_name, " +
                                        " count(distinct Case when len(l.locator)<4 then null else substring(l.locator,1,4) end) count_loc, " +
                                        " count(distinct Case when l.iota_id='NONE' then null else l.iota_id end) count_iota, " +
                                        " count(distinct Case when l.state_id=1 then null " +
                                        " else l.state_id  end) count_state, " +
                                        " count(distinct Case when l.county_id='NONE' then null " +
                                        "  else l.county_id  end) count_county, " +
                                        " count(l.qso_id) count_qso " +
                                        "  from tbl_logbook l left outer join tbl_dxcc d " +
                                        "  on d.dxcc_id=l.dxcc_id " +
                                        "  where freq between " + value0 + " and " + value1 +
                                        " and l.start_date between '" + value2 + "' and '" + value3 + "' " +
                                        " and l.qso_ok<>0 and prop_id<>11 " +
                                        " and l.xband=0 " + value4 +
                                        " group by d.dxcc_ref, d.dxcc_name order by d.dxcc_name";
                        break;
                    // Same as the "s" branch, with length in place of len.
                    case "1022m":
                        answerString = "select  d.dxcc_ref, d.dxcc_name, " +
                                        " count(distinct Case when length(l.locator)<4 then null else substring(l.locator,1,4) end) count_loc, " +
                                        " count(distinct Case when l.iota_id='NONE' then null else l.iota_id end) count_iota, " +
                                        " count(distinct Case when l.state_id=1 then null " +
                                        " else l.state_id  end) count_state, " +
                                        " count(distinct Case when l.county_id='NONE' then null " +
                                        "  else l.county_id  end) count_county, " +
                                        " count(l.qso_id) count_qso " +
                                        "  from tbl_logbook l left outer join tbl_dxcc d " +
                                        "  on d.dxcc_id=l.dxcc_id " +
                                        "  where freq between " + value0 + " and " + value1 +
                                        " and l.start_date between '" + value2 + "' and '" + value3 + "' " +
                                        " and l.qso_ok<>0 and prop_id<>11 " +
                                        " and l.xband=0 " + value4 +
                                        " group by d.dxcc_ref, d.dxcc_name order by d.dxcc_name";
                        break;
                    // Same again, with substr in place of substring.
                    case "1022q":
                        answerString = "select  d.dxcc_ref, d.dxcc_name, " +
                                        " count(distinct Case when length(l.locator)<4 then null else substr(l.locator,1,4) end) count_loc, " +
                                        " count(distinct Case when l.iota_id='NONE' then null else l.iota_id end) count_iota, " +
                                        " count(distinct Case when l.state_id=1 then null " +
                                        " else l.state_id  end) count_state, " +
                                        " count(distinct Case when l.county_id='NONE' then null " +
                                        "  else l.county_id  end) count_county, " +
                                        " count(l.qso_id) count_qso " +
                                        "  from tbl_logbook l left outer join tbl_dxcc d " +
                                        "  on d.dxcc_id=l.dxcc_id " +
                                        "  where freq between " + value0 + " and " + value1 +
                                        " and l.start_date between '" + value2 + "' and '" + value3 + "' " +
                                        " and l.qso_ok<>0 and prop_id<>11 " +
                                        " and l.xband=0 " + value4 +
                                        " group by d.dxcc_ref, d.dxcc_name order by d.dxcc_name";
                        break;
                    // Worked four-character locators with their QSO counts. value0 is pasted
                    // directly before a bare condition, so it must end with WHERE or AND. Example:
                    // value0 "where" counts every valid QSO with a locator of at least four
                    // characters, and "where l.prop_id=1 and" narrows the set first.
                    case "1023s":
                        answerString = "select substring(l.locator,1,4) locator,count(l.qso_id) qso_count " +
                                        "from tbl_logbook l " + value0 + " len(l.locator)>3 and l.qso_ok<>0 group by substring(l.locator,1,4)";

                        break;
                    case "1023m":
                        answerString = "select substring(l.locator,1,4) locator,count(l.qso_id) qso_count " +
                                        "from tbl_logbook l " + value0 + " length(l.locator)>3 and l.qso_ok<>0 group by substring(l.locator,1,4)";

                        break;
                    case "1023q":
                        answerString = "select substr(l.locator,1,4) locator,count(l.qso_id) qso_count " +
                                        "from tbl_logbook l " + value0 + " length(l.locator)>3 and l.qso_ok<>0 group by substr(l.locator,1,4)";

                        break;
                    // Returns full DXCC rows, with value0 as any WHERE or ORDER BY clause.
                    case "1024q":
                    case "1024s":
                    case "1024m":
                        answerString = "SELECT dxcc_ref,dxcc_name,alternate_ref,itu,cq,continent,region,tz,is_primary,date_start,date_finish,dxcc_number,lat,lon,prefix_lookup,dxcc_id,deleted " +
                                        "FROM tbl_dxcc " + value0;
                        break;
                    // Updates the DXCC entry whose dxcc_id is value4. prefix_lookup (value0) and
                    // deleted (value3) are quoted here. date_start (value1) and date_finish
                    // (value2) are pasted raw, so they need their own delimiters or the word Null;
                    // output from CHECK_DATE_AND_RETURN_FRIENDLY has exactly that form.
                    case "1025q":
                    case "1025s":
                    case "1025m":
                        answerString = "UPDATE tbl_dxcc set prefix_lookup='" + value0 + "', date_start=" + value1 + ", date_finish=" + value2 + ",deleted='" + value3 + "' where dxcc_id=" + value4;
                        break;
                    // Returns every contest with its scoring settings, most recent start first.
                    case "1026q":
                    case "1026s":
                    case "1026m":
                        answerString = "SELECT contest_id,contest_name, start_date,freq,mode_id,pKM,loc_mult,dxcc_mult,text_mult,has_serial,remarks,cq,itu,use_loc,end_date FROM tbl_contest order by start_date desc";
                        break;
                    // Next outgoing serial number for contest value0. A constant row with nr_out 1
                    // is left-joined to the count of that contest's logged QSOs with a non-null
                    // nr_out, giving 1 plus that count: no QSOs give 1, and 12 give 13. The
                    // aggregate subquery has no GROUP BY, so it returns a row even for an empty
                    // contest, and COALESCE covers a null.
                    case "1027q":
                    case "1027s":
                    case "1027m":
                        answerString = "SELECT z.nr_out+COALESCE(l.nr_out,0) nr_out from (SELECT 1 nr_out, 1 linker) z left outer join " +
                                        " (select count(l.nr_out) nr_out, 1 linker from tbl_logbook l inner join tbl_contest c on c.contest_id=l.contest_id where c.contest_id=" + value0 + "  ) l on l.linker=z.linker";

                        break;
                    // Counts valid QSOs with callsign value0 in contest value1 on the band whose
                    // MHz is value2. The inner joins first collect the bands that call was already
                    // worked on, then keep the rows on the band named by value2. The result is
                    // aliased dupe_count.
                    case "1028q":
                    case "1028s":
                    case "1028m":
                        answerString = "select count(l.qso_id) as dupe_count from tbl_logbook l inner join tbl_band b on l.band_id=b.band_id " +
                                       "inner join (select b.band_desc, b.mhz from tbl_band b inner join (select b.band_desc from tbl_logbook l inner join tbl_band b " +
                                       "on l.band_id=b.band_id where l.callsign='" + value0 + "' and l.contest_id=" + value1 + " and l.qso_ok<>0) c " +
                                       "on c.band_desc=b.band_desc) d on d.band_desc=b.band_desc where l.callsign='" + value0 + "' and l.contest_id=" + value1 + " and l.qso_ok<>0 and d.mhz=" + value2 +
                                      "";
                        break;
                    // Returns stored callsign records, with value0 as a raw WHERE or ORDER BY
                    // clause.
                    case "1029q":
                    case "1029s":
                    case "1029m":
                        answerString = "SELECT * FROM tbl_dxcallsign " + value0;
                        break;
                    // Reads the locator for callsign value0 from tbldxstation, qualifying the
                    // table with the livemuf_garage schema name so the statement does not depend
                    // on the connection's default schema.
                    case "1030q":
                    case "1030s":
                    case "1030m":
                        answerString = "SELECT dxlocatorid FROM livemuf_garage.tbldxstation where dxcallsign='" + value0 + "'";
                        break;
                    // Returns the number of queued QSL entries whose qsl_printed is 0.
                    case "1031q":
                    case "1031s":
                    case "1031m":
                        answerString = "select count(qso_id) as count_qsl  from tbl_qsl where qsl_printed=0";
                        break;
                    // Empties the QSL queue; insert cases such as 1051, 1092 and 1105 can rebuild
                    // it.
                    case "1032q":
                    case "1032s":
                    case "1032m":
                        answerString = "delete from tbl_qsl";
                        break;
                    // Returns the locator of the home station whose id is value0.
                    case "1033q":
                    case "1033s":
                    case "1033m":
                        answerString = "SELECT locator FROM tbl_home where callsign_id=" + value0;
                        break;
                    // Returns every QSO id with its locator and the home locator, so both ends of
                    // each contact arrive in one row.
                    case "1034q":
                    case "1034s":
                    case "1034m":
                        answerString = "Select l.qso_id,l.locator, h.locator homeloc from tbl_logbook l inner join tbl_home h on h.callsign_id=l.HomeCall_ID";
                        break;
                    // Returns QSO locators beside the home locator. value0 follows the join and
                    // carries any WHERE clause.
                    case "1035q":
                    case "1035s":
                    case "1035m":
                        answerString = "SELECT  loc,locator FROM tbl_logbook  INNER JOIN " +
        "(select callsign_id mycallsign_id,locator loc from tbl_home) DXC  ON DXC.mycallsign_id=tbl_logbook.HomeCall_ID  " + value0;

                        break;
                    // Marks a queued QSL as printed by setting -1. The tests in this catalogue use
                    // <>0 or =0, so -1 reads as set and 0 as unset.
                    case "1036q":
                    case "1036s":
                    case "1036m":
                        answerString = "UPDATE tbl_qsl set qsl_printed=-1 where qso_id=" + value0;
                        break;
                    // Marks a QSO's QSL as sent with -1, the same truth value that the queue
                    // builders test with l.qsl_tx<>0.
                    case "1037q":
                    case "1037s":
                    case "1037m":
                        answerString = "UPDATE tbl_logbook set qsl_tx=-1 where qso_id=" + value0;
                        break;
                    case "1038q":
                    case "1038s":
                    case "1038m":
                        answerString = "SELECT Equipment_id, Rig,Ant,Amp,Watts, Magl, Notes FROM tbl_equipment";

                        break;
                    // Returns the full home station records, including the address fields that the
                    // QSL listings of cases 1053 and 1076 also read.
                    case "1039q":
                    case "1039s":
                    case "1039m":
                        answerString = "SELECT callsign_id,callsign,locator,opname,address1,address2,city,postcode,country, email,phone,iota_id,county,state_id,dxcc_id,wab,masl, qsl_manager FROM tbl_home ";

                        break;
                    // Existence flag like case 1018 for IOTA value0, home call value1 and band
                    // pattern value2. Rows whose iota_id is 'none' are also excluded.
                    case "1040s":
                        answerString = "select count(iota_id) count_iota from " +
                                        " (select top 1 l.iota_id from " +
                                        " tbl_logbook l " +
                                        " inner join tbl_band b on b.band_id=l.band_id " +
                                        " inner join tbl_home h on h.callsign_id=l.homecall_id where " +
                                        " l.qso_ok<>0 and l.iota_id='" + value0 + "' and l.prop_id<>11 " +
                                        " and h.callsign='" + value1 + "' and b.band_desc like '" + value2 + "' and l.iota_id<>'none' and l.xband=0) c";

                        break;
                    case "1040q":
                    case "1040m":
                        answerString = "select count(iota_id) count_iota from " +
                                        " (select l.iota_id from " +
                                        " tbl_logbook l " +
                                        " inner join tbl_band b on b.band_id=l.band_id " +
                                        " inner join tbl_home h on h.callsign_id=l.homecall_id where " +
                                        " l.qso_ok<>0 and l.iota_id='" + value0 + "' and l.prop_id<>11 " +
                                        " and h.callsign='" + value1 + "' and b.band_desc like '" + value2 + "' and l.iota_id<>'none' and l.xband=0 limit 1) c";
                        break;
                    // County version of the same flag. county_id must equal value0 exactly, and
                    // 'none' is excluded.
                    case "1041s":
                        answerString = "select count(county_id) count_county from " +
                                        " (select top 1 l.county_id from " +
                                        " tbl_logbook l " +
                                        " inner join tbl_band b on b.band_id=l.band_id " +
                                        " inner join tbl_home h on h.callsign_id=l.homecall_id where " +
                                        " l.qso_ok<>0 and l.county_id='" + value0 + "' and l.prop_id<>11 " +
                                        " and h.callsign='" + value1 + "' and b.band_desc like '" + value2 + "' and l.county_id<>'none' and l.xband=0) c";
                        break;
                    case "1041m":
                    case "1041q":
                        answerString = "select count(county_id) count_county from " +
                                        " (select l.county_id from " +
                                        " tbl_logbook l " +
                                        " inner join tbl_band b on b.band_id=l.band_id " +
                                        " inner join tbl_home h on h.callsign_id=l.homecall_id where " +
                                        " l.qso_ok<>0 and l.county_id='" + value0 + "' and l.prop_id<>11 " +
                                        " and h.callsign='" + value1 + "' and b.band_desc like '" + value2 + "' and l.county_id<>'none' and l.xband=0 limit 1) c";
                        break;
                    // State version of the flag. In this branch TOP 1 sits on the outer count
                    // rather than on the inner query, so it returns the number of matching QSOs
                    // instead of 0 or 1; a zero test gives the same answer with either branch.
                    // state_id must be greater than 1.
                    case "1042s":
                        answerString = "select top 1 count(state_id) count_state from " +
                                        " (select l.state_id from " +
                                        " tbl_logbook l " +
                                        " inner join tbl_band b on b.band_id=l.band_id " +
                                        " inner join tbl_home h on h.callsign_id=l.homecall_id where " +
                                        " l.qso_ok<>0 and l.state_id='" + value0 + "' and l.prop_id<>11 " +
                                        " and h.callsign='" + value1 + "' and b.band_desc like '" + value2 + "' and l.state_id>1 and l.xband=0) c";
                        break;
                    case "1042m":
                    case "1042q":
                        answerString = "select count(state_id) count_state from " +
                                        " (select l.state_id from " +
                                        " tbl_logbook l " +
                                        " inner join tbl_band b on b.band_id=l.band_id " +
                                        " inner join tbl_home h on h.callsign_id=l.homecall_id where " +
                                        " l.qso_ok<>0 and l.state_id='" + value0 + "' and l.prop_id<>11 " +
                                        " and h.callsign='" + value1 + "' and b.band_desc like '" + value2 + "' and l.state_id>1 and l.xband=0 limit 1) c";
                        break;
                    // Returns 0 or 1 for whether home call value1 has worked callsign value0 on a
                    // band matching value2. Unlike the other flags there is no propagation or
                    // crossband filter, and the count is aliased count_state.
                    case "1043s":
                        answerString = "select count(qso_id) count_state from " +
                                        " (select top 1 l.qso_id from " +
                                        " tbl_logbook l " +
                                        " inner join tbl_band b on b.band_id=l.band_id " +
                                        " inner join tbl_home h on h.callsign_id=l.homecall_id where " +
                                        " l.qso_ok<>0 and l.callsign='" + value0 + "' " +
                                        " and h.callsign='" + value1 + "' and b.band_desc like '" + value2 + "') c";
                        break;
                    case "1043q":
                    case "1043m":
                        answerString = "select count(qso_id) count_state from " +
                                        " (select l.qso_id from " +
                                        " tbl_logbook l " +
                                        " inner join tbl_band b on b.band_id=l.band_id " +
                                        " inner join tbl_home h on h.callsign_id=l.homecall_id where " +
                                        " l.qso_ok<>0 and l.callsign='" + value0 + "' " +
                                        " and h.callsign='" + value1 + "' and b.band_desc like '" + value2 + "' limit 1) c";
                        break;
                    // Returns IOTA ids and names matching the LIKE pattern value0.
                    case "1044q":
                    case "1044s":
                    case "1044m":
                        answerString = "SELECT iota_id, iota_name FROM tbl_iota where iota_id like '" + value0 + "'";
                        break;
                    // Returns the distinct four-character locators in the log, obtained by
                    // grouping rather than DISTINCT. value0 carries the WHERE clause between the
                    // join and GROUP BY.
                    case "1045s":
                    case "1045m":
                        answerString = "SELECT  substring(locator,1,4) locator  FROM tbl_logbook  INNER JOIN " +
        "(select callsign_id mycallsign_id,locator loc from tbl_home) DXC  ON DXC.mycallsign_id=tbl_logbook.HomeCall_ID  " + value0 + " GROUP BY substring(locator,1,4)";

                        break;
                    case "1045q":
                        answerString = "SELECT  substr(locator,1,4) locator  FROM tbl_logbook  INNER JOIN " +
        "(select callsign_id mycallsign_id,locator loc from tbl_home) DXC  ON DXC.mycallsign_id=tbl_logbook.HomeCall_ID  " + value0 + " GROUP BY substr(locator,1,4)";

                        break;
                    // Flag like case 1018 for DXCC value0 and home call value1 across all bands,
                    // so it needs no tbl_band join.
                    case "1046s":
                        answerString = "select count(dxcc_ref) count_dxcc from " +
                                        " (select top 1 x.dxcc_ref from " +
                                        " tbl_logbook l inner join tbl_dxcc x on x.dxcc_id=l.dxcc_id " +
                                        " inner join tbl_home h on h.callsign_id=l.homecall_id where " +
                                        " l.qso_ok<>0 and l.xband=0 and x.dxcc_ref='" + value0 + "' and l.prop_id<>11 " +
                                        " and h.callsign='" + value1 + "' and l.xband=0) c";
                        break;
                    case "1046m":
                    case "1046q":
                        answerString = "select count(dxcc_ref) count_dxcc from " +
                                        " (select x.dxcc_ref from " +
                                        " tbl_logbook l inner join tbl_dxcc x on x.dxcc_id=l.dxcc_id " +
                                        " inner join tbl_home h on h.callsign_id=l.homecall_id where " +
                                        " l.qso_ok<>0 and l.xband=0 and x.dxcc_ref='" + value0 + "' and l.prop_id<>11 " +
                                        " and h.callsign='" + value1 + "' and l.xband=0 limit 1) c";
                        break;
                    // Contest export for contest value0 in time order: one row per QSO, with
                    // contest settings, equipment, home station and both DXCC entries. All joins
                    // are inner, so a QSO whose state, equipment, home or DXCC id has no matching
                    // row is left out. tbl_contest is joined twice, as c for the filter and as i
                    // for the columns.
                    case "1047q":
                    case "1047s":
                    case "1047m":
                        answerString = "SELECT " +
"l.qso_ok,l.start_date ctDate " +
",l.callsign ctCall " +
",l.mode_id ctMode " +
",l.mode_2 ctMode2 " +
",l.rst_out ctRstOut " +
",l.nr_out ctNumOut " +
",l.rst_in ctRstIn " +
" ,l.nr_in ctNumIn " +
",l.contest_extra ctExchIn " +
",l.locator ctLocIn " +
",d.dxcc_ref " +
",l.dxcc_cq " +
",l.dxcc_itu " +
",l.county_id " +
",s.state_ref " +
" ,l.iota_id " +
",l.pwr " +
",l.qrb " +
",l.freq " +
",i.start_date Mstart_date " +
",i.end_date Mend_date " +
",i.contest_name Mcontest_name " +
",i.freq Mfreq " +
" ,i.mode_id Mmode_id " +
",i.pKM MpKM " +
",i.dxcc_mult Mdxcc_mult " +
",i.text_mult Mtext_mult " +
",i.loc_mult Mloc_mult " +
",i.has_serial Mhas_serial " +
",i.remarks Mremarks " +
" ,i.itu Mitu " +
",i.cq Mcq " +
",i.use_loc Muse_loc " +
",e.rig ,e.ant ,e.amp ,e.watts ,e.magl " +
",h.callsign HomeCall " +
",h.locator Homeloc " +
" ,h.opname ,h.address1,h.address2,h.city,h.postcode,h.country home_country " +
" ,h.county home_county,h.email ,h.phone ,h.masl " +
",h.state_id home_state " +
",l.op_name as dx_opname " +
",d2.dxcc_ref home_dxcc " +
",h.iota_id as home_iota,d2.cq home_cq,d2.itu home_itu " +
" FROM tbl_logbook l" +
 " inner join tbl_contest c on c.contest_id=l.contest_id" +
" inner join tbl_dxcc d on d.dxcc_id=l.dxcc_id" +
 " inner join tbl_state s on s.state_id=l.state_id" +
" inner join tbl_contest i on i.contest_id=l.contest_id" +
" inner  join  " +
"tbl_equipment e on e.equipment_id=l.equipment_id" +
" inner  join tbl_home h on h.callsign_id=l.homecall_id" +
" inner join tbl_dxcc d2 on d2.dxcc_id=h.dxcc_id" +
" WHERE c.contest_id=" + value0 + " ORDER BY l.start_date";
                        break;
                    // Fills county_id and state_id of stored callsigns from tbl_us_database,
                    // writing the county as the county, a space, and the state in brackets: county
                    // X in state Y becomes X (Y). This branch uses UPDATE ... FROM and the "m"
                    // branch a multi-table UPDATE. In both, rows without a match or with a null
                    // county are left untouched.
                    case "1048s":
                        answerString = "update t " +
                                        "set t.county_id=concat(concat(concat(u.county,' ('),u.state),')') " +
                                        ", t.state_id=s.state_id " +
                                        "from tbl_dxcallsign t,tbl_us_database u,tbl_state s " +
                                        "WHERE t.callsign=u.callsign and u.state=s.state_ref " +
                                        "AND u.county IS NOT NULL";
                        break;
                    case "1048m":
                        answerString = "update tbl_dxcallsign t,tbl_us_database u,tbl_state s " +
                                        "set t.county_id=concat(concat(concat(u.county,' ('),u.state),')') " +
                                        ", t.state_id=s.state_id " +
                                        "WHERE t.callsign=u.callsign and u.state=s.state_ref " +
                                        "AND u.county IS NOT NULL";
                        break;
                    // The "q" form sets each column through a correlated subquery. The EXISTS test
                    // limits the update to callsigns that have a match, so rows without one keep
                    // their values instead of being set to null.
                    case "1048q":
                        answerString = "update tbl_dxcallsign " +
                                        "set county_id=(select u.county || ' (' || u.state || ')' from tbl_us_database u,tbl_state s WHERE tbl_dxcallsign.callsign=u.callsign and u.state=s.state_ref AND u.county IS NOT NULL) " +
                                        ", state_id=(select s.state_id from tbl_us_database u,tbl_state s WHERE tbl_dxcallsign.callsign=u.callsign and u.state=s.state_ref AND u.county IS NOT NULL) " +
                                        "WHERE EXISTS (select 1 from tbl_us_database u,tbl_state s WHERE tbl_dxcallsign.callsign=u.callsign and u.state=s.state_ref " +
                                        "AND u.county IS NOT NULL)";
                        break;
                    // The same fill applied to logged QSOs in tbl_logbook.
                    case "1049s":
                        answerString = "update t " +
                                        "set t.county_id=concat(concat(concat(u.county,' ('),u.state),')') " +
                                        ", t.state_id=s.state_id " +
                                        "from tbl_logbook t,tbl_us_database u,tbl_state s " +
                                        "WHERE t.callsign=u.callsign and u.state=s.state_ref " +
                                        "AND u.county IS NOT NULL";
                        break;
                    case "1049m":
                        answerString = "update tbl_logbook t,tbl_us_database u,tbl_state s " +
                                        "set t.county_id=concat(concat(concat(u.county,' ('),u.state),')') " +
                                        ", t.state_id=s.state_id " +
                                        "WHERE t.callsign=u.callsign and u.state=s.state_ref " +
                                        "AND u.county IS NOT NULL";
                        break;
                    // Correlated-subquery form for tbl_logbook, guarded by EXISTS as in case 1048.
                    case "1049q":
                        answerString = "update tbl_logbook " +
                                        "set county_id=(select u.county || ' (' || u.state || ')' from tbl_us_database u,tbl_state s WHERE tbl_logbook.callsign=u.callsign and u.state=s.state_ref AND u.county IS NOT NULL) " +
                                        ", state_id=(select s.state_id from tbl_us_database u,tbl_state s WHERE tbl_logbook.callsign=u.callsign and u.state=s.state_ref AND u.county IS NOT NULL) " +
                                        "WHERE EXISTS (select 1 from tbl_us_database u,tbl_state s WHERE tbl_logbook.callsign=u.callsign and u.state=s.state_ref " +
                                        "AND u.county IS NOT NULL)";
                        break;
                    // Returns one row of the US lookup for callsign value0. A missing locator,
                    // name or county becomes an empty string, the county takes the X (Y) form of
                    // case 1048, and state_text is the state id, a colon and state_ref. The inner
                    // join drops a callsign whose state has no tbl_state row.
                    case "1050s":
                        answerString = "select TOP 1 u.callsign " +
                                        ",coalesce(u.locator,'') loc " +
                                        ",coalesce(u.forename,'') opname " +
                                        ",CASE WHEN u.county is null then '' ELSE concat(concat(concat(u.county,' ('),u.state),')') END county_id " +
                                        ",s.state_id,concat(concat(cast(s.state_id as char),':'),state_ref) state_text " +
                                        "from tbl_us_database u " +
                                        "INNER JOIN tbl_state s " +
                                        " on s.state_ref=u.state " +
                                        "where u.callsign='" + value0 + "'";
                        break;
                    case "1050m":
                        answerString = "select u.callsign " +
                                        ",coalesce(u.locator,'') loc " +
                                        ",coalesce(u.forename,'') opname " +
                                        ",CASE WHEN u.county is null then '' ELSE concat(concat(concat(u.county,' ('),u.state),')') END county_id " +
                                        ",s.state_id,concat(concat(cast(s.state_id as char),':'),state_ref) state_text  from tbl_us_database u" +
                                        " INNER JOIN tbl_state s " +
                                        " on s.state_ref=u.state " +
                                        "where u.callsign='" + value0 + "' limit 1";
                        break;
                    case "1050q":
                        answerString = "select u.callsign " +
                                        ",coalesce(u.locator,'') loc " +
                                        ",coalesce(u.forename,'') opname " +
                                        ",CASE WHEN u.county is null then '' ELSE u.county || ' (' || u.state || ')' END county_id " +
                                        ",s.state_id, cast(s.state_id as char) || ':' || state_ref state_text  from tbl_us_database u" +
                                        " INNER JOIN tbl_state s " +
                                        " on s.state_ref=u.state " +
                                        "where u.callsign='" + value0 + "' limit 1";
                        break;
                    // Queues QSOs for QSL printing: every QSO with qsl_tx set and no_qsl 0 that
                    // has no tbl_qsl row yet, found by the left join with o.qso_id is null. qsl_tx
                    // is copied into qsl_printed. value0 follows the GROUP BY, so it can add
                    // HAVING or ORDER BY text.
                    case "1051s":
                    case "1051m":
                    case "1051q":
                        answerString = " insert into  tbl_qsl (" +
                                        "qso_id,callsign,locator,prop_id,band_desc,qsl_printed) " + STRING_THINGS.GetVb_CrLf +
                                        " SELECT l.qso_id,l.callsign,l.locator,l.prop_id,b.band_desc,l.qsl_tx as qsl_printed FROM " + STRING_THINGS.GetVb_CrLf +
                                        " tbl_logbook l INNER JOIN tbl_band b ON b.band_id=l.band_id " +
                                        " LEFT OUTER JOIN tbl_qsl o " + STRING_THINGS.GetVb_CrLf + " ON o.qso_id=l.qso_id " +
                                        " WHERE l.qsl_tx<>0 and o.qso_id is null and l.no_qsl=0 group by l.qso_id,l.callsign, " + STRING_THINGS.GetVb_CrLf +
                                        " l.locator,l.prop_id,b.band_desc,l.qsl_tx " + value0;


                        break;
                    // Same queue build, driven by qsl_req instead of qsl_tx.
                    case "1052s":
                    case "1052m":
                    case "1052q":
                        answerString = " insert into  tbl_qsl (" +
                                        "qso_id,callsign,locator,prop_id,band_desc,qsl_printed) " +
                            STRING_THINGS.GetVb_CrLf + " SELECT l.qso_id,l.callsign,l.locator,l.prop_id,b.band_desc,l.qsl_tx qsl_printed FROM tbl_logbook l INNER JOIN tbl_band b " + STRING_THINGS.GetVb_CrLf +
                            " ON b.band_id=l.band_id LEFT OUTER JOIN tbl_qsl o ON o.qso_id=l.qso_id WHERE l.qsl_req<>0 and l.no_qsl=0 and o.qso_id is null group by l.qso_id,l.callsign,l.locator,l.prop_id,b.band_desc,l.qsl_tx " + value0;

                        break;
                    // Lists unprinted queue entries with their band, propagation, equipment and
                    // home address fields, oldest QSO first and at most value0 rows. Inner joins
                    // drop any QSO whose band, home, propagation or equipment row is missing.
                    case "1053s":
                        answerString = " SELECT TOP " + value0 + " t.qso_id,t.start_date QsoDate,t.callsign 'call',t.rst_out s_out,b.band_desc freq,p.prop_name propagation, " +
                                        " t.mode_id 'mode',t.mode_2, t.pwr,e.notes equip,h.callsign mycall,h.locator myloc,t.HomeCall_ID,h.wab,h.opname,h.iota_id, " +
                                        " h.address1, h.address2, h.city, h.postcode, h.county, h.country,xband,t.qsl_rx,h.email,t.DXmanager FROM tbl_logbook t " +
                                        " inner join tbl_band b on b.band_id=t.band_id " +
                                        " inner join tbl_home h on h.callsign_id=t.HomeCall_ID " +
                                        " inner join tbl_prop p on p.prop_id=t.prop_id " +
                                        " inner join tbl_equipment e on e.equipment_id=t.equipment_id " +
                                        " inner join tbl_qsl q on q.qso_id=t.qso_id where q.qsl_printed=0 order by t.start_date";

                        break;
                    case "1053m":
                    case "1053q":
                        answerString = " SELECT t.qso_id,t.start_date QsoDate,t.callsign 'call',t.rst_out s_out,b.band_desc freq,p.prop_name propagation, " +
                                        " t.mode_id 'mode',t.pwr,t.mode_2, e.notes equip,h.callsign mycall,h.locator myloc,t.HomeCall_ID,h.wab,h.opname,h.iota_id " +
                                        " ,h.address1, h.address2, h.city, h.postcode, h.county, h.country,xband,t.qsl_rx,h.email,t.DXmanager FROM tbl_logbook t " +
                                        " inner join tbl_band b on b.band_id=t.band_id " +
                                        " inner join tbl_home h on h.callsign_id=t.HomeCall_ID " +
                                        " inner join tbl_prop p on p.prop_id=t.prop_id " +
                                        " inner join tbl_equipment e on e.equipment_id=t.equipment_id " +
                                        " inner join tbl_qsl q on q.qso_id=t.qso_id where q.qsl_printed=0 order by t.start_date limit " + value0;

                        break;
                    // Adds a band setting. Only mode_id (value2) is quoted, so the other six
                    // values must be numeric text, in the column order callsign_id, prop_id,
                    // mode_id, pwr, freq, equipment_id, band_id.
                    case "1054s":
                    case "1054m":
                    case "1054q":
                        answerString = "INSERT INTO " +
                                        " tbl_band_settings" +
                            " (callsign_id,prop_id,mode_id,pwr,freq,equipment_id,band_id)" +
                                        "VALUES(" +
                                        " " + value0 +
                                        ", " + value1 +
                                        ", '" + value2 + "'" +
                                        ", " + value3 +
                                        ", " + value4 +
                                        ", " + value5 +
                                        ", " + value6 +
                                        " )";
                        break;
                    // Rewrites every column of the band setting whose band_settings_id is value7,
                    // quoting as in case 1054.
                    case "1055s":
                    case "1055m":
                    case "1055q":
                        answerString = "UPDATE " +
                                        " tbl_band_settings" +
                                        " SET callsign_id=" + value0 +
                                        ", prop_id=" + value1 +
                                        ", mode_id='" + value2 + "'" +
                                        ", pwr=" + value3 +
                                        ", freq=" + value4 +
                                        ", equipment_id=" + value5 +
                                        ", band_id=" + value6 +
                                        " WHERE band_settings_id=" + value7;
                        break;
                    // Builds an IOTA pick list in four groups of the orderby column: 0 is value0
                    // itself, 1 the IOTA ids whose comma-separated dxcc_id list contains value1, 2
                    // a blank separator, and 3 every IOTA id. The pattern '%,value1,%' needs
                    // commas on both sides, so value1 "5" matches a list stored as ,3,5,9, but not
                    // ,15, or a list without outer commas. UNION removes exact duplicates only, so
                    // an id listed under 1 also appears under 3.
                    case "1056s":
                    case "1056m":
                    case "1056q":
                        answerString = "SELECT " +
                              " 0 orderby,'" + value0 + "' iota_id, 0 only_dxcc union " +
                            "select 1 orderby,iota_id, only_dxcc " +
                                        "FROM tbl_iota " +
                                        " WHERE dxcc_id like '%," + value1 + ",%' group by iota_id, only_dxcc " +
                                        "UNION " +
                                        "SELECT  2 orderby,'' iota_id,0 only_dxcc " +
                                        "UNION " +
                                        "select  3 orderby,iota_id,0 only_dxcc " +
                            "FROM tbl_iota group by iota_id  order by orderby,iota_id";

                        break;
                    // Returns the DXCC number for dxcc_id value0.
                    case "1057s":
                        answerString = "Select top 1 dxcc_number from tbl_dxcc where dxcc_id=" + value0;
                        break;
                    case "1057m":
                    case "1057q":
                        answerString = "Select dxcc_number from tbl_dxcc where dxcc_id=" + value0 + " limit 1";
                        break;
                    // Returns the highest callsign_id among home stations with callsign value0 and
                    // a locator matching the pattern value1.
                    case "1058s":
                        answerString = "SELECT top 1 callsign_id FROM tbl_home where callsign='" + value0 + "' and locator like '" + value1 + "' order by callsign_id desc";
                        break;
                    case "1058m":
                    case "1058q":
                        answerString = "SELECT callsign_id FROM tbl_home where callsign='" + value0 + "' and locator like '" + value1 + "' order by callsign_id desc limit 1";
                        break;
                    // Returns one state id whose name or reference equals value0.
                    case "1059s":
                        answerString = "SELECT top 1 state_id  FROM tbl_state where state_name='" + value0 + "' or state_ref='" + value0 + "'";
                        break;
                    case "1059m":
                    case "1059q":
                        answerString = "SELECT state_id  FROM tbl_state where state_name='" + value0 + "' or state_ref='" + value0 + "' limit 1";
                        break;
                    case "1060s":
                        answerString = "Select top 1 dxcc_id  from tbl_dxcc where dxcc_number=" + value0;
                        break;
                    case "1060m":
                    case "1060q":
                        answerString = "Select dxcc_id from tbl_dxcc where  dxcc_number=" + value0 + " limit 1";
                        break;
                    // Returns the highest equipment_id whose notes match the pattern value0, or 0
                    // when none does: MAX over no rows gives one null row, which coalesce turns
                    // into 0.
                    case "1061s":
                    case "1061m":
                    case "1061q":
                        answerString = "Select coalesce(equipment_id,0) as equipment_id  FROM (SELECT max(equipment_id) AS equipment_id FROM tbl_equipment t where notes like '" + value0 + "') P";

                        break;
                    // Duplicate check: QSOs with exactly the start_date text value0, callsign
                    // value1, and freq between value2 and value3. With GROUP BY qso_id each group
                    // counts its own rows. When nothing matches, the query returns no row at all
                    // rather than a count of 0.
                    case "1062s":
                        answerString = "SELECT top 1 count(qso_id) as count_qso, qso_id " +
                                        "FROM tbl_logbook where start_date='" + value0 + "' " +
                                        "and  callsign='" + value1 + "' and (freq>=" + value2 + " and freq<=" + value3 + ") " +
                                        "GROUP BY  qso_id";

                        break;
                    case "1062m":
                    case "1062q":
                        answerString = "SELECT count(qso_id) as count_qso, qso_id " +
                                        "FROM tbl_logbook where start_date='" + value0 + "' " +
                                        "and  callsign='" + value1 + "' and (freq>=" + value2 + " and freq<=" + value3 + ") " +
                                        "GROUP BY  qso_id limit 1";

                        break;
                    // Returns one DXCC row by dxcc_id value0.
                    case "1063s":
                        answerString = "SELECT top 1 alternate_ref, dxcc_id, dxcc_ref, region, dxcc_name,prefix_lookup,continent,lat,lon,cq,itu,deleted FROM tbl_dxcc " +
                                            "where dxcc_id=" + value0;
                        break;
                    case "1063q":
                    case "1063m":
                        answerString = "SELECT alternate_ref, dxcc_id, dxcc_ref, region, dxcc_name,prefix_lookup,continent,lat,lon,cq,itu,deleted FROM tbl_dxcc " +
                                            "where dxcc_id=" + value0 + " limit 1";
                        break;
                    // Adds a county. dxcc_id (value2) is unquoted numeric text.
                    case "1064s":
                    case "1064m":
                    case "1064q":
                        answerString = "INSERT INTO tbl_county " +
                                        "(county_id, county_name, dxcc_id) values " +
                                        "('" + value0 + "','" + value1 + "'," + value2 + ")";
                        break;
                    // Export row per QSO, with every column aliased with a leading s. The mode is
                    // mode_2 when it is neither empty nor NONE, otherwise tbl_mode's mode_cat, and
                    // NONE, USB and LSB then read as SSB. prop_lm AU becomes AUR and IONO becomes
                    // ION. qso_ok 0 gives sswl Y and sqso_complete N. value0, value1 and value2
                    // are joined with nothing between them before l.qrb>, so together they must
                    // form conditions ending in AND, or be empty. value3 is the minimum qrb, and
                    // value4 the qso_ok value to exclude.
                    case "1065s":
                    case "1065m":
                    case "1065q":
                        answerString = "select l.start_date as sqso_date,l.start_date as stime_on,l.finish_date as sqso_date_off,l.finish_date as stime_off" +
                            ",l.callsign as scall " +
                            ",l.rst_out as srst_sent,l.rst_in as srst_rcvd,upper(b.band_desc) as sband,l.freq as sfreq " + STRING_THINGS.GetVb_CrLf +
                            ",replace(replace(replace(case when l.mode_2<>'' and l.mode_2<>'NONE' then l.mode_2 else m.mode_cat end,'NONE','SSB'),'USB','SSB'),'LSB','SSB') as smode,l.mode_2 as ssubmode" +
                            ",case when l.qso_ok=0 then 'Y' else 'N' end as sswl, case when l.qsl_tx=0 then 'N' else 'Y' end as sqsl_sent, " + STRING_THINGS.GetVb_CrLf +
                            "case when l.qsl_rx=0 then 'N' else 'Y' end as sqsl_rcvd,case when p.prop_lm='AU' then 'AUR' when p.prop_lm='IONO' then 'ION'  else p.prop_lm end  as sprop_mode " +
                            ",l.locator as sgridsquare,l.op_name as sname,l.remarks as scomment,h.locator as sown_gridsq,h.locator as smy_gridsquare " +
                            ",cc.dxcc_number as sdxcc,l.dxcc_cq as scqz,l.dxcc_itu as situz,cc.continent as scont " + STRING_THINGS.GetVb_CrLf +
                            ",l.iota_id as siota,s.state_ref as sstate,l.county_id as scnty,l.county_id as sus_countys " + STRING_THINGS.GetVb_CrLf +
                            ",'' as saddress,l.contest_id as scontest_id,l.nr_in as ssrx,l.nr_out as sstx,case when l.qso_ok=0 then 'N' else 'Y' end as sqso_complete " +
                            ",l.pwr as stx_pwr,h.callsign as soperator,h.callsign as sstation_callsign,h.opname as smy_name, h.iota_id as smy_iota,e.notes as smy_rig, l.xband as sfreq_rx, l.dxmanager as sqsl_via, " +
                            " coalesce(l.award_type1,'NONE') as sapp_livemuf_award_type1,coalesce(l.award_id1,'NONE') as sapp_livemuf_award_id1, " + STRING_THINGS.GetVb_CrLf +
                            "coalesce(l.award_type2,'NONE') as sapp_livemuf_award_type2,coalesce(l.award_id2,'NONE') as sapp_livemuf_award_id2, coalesce(l.award_type3,'NONE') as sapp_livemuf_award_type3,coalesce(l.award_id3,'NONE') as sapp_livemuf_award_id3, " + STRING_THINGS.GetVb_CrLf +
                            "coalesce(l.award_type4,'NONE') as sapp_livemuf_award_type4,coalesce(l.award_id4,'NONE') as sapp_livemuf_award_id4, coalesce(l.award_type5,'NONE') as sapp_livemuf_award_type5,coalesce(l.award_id5,'NONE') as sapp_livemuf_award_id5, " + STRING_THINGS.GetVb_CrLf +
                            "l.wab as sapp_livemuf_wab, l.contest_extra as sapp_livemuf_ctest_extra,ee.eqsl_qslrdate as seqsl_qslrdate,ee.eqsl_qslsdate as seqsl_qslsdate,coalesce(ee.eqsl_qsl_rcvd,'') as seqsl_qsl_rcvd " +
                            ",coalesce(ee.eqsl_qsl_sent,'') as seqsl_qsl_sent,ee.lotw_qslrdate as slotw_qslrdate,ee.lotw_qslsdate as slotw_qslsdate " + STRING_THINGS.GetVb_CrLf +
                            ",coalesce(ee.lotw_qsl_rcvd,'') as slotw_qsl_rcvd,coalesce(ee.lotw_qsl_sent,'') as slotw_qsl_sent ,ee.qslrdate as sqslrdate,ee.qslsdate as sqslsdate,coalesce(ee.qsl_rcvd_via,'') as sqsl_rcvd_via " + STRING_THINGS.GetVb_CrLf +
                            ",coalesce(ee.qsl_sent_via,'') as sqsl_sent_via,coalesce(ee.qsl_comments,'') as sqslmsg " +
                            ",coalesce(credit_submitted,'') as scredit_submitted,coalesce(credit_granted,'') as scredit_granted " +
                            " from tbl_logbook l " +
                            " inner join tbl_band b on l.band_id=b.band_id " +
                            "inner join tbl_state s " +
                                        "on l.state_id=s.state_id " +
                                        "inner join tbl_equipment e on e.equipment_id=l.equipment_id " +
                                        "inner join tbl_dxcc cc on cc.dxcc_id=l.dxcc_id " +
                                        "inner join tbl_home h on h.callsign_id=l.homecall_id " + STRING_THINGS.GetVb_CrLf +
                                        "inner join tbl_prop p on p.prop_id=l.prop_id left outer join tbl_qsl_extra ee on ee.qso_id=l.qso_id " + STRING_THINGS.GetVb_CrLf +
                                        "left outer join tbl_qsl qe on qe.qso_id=l.qso_id " + STRING_THINGS.GetVb_CrLf +
                                        "inner join tbl_mode m on m.mode_id=l.mode_id where " + value0 + value1 + value2 + " l.qrb>" + value3 + " and l.qso_ok<>" + value4;
                        break;
                    // Returns the number of home stations, which is zero when tbl_home is empty.
                    case "1066s":
                    case "1066m":
                    case "1066q":
                        answerString = "SELECT count(callsign_id) as mydata FROM tbl_home";
                        break;
                    // IOTA list with a formatted DXCC reference: (REF) when only_dxcc is 0 but a
                    // reference matched, =REF when only_dxcc names one, and empty without a match.
                    // Only primary entries with a positive number take part. A reference matches
                    // either when only_dxcc equals dxcc_number, or when the dxcc_id list with its
                    // commas stripped equals the number as text (,5, becomes 5). This branch
                    // unions the two joins and takes MAX per IOTA; the "m" and "q" branches join
                    // once with OR.
                    case "1067s":
                        answerString = " Select iota_id,iota_name,dxcc_id,only_dxcc,max(dxcc_ref) dxcc_ref " +
                                        "FROM  (SELECT i.iota_id,i.iota_name, i.dxcc_id, i.only_dxcc ,case when i.only_dxcc=0 and d.dxcc_ref is not null then '('+d.dxcc_ref+')' when d.dxcc_ref is null then '' else '='+d.dxcc_ref end as dxcc_ref " +
                                        "FROM (SELECT iota_id,iota_name,dxcc_id,only_dxcc,replace(dxcc_id,',','') only_dxcc2 from " +
                                        " tbl_iota where iota_id <>'NONE') i left outer join (select dxcc_ref,dxcc_number,cast(dxcc_number as varchar(3)) as dxccnum from tbl_dxcc where " +
                                        " dxcc_number>0 and is_primary=-1 " +
                                        " ) d " +
                                        "  on  i.only_dxcc=d.dxcc_number group by  i.iota_id,i.iota_name, i.dxcc_id, i.only_dxcc, d.dxcc_ref " +
                                        " union " +
                                        "SELECT i.iota_id,i.iota_name, i.dxcc_id,i.only_dxcc,case when i.only_dxcc=0 and d.dxcc_ref is not null then '('+d.dxcc_ref+')' when d.dxcc_ref is null then '' else '='+d.dxcc_ref end as dxcc_ref " +
                                        "FROM (SELECT iota_id,iota_name,dxcc_id,only_dxcc,replace(dxcc_id,',','') only_dxcc2 from " +
                                        "tbl_iota where iota_id <>'NONE') i " +
                                        " left outer join (select dxcc_ref,dxcc_number,cast(dxcc_number as varchar(3)) as dxccnum from tbl_dxcc where " +
                                        " dxcc_number>0 and is_primary=-1" +
                                        ") d   on  only_dxcc2=dxccnum " +
                                        " group by i.iota_id,i.iota_name,i.dxcc_id,i.only_dxcc,d.dxcc_ref) p  group by iota_id,iota_name,dxcc_id,only_dxcc order by iota_id ";
                        break;
                    case "1067m":
                        answerString = " SELECT i.iota_id,i.iota_name, i.dxcc_id,i.only_dxcc,case when i.only_dxcc=0 and d.dxcc_ref is not null then concat('(',d.dxcc_ref,')') when d.dxcc_ref is null then '' else concat('=',d.dxcc_ref) end as dxcc_ref " +
                                        "FROM (SELECT iota_id,iota_name,dxcc_id,only_dxcc,replace(dxcc_id,',','') only_dxcc2 from " +
                                        "tbl_iota where iota_id <>'NONE') i " +
                                        " left outer join (select dxcc_ref,dxcc_number,cast(dxcc_number as char(3)) as dxccnum from tbl_dxcc where " +
                                        " dxcc_number>0 and is_primary=-1" +
                                        ") d   on  only_dxcc2=dxccnum or  i.only_dxcc=d.dxcc_number " +
                                        " group by i.iota_id,i.iota_name,i.dxcc_id,i.only_dxcc,d.dxcc_ref order by i.iota_id ";
                        break;
                    case "1067q":
                        answerString = " SELECT i.iota_id iota_id,i.iota_name iota_name, i.dxcc_id dxcc_id,i.only_dxcc only_dxcc,case when i.only_dxcc=0 and d.dxcc_ref is not null then '('||d.dxcc_ref||')' when d.dxcc_ref is null then '' else '='||d.dxcc_ref end dxcc_ref " +
                                        "FROM (SELECT iota_id,iota_name,dxcc_id,only_dxcc,replace(dxcc_id,',','') only_dxcc2 from " +
                                        "tbl_iota where iota_id <>'NONE') i " +
                                        " left outer join (select dxcc_ref,dxcc_number,cast(dxcc_number as char(3)) as dxccnum from tbl_dxcc where " +
                                        " dxcc_number>0 and is_primary=-1" +
                                        ") d   on  only_dxcc2=dxccnum or  i.only_dxcc=d.dxcc_number " +
                                        " group by i.iota_id,i.iota_name,i.dxcc_id,i.only_dxcc,d.dxcc_ref order by i.iota_id ";

                        break;
                    // Counts DXCC rows with reference value0 and alternate reference value1; a
                    // nonzero count means the pair already exists.
                    case "1068s":
                    case "1068m":
                    case "1068q":
                        answerString = "SELECT Count(dxcc_ref) as count_dxcc " +
                                        "FROM tbl_dxcc WHERE dxcc_ref='" + value0 + "' " +
                                        "AND alternate_ref='" + value1 + "'";
                        break;
                    // Returns the next dxcc_id as the highest existing id plus 1. On an empty
                    // table MAX is null, so the result is null rather than 1.
                    case "1069s":
                    case "1069m":
                    case "1069q":
                        answerString = "Select MAX(dxcc_id)+1 as new_dxcc_id FROM tbl_dxcc";
                        break;
                    case "1070s":
                    case "1070m":
                    case "1070q":
                        answerString = "SELECT callsign from tbl_home where  callsign_id=" + value0;

                        break;
                    // Inserts into tblIncoming without a column list, so the eight values must
                    // follow the table's column order. value0, value1, value2 and value4 are
                    // quoted; the rest are pasted as numeric text.
                    case "1071s":
                    case "1071m":
                    case "1071q":
                        answerString = "insert into tblIncoming values ('" + value0 + "','" + value1 + "','" + value2 + "'," + value3 + ",'" + value4 + "'," + value5 + "," + value6 + "," + value7 + ")";
                        break;
                    // Returns the 25 oldest outgoing entries by call_date.
                    case "1072s":
                        answerString = "Select top 25 data_freq, data_mode,call_date,handle from tblOutgoing order by call_date";
                        break;
                    case "1072m":
                    case "1072q":
                        answerString = "Select data_freq, data_mode,call_date,handle from tblOutgoing order by call_date limit 25";
                        break;
                    // Deletes outgoing entries matching date value0, handle value1 and mode
                    // value2, all compared as text.
                    case "1073s":
                    case "1073m":
                    case "1073q":
                        answerString = "Delete from tblOutgoing where call_date='" + value0 + "' and handle='" + value1 + "' and data_mode='" + value2 + "'";
                        break;
                    case "1074s":
                    case "1074m":
                    case "1074q":
                        answerString = "Select rig_name from tblRigs order by rig_name";
                        break;
                    // Returns the full row of the rig named value0.
                    case "1075s":
                        answerString = "select top 1 * from tblRigs where Rig_Name ='" + value0 + "' ";
                        break;
                    case "1075m":
                    case "1075q":
                        answerString = "select * from tblRigs where Rig_Name ='" + value0 + "' limit 1";
                        break;
                    // The same unprinted queue listing as case 1053, ordered by DXCC reference and
                    // callsign instead of date. The DXCC join is a left join, so QSOs without a
                    // DXCC row still appear, sorted wherever the database places null references.
                    case "1076s":
                        answerString = " SELECT TOP " + value0 + " t.qso_id,t.start_date QsoDate,t.callsign 'call',t.rst_out s_out,b.band_desc freq,p.prop_name propagation, " +
                                        " t.mode_id 'mode',t.mode_2, t.pwr,e.notes equip,h.callsign mycall,h.locator myloc,t.HomeCall_ID,h.wab,h.opname,h.iota_id, " +
                                        " h.address1, h.address2, h.city, h.postcode, h.county, h.country,xband,t.qsl_rx,h.email,t.DXmanager FROM tbl_logbook t " +
                                        " inner join tbl_band b on b.band_id=t.band_id " +
                                        " inner join tbl_home h on h.callsign_id=t.HomeCall_ID " +
                                        " inner join tbl_prop p on p.prop_id=t.prop_id " +
                                        " inner join tbl_equipment e on e.equipment_id=t.equipment_id " +
                                        " inner join tbl_qsl q on q.qso_id=t.qso_id " +
                                        " left outer join tbl_dxcc as x on x.dxcc_id=t.dxcc_id where q.qsl_printed=0 order by x.dxcc_ref, t.callsign";

                        break;
                    case "1076m":
                    case "1076q":
                        answerString = " SELECT t.qso_id,t.start_date QsoDate,t.callsign 'call',t.rst_out s_out,b.band_desc freq,p.prop_name propagation, " +
                                        " t.mode_id 'mode',t.pwr,t.mode_2, e.notes equip,h.callsign mycall,h.locator myloc,t.HomeCall_ID,h.wab,h.opname,h.iota_id " +
                                        " ,h.address1, h.address2, h.city, h.postcode, h.county, h.country,xband,t.qsl_rx,h.email,t.DXmanager FROM tbl_logbook t " +
                                        " inner join tbl_band b on b.band_id=t.band_id " +
                                        " inner join tbl_home h on h.callsign_id=t.HomeCall_ID " +
                                        " inner join tbl_prop p on p.prop_id=t.prop_id " +
                                        " inner join tbl_equipment e on e.equipment_id=t.equipment_id " +
                                        " inner join tbl_qsl q on q.qso_id=t.qso_id " +
                                        " left outer join tbl_dxcc as x on x.dxcc_id=t.dxcc_id where q.qsl_printed=0 order by x.dxcc_ref, t.callsign limit " + value0;
                        break;
                    // Presents logbook QSOs under the column names of the tblallspots queries,
                    // with the home station as first call and the worked station as second.
                    // Spot_detail is built from the home call, a colon, freq times 1000 rounded to
                    // one decimal (144.3 gives 144300), the worked call, the first six characters
                    // of the home locator, and the worked locator with the propagation code in
                    // angle brackets. The three callsigns in the NOT IN list are left out. value0
                    // to value4 follow case 25, without its Replace cleanup.
                    case "1077s":
                        answerString = " Select TOP " + value4 + " l.start_date as spot_date,h.callsign as spot_call1, substring(h.locator,1,6) as spot_loc1, l.callsign as spot_call2, l.locator as spot_loc2,l.freq as spot_freq, " +
                        " h.callsign+': '+cast(round(l.freq*1000,1) as varchar)+' '+l.callsign+' '+substring(h.locator,1,6)+'<'+p.prop_lm+'>'+l.locator as spot_detail, " +
                        " p.prop_lm as spot_mode " +
                        " FROM tbl_logbook l inner join tbl_prop p on p.prop_id=l.prop_id inner join tbl_home h on h.callsign_id=l.homecall_id WHERE l.callsign NOT IN ('CQ','SHUTDOWN','EMCTEST') AND " +
                        value0 + " AND " + value1 + " AND " + value2 + " ORDER BY l.start_date " + value3 + " ";
                        break;
                    // Same projection built with concat, with LIMIT value4 at the end.
                    case "1077m":
                        answerString = " SELECT l.start_date as spot_date,h.callsign as spot_call1, substring(h.locator,1,6) as spot_loc1, l.callsign as spot_call2, l.locator as spot_loc2,l.freq as spot_freq, " +
                        " concat(h.callsign,': ',round(l.freq*1000,1),' ',l.callsign,' ',substring(h.locator,1,6),'<',p.prop_lm,'>',l.locator) as spot_detail, " +
                        " p.prop_lm as spot_mode " +
                        " FROM tbl_logbook l inner join tbl_prop p on p.prop_id=l.prop_id inner join tbl_home h on h.callsign_id=l.homecall_id WHERE l.callsign NOT IN ('CQ','SHUTDOWN','EMCTEST') AND " +
                        value0 + " AND " + value1 + " AND " + value2 + " ORDER BY l.start_date " + value3 + " Limit " + value4;
                        break;
                    // Same projection built with || concatenation and substr.
                    case "1077q":
                        answerString = " SELECT l.start_date as spot_date,h.callsign as spot_call1, substr(h.locator,1,6) as spot_loc1, l.callsign as spot_call2, l.locator as spot_loc2,l.freq as spot_freq, " +
                        " h.callsign || ': ' || round(l.freq*1000,1) || ' ' || l.callsign || ' ' || substr(h.locator,1,6) || '<' || p.prop_lm || '>' || l.locator as spot_detail, " +
                        " p.prop_lm as spot_mode " +
                        " FROM tbl_logbook l inner join tbl_prop p on p.prop_id=l.prop_id inner join tbl_home h on h.callsign_id=l.homecall_id WHERE l.callsign NOT IN ('CQ','SHUTDOWN','EMCTEST') AND " +
                        value0 + " AND " + value1 + " AND " + value2 + " ORDER BY l.start_date " + value3 + " Limit " + value4;
                        break;
                    // Case 1077 limited to start dates between value5 and value6 inclusive; every
                    // branch writes those bounds with apostrophes.
                    case "1078s":
                        answerString = " Select TOP " + value4 + " l.start_date as spot_date,h.callsign as spot_call1, substring(h.locator,1,6) as spot_loc1, l.callsign as spot_call2, l.locator as spot_loc2,l.freq as spot_freq, " +
                        " h.callsign+': '+cast(round(l.freq*1000,1) as varchar)+' '+l.callsign+' '+substring(h.locator,1,6)+'<'+p.prop_lm+'>'+l.locator as spot_detail, " +
                        " p.prop_lm as spot_mode " +
                        " FROM tbl_logbook l inner join tbl_prop p on p.prop_id=l.prop_id inner join tbl_home h on h.callsign_id=l.homecall_id WHERE l.callsign NOT IN ('CQ','SHUTDOWN','EMCTEST') AND " +
                        value0 + " AND " + value1 + " AND " + value2 + " AND (l.start_date>='" + value5 + "' and l.start_date<='" + value6 + "') ORDER BY l.start_date " + value3 + " ";

                        break;
                    case "1078m":
                        answerString = " SELECT l.start_date as spot_date,h.callsign as spot_call1, substring(h.locator,1,6) as spot_loc1, l.callsign as spot_call2, l.locator as spot_loc2,l.freq as spot_freq, " +
                        " concat(h.callsign,': ',round(l.freq*1000,1),' ',l.callsign,' ',substring(h.locator,1,6),'<',p.prop_lm,'>',l.locator) as spot_detail, " +
                        " p.prop_lm as spot_mode " +
                        " FROM tbl_logbook l inner join tbl_prop p on p.prop_id=l.prop_id inner join tbl_home h on h.callsign_id=l.homecall_id WHERE l.callsign NOT IN ('CQ','SHUTDOWN','EMCTEST') AND " +
                        value0 + " AND " + value1 + " AND " + value2 + " AND (l.start_date>='" + value5 + "' and l.start_date<='" + value6 + "') ORDER BY l.start_date " + value3 + " Limit " + value4;
                        break;
                    case "1078q":
                        answerString = " SELECT l.start_date as spot_date,h.callsign as spot_call1, substr(h.locator,1,6) as spot_loc1, l.callsign as spot_call2, l.locator as spot_loc2,l.freq as spot_freq, " +
                        " h.callsign || ': ' || round(l.freq*1000,1) || ' ' || l.callsign || ' ' || substr(h.locator,1,6) || '<' || p.prop_lm || '>' || l.locator  as spot_detail, " +
                        " p.prop_lm as spot_mode " +
                        " FROM tbl_logbook l inner join tbl_prop p on p.prop_id=l.prop_id inner join tbl_home h on h.callsign_id=l.homecall_id WHERE l.callsign NOT IN ('CQ','SHUTDOWN','EMCTEST') AND " +
                         value0 + " AND " + value1 + " AND " + value2 + " AND (l.start_date>='" + value5 + "' and l.start_date<='" + value6 + "') ORDER BY l.start_date " + value3 + " Limit " + value4;
                        break;
                    // Adds only_dxcc to tbl_iota with a default of 0, so existing rows get a
                    // value. The "m" and "q" text uses ADD COLUMN and INTEGER UNSIGNED.
                    case "1079s":
                        answerString = "ALTER TABLE tbl_iota ADD only_dxcc INTEGER NOT NULL DEFAULT 0";
                        break;
                    case "1079m":
                    case "1079q":
                        answerString = "ALTER TABLE tbl_iota ADD COLUMN only_dxcc INTEGER UNSIGNED NOT NULL DEFAULT 0";
                        break;
                    // Returns the first IOTA whose only_dxcc equals the DXCC number of dxcc_id
                    // value0. Rows with only_dxcc 0 never qualify.
                    case "1080s":
                        answerString = "Select top 1 i.iota_id from tbl_iota i inner join tbl_dxcc d on i.only_dxcc=d.dxcc_number where d.dxcc_id=" + value0 + " and i.only_dxcc>0 group by i.iota_id ";
                        break;
                    case "1080q":
                    case "1080m":
                        answerString = "Select i.iota_id from tbl_iota i inner join tbl_dxcc d on i.only_dxcc=d.dxcc_number where d.dxcc_id=" + value0 + " and i.only_dxcc>0 group by i.iota_id limit 1";
                        break;
                    // QSO counts per IOTA. value0 sits between the propagation join and GROUP BY,
                    // carrying the WHERE clause, and value1 limits the rows. IOTA ids absent from
                    // tbl_iota drop out through the inner join.
                    case "1081s":
                        answerString = " select TOP " + value1 + " l.iota_id as iota_id,iota_name,count_qso from " +
                                        " (SELECT iota_id,count(qso_id) count_qso FROM tbl_logbook l inner join (SELECT prop_id prid, prop_name FROM tbl_prop) ppp on ppp.prid=prop_id " + value0 + " group by iota_id) l " +
                                        " inner join tbl_iota i on l.iota_id=i.iota_id order by l.iota_id";
                        break;
                    case "1081q":
                    case "1081m":
                        answerString = " select l.iota_id as iota_id,iota_name,count_qso from " +
                                        " (SELECT iota_id,count(qso_id) count_qso FROM tbl_logbook l inner join (SELECT prop_id prid, prop_name FROM tbl_prop) ppp on ppp.prid=prop_id " + value0 + " group by iota_id) l " +
                                        " inner join tbl_iota i on l.iota_id=i.iota_id order by l.iota_id limit " + value1;

                        break;
                    // QSO counts per state. The left join also lists states without QSOs, and
                    // isnull turns their missing count into 0 and their missing reference into
                    // empty text. In this branch TOP value1 applies to both the inner QSO
                    // aggregate and the outer list, and states with state_id 1 are left out. The
                    // "m" and "q" branch limits only the outer list and has no state filter.
                    case "1082s":
                        answerString = " select TOP " + value1 + " state_ref,state_name,dxcc_ref,dxcc_name,isnull(dxcc_ref_qso,'') dxcc_ref_qso,isnull(count_qso,0) count_qso from " +
                                        "  (SELECT state_id,dxcc_number,state_ref,state_name,dxcc_ref,dxcc_name " +
                                        "  FROM tbl_state s inner join tbl_dxcc d on s.dxcc_id=d.dxcc_number where state_id>1 " +
                                        " group by state_id,dxcc_number,state_ref,state_name,dxcc_ref,dxcc_name) i " +
                                        " left outer join " +
                                        " (SELECT TOP " + value1 + " state_id,max(dxcc_ref) as dxcc_ref_qso,count(qso_id) count_qso " +
                                        " FROM tbl_logbook l inner join (SELECT prop_id prid, prop_name FROM tbl_prop) ppp " +
                                        " on ppp.prid=prop_id " + value0 + " group by state_id) l " +
                                        "on l.state_id=i.state_id order by state_ref";
                        break;
                    case "1082q":
                    case "1082m":
                        answerString = " select state_ref,state_name,dxcc_ref,dxcc_name,coalesce(dxcc_ref_qso,'') dxcc_ref_qso,coalesce(count_qso,0) count_qso  from  " +
                                        " (SELECT state_id,dxcc_number,state_ref,state_name,dxcc_ref,dxcc_name  FROM tbl_state s  " +
                                        "  inner join tbl_dxcc d on s.dxcc_id=d.dxcc_number  " +
                                        "  group by state_id,dxcc_number,state_ref,state_name,dxcc_ref,dxcc_name) i  " +
                                        "  LEFT OUTER join  " +
                                        "  (SELECT state_id,max(dxcc_ref) as dxcc_ref_qso,count(qso_id) count_qso " +
                                        "  FROM tbl_logbook l  " +
                                        "  inner join (SELECT prop_id prid, prop_name FROM tbl_prop) ppp " +
                                        " on ppp.prid=prop_id " + value0 + " group by state_id) l  " +
                                        "  on l.state_id=i.state_id order by state_ref limit " + value1;
                        break;
                    // QSO counts per county, state and DXCC reference, in county order. The inner
                    // query groups by qso_id first, so each QSO counts once even if the
                    // propagation join yields duplicate rows.
                    case "1083s":
                        answerString = " SELECT TOP " + value1 + " county_id,state_ref,dxcc_ref,count(qso_id) count_qso " +
                                        "FROM (SELECT county_id,state_id ,dxcc_id as dxccid,qso_id FROM tbl_logbook l " +
                                        "inner join (SELECT prop_id prid, prop_name FROM tbl_prop) ppp " +
                                        "on ppp.prid=prop_id " + value0 + " group by county_id,state_id ,dxcc_id,qso_id) l " +
                                        "inner join tbl_dxcc d on l.dxccid=d.dxcc_id inner join tbl_state s on l.state_id=s.state_id " +
                                        "group by county_id,state_ref,dxcc_ref order by county_id";
                        break;
                    case "1083q":
                    case "1083m":
                        answerString = " SELECT county_id,state_ref,dxcc_ref,count(qso_id) count_qso FROM (SELECT county_id,state_id ,dxcc_id as dxccid,qso_id FROM tbl_logbook l " +
                                        " inner join (SELECT prop_id prid, prop_name FROM tbl_prop) ppp " +
                                        " on ppp.prid=prop_id " + value0 + " group by county_id,state_id ,dxcc_id,qso_id) l " +
                                        " inner join tbl_dxcc d on l.dxccid=d.dxcc_id inner join tbl_state s on l.state_id=s.state_id " +
                                        " group by county_id,state_ref,dxcc_ref order by county_id limit " + value1;
                        break;
                    // Returns the distinct award types in order.
                    case "1084q":
                    case "1084s":
                    case "1084m":
                        answerString = "SELECT award_type from tbl_award group by award_type order by award_type";
                        break;
                    // Returns the awards of type value0, ordered by id.
                    case "1085q":
                    case "1085s":
                    case "1085m":
                        answerString = "SELECT award_id,award_type,award_name,dxcc_number from tbl_award where award_type ='" + value0 + "'  order by award_id";
                        break;
                    // Sets the name (value2) and dxcc_number (value3) of the award identified by
                    // type value0 and id value1. dxcc_number is written as quoted text.
                    case "1086q":
                    case "1086s":
                    case "1086m":
                        answerString = "update tbl_award set award_name='" + value2 + "',dxcc_number='" + value3 + "' where award_type ='" + value0 + "' and award_id='" + value1 + "'";
                        break;

                    // Adds a varchar(20) column named by value0 to tbl_logbook, pasting the name
                    // as a bare identifier. The "m" and "q" text says ADD COLUMN.
                    case "1087s":
                        answerString = "alter table tbl_logbook add " + value0 + " varchar(20)";
                        break;
                    case "1087m":
                    case "1087q":
                        answerString = "alter table tbl_logbook add column " + value0 + " varchar(20)";
                        break;
                    // Creates tbl_award keyed on the pair award_type, award_id, so the same id may
                    // repeat under different types. The "m" branch adds two secondary keys plus
                    // engine and character-set options; the other two branches are plain.
                    case "1088s":
                        answerString = " CREATE TABLE  tbl_award (award_id varchar(20) NOT NULL,award_type varchar(20) NOT NULL,award_name varchar(250) NOT NULL,dxcc_number int NOT NULL DEFAULT '0', PRIMARY KEY (award_type,award_id))";
                        break;
                    case "1088m":
                        answerString = " CREATE TABLE  tbl_award (award_id varchar(20) NOT NULL,award_type varchar(20) NOT NULL,award_name varchar(250) NOT NULL,dxcc_number int NOT NULL DEFAULT '0', PRIMARY KEY (award_type,award_id),KEY awd1 (award_type),KEY awd2 (dxcc_number)) ENGINE=MyISAM DEFAULT CHARSET=latin1";
                        break;
                    case "1088q":
                        answerString = " CREATE TABLE  tbl_award (award_id varchar(20) NOT NULL,award_type varchar(20) NOT NULL,award_name varchar(250) NOT NULL,dxcc_number int NOT NULL DEFAULT '0', PRIMARY KEY (award_type,award_id))";
                        break;
                    // Per-DXCC WAB counts, plus for each DXCC an ALL row counting distinct WAB
                    // values. value0 carries the WHERE clause and appears in both halves. value1
                    // limits rows, and in this branch it applies to the first half only.
                    case "1089s":
                        answerString = " Select top " + value1 + " dxcc_ref, wab, count(wab) as count_wab from tbl_logbook l inner join (SELECT prop_id prid, prop_name FROM tbl_prop) ppp on ppp.prid=prop_id " + value0 +
                                        " group by dxcc_ref, wab  union " +
                                        " Select dxcc_ref, 'ALL', count(distinct wab) as count_wab from tbl_logbook l inner join (SELECT prop_id prid, prop_name FROM tbl_prop) ppp on ppp.prid=prop_id " + value0 +
                                        " group by dxcc_ref  order by wab,dxcc_ref";
                        break;
                    case "1089m":
                    case "1089q":
                        answerString = " Select dxcc_ref, wab, count(wab) as count_wab from tbl_logbook l inner join (SELECT prop_id prid, prop_name FROM tbl_prop) ppp on ppp.prid=prop_id " + value0 +
                                        " group by dxcc_ref, wab  union " +
                                        " Select dxcc_ref, 'ALL', count(distinct wab) as count_wab from tbl_logbook l inner join (SELECT prop_id prid, prop_name FROM tbl_prop) ppp on ppp.prid=prop_id " + value0 +
                                        " group by dxcc_ref  order by wab,dxcc_ref limit " + value1;
                        break;
                    // Creates one index per award slot: value0 "3" gives index awdq3 on
                    // award_type3, because the slot number is pasted into both names.
                    case "1090q":
                    case "1090s":
                    case "1090m":
                        answerString = "CREATE INDEX awdq" + value0 + " ON tbl_logbook (award_type" + value0 + ")";
                        break;
                    // Returns the newest value1 QSOs with their propagation name and all award
                    // columns.
                    case "1091s":
                        answerString = " Select TOP " + value1 + " start_date,callsign, locator, rst_in, rst_out, nr_in, nr_out,freq,xband,mode_id,pwr,contest_extra,p.prop_name prop,qso_ok,qrb, qso_id,HomeCall_ID,qsl_req,qsl_tx,qsl_rx,no_qsl,DxManager,iota_id,county_id,state_id,contest_id,dxcc_Cq,dxcc_Itu,WAB,equipment_id,award_type1,award_id1,award_type2,award_id2,award_type3,award_id3,award_type4,award_id4,award_type5,award_id5,mode_2  FROM tbl_logbook l " + STRING_THINGS.GetVb_CrLf +
                                        " INNER JOIN tbl_prop p on p.prop_id=l.prop_id ORDER BY start_date DESC";

                        break;
                    case "1091q":
                    case "1091m":
                        answerString = " Select start_date,callsign, locator, rst_in, rst_out, nr_in, nr_out,freq,xband,mode_id,pwr,contest_extra,p.prop_name prop,qso_ok,qrb, qso_id,HomeCall_ID,qsl_req,qsl_tx,qsl_rx,no_qsl,DxManager,iota_id,county_id,state_id,contest_id,dxcc_Cq,dxcc_Itu,WAB,equipment_id,award_type1,award_id1,award_type2,award_id2,award_type3,award_id3,award_type4,award_id4,award_type5,award_id5,mode_2  FROM tbl_logbook l" + STRING_THINGS.GetVb_CrLf +
                                     " INNER JOIN tbl_prop p on p.prop_id=l.prop_id  ORDER BY start_date DESC Limit  " + value1;
                        break;
                    // Queues one QSL per callsign. The inner query takes the lowest qso_id per
                    // callsign among valid QSOs with no_qsl 0 and both reports filled, and value0
                    // follows its GROUP BY, for example as a HAVING clause. The left join on
                    // callsign then drops callsigns already in tbl_qsl on any band. Only those
                    // first QSOs are inserted, each with its own band.
                    case "1092s":
                    case "1092m":
                    case "1092q":
                        answerString = " insert into tbl_qsl(qso_id,callsign,locator,prop_id,band_desc,qsl_printed) " + STRING_THINGS.GetVb_CrLf +
                                      " SELECT l.qso_id,l.callsign,l.locator,l.prop_id,b.band_desc,l.qsl_tx qsl_printed FROM tbl_logbook l " + STRING_THINGS.GetVb_CrLf +
                                     " INNER JOIN tbl_band b ON b.band_id=l.band_id " + STRING_THINGS.GetVb_CrLf +
                                     " INNER JOIN (SELECT l.qso_id,l.callsign FROM " + STRING_THINGS.GetVb_CrLf +
                                     " (SELECT min(l.qso_id) qso_id,l.callsign FROM tbl_logbook l " + STRING_THINGS.GetVb_CrLf +
                                     " where l.qso_ok<>0 and l.no_qsl=0 AND l.rst_in<>'' and l.rst_out<>'' " + STRING_THINGS.GetVb_CrLf +
                                     " GROUP BY l.callsign " + value0 + STRING_THINGS.GetVb_CrLf +
                                     " ) l left outer JOIN tbl_qsl o ON l.callsign=o.callsign " + STRING_THINGS.GetVb_CrLf +
                                     " where o.qso_id is null GROUP BY l.qso_id,l.callsign) q on q.qso_id=l.qso_id ";

                        break;
                    // Same queue build, one QSL per callsign and band. Both the grouping and the
                    // exclusion join use band_desc, so a callsign already queued on one band can
                    // still be queued on another.
                    case "1093s":
                    case "1093m":
                    case "1093q":
                        answerString = " insert into tbl_qsl(qso_id,callsign,locator,prop_id,band_desc,qsl_printed) " + STRING_THINGS.GetVb_CrLf +
                                     " SELECT l.qso_id,l.callsign,l.locator,l.prop_id,q.band_desc,l.qsl_tx qsl_printed FROM tbl_logbook l " + STRING_THINGS.GetVb_CrLf +
                                     " INNER JOIN (SELECT l.qso_id,l.callsign,l.band_desc FROM " + STRING_THINGS.GetVb_CrLf +
                                     " (SELECT min(l.qso_id) qso_id,l.callsign,b.band_desc FROM tbl_logbook l " + STRING_THINGS.GetVb_CrLf +
                                     " inner join tbl_band b on b.band_id=l.band_id " + STRING_THINGS.GetVb_CrLf +
                                     " where l.qso_ok<>0 and l.no_qsl=0 AND l.rst_in<>'' and l.rst_out<>'' " + STRING_THINGS.GetVb_CrLf +
                                     " GROUP BY l.callsign,b.band_desc " + value0 + STRING_THINGS.GetVb_CrLf +
                                     " ) l left outer JOIN tbl_qsl o ON l.callsign=o.callsign AND l.band_desc=o.band_desc " + STRING_THINGS.GetVb_CrLf +
                                     " where o.qso_id is null GROUP BY l.qso_id,l.callsign,l.band_desc) q on q.qso_id=l.qso_id ";

                        break;
                    // Same build, with callsign, propagation and band as the unit.
                    case "1094s":
                    case "1094m":
                    case "1094q":
                        answerString = " insert into tbl_qsl(qso_id,callsign,locator,prop_id,band_desc,qsl_printed) " + STRING_THINGS.GetVb_CrLf +
                                     " SELECT l.qso_id,l.callsign,l.locator,l.prop_id,q.band_desc,l.qsl_tx qsl_printed FROM tbl_logbook l " + STRING_THINGS.GetVb_CrLf +
                                     " INNER JOIN (SELECT l.qso_id,l.callsign,l.prop_id,l.band_desc FROM " + STRING_THINGS.GetVb_CrLf +
                                     " (SELECT min(l.qso_id) qso_id,l.callsign,l.prop_id,b.band_desc FROM tbl_logbook l " + STRING_THINGS.GetVb_CrLf +
                                     " inner join tbl_band b on b.band_id=l.band_id " + STRING_THINGS.GetVb_CrLf +
                                     " where l.qso_ok<>0 and l.no_qsl=0 AND l.rst_in<>'' and l.rst_out<>'' " + STRING_THINGS.GetVb_CrLf +
                                     " GROUP BY l.callsign,l.prop_id,b.band_desc " + value0 + STRING_THINGS.GetVb_CrLf +
                                     " ) l left outer JOIN tbl_qsl o ON l.callsign=o.callsign AND l.prop_id=o.prop_id AND l.band_desc=o.band_desc " + STRING_THINGS.GetVb_CrLf +
                                     " where o.qso_id is null GROUP BY l.qso_id,l.callsign,l.prop_id,l.band_desc) q on q.qso_id=l.qso_id ";

                        break;
                    // Same build, with callsign, propagation, band and locator as the unit, so a
                    // station worked from two locators gets two entries.
                    case "1095s":
                    case "1095m":
                    case "1095q":
                        answerString = " insert into tbl_qsl(qso_id,callsign,locator,prop_id,band_desc,qsl_printed) " + STRING_THINGS.GetVb_CrLf +
                                         " SELECT l.qso_id,l.callsign,l.locator,l.prop_id,q.band_desc,l.qsl_tx qsl_printed FROM tbl_logbook l " + STRING_THINGS.GetVb_CrLf +
                                         " INNER JOIN (SELECT l.qso_id,l.callsign,l.prop_id,l.band_desc,l.locator  FROM " + STRING_THINGS.GetVb_CrLf +
                                         " (SELECT min(l.qso_id) qso_id,l.callsign,l.prop_id,b.band_desc,l.locator FROM tbl_logbook l " + STRING_THINGS.GetVb_CrLf +
                                         " inner join tbl_band b on b.band_id=l.band_id " + STRING_THINGS.GetVb_CrLf +
                                         " where l.qso_ok<>0 and l.no_qsl=0 AND l.rst_in<>'' and l.rst_out<>'' " + STRING_THINGS.GetVb_CrLf +
                                         " GROUP BY l.callsign,l.prop_id,b.band_desc,l.locator " + value0 + STRING_THINGS.GetVb_CrLf +
                                         " ) l left outer JOIN tbl_qsl o ON l.callsign=o.callsign AND l.prop_id=o.prop_id AND l.band_desc=o.band_desc and l.locator=o.locator " + STRING_THINGS.GetVb_CrLf +
                                         " where o.qso_id is null GROUP BY l.qso_id,l.callsign,l.prop_id,l.band_desc,l.locator ) q on q.qso_id=l.qso_id ";

                        break;
                    // Same build, with callsign, mode and band as the unit. The exclusion join
                    // also requires an equal qso_id, so an existing tbl_qsl row for the same
                    // callsign and band blocks a new entry only when it refers to that same QSO.
                    case "1096s":
                    case "1096m":
                    case "1096q":
                        answerString = " insert into tbl_qsl(qso_id,callsign,locator,prop_id,band_desc,qsl_printed) " + STRING_THINGS.GetVb_CrLf +
                                     " SELECT l.qso_id,l.callsign,l.locator,l.prop_id,q.band_desc,l.qsl_tx qsl_printed FROM tbl_logbook l " + STRING_THINGS.GetVb_CrLf +
                                     " INNER JOIN (SELECT l.qso_id,l.callsign,l.mode_id,l.band_desc FROM " + STRING_THINGS.GetVb_CrLf +
                                     " (SELECT min(l.qso_id) qso_id,l.callsign,l.mode_id,b.band_desc FROM tbl_logbook l " + STRING_THINGS.GetVb_CrLf +
                                     " inner join tbl_band b on b.band_id=l.band_id " + STRING_THINGS.GetVb_CrLf +
                                     " where l.qso_ok<>0 and l.no_qsl=0 AND l.rst_in<>'' and l.rst_out<>'' " + STRING_THINGS.GetVb_CrLf +
                                     " GROUP BY l.callsign,l.mode_id,b.band_desc " + value0 + STRING_THINGS.GetVb_CrLf +
                                     " ) l left outer JOIN tbl_qsl o ON l.qso_id=o.qso_id AND l.callsign=o.callsign AND l.band_desc=o.band_desc " + STRING_THINGS.GetVb_CrLf +
                                     " where o.qso_id is null GROUP BY l.qso_id,l.callsign,l.mode_id,l.band_desc) q on q.qso_id=l.qso_id ";

                        break;
                    // Case 1021 split by mode. Both halves also group by mode_id, giving one ALL
                    // row per mode plus one row per band and mode; bands with no QSOs appear with
                    // an empty mode and zero counts.
                    case "1097s":
                        answerString = " SELECT band_desc,mode_id,count_dxcc,count_loc,count_iota,count_state,count_county,count_qso " +
                                        " FROM(" +
                                        " select MIN(b.MHz) MHz, 'ALL' band_desc,mode_id,coalesce(d.count_dxcc,0) count_dxcc,coalesce(d.count_loc,0) count_loc, " +
                                        " coalesce(d.count_iota,0) count_iota,coalesce(d.count_state,0) count_state,coalesce(d.count_county,0) count_county, " +
                                        " coalesce(d.count_qso,0) count_qso " +
                                        " from (Select 0 MHZ) b inner join " +
                                        " (SELECT 0 MHZ,mode_id, count(distinct CASE WHEN d.dxcc_ref ='Q' then null else d.dxcc_ref end) count_dxcc," +
                                        " count(distinct Case when len(l.locator)<4 then null else substring(l.locator,1,4) end) count_loc, " +
                                        " count(distinct Case when l.iota_id='NONE' then null else l.iota_id end) count_iota, " +
                                        " count(distinct Case when l.state_id=1 then null when coalesce(d.dxcc_number,1) not in (110,291) then null else l.state_id  end) count_state, " +
                                        " count(distinct Case when l.county_id='NONE' then null when coalesce(d.dxcc_number,1) not in (110,291) then null else l.county_id  end) count_county, " +
                                        " count(l.qso_id) count_qso " +
                                        " FROM tbl_logbook l inner join tbl_dxcc d on d.dxcc_id=l.dxcc_id " +
                                        " where l.qso_ok<>0 " +
                                        " and l.xband=0 " +
                                        " and l.prop_id <>11 and l.start_date between '" + value0 + "' and '" + value1 + "' " + value2 + " group by mode_id) d on b.MHz=d.MHz " +
                                        " group by mode_id, coalesce(d.count_dxcc,0),coalesce(d.count_loc,0),b.MHz,coalesce(d.count_iota,0),coalesce(d.count_county,0),coalesce(d.count_qso,0),coalesce(d.count_state,0) " +
                                        "    UNION " +
                                        " select MIN(b.MHz) MHz, b.band_desc,coalesce(mode_id,'') mode_id,coalesce(d.count_dxcc,0) count_dxcc,coalesce(d.count_loc,0) count_loc, " +
                                        " coalesce(d.count_iota,0) count_iota,coalesce(d.count_state,0) count_state,coalesce(d.count_county,0) count_county, " +
                                        " coalesce(d.count_qso,0) count_qso " +
                                        " from tbl_band b left outer join (SELECT mode_id, count(distinct CASE WHEN d.dxcc_ref ='Q' then null else d.dxcc_ref end) count_dxcc, " +
                                        " count(distinct Case when len(l.locator)<4 then null else substring(l.locator,1,4) end) count_loc, " +
                                        " count(distinct Case when l.iota_id='NONE' then null else l.iota_id end) count_iota, " +
                                        " count(distinct Case when l.state_id=1 then null when coalesce(d.dxcc_number,1) not in (110,291) then null else l.state_id  end) count_state, " +
                                        " count(distinct Case when l.county_id='NONE' then null when coalesce(d.dxcc_number,1) not in (110,291) then null else l.county_id  end) count_county, " +
                                        " count(l.qso_id) count_qso, " +
                                        " b.band_desc " +
                                        " FROM tbl_logbook l inner join tbl_dxcc d on d.dxcc_id=l.dxcc_id " +
                                        " inner join tbl_band b on b.band_id=l.band_id " +
                                        " where l.qso_ok<>0 " +
                                        " and l.xband=0  " +
                                        " and l.prop_id <>11 and l.start_date between '" + value0 + "' and '" + value1 + "' " + value2 +
                                        "  group by mode_id,b.band_desc ) d on b.band_desc=d.band_desc group by " +
                                        " b.band_desc,mode_id,coalesce(d.count_dxcc,0),coalesce(d.count_loc,0),coalesce(d.count_iota,0),coalesce(d.count_county,0),coalesce(d.count_qso,0),coalesce(d.count_state,0)) b ORDER BY MHz";
                        break;
                    // Variant of the "s" branch with the ALL rows at MHz -1 and the MHz column
                    // returned, as in case 1021m.
                    case "1097m":
                        answerString = "select -1 MHz, 'ALL' band_desc,mode_id,coalesce(d.count_dxcc,0) count_dxcc,coalesce(d.count_loc,0) count_loc, " +
                                        " coalesce(d.count_iota,0) count_iota,coalesce(d.count_state,0) count_state,coalesce(d.count_county,0) count_county, " +
                                        " coalesce(d.count_qso,0) count_qso " +
                                        " from (SELECT mode_id, count(distinct CASE WHEN d.dxcc_ref ='Q' then null else d.dxcc_ref end) count_dxcc, " +
                                        " count(distinct Case when length(l.locator)<4 then null else substring(l.locator,1,4) end) count_loc, " +
                                        " count(distinct Case when l.iota_id='NONE' then null else l.iota_id end) count_iota, " +
                                        " count(distinct Case when l.state_id=1 then null when coalesce(d.dxcc_number,1) not in (110,291) then null else l.state_id  end) count_state, " +
                                        " count(distinct Case when l.county_id='NONE' then null when coalesce(d.dxcc_number,1) not in (110,291) then null else l.county_id  end) count_county, " +
                                        " count(l.qso_id) count_qso " +
                                        " FROM tbl_logbook l inner join tbl_dxcc d on d.dxcc_id=l.dxcc_id " +
                                        " where l.qso_ok<>0 " +
                                        " and l.xband=0  " +
                                        " and l.prop_id <>11 and l.start_date between '" + value0 + "' and '" + value1 + "' " + value2 + "  group by mode_id) d " +
                                        " group by mode_id, coalesce(d.count_dxcc,0),coalesce(d.count_loc,0),coalesce(d.count_iota,0),coalesce(d.count_county,0),coalesce(d.count_state,0),coalesce(d.count_qso,0)" + STRING_THINGS.GetVb_CrLf + " union " + STRING_THINGS.GetVb_CrLf +
                                        "select MIN(b.MHz) MHz, b.band_desc,coalesce(mode_id,'') mode_id,coalesce(d.count_dxcc,0) count_dxcc,coalesce(d.count_loc,0) count_loc, " +
                                        " coalesce(d.count_iota,0) count_iota,coalesce(d.count_state,0) count_state,coalesce(d.count_county,0) count_county, " +
                                        " coalesce(d.count_qso,0) count_qso " +
                                        " from tbl_band b left outer join (SELECT count(distinct CASE WHEN d.dxcc_ref ='Q' then null else d.dxcc_ref end) count_dxcc,mode_id, " +
                                        " count(distinct Case when length(l.locator)<4 then null else substring(l.locator,1,4) end) count_loc, " +
                                        " count(distinct Case when l.iota_id='NONE' then null else l.iota_id end) count_iota, " +
                                        " count(distinct Case when l.state_id=1 then null when coalesce(d.dxcc_number,1) not in (110,291) then null else l.state_id  end) count_state, " +
                                        " count(distinct Case when l.county_id='NONE' then null when coalesce(d.dxcc_number,1) not in (110,291) then null else l.county_id  end) count_county, " +
                                        " count(l.qso_id) count_qso, " +
                                        " b.band_desc " +
                                        " FROM tbl_logbook l inner join tbl_dxcc d on d.dxcc_id=l.dxcc_id " +
                                        " inner join tbl_band b on b.band_id=l.band_id " +
                                        " where l.qso_ok<>0 " +
                                        " and l.xband=0  " +
                                        " and l.prop_id <>11 and l.start_date between '" + value0 + "' and '" + value1 + "' " + value2 +
                                        "  group by b.band_desc,mode_id ) d on b.band_desc=d.band_desc group by " +
                                        " b.band_desc,mode_id,coalesce(d.count_dxcc,0),coalesce(d.count_loc,0),coalesce(d.count_iota,0),coalesce(d.count_county,0),coalesce(d.count_state,0),coalesce(d.count_qso,0) order by MHZ";

                        break;
                    // Same construction as the "s" branch, using length and substr, with a null
                    // mode_id coalesced to empty text in the outer select.
                    case "1097q":
                        answerString = " SELECT band_desc,coalesce(mode_id,'') as mode_id,count_dxcc,count_loc,count_iota,count_state,count_county,count_qso " +
                                        " FROM(" +
                                        " select MIN(b.MHz) MHz, 'ALL' band_desc,mode_id,coalesce(d.count_dxcc,0) count_dxcc,coalesce(d.count_loc,0) count_loc, " +
                                        " coalesce(d.count_iota,0) count_iota,coalesce(d.count_state,0) count_state,coalesce(d.count_county,0) count_county, " +
                                        " coalesce(d.count_qso,0) count_qso " +
                                        "  from (Select 0 MHZ) b inner join " +
                                        " (SELECT 0 MHZ,mode_id, count(distinct CASE WHEN d.dxcc_ref ='Q' then null else d.dxcc_ref end) count_dxcc," +
                                        " count(distinct Case when length(l.locator)<4 then null else substr(l.locator,1,4) end) count_loc, " +
                                        " count(distinct Case when l.iota_id='NONE' then null else l.iota_id end) count_iota, " +
                                        " count(distinct Case when l.state_id=1 then null when coalesce(d.dxcc_number,1) not in (110,291) then null else l.state_id  end) count_state, " +
                                        " count(distinct Case when l.county_id='NONE' then null when coalesce(d.dxcc_number,1) not in (110,291) then null else l.county_id  end) count_county, " +
                                        " count(l.qso_id) count_qso " +
                                        " FROM tbl_logbook l inner join tbl_dxcc d on d.dxcc_id=l.dxcc_id " +
                                        " where l.qso_ok<>0 " +
                                        " and l.xband=0 " +
                                        " and l.prop_id <>11 and l.start_date between '" + value0 + "' and '" + value1 + "' " + value2 + " group by mode_id) d on b.MHz=d.MHz " +
                                        " group by  mode_id,coalesce(d.count_dxcc,0),coalesce(d.count_loc,0),b.MHz,coalesce(d.count_iota,0),coalesce(d.count_county,0),coalesce(d.count_state,0),coalesce(d.count_qso,0) " +
                                        "      UNION " +
                                        " select MIN(b.MHz) MHz, b.band_desc,coalesce(d.mode_id,'') as mode_id,coalesce(d.count_dxcc,0) count_dxcc,coalesce(d.count_loc,0) count_loc, " +
                                        " coalesce(d.count_iota,0) count_iota,coalesce(d.count_state,0) count_state,coalesce(d.count_county,0) count_county, " +
                                        " coalesce(d.count_qso,0) count_qso " +
                                        " from tbl_band b left outer join (SELECT mode_id,count(distinct CASE WHEN d.dxcc_ref ='Q' then null else d.dxcc_ref end) count_dxcc, " +
                                        " count(distinct Case when length(l.locator)<4 then null else substr(l.locator,1,4) end) count_loc, " +
                                        " count(distinct Case when l.iota_id='NONE' then null else l.iota_id end) count_iota, " +
                                        " count(distinct Case when l.state_id=1 then null when coalesce(d.dxcc_number,1) not in (110,291) then null else l.state_id  end) count_state, " +
                                        " count(distinct Case when l.county_id='NONE' then null when coalesce(d.dxcc_number,1) not in (110,291) then null else l.county_id  end) count_county, " +
                                        " count(l.qso_id) count_qso, " +
                                        " b.band_desc " +
                                        " FROM tbl_logbook l inner join tbl_dxcc d on d.dxcc_id=l.dxcc_id " +
                                        " inner join tbl_band b on b.band_id=l.band_id " +
                                        " where l.qso_ok<>0 " +
                                        " and l.xband=0  " +
                                        " and l.prop_id <>11 and l.start_date between '" + value0 + "' and '" + value1 + "' " + value2 + " group by mode_id,b.band_desc ) d on b.band_desc=d.band_desc group by " +
                                        " b.band_desc,mode_id,coalesce(d.count_dxcc,0),coalesce(d.count_loc,0),coalesce(d.count_iota,0),coalesce(d.count_county,0),coalesce(d.count_state,0),coalesce(d.count_qso,0) ) b  ORDER BY MHz";

                        break;
                    // Returns awards of type value0 whose dxcc_number belongs to a DXCC entry with
                    // alternate reference value1. The GROUP BY removes repeats when several DXCC
                    // rows share that number.
                    case "1098s":
                    case "1098m":
                    case "1098q":
                        answerString = "SELECT award_id,award_type,award_name,a.dxcc_number " +
                                        "from tbl_award a inner join tbl_dxcc d on a.dxcc_number=d.dxcc_number " +
                                        " where award_type ='" + value0 + "' and d.alternate_ref='" + value1 + "'" +
                                        " group by award_id,award_type,award_name,a.dxcc_number order by award_id";
                        break;
                    // Returns unprinted queue entries, newest first by qso_id, with value0 as an
                    // extra AND condition and value1 as the row limit.
                    case "1099s":
                        answerString = "SELECT top " + value1 + " qso_id, callsign,locator,prop_id,band_desc, qsl_printed " +
                                        " FROM tbl_qsl where qsl_printed=0 " + value0 +
                                        " order by qso_id desc";
                        break;
                    case "1099m":
                    case "1099q":
                        answerString = "SELECT qso_id, callsign,locator,prop_id,band_desc, qsl_printed " +
                                        " FROM tbl_qsl where qsl_printed=0 " + value0 +
                                        " order by qso_id desc" +
                                        " limit " + value1;
                        break;
                    // QSO counts per CQ zone plus a row with zone -1 counting the distinct zones.
                    // value0 carries the WHERE clause in both halves, and the ordering puts the -1
                    // total ahead of zones numbered 0 and above.
                    case "1100s":
                        answerString = " Select top " + value1 + " dxcc_Cq as CQ_Zone, count(dxcc_Cq) as count_cq from tbl_logbook l inner join (SELECT prop_id prid, prop_name FROM tbl_prop) ppp on ppp.prid=prop_id " + value0 +
                                        " group by  dxcc_Cq " +
                                        " union " +
                                        "Select  -1 as CQ_Zone, count(distinct dxcc_Cq) as count_cq from tbl_logbook l inner join (SELECT prop_id prid, prop_name FROM tbl_prop) ppp on ppp.prid=prop_id " + value0 +
                                        "  order by CQ_Zone";
                        break;
                    // The "m" and "q" branch casts the zone to a signed number, wraps the total
                    // row in a derived table zz before the union, then orders and limits the
                    // combined rows.
                    case "1100q":
                    case "1100m":
                        answerString = " Select cast(dxcc_Cq as signed) as CQ_Zone, count(dxcc_Cq) as count_cq from tbl_logbook l inner join (SELECT prop_id prid, prop_name FROM tbl_prop) ppp on ppp.prid=prop_id " + value0 +
                                        " group by  dxcc_Cq " +
                                        " union " +
                                        " Select CQ_Zone,count_cq from ( "+
                                        "Select  -1 as CQ_Zone, count(distinct dxcc_Cq) as count_cq from tbl_logbook l inner join (SELECT prop_id prid, prop_name FROM tbl_prop) ppp on ppp.prid=prop_id " + value0 +
                                        " ) zz " +
                                        " group by CQ_Zone,count_cq "+
                                        "  order by CQ_Zone limit " + value1;
                        break;
                    // The same pair of queries for ITU zones, again with -1 as the total row.
                    case "1101s":
                        answerString = " Select top " + value1 + " dxcc_Itu as ITU_Zone, count(dxcc_Itu) as count_itu from tbl_logbook l inner join (SELECT prop_id prid, prop_name FROM tbl_prop) ppp on ppp.prid=prop_id " + value0 +
                                        " group by  dxcc_Itu " +
                                        " union " +
                                        "Select  -1 as ITU_Zone, count(distinct dxcc_Itu) as count_itu from tbl_logbook l inner join (SELECT prop_id prid, prop_name FROM tbl_prop) ppp on ppp.prid=prop_id " + value0 +
                                        "  order by ITU_Zone";
                        break;
                    case "1101q":
                    case "1101m":
                        answerString = " Select cast(dxcc_Itu as signed) as ITU_Zone, count(dxcc_Itu) as count_itu from tbl_logbook l inner join (SELECT prop_id prid, prop_name FROM tbl_prop) ppp on ppp.prid=prop_id " + value0 +
                                        " group by  dxcc_Itu " +
                                        " union " +
                                        "Select ITU_Zone,count_itu from (Select -1 as ITU_Zone, count(distinct dxcc_Itu) as count_itu from tbl_logbook l inner join (SELECT prop_id prid, prop_name FROM tbl_prop) ppp on ppp.prid=prop_id " + value0 +
                                        ") zz " +
                                        " group by ITU_Zone,count_itu " +
                                        "  order by ITU_Zone limit " + value1;
                        break;
                    // Returns QSOs whose qrb is below 1, each with its locator and the home
                    // locator, in the shape of case 1034.
                    case "1102s":
                    case "1102m":
                    case "1102q":
                        answerString = @"Select l.qso_id,l.locator, h.locator homeloc from tbl_logbook l inner join tbl_home h on h.callsign_id=l.HomeCall_ID where l.qrb<1";
                        break;

                    // Returns QSOs that have no WAB value, a locator not ending in MM, and one of
                    // the listed DXCC references. Each row carries the locator stored in
                    // tbl_dxcallsign for the same callsign and locator, or empty text when there
                    // is none.
                    case "1103s":
                    case "1103m":
                    case "1103q":
                        answerString = @"SELECT l.qso_id,l.locator, l.callsign,coalesce(d.loc,'') loc,l.dxcc_ref FROM tbl_logbook l left outer join tbl_dxcallsign d on l.callsign=d.callsign and l.locator=d.loc where l.wab='' and l.dxcc_ref in ('EI','G','GD','GU','GJ','GW','GM','GM/S','GI') and l.locator<>'' and l.locator not like '%MM'";
                        break;

                    // One line of text per QSO in the column mmm_contrib: hour and minute,
                    // callsign, locator, and qrb rounded to whole kilometres with km appended. A
                    // qrb of 123.6 gives 124km. value0 carries the WHERE and ORDER BY text. This
                    // branch caps the output at 10000 rows and pads hour and minute with leading
                    // zeros itself.
                    case "1104s":
                        answerString = "SELECT top 10000 right('00'+cast(DATEPART(hh,l.start_date) as varchar(2)),2)+':'+right('00'+cast(DATEPART(n,l.start_date) as varchar(2)),2)+ ' '+ l.callsign+' '+l.locator +' '+cast(cast(round(l.qrb,0) as int) as varchar(10))+'km' 'mmm_contrib' FROM tbl_logbook l inner join tbl_prop p on l.prop_id=p.prop_id " + value0;
                        break;
                    // Builds the same line with DATE_FORMAT and concat.
                    case "1104m":
                        answerString = "SELECT concat(cast(DATE_FORMAT(l.start_date,'%H:%i') as char) , ' ' , l.callsign, ' ' ,l.locator , ' ' ,cast(round(l.qrb,0) as char),'km') 'mmm_contrib' FROM tbl_logbook l inner join tbl_prop p on l.prop_id=p.prop_id " + value0;
                        break;
                    // Builds the same line with strftime and ||.
                    case "1104q":
                        answerString = @"SELECT  strftime('%H:%M',l.start_date) || ' ' || l.callsign || ' ' || l.locator || ' ' || cast(round(l.qrb,0) as int) || 'km'   as 'mmm_contrib' FROM tbl_logbook l inner join tbl_prop p on l.prop_id=p.prop_id " + value0;
                        break;
                    // The queue build of case 1051, driven by qsl_rx instead of qsl_tx.
                    case "1105s":
                    case "1105m":
                    case "1105q":
                        answerString = " insert into  tbl_qsl (" +
                                       "qso_id,callsign,locator,prop_id,band_desc,qsl_printed) " + STRING_THINGS.GetVb_CrLf +
                                       " SELECT l.qso_id,l.callsign,l.locator,l.prop_id,b.band_desc,l.qsl_tx qsl_printed FROM tbl_logbook l INNER JOIN tbl_band b " + STRING_THINGS.GetVb_CrLf +
                                       " ON b.band_id=l.band_id LEFT OUTER JOIN tbl_qsl o ON o.qso_id=l.qso_id WHERE l.qsl_rx<>0 and l.no_qsl=0 and o.qso_id is null group by l.qso_id,l.callsign,l.locator,l.prop_id,b.band_desc,l.qsl_tx " + value0;
                        break;
                    // Returns the first and last start_date in the log. The qso_id is not null
                    // test provides a WHERE clause, so value0 only needs to add AND conditions.
                    case "1106s":
                    case "1106m":
                    case "1106q":
                        answerString = "SELECT min(l.start_date) as min_start, max(l.start_date) as max_start FROM tbl_logbook l where l.qso_id is not null " + value0;
                        break;
                    case "1107s":
                    case "1107m":
                    case "1107q":
                        answerString = "SELECT state_ref from tbl_state where state_id=" + value0;
                        break;
                    // Returns the date, callsign, frequency and reports of QSO value0.
                    case "1108s":
                    case "1108m":
                    case "1108q":
                        answerString = "SELECT l.start_date ,l.callsign ,l.freq,l.rst_out,l.rst_in FROM tbl_logbook l where qso_id=" + value0;
                        break;
                    // Returns the home station, locator, frequency, contest and propagation code
                    // of the newest QSO by start_date.
                    case "1109s":
                        answerString = " Select top 1 h.callsign ,h.locator,l.freq,l.contest_id,p.prop_LM FROM tbl_logbook l INNER JOIN tbl_home h on h.callsign_id=l.homecall_id INNER JOIN tbl_prop p on p.prop_id=l.prop_id ORDER BY start_date DESC";
                        break;
                    case "1109m":
                    case "1109q":
                        answerString = "Select h.callsign ,h.locator,l.freq,l.contest_id,p.prop_LM FROM tbl_logbook l INNER JOIN tbl_home h on h.callsign_id=l.homecall_id  INNER JOIN tbl_prop p on p.prop_id=l.prop_id ORDER BY start_date DESC Limit  1";
                        break;
                    // Returns the callsigns logged in contest value0 with freq between value1 and
                    // value2 inclusive.
                    case "1110s":
                    case "1110m":
                    case "1110q":
                        answerString = "SELECT callsign as ctestCall from tbl_logbook where contest_id=" + value0 + " and freq between " + value1 + " and " + value2;
                        break;
                    // Clears opname wherever it just repeats the callsign.
                    case "1111s":
                    case "1111m":
                    case "1111q":
                        answerString = "update tbl_dxcallsign set opname='' where opname=callsign";
                        break;
                    // The same clean-up for op_name in the log.
                    case "1112s":
                    case "1112m":
                    case "1112q":
                        answerString = "update tbl_logbook set op_name='' where op_name=callsign";
                        break;
                    // Fills an empty opname of callsign value0 with value1; names already present
                    // are left alone.
                    case "1113q":
                    case "1113s":
                    case "1113m":
                        answerString = "update tbl_dxcallsign set opname='" + value1 + "' where callsign='" + value0 + "' and opname=''";
                        break;
                    case "1114q":
                    case "1114s":
                    case "1114m":
                        answerString = "update tbl_logbook set op_name='" + value1 + "' where callsign='" + value0 + "' and op_name=''";
                        break;
                    // Lists callsigns whose log op_name is set while the stored opname is empty,
                    // latest QSO first.
                    case "1115s":
                    case "1115m":
                    case "1115q":
                        answerString = "Select l.callsign as call_lookup,l.op_name as op_lookup,max(l.start_date) as start_date " + STRING_THINGS.GetVb_CrLf +
                                        "FROM tbl_logbook l inner join tbl_dxcallsign c ON l.callsign=c.callsign " + STRING_THINGS.GetVb_CrLf +
                                        "where l.op_name<>'' and c.opname=''  group by l.callsign,l.op_name " + STRING_THINGS.GetVb_CrLf +
                                        "order by max(l.start_date) desc";

                        break;
                    // The reverse of case 1115: stored names that the log lacks, newest record
                    // first.
                    case "1116s":
                    case "1116m":
                    case "1116q":
                        answerString = "Select c.callsign as call_lookup,c.opname as op_lookup, max(c.record_date) as record_date   FROM " + STRING_THINGS.GetVb_CrLf +
                                        "tbl_logbook l inner join tbl_dxcallsign c ON l.callsign=c.callsign where " + STRING_THINGS.GetVb_CrLf +
                                        "l.op_name=''  and c.opname<>'' group by c.callsign,c.opname order by max(c.record_date) desc";
                        break;
                    // Only the "q" branch creates tbl_qsl_extra; the "s" and "m" branches add its
                    // last three columns to an existing table. The flag columns default to N and
                    // the via columns to B.
                    case "1117q":
                        answerString = "CREATE TABLE  tbl_qsl_extra ( " + STRING_THINGS.GetVb_CrLf +
                         "  qso_id int(11) NOT NULL, " + STRING_THINGS.GetVb_CrLf +
                         "  eqsl_qslrdate datetime DEFAULT NULL, " + STRING_THINGS.GetVb_CrLf +
                         "  eqsl_qslsdate datetime DEFAULT NULL, " + STRING_THINGS.GetVb_CrLf +
                         "  eqsl_qsl_rcvd char(1) NOT NULL DEFAULT 'N', " + STRING_THINGS.GetVb_CrLf +
                         "  eqsl_qsl_sent char(1) NOT NULL DEFAULT 'N', " + STRING_THINGS.GetVb_CrLf +
                         "  lotw_qslrdate datetime DEFAULT NULL, " + STRING_THINGS.GetVb_CrLf +
                         "  lotw_qslsdate datetime DEFAULT NULL, " + STRING_THINGS.GetVb_CrLf +
                         "  lotw_qsl_rcvd char(1) NOT NULL DEFAULT 'N', " + STRING_THINGS.GetVb_CrLf +
                         "  lotw_qsl_sent char(1) NOT NULL DEFAULT 'N', " + STRING_THINGS.GetVb_CrLf +
                         "  qslrdate datetime DEFAULT NULL, " + STRING_THINGS.GetVb_CrLf +
                         "  qslsdate datetime DEFAULT NULL, " + STRING_THINGS.GetVb_CrLf +
                         "  qsl_rcvd_via char(1) NOT NULL DEFAULT 'B', " + STRING_THINGS.GetVb_CrLf +
                         "  qsl_sent_via char(1) NOT NULL DEFAULT 'B', " + STRING_THINGS.GetVb_CrLf +
                         "  qsl_comments  varchar(240) DEFAULT NULL, " + STRING_THINGS.GetVb_CrLf +
                         "  credit_submitted  varchar(1000) DEFAULT NULL, " + STRING_THINGS.GetVb_CrLf +
                         "  credit_granted  varchar(1000) DEFAULT NULL, " + STRING_THINGS.GetVb_CrLf +
                         "  PRIMARY KEY (qso_id) )";
                        break;
                    case "1117s":
                        answerString = "alter table tbl_qsl_extra add qsl_comments varchar(240), " +
                                         "credit_submitted varchar(1000)" +
                                         ",credit_granted varchar(1000)";
                        break;
                    case "1117m":
                        answerString = "alter table tbl_qsl_extra add column qsl_comments varchar(240)," +
                                         "add column credit_submitted varchar(1000) " +
                                         ",add column credit_granted varchar(1000)";
                        break;
                    // The logbook listing of case 1015 with the QSL extra columns. The left join
                    // leaves those columns null for QSOs without a tbl_qsl_extra row. value0
                    // carries the WHERE clause and value1 the row limit.
                    case "1118s":
                        answerString = "SELECT TOP " + value1 + " start_date,callsign, locator, rst_in, rst_out, nr_in, nr_out, freq, eqsl_qslrdate, eqsl_qslsdate, eqsl_qsl_rcvd, eqsl_qsl_sent, lotw_qslrdate, lotw_qslsdate, " + STRING_THINGS.GetVb_CrLf +
                                       "lotw_qsl_rcvd, lotw_qsl_sent, qslrdate, qslsdate, qsl_rcvd_via, qsl_sent_via, qsl_comments,credit_submitted,credit_granted, " + STRING_THINGS.GetVb_CrLf +
                                       "xband,mode_id,pwr,ppp.prop_name prop, qso_ok,qrb, l.qso_id as qso_id,HomeCall_ID,qsl_req,qsl_tx,qsl_rx,no_qsl,DxManager,iota_id,county_id,state_id,contest_id,dxcc_Cq,dxcc_Itu,WAB,equipment_id,award_type1,award_id1,award_type2,award_id2,award_type3,award_id3,award_type4,award_id4,award_type5,award_id5,contest_id,contest_extra,dxcc_ref,mode_2" +
                                        " FROM tbl_logbook l INNER JOIN (SELECT prop_id prid, prop_name FROM tbl_prop) ppp on ppp.prid=prop_id left outer join tbl_qsl_extra ee on l.qso_id=ee.qso_id  " + value0 + " ORDER BY start_date DESC ";
                        break;
                    case "1118q":
                    case "1118m":
                        answerString = "SELECT  start_date,callsign, locator, rst_in, rst_out, nr_in, nr_out, freq, eqsl_qslrdate, eqsl_qslsdate, eqsl_qsl_rcvd, eqsl_qsl_sent, lotw_qslrdate, lotw_qslsdate, " + STRING_THINGS.GetVb_CrLf +
                                       "lotw_qsl_rcvd, lotw_qsl_sent, qslrdate, qslsdate, qsl_rcvd_via, qsl_sent_via, qsl_comments,credit_submitted,credit_granted, " + STRING_THINGS.GetVb_CrLf +
                                       "xband,mode_id,pwr,ppp.prop_name prop, qso_ok,qrb, l.qso_id as qso_id,HomeCall_ID,qsl_req,qsl_tx,qsl_rx,no_qsl,DxManager,iota_id,county_id,state_id,contest_id,dxcc_Cq,dxcc_Itu,WAB,equipment_id,award_type1,award_id1,award_type2,award_id2,award_type3,award_id3,award_type4,award_id4,award_type5,award_id5,contest_id,contest_extra,dxcc_ref,mode_2 " +
                                        " FROM tbl_logbook l INNER JOIN (SELECT prop_id prid, prop_name FROM tbl_prop) ppp on ppp.prid=prop_id left outer join tbl_qsl_extra ee on l.qso_id=ee.qso_id " + value0 + " ORDER BY start_date DESC Limit " + value1;
                        break;
                    // Returns raw tbl_qsl_extra rows, with value0 as the clause and value1 as the
                    // limit.
                    case "1119s":
                        answerString = "SELECT TOP " + value1 + " qso_id, eqsl_qslrdate, eqsl_qslsdate, eqsl_qsl_rcvd, eqsl_qsl_sent, lotw_qslrdate, lotw_qslsdate, " + STRING_THINGS.GetVb_CrLf +
                                      "lotw_qsl_rcvd, lotw_qsl_sent, qslrdate, qslsdate, qsl_rcvd_via, qsl_sent_via, qsl_comments,credit_submitted,credit_granted  " + STRING_THINGS.GetVb_CrLf +
                                      " from tbl_qsl_extra ee " + value0;


                        break;
                    case "1119q":
                    case "1119m":
                        answerString = "SELECT qso_id, eqsl_qslrdate, eqsl_qslsdate, eqsl_qsl_rcvd, eqsl_qsl_sent, lotw_qslrdate, lotw_qslsdate, " + STRING_THINGS.GetVb_CrLf +
                                      "lotw_qsl_rcvd, lotw_qsl_sent, qslrdate, qslsdate, qsl_rcvd_via, qsl_sent_via, qsl_comments,credit_submitted,credit_granted  " + STRING_THINGS.GetVb_CrLf +
                                      "from tbl_qsl_extra ee " + value0 + " Limit " + value1;

                        break;
                    // Returns the lowest qso_id for callsign pattern value0, start date between
                    // value1 and value2, and freq between value3 and value4. MIN over no rows
                    // returns a null qso_id rather than no row.
                    case "1120q":
                    case "1120m":
                    case "1120s":
                        answerString = "SELECT  min(qso_id) as qso_id FROM tbl_logbook where callsign like '" + value0 + "' and start_date between '" + value1 + "' and '" + value2 + "' AND freq between " + value3 + " and " + value4 + " and qso_ok<>0";
                        break;
                    // Same text as the "a" branch of case 36.
                    case "1121a":
                        answerString = (" Select TOP " + value4 + " Spot_Date, Spot_Call1, spot_loc1, Spot_Call2, spot_loc2, Spot_Freq, Spot_Detail, Spot_Mode from tblallspots WHERE spot_Date between #" + value1 + "# and #" + value2 + "#  AND " + value0 + "  AND len(IIf(IsNull(Spot_Loc1),'',Spot_Loc1))>0 and len(IIf(IsNull(Spot_Loc2),'',Spot_Loc2))>0 AND SPOT_MODE like '" + value3 + "' ORDER BY spot_Date  DESC ").Replace("AND SPOT_MODE like '%'", "");
                        break;

                    // Logbook QSOs in the spot layout of case 36, with the window value1 to value2
                    // and mode pattern value3 matched against prop_lm. Every Spot_Freq in value0
                    // is renamed freq, so a filter written for tblallspots works on tbl_logbook:
                    // Spot_Freq>=144 becomes freq>=144. The rename is case-sensitive, and a null
                    // value0 throws, so the method returns an empty string. A mode pattern of "%"
                    // is kept here and matches any non-null prop_lm.
                    case "1121s":
                        answerString = " Select TOP " + value4 + " " +
                                        "l.start_date as Spot_Date,h.callsign as Spot_Call1,h.locator as spot_loc1,l.callsign as Spot_Call2,l.locator as spot_loc2 " +
                                        ",l.freq as Spot_Freq,concat(h.callsign,': ',cast(round(l.freq*1000,1) as varchar),' ',l.callsign,' ',h.locator,'<', p.prop_lm, '>',l.locator,' ',l.remarks) as Spot_Detail,p.prop_lm as Spot_Mode " +
                                        "FROM tbl_logbook l inner join tbl_home h on h.callsign_id=l.homecall_id inner join tbl_prop p on l.prop_id=p.prop_id where l.start_date between '" + value1 + "' and '" + value2 + "' AND " + value0.Replace("Spot_Freq","freq") + " AND len(coalesce(h.locator,''))>0 and len(coalesce(l.locator,''))>0 AND  p.prop_lm like '" + value3 + "' ORDER BY l.start_date  DESC";
                        break;
                    // Same query using concat without a cast, length, and LIMIT value4.
                    case "1121m":
                        answerString = " SELECT " +
                                        "l.start_date as Spot_Date,h.callsign as Spot_Call1,h.locator as spot_loc1,l.callsign as Spot_Call2,l.locator as spot_loc2 " +
                                        ",l.freq as Spot_Freq,concat(h.callsign,': ',round(l.freq*1000,1),' ',l.callsign,' ',h.locator,'<', p.prop_lm, '>',l.locator,' ',l.remarks) as Spot_Detail,p.prop_lm as Spot_Mode " +
                                        "FROM tbl_logbook l inner join tbl_home h on h.callsign_id=l.homecall_id inner join tbl_prop p on l.prop_id=p.prop_id where l.start_date between '" + value1 + "' and '" + value2 + "' AND " + value0.Replace("Spot_Freq", "freq") + " AND length(coalesce(h.locator,''))>0 and length(coalesce(l.locator,''))>0 AND  p.prop_lm like '" + value3 + "' ORDER BY l.start_date  DESC limit " + value4;
                        break;
                    // Same query using || concatenation and LIMIT value4.
                    case "1121q":
                        answerString = " SELECT " +
                                        "l.start_date as Spot_Date,h.callsign as Spot_Call1,h.locator as spot_loc1,l.callsign as Spot_Call2,l.locator as spot_loc2 " +
                                        ",l.freq as Spot_Freq,h.callsign||': '||round(l.freq*1000,1)||' '||l.callsign||' '||h.locator||'<'|| p.prop_lm|| '>'||l.locator||' '||l.remarks as Spot_Detail,p.prop_lm as Spot_Mode " +
                                        "FROM tbl_logbook l inner join tbl_home h on h.callsign_id=l.homecall_id inner join tbl_prop p on l.prop_id=p.prop_id where l.start_date between '" + value1 + "' and '" + value2 + "' AND " + value0.Replace("Spot_Freq", "freq") + " AND length(coalesce(h.locator,''))>0 and length(coalesce(l.locator,''))>0 AND  p.prop_lm like '" + value3 + "' ORDER BY l.start_date  DESC limit " + value4;
                        break;
                    // Returns the propagation id and code for prop_id value0.
                    case "1122s":
                    case "1122m":
                    case "1122q":
                        answerString = "SELECT prop_id,prop_lm FROM tbl_prop where prop_id=" + value0;
                        break;

                    #endregion
                    // An unmatched key leaves answerString empty, so the caller gets strEndChar
                    // alone. An empty-string return therefore signals an exception, not an unknown
                    // key.
                    default:
                        break;
                }
                // Trim removes the leading space many statements start with, and any trailing
                // whitespace, before the terminator is added. A statement therefore ends in a
                // single strEndChar unless its own text already ended with one.
                answerString = answerString.Trim() + strEndChar;

            }
            catch (Exception ex)
            {
                // Logs the key and all ten values together with the exception, then returns an
                // empty string. Long or multi-line values appear in the log exactly as given.
                ERROR_THINGS er = new ERROR_THINGS();
                er.ERR_HND("SQST.SET_SQL(" + db_type + "|" + value0 + "|" + value1 + "|" + value2 + "|" + value3 + "|" + value4 + "|" + value5 + "|" + value6 + "|" + value7 + "|" + value8 + "|" + value9 + " --" + ex.ToString() + ")");
                return "";


            }
            return answerString;

        }

        /// <summary>
        /// Formats a DateTime as fourteen digits: year, month, day, hour, minute and second, each
        /// zero-padded, so month 3 becomes 03 and year 987 becomes 0987.
        /// CONVERT_WEB_SQL_FRIENDLY_DATE splits this same layout back apart.
        /// </summary>
        public string CREATE_DATE_STRING(DateTime dateToDo)
        {

            //CREATE A STRING IN THE FORMAT yearMonthDayHourMinSecond
            try
            {
                // PadLeft only widens and never shortens. DateTime years run from 1 to 9999, so
                // the year always fits four places and the string stays fourteen characters long.
                return dateToDo.Year.ToString().PadLeft(4, dtChar)
                                    + dateToDo.Month.ToString().PadLeft(2, dtChar)
                                    + dateToDo.Day.ToString().PadLeft(2, dtChar)
                                    + dateToDo.Hour.ToString().PadLeft(2, dtChar)
                                    + dateToDo.Minute.ToString().PadLeft(2, dtChar)
                                    + dateToDo.Second.ToString().PadLeft(2, dtChar);
            }
            catch (Exception ex)
            {
                ERROR_THINGS er = new ERROR_THINGS();
                er.ERR_HND("CREATE_DATE_STRING(" + dateToDo.ToString() + " - " + ex.ToString() + ")");
                return "";

            }


        }

        /// <summary>
        /// Formats hour, minute and second as two-digit fields joined by colonS: 7, 5 and 3 give
        /// 07:05:03, and a colonS of "" gives 070503. The values are not range-checked, so 123
        /// stays three digits and -5 stays -5, because PadLeft never shortens.
        /// </summary>
        public string CREATE_SQL_FRIENDLY_TIME(int hr, int mn, int sc, string colonS = ":")
        {
            //create a sql friendly time string
            //16:11:03
            // if hr min or sec are created with one character (eg 1) make it two characters eg 1 -(01)
            //colon is used to seperate the two
            //hr colon min colon sec
            try
            {
                return hr.ToString().PadLeft(2, dtChar)
                    + colonS
                    + mn.ToString().PadLeft(2, dtChar)
                    + colonS
                    + sc.ToString().PadLeft(2, dtChar);
            }
            catch (Exception er)
            {
                // On failure this returns a midnight time string, whereas the date helpers return
                // an empty string.
                ERROR_THINGS hg = new ERROR_THINGS();
                hg.ERR_HND("SQST.CREATE_SQL_FRIENDLY_TIME(" + er.ToString() + ")");
                return "00:00:00";

            }
        }

        //Convert 1
        public string CHECK_DATE_AND_RETURN_FRIENDLY(string datechk, string db_type)
        {
            try
            {
                // The comparison with "a" is exact: "a" selects # as the delimiter, and any other
                // value, including "A", selects the apostrophe. SET_SQL, by contrast, lower-cases
                // its keys.
                if (db_type == "a")
                {
                    db_type = "#";
                }
                else
                {
                    db_type = "'";
                }
                // Only text that STRING_THINGS.IS_DATE accepts is converted. It is then parsed
                // with Convert.ToDateTime, which uses the current culture, and written back as
                // YYYY-MM-DD hh:mm:ss between the delimiters.
                if (STRING_THINGS.IS_DATE(datechk))
                {
                    return db_type + CREATE_SQL_FRIENDLY_DATE((Convert.ToDateTime(datechk)),"-"," ",":",true) + db_type;
                }
                // Returns the bare word Null, not an empty string, so the result can be pasted
                // into SQL as either a date literal or a NULL without extra quoting. The catch
                // returns the same word.
                return "Null";
            }
            catch (Exception er)
            {
                ERROR_THINGS hg = new ERROR_THINGS();
                hg.ERR_HND("SQST.CHECK_DATE_AND_RETURN_FRIENDLY(" + er.ToString() + ")");
                return "Null";

            }
        }
        //Convert 2
        public string CREATE_SQL_FRIENDLY_DATE(DateTime dateToDo, string minusS = "-", string spaceS = " ", string colonS = ":", bool incTime = true)
        {
            //CREATE A STRING IN THE FORMAT YYYY-MM-DD hh:mm:ss
            //minusS allows us to replace the - 
            //spaceS allows us to replace the space
            //colonS allows us to replace the : 

            try
            {
                // Builds the date part with minusS between year, month and day. Passing "" for
                // minusS, spaceS and colonS yields YYYYMMDDhhmmss, the same layout as
                // CREATE_DATE_STRING.
                string answer = "";
                answer = dateToDo.Year.ToString().PadLeft(4, dtChar)
                                    + minusS + dateToDo.Month.ToString().PadLeft(2, dtChar)
                                    + minusS + dateToDo.Day.ToString().PadLeft(2, dtChar);
                // With incTime false the result stops after the day: ten characters with the
                // default separator.
                if (incTime)
                {
                    answer = answer + spaceS
                                    + dateToDo.Hour.ToString().PadLeft(2, dtChar)
                                    + colonS + dateToDo.Minute.ToString().PadLeft(2, dtChar)
                                    + colonS + dateToDo.Second.ToString().PadLeft(2, dtChar);
                }
                return answer;

            }
            catch (Exception er)
            {
                ERROR_THINGS hg = new ERROR_THINGS();
                hg.ERR_HND("SQST.CREATE_SQL_FRIENDLY_DATE(" + er.ToString() + ")");
                return "";

            }



        }
        //Convert 3
        public string CREATE_ADI_FRIENDLY_DATE(DateTime dateToDo, bool date_or_time)
        {
            //CREATE A STRING IN THE FORMAT YYYYMMDD OR hhmmss
            try
            {
                // true gives the eight-digit date YYYYMMDD and false the six-digit time hhmmss,
                // with no separators in either case. Failures are logged under the same label as
                // CREATE_SQL_FRIENDLY_DATE.
                if (date_or_time)
                {
                    return dateToDo.Year.ToString().PadLeft(4, dtChar)
                                        + dateToDo.Month.ToString().PadLeft(2, dtChar)
                                        + dateToDo.Day.ToString().PadLeft(2, dtChar);
                }
                else
                {
                    return dateToDo.Hour.ToString().PadLeft(2, dtChar)
                                        + dateToDo.Minute.ToString().PadLeft(2, dtChar)
                                        + dateToDo.Second.ToString().PadLeft(2, dtChar);
                }
                

            }
            catch (Exception er)
            {
                ERROR_THINGS hg = new ERROR_THINGS();
                hg.ERR_HND("SQST.CREATE_SQL_FRIENDLY_DATE(" + er.ToString() + ")");
                return "";

            }



        }

        //Convert 4
        public string CREATE_SQL_FRIENDLY_DATE_ENCAPS(DateTime dateToDo, string db_type, string minusS = "-", string spaceS = " ", string colonS = ":")
        {
            //CREATE A STRING IN THE FORMAT YYYY-MM-DD hh:mm:ss
            //minusS allows us to replace the - 
            //spaceS allows us to replace the space
            //colonS allows us to replace the : 
            //encaps allows us to create a format/string encapsulated round with ' or #
            if (db_type == "a")
            {
                // The delimiter is chosen from the db_type argument here, not from the shared
                // connection type as in DATE_ENCAPS, so a caller can format for a connection other
                // than the active one. "a" gives # and anything else an apostrophe.
                db_type = "#";
            }
            else
            {
                db_type = "'";
            }
            try
            {
                // The time is included unconditionally; the three separator arguments work as in
                // CREATE_SQL_FRIENDLY_DATE.
                return db_type + dateToDo.Year.ToString().PadLeft(4, dtChar)
                                    + minusS + dateToDo.Month.ToString().PadLeft(2, dtChar)
                                    + minusS + dateToDo.Day.ToString().PadLeft(2, dtChar)
                                    + spaceS + dateToDo.Hour.ToString().PadLeft(2, dtChar)
                                    + colonS + dateToDo.Minute.ToString().PadLeft(2, dtChar)
                                    + colonS + dateToDo.Second.ToString().PadLeft(2, dtChar) + db_type;
            }
            catch (Exception er)
            {
                ERROR_THINGS hg = new ERROR_THINGS();
                hg.ERR_HND("SQST.CREATE_SQL_FRIENDLY_DATE(" + er.ToString() + ")");
                return "";

            }



        }

        //Convert 5
        public string DATE_ENCAPS(string db_type)
        {
            //ENCAPSULATE A DATE WITH THE RELEVANT FORMAT
            try
            {
                // Reads the shared ADO_BASE.GetCon.strDatabaseType and compares it exactly with
                // "a": a match gives #, anything else an apostrophe, so the delimiter follows the
                // active connection. If reading the connection throws, the catch answers with the
                // apostrophe.
                if (ADO_BASE.GetCon.strDatabaseType == "a")
                {
                    return "#";
                }
                else
                {
                    return "'";
                }
            }
            catch (Exception er)
            {
                ERROR_THINGS hg = new ERROR_THINGS();
                hg.ERR_HND("SQST.DATE_ENCAPS(" + er.ToString() +")");
                return "'";

            }

        }

        //Convert 6
        public string DBL_FIX(string db_type, double dubl)
        {
            //CONVERT A DOUBLE TO STRING FIX TYPE
            try
            {
                // Lower-casing lets "M" and "Q" take the same path as "m" and "q".
                db_type = db_type.ToLower();
                // For "m" and "q" the number goes through STRING_THINGS.NUMBER_TO_STR with a
                // pattern of 16 integer and 15 fraction digits, and every comma is then turned
                // into a dot, so a culture that writes decimal commas still yields a dot in the
                // SQL text.
                if (db_type == "m") { return STRING_THINGS.NUMBER_TO_STR(dubl, "0000000000000000.000000000000000").Replace(",", "."); }
                if (db_type == "q") { return STRING_THINGS.NUMBER_TO_STR(dubl, "0000000000000000.000000000000000").Replace(",", "."); }
                // Other types get the default double ToString, which follows the current culture
                // and is not padded.
                return dubl.ToString();
            }
            catch (Exception)
            {
                // Any failure returns the text 0 without logging.
                return "0";
            }

        }

        //Convert 7
        public string CONVERT_WEB_SQL_FRIENDLY_DATE(string dateToDo, bool return_on_error_now, string minusS = "-", string spaceS = " ", string colonS = ":")
        {
            //CONSTRUCT A DATE THAT CONVERTS A STRING  YYYYMMDDHHMMSS  TO YYYY-MM-DD hh:mm:ss
            // minus s is used to replace the leading - in the construced date
            // space s is used to replace the space
            // colon s is used to replace the :
            //WE PASS MINUSS SPACE COLON MINUSS SPACE COLON TO ALLOW US TO TO GENERATE DIFFERENT SEPERATORS
            ERROR_THINGS ERRHND = new ERROR_THINGS();
            // The error handler is created before the try block, so every failure path below, the
            // catch included, can log through it.
            try
            {
                string answer = "";
                // Only a fourteen-character input is split. The slices take characters 0-3, 4-5,
                // 6-7, 8-9, 10-11 and 12-13, so YYYYMMDDhhmmss becomes YYYY-MM-DD hh:mm:ss with
                // the default separators. The characters themselves are not checked here; that is
                // left to IS_DATE below.
                if (dateToDo.Length == 14)
                {
                    answer = dateToDo.Substring(0, 4);
                    answer = answer + minusS;
                    answer = answer + dateToDo.Substring(4, 2);
                    answer = answer + minusS;
                    answer = answer + dateToDo.Substring(6, 2);
                    answer = answer + spaceS;
                    answer = answer + dateToDo.Substring(8, 2);
                    answer = answer + colonS;
                    answer = answer + dateToDo.Substring(10, 2);
                    answer = answer + colonS;
                    answer = answer + dateToDo.Substring(12, 2);

                }
                else
                {
                    // Any other length either falls back to the current UTC time in the same
                    // layout, when return_on_error_now is true, or logs and returns an empty
                    // string.
                    if (return_on_error_now)
                    {
                        return CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow,minusS,spaceS,colonS);
                    }
                    else
                    {
                        ERRHND.ERR_HND("SQST.CONVERT_WEB_SQL_FRIENDLY_DATE(" + dateToDo.ToString() + " - error)");
                        return "";
                    }
                }


                // The assembled text is kept only if STRING_THINGS.IS_DATE accepts it. A rejected
                // string takes the same fallback as a wrong length.
                if (STRING_THINGS.IS_DATE(answer))
                {
                    return answer;
                }
                else
                {
                    if (return_on_error_now)
                    {
                        return CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow,minusS,spaceS,colonS);
                    }
                    else
                    {
                        ERRHND.ERR_HND("SQST.CONVERT_WEB_SQL_FRIENDLY_DATE(" + dateToDo.ToString() + " - error)");
                        return "";
                    }
                }
            }
            catch (Exception er)
            {
                // A null dateToDo throws at Length and lands here. The inner try catches the
                // second failure, from dateToDo.ToString on the logging path, so the method
                // returns a string instead of throwing.
                try
                {
                    if (return_on_error_now)
                    {
                        return CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow,minusS,spaceS,colonS);
                    }
                    else
                    {

                        ERRHND.ERR_HND("SQST.CONVERT_WEB_SQL_FRIENDLY_DATE(" + dateToDo.ToString() + " - " + er.ToString() + ")");
                        return "";
                    }
                }
                catch
                {
                    return "";

                }

            }



        }

        //Convert 8
        public string REPLACE_CR_TO_STR_BR(string strData, int ReturnCrLf)
        {
            //ADJUST / REMOVE CARRIAGE RETURNS
            try
            {
                //IF RETURNCONSTANT IS 1 THEN WE ARE CONVERTING BR TO CRLF
                //IF RETURNCONSTANT IS 99 THEN WE ARE REMOVING CR, LF AND CRLF
                if (ReturnCrLf == 1)
                {
                    // Mode 1 turns each upper-case <BR> into a CR LF pair; other spellings such as
                    // <br> are left unchanged.
                    strData = strData.Replace("<BR>", STRING_THINGS.GetVb_CrLf);
                }
                else if (ReturnCrLf == 99)
                {
                    // Mode 99 strips line breaks: CR LF is removed first, then LF CR, then single
                    // CR and single LF.
                    strData = strData.Replace(STRING_THINGS.GetVb_CrLf, "");
                    strData = strData.Replace(STRING_THINGS.GetVb_Lf + STRING_THINGS.GetVb_Cr, "");
                    strData = strData.Replace(STRING_THINGS.GetVb_Cr, "");
                    strData = strData.Replace(STRING_THINGS.GetVb_Lf, "");
                }
                else
                {
                    // Any other mode converts breaks to <BR>. The two-character pairs are replaced
                    // before the single characters, so a CR LF pair becomes one <BR> rather than
                    // two: a, CR LF, b, CR, c becomes a<BR>b<BR>c.
                    strData = strData.Replace(STRING_THINGS.GetVb_CrLf, "<BR>");
                    strData = strData.Replace(STRING_THINGS.GetVb_Lf + STRING_THINGS.GetVb_Cr, "<BR>");
                    strData = strData.Replace(STRING_THINGS.GetVb_Cr, "<BR>");
                    strData = strData.Replace(STRING_THINGS.GetVb_Lf, "<BR>");
                }
                return strData;

            }
            catch (Exception er)
            {
                ERROR_THINGS hg = new ERROR_THINGS();
                hg.ERR_HND("SQST.REPLACE_CR_TO_STR_BR(" + strData.Replace(STRING_THINGS.GetVb_CrLf, "") + " - " + er.ToString() + ")");
                return "";

            }
        }

        //Convert 9
        public string PAD_QUOTES(string strQuotes)
        {
            // Turns the typographic single quotes and the characters with codes 147 and 148 into
            // the apostrophe (character 39), then doubles every apostrophe so the text can sit
            // inside a single-quoted SQL literal, then turns backslashes into forward slashes. The
            // conversions run before the doubling, so converted quotes are doubled too: it’s
            // becomes it''s. A second pass doubles again, giving four apostrophes.
            try
            {
                //PUT QUOTES AMONGST OTHER THINGS
                return strQuotes.Replace("‘", Convert.ToChar(39).ToString()).Replace("’", Convert.ToChar(39).ToString()).Replace(Convert.ToChar(147).ToString(), Convert.ToChar(39).ToString()).Replace(Convert.ToChar(148).ToString(), Convert.ToChar(39).ToString()).Replace("’", Convert.ToChar(39).ToString()).Replace(Convert.ToChar(39).ToString(), Convert.ToChar(39).ToString() + Convert.ToChar(39).ToString()).Replace(@"\", @"/");
            }
            catch (Exception er)
            {
                ERROR_THINGS hg = new ERROR_THINGS();
                hg.ERR_HND("SQST.PAD_QUOTES(" + strQuotes.Replace(STRING_THINGS.GetVb_CrLf, "") + " - " + er.ToString() + ")");
                return "";

            }
        }

        //Convert 10
        public int CREATE_SPIDER_DATE(DateTime dt)
        {
            //CREATE THE SPIDER DATE FORMAT FROM DATETIME
            try
            {
                // Measures the time from the base moment parsed out of the literal to dt.
                // Convert.ToDateTime parses that literal with the current culture, and Subtract
                // ignores dt.Kind.
                TimeSpan ts = dt.Subtract(Convert.ToDateTime("1970-01-01 00:00:00"));
                // Convert.ToInt32 rounds fractional seconds to the nearest whole number, sending
                // halves to the even neighbour. It throws for totals outside the int range, which
                // the catch turns into 0. Moments before the base give negative results.
                return Convert.ToInt32(ts.TotalSeconds);

            }
            catch (Exception er)
            {
                ERROR_THINGS hg = new ERROR_THINGS();
                hg.ERR_HND("SQST.CREATE_SPIDER_DATE(" + dt.ToString() + " - " + er.ToString() + ")");
                return 0;

            }
        }

    }
    /// <summary>
    /// Names for the logger keys of the ADO_SQL_STRING.SET_SQL catalogue.
    /// </summary>
    public class SQL
    {
        /// <summary>
        /// Named query numbers for SET_SQL. Each value equals the numeric part of a case label
        /// there, and the dialect letter is not part of the enum. Some numbers, such as 1001 and
        /// 1013, have no name here.
        /// </summary>
        public enum SQLNO
        {
            /// <summary>
            /// Names case 1, the single-row locator lookup by callsign, which is the only value
            /// below 505.
            /// </summary>
            LIVE_MUF_LOOKUP_CALL = 1,
            SELECT_SPOT_BAND_FROM_FREQ = 505,
            SELECT_SPOT_BAND_FROM_BAND = 506,
            SELECT_SPOT_BAND_DATA = 507,
            SELECT_LOOKUP_HOMECALL = 1002,
            SELECT_LOOKUP_PROP_LM = 1003,
            SELECT_LOOKUP_EQUIP = 1004,
            SELECT_LOOkUP_PROPLM = 1005,
            SELECT_LOOkUP_MODE = 1006,
            SELECT_LOOKUP_DXCC = 1007,
            SELECT_LOOKUP_CALL = 1008,
            SELECT_LM_LOOKUP_CALL = 1009,
            SELECT_LOOKUP_IOTA = 1010,
            SELECT_LOOKUP_STATE = 1011,
            SELECT_LOOKUP_BAND = 1014,
            SELECT_LOOKUP_CONTEST = 1017,
            LIVE_MUF_IS_NEW_DXCC_BAND = 1018,
            SELECT_CTEST_SERIAL_NO = 1027,
            SELECT_COUNT_DUPES = 1028,
            SELECT_LOOKUP_HOMECALL_FROM_ID = 1033,
            LIVE_MUF_POP_LOCATOR_FOR_LINE = 1035,
            LIVE_MUF_IS_NEW_IOTA = 1040,
            LIVE_MUF_IS_NEW_COUNTY = 1041,
            LIVE_MUF_IS_NEW_STATE = 1042,
            LIVE_MUF_IS_NEW_CALLSIGN = 1043,
            SELECT_LOOKUP_IOTA_NAME = 1044,
            LIVE_MUF_POP_LOCATOR_FOR_SQL = 1045,
            LIVE_MUF_IS_NEW_DXCC_ALL_LOG = 1046,
            SELECT_US_CALLSIGN_LOOKUP = 1050,
            SELECT_LOOKUP_IOTA_DXCC = 1056,
            SELECT_LOOKUP_DXCC_ARRLNO = 1057,
            SELECT_LOOKUP_HOMECALL_FROM_CALLLOC = 1058,
            SELECT_LOOKUP_STATE_FROM_TXT = 1059,
            SELECT_LOOKUP_DXCC_FOR_ARRLNO = 1060,
            LIVE_MUF_IS_RIG_IN_USE = 1061,
            SELECT_LOOKUP_DUPE_IMPORTED = 1062,
            SELECT_LOOKUP_DXCC_DXCCID = 1063,
            SELECT_EXISTS_HOME = 1066,
            SELECT_HOMECALL_FOR_ID = 1070,
            SELECT_IOTA_ONLY_DXCC = 1080,
            SELECT_LOOKUP_AWARD_TYPE = 1084,
            SELECT_LOOKUP_AWARD_VAL = 1085,
            SELECT_LOOKUP_AWARD_VAL_SOTA = 1098,
            SELECT_LOOKUP_STATE_FROM_ID = 1107,
            SELECT_LOG_DELETE_INFO = 1108,
            SELECT_LATEST_QSO = 1109,
            SELECT_CTEST_CALLS_LIST = 1110,
            CREATE_TABLE_FOR_MISSING_CALLS = 1111,
            CREATE_TABLE_FOR_MISSING_OPS = 1112,
            UPDATE_CALLSIGN_MISSING = 1113,
            UPDATE_OPERATOR_MISSING = 1114,
            SELECT_CALLSIGN_MISSING = 1115,
            SELECT_OPERATOR_MISSING = 1116,
            CREATE_TABLE_FOR_QSL_EXTRA = 1117,
            SELECT_QSL_EXTRA = 1119,
            SELECT_QSO_ID_IS_DUPE = 1120,
            LOOKUP_PROP_FOR_QSO = 1122
        }
    }
}
