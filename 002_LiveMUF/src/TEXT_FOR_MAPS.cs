using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using System.Data.Odbc;
using MySql.Data.MySqlClient;
using System.Data.SQLite;
using System.Data.OleDb;
using System.Net.NetworkInformation;

namespace Live_MUF
{
	public class TEXT_FOR_MAPS
	{
		/// <summary>
		/// One font factory instance is shared by every drawing call on this object; each call asks
		/// it for a new Font built from family, size and style.
		/// </summary>
		private FORM_THINGS clsFORM_THINGS = new FORM_THINGS();

		/// <summary>
		/// Draws text with its top-left corner at (xpos, ypos) in the given colour. It turns on
		/// antialiasing, which stays set on the caller's Graphics after the call. Exceptions are
		/// logged through ERROR_THINGS and are not rethrown.
		/// </summary>
		public void PICTURE_WRITE_TEXT(float xpos, float ypos, string texttodo, Color fontcolour, string fonttype, float fontsize, ref Graphics graphics_main, FontStyle fontstyle = FontStyle.Regular)
		{
			try
			{
				var com1 = new SolidBrush(fontcolour);
				graphics_main.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
				graphics_main.DrawString(texttodo, clsFORM_THINGS.CREATE_FONT(fonttype, fontsize, fontstyle), com1, xpos, ypos);
				com1.Dispose();
				com1 = null;
			}
			catch (Exception ex)
			{
                ERROR_THINGS objError = new ERROR_THINGS();
                objError.ERR_HND("clsMapping.PICTURE_WRITE_TEXT(" + ex.ToString() + ")");
			}
		}

		/// <summary>
		/// Uses the caller's font and brush as given, so many labels can share one pair; the caller
		/// keeps ownership and disposes them. It leaves TextRenderingHint as the caller set it.
		/// </summary>
		public void PICTURE_WRITE_TEXT(float xpos, float ypos, string texttodo, Font myFont, ref Graphics graphics_main, SolidBrush bMyBrush)
		{
			try
			{
				graphics_main.DrawString(texttodo, myFont, bMyBrush, xpos, ypos);
			}
			catch (Exception ex)
			{
                ERROR_THINGS objError = new ERROR_THINGS();
                objError.ERR_HND("clsMapping.PICTURE_WRITE_TEXT(" + ex.ToString() + ")");
			}
		}

		/// <summary>
		/// Same as the float-coordinate overload, with the top-left corner passed as a PointF.
		/// </summary>
		public void PICTURE_WRITE_TEXT(PointF xy, string texttodo, Color fontcolour, string fonttype, float fontsize, ref Graphics graphics_main, FontStyle fontstyle = FontStyle.Regular)
		{
			try
			{
				var com1 = new SolidBrush(fontcolour);
				graphics_main.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
				graphics_main.DrawString(texttodo, clsFORM_THINGS.CREATE_FONT(fonttype, fontsize, fontstyle), com1, xy);
				com1.Dispose();
				com1 = null;
			}
			catch (Exception ex)
			{
                ERROR_THINGS objError = new ERROR_THINGS();
                objError.ERR_HND("clsMapping.PICTURE_WRITE_TEXT(" + ex.ToString() + ")");
			}
		}

		/// <summary>
		/// Roughly centres the text on (xpos, ypos) without measuring it. The width is estimated as
		/// font size × character count.
		/// </summary>
		public void PICTURE_WRITE_TEXT_MID(float xpos, float ypos, string texttodo, Color fontcolour, string fonttype, float fontsize, ref Graphics graphics_main, FontStyle fontstyle = FontStyle.Regular, float heightOffset = 1f)
		{
			try
			{
				var com1 = new SolidBrush(fontcolour);
				Font fnt = clsFORM_THINGS.CREATE_FONT(fonttype, fontsize, fontstyle);
				// Moves the anchor up by half the font's line height, scaled by heightOffset. With
				// the default 1 the text's vertical middle sits on ypos, and 0 leaves ypos
				// unchanged.
				ypos -= System.Convert.ToSingle(((fnt.Height / 2d) * heightOffset));
				// The width estimate treats every character as one em wide. For example, size 10
				// and "ABCD" shift the text left by 10×4/2 = 20 units.
				xpos -= System.Convert.ToSingle(fnt.Size * texttodo.Length / 2d);
				graphics_main.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
				graphics_main.DrawString(texttodo, fnt, com1, xpos, ypos);
				com1.Dispose();
				com1 = null;
			}
			catch (Exception ex)
			{
                ERROR_THINGS objError = new ERROR_THINGS();
                objError.ERR_HND("clsMapping.PICTURE_WRITE_TEXT(" + ex.ToString() + ")");
			}
		}

