/*
 * Draws live propagation spots onto a transparent overlay bitmap the size of pbSize, passes it to
 * the form's UI thread, and then recolours the title label by the average MUF. DRAW_LIVE_SPOTS
 * chooses a drawing path from the first two letters of the map type, or from the astro flag. It
 * layers greyline or footprint shading, averaged squares, F2 plots and database spots onto that
 * one bitmap. It reports the outcome through the shared flags boolMapReadyForSpots and
 * blnAttemptMapRedraw. Two small handlers open the mapping help and replay a menu click.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace Live_MUF;
public partial class frmMap : Form
{
	/// <summary>
	/// Settings are reloaded into clsMapAll on every call, so changes made to chkForceAllMode in
	/// some branches persist on that object until the next load.
	/// </summary>
	private void DRAW_LIVE_SPOTS()
	{
		ERROR_THINGS eRROR_THINGS = new ERROR_THINGS();
		try
		{
			IMAGE_THINGS iMAGE_THINGS = new IMAGE_THINGS();
			bool blnForce = false;
			DRAWING_SPOTS_FROM_DB dRAWING_SPOTS_FROM_DB = new DRAWING_SPOTS_FROM_DB();
			// clsMapAll is replaced here, before anything else reads it, so every later branch
			// works on the freshly loaded settings for the current map type.
			clsMapAll = SHARED_MAPPING.GetName(clsMap_Type.strMapType, SHARED_MAPPING.cMpNl, true);
			clsMapAll.strHomeLoc = USER_THINGS.GetUserDetail.strLocator;
			strTitleText = lblTitle.Text;
			// Two spaces are padded on before the Substring so a map type shorter than two
			// characters does not throw. For example "es" gives "ES", while "x" gives "X", which
			// is only one character long and so is skipped below.
			string startsWith = $"{clsMap_Type.strMapType}  ".Substring(0, 2).ToUpper().Trim();
			if (clsMapAll.blnAstro)
			{
				startsWith = "ASTROMAPPINGDATA";
			}
			bool isDrawn = false;
			// Map types beginning with "DA", or shorter than two letters after trimming, draw
			// nothing and fall through to the else, which clears blnAttemptMapRedraw.
			if ((startsWith != "DA" && startsWith.Length == 2) || startsWith == "ASTROMAPPINGDATA")
			{
				try
				{
					try
					{
						// This stays false while the overlay is being built and is set back to
						// true in the finally, whether or not drawing succeeded.
						boolMapReadyForSpots = false;
						int intWidth = pbSize.Width;
						int intHeight = pbSize.Height;
						Bitmap thingy = iMAGE_THINGS.TRANSPARENT_BITMAP(intWidth, intHeight);

						// Greyline shading takes precedence over the footprint, so at most one of
						// them is drawn, and it goes underneath the spots drawn later on the same
						// bitmap.
						if (startsWith != "ASTROMAPPINGDATA")
						{
							if (clsMapAll.chkDoGreyline)
							{
								ASTRO_MAPPING aSTRO_MAPPING = new ASTRO_MAPPING();
								var val = Graphics.FromImage(thingy);
								aSTRO_MAPPING.RETURN_ASTRO_GRAPHIC_GREYLINE(val, intWidth, intHeight, clsMapAll, DateTime.UtcNow);
								val.Dispose();
								val = null;
							}
							else if (clsMapAll.chkDoGreyFootprint)
							{
								ASTRO_MAPPING aSTRO_MAPPING2 = new ASTRO_MAPPING();
								var val2 = Graphics.FromImage(thingy);
								aSTRO_MAPPING2.RETURN_ASTRO_GRAPHIC_FOOTPRINT(val2, intWidth, intHeight, clsMapAll, DateTime.UtcNow);
								val2.Dispose();
								val2 = null;
							}
						}

						_ = clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_TIME(DateTime.UtcNow.Hour, DateTime.UtcNow.Minute, DateTime.UtcNow.Second);
						if (startsWith == "ASTROMAPPINGDATA")
						{
							var val2 = Graphics.FromImage(thingy);
							// The date is cut to its first 10 characters, and the propagation mode
							// has "ALL" replaced by "%" before it is passed to the astro query.
							dRAWING_SPOTS_FROM_DB.DRAW_ASTRO_FROM_HARDDISK_DB(val2, intWidth, intHeight, clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow).Substring(0, 10), clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_TIME(DateTime.UtcNow.Hour, DateTime.UtcNow.Minute, DateTime.UtcNow.Second), ref clsMapAll, clsMap_Type, clsMapAll.cboPropMode.Replace("ALL", "%"));
							isDrawn = true;
							blnAttemptMapRedraw = false;
							val2.Dispose();
							val2 = null;
						}
						else if (startsWith == "ES")
						{
							try
							{
								var val2 = Graphics.FromImage(thingy);
								// Averaged squares are drawn first so the individual ES spots land
								// on top of them. Force-all mode suppresses the squares.
								if (clsMapAll.chkAverageDrawSquare && !clsMapAll.chkForceAllMode)
								{
									dRAWING_SPOTS_FROM_DB.DRAW_AVERAGE_FROM_HARDDISK_DB(val2, intWidth, intHeight, clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow.AddMinutes(-clsMapAll.intLastHourSetting)).Substring(0, 10), clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow).Substring(0, 10), clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_TIME(DateTime.UtcNow.AddMinutes(-clsMapAll.intLastHourSetting).Hour, DateTime.UtcNow.AddMinutes(-clsMapAll.intLastHourSetting).Minute, DateTime.UtcNow.AddMinutes(-clsMapAll.intLastHourSetting).Second), clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_TIME(DateTime.UtcNow.Hour, DateTime.UtcNow.Minute, DateTime.UtcNow.Second), ref clsMapAll, clsMap_Type);
								}
								// The time window runs from intLastHourSetting minutes ago up to
								// now. For example, with 60 at 00:30 UTC the start date is the
								// previous day with a start time of 23:30:00 and the end date is
								// today, so a window can cross midnight.
								dRAWING_SPOTS_FROM_DB.DRAW_ES_FROM_HARDDISK_DB(val2, intWidth, intHeight, clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow.AddMinutes(-clsMapAll.intLastHourSetting)).Substring(0, 10), clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow).Substring(0, 10), clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_TIME(DateTime.UtcNow.AddMinutes(-clsMapAll.intLastHourSetting).Hour, DateTime.UtcNow.AddMinutes(-clsMapAll.intLastHourSetting).Minute, DateTime.UtcNow.AddMinutes(-clsMapAll.intLastHourSetting).Second), clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_TIME(DateTime.UtcNow.Hour, DateTime.UtcNow.Minute, DateTime.UtcNow.Second), ref clsMapAll, clsMap_Type, "%");
								SET_CLASS(clsMap_Type.strMapType);
								isDrawn = true;
								blnAttemptMapRedraw = false;
								val2.Dispose();
								val2 = null;
							}
							catch
							{
								blnAttemptMapRedraw = true;
							}
						}
						else if (startsWith == "AU")
						{
							try
							{
								// Setting force-all here is not undone afterwards, so it stays set
								// on clsMapAll.
								clsMapAll.chkForceAllMode = true;
								var val2 = Graphics.FromImage(thingy);
								dRAWING_SPOTS_FROM_DB.DRAW_ES_FROM_HARDDISK_DB(val2, intWidth, intHeight, clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow.AddMinutes(-clsMapAll.intLastHourSetting)).Substring(0, 10), clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow).Substring(0, 10), clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_TIME(DateTime.UtcNow.AddMinutes(-clsMapAll.intLastHourSetting).Hour, DateTime.UtcNow.AddMinutes(-clsMapAll.intLastHourSetting).Minute, DateTime.UtcNow.AddMinutes(-clsMapAll.intLastHourSetting).Second), clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_TIME(DateTime.UtcNow.Hour, DateTime.UtcNow.Minute, DateTime.UtcNow.Second), ref clsMapAll, clsMap_Type, "AU");
								SET_CLASS(clsMap_Type.strMapType);
								isDrawn = true;
								blnAttemptMapRedraw = false;
								val2.Dispose();
								val2 = null;
							}
							catch
							{
								blnAttemptMapRedraw = true;
							}
						}
						else if (startsWith == "FA")
						{
							try
							{
								var val2 = Graphics.FromImage(thingy);
								dRAWING_SPOTS_FROM_DB.DRAW_FAI_FROM_HARDDISK_DB(val2, intWidth, intHeight, clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow.AddMinutes(-clsMapAll.intLastHourSetting)).Substring(0, 10), clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow).Substring(0, 10), clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_TIME(DateTime.UtcNow.AddMinutes(-clsMapAll.intLastHourSetting).Hour, DateTime.UtcNow.AddMinutes(-clsMapAll.intLastHourSetting).Minute, DateTime.UtcNow.AddMinutes(-clsMapAll.intLastHourSetting).Second), clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_TIME(DateTime.UtcNow.Hour, DateTime.UtcNow.Minute, DateTime.UtcNow.Second), ref clsMapAll, clsMap_Type);
								SET_CLASS(clsMap_Type.strMapType);
								val2.Dispose();
								val2 = null;
								isDrawn = true;
								blnAttemptMapRedraw = false;
							}
							catch
							{
								blnAttemptMapRedraw = true;
							}
						}
						else if (startsWith == "GE")
						{
							try
							{
								// For ES mode, force-all is saved and cleared so the averaged
								// squares can be drawn. It is restored after drawing at the end of
								// this try.
								if (clsMapAll.cboPropMode == "ES")
								{
									blnForce = clsMapAll.chkForceAllMode;
									clsMapAll.chkForceAllMode = false;
								}
								if (clsMapAll.chkAverageDrawSquare && !clsMapAll.chkForceAllMode)
								{
									var val2 = Graphics.FromImage(thingy);
									dRAWING_SPOTS_FROM_DB.DRAW_AVERAGE_FROM_HARDDISK_DB(val2, intWidth, intHeight, clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow.AddMinutes(-clsMapAll.intLastHourSetting)).Substring(0, 10), clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow).Substring(0, 10), clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_TIME(DateTime.UtcNow.AddMinutes(-clsMapAll.intLastHourSetting).Hour, DateTime.UtcNow.AddMinutes(-clsMapAll.intLastHourSetting).Minute, DateTime.UtcNow.AddMinutes(-clsMapAll.intLastHourSetting).Second), clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_TIME(DateTime.UtcNow.Hour, DateTime.UtcNow.Minute, DateTime.UtcNow.Second), ref clsMapAll, clsMap_Type);
									val2.Dispose();
									val2 = null;
								}
								// MaxAuQRB is filled through a ref from the layer height. AU mode
								// recomputes it on every call, while FAI mode computes it only
								// while it is still 0.
								if (clsMapAll.cboPropMode == "AU" || (clsMapAll.cboPropMode == "FAI" && clsMapAll.MaxAuQRB == 0.0))
								{
									clsMUF_CALCS.GET_MAX_AU_QRB(clsMapAll.cboLayerHeight, ref clsMapAll.MaxAuQRB);
								}
								if (clsMapAll.cboPropMode == "FAI" && clsMapAll.chkForceAllMode)
								{
									var val2 = Graphics.FromImage(thingy);
									dRAWING_SPOTS_FROM_DB.DRAW_FAI_FROM_HARDDISK_DB(val2, intWidth, intHeight, clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow.AddMinutes(-clsMapAll.intLastHourSetting)).Substring(0, 10), clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow).Substring(0, 10), clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_TIME(DateTime.UtcNow.AddMinutes(-clsMapAll.intLastHourSetting).Hour, DateTime.UtcNow.AddMinutes(-clsMapAll.intLastHourSetting).Minute, DateTime.UtcNow.AddMinutes(-clsMapAll.intLastHourSetting).Second), clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_TIME(DateTime.UtcNow.Hour, DateTime.UtcNow.Minute, DateTime.UtcNow.Second), ref clsMapAll, clsMap_Type);
									val2.Dispose();
									val2 = null;
								}
								else
								{
									// F2 plots take thingy by ref and may replace the bitmap, so
									// the Graphics for the spots is created only after this block.
									if (clsMapAll.blnF2Live && clsMapAll.cboPropMode != "ES")
									{
										fDate = DateTime.UtcNow;
										F2_MAPPING f2_MAPPING = new F2_MAPPING();
										// "Values" plots raw numbers without colour, "Colours"
										// plots them coloured, and any other F2 type draws paths
										// using fMuf.
										if (clsMapAll.strF2Type == "Values")
										{
											f2_MAPPING.LOAD_PLOTS_FOR_HF_MUF_VALUES_RAW(clsMapAll, ref thingy, mColour: false, fDate, pbSize);
										}
										else if (clsMapAll.strF2Type == "Colours")
										{
											f2_MAPPING.LOAD_PLOTS_FOR_HF_MUF_VALUES_RAW(clsMapAll, ref thingy, mColour: true, fDate, pbSize);
										}
										else
										{
											f2_MAPPING.LOAD_PLOTS_FOR_HF_MUF_PATHS_RAW(clsMapAll, ref thingy, fDate, pbSize, fMuf);
										}
										f2_MAPPING = null;
									}
									var val2 = Graphics.FromImage(thingy);
									dRAWING_SPOTS_FROM_DB.DRAW_ES_FROM_HARDDISK_DB(val2, intWidth, intHeight, clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow.AddMinutes(-clsMapAll.intLastHourSetting)).Substring(0, 10), clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow).Substring(0, 10), clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_TIME(DateTime.UtcNow.AddMinutes(-clsMapAll.intLastHourSetting).Hour, DateTime.UtcNow.AddMinutes(-clsMapAll.intLastHourSetting).Minute, DateTime.UtcNow.AddMinutes(-clsMapAll.intLastHourSetting).Second), clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_TIME(DateTime.UtcNow.Hour, DateTime.UtcNow.Minute, DateTime.UtcNow.Second), ref clsMapAll, clsMap_Type, clsMapAll.cboPropMode.Replace("ALL", "%"));
									val2.Dispose();
									val2 = null;
								}
								// This runs for both the FAI path and the ES path of the GE
								// branch. The saved force-all value is put back only in ES mode,
								// where it was cleared.
								SET_CLASS(clsMap_Type.strMapType);
								isDrawn = true;
								if (clsMapAll.cboPropMode == "ES")
								{
									clsMapAll.chkForceAllMode = blnForce;
								}
								blnAttemptMapRedraw = false;
							}
							catch
							{
								blnAttemptMapRedraw = true;
							}
						}
						else
						{
							// A two-letter map type that matches none of the branches draws
							// nothing and does not ask for a redraw.
							blnAttemptMapRedraw = false;
						}
						if (isDrawn)
						{
							dRAWING_SPOTS_FROM_DB = null;
							// Invoke runs update_IMG_THREADLESS on the form's UI thread and waits
							// for it to finish. This method does not dispose the bitmap it passes
							// on.
							this.Invoke(new enableupdate_IMG_THREADLESS(update_IMG_THREADLESS), thingy, false, false);
						}
						// Only a fresh 1×1 placeholder is disposed here. The drawn bitmap is
						// released only as a local reference.
						thingy = new Bitmap(1, 1);
						thingy.Dispose();
						thingy = null;
					}
					catch
					{
						// Any failure while building the overlay asks for another draw attempt
						// through blnAttemptMapRedraw.
						blnAttemptMapRedraw = true;
					}
				}
				finally
				{
					boolMapReadyForSpots = true;
					if (USER_THINGS.GetUserDetail.mono_linux)
					{
						MemoryManagement memoryManagement = new MemoryManagement();
						// On Mono under Linux memory is flushed here, and again by the outer
						// finally, so a drawing pass flushes twice.
						memoryManagement.FlushMemory(1);
					}
				}
				// The title is updated only after a successful draw and only when MUF titling is
				// enabled.
				if (isDrawn && clsMapAll.chkTitleMuf)
				{
					Color color = Color.White;
					// A non-positive average leaves the colour white. With centre-point scaling,
					// the red channel is fixed and green is taken from MUF_RGB_MOD. Blue is either
					// 0 or equal to green, depending on chkScaleCentreTellow.
					if (clsMapAll.dAvgMuf > 0.0)
					{
						if (clsMapAll.chkScaleCentrePoint)
						{
							NUMBER_THINGS nUMBER_THINGS = new NUMBER_THINGS();
							color = (clsMapAll.chkScaleCentreTellow ? Color.FromArgb(255, 255, nUMBER_THINGS.MUF_RGB_MOD(clsMapAll.dAvgMuf, false, 150), 0) : Color.FromArgb(255, 255, nUMBER_THINGS.MUF_RGB_MOD(clsMapAll.dAvgMuf, false, 150), nUMBER_THINGS.MUF_RGB_MOD(clsMapAll.dAvgMuf, false, 150)));
						}
						else if (clsMapAll.dAvgMuf < 31.0)
						{
							// Fixed bands: below 31 is white, below 69 yellow, below 100 orange
							// and below 300 red. For example 50 gives yellow, while 300 or more
							// keeps the initial white.
							color = Color.White;
						}
						else if (clsMapAll.dAvgMuf < 69.0)
						{
							color = Color.Yellow;
						}
						else if (clsMapAll.dAvgMuf < 100.0)
						{
							color = Color.Orange;
						}
						else if (clsMapAll.dAvgMuf < 300.0)
						{
							color = Color.Red;
						}
					}
					try
					{
						if (clsMapAll.dAvgMuf > 0.0)
						{
							// The first time, the average is appended to the saved title. After
							// that the title is rebuilt so earlier averages do not pile up. For
							// example 47.6 appends ", MUF Average: 48MHz".
							if (strTitleText.IndexOf("MUF Average:") == -1)
							{
								strTitleText = strTitleText + ", MUF Average: " + Math.Round(clsMapAll.dAvgMuf, 0) + "MHz";
							}
							else
							{
								// GE map types get a "User Map (label)" title, and all other types
								// use the map type's own title.
								strTitleText = ((!(clsMap_Type.strMapType.Substring(0, 2) == "GE")) ? clsMap_Type.strMapTitle : ("User Map (" + clsMapAll.txtGenMapLabel + ")"));
								strTitleText = strTitleText + ", MUF Average: " + Math.Round(clsMapAll.dAvgMuf, 0) + "MHz";
							}
							// Both the text and the colours are set on the UI thread through
							// Invoke, using black and the colour chosen above.
							this.Invoke(new FORM_THINGS.enableupdate_Label_text_colouring(clsFORM_THINGS.update_Label_text_colouring), lblTitle, strTitleText, Color.Black, color);
						}
						else
						{
							// With no positive average only the label's back colour changes, and
							// it is always white here.
							this.Invoke(new FORM_THINGS.enableupdate_Label_backcolour(clsFORM_THINGS.update_Label_backcolour), lblTitle, color);
						}
					}
					catch
					{
					}
				}
			}
			else
			{
				// Skipped map types clear the redraw request so no retry loop starts for them.
				blnAttemptMapRedraw = false;
			}
		}
		catch (Exception ex)
		{
			// Errors outside the inner drawing block, such as loading the settings, are reported
			// with the full exception text and not rethrown.
			eRROR_THINGS.ERR_HND("map.DRAW_LIVE_SPOTS(" + ex.ToString() + ")");
		}
		finally
		{
			// This runs on every exit, including the skipped-type path, so Mono on Linux gets a
			// flush even when nothing was drawn.
			if (USER_THINGS.GetUserDetail.mono_linux)
			{
				MemoryManagement memoryManagement2 = new MemoryManagement();
				memoryManagement2.FlushMemory(1);
			}
		}
	}
	
	/// <summary>
	/// Opens the help form under the "mapping help" key. Any exception is swallowed so the menu
	/// click cannot crash the form.
	/// </summary>
	private void mnuHelp_Click(object sender, EventArgs e)
	{
		try
		{
			FORM_LOADERS fORM_LOADERS = new FORM_LOADERS();
			fORM_LOADERS.HELP_FORMS("mapping help");
		}
		catch
		{
		}
	}
	

	/// <summary>
	/// PerformClick raises the item's Click event as if the user had chosen it, so its handlers
	/// rerun. Any exception is ignored.
	/// </summary>
	private void update_REFRESHER(ToolStripMenuItem menuitem)
	{
		try
		{
			menuitem.PerformClick();
		}
		catch
		{
		}
	}
}
