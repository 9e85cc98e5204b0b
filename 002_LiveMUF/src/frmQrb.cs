using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Live_MUF
{
    public class frmQrb : Form
    {
        private IContainer components;
        private TextBox txtLon;
        private TextBox txtLat;
        private TextBox txtLocB;
        private TextBox txtLocA;
        private RichTextBox rtfDXC;
        private TextBox txtDate;
        private SaveFileDialog dlgSaveFile;
        private ToolStripMenuItem mnuCopy;

        /// <summary>
        /// Shared helpers created once per window; clsMUF_CALCS does every locator, angle and grid
        /// conversion for all three calculate buttons.
        /// </summary>
        private readonly FORM_THINGS clsFORM_THINGS = new FORM_THINGS();
        private readonly APP_THINGS clsAPP_THINGS = new APP_THINGS();
        private readonly ADO_SQL_STRING clsADO_SQL_STRING = new ADO_SQL_STRING();
        private clsLiveMufCalcs clsMUF_CALCS = new clsLiveMufCalcs();

        public frmQrb()
        {
            // Handlers are attached before InitializeComponent, so they are in place before the
            // form can load or be shown.
            Load += new EventHandler(frmQrb_Load);
            Activated += new EventHandler(frmQrb_Activated);
            FormClosing += new FormClosingEventHandler(frmQrb_FormClosing);
            InitializeComponent();
        }

        // closing
        private void frmQrb_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Saves the window position and drops the tab entry registered under the same
                // handle string in frmQrb_Load; errors are swallowed so closing is never blocked.
                clsFORM_THINGS.Form_position_On_Close(this, "", false);
                clsFORM_THINGS.REMOVE_TABBED_FORM(this.Handle.ToString());
            }
            catch
            {   // Ignore Errors
            }
        }

        // activating form
        private void frmQrb_Activated(object sender, EventArgs e)
        {
            try
            {
                // Brings forward the tab entry keyed by this window's handle string, the key
                // frmQrb_Load registered.
                clsFORM_THINGS.FOCUS_TABBED_FORM(this.Handle.ToString());
            }
            catch
            {   // Ignore Errors
            }
        }

        private void my_form_handlers()
        {
        }

        private void frmQrb_Load(object sender, EventArgs e)
        {
            try
            {
                my_form_handlers();
                // Restores the saved position, then registers a tab labelled "QRA Calc" keyed by
                // the handle string that Activated and FormClosing reuse.
                clsFORM_THINGS.Form_position_On_Open(this, "", false);
                clsFORM_THINGS.ADD_TABBED_FORM(this.Handle.ToString(), "QRA Calc");
            }
            catch
            {   // Ignore Errors
            }
        }

        private void cmdCalcQrb_Click(object sender, EventArgs e)
        {
            try
            {
                string valLocA;
                string valLocB;
                string strUkNGrA = "";
                string strUkNGrB = "";
                string strEiNGrA = "";
                string strEiNGrB = "";
                // Both locators go through the syntax check; an empty result means the text was
                // rejected.
                valLocA = clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(txtLocA.Text);
                valLocB = clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(txtLocB.Text);
                // With no usable Locator B, A is measured against itself, so the distance comes
                // out as zero rather than the button doing nothing.
                if (string.IsNullOrEmpty(valLocB)) valLocB = valLocA;

                if (!string.IsNullOrEmpty(valLocA))
                {
                    // Decimal places for distances follow the locator lengths: two 6-character
                    // locators give 12/4 = 3, so the format below becomes "0.000"; two
                    // 12-character ones give 6. Convert.ToInt32 rounds halves to even, so lengths
                    // 6 and 4 give 2.5, which becomes 2.
                    int iLocLen = Convert.ToInt32((valLocA.Length + valLocB.Length) / 4.0);
                    string strFormat = "";
                    // One HFMUF instance serves every hop and long-path call below; only its
                    // HOPS_ETC and LONG_PATH results are used here.
                    var clsHFMUF = new HFMUF(10, 85, 20, 0.0, 290, 100, 320);

                    double dblOsTime = 0.0, dblHop = 0.0;
                    int intLayer = 0;
                    double dblQRB = 0.0, dblQTF1 = 0.0, dblQTF2 = 0.0;

                    // Locators are turned into radian coordinates and passed in; the distance and
                    // both bearings come back by ref. The first bearing returned is reported as
                    // B>A and the second as A>B.
                    clsMUF_CALCS.WGS84_QRB_QTF(clsMUF_CALCS.CALCULATE_LATITUDE(valLocA), clsMUF_CALCS.CALCULATE_LONGITUDE(valLocA),
                        clsMUF_CALCS.CALCULATE_LATITUDE(valLocB), clsMUF_CALCS.CALCULATE_LONGITUDE(valLocB),
                        true, true, ref dblQRB, ref dblQTF2, ref dblQTF1);

                    // strFormat starts empty, so padding gives "0." followed by 12 zeros, the
                    // precision used for every degree value printed below.
                    strFormat = "0." + strFormat.PadRight(12, Convert.ToChar("0"));

                    rtfDXC.Text = valLocA + " to " + valLocB + STRING_THINGS.GetVb_CrLf;
                    rtfDXC.Text += "QRB = " + STRING_THINGS.NUMBER_TO_STR(dblQRB, "0.".PadRight(iLocLen + 2, Convert.ToChar("0"))) + "km" + STRING_THINGS.GetVb_CrLf;
                    rtfDXC.Text += "QTF Loc A>B = " + Math.Round(dblQTF2, 2) + STRING_THINGS.GetVb_CrLf;
                    rtfDXC.Text += "QTF Loc B>A = " + Math.Round(dblQTF1, 2) + STRING_THINGS.GetVb_CrLf;

                    // Each HOPS_ETC call overwrites dblOsTime, so the 110 km delay must be written
                    // out before the 320 km call runs.
                    clsHFMUF.HOPS_ETC(dblQRB, ref intLayer, ref dblHop, ref dblOsTime, 110);
                    rtfDXC.Text += "Short path time delay using 110km layer height is " + Math.Round(dblOsTime, 1) + "ms, ";
                    clsHFMUF.HOPS_ETC(dblQRB, ref intLayer, ref dblHop, ref dblOsTime, 320);
                    rtfDXC.Text += "and for 320km is " + Math.Round(dblOsTime, 1) + "ms." + STRING_THINGS.GetVb_CrLf;

                    // The locator-derived coordinates are radians; multiplying by
                    // 57.29577951308232 prints them in degrees.
                    rtfDXC.Text += "Loc A latitude = " + STRING_THINGS.NUMBER_TO_STR((clsMUF_CALCS.CALCULATE_LATITUDE(valLocA) * 57.29577951308232), strFormat) + STRING_THINGS.GetVb_CrLf;
                    rtfDXC.Text += "Loc A longitude = " + STRING_THINGS.NUMBER_TO_STR((clsMUF_CALCS.CALCULATE_LONGITUDE(valLocA) * 57.29577951308232), strFormat) + STRING_THINGS.GetVb_CrLf;
                    rtfDXC.Text += "Loc B latitude = " + STRING_THINGS.NUMBER_TO_STR((clsMUF_CALCS.CALCULATE_LATITUDE(valLocB) * 57.29577951308232), strFormat) + STRING_THINGS.GetVb_CrLf;
                    rtfDXC.Text += "Loc B longitude = " + STRING_THINGS.NUMBER_TO_STR((clsMUF_CALCS.CALCULATE_LONGITUDE(valLocB) * 57.29577951308232), strFormat);

                    // A UK grid reference is computed only for locators whose text starts with one
                    // of these prefixes; any other locator leaves the string empty and its line is
                    // skipped.
                    if ((valLocA.StartsWith("IO") | valLocA.StartsWith("JO0") | valLocA.StartsWith("IP80") | valLocA.StartsWith("IP90")) | (valLocA.StartsWith("IN69") | valLocA.StartsWith("IN79") | valLocA.StartsWith("IN89")))
                    {
                        strUkNGrA = clsMUF_CALCS.LATLON_TO_NGR(clsMUF_CALCS.CALCULATE_LATITUDE(valLocA), clsMUF_CALCS.CALCULATE_LONGITUDE(valLocA), false);
                    }
                    if ((valLocB.StartsWith("IO") | valLocB.StartsWith("JO0") | valLocB.StartsWith("IP80") | valLocB.StartsWith("IP90")) | (valLocB.StartsWith("IN69") | valLocB.StartsWith("IN79") | valLocB.StartsWith("IN89")))
                    {
                        strUkNGrB = clsMUF_CALCS.LATLON_TO_NGR(clsMUF_CALCS.CALCULATE_LATITUDE(valLocB), clsMUF_CALCS.CALCULATE_LONGITUDE(valLocB), false);
                    }

                    // An Irish grid reference needs an IO4 to IO7 prefix and a fourth character
                    // below 6, e.g. IO53 passes because "3" < 6, while IO57 does not. Both sides
                    // of the single & are evaluated, so the fourth character is read whenever this
                    // test runs.
                    if ((valLocA.StartsWith("IO4") | valLocA.StartsWith("IO5") | valLocA.StartsWith("IO6") | valLocA.StartsWith("IO7")) & NUMBER_THINGS.STR_TO_NUM(valLocA.Substring(3, 1)) < 6.0)
                    {
                        strEiNGrA = clsMUF_CALCS.LATLON_TO_NGR(clsMUF_CALCS.CALCULATE_LATITUDE(valLocA), clsMUF_CALCS.CALCULATE_LONGITUDE(valLocA), true);
                    }
                    if ((valLocB.StartsWith("IO4") | valLocB.StartsWith("IO5") | valLocB.StartsWith("IO6") | valLocB.StartsWith("IO7")) & NUMBER_THINGS.STR_TO_NUM(valLocB.Substring(3, 1)) < 6.0)
                    {
                        strEiNGrB = clsMUF_CALCS.LATLON_TO_NGR(clsMUF_CALCS.CALCULATE_LATITUDE(valLocB), clsMUF_CALCS.CALCULATE_LONGITUDE(valLocB), true);
                    }
                    // Grid lines are written only for references that were actually produced.
                    if (strUkNGrA.Length > 0) rtfDXC.Text += STRING_THINGS.GetVb_CrLf + "Loc A (UK) NGR = " + strUkNGrA;
                    if (strUkNGrB.Length > 0) rtfDXC.Text += STRING_THINGS.GetVb_CrLf + "Loc B (UK) NGR = " + strUkNGrB;
                    if (strEiNGrA.Length > 0) rtfDXC.Text += STRING_THINGS.GetVb_CrLf + "Loc A (EI) NGR = " + strEiNGrA;
                    if (strEiNGrB.Length > 0) rtfDXC.Text += STRING_THINGS.GetVb_CrLf + "Loc B (EI) NGR = " + strEiNGrB;

                    // Convert to radians
                    dblQTF2 *= 0.017453292519943295;
                    // LONG_PATH works on radian bearings, so both bearings are converted before
                    // the call and back to degrees after it.
                    dblQTF1 *= 0.017453292519943295;

                    // The short-path distance and bearings are replaced in place by their
                    // long-path values, so any short-path output must already be written.
                    clsHFMUF.LONG_PATH(ref dblQRB, ref dblQTF2, ref dblQTF1);

                    // Convert back to degees
                    dblQTF2 *= 57.29577951308232;
                    dblQTF1 *= 57.29577951308232;
                    rtfDXC.Text += STRING_THINGS.GetVb_CrLf + "Long path QRB = " + STRING_THINGS.NUMBER_TO_STR(dblQRB, "0.".PadRight(iLocLen + 2, Convert.ToChar("0"))) + "km";
                    rtfDXC.Text += STRING_THINGS.GetVb_CrLf + "Long path QTF Loc A>B = " + Math.Round(dblQTF2, 2);
                    rtfDXC.Text += STRING_THINGS.GetVb_CrLf + "Long path QTF Loc B>A = " + Math.Round(dblQTF1, 2);
                    // The same two layer heights are rerun on the long-path distance.
                    clsHFMUF.HOPS_ETC(dblQRB, ref intLayer, ref dblHop, ref dblOsTime, 110);
                    rtfDXC.Text += STRING_THINGS.GetVb_CrLf + "Long path time delay using 110km layer height is " + Math.Round(dblOsTime, 1) + "ms, ";
                    clsHFMUF.HOPS_ETC(dblQRB, ref intLayer, ref dblHop, ref dblOsTime, 320);
                    rtfDXC.Text += "and for 320km is " + (Math.Round(dblOsTime, 1)) + "ms.";
                }
                else
                {
                    // Reached only when Locator A fails the syntax check; Locator B alone is never
                    // used.
                    rtfDXC.Text = "Check locator syntax.. Must be like IN79JX87BS17";
                }
                // footer
                rtfDXC.Text += STRING_THINGS.GetVb_CrLf + "(c) Welvavel Selronex PRIRARIX 1997-" + DateTime.UtcNow.Year;
            }
            catch (Exception ex)
            {
                // Any failure replaces the whole report with the exception text, and no footer is
                // added.
                this.rtfDXC.Text = ex.ToString();
            }
        }

        private void cmdCalcLoc_Click(object sender, EventArgs e)
        {
            try
            {
                double dblLat = 0.0, dblLon = 0.0;
                // Plain decimal input in both boxes is used as it stands, and the
                // degrees/minutes/seconds parsing below is skipped. IS_NUMBER reads only the text
                // before the first space, so a box with a space inside is not a plain number.
                bool blnPlain = NUMBER_THINGS.IS_NUMBER(txtLat.Text) & NUMBER_THINGS.IS_NUMBER(txtLon.Text) & (txtLat.Text.Trim() + txtLon.Text.Trim()).IndexOf(" ") == -1;
                if (blnPlain)
                {
                    // Plain numbers are taken as decimal degrees with their own sign.
                    dblLat = NUMBER_THINGS.STR_TO_NUM(txtLat.Text);
                    dblLon = NUMBER_THINGS.STR_TO_NUM(txtLon.Text);
                }

                if (!blnPlain)
                {
                    // Degree, minute and second marks (including "h" and "m") become spaces, so
                    // input like 50º 44' 26.7" turns into space-separated fields. The boxes force
                    // upper case, and ToLower here lets the hemisphere letters below be matched in
                    // lower case.
                    string strTemp = txtLat.Text.ToLower().Replace(Convert.ToChar(34).ToString(), " ").Replace(Convert.ToChar(186).ToString(), " ").Replace("'", " ").Replace("h", " ").Replace("m", " ").Trim();
                    string strTemp2 = txtLon.Text.ToLower().Replace(Convert.ToChar(34).ToString(), " ").Replace(Convert.ToChar(186).ToString(), " ").Replace("'", " ").Replace("h", " ").Replace("m", " ").Trim();
                    bool boolPositiveLat = true;
                    bool boolPositiveLon = true;
                    // A southern latitude is shown by an "s", a minus sign or a negative plain
                    // number; the magnitude is parsed separately, and this flag supplies the sign.
                    if (strTemp.IndexOf("s") > -1)
                    {
                        boolPositiveLat = false;
                    }
                    else if (strTemp.IndexOf("-") > -1)
                    {
                        boolPositiveLat = false;
                    }
                    else if (NUMBER_THINGS.IS_NUMBER(strTemp) && NUMBER_THINGS.STR_TO_NUM(strTemp) < 0.0)
                    {
                        boolPositiveLat = false;
                    }
                    // The same rule for longitude, with "w" marking the western hemisphere.
                    if (strTemp2.IndexOf("w") > -1)
                    {
                        boolPositiveLon = false;
                    }
                    else if (strTemp2.IndexOf("-") > -1)
                    {
                        boolPositiveLon = false;
                    }
                    else if (NUMBER_THINGS.IS_NUMBER(strTemp2) && NUMBER_THINGS.STR_TO_NUM(strTemp2) < 0.0)
                    {
                        boolPositiveLon = false;
                    }

                    string strFilter = "1234567890 .";
                    var clsSTRING_THINGS = new STRING_THINGS();
                    int intLoop = 0;
                    double[,] dblTemp = new double[2, 3];
                    int intLatLength = strTemp.Length - 1;
                    int intLonLength = strTemp2.Length - 1;
                    string strChar = "";
                    // Every character outside digits, space and dot becomes a space. Replace swaps
                    // one character for one space, so the length never changes and the loop index
                    // stays within the string it walks.
                    for (intLoop = 0; intLoop <= intLatLength; intLoop++)
                    {
                        strChar = strTemp.Substring(intLoop, 1);
                        if (strFilter.IndexOf(strChar) == -1)
                            strTemp = strTemp.Replace(strChar, " ");
                    }
                    for (intLoop = 0; intLoop <= intLonLength; intLoop++)
                    {
                        strChar = strTemp2.Substring(intLoop, 1);
                        if (strFilter.IndexOf(strChar) == -1)
                            strTemp2 = strTemp2.Replace(strChar, " ");
                    }

                    strTemp = strTemp.TrimStart().PadRight(25);
                    strTemp2 = strTemp2.TrimStart().PadRight(25);

                    // Takes up to three space-separated fields as degrees, minutes and seconds,
                    // each without sign. PadRight(25) guarantees a trailing space, so IndexOf
                    // finds the end of each field. Once the string is used up, PadRight(1) makes
                    // IndexOf return 0, giving an empty field instead of -1. E.g. "50 44 26.7"
                    // yields 50, 44 and 26.7.
                    for (intLoop = 0; intLoop <= 2; intLoop++)
                    {
                        dblTemp[0, intLoop] = Math.Abs(NUMBER_THINGS.STR_TO_NUM(strTemp.PadRight(25).Substring(0, strTemp.PadRight(1).IndexOf(" "))));
                        dblTemp[1, intLoop] = Math.Abs(NUMBER_THINGS.STR_TO_NUM(strTemp2.PadRight(25).Substring(0, strTemp2.PadRight(1).IndexOf(" "))));
                        strTemp = strTemp.PadRight(25).Substring(strTemp.PadRight(1).IndexOf(" ")).TrimStart();
                        strTemp2 = strTemp2.PadRight(25).Substring(strTemp2.PadRight(1).IndexOf(" ")).TrimStart();
                    }

                    // The three fields and the hemisphere flag are combined into signed decimal
                    // degrees.
                    dblLat = clsMUF_CALCS.HOURS_DEGREES(dblTemp[0, 0], dblTemp[0, 1], dblTemp[0, 2], 0.0, boolPositiveLat);
                    dblLon = clsMUF_CALCS.HOURS_DEGREES(dblTemp[1, 0], dblTemp[1, 1], dblTemp[1, 2], 0.0, boolPositiveLon);
                }

                // Both bounds are inclusive, so exactly ±90 or ±180 is accepted; anything outside
                // produces only the range message and the footer.
                if (dblLat >= -90.0 & dblLat <= 90.0 & (dblLon >= -180.0 & dblLon <= 180.0))
                {
                    // Degrees are converted to radians for the locator and grid routines; the
                    // locator is built to 12 characters.
                    this.rtfDXC.Text = "Locator = " + clsMUF_CALCS.CALCULATE_LOCATOR(dblLat * 0.017453292519943295, dblLon * 0.017453292519943295, 12);
                    // An empty grid reference, the case where no reference is produced, leaves out
                    // the NGR line.
                    string strUkNgr = clsMUF_CALCS.LATLON_TO_NGR(dblLat * 0.017453292519943295, dblLon * 0.017453292519943295, false);
                    if (strUkNgr.Length > 0) rtfDXC.Text += STRING_THINGS.GetVb_CrLf + "NGR = " + strUkNgr;
                    string strNorthSouth, strEastWest;
                    if (dblLat < 0.0) strNorthSouth = "S";
                    else strNorthSouth = "N";
                    if (dblLon < 0.0) strEastWest = "W";
                    else strEastWest = "E";
                    // The degree mark, apostrophe and double quote are passed as the separators
                    // for the degrees/minutes/seconds text.
                    rtfDXC.Text += STRING_THINGS.GetVb_CrLf + "Lat: " + clsMUF_CALCS.DEGREES_HOURS(dblLat, Convert.ToChar(186).ToString(), "'", Convert.ToChar(34).ToString(), " ", true, true, 2) + " (" + strNorthSouth + ")";
                    rtfDXC.Text += STRING_THINGS.GetVb_CrLf + "Lon: " + clsMUF_CALCS.DEGREES_HOURS(dblLon, Convert.ToChar(186).ToString(), "'", Convert.ToChar(34).ToString(), " ", true, true, 2) + " (" + strEastWest + ")";
                    rtfDXC.Text += STRING_THINGS.GetVb_CrLf + "Lat: " + dblLat;
                    rtfDXC.Text += STRING_THINGS.GetVb_CrLf + "Lon: " + dblLon;
                }
                else
                {
                    this.rtfDXC.Text = "Latitude must be greater than or = -90 and less than or = 90, Longitude must be greater than or = -180 and less than or = 180";
                }
                // footer
                this.rtfDXC.Text += STRING_THINGS.GetVb_CrLf + "(c) Welvavel Selronex PRIRARIX 1997-" + DateTime.UtcNow.Year;
            }
            catch (Exception ex)
            {
                this.rtfDXC.Text = ex.ToString();
            }
        }

        private void cmdIGRF_Click(object sender, EventArgs e)
        {
            try
            {
                double dblLat = 0.0, dblLon = 0.0;
                string strTemp;
                string strTemp2;
                System.Text.StringBuilder sbText = new System.Text.StringBuilder();
                GEO_MAG_COF clsGEO_MAG_COF = new GEO_MAG_COF();
                DateTime dt;
                // A date that cannot be parsed silently falls back to the current UTC time, which
                // the footer line then reports.
                if (STRING_THINGS.IS_DATE(this.txtDate.Text))
                {
                    dt = Convert.ToDateTime(this.txtDate.Text);
                }
                else
                {
                    dt = DateTime.UtcNow;
                }
                // Each locator that passes the syntax check gets its own block of geomagnetic
                // results; an empty or rejected box is skipped.
                strTemp = clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(this.txtLocA.Text);
                strTemp2 = clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(this.txtLocB.Text);
                if (strTemp.Length > 0)
                {
                    sbText.AppendLine("--------------------------------");
                    sbText.AppendLine("Geomag results for " + strTemp);
                    // The date goes in as a decimal year, with coordinates in radians; 110 is
                    // passed through unchanged to IGRF_TEXT.
                    sbText.AppendLine(clsGEO_MAG_COF.IGRF_TEXT(clsMUF_CALCS.DATE_TO_DEC_YEAR(dt), 110, clsMUF_CALCS.CALCULATE_LATITUDE(strTemp), clsMUF_CALCS.CALCULATE_LONGITUDE(strTemp)));
                }
                if (strTemp2.Length > 0)
                {
                    sbText.AppendLine("--------------------------------");
                    sbText.AppendLine("Geomag results for " + strTemp2);
                    sbText.AppendLine(clsGEO_MAG_COF.IGRF_TEXT(clsMUF_CALCS.DATE_TO_DEC_YEAR(dt), 110, clsMUF_CALCS.CALCULATE_LATITUDE(strTemp2), clsMUF_CALCS.CALCULATE_LONGITUDE(strTemp2)));
                }

                // Only plain numeric latitude/longitude is used here; degrees/minutes/seconds text
                // is not parsed on this path, so it adds no block.
                if ((NUMBER_THINGS.IS_NUMBER(this.txtLat.Text) & NUMBER_THINGS.IS_NUMBER(this.txtLon.Text)))
                {
                    dblLat = NUMBER_THINGS.STR_TO_NUM(this.txtLat.Text);
                    dblLon = NUMBER_THINGS.STR_TO_NUM(this.txtLon.Text);
                    // Unlike the locator button, these bounds are strict, so exactly ±90 or ±180
                    // is left out.
                    if (dblLat > -90.0 & dblLat < 90.0 & (dblLon > -180.0 & dblLon < 180.0))
                    {
                        sbText.AppendLine("--------------------------------");
                        sbText.AppendLine("Geomag results for " + clsMUF_CALCS.CALCULATE_LOCATOR(dblLat * 0.017453292519943295, dblLon * 0.017453292519943295, 12));
                        sbText.AppendLine(clsGEO_MAG_COF.IGRF_TEXT(clsMUF_CALCS.DATE_TO_DEC_YEAR(dt), 110, dblLat * 0.017453292519943295, dblLon * 0.017453292519943295));
                    }
                }
                sbText.AppendLine("--------------------------------");
                // The date used is printed so the results can be tied to the field model's epoch.
                this.rtfDXC.Text = sbText.ToString() + STRING_THINGS.GetVb_CrLf + "Data ONLY valid for date: " + (clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(dt, "-", " ", ":", true));

                this.rtfDXC.Text += STRING_THINGS.GetVb_CrLf + "(c) Welvavel Selronex PRIRARIX 1997-" + DateTime.UtcNow.Year;
            }
            catch (Exception ex)
            {
                this.rtfDXC.Text = ex.ToString();
            }
        }

        private void cmdClear_Click(object sender, EventArgs e)
        {
            try
            {
                // Resets every input and the output; the date box going empty means the next IGRF
                // run uses the current time.
                this.txtLocA.Text = "";
                this.txtLocB.Text = "";
                this.txtLat.Text = "";
                this.txtLon.Text = "";
                this.rtfDXC.Text = "";
                this.txtDate.Text = "";
            }
            catch
            {   // Ignore Errors
            }
        }

        private void lblHomeLoc_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Double-clicking the Locator A label fills it with the user's own stored locator.
                this.txtLocA.Text = USER_THINGS.GetUserDetail.strLocator;
            }
            catch
            {   // Ignore Errors
            }
        }

        private void lblDate_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Double-clicking the Date label fills the box with the current UTC time in the
                // same text form the IGRF footer prints.
                this.txtDate.Text = clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow, "-", " ", ":", true);
            }
            catch
            {   // Ignore Errors
            }
        }

        #region Context menu
        // Copy to clipboard
        private void mnuCopy_Click(object sender, EventArgs e)
        {
            try
            {
                // Copies the text captured when the menu opened, not the current selection.
                Clipboard.SetDataObject(strCopyText);
            }
            catch
            {   // Ignore Errors
            }
        }

        // Save to file
        private void mnuSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Only opens the dialog; the file is written in dlgSaveFile_FileOk once the user
                // confirms a name.
                this.dlgSaveFile.FileName = "QRA etc Calc";
                this.dlgSaveFile.ShowDialog();
            }
            catch
            {   // Ignore Errors
            }
        }

        // clear
        private void mnuClear_Click(object sender, EventArgs e)
        {
            try
            {
                // Resets the output to a one-line heading instead of clearing it to nothing.
                this.rtfDXC.Text = "Live MUF QRA Window" + STRING_THINGS.GetVb_CrLf;
            }
            catch
            {   // Ignore Errors
            }
        }

        private void dlgSaveFile_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                string strLast3 = this.dlgSaveFile.FileName.Substring(this.dlgSaveFile.FileName.Length - 3, 3).ToLower().Trim(); // get only the last 3 chars
                // The .txt and .dat choices are written as plain text; any other extension,
                // including the default rtf, goes through RichTextBox.SaveFile as rich text. A
                // name shorter than three characters throws in Substring and is silently ignored.
                if (strLast3 == "txt" | strLast3 == "dat")
                {
                    FILE_THINGS clsFILE_THINGS = new FILE_THINGS();
                    // The rich text box holds bare line feeds, so they are widened to CR/LF before
                    // writing the text file.
                    clsFILE_THINGS.WRITE_TEXT_FILE(this.dlgSaveFile.FileName, this.rtfDXC.Text.Replace(STRING_THINGS.GetVb_Lf, STRING_THINGS.GetVb_CrLf), false);
                }
                else
                {
                    this.rtfDXC.SaveFile(this.dlgSaveFile.FileName);
                }
            }
            catch
            {   // Ignore Errors
            }
        }

        /// <summary>
        /// Holds the selection captured at menu opening for mnuCopy_Click; it is reset to empty
        /// whenever the selection is blank.
        /// </summary>
        private String strCopyText = "";
        private void ctxRFT_Menu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Copy is enabled only when the selection has non-whitespace text, so an empty
                // string is never sent to the clipboard.
                this.mnuCopy.Enabled = false;
                if (this.rtfDXC.SelectedText.Trim().Length > 0)
                {
                    strCopyText = this.rtfDXC.SelectedText;
                    this.mnuCopy.Enabled = true;
                }
                else
                {
                    strCopyText = "";
                }
            }
            catch (Exception ex)
            {
                this.rtfDXC.Text = ex.ToString();
            }
        }

        #endregion

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                // components owns the tooltip and context menu created in InitializeComponent, so
                // disposing it releases them with the form.
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Builds the controls: an input panel docked at the top, a splitter under it, and the
        /// report box filling the rest. The report box is added first and the panel last, so the
        /// panel takes the top edge before the box fills what remains. Most handlers are wired next
        /// to their control; mnuCopy.Click and dlgSaveFile.FileOk are wired at the end.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmQrb));
            txtDate = new TextBox();
            txtLon = new TextBox();
            txtLat = new TextBox();
            txtLocB = new TextBox();
            txtLocA = new TextBox();
            mnuCopy = new ToolStripMenuItem();
            rtfDXC = new RichTextBox();
            dlgSaveFile = new SaveFileDialog();
            Panel Panel1 = new Panel();
            Label lblDate = new Label();
            Button cmdClear = new Button();
            Button cmdIGRF = new Button();
            Button cmdCalcLoc = new Button();
            Label Label3 = new Label();
            Label Label4 = new Label();
            Label Label2 = new Label();
            Label lblHomeLoc = new Label();
            Button cmdCalcQrb = new Button();
            Label Label6 = new Label();
            Label Label5 = new Label();
            Splitter splQRA = new Splitter();
            ToolTip ToolTip1 = new ToolTip(components);
            ContextMenuStrip ctxRFT_Menu = new ContextMenuStrip(components);
            ToolStripMenuItem mnuSave = new ToolStripMenuItem();
            ToolStripMenuItem mnuClear = new ToolStripMenuItem();
            Panel1.SuspendLayout();
            ctxRFT_Menu.SuspendLayout();
            this.SuspendLayout();

            string strLatLonTip = "Enter in degrees or HMS i.e.\r\n50.7407552\r\nor \r\n50\u00BA 44' 26.7\"";

            // Panel1
            Panel1.AutoScroll = true;
            Panel1.Controls.Add(lblDate);
            Panel1.Controls.Add(txtDate);
            Panel1.Controls.Add(cmdClear);
            Panel1.Controls.Add(cmdIGRF);
            Panel1.Controls.Add(cmdCalcLoc);
            Panel1.Controls.Add(Label3);
            Panel1.Controls.Add(txtLon);
            Panel1.Controls.Add(Label4);
            Panel1.Controls.Add(txtLat);
            Panel1.Controls.Add(Label2);
            Panel1.Controls.Add(txtLocB);
            Panel1.Controls.Add(lblHomeLoc);
            Panel1.Controls.Add(txtLocA);
            Panel1.Controls.Add(cmdCalcQrb);
            Panel1.Controls.Add(Label6);
            Panel1.Controls.Add(Label5);
            Panel1.Dock = DockStyle.Top;
            Panel1.Location = new Point(0, 0);
            Panel1.Name = "Panel1";
            Panel1.Size = new Size(287, 156);
            Panel1.TabIndex = 11;

            // lblDate
            lblDate.Location = new Point(12, 107);
            lblDate.Name = "lblDate";
            lblDate.Size = new Size(39, 14);
            lblDate.TabIndex = 11;
            lblDate.Text = "Date";
            lblDate.TextAlign = ContentAlignment.TopRight;
            ToolTip1.SetToolTip(lblDate, "Enter date for IRGF/Mu-F calcs.\r\nUse format YYYY-MM-DD HH:nn:ss i.e. 2011-01-29 13:44:31");
            lblDate.DoubleClick += new EventHandler(lblDate_DoubleClick);

            // txtDate
            txtDate.CharacterCasing = CharacterCasing.Upper;
            txtDate.Location = new Point(52, 104);
            txtDate.MaxLength = 25;
            txtDate.Name = "txtDate";
            txtDate.Size = new Size(180, 20);
            txtDate.TabIndex = 12;
            ToolTip1.SetToolTip(txtDate, "Enter date for IRGF calcs.\r\nUse format YYYY-MM-DD HH:nn:ss i.e. 2011-01-29 13:44:31");

            // cmdClear
            cmdClear.Location = new Point(152, 127);
            cmdClear.Name = "cmdClear";
            cmdClear.Size = new Size(47, 23);
            cmdClear.TabIndex = 15;
            cmdClear.Text = "clear";
            cmdClear.UseVisualStyleBackColor = true;
            cmdClear.Click += new EventHandler(cmdClear_Click);

            // cmdIGRF
            cmdIGRF.Location = new Point(86, 127);
            cmdIGRF.Name = "cmdIGRF";
            cmdIGRF.Size = new Size(51, 23);
            cmdIGRF.TabIndex = 13;
            cmdIGRF.Text = "IGRF";
            ToolTip1.SetToolTip(cmdIGRF, "Calculate geomagnetic data for Locator A/B or Lat-Lon ");
            cmdIGRF.UseVisualStyleBackColor = true;
            cmdIGRF.Click += new EventHandler(cmdIGRF_Click);

            // cmdCalcLoc
            cmdCalcLoc.Location = new Point(217, 127);
            cmdCalcLoc.Name = "cmdCalcLoc";
            cmdCalcLoc.Size = new Size(61, 23);
            cmdCalcLoc.TabIndex = 16;
            cmdCalcLoc.Text = "Calculate";
            ToolTip1.SetToolTip(cmdCalcLoc, "Calculate Lat/Lon to locator");
            cmdCalcLoc.UseVisualStyleBackColor = true;
            cmdCalcLoc.Click += new EventHandler(cmdCalcLoc_Click);

            // Label3
            Label3.Location = new Point(161, 62);
            Label3.Name = "Label3";
            Label3.Size = new Size(126, 14);
            Label3.TabIndex = 9;
            Label3.Text = "Longitude";
            ToolTip1.SetToolTip(Label3, strLatLonTip);

            // txtLon
            txtLon.CharacterCasing = CharacterCasing.Upper;
            txtLon.Location = new Point(161, 78);
            txtLon.MaxLength = 25;
            txtLon.Name = "txtLon";
            txtLon.Size = new Size(112, 20);
            txtLon.TabIndex = 10;

            // Label4
            Label4.Location = new Point(161, 22);
            Label4.Name = "Label4";
            Label4.Size = new Size(126, 14);
            Label4.TabIndex = 7;
            Label4.Text = "Latitude";
            ToolTip1.SetToolTip(Label4, strLatLonTip);

            // txtLat
            txtLat.CharacterCasing = CharacterCasing.Upper;
            txtLat.Location = new Point(161, 37);
            txtLat.MaxLength = 25;
            txtLat.Name = "txtLat";
            txtLat.Size = new Size(112, 20);
            txtLat.TabIndex = 8;

            // Label2
            Label2.Location = new Point(10, 62);
            Label2.Name = "Label2";
            Label2.Size = new Size(100, 14);
            Label2.TabIndex = 3;
            Label2.Text = "Locator B";

            // txtLocB
            txtLocB.CharacterCasing = CharacterCasing.Upper;
            txtLocB.Location = new Point(10, 77);
            txtLocB.MaxLength = 12;
            txtLocB.Name = "txtLocB";
            txtLocB.Size = new Size(112, 20);
            txtLocB.TabIndex = 4;

            // lblHomeLoc
            lblHomeLoc.Location = new Point(10, 22);
            lblHomeLoc.Name = "lblHomeLoc";
            lblHomeLoc.Size = new Size(100, 14);
            lblHomeLoc.TabIndex = 1;
            lblHomeLoc.Text = "Locator A";
            lblHomeLoc.DoubleClick += new EventHandler(lblHomeLoc_DoubleClick);

            // txtLocA
            txtLocA.CharacterCasing = CharacterCasing.Upper;
            txtLocA.Location = new Point(10, 37);
            txtLocA.MaxLength = 12;
            txtLocA.Name = "txtLocA";
            txtLocA.Size = new Size(112, 20);
            txtLocA.TabIndex = 2;

            // cmdCalcQrb
            cmdCalcQrb.Location = new Point(8, 127);
            cmdCalcQrb.Name = "cmdCalcQrb";
            cmdCalcQrb.Size = new Size(62, 23);
            cmdCalcQrb.TabIndex = 5;
            cmdCalcQrb.Text = "Calculate";
            ToolTip1.SetToolTip(cmdCalcQrb, "Calculate QRB etc");
            cmdCalcQrb.UseVisualStyleBackColor = true;
            cmdCalcQrb.Click += new EventHandler(cmdCalcQrb_Click);

            // Label6
            Label6.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            Label6.Location = new Point(149, 5);
            Label6.Name = "Label6";
            Label6.Size = new Size(138, 23);
            Label6.TabIndex = 6;
            Label6.Text = "Lat/Lon to Locator:";

            // Label5
            Label5.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            Label5.Location = new Point(5, 5);
            Label5.Name = "Label5";
            Label5.Size = new Size(134, 23);
            Label5.TabIndex = 0;
            Label5.Text = "QRB:";

            // splQRA
            splQRA.Dock = DockStyle.Top;
            splQRA.Location = new Point(0, 156);
            splQRA.Name = "splQRA";
            splQRA.Size = new Size(287, 3);
            splQRA.TabIndex = 12;
            splQRA.TabStop = false;

            // ctxRFT_Menu
            ctxRFT_Menu.Items.AddRange(new ToolStripItem[] { mnuCopy, mnuSave, mnuClear });
            ctxRFT_Menu.Name = "ctxRFT_Menu";
            ctxRFT_Menu.RenderMode = ToolStripRenderMode.System;
            ctxRFT_Menu.ShowImageMargin = false;
            ctxRFT_Menu.Size = new Size(146, 70);
            ctxRFT_Menu.Opening += new CancelEventHandler(ctxRFT_Menu_Opening);

            // mnuCopy
            mnuCopy.Enabled = false;
            mnuCopy.Name = "mnuCopy";
            mnuCopy.Size = new Size(145, 22);
            mnuCopy.Text = "Copy selected text";

            // mnuSave
            mnuSave.Name = "mnuSave";
            mnuSave.Size = new Size(145, 22);
            mnuSave.Text = "Save to file";
            mnuSave.Click += new EventHandler(mnuSave_Click);

            // mnuClear
            mnuClear.Name = "mnuClear";
            mnuClear.Size = new Size(145, 22);
            mnuClear.Text = "Clear Window";
            mnuClear.Click += new EventHandler(mnuClear_Click);

            // rtfDXC
            rtfDXC.BackColor = SystemColors.Info;
            rtfDXC.BorderStyle = BorderStyle.FixedSingle;
            rtfDXC.ContextMenuStrip = ctxRFT_Menu;
            rtfDXC.Dock = DockStyle.Fill;
            rtfDXC.Font = new Font("Courier New", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            rtfDXC.Location = new Point(0, 159);
            rtfDXC.Name = "rtfDXC";
            rtfDXC.ScrollBars = RichTextBoxScrollBars.Vertical;
            rtfDXC.Size = new Size(287, 160);
            rtfDXC.TabIndex = 13;
            rtfDXC.Text = "";

            // dlgSaveFile
            dlgSaveFile.DefaultExt = "rtf";
            dlgSaveFile.Filter = "RTF Files|*.rtf|Text Files|*.txt|Dat Files|*.dat";
            dlgSaveFile.Title = "Save Window to file";

            // frmQrb
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new Size(287, 319);
            this.Controls.Add(rtfDXC);
            this.Controls.Add(splQRA);
            this.Controls.Add(Panel1);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "frmQrb";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "QRA / QRB Calc";
            Panel1.ResumeLayout(false);
            Panel1.PerformLayout();
            ctxRFT_Menu.ResumeLayout(false);
            mnuCopy.Click += new EventHandler(mnuCopy_Click);
            dlgSaveFile.FileOk += new CancelEventHandler(dlgSaveFile_FileOk);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
