/*
 * Runs one telnet chat window: it reads incoming lines, connects and disconnects, works out
 * bearing, distance and MUF for a spot being typed, and sends typed commands.
 * KST_DATA_INCOMING_THREAD claims a processing flag, empties the socket's incoming queue into a
 * local array under the queue's lock, then sorts each line (answers login prompts, dumps listed
 * spotters, highlights lines naming the user's call or a watch keyword, shows the rest plainly)
 * and can also store it in the chat database. A connect runs TELNET_CONNECT_UP2 on a background
 * thread, which rebuilds telnetSocket and sets login state from the type prefix. The spot field
 * handlers call RECALC_MINI_MUF, which copies control values into the shared mini* fields and
 * starts MINI_MUF on a worker thread. boolMiniBusy stops those handlers from recalculating while
 * the call handler rewrites the locator.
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
        /// KST_DATA_INCOMING_THREAD
        /// Free threaded routine
        /// </summary>
        /// <remarks></remarks>
        private void KST_DATA_INCOMING_THREAD() // ADVANCED
        {
            // Each pass of the line loop overwrites this with the current line after it goes
            // through REMOVE_NULL.
            string strIncoming = "";
            // Taken before the try because its auto-scroll and anti-flicker values are also needed
            // by the error report in the catch block.
            USER_THINGS.User_WindowsData clsUW = USER_THINGS.GetUserWindow;
            // Stays false when the run returns early or fails before claiming, so the finally
            // block leaves alone flags that another run may hold.
            bool claimed = false;
            try
            {
                // While frozen the run returns before touching the queue, so queued lines stay
                // there for a later run.
                if (mnuFreeze.Text == "Resume") // Application Freeze
                { return; }
                // Retries every 5 ms until TryClaimDataProcess returns true, raising
                // boolThreadStopper on each failed attempt while waiting.
                while (!TryClaimDataProcess())
                {
                    boolThreadStopper = true;
                    Thread.Sleep(5);
                }

                // The loop above claims the processing flag for this run. The finally block clears
                // it again, even if this run fails.
                claimed = true;

                SOUND_THINGS clsPLAY_SOUND = new SOUND_THINGS();
                STRING_THINGS clsRx = new STRING_THINGS();
                string[] strTaker = null;
                string strDbTxt = null;
                // The count and the dequeues happen under the queue's SyncRoot, so another thread
                // that takes the same lock cannot add or remove lines in between; lines that
                // arrive after the count wait for the next run.
                lock (telnetSocket.queIncoming.SyncRoot)
                {
                    // For example, three queued lines give intLupper 2 and an array of length 3;
                    // an empty queue gives -1 and an empty array, so neither loop runs.
                    int intLupper = telnetSocket.queIncoming.Count - 1;
                    strTaker = new string[intLupper + 1];
                    for (int intL = 0; intL <= intLupper; intL++)
                    {
                        try
                        {
                            // A null entry becomes ""; if Dequeue or ToString throws, the slot is
                            // set to "" so the array keeps one slot per counted item.
                            strTaker[intL] = (telnetSocket.queIncoming.Dequeue() ?? "").ToString();
                        }
                        catch
                        {
                            strTaker[intL] = "";
                        }
                    }
                }
                // Lines are handled in the order they were queued, one full pass of checks per
                // line.
                for (int intF = 0; intF <= strTaker.GetUpperBound(0); intF++)
                {
                    strIncoming = clsRx.REMOVE_NULL(strTaker[intF]);
                    // Prompts match only when the whole trimmed, upper-cased line equals the
                    // prompt, so "login:" matches but a longer line that contains it does not; the
                    // prompt line still goes through the display checks below.
                    if (strIncoming.Trim().ToUpper() == "LOGIN:")
                    {
                        //====SEND KST Login/pw or password== if required
                        telnetSocket.SendData(clsTelForm.clsTelnetTypeSettings.username + STRING_THINGS.GetVb_CrLf);
                    }
                    else if (strIncoming.Trim().ToUpper() == "PASSWORD:")
                    {
                        // The password is sent with a CrLf, the same way as the username.
                        telnetSocket.SendData(clsTelForm.clsTelnetTypeSettings.password + STRING_THINGS.GetVb_CrLf);
                    }
                    else if (strIncoming.Trim().ToUpper() == "CHAT SELECTION ?")
                    {
                        // The connect string is sent in answer to this exact prompt.
                        telnetSocket.SendData(clsTelForm.clsTelnetTypeSettings.connectstring + STRING_THINGS.GetVb_CrLf);
                    }

                    // KEEP_ALIVE is called once for every received line, prompt lines included.
                    KEEP_ALIVE();

                    // On mono_linux a line feed is put in front of the text, and that changed text
                    // is what gets shown and stored.
                    if (USER_THINGS.GetUserDetail.mono_linux)
                    { strIncoming = STRING_THINGS.GetVb_Lf + strIncoming; }

                    // Reset for each line so a match on one line does not mark the next.
                    iBadD = 0;
                    // The list key is the first two characters of myType plus "T", e.g. "DXT" for
                    // a type starting "DX"; a myType shorter than two characters throws here, and
                    // the outer catch ends the whole run.
                    arrBadCalls = BAD_CALLS.GetName((clsTelForm.myType.Substring(0, 2) + "T"), BAD_CALLS.sBd1, true);
                    // An empty first entry is taken to mean the list is empty, so matching is
                    // skipped.
                    if (!string.IsNullOrEmpty(arrBadCalls[0].Trim()))
                    {
                        for (int intI = 0; intI <= arrBadCalls.GetUpperBound(0); intI++)
                        {
                            // Pads the trimmed, upper-cased line to at least six characters, drops
                            // the first six and tests the rest against the entry; e.g. "1234Z
                            // G0XYZ HI" leaves "G0XYZ HI", which matches "G0XYZ". Entries must be
                            // upper case and longer than one character to match.
                            if (arrBadCalls[intI].Length > 1 && strIncoming.ToUpper().Trim().PadRight(6).Substring(6).StartsWith(arrBadCalls[intI]))
                                iBadD += 1;
                        }
                    }

                    // A matched line is only dumped: it is not shown and plays no sound, but the
                    // chat database step further down still stores it.
                    if (iBadD > 0)
                    {
                        clsERR.DUMPED_DATA(strIncoming, "BAD " + clsTelForm.myType + " SPOTTER");
                    }
                    // GENERAL CHECKS
                    else if (strIncoming.ToUpper().Replace("  ", " ").IndexOf("Z " + clsTelForm.strCallLookupChecker.ToUpper()) == -1 & strIncoming.ToUpper().Replace("  ", " ").IndexOf(clsTelForm.strCallLookupChecker.ToUpper()) > -1)
                    {
                        //====PRIVATE MESSAGE FOR US
                        Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[] { rtfDXC, strIncoming, clsUW.boolFormsAutoScroll, ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_Bright_colour), "", ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_fore_colour), clsUW.chkAntiFlicker, false });
                        // This branch runs when the line, upper-cased and with double spaces
                        // collapsed once, contains strCallLookupChecker but not "Z " followed by
                        // it; e.g. with G1ABC, "G4XYZ DE G1ABC" qualifies and "1200Z G1ABC" does
                        // not. The line goes to both rtfDXC and rtfTalk in the bright colour.
                        Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[] { rtfTalk, strIncoming, clsUW.boolFormsAutoScroll, ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_Bright_colour), "", ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_fore_colour), clsUW.chkAntiFlicker, false });
                        // The KSTF sound plays only when private message alerts are turned on.
                        if (clsTelForm.clsTelnetTypeSettings.chkPrivateMessage)
                            clsPLAY_SOUND.PLAY_SOUND(clsTelForm.myType, 0d, 0d, "KSTF");
                    }
                    else if (strIncoming.ToUpper().Replace("  ", " ").IndexOf("Z " + clsTelForm.strCallLookupChecker.ToUpper()) == -1 & strIncoming.ToUpper().Replace("  ", " ").IndexOf(("   " + clsTelForm.strCallLookupChecker.ToUpper()).Substring((("   " + clsTelForm.strCallLookupChecker.ToUpper()).Length - 3))) > -1)
                    {
                        //WW call was heard
                        Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[] { rtfDXC, strIncoming, clsUW.boolFormsAutoScroll, ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_Bright_colour), "", ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_fore_colour), clsUW.chkAntiFlicker, false });
                        // Reached only when the full call was not found. The match uses the call's
                        // last three characters ("   " is put in front so a short call still gives
                        // three), e.g. "G1ABC" looks for "ABC" anywhere in the line; the line goes
                        // to both windows in the bright colour.
                        Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[] { rtfTalk, strIncoming, clsUW.boolFormsAutoScroll, ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_Bright_colour), "", ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_fore_colour), clsUW.chkAntiFlicker, false });
                        // The KSTP sound depends on chkWwcMsgOnRxCall, a separate setting from the
                        // private message alert.
                        if (clsTelForm.clsTelnetTypeSettings.chkWwcMsgOnRxCall)
                            clsPLAY_SOUND.PLAY_SOUND(clsTelForm.myType, 0.0d, 0.0d, "KSTP");
                    }
                    else
                    {
                        // WATCH KEYWORDS
                        bool boolDidWatch = false;
                        // Lines containing "Z " plus the user's call skip both branches above and
                        // also fail every watch test below, so they fall through to normal
                        // display.
                        for (int intIWatch = 0; intIWatch <= clsTELNET_WATCH.tnw_collection.strWatch.GetUpperBound(0); intIWatch++) // keep an eye out for these keywords and play a different tone to kst if they are spotted
                        {
                            // A blank first entry ends the loop at once; blank entries later in
                            // the list are skipped by the length test on the next line.
                            if (clsTELNET_WATCH.tnw_collection.strWatch[intIWatch].Trim().Length == 0 & intIWatch == 0) // nothing to watch for
                                break;
                            // A keyword matches when it is non-blank and, upper-cased with double
                            // spaces collapsed, appears in the line prepared the same way.
                            if (clsTELNET_WATCH.tnw_collection.strWatch[intIWatch].Trim().Length > 0 && strIncoming.ToUpper().Replace("  ", " ").IndexOf("Z " + clsTelForm.strCallLookupChecker.ToUpper()) == -1 & strIncoming.ToUpper().Replace("  ", " ").IndexOf(clsTELNET_WATCH.tnw_collection.strWatch[intIWatch].ToUpper().Replace("  ", " ")) > -1)
                            {
                                // The colour comes from strColour at the same index, so strColour
                                // must have at least as many entries as strWatch.
                                Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[] { rtfDXC, strIncoming, clsUW.boolFormsAutoScroll, ColorTranslator.FromHtml(clsTELNET_WATCH.tnw_collection.strColour[intIWatch]), "", ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_fore_colour), clsUW.chkAntiFlicker, false });
                                Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[] { rtfTalk, strIncoming, clsUW.boolFormsAutoScroll, ColorTranslator.FromHtml(clsTELNET_WATCH.tnw_collection.strColour[intIWatch]), "", ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_fore_colour), clsUW.chkAntiFlicker, false });
                                boolDidWatch = true;
                                // strEnabled holds text that Convert.ToBoolean must parse
                                // ("True"/"False"); any other text throws into the outer catch,
                                // which ends the run.
                                if (Convert.ToBoolean(clsTELNET_WATCH.tnw_collection.strEnabled[intIWatch]))
                                    clsPLAY_SOUND.PLAY_SOUND((clsTelForm.myType + "_WATCH"), 0.0d, 0.0d, "TNTW");
                                // Pushing the index past the end stops the loop, so the first
                                // matching keyword in list order wins. When no keyword matches,
                                // the line goes only to rtfDXC in the normal fore colour.
                                intIWatch = clsTELNET_WATCH.tnw_collection.strWatch.GetUpperBound(0) + 1;
                            }
                        }
                        // NORMAL ARRIVALS
                        if (!boolDidWatch)
                            Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[] { rtfDXC, strIncoming, clsUW.boolFormsAutoScroll, ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_fore_colour), "", ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_fore_colour), clsUW.chkAntiFlicker, false });
                    }

                    // This sits outside the display chain, so every line is stored when ChatToDb
                    // is set, dumped lines included.
                    if (clsTelForm.clsTelnetTypeSettings.ChatToDb)
                    {
                        // Curly apostrophes become straight ones and then every straight one is
                        // doubled, as in SQL string literals; e.g. "it’s" becomes "it''s".
                        strDbTxt = strIncoming.Replace("’", "'").Replace("'", "''");
                        CHAT_TO_DB clsAddChat = new CHAT_TO_DB();
                        // Stored with the friendly name in brackets in front, under the same
                        // two-letter-plus-"T" key used for the bad-call list.
                        clsAddChat.ADD_DATA_TO_CHAT_DB(" (" + clsTelForm.clsTelnetTypeSettings.friendlyname + ") " + strDbTxt, (clsTelForm.myType.Substring(0, 2) + "T"));
                    }
                }

                // Returning from inside the try still runs the finally block, which releases the
                // flags.
                return;
            }
            catch (Exception ex)
            {
                // The error report has its own try so that a failing Invoke cannot escape this
                // thread.
                try
                {
                    Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[] { rtfDXC, ("INCOME_ERROR: " + ex.ToString() + STRING_THINGS.GetVb_CrLf), clsUW.boolFormsAutoScroll, ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_Warn_colour), "", ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_fore_colour), clsUW.chkAntiFlicker, false });
                }
                catch
                {
                }
            }
            finally
            {
                // Both flags are cleared however a run that claimed them ends, so a waiting run can go ahead.
                if (claimed)
                {
                    boolDataProcess = false;
                    boolThreadStopper = false;
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread, so update_RTF is called directly here without Invoke.
        /// </summary>
        private void mnuDisconnect_Click(object sender, EventArgs e)
        {
            try
            {
                USER_THINGS.User_WindowsData clsUW = USER_THINGS.GetUserWindow;
                // blnUserDisconn stays true until TELNET_CONNECT_UP clears it on the next connect.
                blnUserDisconn = true;
                try
                {
                    clsFORM_THINGS.update_RTF(rtfDXC, clsTelForm.disconnecttext, clsUW.boolFormsAutoScroll, ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_fore_colour), "", ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_fore_colour), clsUW.chkAntiFlicker, false);
                    // The disconnect text is always shown locally but sent only while
                    // tcpConnectState is true.
                    if (telnetSocket.tcpConnectState)
                    {
                        telnetSocket.SendData(clsTelForm.disconnecttext);
                    }
                }
                catch (Exception ex)
                {
                    clsFORM_THINGS.update_RTF(rtfDXC, ("DISCONN_ERROR: " + ex.ToString() + STRING_THINGS.GetVb_CrLf), clsUW.boolFormsAutoScroll, ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_Warn_colour), "", ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_fore_colour), clsUW.chkAntiFlicker, false);
                }
                // Outside the inner try, so the socket is closed even when showing or sending the
                // disconnect text failed.
                telnetSocket.close_all();
            }
            catch
            {
            }
        }

        private void mnuConnect_Click(object sender, EventArgs e)
        {
            try
            {
                // With AGW enabled, waits 100 ms and starts the AGW server app before connecting.
                if (clsTelForm.clsTelnetTypeSettings.chkEnableAGW)
                {
                    Thread.Sleep(100);
                    MY_DDE.START_AGW_SERVER_APP();
                }
                // The connect itself runs on a worker thread, so this click returns at once.
                TELNET_CONNECT_UP();
            }
            catch
            {
            }
        }

        /// <summary>
        /// TELNET_CONNECT_UP
        /// </summary>
        /// <remarks></remarks>
        private void TELNET_CONNECT_UP() // ADVANCED
        {
            try
            {
                // Cleared before the worker starts, undoing the flag set by a user disconnect.
                blnUserDisconn = false;
                // The thread is kept in thrDataProcess; as a background thread it does not keep
                // the process alive when the app closes.
                thrDataProcess = new Thread(TELNET_CONNECT_UP2);
                // The priority comes from the "NET" setting of APP_THINGS.GetPriority.
                thrDataProcess.Priority = APP_THINGS.GetPriority("NET");
                thrDataProcess.IsBackground = true;
                thrDataProcess.Start();
            }
            catch
            {
            }
        }

        /// <summary>
        /// TELNET_CONNECT_UP2
        /// Free threaded routine
        /// </summary>
        /// <remarks></remarks>
        private void TELNET_CONNECT_UP2() // ADVANCED
        {
            USER_THINGS.User_WindowsData clsUW = USER_THINGS.GetUserWindow;

            // Advanced
            try
            {
                // Each teardown step has its own try so one failure, for instance calling a member
                // on a null telnetSocket, does not stop the steps after it.
                telnetSocket.SendData(clsTelForm.disconnecttext);
            }
            catch
            {
            }
            try
            {
                telnetSocket.close_all();
            }
            catch
            {
            }
            try
            {
                // The old socket object is dropped and a new socket_to_me takes its place for this
                // connection.
                telnetSocket = null;
            }
            catch
            {
            }
            try
            {
                telnetSocket = new socket_to_me();
            }
            catch
            {
            }
            try
            {
                // The text encoding is set on the new socket before any connect.
                telnetSocket.encodetext = System.Text.Encoding.Default;
            }
            catch
            {
            }
            try
            {
                // This method runs on the worker thread, so the form title and cursor change
                // through Invoke.
                Invoke(new FORM_THINGS.enableupdate_formtext(clsFORM_THINGS.update_formtext), new object[] { this, ("Connecting to " + clsTelForm.clsTelnetTypeSettings.friendlyname.Trim().ToUpper() + "...") });
                Invoke(new FORM_THINGS.enableupdate_cursor(clsFORM_THINGS.update_Cursor), new object[] { this, Cursors.AppStarting });
                // A connect happens only when the username is longer than two characters;
                // otherwise the cursor is reset and no connection is made.
                if (clsTelForm.clsTelnetTypeSettings.username.Length > 2)
                {
                    // ADVANCED
                    try
                    {
                        // Errors in this block are swallowed, so the Connect call after it runs
                        // even if this setup fails.
                        string strTypePrefix = clsTelForm.myType.Substring(0, 2);
                        switch (strTypePrefix)
                        {
                            case "DX":
                                {
                                    // DX types only set initialLogin.
                                    initialLogin = true;
                                    break;
                                }

                            case "WW":
                                {
                                    // WW types clear initialLogin and set the WW login counter to
                                    // 1.
                                    initialLogin = false;
                                    intWWcLogin = 1;
                                    break;
                                }

                            case "BB":
                                {
                                    // Special Nodes like BB Style Logins
                                    intBBsLogin = 1;
                                    try
                                    {
                                        // The incoming thread searches lines for this value: the
                                        // username upper-cased and cut at the first "-", e.g.
                                        // "g1abc-2" becomes "G1ABC".
                                        clsTelForm.strCallLookupChecker = (clsTelForm.clsTelnetTypeSettings.username.ToUpper().Trim());
                                        if ((clsTelForm.strCallLookupChecker.IndexOf(Convert.ToChar("-")) > -1))
                                            clsTelForm.strCallLookupChecker = clsTelForm.strCallLookupChecker.Substring(0, clsTelForm.strCallLookupChecker.IndexOf(Convert.ToChar("-"))).ToUpper().Trim();
                                    }
                                    catch
                                    {
                                    }
                                    break;
                                }

                            case "KS":
                                {
                                    try
                                    {
                                        // KS types get the same call derivation as BB, without
                                        // setting a login counter; other prefixes leave
                                        // strCallLookupChecker as it was.
                                        clsTelForm.strCallLookupChecker = (clsTelForm.clsTelnetTypeSettings.username.ToUpper().Trim());
                                        if ((clsTelForm.strCallLookupChecker.IndexOf(Convert.ToChar("-")) > -1))
                                            clsTelForm.strCallLookupChecker = clsTelForm.strCallLookupChecker.Substring(0, clsTelForm.strCallLookupChecker.IndexOf(Convert.ToChar("-"))).ToUpper().Trim();
                                    }
                                    catch
                                    {
                                    }
                                    break;
                                }
                        }
                    }
                    catch
                    {
                    }
                    // DO IT ADVANCED
                    telnetSocket.Connect(clsTelForm.myType, clsTelForm.clsTelnetTypeSettings);

                    // END ADVANCED
                }
                // Reached after Connect returns without throwing.
                Invoke(new FORM_THINGS.enableupdate_cursor(clsFORM_THINGS.update_Cursor), new object[] { this, Cursors.Default });
                // The worker then sleeps for intWebPageTimeOut before the thread ends.
                Thread.Sleep(FORM_THINGS.GetBufferFont.intWebPageTimeOut);
            }
            catch (Exception ex)
            {
                // On failure the cursor is reset and the error goes to the title and the main
                // window, then the thread pauses 2000 ms before ending.
                try
                {
                    Invoke(new FORM_THINGS.enableupdate_cursor(clsFORM_THINGS.update_Cursor), new object[] { this, Cursors.Default });
                    Invoke(new FORM_THINGS.enableupdate_formtext(clsFORM_THINGS.update_formtext), new object[] { this, ("Connection Failed to " + clsTelForm.clsTelnetTypeSettings.friendlyname.Trim().ToUpper() + "...") });
                    Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[] { rtfDXC, ("Connection Failed to " + clsTelForm.clsTelnetTypeSettings.friendlyname.Trim().ToUpper() + "... ERROR: " + ex.ToString() + STRING_THINGS.GetVb_CrLf), clsUW.boolFormsAutoScroll, ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_Warn_colour), "", ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_fore_colour), clsUW.chkAntiFlicker, false });
                    Thread.Sleep(2000);
                }
                catch
                {
                }
            }
        }

        private void cmdSubmitSpot_Click(object sender, EventArgs e)
        {
            // The Submit button uses the same path as SUBMIT_DX_SPOT elsewhere.
            SUBMIT_DX_SPOT();
        }

        /// <summary>
        /// SingleCallLocWebUpdate
        /// </summary>
        /// <remarks></remarks>
        private void SingleCallLocWebUpdate()
        {
            try
            {
                // The call and locator sent come from DxcSpotcallsign and DxcSpotlocator, dated
                // with the current UTC time in the form CREATE_SQL_FRIENDLY_DATE builds.
                CALL_LOCS clsCALL_LOCS = new CALL_LOCS();
                ADO_SQL_STRING clsDate = new ADO_SQL_STRING();
                // The result is treated as a failure when it contains "ERROR".
                // boolSubmitLocToPRIRARIX is set only after a success.
                if ((clsCALL_LOCS.Add_update_Callsign_Locator_only_web(DxcSpotcallsign, DxcSpotlocator, clsDate.CREATE_SQL_FRIENDLY_DATE(System.DateTime.UtcNow, "-", " ", ":", true), boolSubmitLocToPRIRARIX)).IndexOf("ERROR") > -1)
                    clsERR.ERR_HND("tnt.SingleCallLocUpdate(" + txtSpotCall.Text + "," + txtSpotLoc.Text + ")");
                else
                    boolSubmitLocToPRIRARIX = true;
            }
            catch
            {
                // An exception is logged the same way as an "ERROR" result, and the flag is left
                // unchanged.
                clsERR.ERR_HND("tnt.SingleCallLocUpdate(" + txtSpotCall.Text + "," + txtSpotLoc.Text + ")");
            }
        }

        private void txtSpotCall_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Any non-empty call marks the locator as not confirmed.
                if (txtSpotCall.Text.Length > 0)
                    blnLocCfm = false;
                // Kept true until the finally block, so the locator TextChanged fired by the two
                // writes below does not start its own recalculation.
                boolMiniBusy = true;
                clsLiveMufCalcs clsLMC = new clsLiveMufCalcs();
                CALL_LOCS clsLoc = new CALL_LOCS();

                lblQTF.Text = "";
                lblQRB.Text = "";
                lblMufInd.Text = "";
                // The locator is cleared and turned red before any lookup, so a stale locator from
                // the previous call never stays.
                txtSpotLoc.Text = "";
                txtSpotLoc.ForeColor = Color.Red;
                // The syntax check sees the locator just cleared, so whether a lookup happens
                // rests on chkAutoLocator and on what CHECK_LOCATOR_SYNTAX returns for empty text;
                // & evaluates both sides.
                if (clsLMC.CHECK_LOCATOR_SYNTAX(txtSpotLoc.Text).Length == 0 & clsTelForm.clsTelnetTypeSettings.chkAutoLocator)
                {
                    // The looked-up locator is written while boolMiniBusy is set, so only the
                    // single recalculation below runs.
                    txtSpotLoc.Text = clsLoc.Find_Locator(txtSpotCall.Text.Trim());
                }
                // One recalculation for the new call and locator.
                RECALC_MINI_MUF();
                return;
            }
            catch
            {
                return;
            }
            finally
            {
                // Cleared on every exit, including after an exception, so later field edits can
                // recalculate again.
                boolMiniBusy = false;
            }
        }

        private void txtSpotLoc_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Recalculates only for more than two characters and only when the call handler is
                // not rewriting the locator.
                if (txtSpotLoc.Text.Length > 2 & !boolMiniBusy)
                {
                    RECALC_MINI_MUF();
                    // Shorter than six characters or ending "MM" counts as unconfirmed and turns
                    // red; e.g. "IO91" turns red, while a full six-character locator keeps its
                    // colour here.
                    if (txtSpotLoc.Text.Length < 6 | txtSpotLoc.Text.EndsWith("MM"))
                    {
                        blnLocCfm = false;
                        txtSpotLoc.ForeColor = Color.Red;
                    }
                }
            }
            catch
            {
            }
        }

        private void txtSpotFreq_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Text that is not a number does not recalculate, so partly typed frequencies are
                // ignored.
                if (NUMBER_THINGS.IS_NUMBER(txtSpotFreq.Text) & !boolMiniBusy)
                    RECALC_MINI_MUF();
            }
            catch
            {
            }
        }

        private void txtSpotMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!boolMiniBusy)
            {
                // MINI_MUF writes the MUF label only in "ES" mode, so it is cleared here first to
                // avoid a stale value after switching mode.
                lblMufInd.Text = "";
                RECALC_MINI_MUF();
            }
        }

        /// <summary>
        /// RECALC_MINI_MUF
        /// </summary>
        /// <remarks></remarks>
        private void RECALC_MINI_MUF()
        {
            try
            {
                clsLiveMufCalcs clsLMC = new clsLiveMufCalcs();
                // No calculation until the trimmed call has more than two characters.
                if (txtSpotCall.Text.Trim().Length > 2)
                {
                    if (thrSingleCallLocUpdate != null)
                    {
                        // Both branches do the same thing: they copy control values into the
                        // shared mini* fields on the UI thread and start a new MINI_MUF thread. A
                        // thread already running is not stopped and reads whatever these fields
                        // hold when it gets to them.
                        miniLocCheck = clsLMC.CHECK_LOCATOR_SYNTAX(txtSpotLoc.Text);
                        miniSpotMode = txtSpotMode.Text;
                        miniSpotFreq = txtSpotFreq.Text;
                        thrSingleCallLocUpdate = new Thread(MINI_MUF);
                        thrSingleCallLocUpdate.IsBackground = true;
                        // The calculation thread uses the "CALC" priority setting.
                        thrSingleCallLocUpdate.Priority = APP_THINGS.GetPriority("CALC");
                        thrSingleCallLocUpdate.Start();
                    }
                    else
                    {
                        miniLocCheck = clsLMC.CHECK_LOCATOR_SYNTAX(txtSpotLoc.Text);
                        miniSpotMode = txtSpotMode.Text;
                        miniSpotFreq = txtSpotFreq.Text;
                        thrSingleCallLocUpdate = new Thread(MINI_MUF);
                        thrSingleCallLocUpdate.IsBackground = true;
                        thrSingleCallLocUpdate.Priority = APP_THINGS.GetPriority("CALC");
                        thrSingleCallLocUpdate.Start();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// MINI_MUF
        /// Free threaded routine
        /// </summary>
        /// <remarks></remarks>
        private void MINI_MUF() // ADVANCED
        {
            try
            {
                // The user's own locator, clsUD.strLocator, is the start point for every figure.
                USER_THINGS.User_Details clsUD = USER_THINGS.GetUserDetail;
                string Locator2Use = null;
                clsLiveMufCalcs clsLMC = new clsLiveMufCalcs();

                Locator2Use = miniLocCheck; // LOCATOR
                // Only a six-character checked locator gets figures; otherwise the labels stay as
                // they are.
                if (miniLocCheck.Length == 6)
                {
                    // Pauses 150 ms before calculating.
                    Thread.Sleep(150);
                    try
                    {
                        // An empty result after the second check clears all three labels instead
                        // of showing figures.
                        Locator2Use = clsLMC.CHECK_LOCATOR_SYNTAX(miniLocCheck);
                        if (Locator2Use.Length > 0)
                        {
                            // Convert.ToInt32 rounds to the nearest integer, with halves going to
                            // the even number, e.g. 89.5 gives 90 and 90.5 gives 90.
                            Invoke(new FORM_THINGS.enableupdate_Label_text(clsFORM_THINGS.update_Label_text), new object[] { lblQTF, ("qtf: " + Convert.ToInt32(clsLMC.CALCULATE_QTF_FAST(clsLMC.CALCULATE_LATITUDE(clsUD.strLocator), clsLMC.CALCULATE_LONGITUDE(clsUD.strLocator), clsLMC.CALCULATE_LATITUDE(Locator2Use), clsLMC.CALCULATE_LONGITUDE(Locator2Use))).ToString()) });
                            // The distance is shown in brackets with "km", rounded the same way as
                            // the bearing.
                            Invoke(new FORM_THINGS.enableupdate_Label_text(clsFORM_THINGS.update_Label_text), new object[] { lblQRB, ("(" + Convert.ToInt32(clsLMC.CALCULATE_QRB(clsLMC.CALCULATE_LATITUDE(clsUD.strLocator), clsLMC.CALCULATE_LONGITUDE(clsUD.strLocator), clsLMC.CALCULATE_LATITUDE(Locator2Use), clsLMC.CALCULATE_LONGITUDE(Locator2Use))).ToString() + "km)") });
                            // MUF is worked out only when the frequency is numeric and the mode is
                            // exactly "ES".
                            if (NUMBER_THINGS.IS_NUMBER(miniSpotFreq) & miniSpotMode == "ES")
                            {
                                double dblMufC = NUMBER_THINGS.STR_TO_NUM(miniSpotFreq);
                                // Zero or negative frequencies leave the MUF label unchanged.
                                if (dblMufC > 0d)
                                {
                                    // The entered value is scaled down by 1000, e.g. 50110 becomes
                                    // 50.11.
                                    dblMufC /= 1000d;
                                    // Passes both points, their distance, and the E layer height
                                    // and user height from the ES options.
                                    dblMufC = clsLMC.CALCULATE_MUF(clsLMC.CALCULATE_LATITUDE(clsUD.strLocator), clsLMC.CALCULATE_LONGITUDE(clsUD.strLocator), clsLMC.CALCULATE_LATITUDE(Locator2Use), clsLMC.CALCULATE_LONGITUDE(Locator2Use), clsLMC.CALCULATE_QRB(clsLMC.CALCULATE_LATITUDE(clsUD.strLocator), clsLMC.CALCULATE_LONGITUDE(clsUD.strLocator), clsLMC.CALCULATE_LATITUDE(Locator2Use), clsLMC.CALCULATE_LONGITUDE(Locator2Use)), ES_THINGS.clsES_OPTIONS.cboE_Layer_Height, dblMufC, ES_THINGS.clsES_OPTIONS.cboE_USER_MASL);
                                    // Shown to one decimal place with "MHz".
                                    Invoke(new FORM_THINGS.enableupdate_Label_text(clsFORM_THINGS.update_Label_text), new object[] { lblMufInd, ("MUF: " + Math.Round(dblMufC, 1).ToString() + "MHz") });
                                }
                            }
                        }
                        else
                        {
                            Invoke(new FORM_THINGS.enableupdate_Label_text(clsFORM_THINGS.update_Label_text), new object[] { lblQTF, "" });
                            Invoke(new FORM_THINGS.enableupdate_Label_text(clsFORM_THINGS.update_Label_text), new object[] { lblQRB, "" });
                            Invoke(new FORM_THINGS.enableupdate_Label_text(clsFORM_THINGS.update_Label_text), new object[] { lblMufInd, "" });
                        }
                    }
                    catch (Exception ex)
                    {
                        // Calculation errors are logged; the labels keep what they had.
                        clsERR.ERR_HND("tnt.MINI_MUF(" + ex.ToString() + ")");
                    }
                }
            }
            catch
            {
            }
        }

        private void txtSpotRst_Enter(object sender, EventArgs e) //ADVANCED
        {
            try
            {
                int intTextLength;
                // Room for RST/info is 29 minus the mode length (with "UNKNOWN" counted as "?")
                // minus 8; e.g. mode "ES" gives 29 - 2 - 8 = 19.
                intTextLength = 29 - txtSpotMode.Text.Replace("UNKNOWN", "?").Length - 8;
                // Then minus the locator length, e.g. "IO91WM" takes 19 down to 13.
                intTextLength -= txtSpotLoc.Text.Length;
                // Longer existing text is cut to fit; if the limit comes out negative, Substring
                // throws and the catch logs it.
                if (txtSpotRst.TextLength > intTextLength)
                {
                    txtSpotRst.Text = txtSpotRst.Text.Substring(0, intTextLength);
                }
                // MaxLength keeps later typing within the same limit.
                txtSpotRst.MaxLength = intTextLength;
                frmTelConToolTips.SetToolTip(txtSpotRst, ("Maximum length of RST/Info is " + intTextLength.ToString()));
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("txtSpotRst_Enter(" + ex.ToString() + ")");
            }
        }

        private void txtSpotRst_MouseHover(object sender, EventArgs e) //ADVANCED
        {
            try
            {
                int intTextLength;
                // Same limit as on Enter, but hovering only trims the text and does not change
                // MaxLength.
                intTextLength = 29 - txtSpotMode.Text.Replace("UNKNOWN", "?").Length - 8;
                intTextLength -= txtSpotLoc.Text.Length;
                if (txtSpotRst.TextLength > intTextLength)
                {
                    txtSpotRst.Text = txtSpotRst.Text.Substring(0, intTextLength);
                }
                frmTelConToolTips.SetToolTip(txtSpotRst, ("Add info, hit return key to submit DX spot" + STRING_THINGS.GetVb_CrLf + "If Au then spot QTF 1st like QTF090 59A" + STRING_THINGS.GetVb_CrLf + "(Maximum length of RST/Info is " + intTextLength.ToString() + ")"));
            }
            catch
            {
            }
        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            try
            {
                // Errors while closing are swallowed.
                Close();
            }
            catch
            {
            }
        }

        private void rtfDXC_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            try
            {
                // Focus moves back to the command box, then the link text opens with the user's
                // browser path.
                cboTelCon.Focus();
                clsFORM_THINGS.START_INTERNET_EXPLORER_ETC(USER_THINGS.GetUserDetail.strBrowserPath, e.LinkText);
            }
            catch
            {
            }
        }

        private void cboTelCon_GotFocus(object sender, EventArgs e)
        {
            try
            {
                // Puts the caret at the end of the text without selecting anything.
                cboTelCon.Select(cboTelCon.Text.Length, 0);
            }
            catch
            {
            }
        }

        private void cboTelCon_KeyPress(object sender, KeyPressEventArgs e) // ADVANCED
        {
            USER_THINGS.User_WindowsData clsUW = USER_THINGS.GetUserWindow;
            try
            {
                // Only the Enter key (code 13) acts; other keys pass through untouched.
                if (STRING_THINGS.STR_TO_ASC(e.KeyChar.ToString()) == 13)
                {
                    string strTranslate = null;
                    // "Z" is the default when the user box is empty, so neither the "T" nor the
                    // "C" test matches.
                    string userCommand = "Z";
                    string Command_Only = cboTelCon.Text.ToString().Trim();

                    if (cboTelConUsers.Text.Length > 0)
                    {
                        // Takes the first letter of the upper-cased user box; the added "Z" keeps
                        // Substring valid for blank text, e.g. "talk" gives "T".
                        userCommand = (cboTelConUsers.Text.Trim().ToUpper() + "Z").Substring(0, 1);
                        // When REPLACE_DXC returns "DXC", the user box starts with T or C and the
                        // command is empty or "0", only the command text is sent; otherwise the
                        // user text, a space and the command are joined, e.g. "TALK G1ABC" and
                        // "hi" give "TALK G1ABC hi".
                        if (this.REPLACE_DXC(clsTelForm.myType) == "DXC" & (userCommand == "T" | userCommand == "C") & (string.IsNullOrEmpty(cboTelCon.Text.ToString().Trim()) | Command_Only == "0"))
                        {
                            strTranslate = cboTelCon.Text.ToString();
                        }
                        else
                        {
                            strTranslate = cboTelConUsers.Text.Trim() + " " + cboTelCon.Text.ToString();
                        }
                    }
                    else
                    {
                        strTranslate = cboTelCon.Text.ToString();
                    }

                    // ADVANCED
                    try
                    {
                        // Text starting "/V7TNS" goes to V7_TNS instead of the socket, and only
                        // when V7_TNS exists; what is passed is Command_Only with CR and LF, not
                        // the joined text.
                        if (strTranslate.Trim().ToUpper().StartsWith("/V7TNS"))
                        {
                            if (V7_TNS != null)
                                V7_TNS.client_add_Data(Command_Only + Convert.ToChar(13).ToString() + STRING_THINGS.GetVb_Lf);
                        }
                        else
                        {
                            // Everything else goes to the telnet socket with a CrLf.
                            telnetSocket.SendData(strTranslate + STRING_THINGS.GetVb_CrLf);
                        }
                    }
                    catch
                    {
                    }
                    try
                    {
                        CHAT_TO_DB clsAddChat = new CHAT_TO_DB();
                        string strCrLf = "";
                        // On mono_linux the rtfTalk echo gets a line feed in front.
                        if (USER_THINGS.GetUserDetail.mono_linux)
                            strCrLf = STRING_THINGS.GetVb_Lf;
                        // For DX types, text starting "T" or "CH" is stored under DXC_TALK or
                        // DXC_CHAT and echoed to rtfTalk with a UTC stamp, e.g. "1432Z >>>T G1ABC
                        // hi<<<"; other DX commands are only stored. The padding with two spaces
                        // keeps Substring valid for short text.
                        if (clsTelForm.myType.ToUpper().Substring(0, 2) == "DX")
                        {
                            if ((strTranslate.ToUpper().Trim() + "  ").Substring(0, 1) == "T")
                            {
                                if (clsTelForm.clsTelnetTypeSettings.ChatToDb)
                                    clsAddChat.ADD_DATA_TO_CHAT_DB(strTranslate + STRING_THINGS.GetVb_CrLf, ("DXC_TALK"));
                                clsFORM_THINGS.update_RTF(rtfTalk, strCrLf + STRING_THINGS.DATE_TO_STR(System.DateTime.UtcNow, "HHmm") + "Z >>>" + strTranslate + "<<<" + STRING_THINGS.GetVb_CrLf, clsUW.boolFormsAutoScroll, ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_Bright_colour), "", ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_fore_colour), clsUW.chkAntiFlicker, false);
                            }
                            else if ((strTranslate.ToUpper().Trim() + "  ").Substring(0, 2) == "CH")
                            {
                                if (clsTelForm.clsTelnetTypeSettings.ChatToDb)
                                    clsAddChat.ADD_DATA_TO_CHAT_DB(strTranslate + STRING_THINGS.GetVb_CrLf, ("DXC_CHAT"));
                                clsFORM_THINGS.update_RTF(rtfTalk, strCrLf + STRING_THINGS.DATE_TO_STR(System.DateTime.UtcNow, "HHmm") + "Z >>>" + strTranslate + "<<<" + STRING_THINGS.GetVb_CrLf, clsUW.boolFormsAutoScroll, ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_Bright_colour), "", ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_fore_colour), clsUW.chkAntiFlicker, false);
                            }
                            // Chat and talk go to special windows by defualt
                            else if (clsTelForm.clsTelnetTypeSettings.ChatToDb)
                            {
                                clsAddChat.ADD_DATA_TO_CHAT_DB(strTranslate + STRING_THINGS.GetVb_CrLf, clsTelForm.myType);
                            }
                        }
                        else
                        {
                            // Non-DX types store every command under myType and always echo it to
                            // rtfTalk.
                            if (clsTelForm.clsTelnetTypeSettings.ChatToDb)
                                clsAddChat.ADD_DATA_TO_CHAT_DB(strTranslate + STRING_THINGS.GetVb_CrLf, clsTelForm.myType);
                            clsFORM_THINGS.update_RTF(rtfTalk, strCrLf + STRING_THINGS.DATE_TO_STR(System.DateTime.UtcNow, "HHmm") + "Z >>>" + strTranslate + "<<<" + STRING_THINGS.GetVb_CrLf, clsUW.boolFormsAutoScroll, ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_Bright_colour), "", ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_fore_colour), clsUW.chkAntiFlicker, false);
                        }
                    }
                    catch
                    {
                    }

                    // END ADVANCED
                    clsFORM_THINGS.User_Command_Add_Data(cboTelCon, false);
                    // The command box always goes to history; the user box only when it has text.
                    if (cboTelConUsers.Text.Length > 0)
                        clsFORM_THINGS.User_Command_Add_Data(cboTelConUsers, true);

                    // Echo it?
                    try
                    {
                        // With echo on, the sent text is also shown in rtfDXC in the input colour.
                        if (clsTelForm.clsTelnetTypeSettings.chkEcho)
                        {
                            clsFORM_THINGS.update_RTF(rtfDXC, (">>>" + strTranslate + "<<<" + STRING_THINGS.GetVb_CrLf), clsUW.boolFormsAutoScroll, ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_Input_colour), "", ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_fore_colour), clsUW.chkAntiFlicker, false);
                        }
                    }
                    catch
                    {
                    }

                    // Keep Alive Prompt?
                    try
                    {
                        // KEEP_ALIVE is called after each sent command as well as on each received
                        // line.
                        KEEP_ALIVE();
                    }
                    catch
                    {
                    }
                    // Marking the key handled stops the combo box from also processing the Enter
                    // character.
                    e.Handled = true;

                }
            }
            catch (Exception ex)
            {
                try
                {
                    // Errors are shown in rtfDXC in the warning colour; a failure while showing
                    // them is swallowed.
                    clsFORM_THINGS.update_RTF(rtfDXC, ("KEY_ERROR: " + ex.ToString() + STRING_THINGS.GetVb_CrLf), clsUW.boolFormsAutoScroll, ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_Warn_colour), "", ColorTranslator.FromHtml(clsTelForm.clsTelnetTypeSettings.window_fore_colour), clsUW.chkAntiFlicker, false);
                }
                catch
                {
                }
            }
        }

        private void mnuSettings_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the settings node for this window's type.
                clsFORM_LOADERS.MENU_NODE_SELECT(clsTelForm.myType, "Settings", true);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("tnt.mnuSettings_Click(" + ex.ToString() + ")");
            }
        }

    }
}
