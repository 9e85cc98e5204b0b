/*
 * Parses cluster spot lines and pipe-separated list lines into Spot_Elements values and answers
 * questions about single spots. A spot line is read as a spotter call ending at the first colon,
 * then a frequency, the spotted call and free text, with times taken from an HHMMZ group; lines
 * lacking a colon in their first 26 characters are rewritten to add one after the first word.
 * GET_SPOT_ELEMENTS combines the single-field parsers, and SELF_SPOTTER and LATE_SPOTTER reuse
 * them. The parsers catch their own errors and return fixed fallbacks such as "", 0 or "00:00:01".
 * The spelling helpers load myPhoneticArray before PHONETIC_LIST reads it.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;


namespace Live_MUF
{
    public class SPOT_ELEMENT_LOOKUPS
    {
        /// <summary>
        /// Two-column table, column 0 a single character and column 1 its replacement; null until a
        /// spelling path loads it from mdlText_to_voice.GetName.
        /// </summary>
        string[,] myPhoneticArray;
        /// <summary>
        /// A failed parse returns default(Spot_Elements): null strings, frequency 0 and
        /// DateTime.MinValue.
        /// </summary>
        public struct Spot_Elements
        {
            public DateTime spot_date;
            public string spot_call1; // spotter
            public string spot_call2; // spotted
            public string spot_Info;
            public double spot_freq;
        }

        /// <summary>
        /// The HH:MM:SS read from the line is joined to the year, month and day of dtSpot_date as
        /// "yyyy-MM-dd HH:MM:SS", so the date always comes from the caller and only the time from
        /// the line. A line with no Z time yields "00:00:01"; a conversion failure is logged and an
        /// empty struct returned.
        /// </summary>
        public Spot_Elements GET_SPOT_ELEMENTS(string strSpot, DateTime dtSpot_date)
        {
            try
            {
                Spot_Elements spotelements = new Spot_Elements();
                spotelements.spot_call1 = GET_SPOTTER_FROM_SPOT(strSpot, false, true);
                spotelements.spot_call2 = GET_DXCALL_FROM_SPOT(strSpot, false);
                spotelements.spot_freq = GET_FREQ_FROM_SPOT(strSpot);
                spotelements.spot_Info = GET_INFO_FROM_SPOT(strSpot);

                string strdate = GET_TIME_FROM_SPOT(strSpot);

                spotelements.spot_date = Convert.ToDateTime(dtSpot_date.Year.ToString() + "-" + dtSpot_date.Month.ToString().
                                                             PadLeft(2, Convert.ToChar("0")) + "-" + dtSpot_date.Day.ToString().PadLeft(2,
                                                                Convert.ToChar("0")) + " " + strdate);

                return spotelements;
            }
            catch (Exception ex)
            {
                ERROR_THINGS eRR_THINGS = new ERROR_THINGS();
                eRR_THINGS.ERR_HND("PROCESSED_DXC_DATA.GET_SPOT_ELEMENTS(" + ex.ToString() + ")");
                return new Spot_Elements();
            }
        }

        /// <summary>
        /// Fields by position after splitting on '|': 0 date, 1 spotter call, 3 spotted call, 5
        /// frequency divided by 1000, and 2, 6 and 4 joined as info "F2&lt;F6&gt;F4" with 2 and 4
        /// upper-cased.
        /// </summary>
        public Spot_Elements GET_FMLIST_ELEMENTS(string strSpot, string prefix)
        {
            try
            {

                string[] strfmlist = strSpot.Split(Convert.ToChar("|"));
                Spot_Elements spotelements = new Spot_Elements();
                string strpref = null;

                try
                {
                    CALL_LOCS locs = new CALL_LOCS();
                    spotelements.spot_date = Convert.ToDateTime(strfmlist[0]);

                    // A non-empty prefix goes before each call with a tag, so prefix "FM" gives
                    // "FM1/..." for the spotter and "FM2/..." for the spotted call.
                    if (string.IsNullOrEmpty(prefix))
                    {
                        strpref = "";
                    }
                    else
                    {
                        strpref = prefix + "1/";
                    }
                    // Double spaces are collapsed twice, then spaces and hyphens become '/', so
                    // "AB CD" or "AB-CD" becomes "AB/CD" before cleaning; a "//" left after adding
                    // the prefix is reduced to "/".
                    spotelements.spot_call1 = (strpref + locs.PURE_ANSI_CLEAN_CALLSIGN(strfmlist[1].Replace("  ", " ").Replace("  ", " ").Replace(" ", "/").Replace("-", "/"))).Replace("//", "/");

                    if (string.IsNullOrEmpty(prefix))
                    {
                        strpref = "";
                    }
                    else
                    {
                        strpref = prefix + "2/";
                    }
                    // Unlike the spotter, the spotted call also passes through
                    // REPLACE_SILLY_SUFFIX.
                    spotelements.spot_call2 = locs.REPLACE_SILLY_SUFFIX(strpref + locs.PURE_ANSI_CLEAN_CALLSIGN(strfmlist[3].Replace("  ", " ").Replace("  ", " ").Replace(" ", "/").Replace("-", "/"))).Replace("//", "/");

                    spotelements.spot_freq = NUMBER_THINGS.STR_TO_NUM_DXC(strfmlist[5], strSpot) / 1000.00;
                    spotelements.spot_Info = (strfmlist[2].Trim().ToUpper() + '<' + strfmlist[6].Trim() + '>' + strfmlist[4].Trim().ToUpper());


                }
                catch
                {
                    // A short line or bad field keeps whatever was set before the failure and
                    // marks spot_Info as "SPOT_ERROR", so callers can detect it without an
                    // exception.
                    spotelements.spot_Info = "SPOT_ERROR";
                }


                return spotelements;
            }
            catch (Exception ex)
            {
                ERROR_THINGS eRR_THINGS = new ERROR_THINGS();
                eRR_THINGS.ERR_HND("PROCESSED_DXC_DATA.GET_FMLIST_ELEMENTS(" + ex.ToString() + ")");
                return new Spot_Elements();
            }
        }

        /// <summary>
        /// Skips past the first colon and the frequency token, then takes the next token up to a
        /// space. Example: "DX DE CALL1: 50110.0 CALL2 CW" yields "CALL2", which then passes
        /// through REPLACE_SILLY_SUFFIX, TRAILING_CHAR and REMOVE_QUOTES. With splitcall each
        /// character is spelled through the phonetic table and the pieces joined by spaces.
        /// </summary>
        public string GET_DXCALL_FROM_SPOT(string rawdata, bool splitcall)

        {
            try
            {
                STRING_THINGS get_string = new STRING_THINGS();
                CALL_LOCS locs = new CALL_LOCS();
                string strCall = "";
                // To handle spots without call before the spot itself
                if (rawdata.Substring(0, 26).IndexOf(":") == -1)
                {
                    rawdata = rawdata.ToUpper().Replace("DX DE ", "").Trim();
                    rawdata = "DX DE " + rawdata.Substring(0, rawdata.IndexOf(" ")) + ": " + rawdata.Substring((rawdata.IndexOf(" ")));
                }


                rawdata = rawdata.Substring(rawdata.IndexOf(":") + 1).Trim();
                // The first token after the colon is the frequency and is skipped; a call with no
                // space after it makes the next Substring throw, which returns "".
                rawdata = rawdata.Substring(rawdata.IndexOf(" ") + 1).Trim();
                strCall = locs.REPLACE_SILLY_SUFFIX(rawdata.Substring(0, rawdata.IndexOf(" ")).ToUpper().Trim());
                strCall = get_string.REMOVE_QUOTES(get_string.TRAILING_CHAR(get_string.TRAILING_CHAR(strCall, "?"), "/"));

                if ((splitcall))
                {
                    string outs = "";
                    // The table must be loaded before TEXT_TO_PHONETICS runs, because
                    // PHONETIC_LIST reads it.
                    myPhoneticArray = mdlText_to_voice.GetName;
                    for (int inos = 0; inos <= strCall.Length - 1; inos++)
                    {
                        outs = outs + TEXT_TO_PHONETICS(strCall.Substring(inos, 1)).Trim() + " ";
                    }

                    return outs.Trim();
                }
                else
                {
                    return strCall;
                }
            }
            catch
            {

                return "";
            }

        }

        /// <summary>
        /// Returns the text before the first colon with "DX DE" removed. With removeHash everything
        /// from the first '-' is dropped, so "DX DE CALL1-2:" gives "CALL1".
        /// </summary>
        public string GET_SPOTTER_FROM_SPOT(string rawdata, bool splitcall, bool removeHash)
        {
            try
            {
                CALL_LOCS locs = new CALL_LOCS();
                STRING_THINGS get_string = new STRING_THINGS();
                string strCall = null;
                // To handle spots without call before the spot itself
                if (rawdata.PadRight(26).Substring(0, 26).IndexOf(":") == -1)
                {
                    rawdata = rawdata.ToUpper().Replace("DX DE ", "").Trim().PadRight(26);
                    rawdata = "DX DE " + rawdata.Substring(0, rawdata.IndexOf(" ")) + ": " + rawdata.Substring((rawdata.IndexOf(" ")));
                }

                strCall = rawdata.Substring(0, rawdata.IndexOf(":")).ToUpper().Trim();

                if (removeHash && strCall.IndexOf("-") > -1)
                {
                    strCall = strCall.Substring(0, strCall.IndexOf("-")).Trim();
                }
                strCall = locs.REPLACE_SILLY_SUFFIX(strCall.Replace("DX DE", "").Trim());
                strCall = get_string.REMOVE_QUOTES(get_string.TRAILING_CHAR(get_string.TRAILING_CHAR(strCall, "?"), "/"));

                if (splitcall)
                {
                    string outs = "";
                    myPhoneticArray = mdlText_to_voice.GetName;
                    for (int inos = 0; inos <= strCall.Length - 1; inos++)
                    {
                        outs = outs + TEXT_TO_PHONETICS(strCall.Substring(inos, 1)).Trim() + " ";
                    }

                    return outs.Trim();
                }
                else
                {
                    return strCall;
                }

            }
            catch
            {

                return "";
            }
        }

        /// <summary>
        /// Finds the last Z and reads the four characters before it as hours and minutes, with
        /// seconds fixed at 30. Example: "... CW 1234Z" loses its spaces to "...CW1234Z", giving
        /// "12:34:30".
        /// </summary>
        public string GET_TIME_FROM_SPOT(string rawdata)
        {

            try
            {
                string tstrspotdat = rawdata;
                rawdata = rawdata.Replace(":", "").Replace(".", "").Replace(";", "").Replace(",", "").Replace(" ","");
                
                if (rawdata.ToUpper().LastIndexOf("Z") > -1)
                {

                    // THIS VERSION GETS THE LAST Z - HOPEFULLY BEFORE THE TIME - '14 MAY 07 FIXED TO {TIME}Z
                    int lastZ = rawdata.ToUpper().LastIndexOf("Z") - 4;
                    // A Z at index 4 or earlier returns the fixed "00:00:01".
                    if (lastZ < 1)
                    {
                        return "00:00:01";
                    }
                    rawdata = rawdata.Substring(lastZ, 2) + ":" + rawdata.Substring((lastZ + 2), 2) + ":30";
                    
                    // If STRING_THINGS.IS_DATE rejects the result, the original line is logged and
                    // the current UTC time is returned instead.
                    if (STRING_THINGS.IS_DATE(rawdata) == true)
                    {
                        return rawdata;
                    }
                    else
                    {
                        // default to system time - "Mid WRTC" ver 8 beta 101 bug
                        ERROR_THINGS eRR_THINGS = new ERROR_THINGS();
                        eRR_THINGS.ERR_HND("PROCESSED_DXC_DATA.GET_TIME_FROM_SPOT(Bad time in spot - " + tstrspotdat + ")");
                        return DateTime.UtcNow.Hour.ToString().PadLeft(2, Convert.ToChar("0")) + ":" + DateTime.UtcNow.Minute.ToString().PadLeft(2, Convert.ToChar("0")) + ":" + DateTime.UtcNow.Second.ToString().PadLeft(2, Convert.ToChar("0"));                     
                    }
                }

                return "00:00:01";
            }
            catch
            {
                return "00:00:01";
            }
        }

        /// <summary>
        /// Returns today's UTC date with the spot's HHMMZ time, formatted by
        /// CREATE_SQL_FRIENDLY_DATE, or "" when the result is not a date. Example: a line ending "
        /// 1234Z" gives today at 12:34 with the current seconds.
        /// </summary>
        public string GET_TIME_DATE_FROM_SPOT(string rawdata)
        {
            try
            {
                string strdate = DateTime.UtcNow.Year.ToString() + "-" + DateTime.UtcNow.Month.ToString().PadLeft(2, Convert.ToChar("0"))
                                               + "-" + DateTime.UtcNow.Day.ToString().PadLeft(2, Convert.ToChar("0")) + " ";

                STRING_THINGS get_string = new STRING_THINGS();
                // Only the last 40 characters are searched; shorter lines are left-padded with
                // spaces, which also gives a time at the very start the leading whitespace the
                // pattern needs.
                rawdata = (rawdata.Trim().PadLeft(40, Convert.ToChar(" ")).Substring(rawdata.Trim().PadLeft(40, Convert.ToChar(" ")).Length - 40));
                // The pattern accepts 00-29 for hours and 00-59 for minutes after whitespace;
                // dropping the Z leaves four digits on a match, and anything else falls back to
                // the current UTC hour and minute.
                rawdata = (get_string.REG_EX_RETURN_VALUE(rawdata.ToUpper(), @"(\s)([0-2])([0-9])([0-5])([0-9])(Z)").Replace("Z", "").Trim());

                if (rawdata.Length == 4)
                {
                    strdate = strdate + rawdata.Substring(0, 2) + ":" + rawdata.Substring(2, 2) + ":" + DateTime.UtcNow.Second.ToString().PadLeft(2, Convert.ToChar("0"));
                }
                else
                {
                    strdate = strdate + DateTime.UtcNow.Hour.ToString().PadLeft(2, Convert.ToChar("0")) + ":" + DateTime.UtcNow.Minute.ToString().PadLeft(2, Convert.ToChar("0")) + ":" + DateTime.UtcNow.Second.ToString().PadLeft(2, Convert.ToChar("0"));
                }


                if (STRING_THINGS.IS_DATE(strdate))
                {
                    ADO_SQL_STRING get_sql = new ADO_SQL_STRING();

                    return get_sql.CREATE_SQL_FRIENDLY_DATE(Convert.ToDateTime(strdate), "-", " ", ":", true);
                }
                else
                {
                    return "";
                }

            }
            catch
            {
                return "";
            }
        }


        /// <summary>
        /// Skips the colon, the frequency and the spotted call and returns the rest unchanged; a
        /// call with nothing after it gives "", while an exception gives a single space.
        /// </summary>
        public string GET_INFO_FROM_SPOT(string rawdata)
        {
            try
            {
                // To handle spots without call before the spot itself
                if (rawdata.Substring(0, 26).IndexOf(":") == -1)
                {
                    rawdata = rawdata.ToUpper().Replace("DX DE ", "").Trim();
                    rawdata = "DX DE " + rawdata.Substring(0, rawdata.IndexOf(" ")) + ": " + rawdata.Substring((rawdata.IndexOf(" ")));
                }
                rawdata = rawdata.Substring(rawdata.IndexOf(":") + 1).Trim();
                rawdata = rawdata.Substring(rawdata.IndexOf(" ") + 1).Trim();

                if (rawdata.IndexOf(" ") == -1)
                {
                    rawdata = "";

                }
                else
                {
                    rawdata = rawdata.Substring(rawdata.IndexOf(" ") + 1);
                }

                return rawdata;

            }
            catch
            {
                return " ";
            }
        }

        /// <summary>
        /// The first token after the colon scaled by 0.001, so "50110.0" read as 50110 becomes
        /// 50.11. Any parse failure returns 0.
        /// </summary>
        public double GET_FREQ_FROM_SPOT(string rawdata)

        {
            try
            {
                // To handle spots without call before the spot itself
                if (rawdata.Substring(0, 26).IndexOf(":") == -1)
                {
                    rawdata = rawdata.ToUpper().Replace("DX DE ", "").Trim();
                    rawdata = "DX DE " + rawdata.Substring(0, rawdata.IndexOf(" ")) + ": " + rawdata.Substring((rawdata.IndexOf(" ")));
                }
                rawdata = rawdata.Substring(rawdata.IndexOf(":") + 1).Trim();

                return (NUMBER_THINGS.STR_TO_NUM(rawdata.Substring(0, rawdata.IndexOf(" "))) * 0.001);

            }
            catch
            {
                return 0.00;
            }
        }

        /// <summary>
        /// True when the spotter and spotted calls are equal, or, with DX_Like_spotter, when the
        /// spotted call contains the spotter, e.g. spotter "CALL1" and spotted "CALL1/P". Lines
        /// without "DX DE " are never self spots.
        /// </summary>
        public bool SELF_SPOTTER(string dxspot, bool DX_Like_spotter)
        {
            try
            {
                // ' firstly check is format is a DX spot - if not it's not a spot so return False
                if ((dxspot.ToUpper().IndexOf("DX DE ") == -1))
                {
                    return false;
                }

                // Both parsers return "" on failure, and two such results compare equal, which
                // also gives true.
                string strdxcall = GET_DXCALL_FROM_SPOT(dxspot, false).ToUpper().Trim();
                string strspotter = GET_SPOTTER_FROM_SPOT(dxspot, false, true).ToUpper().Trim();

                if ((strdxcall == strspotter))
                {
                    return true;
                }

                if ((strdxcall.IndexOf(strspotter) > -1 & DX_Like_spotter == true))
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                ERROR_THINGS eRR_THINGS = new ERROR_THINGS();
                eRR_THINGS.ERR_HND("PROCESSED_DXC_DATA.SELF_SPOTTER(<" + dxspot + ">" + ex.ToString() + ")");
                return false;
            }
        }

        /// <summary>
        /// True when the info text, once a trailing time is cut off, still contains a time group:
        /// whitespace or '@', HH, optional colon, MM, optional Z, then whitespace. Info of 12
        /// characters or fewer is never late.
        /// </summary>
        public bool LATE_SPOTTER(string dxspot)
        {
            try
            {
                // ' firstly check is format is a DX spot - if not it's not a spot so return False
                if ((dxspot.ToUpper().IndexOf("DX DE ") == -1))
                {
                    return false;
                }

                string strtext = GET_INFO_FROM_SPOT(dxspot).ToUpper().Trim();

                if (strtext.Length > 12)
                {

                    // A final Z drops the last five characters, a time like "1234Z"; a Z sixth
                    // from the end drops the last ten. Example: "CW 1230Z CQ 1234Z" becomes "CW
                    // 1230Z CQ ", whose " 1230Z " matches, so the result is true.
                    if (strtext.Substring((strtext.Length - 1), 1) == "Z")
                    {
                        strtext = strtext.Substring(0, (strtext.Length - 5));

                    }
                    else if (strtext.Substring((strtext.Length - 6), 1) == "Z")
                    {
                        strtext = strtext.Substring(0, (strtext.Length - 10));
                    }

                    STRING_THINGS get_string = new STRING_THINGS();

                    return (get_string.REG_EX_BOOL(strtext, @"(\s|@)([0-2])([0-9])(:?)([0-5])(\d)(Z?)(\s)"));
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                ERROR_THINGS eRR_THINGS = new ERROR_THINGS();
                eRR_THINGS.ERR_HND("PROCESSED_DXC_DATA.SELF_SPOTTER(<" + dxspot + ">" + ex.ToString() + ")");
                return false;
            }
        }

        /// <summary>
        /// Maps each character through PHONETIC_LIST and concatenates the results; the callers
        /// shown pass one character at a time.
        /// </summary>
        private string TEXT_TO_PHONETICS(string texttodo)
        {
            try
            {
                string text2return = "";
                for (int str = 0; str <= texttodo.Length - 1; str++)
                {
                    text2return = text2return + PHONETIC_LIST(texttodo.Substring(str, 1));
                }

                return text2return;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Linear search of column 0; a character with no entry is returned as it is, and a null
        /// table throws on SyncRoot and returns "".
        /// </summary>
        private string PHONETIC_LIST(string texttodo)
        {
            try
            {
                lock (myPhoneticArray.SyncRoot)
                {
                    for (int ino = 0; ino <= myPhoneticArray.GetUpperBound(0); ino++)
                    {
                        if (myPhoneticArray[ino, 0] == texttodo)
                        {
                            return myPhoneticArray[ino, 1];
                        }
                    }
                }
                return texttodo;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Spells any string character by character, joining the pieces with single spaces; with no
        /// table entries "AB" becomes "A B".
        /// </summary>
        public string SPLIT_STRING(string mystring)
        {
            try
            {
                string outs = "";
                myPhoneticArray = mdlText_to_voice.GetName;
                for (int inos = 0; inos <= mystring.Length - 1; inos++)
                {
                    outs = outs + TEXT_TO_PHONETICS(mystring.Substring(inos, 1)).Trim() + " ";
                }

                return outs.Trim();
            }
            catch
            {
                return "";
            }
        }
    }


}
