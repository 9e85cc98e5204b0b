/*
 * Draws locator grid overlays onto the map. The two label methods walk fixed latitude/longitude
 * cells and test each cell against its distance from the map centre using CALCULATE_QRB. Cells
 * within intDrawDistance are projected through LATLON_CONVERT_TO_XY and zoomlevel, and text is
 * drawn there in a font sized from the zoom. DRAW_GRID_LINES draws parallels and meridians as
 * short curved segments through its own Graphics on the given bitmap. Each pass ends with
 * FlushMemory(0) on the shared MemoryManagement field.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace Live_MUF
{
    public class GRIDS_AND_SQUARES
    {
        /// <summary>
        /// Shared by all three methods for the FlushMemory calls made after drawing.
        /// </summary>
        MemoryManagement clsMM = new MemoryManagement();

        /// <summary>
        /// Labels 20-by-10-degree cells with two letters on graphics_main. Returns true on success,
        /// or false after logging an error.
        /// </summary>
        public bool CREATE_GRID_LETTERS(Color pencolour, int picwidth, int picheight, Graphics graphics_main, float zoomlevel, double midlonrad, double midlatrad, int intDrawDistance)
        {
            try
            {
                clsLiveMufCalcs clsSUNCALC = new clsLiveMufCalcs();
                float xpoint = 0;
                float ydim = 0;
                float xdim = 10;
                float ydim2 = 20;
                // Latitude runs from -85 to 85 in 10-degree steps and longitude from -170 to 170
                // in 20-degree steps. That gives 18 values each, matching the 18 letters in
                // strAlph, and these points are the cell centres.
                float xdims = -85;
                float xdime = 85;
                float ydims = -170;
                float ydime = 170;

                string strAlph = "ABCDEFGHIJKLMNOPQR";
                int i = 0;
                int j = 0;
                float[] xy = null;
                float fontsize = 8f;
                XY_CONVERSIONS clsXY2 = new XY_CONVERSIONS();

                graphics_main.SmoothingMode = SmoothingMode.AntiAlias;
                // Font size grows stepwise with zoom, from 8 at zoom 3 or below up to 24 at 75 or
                // more. For example, zoom 10 gives 16.
                if (zoomlevel >= 75)
                {
                    fontsize = 24;
                }
                else if (zoomlevel >= 50)
                {
                    fontsize = 22;
                }
                else if (zoomlevel >= 25)
                {
                    fontsize = 20;
                }
                else if (zoomlevel > 12)
                {
                    fontsize = 18;
                }
                else if (zoomlevel > 9)
                {
                    fontsize = 16;
                }
                else if (zoomlevel > 5)
                {
                    fontsize = 14;
                }
                else if (zoomlevel > 4)
                {
                    fontsize = 12;
                }
                else if (zoomlevel > 3)
                {
                    fontsize = 10;
                }
                else
                {
                    fontsize = 8;
                }

                Font fontmain = new System.Drawing.Font("Arial", (fontsize), FontStyle.Regular);
                SolidBrush sbrushMain = new SolidBrush(pencolour);
                graphics_main.TextRenderingHint = TextRenderingHint.AntiAlias;
                for (xpoint = xdims; xpoint <= xdime; xpoint += xdim)
                {
                    i += 1;
                    j = 0;
                    for (ydim = ydims; ydim <= ydime; ydim += ydim2)
                    {
                        j += 1;
                        // Only cells whose centre lies within intDrawDistance of the map centre
                        // are labelled. The coordinates are converted to radians before the
                        // distance call.
                        if (clsSUNCALC.CALCULATE_QRB(xpoint * clsLiveMufCalcs.DEGREES_TO_RADIANS, (ydim) * clsLiveMufCalcs.DEGREES_TO_RADIANS, midlatrad, midlonrad)
                            <= intDrawDistance)
                        {
                            xy = clsXY2.LATLON_CONVERT_TO_XY(xpoint * clsLiveMufCalcs.DEGREES_TO_RADIANS, (ydim) * clsLiveMufCalcs.DEGREES_TO_RADIANS, midlatrad, midlonrad);
                            // The text origin is shifted left by the font size and up by half the
                            // line height, so the label sits roughly centred on the projected
                            // point. Index 1 is horizontal and index 0 vertical.
                            xy[1] = Convert.ToSingle((xy[1] * zoomlevel) + ((picwidth) / 2.0) - (fontmain.Size));
                            xy[0] = Convert.ToSingle((xy[0] * zoomlevel) + ((picheight) / 2.0) - ((fontmain.Height) / 2.0));
                            // The label is the longitude letter (j) followed by the latitude
                            // letter (i), as in Maidenhead fields. Latitude 45 is i=14 ('N') and
                            // longitude 10 is j=10 ('J'), giving "JN". The corner cell at -85,
                            // -170 gives "AA".
                            graphics_main.DrawString(strAlph.Substring(j - 1, 1) + strAlph.Substring(i - 1, 1), (Font)fontmain, sbrushMain, xy[1], xy[0]);
                        }
                    }
                }
                clsMM.FlushMemory(0);
                return true;
            }
            catch (Exception exeption)
            {
                ERROR_THINGS clsERROR = new ERROR_THINGS();
                clsERROR.ERR_HND("GRIDS_AND_SQUARES.CREATE_GRID_LETTERS(" + exeption.ToString() + ")");
                return false;
            }
        }
        /// <summary>
        /// Labels each 2-by-1-degree square, walking latitude from -90 to 90 by 1 and longitude
        /// from -180 to 180 by 2. That is 181 x 181 distance tests. Returns true, or false after
        /// logging an error.
        /// </summary>
        public bool CREATE_GRID_SQUARES(Color pencolour, int picwidth, int picheight, Graphics graphics_main, float zoomlevel, double midlonrad, double midlatrad, int intDrawDistance)
        {
            try
            {
                clsLiveMufCalcs clsSUNCALC = new clsLiveMufCalcs();
                float xpoint = 0;
                float ydim = 0;
                float xdim = 1;
                float ydim2 = 2;
                float xdims = -90;
                float xdime = 90;
                float ydims = -180;
                float ydime = 180;

                int i = 0;
                int j = 0;
                float[] xy = null;
                float fontsize = 8f;
                XY_CONVERSIONS clsXY2 = new XY_CONVERSIONS();

                graphics_main.SmoothingMode = SmoothingMode.AntiAlias;
                // Uses the same zoom thresholds as the letter labels, but smaller sizes, from 5 up
                // to 16.
                if (zoomlevel >= 75)
                {
                    fontsize = 16;
                }
                else if (zoomlevel >= 50)
                {
                    fontsize = 14;
                }
                else if (zoomlevel >= 25)
                {
                    fontsize = 12;
                }
                else if (zoomlevel > 12)
                {
                    fontsize = 10;
                }
                else if (zoomlevel > 9)
                {
                    fontsize = 9;
                }
                else if (zoomlevel > 5)
                {
                    fontsize = 8;
                }
                else if (zoomlevel > 4)
                {
                    fontsize = 7;
                }
                else if (zoomlevel > 3)
                {
                    fontsize = 6;
                }
                else
                {
                    fontsize = 5;
                }

                FORM_THINGS clsFORMTHINGS = new FORM_THINGS();
                Font fontmain = new System.Drawing.Font("Arial", (fontsize), FontStyle.Regular);
                SolidBrush sbrushMain = new SolidBrush(pencolour);
                graphics_main.TextRenderingHint = TextRenderingHint.AntiAlias;
                for (xpoint = xdims; xpoint <= xdime; xpoint += xdim)
                {
                    i += 1;
                    j = 0;
                    for (ydim = ydims; ydim <= ydime; ydim += ydim2)
                    {
                        j += 1;
                        // The distance test uses the square's corner. The label is placed and
                        // computed at the square's centre, half a degree north and one degree east
                        // of that corner.
                        if (clsSUNCALC.CALCULATE_QRB(xpoint * clsLiveMufCalcs.DEGREES_TO_RADIANS, (ydim) * clsLiveMufCalcs.DEGREES_TO_RADIANS, midlatrad, midlonrad) <= intDrawDistance)
                        {
                            xy = clsXY2.LATLON_CONVERT_TO_XY(((xpoint) + 0.5) * clsLiveMufCalcs.DEGREES_TO_RADIANS, ((ydim) + 1) * clsLiveMufCalcs.DEGREES_TO_RADIANS, midlatrad, midlonrad);
                            xy[1] = Convert.ToSingle((xy[1] * zoomlevel) + ((picwidth) / 2.0) - (fontmain.Size));
                            xy[0] = Convert.ToSingle((xy[0] * zoomlevel) + ((picheight) / 2.0) - ((fontmain.Height) / 2.0));
                            // CALCULATE_LOCATOR is called with the centre and 6. Substring(2, 2)
                            // keeps the characters at positions 2 and 3 of the returned string,
                            // which therefore must be at least four characters long.
                            graphics_main.DrawString(clsSUNCALC.CALCULATE_LOCATOR((xpoint + 0.5) * clsLiveMufCalcs.DEGREES_TO_RADIANS, ((ydim) + 1) * clsLiveMufCalcs.DEGREES_TO_RADIANS, 6).Substring(2, 2), (Font)fontmain, sbrushMain, xy[1], xy[0]);
                        }
                    }
                }
                clsMM.FlushMemory(0);
                return true;
            }
            catch (Exception exeption)
            {
                ERROR_THINGS clsERROR = new ERROR_THINGS();
                clsERROR.ERR_HND("GRIDS_AND_SQUARES.CREATE_GRID_SQUARES(" + exeption.ToString() + ")");
                return false;
            }
        }
        /// <summary>
        /// Draws parallels and meridians as chains of 2-degree segments onto img through its own
        /// Graphics. A segment is drawn only if its starting point lies within the padded draw
        /// distance. Returns true, or false after logging an error.
        /// </summary>
        public bool DRAW_GRID_LINES(Color pencolour, int picwidth, int picheight, Bitmap img, double midlonrad, double midlatrad, int GridStepLat, int GridStepLon, clsMapping.MUF_MAPPING collMapStr)
        {
            Graphics graphics_main = null;
            try
            {
                int t = 3;
                NUMBER_THINGS clsNT = new NUMBER_THINGS();
                clsLiveMufCalcs clsSUNCALC = new clsLiveMufCalcs();
                LINES_CIRCLES_AND_SQUARES clsLC = new LINES_CIRCLES_AND_SQUARES();
                float xpoint = 0;
                float ydim = 0;
                float xdim = 2;
                float xdims = -90;
                float xdime = 90;
                float ydims = -180;
                float ydime = 180;
                // lon_step comes from GridStepLat and lat_step from GridStepLon. The parallels
                // pass steps latitude by GridStepLon, and the meridian pass steps longitude by
                // GridStepLat. Both values must be positive for the loops to advance.
                float lon_step = Convert.ToSingle(GridStepLat);
                float lat_step = Convert.ToSingle(GridStepLon);
                double xpoint1 = 0;
                double xpoint2 = 0;
                double ypoint1 = 0;
                double ypoint2 = 0;
                Pen penMark = new Pen(pencolour, 0.2f);
                double qrb = 0;
                int intDrawDistance = collMapStr.intDrawDistance;
                graphics_main = Graphics.FromImage(img);
                graphics_main.SmoothingMode = SmoothingMode.AntiAlias;
                PointF[] points = null;
                // The cutoff grows by 200 when it is under 19838, and by another 200 while it is
                // still under intMapSizeLimit. Lines can therefore run up to 400 past the draw
                // distance. For example, 5000 with a limit of 20000 becomes 5400.
                if (intDrawDistance < 19838)
                {
                    intDrawDistance += 200;
                }
                if (intDrawDistance < collMapStr.intMapSizeLimit)
                {
                    intDrawDistance += 200;
                }
                // First pass: for each latitude step, a parallel is built from segments spanning 2
                // degrees of longitude each, from -180 to 180.
                for (xpoint = xdims; xpoint <= xdime; xpoint += lat_step)
                {
                    for (ydim = ydims; ydim <= ydime; ydim += xdim)
                    {
                        qrb = clsSUNCALC.CALCULATE_QRB(xpoint * clsLiveMufCalcs.DEGREES_TO_RADIANS, (ydim) * clsLiveMufCalcs.DEGREES_TO_RADIANS, midlatrad, midlonrad);
                        if (qrb <= intDrawDistance)
                        {
                            // INTEGER_TAN derives t from the start point's distance, and t is
                            // passed straight to DRAW_LINE_POINTS. That call projects one segment
                            // with collMapStr.intZoomLevel rather than a parameter. DrawCurve with
                            // tension 0.4 then smooths through the returned points.
                            t = clsNT.INTEGER_TAN(qrb);
                            xpoint1 = Convert.ToDouble(xpoint) * clsLiveMufCalcs.DEGREES_TO_RADIANS;
                            ypoint1 = Convert.ToDouble(ydim) * clsLiveMufCalcs.DEGREES_TO_RADIANS;
                            xpoint2 = Convert.ToDouble(xpoint) * clsLiveMufCalcs.DEGREES_TO_RADIANS;
                            ypoint2 = Convert.ToDouble((ydim + xdim)) * clsLiveMufCalcs.DEGREES_TO_RADIANS;
                            points = clsLC.DRAW_LINE_POINTS(xpoint1, ypoint1, xpoint2, ypoint2, picwidth, picheight, collMapStr.intZoomLevel, midlonrad, midlatrad, t);
                            graphics_main.DrawCurve(penMark, points, 0.4f);
                        }
                    }
                }
                clsMM.FlushMemory(0);

                // The second pass reuses the loop variables with their roles swapped: xpoint is
                // now longitude from -180 to 180 and ydim is latitude from -90 to 90. Each
                // meridian is built from 2-degree latitude segments.
                xpoint = -180;
                xdime = 180;
                ydims = -90;
                ydime = 90;
                for (; xpoint <= xdime; xpoint += lon_step)
                {
                    for (ydim = ydims; ydim <= ydime; ydim += xdim)
                    {
                        // The distance call takes latitude before longitude, so ydim comes first
                        // here.
                        qrb = clsSUNCALC.CALCULATE_QRB(ydim * clsLiveMufCalcs.DEGREES_TO_RADIANS, (xpoint) * clsLiveMufCalcs.DEGREES_TO_RADIANS, midlatrad, midlonrad);
                        if (qrb <= intDrawDistance)
                        {
                            t = clsNT.INTEGER_TAN(qrb);
                            xpoint1 = Convert.ToDouble(ydim) * clsLiveMufCalcs.DEGREES_TO_RADIANS;
                            ypoint1 = Convert.ToDouble(xpoint) * clsLiveMufCalcs.DEGREES_TO_RADIANS;
                            xpoint2 = Convert.ToDouble(ydim + xdim) * clsLiveMufCalcs.DEGREES_TO_RADIANS;
                            ypoint2 = Convert.ToDouble(xpoint) * clsLiveMufCalcs.DEGREES_TO_RADIANS;
                            points = clsLC.DRAW_LINE_POINTS(xpoint1, ypoint1, xpoint2, ypoint2, picwidth, picheight, collMapStr.intZoomLevel, midlonrad, midlatrad, t);
                            graphics_main.DrawCurve(penMark, points, 0.4f);
                        }
                    }
                }
                graphics_main.Dispose();
                points = null;
                clsMM.FlushMemory(0);
                return true;
            }
            catch (Exception exeption)
            {
                ERROR_THINGS clsERROR = new ERROR_THINGS();
                clsERROR.ERR_HND("GRIDS_AND_SQUARES.DRAW_BIG_GRID_LINES(" + exeption.ToString() + ")");
                return false;
            }
            finally
            {
                // Disposing here as well releases the Graphics when drawing throws before the
                // normal dispose above.
                if (graphics_main != null)
                {
                    graphics_main.Dispose();
                }
            }
        }

    }
}
