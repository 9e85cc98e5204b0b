/*
 * Draws a propagation map onto the supplied Graphics from two spot queries over one date and time
 * window, then writes a text summary and returns the combined spot count as a string, or "0" if
 * anything throws. The first pass reads rows carrying a MUF and a CentreLoc, plots a MUF-coloured
 * point with an optional MHz label for each row within the draw distance, and can first overlay
 * the magnetic equator, both magnetic poles and isoflect contours. The second pass reads two-ended
 * paths, draws their end points and isoflects, and collects aurora path records in an ArrayList
 * that a third loop draws as points, great-circle legs and markers. collMapStr is passed by ref:
 * its sqlSearch is replaced during the second pass and restored afterwards, and dAvgMuf holds the
 * average MUF when chkTitleMuf is set. The Graphics is disposed before the normal return, so
 * callers must not draw on it afterwards.
 */
#pragma warning disable 1591
using System;
using System.Data;
using System.Data.SQLite;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

using System.Threading;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;
using MySql.Data.MySqlClient;

using Live_MUF;
namespace Live_MUF
{
    public partial class DRAWING_SPOTS_FROM_DB
    {
        public string DRAW_FAI_FROM_HARDDISK_DB(
                                                Graphics graphics_main,
                                                int pctWidth,
                                                int pctHeight,
                                                string date_needed1,
                                                string date_needed2,
                                                string time_start,
                                                string time_finish,
                                                ref clsMapping.MUF_MAPPING collMapStr,
                                                clsMapping.Map_Type clsMap_Type)
        {

            try
            {
                // Anti-aliasing is set once here and applies to every point, line and label drawn
                // below.
                graphics_main.SmoothingMode = SmoothingMode.AntiAlias;

                // Helper objects are created per call; none of them is reused outside this method.
                NUMBER_THINGS clsNums = new NUMBER_THINGS();
                ADO_SQL_STRING clsSql_Str = new ADO_SQL_STRING();
                AURORA_MAPPING clsAurora_Mapping = new AURORA_MAPPING();
                STRING_THINGS clsString_Things = new STRING_THINGS();
                clsLiveMufCalcs clsLiveCalcs = new clsLiveMufCalcs();

                Filters_And_Prop clsFilters_And_Prop = new Filters_And_Prop();
                TEXT_FOR_MAPS clsText_For_Maps = new TEXT_FOR_MAPS();
                LINES_CIRCLES_AND_SQUARES clsLines_Circles_And_Squares = new LINES_CIRCLES_AND_SQUARES();

                // The map centre comes from the centre locator and is the reference point for
                // every lat/lon to pixel conversion and distance check below.
                double midLat = clsLiveCalcs.CALCULATE_LATITUDE(collMapStr.strCentreLoc);
                double midLon = clsLiveCalcs.CALCULATE_LONGITUDE(collMapStr.strCentreLoc);

                float[] latlon;// As Single
                double X = 0;
                double Y = 0;
                System.Data.DataTableReader reader = null;

                string SavedSqlSearch_FAISpots = "";

                // Default cap on rows read by the second query; raised further down when more than
                // 5000 spots are requested.
                int MaxRaw = 10000;

                // NoOfShown is reused as the counter for both passes; its first-pass value is
                // copied to NoOfESspots and its second-pass value to NoOfSpots.
                int NoOfSpots = 0;
                int NoOfESspots = 0;
                int NoOfShown = 0;
                string qtf_to_rx = "";
                string back_qtf = "";
                // Filled by AURORA_REFL_POINT_ANALYSIS and AURORA_STATIONS during both passes and
                // drawn only after the second pass, so those records end up on top of the spot
                // points.
                System.Collections.ArrayList centre_points_and_lines = new System.Collections.ArrayList();
                Color pen_colour = new Color();

                // These are new as of 15-03-16
                XY_CONVERSIONS clsConvert_XY = new XY_CONVERSIONS();
                double[] lat = new double[2];
                double[] lon = new double[2];
                double QRB1 = 0;
                double QRB2 = 0;
                double QRBV = 0;
                // Kept across rows of the second pass and also passed to the first-pass aurora
                // analysis before any path colour has been set there.
                Color Colour_For_Path = new Color();

                // **** now works out font size in the map
                float mhz_font_size = 8;
                // Larger zoom levels get larger labels, e.g. zoom 10 gives 9, zoom 5 gives 7 (not
                // above 5 but above 4), and zoom 3 or lower gives 5.
                if ((collMapStr.intZoomLevel > 12))
                {
                    mhz_font_size = 10;
                }
                else if ((collMapStr.intZoomLevel > 9))
                {
                    mhz_font_size = 9;
                }
                else if ((collMapStr.intZoomLevel > 5))
                {
                    mhz_font_size = 8;
                }
                else if ((collMapStr.intZoomLevel > 4))
                {
                    mhz_font_size = 7;
                }
                else if ((collMapStr.intZoomLevel > 3))
                {
                    mhz_font_size = 6;
                }
                else
                {
                    mhz_font_size = 5;
                }
                string sql_string = "";
                string sql_addition = "";
                clsAurora_Mapping.NEW_ANG_DT(); // to reset the onces scanned.

                // These filters use the first query's column names (spotinfo, dxcall1); the second
                // query rebuilds them with Spot_Detail and spot_call1.
                if ((collMapStr.blnIgnoreSkimmer == true))
                {
                    sql_addition = " AND spotinfo not LIKE '%#S#%' ";
                }
                if ((collMapStr.blnIgnoreFML == true))
                {
                    sql_addition = sql_addition + " AND dxcall1 not LIKE 'FML1/%' ";
                }


                // Builds the WHERE fragment, e.g. min 5 and max 50 give "(MUF>=5 AND MUF<=50) AND
                // " followed by the frequency range with both quote styles and the "Spot_" prefix
                // removed, then any skimmer or FML exclusions.
                sql_string = "(MUF>=" +
 collMapStr.intMinMUF.ToString() + " AND MUF<=" + collMapStr.intMaxMUF.ToString() +
 ") AND " +
clsFilters_And_Prop.GET_FREQ_RANGE(collMapStr.strSpotFreq, "DXC").ToString().Replace("’", "").Replace("'", "").Replace("Spot_", "") + sql_addition;

                if ((collMapStr.blnLmUser == true))
                {
                    // Single quotes in the callsign are doubled so it stays inside its SQL
                    // literal; a null callsign becomes an empty string.
                    string safeCallsign = (USER_THINGS.GetUserDetail.strCallsign ?? "").Replace("'", "''");
                    sql_string = sql_string + " AND (dxcall1='" + safeCallsign + "' or dxcall2='" + safeCallsign + "') ";
                }

                // The selector prefix is joined to the database type; the string "10000" sits in
                // the same argument position that the second query later fills from MaxRaw. The
                // result is also stored in collMapStr.sqlSearch, which the caller sees through the
                // ref parameter.
                collMapStr.sqlSearch = clsSql_Str.SET_SQL("29" + ADO_BASE.GetCon.strDatabaseType, sql_string, date_needed1 + " " + time_start, date_needed2 + " " + time_finish, "", "10000", "", "", "", "", "");

                // ********* main loop for Mag Equator or Isoflect Plot
                collMapStr.dAvgMuf = 0;
                // Failures in the equator and pole overlay are logged by the inner catch and do
                // not stop the spot drawing that follows.
                if ((collMapStr.blnGeoEquatorLive == true))
                {
                    try
                    {
                        if ((GEO_MAG_COF.Get_geo_up == true))
                        {
                            GEO_MAG clsGeo = new GEO_MAG();
                            // The overlay uses the end of the requested window converted to a
                            // decimal year; an unparsable date throws here and lands in the inner
                            // catch.
                            double years_eq = clsLiveCalcs.DATE_TO_DEC_YEAR(System.Convert.ToDateTime(date_needed2 + " " + time_finish));
                            clsAurora_Mapping.GEO_EQUATOR(years_eq,
                                                                           collMapStr.cboLayerHeight, pctWidth, pctHeight, collMapStr.intZoomLevel, midLat, midLon, graphics_main, collMapStr);

                            double pole_lat = 0;
                            double pole_long = 0;
                            double pole_totalI = 0;
                            //Calculates the location of the North Magnetic Pole
                            pole_totalI = 0;
                            // FIND_POLE writes its result into pole_lat and pole_long, which are
                            // then converted to a pixel point and marked with a black "X".
                            clsGeo.FIND_POLE(years_eq, 0, true, 5, ref pole_lat, ref pole_long, ref pole_totalI);
                            PointF p_pole = new PointF();
                            p_pole = clsConvert_XY.LATLON_CONVERT_TO_XY_PT(pole_lat, pole_long, midLat, midLon, collMapStr.intZoomLevel, pctWidth, pctHeight);
                            clsText_For_Maps.PICTURE_WRITE_TEXT_MID_CENTERED(p_pole, "X", Color.Black, "Arial", 10, ref graphics_main);


                            //Calculates the location of the South Magnetic Pole
                            pole_totalI = 0;
                            clsGeo.FIND_POLE(years_eq, 0, false, 5, ref pole_lat, ref pole_long, ref pole_totalI);
                            p_pole = clsConvert_XY.LATLON_CONVERT_TO_XY_PT(pole_lat, pole_long, midLat, midLon, collMapStr.intZoomLevel, pctWidth, pctHeight);
                            clsText_For_Maps.PICTURE_WRITE_TEXT_MID_CENTERED(p_pole, "X", Color.Black, "Arial", 10, ref graphics_main);
                        }
                    }
                    catch (Exception ex)
                    {
                        ERROR_THINGS clsError = new ERROR_THINGS();
                        clsError.ERR_HND("clsMapping.DRAW_ES_FROM_HARDDISK_DB_GEO_LIVE(" + ex.ToString() + ")");
                    }
                }

                // Both flags are evaluated with a non-short-circuit &, and the isoflect is drawn
                // only when the geomagnetic data is available.
                if ((collMapStr.blnHomeIso == true) & (GEO_MAG_COF.Get_geo_up == true))
                {
                    double years_iso = 0;
                    // If the end timestamp does not parse as a date, the current UTC time is used
                    // instead of throwing.
                    if ((STRING_THINGS.IS_DATE(date_needed2 + " " + time_finish) == true))
                    {
                        years_iso = clsLiveCalcs.DATE_TO_DEC_YEAR(System.Convert.ToDateTime(date_needed2 + " " + time_finish));
                    }
                    else
                    {
                        years_iso = clsLiveCalcs.DATE_TO_DEC_YEAR(System.DateTime.UtcNow);
                    }
                    clsLines_Circles_And_Squares.DRAW_ISOFLECT(years_iso, ref graphics_main, pctWidth, pctHeight, midLat, midLon, collMapStr);
                    if ((collMapStr.cboSleep > 0))
                    {
                        Thread.Sleep(collMapStr.cboSleep);
                    }
                }

                // First pass: each row gives a reflection point in CentreLoc together with its MUF
                // and FOT values.
                reader = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, collMapStr.sqlSearch, ADO_BASE.DataBaseType.spots);
                if ((reader.HasRows))
                {
                    while (reader.Read())
                    {
                        // A row is drawn only if its distance from the map centre, rounded to an
                        // int, is at most intDrawDistance; e.g. 812.6 rounds to 813 and fails when
                        // the limit is 800.
                        if ((collMapStr.intDrawDistance >= System.Convert.ToInt32(clsLiveCalcs.CALCULATE_QRB(clsLiveCalcs.CALCULATE_LATITUDE(System.Convert.ToString(reader["CentreLoc"])), clsLiveCalcs.CALCULATE_LONGITUDE(System.Convert.ToString(reader["CentreLoc"])), clsLiveCalcs.CALCULATE_LATITUDE(collMapStr.strCentreLoc), clsLiveCalcs.CALCULATE_LONGITUDE(collMapStr.strCentreLoc)))))
                        {
                            NoOfShown = NoOfShown + 1;

                            if ((collMapStr.chkTitleMuf == true))
                            {
                                // Sums the MUF of each shown row; it is divided by the shown count
                                // after the loop.
                                collMapStr.dAvgMuf = collMapStr.dAvgMuf + System.Convert.ToDouble(reader["MUF"]);
                            }

                            if ((collMapStr.chkScaleCentrePoint == true))
                            {
                                if ((collMapStr.chkScaleCentreTellow == true))
                                {
                                    // Red is fixed at 255 and green comes from MUF_RGB_MOD, so the
                                    // shade varies with the row's MUF; the else branch sets blue
                                    // to that same value as well.
                                    pen_colour = Color.FromArgb(255, 255, clsNums.MUF_RGB_MOD(System.Convert.ToDouble(reader["MUF"]), false, 150), 0);
                                }
                                else
                                {
                                    pen_colour = Color.FromArgb(255, 255, clsNums.MUF_RGB_MOD(System.Convert.ToDouble(reader["MUF"]), false, 150), clsNums.MUF_RGB_MOD(System.Convert.ToDouble(reader["MUF"]), false, 150));
                                }
                            }
                            else
                            {
                                // Without centre-point scaling, the colour comes from the same
                                // MUF-based helper used for path lines in the second pass.
                                pen_colour = COLOUR_FOR_SPOT_LINES(collMapStr, System.Convert.ToDouble(reader["MUF"]));
                            }

                            clsLines_Circles_And_Squares.DRAW_POINT(clsLiveCalcs.CALCULATE_LATITUDE(System.Convert.ToString(reader["CentreLoc"])), clsLiveCalcs.CALCULATE_LONGITUDE(System.Convert.ToString(reader["CentreLoc"])), ref graphics_main, pen_colour, collMapStr.intZoomLevel, pctWidth, pctHeight, midLon, midLat, collMapStr.intPointSize);

                            // *** This is new as it will plot Sporadic E on the same screen
                            if (((GEO_MAG_COF.Get_geo_up == true) & (System.Convert.ToInt32(reader["MUF"]) >= collMapStr.cboMinFaiMuf)))
                            {
                                // Reached only when geomagnetic data is available and the row's
                                // MUF, rounded to an int, is at least cboMinFaiMuf; the spot time
                                // becomes a decimal year for the aurora analysis.
                                auDate = clsLiveCalcs.DATE_TO_DEC_YEAR(System.Convert.ToDateTime(reader["dxdatetime"]));

                                if ((collMapStr.blnAuHomePlots == true))
                                {

                                    // Besides drawing, this call may add records to
                                    // centre_points_and_lines, which are drawn after the second
                                    // pass.
                                    clsAurora_Mapping.AURORA_REFL_POINT_ANALYSIS(clsLiveCalcs.CALCULATE_LATITUDE(System.Convert.ToString(reader["CentreLoc"])),
                                                                                                  clsLiveCalcs.CALCULATE_LONGITUDE(System.Convert.ToString(reader["CentreLoc"])),
                                                                                                  auDate,
                                                                                                  collMapStr.cboLayerHeight,
                                                                                                  pctWidth,
                                                                                                  pctHeight,
                                                                                                  collMapStr.intZoomLevel,
                                                                                                  midLat,
                                                                                                  midLon,
                                                                                                  graphics_main,
                                                                                                  collMapStr,
                                                                                                  ref centre_points_and_lines,
                                                                                                  Colour_For_Path);

                                }
                            }

                            // *** Draws other information on the Map
                            // *** writes the mhz text
                            latlon = clsConvert_XY.LATLON_CONVERT_TO_XY(clsLiveCalcs.CALCULATE_LATITUDE(System.Convert.ToString(reader["CentreLoc"])), clsLiveCalcs.CALCULATE_LONGITUDE(System.Convert.ToString(reader["CentreLoc"])), midLat, midLon);
                            // latlon[0] is scaled by the zoom and offset by half the picture
                            // height, latlon[1] by half the width; e.g. zoom 4, latlon[0] = 10 and
                            // height 600 give X = 340. The label calls therefore pass Y as the
                            // first coordinate and X as the second.
                            X = latlon[0] * collMapStr.intZoomLevel + pctHeight / 2d;
                            Y = latlon[1] * collMapStr.intZoomLevel + pctWidth / 2d;


                            if ((collMapStr.chkMufAtCentreLoc == true))
                            {
                                // The MUF label is rounded to whole MHz and offset by 2 + 0.2 ×
                                // point size, e.g. point size 10 gives 4.
                                clsText_For_Maps.PICTURE_WRITE_TEXT_MID((System.Convert.ToSingle(Y)),
                                                                        (System.Convert.ToSingle(X)),
                                                                        System.Convert.ToString(System.Convert.ToInt32(reader["MUF"])) + "MHz",
                                                                        ColorTranslator.FromHtml(collMapStr.lblMappingTextMhzColour),
                                                                        "Arial Bold",
                                                                        mhz_font_size,
                                                                        ref graphics_main,
                                                                        FontStyle.Regular,
                                                                        System.Convert.ToSingle(2 + collMapStr.intPointSize * 0.2));
                            }
                            else
                            {
                                if ((collMapStr.chkFOTAtCentreLoc == true))
                                {
                                    // FOT is labelled only when the MUF label is off; with both
                                    // options set, only the MUF is written.
                                    clsText_For_Maps.PICTURE_WRITE_TEXT_MID((System.Convert.ToSingle(Y)), (System.Convert.ToSingle(X)), System.Convert.ToString(System.Convert.ToInt32(reader["FOT"])) + "MHz", ColorTranslator.FromHtml(collMapStr.lblMappingTextMhzColour), "Arial Bold", mhz_font_size, ref graphics_main, FontStyle.Regular, System.Convert.ToSingle(2 + collMapStr.intPointSize * 0.2));

                                }
                            }
                        }
                        // Every row is checked, drawn or not, and the test is equality, so the
                        // loop stops only when the shown count lands exactly on intNoOfSpots.
                        if ((NoOfShown == collMapStr.intNoOfSpots))
                        {
                            break;
                        }

                        // *** sleep if needed *** CHG_06-08-17
                        if ((collMapStr.cboSleep > 0))
                        {
                            Thread.Sleep(collMapStr.cboSleep);
                        }

                    }   // *** end *** while reader.read
                }   // *** end *** If Reader.HasRows



                // The first reader is closed before its variable is reused for the second query.
                reader.Close();
                // Averages only when rows were shown and the sum is positive, e.g. MUFs 30, 40 and
                // 50 give 120 / 3 = 40; otherwise dAvgMuf keeps its raw sum or zero.
                if (((collMapStr.chkTitleMuf == true) && (collMapStr.dAvgMuf > 0 && NoOfShown > 0)
                                   ))
                {
                    collMapStr.dAvgMuf = collMapStr.dAvgMuf / System.Convert.ToDouble(NoOfShown);
                }
                // The first-pass count is saved before NoOfShown is reset for the second pass.
                NoOfESspots = NoOfShown;


                // **** Small Line Point (Where The FL is deduced from the Spots)
                // *** sets size of the dot of the mid point of lines and dot on range circles/
                int dot_size = System.Convert.ToInt32(collMapStr.intPointSize / 2d);
                // Convert.ToInt32 rounds half to even, so point size 5 gives 2, 3 gives 2, and 1
                // gives 0, which is then raised to 1.
                if ((dot_size < 1))
                {
                    dot_size = 1;
                }

                // Reset so the second pass counts its own paths against the same intNoOfSpots
                // limit.
                NoOfShown = 0;
                // Requesting 6000 spots raises the row cap to 12000; at 5000 or fewer it stays at
                // 10000.
                if (collMapStr.intNoOfSpots > 5000)
                {
                    MaxRaw = collMapStr.intNoOfSpots * 2;
                }

                sql_addition = "";
                if ((collMapStr.blnIgnoreSkimmer == true))
                {
                    sql_addition = " AND Spot_Detail not LIKE '%#S#%' ";
                }
                if ((collMapStr.blnIgnoreFML == true))
                {
                    sql_addition = sql_addition + " AND spot_call1 not LIKE 'FML1/%' ";
                }


                // The first query is saved here and written back into collMapStr.sqlSearch once
                // the second query has been read.
                SavedSqlSearch_FAISpots = collMapStr.sqlSearch;
                // Unlike the first filter, this one keeps the "Spot_" prefix and has no MUF
                // bounds.
                sql_string = " " +
clsFilters_And_Prop.GET_FREQ_RANGE(collMapStr.strSpotFreq, "DXC").ToString().Replace("’", "").Replace("'", "") +
sql_addition;


                // The frequency filter, skimmer and FML exclusions, the time window, "FAI" and
                // MaxRaw are all passed to SET_SQL; the result replaces collMapStr.sqlSearch for
                // this query.
                collMapStr.sqlSearch = clsSql_Str.SET_SQL("36" + ADO_BASE.GetCon.strDatabaseType, sql_string, date_needed1 + " " + time_start, date_needed2 + " " + time_finish, "FAI", MaxRaw.ToString(), "", "", "", "", "");
                reader = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, collMapStr.sqlSearch, ADO_BASE.DataBaseType.spots);



