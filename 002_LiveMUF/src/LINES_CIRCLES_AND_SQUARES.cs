/*
 * Draws map overlays onto System.Drawing surfaces: paths between two positions, circles and dots,
 * polygons and regions, locator squares, radial spokes, azimuth labels and isoflect lines. Most
 * methods turn latitude and longitude into picture pixels through XY_CONVERSIONS, either with
 * LATLON_CONVERT_TO_XY_PT or with LATLON_TO_XY followed by zoom scaling and a half-picture shift.
 * They rely on clsLiveMufCalcs for locator strings, distances, angles and the positions sampled at
 * fractions along a path. Point builders such as DRAW_LINE_POINTS and DRAW_LINE_POINTS_GCM feed
 * the drawing methods, and DRAW_ISOFLECT, DRAW_CENTRE_RADIALS and USER_DRAW_LINE are built on
 * DRAW_LINE, DRAW_LINE_GCM and DRAW_POINT. Method bodies run inside try/catch blocks that report
 * through ERROR_THINGS.ERR_HND and then return false, null, an empty array or a 1×1 bitmap where
 * there is a result, instead of rethrowing.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Live_MUF
{

    /// <summary>
    /// The class keeps no drawing state of its own between calls. Each method creates its own pens
    /// and brushes. Most methods also switch the caller's Graphics to anti-aliased smoothing and
    /// leave it that way, so later drawing on that Graphics inherits the setting.
    /// </summary>
    public class LINES_CIRCLES_AND_SQUARES
    {
        /// <summary>
        /// Helper objects are created once per instance and shared by every method below. The
        /// projection, locator and distance work all goes through clsXY_CONVERSIONS and
        /// clsMUF_CALCS, and clsMM.FlushMemory is called after the heavier drawing methods.
        /// </summary>
        private MemoryManagement clsMM = new MemoryManagement();
        private XY_CONVERSIONS clsXY_CONVERSIONS = new XY_CONVERSIONS();
        private clsLiveMufCalcs clsMUF_CALCS = new clsLiveMufCalcs();
        /// <summary>
        /// Read from USER_THINGS.GetUserDetail when the instance is constructed, not when a method
        /// runs.
        /// </summary>
        private USER_THINGS.User_Details clsUserDetail = USER_THINGS.GetUserDetail;

        /********************************************************************************
'Function to Draw Lines for Great Circle Paths
'04/2013

'INPUT - Pen colour
'      - 2 lat and lon of two circle
'      - width and height of picturebox
'      - Mid point of amp izoom
'      - re-pegged mid lat and lon (centre of map)
'      - Line accuracy or smoothness of path

'OUTPUT - Drawing of Lines

'USAGE: 

Call DRAW_LINE(System.Drawing.Color.FromArgb(2, 255, 255, 255), 52.3, 1.23, -27.34, 152.56, PictureBox1.Width, _
               PictureBox1.Height, graphics_main, _
               nudZoomLevel.Value, step2_midlon, step2_midlat, 60)

        */

        public bool DRAW_LINE(Color pencolour, double lat1, double lon1, double lat2, double lon2, int picwidth, int picheight, ref Graphics graphics_main,
                     float zoomlevel, double midlon, double midlat, int line_accuracy, float PenWidth)
        {
            // Samples line_accuracy + 1 positions between the two ends and joins them with a
            // smooth curve. Each position comes from CALCULATE_MIDLOCATOR_DRAW_LINE at a fraction
            // of the way from the first end to the second. It is then projected to picture pixels
            // using the map centre, the zoom and the picture size. Returns true once the curve is
            // drawn. Any exception is logged and gives false, and anything already drawn stays on
            // the surface.
            try
            {

                Pen linePen = new Pen(pencolour, PenWidth);

                // ================================
                if (line_accuracy < 3)
                {
                    // A step count below three is raised to three, so at least four points are
                    // always sampled. DRAW_ISOFLECT passes 2 and gets 3 here.
                    line_accuracy = 3;
                }
                // There is one slot per sample, including both fractions 0 and 1. For example, an
                // accuracy of 3 gives 4 points at fractions 0, 1/3, 2/3 and 1.
                PointF[] lineData = new PointF[line_accuracy + 1];

                double[] latlon = new double[2];
                int cnt = 0;
                double degFactor = 0;

                // Anti-aliasing is switched on for the caller's Graphics and stays on after this
                // method returns.
                graphics_main.SmoothingMode = SmoothingMode.AntiAlias;

                for (cnt = 0; cnt <= line_accuracy; cnt++)
                {
                    // The cast to double keeps this from being integer division, which would give
                    // 0 for every sample except the last. For example, an accuracy of 4 yields
                    // fractions 0, 0.25, 0.5, 0.75 and 1.
                    degFactor = cnt / ((double)line_accuracy);
                    // The returned pair is passed on as its index 0 and index 1 values to the
                    // projection. Note that the projection call takes midlat before midlon, the
                    // reverse of this method's own parameter order.
                    latlon = clsMUF_CALCS.CALCULATE_MIDLOCATOR_DRAW_LINE(lat1, lon1, lat2, lon2, degFactor);
                    lineData[cnt] = clsXY_CONVERSIONS.LATLON_CONVERT_TO_XY_PT(latlon[0], latlon[1], midlat, midlon, zoomlevel, picwidth, picheight);
                }

                // DrawCurve draws a cardinal spline through every point, so the path bends
                // smoothly between samples rather than showing straight segments.
                graphics_main.DrawCurve(linePen, lineData);
                lineData = null;
                linePen.Dispose();
                linePen = null;
                return true;

            }

            // ERROR PROCEDURE ^^^^^^^^^^^^^^^^
            catch (Exception ex)
            {
                // Any failure is logged with its stack trace and the method reports false. This
                // includes a null Graphics, which throws as soon as SmoothingMode is set.
                ERROR_THINGS clsMINE = new ERROR_THINGS();
                clsMINE.ERR_HND("LINES_CIRCLES_AND_SQUARES.DRAW_LINE(" + ex.StackTrace + "***" + ex.ToString() + ")");
                return false;
            }
            // ^^^^^^^^^^^^^^^^
        }

        //draw line using points
        public bool DRAW_LINE(Color pencolour, PointF[] latlon, ref Graphics graphics_main, float PenWidth)
        {
            // Draws an already projected point array as a smooth curve. The array is used as
            // given, so it must already be in picture pixels, for example from DRAW_LINE_POINTS or
            // DRAW_LINE_POINTS_GCM. Setting latlon to null afterwards only clears this method's
            // reference; the caller's array is untouched. A null or unusable array makes DrawCurve
            // throw, which is logged and returns false.
            try
            {

                Pen linePen = new Pen(pencolour, PenWidth);
                graphics_main.SmoothingMode = SmoothingMode.AntiAlias;
                graphics_main.DrawCurve(linePen, latlon);
                latlon = null;
                linePen.Dispose();
                linePen = null;
                return true;

            }

            // ERROR PROCEDURE ^^^^^^^^^^^^^^^^
            catch (Exception ex)
            {
                ERROR_THINGS clsMINE = new ERROR_THINGS();
                // The tag DRAW_LINE-pt separates failures of this overload from the lat/lon
                // overload in the error log.
                clsMINE.ERR_HND("LINES_CIRCLES_AND_SQUARES.DRAW_LINE-pt(" + ex.StackTrace + "***" + ex.ToString() + ")");
                return false;
            }
            // ^^^^^^^^^^^^^^^^
        }

        //draw line using precise gcm points
        public bool DRAW_LINE_GCM(Color pencolour, double lat1, double lon1, double lat2, double lon2, int picwidth, int picheight, ref Graphics graphics_main,
                     float zoomlevel, double midlon, double midlat, float PenWidth)
        {
            // Works like DRAW_LINE, except that the number of points comes from
            // DRAW_LINE_POINTS_GCM. That count depends on where the path lies relative to the map
            // centre, not on an accuracy the caller passes in. midlat and midlon are handed over
            // in that order, matching DRAW_LINE_POINTS_GCM's signature.
            try
            {

                Pen linePen = new Pen(pencolour, PenWidth);

                graphics_main.SmoothingMode = SmoothingMode.AntiAlias;
                PointF[] lineData = null;
                lineData = DRAW_LINE_POINTS_GCM(lat1, lon1, lat2, lon2, picwidth, picheight, zoomlevel, midlat, midlon);

                // DRAW_LINE_POINTS_GCM returns null after logging its own error. In that case
                // nothing is drawn, yet this method still returns true.
                if (lineData != null)
                {
                    graphics_main.DrawCurve(linePen, lineData);
                }

                lineData = null;
                linePen.Dispose();
                linePen = null;
                return true;

            }

            // ERROR PROCEDURE ^^^^^^^^^^^^^^^^
            catch (Exception ex)
            {
                ERROR_THINGS clsMINE = new ERROR_THINGS();
                clsMINE.ERR_HND("LINES_CIRCLES_AND_SQUARES.DRAW_LINE_GCM(" + ex.StackTrace + "***" + ex.ToString() + ")");
                return false;
            }
            // ^^^^^^^^^^^^^^^^
        }

        /// <summary>
        /// Point-only version of the first DRAW_LINE. It uses the same clamp to at least three
        /// steps, the same fractions and the same projection, but returns the projected points for
        /// the caller to draw, join with JOIN_LINE_POINTS, or turn into a region. It returns null
        /// if anything throws, so callers must check before passing the result to DrawCurve.
        /// </summary>
        public PointF[] DRAW_LINE_POINTS(double lat1, double lon1, double lat2, double lon2, int picwidth, int picheight,
                     float zoomlevel, double midlon, double midlat, int line_accuracy)
        {
            try
            {

                // ================================
                if (line_accuracy < 3)
                {
                    line_accuracy = 3;
                }
                // The array length is line_accuracy + 1. For example, a requested accuracy of 10
                // gives 11 points at tenths from 0 to 1.
                PointF[] lineData = new PointF[line_accuracy + 1];

                double[] latlon = new double[2];
                int cnt = 0;
                double degFactor = 0;

                for (cnt = 0; cnt <= line_accuracy; cnt++)
                {
                    degFactor = cnt / ((double)line_accuracy);
                    latlon = clsMUF_CALCS.CALCULATE_MIDLOCATOR_DRAW_LINE(lat1, lon1, lat2, lon2, degFactor);
                    lineData[cnt] = clsXY_CONVERSIONS.LATLON_CONVERT_TO_XY_PT(latlon[0], latlon[1], midlat, midlon, zoomlevel, picwidth, picheight);
                }

                return lineData;
            }

            // ERROR PROCEDURE ^^^^^^^^^^^^^^^^
            catch (Exception ex)
            {
                ERROR_THINGS clsMINE = new ERROR_THINGS();
                clsMINE.ERR_HND("LINES_CIRCLES_AND_SQUARES.DRAW_LINE_POINTS(" + ex.StackTrace + "***" + ex.ToString() + ")");
                return null;
            }
            // ^^^^^^^^^^^^^^^^
        }

        /********************************************************************************
'Function to Fill Circles
'04/2013

'INPUT - 
'      - sngCircumference
'      - double lat
'      - double lon
'      - Graphics - graphics storage
'       - pen colour
'       - fill colour
'       - zoomlevel
'       - picwidth as integer
'       - picwidth as integer
'       - midlon as Double
'       - midlat as Double
'       - Arc width line

'OUTPUT - Drawing of filled CIRCLE

'USAGE: Call FILL_CIRCLE(box_data_graphics, 100, 51.59999, -0.149993, Color.FromArgb(64, 0, 0, 0), _
'               Color.FromArgb(64, 0, 0, 0), nudZoomLevel.Value, PictureBox1.Width, PictureBox1.Height, step2_midlon, step2_midlat, 8)

        */

        public bool FILL_CIRCLE(float sngCircumference, double lat1, double lon1, ref Graphics graphics_main, Color pencolour, Color fillcolour,
                   float zoomlevel, int picwidth, int picheight, double midlon, double midlat, float ArcWidth)
        {
            // Draws a filled disc by stroking a circle with a very wide pen, then outlines it.
            // LATLON_TO_XY receives lat1 and lon1 by ref. The code afterwards treats them as
            // unscaled offsets from the map centre, multiplying them by zoomlevel and shifting
            // them by half the picture size.
            try
            {

                clsXY_CONVERSIONS.LATLON_TO_XY(ref lat1, ref lon1, midlat, midlon);
                // ArcSize is half of sngCircumference, and sngCircumference is used as the side of
                // the outer square. Example: sngCircumference 100 gives ArcSize 50, so a circle 50
                // px across is stroked with a 50 px pen. The stroke reaches 25 px either side of
                // its 25 px radius, covering everything from the centre out to 50 px. The result
                // is a solid disc 100 px across.
                float ArcSize = Convert.ToSingle((sngCircumference / 2.0));

                Pen arcPen = new Pen(fillcolour, ArcSize);
                RectangleF myRectangle;

                // The X expression reduces to lon1 × zoomlevel + picwidth / 2 minus half the box,
                // because the × 2 / picwidth and × picwidth / 2 factors cancel. Example: projected
                // lon1 10, zoom 2 and width 800 give (20 + 400) × 2 / 800 × 800 / 2 = 420.
                // Subtracting 25 for ArcSize 50 gives 395 as the left edge, so the box is centred
                // on x = 420. Y is worked out the same way from lat1 and picheight.
                myRectangle = new RectangleF(Convert.ToSingle((lon1 * zoomlevel + picwidth / 2.0) * 2 / Convert.ToDouble(picwidth) * picwidth / 2 - ArcSize / 2.0),
                   Convert.ToSingle((lat1 * zoomlevel + picheight / 2.0) * 2 / Convert.ToDouble(picheight) * picheight / 2 - ArcSize / 2.0), ArcSize,
                    ArcSize);

                graphics_main.SmoothingMode = SmoothingMode.AntiAlias;
                graphics_main.DrawArc(arcPen, myRectangle, 0.0F, 360.0F);

                // The second pass strokes the full-size circle, sngCircumference across, in the
                // outline colour with pen width ArcWidth. The border therefore sits on the outer
                // edge of the filled disc.
                arcPen = new Pen(pencolour, ArcWidth);
                myRectangle = new RectangleF(Convert.ToSingle((lon1 * zoomlevel + picwidth / 2.0) * 2 / Convert.ToDouble(picwidth) * picwidth / 2 - sngCircumference / 2.0),
                   Convert.ToSingle((lat1 * zoomlevel + picheight / 2.0) * 2 / Convert.ToDouble(picheight) * picheight / 2 - sngCircumference / 2.0), sngCircumference,
                    sngCircumference);

                graphics_main.SmoothingMode = SmoothingMode.AntiAlias;
                graphics_main.DrawArc(arcPen, myRectangle, 0.0F, 360.0F);

                arcPen.Dispose();
                arcPen = null;

                return true;
            }

            // ERROR PROCEDURE ^^^^^^^^^^^^^^^^
            catch (Exception ex)
            {
                ERROR_THINGS clsMINE = new ERROR_THINGS();
                // Failures here are logged under the DRAW_CIRCLE tag, the same tag the
                // outline-only method below uses.
                clsMINE.ERR_HND("LINES_CIRCLES_AND_SQUARES.DRAW_CIRCLE(" + ex.ToString() + ")");

                return false;
            }
            // ^^^^^^^^^^^^^^^^
        }

        /********************************************************************************
'Function to Draw Circles
'04/2013

'INPUT - 
'      - circumference of circle
'      - double lat
'      - double lon
'      - Graphics - graphics storage
'       - pen colour
'       - Arc width line
'       - zoomlevel
'       - picwidth as integer
'       - picwidth as integer
'       - midlon as Double
'       - midlat as Double

'OUTPUT - Drawing of CIRCLE on Map

'USAGE: Call DRAW_CIRCLE(100, 51.59999, -0.149993, box_data_graphics, Color.FromArgb(64, 255, 255, 255),
'           3, nudZoomLevel.Value, PictureBox1.Width, PictureBox1.Height, step2_midlon, step2_midlat)

        */

        public bool DRAW_CIRCLE(float sngCircumference, double lat1, double lon1, ref Graphics graphics_main, Color pencolor, float zoomlevel, int picwidth,
                   int picheight, double midlon, double midlat, float ArcWidth)
        {
            // Outline-only counterpart of FILL_CIRCLE. It draws one circle sngCircumference pixels
            // across, centred on the projected position and stroked with pen width ArcWidth. The
            // size is in pixels and does not change with zoomlevel; only the centre position
            // scales with the zoom.
            try
            {

                clsXY_CONVERSIONS.LATLON_TO_XY(ref lat1, ref lon1, midlat, midlon);

                Pen arcPen = new Pen(pencolor, ArcWidth);
                RectangleF myRectangle = new RectangleF(Convert.ToSingle((lon1 * zoomlevel + picwidth / 2.0) * 2 / Convert.ToDouble(picwidth) * picwidth / 2 - sngCircumference / 2.0),
                    Convert.ToSingle((lat1 * zoomlevel + picheight / 2.0) * 2 / Convert.ToDouble(picheight) * picheight / 2 - sngCircumference / 2.0), sngCircumference,
                    sngCircumference);

                graphics_main.SmoothingMode = SmoothingMode.AntiAlias;
                graphics_main.DrawArc(arcPen, myRectangle, 0.0F, 360.0F);

                arcPen.Dispose();
                arcPen = null;
                return true;
            }

            // ERROR PROCEDURE ^^^^^^^^^^^^^^^^
            catch (Exception ex)
            {
                ERROR_THINGS clsMINE = new ERROR_THINGS();
                clsMINE.ERR_HND("LINES_CIRCLES_AND_SQUARES.DRAW_CIRCLE(" + ex.ToString() + ")");

                return false;
            }
            // ^^^^^^^^^^^^^^^^
        }

        /********************************************************************************
'Function to Darw Points
'04/2013

'INPUT - 
'      - double lat
'      - double lon
'      - Graphics - graphics storage
'       - pen colour
'       - picturebox width
'       - picturebox height
'       - midlon as Double
'       - midlat as Double

'OUTPUT - Drawing of point on Map

'USAGE: Call DRAW_POINT(51.59999, -0.149993, box_data_graphics, Color.FromArgb(64, 255, 255, 255), 
'           nudZoomLevel.Value, pitch_picFull.Height, pitch_picFull.Height, step2_midlon, step2_midlat)

        */

        public bool DRAW_POINT(double lat1, double lon1, ref Graphics graphics_main, Color pencolor, float zoomlevel, int picwidth, int picheight, double midlon, double midlat, float dotsize)
        {
            // Marks a position with a small ring whose pen width equals its diameter, which paints
            // a solid dot. For example, dotsize 4 draws a 4 px ellipse with a 4 px pen, covering a
            // disc about 8 px across. Unlike the other drawing methods it does not set
            // SmoothingMode, so the dot's edges follow whatever mode the caller's Graphics already
            // has.
            try
            {

                clsXY_CONVERSIONS.LATLON_TO_XY(ref lat1, ref lon1, midlat, midlon);

                Pen dotPen = new Pen(pencolor, dotsize);

                // X is lon1 × zoomlevel + picwidth / 2 and Y is lat1 × zoomlevel + picheight / 2.
                // Each is shifted back by dotsize / 2 so that the ellipse's bounding box is
                // centred on that pixel.
                graphics_main.DrawEllipse(dotPen, Convert.ToSingle(lon1 * zoomlevel + picwidth / 2.0 - dotsize / 2.0), Convert.ToSingle(lat1 * zoomlevel + picheight / 2.0 - dotsize / 2.0), dotsize, dotsize);
                dotPen.Dispose();
                dotPen = null;

                return true;
            }

            // ERROR PROCEDURE ^^^^^^^^^^^^^^^^
            catch (Exception ex)
            {
                ERROR_THINGS clsMINE = new ERROR_THINGS();
                clsMINE.ERR_HND("LINES_CIRCLES_AND_SQUARES.DRAW_POINT(" + ex.ToString() + ")");
                return false;
            }
            // ^^^^^^^^^^^^^^^^
        }

        /********************************************************************************
'Function to Points for Great Circle Paths
'08/2013

'INPUT - 
'      - 2 lat and lon of two circle
'      - width and height of picturebox
'      - Mid point of amp izoom
'      - re-pegged mid lat and lon (centre of map)
'      - Mapping type

'OUTPUT - Drawing of Lines

'USAGE: Call DRAW_LINE_POINTS_GCM(52.3, 1.23, -27.34, 152.56, PictureBox1.Width, _
'               PictureBox1.Height, graphics_main, _
'               nudZoomLevel.Value, step2_midlon, step2_midlat)

        */

        public PointF[] DRAW_LINE_POINTS_GCM(double lat1, double lon1, double lat2, double lon2, int picwidth, int picheight, float zoomlevel,
             double midlat, double midlon)
        {
            // Chooses how finely to sample a path before projecting it, by one of three routes. A
            // fixed four-point path is used when the map centre shares a six-character locator
            // with either end, or when the angle is exactly zero. A single evenly stepped path is
            // used when the path's midpoint lies nearer the centre than a fixed distance.
            // Otherwise the code does a chained walk whose step count comes from the farthest of
            // the ends and midpoint. The result is in picture pixels, or null if anything throws.
            try
            {

                double[] latlon = new double[2];
                // Sample count for the fixed route: 3 steps give 4 points.
                int line_accuracy = 3;
                // Upper bound on stored points for the chained walk. lineData2 is sized MagTrue +
                // 1, and every store checks LOOPER against MagTrue, so at most 900001 points are
                // kept.
                int MagTrue = 900000;

                // Locators are compared as strings at six characters, so equality means the two
                // positions fall in the same six-character square.
                string MidLocator = clsMUF_CALCS.CALCULATE_LOCATOR(midlat, midlon, 6);
                string loc1 = clsMUF_CALCS.CALCULATE_LOCATOR(lat1, lon1, 6);
                string loc2 = clsMUF_CALCS.CALCULATE_LOCATOR(lat2, lon2, 6);

                // The result of CALCULATE_ANGLE is scaled by 180/π here, treating it as radians
                // and turning it into degrees. This value is only used in the comparison with 0.0
                // below; angle2 later keeps the unscaled result.
                double angle = clsMUF_CALCS.CALCULATE_ANGLE(lat1, lon1, lat2, lon2, midlat, midlon)
                                * (180.0 / System.Math.PI);

                // Any one of the three tests selects the fixed path. The | operator evaluates all
                // three, which costs nothing extra here because every value is already computed.
                // The angle has to be exactly 0.0, so a tiny nonzero angle takes one of the other
                // routes.
                if (MidLocator == loc1 | MidLocator == loc2 | angle == 0.0)
                {
                    //both lat and lon are in the same gridsquare lat lon to lat lon

                    int cnt = 0;
                    double degFactor = 0;
                    PointF[] lineData = new PointF[line_accuracy + 1];

                    for (cnt = 0; cnt <= line_accuracy; cnt++)
                    {
                        // With the default accuracy of 3, the fractions are 0, 1/3, 2/3 and 1.
                        degFactor = Convert.ToDouble(cnt) / Convert.ToDouble(line_accuracy);
                        latlon = clsMUF_CALCS.CALCULATE_MIDLOCATOR_DRAW_LINE(lat1, lon1, lat2, lon2, degFactor);
                        lineData[cnt] = clsXY_CONVERSIONS.LATLON_CONVERT_TO_XY_PT(
                            latlon[0], latlon[1], midlat, midlon, zoomlevel, picwidth, picheight);
                    }

                    return lineData;
                }
                else
                {
                    double d2_d1_qrb = 0;
                    double angle2 = 0;
                    // The path's midpoint is obtained as a locator string and decoded back to
                    // latitude and longitude. The distance to the map centre is therefore measured
                    // from the position that string decodes to, not from a computed midpoint.
                    string MidLoc = clsMUF_CALCS.CALCULATE_MIDLOCATOR(lat1, lon1, lat2, lon2);
                    d2_d1_qrb = clsMUF_CALCS.CALCULATE_QRB(clsMUF_CALCS.CALCULATE_LATITUDE(MidLoc), clsMUF_CALCS.CALCULATE_LONGITUDE(MidLoc), midlat, midlon);

                    NUMBER_THINGS clsNum = new NUMBER_THINGS();

                    // The threshold is a fixed distance in the units CALCULATE_QRB returns.
                    // Midpoints closer to the centre than this get one evenly stepped path and
                    // return here.
                    if (d2_d1_qrb < 9537.508342789242)
                    {
                        angle2 = clsMUF_CALCS.CALCULATE_ANGLE(lat1, lon1, lat2, lon2, midlat, midlon);
                        // The step count comes from NUMBER_THINGS.INTEGER_MAP_LINE, using the
                        // midpoint distance and the unscaled angle. That count sets both the array
                        // size (count + 1) and the fraction step (1 / count).
                        line_accuracy = clsNum.INTEGER_MAP_LINE(d2_d1_qrb, angle2, 2, angle2);

                        // ================================

                        int cnt = 0;
                        double degFactor = 0;
                        PointF[] lineData = new PointF[line_accuracy + 1];

                        for (cnt = 0; cnt <= line_accuracy; cnt++)
                        {
                            degFactor = Convert.ToDouble(cnt) / Convert.ToDouble(line_accuracy);
                            latlon = clsMUF_CALCS.CALCULATE_MIDLOCATOR_DRAW_LINE(lat1, lon1, lat2, lon2, degFactor);
                            lineData[cnt] = clsXY_CONVERSIONS.LATLON_CONVERT_TO_XY_PT(
                                latlon[0], latlon[1], midlat, midlon, zoomlevel, picwidth, picheight);
                        }

                        // ===============
                        return lineData;
                    }

                    //NOW DO THE GC ANALYSIS
                    //---------------------------------------

                    int LOOPER = 0;
                    // LOOPER counts the stored points. latlon2 holds the previous sample and
                    // latlon1 the current one as the walk advances along the path.
                    double[] latlon1 = new double[2];
                    double[] latlon2 = new double[2];
                    double calc_step = 0.0;

                    angle2 = clsMUF_CALCS.CALCULATE_ANGLE(lat1, lon1, lat2, lon2, midlat, midlon);
                    PointF[] lineData2 = new PointF[MagTrue + 1];
                    double qrb1 = clsMUF_CALCS.CALCULATE_QRB(lat1, lon1, midlat, midlon);
                    double qrb2 = clsMUF_CALCS.CALCULATE_QRB(lat2, lon2, midlat, midlon);

                    // qrb1 ends up as the larger of the two ends' distances from the map centre.
                    // d2_d1_qrb then becomes the larger of that and the midpoint's distance, so
                    // the step count reflects whichever of the three lies farthest from the
                    // centre.
                    if (qrb1 < qrb2) { qrb1 = qrb2; }
                    if (qrb1 > d2_d1_qrb) { d2_d1_qrb = qrb1; }

                    // For example, a mapped count of 8 gives calc_step 0.125, producing fractions
                    // 0, 0.125, … up to 1: nine samples.
                    calc_step = 1.0 / Convert.ToDouble(clsNum.INTEGER_MAP_LINE(d2_d1_qrb, angle2, 2, angle2));

                    // A count of 0 makes 1.0 / 0 positive infinity, which would end the loop after
                    // the first sample. The fallback of 0.5 samples fractions 0, 0.5 and 1
                    // instead.
                    if (double.IsInfinity(calc_step) || calc_step == 0)
                    {
                        calc_step = 0.5;
                    }

                    double degFactor2 = 0.0;
                    // The running fraction is built by repeated addition, so with steps such as
                    // 1/3 it need not land exactly on 1. The end check after the loop covers that
                    // case.
                    for (degFactor2 = 0; degFactor2 <= 1; degFactor2 = degFactor2 + calc_step)
                    {
                        // The first sample is taken at fraction 0 and stored directly. It also
                        // becomes the previous point for the next step.
                        if (degFactor2 == 0)
                        {
                            latlon2 = clsMUF_CALCS.CALCULATE_MIDLOCATOR_DRAW_LINE(lat1, lon1, lat2, lon2, 0);
                            latlon = latlon2;

                            // Points beyond index MagTrue are still computed but are not stored.
                            if (LOOPER <= MagTrue)
                            {
                                lineData2[LOOPER] = clsXY_CONVERSIONS.LATLON_CONVERT_TO_XY_PT(
                                    latlon[0], latlon[1], midlat, midlon, zoomlevel, picwidth, picheight);
                                LOOPER++;
                            }

                        }
                        else
                        {
                            // Each later point is not stored directly. It comes from
                            // CALCULATE_MIDLOCATOR_DRAW_LINE at fraction 1.0 of the segment from
                            // the previous sample to the new one. latlon2 then advances, so the
                            // next segment starts where this one ended.
                            latlon1 = clsMUF_CALCS.CALCULATE_MIDLOCATOR_DRAW_LINE(lat1, lon1, lat2, lon2, degFactor2);
                            latlon = clsMUF_CALCS.CALCULATE_MIDLOCATOR_DRAW_LINE(latlon2[0], latlon2[1], latlon1[0], latlon1[1], 1.0);

                            if (LOOPER <= MagTrue)
                            {
                                lineData2[LOOPER] = clsXY_CONVERSIONS.LATLON_CONVERT_TO_XY_PT(
                                    latlon[0], latlon[1], midlat, midlon, zoomlevel, picwidth, picheight);
                                LOOPER++;
                            }
                            //--------------------
                            latlon2 = latlon1;

                        }

                    }

                    // Adds a closing point toward the given end when the last sample differs from
                    // it. Because of &&, both coordinates must differ, so a last sample that
                    // matches the end in only one coordinate gets no closing point.
                    if (latlon2[0] != lat2 && latlon2[1] != lon2)
                    {
                        latlon = clsMUF_CALCS.CALCULATE_MIDLOCATOR_DRAW_LINE(latlon2[0], latlon2[1], lat2, lon2, 1.0);
                        if (LOOPER <= MagTrue)
                        {
                            lineData2[LOOPER] = clsXY_CONVERSIONS.LATLON_CONVERT_TO_XY_PT(
                                latlon[0], latlon[1], midlat, midlon, zoomlevel, picwidth, picheight);
                            LOOPER++;
                        }
                    }

                    // At least two points are returned: a lone stored point is duplicated into the
                    // second slot. Otherwise the 900001-slot buffer is trimmed to the LOOPER
                    // points actually stored.
                    if (LOOPER < 2)
                    {
                        Array.Resize(ref lineData2, 2);
                        lineData2[1] = lineData2[0];
                    }
                    else
                    {
                        Array.Resize(ref lineData2, LOOPER);
                    }
                    return lineData2;
                }
            }

            // ERROR PROCEDURE ^^^^^^^^^^^^^^^^
            catch (Exception ex)
            {
                ERROR_THINGS clsMINE = new ERROR_THINGS();
                clsMINE.ERR_HND("LINES_CIRCLES_AND_SQUARES.DRAW_POINTS_F_GCM(" + ex.ToString() + ")");
                return null;
            }
            // ^^^^^^^^^^^^^^^^

        }

        /********************************************************************************
'Function take two arrays of points and join the two into one continuous array
'05/2013

'INPUT - two arrays of points

'OUTPUT - one array of points

'USAGE: Dim FORC_REGION_ARRAY_REPEAT(1) As PointF
'       If FORC_REGION_ARRAY_REPEAT(0).X = 0.0 Then
'       FORC_REGION_ARRAY_REPEAT = JOIN_LINE_POINTS(FORC_REGION_ARRAY, FORC_REGION_ARRAY)
'       End If
        */

        public PointF[] JOIN_LINE_POINTS(PointF[] arr1, PointF[] arr2)
        {
            // Concatenates two point arrays into a new array, arr1 first and then arr2. If one
            // side is null, the other array itself is returned rather than a copy; if both are
            // null, the result is null.
            IMAGE_THINGS clsIMG = new IMAGE_THINGS();
            try
            {

                int count = 0;

                if (arr1 == null)
                {
                    return arr2;
                }
                if (arr2 == null)
                {
                    return arr1;
                }

                // The new array holds every element: its length is (len1 − 1) + (len2 − 1) + 1 + 1
                // = len1 + len2. For example, 3 and 2 points give upper bounds 2 and 1, count 4
                // and an array of length 5.
                count = (arr1.GetUpperBound(0) + arr2.GetUpperBound(0)) + 1;

                PointF[] returnArray = new PointF[count + 1];

                count = 0;
                // arr1 is copied to the same indices, which leaves count equal to arr1's length.
                // That is the index where arr2 starts.
                for (int cnt1 = arr1.GetLowerBound(0); cnt1 <= arr1.GetUpperBound(0); cnt1++)
                {
                    returnArray[cnt1] = arr1[cnt1];
                    count = count + 1;
                }
                for (int cnt2 = arr2.GetLowerBound(0); cnt2 <= arr2.GetUpperBound(0); cnt2++)
                {
                    returnArray[count] = arr2[cnt2];
                    // count only advances between arr2's elements, so arr2's last element lands at
                    // index len1 + len2 − 1, the final slot. With 3 and 2 points, arr2 goes to
                    // indices 3 and 4.
                    if (cnt2 < arr2.GetUpperBound(0))
                    {
                        count = count + 1;

                    }
                }
                return returnArray;
            }

            // ERROR PROCEDURE ^^^^^^^^^^^^^^^^
            catch (Exception ex)
            {
                ERROR_THINGS clsMINE = new ERROR_THINGS();
                clsMINE.ERR_HND("LINES_CIRCLES_AND_SQUARES.JOIN_LINE_POINTS(" + ex.StackTrace + "***" + ex.ToString() + ")");
                return null;
            }
            // ^^^^^^^^^^^^^^^^
        }

        /********************************************************************************
'Function to Isoflect
'09/2013

'INPUT - 
'      - double lat
'      - double lon
'      - MUF DATE
'      - Picturebox Width
'      - Picturebox Height
'      - re-pegged mid lat and lon - map centre
'      - mapping sub structure

'OUTPUT - Drawing of Lines

'USAGE: 'DRAW ISOFLECT MATRIX
Call DRAW_ISOFLECT(float_CurrentRow, step2_CurrentUT, ref lgGraphics, pitch_picFull.Width, pitch_picFull.Height, step2_midlat, step2_midlon, rtbMSG, cARS)
                Call FILL_TRANSPARENT(btnlower_LINE_COLOUR, pitch_picLine.Width, pitch_picLine.Height, ref layer_output_graphics)
                lgGraphics.DrawImageUnscaled(layer_output, 0, 0)
        */

        private void WRITE_ISOFLECT(double lat, double lon, ref Graphics graphics_main, int picwidth,
         int picheight, double midlat, double midlon, clsMapping.MUF_MAPPING collMapStr, string strText)
        {

            // ================================
            try
            {

                // Writes one text label at a latitude/longitude. The position is converted with
                // LATLON_CONVERT_TO_XY, scaled by the mapping's intZoomLevel and shifted to the
                // picture centre. The label uses Arial 10 regular.
                TEXT_FOR_MAPS clsTxt = new TEXT_FOR_MAPS();

                float M14_x = 0;
                float M14_y = 0;

                float[] latlon = clsXY_CONVERSIONS.LATLON_CONVERT_TO_XY(lat, lon, midlat, midlon);

                // Index 1 of the converted pair gives X and index 0 gives Y.
                M14_x = Convert.ToSingle(latlon[1] * collMapStr.intZoomLevel + Convert.ToDouble(picwidth) / 2.0);
                M14_y = Convert.ToSingle(latlon[0] * collMapStr.intZoomLevel + Convert.ToDouble(picheight) / 2.0);

                // The colour is parsed from the HTML colour string lblMappingTextAzColour, which
                // ColorTranslator.FromHtml reads in forms such as #RRGGBB or a colour name.
                clsTxt.PICTURE_WRITE_TEXT(M14_x, M14_y, strText, ColorTranslator.FromHtml(collMapStr.lblMappingTextAzColour),
                    "Arial", 10F, ref graphics_main, FontStyle.Regular);

            }

            // ERROR PROCEDURE ^^^^^^^^^^^^^^^^
            catch (Exception ex)
            {
                ERROR_THINGS clsMINE = new ERROR_THINGS();
                // Errors are only logged, so DRAW_ISOFLECT carries on with its next row.
                clsMINE.ERR_HND("LINES_CIRCLES_AND_SQUARES.WRITE_ISOFLECT(" + ex.ToString() + ")");
            }
            // ^^^^^^^^^^^^^^^^
        }

        /// <summary>
        /// Draws labelled isoflect lines around a given position. GEO_MAG.AURORA_CALCS fills
        /// BEAR_AND_LAT_LON with rows of three values. Column 0 is a key that picks a slot and also
        /// serves as the label text; columns 1 and 2 are used as latitude and longitude. Rows that
        /// share a slot are joined into a polyline in arrival order. Rows that jump too far in
        /// latitude are set aside and joined in a second pass. Errors are logged, and the caller is
        /// not told.
        /// </summary>
        public void DRAW_ISOFLECT(double lat, double lon, double auDate, ref Graphics graphics_main, int picwidth, int picheight,
             double midlat, double midlon, clsMapping.MUF_MAPPING collMapStr)
        {
            try
            {
                // REDIM THE DATA ARRAY FOR ANY NUMBER OF ITERATIONS - 02/12/2013
                double[,] AU_STORE = new double[collMapStr.intIsoflectCount + 1, 2];
                // AU_STORE has one row per slot, 0 to intIsoflectCount, holding the slot's last
                // joined point. BEAR_AND_LAT_LON is sized at 800 rows per isoflect plus one; for
                // example, 4 isoflects give 3201 rows, indices 0 to 3200.
                double[,] BEAR_AND_LAT_LON = new double[(800 * (collMapStr.intIsoflectCount)) + 1, 3];
                // AURORA_CALCS sets ROW_CNT_RTN through ref. The loop below reads rows 0 through
                // ROW_CNT_RTN inclusive, so it is the index of the last filled row, and a value of
                // −1 leaves the loop empty.
                int ROW_CNT_RTN = -1;
                // Starts one past the last index. Set-aside rows are written downward from the end
                // of the array, with the counter decremented before each write, so the first one
                // lands at index 800 × intIsoflectCount.
                int OVERFLOW_CNTR = (800 * (collMapStr.intIsoflectCount)) + 1;

                GEO_MAG clsGEO_AU = new GEO_MAG();

                int STORE_TO = 0;

                // The last argument is the reciprocal of intIsoStepSize as a float; for example, a
                // step size of 4 gives 0.25. Results come back only through the two ref arguments.
                clsGEO_AU.AURORA_CALCS(lat, lon,
                    auDate, collMapStr.cboLayerHeight, (collMapStr.MaxAuQRB + collMapStr.intAuExtension), false,
                    (collMapStr.intIsoflectCount + 1), (collMapStr.intIsoflectCount + 2),
                    ref BEAR_AND_LAT_LON, ref ROW_CNT_RTN, Convert.ToSingle(1 / Convert.ToDouble(collMapStr.intIsoStepSize)));

                for (int CNT = 0; CNT <= ROW_CNT_RTN; CNT++)
                {
                    // Maps the key to a slot: half the isoflect count plus half the key, rounded
                    // by Convert.ToInt32 to the nearest integer with ties going to even. For
                    // example, intIsoflectCount 10 with key 4 gives 5 + 2 = 7, key −10 gives 0 and
                    // key 10 gives 10. Keys must stay within ±intIsoflectCount to index AU_STORE.
                    STORE_TO = Convert.ToInt32((Convert.ToDouble(collMapStr.intIsoflectCount) / 2.0) + BEAR_AND_LAT_LON[CNT, 0] / 2.0);
                    // A 0 in the slot's first column marks it as unused. A slot's first row only
                    // records the position and writes the key as a label there, which starts that
                    // slot's line.
                    if (AU_STORE[STORE_TO, 0] == 0)
                    {
                        AU_STORE[STORE_TO, 0] = BEAR_AND_LAT_LON[CNT, 1];
                        AU_STORE[STORE_TO, 1] = BEAR_AND_LAT_LON[CNT, 2];
                        WRITE_ISOFLECT(BEAR_AND_LAT_LON[CNT, 1], BEAR_AND_LAT_LON[CNT, 2], ref graphics_main, picwidth, picheight,
                            midlat, midlon, collMapStr, BEAR_AND_LAT_LON[CNT, 0].ToString());
                    }
                    else if (System.Math.Abs(BEAR_AND_LAT_LON[CNT, 1]) > System.Math.Abs(AU_STORE[STORE_TO, 0]) + (1 * (System.Math.PI / 180.0)))
                    {
                        // If the new row's absolute latitude exceeds the stored one by more than
                        // one degree in radians (π/180, about 0.01745), the row is not joined.
                        // Instead it is copied into the set-aside area at the end of the array for
                        // the second pass, and the slot keeps its stored point.
                        OVERFLOW_CNTR--;
                        BEAR_AND_LAT_LON[OVERFLOW_CNTR, 0] = BEAR_AND_LAT_LON[CNT, 0];
                        BEAR_AND_LAT_LON[OVERFLOW_CNTR, 1] = BEAR_AND_LAT_LON[CNT, 1];
                        BEAR_AND_LAT_LON[OVERFLOW_CNTR, 2] = BEAR_AND_LAT_LON[CNT, 2];
                    }
                    else
                    {
                        // Otherwise the segment from the slot's stored point to this row is drawn
                        // with DRAW_LINE, using accuracy 2 (raised to 3 there) and a 0.2 px pen.
                        // The slot then advances to this row.
                        DRAW_LINE(ColorTranslator.FromHtml(collMapStr.lblMappingLineAzColour), AU_STORE[STORE_TO, 0], AU_STORE[STORE_TO, 1],
                        BEAR_AND_LAT_LON[CNT, 1], BEAR_AND_LAT_LON[CNT, 2],
                        picwidth, picheight, ref graphics_main,
                        collMapStr.intZoomLevel, midlon, midlat, 2, 0.2f);
                        AU_STORE[STORE_TO, 0] = BEAR_AND_LAT_LON[CNT, 1];
                        AU_STORE[STORE_TO, 1] = BEAR_AND_LAT_LON[CNT, 2];
                    }
                }

                // A positive cboSleep pauses the calling thread for that many milliseconds between
                // the two passes.
                if (collMapStr.cboSleep > 0)
                {
                    System.Threading.Thread.Sleep(collMapStr.cboSleep);
                }

                // The second pass walks the set-aside rows from the most recently set aside to the
                // first, because they were stored downward. AU_STORE is not cleared, so each slot
                // continues from where the first pass left it. If nothing was set aside,
                // OVERFLOW_CNTR is one past the upper bound and the loop does not run.
                for (int CNT = OVERFLOW_CNTR; CNT <= BEAR_AND_LAT_LON.GetUpperBound(0); CNT++)
                {
                    STORE_TO = Convert.ToInt32((Convert.ToDouble(collMapStr.intIsoflectCount) / 2.0) + BEAR_AND_LAT_LON[CNT, 0] / 2.0);
                    if (AU_STORE[STORE_TO, 0] == 0)
                    {
                        AU_STORE[STORE_TO, 0] = BEAR_AND_LAT_LON[CNT, 1];
                        AU_STORE[STORE_TO, 1] = BEAR_AND_LAT_LON[CNT, 2];
                    }
                    else if (System.Math.Abs(System.Math.Abs(AU_STORE[STORE_TO, 1]) - System.Math.Abs(BEAR_AND_LAT_LON[CNT, 2])) > (2 * (System.Math.PI / 180.0)))
                    {
                        // This pass tests longitude instead. If the absolute longitudes differ by
                        // more than two degrees in radians (about 0.0349), the slot jumps to this
                        // row without drawing, so no segment spans the gap.
                        AU_STORE[STORE_TO, 0] = BEAR_AND_LAT_LON[CNT, 1];
                        AU_STORE[STORE_TO, 1] = BEAR_AND_LAT_LON[CNT, 2];
                    }
                    else
                    {
                        // Within that tolerance the segment is drawn exactly as in the first pass.
                        // No labels are written in this pass.
                        DRAW_LINE(ColorTranslator.FromHtml(collMapStr.lblMappingLineAzColour), AU_STORE[STORE_TO, 0], AU_STORE[STORE_TO, 1],
                        BEAR_AND_LAT_LON[CNT, 1], BEAR_AND_LAT_LON[CNT, 2], picwidth, picheight, ref graphics_main, collMapStr.intZoomLevel, midlon, midlat, 2, 0.2f);
                        AU_STORE[STORE_TO, 0] = BEAR_AND_LAT_LON[CNT, 1];
                        AU_STORE[STORE_TO, 1] = BEAR_AND_LAT_LON[CNT, 2];
                    }

                }
                BEAR_AND_LAT_LON = null;
                AU_STORE = null;
            }

            // ERROR PROCEDURE ^^^^^^^^^^^^^^^^
            catch (Exception ex)
            {
                ERROR_THINGS clsMINE = new ERROR_THINGS();
                clsMINE.ERR_HND("LINES_CIRCLES_AND_SQUARES.DRAW_ISOFLECT_user(" + ex.ToString() + ")");
            }
            // ^^^^^^^^^^^^^^^^
        }

        /// <summary>
        /// Same two-pass isoflect drawing as the overload above, except that the origin handed to
        /// AURORA_CALCS is decoded from a locator. That locator is strHomeLoc when chkForceHomeLoc
        /// is set, otherwise the map centre locator strCentreLoc. Everything after that call
        /// matches the other overload line for line, so a change to the slot, join or set-aside
        /// rules has to be made in both.
        /// </summary>
        public void DRAW_ISOFLECT(double auDate, ref Graphics graphics_main, int picwidth, int picheight,
                       double midlat, double midlon, clsMapping.MUF_MAPPING collMapStr)
        {
            try
            {

                // REDIM THE DATA ARRAY FOR ANY NUMBER OF ITERATIONS - 02/12/2013
                double[,] AU_STORE = new double[collMapStr.intIsoflectCount + 1, 2];
                double[,] BEAR_AND_LAT_LON = new double[(800 * (collMapStr.intIsoflectCount)) + 1, 3];
                int ROW_CNT_RTN = -1;
                int OVERFLOW_CNTR = (800 * (collMapStr.intIsoflectCount)) + 1;

                GEO_MAG clsGEO_AU = new GEO_MAG();

                int STORE_TO = 0;

                // Both branches pass identical remaining arguments; only the locator that supplies
                // the origin differs.
                if (collMapStr.chkForceHomeLoc)
                {
                    clsGEO_AU.AURORA_CALCS(clsMUF_CALCS.CALCULATE_LATITUDE(collMapStr.strHomeLoc), clsMUF_CALCS.CALCULATE_LONGITUDE(collMapStr.strHomeLoc),
                        auDate, collMapStr.cboLayerHeight, (collMapStr.MaxAuQRB + collMapStr.intAuExtension), false,
                        (collMapStr.intIsoflectCount + 1), (collMapStr.intIsoflectCount + 2),
                        ref BEAR_AND_LAT_LON, ref ROW_CNT_RTN, Convert.ToSingle(1 / Convert.ToDouble(collMapStr.intIsoStepSize)));
                }
                else
                {
                    clsGEO_AU.AURORA_CALCS(clsMUF_CALCS.CALCULATE_LATITUDE(collMapStr.strCentreLoc), clsMUF_CALCS.CALCULATE_LONGITUDE(collMapStr.strCentreLoc),
                    auDate, collMapStr.cboLayerHeight, (collMapStr.MaxAuQRB + collMapStr.intAuExtension), false,
                    (collMapStr.intIsoflectCount + 1), (collMapStr.intIsoflectCount + 2),
                    ref BEAR_AND_LAT_LON, ref ROW_CNT_RTN, Convert.ToSingle(1 / Convert.ToDouble(collMapStr.intIsoStepSize)));
                }

                for (int CNT = 0; CNT <= ROW_CNT_RTN; CNT++)
                {
                    STORE_TO = Convert.ToInt32((Convert.ToDouble(collMapStr.intIsoflectCount) / 2.0) + BEAR_AND_LAT_LON[CNT, 0] / 2.0);
                    if (AU_STORE[STORE_TO, 0] == 0)
                    {
                        AU_STORE[STORE_TO, 0] = BEAR_AND_LAT_LON[CNT, 1];
                        AU_STORE[STORE_TO, 1] = BEAR_AND_LAT_LON[CNT, 2];
                        WRITE_ISOFLECT(BEAR_AND_LAT_LON[CNT, 1], BEAR_AND_LAT_LON[CNT, 2], ref graphics_main, picwidth, picheight,
                            midlat, midlon, collMapStr, BEAR_AND_LAT_LON[CNT, 0].ToString());
                    }
                    else if (System.Math.Abs(BEAR_AND_LAT_LON[CNT, 1]) > System.Math.Abs(AU_STORE[STORE_TO, 0]) + (1 * (System.Math.PI / 180.0)))
                    {
                        OVERFLOW_CNTR--;
                        BEAR_AND_LAT_LON[OVERFLOW_CNTR, 0] = BEAR_AND_LAT_LON[CNT, 0];
                        BEAR_AND_LAT_LON[OVERFLOW_CNTR, 1] = BEAR_AND_LAT_LON[CNT, 1];
                        BEAR_AND_LAT_LON[OVERFLOW_CNTR, 2] = BEAR_AND_LAT_LON[CNT, 2];
                    }
                    else
                    {
                        DRAW_LINE(ColorTranslator.FromHtml(collMapStr.lblMappingLineAzColour), AU_STORE[STORE_TO, 0], AU_STORE[STORE_TO, 1],
                        BEAR_AND_LAT_LON[CNT, 1], BEAR_AND_LAT_LON[CNT, 2],
                        picwidth, picheight, ref graphics_main,
                        collMapStr.intZoomLevel, midlon, midlat, 2, 0.2f);
                        AU_STORE[STORE_TO, 0] = BEAR_AND_LAT_LON[CNT, 1];
                        AU_STORE[STORE_TO, 1] = BEAR_AND_LAT_LON[CNT, 2];
                    }
                }

                if (collMapStr.cboSleep > 0)
                {
                    System.Threading.Thread.Sleep(collMapStr.cboSleep);
                }

                // Second pass as in the first overload: the newest set-aside rows come first,
                // slots carry over from the first pass, and longitude jumps above two degrees in
                // radians restart a slot without drawing.
                for (int CNT = OVERFLOW_CNTR; CNT <= BEAR_AND_LAT_LON.GetUpperBound(0); CNT++)
                {
                    STORE_TO = Convert.ToInt32((Convert.ToDouble(collMapStr.intIsoflectCount) / 2.0) + BEAR_AND_LAT_LON[CNT, 0] / 2.0);
                    if (AU_STORE[STORE_TO, 0] == 0)
                    {
                        AU_STORE[STORE_TO, 0] = BEAR_AND_LAT_LON[CNT, 1];
                        AU_STORE[STORE_TO, 1] = BEAR_AND_LAT_LON[CNT, 2];
                    }
                    else if (System.Math.Abs(System.Math.Abs(AU_STORE[STORE_TO, 1]) - System.Math.Abs(BEAR_AND_LAT_LON[CNT, 2])) > (2 * (System.Math.PI / 180.0)))
                    {
                        AU_STORE[STORE_TO, 0] = BEAR_AND_LAT_LON[CNT, 1];
                        AU_STORE[STORE_TO, 1] = BEAR_AND_LAT_LON[CNT, 2];
                    }
                    else
                    {
                        DRAW_LINE(ColorTranslator.FromHtml(collMapStr.lblMappingLineAzColour), AU_STORE[STORE_TO, 0], AU_STORE[STORE_TO, 1],
                        BEAR_AND_LAT_LON[CNT, 1], BEAR_AND_LAT_LON[CNT, 2], picwidth, picheight, ref graphics_main, collMapStr.intZoomLevel, midlon, midlat, 2, 0.2f);
                        AU_STORE[STORE_TO, 0] = BEAR_AND_LAT_LON[CNT, 1];
                        AU_STORE[STORE_TO, 1] = BEAR_AND_LAT_LON[CNT, 2];
                    }
                }
                BEAR_AND_LAT_LON = null;
                AU_STORE = null;
                clsGEO_AU = null;

            }

            // ERROR PROCEDURE ^^^^^^^^^^^^^^^^
            catch (Exception ex)
            {
                ERROR_THINGS clsMINE = new ERROR_THINGS();
                clsMINE.ERR_HND("LINES_CIRCLES_AND_SQUARES.DRAW_ISOFLECT(" + ex.ToString() + ")");
            }
            // ^^^^^^^^^^^^^^^^
        }

        /********************************************************************************
'Function to Draw CIRCLES on GCM
'11/2013

'INPUT - 
'   - string pencolor 
'   - double lat1 
'   - double lon1 
'   - integer picwidth 
'   - integer picheight 
'   - ref to Graphics graphics_main 
'   - float zoomlevel 
'   - double midlon 
'   - double midlat 
'   - float penwidth 
'   - double dist

'OUTPUT - Drawing of CIRCLE

'USAGE: Call DRAW_CIRCLE_GCM(Color.FromArgb(25, 0, 0, 255), situationLAT, situationLON,
'               picfull, nudZoomLevel.Value, step2_midlat, step2_midlon, auRadius)


        */

        public bool DRAW_CIRCLE_GCM(Color pencolour, double lat1, double lon1, int picwidth, int picheight, ref Graphics graphics_main,
            float zoomlevel, double midlon, double midlat, float penwidth, double dist)
        {
            // Draws a ring of points at distance dist around a position, so the outline follows
            // the map projection rather than being a screen circle. Each whole degree of bearing
            // from 0 to 360 inclusive is visited. NUMBER_THINGS.INTEGER_MAP_LINE decides how many
            // sub-steps to add within each degree, based on the point's distance to the map centre
            // and the angle from the previous sample. All samples are projected, trimmed to the
            // count used and drawn as a closed smooth curve.
            try
            {
                Pen arcPen = new Pen(pencolour, penwidth);
                // A fixed buffer of 900001 points, trimmed by Array.Resize once the ring is built.
                PointF[] POLYGON_PTS = new PointF[900001];
                double[] NEW_LAT_LONS = new double[2];
                double[] TEMP_LAT_LONS = new double[2];
                int DEG_STEPPER_FLT = 0;
                double DEG_STEPPER = 0.0;
                int LOOPER = 0;
                int DEGADDER = 0;

                int KM_STEP = 0;
                double QTF = 0.0;
                double qrb = 0.0;
                NUMBER_THINGS clsNum = new NUMBER_THINGS();

                for (DEG_STEPPER_FLT = 0; DEG_STEPPER_FLT <= 360; DEG_STEPPER_FLT++)
                {
                    if (DEG_STEPPER_FLT == 0)
                    {
                        // Before the first degree, TEMP_LAT_LONS is seeded with the bearing-0
                        // point, so the first angle measurement has a previous sample to start
                        // from.
                        TEMP_LAT_LONS = clsXY_CONVERSIONS.NEW_LAT_LON_POS(lat1, lon1, Convert.ToDouble(DEG_STEPPER_FLT), dist);
                    }

                    NEW_LAT_LONS = clsXY_CONVERSIONS.NEW_LAT_LON_POS(lat1, lon1, DEG_STEPPER_FLT, dist);
                    qrb = clsMUF_CALCS.CALCULATE_QRB(NEW_LAT_LONS[0], NEW_LAT_LONS[1], midlat, midlon);
                    // QTF is measured from the last sample placed (TEMP_LAT_LONS, updated in the
                    // inner loop) to the next whole-degree point. Where DRAW_LINE_POINTS_GCM
                    // passes the angle twice to INTEGER_MAP_LINE, this call passes the fixed value
                    // π/2 as the last argument.
                    QTF = clsMUF_CALCS.CALCULATE_ANGLE(TEMP_LAT_LONS[0], TEMP_LAT_LONS[1], NEW_LAT_LONS[0], NEW_LAT_LONS[1],
                                               midlat, midlon);
                    KM_STEP = clsNum.INTEGER_MAP_LINE(qrb, QTF, 2, (System.Math.PI / 2));

                    // The inner loop emits KM_STEP points for the degree. DEGADDER 0 gives the
                    // degree itself, DEGADDER 1 to KM_STEP − 1 add DEGADDER / KM_STEP, and
                    // reaching KM_STEP breaks before adding a point. For example, KM_STEP 4 at
                    // degree 10 gives bearings 10, 10.25, 10.5 and 10.75. KM_STEP 0 or 1 still
                    // gives the single whole-degree point.
                    for (DEGADDER = 0; DEGADDER <= KM_STEP; DEGADDER++)
                    {
                        if (DEGADDER == 0)
                        {
                            DEG_STEPPER = Convert.ToDouble(DEG_STEPPER_FLT);
                        }
                        else
                        {
                            if (DEGADDER == KM_STEP) { break; }
                            DEG_STEPPER = Convert.ToDouble(DEG_STEPPER_FLT) +
                                   (Convert.ToDouble(DEGADDER) / Convert.ToDouble(KM_STEP));
                        }

                        // TEMP_LAT_LONS is overwritten with every sub-point, so after the inner
                        // loop it holds this degree's last sample for the next QTF.
                        TEMP_LAT_LONS = clsXY_CONVERSIONS.NEW_LAT_LON_POS(lat1, lon1, DEG_STEPPER, dist);
                        POLYGON_PTS[LOOPER] = clsXY_CONVERSIONS.LATLON_CONVERT_TO_XY_PT(TEMP_LAT_LONS[0], TEMP_LAT_LONS[1],
                            midlat, midlon, zoomlevel, picwidth, picheight);
                        LOOPER++;
                    }
                }

                // With one point per degree the ring has 361 points, because both 0 and 360 are
                // sampled. Any sub-steps add to that count.
                Array.Resize(ref POLYGON_PTS, LOOPER);

                graphics_main.SmoothingMode = SmoothingMode.AntiAlias;
                // DrawClosedCurve joins the last point back to the first with the same smooth
                // cardinal spline used between the other points.
                graphics_main.DrawClosedCurve(arcPen, POLYGON_PTS);
                POLYGON_PTS = null;

                arcPen.Dispose();
                arcPen = null;
                clsMM.FlushMemory(0);

                return true;
            }

            // ERROR PROCEDURE ^^^^^^^^^^^^^^^^
            catch (Exception ex)
            {
                ERROR_THINGS clsMINE = new ERROR_THINGS();
                clsMINE.ERR_HND("LINES_CIRCLES_AND_SQUARES.DRAW_GCM_CIRCLE(" + ex.ToString() + ")");

                return false;
            }
            // ^^^^^^^^^^^^^^^^
        }

        /********************************************************************************
'Function to Fill CIRCLES on GCM
'11/2013

'INPUT - 
'   - string pencolor 
'   - double lat1 
'   - double lon1 
'   - integer picwidth 
'   - integer picheight 
'   - ref to Graphics graphics_main 
'   - float zoomlevel 
'   - double midlon 
'   - double midlat 
'   - float penwidth 
'   - double dist

'OUTPUT - Drawing of CIRCLE

'USAGE: Call FILL_CIRCLE_GCM(New SolidBrush(Color.FromArgb(25, 0, 0, 255)), New SolidBrush(Color.FromArgb(25, 0, 0, 255)),
'                   situationLAT, situationLON,
'                     picfull, nudZoomLevel.Value, step2_midlat, step2_midlon, auRadius)

        */

        public bool FILL_CIRCLE_GCM(Color pencolour, Color fillcolour, double lat1, double lon1, int picwidth, int picheight,
            ref Graphics graphics_main,
            float zoomlevel, double midlon, double midlat, float penwidth, double dist)
        {
            // Builds the same bearing ring as DRAW_CIRCLE_GCM, with the degree counter held as a
            // float here. The ring is filled as a straight-edged polygon rather than drawn as a
            // curve.
            try
            {
                Pen arcPen = new Pen(pencolour, penwidth);
                SolidBrush BRUSH = new SolidBrush(fillcolour);
                PointF[] POLYGON_PTS = new PointF[900001];
                double[] NEW_LAT_LONS = new double[2];
                double[] TEMP_LAT_LONS = new double[2];
                float DEG_STEPPER_FLT = 0.0F;
                double DEG_STEPPER = 0.0F;
                int LOOPER = 0;
                int DEGADDER = 0;

                int KM_STEP = 0;
                double QTF = 0.0;
                double qrb = 0.0;
                NUMBER_THINGS clsNum = new NUMBER_THINGS();

                for (DEG_STEPPER_FLT = 0.0F; DEG_STEPPER_FLT <= 360.0F; DEG_STEPPER_FLT++)
                {
                    if (DEG_STEPPER_FLT == 0.0F)
                    {
                        TEMP_LAT_LONS = clsXY_CONVERSIONS.NEW_LAT_LON_POS(lat1, lon1, DEG_STEPPER_FLT, dist);
                    }

                    NEW_LAT_LONS = clsXY_CONVERSIONS.NEW_LAT_LON_POS(lat1, lon1, DEG_STEPPER_FLT, dist);
                    qrb = clsMUF_CALCS.CALCULATE_QRB(NEW_LAT_LONS[0], NEW_LAT_LONS[1], midlat, midlon);
                    QTF = clsMUF_CALCS.CALCULATE_ANGLE(TEMP_LAT_LONS[0], TEMP_LAT_LONS[1], NEW_LAT_LONS[0],
                                               NEW_LAT_LONS[1], midlat, midlon);

                    KM_STEP = clsNum.INTEGER_MAP_LINE(qrb, QTF, 2, (System.Math.PI / 2));

                    for (DEGADDER = 0; DEGADDER <= KM_STEP; DEGADDER++)
                    {
                        if (DEGADDER == 0)
                        {
                            DEG_STEPPER = DEG_STEPPER_FLT;
                        }
                        else
                        {
                            if (DEGADDER == KM_STEP) { break; }
                            DEG_STEPPER = DEG_STEPPER_FLT + (Convert.ToDouble(DEGADDER) / Convert.ToDouble(KM_STEP));
                        }

                        TEMP_LAT_LONS = clsXY_CONVERSIONS.NEW_LAT_LON_POS(lat1, lon1, DEG_STEPPER, dist);
                        POLYGON_PTS[LOOPER] = clsXY_CONVERSIONS.LATLON_CONVERT_TO_XY_PT(TEMP_LAT_LONS[0], TEMP_LAT_LONS[1], midlat, midlon,
                         zoomlevel, picwidth, picheight);
                        LOOPER++;
                    }
                }

                Array.Resize(ref POLYGON_PTS, LOOPER);

                graphics_main.SmoothingMode = SmoothingMode.AntiAlias;

                //DRAW THE POLYGON
                graphics_main.FillPolygon(BRUSH, POLYGON_PTS);

                // The fill comes first so that the outline sits on top. The test uses Color's !=
                // operator, which compares more than the ARGB value. A named colour and the same
                // ARGB built with Color.FromArgb count as different, and in that case the outline
                // is drawn.
                if (pencolour != fillcolour)
                {
                    graphics_main.DrawPolygon(arcPen, POLYGON_PTS);
                }

                POLYGON_PTS = null;

                arcPen.Dispose();
                arcPen = null;
                clsMM.FlushMemory(0);

                return true;
            }

            // ERROR PROCEDURE ^^^^^^^^^^^^^^^^
            catch (Exception ex)
            {
                ERROR_THINGS clsMINE = new ERROR_THINGS();
                clsMINE.ERR_HND("LINES_CIRCLES_AND_SQUARES.FILL_CIRCLE_GCM(" + ex.ToString() + ")");

                return false;
            }
            // ^^^^^^^^^^^^^^^^
        }

        /********************************************************************************
'Function to Draw REgion on GCM
'09/2013

'INPUT - 
'   - string pencolor 
'   - integer picwidth 
'   - integer picheight 
'   - ref to Graphics graphics_main 
'   - float zoomlevel 
'   - double midlon 
'   - double midlat 
'   - float penwidth 
'   - Array ARRAY OF LAT LON POINTS
'   - bool for polygons
'   - bool for polygon lines
'   - bool if line is unbroken
'OUTPUT - Drawing of Lines

'USAGE: Call DRAW_FILL_POLYGON(pencolour, fillcolour, reusable_graphic, penwidth,
'                   arrPoints, zoomlevel, picwidth, picheight, asLAT, asLON, True, True, True)

        */

        public bool DRAW_FILL_POLYGON(Color pencolour, Color fillcolour, ref Bitmap myimage, float penwidth,
            PointF[][] arrPoint, float zoomlevel, int picwidth, int picheight, double CentreRadLat, double CentreRadLon,
                    bool poly_fill, bool poly_draw, bool unbrokenline)
        {
            // Draws several lat/lon outlines onto a bitmap. Unlike the other methods, it makes its
            // own Graphics from myimage and disposes it at the end. Graphics.FromImage rejects
            // images with an indexed pixel format, so such a bitmap ends in the catch block with
            // false.
            try
            {

                Pen arcPen = new Pen(pencolour, penwidth);
                SolidBrush BRUSH = new SolidBrush(fillcolour);

                Graphics graphics_main = Graphics.FromImage(myimage);
                graphics_main.SmoothingMode = SmoothingMode.AntiAlias;

                for (int cnt1 = arrPoint.GetLowerBound(0); cnt1 <= arrPoint.GetUpperBound(0); cnt1++)
                {
                    // Each inner array is projected into its own buffer of the same length. A
                    // point's X is passed where the other calls pass latitude and its Y where they
                    // pass longitude. CentreRadLat and CentreRadLon fill the centre positions.
                    PointF[] GCM_POLY = new PointF[arrPoint[cnt1].GetUpperBound(0) + 1];
                    for (int pt_cnt = arrPoint[cnt1].GetLowerBound(0); pt_cnt <= arrPoint[cnt1].GetUpperBound(0); pt_cnt++)
                    {
                        GCM_POLY[pt_cnt] = clsXY_CONVERSIONS.LATLON_CONVERT_TO_XY_PT(Convert.ToDouble(arrPoint[cnt1][pt_cnt].X), Convert.ToDouble(arrPoint[cnt1][pt_cnt].Y),
                                    CentreRadLat, CentreRadLon, zoomlevel, picwidth, picheight);
                    }

                    // The flags combine as follows. With unbrokenline, poly_fill fills the closed
                    // shape and poly_draw outlines it, fill first and outline on top. Without
                    // unbrokenline, only poly_draw has any effect, drawing an open smooth curve,
                    // and poly_fill is ignored.
                    if (poly_fill && unbrokenline)
                    {
                        graphics_main.FillPolygon(BRUSH, GCM_POLY);
                    }
                    if (poly_draw && unbrokenline)
                    {
                        graphics_main.DrawPolygon(arcPen, GCM_POLY);
                    }

                    if (poly_draw && !unbrokenline)
                    {
                        graphics_main.DrawCurve(arcPen, GCM_POLY);
                    }
                }

                graphics_main.Dispose();
                graphics_main = null;

                arcPen.Dispose();
                arcPen = null;

                return true;
            }

            // ERROR PROCEDURE ^^^^^^^^^^^^^^^^
            catch (Exception ex)
            {
                ERROR_THINGS clsMINE = new ERROR_THINGS();
                clsMINE.ERR_HND("LINES_CIRCLES_AND_SQUARES.DRAW_FILL_POLYGON(" + ex.ToString() + ")");

                return false;
            }
            // ^^^^^^^^^^^^^^^^
        }

        /********************************************************************************
'Function to Draw Polygon on GCM from array
'09/2013

'INPUT - 
'   - string pencolor
'   - integer picwidth 
'   - integer picheight 
'   - ref to Graphics graphics_main 
'   - float zoomlevel 
'   - double midlon 
'   - double midlat 
'   - float penwidth 
'   - Array ARRAY OF LAT LON POINTS

'OUTPUT - Drawing of Lines

'USAGE:Call DRAW_POLYGON_GCM(line_pathpen, reusable_graphic, penwidth, PETA_PATH_ARRAY)

        */

        public bool DRAW_POLYGON_GCM(Color pencolour, ref Graphics graphics_main, float penwidth, PointF[] arrPoint)
        {
            // Outlines a closed polygon from points already in picture pixels; the last point is
            // joined back to the first with a straight edge. A null or unusable array makes
            // DrawPolygon throw, which is logged and returns false.
            try
            {
                Pen arcPen = new Pen(pencolour, penwidth);

                graphics_main.SmoothingMode = SmoothingMode.AntiAlias;

                graphics_main.DrawPolygon(arcPen, arrPoint);
                arrPoint = null;

                arcPen.Dispose();
                arcPen = null;
                clsMM.FlushMemory(0);

                return true;
            }

            // ERROR PROCEDURE ^^^^^^^^^^^^^^^^
            catch (Exception ex)
            {
                ERROR_THINGS clsMINE = new ERROR_THINGS();
                clsMINE.ERR_HND("LINES_CIRCLES_AND_SQUARES.DRAW_POLYGON_GCM(" + ex.ToString() + ")");

                return false;
            }
            // ^^^^^^^^^^^^^^^^
        }

        /********************************************************************************
'Function to Fill Polygon on GCM from array
'09/2013

'INPUT - 
'   - string pencolor
'   - string FILLcolor
'   - integer picwidth 
'   - integer picheight 
'   - ref to Graphics graphics_main 
'   - float zoomlevel 
'   - double midlon 
'   - double midlat 
'   - float penwidth 
'   - Array ARRAY OF LAT LON POINTS

'OUTPUT - Drawing of Lines

'USAGE: Call FILL_POLYGON_GCM(line_pathpen, line_pathfill, reusable_graphic, penwidth, PETA_PATH_ARRAY)

        */

        public bool FILL_POLYGON_GCM(Color pencolour, Color fillcolour, ref Graphics graphics_main, float penwidth, PointF[] arrPoint)
        {
            // Array overload: fills one polygon of picture-pixel points, then outlines it when
            // pencolour != fillcolour, using the same Color comparison as FILL_CIRCLE_GCM.
            try
            {
                Pen arcPen = new Pen(pencolour, penwidth);
                SolidBrush BRUSH = new SolidBrush(fillcolour);

                graphics_main.SmoothingMode = SmoothingMode.AntiAlias;

                //DRAW THE POLYGON
                graphics_main.FillPolygon(BRUSH, arrPoint);

                if (pencolour != fillcolour)
                {
                    graphics_main.DrawPolygon(arcPen, arrPoint);
                }

                arrPoint = null;

                arcPen.Dispose();
                arcPen = null;
                clsMM.FlushMemory(0);

                return true;
            }

            // ERROR PROCEDURE ^^^^^^^^^^^^^^^^
            catch (Exception ex)
            {
                ERROR_THINGS clsMINE = new ERROR_THINGS();
                clsMINE.ERR_HND("LINES_CIRCLES_AND_SQUARES.FILL_GCM_POLYGON(" + ex.ToString() + ")");

                return false;
            }
            // ^^^^^^^^^^^^^^^^
        }

        /********************************************************************************
'Function to Fill ArrayList Lists of Polygons on GCM from array
'09/2013

'INPUT - 
'   - string pencolor
'   - string FILLcolor
'   - integer picwidth 
'   - integer picheight 
'   - ref to Graphics graphics_main 
'   - float zoomlevel 
'   - double midlon 
'   - double midlat 
'   - float penwidth 
'   - Array ARRAY OF LAT LON POINTS IN ARRAYLIST

'OUTPUT - Drawing of Lines

'USAGE: Call FILL_POLYGON_GCM(line_pathpen, line_pathfill, reusable_graphic, penwidth, PETA_PATH_ARRAY)

        */

        public bool FILL_POLYGON_GCM(Color pencolour, Color fillcolour, ref Graphics graphics_main, float penwidth, ArrayList arrPoint)
        {
            // ArrayList overload: the foreach casts each element to PointF[], and null elements
            // are skipped. An element of another type throws InvalidCastException, which ends the
            // loop with the earlier polygons already drawn and returns false.
            try
            {
                Pen arcPen = new Pen(pencolour, penwidth);
                SolidBrush BRUSH = new SolidBrush(fillcolour);

                graphics_main.SmoothingMode = SmoothingMode.AntiAlias;

                foreach (PointF[] tmp1 in arrPoint)
                {
                    if (tmp1 != null)
                    {
                        //DRAW THE POLYGON
                        graphics_main.FillPolygon(BRUSH, tmp1);

                        if (pencolour != fillcolour)
                        {
                            graphics_main.DrawPolygon(arcPen, tmp1);
                        }
                    }
                }
                arrPoint = null;

                arcPen.Dispose();
                arcPen = null;
                clsMM.FlushMemory(0);

                return true;
            }

            // ERROR PROCEDURE ^^^^^^^^^^^^^^^^
            catch (Exception ex)
            {
                ERROR_THINGS clsMINE = new ERROR_THINGS();
                clsMINE.ERR_HND("LINES_CIRCLES_AND_SQUARES.FILL_GCM_POLYGON(" + ex.ToString() + ")");

                return false;
            }
            // ^^^^^^^^^^^^^^^^
        }

        /********************************************************************************
'Function to FILL REGION GCM
'09/2013

'INPUT - 

'OUTPUT - Drawing 

'USAGE: Call FILL_POLYGON_REGION_GCM()

        */

        public bool FILL_POLYGON_REGION_GCM(Color fillcolour, ref Graphics graphics_main, ArrayList arrPoint)
        {
            // Fills every Region in the list with one brush; elements are cast to Region, such as
            // those returned by CREATE_REGION. Nulls are skipped, and other types throw and are
            // logged. The regions are not disposed here; they stay with the caller.
            try
            {
                SolidBrush BRUSH = new SolidBrush(fillcolour);

                graphics_main.SmoothingMode = SmoothingMode.AntiAlias;

                foreach (Region tmp1 in arrPoint)
                {
                    if (tmp1 != null)
                    {
                        //DRAW THE POLYGON
                        graphics_main.FillRegion(BRUSH, tmp1);
                    }
                }
                arrPoint = null;

                BRUSH.Dispose();
                BRUSH = null;
                clsMM.FlushMemory(0);

                return true;
            }

            // ERROR PROCEDURE ^^^^^^^^^^^^^^^^
            catch (Exception ex)
            {
                ERROR_THINGS clsMINE = new ERROR_THINGS();
                clsMINE.ERR_HND("LINES_CIRCLES_AND_SQUARES.FILL_GCM_POLYGON(" + ex.ToString() + ")");

                return false;
            }
            // ^^^^^^^^^^^^^^^^
        }

        /********************************************************************************
'Function to CREATE REGION and return region
'09/2013

'INPUT - 
'   - array holding points

'OUTPUT - Drawing of Lines

'USAGE: Call CREATE_REGION(POLY_LINES_LIST())

        */

        public Region CREATE_REGION(PointF[] arrPoint)
        {
            // Turns a polygon of picture-pixel points into a Region, for filling with
            // FILL_POLYGON_REGION_GCM or hit-testing with CHECK_REGION; AddPolygon closes the
            // figure. It returns null if the points are rejected, so callers must test the result
            // before use. The returned Region is IDisposable and belongs to the caller.
            try
            {
                GraphicsPath path = new GraphicsPath();
                // Draw the path
                path.AddPolygon(arrPoint);
                arrPoint = null;
                return new Region(path);
            }

            // ERROR PROCEDURE ^^^^^^^^^^^^^^^^
            catch (Exception ex)
            {
                ERROR_THINGS clsMINE = new ERROR_THINGS();
                clsMINE.ERR_HND("LINES_CIRCLES_AND_SQUARES.CREATE_REGION(" + ex.ToString() + ")");
                return null;
            }
            // ^^^^^^^^^^^^^^^^
        }

        /********************************************************************************
'Function to CHECK REGION
'09/2013

'INPUT - 
'     - points of location
'     - region to check polygon on

'OUTPUT - true or false

'USAGE: Call CHECK_REGION(localpt, Me.kp_region(cntr, 5))

        */

        public bool CHECK_REGION(PointF pf, Region r)
        {
            // Hit test that is true when the point lies inside the region. No Graphics is
            // supplied, so the test uses the region's own coordinates, which must be the same
            // pixel space as the point. A null region throws, is logged and yields false, the same
            // result as a miss.
            try
            {
                return r.IsVisible(pf.X, pf.Y);
            }

            // ERROR PROCEDURE ^^^^^^^^^^^^^^^^
            catch (Exception ex)
            {
                ERROR_THINGS clsMINE = new ERROR_THINGS();
                clsMINE.ERR_HND("LINES_CIRCLES_AND_SQUARES.CHECK_REGION(" + ex.ToString() + ")");
                return false;
            }
            // ^^^^^^^^^^^^^^^^
        }

        /********************************************************************************
'Function to Draw grid square
'10/2013

'INPUT - 
'   - lat
'   - lon 
'   - zoomlevel
'   - picboxwidth
'   - picboxheight
'   - midlon
'   - midlat

'OUTPUT - 6 figure grid square

'USAGE: Call DRAW_SQUARE(latlocal, lonlocal, zoomlevel, picwidth, picheight, midlon, midlat)

        */

        public PointF[] DRAW_SQUARE(double lat1, double lon1, float zoomlevel, int picwidth, int picheight,
       double midlon, double midlat)
        {
            // Returns the four corner points, in picture pixels, of the four-character locator
            // square that holds the given position; drawing is left to the caller. An empty array
            // means either that no locator longer than three characters was produced or that
            // something threw.
            try
            {
                PointF[] array_output = new PointF[4];
                string loc6 = clsMUF_CALCS.CALCULATE_LOCATOR(lat1, lon1, 6);

                if (loc6.Length > 3)
                {
                    // Keeps only the first four characters, reducing the six-character locator to
                    // its enclosing square.
                    loc6 = loc6.Substring(0, 4);
                }
                else
                {
                    return new PointF[0];
                }

                // Each of the suffixes AX, XX, XA and AA pairs the letters A and X, and each
                // shares one letter with the next (AA also shares one with AX). The points
                // therefore go round the square in order, forming a four-sided polygon.
                array_output[0] = clsXY_CONVERSIONS.LATLON_CONVERT_TO_XY_PT(clsMUF_CALCS.CALCULATE_LATITUDE(loc6 + "AX"),
                    clsMUF_CALCS.CALCULATE_LONGITUDE(loc6 + "AX"), midlat, midlon, zoomlevel, picwidth, picheight);

                array_output[1] = clsXY_CONVERSIONS.LATLON_CONVERT_TO_XY_PT(clsMUF_CALCS.CALCULATE_LATITUDE(loc6 + "XX"),
                    clsMUF_CALCS.CALCULATE_LONGITUDE(loc6 + "XX"), midlat, midlon, zoomlevel, picwidth, picheight);
                array_output[2] = clsXY_CONVERSIONS.LATLON_CONVERT_TO_XY_PT(clsMUF_CALCS.CALCULATE_LATITUDE(loc6 + "XA"),
                    clsMUF_CALCS.CALCULATE_LONGITUDE(loc6 + "XA"), midlat, midlon, zoomlevel, picwidth, picheight);
                array_output[3] = clsXY_CONVERSIONS.LATLON_CONVERT_TO_XY_PT(clsMUF_CALCS.CALCULATE_LATITUDE(loc6 + "AA"),
                    clsMUF_CALCS.CALCULATE_LONGITUDE(loc6 + "AA"), midlat, midlon, zoomlevel, picwidth, picheight);
                return array_output;
            }

            // ERROR PROCEDURE ^^^^^^^^^^^^^^^^
            catch (Exception ex)
            {
                ERROR_THINGS clsMINE = new ERROR_THINGS();
                clsMINE.ERR_HND("LINES_CIRCLES_AND_SQUARES.DRAW_SQUARE(" + ex.ToString() + ")");
                return new PointF[0];
            }
            // ^^^^^^^^^^^^^^^^
        }
        /********************************************************************************
	 'Function to Draw Lines on Transparent Lines picture for User Path
    '05/2013
	
	'INPUT - Grid Square 1, 2
	'       - picture box size
	'       - picture box back color
	'       - grid centre
	'       - selected duplex type
	'       - dxlog - object for logs
	'       - invert rx bool
	'       - amp_data - converted muf data
	'       - area being displayed
	'OUTPUT - grid line picture box
	
	'USAGE: reusable_p_box.Image = USER_DRAW_LINE(cmbDXLog.Text, cmbDXLog2.Text, reusable_p_box.Width, _
    '                         reusable_p_box.Height, pitch_picLine.BackColor, _
    '                         cmbSelectNewCentre.Text, Me.nudZoomLevel.Value, cmbCentreType.Text, dxlog, chkINVERT_RX.Checked, amp_data, intAreaDisplay)

        */

        public Bitmap USER_DRAW_LINE(String loc1, String loc2, int picboxWidth, int picboxHeight, String strCentreLoc, float zoomlevel,
            string lblMappingLineYourPathColour, string lblMappingPointCentreColour, string lblMappingPointYourPathColour, clsMapping.MUF_MAPPING collMapStr)
        {

            // Renders one user path onto a new transparent bitmap the size of the picture box: the
            // path line, the two end points and the path midpoint, each switched on by a flag in
            // collMapStr. Positions are relative to the centre locator strCentreLoc. The caller
            // owns the returned Bitmap and must dispose it. Drawing goes through a second
            // LINES_CIRCLES_AND_SQUARES instance, not this object's helper fields.
            try
            {

                IMAGE_THINGS clsIMG = new IMAGE_THINGS();
                LINES_CIRCLES_AND_SQUARES clsStampLines = new LINES_CIRCLES_AND_SQUARES();

                //create a blank png to store the grid lines and make transparent
                Bitmap lgBitmap;
                lgBitmap = clsIMG.TRANSPARENT_BITMAP(picboxWidth, picboxHeight);

                // ================================
                double centreLat = clsMUF_CALCS.CALCULATE_LATITUDE(strCentreLoc);
                double centreLon = clsMUF_CALCS.CALCULATE_LONGITUDE(strCentreLoc);

                // Both locators pass through CHECK_LOCATOR_SYNTAX before they are compared or
                // used. If the results are identical, a 1×1 bitmap is returned instead of a
                // zero-length path.
                loc1 = clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(loc1);
                loc2 = clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(loc2);

                if (loc1 == loc2)
                {
                    return new Bitmap(1, 1);
                }

                // Only locators longer than five characters are drawn; if either is shorter, the
                // blank transparent bitmap is returned unchanged. The order matters: the line
                // comes first, then the start point, the midpoint and the far end, so the points
                // sit on top of the line.
                if (loc1.Length > 5 & loc2.Length > 5)
                {
                    Graphics lgGraphics;
                    lgGraphics = Graphics.FromImage(lgBitmap);

                    // PATH LINE
                    if (collMapStr.boolLINES)
                    {
                        // cboLineWidth is in tenths, so 15 gives a 1.5 px pen. centreLon is passed
                        // before centreLat to match DRAW_LINE_GCM's midlon, midlat order.
                        clsStampLines.DRAW_LINE_GCM(ColorTranslator.FromHtml(lblMappingLineYourPathColour), clsMUF_CALCS.CALCULATE_LATITUDE(loc1), clsMUF_CALCS.CALCULATE_LONGITUDE(loc1),
                            clsMUF_CALCS.CALCULATE_LATITUDE(loc2), clsMUF_CALCS.CALCULATE_LONGITUDE(loc2), lgBitmap.Width, lgBitmap.Height, ref lgGraphics,
                            zoomlevel, centreLon, centreLat, System.Convert.ToSingle(collMapStr.cboLineWidth / 10.0));
                    }
                    //draw points on Line
                    if (collMapStr.boolPOINTS)
                    {
                        clsStampLines.DRAW_POINT(clsMUF_CALCS.CALCULATE_LATITUDE(loc1), clsMUF_CALCS.CALCULATE_LONGITUDE(loc1), ref lgGraphics,
                        ColorTranslator.FromHtml(lblMappingPointYourPathColour), zoomlevel, lgBitmap.Width, lgBitmap.Height, centreLon, centreLat, collMapStr.intPointSize);
                    }
                    // zoom centre
                    if (collMapStr.boolCENTRE)
                    {
                        // CALCULATE_MIDLOCATOR_XY is called twice, with selector 0 and then 1, and
                        // the two results become the latitude and longitude of the centre dot.
                        clsStampLines.DRAW_POINT(clsMUF_CALCS.CALCULATE_MIDLOCATOR_XY(clsMUF_CALCS.CALCULATE_LATITUDE(loc1), clsMUF_CALCS.CALCULATE_LONGITUDE(loc1), clsMUF_CALCS.CALCULATE_LATITUDE(loc2), clsMUF_CALCS.CALCULATE_LONGITUDE(loc2), 0),
                        clsMUF_CALCS.CALCULATE_MIDLOCATOR_XY(clsMUF_CALCS.CALCULATE_LATITUDE(loc1), clsMUF_CALCS.CALCULATE_LONGITUDE(loc1), clsMUF_CALCS.CALCULATE_LATITUDE(loc2), clsMUF_CALCS.CALCULATE_LONGITUDE(loc2), 1), ref lgGraphics,
                       ColorTranslator.FromHtml(lblMappingPointCentreColour), zoomlevel, lgBitmap.Width, lgBitmap.Height, centreLon, centreLat, collMapStr.intPointSize);
                    }
                    // far end
                    if (collMapStr.boolPOINTS)
                    {
                        clsStampLines.DRAW_POINT(clsMUF_CALCS.CALCULATE_LATITUDE(loc2), clsMUF_CALCS.CALCULATE_LONGITUDE(loc2), ref lgGraphics,
                        ColorTranslator.FromHtml(lblMappingPointYourPathColour), zoomlevel, lgBitmap.Width, lgBitmap.Height, centreLon, centreLat, collMapStr.intPointSize);
                    }

                    lgGraphics.Dispose();
                    lgGraphics = null;
                }
                clsMM.FlushMemory(0);
                return lgBitmap;
            }
            catch (Exception ex)
            {
                ERROR_THINGS clsMINE = new ERROR_THINGS();
                clsMINE.ERR_HND("clsMapping.USER_DRAW_LINE(" + ex.ToString() + ")");
                // Any failure returns a 1×1 bitmap, so callers always get an image to assign.
                return new Bitmap(1, 1);
            }
        }

        /********************************************************************************
'Draw Centre Radials
'05/2014

'INPUT - 
'      - float intstepper
'      - double lat1
'      - double lon1
'      - Graphics - graphics storage
'       - pen colour
'       - zoomlevel
'       - picwidth as integer
'       - picwidth as integer
'       - midlon as Double
'       - midlat as Double
'       - mapping structure

'OUTPUT - Drawing of CIRCLE on Map

'USAGE: Call DRAW_CENTRE_RADIALS(45, Cent_Lat, Cent_Lon, reusable_graphic, FromHtml(lblMappingCentreRadialAzColour),
'           nudZoomLevel.Value, reusable_p_box.Width, reusable_p_box.Height, midlon, midlat, collMapStr)

        */

        public void DRAW_CENTRE_RADIALS(float intStepper, double lat1, double lon1, ref Graphics graphics_main, Color pencolor, float zoomlevel, int picwidth, int picheight, double midlon, double midlat)
        {

            // Draws straight screen-space spokes around the map centre by outlining pie slices of
            // a large ellipse. The lat1 and lon1 arguments are overwritten before use, so only the
            // converted map centre, the zoom and the picture size decide the geometry.
            try
            {

                float[] latlon = new float[2];
                latlon = clsXY_CONVERSIONS.LATLON_CONVERT_TO_XY(midlat, midlon, midlat, midlon);

                Pen radialpen = new Pen(pencolor, 0.01f);

                // This reduces to 2 × (y × zoomlevel) + picheight, and the same for lon1 with x
                // and picwidth. When the centre converts to (0, 0), lat1 becomes picheight and
                // lon1 becomes picwidth. For example, 800×600 gives a rectangle at (−400, −300)
                // sized 1600×1200, centred on pixel (400, 300), whose ellipse lies outside the
                // picture so that only the radii show.
                lat1 = (latlon[0] * zoomlevel + picheight / 2.0) * 2 / Convert.ToDouble(picheight) * picheight;
                lon1 = (latlon[1] * zoomlevel + picwidth / 2.0) * 2 / Convert.ToDouble(picwidth) * picwidth;

                RectangleF myRectangle = new RectangleF(Convert.ToSingle(-lon1 / 2.0), Convert.ToSingle(-lat1 / 2.0),
               Convert.ToSingle(lon1 * 2.0), Convert.ToSingle(lat1 * 2.0));

                float star = 0;

                graphics_main.SmoothingMode = SmoothingMode.AntiAlias;

                // star runs from −180 to 180 inclusive in steps of intStepper; a step of 45 gives
                // 9 pies.
                for (star = -180; star <= 180; star += intStepper)
                {
                    // DrawPie takes a start angle and a sweep, in degrees clockwise from the
                    // positive x-axis, and draws radii at start and at start + sweep. Here the
                    // start is star + intStepper and the sweep is star. For example, star −180
                    // with step 45 gives start −135 and sweep −180.
                    graphics_main.DrawPie(radialpen, myRectangle, star + intStepper, star);
                }

                radialpen.Dispose();
                radialpen = null;
                clsMM.FlushMemory(0);

            }

            // ERROR PROCEDURE ^^^^^^^^^^^^^^^^
            catch (Exception ex)
            {
                ERROR_THINGS clsMINE = new ERROR_THINGS();
                // Logged with the clsMapping prefix, as are the other radial, label and user-path
                // methods.
                clsMINE.ERR_HND("clsMapping.DRAW_CENTRE_RADIALS(" + ex.ToString() + ")");
            }
            // ^^^^^^^^^^^^^^^^

        }

        /********************************************************************************
'Draw Centre Radials GCM
'05/2014

'INPUT - 
'      - float intstepper
'      - double lat1
'      - double lon1
'      - Graphics - graphics storage
'       - pen colour
'       - zoomlevel
'       - picwidth as integer
'       - picwidth as integer
'       - midlon as Double
'       - midlat as Double
'       - mapping structure

'OUTPUT - Drawing of CIRCLE on Map

'USAGE: Call DRAW_CENTRE_RADIALS(45, Cent_Lat, Cent_Lon, reusable_graphic, FromHtml(lblMappingCentreRadialAzColour),
'           nudZoomLevel.Value, reusable_p_box.Width, reusable_p_box.Height, midlon, midlat, collMapStr)

        */

        public void DRAW_CENTRE_RADIALS(float snStepper, double lat1, double lon1, ref Graphics graphics_main, Color pencolor, float zoomlevel, int picwidth, int picheight, double midlon, double midlat, clsMapping.MUF_MAPPING collMapStr)
        {

            // GCM overload: draws each spoke as a projected path from (lat1, lon1), built by
            // DRAW_LINE_GCM, to a point at a fixed distance along that bearing, so the spokes
            // follow the projection instead of being straight screen lines.
            try
            {

                double[] latlon = new double[2];

                NUMBER_THINGS clsNum = new NUMBER_THINGS();

                float star = 0;
                // Spoke length is the centre-to-home distance rounded to an integer, plus
                // intDrawDistance. For example, 1234.6 rounds to 1235, and with intDrawDistance
                // 2000 the length is 3235.
                int localdistance = System.Convert.ToInt32(clsMUF_CALCS.CALCULATE_QRB(clsMUF_CALCS.CALCULATE_LATITUDE(collMapStr.strCentreLoc), clsMUF_CALCS.CALCULATE_LONGITUDE(collMapStr.strCentreLoc),
                    clsMUF_CALCS.CALCULATE_LATITUDE(collMapStr.strHomeLoc), clsMUF_CALCS.CALCULATE_LONGITUDE(collMapStr.strHomeLoc))) + collMapStr.intDrawDistance;

                // The length is capped at one below dblMaxQrb rounded to an integer; if that were
                // 5000, anything above it would become 4999.
                if (localdistance > System.Convert.ToInt32(clsLiveMufCalcs.dblMaxQrb))
                {
                    localdistance = System.Convert.ToInt32(clsLiveMufCalcs.dblMaxQrb) - 1;
                }

                // Bearings run from 0 up to 355 in steps of snStepper. A step of 30 gives 12
                // spokes, from 0 to 330, and a step of 5 gives 72.
                for (star = 0; star <= 355; star = System.Convert.ToSingle(star + snStepper))
                {
                    latlon = clsXY_CONVERSIONS.NEW_LAT_LON_POS(lat1, lon1, star, localdistance);
                    DRAW_LINE_GCM(pencolor, lat1, lon1, latlon[0], latlon[1], picwidth, picheight, ref graphics_main, zoomlevel, midlon, midlat, 0.2f);
                }
                clsMM.FlushMemory(0);

            }

            // ERROR PROCEDURE ^^^^^^^^^^^^^^^^
            catch (Exception ex)
            {
                ERROR_THINGS clsMINE = new ERROR_THINGS();
                clsMINE.ERR_HND("clsMapping.DRAW_CENTRE_RADIALS_GCM(" + ex.ToString() + ")");
            }
            // ^^^^^^^^^^^^^^^^

        }

        /********************************************************************************
'Draw Text at on radials
'05/2014

'INPUT - 
'      - ref to Graphics graphics_main
'       - pen colour
'       - picwidth as integer
'       - picwidth as integer
'       - midlon as Double
'       - midlat as Double
'       - mapping structure
'       - qrbT = heading

'OUTPUT - Drawing of Text

'USAGE:

        */

        public void DRAW_RADIAL_TEXT(ref Graphics graphics_main, Color pencolor, int picwidth, int picheight, double midlon, double midlat, clsMapping.MUF_MAPPING collMapStr, double qrbT)
        {

            // Writes azimuth labels on a ring around the map centre. The ring radius paddy is
            // derived from qrbT, the map scale and the zoom, and is then capped. Without
            // chkForceHomeLoc each label shows its bearing from the map centre. With
            // chkForceHomeLoc the code searches the ring for the points whose bearing from the
            // home locator matches each wanted azimuth.
            try
            {

                double[] latlon = new double[2];
                float[] latlonxy = new float[2];

                //variable for loop
                int star;

                //the font size
                Font DrawFont = new Font("Courier New", 10, FontStyle.Bold);
                SolidBrush RadialTxt = new SolidBrush(pencolor);

                TEXT_FOR_MAPS clsText = new TEXT_FOR_MAPS();

                graphics_main.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                int paddy = 0;

                // Scale factor used together with clsMapping.pixel_1000km; it becomes 970 when
                // intMapSizeLimit is 1000.
                int lMaxDistPossible = 980;
                if (collMapStr.intMapSizeLimit == 1000)
                {
                    lMaxDistPossible = 970;
                }

                // paddy = qrbT / pixel_1000km × lMaxDistPossible, divided by the zoom when the
                // zoom is not zero. For example, qrbT 50, pixel_1000km 100, lMaxDistPossible 980
                // and zoom 2 give 0.5 × 490 = 245.
                if (collMapStr.intZoomLevel == 0)
                {
                    paddy = System.Convert.ToInt32((qrbT / clsMapping.pixel_1000km) * lMaxDistPossible);
                }
                else
                {
                    paddy = System.Convert.ToInt32((qrbT / clsMapping.pixel_1000km) * (lMaxDistPossible / Convert.ToDouble(collMapStr.intZoomLevel)));
                }

                // Two caps follow in turn: first intDrawDistance, then 20038.
                if (paddy > collMapStr.intDrawDistance)
                {
                    paddy = collMapStr.intDrawDistance;
                }

                double MeasuredFontSizeHeight = 0.0;
                double MeasuredFontSizeSize = 0.0;

                // The font's height and point size are used to centre each label: the shift is
                // half of size × digit count horizontally and half the height vertically.
                MeasuredFontSizeHeight = DrawFont.Height;
                MeasuredFontSizeSize = DrawFont.Size;

                float TextX = 0;
                float TextY = 0;
                float ptAdder_x = 0;
                float ptAdder_y = 0;
                float star2 = 0;
                int am_measurer = 0;

                if (paddy > 20038)
                {
                    paddy = 20038;
                }

                if (collMapStr.chkForceHomeLoc)
                {
                    //find azimuths and draw circles for these only
                    int[] sardines = new int[361];
                    // sardines holds the azimuths still to be labelled, from 0 up to 355 in steps
                    // of cboAzimuthSpacing. A spacing of 45 gives 8 entries, 0 to 315. The array
                    // is trimmed to cnt1 entries once it is filled.
                    int sardine = 0;

                    int cnt1 = 0;

                    for (star = 0; star <= 355; star += collMapStr.cboAzimuthSpacing)
                    {
                        sardines[cnt1] = star;
                        cnt1++;
                    }

                    Array.Resize(ref sardines, cnt1);
                    for (sardine = 0; sardine <= sardines.GetUpperBound(0); sardine++)
                    {
                        if (sardines[sardine] >= 0)
                        {
                            // First search: for each wanted azimuth, walk the ring around the map
                            // centre in whole degrees and take the first point whose bearing from
                            // the home locator, rounded to an integer, equals that azimuth.
                            for (star2 = 0; star2 <= 359; star2++)
                            {
                                latlon = clsXY_CONVERSIONS.NEW_LAT_LON_POS(midlat, midlon, star2, paddy);
                                am_measurer = System.Convert.ToInt32(clsMUF_CALCS.CALCULATE_QTF_FAST(clsMUF_CALCS.CALCULATE_LATITUDE(collMapStr.strHomeLoc), clsMUF_CALCS.CALCULATE_LONGITUDE(collMapStr.strHomeLoc), latlon[0], latlon[1]));
                                // Convert.ToInt32 rounds, so 359.6 becomes 360, which is folded to
                                // 0 so that it can match a wanted 0.
                                if (am_measurer == 360)
                                {
                                    am_measurer = 0;
                                }

                                if (am_measurer == sardines[sardine])
                                {
                                    latlonxy = clsXY_CONVERSIONS.LATLON_CONVERT_TO_XY(latlon[0], latlon[1], midlat, midlon);
                                    // The label is centred on the ring point. For example, label
                                    // 120 (three digits) in the 10-point font is shifted left by
                                    // 10 × 3 / 2 = 15 pixels and up by half the font height.
                                    ptAdder_x = System.Convert.ToSingle(MeasuredFontSizeSize * (sardines[sardine].ToString().Length) / 2.0);
                                    ptAdder_y = System.Convert.ToSingle(MeasuredFontSizeHeight / 2.0);

                                    TextX = System.Convert.ToSingle((latlonxy[1] * collMapStr.intZoomLevel) + ((picwidth / 2.0 - ptAdder_x)));
                                    TextY = System.Convert.ToSingle((latlonxy[0] * collMapStr.intZoomLevel) + ((picheight / 2.0 - ptAdder_y)));

                                    clsText.PICTURE_WRITE_TEXT(TextX, TextY, sardines[sardine].ToString(), DrawFont, ref graphics_main, RadialTxt);
                                    // A negative value marks the azimuth as placed, so neither
                                    // pass labels it again.
                                    sardines[sardine] = -11;
                                    break;

                                }
                            }
                        }
                    }
                    for (sardine = 0; sardine <= sardines.GetUpperBound(0); sardine++)
                    {
                        if (sardines[sardine] >= 0)
                        {
                            // Second search for the azimuths the whole-degree walk missed, trying
                            // half-degree steps from 0 to 359 (719 positions per azimuth). Any
                            // azimuth still unmatched after this gets no label.
                            for (star2 = 0; star2 <= 359; star2 += 0.5f)
                            {
                                latlon = clsXY_CONVERSIONS.NEW_LAT_LON_POS(midlat, midlon, star2, paddy);
                                am_measurer = System.Convert.ToInt32(clsMUF_CALCS.CALCULATE_QTF_FAST(clsMUF_CALCS.CALCULATE_LATITUDE(collMapStr.strHomeLoc), clsMUF_CALCS.CALCULATE_LONGITUDE(collMapStr.strHomeLoc), latlon[0], latlon[1]));
                                if (am_measurer == 360)
                                {
                                    am_measurer = 0;
                                }

                                if (am_measurer == sardines[sardine])
                                {
                                    latlonxy = clsXY_CONVERSIONS.LATLON_CONVERT_TO_XY(latlon[0], latlon[1], midlat, midlon);
                                    ptAdder_x = System.Convert.ToSingle(MeasuredFontSizeSize * (sardines[sardine].ToString().Length) / 2.0);
                                    ptAdder_y = System.Convert.ToSingle(MeasuredFontSizeHeight / 2.0);

                                    TextX = System.Convert.ToSingle((latlonxy[1] * collMapStr.intZoomLevel) + ((picwidth / 2.0 - ptAdder_x)));
                                    TextY = System.Convert.ToSingle((latlonxy[0] * collMapStr.intZoomLevel) + ((picheight / 2.0 - ptAdder_y)));

                                    clsText.PICTURE_WRITE_TEXT(TextX, TextY, sardines[sardine].ToString(), DrawFont, ref graphics_main, RadialTxt);
                                    sardines[sardine] = -11;
                                    break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Without a forced home locator, each label is placed on the ring at its own
                    // bearing from the map centre and shows that bearing.
                    for (star = 0; star <= 355; star += collMapStr.cboAzimuthSpacing)
                    {
                        graphics_main.SmoothingMode = SmoothingMode.AntiAlias;
                        latlon = clsXY_CONVERSIONS.NEW_LAT_LON_POS(midlat, midlon, star, paddy);
                        latlonxy = clsXY_CONVERSIONS.LATLON_CONVERT_TO_XY(latlon[0], latlon[1], midlat, midlon);

                        ptAdder_x = System.Convert.ToSingle(MeasuredFontSizeSize * (star2.ToString().Length) / 2.0);
                        ptAdder_y = System.Convert.ToSingle(MeasuredFontSizeHeight / 2.0);

                        TextX = System.Convert.ToSingle((latlonxy[1] * collMapStr.intZoomLevel) + ((picwidth / 2.0 - ptAdder_x)));
                        TextY = System.Convert.ToSingle((latlonxy[0] * collMapStr.intZoomLevel) + ((picheight / 2.0 - ptAdder_y)));

                        clsText.PICTURE_WRITE_TEXT(TextX, TextY, star.ToString(), DrawFont, ref graphics_main, RadialTxt);
                    }
                }
                clsMM.FlushMemory(0);

            }

            // ERROR PROCEDURE ^^^^^^^^^^^^^^^^
            catch (Exception ex)
            {
                ERROR_THINGS clsMINE = new ERROR_THINGS();
                clsMINE.ERR_HND("clsMapping.DRAW_RADIAL_TEXT(" + ex.ToString() + ")");
            }
            // ^^^^^^^^^^^^^^^^
        }

        /********************************************************************************
'Draw Text at on radials ASTRO
'05/2014

'INPUT - 
'      - ref to Graphics graphics_main
'       - pen colour
'       - picwidth as integer
'       - picwidth as integer
'       - midlon as Double
'       - midlat as Double
'       - mapping structure
'       - qrbT = heading

'OUTPUT - 

'USAGE:

        */

        public void DRAW_RADIAL_TEXT_ASTRO(ref Graphics graphics_main, Color pencolor, int picwidth, int picheight, double midlon, double midlat, clsMapping.MUF_MAPPING collMapStr, double qrbT, bool invAZ)
        {

            // Variant of DRAW_RADIAL_TEXT that centres each label on its ring point with
            // PICTURE_WRITE_TEXT_MID and numbers the labels in reverse, shifted by asAzOffset. The
            // radius uses the same scale formula and intDrawDistance cap, but the final cap is
            // 10019 instead of 20038.
            try
            {

                double[] latlon = new double[2];
                float[] latlonxy = new float[2];

                int star;
                TEXT_FOR_MAPS clsText = new TEXT_FOR_MAPS();

                graphics_main.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                int paddy = 0;

                int lMaxDistPossible = 980;
                if (collMapStr.intMapSizeLimit == 1000)
                {
                    lMaxDistPossible = 970;
                }

                if (collMapStr.intZoomLevel == 0)
                {
                    paddy = System.Convert.ToInt32((qrbT / clsMapping.pixel_1000km) * lMaxDistPossible);
                }
                else
                {
                    paddy = System.Convert.ToInt32((qrbT / clsMapping.pixel_1000km) * (lMaxDistPossible / Convert.ToDouble(collMapStr.intZoomLevel)));
                }

                if (paddy > collMapStr.intDrawDistance)
                {
                    paddy = collMapStr.intDrawDistance;
                }

                float TextX = 0;
                float TextY = 0;

                if (paddy > 10019)
                {
                    paddy = 10019;
                }

                // One label per azimuth step from the map centre, from 0 up to 355.
                for (star = 0; star <= 355; star += collMapStr.cboAzimuthSpacing)
                {
                    graphics_main.SmoothingMode = SmoothingMode.AntiAlias;
                    latlon = clsXY_CONVERSIONS.NEW_LAT_LON_POS(midlat, midlon, star, paddy);
                    latlonxy = clsXY_CONVERSIONS.LATLON_CONVERT_TO_XY(latlon[0], latlon[1], midlat, midlon);

                    TextX = System.Convert.ToSingle((latlonxy[1] * collMapStr.intZoomLevel) + picwidth / 2.0);
                    TextY = System.Convert.ToSingle((latlonxy[0] * collMapStr.intZoomLevel) + picheight / 2.0);
                    // The value shown is (720 − star − asAzOffset) mod 360, so labels count down
                    // as the bearing rises. With offset 0, star 0 shows 0, star 30 shows 330 and
                    // star 90 shows 270. An offset of 20 makes star 90 show 250.
                    clsText.PICTURE_WRITE_TEXT_MID(TextX, TextY, ((720 - star - collMapStr.asAzOffset)%360).ToString().Replace("360","0").ToString(), pencolor, "Courier New", 10, ref graphics_main, FontStyle.Bold, 1.0F);
                }
                clsMM.FlushMemory(0);

            }

            // ERROR PROCEDURE ^^^^^^^^^^^^^^^^
            catch (Exception ex)
            {
                ERROR_THINGS clsMINE = new ERROR_THINGS();
                // Failures here are logged under the same DRAW_RADIAL_TEXT tag as the plain label
                // method, so the log does not tell the two apart.
                clsMINE.ERR_HND("clsMapping.DRAW_RADIAL_TEXT(" + ex.ToString() + ")");
            }
            // ^^^^^^^^^^^^^^^^
        }

    }

}
