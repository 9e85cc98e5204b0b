/*
 * Plots propagation spots from the spots database onto a caller-supplied Graphics, writes a
 * summary caption, and returns how many spots were mapped, or "" if anything throws. With
 * chkForceAllMode on, each spot in the date window is read, checked against distance, geomagnetic
 * and aurora options, and turned into lines and points. With it off, precomputed MUF rows are
 * read, kept within the draw distance, sorted by MUF and plotted with MUF or FOT labels. In both
 * paths most shapes are only queued into ArrayLists during the row loop and painted in a fixed
 * order after it; the Google files are built from the same lists. The settings passed by ref
 * receive the SQL text and, on the MUF path, the average MUF.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;

namespace Live_MUF
{
    public partial class DRAWING_SPOTS_FROM_DB
    {
        /// <summary>
        /// date_needed1 with time_start and date_needed2 with time_finish bound the query window,
        /// joined with a space before parsing. propmode reaches the SQL only on the force-all path
        /// and is reused for the caption. pctWidth and pctHeight are the picture size in pixels;
        /// every projection and the caption position use them. collMapStr is passed by ref, so the
        /// writes to sqlSearch and dAvgMuf are seen by the caller.
        /// </summary>
        public string DRAW_ES_FROM_HARDDISK_DB(Graphics graphics_main, int pctWidth, int pctHeight, string date_needed1, string date_needed2, string time_start, string time_finish, ref clsMapping.MUF_MAPPING collMapStr, clsMapping.Map_Type clsMap_Type, string propmode)
        {
            // Any exception escaping the body is logged and turns the result into "". A caller can
            // tell failure ("") apart from a run that mapped nothing ("0").
            try
            {
                // Applies to every shape and text drawn through graphics_main below, including
                // those drawn inside the helper calls that receive it.
                graphics_main.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias; //AntiAlias

                var GOOGLE = new GOOGLE_MAP();
                var lc = new clsLiveMufCalcs();
                var FP = new Filters_And_Prop();
                var NT = new NUMBER_THINGS();
                var AUR = new AURORA_MAPPING();
                var ST = new STRING_THINGS();

                // Starts as white but is overwritten for each accepted spot by
                // COLOUR_FOR_SPOT_LINES, and on the MUF path also by the centre-point colour
                // choice.
                Color colour = Color.White;

                // collDotMakers holds centre points and your-path points that are drawn locally.
                // It also holds DXStation points that are only used for the Google export, since
                // the drawing loops below pick entries by point_type.
                var collDotMakers = new ArrayList();
                // Filled only when chkGoogleMap is set. It is never drawn here and is handed to
                // CREATE_GOOGLE_FILES.
                var collBuroLines = new ArrayList();
                var collDxPoints = new ArrayList();
                // Filled by AURORA_STATIONS through its ref argument. It is read back as
                // CENTRE_POINTS_AND_LINES in the aurora drawing pass.
                var collAuStations = new ArrayList();
                // Each entry stores the map centre (DXLat, DXLon) as its middle point. The line
                // loop passes that middle pair as the projection centre.
                var collDxLines = new ArrayList();
                // When blnHomeAuTriangle is set on the force-all path, the home triangle is added
                // before any spot triangle. The fill step relies on it sitting at index 0.
                var collAuTriangles = new ArrayList();
                Int32 i, j;
                // Counts DX lines drawn so the line loop can pause for 1 ms on every second line
                // (0, 2, 4, ...).
                Int16 BreakAt1000 = 0;

                // Chosen per source (logger or spots) and prefixed to the database type string as
                // the first argument of SET_SQL.
                String IonoCutOff;
                ADO_BASE.DataBaseType dbType = ADO_BASE.DataBaseType.spots;
                // Used first to build SQL exclusion fragments. Inside the row loops it is reset to
                // "" and reused to hold the your-path start locator (home or centre), while
                // exportbypass2 holds the computed destination locator.
                String exportbypass = "";
                String exportbypass2 = "";
                // Holds the spot time tag appended to Google descriptions. On the force-all path
                // it looks like " **14:05z**", and on the MUF path the SpotInfo text is placed
                // before the time.
                String sp11 = "";
                String sql_filter;
                String strDescription = "";
                // BMap and BMap2 are filled by REGEX_GET_QTFS from the spot detail text and
                // converted to Int32 for AURORA_STATIONS.
                String BMap = "";
                String BMap2 = "";
                // Once true, line and centre drawing are skipped, aurora shapes are drawn instead,
                // and AUR.dtAur is disposed at the end.
                bool AU = false;
                // The map centre in degrees. It is passed as the projection centre to every point,
                // line and text placement below.
                var DXLat = lc.CALCULATE_LATITUDE(collMapStr.strCentreLoc);
                var DXLon = lc.CALCULATE_LONGITUDE(collMapStr.strCentreLoc);
                // Font size for the MUF/FOT labels only, stepped by zoom level. For example, zoom
                // 15 passes ">12" and gives 10; zoom 25 gives 12; zoom 4 fails ">4" but passes
                // ">3" and gives 6; zoom 3 or less gives 5.
                float spotsize = 8;
                if (collMapStr.intZoomLevel > 30)
                {
                    spotsize = 14;
                }
                else if (collMapStr.intZoomLevel > 20)
                {
                    spotsize = 12;
                }
                else if (collMapStr.intZoomLevel > 12)
                {
                    spotsize = 10;
                }
                else if (collMapStr.intZoomLevel > 9)
                {
                    spotsize = 9;
                }
                else if (collMapStr.intZoomLevel > 5)
                {
                    spotsize = 8;
                }
                else if (collMapStr.intZoomLevel > 4)
                {
                    spotsize = 7;
                }
                else if (collMapStr.intZoomLevel > 3)
                {
                    spotsize = 6;
                }
                else
                {
                    spotsize = 5;
                }

                // Reader for whichever query runs. It is closed and cleared after its loop.
                DataTableReader dbRelRow = null;
                // sent_final counts accepted spots and is both the cap test and the returned
                // value. sentMe counts your-path lines plotted on the MUF path, for
                // cboCountPathLimit.
                int sent_final = 0, sentMe = 0;
                Double lat1, lon1;
                String mid_locator = null;

                String destLocator = null;

                var xytool = new XY_CONVERSIONS();
                var circles = new LINES_CIRCLES_AND_SQUARES();
                var textMap = new TEXT_FOR_MAPS();
                var sqlCmd = new ADO_SQL_STRING();
                var geo = new GEO_MAG();

                // When true, each force-all spot must pass TEP_CHECK_GEO for both ends before any
                // distance filter runs.
                var usegeo = collMapStr.blnGeoPass;
                var testValid = true;

                // tmpqrb1/tmpqrb2 and the maxQrb values are declared outside the row loop. Each
                // row overwrites them only in the branches that run.
                Double tmpqrb1 = 0, tmpqrb2 = 0;
                Double maxQrb = 0, maxQrb2 = 0, maxQrb55 = 0;
                // Stays at 0 unless cboMinQrbToDx is above zero. With the default 0, the test
                // "minYourQrb >= cboMinQrbToDx" is 0 >= 0 and always passes.
                Double minYourQrb = 0;

                // Passed to SET_SQL as a string. It is twice the spot cap when the cap exceeds
                // 5000 and 10000 otherwise: a cap of 8000 gives 16000, and a cap of 3000 gives
                // 10000.
                Int32 sleepyhead = 0;

                // The non-short-circuit | evaluates all three comparisons. Any one of them
                // switches to aurora handling, and NEW_ANG_DT is called once before AUR is used.
                if (clsMap_Type.MapNode1 == "Aurora Mapping" | collMapStr.cboPropMode == "AU" | collMapStr.cboPropMode == "FAI") // it is Aurora Mapping
                {
                    AUR.NEW_ANG_DT();
                    AU = true;
                }

                if (collMapStr.intNoOfSpots > 5000)
                    sleepyhead = collMapStr.intNoOfSpots * 2;
                else
                    sleepyhead = 10000;

                // max qrb to show  
                if (collMapStr.cboMaxQRB == 0)
                    maxQrb55 = 100000.0;
                else
                    maxQrb55 = collMapStr.cboMaxQRB;

                // Has its own catch, so a failure while marking the geomagnetic equator is logged
                // under a separate tag and the spot drawing still runs.
                try
                {
                    // Runs only when the option is on and the static Get_geo_up flag reports the
                    // geomagnetic data as available.
                    if (collMapStr.blnGeoEquatorLive)
                    {
                        if (GEO_MAG_COF.Get_geo_up)
                        {
                            // Uses the end of the requested window, converted to a decimal year.
                            // This parse has no IS_DATE guard, so a malformed date lands in the
                            // catch below.
                            double geoDate = lc.DATE_TO_DEC_YEAR(System.Convert.ToDateTime(date_needed2 + " " + time_finish));
                            AUR.GEO_EQUATOR(geoDate, collMapStr.cboLayerHeight, pctWidth, pctHeight, collMapStr.intZoomLevel, DXLat, DXLon, graphics_main, collMapStr);
                            double latS = 0, lonS = 0, lonF = 0;
                            // Called once with true and once with false. The lat/lon each call
                            // writes back is marked with a black "X".
                            geo.FIND_POLE(geoDate, 0.0, true, 5, ref latS, ref lonS, ref lonF);
                            PointF tPoint = xytool.LATLON_CONVERT_TO_XY_PT(latS, lonS, DXLat, DXLon, collMapStr.intZoomLevel, pctWidth, pctHeight);
                            textMap.PICTURE_WRITE_TEXT_MID_CENTERED(tPoint, "X", Color.Black, "Arial", 10, ref graphics_main, FontStyle.Regular, 1f);
                            // Cleared before the second call because lonF is passed by ref and
                            // would otherwise carry the first call's value in.
                            lonF = 0;
                            geo.FIND_POLE(geoDate, 0.0, false, 5, ref latS, ref lonS, ref lonF);
                            tPoint = xytool.LATLON_CONVERT_TO_XY_PT(latS, lonS, DXLat, DXLon, collMapStr.intZoomLevel, pctWidth, pctHeight);
                            textMap.PICTURE_WRITE_TEXT_MID_CENTERED(tPoint, "X", Color.Black, "Arial", 10, ref graphics_main, FontStyle.Regular, 1f);
                        }
                    }
                }
                catch (Exception ex)
                {
                    var ERR = new ERROR_THINGS();
                    ERR.ERR_HND("clsMapping.DRAW_ES_FROM_HARDDISK_DB_GEO_LIVE(" + ex.ToString() + ")");
                }
                // qrb is the distance from the first spot end to the map centre, and qrb2 the same
                // for the second end. Both are recomputed for each row.
                Double qrb = 0, qrb2 = 0;
                // Force-all path: raw spots for every propagation mode. The else branch reads
                // precomputed MUF rows instead.
                if (collMapStr.chkForceAllMode)
                {
                    // check for home and aurora load
                    if (AU)
                    {
                        // Adds the home triangle before reading any spot, so it is always element
                        // 0 of collAuTriangles when the option is set.
                        if (collMapStr.blnHomeAuTriangle)
                        {
                            // With a forced home locator, both stations of the triangle are the
                            // home position. Otherwise both are the map centre.
                            if (collMapStr.chkForceHomeLoc)
                                collAuTriangles.Add(AUR.STATION_A_B_POTENTIAL_POINTS(lc.CALCULATE_LATITUDE(collMapStr.strHomeLoc), lc.CALCULATE_LONGITUDE(collMapStr.strHomeLoc), lc.CALCULATE_LATITUDE(collMapStr.strHomeLoc), lc.CALCULATE_LONGITUDE(collMapStr.strHomeLoc), pctWidth, pctHeight, collMapStr.intZoomLevel, DXLat, DXLon, graphics_main, collMapStr));
                            else
                                collAuTriangles.Add(AUR.STATION_A_B_POTENTIAL_POINTS(DXLat, DXLon, DXLat, DXLon, pctWidth, pctHeight, collMapStr.intZoomLevel, DXLat, DXLon, graphics_main, collMapStr));
                            // cboSleep is a pause in milliseconds between drawing stages. Zero or
                            // less skips it.
                            if (collMapStr.cboSleep > 0)
                                System.Threading.Thread.Sleep(collMapStr.cboSleep);
                        }
                        // Draws the home isoflect immediately, not through a queued list, and only
                        // when geomagnetic data is available.
                        if (collMapStr.blnHomeIso && GEO_MAG_COF.Get_geo_up)
                        {
                            Double isoDate = 0;
                            // Falls back to the current UTC time when the end of the window does
                            // not parse as a date.
                            if (STRING_THINGS.IS_DATE(date_needed2 + " " + time_finish))
                                isoDate = lc.DATE_TO_DEC_YEAR(System.Convert.ToDateTime(date_needed2 + " " + time_finish));
                            else
                                isoDate = lc.DATE_TO_DEC_YEAR(DateTime.UtcNow);

                            circles.DRAW_ISOFLECT(isoDate, ref graphics_main, pctWidth, pctHeight, DXLat, DXLon, collMapStr);
                            if (collMapStr.cboSleep > 0)
                                System.Threading.Thread.Sleep(collMapStr.cboSleep);
                        }
                    }

                    // Excludes spots whose detail text contains "#S#" when blnIgnoreSkimmer is
                    // set. The FML1/ prefix exclusion below is appended to the same fragment.
                    if (collMapStr.blnIgnoreSkimmer)
                        exportbypass = " AND spot_detail not LIKE '%#S#%' ";
                    else
                        exportbypass = "";
                    if (collMapStr.blnIgnoreFML)
                        exportbypass = exportbypass + " AND spot_call1 not LIKE 'FML1/%' ";

                    // The logger source uses its own query prefix and database type. Its filter is
                    // only the frequency range, so the skimmer, FML and callsign exclusions above
                    // do not apply to it.
                    if (collMapStr.blnLogger)
                    {
                        IonoCutOff = "1121";
                        dbType = ADO_BASE.DataBaseType.logger;
                        // Quote characters, including the typographic apostrophe, are removed from
                        // the frequency clause before it is embedded in SQL.
                        sql_filter = " " + FP.GET_FREQ_RANGE(collMapStr.strSpotFreq, "DXC").ToString().Replace("’", "").Replace("'", "");
                    }
                    else
                    {
                        IonoCutOff = "36";
                        sql_filter = " " + FP.GET_FREQ_RANGE(collMapStr.strSpotFreq, "DXC").ToString().Replace("’", "").Replace("'", "") + exportbypass;
                        // Restricts spots to one callsign as either spotter or spotted.
                        // txtMapCallsign is used when longer than one character, otherwise the
                        // user's own callsign. Apostrophes are doubled for the SQL literal.
                        if (collMapStr.blnLmUser)
                        {
                            if (collMapStr.txtMapCallsign.Length > 1)
                                sql_filter = sql_filter + " AND (spot_call1='" + collMapStr.txtMapCallsign.Replace("'", "''") + "' or spot_call2='" + collMapStr.txtMapCallsign.Replace("'", "''") + "') ";
                            else
                                sql_filter = sql_filter + " AND (spot_call1='" + (USER_THINGS.GetUserDetail.strCallsign ?? "").Replace("'", "''") + "' or spot_call2='" + (USER_THINGS.GetUserDetail.strCallsign ?? "").Replace("'", "''") + "') ";
                        }
                    }

                    // The full SQL is stored back on collMapStr, which reaches the caller through
                    // ref.
                    collMapStr.sqlSearch = sqlCmd.SET_SQL(IonoCutOff + ADO_BASE.GetCon.strDatabaseType, sql_filter, date_needed1 + " " + time_start, date_needed2 + " " + time_finish, propmode, sleepyhead.ToString(), "", "", "", "", "");
                    dbRelRow = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, collMapStr.sqlSearch, dbType);

                    if (dbRelRow.HasRows)
                    {
                        // Index 0 is the Spot_Loc1 end and index 1 the Spot_Loc2 end. The arrays
                        // are reused across rows.
                        Double[] destLat = new Double[2], destLon = new Double[2];
                        while (dbRelRow.Read())
                        {
                            destLat[0] = lc.CALCULATE_LATITUDE(System.Convert.ToString(dbRelRow["Spot_Loc1"]));
                            destLat[1] = lc.CALCULATE_LATITUDE(System.Convert.ToString(dbRelRow["Spot_Loc2"]));
                            destLon[0] = lc.CALCULATE_LONGITUDE(System.Convert.ToString(dbRelRow["Spot_Loc1"]));
                            destLon[1] = lc.CALCULATE_LONGITUDE(System.Convert.ToString(dbRelRow["Spot_Loc2"]));
                            // Only the hour and minute of the spot time are kept, in the form "
                            // **HH:mmz**".
                            sp11 = " **" + STRING_THINGS.DATE_TO_STR(System.Convert.ToDateTime(dbRelRow["Spot_Date"]), "HH:mm") + "z**";

                            qrb = lc.CALCULATE_QRB(destLat[0], destLon[0], lc.CALCULATE_LATITUDE(collMapStr.strCentreLoc), lc.CALCULATE_LONGITUDE(collMapStr.strCentreLoc));
                            qrb2 = lc.CALCULATE_QRB(destLat[1], destLon[1], lc.CALCULATE_LATITUDE(collMapStr.strCentreLoc), lc.CALCULATE_LONGITUDE(collMapStr.strCentreLoc));
                            // The distance between the two ends of the spot, tested against
                            // cboMinQRB.
                            Double qrbHypotenuse = lc.CALCULATE_QRB(destLat[0], destLon[0], destLat[1], destLon[1]);


                            // When the check fails, none of the distance filters, drawing, or the
                            // spot cap test run for this row.
                            if (usegeo) // just test if both locations are on path
                                testValid = geo.TEP_CHECK_GEO(destLat[0], destLon[0], destLat[1], destLon[1]);
                            else
                                testValid = true;

                            if (testValid)
                            {
                                // Finds the farther of the two ends from the station, measured
                                // from home when home is forced and differs from the centre,
                                // otherwise from the map centre.
                                if (collMapStr.cboMinQrbToDx > 0)
                                {
                                    // The first six characters of the centre locator are searched
                                    // for inside the home locator, so with home forced either locator
                                    // shorter than six characters makes Substring throw and the
                                    // whole draw returns an empty string.
                                    if (collMapStr.chkForceHomeLoc && (collMapStr.strHomeLoc.Substring(0, 6).IndexOf(collMapStr.strCentreLoc.Substring(0, 6)) == -1))
                                    {
                                        // running from a different qth to the centre
                                        tmpqrb1 = lc.CALCULATE_QRB(destLat[0], destLon[0], lc.CALCULATE_LATITUDE(collMapStr.strHomeLoc), lc.CALCULATE_LONGITUDE(collMapStr.strHomeLoc));
                                        tmpqrb2 = lc.CALCULATE_QRB(destLat[1], destLon[1], lc.CALCULATE_LATITUDE(collMapStr.strHomeLoc), lc.CALCULATE_LONGITUDE(collMapStr.strHomeLoc));
                                    }
                                    else
                                    {
                                        tmpqrb1 = qrb;
                                        tmpqrb2 = qrb2;
                                    }
                                    // Keeps the larger distance, so only one end needs to exceed
                                    // cboMinQrbToDx. Ends at 300 and 500 km give 500, which passes
                                    // a 400 km minimum.
                                    if (tmpqrb1 >= tmpqrb2)
                                        minYourQrb = tmpqrb1;
                                    else
                                        minYourQrb = tmpqrb2;
                                }
                                // Finds the nearer end for the maximum-distance test, using the
                                // same home-versus-centre rule as above.
                                if (collMapStr.cboMaxQRB > 0)
                                {
                                    // The tmpqrb values are reused only when they were computed
                                    // for this row, which is when cboMinQrbToDx is above zero.
                                    // Otherwise the home distances are computed here.
                                    if (collMapStr.chkForceHomeLoc && (collMapStr.strHomeLoc.Substring(0, 6).IndexOf(collMapStr.strCentreLoc.Substring(0, 6)) == -1))
                                    {
                                        // running from a different gridsquare to the centre
                                        if (collMapStr.cboMinQrbToDx > 0)
                                        {
                                            maxQrb = tmpqrb1;
                                            maxQrb2 = tmpqrb2;
                                        }
                                        else
                                        {
                                            maxQrb = lc.CALCULATE_QRB(destLat[0], destLon[0], lc.CALCULATE_LATITUDE(collMapStr.strHomeLoc), lc.CALCULATE_LONGITUDE(collMapStr.strHomeLoc));
                                            maxQrb2 = lc.CALCULATE_QRB(destLat[1], destLon[1], lc.CALCULATE_LATITUDE(collMapStr.strHomeLoc), lc.CALCULATE_LONGITUDE(collMapStr.strHomeLoc));
                                        }

                                        // Keeps the smaller distance: ends at 800 and 1200 km give
                                        // 800, which passes a 1000 km maximum.
                                        if (maxQrb2 < maxQrb)
                                            maxQrb = maxQrb2;
                                    }
                                    else
                                    {
                                        maxQrb = qrb;
                                        if (qrb2 < qrb)
                                            maxQrb = qrb2;
                                    }
                                }
                                else
                                {
                                    // -1 is below any positive maxQrb55, so the maximum test
                                    // passes when no maximum is set.
                                    maxQrb = -1;
                                }


                                // Accepts a spot when either end lies within intDrawDistance of
                                // the centre, the ends are at least cboMinQRB apart, the farther
                                // end clears cboMinQrbToDx, and the nearer end is under the
                                // maximum. Convert.ToInt32 rounds to the nearest integer, so
                                // 1500.4 km counts as 1500. The | and & evaluate every part.
                                if ((collMapStr.intDrawDistance >= System.Convert.ToInt32(qrb) | collMapStr.intDrawDistance >= System.Convert.ToInt32(qrb2)) & qrbHypotenuse >= collMapStr.cboMinQRB & minYourQrb >= collMapStr.cboMinQrbToDx & maxQrb < maxQrb55) // is spot beyond minumum qrb distance
                                {
                                    // Line colour is derived from the spot frequency and reused
                                    // for aurora station shapes.
                                    colour = COLOUR_FOR_SPOT_LINES(collMapStr, System.Convert.ToDouble(dbRelRow["Spot_Freq"]));
                                    // Clears the SQL fragments so these variables can carry
                                    // locators for this spot's your-path text.
                                    exportbypass = "";
                                    exportbypass2 = "";
                                    // The midpoint of the two ends, as a locator. It is the target
                                    // for every your-path calculation below.
                                    mid_locator = lc.CALCULATE_MIDLOCATOR(destLat[0], destLon[0], destLat[1], destLon[1]);
                                    // Always measured from the home locator, with precision
                                    // argument 6, regardless of chkForceHomeLoc. It is used only
                                    // for the elevation stored on the your-path points.
                                    destLocator = lc.CALCULATE_DESTINATION_LOCATOR(lc.CALCULATE_LATITUDE(collMapStr.strHomeLoc), lc.CALCULATE_LONGITUDE(collMapStr.strHomeLoc), lc.CALCULATE_LATITUDE(mid_locator), lc.CALCULATE_LONGITUDE(mid_locator), 6);
                                    if (AU) // it is Aurora Mapping
                                    {
                                        // Aurora processing runs only when both ends have the same
                                        // latitude sign, that is, both lie north or both lie south
                                        // of the equator (or both on it).
                                        if (Math.Sign(destLat[0]) == Math.Sign(destLat[1]))
                                        {
                                            // Queues one triangle per accepted spot. They are
                                            // filled together after the loop.
                                            if (collMapStr.blnIncAuTriangle)
                                                collAuTriangles.Add(AUR.STATION_A_B_POTENTIAL_POINTS(destLat[0], destLon[0], destLat[1], destLon[1], pctWidth, pctHeight, collMapStr.intZoomLevel, DXLat, DXLon, graphics_main, collMapStr));

                                            if (GEO_MAG_COF.Get_geo_up)
                                            {
                                                // auDate is not declared in this method, so it is
                                                // state held by the class and keeps the last spot's
                                                // value after the call.
                                                auDate = lc.DATE_TO_DEC_YEAR(System.Convert.ToDateTime(dbRelRow["Spot_Date"]));
                                                // Draws an isoflect around each end at once, using
                                                // the spot's own time.
                                                if (collMapStr.blnIsoflect)
                                                {
                                                    circles.DRAW_ISOFLECT(destLat[0], destLon[0], auDate, ref graphics_main, pctWidth, pctHeight, DXLat, DXLon, collMapStr);
                                                    circles.DRAW_ISOFLECT(destLat[1], destLon[1], auDate, ref graphics_main, pctWidth, pctHeight, DXLat, DXLon, collMapStr);
                                                }
                                                if (collMapStr.blnAuDxPlots | collMapStr.blnAuHomePlots) // show Aurora stations
                                                {
                                                    // Extracts two values from the spot detail text into
                                                    // BMap and BMap2. A value that is not an integer
                                                    // makes Convert.ToInt32 throw, which ends the whole
                                                    // draw with "".
                                                    ST.REGEX_GET_QTFS(System.Convert.ToString(dbRelRow["Spot_detail"]), ref BMap, ref BMap2);
                                                    AUR.AURORA_STATIONS
                                                        (
                                                          destLat[0],
                                                          destLon[0],
                                                          destLat[1],
                                                          destLon[1],
                                                          auDate,
                                                          collMapStr.cboLayerHeight,
                                                          pctWidth,
                                                          pctHeight,
                                                          collMapStr.intZoomLevel,
                                                          DXLat,
                                                          DXLon,
                                                          collMapStr,
                                                          ref collAuStations,
                                                          colour, System.Convert.ToInt32(BMap), Convert.ToInt32(BMap2)
                                                        );
                                                }
                                                if (collMapStr.cboSleep > 0)
                                                    System.Threading.Thread.Sleep(collMapStr.cboSleep);
                                            }
                                        }
                                    }
                                    // Queues the DX line. In aurora mode these lines are collected
                                    // but not drawn locally, because the line loop requires !AU.
                                    if (collMapStr.boolLINES)
                                    {
                                        if (collMapStr.chkGoogleMap)
                                        {
                                            // Google descriptions take the first six characters of
                                            // each locator, so a locator shorter than six
                                            // characters throws. The text is wrapped in CDATA with
                                            // "<" escaped.
                                            strDescription = "DX Line:" + sp11 + STRING_THINGS.GetVb_CrLf;
                                            strDescription = strDescription + System.Convert.ToString(dbRelRow["Spot_Loc1"]).Substring(0, 6) + "<>" + System.Convert.ToString(dbRelRow["Spot_Loc2"]).Substring(0, 6) + STRING_THINGS.GetVb_CrLf;
                                            strDescription = strDescription + "Prop: ***" + System.Convert.ToString(dbRelRow["Spot_Mode"]) + "***";
                                            strDescription = "<![CDATA[" + strDescription.Replace("<", "&lt;") + "]]>";
                                            // The Google line runs through the true midpoint,
                                            // unlike the local line, which stores the map centre
                                            // in its middle slot.
                                            collBuroLines.Add(new LINES(0, colour, destLat[0], destLon[0], lc.CALCULATE_LATITUDE(mid_locator), lc.CALCULATE_LONGITUDE(mid_locator), destLat[1], destLon[1], 0, 0, 0, 0, strDescription, collMapStr.cboLineWidth));
                                        }
                                        // Pen width is a tenth of cboLineWidth: a setting of 15
                                        // gives 1.5. When chkGoogleMap is off, the description
                                        // stays empty.
                                        collDxLines.Add(new LINES((int)clsEnums.LineType.DX, colour, destLat[0], destLon[0], DXLat, DXLon, destLat[1], destLon[1], 0, 0, 0, 0, strDescription, System.Convert.ToSingle(collMapStr.cboLineWidth / 10.0)));
                                    }
                                    // The points block builds two Google-only DXStation points,
                                    // one at each end. The two collDxPoints entries below are what
                                    // is drawn locally.
                                    if (collMapStr.boolPOINTS)
                                    {
                                        if (collMapStr.chkGoogleMap)
                                        {
                                            strDescription = "DX spot point:" + sp11 + STRING_THINGS.GetVb_CrLf;
                                            strDescription = strDescription + System.Convert.ToString(dbRelRow["Spot_Loc1"]).Substring(0, 6) + "<>" + System.Convert.ToString(dbRelRow["Spot_Loc2"]).Substring(0, 6) + " on ***" + System.Convert.ToString(dbRelRow["Spot_Mode"]) + "***";
                                            strDescription = strDescription + " Freq=" + System.Convert.ToString(System.Math.Round(System.Convert.ToDouble(dbRelRow["Spot_Freq"]), 3)) + "MHz. ";

                                            // Adds a suggested path from the station to the spot
                                            // midpoint: elevation, azimuth and distance, each from
                                            // the start locator to a destination computed with
                                            // precision 12.
                                            if (collMapStr.boolYOUR_PATH)
                                            {
                                                if (collMapStr.chkForceHomeLoc)
                                                {
                                                    exportbypass = collMapStr.strHomeLoc;
                                                    exportbypass2 = lc.CALCULATE_DESTINATION_LOCATOR(lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), lc.CALCULATE_LATITUDE(mid_locator), lc.CALCULATE_LONGITUDE(mid_locator), 12);
                                                }
                                                else
                                                {
                                                    exportbypass = collMapStr.strCentreLoc;
                                                    exportbypass2 = lc.CALCULATE_DESTINATION_LOCATOR(lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), lc.CALCULATE_LATITUDE(mid_locator), lc.CALCULATE_LONGITUDE(mid_locator), 12);
                                                }
                                                strDescription = strDescription + "From " + exportbypass.Substring(0, 6) + " try to " + exportbypass2.Substring(0, 6) + ", el=" + Math.Round(lc.CALCULATE_ELEVATION(collMapStr.cboLayerHeight, lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), lc.CALCULATE_LATITUDE(exportbypass2), lc.CALCULATE_LONGITUDE(exportbypass2)), 1) + ", az=" + Math.Round(lc.CALCULATE_QTF_FAST(lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), lc.CALCULATE_LATITUDE(exportbypass2), lc.CALCULATE_LONGITUDE(exportbypass2)), 1) + ", qrb=" + Math.Round(lc.CALCULATE_QRB(lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), lc.CALCULATE_LATITUDE(exportbypass2), lc.CALCULATE_LONGITUDE(exportbypass2)), 0);
                                            }

                                            strDescription = "<![CDATA[" + strDescription.Replace("<", "&lt;") + "]]>";
                                            // DXStation entries in collDotMakers are not picked by
                                            // either local drawing loop. They only reach the
                                            // Google export.
                                            collDotMakers.Add(new CENTRE_POINTS((int)clsEnums.PlotPointType.DXStation, destLat[0], destLon[0], ColorTranslator.FromHtml(collMapStr.lblMappingPointDxPathColour), collMapStr.intZoomLevel, pctWidth, pctHeight, DXLon, DXLat, collMapStr.intPointSize, 0, 0, 0, strDescription, ""));

                                            // The second end's description leaves out the
                                            // propagation mode, which the first end includes.
                                            strDescription = "DX spot point:" + sp11 + STRING_THINGS.GetVb_CrLf;
                                            strDescription = strDescription + System.Convert.ToString(dbRelRow["Spot_Loc1"]).Substring(0, 6) + "<>" + System.Convert.ToString(dbRelRow["Spot_Loc2"]).Substring(0, 6);
                                            strDescription = strDescription + " Freq=" + System.Convert.ToString(System.Math.Round(System.Convert.ToDouble(dbRelRow["Spot_Freq"]), 3)) + "MHz ";

                                            if (collMapStr.boolYOUR_PATH)
                                            {
                                                if (collMapStr.chkForceHomeLoc)
                                                {
                                                    exportbypass = collMapStr.strHomeLoc;
                                                    exportbypass2 = lc.CALCULATE_DESTINATION_LOCATOR(lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), lc.CALCULATE_LATITUDE(mid_locator), lc.CALCULATE_LONGITUDE(mid_locator), 12);
                                                }
                                                else
                                                {
                                                    exportbypass = collMapStr.strCentreLoc;
                                                    exportbypass2 = lc.CALCULATE_DESTINATION_LOCATOR(lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), lc.CALCULATE_LATITUDE(mid_locator), lc.CALCULATE_LONGITUDE(mid_locator), 12);
                                                }
                                                strDescription = strDescription + "From " + exportbypass.Substring(0, 6) + " try to " + exportbypass2.Substring(0, 6) + ", el=" + Math.Round(lc.CALCULATE_ELEVATION(collMapStr.cboLayerHeight, lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), lc.CALCULATE_LATITUDE(exportbypass2), lc.CALCULATE_LONGITUDE(exportbypass2)), 1) + ", az=" + Math.Round(lc.CALCULATE_QTF_FAST(lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), lc.CALCULATE_LATITUDE(exportbypass2), lc.CALCULATE_LONGITUDE(exportbypass2)), 1) + ", qrb=" + Math.Round(lc.CALCULATE_QRB(lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), lc.CALCULATE_LATITUDE(exportbypass2), lc.CALCULATE_LONGITUDE(exportbypass2)), 0);
                                            }

                                            strDescription = "<![CDATA[" + strDescription.Replace("<", "&lt;") + "]]>";
                                            collDotMakers.Add(new CENTRE_POINTS((int)clsEnums.PlotPointType.DXStation, destLat[1], destLon[1], ColorTranslator.FromHtml(collMapStr.lblMappingPointDxPathColour), collMapStr.intZoomLevel, pctWidth, pctHeight, DXLon, DXLat, collMapStr.intPointSize, 0, 0, 0, strDescription, ""));

                                        }
                                        // The first end is typed DX and the second DXStation. The
                                        // point loop pauses 1 ms after each DX entry, so there is
                                        // one pause per spot.
                                        collDxPoints.Add(new CENTRE_POINTS((int)clsEnums.PlotPointType.DX, destLat[0], destLon[0], ColorTranslator.FromHtml(collMapStr.lblMappingPointDxPathColour), collMapStr.intZoomLevel, pctWidth, pctHeight, DXLon, DXLat, collMapStr.intPointSize, 0, 0, 0, strDescription, ""));
                                        collDxPoints.Add(new CENTRE_POINTS((int)clsEnums.PlotPointType.DXStation, destLat[1], destLon[1], ColorTranslator.FromHtml(collMapStr.lblMappingPointDxPathColour), collMapStr.intZoomLevel, pctWidth, pctHeight, DXLon, DXLat, collMapStr.intPointSize, 0, 0, 0, strDescription, ""));
                                    }
                                    if (collMapStr.boolCENTRE)
                                    {
                                        // Cleared so a non-Google run gives the centre point an
                                        // empty description instead of the previous one.
                                        strDescription = "";
                                        if (collMapStr.chkGoogleMap)
                                        {
                                            strDescription = "Centre-point:" + sp11 + STRING_THINGS.GetVb_CrLf;
                                            strDescription = strDescription + System.Convert.ToString(dbRelRow["Spot_Loc1"]).Substring(0, 6) + "<>" + System.Convert.ToString(dbRelRow["Spot_Loc2"]).Substring(0, 6);
                                            strDescription = strDescription + "Prop: ***" + System.Convert.ToString(dbRelRow["Spot_Mode"]) + "***";
                                            if (collMapStr.boolYOUR_PATH)
                                            {
                                                if (collMapStr.chkForceHomeLoc)
                                                {
                                                    exportbypass = collMapStr.strHomeLoc;
                                                    exportbypass2 = lc.CALCULATE_DESTINATION_LOCATOR(lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), lc.CALCULATE_LATITUDE(mid_locator), lc.CALCULATE_LONGITUDE(mid_locator), 12);
                                                }
                                                else
                                                {
                                                    exportbypass = collMapStr.strCentreLoc;
                                                    exportbypass2 = lc.CALCULATE_DESTINATION_LOCATOR(lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), lc.CALCULATE_LATITUDE(mid_locator), lc.CALCULATE_LONGITUDE(mid_locator), 12);
                                                }
                                                strDescription = strDescription + "From " + exportbypass.Substring(0, 6) + " try to " + exportbypass2.Substring(0, 6) + ", el=" + Math.Round(lc.CALCULATE_ELEVATION(collMapStr.cboLayerHeight, lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), lc.CALCULATE_LATITUDE(exportbypass2), lc.CALCULATE_LONGITUDE(exportbypass2)), 1) + ", az=" + Math.Round(lc.CALCULATE_QTF_FAST(lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), lc.CALCULATE_LATITUDE(exportbypass2), lc.CALCULATE_LONGITUDE(exportbypass2)), 1) + ", qrb=" + Math.Round(lc.CALCULATE_QRB(lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), lc.CALCULATE_LATITUDE(exportbypass2), lc.CALCULATE_LONGITUDE(exportbypass2)), 0);
                                            }

                                            strDescription = "<![CDATA[" + strDescription.Replace("<", "&lt;") + "]]>";
                                        }
                                        // Centre points are placed at the spot midpoint and
                                        // coloured with the fixed centre colour on this path.
                                        collDotMakers.Add(new CENTRE_POINTS((int)clsEnums.PlotPointType.CentrePoint, lc.CALCULATE_LATITUDE(mid_locator), lc.CALCULATE_LONGITUDE(mid_locator), ColorTranslator.FromHtml(collMapStr.lblMappingPointCentreColour), collMapStr.intZoomLevel, pctWidth, pctHeight, DXLon, DXLat, collMapStr.intPointSize, 0, 0, 0, strDescription, ""));
                                    }

                                    // Draws the station's own path toward the spot midpoint,
                                    // starting at the home locator when forced and at the map
                                    // centre otherwise.
                                    if (collMapStr.boolYOUR_PATH)
                                    {
                                        if (collMapStr.chkForceHomeLoc)
                                        {
                                            exportbypass = collMapStr.strHomeLoc;
                                            exportbypass2 = lc.CALCULATE_DESTINATION_LOCATOR(lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), lc.CALCULATE_LATITUDE(mid_locator), lc.CALCULATE_LONGITUDE(mid_locator), 12);
                                        }
                                        else
                                        {
                                            exportbypass = collMapStr.strCentreLoc;
                                            exportbypass2 = lc.CALCULATE_DESTINATION_LOCATOR(lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), lc.CALCULATE_LATITUDE(mid_locator), lc.CALCULATE_LONGITUDE(mid_locator), 12);
                                        }

                                        bool plotIt = true;

                                        // A minimum elevation of -90 or less disables the check.
                                        // Elevation is rounded up first: with a minimum of 3, 2.1
                                        // becomes 3 and plots, while 1.9 becomes 2 and is skipped.
                                        if (collMapStr.intMinElMyPath > -90)
                                            if (Convert.ToInt32(Math.Ceiling(lc.CALCULATE_ELEVATION(collMapStr.cboLayerHeight, lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), lc.CALCULATE_LATITUDE(exportbypass2), lc.CALCULATE_LONGITUDE(exportbypass2)))) < collMapStr.intMinElMyPath)
                                                plotIt = false;

                                        if (plotIt)
                                        {

                                            if (collMapStr.chkGoogleMap)
                                            {
                                                strDescription = "Your line: " + sp11 + STRING_THINGS.GetVb_CrLf;
                                                strDescription = strDescription + System.Convert.ToString(dbRelRow["Spot_Loc1"]).Substring(0, 6) + "<>" + System.Convert.ToString(dbRelRow["Spot_Loc2"]).Substring(0, 6);
                                                strDescription = "<![CDATA[" + strDescription.Replace("<", "&lt;") + "]]>";
                                                // The Google your-path line runs from the start
                                                // locator through the midpoint to the computed
                                                // destination.
                                                collBuroLines.Add(new LINES((int)clsEnums.LineType.YourPath, ColorTranslator.FromHtml(collMapStr.lblMappingLineYourPathColour), lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), lc.CALCULATE_LATITUDE(mid_locator), lc.CALCULATE_LONGITUDE(mid_locator), lc.CALCULATE_LATITUDE(exportbypass2), lc.CALCULATE_LONGITUDE(exportbypass2), 0, 0, 0, 0, strDescription, collMapStr.cboLineWidth));
                                            }

                                            // Both the local and the Google your-path lines use
                                            // the your-path colour, not the spot frequency colour.
                                            collDxLines.Add(new LINES((int)clsEnums.LineType.YourPath, ColorTranslator.FromHtml(collMapStr.lblMappingLineYourPathColour), lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), DXLat, DXLon, lc.CALCULATE_LATITUDE(exportbypass2), lc.CALCULATE_LONGITUDE(exportbypass2), 0, 0, 0, 0, strDescription, System.Convert.ToSingle(collMapStr.cboLineWidth / 10.0)));

                                            // Cleared so a non-Google run does not carry the line
                                            // description onto the points.
                                            strDescription = "";
                                            if (collMapStr.boolPOINTS)
                                            {
                                                if (collMapStr.chkGoogleMap)
                                                {
                                                    strDescription = "Your path point:" + sp11 + STRING_THINGS.GetVb_CrLf;
                                                    strDescription = strDescription + System.Convert.ToString(dbRelRow["Spot_Loc1"]).Substring(0, 6) + "<>" + System.Convert.ToString(dbRelRow["Spot_Loc2"]).Substring(0, 6);
                                                    strDescription = strDescription + " Freq=" + System.Convert.ToString(System.Math.Round(System.Convert.ToDouble(dbRelRow["Spot_Freq"]), 3)) + "MHz ";
                                                    if (collMapStr.boolYOUR_PATH)
                                                    {
                                                        if (collMapStr.chkForceHomeLoc)
                                                        {
                                                            exportbypass = collMapStr.strHomeLoc;
                                                            exportbypass2 = lc.CALCULATE_DESTINATION_LOCATOR(lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), lc.CALCULATE_LATITUDE(mid_locator), lc.CALCULATE_LONGITUDE(mid_locator), 12);
                                                        }
                                                        else
                                                        {
                                                            exportbypass = collMapStr.strCentreLoc;
                                                            exportbypass2 = lc.CALCULATE_DESTINATION_LOCATOR(lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), lc.CALCULATE_LATITUDE(mid_locator), lc.CALCULATE_LONGITUDE(mid_locator), 12);
                                                        }
                                                        strDescription = strDescription + "From " + exportbypass.Substring(0, 6) + " try to " + exportbypass2.Substring(0, 6) + ", el=" + Math.Round(lc.CALCULATE_ELEVATION(collMapStr.cboLayerHeight, lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), lc.CALCULATE_LATITUDE(exportbypass2), lc.CALCULATE_LONGITUDE(exportbypass2)), 1) + ", az=" + Math.Round(lc.CALCULATE_QTF_FAST(lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), lc.CALCULATE_LATITUDE(exportbypass2), lc.CALCULATE_LONGITUDE(exportbypass2)), 1) + ", qrb=" + Math.Round(lc.CALCULATE_QRB(lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), lc.CALCULATE_LATITUDE(exportbypass2), lc.CALCULATE_LONGITUDE(exportbypass2)), 0);
                                                    }
                                                    strDescription = "<![CDATA[" + strDescription.Replace("<", "&lt;") + "]]>";
                                                }

                                                // The start-point entry has type 0 and goes into
                                                // collDxPoints, so it is drawn by the point loop.
                                                // Its extra value is the elevation from home to
                                                // destLocator.
                                                collDxPoints.Add(new CENTRE_POINTS(0, lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), ColorTranslator.FromHtml(collMapStr.lblMappingPointYourPathColour), collMapStr.intZoomLevel, pctWidth, pctHeight, DXLon, DXLat, collMapStr.intPointSize, 0, 0, lc.CALCULATE_ELEVATION(collMapStr.cboLayerHeight, lc.CALCULATE_LATITUDE(collMapStr.strHomeLoc), lc.CALCULATE_LONGITUDE(collMapStr.strHomeLoc), lc.CALCULATE_LATITUDE(destLocator), lc.CALCULATE_LONGITUDE(destLocator)), strDescription, ""));
                                                // The destination-point entry has type 0 and goes
                                                // into collDotMakers. The your-path loop draws it
                                                // only when both boolYOUR_PATH and boolPOINTS are
                                                // set.
                                                collDotMakers.Add(new CENTRE_POINTS(0, lc.CALCULATE_LATITUDE(exportbypass2), lc.CALCULATE_LONGITUDE(exportbypass2), ColorTranslator.FromHtml(collMapStr.lblMappingPointYourPathColour), collMapStr.intZoomLevel, pctWidth, pctHeight, DXLon, DXLat, collMapStr.intPointSize, 0, 0, lc.CALCULATE_ELEVATION(collMapStr.cboLayerHeight, lc.CALCULATE_LATITUDE(collMapStr.strHomeLoc), lc.CALCULATE_LONGITUDE(collMapStr.strHomeLoc), lc.CALCULATE_LATITUDE(destLocator), lc.CALCULATE_LONGITUDE(destLocator)), strDescription, ""));
                                            }
                                        }
                                    }
                                    // Counts every spot that passed the filters, whether or not
                                    // any line or point option queued something for it.
                                    sent_final += 1;
                                }

                                // The cap test sits inside the geo-check branch, so it runs only
                                // for rows that pass that check.
                                if (collMapStr.intNoOfSpots == sent_final)
                                {
                                    break;
                                }
                            }


                        }
                        // The reader is closed here only when it had rows.
                        dbRelRow.Close();
                        dbRelRow = null;

                    }
                }

                // original Auroral-MUF FROM HERE ************

                else if (!collMapStr.chkForceAllMode)
                {
                    // Reset before the loop because it accumulates MUF values when chkTitleMuf is
                    // set and is turned into an average after the loop.
                    collMapStr.dAvgMuf = 0;
                    // The MUF query names its columns differently (spotinfo, dxcall1), so these
                    // exclusions are written again for it.
                    if (collMapStr.blnIgnoreSkimmer)
                        exportbypass = " AND spotinfo not LIKE '%#S#%' ";
                    else
                        exportbypass = "";
                    if (collMapStr.blnIgnoreFML)
                        exportbypass = exportbypass + " AND dxcall1 not LIKE 'FML1/%' ";
                    // Keeps rows whose MUF lies within the configured range. Removing "Spot_" from
                    // the frequency clause makes it refer to the Freq column these rows carry.
                    sql_filter = "(MUF>=" + collMapStr.intMinMUF.ToString() + " AND MUF<=" + collMapStr.intMaxMUF.ToString() + ") AND " + FP.GET_FREQ_RANGE(collMapStr.strSpotFreq, "DXC").ToString().Replace("’", "").Replace("'", "").Replace("Spot_", "") + exportbypass;
                    if (collMapStr.blnLmUser)
                        sql_filter = sql_filter + " AND (dxcall1='" + (USER_THINGS.GetUserDetail.strCallsign ?? "").Replace("'", "''") + "' or dxcall2='" + (USER_THINGS.GetUserDetail.strCallsign ?? "").Replace("'", "''") + "') ";

                    // Uses a fixed prefix and passes no propagation mode, unlike the force-all
                    // query.
                    collMapStr.sqlSearch = sqlCmd.SET_SQL("29" + ADO_BASE.GetCon.strDatabaseType, sql_filter, date_needed1 + " " + time_start, date_needed2 + " " + time_finish, "", sleepyhead.ToString(), "", "", "", "", "");

                    // Cleared because the fragments are already in sql_filter. Both variables are
                    // reused for your-path locators below.
                    exportbypass = "";
                    exportbypass2 = "";

                    dbRelRow = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, collMapStr.sqlSearch, ADO_BASE.DataBaseType.spots);
                    sent_final = 0;
                    DataRow[] dbRelRows = null;
                    // Rows are first copied into this in-memory table so they can be sorted by MUF
                    // before drawing. The table must have every column copied below.
                    DataTable maxData = CREATE_SPOTS_TABLE();
                    DataRow dbRow = null;

                    if (dbRelRow.HasRows)  // load from data and compare
                    {
                        while (dbRelRow.Read())
                        {
                            mid_locator = System.Convert.ToString(dbRelRow["CentreLoc"]);
                            // Only the row's centre locator is tested against the draw distance
                            // from the map centre. The ends themselves are not checked on this
                            // path.
                            if (collMapStr.intDrawDistance >= System.Convert.ToInt32(lc.CALCULATE_QRB(lc.CALCULATE_LATITUDE(mid_locator), lc.CALCULATE_LONGITUDE(mid_locator), lc.CALCULATE_LATITUDE(collMapStr.strCentreLoc), lc.CALCULATE_LONGITUDE(collMapStr.strCentreLoc))))
                            {
                                dbRow = maxData.NewRow();
                                dbRow["DxDateTime"] = dbRelRow["DxDateTime"];
                                dbRow["DxCall1"] = dbRelRow["DxCall1"];
                                dbRow["dxloc1"] = dbRelRow["dxloc1"];
                                dbRow["DxCall2"] = dbRelRow["DxCall2"];
                                dbRow["dxloc2"] = dbRelRow["dxloc2"];
                                dbRow["Freq"] = dbRelRow["Freq"];
                                dbRow["qtf1"] = dbRelRow["qtf1"];
                                dbRow["Elev1"] = dbRelRow["Elev1"];
                                dbRow["QRB1"] = dbRelRow["QRB1"];
                                dbRow["SpotInfo"] = dbRelRow["SpotInfo"];
                                dbRow["centreloc"] = dbRelRow["centreloc"];
                                dbRow["CritFreq"] = dbRelRow["CritFreq"];
                                dbRow["MUF"] = dbRelRow["MUF"];
                                dbRow["tryfrom"] = dbRelRow["tryfrom"];
                                dbRow["tryto"] = dbRelRow["tryto"];
                                dbRow["Qtf2"] = dbRelRow["Qtf2"];
                                dbRow["Elev2"] = dbRelRow["Elev2"];
                                dbRow["QRB2"] = dbRelRow["QRB2"];
                                dbRow["FOT"] = dbRelRow["FOT"];
                                dbRow["Qrb_To_Midpoint"] = dbRelRow["Qrb_To_Midpoint"];
                                // Counts copied rows so the read stops once intNoOfSpots rows are
                                // kept.
                                sent_final += 1;
                                maxData.Rows.Add(dbRow);
                            }

                            if (collMapStr.intNoOfSpots == sent_final)
                                break;
                        }
                        dbRow = null;
                    }

                    dbRelRow.Close();
                    dbRelRow = null;

                    // The LIKE '%' pattern matches any non-null DxCall1, so every copied row is
                    // returned, sorted by ascending MUF. Labels drawn in the loop and centre
                    // points queued in this order have the higher MUF drawn later.
                    dbRelRows = maxData.Select(@"DxCall1 like '%'", "MUF ASC");
                    // Reset so that after the loop it equals the number of sorted rows, which is
                    // both the average divisor and the returned count.
                    sent_final = 0;
                    {
                        Double[] destLat = new Double[2], destLon = new Double[2];
                        for (i = 0; i <= dbRelRows.Length - 1; i++)
                        {
                            mid_locator = System.Convert.ToString(dbRelRows[i]["CentreLoc"]);
                            destLat[0] = lc.CALCULATE_LATITUDE(System.Convert.ToString(dbRelRows[i]["DxLoc1"]));
                            destLat[1] = lc.CALCULATE_LATITUDE(System.Convert.ToString(dbRelRows[i]["DxLoc2"]));
                            destLon[0] = lc.CALCULATE_LONGITUDE(System.Convert.ToString(dbRelRows[i]["DxLoc1"]));
                            destLon[1] = lc.CALCULATE_LONGITUDE(System.Convert.ToString(dbRelRows[i]["DxLoc2"]));
                            // Sums MUF per row. For example, rows with MUF 28, 30 and 32 sum to 90
                            // and average to 30 after the loop.
                            if (collMapStr.chkTitleMuf)
                                collMapStr.dAvgMuf = collMapStr.dAvgMuf + System.Convert.ToDouble(dbRelRows[i]["MUF"]);
                            // The Google tag here carries the SpotInfo text before the time, for
                            // example "  **info 14:05z**".
                            sp11 = "  **" + dbRelRows[i]["SpotInfo"].ToString() + " " + STRING_THINGS.DATE_TO_STR(System.Convert.ToDateTime(dbRelRows[i]["DxDateTime"]), "HH:mm") + "z**";
                            colour = COLOUR_FOR_SPOT_LINES(collMapStr, System.Convert.ToDouble(dbRelRows[i]["Freq"]));

                            if (collMapStr.boolLINES)
                            {
                                if (collMapStr.chkGoogleMap)
                                {
                                    strDescription = "DX Line:" + sp11 + STRING_THINGS.GetVb_CrLf;
                                    strDescription = strDescription + System.Convert.ToString(dbRelRows[i]["DxLoc1"]).Substring(0, 6) + "<>" + System.Convert.ToString(dbRelRows[i]["DxLoc2"]).Substring(0, 6);
                                    strDescription = "<![CDATA[" + strDescription.Replace("<", "&lt;") + "]]>";
                                    // The Google line passes through the row's stored centre
                                    // locator, not a recomputed midpoint.
                                    collBuroLines.Add(new LINES(0, colour, destLat[0], destLon[0], lc.CALCULATE_LATITUDE(System.Convert.ToString(dbRelRows[i]["centreloc"])), lc.CALCULATE_LONGITUDE(System.Convert.ToString(dbRelRows[i]["centreloc"])), destLat[1], destLon[1], 0, 0, 0, 0, strDescription, collMapStr.cboLineWidth));
                                }
                                // As on the other path, the local line stores the map centre as
                                // its middle point and draws at a tenth of cboLineWidth.
                                collDxLines.Add(new LINES((int)clsEnums.LineType.DX, colour, destLat[0], destLon[0], DXLat, DXLon, destLat[1], destLon[1], 0, 0, 0, 0, strDescription, System.Convert.ToSingle(collMapStr.cboLineWidth / 10.0)));
                            }

                            if (collMapStr.boolPOINTS)
                            {
                                if (collMapStr.chkGoogleMap)
                                {
                                    strDescription = "MUF - DX spot point:" + sp11 + STRING_THINGS.GetVb_CrLf;
                                    strDescription = strDescription + System.Convert.ToString(dbRelRows[i]["DxLoc1"]).Substring(0, 6) + "<>" + System.Convert.ToString(dbRelRows[i]["DxLoc2"]).Substring(0, 6);
                                    strDescription = strDescription + " MUF=" + System.Convert.ToString(System.Math.Round(System.Convert.ToDouble(dbRelRows[i]["MUF"]), 1)) + "MHz";
                                    if (collMapStr.boolYOUR_PATH)
                                    {
                                        // FOT is added only when the your-path option is on,
                                        // followed by the same from/to elevation, azimuth and
                                        // distance text used elsewhere.
                                        strDescription = strDescription + ", FOT=" + System.Convert.ToString(System.Math.Round(System.Convert.ToDouble(dbRelRows[i]["FOT"]), 1)) + "MHz" + STRING_THINGS.GetVb_CrLf;
                                        if (collMapStr.chkForceHomeLoc)
                                        {
                                            exportbypass = collMapStr.strHomeLoc;
                                            exportbypass2 = lc.CALCULATE_DESTINATION_LOCATOR(lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), lc.CALCULATE_LATITUDE(mid_locator), lc.CALCULATE_LONGITUDE(mid_locator), 12);
                                        }
                                        else
                                        {
                                            exportbypass = collMapStr.strCentreLoc;
                                            exportbypass2 = lc.CALCULATE_DESTINATION_LOCATOR(lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), lc.CALCULATE_LATITUDE(mid_locator), lc.CALCULATE_LONGITUDE(mid_locator), 12);
                                        }
                                        strDescription = strDescription + "From " + exportbypass.Substring(0, 6) + " try to " + exportbypass2.Substring(0, 6) + ", el=" + Math.Round(lc.CALCULATE_ELEVATION(collMapStr.cboLayerHeight, lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), lc.CALCULATE_LATITUDE(exportbypass2), lc.CALCULATE_LONGITUDE(exportbypass2)), 1) + ", az=" + Math.Round(lc.CALCULATE_QTF_FAST(lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), lc.CALCULATE_LATITUDE(exportbypass2), lc.CALCULATE_LONGITUDE(exportbypass2)), 1) + ", qrb=" + Math.Round(lc.CALCULATE_QRB(lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), lc.CALCULATE_LATITUDE(exportbypass2), lc.CALCULATE_LONGITUDE(exportbypass2)), 0);
                                    }
                                    strDescription = "<![CDATA[" + strDescription.Replace("<", "&lt;") + "]]>";
                                    // MUF, FOT and ELEV2, each rounded to one decimal, fill the
                                    // three numeric slots of the point.
                                    collDotMakers.Add(new CENTRE_POINTS((int)clsEnums.PlotPointType.DXStation, destLat[0], destLon[0], ColorTranslator.FromHtml(collMapStr.lblMappingPointDxPathColour), collMapStr.intZoomLevel, pctWidth, pctHeight, DXLon, DXLat, collMapStr.intPointSize, System.Math.Round(System.Convert.ToDouble(dbRelRows[i]["MUF"]), 1), System.Math.Round(System.Convert.ToDouble(dbRelRows[i]["FOT"]), 1), System.Math.Round(System.Convert.ToDouble(dbRelRows[i]["ELEV2"]), 1), strDescription, ""));

                                    strDescription = "MUF - DX spot point:" + sp11 + STRING_THINGS.GetVb_CrLf;
                                    strDescription = strDescription + System.Convert.ToString(dbRelRows[i]["DxLoc1"]).Substring(0, 6) + "<>" + System.Convert.ToString(dbRelRows[i]["DxLoc2"]).Substring(0, 6);
                                    strDescription = strDescription + " MUF=" + System.Convert.ToString(System.Math.Round(System.Convert.ToDouble(dbRelRows[i]["MUF"]), 1)) + "MHz";
                                    if (collMapStr.boolYOUR_PATH)
                                    {
                                        strDescription = strDescription + ", FOT=" + System.Convert.ToString(System.Math.Round(System.Convert.ToDouble(dbRelRows[i]["FOT"]), 1)) + "MHz" + STRING_THINGS.GetVb_CrLf;
                                        if (collMapStr.chkForceHomeLoc)
                                        {
                                            exportbypass = collMapStr.strHomeLoc;
                                            exportbypass2 = lc.CALCULATE_DESTINATION_LOCATOR(lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), lc.CALCULATE_LATITUDE(mid_locator), lc.CALCULATE_LONGITUDE(mid_locator), 12);
                                        }
                                        else
                                        {
                                            exportbypass = collMapStr.strCentreLoc;
                                            exportbypass2 = lc.CALCULATE_DESTINATION_LOCATOR(lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), lc.CALCULATE_LATITUDE(mid_locator), lc.CALCULATE_LONGITUDE(mid_locator), 12);
                                        }
                                        strDescription = strDescription + "From " + exportbypass.Substring(0, 6) + " try to " + exportbypass2.Substring(0, 6) + ", el=" + Math.Round(lc.CALCULATE_ELEVATION(collMapStr.cboLayerHeight, lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), lc.CALCULATE_LATITUDE(exportbypass2), lc.CALCULATE_LONGITUDE(exportbypass2)), 1) + ", az=" + Math.Round(lc.CALCULATE_QTF_FAST(lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), lc.CALCULATE_LATITUDE(exportbypass2), lc.CALCULATE_LONGITUDE(exportbypass2)), 1) + ", qrb=" + Math.Round(lc.CALCULATE_QRB(lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), lc.CALCULATE_LATITUDE(exportbypass2), lc.CALCULATE_LONGITUDE(exportbypass2)), 0);
                                    }
                                    strDescription = "<![CDATA[" + strDescription.Replace("<", "&lt;") + "]]>";
                                    collDotMakers.Add(new CENTRE_POINTS((int)clsEnums.PlotPointType.DXStation, destLat[1], destLon[1], ColorTranslator.FromHtml(collMapStr.lblMappingPointDxPathColour), collMapStr.intZoomLevel, pctWidth, pctHeight, DXLon, DXLat, collMapStr.intPointSize, System.Math.Round(System.Convert.ToDouble(dbRelRows[i]["MUF"]), 1), System.Math.Round(System.Convert.ToDouble(dbRelRows[i]["FOT"]), 1), System.Math.Round(System.Convert.ToDouble(dbRelRows[i]["ELEV2"]), 1), strDescription, ""));

                                }
                                // These drawn points carry zeros in the numeric slots, and their
                                // description is whatever was last built above.
                                collDxPoints.Add(new CENTRE_POINTS((int)clsEnums.PlotPointType.DX, destLat[0], destLon[0], ColorTranslator.FromHtml(collMapStr.lblMappingPointDxPathColour), collMapStr.intZoomLevel, pctWidth, pctHeight, DXLon, DXLat, collMapStr.intPointSize, 0, 0, 0, strDescription, ""));
                                collDxPoints.Add(new CENTRE_POINTS((int)clsEnums.PlotPointType.DXStation, destLat[1], destLon[1], ColorTranslator.FromHtml(collMapStr.lblMappingPointDxPathColour), collMapStr.intZoomLevel, pctWidth, pctHeight, DXLon, DXLat, collMapStr.intPointSize, 0, 0, 0, strDescription, ""));
                            }

                            // A row gets a your-path line when its rounded MUF reaches
                            // cboDxLineMUF, and, if chkCountPathLimit is on, while fewer than
                            // cboCountPathLimit lines have been plotted. Because rows arrive in
                            // ascending MUF, a limit of 5 goes to the five lowest qualifying MUFs.
                            // Convert.ToInt32 rounds 27.6 to 28.
                            if (collMapStr.boolYOUR_PATH && System.Convert.ToInt32(dbRelRows[i]["MUF"]) >= collMapStr.cboDxLineMUF && ((collMapStr.chkCountPathLimit && sentMe < collMapStr.cboCountPathLimit) | !collMapStr.chkCountPathLimit))  // my line
                            {
                                if (collMapStr.chkForceHomeLoc == true)
                                {
                                    exportbypass = collMapStr.strHomeLoc;
                                    exportbypass2 = lc.CALCULATE_DESTINATION_LOCATOR(lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), lc.CALCULATE_LATITUDE(mid_locator), lc.CALCULATE_LONGITUDE(mid_locator), 12);
                                }
                                else
                                {
                                    exportbypass = collMapStr.strCentreLoc;
                                    exportbypass2 = lc.CALCULATE_DESTINATION_LOCATOR(lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), lc.CALCULATE_LATITUDE(mid_locator), lc.CALCULATE_LONGITUDE(mid_locator), 12);
                                }

                                bool plotIt = true;

                                // Same elevation gate as the force-all path. A row rejected here
                                // does not count toward sentMe.
                                if (collMapStr.intMinElMyPath > -90)
                                    if (Convert.ToInt32(Math.Ceiling(lc.CALCULATE_ELEVATION(collMapStr.cboLayerHeight, lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), lc.CALCULATE_LATITUDE(exportbypass2), lc.CALCULATE_LONGITUDE(exportbypass2)))) < collMapStr.intMinElMyPath)
                                        plotIt = false;

                                if (plotIt)
                                {

                                    if (collMapStr.chkGoogleMap)
                                    {
                                        strDescription = "DX Line:" + sp11 + STRING_THINGS.GetVb_CrLf;
                                        strDescription = strDescription + System.Convert.ToString(dbRelRows[i]["DxLoc1"]).Substring(0, 6) + "<>" + System.Convert.ToString(dbRelRows[i]["DxLoc2"]).Substring(0, 6);
                                        strDescription = "<![CDATA[" + strDescription.Replace("<", "&lt;") + "]]>";
                                        collBuroLines.Add(new LINES((int)clsEnums.LineType.YourPath, ColorTranslator.FromHtml(collMapStr.lblMappingLineYourPathColour), lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), lc.CALCULATE_LATITUDE(System.Convert.ToString(dbRelRows[i]["centreloc"])), lc.CALCULATE_LONGITUDE(System.Convert.ToString(dbRelRows[i]["centreloc"])), lc.CALCULATE_LATITUDE(exportbypass2), lc.CALCULATE_LONGITUDE(exportbypass2), 0, 0, 0, 0, strDescription, collMapStr.cboLineWidth));
                                    }

                                    // Pen width and colour match the force-all your-path line. The
                                    // middle point is the map centre.
                                    collDxLines.Add(new LINES((int)clsEnums.LineType.YourPath, ColorTranslator.FromHtml(collMapStr.lblMappingLineYourPathColour), lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), DXLat, DXLon, lc.CALCULATE_LATITUDE(exportbypass2), lc.CALCULATE_LONGITUDE(exportbypass2), 0, 0, 0, 0, strDescription, System.Convert.ToSingle(collMapStr.cboLineWidth / 10.0)));

                                    if (collMapStr.boolPOINTS)
                                    {
                                        if (collMapStr.chkGoogleMap)
                                        {
                                            strDescription = "MUF - try to point:" + sp11 + STRING_THINGS.GetVb_CrLf;
                                            strDescription = strDescription + System.Convert.ToString(dbRelRows[i]["DxLoc1"]).Substring(0, 6) + "<>" + System.Convert.ToString(dbRelRows[i]["DxLoc2"]).Substring(0, 6);
                                            strDescription = strDescription + " MUF=" + System.Convert.ToString(System.Math.Round(System.Convert.ToDouble(dbRelRows[i]["MUF"]), 1)) + "MHz";
                                            if (collMapStr.boolYOUR_PATH)
                                            {
                                                strDescription = strDescription + ", FOT=" + System.Convert.ToString(System.Math.Round(System.Convert.ToDouble(dbRelRows[i]["FOT"]), 1)) + "MHz" + STRING_THINGS.GetVb_CrLf;
                                                if (collMapStr.chkForceHomeLoc)
                                                {
                                                    exportbypass = collMapStr.strHomeLoc;
                                                    exportbypass2 = lc.CALCULATE_DESTINATION_LOCATOR(lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), lc.CALCULATE_LATITUDE(mid_locator), lc.CALCULATE_LONGITUDE(mid_locator), 12);
                                                }
                                                else
                                                {
                                                    exportbypass = collMapStr.strCentreLoc;
                                                    exportbypass2 = lc.CALCULATE_DESTINATION_LOCATOR(lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), lc.CALCULATE_LATITUDE(mid_locator), lc.CALCULATE_LONGITUDE(mid_locator), 12);
                                                }
                                                strDescription = strDescription + "From " + exportbypass.Substring(0, 6) + " try to " + exportbypass2.Substring(0, 6) + ", el=" + Math.Round(lc.CALCULATE_ELEVATION(collMapStr.cboLayerHeight, lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), lc.CALCULATE_LATITUDE(exportbypass2), lc.CALCULATE_LONGITUDE(exportbypass2)), 1) + ", az=" + Math.Round(lc.CALCULATE_QTF_FAST(lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), lc.CALCULATE_LATITUDE(exportbypass2), lc.CALCULATE_LONGITUDE(exportbypass2)), 1) + ", qrb=" + Math.Round(lc.CALCULATE_QRB(lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), lc.CALCULATE_LATITUDE(exportbypass2), lc.CALCULATE_LONGITUDE(exportbypass2)), 0);
                                            }
                                            strDescription = "<![CDATA[" + strDescription.Replace("<", "&lt;") + "]]>";
                                        }
                                        // The same destination point is queued twice: in
                                        // collDxPoints for the point loop and in collDotMakers for
                                        // the your-path loop and the Google export.
                                        collDxPoints.Add(new CENTRE_POINTS(0, lc.CALCULATE_LATITUDE(exportbypass2), lc.CALCULATE_LONGITUDE(exportbypass2), ColorTranslator.FromHtml(collMapStr.lblMappingPointYourPathColour), collMapStr.intZoomLevel, pctWidth, pctHeight, DXLon, DXLat, collMapStr.intPointSize, System.Math.Round(System.Convert.ToDouble(dbRelRows[i]["MUF"]), 1), System.Math.Round(System.Convert.ToDouble(dbRelRows[i]["FOT"]), 1), System.Math.Round(System.Convert.ToDouble(dbRelRows[i]["ELEV2"]), 1), strDescription, ""));
                                        collDotMakers.Add(new CENTRE_POINTS(0, lc.CALCULATE_LATITUDE(exportbypass2), lc.CALCULATE_LONGITUDE(exportbypass2), ColorTranslator.FromHtml(collMapStr.lblMappingPointYourPathColour), collMapStr.intZoomLevel, pctWidth, pctHeight, DXLon, DXLat, collMapStr.intPointSize, System.Math.Round(System.Convert.ToDouble(dbRelRows[i]["MUF"]), 1), System.Math.Round(System.Convert.ToDouble(dbRelRows[i]["FOT"]), 1), System.Math.Round(System.Convert.ToDouble(dbRelRows[i]["ELEV2"]), 1), strDescription, ""));
                                    }
                                    // Incremented only for plotted paths, so rejected rows leave
                                    // room under cboCountPathLimit.
                                    sentMe = sentMe + 1;
                                }
                            }

                            if (collMapStr.boolCENTRE)
                            {
                                // With scaling on, red and alpha stay at 255 and green comes from
                                // MUF_RGB_MOD of the row's MUF. The chkScaleCentreTellow variant
                                // keeps blue at 0, while the other sets blue equal to green.
                                // Without scaling, the fixed centre colour is used.
                                if (collMapStr.chkScaleCentrePoint)
                                    if (collMapStr.chkScaleCentreTellow)
                                        colour = Color.FromArgb(255, 255, NT.MUF_RGB_MOD(System.Convert.ToDouble(dbRelRows[i]["MUF"]), false, 150), 0);
                                    else
                                        colour = Color.FromArgb(255, 255, NT.MUF_RGB_MOD(System.Convert.ToDouble(dbRelRows[i]["MUF"]), false, 150), NT.MUF_RGB_MOD(System.Convert.ToDouble(dbRelRows[i]["MUF"]), false, 150));
                                else
                                    colour = ColorTranslator.FromHtml(collMapStr.lblMappingPointCentreColour);
                                if (collMapStr.chkGoogleMap)
                                {
                                    strDescription = "centre-point. MUF=" + System.Convert.ToString(System.Math.Round(System.Convert.ToDouble(dbRelRows[i]["MUF"]), 1)) + "MHz";
                                    strDescription = strDescription + STRING_THINGS.GetVb_CrLf + sp11 + STRING_THINGS.GetVb_CrLf;
                                    strDescription = strDescription + System.Convert.ToString(dbRelRows[i]["DxLoc1"]).Substring(0, 6) + "<>" + System.Convert.ToString(dbRelRows[i]["DxLoc2"]).Substring(0, 6);
                                    // Shows the row's stored QRB1 rounded to whole units.
                                    strDescription = strDescription + " qrb=" + System.Convert.ToString(Math.Round(System.Convert.ToDouble(dbRelRows[i]["QRB1"]), 0)) + " ";
                                    if (collMapStr.boolYOUR_PATH)
                                    {
                                        strDescription = strDescription + ", FOT=" + System.Convert.ToString(System.Math.Round(System.Convert.ToDouble(dbRelRows[i]["FOT"]), 1)) + "MHz" + STRING_THINGS.GetVb_CrLf;
                                        if (collMapStr.chkForceHomeLoc)
                                        {
                                            exportbypass = collMapStr.strHomeLoc;
                                            exportbypass2 = lc.CALCULATE_DESTINATION_LOCATOR(lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), lc.CALCULATE_LATITUDE(mid_locator), lc.CALCULATE_LONGITUDE(mid_locator), 12);
                                        }
                                        else
                                        {
                                            exportbypass = collMapStr.strCentreLoc;
                                            exportbypass2 = lc.CALCULATE_DESTINATION_LOCATOR(lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), lc.CALCULATE_LATITUDE(mid_locator), lc.CALCULATE_LONGITUDE(mid_locator), 12);
                                        }
                                        strDescription = strDescription + "From " + exportbypass.Substring(0, 6) + " try to " + exportbypass2.Substring(0, 6) + ", el=" + Math.Round(lc.CALCULATE_ELEVATION(collMapStr.cboLayerHeight, lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), lc.CALCULATE_LATITUDE(exportbypass2), lc.CALCULATE_LONGITUDE(exportbypass2)), 1) + ", az=" + Math.Round(lc.CALCULATE_QTF_FAST(lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), lc.CALCULATE_LATITUDE(exportbypass2), lc.CALCULATE_LONGITUDE(exportbypass2)), 1) + ", qrb=" + Math.Round(lc.CALCULATE_QRB(lc.CALCULATE_LATITUDE(exportbypass), lc.CALCULATE_LONGITUDE(exportbypass), lc.CALCULATE_LATITUDE(exportbypass2), lc.CALCULATE_LONGITUDE(exportbypass2)), 0);
                                    }
                                    strDescription = "<![CDATA[" + strDescription.Replace("<", "&lt;") + "]]>";
                                }
                                // Centre points are placed at the row's centre locator and carry
                                // MUF, FOT and ELEV2 for the export.
                                collDotMakers.Add(new CENTRE_POINTS((int)clsEnums.PlotPointType.CentrePoint, lc.CALCULATE_LATITUDE(mid_locator), lc.CALCULATE_LONGITUDE(mid_locator), colour, collMapStr.intZoomLevel, pctWidth, pctHeight, DXLon, DXLat, collMapStr.intPointSize, System.Math.Round(System.Convert.ToDouble(dbRelRows[i]["MUF"]), 1), System.Math.Round(System.Convert.ToDouble(dbRelRows[i]["FOT"]), 1), System.Math.Round(System.Convert.ToDouble(dbRelRows[i]["ELEV2"]), 1), strDescription, ""));
                            }

                            // The MUF label takes precedence. The FOT label is written only when
                            // the MUF label is off.
                            if (collMapStr.chkMufAtCentreLoc)
                            {
                                // The projected offset is scaled by zoom and shifted to the
                                // picture centre. xy[0] becomes the vertical coordinate and xy[1]
                                // the horizontal one. For example, xy {-10, 20} at zoom 5 on
                                // 800x600 gives y 250 and x 500.
                                float[] xy = xytool.LATLON_CONVERT_TO_XY(lc.CALCULATE_LATITUDE(mid_locator), lc.CALCULATE_LONGITUDE(mid_locator), DXLat, DXLon);
                                lat1 = (xy[0] * (collMapStr.intZoomLevel)) + pctHeight / 2.0;
                                lon1 = (xy[1] * (collMapStr.intZoomLevel)) + (pctWidth / 2.0);
                                // The value is rounded to a whole MHz. The last argument is 2 plus
                                // a fifth of the point size, so size 10 gives 4.
                                textMap.PICTURE_WRITE_TEXT_MID(System.Convert.ToSingle(lon1), System.Convert.ToSingle(lat1), System.Convert.ToString(Convert.ToInt32(dbRelRows[i]["MUF"])) + "MHz", 
                                    ColorTranslator.FromHtml(collMapStr.lblMappingTextMhzColour), "Arial Bold", spotsize, ref graphics_main, FontStyle.Regular, System.Convert.ToSingle(2.0 + collMapStr.intPointSize * 0.2));
                            }
                            else if (collMapStr.chkFOTAtCentreLoc)
                            {
                                float[] xy = xytool.LATLON_CONVERT_TO_XY(lc.CALCULATE_LATITUDE(mid_locator), lc.CALCULATE_LONGITUDE(mid_locator), DXLat, DXLon);
                                lat1 = (xy[0] * (collMapStr.intZoomLevel)) + pctHeight / 2.0;
                                lon1 = (xy[1] * (collMapStr.intZoomLevel)) + (pctWidth / 2.0);
                                textMap.PICTURE_WRITE_TEXT_MID(System.Convert.ToSingle(lon1), System.Convert.ToSingle(lat1), System.Convert.ToString(Convert.ToInt32(dbRelRows[i]["FOT"])) + "MHz", 
                                    ColorTranslator.FromHtml(collMapStr.lblMappingTextMhzColour), "Arial Bold", spotsize, ref graphics_main, FontStyle.Regular, System.Convert.ToSingle(2.0 + collMapStr.intPointSize * 0.2));
                            }

                            // Counts every sorted row, whether or not anything was queued for it.
                            sent_final += 1;

                        }
                    }
                    // The sorted row array and the temporary table are released before drawing
                    // starts.
                    dbRelRows = null;
                    maxData.Dispose();
                    maxData = null;
                    // original Auroral-MUF TO HERE ************

                    if (collMapStr.chkTitleMuf)
                    {
                        // Divides only when something was summed and at least one row was
                        // processed, so an empty result leaves dAvgMuf at 0.
                        if (collMapStr.dAvgMuf > 0)
                            if (sent_final > 0)
                            {
                                 collMapStr.dAvgMuf = collMapStr.dAvgMuf / (sent_final);
                            }
                    }
                }
                // j counts aurora path entries so the aurora drawing loop can pause every fourth
                // one.
                j = 0;
                if (AU)  // it is Aurora Mapping
                {
                    // Only the force-all path adds triangles, so on the MUF path this block does
                    // nothing.
                    if (collAuTriangles.Count > 0)
                    {
                        Color lineCol = default(Color);
                        int transp = collMapStr.cboSquareTransparancy;
                        lineCol = ColorTranslator.FromHtml(collMapStr.lblMappingSquareFillColourHomeArc);
                        // The home triangle uses 40 less opacity than spot triangles, with a floor
                        // of 10. A setting of 100 gives 60, and 30 gives 10.
                        transp -= 40;
                        if (transp < 10) { transp = 10; }
                        int col1R = lineCol.R;
                        int col1G = lineCol.G;
                        int col1B = lineCol.B;
                        if (collMapStr.blnHomeAuTriangle)
                        {
                            ArrayList exportlines = new ArrayList();
                            exportlines.Add(collAuTriangles[0]);
                            // Fills only element 0, which is the home triangle, then removes it so
                            // the spot fill below does not repeat it.
                            circles.FILL_POLYGON_GCM(System.Drawing.Color.FromArgb(transp, 0, 0, 0), System.Drawing.Color.FromArgb(transp, col1R, col1G, col1B), ref graphics_main, 0.001f, exportlines);
                            collAuTriangles.RemoveAt(0);
                            exportlines = null;
                        }
                        if (collMapStr.blnIncAuTriangle)
                        {
                            lineCol = ColorTranslator.FromHtml(collMapStr.lblMappingSquareFillColour);
                            // Spot triangles use the full transparency setting and the spot fill
                            // colour, and are filled in one call.
                            transp = collMapStr.cboSquareTransparancy;
                            col1R = lineCol.R;
                            col1G = lineCol.G;
                            col1B = lineCol.B;
                            circles.FILL_POLYGON_GCM(System.Drawing.Color.FromArgb(transp, 0, 0, 0), System.Drawing.Color.FromArgb(transp, col1R, col1G, col1B), ref graphics_main, 0.001f, collAuTriangles);
                        }
                    }
                    // Draws the aurora station shapes collected by AURORA_STATIONS. Entries are
                    // sorted into plain points, station paths, and home paths by point_type.
                    if (collMapStr.blnAuHomePlots | collMapStr.blnAuDxPlots)
                    {
                        double auDatePrev = 0;
                        PointF tMidPoint = default(PointF);
                        foreach (CENTRE_POINTS_AND_LINES dotMaker in collAuStations)
                        {
                            // Point types strictly between END and YourPath are drawn as dots when
                            // blnAuDxPlots is set.
                            if (collMapStr.blnAuDxPlots && dotMaker.point_type > (int)clsEnums.PlotPointType.END && dotMaker.point_type < (int)clsEnums.PlotPointType.YourPath)
                            {
                                circles.DRAW_POINT(dotMaker.lat1, dotMaker.lon1, ref graphics_main, dotMaker.pencolor, dotMaker.zoomlevel, dotMaker.picwidth, dotMaker.picheight, dotMaker.midlon, dotMaker.midlat, dotMaker.dotsize);
                            }
                            else if (dotMaker.point_type == (int)clsEnums.PlotPointType.StationLinePath)
                            {
                                // A station path is skipped when the rounded sum of its six
                                // coordinates equals the previous path entry's sum. Only
                                // consecutive entries are compared.
                                if (auDatePrev != Math.Round(dotMaker.latS + dotMaker.lonS + dotMaker.lat1 + dotMaker.lon1 + dotMaker.latF + dotMaker.lonF, 5))
                                {
                                    if (collMapStr.boolLINES)
                                    {
                                        circles.DRAW_LINE_GCM(dotMaker.lineColor, dotMaker.latS, dotMaker.lonS, dotMaker.lat1, dotMaker.lon1, dotMaker.picwidth, dotMaker.picheight, ref graphics_main, dotMaker.zoomlevel, dotMaker.midlon, dotMaker.midlat, dotMaker.PenWidth);
                                        circles.DRAW_LINE_GCM(dotMaker.lineColor, dotMaker.lat1, dotMaker.lon1, dotMaker.latF, dotMaker.lonF, dotMaker.picwidth, dotMaker.picheight, ref graphics_main, dotMaker.zoomlevel, dotMaker.midlon, dotMaker.midlat, dotMaker.PenWidth);
                                        // j starts at 0, so the pause happens on the first path
                                        // and then on every fourth.
                                        if (j % 4 == 0)
                                            System.Threading.Thread.Sleep(1);
                                    }
                                    // Each station path gets an "X" at its middle point, in the
                                    // point colour and at the dot size.
                                    tMidPoint = xytool.LATLON_CONVERT_TO_XY_PT(dotMaker.lat1, dotMaker.lon1, dotMaker.midlat, dotMaker.midlon, dotMaker.zoomlevel, dotMaker.picwidth, dotMaker.picheight);
                                    textMap.PICTURE_WRITE_TEXT_MID_CENTERED(tMidPoint, "X", dotMaker.pencolor, "Arial", dotMaker.dotsize, ref graphics_main, FontStyle.Regular, 1f);

                                }

                                j += 1;
                                // Records this entry's coordinate sum, whether or not it was
                                // drawn, for the next comparison.
                                auDatePrev = Math.Round(dotMaker.latS + dotMaker.lonS + dotMaker.lat1 + dotMaker.lon1 + dotMaker.latF + dotMaker.lonF, 5);
                            }
                            else if ((dotMaker.point_type == (int)clsEnums.PlotPointType.HomeYourPath) && collMapStr.boolYOUR_PATH && collMapStr.blnAuHomePlots)
                            {
                                // Home paths are drawn as a single segment from start to middle,
                                // and only when both your-path and home plots are on.
                                circles.DRAW_LINE_GCM(dotMaker.lineColor, dotMaker.latS, dotMaker.lonS, dotMaker.lat1, dotMaker.lon1, dotMaker.picwidth, dotMaker.picheight, ref graphics_main, dotMaker.zoomlevel, dotMaker.midlon, dotMaker.midlat, dotMaker.PenWidth);
                            }
                        }

                        if (collMapStr.cboSleep > 0)
                        {
                            System.Threading.Thread.Sleep(collMapStr.cboSleep);
                        }
                    }
                }
                // DX lines are drawn only outside aurora mode. Each line runs from lat1/lon1 to
                // lat3/lon3, and the stored middle pair (the map centre) is passed as the
                // projection centre.
                if (collMapStr.boolLINES & !AU)  // not Aurora Mapping
                {
                    foreach (LINES dotMaker in collDxLines)
                    {
                        circles.DRAW_LINE_GCM(dotMaker.pencolour, dotMaker.lat1, dotMaker.lon1, dotMaker.lat3, dotMaker.lon3, pctWidth, pctHeight, ref graphics_main, collMapStr.intZoomLevel, dotMaker.lon2, dotMaker.lat2, dotMaker.PenWidth);
                        if (BreakAt1000 % 2 == 0)
                            System.Threading.Thread.Sleep(1);
                        BreakAt1000 += 1;
                    }
                }

                // Points are drawn in aurora mode too: the DX end points, and on the force-all
                // path the your-path start points.
                if (collMapStr.boolPOINTS)
                {
                    foreach (CENTRE_POINTS dotMaker in collDxPoints)
                    {
                        circles.DRAW_POINT(dotMaker.lat1, dotMaker.lon1, ref graphics_main, dotMaker.pencolor, dotMaker.zoomlevel, dotMaker.picwidth, dotMaker.picheight, dotMaker.midlon, dotMaker.midlat, dotMaker.dotsize);
                        if (dotMaker.point_type == (int)clsEnums.PlotPointType.DX)
                        {
                            System.Threading.Thread.Sleep(1);
                        }
                    }
                }

                // Only CentrePoint entries are drawn here. The DXStation entries in the same list
                // are not drawn locally.
                if (collMapStr.boolCENTRE & !AU)  // not Aurora Mapping
                {
                    foreach (CENTRE_POINTS dotMaker in collDotMakers)
                    {
                        if (dotMaker.point_type == (int)clsEnums.PlotPointType.CentrePoint)
                            circles.DRAW_POINT(dotMaker.lat1, dotMaker.lon1, ref graphics_main, dotMaker.pencolor, dotMaker.zoomlevel, dotMaker.picwidth, dotMaker.picheight, dotMaker.midlon, dotMaker.midlat, dotMaker.dotsize);
                    }
                    if (collMapStr.cboSleep > 0) { System.Threading.Thread.Sleep(collMapStr.cboSleep); }
                }
                // Type 0 entries in collDotMakers are the your-path destination points, drawn when
                // paths and points are both enabled.
                if (collMapStr.boolYOUR_PATH & !AU && collMapStr.boolPOINTS)
                {
                    foreach (CENTRE_POINTS dotMaker in collDotMakers)
                    {
                        if (dotMaker.point_type == 0)
                            circles.DRAW_POINT(dotMaker.lat1, dotMaker.lon1, ref graphics_main, dotMaker.pencolor, dotMaker.zoomlevel, dotMaker.picwidth, dotMaker.picheight, dotMaker.midlon, dotMaker.midlat, dotMaker.dotsize);
                    }
                    if (collMapStr.cboSleep > 0) { System.Threading.Thread.Sleep(collMapStr.cboSleep); }
                }
                // The Google export receives the queued points and the Google-only lines,
                // including the DXStation points not drawn on the picture.
                if (collMapStr.chkGoogleMap)
                {
                    GOOGLE.CREATE_GOOGLE_FILES(collMapStr, collDotMakers, collBuroLines, clsMap_Type);
                }

                string tmpInfo;
                tmpInfo = null;
                // A mode shorter than two characters, such as an empty one, is shown as "All
                // Modes" in the caption.
                if (propmode.Length < 2)
                {
                    propmode = "All Modes";
                }
                if (collMapStr.chkForceAllMode)
                {
                    tmpInfo = "Spots mapped: " + System.Convert.ToString(sent_final) + STRING_THINGS.GetVb_CrLf;
                    tmpInfo = tmpInfo + "Propagation: " + propmode + STRING_THINGS.GetVb_CrLf;
                    // The caption shows the frequency clause with quotes, the Spot_ prefix,
                    // brackets and the FREQ word removed, in upper case.
                    tmpInfo = tmpInfo + "Freq range (MHz): " + FP.GET_FREQ_RANGE(collMapStr.strSpotFreq, "DXC").ToString().Replace("’", "").Replace("'", "").Replace("Spot_", "").Replace("(", "").Replace(")", "").ToUpper().Replace("FREQ", "") + STRING_THINGS.GetVb_CrLf;
                    // A range spanning two dates shows both date-times. A single date is shown
                    // once with the two times.
                    if (date_needed1 != date_needed2)
                        tmpInfo = tmpInfo + "(from " + date_needed1 + " " + time_start + " to " + date_needed2 + " " + time_finish + ")";
                    else
                        tmpInfo = tmpInfo + "Date: " + date_needed2 + " (from " + time_start + " to " + time_finish + ")";
                }
                else
                {
                    tmpInfo = "Spots mapped: " + System.Convert.ToString(sent_final) + STRING_THINGS.GetVb_CrLf;
                    tmpInfo = tmpInfo + "Prop: ES muf " + collMapStr.intMinMUF.ToString() + " to " + collMapStr.intMaxMUF.ToString() + " MHz" + STRING_THINGS.GetVb_CrLf;
                    tmpInfo = tmpInfo + "Freq range (MHz): " + FP.GET_FREQ_RANGE(collMapStr.strSpotFreq, "DXC").ToString().Replace("’", "").Replace("'", "").Replace("Spot_", "").Replace("(", "").Replace(")", "").ToUpper().Replace("FREQ", "") + STRING_THINGS.GetVb_CrLf;
                    if (date_needed1 != date_needed2)
                        tmpInfo = tmpInfo + "(from " + date_needed1 + " " + time_start + " to " + date_needed2 + " " + time_finish + ")";
                    else
                        tmpInfo = tmpInfo + "Date: " + date_needed2 + " (from " + time_start + " to " + time_finish + ")";
                }
                float xp, yp;
                xp = 8;
                // The caption's vertical position comes from the picture height: 600 gives 535,
                // the scale option raises it to 491, and the large-info option raises it another
                // 28 to 463. Values below zero are clamped to 0.
                yp = pctHeight - 65;
                if (collMapStr.chkWriteScale)
                    yp = pctHeight - 109;
                if (collMapStr.blnLargeInfo)
                {
                    yp = yp - 28;
                    xp = xp + 2;
                }
                if (yp < 0)
                {
                    yp = 0;
                }
                // The text is always placed at x = 3. xp (8, or 10 with large info) goes in the
                // slot where the other text calls pass a size.
                textMap.PICTURE_WRITE_TEXT(3, yp, tmpInfo, ColorTranslator.FromHtml(collMapStr.lblMappingTextInfoColour), "Arial", xp, ref graphics_main, FontStyle.Regular);

                try
                {
                    if (AU)
                    {
                        // Releases the table prepared by NEW_ANG_DT at the start of an aurora run.
                        AUR.dtAur.Dispose();
                    }
                    // Failures here are caught and ignored, so they cannot turn a completed draw
                    // into "".
                    MemoryManagement mmTOI = new MemoryManagement();
                    mmTOI.FlushMemory(0);
                }
                catch
                {

                }
                // Runs a second FlushMemory call with argument 1 when the user detail flags a
                // Mono/Linux setup.
                if (USER_THINGS.GetUserDetail.mono_linux)
                {
                    MemoryManagement mmFlush = new MemoryManagement();
                    mmFlush.FlushMemory(1);
                }

                collDotMakers = null;
                collBuroLines = null;
                collDxPoints = null;
                collAuStations = null;
                collDxLines = null;
                collAuTriangles = null;

                // The caller's Graphics is disposed here on success, so the caller must not use it
                // afterwards. The catch path returns without disposing it.
                graphics_main.Dispose();
                graphics_main = null;

                // On the force-all path this is the number of spots that passed the filters. On
                // the MUF path it is the number of rows drawn.
                return sent_final.ToString();
            }
            catch (Exception ex)
            {
                var ERR = new ERROR_THINGS();
                // The full exception text is logged under this method's tag before the empty
                // result is returned.
                ERR.ERR_HND("clsMapping.DRAW_ES_FROM_HARDDISK_DB(" + ex.ToString() + ")");
                return "";
            }
        }
    }
}