		/// <summary>
		/// PointF form of the estimated-centre overload. The shifted position is computed into
		/// locals, so the caller's point is not changed.
		/// </summary>
		public void PICTURE_WRITE_TEXT_MID(PointF xy, string texttodo, Color fontcolour, string fonttype, float fontsize, ref Graphics graphics_main, FontStyle fontstyle = FontStyle.Regular, float heightOffset = 1f)
		{
			try
			{
				var com1 = new SolidBrush(fontcolour);
				Font fnt = clsFORM_THINGS.CREATE_FONT(fonttype, fontsize, fontstyle);
				float ypos = xy.Y - System.Convert.ToSingle(((fnt.Height / 2d) * heightOffset));
				float xpos = xy.X - System.Convert.ToSingle(fnt.Size * texttodo.Length / 2d);
				graphics_main.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
				graphics_main.DrawString(texttodo, fnt, com1, xpos, ypos);
				com1.Dispose();
				com1 = null;
			}
			catch (Exception ex)
			{
                ERROR_THINGS objError = new ERROR_THINGS();
                objError.ERR_HND("clsMapping.PICTURE_WRITE_TEXT(" + ex.ToString() + ")");
			}
		}

		/// <summary>
		/// Centres the text on xy using the size reported by MeasureString, not a per-character
		/// estimate, so proportional fonts and multi-line strings are placed by their measured box.
		/// </summary>
		public void PICTURE_WRITE_TEXT_MID_CENTERED(PointF xy, string texttodo, Color fontcolour, string fonttype, float fontsize, ref Graphics graphics_main, FontStyle fontstyle = FontStyle.Regular, float heightOffset = 1f)
		{
			try
			{
				var com1 = new SolidBrush(fontcolour);
				Font fnt = clsFORM_THINGS.CREATE_FONT(fonttype, fontsize, fontstyle);
				SizeF textSize = new SizeF();
				textSize = graphics_main.MeasureString(texttodo, fnt);
				float ypos = xy.Y - System.Convert.ToSingle(((textSize.Height / 2d) * heightOffset));
				float xpos = xy.X - System.Convert.ToSingle(textSize.Width / 2d);
				graphics_main.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
				graphics_main.DrawString(texttodo, fnt, com1, xpos, ypos);
				com1.Dispose();
				com1 = null;
			}
			catch (Exception ex)
			{
                ERROR_THINGS objError = new ERROR_THINGS();
                objError.ERR_HND("clsMapping.PICTURE_WRITE_TEXT(" + ex.ToString() + ")");
			}
		}

