/*
 * Saves the application's user settings to plain .dat text files and runs the shutdown sequence.
 * SETTINGS_SAVER reads the current option objects from static holders in other classes and passes
 * each one to a private SAVE_ method. That method joins the fields, one value per line, and writes
 * them with FILE_THINGS.WRITE_TEXT_FILE. The save runs in three ways: on the UI thread with a busy
 * cursor, on a background thread started by SETTINGS_SAVER_STARTER, or inside close_Live_Muf
 * before DDE teardown and lock-file removal. Each method catches its own exceptions and reports
 * them through ERROR_THINGS.ERR_HND. The files hold no labels, so the write order inside each
 * SAVE_ method is the file layout.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Live_MUF
{
    /// <summary>
    /// Holds no settings of its own. Each SAVE_ method takes the object to write as a parameter, or
    /// reads it from a static member, and builds a new FILE_THINGS for every write.
    /// </summary>
    public class CLOSE_APP
    {
        /// <summary>
        /// Shared error reporter for every catch block in this class. Each call passes the method
        /// name and, in most cases, the exception text inside parentheses.
        /// </summary>
        private ERROR_THINGS clsERR = new ERROR_THINGS();
        private APP_THINGS clsAPP_THINGS = new APP_THINGS();

        /// <summary>
        /// Shutdown path. It saves everything, marks the application as shutting down, stops DDE
        /// and deletes the lock file. The steps share one try block, so an exception from the DDE
        /// calls skips REMOVE_LOCK_FILE and the lock file stays on disk.
        /// </summary>
        public void close_Live_Muf()
        {
            try
            {
                // app_shutdown is true, so SETTINGS_SAVER does not touch the MDI child cursor. The
                // save is synchronous, so every settings file is written before the shutdown flag
                // is set and DDE is stopped below.
                SETTINGS_SAVER(true);
                // A static flag on ADO_BASE that the rest of the program can read. It is set only
                // after the settings have been written.
                ADO_BASE.APP_SHUTDOWN = true;
                publish_data.blnRaise = false;
                // The DDE data source is closed before the DDE server application is stopped. The
                // two calls are kept in that order.
                MY_DDE.CLOSE_DDE_DATASOURCE();
                MY_DDE.STOP_DDE_SERVER_APP();
                // Lock-file removal is the final step. It runs only if every earlier call in this
                // try block returned normally.
                REMOVE_LOCK_FILE();
            }
            catch
            {
                // This catch has no exception variable, so only the method name reaches the error
                // log.
                clsERR.ERR_HND("close_Live_Muf()");
            }
        }

        /// <summary>
        /// Holds the most recent background save thread. Each call to SETTINGS_SAVER_STARTER
        /// replaces it with a new thread, and nothing in this class joins or checks it.
        /// </summary>
        private Thread thrSaveData;
        /// <summary>
        /// Starts a settings save without blocking the caller. Calling it again while a save is
        /// still running starts a second thread, and both write the same files at the same time.
        /// </summary>
        public void SETTINGS_SAVER_STARTER()
        {
            try
            {
                this.thrSaveData = new Thread(SETTINGS_SAVER_THREAD);
                // Uses the same APP_THINGS.GetPriority("APP", ...) value that SAVE_THREADS writes
                // as the first line of app_priorities.dat.
                this.thrSaveData.Priority = APP_THINGS.GetPriority("APP", ThreadPriority.Normal, true);
                // As a background thread it does not keep the process alive. If the application
                // exits mid-save, the save is cut off.
                this.thrSaveData.IsBackground = true;
                this.thrSaveData.Start();
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("CLOSE_APP.SETTINGS_SAVER_STARTER(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Thread entry point. It runs a full save with in_thread set, so no Windows Forms control
        /// is touched from this worker thread.
        /// </summary>
        private void SETTINGS_SAVER_THREAD()
        {
            try
            {
                // app_shutdown is false and in_thread is true, so both cursor blocks are skipped.
                // Control cursors belong to the UI thread.
                SETTINGS_SAVER(false, true);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("CLOSE_APP.SETTINGS_SAVER_THREAD(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Writes every settings file in a fixed sequence. It reads each settings object from its
        /// static getter and calls the matching SAVE_ method. Each SAVE_ method catches its own
        /// errors, so one failed write does not stop the rest. An exception thrown by a getter here
        /// jumps to the outer catch and skips every later file. The cursor is set to busy only for
        /// a plain call (both flags false) and is restored in the finally block.
        /// </summary>
        public void SETTINGS_SAVER(bool app_shutdown = false, bool in_thread = false)
        {
            try
            {
                try
                {
                    // The single & evaluates both boolean operands with no short-circuit, which
                    // gives the same result as && for plain bools. The busy cursor is shown only
                    // when neither flag is set.
                    if ((app_shutdown == false) & (in_thread == false))
                    {
                        // ActiveMdiChild is null when no child window is open. The empty catch
                        // around this line absorbs the resulting NullReferenceException, so a
                        // missing child never stops the save.
                        OPEN_APP.frmLiveMufmain.ActiveMdiChild.Cursor = Cursors.AppStarting;
                    }
                }
                catch
                {
                }

                // The main form's menu and window flags come first, then the single global option
                // objects (ES, HF ES, buffers, SQL, user details, window data), then the
                // per-connection groups.
                SAVE_MAIN_MENU_POSITION();
                string[] strArrSettings = null;
                SAVE_ES_SETTINGS(ES_THINGS.clsES_OPTIONS);
                SAVE_HF_ES_SETTINGS(ES_THINGS.clsHF_ES_OPTIONS);
                SAVE_BUFFER_SETTINGS(FORM_THINGS.GetBufferFont);
                SAVE_SQL_SERVER_SETTINGS(ADO_BASE.GetCon);
                SAVE_USER_DETAILS(USER_THINGS.GetUserDetail);
                SAVE_USER_WIN_DATA_SETTINGS(USER_THINGS.GetUserWindow);
                // Splitting on '^' with a trailing caret gives a final empty element. For example,
                // "DXC^DX2^" becomes ["DXC", "DX2", ""], and the Length > 0 check below skips it.
                strArrSettings = "DXC^DX2^DX3^DX4^DX5^KST^KS2^KS3^KS4^KS5^KS6^WWC^BBS^".Split(Convert.ToChar("^"));
                // GetUpperBound(0) is Length - 1, so the inclusive <= test visits every element
                // once. This list of 13 names gives 14 elements, and the last one is empty.
                for (int i = 0; i <= strArrSettings.GetUpperBound(0); i += 1)
                {
                    if (strArrSettings[i].Length > 0)
                    {
                        // Each name selects that connection's settings object through
                        // socket_to_me.GetName. The file name comes from that object's
                        // TelnetClassType, not from the loop string.
                        SAVE_USER_TELNET_SETTINGS(socket_to_me.GetName(strArrSettings[i], socket_to_me.sAt1, true));
                    }
                }

                SAVE_USER_DXC_Alarms(SOUND_THINGS.clsDXC_Alarms);
                // Only the five DX names get filter, spot-colour and propagation-filter files.
                strArrSettings = "DXC^DX2^DX3^DX4^DX5^".Split(Convert.ToChar("^"));
                for (int i = 0; i <= strArrSettings.GetUpperBound(0); i += 1)
                {
                    if (strArrSettings[i].Length > 0)
                    {
                        // For each DX name, three files are written: <name>_filter_settings.dat,
                        // <name>_spot_colours.dat and <name>_prop_filters.dat. For "DX3" these are
                        // DX3_filter_settings.dat, DX3_spot_colours.dat and DX3_prop_filters.dat.
                        SAVE_USER_DXC_FILTER_SETTINGS(strArrSettings[i], DXC_FILTER_OPTIONS.GetDXC_Filters(strArrSettings[i], DXC_FILTER_OPTIONS.mDXF1, true));
                        SAVE_DXC_SPOT_COLOUR_CLASS(strArrSettings[i], DXC_FILTER_OPTIONS.GetDxc_Spot_Colours(strArrSettings[i], DXC_FILTER_OPTIONS.mDXc1, true));
                        SAVE_USER_PROPAGATION_FILTER_SETTINGS(strArrSettings[i], DXC_FILTER_OPTIONS.GetDXC_PROP_FILTERS(strArrSettings[i], DXC_FILTER_OPTIONS.mDXpf1, true));
                    }
                }

                // Writes the analysis window's search settings to Analysis_User.dat.
                SAVE_ANALYSiS_CLASS(ANALYSIS_THINGS.GetName);
                // "DDE" has no caret, so Split returns a one-element array and the loop runs once
                // with "DDE". SAVE_DDE_SETTINGS then writes DDE.dat in the DDE data folder.
                strArrSettings = "DDE".Split(Convert.ToChar("^"));
                for (int i = 0; i <= strArrSettings.GetUpperBound(0); i += 1)
                {
                    if (strArrSettings[i].Length > 0)
                    {
                        SAVE_DDE_SETTINGS(MY_DDE.GetDDE(strArrSettings[i], MY_DDE.dDDE, true), strArrSettings[i]);
                    }
                }

                // The map names come from SHARED_MAPPING.strMapList. A map's settings are saved
                // only if its name appears in the menu-map file read below.
                string[] strArrsMapOptions = SHARED_MAPPING.strMapList.Split(Convert.ToChar("^"));
                // This stays empty when neither menu-map file exists. A non-empty search string
                // then gives IndexOf -1, so no map settings are saved.
                string strMenuMapInfo = "";
                for (int i = 0; i <= strArrsMapOptions.GetUpperBound(0); i += 1)
                {
                    if (strArrsMapOptions[i].Length > 0)
                    {
                        // menu_map_dynamic.dat takes precedence. menu_map.dat is read only when
                        // the dynamic file is missing. The chosen file is read again on every loop
                        // pass.
                        if (File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseMufPathMapping + "menu_map_dynamic.dat") == true)
                        {
                            // The file text is upper-cased and all spaces are removed, so only
                            // upper-case, space-free map names can match in the test below.
                            strMenuMapInfo = File.ReadAllText(FILE_THINGS.clsFILE_PATHS.strBaseMufPathMapping + "menu_map_dynamic.dat").ToUpper().Replace(" ", "");
                        }
                        else if (File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseMufPathMapping + "menu_map.dat") == true)
                        {
                            strMenuMapInfo = File.ReadAllText(FILE_THINGS.clsFILE_PATHS.strBaseMufPathMapping + "menu_map.dat").ToUpper().Replace(" ", "");
                        }

                        // Underscores are removed from the map name before searching. A map named
                        // "ES_MAP" is looked for as "ESMAP", and it matches menu text such as "ES
                        // MAP" once spaces are stripped.
                        if (strMenuMapInfo.IndexOf(strArrsMapOptions[i].Replace("_", "")) > -1)
                        {
                            // The map settings object comes from SHARED_MAPPING.GetName, and the
                            // file is <maptype>.dat in the mapping folder, not the general data
                            // folder.
                            SAVE_MUF_MAP_SETTINGS(SHARED_MAPPING.GetName(strArrsMapOptions[i], SHARED_MAPPING.cMpNl, true), strArrsMapOptions[i]);
                        }
                    }
                }

                strArrSettings = "DXC^DX2^DX3^DX4^DX5^".Split(Convert.ToChar("^"));
                for (int i = 0; i <= strArrSettings.GetUpperBound(0); i += 1)
                {
                    if (strArrSettings[i].Length > 0)
                    {
                        // Writes <name>_callwatch.dat for each of the five DX names.
                        SAVE_CALL_WATCHER(strArrSettings[i], DXC_CALL_WATCHER.GetName(strArrSettings[i], DXC_CALL_WATCHER.sCWr, true));
                    }
                }

                strArrSettings = "DXC^DX2^DX3^DX4^DX5^KST^KS2^KS3^KS4^KS5^KS6^WWC^BBS^".Split(Convert.ToChar("^"));
                for (int i = 0; i <= strArrSettings.GetUpperBound(0); i += 1)
                {
                    if (strArrSettings[i].Length > 0)
                    {
                        // Socket-server settings are saved for the same 13 connection names as the
                        // telnet loop above. These files go to the DDE data folder as
                        // <name>_TNS.dat.
                        SAVE_USER_LMTELNET_SETTINGS(strArrSettings[i], Live_MUF_SOCKET_SERVER.GetName(strArrSettings[i], Live_MUF_SOCKET_SERVER.sTss, true));
                    }
                }

                // Thread priorities and graph layout are written after all per-connection files.
                SAVE_THREADS();
                SAVE_GRAPH(GRAPHS.GetGraph);
                // BAD_CALLS.strBadList decides which spotter lists are saved. Empty elements from
                // extra carets are skipped.
                strArrSettings = BAD_CALLS.strBadList.Split(Convert.ToChar("^"));
                for (int i = 0; i <= strArrSettings.GetUpperBound(0); i += 1)
                {
                    if (strArrSettings[i].Length > 0)
                    {
                        // "DXC" keeps the file name without a type tag, badspotters.dat. Every
                        // other entry gets its name embedded in the file name.
                        if (strArrSettings[i] == "DXC")
                        {
                            SAVE_BAD_SPOTTERS(BAD_CALLS.GetName(strArrSettings[i], BAD_CALLS.sBd1, true), "badspotters.dat");
                        }
                        else
                        {
                            // For "KST" this builds "badKSTspotters.dat".
                            SAVE_BAD_SPOTTERS(BAD_CALLS.GetName(strArrSettings[i], BAD_CALLS.sBd1, true), "bad" + strArrSettings[i] + "spotters.dat");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached only for exceptions thrown outside the SAVE_ methods, such as by a
                // static getter. Every file after the failing step is left unwritten.
                clsERR.ERR_HND("SETTINGS_SAVER(" + ex.ToString() + ")");
            }
            finally
            {
                // Uses the same flag test as the opening block, so a cursor set to busy is always
                // reset. This runs even after an exception.
                try
                {
                    if ((app_shutdown == false) & (in_thread == false))
                    {
                        OPEN_APP.frmLiveMufmain.ActiveMdiChild.Cursor = Cursors.Default;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Deletes lock.dat from the data folder if it exists. An IO or permission failure is
        /// reported, not thrown.
        /// </summary>
        public void REMOVE_LOCK_FILE()
        {
            try
            {
                if (File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "lock.dat") == true)
                {
                    File.Delete(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "lock.dat");
                }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("REMOVE_LOCK_FILE(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Writes the main form's layout and visibility flags from MDI_WINDOW.GetMDI as ten lines
        /// of main_menu_width.dat.
        /// </summary>
        private void SAVE_MAIN_MENU_POSITION()
        {
            try
            {
                var clsFILE_THINGS = new FILE_THINGS();
                MDI_WINDOW.MainForm_General_Settings clsMainForm_General_Settings;
                clsMainForm_General_Settings = MDI_WINDOW.GetMDI;
                // Line order is MenuWidth, MenuVisible, mnuMainTimer, the clock label, MUF label
                // and average MUF label flags, tabViewVisible, then the three mBS values. There is
                // no trailing separator after the last value.
                clsFILE_THINGS.WRITE_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "main_menu_width.dat", clsMainForm_General_Settings.MenuWidth.ToString() + STRING_THINGS.GetVb_CrLf + clsMainForm_General_Settings.MenuVisible.ToString() + STRING_THINGS.GetVb_CrLf + clsMainForm_General_Settings.mnuMainTimer.ToString() + STRING_THINGS.GetVb_CrLf + clsMainForm_General_Settings.mnuShowHideClock.ToString() + STRING_THINGS.GetVb_CrLf + clsMainForm_General_Settings.mnuShowHideMufLabel.ToString() + STRING_THINGS.GetVb_CrLf + clsMainForm_General_Settings.mnuShowHideAvgMufLabel.ToString() + STRING_THINGS.GetVb_CrLf + clsMainForm_General_Settings.tabViewVisible.ToString() + STRING_THINGS.GetVb_CrLf + clsMainForm_General_Settings.mBSNone.ToString() + STRING_THINGS.GetVb_CrLf + clsMainForm_General_Settings.mBSMAX.ToString() + STRING_THINGS.GetVb_CrLf + clsMainForm_General_Settings.mBSMIN.ToString(), false);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("SAVE_MAIN_MENU_POSITION(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Saves four thread priorities to app_priorities.dat, one per line, in the order APP, NET,
        /// CALC, MAP.
        /// </summary>
        private void SAVE_THREADS()
        {
            try
            {
                var clsFILE_THINGS = new FILE_THINGS();
                // ThreadPriority.ToString() writes the enum member name, such as "Normal" or
                // "AboveNormal", not its numeric value.
                clsFILE_THINGS.WRITE_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "app_priorities.dat", APP_THINGS.GetPriority("APP", ThreadPriority.Normal, true).ToString() + STRING_THINGS.GetVb_CrLf + APP_THINGS.GetPriority("NET", ThreadPriority.Normal, true).ToString() + STRING_THINGS.GetVb_CrLf + APP_THINGS.GetPriority("CALC", ThreadPriority.Normal, true).ToString() + STRING_THINGS.GetVb_CrLf + APP_THINGS.GetPriority("MAP", ThreadPriority.Normal, true).ToString(), false);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("SAVE_THREADS(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Writes the MUF graph layout from GRAPHS.GetGraph to muf_graphs.dat as 18 lines.
        /// </summary>
        private void SAVE_GRAPH(GRAPHS.muf_graphs clsmuf_graphs)
        {
            try
            {
                var clsFILE_THINGS = new FILE_THINGS();
                // strDate is trimmed but strHourEnd is written as it is. dblVertScale.ToString()
                // uses the current culture, so the decimal separator depends on the machine's
                // regional settings.
                clsFILE_THINGS.WRITE_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "muf_graphs.dat", clsmuf_graphs.graphType.ToString() + STRING_THINGS.GetVb_CrLf + clsmuf_graphs.intMufScale.ToString() + STRING_THINGS.GetVb_CrLf + clsmuf_graphs.intMufspace.ToString() + STRING_THINGS.GetVb_CrLf + clsmuf_graphs.intTimeScale.ToString() + STRING_THINGS.GetVb_CrLf + clsmuf_graphs.intMinuteSpace.ToString() + STRING_THINGS.GetVb_CrLf + clsmuf_graphs.intLeftMargin.ToString() + STRING_THINGS.GetVb_CrLf + clsmuf_graphs.intRightMargin.ToString() + STRING_THINGS.GetVb_CrLf + clsmuf_graphs.intBaseMargin.ToString() + STRING_THINGS.GetVb_CrLf + clsmuf_graphs.intTopMargin.ToString() + STRING_THINGS.GetVb_CrLf + clsmuf_graphs.intBarGap.ToString() + STRING_THINGS.GetVb_CrLf + clsmuf_graphs.dblVertScale.ToString() + STRING_THINGS.GetVb_CrLf + clsmuf_graphs.boolLimit5000.ToString() + STRING_THINGS.GetVb_CrLf + clsmuf_graphs.intMaxQrb.ToString() + STRING_THINGS.GetVb_CrLf + clsmuf_graphs.boolIncHF.ToString() + STRING_THINGS.GetVb_CrLf + clsmuf_graphs.boolHistorical.ToString() + STRING_THINGS.GetVb_CrLf + clsmuf_graphs.strDate.Trim() + STRING_THINGS.GetVb_CrLf + clsmuf_graphs.strHourEnd + STRING_THINGS.GetVb_CrLf + clsmuf_graphs.boolIncRightScale.ToString(), false);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("SAVE_GRAPH(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Saves the HF sporadic-E band options to HF_ES_SETTINGS.dat.
        /// </summary>
        private void SAVE_HF_ES_SETTINGS(ES_THINGS.HF_ES_OPTIONS clsHF_ES_OPTIONS)
        {
            try
            {
                var SAVE_FILE = new FILE_THINGS();
                // Each band is written as a group of three lines: minimum, maximum, enabled flag.
                // The groups run 30m, 20m, 17m, 15m, 12m, 10m, giving 18 lines. The 20m maximum,
                // for example, is the fifth line.
                SAVE_FILE.WRITE_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "HF_ES_SETTINGS.dat", clsHF_ES_OPTIONS.int30mMin.ToString() + STRING_THINGS.GetVb_CrLf + clsHF_ES_OPTIONS.int30mMax.ToString() + STRING_THINGS.GetVb_CrLf + clsHF_ES_OPTIONS.bln30m.ToString() + STRING_THINGS.GetVb_CrLf + clsHF_ES_OPTIONS.int20mMin.ToString() + STRING_THINGS.GetVb_CrLf + clsHF_ES_OPTIONS.int20mMax.ToString() + STRING_THINGS.GetVb_CrLf + clsHF_ES_OPTIONS.bln20m.ToString() + STRING_THINGS.GetVb_CrLf + clsHF_ES_OPTIONS.int17mMin.ToString() + STRING_THINGS.GetVb_CrLf + clsHF_ES_OPTIONS.int17mMax.ToString() + STRING_THINGS.GetVb_CrLf + clsHF_ES_OPTIONS.bln17m.ToString() + STRING_THINGS.GetVb_CrLf + clsHF_ES_OPTIONS.int15mMin.ToString() + STRING_THINGS.GetVb_CrLf + clsHF_ES_OPTIONS.int15mMax.ToString() + STRING_THINGS.GetVb_CrLf + clsHF_ES_OPTIONS.bln15m.ToString() + STRING_THINGS.GetVb_CrLf + clsHF_ES_OPTIONS.int12mMin.ToString() + STRING_THINGS.GetVb_CrLf + clsHF_ES_OPTIONS.int12mMax.ToString() + STRING_THINGS.GetVb_CrLf + clsHF_ES_OPTIONS.bln12m.ToString() + STRING_THINGS.GetVb_CrLf + clsHF_ES_OPTIONS.int10mMin.ToString() + STRING_THINGS.GetVb_CrLf + clsHF_ES_OPTIONS.int10mMax.ToString() + STRING_THINGS.GetVb_CrLf + clsHF_ES_OPTIONS.bln10m.ToString(), false);

            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("SAVE_HF_ES_SETTINGS(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Writes one DX connection's frequency filter, miscellaneous filter and the
        /// apply-to-windows flag as three lines of &lt;filtertype&gt;_filter_settings.dat.
        /// </summary>
        private void SAVE_USER_DXC_FILTER_SETTINGS(string filtertype, DXC_FILTER_OPTIONS.DXC_Filters dxcfilter)
        {
            try
            {
                var clsFILE_THINGS = new FILE_THINGS();
                // strfreq and strMisc are written raw. A value containing a line break would add
                // lines and move the flag off line three.
                clsFILE_THINGS.WRITE_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + filtertype + "_filter_settings.dat", dxcfilter.strfreq + STRING_THINGS.GetVb_CrLf + dxcfilter.strMisc + STRING_THINGS.GetVb_CrLf + dxcfilter.boolApplyFiltersToWindows.ToString(), false);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("SAVE_USER_DXC_FILTER_SETTINGS(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Serialises the call-watch table for one DX connection. Each entry is one line of four
        /// fields: watch text, frequency, colour and enabled value, separated by character code 7.
        /// </summary>
        private void SAVE_CALL_WATCHER(string dxcType, DXC_CALL_WATCHER.CALL_WATCHER call_w)
        {
            try
            {
                string watchvalues = "";
                int X = 0;
                // The entry count comes from strFreq.Length. strWatch, strColour and strEnabled
                // are indexed in parallel and must be at least as long. A shorter array throws
                // IndexOutOfRangeException and nothing is written.
                for (X = 0; X <= call_w.strFreq.Length - 1; X++)
                {
                    // Character code 7 separates the fields. It is unlikely to appear in typed
                    // watch text, so it keeps entries intact that contain spaces or commas.
                    watchvalues = watchvalues + call_w.strWatch[X] + Convert.ToChar(7).ToString();
                    watchvalues = watchvalues + call_w.strFreq[X] + Convert.ToChar(7).ToString();
                    watchvalues = watchvalues + call_w.strColour[X] + Convert.ToChar(7).ToString();
                    // The last entry gets no trailing line separator. Two entries produce
                    // "W0␇F0␇C0␇E0" + separator + "W1␇F1␇C1␇E1". An empty strFreq writes an empty
                    // file.
                    if (X == call_w.strFreq.Length - 1)
                    {
                        watchvalues = watchvalues + call_w.strEnabled[X];
                    }
                    else
                    {
                        watchvalues = watchvalues + call_w.strEnabled[X] + STRING_THINGS.GetVb_CrLf;
                    }
                }

                var clsFILE_THINGS = new FILE_THINGS();
                // Written as <dxcType>_callwatch.dat in the data folder, for example
                // DX2_callwatch.dat.
                clsFILE_THINGS.WRITE_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + dxcType + "_callwatch.dat", watchvalues, false);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("SAVE_CALL_WATCHER(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Saves the analysis window's last search to Analysis_User.dat as 15 lines.
        /// </summary>
        private void SAVE_ANALYSiS_CLASS(ANALYSIS_THINGS.AnalysisWindow clsAnalysisWindow)
        {
            try
            {
                var clsFILE_THINGS = new FILE_THINGS();
                // strDateFinish is the 13th line, after blnBufferOverride, not next to
                // strDateStart. Any reader must take the values by position in exactly this order.
                clsFILE_THINGS.WRITE_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "Analysis_User.dat", clsAnalysisWindow.strDateStart + STRING_THINGS.GetVb_CrLf + clsAnalysisWindow.strStart + STRING_THINGS.GetVb_CrLf + clsAnalysisWindow.strFinish + STRING_THINGS.GetVb_CrLf + clsAnalysisWindow.strSearchType + STRING_THINGS.GetVb_CrLf + clsAnalysisWindow.strProp + STRING_THINGS.GetVb_CrLf + clsAnalysisWindow.strBand + STRING_THINGS.GetVb_CrLf + clsAnalysisWindow.strNoRecords + STRING_THINGS.GetVb_CrLf + clsAnalysisWindow.strOrderBy + STRING_THINGS.GetVb_CrLf + clsAnalysisWindow.strSearchCallsign + STRING_THINGS.GetVb_CrLf + clsAnalysisWindow.blnOrderDesc.ToString() + STRING_THINGS.GetVb_CrLf + clsAnalysisWindow.blnAllDates.ToString() + STRING_THINGS.GetVb_CrLf + clsAnalysisWindow.blnBufferOverride.ToString() + STRING_THINGS.GetVb_CrLf + clsAnalysisWindow.strDateFinish + STRING_THINGS.GetVb_CrLf + clsAnalysisWindow.blnIgnoreSkimmer.ToString() + STRING_THINGS.GetVb_CrLf + clsAnalysisWindow.blnIgnoreFML.ToString(), false);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("SAVE_ANALYSiS_CLASS(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Builds the full settings record for one map type, one value per line, and writes it to
        /// &lt;maptype&gt;.dat in the mapping folder.
        /// </summary>
        private void SAVE_MUF_MAP_SETTINGS(clsMapping.MUF_MAPPING mapper, string maptype)
        {
            try
            {
                var clsFILE_THINGS = new FILE_THINGS();
                // StringBuilder.AppendLine adds Environment.NewLine after every value, so this
                // file, unlike the others here, ends with a line break after the last field.
                var mapsetting = new System.Text.StringBuilder();
                mapsetting.AppendLine(mapper.intDrawDistance.ToString());
                // ToString() on a null string member throws. The whole map file is then skipped
                // through the catch, and nothing is written for this map type.
                mapsetting.AppendLine(mapper.strCentreLoc.ToString());
                mapsetting.AppendLine(mapper.intMapQuality.ToString());
                mapsetting.AppendLine(mapper.intMinMUF.ToString());
                mapsetting.AppendLine(mapper.intMaxMUF.ToString());
                mapsetting.AppendLine(mapper.strSpotFreq.ToString());
                mapsetting.AppendLine(mapper.intNoOfSpots.ToString());
                mapsetting.AppendLine(mapper.boolLINES.ToString());
                mapsetting.AppendLine(mapper.boolPOINTS.ToString());
                mapsetting.AppendLine(mapper.boolCENTRE.ToString());
                mapsetting.AppendLine(mapper.boolYOUR_PATH.ToString());
                mapsetting.AppendLine(mapper.boolLIVE_SPOTS.ToString());
                mapsetting.AppendLine(mapper.boolLAST_HOUR.ToString());
                mapsetting.AppendLine(mapper.intZoomLevel.ToString());
                mapsetting.AppendLine(mapper.intLastHourSetting.ToString());
                mapsetting.AppendLine("20038");
                mapsetting.AppendLine(mapper.chkDrawLocs.ToString());
                mapsetting.AppendLine(mapper.chkDrawGrid.ToString());
                mapsetting.AppendLine(mapper.chkDrawLabels.ToString());
                mapsetting.AppendLine(mapper.cboAzimuthSpacing.ToString());
                mapsetting.AppendLine(mapper.chkDrawAzimuth.ToString());
                mapsetting.AppendLine(mapper.chkDrawRadials1.ToString());
                mapsetting.AppendLine(mapper.chkWriteScale.ToString());
                mapsetting.AppendLine(mapper.txtRadialQrb1.ToString());
                mapsetting.AppendLine(mapper.chkEnableScrollbars.ToString());
                mapsetting.AppendLine(mapper.cboMinFaiMuf.ToString());
                mapsetting.AppendLine(mapper.cboMapRedrawTime.ToString());
                mapsetting.AppendLine(mapper.chkDrawLabelsLetters.ToString());
                mapsetting.AppendLine(mapper.chkMufAtCentreLoc.ToString());
                // The colour labels are appended as strings without ToString(). AppendLine(null)
                // writes just a line break, so a null colour keeps its slot as an empty line.
                mapsetting.AppendLine(mapper.lblMappingLineCoast);
                mapsetting.AppendLine(mapper.lblMappingLineCountry);
                mapsetting.AppendLine(mapper.lblMappingLineIsland);
                mapsetting.AppendLine(mapper.lblMappingLineLake);
                mapsetting.AppendLine(mapper.lblMappingLineRiver);
                mapsetting.AppendLine(mapper.lblMappingLineCustomMap);
                mapsetting.AppendLine(mapper.lblMappingLine10mColour);
                mapsetting.AppendLine(mapper.lblMappingLine6mColour);
                mapsetting.AppendLine(mapper.lblMappingLine4mColour);
                mapsetting.AppendLine(mapper.lblMappingLine2mColour);
                mapsetting.AppendLine(mapper.lblMappingLineYourPathColour);
                mapsetting.AppendLine(mapper.lblMappingLineGridColour);
                mapsetting.AppendLine(mapper.lblMappingLineLocColour);
                mapsetting.AppendLine(mapper.lblMappingLineAzColour);
                mapsetting.AppendLine(mapper.lblMappingLineRad1Colour);
                mapsetting.AppendLine(mapper.lblMappingPointCentreColour);
                mapsetting.AppendLine(mapper.lblMappingPointYourPathColour);
                mapsetting.AppendLine(mapper.lblMappingPointDxPathColour);
                mapsetting.AppendLine(mapper.lblMappingTextGridsColour);
                mapsetting.AppendLine(mapper.lblMappingTextInfoColour);
                mapsetting.AppendLine(mapper.lblMappingTextMhzColour);
                mapsetting.AppendLine(mapper.lblMappingBackgroundColour);
                mapsetting.AppendLine(mapper.lblMappingTextGridSquaresColour);
                mapsetting.AppendLine(mapper.boolAttemptFill.ToString());
                mapsetting.AppendLine(mapper.chkprefix.ToString());
                mapsetting.AppendLine(mapper.lblMappingTextPrefixColour.ToString());
                mapsetting.AppendLine(mapper.intPointSize.ToString());
                mapsetting.AppendLine(mapper.chkDrawRadials2.ToString());
                mapsetting.AppendLine(mapper.txtRadialQrb2.ToString());
                mapsetting.AppendLine(mapper.lblMappingLineRad2Colour.ToString());
                mapsetting.AppendLine(mapper.lblMappingLine70cmColour.ToString());
                mapsetting.AppendLine(mapper.chkForceAllMode.ToString());
                mapsetting.AppendLine("0");
                mapsetting.AppendLine(mapper.chkDoGreyline.ToString());
                mapsetting.AppendLine(mapper.cboLayerHeight.ToString());
                mapsetting.AppendLine(mapper.chkForceHomeLoc.ToString());
                mapsetting.AppendLine(mapper.lblMappingSquareFillColour.ToString());
                mapsetting.AppendLine(mapper.cboSquareTransparancy.ToString());
                mapsetting.AppendLine(mapper.chkDrawFromHdd.ToString());
                mapsetting.AppendLine(mapper.cboPropMode);
                mapsetting.AppendLine(mapper.chkFOTAtCentreLoc.ToString());
                mapsetting.AppendLine(mapper.txtMultiMapPath);
                mapsetting.AppendLine(mapper.txtMultiMapExt);
                mapsetting.AppendLine(mapper.txtMultiMapInterval);
                mapsetting.AppendLine(mapper.chkMakeFiles.ToString());
                mapsetting.AppendLine(mapper.lblMappingTextAzColour);
                mapsetting.AppendLine(mapper.chkDrawAzimuthText.ToString());
                mapsetting.AppendLine(mapper.chkAutoSave.ToString());
                mapsetting.AppendLine(mapper.cboAutoSaveType);
                mapsetting.AppendLine(mapper.cboAutoSaveInterval.ToString());
                mapsetting.AppendLine(mapper.txtAutoSaveFolder);
                mapsetting.AppendLine(mapper.chkDoGreyFootprint.ToString());
                mapsetting.AppendLine(mapper.chkAutoSaveIncrement.ToString());
                mapsetting.AppendLine(mapper.cboAutoSaveImageWidth.ToString());
                mapsetting.AppendLine(mapper.cboAutoSaveImageHeight.ToString());
                // chkFOTAtCentreLoc is written a second time here. It also appears earlier after
                // cboPropMode, so the same value fills two line positions.
                mapsetting.AppendLine(mapper.chkFOTAtCentreLoc.ToString());
                mapsetting.AppendLine(mapper.chkCountPathLimit.ToString());
                mapsetting.AppendLine(mapper.cboCountPathLimit.ToString());
                mapsetting.AppendLine(mapper.intMapSizeLimit.ToString());
                mapsetting.AppendLine(mapper.cboMinQRB.ToString());
                mapsetting.AppendLine(mapper.txtGenMapLabel);
                mapsetting.AppendLine(mapper.chkDoDrawOnZoomChange.ToString());
                mapsetting.AppendLine(mapper.chkAutoSaveUseLabel.ToString());
                mapsetting.AppendLine(mapper.chkMakeTif.ToString());
                mapsetting.AppendLine(mapper.chkScaleCentrePoint.ToString());
                mapsetting.AppendLine(mapper.chkScaleCentreTellow.ToString());
                mapsetting.AppendLine(mapper.cboLineWidth.ToString());
                mapsetting.AppendLine(mapper.cboDxLineMUF.ToString());
                mapsetting.AppendLine(mapper.chkGoogleMap.ToString());
                mapsetting.AppendLine(mapper.txtGooglePath);
                mapsetting.AppendLine(mapper.cboGoogleRefresh.ToString());
                mapsetting.AppendLine(mapper.chkGoogleExtraIcon.ToString());
                mapsetting.AppendLine(mapper.chkGoogleElevate.ToString());
                mapsetting.AppendLine(mapper.chkAverageDrawSquare.ToString());
                mapsetting.AppendLine(mapper.chkAverageDrawText.ToString());
                mapsetting.AppendLine(mapper.cboSleep.ToString());
                mapsetting.AppendLine(mapper.blnRedrawAfterEverySpot.ToString());
                mapsetting.AppendLine(mapper.lblMappingSquareFillColourHomeArc);
                mapsetting.AppendLine(mapper.blnIsoflect.ToString());
                mapsetting.AppendLine(mapper.intIsoflectCount.ToString());
                mapsetting.AppendLine(mapper.blnGeoEquator.ToString());
                mapsetting.AppendLine(mapper.blnIncAuTriangle.ToString());
                mapsetting.AppendLine(mapper.intIsoStepSize.ToString());
                mapsetting.AppendLine(mapper.intAuMargin.ToString());
                mapsetting.AppendLine(mapper.intAuExtension.ToString());
                mapsetting.AppendLine(mapper.blnHomeIso.ToString());
                mapsetting.AppendLine(mapper.blnAuDxPlots.ToString());
                mapsetting.AppendLine(mapper.blnAuHomePlots.ToString());
                mapsetting.AppendLine(mapper.blnHomeAuTriangle.ToString());
                mapsetting.AppendLine(mapper.blnAutoAuMargin.ToString());
                mapsetting.AppendLine(mapper.intAuPixels.ToString());
                mapsetting.AppendLine(mapper.blnAuTooltip.ToString());
                mapsetting.AppendLine(mapper.blnTightAuQTF.ToString());
                mapsetting.AppendLine(mapper.blnGeoEquatorLive.ToString());
                mapsetting.AppendLine(mapper.txtMultiMapSpan);
                mapsetting.AppendLine(mapper.intGeoStep.ToString());
                mapsetting.AppendLine(mapper.intGeoMax.ToString());
                mapsetting.AppendLine(mapper.blnWGS84.ToString());
                mapsetting.AppendLine(mapper.objectNumber.ToString());
                mapsetting.AppendLine(mapper.objectName.ToString());
                mapsetting.AppendLine(mapper.blnAstro.ToString());
                mapsetting.AppendLine(mapper.asAzOffset.ToString());
                mapsetting.AppendLine(mapper.asAutoDraw.ToString());
                mapsetting.AppendLine(mapper.asMag.ToString());
                mapsetting.AppendLine(mapper.lblMappingTextasObj.ToString());
                mapsetting.AppendLine(mapper.lblMappingTextasCons.ToString());
                mapsetting.AppendLine(mapper.asPlanetDraw.ToString());
                mapsetting.AppendLine(mapper.asPlanetLabel.ToString());
                mapsetting.AppendLine(mapper.asNoiseDraw.ToString());
                mapsetting.AppendLine(mapper.asNoiseLabel.ToString());
                mapsetting.AppendLine(mapper.asConstDraw.ToString());
                mapsetting.AppendLine(mapper.asConstLabel.ToString());
                mapsetting.AppendLine(mapper.asFile1Draw.ToString());
                mapsetting.AppendLine(mapper.asFile1Label.ToString());
                mapsetting.AppendLine(mapper.asFile1Path.ToString());
                mapsetting.AppendLine(mapper.asFile2Draw.ToString());
                mapsetting.AppendLine(mapper.asFile2Label.ToString());
                mapsetting.AppendLine(mapper.asFile2Path.ToString());
                mapsetting.AppendLine(mapper.asFile3Draw.ToString());
                mapsetting.AppendLine(mapper.asFile3Label.ToString());
                mapsetting.AppendLine(mapper.asFile3Path.ToString());
                mapsetting.AppendLine(mapper.lblMappingLineasCons.ToString());
                mapsetting.AppendLine(mapper.asSQL1Draw.ToString());
                mapsetting.AppendLine(mapper.asSQL1Label.ToString());
                mapsetting.AppendLine(mapper.asSQL1Path.ToString());
                mapsetting.AppendLine(mapper.asSQL2Draw.ToString());
                mapsetting.AppendLine(mapper.asSQL2Label.ToString());
                mapsetting.AppendLine(mapper.asSQL2Path.ToString());
                mapsetting.AppendLine(mapper.asSQL3Draw.ToString());
                mapsetting.AppendLine(mapper.asSQL3Label.ToString());
                mapsetting.AppendLine(mapper.asSQL3Path);
                mapsetting.AppendLine(mapper.blnIgnoreSkimmer.ToString());
                mapsetting.AppendLine(mapper.cboRad1Step.ToString());
                mapsetting.AppendLine(mapper.lblMappingLine3mColour);
                mapsetting.AppendLine(mapper.blnHfMuf.ToString());
                mapsetting.AppendLine(mapper.blnHfMufLp.ToString());
                mapsetting.AppendLine(mapper.MIN_EL.ToString());
                mapsetting.AppendLine(mapper.FOT_f.ToString());
                mapsetting.AppendLine(mapper.dBw.ToString());
                mapsetting.AppendLine(mapper.dBd.ToString());
                mapsetting.AppendLine(mapper.NTEMP.ToString());
                mapsetting.AppendLine(mapper.DELTAF.ToString());
                mapsetting.AppendLine(mapper.hF.ToString());
                mapsetting.AppendLine(mapper.strF2Type);
                mapsetting.AppendLine(mapper.blnLargeInfo.ToString());
                mapsetting.AppendLine(mapper.lblMappingLineLFColour);
                mapsetting.AppendLine(mapper.lblMappingLine160mColour);
                mapsetting.AppendLine(mapper.lblMappingLine80mColour);
                mapsetting.AppendLine(mapper.lblMappingLine60mColour);
                mapsetting.AppendLine(mapper.lblMappingLine40mColour);
                mapsetting.AppendLine(mapper.lblMappingLine30mColour);
                mapsetting.AppendLine(mapper.lblMappingLine20mColour);
                mapsetting.AppendLine(mapper.lblMappingLine17mColour);
                mapsetting.AppendLine(mapper.lblMappingLine15mColour);
                mapsetting.AppendLine(mapper.lblMappingLine12mColour);
                mapsetting.AppendLine(mapper.lblMappingLine1mColour);
                mapsetting.AppendLine(mapper.lblMappingLine23cmColour);
                mapsetting.AppendLine(mapper.lblMappingLine13cmColour);
                mapsetting.AppendLine(mapper.lblMappingLine9cmColour);
                mapsetting.AppendLine(mapper.lblMappingLine3cmColour);
                mapsetting.AppendLine(mapper.lblMappingLine1cmColour);
                mapsetting.AppendLine(mapper.lblMappingLineShfColour);
                mapsetting.AppendLine(mapper.chkTitleMuf.ToString());
                mapsetting.AppendLine(mapper.cboMaxQRB.ToString());
                mapsetting.AppendLine(mapper.blnF2Live.ToString());
                mapsetting.AppendLine(mapper.intAuHomeOR.ToString());
                mapsetting.AppendLine(mapper.chkFillRadials1.ToString());
                mapsetting.AppendLine(mapper.chkFillRadials2.ToString());
                mapsetting.AppendLine(mapper.chkFillRadialsOpaque.ToString());
                mapsetting.AppendLine(mapper.intMinElMyPath.ToString());
                mapsetting.AppendLine(mapper.blnLogger.ToString());
                mapsetting.AppendLine(mapper.blnIgnoreFML.ToString());
                mapsetting.AppendLine(mapper.strHomeLoc.ToString());
                mapsetting.AppendLine(mapper.cboMinQrbToDx.ToString());
                mapsetting.AppendLine(mapper.lblMappingLineMFColour);
                mapsetting.AppendLine(mapper.lblMappingLine6cmColour);
                mapsetting.AppendLine(mapper.blnLmUser.ToString());
                mapsetting.AppendLine(mapper.blnSunTrack.ToString());
                mapsetting.AppendLine(mapper.lblMappingLine8mColour);
                mapsetting.AppendLine(mapper.blnGeoPass.ToString());
                mapsetting.AppendLine(mapper.txtMapCallsign.ToString());

                // The file name is the raw map type plus ".dat", for example ES_MAP.dat for
                // maptype "ES_MAP".
                clsFILE_THINGS.WRITE_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathMapping + maptype + ".dat", mapsetting.ToString(), false);
            }
            catch (Exception ex)
            {
                // The error text includes the map type, so a failure shows which of the map files
                // was not written.
                clsERR.ERR_HND("SAVE_MUF_MAP_SETTINGS-" + maptype + "(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Writes one DX connection's spot colours, one per line, to
        /// &lt;typeName&gt;_spot_colours.dat.
        /// </summary>
        private void SAVE_DXC_SPOT_COLOUR_CLASS(string typeName, DXC_FILTER_OPTIONS.Dxc_Spot_Colours clsDXC_SPOT_COLOURS)
        {
            try
            {
                var clsFILE_THINGS = new FILE_THINGS();
                // There are 32 lines. They are not in wavelength order: 60m, 3m, MF, 6cm and 8m
                // come after the message-type colours (announce, solar, DXC, misc, chat, talk,
                // WX). Line position, not band order, defines each colour.
                clsFILE_THINGS.WRITE_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + typeName + "_spot_colours.dat", clsDXC_SPOT_COLOURS.lblColourLf + STRING_THINGS.GetVb_CrLf + clsDXC_SPOT_COLOURS.lblColour160m + STRING_THINGS.GetVb_CrLf + clsDXC_SPOT_COLOURS.lblColour80m + STRING_THINGS.GetVb_CrLf + clsDXC_SPOT_COLOURS.lblColour40m + STRING_THINGS.GetVb_CrLf + clsDXC_SPOT_COLOURS.lblColour30m + STRING_THINGS.GetVb_CrLf + clsDXC_SPOT_COLOURS.lblColour20m + STRING_THINGS.GetVb_CrLf + clsDXC_SPOT_COLOURS.lblColour17m + STRING_THINGS.GetVb_CrLf + clsDXC_SPOT_COLOURS.lblColour15m + STRING_THINGS.GetVb_CrLf + clsDXC_SPOT_COLOURS.lblColour12m + STRING_THINGS.GetVb_CrLf + clsDXC_SPOT_COLOURS.lblColour10m + STRING_THINGS.GetVb_CrLf + clsDXC_SPOT_COLOURS.lblColour6m + STRING_THINGS.GetVb_CrLf + clsDXC_SPOT_COLOURS.lblColour4m + STRING_THINGS.GetVb_CrLf + clsDXC_SPOT_COLOURS.lblColour2m + STRING_THINGS.GetVb_CrLf + clsDXC_SPOT_COLOURS.lblColour1m + STRING_THINGS.GetVb_CrLf + clsDXC_SPOT_COLOURS.lblColour70cm + STRING_THINGS.GetVb_CrLf + clsDXC_SPOT_COLOURS.lblColour23cm + STRING_THINGS.GetVb_CrLf + clsDXC_SPOT_COLOURS.lblColour13cm + STRING_THINGS.GetVb_CrLf + clsDXC_SPOT_COLOURS.lblColour8cm + STRING_THINGS.GetVb_CrLf + clsDXC_SPOT_COLOURS.lblColour3cm + STRING_THINGS.GetVb_CrLf + clsDXC_SPOT_COLOURS.lblColourSHF + STRING_THINGS.GetVb_CrLf + clsDXC_SPOT_COLOURS.lblColourAnnounce + STRING_THINGS.GetVb_CrLf + clsDXC_SPOT_COLOURS.lblColourSolar + STRING_THINGS.GetVb_CrLf + clsDXC_SPOT_COLOURS.lblColourDXC + STRING_THINGS.GetVb_CrLf + clsDXC_SPOT_COLOURS.lblColourMisc + STRING_THINGS.GetVb_CrLf + clsDXC_SPOT_COLOURS.lblColourChat + STRING_THINGS.GetVb_CrLf + clsDXC_SPOT_COLOURS.lblColourTalk + STRING_THINGS.GetVb_CrLf + clsDXC_SPOT_COLOURS.lblColour60m + STRING_THINGS.GetVb_CrLf + clsDXC_SPOT_COLOURS.lblColourWX + STRING_THINGS.GetVb_CrLf + clsDXC_SPOT_COLOURS.lblColour3m + STRING_THINGS.GetVb_CrLf + clsDXC_SPOT_COLOURS.lblColourMf + STRING_THINGS.GetVb_CrLf + clsDXC_SPOT_COLOURS.lblColour6cm + STRING_THINGS.GetVb_CrLf + clsDXC_SPOT_COLOURS.lblColour8m, false);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("SAVE_DXC_SPOT_COLOUR_CLASS(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Writes user identity, proxy, path and platform values to user_details.dat as 19 lines in
        /// a fixed order.
        /// </summary>
        private void SAVE_USER_DETAILS(USER_THINGS.User_Details clsUserDetail)
        {
            try
            {
                var clsFILE_THINGS = new FILE_THINGS();
                clsFILE_THINGS.WRITE_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "user_details.dat", clsUserDetail.strCallsign + STRING_THINGS.GetVb_CrLf + clsUserDetail.strLocator + STRING_THINGS.GetVb_CrLf + clsUserDetail.strTown + STRING_THINGS.GetVb_CrLf + clsUserDetail.strEmail + STRING_THINGS.GetVb_CrLf + clsUserDetail.strBrowserPath + STRING_THINGS.GetVb_CrLf + clsUserDetail.strProxyName + STRING_THINGS.GetVb_CrLf + clsUserDetail.strProxyPort + STRING_THINGS.GetVb_CrLf + clsUserDetail.strProxyUser + STRING_THINGS.GetVb_CrLf + clsUserDetail.strProxyPass + STRING_THINGS.GetVb_CrLf + clsUserDetail.strProxyDomain + STRING_THINGS.GetVb_CrLf + clsUserDetail.chkErrorsToEventLog.ToString() + STRING_THINGS.GetVb_CrLf + clsUserDetail.txtForumKey + STRING_THINGS.GetVb_CrLf + clsUserDetail.strUpdatesPath + STRING_THINGS.GetVb_CrLf + clsUserDetail.strQRZPath + STRING_THINGS.GetVb_CrLf + clsUserDetail.strHAMCALLPath + STRING_THINGS.GetVb_CrLf + clsUserDetail.strMMMPath + STRING_THINGS.GetVb_CrLf + clsUserDetail.strHamQTHPath + STRING_THINGS.GetVb_CrLf + clsUserDetail.mono_linux.ToString() + STRING_THINGS.GetVb_CrLf + clsUserDetail.strQRZCqPath, false);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("SAVE_USER_DETAILS(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Writes a list of spotter calls, one per line, to the given file in the data folder.
        /// Blank and one-character entries are dropped.
        /// </summary>
        private void SAVE_BAD_SPOTTERS(string[] arr1, string filename)
        {
            try
            {
                string str3 = "";
                for (int j = 0; j <= arr1.GetUpperBound(0); j += 1)
                {
                    // The test uses the trimmed length, but the untrimmed entry is written. For
                    // ["ab1c", " ", "X", " dl2 "], "ab1c" and " dl2 " are kept, and "dl2" keeps
                    // its surrounding spaces.
                    if (arr1[j].Trim().Length > 1)
                    {
                        str3 = str3 + arr1[j] + STRING_THINGS.GetVb_CrLf;
                    }
                }

                // When nothing survives the filter, str3 stays empty and the substring step is
                // skipped. The file is still written, as an empty file.
                if (str3.Length > 0)
                {
                    // Removes the last two characters, which is the trailing separator when
                    // GetVb_CrLf is two characters long. The whole list is then upper-cased, so
                    // "ab1c" is saved as "AB1C".
                    str3 = str3.Substring(0, str3.Length - 2).ToUpper();
                }

                var clsFILE_THINGS = new FILE_THINGS();
                // filename comes from SETTINGS_SAVER, as badspotters.dat or bad<TYPE>spotters.dat.
                clsFILE_THINGS.WRITE_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + filename, str3, false);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("SAVE_BAD_SPOTTERS(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Writes window and display flags to User_WindowsData.dat. Before writing, it may replace
        /// the stored update time with a randomly generated one.
        /// </summary>
        private void SAVE_USER_WIN_DATA_SETTINGS(USER_THINGS.User_WindowsData clsUser_WindowsData)
        {
            try
            {
                var clsFILE_THINGS = new FILE_THINGS();
                // Every occurrence of "23:35:00" is removed before the emptiness test. An update
                // time that is blank, exactly "23:35:00" or "NEVER" therefore gets a new random
                // value. A null updateTime throws at Trim, and the file is not written.
                if ((string.IsNullOrEmpty(clsUser_WindowsData.updateTime.Trim().Replace("23:35:00", "")) | (clsUser_WindowsData.updateTime.Trim() == "NEVER")))
                {
                    var RAND_SECONDS = new NUMBER_THINGS();
                    // Builds an "HH:MM:00" string from two random numbers, each zero-padded to two
                    // digits. Values 4 and 9 give "04:09:00".
                    clsUser_WindowsData.updateTime = Convert.ToInt32(RAND_SECONDS.GetRandomNumber(1, 7)).ToString().PadLeft(2, Convert.ToChar("0")) + ":" + Convert.ToInt32(RAND_SECONDS.GetRandomNumber(1, 59)).ToString().PadLeft(2, Convert.ToChar("0")) + ":00";
                }

                // The lines that follow boolHF up to boolFormsAutoScroll all carry boolAURORA, as
                // do the two after chkLogSilentToFile. The file layout still depends on each
                // slot's position. updateTime is written after boolFormsAutoScroll.
                clsFILE_THINGS.WRITE_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "User_WindowsData.dat", clsUser_WindowsData.boolMUF.ToString() + STRING_THINGS.GetVb_CrLf + clsUser_WindowsData.boolVHF.ToString() + STRING_THINGS.GetVb_CrLf + clsUser_WindowsData.boolHF.ToString() + STRING_THINGS.GetVb_CrLf + clsUser_WindowsData.boolAURORA.ToString() + STRING_THINGS.GetVb_CrLf + clsUser_WindowsData.boolAURORA.ToString() + STRING_THINGS.GetVb_CrLf + clsUser_WindowsData.boolAURORA.ToString() + STRING_THINGS.GetVb_CrLf + clsUser_WindowsData.boolAURORA.ToString() + STRING_THINGS.GetVb_CrLf + clsUser_WindowsData.boolAURORA.ToString() + STRING_THINGS.GetVb_CrLf + clsUser_WindowsData.boolAURORA.ToString() + STRING_THINGS.GetVb_CrLf + clsUser_WindowsData.boolAURORA.ToString() + STRING_THINGS.GetVb_CrLf + clsUser_WindowsData.boolAURORA.ToString() + STRING_THINGS.GetVb_CrLf + clsUser_WindowsData.boolAURORA.ToString() + STRING_THINGS.GetVb_CrLf + clsUser_WindowsData.boolFormsAutoScroll.ToString() + STRING_THINGS.GetVb_CrLf + clsUser_WindowsData.updateTime.ToString() + STRING_THINGS.GetVb_CrLf + clsUser_WindowsData.chkLogSilentToFile.ToString() + STRING_THINGS.GetVb_CrLf + clsUser_WindowsData.boolAURORA.ToString() + STRING_THINGS.GetVb_CrLf + clsUser_WindowsData.boolAURORA.ToString() + STRING_THINGS.GetVb_CrLf + clsUser_WindowsData.chkLoadLastWindows.ToString() + STRING_THINGS.GetVb_CrLf + clsUser_WindowsData.chkAntiFlicker.ToString() + STRING_THINGS.GetVb_CrLf + clsUser_WindowsData.blnUseLongSpotterCall.ToString() + STRING_THINGS.GetVb_CrLf + clsUser_WindowsData.chkMinToTray.ToString() + STRING_THINGS.GetVb_CrLf + clsUser_WindowsData.blnUse30charInfo.ToString() + STRING_THINGS.GetVb_CrLf + clsUser_WindowsData.blnUseMufDefaults.ToString(), false);
                // Writes the object, including any regenerated updateTime, back to
                // USER_THINGS.GetUserWindow so later reads match the saved file.
                USER_THINGS.GetUserWindow = clsUser_WindowsData;
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("SAVE_USER_WIN_DATA_SETTINGS(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Saves the DX alarm and sound flags to dxc_Alarms.dat as 23 lines. The order is the
        /// propagation-mode alarms, the bell options, then KST, speech, BBS and TEP.
        /// </summary>
        private void SAVE_USER_DXC_Alarms(SOUND_THINGS.DXC_Alarms clsDXC_Alarms)
        {
            try
            {
                var clsFILE_THINGS = new FILE_THINGS();
                clsFILE_THINGS.WRITE_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "dxc_Alarms.dat", clsDXC_Alarms.chkAU.ToString() + STRING_THINGS.GetVb_CrLf + clsDXC_Alarms.chkEME.ToString() + STRING_THINGS.GetVb_CrLf + clsDXC_Alarms.chkES.ToString() + STRING_THINGS.GetVb_CrLf + clsDXC_Alarms.chkF2.ToString() + STRING_THINGS.GetVb_CrLf + clsDXC_Alarms.chkFAI.ToString() + STRING_THINGS.GetVb_CrLf + clsDXC_Alarms.chkIONO.ToString() + STRING_THINGS.GetVb_CrLf + clsDXC_Alarms.chkMS.ToString() + STRING_THINGS.GetVb_CrLf + clsDXC_Alarms.chkTROPO.ToString() + STRING_THINGS.GetVb_CrLf + clsDXC_Alarms.chkWWC.ToString() + STRING_THINGS.GetVb_CrLf + clsDXC_Alarms.chkWWC_CAll_Part.ToString() + STRING_THINGS.GetVb_CrLf + clsDXC_Alarms.chkBellSpot.ToString() + STRING_THINGS.GetVb_CrLf + clsDXC_Alarms.chkBellAnnounce.ToString() + STRING_THINGS.GetVb_CrLf + clsDXC_Alarms.chkBellSolar.ToString() + STRING_THINGS.GetVb_CrLf + clsDXC_Alarms.chkKST.ToString() + STRING_THINGS.GetVb_CrLf + clsDXC_Alarms.chkKST_CAll_Part.ToString() + STRING_THINGS.GetVb_CrLf + clsDXC_Alarms.chkKillSound.ToString() + STRING_THINGS.GetVb_CrLf + clsDXC_Alarms.ChkDxcChat.ToString() + STRING_THINGS.GetVb_CrLf + clsDXC_Alarms.ChkDxcTalk.ToString() + STRING_THINGS.GetVb_CrLf + clsDXC_Alarms.chkDxcSpeakSpots.ToString() + STRING_THINGS.GetVb_CrLf + clsDXC_Alarms.chkDxcSpeakSpotter.ToString() + STRING_THINGS.GetVb_CrLf + clsDXC_Alarms.chkBBS.ToString() + STRING_THINGS.GetVb_CrLf + clsDXC_Alarms.chkBBS_CAll_Part.ToString() + STRING_THINGS.GetVb_CrLf + clsDXC_Alarms.chkTEP.ToString(), false);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("SAVE_USER_DXC_Alarms(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Writes one telnet connection's settings to &lt;TelnetClassType&gt;_telnet_details.dat,
        /// for example KST_telnet_details.dat, as 43 lines.
        /// </summary>
        private void SAVE_USER_TELNET_SETTINGS(socket_to_me.ALL_telnet_connect telnetType)
        {
            try
            {
                var clsFILE_THINGS = new FILE_THINGS();
                // The hostname is upper-cased before the substring test, so case does not matter.
                // A matching hostname is replaced on telnetType itself with
                // ERROR_THINGS.NEW_CLX_ADDR before it is written. A null hostname throws here and
                // the file is skipped.
                if (telnetType.hostname.ToUpper().IndexOf("PRIRARIX.DEMON") > -1)
                {
                    telnetType.hostname = ERROR_THINGS.NEW_CLX_ADDR;
                }

                // portnumber and the colour fields go through ToString(), and username, password
                // and connectstring are written raw. A connect string with an embedded line break
                // would shift every later line.
                clsFILE_THINGS.WRITE_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + telnetType.TelnetClassType + "_telnet_details.dat", telnetType.friendlyname + STRING_THINGS.GetVb_CrLf + telnetType.hostname + STRING_THINGS.GetVb_CrLf + telnetType.portnumber.ToString() + STRING_THINGS.GetVb_CrLf + telnetType.username + STRING_THINGS.GetVb_CrLf + telnetType.password + STRING_THINGS.GetVb_CrLf + telnetType.connectstring + STRING_THINGS.GetVb_CrLf + telnetType.ConnectOnStart.ToString() + STRING_THINGS.GetVb_CrLf + telnetType.KeepAlive.ToString() + STRING_THINGS.GetVb_CrLf + telnetType.KeepAliveTime.ToString() + STRING_THINGS.GetVb_CrLf + telnetType.chkFlipLocs.ToString() + STRING_THINGS.GetVb_CrLf + telnetType.ChatToDb.ToString() + STRING_THINGS.GetVb_CrLf + telnetType.chkKeepAliveShow.ToString() + STRING_THINGS.GetVb_CrLf + telnetType.chkEcho.ToString() + STRING_THINGS.GetVb_CrLf + telnetType.chkUpdateCurrent.ToString() + STRING_THINGS.GetVb_CrLf + telnetType.chkEnableAGW.ToString() + STRING_THINGS.GetVb_CrLf + telnetType.chkAllAGW.ToString() + STRING_THINGS.GetVb_CrLf + telnetType.window_back_colour.ToString() + STRING_THINGS.GetVb_CrLf + telnetType.window_fore_colour.ToString() + STRING_THINGS.GetVb_CrLf + telnetType.window_Warn_colour.ToString() + STRING_THINGS.GetVb_CrLf + telnetType.window_Bright_colour.ToString() + STRING_THINGS.GetVb_CrLf + telnetType.window_Input_colour.ToString() + STRING_THINGS.GetVb_CrLf + telnetType.chkCallboxDisabled.ToString() + STRING_THINGS.GetVb_CrLf + telnetType.chkAddWwcTime.ToString() + STRING_THINGS.GetVb_CrLf + telnetType.splitTop.ToString() + STRING_THINGS.GetVb_CrLf + telnetType.show_split.ToString() + STRING_THINGS.GetVb_CrLf + telnetType.dupe_check.ToString() + STRING_THINGS.GetVb_CrLf + telnetType.dupe_minutes.ToString() + STRING_THINGS.GetVb_CrLf + telnetType.chkBbsAsDxc.ToString() + STRING_THINGS.GetVb_CrLf + telnetType.chkAddDataToDb.ToString() + STRING_THINGS.GetVb_CrLf + telnetType.chkWwcMsgOnRxCall.ToString() + STRING_THINGS.GetVb_CrLf + telnetType.chkPrivateMessage.ToString() + STRING_THINGS.GetVb_CrLf + telnetType.chkAutoLocator.ToString() + STRING_THINGS.GetVb_CrLf + telnetType.chkSubmitSim.ToString() + STRING_THINGS.GetVb_CrLf + telnetType.chkDxcUseSpotTime.ToString() + STRING_THINGS.GetVb_CrLf + telnetType.chkClearQrgSpotTool.ToString() + STRING_THINGS.GetVb_CrLf + telnetType.chkAD1C.ToString() + STRING_THINGS.GetVb_CrLf + telnetType.skimmer.ToString() + STRING_THINGS.GetVb_CrLf + telnetType.chkShowSkimmer.ToString() + STRING_THINGS.GetVb_CrLf + telnetType.chkDupeWe.ToString() + STRING_THINGS.GetVb_CrLf + telnetType.chkShowFML.ToString() + STRING_THINGS.GetVb_CrLf + telnetType.chkAllAsSkim.ToString(), false);
            }
            catch (Exception ex)
            {
                // Building the error message reads telnetType.TelnetClassType, which throws again
                // if telnetType is null. The inner empty catch stops that second exception from
                // leaving this method.
                try
                {
                    clsERR.ERR_HND("SAVE_USER_TELNET_SETTINGS_" + telnetType.TelnetClassType + "(" + ex.ToString() + ")");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Writes one DX connection's propagation-mode and spot-quality filters to
        /// &lt;filtertype&gt;_prop_filters.dat as 27 lines.
        /// </summary>
        private void SAVE_USER_PROPAGATION_FILTER_SETTINGS(string filtertype, DXC_FILTER_OPTIONS.DXC_PROP_FILTERS clsDXC_PROP_FILTERS)
        {
            try
            {
                var clsFILE_THINGS = new FILE_THINGS();
                clsFILE_THINGS.WRITE_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + filtertype + "_prop_filters.dat", clsDXC_PROP_FILTERS.AU.ToString() + STRING_THINGS.GetVb_CrLf + clsDXC_PROP_FILTERS.BS.ToString() + STRING_THINGS.GetVb_CrLf + clsDXC_PROP_FILTERS.DIGI.ToString() + STRING_THINGS.GetVb_CrLf + clsDXC_PROP_FILTERS.EME.ToString() + STRING_THINGS.GetVb_CrLf + clsDXC_PROP_FILTERS.ES.ToString() + STRING_THINGS.GetVb_CrLf + clsDXC_PROP_FILTERS.F2.ToString() + STRING_THINGS.GetVb_CrLf + clsDXC_PROP_FILTERS.FAI.ToString() + STRING_THINGS.GetVb_CrLf + clsDXC_PROP_FILTERS.IONO.ToString() + STRING_THINGS.GetVb_CrLf + clsDXC_PROP_FILTERS.MS.ToString() + STRING_THINGS.GetVb_CrLf + clsDXC_PROP_FILTERS.RAIN.ToString() + STRING_THINGS.GetVb_CrLf + clsDXC_PROP_FILTERS.SAT.ToString() + STRING_THINGS.GetVb_CrLf + clsDXC_PROP_FILTERS.TROPO.ToString() + STRING_THINGS.GetVb_CrLf + clsDXC_PROP_FILTERS.UNKNOWN.ToString() + STRING_THINGS.GetVb_CrLf + clsDXC_PROP_FILTERS.chkFilter2mFSK.ToString() + STRING_THINGS.GetVb_CrLf + clsDXC_PROP_FILTERS.chkFilter2mJT65.ToString() + STRING_THINGS.GetVb_CrLf + clsDXC_PROP_FILTERS.chkFilter6mWSJT.ToString() + STRING_THINGS.GetVb_CrLf + clsDXC_PROP_FILTERS.chkMissingHfLocs.ToString() + STRING_THINGS.GetVb_CrLf + clsDXC_PROP_FILTERS.chkMissingVHfLocs.ToString() + STRING_THINGS.GetVb_CrLf + clsDXC_PROP_FILTERS.chkForceValidCall.ToString() + STRING_THINGS.GetVb_CrLf + clsDXC_PROP_FILTERS.TEP.ToString() + STRING_THINGS.GetVb_CrLf + clsDXC_PROP_FILTERS.chkIgnoreSelfSpot.ToString() + STRING_THINGS.GetVb_CrLf + clsDXC_PROP_FILTERS.chkIgnoreLateSpot.ToString() + STRING_THINGS.GetVb_CrLf + clsDXC_PROP_FILTERS.chkMissingVHfRegExLocs.ToString() + STRING_THINGS.GetVb_CrLf + clsDXC_PROP_FILTERS.txtMinRegExFreq.ToString() + STRING_THINGS.GetVb_CrLf + clsDXC_PROP_FILTERS.chkMissingLocStore.ToString() + STRING_THINGS.GetVb_CrLf + clsDXC_PROP_FILTERS.chkInfoOverDb.ToString() + STRING_THINGS.GetVb_CrLf + clsDXC_PROP_FILTERS.txtMaxHfPrefix.ToString(), false);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("SAVE_USER_PROPAGATION_FILTER_SETTINGS(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Saves the database connection settings to sql.dat as 25 lines, in the order server,
        /// database, user, password, type, then options, paths, timeouts and pool settings.
        /// </summary>
        private void SAVE_SQL_SERVER_SETTINGS(ADO_BASE.sqlConnectData SqlDataConnections)
        {
            try
            {
                var clsFILE_THINGS = new FILE_THINGS();
                clsFILE_THINGS.WRITE_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "sql.dat", SqlDataConnections.strSqlServerName + STRING_THINGS.GetVb_CrLf + SqlDataConnections.strSqlServerDb + STRING_THINGS.GetVb_CrLf + SqlDataConnections.strSqlUserName + STRING_THINGS.GetVb_CrLf + SqlDataConnections.strSqlPassword + STRING_THINGS.GetVb_CrLf + SqlDataConnections.strDatabaseType + STRING_THINGS.GetVb_CrLf + SqlDataConnections.blnSSPI.ToString() + STRING_THINGS.GetVb_CrLf + SqlDataConnections.strDrivername + STRING_THINGS.GetVb_CrLf + SqlDataConnections.intSqlPortNo.ToString() + STRING_THINGS.GetVb_CrLf + SqlDataConnections.intSqlOptions.ToString() + STRING_THINGS.GetVb_CrLf + SqlDataConnections.boolReadWrite.ToString() + STRING_THINGS.GetVb_CrLf + SqlDataConnections.strDbPathCall + STRING_THINGS.GetVb_CrLf + SqlDataConnections.strDbPathSpots + STRING_THINGS.GetVb_CrLf + SqlDataConnections.strSqlLoggerName + STRING_THINGS.GetVb_CrLf + SqlDataConnections.boolUseLogger.ToString() + STRING_THINGS.GetVb_CrLf + SqlDataConnections.strDbPathLogger + STRING_THINGS.GetVb_CrLf + SqlDataConnections.CMD_TIMEOUT.ToString() + STRING_THINGS.GetVb_CrLf + SqlDataConnections.CONN_TIMEOUT.ToString() + STRING_THINGS.GetVb_CrLf + SqlDataConnections.CONN_LIFETIME.ToString() + STRING_THINGS.GetVb_CrLf + SqlDataConnections.MY_MC.ToString() + STRING_THINGS.GetVb_CrLf + SqlDataConnections.MINPOOL.ToString() + STRING_THINGS.GetVb_CrLf + SqlDataConnections.MAXPOOL.ToString() + STRING_THINGS.GetVb_CrLf + SqlDataConnections.DB_POOL.ToString() + STRING_THINGS.GetVb_CrLf + SqlDataConnections.DB_COMPRESS.ToString() + STRING_THINGS.GetVb_CrLf + SqlDataConnections.CONN_RESET.ToString() + STRING_THINGS.GetVb_CrLf + SqlDataConnections.strSynchronous, false);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("SAVE_SQL_SERVER_SETTINGS(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Saves the sporadic-E detection options to es.dat as 24 lines.
        /// </summary>
        private void SAVE_ES_SETTINGS(ES_THINGS.ES_OPTIONS clsES_OPTIONS)
        {
            try
            {
                var SAVE_FILE = new FILE_THINGS();
                SAVE_FILE.WRITE_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "es.dat", clsES_OPTIONS.chkES_144050.ToString() + STRING_THINGS.GetVb_CrLf + clsES_OPTIONS.chkES_144300.ToString() + STRING_THINGS.GetVb_CrLf + clsES_OPTIONS.chkES_50JT6M.ToString() + STRING_THINGS.GetVb_CrLf + clsES_OPTIONS.chkES_144WSJT.ToString() + STRING_THINGS.GetVb_CrLf + clsES_OPTIONS.chkES_144JT65.ToString() + STRING_THINGS.GetVb_CrLf + clsES_OPTIONS.cboE_Layer_Height.ToString() + STRING_THINGS.GetVb_CrLf + clsES_OPTIONS.cbo_ES_Alarm.ToString() + STRING_THINGS.GetVb_CrLf + clsES_OPTIONS.chk_6m_Double.ToString() + STRING_THINGS.GetVb_CrLf + clsES_OPTIONS.chk_4m_Double.ToString() + STRING_THINGS.GetVb_CrLf + clsES_OPTIONS.chk_2m_Double.ToString() + STRING_THINGS.GetVb_CrLf + clsES_OPTIONS.txt_6m_MIN_QRB.ToString() + STRING_THINGS.GetVb_CrLf + clsES_OPTIONS.txt_4m_MIN_QRB.ToString() + STRING_THINGS.GetVb_CrLf + clsES_OPTIONS.txt_2m_MIN_QRB.ToString() + STRING_THINGS.GetVb_CrLf + clsES_OPTIONS.txt_6m_MAX_QRB.ToString() + STRING_THINGS.GetVb_CrLf + clsES_OPTIONS.txt_ALL_MIN_QRB_DOUBLE.ToString() + STRING_THINGS.GetVb_CrLf + clsES_OPTIONS.chk_SHOW_ES_WORLDWIDE.ToString() + STRING_THINGS.GetVb_CrLf + clsES_OPTIONS.cboE_USER_MASL.ToString() + STRING_THINGS.GetVb_CrLf + clsES_OPTIONS.chkES_144200.ToString() + STRING_THINGS.GetVb_CrLf + clsES_OPTIONS.cbo_es_alarm_qrb.ToString() + STRING_THINGS.GetVb_CrLf + clsES_OPTIONS.chkCutMuf.ToString() + STRING_THINGS.GetVb_CrLf + clsES_OPTIONS.chkEsWithFreq.ToString() + STRING_THINGS.GetVb_CrLf + clsES_OPTIONS.chkMufFilter.ToString() + STRING_THINGS.GetVb_CrLf + clsES_OPTIONS.chkES_70JT6M.ToString() + STRING_THINGS.GetVb_CrLf + clsES_OPTIONS.chkForceMskAuto.ToString(), false);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("SAVE_ES_SETTINGS(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Writes buffer sizes, font and page-timeout settings to bufferfont.dat as six lines.
        /// </summary>
        private void SAVE_BUFFER_SETTINGS(FORM_THINGS.BuffersFonts clsBuffersFonts)
        {
            try
            {
                var clsFILE_THINGS = new FILE_THINGS();
                // objFontType is joined by string concatenation, which calls its ToString() and
                // turns null into an empty line. sngFontSize.ToString() follows the current
                // culture's decimal separator.
                clsFILE_THINGS.WRITE_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "bufferfont.dat", clsBuffersFonts.intBufferMain.ToString() + STRING_THINGS.GetVb_CrLf + clsBuffersFonts.sngFontSize.ToString() + STRING_THINGS.GetVb_CrLf + clsBuffersFonts.objFontType + STRING_THINGS.GetVb_CrLf + clsBuffersFonts.intBufferCommands.ToString() + STRING_THINGS.GetVb_CrLf + clsBuffersFonts.intWebPageTimeOut.ToString() + STRING_THINGS.GetVb_CrLf + clsBuffersFonts.chkForceMaxWin.ToString(), false);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("SAVE_BUFFER_SETTINGS(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Writes one socket-server entry to &lt;TypeName&gt;_TNS.dat. These files go to the DDE
        /// data folder, not the general data folder used by most methods here.
        /// </summary>
        private void SAVE_USER_LMTELNET_SETTINGS(string TypeName, Live_MUF_SOCKET_SERVER.Telnet_Server_Settings tss)
        {
            try
            {
                var clsFILE_THINGS = new FILE_THINGS();
                // 17 lines: enabled, start, read-only, echo and login flags, then Callsign,
                // password and port, followed by the filter, pipe and spot-type options. A null
                // Callsign or password throws at ToString() and skips the file.
                clsFILE_THINGS.WRITE_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDDE_Dat + TypeName + "_TNS.dat", tss.enabled.ToString() + STRING_THINGS.GetVb_CrLf + tss.ConnectOnStart.ToString() + STRING_THINGS.GetVb_CrLf + tss.read_only.ToString() + STRING_THINGS.GetVb_CrLf + tss.echoBack.ToString() + STRING_THINGS.GetVb_CrLf + tss.loginRequired.ToString() + STRING_THINGS.GetVb_CrLf + tss.Callsign.ToString() + STRING_THINGS.GetVb_CrLf + tss.password.ToString() + STRING_THINGS.GetVb_CrLf + tss.port.ToString() + STRING_THINGS.GetVb_CrLf + tss.serverEcho.ToString() + STRING_THINGS.GetVb_CrLf + tss.use_filters.ToString() + STRING_THINGS.GetVb_CrLf + tss.Push_MUF.ToString() + STRING_THINGS.GetVb_CrLf + tss.Use_Pipe.ToString() + STRING_THINGS.GetVb_CrLf + tss.chkMireNex.ToString() + STRING_THINGS.GetVb_CrLf + tss.ipv6.ToString() + STRING_THINGS.GetVb_CrLf + tss.onlyskimmer.ToString() + STRING_THINGS.GetVb_CrLf + tss.onlyDX.ToString() + STRING_THINGS.GetVb_CrLf + tss.onlyFML.ToString(), false);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("SAVE_USER_LMTELNET_SETTINGS(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Writes the DDE link settings to &lt;strDDE&gt;.dat in the DDE data folder.
        /// SETTINGS_SAVER calls it only with "DDE".
        /// </summary>
        private void SAVE_DDE_SETTINGS(MY_DDE.DDE clsDDE, string strDDE)
        {
            try
            {
                var clsFILE_THINGS = new FILE_THINGS();
                // Seven lines: executable, topic, item, enabled flag, DX filter flag,
                // only-when-blank flag, then cboDdeDxc, written as it is.
                clsFILE_THINGS.WRITE_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDDE_Dat + strDDE + ".dat", clsDDE.strDDE_EXE.ToString() + STRING_THINGS.GetVb_CrLf + clsDDE.strDDE_TOPIC.ToString() + STRING_THINGS.GetVb_CrLf + clsDDE.strDDE_ITEM.ToString() + STRING_THINGS.GetVb_CrLf + clsDDE.blnDDE_ENABLED.ToString() + STRING_THINGS.GetVb_CrLf + clsDDE.chkDxcFilter.ToString() + STRING_THINGS.GetVb_CrLf + clsDDE.chkOnlyWhenBlank.ToString() + STRING_THINGS.GetVb_CrLf + clsDDE.cboDdeDxc, false);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("SAVE_DDE_SETTINGS(" + ex.ToString() + ")");
            }
        }
    }
}