                if ((reader.HasRows))
                {
                    while (reader.Read())
                    {
                        // Each row is a path between two locators; both ends are converted to
                        // coordinates before any distance test.
                        lat[0] = clsLiveCalcs.CALCULATE_LATITUDE(System.Convert.ToString(reader["Spot_Loc1"]));
                        lat[1] = clsLiveCalcs.CALCULATE_LATITUDE(System.Convert.ToString(reader["Spot_Loc2"]));
                        lon[0] = clsLiveCalcs.CALCULATE_LONGITUDE(System.Convert.ToString(reader["Spot_Loc1"]));
                        lon[1] = clsLiveCalcs.CALCULATE_LONGITUDE(System.Convert.ToString(reader["Spot_Loc2"]));
                        QRB1 = clsLiveCalcs.CALCULATE_QRB(lat[0], lon[0], clsLiveCalcs.CALCULATE_LATITUDE(collMapStr.strCentreLoc), clsLiveCalcs.CALCULATE_LONGITUDE(collMapStr.strCentreLoc));
                        QRB2 = clsLiveCalcs.CALCULATE_QRB(lat[1], lon[1], clsLiveCalcs.CALCULATE_LATITUDE(collMapStr.strCentreLoc), clsLiveCalcs.CALCULATE_LONGITUDE(collMapStr.strCentreLoc));
                        // QRB1 and QRB2 are each end's distance from the map centre and QRBV is
                        // the path length. A path is kept when either end is within
                        // intDrawDistance and the path is at least cboMinQRB long, e.g. ends at
                        // 300 and 900 with a 500 limit pass on the first end.
                        QRBV = clsLiveCalcs.CALCULATE_QRB(lat[0], lon[0], lat[1], lon[1]);

                        // *** CHG_08-06-17 - Added to check QRB of path
                        if ((collMapStr.intDrawDistance >= Convert.ToInt32(QRB1) | collMapStr.intDrawDistance >= Convert.ToInt32(QRB2)) & QRBV >= collMapStr.cboMinQRB)
                        {

                            if ((collMapStr.boolLINES == true))
                            {
                                // When boolLINES is off, Colour_For_Path is not updated and keeps
                                // the previous row's colour for the aurora call below.
                                Colour_For_Path = COLOUR_FOR_SPOT_LINES(collMapStr, Convert.ToDouble(reader["Spot_Freq"]));
                            }


                            // *** To Rx / Tx Stations - Points
                            if ((collMapStr.boolPOINTS == true))
                            {
                                // Both ends are drawn with the smaller dot_size in the DX path
                                // colour rather than the full point size.
                                clsLines_Circles_And_Squares.DRAW_POINT(lat[0], lon[0], ref graphics_main, ColorTranslator.FromHtml(collMapStr.lblMappingPointDxPathColour), collMapStr.intZoomLevel, pctWidth, pctHeight, midLon, midLat, dot_size);
                                clsLines_Circles_And_Squares.DRAW_POINT(lat[1], lon[1], ref graphics_main, ColorTranslator.FromHtml(collMapStr.lblMappingPointDxPathColour), collMapStr.intZoomLevel, pctWidth, pctHeight, midLon, midLat, dot_size);
                            }

                            if ((GEO_MAG_COF.Get_geo_up == true))
                            {

                                // The path's spot date becomes a decimal year for the isoflect and
                                // aurora calls that follow.
                                auDate = clsLiveCalcs.DATE_TO_DEC_YEAR(System.Convert.ToDateTime(reader["Spot_Date"]));

                                if ((collMapStr.blnIsoflect == true))
                                {
                                    // *** uses every point at the moment - although is it better for the mid path point to be used.
                                    clsLines_Circles_And_Squares.DRAW_ISOFLECT(lat[0], lon[0], auDate, ref graphics_main, pctWidth, pctHeight, midLat, midLon, collMapStr);
                                    // The isoflect is drawn at each end of the path, not at its
                                    // midpoint.
                                    clsLines_Circles_And_Squares.DRAW_ISOFLECT(lat[1], lon[1], auDate, ref graphics_main, pctWidth, pctHeight, midLat, midLon, collMapStr);
                                }
                                if ((collMapStr.blnAuDxPlots == true) | (collMapStr.blnAuHomePlots == true))
                                {
                                    // *** CHG_21-07-17
                                    clsString_Things.REGEX_GET_QTFS(Convert.ToString(reader["Spot_detail"]), ref qtf_to_rx, ref back_qtf);
                                    // Adds path and point records to centre_points_and_lines;
                                    // nothing from this call appears on the map until the loop
                                    // after this pass.
                                    clsAurora_Mapping.AURORA_STATIONS(lat[0], lon[0], lat[1], lon[1], auDate,
                                                                                   collMapStr.cboLayerHeight, pctWidth, pctHeight,
                                                                                   collMapStr.intZoomLevel, midLat,
                                                                                   midLon, collMapStr, ref centre_points_and_lines,
                                                                                   Colour_For_Path, Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(qtf_to_rx)), Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(back_qtf)));
                                }

                                // *** sleep if needed *** CHG_06-08-17
                                if ((collMapStr.cboSleep > 0))
                                {
                                    Thread.Sleep(collMapStr.cboSleep);
                                }
                            }
                            // Counts every path that passed the distance test, whether or not
                            // anything was drawn for it.
                            NoOfShown = NoOfShown + 1;
                        }   // ***use of qrb for from power info.

