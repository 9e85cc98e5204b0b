/*
 * Loads, focuses, closes and saves a map-settings window that is one tab among several tabbed
 * forms. Load subscribes to the remote-close event and registers the form under its window-handle
 * string. It then gets the settings object by the form title, enables or disables options by the
 * title's first three letters, and copies every stored value into the controls. Activation and
 * focus bring the tab entry forward under the same key, and closing removes the entry and drops
 * the event subscription added on load. LOCAL_SAVER_THREAD stores the settings, raises change
 * events, and re-enables cmdExit through Invoke, so it can run off the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Live_MUF
{
    public partial class frmMapSettings : Form
    {
        /// <summary>
        /// Saves the settings, announces the change, and then re-enables cmdExit. It reads the
        /// flags myLocalRedraw, myLocalText and myLocalReFresh, so they must hold their final
        /// values before this runs. Every step sits inside try/finally, so a failure in the save or
        /// in an event handler is logged and the button still comes back.
        /// </summary>
        private void LOCAL_SAVER_THREAD()
        {
            try
            {
                var with_1 = new CLOSE_APP();
                with_1.SETTINGS_SAVER(false, true);
                // Raised only after SETTINGS_SAVER has returned, so the handlers of this event run
                // after the save call has finished.
                publish_data.Raise_mapSettings(true, myLocalRedraw, myLocalText);
                // The menu-change event is raised only when myLocalReFresh is true, and true is
                // the only value it is ever given here.
                if (myLocalReFresh)
                {
                    publish_data.Raise_MENU_CHANGE(myLocalReFresh);
                }
            }
            catch (Exception ex)
            {
                // Passes the full exception text, including its stack trace, to the shared error
                // handler, tagged with this method's name. Control then goes on to the finally
                // block.
                var with_2 = new ERROR_THINGS();
                with_2.ERR_HND("frmMapSettings.LOCAL_SAVER_THREAD(" + ex.ToString() + ")");
            }
            finally
            {
                // Runs on success and on failure alike, so cmdExit is never left disabled because
                // the save threw. Invoke moves the update onto the thread that owns the form, as
                // WinForms requires for any control change. The empty catch absorbs an Invoke
                // failure, such as when the form's handle no longer exists because the window has
                // closed.
                try
                {
                    Invoke(new FORM_THINGS.enableupdate_Cmd_enable(clsFORM_THINGS.update_Cmd_enable), new object[] { cmdExit, true });
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Undoes both registrations that Load makes. It removes the tab entry under the same
        /// handle string used in ADD_TABBED_FORM, and it unsubscribes the handler that
        /// my_form_handlers attached. After this, a REMOTE_CLOSE_FORM event no longer reaches this
        /// closed form.
        /// </summary>
        private void frmMapSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                clsFORM_THINGS.REMOVE_TABBED_FORM(this.Handle.ToString());
                publish_data.REMOTE_CLOSE_FORM -= data_pull_REMOTE_CLOSE_FORM;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Activated and GotFocus both focus the tab entry under the handle string, so the tab
        /// strip follows this window however it comes to the front. Failures are ignored because
        /// the call only adjusts the display.
        /// </summary>
        private void frmMapSettings_Activated(object sender, EventArgs e)
        {
            try
            {
                clsFORM_THINGS.FOCUS_TABBED_FORM(this.Handle.ToString());
            }
            catch
            {
            }
        }

        private void frmMapSettings_GotFocus(object sender, EventArgs e)
        {
            try
            {
                clsFORM_THINGS.FOCUS_TABBED_FORM(this.Handle.ToString());
            }
            catch
            {
            }
        }

        /// <summary>
        /// Subscribes the remote-close handler. It must run only once for each form, because a
        /// second += adds the same delegate again and the handler would then run twice for each
        /// event. Load calls it exactly once, and FormClosing removes it.
        /// </summary>
        private void my_form_handlers()
        {
            publish_data.REMOTE_CLOSE_FORM += data_pull_REMOTE_CLOSE_FORM;
        }

        /// <summary>
        /// Fills the form in a fixed order. First it registers the form and fills the band list.
        /// Next it wires the colour labels. Then it fetches the settings object, locks options by
        /// map type, fills some combo lists, and copies the stored values into the controls. The
        /// wiring loop sits outside any try, so it runs even if the first block failed.
        /// </summary>
        private void frmMapSettings_Load(object sender, EventArgs e)
        {
            try
            {
                my_form_handlers();
                // MyHeader and myHandle keep the title and the handle string. The handle string is
                // the key that the tab-form calls in this form use.
                MyHeader = this.Text;
                myHandle = this.Handle.ToString();
                clsFORM_THINGS.ADD_TABBED_FORM(this.Handle.ToString(), this.Text);
                var filter = new Filters_And_Prop();
                // Fills the spot-frequency list before the stored spot frequency is assigned near
                // the end of Load.
                cboSpotFreq.Items.AddRange(filter.ARRAY_BANDS());
            }
            catch
            {
            }
            // Wires a click handler to each colour label. A control qualifies only if its runtime
            // type name is exactly "Label", which leaves out subclasses, and if its upper-cased
            // name contains LBLMAPPING. The single & evaluates both tests every time. Only direct
            // children of pnlColours are checked, so labels inside nested containers are not
            // reached.
            for (int i = 0, loopTo = pnlColours.Controls.Count - 1; i <= loopTo; i++)
            {
                if (pnlColours.Controls[i].GetType().Name == "Label" & pnlColours.Controls[i].Name.ToUpper().IndexOf("LBLMAPPING") > -1)
                {
                    (pnlColours.Controls[i] as Label).Click += lblColourstuff_Click;
                }
            }

            try
            {
                // Fetches the settings object for this map by the form title. Every later line
                // reads clsSaveMapSettings, so if this call throws, the outer catch logs the error
                // and all controls keep their designer defaults.
                clsSaveMapSettings = SHARED_MAPPING.GetName(Text, SHARED_MAPPING.cMpNl, true);
                try
                {
                    // Runs before any stored value is loaded. Each helper call has its own empty
                    // catch, so a failure here does not stop the values below from being loaded.
                    LOCK_UNAVAILABLE_MAP_OPTIONS(Text);
                }
                catch
                {
                }

                try
                {
                    // Called before the MUF and QRB combos receive their stored text at the lines
                    // below.
                    POPULATE_MIN_MAX_MUF_DRAW_QRB();
                }
                catch
                {
                }

                try
                {
                    // If the combo accepts only listed items, assigning text that is not in the
                    // list leaves it blank. The next block checks for that case. It adds the
                    // stored distance as an item and assigns it again so the value stays.
                    cboMapDistanceFromCentre.Text = clsSaveMapSettings.intDrawDistance.ToString();
                }
                catch
                {
                }
                try
                {
                    if (string.IsNullOrEmpty(cboMapDistanceFromCentre.Text))
                    {
                        cboMapDistanceFromCentre.Items.Add(clsSaveMapSettings.intDrawDistance.ToString());
                        cboMapDistanceFromCentre.Text = clsSaveMapSettings.intDrawDistance.ToString();
                    }
                }
                catch
                {
                }
                try
                {
                    // The zoom value is turned into a string, and any comma decimal separator from
                    // the current culture becomes a dot so it matches the list entries. The exact
                    // text is tried first, then the text with ".00" added. Otherwise the text is
                    // added as a new item. For example, a stored 2 with "2.00" in the list selects
                    // "2.00", while 1,5 becomes "1.5".
                    if (sngZoom.Items.Contains(clsSaveMapSettings.intZoomLevel.ToString().Replace(",", ".")))
                    {
                        sngZoom.Text = clsSaveMapSettings.intZoomLevel.ToString().Replace(",", ".");
                    }
                    else if (sngZoom.Items.Contains(clsSaveMapSettings.intZoomLevel.ToString().Replace(",", ".") + ".00"))
                    {
                        sngZoom.Text = clsSaveMapSettings.intZoomLevel.ToString().Replace(",", ".") + ".00";
                    }
                    else
                    {
                        sngZoom.Items.Add(clsSaveMapSettings.intZoomLevel.ToString().Replace(",", "."));
                        sngZoom.Text = clsSaveMapSettings.intZoomLevel.ToString().Replace(",", ".");
                    }
                }
                catch
                {
                }

                // An empty or "0" zoom falls back to "3". This holds even when the stored value
                // was read correctly as zero.
                if (string.IsNullOrEmpty(sngZoom.Text))
                {
                    sngZoom.Items.Add("3");
                    sngZoom.Text = "3";
                }
                else if (sngZoom.Text == "0")
                {
                    sngZoom.Items.Add("3");
                    sngZoom.Text = "3";
                }
                // From here, each control takes its stored value directly. Any exception stops the
                // remaining assignments and goes to the logger, so the later controls keep their
                // designer defaults.
                txtCentreLoc.Text = clsSaveMapSettings.strCentreLoc;
                cboMapQuality.Text = clsSaveMapSettings.intMapQuality.ToString();
                cboMinMuf.Text = clsSaveMapSettings.intMinMUF.ToString();
                cboMaxMuf.Text = clsSaveMapSettings.intMaxMUF.ToString();
                cboSpotFreq.Text = clsSaveMapSettings.strSpotFreq;
                cboNoOfSpots.Text = clsSaveMapSettings.intNoOfSpots.ToString();
                chkLines.Checked = clsSaveMapSettings.boolLINES;
                chkPoints.Checked = clsSaveMapSettings.boolPOINTS;
                chkCentrePoints.Checked = clsSaveMapSettings.boolCENTRE;
                chkYourPath.Checked = clsSaveMapSettings.boolYOUR_PATH;
                cboRecentSpotLimit.Text = clsSaveMapSettings.intLastHourSetting.ToString();
                chkDrawLocs.Checked = clsSaveMapSettings.chkDrawLocs;
                chkDrawGrid.Checked = clsSaveMapSettings.chkDrawGrid;
                chkDrawLabels.Checked = clsSaveMapSettings.chkDrawLabels;
                cboAzimuthSpacing.Text = clsSaveMapSettings.cboAzimuthSpacing.ToString();
                chkDrawAzimuth.Checked = clsSaveMapSettings.chkDrawAzimuth;
                chkDrawAzimuthText.Checked = clsSaveMapSettings.chkDrawAzimuthText;
                intMinElMyPath.Text = clsSaveMapSettings.intMinElMyPath.ToString();
                chkDrawRadials1.Checked = clsSaveMapSettings.chkDrawRadials1;
                chkDrawRadials2.Checked = clsSaveMapSettings.chkDrawRadials2;
                txtRadialQrb1.Text = clsSaveMapSettings.txtRadialQrb1.ToString();
                txtRadialQrb2.Text = clsSaveMapSettings.txtRadialQrb2.ToString();
                cboRad1Step.Text = clsSaveMapSettings.cboRad1Step.ToString();
                chkFillRadials1.Checked = clsSaveMapSettings.chkFillRadials1;
                chkFillRadials2.Checked = clsSaveMapSettings.chkFillRadials2;
                chkFillRadialsOpaque.Checked = clsSaveMapSettings.chkFillRadialsOpaque;
                chkWriteScale.Checked = clsSaveMapSettings.chkWriteScale;
                cboMinFaiMuf.Text = clsSaveMapSettings.cboMinFaiMuf.ToString();
                cboMapRedrawTime.Text = clsSaveMapSettings.cboMapRedrawTime.ToString();
                chkDrawLabelsLetters.Checked = clsSaveMapSettings.chkDrawLabelsLetters;
                chkMufAtCentreLoc.Checked = clsSaveMapSettings.chkMufAtCentreLoc;
                chkFOTAtCentreLoc.Checked = clsSaveMapSettings.chkFOTAtCentreLoc;
                chkAttemptFill.Checked = clsSaveMapSettings.boolAttemptFill;
                chkPrefix.Checked = clsSaveMapSettings.chkprefix;
                cboPointSize.Text = clsSaveMapSettings.intPointSize.ToString();
                chkForceAllMode.Checked = clsSaveMapSettings.chkForceAllMode;
                cboLayerHeight.Text = clsSaveMapSettings.cboLayerHeight.ToString();
                cboPropMode.Text = clsSaveMapSettings.cboPropMode;
                cboSleep.Text = clsSaveMapSettings.cboSleep.ToString();
                blnLargeInfo.Checked = clsSaveMapSettings.blnLargeInfo;
                cboLineWidth.Text = clsSaveMapSettings.cboLineWidth.ToString();
                chkDoGreyline.Checked = clsSaveMapSettings.chkDoGreyline;
                chkDoDrawOnZoomChange.Checked = clsSaveMapSettings.chkDoDrawOnZoomChange;
                chkDoGreyFootprint.Checked = clsSaveMapSettings.chkDoGreyFootprint;
                chkForceHomeLoc.Checked = clsSaveMapSettings.chkForceHomeLoc;
                cboSquareTransparancy.Text = clsSaveMapSettings.cboSquareTransparancy.ToString();
                // ColorTranslator.FromHtml accepts "#RRGGBB" strings and named colours. A
                // malformed string throws, which skips every assignment after it in this block.
                lblMappingLineCoast.BackColor = System.Drawing.ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingLineCoast);
                lblMappingLineCountry.BackColor = System.Drawing.ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingLineCountry);
                lblMappingLineIsland.BackColor = System.Drawing.ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingLineIsland);
                lblMappingLineLake.BackColor = System.Drawing.ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingLineLake);
                lblMappingLineRiver.BackColor = System.Drawing.ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingLineRiver);

                lblMappingLine10mColour.BackColor = System.Drawing.ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingLine10mColour);
                lblMappingLine8mColour.BackColor = System.Drawing.ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingLine8mColour);
                lblMappingLine6mColour.BackColor = System.Drawing.ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingLine6mColour);
                lblMappingLine4mColour.BackColor = System.Drawing.ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingLine4mColour);
                lblMappingLine3mColour.BackColor = System.Drawing.ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingLine3mColour);
                lblMappingLine2mColour.BackColor = System.Drawing.ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingLine2mColour);
                lblMappingLine70cmColour.BackColor = System.Drawing.ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingLine70cmColour);
                lblMappingLineLFColour.BackColor = System.Drawing.ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingLineLFColour);
                lblMappingLineMFColour.BackColor = System.Drawing.ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingLineMFColour);
                lblMappingLine160mColour.BackColor = System.Drawing.ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingLine160mColour);
                lblMappingLine80mColour.BackColor = System.Drawing.ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingLine80mColour);
                lblMappingLine60mColour.BackColor = System.Drawing.ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingLine60mColour);
                lblMappingLine40mColour.BackColor = System.Drawing.ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingLine40mColour);
                lblMappingLine30mColour.BackColor = System.Drawing.ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingLine30mColour);
                lblMappingLine20mColour.BackColor = System.Drawing.ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingLine20mColour);
                lblMappingLine17mColour.BackColor = System.Drawing.ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingLine17mColour);
                lblMappingLine15mColour.BackColor = System.Drawing.ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingLine15mColour);
                lblMappingLine12mColour.BackColor = System.Drawing.ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingLine12mColour);
                lblMappingLine1mColour.BackColor = System.Drawing.ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingLine1mColour);
                lblMappingLine23cmColour.BackColor = System.Drawing.ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingLine23cmColour);
                lblMappingLine13cmColour.BackColor = System.Drawing.ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingLine13cmColour);
                lblMappingLine8cmColour.BackColor = System.Drawing.ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingLine9cmColour);
                lblMappingLine6cmColour.BackColor = System.Drawing.ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingLine6cmColour);
                lblMappingLine3cmColour.BackColor = System.Drawing.ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingLine3cmColour);
                lblMappingLine1cmColour.BackColor = System.Drawing.ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingLine1cmColour);
                lblMappingLineShfColour.BackColor = System.Drawing.ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingLineShfColour);
                lblMappingLineYourPathColour.BackColor = System.Drawing.ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingLineYourPathColour);
                lblMappingLineGridColour.BackColor = System.Drawing.ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingLineGridColour);
                lblMappingLineLocColour.BackColor = System.Drawing.ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingLineLocColour);
                lblMappingLineAzColour.BackColor = System.Drawing.ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingLineAzColour);
                lblMappingLineRadColour1.BackColor = System.Drawing.ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingLineRad1Colour);
                lblMappingLineRadColour2.BackColor = System.Drawing.ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingLineRad2Colour);
                lblMappingPointCentreColour.BackColor = System.Drawing.ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingPointCentreColour);
                lblMappingPointYourPathColour.BackColor = System.Drawing.ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingPointYourPathColour);
                lblMappingPointDxPathColour.BackColor = System.Drawing.ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingPointDxPathColour);
                lblMappingTextGridsColour.BackColor = System.Drawing.ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingTextGridsColour);
                lblMappingTextInfoColour.BackColor = System.Drawing.ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingTextInfoColour);
                lblMappingTextMhzColour.BackColor = System.Drawing.ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingTextMhzColour);
                lblMappingBackgroundColour.BackColor = System.Drawing.ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingBackgroundColour);
                lblMappingTextGridSquaresColour.BackColor = System.Drawing.ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingTextGridSquaresColour);
                lblMappingTextPrefixColour.BackColor = System.Drawing.ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingTextPrefixColour);
                lblMappingSquareFillColour.BackColor = System.Drawing.ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingSquareFillColour);
                lblMappingTextAzColour.BackColor = System.Drawing.ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingTextAzColour);
                lblMappingSquareFillColourHomeArc.BackColor = System.Drawing.ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingSquareFillColourHomeArc);
                chkAutoSave.Checked = clsSaveMapSettings.chkAutoSave;
                cboAutoSaveType.Text = clsSaveMapSettings.cboAutoSaveType;
                cboAutoSaveInterval.Text = clsSaveMapSettings.cboAutoSaveInterval.ToString();
                txtAutoSaveFolder.Text = clsSaveMapSettings.txtAutoSaveFolder;
                chkAutoSaveIncrement.Checked = clsSaveMapSettings.chkAutoSaveIncrement;
                cboAutoSaveImageWidth.Text = clsSaveMapSettings.cboAutoSaveImageWidth.ToString();
                cboAutoSaveImageHeight.Text = clsSaveMapSettings.cboAutoSaveImageHeight.ToString();
                chkAutoSaveUseLabel.Checked = clsSaveMapSettings.chkAutoSaveUseLabel;
                chkScaleCentrePoint.Checked = clsSaveMapSettings.chkScaleCentrePoint;
                chkScaleCentreTellow.Checked = clsSaveMapSettings.chkScaleCentreTellow;
                chkCountPathLimit.Checked = clsSaveMapSettings.chkCountPathLimit;
                cboCountPathLimit.Text = clsSaveMapSettings.cboCountPathLimit.ToString();
                cboDxLineMUF.Text = clsSaveMapSettings.cboDxLineMUF.ToString();
                chkGoogleMap.Checked = clsSaveMapSettings.chkGoogleMap;
                txtGooglePath.Text = clsSaveMapSettings.txtGooglePath;
                cboGoogleRefresh.Text = clsSaveMapSettings.cboGoogleRefresh.ToString();
                chkGoogleExtraIcon.Checked = clsSaveMapSettings.chkGoogleExtraIcon;
                chkGoogleElevate.Checked = clsSaveMapSettings.chkGoogleElevate;
                chkAverageDrawSquare.Checked = clsSaveMapSettings.chkAverageDrawSquare;
                chkAverageDrawText.Checked = clsSaveMapSettings.chkAverageDrawText;
                blnRedrawAfterEverySpot.Checked = clsSaveMapSettings.blnRedrawAfterEverySpot;
                // Maps the stored size limit onto the checkbox and text box. A value of 100 or
                // less, zero and negatives included, ticks the box and shows "1000". Values from
                // 101 to 1000 tick the box and show the value, so 500 gives "500". Anything larger
                // clears the box and still shows the number, so 5000 gives "5000".
                if (clsSaveMapSettings.intMapSizeLimit <= 100)
                {
                    chkMapSizeLimit.Checked = true;
                    intMapSizeLimit.Text = "1000";
                }
                else if (clsSaveMapSettings.intMapSizeLimit <= 1000)
                {
                    chkMapSizeLimit.Checked = true;
                    intMapSizeLimit.Text = clsSaveMapSettings.intMapSizeLimit.ToString();
                }
                else
                {
                    chkMapSizeLimit.Checked = false;
                    intMapSizeLimit.Text = clsSaveMapSettings.intMapSizeLimit.ToString();
                }

                cboMinQRB.Text = clsSaveMapSettings.cboMinQRB.ToString();
                cboMinQrbToDx.Text = clsSaveMapSettings.cboMinQrbToDx.ToString();
                cboMaxQRB.Text = clsSaveMapSettings.cboMaxQRB.ToString();
                txtGenMapLabel.Text = clsSaveMapSettings.txtGenMapLabel;
                blnIsoflect.Checked = clsSaveMapSettings.blnIsoflect;
                intIsoFlectCount.Text = clsSaveMapSettings.intIsoflectCount.ToString();
                blnGeoEquator.Checked = clsSaveMapSettings.blnGeoEquator;
                blnGeoEquatorLive.Checked = clsSaveMapSettings.blnGeoEquatorLive;
                blnIncAuTriangle.Checked = clsSaveMapSettings.blnIncAuTriangle;
                intIsoStepSize.Text = clsSaveMapSettings.intIsoStepSize.ToString();
                intAuMargin.Text = clsSaveMapSettings.intAuMargin.ToString();
                intAuExtension.Text = clsSaveMapSettings.intAuExtension.ToString();
                blnHomeIso.Checked = clsSaveMapSettings.blnHomeIso;
                blnAuDxPlots.Checked = clsSaveMapSettings.blnAuDxPlots;
                blnAuHomePlots.Checked = clsSaveMapSettings.blnAuHomePlots;
                blnHomeAuTriangle.Checked = clsSaveMapSettings.blnHomeAuTriangle;
                blnAutoAuMargin.Checked = clsSaveMapSettings.blnAutoAuMargin;
                intAuPixels.Text = clsSaveMapSettings.intAuPixels.ToString();
                blnAuTooltip.Checked = clsSaveMapSettings.blnAuTooltip;
                blnTightAuQTF.Checked = clsSaveMapSettings.blnTightAuQTF;
                intGeoStep.Text = clsSaveMapSettings.intGeoStep.ToString();
                intGeoMax.Text = clsSaveMapSettings.intGeoMax.ToString();
                intAuHomeOR.Text = clsSaveMapSettings.intAuHomeOR.ToString();
                blnWGS84.Checked = clsSaveMapSettings.blnWGS84;
                blnF2Live.Checked = clsSaveMapSettings.blnF2Live;
                blnAstro.Checked = clsSaveMapSettings.blnAstro;
                // Builds "NN name". A "0" is put in front of the number and the last two
                // characters are kept, so 7 becomes "07" and 12 stays "12". A three-digit number
                // keeps only its last two digits, so 123 gives "23". The trimmed object name
                // follows after one space.
                cboObject.Text = ("0" + clsSaveMapSettings.objectNumber.ToString()).Substring(("0" + clsSaveMapSettings.objectNumber.ToString()).Length - 2, 2) + " " + clsSaveMapSettings.objectName.Trim();
                blnIgnoreSkimmer.Checked = clsSaveMapSettings.blnIgnoreSkimmer;
                blnIgnoreFML.Checked = clsSaveMapSettings.blnIgnoreFML;
                chkTitleMuf.Checked = clsSaveMapSettings.chkTitleMuf;
                blnLogger.Checked = clsSaveMapSettings.blnLogger;
                blnLmUser.Checked = clsSaveMapSettings.blnLmUser;
                blnSunTrack.Checked = clsSaveMapSettings.blnSunTrack;
                blnGeoPass.Checked = clsSaveMapSettings.blnGeoPass;
                txtMapCallsign.Text = clsSaveMapSettings.txtMapCallsign;
            }
            catch (Exception ex)
            {
                // Logs the exception with this method's name. Controls assigned before the failure
                // keep their new values, and the rest stay as designed.
                var with_15 = new ERROR_THINGS();
                with_15.ERR_HND("frmMapSettings.frmMapSettings_Load(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Enables or disables controls by map type, which is the first three characters of the
        /// form title, compared case-sensitively. A title shorter than three characters makes
        /// Substring throw, and the error is logged. A prefix other than MUF, FAI, DAT, GEN or AUR
        /// changes nothing. Each branch only sets the controls it names, and the others keep their
        /// designer state. All five branches make the greyline and grey-footprint checkboxes
        /// visible.
        /// </summary>
        private void LOCK_UNAVAILABLE_MAP_OPTIONS(string maptype)
        {
            try
            {
                // Reassigns only the local parameter, so the caller's title string is unchanged.
                maptype = maptype.Substring(0, 3);

                // On MUF maps, the minimum-FAI-MUF and the QRB range combos are disabled, and
                // FOT-at-centre is enabled.
                if (maptype == "MUF")
                {
                    cboMinFaiMuf.Enabled = false;
                    chkDoGreyline.Visible = true;
                    chkDoGreyFootprint.Visible = true;
                    chkFOTAtCentreLoc.Enabled = true;
                    cboMinQRB.Enabled = false;
                    cboMaxQRB.Enabled = false;
                }
                else if (maptype == "FAI")
                {
                    // On FAI maps, the points, centre-points and your-path options are disabled,
                    // along with the maximum QRB.
                    chkPoints.Enabled = false;
                    chkCentrePoints.Enabled = false;
                    chkYourPath.Enabled = false;
                    chkDoGreyline.Visible = true;
                    chkDoGreyFootprint.Visible = true;
                    cboMaxQRB.Enabled = false;
                }
                else if (maptype == "DAT")
                {
                    // On DAT maps, all auto-save controls, the redraw time and the recent-spot
                    // limit are disabled. Square fill, transparency, propagation mode and
                    // force-all-mode are enabled.
                    cboMinFaiMuf.Enabled = false;
                    cboMapRedrawTime.Enabled = false;
                    cboRecentSpotLimit.Enabled = false;
                    chkForceAllMode.Enabled = true;
                    lblMappingSquareFillColour.Enabled = true;
                    cboSquareTransparancy.Enabled = true;
                    cboPropMode.Enabled = true;
                    chkAutoSave.Enabled = false;
                    cboAutoSaveImageWidth.Enabled = false;
                    cboAutoSaveImageHeight.Enabled = false;
                    cboAutoSaveType.Enabled = false;
                    cboAutoSaveInterval.Enabled = false;
                    chkAutoSaveIncrement.Enabled = false;
                    txtAutoSaveFolder.Enabled = false;
                    chkDoGreyline.Visible = true;
                    chkDoGreyFootprint.Visible = true;
                }
                else if (maptype == "GEN")
                {
                    // On GEN maps, the MUF range, the centre-location MUF and FOT options, the
                    // propagation mode, the map label and the astro option are all enabled.
                    cboMinMuf.Enabled = true;
                    cboMaxMuf.Enabled = true;
                    chkMufAtCentreLoc.Enabled = true;
                    chkFOTAtCentreLoc.Enabled = true;
                    chkForceAllMode.Enabled = true;
                    cboMinFaiMuf.Enabled = true;
                    chkDoGreyline.Visible = true;
                    chkDoGreyFootprint.Visible = true;
                    cboPropMode.Enabled = true;
                    txtGenMapLabel.Enabled = true;
                    blnAstro.Enabled = true;
                }
                else if (maptype == "AUR")
                {
                    // On AUR maps, both centre-location checkboxes are cleared as well as
                    // disabled, and the MUF range and minimum FAI MUF are disabled.
                    cboMinMuf.Enabled = false;
                    cboMaxMuf.Enabled = false;
                    chkMufAtCentreLoc.Checked = false;
                    chkMufAtCentreLoc.Enabled = false;
                    chkFOTAtCentreLoc.Checked = false;
                    chkFOTAtCentreLoc.Enabled = false;
                    cboMinFaiMuf.Enabled = false;
                    chkDoGreyline.Visible = true;
                    chkDoGreyFootprint.Visible = true;
                }
            }
            catch (Exception ex)
            {
                // Logs the exception with this method's name. Any controls set before the failure
                // keep their new state.
                var with_16 = new ERROR_THINGS();
                with_16.ERR_HND("frmMapSettings.LOCK_UNAVAILABLE_MAP_OPTIONS(" + ex.ToString() + ")");
            }
        }
    }
}
