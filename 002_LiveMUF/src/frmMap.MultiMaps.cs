/*
 * Handles the map form's date-range search, the multi-map panel and the batch drawing of maps from
 * the spot database. Button handlers check and normalise the date and time boxes, copy them into
 * the Multi* fields and clsMapAll, save the settings and then call START_THREAD.
 * DRAW_MULTI_MAPS_FROM_DB and DRAW_MULTI_ASTROMAPS_FROM_DB each step a time position from start to
 * finish and draw one transparent frame per step, which Invoke shows on the form; each frame can
 * also be saved to a file, and the files can be bundled into a TIFF. The shared Multicancel flag
 * lets the Create/Cancel button end a running loop, and GET_CLASS and SET_CLASS load and store the
 * settings of the current map type around each use. Incoming spots set blnNewSpotsArrived when
 * they pass the current map type's filters.
 */
using System;
using System.Drawing;
using System.IO;
using MySql.Data.MySqlClient;
using System.Threading;
using System.Windows.Forms;

namespace Live_MUF
{
    public partial class frmMap : System.Windows.Forms.Form
    {
        /// <summary>
        /// Normalises the search range in the date and time boxes, then calls START_THREAD(3) from
        /// the finally block. Because the call is in finally, it runs even when an earlier step
        /// throws and gets logged.
        /// </summary>
        private void cmdSearch_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            try
            {
                // A parseable date is rewritten in the form CREATE_SQL_FRIENDLY_DATE produces. An
                // unparseable start outside astro mode is replaced by the current UTC time, so the
                // later Convert.ToDateTime calls have a valid value to read.
                if (STRING_THINGS.IS_DATE(txtDateStart.Text))
                {
                    txtDateStart.Text = clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(Convert.ToDateTime(txtDateStart.Text), "-", " ", ":", false);
                }
                else
                {
                    // In astro mode an unparseable text is left as it is, because astro dates can
                    // fall outside what DateTime can hold; the signed numeric comparison further
                    // down handles those dates instead.
                    if (!clsMapAll.blnAstro)
                        txtDateStart.Text = clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow, "-", " ", ":", false);
                }

                if (STRING_THINGS.IS_DATE(txtDateFinish.Text))
                {
                    txtDateFinish.Text = clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(Convert.ToDateTime(txtDateFinish.Text), "-", " ", ":", false);
                }
                else
                {
                    // Outside astro mode, a missing or invalid finish date falls back to the start
                    // date, which gives a range one day long.
                    if (!clsMapAll.blnAstro)
                        txtDateFinish.Text = txtDateStart.Text;
                }

                // Astro dates are compared as numbers. All '-' and '/' characters are removed, and
                // the sign is then put back from a leading '-'. For example, "-0500-03-01" becomes
                // 5000301 and is then negated to -5000301, so it sorts before "0100-01-01"
                // (1000101).
                if (clsMapAll.blnAstro)
                {
                    double d1 = NUMBER_THINGS.STR_TO_NUM(txtDateStart.Text.Trim().Replace("-", "").Replace("/", ""));
                    double d2 = NUMBER_THINGS.STR_TO_NUM(txtDateFinish.Text.Trim().Replace("-", "").Replace("/", ""));

                    // Substring(0, 1) throws on an empty box. The catch logs the error, and the
                    // finally block still starts the thread.
                    if (txtDateStart.Text.Trim().Substring(0, 1) == "-")
                        d1 = -d1;
                    if (txtDateFinish.Text.Trim().Substring(0, 1) == "-")
                        d2 = -d2;

                    // A finish date earlier than the start date is replaced by the start date, so
                    // the range is never reversed.
                    if (d2 < d1)
                        txtDateFinish.Text = txtDateStart.Text;
                }
                else
                {
                    if (Convert.ToDateTime(txtDateFinish.Text) < Convert.ToDateTime(txtDateStart.Text))
                        txtDateFinish.Text = txtDateStart.Text;
                }

                // A time is kept only if it has exactly five characters and parses, as "HH:MM"
                // does. Anything else makes the start fall back to "00:00" and the finish to
                // "23:59", which covers the whole day.
                if (txtTimeStart.Text.Length == 5)
                {
                    if (!STRING_THINGS.IS_DATE(txtTimeStart.Text))
                        txtTimeStart.Text = "00:00";
                }
                else
                {
                    txtTimeStart.Text = "00:00";
                }

                if (txtTimeFinish.Text.Length == 5)
                {
                    if (!STRING_THINGS.IS_DATE(txtTimeFinish.Text))
                        txtTimeFinish.Text = "23:59";
                }
                else
                {
                    txtTimeFinish.Text = "23:59";
                }

