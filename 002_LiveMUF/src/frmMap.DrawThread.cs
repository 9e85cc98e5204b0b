/*
 * Builds and refreshes the map form's images from background threads and handles the map's menu
 * commands. START_THREAD turns a numeric job code into a background thread stored in
 * thrLoadMainMap, and refuses new work while that thread is alive: code 1 then schedules a retry
 * and code 2 raises a wait flag. REPAINT_THREAD resizes for the current zoom and calls
 * DRAW_MAIN_MAP. DRAW_MAIN_MAP sets SHARED_MAPPING.boolUserDrawMap while it builds the bitmap,
 * hands each image to the UI thread through Invoke, and finally sets blnNewSpotsArrived so spot
 * drawing starts afresh. Menu handlers read and write the shared clsMapAll settings between
 * GET_CLASS and SET_CLASS calls and toggle boolMapReadyForSpots around image copies.
 */
using System;
using System.Diagnostics;
using System.Data.SQLite;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

namespace Live_MUF
{
	public partial class frmMap : System.Windows.Forms.Form
	{
        // SPOTS THREAD
        private void REPAINT_THREAD()
        {
            // Created before the outer try so that all three nested catch blocks can report
            // through it; each catch stays silent once meClosing is set, so errors raised while
            // the form shuts down are not reported.
            ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
            try
            {
                // CHECK INITIAL FORM
                GET_CLASS(clsMap_Type.strMapType);
                // Reading WindowState from this worker thread is wrapped on its own, so a failure
                // here does not stop the draw. A minimized form ends the job without drawing
                // anything.
                try
                {
                    if (WindowState == FormWindowState.Minimized) { return; }
                }
                catch { }

                try
                {
                    // Drawing waits until the shared mapping array is loaded; until then only the
                    // form text changes, and a later draw request must be made.
                    if (SHARED_MAPPING.clsMappingData.mapping_array_loaded == true)
                    {
                        try
                        {
                            // Prevent Map Redraw whilst other threads are packing into memory.
                            if (SHARED_MAPPING.boolUserDrawMap == false)
                            {
                                // SET FORM AND RESIZE
                                this.Invoke(new enableupdate_PIC_ZOOM(PIC_ZOOM), 
                                    new object[] { fmSize, clsMapAll.intZoomLevel, clsMapAll.intDrawDistance, clsMapAll.intMapSizeLimit });
                                // pbSize is worked out here with the same arguments just passed to
                                // PIC_ZOOM, because DRAW_MAIN_MAP sizes both its transparent
                                // overlay and the generated map from pbSize and must see the new
                                // value.
                                pbSize = RESIZE_PICTURE_TO_ZOOM(fmSize.Width, fmSize.Height, clsMapAll.intZoomLevel, clsMapAll.intDrawDistance, clsMapAll.intMapSizeLimit);
                                // TEXT
                                this.Invoke(new FORM_THINGS.enableupdate_formtext(clsFORM_THINGS.update_formtext), new object[] { this, "Drawing map / spots......" });
                                // DRAW THE MAP
                                DRAW_MAIN_MAP();
                            }
                        }
                        catch (Exception ex) { if (!meClosing) { clsERROR_THINGS.ERR_HND("map_repaint_all_map_1(" + ex.ToString() + ")"); } }
                    }
                    else
                    {
                        // LET THE PUBLIC KNOW WE ARE LOADING
                        this.Invoke(new FORM_THINGS.enableupdate_formtext(clsFORM_THINGS.update_formtext), new object[] { this, "Main map Still Loading, please wait..." });
                    }
                }
                catch (Exception ex) { if (!meClosing) { clsERROR_THINGS.ERR_HND("map_repaint_all_map_2(" + ex.ToString() + ")"); } }
            }
            catch (Exception ex) { if (!meClosing) { clsERROR_THINGS.ERR_HND("map_repaint_all_map_3(" + ex.ToString() + ")"); } }
        }
        /// <summary>
        /// SET_CLASS is called with the current map type before the Settings node is selected, so
        /// the settings view works from this map's current values; any exception is swallowed.
        /// </summary>
        private void mnuSettings_Click(object sender, System.EventArgs e)
        {
            try
            {
                FORM_LOADERS clsFORM_LOADERS = new FORM_LOADERS();
                SET_CLASS(clsMap_Type.strMapType);
                clsFORM_LOADERS.MENU_NODE_SELECT(clsMap_Type.MapNode1, "Settings", true);
            }
            catch { }
        }
        /// <summary>
        /// Called only through Invoke from DRAW_MAIN_MAP, so ChkWidth and ChkHeight are written on
        /// the UI thread with the picture size used for the draw.
        /// </summary>
        private void update_map_WH(int w, int h)
        {
            try
            {
                ChkWidth = w;
                ChkHeight = h;
            }
            catch { }

        }
        private void SET_HEADER()
        {
            try
            {
                // The first two characters of strMapType pick the title, so for example a type
                // starting "AU" gets the aurora title. A type shorter than two characters makes
                // Substring throw, and the empty catch then leaves the title unchanged, as does
                // any prefix not listed.
                String strMapFor = clsMap_Type.strMapType.Substring(0, 2);
                if (strMapFor == "ES")
                {
                    this.Invoke(new FORM_THINGS.enableupdate_formtext(clsFORM_THINGS.update_formtext),
                        new object[] {this, "Live MUF Mapping by Sam Miller"});
                }
                else if (strMapFor == "AU")
                {
                    this.Invoke(new FORM_THINGS.enableupdate_formtext(clsFORM_THINGS.update_formtext),
                        new object[] {this, "Live Aurora Mapping by Sam Miller, Aurora calculations by Alex Brown N0CALL"});
                }
                else if (strMapFor == "DA")
                {
                    this.Invoke(new FORM_THINGS.enableupdate_formtext(clsFORM_THINGS.update_formtext),
                        new object[] {this, "Live MUF Date Mapping by Sam Miller"});
                }
                else if (strMapFor == "FA")
                {
                    this.Invoke(new FORM_THINGS.enableupdate_formtext(clsFORM_THINGS.update_formtext),
                        new object[] {this, "Live MUF Mapping by Sam Miller (FAI Hotspots)"});
                }
                else if (strMapFor == "GE")
                {
                    // Only the generic title adds the full map type string, so each generic map
                    // type shows its own name in the caption.
                    this.Invoke(new FORM_THINGS.enableupdate_formtext(clsFORM_THINGS.update_formtext),
                        new object[] {this, "Live Generic Mapping by Sam Miller (" + clsMap_Type.strMapType + ")"});
                }
            }
            catch { }
        }
        /// <summary>
        /// Runs when the user confirms the save dialog that mnuSave_Click opens. Spot drawing is
        /// paused for the save and resumed in finally, so a failed save, for example when
        /// pctMapping.Image is null and the Bitmap copy throws, still re-enables spots.
        /// </summary>
        private void dlgSaveFile_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // MAIN MUF FUNCTION ONLY
            try
            {
                // boolMapReadyForSpots is cleared first, so that spot drawing holds off while the
                // background and overlay images are copied.
                boolMapReadyForSpots = false;
                // Fresh Bitmap copies of the background and overlay are passed. The dialog's
                // FilterIndex and FileName go straight through, together with the autosave width
                // and height settings.
                clsFILE_THINGS.SAVE_MAP(dlgSaveFile.FilterIndex, dlgSaveFile.FileName,
                    pctMapping.Width, pctMapping.Height, 
                    new Bitmap(pctMapping.BackgroundImage), 
                    new Bitmap(pctMapping.Image), 
                    false, 
                    clsMapAll.cboAutoSaveImageWidth, 
                    clsMapAll.cboAutoSaveImageHeight);
                
            }
            catch { }
            finally { 
		        // Restored whether or not the save succeeded.
		        boolMapReadyForSpots = true;
            }

        }
        private void mnuSave_Click(object sender, System.EventArgs e)
        {
            // MAIN MUF FUNCTION ONLY
            try
            {
                // The map node name is offered as the default file name; the save itself happens
                // in dlgSaveFile_FileOk after the user confirms.
                dlgSaveFile.FileName = clsMap_Type.MapNode1;
                dlgSaveFile.ShowDialog();
            }
            catch { }
        }
        private void mnuHideQraBox_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The toggle state is kept only in the menu caption, so this comparison and the
                // two captions set below must match exactly or the toggle stops working.
                if (mnuHideQraBox.Text == "Show QRA Box")
                {
                    // find the top left of the map and move the QRA BOX to it.
                    pnlSquares.Left = Convert.ToInt32(SystemInformation.HorizontalScrollBarThumbWidth / 2d);
                    // The panel sits half a scrollbar thumb in from the top-left corner;
                    // mnuShowSearch_Click uses the same offsets plus 120 pixels, so the two panels
                    // lie side by side.
                    pnlSquares.Top = Convert.ToInt32(SystemInformation.VerticalScrollBarThumbHeight / 2d);
                    pnlSquares.Visible = true;
                    mnuHideQraBox.Text = "Hide QRA Box";
                }
                else
                {
                    pnlSquares.Visible = false;
                    mnuHideQraBox.Text = "Show QRA Box";
                }
            }
            catch (Exception ex)
            {
                ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
                clsERROR_THINGS.ERR_HND("map.mnuHideQraBox_Click(" + ex.ToString() + ")");
            }

        }
        /// <summary>
        /// Flattens the background map and the spots overlay into one bitmap and puts it on the
        /// clipboard, with the busy cursor shown and boolMapReadyForSpots cleared while it works;
        /// finally restores both, even after an error.
        /// </summary>
        private void mnuCopy_Click(object sender, System.EventArgs e)
        {
            // MAIN MUF
            try
            {
                this.Cursor = System.Windows.Forms.Cursors.AppStarting;

                boolMapReadyForSpots = false;

                PictureBox pctMapCopy = new PictureBox();

                // MASTER IMAGE FOR PICTUREBOX
                Bitmap bmpMap = new Bitmap(pctMapping.Width, pctMapping.Height);
                // The same bmpMap is both BackgroundImage and Image of the temporary picture box,
                // so whatever grMap draws into it is what gets copied.
                Graphics grMap = System.Drawing.Graphics.FromImage(bmpMap);

                // SET STARTER TEMPLATE FOR COPY
                pctMapCopy.BackgroundImage = bmpMap;
                pctMapCopy.Image = bmpMap;

                // DRAW MASTER PICTURE FROM PICTURE BOX ON TO PICTUREBOX02 BACKIMG
                grMap.DrawImage(pctMapping.BackgroundImage, 0, 0);

                // IS THERE AN IMAGE IN THE IMAGEBOX? IF SO OVERWRITE OTHERWISE SKIP
                if (pctMapping.Image != null)
                {
                    // The overlay is drawn second at the same origin, so spots sit on top of the
                    // background map and its transparent areas let the map show through.
                    grMap.DrawImage(pctMapping.Image, 0, 0);
                }
                // The true argument to Clipboard.SetDataObject below asks for the image to stay on
                // the clipboard after the application exits.
                pctMapCopy.Refresh();

                // SEND TO CLIPBOARD
                System.Windows.Forms.Clipboard.SetDataObject(pctMapCopy.Image, true);

                // destroy pctMapCopy.Image then instantiate it again - to clean memory
                pctMapCopy = null;
                grMap.Dispose();
                bmpMap = new Bitmap(1, 1);
                grMap = null;
                bmpMap.Dispose();
                bmpMap = null;

                // Also set again in finally, so an exception between here and the copy cannot
                // leave spot drawing blocked.
                boolMapReadyForSpots = true;

            }
            catch (Exception ex)
            {
                ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
                clsERROR_THINGS.ERR_HND("map.mnuCopy_Click(" + ex.ToString() + ")");

            }
            finally
            {
                try
                {
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                    boolMapReadyForSpots = true;
                }
                catch { }

            }


        }
        private void mnuShowSearch_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Same caption-based toggle as the QRA box; the panel is placed 120 pixels to the
                // right of the QRA box position so both can be shown at once.
                if (mnuShowSearch.Text == "Show Search")
                {
                    // pnlMapByDate LEFT & TOP
                    pnlMapByDate.Left = Convert.ToInt32(SystemInformation.HorizontalScrollBarThumbWidth / 2d) + 120;
                    pnlMapByDate.Top = Convert.ToInt32(SystemInformation.VerticalScrollBarThumbHeight / 2d);
                    pnlMapByDate.Visible = true;
                    mnuShowSearch.Text = "Hide Search";
                }
                else
                {
                    pnlMapByDate.Visible = false;
                    mnuShowSearch.Text = "Show Search";
                }
            }
            catch (Exception ex)
            {
                ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
                clsERROR_THINGS.ERR_HND("map.mnuShowSearch_Click(" + ex.ToString() + ")");
            }

        }
        /// <summary>
        /// Called from REPAINT_THREAD and, with sun tracking on, from START_THREAD. It raises
        /// boolUserDrawMap, clears the spots overlay, gets a base bitmap either from the saved map
        /// file or by generating it, shows it, and optionally centres the scroll position. It then
        /// lowers boolUserDrawMap and sets boolMapReadyForSpots. The finally block always clears
        /// blnLoadPictureFile, resets the cursor, updates the header and sets blnNewSpotsArrived.
        /// </summary>
        private void DRAW_MAIN_MAP()
        {
            // Both helpers are created before the outer try, so the outer catch and the finally
            // can use them.
            ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
            IMAGE_THINGS clsIMAGE_THINGS = new IMAGE_THINGS();
            try
            {
                // MASTER DRAWING FUNCTION - TURN OFF SPOTS DRAWING HERE
                try { SHARED_MAPPING.boolUserDrawMap = true; }
                catch (Exception ex) { if (!meClosing) { clsERROR_THINGS.ERR_HND("map.DRAW_MAIN_MAP01(" + ex.ToString() + ")"); } }

                // The try that follows keeps its own catch, so a failed draw still reaches the
                // lines that clear boolUserDrawMap and set boolMapReadyForSpots.
                Bitmap mapbitmap = null;

                try
                {
                    // CHANGE CURSOR TO BUSY
                    this.Invoke(new FORM_THINGS.enableupdate_cursor(clsFORM_THINGS.update_Cursor),
                        new object[] { this, Cursors.AppStarting });

                    try
                    {
                        // This is required to clear the spots when a map is reloaded
                        Bitmap tempmapbitmap = clsIMAGE_THINGS.TRANSPARENT_BITMAP(pbSize.Width, pbSize.Height);
                        // An empty transparent overlay of pbSize replaces the current one first,
                        // so spots from the previous map do not stay on screen over the new map.
                        this.Invoke(new enableupdate_IMG_THREADLESS(update_IMG_THREADLESS), new object[] { tempmapbitmap, false, false });
                        tempmapbitmap = new Bitmap(1, 1);
                        tempmapbitmap.Dispose();
                        tempmapbitmap = null;
                    }
                    catch { }

                    // blnLoadPictureFile makes this draw reuse the map image already saved on disk
                    // instead of generating it; the finally block resets the flag, so only one
                    // draw is affected by each request.
                    if (blnLoadPictureFile == true)
                    {
                        this.Invoke(new enableupdate_map_WH(update_map_WH), new object[] { pbSize.Width, pbSize.Height });
                        // This is the same path that the save below writes to, so it reloads a map
                        // saved by an earlier draw.
                        mapbitmap = new Bitmap(FILE_THINGS.clsFILE_PATHS.strBaseMufPathMapping + clsMap_Type.strMapFileName);
                    }
                    else
                    {
                        // Generation uses pbSize, the centre locator converted to latitude and
                        // longitude, the zoom level, and the two line colours parsed from HTML
                        // colour strings, along with fixed numeric arguments and the whole
                        // clsMapAll settings object.
                        this.Invoke(new enableupdate_map_WH(update_map_WH), new object[] { pbSize.Width, pbSize.Height });

                        // INSTANTIATE mapbitmap
                        mapbitmap = new Bitmap(SHARED_MAPPING.clsMappingData.LOAD_ALL_MAP_DATAPOINTS(pbSize.Width, pbSize.Height, 
                            clsMUF_CALCS.CALCULATE_LATITUDE(clsMapAll.strCentreLoc), 
                            clsMUF_CALCS.CALCULATE_LONGITUDE(clsMapAll.strCentreLoc), 
                            clsMapAll.intZoomLevel, 
                            ColorTranslator.FromHtml(clsMapAll.lblMappingLineLocColour), 
                            ColorTranslator.FromHtml(clsMapAll.lblMappingLineGridColour), 
                            20, 10, 2, 1, clsMapAll));

                        // Linux always requires the temporary saved map.
                        try
                        {
                            // The single bars are non-short-circuit ORs, so all three conditions
                            // are evaluated. The map is saved when the window is forced to
                            // maximize, is maximized, or the program runs on Linux.
                            if ((FORM_THINGS.GetBufferFont.chkForceMaxWin == true | WindowState == FormWindowState.Maximized | is_linux))
                            {
                                // The file is written twice here: once directly on this worker
                                // thread and once through Invoke on the UI thread, each time with
                                // a fresh copy of mapbitmap and a 1 by 1 placeholder overlay.
                                clsFILE_THINGS.SAVE_MAP(1, FILE_THINGS.clsFILE_PATHS.strBaseMufPathMapping + clsMap_Type.strMapFileName,
                                    pbSize.Width, pbSize.Height, new Bitmap(mapbitmap), new Bitmap(1, 1), true, 0, 0);
                                this.Invoke(new FILE_THINGS.delegateSAVE_MAP(clsFILE_THINGS.SAVE_MAP), new object[]
                                {
                                    1, FILE_THINGS.clsFILE_PATHS.strBaseMufPathMapping + clsMap_Type.strMapFileName, pbSize.Width,
                                    pbSize.Height, new Bitmap(mapbitmap), new Bitmap(1, 1), true, 0, 0
                                });
                            }
                        }
                        catch { }
                    }

                    // The finished base map is handed to update_IMG_THREADLESS on the UI thread.
                    this.Invoke(new enableupdate_IMG_THREADLESS(update_IMG_THREADLESS), new object[] { mapbitmap, true, false });

                    // CENTRE THE MAP
                    if (clsMapAll.chkEnableScrollbars == true & meClosing == false)
                    {
                        // With a 3000 by 2000 map, a 1000 by 800 form and 17-pixel scrollbars, the
                        // position is (1500-500+17, 1000-400+17) = (1017, 617), which puts the map
                        // centre in view. X adds the vertical scrollbar's width and Y adds the
                        // horizontal scrollbar's height.
                        this.Invoke(new FORM_THINGS.enableupdate_scroll_Pos(clsFORM_THINGS.scroll_Pos),
                            new object[] { pnlMap, new Point(Convert.ToInt32((mapbitmap.Width / 2d) - (Width / 2d)) + SystemInformation.VerticalScrollBarWidth, Convert.ToInt32((mapbitmap.Height / 2d) - (Height / 2d)) + SystemInformation.HorizontalScrollBarHeight) });
                    }

                    // KILL mapbitmap
                    mapbitmap = new Bitmap(1, 1);
                    mapbitmap.Dispose();
                    mapbitmap = null;
                }
                catch (Exception ex) { if (!meClosing) { clsERROR_THINGS.ERR_HND("map.DRAW_MAIN_MAP03(" + ex.ToString() + ")"); } }

                // CLEAR SPOTS DRAW
                try
                {
                    // Lowering this flag lets REPAINT_THREAD draw again; it runs even when the
                    // drawing above failed, because that failure was caught in its own block.
                    SHARED_MAPPING.boolUserDrawMap = false;
                }
                catch (Exception ex) { if (!meClosing) { clsERROR_THINGS.ERR_HND("map.DRAW_MAIN_MAP04(" + ex.ToString() + ")"); } }

                // PUT THIS HERE - WE NO LONGER NEED TO CALL FROM MAIN GUI 
                try
                {
                    // Marks the map as ready for spots once the drawing steps above have run.
                    boolMapReadyForSpots = true;
                }
                catch (Exception ex) { if (!meClosing) { clsERROR_THINGS.ERR_HND("map.DRAW_MAIN_MAP05(" + ex.ToString() + ")"); } }
            }
            catch (Exception ex)
            {
                if (!meClosing)
                {
                    clsERROR_THINGS.ERR_HND("map.DRAW_MAIN_MAP06(" + ex.ToString() + ")");
                }
            }
            finally
            {
                try
                {
                    // The finally block runs after every outcome, so a failed file load cannot
                    // leave the next draw stuck reading the saved picture.
                    blnLoadPictureFile = false;

                    if (meClosing == false)
                    {
                        // The cursor is reset only while the form is open, since an Invoke on a
                        // closing form can fail.
                        this.Invoke(new FORM_THINGS.enableupdate_cursor(clsFORM_THINGS.update_Cursor),
                            new object[] { this, Cursors.Default });
                    }

                    // After FlushMemory, SET_HEADER restores the caption, replacing the "Drawing
                    // map" text set by REPAINT_THREAD.
                    MemoryManagement clsMemoryManagement = new MemoryManagement();
                    clsMemoryManagement.FlushMemory(2);

                    // SET THE NEW HEADER
                    SET_HEADER();

                    // ALL DONE - LET SPOTS KNOW
                    blnNewSpotsArrived = true; // To prevent ghosting of old spots in picturebox if spots != new spots
                }
                catch { }
            }
        }
        /// <summary>
        /// Clearing runs as job code 9 on thrLoadMainMap, so it is refused while another map job is
        /// alive and only the busy caption appears.
        /// </summary>
        private void mnuClear_Click(object sender, System.EventArgs e)
        {
            try
            {
                // THREAD THIS TO PREVENT LOCKING OF GUI LAYER
                START_THREAD(9);
            }
            catch (Exception ex)
            {
                ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
                clsERROR_THINGS.ERR_HND("map.mnuClear_Click(" + ex.ToString() + ")");
            }

        }
        /// <summary>
        /// Replaces the spots overlay with an empty transparent bitmap the size of pbSize, the same
        /// step DRAW_MAIN_MAP does before a redraw. Memory is flushed only when the user detail
        /// marks mono on Linux. blnNewSpotsArrived is set in finally even when clearing fails.
        /// </summary>
        private void CLEAR_SPOTS()
        {
            // MAIN MUF 
            try
            {
                IMAGE_THINGS clsIMAGE_THINGS = new IMAGE_THINGS();

                // This is required to clear the spots when a map is reloaded
                Bitmap tempmapbitmap = clsIMAGE_THINGS.TRANSPARENT_BITMAP(pbSize.Width, pbSize.Height);
                this.Invoke(new enableupdate_IMG_THREADLESS(update_IMG_THREADLESS), new object[] { tempmapbitmap, false, false });
                tempmapbitmap = new Bitmap(1, 1);
                tempmapbitmap.Dispose();
                tempmapbitmap = null;

                // VERY BUSY
                if (USER_THINGS.GetUserDetail.mono_linux)
                {
                    MemoryManagement clsMemoryManagement = new MemoryManagement();
                    clsMemoryManagement.FlushMemory(1);
                }

            }
            catch (Exception exx)
            {
                ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
                clsERROR_THINGS.ERR_HND("map.CLEAR_SPOTS(" + exx.ToString() + ")");
            }
            finally
            {
                blnNewSpotsArrived = true;
            }


        }
        /// <summary>
        /// Runs on thrDrawTry when a repaint request found the map busy. The 1st to 5th calls each
        /// wait 1.5 seconds and then press the draw menu on the UI thread, which goes back through
        /// START_THREAD(1). That request may start a repaint, which zeroes intMapRetry, or may
        /// schedule the next retry. The 6th call only resets the counter, so a request gives up
        /// after about 7.5 seconds of waiting.
        /// </summary>
        private void MAP_RETRY()
        {
            // TRY TO DRAW THE MAP AFTER DELAY
            try
            {
                intMapRetry++;
                if (intMapRetry < 6)
                {
                    System.Threading.Thread.Sleep(1500);
                    // The handler is invoked with null sender and args, which mnuDrawMap_Click
                    // does not read.
                    this.Invoke(new FORM_THINGS.enableupdate_WhateverYouWant(mnuDrawMap_Click), new object[] { null, null });
                }
                else
                {
                    intMapRetry = 0; // reset Retry Counter
                }
            }
            catch (Exception ex)
            {
                ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
                clsERROR_THINGS.ERR_HND("map.MAP_RETRY(" + ex.ToString() + ")");
            }
        }
        /// <summary>
        /// Job codes: 0 starts START_MAPPER, 1 repaints, 2 draws live spots, 3 draws the MUF from
        /// the database, 4 and 5 load locators for squares and lines, 7 draws multiple maps, 8
        /// autosaves, 9 clears spots, 10 to 12 load HF MUF plots and 13 draws multihop circles.
        /// Code 6 runs its tooltip lookup on a separate thread. Any other code does nothing.
        /// </summary>
        private void START_THREAD(int threadtype)
        {
            ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
            // With sun tracking on, a live-spots request (code 2) made while thrLoadMainMap is
            // not running first moves the centre to the
            // locator returned by RETURN_OBJECT_LATLON for the current UTC time. It then redraws
            // the main map on the calling thread, before the busy check below.
            if (clsMapAll.blnSunTrack == true)
            {
                // AUTOMATICALLY POINT MAP TO GREYLINE DAWN SIDE
                try
                {
                    if (threadtype == 2 && (thrLoadMainMap == null || !thrLoadMainMap.IsAlive)) // live spots
                    {
                        double dbLat;
                        double dbLon;
                        dbLat = clsMUF_CALCS.CALCULATE_LATITUDE(clsMapAll.strCentreLoc);
                        dbLon = clsMUF_CALCS.CALCULATE_LONGITUDE(clsMapAll.strCentreLoc);
                        ASTRO_MAPPING clsASTRO_MAPPING = new ASTRO_MAPPING();
                        clsASTRO_MAPPING.RETURN_OBJECT_LATLON(0, DateTime.UtcNow, dbLat, dbLon, ref dbLat, ref dbLon);
                        clsMapAll.strCentreLoc = clsMUF_CALCS.CALCULATE_LOCATOR(dbLat, dbLon, 6);
                        SET_CLASS(clsMap_Type.strMapType);

                        // DRAW MAP
                        DRAW_MAIN_MAP();

                    }
                }
                catch { }
            }
            try
            {
                // Tooltip lookups use a local thread and never touch thrLoadMainMap, so they skip
                // the busy check and can run alongside a map job.
                if (threadtype == 6)
                {
                    // For Thread 6 ie TOOLTIP_LOOKUP - Only required by Thread 6
                    if (is_linux == true) { pnlSize = pctMapping.Size; }
                    else { pnlSize = pnlTT.Size; }
                    
                    Thread thr0006 = new Thread(new System.Threading.ThreadStart(TOOLTIP_LOOKUP));
                    thr0006.IsBackground = true;
                    thr0006.Priority = APP_THINGS.GetPriority("MAP", ThreadPriority.Normal, true);
                    thr0006.Start();
                    return;
                }

                // for remaining Threads
                try
                {
                    // A live thrLoadMainMap makes the request fail with a busy caption. Code 1
                    // schedules MAP_RETRY, code 2 records a pending redraw, and every other code
                    // is simply dropped.
                    if (thrLoadMainMap != null && 
                        ((thrLoadMainMap.IsAlive == true | thrLoadMainMap.ThreadState == System.Threading.ThreadState.Running) | 
                        (thrLoadMainMap.ThreadState == System.Threading.ThreadState.WaitSleepJoin)))
                    {
                        this.Text = "Map is currently busy, try again in a few seconds!";
                        if (threadtype == 1)
                        {
                            // CALL DRAW MAP THREAD AGAIN
                            thrDrawTry = new System.Threading.Thread(new System.Threading.ThreadStart(MAP_RETRY));
                            thrDrawTry.IsBackground = true;
                            thrDrawTry.Priority = APP_THINGS.GetPriority("MAP", ThreadPriority.Normal, true);
                            thrDrawTry.Start();
                        }
                        else if (threadtype == 2)
                        {
                            // FLAG REQUEST AN UPDATE ON COMPLETION OF LAST UPDATE
                            blnThrWait = true;
                            // Both flags are raised together; a later code 2 start clears
                            // blnThrWait.
                            blnAttemptMapRedraw = blnThrWait;
                        }
                        return;
                    }
                }
                catch { }

                // pnlSize is taken from the picture box on Linux and from pnlTT elsewhere, and the
                // job threads read it after they start.
                if (is_linux == true) { pnlSize = pctMapping.Size; }
                else { pnlSize = pnlTT.Size; }

                // Instantiate the thread
                if (threadtype == 0)
                {
                    // The form size is captured here on the UI thread, because REPAINT_THREAD
                    // later reads fmSize from its worker thread.
                    fmSize = this.Size; // normalise size
                    thrLoadMainMap = new Thread(new System.Threading.ThreadStart(START_MAPPER));
                }
                else if (threadtype == 1)
                {
                    // CLEAR DRAW RETRY
                    intMapRetry = 0;
                    // A repaint that actually starts ends any retry chain, since intMapRetry is
                    // zeroed above.
                    fmSize = this.Size; // normalise size
                    thrLoadMainMap = new Thread(new System.Threading.ThreadStart(REPAINT_THREAD));

                }
                else if (threadtype == 2)
                {
                    // The pending live-spots request is now being served, so the wait flag is
                    // cleared.
                    blnThrWait = false;
                    // ttAstroDate is emptied for astro maps and fMuf is set from the spot
                    // frequency for live F2 maps before DRAW_LIVE_SPOTS starts.
                    if (clsMapAll.blnAstro == true) { ttAstroDate = ""; } // ASTRO
                    if (clsMapAll.blnF2Live == true) { fMuf = clsFilters_And_Prop.METRES_TO_MIN_FREQ(clsMapAll.strSpotFreq); } // MUF (EITHER LIVE OR HISTORIC)
                    thrLoadMainMap = new Thread(new System.Threading.ThreadStart(DRAW_LIVE_SPOTS));
                }
                else if (threadtype == 3)
                {
                    // MANUAL LOAD MUF
                    this.Cursor = Cursors.WaitCursor;
                    // The wait cursor is set here on the UI thread; this method does not reset it.
                    if (clsMapAll.blnHfMuf == true) { fMuf = clsFilters_And_Prop.METRES_TO_MIN_FREQ(clsMapAll.strSpotFreq); }
                    thrLoadMainMap = new Thread(new System.Threading.ThreadStart(DRAW_MAP_FROM_DB));

                }
                else if (threadtype == 4)
                {
                    thrLoadMainMap = new Thread(new System.Threading.ThreadStart(LOAD_LOCATORS_FOR_SQUARES));
                }
                else if (threadtype == 5)
                {
                    thrLoadMainMap = new Thread(new System.Threading.ThreadStart(LOAD_LOCATORS_FOR_LINES));
                }
                else if (threadtype == 7)
                {
                    // MULTI 
                    imgBmpMultiBack = new Bitmap(pctMapping.BackgroundImage); // required for copy map function

                    if (clsMapAll.blnHfMuf == true) { fMuf = clsFilters_And_Prop.METRES_TO_MIN_FREQ(clsMapAll.strSpotFreq); }
                    // imgBmpMultiBack is copied on the UI thread before the multi-map thread
                    // starts, and the astro setting picks which multi-map drawer runs.
                    if (clsMapAll.blnAstro == true) { thrLoadMainMap = new Thread(new System.Threading.ThreadStart(DRAW_MULTI_ASTROMAPS_FROM_DB)); }
                    else { thrLoadMainMap = new Thread(new System.Threading.ThreadStart(DRAW_MULTI_MAPS_FROM_DB)); }
                }
                else if (threadtype == 8)
                {
                    // AUTOSAVE
                    imgBmpSaveBack = new Bitmap(pctMapping.BackgroundImage);
                    // Both images are copied before AUTOMAP_SAVE starts. If Image is null, the
                    // copy throws, the outer catch reports it, and no save thread is started.
                    imgBmpSaveLines = new Bitmap(pctMapping.Image);
                    thrLoadMainMap = new Thread(new System.Threading.ThreadStart(AUTOMAP_SAVE));

                }
                else if (threadtype == 9)
                {
                    // CLEAR
                    thrLoadMainMap = new Thread(new System.Threading.ThreadStart(CLEAR_SPOTS));
                }
                else if (threadtype == 10)
                {
                    // For paths
                    // Set up for LIVE_MUF_FORECASTING_MP{date}_BEARING_{mufdecile:n0}.tabd
                    fMuf = clsFilters_And_Prop.METRES_TO_MIN_FREQ(clsMapAll.strSpotFreq);
                    // fDate is stamped with the current UTC time at start, so the plot loaders for
                    // codes 10 to 12 work from the moment of the request.
                    fDate = DateTime.UtcNow;
                    thrLoadMainMap = new Thread(new System.Threading.ThreadStart(LOAD_PLOTS_FOR_HF_MUF_PATHS));
                }
                else if (threadtype == 11)
                {
                    // For values
                    // Set up for LIVE_MUF_FORECASTING_MUF_GRIDSQUARE_{mufdecile:n0}.tabd
                    fDate = DateTime.UtcNow;
                    thrLoadMainMap = new Thread(new System.Threading.ThreadStart(LOAD_PLOTS_FOR_HF_MUF_VALUES));
                }
                else if (threadtype == 12)
                {
                    // For colours
                    // Set up for LIVE_MUF_FORECASTING_MP{date}_BEARING_{mufdecile:n0}.tabd
                    fMuf = clsFilters_And_Prop.METRES_TO_MIN_FREQ(clsMapAll.strSpotFreq);
                    fDate = DateTime.UtcNow;
                    thrLoadMainMap = new Thread(new System.Threading.ThreadStart(LOAD_PLOTS_FOR_HF_MUF_COLOURS));
                }
                else if (threadtype == 13)
                {
                    // For Multihop
                    thrLoadMainMap = new Thread(new System.Threading.ThreadStart(DRAW_CIRCLE_MULTIHOP_POTENTIAL));
                }
                else
                {
                    // IT'S JUST NOT THERE SORRY
                    return;
                }

                // Every thread started here is a background thread, so it cannot keep the process
                // alive after the form's window closes, and its priority comes from the MAP
                // setting.
                thrLoadMainMap.IsBackground = true;
                thrLoadMainMap.Priority = APP_THINGS.GetPriority("MAP", ThreadPriority.Normal, true);
                thrLoadMainMap.Start();
            }
            catch (Exception ex)
            {
                clsERROR_THINGS.ERR_HND("map.START_THREAD(" + ex.ToString() + ")");
            }
        }
        /// <summary>
        /// Adds the step to the zoom, rounded to 2 decimals, and clamps the result to at most 500.
        /// A result of zero or less becomes dblZoomStepSmall. For example, 1.00 + (-1) = 0 gives dblZoomStepSmall.
        /// </summary>
        private void Zoom_Level(double zoom_direction)
        {
            try
            {
                // Both values are rounded to two places before adding and the sum is rounded
                // again, so for example 0.25 + 0.1 gives exactly 0.35 rather than a float
                // remainder.
                clsMapAll.intZoomLevel = Convert.ToSingle(Math.Round(Math.Round(clsMapAll.intZoomLevel, 2) + Math.Round(zoom_direction, 2), 2));
                if (clsMapAll.intZoomLevel > 500f) { clsMapAll.intZoomLevel = 500; }
                if (clsMapAll.intZoomLevel <= 0f) { clsMapAll.intZoomLevel = Convert.ToSingle(Math.Round(dblZoomStepSmall, 2)); }

                // SET_CLASS stores the new zoom; the caption and picture box size then follow at
                // once, before any redraw.
                SET_CLASS(clsMap_Type.strMapType);
                mnuZoom.Text = "Zoom*" + Math.Round(clsMapAll.intZoomLevel, 2).ToString();
                pctMapping.Size = RESIZE_PICTURE_TO_ZOOM(Width, Height, clsMapAll.intZoomLevel, clsMapAll.intDrawDistance, clsMapAll.intMapSizeLimit);

                if (clsMapAll.chkDoDrawOnZoomChange == true)
                {
                    try
                    {
                        // An automatic redraw happens only when the window is neither forced to
                        // maximize nor maximized; otherwise the zoom change waits for a manual
                        // redraw.
                        if (!((FORM_THINGS.GetBufferFont.chkForceMaxWin == true) | WindowState == FormWindowState.Maximized))
                        {
                            mnuDrawMap_Click(null, null);
                        }
                    }
                    catch { }
                }
                else
                {
                    try
                    {
                        // INFO TO INDICATE NEW MAP - FORM BORDERLESS
                        if (!((FORM_THINGS.GetBufferFont.chkForceMaxWin == true) | WindowState == FormWindowState.Maximized))
                        {
                            // The title tells the user to redraw only in the same non-maximized
                            // case; maximized windows get no prompt.
                            this.Text = "SCALING CHANGED, PLEASE REDRAW MAP";
                        }
                    }
                    catch { }
                }
            }
            catch (Exception ex)
            {
                ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
                clsERROR_THINGS.ERR_HND("map.Zoom_Level(" + ex.ToString() + ")");
            }
        }
        /// <summary>
        /// Step size depends on the current zoom: dblZoomStepSmall up to 1, dblZoomStepMid up to 7, and 1 above that.
        /// At or below dblZoomStepSmall the step is 0, which only clamps and refreshes.
        /// </summary>
        private void mnuZoomMinus_Click(object sender, System.EventArgs e)
        {
            // MAIN MUF
            try
            {
                // GET_CLASS loads the current map type's settings before the zoom is read, and
                // SET_CLASS after the change stores them back.
                GET_CLASS(clsMap_Type.strMapType);
                if (clsMapAll.intZoomLevel <= dblZoomStepSmall)
                {
                    Zoom_Level(0);
                }
                else if (clsMapAll.intZoomLevel <= 1f)
                {
                    // For example, at zoom 0.75 the small step is subtracted; Zoom_Level replaces
                    // any result at or below zero with the small step.
                    Zoom_Level(-dblZoomStepSmall);
                }
                else if (clsMapAll.intZoomLevel <= 7)
                {
                    // Exactly 1 uses the small step on the way down but the mid step on the way
                    // up, so a plus followed by a minus returns to the same zoom at each band
                    // edge.
                    Zoom_Level(-dblZoomStepMid);
                }
                else
                {
                    Zoom_Level(-1);
                }
                SET_CLASS(clsMap_Type.strMapType);
            }
            catch (Exception ex)
            {
                ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
                clsERROR_THINGS.ERR_HND("map.mnuZoomMinus_Click(" + ex.ToString() + ")");
            }
        }

        private void mnuZoomPlus_Click(object sender, System.EventArgs e)
        {
            // MAIN MUF
            try
            {
                GET_CLASS(clsMap_Type.strMapType);
                // Below 1 the small step is added and below 7 the mid step; at exactly 7 or more
                // the step is 1, and Zoom_Level caps the result at 500.
                if (clsMapAll.intZoomLevel < 1)
                {
                    Zoom_Level(dblZoomStepSmall);
                }
                else if (clsMapAll.intZoomLevel < 7f)
                {
                    Zoom_Level(dblZoomStepMid);
                }
                else
                {
                    Zoom_Level(1);
                }
                SET_CLASS(clsMap_Type.strMapType);
            }
            catch (Exception ex)
            {
                ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
                clsERROR_THINGS.ERR_HND("map.mnuZoomPlus_Click(" + ex.ToString() + ")");
            }
        }
        private void mnuDrawMap_Click(object sender, System.EventArgs e)
        {
            // MAIN MUF ON DRAW
            try
            {
                // The filler file is loaded on the UI thread before the repaint job starts. This
                // handler is also the target of MAP_RETRY, which calls it with null arguments.
                SHARED_MAPPING.clsMappingData.LOAD_FILLER_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathMapping);

                // LET'S BE NICE LADS AND LASSIES
                if ((FORM_THINGS.GetBufferFont.chkForceMaxWin == true) & WindowState != FormWindowState.Maximized)
                {
                    // With the forced-maximize option set, the window is maximized before the
                    // repaint, so REPAINT_THREAD reads the maximized size.
                    WindowState = FormWindowState.Maximized;
                }
                
                // Job code 1 starts REPAINT_THREAD, or schedules a retry if a map job is running.
                START_THREAD(1);
            }
            catch { }
        }
        /// <summary>
        /// Re-centres the map on the last picture coordinates stored in sng_PIC_X_COORD and
        /// sng_PIC_Y_COORD and redraws. Astro maps convert the position with a bearing correction,
        /// and other maps read the locator directly. An empty locator leaves the map unchanged.
        /// </summary>
        private void mnuDrawMapCentre_Click(object sender, System.EventArgs e)
        {
            // MAIN MUF
            try
            {
                TEXT_FOR_MAPS clsTEXT_FOR_MAPS = new TEXT_FOR_MAPS();
                string strLoc = null;
                if (clsMapAll.blnAstro == true)
                {
                    // GEODETIC Transformation.
                    double myLat = 0;
                    double myLon = 0;
                    double cdLat = 0;
                    double cdLon = 0;
                    double[] objLatLon = null;
                    double d1 = 0;

                    XY_CONVERSIONS clsXY_CONVERSIONS = new XY_CONVERSIONS();

                    // Add function, use to calculate QRB and QTF same as used in dx calculation.
                    myLat = clsMUF_CALCS.CALCULATE_LATITUDE(clsMapAll.strCentreLoc);
                    myLon = clsMUF_CALCS.CALCULATE_LONGITUDE(clsMapAll.strCentreLoc);

                    // Convert XY co-ordinates back to lat/lon
                    objLatLon = clsXY_CONVERSIONS.XY_CONVERT_TO_LATLON(sng_PIC_X_COORD, sng_PIC_Y_COORD, myLat, myLon, pnlSize.Width, pnlSize.Height, clsMapAll.intZoomLevel);

                    // WGS84_QRB_QTF fills cdLat and cdLon from the centre and the clicked point;
                    // the lines below treat cdLon as the bearing.
                    clsMUF_CALCS.WGS84_QRB_QTF(myLat, myLon, objLatLon[0], objLatLon[1], true, false, ref cdLat, ref cdLon, ref d1);

                    // Correct QTF
                    cdLon = (720 - cdLon - clsMapAll.asAzOffset) % 360;
                    if (cdLon >= 360) { cdLon = 0; }
                    // With cdLon 30 and asAzOffset 0, (720 - 30 - 0) % 360 = 330, so the bearing
                    // is reflected and offset. The destination point is then computed from the
                    // centre along that bearing, with cdLat passed as the other input.
                    clsMUF_CALCS.CALC_DEST_LATLON_FROM_QTF(myLat, myLon, cdLon, cdLat, ref objLatLon[0], ref objLatLon[1]);

                    strLoc = clsMUF_CALCS.CALCULATE_LOCATOR(objLatLon[0], objLatLon[1], 6);
                }
                else
                {
                    strLoc = clsTEXT_FOR_MAPS.RETURN_MAP_POS_LOCATOR(sng_PIC_X_COORD, sng_PIC_Y_COORD,
                        clsMUF_CALCS.CALCULATE_LATITUDE(clsMapAll.strCentreLoc), clsMUF_CALCS.CALCULATE_LONGITUDE(clsMapAll.strCentreLoc),
                        pnlSize.Width, pnlSize.Height, clsMapAll.intZoomLevel);
                }

                // A null or empty locator skips the filler load, the centre change and the redraw.
                if (!String.IsNullOrEmpty(strLoc))
                {
                    SHARED_MAPPING.clsMappingData.LOAD_FILLER_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathMapping);

                    // LET'S BE NICE LADS AND LASSES
                    if ((FORM_THINGS.GetBufferFont.chkForceMaxWin == true) & WindowState != FormWindowState.Maximized)
                    {
                        WindowState = FormWindowState.Maximized;
                    }

                    // The new centre is stored, SET_CLASS saves it for this map type, and then the
                    // repaint job is requested, which may be refused while a map job is running.
                    clsMapAll.strCentreLoc = strLoc;
                    SET_CLASS(clsMap_Type.strMapType);
                    START_THREAD(1);
                }
            }
            catch { }
        }
    }
}
