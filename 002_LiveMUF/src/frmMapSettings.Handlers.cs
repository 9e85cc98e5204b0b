/*
 * Builds and drives the map settings form: it fills the drop-down lists with the values each
 * setting may take, lets colour labels be repainted from a colour dialog, keeps some pairs of
 * check boxes from both being checked, and resets every control to default values. Colour settings
 * live in the BackColor of their labels, which both the colour dialog and the defaults routine
 * write. Folder pickers always leave a trailing path separator for the current platform. The form
 * closes itself when a remote close request names "Settings" with a parent equal to MyHeader, and
 * it does so through publish_data on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Live_MUF
{
	public partial class frmMapSettings : Form
	{
		/// <summary>
		/// Fills the option lists with number ranges from two loops. The first loop runs 1 to 4000
		/// in steps of 1 and the second runs 10 to 20030 in steps of 10, so several lists get a
		/// fine range from the first loop and a coarser tail from the second. Any exception is sent
		/// to ERR_HND together with the method name.
		/// </summary>
		private void POPULATE_MIN_MAX_MUF_DRAW_QRB()
		{
			try
			{
				int intXX = 0;
				cboMinMuf.Items.Clear();
				cboMaxMuf.Items.Clear();
				cboLineWidth.Items.Clear();
				cboMinFaiMuf.Items.Clear();
				cboDxLineMUF.Items.Clear();
				cboGoogleRefresh.Items.Clear();
				intMapSizeLimit.Items.Clear();
				intIsoFlectCount.Items.Clear();
				intIsoStepSize.Items.Clear();
				intAuMargin.Items.Clear();
				intAuPixels.Items.Clear();
				intAuExtension.Items.Clear();
				intGeoStep.Items.Clear();
				intGeoMax.Items.Clear();
				cboObject.Items.Clear();
				cboRad1Step.Items.Clear();
				// Lists that get a "0" here put it ahead of their numeric range, because the loops
				// below only append.
				cboNoOfSpots.Items.Add("0");
				cboCountPathLimit.Items.Clear();
				cboMaxQRB.Items.Clear();
				cboDxLineMUF.Items.Add("0");
				intAuExtension.Items.Add("0");
				intGeoMax.Items.Add("0");
				cboRad1Step.Items.Add("0");
				sngZoom.Items.Clear();
				cboRecentSpotLimit.Items.Clear();
				cboMapRedrawTime.Items.Clear();
				cboMinQRB.Items.Clear();
				cboMinQRB.Items.Add("0");
				cboMinQrbToDx.Items.Clear();
				cboMinQrbToDx.Items.Add("0");
				cboLayerHeight.Items.Clear();
				cboSquareTransparancy.Items.Clear();
				cboAutoSaveImageWidth.Items.Clear();
				cboAutoSaveImageHeight.Items.Clear();
				cboAutoSaveImageWidth.Items.Add("0");
				cboAutoSaveImageHeight.Items.Add("0");
				cboSleep.Items.Add("0");
				cboMaxQRB.Items.Add("0");
				intMinElMyPath.Items.Clear();
				for (intXX = 1; intXX <= 4000; intXX++)
				{
					// The image-size lists run 0, then 50 to 4000 in steps of 1, then the fixed
					// tail added at 4000, which goes from 4500 to 20000.
					if (intXX >= 50)
					{
						cboAutoSaveImageWidth.Items.Add(intXX.ToString());
						cboAutoSaveImageHeight.Items.Add(intXX.ToString());
						// This runs only once, on the last pass, so the large sizes come after
						// 4000 in the list.
						if (intXX == 4000)
						{
							cboAutoSaveImageWidth.Items.AddRange(new string[] {
								"4500",
								"5000",
								"5500",
								"6000",
								"6500",
								"7000",
								"7500",
								"8000",
								"8500",
								"9000",
								"9500",
								"10000",
								"10500",
								"11000",
								"11500",
								"12000",
								"13000",
								"14000",
								"15000",
								"16000",
								"17000",
								"18000",
								"19000",
								"20000"
							});
							cboAutoSaveImageHeight.Items.AddRange(new string[] {
								"4500",
								"5000",
								"5500",
								"6000",
								"6500",
								"7000",
								"7500",
								"8000",
								"8500",
								"9000",
								"9500",
								"10000",
								"10500",
								"11000",
								"11500",
								"12000",
								"13000",
								"14000",
								"15000",
								"16000",
								"17000",
								"18000",
								"19000",
								"20000"
							});
						}
					}
					// Values 1 to 1440 go to the recent-spot, redraw-time, both minimum-QRB and AU
					// pixel lists; intAuHomeOR carries on up to 2000 in the branch below.
					if (intXX <= 1440)
					{
						cboRecentSpotLimit.Items.Add(intXX.ToString());
						cboMapRedrawTime.Items.Add(intXX.ToString());
						cboMinQRB.Items.Add(intXX.ToString());
						cboMinQrbToDx.Items.Add(intXX.ToString());
						intAuPixels.Items.Add(intXX.ToString());
						intAuHomeOR.Items.Add(intXX.ToString());
						// The zoom list first gets 0.01 to 1.00 from intXX / 100. For example,
						// intXX 25 gives 0.25.
						if (intXX < 101)
						{
							// The replace turns a comma decimal separator into a dot, so the
							// entries read the same whatever the culture.
							sngZoom.Items.Add(Math.Round((double)(Convert.ToDouble(intXX) / 100), 2).ToString().Replace(",", "."));
						}
						else if (intXX < 108)
						{
							// intXX 101 to 107 each add four quarter steps. For example, 101 gives
							// 1, 1.25, 1.5 and 1.75, and 107 gives 7 to 7.75.
							sngZoom.Items.Add(Math.Round(Convert.ToDouble(Convert.ToDouble(intXX) - 100), 2).ToString().Replace(",", "."));
							sngZoom.Items.Add(Math.Round(Convert.ToDouble(Convert.ToDouble(intXX) - 100 + 0.25), 2).ToString().Replace(",", "."));
							sngZoom.Items.Add(Math.Round(Convert.ToDouble(Convert.ToDouble(intXX) - 100 + 0.5), 2).ToString().Replace(",", "."));
							sngZoom.Items.Add(Math.Round(Convert.ToDouble(Convert.ToDouble(intXX) - 100 + 0.75), 2).ToString().Replace(",", "."));
						}
					}
					else if (intXX < 2001)
					{
						intAuHomeOR.Items.Add(intXX.ToString());
					}
					if (intXX < 301)
					{
						cboMinMuf.Items.Add(intXX.ToString());
						cboMaxMuf.Items.Add(intXX.ToString());
						cboMinFaiMuf.Items.Add(intXX.ToString());
						cboDxLineMUF.Items.Add(intXX.ToString());
						// The map size limit list becomes 200 to 1000 in steps of 100, then 1500
						// to 20000 in steps of 500 (intXX 15, 20 … 200 times 100). intXX 1 matches
						// neither branch.
						if (intXX > 1 & intXX <= 10)
						{
							intMapSizeLimit.Items.Add((intXX * 100).ToString());
						}
						else if (intXX <= 200 && intXX % 5 == 0)
						{
							intMapSizeLimit.Items.Add((intXX * 100).ToString());
						}
						// The nested bands set how far each list reaches: intIsoStepSize goes to
						// 10, cboLineWidth and intGeoStep to 40, intGeoMax to 89, cboMaxQRB to 99
						// before the second loop, and intAuExtension to 150.
						if (intXX < 11)
						{
							intIsoStepSize.Items.Add(intXX.ToString());
							cboLineWidth.Items.Add(intXX.ToString());
							intGeoStep.Items.Add(intXX.ToString());
							intGeoMax.Items.Add(intXX.ToString());
							intAuExtension.Items.Add(intXX.ToString());
							cboMaxQRB.Items.Add(intXX.ToString());
						}
						else if (intXX < 25)
						{
							cboLineWidth.Items.Add(intXX.ToString());
							intGeoStep.Items.Add(intXX.ToString());
							intGeoMax.Items.Add(intXX.ToString());
							intAuExtension.Items.Add(intXX.ToString());
							cboMaxQRB.Items.Add(intXX.ToString());
						}
						else if (intXX < 41)
						{
							cboLineWidth.Items.Add(intXX.ToString());
							intGeoStep.Items.Add(intXX.ToString());
							intGeoMax.Items.Add(intXX.ToString());
							intAuExtension.Items.Add(intXX.ToString());
							cboMaxQRB.Items.Add(intXX.ToString());
						}
						else if (intXX < 90)
						{
							intGeoMax.Items.Add(intXX.ToString());
							intAuExtension.Items.Add(intXX.ToString());
							cboMaxQRB.Items.Add(intXX.ToString());
						}
						else if (intXX < 100)
						{
							cboMaxQRB.Items.Add(intXX.ToString());
							intAuExtension.Items.Add(intXX.ToString());
						}
						else if (intXX < 151)
						{
							intAuExtension.Items.Add(intXX.ToString());
						}
					}
					// Spot count and path limit get 1 to 299 here; the Google refresh list starts
					// at 10. The second loop then adds coarser steps to all three.
					if (intXX < 300)
					{
						cboNoOfSpots.Items.Add(intXX.ToString());
						cboCountPathLimit.Items.Add(intXX.ToString());
						if (intXX > 9)
						{
							cboGoogleRefresh.Items.Add(intXX.ToString());
						}
						// cboSleep reaches 250, while the isoflect count and AU margin lists stop
						// at 48.
						if (intXX < 251)
						{
							cboSleep.Items.Add(intXX.ToString());
							if (intXX < 49)
							{
								intIsoFlectCount.Items.Add(intXX.ToString());
								intAuMargin.Items.Add(intXX.ToString());
							}
						}
					}
					if (intXX >= 40 & intXX <= 500)
					{
						cboLayerHeight.Items.Add(intXX.ToString());
					}
					// intMinElMyPath gets intXX - 91 for intXX 1 to 181, which gives -90 to 90.
					// Transparency covers 1 to 255 across both branches.
					if (intXX <= 255)
					{
						if (intXX < 182)
						{
							intMinElMyPath.Items.Add((intXX - 91).ToString());
							cboSquareTransparancy.Items.Add(intXX.ToString());
						}
						else
						{
							cboSquareTransparancy.Items.Add(intXX.ToString());
						}
					}
				}
				cboMapDistanceFromCentre.Items.Clear();
				cboAutoSaveInterval.Items.Clear();
				// The second loop steps by 10 from 10 to 20030.
				for (intXX = 10; intXX <= 20030; intXX = intXX + 10)
				{
					// From 100 upward the distance and maximum-QRB lists grow in steps of 10. The
					// minimum-QRB lists continue from 1450 to 15000, following on from the 1 to
					// 1440 of the first loop. AU pixels continue from 1450 to 2500.
					if (intXX >= 100)
					{
						cboMapDistanceFromCentre.Items.Add(intXX.ToString());
						cboMaxQRB.Items.Add(intXX.ToString());
						if (intXX > 1440 & intXX < 15010)
						{
							cboMinQRB.Items.Add(intXX.ToString());
							cboMinQrbToDx.Items.Add(intXX.ToString());
							if (intXX < 2510)
							{
								intAuPixels.Items.Add(intXX.ToString());
							}
						}
					}
					// cboRad1Step gets 10 to 9990. The auto-save interval starts at 60 because
					// values under 60 take the first branch.
					if (intXX >= 10 & intXX <= 9990)
					{
						if (intXX < 60)
						{
							cboRad1Step.Items.Add(intXX.ToString());
						}
						else
						{
							cboAutoSaveInterval.Items.Add(intXX.ToString());
							cboRad1Step.Items.Add(intXX.ToString());
						}
					}
					// Above 299 the spot, path and refresh lists step by 50 up to 1950, then by
					// 100 from 2000 to 10000.
					if (intXX >= 300 & intXX <= 1950 && intXX % 50 == 0)
					{
						cboNoOfSpots.Items.Add(intXX.ToString());
						cboCountPathLimit.Items.Add(intXX.ToString());
						cboGoogleRefresh.Items.Add(intXX.ToString());
					}
					if (intXX >= 2000 & intXX <= 10000 && intXX % 100 == 0)
					{
						cboNoOfSpots.Items.Add(intXX.ToString());
						cboCountPathLimit.Items.Add(intXX.ToString());
						cboGoogleRefresh.Items.Add(intXX.ToString());
					}
					// intXX 70 to 5000 divided by 10 extends the zoom list with whole numbers 7 to
					// 500.
					if (intXX > 60 && intXX < 5010)
					{
						sngZoom.Items.Add(Math.Round((double)(Convert.ToDouble(intXX) / 10), 2).ToString().Replace(",", "."));
					}
				}
				// 20038 follows 20030 as the last distance entry.
				cboMapDistanceFromCentre.Items.Add("20038");
				cboNoOfSpots.Items.Add("25000");
				cboNoOfSpots.Items.Add("50000");
				cboNoOfSpots.Items.Add("75000");
				cboNoOfSpots.Items.Add("100000");
				cboNoOfSpots.Items.Add("500000");
				cboNoOfSpots.Items.Add("1000000");
				cboNoOfSpots.Items.Add("2000000");
				cboNoOfSpots.Items.Add("5000000");
				cboNoOfSpots.Items.Add("9999999");
				// The propagation mode list is filled elsewhere, then "ALL" is added and the list
				// sorted, so "ALL" takes its alphabetical place.
				clsPROCESSED_DXC_DATA.POPULATE_PROP_MODES(cboPropMode);
				cboPropMode.Items.Add("ALL");
				cboPropMode.Sorted = true;
				cboObject.Items.AddRange(new string[] { "00 Sun", "01 Moon", "02 Mercury", "03 Venus", "04 Mars", "05 Jupiter", "06 Saturn", "07 Uranus", "08 Neptune" });
				// Auto-complete is set up only when mono_linux is false.
				if (!USER_THINGS.GetUserDetail.mono_linux)
				{
					foreach (Control cCtrl in this.Controls)
					{
						if (cCtrl is ComboBox)
						{
							((ComboBox)cCtrl).AutoCompleteSource = AutoCompleteSource.ListItems;
							((ComboBox)cCtrl).AutoCompleteMode = AutoCompleteMode.SuggestAppend;
						}
					}
					// Set after the loop, so this list suggests matches without appending text.
					cboSquareTransparancy.AutoCompleteSource = AutoCompleteSource.ListItems;
					cboSquareTransparancy.AutoCompleteMode = AutoCompleteMode.Suggest;
					// Combo boxes inside pnlAutoSave are children of the panel, not of the form,
					// so the loop above does not reach them.
					foreach (Control cCtrl in pnlAutoSave.Controls)
					{
						if (cCtrl is ComboBox)
						{
							((ComboBox)cCtrl).AutoCompleteSource = AutoCompleteSource.ListItems;
							((ComboBox)cCtrl).AutoCompleteMode = AutoCompleteMode.SuggestAppend;
						}
					}
				}
			}
			catch (Exception ex)
			{
				ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
				clsERROR_THINGS.ERR_HND("frmMapSettings.POPULATE_MIN_MAX_MUF_DRAW_QRB(" + ex.ToString() + ")");
			}
		}
		/// <summary>
		/// Shared click handler for the colour labels. The picked colour is stored in the clicked
		/// label's BackColor. A cancelled dialog changes nothing, and any exception, such as a
		/// sender that is not a Label, is swallowed.
		/// </summary>
		private void lblColourstuff_Click(object sender, EventArgs e)
		{
			try
			{
				Label lblTemp = (Label)sender;
				if (dlgColours.ShowDialog() == DialogResult.OK)
				{
					lblTemp.BackColor = dlgColours.Color;
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Serves both the FOT and MUF centre check boxes and makes them mutually exclusive.
		/// Unchecking the other box raises this handler again, but it then finds that box unchecked
		/// and stops.
		/// </summary>
		private void chkFOTAtCentreLoc_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (sender == chkFOTAtCentreLoc)
				{
					if (chkFOTAtCentreLoc.Checked)
					{
						chkMufAtCentreLoc.Checked = false;
					}
				}
				else
				{
					if (chkMufAtCentreLoc.Checked)
					{
						chkFOTAtCentreLoc.Checked = false;
					}
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Opens the folder dialog at the current auto-save folder and takes the selected path
		/// whenever it is non-empty.
		/// </summary>
		private void cmdAutoSaveChooseFolder_Click(object sender, EventArgs e)
		{
			try
			{
				dlgFolder.SelectedPath = txtAutoSaveFolder.Text;
				dlgFolder.ShowDialog();
				if (dlgFolder.SelectedPath.Length > 0)
				{
					txtAutoSaveFolder.Text = dlgFolder.SelectedPath;
					if (USER_THINGS.GetUserDetail.mono_linux)
					{
						// On mono_linux a trailing backslash or slash counts as a separator, and
						// "/" is appended otherwise. On other systems a "\" is appended unless one
						// is already there. For example, C:\Maps becomes C:\Maps\.
						if (txtAutoSaveFolder.Text.Substring(txtAutoSaveFolder.Text.Length - 1, 1).Replace("\\", "/") != "/")
						{
							txtAutoSaveFolder.Text = txtAutoSaveFolder.Text + "/";
						}
					}
					else if (txtAutoSaveFolder.Text.Substring(txtAutoSaveFolder.Text.Length - 1, 1) != "\\")
					{
						txtAutoSaveFolder.Text = txtAutoSaveFolder.Text + "\\";
					}
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Same mutual exclusion as the FOT/MUF pair, for greyline and grey footprint.
		/// </summary>
		private void chkDoGreyline_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (sender == chkDoGreyline)
				{
					if (chkDoGreyline.Checked)
					{
						chkDoGreyFootprint.Checked = false;
					}
				}
				else
				{
					if (chkDoGreyFootprint.Checked)
					{
						chkDoGreyline.Checked = false;
					}
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Writes default values into every setting control. The steps have no try block, so an
		/// exception here reaches the caller. Later steps override earlier ones: the AU/FAI branch
		/// and then the blnAstro branch reassign radials, distance and colours set above.
		/// </summary>
		private void cmdDefaults_Click(object sender, EventArgs e)
		{
			blnLogger.Checked = false;
			cboMapDistanceFromCentre.Text = "3000";
			txtCentreLoc.Text = USER_THINGS.GetUserDetail.strLocator;
			cboMapQuality.Text = "4";
			blnWGS84.Checked = true;
			cboMinMuf.Text = "30";
			cboMaxMuf.Text = "250";
			cboSpotFreq.Text = "VHF+";
			cboNoOfSpots.Text = "50";
			chkLines.Checked = true;
			chkPoints.Checked = true;
			chkCentrePoints.Checked = true;
			chkYourPath.Checked = true;
			cboRecentSpotLimit.Text = "60";
			chkDrawLocs.Checked = true;
			chkDrawGrid.Checked = true;
			chkDrawLabels.Checked = true;
			cboAzimuthSpacing.Text = "90";
			chkDrawAzimuth.Checked = false;
			chkDrawAzimuthText.Checked = false;
			chkWriteScale.Checked = true;
			cboRad1Step.Text = "0";
			intMinElMyPath.Text = "-90";
			chkFillRadials1.Checked = false;
			chkFillRadials2.Checked = false;
			chkFillRadialsOpaque.Checked = false;
			cboMinQrbToDx.Text = "0";
			cboMinFaiMuf.Text = "85";
			cboMapRedrawTime.Text = "10";
			chkDrawLabelsLetters.Checked = true;
			chkMufAtCentreLoc.Checked = false;
			chkFOTAtCentreLoc.Checked = false;
			chkPrefix.Checked = false;
			cboPointSize.Text = "3";
			blnLargeInfo.Checked = false;
			// Whether chkForceAllMode is enabled decides both its default state and whether
			// cboMaxQRB can be edited.
			if (chkForceAllMode.Enabled)
			{
				chkForceAllMode.Checked = true;
				cboMaxQRB.Enabled = true;
			}
			else
			{
				chkForceAllMode.Checked = false;
				cboMaxQRB.Enabled = false;
			}
			cboMaxQRB.Text = "0";
			chkDoGreyline.Checked = false;
			chkDoGreyFootprint.Checked = false;
			cboSleep.Text = "1";
			chkForceHomeLoc.Checked = true;
			cboSquareTransparancy.Text = "100";
			lblMappingLineCoast.BackColor = ColorTranslator.FromHtml("#00FF80");
			lblMappingLineIsland.BackColor = ColorTranslator.FromHtml("#00FF80");
			lblMappingLineCountry.BackColor = ColorTranslator.FromHtml("Black");
			lblMappingLineLake.BackColor = ColorTranslator.FromHtml("#80FFFF");
			lblMappingLineRiver.BackColor = ColorTranslator.FromHtml("#80FFFF");
			lblMappingLine10mColour.BackColor = ColorTranslator.FromHtml("#3399FF");
			lblMappingLine6mColour.BackColor = ColorTranslator.FromHtml("#004480");
			// Where a label is assigned twice, the later value is the one that stays.
			lblMappingLine6mColour.BackColor = ColorTranslator.FromHtml("#004080");
			lblMappingLine4mColour.BackColor = Color.DarkGray;
			lblMappingLine3mColour.BackColor = Color.DarkBlue;
			lblMappingLine2mColour.BackColor = Color.Red;
			lblMappingLine70cmColour.BackColor = Color.LightYellow;
			lblMappingLineLFColour.BackColor = ColorTranslator.FromHtml("#3399FF");
			lblMappingLineMFColour.BackColor = ColorTranslator.FromHtml("#3399FF");
			lblMappingLine160mColour.BackColor = ColorTranslator.FromHtml("#3399FF");
			lblMappingLine80mColour.BackColor = ColorTranslator.FromHtml("#3399FF");
			lblMappingLine60mColour.BackColor = ColorTranslator.FromHtml("#3399FF");
			lblMappingLine40mColour.BackColor = ColorTranslator.FromHtml("#3399FF");
			lblMappingLine30mColour.BackColor = ColorTranslator.FromHtml("#3399FF");
			lblMappingLine20mColour.BackColor = ColorTranslator.FromHtml("#3399FF");
			lblMappingLine17mColour.BackColor = ColorTranslator.FromHtml("#3399FF");
			lblMappingLine15mColour.BackColor = ColorTranslator.FromHtml("#3399FF");
			lblMappingLine12mColour.BackColor = ColorTranslator.FromHtml("#3399FF");
			lblMappingLine1mColour.BackColor = Color.Red;
			lblMappingLine23cmColour.BackColor = Color.LightYellow;
			lblMappingLine13cmColour.BackColor = Color.LightYellow;
			lblMappingLine8cmColour.BackColor = Color.LightYellow;
			lblMappingLine6cmColour.BackColor = Color.LightYellow;
			lblMappingLine3cmColour.BackColor = Color.LightYellow;
			lblMappingLine1cmColour.BackColor = Color.LightYellow;
			lblMappingLineShfColour.BackColor = Color.LightYellow;
			lblMappingLineYourPathColour.BackColor = Color.Black;
			lblMappingLineGridColour.BackColor = Color.Gray;
			lblMappingLineLocColour.BackColor = Color.LightGray;
			lblMappingLineAzColour.BackColor = Color.LightYellow;
			lblMappingTextAzColour.BackColor = Color.DarkBlue;
			lblMappingLineRadColour1.BackColor = Color.Black;
			lblMappingPointCentreColour.BackColor = Color.Yellow;
			lblMappingPointYourPathColour.BackColor = Color.Black;
			lblMappingPointDxPathColour.BackColor = Color.Red;
			lblMappingTextGridsColour.BackColor = Color.Black;
			lblMappingTextInfoColour.BackColor = Color.DarkBlue;
			lblMappingTextMhzColour.BackColor = Color.DarkBlue;
			lblMappingBackgroundColour.BackColor = ColorTranslator.FromHtml("#80FFFF");
			lblMappingTextGridSquaresColour.BackColor = Color.DarkGray;
			lblMappingTextPrefixColour.BackColor = Color.DarkBlue;
			chkAttemptFill.Checked = true;
			chkDrawRadials2.Checked = false;
			txtRadialQrb2.Text = "2400";
			lblMappingLineRadColour2.BackColor = Color.Black;
			lblMappingSquareFillColour.BackColor = Color.Red;
			lblMappingSquareFillColourHomeArc.BackColor = Color.LightBlue;
			chkScaleCentrePoint.Checked = true;
			chkScaleCentreTellow.Checked = true;
			cboLineWidth.Text = "2";
			chkAutoSave.Checked = false;
			cboAutoSaveType.Text = "PNG";
			cboAutoSaveInterval.Text = "3600";
			txtAutoSaveFolder.Text = FILE_THINGS.clsFILE_PATHS.strBaseMufPath;
			chkAutoSaveIncrement.Checked = false;
			cboAutoSaveImageWidth.Text = "0";
			cboAutoSaveImageHeight.Text = "0";
			chkCountPathLimit.Checked = false;
			cboCountPathLimit.Text = "50";
			cboDxLineMUF.Text = "0";
			chkMapSizeLimit.Checked = true;
			intMapSizeLimit.Text = "1000";
			chkGoogleMap.Checked = false;
			txtGooglePath.Text = FILE_THINGS.clsFILE_PATHS.strBaseMufPath;
			cboGoogleRefresh.Text = "180";
			chkGoogleExtraIcon.Checked = false;
			chkGoogleElevate.Checked = false;
			blnF2Live.Checked = false;
			chkAverageDrawSquare.Checked = false;
			chkAverageDrawText.Checked = false;
			cboMinQRB.Text = "0";
			// blnDefaults records that defaults were applied; its use is outside this method.
			blnDefaults = true;
			blnIncAuTriangle.Checked = false;
			blnIsoflect.Checked = false;
			intIsoFlectCount.Text = "12";
			intIsoStepSize.Text = "4";
			intAuMargin.Text = "8";
			txtGenMapLabel.Text = "";
			intAuExtension.Text = "0";
			blnGeoEquatorLive.Checked = false;
			intAuHomeOR.Text = "1200";
			blnIgnoreFML.Checked = false;
			blnGeoPass.Checked = false;
			// The saved mode or the current combo text counts as AU/FAI. Either one is enough,
			// because | evaluates every comparison.
			if (clsSaveMapSettings.cboPropMode == "AU" | clsSaveMapSettings.cboPropMode == "FAI" | cboPropMode.Text == "AU" | cboPropMode.Text == "FAI")
			{
				blnHomeIso.Checked = true;
				blnAuDxPlots.Checked = true;
				blnAuHomePlots.Checked = true;
				blnAuTooltip.Checked = true;
				blnAutoAuMargin.Checked = true;
				chkDrawRadials1.Checked = true;
				txtRadialQrb1.Text = "1175";
				cboLayerHeight.Text = "105";
				lblMappingLineCoast.BackColor = ColorTranslator.FromHtml("#E5E5E5");
				lblMappingLineIsland.BackColor = ColorTranslator.FromHtml("#E5E5E5");
				lblMappingLineCountry.BackColor = ColorTranslator.FromHtml("#808040");
				// Only the current combo text, not the saved mode, raises the isoflect count to
				// 16.
				if (cboPropMode.Text == "FAI")
				{
					intIsoFlectCount.Text = "16";
				}
			}
			else
			{
				blnHomeIso.Checked = false;
				blnAuDxPlots.Checked = false;
				blnAuHomePlots.Checked = false;
				blnAuTooltip.Checked = false;
				chkDrawRadials1.Checked = true;
				txtRadialQrb1.Text = "2400";
				cboLayerHeight.Text = "110";
			}
			intAuPixels.Text = "200";
			blnHomeAuTriangle.Checked = false;
			blnTightAuQTF.Checked = true;
			chkTitleMuf.Checked = true;
			blnLmUser.Checked = false;
			blnSunTrack.Checked = false;
			// Checked last, so astro defaults override the radial, distance and azimuth colour
			// values set above.
			if (blnAstro.Checked)
			{
				cboAzimuthSpacing.Text = "45";
				chkDrawAzimuth.Checked = true;
				chkDrawAzimuthText.Checked = true;
				lblMappingBackgroundColour.BackColor = Color.Black;
				lblMappingLineAzColour.BackColor = Color.LightYellow;
				lblMappingTextAzColour.BackColor = Color.LightYellow;
				chkDrawRadials1.Checked = true;
				txtRadialQrb1.Text = "10019";
				cboMapDistanceFromCentre.Text = "12000";
				lblMappingLineRadColour1.BackColor = Color.LightYellow;
			}
		}
		private clsLiveMufCalcs clsMUF_CALCS = new clsLiveMufCalcs();
		private PROCESSED_DXC_DATA clsPROCESSED_DXC_DATA = new PROCESSED_DXC_DATA();
		private FORM_THINGS clsFORM_THINGS = new FORM_THINGS();
		/// <summary>
		/// Compared with the parent name in remote close requests to decide whether a request is
		/// for this form.
		/// </summary>
		private string MyHeader = "";
		/// <summary>
		/// Event handlers are attached before InitializeComponent runs.
		/// </summary>
		public frmMapSettings()
		{
			Load += frmMapSettings_Load;
			this.GotFocus += frmMapSettings_GotFocus;
			Activated += frmMapSettings_Activated;
			FormClosing += frmMapSettings_FormClosing;
			InitializeComponent();
		}

		/// <summary>
		/// Passed to publish_data to identify this form when it asks to be removed.
		/// </summary>
		private string myHandle = "";
		/// <summary>
		/// Asks publish_data to remove the form registered under myHandle, and swallows any
		/// exception.
		/// </summary>
		private void RAISE_CLOSE()
		{
			try
			{
				publish_data.Raise_REMOVE_FORM_BY_HANDLE(myHandle);
			}
			catch
			{
			}
		}
		/// <summary>
		/// Reacts to a close request from the data feed, which may arrive on another thread.
		/// </summary>
		private void data_pull_REMOTE_CLOSE_FORM(string fParent, string fChild)
		{
			try
			{
				// Both the child name "Settings" and the parent matching MyHeader are needed.
				if (fChild == "Settings" & MyHeader == fParent)
				{
					// Invoke runs RAISE_CLOSE on the form's UI thread and blocks the caller until
					// it finishes.
					this.Invoke(new FORM_THINGS.enableupdate_LOAD_EMPTY_SUB(RAISE_CLOSE));
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Same folder handling as auto-save, applied to the Google output path, including the
		/// trailing separator rule.
		/// </summary>
		private void cmdGoogleFolder_Click(object sender, EventArgs e)
		{
			try
			{
				dlgFolder.SelectedPath = txtGooglePath.Text;
				dlgFolder.ShowDialog();
				if (dlgFolder.SelectedPath.Length > 0)
				{
					txtGooglePath.Text = dlgFolder.SelectedPath;
					if (USER_THINGS.GetUserDetail.mono_linux)
					{
						if (txtGooglePath.Text.Substring(txtGooglePath.Text.Length - 1, 1).Replace("\\", "/") != "/")
						{
							txtGooglePath.Text += "/";
						}
					}
					else if (txtGooglePath.Text.Substring(txtGooglePath.Text.Length - 1, 1) != "\\")
					{
						txtGooglePath.Text += "\\";
					}
				}
			}
			catch
			{
			}
		}
		private void chkMapSizeLimit_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// Because | binds tighter than &&, this reads Checked && (value < 100 | value >
				// 1000). With the limit checked, "20000" is reset to "1000", while any value from
				// 100 to 1000 is kept.
				if (chkMapSizeLimit.Checked && NUMBER_THINGS.STR_TO_NUM(intMapSizeLimit.Text) < 100 | NUMBER_THINGS.STR_TO_NUM(intMapSizeLimit.Text) > 1000)
				{
					intMapSizeLimit.Text = "1000";
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Double-clicking restores the centre locator to the user's own locator.
		/// </summary>
		private void lblLoc_DoubleClick(object sender, EventArgs e)
		{
			try
			{
				txtCentreLoc.Text = USER_THINGS.GetUserDetail.strLocator;
			}
			catch
			{
			}
		}
		/// <summary>
		/// Opens help under the key "mapping help".
		/// </summary>
		private void cmdHelp_Click(object sender, EventArgs e)
		{
			try
			{
				FORM_LOADERS clsFORM_LOADERS = new FORM_LOADERS();
				clsFORM_LOADERS.HELP_FORMS("mapping help");
			}
			catch
			{
			}
		}
		/// <summary>
		/// Sets the radial step to the absolute difference between the two radial distances. For
		/// example, 2400 and 1175 give 1225 either way round.
		/// </summary>
		private void lblRad1St_Click(object sender, EventArgs e)
		{
			try
			{
				if (NUMBER_THINGS.STR_TO_NUM(txtRadialQrb1.Text) > NUMBER_THINGS.STR_TO_NUM(txtRadialQrb2.Text))
				{
					// Convert.ToInt32 rounds a fractional difference to the nearest whole number.
					cboRad1Step.Text = Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(txtRadialQrb1.Text) - NUMBER_THINGS.STR_TO_NUM(txtRadialQrb2.Text)).ToString();
				}
				else
				{
					cboRad1Step.Text = Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(txtRadialQrb2.Text) - NUMBER_THINGS.STR_TO_NUM(txtRadialQrb1.Text)).ToString();
				}
			}
			catch
			{
				// Any failure while parsing or converting leaves a step of "0".
				cboRad1Step.Text = "0";
			}
		}

		private string myLocalText = "";

		/// <summary>
		/// Resets to "0", which is the first entry of this list.
		/// </summary>
		private void lbMinQrb_Click(object sender, EventArgs e)
		{
			cboMinQRB.Text = "0";
		}

		private void lblMinQrbToDx_Click(object sender, EventArgs e)
		{
			cboMinQrbToDx.Text = "0";
		}

		/// <summary>
		/// Disposes the designer's components container when disposing is true.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				// Placed in finally so base disposal still runs if disposing the components
				// throws.
				base.Dispose(disposing);
			}
		}
	}
}
