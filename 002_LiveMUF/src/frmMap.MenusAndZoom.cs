/*
 * Handles the map form's menus, zoom, auto-save and cross-thread notifications. Notifications from
 * other parts of the program (settings changes, log-file loads, zoom text, remote close) are
 * passed to the UI thread through Invoke. Overlay commands (geomagnetic equator, poles, test line)
 * draw straight onto a copy of pctMapping.Image. Heavier plots copy the image into imgTemp and
 * start a numbered job with START_THREAD; the LOAD_PLOTS methods draw into imgTemp and hand the
 * result to update_IMG_THREADLESS. boolMapReadyForSpots is cleared while drawing and set again
 * afterwards, and blnNewSpotsArrived asks for a later refresh. GET_CLASS and SET_CLASS load and
 * store clsMapAll for the current map type.
 */
using System;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Live_MUF
{
	public partial class frmMap : Form
	{
	    // Getting the map ready for save copies
	    private void AUTOMAP_SAVE()
		{
		    try
		    {
		        // The file name is the map label only when the label option is on and the label is
		        // not blank after trimming; otherwise the map type name is used.
		        string mapname;
		        // The non-short-circuit & always evaluates both sides, so txtGenMapLabel is read
		        // and trimmed even when the label option is off.
		        if (clsMapAll.chkAutoSaveUseLabel & clsMapAll.txtGenMapLabel.Trim().Length > 0)
		        {
		            // Characters that cannot appear in a file name are replaced with "_" before
		            // the label becomes part of the path.
		            mapname = clsFILE_THINGS.REPLACE_BAD_FILE_CHAR(clsMapAll.txtGenMapLabel, "_");
		        }
		        else
		        {
		            mapname = clsMap_Type.strMapType;
		        }
			
		        // With increment on, a date string built from the current UTC time goes between
		        // the name and "_AutoSave", so each save gets a new path. Without it, every save
		        // builds the same path, such as folder + name + "_AutoSave.png" when the type is
		        // "png". The folder text is concatenated directly, so it must already end with a
		        // separator.
		        if (clsMapAll.chkAutoSaveIncrement)
		        {
		            // SAVE_MAP runs on the UI thread through Invoke, and the caller waits for it
		            // to finish. The arguments are the image format, the path, the panel size, the
		            // background and line bitmaps, a false flag and the output width and height.
		            this.Invoke(new FILE_THINGS.delegateSAVE_MAP(clsFILE_THINGS.SAVE_MAP),new object[]{ clsFILE_THINGS.DIALOG_GET_IMAGE_TYPE(clsMapAll.cboAutoSaveType), clsMapAll.txtAutoSaveFolder + mapname + (clsADO_SQL_STRING.CREATE_DATE_STRING(DateTime.UtcNow)) + "_AutoSave." + clsMapAll.cboAutoSaveType, pnlSize.Width, pnlSize.Height, imgBmpSaveBack, imgBmpSaveLines, false, clsMapAll.cboAutoSaveImageWidth, clsMapAll.cboAutoSaveImageHeight});
		        }
		        else
		        {
		            this.Invoke(new FILE_THINGS.delegateSAVE_MAP(clsFILE_THINGS.SAVE_MAP),new object[]{ clsFILE_THINGS.DIALOG_GET_IMAGE_TYPE(clsMapAll.cboAutoSaveType), clsMapAll.txtAutoSaveFolder + mapname + "_AutoSave." + clsMapAll.cboAutoSaveType, pnlSize.Width, pnlSize.Height, imgBmpSaveBack, imgBmpSaveLines, false, clsMapAll.cboAutoSaveImageWidth, clsMapAll.cboAutoSaveImageHeight});
		        }
				
		        // After saving, both save fields are set to 1x1 bitmaps that are then disposed, so
		        // they hold disposed objects until new images are assigned before the next
		        // auto-save.
		        imgBmpSaveBack = new Bitmap(1, 1);
		        imgBmpSaveLines = new Bitmap(1, 1);
		        imgBmpSaveBack.Dispose();
		        imgBmpSaveLines.Dispose();
		    }
		    catch (Exception ex)
		    {
		        // Errors are only reported while the form is not closing.
		        if (meClosing == false)
		        {
		            ERROR_THINGS clserr = new ERROR_THINGS();
		            clserr.ERR_HND("map.AUTOMAP_SAVE( " + ex.ToString() + ")");
		        }
		    }
		}

	    // Redraw the map or flag that new spots have arrived
	    private void update_map_event(bool redraw_map)
		{
		    try
		    {
		        // clsMapAll is reloaded for the current map type before the time interval is
		        // checked, so the check uses the latest settings.
		        GET_CLASS(clsMap_Type.strMapType);
		        CHECK_TIME_INTERVAL(clsMapAll);

		        // A full redraw happens at once; otherwise only blnNewSpotsArrived is set, and the
		        // spot refresh elsewhere picks it up.
		        if (redraw_map)
		        {
		            mnuDrawMap_Click(null, null);
                }
		        else
		        {
		            blnNewSpotsArrived = true;
		        }
		    }
		    catch
		    {
		        // Donothing
		    }
		}

	    // Trigger the loading of the file as a thread
	    // main logging can be either from a csv file or an sqlite db
	    private void LOGGER_TO_MAP(string filename, string draw_type)
		{
		    try
		    {
		        IMAGE_THINGS tpimg = new IMAGE_THINGS();
			
		        // The file name is stored even when draw_type matches neither branch; upper-casing
		        // lets "sqr" or "Line" match.
		        strLocatorFiles = filename;
			
		        draw_type = draw_type.ToUpper();
		        if (draw_type == "SQR")
		        {
		            if (!string.IsNullOrEmpty(strLocatorFiles))
		            {
		                // The square and line branches differ only in the job number given to
		                // START_THREAD: 4 for squares, 5 for lines.
		                txtComments = "";
		                strFilename = strLocatorFiles;
		                // The caption typed by the user becomes txtComments, with each "|" turned
		                // into a line break, so "A|B" gives two lines.
		                txtComments = InputBoxNew.Show("Please input the text you want to appear on the top left of the map. The pipe symbol | will be counted as a line break.", "Text display on top left of map").Text.Replace(("|"), STRING_THINGS.GetVb_CrLf);
						
		                try
		                {
		                    // The job draws onto imgTemp: a copy of the current image or, if there
		                    // is none, a transparent bitmap the size of the picture box. The copy
		                    // leaves the displayed bitmap untouched while the thread draws.
		                    if (pctMapping.Image == null)
		                    {
		                        imgTemp = tpimg.TRANSPARENT_BITMAP(pctMapping.Width, pctMapping.Height);
		                        START_THREAD(4);
		                    }
		                    else
		                    {
		                        imgTemp = new Bitmap(pctMapping.Image);
		                        START_THREAD(4);
		                    }
		                }
		                catch
		                {
		                }
		            }
		        }
		        else if (draw_type == "LINE")
		        {
		            if (!string.IsNullOrEmpty(strLocatorFiles))
		            {
		                txtComments = "";
		                strFilename = strLocatorFiles;

		                txtComments = InputBoxNew.Show("Please input the text you want to appear on the top left of the map. The pipe symbol | will be counted as a line break.", "Text display on top left of map").Text.Replace(("|"), STRING_THINGS.GetVb_CrLf);
						
		                try
		                {
		                    if (pctMapping.Image == null)
		                    {
		                        imgTemp = tpimg.TRANSPARENT_BITMAP(pctMapping.Width, pctMapping.Height);
		                        START_THREAD(5);
		                    }
		                    else
		                    {
		                        imgTemp = new Bitmap(pctMapping.Image);
		                        START_THREAD(5);
		                    }
		                }
		                catch
		                {
		                }
		            }
		        }
		    }
		    catch (Exception ex)
		    {
		        ERROR_THINGS clserr = new ERROR_THINGS();
		        clserr.ERR_HND("map.LOGGER_TO_MAP( " + ex.ToString() + ")");
		    }
		}

	    // Thread the LOGGER_TO_MAP call in
	    private void data_pull_LOGGER_TO_MAP(string filename, string draw_type, string map_type)
		{
		    try
		    {
		        // Only the form whose map type matches the request reacts. It pumps messages until
		        // the map has started and is ready for spots, and gives up if the form starts
		        // closing.
		        if (clsMap_Type.strMapType == map_type) // if were mapping and recieved a load logfile, trigger thread safe method
		        {
		            // The | operator evaluates both flags, and the loop continues while either is
		            // false.
		            while (blnStart == false | boolMapReadyForSpots == false)
		            {
		                Application.DoEvents();
		                if (meClosing)
						{
						    return;
						}
		            }
					
		            if (meClosing == false)
		            {
		                // LOGGER_TO_MAP is run on the UI thread, because it shows an input box and
		                // reads pctMapping.
		                this.Invoke(new enableupdate_LOGGER_TO_MAP(LOGGER_TO_MAP),new object[]{ filename, draw_type});
		            }
		        }
		    }
		    catch (Exception ex)
		    {
		        ERROR_THINGS clserr = new ERROR_THINGS();
		        clserr.ERR_HND("map.data_pull_LOGGER_TO_MAP( " + ex.ToString() + ")");
		    }
		}

	    // Detect changes to mapping properties, originating from the settings screen
	    private void data_pull_mapSettings(bool changedstuff, bool redraw_map, string settingsMap_Type)
		{
		    try
		    {
		        // Changes are applied only when something changed and the settings title matches
		        // this map's title, so other maps ignore the broadcast.
		        if (changedstuff && settingsMap_Type == clsMap_Type.strSettingsTitle)
		        {
		            this.Invoke(new enableupdate_map_event(update_map_event), new object[]{ redraw_map}); // update mapping display settings
					
		            // Substring(0, 3) throws if the map type is shorter than three characters. The
		            // empty catch then skips all the remaining menu and title updates.
		            if (clsMap_Type.strMapType.Substring(0, 3) == "GEN")
		            {
		                if (clsMapAll.txtGenMapLabel.Length > 0)
		                {
		                    this.Invoke(new FORM_THINGS.enableupdate_TABBED_FORM_TITLE(clsFORM_THINGS.update_TABBED_FORM_TITLE),new object[]{ this, clsMapAll.txtGenMapLabel});
		                }
		                else
		                {
		                    // Without a label, the tab title is the map type with underscores
		                    // shown as spaces, so "GEN_MAP" becomes "GEN MAP".
		                    this.Invoke(new FORM_THINGS.enableupdate_TABBED_FORM_TITLE(clsFORM_THINGS.update_TABBED_FORM_TITLE),new object[]{ this, clsMap_Type.strMapType.Replace(("_"), " ")});
		                }
		            }

					
		            this.Invoke(new FORM_THINGS.enableupdate_toolstripmenuitem(clsFORM_THINGS.update_toolstripmenuitem),new object[]{ MnuFreqList, clsMapAll.strSpotFreq});
		            this.Invoke(new FORM_THINGS.enableupdate_toolstripmenuitemvis(clsFORM_THINGS.update_toolstripmenuitemvis),new object[]{ mnuAstroSettings, clsMapAll.blnAstro});
		            // ASTRO_DATE_LENGTH is invoked through the enableupdate_map_event delegate
		            // type because it also takes one bool.
		            this.Invoke(new enableupdate_map_event(ASTRO_DATE_LENGTH), new object[]{ clsMapAll.blnAstro});

		            // The zoom menu shows the level rounded to two decimals, so 2.0 appears as
		            // "Zoom*2" and 1.5 as "Zoom*1.5".
		            this.Invoke(new FORM_THINGS.enableupdate_toolstripmenuitem(clsFORM_THINGS.update_toolstripmenuitem),new object[]{ mnuZoom, "Zoom*" + (Math.Round(clsMapAll.intZoomLevel, 2)).ToString()});
					
		            // restore title colour
		            if (clsMapAll.chkTitleMuf == false)
		            {
		                // The title background goes back to white only when the MUF-coloured title
		                // option is off.
		                this.Invoke(new FORM_THINGS.enableupdate_Label_backcolour(clsFORM_THINGS.update_Label_backcolour),new object[]{ lblTitle, Color.White});
		            }
		        }
				
		    }
		    catch
		    {
		    }
		}

	    // This is required when using astronomical data
	    private void ASTRO_DATE_LENGTH(bool bAstro)
		{
		    try
		    {
		        // The limits are multiplied only while the start box is still 10, so repeated
		        // calls take them to 40 once and no further. Turning astro off does not bring them
		        // back to 10.
		        if (bAstro && txtDateStart.MaxLength == 10)
		        {
		            txtDateStart.MaxLength *= 4;
		            txtDateFinish.MaxLength *= 4;
		            txtDateMultiStart.MaxLength *= 4;
		            txtDateMultiFinish.MaxLength *= 4;
		        }
		    }
		    catch
		    {
		    }
		}

	    // raise the map zoom
	    private void data_pull_ZOOM_CHANGE(string zdata)
		{
		    try
		    {
		        // The zoom menu caption is replaced with the received text as it is.
		        this.Invoke(new FORM_THINGS.enableupdate_toolstripmenuitem(clsFORM_THINGS.update_toolstripmenuitem),new object[]{ mnuZoom, zdata});
		    }
		    catch
		    {
		    }
		}

	    // raise close form for self
	    private void RAISE_CLOSE()
		{
		    try
		    {
		        // Asks the rest of the program to remove this form, identified by its stored
		        // handle.
		        publish_data.Raise_REMOVE_FORM_BY_HANDLE(myHandle);
		    }
		    catch
		    {
		    }
		}

	    // Close when main window closed - remote close
        private void data_pull_REMOTE_CLOSE_FORM(string fParent, string fChild)
		{
		    try
		    {
		        // Both tests are always evaluated. Only a close request whose parent is "Mapping"
		        // and whose child equals this form's header closes this form, and it runs on the
		        // UI thread.
		        if (MyHeader == fChild & fParent == "Mapping")
		        {
		            this.Invoke(new FORM_THINGS.enableupdate_LOAD_EMPTY_SUB(RAISE_CLOSE));
		        }
		    }
		    catch
		    {
		    }	
		}

        #region Menus and Controls, buttons, drop downs etc

        private void mnuTest_Click(global::System.Object sender, global::System.EventArgs e)
        {

        }

        // Plot the Geo equator
	    private void mnuGeoEquator_Click(global::System.Object sender, global::System.EventArgs e)
		{
		    // The flag is cleared before the try, so the finally always sets it again, even when
		    // drawing fails.
		    boolMapReadyForSpots = false;
			
		    try
		    {
		        this.Cursor = Cursors.WaitCursor;

		        AURORA_MAPPING clsIonosphere = new AURORA_MAPPING();
		        GEO_MAG clsGEO_MAG = new GEO_MAG();
		        clsLiveMufCalcs clsMUF_CALCS = new clsLiveMufCalcs();
		        IMAGE_THINGS clsimg = new IMAGE_THINGS();
			
		        Bitmap myBitmap = null;
		        if (pctMapping.Image == null)
		        {
		            myBitmap = clsimg.TRANSPARENT_BITMAP(pctMapping.Width, pctMapping.Height);
		        }
		        else
		        {
		            myBitmap = new Bitmap(pctMapping.Image);
		        }
				
		        // The equator is drawn onto the copy through this Graphics, and the copy is then
		        // shown in place of the old image.
		        Graphics myGraphics = Graphics.FromImage(myBitmap);
		        LINES_CIRCLES_AND_SQUARES clsDrawing = new LINES_CIRCLES_AND_SQUARES();
				
		        GET_CLASS(clsMap_Type.strMapType);
				
		        string txt;
		        double dblYear = 0.0;
		        // The start date and time boxes plus ":00" seconds give the date used for the
		        // field model. If that text is not a valid date, the current UTC time is used
		        // instead.
		        txt = txtDateStart.Text + " " + txtTimeStart.Text + ":00";
		        if (STRING_THINGS.IS_DATE(txt))
		        {
		            dblYear = clsMUF_CALCS.DATE_TO_DEC_YEAR(Convert.ToDateTime(txt));
		        }
		        else
		        {
		            dblYear = clsMUF_CALCS.DATE_TO_DEC_YEAR(DateTime.UtcNow);
		        }
				
		        // The map centre comes from the centre locator, and the size from the bitmap being
		        // drawn on.
		        clsIonosphere.GEO_EQUATOR(dblYear, clsMapAll.cboLayerHeight, myBitmap.Width, myBitmap.Height, clsMapAll.intZoomLevel, clsMUF_CALCS.CALCULATE_LATITUDE(clsMapAll.strCentreLoc), clsMUF_CALCS.CALCULATE_LONGITUDE(clsMapAll.strCentreLoc), myGraphics, clsMapAll);
				
		        // The copy is shown before its Graphics is disposed. Assigning a new 1x1 bitmap to
		        // the local variable and disposing it leaves the shown bitmap alone.
		        pctMapping.Image = myBitmap;
		        myGraphics.Dispose();
		        myBitmap = new Bitmap(1, 1);
		        myBitmap.Dispose();
		    }
		    catch (Exception ex)
		    {
		        ERROR_THINGS clserr = new ERROR_THINGS();
		        clserr.ERR_HND("map.mnuGeoEquator_Click( " + ex.ToString() + ")");
		    }
		    finally
		    {
		        boolMapReadyForSpots = true;
		        this.Cursor = Cursors.Default;
		    }
		}

	    // Plot the geo north pole
	    private void mnuNorthPole_Click(global::System.Object sender, global::System.EventArgs e)
		{
		    try
		    {
		        DRAW_POLE("North");
		    }
		    catch
		    {
		    }
		}

	    // Plot the geo south pole
	    private void mnuSouthPole_Click(global::System.Object sender, global::System.EventArgs e)
		{
		    try
		    {
		        DRAW_POLE("South");
		    }
		    catch
		    {
		    }
		}

	    // Generalised to find either pole
	    private void DRAW_POLE(string What_pole)
		{
		    // Spots are held off from before the try until the finally, and that covers the time
		    // the result message box stays open.
		    boolMapReadyForSpots = false;
		    try
		    {
		        this.Cursor = Cursors.WaitCursor;

		        double magLat = 0.0;
		        double magLon = 0.0;
		        double magDip = 0.0;
			
		        GEO_MAG clsGeo_mag = new GEO_MAG();
		        clsLiveMufCalcs clsMUF_CALCS = new clsLiveMufCalcs();
		        IMAGE_THINGS clsImg_thngs = new IMAGE_THINGS();
		        XY_CONVERSIONS clsXyconv = new XY_CONVERSIONS();
		        TEXT_FOR_MAPS clsTxtformaps = new TEXT_FOR_MAPS();
			
		        Bitmap myBitmap = null;
		        if (pctMapping.Image == null)
		        {
		            myBitmap = clsImg_thngs.TRANSPARENT_BITMAP(pctMapping.Width, pctMapping.Height);
		        }
		        else
		        {
		            myBitmap = new Bitmap(pctMapping.Image);
		        }
				
		        Graphics myGraphics = Graphics.FromImage(myBitmap);
		        GET_CLASS(clsMap_Type.strMapType);
				
		        string firstColon;
		        double myYear = 0.0;
		        // The year is chosen as in mnuGeoEquator_Click: the start date and time if they
		        // parse, otherwise the current UTC time.
		        firstColon = txtDateStart.Text + " " + txtTimeStart.Text + ":00";
		        if (STRING_THINGS.IS_DATE(firstColon))
		        {
		            myYear = clsMUF_CALCS.DATE_TO_DEC_YEAR(Convert.ToDateTime(firstColon));
		        }
		        else
		        {
		            myYear = clsMUF_CALCS.DATE_TO_DEC_YEAR(DateTime.UtcNow);
		        }
				
		        // Any value other than "north" in any letter case is treated as the south pole.
		        // FIND_POLE returns latitude, longitude and dip through its ref arguments.
		        if (What_pole.ToUpper() == "NORTH")
		        {
		            clsGeo_mag.FIND_POLE(myYear, 0, true, 15, ref magLat, ref magLon, ref magDip); // alt not required for mapping
		        }
		        else
		        {
		            clsGeo_mag.FIND_POLE(myYear, 0, false, 15, ref magLat, ref magLon, ref magDip);// alt not required for mapping
		        }
			
		        // The pole position becomes a pixel point using the picture box size, the centre
		        // locator and the zoom level.
		        PointF ptPole = clsXyconv.LATLON_CONVERT_TO_XY_PT(magLat, magLon, clsMUF_CALCS.CALCULATE_LATITUDE(clsMapAll.strCentreLoc), clsMUF_CALCS.CALCULATE_LONGITUDE(clsMapAll.strCentreLoc), clsMapAll.intZoomLevel, pctMapping.Width, pctMapping.Height);
		        // A small "X" and a large first letter ("N" or "S") are drawn centred on the same
		        // point.
		        clsTxtformaps.PICTURE_WRITE_TEXT_MID_CENTERED(ptPole, "X", Color.Black, "Arial", 10, ref myGraphics);
		        clsTxtformaps.PICTURE_WRITE_TEXT_MID_CENTERED(ptPole, What_pole.ToUpper().Substring(0, 1), Color.Black, "Arial", 22, ref myGraphics);
					
		        pctMapping.Image = myBitmap;
                myGraphics.Dispose();
		        myBitmap = new Bitmap(1, 1);
		        myBitmap.Dispose();
		        // Latitude and longitude are multiplied by 57.29577951308232, which turns radians
		        // into degrees, and shown with six decimals. The locator is computed by the form's
		        // clsMUF_CALCS field, not the local of the same name, from the unconverted values.
		        MessageBox.Show(clsMUF_CALCS.DEC_YEAR_TO_DATE(myYear).ToLongDateString() + " - Geo " + What_pole + " Pole" + STRING_THINGS.GetVb_CrLf + "Lat " + (STRING_THINGS.NUMBER_TO_STR(magLat * 57.29577951308232, "0.000000") + (", lon " + (STRING_THINGS.NUMBER_TO_STR(magLon * 57.29577951308232, "0.000000") + (STRING_THINGS.GetVb_CrLf + "(Locator " + (this.clsMUF_CALCS.CALCULATE_LOCATOR(magLat, magLon, 12) + (", dip angle " + (magDip.ToString() + ")"))))))), "Geomagnetic " + What_pole + " Pole", MessageBoxButtons.OK);
		    }
		    catch (Exception ex)
		    {
		        ERROR_THINGS clserr = new ERROR_THINGS();
		        clserr.ERR_HND("map.DRAW_POLE( " + ex.ToString() + ")");
		    }
		    finally
		    {
		        this.Cursor = Cursors.Default;
		        boolMapReadyForSpots = true;
		    }
		}

	    // Clear orange pins  from clicking on map before showing connections between
	    private void mnuClearScatter_Click(global::System.Object sender, global::System.EventArgs e)
		{
		    try
		    {
		        // Sets the stored click position to zero and resets the click flag, so no earlier
		        // point is kept for the scatter connections.
		        TT_MapLat = 0;
		        TT_MapLon = 0;
		        TT_CountClick = false;
		    }
		    catch
		    {
		    }
		}

	    // Export Google files for DXCC mapping
	    private void mnuGoogleDxcc_Click(global::System.Object sender, global::System.EventArgs e)
		{
		    try
		    {
		        GOOGLE_MAP clsGoogleMap = new GOOGLE_MAP();
				
		        // The DXCC export is called twice, once with each flag value, before the export
		        // folder is reported.
		        clsGoogleMap.CREATE_DXCC_FILES(clsMapAll, clsMap_Type,true);
		        clsGoogleMap.CREATE_DXCC_FILES(clsMapAll, clsMap_Type, false);
		        MessageBox.Show("Files Exported to folder " + clsMapAll.txtGooglePath, "", MessageBoxButtons.OK);
				
		    }
		    catch (Exception ex)
		    {
		        ERROR_THINGS clserr = new ERROR_THINGS();
		        clserr.ERR_HND("map.mnuGoogleDXCC_Click( " + ex.ToString() + ")");
		    }
		}

	    // map astronomical detail
	    private void mnuAstro_Click(global::System.Object sender, global::System.EventArgs e)
		{
		    try
		    {
		        // The menu text holds a two-character number, a separator and then the object
		        // name, so "07 Moon" gives number 7 and name "Moon". If the number fails to parse,
		        // the name is already set but SET_CLASS is never reached.
		        string txt = (sender as ToolStripMenuItem).Text;
		        GET_CLASS(clsMap_Type.strMapType);
		        clsMapAll.objectName = txt.Substring(3).Trim();
		        clsMapAll.objectNumber = Convert.ToInt32(txt.Substring(0, 2).Trim());
		        SET_CLASS(clsMap_Type.strMapType);

		        // On the date map the choice is only stored; no detail text is published and no
		        // redraw is flagged.
		        if (clsMap_Type.strMapType == "DATE_MAP")
		        {
		            return;
		        }

		        ASTRO_MAPPING clsastro = new ASTRO_MAPPING();
		        // The astro detail text for the current UTC time is sent to "MAIN", and the map is
		        // marked for a refresh.
		        publish_data.Raise_FORM_DATA(clsastro.GET_ASTRO_DETAIL_TEXT(clsMapAll, DateTime.UtcNow), "MAIN", "", "", 0.0);
		        blnNewSpotsArrived = true;
		    }
		    catch
		    {
		    }
		}

	    // launch mapping settings
	    private void mnuAstroSettings_Click(global::System.Object sender, global::System.EventArgs e)
		{
		    try
		    {
		        FORM_LOADERS clsForm_loader = new FORM_LOADERS();
		        // Current settings are stored first, so the settings screen opened on the "Astro"
		        // node sees this map's values.
		        SET_CLASS(clsMap_Type.strMapType);
		        clsForm_loader.MENU_NODE_SELECT(clsMap_Type.MapNode1, "Astro", true);
		    }
		    catch
		    {
		    }
		}

	    // launch mapping settings
	    private void mnuHfMufSettings_Click(global::System.Object sender, global::System.EventArgs e)
		{
		    try
		    {
		        FORM_LOADERS clsForm_loader = new FORM_LOADERS();
		        // Stores the settings, as mnuAstroSettings_Click does, before opening the "HfMUF"
		        // node.
		        SET_CLASS(clsMap_Type.strMapType);
		        clsForm_loader.MENU_NODE_SELECT(clsMap_Type.MapNode1, "HfMUF", true);
		    }
		    catch
		    {
		    }
		}

	    // Map programs currently stored hf muf paths
	    // hf muf draw
	    private void mnuHfMufPlot_Click(global::System.Object sender, global::System.EventArgs e)
		{
		    try
		    {
		        // Starts job 10 on a copy of the image, or on a transparent bitmap when there is
		        // none.
		        IMAGE_THINGS picthings = new IMAGE_THINGS();
		        if (pctMapping.Image == null)
		        {
		            imgTemp = picthings.TRANSPARENT_BITMAP(pctMapping.Width, pctMapping.Height);
		            START_THREAD(10);
		        }
		        else
		        {
		            imgTemp = new Bitmap(pctMapping.Image);
		            START_THREAD(10);
		        }
		    }
		    catch
		    {
		    }
		}

	    // Map programs currently stored hf muf paths
	    // hf muf draw
	    private void mnuHfMufValuesPlot_Click(global::System.Object sender, global::System.EventArgs e)
		{
		    // Starts job 11 the same way. This handler has no try, so any exception goes to the
		    // form's normal event error handling.
		    IMAGE_THINGS picthings = new IMAGE_THINGS();
		    if (pctMapping.Image == null)
		    {
		        imgTemp = picthings.TRANSPARENT_BITMAP(pctMapping.Width, pctMapping.Height);
		        START_THREAD(11);
		    }
		    else
		    {
		        imgTemp = new Bitmap(pctMapping.Image);
		        START_THREAD(11);
		    }
		}

	    // hf muf draw
	    private void mnuHfMufColourPlot_Click(global::System.Object sender, global::System.EventArgs e)
		{
		    // Starts job 12 the same way, also without a try.
		    IMAGE_THINGS picthings = new IMAGE_THINGS();
		    if (pctMapping.Image == null)
		    {
		        imgTemp = picthings.TRANSPARENT_BITMAP(pctMapping.Width, pctMapping.Height);
		        START_THREAD(12);
		    }
		    else
		    {
		        imgTemp = new Bitmap(pctMapping.Image);
		        START_THREAD(12);
		    }
		}

	    // load up hf muf paths
	    private void LOAD_PLOTS_FOR_HF_MUF_PATHS()
		{
		    try
		    {
		        // Draws the stored path plots into imgTemp by reference, then shows imgTemp as the
		        // foreground image through Invoke without a refresh.
		        boolMapReadyForSpots = false;
                GET_CLASS(clsMap_Type.strMapType);

		        F2_MAPPING clsF2 = new F2_MAPPING();
		        clsF2.LOAD_PLOTS_FOR_HF_MUF_PATHS_RAW(clsMapAll, ref imgTemp, fDate, pbSize, fMuf);

                this.Invoke(new enableupdate_IMG_THREADLESS(update_IMG_THREADLESS), new object[] { imgTemp, false, false });
		    }
		    catch
		    {
		    }
		    finally
		    {
		        try
		        {
		            // In the finally the caption is set back to its fixed title, spots are allowed
		            // again and FlushMemory(0) is called, even when plotting failed.
		            this.Invoke(new FORM_THINGS.enableupdate_formtext(clsFORM_THINGS.update_formtext), new object[] { this, "Live MUF Mapping by Sam Carter" });
		            boolMapReadyForSpots = true;
		            MemoryManagement clsMemory = new MemoryManagement();
		            clsMemory.FlushMemory(0);
		        }
		        catch
		        {
		        }
		    }
		}

	    // load up hf muf paths with colours
	    private void LOAD_PLOTS_FOR_HF_MUF_COLOURS()
		{
		    try
		    {
		        boolMapReadyForSpots = false;
                GET_CLASS(clsMap_Type.strMapType);

		        F2_MAPPING clsF2 = new F2_MAPPING();
		        // Same flow as the path plots, but VALUES_RAW is passed true here and false in
		        // LOAD_PLOTS_FOR_HF_MUF_VALUES. The MUF argument is not passed.
		        clsF2.LOAD_PLOTS_FOR_HF_MUF_VALUES_RAW(clsMapAll, ref imgTemp, true, fDate, pbSize);

                this.Invoke(new enableupdate_IMG_THREADLESS(update_IMG_THREADLESS), new object[] { imgTemp, false, false });
		    }
		    catch
		    {
		    }
		    finally
		    {
		        try
		        {
		            this.Invoke(new FORM_THINGS.enableupdate_formtext(clsFORM_THINGS.update_formtext), new object[] { this, "Live MUF Mapping by Sam Carter" });
		            boolMapReadyForSpots = true;
		            MemoryManagement clsMemory = new MemoryManagement();
		            clsMemory.FlushMemory(0);
		        }
		        catch
		        {
		        }
		    }
		}

	    // load up hf muf paths with values
	    private void LOAD_PLOTS_FOR_HF_MUF_VALUES()
		{
		    try
		    {
		        boolMapReadyForSpots = false;
                GET_CLASS(clsMap_Type.strMapType);

		        F2_MAPPING clsF2 = new F2_MAPPING();
		        // Passes false to VALUES_RAW; the finally below is the same as in the other two
		        // plot loaders.
		        clsF2.LOAD_PLOTS_FOR_HF_MUF_VALUES_RAW(clsMapAll, ref imgTemp, false, fDate, pbSize);
			
		        this.Invoke(new enableupdate_IMG_THREADLESS(update_IMG_THREADLESS), new object[]{ imgTemp, false, false});
		    }
		    catch
		    {
		    }
		    finally
		    {
		        try
		        {
		            this.Invoke(new FORM_THINGS.enableupdate_formtext(clsFORM_THINGS.update_formtext), new object[] { this, "Live MUF Mapping by Sam Carter" });
		            boolMapReadyForSpots = true;
		            MemoryManagement clsMemory = new MemoryManagement();
		            clsMemory.FlushMemory(0);
		        }
		        catch
		        {
		        }
		    }
		}

	    // Update image without threads - mainly f2 map paths
	    private void update_IMG_THREADLESS(Bitmap imgData, bool is_back, bool refresh)
		{
		    try
		    {
		        // A background image is first converted to 24-bit RGB. The old background or
		        // foreground is disposed before being replaced, so imgData must not be the bitmap
		        // already shown.
		        if (is_back)
		        {
		            const System.Drawing.Imaging.PixelFormat pixFormat = System.Drawing.Imaging.PixelFormat.Format24bppRgb;
		            IMAGE_THINGS clsImage = new IMAGE_THINGS();
		            imgData = clsImage.CONVERT_PNG(ref imgData, pixFormat);
			
		            if (!(pctMapping.BackgroundImage == null))
		            {
		                pctMapping.BackgroundImage.Dispose();
		                pctMapping.BackgroundImage = null;
		                GC.Collect();
		            }
		            pctMapping.BackgroundImage = imgData;
		        }
		        else
		        {
		            if (!(pctMapping.Image == null))
		            {
		                pctMapping.Image.Dispose();
		                pctMapping.Image = null;
		                GC.Collect();
		            }
		            pctMapping.Image = imgData;
		        }
				
		        if (imgData != null)
		        {
		            imgData = new Bitmap(1, 1);
		            imgData.Dispose();
		            imgData = null;
		            GC.Collect();
		        }
				
		        // Refresh forces an immediate repaint; otherwise the control repaints whenever
		        // Windows asks.
		        if (refresh)
		        {
		            pctMapping.Refresh();
		            GC.Collect();
		        }
		    }
		    catch (Exception ex)
		    {
		        ERROR_THINGS clserr = new ERROR_THINGS();
		        clserr.ERR_HND("update_PICBOX_THREADLESS(" + ex.ToString() + ")");
		    }
		}

        // Resize the picture box, depending on zoom level
        private void PIC_ZOOM(Size fmSize, float zoom, int drawdistance, int maxsize)
		{
		    try
		    {
		        // The picture box becomes a square whose side comes from RESIZE_PICTURE_TO_ZOOM.
		        pctMapping.Size = RESIZE_PICTURE_TO_ZOOM(fmSize.Width, fmSize.Height, zoom, drawdistance, maxsize);
		    }
		    catch (Exception ex)
		    {
		        ERROR_THINGS clserr = new ERROR_THINGS();
		        clserr.ERR_HND("PIC_ZOOM(" + ex.ToString() + ")");
		    }
		}

	    // resize picture box accord to distance and zoom level
	    private Size RESIZE_PICTURE_TO_ZOOM(int fWidth, int fHeight, float zoomlevel, int intDrawDistance, int maxsize)
		{
		    try
		    {
		        // The side is the draw distance times the fixed factor times the zoom, capped at
		        // maxsize. If the result is smaller than the form's width or height, it is raised
		        // to the larger of the two. For example, 10000 with zoom 2 gives 1835.53, which
		        // becomes 1836 when under both limits; zoom 0.5 gives 458.88, which becomes 800 on
		        // an 800x600 form.
		        double dblSize = intDrawDistance * 0.091776348 * Convert.ToSingle(zoomlevel);

		        // When the cap applies, the form-size check is skipped, so a maxsize smaller than
		        // the form gives a square smaller than the form.
		        if (dblSize > maxsize)
		        {
		            dblSize = maxsize;
		        }
		        else if (Convert.ToInt32(dblSize) < fWidth | Convert.ToInt32(dblSize) < fHeight)
		        {
		            if (fHeight >= fWidth)
		            {
		                dblSize = fHeight;
		            }
		            else
		            {
		                dblSize = fWidth;
		            }
		        }
				
		        return new Size(Convert.ToInt32(dblSize), Convert.ToInt32(dblSize));
		    }
		    catch (Exception ex)
		    {
		        ERROR_THINGS clserr = new ERROR_THINGS();
		        clserr.ERR_HND("RESIZE_PICTURE_TO_ZOOM(" + ex.ToString() + ")");
				
		        // If the calculation throws, a 100x100 size is returned after the error is logged.
		        return new Size(100, 100);
		    }
		}

	    // Change the spotting frequency and refresh display
	    private void ctrl_freqs_Click(global::System.Object sender, global::System.EventArgs e)
		{
		    try
		    {
		        // The chosen frequency text becomes both the menu caption and the stored spot
		        // frequency, and it is saved before the refresh is flagged.
		        MnuFreqList.Text = (sender as ToolStripMenuItem).Text;
		        clsMapAll.strSpotFreq = MnuFreqList.Text;
		        SET_CLASS(clsMap_Type.strMapType);
		        blnNewSpotsArrived = true;
		    }
		    catch
		    {
		    }
		}


        #endregion

        #region Mapping and drawing on the maps

        // reset map zoom level and redraw the map
        private void mnuResetZoom_Click(global::System.Object sender, global::System.EventArgs e)
	    {
	        try
	        {
	            // The stored zoom is set to 2.0, then Zoom_Level(1) is called and the whole map
	            // redrawn.
	            clsMapAll.intZoomLevel = 2.0f;

	            Zoom_Level(1);
	            mnuDrawMap_Click(null, null);
	        }
	        catch
	        {
	        }
	    }

	    private void lblDate_Click(global::System.Object sender, global::System.EventArgs e)
	    {
	        try
	        {
	            // Today's UTC date goes into both the start and finish date boxes, and the times
	            // cover the whole day, 00:00 to 23:59.
	            txtDateStart.Text = clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow, "-", " ", ":", false);
	            txtDateFinish.Text = txtDateStart.Text;
	            txtTimeStart.Text = "00:00";
	            txtTimeFinish.Text = "23:59";
	        }
	        catch
	        {
	        }
	    }

	    private void lblDtFinish_Click(global::System.Object sender, global::System.EventArgs e)
	    {
	        try
	        {
	            // Same as lblDate_Click: the single-range boxes are set to the whole of today.
	            txtDateStart.Text = clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow, "-", " ", ":", false);
	            txtDateFinish.Text = txtDateStart.Text;
	            txtTimeStart.Text = "00:00";
	            txtTimeFinish.Text = "23:59";
	        }
	        catch
	        {
	        }
	    }

	    private void lblDtSt_Click(global::System.Object sender, global::System.EventArgs e)
	    {
	        try
	        {
	            // The multi-range boxes get the first 10 characters of the date text built with
	            // the true flag. If the text is shorter than 10, Substring throws and the empty
	            // catch leaves the boxes unchanged.
	            txtDateMultiStart.Text = clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow, "-", " ", ":", true).Substring(0, 10);
	            txtDateMultiFinish.Text = txtDateMultiStart.Text;
	            txtTimeStartMulti.Text = "00:00";
	            txtTimeFinishMulti.Text = "23:59";
	        }
	        catch
	        {
	        }
	    }

	    private void lblDtFin_Click(global::System.Object sender, global::System.EventArgs e)
	    {
	        try
	        {
	            // Same as lblDtSt_Click for the multi-range date and time boxes.
	            txtDateMultiStart.Text = clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow, "-", " ", ":", true).Substring(0, 10);
	            txtDateMultiFinish.Text = txtDateMultiStart.Text;
	            txtTimeStartMulti.Text = "00:00";
	            txtTimeFinishMulti.Text = "23:59";
	        }
	        catch
	        {
	        }
	    }

	    // Draw a test line between the two entered locators
	    private void cmdTestDrawLine_Click(global::System.Object sender, global::System.EventArgs e)
	    {
	        try
	        {
	            // The line between the two trimmed locators is built as an image and drawn at 0,0
	            // over a copy of the current map.
	            IMAGE_THINGS clsimg = new IMAGE_THINGS();
	            GET_CLASS(clsMap_Type.strMapType);

	            boolMapReadyForSpots = false;

	            Bitmap myBitmap = null;
	            if (pctMapping.Image == null)
	            {
	                myBitmap = clsimg.TRANSPARENT_BITMAP(pctMapping.Width, pctMapping.Height);
	            }
	            else
	            {
	                myBitmap = new Bitmap(pctMapping.Image);
	            }
				
	            Graphics myGraphics = Graphics.FromImage(myBitmap);
	            LINES_CIRCLES_AND_SQUARES clsDrawing = new LINES_CIRCLES_AND_SQUARES();

	            myGraphics.DrawImage(clsDrawing.USER_DRAW_LINE(txtLoc1.Text.Trim(), txtLoc2.Text.Trim(), pctMapping.Width, pctMapping.Height, clsMapAll.strCentreLoc, clsMapAll.intZoomLevel, clsMapAll.lblMappingLineYourPathColour, clsMapAll.lblMappingPointCentreColour, clsMapAll.lblMappingPointYourPathColour, clsMapAll), 0, 0);
				
                pctMapping.Image = myBitmap;
	            myGraphics.Dispose();
	            myBitmap = new Bitmap(1, 1);
	            myBitmap.Dispose();

	            // Spots are allowed again both after success and in the catch, because this method
	            // has no finally.
	            boolMapReadyForSpots = true;
	        }
	        catch
	        {
	            boolMapReadyForSpots = true;
	        }
	    }


        #endregion
    }
}
