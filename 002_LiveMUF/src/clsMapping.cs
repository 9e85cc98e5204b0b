/*
 * Loads base map geometry, flood-fill seed points and a prefix table from text files, and renders
 * a base map bitmap from a record of drawing options. MAPPING_POPULATE parses map0 to map5 into
 * fixed-size coordinate tables and map6 to map9 into jagged polygon arrays on a background thread,
 * then sets mapping_array_loaded. LOAD_FILLER_FILE and LOAD_PREFIX_FILE run on the caller's thread
 * and fill arrFillPoints, arrPrefixes and strMySearch. LOAD_ALL_MAP_DATAPOINTS takes every option
 * from a MUF_MAPPING value and layers background, land, rings, grids, labels and text onto one
 * bitmap. It reads coastline data from SHARED_MAPPING.clsMappingData but fill points and prefixes
 * from the instance it is called on, so those two files must be loaded on that instance first.
 * MAP_SPOT_TRIGGER passes a new spot to whoever subscribes to New_Spot_Arrived.
 */
#pragma warning disable 1591
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Live_MUF
{
    public class clsMapping
    {
        #region  Variables

        /// <summary>
        /// Value type carrying every drawing option. It is passed by value, so
        /// LOAD_ALL_MAP_DATAPOINTS works on a copy and changes made there never reach the caller,
        /// although the string[,] members still refer to the same arrays. Colour members hold
        /// strings that ColorTranslator.FromHtml parses, such as "#FF8000" or a named colour.
        /// </summary>
        public struct MUF_MAPPING
        {
            /// <summary>
            /// LOAD_ALL_MAP_DATAPOINTS multiplies this value by pixel_1000km / 1000 and by the zoom
            /// level to get the span in pixels: 1000 at zoom 2 gives 183.55. The result is capped
            /// at intMapSizeLimit.
            /// </summary>
            public int intDrawDistance;                   // 0 = 500km, 1 = 1000km
            /// <summary>
            /// Only passed as text to WRITE_MAP_SCALE. The centre used for drawing comes from the
            /// CentreRadLat and CentreRadLon arguments, not from this string.
            /// </summary>
            public string strCentreLoc;                    // In Maidenhead
            /// <summary>
            /// When chkForceHomeLoc is set, CALCULATE_LATITUDE and CALCULATE_LONGITUDE turn this
            /// locator into a position. The azimuth lines and great-circle rings are then centred
            /// on it instead of on the map centre.
            /// </summary>
            public string strHomeLoc;
            public int intMapQuality;                   // -1 = live only, 0 = 20how coast at 1512x756, 1 coast+country at 2048x 1024, 2 = 1024x512
            public int intMinMUF;                       // Minimum spot MUF to show when not showing all spots
            public int intMaxMUF;
            public string strSpotFreq;                  // MHz
            public int intNoOfSpots;
            public bool boolLINES;                      // Do a greyscale, otherwise solid colour based on MUF
            public bool boolPOINTS;                     // Show in Yellow, otherwise in red colour
            public bool boolCENTRE;                     // Yellow = spot somewhere, orange = spot nearby, non = no spot at centre
            public bool boolYOUR_PATH;
            public bool boolLIVE_SPOTS;                 // Show LIVE only spots
            public bool boolLAST_HOUR;                  // Show last hour only spots
            /// <summary>
            /// Despite its prefix this is a float. It goes to DRAW_FILL_POLYGON and to the pole
            /// position conversion, while every other drawing call in LOAD_ALL_MAP_DATAPOINTS uses
            /// the zoomlevel argument, so the two values are read independently.
            /// </summary>
            public float intZoomLevel;
            public int intLastHourSetting;              // 0=Yesterdays footprint, 1=Min SD, 2=Averaged, 3=low-band average
            public bool chkDrawLocs;               // Draw locator grid lines
            public bool chkDrawGrid;               // Draw locator grid lines
            public bool chkDrawLabels;
            /// <summary>
            /// Step between azimuth lines, passed as a float to DRAW_CENTRE_RADIALS. A value of
            /// zero or less turns off both the lines and the azimuth text, even when their check
            /// boxes are set.
            /// </summary>
            public int cboAzimuthSpacing;         // Azimuth line step interval
            public bool chkDrawAzimuth;            // Draw AZ lines from centre to area QRB
            public bool chkDrawAzimuthText;
            public bool chkDrawRadials1;       // Draw QRB circle at specific QRB
            public bool chkDrawRadials2;       // Draw second QRB circle at specific QRB
            /// <summary>
            /// Radius in km. For flat rings it is multiplied by pixel_1000km / 1000 and the zoom
            /// level. When chkForceHomeLoc is set it goes unchanged, as km, to the great-circle
            /// ring routines.
            /// </summary>
            public int txtRadialQrb1;          // QRB distance for small circle
            public int txtRadialQrb2;          // QRB distance for larger circle
            /// <summary>
            /// The stepped-ring loop starts at txtRadialQrb1 and adds this value in km on each pass
            /// until it passes txtRadialQrb2. With 500, 2000 and a step of 500 it draws rings at
            /// 500, 1000, 1500 and 2000 km. The loop runs only when this value and txtRadialQrb1
            /// are above zero and chkDrawRadials2 is set.
            /// </summary>
            public int cboRad1Step;            // Nuber of circles between the 2 points.  If 0, you just get the 2 circles.
            public bool chkFillRadials1;       // Fill the small QRB circle
            public bool chkFillRadials2;       // Fill the large QRB circle
            /// <summary>
            /// When set, the fill colours of both rings are rebuilt with cboSquareTransparancy as
            /// their alpha. Otherwise the fills use the configured colours unchanged.
            /// </summary>
            public bool chkFillRadialsOpaque;  // If true, a transparant fill inside, otherwise see thru.
            public bool chkWriteScale;             // Write Centre locator and LAE LOE on the map.
            /// <summary>
            /// LOAD_ALL_MAP_DATAPOINTS also reads this flag to draw a white circle of radius
            /// intXYspan + 1200 around the centre, in normal and astronomy modes alike.
            /// </summary>
            public bool chkEnableScrollbars;       // Enable Horizontal and Vertical map scrollbar.
            public int cboMinFaiMuf;
            public int cboMapRedrawTime;
            public bool chkDrawLabelsLetters;  // Write the letter part of the Grid locator (BIG LETTERS)
            public bool chkMufAtCentreLoc;     // Show the current MUF over the selected centre locator
            public bool chkFOTAtCentreLoc;     // Show the Current FOT at the selected centre locator
            public bool chkprefix;             // Draw call prefixes on a category 5 map.
            public int intPointSize;              // Size of footprint draw point circles.
            public string sqlSearch;               // If running a search, this is the SQL string to use.
            public bool chkForceAllMode;
            public int intMinElMyPath;
            public bool chkDoGreyline;
            /// <summary>
            /// Passed to GEO_EQUATOR when the geomagnetic equator is drawn.
            /// </summary>
            public int cboLayerHeight;
            public bool chkForceHomeLoc;
            /// <summary>
            /// Alpha for the ring fills when chkFillRadialsOpaque is set. The outer ring gets half
            /// of it, rounded to even by Convert.ToInt32, so 101 gives 50. Values outside 0–255
            /// make Color.FromArgb throw before the drawing try block starts, so the exception
            /// reaches the caller.
            /// </summary>
            public int cboSquareTransparancy;
            public bool chkDrawFromHdd;        // If TRUE, get the footprints from HDD, otherwise use the CSV list
            /// <summary>
            /// Compared case-sensitively with "AU" and "FAI" when the FAI flag is decided.
            /// </summary>
            public string cboPropMode;             // Show FO, CD.CS
            public string txtMultiMapPath;         // Where to save the images
            public string txtMultiMapExt;          // Optional extension
            public string txtMultiMapInterval;     // Snap shot interval
            public string txtMultiMapSpan;         // Snap shot span
            public bool chkMakeFiles;
            public bool chkMakeTif;
            public bool chkDoGreyFootprint;
            public bool chkDoDrawOnZoomChange;
            public bool chkScaleCentrePoint;
            public bool chkScaleCentreTellow;
            public int cboLineWidth;
            public int cboSleep;
            public bool blnLargeInfo;
            public double MaxAuQRB;            // Limit the max distance allowed to plot under aurora
            public bool blnIsoflect;
            public int intIsoflectCount;
            public bool blnGeoEquator;
            public bool blnGeoEquatorLive;
            public bool blnIncAuTriangle;
            public int intIsoStepSize;            // Size of a square on the Iso AU grid
            public int intAuMargin;               // Extend safe distance from AUrora by this many km (< 5000 km)
            public int intAuExtension;            // Extend distance beyond max threat if you are the same side of dx path as the threat. (< 5000 km)
            public bool blnHomeIso;
            public bool blnAuDxPlots;
            public bool blnAuHomePlots;
            public bool blnHomeAuTriangle;
            public bool blnAutoAuMargin;
            public int intAuPixels;
            public bool blnAuTooltip;
            public bool blnTightAuQTF;
            public int intGeoStep;
            public int intGeoMax;
            public int intAuHomeOR;

            /// <summary>
            /// Outline colour of WGS84 land polygons. Shifted up by one step per channel, it is
            /// also the base colour painted under a filled map.
            /// </summary>
            public string lblMappingLineCoast;
            /// <summary>
            /// Fill colour for WGS84 land, island and state polygons.
            /// </summary>
            public string lblMappingLineCountry;
            public string lblMappingLineIsland;
            public string lblMappingLineLake;
            public string lblMappingLineRiver;
            public string lblMappingLineCustomMap;
            public string lblMappingLine10mColour;
            public string lblMappingLine8mColour;
            public string lblMappingLine6mColour;
            public string lblMappingLine4mColour;
            public string lblMappingLine3mColour;
            public string lblMappingLine2mColour;
            public string lblMappingLine70cmColour;
            public string lblMappingLineLFColour;
            public string lblMappingLine160mColour;
            public string lblMappingLine80mColour;
            public string lblMappingLine60mColour;
            public string lblMappingLine40mColour;
            public string lblMappingLine30mColour;
            public string lblMappingLine20mColour;
            public string lblMappingLine17mColour;
            public string lblMappingLine15mColour;
            public string lblMappingLine12mColour;
            public string lblMappingLine1mColour;
            public string lblMappingLine23cmColour;
            public string lblMappingLine13cmColour;
            public string lblMappingLine3cmColour;
            public string lblMappingLine1cmColour;
            public string lblMappingLineShfColour;
            public string lblMappingLine6cmColour;
            public string lblMappingLineMFColour;
            public string lblMappingLine9cmColour;
            public string lblMappingLineYourPathColour;
            public string lblMappingLineGridColour;
            public string lblMappingLineLocColour;
            public string lblMappingLineAzColour;
            public string lblMappingTextAzColour;
            public string lblMappingLineRad1Colour;
            public string lblMappingLineRad2Colour;
            public string lblMappingPointCentreColour;
            public string lblMappingPointYourPathColour;
            public string lblMappingPointDxPathColour;
            public string lblMappingTextGridsColour;
            public string lblMappingTextInfoColour;
            public string lblMappingTextMhzColour;
            /// <summary>
            /// On an unfilled map this colour is painted first as the background. On a filled map
            /// it is handed to the flood-fill routine instead.
            /// </summary>
            public string lblMappingBackgroundColour;
            public string lblMappingTextGridSquaresColour;
            public string lblMappingTextPrefixColour;
            public string lblMappingSquareFillColour;
            public string lblMappingSquareFillColourHomeArc;

            /// <summary>
            /// Chooses between two pipelines in LOAD_ALL_MAP_DATAPOINTS. The filled one paints a
            /// shifted coast colour and draws land before the grids. The outline-only one paints
            /// the background and draws land after the grids.
            /// </summary>
            public bool boolAttemptFill;              // Attempt a shaded coast map
            public bool chkAutoSave;                       // Attempt to autosave maps
            public string cboAutoSaveType;                   // Save as Jpg, Tif, both
            public int cboAutoSaveInterval;                  // How often
            public string txtAutoSaveFolder;                 // Where to save it
            public bool chkAutoSaveIncrement;                // Start new maps every increment
            public int cboAutoSaveImageWidth;                // Never used - legacy from year dot
            public int cboAutoSaveImageHeight;               // Never used - legacy from year dot
            public bool chkAutoSaveUseLabel;
            public bool chkCountPathLimit;
            public int cboCountPathLimit;

            public int cboDxLineMUF;

            /// <summary>
            /// Upper bound in pixels on the span computed from intDrawDistance and the zoom level.
            /// </summary>
            public int intMapSizeLimit;              // Keep those lines on the map!
            public int cboMinQRB;                          // Control the spots being attributed to a DX path or home path
            public int cboMinQrbToDx;                      // Do not associate spot with a path unless its this far in.
            public int cboMaxQRB;                          // Control the spots being attributed to a DX path or home path
            public string strDateString;
            public string txtGenMapLabel;
            public bool chkGoogleMap;                      // Use Google maps
            public string txtGooglePath;                     // Where its at (also used for OpenMultiMap)
            public string txtGoogleFile;                     // Name of Kml file
            public int cboGoogleRefresh;                     // Refresh interval

            public bool chkGoogleExtraIcon;                // Use third icon on Google  Maps
            public bool chkGoogleElevate;                  // Raise icons by km of QRB

            public bool chkAverageDrawSquare;
            public bool chkAverageDrawText;

            public bool blnRedrawAfterEverySpot;
            /// <summary>
            /// When set, land and islands come only from wgs_region and wgs_islands. States, rivers
            /// and lakes come from their wgs_ arrays when those are loaded, and from the arrMap
            /// tables otherwise.
            /// </summary>
            public bool blnWGS84;                          // WGS84

            public int objectNumber;              // Astro objects
            public string objectName;
            /// <summary>
            /// In astronomy mode LOAD_ALL_MAP_DATAPOINTS paints only the background, azimuth lines
            /// and range rings, skipping land, grids, labels and prefixes. It also uses
            /// DRAW_RADIAL_TEXT_ASTRO for the azimuth text.
            /// </summary>
            public bool blnAstro;                          // ' Astronomy Mode TRUE / FALSE
            public int asAzOffset;                // ' Azimuth offset due to map rotation
            public bool asAutoDraw;                        // Auto Draw when config > Event
            public int asMag;                     // ' Magnitude of DSO to show
            public string lblMappingTextasObj;             // ' Colour codes
            public string lblMappingTextasCons;            // Astro Constellations Colour
            public string lblMappingLineasCons;            // Astro Constellations Colour
            public bool asPlanetDraw;                      // ' Planet Filters
            public bool asPlanetLabel;                     // ' Planet Filters
            public bool asNoiseDraw;                       // ' Catalogue Filters
            public bool asNoiseLabel;                      // ' Catalogue Filters
            public bool asConstDraw;                       // ' Constellations Filters
            public bool asConstLabel;                      // ' Constellations Filters
            public bool asFile1Draw;                       // ' File1 Filters
            public bool asFile1Label;                      // ' File1 Filters
            public string asFile1Path;
            public bool asFile2Draw;                       // ' File2 Filters
            public bool asFile2Label;                      // ' File2 Filters

            public string asFile2Path;
            public bool asFile3Draw;                       // ' File3 Filters
            public bool asFile3Label;                      // ' File3 Filters
            public string asFile3Path;
            public bool asSQL1Draw;                        // ' File1 Filters
            public bool asSQL1Label;                       // ' File1 Filters
            public string asSQL1Path;
            public bool asSQL2Draw;                        // ' File2 Filters
            public bool asSQL2Label;                       // ' File2 Filters
            public string asSQL2Path;
            public bool asSQL3Draw;                        // ' File3 Filters
            public bool asSQL3Label;                       // ' File3 Filters
            public string asSQL3Path;
            public string[,] binAstro1;                 // ' Data storage array for file1
            public string[,] binAstro2;                 // ' Data storage array for file2
            public string[,] binAstro3;                 // ' Data storage array for file3
            public string[,] binAstroConPt;             // ' Data storage array for constellations
            public string[,] binAstroConLn;             // ' Data storage array for constellations

            public bool blnIgnoreSkimmer;               // My MufCalcs variables
            public bool blnIgnoreFML;
            public bool blnHfMuf;
            public bool blnHfMufLp;
            public bool blnF2Live;
            public double MIN_EL;
            public double FOT_f;
            public double dBw;
            public double dBd;
            public double NTEMP;
            public double DELTAF;
            public double hF;

            public string strF2Type;                // BSM, C01, B01, Jnx, ILT, R12, M12

            public double dAvgMuf;
            public bool chkTitleMuf;

            public bool blnLogger;
            public bool blnLmUser;
            public bool blnSunTrack;
            public bool blnGeoPass;
            public string txtMapCallsign;
        }

        /// <summary>
        /// Signature shared by New_Spot_Arrived subscribers: the spot's frequency, its mode text
        /// and its MUF.
        /// </summary>
        public delegate void New_Spot_ArrivedEventHandler(double Spot_freq, string spot_mode, double Spot_MUF);

        /// <summary>
        /// Raised only through MAP_SPOT_TRIGGER. Subscribers run synchronously on the thread that
        /// calls it.
        /// </summary>
        public event New_Spot_ArrivedEventHandler New_Spot_Arrived;

        /// <summary>
        /// Forwards a spot to every subscriber of New_Spot_Arrived. The null check skips the call
        /// when nobody has subscribed. An exception thrown by a handler is passed to ERR_HND and
        /// swallowed, so the caller never sees it, and handlers later in the invocation list are
        /// not run for that spot.
        /// </summary>
        public void MAP_SPOT_TRIGGER(double Spot_freq, string spot_mode, double Spot_MUF)
        {
            // Raise TriggerNew_MufEvent Event
            try
            {
                if (New_Spot_Arrived != null)
                {
                    New_Spot_Arrived(Spot_freq, spot_mode, Spot_MUF);
                }
            }
            catch (Exception ex)
            {
                var withErrorHandling = new ERROR_THINGS();
                withErrorHandling.ERR_HND("MAP_SPOT_TRIGGER(" + ex.ToString() + ")");
            }
        }

        public struct Map_Type
        {
            public string strMapType;
            public string strMapTitle;
            public string strMapFileName;
            public string MapNode1;
            public string ToolTipType;
            public string addOnForDat;
            public string strSettingsTitle;
        }

        /// <summary>
        /// Fixed-capacity tables filled by MAPPING_POPULATE_THREAD from map0 to map5. Each row
        /// holds the file number, the first two fields in degrees, and the third and fourth fields
        /// converted to radians. Rows after the last parsed line keep their default zeros. A file
        /// with more usable lines than rows throws IndexOutOfRangeException, which stops the rest
        /// of the load.
        /// </summary>
        public double[,] arrMapCOAST = new double[75799, 5];
        public double[,] arrMapCOUNTRY = new double[25815, 5];
        public double[,] arrMapISLAND = new double[39731, 5];
        public double[,] arrMapLAKE = new double[12355, 5];
        public double[,] arrMapRIVER = new double[28978, 5];
        public double[,] arrMapSTATE = new double[2669, 5];

        /// <summary>
        /// Rebuilt by LOAD_PREFIX_FILE. It holds one line per prefix row whose column 0 is not "Q":
        /// the row's comma-wrapped prefix list, the character with code 7, then the row index in
        /// arrPrefixes.
        /// </summary>
        public string strMySearch = "";

        /// <summary>
        /// Filled from map6 to map9 with one inner array per '|'-separated shape. Each point is
        /// stored in radians, with the value after the comma in X and the value before it in Y.
        /// Null means the layer is not loaded; for states, rivers and lakes,
        /// LOAD_ALL_MAP_DATAPOINTS then draws the arrMap table instead.
        /// </summary>
        public PointF[][] wgs_region;
        public PointF[][] wgs_lakes;
        public PointF[][] wgs_islands;
        public PointF[][] wgs_rivers;
        public PointF[][] wgs_states;
        #endregion

        #region  ' Mapping Functions
        public const double Zoom_1000km = 14.1;
        /// <summary>
        /// Converts km to pixels as pixel_1000km / 1000 × km × zoom, so a 500 km ring at zoom 1 has
        /// a radius of about 45.9 pixels.
        /// </summary>
        public const double pixel_1000km = 91.776348;                                                                                                                     // Standard level of pixels per 1000km (Zoomed level 1)

        // This array only has the base map data.
        // It is loaded when the maps are first loaded or the map settings changed

        public bool mapping_array_loaded = false;
        #endregion

        /// <summary>
        /// Folder handed from MAPPING_POPULATE to the worker thread. File names are appended to it
        /// directly, so the path must end with a directory separator.
        /// </summary>
        private string strFileFolder;
        /// <summary>
        /// Each MAPPING_POPULATE call replaces this with a new thread without waiting for the
        /// previous one to finish.
        /// </summary>
        private Thread thrPopulateMap = null;
        /// <summary>
        /// Starts the map loader on a background thread and returns at once. Callers learn of
        /// completion only through mapping_array_loaded. Because it is a background thread, it does
        /// not keep the process alive at exit. Any failure to create or start the thread is dropped
        /// silently.
        /// </summary>
        public void MAPPING_POPULATE(string path_of_files)
        {
            try
            {
                strFileFolder = path_of_files;

                thrPopulateMap = new Thread(MAPPING_POPULATE_THREAD);
                thrPopulateMap.IsBackground = true;
                thrPopulateMap.Priority = APP_THINGS.GetPriority("MAP", ThreadPriority.Normal, true);
                thrPopulateMap.Start();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Parses up to ten map files in two formats. map0 to map5 hold one record per line, four
        /// comma-separated numbers each, packed into the matching arrMap table. map6 to map9 are
        /// split on '|' into shapes and on spaces into points, and become the wgs_ arrays. A
        /// missing file is skipped and its target is left untouched. Any parse error stops the
        /// remaining files, is logged through ERR_HND and clears mapping_array_loaded. FlushMemory
        /// runs in either case.
        /// </summary>
        private void MAPPING_POPULATE_THREAD()
        {
            StreamReader sr;
            string[] arr;
            char cr = Convert.ToChar(STRING_THINGS.GetVb_Cr);
            string strLine;
            int i;
            int j;
            int ii;
            double dbl_lat;
            double dbl_lon;
            double dbl_rlat;
            double dbl_rlon;
            clsLiveMufCalcs LM_Assist = new clsLiveMufCalcs();

            try
            {
                // MAP0.coord Coast
                // MAP1.coord Country
                // MAP2.coord Island
                // MAP3.coord Lakes
                // MAP4.coord Rivers
                // MAP5.coord State
                // MAP6.coord region
                // MAP7.coord lakes
                // MAP8.coord islands
                // MAP9.coord rivers
                for (ii = 0; ii <= 5; ii++)
                {
                    if (System.IO.File.Exists(strFileFolder + "map" + ii + ".coords"))
                    {
                        sr = File.OpenText(strFileFolder + "map" + ii + ".coords");
                        // The whole file is read in one go and split on the single character from
                        // STRING_THINGS.GetVb_Cr.
                        arr = sr.ReadToEnd().Split(cr);
                        sr.Close();
                        // j counts accepted lines only, so skipped pieces leave no gaps in the
                        // table.
                        j = 0;
                        for (i = 0; i <= arr.GetUpperBound(0); i++)
                        {
                            strLine = arr[i];
                            // Pieces of two characters or fewer, such as blank lines, are skipped.
                            // Any longer piece must hold at least three commas, or Substring(0,
                            // -1) throws and the load stops.
                            if (strLine.Length > 2)
                            {
                                // Fields are peeled off from left to right; the first two stay in
                                // degrees and the last two are converted to radians. For example,
                                // "51.5,-0.1,51.5,-0.1" stores 51.5, -0.1, 0.8988 and -0.001745.
                                dbl_lat = NUMBER_THINGS.STR_TO_NUM(strLine.Substring(0, strLine.IndexOf(",")));
                                strLine = strLine.Substring(strLine.IndexOf(",") + 1);
                                dbl_lon = NUMBER_THINGS.STR_TO_NUM(strLine.Substring(0, strLine.IndexOf(",")));
                                strLine = strLine.Substring(strLine.IndexOf(",") + 1);
                                dbl_rlat = NUMBER_THINGS.STR_TO_NUM(strLine.Substring(0, strLine.IndexOf(","))) * (Math.PI / 180.0);
                                strLine = strLine.Substring(strLine.IndexOf(",") + 1);
                                dbl_rlon = NUMBER_THINGS.STR_TO_NUM(strLine) * (Math.PI / 180.0);
                                strLine = "";
                                // The file number selects the target table, and column 0 records
                                // that same number.
                                if (ii == 0)
                                {
                                    arrMapCOAST[j, 0] = ii;
                                    arrMapCOAST[j, 1] = dbl_lat;
                                    arrMapCOAST[j, 2] = dbl_lon;
                                    arrMapCOAST[j, 3] = dbl_rlat;
                                    arrMapCOAST[j, 4] = dbl_rlon;
                                }
                                else if (ii == 1)
                                {
                                    arrMapCOUNTRY[j, 0] = ii;
                                    arrMapCOUNTRY[j, 1] = dbl_lat;
                                    arrMapCOUNTRY[j, 2] = dbl_lon;
                                    arrMapCOUNTRY[j, 3] = dbl_rlat;
                                    arrMapCOUNTRY[j, 4] = dbl_rlon;
                                }
                                else if (ii == 2)
                                {
                                    arrMapISLAND[j, 0] = ii;
                                    arrMapISLAND[j, 1] = dbl_lat;
                                    arrMapISLAND[j, 2] = dbl_lon;
                                    arrMapISLAND[j, 3] = dbl_rlat;
                                    arrMapISLAND[j, 4] = dbl_rlon;
                                }
                                else if (ii == 3)
                                {
                                    arrMapLAKE[j, 0] = ii;
                                    arrMapLAKE[j, 1] = dbl_lat;
                                    arrMapLAKE[j, 2] = dbl_lon;
                                    arrMapLAKE[j, 3] = dbl_rlat;
                                    arrMapLAKE[j, 4] = dbl_rlon;
                                }
                                else if (ii == 4)
                                {
                                    arrMapRIVER[j, 0] = ii;
                                    arrMapRIVER[j, 1] = dbl_lat;
                                    arrMapRIVER[j, 2] = dbl_lon;
                                    arrMapRIVER[j, 3] = dbl_rlat;
                                    arrMapRIVER[j, 4] = dbl_rlon;
                                }
                                else if (ii == 5)
                                {
                                    arrMapSTATE[j, 0] = ii;
                                    arrMapSTATE[j, 1] = dbl_lat;
                                    arrMapSTATE[j, 2] = dbl_lon;
                                    arrMapSTATE[j, 3] = dbl_rlat;
                                    arrMapSTATE[j, 4] = dbl_rlon;
                                }
                                j += 1;
                            }
                        }
                    }
                }

                ii = 6;
                for (ii = 6; ii <= 9; ii++)
                {
                    if (System.IO.File.Exists(strFileFolder + "map" + ii + ".coords"))
                    {
                        sr = File.OpenText(strFileFolder + "map" + ii + ".coords");
                        // Shapes are separated by '|', points inside a shape by single spaces, and
                        // each point is two comma-separated degree values.
                        arr = sr.ReadToEnd().Split(Convert.ToChar("|"));
                        var low_index = arr.GetLowerBound(0);
                        var upp_index = arr.GetUpperBound(0);

                        // One slot per shape, each slot sized to the number of space-separated
                        // tokens in that shape.
                        var outArr = new PointF[upp_index + 1][];
                        string[] array2 = null;
                        float dlat = 0, drlon = 0;

                        for (i = low_index; i <= upp_index; i++)
                        {
                            array2 = arr[i].Split(Convert.ToChar(" "));
                            var innerArr = new PointF[array2.GetUpperBound(0) + 1];

                            for (j = array2.GetLowerBound(0); j <= array2.GetUpperBound(0); j++)
                            {
                                // Every space-separated token must contain a comma; without one,
                                // Substring(0, -1) throws and the load stops. The text after the
                                // comma becomes X and the text before it becomes Y, both in
                                // radians: "-0.1,51.5" gives X 0.8988 and Y -0.001745.
                                dlat = Convert.ToSingle((NUMBER_THINGS.STR_TO_NUM(array2[j].Substring(array2[j].IndexOf(",") + 1))) * (Math.PI / 180.0));
                                drlon = Convert.ToSingle((NUMBER_THINGS.STR_TO_NUM(array2[j].Substring(0, array2[j].IndexOf(","))) * (Math.PI / 180.0)));
                                innerArr[j] = new PointF(dlat, drlon);
                            }

                            outArr[i] = innerArr;
                        }

                        // The file number picks the target array. The parsed shape set is put in
                        // place by a single reference assignment once all its shapes are read.
                        if (ii == 6)
                        {
                            wgs_region = outArr;
                        }
                        else if (ii == 7)
                        {
                            wgs_lakes = outArr;
                        }
                        else if (ii == 8)
                        {
                            wgs_islands = outArr;
                        }
                        else if (ii == 9)
                        {
                            wgs_rivers = outArr;
                        }
                        else if (ii == 10)
                        {
                            wgs_states = outArr;
                        }
                    }
                }

                arr = null;
                sr = null;
                // Reached only when every map file that exists has parsed without throwing,
                // including the case where none exist.
                mapping_array_loaded = true;
            }
            catch (Exception ex)
            {
                mapping_array_loaded = false;
                var withErrorHandling = new ERROR_THINGS();
                withErrorHandling.ERR_HND("clsMapping.MAPPING_POPULATE_THREAD(" + ex.ToString() + ")");
            }
            finally
            {
                try
                {
                    var withFlushMem = new MemoryManagement();
                    // Runs after both success and failure; its own errors are ignored.
                    withFlushMem.FlushMemory();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Seed points for the filled map: column 0 is the first field as read, and columns 1 and 2
        /// are positions in radians. The array is null until LOAD_FILLER_FILE runs. A filled map
        /// drawn before then throws inside LOAD_ALL_MAP_DATAPOINTS and comes back as a 1×1 bitmap.
        /// </summary>
        private double[,] arrFillPoints;

        /// <summary>
        /// Reads seed points for the land flood fill from mapfillerME.txt in the given folder, or
        /// from mapfiller.txt when that file is absent. Every call reallocates the array with 20001
        /// zeroed rows before checking for the file, so a missing file leaves all rows at zero.
        /// </summary>
        public void LOAD_FILLER_FILE(string filepath)
        {
            try
            {
                int i = 0;
                arrFillPoints = new double[20000 + 1, 3];
                string strLine = null;
                if (System.IO.File.Exists(filepath + "mapfillerME.txt"))
                {
                    filepath = filepath + "mapfillerME.txt";
                }
                else
                {
                    filepath = filepath + "mapfiller.txt";
                }

                lock (arrFillPoints.SyncRoot)
                {
                    if (System.IO.File.Exists(filepath))
                    {
                        var sr = new StreamReader(System.IO.File.OpenRead(filepath), Encoding.Default);
                        sr.BaseStream.Seek(0, SeekOrigin.Begin);

                        while (sr.Peek() > -1)
                        {
                            strLine = "";
                            // All spaces are removed before parsing. A line containing '#'
                            // anywhere, or one of four characters or fewer after the spaces are
                            // gone, is skipped.
                            strLine = sr.ReadLine().ToString().Replace(" ", "");
                            if ((strLine.IndexOf("#") == -1) & (strLine.Length > 4))
                            {
                                // The first field is stored as it is. The second and third fields
                                // are whole hundredths of a degree, rounded to int by
                                // Convert.ToInt32 and turned into radians: "1,5150,-10" stores 1,
                                // 0.8988 and -0.001745. Commas after the third field are stripped.
                                arrFillPoints[i, 0] = NUMBER_THINGS.STR_TO_NUM(strLine.Substring(0, strLine.IndexOf(",")));
                                strLine = strLine.Substring(strLine.IndexOf(",") + 1);
                                arrFillPoints[i, 1] = (Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(strLine.Substring(0, strLine.IndexOf(","))))) / 100.0 * (Math.PI / 180.0);
                                strLine = strLine.Substring(strLine.IndexOf(",") + 1);
                                arrFillPoints[i, 2] = (Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(strLine.Replace(",", "")))) / 100.0 * (Math.PI / 180.0);
                                // More than 20001 usable lines overflow the array. The exception
                                // is logged, and the rows already read stay in place.
                                i += 1;
                            }
                        }
                        sr.Close();
                        sr = null;
                    }
                }
            }
            catch (Exception ex)
            {
                var withErrorHandling = new ERROR_THINGS();
                withErrorHandling.ERR_HND("clsMapping.LOAD_FILLER_FILE(" + ex.ToString() + ")");
            }
            finally
            {
                try
                {
                    var withFlushMem = new MemoryManagement();
                    withFlushMem.FlushMemory(false);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Prefix table of 16 string columns built by LOAD_PREFIX_FILE. Columns 1 and 2 hold
        /// latitude and longitude in thousandths of a degree, and column 3 holds the second field
        /// of the first line with the same key. Column 4 is the comma-wrapped prefix list and
        /// column 8 the CALCULATE_LOCATOR result. Columns 9 and 14 are match flags, column 12 is
        /// this line's own first field, column 13 the key, and column 15 is "Y" when column 3
        /// contains "(deleted)".
        /// </summary>
        public string[,] arrPrefixes;

        /// <summary>
        /// Parses a whitespace-separated prefix list in two passes; lines that begin with '!' are
        /// ignored in both. The first pass records each distinct third field (the key) in order of
        /// first appearance, so an earlier line wins over later ones with the same key. The second
        /// pass builds one arrPrefixes row per entity line and appends '&amp;' continuation lines
        /// to the previous row's prefix list. Finally the table is trimmed to the rows used, prefix
        /// lists are upper-cased and deduplicated, and strMySearch is rebuilt.
        /// </summary>
        public void LOAD_PREFIX_FILE(string filepath)     // --Classic
        {
            try
            {
                string strLine = "";
                string strTemp = "";
                string[] arrLines = null;
                // Comma-delimited index written by the first pass as key, second field, first
                // field for each new key, e.g. ",K1,N1,P1,K2,N2,P2,". All lookups search it for
                // values wrapped in commas.
                string strUsedList = ",";
                var LM_Assist = new clsLiveMufCalcs();
                string[] arrData = null;
                int y = 0;
                // Capacity is 19001 rows. The array is allocated before the file check, so a
                // missing file leaves a table of null strings and leaves strMySearch as it was.
                arrPrefixes = new string[19000 + 1, 16];
                int x = 0;
                double dblLAT = 0;
                double dblLON = 0;
                double Az = 0;
                int intDecSearch = 0;
                if (System.IO.File.Exists(filepath))
                {
                    lock (arrPrefixes.SyncRoot)
                    {
                        arrLines = System.IO.File.ReadAllLines(filepath);
                        for (int i = 0; i <= arrLines.Length - 1; i++)
                        {
                            strLine = "";
                            strLine = arrLines[i].Replace(STRING_THINGS.GetVb_Tab, " ").Trim();
                            // First character of the trimmed line. The three-space padding makes
                            // it an empty string for a blank line instead of throwing.
                            strTemp = (strLine + "   ").Substring(0, 1).Trim();

                            // This routine assumes that only the first instance of the prefix is a unique call
                            // Entities in the order of list (cty.csv) are always the higher priority of the doublet
                            if ((strTemp != "!") & (strTemp != "&") & (strTemp.Length == 1))
                            {
                                // Runs of spaces collapse to one, so Split yields one token per
                                // field. A line needs at least three fields here, or arrData[2]
                                // throws and the whole load is abandoned.
                                do
                                {
                                    strLine = strLine.Replace("  ", " ");
                                }
                                while (strLine.IndexOf("  ", 0) >= 0);
                                arrData = strLine.Split(Convert.ToChar(" "));
                                // Only the first line for each key is recorded, and a line whose
                                // first field is VERSION is left out.
                                if ((strUsedList.IndexOf("," + arrData[2] + ",") == -1) & (arrData[0] != "VERSION"))
                                {
                                    strUsedList = strUsedList + arrData[2] + "," + arrData[1] + "," + arrData[0] + ",";
                                    y += 1;
                                }
                            }
                        }
                        y = 0;

                        for (int i = 0; i <= arrLines.Length - 1; i++)
                        {
                            strLine = "";
                            strLine = arrLines[i].Replace(STRING_THINGS.GetVb_Tab, " ").Trim();
                            strTemp = (strLine + "   ").Substring(0, 1).Trim();

                            do
                            {
                                strLine = strLine.Replace("  ", " ");
                            }
                            while (strLine.IndexOf("  ", 0) >= 0);
                            arrData = strLine.Split(Convert.ToChar(" "));
                            if ((strTemp != "!") & (strTemp.Length >= 1))
                            {
                                // A continuation line adds its text, with '&' and spaces removed,
                                // plus a trailing comma to column 4 of row x. Row x is the last
                                // entity row written.
                                if (strTemp == "&")
                                {
                                    arrPrefixes[x, 4] += strLine.Replace("&", "").Replace(" ", "") + ",";
                                }
                                else
                                {
                                    // Column 3 comes from the first-pass entry for this line's
                                    // key, not from this line. A later line that shares a key
                                    // therefore takes the earlier line's second field, with '-'
                                    // turned into spaces.
                                    x = y;
                                    strLine = strUsedList.Substring(strUsedList.IndexOf("," + arrData[2] + ",") + ("," + arrData[2] + ",").Length);
                                    arrPrefixes[y, 3] = strLine.Substring(0, strLine.IndexOf(",")).Replace("-", " ");
                                    // Searching for ",key,second field," finds the same triple
                                    // again. The token after it, the first field of the key's
                                    // first line, becomes column 0.
                                    strLine = "," + arrData[2] + "," + strLine.Substring(0, strLine.IndexOf(",")) + ",";
                                    intDecSearch = strUsedList.IndexOf(strLine) + strLine.Length;
                                    strLine = strUsedList.Substring(intDecSearch);

                                    arrPrefixes[y, 0] = strLine.Substring(0, strLine.IndexOf(","));
                                    // Rows whose column 0 is "Q" keep empty coordinates and are
                                    // left out of strMySearch.
                                    if (arrPrefixes[y, 0] != "Q")
                                    {
                                        // Latitude is arrData[7] degrees plus arrData[8] minutes /
                                        // 60, negated when arrData[9] is "S", and stored ×1000 as
                                        // an integer string. For example, 51, 30, N gives 51.5 and
                                        // "51500". A line reaching here needs at least twelve
                                        // tokens.
                                        dblLAT = NUMBER_THINGS.STR_TO_NUM(arrData[7]);
                                        if (NUMBER_THINGS.STR_TO_NUM(arrData[8]) > 0)
                                            dblLAT = dblLAT + ((NUMBER_THINGS.STR_TO_NUM(arrData[8])) / 60.0);

                                        if (arrData[9] == "S")
                                            dblLAT = -dblLAT;

                                        arrPrefixes[y, 1] = Convert.ToInt32(dblLAT * 1000.0).ToString();

                                        // Longitude is built the same way from arrData[10] and
                                        // arrData[11], and negated only when a thirteenth token is
                                        // "W". For example, 0, 10, W gives -0.16667 and "-167"; a
                                        // twelve-token line counts as east.
                                        dblLON = NUMBER_THINGS.STR_TO_NUM(arrData[10]);
                                        if (NUMBER_THINGS.STR_TO_NUM(arrData[11]) > 0)
                                            dblLON = dblLON + ((NUMBER_THINGS.STR_TO_NUM(arrData[11])) / 60.0);
                                        if (arrData.GetLongLength(0) >= 13 && arrData[12] == "W")
                                            dblLON = -dblLON;

                                        Az = dblLON;
                                        arrPrefixes[y, 2] = Convert.ToInt32(dblLON * 1000.0).ToString();
                                    }
                                    else
                                    {
                                        arrPrefixes[y, 1] = "";
                                        arrPrefixes[y, 2] = "";
                                    }
                                    arrPrefixes[y, 4] = ",";
                                    // Column 4 starts as the line's own first field, both plain
                                    // and with '=' in front, e.g. ",G,=G,". Later '&' lines append
                                    // further entries to it.
                                    arrPrefixes[y, 4] = arrPrefixes[y, 4].Replace(";", "") + arrData[0].Trim() + ",=" + arrData[0].Trim() + ",";
                                    arrPrefixes[y, 13] = arrData[2];
                                    arrPrefixes[y, 5] = arrData[4];
                                    arrPrefixes[y, 6] = arrData[5];
                                    arrPrefixes[y, 7] = arrData[3];
                                    try
                                    {
                                        // The position goes to CALCULATE_LOCATOR in radians, with
                                        // 6 as the last argument. If that call fails, column 8 is
                                        // left empty and the load carries on.
                                        arrPrefixes[y, 8] = LM_Assist.CALCULATE_LOCATOR((dblLAT * (Math.PI / 180.0)), (Az * (Math.PI / 180.0)), 6);
                                    }
                                    catch
                                    {
                                        arrPrefixes[y, 8] = "";
                                    }

                                    // "True" when the key followed by this line's second field
                                    // appears in strUsedList. That holds for the key's first line
                                    // and for any later line with the same second field.
                                    if (strUsedList.IndexOf("," + arrData[2] + "," + arrData[1] + ",") > -1)
                                        arrPrefixes[y, 9] = "True";
                                    else
                                        arrPrefixes[y, 9] = "False";
                                    // Column 14 is "True" when this line's first field appears
                                    // anywhere in strUsedList, and "false" otherwise. The two
                                    // values differ in case.
                                    if (strUsedList.IndexOf("," + arrData[0] + ",") > -1)
                                    {
                                        arrPrefixes[y, 14] = "True";
                                    }
                                    else
                                    {
                                        arrPrefixes[y, 14] = "false";
                                    }

                                    if (arrPrefixes[y, 3].ToLower().IndexOf("(deleted)") > -1)
                                        arrPrefixes[y, 15] = "Y";
                                    else
                                        arrPrefixes[y, 15] = "N";
                                    arrPrefixes[y, 10] = arrData[1].Replace("-", " ");
                                    arrPrefixes[y, 11] = arrData[6];
                                    arrPrefixes[y, 12] = arrData[0].ToUpper();
                                    y += 1;
                                }
                            }
                        }
                        // Copies the y rows used into a table of exact size. A row whose column 4
                        // is only "," gets "=" plus its column 12 appended, and columns 0 and 4
                        // are upper-cased.
                        string[,] arrTemp = new string[y, 16];
                        for (int i = 0; i <= y - 1; i++)
                        {
                            for (int j = 0; j <= 15; j++)
                            {
                                arrTemp[i, j] = arrPrefixes[i, j];
                            }
                            if (arrTemp[i, 4] == ",")
                                arrTemp[i, 4] += "=" + arrTemp[i, 12] + ",";

                            arrTemp[i, 0] = arrTemp[i, 0].ToUpper();
                            arrTemp[i, 4] = arrTemp[i, 4].ToUpper();
                        }
                        arrPrefixes = arrTemp;

                        // strMySearch is rebuilt from empty. Row 12 with prefixes ",G,=G,M," adds
                        // ",G,=G,M," followed by the character with code 7, then "12", then the
                        // STRING_THINGS.GetVb_CrLf line end.
                        strMySearch = "";
                        for (int i = 0; i <= arrPrefixes.GetUpperBound(0); i++)
                        {
                            if (arrPrefixes[i, 0] != "Q")
                            {
                                // The deduplicated list is also written back into column 4 of
                                // arrPrefixes.
                                arrPrefixes[i, 4] = DEDUPE_PREFIXES(arrPrefixes[i, 4]);
                                strMySearch += arrPrefixes[i, 4] + Convert.ToChar(7) + i.ToString() + STRING_THINGS.GetVb_CrLf;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                var withErrorHandling = new ERROR_THINGS();
                withErrorHandling.ERR_HND("clsMapping.LOAD_PREFIX_FILE-wpx(" + ex.ToString() + ")");
            }
            finally
            {
                try
                {
                    var withFlushMem = new MemoryManagement();
                    withFlushMem.FlushMemory(false);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Drops blank and repeated entries from a comma-separated list, keeps first-seen order and
        /// returns the result wrapped in commas: ",G,=G,G,M," becomes ",G,=G,M,". Matching on
        /// ",token," stops "G" from counting as a duplicate of "GB". If no entry is non-blank, or
        /// an exception occurs, the input comes back unchanged.
        /// </summary>
        private string DEDUPE_PREFIXES(string strPrefix)
        {
            try
            {
                string[] arrPrefix = strPrefix.Split(Convert.ToChar(","));
                string strDeDuped = ",";
                string strTemp = "";
                for (int ii = 0; ii <= arrPrefix.GetUpperBound(0); ii++)
                {
                    if ((arrPrefix[ii].Replace(",", "")).Trim().Length > 0)
                    {
                        strTemp = "," + arrPrefix[ii].Replace(",", "").Trim() + ",";
                        if (strDeDuped.IndexOf(strTemp) == -1)
                            strDeDuped += strTemp.Substring(1);
                    }
                }
                if (strDeDuped.Length > 1)
                    return strDeDuped;
                else
                    return strPrefix;
            }
            catch (Exception ex)
            {
                var withErrorHandling = new ERROR_THINGS();
                withErrorHandling.ERR_HND("clsMapping.DEDUPE_PREFIXES(" + ex.ToString() + ")");
                return strPrefix;
            }
        }

        public Bitmap LOAD_ALL_MAP_DATAPOINTS(int picmapWidth, int picmapHeight, double CentreRadLat, double CentreRadLon, float zoomlevel, Color colourOfLittleGrids, Color colourOfBigGrids, int BigGridStepLat, int BigGridStepLon, int LittleGridStepLat, int LittleGridStepLon, MUF_MAPPING collMapStr)
        {
            var LM_Assist = new clsLiveMufCalcs();

            var objReadMap = new READ_MAP_DETAIL();
            var objFillMap = new FILL_MAP_DETAIL();
            var objFldWin = new FLOOD_FILLING_WINDOWS();
            var objFldLin = new FLOOD_FILLING_LINUX();
            var oGS = new GRIDS_AND_SQUARES();
            var oLCAS = new LINES_CIRCLES_AND_SQUARES();
            var objL2XY = new XY_CONVERSIONS();
            var objWT = new TEXT_FOR_MAPS();
            var objIT = new IMAGE_THINGS();
            var MemCleaner = new MemoryManagement();

            // mono_linux chooses between the Linux and Windows flood-fill helpers, for every
            // background paint and for the land fill.
            var userData = USER_THINGS.GetUserDetail;

            // These colour setups run before the try block. An unparsable colour string or an
            // alpha outside 0–255 therefore throws to the caller instead of producing the 1×1
            // fallback bitmap.
            Color lblQRBRadLine1Colour = System.Drawing.ColorTranslator.FromHtml(collMapStr.lblMappingLineRad1Colour);
            Color lblQRBRadLine2Colour = System.Drawing.ColorTranslator.FromHtml(collMapStr.lblMappingLineRad2Colour);

            if (collMapStr.chkFillRadialsOpaque == true)
            {
                // With transparency 100, the inner ring fill gets alpha 100 and the outer ring
                // fill gets alpha 50. At 0 or 1, both use the value unchanged.
                lblQRBRadLine1Colour = Color.FromArgb(collMapStr.cboSquareTransparancy, Convert.ToInt32(lblQRBRadLine1Colour.R), Convert.ToInt32(lblQRBRadLine1Colour.G), Convert.ToInt32(lblQRBRadLine1Colour.B));
                if (collMapStr.cboSquareTransparancy > 1)
                {
                    lblQRBRadLine2Colour = Color.FromArgb(Convert.ToInt32(collMapStr.cboSquareTransparancy / 2.0), Convert.ToInt32(lblQRBRadLine2Colour.R), Convert.ToInt32(lblQRBRadLine2Colour.G), Convert.ToInt32(lblQRBRadLine2Colour.B));
                }
                else
                {
                    lblQRBRadLine2Colour = Color.FromArgb(collMapStr.cboSquareTransparancy, Convert.ToInt32(lblQRBRadLine2Colour.R), Convert.ToInt32(lblQRBRadLine2Colour.G), Convert.ToInt32(lblQRBRadLine2Colour.B));
                }
            }

            try
            {
                // LOAD THE MAP WITH THE NECESSARY DATA

                Bitmap bm = objIT.TRANSPARENT_BITMAP(picmapWidth, picmapHeight);
                // Span of the drawn area in pixels: intDrawDistance 1000 at zoom 2 gives 1000 ×
                // 0.091776 × 2 = 183.55, then the cap at intMapSizeLimit applies. The span sizes
                // the white circles, the azimuth text and the scale.
                float intXYspan = Convert.ToSingle(((double)collMapStr.intDrawDistance) * (pixel_1000km / 1000.0) * (double)zoomlevel);

                if (intXYspan > collMapStr.intMapSizeLimit)
                    intXYspan = collMapStr.intMapSizeLimit;

                // FLOOD FILL THE PICTUREBOX CLEANLY WITH THE REQUIRED COLOUR

                if (collMapStr.blnAstro == true)
                {
                    // This is the astronomy branch, which paints only the background, azimuth
                    // lines and range rings; no land, grids or labels are drawn for it.
                    if (userData.mono_linux == true)                                                                            // For the Mono Platforms (like Linux)
                    {
                        // Each layer opens its own Graphics on bm and disposes it straight away.
                        // As a result, routines that take bm directly never run while a Graphics
                        // is open on it.
                        var g = Graphics.FromImage(bm);
                        objFldLin.PAINT_BACKGROUND(picmapWidth, picmapHeight, g, collMapStr.lblMappingBackgroundColour);        // BACKGROUND TO MAP
                        g.Dispose();
                        g = null;
                    }
                    else
                    {
                        var g = Graphics.FromImage(bm);
                        objFldWin.PAINT_BACKGROUND(picmapWidth, picmapHeight, g, collMapStr.lblMappingBackgroundColour);        // BACKGROUND TO MAP
                        g.Dispose();
                        g = null;
                    }

                    if (collMapStr.chkDrawAzimuth == true && collMapStr.cboAzimuthSpacing > 0)                          // CENTRE LOC TO RADIALS
                    {
                        var g = Graphics.FromImage(bm);
                        oLCAS.DRAW_CENTRE_RADIALS(Convert.ToSingle(collMapStr.cboAzimuthSpacing), CentreRadLat, CentreRadLon, ref g, System.Drawing.ColorTranslator.FromHtml(collMapStr.lblMappingLineAzColour), zoomlevel, picmapWidth, picmapHeight, CentreRadLon, CentreRadLat);
                        g.Dispose();
                        g = null;
                    }
                    if (collMapStr.chkDrawRadials2 == true)                                   // QRB CIRCLE 1
                    {
                        var g = Graphics.FromImage(bm);
                        // The outer ring is drawn first, so the inner ring and its fill sit on top
                        // of it.
                        oLCAS.DRAW_CIRCLE(Convert.ToSingle(pixel_1000km / 1000.0 * collMapStr.txtRadialQrb2 * zoomlevel), CentreRadLat, CentreRadLon, ref g, System.Drawing.ColorTranslator.FromHtml(collMapStr.lblMappingLineRad2Colour), zoomlevel, picmapWidth, picmapHeight, CentreRadLon, CentreRadLat, 0.02f);
                        g.Dispose();
                        g = null;
                    }
                    if (collMapStr.chkDrawRadials1 == true)                                    // QRB CIRCLE 2
                    {
                        if (collMapStr.chkFillRadials1 == true)
                        {
                            var g = Graphics.FromImage(bm);
                            oLCAS.FILL_CIRCLE(Convert.ToSingle(pixel_1000km / 1000.0 * collMapStr.txtRadialQrb1 * zoomlevel), CentreRadLat, CentreRadLon, ref g, ColorTranslator.FromHtml(collMapStr.lblMappingLineRad1Colour), lblQRBRadLine1Colour, zoomlevel, picmapWidth, picmapHeight, CentreRadLon, CentreRadLat, 0.02f);
                            g.Dispose();
                            g = null;
                        }
                        else
                        {
                            var g = Graphics.FromImage(bm);
                            oLCAS.DRAW_CIRCLE(Convert.ToSingle(pixel_1000km / 1000.0 * collMapStr.txtRadialQrb1 * zoomlevel), CentreRadLat, CentreRadLon, ref g, System.Drawing.ColorTranslator.FromHtml(collMapStr.lblMappingLineRad1Colour), zoomlevel, picmapWidth, picmapHeight, CentreRadLon, CentreRadLat, 0.02f);
                            g.Dispose();
                            g = null;
                        }

                        // SECONDARY QRB RADIALS

                        if (collMapStr.chkDrawRadials2 == true && collMapStr.cboRad1Step > 0 && collMapStr.txtRadialQrb1 > 0)
                        {
                            // QRB RADIALS ------------------------------------------------------
                            int intTemp = collMapStr.cboRad1Step;
                            // When txtRadialQrb2 is below txtRadialQrb1 the step is negated. The
                            // loop test then fails on entry, so no stepped rings are drawn.
                            if (collMapStr.txtRadialQrb2 < collMapStr.txtRadialQrb1)
                                intTemp = -intTemp;

                            // Radius in pixels for each step. With rings from 500 to 2000 km, a
                            // step of 500 and zoom 1, the radii are 45.9, 91.8, 137.7 and 183.6,
                            // each drawn on a fresh Graphics.
                            for (int ii = collMapStr.txtRadialQrb1; ii <= collMapStr.txtRadialQrb2; ii += intTemp)
                            {
                                var g = Graphics.FromImage(bm);
                                oLCAS.DRAW_CIRCLE(Convert.ToSingle(pixel_1000km / 1000.0 * ii * zoomlevel), CentreRadLat, CentreRadLon, ref g, System.Drawing.ColorTranslator.FromHtml(collMapStr.lblMappingLineRad1Colour), zoomlevel, picmapWidth, picmapHeight, CentreRadLon, CentreRadLat, 0.02f);
                                g.Dispose();
                                g = null;
                            }
                        }
                    }
                }
                else
                {                                                    // FILL WITH  BACKGROUND COLOUR
                                                                     // FILL COAST WITH COASTAL COLOUR & COUNTRY COLOUR
                    if (collMapStr.boolAttemptFill == true)                                              // If true, we will shade in the area of the picturebox that has land on it.
                    {
                        // The coast colour is raised by one on each channel and capped at 254, and
                        // a red that becomes 252 jumps to 254. "#FCFCFC" at full alpha gives alpha
                        // 254 with 253, 253, 253, while a red of 251 ends at 254. The resulting
                        // colCoast is painted as the whole background and later handed to the
                        // flood fill together with the background colour.
                        var colCoast = ColorTranslator.FromHtml(collMapStr.lblMappingLineCoast);

                        int a = colCoast.A;
                        int r = colCoast.R;
                        int g = colCoast.G;
                        int b = colCoast.B;
                        a++;
                        r++;
                        g++;
                        b++;
                        if (a >= 255)
                            a = 254;                                       // do not include 255 as coast line
                        if (r >= 255)
                            r = 254;                                       // do not include 255 as coast line
                        if (r == 252)
                            r = 254;
                        // The problem with trying to flood fill with a grey rgb(253,253,253) is coast is also 253
                        // and if you fill with 253, and its touching then lots more takes the fill.

                        // If we can avoid using the recovered colour of rgb(253, 253, 253) and make it 253,253,253,254 we can only flood fill the uncoloured areas
                        if (g >= 255)
                            g = 254;
                        if (b >= 255)
                            b = 254;

                        colCoast = Color.FromArgb(a, r, g, b);
                        if (userData.mono_linux == true)                                                                            // For the Mono Platforms (like Linux)
                        {
                            var g1 = Graphics.FromImage(bm);
                            objFldLin.PAINT_BACKGROUND(picmapWidth, picmapHeight, g1, ColorTranslator.ToHtml(colCoast));        // BACKGROUND TO MAP
                            g1.Dispose();
                            g1 = null;
                        }
                        else
                        {
                            var g1 = Graphics.FromImage(bm);
                            objFldWin.PAINT_BACKGROUND(picmapWidth, picmapHeight, g1, ColorTranslator.ToHtml(colCoast));        // BACKGROUND TO MAP
                            g1.Dispose();
                            g1 = null;
                        }

                        // Outside WGS84 mode a white circle 15 pixels beyond the span is drawn
                        // before any land. It passes 5 as the last argument, where the rings pass
                        // 0.02.
                        if (!collMapStr.blnWGS84)
                        {
                            var g1 = Graphics.FromImage(bm);
                            oLCAS.DRAW_CIRCLE(intXYspan + 15, CentreRadLat, CentreRadLon, ref g1, Color.White, zoomlevel, picmapWidth, picmapHeight, CentreRadLon, CentreRadLat, 5);
                            g1.Dispose();
                            g1 = null;
                        }

                        // READ MAP DAT FILES INTO A FILL COLOUR
                        if (!collMapStr.blnWGS84)
                        {
                            // Order matters here: the coast is drawn with code "99", islands are
                            // filled with "2", then the coast is drawn again with "1" over the
                            // result.
                            objReadMap.READ_INTO_MAP_DETAIL_ARRAY_DATA(picmapWidth, picmapHeight, bm, "99", ref SHARED_MAPPING.clsMappingData.arrMapCOAST, CentreRadLat, CentreRadLon, collMapStr);
                            objFillMap.FILL_INTO_MAP_DETAIL_ARRAY_DATA(picmapWidth, picmapHeight, bm, "2", ref SHARED_MAPPING.clsMappingData.arrMapISLAND, CentreRadLat, CentreRadLon, collMapStr);
                            objReadMap.READ_INTO_MAP_DETAIL_ARRAY_DATA(picmapWidth, picmapHeight, bm, "1", ref SHARED_MAPPING.clsMappingData.arrMapCOAST, CentreRadLat, CentreRadLon, collMapStr);
                        }

                        // WGS84 land and islands are polygons filled with the country colour and
                        // outlined in the coast colour. If either array is null, that layer is
                        // simply left out.
                        if (collMapStr.blnWGS84 == true)
                        {
                            if (SHARED_MAPPING.clsMappingData.wgs_region != null)
                            {
                                oLCAS.DRAW_FILL_POLYGON(ColorTranslator.FromHtml(collMapStr.lblMappingLineCountry), ColorTranslator.FromHtml(collMapStr.lblMappingLineCoast), ref bm, 0.2f, SHARED_MAPPING.clsMappingData.wgs_region, collMapStr.intZoomLevel, picmapWidth, picmapHeight, CentreRadLat, CentreRadLon, false, true, true);
                            }
                            if (SHARED_MAPPING.clsMappingData.wgs_islands != null)
                            {
                                oLCAS.DRAW_FILL_POLYGON(ColorTranslator.FromHtml(collMapStr.lblMappingLineCountry), ColorTranslator.FromHtml(collMapStr.lblMappingLineCoast), ref bm, 0.2f, SHARED_MAPPING.clsMappingData.wgs_islands, collMapStr.intZoomLevel, picmapWidth, picmapHeight, CentreRadLat, CentreRadLon, false, true, true);
                            }
                        }

                        // States, rivers and lakes use their wgs_ polygons only when those are
                        // loaded and WGS84 mode is on. Otherwise the arrMap table is drawn, even
                        // in WGS84 mode.
                        if (SHARED_MAPPING.clsMappingData.wgs_states != null & collMapStr.blnWGS84 == true)
                        {
                            oLCAS.DRAW_FILL_POLYGON(ColorTranslator.FromHtml(collMapStr.lblMappingLineCountry), ColorTranslator.FromHtml(collMapStr.lblMappingLineCoast), ref bm, 0.2f, SHARED_MAPPING.clsMappingData.wgs_states, collMapStr.intZoomLevel, picmapWidth, picmapHeight, CentreRadLat, CentreRadLon, false, true, true);
                        }
                        else
                        {
                            objReadMap.READ_INTO_MAP_DETAIL_ARRAY_DATA(picmapWidth, picmapHeight, bm, "1", ref SHARED_MAPPING.clsMappingData.arrMapSTATE, CentreRadLat, CentreRadLon, collMapStr);
                        }

                        // Country and island outlines from the tables are drawn after the states.
                        if (!collMapStr.blnWGS84)
                        {
                            objReadMap.READ_INTO_MAP_DETAIL_ARRAY_DATA(picmapWidth, picmapHeight, bm, "1", ref SHARED_MAPPING.clsMappingData.arrMapCOUNTRY, CentreRadLat, CentreRadLon, collMapStr);
                            objReadMap.READ_INTO_MAP_DETAIL_ARRAY_DATA(picmapWidth, picmapHeight, bm, "1", ref SHARED_MAPPING.clsMappingData.arrMapISLAND, CentreRadLat, CentreRadLon, collMapStr);
                        }

                        if (SHARED_MAPPING.clsMappingData.wgs_rivers != null & collMapStr.blnWGS84 == true)
                        {
                            oLCAS.DRAW_FILL_POLYGON(ColorTranslator.FromHtml(collMapStr.lblMappingLineRiver), ColorTranslator.FromHtml(collMapStr.lblMappingLineRiver), ref bm, 0.2f, SHARED_MAPPING.clsMappingData.wgs_rivers, collMapStr.intZoomLevel, picmapWidth, picmapHeight, CentreRadLat, CentreRadLon, false, true, false);
                        }
                        else
                        {
                            objReadMap.READ_INTO_MAP_DETAIL_ARRAY_DATA(picmapWidth, picmapHeight, bm, "4", ref SHARED_MAPPING.clsMappingData.arrMapRIVER, CentreRadLat, CentreRadLon, collMapStr);
                        }

                        if (SHARED_MAPPING.clsMappingData.wgs_lakes != null & collMapStr.blnWGS84 == true)
                        {
                            oLCAS.DRAW_FILL_POLYGON(ColorTranslator.FromHtml(collMapStr.lblMappingLineLake), ColorTranslator.FromHtml(collMapStr.lblMappingLineLake), ref bm, 0.2f, SHARED_MAPPING.clsMappingData.wgs_lakes, collMapStr.intZoomLevel, picmapWidth, picmapHeight, CentreRadLat, CentreRadLon, true, false, true);
                        }
                        else
                        {
                            // On this path, lakes from the table are filled rather than outlined,
                            // with an extra argument of 15000.
                            objFillMap.FILL_INTO_MAP_DETAIL_ARRAY_DATA(picmapWidth, picmapHeight, bm, "3", ref SHARED_MAPPING.clsMappingData.arrMapLAKE, CentreRadLat, CentreRadLon, collMapStr, 15000);
                        }

                        // FILL THE COLOURED AREAS USING THE ARRAY OF POINTS
                        int i = 0;
                        // Columns 1 and 2 are copied as pairs until a row whose column 0 IS_NUMBER
                        // rejects, then all pairs are flood-filled in one call. The fill returns
                        // the bitmap that bm refers to from then on.
                        int i_low = arrFillPoints.GetLowerBound(0);
                        int i_high = arrFillPoints.GetUpperBound(0);
                        var FillArray = new ArrayList();

                        for (i = i_low; i <= i_high; i++)
                        {
                            if (NUMBER_THINGS.IS_NUMBER(arrFillPoints[i, 0].ToString()) == false)
                                break;
                            FillArray.Add(new double[] { arrFillPoints[i, 1], arrFillPoints[i, 2] });
                        }

                        if (FillArray.Count > 0)
                        {
                            if (userData.mono_linux == true)                                                                            // For the Mono Platforms (like Linux)
                                bm = objFldLin.EXT_FLOOD_ARRAY(bm, System.Drawing.ColorTranslator.FromHtml(collMapStr.lblMappingBackgroundColour), colCoast, CentreRadLat, CentreRadLon, zoomlevel, picmapWidth, picmapHeight, FillArray);        // BACKGROUND TO MAP
                            else
                                bm = objFldWin.EXT_FLOOD_ARRAY(bm, System.Drawing.ColorTranslator.FromHtml(collMapStr.lblMappingBackgroundColour), colCoast, CentreRadLat, CentreRadLon, zoomlevel, picmapWidth, picmapHeight, FillArray);        // BACKGROUND TO MAP
                        }
                    }
                    else
                    {
                        // Without fill, the background is a flat paint of the background colour,
                        // and land is drawn as outlines further down.
                        if (userData.mono_linux == true)                                                                            // For the Mono Platforms (like Linux)
                        {
                            var g = Graphics.FromImage(bm);
                            objFldLin.PAINT_BACKGROUND(picmapWidth, picmapHeight, g, collMapStr.lblMappingBackgroundColour);        // BACKGROUND TO MAP
                            g.Dispose();
                            g = null;
                        }
                        else
                        {
                            var g = Graphics.FromImage(bm);
                            objFldWin.PAINT_BACKGROUND(picmapWidth, picmapHeight, g, collMapStr.lblMappingBackgroundColour);        // BACKGROUND TO MAP
                            g.Dispose();
                            g = null;
                        }
                    }
                }

                if (collMapStr.blnAstro == false)
                {
                    // Azimuth lines radiate from strHomeLoc when chkForceHomeLoc is set and from
                    // the map centre otherwise. The home variant also receives the whole settings
                    // record.
                    if (collMapStr.chkDrawAzimuth == true && collMapStr.cboAzimuthSpacing > 0)                          // CENTRE LOC TO RADIALS
                    {
                        var g = Graphics.FromImage(bm);
                        if (collMapStr.chkForceHomeLoc == true)
                            oLCAS.DRAW_CENTRE_RADIALS(Convert.ToSingle(collMapStr.cboAzimuthSpacing), LM_Assist.CALCULATE_LATITUDE(collMapStr.strHomeLoc), LM_Assist.CALCULATE_LONGITUDE(collMapStr.strHomeLoc), ref g, System.Drawing.ColorTranslator.FromHtml(collMapStr.lblMappingLineAzColour), zoomlevel, picmapWidth, picmapHeight, CentreRadLon, CentreRadLat, collMapStr);
                        else
                            oLCAS.DRAW_CENTRE_RADIALS(Convert.ToSingle(collMapStr.cboAzimuthSpacing), CentreRadLat, CentreRadLon, ref g, System.Drawing.ColorTranslator.FromHtml(collMapStr.lblMappingLineAzColour), zoomlevel, picmapWidth, picmapHeight, CentreRadLon, CentreRadLat);
                        g.Dispose();
                        g = null;
                    }

                    // With a forced home locator, the rings are great-circle rings around that
                    // locator and take their radius in km, not pixels. The stepped rings share the
                    // inner ring's Graphics.
                    if (collMapStr.chkForceHomeLoc == true)
                    {
                        if (collMapStr.chkDrawRadials2 == true)                                   // QRB CIRCLE 1
                        {
                            var g = Graphics.FromImage(bm);
                            if (collMapStr.chkFillRadials2 == true)
                                oLCAS.FILL_CIRCLE_GCM(System.Drawing.ColorTranslator.FromHtml(collMapStr.lblMappingLineRad2Colour), lblQRBRadLine2Colour, LM_Assist.CALCULATE_LATITUDE(collMapStr.strHomeLoc), LM_Assist.CALCULATE_LONGITUDE(collMapStr.strHomeLoc), picmapWidth, picmapHeight, ref g, zoomlevel, CentreRadLon, CentreRadLat, 0.02f, Convert.ToDouble(collMapStr.txtRadialQrb2));
                            else
                                oLCAS.DRAW_CIRCLE_GCM(System.Drawing.ColorTranslator.FromHtml(collMapStr.lblMappingLineRad2Colour), LM_Assist.CALCULATE_LATITUDE(collMapStr.strHomeLoc), LM_Assist.CALCULATE_LONGITUDE(collMapStr.strHomeLoc), picmapWidth, picmapHeight, ref g, zoomlevel, CentreRadLon, CentreRadLat, 0.02f, Convert.ToDouble(collMapStr.txtRadialQrb2));
                            g.Dispose();
                            g = null;
                        }

                        if (collMapStr.chkDrawRadials1 == true)                                    // QRB CIRCLE 2
                        {
                            var g = Graphics.FromImage(bm);
                            if (collMapStr.chkFillRadials1 == true)
                                oLCAS.FILL_CIRCLE_GCM(System.Drawing.ColorTranslator.FromHtml(collMapStr.lblMappingLineRad1Colour), lblQRBRadLine1Colour, LM_Assist.CALCULATE_LATITUDE(collMapStr.strHomeLoc), LM_Assist.CALCULATE_LONGITUDE(collMapStr.strHomeLoc), picmapWidth, picmapHeight, ref g, zoomlevel, CentreRadLon, CentreRadLat, 0.02f, Convert.ToDouble(collMapStr.txtRadialQrb1));
                            else
                                oLCAS.DRAW_CIRCLE_GCM(System.Drawing.ColorTranslator.FromHtml(collMapStr.lblMappingLineRad1Colour), LM_Assist.CALCULATE_LATITUDE(collMapStr.strHomeLoc), LM_Assist.CALCULATE_LONGITUDE(collMapStr.strHomeLoc), picmapWidth, picmapHeight, ref g, zoomlevel, CentreRadLon, CentreRadLat, 0.02f, Convert.ToDouble(collMapStr.txtRadialQrb1));

                            // SECONDARY QRB RADIALS
                            if (collMapStr.chkDrawRadials2 == true && collMapStr.cboRad1Step > 0 && collMapStr.txtRadialQrb1 > 0)
                            {
                                // QRB RADIALS ------------------------------------------------------
                                int intTemp = collMapStr.cboRad1Step;
                                if (collMapStr.txtRadialQrb2 < collMapStr.txtRadialQrb1)
                                    intTemp = -intTemp;

                                for (int ii = collMapStr.txtRadialQrb1; ii <= collMapStr.txtRadialQrb2; ii += intTemp)
                                {
                                    // Each stepped radius ii goes through as km, so rings from 500
                                    // to 2000 km in steps of 500 give 500, 1000, 1500 and 2000.
                                    oLCAS.DRAW_CIRCLE_GCM(System.Drawing.ColorTranslator.FromHtml(collMapStr.lblMappingLineRad1Colour), LM_Assist.CALCULATE_LATITUDE(collMapStr.strHomeLoc), LM_Assist.CALCULATE_LONGITUDE(collMapStr.strHomeLoc), picmapWidth, picmapHeight, ref g, zoomlevel, CentreRadLon, CentreRadLat, 0.02f, Convert.ToDouble(ii));
                                }
                            }
                            g.Dispose();
                            g = null;
                        }
                    }
                    else
                    {
                        // Without a forced home locator, the rings are flat circles in pixels
                        // around the map centre, all drawn on one Graphics.
                        var g = Graphics.FromImage(bm);
                        if (collMapStr.chkDrawRadials2 == true)                                   // QRB CIRCLE 1
                        {
                            // The outer ring's fill draws a circle at half the pixel radius, in
                            // the alpha-adjusted colour, with half the radius as the last
                            // argument. For 2000 km at zoom 1 both are 91.8, and the 183.6 outline
                            // follows.
                            if (collMapStr.chkFillRadials2 == true)
                                oLCAS.DRAW_CIRCLE(Convert.ToSingle(pixel_1000km / 1000.0 * collMapStr.txtRadialQrb2 * zoomlevel / 2.0), CentreRadLat, CentreRadLon, ref g, lblQRBRadLine2Colour, zoomlevel, picmapWidth, picmapHeight, CentreRadLon, CentreRadLat, Convert.ToSingle(pixel_1000km / 1000.0 * collMapStr.txtRadialQrb2 * zoomlevel) / 2.0f);
                            oLCAS.DRAW_CIRCLE(Convert.ToSingle(pixel_1000km / 1000.0 * collMapStr.txtRadialQrb2 * zoomlevel), CentreRadLat, CentreRadLon, ref g, System.Drawing.ColorTranslator.FromHtml(collMapStr.lblMappingLineRad2Colour), zoomlevel, picmapWidth, picmapHeight, CentreRadLon, CentreRadLat, 0.02f);
                        }

                        if (collMapStr.chkDrawRadials1 == true)                                    // QRB CIRCLE 2
                        {
                            if (collMapStr.chkFillRadials1 == true)
                                oLCAS.FILL_CIRCLE(Convert.ToSingle(pixel_1000km / 1000.0 * collMapStr.txtRadialQrb1 * zoomlevel), CentreRadLat, CentreRadLon, ref g, System.Drawing.ColorTranslator.FromHtml(collMapStr.lblMappingLineRad1Colour), lblQRBRadLine1Colour, zoomlevel, picmapWidth, picmapHeight, CentreRadLon, CentreRadLat, 0.02f);
                            else
                                oLCAS.DRAW_CIRCLE(Convert.ToSingle(pixel_1000km / 1000.0 * collMapStr.txtRadialQrb1 * zoomlevel), CentreRadLat, CentreRadLon, ref g, System.Drawing.ColorTranslator.FromHtml(collMapStr.lblMappingLineRad1Colour), zoomlevel, picmapWidth, picmapHeight, CentreRadLon, CentreRadLat, 0.02f);

                            // SECONDARY QRB RADIALS
                            if (collMapStr.chkDrawRadials2 == true && collMapStr.cboRad1Step > 0 && collMapStr.txtRadialQrb1 > 0)
                            {
                                // QRB RADIALS ------------------------------------------------------
                                int intTemp = collMapStr.cboRad1Step;
                                if (collMapStr.txtRadialQrb2 < collMapStr.txtRadialQrb1)
                                    intTemp = -intTemp;

                                for (int ii = collMapStr.txtRadialQrb1; ii <= collMapStr.txtRadialQrb2; ii += intTemp)
                                {
                                    oLCAS.DRAW_CIRCLE(Convert.ToSingle(pixel_1000km / 1000.0 * ii * zoomlevel), CentreRadLat, CentreRadLon, ref g, System.Drawing.ColorTranslator.FromHtml(collMapStr.lblMappingLineRad1Colour), zoomlevel, picmapWidth, picmapHeight, CentreRadLon, CentreRadLat, 0.02f);
                                }
                            }
                        }
                        g.Dispose();
                        g = null;
                    }

                    // DRAW LOC ALL =========================================
                    if (collMapStr.chkDrawLocs == true)                    // Locator Detail Lines
                    {
                        // Fine locator lines go down first and the main grid lines are drawn over
                        // them. Each pass is followed by a 5 ms pause and a memory flush.
                        oGS.DRAW_GRID_LINES(colourOfLittleGrids, picmapWidth, picmapHeight, bm, CentreRadLon, CentreRadLat, LittleGridStepLat, LittleGridStepLon, collMapStr);
                        Thread.Sleep(5);
                        MemCleaner.FlushMemory();
                    }

                    // DRAW GRID LINES ALL ==================================
                    if (collMapStr.chkDrawGrid == true)                    // Locator Gridline
                    {
                        oGS.DRAW_GRID_LINES(colourOfBigGrids, picmapWidth, picmapHeight, bm, CentreRadLon, CentreRadLat, BigGridStepLat, BigGridStepLon, collMapStr);
                        Thread.Sleep(5);
                        MemCleaner.FlushMemory();
                    }

                    // READ MAP DAT FILES INTO A LINE.  If we want a coloured map (Boolean fattempt[Fill] then we fill the coast earlier then loose the line doing the read - 2nd time around) 
                    if (collMapStr.boolAttemptFill == false)
                    {
                        // Reached only for outline maps; on the filled path these layers were
                        // already drawn before the grids and are not repeated.
                        if (collMapStr.blnWGS84 == true)
                        {
                            if (SHARED_MAPPING.clsMappingData.wgs_region != null)
                            {
                                oLCAS.DRAW_FILL_POLYGON(ColorTranslator.FromHtml(collMapStr.lblMappingLineCountry), ColorTranslator.FromHtml(collMapStr.lblMappingLineCoast), ref bm, 0.2f, SHARED_MAPPING.clsMappingData.wgs_region, collMapStr.intZoomLevel, picmapWidth, picmapHeight, CentreRadLat, CentreRadLon, false, true, true);
                            }
                            if (SHARED_MAPPING.clsMappingData.wgs_islands != null)
                            {
                                oLCAS.DRAW_FILL_POLYGON(ColorTranslator.FromHtml(collMapStr.lblMappingLineCountry), ColorTranslator.FromHtml(collMapStr.lblMappingLineCoast), ref bm, 0.2f, SHARED_MAPPING.clsMappingData.wgs_islands, collMapStr.intZoomLevel, picmapWidth, picmapHeight, CentreRadLat, CentreRadLon, false, true, true);
                            }
                        }
                        else
                        {
                            // The table layers on this path pass 0 as an extra last argument.
                            objReadMap.READ_INTO_MAP_DETAIL_ARRAY_DATA(picmapWidth, picmapHeight, bm, "0", ref SHARED_MAPPING.clsMappingData.arrMapCOAST, CentreRadLat, CentreRadLon, collMapStr, 0);
                            objReadMap.READ_INTO_MAP_DETAIL_ARRAY_DATA(picmapWidth, picmapHeight, bm, "1", ref SHARED_MAPPING.clsMappingData.arrMapCOUNTRY, CentreRadLat, CentreRadLon, collMapStr, 0);
                            objReadMap.READ_INTO_MAP_DETAIL_ARRAY_DATA(picmapWidth, picmapHeight, bm, "2", ref SHARED_MAPPING.clsMappingData.arrMapISLAND, CentreRadLat, CentreRadLon, collMapStr, 0);
                        }

                        if (SHARED_MAPPING.clsMappingData.wgs_states != null & collMapStr.blnWGS84 == true)
                        {
                            oLCAS.DRAW_FILL_POLYGON(ColorTranslator.FromHtml(collMapStr.lblMappingLineCountry), ColorTranslator.FromHtml(collMapStr.lblMappingLineCoast), ref bm, 0.2f, SHARED_MAPPING.clsMappingData.wgs_states, collMapStr.intZoomLevel, picmapWidth, picmapHeight, CentreRadLat, CentreRadLon, false, true, true);
                        }
                        else
                        {
                            objReadMap.READ_INTO_MAP_DETAIL_ARRAY_DATA(picmapWidth, picmapHeight, bm, "1", ref SHARED_MAPPING.clsMappingData.arrMapSTATE, CentreRadLat, CentreRadLon, collMapStr, 0);
                        }

                        if (SHARED_MAPPING.clsMappingData.wgs_rivers != null & collMapStr.blnWGS84 == true)
                        {
                            oLCAS.DRAW_FILL_POLYGON(ColorTranslator.FromHtml(collMapStr.lblMappingLineRiver), ColorTranslator.FromHtml(collMapStr.lblMappingLineRiver), ref bm, 0.2f, SHARED_MAPPING.clsMappingData.wgs_rivers, collMapStr.intZoomLevel, picmapWidth, picmapHeight, CentreRadLat, CentreRadLon, false, true, false);
                        }
                        else
                        {
                            objReadMap.READ_INTO_MAP_DETAIL_ARRAY_DATA(picmapWidth, picmapHeight, bm, "4", ref SHARED_MAPPING.clsMappingData.arrMapRIVER, CentreRadLat, CentreRadLon, collMapStr, 0);
                        }

                        if (SHARED_MAPPING.clsMappingData.wgs_lakes != null & collMapStr.blnWGS84 == true)
                        {
                            oLCAS.DRAW_FILL_POLYGON(ColorTranslator.FromHtml(collMapStr.lblMappingLineLake), ColorTranslator.FromHtml(collMapStr.lblMappingLineLake), ref bm, 0.2f, SHARED_MAPPING.clsMappingData.wgs_lakes, collMapStr.intZoomLevel, picmapWidth, picmapHeight, CentreRadLat, CentreRadLon, false, true, true);
                        }
                        else
                        {
                            objReadMap.READ_INTO_MAP_DETAIL_ARRAY_DATA(picmapWidth, picmapHeight, bm, "3", ref SHARED_MAPPING.clsMappingData.arrMapLAKE, CentreRadLat, CentreRadLon, collMapStr, 0);
                        }
                    }

                    // GENERAL LETTERS FOR BACKGROUND
                    if (collMapStr.chkDrawLabelsLetters == true)                       // SHOW LOCATOR AREAS DETAIL LINES
                    {
                        var g = Graphics.FromImage(bm);
                        // The large square letters and the detailed grid letters are independent
                        // layers, and both receive intDrawDistance.
                        oGS.CREATE_GRID_SQUARES(ColorTranslator.FromHtml(collMapStr.lblMappingTextGridSquaresColour), picmapWidth, picmapHeight, g, zoomlevel, CentreRadLon, CentreRadLat, collMapStr.intDrawDistance);
                        g.Dispose();
                        g = null;
                    }

                    // GRID LETTERS DETAIL ====================================
                    if (collMapStr.chkDrawLabels == true)
                    {
                        var g = Graphics.FromImage(bm);
                        oGS.CREATE_GRID_LETTERS(System.Drawing.ColorTranslator.FromHtml(collMapStr.lblMappingTextGridsColour), picmapWidth, picmapHeight, g, zoomlevel, CentreRadLon, CentreRadLat, collMapStr.intDrawDistance);
                        g.Dispose();
                        g = null;
                    }

                    if (collMapStr.blnGeoEquator == true)                  // SHOW GEO EQUATOR
                    {
                        var g = Graphics.FromImage(bm);
                        var ore = new AURORA_MAPPING();
                        var geomag = new GEO_MAG();

                        // A decimal year taken from the current UTC time drives both the equator
                        // curve and the pole positions, so the drawing depends on when it is made.
                        double dblDecYear = LM_Assist.DATE_TO_DEC_YEAR(DateTime.UtcNow);

                        ore.GEO_EQUATOR(dblDecYear, collMapStr.cboLayerHeight, picmapWidth, picmapHeight, zoomlevel, CentreRadLat, CentreRadLon, g, collMapStr);

                        double plat = 0, plon = 0, ptilt = 0;          // True = North, false = South, 5 = A factor of time and month http://en.wikipedia.org/wiki/Earth's_magnetic_field
                        // plat, plon and ptilt are ref outputs. Each pole is marked with a black
                        // "X" in 10-point Arial.
                        geomag.FIND_POLE(dblDecYear, 0, true, 5, ref plat, ref plon, ref ptilt);
                        // Pole positions are converted with collMapStr.intZoomLevel rather than
                        // the zoomlevel argument.
                        PointF pt = objL2XY.LATLON_CONVERT_TO_XY_PT(plat, plon, CentreRadLat, CentreRadLon, collMapStr.intZoomLevel, picmapWidth, picmapHeight);
                        objWT.PICTURE_WRITE_TEXT_MID_CENTERED(pt, "X", Color.Black, "Arial", 10, ref g, FontStyle.Regular);

                        // ptilt is reset before the second call because FIND_POLE receives it by
                        // reference.
                        ptilt = 0;
                        geomag.FIND_POLE(dblDecYear, 0, false, 5, ref plat, ref plon, ref ptilt);
                        pt = objL2XY.LATLON_CONVERT_TO_XY_PT(plat, plon, CentreRadLat, CentreRadLon, collMapStr.intZoomLevel, picmapWidth, picmapHeight);
                        objWT.PICTURE_WRITE_TEXT_MID_CENTERED(pt, "X", Color.Black, "Arial", 10, ref g, FontStyle.Regular);
                        g.Dispose();
                        g = null;
                    }

                    if (collMapStr.chkprefix == true)                    // ADD THE CALLSIGN PREFIXES
                    {
                        var g = Graphics.FromImage(bm);
                        // Uses this instance's arrPrefixes, so LOAD_PREFIX_FILE must have run on
                        // the same object.
                        objWT.WRITE_PREFIXES(arrPrefixes, CentreRadLat, CentreRadLon, collMapStr, ref g, picmapWidth, picmapHeight);
                        g.Dispose();
                        g = null;
                    }
                    MemCleaner.FlushMemory();
                }

                // DRAW QRB CIRCLES ==================================
                if (collMapStr.chkEnableScrollbars == true)                        // Circle
                {
                    var g = Graphics.FromImage(bm);
                    // A white circle of radius span + 1200, with 1200 as the last argument, drawn
                    // in normal and astronomy modes alike.
                    oLCAS.DRAW_CIRCLE(intXYspan + 1200, CentreRadLat, CentreRadLon, ref g, Color.White, zoomlevel, picmapWidth, picmapHeight, CentreRadLon, CentreRadLat, 1200);
                    g.Dispose();
                    g = null;
                }


                // SHOW AZIMUTH LINES
                if (collMapStr.chkDrawAzimuthText == true && collMapStr.cboAzimuthSpacing > 0)              // Azimuth Lables
                {
                    var g = Graphics.FromImage(bm);
                    if (collMapStr.blnAstro == true)
                        oLCAS.DRAW_RADIAL_TEXT_ASTRO(ref g, System.Drawing.ColorTranslator.FromHtml(collMapStr.lblMappingTextAzColour), picmapWidth, picmapHeight, CentreRadLon, CentreRadLat, collMapStr, intXYspan, true);
                    else
                        oLCAS.DRAW_RADIAL_TEXT(ref g, System.Drawing.ColorTranslator.FromHtml(collMapStr.lblMappingTextAzColour), picmapWidth, picmapHeight, CentreRadLon, CentreRadLat, collMapStr, intXYspan);
                    g.Dispose();
                    g = null;
                }

                // FAI Efficiency

                bool blnShowFAI = false;
                // The FAI flag is true in forced-all mode with "AU" or "FAI", or when either
                // isoflect option is on. The & and | operators evaluate both sides, which makes no
                // difference for these bool tests.
                if (collMapStr.chkForceAllMode == true & collMapStr.cboPropMode == "AU")
                    blnShowFAI = true;
                else if ((collMapStr.blnIsoflect == true) | (collMapStr.blnHomeIso == true))  
                    blnShowFAI = true;
                else if (collMapStr.chkForceAllMode == true & collMapStr.cboPropMode == "FAI")
                    blnShowFAI = true;

                // SHOW SCALE
                if (collMapStr.chkWriteScale == true)                  // GRAB LOC ON CENTRE OF MAP
                {
                    var g = Graphics.FromImage(bm);
                    objWT.WRITE_MAP_SCALE(picmapWidth, picmapHeight, ref g, zoomlevel, collMapStr.strCentreLoc, collMapStr.lblMappingTextInfoColour, intXYspan, blnShowFAI, collMapStr.blnAstro, collMapStr);
                    g.Dispose();
                    g = null;
                }
                else                                                // GRAB LOC ON CENTRE OF MAP
                {
                    var g = Graphics.FromImage(bm);
                    objWT.WRITE_COPY_WRITE(picmapHeight, ref g, collMapStr.lblMappingTextInfoColour, blnShowFAI, false);
                    g.Dispose();
                    g = null;
                }

                // ADD THE LOGO

                var g5 = Graphics.FromImage(bm);
                // The logo is written on every map, in astronomy mode or not.
                objWT.WRITE_MAP_LOGO(ref g5, collMapStr.lblMappingTextInfoColour);
                g5.Dispose();
                g5 = null;

                MemCleaner.FlushMemory();
                // FlushMemory runs before the finished bitmap is returned.
                return bm;
            }
            catch (Exception ex)
            {
                var withErrorHandling = new ERROR_THINGS();
                withErrorHandling.ERR_HND("clsMapping.LOAD_ALL_MAP_DATAPOINTS_17(" + ex.ToString() + ")");
                // On failure the caller gets a 1×1 bitmap instead of an exception.
                return new Bitmap(1, 1);
            }
        }
    }
}
