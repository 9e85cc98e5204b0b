/*
 * Builds a KML document of propagation spots for one date and time window, read from the spots or
 * logger database, and returns it as a StringBuilder for a map view. One of two query paths runs.
 * With chkForceAllMode set, raw spot rows are filtered by distance rules and drawn as the reader
 * returns them. Otherwise, rows that already carry MUF values are filtered by centre distance,
 * copied into an in-memory table, sorted by MUF and drawn from there. Both paths fill one
 * ArrayList of LINES and one of CENTRE_POINTS, which GOOGLE_MAP then turns into KML sections in a
 * fixed order, while collMapStr supplies every filter and style choice and receives the SQL text
 * and, on the MUF path, the average MUF.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Live_MUF
{
    public partial class DRAWING_SPOTS_FROM_DB
    {
        /// <summary>
        /// Returns the full KML text, or an empty StringBuilder on any failure. Each date is joined
        /// to its time with one space to form the start and end of the query window. pctWidth and
        /// pctHeight are only forwarded to each CENTRE_POINTS item, propmode is only used by the
        /// force-all query, and clsMap_Type is only read for MapNode1.
        /// </summary>
        public StringBuilder KMZ_ES_FROM_HARDDISK_DB(int pctWidth, int pctHeight, string date_needed1, string date_needed2, string time_start, string time_finish, ref clsMapping.MUF_MAPPING collMapStr, clsMapping.Map_Type clsMap_Type, string propmode)
        {
            // The whole build sits in this try, so a failure in the query, a locator conversion or
            // the KML assembly is logged by the catch at the end and turned into an empty result
            // instead of reaching the caller.
            try
            {
                GOOGLE_MAP goog_map = new GOOGLE_MAP();
                clsLiveMufCalcs clsSpotLiveMuf = new clsLiveMufCalcs();
                Filters_And_Prop filters = new Filters_And_Prop();
                NUMBER_THINGS numbersR = new NUMBER_THINGS();
                AURORA_MAPPING auroraMapping = new AURORA_MAPPING();
                STRING_THINGS StringWorks = new STRING_THINGS();
                Color testColour = Color.White;
                // alSourcePoints collects only CENTRE_POINTS items and arlSourcePoints collects
                // only LINES items. Either query path fills them, and they are read only when the
                // KML sections are built at the end.
                ArrayList alSourcePoints = new ArrayList();
                ArrayList arlSourcePoints = new ArrayList();
                ArrayList alLegendStuffBlue = new ArrayList();
                string strCentreLoc = "";
                string swloc = "";
                // Starts as the spots database. Only the force-all path with blnLogger set
                // switches it to the logger database; the MUF path names the spots database
                // directly in its own call.
                ADO_BASE.DataBaseType dbToRead = ADO_BASE.DataBaseType.spots;
                string strSqlWhere = "";
                string strTxt = "";
                double dAvgQrb = 0.0;
                StringBuilder sbKmlText = new StringBuilder();

                // The map centre is converted once here and handed to every CENTRE_POINTS item
                // together with the zoom level and picture size. The force-all loop converts the
                // same centre locator again for each row when it measures distances.
                double dCentreLat = clsSpotLiveMuf.CALCULATE_LATITUDE(collMapStr.strCentreLoc);
                double dCentreLon = clsSpotLiveMuf.CALCULATE_LONGITUDE(collMapStr.strCentreLoc);
                DataTableReader reader = null;
                // intLinesDrawn counts rows that pass the filters and is compared against
                // intNoOfSpots to stop reading. intLinesDrawnExtra counts only your-path lines
                // drawn on the MUF path, for the path-count limit.
                int intLinesDrawn = 0;
                int intLinesDrawnExtra = 0;
                float[] fXYordsPr = new float[2];
                string strFreqRange = null;
                string strSKimmerTest = "";
                string swloc1 = null;

                var xyC = new XY_CONVERSIONS();
                var LCS = new LINES_CIRCLES_AND_SQUARES();
                var PPA = new TEXT_FOR_MAPS();
                var sql_string = new ADO_SQL_STRING();

                double dist1 = 0.0;
                double dist2 = 0.0;
                double qrbTest1 = 0.0;
                double qrbTest2 = 0.0;
                double qrbTest1B = 0.0;
                double qrbTest2B = 0.0;
                double testQrDist1 = 0.0;
                double testQrDist2 = 0.0;
                double testQrDist = 0.0;
                Color SquareBorderColour = default;
                // Default row cap, passed to SET_SQL as text; it is raised below for large spot
                // requests.
                int intMaxLines = 10000;
                string strHomeLocator = "";
                string strAwayLocator = "";
                string strOwnPath = "";
                // Index 0 holds the first spot locator's coordinates and index 1 the second's.
                // Both paths overwrite them on every row before any distance or drawing step uses
                // them.
                double[] dLat = new double[2];
                double[] dLon = new double[2];
                // drawnit records that the aurora table was prepared, so it can be disposed after
                // the KML is built. drawit is reset for each row to decide whether a your-path
                // line passes the elevation test.
                bool drawnit = false;
                bool drawit = false;

                // The plain | operator evaluates all three comparisons. Any match prepares the
                // aurora table through NEW_ANG_DT and marks it for disposal at the end.
                if (clsMap_Type.MapNode1 == "Aurora Mapping" | collMapStr.cboPropMode == "AU" | collMapStr.cboPropMode == "FAI")
                {
                    auroraMapping.NEW_ANG_DT();
                    drawnit = true;
                }

                // Above 5000 requested spots the cap becomes twice the request, so 6000 spots
                // gives 12000. At 5000 or fewer it stays at 10000.
                if (collMapStr.intNoOfSpots > 5000)
                {
                    intMaxLines = collMapStr.intNoOfSpots * 2;
                }

                // A zero maximum QRB means no limit and is replaced by 100000, while any other
                // value, for example 2500, is used as it is. The force-all filter then requires
                // the nearer spot end to lie closer than this value.
                double qrbMax;
                if (collMapStr.cboMaxQRB == 0)
                {
                    qrbMax = 100000;
                }
                else
                {
                    qrbMax = collMapStr.cboMaxQRB;
                }

                // Force-all path: reads raw spot rows, computes every distance for each row
                // itself, and draws each row that passes, in the order the reader returns them.
                if (collMapStr.chkForceAllMode)
                {
                    string strFieldSelect;
                    // Optional exclusions added to the WHERE text. When blnIgnoreSkimmer is set,
                    // rows whose spot_detail contains "#S#" are dropped. When blnIgnoreFML is set,
                    // rows whose spot_call1 starts with "FML1/" are dropped. The second clause is
                    // added with +=, so both exclusions can apply together.
                    if (collMapStr.blnIgnoreSkimmer)
                    {
                        strSKimmerTest = " AND spot_detail not LIKE '%#S#%' ";
                    }
                    else
                    {
                        strSKimmerTest = "";
                    }
                    if (collMapStr.blnIgnoreFML)
                    {
                        strSKimmerTest += " AND spot_call1 not LIKE 'FML1/%' ";
                    }
                    // The logger branch switches database and uses the frequency filter on its
                    // own, so the exclusions built above do not reach its WHERE text; the spots
                    // branch appends them. Both branches strip straight and curly apostrophes from
                    // the frequency filter before it becomes SQL text.
                    if (collMapStr.blnLogger)
                    {
                        strFieldSelect = "1121";
                        dbToRead = ADO_BASE.DataBaseType.logger;
                        strFreqRange = " " + filters.GET_FREQ_RANGE(collMapStr.strSpotFreq, "DXC").ToString().Replace("’", "").Replace("'", "");
                    }
                    else
                    {
                        strFieldSelect = "36";
                        strFreqRange = " " + filters.GET_FREQ_RANGE(collMapStr.strSpotFreq, "DXC").ToString().Replace("’", "").Replace("'", "") + strSKimmerTest;
                    }

                    // The query code is strFieldSelect joined with the database type string. The
                    // two date and time pairs form the window, and propmode and the row cap are
                    // passed along. The SQL is kept in collMapStr.sqlSearch, which reaches the
                    // caller through the ref parameter.
                    collMapStr.sqlSearch = sql_string.SET_SQL(strFieldSelect + ADO_BASE.GetCon.strDatabaseType, strFreqRange, date_needed1 + " " + time_start, date_needed2 + " " + time_finish, propmode, intMaxLines.ToString(), "", "", "", "", "");
                    reader = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, collMapStr.sqlSearch, dbToRead);

                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            // Both spot locators are converted to latitude and longitude. These
                            // coordinates feed every distance test and every drawn item for this
                            // row.
                            dLat[0] = clsSpotLiveMuf.CALCULATE_LATITUDE(Convert.ToString(reader["Spot_Loc1"]));
                            dLat[1] = clsSpotLiveMuf.CALCULATE_LATITUDE(Convert.ToString(reader["Spot_Loc2"]));
                            dLon[0] = clsSpotLiveMuf.CALCULATE_LONGITUDE(Convert.ToString(reader["Spot_Loc1"]));
                            dLon[1] = clsSpotLiveMuf.CALCULATE_LONGITUDE(Convert.ToString(reader["Spot_Loc2"]));
                            // Popup time tag built from Spot_Date; a spot at 14:05 gives "
                            // **14:05z**".
                            var snrStr = " **" + STRING_THINGS.DATE_TO_STR(Convert.ToDateTime(reader["Spot_Date"]), "HH:mm") + "z**";
                            // dist1 and dist2 are the distances from each spot end to the map
                            // centre, and qrbTest1 is the length of the spot path itself. All
                            // three feed the draw filter below.
                            dist1 = clsSpotLiveMuf.CALCULATE_QRB(dLat[0], dLon[0], clsSpotLiveMuf.CALCULATE_LATITUDE(collMapStr.strCentreLoc), clsSpotLiveMuf.CALCULATE_LONGITUDE(collMapStr.strCentreLoc));
                            dist2 = clsSpotLiveMuf.CALCULATE_QRB(dLat[1], dLon[1], clsSpotLiveMuf.CALCULATE_LATITUDE(collMapStr.strCentreLoc), clsSpotLiveMuf.CALCULATE_LONGITUDE(collMapStr.strCentreLoc));
                            qrbTest1 = clsSpotLiveMuf.CALCULATE_QRB(dLat[0], dLon[0], dLat[1], dLon[1]);
                            // With a minimum distance to the DX set, testQrDist becomes the larger
                            // of the two end distances. When the setting is 0, testQrDist keeps
                            // its starting 0.0, which always satisfies the test against 0 below.
                            if (collMapStr.cboMinQrbToDx > 0)
                            {
                                // Distances are taken from the home locator only when home is
                                // forced and its first six characters do not contain the centre's
                                // first six. A forced home locator shorter than six characters makes
                                // Substring throw, which ends in the outer catch and an empty result.
                                if (collMapStr.chkForceHomeLoc && collMapStr.strHomeLoc.Substring(0, 6).IndexOf(collMapStr.strCentreLoc.Substring(0, 6)) == -1)
                                {
                                    qrbTest1B = clsSpotLiveMuf.CALCULATE_QRB(dLat[0], dLon[0], clsSpotLiveMuf.CALCULATE_LATITUDE(collMapStr.strHomeLoc), clsSpotLiveMuf.CALCULATE_LONGITUDE(collMapStr.strHomeLoc));
                                    qrbTest2B = clsSpotLiveMuf.CALCULATE_QRB(dLat[1], dLon[1], clsSpotLiveMuf.CALCULATE_LATITUDE(collMapStr.strHomeLoc), clsSpotLiveMuf.CALCULATE_LONGITUDE(collMapStr.strHomeLoc));
                                }
                                else
                                {
                                    qrbTest1B = dist1;
                                    qrbTest2B = dist2;
                                }
                                // Takes the farther end; ends at 1200 and 900 give a testQrDist of
                                // 1200.
                                if (qrbTest1B >= qrbTest2B)
                                {
                                    testQrDist = qrbTest1B;
                                }
                                else
                                {
                                    testQrDist = qrbTest2B;
                                }
                            }
                            // With a maximum QRB set, testQrDist1 becomes the smaller end
                            // distance. It is measured from home under the same condition as
                            // above, reusing qrbTest1B and qrbTest2B when they were just computed,
                            // or else from the centre. With no maximum set it becomes -1, which is
                            // always below qrbMax.
                            if (collMapStr.cboMaxQRB > 0)
                            {
                                if (collMapStr.chkForceHomeLoc && collMapStr.strHomeLoc.Substring(0, 6).IndexOf(collMapStr.strCentreLoc.Substring(0, 6)) == -1)
                                {
                                    if (collMapStr.cboMinQrbToDx > 0)
                                    {
                                        testQrDist1 = qrbTest1B;
                                        testQrDist2 = qrbTest2B;
                                    }
                                    else
                                    {
                                        testQrDist1 = clsSpotLiveMuf.CALCULATE_QRB(dLat[0], dLon[0], clsSpotLiveMuf.CALCULATE_LATITUDE(collMapStr.strHomeLoc), clsSpotLiveMuf.CALCULATE_LONGITUDE(collMapStr.strHomeLoc));
                                        testQrDist2 = clsSpotLiveMuf.CALCULATE_QRB(dLat[1], dLon[1], clsSpotLiveMuf.CALCULATE_LATITUDE(collMapStr.strHomeLoc), clsSpotLiveMuf.CALCULATE_LONGITUDE(collMapStr.strHomeLoc));
                                    }
                                    // Keeps the nearer end; home distances of 700 and 400 leave
                                    // testQrDist1 at 400.
                                    if (testQrDist2 < testQrDist1)
                                    {
                                        testQrDist1 = testQrDist2;
                                    }
                                }
                                else
                                {
                                    // Same nearer-end choice measured from the centre; dist1 of
                                    // 900 and dist2 of 1300 give 900.
                                    testQrDist1 = dist1;
                                    if (dist2 < dist1)
                                    {
                                        testQrDist1 = dist2;
                                    }
                                }
                            }
                            else
                            {
                                testQrDist1 = -1d;
                            }
                            // A row is drawn when all of these hold: at least one end is within
                            // intDrawDistance of the centre, the spot path is at least cboMinQRB
                            // long, the farther end is at least cboMinQrbToDx away, and the nearer
                            // end is under qrbMax. Convert.ToInt32 rounds each distance to the
                            // nearest integer, so with intDrawDistance at 1000 an end at 1000.4
                            // passes and one at 1000.6 fails.
                            if ((collMapStr.intDrawDistance >= Convert.ToInt32(dist1) | collMapStr.intDrawDistance >= Convert.ToInt32(dist2)) & qrbTest1 >= collMapStr.cboMinQRB & testQrDist >= collMapStr.cboMinQrbToDx & testQrDist1 < qrbMax)
                            {
                                // The line colour comes from COLOUR_FOR_SPOT_LINES using the spot
                                // frequency. The midpoint locator of the two ends then becomes
                                // strCentreLoc for this row. strAwayLocator, taken from the home
                                // locator toward that midpoint, is used only for the elevation
                                // value given to the your-path point.
                                testColour = COLOUR_FOR_SPOT_LINES(collMapStr, Convert.ToDouble(reader["Spot_Freq"]));
                                swloc = "";
                                swloc1 = "";
                                strCentreLoc = clsSpotLiveMuf.CALCULATE_MIDLOCATOR(dLat[0], dLon[0], dLat[1], dLon[1]);
                                strAwayLocator = clsSpotLiveMuf.CALCULATE_DESTINATION_LOCATOR(clsSpotLiveMuf.CALCULATE_LATITUDE(collMapStr.strHomeLoc), clsSpotLiveMuf.CALCULATE_LONGITUDE(collMapStr.strHomeLoc), clsSpotLiveMuf.CALCULATE_LATITUDE(strCentreLoc), clsSpotLiveMuf.CALCULATE_LONGITUDE(strCentreLoc), 6);
                                // The DX line runs from the first end through the midpoint to the
                                // second end. It has type 0, so it lands in the first line section
                                // of the KML. Its popup shows the time, both locators cut to six
                                // characters, and the spot mode.
                                if (collMapStr.boolLINES)
                                {
                                    strTxt = "DX Line:" + snrStr + STRING_THINGS.GetVb_CrLf;
                                    // Substring(0, 6) needs locators of at least six characters. A
                                    // shorter value throws, and the whole call then ends in the
                                    // catch with an empty result. This holds for every locator cut
                                    // this way in the method.
                                    strTxt = strTxt + Convert.ToString(reader["Spot_Loc1"]).Substring(0, 6) + "<>" + Convert.ToString(reader["Spot_Loc2"]).Substring(0, 6) + STRING_THINGS.GetVb_CrLf;
                                    strTxt = strTxt + "Prop: ***" + Convert.ToString(reader["Spot_Mode"]) + "***";
                                    // Each popup text has '<' replaced by "&lt;" and is then
                                    // wrapped in a CDATA section before it is stored on a LINES or
                                    // CENTRE_POINTS item.
                                    strTxt = "<![CDATA[" + strTxt.Replace("<", "&lt;") + "]]>";
                                    arlSourcePoints.Add(new LINES(0, testColour, dLat[0], dLon[0], clsSpotLiveMuf.CALCULATE_LATITUDE(strCentreLoc), clsSpotLiveMuf.CALCULATE_LONGITUDE(strCentreLoc), dLat[1], dLon[1], 0.0d, 0.0d, 0.0d, 0.0d, strTxt, collMapStr.cboLineWidth));
                                }
                                // Adds two type 2 points, one per spot end, in the DX path point
                                // colour. Each shows the frequency rounded to three decimals, so
                                // 50.1234 becomes 50.123. With boolYOUR_PATH set, each also
                                // carries a "From ... try to ..." line.
                                if (collMapStr.boolPOINTS)
                                {
                                    strTxt = "DX spot point:" + snrStr + STRING_THINGS.GetVb_CrLf;
                                    strTxt = strTxt + Convert.ToString(reader["Spot_Loc1"]).Substring(0, 6) + "<>" + Convert.ToString(reader["Spot_Loc2"]).Substring(0, 6) + " on ***" + Convert.ToString(reader["Spot_Mode"]) + "***";
                                    strTxt = strTxt + " Freq=" + Math.Round(Convert.ToDouble(reader["Spot_Freq"]), 3).ToString() + "MHz. ";
                                    // swloc is the forced home locator or else the map centre
                                    // locator. swloc1 comes from CALCULATE_DESTINATION_LOCATOR,
                                    // from swloc toward this row's midpoint, with 12 as its last
                                    // argument. The text then shows elevation at cboLayerHeight
                                    // and azimuth rounded to one decimal, and distance rounded to
                                    // a whole number, all measured from swloc to swloc1.
                                    if (collMapStr.boolYOUR_PATH)
                                    {
                                        if (collMapStr.chkForceHomeLoc)
                                        {
                                            swloc = collMapStr.strHomeLoc;
                                            swloc1 = clsSpotLiveMuf.CALCULATE_DESTINATION_LOCATOR(clsSpotLiveMuf.CALCULATE_LATITUDE(swloc), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc), clsSpotLiveMuf.CALCULATE_LATITUDE(strCentreLoc), clsSpotLiveMuf.CALCULATE_LONGITUDE(strCentreLoc), 12);
                                        }
                                        else
                                        {
                                            swloc = collMapStr.strCentreLoc;
                                            swloc1 = clsSpotLiveMuf.CALCULATE_DESTINATION_LOCATOR(clsSpotLiveMuf.CALCULATE_LATITUDE(swloc), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc), clsSpotLiveMuf.CALCULATE_LATITUDE(strCentreLoc), clsSpotLiveMuf.CALCULATE_LONGITUDE(strCentreLoc), 12);
                                        }
                                        strTxt = strTxt + "From " + swloc.Substring(0, 6) + " try to " + swloc1.Substring(0, 6) + ", el=" + Math.Round(clsSpotLiveMuf.CALCULATE_ELEVATION(collMapStr.cboLayerHeight, clsSpotLiveMuf.CALCULATE_LATITUDE(swloc), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc), clsSpotLiveMuf.CALCULATE_LATITUDE(swloc1), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc1)), 1).ToString() + ", az=" + Math.Round(clsSpotLiveMuf.CALCULATE_QTF_FAST(clsSpotLiveMuf.CALCULATE_LATITUDE(swloc), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc), clsSpotLiveMuf.CALCULATE_LATITUDE(swloc1), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc1)), 1).ToString() + ", qrb=" + Math.Round(clsSpotLiveMuf.CALCULATE_QRB(clsSpotLiveMuf.CALCULATE_LATITUDE(swloc), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc), clsSpotLiveMuf.CALCULATE_LATITUDE(swloc1), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc1)), 0).ToString();
                                    }
                                    strTxt = "<![CDATA[" + strTxt.Replace("<", "&lt;") + "]]>";
                                    alSourcePoints.Add(new CENTRE_POINTS(2, dLat[0], dLon[0], ColorTranslator.FromHtml(collMapStr.lblMappingPointDxPathColour), collMapStr.intZoomLevel, pctWidth, pctHeight, dCentreLon, dCentreLat, collMapStr.intPointSize, 0.0d, 0.0d, 0.0d, strTxt, ""));
                                    // The second end's point repeats the first one's text without
                                    // the mode part and uses the second end's coordinates.
                                    strTxt = "DX spot point:" + snrStr + STRING_THINGS.GetVb_CrLf;
                                    strTxt = strTxt + Convert.ToString(reader["Spot_Loc1"]).Substring(0, 6) + "<>" + Convert.ToString(reader["Spot_Loc2"]).Substring(0, 6);
                                    strTxt = strTxt + " Freq=" + Math.Round(Convert.ToDouble(reader["Spot_Freq"]), 3).ToString() + "MHz ";
                                    if (collMapStr.boolYOUR_PATH)
                                    {
                                        if (collMapStr.chkForceHomeLoc)
                                        {
                                            swloc = collMapStr.strHomeLoc;
                                            swloc1 = clsSpotLiveMuf.CALCULATE_DESTINATION_LOCATOR(clsSpotLiveMuf.CALCULATE_LATITUDE(swloc), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc), clsSpotLiveMuf.CALCULATE_LATITUDE(strCentreLoc), clsSpotLiveMuf.CALCULATE_LONGITUDE(strCentreLoc), 12);
                                        }
                                        else
                                        {
                                            swloc = collMapStr.strCentreLoc;
                                            swloc1 = clsSpotLiveMuf.CALCULATE_DESTINATION_LOCATOR(clsSpotLiveMuf.CALCULATE_LATITUDE(swloc), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc), clsSpotLiveMuf.CALCULATE_LATITUDE(strCentreLoc), clsSpotLiveMuf.CALCULATE_LONGITUDE(strCentreLoc), 12);
                                        }
                                        strTxt = strTxt + "From " + swloc.Substring(0, 6) + " try to " + swloc1.Substring(0, 6) + ", el=" + Math.Round(clsSpotLiveMuf.CALCULATE_ELEVATION(collMapStr.cboLayerHeight, clsSpotLiveMuf.CALCULATE_LATITUDE(swloc), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc), clsSpotLiveMuf.CALCULATE_LATITUDE(swloc1), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc1)), 1).ToString() + ", az=" + Math.Round(clsSpotLiveMuf.CALCULATE_QTF_FAST(clsSpotLiveMuf.CALCULATE_LATITUDE(swloc), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc), clsSpotLiveMuf.CALCULATE_LATITUDE(swloc1), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc1)), 1).ToString() + ", qrb=" + Math.Round(clsSpotLiveMuf.CALCULATE_QRB(clsSpotLiveMuf.CALCULATE_LATITUDE(swloc), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc), clsSpotLiveMuf.CALCULATE_LATITUDE(swloc1), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc1)), 0).ToString();
                                    }
                                    strTxt = "<![CDATA[" + strTxt.Replace("<", "&lt;") + "]]>";
                                    alSourcePoints.Add(new CENTRE_POINTS(2, dLat[1], dLon[1], ColorTranslator.FromHtml(collMapStr.lblMappingPointDxPathColour), collMapStr.intZoomLevel, pctWidth, pctHeight, dCentreLon, dCentreLat, collMapStr.intPointSize, 0.0d, 0.0d, 0.0d, strTxt, ""));
                                }
                                // Adds a type 1 centre point at this row's midpoint, in the centre
                                // point colour, with the time, the locator pair and the mode in
                                // its popup.
                                if (collMapStr.boolCENTRE)
                                {
                                    strTxt = "";
                                    strTxt = "Centre-point:" + snrStr + STRING_THINGS.GetVb_CrLf;
                                    strTxt = strTxt + Convert.ToString(reader["Spot_Loc1"]).Substring(0, 6) + "<>" + Convert.ToString(reader["Spot_Loc2"]).Substring(0, 6);
                                    strTxt = strTxt + "Prop: ***" + Convert.ToString(reader["Spot_Mode"]) + "***";
                                    if (collMapStr.boolYOUR_PATH)
                                    {
                                        if (collMapStr.chkForceHomeLoc)
                                        {
                                            swloc = collMapStr.strHomeLoc;
                                            swloc1 = clsSpotLiveMuf.CALCULATE_DESTINATION_LOCATOR(clsSpotLiveMuf.CALCULATE_LATITUDE(swloc), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc), clsSpotLiveMuf.CALCULATE_LATITUDE(strCentreLoc), clsSpotLiveMuf.CALCULATE_LONGITUDE(strCentreLoc), 12);
                                        }
                                        else
                                        {
                                            swloc = collMapStr.strCentreLoc;
                                            swloc1 = clsSpotLiveMuf.CALCULATE_DESTINATION_LOCATOR(clsSpotLiveMuf.CALCULATE_LATITUDE(swloc), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc), clsSpotLiveMuf.CALCULATE_LATITUDE(strCentreLoc), clsSpotLiveMuf.CALCULATE_LONGITUDE(strCentreLoc), 12);
                                        }
                                        strTxt = strTxt + "From " + swloc.Substring(0, 6) + " try to " + swloc1.Substring(0, 6) + ", el=" + Math.Round(clsSpotLiveMuf.CALCULATE_ELEVATION(collMapStr.cboLayerHeight, clsSpotLiveMuf.CALCULATE_LATITUDE(swloc), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc), clsSpotLiveMuf.CALCULATE_LATITUDE(swloc1), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc1)), 1).ToString() + ", az=" + Math.Round(clsSpotLiveMuf.CALCULATE_QTF_FAST(clsSpotLiveMuf.CALCULATE_LATITUDE(swloc), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc), clsSpotLiveMuf.CALCULATE_LATITUDE(swloc1), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc1)), 1).ToString() + ", qrb=" + Math.Round(clsSpotLiveMuf.CALCULATE_QRB(clsSpotLiveMuf.CALCULATE_LATITUDE(swloc), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc), clsSpotLiveMuf.CALCULATE_LATITUDE(swloc1), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc1)), 0).ToString();
                                    }
                                    strTxt = "<![CDATA[" + strTxt.Replace("<", "&lt;") + "]]>";
                                    alSourcePoints.Add(new CENTRE_POINTS(1, clsSpotLiveMuf.CALCULATE_LATITUDE(strCentreLoc), clsSpotLiveMuf.CALCULATE_LONGITUDE(strCentreLoc), ColorTranslator.FromHtml(collMapStr.lblMappingPointCentreColour), collMapStr.intZoomLevel, pctWidth, pctHeight, dCentreLon, dCentreLat, collMapStr.intPointSize, 0.0d, 0.0d, 0.0d, strTxt, ""));
                                }
                                // Adds the your-path line from swloc through the midpoint to
                                // swloc1, as type 1 in the your-path line colour. swloc and swloc1
                                // are chosen exactly as for the popups above.
                                if (collMapStr.boolYOUR_PATH)
                                {
                                    if (collMapStr.chkForceHomeLoc)
                                    {
                                        swloc = collMapStr.strHomeLoc;
                                        swloc1 = clsSpotLiveMuf.CALCULATE_DESTINATION_LOCATOR(clsSpotLiveMuf.CALCULATE_LATITUDE(swloc), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc), clsSpotLiveMuf.CALCULATE_LATITUDE(strCentreLoc), clsSpotLiveMuf.CALCULATE_LONGITUDE(strCentreLoc), 12);
                                    }
                                    else
                                    {
                                        swloc = collMapStr.strCentreLoc;
                                        swloc1 = clsSpotLiveMuf.CALCULATE_DESTINATION_LOCATOR(clsSpotLiveMuf.CALCULATE_LATITUDE(swloc), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc), clsSpotLiveMuf.CALCULATE_LATITUDE(strCentreLoc), clsSpotLiveMuf.CALCULATE_LONGITUDE(strCentreLoc), 12);
                                    }
                                    drawit = true;
                                    // A minimum elevation above -90 turns the check on. The
                                    // elevation from swloc to swloc1 is rounded up before
                                    // comparing, so 2.3 degrees becomes 3, which fails a minimum
                                    // of 5 and passes a minimum of 3. A minimum of -90 or lower
                                    // draws every line.
                                    if (collMapStr.intMinElMyPath > -90 && Convert.ToInt32(Math.Ceiling(clsSpotLiveMuf.CALCULATE_ELEVATION(collMapStr.cboLayerHeight, clsSpotLiveMuf.CALCULATE_LATITUDE(swloc), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc), clsSpotLiveMuf.CALCULATE_LATITUDE(swloc1), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc1)))) < collMapStr.intMinElMyPath)
                                        drawit = false;
                                    if (drawit)
                                    {
                                        strTxt = "Your line: " + snrStr + STRING_THINGS.GetVb_CrLf;
                                        strTxt = strTxt + Convert.ToString(reader["Spot_Loc1"]).Substring(0, 6) + "<>" + Convert.ToString(reader["Spot_Loc2"]).Substring(0, 6);
                                        strTxt = "<![CDATA[" + strTxt.Replace("<", "&lt;") + "]]>";
                                        arlSourcePoints.Add(new LINES(1, ColorTranslator.FromHtml(collMapStr.lblMappingLineYourPathColour), clsSpotLiveMuf.CALCULATE_LATITUDE(swloc), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc), clsSpotLiveMuf.CALCULATE_LATITUDE(strCentreLoc), clsSpotLiveMuf.CALCULATE_LONGITUDE(strCentreLoc), clsSpotLiveMuf.CALCULATE_LATITUDE(swloc1), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc1), 0.0d, 0.0d, 0.0d, 0.0d, strTxt, collMapStr.cboLineWidth));
                                        strTxt = "";
                                        // Adds a type 0 your-path point at swloc1, in the
                                        // your-path point colour, only when the line above was
                                        // drawn. Its extra value is the elevation from the home
                                        // locator to strAwayLocator, not from swloc.
                                        if (collMapStr.boolPOINTS)
                                        {
                                            strTxt = "Your path point:" + snrStr + STRING_THINGS.GetVb_CrLf;
                                            strTxt = strTxt + Convert.ToString(reader["Spot_Loc1"]).Substring(0, 6) + "<>" + Convert.ToString(reader["Spot_Loc2"]).Substring(0, 6);
                                            strTxt = strTxt + " Freq=" + Math.Round(Convert.ToDouble(reader["Spot_Freq"]), 3).ToString() + "MHz ";
                                            if (collMapStr.boolYOUR_PATH)
                                            {
                                                if (collMapStr.chkForceHomeLoc)
                                                {
                                                    swloc = collMapStr.strHomeLoc;
                                                    swloc1 = clsSpotLiveMuf.CALCULATE_DESTINATION_LOCATOR(clsSpotLiveMuf.CALCULATE_LATITUDE(swloc), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc), clsSpotLiveMuf.CALCULATE_LATITUDE(strCentreLoc), clsSpotLiveMuf.CALCULATE_LONGITUDE(strCentreLoc), 12);
                                                }
                                                else
                                                {
                                                    swloc = collMapStr.strCentreLoc;
                                                    swloc1 = clsSpotLiveMuf.CALCULATE_DESTINATION_LOCATOR(clsSpotLiveMuf.CALCULATE_LATITUDE(swloc), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc), clsSpotLiveMuf.CALCULATE_LATITUDE(strCentreLoc), clsSpotLiveMuf.CALCULATE_LONGITUDE(strCentreLoc), 12);
                                                }
                                                strTxt = strTxt + "From " + swloc.Substring(0, 6) + " try to " + swloc1.Substring(0, 6) + ", el=" + Math.Round(clsSpotLiveMuf.CALCULATE_ELEVATION(collMapStr.cboLayerHeight, clsSpotLiveMuf.CALCULATE_LATITUDE(swloc), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc), clsSpotLiveMuf.CALCULATE_LATITUDE(swloc1), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc1)), 1).ToString() + ", az=" + Math.Round(clsSpotLiveMuf.CALCULATE_QTF_FAST(clsSpotLiveMuf.CALCULATE_LATITUDE(swloc), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc), clsSpotLiveMuf.CALCULATE_LATITUDE(swloc1), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc1)), 1).ToString() + ", qrb=" + Math.Round(clsSpotLiveMuf.CALCULATE_QRB(clsSpotLiveMuf.CALCULATE_LATITUDE(swloc), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc), clsSpotLiveMuf.CALCULATE_LATITUDE(swloc1), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc1)), 0).ToString();
                                            }
                                            strTxt = "<![CDATA[" + strTxt.Replace("<", "&lt;") + "]]>";
                                            alSourcePoints.Add(new CENTRE_POINTS(0, clsSpotLiveMuf.CALCULATE_LATITUDE(swloc1), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc1), ColorTranslator.FromHtml(collMapStr.lblMappingPointYourPathColour), collMapStr.intZoomLevel, pctWidth, pctHeight, dCentreLon, dCentreLat, collMapStr.intPointSize, 0.0d, 0.0d, clsSpotLiveMuf.CALCULATE_ELEVATION(collMapStr.cboLayerHeight, clsSpotLiveMuf.CALCULATE_LATITUDE(collMapStr.strHomeLoc), clsSpotLiveMuf.CALCULATE_LONGITUDE(collMapStr.strHomeLoc), clsSpotLiveMuf.CALCULATE_LATITUDE(strAwayLocator), clsSpotLiveMuf.CALCULATE_LONGITUDE(strAwayLocator)), strTxt, ""));
                                        }
                                    }
                                }
                                // Counted once per row that passed the filter, whatever items the
                                // flags added.
                                intLinesDrawn++;
                            }
                            // Reading stops once the drawn count equals intNoOfSpots. With
                            // intNoOfSpots at 0, this stops only when the first row was filtered
                            // out. Once a row is drawn the count is past 0, and reading runs to
                            // the end of the result.
                            if (collMapStr.intNoOfSpots == intLinesDrawn)
                                break;
                        }
                    }
                }
                else if (!collMapStr.chkForceAllMode)
                {
                    // The average is reset on every call, so a value left from an earlier call
                    // never carries over.
                    collMapStr.dAvgMuf = 0.0d;
                    string strMiscExtra;
                    // Same exclusions as the force-all path, applied to this query's spotinfo and
                    // dxcall1 columns.
                    if (collMapStr.blnIgnoreSkimmer)
                    {
                        strMiscExtra = " AND spotinfo not LIKE '%#S#%' ";
                    }
                    else
                    {
                        strMiscExtra = "";
                    }
                    if (collMapStr.blnIgnoreFML)
                    {
                        strMiscExtra += " AND dxcall1 not LIKE 'FML1/%' ";
                    }
                    // Builds the WHERE text in three parts. First comes a MUF window that includes
                    // both limits, so limits of 20 and 40 keep MUF 20 through 40. Then comes the
                    // frequency filter, with apostrophes removed and "Spot_" stripped, because
                    // this query's columns are read without that prefix (Freq rather than
                    // Spot_Freq). The exclusions come last.
                    strFreqRange = "(MUF>=" + collMapStr.intMinMUF.ToString() + " AND MUF<=" + collMapStr.intMaxMUF.ToString() + ") AND " + filters.GET_FREQ_RANGE(collMapStr.strSpotFreq, "DXC").ToString().Replace("’", "").Replace("'", "").Replace("Spot_", "") + strMiscExtra;
                    // Query code "29" joined with the database type string; propmode is not passed
                    // on this path. The SQL text is again kept in sqlSearch for the caller.
                    collMapStr.sqlSearch = sql_string.SET_SQL("29" + ADO_BASE.GetCon.strDatabaseType, strFreqRange, date_needed1 + " " + time_start, date_needed2 + " " + time_finish, "", intMaxLines.ToString(), "", "", "", "", "");
                    swloc = "";
                    swloc1 = "";
                    reader = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, collMapStr.sqlSearch, ADO_BASE.DataBaseType.spots);
                    // On this path intLinesDrawn first counts rows copied into spotsTable.
                    intLinesDrawn = 0;
                    DataRow[] drWork = null;
                    DataTable spotsTable = CREATE_SPOTS_TABLE();
                    DataRow row = null;
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            strCentreLoc = Convert.ToString(reader["CentreLoc"]);
                            // Only the row's stored CentreLoc is measured against the map centre.
                            // A row is kept when that distance, rounded to an integer, is at most
                            // intDrawDistance.
                            if (collMapStr.intDrawDistance >= Convert.ToInt32(clsSpotLiveMuf.CALCULATE_QRB(clsSpotLiveMuf.CALCULATE_LATITUDE(strCentreLoc), clsSpotLiveMuf.CALCULATE_LONGITUDE(strCentreLoc), clsSpotLiveMuf.CALCULATE_LATITUDE(collMapStr.strCentreLoc), clsSpotLiveMuf.CALCULATE_LONGITUDE(collMapStr.strCentreLoc))))
                            {
                                // Columns are copied by name into a row of the table from
                                // CREATE_SPOTS_TABLE, so that table must define every one of these
                                // column names.
                                row = spotsTable.NewRow();
                                row["DxDateTime"] = reader["DxDateTime"];
                                row["DxCall1"] = reader["DxCall1"];
                                row["dxloc1"] = reader["dxloc1"];
                                row["DxCall2"] = reader["DxCall2"];
                                row["dxloc2"] = reader["dxloc2"];
                                row["Freq"] = reader["Freq"];
                                row["qtf1"] = reader["qtf1"];
                                row["Elev1"] = reader["Elev1"];
                                row["QRB1"] = reader["QRB1"];
                                row["SpotInfo"] = reader["SpotInfo"];
                                row["centreloc"] = reader["centreloc"];
                                row["CritFreq"] = reader["CritFreq"];
                                row["MUF"] = reader["MUF"];
                                row["tryfrom"] = reader["tryfrom"];
                                row["tryto"] = reader["tryto"];
                                row["Qtf2"] = reader["Qtf2"];
                                row["Elev2"] = reader["Elev2"];
                                row["QRB2"] = reader["QRB2"];
                                row["FOT"] = reader["FOT"];
                                row["Qrb_To_Midpoint"] = reader["Qrb_To_Midpoint"];
                                intLinesDrawn = intLinesDrawn + 1;
                                spotsTable.Rows.Add(row);
                            }
                            // Same stop rule as the force-all loop, here counting copied rows.
                            if (collMapStr.intNoOfSpots == intLinesDrawn)
                                break;
                        }
                        row = null;
                    }
                    // The reader is closed once the rows are copied, before any drawing begins.
                    reader.Close();
                    reader = null;
                    // Select filters on DxCall1 like '%' and orders the rows by MUF ascending.
                    // Items are therefore appended from the lowest to the highest MUF, and the
                    // path-count limit below is used up by the lowest-MUF rows first.
                    drWork = spotsTable.Select("DxCall1 like '%'", "MUF ASC");
                    // Reset again; from here the counter counts drawn rows and is the divisor for
                    // the MUF average.
                    intLinesDrawn = 0;
                    for (int i = 0; i <= drWork.Length - 1; i++)
                    {
                        strCentreLoc = Convert.ToString(drWork[i]["CentreLoc"]);
                        dLat[0] = clsSpotLiveMuf.CALCULATE_LATITUDE(Convert.ToString(drWork[i]["DxLoc1"]));
                        dLat[1] = clsSpotLiveMuf.CALCULATE_LATITUDE(Convert.ToString(drWork[i]["DxLoc2"]));
                        dLon[0] = clsSpotLiveMuf.CALCULATE_LONGITUDE(Convert.ToString(drWork[i]["DxLoc1"]));
                        dLon[1] = clsSpotLiveMuf.CALCULATE_LONGITUDE(Convert.ToString(drWork[i]["DxLoc2"]));
                        // The MUF is summed only when chkTitleMuf is set; the sum is divided by
                        // the row count after the loop.
                        if (collMapStr.chkTitleMuf)
                            collMapStr.dAvgMuf += Convert.ToDouble(drWork[i]["MUF"]);
                        // Popup tag made of the stored SpotInfo text, a space and the spot time in
                        // the same "HH:mmz" form as the force-all path.
                        var snrStr = "  **" + drWork[i]["SpotInfo"].ToString() + " " + STRING_THINGS.DATE_TO_STR(Convert.ToDateTime(drWork[i]["DxDateTime"]), "HH:mm") + "z**";
                        testColour = COLOUR_FOR_SPOT_LINES(collMapStr, Convert.ToDouble(drWork[i]["Freq"]));
                        if (collMapStr.boolLINES)
                        {
                            strTxt = "DX Line:" + snrStr + STRING_THINGS.GetVb_CrLf;
                            strTxt = strTxt + Convert.ToString(drWork[i]["DxLoc1"]).Substring(0, 6) + "<>" + Convert.ToString(drWork[i]["DxLoc2"]).Substring(0, 6);
                            strTxt = "<![CDATA[" + strTxt.Replace("<", "&lt;") + "]]>";
                            // The DX line passes through the row's stored centreloc rather than a
                            // midpoint computed here.
                            arlSourcePoints.Add(new LINES(0, testColour, dLat[0], dLon[0], clsSpotLiveMuf.CALCULATE_LATITUDE(Convert.ToString(drWork[i]["centreloc"])), clsSpotLiveMuf.CALCULATE_LONGITUDE(Convert.ToString(drWork[i]["centreloc"])), dLat[1], dLon[1], 0.0d, 0.0d, 0.0d, 0.0d, strTxt, collMapStr.cboLineWidth));
                        }
                        // The DX end points carry MUF, FOT and ELEV2, each rounded to one decimal,
                        // as extra values, so a MUF of 27.46 becomes 27.5. The FOT text and the
                        // try-to line appear only when boolYOUR_PATH is set.
                        if (collMapStr.boolPOINTS)
                        {
                            strTxt = "MUF - DX spot point:" + snrStr + STRING_THINGS.GetVb_CrLf;
                            strTxt = strTxt + Convert.ToString(drWork[i]["DxLoc1"]).Substring(0, 6) + "<>" + Convert.ToString(drWork[i]["DxLoc2"]).Substring(0, 6);
                            strTxt = strTxt + " MUF=" + Math.Round(Convert.ToDouble(drWork[i]["MUF"]), 1).ToString() + "MHz";
                            if (collMapStr.boolYOUR_PATH)
                            {
                                strTxt = strTxt + ", FOT=" + Math.Round(Convert.ToDouble(drWork[i]["FOT"]), 1).ToString() + "MHz" + STRING_THINGS.GetVb_CrLf;
                                if (collMapStr.chkForceHomeLoc)
                                {
                                    swloc = collMapStr.strHomeLoc;
                                    swloc1 = clsSpotLiveMuf.CALCULATE_DESTINATION_LOCATOR(clsSpotLiveMuf.CALCULATE_LATITUDE(swloc), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc), clsSpotLiveMuf.CALCULATE_LATITUDE(strCentreLoc), clsSpotLiveMuf.CALCULATE_LONGITUDE(strCentreLoc), 12);
                                }
                                else
                                {
                                    swloc = collMapStr.strCentreLoc;
                                    swloc1 = clsSpotLiveMuf.CALCULATE_DESTINATION_LOCATOR(clsSpotLiveMuf.CALCULATE_LATITUDE(swloc), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc), clsSpotLiveMuf.CALCULATE_LATITUDE(strCentreLoc), clsSpotLiveMuf.CALCULATE_LONGITUDE(strCentreLoc), 12);
                                }
                                strTxt = strTxt + "From " + swloc.Substring(0, 6) + " try to " + swloc1.Substring(0, 6) + ", el=" + Math.Round(clsSpotLiveMuf.CALCULATE_ELEVATION(collMapStr.cboLayerHeight, clsSpotLiveMuf.CALCULATE_LATITUDE(swloc), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc), clsSpotLiveMuf.CALCULATE_LATITUDE(swloc1), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc1)), 1).ToString() + ", az=" + Math.Round(clsSpotLiveMuf.CALCULATE_QTF_FAST(clsSpotLiveMuf.CALCULATE_LATITUDE(swloc), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc), clsSpotLiveMuf.CALCULATE_LATITUDE(swloc1), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc1)), 1).ToString() + ", qrb=" + Math.Round(clsSpotLiveMuf.CALCULATE_QRB(clsSpotLiveMuf.CALCULATE_LATITUDE(swloc), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc), clsSpotLiveMuf.CALCULATE_LATITUDE(swloc1), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc1)), 0).ToString();
                            }
                            strTxt = "<![CDATA[" + strTxt.Replace("<", "&lt;") + "]]>";
                            alSourcePoints.Add(new CENTRE_POINTS(2, dLat[0], dLon[0], ColorTranslator.FromHtml(collMapStr.lblMappingPointDxPathColour), collMapStr.intZoomLevel, pctWidth, pctHeight, dCentreLon, dCentreLat, collMapStr.intPointSize, Math.Round(Convert.ToDouble(drWork[i]["MUF"]), 1), Math.Round(Convert.ToDouble(drWork[i]["FOT"]), 1), Math.Round(Convert.ToDouble(drWork[i]["ELEV2"]), 1), strTxt, ""));
                            strTxt = "MUF - DX spot point:" + snrStr + STRING_THINGS.GetVb_CrLf;
                            strTxt = strTxt + Convert.ToString(drWork[i]["DxLoc1"]).Substring(0, 6) + "<>" + Convert.ToString(drWork[i]["DxLoc2"]).Substring(0, 6);
                            strTxt = strTxt + " MUF=" + Math.Round(Convert.ToDouble(drWork[i]["MUF"]), 1).ToString() + "MHz";
                            if (collMapStr.boolYOUR_PATH)
                            {
                                strTxt = strTxt + ", FOT=" + Math.Round(Convert.ToDouble(drWork[i]["FOT"]), 1).ToString() + "MHz" + STRING_THINGS.GetVb_CrLf;
                                if (collMapStr.chkForceHomeLoc)
                                {
                                    swloc = collMapStr.strHomeLoc;
                                    swloc1 = clsSpotLiveMuf.CALCULATE_DESTINATION_LOCATOR(clsSpotLiveMuf.CALCULATE_LATITUDE(swloc), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc), clsSpotLiveMuf.CALCULATE_LATITUDE(strCentreLoc), clsSpotLiveMuf.CALCULATE_LONGITUDE(strCentreLoc), 12);
                                }
                                else
                                {
                                    swloc = collMapStr.strCentreLoc;
                                    swloc1 = clsSpotLiveMuf.CALCULATE_DESTINATION_LOCATOR(clsSpotLiveMuf.CALCULATE_LATITUDE(swloc), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc), clsSpotLiveMuf.CALCULATE_LATITUDE(strCentreLoc), clsSpotLiveMuf.CALCULATE_LONGITUDE(strCentreLoc), 12);
                                }
                                strTxt = strTxt + "From " + swloc.Substring(0, 6) + " try to " + swloc1.Substring(0, 6) + ", el=" + Math.Round(clsSpotLiveMuf.CALCULATE_ELEVATION(collMapStr.cboLayerHeight, clsSpotLiveMuf.CALCULATE_LATITUDE(swloc), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc), clsSpotLiveMuf.CALCULATE_LATITUDE(swloc1), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc1)), 1).ToString() + ", az=" + Math.Round(clsSpotLiveMuf.CALCULATE_QTF_FAST(clsSpotLiveMuf.CALCULATE_LATITUDE(swloc), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc), clsSpotLiveMuf.CALCULATE_LATITUDE(swloc1), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc1)), 1).ToString() + ", qrb=" + Math.Round(clsSpotLiveMuf.CALCULATE_QRB(clsSpotLiveMuf.CALCULATE_LATITUDE(swloc), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc), clsSpotLiveMuf.CALCULATE_LATITUDE(swloc1), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc1)), 0).ToString();
                            }
                            strTxt = "<![CDATA[" + strTxt.Replace("<", "&lt;") + "]]>";
                            alSourcePoints.Add(new CENTRE_POINTS(2, dLat[1], dLon[1], ColorTranslator.FromHtml(collMapStr.lblMappingPointDxPathColour), collMapStr.intZoomLevel, pctWidth, pctHeight, dCentreLon, dCentreLat, collMapStr.intPointSize, Math.Round(Convert.ToDouble(drWork[i]["MUF"]), 1), Math.Round(Convert.ToDouble(drWork[i]["FOT"]), 1), Math.Round(Convert.ToDouble(drWork[i]["ELEV2"]), 1), strTxt, ""));
                        }
                        // A your-path line here needs boolYOUR_PATH, a MUF that reaches
                        // cboDxLineMUF once rounded to an integer, and room under the path count.
                        // Because & binds tighter than |, the last part reads as (limit on and
                        // count below cboCountPathLimit) or limit off. Convert.ToInt32 rounds
                        // halves to even, so a MUF of 27.5 becomes 28 and 26.5 becomes 26.
                        if (collMapStr.boolYOUR_PATH && Convert.ToInt32(drWork[i]["MUF"]) >= collMapStr.cboDxLineMUF && (collMapStr.chkCountPathLimit & intLinesDrawnExtra < collMapStr.cboCountPathLimit | !collMapStr.chkCountPathLimit))
                        {
                            if (collMapStr.chkForceHomeLoc)
                            {
                                swloc = collMapStr.strHomeLoc;
                                swloc1 = clsSpotLiveMuf.CALCULATE_DESTINATION_LOCATOR(clsSpotLiveMuf.CALCULATE_LATITUDE(swloc), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc), clsSpotLiveMuf.CALCULATE_LATITUDE(strCentreLoc), clsSpotLiveMuf.CALCULATE_LONGITUDE(strCentreLoc), 12);
                            }
                            else
                            {
                                swloc = collMapStr.strCentreLoc;
                                swloc1 = clsSpotLiveMuf.CALCULATE_DESTINATION_LOCATOR(clsSpotLiveMuf.CALCULATE_LATITUDE(swloc), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc), clsSpotLiveMuf.CALCULATE_LATITUDE(strCentreLoc), clsSpotLiveMuf.CALCULATE_LONGITUDE(strCentreLoc), 12);
                            }
                            drawit = true;
                            // Same elevation rule as the force-all path: rounded up and compared
                            // only when intMinElMyPath is above -90.
                            if (collMapStr.intMinElMyPath > -90 && Convert.ToInt32(Math.Ceiling(clsSpotLiveMuf.CALCULATE_ELEVATION(collMapStr.cboLayerHeight, clsSpotLiveMuf.CALCULATE_LATITUDE(swloc), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc), clsSpotLiveMuf.CALCULATE_LATITUDE(swloc1), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc1)))) < collMapStr.intMinElMyPath)
                                drawit = false;
                            if (drawit)
                            {
                                strTxt = "DX Line:" + snrStr + STRING_THINGS.GetVb_CrLf;
                                strTxt = strTxt + Convert.ToString(drWork[i]["DxLoc1"]).Substring(0, 6) + "<>" + Convert.ToString(drWork[i]["DxLoc2"]).Substring(0, 6);
                                strTxt = "<![CDATA[" + strTxt.Replace("<", "&lt;") + "]]>";
                                // The type 1 line runs from swloc through the row's stored
                                // centreloc to swloc1.
                                arlSourcePoints.Add(new LINES(1, ColorTranslator.FromHtml(collMapStr.lblMappingLineYourPathColour), clsSpotLiveMuf.CALCULATE_LATITUDE(swloc), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc), clsSpotLiveMuf.CALCULATE_LATITUDE(Convert.ToString(drWork[i]["centreloc"])), clsSpotLiveMuf.CALCULATE_LONGITUDE(Convert.ToString(drWork[i]["centreloc"])), clsSpotLiveMuf.CALCULATE_LATITUDE(swloc1), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc1), 0.0d, 0.0d, 0.0d, 0.0d, strTxt, collMapStr.cboLineWidth));
                                if (collMapStr.boolPOINTS)
                                {
                                    strTxt = "MUF - try to point:" + snrStr + STRING_THINGS.GetVb_CrLf;
                                    strTxt = strTxt + Convert.ToString(drWork[i]["DxLoc1"]).Substring(0, 6) + "<>" + Convert.ToString(drWork[i]["DxLoc2"]).Substring(0, 6);
                                    strTxt = strTxt + " MUF=" + Math.Round(Convert.ToDouble(drWork[i]["MUF"]), 1).ToString() + "MHz";
                                    if (collMapStr.boolYOUR_PATH)
                                    {
                                        strTxt = strTxt + ", FOT=" + Math.Round(Convert.ToDouble(drWork[i]["FOT"]), 1).ToString() + "MHz" + STRING_THINGS.GetVb_CrLf;
                                        if (collMapStr.chkForceHomeLoc)
                                        {
                                            swloc = collMapStr.strHomeLoc;
                                            swloc1 = clsSpotLiveMuf.CALCULATE_DESTINATION_LOCATOR(clsSpotLiveMuf.CALCULATE_LATITUDE(swloc), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc), clsSpotLiveMuf.CALCULATE_LATITUDE(strCentreLoc), clsSpotLiveMuf.CALCULATE_LONGITUDE(strCentreLoc), 12);
                                        }
                                        else
                                        {
                                            swloc = collMapStr.strCentreLoc;
                                            swloc1 = clsSpotLiveMuf.CALCULATE_DESTINATION_LOCATOR(clsSpotLiveMuf.CALCULATE_LATITUDE(swloc), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc), clsSpotLiveMuf.CALCULATE_LATITUDE(strCentreLoc), clsSpotLiveMuf.CALCULATE_LONGITUDE(strCentreLoc), 12);
                                        }
                                        strTxt = strTxt + "From " + swloc.Substring(0, 6) + " try to " + swloc1.Substring(0, 6) + ", el=" + Math.Round(clsSpotLiveMuf.CALCULATE_ELEVATION(collMapStr.cboLayerHeight, clsSpotLiveMuf.CALCULATE_LATITUDE(swloc), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc), clsSpotLiveMuf.CALCULATE_LATITUDE(swloc1), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc1)), 1).ToString() + ", az=" + Math.Round(clsSpotLiveMuf.CALCULATE_QTF_FAST(clsSpotLiveMuf.CALCULATE_LATITUDE(swloc), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc), clsSpotLiveMuf.CALCULATE_LATITUDE(swloc1), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc1)), 1).ToString() + ", qrb=" + Math.Round(clsSpotLiveMuf.CALCULATE_QRB(clsSpotLiveMuf.CALCULATE_LATITUDE(swloc), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc), clsSpotLiveMuf.CALCULATE_LATITUDE(swloc1), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc1)), 0).ToString();
                                    }
                                    strTxt = "<![CDATA[" + strTxt.Replace("<", "&lt;") + "]]>";
                                    // Adds a type 0 your-path point at swloc1, carrying this row's
                                    // rounded MUF, FOT and ELEV2.
                                    alSourcePoints.Add(new CENTRE_POINTS(0, clsSpotLiveMuf.CALCULATE_LATITUDE(swloc1), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc1), ColorTranslator.FromHtml(collMapStr.lblMappingPointYourPathColour), collMapStr.intZoomLevel, pctWidth, pctHeight, dCentreLon, dCentreLat, collMapStr.intPointSize, Math.Round(Convert.ToDouble(drWork[i]["MUF"]), 1), Math.Round(Convert.ToDouble(drWork[i]["FOT"]), 1), Math.Round(Convert.ToDouble(drWork[i]["ELEV2"]), 1), strTxt, ""));
                                }
                                // Only lines actually drawn count against cboCountPathLimit, so
                                // rows dropped by the elevation check leave room for later ones.
                                // With the limit on at 3, only the first three drawn lines appear.
                                intLinesDrawnExtra++;
                            }
                        }
                        // Adds a type 1 centre point at the row's stored centre locator. With
                        // chkScaleCentrePoint set, its colour comes from MUF_RGB_MOD applied to
                        // the MUF with false and 150. When chkScaleCentreTellow is set, red is
                        // full, green takes that value and blue is 0; otherwise green and blue
                        // both take it. Without scaling, the point uses the centre point colour.
                        if (collMapStr.boolCENTRE)
                        {
                            if (collMapStr.chkScaleCentrePoint)
                            {
                                if (collMapStr.chkScaleCentreTellow)
                                {
                                    testColour = Color.FromArgb(255, 255, numbersR.MUF_RGB_MOD(Convert.ToDouble(drWork[i]["MUF"]), false, 150), 0);
                                }
                                else
                                {
                                    testColour = Color.FromArgb(255, 255, numbersR.MUF_RGB_MOD(Convert.ToDouble(drWork[i]["MUF"]), false, 150), numbersR.MUF_RGB_MOD(Convert.ToDouble(drWork[i]["MUF"]), false, 150));
                                }
                            }
                            else
                            {
                                testColour = ColorTranslator.FromHtml(collMapStr.lblMappingPointCentreColour);
                            }
                            strTxt = "centre-point. MUF=" + Math.Round(Convert.ToDouble(drWork[i]["MUF"]), 1).ToString() + "MHz";
                            strTxt = strTxt + STRING_THINGS.GetVb_CrLf + snrStr + STRING_THINGS.GetVb_CrLf;
                            strTxt = strTxt + Convert.ToString(drWork[i]["DxLoc1"]).Substring(0, 6) + "<>" + Convert.ToString(drWork[i]["DxLoc2"]).Substring(0, 6);
                            // The path length comes from the stored QRB1 value rounded to a whole
                            // number, not from a distance computed here.
                            strTxt = strTxt + " qrb=" + Math.Round(Convert.ToDouble(drWork[i]["QRB1"]), 0).ToString() + " ";
                            if (collMapStr.boolYOUR_PATH)
                            {
                                strTxt = strTxt + ", FOT=" + Math.Round(Convert.ToDouble(drWork[i]["FOT"]), 1).ToString() + "MHz" + STRING_THINGS.GetVb_CrLf;
                                if (collMapStr.chkForceHomeLoc)
                                {
                                    swloc = collMapStr.strHomeLoc;
                                    swloc1 = clsSpotLiveMuf.CALCULATE_DESTINATION_LOCATOR(clsSpotLiveMuf.CALCULATE_LATITUDE(swloc), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc), clsSpotLiveMuf.CALCULATE_LATITUDE(strCentreLoc), clsSpotLiveMuf.CALCULATE_LONGITUDE(strCentreLoc), 12);
                                }
                                else
                                {
                                    swloc = collMapStr.strCentreLoc;
                                    swloc1 = clsSpotLiveMuf.CALCULATE_DESTINATION_LOCATOR(clsSpotLiveMuf.CALCULATE_LATITUDE(swloc), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc), clsSpotLiveMuf.CALCULATE_LATITUDE(strCentreLoc), clsSpotLiveMuf.CALCULATE_LONGITUDE(strCentreLoc), 12);
                                }
                                strTxt = strTxt + "From " + swloc.Substring(0, 6) + " try to " + swloc1.Substring(0, 6) + ", el=" + Math.Round(clsSpotLiveMuf.CALCULATE_ELEVATION(collMapStr.cboLayerHeight, clsSpotLiveMuf.CALCULATE_LATITUDE(swloc), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc), clsSpotLiveMuf.CALCULATE_LATITUDE(swloc1), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc1)), 1).ToString() + ", az=" + Math.Round(clsSpotLiveMuf.CALCULATE_QTF_FAST(clsSpotLiveMuf.CALCULATE_LATITUDE(swloc), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc), clsSpotLiveMuf.CALCULATE_LATITUDE(swloc1), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc1)), 1).ToString() + ", qrb=" + Math.Round(clsSpotLiveMuf.CALCULATE_QRB(clsSpotLiveMuf.CALCULATE_LATITUDE(swloc), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc), clsSpotLiveMuf.CALCULATE_LATITUDE(swloc1), clsSpotLiveMuf.CALCULATE_LONGITUDE(swloc1)), 0).ToString();
                            }
                            strTxt = "<![CDATA[" + strTxt.Replace("<", "&lt;") + "]]>";
                            alSourcePoints.Add(new CENTRE_POINTS(1, clsSpotLiveMuf.CALCULATE_LATITUDE(strCentreLoc), clsSpotLiveMuf.CALCULATE_LONGITUDE(strCentreLoc), testColour, collMapStr.intZoomLevel, pctWidth, pctHeight, dCentreLon, dCentreLat, collMapStr.intPointSize, Math.Round(Convert.ToDouble(drWork[i]["MUF"]), 1), Math.Round(Convert.ToDouble(drWork[i]["FOT"]), 1), Math.Round(Convert.ToDouble(drWork[i]["ELEV2"]), 1), strTxt, ""));
                        }
                        // Counted for every row in drWork, because the average covers all sorted
                        // rows, not just those with lines.
                        intLinesDrawn++;
                    }
                    drWork = null;
                    // The in-memory table is released once all items are built, since the lists
                    // now hold everything the KML needs.
                    spotsTable.Dispose();
                    // The sum is divided only when the flag is on, the sum is positive and at
                    // least one row was counted, so no division by zero occurs; MUFs of 20, 30 and
                    // 40 give 90 / 3 = 30. With the flag off, the average stays at the 0 set
                    // above.
                    if (collMapStr.chkTitleMuf && collMapStr.dAvgMuf > 0.0d && intLinesDrawn > 0)
                        collMapStr.dAvgMuf = collMapStr.dAvgMuf / Convert.ToDouble(intLinesDrawn);
                }
                if (drawnit && alLegendStuffBlue.Count > 0)
                {
                    Color FillColourAuroraHome = default;
                    int fillTrans = collMapStr.cboSquareTransparancy;
                    FillColourAuroraHome = ColorTranslator.FromHtml(collMapStr.lblMappingSquareFillColourHomeArc);
                    var fillRed = FillColourAuroraHome.R;
                    var fillGreen = FillColourAuroraHome.G;
                    var fillBlue = FillColourAuroraHome.B;
                }
                // KML header: Convert.ToChar(34) supplies the double quotes, and the root element
                // uses the KML 2.2 namespace.
                sbKmlText = new StringBuilder();
                sbKmlText.AppendLine("<?xml version=" + Convert.ToChar(34).ToString() + "1.0" + Convert.ToChar(34) + " encoding=" + Convert.ToChar(34) + "UTF-8" + Convert.ToChar(34) + "?>");
                sbKmlText.AppendLine("<kml xmlns=" + Convert.ToChar(34) + "http://earth.google.com/kml/2.2" + Convert.ToChar(34) + ">");
                sbKmlText.AppendLine("  <Document>");
                // The sections are written in a fixed order. Each call gets a whole list and a
                // type number matching the numbers used when the items were created: line types 0
                // and 1, then point types 2, 0 and 1.
                sbKmlText.AppendLine(goog_map.CREATE_LINE(arlSourcePoints, collMapStr, 0));
                sbKmlText.AppendLine(goog_map.CREATE_LINE(arlSourcePoints, collMapStr, 1));
                sbKmlText.AppendLine(goog_map.CREATE_POINT(alSourcePoints, collMapStr, 2, ""));
                sbKmlText.AppendLine(goog_map.CREATE_POINT(alSourcePoints, collMapStr, 0, ""));
                sbKmlText.AppendLine(goog_map.CREATE_POINT(alSourcePoints, collMapStr, 1, ""));
                sbKmlText.AppendLine("  </Document>");
                sbKmlText.AppendLine("</kml>");
                // Cleanup runs in its own try, and any exception here is ignored, so the finished
                // KML is still returned.
                try
                {
                    // dtAur is disposed only when NEW_ANG_DT was called at the start.
                    if (drawnit)
                        auroraMapping.dtAur.Dispose();
                    var fmm = new MemoryManagement();
                    fmm.FlushMemory(0);
                }
                catch (Exception exflush) { }
                return sbKmlText;
            }
            catch (Exception ex22)
            {
                // Logs the exception text through ERR_HND and returns an empty StringBuilder, so
                // the caller receives no KML rather than an exception, and any items already
                // collected are dropped.
                var ERR = new ERROR_THINGS();
                ERR.ERR_HND("clsMapping.DRAW_ES_FROM_HARDDISK_DB(" + ex22.ToString() + ")");
                return new StringBuilder();
            }
        }
    }
}
