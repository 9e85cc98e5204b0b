/*
 * Processes batches of telnet lines for two kinds of chat connection, one per method. Each pass
 * takes every line waiting in telnetSocket.queIncoming and handles them in order. For each line it
 * answers login prompts, drops lines from calls on the bad-call list into the error dump, colours
 * and routes the rest to rtfDXC and rtfTalk, plays alert sounds, and can store the line in the
 * chat database. Both methods share boolDataProcess and boolThreadStopper. They wait on
 * TryClaimDataProcess before working and clear both flags in finally, so one pass finishes before
 * the next drains the queue.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Live_MUF
{
  public partial class frmTelCon : Form
  {
    /// <summary>
    /// Runs one pass over the WWC queue. input is the cleaned line and is used for every match and
    /// for the database. message is input with an optional UTC time prefix, and it is what gets
    /// shown or dumped.
    /// </summary>
    private void WWC_DATA_INCOMING_THREAD()
    {
      // Read once per pass and reused for the autoscroll and anti-flicker arguments of every
      // window write below.
      USER_THINGS.User_WindowsData getUserWindow = USER_THINGS.GetUserWindow;
      // True means the shared flags are not held by this pass. Returning early on freeze, or
      // failing before the claim, therefore leaves finally with nothing to release.
      bool flag = true;
      try
      {
        // While the view is frozen the queue is not drained, so lines wait there until a later
        // pass after resume. The finally block leaves both flags alone, as this pass never claimed them.
        if (this.mnuFreeze.Text == "Resume")
          return;
        // Waits in 5 ms steps while another pass holds boolDataProcess, and raises
        // boolThreadStopper to signal that pass. The loop claims the flag atomically and only exits
        // with flag false, so the block below always runs once the wait ends.
        while (flag = !this.TryClaimDataProcess())
        {
          this.boolThreadStopper = true;
          Thread.Sleep(5);
        }
        if (!flag)
        {
          this.boolDataProcess = true;
          SOUND_THINGS sound_things = new SOUND_THINGS();
          STRING_THINGS str_things = new STRING_THINGS();
          string[] strArray;
          // The lock guards the queue while the count is read and the same number of items is
          // dequeued. Lines that arrive after the lock is released wait for the next pass.
          lock (telnetSocket.queIncoming.SyncRoot)
          {
            // With an empty queue this is -1, so the array has length 0 and the loop below never
            // runs.
            int itemCount = telnetSocket.queIncoming.Count - 1;
            strArray = new string[itemCount + 1];
            int index = 0;
            while (index <= itemCount)
            {
              strArray[index] = telnetSocket.queIncoming.Dequeue().ToString();
              checked { ++index; }
            }
          }
          int index1 = 0;
          while (index1 <= strArray.GetUpperBound(0))
          {
            string input = "";
            try
            {
              // If cleaning throws, the line becomes a bare line end. It still goes through login,
              // filtering and display.
              input = str_things.CLEAN_CARRIAGE_DATA(strArray[index1]);
            }
            catch (Exception ex)
            {
              input = STRING_THINGS.GetVb_CrLf;
            }
            // Login state: 1 means waiting for a login prompt, so the username is sent and the
            // state moves to 2. In state 2 a password prompt sends the password and the state
            // moves to 4. Any other line keeps a waiting state of 1 (as the BBS pass does), otherwise
            // sets the state to 0, and turns on the connect-string scan below.
            if (intWWcLogin == 1 && (input.ToUpper().IndexOf("LOGIN:") > -1 || input.ToUpper().IndexOf("CALLSIGN:") > -1 || input.ToUpper().IndexOf("CALL:") > -1 || input.ToUpper().IndexOf("CALLSIGN :") > -1 || input.ToUpper().IndexOf("LOGIN :") > -1))
            {
              intWWcLogin = 2;
              telnetSocket.SendData(clsTelForm.clsTelnetTypeSettings.username + STRING_THINGS.GetVb_CrLf);
              initialLogin = false;
            }
            else if (intWWcLogin == 2 && (input.ToUpper().IndexOf("PASS:") > -1 || input.ToUpper().IndexOf("PASSWORD:") > -1 || input.ToUpper().IndexOf("PASSWORD :") > -1 || input.ToUpper().IndexOf("PASS :") > -1))
            {
              intWWcLogin = 4;
              telnetSocket.SendData(clsTelForm.clsTelnetTypeSettings.password + STRING_THINGS.GetVb_CrLf);
              initialLogin = false;
            }
            else
            {
              if (intWWcLogin != 1)
                intWWcLogin = 0;
              initialLogin = true;
            }
            // This loop body runs at most once, because every branch breaks or reaches the final
            // assignment to false. The first phrase that matches sends the connect string. It is
            // reached only for lines that were not login or password prompts in the right state.
            while (initialLogin)
            {
              if (input.ToUpper().IndexOf("MAIS O NUMERO") > -1)
              {
                telnetSocket.SendData(clsTelForm.clsTelnetTypeSettings.connectstring + STRING_THINGS.GetVb_CrLf);
                initialLogin = false;
                break;
              }
              if (input.ToUpper().IndexOf("/N <YOUR") > -1)
              {
                telnetSocket.SendData(clsTelForm.clsTelnetTypeSettings.connectstring + STRING_THINGS.GetVb_CrLf);
                initialLogin = false;
                break;
              }
              if (input.ToUpper().IndexOf("LOGIN WITH '/N") > -1)
              {
                telnetSocket.SendData(clsTelForm.clsTelnetTypeSettings.connectstring + STRING_THINGS.GetVb_CrLf);
                initialLogin = false;
                break;
              }
              if (input.ToUpper().IndexOf("LOGIN WITH /N") > -1)
              {
                telnetSocket.SendData(clsTelForm.clsTelnetTypeSettings.connectstring + STRING_THINGS.GetVb_CrLf);
                initialLogin = false;
                break;
              }
              if (input.ToUpper().IndexOf(",CONV,") > -1)
              {
                telnetSocket.SendData(clsTelForm.clsTelnetTypeSettings.connectstring + STRING_THINGS.GetVb_CrLf);
                initialLogin = false;
                break;
              }
              if (input.ToUpper().IndexOf("POR FAVOR TECLE /N") > -1)
              {
                telnetSocket.SendData(clsTelForm.clsTelnetTypeSettings.connectstring + STRING_THINGS.GetVb_CrLf);
                initialLogin = false;
                break;
              }
              if (input.ToUpper().IndexOf("LOG IN USING /N CALLSIGN") > -1)
              {
                telnetSocket.SendData(clsTelForm.clsTelnetTypeSettings.connectstring + STRING_THINGS.GetVb_CrLf);
                initialLogin = false;
                break;
              }
              if (input.ToUpper().IndexOf("TYPE /N <YOUR") > -1)
              {
                telnetSocket.SendData(clsTelForm.clsTelnetTypeSettings.connectstring + STRING_THINGS.GetVb_CrLf);
                initialLogin = false;
                break;
              }
              if (input.ToUpper().IndexOf("ACCESS TO CHANNEL 0 HAS BEEN") > -1)
              {
                telnetSocket.SendData(clsTelForm.clsTelnetTypeSettings.connectstring + STRING_THINGS.GetVb_CrLf);
                initialLogin = false;
                break;
              }
              if (input.ToUpper().IndexOf("ZUGANG ZUM KANAL 0 WIRD AUF") > -1)
              {
                telnetSocket.SendData(clsTelForm.clsTelnetTypeSettings.connectstring + STRING_THINGS.GetVb_CrLf);
                initialLogin = false;
                break;
              }
              if (input.ToUpper().IndexOf("/N <CALL> CANALE#") > -1)
              {
                telnetSocket.SendData(clsTelForm.clsTelnetTypeSettings.connectstring + STRING_THINGS.GetVb_CrLf);
                initialLogin = false;
                break;
              }
              if (input.ToUpper().IndexOf("LOG IN WITH '/N <CALLSIGN>") > -1)
              {
                telnetSocket.SendData(clsTelForm.clsTelnetTypeSettings.connectstring + STRING_THINGS.GetVb_CrLf);
                initialLogin = false;
                break;
              }
              if (input.ToUpper().IndexOf("/N CALL TO LOG ON") > -1)
              {
                telnetSocket.SendData(clsTelForm.clsTelnetTypeSettings.connectstring + STRING_THINGS.GetVb_CrLf);
                initialLogin = false;
                break;
              }
              if (input.ToUpper().IndexOf("/N <CALL> [CHAN") > -1)
              {
                telnetSocket.SendData(clsTelForm.clsTelnetTypeSettings.connectstring + STRING_THINGS.GetVb_CrLf);
                initialLogin = false;
                break;
              }
              if (input.ToUpper().IndexOf("ACCESS TO CHANNEL 0 HAS BEEN REMOVED") > -1)
              {
                telnetSocket.SendData(clsTelForm.clsTelnetTypeSettings.connectstring + STRING_THINGS.GetVb_CrLf);
                initialLogin = false;
                break;
              }
              // Unlike the phrases above, this reply is a /U command made of the username and a
              // fixed trailing field, not the connect string.
              if (input.ToUpper().IndexOf("/U CALLSIGN NAME") > -1)
              {
                telnetSocket.SendData("/U " + clsTelForm.clsTelnetTypeSettings.username + " 14345" + STRING_THINGS.GetVb_CrLf);
                initialLogin = false;
                break;
              }
              initialLogin = false;
            }
            try
            {
              // The keep-alive check runs for every line, and any error from it is ignored so
              // display continues.
              this.KEEP_ALIVE();
            }
            catch (Exception ex)
            {
            }
            // The time is formatted with HHmm, so the line hello received at 14:05 UTC becomes
            // 1405Z hello. The database still gets the unprefixed input.
            string message = !this.clsTelForm.clsTelnetTypeSettings.chkAddWwcTime ? input : STRING_THINGS.DATE_TO_STR(DateTime.UtcNow, "HHmm") + "Z " + input;
            this.iBadD = 0;
            // The bad-call list is fetched again for every line. A blank first entry counts as an
            // empty list, and entries of one character or less are skipped.
            this.arrBadCalls = BAD_CALLS.GetName(this.clsTelForm.myType, BAD_CALLS.sBd1, true);
            if (!string.IsNullOrEmpty(this.arrBadCalls[0].Trim()))
            {
              int upperBound = this.arrBadCalls.GetUpperBound(0);
              int index2 = 0;
              while (index2 <= upperBound)
              {
                if (this.arrBadCalls[index2].Length > 1)
                {
                  // For an ON4KST host, a call counts only if it starts at column 6 of the
                  // trimmed, upper-cased message. For example, 1405Z XX9ABC DE... gives XX9ABC
                  // DE.... The seven spaces of padding keep Substring(6) from throwing on short
                  // lines: an empty line becomes seven spaces, and the substring is one space.
                  if (this.clsTelForm.clsTelnetTypeSettings.hostname.ToUpper().IndexOf("ON4KST") > -1)
                  {
                    if ((message.ToUpper().Trim() + "       ").Substring(6).StartsWith(this.arrBadCalls[index2]))
                      this.iBadD = checked (this.iBadD + 1);
                  }
                  else if (message.ToUpper().Replace("  ", " ").IndexOf(this.arrBadCalls[index2]) > -1)
                    this.iBadD = checked (this.iBadD + 1);
                }
                checked { ++index2; }
              }
            }
            // A line from a bad spotter is written to the error dump instead of a window. The
            // database step after this chain still runs for it.
            if (this.iBadD > 0)
              this.clsERR.DUMPED_DATA(message, "BAD " + this.clsTelForm.myType + " SPOTTER");
            else if (!(input == "/msg " + this.clsTelForm.clsTelnetTypeSettings.username + " KEEPALIVE" + STRING_THINGS.GetVb_CrLf))
            {
              // A line holding both <<< and >>> goes to both windows in the input colour with no
              // sound. The & evaluates both tests, which has no side effect here.
              if (input.IndexOf("<<<") > -1 & input.IndexOf(">>>") > -1)
              {
                try
                {
                  this.Invoke(new FORM_THINGS.enableupdate_RTF(this.clsFORM_THINGS.update_RTF), this.rtfDXC, message, getUserWindow.boolFormsAutoScroll, ColorTranslator.FromHtml(this.clsTelForm.clsTelnetTypeSettings.window_Input_colour), "", ColorTranslator.FromHtml(this.clsTelForm.clsTelnetTypeSettings.window_fore_colour), getUserWindow.chkAntiFlicker, false);
                  this.Invoke(new FORM_THINGS.enableupdate_RTF(this.clsFORM_THINGS.update_RTF), this.rtfTalk, message, getUserWindow.boolFormsAutoScroll, ColorTranslator.FromHtml(this.clsTelForm.clsTelnetTypeSettings.window_Input_colour), "", ColorTranslator.FromHtml(this.clsTelForm.clsTelnetTypeSettings.window_fore_colour), getUserWindow.chkAntiFlicker, false);
                }
                catch (Exception ex)
                {
                }
              }
              else if (input.IndexOf("<*") > -1 & input.IndexOf("*>") > -1)
              {
                try
                {
                  this.Invoke(new FORM_THINGS.enableupdate_RTF(this.clsFORM_THINGS.update_RTF), this.rtfDXC, message, getUserWindow.boolFormsAutoScroll, ColorTranslator.FromHtml(this.clsTelForm.clsTelnetTypeSettings.window_Bright_colour), "", ColorTranslator.FromHtml(this.clsTelForm.clsTelnetTypeSettings.window_fore_colour), getUserWindow.chkAntiFlicker, false);
                  this.Invoke(new FORM_THINGS.enableupdate_RTF(this.clsFORM_THINGS.update_RTF), this.rtfTalk, message, getUserWindow.boolFormsAutoScroll, ColorTranslator.FromHtml(this.clsTelForm.clsTelnetTypeSettings.window_Bright_colour), "", ColorTranslator.FromHtml(this.clsTelForm.clsTelnetTypeSettings.window_fore_colour), getUserWindow.chkAntiFlicker, false);
                }
                catch (Exception ex)
                {
                }
                if (this.clsTelForm.clsTelnetTypeSettings.chkPrivateMessage)
                  sound_things.PLAY_SOUND("WWC", 0.0, 0.0, "WWCF");
              }
              else if (input.IndexOf(USER_THINGS.GetUserDetail.strCallsign.Replace("/P", "").Substring(USER_THINGS.GetUserDetail.strCallsign.Replace("/P", "").Length - 3)) > -1 & input.ToUpper().IndexOf("IS AWAY") == -1)
              {
                try
                {
                  this.Invoke(new FORM_THINGS.enableupdate_RTF(this.clsFORM_THINGS.update_RTF), this.rtfDXC, message, getUserWindow.boolFormsAutoScroll, ColorTranslator.FromHtml(this.clsTelForm.clsTelnetTypeSettings.window_Bright_colour), "", ColorTranslator.FromHtml(this.clsTelForm.clsTelnetTypeSettings.window_fore_colour), getUserWindow.chkAntiFlicker, false);
                  this.Invoke(new FORM_THINGS.enableupdate_RTF(this.clsFORM_THINGS.update_RTF), this.rtfTalk, message, getUserWindow.boolFormsAutoScroll, ColorTranslator.FromHtml(this.clsTelForm.clsTelnetTypeSettings.window_Bright_colour), "", ColorTranslator.FromHtml(this.clsTelForm.clsTelnetTypeSettings.window_fore_colour), getUserWindow.chkAntiFlicker, false);
                }
                catch (Exception ex)
                {
                }
                if (this.clsTelForm.clsTelnetTypeSettings.chkWwcMsgOnRxCall)
                  sound_things.PLAY_SOUND("WWC", 0.0, 0.0, "WWCP");
              }
              else
              {
                // The watch list is held in parallel arrays, with strWatch, strColour and
                // strEnabled sharing an index. A blank first entry means no watches. A blank later
                // entry is skipped, and the first entry that matches wins.
                bool matched = false;
                int index3 = 0;
                while (index3 <= this.clsTELNET_WATCH.tnw_collection.strWatch.GetUpperBound(0))
                {
                  if (this.clsTELNET_WATCH.tnw_collection.strWatch[index3].Trim().Length == 0 && index3 == 0)
                    break;
                  // Both the line and the watch text are upper-cased and have double spaces
                  // collapsed once, so the match ignores case and that spacing.
                  if (this.clsTELNET_WATCH.tnw_collection.strWatch[index3].Trim().Length > 0 && input.ToUpper().Replace("  ", " ").IndexOf(this.clsTELNET_WATCH.tnw_collection.strWatch[index3].ToUpper().Replace("  ", " ")) > -1)
                  {
                    // These writes have no local try. An invalid colour string or a failed Invoke
                    // goes to the outer catch, which ends the pass.
                    this.Invoke(new FORM_THINGS.enableupdate_RTF(this.clsFORM_THINGS.update_RTF), this.rtfDXC, message, getUserWindow.boolFormsAutoScroll, ColorTranslator.FromHtml(this.clsTELNET_WATCH.tnw_collection.strColour[index3]), "", ColorTranslator.FromHtml(this.clsTelForm.clsTelnetTypeSettings.window_fore_colour), getUserWindow.chkAntiFlicker, false);
                    this.Invoke(new FORM_THINGS.enableupdate_RTF(this.clsFORM_THINGS.update_RTF), this.rtfTalk, message, getUserWindow.boolFormsAutoScroll, ColorTranslator.FromHtml(this.clsTELNET_WATCH.tnw_collection.strColour[index3]), "", ColorTranslator.FromHtml(this.clsTelForm.clsTelnetTypeSettings.window_fore_colour), getUserWindow.chkAntiFlicker, false);
                    matched = true;
                    // Convert.ToBoolean accepts True or False text in any case. Any other text
                    // throws, and the outer catch ends the pass.
                    if (Convert.ToBoolean(this.clsTELNET_WATCH.tnw_collection.strEnabled[index3]))
                      sound_things.PLAY_SOUND("WWC_WATCH", 0.0, 0.0, "TNTW");
                    // Adding the upper bound plus one, then the ++ below, puts the index past the
                    // end and stops the scan after the first match. For example, with upper bound
                    // 4 a match at 1 gives 6, then 7.
                    checked { index3 += this.clsTELNET_WATCH.tnw_collection.strWatch.GetUpperBound(0) + 1; }
                  }
                  checked { ++index3; }
                }
                // Unmatched lines go only to rtfDXC in the foreground colour. rtfTalk receives
                // only highlighted lines.
                if (!matched)
                {
                  try
                  {
                    this.Invoke(new FORM_THINGS.enableupdate_RTF(this.clsFORM_THINGS.update_RTF), this.rtfDXC, message, getUserWindow.boolFormsAutoScroll, ColorTranslator.FromHtml(this.clsTelForm.clsTelnetTypeSettings.window_fore_colour), "", ColorTranslator.FromHtml(this.clsTelForm.clsTelnetTypeSettings.window_fore_colour), getUserWindow.chkAntiFlicker, false);
                  }
                  catch (Exception ex)
                  {
                  }
                }
              }
            }
            // This write has no local try, so a database error goes to the outer catch and ends
            // the pass.
            if (this.clsTelForm.clsTelnetTypeSettings.ChatToDb)
            {
              string line = input;
              new CHAT_TO_DB().ADD_DATA_TO_CHAT_DB(line, this.clsTelForm.myType);
            }
            checked { ++index1; }
          }
        }
      }
      catch (Exception ex)
      {
        // An exception ends the whole pass. Lines after the failing one in the drained array are
        // not handled, because they have already left the queue. The error text goes to rtfDXC in
        // the warning colour, and a failure to show it is ignored.
        try
        {
          this.Invoke(new FORM_THINGS.enableupdate_RTF(this.clsFORM_THINGS.update_RTF), this.rtfDXC, "ERROR: " + ex.ToString() + STRING_THINGS.GetVb_CrLf, getUserWindow.boolFormsAutoScroll, ColorTranslator.FromHtml(this.clsTelForm.clsTelnetTypeSettings.window_Warn_colour), "", ColorTranslator.FromHtml(this.clsTelForm.clsTelnetTypeSettings.window_fore_colour), getUserWindow.chkAntiFlicker, false);
        }
        catch (Exception ex2)
        {
        }
      }
      finally
      {
        // This runs on every exit of a pass that claimed the flag, including errors, so the next
        // pass is not left spinning on boolDataProcess.
        if (!flag)
        {
          this.boolDataProcess = false;
          this.boolThreadStopper = false;
        }
      }
    }

    /// <summary>
    /// Runs one pass over the BBS queue. The raw input drives login prompts and bad-call checks,
    /// and the cleaned conprompt_string drives display, call matching and the database.
    /// </summary>
    private void BBS_DATA_INCOMING_THREAD()
    {
      USER_THINGS.User_WindowsData getUserWindow = USER_THINGS.GetUserWindow;
      // As in the WWC pass, true means this pass holds no shared flags, so finally releases only
      // what was claimed.
      bool flag = true;
      try
      {
        if (this.mnuFreeze.Text == "Resume")
          return;
        while (flag = !this.TryClaimDataProcess())
        {
          this.boolThreadStopper = true;
          Thread.Sleep(5);
        }
        if (!flag)
        {
          this.boolDataProcess = true;
          string input = null;
          SOUND_THINGS sound_things = new SOUND_THINGS();
          STRING_THINGS str_things = new STRING_THINGS();
          string[] data;
          // The queue is drained under its lock as in the WWC pass. An empty queue yields a
          // zero-length array and no work.
          lock (telnetSocket.queIncoming.SyncRoot)
          {
            int itemCount = telnetSocket.queIncoming.Count - 1;
            data = new string[itemCount + 1];
            int index = 0;
            while (index <= itemCount)
            {
              data[index] = telnetSocket.queIncoming.Dequeue().ToString();
              checked { ++index; }
            }
          }
          int index1 = 0;
          while (index1 <= data.GetUpperBound(0))
          {
            input = data[index1];
            string line = input;
            string conprompt_string = null;
            // A line where the watched call comes straight after "Z " is kept out of both call
            // highlights and the watch scan. With the call XX9ABC, a line containing 1200Z XX9ABC
            // hi drops to plain display.
            string callPrefix = $"Z {clsTelForm.strCallLookupChecker.ToUpper()}";
            conprompt_string = str_things.CLEAN_CARRIAGE_DATA(line);
            // && binds tighter than ||, so every clause needs state 1 and one of the phrases. The
            // prompt itself is echoed to rtfDXC before the username is sent.
            if (intBBsLogin == 1 && input.ToUpper().IndexOf("LOGIN:") > -1 || intBBsLogin == 1 && input.ToUpper().IndexOf("CALLSIGN:") > -1 || intBBsLogin == 1 && input.ToUpper().IndexOf("CALL:") > -1 || intBBsLogin == 1 && input.ToUpper().IndexOf("CALLSIGN :") > -1 || intBBsLogin == 1 && input.ToUpper().IndexOf("LOGIN :") > -1)
            {
              intBBsLogin = 2;
              try
              {
                this.Invoke(new FORM_THINGS.enableupdate_RTF(this.clsFORM_THINGS.update_RTF), this.rtfDXC, conprompt_string, getUserWindow.boolFormsAutoScroll, ColorTranslator.FromHtml(this.clsTelForm.clsTelnetTypeSettings.window_fore_colour), "", ColorTranslator.FromHtml(this.clsTelForm.clsTelnetTypeSettings.window_fore_colour), getUserWindow.chkAntiFlicker, false);
              }
              catch (Exception ex)
              {
              }
              this.telnetSocket.SendData(this.clsTelForm.clsTelnetTypeSettings.username + STRING_THINGS.GetVb_CrLf);
            }
            else if (intBBsLogin == 2 && input.ToUpper().IndexOf("PASS:") > -1 || intBBsLogin == 2 && input.ToUpper().IndexOf("PASSWORD:") > -1 || intBBsLogin == 2 && input.ToUpper().IndexOf("PASSWORD :") > -1 || intBBsLogin == 2 && input.ToUpper().IndexOf("PASS :") > -1)
            {
              intBBsLogin = 2;
              try
              {
                this.Invoke(new FORM_THINGS.enableupdate_RTF(this.clsFORM_THINGS.update_RTF), this.rtfDXC, conprompt_string, getUserWindow.boolFormsAutoScroll, ColorTranslator.FromHtml(this.clsTelForm.clsTelnetTypeSettings.window_fore_colour), "", ColorTranslator.FromHtml(this.clsTelForm.clsTelnetTypeSettings.window_fore_colour), getUserWindow.chkAntiFlicker, false);
              }
              catch (Exception ex)
              {
              }
              this.telnetSocket.SendData(this.clsTelForm.clsTelnetTypeSettings.password + STRING_THINGS.GetVb_CrLf);
            }
            else if (intBBsLogin == 2)
            {
              intBBsLogin = 0;
              this.telnetSocket.SendData(this.clsTelForm.clsTelnetTypeSettings.connectstring.Replace("#", STRING_THINGS.GetVb_CrLf) + STRING_THINGS.GetVb_CrLf);
            }
            // The first call is unguarded, so an error from it goes to the outer catch and ends
            // the pass. The guarded call that follows ignores errors.
            this.KEEP_ALIVE();
            try
            {
              this.KEEP_ALIVE();
            }
            catch (Exception ex)
            {
            }
            this.iBadD = 0;
            this.arrBadCalls = BAD_CALLS.GetName(this.clsTelForm.myType, BAD_CALLS.sBd1, true);
            // Same bad-call test as the WWC pass, with the same ON4KST column-6 rule and padding.
            // Here it runs on the raw, unprefixed input.
            if (!string.IsNullOrEmpty(this.arrBadCalls[0].Trim()))
            {
              int upperBound = this.arrBadCalls.GetUpperBound(0);
              int index2 = 0;
              while (index2 <= upperBound)
              {
                if (this.arrBadCalls[index2].Length > 1)
                {
                  if (this.clsTelForm.clsTelnetTypeSettings.hostname.ToUpper().IndexOf("ON4KST") > -1)
                  {
                    if ((input.ToUpper().Trim() + "       ").Substring(6).StartsWith(this.arrBadCalls[index2]))
                      this.iBadD = checked (this.iBadD + 1);
                  }
                  else if (input.ToUpper().Replace("  ", " ").IndexOf(this.arrBadCalls[index2]) > -1)
                    this.iBadD = checked (this.iBadD + 1);
                }
                checked { ++index2; }
              }
            }
            // Bad-spotter lines are dumped with the raw input and are not shown. They still reach
            // the database step after this chain.
            if (this.iBadD > 0)
              this.clsERR.DUMPED_DATA(input, "BAD " + this.clsTelForm.myType + " SPOTTER");
            else
            {
              string potentialCall = clsTelForm.strCallLookupChecker.ToUpper();
              // First highlight: the full watched call appears anywhere, but not right after "Z ".
              // The line goes bright to both windows, with a sound if chkPrivateMessage is set.
              if (conprompt_string.ToUpper().Replace("  ", " ").IndexOf(callPrefix) == -1 && conprompt_string.ToUpper().Replace("  ", " ").IndexOf(clsTelForm.strCallLookupChecker.ToUpper()) > -1)
              {
                try
                {
                  this.Invoke(new FORM_THINGS.enableupdate_RTF(this.clsFORM_THINGS.update_RTF), this.rtfDXC, conprompt_string, getUserWindow.boolFormsAutoScroll, ColorTranslator.FromHtml(this.clsTelForm.clsTelnetTypeSettings.window_Bright_colour), "", ColorTranslator.FromHtml(this.clsTelForm.clsTelnetTypeSettings.window_fore_colour), getUserWindow.chkAntiFlicker, false);
                  this.Invoke(new FORM_THINGS.enableupdate_RTF(this.clsFORM_THINGS.update_RTF), this.rtfTalk, conprompt_string, getUserWindow.boolFormsAutoScroll, ColorTranslator.FromHtml(this.clsTelForm.clsTelnetTypeSettings.window_Bright_colour), "", ColorTranslator.FromHtml(this.clsTelForm.clsTelnetTypeSettings.window_fore_colour), getUserWindow.chkAntiFlicker, false);
                  if (this.clsTelForm.clsTelnetTypeSettings.chkPrivateMessage)
                    sound_things.PLAY_SOUND("BBS", 0.0, 0.0, "BBSF");
                }
                catch (Exception ex)
                {
                }
              }
              else if (conprompt_string.ToUpper().Replace("  ", " ").IndexOf(callPrefix) == -1 && conprompt_string.ToUpper().Replace("  ", " ").IndexOf(("   " + potentialCall).Substring(("   " + potentialCall).Length - 3)) > -1)
              {
                try
                {
                  this.Invoke(new FORM_THINGS.enableupdate_RTF(this.clsFORM_THINGS.update_RTF), this.rtfDXC, conprompt_string, getUserWindow.boolFormsAutoScroll, ColorTranslator.FromHtml(this.clsTelForm.clsTelnetTypeSettings.window_Bright_colour), "", ColorTranslator.FromHtml(this.clsTelForm.clsTelnetTypeSettings.window_fore_colour), getUserWindow.chkAntiFlicker, false);
                  this.Invoke(new FORM_THINGS.enableupdate_RTF(this.clsFORM_THINGS.update_RTF), this.rtfTalk, conprompt_string, getUserWindow.boolFormsAutoScroll, ColorTranslator.FromHtml(this.clsTelForm.clsTelnetTypeSettings.window_Bright_colour), "", ColorTranslator.FromHtml(this.clsTelForm.clsTelnetTypeSettings.window_fore_colour), getUserWindow.chkAntiFlicker, false);
                  if (this.clsTelForm.clsTelnetTypeSettings.chkWwcMsgOnRxCall)
                    sound_things.PLAY_SOUND("BBS", 0.0, 0.0, "BBSP");
                }
                catch (Exception ex)
                {
                }
              }
              else
              {
                // The watch scan works as in the WWC pass: parallel arrays, a blank first entry
                // means none, and the first match wins through the index jump.
                bool matched = false;
                int index3 = 0;
                while (index3 <= this.clsTELNET_WATCH.tnw_collection.strWatch.GetUpperBound(0))
                {
                  if (this.clsTELNET_WATCH.tnw_collection.strWatch[index3].Trim().Length == 0 && index3 == 0)
                    break;
                  // A match needs a non-blank entry and the "Z " call exclusion to hold, as well
                  // as the entry text appearing in the cleaned line. & evaluates both sides
                  // without effect.
                  if (this.clsTELNET_WATCH.tnw_collection.strWatch[index3].Trim().Length > 0 && conprompt_string.ToUpper().Replace("  ", " ").IndexOf("Z " + this.clsTelForm.strCallLookupChecker.ToUpper()) == -1 & conprompt_string.ToUpper().Replace("  ", " ").IndexOf(this.clsTELNET_WATCH.tnw_collection.strWatch[index3].ToUpper().Replace("  ", " ")) > -1)
                  {
                    // These writes have no local try, so a bad colour string or a failed Invoke
                    // ends the pass through the outer catch.
                    this.Invoke(new FORM_THINGS.enableupdate_RTF(this.clsFORM_THINGS.update_RTF), this.rtfDXC, conprompt_string, getUserWindow.boolFormsAutoScroll, ColorTranslator.FromHtml(this.clsTELNET_WATCH.tnw_collection.strColour[index3]), "", ColorTranslator.FromHtml(this.clsTelForm.clsTelnetTypeSettings.window_fore_colour), getUserWindow.chkAntiFlicker, false);
                    this.Invoke(new FORM_THINGS.enableupdate_RTF(this.clsFORM_THINGS.update_RTF), this.rtfTalk, conprompt_string, getUserWindow.boolFormsAutoScroll, ColorTranslator.FromHtml(this.clsTELNET_WATCH.tnw_collection.strColour[index3]), "", ColorTranslator.FromHtml(this.clsTelForm.clsTelnetTypeSettings.window_fore_colour), getUserWindow.chkAntiFlicker, false);
                    matched = true;
                    if (Convert.ToBoolean(this.clsTELNET_WATCH.tnw_collection.strEnabled[index3]))
                      sound_things.PLAY_SOUND("BBS_WATCH", 0.0, 0.0, "TNTW");
                    checked { index3 += this.clsTELNET_WATCH.tnw_collection.strWatch.GetUpperBound(0) + 1; }
                  }
                  checked { ++index3; }
                }
                // Unmatched lines go only to rtfDXC in the foreground colour.
                if (!matched)
                {
                  try
                  {
                    this.Invoke(new FORM_THINGS.enableupdate_RTF(this.clsFORM_THINGS.update_RTF), this.rtfDXC, conprompt_string, getUserWindow.boolFormsAutoScroll, ColorTranslator.FromHtml(this.clsTelForm.clsTelnetTypeSettings.window_fore_colour), "", ColorTranslator.FromHtml(this.clsTelForm.clsTelnetTypeSettings.window_fore_colour), getUserWindow.chkAntiFlicker, false);
                  }
                  catch (Exception ex)
                  {
                  }
                }
              }
            }
            // The cleaned text is stored, and database errors are ignored so the remaining lines
            // are still handled.
            try
            {
              if (this.clsTelForm.clsTelnetTypeSettings.ChatToDb)
              {
                string conprompt_data = conprompt_string;
                new CHAT_TO_DB().ADD_DATA_TO_CHAT_DB(conprompt_data, this.clsTelForm.myType);
              }
            }
            catch (Exception ex)
            {
            }
            checked { ++index1; }
          }
        }
      }
      catch (Exception ex)
      {
        // An error ends the pass, and lines after the failing one are not handled. The message
        // goes to rtfDXC in the warning colour, and a failure to show it is ignored.
        try
        {
          this.Invoke(new FORM_THINGS.enableupdate_RTF(this.clsFORM_THINGS.update_RTF), this.rtfDXC, "ERROR: " + ex.ToString() + STRING_THINGS.GetVb_CrLf, getUserWindow.boolFormsAutoScroll, ColorTranslator.FromHtml(this.clsTelForm.clsTelnetTypeSettings.window_Warn_colour), "", ColorTranslator.FromHtml(this.clsTelForm.clsTelnetTypeSettings.window_fore_colour), getUserWindow.chkAntiFlicker, false);
        }
        catch (Exception ex2)
        {
        }
      }
      finally
      {
        // This clears both flags on every exit of a pass that claimed them, including errors.
        if (!flag)
        {
          this.boolDataProcess = false;
          this.boolThreadStopper = false;
        }
      }
    }
  }
}
