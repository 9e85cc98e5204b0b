/*
 * Lets the user edit the spot filters and per-band colours for one cluster window type, keyed by
 * DXC_TYPE, and writes them back through DXC_FILTER_OPTIONS. On Load the form takes DXC_TYPE from
 * its title, registers itself as a tabbed window by handle, then POPULATE_DXFILTERS reads three
 * stored structures (band/misc filters, propagation filters, spot colours) and copies them into
 * the controls. cmdUpdate_Click does the reverse: it reads the same three structures, overwrites
 * their fields from the controls, hands each back with the flag false, then starts the settings
 * saver. Band and announce choices are stored as strings of "#TOKEN#" pieces, and colours as HTML
 * colour strings.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Live_MUF
{
    /// <summary>
    /// Window whose panel layout drives the save and load loops, so moving a CheckBox or colour
    /// label between panels changes what gets stored.
    /// </summary>
    public class frmDxcFilters : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Band check boxes: the Text of each one in pnlFreq is written verbatim as its "#Text#"
        /// token, so renaming a caption breaks matching of strings saved earlier.
        /// </summary>
        private CheckBox chkLF;
        private CheckBox chk160m;
        private CheckBox chk80m;
        private CheckBox chk40m;
        private CheckBox chk30m;
        private CheckBox chk20m;
        private CheckBox chk17m;
        private CheckBox chk15m;
        private CheckBox chk12m;
        private CheckBox chk10m;
        private CheckBox chkSolar;
        private CheckBox chkAnn;
        /// <summary>
        /// Every CheckBox in this panel becomes a band token, in the panel's control order; every
        /// label here whose name starts with "lblcol" becomes clickable for colour picking.
        /// </summary>
        private Panel pnlFreq;
        private CheckBox chk4m;
        private CheckBox chkSHF;
        private CheckBox chk3cm;
        private CheckBox chk8cm;
        private CheckBox chk13cm;
        private CheckBox chk23cm;
        private CheckBox chk70cm;
        private CheckBox chk1m;
        private CheckBox chk2m;
        private CheckBox chk6m;
        private CheckBox chkApplyFiltersToAll;
        private Panel pnlProp;
        private CheckBox chkBS;
        private CheckBox chkAU;
        private CheckBox chkEME;
        private CheckBox chkDigi;
        private CheckBox chkF2;
        private CheckBox chkES;
        private CheckBox chkIONO;
        private CheckBox chkFAI;
        private CheckBox chkRAIN;
        private CheckBox chkMS;
        private CheckBox chkUNKNOWN;
        private CheckBox chkTROPO;
        private CheckBox chkSAT;
        private CheckBox chkFilter6mWSJT;
        private CheckBox chkFilter2mFSK;
        private CheckBox chkFilter2mJT65;
        private Label lblColourLf;
        private Label lblColour160m;
        private Label lblColour80m;
        private Label lblColour40m;
        private Label lblColour30m;
        private Label lblColour20m;
        private Label lblColour17m;
        private Label lblColour15m;
        private Label lblColour12m;
        private Label lblColour10m;
        private Label lblColour6m;
        private Label lblColour4m;
        private Label lblColour2m;
        private Label lblColour1m;
        private Label lblColourSHF;
        private Label lblColour3cm;
        private Label lblColour8cm;
        private Label lblColour13cm;
        private Label lblColour23cm;
        private Label lblColour70cm;
        /// <summary>
        /// Shared picker for every colour label; its last chosen colour carries over to the next
        /// label clicked.
        /// </summary>
        private ColorDialog dlgColours;
        private Label lblColourSolar;
        private Label lblColourAnnounce;
        private CheckBox chkMissingHfLocs;
        private CheckBox chkMissingVHfLocs;
        private Label lblColourChat;
        private CheckBox chkChat;
        private Label lblColourTalk;
        private CheckBox ChkTalk;
        private CheckBox chkTEP;
        /// <summary>
        /// Only check boxes captioned exactly "Solar", "Announce", "Talk", "Chat" or "WX" are
        /// recognised here; any other CheckBox in this panel is neither saved nor restored.
        /// </summary>
        private Panel pnlMisc;
        private CheckBox chkIgnoreSelfSpot;
        private CheckBox chkIgnoreLateSpot;
        private Label lblColour60m;
        private CheckBox chk60m;
        private Label lblColourWx;
        private CheckBox chkWx;
        private Label lblSettings;
        private CheckBox chkMissingVHfRegExLocs;
        /// <summary>
        /// Free text with MaxLength 6, turned into an int via NUMBER_THINGS.STR_TO_NUM on update;
        /// txtMaxHfPrefix is handled the same way.
        /// </summary>
        private TextBox txtMinRegExFreq;
        private CheckBox chkMissingLocStore;
        private Label lblColour3m;
        private CheckBox chkInfoOverDb;
        private TextBox txtMaxHfPrefix;
        private CheckBox chk3m;
        private Label lblColour6cm;
        private CheckBox chk6cm;
        private Label lblColourMf;
        private CheckBox chkMF;
        private Label lblColour8m;
        private CheckBox chk8m;

        /// <summary>
        /// Tabbed-window helper; the window handle string is the key for the add, focus and remove
        /// calls made by Load, Activated and FormClosing.
        /// </summary>
        private FORM_THINGS clsFORM_THINGS = new FORM_THINGS();

        /// <summary>
        /// Storage key for all three structures; Load replaces it with the first three characters
        /// of the title, so it must be set before POPULATE_DXFILTERS runs. With the designer title
        /// "Dxc Filters" it becomes "Dxc".
        /// </summary>
        private string DXC_TYPE = "DXC";
        /// <summary>
        /// Saves the on-screen settings for DXC_TYPE. Any exception is passed to ERROR_THINGS with
        /// the exception text, and then none of the later structures are written.
        /// </summary>
        private void cmdUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                string strFRQ = null;
                CheckBox objForm = null;
                int intControl = 0;
                // The stored structures are read first, so any field the form never assigns keeps
                // the value it already had when the structure is handed back.
                DXC_FILTER_OPTIONS.DXC_Filters udtDxcfr = DXC_FILTER_OPTIONS.GetDXC_Filters(DXC_TYPE, DXC_FILTER_OPTIONS.mDXF1, true);
                DXC_FILTER_OPTIONS.DXC_PROP_FILTERS udt_fpr = DXC_FILTER_OPTIONS.GetDXC_PROP_FILTERS(DXC_TYPE, DXC_FILTER_OPTIONS.mDXpf1, true);
                DXC_FILTER_OPTIONS.Dxc_Spot_Colours udt_clr = DXC_FILTER_OPTIONS.GetDxc_Spot_Colours(DXC_TYPE, DXC_FILTER_OPTIONS.mDXc1, true);

                strFRQ = "";
                // FRQS
                {
                    intControl = 0;
                    while ((intControl <= pnlFreq.Controls.Count - 1))
                    {
                        // Exact type-name test: controls of a class derived from CheckBox are
                        // skipped, unlike lblRemoveBandFilters_Click, which uses "is CheckBox".
                        if (((pnlFreq.Controls[intControl].GetType().Name == "CheckBox")))
                        {
                            objForm = (CheckBox)pnlFreq.Controls[intControl];
                            if (objForm.Checked)
                            {
                                // Each token is wrapped on both sides so that restore can match
                                // whole captions; for example, with only 6m and 20m ticked the
                                // string becomes "#6m##20m#" before the suffix.
                                strFRQ = strFRQ + "#" + objForm.Text.ToString() + "#";
                            }
                        }

                        intControl = intControl + 1;
                    }
                }

                // "#ERROR#" is always appended, so even with no band ticked the stored string is
                // "#ERROR#" rather than empty.
                udtDxcfr.strfreq = strFRQ + "#ERROR#";
                udtDxcfr.boolApplyFiltersToWindows = chkApplyFiltersToAll.Checked;


                udt_fpr.AU = chkAU.Checked;
                udt_fpr.BS = chkBS.Checked;
                udt_fpr.DIGI = chkDigi.Checked;
                udt_fpr.EME = chkEME.Checked;
                udt_fpr.ES = chkES.Checked;
                udt_fpr.F2 = chkF2.Checked;
                udt_fpr.FAI = chkFAI.Checked;
                udt_fpr.IONO = chkIONO.Checked;
                udt_fpr.MS = chkMS.Checked;
                udt_fpr.RAIN = chkRAIN.Checked;
                udt_fpr.SAT = chkSAT.Checked;
                udt_fpr.TEP = chkTEP.Checked;
                udt_fpr.TROPO = chkTROPO.Checked;
                udt_fpr.UNKNOWN = chkUNKNOWN.Checked;
                udt_fpr.chkFilter2mFSK = chkFilter2mFSK.Checked;
                udt_fpr.chkFilter2mJT65 = chkFilter2mJT65.Checked;
                udt_fpr.chkFilter6mWSJT = chkFilter6mWSJT.Checked;
                udt_fpr.chkMissingHfLocs = chkMissingHfLocs.Checked;
                udt_fpr.chkMissingVHfLocs = chkMissingVHfLocs.Checked;
                udt_fpr.chkMissingVHfRegExLocs = chkMissingVHfRegExLocs.Checked;
                udt_fpr.chkMissingLocStore = chkMissingLocStore.Checked;
                // Both text boxes are converted here; if STR_TO_NUM or Convert.ToInt32 throws, the
                // catch below runs and nothing is written back.
                udt_fpr.txtMinRegExFreq = Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(txtMinRegExFreq.Text));
                udt_fpr.txtMaxHfPrefix = Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(txtMaxHfPrefix.Text));
                // Always stored as true; no control on this form sets it.
                udt_fpr.chkForceValidCall = true;
                udt_fpr.chkIgnoreSelfSpot = chkIgnoreSelfSpot.Checked;
                udt_fpr.chkIgnoreLateSpot = chkIgnoreLateSpot.Checked;
                udt_fpr.chkInfoOverDb = chkInfoOverDb.Checked;


                // MISC
                strFRQ = "";
                {
                    intControl = 0;
                    // FILTERS
                    while ((intControl <= pnlMisc.Controls.Count - 1))
                    {
                        if (((pnlMisc.Controls[intControl].GetType().Name == "CheckBox")))
                        {
                            objForm = (CheckBox)pnlMisc.Controls[intControl];
                            // Non-short-circuit "&" with a case-sensitive caption comparison; an
                            // unticked box matches no branch and adds nothing. The "Announce"
                            // caption is stored under the shorter token "ANN".
                            if ((objForm.Checked & objForm.Text == "Solar"))
                            {
                                strFRQ += "#SOLAR#";
                            }

                            else if ((objForm.Checked & objForm.Text == "Announce"))
                            {
                                strFRQ += "#ANN#";
                            }

                            else if ((objForm.Checked & objForm.Text == "Talk"))
                            {
                                strFRQ += "#TALK#";
                            }

                            else if ((objForm.Checked & objForm.Text == "Chat"))
                            {
                                strFRQ += "#CHAT#";
                            }

                            else if ((objForm.Checked & objForm.Text == "WX"))
                            {
                                strFRQ += "#WX#";
                            }
                        }

                        intControl = intControl + 1;
                    }
                }

                // "#UNKNOWN#" is always appended, so with nothing ticked strMisc is "#UNKNOWN#".
                udtDxcfr.strMisc = strFRQ + "#UNKNOWN#";

                // ColorTranslator.ToHtml gives a colour name for known colours and "#RRGGBB"
                // otherwise; POPULATE_DXFILTERS reverses it with FromHtml.
                udt_clr.lblColourLf = ColorTranslator.ToHtml(lblColourLf.BackColor);
                udt_clr.lblColourMf = ColorTranslator.ToHtml(lblColourMf.BackColor);
                udt_clr.lblColour160m = ColorTranslator.ToHtml(lblColour160m.BackColor);
                udt_clr.lblColour80m = ColorTranslator.ToHtml(lblColour80m.BackColor);
                udt_clr.lblColour60m = ColorTranslator.ToHtml(lblColour60m.BackColor);
                udt_clr.lblColour40m = ColorTranslator.ToHtml(lblColour40m.BackColor);
                udt_clr.lblColour30m = ColorTranslator.ToHtml(lblColour30m.BackColor);
                udt_clr.lblColour20m = ColorTranslator.ToHtml(lblColour20m.BackColor);
                udt_clr.lblColour17m = ColorTranslator.ToHtml(lblColour17m.BackColor);
                udt_clr.lblColour15m = ColorTranslator.ToHtml(lblColour15m.BackColor);
                udt_clr.lblColour12m = ColorTranslator.ToHtml(lblColour12m.BackColor);
                udt_clr.lblColour10m = ColorTranslator.ToHtml(lblColour10m.BackColor);
                udt_clr.lblColour8m = ColorTranslator.ToHtml(lblColour8m.BackColor);
                udt_clr.lblColour6m = ColorTranslator.ToHtml(lblColour6m.BackColor);
                udt_clr.lblColour4m = ColorTranslator.ToHtml(lblColour4m.BackColor);
                udt_clr.lblColour3m = ColorTranslator.ToHtml(lblColour3m.BackColor);
                udt_clr.lblColour2m = ColorTranslator.ToHtml(lblColour2m.BackColor);
                udt_clr.lblColour1m = ColorTranslator.ToHtml(lblColour1m.BackColor);
                udt_clr.lblColour70cm = ColorTranslator.ToHtml(lblColour70cm.BackColor);
                udt_clr.lblColour23cm = ColorTranslator.ToHtml(lblColour23cm.BackColor);
                udt_clr.lblColour13cm = ColorTranslator.ToHtml(lblColour13cm.BackColor);
                udt_clr.lblColour8cm = ColorTranslator.ToHtml(lblColour8cm.BackColor);
                udt_clr.lblColour6cm = ColorTranslator.ToHtml(lblColour6cm.BackColor);
                udt_clr.lblColour3cm = ColorTranslator.ToHtml(lblColour3cm.BackColor);
                udt_clr.lblColourSHF = ColorTranslator.ToHtml(lblColourSHF.BackColor);
                udt_clr.lblColourAnnounce = ColorTranslator.ToHtml(lblColourAnnounce.BackColor);
                udt_clr.lblColourSolar = ColorTranslator.ToHtml(lblColourSolar.BackColor);
                udt_clr.lblColourChat = ColorTranslator.ToHtml(lblColourChat.BackColor);
                udt_clr.lblColourTalk = ColorTranslator.ToHtml(lblColourTalk.BackColor);
                udt_clr.lblColourWX = ColorTranslator.ToHtml(lblColourWx.BackColor);
                // No control sets this colour; it is fixed to "Black" on every save.
                udt_clr.lblColourMisc = "Black";


                // With the flag false the edited structures are passed in and the return values
                // are ignored; the form writes the colours first, then the band/misc filters, then
                // the propagation filters.
                DXC_FILTER_OPTIONS.GetDxc_Spot_Colours(DXC_TYPE, udt_clr, false);
                DXC_FILTER_OPTIONS.GetDXC_Filters(DXC_TYPE, udtDxcfr, false);
                DXC_FILTER_OPTIONS.GetDXC_PROP_FILTERS(DXC_TYPE, udt_fpr, false);
                // The UTC time is shown with any "." turned into ":", so a formatted "14.05"
                // appears as "Settings updated (14:05z)".
                lblSettings.Text = "Settings updated (" + STRING_THINGS.DATE_TO_STR(DateTime.UtcNow, "HH:mm").Replace(".", ":") + "z)";
                var CLOSE_APP = new CLOSE_APP();
                // Runs only after all three structures have been handed back; an exception earlier
                // skips it.
                CLOSE_APP.SETTINGS_SAVER_STARTER();

            }
            catch (Exception ex)
            {
                ERROR_THINGS Err = new ERROR_THINGS();
                Err.ERR_HND_MSG(ex.ToString(), "frmDXCFilterscmdUpdate_Click(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Copies stored settings into the controls and wires the colour labels, overriding the
        /// all-ticked designer defaults. Errors go to ERROR_THINGS and leave any remaining controls
        /// at their defaults.
        /// </summary>
        private void POPULATE_DXFILTERS()
        {
            {
                try
                {
                    CheckBox objForm = null;
                    int intControl = 0;
                    // Same reads as in cmdUpdate_Click (flag true); the returned values are only
                    // read here and never written back.
                    DXC_FILTER_OPTIONS.DXC_Filters udtDxcfr = DXC_FILTER_OPTIONS.GetDXC_Filters(DXC_TYPE, DXC_FILTER_OPTIONS.mDXF1, true);
                    DXC_FILTER_OPTIONS.DXC_PROP_FILTERS udt_fpr = DXC_FILTER_OPTIONS.GetDXC_PROP_FILTERS(DXC_TYPE, DXC_FILTER_OPTIONS.mDXpf1, true);
                    DXC_FILTER_OPTIONS.Dxc_Spot_Colours udt_clr = DXC_FILTER_OPTIONS.GetDxc_Spot_Colours(DXC_TYPE, DXC_FILTER_OPTIONS.mDXc1, true);

                    {
                        // FRQS
                        intControl = 0;
                        while ((intControl <= pnlFreq.Controls.Count - 1))
                        {
                            if (((pnlFreq.Controls[intControl].GetType().Name == "CheckBox")))
                            {
                                objForm = (CheckBox)pnlFreq.Controls[intControl];
                                // Matching the delimited token keeps short captions from hitting
                                // longer ones: "#6m#" is not found in "#160m#", while a bare "6m"
                                // would be.
                                if ((udtDxcfr.strfreq.IndexOf("#" + objForm.Text.ToString() + "#") > -1))
                                {
                                    objForm.Checked = true;
                                }
                                else
                                {
                                    objForm.Checked = false;
                                }

                            }

                            intControl = intControl + 1;
                        }

                        // A box that matches no token is explicitly unticked, so the stored string
                        // fully decides the band state.
                        chkApplyFiltersToAll.Checked = udtDxcfr.boolApplyFiltersToWindows;


                        chkAU.Checked = udt_fpr.AU;
                        chkBS.Checked = udt_fpr.BS;
                        chkDigi.Checked = udt_fpr.DIGI;
                        chkEME.Checked = udt_fpr.EME;
                        chkES.Checked = udt_fpr.ES;
                        chkF2.Checked = udt_fpr.F2;
                        chkFAI.Checked = udt_fpr.FAI;
                        chkIONO.Checked = udt_fpr.IONO;
                        chkMS.Checked = udt_fpr.MS;
                        chkRAIN.Checked = udt_fpr.RAIN;
                        chkSAT.Checked = udt_fpr.SAT;
                        chkTEP.Checked = udt_fpr.TEP;
                        chkTROPO.Checked = udt_fpr.TROPO;
                        chkUNKNOWN.Checked = udt_fpr.UNKNOWN;
                        chkFilter2mFSK.Checked = udt_fpr.chkFilter2mFSK;
                        chkFilter2mJT65.Checked = udt_fpr.chkFilter2mJT65;
                        chkFilter6mWSJT.Checked = udt_fpr.chkFilter6mWSJT;
                        chkMissingHfLocs.Checked = udt_fpr.chkMissingHfLocs;
                        chkMissingVHfLocs.Checked = udt_fpr.chkMissingVHfLocs;
                        chkMissingLocStore.Checked = udt_fpr.chkMissingLocStore;
                        chkMissingVHfRegExLocs.Checked = udt_fpr.chkMissingVHfRegExLocs;
                        // Integers are shown as plain decimal text; a stored 0 appears as "0".
                        txtMinRegExFreq.Text = Convert.ToString(udt_fpr.txtMinRegExFreq);
                        txtMaxHfPrefix.Text = Convert.ToString(udt_fpr.txtMaxHfPrefix);
                        chkIgnoreSelfSpot.Checked = udt_fpr.chkIgnoreSelfSpot;
                        chkIgnoreLateSpot.Checked = udt_fpr.chkIgnoreLateSpot;
                        chkInfoOverDb.Checked = udt_fpr.chkInfoOverDb;
                    }

                    {
                        // MISC
                        intControl = 0;
                        // Unlike the band loop, these tests look for bare words without "#"
                        // delimiters, so a word appearing anywhere in strMisc ticks the box.
                        while ((intControl <= pnlMisc.Controls.Count - 1))
                        {
                            if (((pnlMisc.Controls[intControl].GetType().Name == "CheckBox")))
                            {
                                objForm = (CheckBox)pnlMisc.Controls[intControl];
                                if ((objForm.Text == "Solar"))
                                {
                                    // "Solar".ToUpper() is "SOLAR", the same word cmdUpdate_Click
                                    // stores.
                                    if ((udtDxcfr.strMisc.IndexOf(objForm.Text.ToUpper()) > -1))
                                    {
                                        objForm.Checked = true;
                                    }
                                    else
                                    {
                                        objForm.Checked = false;
                                    }
                                }

                                else if ((objForm.Text == "Announce"))
                                {
                                    // The Announce box is matched on "ANN", the token
                                    // cmdUpdate_Click writes for it.
                                    if ((udtDxcfr.strMisc.IndexOf("ANN") > -1))
                                    {
                                        objForm.Checked = true;
                                    }
                                    else
                                    {
                                        objForm.Checked = false;
                                    }
                                }

                                else if ((objForm.Text == "Talk"))
                                {
                                    if ((udtDxcfr.strMisc.IndexOf("TALK") > -1))
                                    {
                                        objForm.Checked = true;
                                    }
                                    else
                                    {
                                        objForm.Checked = false;
                                    }
                                }

                                else if ((objForm.Text == "Chat"))
                                {
                                    if ((udtDxcfr.strMisc.IndexOf("CHAT") > -1))
                                    {
                                        objForm.Checked = true;
                                    }
                                    else
                                    {
                                        objForm.Checked = false;
                                    }
                                }

                                else if ((objForm.Text == "WX"))
                                {
                                    if ((udtDxcfr.strMisc.IndexOf("WX") > -1))
                                    {
                                        objForm.Checked = true;
                                    }
                                    else
                                    {
                                        objForm.Checked = false;
                                    }
                                }
                            }

                            intControl = intControl + 1;
                        }
                    }

                    // Colour labels get their Click handler here rather than in
                    // InitializeComponent; each call adds one more subscription per label.
                    for (int x = 0; x <= pnlFreq.Controls.Count - 1; x++)
                    {
                        // Type name must be exactly "Label"; the length test keeps Substring(0, 6)
                        // within range, and ToLower lets "lblColour..." match "lblcol".
                        if ((pnlFreq.Controls[x].GetType().Name == "Label" & pnlFreq.Controls[x].Name.Length > 6))
                        {
                            if ((pnlFreq.Controls[x].Name.Substring(0, 6).ToLower() == "lblcol"))
                            {
                                ((Label)pnlFreq.Controls[x]).Click += lblColourstuff_Click;
                            }
                        }
                    }
                    for (int x = 0; x <= pnlMisc.Controls.Count - 1; x++)
                    {
                        if ((pnlMisc.Controls[x].GetType().Name == "Label" & pnlMisc.Controls[x].Name.Length > 6))
                        {
                            if ((pnlMisc.Controls[x].Name.Substring(0, 6).ToLower() == "lblcol"))
                            {
                                ((Label)pnlMisc.Controls[x]).Click += lblColourstuff_Click;
                            }
                        }
                    }

                    // Each stored string is parsed back with FromHtml; a string it cannot parse
                    // throws, and the catch skips the colours after it.
                    lblColourLf.BackColor = ColorTranslator.FromHtml(udt_clr.lblColourLf);
                    lblColourMf.BackColor = ColorTranslator.FromHtml(udt_clr.lblColourMf);
                    lblColour160m.BackColor = ColorTranslator.FromHtml(udt_clr.lblColour160m);
                    lblColour80m.BackColor = ColorTranslator.FromHtml(udt_clr.lblColour80m);
                    lblColour60m.BackColor = ColorTranslator.FromHtml(udt_clr.lblColour60m);
                    lblColour40m.BackColor = ColorTranslator.FromHtml(udt_clr.lblColour40m);
                    lblColour30m.BackColor = ColorTranslator.FromHtml(udt_clr.lblColour30m);
                    lblColour20m.BackColor = ColorTranslator.FromHtml(udt_clr.lblColour20m);
                    lblColour17m.BackColor = ColorTranslator.FromHtml(udt_clr.lblColour17m);
                    lblColour15m.BackColor = ColorTranslator.FromHtml(udt_clr.lblColour15m);
                    lblColour12m.BackColor = ColorTranslator.FromHtml(udt_clr.lblColour12m);
                    lblColour10m.BackColor = ColorTranslator.FromHtml(udt_clr.lblColour10m);
                    lblColour8m.BackColor = ColorTranslator.FromHtml(udt_clr.lblColour8m);
                    lblColour6m.BackColor = ColorTranslator.FromHtml(udt_clr.lblColour6m);
                    lblColour4m.BackColor = ColorTranslator.FromHtml(udt_clr.lblColour4m);
                    lblColour3m.BackColor = ColorTranslator.FromHtml(udt_clr.lblColour3m);
                    lblColour2m.BackColor = ColorTranslator.FromHtml(udt_clr.lblColour2m);
                    lblColour1m.BackColor = ColorTranslator.FromHtml(udt_clr.lblColour1m);
                    lblColour70cm.BackColor = ColorTranslator.FromHtml(udt_clr.lblColour70cm);
                    lblColour23cm.BackColor = ColorTranslator.FromHtml(udt_clr.lblColour23cm);
                    lblColour13cm.BackColor = ColorTranslator.FromHtml(udt_clr.lblColour13cm);
                    lblColour8cm.BackColor = ColorTranslator.FromHtml(udt_clr.lblColour8cm);
                    lblColour6cm.BackColor = ColorTranslator.FromHtml(udt_clr.lblColour6cm);
                    lblColour3cm.BackColor = ColorTranslator.FromHtml(udt_clr.lblColour3cm);
                    lblColourSHF.BackColor = ColorTranslator.FromHtml(udt_clr.lblColourSHF);
                    lblColourAnnounce.BackColor = ColorTranslator.FromHtml(udt_clr.lblColourAnnounce);
                    lblColourSolar.BackColor = ColorTranslator.FromHtml(udt_clr.lblColourSolar);
                    lblColourChat.BackColor = ColorTranslator.FromHtml(udt_clr.lblColourChat);
                    lblColourTalk.BackColor = ColorTranslator.FromHtml(udt_clr.lblColourTalk);
                    lblColourWx.BackColor = ColorTranslator.FromHtml(udt_clr.lblColourWX);

                }
                catch (Exception ex)
                {
                    ERROR_THINGS Err = new ERROR_THINGS();
                    Err.ERR_HND_MSG(ex.ToString(), "frmDXFILTERS_LOAD(" + ex.ToString() + ")");
                }
            }
        }

        /// <summary>
        /// Unregisters the tabbed entry under the same handle key used at Load; failures are
        /// ignored so closing always proceeds.
        /// </summary>
        private void frmDxcFilters_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                clsFORM_THINGS.REMOVE_TABBED_FORM(this.Handle.ToString());
            }
            catch
            {
            }
        }
        /// <summary>
        /// Brings this form's tabbed entry forward whenever the window is activated; errors are
        /// ignored.
        /// </summary>
        private void frmDxcFilters_Activated(object sender, EventArgs e)
        {
            try
            {
                clsFORM_THINGS.FOCUS_TABBED_FORM(this.Handle.ToString());
            }
            catch
            {
            }
        }
        private void my_form_handlers()
        {
        }
        /// <summary>
        /// Registration and population run in separate try blocks, so POPULATE_DXFILTERS still runs
        /// if registration fails.
        /// </summary>
        private void frmDxcFilters_Load(object sender, EventArgs e)
        {

            try
            {
                // FORM WINDOW GROUP
                my_form_handlers();
                // A title shorter than three characters makes Substring throw; the catch then
                // leaves DXC_TYPE at "DXC" and skips ADD_TABBED_FORM.
                DXC_TYPE = Text.Substring(0, 3);
                clsFORM_THINGS.ADD_TABBED_FORM(this.Handle.ToString(), DXC_TYPE + " Filters");
            }
            catch
            {
            }
            try
            {
                POPULATE_DXFILTERS();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Shared by every "lblcol" label: the chosen colour only changes the label's BackColor,
        /// and it is stored when UPDATE reads BackColor.
        /// </summary>
        private void lblColourstuff_Click(object sender, EventArgs e)
        {
            try
            {
                Label objLabels = (Label)sender;
                if (dlgColours.ShowDialog() == DialogResult.OK)
                {
                    objLabels.BackColor = dlgColours.Color;
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Calls ADO_BASE.DELETE_DERIVED_LOCATORS straight away with no confirmation; exceptions
        /// are swallowed.
        /// </summary>
        private void mnuDeleteDerived_Click(object sender, EventArgs e)
        {
            try
            {
                ADO_BASE.DELETE_DERIVED_LOCATORS();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Event handlers are attached before InitializeComponent builds the controls; Load fires
        /// later, when the form is first shown.
        /// </summary>
        public frmDxcFilters()
        {
            Load += frmDxcFilters_Load;
            Activated += frmDxcFilters_Activated;
            FormClosing += frmDxcFilters_FormClosing;
            InitializeComponent();
        }

        /// <summary>
        /// Remembers the last state applied by lblRemoveBandFilters_Click; it starts true, so the
        /// first click unticks every band.
        /// </summary>
        private bool blFilterSwitch = true;
        /// <summary>
        /// Flips the flag and applies it to every band box, whatever each box's current state; for
        /// example, the first click clears all bands and the second ticks all. Nothing is saved
        /// until UPDATE is pressed.
        /// </summary>
        private void lblRemoveBandFilters_Click(object sender, EventArgs e)
        {
            try
            {
                if (blFilterSwitch)
                {
                    blFilterSwitch = false;
                }
                else
                {
                    blFilterSwitch = true;
                }

                foreach (Control objCTL in pnlFreq.Controls)
                {
                    if (objCTL is CheckBox)
                    {
                        ((CheckBox)objCTL).Checked = blFilterSwitch;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Disposes the designer container (the tooltip component), then always lets the base form
        /// dispose, even if that first step throws.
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
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Builds the panels: pnlFreq (band boxes and colour swatches), pnlMisc (announce types),
        /// pnlProp, Panel1 and pnlregex. The UPDATE button, "Clear locs?" button and Remove Band
        /// Filters label exist only as locals wired to their handlers. The Chat and Talk boxes are
        /// disabled but are still saved and restored.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDxcFilters));
            Label Label1;
            Label Label2;
            Label Label3;
            Label Label4;
            Label Label5;
            Button cmdUpdate;
            Panel Panel1;
            this.lblColourSHF = new Label();
            this.lblColour3cm = new Label();
            this.lblColour8cm = new Label();
            this.lblColour13cm = new Label();
            this.lblColour23cm = new Label();
            this.lblColour70cm = new Label();
            this.lblColour1m = new Label();
            this.lblColour2m = new Label();
            this.lblColour4m = new Label();
            this.lblColour6m = new Label();
            this.lblColour10m = new Label();
            this.lblColour12m = new Label();
            this.lblColour15m = new Label();
            this.lblColour17m = new Label();
            this.lblColour20m = new Label();
            this.lblColour30m = new Label();
            this.lblColour40m = new Label();
            this.lblColour80m = new Label();
            this.lblColour160m = new Label();
            this.lblColourLf = new Label();
            this.lblColourTalk = new Label();
            this.lblColourChat = new Label();
            this.lblColourSolar = new Label();
            this.lblColourAnnounce = new Label();
            this.pnlProp = new Panel();
            this.chkTEP = new CheckBox();
            this.chkUNKNOWN = new CheckBox();
            this.chkTROPO = new CheckBox();
            this.chkSAT = new CheckBox();
            this.chkRAIN = new CheckBox();
            this.chkMS = new CheckBox();
            this.chkIONO = new CheckBox();
            this.chkFAI = new CheckBox();
            this.chkF2 = new CheckBox();
            this.chkES = new CheckBox();
            this.chkEME = new CheckBox();
            this.chkDigi = new CheckBox();
            this.chkBS = new CheckBox();
            this.chkAU = new CheckBox();
            this.chkIgnoreLateSpot = new CheckBox();
            this.chkIgnoreSelfSpot = new CheckBox();
            this.chkFilter2mJT65 = new CheckBox();
            this.chkFilter6mWSJT = new CheckBox();
            this.chkFilter2mFSK = new CheckBox();
            this.chkMissingHfLocs = new CheckBox();
            this.chkMissingVHfLocs = new CheckBox();
            this.lblColour60m = new Label();
            this.lblColourWx = new Label();
            this.lblSettings = new Label();
            this.chkMissingVHfRegExLocs = new CheckBox();
            this.txtMinRegExFreq = new TextBox();
            this.chkMissingLocStore = new CheckBox();
            this.chkApplyFiltersToAll = new CheckBox();
            this.lblColour3m = new Label();
            this.chkInfoOverDb = new CheckBox();
            this.txtMaxHfPrefix = new TextBox();
            this.lblColourMf = new Label();
            this.lblColour6cm = new Label();
            this.pnlFreq = new Panel();
            this.chk6cm = new CheckBox();
            this.chkMF = new CheckBox();
            this.chk3m = new CheckBox();
            this.chk60m = new CheckBox();
            this.chk4m = new CheckBox();
            this.chkSHF = new CheckBox();
            this.chk3cm = new CheckBox();
            this.chk8cm = new CheckBox();
            this.chk13cm = new CheckBox();
            this.chk23cm = new CheckBox();
            this.chk70cm = new CheckBox();
            this.chk1m = new CheckBox();
            this.chk2m = new CheckBox();
            this.chk6m = new CheckBox();
            this.chk160m = new CheckBox();
            this.chk10m = new CheckBox();
            this.chk12m = new CheckBox();
            this.chk15m = new CheckBox();
            this.chk17m = new CheckBox();
            this.chk20m = new CheckBox();
            this.chk30m = new CheckBox();
            this.chk40m = new CheckBox();
            this.chk80m = new CheckBox();
            this.chkLF = new CheckBox();
            this.pnlMisc = new Panel();
            this.chkWx = new CheckBox();
            this.ChkTalk = new CheckBox();
            this.chkChat = new CheckBox();
            this.chkSolar = new CheckBox();
            this.chkAnn = new CheckBox();
            this.dlgColours = new ColorDialog();
            this.lblColour8m = new Label();
            this.chk8m = new CheckBox();
            Label2 = new Label();
            Label1 = new Label();
            Label3 = new Label();
            Label4 = new Label();
            Label5 = new Label();
            cmdUpdate = new Button();
            ToolTip ToolTip1 = new ToolTip(this.components);
            Panel1 = new Panel();
            Button mnuDeleteDerived = new Button();
            Panel pnlregex = new Panel();
            Label lblRemoveBandFilters = new Label();
            this.pnlProp.SuspendLayout();
            Panel1.SuspendLayout();
            pnlregex.SuspendLayout();
            this.pnlFreq.SuspendLayout();
            this.pnlMisc.SuspendLayout();
            this.SuspendLayout();
            //
            // Label2
            //
            Label2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            Label2.Location = new Point(96, 2);
            Label2.Name = "Label2";
            Label2.Size = new Size(80, 16);
            Label2.TabIndex = 23;
            Label2.Text = "VHF+ Filters";
            //
            // Label1
            //
            Label1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            Label1.Location = new Point(16, 2);
            Label1.Name = "Label1";
            Label1.Size = new Size(64, 16);
            Label1.TabIndex = 0;
            Label1.Text = "HF Filters";
            //
            // Label3
            //
            Label3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            Label3.ImageAlign = ContentAlignment.TopLeft;
            Label3.Location = new Point(8, 8);
            Label3.Name = "Label3";
            Label3.Size = new Size(123, 24);
            Label3.TabIndex = 1;
            Label3.Text = "Announce Filters";
            //
            // Label4
            //
            Label4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            Label4.ImageAlign = ContentAlignment.TopLeft;
            Label4.Location = new Point(8, 8);
            Label4.Name = "Label4";
            Label4.Size = new Size(124, 40);
            Label4.TabIndex = 0;
            Label4.Text = "HF/VHF Window Propagation Filters";
            ToolTip1.SetToolTip(Label4, "NOTE: This only applies to the HF and VHF and up windows, not the DXC Window");
            //
            // Label5
            //
            Label5.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            Label5.ImageAlign = ContentAlignment.TopLeft;
            Label5.Location = new Point(8, 3);
            Label5.Name = "Label5";
            Label5.Size = new Size(80, 24);
            Label5.TabIndex = 1;
            Label5.Text = "Other Filters";
            ToolTip1.SetToolTip(Label5, "These DXC filters are based on the frequencies for digimodes set in ES options, USE WITH CARE!");
            //
            // cmdUpdate
            //
            cmdUpdate.Location = new Point(401, 411);
            cmdUpdate.Name = "cmdUpdate";
            cmdUpdate.Size = new Size(97, 22);
            cmdUpdate.TabIndex = 9;
            cmdUpdate.Text = "&UPDATE";
            cmdUpdate.Click += cmdUpdate_Click;
            //
            // lblColourSHF
            //
            this.lblColourSHF.BackColor = SystemColors.ControlText;
            this.lblColourSHF.BorderStyle = BorderStyle.FixedSingle;
            this.lblColourSHF.FlatStyle = FlatStyle.Flat;
            this.lblColourSHF.Location = new Point(96, 285);
            this.lblColourSHF.Name = "lblColourSHF";
            this.lblColourSHF.Size = new Size(8, 8);
            this.lblColourSHF.TabIndex = 44;
            ToolTip1.SetToolTip(this.lblColourSHF, "Colour for this frequency in the DXC window only");
            //
            // lblColour3cm
            //
            this.lblColour3cm.BackColor = SystemColors.ControlText;
            this.lblColour3cm.BorderStyle = BorderStyle.FixedSingle;
            this.lblColour3cm.FlatStyle = FlatStyle.Flat;
            this.lblColour3cm.Location = new Point(96, 264);
            this.lblColour3cm.Name = "lblColour3cm";
            this.lblColour3cm.Size = new Size(8, 8);
            this.lblColour3cm.TabIndex = 42;
            ToolTip1.SetToolTip(this.lblColour3cm, "Colour for this frequency in the DXC window only");
            //
            // lblColour8cm
            //
            this.lblColour8cm.BackColor = SystemColors.ControlText;
            this.lblColour8cm.BorderStyle = BorderStyle.FixedSingle;
            this.lblColour8cm.FlatStyle = FlatStyle.Flat;
            this.lblColour8cm.Location = new Point(96, 224);
            this.lblColour8cm.Name = "lblColour8cm";
            this.lblColour8cm.Size = new Size(8, 8);
            this.lblColour8cm.TabIndex = 40;
            ToolTip1.SetToolTip(this.lblColour8cm, "Colour for this frequency in the DXC window only");
            //
            // lblColour13cm
            //
            this.lblColour13cm.BackColor = SystemColors.ControlText;
            this.lblColour13cm.BorderStyle = BorderStyle.FixedSingle;
            this.lblColour13cm.FlatStyle = FlatStyle.Flat;
            this.lblColour13cm.Location = new Point(96, 202);
            this.lblColour13cm.Name = "lblColour13cm";
            this.lblColour13cm.Size = new Size(8, 8);
            this.lblColour13cm.TabIndex = 38;
            ToolTip1.SetToolTip(this.lblColour13cm, "Colour for this frequency in the DXC window only");
            //
            // lblColour23cm
            //
            this.lblColour23cm.BackColor = SystemColors.ControlText;
            this.lblColour23cm.BorderStyle = BorderStyle.FixedSingle;
            this.lblColour23cm.FlatStyle = FlatStyle.Flat;
            this.lblColour23cm.Location = new Point(96, 180);
            this.lblColour23cm.Name = "lblColour23cm";
            this.lblColour23cm.Size = new Size(8, 8);
            this.lblColour23cm.TabIndex = 36;
            ToolTip1.SetToolTip(this.lblColour23cm, "Colour for this frequency in the DXC window only");
            //
            // lblColour70cm
            //
            this.lblColour70cm.BackColor = SystemColors.ControlText;
            this.lblColour70cm.BorderStyle = BorderStyle.FixedSingle;
            this.lblColour70cm.FlatStyle = FlatStyle.Flat;
            this.lblColour70cm.Location = new Point(96, 159);
            this.lblColour70cm.Name = "lblColour70cm";
            this.lblColour70cm.Size = new Size(8, 8);
            this.lblColour70cm.TabIndex = 34;
            ToolTip1.SetToolTip(this.lblColour70cm, "Colour for this frequency in the DXC window only");
            //
            // lblColour1m
            //
            this.lblColour1m.BackColor = SystemColors.ControlText;
            this.lblColour1m.BorderStyle = BorderStyle.FixedSingle;
            this.lblColour1m.FlatStyle = FlatStyle.Flat;
            this.lblColour1m.Location = new Point(96, 134);
            this.lblColour1m.Name = "lblColour1m";
            this.lblColour1m.Size = new Size(8, 8);
            this.lblColour1m.TabIndex = 32;
            ToolTip1.SetToolTip(this.lblColour1m, "Colour for this frequency in the DXC window only");
            //
            // lblColour2m
            //
            this.lblColour2m.BackColor = SystemColors.ControlText;
            this.lblColour2m.BorderStyle = BorderStyle.FixedSingle;
            this.lblColour2m.FlatStyle = FlatStyle.Flat;
            this.lblColour2m.Location = new Point(96, 112);
            this.lblColour2m.Name = "lblColour2m";
            this.lblColour2m.Size = new Size(8, 8);
            this.lblColour2m.TabIndex = 30;
            ToolTip1.SetToolTip(this.lblColour2m, "Colour for this frequency in the DXC window only");
            //
            // lblColour4m
            //
            this.lblColour4m.BackColor = SystemColors.ControlText;
            this.lblColour4m.BorderStyle = BorderStyle.FixedSingle;
            this.lblColour4m.FlatStyle = FlatStyle.Flat;
            this.lblColour4m.Location = new Point(96, 66);
            this.lblColour4m.Name = "lblColour4m";
            this.lblColour4m.Size = new Size(8, 8);
            this.lblColour4m.TabIndex = 26;
            ToolTip1.SetToolTip(this.lblColour4m, "Colour for this frequency in the DXC window only");
            //
            // lblColour6m
            //
            this.lblColour6m.BackColor = SystemColors.ControlText;
            this.lblColour6m.BorderStyle = BorderStyle.FixedSingle;
            this.lblColour6m.FlatStyle = FlatStyle.Flat;
            this.lblColour6m.Location = new Point(96, 46);
            this.lblColour6m.Name = "lblColour6m";
            this.lblColour6m.Size = new Size(8, 8);
            this.lblColour6m.TabIndex = 24;
            ToolTip1.SetToolTip(this.lblColour6m, "Colour for this frequency in the DXC window only");
            //
            // lblColour10m
            //
            this.lblColour10m.BackColor = SystemColors.ControlText;
            this.lblColour10m.BorderStyle = BorderStyle.FixedSingle;
            this.lblColour10m.FlatStyle = FlatStyle.Flat;
            this.lblColour10m.Location = new Point(8, 285);
            this.lblColour10m.Name = "lblColour10m";
            this.lblColour10m.Size = new Size(8, 8);
            this.lblColour10m.TabIndex = 21;
            ToolTip1.SetToolTip(this.lblColour10m, "Colour for this frequency in the DXC window only");
            //
            // lblColour12m
            //
            this.lblColour12m.BackColor = SystemColors.ControlText;
            this.lblColour12m.BorderStyle = BorderStyle.FixedSingle;
            this.lblColour12m.FlatStyle = FlatStyle.Flat;
            this.lblColour12m.Location = new Point(8, 261);
            this.lblColour12m.Name = "lblColour12m";
            this.lblColour12m.Size = new Size(8, 8);
            this.lblColour12m.TabIndex = 19;
            ToolTip1.SetToolTip(this.lblColour12m, "Colour for this frequency in the DXC window only");
            //
            // lblColour15m
            //
            this.lblColour15m.BackColor = SystemColors.ControlText;
            this.lblColour15m.BorderStyle = BorderStyle.FixedSingle;
            this.lblColour15m.FlatStyle = FlatStyle.Flat;
            this.lblColour15m.Location = new Point(8, 237);
            this.lblColour15m.Name = "lblColour15m";
            this.lblColour15m.Size = new Size(8, 8);
            this.lblColour15m.TabIndex = 17;
            ToolTip1.SetToolTip(this.lblColour15m, "Colour for this frequency in the DXC window only");
            //
            // lblColour17m
            //
            this.lblColour17m.BackColor = SystemColors.ControlText;
            this.lblColour17m.BorderStyle = BorderStyle.FixedSingle;
            this.lblColour17m.FlatStyle = FlatStyle.Flat;
            this.lblColour17m.Location = new Point(8, 213);
            this.lblColour17m.Name = "lblColour17m";
            this.lblColour17m.Size = new Size(8, 8);
            this.lblColour17m.TabIndex = 15;
            ToolTip1.SetToolTip(this.lblColour17m, "Colour for this frequency in the DXC window only");
            //
            // lblColour20m
            //
            this.lblColour20m.BackColor = SystemColors.ControlText;
            this.lblColour20m.BorderStyle = BorderStyle.FixedSingle;
            this.lblColour20m.FlatStyle = FlatStyle.Flat;
            this.lblColour20m.Location = new Point(8, 189);
            this.lblColour20m.Name = "lblColour20m";
            this.lblColour20m.Size = new Size(8, 8);
            this.lblColour20m.TabIndex = 13;
            ToolTip1.SetToolTip(this.lblColour20m, "Colour for this frequency in the DXC window only");
            //
            // lblColour30m
            //
            this.lblColour30m.BackColor = SystemColors.ControlText;
            this.lblColour30m.BorderStyle = BorderStyle.FixedSingle;
            this.lblColour30m.FlatStyle = FlatStyle.Flat;
            this.lblColour30m.Location = new Point(8, 165);
            this.lblColour30m.Name = "lblColour30m";
            this.lblColour30m.Size = new Size(8, 8);
            this.lblColour30m.TabIndex = 11;
            ToolTip1.SetToolTip(this.lblColour30m, "Colour for this frequency in the DXC window only");
            //
            // lblColour40m
            //
            this.lblColour40m.BackColor = SystemColors.ControlText;
            this.lblColour40m.BorderStyle = BorderStyle.FixedSingle;
            this.lblColour40m.FlatStyle = FlatStyle.Flat;
            this.lblColour40m.Location = new Point(8, 141);
            this.lblColour40m.Name = "lblColour40m";
            this.lblColour40m.Size = new Size(8, 8);
            this.lblColour40m.TabIndex = 9;
            ToolTip1.SetToolTip(this.lblColour40m, "Colour for this frequency in the DXC window only");
            //
            // lblColour80m
            //
            this.lblColour80m.BackColor = SystemColors.ControlText;
            this.lblColour80m.BorderStyle = BorderStyle.FixedSingle;
            this.lblColour80m.FlatStyle = FlatStyle.Flat;
            this.lblColour80m.Location = new Point(8, 93);
            this.lblColour80m.Name = "lblColour80m";
            this.lblColour80m.Size = new Size(8, 8);
            this.lblColour80m.TabIndex = 5;
            ToolTip1.SetToolTip(this.lblColour80m, "Colour for this frequency in the DXC window only");
            //
            // lblColour160m
            //
            this.lblColour160m.BackColor = SystemColors.ControlText;
            this.lblColour160m.BorderStyle = BorderStyle.FixedSingle;
            this.lblColour160m.FlatStyle = FlatStyle.Flat;
            this.lblColour160m.Location = new Point(8, 69);
            this.lblColour160m.Name = "lblColour160m";
            this.lblColour160m.Size = new Size(8, 8);
            this.lblColour160m.TabIndex = 3;
            ToolTip1.SetToolTip(this.lblColour160m, "Colour for this frequency in the DXC window only");
            //
            // lblColourLf
            //
            this.lblColourLf.BackColor = SystemColors.ControlText;
            this.lblColourLf.BorderStyle = BorderStyle.FixedSingle;
            this.lblColourLf.FlatStyle = FlatStyle.Flat;
            this.lblColourLf.Location = new Point(8, 24);
            this.lblColourLf.Name = "lblColourLf";
            this.lblColourLf.Size = new Size(8, 8);
            this.lblColourLf.TabIndex = 1;
            ToolTip1.SetToolTip(this.lblColourLf, "Colour for this frequency in the DXC window only");
            //
            // lblColourTalk
            //
            this.lblColourTalk.BackColor = SystemColors.ControlText;
            this.lblColourTalk.BorderStyle = BorderStyle.FixedSingle;
            this.lblColourTalk.FlatStyle = FlatStyle.Flat;
            this.lblColourTalk.Location = new Point(8, 92);
            this.lblColourTalk.Name = "lblColourTalk";
            this.lblColourTalk.Size = new Size(8, 8);
            this.lblColourTalk.TabIndex = 8;
            ToolTip1.SetToolTip(this.lblColourTalk, "Colour for this in the DXC window only");
            //
            // lblColourChat
            //
            this.lblColourChat.BackColor = SystemColors.ControlText;
            this.lblColourChat.BorderStyle = BorderStyle.FixedSingle;
            this.lblColourChat.FlatStyle = FlatStyle.Flat;
            this.lblColourChat.Location = new Point(8, 70);
            this.lblColourChat.Name = "lblColourChat";
            this.lblColourChat.Size = new Size(8, 8);
            this.lblColourChat.TabIndex = 6;
            ToolTip1.SetToolTip(this.lblColourChat, "Colour for this in the DXC window only");
            //
            // lblColourSolar
            //
            this.lblColourSolar.BackColor = SystemColors.ControlText;
            this.lblColourSolar.BorderStyle = BorderStyle.FixedSingle;
            this.lblColourSolar.FlatStyle = FlatStyle.Flat;
            this.lblColourSolar.Location = new Point(8, 48);
            this.lblColourSolar.Name = "lblColourSolar";
            this.lblColourSolar.Size = new Size(8, 8);
            this.lblColourSolar.TabIndex = 4;
            ToolTip1.SetToolTip(this.lblColourSolar, "Colour for this in the DXC window only");
            //
            // lblColourAnnounce
            //
            this.lblColourAnnounce.BackColor = SystemColors.ControlText;
            this.lblColourAnnounce.BorderStyle = BorderStyle.FixedSingle;
            this.lblColourAnnounce.FlatStyle = FlatStyle.Flat;
            this.lblColourAnnounce.Location = new Point(8, 24);
            this.lblColourAnnounce.Name = "lblColourAnnounce";
            this.lblColourAnnounce.Size = new Size(8, 8);
            this.lblColourAnnounce.TabIndex = 2;
            ToolTip1.SetToolTip(this.lblColourAnnounce, "Colour for this in the DXC window only");
            //
            // pnlProp
            //
            this.pnlProp.BorderStyle = BorderStyle.FixedSingle;
            this.pnlProp.Controls.Add(this.chkTEP);
            this.pnlProp.Controls.Add(this.chkUNKNOWN);
            this.pnlProp.Controls.Add(this.chkTROPO);
            this.pnlProp.Controls.Add(this.chkSAT);
            this.pnlProp.Controls.Add(this.chkRAIN);
            this.pnlProp.Controls.Add(this.chkMS);
            this.pnlProp.Controls.Add(this.chkIONO);
            this.pnlProp.Controls.Add(this.chkFAI);
            this.pnlProp.Controls.Add(this.chkF2);
            this.pnlProp.Controls.Add(this.chkES);
            this.pnlProp.Controls.Add(this.chkEME);
            this.pnlProp.Controls.Add(this.chkDigi);
            this.pnlProp.Controls.Add(this.chkBS);
            this.pnlProp.Controls.Add(this.chkAU);
            this.pnlProp.Controls.Add(Label4);
            this.pnlProp.Location = new Point(200, 3);
            this.pnlProp.Name = "pnlProp";
            this.pnlProp.Size = new Size(137, 278);
            this.pnlProp.TabIndex = 1;
            ToolTip1.SetToolTip(this.pnlProp, "NOTE: This only applies to the HF and VHF and up windows, not the DXC Window");
            //
            // chkTEP
            //
            this.chkTEP.Checked = true;
            this.chkTEP.CheckState = CheckState.Checked;
            this.chkTEP.Location = new Point(16, 224);
            this.chkTEP.Name = "chkTEP";
            this.chkTEP.Size = new Size(80, 16);
            this.chkTEP.TabIndex = 12;
            this.chkTEP.Text = "TEP";
            ToolTip1.SetToolTip(this.chkTEP, "NOTE: This only applies to the HF and VHF and up windows, not the DXC Window");
            //
            // chkUNKNOWN
            //
            this.chkUNKNOWN.Checked = true;
            this.chkUNKNOWN.CheckState = CheckState.Checked;
            this.chkUNKNOWN.Location = new Point(16, 256);
            this.chkUNKNOWN.Name = "chkUNKNOWN";
            this.chkUNKNOWN.Size = new Size(88, 16);
            this.chkUNKNOWN.TabIndex = 14;
            this.chkUNKNOWN.Text = "UNKNOWN";
            ToolTip1.SetToolTip(this.chkUNKNOWN, "NOTE: This only applies to the HF and VHF and up windows, not the DXC Window");
            //
            // chkTROPO
            //
            this.chkTROPO.Checked = true;
            this.chkTROPO.CheckState = CheckState.Checked;
            this.chkTROPO.Location = new Point(16, 240);
            this.chkTROPO.Name = "chkTROPO";
            this.chkTROPO.Size = new Size(80, 16);
            this.chkTROPO.TabIndex = 13;
            this.chkTROPO.Text = "TROPO";
            ToolTip1.SetToolTip(this.chkTROPO, "NOTE: This only applies to the HF and VHF and up windows, not the DXC Window");
            //
            // chkSAT
            //
            this.chkSAT.Checked = true;
            this.chkSAT.CheckState = CheckState.Checked;
            this.chkSAT.Location = new Point(16, 208);
            this.chkSAT.Name = "chkSAT";
            this.chkSAT.Size = new Size(80, 16);
            this.chkSAT.TabIndex = 11;
            this.chkSAT.Text = "SAT";
            ToolTip1.SetToolTip(this.chkSAT, "NOTE: This only applies to the HF and VHF and up windows, not the DXC Window");
            //
            // chkRAIN
            //
            this.chkRAIN.Checked = true;
            this.chkRAIN.CheckState = CheckState.Checked;
            this.chkRAIN.Location = new Point(16, 192);
            this.chkRAIN.Name = "chkRAIN";
            this.chkRAIN.Size = new Size(80, 16);
            this.chkRAIN.TabIndex = 10;
            this.chkRAIN.Text = "RAIN";
            ToolTip1.SetToolTip(this.chkRAIN, "NOTE: This only applies to the HF and VHF and up windows, not the DXC Window");
            //
            // chkMS
            //
            this.chkMS.Checked = true;
            this.chkMS.CheckState = CheckState.Checked;
            this.chkMS.Location = new Point(16, 176);
            this.chkMS.Name = "chkMS";
            this.chkMS.Size = new Size(80, 16);
            this.chkMS.TabIndex = 9;
            this.chkMS.Text = "MS";
            ToolTip1.SetToolTip(this.chkMS, "NOTE: This only applies to the HF and VHF and up windows, not the DXC Window");
            //
            // chkIONO
            //
            this.chkIONO.Checked = true;
            this.chkIONO.CheckState = CheckState.Checked;
            this.chkIONO.Location = new Point(16, 160);
            this.chkIONO.Name = "chkIONO";
            this.chkIONO.Size = new Size(80, 16);
            this.chkIONO.TabIndex = 8;
            this.chkIONO.Text = "IONO";
            ToolTip1.SetToolTip(this.chkIONO, "NOTE: This only applies to the HF and VHF and up windows, not the DXC Window");
            //
            // chkFAI
            //
            this.chkFAI.Checked = true;
            this.chkFAI.CheckState = CheckState.Checked;
            this.chkFAI.Location = new Point(16, 144);
            this.chkFAI.Name = "chkFAI";
            this.chkFAI.Size = new Size(80, 16);
            this.chkFAI.TabIndex = 7;
            this.chkFAI.Text = "FAI";
            ToolTip1.SetToolTip(this.chkFAI, "NOTE: This only applies to the HF and VHF and up windows, not the DXC Window");
            //
            // chkF2
            //
            this.chkF2.Checked = true;
            this.chkF2.CheckState = CheckState.Checked;
            this.chkF2.Location = new Point(16, 128);
            this.chkF2.Name = "chkF2";
            this.chkF2.Size = new Size(80, 16);
            this.chkF2.TabIndex = 6;
            this.chkF2.Text = "F2";
            ToolTip1.SetToolTip(this.chkF2, "NOTE: This only applies to the HF and VHF and up windows, not the DXC Window");
            //
            // chkES
            //
            this.chkES.Checked = true;
            this.chkES.CheckState = CheckState.Checked;
            this.chkES.Location = new Point(16, 112);
            this.chkES.Name = "chkES";
            this.chkES.Size = new Size(80, 16);
            this.chkES.TabIndex = 5;
            this.chkES.Text = "ES";
            ToolTip1.SetToolTip(this.chkES, "NOTE: This only applies to the HF and VHF and up windows, not the DXC Window");
            //
            // chkEME
            //
            this.chkEME.Checked = true;
            this.chkEME.CheckState = CheckState.Checked;
            this.chkEME.Location = new Point(16, 96);
            this.chkEME.Name = "chkEME";
            this.chkEME.Size = new Size(80, 16);
            this.chkEME.TabIndex = 4;
            this.chkEME.Text = "EME";
            ToolTip1.SetToolTip(this.chkEME, "NOTE: This only applies to the HF and VHF and up windows, not the DXC Window");
            //
            // chkDigi
            //
            this.chkDigi.Checked = true;
            this.chkDigi.CheckState = CheckState.Checked;
            this.chkDigi.Location = new Point(16, 80);
            this.chkDigi.Name = "chkDigi";
            this.chkDigi.Size = new Size(48, 16);
            this.chkDigi.TabIndex = 3;
            this.chkDigi.Text = "DIGI";
            ToolTip1.SetToolTip(this.chkDigi, "NOTE: This only applies to the HF and VHF and up windows, not the DXC Window");
            //
            // chkBS
            //
            this.chkBS.Checked = true;
            this.chkBS.CheckState = CheckState.Checked;
            this.chkBS.Location = new Point(16, 64);
            this.chkBS.Name = "chkBS";
            this.chkBS.Size = new Size(40, 16);
            this.chkBS.TabIndex = 2;
            this.chkBS.Text = "BS";
            ToolTip1.SetToolTip(this.chkBS, "NOTE: This only applies to the HF and VHF and up windows, not the DXC Window");
            //
            // chkAU
            //
            this.chkAU.Checked = true;
            this.chkAU.CheckState = CheckState.Checked;
            this.chkAU.Location = new Point(16, 48);
            this.chkAU.Name = "chkAU";
            this.chkAU.Size = new Size(48, 16);
            this.chkAU.TabIndex = 1;
            this.chkAU.Text = "AU";
            ToolTip1.SetToolTip(this.chkAU, "NOTE: This only applies to the HF and VHF and up windows, not the DXC Window");
            //
            // Panel1
            //
            Panel1.BorderStyle = BorderStyle.FixedSingle;
            Panel1.Controls.Add(this.chkIgnoreLateSpot);
            Panel1.Controls.Add(this.chkIgnoreSelfSpot);
            Panel1.Controls.Add(this.chkFilter2mJT65);
            Panel1.Controls.Add(this.chkFilter6mWSJT);
            Panel1.Controls.Add(this.chkFilter2mFSK);
            Panel1.Controls.Add(Label5);
            Panel1.Location = new Point(345, 164);
            Panel1.Name = "Panel1";
            Panel1.Size = new Size(155, 149);
            Panel1.TabIndex = 3;
            ToolTip1.SetToolTip(Panel1, "These DXC filters are based on the frequencies for digimodes set in ES options,\r\nothers stop spots appearing all together.. USE WITH CARE!");
            //
            // chkIgnoreLateSpot
            //
            this.chkIgnoreLateSpot.Location = new Point(24, 105);
            this.chkIgnoreLateSpot.Name = "chkIgnoreLateSpot";
            this.chkIgnoreLateSpot.Size = new Size(107, 19);
            this.chkIgnoreLateSpot.TabIndex = 4;
            this.chkIgnoreLateSpot.Text = "Ignore late spot?";
            ToolTip1.SetToolTip(this.chkIgnoreLateSpot, resources.GetString("chkIgnoreLateSpot.ToolTip"));
            //
            // chkIgnoreSelfSpot
            //
            this.chkIgnoreSelfSpot.Location = new Point(24, 83);
            this.chkIgnoreSelfSpot.Name = "chkIgnoreSelfSpot";
            this.chkIgnoreSelfSpot.Size = new Size(107, 20);
            this.chkIgnoreSelfSpot.TabIndex = 3;
            this.chkIgnoreSelfSpot.Text = "Ignore self spot?";
            ToolTip1.SetToolTip(this.chkIgnoreSelfSpot, "If you tick this then self spotters will not be processed or written to the db EVER!\r\nThis includes where dx spotted contains the spotter call.");
            //
            // chkFilter2mJT65
            //
            this.chkFilter2mJT65.Checked = true;
            this.chkFilter2mJT65.CheckState = CheckState.Checked;
            this.chkFilter2mJT65.Location = new Point(24, 43);
            this.chkFilter2mJT65.Name = "chkFilter2mJT65";
            this.chkFilter2mJT65.Size = new Size(80, 16);
            this.chkFilter2mJT65.TabIndex = 1;
            this.chkFilter2mJT65.Text = "2m JT65?";
            ToolTip1.SetToolTip(this.chkFilter2mJT65, "Unticked will block from the DXC window all spots between 144100 and 144150 ");
            //
            // chkFilter6mWSJT
            //
            this.chkFilter6mWSJT.Checked = true;
            this.chkFilter6mWSJT.CheckState = CheckState.Checked;
            this.chkFilter6mWSJT.Location = new Point(24, 65);
            this.chkFilter6mWSJT.Name = "chkFilter6mWSJT";
            this.chkFilter6mWSJT.Size = new Size(80, 16);
            this.chkFilter6mWSJT.TabIndex = 2;
            this.chkFilter6mWSJT.Text = "6m WSJT?";
            ToolTip1.SetToolTip(this.chkFilter6mWSJT, "Unticked will block from the DXC window all spots between 50220 and 50300 ");
            //
            // chkFilter2mFSK
            //
            this.chkFilter2mFSK.Checked = true;
            this.chkFilter2mFSK.CheckState = CheckState.Checked;
            this.chkFilter2mFSK.Location = new Point(24, 22);
            this.chkFilter2mFSK.Name = "chkFilter2mFSK";
            this.chkFilter2mFSK.Size = new Size(80, 16);
            this.chkFilter2mFSK.TabIndex = 0;
            this.chkFilter2mFSK.Text = "2m FSK?";
            ToolTip1.SetToolTip(this.chkFilter2mFSK, "Unticked will block from the DXC window all spots between 144340 and 144400");
            //
            // chkMissingHfLocs
            //
            this.chkMissingHfLocs.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.chkMissingHfLocs.ForeColor = Color.Red;
            this.chkMissingHfLocs.Location = new Point(3, 348);
            this.chkMissingHfLocs.Name = "chkMissingHfLocs";
            this.chkMissingHfLocs.Size = new Size(320, 18);
            this.chkMissingHfLocs.TabIndex = 5;
            this.chkMissingHfLocs.Text = "Derive missing locators on HF calls from prefix?";
            ToolTip1.SetToolTip(this.chkMissingHfLocs, "Get the locator for the DXC stations based on their prefix.\r\nUSE WITH CAUTION, CALCS WILL NOT BE ACCURATE!");
            //
            // chkMissingVHfLocs
            //
            this.chkMissingVHfLocs.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.chkMissingVHfLocs.ForeColor = Color.Red;
            this.chkMissingVHfLocs.Location = new Point(3, 411);
            this.chkMissingVHfLocs.Name = "chkMissingVHfLocs";
            this.chkMissingVHfLocs.Size = new Size(320, 20);
            this.chkMissingVHfLocs.TabIndex = 7;
            this.chkMissingVHfLocs.Text = "Derive missing locators on VHF+ calls from prefix?";
            ToolTip1.SetToolTip(this.chkMissingVHfLocs, "Get the locator for the DXC stations based on their prefix.\r\nUSE WITH CAUTION, CALCS WILL NOT BE ACCURATE!");
            //
            // lblColour60m
            //
            this.lblColour60m.BackColor = SystemColors.ControlText;
            this.lblColour60m.BorderStyle = BorderStyle.FixedSingle;
            this.lblColour60m.FlatStyle = FlatStyle.Flat;
            this.lblColour60m.Location = new Point(8, 117);
            this.lblColour60m.Name = "lblColour60m";
            this.lblColour60m.Size = new Size(8, 8);
            this.lblColour60m.TabIndex = 7;
            ToolTip1.SetToolTip(this.lblColour60m, "Colour for this frequency in the DXC window only");
            //
            // lblColourWx
            //
            this.lblColourWx.BackColor = SystemColors.ControlText;
            this.lblColourWx.BorderStyle = BorderStyle.FixedSingle;
            this.lblColourWx.FlatStyle = FlatStyle.Flat;
            this.lblColourWx.Location = new Point(8, 114);
            this.lblColourWx.Name = "lblColourWx";
            this.lblColourWx.Size = new Size(8, 8);
            this.lblColourWx.TabIndex = 10;
            ToolTip1.SetToolTip(this.lblColourWx, "Colour for this in the DXC window only");
            //
            // lblSettings
            //
            this.lblSettings.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblSettings.ImageAlign = ContentAlignment.TopLeft;
            this.lblSettings.Location = new Point(183, 323);
            this.lblSettings.Name = "lblSettings";
            this.lblSettings.Size = new Size(311, 19);
            this.lblSettings.TabIndex = 9;
            this.lblSettings.TextAlign = ContentAlignment.TopRight;
            ToolTip1.SetToolTip(this.lblSettings, "These DXC filters are based on the frequencies for digimodes set in ES options, USE WITH CARE!");
            //
            // chkMissingVHfRegExLocs
            //
            this.chkMissingVHfRegExLocs.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.chkMissingVHfRegExLocs.ForeColor = Color.Red;
            this.chkMissingVHfRegExLocs.Location = new Point(2, 0);
            this.chkMissingVHfRegExLocs.Name = "chkMissingVHfRegExLocs";
            this.chkMissingVHfRegExLocs.Size = new Size(332, 20);
            this.chkMissingVHfRegExLocs.TabIndex = 0;
            this.chkMissingVHfRegExLocs.Text = "Derive missing locators on calls from spot info?";
            ToolTip1.SetToolTip(this.chkMissingVHfRegExLocs, resources.GetString("chkMissingVHfRegExLocs.ToolTip"));
            //
            // txtMinRegExFreq
            //
            this.txtMinRegExFreq.Location = new Point(339, 5);
            this.txtMinRegExFreq.MaxLength = 6;
            this.txtMinRegExFreq.Name = "txtMinRegExFreq";
            this.txtMinRegExFreq.Size = new Size(35, 20);
            this.txtMinRegExFreq.TabIndex = 1;
            ToolTip1.SetToolTip(this.txtMinRegExFreq, "Put a number in here to set min freq of lookup for Derive missing Locators on calls from spot info.");
            //
            // mnuDeleteDerived
            //
            mnuDeleteDerived.Location = new Point(400, 3);
            mnuDeleteDerived.Name = "mnuDeleteDerived";
            mnuDeleteDerived.Size = new Size(97, 22);
            mnuDeleteDerived.TabIndex = 3;
            mnuDeleteDerived.Text = "&Clear locs?";
            ToolTip1.SetToolTip(mnuDeleteDerived, "Clear the derived from info locators and callsigns from the callloc database?");
            mnuDeleteDerived.Click += mnuDeleteDerived_Click;
            //
            // chkMissingLocStore
            //
            this.chkMissingLocStore.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.chkMissingLocStore.ForeColor = Color.Red;
            this.chkMissingLocStore.Location = new Point(380, 5);
            this.chkMissingLocStore.Name = "chkMissingLocStore";
            this.chkMissingLocStore.Size = new Size(19, 20);
            this.chkMissingLocStore.TabIndex = 2;
            ToolTip1.SetToolTip(this.chkMissingLocStore, "This will add locators to your database from spot info so beware as there might\r\nonly be the 1st 4 chars stored i.e. IO90MM..\r\nTo only lookup at the time of spot make box unticked.");
            //
            // chkApplyFiltersToAll
            //
            this.chkApplyFiltersToAll.Location = new Point(3, 324);
            this.chkApplyFiltersToAll.Name = "chkApplyFiltersToAll";
            this.chkApplyFiltersToAll.Size = new Size(176, 18);
            this.chkApplyFiltersToAll.TabIndex = 4;
            this.chkApplyFiltersToAll.Text = "Apply Filters To All Windows?";
            ToolTip1.SetToolTip(this.chkApplyFiltersToAll, "Force the HF and VHF windows only to display spots based on these filters ");
            //
            // lblColour3m
            //
            this.lblColour3m.BackColor = SystemColors.ControlText;
            this.lblColour3m.BorderStyle = BorderStyle.FixedSingle;
            this.lblColour3m.FlatStyle = FlatStyle.Flat;
            this.lblColour3m.Location = new Point(96, 88);
            this.lblColour3m.Name = "lblColour3m";
            this.lblColour3m.Size = new Size(8, 8);
            this.lblColour3m.TabIndex = 28;
            ToolTip1.SetToolTip(this.lblColour3m, "Colour for this frequency in the DXC window only");
            //
            // chkInfoOverDb
            //
            this.chkInfoOverDb.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.chkInfoOverDb.ForeColor = Color.Red;
            this.chkInfoOverDb.Location = new Point(2, 18);
            this.chkInfoOverDb.Name = "chkInfoOverDb";
            this.chkInfoOverDb.Size = new Size(334, 20);
            this.chkInfoOverDb.TabIndex = 8;
            this.chkInfoOverDb.Text = "Use spot info in preference to database locator?";
            ToolTip1.SetToolTip(this.chkInfoOverDb, "When spots arrive Live MUF will try to use info locators if they exist and the above criteria is met.");
            //
            // txtMaxHfPrefix
            //
            this.txtMaxHfPrefix.Location = new Point(340, 342);
            this.txtMaxHfPrefix.MaxLength = 6;
            this.txtMaxHfPrefix.Name = "txtMaxHfPrefix";
            this.txtMaxHfPrefix.Size = new Size(35, 20);
            this.txtMaxHfPrefix.TabIndex = 6;
            ToolTip1.SetToolTip(this.txtMaxHfPrefix, "Put a number in here to set max freq of lookup for Derive missing Locators on calls from prefix. \r\nNote you can extend this into VHF, you are warned");
            //
            // lblColourMf
            //
            this.lblColourMf.BackColor = SystemColors.ControlText;
            this.lblColourMf.BorderStyle = BorderStyle.FixedSingle;
            this.lblColourMf.FlatStyle = FlatStyle.Flat;
            this.lblColourMf.Location = new Point(8, 46);
            this.lblColourMf.Name = "lblColourMf";
            this.lblColourMf.Size = new Size(8, 8);
            this.lblColourMf.TabIndex = 46;
            ToolTip1.SetToolTip(this.lblColourMf, "Colour for this frequency in the DXC window only");
            //
            // lblColour6cm
            //
            this.lblColour6cm.BackColor = SystemColors.ControlText;
            this.lblColour6cm.BorderStyle = BorderStyle.FixedSingle;
            this.lblColour6cm.FlatStyle = FlatStyle.Flat;
            this.lblColour6cm.Location = new Point(96, 244);
            this.lblColour6cm.Name = "lblColour6cm";
            this.lblColour6cm.Size = new Size(8, 8);
            this.lblColour6cm.TabIndex = 48;
            ToolTip1.SetToolTip(this.lblColour6cm, "Colour for this frequency in the DXC window only");
            //
            // pnlregex
            //
            pnlregex.BorderStyle = BorderStyle.FixedSingle;
            pnlregex.Controls.Add(this.chkInfoOverDb);
            pnlregex.Controls.Add(this.chkMissingLocStore);
            pnlregex.Controls.Add(this.chkMissingVHfRegExLocs);
            pnlregex.Controls.Add(mnuDeleteDerived);
            pnlregex.Controls.Add(this.txtMinRegExFreq);
            pnlregex.Location = new Point(0, 368);
            pnlregex.Name = "pnlregex";
            pnlregex.Size = new Size(500, 39);
            pnlregex.TabIndex = 6;
            pnlregex.TabStop = true;
            //
            // pnlFreq
            //
            this.pnlFreq.BorderStyle = BorderStyle.FixedSingle;
            this.pnlFreq.Controls.Add(this.lblColour8m);
            this.pnlFreq.Controls.Add(this.chk8m);
            this.pnlFreq.Controls.Add(this.lblColour6cm);
            this.pnlFreq.Controls.Add(this.chk6cm);
            this.pnlFreq.Controls.Add(this.lblColourMf);
            this.pnlFreq.Controls.Add(this.chkMF);
            this.pnlFreq.Controls.Add(this.lblColour3m);
            this.pnlFreq.Controls.Add(this.chk3m);
            this.pnlFreq.Controls.Add(this.lblColour60m);
            this.pnlFreq.Controls.Add(this.chk60m);
            this.pnlFreq.Controls.Add(this.lblColourSHF);
            this.pnlFreq.Controls.Add(this.lblColour3cm);
            this.pnlFreq.Controls.Add(this.lblColour8cm);
            this.pnlFreq.Controls.Add(this.lblColour13cm);
            this.pnlFreq.Controls.Add(this.lblColour23cm);
            this.pnlFreq.Controls.Add(this.lblColour70cm);
            this.pnlFreq.Controls.Add(this.lblColour1m);
            this.pnlFreq.Controls.Add(this.lblColour2m);
            this.pnlFreq.Controls.Add(this.lblColour4m);
            this.pnlFreq.Controls.Add(this.lblColour6m);
            this.pnlFreq.Controls.Add(this.lblColour10m);
            this.pnlFreq.Controls.Add(this.lblColour12m);
            this.pnlFreq.Controls.Add(this.lblColour15m);
            this.pnlFreq.Controls.Add(this.lblColour17m);
            this.pnlFreq.Controls.Add(this.lblColour20m);
            this.pnlFreq.Controls.Add(this.lblColour30m);
            this.pnlFreq.Controls.Add(this.lblColour40m);
            this.pnlFreq.Controls.Add(this.lblColour80m);
            this.pnlFreq.Controls.Add(this.lblColour160m);
            this.pnlFreq.Controls.Add(this.lblColourLf);
            this.pnlFreq.Controls.Add(this.chk4m);
            this.pnlFreq.Controls.Add(this.chkSHF);
            this.pnlFreq.Controls.Add(this.chk3cm);
            this.pnlFreq.Controls.Add(this.chk8cm);
            this.pnlFreq.Controls.Add(this.chk13cm);
            this.pnlFreq.Controls.Add(this.chk23cm);
            this.pnlFreq.Controls.Add(this.chk70cm);
            this.pnlFreq.Controls.Add(this.chk1m);
            this.pnlFreq.Controls.Add(this.chk2m);
            this.pnlFreq.Controls.Add(this.chk6m);
            this.pnlFreq.Controls.Add(Label2);
            this.pnlFreq.Controls.Add(this.chk160m);
            this.pnlFreq.Controls.Add(this.chk10m);
            this.pnlFreq.Controls.Add(this.chk12m);
            this.pnlFreq.Controls.Add(this.chk15m);
            this.pnlFreq.Controls.Add(this.chk17m);
            this.pnlFreq.Controls.Add(this.chk20m);
            this.pnlFreq.Controls.Add(this.chk30m);
            this.pnlFreq.Controls.Add(this.chk40m);
            this.pnlFreq.Controls.Add(this.chk80m);
            this.pnlFreq.Controls.Add(this.chkLF);
            this.pnlFreq.Controls.Add(Label1);
            this.pnlFreq.Location = new Point(8, 3);
            this.pnlFreq.Name = "pnlFreq";
            this.pnlFreq.Size = new Size(184, 310);
            this.pnlFreq.TabIndex = 0;
            //
            // chk6cm
            //
            this.chk6cm.Checked = true;
            this.chk6cm.CheckState = CheckState.Checked;
            this.chk6cm.Location = new Point(112, 244);
            this.chk6cm.Name = "chk6cm";
            this.chk6cm.Size = new Size(64, 16);
            this.chk6cm.TabIndex = 49;
            this.chk6cm.Text = "6cm";
            //
            // chkMF
            //
            this.chkMF.Checked = true;
            this.chkMF.CheckState = CheckState.Checked;
            this.chkMF.Location = new Point(24, 46);
            this.chkMF.Name = "chkMF";
            this.chkMF.Size = new Size(56, 16);
            this.chkMF.TabIndex = 47;
            this.chkMF.Text = "MF";
            //
            // chk3m
            //
            this.chk3m.Checked = true;
            this.chk3m.CheckState = CheckState.Checked;
            this.chk3m.Location = new Point(112, 88);
            this.chk3m.Name = "chk3m";
            this.chk3m.Size = new Size(64, 16);
            this.chk3m.TabIndex = 29;
            this.chk3m.Text = "3m";
            //
            // chk60m
            //
            this.chk60m.Checked = true;
            this.chk60m.CheckState = CheckState.Checked;
            this.chk60m.Location = new Point(24, 117);
            this.chk60m.Name = "chk60m";
            this.chk60m.Size = new Size(56, 16);
            this.chk60m.TabIndex = 8;
            this.chk60m.Text = "60m";
            //
            // chk4m
            //
            this.chk4m.Checked = true;
            this.chk4m.CheckState = CheckState.Checked;
            this.chk4m.Location = new Point(112, 66);
            this.chk4m.Name = "chk4m";
            this.chk4m.Size = new Size(64, 16);
            this.chk4m.TabIndex = 27;
            this.chk4m.Text = "4m";
            //
            // chkSHF
            //
            this.chkSHF.Checked = true;
            this.chkSHF.CheckState = CheckState.Checked;
            this.chkSHF.Location = new Point(112, 285);
            this.chkSHF.Name = "chkSHF";
            this.chkSHF.Size = new Size(64, 16);
            this.chkSHF.TabIndex = 45;
            this.chkSHF.Text = "SHF";
            //
            // chk3cm
            //
            this.chk3cm.Checked = true;
            this.chk3cm.CheckState = CheckState.Checked;
            this.chk3cm.Location = new Point(112, 264);
            this.chk3cm.Name = "chk3cm";
            this.chk3cm.Size = new Size(64, 16);
            this.chk3cm.TabIndex = 43;
            this.chk3cm.Text = "3cm";
            //
            // chk8cm
            //
            this.chk8cm.Checked = true;
            this.chk8cm.CheckState = CheckState.Checked;
            this.chk8cm.Location = new Point(112, 224);
            this.chk8cm.Name = "chk8cm";
            this.chk8cm.Size = new Size(64, 16);
            this.chk8cm.TabIndex = 41;
            this.chk8cm.Text = "8cm";
            //
            // chk13cm
            //
            this.chk13cm.Checked = true;
            this.chk13cm.CheckState = CheckState.Checked;
            this.chk13cm.Location = new Point(112, 202);
            this.chk13cm.Name = "chk13cm";
            this.chk13cm.Size = new Size(64, 16);
            this.chk13cm.TabIndex = 39;
            this.chk13cm.Text = "13cm";
            //
            // chk23cm
            //
            this.chk23cm.Checked = true;
            this.chk23cm.CheckState = CheckState.Checked;
            this.chk23cm.Location = new Point(112, 180);
            this.chk23cm.Name = "chk23cm";
            this.chk23cm.Size = new Size(64, 16);
            this.chk23cm.TabIndex = 37;
            this.chk23cm.Text = "23cm";
            //
            // chk70cm
            //
            this.chk70cm.Checked = true;
            this.chk70cm.CheckState = CheckState.Checked;
            this.chk70cm.Location = new Point(112, 159);
            this.chk70cm.Name = "chk70cm";
            this.chk70cm.Size = new Size(64, 16);
            this.chk70cm.TabIndex = 35;
            this.chk70cm.Text = "70cm";
            //
            // chk1m
            //
            this.chk1m.Checked = true;
            this.chk1m.CheckState = CheckState.Checked;
            this.chk1m.Location = new Point(112, 134);
            this.chk1m.Name = "chk1m";
            this.chk1m.Size = new Size(64, 16);
            this.chk1m.TabIndex = 33;
            this.chk1m.Text = "1m";
            //
            // chk2m
            //
            this.chk2m.Checked = true;
            this.chk2m.CheckState = CheckState.Checked;
            this.chk2m.Location = new Point(112, 112);
            this.chk2m.Name = "chk2m";
            this.chk2m.Size = new Size(64, 16);
            this.chk2m.TabIndex = 31;
            this.chk2m.Text = "2m";
            //
            // chk6m
            //
            this.chk6m.Checked = true;
            this.chk6m.CheckState = CheckState.Checked;
            this.chk6m.Location = new Point(112, 46);
            this.chk6m.Name = "chk6m";
            this.chk6m.Size = new Size(64, 16);
            this.chk6m.TabIndex = 25;
            this.chk6m.Text = "6m";
            //
            // chk160m
            //
            this.chk160m.Checked = true;
            this.chk160m.CheckState = CheckState.Checked;
            this.chk160m.Location = new Point(24, 69);
            this.chk160m.Name = "chk160m";
            this.chk160m.Size = new Size(56, 16);
            this.chk160m.TabIndex = 4;
            this.chk160m.Text = "160m";
            //
            // chk10m
            //
            this.chk10m.Checked = true;
            this.chk10m.CheckState = CheckState.Checked;
            this.chk10m.Location = new Point(24, 285);
            this.chk10m.Name = "chk10m";
            this.chk10m.Size = new Size(56, 16);
            this.chk10m.TabIndex = 22;
            this.chk10m.Text = "10m";
            //
            // chk12m
            //
            this.chk12m.Checked = true;
            this.chk12m.CheckState = CheckState.Checked;
            this.chk12m.Location = new Point(24, 261);
            this.chk12m.Name = "chk12m";
            this.chk12m.Size = new Size(56, 16);
            this.chk12m.TabIndex = 20;
            this.chk12m.Text = "12m";
            //
            // chk15m
            //
            this.chk15m.Checked = true;
            this.chk15m.CheckState = CheckState.Checked;
            this.chk15m.Location = new Point(24, 237);
            this.chk15m.Name = "chk15m";
            this.chk15m.Size = new Size(56, 16);
            this.chk15m.TabIndex = 18;
            this.chk15m.Text = "15m";
            //
            // chk17m
            //
            this.chk17m.Checked = true;
            this.chk17m.CheckState = CheckState.Checked;
            this.chk17m.Location = new Point(24, 213);
            this.chk17m.Name = "chk17m";
            this.chk17m.Size = new Size(56, 16);
            this.chk17m.TabIndex = 16;
            this.chk17m.Text = "17m";
            //
            // chk20m
            //
            this.chk20m.Checked = true;
            this.chk20m.CheckState = CheckState.Checked;
            this.chk20m.Location = new Point(24, 189);
            this.chk20m.Name = "chk20m";
            this.chk20m.Size = new Size(56, 16);
            this.chk20m.TabIndex = 14;
            this.chk20m.Text = "20m";
            //
            // chk30m
            //
            this.chk30m.Checked = true;
            this.chk30m.CheckState = CheckState.Checked;
            this.chk30m.Location = new Point(24, 165);
            this.chk30m.Name = "chk30m";
            this.chk30m.Size = new Size(56, 16);
            this.chk30m.TabIndex = 12;
            this.chk30m.Text = "30m";
            //
            // chk40m
            //
            this.chk40m.Checked = true;
            this.chk40m.CheckState = CheckState.Checked;
            this.chk40m.Location = new Point(24, 141);
            this.chk40m.Name = "chk40m";
            this.chk40m.Size = new Size(56, 16);
            this.chk40m.TabIndex = 10;
            this.chk40m.Text = "40m";
            //
            // chk80m
            //
            this.chk80m.Checked = true;
            this.chk80m.CheckState = CheckState.Checked;
            this.chk80m.Location = new Point(24, 93);
            this.chk80m.Name = "chk80m";
            this.chk80m.Size = new Size(56, 16);
            this.chk80m.TabIndex = 6;
            this.chk80m.Text = "80m";
            //
            // chkLF
            //
            this.chkLF.Checked = true;
            this.chkLF.CheckState = CheckState.Checked;
            this.chkLF.Location = new Point(24, 24);
            this.chkLF.Name = "chkLF";
            this.chkLF.Size = new Size(56, 16);
            this.chkLF.TabIndex = 2;
            this.chkLF.Text = "LF";
            //
            // pnlMisc
            //
            this.pnlMisc.BorderStyle = BorderStyle.FixedSingle;
            this.pnlMisc.Controls.Add(this.lblColourWx);
            this.pnlMisc.Controls.Add(this.chkWx);
            this.pnlMisc.Controls.Add(this.lblColourTalk);
            this.pnlMisc.Controls.Add(this.ChkTalk);
            this.pnlMisc.Controls.Add(this.lblColourChat);
            this.pnlMisc.Controls.Add(this.chkChat);
            this.pnlMisc.Controls.Add(this.lblColourSolar);
            this.pnlMisc.Controls.Add(this.lblColourAnnounce);
            this.pnlMisc.Controls.Add(this.chkSolar);
            this.pnlMisc.Controls.Add(this.chkAnn);
            this.pnlMisc.Controls.Add(Label3);
            this.pnlMisc.Location = new Point(345, 3);
            this.pnlMisc.Name = "pnlMisc";
            this.pnlMisc.Size = new Size(155, 155);
            this.pnlMisc.TabIndex = 2;
            //
            // chkWx
            //
            this.chkWx.Checked = true;
            this.chkWx.CheckState = CheckState.Checked;
            this.chkWx.Location = new Point(24, 114);
            this.chkWx.Name = "chkWx";
            this.chkWx.Size = new Size(72, 16);
            this.chkWx.TabIndex = 0;
            this.chkWx.Text = "WX";
            //
            // ChkTalk
            //
            this.ChkTalk.Checked = true;
            this.ChkTalk.CheckState = CheckState.Checked;
            this.ChkTalk.Enabled = false;
            this.ChkTalk.Location = new Point(24, 92);
            this.ChkTalk.Name = "ChkTalk";
            this.ChkTalk.Size = new Size(72, 16);
            this.ChkTalk.TabIndex = 9;
            this.ChkTalk.Text = "Talk";
            //
            // chkChat
            //
            this.chkChat.Checked = true;
            this.chkChat.CheckState = CheckState.Checked;
            this.chkChat.Enabled = false;
            this.chkChat.Location = new Point(24, 70);
            this.chkChat.Name = "chkChat";
            this.chkChat.Size = new Size(72, 16);
            this.chkChat.TabIndex = 7;
            this.chkChat.Text = "Chat";
            //
            // chkSolar
            //
            this.chkSolar.Checked = true;
            this.chkSolar.CheckState = CheckState.Checked;
            this.chkSolar.Location = new Point(24, 48);
            this.chkSolar.Name = "chkSolar";
            this.chkSolar.Size = new Size(72, 16);
            this.chkSolar.TabIndex = 5;
            this.chkSolar.Text = "Solar";
            //
            // chkAnn
            //
            this.chkAnn.Checked = true;
            this.chkAnn.CheckState = CheckState.Checked;
            this.chkAnn.Location = new Point(24, 24);
            this.chkAnn.Name = "chkAnn";
            this.chkAnn.Size = new Size(80, 16);
            this.chkAnn.TabIndex = 3;
            this.chkAnn.Text = "Announce";
            //
            // dlgColours
            //
            this.dlgColours.AnyColor = true;
            //
            // lblRemoveBandFilters
            //
            lblRemoveBandFilters.BackColor = SystemColors.Info;
            lblRemoveBandFilters.BorderStyle = BorderStyle.FixedSingle;
            lblRemoveBandFilters.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblRemoveBandFilters.ForeColor = Color.Red;
            lblRemoveBandFilters.Location = new Point(198, 289);
            lblRemoveBandFilters.Name = "lblRemoveBandFilters";
            lblRemoveBandFilters.Size = new Size(135, 24);
            lblRemoveBandFilters.TabIndex = 24;
            lblRemoveBandFilters.Text = "Remove Band Filters";
            lblRemoveBandFilters.TextAlign = ContentAlignment.MiddleCenter;
            lblRemoveBandFilters.Click += lblRemoveBandFilters_Click;
            //
            // lblColour8m
            //
            this.lblColour8m.BackColor = SystemColors.ControlText;
            this.lblColour8m.BorderStyle = BorderStyle.FixedSingle;
            this.lblColour8m.FlatStyle = FlatStyle.Flat;
            this.lblColour8m.Location = new Point(96, 24);
            this.lblColour8m.Name = "lblColour8m";
            this.lblColour8m.Size = new Size(8, 8);
            this.lblColour8m.TabIndex = 50;
            ToolTip1.SetToolTip(this.lblColour8m, "Colour for this frequency in the DXC window only");
            //
            // chk8m
            //
            this.chk8m.Checked = true;
            this.chk8m.CheckState = CheckState.Checked;
            this.chk8m.Location = new Point(112, 24);
            this.chk8m.Name = "chk8m";
            this.chk8m.Size = new Size(64, 16);
            this.chk8m.TabIndex = 51;
            this.chk8m.Text = "8m";
            //
            // frmDxcFilters
            //
            this.AutoScaleBaseSize = new Size(5, 13);
            this.AutoScroll = true;
            this.ClientSize = new Size(506, 438);
            this.Controls.Add(lblRemoveBandFilters);
            this.Controls.Add(this.txtMaxHfPrefix);
            this.Controls.Add(pnlregex);
            this.Controls.Add(this.lblSettings);
            this.Controls.Add(this.chkMissingVHfLocs);
            this.Controls.Add(this.chkMissingHfLocs);
            this.Controls.Add(Panel1);
            this.Controls.Add(this.pnlProp);
            this.Controls.Add(this.chkApplyFiltersToAll);
            this.Controls.Add(cmdUpdate);
            this.Controls.Add(this.pnlMisc);
            this.Controls.Add(this.pnlFreq);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "frmDxcFilters";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Dxc Filters";
            this.pnlProp.ResumeLayout(false);
            Panel1.ResumeLayout(false);
            pnlregex.ResumeLayout(false);
            pnlregex.PerformLayout();
            this.pnlFreq.ResumeLayout(false);
            this.pnlMisc.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
