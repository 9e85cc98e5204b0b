/*
 * Draws a map layer that shades locator squares by their average MUF read from the spots database,
 * and picks spot-line colours by frequency. DRAW_AVERAGE_FROM_HARDDISK_DB builds a WHERE fragment
 * from the mapping settings and runs the query. For each returned row inside the draw distance, it
 * fills a square on the caller's Graphics, may label it, and adds to a running MUF total. Settings
 * come in and results go back through the same collMapStr, which is passed by reference.
 * COLOUR_FOR_SPOT_LINES turns a frequency into one of the configured HTML colours, and
 * CREATE_SPOTS_TABLE builds an empty spot table schema. Each method catches its own exceptions and
 * reports them through ERROR_THINGS.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Data;

namespace Live_MUF
{
    public partial class DRAWING_SPOTS_FROM_DB
    {
        private double auDate;

        private Color COLOUR_FOR_SPOT_LINES(clsMapping.MUF_MAPPING collMapStr, double freq)
        {
            // Each upper bound is inclusive and the tests run in order, so the first bound that
            // freq does not exceed picks the colour. For example, 14.0 and exactly 16 both take
            // the 20m colour, while 16.01 takes the 17m colour. Zero and negative values fall into
            // the first branch.
            try 
            {
                if (freq <= 0.53)
                {
                    return ColorTranslator.FromHtml(collMapStr.lblMappingLineLFColour);
                }
                else if (freq <= 1.7)
                {
                    return ColorTranslator.FromHtml(collMapStr.lblMappingLineMFColour);
                }
                else if (freq <= 3)
                {
                    return ColorTranslator.FromHtml(collMapStr.lblMappingLine160mColour);
                }
                else if (freq <= 4)
                {
                    return ColorTranslator.FromHtml(collMapStr.lblMappingLine80mColour);
                }
                else if (freq <= 6)
                {
                    return ColorTranslator.FromHtml(collMapStr.lblMappingLine60mColour);
                }
                else if (freq <= 8)
                {
                    return ColorTranslator.FromHtml(collMapStr.lblMappingLine40mColour);
                }
                else if (freq <= 12)
                {
                    return ColorTranslator.FromHtml(collMapStr.lblMappingLine30mColour);
                }
                else if (freq <= 16)
                {
                    return ColorTranslator.FromHtml(collMapStr.lblMappingLine20mColour);
                }
                else if (freq <= 20)
                {
                    return ColorTranslator.FromHtml(collMapStr.lblMappingLine17mColour);
                }
                else if (freq <= 23)
                {
                    return ColorTranslator.FromHtml(collMapStr.lblMappingLine15mColour);
                }
                else if (freq <= 27)
                {
                    return ColorTranslator.FromHtml(collMapStr.lblMappingLine12mColour);
                }
                else if (freq <= 30)
                {
                    return ColorTranslator.FromHtml(collMapStr.lblMappingLine10mColour);
                }
                else if (freq <= 46)
                {
                    return ColorTranslator.FromHtml(collMapStr.lblMappingLine8mColour);
                }
                else if (freq <= 60)
                {
                    return ColorTranslator.FromHtml(collMapStr.lblMappingLine6mColour);
                }
                else if (freq <= 80)
                {
                    return ColorTranslator.FromHtml(collMapStr.lblMappingLine4mColour);
                }
                else if (freq <= 125)
                {
                    return ColorTranslator.FromHtml(collMapStr.lblMappingLine3mColour);
                }
                else if (freq <= 180)
                {
                    return ColorTranslator.FromHtml(collMapStr.lblMappingLine2mColour);
                }
                else if (freq <= 300)
                {
                    return ColorTranslator.FromHtml(collMapStr.lblMappingLine1mColour);
                }
                else if (freq <= 700)
                {
                    return ColorTranslator.FromHtml(collMapStr.lblMappingLine70cmColour);
                }
                else if (freq <= 1600)
                {
                    return ColorTranslator.FromHtml(collMapStr.lblMappingLine23cmColour);
                }
                else if (freq <= 3000)
                {
                    return ColorTranslator.FromHtml(collMapStr.lblMappingLine13cmColour);
                }
                else if (freq <= 5500)
                {
                    return ColorTranslator.FromHtml(collMapStr.lblMappingLine9cmColour);
                }
                else if (freq <= 7000)
                {
                    return ColorTranslator.FromHtml(collMapStr.lblMappingLine6cmColour);
                }
                else if (freq <= 11000)
                {
                    return ColorTranslator.FromHtml(collMapStr.lblMappingLine3cmColour);
                }
                else if (freq <= 45000)
                {
                    return ColorTranslator.FromHtml(collMapStr.lblMappingLine1cmColour);
                }
                else if (freq > 45000)
                {
                    // Every comparison with NaN is false, so a NaN frequency skips every branch,
                    // including this one, and reaches the White return below.
                    return ColorTranslator.FromHtml(collMapStr.lblMappingLineShfColour);
                }
                return Color.White;
            }
            catch (Exception ex)
            {
                // A colour string that ColorTranslator cannot parse throws, and it lands here; the
                // line is then drawn white instead of the error stopping the caller.
                ERROR_THINGS ERR = new ERROR_THINGS();
                ERR.ERR_HND("DRAWING_SPOTS_FROM_DB.COLOUR_FOR_SPOT_LINES(" + ex.ToString() + ")");
                return Color.White;
            }
        }
        //  -----------------------------------------------------------------------------------------
        /// <summary>
        /// 090524 - Start work on drawing the data from the database 
        /// </summary>
        private DataTable CREATE_SPOTS_TABLE()
        {
            // Builds a new, empty table named tblspot with 20 typed columns covering call,
            // locator, bearing, elevation, distance and MUF fields. On any exception the method
            // returns null, so callers must check for null before adding rows.
            try
            {
                // 090524 - Compile data table that we will use that mimics clsMapping.GTLN_SOCKET_DISPLAY(ModGetSpotLoadString)
                return new DataTable("tblspot")
                {
                    Columns =
                    {
                        {"DxDateTime", Type.GetType("System.DateTime")},
                        {"DxCall1", Type.GetType("System.String")},
                        {"dxloc1", Type.GetType("System.String")},
                        { "DxCall2", Type.GetType("System.String")},
                        {"dxloc2", Type.GetType("System.String")},
                        { "Freq", Type.GetType("System.Double")},
                        {"qtf1",Type.GetType("System.Double")},
                        {"Elev1", Type.GetType("System.Double")},
                        {"QRB1", Type.GetType("System.Double")},
                        {"SpotInfo", Type.GetType("System.String")},
                        {"centreloc", Type.GetType("System.String")},
                        {"CritFreq", Type.GetType("System.Double")},
                        {"MUF", Type.GetType("System.Double")},
                        {"tryfrom", Type.GetType("System.String")},
                        {"tryto", Type.GetType("System.String")},
                        {"Qtf2", Type.GetType("System.Double")},
                        {"Elev2", Type.GetType("System.Double")},
                        {"QRB2", Type.GetType("System.Double")},
                        {"FOT", Type.GetType("System.Double")},
                        {"Qrb_To_Midpoint",Type.GetType("System.Double")}
                    }
                };
            }
            catch (Exception ex)
        {
            ERROR_THINGS ERR = new ERROR_THINGS();
            ERR.ERR_HND("DRAWING_SPOTS_FROM_DB.CREATE_SPOTS_TABLE(" + ex.ToString() + ")");
            return null;
        }
    }
        //  -----------------------------------------------------------------------------------------
        /// <summary>
        /// 090524 - Draw average MUF data
        /// </summary> 
        public void DRAW_AVERAGE_FROM_HARDDISK_DB(   Graphics graphics_main,
                                                    int pctWidth, int pctHeight, 
                                                    string date_needed1, 
                                                    string date_needed2, 
                                                    string time_start, string time_finish,
                                                    ref clsMapping.MUF_MAPPING collMapStr,
                                                    clsMapping.Map_Type clsMap_Type)
        {
            // Any failure inside this block is logged and the method returns normally, so whatever
            // was drawn before the failure stays on the Graphics and dAvgMuf keeps its partial
            // value.
            try 
            {
                graphics_main.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                NUMBER_THINGS NMBR = new NUMBER_THINGS();
                ADO_SQL_STRING clsADO = new ADO_SQL_STRING();
                clsLiveMufCalcs CLS_LiveMufCalcs = new clsLiveMufCalcs();
                Filters_And_Prop FILT_AND_PROP = new Filters_And_Prop();
                TEXT_FOR_MAPS GTXMAPS = new TEXT_FOR_MAPS();
                LINES_CIRCLES_AND_SQUARES LCS = new LINES_CIRCLES_AND_SQUARES();
                // The map centre's latitude and longitude act as the projection origin for every
                // square. Note the argument order differs: DRAW_SQUARE takes longitude then
                // latitude, while LATLON_CONVERT_TO_XY takes latitude then longitude.
                double drawing_range1 = CLS_LiveMufCalcs.CALCULATE_LATITUDE(collMapStr.strCentreLoc);
                double drawing_range2 = CLS_LiveMufCalcs.CALCULATE_LONGITUDE(collMapStr.strCentreLoc);
                float[] tempstr = new float[2];
                System.Data.DataTableReader myDataReader = null;
                int colcount = 0;
                int total_count = 0;
                Color base_colour;
                base_colour = new Color();
                string searchafield = "";
                double on_air = 0.0D;
                XY_CONVERSIONS CTX = new XY_CONVERSIONS();
                float fontsize = 8;
                
                // Label size grows with zoom. For example, zoom 13 gives 10, zoom 10 gives 9, zoom
                // 5 gives 7, zoom 4 gives 6, and zoom 3 or lower gives 5.
                if (collMapStr.intZoomLevel > 12)
                {
                    fontsize = 10;
                }
                else if (collMapStr.intZoomLevel > 9)
                {
                    fontsize = 9;
                }
                else if (collMapStr.intZoomLevel > 5)
                {
                    fontsize = 8;
                }
                else if (collMapStr.intZoomLevel > 4)
                {
                    fontsize = 7;
                }
                else if (collMapStr.intZoomLevel > 3)
                {
                    fontsize = 6;
                }
                else
                {
                    fontsize = 5;
                }
                string dbase = "";
                string strwhere = "";
                // Each optional filter starts with AND, so the filters can be chained after the
                // MUF and frequency conditions built below. The second filter appends to the first
                // rather than replacing it.
                if (collMapStr.blnIgnoreSkimmer)
                {
                    strwhere = " AND spotinfo not LIKE '%#S#%' ";
                }
                if (collMapStr.blnIgnoreFML)
                {
                    strwhere = strwhere + " AND dxcall1 not LIKE 'FML1/%' ";
                }           
                // The WHERE fragment always bounds MUF by the configured minimum and maximum. For
                // example, 0 and 300 give "(MUF>=0 AND MUF<=300) AND " followed by the frequency
                // condition. That condition has straight and typographic quotes and the "Spot_"
                // prefix removed, so it matches the column names used here.
                dbase = "(MUF>=" + collMapStr.intMinMUF + " AND MUF<=" + collMapStr.intMaxMUF 
                    + ") AND " + FILT_AND_PROP.GET_FREQ_RANGE(collMapStr.strSpotFreq, "DXC").ToString().Replace("’", "").Replace("'", "").Replace("Spot_", "") 
                    + strwhere;
                if (collMapStr.blnLmUser)
                {
                    // A null callsign becomes empty, and each single quote is doubled so the
                    // callsign stays inside the SQL string literal. The spots are then limited to
                    // those where the user is either station.
                    string safeCallsign = (USER_THINGS.GetUserDetail.strCallsign ?? "").Replace("'", "''");
                    dbase = dbase + " AND (dxcall1='" 
                        + safeCallsign + "' or dxcall2='" 
                        + safeCallsign + "') ";
                }
                // The total is reset before this run adds to it. The query text is kept in
                // sqlSearch, so it stays on the mapping settings after the call.
                collMapStr.dAvgMuf = 0;
                // The statement is picked by "58" plus the database type name. The date and time
                // strings are joined with a space to form the start and end of the search range.
                collMapStr.sqlSearch = clsADO.SET_SQL("58" + ADO_BASE.GetCon.strDatabaseType,
                                                        dbase,date_needed1 + " " + time_start,
                                                        date_needed2 + " " + time_finish,
                                                        "",
                                                        "10000",
                                                        "","","","","");
                myDataReader = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, collMapStr.sqlSearch, ADO_BASE.DataBaseType.spots);
                colcount = 0;
                if (myDataReader.HasRows)
                {
                    while (myDataReader.Read())
                    {
                        // The first four characters of Centre_loc, plus a fixed suffix, form the
                        // locator that positions this square. A value shorter than four characters
                        // makes Substring throw, which ends the whole drawing through the catch
                        // below.
                        searchafield = System.Convert.ToString(myDataReader["Centre_loc"]).Substring(0, 4) + "ML09AX09";
                        // on_air is the square's average MUF, read for every row whatever the title
                        // shows; it gives the square's colour and label.
                        on_air = System.Convert.ToDouble(myDataReader["avg_muf"]);
                        // The square-to-centre distance is rounded by Convert.ToInt32 before the
                        // comparison. With a limit of 2000, a distance of 2000.4 rounds to 2000
                        // and is drawn. Squares beyond the limit are skipped completely: they are
                        // not drawn, counted or added to the total.
                        if (collMapStr.intDrawDistance >= System.Convert.ToInt32(CLS_LiveMufCalcs.CALCULATE_QRB(CLS_LiveMufCalcs.CALCULATE_LATITUDE(searchafield), CLS_LiveMufCalcs.CALCULATE_LONGITUDE(searchafield), CLS_LiveMufCalcs.CALCULATE_LATITUDE(collMapStr.strCentreLoc), CLS_LiveMufCalcs.CALCULATE_LONGITUDE(collMapStr.strCentreLoc))))
                        {

                            // The title total adds the row's sum_muf, while the square's colour
                            // and label use avg_muf.
                            collMapStr.dAvgMuf = collMapStr.dAvgMuf + System.Convert.ToDouble(myDataReader["sum_muf"]);
                            total_count = total_count + 1;
                            // In scaled mode, red is fixed at 255 and green comes from
                            // MUF_RGB_MOD. Blue is 0 for a yellow-to-red scale, or equal to green
                            // for a white-to-red scale. The alpha is the configured square
                            // transparency, which FromArgb needs in the range 0 to 255.
                            if (collMapStr.chkScaleCentrePoint)
                            {
                                if (collMapStr.chkScaleCentreTellow)
                                {
                                    base_colour = Color.FromArgb(collMapStr.cboSquareTransparancy, 255, NMBR.MUF_RGB_MOD(on_air, false, 150), 0);
                                }
                                else
                                {
                                    base_colour = Color.FromArgb(collMapStr.cboSquareTransparancy, 255, NMBR.MUF_RGB_MOD(on_air, false, 150), NMBR.MUF_RGB_MOD(on_air, false, 150));
                                }
                            }
                            else
                            {
                                // With fixed colours: below 31 is white, below 69 is yellow, below
                                // 100 is orange, and below 300 is red. For example, 75 gives
                                // orange. A value of 300 or more matches no branch, so it keeps
                                // the previous row's colour. On the first row that is the default
                                // Color, whose red, green and blue are all zero.
                                if (on_air < 31)
                                {
                                    base_colour = System.Drawing.Color.White;
                                }
                                else if (on_air < 69)
                                {
                                    base_colour = System.Drawing.Color.Yellow;
                                }
                                else if (on_air < 100)
                                {
                                    base_colour = System.Drawing.Color.Orange;
                                }
                                else if (on_air < 300)
                                {
                                    base_colour = System.Drawing.Color.Red;
                                }
                                // Whichever fixed colour was chosen, the configured transparency
                                // replaces its alpha.
                                base_colour = Color.FromArgb(collMapStr.cboSquareTransparancy, base_colour.R, base_colour.G, base_colour.B);
                            }
                            // The square is placed using the zoom level and the picture size,
                            // relative to the centre locator, and filled with the chosen colour.
                            graphics_main.FillPolygon(new SolidBrush(base_colour), LCS.DRAW_SQUARE(CLS_LiveMufCalcs.CALCULATE_LATITUDE(searchafield), CLS_LiveMufCalcs.CALCULATE_LONGITUDE(searchafield), (float)collMapStr.intZoomLevel, System.Convert.ToInt32(pctWidth), System.Convert.ToInt32(pctHeight), drawing_range2, drawing_range1));
                            if (collMapStr.chkAverageDrawText)
                            {
                                // Index 1 of the converted point is the horizontal offset and
                                // index 0 is the vertical one. Both are scaled by zoom and shifted
                                // by half the picture size, so the centre locator lands at the
                                // middle of the picture. The label is the average MUF rounded to
                                // an integer.
                                tempstr = CTX.LATLON_CONVERT_TO_XY(CLS_LiveMufCalcs.CALCULATE_LATITUDE(searchafield), CLS_LiveMufCalcs.CALCULATE_LONGITUDE(searchafield), drawing_range1, drawing_range2);
                                GTXMAPS.PICTURE_WRITE_TEXT_MID(System.Convert.ToSingle((tempstr[1] * collMapStr.intZoomLevel) + (pctWidth / 2d)), System.Convert.ToSingle((tempstr[0] * collMapStr.intZoomLevel) + (pctHeight / 2d)), System.Convert.ToInt32(on_air).ToString(), System.Drawing.ColorTranslator.FromHtml(collMapStr.lblMappingTextMhzColour), "Arial Bold", fontsize, ref graphics_main, FontStyle.Regular, 1f);
                            }
                            // This stops once intNoOfSpots squares have been drawn. total_count is
                            // at least 1 when this test runs, so a zero or negative setting never
                            // matches and sets no limit.
                            if (total_count == collMapStr.intNoOfSpots)
                            {
                                break;
                            }
                            colcount = colcount + 1;
                            // After each drawn square, the calling thread is blocked for cboSleep
                            // milliseconds when that setting is positive.
                            if (collMapStr.cboSleep > 0)
                            {
                                System.Threading.Thread.Sleep(collMapStr.cboSleep);
                            }
                        }
                    }
                }
                // The reader is closed once all rows are read or the spot limit is reached.
                myDataReader.Close();
                myDataReader = null;
                // The caller's Graphics is left open: the callers draw the spots on it next and
                // dispose it themselves.
                // A zero or negative total, or no counted rows, leaves dAvgMuf as the raw total,
                // which is 0 when nothing was read, so division by zero cannot happen.
                if (collMapStr.chkTitleMuf && collMapStr.dAvgMuf > 0 && colcount > 0)
                {
                    // The total becomes an average only when the title is set to show MUF.
                    // Otherwise dAvgMuf keeps the raw sum of sum_muf.
                    collMapStr.dAvgMuf = collMapStr.dAvgMuf / colcount;
                }             
            }
            catch (Exception ex)
            {
                // The message is tagged with the method name, and the exception is not rethrown,
                // so callers carry on after a failed draw.
                ERROR_THINGS ERR = new ERROR_THINGS();
                ERR.ERR_HND("clsMapping.DRAW_AVERAGE_FROM_HARDDISK_DB(" + ex.ToString() + ")");
            }

        }//END sub


        //  -----------------------------------------------------------------------------------------
    }
}