		public void WRITE_MAP_SCALE(int picwidth, int picheight, ref Graphics graphics_main, float zoomlevel, string strCentreLoc, string lblMappingTextInfoColour, float qrbOfMap, bool cyneno, bool astro, 
            clsMapping.MUF_MAPPING collMapStr)
		{
			try
			{
				string tmpScaleText = "";
				float fontSize = 8f;
				// The block starts 60 px above the bottom edge. A larger info font moves it up
				// another 16 px, so a 600 px picture starts at 540, or 524 with large info.
				float ypos = picheight - 60;
                if (collMapStr.blnLargeInfo)
                {
                    ypos -= 16;
                    fontSize = fontSize + 2;
                }
				if (astro)
				{
					tmpScaleText = "Observer: " + strCentreLoc + STRING_THINGS.GetVb_CrLf;
					// Character 176 is the degree sign. The lower elevation limit is 90 minus the
					// map range, converted by the same qrbOfMap / pixel_1000km × 1000 / zoom
					// figure used for the km range in the other branch.
					tmpScaleText = tmpScaleText + "Range: 90" + System.Convert.ToChar(176) + " to " + STRING_THINGS.NUMBER_TO_STR(90d - (qrbOfMap / clsMapping.pixel_1000km * 1000d / System.Convert.ToDouble(zoomlevel) * 180d / 20038d), "0") + System.Convert.ToChar(176) + "el x 360" + System.Convert.ToChar(176) + " az." + STRING_THINGS.GetVb_CrLf;
					tmpScaleText = tmpScaleText + "Scale: 8.983" + System.Convert.ToChar(176) + " = " + STRING_THINGS.NUMBER_TO_STR(14.1d * zoomlevel, "0.00");
					tmpScaleText = tmpScaleText + "mm, 10mm = " + STRING_THINGS.NUMBER_TO_STR(1000d / System.Convert.ToDouble(14.1d * zoomlevel) * 10d * 180d / 20038d, "0.00") + System.Convert.ToChar(176) + "." + STRING_THINGS.GetVb_CrLf;
					tmpScaleText += COPYWRITE_TEXT(cyneno, astro);
				}
				else
				{
					// Range is divided by zoom, so doubling the zoom halves the range shown. Scale
					// at zoom 1 reads 1000km = 14.10mm and 10mm = 1000/14.1×10 ≈ 709.22km.
					tmpScaleText = "Centre: " + strCentreLoc + STRING_THINGS.GetVb_CrLf + "Range: " + STRING_THINGS.NUMBER_TO_STR(qrbOfMap / clsMapping.pixel_1000km * 1000d / System.Convert.ToDouble(zoomlevel), "0") + "km." + STRING_THINGS.GetVb_CrLf + "Scale: 1000km = " + STRING_THINGS.NUMBER_TO_STR(14.1d * zoomlevel, "0.00") + "mm, 10mm = " + STRING_THINGS.NUMBER_TO_STR(1000d / System.Convert.ToDouble(14.1d * zoomlevel) * 10d, "0.00") + "km." + STRING_THINGS.GetVb_CrLf + COPYWRITE_TEXT(cyneno, astro);
				}
				// Colours arrive as HTML-style strings and are parsed with
				// ColorTranslator.FromHtml on each call.
				PICTURE_WRITE_TEXT(3f, ypos, tmpScaleText, ColorTranslator.FromHtml(lblMappingTextInfoColour), "Arial", fontSize, ref graphics_main);
			}
			catch (Exception ex)
			{
                ERROR_THINGS objError = new ERROR_THINGS();
                objError.ERR_HND("clsMapping.WRITE_MAP_SCALE(" + ex.ToString() + ")");
			}
		}

		/// <summary>
		/// Draws the fixed title text at the top-left corner (2, 2) in 14pt Arial Black.
		/// </summary>
		public void WRITE_MAP_LOGO(ref Graphics graphics_main, string lblMappingTextInfoColour)
		{
			try
			{
				PICTURE_WRITE_TEXT(2f, 2f, "Live MUF V7 Mapping", ColorTranslator.FromHtml(lblMappingTextInfoColour), "Arial Black", 14f, ref graphics_main);
			}
			catch (Exception ex)
			{
                ERROR_THINGS objError = new ERROR_THINGS();
                objError.ERR_HND("clsMapping.WRITE_MAP_LOGO(" + ex.ToString() + ")");
			}
		}

		private string COPYWRITE_TEXT(bool cyneno, bool astro)
		{
			try
			{
				if (astro)
				{
					return "Copyright (c) 1998-" + DateTime.Now.Year + " PRIRARIX - Sam Carter (Math (c) Lee Morgan  - ZALNELIN)";
				}
				else if (cyneno)
				{
					return "Copyright (c) 1998-" + DateTime.Now.Year + " PRIRARIX - Sam Carter (isoflect (c) Dr. P.J. Fenwick - CYNENO)";
				}
				else
				{
					return "Copyright (c) 1998-" + DateTime.Now.Year + " PRIRARIX - Sam Carter";
				}
			}
			catch (Exception ex)
			{
                ERROR_THINGS objError = new ERROR_THINGS();
                objError.ERR_HND("clsMapping.COPYWRITE_TEXT(" + ex.ToString() + ")");
			}
            return "";
		}

