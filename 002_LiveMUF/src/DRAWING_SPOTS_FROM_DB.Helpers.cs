/*
 * Builds SQL locator filters, finds the stored spot nearest a given locator, and draws range
 * circles on the map for the partial DRAWING_SPOTS_FROM_DB class.
 * GRAB_NEAREST_LOCATOR_FROM_HARDDISK_DB rewrites the caller's query by swapping its ORDER BY for a
 * clause from GET_LOC_BOX. That clause comes from walking round the square with LATLON_FIX and
 * listing the square and its neighbours as LIKE patterns. The method then reads the rows, keeps a
 * close row under a distance limit, formats it as text and writes its date back into the shared
 * MUF_MAPPING settings. CREATE_POTENTIAL_CIRCLES reads colours, radii and flags from that same
 * settings object and draws great-circle rings. The three nested classes only carry point and line
 * data.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Runtime.InteropServices;
using System.Linq;
using static Live_MUF.ES_THINGS;

namespace Live_MUF
{
/// <summary>
	/// Summary description for clsDrawingSpotsDB.
	/// </summary>
	public partial class DRAWING_SPOTS_FROM_DB
	{

        /// <summary>
        /// Both fields are read from USER_THINGS.GetUserDetail once per instance, when the object
        /// is created, not on each call.
        /// </summary>
        USER_THINGS.User_Details clsUserDetail = USER_THINGS.GetUserDetail;
        private bool is_linux = USER_THINGS.GetUserDetail.mono_linux;
		public DRAWING_SPOTS_FROM_DB()
		{
		}
	
		#region "Generic functions"

        /// <summary>
        /// Returns an SQL fragment of the form "and ( f like 'x%' OR ... ) ORDER BY" that replaces
        /// the text ORDER BY in a query. This narrows the query to the locator and its eight
        /// neighbours while keeping its sort. LocPos and LocLen pick the part of each computed
        /// locator to match, and startchar is put before it in the pattern. blnFAI chooses the
        /// single column fieldname instead of the pair fieldname1/fieldname2. Any exception,
        /// including a Substring past the end of a short locator, returns strReplace and so leaves
        /// the caller's query unchanged.
        /// </summary>
        private string GET_LOC_BOX(string loc, string fieldname, string strReplace, bool blnFAI, int LocLen, int LocPos, string startchar)
        {
            try
            {
                Live_MUF.clsLiveMufCalcs clsLiveMUF = new Live_MUF.clsLiveMufCalcs();
                string strM = null;
                double[] latlon = new double[2];
                string[] locCorner = new string[9];
                int Zero = 0;
                // With LocLen 1 the loop below starts at index 8, so only the last computed
                // locator becomes a condition; otherwise all nine entries are used.
                if (LocLen == 1) Zero = 8;

                locCorner[0] = loc;
                // Latitude and longitude are in radians here: LATLON_FIX wraps longitude at
                // Math.PI and latitude at Math.PI / 2, and the steps below are pi/180 (one degree)
                // for latitude and twice that for longitude.
                latlon[0] = clsLiveMUF.CALCULATE_LATITUDE(loc);
                latlon[1] = clsLiveMUF.CALCULATE_LONGITUDE(loc);

                // The walk goes clockwise from the start. A +1 degree latitude step gives entry 1
                // (north), then +2 degrees longitude gives 2 (north-east). Two latitude steps down
                // give 3 (east) and 4 (south-east), two longitude steps back give 5 (south) and 6
                // (south-west), and two latitude steps up give 7 (west) and 8 (north-west). Each
                // step builds on the previous position, so the order of these lines matters.
                latlon[0] = LATLON_FIX(latlon[0], 0.017453292519943295, false, true);
                locCorner[1] = clsLiveMUF.CALCULATE_LOCATOR(latlon[0], latlon[1], 6);

                latlon[1] = LATLON_FIX(latlon[1], 0.03490658503988659, true, true);
                locCorner[2] = clsLiveMUF.CALCULATE_LOCATOR(latlon[0], latlon[1], 6);

                latlon[0] = LATLON_FIX(latlon[0], 0.017453292519943295, false, false);
                locCorner[3] = clsLiveMUF.CALCULATE_LOCATOR(latlon[0], latlon[1], 6);

                latlon[0] = LATLON_FIX(latlon[0], 0.017453292519943295, false, false);
                locCorner[4] = clsLiveMUF.CALCULATE_LOCATOR(latlon[0], latlon[1], 6);

                latlon[1] = LATLON_FIX(latlon[1], 0.03490658503988659, true, false);
                locCorner[5] = clsLiveMUF.CALCULATE_LOCATOR(latlon[0], latlon[1], 6);

                latlon[1] = LATLON_FIX(latlon[1], 0.03490658503988659, true, false);
                locCorner[6] = clsLiveMUF.CALCULATE_LOCATOR(latlon[0], latlon[1], 6);

                latlon[0] = LATLON_FIX(latlon[0], 0.017453292519943295, false, true);
                locCorner[7] = clsLiveMUF.CALCULATE_LOCATOR(latlon[0], latlon[1], 6);

                latlon[0] = LATLON_FIX(latlon[0], 0.017453292519943295, false, true);
                locCorner[8] = clsLiveMUF.CALCULATE_LOCATOR(latlon[0], latlon[1], 6);


                // The opening "and (" is joined onto whatever precedes ORDER BY in the caller's
                // query, so that query needs a WHERE clause already; GetVb_CrLf puts each
                // condition on its own line.
                strM = "and (" + STRING_THINGS.GetVb_CrLf;
                int I = 0;
                for (I = Zero; I <= 8; I++)
                {
                    // Doubling single quotes keeps a quote in the locator from ending the SQL
                    // string literal. Example: with LocPos 0, LocLen 4 and an empty startchar, a
                    // locator "JO01AB" gives "JO01" and, in single-column mode, the condition
                    // CentreLoc like 'JO01%'.
                    string locPart = locCorner[I].Substring(LocPos, LocLen).Replace("'", "''");
                    // Every condition but the last ends in OR, so the final one closes the list
                    // without a dangling operator.
                    if (I == 8)
                    {
                        //last one - no or or and
                        if (blnFAI)
                        {
                            strM += " " + fieldname + " like '" + startchar + locPart + "%'" + STRING_THINGS.GetVb_CrLf;
                        }
                        else
                        {
                            // In pair mode a row matches if either numbered column starts with the
                            // pattern.
                            strM += " " + fieldname + "1 like '" + startchar + locPart + "%' or " + fieldname + "2 like '" + startchar + locPart + "%'" + STRING_THINGS.GetVb_CrLf;
                        }
                    }
                    else
                    {
                        if (blnFAI)
                        {
                            strM += " " + fieldname + " like '" + startchar + locPart + "%' OR " + STRING_THINGS.GetVb_CrLf;
                        }
                        else
                        {
                            strM += " " + fieldname + "1 like '" + startchar + locPart + "%' or " + fieldname + "2 like '" + startchar + locPart + "%' OR " + STRING_THINGS.GetVb_CrLf;
                        }
                    }
                }
                // Appending ORDER BY restores the text the caller replaced, so the original sort
                // still follows the filter.
                return strM + ") ORDER BY";
            }
            catch
            {
                return strReplace;
            }
        }
		
		/// <summary>
		/// Moves an angle in radians by myVal, up when isAdd is true and down otherwise. It then
		/// wraps the result against a limit of Math.PI for longitude or Math.PI / 2 for latitude.
		/// GET_LOC_BOX uses it to step from square to square; any exception returns the value as it
		/// stands.
		/// </summary>
		private double LATLON_FIX(double myLatLon, double myVal, bool isLon, bool isAdd)
		{
			try
			{
				double Rad360 = Math.PI;
				if (isLon == false)
				{
					Rad360 = Rad360 / 2;
				}
				if (isAdd == true)
				{
					myLatLon = myLatLon + myVal;
				}
				else
				{
					myLatLon = myLatLon - myVal;
				}
				// A value above the limit has the limit taken off once; only one pass is made.
				if (myLatLon > Rad360)
				{
					myLatLon = myLatLon - Rad360;
				}
				else if (myLatLon < -Rad360)
				{
					if (isLon == false)
					{
						myLatLon = (-Rad360) + (myLatLon + Rad360);
					}
					else
					{
						// Longitude below -pi gets a full turn added. Example: -3.13 minus 0.0349
						// is -3.1649, below -3.1416, so 2*pi is added, giving about 3.1183.
						myLatLon = myLatLon + (2 * Rad360);
					}
				}
				return myLatLon;
			}
			catch
			{
				return myLatLon;
			}
		}
		
		/// <summary>
		/// Runs the caller's search narrowed to spot_Loc and its neighbouring squares, then scans
		/// the rows for one near spot_Loc. It returns a text description of that row, or an empty
		/// string when nothing is in range or a step fails. collMapStr supplies the base query and
		/// options and receives strDateString, the chosen row's date. That field is cleared first,
		/// so a miss leaves it empty. typeSearch selects between ES (the default), FAI and a
		/// plain-spot text form.
		/// </summary>
		public string GRAB_NEAREST_LOCATOR_FROM_HARDDISK_DB(string spot_Loc, ref clsMapping.MUF_MAPPING collMapStr, string typeSearch = "ES")
		{
			try
			{
				
				ADO_SQL_STRING clsADO = new ADO_SQL_STRING();
                Live_MUF.clsLiveMufCalcs clsLiveMUF = new Live_MUF.clsLiveMufCalcs();
                Filters_And_Prop clsFilters = new Filters_And_Prop();
                DXCC_ETC clsDXCC = new DXCC_ETC();
				double Distance = 0;
                double Dist2 = 0;
                string strRet = "";
				// Distance limit in the units CALCULATE_QRB returns. A row is taken only if it is
				// closer than this, and in most branches the limit then drops to that row's
				// distance, so later rows must be closer still.
				double QRB_Final = 150;
				int  qrb=0; 
				collMapStr.strDateString = "";
				DataTableReader objSrcReader =null;
                DXCC_ETC.DXCC_INFO spotDxcc = default(DXCC_ETC.DXCC_INFO);
                DXCC_ETC.DXCC_INFO workingDxcc = default(DXCC_ETC.DXCC_INFO);
                string strDxPer = "";
                string strLoBand = "";
                string strSQLVariables = "";
                ADO_BASE.DataBaseType dbType = ADO_BASE.DataBaseType.spots;
                bool blnForceAllMode = collMapStr.chkForceAllMode;
                
                ///for next two
                int pos=0;
                int len=4;
                string startchar = "";
                // Tests the second character of spot_Loc, padded so a one-character input does not
                // throw. If it is R, A or blank, only one character at position 1 is matched,
                // prefixed by the SQL single-character wildcard _. Example: "JO01" has O there, so
                // the first four characters of each neighbour are matched.
                if (spot_Loc.PadRight(2).Substring(1,1).Replace("R","").Replace("A","").Trim().Length == 0)
                {
                    len = 1;
                    pos=1;
                    startchar = "_";
                }
                // The query text decides the source. A logbook query runs against the logger
                // database and has its two locator tests rewritten onto the h and l table aliases.
                // A query on tblallspots matches spot_loc1/spot_loc2. Otherwise FAI matches
                // CentreLoc alone and ES matches DxLoc1/DxLoc2.
                if (collMapStr.sqlSearch.IndexOf("tbl_logbook l") > -1)
				{
					//header
					dbType = ADO_BASE.DataBaseType.logger;
					strSQLVariables = collMapStr.sqlSearch.Replace("ORDER BY", GET_LOC_BOX(spot_Loc, "spot_loc", "ORDER BY", false, len, pos, startchar)).Replace("spot_loc1 like", "h.locator like").Replace("spot_loc2 like", "l.locator like");
				}else if(collMapStr.sqlSearch.Contains(" tblallspots "))
				{
					strSQLVariables = collMapStr.sqlSearch.Replace("ORDER BY", GET_LOC_BOX(spot_Loc, "spot_loc", "ORDER BY", false, len, pos, startchar));
				}
				else if (typeSearch == "FAI")
				{
					//FAI search
					blnForceAllMode = false;
					// FAI rows are always scanned by the distance branch, whatever the force-all
					// setting says.
					strSQLVariables = collMapStr.sqlSearch.Replace("ORDER BY", GET_LOC_BOX(spot_Loc, "CentreLoc", "ORDER BY", true, len, pos, startchar));
				}
				else
				{
					//normal ES
					strSQLVariables = collMapStr.sqlSearch.Replace("ORDER BY", GET_LOC_BOX(spot_Loc, "DxLoc", "ORDER BY", false, len, pos, startchar));
				}
                
                // If the query throws, the outer catch returns an empty string.
                objSrcReader = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, strSQLVariables, dbType);
                        
                
                // Two row shapes follow. Without force-all mode, rows have DxLoc1, DxLoc2,
                // CentreLoc and computed MUF/FOT columns; with it, rows are raw spots with
                // Spot_Loc1, Spot_Loc2 and call signs.
                if (blnForceAllMode == false)
				{
                    
                    
					if(objSrcReader.HasRows)
					{
						while(objSrcReader.Read())
						{
                            if (typeSearch == "FAI")
							{
								Distance = clsLiveMUF.CALCULATE_QRB(clsLiveMUF.CALCULATE_LATITUDE(spot_Loc), clsLiveMUF.CALCULATE_LONGITUDE(spot_Loc), clsLiveMUF.CALCULATE_LATITUDE(objSrcReader["CentreLoc"].ToString()), clsLiveMUF.CALCULATE_LONGITUDE(objSrcReader["CentreLoc"].ToString()));
							}
							else
							{
								// For these rows the nearer of the two ends counts as the distance
								// to spot_Loc.
								Distance = clsLiveMUF.CALCULATE_QRB(clsLiveMUF.CALCULATE_LATITUDE(spot_Loc), clsLiveMUF.CALCULATE_LONGITUDE(spot_Loc), clsLiveMUF.CALCULATE_LATITUDE(objSrcReader["DxLoc1"].ToString()), clsLiveMUF.CALCULATE_LONGITUDE(objSrcReader["DxLoc1"].ToString()));
								Dist2 =  clsLiveMUF.CALCULATE_QRB(clsLiveMUF.CALCULATE_LATITUDE(spot_Loc), clsLiveMUF.CALCULATE_LONGITUDE(spot_Loc), clsLiveMUF.CALCULATE_LATITUDE(objSrcReader["DxLoc2"].ToString()), clsLiveMUF.CALCULATE_LONGITUDE(objSrcReader["DxLoc2"].ToString()));
								if (Distance > Dist2) Distance = Dist2;
							}
							if(Distance< QRB_Final)
							{
								if (typeSearch == "ES")
								{
                                    // The date goes back to the caller in SQL-friendly form, while
                                    // the text shows only HH:mm with a z suffix. Substring(0, 6)
                                    // on the locator columns throws if one is shorter than six
                                    // characters, which ends in the outer catch.
                                    collMapStr.strDateString = clsADO.CREATE_SQL_FRIENDLY_DATE(System.Convert.ToDateTime(objSrcReader["DxDateTime"]), "-", " ", ":", true);
                                    strRet = STRING_THINGS.GetVb_CrLf + STRING_THINGS.GetVb_CrLf + objSrcReader["SpotInfo"].ToString() + " " + STRING_THINGS.DATE_TO_STR(System.Convert.ToDateTime(objSrcReader["DxDateTime"]), "HH:mm") + "z" + STRING_THINGS.GetVb_CrLf + objSrcReader["DxLoc1"].ToString().Substring(0, 6) + "<>" + objSrcReader["DxLoc2"].ToString().Substring(0, 6) + "  MUF=" + System.Convert.ToString(Math.Round(System.Convert.ToDouble(objSrcReader["MUF"]), 1)) + "MHz, Mid=" + objSrcReader["CentreLoc"].ToString().Substring(0, 6) + ", qrb=" + Math.Round(System.Convert.ToDouble(objSrcReader["QRB1"]), 0) + STRING_THINGS.GetVb_CrLf;
                                    // The stored advice (TryFrom, TryTo, Elev2, Qtf2, QRB2, FOT)
                                    // is used as is when TryFrom matches the current centre
                                    // locator or chkForceHomeLoc is set; the single | evaluates
                                    // both sides.
                                    if (collMapStr.strCentreLoc.Substring(0, 6) == objSrcReader["TryFrom"].ToString().Substring(0, 6) | collMapStr.chkForceHomeLoc)
                                    {
                                        strRet += "From " + objSrcReader["TryFrom"].ToString().Substring(0, 6) + " try to " + objSrcReader["TryTo"].ToString().Substring(0, 6) + ", el=" + System.Convert.ToInt32(objSrcReader["Elev2"]) + ", az=" + System.Convert.ToInt32(objSrcReader["Qtf2"]) + ", qrb=" + System.Convert.ToInt32(objSrcReader["QRB2"]) + ", FOT=" + System.Convert.ToString(Math.Round(System.Convert.ToDouble(objSrcReader["FOT"]), 1)) + "MHz";
                                    }
                                    else
                                    {
                                        

                                        // Otherwise the advice is recomputed from the current
                                        // centre. CALCULATE_DESTINATION_LOCATOR gives a target
                                        // locator from the centre and the row's CentreLoc, and
                                        // WGS84_QRB_QTF fills dblQrb and dblAz by ref. The
                                        // elevation and FOT then follow from the layer height and
                                        // the row's MUF, freq and critfreq.
                                        strDxPer = clsLiveMUF.CALCULATE_DESTINATION_LOCATOR(clsLiveMUF.CALCULATE_LATITUDE(collMapStr.strCentreLoc), clsLiveMUF.CALCULATE_LONGITUDE(collMapStr.strCentreLoc), clsLiveMUF.CALCULATE_LATITUDE(objSrcReader["CentreLoc"].ToString()), clsLiveMUF.CALCULATE_LONGITUDE(objSrcReader["CentreLoc"].ToString()), 6);
                                        double tmpTill = 0;
                                        double dblQrb = 0;
                                        double dblAz = 0;
                                        clsLiveMUF.WGS84_QRB_QTF(clsLiveMUF.CALCULATE_LATITUDE(collMapStr.strCentreLoc.Substring(0, 6)), clsLiveMUF.CALCULATE_LONGITUDE(collMapStr.strCentreLoc.Substring(0, 6)), clsLiveMUF.CALCULATE_LATITUDE(strDxPer), clsLiveMUF.CALCULATE_LONGITUDE(strDxPer), true, false, ref dblQrb, ref dblAz, ref tmpTill);
                                        

                                        double dblDxHeight = clsLiveMUF.CALCULATE_ELEVATION(collMapStr.cboLayerHeight, clsLiveMUF.CALCULATE_LATITUDE(collMapStr.strCentreLoc.Substring(0, 6)), clsLiveMUF.CALCULATE_LONGITUDE(collMapStr.strCentreLoc.Substring(0, 6)), clsLiveMUF.CALCULATE_LATITUDE(strDxPer), clsLiveMUF.CALCULATE_LONGITUDE(strDxPer));

                                        double dblFOT = clsLiveMUF.CALCULATE_FOT(dblQrb, System.Convert.ToDouble(objSrcReader["QRB1"]), dblDxHeight, collMapStr.cboLayerHeight, System.Convert.ToDouble(objSrcReader["MUF"]), System.Convert.ToDouble(objSrcReader["freq"]), ES_THINGS.clsES_OPTIONS.cboE_USER_MASL, System.Convert.ToDouble(objSrcReader["critfreq"]));

                                        strRet += "From " + collMapStr.strCentreLoc.Substring(0, 6) + " try to " + strDxPer + ", el=" + System.Convert.ToInt32(dblDxHeight) + ", az=" + System.Convert.ToInt32(dblAz) + ", qrb=" + System.Convert.ToInt32(dblQrb) + ", FOT=" + System.Convert.ToString(Math.Round(dblFOT, 1)) + "MHz";

                                    }
                                    // Lowering the limit means a later row replaces this text only
                                    // if it is nearer.
                                    QRB_Final = Distance; 
                                } 
                                else if (typeSearch == "FAI")
								{
                                    collMapStr.strDateString = clsADO.CREATE_SQL_FRIENDLY_DATE(System.Convert.ToDateTime(objSrcReader["DxDateTime"]), "-", " ", ":", true);
									strRet = STRING_THINGS.GetVb_CrLf + STRING_THINGS.GetVb_CrLf + objSrcReader["SpotInfo"].ToString() + " " + STRING_THINGS.DATE_TO_STR(System.Convert.ToDateTime(objSrcReader["DxDateTime"]), "HH:mm") + "z" + STRING_THINGS.GetVb_CrLf + objSrcReader["DxLoc1"].ToString().Substring(0, 6) + "<>" + objSrcReader["DxLoc2"].ToString().Substring(0, 6) + "  MUF=" + System.Convert.ToString(Math.Round(System.Convert.ToDouble(objSrcReader["MUF"]), 1)) + "MHz, FOT=" + System.Convert.ToString(Math.Round(System.Convert.ToDouble(objSrcReader["FOT"]), 1)) + "MHz, Mid=" + objSrcReader["CentreLoc"].ToString().Substring(0, 6) + ", qrb=" + Math.Round(System.Convert.ToDouble(objSrcReader["QRB1"]), 0) + STRING_THINGS.GetVb_CrLf;
                                    QRB_Final = Distance;
								}
								else
								{
                                    // Here the limit is not lowered, so any later row under the
                                    // limit overwrites the text and the last such row is returned.
                                    collMapStr.strDateString = clsADO.CREATE_SQL_FRIENDLY_DATE(System.Convert.ToDateTime(objSrcReader["DxDateTime"]), "-", " ", ":", true);
                                    strRet = STRING_THINGS.GetVb_CrLf + STRING_THINGS.GetVb_CrLf + objSrcReader["SpotInfo"].ToString() + " " + STRING_THINGS.DATE_TO_STR(System.Convert.ToDateTime(objSrcReader["DxDateTime"]), "HH:mm") + "z" + STRING_THINGS.GetVb_CrLf + objSrcReader["DxLoc1"].ToString().Substring(0, 6) + "<>" + objSrcReader["DxLoc2"].ToString().Substring(0, 6) + "   ***" + objSrcReader["Spot_Mode"].ToString() + "***";
								}
							}
						}
					}
				}
				else
				{
                    // Despite the names, strDxLoc1 holds the latitudes of both ends and strDxLoc2
                    // their longitudes, indexed 0 for Spot_Loc1 and 1 for Spot_Loc2.
                    double[] strDxLoc1 = new double[2];
                    double[] strDxLoc2 = new double[2];
                    double minVal = 0;
					if(objSrcReader.HasRows)
					{
						while(objSrcReader.Read())
						{
							strDxLoc1[0] = clsLiveMUF.CALCULATE_LATITUDE(objSrcReader["Spot_Loc1"].ToString());
							strDxLoc1[1] = clsLiveMUF.CALCULATE_LATITUDE(objSrcReader["Spot_Loc2"].ToString());
							strDxLoc2[0] = clsLiveMUF.CALCULATE_LONGITUDE(objSrcReader["Spot_Loc1"].ToString());
							strDxLoc2[1] = clsLiveMUF.CALCULATE_LONGITUDE(objSrcReader["Spot_Loc2"].ToString());
                            Distance = clsLiveMUF.CALCULATE_QRB(clsLiveMUF.CALCULATE_LATITUDE(spot_Loc), clsLiveMUF.CALCULATE_LONGITUDE(spot_Loc), strDxLoc1[0], strDxLoc2[0]);
                            Dist2 = clsLiveMUF.CALCULATE_QRB(clsLiveMUF.CALCULATE_LATITUDE(spot_Loc), clsLiveMUF.CALCULATE_LONGITUDE(spot_Loc), strDxLoc1[1], strDxLoc2[1]);
							if (Distance > Dist2) Distance = Dist2;
							if (Distance < QRB_Final)
							{
								double QRB_Test =0;
								// QRB_Test, the length of the spotted path itself, is computed
								// only when a minimum path length is set; left at 0, it passes the
								// test below when cboMinQRB is 0.
								if (collMapStr.cboMinQRB > 0)
								{
                                    QRB_Test = clsLiveMUF.CALCULATE_QRB(strDxLoc1[0], strDxLoc2[0], strDxLoc1[1], strDxLoc2[1]);
								}

								// minVal becomes a distance from a reference point to the path's
								// ends. The reference is the home locator when chkForceHomeLoc is
								// set and its first six characters do not contain the centre's;
								// otherwise it is the centre locator. minVal is declared outside
								// the loop, so when this filter is off it keeps its earlier value.
								if (collMapStr.cboMinQrbToDx > 0)
								{
									if (collMapStr.chkForceHomeLoc && (collMapStr.strHomeLoc.Substring(0, 6).IndexOf(collMapStr.strCentreLoc.Substring(0, 6)) ==-1))
									{
                                        minVal = clsLiveMUF.CALCULATE_QRB(strDxLoc1[0], strDxLoc2[0], clsLiveMUF.CALCULATE_LATITUDE(collMapStr.strHomeLoc), clsLiveMUF.CALCULATE_LONGITUDE(collMapStr.strHomeLoc));
                                        Dist2 = clsLiveMUF.CALCULATE_QRB(strDxLoc1[1], strDxLoc2[1], clsLiveMUF.CALCULATE_LATITUDE(collMapStr.strHomeLoc), clsLiveMUF.CALCULATE_LONGITUDE(collMapStr.strHomeLoc));
                                    }
									else
									{
                                        minVal = clsLiveMUF.CALCULATE_QRB(strDxLoc1[0], strDxLoc2[0], clsLiveMUF.CALCULATE_LATITUDE(collMapStr.strCentreLoc), clsLiveMUF.CALCULATE_LONGITUDE(collMapStr.strCentreLoc));
                                        Dist2 = clsLiveMUF.CALCULATE_QRB(strDxLoc1[1], strDxLoc2[1], clsLiveMUF.CALCULATE_LATITUDE(collMapStr.strCentreLoc), clsLiveMUF.CALCULATE_LONGITUDE(collMapStr.strCentreLoc));
                                    }
									// Keeping the larger of the two distances means the test below
									// passes when the farther end alone is far enough.
									if (minVal < Dist2)
									{
										minVal = Dist2;
									}
								}
								// A row is kept only if both minimums are met; & evaluates both
								// comparisons. Example: with cboMinQRB 500 and cboMinQrbToDx 0, a
								// path of 420 is skipped and one of 650 is kept.
								if (minVal >= collMapStr.cboMinQrbToDx & QRB_Test >= collMapStr.cboMinQRB)
								{
                                    qrb = System.Convert.ToInt32(clsLiveMUF.CALCULATE_QRB(strDxLoc1[0], strDxLoc2[0], strDxLoc1[1], strDxLoc2[1]));
                                    collMapStr.strDateString = clsADO.CREATE_SQL_FRIENDLY_DATE(System.Convert.ToDateTime(objSrcReader["Spot_Date"]), "-", " ", ":", true);
									strRet = STRING_THINGS.GetVb_CrLf + STRING_THINGS.GetVb_CrLf + "DX de " + objSrcReader["Spot_Detail"].ToString() + " " + STRING_THINGS.DATE_TO_STR(System.Convert.ToDateTime(objSrcReader["Spot_Date"]), "HH:mm") + "z" + STRING_THINGS.GetVb_CrLf + objSrcReader["Spot_Loc1"].ToString().Substring(0, 6) + "<>" + objSrcReader["Spot_Loc2"].ToString().Substring(0, 6) + " " + qrb.ToString() + "km. ***" + objSrcReader["Spot_Mode"].ToString() + "***";
									// The country line is optional: a failed prefix lookup or band
									// conversion is swallowed, and the text keeps only the spot
									// lines.
									try
									{
                                        spotDxcc = clsDXCC.FIND_DXCC(objSrcReader["Spot_Call1"].ToString());
                                        workingDxcc = clsDXCC.FIND_DXCC(objSrcReader["Spot_Call2"].ToString());
										strLoBand = " on " + clsFilters.GET_FREQUENCY_BAND(System.Convert.ToDouble(objSrcReader["Spot_Freq"]));
										strRet = strRet + STRING_THINGS.GetVb_CrLf + spotDxcc.CountryName.Trim() + " (" + spotDxcc.FirstPrefix.Trim() + ") to " + workingDxcc.CountryName.Trim() + " (" + workingDxcc.FirstPrefix.Trim() + ")" + strLoBand;
									}
									catch
									{
									}
                                    QRB_Final = Distance;
                                }
							}
						}
					}
				}

				// After the scan the reader is closed and FlushMemory is called; a failure in the
				// flush is ignored so it cannot lose the result.
				objSrcReader.Close();
                objSrcReader = null;
                try
                {
                    Live_MUF.MemoryManagement objMemMan = new Live_MUF.MemoryManagement();
                    objMemMan.FlushMemory(0);
                }
                catch
                {
                }
                return strRet;
			}
			catch
			{
                // Any failure, including an empty locator, gives an empty result, the same as no
                // match.
                return "";
			}

		}


        #endregion

        #region "Map drawing"


        /// <summary>
        /// Holds one map point: its position, pen colour, zoom, picture size, map centre, dot size,
        /// MUF, FOT, ELEV and two text fields. The constructor copies each argument into the field
        /// of the same name.
        /// </summary>
        internal class CENTRE_POINTS
        {
            internal int point_type;
            internal double lat1;
            internal double lon1;
            internal System.Drawing.Color pencolor;
            internal float zoomlevel;
            internal int picwidth;
            internal int picheight;
            internal double midlon;
            internal double midlat;
            internal int dotsize;
            internal double MUF;
            internal double FOT;
            internal double ELEV;
            internal string INFO;
            internal string cpName;

            public CENTRE_POINTS(int point_type, double lat1, double lon1, System.Drawing.Color pencolor, float zoomlevel, int picwidth, int picheight, double midlon, double midlat, int dotsize, double MUF, double FOT, double ELEV, string INFO, string cpName)
			{
				this.point_type =  point_type;
				this.lat1 = lat1;
				this.lon1 = lon1;
				this.pencolor = pencolor;
				this.zoomlevel = zoomlevel;
				this.picwidth = picwidth;
				this.picheight = picheight;
				this.midlon = midlon;
				this.midlat = midlat;
				this.dotsize = dotsize;
				this.MUF = MUF;
				this.FOT = FOT;
				this.ELEV = ELEV;
				this.INFO = INFO;
				this.cpName = cpName;
            }
        }

        /// <summary>
        /// Holds one line with three latitude/longitude pairs, a colour, a pen width, MUF, FOT,
        /// ELEV, QRB and an INFO text, all set by the constructor.
        /// </summary>
        internal class LINES
        {
            internal int line_type;
            internal System.Drawing.Color pencolour;
            internal double lat1;
            internal double lon1;
            internal double lat2;
            internal double lon2;
            internal double lat3;
            internal double lon3;
            internal double  MUF;
            internal double FOT;
            internal double ELEV;
            internal double QRB;
            internal string INFO;
            internal float PenWidth;

            public LINES(int line_type, System.Drawing.Color pencolour, double lat1, double lon1, double lat2, double lon2, double lat3, double lon3, double MUF, double FOT, double ELEV, double QRB, string INFO, float PenWidth)
			{
				this.line_type = line_type;
                this.PenWidth = PenWidth;
                this.lat1 = lat1;
                this.lon1 = lon1;
                this.lat2 = lat2;
                this.lon2 = lon2;
                this.lat3 = lat3;
                this.lon3 = lon3;
                this.MUF = MUF;
                this.FOT = FOT;
                this.ELEV = ELEV;
                this.QRB = QRB;
                this.INFO = INFO;
                this.pencolour = pencolour;
			}
        }

        /// <summary>
        /// Combines every CENTRE_POINTS field with a further two coordinate pairs (latS, lonS,
        /// latF, lonF), a pen width and a separate lineColor, so one object can carry a point
        /// together with a line.
        /// </summary>
        internal class CENTRE_POINTS_AND_LINES
        {
            internal int point_type;
            internal double lat1;
            internal double lon1;
            internal System.Drawing.Color pencolor;
            internal float zoomlevel;
            internal int picwidth;
            internal int picheight;
            internal double midlon;
            internal double midlat;
            internal int dotsize;
            internal double MUF;
            internal double FOT;
            internal double ELEV;
            internal string INFO;
            internal string cpName;
            internal double latS;
            internal double lonS;
            internal double latF;
            internal double lonF;
            internal float PenWidth;
            internal System.Drawing.Color lineColor;

            public CENTRE_POINTS_AND_LINES(int point_type, double lat1, double lon1, System.Drawing.Color pencolor, float zoomlevel, int picwidth, int picheight, double midlon, double midlat, int dotsize, double MUF, double FOT, double ELEV, string INFO,
                string cpName, double latS, double lonS, double latF, double lonF, float PenWidth, System.Drawing.Color lineColor)
            {
                this.point_type = point_type;
                this.lat1 = lat1;
                this.lon1 = lon1;
                this.pencolor = pencolor;
                this.zoomlevel = zoomlevel;
                this.picwidth = picwidth;
                this.picheight = picheight;
                this.midlon = midlon;
                this.midlat = midlat;
                this.dotsize = dotsize;
                this.MUF = MUF;
                this.FOT = FOT;
                this.ELEV = ELEV;
                this.INFO = INFO;
                this.cpName = cpName;

                this.latS = latS;
                this.lonS = lonS;
                this.latF = latF;
                this.lonF = lonF;
                this.PenWidth = PenWidth;
                this.lineColor = lineColor;
            }
        }

		/// <summary>
		/// Draws up to two circles of set radius around cLoc onto graphics_main, plus optional
		/// rings between them. The projection comes from the centre locator in collMapStr (LAT1,
		/// LON1), the zoom level and the picture size, while cLoc only sets where the circles are
		/// centred. Radii come from txtRadialQrb1 and txtRadialQrb2, and each circle is filled or
		/// only outlined according to its flag.
		/// </summary>
		public void CREATE_POTENTIAL_CIRCLES(System.Drawing.Graphics graphics_main, int pctWidth, int pctHeight, ref clsMapping.MUF_MAPPING collMapStr, clsMapping.Map_Type clsMap_Type, string cLoc)
		{
            Live_MUF.clsLiveMufCalcs clsLiveMUF = new Live_MUF.clsLiveMufCalcs();
            Live_MUF.LINES_CIRCLES_AND_SQUARES clsLSC = new Live_MUF.LINES_CIRCLES_AND_SQUARES();

			// The names cross over: Rad2Colour is built from the Rad1 colour label and Rad1Colour
			// from the Rad2 label, and each fill call below pairs the fill with the outline from
			// the same label.
			System.Drawing.Color Rad2Colour = ColorTranslator.FromHtml(collMapStr.lblMappingLineRad1Colour);
            System.Drawing.Color Rad1Colour = ColorTranslator.FromHtml(collMapStr.lblMappingLineRad2Colour);
            double LAT1 = clsLiveMUF.CALCULATE_LATITUDE(collMapStr.strCentreLoc); 
			double LON1 = clsLiveMUF.CALCULATE_LONGITUDE(collMapStr.strCentreLoc);

            // With this flag on, the Rad1-label colour takes cboSquareTransparancy as its alpha
            // and the Rad2-label colour takes half of it, rounded by Convert.ToInt32. Example: 100
            // gives alphas 100 and 50, and 75 gives 75 and 38, since 37.5 rounds to even. Values
            // of 1 or less are used as is for both.
            if (collMapStr.chkFillRadialsOpaque == true)
			{
                Rad2Colour = Color.FromArgb(collMapStr.cboSquareTransparancy, System.Convert.ToInt32(Rad2Colour.R), System.Convert.ToInt32(Rad2Colour.G), System.Convert.ToInt32(Rad2Colour.B));
                if (collMapStr.cboSquareTransparancy > 1)
                {
                    Rad1Colour = Color.FromArgb(System.Convert.ToInt32(collMapStr.cboSquareTransparancy / 2d), System.Convert.ToInt32(Rad1Colour.R), System.Convert.ToInt32(Rad1Colour.G), System.Convert.ToInt32(Rad1Colour.B));
                }
                else
                {
                    Rad1Colour = Color.FromArgb(collMapStr.cboSquareTransparancy, System.Convert.ToInt32(Rad1Colour.R), System.Convert.ToInt32(Rad1Colour.G), System.Convert.ToInt32(Rad1Colour.B));
                }
			}
            // Radial 2 is drawn before radial 1, so radial 1 and the rings are painted over it.
            if (collMapStr.chkDrawRadials2 == true)
			{
				if (collMapStr.chkFillRadials2 == true) 
				{
                    clsLSC.FILL_CIRCLE_GCM(ColorTranslator.FromHtml(collMapStr.lblMappingLineRad2Colour), Rad1Colour, clsLiveMUF.CALCULATE_LATITUDE(cLoc), clsLiveMUF.CALCULATE_LONGITUDE(cLoc), pctWidth, pctHeight,ref graphics_main , collMapStr.intZoomLevel, LON1,LAT1, 0.02f, System.Convert.ToDouble(collMapStr.txtRadialQrb2));
				}
				else
				{
                    clsLSC.DRAW_CIRCLE_GCM(ColorTranslator.FromHtml(collMapStr.lblMappingLineRad2Colour), clsLiveMUF.CALCULATE_LATITUDE(cLoc), clsLiveMUF.CALCULATE_LONGITUDE(cLoc), pctWidth, pctHeight, ref graphics_main, collMapStr.intZoomLevel, LON1, LAT1, 0.02f, System.Convert.ToDouble(collMapStr.txtRadialQrb2));
				}
			}
            if (collMapStr.chkDrawRadials1 == true) 
			{
                if (collMapStr.chkFillRadials1 == true) 
				{
                    clsLSC.FILL_CIRCLE_GCM(ColorTranslator.FromHtml(collMapStr.lblMappingLineRad1Colour), Rad2Colour, clsLiveMUF.CALCULATE_LATITUDE(cLoc), clsLiveMUF.CALCULATE_LONGITUDE(cLoc), pctWidth, pctHeight, ref graphics_main, collMapStr.intZoomLevel, LON1, LAT1, 0.02f, System.Convert.ToDouble(collMapStr.txtRadialQrb1));
				}
				else
				{
                    clsLSC.DRAW_CIRCLE_GCM(ColorTranslator.FromHtml(collMapStr.lblMappingLineRad1Colour), clsLiveMUF.CALCULATE_LATITUDE(cLoc), clsLiveMUF.CALCULATE_LONGITUDE(cLoc), pctWidth, pctHeight, ref graphics_main, collMapStr.intZoomLevel, LON1, LAT1, 0.02f, System.Convert.ToDouble(collMapStr.txtRadialQrb1));
				}
                // Rings are drawn only when both radials are on, the step is positive and radius 1
                // is positive. The loop starts at radius 1 itself, so the first ring repeats that
                // circle, and it stops once the next value would pass radius 2.
                if (collMapStr.chkDrawRadials2 == true & collMapStr.cboRad1Step > 0 & collMapStr.txtRadialQrb1 > 0)
                {
                    int tmpStep = collMapStr.cboRad1Step;
                    // The step takes the sign of the direction from radius 1 to radius 2, so the
                    // loop moves toward radius 2 and ends. Example: radii 500 and 1500 with step
                    // 250 give rings at 500, 750, 1000, 1250 and 1500; radii 1500 and 500 give the
                    // same rings from the outside in.
                    if (collMapStr.txtRadialQrb2 < collMapStr.txtRadialQrb1) tmpStep = -tmpStep;
                    for (int i = collMapStr.txtRadialQrb1; tmpStep > 0 ? i <= collMapStr.txtRadialQrb2 : i >= collMapStr.txtRadialQrb2; i += tmpStep)
                    {
                        clsLSC.DRAW_CIRCLE_GCM(ColorTranslator.FromHtml(collMapStr.lblMappingLineRad1Colour), clsLiveMUF.CALCULATE_LATITUDE(cLoc), clsLiveMUF.CALCULATE_LONGITUDE(cLoc), pctWidth, pctHeight, ref graphics_main, collMapStr.intZoomLevel, LON1, LAT1, 0.02f, System.Convert.ToDouble(i));
                    }
                }
                
			}
        }

        #endregion
    }
}
