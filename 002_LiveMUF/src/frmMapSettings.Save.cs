/*
 * Saves the map settings edited on this form. The Save handler fetches the settings object for the
 * map named by the form's Text and validates the centre locator, both radial distances and the MUF
 * bounds, returning early on the first failure. It then compares many control values with the
 * stored ones to decide whether the map needs a redraw, copies every control into the object and
 * hands it back through SHARED_MAPPING.GetName. Finally it records the form text, a refresh flag
 * and a redraw flag in the myLocal fields and starts a background thread through
 * LOCAL_SAVER_STARTER. Those fields must be set before that thread is started.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;

namespace Live_MUF
{
	public partial class frmMapSettings : Form
	{
        /// <summary>
        /// Validation failures return before the hand-back call near the end, so SHARED_MAPPING is
        /// not given the object then. Fields already assigned on the fetched object, such as draw
        /// distance and centre locator, do stay assigned on it. Any conversion error in the many
        /// Convert calls ends in the catch block.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The change flag starts from blnDefaults, so a pending defaults state counts as a
                // change even when every control matches the stored values.
                bool blnUserChanged = blnDefaults;
                bool doRefreshAfter = false;

                // Clearing blnDefaults here consumes the defaults state on every save attempt,
                // including one that later fails validation and returns early.
                blnDefaults = false;
                // The finally block restores the default cursor on every exit path, including the
                // early validation returns.
                Cursor = Cursors.WaitCursor;
                // Fetches the settings for the map whose name is this form's Text. The same method
                // is called at the end with the edited object and false to hand it back.
                clsSaveMapSettings = SHARED_MAPPING.GetName(Text, SHARED_MAPPING.cMpNl, true);

                // Convert.ToInt32 throws FormatException on empty or non-integer combo text. That
                // applies here and to every later conversion of control text, and the catch block
                // reports it.
                if (clsSaveMapSettings.intDrawDistance != Convert.ToInt32(cboMapDistanceFromCentre.Text))
                {
                    clsSaveMapSettings.intDrawDistance = Convert.ToInt32(cboMapDistanceFromCentre.Text);
                    blnUserChanged = true;
                }
                // The locator is accepted only when CHECK_LOCATOR_SYNTAX returns at least six
                // characters. The checked form, not the raw text, is what gets stored and
                // compared.
                if (clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(txtCentreLoc.Text).Length >= 6)
                {
                    if (clsSaveMapSettings.strCentreLoc != clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(txtCentreLoc.Text))
                    {
                        clsSaveMapSettings.strCentreLoc = clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(txtCentreLoc.Text);
                        blnUserChanged = true;
                    }
                }
                else
                {
                    // On a bad locator the box is cleared and focused, and the save stops with no
                    // further fields read.
                    MessageBox.Show("Error, " + txtCentreLoc.Text + " is not a valid IARU Locator!", "Locator error", MessageBoxButtons.OK);
                    txtCentreLoc.Text = "";
                    txtCentreLoc.Focus();
                    return;
                }
                // Each radial distance must pass IS_NUMBER and lie strictly between 1 and 20000.
                // For example, 1 and 20000 are rejected while 2 and 19999 are accepted. Text that
                // STR_TO_NUM accepts but that is not a whole number, such as 2.5, passes these
                // checks and then throws in Convert.ToInt32, ending in the catch block.
                if (NUMBER_THINGS.IS_NUMBER(txtRadialQrb1.Text))
                {
                    if (NUMBER_THINGS.STR_TO_NUM(txtRadialQrb1.Text) > 1d & NUMBER_THINGS.STR_TO_NUM(txtRadialQrb1.Text) < 20000d)
                    {
                        // The flag is set only on a difference, but the value is assigned either
                        // way.
                        if (clsSaveMapSettings.txtRadialQrb1 != Convert.ToInt32(txtRadialQrb1.Text))
                        {
                            blnUserChanged = true;
                        }
                        clsSaveMapSettings.txtRadialQrb1 = Convert.ToInt32(txtRadialQrb1.Text);
                    }
                    else
                    {
                        // An out-of-range value is cleared and focused, and the save stops.
                        MessageBox.Show("Error, " + txtRadialQrb1.Text + " Must be >1 and less than 20000!", "Radial error", MessageBoxButtons.OK);
                        txtRadialQrb1.Text = "";
                        txtRadialQrb1.Focus();
                        return;
                    }
                }
                else
                {
                    // Text that fails IS_NUMBER gets the same treatment with a different message.
                    MessageBox.Show("Error, " + txtRadialQrb1.Text + " Must be numeric!", "Radial error", MessageBoxButtons.OK);
                    txtRadialQrb1.Text = "";
                    txtRadialQrb1.Focus();
                    return;
                }
                // The second radial follows exactly the same rules and messages as the first.
                if (NUMBER_THINGS.IS_NUMBER(txtRadialQrb2.Text))
                {
                    if (NUMBER_THINGS.STR_TO_NUM(txtRadialQrb2.Text) > 1d & NUMBER_THINGS.STR_TO_NUM(txtRadialQrb2.Text) < 20000d)
                    {
                        if (clsSaveMapSettings.txtRadialQrb2 != Convert.ToInt32(txtRadialQrb2.Text))
                        {
                            blnUserChanged = true;
                        }
                        clsSaveMapSettings.txtRadialQrb2 = Convert.ToInt32(txtRadialQrb2.Text);
                    }
                    else
                    {
                        MessageBox.Show("Error, " + txtRadialQrb2.Text + " Must be >1 and less than 20000!", "Radial error", MessageBoxButtons.OK);
                        txtRadialQrb2.Text = "";
                        txtRadialQrb2.Focus();
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("Error, " + txtRadialQrb2.Text + " Must be numeric!", "Radial error", MessageBoxButtons.OK);
                    txtRadialQrb2.Text = "";
                    txtRadialQrb2.Focus();
                    return;
                }
                // Map quality is compared and stored without any range check.
                if (clsSaveMapSettings.intMapQuality != Convert.ToInt32(cboMapQuality.Text))
                {
                    blnUserChanged = true;
                }
                clsSaveMapSettings.intMapQuality = Convert.ToInt32(cboMapQuality.Text);
                // Minimum MUF must be strictly below maximum MUF. For example, min 10 with max 10
                // is rejected. Neither combo is cleared; focus moves to the minimum so the user
                // can correct it.
                if (Convert.ToInt32(cboMinMuf.Text) >= Convert.ToInt32(cboMaxMuf.Text))
                {
                    MessageBox.Show("Error, Maximum MUF cannot be lower / equal to Minimum MUF (or visa versa)....!", "Min / Max MUF Error....", MessageBoxButtons.OK);
                    cboMinMuf.Focus();
                    return;
                }

                // For database type "a", a redraw time under 3 is raised to 3 in the combo itself.
                // The value stored further down is read from that combo, so in that case it is at
                // least 3.
                if (ADO_BASE.GetCon.strDatabaseType == "a" & Convert.ToInt32(cboMapRedrawTime.Text) < 3)
                {
                    cboMapRedrawTime.Text = "3";
                }
                // The stored zoom is rounded to two places and turned to text in the current
                // culture, with commas replaced by dots, then compared as a string. For example,
                // 1.5 becomes "1,5" and then "1.5", so a box reading "1.50" still counts as a
                // change.
                if (sngZoom.Text != Math.Round((double)clsSaveMapSettings.intZoomLevel, 2).ToString().Replace(",", "."))
                {
                    blnUserChanged = true;
                }
                // This run of comparisons only raises the change flag. The matching assignments
                // come later, and they must stay after the comparisons or every stored value would
                // already equal the control.
                if (clsSaveMapSettings.chkDrawLocs != chkDrawLocs.Checked)
                {
                    blnUserChanged = true;
                }
                if (clsSaveMapSettings.chkDrawGrid != chkDrawGrid.Checked)
                {
                    blnUserChanged = true;
                }
                if (clsSaveMapSettings.chkDrawLabels != chkDrawLabels.Checked)
                {
                    blnUserChanged = true;
                }
                if (clsSaveMapSettings.cboAzimuthSpacing != Convert.ToInt32(cboAzimuthSpacing.Text))
                {
                    blnUserChanged = true;
                }
                if (clsSaveMapSettings.chkDrawAzimuth != chkDrawAzimuth.Checked)
                {
                    blnUserChanged = true;
                }
                if (clsSaveMapSettings.chkDrawAzimuthText != chkDrawAzimuthText.Checked)
                {
                    blnUserChanged = true;
                }
                if (clsSaveMapSettings.chkDrawRadials1 != chkDrawRadials1.Checked)
                {
                    blnUserChanged = true;
                }

                if (clsSaveMapSettings.chkDrawRadials2 != chkDrawRadials2.Checked)
                {
                    blnUserChanged = true;
                }

                if (clsSaveMapSettings.chkWriteScale != chkWriteScale.Checked)
                {
                    blnUserChanged = true;
                }
                if (clsSaveMapSettings.boolAttemptFill != chkAttemptFill.Checked)
                {
                    blnUserChanged = true;
                }
                if (clsSaveMapSettings.chkprefix != chkPrefix.Checked)
                {
                    blnUserChanged = true;
                }

                // Colours are compared as the strings ColorTranslator.ToHtml gives for each
                // label's BackColor, the same form in which they are stored below.
                if (clsSaveMapSettings.lblMappingLineCoast != ColorTranslator.ToHtml(lblMappingLineCoast.BackColor))
                {
                    blnUserChanged = true;
                }
                if (clsSaveMapSettings.lblMappingLineCountry != ColorTranslator.ToHtml(lblMappingLineCountry.BackColor))
                {
                    blnUserChanged = true;
                }
                if (clsSaveMapSettings.lblMappingLineIsland != ColorTranslator.ToHtml(lblMappingLineIsland.BackColor))
                {
                    blnUserChanged = true;
                }
                if (clsSaveMapSettings.lblMappingLineLake != ColorTranslator.ToHtml(lblMappingLineLake.BackColor))
                {
                    blnUserChanged = true;
                }
                if (clsSaveMapSettings.lblMappingLineRiver != ColorTranslator.ToHtml(lblMappingLineRiver.BackColor))
                {
                    blnUserChanged = true;
                }
                // The custom-map colour is compared against the coast label's colour, matching the
                // assignment made further down.
                if (clsSaveMapSettings.lblMappingLineCustomMap != ColorTranslator.ToHtml(lblMappingLineCoast.BackColor))
                {
                    blnUserChanged = true;
                }
                if (clsSaveMapSettings.lblMappingLineGridColour != ColorTranslator.ToHtml(lblMappingLineGridColour.BackColor))
                {
                    blnUserChanged = true;
                }
                if (clsSaveMapSettings.lblMappingLineLocColour != ColorTranslator.ToHtml(lblMappingLineLocColour.BackColor))
                {
                    blnUserChanged = true;
                }
                if (clsSaveMapSettings.lblMappingLineAzColour != ColorTranslator.ToHtml(lblMappingLineAzColour.BackColor))
                {
                    blnUserChanged = true;
                }
                if (clsSaveMapSettings.lblMappingLineRad1Colour != ColorTranslator.ToHtml(lblMappingLineRadColour1.BackColor))
                {
                    blnUserChanged = true;
                }
                if (clsSaveMapSettings.lblMappingLineRad2Colour != ColorTranslator.ToHtml(lblMappingLineRadColour2.BackColor))
                {
                    blnUserChanged = true;
                }

                if (clsSaveMapSettings.lblMappingTextGridsColour != ColorTranslator.ToHtml(lblMappingTextGridsColour.BackColor))
                {
                    blnUserChanged = true;
                }
                if (clsSaveMapSettings.lblMappingTextInfoColour != ColorTranslator.ToHtml(lblMappingTextInfoColour.BackColor))
                {
                    blnUserChanged = true;
                }
                if (clsSaveMapSettings.lblMappingBackgroundColour != ColorTranslator.ToHtml(lblMappingBackgroundColour.BackColor))
                {
                    blnUserChanged = true;
                }
                if (clsSaveMapSettings.lblMappingTextAzColour != ColorTranslator.ToHtml(lblMappingTextAzColour.BackColor))
                {
                    blnUserChanged = true;
                }
                if (clsSaveMapSettings.lblMappingSquareFillColourHomeArc != ColorTranslator.ToHtml(lblMappingSquareFillColourHomeArc.BackColor))
                {
                    blnUserChanged = true;
                }

                if (clsSaveMapSettings.blnGeoEquator != blnGeoEquator.Checked)
                {
                    blnUserChanged = true;
                }

                if (clsSaveMapSettings.blnWGS84 != blnWGS84.Checked)
                {
                    blnUserChanged = true;
                }

                if (clsSaveMapSettings.blnAstro != blnAstro.Checked)
                {
                    blnUserChanged = true;
                }

                // The radial step is compared as text, the stored integer's ToString against the
                // combo text. For example, "05" against 5 counts as a change.
                if (clsSaveMapSettings.cboRad1Step.ToString() != cboRad1Step.Text)
                {
                    blnUserChanged = true;
                }

                if (clsSaveMapSettings.blnLargeInfo != blnLargeInfo.Checked)
                {
                    blnUserChanged = true;
                }

                if (clsSaveMapSettings.chkForceHomeLoc != chkForceHomeLoc.Checked)
                {
                    blnUserChanged = true;
                }
                if (clsSaveMapSettings.chkFillRadials1 != chkFillRadials1.Checked)
                {
                    blnUserChanged = true;
                }
                if (clsSaveMapSettings.chkFillRadials2 != chkFillRadials2.Checked)
                {
                    blnUserChanged = true;
                }

                if (clsSaveMapSettings.chkFillRadialsOpaque != chkFillRadialsOpaque.Checked)
                {
                    blnUserChanged = true;
                }

                // Geo step and maximum affect the change flag only while the geo-equator box is
                // checked. They are saved further down either way.
                if (blnGeoEquator.Checked)
                {
                    if (clsSaveMapSettings.intGeoStep != Convert.ToInt32(intGeoStep.Text))
                    {
                        blnUserChanged = true;
                    }
                    if (clsSaveMapSettings.intGeoMax != Convert.ToInt32(intGeoMax.Text))
                    {
                        blnUserChanged = true;
                    }
                }

                // Zoom is parsed with STR_TO_NUM, rounded to two decimals and stored as a float.
                clsSaveMapSettings.intZoomLevel = Convert.ToSingle(Math.Round(NUMBER_THINGS.STR_TO_NUM(sngZoom.Text), 2));
                clsSaveMapSettings.chkDoDrawOnZoomChange = chkDoDrawOnZoomChange.Checked;
                clsSaveMapSettings.intMinMUF = Convert.ToInt32(cboMinMuf.Text);
                clsSaveMapSettings.intMaxMUF = Convert.ToInt32(cboMaxMuf.Text);
                clsSaveMapSettings.strSpotFreq = cboSpotFreq.Text;
                clsSaveMapSettings.intNoOfSpots = Convert.ToInt32(cboNoOfSpots.Text);
                clsSaveMapSettings.boolLINES = chkLines.Checked;
                clsSaveMapSettings.boolPOINTS = chkPoints.Checked;
                clsSaveMapSettings.boolCENTRE = chkCentrePoints.Checked;
                clsSaveMapSettings.boolYOUR_PATH = chkYourPath.Checked;
                // Live spots and last-hour are always stored as true, whatever the form shows. The
                // same holds for scroll bars and drawing from disk below.
                clsSaveMapSettings.boolLIVE_SPOTS = true;
                clsSaveMapSettings.boolLAST_HOUR = true;
                clsSaveMapSettings.intLastHourSetting = Convert.ToInt32(cboRecentSpotLimit.Text);
                clsSaveMapSettings.chkDrawLocs = chkDrawLocs.Checked;
                clsSaveMapSettings.chkDrawGrid = chkDrawGrid.Checked;
                clsSaveMapSettings.chkDrawLabels = chkDrawLabels.Checked;
                clsSaveMapSettings.cboAzimuthSpacing = Convert.ToInt32(cboAzimuthSpacing.Text);
                clsSaveMapSettings.chkDrawAzimuth = chkDrawAzimuth.Checked;
                clsSaveMapSettings.chkDrawAzimuthText = chkDrawAzimuthText.Checked;
                clsSaveMapSettings.chkDrawRadials1 = chkDrawRadials1.Checked;
                clsSaveMapSettings.chkDrawRadials2 = chkDrawRadials2.Checked;
                // The radial step compared earlier as text is stored here as an integer.
                clsSaveMapSettings.cboRad1Step = Convert.ToInt32(cboRad1Step.Text);
                clsSaveMapSettings.chkFillRadials1 = chkFillRadials1.Checked;
                clsSaveMapSettings.chkFillRadials2 = chkFillRadials2.Checked;
                clsSaveMapSettings.chkFillRadialsOpaque = chkFillRadialsOpaque.Checked;
                clsSaveMapSettings.chkWriteScale = chkWriteScale.Checked;
                clsSaveMapSettings.chkEnableScrollbars = true;
                clsSaveMapSettings.cboMinFaiMuf = Convert.ToInt32(cboMinFaiMuf.Text);
                clsSaveMapSettings.cboMapRedrawTime = Convert.ToInt32(cboMapRedrawTime.Text);
                clsSaveMapSettings.chkDrawLabelsLetters = chkDrawLabelsLetters.Checked;
                clsSaveMapSettings.chkMufAtCentreLoc = chkMufAtCentreLoc.Checked;
                clsSaveMapSettings.chkFOTAtCentreLoc = chkFOTAtCentreLoc.Checked;
                clsSaveMapSettings.boolAttemptFill = chkAttemptFill.Checked;
                clsSaveMapSettings.chkprefix = chkPrefix.Checked;
                clsSaveMapSettings.intPointSize = Convert.ToInt32(cboPointSize.Text);
                clsSaveMapSettings.chkForceAllMode = chkForceAllMode.Checked;
                clsSaveMapSettings.chkDrawFromHdd = true;
                clsSaveMapSettings.cboPropMode = cboPropMode.Text;
                clsSaveMapSettings.chkDoGreyline = chkDoGreyline.Checked;
                clsSaveMapSettings.chkDoGreyFootprint = chkDoGreyFootprint.Checked;
                clsSaveMapSettings.cboLayerHeight = Convert.ToInt32(cboLayerHeight.Text);
                clsSaveMapSettings.chkForceHomeLoc = chkForceHomeLoc.Checked;
                clsSaveMapSettings.cboSquareTransparancy = Convert.ToInt32(cboSquareTransparancy.Text);
                clsSaveMapSettings.chkScaleCentrePoint = chkScaleCentrePoint.Checked;
                clsSaveMapSettings.chkScaleCentreTellow = chkScaleCentreTellow.Checked;
                clsSaveMapSettings.cboLineWidth = Convert.ToInt32(cboLineWidth.Text);
                clsSaveMapSettings.cboSleep = Convert.ToInt32(cboSleep.Text);
                clsSaveMapSettings.blnLargeInfo = blnLargeInfo.Checked;
                // From here every colour label is stored as its ToHtml string, including bands
                // that were never compared above, so changing only these does not raise the change
                // flag.
                clsSaveMapSettings.lblMappingLineCoast = ColorTranslator.ToHtml(lblMappingLineCoast.BackColor);
                clsSaveMapSettings.lblMappingLineCountry = ColorTranslator.ToHtml(lblMappingLineCountry.BackColor);
                clsSaveMapSettings.lblMappingLineIsland = ColorTranslator.ToHtml(lblMappingLineIsland.BackColor);
                clsSaveMapSettings.lblMappingLineLake = ColorTranslator.ToHtml(lblMappingLineLake.BackColor);
                clsSaveMapSettings.lblMappingLineRiver = ColorTranslator.ToHtml(lblMappingLineRiver.BackColor);
                clsSaveMapSettings.lblMappingLineCustomMap = ColorTranslator.ToHtml(lblMappingLineCoast.BackColor);

                clsSaveMapSettings.lblMappingLine10mColour = ColorTranslator.ToHtml(lblMappingLine10mColour.BackColor);
                clsSaveMapSettings.lblMappingLine8mColour = ColorTranslator.ToHtml(lblMappingLine8mColour.BackColor);
                clsSaveMapSettings.lblMappingLine6mColour = ColorTranslator.ToHtml(lblMappingLine6mColour.BackColor);
                clsSaveMapSettings.lblMappingLine4mColour = ColorTranslator.ToHtml(lblMappingLine4mColour.BackColor);
                clsSaveMapSettings.lblMappingLine3mColour = ColorTranslator.ToHtml(lblMappingLine3mColour.BackColor);
                clsSaveMapSettings.lblMappingLine2mColour = ColorTranslator.ToHtml(lblMappingLine2mColour.BackColor);
                clsSaveMapSettings.lblMappingLine70cmColour = ColorTranslator.ToHtml(lblMappingLine70cmColour.BackColor);
                clsSaveMapSettings.lblMappingLineLFColour = ColorTranslator.ToHtml(lblMappingLineLFColour.BackColor);
                clsSaveMapSettings.lblMappingLineMFColour = ColorTranslator.ToHtml(lblMappingLineMFColour.BackColor);
                clsSaveMapSettings.lblMappingLine160mColour = ColorTranslator.ToHtml(lblMappingLine160mColour.BackColor);
                clsSaveMapSettings.lblMappingLine80mColour = ColorTranslator.ToHtml(lblMappingLine80mColour.BackColor);
                clsSaveMapSettings.lblMappingLine60mColour = ColorTranslator.ToHtml(lblMappingLine60mColour.BackColor);
                clsSaveMapSettings.lblMappingLine40mColour = ColorTranslator.ToHtml(lblMappingLine40mColour.BackColor);
                clsSaveMapSettings.lblMappingLine30mColour = ColorTranslator.ToHtml(lblMappingLine30mColour.BackColor);
                clsSaveMapSettings.lblMappingLine20mColour = ColorTranslator.ToHtml(lblMappingLine20mColour.BackColor);
                clsSaveMapSettings.lblMappingLine17mColour = ColorTranslator.ToHtml(lblMappingLine17mColour.BackColor);
                clsSaveMapSettings.lblMappingLine15mColour = ColorTranslator.ToHtml(lblMappingLine15mColour.BackColor);
                clsSaveMapSettings.lblMappingLine12mColour = ColorTranslator.ToHtml(lblMappingLine12mColour.BackColor);
                clsSaveMapSettings.lblMappingLine1mColour = ColorTranslator.ToHtml(lblMappingLine1mColour.BackColor);
                clsSaveMapSettings.lblMappingLine23cmColour = ColorTranslator.ToHtml(lblMappingLine23cmColour.BackColor);
                clsSaveMapSettings.lblMappingLine13cmColour = ColorTranslator.ToHtml(lblMappingLine13cmColour.BackColor);
                clsSaveMapSettings.lblMappingLine9cmColour = ColorTranslator.ToHtml(lblMappingLine8cmColour.BackColor);
                clsSaveMapSettings.lblMappingLine6cmColour = ColorTranslator.ToHtml(lblMappingLine6cmColour.BackColor);
                clsSaveMapSettings.lblMappingLine3cmColour = ColorTranslator.ToHtml(lblMappingLine3cmColour.BackColor);
                clsSaveMapSettings.lblMappingLine1cmColour = ColorTranslator.ToHtml(lblMappingLine1cmColour.BackColor);
                clsSaveMapSettings.lblMappingLineShfColour = ColorTranslator.ToHtml(lblMappingLineShfColour.BackColor);

                clsSaveMapSettings.lblMappingLineYourPathColour = ColorTranslator.ToHtml(lblMappingLineYourPathColour.BackColor);
                clsSaveMapSettings.lblMappingLineGridColour = ColorTranslator.ToHtml(lblMappingLineGridColour.BackColor);
                clsSaveMapSettings.lblMappingLineLocColour = ColorTranslator.ToHtml(lblMappingLineLocColour.BackColor);
                clsSaveMapSettings.lblMappingLineAzColour = ColorTranslator.ToHtml(lblMappingLineAzColour.BackColor);
                clsSaveMapSettings.lblMappingLineRad1Colour = ColorTranslator.ToHtml(lblMappingLineRadColour1.BackColor);
                clsSaveMapSettings.lblMappingLineRad2Colour = ColorTranslator.ToHtml(lblMappingLineRadColour2.BackColor);
                clsSaveMapSettings.lblMappingPointCentreColour = ColorTranslator.ToHtml(lblMappingPointCentreColour.BackColor);
                clsSaveMapSettings.lblMappingPointYourPathColour = ColorTranslator.ToHtml(lblMappingPointYourPathColour.BackColor);
                clsSaveMapSettings.lblMappingPointDxPathColour = ColorTranslator.ToHtml(lblMappingPointDxPathColour.BackColor);
                clsSaveMapSettings.lblMappingTextGridsColour = ColorTranslator.ToHtml(lblMappingTextGridsColour.BackColor);
                clsSaveMapSettings.lblMappingTextInfoColour = ColorTranslator.ToHtml(lblMappingTextInfoColour.BackColor);
                clsSaveMapSettings.lblMappingTextMhzColour = ColorTranslator.ToHtml(lblMappingTextMhzColour.BackColor);
                clsSaveMapSettings.lblMappingBackgroundColour = ColorTranslator.ToHtml(lblMappingBackgroundColour.BackColor);
                clsSaveMapSettings.lblMappingTextGridSquaresColour = ColorTranslator.ToHtml(lblMappingTextGridSquaresColour.BackColor);
                clsSaveMapSettings.lblMappingTextPrefixColour = ColorTranslator.ToHtml(lblMappingTextPrefixColour.BackColor);
                clsSaveMapSettings.lblMappingSquareFillColour = ColorTranslator.ToHtml(lblMappingSquareFillColour.BackColor);
                clsSaveMapSettings.lblMappingTextAzColour = ColorTranslator.ToHtml(lblMappingTextAzColour.BackColor);
                clsSaveMapSettings.lblMappingSquareFillColourHomeArc = ColorTranslator.ToHtml(lblMappingSquareFillColourHomeArc.BackColor);
                // The auto-save, Google map and averaging options are stored without being
                // compared, so they never set the change flag on their own.
                clsSaveMapSettings.chkAutoSave = chkAutoSave.Checked;
                clsSaveMapSettings.cboAutoSaveType = cboAutoSaveType.Text;
                clsSaveMapSettings.cboAutoSaveInterval = Convert.ToInt32(cboAutoSaveInterval.Text);
                clsSaveMapSettings.txtAutoSaveFolder = txtAutoSaveFolder.Text;
                clsSaveMapSettings.chkAutoSaveIncrement = chkAutoSaveIncrement.Checked;
                clsSaveMapSettings.cboAutoSaveImageWidth = Convert.ToInt32(cboAutoSaveImageWidth.Text);
                clsSaveMapSettings.cboAutoSaveImageHeight = Convert.ToInt32(cboAutoSaveImageHeight.Text);
                clsSaveMapSettings.chkAutoSaveUseLabel = chkAutoSaveUseLabel.Checked;
                clsSaveMapSettings.chkCountPathLimit = chkCountPathLimit.Checked;
                clsSaveMapSettings.cboCountPathLimit = Convert.ToInt32(cboCountPathLimit.Text);
                clsSaveMapSettings.cboDxLineMUF = Convert.ToInt32(cboDxLineMUF.Text);
                clsSaveMapSettings.chkGoogleMap = chkGoogleMap.Checked;
                clsSaveMapSettings.txtGooglePath = txtGooglePath.Text;
                clsSaveMapSettings.cboGoogleRefresh = Convert.ToInt32(cboGoogleRefresh.Text);
                clsSaveMapSettings.chkGoogleExtraIcon = chkGoogleExtraIcon.Checked;
                clsSaveMapSettings.chkGoogleElevate = chkGoogleElevate.Checked;
                clsSaveMapSettings.chkAverageDrawSquare = chkAverageDrawSquare.Checked;
                clsSaveMapSettings.chkAverageDrawText = chkAverageDrawText.Checked;
                clsSaveMapSettings.blnRedrawAfterEverySpot = blnRedrawAfterEverySpot.Checked;
                // With the limit box checked, the change flag depends on whether the stored limit
                // is 1000, tested before it is overwritten. Typed values outside 100 to 1000
                // become 1000: 50 is stored as 1000, while 500 is stored as 500.
                if (chkMapSizeLimit.Checked)
                {
                    if (clsSaveMapSettings.intMapSizeLimit != 1000)
                    {
                        blnUserChanged = true;
                    }
                    if (Convert.ToInt32(intMapSizeLimit.Text) < 100 | Convert.ToInt32(intMapSizeLimit.Text) > 1000)
                    {
                        clsSaveMapSettings.intMapSizeLimit = 1000;
                    }
                    else
                    {
                        clsSaveMapSettings.intMapSizeLimit = Convert.ToInt32(intMapSizeLimit.Text);
                    }
                }
                else
                {
                    // With the limit box unchecked, the typed value is compared and stored as is,
                    // with no range check.
                    if (clsSaveMapSettings.intMapSizeLimit != Convert.ToInt32(intMapSizeLimit.Text))
                    {
                        blnUserChanged = true;
                    }
                    clsSaveMapSettings.intMapSizeLimit = Convert.ToInt32(intMapSizeLimit.Text);
                }
                clsSaveMapSettings.cboMinQRB = Convert.ToInt32(cboMinQRB.Text);
                clsSaveMapSettings.cboMinQrbToDx = Convert.ToInt32(cboMinQrbToDx.Text);
                clsSaveMapSettings.cboMaxQRB = Convert.ToInt32(cboMaxQRB.Text);
                clsSaveMapSettings.intMinElMyPath = Convert.ToInt32(intMinElMyPath.Text);
                // The maximum QRB is recomputed only for AU or FAI modes. This depends on the
                // propagation mode and layer height assigned earlier in this method, so it must
                // stay after them. The result is written straight into the object's field through
                // ref.
                if (clsSaveMapSettings.cboPropMode == "AU" | clsSaveMapSettings.cboPropMode == "FAI")
                {
                    clsMUF_CALCS.GET_MAX_AU_QRB(clsSaveMapSettings.cboLayerHeight, ref clsSaveMapSettings.MaxAuQRB);
                }
                clsSaveMapSettings.blnIsoflect = blnIsoflect.Checked;
                clsSaveMapSettings.intIsoflectCount = Convert.ToInt32(intIsoFlectCount.Text);
                clsSaveMapSettings.blnGeoEquator = blnGeoEquator.Checked;
                clsSaveMapSettings.blnGeoEquatorLive = blnGeoEquatorLive.Checked;
                clsSaveMapSettings.blnIncAuTriangle = blnIncAuTriangle.Checked;
                clsSaveMapSettings.intIsoStepSize = Convert.ToInt32(intIsoStepSize.Text);
                clsSaveMapSettings.intAuMargin = Convert.ToInt32(intAuMargin.Text);
                clsSaveMapSettings.intAuExtension = Convert.ToInt32(intAuExtension.Text);
                clsSaveMapSettings.blnHomeIso = blnHomeIso.Checked;
                clsSaveMapSettings.blnAuDxPlots = blnAuDxPlots.Checked;
                clsSaveMapSettings.blnAuHomePlots = blnAuHomePlots.Checked;
                clsSaveMapSettings.blnHomeAuTriangle = blnHomeAuTriangle.Checked;
                clsSaveMapSettings.blnAutoAuMargin = blnAutoAuMargin.Checked;
                clsSaveMapSettings.intAuPixels = Convert.ToInt32(intAuPixels.Text);
                clsSaveMapSettings.blnAuTooltip = blnAuTooltip.Checked;
                clsSaveMapSettings.blnTightAuQTF = blnTightAuQTF.Checked;
                // These geo values are stored whether or not the geo-equator box is checked.
                clsSaveMapSettings.intGeoStep = Convert.ToInt32(intGeoStep.Text);
                clsSaveMapSettings.intGeoMax = Convert.ToInt32(intGeoMax.Text);
                clsSaveMapSettings.intAuHomeOR = Convert.ToInt32(intAuHomeOR.Text);
                clsSaveMapSettings.intAuHomeOR = Convert.ToInt32(intAuHomeOR.Text);
                // A step larger than a positive maximum is clamped to the maximum, and the text
                // box is updated to match. For example, step 10 with max 5 becomes 5 in both
                // places. A maximum of 0 leaves the step as entered.
                if (clsSaveMapSettings.intGeoStep > clsSaveMapSettings.intGeoMax && clsSaveMapSettings.intGeoMax > 0)
                {
                    clsSaveMapSettings.intGeoStep = clsSaveMapSettings.intGeoMax;
                    intGeoStep.Text = intGeoMax.Text;
                }
                clsSaveMapSettings.blnWGS84 = blnWGS84.Checked;
                // The object combo text is split by position: its first two characters, trimmed,
                // are the number and everything from index 3 is the name. For example, "05 Name"
                // gives 5 and "Name". Text shorter than two characters makes Substring throw, and
                // the catch block handles it.
                clsSaveMapSettings.objectNumber = Convert.ToInt32(cboObject.Text.Substring(0, 2).Trim());
                clsSaveMapSettings.objectName = cboObject.Text.Substring(3).Trim();
                clsSaveMapSettings.blnAstro = blnAstro.Checked;
                clsSaveMapSettings.boolAttemptFill = chkAttemptFill.Checked;
                clsSaveMapSettings.chkTitleMuf = chkTitleMuf.Checked;
                clsSaveMapSettings.blnF2Live = blnF2Live.Checked;
                clsSaveMapSettings.blnLogger = blnLogger.Checked;
                clsSaveMapSettings.blnLmUser = blnLmUser.Checked;
                clsSaveMapSettings.blnSunTrack = blnSunTrack.Checked;
                clsSaveMapSettings.blnGeoPass = blnGeoPass.Checked;
                clsSaveMapSettings.txtMapCallsign = txtMapCallsign.Text;
                // The label is trimmed, angle brackets become parentheses and an em dash becomes a
                // hyphen. For example, "<Test>" becomes "(Test)". The cleaned text is written back
                // to the box so the user sees what was saved.
                txtGenMapLabel.Text = txtGenMapLabel.Text.Trim().Replace("<", "(").Replace(">", ")").Replace("—", "-");
                clsSaveMapSettings.txtGenMapLabel = txtGenMapLabel.Text;
                clsSaveMapSettings.blnIgnoreSkimmer = blnIgnoreSkimmer.Checked;
                clsSaveMapSettings.blnIgnoreFML = blnIgnoreFML.Checked;
                // The home locator is copied from the user details, not from any control on this
                // form.
                clsSaveMapSettings.strHomeLoc = USER_THINGS.GetUserDetail.strLocator;
                // The current label name is read before the settings are handed back, so a changed
                // label is detected and triggers a refresh.
                if (SHARED_MAPPING.GetLabelName(Text) != clsSaveMapSettings.txtGenMapLabel)
                {
                    doRefreshAfter = true;
                }
                // Hands the edited object back under this form's name. The false argument
                // distinguishes this call from the fetch at the start.
                SHARED_MAPPING.GetName(Text, clsSaveMapSettings, false);

                // The status line shows the map name and the save time in UTC as HH:mm, followed
                // by "z".
                lblClassSaved.Text = Text + " settings saved (" + STRING_THINGS.DATE_TO_STR(DateTime.UtcNow, "HH:mm") + "z)";
                if (blnUserChanged)
                {
                    lblSettingsSaved.Text = "Things changed, you might need to manually redraw.";
                }
                else
                {
                    lblSettingsSaved.Text = "";
                }

                // These three fields carry the form text, the refresh decision and the redraw
                // decision to the background saver. They must be set before it is started.
                myLocalText = Text;
                myLocalReFresh = doRefreshAfter;
                myLocalRedraw = blnUserChanged;

                // The return inside try still runs the finally block, so the cursor is reset here
                // too.
                LOCAL_SAVER_STARTER();
                return;
            }
            catch (Exception ex)
            {
                // Any exception, including failed conversions of control text, is shown with its
                // full text and then logged. If it occurs before the hand-back call, the settings
                // are not passed back.
                MessageBox.Show("Error() " + ex.ToString(), "error...", MessageBoxButtons.OK);
                new ERROR_THINGS().ERR_HND("frmMapSettings.cmdSave_Click(" + ex.ToString() + ")");
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Runs LOCAL_SAVER_THREAD on a new thread so the form stays responsive. Its priority comes
        /// from APP_THINGS.GetPriority with Normal as the default argument.
        /// </summary>
        private void LOCAL_SAVER_STARTER()
        {
            try
            {
                Thread thr = new Thread(LOCAL_SAVER_THREAD);
                thr.Priority = APP_THINGS.GetPriority("APP", ThreadPriority.Normal, true);
                // As a background thread it does not keep the process alive if the application
                // exits while it runs.
                thr.IsBackground = true;
                // Exit is disabled before the thread starts, and nothing in this method turns it
                // back on. If Start throws, the button stays disabled and the error is only
                // logged.
                cmdExit.Enabled = false;
                thr.Start();
            }
            catch (Exception ex)
            {
                new ERROR_THINGS().ERR_HND("frmMapSettings.LOCAL_SAVER_STARTER(" + ex.ToString() + ")");
            }
        }
    }
}