		public void WRITE_COPY_WRITE(int picheight, ref Graphics graphics_main, string lblMappingTextInfoColour, bool cyneno, bool astro)
		{
			try
			{
				string tmpScaleText = COPYWRITE_TEXT(cyneno, astro);
				PICTURE_WRITE_TEXT(3f, picheight - 15, tmpScaleText, ColorTranslator.FromHtml(lblMappingTextInfoColour), "Arial", 8f, ref graphics_main);
			}
			catch (Exception ex)
			{
                ERROR_THINGS objError = new ERROR_THINGS();
                objError.ERR_HND("clsMapping.WRITE_COPY_WRITE(" + ex.ToString() + ")");
			}
		}

		/// <summary>
		/// Writes the map-type, spot-count, UTC date and frequency-range block above the scale
		/// block. Unlike the other writers, any exception here is discarded without being logged.
		/// </summary>
		public void DRAW_MAP_INFO(ref Graphics graphics_main, int pctWidth, int pctHeight, clsMapping.MUF_MAPPING collMapStr, int NoOfSpots, string maptype)
		{
			try
			{
				string tmpScaleText = null;
				Filters_And_Prop clsFilters_And_Prop = new Filters_And_Prop();
				ADO_SQL_STRING objSQLStr = new ADO_SQL_STRING();
				float fontSize = 8f;
				// The block starts 65 px above the bottom edge. When the scale block is also drawn
				// it starts 109 px up instead, and large info moves it a further 28 px up. For a
				// 600 px picture with scale and large info this gives 463.
				float ypos = pctHeight - 65;
				if (collMapStr.chkWriteScale)
					ypos = pctHeight - 85 - 24;
                if (collMapStr.blnLargeInfo)
                {
                    ypos -= 28;
                    fontSize = fontSize + 2;
                }
				tmpScaleText = "Map type: " + maptype + STRING_THINGS.GetVb_CrLf;
				tmpScaleText = tmpScaleText + "Spots mapped: " + NoOfSpots.ToString() + " from last " + collMapStr.intLastHourSetting.ToString() + " mins." + STRING_THINGS.GetVb_CrLf;
				tmpScaleText = tmpScaleText + "Date: " + objSQLStr.CREATE_SQL_FRIENDLY_DATE(System.DateTime.UtcNow, "-", " ", ":", true) + "z" + STRING_THINGS.GetVb_CrLf;
				// The frequency-range value is turned into text. Quote marks, the "Spot_" prefix
				// and parentheses are stripped, the text is upper-cased, and then "FREQ" is
				// removed, so the removal also matches a lower-case "freq" in the source.
				tmpScaleText = tmpScaleText + "Freq range (MHz): " + clsFilters_And_Prop.GET_FREQ_RANGE(collMapStr.strSpotFreq, "DXC").ToString().Replace("’", "").Replace("'", "").Replace("Spot_", "").Replace("(", "").Replace(")", "").ToUpper().Replace("FREQ", "");

                PICTURE_WRITE_TEXT(3f, ypos, tmpScaleText, ColorTranslator.FromHtml(collMapStr.lblMappingTextInfoColour), "Arial", fontSize, ref graphics_main);
			}
			catch (Exception)
			{
			}

            finally
            {
                // Flush Memory
                try
                {
                    // Runs on every call, whether drawing succeeded or not. Its own errors are
                    // ignored so that they cannot escape from the finally block.
                    MemoryManagement objMemory = new MemoryManagement();
                    objMemory.FlushMemory(0);
                }
                catch
                {
                }
            }
		}

