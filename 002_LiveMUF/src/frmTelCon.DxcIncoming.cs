/*
 * Drains the lines a telnet cluster connection has queued and routes each one through login
 * replies, dump checks, spot cleaning and filtering, then out to the spot and talk windows, sounds
 * and speech, the DDE pass-through, V7_TNS clients and a logger event. DXC_DATA_INCOMING_THREAD
 * first claims a busy flag through TryClaimDataProcess, sleeping briefly between attempts while
 * another run holds it, so at most one run processes lines at a time; its finally block releases
 * the flag. The whole queue is copied out under its SyncRoot lock, and each line is then handled
 * outside that lock. For each line, settings are fetched again, bad, self and late spots are
 * dumped, and the rest is cleaned by CLEAN_DXC_DATA and dispatched by the datatype it returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace Live_MUF
{
    public partial class frmTelCon : Form
    {
        /// <summary>
        /// Guards the test-and-set of boolDataProcess so two runs cannot both see it false and both
        /// claim it.
        /// </summary>
        private readonly object dataProcessLock = new object();

        /// <summary>
        /// Claims boolDataProcess in one locked step: it returns false and changes nothing when the
        /// flag is already set, otherwise it sets the flag and returns true. The caller that gets
        /// true owns the flag and must clear it when done, as the finally block of
        /// DXC_DATA_INCOMING_THREAD does.
        /// </summary>
        private bool TryClaimDataProcess()
        {
            lock (dataProcessLock)
            {
                if (boolDataProcess)
                {
                    return false;
                }

                boolDataProcess = true;
                return true;
            }
        }

        /// <summary>
        /// Processes every line queued on telnetSocket.queIncoming as one batch. A run that finds
        /// the window frozen returns at once; otherwise it waits for the processing flag, empties
        /// the queue, and pushes each line through login replies, dump checks, cleaning, forwarding
        /// and display. An exception that escapes the many empty inner catches ends the batch and
        /// is reported in rtfDXC.
        /// </summary>
        private void DXC_DATA_INCOMING_THREAD()
        {
            // Window options such as auto-scroll and anti-flicker are read once here, so every
            // Invoke in this run uses the values current at its start.
            USER_THINGS.User_WindowsData userWindow = USER_THINGS.GetUserWindow;
            bool claimed = false;
            try
            {
                // While the menu reads "Resume" the window is frozen, and this run returns before
                // touching the queue, so lines stay queued for a later run. The finally block
                // leaves the busy flags alone, because this run never claimed them.
                if (mnuFreeze.Text == "Resume")
                {
                    return;
                }
                // Keeps trying until the flag is won; each failed attempt raises
                // boolThreadStopper, which stays set until this run, once it holds the flag,
                // clears it in the finally block. Each wait between attempts is 1 ms when
                // mono_linux is set and 5 ms otherwise.
                while (!TryClaimDataProcess())
                {
                    boolThreadStopper = true;
                    if (USER_THINGS.GetUserDetail.mono_linux)
                    {
                        Thread.Sleep(1);
                    }
                    else
                    {
                        Thread.Sleep(5);
                    }
                }

                // The loop above claims the processing flag for this run before the queue is
                // drained, so a concurrent run waits there.
                claimed = true;
                // Sound settings are fetched once and serve the speech checks of every line and
                // the dequeue call after the loop.
                SOUND_THINGS.DXC_Alarms soundDxcAlarm = SOUND_THINGS.clsDXC_Alarms;
                SPOT_ELEMENT_LOOKUPS spotElementLookup = new SPOT_ELEMENT_LOOKUPS();
                bool boolRemoveSkimmerSpot = false;
                bool boolRemoveSelfSpot = false;
                bool boolRemoveLateSpot = false;
                bool boolSkimmerSpot = false;
                bool boolRemoveFML = false;
                bool boolFMLSpot = false;
                // The processor and filters set up here are replaced on the first pass of the
                // loop, where each line gets its own DXC_PROCESS with its type and filters
                // assigned again.
                DXC_PROCESS dxcProcess = new DXC_PROCESS();
                dxcProcess.strDxcType = clsTelForm.myType;
                dxcProcess.clsDXC_Filters = DXC_FILTER_OPTIONS.GetDXC_Filters(clsTelForm.myType, DXC_FILTER_OPTIONS.mDXF1, true);
                dxcProcess.clsDXC_PROP_FILTERS = DXC_FILTER_OPTIONS.GetDXC_PROP_FILTERS(clsTelForm.myType, DXC_FILTER_OPTIONS.mDXpf1, true);
                SOUND_THINGS soundText_voice = new SOUND_THINGS();
                DXC_PROCESS.DXC_SPOT_PROCESS dxcCleanSpot = new DXC_PROCESS.DXC_SPOT_PROCESS();
                string strSocketData = null, processSocket = null;
                string[] stringSeparators = new string[1];
                int lineIndex = 0;
                string strDataForChatDb = null, strMessageAlarm = "";
                Filters_And_Prop filterAndProp = new Filters_And_Prop();
                STRING_THINGS stringThings = new STRING_THINGS();
                // useLogger and dupeMin are read once per run. dupeMin may be lowered to 1 by the
                // weekend rule below and keeps that value for the rest of the batch.
                bool useLogger = ADO_BASE.GetCon.boolUseLogger;
                int dupeMin = clsTelForm.clsTelnetTypeSettings.dupe_minutes;
                // Count and all the dequeues happen under one hold of SyncRoot, so a thread that
                // also locks SyncRoot cannot change the queue between them, and the slow per-line
                // work runs after the lock is released. Example: three queued lines give queCount
                // 2, an array of three and indices 0 to 2; an empty queue gives queCount -1 and a
                // zero-length array, so the loop below does nothing.
                lock (telnetSocket.queIncoming.SyncRoot)
                {
                    int queCount = telnetSocket.queIncoming.Count - 1;
                    stringSeparators = new string[queCount + 1];
                    lineIndex = 0;
                    while (lineIndex <= queCount)
                    {
                        // Dequeue hands back each element, which ToString turns into line text;
                        // the array named stringSeparators holds the drained lines in arrival
                        // order.
                        stringSeparators[lineIndex] = telnetSocket.queIncoming.Dequeue().ToString();
                        lineIndex++;
                    }
                }

                lineIndex = 0;
                // Each pass handles one line in the order received. processSocket, set by the
                // login checks below, is the text later sent to V7_TNS clients, while
                // strSocketData goes on through cleaning and becomes the displayed raw text.
                while (lineIndex <= stringSeparators.GetUpperBound(0))
                {
                    strSocketData = stringSeparators[lineIndex];
                    // A server rejection is tested first so it can never be taken for a login
                    // prompt; it is passed on as ordinary text and ends any login exchange.
                    if (strSocketData.ToUpper().IndexOf("INVALID COMMAND", 0) >= 0)
                    {
                        processSocket = strSocketData;
                        initialLogin = false;
                    }
                    else if (stringThings.FIND_TEXT_IN_STRING(socket_to_me.strDxcCallTxt, strSocketData.ToUpper().Trim(), false) & !stringThings.FIND_TEXT_IN_STRING(socket_to_me.strDxcBadTxt, strSocketData.ToUpper().Trim(), false))
                    {
                        // Reached when the line matches the configured call prompt text and none
                        // of the bad text; both searches run, since the single & does not
                        // short-circuit. The username goes back with CRLF, initialLogin is armed
                        // so a menu line that follows is answered, and processSocket is emptied so
                        // the prompt text itself is not forwarded.
                        telnetSocket.SendData(clsTelForm.clsTelnetTypeSettings.username + STRING_THINGS.GetVb_CrLf);
                        initialLogin = true;
                        processSocket = "";
                    }
                    else if (strSocketData.ToUpper().IndexOf("PASS") >= 0 & stringThings.FIND_TEXT_IN_STRING(socket_to_me.strDxcPassTxt, stringThings.REMOVE_CARRIAGE_RETURN(strSocketData).ToUpper().Trim(), true) & !stringThings.FIND_TEXT_IN_STRING(socket_to_me.strDxcBadTxt, strSocketData.ToUpper().Trim(), false))
                    {
                        // Password prompt: the line must contain PASS, must match the configured
                        // pass text once carriage returns are removed, with the final argument
                        // true, and must not match bad text. Like the username branch it arms
                        // initialLogin and forwards no prompt text.
                        telnetSocket.SendData(clsTelForm.clsTelnetTypeSettings.password + STRING_THINGS.GetVb_CrLf);
                        initialLogin = true;
                        processSocket = "";
                    }
                    else if (strSocketData.ToUpper().IndexOf("B,C,CONV,DXC,MH,N,P,PACKET,U", 0) >= 0 & initialLogin)
                    {
                        // The menu line is answered with DXC only while initialLogin is set. Every
                        // branch, this one included, either sets or clears that flag, so the reply
                        // goes out at most once after each credential is sent, and only when the
                        // menu is the very next line.
                        telnetSocket.SendData("DXC" + STRING_THINGS.GetVb_CrLf);
                        initialLogin = false;
                        processSocket = "";
                    }
                    else
                    {
                        // Any other line is ordinary cluster output and is forwarded unchanged
                        // through processSocket.
                        initialLogin = false;
                        processSocket = strSocketData;
                    }

                    // Called once per line, login prompts included, before any further handling of
                    // that line.
                    KEEP_ALIVE();
                    // When the database type is neither s nor m, DX2 to DX5 wait 50, 75, 100 or
                    // 125 ms per line; any other type, or either of those two database types, does
                    // not wait. Example: a batch of 10 lines on DX4 spends about one second
                    // sleeping.
                    if (ADO_BASE.GetCon.strDatabaseType.ToLower() != "s" & ADO_BASE.GetCon.strDatabaseType.ToLower() != "m")
                    {
                        if (clsTelForm.myType == "DX2")
                        {
                            Thread.Sleep(50);
                        }
                        else if (clsTelForm.myType == "DX3")
                        {
                            Thread.Sleep(75);
                        }
                        else if (clsTelForm.myType == "DX4")
                        {
                            Thread.Sleep(100);
                        }
                        else if (clsTelForm.myType == "DX5")
                        {
                            Thread.Sleep(125);
                        }
                    }

                    // Login lines are not skipped: they too continue through cleaning and all the
                    // checks below.
                    strSocketData = stringThings.CLEAN_CARRIAGE_DATA(strSocketData);
                    // With chkAllAsSkim the entire line is uppercased, not only its prefix, and
                    // every DX DE becomes SK DE, so later prefix tests see these lines as SK DE.
                    if (clsTelForm.clsTelnetTypeSettings.chkAllAsSkim)
                    {
                        strSocketData = strSocketData.ToUpper().Replace("DX DE ", "SK DE ");
                    }

                    // A new processor is built on each pass, so nothing set on one line's
                    // processor carries over to the next.
                    dxcProcess = new DXC_PROCESS();
                    dxcProcess.strDxcType = clsTelForm.myType;
                    // Push_MUF_Data is set only when this type's socket server entry has both
                    // Push_MUF and enabled; otherwise this code leaves it untouched on the fresh
                    // processor.
                    if ((Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).Push_MUF) & (Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).enabled))
                    {
                        dxcProcess.Push_MUF_Data = true;
                    }

                    dxcProcess.clsDXC_Filters = DXC_FILTER_OPTIONS.GetDXC_Filters(clsTelForm.myType, DXC_FILTER_OPTIONS.mDXF1, true);
                    dxcProcess.clsDXC_PROP_FILTERS = DXC_FILTER_OPTIONS.GetDXC_PROP_FILTERS(clsTelForm.myType, DXC_FILTER_OPTIONS.mDXpf1, true);
                    // showskimmer and showFML copy the same settings that are used below to hide
                    // skimmer and FML spots.
                    dxcProcess.showskimmer = clsTelForm.clsTelnetTypeSettings.chkShowSkimmer;
                    dxcProcess.showFML = clsTelForm.clsTelnetTypeSettings.chkShowFML;
                    dxcCleanSpot = new DXC_PROCESS.DXC_SPOT_PROCESS();

                    // iBadD counts spotter-list hits and iBadS spot-list hits; both start at zero
                    // for every line. The list keys are the first two characters of myType plus C
                    // or S, e.g. DX3 gives DXC and DXS, so myType must be at least two characters
                    // long.
                    iBadD = 0;
                    iBadS = 0;
                    arrBadCalls = BAD_CALLS.GetName(clsTelForm.myType.Substring(0, 2) + "C", BAD_CALLS.sBd1, true);
                    // A blank first entry is taken to mean the whole list is empty, and the scan
                    // is skipped.
                    if (!string.IsNullOrEmpty(arrBadCalls[0].Trim()))
                    {
                        for (int i = 0, upperBound = arrBadCalls.GetUpperBound(0); i <= upperBound; i++)
                        {
                            // Each pair of spaces in the uppercased line becomes one before
                            // matching, so DX DE followed by two spaces and a listed call still
                            // matches. A hit counts for either a DX DE or an ALL DE prefix, and
                            // the single | evaluates both searches.
                            if (((strSocketData.ToUpper().Replace("  ", " ").IndexOf("DX DE " + arrBadCalls[i]) > -1) | (strSocketData.ToUpper().Replace("  ", " ").IndexOf("ALL DE " + arrBadCalls[i]) > -1)))
                            {
                                iBadD += 1;
                            }
                        }
                    }

                    // Unlike the spotter list, this list is checked against the DX call pulled
                    // from the spot, and only exact equality with an entry counts as a hit.
                    arrBadCalls = BAD_CALLS.GetName(clsTelForm.myType.Substring(0, 2) + "S", BAD_CALLS.sBd1, true);
                    if (!string.IsNullOrEmpty(arrBadCalls[0].Trim()))
                    {
                        for (int i = 0, upperBound = arrBadCalls.GetUpperBound(0); i <= upperBound; i++)
                        {
                            if (spotElementLookup.GET_DXCALL_FROM_SPOT(strSocketData, false) == arrBadCalls[i])
                            {
                                iBadS += 1;
                            }
                        }
                    }

                    // The self-spot and late-spot checks run only when enabled in this type's
                    // propagation filters; otherwise their flags are forced false, so a result
                    // from the previous line cannot carry over.
                    if (DXC_FILTER_OPTIONS.GetDXC_PROP_FILTERS(clsTelForm.myType, DXC_FILTER_OPTIONS.mDXpf1, true).chkIgnoreSelfSpot)
                    {
                        boolRemoveSelfSpot = spotElementLookup.SELF_SPOTTER(strSocketData, true);
                    }
                    else
                    {
                        boolRemoveSelfSpot = false;
                    }

                    if (DXC_FILTER_OPTIONS.GetDXC_PROP_FILTERS(clsTelForm.myType, DXC_FILTER_OPTIONS.mDXpf1, true).chkIgnoreLateSpot)
                    {
                        boolRemoveLateSpot = spotElementLookup.LATE_SPOTTER(strSocketData);
                    }
                    else
                    {
                        boolRemoveLateSpot = false;
                    }

                    // The first match wins: a bad spotter, then a bad DX call, then a self spot,
                    // then a late spot. A dumped line is only written to DUMPED_DATA with that
                    // reason and skips cleaning, forwarding, display, alarms and the chat
                    // database.
                    if (iBadD > 0)
                    {
                        clsERR.DUMPED_DATA(strSocketData, "BAD " + clsTelForm.myType + " SPOTTER");
                    }
                    else if (iBadS > 0)
                    {
                        clsERR.DUMPED_DATA(strSocketData, "BAD " + clsTelForm.myType + " SPOT");
                    }
                    else if (boolRemoveSelfSpot)
                    {
                        clsERR.DUMPED_DATA(strSocketData, "SELF SPOTTER");
                    }
                    else if (boolRemoveLateSpot)
                    {
                        clsERR.DUMPED_DATA(strSocketData, "UNTIMELY SPOTTER");
                    }
                    else
                    {
                        // Weekend rule: with chkDupeWe and dupe_check both on, a dupe window above
                        // one minute drops to 1 minute on a UTC Saturday or Sunday. Example:
                        // dupe_minutes 10 on a UTC Sunday gives 1, and because dupeMin is not
                        // reset per line, the 1 holds for the rest of this run.
                        if (clsTelForm.clsTelnetTypeSettings.chkDupeWe)
                        {
                            if ((clsTelForm.clsTelnetTypeSettings.dupe_check) & (dupeMin > 01))
                            {
                                if (DateTime.UtcNow.DayOfWeek == DayOfWeek.Saturday | DateTime.UtcNow.DayOfWeek == DayOfWeek.Sunday)
                                {
                                    dupeMin = 1;
                                }
                            }
                        }

                        // With chkDxcUseSpotTime set, a time is read only from lines starting with
                        // DX DE, SK DE MW1 or SK DE FM1. The trimmed line is padded with spaces
                        // before Substring, so a line shorter than 5 or 9 characters compares
                        // false instead of throwing.
                        if (clsTelForm.clsTelnetTypeSettings.chkDxcUseSpotTime)
                        {
                            string strResult = "";
                            if (((strSocketData.Trim().ToUpper() + "          ").Substring(0, 5) == "DX DE"))
                            {
                                strResult = spotElementLookup.GET_TIME_DATE_FROM_SPOT(strSocketData);
                            }
                            else if (((strSocketData.Trim().ToUpper() + "               ").Substring(0, 9) == "SK DE MW1"))
                            {
                                strResult = spotElementLookup.GET_TIME_DATE_FROM_SPOT(strSocketData);
                            }
                            else if (((strSocketData.Trim().ToUpper() + "               ").Substring(0, 9) == "SK DE FM1"))
                            {
                                strResult = spotElementLookup.GET_TIME_DATE_FROM_SPOT(strSocketData);
                            }

                            // A result that parses as a date but is still after UtcNow once an
                            // hour is taken off is moved back one day and rewritten in the SQL
                            // date form. Example: at 00:10 UTC, a spot stamped 23:58 that carries
                            // the current day lies almost 24 hours ahead, so it becomes 23:58 of
                            // the previous day; a value up to one hour ahead is kept as it is.
                            if (STRING_THINGS.IS_DATE(strResult))
                            {
                                if (Convert.ToDateTime(strResult).AddHours(-1) > DateTime.UtcNow)
                                {
                                    ADO_SQL_STRING adoSqlString = new ADO_SQL_STRING();
                                    strResult = adoSqlString.CREATE_SQL_FRIENDLY_DATE(Convert.ToDateTime(strResult).AddDays(-1), "-", " ", ":", true); // correction for spot date for DX = previous day
                                }
                            }
                            else
                            {
                                // A missing or unparsable time becomes an empty string, the same
                                // value that is passed when the option is off.
                                strResult = "";
                            }

                            // CLEAN_DXC_DATA turns the line into the record whose datatype,
                            // rawdata and dxspot_freq drive every step below. It receives the dupe
                            // settings, the possibly lowered dupeMin, the add-to-database choice,
                            // the spot time and the username.
                            dxcCleanSpot = dxcProcess.CLEAN_DXC_DATA(strSocketData, clsTelForm.clsTelnetTypeSettings.dupe_check, dupeMin, clsTelForm.clsTelnetTypeSettings.chkAddDataToDb, strResult, clsTelForm.clsTelnetTypeSettings.username, true);
                        }
                        else
                        {
                            dxcCleanSpot = dxcProcess.CLEAN_DXC_DATA(strSocketData, clsTelForm.clsTelnetTypeSettings.dupe_check, dupeMin, clsTelForm.clsTelnetTypeSettings.chkAddDataToDb, "", clsTelForm.clsTelnetTypeSettings.username, true);
                        }

                        // The four skimmer and FML flags are reset for every line before being
                        // derived from this record.
                        boolRemoveSkimmerSpot = false;
                        boolSkimmerSpot = false;
                        boolRemoveFML = false;
                        boolFMLSpot = false;
                        // Only DX records containing # or FML1/ are examined. A spotter holding -#
                        // or raw text holding #S# marks a skimmer spot, and that test takes
                        // precedence over the FML test, which needs FML2/ in the text. Each kind
                        // is marked for hiding only when its show setting is off.
                        if (dxcCleanSpot.datatype == "DX" & (dxcCleanSpot.rawdata.IndexOf("#") > -1 | dxcCleanSpot.rawdata.IndexOf("FML1/") > -1))
                        {
                            if ((spotElementLookup.GET_SPOTTER_FROM_SPOT(dxcCleanSpot.rawdata, false, false).IndexOf("-#") > -1) | dxcCleanSpot.rawdata.IndexOf("#S#") > -1)
                            {
                                boolSkimmerSpot = true;
                                if (!clsTelForm.clsTelnetTypeSettings.chkShowSkimmer)
                                {
                                    boolRemoveSkimmerSpot = true;
                                }
                            }
                            else if (dxcCleanSpot.rawdata.IndexOf("FML2/") > -1)
                            {
                                boolFMLSpot = true;
                                if (!clsTelForm.clsTelnetTypeSettings.chkShowFML)
                                {
                                    boolRemoveFML = true;
                                }
                            }
                        }

                        try
                        {
                            // Unfiltered forwarding: when use_filters is off, every line that was
                            // not dumped is sent to V7_TNS clients here, before the band and type
                            // filters, and the branches below forward nothing. When use_filters is
                            // on, forwarding happens only inside the display branches. The empty
                            // catch keeps a failed send from stopping the watch, display and alarm
                            // steps.
                            if (!Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).use_filters)
                            {
                                if (!(V7_TNS == null))
                                {
                                    // The three gates block a non-skimmer DX spot when onlyskimmer
                                    // is set, a non-FML DX spot when onlyFML is set, and any
                                    // non-DX record when onlyDX is set. Example: with onlyskimmer
                                    // on, an ordinary DX spot is held back, while an ANN record
                                    // passes unless onlyDX is also on.
                                    if (!((!boolSkimmerSpot) & (Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).onlyskimmer) & (dxcCleanSpot.datatype == "DX")))
                                    {
                                        if (!((!boolFMLSpot) & (Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).onlyFML) & (dxcCleanSpot.datatype == "DX")))
                                        {
                                            if (!((Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).onlyDX) & (dxcCleanSpot.datatype != "DX")))
                                            {
                                                V7_TNS.client_add_Data(processSocket + STRING_THINGS.GetVb_Lf, null);
                                            }
                                        }
                                    }
                                }

                                // Here the logger event gets processSocket in black, whereas the
                                // filtered branches send the cleaned text in its spot colour.
                                if ((useLogger) & (Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).chkMireNex))
                                {
                                    publish_data.Raise_DXC_TO_LOGGER(processSocket, clsTelForm.myType, Color.Black);
                                }
                            }
                        }
                        catch
                        {
                        }

                        // ***** callsign watch ***** //
                        if ((dxcCleanSpot.datatype == "DX") & (DXC_CALL_WATCHER.GetName(clsTelForm.myType, DXC_CALL_WATCHER.sCWr, true).strWatch[0].Trim().Length > 0))
                        {
                            // Watching runs only for DX records and only when the first watch
                            // entry is not blank, and it comes before the band filter, so an alarm
                            // can fire for a spot that is then hidden. CALLSIGN_WATCHER returns an
                            // index into the watch arrays; only 0 to 44 raise an alarm, and that
                            // index picks the call, the colour and the enabled flag.
                            intCallsignWatch = 777;
                            intCallsignWatch = filterAndProp.CALLSIGN_WATCHER(dxcCleanSpot.rawdata, dxcCleanSpot.dxspot_freq, DXC_CALL_WATCHER.GetName(clsTelForm.myType, DXC_CALL_WATCHER.sCWr, true));
                            if ((intCallsignWatch >= 0) & intCallsignWatch<45)
                            {
                                try
                                {
                                    // The alarm line gives the watched call, the band and the
                                    // frequency rounded to three decimals; e.g. a frequency of
                                    // 14.0254 prints as 14.025MHz. It goes to rtfDXC in the watch
                                    // entry's colour and, when useLogger and chkMireNex are set,
                                    // to the logger in that same colour.
                                    strMessageAlarm = "!!CALL ALARM: " + DXC_CALL_WATCHER.GetName(clsTelForm.myType, DXC_CALL_WATCHER.sCWr, true).strWatch[intCallsignWatch] + " on " + dxcCleanSpot.dxspot_freq + " - " + (Math.Round(spotElementLookup.GET_FREQ_FROM_SPOT(dxcCleanSpot.rawdata), 3)).ToString() + "MHz" + STRING_THINGS.GetVb_CrLf;
                                    Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[] { rtfDXC, strMessageAlarm, userWindow.boolFormsAutoScroll, ColorTranslator.FromHtml(DXC_CALL_WATCHER.GetName(clsTelForm.myType, DXC_CALL_WATCHER.sCWr, true).strColour[intCallsignWatch]), "", ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_fore_colour), userWindow.chkAntiFlicker, false });
                                    if ((useLogger) & (Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).chkMireNex))
                                    {
                                        publish_data.Raise_DXC_TO_LOGGER(strMessageAlarm, clsTelForm.myType, ColorTranslator.FromHtml(DXC_CALL_WATCHER.GetName(clsTelForm.myType, DXC_CALL_WATCHER.sCWr, true).strColour[intCallsignWatch]));
                                    }

                                }
                                catch
                                {
                                }

                                // The watch sound plays only when the entry's enabled string
                                // converts to true, and it plays even if writing the alarm line
                                // failed.
                                if (Convert.ToBoolean(DXC_CALL_WATCHER.GetName(clsTelForm.myType, DXC_CALL_WATCHER.sCWr, true).strEnabled[intCallsignWatch]) == true)
                                {
                                    soundText_voice.PLAY_SOUND(clsTelForm.myType + "_WATCH", 0d, 0d, "TNTW");
                                }
                            }
                        }

                        // Band filter: a DX record is shown only when its band wrapped in #
                        // appears in strfreq; e.g. strfreq #20m#40m# contains #40m#, so a 40m spot
                        // passes. A DX record whose band is absent falls to the strMisc test
                        // below, which lets it through only if strMisc lists #DX#.
                        if ((DXC_FILTER_OPTIONS.GetDXC_Filters(clsTelForm.myType, DXC_FILTER_OPTIONS.mDXF1, true).strfreq.IndexOf("#" + dxcCleanSpot.dxspot_freq + "#") > -1) & (dxcCleanSpot.datatype == "DX"))
                        {
                            // Hidden skimmer and FML spots stop here, with no display, forwarding,
                            // speech or sound.
                            if (!boolRemoveSkimmerSpot & !boolRemoveFML)
                            {
                                // Because & binds tighter than |, this reads as: a 2m band with
                                // either the 2m FSK or the 2m JT65 filter off, or a 6m band with
                                // the 6m WSJT filter off. When it holds, the spot is shown only if
                                // WSJT_TRAP accepts its raw text, and is otherwise dropped
                                // silently. Every other case, e.g. a 20m spot, takes the else
                                // branch and is shown directly.
                                if ((!DXC_FILTER_OPTIONS.GetDXC_PROP_FILTERS(clsTelForm.myType, DXC_FILTER_OPTIONS.mDXpf1, true).chkFilter2mFSK | !DXC_FILTER_OPTIONS.GetDXC_PROP_FILTERS(clsTelForm.myType, DXC_FILTER_OPTIONS.mDXpf1, true).chkFilter2mJT65) & (dxcCleanSpot.dxspot_freq == "2m") | ((!DXC_FILTER_OPTIONS.GetDXC_PROP_FILTERS(clsTelForm.myType, DXC_FILTER_OPTIONS.mDXpf1, true).chkFilter6mWSJT) & (dxcCleanSpot.dxspot_freq == "6m")))
                                {
                                    if (dxcProcess.WSJT_TRAP(dxcCleanSpot.rawdata))
                                    {
                                        try
                                        {
                                            // Invoke runs update_RTF on the UI thread and waits
                                            // for it, so rtfDXC is only touched from that thread;
                                            // the spot colour is looked up by band.
                                            Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[] { rtfDXC, dxcCleanSpot.rawdata, userWindow.boolFormsAutoScroll, filterAndProp.GET_DXC_SPOT_COLOUR(dxcCleanSpot.dxspot_freq, DXC_FILTER_OPTIONS.GetDxc_Spot_Colours(clsTelForm.myType, DXC_FILTER_OPTIONS.mDXc1, true)), "", ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_fore_colour), userWindow.chkAntiFlicker, false });
                                            try
                                            {
                                                // The spot goes to the DDE pass-through only when
                                                // DDE is enabled, chkDxcFilter is on, and the DDE
                                                // settings name this connection type in upper case.
                                                if ((MY_DDE.GetDDE("DDE", MY_DDE.dDDE, true).cboDdeDxc == clsTelForm.myType.ToUpper()) & (MY_DDE.GetDDE("DDE", MY_DDE.dDDE, true).blnDDE_ENABLED) & (MY_DDE.GetDDE("DDE", MY_DDE.dDDE, true).chkDxcFilter)) // DDE FUNCTIONS
                                                {
                                                    MY_DDE.PASS_SPOT_TO_DDE_DB(dxcCleanSpot.rawdata);
                                                }

                                                // Filtered forwarding, the counterpart of the
                                                // unfiltered block above: with use_filters on, only
                                                // spots that pass the band and WSJT checks reach
                                                // V7_TNS clients and the logger, and the logger gets
                                                // the cleaned text in the spot colour.
                                                if (Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).use_filters)
                                                {
                                                    if (!(V7_TNS == null))
                                                    {
                                                        if (!((!boolSkimmerSpot) & (Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).onlyskimmer) & (dxcCleanSpot.datatype == "DX")))
                                                        {
                                                            if (!((!boolFMLSpot) & (Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).onlyFML) & (dxcCleanSpot.datatype == "DX")))
                                                            {
                                                                if (!((Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).onlyDX) & (dxcCleanSpot.datatype != "DX")))
                                                                {
                                                                    V7_TNS.client_add_Data(processSocket + STRING_THINGS.GetVb_Lf, null);
                                                                }
                                                            }
                                                        }
                                                    }

                                                    if ((useLogger) & (Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).chkMireNex))
                                                    {
                                                        publish_data.Raise_DXC_TO_LOGGER(dxcCleanSpot.rawdata, clsTelForm.myType, filterAndProp.GET_DXC_SPOT_COLOUR(dxcCleanSpot.dxspot_freq, DXC_FILTER_OPTIONS.GetDxc_Spot_Colours(clsTelForm.myType, DXC_FILTER_OPTIONS.mDXc1, true)));
                                                    }
                                                }
                                            }
                                            catch
                                            {
                                            }

                                            try
                                            {
                                                // Speech needs chkDxcSpeakSpots on and chkKillSound
                                                // off. The text names the DX call and the frequency
                                                // rounded to three decimals and passed through
                                                // SPLIT_STRING, and adds the spotter when
                                                // chkDxcSpeakSpotter is set; in this branch it is
                                                // lowercased before queuing.
                                                if ((soundDxcAlarm.chkDxcSpeakSpots) & (!soundDxcAlarm.chkKillSound))
                                                {
                                                    if (soundDxcAlarm.chkDxcSpeakSpotter)
                                                    {
                                                        clsTEXT_TO_VOICE.Speech_queue(0, ("DX. " + spotElementLookup.GET_DXCALL_FROM_SPOT(dxcCleanSpot.rawdata, true) + " ON " + spotElementLookup.SPLIT_STRING((Math.Round(spotElementLookup.GET_FREQ_FROM_SPOT(dxcCleanSpot.rawdata), 3)).ToString()) + " Megahertz, SPOTTED BY " + spotElementLookup.GET_SPOTTER_FROM_SPOT(dxcCleanSpot.rawdata, true, true)).ToLower());
                                                    }
                                                    else
                                                    {
                                                        clsTEXT_TO_VOICE.Speech_queue(0, ("DX. " + spotElementLookup.GET_DXCALL_FROM_SPOT(dxcCleanSpot.rawdata, true) + " ON " + spotElementLookup.SPLIT_STRING((Math.Round(spotElementLookup.GET_FREQ_FROM_SPOT(dxcCleanSpot.rawdata), 3)).ToString()) + " Megahertz !").ToLower());
                                                    }
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                        catch
                                        {
                                        }

                                        // The SPOT sound plays after the display block however
                                        // that block ended, but only for spots WSJT_TRAP accepted.
                                        soundText_voice.PLAY_SOUND("SPOT", 0d, 0d, "HUH");
                                    }
                                }
                                else
                                {
                                    // The same display, DDE, forwarding and speech steps as in the
                                    // accepted-WSJT case, applied without the WSJT_TRAP check;
                                    // here the speech text keeps its case.
                                    try
                                    {
                                        Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[] { rtfDXC, dxcCleanSpot.rawdata, userWindow.boolFormsAutoScroll, filterAndProp.GET_DXC_SPOT_COLOUR(dxcCleanSpot.dxspot_freq, DXC_FILTER_OPTIONS.GetDxc_Spot_Colours(clsTelForm.myType, DXC_FILTER_OPTIONS.mDXc1, true)), "", ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_fore_colour), userWindow.chkAntiFlicker, false });
                                        try
                                        {
                                            if ((MY_DDE.GetDDE("DDE", MY_DDE.dDDE, true).cboDdeDxc == clsTelForm.myType.ToUpper()) & (MY_DDE.GetDDE("DDE", MY_DDE.dDDE, true).blnDDE_ENABLED) & (MY_DDE.GetDDE("DDE", MY_DDE.dDDE, true).chkDxcFilter)) // DDE FUNCTIONS
                                            {
                                                MY_DDE.PASS_SPOT_TO_DDE_DB(dxcCleanSpot.rawdata);
                                            }

                                            if (Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).use_filters)
                                            {
                                                if (!(V7_TNS == null))
                                                {
                                                    if (!((!boolSkimmerSpot) & (Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).onlyskimmer) & (dxcCleanSpot.datatype == "DX")))
                                                    {
                                                        if (!((!boolFMLSpot) & (Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).onlyFML) & (dxcCleanSpot.datatype == "DX")))
                                                        {
                                                            if (!((Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).onlyDX) & (dxcCleanSpot.datatype != "DX")))
                                                            {
                                                                V7_TNS.client_add_Data(processSocket + STRING_THINGS.GetVb_Lf, null);
                                                            }
                                                        }
                                                    }
                                                }

                                                if ((useLogger) & (Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).chkMireNex))
                                                {
                                                    publish_data.Raise_DXC_TO_LOGGER(dxcCleanSpot.rawdata, clsTelForm.myType, filterAndProp.GET_DXC_SPOT_COLOUR(dxcCleanSpot.dxspot_freq, DXC_FILTER_OPTIONS.GetDxc_Spot_Colours(clsTelForm.myType, DXC_FILTER_OPTIONS.mDXc1, true)));
                                                }
                                            }
                                        }
                                        catch
                                        {
                                        }

                                        try
                                        {
                                            if ((soundDxcAlarm.chkDxcSpeakSpots) & (!soundDxcAlarm.chkKillSound))
                                            {
                                                if (soundDxcAlarm.chkDxcSpeakSpotter)
                                                {
                                                    clsTEXT_TO_VOICE.Speech_queue(0, ("DX. " + spotElementLookup.GET_DXCALL_FROM_SPOT(dxcCleanSpot.rawdata, true) + " ON " + spotElementLookup.SPLIT_STRING((Math.Round(spotElementLookup.GET_FREQ_FROM_SPOT(dxcCleanSpot.rawdata), 3)).ToString()) + " Megahertz, SPOTTED BY " + spotElementLookup.GET_SPOTTER_FROM_SPOT(dxcCleanSpot.rawdata, true, true)));
                                                }
                                                else
                                                {
                                                    clsTEXT_TO_VOICE.Speech_queue(0, ("DX. " + spotElementLookup.GET_DXCALL_FROM_SPOT(dxcCleanSpot.rawdata, true) + " ON " + spotElementLookup.SPLIT_STRING((Math.Round(spotElementLookup.GET_FREQ_FROM_SPOT(dxcCleanSpot.rawdata), 3)).ToString()) + " Megahertz !"));
                                                }
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    catch
                                    {
                                    }

                                    // Played for every spot shown through this branch, after its
                                    // empty catch.
                                    soundText_voice.PLAY_SOUND("SPOT", 0d, 0d, "HUH");
                                }
                            }
                        }
                        else if (DXC_FILTER_OPTIONS.GetDXC_Filters(clsTelForm.myType, DXC_FILTER_OPTIONS.mDXF1, true).strMisc.IndexOf("#" + dxcCleanSpot.datatype + "#") > -1)
                        {
                            // solar data
                            if (dxcCleanSpot.datatype == "SOLAR")
                            {
                                // This branch runs for non-DX records, and for DX records whose
                                // band failed the band filter, but only when their datatype
                                // wrapped in # is listed in strMisc. Each named type is coloured
                                // by its datatype and forwarded under the same gates; for SOLAR,
                                // ANN, TALK, CHAT and WX the datatype is never DX, so only onlyDX
                                // can block them.
                                try
                                {
                                    Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[] { rtfDXC, dxcCleanSpot.rawdata, userWindow.boolFormsAutoScroll, filterAndProp.GET_DXC_SPOT_COLOUR(dxcCleanSpot.datatype, DXC_FILTER_OPTIONS.GetDxc_Spot_Colours(clsTelForm.myType, DXC_FILTER_OPTIONS.mDXc1, true)), "", ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_fore_colour), userWindow.chkAntiFlicker, false });
                                    if (Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).use_filters)
                                    {
                                        if (!(V7_TNS == null))
                                        {
                                            if (!((!boolSkimmerSpot) & (Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).onlyskimmer) & (dxcCleanSpot.datatype == "DX")))
                                            {
                                                if (!((!boolFMLSpot) & (Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).onlyFML) & (dxcCleanSpot.datatype == "DX")))
                                                {
                                                    if (!((Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).onlyDX) & (dxcCleanSpot.datatype != "DX")))
                                                    {
                                                        V7_TNS.client_add_Data(processSocket + STRING_THINGS.GetVb_Lf, null);
                                                    }
                                                }
                                            }
                                        }

                                        if ((useLogger) & (Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).chkMireNex))
                                        {
                                            publish_data.Raise_DXC_TO_LOGGER(dxcCleanSpot.rawdata, clsTelForm.myType, filterAndProp.GET_DXC_SPOT_COLOUR(dxcCleanSpot.datatype, DXC_FILTER_OPTIONS.GetDxc_Spot_Colours(clsTelForm.myType, DXC_FILTER_OPTIONS.mDXc1, true)));
                                        }
                                    }
                                }
                                catch
                                {
                                }

                                // SOLAR, ANN, TALK and CHAT each end with their own sound, played
                                // even if display or forwarding failed.
                                soundText_voice.PLAY_SOUND("SOLAR", 0d, 0d, "HUH");

                                // Announce
                            }
                            else if (dxcCleanSpot.datatype == "ANN")
                            {
                                try
                                {
                                    Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[] { rtfDXC, dxcCleanSpot.rawdata, userWindow.boolFormsAutoScroll, filterAndProp.GET_DXC_SPOT_COLOUR(dxcCleanSpot.datatype, DXC_FILTER_OPTIONS.GetDxc_Spot_Colours(clsTelForm.myType, DXC_FILTER_OPTIONS.mDXc1, true)), "", ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_fore_colour), userWindow.chkAntiFlicker, false });
                                    if (Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).use_filters)
                                    {
                                        if (!(V7_TNS == null))
                                        {
                                            if (!((!boolSkimmerSpot) & (Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).onlyskimmer) & (dxcCleanSpot.datatype == "DX")))
                                            {
                                                if (!((!boolFMLSpot) & (Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).onlyFML) & (dxcCleanSpot.datatype == "DX")))
                                                {
                                                    if (!((Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).onlyDX) & (dxcCleanSpot.datatype != "DX")))
                                                    {
                                                        V7_TNS.client_add_Data(processSocket + STRING_THINGS.GetVb_Lf, null);
                                                    }
                                                }
                                            }
                                        }

                                        if ((useLogger) & (Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).chkMireNex))
                                        {
                                            publish_data.Raise_DXC_TO_LOGGER(dxcCleanSpot.rawdata, clsTelForm.myType, filterAndProp.GET_DXC_SPOT_COLOUR(dxcCleanSpot.datatype, DXC_FILTER_OPTIONS.GetDxc_Spot_Colours(clsTelForm.myType, DXC_FILTER_OPTIONS.mDXc1, true)));
                                        }
                                    }
                                }
                                catch
                                {
                                }

                                soundText_voice.PLAY_SOUND("ANNOUNCE", 0d, 0d, "HUH");

                                // Talk
                            }
                            else if (dxcCleanSpot.datatype == "TALK")
                            {
                                try
                                {
                                    // Talk and chat lines are written twice: unchanged to rtfDXC
                                    // and, prefixed with the UTC time as HHmm plus Z, to rtfTalk.
                                    // Example: at 14:05 UTC the rtfTalk line starts with 1405Z.
                                    Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[] { rtfDXC, dxcCleanSpot.rawdata, userWindow.boolFormsAutoScroll, filterAndProp.GET_DXC_SPOT_COLOUR(dxcCleanSpot.datatype, DXC_FILTER_OPTIONS.GetDxc_Spot_Colours(clsTelForm.myType, DXC_FILTER_OPTIONS.mDXc1, true)), "", ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_fore_colour), userWindow.chkAntiFlicker, false });
                                    Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[] { rtfTalk, (STRING_THINGS.DATE_TO_STR(DateTime.UtcNow, "HHmm") + "Z " + dxcCleanSpot.rawdata), userWindow.boolFormsAutoScroll, filterAndProp.GET_DXC_SPOT_COLOUR(dxcCleanSpot.datatype, DXC_FILTER_OPTIONS.GetDxc_Spot_Colours(clsTelForm.myType, DXC_FILTER_OPTIONS.mDXc1, true)), "", ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_fore_colour), userWindow.chkAntiFlicker, false });
                                    if (Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).use_filters)
                                    {
                                        if (!(V7_TNS == null))
                                        {
                                            if (!((!boolSkimmerSpot) & (Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).onlyskimmer) & (dxcCleanSpot.datatype == "DX")))
                                            {
                                                if (!((!boolFMLSpot) & (Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).onlyFML) & (dxcCleanSpot.datatype == "DX")))
                                                {
                                                    if (!((Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).onlyDX) & (dxcCleanSpot.datatype != "DX")))
                                                    {
                                                        V7_TNS.client_add_Data(processSocket + STRING_THINGS.GetVb_Lf, null);
                                                    }
                                                }
                                            }
                                        }

                                        // The logger receives the time-prefixed text, matching
                                        // what rtfTalk shows rather than rtfDXC.
                                        if ((useLogger) & (Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).chkMireNex))
                                        {
                                            publish_data.Raise_DXC_TO_LOGGER((STRING_THINGS.DATE_TO_STR(DateTime.UtcNow, "HHmm") + "Z " + dxcCleanSpot.rawdata), clsTelForm.myType, filterAndProp.GET_DXC_SPOT_COLOUR(dxcCleanSpot.datatype, DXC_FILTER_OPTIONS.GetDxc_Spot_Colours(clsTelForm.myType, DXC_FILTER_OPTIONS.mDXc1, true)));
                                        }
                                    }
                                }
                                catch
                                {
                                }

                                soundText_voice.PLAY_SOUND("DXC_TALK", 0d, 0d, "HUH");

                                // chat
                            }
                            else if (dxcCleanSpot.datatype == "CHAT")
                            {
                                try
                                {
                                    Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[] { rtfDXC, dxcCleanSpot.rawdata, userWindow.boolFormsAutoScroll, filterAndProp.GET_DXC_SPOT_COLOUR(dxcCleanSpot.datatype, DXC_FILTER_OPTIONS.GetDxc_Spot_Colours(clsTelForm.myType, DXC_FILTER_OPTIONS.mDXc1, true)), "", ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_fore_colour), userWindow.chkAntiFlicker, false });
                                    Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[] { rtfTalk, (STRING_THINGS.DATE_TO_STR(DateTime.UtcNow, "HHmm") + "Z " + dxcCleanSpot.rawdata), userWindow.boolFormsAutoScroll, filterAndProp.GET_DXC_SPOT_COLOUR(dxcCleanSpot.datatype, DXC_FILTER_OPTIONS.GetDxc_Spot_Colours(clsTelForm.myType, DXC_FILTER_OPTIONS.mDXc1, true)), "", ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_fore_colour), userWindow.chkAntiFlicker, false });
                                    if (Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).use_filters)
                                    {
                                        if (!(V7_TNS == null))
                                        {
                                            if (!((!boolSkimmerSpot) & (Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).onlyskimmer) & (dxcCleanSpot.datatype == "DX")))
                                            {
                                                if (!((!boolFMLSpot) & (Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).onlyFML) & (dxcCleanSpot.datatype == "DX")))
                                                {
                                                    if (!((Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).onlyDX) & (dxcCleanSpot.datatype != "DX")))
                                                    {
                                                        V7_TNS.client_add_Data(processSocket + STRING_THINGS.GetVb_Lf, null);
                                                    }
                                                }
                                            }
                                        }

                                        if ((useLogger) & (Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).chkMireNex))
                                        {
                                            publish_data.Raise_DXC_TO_LOGGER((STRING_THINGS.DATE_TO_STR(DateTime.UtcNow, "HHmm") + "Z " + dxcCleanSpot.rawdata), clsTelForm.myType, filterAndProp.GET_DXC_SPOT_COLOUR(dxcCleanSpot.datatype, DXC_FILTER_OPTIONS.GetDxc_Spot_Colours(clsTelForm.myType, DXC_FILTER_OPTIONS.mDXc1, true)));
                                        }
                                    }
                                }
                                catch
                                {
                                }

                                soundText_voice.PLAY_SOUND("DXC_CHAT", 0d, 0d, "HUH");

                                // WX
                            }
                            else if (dxcCleanSpot.datatype == "WX")
                            {
                                // Weather records are shown and forwarded like the other types but
                                // play no sound.
                                try
                                {
                                    Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[] { rtfDXC, dxcCleanSpot.rawdata, userWindow.boolFormsAutoScroll, filterAndProp.GET_DXC_SPOT_COLOUR(dxcCleanSpot.datatype, DXC_FILTER_OPTIONS.GetDxc_Spot_Colours(clsTelForm.myType, DXC_FILTER_OPTIONS.mDXc1, true)), "", ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_fore_colour), userWindow.chkAntiFlicker, false });
                                    if (Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).use_filters)
                                    {
                                        if (!(V7_TNS == null))
                                        {
                                            if (!((!boolSkimmerSpot) & (Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).onlyskimmer) & (dxcCleanSpot.datatype == "DX")))
                                            {
                                                if (!((!boolFMLSpot) & (Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).onlyFML) & (dxcCleanSpot.datatype == "DX")))
                                                {
                                                    if (!((Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).onlyDX) & (dxcCleanSpot.datatype != "DX")))
                                                    {
                                                        V7_TNS.client_add_Data(processSocket + STRING_THINGS.GetVb_Lf, null);
                                                    }
                                                }
                                            }
                                        }

                                        if ((useLogger) & (Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).chkMireNex))
                                        {
                                            publish_data.Raise_DXC_TO_LOGGER(dxcCleanSpot.rawdata, clsTelForm.myType, filterAndProp.GET_DXC_SPOT_COLOUR(dxcCleanSpot.datatype, DXC_FILTER_OPTIONS.GetDxc_Spot_Colours(clsTelForm.myType, DXC_FILTER_OPTIONS.mDXc1, true)));
                                        }
                                    }
                                }
                                catch
                                {
                                }

                                // all the rest
                            }
                            else
                            {
                                // Types listed in strMisc that have no branch of their own, DX
                                // records among them when #DX# is listed, are drawn in the window
                                // foreground colour, sent to the logger in black, and play no
                                // sound. Because the datatype here can be DX, all three forwarding
                                // gates can apply.
                                try
                                {
                                    Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[] { rtfDXC, dxcCleanSpot.rawdata, userWindow.boolFormsAutoScroll, ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_fore_colour), "", ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_fore_colour), userWindow.chkAntiFlicker, false });
                                    if (Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).use_filters)
                                    {
                                        if (!(V7_TNS == null))
                                        {
                                            if (!((!boolSkimmerSpot) & (Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).onlyskimmer) & (dxcCleanSpot.datatype == "DX")))
                                            {
                                                if (!((!boolFMLSpot) & (Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).onlyFML) & (dxcCleanSpot.datatype == "DX")))
                                                {
                                                    if (!((Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).onlyDX) & (dxcCleanSpot.datatype != "DX")))
                                                    {
                                                        V7_TNS.client_add_Data(processSocket + STRING_THINGS.GetVb_Lf, null);
                                                    }
                                                }
                                            }
                                        }

                                        if ((useLogger) & (Live_MUF_SOCKET_SERVER.GetName(clsTelForm.myType, Live_MUF_SOCKET_SERVER.sTss, true).chkMireNex))
                                        {
                                            publish_data.Raise_DXC_TO_LOGGER(dxcCleanSpot.rawdata, clsTelForm.myType, Color.Black);
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }

                        // UNKNOWN records go to the chat database when ChatToDb is set, whether or
                        // not strMisc let them be shown; the key again uses the first two
                        // characters of myType plus C, and any storage failure is swallowed.
                        if ((dxcCleanSpot.datatype == "UNKNOWN") & (clsTelForm.clsTelnetTypeSettings.ChatToDb))
                        {
                            try
                            {
                                strDataForChatDb = dxcCleanSpot.rawdata;
                                CHAT_TO_DB chtodb = new CHAT_TO_DB();
                                chtodb.ADD_DATA_TO_CHAT_DB(strDataForChatDb, (clsTelForm.myType.Substring(0, 2) + "C"));
                            }
                            catch
                            {
                            }
                        }
                    }

                    lineIndex++;
                }

                // Speech_Dequeue is called once for the whole batch, after every line has had its
                // chance to queue speech, and only when spoken spots are enabled; chkKillSound is
                // not checked here.
                try
                {
                    if (soundDxcAlarm.chkDxcSpeakSpots)
                    {
                        clsTEXT_TO_VOICE.Speech_Dequeue();
                    }
                }
                catch
                {
                }
                // Returning from inside the try still runs the finally block, which releases the
                // flags.
                return;
            }
            catch (Exception e)
            {
                // An exception that escapes the per-line work ends the batch; the lines after it
                // were already taken off the queue, so no later run sees them. The error text,
                // including the stack trace from Exception.ToString, is written to rtfDXC in the
                // warning colour, and a failure to write it is ignored.
                try
                {
                    Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[] { rtfDXC, "ERROR: " + e.ToString() + STRING_THINGS.GetVb_CrLf, userWindow.boolFormsAutoScroll, ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_Warn_colour), "", ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_fore_colour), userWindow.chkAntiFlicker, false });
                }
                catch
                {
                }
            }
            finally
            {
                // Clears both flags on every exit path of a run that claimed them, including any
                // exception, so a waiting run can proceed.
                if (claimed)
                {
                    boolDataProcess = false;
                    boolThreadStopper = false;
                }
            }
        }
    }
}
