/*
 * Plots aurora-scatter reflection areas and points on a map, either by drawing straight onto a
 * GDI+ Graphics or by appending drawing objects to a caller's ArrayList. The STATION_A_B_POTENTIAL
 * methods sweep bearings and distances around two stations to trace one closed outline of points
 * that meet a range and bearing test; they then fill it, return its screen points, or wrap it in a
 * Region. The AURORA_* methods share the dtAur table: each clears it, has a GEO_MAG routine fill
 * it and report the last usable row in Index, reads the rows sorted by ANG_MOD by column position,
 * colours each through AU_LINE_COLOUR, and marks one chosen row as the reflection point.
 * NEW_ANG_DT must run before any AURORA_* call, because those methods clear dtAur and read columns
 * 0 to 5 in the order it creates them. GEO_EQUATOR draws one labelled line per step between
 * -intGeoMax and intGeoMax from two pole positions.
 */
using System;
using System.Collections;
using System.Drawing;
using static Live_MUF.clsMapping;
using System.Data;

namespace Live_MUF
{
    /// <summary>
    /// Every AURORA_* method clears and refills the same dtAur, so two calls on one instance
    /// overwrite each other's rows; only the values they copy out (L1/L2, drawn pixels, objects
    /// added to arrAuQsoPts) outlive the next call.
    /// </summary>
    public class AURORA_MAPPING
    {
        /// <summary>
        /// Helper instances are created once per AURORA_MAPPING object and reused by every method,
        /// unlike the GEO_MAG and NUMBER_THINGS helpers that each method builds locally.
        /// </summary>
        private clsLiveMufCalcs clsMUF_CALCS = new clsLiveMufCalcs();
        private TEXT_FOR_MAPS clsTEXT_FOR_MAPS = new TEXT_FOR_MAPS();
        private XY_CONVERSIONS clsXY_CONVERSIONS = new XY_CONVERSIONS();
        /// <summary>
        /// Result table filled by the GEO_MAG routines and read back by column index: 0 ANG, 1
        /// ANG_MOD, 2 LAT, 3 LON, 4 HOME, 5 ABS_DIFF. It stays null until NEW_ANG_DT succeeds.
        /// </summary>
        public DataTable dtAur;
        /// <summary>
        /// Read once, when the instance is constructed, from the shared user details.
        /// </summary>
        private bool is_linux = USER_THINGS.GetUserDetail.mono_linux;
        /// <summary>
        /// Replaces dtAur with a new empty table. Callers read rows as dtDataRow[a][0] to [5]
        /// rather than by name, so adding, removing or reordering a column here shifts every one of
        /// those reads. If building the table throws, dtAur is set to null, and the next AURORA_*
        /// call then fails at dtAur.Clear() and only logs the error.
        /// </summary>
        public void NEW_ANG_DT()
        {
            try
            {
                dtAur = new DataTable("tbl_aur");
                dtAur.Columns.Add("ANG", Type.GetType("System.Double"));
                dtAur.Columns.Add("ANG_MOD", Type.GetType("System.Double"));
                dtAur.Columns.Add("LAT", Type.GetType("System.Double"));
                dtAur.Columns.Add("LON", Type.GetType("System.Double"));
                // HOME is the only nullable-in-practice marker the readers rely on: the home
                // overlays select rows with "HOME is not null" and pick the row with the largest
                // HOME value as the end of the path line.
                dtAur.Columns.Add("HOME", Type.GetType("System.Int32"));
                dtAur.Columns.Add("ABS_DIFF", Type.GetType("System.Double"));
                
            }
            catch
            {
                dtAur = null;
            }
        }
        /// <summary>
        /// Plain latitude/longitude pair used to hold sweep results in untyped ArrayLists; the
        /// foreach loops cast each element back to DATA_POINTS.
        /// </summary>
        internal class DATA_POINTS
        {
            internal double lat;
            internal double lon;
            public DATA_POINTS(double lat, double lon)
            {
                this.lat = lat;
                this.lon = lon;
            }
        }
        /// <summary>
        /// Traces and fills the area shared by two stations. One sweep projects points at MaxAuQRB
        /// from each station across a half circle of bearings. A second sweep walks east and west
        /// from the station nearer a pole. A point is kept when the other station lies within
        /// MaxAuQRB and the bearing toward it falls in the pole-ward half circle (270 through 0 to
        /// 90 when lat1 is not negative, 90 to 270 when it is). The kept points are joined into one
        /// polygon and filled with a translucent colour and a thin black edge. Any exception is
        /// logged and nothing is drawn.
        /// </summary>
        public void STATION_A_B_POTENTIAL(double lat1, double lon1, double lat2, double lon2, int picwidth, int picheight, float zoomlevel, double midlat, double midlon, Graphics graphics_main, MUF_MAPPING collMapStr, bool home_arc)
        {
            try
            {
                NUMBER_THINGS clsMUF_NUMBER_THINGS = new NUMBER_THINGS();
                LINES_CIRCLES_AND_SQUARES clsLINES_CIRCLE_SQUARE = new LINES_CIRCLES_AND_SQUARES();
                // Oversized scratch buffer, trimmed by Array.Resize once the points are counted.
                // The arcs add at most 2 points per bearing step (362 in all) and the cross-track
                // sweep one per 10 units of 2 × MaxAuQRB. For example, MaxAuQRB 2000 gives at most
                // 401 more.
                var picPoints = new PointF[900001];
                
                // doubleMinQtf only receives the middle output of each WGS84_QRB_QTF call; every
                // call overwrites it and nothing reads it.
                double Range1 = 0, Bearing1 = 0, Bearing2 = 0, Range2 = 0, Qtf, doubleMinQtf = 0;
                var pointLatLon1 = new double[2];
                var pointLatLon2 = new double[2];
                var pointLatLon3 = new double[2];
                var pointLatLon4 = new double[2];
                var pointsToQRB = new ArrayList();
                var pointsFromQRB = new ArrayList();
                double minQtf;
                int pixel = 0;
                bool yourMidBeep = false;
                bool fromMidBeep = false;
                bool s = false;
                bool southern = false;

                // pointLatLon1 becomes the station with the larger absolute latitude. For example,
                // lat1 45 and lat2 -60 make station 2 pointLatLon1. Only the cross-track sweep
                // uses this ordering; the arc sweep uses lat1/lon1 and lat2/lon2 as passed.
                if (Math.Abs(lat1) >= Math.Abs(lat2))
                {
                    pointLatLon1 = new double[] { lat1, lon1 };
                    pointLatLon2 = new double[] { lat2, lon2 };
                }
                else
                {
                    pointLatLon1 = new double[] { lat2, lon2 };
                    pointLatLon2 = new double[] { lat1, lon1 };
                }
                // Defaults used when lat1 is zero or positive: the sweep runs 180 to 360 in steps
                // of +1 (181 passes), and a bearing is accepted when it is at least 270 or at most
                // 90.
                int h1 = 180, h2 = 360, i = 1, maxQtf = 270, minQtf1 = 90;
                // The hemisphere is decided by lat1 alone. The sweep then runs 180 down to 0, and
                // the accepted window becomes 90 to 270 inclusive. A path with lat1 = 10 and lat2
                // = -30 still uses the northern settings.
                if (lat1 < 0) { h1 = 180; h2 = 0; maxQtf = 90; minQtf1 = 270; i = -1; southern = true; }
                Qtf = h1;
                // The loop test depends on the sign of the step, so a single loop serves both the
                // rising and the falling sweep.
                while (i > 0 ? Qtf <= h2 : Qtf >= h2)
                {
                    // Rotates the sweep value by 90 degrees and wraps it below 360. Northern: 180
                    // → 270, 300 → 390 → 30, 360 → 450 → 90, so projections cover 270 through 0 to
                    // 90. Southern: 180 → 270 falling to 0 → 90, so they cover 270 down through
                    // 180 to 90.
                    minQtf = Qtf + 90;
                    if (minQtf >= 360) minQtf = minQtf - 360;
                    // Projects one point MaxAuQRB away from each station along the same bearing.
                    // These are candidate outline points around station 1 and station 2.
                    pointLatLon3 = clsXY_CONVERSIONS.NEW_LAT_LON_POS(lat1, lon1, minQtf, collMapStr.MaxAuQRB);
                    pointLatLon4 = clsXY_CONVERSIONS.NEW_LAT_LON_POS(lat2, lon2, minQtf, collMapStr.MaxAuQRB);
                    // Range and bearing from each projected point back to the opposite station.
                    // The acceptance tests below compare these against MaxAuQRB and the bearing
                    // window.
                    clsMUF_CALCS.WGS84_QRB_QTF(pointLatLon3[0], pointLatLon3[1], lat2, lon2, false, true, ref Range1, ref doubleMinQtf, ref Bearing1);
                    clsMUF_CALCS.WGS84_QRB_QTF(pointLatLon4[0], pointLatLon4[1], lat1, lon1, false, true, ref Range2, ref doubleMinQtf, ref Bearing2);

                    // s marks a near-symmetric geometry: the two back-ranges differ by less than 8
                    // and the back-bearings round to the same whole degree. When s is set, both
                    // points skip the range limit. Convert.ToInt32 rounds halves to even, so 89.5
                    // and 90.5 both become 90.
                    if (Math.Abs(Range1 - Range2) < 8)
                    {
                        if (Convert.ToInt32(Bearing1) == Convert.ToInt32(Bearing2))
                            s = true;
                        else s = false;
                    }
                    else s = false;
                    // A projected point is kept if station 2 is within reach of it, or if the
                    // symmetric case applies.
                    if (Range1 <= collMapStr.MaxAuQRB | s)
                    {
                        // Because & binds tighter than |, this reads ((B >= maxQtf or B <=
                        // minQtf1) and northern) or (B >= maxQtf and B <= minQtf1 and southern).
                        // Northern: 300 and 45 pass, 120 fails. Southern (max 90, min 270): 120
                        // passes, 300 fails.
                        if ((Bearing1 >= maxQtf | Bearing1 <= minQtf1) & !southern | Bearing1 >= maxQtf & Bearing1 <= minQtf1 & southern)
                        {
                            // Points from around both stations go into the same list in sweep
                            // order, one pair per bearing step when both pass. This ordering is
                            // what the outline is later built from.
                            pointsToQRB.Add(new DATA_POINTS(pointLatLon3[0], pointLatLon3[1]));
                            yourMidBeep = true;
                        }
                    }
                    // Same range and bearing test for the point projected from station 2, measured
                    // back to station 1.
                    if (Range2 <= collMapStr.MaxAuQRB | s)
                    {
                        if ((Bearing2 >= maxQtf | Bearing2 <= minQtf1) & !southern | Bearing2 >= maxQtf & Bearing2 <= minQtf1 & southern)
                        {
                            pointsToQRB.Add(new DATA_POINTS(pointLatLon4[0], pointLatLon4[1]));
                            yourMidBeep = true;
                        }
                    }
                    // Advances by +1 or -1 degree, so the loop also runs its end value (360 or 0)
                    // before stopping.
                    Qtf += i;
                }
                // For the cross-track sweep, s now means the two stations coincide. In that case
                // every sample passes the range test, because the distance to pointLatLon2 is
                // measured from the same place.
                if (lat1 == lat2 & lon1 == lon2) s = true; else s = false;
                // Cross-track samples from pointLatLon1 in steps of 10: negative offsets go west
                // (bearing 270), zero and positive go east (bearing 90), each at distance |Qtf|.
                // For example, MaxAuQRB 500 gives offsets -500 to 500, 101 samples; offset 0 is
                // the station itself.
                for (Qtf = -collMapStr.MaxAuQRB; Qtf <= collMapStr.MaxAuQRB; Qtf += 10)
                {
                    if (Qtf < 0) minQtf = 270; else minQtf = 90;
                    pointLatLon3 = clsXY_CONVERSIONS.NEW_LAT_LON_POS(pointLatLon1[0], pointLatLon1[1], minQtf, Math.Abs(Qtf));
                    clsMUF_CALCS.WGS84_QRB_QTF(pointLatLon3[0], pointLatLon3[1], pointLatLon2[0], pointLatLon2[1], false, true, ref Range1, ref doubleMinQtf, ref Bearing1);
                    // The same range and bearing acceptance as the arcs, measured from each sample
                    // to pointLatLon2.
                    if (Range1 <= collMapStr.MaxAuQRB | s)
                    {
                        if ((Bearing1 >= maxQtf | Bearing1 <= minQtf1) & !southern | Bearing1 >= maxQtf & Bearing1 <= minQtf1 & southern)
                        {
                            pointsFromQRB.Add(new DATA_POINTS(pointLatLon3[0], pointLatLon3[1]));
                            fromMidBeep = true;
                        }
                    }
                }

                // A polygon is built only if both sweeps produced at least one point; otherwise
                // picPoints becomes null and nothing is filled.
                if (yourMidBeep & fromMidBeep)
                {
                    // Southern: cross-track points run west to east, then the arc points in
                    // reverse order. Northern: arc points in sweep order, then the cross-track
                    // points reversed. Walking one list forward and the other backward joins the
                    // two into a single point sequence for the polygon.
                    if (southern)
                    {
                        foreach (DATA_POINTS e1 in pointsFromQRB)
                        {
                            PointF p1 = clsXY_CONVERSIONS.LATLON_CONVERT_TO_XY_PT(e1.lat, e1.lon, midlat, midlon, zoomlevel, picwidth, picheight);
                            picPoints[pixel] = p1;
                            pixel += 1;
                        }
                        // ArrayList.Reverse reorders the list in place before it is enumerated.
                        pointsToQRB.Reverse();
                        foreach (DATA_POINTS e in pointsToQRB)
                        {
                            PointF p = clsXY_CONVERSIONS.LATLON_CONVERT_TO_XY_PT(e.lat, e.lon, midlat, midlon, zoomlevel, picwidth, picheight);
                            picPoints[pixel] = p;
                            pixel += 1;
                        }
                    }

                    else
                    {

                        foreach (DATA_POINTS e in pointsToQRB)
                        {
                            PointF p = clsXY_CONVERSIONS.LATLON_CONVERT_TO_XY_PT(e.lat, e.lon, midlat, midlon, zoomlevel, picwidth, picheight);
                            picPoints[pixel] = p;
                            pixel += 1;
                        }
                        pointsFromQRB.Reverse();
                        foreach (DATA_POINTS e in pointsFromQRB)
                        {
                            PointF p = clsXY_CONVERSIONS.LATLON_CONVERT_TO_XY_PT(e.lat, e.lon, midlat, midlon, zoomlevel, picwidth, picheight);
                            picPoints[pixel] = p;
                            pixel += 1;
                        }
                    }
                    // Shrinks the buffer to exactly the accepted points, so the polygon has no
                    // trailing (0,0) entries from unused slots.
                    Array.Resize(ref picPoints, pixel);
                }
                else
                    picPoints = null;

                pointsToQRB = null;
                pointsFromQRB = null;
                if (picPoints != null)
                {
                    var color1 = default(Color);
                    var color2 = Color.Black;
                    // Alpha comes from the transparency setting and is shared by the fill and the
                    // outline.
                    int a = collMapStr.cboSquareTransparancy;
                    if (home_arc)
                    {
                        color1 = ColorTranslator.FromHtml(collMapStr.lblMappingSquareFillColourHomeArc);
                        // Home arcs are drawn 40 alpha steps more transparent, with a floor of 10.
                        // For example, 100 → 60, and 45 → 5 → 10.
                        a -= 40;
                        if (a < 10) a = 10;
                    }
                    else color1 = ColorTranslator.FromHtml(collMapStr.lblMappingSquareFillColour);
                    int r = color1.R;
                    int g = color1.G;
                    int b = color1.B;
                    // Keeps the RGB of the configured HTML colour but replaces its alpha with the
                    // computed value.
                    color1 = Color.FromArgb(a, r, g, b);
                    r = color2.R;
                    g = color2.G;
                    b = color2.B;
                    // The outline is black with the same alpha as the fill.
                    color2 = Color.FromArgb(a, r, g, b);

                    // Fills the polygon with color1 and edges it in color2 with a pen width of
                    // 0.001.
                    clsLINES_CIRCLE_SQUARE.FILL_POLYGON_GCM(color2, color1, ref graphics_main, Convert.ToSingle(1d / 1000d), picPoints);
                    picPoints = null;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with the method name and full exception text and are not
                // rethrown; the caller gets no signal that nothing was drawn.
                var ERRORS = new ERROR_THINGS();
                ERRORS.ERR_HND("AURORA_MAPPING.STATION_A_B_POTENTIAL(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Runs the same two sweeps and ordering as STATION_A_B_POTENTIAL, but returns the screen
        /// points instead of filling them. It returns null when either sweep kept no point, or when
        /// any step throws (after logging).
        /// </summary>
        public PointF[] STATION_A_B_POTENTIAL_POINTS(double lat1, double lon1, double lat2, double lon2, int picwidth, int picheight, float zoomlevel, double midlat, double midlon, Graphics graphics_main, MUF_MAPPING collMapStr)
        {
            try
            {
                NUMBER_THINGS clsMUF_NUMBER_THINGS = new NUMBER_THINGS();
                LINES_CIRCLES_AND_SQUARES clsLINES_CIRCLE_SQUARE = new LINES_CIRCLES_AND_SQUARES();
                // Scratch buffer sized as in STATION_A_B_POTENTIAL and trimmed before it is
                // returned.
                var picPoints = new PointF[900001];

                double Range1 = 0, Bearing1 = 0, Bearing2 = 0, Range2 = 0, Qtf, doubleMinQtf = 0;
                var pointLatLon1 = new double[2];
                var pointLatLon2 = new double[2];
                var pointLatLon3 = new double[2];
                var pointLatLon4 = new double[2];
                var pointsToQRB = new ArrayList();
                var pointsFromQRB = new ArrayList();
                double minQtf;
                int pixel = 0;
                bool southern = false;
                bool yourMidBeep = false;
                bool fromMidBeep = false;
                bool s = false;

                // pointLatLon1 is the station with the larger absolute latitude; the cross-track
                // sweep starts from it.
                if (Math.Abs(lat1) >= Math.Abs(lat2))
                {
                    pointLatLon1 = new double[] { lat1, lon1 };
                    pointLatLon2 = new double[] { lat2, lon2 };
                }
                else
                {
                    pointLatLon1 = new double[] { lat2, lon2 };
                    pointLatLon2 = new double[] { lat1, lon1 };
                }
                int h1 = 180, h2 = 360, i = 1, maxQtf = 270, minQtf1 = 90;
                // Hemisphere is taken from lat1 only: a negative lat1 reverses the sweep to 180 →
                // 0 and accepts bearings 90 to 270.
                if (lat1 < 0) { h1 = 180; h2 = 0; maxQtf = 90; minQtf1 = 270; i = -1; southern = true; }
                Qtf = h1;
                while (i > 0 ? Qtf <= h2 : Qtf >= h2)
                {
                    // Sweep value plus 90, wrapped: 300 → 30, so northern projections run 270
                    // through 0 to 90.
                    minQtf = Qtf + 90;
                    if (minQtf >= 360) minQtf = minQtf - 360;
                    pointLatLon3 = clsXY_CONVERSIONS.NEW_LAT_LON_POS(lat1, lon1, minQtf, collMapStr.MaxAuQRB);
                    pointLatLon4 = clsXY_CONVERSIONS.NEW_LAT_LON_POS(lat2, lon2, minQtf, collMapStr.MaxAuQRB);
                    clsMUF_CALCS.WGS84_QRB_QTF(pointLatLon3[0], pointLatLon3[1], lat2, lon2, false, true, ref Range1, ref doubleMinQtf, ref Bearing1);
                    clsMUF_CALCS.WGS84_QRB_QTF(pointLatLon4[0], pointLatLon4[1], lat1, lon1, false, true, ref Range2, ref doubleMinQtf, ref Bearing2);

                    // Near-symmetric case: back-ranges within 8 and back-bearings equal to the
                    // whole degree, which lets both points bypass the range limit.
                    if (Math.Abs(Range1 - Range2) < 8)
                    {
                        if (Convert.ToInt32(Bearing1) == Convert.ToInt32(Bearing2))
                            s = true;
                        else s = false;
                    }
                    else s = false;
                    if (Range1 <= collMapStr.MaxAuQRB | s)
                    {
                        // Evaluated as ((B >= max or B <= min) and northern) or (B >= max and B <=
                        // min and southern), because & binds tighter than |.
                        if ((Bearing1 >= maxQtf | Bearing1 <= minQtf1) & !southern | Bearing1 >= maxQtf & Bearing1 <= minQtf1 & southern)
                        {
                            pointsToQRB.Add(new DATA_POINTS(pointLatLon3[0], pointLatLon3[1]));
                            yourMidBeep = true;
                        }
                    }
                    if (Range2 <= collMapStr.MaxAuQRB | s)
                    {
                        if ((Bearing2 >= maxQtf | Bearing2 <= minQtf1) & !southern | Bearing2 >= maxQtf & Bearing2 <= minQtf1 & southern)
                        {
                            pointsToQRB.Add(new DATA_POINTS(pointLatLon4[0], pointLatLon4[1]));
                            yourMidBeep = true;
                        }
                    }
                    Qtf += i;
                }
                // s is reused here to mean the two stations are the same point.
                if (lat1 == lat2 & lon1 == lon2) s = true; else s = false;
                // East and west samples from pointLatLon1 every 10 units, out to MaxAuQRB on each
                // side.
                for (Qtf = -collMapStr.MaxAuQRB; Qtf <= collMapStr.MaxAuQRB; Qtf += 10)
                {
                    if (Qtf < 0) minQtf = 270; else minQtf = 90;
                    pointLatLon3 = clsXY_CONVERSIONS.NEW_LAT_LON_POS(pointLatLon1[0], pointLatLon1[1], minQtf, Math.Abs(Qtf));
                    clsMUF_CALCS.WGS84_QRB_QTF(pointLatLon3[0], pointLatLon3[1], pointLatLon2[0], pointLatLon2[1], false, true, ref Range1, ref doubleMinQtf, ref Bearing1);
                    if (Range1 <= collMapStr.MaxAuQRB | s)
                    {
                        if ((Bearing1 >= maxQtf | Bearing1 <= minQtf1) & !southern | Bearing1 >= maxQtf & Bearing1 <= minQtf1 & southern)
                        {
                            pointsFromQRB.Add(new DATA_POINTS(pointLatLon3[0], pointLatLon3[1]));
                            fromMidBeep = true;
                        }
                    }
                }

                // Both sweeps must have kept a point, or the method returns null.
                if (yourMidBeep & fromMidBeep)
                {
                    // The forward/reverse join order matches STATION_A_B_POTENTIAL, so the
                    // returned points trace the same outline.
                    if (southern)
                    {
                        foreach (DATA_POINTS e1 in pointsFromQRB)
                        {
                            PointF p1 = clsXY_CONVERSIONS.LATLON_CONVERT_TO_XY_PT(e1.lat, e1.lon, midlat, midlon, zoomlevel, picwidth, picheight);
                            picPoints[pixel] = p1;
                            pixel += 1;
                        }
                        pointsToQRB.Reverse();
                        foreach (DATA_POINTS e in pointsToQRB)
                        {
                            PointF p = clsXY_CONVERSIONS.LATLON_CONVERT_TO_XY_PT(e.lat, e.lon, midlat, midlon, zoomlevel, picwidth, picheight);
                            picPoints[pixel] = p;
                            pixel += 1;
                        }
                    }

                    else
                    {

                        foreach (DATA_POINTS e in pointsToQRB)
                        {
                            PointF p = clsXY_CONVERSIONS.LATLON_CONVERT_TO_XY_PT(e.lat, e.lon, midlat, midlon, zoomlevel, picwidth, picheight);
                            picPoints[pixel] = p;
                            pixel += 1;
                        }
                        pointsFromQRB.Reverse();
                        foreach (DATA_POINTS e in pointsFromQRB)
                        {
                            PointF p = clsXY_CONVERSIONS.LATLON_CONVERT_TO_XY_PT(e.lat, e.lon, midlat, midlon, zoomlevel, picwidth, picheight);
                            picPoints[pixel] = p;
                            pixel += 1;
                        }
                    }
                    // The returned array length equals the number of accepted points.
                    Array.Resize(ref picPoints, pixel);
                }
                else
                    picPoints = null;

                pointsToQRB = null;
                pointsFromQRB = null;
                return picPoints;
            }
            catch (Exception ex)
            {
                var ERRORS = new ERROR_THINGS();
                ERRORS.ERR_HND("AURORA_MAPPING.STATION_A_B_POTENTIAL_POINTS(" + ex.ToString() + ")");
                // Callers must handle null both for "no shared area" and for a failed computation.
                return null;
            }
        }

        /// <summary>
        /// Builds the same outline as STATION_A_B_POTENTIAL and returns it as a Region from
        /// CREATE_REGION. It returns null when either sweep kept no point, or after logging an
        /// exception.
        /// </summary>
        public Region STATION_A_B_POTENTIAL_REGION(double lat1, double lon1, double lat2, double lon2, int picwidth, int picheight, float zoomlevel, double midlat, double midlon, Graphics graphics_main, MUF_MAPPING collMapStr, bool home_arc)
        {
            try
            {
                NUMBER_THINGS clsMUF_NUMBER_THINGS = new NUMBER_THINGS();
                LINES_CIRCLES_AND_SQUARES clsLINES_CIRCLE_SQUARE = new LINES_CIRCLES_AND_SQUARES();
                var picPoints = new PointF[900001];

                double Range1 = 0, Bearing1 = 0, Bearing2 = 0, Range2 = 0, Qtf, doubleMinQtf = 0;
                var pointLatLon1 = new double[2];
                var pointLatLon2 = new double[2];
                var pointLatLon3 = new double[2];
                var pointLatLon4 = new double[2];
                var pointsToQRB = new ArrayList();
                var pointsFromQRB = new ArrayList();
                double minQtf;
                int pixel = 0;
                bool southern = false;
                bool yourMidBeep = false;
                bool fromMidBeep = false;
                bool s = false;

                if (Math.Abs(lat1) >= Math.Abs(lat2))
                {
                    pointLatLon1 = new double[] { lat1, lon1 };
                    pointLatLon2 = new double[] { lat2, lon2 };
                }
                else
                {
                    pointLatLon1 = new double[] { lat2, lon2 };
                    pointLatLon2 = new double[] { lat1, lon1 };
                }
                int h1 = 180, h2 = 360, i = 1, maxQtf = 270, minQtf1 = 90;
                // A negative lat1 switches the sweep direction and the accepted bearing window, as
                // in the other two sweeps.
                if (lat1 < 0) { h1 = 180; h2 = 0; maxQtf = 90; minQtf1 = 270; i = -1; southern = true; }
                Qtf = h1;
                while (i > 0 ? Qtf <= h2 : Qtf >= h2)
                {
                    minQtf = Qtf + 90;
                    if (minQtf >= 360) minQtf = minQtf - 360;
                    pointLatLon3 = clsXY_CONVERSIONS.NEW_LAT_LON_POS(lat1, lon1, minQtf, collMapStr.MaxAuQRB);
                    pointLatLon4 = clsXY_CONVERSIONS.NEW_LAT_LON_POS(lat2, lon2, minQtf, collMapStr.MaxAuQRB);
                    clsMUF_CALCS.WGS84_QRB_QTF(pointLatLon3[0], pointLatLon3[1], lat2, lon2, false, true, ref Range1, ref doubleMinQtf, ref Bearing1);
                    clsMUF_CALCS.WGS84_QRB_QTF(pointLatLon4[0], pointLatLon4[1], lat1, lon1, false, true, ref Range2, ref doubleMinQtf, ref Bearing2);

                    // Back-ranges within 8 and matching rounded back-bearings make both points
                    // exempt from the MaxAuQRB test.
                    if (Math.Abs(Range1 - Range2) < 8)
                    {
                        if (Convert.ToInt32(Bearing1) == Convert.ToInt32(Bearing2))
                            s = true;
                        else s = false;
                    }
                    else s = false;
                    if (Range1 <= collMapStr.MaxAuQRB | s)
                    {
                        if ((Bearing1 >= maxQtf | Bearing1 <= minQtf1) & !southern | Bearing1 >= maxQtf & Bearing1 <= minQtf1 & southern)
                        {
                            pointsToQRB.Add(new DATA_POINTS(pointLatLon3[0], pointLatLon3[1]));
                            yourMidBeep = true;
                        }
                    }
                    if (Range2 <= collMapStr.MaxAuQRB | s)
                    {
                        if ((Bearing2 >= maxQtf | Bearing2 <= minQtf1) & !southern | Bearing2 >= maxQtf & Bearing2 <= minQtf1 & southern)
                        {
                            pointsToQRB.Add(new DATA_POINTS(pointLatLon4[0], pointLatLon4[1]));
                            yourMidBeep = true;
                        }
                    }
                    Qtf += i;
                }
                if (lat1 == lat2 & lon1 == lon2) s = true; else s = false;
                // Cross-track samples every 10 units, west for negative offsets and east
                // otherwise.
                for (Qtf = -collMapStr.MaxAuQRB; Qtf <= collMapStr.MaxAuQRB; Qtf += 10)
                {
                    if (Qtf < 0) minQtf = 270; else minQtf = 90;
                    pointLatLon3 = clsXY_CONVERSIONS.NEW_LAT_LON_POS(pointLatLon1[0], pointLatLon1[1], minQtf, Math.Abs(Qtf));
                    clsMUF_CALCS.WGS84_QRB_QTF(pointLatLon3[0], pointLatLon3[1], pointLatLon2[0], pointLatLon2[1], false, true, ref Range1, ref doubleMinQtf, ref Bearing1);
                    if (Range1 <= collMapStr.MaxAuQRB | s)
                    {
                        if ((Bearing1 >= maxQtf | Bearing1 <= minQtf1) & !southern | Bearing1 >= maxQtf & Bearing1 <= minQtf1 & southern)
                        {
                            pointsFromQRB.Add(new DATA_POINTS(pointLatLon3[0], pointLatLon3[1]));
                            fromMidBeep = true;
                        }
                    }
                }

                // A region needs points from both sweeps; otherwise null is returned.
                if (yourMidBeep & fromMidBeep)
                {
                    if (southern)
                    {
                        foreach (DATA_POINTS e1 in pointsFromQRB)
                        {
                            PointF p1 = clsXY_CONVERSIONS.LATLON_CONVERT_TO_XY_PT(e1.lat, e1.lon, midlat, midlon, zoomlevel, picwidth, picheight);
                            picPoints[pixel] = p1;
                            pixel += 1;
                        }
                        pointsToQRB.Reverse();
                        foreach (DATA_POINTS e in pointsToQRB)
                        {
                            PointF p = clsXY_CONVERSIONS.LATLON_CONVERT_TO_XY_PT(e.lat, e.lon, midlat, midlon, zoomlevel, picwidth, picheight);
                            picPoints[pixel] = p;
                            pixel += 1;
                        }
                    }

                    else
                    {

                        foreach (DATA_POINTS e in pointsToQRB)
                        {
                            PointF p = clsXY_CONVERSIONS.LATLON_CONVERT_TO_XY_PT(e.lat, e.lon, midlat, midlon, zoomlevel, picwidth, picheight);
                            picPoints[pixel] = p;
                            pixel += 1;
                        }
                        pointsFromQRB.Reverse();
                        foreach (DATA_POINTS e in pointsFromQRB)
                        {
                            PointF p = clsXY_CONVERSIONS.LATLON_CONVERT_TO_XY_PT(e.lat, e.lon, midlat, midlon, zoomlevel, picwidth, picheight);
                            picPoints[pixel] = p;
                            pixel += 1;
                        }
                    }
                    // Trims the buffer so CREATE_REGION receives only the accepted points.
                    Array.Resize(ref picPoints, pixel);
                }
                else
                    picPoints = null;

                pointsToQRB = null;
                pointsFromQRB = null;
                if (picPoints != null)
                    return clsLINES_CIRCLE_SQUARE.CREATE_REGION(picPoints);
                else return null;
            }
            catch (Exception ex)
            {
                var ERRORS = new ERROR_THINGS();
                ERRORS.ERR_HND("AURORA_MAPPING.STATION_A_B_POTENTIAL_REGION(" + ex.ToString() + ")");
                return null;
            }
        }

        /// <summary>
        /// Chooses a point colour from Geo0 and Geo1 (callers pass columns ANG and ANG_MOD). When
        /// Geo1 is 2 or less, red is preset to 255 and AURORA_RGB_MOD scales with 245 and the 1/8
        /// arguments. Otherwise red and green are preset to 255 and it uses 255 with 6/12. Channels
        /// not preset here enter AURORA_RGB_MOD with whatever the caller passed in. On error the
        /// channels keep their current values and the fault is logged.
        /// </summary>
        private void AU_LINE_COLOUR(double Geo0, double Geo1, ref int red, ref int green, ref int blue)
        {
            try
            {
                NUMBER_THINGS clsMUF_NUMBER_THINGS = new NUMBER_THINGS();
                if (Geo1 <= 2)
                {
                    red = 255;
                    clsMUF_NUMBER_THINGS.AURORA_RGB_MOD(0, 245d, Geo1, 1, Geo0, 8, ref red, ref green, ref blue, false, true, true);
                }
                else
                {
                    red = 255;
                    green = 255;
                    clsMUF_NUMBER_THINGS.AURORA_RGB_MOD(0, 255d, Geo1, 6, Geo0, 12, ref red, ref green, ref blue, false, false, true);
                }
            }
            catch (Exception ex)
            {
                var ERRORS = new ERROR_THINGS();
                ERRORS.ERR_HND("AURORA_MAPPING.AU_LINE_COLOUR(" + ex.ToString() + ")");
            }
        }
        /// <summary>
        /// Plots the candidate reflection rows for the path station 1 → station 2 and picks one as
        /// the reflection point, returned through L1/L2. It can also overlay the home-station rows,
        /// draw a path line, and mark the chosen point with an X. QTF1 and QTF2 equal to 1000 mean
        /// "no bearing given". dtAur must already exist (see NEW_ANG_DT).
        /// </summary>
        public void AURORA_STATIONS(double Lat1, double Lon1, double Lat2, double Lon2, double mDate, double AuHgt, int picwidth, int picheight, float zoomlevel, double midlat, double midlon, ref Graphics graphics_main, MUF_MAPPING collMapStr, ref double L1, ref double L2, int QTF1 = 1000, int QTF2 = 1000)
        {
            try
            {
                int Index = -1;
                var clsGEO = new GEO_MAG();
                int Qtf = 1000;
                int QTF2x = 1000;
                var clsNUM = new NUMBER_THINGS();
                var clsLINES = new LINES_CIRCLES_AND_SQUARES();
                double margin = 0;

                bool T = false;
                double Bearing1m = 0;
                // Best bearing error so far, in whole degrees. It starts at 20 so that the
                // tolerance test below, not this value, limits the first match.
                int oldbearingoutputs = 20;

                System.Data.DataRow[] dtDataRow = null;

                // Clears the previous call's rows; this throws if NEW_ANG_DT has not created the
                // table.
                dtAur.Clear();

                // 360 is folded to 0 so the later angular comparisons see bearings in 0..359.
                if (QTF1 != 1000)
                {
                    if (QTF1 == 360)
                        QTF1 = 0;
                    Qtf = QTF1;
                }

                if (QTF2 != 1000)
                {
                    if (QTF2 == 360)
                        QTF2 = 0;
                    QTF2x = QTF2;
                }

                // Margin: the automatic mode asks AURORA_MARGIN with 0.25, 12, MaxAuQRB and the
                // path length. The manual mode uses a quarter of intAuMargin, so 6 → 1.5.
                if (collMapStr.blnAutoAuMargin)
                {
                    clsNUM.AURORA_MARGIN(0.25d, 12d, collMapStr.MaxAuQRB, clsMUF_CALCS.CALCULATE_QRB(Lat1, Lon1, Lat2, Lon2), ref margin);
                }
                else
                {
                    margin = Convert.ToDouble(collMapStr.intAuMargin) / 4d;
                }

                // Routine choice: two bearings use the two-angle search; one bearing with
                // blnTightAuQTF uses the single-angle search; anything else uses the general
                // station search, which still receives Qtf (possibly 1000). The step argument is
                // the reciprocal of intIsoStepSize, so 4 → 0.25. The search radius is MaxAuQRB
                // plus intAuExtension.
                if (Qtf < 1000 & QTF2x < 1000)
                {
                    clsGEO.AURORA_CALCS_POINT_TWO_ANG(Lat1, Lon1, Lat2, Lon2, mDate, AuHgt,
                        collMapStr.MaxAuQRB + collMapStr.intAuExtension,
                        collMapStr.intIsoflectCount, ref dtAur, ref Index, margin, Convert.ToSingle(1d / Convert.ToDouble(collMapStr.intIsoStepSize)), Qtf, QTF2x);
                }
                else if (Qtf < 1000 & collMapStr.blnTightAuQTF)
                {
                    clsGEO.AURORA_CALCS_POINT_ANG(Lat1, Lon1, Lat2, Lon2, mDate, AuHgt,
                        collMapStr.MaxAuQRB + collMapStr.intAuExtension,
                        collMapStr.intIsoflectCount, ref dtAur,
                        ref Index, margin, Convert.ToSingle(1d / Convert.ToDouble(collMapStr.intIsoStepSize)), Qtf);
                }
                else
                {
                    clsGEO.AURORA_CALCS_STATIONS(Lat1, Lon1, Lat2, Lon2, mDate, AuHgt,
                        collMapStr.MaxAuQRB + collMapStr.intAuExtension,
                        collMapStr.intIsoflectCount, ref dtAur,
                        ref Index, margin, Convert.ToSingle(1d / Convert.ToDouble(collMapStr.intIsoStepSize)), Qtf);
                }
                // If the chosen search found nothing, the maximum-point search fills the table
                // instead, so a result is still drawn when possible.
                if (Index == -1)
                    clsGEO.AURORA_CALCS_STN_MAX_POINT(Lat1, Lon1, Lat2, Lon2, mDate, AuHgt,
                        collMapStr.MaxAuQRB + collMapStr.intAuExtension,
                        collMapStr.intIsoflectCount, ref dtAur,
                        ref Index, margin, Convert.ToSingle(1d / Convert.ToDouble(collMapStr.intIsoStepSize)));
                // In automatic-margin mode at most intAuPixels rows are drawn; for example,
                // intAuPixels 30 caps Index at 29.
                if (collMapStr.blnAutoAuMargin)
                {
                    if (collMapStr.intAuPixels -1 < Index)
                    {
                        Index = collMapStr.intAuPixels -1;
                    }
                }

                if (Index > -1)
                {
                    var colour1 = default(Color);
                    int red, green, blue;
                    red = green = blue = 0;
                    double minMUFAngDiffANG = 1000d, MUF_ANG = 1000d;
                    // An empty filter selects every row, sorted by ANG_MOD. The loop reads rows
                    // 0..Index, so Index must be below the row count the search left in dtAur.
                    dtDataRow = dtAur.Select("", "ANG_MOD ASC");

                    for (int a = 0; a <= Index; a++)
                    {
                        // Until a bearing match exists (T false), the chosen point is the row with
                        // the smallest ABS_DIFF. The strict < keeps the earlier, lower-ANG_MOD row
                        // on ties.
                        if (!T && (Convert.ToDouble(dtDataRow[a][5]) < minMUFAngDiffANG))
                        {
                            L1 = Convert.ToDouble(dtDataRow[a][2]);
                            L2 = Convert.ToDouble(dtDataRow[a][3]);
                            minMUFAngDiffANG = Convert.ToDouble(dtDataRow[a][5]);
                            MUF_ANG = Convert.ToDouble(dtDataRow[a][1]);
                        }
                        if (Qtf < 1000)
                        {
                            // With a bearing given, row 0 is the starting choice for L1/L2; it is
                            // also the first row the smallest-ABS_DIFF tracking takes.
                            if (a == 0)
                            {
                                L1 = Convert.ToDouble(dtDataRow[a][2]);
                                L2 = Convert.ToDouble(dtDataRow[a][3]);
                            }
                            else
                            {
                                // Angular difference between the requested bearing and the bearing
                                // from station 1 to this row's point.
                                Bearing1m = clsMUF_CALCS.ANGULAR_DIFFERENCE(clsMUF_CALCS.CALCULATE_QTF_FAST(Lat1, Lon1, Convert.ToDouble(dtDataRow[a][2]), Convert.ToDouble(dtDataRow[a][3])), Qtf);
                                // A row must lie within 10 degrees of the bearing (strictly less
                                // than 10 here). The first such row is taken through !T. After
                                // that, a row replaces the choice only if its ABS_DIFF is smaller
                                // or its bearing error is below the last accepted one. For
                                // example, if the last error was 6.4 (stored as 6), then 5.8
                                // qualifies and 6.2 does not unless its ABS_DIFF is smaller.
                                if (Bearing1m < 10 && (Convert.ToDouble(dtDataRow[a][5]) < minMUFAngDiffANG | !T | Bearing1m < oldbearingoutputs))
                                {
                                    MUF_ANG = Convert.ToDouble(dtDataRow[a][1]);
                                    L1 = Convert.ToDouble(dtDataRow[a][2]);
                                    L2 = Convert.ToDouble(dtDataRow[a][3]);

                                    minMUFAngDiffANG = Convert.ToDouble(dtDataRow[a][5]);

                                    // Stored rounded to a whole degree, so later rows are compared
                                    // against that integer.
                                    oldbearingoutputs = Convert.ToInt32(Bearing1m);
                                    // From here on, the smallest-ABS_DIFF tracking above stops;
                                    // only bearing-matched rows can change the choice.
                                    T = true;
                                }
                            }
                        }
                        // The red, blue, green variables are bound to the red, green, blue
                        // parameters and passed back through FromArgb as (red, blue, green), so
                        // the drawn colour keeps AU_LINE_COLOUR's own channel order.
                        AU_LINE_COLOUR(Convert.ToDouble(dtDataRow[a][0]), Convert.ToDouble(dtDataRow[a][1]), ref red, ref blue, ref green);
                        colour1 = Color.FromArgb(collMapStr.cboSquareTransparancy, red, blue, green);
                        // Each row becomes a dot at its LAT/LON, sized half the zoom level.
                        clsLINES.DRAW_POINT(Convert.ToDouble(dtDataRow[a][2]), Convert.ToDouble(dtDataRow[a][3]), ref graphics_main, colour1,
                         collMapStr.intZoomLevel, picwidth, picheight, midlon, midlat, Convert.ToSingle(collMapStr.intZoomLevel / 2d));
                    }

                    if (collMapStr.blnAuHomePlots)
                    {
                        if (Index > -1)
                        {
                            int Index2 = -1;
                            double max_home_rot = 0;
                            double h1 = 0;
                            double h2 = 0;
                            // The table is reused for the home overlay. The earlier rows are
                            // cleared, and dtDataRow is not read again until it is reassigned
                            // below.
                            dtAur.Clear();

                            // The home search gets a margin at least as wide as the chosen row's
                            // ANG_MOD. For example, margin 1.5 and MUF_ANG 3.2 give 3.2.
                            if (MUF_ANG > margin)
                                margin = MUF_ANG;
                            

                            // The home end is the locator in strHomeLoc when chkForceHomeLoc is
                            // set, otherwise the map centre; the far end is the chosen reflection
                            // point L1/L2.
                            if (collMapStr.chkForceHomeLoc)
                            {
                                clsGEO.AURORA_CALCS_REFL_POINT_POTENTIAL(clsMUF_CALCS.CALCULATE_LATITUDE(collMapStr.strHomeLoc), clsMUF_CALCS.CALCULATE_LONGITUDE(collMapStr.strHomeLoc), L1, L2, mDate, AuHgt,
                                    collMapStr.MaxAuQRB + collMapStr.intAuExtension,
                                    collMapStr.intIsoflectCount, ref dtAur, ref Index2, margin, collMapStr.intAuHomeOR);
                            }
                            else
                            {
                                clsGEO.AURORA_CALCS_REFL_POINT_POTENTIAL(midlat, midlon, L1, L2, mDate, AuHgt,
                                    collMapStr.MaxAuQRB + collMapStr.intAuExtension,
                                    collMapStr.intIsoflectCount, ref dtAur, ref Index2, margin, collMapStr.intAuHomeOR);
                            }
                            // This caps Index, not Index2, at intAuPixels (without the -1). After
                            // this point Index is only used in the X marker test.
                            if (collMapStr.blnAutoAuMargin)
                            {
                                if (collMapStr.intAuPixels < Index)
                                {
                                    Index = collMapStr.intAuPixels;
                                }
                            }
                            // The home rows are capped at intAuPixels rows whatever the margin
                            // mode.
                            if (collMapStr.intAuPixels -1 < Index2)
                            {
                                Index2 = collMapStr.intAuPixels -1;
                            }

                            if (Index2 > -1)
                            {
                                dtDataRow = null;
                                // Only rows the home search gave a HOME value, in ANG_MOD order.
                                dtDataRow = dtAur.Select("HOME is not null", "ANG_MOD ASC");

                                for (int a = 0; a <= Index2; a++)
                                {
                                    // The channel binding differs from the station rows: the
                                    // colour drawn has AU_LINE_COLOUR's green as red, its blue as
                                    // green and its red as blue, so home dots use a rotated hue.
                                    AU_LINE_COLOUR(Convert.ToDouble(dtDataRow[a][0]), Convert.ToDouble(dtDataRow[a][1]), ref green, ref blue, ref red);
                                    colour1 = Color.FromArgb(collMapStr.cboSquareTransparancy, blue, red, green);
                                    clsLINES.DRAW_POINT(Convert.ToDouble(dtDataRow[a][2]), Convert.ToDouble(dtDataRow[a][3]), ref graphics_main, colour1,
                                        collMapStr.intZoomLevel, picwidth, picheight, midlon, midlat, Convert.ToSingle(collMapStr.intZoomLevel / 2d));

                                    if (collMapStr.boolYOUR_PATH)
                                    {
                                        // Keeps the first row with the largest HOME value. Rows
                                        // with HOME of 0 or less never qualify, so if none is
                                        // positive the path line is skipped.
                                        if (Convert.ToDouble(dtDataRow[a][4]) > max_home_rot)
                                        {
                                            max_home_rot = Convert.ToDouble(dtDataRow[a][4]);
                                            h1 = Convert.ToDouble(dtDataRow[a][2]);
                                            h2 = Convert.ToDouble(dtDataRow[a][3]);
                                        }
                                    }
                                }

                            }
                            if (max_home_rot > 0)
                            {
                                if (collMapStr.boolYOUR_PATH)
                                {
                                    // Path line from the chosen reflection point to the strongest
                                    // home row. The width is cboLineWidth / 10, so 15 → 1.5.
                                    clsLINES.DRAW_LINE_GCM(ColorTranslator.FromHtml(collMapStr.lblMappingLineYourPathColour), L1, L2, h1, h2, picwidth, picheight, ref graphics_main, collMapStr.intZoomLevel, midlon, midlat, Convert.ToSingle(Convert.ToDouble(collMapStr.cboLineWidth) / 10.0));
                                }

                            }
                        }
                    }
                    PointF latlon = clsXY_CONVERSIONS.LATLON_CONVERT_TO_XY_PT(L1, L2, midlat, midlon, zoomlevel, picwidth, picheight);

                    // A blue 10-point X means a bearing-matched point was found or only one row
                    // was drawn; otherwise a smaller black X marks the smallest-ABS_DIFF row.
                    if (T | Index == 0)
                    {
                        clsTEXT_FOR_MAPS.PICTURE_WRITE_TEXT_MID_CENTERED(latlon, "X", Color.Blue, "Arial", 10f, ref graphics_main, FontStyle.Regular, 1.0f);
                    }
                    else
                    {
                        clsTEXT_FOR_MAPS.PICTURE_WRITE_TEXT_MID_CENTERED(latlon, "X", Color.Black, "Arial", 8f, ref graphics_main, FontStyle.Regular, 1.0f);
                    }
                }
                dtDataRow = null;
            }
            catch (Exception ex)
            {
                var ERRORS = new ERROR_THINGS();
                ERRORS.ERR_HND("AURORA_MAPPING.AURORA_STATIONS-1(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Same search, selection and home overlay as the drawing overload, but every dot, line and
        /// marker is appended to arrAuQsoPts as a CENTRE_POINTS_AND_LINES object instead of being
        /// drawn. L1/L2 are local here. QTF1 and QTF2 are required, and 360 is passed through
        /// without folding to 0.
        /// </summary>
        public void AURORA_STATIONS(double Lat1, double Lon1, double Lat2, double Lon2, double mDate, double AuHgt, int picwidth, int picheight, float zoomlevel, double midlat, double midlon, MUF_MAPPING collMapStr, ref ArrayList arrAuQsoPts, Color lineColour, int QTF1, int QTF2)
        {
            try
            {
                int Index = -1;
                var clsGEO = new GEO_MAG();
                var clsNUM = new NUMBER_THINGS();
                double margin = 0;
                bool T = false;
                double Bearing1m = 0;
                int oldbearingoutputs = 20;
                // Dot size is half the zoom level, rounded by Convert.ToInt32 to even on halves: 5
                // → 2.5 → 2, and 7 → 3.5 → 4.
                int halfSize = Convert.ToInt32(Convert.ToDouble(collMapStr.intZoomLevel) / 2.0);
                DataRow[] dtDataRow = null;

                dtAur.Clear();

                if (collMapStr.blnAutoAuMargin)
                {
                    clsNUM.AURORA_MARGIN(0.25d, 12d, collMapStr.MaxAuQRB, clsMUF_CALCS.CALCULATE_QRB(Lat1, Lon1, Lat2, Lon2), ref margin);
                }
                else
                {
                    margin = Convert.ToDouble(collMapStr.intAuMargin) / 4d;
                }

                // Both bearings below 1000 select the two-angle search; one bearing needs
                // blnTightAuQTF for the single-angle search.
                if (QTF1 < 1000 & QTF2 < 1000)
                {
                    clsGEO.AURORA_CALCS_POINT_TWO_ANG(Lat1, Lon1, Lat2, Lon2, mDate, AuHgt,
                        collMapStr.MaxAuQRB + collMapStr.intAuExtension,
                        collMapStr.intIsoflectCount, ref dtAur, ref Index, margin, Convert.ToSingle(1d / Convert.ToDouble(collMapStr.intIsoStepSize)), QTF1, QTF2);
                }
                else if (QTF1 < 1000 & collMapStr.blnTightAuQTF)
                {
                    clsGEO.AURORA_CALCS_POINT_ANG(Lat1, Lon1, Lat2, Lon2, mDate, AuHgt,
                        collMapStr.MaxAuQRB + collMapStr.intAuExtension,
                        collMapStr.intIsoflectCount, ref dtAur,
                        ref Index, margin, Convert.ToSingle(1d / Convert.ToDouble(collMapStr.intIsoStepSize)), QTF1);
                }
                else
                {
                    clsGEO.AURORA_CALCS_STATIONS(Lat1, Lon1, Lat2, Lon2, mDate, AuHgt,
                        collMapStr.MaxAuQRB + collMapStr.intAuExtension,
                        collMapStr.intIsoflectCount, ref dtAur,
                        ref Index, margin, Convert.ToSingle(1d / Convert.ToDouble(collMapStr.intIsoStepSize)), QTF1);
                }

                // Falls back to the maximum-point search when the first search reported no rows.
                if (Index == -1)
                    clsGEO.AURORA_CALCS_STN_MAX_POINT(Lat1, Lon1, Lat2, Lon2, mDate, AuHgt,
                        collMapStr.MaxAuQRB + collMapStr.intAuExtension,
                        collMapStr.intIsoflectCount, ref dtAur,
                        ref Index, margin, Convert.ToSingle(1d / Convert.ToDouble(collMapStr.intIsoStepSize)));
                if (collMapStr.blnAutoAuMargin)
                {
                    if (collMapStr.intAuPixels -1 < Index)
                    {
                        Index = collMapStr.intAuPixels -1;
                    }
                }

                if (Index > -1)
                {
                    Color colour1;
                    int red, green, blue;
                    red = green = blue = 0;
                    double minMUFAngDiffANG = 1000d, MUF_ANG = 1000d;
                    double L1 = 0, L2 = 0;
                    // All rows, in ANG_MOD order; rows 0..Index are used.
                    dtDataRow = dtAur.Select("", "ANG_MOD ASC");
                    PointF latlon1;

                    for (int a = 0; a <= Index; a++)
                    {
                        // Before any bearing match, tracks the smallest ABS_DIFF row. Unlike the
                        // drawing overload, MUF_ANG is not updated here.
                        if (!T && (Convert.ToDouble(dtDataRow[a][5]) < minMUFAngDiffANG))
                        {
                            L1 = Convert.ToDouble(dtDataRow[a][2]);
                            L2 = Convert.ToDouble(dtDataRow[a][3]);
                            minMUFAngDiffANG = Convert.ToDouble(dtDataRow[a][5]);
                        }
                        if (QTF1 < 1000)
                        {
                            if (a == 0)
                            {
                                L1 = Convert.ToDouble(dtDataRow[a][2]);
                                L2 = Convert.ToDouble(dtDataRow[a][3]);
                            }
                            else
                            {
                                Bearing1m = clsMUF_CALCS.ANGULAR_DIFFERENCE(clsMUF_CALCS.CALCULATE_QTF_FAST(Lat1, Lon1, Convert.ToDouble(dtDataRow[a][2]), Convert.ToDouble(dtDataRow[a][3])), QTF1);
                                // Here the bearing tolerance includes exactly 10 degrees, where
                                // the drawing overload requires less than 10.
                                if (Bearing1m <= 10 && (Convert.ToDouble(dtDataRow[a][5]) < minMUFAngDiffANG | !T | Bearing1m < oldbearingoutputs))
                                {
                                    MUF_ANG = Convert.ToDouble(dtDataRow[a][1]);
                                    L1 = Convert.ToDouble(dtDataRow[a][2]);
                                    L2 = Convert.ToDouble(dtDataRow[a][3]);
                                    minMUFAngDiffANG = Convert.ToDouble(dtDataRow[a][5]);
                                    oldbearingoutputs = Convert.ToInt32(Bearing1m);
                                    T = true;
                                }
                            }
                        }
                        AU_LINE_COLOUR(Convert.ToDouble(dtDataRow[a][0]), Convert.ToDouble(dtDataRow[a][1]), ref red, ref blue, ref green);
                        colour1 = Color.FromArgb(collMapStr.cboSquareTransparancy, red, blue, green);

                        // Station rows are queued with type code 8; the trailing zeros and empty
                        // strings fill fields these dots do not use.
                        arrAuQsoPts.Add(new DRAWING_SPOTS_FROM_DB.CENTRE_POINTS_AND_LINES(8, Convert.ToDouble(dtDataRow[a][2]), Convert.ToDouble(dtDataRow[a][3]), colour1,
                            collMapStr.intZoomLevel, picwidth, picheight, midlon, midlat, halfSize,
                            0, 0, 0, "", "", 0, 0, 0, 0, 0f, Color.Transparent));
                    }

                    if (collMapStr.blnAuHomePlots)
                    {
                        if (Index > -1)
                        {
                            int Index2 = -1;
                            double max_home_rot = 0;
                            double h1 = 0;
                            double h2 = 0;
                            dtAur.Clear();

                            // The margin passed to the home search is raised to MUF_ANG when that
                            // is larger.
                            if (MUF_ANG > margin)
                                margin = MUF_ANG;

                            if (collMapStr.chkForceHomeLoc)
                            {
                                clsGEO.AURORA_CALCS_REFL_POINT_POTENTIAL(clsMUF_CALCS.CALCULATE_LATITUDE(collMapStr.strHomeLoc), clsMUF_CALCS.CALCULATE_LONGITUDE(collMapStr.strHomeLoc), L1, L2, mDate, AuHgt,
                                    collMapStr.MaxAuQRB + collMapStr.intAuExtension,
                                    collMapStr.intIsoflectCount, ref dtAur, ref Index2, margin, collMapStr.intAuHomeOR);
                            }
                            else
                            {
                                clsGEO.AURORA_CALCS_REFL_POINT_POTENTIAL(midlat, midlon, L1, L2, mDate, AuHgt,
                                    collMapStr.MaxAuQRB + collMapStr.intAuExtension,
                                    collMapStr.intIsoflectCount, ref dtAur, ref Index2, margin, collMapStr.intAuHomeOR);
                            }
                            // Home rows are limited to intAuPixels entries.
                            if (collMapStr.intAuPixels -1 < Index2)
                            {
                                Index2 = collMapStr.intAuPixels -1;
                            }

                            if (Index2 > -1)
                            {

                                dtDataRow = dtAur.Select("HOME is not null", "ANG_MOD ASC");
                                for (int a = 0; a <= Index2; a++)
                                {
                                    AU_LINE_COLOUR(Convert.ToDouble(dtDataRow[a][0]), Convert.ToDouble(dtDataRow[a][1]), ref green, ref blue, ref red);
                                    colour1 = Color.FromArgb(collMapStr.cboSquareTransparancy, blue, red, green);

                                    // Home rows are queued with type code 9 and the rotated
                                    // channel order described in the drawing overload.
                                    arrAuQsoPts.Add(new DRAWING_SPOTS_FROM_DB.CENTRE_POINTS_AND_LINES(9, Convert.ToDouble(dtDataRow[a][2]), Convert.ToDouble(dtDataRow[a][3]), colour1,
                                                collMapStr.intZoomLevel, picwidth, picheight, midlon, midlat, halfSize,
                                                0, 0, 0, "", "", 0, 0, 0, 0, 0f, Color.Transparent));
                                    if (collMapStr.boolYOUR_PATH)
                                    {
                                        // The first row with the largest positive HOME value
                                        // becomes the far end of the path line.
                                        if (Convert.ToDouble(dtDataRow[a][4]) > max_home_rot)
                                        {
                                            max_home_rot = Convert.ToDouble(dtDataRow[a][4]);
                                            h1 = Convert.ToDouble(dtDataRow[a][2]);
                                            h2 = Convert.ToDouble(dtDataRow[a][3]);
                                        }
                                    }
                                }

                            }

                            
                            if (max_home_rot > 0)
                            {
                                if (collMapStr.boolYOUR_PATH)
                                {
                                    // The path line is queued as code 14 from the chosen point to
                                    // the strongest home row, with the configured colour used for
                                    // both colour fields and width cboLineWidth / 10.
                                    arrAuQsoPts.Add(new DRAWING_SPOTS_FROM_DB.CENTRE_POINTS_AND_LINES(14, L1, L2, 
                                       ColorTranslator.FromHtml(collMapStr.lblMappingLineYourPathColour),
                                        collMapStr.intZoomLevel, picwidth, picheight, midlon, midlat, 
                                        12, 0, 0, 0, "", "", h1, h2, h1, h2, Convert.ToSingle(Convert.ToDouble(collMapStr.cboLineWidth) / 10.0), 
                                       ColorTranslator.FromHtml(collMapStr.lblMappingLineYourPathColour)));
                                }

                            }
                        }
                    }
                    latlon1 = clsXY_CONVERSIONS.LATLON_CONVERT_TO_XY_PT(L1, L2, midlat, midlon, zoomlevel, picwidth, picheight);
                    // The marker is queued as code 12 and carries both station positions and
                    // lineColour: size 12 blue for a bearing match or a single row, otherwise size
                    // 8 black.
                    if (T | Index == 0)
                    {
                        arrAuQsoPts.Add(new DRAWING_SPOTS_FROM_DB.CENTRE_POINTS_AND_LINES(12, L1, L2,
                            Color.Blue,
                            collMapStr.intZoomLevel, picwidth, picheight, midlon, midlat, 
                            12, 0, 0, 0, "", "", Lat1, Lon1, Lat2, Lon2, 
                            Convert.ToSingle(Convert.ToDouble(collMapStr.cboLineWidth) / 10.0), lineColour));
                    }
                    else
                    {
                        arrAuQsoPts.Add(new DRAWING_SPOTS_FROM_DB.CENTRE_POINTS_AND_LINES(12, L1, L2,
                            Color.Black,
                            collMapStr.intZoomLevel, picwidth, picheight, midlon, midlat,
                            8, 0, 0, 0, "", "", Lat1, Lon1, Lat2, Lon2,
                            Convert.ToSingle(Convert.ToDouble(collMapStr.cboLineWidth) / 10.0), lineColour));
                    }

                }
                dtDataRow = null;
            }
            catch (Exception ex)
            {
                var ERRORS = new ERROR_THINGS();
                ERRORS.ERR_HND("AURORA_MAPPING.AURORA_STATIONS-2(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Works from a reflection point already given (hotlat/hotlon) rather than searching a
        /// station pair. When home plots are on, it queues the home-side rows (code 9) and an
        /// optional path line. It always queues a code-12 marker joining the anchor to the hot
        /// point.
        /// </summary>
        public void AURORA_REFL_POINT_ANALYSIS(double hotlat, double hotlon, double mDate, double AuHgt, int picwidth, int picheight, float zoomlevel, double midlat, double midlon, Graphics graphics_main, MUF_MAPPING collMapStr, ref ArrayList arrAuQsoPts, Color lineColour)
        {
            try
            {
                int Index = -1;
                var clsGEO = new GEO_MAG();
                var clsNUM = new NUMBER_THINGS();
                double margin = 0;
                int red = 0, green = 0, blue = 0;
                Color colour1;
                DataRow[] dtDataRow = null;
                dtAur.Clear();
                var latlon = new PointF();

                // The anchor is the map centre unless chkForceHomeLoc pins it to the locator in
                // strHomeLoc; the margin, the home search and the marker line all use this anchor.
                double anchorForcedLat = midlat;
                double anchorForcedLon = midlon;

                if (collMapStr.chkForceHomeLoc)
                {
                    anchorForcedLat = clsMUF_CALCS.CALCULATE_LATITUDE(collMapStr.strHomeLoc);
                    anchorForcedLon = clsMUF_CALCS.CALCULATE_LONGITUDE(collMapStr.strHomeLoc);
                }

                // The automatic margin is based on the distance from the anchor to the hot point,
                // with the same 0.25 and 12 arguments as AURORA_STATIONS.
                if (collMapStr.blnAutoAuMargin)
                {
                    clsNUM.AURORA_MARGIN(0.25d, 12d, collMapStr.MaxAuQRB,
                        clsMUF_CALCS.CALCULATE_QRB(anchorForcedLat, anchorForcedLon, hotlat, hotlon),
                       ref margin);
                }
                else
                {
                    margin = Convert.ToDouble(collMapStr.intAuMargin) / 4d;
                }
                // All table work happens only with blnAuHomePlots set; otherwise Index stays -1
                // and only the black marker is queued.
                if (collMapStr.blnAuHomePlots)
                {
                    double max_home_rot = 0;
                    double h1 = 0;
                    double h2 = 0;
                    dtAur.Clear();


                    // Fills dtAur with rows for the anchor → hot point reflection and sets Index
                    // to the last usable row.
                    clsGEO.AURORA_CALCS_REFL_POINT_POTENTIAL(anchorForcedLat, anchorForcedLon, hotlat, hotlon, mDate, AuHgt,
                        collMapStr.MaxAuQRB + collMapStr.intAuExtension,
                        collMapStr.intIsoflectCount, ref dtAur, ref Index, margin, collMapStr.intAuHomeOR);
                    // At most intAuPixels rows are queued, whatever the margin mode.
                    if (collMapStr.intAuPixels -1 < Index)
                    {
                        Index = collMapStr.intAuPixels -1;
                    }

                    if (Index > -1)
                    {
                        // Only rows with a HOME value, in ANG_MOD order.
                        dtDataRow = dtAur.Select("HOME is not null", "ANG_MOD ASC");

                        for (int a = 0; a <= Index; a++)
                        {
                            AU_LINE_COLOUR(Convert.ToDouble(dtDataRow[a][0]), Convert.ToDouble(dtDataRow[a][1]), ref green, ref blue, ref red);
                            colour1 = Color.FromArgb(collMapStr.cboSquareTransparancy, blue, red, green);

                            arrAuQsoPts.Add(new DRAWING_SPOTS_FROM_DB.CENTRE_POINTS_AND_LINES(9, Convert.ToDouble(dtDataRow[a][2]), Convert.ToDouble(dtDataRow[a][3]), colour1,
                                collMapStr.intZoomLevel, picwidth, picheight, midlon, midlat, Convert.ToInt32(collMapStr.intZoomLevel / 2.0),
                                0, 0, 0, "", "", 0, 0, 0, 0, 0f, Color.Transparent));
                            if (collMapStr.boolYOUR_PATH)
                            {
                                // The strongest positive HOME row becomes the far end of the path
                                // line; none positive means no line.
                                if (Convert.ToDouble(dtDataRow[a][4]) > max_home_rot)
                                {
                                    max_home_rot = Convert.ToDouble(dtDataRow[a][4]);
                                    h1 = Convert.ToDouble(dtDataRow[a][2]);
                                    h2 = Convert.ToDouble(dtDataRow[a][3]);
                                }
                            }
                        }

                    }
                    if (max_home_rot > 0)
                    {
                        if (collMapStr.boolYOUR_PATH)
                        {
                            arrAuQsoPts.Add(new DRAWING_SPOTS_FROM_DB.CENTRE_POINTS_AND_LINES(14, hotlat, hotlon,
                                        ColorTranslator.FromHtml(collMapStr.lblMappingLineYourPathColour),
                                        collMapStr.intZoomLevel, picwidth, picheight, midlon, midlat,
                                        12, 0, 0, 0, "", "", h1, h2,  h1, h2, Convert.ToSingle(Convert.ToDouble(collMapStr.cboLineWidth) / 10.0),
                                        ColorTranslator.FromHtml(collMapStr.lblMappingLineYourPathColour)));
                        }

                    }
                }

                
                latlon = clsXY_CONVERSIONS.LATLON_CONVERT_TO_XY_PT(hotlat, hotlon, midlat, midlon, zoomlevel, picwidth, picheight);
                // The marker is large and blue when the home search produced rows, and small and
                // black when it produced none or did not run.
                if (Index > -1)
                {
                    arrAuQsoPts.Add(new DRAWING_SPOTS_FROM_DB.CENTRE_POINTS_AND_LINES(12, hotlat, hotlon,
                                    Color.Blue,
                                    collMapStr.intZoomLevel, picwidth, picheight, midlon, midlat,
                                    12, 0, 0, 0, "", "", anchorForcedLat, anchorForcedLon, hotlat, hotlon, 
                                    Convert.ToSingle(Convert.ToDouble(collMapStr.cboLineWidth) / 10.0), lineColour));
                }
                else
                {
                    arrAuQsoPts.Add(new DRAWING_SPOTS_FROM_DB.CENTRE_POINTS_AND_LINES(12, hotlat, hotlon,
                                    Color.Black,
                                    collMapStr.intZoomLevel, picwidth, picheight, midlon, midlat,
                                    8, 0, 0, 0, "", "", anchorForcedLat, anchorForcedLon, hotlat, hotlon,
                                    Convert.ToSingle(Convert.ToDouble(collMapStr.cboLineWidth) / 10.0), lineColour));
                }

            }
            catch (Exception ex)
            {
                var ERRORS = new ERROR_THINGS();
                ERRORS.ERR_HND("AURORA_MAPPING.AURORA_REFL_POINT_ANALYSIS2(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Plots backscatter rows for a station pair using only the maximum-point search, and
        /// returns the smallest-ABS_DIFF row through L1/L2. L1/L2 are left untouched if no row
        /// qualifies. The automatic margin uses 6 instead of 12. QTF does not change the search,
        /// since both branches make the same call; it only selects the colour and size of the X.
        /// </summary>
        public void AURORA_STATIONS_BACK_SCATTER(double Lat1, double Lon1, double Lat2, double Lon2, double mDate, double AuHgt, int picwidth, int picheight, float zoomlevel, double midlat, double midlon, ref Graphics graphics_main, MUF_MAPPING collMapStr, ref double L1, ref double L2, int QTF = 1000)
        {
            try
            {
                int Index = -1;
                var clsGEO = new GEO_MAG();
                var clsNUM = new NUMBER_THINGS();
                var clsLINES = new LINES_CIRCLES_AND_SQUARES();
                double margin = 0;

                dtAur.Clear();

                DataRow[] dtDataRow = null;
                if (collMapStr.blnAutoAuMargin)
                {
                    // Automatic margin with an upper argument of 6, half the value used by
                    // AURORA_STATIONS.
                    clsNUM.AURORA_MARGIN(0.25d, 6d, collMapStr.MaxAuQRB, clsMUF_CALCS.CALCULATE_QRB(Lat1, Lon1, Lat2, Lon2), ref margin);
                    if (QTF == 1000)
                    {
                        clsGEO.AURORA_CALCS_STN_MAX_POINT(Lat1, Lon1, Lat2, Lon2, mDate,
                            AuHgt, collMapStr.MaxAuQRB + collMapStr.intAuExtension,
                            collMapStr.intIsoflectCount, ref dtAur, ref Index, margin, Convert.ToSingle(1d / Convert.ToDouble(collMapStr.intIsoStepSize)));
                    }
                    else
                    {
                        clsGEO.AURORA_CALCS_STN_MAX_POINT(Lat1, Lon1, Lat2, Lon2, mDate,
                            AuHgt, collMapStr.MaxAuQRB + collMapStr.intAuExtension,
                            collMapStr.intIsoflectCount, ref dtAur, ref Index, margin, Convert.ToSingle(1d / Convert.ToDouble(collMapStr.intIsoStepSize)));

                    }
                    // The intAuPixels cap applies only in automatic-margin mode; in manual mode
                    // every row up to Index is drawn.
                    if (collMapStr.intAuPixels -1 < Index)
                    {
                        Index = collMapStr.intAuPixels -1;
                    }
                }
                else if (QTF == 1000)
                {
                    // The manual margin is a quarter of intAuMargin, passed directly.
                    clsGEO.AURORA_CALCS_STN_MAX_POINT(Lat1, Lon1, Lat2, Lon2, mDate,
                        AuHgt, collMapStr.MaxAuQRB + collMapStr.intAuExtension,
                        collMapStr.intIsoflectCount, ref dtAur, ref Index, Convert.ToDouble(collMapStr.intAuMargin) / 4d,
                        Convert.ToSingle(1d / Convert.ToDouble(collMapStr.intIsoStepSize)));
                }
                else
                {
                    clsGEO.AURORA_CALCS_STN_MAX_POINT(Lat1, Lon1, Lat2, Lon2, mDate,
                        AuHgt, collMapStr.MaxAuQRB + collMapStr.intAuExtension,
                        collMapStr.intIsoflectCount, ref dtAur, ref Index, Convert.ToDouble(collMapStr.intAuMargin) / 4d,
                        Convert.ToSingle(1d / Convert.ToDouble(collMapStr.intIsoStepSize)));
                }
                if (Index > -1)
                {
                    var colour1 = default(Color);
                    int red = 0;
                    int green = 0;
                    int blue = 0;
                    double minMUFAngDiffANG = 1000d;
                    dtDataRow = dtAur.Select("", "ANG_MOD ASC");
                    for (int a = 0; a <= Index; a++)
                    {
                        // No bearing filter applies here: the chosen point is simply the lowest
                        // ABS_DIFF row, with the first one kept on ties.
                        if (Convert.ToDouble(dtDataRow[a][5]) < minMUFAngDiffANG)
                        {
                            L1 = Convert.ToDouble(dtDataRow[a][2]);
                            L2 = Convert.ToDouble(dtDataRow[a][3]);
                            minMUFAngDiffANG = Convert.ToDouble(dtDataRow[a][5]);

                        }

                        // Same channel binding as AURORA_STATIONS, so the dot keeps
                        // AU_LINE_COLOUR's channel order.
                        AU_LINE_COLOUR(Convert.ToDouble(dtDataRow[a][0]), Convert.ToDouble(dtDataRow[a][1]), ref red, ref blue, ref green);
                        colour1 = Color.FromArgb(collMapStr.cboSquareTransparancy, red, blue, green);
                        clsLINES.DRAW_POINT(Convert.ToDouble(dtDataRow[a][2]), Convert.ToDouble(dtDataRow[a][3]), ref graphics_main, colour1,
                         collMapStr.intZoomLevel, picwidth, picheight, midlon, midlat, Convert.ToSingle(collMapStr.intZoomLevel / 2.0));
                    }
                    if (collMapStr.blnAuHomePlots)
                    {
                        if (Index > -1)
                        {

                            if (collMapStr.chkForceHomeLoc)
                            {
                                // The home calculation receives the already-sorted rows and Index
                                // by reference, and always uses the manual margin (intAuMargin /
                                // 4), even when the automatic margin is selected.
                                clsGEO.AURORA_CALCS_HOME(clsMUF_CALCS.CALCULATE_LATITUDE(collMapStr.strHomeLoc), clsMUF_CALCS.CALCULATE_LONGITUDE(collMapStr.strHomeLoc), mDate, AuHgt,
                                    collMapStr.MaxAuQRB + collMapStr.intAuExtension,
                                    collMapStr.intIsoflectCount, dtDataRow, ref Index, Convert.ToDouble(collMapStr.intAuMargin) / 4d);
                            }
                            else
                            {
                                clsGEO.AURORA_CALCS_HOME(midlat, midlon, mDate, AuHgt,
                                    collMapStr.MaxAuQRB + collMapStr.intAuExtension,
                                    collMapStr.intIsoflectCount, dtDataRow, ref Index, Convert.ToDouble(collMapStr.intAuMargin) / 4d);
                            }
                            // Sorted by ANG_MOD, then HOME, both ascending. The loop below runs to
                            // the Index left by AURORA_CALCS_HOME, not the earlier one.
                            dtDataRow = dtAur.Select("HOME is not null", "ANG_MOD,HOME ASC");

                            for (int a = 0; a <= Index; a++)
                            {
                                // Home dots use the rotated channel order: the routine's green,
                                // blue, red become the drawn red, green, blue.
                                AU_LINE_COLOUR(Convert.ToDouble(dtDataRow[a][0]), Convert.ToDouble(dtDataRow[a][1]), ref green, ref blue, ref red);
                                colour1 = Color.FromArgb(collMapStr.cboSquareTransparancy, blue, red, green);
                                clsLINES.DRAW_POINT(Convert.ToDouble(dtDataRow[a][2]), Convert.ToDouble(dtDataRow[a][3]), ref graphics_main, colour1,
                                    collMapStr.intZoomLevel, picwidth, picheight, midlon, midlat, Convert.ToSingle(collMapStr.intZoomLevel / 2.0));
                            }
                        }
                    }
                    // The X is drawn only if some drawn row had an ABS_DIFF below the starting
                    // value of 1000.
                    if (minMUFAngDiffANG < 1000d)
                    {
                        PointF latlon = clsXY_CONVERSIONS.LATLON_CONVERT_TO_XY_PT(L1, L2, midlat, midlon, zoomlevel, picwidth, picheight);
                        // Without a bearing the X is black, 8 point; with one it is blue, 10
                        // point.
                        if (QTF == 1000)
                        {
                            clsTEXT_FOR_MAPS.PICTURE_WRITE_TEXT_MID_CENTERED(latlon, "X", Color.Black, "Arial", 8f, ref graphics_main, FontStyle.Regular, 1.0f);
                        }
                        else
                        {
                            clsTEXT_FOR_MAPS.PICTURE_WRITE_TEXT_MID_CENTERED(latlon, "X", Color.Blue, "Arial", 10f, ref graphics_main, FontStyle.Regular, 1.0f);
                        }
                    }
                }
                dtDataRow = null;
            }
            catch (Exception ex)
            {
                var ERRORS = new ERROR_THINGS();
                ERRORS.ERR_HND("AURORA_MAPPING.AURORA_STATIONS_BACK_SCATTER-1(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// List-building twin of the drawing backscatter overload. It queues CENTRE_POINTS objects
        /// (codes 8 for station rows, 9 for home rows, 12 for the marker) into arrAuQsoPts instead
        /// of drawing. L1/L2 are local.
        /// </summary>
        public void AURORA_STATIONS_BACK_SCATTER(double Lat1, double Lon1, double Lat2, double Lon2, double mDate, double AuHgt, int picwidth, int picheight, float zoomlevel, double midlat, double midlon, Graphics graphics_main, MUF_MAPPING collMapStr, ref ArrayList arrAuQsoPts, int QTF = 1000)
        {
            try
            {
                int Index = -1;
                var clsGEO = new GEO_MAG();
                var clsNUM = new NUMBER_THINGS();
                double margin = 0;

                DataRow[] dtDataRow = null;

                dtAur.Clear();

                if (collMapStr.blnAutoAuMargin)
                {
                    // Same margin and maximum-point search as the drawing overload; QTF only
                    // affects the marker.
                    clsNUM.AURORA_MARGIN(0.25d, 6d, collMapStr.MaxAuQRB, clsMUF_CALCS.CALCULATE_QRB(Lat1, Lon1, Lat2, Lon2), ref margin);
                    if (QTF == 1000)
                    {
                        clsGEO.AURORA_CALCS_STN_MAX_POINT(Lat1, Lon1, Lat2, Lon2, mDate,
                            AuHgt, collMapStr.MaxAuQRB + collMapStr.intAuExtension,
                            collMapStr.intIsoflectCount, ref dtAur, ref Index, margin, Convert.ToSingle(1d / Convert.ToDouble(collMapStr.intIsoStepSize)));
                    }
                    else
                    {
                        clsGEO.AURORA_CALCS_STN_MAX_POINT(Lat1, Lon1, Lat2, Lon2, mDate,
                            AuHgt, collMapStr.MaxAuQRB + collMapStr.intAuExtension,
                            collMapStr.intIsoflectCount, ref dtAur, ref Index, margin, Convert.ToSingle(1d / Convert.ToDouble(collMapStr.intIsoStepSize)));

                    }
                    // Only in automatic-margin mode are rows limited to intAuPixels.
                    if (collMapStr.intAuPixels -1 < Index)
                    {
                        Index = collMapStr.intAuPixels -1;
                    }
                }
                else if (QTF == 1000)
                {
                    clsGEO.AURORA_CALCS_STN_MAX_POINT(Lat1, Lon1, Lat2, Lon2, mDate,
                        AuHgt, collMapStr.MaxAuQRB + collMapStr.intAuExtension,
                        collMapStr.intIsoflectCount, ref dtAur, ref Index, Convert.ToDouble(collMapStr.intAuMargin) / 4d,
                        Convert.ToSingle(1d / Convert.ToDouble(collMapStr.intIsoStepSize)));
                }
                else
                {
                    clsGEO.AURORA_CALCS_STN_MAX_POINT(Lat1, Lon1, Lat2, Lon2, mDate,
                        AuHgt, collMapStr.MaxAuQRB + collMapStr.intAuExtension,
                        collMapStr.intIsoflectCount, ref dtAur, ref Index, Convert.ToDouble(collMapStr.intAuMargin) / 4d,
                        Convert.ToSingle(1d / Convert.ToDouble(collMapStr.intIsoStepSize)));
                }
                if (Index > -1)
                {
                    var colour1 = default(Color);
                    double minMUFAngDiffANG = 1000d;
                    double L1 = 0, L2 = 0;
                    int red = 0;
                    int green = 0;
                    int blue = 0;
                    dtDataRow = dtAur.Select("", "ANG_MOD ASC");
                    for (int a = 0; a <= Index; a++)
                    {
                        // The lowest ABS_DIFF row among rows 0..Index becomes the marker position.
                        if (Convert.ToDouble(dtDataRow[a][5]) < minMUFAngDiffANG)
                        {
                            L1 = Convert.ToDouble(dtDataRow[a][2]);
                            L2 = Convert.ToDouble(dtDataRow[a][3]);
                            minMUFAngDiffANG = Convert.ToDouble(dtDataRow[a][5]);

                        }

                        AU_LINE_COLOUR(Convert.ToDouble(dtDataRow[a][0]), Convert.ToDouble(dtDataRow[a][1]), ref red, ref blue, ref green);
                        colour1 = Color.FromArgb(collMapStr.cboSquareTransparancy, red, blue, green);

                        // Station dots are queued as code 8, sized half the zoom level rounded to
                        // even.
                        arrAuQsoPts.Add(new DRAWING_SPOTS_FROM_DB.CENTRE_POINTS(8, Convert.ToDouble(dtDataRow[a][2]), Convert.ToDouble(dtDataRow[a][3]), colour1,
                            collMapStr.intZoomLevel, picwidth, picheight, midlon, midlat, Convert.ToInt32(collMapStr.intZoomLevel / 2.0), 0, 0, 0, "", ""));
                    }
                    if (collMapStr.blnAuHomePlots)
                    {
                        if (Index > -1)
                        {

                            if (collMapStr.chkForceHomeLoc)
                            {
                                // Index is updated by the home calculation, which uses the manual
                                // margin whatever the mode.
                                clsGEO.AURORA_CALCS_HOME(clsMUF_CALCS.CALCULATE_LATITUDE(collMapStr.strHomeLoc), clsMUF_CALCS.CALCULATE_LONGITUDE(collMapStr.strHomeLoc), mDate, AuHgt,
                                    collMapStr.MaxAuQRB + collMapStr.intAuExtension,
                                    collMapStr.intIsoflectCount, dtDataRow, ref Index, Convert.ToDouble(collMapStr.intAuMargin) / 4d);
                            }
                            else
                            {
                                clsGEO.AURORA_CALCS_HOME(midlat, midlon, mDate, AuHgt,
                                    collMapStr.MaxAuQRB + collMapStr.intAuExtension,
                                    collMapStr.intIsoflectCount, dtDataRow, ref Index, Convert.ToDouble(collMapStr.intAuMargin) / 4d);
                            }
                            // Unlike the drawing overload, home rows here are ordered by ANG_MOD
                            // alone.
                            dtDataRow = dtAur.Select("HOME is not null", "ANG_MOD ASC");

                            for (int a = 0; a <= Index; a++)
                            {
                                AU_LINE_COLOUR(Convert.ToDouble(dtDataRow[a][0]), Convert.ToDouble(dtDataRow[a][1]), ref green, ref blue, ref red);
                                colour1 = Color.FromArgb(collMapStr.cboSquareTransparancy, blue, red, green);

                                // Home dots are queued as code 9 in the rotated channel order.
                                arrAuQsoPts.Add(new DRAWING_SPOTS_FROM_DB.CENTRE_POINTS(9, Convert.ToDouble(dtDataRow[a][2]), Convert.ToDouble(dtDataRow[a][3]), colour1,
                                    collMapStr.intZoomLevel, picwidth, picheight, midlon, midlat, Convert.ToInt32(collMapStr.intZoomLevel / 2.0), 0, 0, 0, "", ""));
                            }
                        }
                    }
                    // The marker is queued only when some row's ABS_DIFF fell below 1000: size 8
                    // black without a bearing, size 12 blue with one.
                    if (minMUFAngDiffANG < 1000d)
                    {
                        PointF latlon = clsXY_CONVERSIONS.LATLON_CONVERT_TO_XY_PT(L1, L2, midlat, midlon, zoomlevel, picwidth, picheight);
                        if (QTF == 1000)
                        {
                            arrAuQsoPts.Add(new DRAWING_SPOTS_FROM_DB.CENTRE_POINTS(12, L1, L2, Color.Black, collMapStr.intZoomLevel, picwidth, picheight, midlon, midlat, 8, 0, 0, 0, "", ""));
                        }
                        else
                        {
                            arrAuQsoPts.Add(new DRAWING_SPOTS_FROM_DB.CENTRE_POINTS(12, L1, L2, Color.Blue, collMapStr.intZoomLevel, picwidth, picheight, midlon, midlat, 12, 0, 0, 0, "", ""));
                        }
                    }
                }
                dtDataRow = null;
            }
            catch (Exception ex)
            {
                var ERRORS = new ERROR_THINGS();
                ERRORS.ERR_HND("AURORA_MAPPING.AURORA_STATIONS_BACK_SCATTER-2(" + ex.ToString() + ")");
            }
        }

        public void GEO_EQUATOR(double mDate, double AuHgt, int picwidth, int picheight, float zoomlevel, double midlat, double midlon, Graphics graphics_main, MUF_MAPPING collMapStr)
        {
            try
            {
                double[,] v = new double[361, 2];
                var clsGEO = new GEO_MAG();
                double hotlat = 0;
                double hotlon = 0;
                double Heading = 0;
                // The first pole search (flag false) gives the position that seeds every row of v.
                clsGEO.FIND_POLE(mDate, AuHgt, false, 3, ref hotlat, ref hotlon, ref Heading);
                int index = 0;
                // Fills all 361 rows with that pole position, so any row a line routine does not
                // overwrite still holds a real coordinate.
                while (index <= 360)
                {
                    v[index, 0] = hotlat;
                    v[index, 1] = hotlon;
                    index += 1;
                }
                // Heading is reset before the second search; its result is not read afterwards.
                Heading = 0;
                // The second pole search (flag true) overwrites hotlat/hotlon; this second
                // position is what the line routines receive.
                clsGEO.FIND_POLE(mDate, AuHgt, true, 3, ref hotlat, ref hotlon, ref Heading);

                PointF[] pitemps;
                float real_size;
                int tost;

                real_size = 0.5f;
                tost = 0;
                var clsXY = new XY_CONVERSIONS();
                var clsTXT = new TEXT_FOR_MAPS();
                var clsLineSqrPnt = new LINES_CIRCLES_AND_SQUARES();
                int I;
                for (I = -collMapStr.intGeoMax; I <= collMapStr.intGeoMax; I += collMapStr.intGeoStep)
                {
                    // Values below -55 use GEO_EQUATOR_DIP; for example, -60 takes the DIP routine
                    // and -40 the standard one.
                    if (I < -55)
                    {
                        clsGEO.GEO_EQUATOR_DIP(mDate, AuHgt, I, ref v, ref tost, hotlat, hotlon);
                    }
                    else
                    {
                        clsGEO.GEO_EQUATOR(mDate, AuHgt, I, ref v, ref tost, hotlat, hotlon);
                    }
                    // Converts the whole buffer to screen points in one call.
                    pitemps = clsXY.LATLON_CONVERT_TO_XY_PT(v, midlat, midlon, zoomlevel, picwidth, picheight);
                    // A conversion that yields exactly one point (upper bound 0) is not drawn or
                    // labelled.
                    if (pitemps.GetUpperBound(0) != 0)
                    {
                        if (tost > 0)
                        {
                            // The label is the value of I, written at the last screen point of the
                            // line.
                            clsTXT.PICTURE_WRITE_TEXT_MID(pitemps[pitemps.GetUpperBound(0)], I.ToString(), ColorTranslator.FromHtml(collMapStr.lblMappingTextAzColour), "Arial", 10, ref graphics_main, FontStyle.Regular, 1.4f);
                        }
                        // The zero line is drawn 2 wide; every other line is 0.5.
                        if (I == 0)
                        {
                            real_size = 2f;
                        }
                        else
                        {
                            real_size = 0.5f;
                        }
                        // The polygon is drawn in the azimuth line colour; the label uses the
                        // azimuth text colour.
                        clsLineSqrPnt.DRAW_POLYGON_GCM(ColorTranslator.FromHtml(collMapStr.lblMappingLineAzColour), ref graphics_main, real_size, pitemps);
                    }
                }
            }
            catch (Exception ex)
            {
                var ERRORS = new ERROR_THINGS();
                ERRORS.ERR_HND("AURORA_MAPPING.GEO_EQUATOR(" + ex.ToString() + ")");
            }
        }
    }
}
