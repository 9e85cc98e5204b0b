/*
 * Writes KML files that show this program's map data in Google Earth. CREATE_GOOGLE_OVERLAY and
 * CREATE_DXCC_FILES build lists of line and point records from shared mapping tables.
 * CREATE_GOOGLE_FILES takes such lists from the caller instead. All three wrap their lists in a
 * KML Document, using CREATE_LINE and CREATE_POINT to render the Placemarks, and write the result
 * into the folder in collMapStr.txtGooglePath. File names are the map's MapNode1 with spaces
 * replaced by underscores, plus a fixed suffix, so each map type gets its own files. Each public
 * method catches every exception, logs it through ERROR_THINGS.ERR_HND, and returns normally, with
 * false or an empty string where there is a return value.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Text;

namespace Live_MUF
{
    public class GOOGLE_MAP
    {
        /// <summary>
        /// Supplies centre-location parsing for the overlay and grid locators for point
        /// descriptions.
        /// </summary>
        private clsLiveMufCalcs clsMUF_CALCS = new clsLiveMufCalcs();
        /// <summary>
        /// Does all file writing and the colour-to-KML-hex conversion used in every Style element.
        /// </summary>
        private FILE_THINGS clsFILE_THINGS = new FILE_THINGS();

        /// <summary>
        /// Writes the static "_OVERLAY.kml" file of country, coastline, island and state borders
        /// around the map centre. It only needs calling again when the map definition changes.
        /// </summary>
        public void CREATE_GOOGLE_OVERLAY(clsMapping.MUF_MAPPING collMapStr, clsMapping.Map_Type clsMap_Type)
        {
            //
            // ####################################################################################
            // create a map overlay, for when the map definition changes
            // ####################################################################################
            //
            try
            {
                // READ_MAP_DETAIL turns the raw shared border arrays into segment records for the
                // current map settings.
                READ_MAP_DETAIL clsREAD_MAP_DETAIL = new READ_MAP_DETAIL();
                StringBuilder strOUTP = new StringBuilder();
                ArrayList arrLINES = new ArrayList();

                // Every layer is read the same way, with "1", the centre latitude and longitude
                // parsed from strCentreLoc, the map settings and 500. Only the source array
                // changes from one layer to the next.
                var arrCOUNTRIES_READ = clsREAD_MAP_DETAIL.CREATE_MAP_DETAIL_ARRAY_DATA("1", ref Live_MUF.SHARED_MAPPING.clsMappingData.arrMapCOUNTRY, this.clsMUF_CALCS.CALCULATE_LATITUDE(collMapStr.strCentreLoc), this.clsMUF_CALCS.CALCULATE_LONGITUDE(collMapStr.strCentreLoc), collMapStr, 500);
                var arrCOASTLINE_READ = clsREAD_MAP_DETAIL.CREATE_MAP_DETAIL_ARRAY_DATA("1", ref Live_MUF.SHARED_MAPPING.clsMappingData.arrMapCOAST, this.clsMUF_CALCS.CALCULATE_LATITUDE(collMapStr.strCentreLoc), this.clsMUF_CALCS.CALCULATE_LONGITUDE(collMapStr.strCentreLoc), collMapStr, 500);
                var arrISLAND_READ = clsREAD_MAP_DETAIL.CREATE_MAP_DETAIL_ARRAY_DATA("1", ref Live_MUF.SHARED_MAPPING.clsMappingData.arrMapISLAND, this.clsMUF_CALCS.CALCULATE_LATITUDE(collMapStr.strCentreLoc), this.clsMUF_CALCS.CALCULATE_LONGITUDE(collMapStr.strCentreLoc), collMapStr, 500);
                var arrSTATE_READ = clsREAD_MAP_DETAIL.CREATE_MAP_DETAIL_ARRAY_DATA("1", ref Live_MUF.SHARED_MAPPING.clsMappingData.arrMapSTATE, this.clsMUF_CALCS.CALCULATE_LATITUDE(collMapStr.strCentreLoc), this.clsMUF_CALCS.CALCULATE_LONGITUDE(collMapStr.strCentreLoc), collMapStr, 500);

                //create line collection
                foreach (READ_MAP_DETAIL.LINE_DATA_POINTS collLine in arrCOUNTRIES_READ)
                {
                    arrLINES.Add(new DRAWING_SPOTS_FROM_DB.LINES(0, collLine.linecolour, collLine.lat1, collLine.lon1, collLine.lat2, collLine.lon2, collLine.lat3, collLine.lon3, 0.0d, 0.0d, 0.0d, 0.0d, "", collMapStr.cboLineWidth));
                }
                foreach (READ_MAP_DETAIL.LINE_DATA_POINTS collLine in arrCOASTLINE_READ)
                {
                    arrLINES.Add(new DRAWING_SPOTS_FROM_DB.LINES(0, collLine.linecolour, collLine.lat1, collLine.lon1, collLine.lat2, collLine.lon2, collLine.lat3, collLine.lon3, 0.0d, 0.0d, 0.0d, 0.0d, "", collMapStr.cboLineWidth));
                }
                foreach (READ_MAP_DETAIL.LINE_DATA_POINTS collLine in arrISLAND_READ)
                {
                    arrLINES.Add(new DRAWING_SPOTS_FROM_DB.LINES(0, collLine.linecolour, collLine.lat1, collLine.lon1, collLine.lat2, collLine.lon2, collLine.lat3, collLine.lon3, 0.0d, 0.0d, 0.0d, 0.0d, "", collMapStr.cboLineWidth));
                }
                foreach (READ_MAP_DETAIL.LINE_DATA_POINTS collLine in arrSTATE_READ)
                {
                    arrLINES.Add(new DRAWING_SPOTS_FROM_DB.LINES(0, collLine.linecolour, collLine.lat1, collLine.lon1, collLine.lat2, collLine.lon2, collLine.lat3, collLine.lon3, 0.0d, 0.0d, 0.0d, 0.0d, "", collMapStr.cboLineWidth));
                }

                strOUTP = new StringBuilder();
                // Convert.ToChar(34) is the double-quote character. It supplies the quotes around
                // the XML attribute values.
                strOUTP.AppendLine("<?xml version=" + Convert.ToChar(34).ToString() + "1.0" + Convert.ToChar(34).ToString() + " encoding=" + Convert.ToChar(34).ToString() + "UTF-8" + Convert.ToChar(34).ToString() + "?>");
                strOUTP.AppendLine("<kml xmlns=" + Convert.ToChar(34).ToString() + "http://earth.google.com/kml/2.2" + Convert.ToChar(34).ToString() + ">");
                strOUTP.AppendLine("  <Document>");
                // THIS IS THE LINE STUFF.
                strOUTP.Append(this.CREATE_LINE(arrLINES, collMapStr, 0));
                // The Document and kml elements are closed by hand, so every Append between the
                // opening and closing tags must produce whole Placemarks.
                strOUTP.AppendLine("  </Document>");
                strOUTP.AppendLine("</kml>");
                // txtGooglePath is joined directly to the file name, so it must already end with a
                // directory separator. For example, MapNode1 "North America" becomes
                // "North_America_OVERLAY.kml". The last argument is false, the same as for every
                // other write in this class.
                this.clsFILE_THINGS.WRITE_TEXT_FILE(collMapStr.txtGooglePath + clsMap_Type.MapNode1.Replace(" ", "_") + "_OVERLAY.kml", strOUTP.ToString(), false);

            }
            catch (Exception ex)
            {
                var clsER = new ERROR_THINGS();
                clsER.ERR_HND("GOOGLE_MAP.CREATE_GOOGLE_OVERLAY(" + ex.ToString() + ")");
            }

        }

        /// <summary>
        /// Writes one white point of type 5 per prefix-table row. In region mode the file is
        /// "_DXCC_region.kml" and has one point per row. Otherwise the file is "_DXCC.kml" and has
        /// one point per run of rows that share a prefix.
        /// </summary>
        public void CREATE_DXCC_FILES(clsMapping.MUF_MAPPING collMapStr, clsMapping.Map_Type clsMap_Type, bool regions)
        {
            //
            // ####################################################################################
            // create dxcc or region files, for when we want to add lots of extra points to the map
            // ####################################################################################
            //
            //CHECKED OK
            try
            {
                // x walks the rows of the two-dimensional shared prefix table. Columns used: 0
                // prefix, 1 and 2 coordinates, 3 name, 5 ITU zone, 6 CQ zone, 7 continent, 10
                // region, 11 time zone, 12 region label.
                int x = 0;
                var arrPrefixes = Live_MUF.SHARED_MAPPING.clsMappingData.arrPrefixes;
                // Holds the prefix of the last row that produced a point. Only non-region mode
                // reads it, to skip rows that repeat the previous prefix.
                var strLast_dxcc = "PANTIES";
                var arrDXCC = new ArrayList();
                var strOUTP = new StringBuilder();
                var strINFO = "";

                // GetUpperBound(0) is the last row index, so the loop can visit every row unless
                // it breaks earlier.
                while (x <= arrPrefixes.GetUpperBound(0))
                {
                    // The scan ends at the first row whose latitude column is not numeric, unless
                    // that row's prefix is "Q". Rows after that point are never read.
                    if (!NUMBER_THINGS.IS_NUMBER(arrPrefixes[x, 1]) && arrPrefixes[x, 0] != "Q")
                    {
                        break;
                    }
                    // A row makes a point only if its prefix is not "Q" and its name does not
                    // contain "deleted" in any letter case. In non-region mode the prefix must
                    // also differ from the previous point's prefix. For example, rows with
                    // prefixes K, K, VE give two points, K and VE.
                    if (arrPrefixes[x, 0] != "Q" & arrPrefixes[x, 3].ToLower().IndexOf("deleted") == -1 && ((regions) || (!regions & arrPrefixes[x, 0] != strLast_dxcc)))
                    {
                        strLast_dxcc = arrPrefixes[x, 0];
                        // The info text lines are joined with CR/LF: name and prefix, ITU and CQ
                        // zones, the region in region mode, then continent and time zone.
                        strINFO = arrPrefixes[x, 3] + " (" + arrPrefixes[x, 0] + ")" + STRING_THINGS.GetVb_CrLf;
                        strINFO = strINFO + "ITU: " + arrPrefixes[x, 5] + ", CQ Zone: " + arrPrefixes[x, 6] + STRING_THINGS.GetVb_CrLf;
                        if (regions)
                        {
                            strINFO = strINFO + "Region: " + arrPrefixes[x, 10] + STRING_THINGS.GetVb_CrLf;
                        }
                        strINFO = strINFO + "Continent: " + arrPrefixes[x, 7] + ", Time zone: " + arrPrefixes[x, 11];
                        // Escapes the XML special characters here, because CREATE_POINT puts INFO
                        // into the description without escaping it.
                        strINFO = System.Security.SecurityElement.Escape(strINFO);
                        if (regions)
                        {
                            // Latitude and longitude are stored in thousandths of a degree.
                            // Dividing by 1000 and multiplying by pi/180 gives radians, the unit
                            // CREATE_POINT converts back from. For example, 51500 becomes 51.5
                            // degrees, about 0.8988 rad. In region mode the point name comes from
                            // column 12.
                            arrDXCC.Add(new DRAWING_SPOTS_FROM_DB.CENTRE_POINTS(5, Convert.ToDouble(arrPrefixes[x, 1]) / 1000.0d * 0.017453292519943295d, Convert.ToDouble(arrPrefixes[x, 2]) / 1000.0d * 0.017453292519943295d, Color.White, collMapStr.intZoomLevel, 0, 0, 0.0d, 0.0d, collMapStr.intPointSize, 0.0d, 0.0d, 0.0d, strINFO, arrPrefixes[x, 12]));
                        }
                        else
                        {
                            // Identical to the region branch except that the point is named by its
                            // prefix in column 0.
                            arrDXCC.Add(new DRAWING_SPOTS_FROM_DB.CENTRE_POINTS(5, Convert.ToDouble(arrPrefixes[x, 1]) / 1000.0d * 0.017453292519943295d, Convert.ToDouble(arrPrefixes[x, 2]) / 1000.0d * 0.017453292519943295d, Color.White, collMapStr.intZoomLevel, 0, 0, 0.0d, 0.0d, collMapStr.intPointSize, 0.0d, 0.0d, 0.0d, strINFO, arrPrefixes[x, 0]));
                        }
                    }
                    x = x + 1;
                }
                strOUTP = new StringBuilder();
                strOUTP.AppendLine("<?xml version=" + Convert.ToChar(34).ToString() + "1.0" + Convert.ToChar(34).ToString() + " encoding=" + Convert.ToChar(34).ToString() + "UTF-8" + Convert.ToChar(34).ToString() + "?>");
                strOUTP.AppendLine("<kml xmlns=" + Convert.ToChar(34).ToString() + "http://earth.google.com/kml/2.2" + Convert.ToChar(34).ToString() + ">");
                strOUTP.AppendLine("  <Document>");

                // Passes point type 5 and a non-empty name, so CREATE_POINT writes a name element
                // from each point's cpName. Any non-empty string would have the same effect.
                strOUTP.Append(this.CREATE_POINT(arrDXCC, collMapStr, 5, "ppp"));

                strOUTP.AppendLine("  </Document>");
                strOUTP.AppendLine("</kml>");

                // The two modes write to different files, so both can exist for one map.
                if (regions)
                {
                    this.clsFILE_THINGS.WRITE_TEXT_FILE(collMapStr.txtGooglePath + clsMap_Type.MapNode1.Replace(" ", "_") + "_DXCC_region.kml", strOUTP.ToString(), false);
                }
                else
                {
                    this.clsFILE_THINGS.WRITE_TEXT_FILE(collMapStr.txtGooglePath + clsMap_Type.MapNode1.Replace(" ", "_") + "_DXCC.kml", strOUTP.ToString(), false);
                }
            }
            catch (Exception ex)
            {
                var clsER = new ERROR_THINGS();
                clsER.ERR_HND("GOOGLE_MAP.CREATE_DXCC_FILES(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Writes two files. "_main.kml" is a NetworkLink wrapper that Google Earth reloads on a
        /// timer. "_data.kml" holds the current lines and points and is rewritten on every call.
        /// Returns true when both steps finish, and false after logging any exception.
        /// </summary>
        public bool CREATE_GOOGLE_FILES(clsMapping.MUF_MAPPING collMapStr, ArrayList arrCentre, ArrayList arrLines, clsMapping.Map_Type clsMap_Type)
        {
            //
            // ####################################################################################
            // create the google file
            // ####################################################################################
            //
            //CHECKED OK

            try
            {
                StringBuilder strOUTP = new StringBuilder();
                strOUTP.AppendLine("<?xml version=" + Convert.ToChar(34).ToString() + "1.0" + Convert.ToChar(34).ToString() + " encoding=" + Convert.ToChar(34).ToString() + "UTF-8" + Convert.ToChar(34).ToString() + "?>");
                strOUTP.AppendLine("<kml xmlns=" + Convert.ToChar(34).ToString() + "http://earth.google.com/kml/2.2" + Convert.ToChar(34).ToString() + ">");
                strOUTP.AppendLine("  <Folder>");
                strOUTP.AppendLine("    <name>Live MUF Network file</name>");
                strOUTP.AppendLine("      <NetworkLink>");
                strOUTP.AppendLine("       <visibility>1</visibility>");
                strOUTP.AppendLine("       <open>1</open>");
                // strMapTitle is inserted without XML escaping.
                strOUTP.AppendLine("        <name>" + clsMap_Type.strMapTitle + "</name>");
                strOUTP.AppendLine("        <description>Live MUF data</description>");
                strOUTP.AppendLine("        <flyToView>0</flyToView>");
                strOUTP.AppendLine("          <Link>");
                strOUTP.AppendLine("            <refreshMode>onInterval</refreshMode>");
                // KML refreshInterval is in seconds, so cboGoogleRefresh sets how often the data
                // file is reloaded while the main file is open.
                strOUTP.AppendLine("            <refreshInterval>" + collMapStr.cboGoogleRefresh.ToString() + "</refreshInterval>");
                // The href is relative, so the data file must sit in the same folder as the main
                // file. Both are written under txtGooglePath, which keeps them together.
                strOUTP.AppendLine("        \t<href>" + clsMap_Type.MapNode1.Replace(" ", "_") + "_data.kml</href>");
                strOUTP.AppendLine("          </Link>");
                strOUTP.AppendLine("      </NetworkLink>");
                strOUTP.AppendLine("  </Folder>");
                strOUTP.AppendLine("</kml>");
                // The main file is written only when it is missing. Changes to the title or the
                // refresh interval only reach it after the existing file is deleted.
                if (!File.Exists(collMapStr.txtGooglePath + clsMap_Type.MapNode1.Replace(" ", "_") + "_main.kml"))
                {
                    this.clsFILE_THINGS.WRITE_TEXT_FILE(collMapStr.txtGooglePath + clsMap_Type.MapNode1.Replace(" ", "_") + "_main.kml", strOUTP.ToString(), false);
                }

                strOUTP = new StringBuilder();
                strOUTP.AppendLine("<?xml version=" + Convert.ToChar(34).ToString() + "1.0" + Convert.ToChar(34).ToString() + " encoding=" + Convert.ToChar(34).ToString() + "UTF-8" + Convert.ToChar(34).ToString() + "?>");
                strOUTP.AppendLine("<kml xmlns=" + Convert.ToChar(34).ToString() + "http://earth.google.com/kml/2.2" + Convert.ToChar(34).ToString() + ">");
                strOUTP.AppendLine("  <Document>");
                // THIS IS THE LINE STUFF.
                strOUTP.AppendLine(this.CREATE_LINE(arrLines, collMapStr, 0));
                strOUTP.AppendLine(this.CREATE_LINE(arrLines, collMapStr, 1));
                strOUTP.AppendLine(this.CREATE_POINT(arrCentre, collMapStr, 2));
                strOUTP.AppendLine(this.CREATE_POINT(arrCentre, collMapStr, 0));
                strOUTP.AppendLine(this.CREATE_POINT(arrCentre, collMapStr, 1));
                strOUTP.AppendLine("  </Document>");
                strOUTP.AppendLine("</kml>");
                // The data file is overwritten on every call, whether or not the main file was
                // written just now.
                this.clsFILE_THINGS.WRITE_TEXT_FILE(collMapStr.txtGooglePath + clsMap_Type.MapNode1.Replace(" ", "_") + "_data.kml", strOUTP.ToString(), false);
                return true;
            }
            catch (Exception ex)
            {
                var clsER = new ERROR_THINGS();
                clsER.ERR_HND("GOOGLE_MAP.CREATE_GOOGLE_FILES(" + ex.ToString() + ")");
                return false;
            }
        }

        /// <summary>
        /// Returns the Placemark text for every record in arrLines whose line_type equals pType, or
        /// an empty string if there are none. The result is not a full document, so callers must
        /// wrap it in Document and kml elements.
        /// </summary>
        public string CREATE_LINE(ArrayList arrLines, clsMapping.MUF_MAPPING collMapStr, int pType)
        {
            //
            // ####################################################################################
            // create the line for the google file
            // ####################################################################################
            //
            //CHECKED OK

            try
            {
                var strOUTPU = new StringBuilder();

                // The foreach casts each element to DRAWING_SPOTS_FROM_DB.LINES. An element of
                // another type throws, and the exception handler then returns an empty string for
                // the whole call.
                foreach (DRAWING_SPOTS_FROM_DB.LINES collLine in arrLines)
                {
                    if (collLine.line_type == pType)
                    {
                        strOUTPU.AppendLine("");
                        strOUTPU.AppendLine("    <Placemark>");
                        // INFO goes into the description as is. Callers that need escaping must do
                        // it before calling.
                        strOUTPU.AppendLine("      <description>" + collLine.INFO + "</description>");
                        strOUTPU.AppendLine("      <visibility>1</visibility>");
                        // The pen width is converted to a whole number with Convert.ToInt32.
                        strOUTPU.AppendLine("      <Style><LineStyle><color>" + this.clsFILE_THINGS.GET_HEX_COLOUR(collLine.pencolour, "ff") + "</color><width>" + Convert.ToInt32(collLine.PenWidth).ToString() + "</width></LineStyle></Style>");
                        strOUTPU.AppendLine("      <LineString>");
                        strOUTPU.AppendLine("          <open>1</open>");
                        strOUTPU.AppendLine("          <tessellate>1</tessellate>");
                        strOUTPU.AppendLine("          <extrude>0</extrude>");
                        // chkGoogleElevate chooses relativeToGround, so the line rises above the
                        // ground. Otherwise the line is drawn flat on the surface.
                        if (collMapStr.chkGoogleElevate)
                        {
                            strOUTPU.AppendLine("          <altitudeMode>relativeToGround</altitudeMode>");
                        }
                        else
                        {
                            strOUTPU.AppendLine("          <altitudeMode>clamptoground</altitudeMode>");
                        }
                        strOUTPU.AppendLine("          <coordinates>");
                        // Coordinates are in radians; multiplying by 180/pi gives the degrees KML
                        // expects, written as longitude, latitude, altitude. Replacing commas with
                        // periods keeps the decimal point correct in cultures that write decimals
                        // with a comma. The path runs from endpoint 1 at 110 up to point 2 at
                        // cboLayerHeight times 1000, rounded to a whole number. For example, 300
                        // gives 300000.
                        strOUTPU.AppendLine("\t\t" + (collLine.lon1 * 57.29577951308232d).ToString().Replace(",", ".") + "," + (collLine.lat1 * 57.29577951308232d).ToString().Replace(",", ".") + ",110 " + (collLine.lon2 * 57.29577951308232d).ToString().Replace(",", ".") + "," + (collLine.lat2 * 57.29577951308232d).ToString().Replace(",", ".") + "," + Convert.ToInt32(collMapStr.cboLayerHeight * 1000.0d).ToString());
                        // Point 2 appears again here, then the path goes down to endpoint 3 at
                        // 110. The result is a tent shape through the reflection point at layer
                        // height.
                        strOUTPU.AppendLine("\t\t" + (collLine.lon2 * 57.29577951308232d).ToString().Replace(",", ".") + "," + (collLine.lat2 * 57.29577951308232d).ToString().Replace(",", ".") + "," + Convert.ToInt32(collMapStr.cboLayerHeight * 1000.0d).ToString() + " " + (collLine.lon3 * 57.29577951308232d).ToString().Replace(",", ".") + "," + (collLine.lat3 * 57.29577951308232d).ToString().Replace(",", ".") + ",110");
                        strOUTPU.AppendLine("          </coordinates>");
                        strOUTPU.AppendLine("      </LineString>");
                        strOUTPU.AppendLine("     </Placemark>");
                    }
                }
                return strOUTPU.ToString();
            }
            catch (Exception ex)
            {
                var clsER = new ERROR_THINGS();
                clsER.ERR_HND("GOOGLE_MAP.CREATE_POINT(" + ex.ToString() + ")");
                return "";
            }
        }

        /// <summary>
        /// Returns the Placemark text for every record in arrCentre whose point_type equals pType.
        /// Types 1 and 5 get special names and styles. A non-empty pName only acts as a switch for
        /// type 5 names; its value is never written out.
        /// </summary>
        public string CREATE_POINT(ArrayList arrCentre, clsMapping.MUF_MAPPING collMapStr, int pType, string pName = "")
        {
            //
            // ####################################################################################
            // create the point for the google file
            // ####################################################################################
            //
            //CHECKED OK

            try
            {
                var strOUTPU = new StringBuilder();
                var strLocator = "";

                foreach (DRAWING_SPOTS_FROM_DB.CENTRE_POINTS collPoint in arrCentre)
                {
                    if (collPoint.point_type == pType)
                    {

                        // Builds a grid locator from the point's radian coordinates with the
                        // argument 6. The locator is shown in parentheses at the start of the
                        // description.
                        strLocator = this.clsMUF_CALCS.CALCULATE_LOCATOR(collPoint.lat1, collPoint.lon1, 6);
                        strOUTPU.AppendLine("");
                        strOUTPU.AppendLine("    <Placemark>");
                        // Type 1 points are labelled with their MUF rounded to whole units, but
                        // only when chkMufAtCentreLoc is set and the MUF is above cboDxLineMUF.
                        // When that check fails, the FOT label is tried next under the same MUF
                        // threshold. Other points get no name element.
                        if (pType == 1 & collMapStr.chkMufAtCentreLoc & collPoint.MUF > collMapStr.cboDxLineMUF)
                        {
                            strOUTPU.AppendLine("      <name>" + Math.Round(collPoint.MUF, 0).ToString() + "</name>");
                        }
                        else if ((pType == 1) & collMapStr.chkFOTAtCentreLoc & collPoint.MUF > collMapStr.cboDxLineMUF)
                        {
                            strOUTPU.AppendLine("      <name>FOT: " + Math.Round(collPoint.FOT, 0).ToString() + "</name>");
                        }
                        else if ((pType == 5) & pName.Length > 0)
                        {
                            // cpName is XML-escaped here, but INFO below is not.
                            strOUTPU.AppendLine("      <name>" + System.Security.SecurityElement.Escape(collPoint.cpName) + "</name>");
                        }

                        strOUTPU.AppendLine("      <description>(" + strLocator + ") " + collPoint.INFO + "</description>");
                        // Type 5 points use the default icon at scale 1.2. Other points use a
                        // small custom icon when chkGoogleExtraIcon is set, or the default icon at
                        // 0.7 otherwise. All styles tint the icon with pencolor.
                        if (pType == 5)
                        {
                            strOUTPU.AppendLine("      <Style><IconStyle><scale>1.2</scale><color>" + this.clsFILE_THINGS.GET_HEX_COLOUR(collPoint.pencolor, "ff") + "</color></IconStyle></Style>");
                        }
                        else if (collMapStr.chkGoogleExtraIcon == true)
                        {
                            // The icon image is loaded over http from the host in
                            // ERROR_THINGS.NEW_WEB_ADDR, so Google Earth needs network access to
                            // show it.
                            strOUTPU.AppendLine("      <Style><IconStyle><scale>0.3</scale><color>" + this.clsFILE_THINGS.GET_HEX_COLOUR(collPoint.pencolor, "ff") + "</color><Icon><href>http://" + ERROR_THINGS.NEW_WEB_ADDR + "/images/google/p.png</href></Icon></IconStyle></Style>");
                        }
                        else
                        {
                            strOUTPU.AppendLine("      <Style><IconStyle><scale>0.7</scale><color>" + this.clsFILE_THINGS.GET_HEX_COLOUR(collPoint.pencolor, "ff") + "</color></IconStyle></Style>");
                        }
                        strOUTPU.AppendLine("       <Point>");

                        // Only type 1 points are raised to the layer height, scaled by 1000 as in
                        // CREATE_LINE. All other types, and type 1 when elevation is off, sit on
                        // the ground at altitude 0.
                        if (pType == 1 & collMapStr.chkGoogleElevate == true)
                        {
                            strOUTPU.AppendLine("      <altitudeMode>relativeToGround</altitudeMode>");
                            strOUTPU.AppendLine("\t\t <coordinates>" + (collPoint.lon1 * 57.29577951308232d).ToString().Replace(",", ".") + "," + (collPoint.lat1 * 57.29577951308232d).ToString().Replace(",", ".") + "," + Convert.ToInt32(collMapStr.cboLayerHeight * 1000.0d).ToString() + "</coordinates>");
                        }
                        else
                        {
                            strOUTPU.AppendLine("      <altitudeMode>clamptoground</altitudeMode>");
                            // Degrees come from radians times 180/pi, and commas are replaced with
                            // periods as in CREATE_LINE.
                            strOUTPU.AppendLine("\t\t <coordinates>" + (collPoint.lon1 * 57.29577951308232d).ToString().Replace(",", ".") + "," + (collPoint.lat1 * 57.29577951308232d).ToString().Replace(",", ".") + ",0</coordinates>");
                        }
                        strOUTPU.AppendLine("\t    </Point>");
                        strOUTPU.AppendLine("    </Placemark>");
                    }
                }
                return strOUTPU.ToString();
            }
            catch (Exception ex)
            {
                // On any exception the error is logged and an empty string is returned. The caller
                // still writes its file, just without these points.
                var clsER = new ERROR_THINGS();
                clsER.ERR_HND("GOOGLE_MAP.CREATE_POINT(" + ex.ToString() + ")");
                return "";
            }
        }
    }
}
