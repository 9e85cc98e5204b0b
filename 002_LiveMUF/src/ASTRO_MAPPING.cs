/*
 * Prepares and renders astronomical overlays for the MUF map: it fills the settings object with
 * tables of planets, radio noise sources, user objects and constellation data, and draws or
 * describes where a chosen body sits relative to the map. Every position query goes through
 * SOLAR.OBJECT_POSITION with the date split into parts and an observer latitude/longitude, and the
 * result is kept in the shared clsSun_data field, so each method overwrites whatever the previous
 * call left there. Radian results are turned into degrees with the factor 180/π (57.2957…), and
 * right ascension is further divided by 15 to give hours. Every public method catches its own
 * exceptions, reports them through ERROR_THINGS.ERR_HND and returns an empty or default value
 * instead of throwing.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace Live_MUF
{
	// notes
	// http://aa.usno.navy.mil/data/docs/AltAz.php <- calcs
	// http://www.vis5d.org/doc-5.4/proginfo/sun_position.html <- calcs going from above to az/el
	// http://www-static.cc.gatech.edu/projects/ihpca/recordings/shtech10/07Astro_azel.pdf <- calcs going from above to az/el


	public class ASTRO_MAPPING
	{
		private USER_THINGS.User_Details clsUserDetail = USER_THINGS.GetUserDetail;
		/// <summary>
		/// Holds the last SOLAR.Astro_data computed by any method here; each drawing or text method
		/// reassigns it before reading it.
		/// </summary>
		private SOLAR.Astro_data clsSun_data;


		/// <summary>
		/// Builds binAstro1 from the planet and noise flags, then appends the optional user files
		/// and the two constellation files, all through LOAD_ASTRO_OBJECTS_FROM_FILE. Each row has
		/// six columns: index, name, right ascension, declination, a value read as frequency
		/// (built-in rows use "-100") and a hex colour. The whole body is one try block, so an
		/// exception in any step is logged and the later files are not loaded.
		/// </summary>
		public void LOAD_BINS(
			ref clsMapping.MUF_MAPPING clsSaveMapSettings
			)
		{
			try
			{
				// Four table shapes follow: planets with noise sources gives 17 rows, planets only
				// 9, Sun and Moon with noise sources 10, and neither flag gives just Sun and Moon
				// (2 rows); the index column is renumbered to match each shape.
				if (clsSaveMapSettings.asPlanetDraw == true || clsSaveMapSettings.asPlanetLabel == true)
				{
					if (clsSaveMapSettings.asNoiseDraw == true || clsSaveMapSettings.asNoiseLabel == true)
						clsSaveMapSettings.binAstro1 = new string[17, 6] {
						{"0", "Sun" , "", "", "-100", "FFFFFF"},
						{"1", "Moon", "", "", "-100", "FFFFFF"},
						{"2", "Mercury", "", "", "-100", "FFFFFF"},
						{"3", "Venus" , "", "", "-100", "FFFFFF"},
						{"4", "Mars" , "", "", "-100", "FFFFFF"},
						{"5", "Jupiter", "", "", "-100", "FFFFFF"},
						{"6", "Saturn", "", "", "-100", "FFFFFF"},
						{"7", "Uranus" , "", "", "-100", "FFFFFF"},
						{"8", "Neptune" , "", "", "-100", "FFFFFF"},
						{"9", "NOISE SOURCE Coldsky(+)", "09h30m00.0s", "+40d01m00.0s", "-100", "FFFFFF"},
						{"10", "NOISE SOURCE Coldsky(0)", "22h30m00.0s", "+00d00m00.0s", "-100", "FFFFFF"},
						{"11", "NOISE SOURCE Cassiopeia-A", "23h23m25.8s", "+58d48m53.4s", "-100", "FFFFFF"},
						{"12", "NOISE SOURCE Cygnus-A", "19h58m12.0s", "+40d36m00.0s", "-100", "FFFFFF"},
						{"13", "NOISE SOURCE Taurus-A", "05h31m48.0s", "+22d00m00.0s", "-100", "FFFFFF"},
						{"14", "NOISE SOURCE Virgo-A (M87)", "12h28m12.0s", "+12d42m00.0s", "-100", "FFFFFF"},
						{"15", "NOISE SOURCE Sagittarius-A", "17h43m12.0s", "-28d54m00.0s", "-100", "FFFFFF"},
						{"16", "NOISE SOURCE Andromeda M31", "00h42m44.3s", "+41d16m09.0s", "-100", "FFFFFF"}
						};
					else
						clsSaveMapSettings.binAstro1 = new string[9, 6] {
						{"0", "Sun" , "", "", "-100", "FFFFFF"},
						{"1", "Moon", "", "", "-100", "FFFFFF"},
						{"2", "Mercury", "", "", "-100", "FFFFFF"},
						{"3", "Venus" , "", "", "-100", "FFFFFF"},
						{"4", "Mars" , "", "", "-100", "FFFFFF"},
						{"5", "Jupiter", "", "", "-100", "FFFFFF"},
						{"6", "Saturn", "", "", "-100", "FFFFFF"},
						{"7", "Uranus" , "", "", "-100", "FFFFFF"},
						{"8", "Neptune" , "", "", "-100", "FFFFFF"}
						};
				}
				else
				{
					// In this branch the noise sources are numbered from 2 because only Sun and
					// Moon precede them.
					if (clsSaveMapSettings.asNoiseDraw == true || clsSaveMapSettings.asNoiseLabel == true)
						clsSaveMapSettings.binAstro1 = new string[10, 6] {
						{"0", "Sun" , "", "", "-100", "FFFFFF"},
						{"1", "Moon", "", "", "-100", "FFFFFF"},
						{"2", "NOISE SOURCE Coldsky(+)", "09h30m00.0s", "+40d01m00.0s", "-100", "FFFFFF"},
						{"3", "NOISE SOURCE Coldsky(0)", "22h30m00.0s", "+00d00m00.0s", "-100", "FFFFFF"},
						{"4", "NOISE SOURCE Cassiopeia-A", "23h23m25.8s", "+58d48m53.4s", "-100", "FFFFFF"},
						{"5", "NOISE SOURCE Cygnus-A", "19h58m12.0s", "+40d36m00.0s", "-100", "FFFFFF"},
						{"6", "NOISE SOURCE Taurus-A", "05h31m48.0s", "+22d00m00.0s", "-100", "FFFFFF"},
						{"7", "NOISE SOURCE Virgo-A (M87)", "12h28m12.0s", "+12d42m00.0s", "-100", "FFFFFF"},
						{"8", "NOISE SOURCE Sagittarius-A", "17h43m12.0s", "-28d54m00.0s", "-100", "FFFFFF"},
						{"9", "NOISE SOURCE Andromeda M31", "00h42m44.3s", "+41d16m09.0s", "-100", "FFFFFF"}
						};
					else
						clsSaveMapSettings.binAstro1 = new string[2, 6] {
						{"0", "Sun" , "", "", "-100", "FFFFFF"},
						{"1", "Moon", "", "", "-100", "FFFFFF"}
						};
				}

				// User file 1 is appended to the built-in table, so its rows take indexes that
				// continue after the last built-in row.
				if (clsSaveMapSettings.asFile1Path.Trim().Length > 0)
					LOAD_ASTRO_OBJECTS_FROM_FILE(clsSaveMapSettings.asFile1Path, ref clsSaveMapSettings.binAstro1, false);

				if (clsSaveMapSettings.asFile2Path.Trim().Length > 0)
				{
					// Files 2 and 3 each start from a fresh one-row seed; the loader copies
					// existing rows first, so this seed stays as row 0 of the result.
					clsSaveMapSettings.binAstro2 = new string[1, 6] { { "0", "poo", "", "", "1000", "FFFFFF" } };
					LOAD_ASTRO_OBJECTS_FROM_FILE(clsSaveMapSettings.asFile2Path, ref clsSaveMapSettings.binAstro2, false);
				}

				if (clsSaveMapSettings.asFile3Path.Trim().Length > 0)
				{
					clsSaveMapSettings.binAstro3 = new string[1, 6] { { "0", "poo", "", "", "1000", "FFFFFF" } };
					LOAD_ASTRO_OBJECTS_FROM_FILE(clsSaveMapSettings.asFile3Path, ref clsSaveMapSettings.binAstro3, false);
				}

				// Path separator for the astro folder: backslash by default, forward slash when
				// the user detail flags Mono on Linux.
				string test1 = "\\";
				if (USER_THINGS.GetUserDetail.mono_linux == true) test1 = "/";


				//							LOAD ASTRO-CONSTELLATION FILES
				clsSaveMapSettings.binAstroConPt = new string[1, 6] { { "0", "poo", "", "", "1000", "FFFFFF" } };
				// Constellation name points are parsed with coType false, i.e. the same
				// name/RA/Dec layout as the object files.
				LOAD_ASTRO_OBJECTS_FROM_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPath + "astro" + test1 + "con_names.dat", ref clsSaveMapSettings.binAstroConPt, false);

				clsSaveMapSettings.binAstroConLn = new string[1, 6] { { "", "", "", "", "", "" } };
				// Constellation lines use coType true, which expects four fixed-length fields per
				// line; the one-row seed of empty strings becomes row 0.
				LOAD_ASTRO_OBJECTS_FROM_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPath + "astro" + test1 + "con_lines.dat", ref clsSaveMapSettings.binAstroConLn, true);

			}
			catch (Exception ex)
			{
				ERROR_THINGS clsERROR = new ERROR_THINGS();
				clsERROR.ERR_HND("ASTRO_MAPPING.LOAD_BINS(" + ex.ToString() + ")");
			}
		}



		/// <summary>
		/// Appends valid lines of a comma-separated text file to arrAstro and replaces the caller's
		/// array with an exactly sized copy. Existing rows are kept first, then each accepted line
		/// gets its row position as its index string. If the file does not exist the array is left
		/// untouched; in both cases the method then calls FlushMemory(1), ignoring any failure
		/// there.
		/// </summary>
		private void LOAD_ASTRO_OBJECTS_FROM_FILE(
			string filename,
			ref string[,] arrAstro,
			bool coType
			)
		{
			try
			{
				int rows = 0;
				int i = 0;
				string[] s = null;
				string[] tempsplit = null;
				// The carriage-return splitter set here is replaced by a comma before any line is
				// split.
				char splitter = Convert.ToChar(STRING_THINGS.GetVb_Cr);
				STRING_THINGS clsSPLIT = new STRING_THINGS();
				FILE_THINGS clsFILE = new FILE_THINGS();

				if (System.IO.File.Exists(filename) == true)
				{
					// The file is split on line feeds; the cleaning step below is applied to each
					// piece afterwards.
					s = clsFILE.READ_TEXT_FILE(filename).Split(Convert.ToChar(STRING_THINGS.GetVb_Lf));
					// Scratch array sized for every file line plus every existing row, enough even
					// if every line is accepted.
					string[,] temp = new string[(s.GetUpperBound(0) + 1) + (arrAstro.GetUpperBound(0)) + 1, 6];

					// Copies the existing rows unchanged so earlier entries (built-in objects or a
					// seed row) keep their positions at the front.
					for (i = 0; i <= arrAstro.GetUpperBound(0); i += 1)
					{
						temp[rows, 0] = arrAstro[rows, 0];
						temp[rows, 1] = arrAstro[rows, 1];
						temp[rows, 2] = arrAstro[rows, 2];
						temp[rows, 3] = arrAstro[rows, 3];
						temp[rows, 4] = arrAstro[rows, 4];
						temp[rows, 5] = arrAstro[rows, 5];
						rows = rows + 1;
					}

					if (System.IO.File.Exists(filename) == true)
					{
						splitter = Convert.ToChar(",");

						for (i = 0; i <= s.GetUpperBound(0); i += 1)
						{
							// Each line has quotes handled by REMOVE_QUOTES, is passed through
							// CLEAN_CARRIAGE_DATA and has all tabs stripped before any length
							// checks.
							s[i] = clsSPLIT.CLEAN_CARRIAGE_DATA(clsSPLIT.REMOVE_QUOTES(s[i])).Replace(STRING_THINGS.GetVb_Tab, "");

							// A '#' anywhere in the line makes the whole line ignored, not just
							// the text after it.
							if (s[i].IndexOf("#") == -1)
							{
								tempsplit = s[i].Split(splitter);
								// At least three comma-separated fields are required; shorter
								// lines are skipped silently.
								if (tempsplit.GetUpperBound(0) >= 2)
								{
									if (coType == true)
									{
										// Line mode accepts a row only when the four trimmed
										// fields have lengths 11, 12, 11 and 12, stores them in
										// columns 1, 2, 3 and 5, and fixes column 4 at "-100".
										if (tempsplit[0].Trim().Length == 11 & tempsplit[1].Trim().Length == 12 && tempsplit[2].Trim().Length == 11 & tempsplit[3].Trim().Length == 12)
										{
											temp[rows, 0] = rows.ToString();
											temp[rows, 1] = tempsplit[0].Trim(); // carrier
											temp[rows, 2] = tempsplit[1].Trim(); // ra
											temp[rows, 3] = tempsplit[2].Trim(); // dec
											temp[rows, 4] = "-100"; // freq
											temp[rows, 5] = tempsplit[3].Trim(); // colour
											rows = rows + 1;
										}
									}
									else
									{
										// bins
										if (tempsplit[1].Trim().Length == 11 & tempsplit[2].Trim().Length == 12)
										{
											// Object mode keys on the coordinate widths:
											// "09h30m00.0s" is 11 characters and "+40d01m00.0s" is
											// 12, so field 1 must be 11 long and field 2 12 long
											// or the line is dropped.
											temp[rows, 0] = rows.ToString();
											temp[rows, 1] = tempsplit[0].Trim(); // carrier
											temp[rows, 2] = tempsplit[1].Trim(); // ra
											temp[rows, 3] = tempsplit[2].Trim(); // dec
											// With five fields both frequency and colour come from
											// the file; with four the colour defaults to FFFFFF.
											if (tempsplit.GetUpperBound(0) == 4)
											{
												temp[rows, 4] = tempsplit[3].Trim(); // freq
												temp[rows, 5] = tempsplit[4].Trim(); // colour
											}
											else if (tempsplit.GetUpperBound(0) == 3)
											{
												temp[rows, 4] = tempsplit[3].Trim(); // freq
												temp[rows, 5] = "FFFFFF"; // colour
											}
											else
											{
												// With three fields, or with more than five,
												// frequency becomes "0" and colour FFFFFF.
												temp[rows, 4] = "0"; // freq
												temp[rows, 5] = "FFFFFF"; // colour
											}
											rows = rows + 1;
										}
									}
								}
							}
						}
					}

					// rows now counts filled rows, so stepping back one gives the last valid
					// index; for example 9 built-in rows plus 3 accepted lines gives rows 12, last
					// index 11, and a 12-row result.
					rows = rows - 1;
					string[,] arrTemp = new string[rows + 1, 6];
					for (i = 0; i <= rows; i += 1)
					{
						arrTemp[i, 0] = temp[i, 0];
						arrTemp[i, 1] = temp[i, 1];
						arrTemp[i, 2] = temp[i, 2];
						arrTemp[i, 3] = temp[i, 3];
						arrTemp[i, 4] = temp[i, 4];
						arrTemp[i, 5] = temp[i, 5];
					}
					// Because arrAstro is passed by ref, the caller's field now points at the new
					// trimmed array.
					arrAstro = arrTemp;

					temp = null;
					arrTemp = null;
				}

				try
				{
					MemoryManagement clsRAM = new MemoryManagement();
					clsRAM.FlushMemory(1);
				}
				catch (Exception ex_ram)
				{
				}
			}
			catch (Exception ex)
			{
				ERROR_THINGS clsERROR = new ERROR_THINGS();
				clsERROR.ERR_HND("frmSOLAR.LOAD_ASTRO_OBJECTS(" + ex.ToString() + ")");
			}
		}




		/// <summary>
		/// Returns hover text for the map point (Xc, Yc) when it lies within 200 distance units of
		/// the point under the selected object, otherwise an empty string. The pixel is turned into
		/// a locator using midlat/midlon, while the object's position is computed for
		/// midlat2/midlon2. FlushMemory(0) runs in finally on every path, and its own failures are
		/// ignored.
		/// </summary>
		public string RETURN_ASTRO_DETAIL(double Xc, double Yc, int pctWidth, int pctHeight, double midlat, double midlon, clsMapping.MUF_MAPPING collMapStr, double midlat2, double midlon2, DateTime sun_date)
		{
			try
			{
				string returnme = "";
				clsLiveMufCalcs clsFunky = new clsLiveMufCalcs();
				SOLAR clsSUN = new SOLAR();

				double newX = Xc;
				double newY = Yc;

				TEXT_FOR_MAPS clsTEXT = new TEXT_FOR_MAPS();
				clsSun_data = clsSUN.OBJECT_POSITION(collMapStr.objectNumber, sun_date.Year, sun_date.Month, sun_date.Day, sun_date.Hour, sun_date.Minute, sun_date.Second, sun_date.Millisecond, midlat2, midlon2, false, 0, "", "");
				// Screen coordinates become a locator string first; its latitude and longitude are
				// then read back out of that locator for the distance check.
				string strReturn = clsTEXT.RETURN_MAP_POS_LOCATOR(Convert.ToSingle(newX), Convert.ToSingle(newY), midlat, midlon, pctWidth, pctHeight, collMapStr.intZoomLevel);
				double newQRB = clsFunky.CALCULATE_QRB(clsFunky.CALCULATE_LATITUDE(strReturn), clsFunky.CALCULATE_LONGITUDE(strReturn), clsSun_data.ObjLatitude, clsSun_data.ObjLongitude);
				// Threshold example: a cursor 150 units from the sub-object point gets the text,
				// one at 250 gets "".
				if (newQRB < 200)
				{
					// Two blank lines are prefixed so the text can be appended below existing
					// tooltip content.
					returnme = STRING_THINGS.GetVb_CrLf + STRING_THINGS.GetVb_CrLf;
					returnme = returnme + collMapStr.objectName + " azimuth: " + Math.Round(clsSun_data.Azimuth * 57.29577951308232, 2) + Convert.ToChar(176);
					returnme = returnme + ", " + collMapStr.objectName + " Elevation: " + Math.Round(clsSun_data.Altitude * 57.29577951308232, 2) + Convert.ToChar(176) + STRING_THINGS.GetVb_CrLf;
					returnme = returnme + "Declination: " + Math.Round(clsSun_data.DEC * 57.29577951308232, 2) + Convert.ToChar(176);
					// RA in radians becomes degrees via 180/π, then hours by dividing by 15 (e.g.
					// 90° becomes 6 h), and DEGREES_HOURS formats it with h/m/s markers.
					returnme = returnme + ", Right Ascension: " + clsFunky.DEGREES_HOURS(clsSun_data.RA * 57.29577951308232 / 15, "h", "m", "s", " ", false, true, 2);
					return returnme;
				}
				else
					return "";
			}
			catch (Exception ex)
			{
				ERROR_THINGS clsERROR = new ERROR_THINGS();
				clsERROR.ERR_HND("clsMapping.RETURN_ASTRO_DETAIL(" + ex.ToString() + ")");
				return "";
			}
			finally
			{
				try
				{
					MemoryManagement clsRAM = new MemoryManagement();
					clsRAM.FlushMemory(0);
				}
				catch (Exception ex_ram)
				{
				}
			}
		}



		/// <summary>
		/// Builds a single status line for the selected object. The observer is the home locator
		/// when chkForceHomeLoc is set and the map centre locator otherwise, but the text always
		/// names the centre locator. The point under the object is given as a 6-character locator.
		/// </summary>
		public string GET_ASTRO_DETAIL_TEXT(
			clsMapping.MUF_MAPPING collMapStr, DateTime sun_date)
		{
			try
			{
				string returnme = "";
				clsLiveMufCalcs clsFunky = new clsLiveMufCalcs();
				SOLAR clsSUN = new SOLAR();

				double fixedLat = 0;
				double fixedLon = 0;
				if (collMapStr.chkForceHomeLoc == true)
				{
					fixedLat = clsFunky.CALCULATE_LATITUDE(collMapStr.strHomeLoc);
					fixedLon = clsFunky.CALCULATE_LONGITUDE(collMapStr.strHomeLoc);
				}
				else
				{
					fixedLat = clsFunky.CALCULATE_LATITUDE(collMapStr.strCentreLoc);
					fixedLon = clsFunky.CALCULATE_LONGITUDE(collMapStr.strCentreLoc);
				}

				clsSun_data = clsSUN.OBJECT_POSITION(collMapStr.objectNumber, sun_date.Year, sun_date.Month, sun_date.Day, sun_date.Hour, sun_date.Minute, sun_date.Second, sun_date.Millisecond, fixedLat, fixedLon, false, 0, "", "");

				returnme = "Map locator " + collMapStr.strCentreLoc;
				returnme = returnme + ", " + collMapStr.objectName + " above loc " + clsFunky.CALCULATE_LOCATOR(clsSun_data.ObjLatitude, clsSun_data.ObjLongitude, 6);
				returnme = returnme + ", " + collMapStr.objectName + " azimuth: " + Math.Round(clsSun_data.Azimuth * 57.29577951308232, 2) + Convert.ToChar(176);
				returnme = returnme + ", " + collMapStr.objectName + " Elevation: " + Math.Round(clsSun_data.Altitude * 57.29577951308232, 2) + Convert.ToChar(176);
				returnme = returnme + ", Declination: " + Math.Round(clsSun_data.DEC * 57.29577951308232, 2) + Convert.ToChar(176);
				returnme = returnme + ", Right Ascension: " + clsFunky.DEGREES_HOURS(clsSun_data.RA * 57.29577951308232 / 15, "h", "m", "s", " ", false, true, 2);
				return returnme;

			}
			catch (Exception ex)
			{
				ERROR_THINGS clsERROR = new ERROR_THINGS();
				clsERROR.ERR_HND("clsMapping.GET_ASTRO_DETAIL_TEXT(" + ex.ToString() + ")");
				return "";
			}
			finally
			{
				try
				{
					MemoryManagement clsRAM = new MemoryManagement();
					clsRAM.FlushMemory(0);
				}
				catch (Exception ex_ram)
				{
				}
			}
		}

		/// <summary>
		/// Writes the latitude and longitude of the point under object obj into oLat and oLon, as
		/// seen from (hLat, hLon). If the position call throws, neither ref value is assigned, so
		/// the caller keeps its previous values.
		/// </summary>
		public void RETURN_OBJECT_LATLON(
			int obj,
			DateTime sun_date,
			double hLat,
			double hLon,
			ref double oLat,
			ref double oLon
			)
		{
			try
			{
				SOLAR clsSUN = new SOLAR();
				clsSun_data = clsSUN.OBJECT_POSITION(obj, sun_date.Year, sun_date.Month, sun_date.Day, sun_date.Hour, sun_date.Minute, sun_date.Second, sun_date.Millisecond, hLat, hLon, false, 0, "", "");
				oLat = clsSun_data.ObjLatitude;
				oLon = clsSun_data.ObjLongitude;
			}
			catch (Exception ex)
			{
				ERROR_THINGS clsERROR = new ERROR_THINGS();
				clsERROR.ERR_HND("clsMapping.RETURN_OBJECT_LATLON(" + ex.ToString() + ")");
			}
		}

		/// <summary>
		/// Returns the full position record for obj, or default(SOLAR.Astro_data) if the
		/// calculation throws; callers cannot tell failure from a genuine default record by the
		/// return value alone.
		/// </summary>
		public SOLAR.Astro_data RETURN_OBJECT_DETAIL(
			int obj,
			DateTime sun_date,
			double hLat,
			double hLon
			)
		{
			try
			{
				SOLAR clsSUN = new SOLAR();
				return clsSUN.OBJECT_POSITION(obj, sun_date.Year, sun_date.Month, sun_date.Day, sun_date.Hour, sun_date.Minute, sun_date.Second, sun_date.Millisecond, hLat, hLon, false, 0, "", "");
			}
			catch (Exception ex)
			{
				ERROR_THINGS clsERROR = new ERROR_THINGS();
				clsERROR.ERR_HND("clsMapping.RETURN_OBJECT_DETAIL(" + ex.ToString() + ")");
				return default(SOLAR.Astro_data);
			}
		}

		/// <summary>
		/// Draws the selected object's terminator line for the map centre location onto the
		/// supplied Graphics in translucent grey, then marks the object's position with a
		/// three-layer dot. MemoryManagement is created before the try so that the finally block
		/// can always call FlushMemory(0).
		/// </summary>
		public void RETURN_ASTRO_GRAPHIC_GREYLINE(
			Graphics graphics_main,
			int pctWidth,
			int pctHeight,
			clsMapping.MUF_MAPPING collMapStr,
			DateTime sun_date
			)
		{
			MemoryManagement clsRAM = new MemoryManagement();

			try
			{
				clsLiveMufCalcs clsFunky = new clsLiveMufCalcs();
				SOLAR clsSUN = new SOLAR();
				LINES_CIRCLES_AND_SQUARES clsDRAW_LINE = new LINES_CIRCLES_AND_SQUARES();

				// Alpha 90 of 255 keeps the grey line translucent over the map.
				Color foreColour = Color.FromArgb(90, 150, 150, 150);
				double fixedLat = clsFunky.CALCULATE_LATITUDE(collMapStr.strCentreLoc);
				double fixedLon = clsFunky.CALCULATE_LONGITUDE(collMapStr.strCentreLoc);

				Color midColour;
				// Marker centre colours by object name; any name not listed, including noise
				// sources, falls back to yellow.
				if (collMapStr.objectName == "Sun")
					midColour = Color.Yellow;
				else if (collMapStr.objectName == "Moon")
					midColour = Color.DarkGray;
				else if (collMapStr.objectName == "Mercury")
					midColour = Color.DarkGray;
				else if (collMapStr.objectName == "Venus")
					midColour = Color.Gold;
				else if (collMapStr.objectName == "Mars")
					midColour = Color.Red;
				else if (collMapStr.objectName == "Jupiter")
					midColour = Color.Orange;
				else if (collMapStr.objectName == "Saturn")
					midColour = Color.LightYellow;
				else if (collMapStr.objectName == "Uranus")
					midColour = Color.Cyan;
				else if (collMapStr.objectName == "Neptune")
					midColour = Color.LightBlue;
				else
					midColour = Color.Yellow;

				clsSun_data = clsSUN.OBJECT_POSITION(collMapStr.objectNumber, sun_date.Year, sun_date.Month, sun_date.Day, sun_date.Hour, sun_date.Minute, sun_date.Second, sun_date.Millisecond, fixedLat, fixedLon, false, 0, "", "");
				// Pen width grows linearly with zoom: the constant times intZoomLevel over 100, so
				// zoom 100 gives about 1839 and zoom 50 about 919.
				double newPing = Convert.ToSingle(1838.9693387207287 * collMapStr.intZoomLevel / 100);

				// When the object is within 0.3° of the horizon and the draw distance is over
				// 5000, a half-pie starting at the object's azimuth is drawn instead of a
				// great-circle ring; in every other case DRAW_CIRCLE_GCM draws the ring around the
				// object's position with the fixed distance constant.
				if (Math.Abs(clsSun_data.Altitude * 57.29577951308232) < 0.3 & collMapStr.intDrawDistance > 5000)
				{
					float fbut1a = 0;
					float fbut1b = 0;
					// The expression reduces to 2 × (lat × zoom + height/2); for example lat 0,
					// zoom 1, height 600 gives 600, and the rectangle then spans from -300 with
					// height 1200.
					fbut1a = Convert.ToSingle((((fixedLat) * collMapStr.intZoomLevel) + (pctHeight / 2d)) * 2d / Convert.ToDouble(pctHeight) * pctHeight);
					fbut1b = Convert.ToSingle((((fixedLon) * collMapStr.intZoomLevel) + (pctWidth / 2d)) * 2d / Convert.ToDouble(pctWidth) * pctWidth);
					RectangleF rect1 = new RectangleF(Convert.ToSingle(-fbut1b / 2d), Convert.ToSingle(-fbut1a / 2d), Convert.ToSingle(fbut1b * 2d), Convert.ToSingle(fbut1a * 2d));
					// The sweep of 180 starts at the azimuth converted to degrees, so only half
					// the ellipse is drawn.
					graphics_main.DrawPie(new Pen(foreColour, Convert.ToSingle(newPing)), rect1, Convert.ToSingle(clsSun_data.Azimuth * 57.29577951308232), 180);
				}
				else
					clsDRAW_LINE.DRAW_CIRCLE_GCM(
						foreColour,
						clsSun_data.ObjLatitude,
						clsSun_data.ObjLongitude,
						pctWidth,
						pctHeight,
						ref graphics_main,
						collMapStr.intZoomLevel,
						fixedLon,
						fixedLat,
						Convert.ToSingle(newPing),
						10018.754171394621
						);

				// Position is recomputed with the same arguments before the marker is drawn.
				clsSun_data = clsSUN.OBJECT_POSITION(collMapStr.objectNumber, sun_date.Year, sun_date.Month, sun_date.Day, sun_date.Hour, sun_date.Minute, sun_date.Second, sun_date.Millisecond, fixedLat, fixedLon, false, 0, "", "");
				// Three concentric dots of size 6, 5 and 4 (black, red, then the object colour)
				// give the marker a black-and-red border.
				clsDRAW_LINE.DRAW_POINT(clsSun_data.eLatitude, clsSun_data.eLongitude, ref graphics_main, Color.Black, collMapStr.intZoomLevel, pctWidth, pctHeight, fixedLon, fixedLat, 6);
				clsDRAW_LINE.DRAW_POINT(clsSun_data.eLatitude, clsSun_data.eLongitude, ref graphics_main, Color.Red, collMapStr.intZoomLevel, pctWidth, pctHeight, fixedLon, fixedLat, 5);
				clsDRAW_LINE.DRAW_POINT(clsSun_data.eLatitude, clsSun_data.eLongitude, ref graphics_main, midColour, collMapStr.intZoomLevel, pctWidth, pctHeight, fixedLon, fixedLat, 4);
			}
			catch (Exception ex)
			{
				ERROR_THINGS clsERROR = new ERROR_THINGS();
				clsERROR.ERR_HND("clsMapping.RETURN_ASTRO_GRAPHIC_GREYLINE(" + ex.ToString() + ")");
			}
			finally
			{
				try
				{
					clsRAM.FlushMemory(0);
				}
				catch (Exception ex_ram)
				{
				}
			}
		}


		/// <summary>
		/// Renders the lit or visible footprint of the selected object: it draws the boundary
		/// circle on an off-screen white bitmap, flood-fills one side, recolours everything to
		/// translucent shades, then copies the bitmap onto graphics_main_todo. The early exit for
		/// oversized maps and the normal end both return false, so the result carries no success
		/// signal.
		/// </summary>
		public bool RETURN_ASTRO_GRAPHIC_FOOTPRINT(
			Graphics graphics_main_todo,
			int pctWidth,
			int pctHeight,
			clsMapping.MUF_MAPPING collMapStr,
			DateTime sun_date
			)
		{
			try
			{
				IMAGE_THINGS clsIMAGE = new IMAGE_THINGS();
				// Off-screen canvas the same size as the target; all drawing below goes here and
				// is composited once at the end.
				Bitmap bitmap_main4 = new Bitmap(Convert.ToInt32(pctWidth), Convert.ToInt32(pctHeight));
				double[] qthll = new double[2] { 0, 0 };
				FLOOD_FILLING_WINDOWS clsFLOOD = new FLOOD_FILLING_WINDOWS();
				FLOOD_FILLING_LINUX clsFLOOD_MONO = new FLOOD_FILLING_LINUX();

				Graphics graphics_main = Graphics.FromImage(bitmap_main4);
				Color BlackForX = Color.Black;
				// On Mono/Linux the boundary colour is near-white (250,250,250) and the background
				// is painted by FLOOD_FILLING_LINUX; otherwise the boundary is black and
				// FLOOD_FILLING_WINDOWS paints the background.
				if (USER_THINGS.GetUserDetail.mono_linux == true)
				{
					BlackForX = Color.FromArgb(255, 250, 250, 250);
					clsFLOOD_MONO.PAINT_BACKGROUND(Convert.ToInt32(pctWidth), Convert.ToInt32(pctHeight), graphics_main, ColorTranslator.ToHtml(Color.White));
				}
				else
				{
					BlackForX = Color.Black;
					clsFLOOD.PAINT_BACKGROUND(Convert.ToInt32(pctWidth), Convert.ToInt32(pctHeight), graphics_main, ColorTranslator.ToHtml(Color.White));
				}


				clsLiveMufCalcs clsFunky = new clsLiveMufCalcs();
				SOLAR clsSUN = new SOLAR();
				LINES_CIRCLES_AND_SQUARES clsDRAW_LINE = new LINES_CIRCLES_AND_SQUARES();

				// Both output colours are mostly transparent black: alpha 40 for the filled area
				// and 20 for the boundary and scrollbar ring.
				Color flood_fillForeColour = Color.FromArgb(40, 0, 0, 0);
				Color foreColour = Color.FromArgb(20, 0, 0, 0);
				XY_CONVERSIONS clsCONV_XY = new XY_CONVERSIONS();
				double fixedLat = clsFunky.CALCULATE_LATITUDE(collMapStr.strCentreLoc);
				double fixedLon = clsFunky.CALCULATE_LONGITUDE(collMapStr.strCentreLoc);

				MemoryManagement clsRAM = new MemoryManagement();

				Color midColour;
				if (collMapStr.objectName == "Sun")
					midColour = Color.Yellow;
				else if (collMapStr.objectName == "Moon")
					midColour = Color.DarkGray;
				else if (collMapStr.objectName == "Mercury")
					midColour = Color.DarkGray;
				else if (collMapStr.objectName == "Venus")
					midColour = Color.Gold;
				else if (collMapStr.objectName == "Mars")
					midColour = Color.Red;
				else if (collMapStr.objectName == "Jupiter")
					midColour = Color.Orange;
				else if (collMapStr.objectName == "Saturn")
					midColour = Color.LightYellow;
				else if (collMapStr.objectName == "Uranus")
					midColour = Color.Cyan;
				else if (collMapStr.objectName == "Neptune")
					midColour = Color.LightBlue;
				else
					midColour = Color.Yellow;

				clsSun_data = clsSUN.OBJECT_POSITION(collMapStr.objectNumber, sun_date.Year, sun_date.Month, sun_date.Day, sun_date.Hour, sun_date.Minute, sun_date.Second, sun_date.Millisecond, fixedLat, fixedLon, false, 0, "", "");
				// Size scales with draw distance and zoom and is capped at intMapSizeLimit; e.g.
				// distance 10000 at zoom 2 gives about 1835.5.
				float newSize = Convert.ToSingle(collMapStr.intDrawDistance * 0.091776348 * collMapStr.intZoomLevel);
				if (newSize > collMapStr.intMapSizeLimit)
					newSize = Convert.ToSingle(collMapStr.intMapSizeLimit);
				double newPing = Convert.ToSingle(1838.9693387207287 * collMapStr.intZoomLevel / 100);

				// Above 2500 the method stops before drawing anything and the target Graphics is
				// left unchanged.
				if (newSize > 2500)
				{
					return false;
				}

				// Same horizon test and half-pie geometry as the greyline method, drawn here in
				// the boundary colour so the flood fill stops at it.
				if (Math.Abs(clsSun_data.Altitude * 57.29577951308232) < 0.3 & collMapStr.intDrawDistance > 5000)
				{
					float fbut1a = 0;
					float fbut1b = 0;
					fbut1a = Convert.ToSingle((((fixedLat) * collMapStr.intZoomLevel) + (pctHeight / 2d)) * 2d / Convert.ToDouble(pctHeight) * pctHeight);
					fbut1b = Convert.ToSingle((((fixedLon) * collMapStr.intZoomLevel) + (pctWidth / 2d)) * 2d / Convert.ToDouble(pctWidth) * pctWidth);
					RectangleF rect1 = new RectangleF(Convert.ToSingle(-fbut1b / 2), Convert.ToSingle(-fbut1a / 2), fbut1b * 2, fbut1a * 2);
					graphics_main.DrawPie(new Pen(BlackForX, Convert.ToSingle(newPing)), rect1, Convert.ToSingle(clsSun_data.Azimuth * 57.29577951308232), 180);
				}
				else
					clsDRAW_LINE.DRAW_CIRCLE_GCM(
						BlackForX,
						clsSun_data.ObjLatitude,
						clsSun_data.ObjLongitude,
						pctWidth,
						pctHeight,
						ref graphics_main,
						collMapStr.intZoomLevel,
						fixedLon,
						fixedLat,
						Convert.ToSingle(newPing),
						10018.754171394621
						);


				double maxQRB = 0;
				double twoats = 0;
				double q = 0;
				// Distance from the map centre to the point under the object decides where the
				// flood fill seed is placed.
				maxQRB = clsFunky.CALCULATE_QRB
						(
						fixedLat,
						fixedLon,
						clsSun_data.ObjLatitude,
						clsSun_data.ObjLongitude
						);

				// How far that distance is from the same distance constant passed to
				// DRAW_CIRCLE_GCM, i.e. how close the centre sits to the drawn boundary.
				twoats = Math.Abs(maxQRB - 10018.754171394621);

				// Adding or subtracting π gives the opposite azimuth in radians while keeping it
				// within 0 to 2π; e.g. 4.0 rad becomes about 0.858 rad.
				if (clsSun_data.Azimuth >= 3.141592653589793)
					q = clsSun_data.Azimuth - 3.141592653589793;
				else
					q = clsSun_data.Azimuth + 3.141592653589793;

				// Seed point for the fill: if the centre is within 500 of the boundary, the seed
				// is 1000 out along the opposite azimuth.
				if (twoats < 500)
					qthll = clsCONV_XY.NEW_LAT_LON_POS(
										fixedLat,							// sent lat
										fixedLon,							// sent lon
										q * 57.29577951308232,				// az
										1000								// qrb
										);
				else
				{
					// Otherwise the seed goes 500 past the boundary distance when that still lies
					// inside the draw distance; e.g. maxQRB 7000 gives twoats ≈ 3018.75, and with
					// draw distance 5000 the seed is ≈ 3518.75 out.
					if (twoats + 500 < collMapStr.intDrawDistance)
						qthll = clsCONV_XY.NEW_LAT_LON_POS(
											fixedLat,							// sent lat
											fixedLon,							// sent lon
											q * 57.29577951308232,				// az
											twoats + 500						// qrb
											);
					else
					{
						// Failing that, a centre more than 500 beyond the boundary is used as the
						// seed itself, and otherwise the offset is dblMaxQrb − maxQRB + 500.
						if (maxQRB > 10518.754171394621)
							qthll = new double[2] { fixedLat, fixedLon };
						else
							qthll = clsCONV_XY.NEW_LAT_LON_POS(
												fixedLat,						// sent lat
												fixedLon,						// sent lon
												q * 57.29577951308232,			// az
												clsLiveMufCalcs.dblMaxQrb - maxQRB + 500	// qrb
												);
					}
				}

				// With scrollbars enabled, a faint ring 15 larger than newSize is drawn around the
				// centre before filling, so it also bounds the fill.
				if (collMapStr.chkEnableScrollbars == true)
					clsDRAW_LINE.DRAW_CIRCLE(
						newSize + 15,					// diameter
						fixedLat,						// lat_start
						fixedLon,						// lon_start
						ref graphics_main,				// <
						foreColour,						// Color forecolor
						collMapStr.intZoomLevel,		// zoom_factor
						pctWidth,						// <
						pctHeight,						// <
						fixedLon,						// fixedLon
						fixedLat,						// fixedLat
						5								// linesize
						);

				if (USER_THINGS.GetUserDetail.mono_linux == true)
				{
					// Flood fill starts at the seed point converted to degrees and replaces white
					// with Tomato on Linux; the Windows branch does the same with yellow.
					bitmap_main4 = clsFLOOD_MONO.EXT_FLOOD_TYPE(bitmap_main4,
						qthll[0] * 57.29577951308232,
						qthll[1] * 57.29577951308232,
						Color.Tomato,
						Color.White,
						fixedLat, fixedLon,
						collMapStr.intZoomLevel,
						bitmap_main4.Width,
						bitmap_main4.Height,
						0, 1
					);

					// Fill colour, then boundary colour, are swapped for the translucent output
					// colours; the fill must be converted first, before its colour becomes
					// indistinguishable.
					bitmap_main4 = clsFLOOD_MONO.CONVERT_A_COLOUR(bitmap_main4, Color.Tomato, flood_fillForeColour);
					bitmap_main4 = clsFLOOD_MONO.CONVERT_A_COLOUR(bitmap_main4, BlackForX, foreColour);


					// A 1200-wide white ring outside newSize covers everything beyond the
					// footprint area, and all white is then made fully transparent so only the
					// coloured footprint remains.
					if (collMapStr.chkEnableScrollbars == true)
					{
						Graphics g1 = Graphics.FromImage(bitmap_main4);
						clsDRAW_LINE.DRAW_CIRCLE(
							newSize + 1205,					// diameter
							fixedLat,						// lat_start
							fixedLon,						// lon_start
							ref g1,							// <
							Color.White,					// Color forecolor
							collMapStr.intZoomLevel,		// zoom_factor
							pctWidth,						// <
							pctHeight,						// <
							fixedLon,						// fixedLon
							fixedLat,						// fixedLat
							1200							// linesize
							);

						bitmap_main4 = clsFLOOD_MONO.CONVERT_A_COLOUR(bitmap_main4, Color.White, Color.FromArgb(0, 0, 0, 0));
						g1.Dispose();
						g1 = null;
					}
				}
				else
				{
					bitmap_main4 = clsFLOOD.EXT_FLOOD_TYPE(bitmap_main4,
						qthll[0] * 57.29577951308232,
						qthll[1] * 57.29577951308232,
						Color.Yellow,
						Color.White,
						fixedLat, fixedLon,
						collMapStr.intZoomLevel,
						bitmap_main4.Width,
						bitmap_main4.Height,
						0, 1
					);

					// Windows path of the same recolouring: yellow fill to alpha 40, black
					// boundary to alpha 20.
					bitmap_main4 = clsFLOOD.CONVERT_A_COLOUR(bitmap_main4, Color.Yellow, flood_fillForeColour);
					bitmap_main4 = clsFLOOD.CONVERT_A_COLOUR(bitmap_main4, BlackForX, foreColour);


					if (collMapStr.chkEnableScrollbars == true)
					{
						Graphics g1 = Graphics.FromImage(bitmap_main4);
						clsDRAW_LINE.DRAW_CIRCLE(
							newSize + 1205,					// diameter
							fixedLat,						// lat_start
							fixedLon,						// lon_start
							ref g1,							// <
							Color.White,					// Color forecolor
							collMapStr.intZoomLevel,		// zoom_factor
							pctWidth,						// <
							pctHeight,						// <
							fixedLon,						// fixedLon
							fixedLat,						// fixedLat
							1200							// linesize
							);

						// Remaining white, including the outer ring and the unfilled background,
						// becomes fully transparent.
						bitmap_main4 = clsFLOOD.CONVERT_A_COLOUR(bitmap_main4, Color.White, Color.FromArgb(0, 0, 0, 0));
						g1.Dispose();
						g1 = null;
					}
				}

				// return everything to normal
				graphics_main = Graphics.FromImage(bitmap_main4);
				// A new Graphics is taken over the recoloured bitmap so the marker dots are drawn
				// on top of the finished fill.
				clsSun_data = clsSUN.OBJECT_POSITION(collMapStr.objectNumber, sun_date.Year, sun_date.Month, sun_date.Day, sun_date.Hour, sun_date.Minute, sun_date.Second, sun_date.Millisecond, fixedLat, fixedLon, false, 0, "", "");
				clsDRAW_LINE.DRAW_POINT(clsSun_data.eLatitude, clsSun_data.eLongitude, ref graphics_main, Color.Black, collMapStr.intZoomLevel, pctWidth, pctHeight, fixedLon, fixedLat, 6);
				clsDRAW_LINE.DRAW_POINT(clsSun_data.eLatitude, clsSun_data.eLongitude, ref graphics_main, Color.Red, collMapStr.intZoomLevel, pctWidth, pctHeight, fixedLon, fixedLat, 5);
				clsDRAW_LINE.DRAW_POINT(clsSun_data.eLatitude, clsSun_data.eLongitude, ref graphics_main, midColour, collMapStr.intZoomLevel, pctWidth, pctHeight, fixedLon, fixedLat, 4);

				clsRAM.FlushMemory(1);
				// The finished bitmap is copied at its own pixel size onto the caller's surface at
				// the origin.
				graphics_main_todo.DrawImageUnscaled(bitmap_main4, 0, 0);

				// queue for dispose
				graphics_main.Dispose();
				bitmap_main4.Dispose();
				bitmap_main4 = new Bitmap(1, 1);
				bitmap_main4.Dispose();
				// After disposal the position is computed once more, leaving clsSun_data set for
				// the selected object.
				clsSun_data = clsSUN.OBJECT_POSITION(collMapStr.objectNumber, sun_date.Year, sun_date.Month, sun_date.Day, sun_date.Hour, sun_date.Minute, sun_date.Second, sun_date.Millisecond, fixedLat, fixedLon, false, 0, "", "");
			}
			catch (Exception ex)
			{
				ERROR_THINGS clsERROR = new ERROR_THINGS();
				clsERROR.ERR_HND("clsMapping.RETURN_ASTRO_GRAPHIC_FOOTPRINT(" + ex.ToString() + ")");
			}
			// Reached after a normal draw and after a logged exception, so both end with false.
			return false;
		}
	}
}
