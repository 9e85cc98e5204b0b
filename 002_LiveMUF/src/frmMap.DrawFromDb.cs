/*
 * Renders the spot map into a transparent bitmap from the database, and keeps that map current
 * with two timers. tmrDeletespots_Tick calls DELETE_TIME to count recent spots, and sets the
 * shared flag blnNewSpotsArrived when the count changes or after enough blank ticks.
 * tmrDrawSpots_Tick reads that flag, calls REFRESH_TIME2 through Invoke, and then clears the flag.
 * REFRESH_TIME updates the window title, starts worker thread 2, and finally calls
 * CHECK_TIME_INTERVAL to match the timer intervals to the settings. DRAW_MAP_FROM_DB stacks layers
 * onto one bitmap, hands it to update_IMG_THREADLESS, and shows a spot-count message in the title.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Live_MUF
{
    public partial class frmMap : System.Windows.Forms.Form
    {
        #region DRAW_MAP_FROM_DB

        /// <summary>
        /// Draws, in order, greyline or footprint, sun track, average squares and HF MUF, then
        /// exactly one spot layer (astro, FAI or ES). Each step draws onto the same bitmap. Any
        /// exception in the outer try is swallowed, so a failed draw leaves the previous image in
        /// place, while the finally block still resets the cursor.
        /// </summary>
        private void DRAW_MAP_FROM_DB( )
        {
            try
            {
                var clsImgThings = new IMAGE_THINGS( );
                // GET_CLASS is called with the current map type before any clsMapAll setting below
                // is read.
                GET_CLASS( clsMap_Type.strMapType );
                bool blnRestoreForceAll = false;
                string strMessage = null;
                var clsDRAWING_SPOTS_FROM_DB = new DRAWING_SPOTS_FROM_DB( );
                // In ES mode, force-all is switched off for the length of the draw, so the
                // average-square test and the FAI branch test both see false. The saved value is
                // put back after the image has been handed over.
                if ((clsMapAll.cboPropMode ?? "") == "ES")
                {
                    blnRestoreForceAll = clsMapAll.chkForceAllMode;
                    clsMapAll.chkForceAllMode = false;
                }

                // Every layer below draws onto this one bitmap, which is sized to the picture box.
                var objNewImg = clsImgThings.TRANSPARENT_BITMAP( pbSize.Width, pbSize.Height );

                // Two spaces are appended so Substring(0, 2) cannot throw on a one-character type.
                // For example, "E" becomes "E  ", then "E ", then "E", and "FAI_MAP" becomes "FA".
                string strType = (clsMap_Type.strMapType + "  ").Substring( 0, 2 ).ToUpper( ).Trim( );
                if (clsMapAll.blnAstro == false)
                {
                    try
                    {
                        // Greyline wins over footprint, so at most one of the two is drawn. Both
                        // use the finish date plus the finish time with dots turned to colons and
                        // ":59" added, so "14.30" becomes "14:30:59".
                        if (clsMapAll.chkDoGreyline == true)
                        {
                            var clsAstroMapping = new ASTRO_MAPPING( );
                            Graphics objGraphics = Graphics.FromImage( objNewImg );
                            clsAstroMapping.RETURN_ASTRO_GRAPHIC_GREYLINE( objGraphics, objNewImg.Width, objNewImg.Height, clsMapAll, Convert.ToDateTime( txtDateFinish.Text + " " + txtTimeFinish.Text.Replace( ".", ":" ) + ":59" ) );
                            objGraphics.Dispose( );
                            objGraphics = null;
                        }
                        else if (clsMapAll.chkDoGreyFootprint == true)
                        {
                            Graphics objGraphics = Graphics.FromImage( objNewImg );
                            var clsAstroMapping = new ASTRO_MAPPING( );
                            clsAstroMapping.RETURN_ASTRO_GRAPHIC_FOOTPRINT( objGraphics, objNewImg.Width, objNewImg.Height, clsMapAll, Convert.ToDateTime( txtDateFinish.Text + " " + txtTimeFinish.Text.Replace( ".", ":" ) + ":59" ) );
                            objGraphics.Dispose( );
                            objGraphics = null;
                        }

                        // Moves the map centre to the position that RETURN_OBJECT_LATLON returns
                        // for object 0 at the finish time. That position is stored as a
                        // 6-character locator, saved with SET_CLASS and redrawn with
                        // DRAW_MAIN_MAP. Failures here are swallowed so the later layers still
                        // draw.
                        if (clsMapAll.blnSunTrack == true)
                        {
                            try
                            {
                                var DX_LAT = clsMUF_CALCS.CALCULATE_LATITUDE( clsMapAll.strCentreLoc );
                                var DX_LON = clsMUF_CALCS.CALCULATE_LONGITUDE( clsMapAll.strCentreLoc );
                                var ClsMapping = new ASTRO_MAPPING( );
                                ClsMapping.RETURN_OBJECT_LATLON( 0, Convert.ToDateTime( txtDateFinish.Text + " " + txtTimeFinish.Text.Replace( ".", ":" ) + ":59" ), DX_LAT, DX_LON, ref DX_LAT, ref DX_LON );
                                clsMapAll.strCentreLoc = clsMUF_CALCS.CALCULATE_LOCATOR( DX_LAT, DX_LON, 6 );
                                SET_CLASS( clsMap_Type.strMapType );
                                DRAW_MAIN_MAP( );
                            }
                            catch
                            {
                            }
                        }
                    }
                    catch
                    {
                    }

                    // Average squares are drawn only when force-all is off, which is always the
                    // case in ES mode because of the switch made above.
                    if (clsMapAll.chkAverageDrawSquare == true & clsMapAll.chkForceAllMode == false)
                    {
                        Graphics objGraphics = Graphics.FromImage( objNewImg );
                        clsDRAWING_SPOTS_FROM_DB.DRAW_AVERAGE_FROM_HARDDISK_DB( objGraphics, objNewImg.Width, objNewImg.Height, txtDateStart.Text, txtDateFinish.Text, txtTimeStart.Text.Replace( ".", ":" ) + ":00", txtTimeFinish.Text.Replace( ".", ":" ) + ":59", ref clsMapAll, clsMap_Type );
                        objGraphics.Dispose( );
                        objGraphics = null;
                    }

                    if (clsMapAll.blnHfMuf == true)
                    {
                        // A finish date and time that cannot be parsed falls back to the current
                        // UTC time, so the HF MUF layer is always given a date.
                        if (STRING_THINGS.IS_DATE( txtDateFinish.Text + " " + txtTimeFinish.Text.Replace( ".", ":" ) + ":59" ) == true)
                        {
                            fDate = Convert.ToDateTime( txtDateFinish.Text + " " + txtTimeFinish.Text.Replace( ".", ":" ) + ":59" );
                        }
                        else
                        {
                            fDate = DateTime.UtcNow;
                        }

                        var objF2 = new F2_MAPPING( );
                        // "Values" and "Colours" call the same values loader, with the boolean
                        // false or true. Any other strF2Type draws paths using fMuf instead. The
                        // bitmap is passed by ref, so the loader may replace it.
                        if ((clsMapAll.strF2Type ?? "") == "Values")
                        {
                            objF2.LOAD_PLOTS_FOR_HF_MUF_VALUES_RAW( clsMapAll, ref objNewImg, false, fDate, pbSize );
                        }
                        else if ((clsMapAll.strF2Type ?? "") == "Colours")
                        {
                            objF2.LOAD_PLOTS_FOR_HF_MUF_VALUES_RAW( clsMapAll, ref objNewImg, true, fDate, pbSize );
                        }
                        else
                        {
                            objF2.LOAD_PLOTS_FOR_HF_MUF_PATHS_RAW( clsMapAll, ref objNewImg, fDate, pbSize, fMuf );
                        }

                        objF2 = null;
                    }
                }

                // Exactly one spot layer is drawn. Each returns the count string used for the
                // title message, and each is followed by SET_CLASS for the current map type.
                if (clsMapAll.blnAstro == true)
                {
                    Graphics objGraphics = Graphics.FromImage( objNewImg );
                    // Astro uses only the finish date and the finish time with ":00", not a
                    // start-to-finish range. A propagation mode of "ALL" is passed as "%".
                    strMessage = clsDRAWING_SPOTS_FROM_DB.DRAW_ASTRO_FROM_HARDDISK_DB( objGraphics, objNewImg.Width, objNewImg.Height, txtDateFinish.Text, txtTimeFinish.Text.Replace( ".", ":" ) + ":00", ref clsMapAll, clsMap_Type, clsMapAll.cboPropMode.Replace( "ALL", "%" ) );
                    SET_CLASS( clsMap_Type.strMapType );
                    objGraphics.Dispose( );
                    objGraphics = null;
                }
                else if ((clsMapAll.cboPropMode ?? "") == "FAI" & clsMapAll.chkForceAllMode == true | (strType ?? "") == "FA")
                {
                    Graphics objGraphics = Graphics.FromImage( objNewImg );
                    strMessage = clsDRAWING_SPOTS_FROM_DB.DRAW_FAI_FROM_HARDDISK_DB( objGraphics, objNewImg.Width, objNewImg.Height, txtDateStart.Text, txtDateFinish.Text, txtTimeStart.Text.Replace( ".", ":" ) + ":00", txtTimeFinish.Text.Replace( ".", ":" ) + ":59", ref clsMapAll, clsMap_Type );
                    SET_CLASS( clsMap_Type.strMapType );
                    objGraphics.Dispose( );
                    objGraphics = null;
                }
                else
                {
                    Graphics objGraphics = Graphics.FromImage( objNewImg );
                    // ES is the default layer for every mode that is not astro or FAI. It gets the
                    // full start-to-finish window, and "ALL" is passed as "%".
                    strMessage = clsDRAWING_SPOTS_FROM_DB.DRAW_ES_FROM_HARDDISK_DB( objGraphics, objNewImg.Width, objNewImg.Height, txtDateStart.Text, txtDateFinish.Text, txtTimeStart.Text.Replace( ".", ":" ) + ":00", txtTimeFinish.Text.Replace( ".", ":" ) + ":59", ref clsMapAll, clsMap_Type, clsMapAll.cboPropMode.Replace( "ALL", "%" ) );
                    SET_CLASS( clsMap_Type.strMapType );
                    objGraphics.Dispose( );
                    objGraphics = null;

                }

                // Invoke runs the image update on the UI thread and waits for it to finish before
                // returning.
                this.Invoke( new enableupdate_IMG_THREADLESS( this.update_IMG_THREADLESS ), new object[] { objNewImg, false, false });
                // The local variable is pointed at a throwaway 1x1 bitmap, and only that is
                // disposed, so the bitmap just handed to the form is not disposed here.
                objNewImg = new Bitmap( 1, 1 );
                objNewImg.Dispose( );
                objNewImg = null;
                string strDescription = " ";
                // " MUF " appears in the message only when force-all is off, giving for example
                // "No MUF spots found!" against "No spots found!".
                if (clsMapAll.chkForceAllMode == false)
                {
                    strDescription = " MUF ";
                }

                if ((clsMapAll.cboPropMode ?? "") == "ES")
                {
                    clsMapAll.chkForceAllMode = blnRestoreForceAll;
                }

                // The count string becomes the title text. For example, "0" gives "No MUF spots
                // found!", "1" gives "1 MUF Spot Found" and "27" gives "27 MUF Spots Found", while
                // astro gives "N Object(s) Found".
                if (clsMapAll.blnAstro)
                {
                    strMessage = strMessage + " Object(s) Found";
                }
                else if ((strMessage ?? "") == "0")
                {
                    strMessage = "No" + strDescription + "spots found!";
                }
                else if ((strMessage ?? "") == "1")
                {
                    strMessage = strMessage + strDescription + "Spot Found";
                }
                else
                {
                    strMessage = strMessage + strDescription + "Spots Found";
                }

                this.Invoke( new FORM_THINGS.enableupdate_formtext( clsFORM_THINGS.update_formtext ), new object[] { this, strMessage } );
            }
            catch
            {
            }
            finally
            {
                try
                {
                    // The default cursor is restored on the UI thread whether or not the draw
                    // succeeded. When GetUserDetail.mono_linux is set, FlushMemory(1) is also
                    // called.
                    this.Invoke( new FORM_THINGS.enableupdate_cursor( clsFORM_THINGS.update_Cursor ), new object[] { this, Cursors.Default });

                    if (USER_THINGS.GetUserDetail.mono_linux)
                    {
                        var objMemMang = new MemoryManagement( );
                        objMemMang.FlushMemory( 1 );
                    }
                }
                catch
                {
                }
            }
        }

        #endregion

        #region DELETE_TIME

        /// <summary>
        /// Returns the "cpc" column of a count query over the last intLastHourSetting minutes up to
        /// the current UTC time, for example the last 60 minutes when the setting is 60. It returns
        /// 0 when the query gives no row or throws.
        /// </summary>
        private int DELETE_TIME( )
        {
            int controlsCount = 0;
            try
            {
                GET_CLASS( clsMap_Type.strMapType );

                // Counts the spots in the current selection
                string strSQL = "";
                // ES maps filter on the MUF range and the DX frequency range with query "45", with
                // quote marks and "Spot_" removed from the range text. Other maps use query "46"
                // and pass the propagation mode, with "ALL" becoming "%" and "RS" becoming "RAIN".
                // Because strMapType must have at least two characters, a shorter type throws and
                // the method returns 0.
                if (clsMap_Type.strMapType.Substring( 0, 2 ) == "ES")
                {
                    strSQL = "(MUF>=" + clsMapAll.intMinMUF.ToString( ) + " AND MUF<=" + clsMapAll.intMaxMUF.ToString( ) + ") AND " + clsFilters_And_Prop.GET_FREQ_RANGE( clsMapAll.strSpotFreq, "DXC" ).ToString( ).Replace( "’", "" ).Replace( "'", "" ).Replace( "Spot_", "" );
                    strSQL = clsADO_SQL_STRING.SET_SQL( "45" + ADO_BASE.GetCon.strDatabaseType, strSQL, (clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE( DateTime.UtcNow.AddMinutes( -clsMapAll.intLastHourSetting ), "-", " ", ":", true )) ?? "", (clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE( DateTime.UtcNow, "-", " ", ":", true )) ?? "", "", "10000", "", "", "", "", "" );
                }
                else
                {
                    strSQL = " " + clsFilters_And_Prop.GET_FREQ_RANGE( clsMapAll.strSpotFreq, "DXC" ).ToString( ).Replace( "’", "" ).Replace( "'", "" );
                    strSQL = clsADO_SQL_STRING.SET_SQL( "46" + ADO_BASE.GetCon.strDatabaseType, strSQL, (clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE( DateTime.UtcNow.AddMinutes( -clsMapAll.intLastHourSetting ), "-", " ", ":", true )) ?? "", (clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE( DateTime.UtcNow, "-", " ", ":", true )) ?? "", clsMapAll.cboPropMode.Replace( "ALL", "%" ).Replace( "RS", "RAIN" ), "10000", "", "", "", "", "" );
                }


                var mMysqlqueryreadercount = ADO_BASE.EXECUTE_SQL( ADO_BASE.GetCon.strDatabaseType, strSQL, ADO_BASE.DataBaseType.spots );
                // With no row, or a failed Read, the count stays 0.
                if (mMysqlqueryreadercount.HasRows && mMysqlqueryreadercount.Read( ))
                {
                    controlsCount = Convert.ToInt32( mMysqlqueryreadercount["cpc"] );
                }

                mMysqlqueryreadercount.Close( );
                mMysqlqueryreadercount = null;

                // if no spots are counted the map is still redrawn after a number
                // of ticks, so that it stays up to date even without new spots
                intBlankMap += 1;
                // intBlankMap is incremented only on a successful query, before the count is
                // returned. tmrDeletespots_Tick compares it with 1 and 11 to decide when to force
                // a redraw.
                return controlsCount;
            }
            catch ( Exception ex )
            {
                var objError = new ERROR_THINGS( );
                if (!meClosing)
                {
                    // Errors are logged only while the form is not closing. The 0 returned then
                    // looks like an empty selection to the tick handler.
                    objError.ERR_HND( "map.DELETE_TIME(" + ex.ToString( ) + ")" );
                }

                return 0;
            }
        }

        #endregion

        #region tmrDeletespots

        /// <summary>
        /// Runs the count on each tick and sets blnNewSpotsArrived, which the draw timer consumes.
        /// Astro and date ("DA") maps stop this timer for good, since their maps do not depend on
        /// the spot count.
        /// </summary>
        private void tmrDeletespots_Tick( object sender, EventArgs e )
        {
            try
            {
                intSpotCounterCheck = DELETE_TIME( );

                // stops delete_spots function once ASTRO has been selected.
                if (clsMapAll.blnAstro)
                {
                    tmrDeletespots.Stop();
                }
                else if (clsMap_Type.strMapType.Substring( 0, 2 ) == "DA")
                {
                    tmrDeletespots.Stop();
                }
                else if (intSpotCounterCheck != intSpotCounterMain)
                {
                    intSpotCounterMain = intSpotCounterCheck;
                    if (meClosing == false & blnNewSpotsArrived != true)
                    {
                        blnNewSpotsArrived = true;
                    }
                }
                else if (intSpotCounterCheck == 0 && intBlankMap > 1 && meClosing == false && meClosing == blnNewSpotsArrived)
                {
                    if (clsMapAll.chkDoGreyFootprint)
                    {
                        blnNewSpotsArrived = true;
                    }
                    else if (clsMapAll.chkDoGreyline)
                    {
                        blnNewSpotsArrived = true;
                    }
                    else if (clsMapAll.chkAutoSave)
                    {
                        blnNewSpotsArrived = true;
                    }
                    else if (clsMapAll.blnRedrawAfterEverySpot)
                    {
                        blnNewSpotsArrived = true;
                    }
                    else if (intBlankMap > 11)
                    {
                        blnNewSpotsArrived = true;
                    }

                    // After a forced redraw the blank counter starts again from 0, so the next
                    // idle redraw waits another full series of ticks.
                    if (blnNewSpotsArrived)
                    {
                        intBlankMap = 0;
                    }
                }
            }
            catch ( Exception ex )
            {
                var objError = new ERROR_THINGS( );
                if (!meClosing)
                {
                    objError.ERR_HND( "map.tmrDeletespots_Tick( " + ex.ToString( ) + ")" );
                }
            }
        }

        #endregion

        #region tmrDrawSpots

        /// <summary>
        /// Asks for a redraw when new spots have arrived, when blnAttemptMapRedraw is set, in astro
        /// mode with asAutoDraw on, or when blnThrWait is set. The middle cases also set
        /// blnNewSpotsArrived.
        /// </summary>
        private void tmrDrawSpots_Tick( object sender, EventArgs e )
        {
            try
            {
                // Refresh interval
                if (blnNewSpotsArrived == true)
                {
                    this.Invoke( new frmMap.enableupdate_REFRESH_TIME( REFRESH_TIME2 ), new object[] { 1 });
                }
                else if (blnAttemptMapRedraw)
                {
                    blnNewSpotsArrived = true;
                    this.Invoke( new frmMap.enableupdate_REFRESH_TIME( REFRESH_TIME2 ), new object[] { 1 });
                }
                else if (clsMapAll.blnAstro)
                {
                    if (clsMapAll.asAutoDraw)
                    {
                        this.Invoke( new frmMap.enableupdate_REFRESH_TIME( REFRESH_TIME2 ), new object[] { 1 });
                    }
                }
                else if (blnThrWait)
                {
                    blnNewSpotsArrived = true;
                    this.Invoke( new frmMap.enableupdate_REFRESH_TIME( REFRESH_TIME2 ), new object[] { 1 });
                }
            }
            catch ( Exception ex )
            {
                var objError = new ERROR_THINGS( );
                objError.ERR_HND( "map_tmrDrawSpots_Tick(" + ex.ToString( ) + ")" );
            }
            finally
            {
                // The flag is consumed on each tick, unless blnThrWait is set, in which case it is
                // kept for the next tick.
                if (blnThrWait == false)
                {
                    blnNewSpotsArrived = false;
                }
            }
        }

        #endregion

        #region RefreshTime_Proc

        /// <summary>
        /// While blnLoadPictureFile is true no refresh happens, so a loaded picture is not
        /// overwritten.
        /// </summary>
        private void REFRESH_TIME2( int z )
        {
            try
            {
                if (blnLoadPictureFile == false)
                {
                    REFRESH_TIME( );
                }
            }
            catch
            {
            }
        }

        #endregion

        /// <summary>
        /// Does nothing when the window is minimized, though the finally block still syncs the
        /// timer intervals.
        /// </summary>
        private void REFRESH_TIME( )
        {
            try
            {
                if (WindowState == System.Windows.Forms.FormWindowState.Minimized)
                {
                    return;
                }

                // When the scrollbar setting has changed, the width is shrunk and then restored by
                // one pixel, which raises the resize handling without any visible change in size.
                if (boolScrollMode != clsMapAll.chkEnableScrollbars)
                {
                    this.Width -= 1;
                    this.Width += 1;
                }

                // Nothing happens until SHARED_MAPPING reports that the mapping array is loaded.
                // Each title is compared before it is assigned, so Text is not reset when it is
                // already correct.
                if (SHARED_MAPPING.clsMappingData.mapping_array_loaded)
                {
                    // set title of the map
                    switch (clsMap_Type.strMapType.Substring( 0, 2 ) ?? "")
                    {
                        case "DA":
                            {
                                if (Text != "Live MUF Date Mapping by Sam Porter")
                                {
                                    Text = "Live MUF Date Mapping by Sam Porter";
                                }

                                if (SHARED_MAPPING.boolUserDrawMap == true)
                                {
                                    Text = "Map is busy, please wait......";
                                }

                                break;
                            }

                        case "AU":
                            {
                                if (Text != "Live Aurora Mapping by Sam Porter, Aurora calculations by Lee Marsh X1ABC")
                                {
                                    Text = "Live Aurora Mapping by Sam Porter, Aurora calculations by Lee Marsh X1ABC";
                                }

                                break;
                            }

                        case "ES":
                            {
                                // For ES, the shared header text is used whenever it contains "MUF
                                // @ ". Otherwise the fixed ES title is used.
                                if ((Text ?? "") != (FORM_THINGS.Header_Text ?? "") & FORM_THINGS.Header_Text.IndexOf( "MUF @ " ) > -1)
                                {
                                    Text = FORM_THINGS.Header_Text;
                                }
                                else if ((Text ?? "") != "Live MUF Mapping by Sam Porter" & FORM_THINGS.Header_Text.IndexOf( "MUF @ " ) == -1)
                                {
                                    Text = "Live MUF Mapping by Sam Porter";
                                }

                                break;
                            }

                        case "FA":
                            {
                                if (Text != "Live MUF Mapping by Sam Porter (FAI Hotspots)")
                                {
                                    Text = "Live MUF Mapping by Sam Porter (FAI Hotspots)";
                                }

                                break;
                            }

                        case "GE":
                            {
                                // A blank generic label gives a title that includes the map type.
                                // Otherwise the title shows the user's label.
                                if (clsMapAll.txtGenMapLabel.Trim( ).Length == 0)
                                {
                                    if (Text != "Live Generic Mapping by Sam Porter (" + clsMap_Type.strMapType + ")")
                                    {
                                        Text = "Live Generic Mapping by Sam Porter (" + clsMap_Type.strMapType + ")";
                                    }
                                }
                                else if (Text != "User Map (" + clsMapAll.txtGenMapLabel + ")")
                                {
                                    Text = "User Map (" + clsMapAll.txtGenMapLabel + ")";
                                }

                                break;
                            }
                    }

                    // Worker thread 2 is started for every map type except "DATE_MAP", and only
                    // once boolMapReadyForSpots is true.
                    if ((clsMap_Type.strMapType ?? "") != "DATE_MAP")
                    {
                        if (boolMapReadyForSpots)
                        {
                            START_THREAD( 2 );
                        }
                    }


                    // While SHARED_MAPPING.boolUserDrawMap is set, the busy title replaces any
                    // title set above.
                    if (SHARED_MAPPING.boolUserDrawMap == true)
                    {
                        Text = "Map is busy, please wait......";
                    }
                }
            }
            catch ( Exception ex )
            {
                var objError = new ERROR_THINGS( );
                if (!meClosing)
                {
                    objError.ERR_HND( "map.REFRESH_TIME(" + ex.ToString( ) + ")" );
                }
            }
            finally
            {
                try
                {
                    // CHECK_TIME_INTERVAL runs on the UI thread after every refresh attempt,
                    // including failed ones, so settings changes reach the timers.
                    this.Invoke( new enableupdate_CHECK_TIME_INTERVAL( CHECK_TIME_INTERVAL ), new object[] { clsMapAll });
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// The settings store seconds, which are multiplied by 1000 for the timers' milliseconds.
        /// For example, a value of 300 becomes 300000.
        /// </summary>
        private void CHECK_TIME_INTERVAL( clsMapping.MUF_MAPPING clsMap )
        {
            try
            {
                // if the REFRESH INTERVAL or the enable checkbox change
                if ((tmrAutoSave.Interval == Convert.ToInt32( clsMapAll.cboAutoSaveInterval * 1000 ) == false) | (tmrAutoSave.Enabled == clsMapAll.chkAutoSave == false))
                {
                    // stop timer, change interval
                    if (tmrAutoSave.Enabled)
                    {
                        tmrAutoSave.Stop();
                    }

                    // update the timer interval
                    tmrAutoSave.Interval = Convert.ToInt32( clsMapAll.cboAutoSaveInterval * 1000 );

                    // update the timer enable
                    if (clsMapAll.chkAutoSave)
                    {
                        // After the interval is updated, the timer restarts only when auto-save is
                        // on, so turning auto-save off leaves the timer stopped.
                        tmrAutoSave.Start();
                    }
                }

                // if the REFRESH INTERVAL change
                if (tmrDrawSpots.Interval != Convert.ToInt32( clsMapAll.cboMapRedrawTime * 1000 ))
                {
                    // stop timer, change interval
                    if (tmrDrawSpots.Enabled)
                    {
                        tmrDrawSpots.Stop();
                    }

                    // update the timer interval
                    tmrDrawSpots.Interval = Convert.ToInt32( clsMapAll.cboMapRedrawTime * 1000 );
                    // The draw timer is started whenever its interval changes, even if it was not
                    // running before.
                    tmrDrawSpots.Start();
                }
            }
            catch
            {
            }
        }
    }
}