                        // Same exact-match limit as the first pass, checked on every row.
                        if ((collMapStr.intNoOfSpots == NoOfShown))
                        {
                            break;
                        }
                    }   // *** end *** while reader.read
                }   // *** end *** If Reader.HasRows

                reader.Close();
                reader = null;
                NoOfSpots = NoOfShown;
                // After this the caller sees the first-pass query again in sqlSearch.
                collMapStr.sqlSearch = SavedSqlSearch_FAISpots;

                // **** Note from here the Aurora (1F2 & 2F2) calcs and points are done
                if ((collMapStr.blnAuHomePlots == true) | (collMapStr.blnAuDxPlots == true))
                {
                    double temp_tottxrx = 0;
                    int intTt = 0;

                    // Records are drawn in the order they were added during both passes, and each
                    // branch handles one point_type range.
                    foreach (CENTRE_POINTS_AND_LINES rec in centre_points_and_lines)
                    {
                        // *** PLOT POINTS (all)
                        if ((collMapStr.blnAuDxPlots == true) & rec.point_type > 7 & rec.point_type < 11)
                        {
                            // Types 8 to 10 are plotted as points only when DX aurora plots are
                            // on, using the zoom, size and centre stored in the record itself.
                            clsLines_Circles_And_Squares.DRAW_POINT(rec.lat1, rec.lon1, ref graphics_main, rec.pencolor, rec.zoomlevel, rec.picwidth, rec.picheight, rec.midlon, rec.midlat, rec.dotsize);
                        }
                        else if (rec.point_type == 12)
                        {
                            // The rounded sum of the six coordinates is compared with that of the
                            // previous type 12 record, so a record identical to the one just
                            // before it is not drawn a second time.
                            if ((temp_tottxrx != Math.Round(rec.latS + rec.lonS + rec.lat1 + rec.lon1 + rec.latF + rec.lonF, 5)))
                            {
                                if ((collMapStr.boolLINES == true))
                                {
                                    // Draws two great-circle legs, from the start point to
                                    // lat1/lon1 and from there to the finish point.
                                    clsLines_Circles_And_Squares.DRAW_LINE_GCM( rec.lineColor, rec.latS, rec.lonS, rec.lat1, rec.lon1, rec.picwidth, rec.picheight, ref graphics_main, rec.zoomlevel, rec.midlon, rec.midlat, rec.PenWidth);
                                    clsLines_Circles_And_Squares.DRAW_LINE_GCM( rec.lineColor, rec.lat1, rec.lon1, rec.latF, rec.lonF, rec.picwidth, rec.picheight, ref graphics_main, rec.zoomlevel, rec.midlon, rec.midlat, rec.PenWidth);

                                    // intTt counts every type 12 record, including skipped ones,
                                    // so the 1 ms pause falls on counts 0, 4, 8 and so on when
                                    // lines are drawn.
                                    if (intTt % 4 == 0)
                                    {
                                        Thread.Sleep(1);
                                    }
                                }
                                PointF p_pole = new PointF();
                                p_pole = clsConvert_XY.LATLON_CONVERT_TO_XY_PT(rec.lat1, rec.lon1, rec.midlat, rec.midlon, rec.zoomlevel, rec.picwidth, rec.picheight);
                                // Marks the lat1/lon1 point with an "X" whose font size is the
                                // record's dot size.
                                clsText_For_Maps.PICTURE_WRITE_TEXT_MID_CENTERED(p_pole, "X", rec.pencolor, "Arial", rec.dotsize, ref graphics_main);

                            }
                            intTt = intTt + 1;
                            // Updated after every type 12 record, so only consecutive duplicates
                            // are skipped.
                            temp_tottxrx = Math.Round(rec.latS + rec.lonS + rec.lat1 + rec.lon1 + rec.latF + rec.lonF, 5);
                        }
                        else if ((rec.point_type == 14 && collMapStr.blnAuHomePlots == true && collMapStr.boolYOUR_PATH == true))
                        {
                            // Type 14 records are drawn as a single leg only when both home aurora
                            // plots and your-path drawing are on.
                            clsLines_Circles_And_Squares.DRAW_LINE_GCM( rec.lineColor, rec.latS, rec.lonS, rec.lat1, rec.lon1, rec.picwidth, rec.picheight, ref graphics_main, rec.zoomlevel, rec.midlon, rec.midlat, rec.PenWidth);
                        }
                    }
                    if (collMapStr.cboSleep > 0)
                    {
                        Thread.Sleep(collMapStr.cboSleep);
                    }
                }
                // *** inserted here 04-04-16 so that it draws on top.
                if ((collMapStr.boolYOUR_PATH == true))
                {
                    // chkForceHomeLoc chooses the home locator over the map centre for the
                    // your-path point.
                    if ((collMapStr.chkForceHomeLoc == true))
                    {
                        clsLines_Circles_And_Squares.DRAW_POINT(clsLiveCalcs.CALCULATE_LATITUDE(collMapStr.strHomeLoc), clsLiveCalcs.CALCULATE_LONGITUDE(collMapStr.strHomeLoc), ref graphics_main, ColorTranslator.FromHtml(collMapStr.lblMappingPointYourPathColour), collMapStr.intZoomLevel, pctWidth, pctHeight, midLon, midLat, collMapStr.intPointSize);
                    }
                    else
                    {
                        clsLines_Circles_And_Squares.DRAW_POINT(clsLiveCalcs.CALCULATE_LATITUDE(collMapStr.strCentreLoc), clsLiveCalcs.CALCULATE_LONGITUDE(collMapStr.strCentreLoc), ref graphics_main, ColorTranslator.FromHtml(collMapStr.lblMappingPointYourPathColour), collMapStr.intZoomLevel, pctWidth, pctHeight, midLon, midLat, collMapStr.intPointSize);
                    }
                }


                string retStr = null;
                // For example, 12 paths and 30 first-pass spots give "Spots: 12 FAI, 30 ES".
                retStr = "Spots: " + NoOfSpots.ToString() + " FAI, " + NoOfESspots.ToString() + " ES";
                retStr = retStr + STRING_THINGS.GetVb_CrLf + "Prop: FAI hotspots muf " +
