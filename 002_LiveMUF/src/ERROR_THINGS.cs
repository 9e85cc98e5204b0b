/*
 * Central error logging: ERR_HND flattens a message, adds a plain-text hint for a few status
 * codes, and writes it either to the Windows event log or to muf_errors.log under
 * FILE_THINGS.clsFILE_PATHS.strBaseMufPathErrors. The choice follows
 * USER_THINGS.GetUserDetail.chkErrorsToEventLog, and an event log write that fails falls back to
 * the file. ERR_HND_MSG and ERROR_HANDLING route through ERR_HND, while DUMPED_DATA appends raw
 * data to its own dumped_spots.log. Every method catches its own exceptions, so logging never
 * throws to the caller.
 */
using System;
using System.Windows.Forms;
using System.IO;
using root = System.Diagnostics;

namespace Live_MUF
{
    public class ERROR_THINGS
    {
        public static string OLD_WEB_ADDR = "legacy-web.example";
        public static string NEW_WEB_ADDR = "web.example";
        public static string NEW_CLX_ADDR = "cluster.example";
        public static string NEW_USADB_ADDR = "www2.web.example";

        /// <summary>
        /// The older form of ERR_HND: the error number becomes the event id and the entry type is
        /// the one given.
        /// </summary>
        public void ERROR_HANDLING(int errNumber, string modname, root.EventLogEntryType entryType)
        {
            ERR_HND(modname, errNumber, entryType);
        }

        /// <summary>
        /// Defaults give event id 1 and type Error. A file line holds the UTC time from
        /// CREATE_SQL_FRIENDLY_DATE, a "z", a tab, " - " and the message.
        /// </summary>
        public void ERR_HND(string modname, int event_id = 1, root.EventLogEntryType entryType = root.EventLogEntryType.Error)
        {
            try
            {
                string errtxt = "";
                try
                {
                    // The GetVb_CrLf, GetVb_Cr and GetVb_Lf strings are removed and the text
                    // trimmed; the checks below lowercase it, so the codes match in either case,
                    // and only the first matching code adds its hint.
                    errtxt = modname.Replace(STRING_THINGS.GetVb_CrLf, "").Replace(STRING_THINGS.GetVb_Cr, "").Replace(STRING_THINGS.GetVb_Lf, "").Trim();
                    if ((errtxt.ToLower().IndexOf("0xc000013b") > -1))
                    {
                        errtxt += " Local socket disconnection";
                    }
                    else if ((errtxt.ToLower().IndexOf("0xc000013c") > -1))
                    {
                        errtxt += " Remote socket disconnection";
                    }
                    else if ((errtxt.ToLower().IndexOf("0xc000020d") > -1))
                    {
                        errtxt += " Remote socket connection has been reset";
                    }
                }
                catch
                {
                    // A null modname makes the message "???" instead of abandoning the log entry.
                    errtxt = "???";
                }

                FILE_THINGS.Muf_paths LocalServerDrive = FILE_THINGS.clsFILE_PATHS;
                ADO_SQL_STRING get_ado = new ADO_SQL_STRING();

                if ((USER_THINGS.GetUserDetail.chkErrorsToEventLog))
                {
                    try
                    {
                        CreateEventSource();
                        // When the source is missing or the write throws, WriteEntry returns false
                        // and the same line goes to the file instead.
                        if (!WriteEntry(errtxt, event_id, entryType))
                        {
                            StreamWriter sw = null;
                            // The true argument opens the file for appending, so it grows across
                            // calls.
                            sw = new StreamWriter(LocalServerDrive.strBaseMufPathErrors + "muf_errors.log", true);
                            sw.WriteLine(get_ado.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow, "-", " ", ":", true) + "z" + STRING_THINGS.GetVb_Tab + " - " + errtxt);
                            sw.Close();
                            sw.Dispose();
                        }
                    }

                    catch
                    {

                    }
                }
                else
                {
                    StreamWriter sw = null;
                    sw = new StreamWriter(LocalServerDrive.strBaseMufPathErrors + "muf_errors.log", true);
                    sw.WriteLine(get_ado.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow, "-", " ", ":", true) + "z" + STRING_THINGS.GetVb_Tab + " - " + errtxt);
                    sw.Close();
                    sw.Dispose();

                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Logs "modname - errordescription" first and then shows a modal OK box titled modname, so
        /// the log entry exists even if the box cannot be shown.
        /// </summary>
        public void ERR_HND_MSG(string errordescription, string modname)
        {
            try
            {
                ERR_HND(modname + " - " + errordescription);

                MessageBox.Show(Convert.ToString("Error " + STRING_THINGS.GetVb_CrLf + errordescription), modname, MessageBoxButtons.OK);

            }
            catch
            {

            }
        }

        /// <summary>
        /// Each call appends one line: UTC time, "z", a tab, the upper-cased dump_type in
        /// parentheses, " - ", a tab, and strData with its line-break strings removed. A null
        /// argument or a write failure drops the line without reporting anything.
        /// </summary>
        public void DUMPED_DATA(string strData, string dump_type)
        {
            try
            {

                StreamWriter sw = null;
                ADO_SQL_STRING get_ado = new ADO_SQL_STRING();
                sw = new StreamWriter(FILE_THINGS.clsFILE_PATHS.strBaseMufPathErrors + "dumped_spots.log", true);
                sw.WriteLine(get_ado.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow, "-", " ", ":", true) + "z" + STRING_THINGS.GetVb_Tab + "(" + dump_type.ToUpper() + ") - " + STRING_THINGS.GetVb_Tab + strData.Replace(STRING_THINGS.GetVb_CrLf, "").Replace(STRING_THINGS.GetVb_Cr, "").Replace(STRING_THINGS.GetVb_Lf, ""));
                sw.Close();
                sw.Dispose();
                strData = "";
                dump_type = "";
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// Used as both the log name and the source name.
        /// </summary>
        private string event_log_Name
        {
            get
            {
                return "LIVE_MUF_LOG";
            }
        }


        /// <summary>
        /// Registers the source under a log of the same name only when it is not already present;
        /// failures are ignored and show up later as WriteEntry returning false.
        /// </summary>
        private void CreateEventSource()
        {
            try
            {
                if (root.EventLog.SourceExists(event_log_Name))
                {
                    return;
                }
                root.EventLog.CreateEventSource(event_log_Name, event_log_Name);
            }
            catch
            {
            }
        }

        private bool WriteEntry(string Message, int event_id, root.EventLogEntryType et = root.EventLogEntryType.Error)
        {
            try
            {

                if (!root.EventLog.SourceExists(event_log_Name))
                {
                    return false;
                }

                // event ids must not exceed 65535
                if (event_id > 65535)
                {
                    // Example: event_id 70000 becomes message "(70000) ..." written with id 65535,
                    // so the real number survives in the text.
                    Message = "(" + event_id + ") " + Message;
                    event_id = 65535;
                }

                // Any message containing "Live Muf Service" is written as Information whatever
                // type the caller asked for.
                if (Message.IndexOf("Live Muf Service") > -1)
                {
                    et = root.EventLogEntryType.Information;
                }
                root.EventLog.WriteEntry(event_log_Name, Message, et, event_id);
                return true;

            }
            catch
            {
                return false;
            }
        }
    }
}