		/// <summary>
		/// Draws country-prefix labels within intDrawDistance km of the map centre. The labels are
		/// projected with the same zoom and centre offset as the map. Rows are read in order:
		/// column 0 is the prefix, columns 1 and 2 are latitude and longitude in thousandths of a
		/// degree, and column 15 set to "Y" excludes the row.
		/// </summary>
		public void WRITE_PREFIXES(string[,] arrPrefixes, double CentreRadLat, double CentreRadLon, clsMapping.MUF_MAPPING collMapStr, ref Graphics graphics_main, int picwidth, int picheight)
		{
			try
			{
                clsLiveMufCalcs objMufCalcs = new clsLiveMufCalcs();

				int i = 0;
				// Holds the last prefix drawn, so consecutive rows with the same prefix are drawn
				// once. Only a change of prefix lets a new label through.
				string tmpPrefixText = "PANTIES";
                float x_long = 0;
                float y_lat = 0;
                float fontSize = 0;
                double flDist = 0;
                double flMaxDist = collMapStr.intDrawDistance;
				// The font size steps up with zoom. For example, zoom 10 falls in the >9 band and
				// gives 16, zoom 3 or less gives 8, and zoom 75 and above gives 24.
				if (collMapStr.intZoomLevel >= 75f)
					fontSize = 24;
				else if (collMapStr.intZoomLevel >= 50f)
					fontSize = 22;
				else if (collMapStr.intZoomLevel >= 25f)
					fontSize = 20;
				else if (collMapStr.intZoomLevel > 12f)
					fontSize = 18;
				else if (collMapStr.intZoomLevel > 9f)
					fontSize = 16;
				else if (collMapStr.intZoomLevel > 5f)
					fontSize = 14;
				else if (collMapStr.intZoomLevel > 4f)
					fontSize = 12;
				else if (collMapStr.intZoomLevel > 3f)
					fontSize = 10;
				else
					fontSize = 8;
                XY_CONVERSIONS clsXY = new XY_CONVERSIONS();

				graphics_main.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

				// Create solid brush.
				var bMyBrush = new SolidBrush(ColorTranslator.FromHtml(collMapStr.lblMappingTextPrefixColour));
				// One font and brush are created once and reused for every label in the loop,
				// instead of going through PICTURE_WRITE_TEXT for each row.
				Font myFont = clsFORM_THINGS.CREATE_FONT("Arial Black", fontSize, FontStyle.Regular);

				i = 0;
				while (i <= arrPrefixes.GetUpperBound(0))
				{
					// Scanning stops at the first row whose latitude is not numeric, unless its
					// prefix is "Q". This makes the first non-numeric row act as the end of the
					// table.
					if (NUMBER_THINGS.IS_NUMBER(arrPrefixes[i, 1]) == false & arrPrefixes[i, 0] != "Q")
						break;

					if (arrPrefixes[i, 0] != tmpPrefixText & arrPrefixes[i, 0] != "Q" & arrPrefixes[i, 15] != "Y")
					{
                        // CALCULATE_QRB's result in km is compared with intDrawDistance.
                        // Latitude and longitude are both passed as thousandths of a degree
                        // converted to radians.
                        flDist = objMufCalcs.CALCULATE_QRB(CentreRadLat, CentreRadLon, System.Convert.ToInt32(arrPrefixes[i, 1]) / 1000d * 0.017453292519943295, System.Convert.ToInt32(arrPrefixes[i, 2]) / 1000d * 0.017453292519943295);
						// When a row fails the distance test, tmpPrefixText is not updated. A
						// later row with the same prefix that lies inside the range can then still
						// be drawn.
						if (flDist <= flMaxDist)
						{
							tmpPrefixText = arrPrefixes[i, 0];
                            float[] arrXY = clsXY.LATLON_CONVERT_TO_XY(System.Convert.ToDouble(System.Convert.ToInt32(arrPrefixes[i, 1]) / 1000d) * 0.017453292519943295, System.Convert.ToDouble(System.Convert.ToInt32(arrPrefixes[i, 2]) / 1000d) * 0.017453292519943295, CentreRadLat, CentreRadLon);
                            // Element 1 of the projected pair is horizontal and element 0 is
                            // vertical. Both are scaled by zoom and shifted to the picture centre.
                            x_long = (float)(((float)arrXY[1] * collMapStr.intZoomLevel) + (picwidth / 2d));
                            y_lat = (float)(((float)arrXY[0] * collMapStr.intZoomLevel) + (picheight / 2d));
                            // Moves the label up and left by twice the font size. At size 16 that
                            // is 32 px each way.
                            x_long = x_long - (2 * fontSize);
                            y_lat = y_lat - (2 * fontSize);
							graphics_main.DrawString(tmpPrefixText, myFont, bMyBrush, x_long, y_lat);
						}
					}
					i += 1;
				}
				bMyBrush.Dispose();
			}
			catch (Exception ex)
			{
                ERROR_THINGS objError = new ERROR_THINGS();
                objError.ERR_HND("clsMapping.WRITE_PREFIXES(" + ex.ToString() + ")");
			}

            finally
            {
                // Flush Memory
                try
                {
                    MemoryManagement objMemory = new MemoryManagement();
                    objMemory.FlushMemory(0);
                }
                catch
                {
                }
            }
		}

