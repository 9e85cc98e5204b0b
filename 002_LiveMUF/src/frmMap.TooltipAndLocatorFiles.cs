using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Live_MUF
{
    public partial class frmMap : Form
    {
        #region map mouse and tooltip

        /// <summary>
        /// The least time between two tooltip lookups while the mouse moves over the map.
        /// </summary>
        private const double dblToolTipInterval = 500;

        /// <summary>
        /// Runs on thread code 6. It describes the map point last under the mouse (locator,
        /// distance, bearing, elevation, or the sky position on astro maps) and hands the text to
        /// the tooltip on the UI thread.
        /// </summary>
        private void TOOLTIP_LOOKUP()
        {
            try
            {
                TEXT_FOR_MAPS clsTEXT_FOR_MAPS = new TEXT_FOR_MAPS();
                double midLat = clsMUF_CALCS.CALCULATE_LATITUDE(clsMapAll.strCentreLoc);
                double midLon = clsMUF_CALCS.CALCULATE_LONGITUDE(clsMapAll.strCentreLoc);
                // Distance and bearing are measured from the home locator when it is forced,
                // otherwise from the map centre, as the isoflect plots do.
                double fromLat = midLat;
                double fromLon = midLon;
                if (clsMapAll.chkForceHomeLoc)
                {
                    fromLat = clsMUF_CALCS.CALCULATE_LATITUDE(clsMapAll.strHomeLoc);
                    fromLon = clsMUF_CALCS.CALCULATE_LONGITUDE(clsMapAll.strHomeLoc);
                }

                string strToolType = clsMap_Type.ToolTipType;
                if (clsMapAll.blnAstro)
                {
                    strToolType = "ASTRO";
                }

                string strTip = clsTEXT_FOR_MAPS.RETURN_MAP_POS_DETAIL(sng_PIC_X_COORD, sng_PIC_Y_COORD, midLat, midLon,
                    pnlSize.Width, pnlSize.Height, clsMapAll.intZoomLevel, clsMapAll, fromLat, fromLon,
                    ref TT_CountClick, ref TT_MapLat, ref TT_MapLon, strToolType, ttAstroDate);

                if (meClosing == false)
                {
                    this.Invoke(new enableupdate_my_tool(my_tool), new object[] { frmDxcToolTips, pnlTT, pctMapping, strTip });
                }
            }
            catch (Exception ex)
            {
                if (!meClosing)
                {
                    ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
                    clsERROR_THINGS.ERR_HND("map.TOOLTIP_LOOKUP(" + ex.ToString() + ")");
                }
            }
        }

        /// <summary>
        /// Sets the tooltip text on the control that takes the mouse: the picture box on Linux,
        /// the transparent overlay elsewhere.
        /// </summary>
        private void my_tool(ToolTip tt, Panel mypnl, PictureBox myc, string mytext)
        {
            try
            {
                if (is_linux)
                {
                    tt.SetToolTip(myc, mytext);
                }
                else
                {
                    tt.SetToolTip(mypnl, mytext);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Keeps the pressed point. A right click opens the context menu, whose "Draw Map centred
        /// on this position" reads it; a left press is also the grip point for dragging a
        /// scrolled map.
        /// </summary>
        private void pnlTT_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                sng_PIC_X_COORD = e.X;
                sng_PIC_Y_COORD = e.Y;
                Xoff = e.X;
                Yoff = e.Y;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Dragging with the left button scrolls a map that has scrollbars. Otherwise the point
        /// under the mouse is looked up for the tooltip, at most once per dblToolTipInterval and
        /// only over the drawn map.
        /// </summary>
        private void pnlTT_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left & clsMapAll.chkEnableScrollbars)
                {
                    // AutoScrollPosition reads back negative, so it is turned round before the
                    // drag distance is added.
                    pnlMap.AutoScrollPosition = new Point(Convert.ToInt32(-pnlMap.AutoScrollPosition.X + (Xoff - e.X)), Convert.ToInt32(-pnlMap.AutoScrollPosition.Y + (Yoff - e.Y)));
                    return;
                }

                sng_PIC_X_COORD = e.X;
                sng_PIC_Y_COORD = e.Y;

                if (blnStart & e.X < ChkWidth & e.Y < ChkHeight)
                {
                    tsp = DateTime.UtcNow - TT_Timer;
                    if (tsp.TotalMilliseconds > dblToolTipInterval)
                    {
                        TT_Timer = DateTime.UtcNow;
                        START_THREAD(6);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// A left click that did not drag the map counts as the click that shows the stored
        /// scatter point in the aurora tooltip (see mnuClearScatter_Click), and the tooltip is
        /// looked up again at once.
        /// </summary>
        private void pnlTT_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left & e.X == Convert.ToInt32(Xoff) & e.Y == Convert.ToInt32(Yoff))
                {
                    TT_CountClick = true;
                    sng_PIC_X_COORD = e.X;
                    sng_PIC_Y_COORD = e.Y;
                    if (blnStart)
                    {
                        TT_Timer = DateTime.UtcNow;
                        START_THREAD(6);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// A double click redraws the map centred on the clicked point.
        /// </summary>
        private void pnlTT_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                mnuDrawMapCentre_Click(sender, e);
            }
            catch
            {
            }
        }

        // On Linux the overlay is switched off and the picture box takes the mouse, so its events
        // do the same work as the overlay's.
        private void pctMapping_MouseDown(object sender, MouseEventArgs e)
        {
            pnlTT_MouseDown(sender, e);
        }

        private void pctMapping_MouseMove(object sender, MouseEventArgs e)
        {
            pnlTT_MouseMove(sender, e);
        }

        private void pctMapping_MouseUp(object sender, MouseEventArgs e)
        {
            pnlTT_MouseUp(sender, e);
        }

        private void pctMapping_DoubleClick(object sender, EventArgs e)
        {
            pnlTT_DoubleClick(sender, e);
        }

        #endregion

        #region locator files

        private void mnuLoadSquares_Click(object sender, EventArgs e)
        {
            try
            {
                // The draw type travels in the Tag to dlgOpenFile_FileOk.
                dlgOpenFile.Tag = "SQR";
                dlgOpenFile.Title = "Load locator squares (one locator a line)";
                dlgOpenFile.InitialDirectory = FILE_THINGS.clsFILE_PATHS.strBaseMufPathMapping;
                dlgOpenFile.ShowDialog();
            }
            catch (Exception ex)
            {
                ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
                clsERROR_THINGS.ERR_HND("map.mnuLoadSquares_Click(" + ex.ToString() + ")");
            }
        }

        private void mnuLoadLocatorPairs_Click(object sender, EventArgs e)
        {
            try
            {
                dlgOpenFile.Tag = "LINE";
                dlgOpenFile.Title = "Load locator pairs (locator,locator a line)";
                dlgOpenFile.InitialDirectory = FILE_THINGS.clsFILE_PATHS.strBaseMufPathMapping;
                dlgOpenFile.ShowDialog();
            }
            catch (Exception ex)
            {
                ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
                clsERROR_THINGS.ERR_HND("map.mnuLoadLocatorPairs_Click(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// The chosen file is drawn the same way as a file sent from the logger.
        /// </summary>
        private void dlgOpenFile_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                LOGGER_TO_MAP(dlgOpenFile.FileName, Convert.ToString(dlgOpenFile.Tag));
            }
            catch (Exception ex)
            {
                ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
                clsERROR_THINGS.ERR_HND("map.dlgOpenFile_FileOk(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Runs on thread code 4. Each line of strFilename holds a locator (anything after a
        /// comma is ignored); its four-character square is filled on imgTemp in the square fill
        /// colour, and txtComments is written at the top left.
        /// </summary>
        private void LOAD_LOCATORS_FOR_SQUARES()
        {
            try
            {
                boolMapReadyForSpots = false;
                this.Invoke(new FORM_THINGS.enableupdate_cursor(clsFORM_THINGS.update_Cursor), new object[] { this, Cursors.AppStarting });

                LINES_CIRCLES_AND_SQUARES clsLCS = new LINES_CIRCLES_AND_SQUARES();
                TEXT_FOR_MAPS clsTEXT_FOR_MAPS = new TEXT_FOR_MAPS();
                double midLat = clsMUF_CALCS.CALCULATE_LATITUDE(clsMapAll.strCentreLoc);
                double midLon = clsMUF_CALCS.CALCULATE_LONGITUDE(clsMapAll.strCentreLoc);
                Color clrFill = ColorTranslator.FromHtml(clsMapAll.lblMappingSquareFillColour);
                SolidBrush brFill = new SolidBrush(Color.FromArgb(clsMapAll.cboSquareTransparancy, clrFill.R, clrFill.G, clrFill.B));
                Graphics grMap = Graphics.FromImage(imgTemp);
                int intSquares = 0;

                foreach (string strLine in File.ReadAllLines(strFilename))
                {
                    string strLoc = clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(strLine.Split(',')[0]);
                    if (strLoc.Length > 0)
                    {
                        // DRAW_SQUARE takes the centre as longitude, latitude.
                        PointF[] pts = clsLCS.DRAW_SQUARE(clsMUF_CALCS.CALCULATE_LATITUDE(strLoc), clsMUF_CALCS.CALCULATE_LONGITUDE(strLoc), clsMapAll.intZoomLevel, imgTemp.Width, imgTemp.Height, midLon, midLat);
                        if (pts.Length > 0)
                        {
                            grMap.FillPolygon(brFill, pts);
                            intSquares++;
                        }
                    }
                }

                if (!string.IsNullOrEmpty(txtComments))
                {
                    clsTEXT_FOR_MAPS.PICTURE_WRITE_TEXT(10, 10, txtComments, ColorTranslator.FromHtml(clsMapAll.lblMappingTextInfoColour), "Arial", 10, ref grMap);
                }

                grMap.Dispose();
                brFill.Dispose();
                this.Invoke(new enableupdate_IMG_THREADLESS(update_IMG_THREADLESS), new object[] { imgTemp, false, true });
                imgTemp = null;
                this.Invoke(new FORM_THINGS.enableupdate_formtext(clsFORM_THINGS.update_formtext), new object[] { this, intSquares.ToString() + " squares drawn from " + Path.GetFileName(strFilename) });
            }
            catch (Exception ex)
            {
                if (!meClosing)
                {
                    ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
                    clsERROR_THINGS.ERR_HND("map.LOAD_LOCATORS_FOR_SQUARES(" + ex.ToString() + ")");
                }
            }
            finally
            {
                boolMapReadyForSpots = true;
                try
                {
                    if (!meClosing)
                    {
                        this.Invoke(new FORM_THINGS.enableupdate_cursor(clsFORM_THINGS.update_Cursor), new object[] { this, Cursors.Default });
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Runs on thread code 5. Each line of strFilename holds two locators separated by a
        /// comma; the path between them is drawn on imgTemp as USER_DRAW_LINE draws your own path
        /// (line, end points and mid point by the map settings), and txtComments is written at
        /// the top left.
        /// </summary>
        private void LOAD_LOCATORS_FOR_LINES()
        {
            try
            {
                boolMapReadyForSpots = false;
                this.Invoke(new FORM_THINGS.enableupdate_cursor(clsFORM_THINGS.update_Cursor), new object[] { this, Cursors.AppStarting });

                LINES_CIRCLES_AND_SQUARES clsLCS = new LINES_CIRCLES_AND_SQUARES();
                TEXT_FOR_MAPS clsTEXT_FOR_MAPS = new TEXT_FOR_MAPS();
                double midLat = clsMUF_CALCS.CALCULATE_LATITUDE(clsMapAll.strCentreLoc);
                double midLon = clsMUF_CALCS.CALCULATE_LONGITUDE(clsMapAll.strCentreLoc);
                Graphics grMap = Graphics.FromImage(imgTemp);
                int intLines = 0;

                foreach (string strLine in File.ReadAllLines(strFilename))
                {
                    string[] arrLocs = strLine.Split(',');
                    if (arrLocs.Length < 2)
                    {
                        continue;
                    }

                    string strLoc1 = clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(arrLocs[0]);
                    string strLoc2 = clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(arrLocs[1]);
                    if (strLoc1.Length > 5 & strLoc2.Length > 5 & strLoc1 != strLoc2)
                    {
                        double lat1 = clsMUF_CALCS.CALCULATE_LATITUDE(strLoc1);
                        double lon1 = clsMUF_CALCS.CALCULATE_LONGITUDE(strLoc1);
                        double lat2 = clsMUF_CALCS.CALCULATE_LATITUDE(strLoc2);
                        double lon2 = clsMUF_CALCS.CALCULATE_LONGITUDE(strLoc2);

                        if (clsMapAll.boolLINES)
                        {
                            clsLCS.DRAW_LINE_GCM(ColorTranslator.FromHtml(clsMapAll.lblMappingLineYourPathColour), lat1, lon1, lat2, lon2, imgTemp.Width, imgTemp.Height, ref grMap,
                                clsMapAll.intZoomLevel, midLon, midLat, Convert.ToSingle(clsMapAll.cboLineWidth / 10.0));
                        }
                        if (clsMapAll.boolPOINTS)
                        {
                            clsLCS.DRAW_POINT(lat1, lon1, ref grMap, ColorTranslator.FromHtml(clsMapAll.lblMappingPointYourPathColour), clsMapAll.intZoomLevel, imgTemp.Width, imgTemp.Height, midLon, midLat, clsMapAll.intPointSize);
                        }
                        if (clsMapAll.boolCENTRE)
                        {
                            clsLCS.DRAW_POINT(clsMUF_CALCS.CALCULATE_MIDLOCATOR_XY(lat1, lon1, lat2, lon2, 0), clsMUF_CALCS.CALCULATE_MIDLOCATOR_XY(lat1, lon1, lat2, lon2, 1), ref grMap,
                                ColorTranslator.FromHtml(clsMapAll.lblMappingPointCentreColour), clsMapAll.intZoomLevel, imgTemp.Width, imgTemp.Height, midLon, midLat, clsMapAll.intPointSize);
                        }
                        if (clsMapAll.boolPOINTS)
                        {
                            clsLCS.DRAW_POINT(lat2, lon2, ref grMap, ColorTranslator.FromHtml(clsMapAll.lblMappingPointYourPathColour), clsMapAll.intZoomLevel, imgTemp.Width, imgTemp.Height, midLon, midLat, clsMapAll.intPointSize);
                        }
                        intLines++;
                    }
                }

                if (!string.IsNullOrEmpty(txtComments))
                {
                    clsTEXT_FOR_MAPS.PICTURE_WRITE_TEXT(10, 10, txtComments, ColorTranslator.FromHtml(clsMapAll.lblMappingTextInfoColour), "Arial", 10, ref grMap);
                }

                grMap.Dispose();
                this.Invoke(new enableupdate_IMG_THREADLESS(update_IMG_THREADLESS), new object[] { imgTemp, false, true });
                imgTemp = null;
                this.Invoke(new FORM_THINGS.enableupdate_formtext(clsFORM_THINGS.update_formtext), new object[] { this, intLines.ToString() + " paths drawn from " + Path.GetFileName(strFilename) });
            }
            catch (Exception ex)
            {
                if (!meClosing)
                {
                    ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
                    clsERROR_THINGS.ERR_HND("map.LOAD_LOCATORS_FOR_LINES(" + ex.ToString() + ")");
                }
            }
            finally
            {
                boolMapReadyForSpots = true;
                try
                {
                    if (!meClosing)
                    {
                        this.Invoke(new FORM_THINGS.enableupdate_cursor(clsFORM_THINGS.update_Cursor), new object[] { this, Cursors.Default });
                    }
                }
                catch
                {
                }
            }
        }

        #endregion

        #region QRA box tools

        /// <summary>
        /// The bitmap a QRA box tool draws on: a copy of the spot layer, or a transparent bitmap
        /// when there is none yet.
        /// </summary>
        private Bitmap QRA_TOOL_BITMAP()
        {
            IMAGE_THINGS clsimg = new IMAGE_THINGS();
            if (pctMapping.Image == null)
            {
                return clsimg.TRANSPARENT_BITMAP(pctMapping.Width, pctMapping.Height);
            }
            return new Bitmap(pctMapping.Image);
        }

        /// <summary>
        /// The decimal year for the geomagnetic model, from the search start date and time, or
        /// the current UTC time when they do not parse (as the geomagnetic equator does).
        /// </summary>
        private double QRA_TOOL_DEC_YEAR()
        {
            string txt = txtDateStart.Text + " " + txtTimeStart.Text + ":00";
            if (STRING_THINGS.IS_DATE(txt))
            {
                return clsMUF_CALCS.DATE_TO_DEC_YEAR(Convert.ToDateTime(txt));
            }
            return clsMUF_CALCS.DATE_TO_DEC_YEAR(DateTime.UtcNow);
        }

        /// <summary>
        /// Draws the radials of the map settings around the first locator of the QRA box, on a
        /// thread (code 13).
        /// </summary>
        private void cmdDrawPot_Click(object sender, EventArgs e)
        {
            try
            {
                GET_CLASS(clsMap_Type.strMapType);
                strPotLoc = clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(txtLoc1.Text);
                if (string.IsNullOrEmpty(strPotLoc))
                {
                    return;
                }
                imgTemp = QRA_TOOL_BITMAP();
                START_THREAD(13);
            }
            catch (Exception ex)
            {
                ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
                clsERROR_THINGS.ERR_HND("map.cmdDrawPot_Click(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Runs on thread code 13: the radial rings (radial 1, radial 2 and the steps between,
        /// the hop distances) around strPotLoc, drawn on imgTemp.
        /// </summary>
        private void DRAW_CIRCLE_MULTIHOP_POTENTIAL()
        {
            try
            {
                boolMapReadyForSpots = false;
                DRAWING_SPOTS_FROM_DB clsDRAWING_SPOTS_FROM_DB = new DRAWING_SPOTS_FROM_DB();
                Graphics grMap = Graphics.FromImage(imgTemp);
                clsDRAWING_SPOTS_FROM_DB.CREATE_POTENTIAL_CIRCLES(grMap, imgTemp.Width, imgTemp.Height, ref clsMapAll, clsMap_Type, strPotLoc);
                grMap.Dispose();
                this.Invoke(new enableupdate_IMG_THREADLESS(update_IMG_THREADLESS), new object[] { imgTemp, false, true });
                imgTemp = null;
            }
            catch (Exception ex)
            {
                if (!meClosing)
                {
                    ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
                    clsERROR_THINGS.ERR_HND("map.DRAW_CIRCLE_MULTIHOP_POTENTIAL(" + ex.ToString() + ")");
                }
            }
            finally
            {
                boolMapReadyForSpots = true;
            }
        }

        /// <summary>
        /// Draws the aurora isoflect contours around each valid locator of the QRA box.
        /// </summary>
        private void cmdIso_Click(object sender, EventArgs e)
        {
            boolMapReadyForSpots = false;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                GET_CLASS(clsMap_Type.strMapType);
                LINES_CIRCLES_AND_SQUARES clsDrawing = new LINES_CIRCLES_AND_SQUARES();
                Bitmap myBitmap = QRA_TOOL_BITMAP();
                Graphics myGraphics = Graphics.FromImage(myBitmap);
                double midLat = clsMUF_CALCS.CALCULATE_LATITUDE(clsMapAll.strCentreLoc);
                double midLon = clsMUF_CALCS.CALCULATE_LONGITUDE(clsMapAll.strCentreLoc);
                double dblYear = QRA_TOOL_DEC_YEAR();

                foreach (string strText in new string[] { txtLoc1.Text, txtLoc2.Text })
                {
                    string strLoc = clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(strText);
                    if (!string.IsNullOrEmpty(strLoc))
                    {
                        clsDrawing.DRAW_ISOFLECT(clsMUF_CALCS.CALCULATE_LATITUDE(strLoc), clsMUF_CALCS.CALCULATE_LONGITUDE(strLoc), dblYear, ref myGraphics, myBitmap.Width, myBitmap.Height, midLat, midLon, clsMapAll);
                    }
                }

                pctMapping.Image = myBitmap;
                myGraphics.Dispose();
            }
            catch (Exception ex)
            {
                ERROR_THINGS clserr = new ERROR_THINGS();
                clserr.ERR_HND("map.cmdIso_Click( " + ex.ToString() + ")");
            }
            finally
            {
                boolMapReadyForSpots = true;
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Draws the aurora reflection points between the two locators of the QRA box. txtQTF may
        /// hold the beam headings as "QTF" or "QTF1,QTF2"; empty means no heading. With
        /// chkAuOutOfBounds ticked, the area poleward of both stations within the aurora range
        /// (STATION_A_B_POTENTIAL) is filled first.
        /// </summary>
        private void cmdDrawAu_Click(object sender, EventArgs e)
        {
            boolMapReadyForSpots = false;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                GET_CLASS(clsMap_Type.strMapType);
                string strLoc1 = clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(txtLoc1.Text);
                string strLoc2 = clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(txtLoc2.Text);
                if (string.IsNullOrEmpty(strLoc1) | string.IsNullOrEmpty(strLoc2))
                {
                    return;
                }

                AURORA_MAPPING clsAurora = new AURORA_MAPPING();
                clsAurora.NEW_ANG_DT();
                Bitmap myBitmap = QRA_TOOL_BITMAP();
                Graphics myGraphics = Graphics.FromImage(myBitmap);
                double midLat = clsMUF_CALCS.CALCULATE_LATITUDE(clsMapAll.strCentreLoc);
                double midLon = clsMUF_CALCS.CALCULATE_LONGITUDE(clsMapAll.strCentreLoc);
                double lat1 = clsMUF_CALCS.CALCULATE_LATITUDE(strLoc1);
                double lon1 = clsMUF_CALCS.CALCULATE_LONGITUDE(strLoc1);
                double lat2 = clsMUF_CALCS.CALCULATE_LATITUDE(strLoc2);
                double lon2 = clsMUF_CALCS.CALCULATE_LONGITUDE(strLoc2);

                // 1000 is the "no heading" value AURORA_STATIONS expects.
                int intQTF1 = 1000;
                int intQTF2 = 1000;
                string[] arrQTF = txtQTF.Text.Split(',');
                if (NUMBER_THINGS.IS_NUMBER(arrQTF[0].Trim()))
                {
                    intQTF1 = Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(arrQTF[0].Trim()));
                }
                if (arrQTF.Length > 1 && NUMBER_THINGS.IS_NUMBER(arrQTF[1].Trim()))
                {
                    intQTF2 = Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(arrQTF[1].Trim()));
                }

                if (chkAuOutOfBounds.Checked)
                {
                    clsAurora.STATION_A_B_POTENTIAL(lat1, lon1, lat2, lon2, myBitmap.Width, myBitmap.Height, clsMapAll.intZoomLevel, midLat, midLon, myGraphics, clsMapAll, false);
                }

                double L1 = 0;
                double L2 = 0;
                clsAurora.AURORA_STATIONS(lat1, lon1, lat2, lon2, QRA_TOOL_DEC_YEAR(), clsMapAll.cboLayerHeight, myBitmap.Width, myBitmap.Height,
                    clsMapAll.intZoomLevel, midLat, midLon, ref myGraphics, clsMapAll, ref L1, ref L2, intQTF1, intQTF2);

                pctMapping.Image = myBitmap;
                myGraphics.Dispose();
            }
            catch (Exception ex)
            {
                ERROR_THINGS clserr = new ERROR_THINGS();
                clserr.ERR_HND("map.cmdDrawAu_Click( " + ex.ToString() + ")");
            }
            finally
            {
                boolMapReadyForSpots = true;
                this.Cursor = Cursors.Default;
            }
        }

        #endregion

        /// <summary>
        /// The span follows a newly chosen interval, so one map covers one interval unless the
        /// span is then changed for an overlap or a gap.
        /// </summary>
        private void cboInterval_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                cboMultiSpan.Text = cboInterval.Text;
            }
            catch
            {
            }
        }
    }
}
