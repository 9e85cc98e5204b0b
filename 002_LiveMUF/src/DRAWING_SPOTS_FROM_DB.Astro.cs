/*
 * Draws sky objects onto a map picture for a requested date and time, computing each object's
 * position for the map's centre location, and returns how many objects were plotted as text. Five
 * passes run over in-memory string tables held in collMapStr: constellation lines, then
 * constellation points, then three object lists. Up to three database tables follow, and their
 * rows can be moved to the requested time before plotting. Every plotted object must reach at
 * least min_alt degrees of altitude, a bound derived from intDrawDistance. A per-call counter and
 * a Moon data block are built along the way and written as info text before the Graphics is
 * disposed.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Text;

namespace Live_MUF
{
    public partial class DRAWING_SPOTS_FROM_DB
    {
        #region DRAW_ASTRO_FROM_HARDDISK_DB
        /// <summary>
        /// Takes the picture size in pixels, the date text and time text, and the mapping settings
        /// by ref, so that arrays loaded here are stored back into the caller's settings. Returns
        /// the plotted count as a string, or an empty string when anything throws. The Graphics
        /// passed in is disposed on the success path, so the caller must not draw with it again
        /// after a normal return.
        /// </summary>
        public string DRAW_ASTRO_FROM_HARDDISK_DB(Graphics graphics_main, int pctWidth, int pctHeight, string date_needed2, string time_finish, ref clsMapping.MUF_MAPPING collMapStr, clsMapping.Map_Type clsMap_Type, string propmode = "%")
        {
            try
            {
                graphics_main.SmoothingMode = SmoothingMode.AntiAlias; // Anti Aliasing improves quality
                graphics_main.TextRenderingHint = TextRenderingHint.AntiAlias;
                // The helper objects are created anew on every call and hold no state between
                // calls.
                clsLiveMufCalcs CLASS_LIVE_MUF_CALCS = new clsLiveMufCalcs();
                XY_CONVERSIONS CLASS_XY_CONVERSIONS = new XY_CONVERSIONS();
                LINES_CIRCLES_AND_SQUARES CLASS_LINES_CIRCLES_AND_SQUARES = new LINES_CIRCLES_AND_SQUARES();
                TEXT_FOR_MAPS CLASS_TEXT_FOR_MAPS = new TEXT_FOR_MAPS();

                // The centre location string is converted once and used twice: as the location
                // passed to every OBJECT_POSITION call, and as the centre of every projection to
                // the picture.
                double grid_lat_m = CLASS_LIVE_MUF_CALCS.CALCULATE_LATITUDE(collMapStr.strCentreLoc);
                double grid_lon_m = CLASS_LIVE_MUF_CALCS.CALCULATE_LONGITUDE(collMapStr.strCentreLoc);

                SOLAR CLASS_SOLAR = new SOLAR();
                // The second holder is needed only for constellation lines, where each row has two
                // end points that both need a position.
                SOLAR.Astro_data Astro_Object_Pos = new SOLAR.Astro_data();
                SOLAR.Astro_data Astro_Object_Pos_2 = new SOLAR.Astro_data();

                Color objColour = Color.White;
                float objSize = 2f;
                float[] place_XY = null;
                double objMag = 0d;
                int NUM_ASTRO_MAP = 0;
                bool PHSHOW = false;
                bool isNoise = false;
                bool isUsersObj = false;
                string tStr = "";
                // The stored limit is ten times the magnitude, so an asMag of 65 lets through
                // objects of magnitude 6.5 or brighter. Fainter objects are skipped in all five
                // passes.
                double maxMag = collMapStr.asMag / 10d;
                // Moon rows append their data here. The text is written at the top right when
                // drawing ends, and it stays empty if no Moon row is processed.
                StringBuilder mufStr = new StringBuilder();
                double year_needed = 0;
                int month_needed = 0;
                int day_needed = 0;
                int time_hour = 0;
                int time_minute = 0;
                int time_second = 0;
                int time_ms = 0;
                string[,] objArray = null;
                // This is a linear map from draw distance to a minimum altitude in degrees,
                // rounded to the nearest integer. A distance of 0 gives 90, 5000 gives 90 - 44.91
                // = 45.09, which rounds to 45, and 10000 gives 0.17, which rounds to 0. Distances
                // up to about 55 also round to 90, which the check below lowers to 89.
                int min_alt = Convert.ToInt32(-0.008982932428386067d * collMapStr.intDrawDistance + 90d);
                // A fixed day is put in front so that Convert.ToDateTime, which uses the current
                // culture, parses only the time. A time string it cannot read throws, and the
                // outer catch then returns an empty string.
                DateTime localDateTime1 = Convert.ToDateTime("2008-01-01 " + time_finish);
                time_hour = localDateTime1.Hour;
                time_minute = localDateTime1.Minute;
                time_second = localDateTime1.Second;
                time_ms = localDateTime1.Millisecond;
                // When the full date and time text parses, year, month and day come from the
                // parsed value. Otherwise the date text is split by hand.
                if (STRING_THINGS.IS_DATE(date_needed2 + " " + time_finish))
                {
                    DateTime localDateTime2 = Convert.ToDateTime(date_needed2 + " " + time_finish);
                    year_needed = localDateTime2.Year;
                    month_needed = localDateTime2.Month;
                    day_needed = localDateTime2.Day;
                }
                else
                {
                    string dateNeededTemp = date_needed2;
                    // The fallback reads from the right. Text after the last hyphen is the day,
                    // the text between the last two hyphens is the month, and everything before
                    // those is the year. With fewer than two hyphens, the Substring call with a
                    // length of -1 throws and the whole call returns an empty string.
                    day_needed = Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(dateNeededTemp.Substring(dateNeededTemp.LastIndexOf(Convert.ToChar("-")) + 1)));
                    dateNeededTemp = dateNeededTemp.Substring(0, dateNeededTemp.LastIndexOf(Convert.ToChar("-")));
                    month_needed = Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(dateNeededTemp.Substring(dateNeededTemp.LastIndexOf(Convert.ToChar("-")) + 1)));
                    dateNeededTemp = dateNeededTemp.Substring(0, dateNeededTemp.LastIndexOf(Convert.ToChar("-")));
                    year_needed = NUMBER_THINGS.STR_TO_NUM(dateNeededTemp);
                }
                // This dirty fix prevents programming runtime errors
                if (min_alt == 90)
                {
                    // Lowering the bound by one degree lets objects within a degree of the zenith
                    // still pass the altitude tests when the bound would otherwise be 90.
                    min_alt = 89;
                }
                // PLOT MAPS
                for (int paRun = 1; paRun <= 5; paRun++)
                {
                    // Pass order matters. Pass 1 is where missing arrays get loaded, so passes 2
                    // to 5 read arrays that have already been filled. Pass 1 only draws lines,
                    // while passes 2 to 5 draw points and labels.
                    if (paRun == 1)
                    {
                        // Loading runs only while binAstro1 is null, so once LOAD_BINS has filled
                        // it, later calls reuse the arrays stored in collMapStr instead of loading
                        // them again.
                        if (collMapStr.binAstro1 == null)
                        {
                            // Load Constellations and Named Stars
                            var CLASS_ASTRO_MAPPING = new ASTRO_MAPPING();
                            CLASS_ASTRO_MAPPING.LOAD_BINS(ref collMapStr);
                            SHARED_MAPPING.GetName(clsMap_Type.strMapType, collMapStr, false);
                        }
                        // Any of the five arrays may be null. A null array simply skips its pass.
                        objArray = collMapStr.binAstroConLn;
                    }
                    else if (paRun == 2)
                    {
                        objArray = collMapStr.binAstroConPt;
                    }
                    else if (paRun == 3)
                    {
                        objArray = collMapStr.binAstro1;
                    }
                    else if (paRun == 4)
                    {
                        objArray = collMapStr.binAstro2;
                    }
                    else if (paRun == 5)
                    {
                        objArray = collMapStr.binAstro3;
                    }
                    if (objArray != null)
                    {
                        // The bounds come from the array itself, so the loop works whatever its
                        // lower bound is. Each row is a set of text columns.
                        for (int objRun = objArray.GetLowerBound(0); objRun <= objArray.GetUpperBound(0); objRun++)
                        {
                            // Column 4 holds the magnitude and column 1 the name. The flags are
                            // reset for every row so that values from the previous row never carry
                            // over.
                            objMag = NUMBER_THINGS.STR_TO_NUM(objArray[objRun, 4]);
                            PHSHOW = false;
                            isNoise = false;
                            isUsersObj = false;
                            tStr = objArray[objRun, 1];
                            // The magnitude limit also applies to constellation line rows in pass
                            // 1, so a line whose row magnitude exceeds the limit is not drawn.
                            if (objMag <= maxMag)
                            {
                                // Named Solar System bodies get a fixed colour and size and set
                                // PHSHOW, which later routes them to the planet draw and label
                                // settings instead of the list settings.
                                if (tStr == "Sun")
                                {
                                    objColour = Color.Yellow;
                                    objSize = 6f;
                                    PHSHOW = true;
                                }
                                else if (tStr == "Moon")
                                {
                                    objColour = Color.DarkGray;
                                    objSize = 5f;
                                    PHSHOW = true;
                                }
                                else if (tStr == "Mercury")
                                {
                                    objColour = Color.DarkGray;
                                    objSize = 2f;
                                    PHSHOW = true;
                                }
                                else if (tStr == "Venus")
                                {
                                    objColour = Color.Gold;
                                    objSize = 4f;
                                    PHSHOW = true;
                                }
                                else if (tStr == "Mars")
                                {
                                    objColour = Color.Red;
                                    objSize = 4f;
                                    PHSHOW = true;
                                }
                                else if (tStr == "Jupiter")
                                {
                                    objColour = Color.Orange;
                                    objSize = 3.5f;
                                    PHSHOW = true;
                                }
                                else if (tStr == "Saturn")
                                {
                                    objColour = Color.LightYellow;
                                    objSize = 3f;
                                    PHSHOW = true;
                                }
                                else if (tStr == "Uranus")
                                {
                                    objColour = Color.Cyan;
                                    objSize = 2.5f;
                                    PHSHOW = true;
                                }
                                else if (tStr == "Neptune")
                                {
                                    objColour = Color.LightBlue;
                                    objSize = 2f;
                                    PHSHOW = true;
                                }
                                else
                                {
                                    // The noise prefix marks a row as a noise source and is
                                    // removed, so the label shows only the remaining name.
                                    if (tStr.IndexOf("NOISE SOURCE ") > -1)
                                    {
                                        isNoise = true;
                                        tStr = tStr.Replace("NOISE SOURCE ", "");
                                    }
                                    // Size shrinks as magnitude grows. Magnitude 0 gives 10 x 0.17
                                    // + 0.001 = 1.701, magnitude 5 gives 0.851, magnitude 10 gives
                                    // 0.001, magnitude 12 gives 10 x 0.00909 + 0.001 = about
                                    // 0.092, and magnitude 22 gives 0.001. Any negative magnitude
                                    // is fixed at 1.9.
                                    if (objMag < 0d)
                                    {
                                        objSize = 1.9f;
                                    }
                                    else if (objMag > 10d)
                                    {
                                        objSize = Convert.ToSingle((22d - objMag) * 0.009090909090909092d + 0.001d);
                                    }
                                    else
                                    {
                                        objSize = Convert.ToSingle((10d - objMag) * 0.16999999999999998d + 0.001d);
                                    }
                                    if (paRun == 1)
                                    {
                                        objColour = System.Drawing.ColorTranslator.FromHtml("#000000");
                                    }
                                    else
                                    {
                                        // Column 5 is used as a six-digit hex colour after a hash
                                        // is added. Any other length, or text that ColorTranslator
                                        // cannot parse, falls back to white, so one bad colour
                                        // does not stop the row from drawing.
                                        try
                                        {
                                            if (objArray[objRun, 5].Length == 6)
                                            {
                                                objColour = System.Drawing.ColorTranslator.FromHtml("#" + objArray[objRun, 5]);
                                            }
                                            else
                                            {
                                                objColour = System.Drawing.ColorTranslator.FromHtml("#FFFFFF");
                                            }
                                        }
                                        catch
                                        {
                                            objColour = System.Drawing.ColorTranslator.FromHtml("#FFFFFF");
                                        }
                                    }
                                }
                                // In pass 1 each row is a line segment. Columns 1 and 2 are the
                                // right ascension and declination of one end, and columns 3 and 5
                                // are those of the other. The length tests accept only coordinate
                                // text of the expected widths.
                                if (paRun == 1)
                                {
                                    // Because & binds tighter than &&, this reads as asConstDraw
                                    // and both length pairs. All four lengths must match or the
                                    // row is skipped.
                                    if (collMapStr.asConstDraw && objArray[objRun, 1].Length == 11 & objArray[objRun, 2].Length == 12 && objArray[objRun, 3].Length == 11 & objArray[objRun, 5].Length == 12)
                                    {
                                        Astro_Object_Pos = CLASS_SOLAR.OBJECT_POSITION(-1, year_needed, month_needed, day_needed, time_hour, time_minute, time_second, time_ms, grid_lat_m, grid_lon_m, true, collMapStr.asAzOffset, objArray[objRun, 1], objArray[objRun, 2]);
                                        Astro_Object_Pos_2 = CLASS_SOLAR.OBJECT_POSITION(-1, year_needed, month_needed, day_needed, time_hour, time_minute, time_second, time_ms, grid_lat_m, grid_lon_m, true, collMapStr.asAzOffset, objArray[objRun, 3], objArray[objRun, 5]);
                                        // Altitude comes back in radians and is multiplied by
                                        // 180/pi to get degrees. A line is drawn only when both
                                        // ends are at or above min_alt, so a segment with one end
                                        // below that bound is left out entirely.
                                        if (Astro_Object_Pos.Altitude * 57.29577951308232d >= min_alt && Astro_Object_Pos_2.Altitude * 57.29577951308232d >= min_alt)
                                        {
                                            CLASS_LINES_CIRCLES_AND_SQUARES.DRAW_LINE_GCM(System.Drawing.ColorTranslator.FromHtml(collMapStr.lblMappingLineasCons), Astro_Object_Pos.eLatitude, Astro_Object_Pos.eLongitude, Astro_Object_Pos_2.eLatitude, Astro_Object_Pos_2.eLongitude, pctWidth, pctHeight, ref graphics_main, collMapStr.intZoomLevel, grid_lon_m, grid_lat_m, 0.02f);
                                        }
                                    }
                                }
                                else if (objArray[objRun, 2].Length == 11 & objArray[objRun, 3].Length == 12)
                                {
                                    // Rows with an 11-character column 2 and a 12-character column
                                    // 3 carry their own right ascension and declination text. Only
                                    // these rows are marked as user objects, and only they are
                                    // plotted by the noise and list branches below.
                                    isUsersObj = true;
                                    Astro_Object_Pos = CLASS_SOLAR.OBJECT_POSITION(-1, year_needed, month_needed, day_needed, time_hour, time_minute, time_second, time_ms, grid_lat_m, grid_lon_m, true, collMapStr.asAzOffset, objArray[objRun, 2], objArray[objRun, 3]);
                                }
                                else
                                {
                                    // Rows without coordinate columns pass their row index as the
                                    // first argument together with empty coordinate strings. The
                                    // coordinate-based calls pass -1 instead.
                                    Astro_Object_Pos = CLASS_SOLAR.OBJECT_POSITION(objRun, year_needed, month_needed, day_needed, time_hour, time_minute, time_second, time_ms, grid_lat_m, grid_lon_m, true, collMapStr.asAzOffset, "", "");
                                    if (PHSHOW)
                                    {
                                        // Only the Moon row fills the info block. Angles returned
                                        // in radians are converted to degrees, and
                                        // Convert.ToChar(176) adds the degree sign.
                                        if (tStr == "Moon")
                                        {
                                            mufStr.AppendLine("Julian date:     " + Math.Round(Astro_Object_Pos.Julian, 5).ToString());
                                            // Sidereal time is turned into degrees first and then
                                            // passed to DEGREES_HOURS, which formats it with h, m
                                            // and s unit marks.
                                            mufStr.AppendLine("Sidereal Time:   " + CLASS_LIVE_MUF_CALCS.DEGREES_HOURS(Astro_Object_Pos.Sidereal * 57.29577951308232d, "h", "m", "s", " ", false, true, 2));
                                            mufStr.AppendLine("Ecliptic:        " + Math.Round(Astro_Object_Pos.Ecliptic * 57.29577951308232d, 6).ToString() + Convert.ToChar(176).ToString());
                                            mufStr.AppendLine("Solar Longitude: " + Math.Round(Astro_Object_Pos.Longitude * 57.29577951308232d, 6).ToString() + Convert.ToChar(176).ToString());
                                            mufStr.AppendLine("Lunar Distance:  " + Math.Round(Astro_Object_Pos.qrb, 2).ToString() + " km");
                                            mufStr.AppendLine("Lunar phase (i): " + Math.Round(Astro_Object_Pos.SunAngDiff, 2).ToString() + " %");
                                        }
                                    }
                                }
                                // Pass 1 has already drawn its lines, so only passes 2 to 5 reach
                                // the point and label logic.
                                if (paRun != 1)
                                {
                                    // This is the same altitude bound used for lines. Objects
                                    // below it are neither drawn, labelled nor counted.
                                    if (Astro_Object_Pos.Altitude * 57.29577951308232d >= min_alt)
                                    {
                                        // Noise sources take this branch only when noise drawing
                                        // or noise labelling is on. With both off, a noise row
                                        // falls through to the list settings of its pass instead.
                                        if (isNoise && (collMapStr.asNoiseDraw | collMapStr.asNoiseLabel))
                                        {
                                            // A noise row without its own coordinates enters this
                                            // branch but draws nothing and is not counted, because
                                            // the else-if chain stops here.
                                            if (isUsersObj)
                                            {
                                                if (collMapStr.asNoiseDraw)
                                                    CLASS_LINES_CIRCLES_AND_SQUARES.DRAW_POINT(Astro_Object_Pos.eLatitude, Astro_Object_Pos.eLongitude, ref graphics_main, objColour, collMapStr.intZoomLevel, pctWidth, pctHeight, grid_lon_m, grid_lat_m, objSize);
                                                if (collMapStr.asNoiseLabel)
                                                {
                                                    place_XY = CLASS_XY_CONVERSIONS.LATLON_CONVERT_TO_XY(Astro_Object_Pos.eLatitude, Astro_Object_Pos.eLongitude, grid_lat_m, grid_lon_m);
                                                    // The projection returns picture offsets from the
                                                    // centre, with index 1 horizontal and index 0
                                                    // vertical, in unzoomed units. For offsets {-10, 20}
                                                    // at zoom 2 on an 800 by 600 picture, the label
                                                    // centre is x = 20 x 2 + 400 = 440 and y = -10 x 2 +
                                                    // 300 = 280.
                                                    CLASS_TEXT_FOR_MAPS.PICTURE_WRITE_TEXT_MID(Convert.ToSingle(place_XY[1] * collMapStr.intZoomLevel + pctWidth / 2d), Convert.ToSingle(place_XY[0] * collMapStr.intZoomLevel + pctHeight / 2d), tStr, System.Drawing.ColorTranslator.FromHtml(collMapStr.lblMappingTextasObj), "Arial Bold", 7f, ref graphics_main, FontStyle.Regular, 2f);
                                                }
                                                // The counter rises once for each object that passes
                                                // the tests, even when only its label is written.
                                                NUM_ASTRO_MAP += 1;
                                            }
                                        }
                                        else if (PHSHOW && (collMapStr.asPlanetDraw | collMapStr.asPlanetLabel))
                                        {
                                            // Planets, Sun and Moon use the planet settings
                                            // whatever pass they appear in, and the draw and label
                                            // flags work independently.
                                            if (collMapStr.asPlanetDraw)
                                            {
                                                CLASS_LINES_CIRCLES_AND_SQUARES.DRAW_POINT(Astro_Object_Pos.eLatitude, Astro_Object_Pos.eLongitude, ref graphics_main, objColour, collMapStr.intZoomLevel, pctWidth, pctHeight, grid_lon_m, grid_lat_m, objSize);
                                            }
                                            if (collMapStr.asPlanetLabel)
                                            {
                                                place_XY = CLASS_XY_CONVERSIONS.LATLON_CONVERT_TO_XY(Astro_Object_Pos.eLatitude, Astro_Object_Pos.eLongitude, grid_lat_m, grid_lon_m);
                                                CLASS_TEXT_FOR_MAPS.PICTURE_WRITE_TEXT_MID(Convert.ToSingle(place_XY[1] * collMapStr.intZoomLevel + pctWidth / 2d), Convert.ToSingle(place_XY[0] * collMapStr.intZoomLevel + pctHeight / 2d), tStr, System.Drawing.ColorTranslator.FromHtml(collMapStr.lblMappingTextasObj), "Arial Bold", 7f, ref graphics_main, FontStyle.Regular, 2f);
                                            }
                                            NUM_ASTRO_MAP += 1;
                                        }
                                        else if (paRun == 2 & collMapStr.asConstLabel)
                                        {
                                            // Constellation points in pass 2 are only labelled, in
                                            // their own colour at a larger font size, and are not
                                            // added to the count.
                                            place_XY = CLASS_XY_CONVERSIONS.LATLON_CONVERT_TO_XY(Astro_Object_Pos.eLatitude, Astro_Object_Pos.eLongitude, grid_lat_m, grid_lon_m);
                                            CLASS_TEXT_FOR_MAPS.PICTURE_WRITE_TEXT_MID(Convert.ToSingle(place_XY[1] * collMapStr.intZoomLevel + pctWidth / 2d), Convert.ToSingle(place_XY[0] * collMapStr.intZoomLevel + pctHeight / 2d), tStr, System.Drawing.ColorTranslator.FromHtml(collMapStr.lblMappingTextasCons), "Arial Bold", 8f, ref graphics_main, FontStyle.Regular, 2f);
                                        }
                                        else if (paRun == 3 & (collMapStr.asFile1Draw | collMapStr.asFile1Label))
                                        {
                                            // Each list pass draws only user objects with their
                                            // own coordinates. Rows without coordinate columns
                                            // that are not Solar System bodies are skipped, though
                                            // their position was still computed.
                                            if (isUsersObj)
                                            {
                                                if (collMapStr.asFile1Draw)
                                                {
                                                    CLASS_LINES_CIRCLES_AND_SQUARES.DRAW_POINT(Astro_Object_Pos.eLatitude, Astro_Object_Pos.eLongitude, ref graphics_main, objColour, collMapStr.intZoomLevel, pctWidth, pctHeight, grid_lon_m, grid_lat_m, objSize);
                                                }
                                                if (collMapStr.asFile1Label)
                                                {
                                                    place_XY = CLASS_XY_CONVERSIONS.LATLON_CONVERT_TO_XY(Astro_Object_Pos.eLatitude, Astro_Object_Pos.eLongitude, grid_lat_m, grid_lon_m);
                                                    CLASS_TEXT_FOR_MAPS.PICTURE_WRITE_TEXT_MID(Convert.ToSingle(place_XY[1] * collMapStr.intZoomLevel + pctWidth / 2d), Convert.ToSingle(place_XY[0] * collMapStr.intZoomLevel + pctHeight / 2d), tStr, System.Drawing.ColorTranslator.FromHtml(collMapStr.lblMappingTextasObj), "Arial Bold", 7f, ref graphics_main, FontStyle.Regular, 2f);
                                                }
                                                NUM_ASTRO_MAP += 1;
                                            }
                                        }
                                        else if (paRun == 4 & (collMapStr.asFile2Draw | collMapStr.asFile2Label))
                                        {
                                            // Same rule as the first list, but driven by the
                                            // second list's draw and label flags.
                                            if (isUsersObj)
                                            {
                                                if (collMapStr.asFile2Draw)
                                                {
                                                    CLASS_LINES_CIRCLES_AND_SQUARES.DRAW_POINT(Astro_Object_Pos.eLatitude, Astro_Object_Pos.eLongitude, ref graphics_main, objColour, collMapStr.intZoomLevel, pctWidth, pctHeight, grid_lon_m, grid_lat_m, objSize);
                                                }
                                                if (collMapStr.asFile2Label)
                                                {
                                                    place_XY = CLASS_XY_CONVERSIONS.LATLON_CONVERT_TO_XY(Astro_Object_Pos.eLatitude, Astro_Object_Pos.eLongitude, grid_lat_m, grid_lon_m);
                                                    CLASS_TEXT_FOR_MAPS.PICTURE_WRITE_TEXT_MID(Convert.ToSingle(place_XY[1] * collMapStr.intZoomLevel + pctWidth / 2d), Convert.ToSingle(place_XY[0] * collMapStr.intZoomLevel + pctHeight / 2d), tStr, System.Drawing.ColorTranslator.FromHtml(collMapStr.lblMappingTextasObj), "Arial Bold", 7f, ref graphics_main, FontStyle.Regular, 2f);
                                                }
                                                NUM_ASTRO_MAP += 1;
                                            }
                                        }
                                        else if (paRun == 5 & (collMapStr.asFile3Draw | collMapStr.asFile3Label))
                                        {
                                            // Same rule again, driven by the third list's flags.
                                            if (isUsersObj)
                                            {
                                                if (collMapStr.asFile3Draw)
                                                {
                                                    CLASS_LINES_CIRCLES_AND_SQUARES.DRAW_POINT(Astro_Object_Pos.eLatitude, Astro_Object_Pos.eLongitude, ref graphics_main, objColour, collMapStr.intZoomLevel, pctWidth, pctHeight, grid_lon_m, grid_lat_m, objSize);
                                                }
                                                if (collMapStr.asFile3Label)
                                                {
                                                    place_XY = CLASS_XY_CONVERSIONS.LATLON_CONVERT_TO_XY(Astro_Object_Pos.eLatitude, Astro_Object_Pos.eLongitude, grid_lat_m, grid_lon_m);
                                                    CLASS_TEXT_FOR_MAPS.PICTURE_WRITE_TEXT_MID(Convert.ToSingle(place_XY[1] * collMapStr.intZoomLevel + pctWidth / 2d), Convert.ToSingle(place_XY[0] * collMapStr.intZoomLevel + pctHeight / 2d), tStr, System.Drawing.ColorTranslator.FromHtml(collMapStr.lblMappingTextasObj), "Arial Bold", 7f, ref graphics_main, FontStyle.Regular, 2f);
                                                }
                                                NUM_ASTRO_MAP += 1;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // SQL TABLES - CALCULATE POSITIONS
                if (collMapStr.asSQL1Draw | collMapStr.asSQL1Label | collMapStr.asSQL2Draw | collMapStr.asSQL2Label | collMapStr.asSQL3Draw | collMapStr.asSQL3Label)
                {
                    // These three locals are reloaded from collMapStr for each table in turn, so
                    // every table has its own draw flag, label flag and path.
                    bool asDraw = false;
                    bool asLabel = false;
                    string asPath = null;
                    for (int qqq = 1; qqq <= 3; qqq++)
                    {
                        if (qqq == 1)
                        {
                            asDraw = collMapStr.asSQL1Draw;
                            asLabel = collMapStr.asSQL1Label;
                            asPath = collMapStr.asSQL1Path;
                        }
                        else if (qqq == 2)
                        {
                            asDraw = collMapStr.asSQL2Draw;
                            asLabel = collMapStr.asSQL2Label;
                            asPath = collMapStr.asSQL2Path;
                        }
                        else
                        {
                            asDraw = collMapStr.asSQL3Draw;
                            asLabel = collMapStr.asSQL3Label;
                            asPath = collMapStr.asSQL3Path;
                        }
                        // A table is read only when its path is non-empty and it is either drawn
                        // or labelled. The path must not be null, because a null path throws here
                        // and the outer catch ends the whole call with an empty result.
                        if ((asPath.Length > 0 && (asDraw || asLabel)))
                        {
                            try
                            {
                                DataTableReader dbaseReader1;
                                ADO_SQL_STRING sqlString = new ADO_SQL_STRING();

                                // The magnitude limit is formatted by DBL_FIX for the current
                                // database type and passed with the path. After the query, rows
                                // are not checked against maxMag again.
                                dbaseReader1 = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, 500, ADO_BASE.DataBaseType.spots, asPath, sqlString.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, maxMag), "", "", "", "", "", "", "", "");

                                if ((dbaseReader1.HasRows))
                                {
                                    double obj_epoch = 0d;
                                    string obj_text = null;
                                    string ra_text = null;
                                    string dec_text = null;
                                    double obj_Mag = 0d;
                                    string obj_html = null;
                                    double newRA = 0d;
                                    double newDEC = 0d;
                                    double new_x = 0d;
                                    double new_y = 0d;
                                    double new_z = 0d;
                                    double diff_year = 0d;
                                    double ALpHA_OFFSET = 0d;
                                    // Each row supplies its name, right ascension and declination
                                    // text, magnitude, colour, and an epoch that controls whether
                                    // the position is moved in time.
                                    while ((dbaseReader1.Read()))
                                    {
                                        obj_text = Convert.ToString(dbaseReader1["obj_text"]);
                                        ra_text = Convert.ToString(dbaseReader1["ra_text"]);
                                        dec_text = Convert.ToString(dbaseReader1["dec_text"]);
                                        obj_Mag = Convert.ToDouble(dbaseReader1["mag"]);
                                        obj_html = Convert.ToString(dbaseReader1["html_colour"]);
                                        obj_epoch = Convert.ToDouble(dbaseReader1["epoch"]);
                                        // An epoch of -1 keeps the stored coordinate text and
                                        // magnitude unchanged. Any other epoch moves the object to
                                        // the requested moment before plotting.
                                        if (obj_epoch != -1d)
                                        {
                                            try
                                            {
                                                // Motion is linear: each coordinate gains its
                                                // velocity times the years elapsed since the epoch.
                                                // Ten years past the epoch with vX of 0.5 adds 5 to
                                                // X. A time before the epoch gives a negative
                                                // difference and moves the object backwards.
                                                diff_year = CLASS_LIVE_MUF_CALCS.DATEPART_TO_DEC_YEAR(year_needed, month_needed, day_needed, time_hour, time_minute, time_second, time_ms) - obj_epoch;
                                                new_x = Convert.ToDouble(dbaseReader1["X"]) + diff_year * Convert.ToDouble(dbaseReader1["vX"]);
                                                new_y = Convert.ToDouble(dbaseReader1["Y"]) + diff_year * Convert.ToDouble(dbaseReader1["vY"]);
                                                new_z = Convert.ToDouble(dbaseReader1["Z"]) + diff_year * Convert.ToDouble(dbaseReader1["vZ"]);
                                                // https://en.wikipedia.org/wiki/Right_ascension
                                                if (new_x >= 0 & new_y >= 0)
                                                {
                                                    // Math.Atan returns only -90 to 90 degrees, so an
                                                    // offset puts the angle in the right quadrant. It is
                                                    // 0 when both X and Y are non-negative, 180 whenever
                                                    // X is negative, and 360 when X is non-negative and
                                                    // Y is negative.
                                                    ALpHA_OFFSET = 0d;
                                                }
                                                else if (new_x < 0 & new_y < 0)
                                                {
                                                    ALpHA_OFFSET = 180d;
                                                }
                                                else if (new_x >= 0 & new_y < 0)
                                                {
                                                    ALpHA_OFFSET = 360d;
                                                }
                                                else
                                                {
                                                    ALpHA_OFFSET = 180d;
                                                }
                                                // Degrees are divided by 360 and multiplied by 24 to
                                                // give hours. X=1, Y=1 gives 45 degrees, or 3h.
                                                // X=-1, Y=1 gives -45+180 = 135, or 9h. X=-1, Y=-1
                                                // gives 225, or 15h. X=1, Y=-1 gives 315, or 21h.
                                                // With X=0, Y>0 the quotient is infinite, giving 90
                                                // and so 6h.
                                                newRA = (Math.Atan(new_y / new_x) * 57.29577951308232d + ALpHA_OFFSET) / 360d * 24d;
                                                // Declination is the angle above the X-Y plane. X=1,
                                                // Y=0, Z=1 gives atan(1) = 45 degrees. A point on
                                                // the Z axis gives Z/0, which is infinite, so the
                                                // result is +90 or -90.
                                                newDEC = Math.Atan(new_z / Math.Sqrt(new_x * new_x + new_y * new_y)) * 57.29577951308232d;
                                                // The new coordinates are written back as text in
                                                // the same form the stored columns use, because
                                                // OBJECT_POSITION accepts only coordinate strings.
                                                ra_text = CLASS_SOLAR.RADEGREES_HOURS(newRA, "h", "m", "s", "", false, true, 2);
                                                dec_text = CLASS_SOLAR.RADEGREES_HOURS(newDEC, "d", "m", "s", "", true, true, 2);
                                                // Brightness is scaled by the new distance against
                                                // the stored Distance column: 5 x log10 of their
                                                // ratio is added. At the same distance nothing
                                                // changes, and at twice the distance the magnitude
                                                // rises by about 1.51.
                                                obj_Mag = obj_Mag + 5d * Math.Log10(Math.Sqrt(new_x * new_x + new_y * new_y + new_z * new_z) / Convert.ToDouble(dbaseReader1["Distance"]));
                                            }
                                            catch (Exception ex)
                                            {
                                                // A failure is logged and the row is still plotted
                                                // with whatever coordinate text and magnitude are
                                                // current at that point. If the failure happens
                                                // after the new text was written, the moved
                                                // coordinates remain in use.
                                                ERROR_THINGS ERRIS = new ERROR_THINGS();
                                                ERRIS.ERR_HND("clsMapping.DRAW_ASTRO_FROM_SQL_TABLE_1st(" + ex.ToString() + ")");
                                            }
                                        }
                                        // Every table row, moved or not, is positioned from its
                                        // coordinate text for the map centre and the requested
                                        // time.
                                        Astro_Object_Pos = CLASS_SOLAR.OBJECT_POSITION(-1, year_needed, month_needed, day_needed, time_hour, time_minute, time_second, time_ms, grid_lat_m, grid_lon_m, true, collMapStr.asAzOffset, ra_text, dec_text);
                                        // This uses the same magnitude-to-size scale as the
                                        // in-memory lists, so table objects and list objects of
                                        // equal magnitude are drawn the same size.
                                        if (obj_Mag < 0d)
                                        {
                                            objSize = 1.9f;
                                        }
                                        else if (obj_Mag > 10d)
                                        {
                                            objSize = Convert.ToSingle((22d - obj_Mag) * 0.009090909090909092d + 0.001d);
                                        }
                                        else
                                        {
                                            objSize = Convert.ToSingle((10d - obj_Mag) * 0.16999999999999998d + 0.001d);
                                        }
                                        // The colour column follows the same rule as column 5 of
                                        // the lists: six hex digits, otherwise white.
                                        try
                                        {
                                            if (obj_html.Length == 6)
                                            {
                                                objColour = System.Drawing.ColorTranslator.FromHtml("#" + obj_html);
                                            }
                                            else
                                            {
                                                objColour = System.Drawing.ColorTranslator.FromHtml("#FFFFFF");
                                            }
                                        }
                                        catch
                                        {
                                            objColour = System.Drawing.ColorTranslator.FromHtml("#FFFFFF");
                                        }
                                        // 180 / Math.PI is the same radians-to-degrees factor used
                                        // elsewhere, so table objects face the same altitude bound
                                        // as list objects.
                                        if (Astro_Object_Pos.Altitude * (180 / Math.PI) >= min_alt)
                                        {
                                            if (asDraw)
                                            {
                                                CLASS_LINES_CIRCLES_AND_SQUARES.DRAW_POINT(Astro_Object_Pos.eLatitude, Astro_Object_Pos.eLongitude, ref graphics_main, objColour, collMapStr.intZoomLevel, pctWidth, pctHeight, grid_lon_m, grid_lat_m, objSize);
                                            }
                                            if (asLabel)
                                            {
                                                place_XY = CLASS_XY_CONVERSIONS.LATLON_CONVERT_TO_XY(Astro_Object_Pos.eLatitude, Astro_Object_Pos.eLongitude, grid_lat_m, grid_lon_m);
                                                CLASS_TEXT_FOR_MAPS.PICTURE_WRITE_TEXT_MID(Convert.ToSingle(place_XY[1] * collMapStr.intZoomLevel + pctWidth / 2d), Convert.ToSingle(place_XY[0] * collMapStr.intZoomLevel + pctHeight / 2d), obj_text, System.Drawing.ColorTranslator.FromHtml(collMapStr.lblMappingTextasObj), "Arial Bold", 7f, ref graphics_main, FontStyle.Regular, 2f);
                                            }
                                            // Table objects above the bound are always counted,
                                            // even when the table is set only to label.
                                            NUM_ASTRO_MAP += 1;
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // This catch covers one table at a time. A failing table is logged
                                // and the loop goes on to the next one.
                                ERROR_THINGS ERRIS = new ERROR_THINGS();
                                ERRIS.ERR_HND("clsMapping.DRAW_ASTRO_FROM_SQL_TABLE(" + ex.ToString() + ")");
                            }
                        }
                    }
                }

                // ==================================================
                tStr = STRING_THINGS.GetVb_CrLf + STRING_THINGS.GetVb_CrLf;
                // The info text reuses tStr. It begins with two line breaks, then the plotted
                // count and the date and time text exactly as they were passed in.
                tStr = tStr + "Astro objects mapped: " + NUM_ASTRO_MAP.ToString() + STRING_THINGS.GetVb_CrLf;
                tStr = tStr + "Date: " + date_needed2 + " " + time_finish;
                float FontSz = 8f;
                // The info block sits 65 pixels above the bottom, or 109 when a scale is written,
                // and the Moon block sits 160 pixels in from the right. With a 600-pixel height, a
                // scale and large info, the bottom text starts at 600 - 109 - 28 = 463.
                float Ypositition = pctHeight - 65;
                float Xpositition = pctWidth - 160;
                if (collMapStr.chkWriteScale)
                {
                    Ypositition = pctHeight - 109;
                }
                if (collMapStr.blnLargeInfo)
                {
                    // Large info moves both blocks 28 pixels up and 40 pixels left and adds 2
                    // points to the font size, so the bigger text still fits.
                    Ypositition -= 28f;
                    Xpositition -= 40f;
                    FontSz += 2f;
                }
                // Small pictures can push these positions below zero. For example, a 50-pixel
                // height gives -15, so both values are clamped to the top or left edge.
                if (Ypositition < 0d)
                {
                    Ypositition = 0f;
                }
                if (Xpositition < 0d)
                {
                    Xpositition = 0f;
                }
                // The date and count text goes at the left edge, and the Moon data goes at the top
                // right. Both use the info colour from the settings.
                CLASS_TEXT_FOR_MAPS.PICTURE_WRITE_TEXT(3f, Ypositition, tStr, System.Drawing.ColorTranslator.FromHtml(collMapStr.lblMappingTextInfoColour), "Arial", FontSz, ref graphics_main, FontStyle.Regular);
                CLASS_TEXT_FOR_MAPS.PICTURE_WRITE_TEXT(Xpositition, 3f, mufStr.ToString(), System.Drawing.ColorTranslator.FromHtml(collMapStr.lblMappingTextInfoColour), "Arial", FontSz, ref graphics_main, FontStyle.Regular);
                // The Graphics is disposed here. Setting the parameter to null changes only this
                // method's copy of the reference, not the caller's variable.
                graphics_main.Dispose();
                graphics_main = null;
                return NUM_ASTRO_MAP.ToString();
            }
            catch (Exception ex)
            {
                // Any failure outside the per-table catches ends the call with an empty string,
                // and the Graphics is not disposed on this path.
                ERROR_THINGS ERRIS = new ERROR_THINGS();
                ERRIS.ERR_HND("clsMapping.DRAW_ASTRO_FROM_HARDDISK_DB(" + ex.ToString() + ")");
                return "";
            }
        }
        #endregion
    }
}