collMapStr.intMinMUF.ToString() + " to " + collMapStr.intMaxMUF.ToString() + " MHz";
                // The frequency filter is turned into display text by stripping quotes, the
                // "Spot_" prefix and parentheses, upper-casing it, then removing "FREQ".
                retStr = retStr + STRING_THINGS.GetVb_CrLf + "Freq range (MHz): " + clsFilters_And_Prop.GET_FREQ_RANGE(collMapStr.strSpotFreq, "DXC").ToString().Replace("’", "").Replace("'", "").Replace("Spot_", "").Replace("(", "").Replace(")", "").ToUpper().Replace("FREQ", "") + STRING_THINGS.GetVb_CrLf;

                // A window spanning two dates prints both full timestamps; a single date is
                // printed once with the two times.
                if ((date_needed1 != date_needed2))
                {
                    retStr = retStr + "(from " + date_needed1 + " " + time_start + " to " + date_needed2 + " " + time_finish + ")";
                }
                else
                {
                    retStr = retStr + "Date: " + date_needed2 + " (from " + time_start + " to " + time_finish + ")";
                }


                //*** change font for spots found
                float fntSize = 8;
                // The text block sits above the bottom edge, e.g. height 600 gives 535, 491 with
                // the scale drawn and 463 with large info at font size 10, and it is clamped to 0
                // on very small pictures.
                float Yaxis = pctHeight - 65;
                if ((collMapStr.chkWriteScale == true))
                {
                    Yaxis = pctHeight - 109;
                }

                if ((collMapStr.blnLargeInfo == true))
                {
                    Yaxis = Yaxis - 28;
                    fntSize = fntSize + 2;
                }
                if (Yaxis < 0)
                {
                    Yaxis = 0;
                }

                clsText_For_Maps.PICTURE_WRITE_TEXT(3,
                                  Yaxis,
                                  retStr,
                                  ColorTranslator.FromHtml(collMapStr.lblMappingTextInfoColour),
                                  "Arial",
                                  fntSize,
                                  ref graphics_main,
                                  FontStyle.Regular);


                // Disposes the aurora mapping table that NEW_ANG_DT reset at the start of the
                // call.
                clsAurora_Mapping.dtAur.Dispose();
                // The caller's Graphics is disposed here; setting the parameter to null affects
                // only this method's copy.
                graphics_main.Dispose();
                graphics_main = null;
                // The return value is the second-pass count plus the first-pass count as text, not
                // the summary string.
                return (NoOfSpots + NoOfESspots).ToString();
            }
            catch (Exception ex)
            {
                ERROR_THINGS clsError = new ERROR_THINGS();
                // Any failure is logged with the full exception text and reported as "0"; on this
                // path the Graphics is not disposed by this method.
                clsError.ERR_HND("clsMapping.DRAW_FAI_FROM_HARDDISK_DB(" + ex.ToString() + ")");
                return "0";

            }
            finally
            {
                try
                {
                    // The memory flush runs on both the success and the failure paths, and any
                    // error it raises is discarded.
                    MemoryManagement clsMemory = new MemoryManagement();
                    clsMemory.FlushMemory(0);
                }
                catch
                {
                    // ignore errors
                }
            }

        }
    }
}
#pragma warning restore 1591
