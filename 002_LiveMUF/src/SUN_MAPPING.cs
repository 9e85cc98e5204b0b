/*
 * Produces text about the sun's position and draws greyline or footprint shading plus a sun marker
 * onto map graphics. Each of the four methods calls SOLAR.SUN_POSITION for a time and place and
 * stores the result in the shared clsSun_data field before reading it. Map positions become pixels
 * through LINES_CIRCLES_AND_SQUARES, using the centre from collMapStr.strCentreLoc and the zoom
 * level. RETURN_SUN_GRAPHIC_FOOTPRINT builds its shading on a private bitmap with FLOOD_FILLING:
 * it paints the bitmap white, draws a boundary, floods one side and recolours. Only then does it
 * draw the bitmap onto the caller's graphics.
 */
using System;
using System.Diagnostics;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Live_MUF
{
	public class SUN_MAPPING
	{
		/// <summary>
		/// Holds the latest SUN_POSITION result. Every method overwrites it before reading, so
		/// nothing in it carries over between calls.
		/// </summary>
		private SOLAR.Sun_data clsSun_data;
		/// <summary>
		/// Read once at construction. GET_SUN_DETAIL_TEXT uses its strLocator when the map is
		/// forced to the home location.
		/// </summary>
		private USER_THINGS.User_Details clsUserDetail;
		public SUN_MAPPING()
		{
			clsSun_data = default;
			clsUserDetail = USER_THINGS.GetUserDetail;
		}


		//****************************************************************************
		// Function       RETURN_SUN_DETAIL
		// Purpose        Returns the suns details
		//****************************************************************************
		public string RETURN_SUN_DETAIL(double Xc, double Yc, double pctWidth, double pctHeight, double midlat, double midlon, clsMapping.MUF_MAPPING collMapStr, double midlat2, double midlon2, DateTime sun_date)
		{
			// Turns the pixel (Xc, Yc) into a locator using midlat/midlon and the zoom. Text is
			// returned only if CALCULATE_QRB from that locator to the sun's latitude and longitude
			// is under 200; otherwise the result is empty. The sun position itself is computed for
			// midlat2/midlon2.
			string RETURN_SUN_DETAIL = "";
			try
			{
				var clsLiveMufCalcs = new clsLiveMufCalcs();
				var clsSolar = new SOLAR();
				var clsTextForMaps = new TEXT_FOR_MAPS();

				clsSun_data = clsSolar.SUN_POSITION(sun_date, midlat2, midlon2);

				string tmpLocator = clsTextForMaps.RETURN_MAP_POS_LOCATOR((float)Xc, (float)Yc, midlat, midlon, (int)Math.Round(pctWidth), (int)Math.Round(pctHeight), collMapStr.intZoomLevel);

				if (clsLiveMufCalcs.CALCULATE_QRB(clsLiveMufCalcs.CALCULATE_LATITUDE(tmpLocator), clsLiveMufCalcs.CALCULATE_LONGITUDE(tmpLocator), clsSun_data.SunLatitude, clsSun_data.SunLongitude) < 200)
				{
					// The block opens with two line breaks so it can follow other text. Angles
					// arrive in radians and are shown in degrees to two decimals.
					RETURN_SUN_DETAIL = $"{RETURN_SUN_DETAIL}\r\n\r\n";

					RETURN_SUN_DETAIL = $"{RETURN_SUN_DETAIL}Sun azimuth: {Math.Round(clsLiveMufCalcs.RADIAN_DEGREES(clsSun_data.Azimuth), 2)}";
					RETURN_SUN_DETAIL = $"{RETURN_SUN_DETAIL}, Sun Elevation: {Math.Round(clsLiveMufCalcs.RADIAN_DEGREES(clsSun_data.Altitude), 2)}\r\n";

					RETURN_SUN_DETAIL = $"{RETURN_SUN_DETAIL}Declination: {Math.Round(clsLiveMufCalcs.RADIAN_DEGREES(clsSun_data.DEC), 2)}";
					// Right ascension in degrees divided by 15 gives hours; e.g. 150 degrees
					// becomes 10, which DEGREES_HOURS formats with h, m and s units.
					RETURN_SUN_DETAIL = $"{RETURN_SUN_DETAIL}, Right Ascension: {clsLiveMufCalcs.DEGREES_HOURS(clsLiveMufCalcs.RADIAN_DEGREES(clsSun_data.RA) / 15d, "h", "m", "s")}";
				}
				else
				{
					RETURN_SUN_DETAIL = "";
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				var clsError = new ERROR_THINGS();
				clsError.ERROR_HANDLING(Information.Err().Number, $"clsMapping.RETURN_SUN_DETAIL({Information.Err().Source}, {Information.Err().Description})", EventLogEntryType.Error);
				RETURN_SUN_DETAIL = "";
				Information.Err().Clear();
			}
			finally
			{
				// The flush runs on every path, and any error from it is discarded.
				try
				{
					var clsMemoryManagement = new MemoryManagement();
					clsMemoryManagement.FlushMemory(0);
				}
				catch (Exception ex)
				{
					Information.Err().Clear();
				}
			}

			return RETURN_SUN_DETAIL;
		}

		//****************************************************************************
		// Function       GET_SUN_DETAIL_TEXT
		// Purpose        Returns the suns details
		//****************************************************************************
		public string GET_SUN_DETAIL_TEXT(clsMapping.MUF_MAPPING collMapStr, DateTime sun_date)
		{
			// The observer for SUN_POSITION is the user's locator when chkForceHomeLoc is set,
			// otherwise the map centre locator. On error the result is an empty string.
			string GET_SUN_DETAIL_TEXT = "";
			try
			{
				var clsLiveMufCalcs = new clsLiveMufCalcs();
				var clsSolar = new SOLAR();

				double dblLatitude;
				double dblLongitude;
				if (collMapStr.chkForceHomeLoc)
				{
					dblLatitude = clsLiveMufCalcs.CALCULATE_LATITUDE(clsUserDetail.strLocator);
					dblLongitude = clsLiveMufCalcs.CALCULATE_LONGITUDE(clsUserDetail.strLocator);
				}
				else
				{
					dblLatitude = clsLiveMufCalcs.CALCULATE_LATITUDE(collMapStr.strCentreLoc);
					dblLongitude = clsLiveMufCalcs.CALCULATE_LONGITUDE(collMapStr.strCentreLoc);
				}

				clsSun_data = clsSolar.SUN_POSITION(sun_date, dblLatitude, dblLongitude);

				// The label always shows strCentreLoc, whichever locator fed the calculation.
				GET_SUN_DETAIL_TEXT = $"Map locator {collMapStr.strCentreLoc}";

				// The sun's latitude and longitude are turned back into a locator with a precision
				// argument of 6.
				GET_SUN_DETAIL_TEXT = $"{GET_SUN_DETAIL_TEXT}, Sun above loc {clsLiveMufCalcs.CALCULATE_LOCATOR(clsSun_data.SunLatitude, clsSun_data.SunLongitude, 6)}";
				GET_SUN_DETAIL_TEXT = $"{GET_SUN_DETAIL_TEXT}, Sun azimuth: {Math.Round(clsLiveMufCalcs.RADIAN_DEGREES(clsSun_data.Azimuth), 2)}";
				GET_SUN_DETAIL_TEXT = $"{GET_SUN_DETAIL_TEXT}, Sun Elevation: {Math.Round(clsLiveMufCalcs.RADIAN_DEGREES(clsSun_data.Altitude), 2)}";
				GET_SUN_DETAIL_TEXT = $"{GET_SUN_DETAIL_TEXT}, Declination: {Math.Round(clsLiveMufCalcs.RADIAN_DEGREES(clsSun_data.DEC), 2)}";
				GET_SUN_DETAIL_TEXT = $"{GET_SUN_DETAIL_TEXT}, Right Ascension: {clsLiveMufCalcs.DEGREES_HOURS(clsLiveMufCalcs.RADIAN_DEGREES(clsSun_data.RA) / 15d, "h", "m", "s")}";
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				var clsError = new ERROR_THINGS();
				clsError.ERROR_HANDLING(Information.Err().Number, $"clsMapping.GET_SUN_DETAIL_TEXT({Information.Err().Source}, {Information.Err().Description})", EventLogEntryType.Error);
				GET_SUN_DETAIL_TEXT = "";
				Information.Err().Clear();
			}
			finally
			{
				try
				{
					var clsMemoryManagement = new MemoryManagement();
					clsMemoryManagement.FlushMemory(0);
				}
				catch (Exception ex)
				{
					Information.Err().Clear();
				}
			}

			return GET_SUN_DETAIL_TEXT;
		}


		/// <summary>
		/// Draws straight onto graphics_main in grey at alpha 90 of 255, so the map shows through,
		/// and then marks the sun's position.
		/// </summary>
		public bool RETURN_SUN_GRAPHIC_GREYLINE(System.Drawing.Graphics graphics_main, double pctWidth, double pctHeight, clsMapping.MUF_MAPPING collMapStr, DateTime sun_date)
		{
			bool RETURN_SUN_GRAPHIC_GREYLINE = default;
			var clsMemoryManagement = new MemoryManagement();
			try
			{
				System.Drawing.Color myColour;

				var clsLiveMufCalcs = new clsLiveMufCalcs();
				var clsSolar = new SOLAR();
				var clsLines = new LINES_CIRCLES_AND_SQUARES();
				myColour = System.Drawing.Color.FromArgb(90, 150, 150, 150);
				double dblMidLat = clsLiveMufCalcs.CALCULATE_LATITUDE(collMapStr.strCentreLoc);
				double dblMidLong = clsLiveMufCalcs.CALCULATE_LONGITUDE(collMapStr.strCentreLoc);
				clsSun_data = clsSolar.SUN_POSITION(sun_date, dblMidLat, dblMidLong);

				double dblPenWidth;

				float intDrawDistance = (float)(collMapStr.intDrawDistance * 0.09177634f * collMapStr.intZoomLevel);
				if (intDrawDistance > collMapStr.intMapSizeLimit)
				{
					intDrawDistance = collMapStr.intMapSizeLimit;
				}

				// The pen width grows with zoom; e.g. zoom 10 gives 1838.967 * 10 / 100, about
				// 183.9.
				dblPenWidth = (float)(1838.9674725198895d * collMapStr.intZoomLevel / 100d);

				// The non-short-circuit & evaluates both tests. When the sun is within 0.3 degrees
				// of the horizon and intDrawDistance exceeds 5000, a pie outline starts at the
				// azimuth in degrees and sweeps 180 degrees. Otherwise DRAW_CIRCLE_GCM draws a
				// circle of radius about 10018.74 around the sun's position.
				if (Math.Abs(clsLiveMufCalcs.RADIAN_DEGREES(clsSun_data.Altitude)) < 0.3 & collMapStr.intDrawDistance > 5000)
				{
					float Xs = (float)(((dblMidLat * collMapStr.intZoomLevel) + (pctHeight / 2d)) * 2d / pctHeight * pctHeight);
					float Ys = (float)(((dblMidLong * collMapStr.intZoomLevel) + (pctWidth / 2d)) * 2d / pctWidth * pctWidth);
					float X1 = -Ys / 2f;
					float Y1 = -Xs / 2f;
					float X2 = Ys * 2f;
					float Y2 = Xs * 2f;
					System.Drawing.RectangleF RectangleF1 = new System.Drawing.RectangleF(X1, Y1, X2, Y2);
					graphics_main.DrawPie(new System.Drawing.Pen(myColour, (float)dblPenWidth), RectangleF1, (float)clsLiveMufCalcs.RADIAN_DEGREES(clsSun_data.Azimuth), 180f);
				}
				else
				{
					clsLines.DRAW_CIRCLE_GCM(myColour, clsSun_data.SunLatitude, clsSun_data.SunLongitude, (int)Math.Round(pctWidth), (int)Math.Round(pctHeight), ref graphics_main, collMapStr.intZoomLevel, dblMidLong, dblMidLat, (float)dblPenWidth, 20037.489493233323d / 2d);

				}

				clsSun_data = clsSolar.SUN_POSITION(sun_date, dblMidLat, dblMidLong);

				// The three dots are drawn largest first, so each smaller one sits on the
				// previous: a black rim at 6, a red ring at 5 and a yellow centre at 4.
				clsLines.DRAW_POINT(clsSun_data.SunLatitude, clsSun_data.SunLongitude, ref graphics_main, System.Drawing.Color.Black, collMapStr.intZoomLevel, (int)Math.Round(pctWidth), (int)Math.Round(pctHeight), dblMidLong, dblMidLat, 6);
				clsMemoryManagement.FlushMemory(0);
				clsLines.DRAW_POINT(clsSun_data.SunLatitude, clsSun_data.SunLongitude, ref graphics_main, System.Drawing.Color.Red, collMapStr.intZoomLevel, (int)Math.Round(pctWidth), (int)Math.Round(pctHeight), dblMidLong, dblMidLat, 5);
				clsMemoryManagement.FlushMemory(0);
				clsLines.DRAW_POINT(clsSun_data.SunLatitude, clsSun_data.SunLongitude, ref graphics_main, System.Drawing.Color.Yellow, collMapStr.intZoomLevel, (int)Math.Round(pctWidth), (int)Math.Round(pctHeight), dblMidLong, dblMidLat, 4);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				var clsError = new ERROR_THINGS();
				clsError.ERROR_HANDLING(Information.Err().Number, $"clsMapping.RETURN_SUN_GRAPHIC_GREYLINE({Information.Err().Source}, {Information.Err().Description})", EventLogEntryType.Error);
				Information.Err().Clear();
			}
			finally
			{
				try
				{
					clsMemoryManagement.FlushMemory(0);
				}
				catch (Exception ex)
				{
					Information.Err().Clear();
				}
			}
			return RETURN_SUN_GRAPHIC_GREYLINE;
		}

		/// <summary>
		/// Works on an off-screen bitmap the size of the picture. It draws the sun boundary, floods
		/// the side reached along the azimuth opposite the sun, recolours the result and draws it
		/// over graphics_main_todo at (0,0).
		/// </summary>
		public bool RETURN_SUN_GRAPHIC_FOOTPRINT(System.Drawing.Graphics graphics_main_todo, double pctWidth, double pctHeight, clsMapping.MUF_MAPPING collMapStr, DateTime sun_date)
		{
			bool RETURN_SUN_GRAPHIC_FOOTPRINT = default;
			// Under checked, rounding an out-of-range pctWidth or pctHeight to int throws
			// OverflowException. Bitmap also throws on a zero size. Both cases are logged by the
			// catch and nothing is drawn.
			checked
			{
				try
				{
					var myBitmap = new System.Drawing.Bitmap((int)Math.Round(pctWidth), (int)Math.Round(pctHeight));
					var mynewEndPointArr = new double[2];
					var clsFloodFilling = new FLOOD_FILLING();
					var graphics = (System.Drawing.Graphics)System.Drawing.Graphics.FromImage(myBitmap);
					// The background must be pure white, because the flood fill later treats white
					// as the only surface it may spread over.
					clsFloodFilling.PAINT_BACKGROUND((int)Math.Round(pctWidth), (int)Math.Round(pctHeight), graphics, System.Drawing.ColorTranslator.ToHtml(System.Drawing.Color.White));
					var clsLiveMufCalcs = new clsLiveMufCalcs();
					var clsSolar = new SOLAR();
					var clsLines = new LINES_CIRCLES_AND_SQUARES();
					System.Drawing.Color myColours = System.Drawing.Color.Black;
					System.Drawing.Color FloodcolorHex = System.Drawing.Color.FromArgb(90, 150, 150, 150);
					System.Drawing.Color InnerFoodcolorHex = System.Drawing.Color.FromArgb(40, 150, 150, 150);
					var clsXY = new XY_CONVERSIONS();
					double dblDistance2;
					double dblMidLat = clsLiveMufCalcs.CALCULATE_LATITUDE(collMapStr.strCentreLoc);
					double dblMidLong = clsLiveMufCalcs.CALCULATE_LONGITUDE(collMapStr.strCentreLoc);
					var clsMemoryManagement = new MemoryManagement();
					clsSun_data = clsSolar.SUN_POSITION(sun_date, dblMidLat, dblMidLong);
					// The scaled draw distance decides whether shading is drawn at all. For
					// example, intDrawDistance 2000 at zoom 10 gives about 1835.5 and is drawn. At
					// zoom 15 it gives about 2753.3 and the method returns early, unless
					// intMapSizeLimit caps it at 2500 or below. The finally block still flushes
					// after the early return.
					float drawdist2 = (float)(collMapStr.intDrawDistance * 0.09177634f * collMapStr.intZoomLevel);
					if (drawdist2 > collMapStr.intMapSizeLimit)
					{
						drawdist2 = collMapStr.intMapSizeLimit;
					}

					double dblPenWidth = (float)(1838.9674725198895d * collMapStr.intZoomLevel / 100d);
					if (drawdist2 > 2500f)
					{
						return RETURN_SUN_GRAPHIC_FOOTPRINT;
					}

					// This is the same boundary choice as the greyline but drawn in black, so the
					// boundary pixels are not white and stop the fill.
					if (Math.Abs(clsLiveMufCalcs.RADIAN_DEGREES(clsSun_data.Altitude)) < 0.3 & collMapStr.intDrawDistance > 5000)
					{
						float Xs = (float)(((dblMidLat * collMapStr.intZoomLevel) + (pctHeight / 2d)) * 2d / pctHeight * pctHeight);
						float Ys = (float)(((dblMidLong * collMapStr.intZoomLevel) + (pctWidth / 2d)) * 2d / pctWidth * pctWidth);
						float X1 = -Ys / 2f;
						float Y1 = -Xs / 2f;
						float X2 = Ys * 2f;
						float Y2 = Xs * 2f;
						System.Drawing.RectangleF RectangleF1 = new System.Drawing.RectangleF(X1, Y1, X2, Y2);
						graphics.DrawPie(new System.Drawing.Pen(myColours, (float)dblPenWidth), RectangleF1, (float)clsLiveMufCalcs.RADIAN_DEGREES(clsSun_data.Azimuth), 180f);
					}
					else
					{
						clsLines.DRAW_CIRCLE_GCM(myColours, clsSun_data.SunLatitude, clsSun_data.SunLongitude, (int)Math.Round(pctWidth), (int)Math.Round(pctHeight), ref graphics, collMapStr.intZoomLevel, dblMidLong, dblMidLat, (float)dblPenWidth, 20037.489493233323d / 2d);
					}

					// dblDistance2 measures how far the centre-to-sun distance lies from about
					// 10018.74.
					double dblDistance = clsLiveMufCalcs.CALCULATE_QRB(dblMidLat, dblMidLong, clsSun_data.SunLatitude, clsSun_data.SunLongitude);
					dblDistance2 = Math.Abs(dblDistance - 20037.489493233323d / 2d);

					double dblAzimuth;
					// Adding or subtracting pi gives the opposite azimuth and keeps an input in 0
					// to 2*pi inside that range; e.g. 1.0 becomes about 4.14 and 4.0 becomes about
					// 0.86.
					if (clsSun_data.Azimuth >= Math.PI)
					{
						dblAzimuth = clsSun_data.Azimuth - Math.PI;
					}
					else
					{
						dblAzimuth = clsSun_data.Azimuth + Math.PI;
					}

					// The seed is placed along the opposite azimuth. Take dblDistance 8000, which
					// gives dblDistance2 of about 2018.7. With intDrawDistance 3000, 2518.7 <
					// 3000, so the seed goes out 2518.7. With intDrawDistance 2000, 8000 is not
					// above 10518.74, so the last branch sends it out 20037.49 - 8000 + 500 =
					// 12537.49.
					if (dblDistance2 < 500d)
					{
						mynewEndPointArr = clsXY.NEW_LAT_LON_POS(dblMidLat, dblMidLong, clsLiveMufCalcs.RADIAN_DEGREES(dblAzimuth), 1000d);
					}
					else if (dblDistance2 + 500d < collMapStr.intDrawDistance)
					{
						mynewEndPointArr = clsXY.NEW_LAT_LON_POS(dblMidLat, dblMidLong, clsLiveMufCalcs.RADIAN_DEGREES(dblAzimuth), dblDistance2 + 500d);
					}
					else if (dblDistance > 10518.744746616661)
					{
						var centrePoint = new double[2];
						centrePoint[0] = dblMidLat;
						centrePoint[1] = dblMidLong;
						mynewEndPointArr = centrePoint;
					}
					else
					{
						mynewEndPointArr = clsXY.NEW_LAT_LON_POS(dblMidLat, dblMidLong, clsLiveMufCalcs.RADIAN_DEGREES(dblAzimuth), 20037.489493233323 - dblDistance + 500d);
					}

					// This ring is not pure white once blended, so it also bounds the fill at the
					// edge of the draw distance.
					if (collMapStr.chkEnableScrollbars)
					{
						clsLines.DRAW_CIRCLE(drawdist2 + 15f, dblMidLat, dblMidLong, ref graphics, InnerFoodcolorHex, collMapStr.intZoomLevel, (int)Math.Round(pctWidth), (int)Math.Round(pctHeight), dblMidLong, dblMidLat, 5f);
					}

					// The seed goes through RADIAN_DEGREES here and DEGREES_RADIAN inside
					// EXT_FLOOD_TYPE. Fill type 1 with White as the colour repaints the connected
					// white area around the seed in yellow.
					myBitmap = (System.Drawing.Bitmap)clsFloodFilling.EXT_FLOOD_TYPE(myBitmap, clsLiveMufCalcs.RADIAN_DEGREES(mynewEndPointArr[0]), clsLiveMufCalcs.RADIAN_DEGREES(mynewEndPointArr[1]), System.Drawing.Color.Yellow, System.Drawing.Color.White, dblMidLat, dblMidLong, collMapStr.intZoomLevel, myBitmap.Width, myBitmap.Height);

					// The flooded yellow becomes grey at alpha 90, and the black boundary becomes
					// the lighter grey at alpha 40.
					myBitmap = clsFloodFilling.CONVERT_A_COLOUR(myBitmap, System.Drawing.Color.Yellow, FloodcolorHex);
					myBitmap = clsFloodFilling.CONVERT_A_COLOUR(myBitmap, myColours, InnerFoodcolorHex);

					// A wide white band is painted outside the draw distance. Then every pure
					// white pixel, including the unfilled background, is made fully transparent.
					if (collMapStr.chkEnableScrollbars)
					{
						var graphicsRing = System.Drawing.Graphics.FromImage(myBitmap);
						clsLines.DRAW_CIRCLE(drawdist2 + 1205f, dblMidLat, dblMidLong, ref graphicsRing, System.Drawing.Color.White, collMapStr.intZoomLevel, (int)Math.Round(pctWidth), (int)Math.Round(pctHeight), dblMidLong, dblMidLat, 1200f);
						myBitmap = clsFloodFilling.CONVERT_A_COLOUR(myBitmap, System.Drawing.Color.White, System.Drawing.Color.FromArgb(0, 255, 255, 255));
					}

					graphics = System.Drawing.Graphics.FromImage(myBitmap);
					clsSun_data = clsSolar.SUN_POSITION(sun_date, dblMidLat, dblMidLong);
					clsLines.DRAW_POINT(clsSun_data.SunLatitude, clsSun_data.SunLongitude, ref graphics, System.Drawing.Color.Black, collMapStr.intZoomLevel, (int)Math.Round(pctWidth), (int)Math.Round(pctHeight), dblMidLong, dblMidLat, 6);
					clsLines.DRAW_POINT(clsSun_data.SunLatitude, clsSun_data.SunLongitude, ref graphics, System.Drawing.Color.Red, collMapStr.intZoomLevel, (int)Math.Round(pctWidth), (int)Math.Round(pctHeight), dblMidLong, dblMidLat, 5);
					clsLines.DRAW_POINT(clsSun_data.SunLatitude, clsSun_data.SunLongitude, ref graphics, System.Drawing.Color.Yellow, collMapStr.intZoomLevel, (int)Math.Round(pctWidth), (int)Math.Round(pctHeight), dblMidLong, dblMidLat, 4);
					clsMemoryManagement.FlushMemory(1);
					// The finished bitmap is composited unscaled, and the bitmap and its graphics
					// are then disposed.
					graphics_main_todo.DrawImageUnscaled(myBitmap, 0, 0);
					graphics.Dispose();
					myBitmap.Dispose();
					myBitmap = new System.Drawing.Bitmap(1, 1);
					myBitmap.Dispose();
					clsSun_data = clsSolar.SUN_POSITION(sun_date, dblMidLat, dblMidLong);
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					var clsError = new ERROR_THINGS();
					clsError.ERROR_HANDLING(Information.Err().Number, $"clsMapping.RETURN_SUN_GRAPHIC_FOOTPRINT({Information.Err().Source}, {Information.Err().Description})", EventLogEntryType.Error);
					Information.Err().Clear();
				}
				finally
				{
					try
					{
						var clsMemoryManagement = new MemoryManagement();
						clsMemoryManagement.FlushMemory(0);
					}
					catch (Exception ex)
					{
						Information.Err().Clear();
					}
				}
			}

			return RETURN_SUN_GRAPHIC_FOOTPRINT;
		}
	}
}