		/// <summary>
		/// Describes the point under map pixel (x, y) as text: locator, lat/lon, distance and
		/// bearing from the second centre, and an elevation. The FAI/AU branch is chosen whenever
		/// maptype is "FAI" or the propagation mode is "AU" or "FAI", whatever maptype says. A
		/// maptype that matches no branch returns an empty string.
		/// </summary>
		public string RETURN_MAP_POS_DETAIL(float x, float y, double dblMidLat, double dblMidLong, int picwidth, int picheight, float zoomlevel, clsMapping.MUF_MAPPING collMapStr, double dblMidLat2, double dblMidLong2, ref bool TT_CountClick, ref double TT_MapLat, ref double TT_MapLon, string maptype, string AstroDate)
		{
			try
			{
				string strCoords = "";
				// A blank or whitespace maptype is treated as "MUF".
				if (string.IsNullOrEmpty(maptype.Trim()))
					maptype = "MUF";
				clsLiveMufCalcs objMufCal = new clsLiveMufCalcs();
				double flDist = 0d;
				double flDistMeas = 0d;
				double flQTF = 0d;
                double[] arrCoords = null;
                XY_CONVERSIONS clsConv = new XY_CONVERSIONS();
                arrCoords = clsConv.XY_CONVERT_TO_LATLON(x, y, dblMidLat, dblMidLong, picwidth, picheight, zoomlevel);

                // A null coordinate result means the pixel does not map to a position, so "No
                // Data" is returned.
                if (arrCoords == null)
                    return "No Data";

				string strQRA = objMufCal.CALCULATE_LOCATOR(arrCoords[0], arrCoords[1], 6);
				// Distance and bearing are computed from dblMidLat2/dblMidLong2, not from the map
				// centre used for the pixel conversion. The results come back through the ref
				// arguments.
				objMufCal.WGS84_QRB_QTF(dblMidLat2, dblMidLong2, arrCoords[0], arrCoords[1], true, false, ref flDist, ref flQTF, ref flDistMeas);
				// Convert.ToInt32 rounds, so a bearing of 359.6 would print as 360. Resetting it
				// to 0 keeps the displayed value in 0–359.
				if (System.Convert.ToInt32(flQTF) >= 360)
					flQTF = 0d;
				double flElev = objMufCal.CALCULATE_ELEVATION(collMapStr.cboLayerHeight, dblMidLat2, dblMidLong2, arrCoords[0], arrCoords[1]);
				if ((maptype == "FAI") | (collMapStr.cboPropMode == "AU") | (collMapStr.cboPropMode == "FAI"))
				{
					flElev = objMufCal.CALCULATE_AU_ELEVATION(collMapStr.cboLayerHeight, dblMidLat2, dblMidLong2, arrCoords[0], arrCoords[1]);
					// Coordinates are kept in radians. Multiplying by 180/π shows degrees.
					strCoords = "QRA = " + strQRA + " (lat:" + STRING_THINGS.NUMBER_TO_STR(arrCoords[0] * 57.29577951308232d, "0.0") + ", lon:" + STRING_THINGS.NUMBER_TO_STR(arrCoords[1] * 57.29577951308232d, "0.0") + ")" + STRING_THINGS.GetVb_CrLf;
					strCoords = strCoords + "QRB = " + System.Convert.ToInt32(flDist).ToString() + "km, QTF = " + System.Convert.ToInt32(flQTF).ToString() + System.Convert.ToChar(176) + STRING_THINGS.GetVb_CrLf;
					strCoords = strCoords + "FAI/AU ELEVATION = " + STRING_THINGS.NUMBER_TO_STR(flElev, "0.0").ToString() + System.Convert.ToChar(176);
					if (collMapStr.blnAuTooltip)
					{
						// TT_MapLat/TT_MapLon hold a stored point between calls, and a zero sum
						// counts as not yet set. The first call stores the current position. Later
						// calls with TT_CountClick set add the iso comparison between the stored
						// point and the current one.
						if (TT_MapLat + TT_MapLon == 0d)
						{
							TT_MapLat = arrCoords[0];
							TT_MapLon = arrCoords[1];
						}
						else if (TT_CountClick)
						{
							GEO_MAG objStepProps = new GEO_MAG();
							double[,] arrStepProps = null;
							int chkArrRet = -1;
							objStepProps.AURORA_CALCS_POINT(dblMidLat2, dblMidLong2, arrCoords[0], arrCoords[1], TT_MapLat, TT_MapLon, objMufCal.DATE_TO_DEC_YEAR(System.DateTime.UtcNow), collMapStr.cboLayerHeight, collMapStr.MaxAuQRB, collMapStr.intIsoflectCount * 5, ref arrStepProps, ref chkArrRet, 100d, System.Convert.ToSingle(1d / (System.Convert.ToDouble(collMapStr.intIsoStepSize))));
							// A negative result index means the aurora calculation found no usable
							// step, and the extra lines are omitted.
							if (chkArrRet > -1)
							{
								strCoords = strCoords + STRING_THINGS.GetVb_CrLf + "-------------------------";
								strCoords = strCoords + STRING_THINGS.GetVb_CrLf + "From " + objMufCal.CALCULATE_LOCATOR(dblMidLat2, dblMidLong2, 6) + " (iso " + STRING_THINGS.NUMBER_TO_STR(arrStepProps[chkArrRet, 0], "0.0") + ")";
								strCoords = strCoords + " to " + strQRA + " (iso " + STRING_THINGS.NUMBER_TO_STR(arrStepProps[chkArrRet, 4], "0.0") + ")";
								strCoords = strCoords + " scpt " + objMufCal.CALCULATE_LOCATOR(TT_MapLat, TT_MapLon, 6);
								strCoords = strCoords + STRING_THINGS.GetVb_CrLf + "iso diff = " + STRING_THINGS.NUMBER_TO_STR(arrStepProps[chkArrRet, 1], "0.0") + ", Elevations are " + STRING_THINGS.NUMBER_TO_STR(objMufCal.CALCULATE_AU_ELEVATION(collMapStr.cboLayerHeight, dblMidLat2, dblMidLong2, TT_MapLat, TT_MapLon), "0.0") + " & " + STRING_THINGS.NUMBER_TO_STR(objMufCal.CALCULATE_AU_ELEVATION(collMapStr.cboLayerHeight, arrCoords[0], arrCoords[1], TT_MapLat, TT_MapLon), "0.0");
								strCoords = strCoords + STRING_THINGS.GetVb_CrLf + "-------------------------";
							}
						}
					}
					return strCoords;
				}
				else if (maptype == "MUF")
				{
					strCoords = "QRA = " + strQRA + " (lat:" + STRING_THINGS.NUMBER_TO_STR(arrCoords[0] * 57.29577951308232d, "0.0") + ", lon:" + STRING_THINGS.NUMBER_TO_STR(arrCoords[1] * 57.29577951308232d, "0.0") + ")" + STRING_THINGS.GetVb_CrLf;
					strCoords = strCoords + "QRB = " + System.Convert.ToInt32(flDist).ToString() + "km, QTF = " + System.Convert.ToInt32(flQTF).ToString() + System.Convert.ToChar(176) + STRING_THINGS.GetVb_CrLf;
					strCoords = strCoords + "ELEVATION = " + STRING_THINGS.NUMBER_TO_STR(flElev, "0.0") + System.Convert.ToChar(176);
					return strCoords;
				}
				else if (maptype == "ASTRO")
				{
					// This elevation uses the WGS84 distance from the second centre and is only
					// used for the first displayed line. It is recomputed below from the first
					// centre before the RA/Dec conversion.
					double flElevation = 90d - (flDist / 111.32222222222222d);
					SOLAR objASZ_ELV = new SOLAR();
					double flAsz = 0d;
					double flDec = 0d;
                    clsLiveMufCalcs.date_parts objDateStruc = new clsLiveMufCalcs.date_parts();
					// Adding 720 before the modulo keeps the result positive after subtracting the
					// bearing and the offset. For example, a bearing of 90 with offset 0 gives 630
					// % 360 = 270, which mirrors the bearing.
					flQTF = (720d - objMufCal.CALCULATE_QTF_FAST(dblMidLat, dblMidLong, arrCoords[0], arrCoords[1]) - collMapStr.asAzOffset) % 360d;
					strCoords = "Azimuth = " + System.Math.Round(flQTF, 2) + System.Convert.ToChar(176) + ", Elevation = " + System.Math.Round(flElevation, 2) + System.Convert.ToChar(176) + STRING_THINGS.GetVb_CrLf;
					flDist = objMufCal.CALCULATE_QRB(dblMidLat, dblMidLong, arrCoords[0], arrCoords[1]);
					if (flQTF >= 360d)
						flQTF = 0d;
					flElevation = 90d - (flDist / 111.32222222222222d);
					// An AstroDate containing an inner space is parsed as date text. Otherwise the
					// current UTC time is used and AstroDate is filled in, so the "Date:" line
					// shows the time actually used.
					if (AstroDate.Trim().LastIndexOf(System.Convert.ToChar(" ")) > -1)
						objMufCal.DATETEXT_TO_DATE_STRUCTURE(AstroDate, "", true, ref objDateStruc);
					else
					{
						objMufCal.DATE_TO_DATE_STRUCTURE(System.DateTime.UtcNow, ref objDateStruc);
						objMufCal.DATE_STRUCTURE_TO_DATE_TEXT(objDateStruc, ref AstroDate);
					}
					// Azimuth and elevation are passed in radians, and right ascension and
					// declination come back through the ref arguments.
					objASZ_ELV.AZ_EL_TO_RA_DEC(flQTF * 0.017453292519943295d, flElevation * 0.017453292519943295d, objDateStruc.dYear, objDateStruc.dMonth, objDateStruc.dDay, objDateStruc.dHour, objDateStruc.dMinute, objDateStruc.dSecond, objDateStruc.dMillisecond, dblMidLat, dblMidLong, ref flAsz, ref flDec);

                    strCoords = strCoords + "Declination = " + STRING_THINGS.NUMBER_TO_STR(flDec, "0.000") + System.Convert.ToChar(176) + ", Right Ascension = " + objMufCal.DEGREES_HOURS(flAsz, "h", "m", "s", " ", false, true, 2) + STRING_THINGS.GetVb_CrLf;
					strCoords = strCoords + "Date: " + AstroDate;
					return strCoords;
				}
				return "";
			}
			catch (Exception ex)
			{
                ERROR_THINGS objError = new ERROR_THINGS();
                objError.ERR_HND("clsMapping.RETURN_MAP_POS_DETAIL(" + ex.ToString() + ")");
			}
            return "";
		}

		/// <summary>
		/// Returns only the 6-character locator for a map pixel. Any failure is logged and gives an
		/// empty string.
		/// </summary>
		public string RETURN_MAP_POS_LOCATOR(float x, float y, double dblMidLat, double dblMidLong, int picwidth, int picheight, float zoomlevel)
		{
            ERROR_THINGS objError = new ERROR_THINGS();
			try
			{
                clsLiveMufCalcs objMufCal = new clsLiveMufCalcs();
                double[] arrCoords = null;
                XY_CONVERSIONS clsConv = new XY_CONVERSIONS();
                arrCoords = clsConv.XY_CONVERT_TO_LATLON(x, y, dblMidLat, dblMidLong, picwidth, picheight, zoomlevel);
				return objMufCal.CALCULATE_LOCATOR(arrCoords[0], arrCoords[1], 6);
			}
			catch (Exception ex)
			{
                objError.ERR_HND("clsMapping.RETURN_MAP_POS_LOCATOR(" + ex.ToString() + ")");
			}
			return "";
		}
	}
}