                // In astro mode, ttAstroDate is set to the end of the range with seconds added.
                // For example, "2000-01-01" and "12:30" give "2000-01-01 12:30:00".
                if (clsMapAll.blnAstro)
                {
                    ttAstroDate = txtDateFinish.Text + " " + txtTimeFinish.Text + ":00";
                }
            }
            catch (Exception ex)
            {
                // The error is logged with the full exception text, including the stack trace.
                var ERR_HND = new ERROR_THINGS();
                ERR_HND.ERR_HND("map.cmdSearch_Click(" + ex.ToString() + ")");
            }
            finally
            {
                try
                {
                    START_THREAD(3);
                }
                catch (Exception ex)
                {
                    var ERR_HND = new ERROR_THINGS();
                    ERR_HND.ERR_HND("map.cmdSearch_Click(THR1 " + ex.ToString() + ")");
                }
            }
        }

        /// <summary>
        /// Called for each new spot. It decides whether the spot is relevant to the map type being
        /// shown, and if so it raises blnNewSpotsArrived. The flag is not cleared in this method.
        /// </summary>
        private void SHARED_MAPPING_New_Spot_Arrived(double Spot_freq, string spot_mode, double Spot_MUF)
        {
            try
            {
                // When redraw-after-every-spot is on, the method waits for the previous redraw to
                // clear the flag. It polls every 5 ms and gives up after 400 polls, which is about
                // two seconds or more, depending on how finely Thread.Sleep can time.
                if (clsMapAll.blnRedrawAfterEverySpot)
                {
                    var xint = 0;
                    while (blnNewSpotsArrived)
                    {
                        Thread.Sleep(5);
                        xint += 1;
                        if (xint > 399)
                            break;
                    }
                    xint = 0;
                }

                // The spot is checked only when no redraw is pending, or when every spot forces a
                // redraw, and only if its frequency passes IS_VALID_FREQ for the configured band.
                // A map type shorter than two characters makes Substring throw, and the catch
                // handles that.
                if ((!blnNewSpotsArrived | clsMapAll.blnRedrawAfterEverySpot) && clsFilters_And_Prop.IS_VALID_FREQ(Spot_freq, clsMapAll.strSpotFreq))
                {
                    string sMode;
                    double sMUF;
                    sMode = spot_mode;
                    sMUF = Spot_MUF;
                    string strLeftMapType = clsMap_Type.strMapType.Substring(0, 2);
                    switch (strLeftMapType ?? "")
                    {
                        // Sporadic-E maps count only "ES" spots whose MUF is at or above
                        // intMinMUF.
                        case "ES":
                            {
                                if (sMode == "ES" & sMUF >= Convert.ToDouble(clsMapAll.intMinMUF))
                                {
                                    blnNewSpotsArrived = true;
                                }
                                break;
                            }

                        case "FA":
                            {
                                // Because the two tests are joined with '|', a spot is accepted if
                                // its mode is "FAI" or if its rounded MUF meets cboMinFaiMuf.
                                // Convert.ToInt32 rounds to the nearest whole number, so 143.5
                                // becomes 144.
                                if (sMode == "FAI" | Convert.ToInt32(sMUF) >= clsMapAll.cboMinFaiMuf)
                                {
                                    blnNewSpotsArrived = true;
                                }
                                break;
                            }

                        case "AU":
                            {
                                // These maps accept spots whose mode is either "FAI" or "AU".
                                if (sMode == "FAI" | sMode == "AU")
                                {
                                    blnNewSpotsArrived = true;
                                }
                                break;
                            }

                        // The first branch that matches wins. When force-all is off, any spot at
                        // or above the minimum MUF counts. Otherwise an "ES" spot at or above the
                        // minimum counts, then a spot whose mode equals the chosen mode, then any
                        // spot when the chosen mode is "ALL" and force-all is on.
                        case "GE":
                            {
                                if (!clsMapAll.chkForceAllMode & sMUF >= Convert.ToDouble(clsMapAll.intMinMUF))
                                {
                                    blnNewSpotsArrived = true;
                                }
                                else if (sMode == "ES" & sMUF >= Convert.ToDouble(clsMapAll.intMinMUF))
                                {
                                    blnNewSpotsArrived = true;
                                }
                                else if (sMode == clsMapAll.cboPropMode)
                                {
                                    blnNewSpotsArrived = true;
                                }
                                else if (clsMapAll.cboPropMode == "ALL" && clsMapAll.chkForceAllMode)
                                {
                                    blnNewSpotsArrived = true;
                                }
                                break;
                            }

                        // Maps whose type starts with "DA", and types that match no case here,
                        // leave the flag unchanged.
                        case "DA":
                            {
                                break;
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                var ERR_HND = new ERROR_THINGS();
                // Errors are not logged while the form is closing.
                if (!meClosing)
                {
                    ERR_HND.ERR_HND("map.clsMapData_New_Spot_Arrived( " + ex.ToString() + ")");
                }
            }
        }

        /// <summary>
        /// Toggles the multi-map panel. Before the panel is shown, its controls are filled from the
        /// stored settings of the current map type.
        /// </summary>
        private void mnuMultiMap_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            try
            {
                if (pnlMultiMap.Visible == true)
                {
                    pnlMultiMap.Visible = false;
                }
                else
                {
                    // GET_CLASS runs first so that clsMapAll holds this map type's saved
                    // extension, interval and file options before they are copied into the
                    // controls.
                    GET_CLASS(clsMap_Type.strMapType);
                    cboImageType.Text = clsMapAll.txtMultiMapExt;
                    cboInterval.Text = clsMapAll.txtMultiMapInterval;
                    chkMakeFiles.Checked = clsMapAll.chkMakeFiles;
                    chkMakeTif.Checked = clsMapAll.chkMakeTif;
                    // The panel is placed just inside the form, offset by half the width of a
                    // scroll-bar thumb and half its height.
                    pnlMultiMap.Left = Convert.ToInt32(SystemInformation.HorizontalScrollBarThumbWidth / 2.0);
                    pnlMultiMap.Top = Convert.ToInt32(SystemInformation.VerticalScrollBarThumbHeight / 2.0);
                    pnlMultiMap.Visible = true;
                    var IMAGE_THINGS = new IMAGE_THINGS();
                    // imgTemp gets a fresh transparent bitmap sized to the map picture box. Any
                    // exception in this method is swallowed without logging.
                    imgTemp = IMAGE_THINGS.TRANSPARENT_BITMAP(pctMapping.Width, pctMapping.Height);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// One button does two jobs. While a run is active its text is "Cancel?.." and a click sets
        /// Multicancel. Otherwise the click checks the inputs and starts a run with
        /// START_THREAD(7).
        /// </summary>
        private void cmdMultiMaps_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            try
            {
                // The button text decides the mode. The drawing loops read Multicancel at the top
                // of each frame and reset it, and the finally blocks of those loops set the text
                // back to "Create".
                if (cmdMultiMaps.Text == "Cancel?..")
                {
                    Multicancel = true;
                    cmdMultiMaps.Text = "Create";
                    return;
                }

                if (STRING_THINGS.IS_DATE(txtDateMultiStart.Text))
                {
                    txtDateMultiStart.Text = clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(Convert.ToDateTime(txtDateMultiStart.Text), "-", " ", ":", false);
                }
                else
                {
                    // Outside astro mode, an invalid start date ends the click quietly before
                    // anything is changed, so no run starts.
                    if (!clsMapAll.blnAstro)
                        return;
                }

                if (STRING_THINGS.IS_DATE(txtDateMultiFinish.Text))
                {
                    txtDateMultiFinish.Text = clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(Convert.ToDateTime(txtDateMultiFinish.Text), "-", " ", ":", false);
                }
                else
                {
                    if (!clsMapAll.blnAstro)
                        txtDateMultiFinish.Text = txtDateMultiStart.Text;
                }

                // The start and finish are ordered with the same signed numeric test as the
                // search, in both astro and normal mode, and a finish before the start is replaced
                // by the start.
                double d1 = NUMBER_THINGS.STR_TO_NUM(txtDateMultiStart.Text.Trim().Replace("-", "").Replace("/", ""));
                double d2 = NUMBER_THINGS.STR_TO_NUM(txtDateMultiFinish.Text.Trim().Replace("-", "").Replace("/", ""));

                if (txtDateMultiStart.Text.Trim().Substring(0, 1) == "-")
                    d1 = -d1;
                if (txtDateMultiFinish.Text.Trim().Substring(0, 1) == "-")
                    d2 = -d2;

                if (d2 < d1)
                    txtDateMultiFinish.Text = txtDateMultiStart.Text;

                // Both times must be five-character texts that parse. If either is not, the click
                // returns before the button text changes, so no run starts.
                if (txtTimeStartMulti.Text.Length == 5)
                {
                    if (!STRING_THINGS.IS_DATE(txtTimeStartMulti.Text))
                        return;
                }
                else
                {
                    return;
                }

                if (txtTimeFinishMulti.Text.Length == 5)
                {
                    if (!STRING_THINGS.IS_DATE(txtTimeFinishMulti.Text))
                        return;
                }
                else
                {
                    return;
                }

                // The checked range is copied into the Multi* fields before the thread starts. The
                // worker reads these fields rather than the text boxes.
                MultiDateStart = txtDateMultiStart.Text;
                MultiTimeStart = txtTimeStartMulti.Text;
                MultiDateFinish = txtDateMultiFinish.Text;
                MultiTimeFinish = txtTimeFinishMulti.Text;
                cmdMultiMaps.Text = "Cancel?..";
                // The last three characters of the lowercased image-type text become the file
                // extension, and its first character, read as a number, becomes the format code
                // passed to SAVE_MAP. For example, "2 PNG png" gives "png" and 2.
                multiExt = cboImageType.Text.ToLower().Trim().Substring(cboImageType.Text.ToLower().Trim().Length - 3);
                multiTypeNum = Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(cboImageType.Text.Substring(0, 1)));

                multiAstInt = cboIntervalAstro.Text;
                // For monthly astro steps, the interval is capped at 100000, which stays inside
                // the range DateTime.AddMonths accepts.
                if (multiAstInt == "month" && NUMBER_THINGS.STR_TO_NUM(cboInterval.Text) > 100000)
                    cboInterval.Text = "100000";
                // The panel's choices are written back into clsMapAll and stored with SET_CLASS,
                // so the worker thread's GET_CLASS call reads them. They are also saved before the
                // run begins.
                clsMapAll.txtMultiMapInterval = cboInterval.Text;
                clsMapAll.txtMultiMapSpan = cboMultiSpan.Text;
                clsMapAll.txtMultiMapExt = cboImageType.Text;
                clsMapAll.chkMakeFiles = chkMakeFiles.Checked;
                clsMapAll.chkMakeTif = chkMakeTif.Checked;
                SET_CLASS(clsMap_Type.strMapType);
                var CLOSED_APP = new CLOSE_APP();
                CLOSED_APP.SETTINGS_SAVER_STARTER();
                START_THREAD(7);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Draws a series of astro maps. A date structure is stepped from the multi start to the
        /// multi finish by the chosen interval and unit, so dates outside the range of DateTime can
        /// be stepped. Each step produces one frame, which is shown on the form and can be saved to
        /// a file or added to a TIFF.
        /// </summary>
        private void DRAW_MULTI_ASTROMAPS_FROM_DB()
        {

            try
            {
                var IMAGE_THINGS = new IMAGE_THINGS();
                var MemoryManagement = new MemoryManagement();
                int counter = 1;

                GET_CLASS(clsMap_Type.strMapType);
                string strFound = null;

                var clsDrawing_Spots_FROM_DB = new DRAWING_SPOTS_FROM_DB();
                string fname = "";

                clsLiveMufCalcs.date_parts myStart = default, myFinish = default;
                DateTime myTruncatedStart_DT = DateTime.UtcNow;
                string tString = null;

                // The texts are turned into date-part structures, and the positions are compared
                // as decimal years. This lets the loop work with years that DateTime cannot hold.
                clsMUF_CALCS.DATETEXT_TO_DATE_STRUCTURE(MultiDateStart, MultiTimeStart + ":00", false, ref myStart);
                clsMUF_CALCS.DATETEXT_TO_DATE_STRUCTURE(MultiDateFinish, MultiTimeFinish + ":00", false, ref myFinish);
                Bitmap img_bmpBack = null;
                Graphics g = null;

                // The array holds up to 20001 frame file names. It is cut down to the number of
                // frames drawn before the TIFF is built.
                string[] my_frames = new string[20001];
                double rDec_year = clsMUF_CALCS.DATEPART_TO_DEC_YEAR(myStart.dYear, myStart.dMonth, myStart.dDay, myStart.dHour, myStart.dMinute, myStart.dSecond, myStart.dMillisecond);
                double fDec_year = clsMUF_CALCS.DATEPART_TO_DEC_YEAR(myFinish.dYear, myFinish.dMonth, myFinish.dDay, myFinish.dHour, myFinish.dMinute, myFinish.dSecond, myFinish.dMillisecond);
                // The multi-map background is copied into imgBmp, which is used as the background
                // of every saved frame. The field is then set to a 1×1 bitmap, which is disposed.
                var imgBmp = new Bitmap(imgBmpMultiBack);
                imgBmpMultiBack = new Bitmap(1, 1);
                imgBmpMultiBack.Dispose();
                while (rDec_year < fDec_year)
                {
                    // A cancel request ends the loop. Multicancel is cleared so the next run does
                    // not stop at once, and ttAstroDate is emptied.
                    if (Multicancel)
                    {
                        Multicancel = false;
                        ttAstroDate = "";
                        break;
                    }

                    img_bmpBack = IMAGE_THINGS.TRANSPARENT_BITMAP(pnlSize.Width, pnlSize.Height);
                    g = Graphics.FromImage(img_bmpBack);
                    // ttAstroDate is set to the frame's date before drawing. The database query
                    // receives the date as "YYYY-MM-DD" and the time as "HH:MM:SS" built from the
                    // same parts, and "ALL" in the mode is turned into "%".
                    clsMUF_CALCS.DATE_STRUCTURE_TO_DATE_TEXT(myStart, ref ttAstroDate);
                    strFound = clsDrawing_Spots_FROM_DB.DRAW_ASTRO_FROM_HARDDISK_DB(g, pnlSize.Width, pnlSize.Height, myStart.dYear + "-" + (string)myStart.dMonth.ToString().PadLeft(2, Convert.ToChar("0")) + "-" + (string)myStart.dDay.ToString().PadLeft(2, Convert.ToChar("0")), (string)(myStart.dHour.ToString().PadLeft(2, Convert.ToChar("0")) + ":") + myStart.dMinute.ToString().PadLeft(2, Convert.ToChar("0")) + ":" + myStart.dSecond.ToString().PadLeft(2, Convert.ToChar("0")), ref clsMapAll, clsMap_Type, clsMapAll.cboPropMode.Replace("ALL", "%"));
                    SET_CLASS(clsMap_Type.strMapType);
                    g.Dispose();
                    // The worker runs off the UI thread, so the frame and the status text are
                    // passed to the form through Invoke.
                    Invoke(new enableupdate_IMG_THREADLESS(update_IMG_THREADLESS), img_bmpBack, false, true);
                    strFound = strFound + " Object(s) Found";
                    Invoke(new FORM_THINGS.enableupdate_formtext(clsFORM_THINGS.update_formtext), this, strFound);

                    if (clsMapAll.chkMakeFiles)
                    {

                        // The file name is made of the output folder, the date digits, "_ASTRO_",
                        // a four-digit frame counter (frame 7 becomes "0007") and the extension.
                        fname = clsMapAll.txtMultiMapPath + myStart.dYear + myStart.dMonth.ToString().PadLeft(2, Convert.ToChar("0")) + myStart.dDay.ToString().PadLeft(2, Convert.ToChar("0")) + myFinish.dHour.ToString().PadLeft(2, Convert.ToChar("0")) + myFinish.dMinute.ToString().PadLeft(2, Convert.ToChar("0")) + myFinish.dSecond.ToString().PadLeft(2, Convert.ToChar("0")) + "_ASTRO_" + counter.ToString().PadLeft(4, Convert.ToChar("0")) + "." + multiExt;
                        Invoke(new FILE_THINGS.delegateSAVE_MAP(clsFILE_THINGS.SAVE_MAP), multiTypeNum, fname, pnlSize.Width, pnlSize.Height, imgBmp, img_bmpBack, false, clsMapAll.cboAutoSaveImageWidth, clsMapAll.cboAutoSaveImageHeight);
                        // The name is recorded only when a TIFF is wanted. Its slot is counter -
                        // 1, so frame 1 goes into slot 0.
                        if (clsMapAll.chkMakeTif)
                            my_frames[counter - 1] = fname;
                    }

                    img_bmpBack = new Bitmap(1, 1);
                    img_bmpBack.Dispose();
                    img_bmpBack = null;

                    Thread.Sleep(20);

                    // For "year" steps, the interval is added straight to the year part. The other
                    // units go through a DateTime, shown below.
                    if (multiAstInt == "year")
                    {
                        myStart.dYear += NUMBER_THINGS.STR_TO_NUM(clsMapAll.txtMultiMapInterval);
                    }
                    else
                    {

                        // For units below a year, the month, day and time are moved onto a
                        // DateTime with a fixed base year, the step is added, and only the change
                        // in year is carried back to dYear. This keeps DateTime arithmetic usable
                        // for years it cannot hold.
                        if (multiAstInt == "month")
                        {
                            tString = "0100";
                        }
                        else
                        {
                            tString = "2008";
                        }

                        // The DateTime is built at 12:00 and then moved back 12 hours to midnight
                        // of that day, before the hour, minute, second and millisecond are added.
                        myTruncatedStart_DT = Convert.ToDateTime(tString + "-" + myStart.dMonth.ToString().PadLeft(2, Convert.ToChar("0")) + "-" + myStart.dDay.ToString().PadLeft(2, Convert.ToChar("0")) + " 12:00:00");
                        myTruncatedStart_DT = myTruncatedStart_DT.AddHours(-12);
                        myTruncatedStart_DT = myTruncatedStart_DT.AddHours(myStart.dHour);
                        myTruncatedStart_DT = myTruncatedStart_DT.AddMinutes(myStart.dMinute);
                        myTruncatedStart_DT = myTruncatedStart_DT.AddSeconds(myStart.dSecond);
                        myTruncatedStart_DT = myTruncatedStart_DT.AddMilliseconds(myStart.dMillisecond);

                        if (multiAstInt == "month")
                        {
                            myTruncatedStart_DT = myTruncatedStart_DT.AddMonths(Convert.ToInt32(clsMapAll.txtMultiMapInterval));
                        }
                        else if (multiAstInt == "day")
                        {
                            myTruncatedStart_DT = myTruncatedStart_DT.AddDays(NUMBER_THINGS.STR_TO_NUM(clsMapAll.txtMultiMapInterval));
                        }
                        else if (multiAstInt == "hour")
                        {
                            myTruncatedStart_DT = myTruncatedStart_DT.AddHours(NUMBER_THINGS.STR_TO_NUM(clsMapAll.txtMultiMapInterval));
                        }
                        else if (multiAstInt == "minute")
                        {
                            myTruncatedStart_DT = myTruncatedStart_DT.AddMinutes(NUMBER_THINGS.STR_TO_NUM(clsMapAll.txtMultiMapInterval));
                        }

                        // Worked example: month step 3 from November of year 1500. The base date
                        // 0100-11 becomes 0101-02, so dYear grows by 101 - 100 = 1 to 1501 and the
                        // month becomes 2.
                        myStart.dYear += myTruncatedStart_DT.Year - NUMBER_THINGS.STR_TO_NUM(tString);
                        myStart.dMonth = myTruncatedStart_DT.Month;
                        myStart.dDay = myTruncatedStart_DT.Day;
                        myStart.dHour = myTruncatedStart_DT.Hour;
                        myStart.dMinute = myTruncatedStart_DT.Minute;
                        myStart.dSecond = myTruncatedStart_DT.Second;
                        myStart.dMillisecond = myTruncatedStart_DT.Millisecond;
                    }

                    // The next position is turned back into a decimal year for the loop test, and
                    // the frame counter moves on.
                    rDec_year = clsMUF_CALCS.DATEPART_TO_DEC_YEAR(myStart.dYear, myStart.dMonth, myStart.dDay, myStart.dHour, myStart.dMinute, myStart.dSecond, myStart.dMillisecond);
                    counter += 1;
                }

                // The TIFF is built only when files were also saved, because it is put together
                // from those files. The array is cut to counter - 1, the number of frames drawn.
                if (clsMapAll.chkMakeTif & clsMapAll.chkMakeFiles)
                {
                    Invoke(new FORM_THINGS.enableupdate_formtext(clsFORM_THINGS.update_formtext), this, "Creating tif file....");
                    Array.Resize(ref my_frames, counter - 1);
                    clsFILE_THINGS.CREATE_TIFF(my_frames, clsMapAll.txtMultiMapPath + clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow, "-", " ", ":", true).Replace("-", "").Replace(" ", "").Replace(":", "") + "_ASTRO.tif");
                    // Each frame file is deleted after the TIFF is written. A deletion that fails
                    // is logged, and the remaining files are still tried.
                    foreach (string my_frame in my_frames)
                    {
                        try
                        {
                            File.Delete(my_frame);
                        }
                        catch (Exception ex)
                        {
                            var ERR_HND = new ERROR_THINGS();
                            ERR_HND.ERR_HND("map.DRAW_MULTI_ASTROMAPS_FROM_DB.tifcleanup( " + ex.ToString() + ")");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                var ERR_HND = new ERROR_THINGS();
                ERR_HND.ERR_HND("map.DRAW_MULTI_ASTROMAPS_FROM_DB( " + ex.ToString() + ")");
            }
            finally
            {
                // Whether the run finished, was cancelled or failed, the button text is set back
                // to "Create" through anal_box and REFRESH_TIME runs on the UI thread. Errors here
                // are swallowed.
                try
                {
                    Invoke(new FORM_THINGS.enableupdate_anal_box(clsFORM_THINGS.anal_box), true, cmdMultiMaps, "Create");
                    Invoke(new FORM_THINGS.enableupdate_LOAD_EMPTY_SUB(REFRESH_TIME));
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Adds MyAmount units to a date. Unit code 4 means years, 3 months, 2 days and 1 hours;
        /// any other code means minutes. For example, code 2 with amount 3 adds three days.
        /// </summary>
        private DateTime MULTI_DATE_INTERVAL(DateTime datep, int intMyInv, int MyAmount)
        {
            try
            {
                if (intMyInv == 4)
                {
                    return datep.AddYears(MyAmount);
                }
                else if (intMyInv == 3)
                {
                    return datep.AddMonths(MyAmount);
                }
                else if (intMyInv == 2)
                {
                    return datep.AddDays(MyAmount);
                }
                else if (intMyInv == 1)
                {
                    return datep.AddHours(MyAmount);
                }
                else
                {
                    return datep.AddMinutes(MyAmount);
                }
            }
            catch
            {
                return datep;
            }
        }

        /// <summary>
        /// Draws a series of spot maps from the database over the multi date range. Each frame
        /// covers a window that starts at dFrom and ends just before dTo, and dFrom moves forward
        /// by the interval after each frame. Extra layers can be added to a frame, such as a
        /// recentred map, a greyline or footprint, average squares and HF MUF plots. Frames are
        /// shown, can be saved, and can be bundled into a TIFF.
        /// </summary>
        private void DRAW_MULTI_MAPS_FROM_DB()
        {
            try
            {
                var IMAGE_THINGS = new IMAGE_THINGS();
                var MemoryManagement = new MemoryManagement();
                int counter = 1;

                GET_CLASS(clsMap_Type.strMapType);
                bool forceAll = false;
                string strFound = null;

                var clsDrawing_Spots_FROM_DB = new DRAWING_SPOTS_FROM_DB();
                string fname = "";

                string strMode = null;
                // In ES mode, force-all is cleared before drawing and its value is kept in
                // forceAll. It is put back after each frame has been drawn.
                if (clsMapAll.cboPropMode == "ES")
                {
                    forceAll = clsMapAll.chkForceAllMode;
                    clsMapAll.chkForceAllMode = false;
                }

                DateTime dFrom = Convert.ToDateTime(MultiDateStart + " " + MultiTimeStart + ":00");
                DateTime dTo = dFrom;

                // Interval is how far dFrom moves per frame, and span is how long each window is,
                // both in the chosen unit. Either text must convert to an integer, or the outer
                // catch ends the run.
                int interval = Convert.ToInt32(clsMapAll.txtMultiMapInterval);
                int span = Convert.ToInt32(clsMapAll.txtMultiMapSpan);
                int myInv;
                myInv = 0;
                // The unit name is mapped to the codes used by MULTI_DATE_INTERVAL. A zero span is
                // raised to 1 only when the unit falls through to minutes.
                if (multiAstInt == "year")
                {
                    myInv = 4;
                }
                else if (multiAstInt == "month")
                {
                    myInv = 3;
                }
                else if (multiAstInt == "day")
                {
                    myInv = 2;
                }
                else if (multiAstInt == "hour")
                {
                    myInv = 1;
                }
                else if (span == 0)
                {
                    span = 1;
                }

                // The finish time gets ":59" seconds, so the whole last minute falls inside the
                // range.
                DateTime dMax = Convert.ToDateTime(MultiDateFinish + " " + MultiTimeFinish + ":59");
                Bitmap img_bmp = null;
                // A copy of the multi-map background becomes the backdrop for each saved frame,
                // and the field is set to a 1×1 bitmap, which is disposed.
                var img_bmpBack = new Bitmap(imgBmpMultiBack);
                imgBmpMultiBack = new Bitmap(1, 1);
                imgBmpMultiBack.Dispose();
                Graphics g = null;
                string[] my_frames = new string[20001];

                dTo = dFrom;
                while (dTo < dMax)
                {
                    // A cancel request ends the loop and clears Multicancel for the next run.
                    if (Multicancel)
                    {
                        Multicancel = false;
                        break;
                    }

                    img_bmp = IMAGE_THINGS.TRANSPARENT_BITMAP(pnlSize.Width, pnlSize.Height);
                    g = Graphics.FromImage(img_bmp);
                    if (!clsMapAll.blnAstro)
                    {
                        // Map tracking takes the current centre, asks RETURN_OBJECT_LATLON for the
                        // position of object 0 one second before the frame's interval ends, moves
                        // the centre locator there and redraws the main map. Any failure here is
                        // ignored.
                        if (clsMapAll.blnSunTrack)
                        {
                            try
                            {
                                double rLat = clsMUF_CALCS.CALCULATE_LATITUDE(clsMapAll.strCentreLoc);
                                double rLon = clsMUF_CALCS.CALCULATE_LONGITUDE(clsMapAll.strCentreLoc);

                                var clsASTRO_MAPPING = new ASTRO_MAPPING();
                                clsASTRO_MAPPING.RETURN_OBJECT_LATLON(0, MULTI_DATE_INTERVAL(dFrom, myInv, interval).AddSeconds(-1), rLat, rLon, ref rLat, ref rLon);

                                clsMapAll.strCentreLoc = clsMUF_CALCS.CALCULATE_LOCATOR(rLat, rLon, 6);
                                SET_CLASS(clsMap_Type.strMapType);
                                DRAW_MAIN_MAP();
                            }
                            catch
                            {

                            }
                        }

                        try
                        {
                            // The greyline takes precedence over the footprint. Both are drawn for
                            // the same instant, one second before the interval ends.
                            if (clsMapAll.chkDoGreyline)
                            {
                                var clsASTRO_MAPPING = new ASTRO_MAPPING();
                                clsASTRO_MAPPING.RETURN_ASTRO_GRAPHIC_GREYLINE(g, pnlSize.Width, pnlSize.Height, clsMapAll, MULTI_DATE_INTERVAL(dFrom, myInv, interval).AddSeconds(-1));
                            }
                            else if (clsMapAll.chkDoGreyFootprint)
                            {
                                var clsASTRO_MAPPING = new ASTRO_MAPPING();
                                clsASTRO_MAPPING.RETURN_ASTRO_GRAPHIC_FOOTPRINT(g, pnlSize.Width, pnlSize.Height, clsMapAll, MULTI_DATE_INTERVAL(dFrom, myInv, interval).AddSeconds(-1));
                            }
                        }
                        catch
                        {

                        }

                        // When interval and span differ, each window is span units long from
                        // dFrom, so windows overlap or leave gaps. For example, 1-hour steps with
                        // a 3-hour span give 00–03, 01–04 and so on. When they are equal, dTo
                        // moves on from itself, giving back-to-back windows.
                        if (interval != span)
                        {
                            dTo = MULTI_DATE_INTERVAL(dFrom, myInv, span);
                        }
                        else
                        {
                            dTo = MULTI_DATE_INTERVAL(dTo, myInv, interval);
                        }

                        // The last window is clamped to one minute past dMax. The queries use dTo
                        // minus one minute, so for a dMax of 23:59:59 the query ends at 23:59 with
                        // seconds 59.
                        if (dTo >= dMax)
                        {
                            dTo = dMax.AddMinutes(1);
                        }

                        if (clsMapAll.chkAverageDrawSquare)
                        {
                            // Average squares are drawn only when force-all is off or the mode is
                            // ES.
                            if (!clsMapAll.chkForceAllMode || (clsMapAll.cboPropMode == "ES"))
                            {
                                clsDrawing_Spots_FROM_DB.DRAW_AVERAGE_FROM_HARDDISK_DB(g, pnlSize.Width, pnlSize.Height, clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(dFrom, "-", " ", ":", false), clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(dTo.AddMinutes(-1), "-", " ", ":", true).Substring(0, 10), clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_TIME(dFrom.Hour, dFrom.Minute, 0, ":"), clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_TIME(dTo.AddMinutes(-1).Hour, dTo.AddMinutes(-1).Minute, 59, ":"), ref clsMapAll, clsMap_Type);
                            }
                        }

                        if (clsMapAll.blnHfMuf)
                        {
                            // The HF MUF layer is drawn for the end of the window. img_bmp is
                            // passed by reference, so the plot methods draw on it or replace it,
                            // depending on whether values, colours or paths are chosen.
                            fDate = dTo;
                            var F2_MAPPING = new F2_MAPPING();
                            if (clsMapAll.strF2Type == "Values")
                            {
                                F2_MAPPING.LOAD_PLOTS_FOR_HF_MUF_VALUES_RAW(clsMapAll, ref img_bmp, false, fDate, pbSize);
                            }
                            else if (clsMapAll.strF2Type == "Colours")
                            {
                                F2_MAPPING.LOAD_PLOTS_FOR_HF_MUF_VALUES_RAW(clsMapAll, ref img_bmp, true, fDate, pbSize);
                            }
                            else
                            {
                                F2_MAPPING.LOAD_PLOTS_FOR_HF_MUF_PATHS_RAW(clsMapAll, ref img_bmp, fDate, pbSize, fMuf);
                            }

                            F2_MAPPING = null;
                        }
                    }

                    // The spots query depends on the mode: astro objects, FAI spots, or the ES
                    // query, which also handles other modes, with "ALL" turned into "%". Each
                    // query gets the start date and time of dFrom and the end date and time of dTo
                    // minus one minute.
                    if (clsMapAll.blnAstro)
                    {
                        strFound = clsDrawing_Spots_FROM_DB.DRAW_ASTRO_FROM_HARDDISK_DB(g, pnlSize.Width, pnlSize.Height, clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(dFrom, "-", " ", ":", false), clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_TIME(dTo.AddMinutes(-1).Hour, dTo.AddMinutes(-1).Minute, 0, ":"), ref clsMapAll, clsMap_Type, clsMapAll.cboPropMode.Replace("ALL", "%"));
                    }
                    else if (clsMapAll.cboPropMode == "FAI")
                    {
                        strFound = clsDrawing_Spots_FROM_DB.DRAW_FAI_FROM_HARDDISK_DB(g, pnlSize.Width, pnlSize.Height, clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(dFrom, "-", " ", ":", false), clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(dTo.AddMinutes(-1), "-", " ", ":", false), clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_TIME(dFrom.Hour, dFrom.Minute, 0, ":"), clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_TIME(dTo.AddMinutes(-1).Hour, dTo.AddMinutes(-1).Minute, 59, ":"), ref clsMapAll, clsMap_Type);
                    }
                    else
                    {
                        strFound = clsDrawing_Spots_FROM_DB.DRAW_ES_FROM_HARDDISK_DB(g, pnlSize.Width, pnlSize.Height, clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(dFrom, "-", " ", ":", false), clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(dTo.AddMinutes(-1), "-", " ", ":", false), clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_TIME(dFrom.Hour, dFrom.Minute, 0, ":"), clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_TIME(dTo.AddMinutes(-1).Hour, dTo.AddMinutes(-1).Minute, 59, ":"), ref clsMapAll, clsMap_Type, clsMapAll.cboPropMode.Replace("ALL", "%"));
                    }

                    SET_CLASS(clsMap_Type.strMapType);
                    g.Dispose();
                    // The frame is passed to the form through Invoke, because this method runs on
                    // a worker thread.
                    Invoke(new enableupdate_IMG_THREADLESS(update_IMG_THREADLESS), img_bmp, false, true);
                    if (clsMapAll.cboPropMode == "AU")
                    {
                        System.Threading.Thread.Sleep(50);
                    }

                    // strMode goes into the file name: "ES" with the word "MUF" in the status text
                    // when force-all is off, or the chosen mode otherwise.
                    string strExtraText = " ";
                    if (!clsMapAll.chkForceAllMode)
                    {
                        strExtraText = " MUF ";
                        strMode = "ES";
                    }
                    else
                    {
                        strMode = clsMapAll.cboPropMode;
                    }

                    if (clsMapAll.cboPropMode == "ES")
                    {
                        clsMapAll.chkForceAllMode = forceAll;
                    }

                    // For spot maps the status text gives the frame number and the count. A count
                    // of "0" shows a "No ... spots found!" message instead.
                    if (clsMapAll.blnAstro)
                    {
                        strFound = strFound + " Object(s) Found";
                    }
                    else if (strFound == "0")
                    {
                        strFound = "Map: " + counter.ToString() + ", No" + strExtraText + "spots found!";
                    }
                    else if (multiAstInt == "1")
                    {
                        strFound = "Map: " + counter.ToString() + ", " + strFound + strExtraText + "Spot Found";
                    }
                    else
                    {
                        strFound = "Map: " + counter.ToString() + ", " + strFound + strExtraText + "Spots Found";
                    }

                    Invoke(new FORM_THINGS.enableupdate_formtext(clsFORM_THINGS.update_formtext), this, strFound);
                    if (clsMapAll.chkMakeFiles)
                    {
                        // The file name is made of the output folder, the digits of dFrom's
                        // timestamp, the mode, a four-digit frame counter and the extension. Its
                        // slot in my_frames is counter - 1.
                        fname = clsMapAll.txtMultiMapPath + clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(dFrom, "-", " ", ":", true).Replace("-", "").Replace(" ", "").Replace(":", "") + "_" + strMode + "_" + counter.ToString().PadLeft(4, Convert.ToChar("0")) + "." + multiExt;
                        Invoke(new FILE_THINGS.delegateSAVE_MAP(clsFILE_THINGS.SAVE_MAP), multiTypeNum, fname, pnlSize.Width, pnlSize.Height, img_bmpBack, img_bmp, false, clsMapAll.cboAutoSaveImageWidth, clsMapAll.cboAutoSaveImageHeight);
                        if (clsMapAll.chkMakeTif)
                            my_frames[counter - 1] = fname;
                    }

                    Thread.Sleep(20);
                    img_bmp = new Bitmap(1, 1);
                    img_bmp.Dispose();
                    img_bmp = null;
                    // The next window starts one interval later.
                    dFrom = MULTI_DATE_INTERVAL(dFrom, myInv, interval);
                    counter += 1;

                    // Once the window has reached the finish, dTo is set to dMax so that the while
                    // test fails and the clamped frame is the last one.
                    if (dTo >= dMax)
                    {
                        dTo = dMax;
                    }
                }

                // The TIFF is built from the saved files, cut to counter - 1 names, and named with
                // the current UTC timestamp and the mode. The frame files are then deleted one by
                // one, and each failure is logged.
                if (clsMapAll.chkMakeTif & clsMapAll.chkMakeFiles)
                {
                    Invoke(new FORM_THINGS.enableupdate_formtext(clsFORM_THINGS.update_formtext), this, "Creating tif file....");
                    Array.Resize(ref my_frames, counter - 1);

                    clsFILE_THINGS.CREATE_TIFF(my_frames, clsMapAll.txtMultiMapPath + clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow, "-", " ", ":", true).Replace("-", "").Replace(" ", "").Replace(":", "") + "_" + clsMapAll.cboPropMode + ".tif");
                    foreach (string my_frame in my_frames)
                    {
                        try
                        {
                            File.Delete(my_frame);
                        }
                        catch (Exception ex)
                        {
                            var ERR_HND = new ERROR_THINGS();
                            ERR_HND.ERR_HND("map.DRAW_MULTI_MAPS_FROM_DB.tifcleanup( " + ex.ToString() + ")");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                var ERR_HND = new ERROR_THINGS();
                ERR_HND.ERR_HND("map.DRAW_MULTI_MAPS_FROM_DB( " + ex.ToString() + ")");
            }
            finally
            {
                // However the run ended, the button goes back to "Create" and REFRESH_TIME runs on
                // the UI thread. Errors here are swallowed.
                try
                {
                    Invoke(new FORM_THINGS.enableupdate_anal_box(clsFORM_THINGS.anal_box), true, cmdMultiMaps, "Create");
                    Invoke(new FORM_THINGS.enableupdate_LOAD_EMPTY_SUB(REFRESH_TIME));
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Lets the user choose the output folder for multi-map files. The dialog opens at the
        /// saved folder if it exists, or else at the base application path.
        /// </summary>
        private void cmdBrowse_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            try
            {
                GET_CLASS(clsMap_Type.strMapType);
                dlgfolderBrowser.Reset();
                if (Directory.Exists(clsMapAll.txtMultiMapPath))
                {
                    dlgfolderBrowser.SelectedPath = clsMapAll.txtMultiMapPath;
                }
                else
                {
                    dlgfolderBrowser.SelectedPath = FILE_THINGS.clsFILE_PATHS.strBaseMufPath;
                }

                if (dlgfolderBrowser.ShowDialog() == DialogResult.OK)
                {

                    // A trailing separator is added, "/" on Mono Linux and "\" elsewhere, because
                    // the drawing loops build file paths by joining this folder and the file name
                    // directly.
                    string strSep = @"\";
                    if (USER_THINGS.GetUserDetail.mono_linux)
                        strSep = @"/";

                    clsMapAll.txtMultiMapPath = dlgfolderBrowser.SelectedPath + strSep;
                    // The new folder is stored with the settings of the current map type.
                    SET_CLASS(clsMap_Type.strMapType);
                }
            }
            catch (Exception ex)
            {
                var ERR_HND = new ERROR_THINGS();
                ERR_HND.ERR_HND("map.cmdBrowse_Click( " + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Each tick of the auto-save timer calls START_THREAD(8). Errors from starting it are
        /// logged, and the timer keeps running.
        /// </summary>
        private void tmrAutoSave_Tick(System.Object eventSender, System.EventArgs eventArgs)
        {
            try
            {
                START_THREAD(8);
            }
            catch (Exception ex)
            {
                var ERR_HND = new ERROR_THINGS();
                ERR_HND.ERR_HND("map.tmrAutoSave_Tick( " + ex.ToString() + ")");
            }
        }
    }
}
