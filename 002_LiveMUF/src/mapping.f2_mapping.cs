/*
 * Renders HF MUF overlays onto a map bitmap by walking a grid of latitude/longitude cell centres,
 * evaluating each cell through HFMUF, and painting a coloured square, a scaled point or a text
 * label for each cell. Both public methods paint onto a private mask bitmap the same size as
 * imgTemp1. They composite that mask onto imgTemp1 only after the whole grid is done, so the
 * caller's image changes in one step. Cell positions are projected around the centre locator held
 * in clsMapAll, and the drawing helpers come from LINES_CIRCLES_AND_SQUARES, XY_CONVERSIONS and
 * TEXT_FOR_MAPS. Exceptions are passed to ERROR_THINGS.ERR_HND rather than thrown.
 */
using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Threading;


namespace Live_MUF
{
	public class F2_MAPPING
	{
		private clsLiveMufCalcs clsMUF_CALCS = new clsLiveMufCalcs();
		private ERROR_THINGS clsERR = new ERROR_THINGS();
		/// <summary>
		/// Number of grid cells between optional pauses. When cboSleep is above zero, the loops
		/// sleep on cells 0, 1000, 2000 and so on.
		/// </summary>
		private const int iSlp = 1000;

		/// <summary>
		/// Colours each cell by the value HF_MUF_ANALYSIS_DATA writes into DUMMY for a path at
		/// fMuf. The path runs from the transmitter point to the cell. With blnHfMufLp set, each
		/// cell is first evaluated with that flag passed true and painted in a blue-only colour,
		/// then evaluated again in the normal pass.
		/// </summary>
		public void LOAD_PLOTS_FOR_HF_MUF_PATHS_RAW(clsMapping.MUF_MAPPING clsMapAll, ref System.Drawing.Bitmap imgTemp1, System.DateTime fDate, System.Drawing.Size pbSize, double fMuf)
		{
			//This plots the complete screen with HF MUF lines.
			//clsMapAll = whole set of values from the MAP
			//imgTemp1 = original finsihed map image
			//pbSize = width and height of image
			//fDate  contains the YEAR if required

			try
			{
				LINES_CIRCLES_AND_SQUARES clsSq = new LINES_CIRCLES_AND_SQUARES();
				// Projection centre for drawing and QRB tests, kept separate from lat1/lon1, which
				// may be the home locator.
				double llLatCentre = clsMUF_CALCS.CALCULATE_LATITUDE(clsMapAll.strCentreLoc);
				double llLonCentre = clsMUF_CALCS.CALCULATE_LONGITUDE(clsMapAll.strCentreLoc);
				Bitmap imgMask = new Bitmap(imgTemp1.Width, imgTemp1.Height);
				int intCount = 0;
				// Base fill colour parsed from an HTML colour string. Its R and B stay fixed in
				// the normal pass, while Gg is recomputed per cell in scaled mode.
				Color clrSquareFill = System.Drawing.ColorTranslator.FromHtml(clsMapAll.lblMappingSquareFillColour);
				int Rr = clrSquareFill.R;
				int Gg = clrSquareFill.G;
				int Bb = clrSquareFill.B;

				HFMUF CFM = new HFMUF(clsMapAll.MIN_EL, clsMapAll.FOT_f, clsMapAll.dBw, clsMapAll.dBd, clsMapAll.NTEMP, clsMapAll.DELTAF, clsMapAll.hF);
				double lat1 = 0;

				double lon1=0;
				double[,] FmufAll_bk = new double[1, 11];
				double[,] FmufAll = new double[1, 11];

				// The transmitter point is the home locator when chkForceHomeLoc is set, otherwise
				// the map centre.
				if (clsMapAll.chkForceHomeLoc == true)
				{
					lat1 = clsMUF_CALCS.CALCULATE_LATITUDE(clsMapAll.strHomeLoc);
					lon1 = clsMUF_CALCS.CALCULATE_LONGITUDE(clsMapAll.strHomeLoc);
				}
				else
				{
					lat1 = clsMUF_CALCS.CALCULATE_LATITUDE(clsMapAll.strCentreLoc);
					lon1 = clsMUF_CALCS.CALCULATE_LONGITUDE(clsMapAll.strCentreLoc);
				}
				//Tx position

				double SFI = 141;
				// Sentinel value: a cell is drawn only when DUMMY is above -10000 after the
				// analysis call.
				double DUMMY = -10000;
				DateTime Dates = fDate;
				double lat2 = 0;
				double lon2 = 0;
				double QRB = 0;
				// The date-derived SFI replaces the starting value of 141.
				SFI = CFM.SFI_VALUE(Dates);
				//SFI variables

				float fScaleEllipse = 1;
				PointF[] pts = null;
				SolidBrush br = new SolidBrush(Color.White);
				Graphics gfx = Graphics.FromImage((Image)imgMask);
				gfx.SmoothingMode = SmoothingMode.AntiAlias;
				// Walks cell centres from longitude -179.5 to 178.5 in 2° steps (180 columns) and
				// latitude -89.5 to 89.5 in 1° steps (180 rows), which is 32,400 cells per pass.
				for (double fX = -179.5; fX <= 180; fX = fX + 2)
				{
					for (double fY = -89.5; fY <= 90; fY++)
					{
						// Converts degrees to radians (π/180) before calling the analysis and
						// drawing helpers.
						lat2 = fY * 0.017453292519943295;
						lon2 = fX * 0.017453292519943295;

						if (clsMapAll.blnHfMufLp==true)
						{
							CFM.HF_MUF_ANALYSIS_DATA(SFI, lat1, lon1, lat2, lon2, new double[] { fMuf }, Dates, clsMapAll.blnHfMufLp, FmufAll_bk, ref DUMMY, false);
							if (DUMMY > -10000)
							{
								QRB = clsMUF_CALCS.CALCULATE_QRB(lat2, lon2, llLatCentre, llLonCentre);
								if (clsMapAll.chkScaleCentreTellow == true)
								{
									// Scaled mode maps DB_TO_RST inversely onto a channel: a
									// result of 9 gives 0 and 0 gives 255. Any result landing
									// outside 0–255 falls back to 255.
									Gg = 255 - System.Convert.ToInt32((CFM.DB_TO_RST(DUMMY) * 255 / 9.0));
									if (Gg < 0 | Gg > 255)
									{
										Gg = 255;
									}
									clrSquareFill = Color.FromArgb(clsMapAll.cboSquareTransparancy, 0, 0, Gg);
									// Cells whose QRB from the map centre is below 19700 are
									// filled as projected squares. Farther cells are drawn as
									// points, with fScaleEllipse scaled by sin(π/2 − lat), which
									// is cos(lat), so points shrink toward the poles.
									if (QRB < 19700)
									{

										pts = clsSq.DRAW_SQUARE(lat2, lon2, clsMapAll.intZoomLevel, pbSize.Width, pbSize.Height, llLonCentre, llLatCentre);
										br.Color = clrSquareFill;
										gfx.FillPolygon(br, pts);
									}
									else
									{
										fScaleEllipse = Convert.ToSingle(0.036710539199999996 * (Math.Sin(Math.PI / 2 - lat2) * 210) * clsMapAll.intZoomLevel);
										clsSq.DRAW_POINT(lat2, lon2, ref gfx, clrSquareFill, clsMapAll.intZoomLevel, imgMask.Width, imgMask.Height, llLonCentre, llLatCentre, fScaleEllipse);
									}

								}
								else
								{
									// Unscaled mode encodes strength in alpha instead: 18·RST + 30
									// is clamped to 30–255. So RST 0 gives 30, RST 5 gives 120,
									// and 13 or more gives 255.
									clrSquareFill = Color.FromArgb(Math.Max(Math.Min(18 * CFM.DB_TO_RST(DUMMY) + 30, 255), 30), 0, 0, Gg);
									if (QRB < 19700)
									{

										pts = clsSq.DRAW_SQUARE(lat2, lon2, clsMapAll.intZoomLevel, pbSize.Width, pbSize.Height, llLonCentre, llLatCentre);
										br.Color = clrSquareFill;
										gfx.FillPolygon(br, pts);
									}
									else
									{
										fScaleEllipse = Convert.ToSingle(0.036710539199999996 * (Math.Sin(Math.PI / 2 - lat2) * 210) * clsMapAll.intZoomLevel);
										clsSq.DRAW_POINT(lat2, lon2, ref gfx, clrSquareFill, clsMapAll.intZoomLevel, imgMask.Width, imgMask.Height, llLonCentre, llLatCentre, fScaleEllipse);
									}

								}

							}
						}


						// Normal pass, run for each cell whether or not the flagged pass drew. It
						// paints with the fill colour's R and B.
						CFM.HF_MUF_ANALYSIS_DATA(SFI, lat1, lon1, lat2, lon2, new double[] { fMuf }, Dates, false, FmufAll, ref DUMMY, false);
						if (DUMMY > -10000)
						{
							QRB = clsMUF_CALCS.CALCULATE_QRB(lat2, lon2, llLatCentre, llLonCentre);
							if (clsMapAll.chkScaleCentreTellow == true)
							{
								Gg = 255 - System.Convert.ToInt32((CFM.DB_TO_RST(DUMMY) * 255 / 9.0));
								if (Gg < 0 | Gg > 255)
								{
									Gg = 255;
								}
								clrSquareFill = Color.FromArgb(clsMapAll.cboSquareTransparancy, Rr, Gg, Bb);
								if (QRB < 19700)
								{

									pts = clsSq.DRAW_SQUARE(lat2, lon2, clsMapAll.intZoomLevel, pbSize.Width, pbSize.Height, llLonCentre, llLatCentre);
									br.Color = clrSquareFill;
									gfx.FillPolygon(br, pts);
								}
								else
								{
									fScaleEllipse = Convert.ToSingle(0.036710539199999996 * (Math.Sin(Math.PI / 2 - lat2) * 210) * clsMapAll.intZoomLevel);
									clsSq.DRAW_POINT(lat2, lon2, ref gfx, clrSquareFill, clsMapAll.intZoomLevel, imgMask.Width, imgMask.Height, llLonCentre, llLatCentre, fScaleEllipse);
								}

							}
							else
							{
								clrSquareFill = Color.FromArgb(Math.Max(Math.Min(18 * CFM.DB_TO_RST(DUMMY) + 30, 255), 30), Rr, Gg, Bb);
								if (QRB < 19700)
								{

									pts = clsSq.DRAW_SQUARE(lat2, lon2, clsMapAll.intZoomLevel, pbSize.Width, pbSize.Height, llLonCentre, llLatCentre);
									br.Color = clrSquareFill;
									gfx.FillPolygon(br, pts);
								}
								else
								{
									fScaleEllipse = Convert.ToSingle(0.036710539199999996 * (Math.Sin(Math.PI / 2 - lat2) * 210) * clsMapAll.intZoomLevel);
									clsSq.DRAW_POINT(lat2, lon2, ref gfx, clrSquareFill, clsMapAll.intZoomLevel, imgMask.Width, imgMask.Height, llLonCentre, llLatCentre, fScaleEllipse);
								}

							}


						}

						if (clsMapAll.cboSleep > 0 && intCount % iSlp == 0)
						{
							Thread.Sleep(clsMapAll.cboSleep);
						}
						intCount += 1;

					}

				}
				// The mask is finished. It is composited onto imgTemp1 at the origin in one
				// DrawImage, so semi-transparent cells blend over the existing map.
				gfx.Dispose();
				//Draw to image
				gfx = Graphics.FromImage((Image)imgTemp1);
				gfx.SmoothingMode = SmoothingMode.AntiAlias;
				gfx.DrawImage(imgMask, 0, 0);
				gfx.Dispose();
				br.Dispose();
				br = null;
				imgMask.Dispose();
				imgMask = new Bitmap(1, 1);
				imgMask.Dispose();
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("F2_MAPPING.LOAD_PLOTS_FOR_HF_MUF_PATHS_RAW(" + ex.ToString() + ")");
			}
		}

		/// <summary>
		/// Samples a MUF value for each grid cell. With mColour true it paints the value as a
		/// green-scaled square; with mColour false it writes the value as a number on a sparser
		/// grid.
		/// </summary>
		public void LOAD_PLOTS_FOR_HF_MUF_VALUES_RAW(clsMapping.MUF_MAPPING clsMapAll, ref System.Drawing.Bitmap imgTemp1, bool mColour, System.DateTime fDate, System.Drawing.Size pbSize)
		{

			//This plots the complete screen with either colour or contour lines.

			try
			{
				XY_CONVERSIONS clsXY = new XY_CONVERSIONS();
				TEXT_FOR_MAPS clsText = new TEXT_FOR_MAPS();
				LINES_CIRCLES_AND_SQUARES clsSq = new LINES_CIRCLES_AND_SQUARES();
				double llLatCentre = clsMUF_CALCS.CALCULATE_LATITUDE(clsMapAll.strCentreLoc);
				double llLonCentre = clsMUF_CALCS.CALCULATE_LONGITUDE(clsMapAll.strCentreLoc);
				ASTRO_MAPPING clsASTRO = new ASTRO_MAPPING();
				Bitmap imgMask = new Bitmap(imgTemp1.Width, imgTemp1.Height);
				int intCount = 0;
				HFMUF CFM = new HFMUF(clsMapAll.MIN_EL, clsMapAll.FOT_f, clsMapAll.dBw, clsMapAll.dBd, clsMapAll.NTEMP, clsMapAll.DELTAF, clsMapAll.hF);
				double SFI = 141;

				// Fixed distance used to place both ends of each sample path around the cell. It
				// is derived from CFM.hF_qrb and stays constant for the whole grid.
				double QRB = CFM.hF_qrb * 6371.2 / 2;

				DateTime Dates = fDate;
				double lat1 = 0;
				double lon1 = 0;
				double MUF = 0;
				//MUF variables
				SFI = CFM.SFI_VALUE(Dates);
				double SFI_SN = CFM.SFI_SN(SFI);
				//SFI variables

				int fontsize = 10;
				// Uses a smaller label font when zoomed out below 0.8.
				if (clsMapAll.intZoomLevel < 0.8)
				{
					fontsize = 8;
				}


				PointF pt;
				pt = new PointF();

				double QTF_1 = 0;
				double QTF_2 = 0;
				double lat1a = 0;
				double lon1a = 0;
				double lat2a = 0;
				double lon2a = 0;

				double QTF = 0;
				double QTF_f = 0;

				Color clrSquareFill = System.Drawing.ColorTranslator.FromHtml(clsMapAll.lblMappingSquareFillColour);
				int Rr = clrSquareFill.R;
				int Gg = clrSquareFill.G;
				int Bb = clrSquareFill.B;

				PointF[] pts = null;
				SolidBrush br = new SolidBrush(Color.White);


				float fScaleEllipse = 1;
				double fX_inc = 0;
				double fY_inc = 0;
				// Colour mode uses a 2°×1° grid. Contour mode uses 8°×4°, giving 45 columns by 45
				// rows of labels.
				if (mColour == true)
				{
					fX_inc = 2;
					fY_inc = 1;
				}
				else //contour
				{
					fX_inc = 8;
					fY_inc = 4;
				}
				Graphics gfx = Graphics.FromImage((Image)imgMask);
				gfx.SmoothingMode = SmoothingMode.AntiAlias;
				for (double fX = -179.5; fX <= 180; fX = fX + fX_inc)//2
				{
					for (double fY = -89.5; fY <= 90; fY = fY + fY_inc)//1
					{
						lat1 = 0.017453292519943295 * fY;
						lon1 = 0.017453292519943295 * fX;
						// RETURN_OBJECT_LATLON (object 0 at Dates) supplies a point whose bearing
						// from the cell gives QTF_1. Both path endpoints are then placed QRB away
						// from the cell, along QTF_1 and along QTF_2. lat2a/lon2a are overwritten
						// with the second endpoint.
						clsASTRO.RETURN_OBJECT_LATLON(0, Dates, lat1, lon1, ref lat2a, ref lon2a);
						QTF_1 = clsMUF_CALCS.CALCULATE_QTF_FAST(lat1, lon1, lat2a, lon2a);
						QTF_2 = clsMUF_CALCS.CALCULATE_QTF_LP(QTF_1, 180);
						clsXY.LAT_LON_FROM_QRB_QTF(lat1, lon1, QTF_1, QRB, ref lat1a, ref lon1a);
						clsXY.LAT_LON_FROM_QRB_QTF(lat1, lon1, QTF_2, QRB, ref lat2a, ref lon2a);
						// MUF of that path, floored to a whole number.
						MUF = Math.Floor(CFM.HF_MUF_ANALYSIS_BASE(SFI_SN, lat1a, lon1a, lat2a, lon2a, Dates));

						if (mColour == true)
						{
							// Colour scale: a MUF above 50 gives Gg 0. Otherwise (MUF −
							// 7)·5.930232558139535 is subtracted from 255, so 50 gives 0, 30 gives
							// 255 − 136 = 119, and 7 or below gives 255. MUF is changed here only
							// in colour mode.
							if (MUF > 50)
							{
								Gg = 0;
							}
							else
							{
								MUF = MUF - 7;
								if (MUF > 0)
								{
									Gg = 255 - System.Convert.ToInt32(MUF * 5.930232558139535);
								}
								else
								{
									Gg = 255;
								}
							}

							clrSquareFill = Color.FromArgb(clsMapAll.cboSquareTransparancy, Rr, Gg, Bb);
							if (clsMUF_CALCS.CALCULATE_QRB(lat1, lon1, llLatCentre, llLonCentre) < 19700)
							{
								pts = clsSq.DRAW_SQUARE(lat1, lon1, clsMapAll.intZoomLevel, pbSize.Width, pbSize.Height, llLonCentre, llLatCentre);
								br.Color = clrSquareFill;
								gfx.FillPolygon(br, pts);
							}
							else
							{
								fScaleEllipse = Convert.ToSingle(0.036710539199999996 * (Math.Sin(Math.PI / 2 - lat1) * 210) * clsMapAll.intZoomLevel);
								clsSq.DRAW_POINT(lat1, lon1, ref gfx, clrSquareFill, clsMapAll.intZoomLevel, imgMask.Width, imgMask.Height, llLonCentre, llLatCentre, fScaleEllipse);
							}
						}
						else
						{
							// Contour mode writes the unadjusted floored MUF centred on the cell's
							// projected point. No QRB test applies here.
							pt = clsXY.LATLON_CONVERT_TO_XY_PT(lat1, lon1, llLatCentre, llLonCentre, clsMapAll.intZoomLevel, pbSize.Width, pbSize.Height);
							clsText.PICTURE_WRITE_TEXT_MID_CENTERED(pt, Convert.ToInt32(MUF).ToString(), Color.Black, "Arial", fontsize, ref gfx, FontStyle.Regular, 1);
						}
						if (clsMapAll.cboSleep > 0 && intCount % iSlp == 0)
						{
							Thread.Sleep(clsMapAll.cboSleep);
						}
						intCount += 1;

					}
				}
				gfx.Dispose();
				//Draw to image
				gfx = Graphics.FromImage((Image)imgTemp1);
				gfx.SmoothingMode = SmoothingMode.AntiAlias;
				gfx.DrawImage(imgMask, 0, 0);
				gfx.Dispose();
				br.Dispose();
				br = null;
				imgMask.Dispose();
				imgMask = new Bitmap(1, 1);
				imgMask.Dispose();
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("F2_MAPPING.LOAD_PLOTS_FOR_HF_MUF_VALUES_RAW(" + ex.ToString() + ")");
			}

		}


	}
}
