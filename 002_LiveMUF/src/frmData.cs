/*
 * Shows one live data feed (MUF, HF, VHF or aurora) in a rich text box, with the feed chosen by
 * the form's AccessibleName. On Load the form subscribes to all four publish_data events, fills
 * clsData_Type with that feed's title, colours and keys, restores its position and registers
 * itself as a tab under its window handle. Each event handler drops data unless the form's type
 * matches, then appends the text on the UI thread through FORM_THINGS.update_RTF. Closing reverses
 * this: it unsubscribes, saves the position, removes the tab and clears the feed's open flag in
 * the user window settings. The context menu offers copy, save, clear and refresh, and for a short
 * selection it looks up the text as a callsign and shows its country, zones and distance.
 */
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System;

namespace Live_MUF
{
    public partial class frmData : Form
    {

        /// <summary>
        /// Shared helper for this form; the window handle string passed to its ADD, FOCUS and
        /// REMOVE tab calls is the key that ties those calls together.
        /// </summary>
        FORM_THINGS clsFORM_THINGS = new FORM_THINGS();

        /// <summary>
        /// Per-feed settings, filled only by LOAD_DATA_SETTINGS; if AccessibleName is none of the
        /// four known types, every field keeps its default (null strings, empty colours).
        /// </summary>
        public struct Data_Type
        {
            public string strDataType;
            public string strDataTitle;
            public string strRtfTitle;
            public string addOnForDat;
            public Color clrBgColour;
            public Color clrTxtColour;
            /// <summary>
            /// Name of a legacy position file; if it exists on open, Form_Fix reads it once and
            /// deletes it.
            /// </summary>
            public string oldname;
            public string tabname;
        }

        /// <summary>
        /// Selection captured when the context menu opens, so Copy puts that text on the clipboard
        /// even if the selection changes afterwards.
        /// </summary>
        private string strCopyText;
        private Filters_And_Prop clsFilters_And_Prop = new Filters_And_Prop();
        /// <summary>
        /// Held as a struct field, so its members are assigned in place and stay with this form
        /// instance.
        /// </summary>
        private Data_Type clsData_Type;
        /// <summary>
        /// Focuses this form's tab, found by the same handle string used to add it on Load.
        /// </summary>
        private void frmData_Activated(System.Object sender, System.EventArgs e)
        {
            try
            {
                clsFORM_THINGS.FOCUS_TABBED_FORM(this.Handle.ToString());
            }
            catch
            {
                // ignored
            }
        }
        /// <summary>
        /// Handlers are removed first so the publisher stops calling into this form once it closes;
        /// a later Invoke on a disposed form would throw.
        /// </summary>
        private void frmData_FormClosing(System.Object sender, FormClosingEventArgs e)
        {
            try
            {
                publish_data.MUF_DATA -= data_pull_MUF_DATA;
                publish_data.AU_DATA -= data_pull_AU_DATA;
                publish_data.HF_DATA -= data_pull_HF_DATA;
                publish_data.VHF_DATA -= data_pull_VHF_DATA;

                // Position is stored under the feed key, e.g. "HF", the same key
                // Form_position_On_Open reads.
                clsFORM_THINGS.Form_position_On_Close(this, clsData_Type.addOnForDat, false);

                try
                {
                    // The settings are read, changed and assigned back at the end, so the cleared
                    // flag only takes effect through that final assignment.
                    USER_THINGS.User_WindowsData clsUSER_WINDOWS_DATA = USER_THINGS.GetUserWindow;

                    clsFORM_THINGS.REMOVE_TABBED_FORM(this.Handle.ToString());

                    // Clears the flag that LOAD_DATA_SETTINGS set, recording that this feed's
                    // window is no longer open.
                    if (clsData_Type.strDataType == "MUF")
                    {
                        clsUSER_WINDOWS_DATA.boolMUF = false;
                    }
                    else if (clsData_Type.strDataType == "HF")
                    {
                        clsUSER_WINDOWS_DATA.boolHF = false;
                    }
                    else if (clsData_Type.strDataType == "VHF")
                    {
                        clsUSER_WINDOWS_DATA.boolVHF = false;
                    }
                    else if (clsData_Type.strDataType == "AU")
                    {
                        clsUSER_WINDOWS_DATA.boolAURORA = false;
                    }

                    USER_THINGS.GetUserWindow = clsUSER_WINDOWS_DATA;
                }
                catch
                {
                    // ignored
                }
            }
            catch
            {
                // ignored
            }



        }
        /// <summary>
        /// All four feeds are subscribed whatever the form's type; each handler checks strDataType,
        /// so only the matching feed reaches the text box.
        /// </summary>
        private void my_form_handlers()
        {

            publish_data.MUF_DATA += data_pull_MUF_DATA;
            publish_data.AU_DATA += data_pull_AU_DATA;
            publish_data.HF_DATA += data_pull_HF_DATA;
            publish_data.VHF_DATA += data_pull_VHF_DATA;

        }

        /// <summary>
        /// Event wiring comes before InitializeComponent; none of these events fire until the form
        /// is shown.
        /// </summary>
        public frmData()
        {
            Load += frmData_Load;
            FormClosing += frmData_FormClosing;
            Activated += frmData_Activated;
            InitializeComponent();

        }
        /// <summary>
        /// Order matters: LOAD_DATA_SETTINGS sets tabname, which ADD_TABBED_FORM uses straight
        /// after, so swapping them would register the tab with a null name.
        /// </summary>
        private void frmData_Load(object sender, EventArgs e)
        {
            try
            {
                my_form_handlers();

                LOAD_DATA_SETTINGS();

                try
                {
                    clsFORM_THINGS.ADD_TABBED_FORM(this.Handle.ToString(), clsData_Type.tabname);
                }
                catch
                {
                    // ignored
                }
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// AccessibleName must be set by whoever creates the form before it loads. Example: "HF"
        /// gives the title "HF Data", a light green background (192, 255, 192), black text, legacy
        /// file frmHF.dat, tab label "HF data" and sets boolHF to true.
        /// </summary>
        private void LOAD_DATA_SETTINGS()
        {
            try
            {
                clsData_Type.strDataType = this.AccessibleName;

                USER_THINGS.User_WindowsData clsUSER_WINDOWS_DATA = USER_THINGS.GetUserWindow;

                if (clsData_Type.strDataType == "MUF")
                {
                    clsData_Type.strDataTitle = "MUF Data";
                    clsData_Type.strRtfTitle = "Live MUF ES Window" + STRING_THINGS.GetVb_CrLf;
                    clsData_Type.addOnForDat = "MUF";
                    clsData_Type.clrBgColour = Color.OldLace;
                    clsData_Type.clrTxtColour = Color.DarkBlue;
                    clsData_Type.oldname = "frmMUF.dat";
                    clsUSER_WINDOWS_DATA.boolMUF = true;
                    clsData_Type.tabname = "ES data";
                }
                else if (clsData_Type.strDataType == "HF")
                {
                    clsData_Type.strDataTitle = "HF Data";
                    clsData_Type.strRtfTitle = "Live MUF HF Window" + STRING_THINGS.GetVb_CrLf;
                    clsData_Type.addOnForDat = "HF";
                    clsData_Type.clrBgColour = Color.FromArgb(192, 255, 192);
                    clsData_Type.clrTxtColour = Color.Black;
                    clsData_Type.oldname = "frmHF.dat";
                    clsUSER_WINDOWS_DATA.boolHF = true;
                    clsData_Type.tabname = "HF data";

                }
                else if (clsData_Type.strDataType == "VHF")
                {
                    clsData_Type.strDataTitle = "VHF and Up Data";
                    clsData_Type.strRtfTitle = "Live MUF VHF and Up Window" + STRING_THINGS.GetVb_CrLf;
                    clsData_Type.addOnForDat = "VHF";
                    clsData_Type.clrBgColour = Color.BlanchedAlmond;
                    clsData_Type.clrTxtColour = Color.Black;
                    clsData_Type.oldname = "frmVHF.dat";
                    clsUSER_WINDOWS_DATA.boolVHF = true;
                    clsData_Type.tabname = "VHF+ data";
                }
                else if (clsData_Type.strDataType == "AU")
                {
                    clsData_Type.strDataTitle = "Aurora / Solar Data";
                    clsData_Type.strRtfTitle = "Aurora / Solar Data" + STRING_THINGS.GetVb_CrLf;
                    clsData_Type.addOnForDat = "AU";
                    clsData_Type.clrBgColour = Color.Gainsboro;
                    clsData_Type.clrTxtColour = Color.Black;
                    clsData_Type.oldname = "frmAurora.dat";
                    clsUSER_WINDOWS_DATA.boolAURORA = true;
                    clsData_Type.tabname = "AU data";
                }

                rtfDXC.BackColor = clsData_Type.clrBgColour;
                rtfDXC.ForeColor = clsData_Type.clrTxtColour;

                // The legacy file takes precedence; because Form_Fix deletes it after reading,
                // later opens fall through to Form_position_On_Open.
                if (File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + clsData_Type.oldname))
                {
                    Form_Fix(clsData_Type.oldname);
                }
                else
                {
                    clsFORM_THINGS.Form_position_On_Open(this, clsData_Type.addOnForDat, false);
                }

                this.Text = clsData_Type.strDataTitle;

                // Assigning Text replaces any content with the header line, the same header that
                // Clear Window restores.
                rtfDXC.Text = clsData_Type.strRtfTitle;

                // Writes back the feed's open flag set in the branch above.
                USER_THINGS.GetUserWindow = clsUSER_WINDOWS_DATA;

                clsFORM_THINGS.SET_FORM_WINDOW_BUFFER_FONT(rtfDXC, "notdxc");
            }
            catch (Exception ex)
            {
                // The log message includes the feed type, which is empty when AccessibleName was
                // not set.
                ERROR_THINGS err = new ERROR_THINGS();
                err.ERR_HND("frmData.LOAD_DATA_SETTINGS(" + clsData_Type.strDataType + " " + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// The legacy file holds groups of five ASCII lines: top, left, width, height and a state
        /// where 2 means maximized. The loop repeats per group, so the last group wins. A missing
        /// line reads as null, which Convert.ToInt32 turns into 0. A non-numeric line throws, the
        /// error is logged, and the file is then not deleted.
        /// </summary>
        private void Form_Fix(string oldname)
        {
            try
            {
                if (File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + oldname))
                {
                    StreamReader file = new StreamReader(File.OpenRead(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + oldname), Encoding.ASCII);

                    file.BaseStream.Seek(0, SeekOrigin.Begin);
                    while (file.Peek() > -1)
                    {
                        Top = Convert.ToInt32(file.ReadLine());
                        Left = Convert.ToInt32(file.ReadLine());
                        Width = Convert.ToInt32(file.ReadLine());
                        Height = Convert.ToInt32(file.ReadLine());
                        if (Convert.ToInt32(file.ReadLine()) == 2)
                        {
                            WindowState = FormWindowState.Maximized;
                        }

                        // A top edge below -1500 moves the window back to the screen origin (0,
                        // 0).
                        if (Top < -1500)
                        {
                            Top = 0;
                            Left = 0;
                        }
                    }

                    file.Close();
                    file = null;
                    // Deleting the file makes this migration run only once per feed.
                    File.Delete(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + oldname);
                }

            }
            catch (Exception ex)
            {
                ERROR_THINGS err = new ERROR_THINGS();
                err.ERR_HND("frmData.Form_Fix(" + this.Name + oldname + " - " + ex.ToString() + ")");
            }
        }
        /// <summary>
        /// FileOk fires only after the user confirms a name; SaveFile with just a path writes the
        /// box in RTF format.
        /// </summary>
        private void dlgSaveFile_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                rtfDXC.SaveFile(dlgSaveFile.FileName);
            }
            catch
            {
                // ignored
            }
        }
        /// <summary>
        /// Copies the text captured in ctxRFT_Menu_Opening, not the current selection.
        /// </summary>
        private void mnuCopy_Click(object sender, EventArgs e)
        {
            try
            {
                Clipboard.SetDataObject(strCopyText);
            }
            catch
            {
                // ignored
            }
        }
        /// <summary>
        /// Only opens the dialog; the write happens in dlgSaveFile_FileOk. The suggested name is
        /// the title, e.g. "HF Data", and the dialog's default extension rtf is added to it.
        /// </summary>
        private void mnuSave_Click(object sender, EventArgs e)
        {
            try
            {
                dlgSaveFile.FileName = clsData_Type.strDataTitle;
                dlgSaveFile.InitialDirectory = FILE_THINGS.clsFILE_PATHS.strBaseMufPath;
                dlgSaveFile.ShowDialog();
            }
            catch
            {
                // ignored
            }
        }
        /// <summary>
        /// Resets the box to the feed's header line rather than to empty.
        /// </summary>
        private void mnuClear_Click(object sender, EventArgs e)
        {
            try
            {
                rtfDXC.Text = clsData_Type.strRtfTitle;

            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// MUF feed handler. With chkMufFilter off, every line is shown. With it on, the DXC
        /// filters are loaded; if they apply to windows, a line is shown only when the band name
        /// from GET_FREQUENCY_BAND(orig_freq) occurs in strfreq (a substring search), otherwise it
        /// is shown. The branches for orig_freq up to 30 and above 30 run the same steps.
        /// </summary>
        private void data_pull_MUF_DATA(string data, Color clr, double orig_freq)
        {

            try
            {
                if (clsData_Type.strDataType == "MUF")
                {
                    if (ES_THINGS.clsES_OPTIONS.chkMufFilter == true)
                    {
                        if (orig_freq <= 30)
                        {
                            DXC_FILTER_OPTIONS.DXC_Filters clsDXC_FILTERS1 = DXC_FILTER_OPTIONS.GetDXC_Filters("DXC", DXC_FILTER_OPTIONS.mDXF1, true);

                            if (clsDXC_FILTERS1.boolApplyFiltersToWindows == true)
                            {
                                string strFREQUENCY_BAND = clsFilters_And_Prop.GET_FREQUENCY_BAND(orig_freq);

                                if (clsDXC_FILTERS1.strfreq.IndexOf(strFREQUENCY_BAND) > -1)
                                {
                                    // Invoke runs update_RTF on the UI thread and blocks this
                                    // caller until it returns; the argument order must match the
                                    // enableupdate_RTF delegate. clr is the colour the publisher
                                    // chose for this line.
                                    Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[] { rtfDXC, data, USER_THINGS.GetUserWindow.boolFormsAutoScroll, clr, STRING_THINGS.GetVb_CrLf, Color.DarkBlue, USER_THINGS.GetUserWindow.chkAntiFlicker, false });
                                }
                            }
                            else
                            {
                                Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[] { rtfDXC, data, USER_THINGS.GetUserWindow.boolFormsAutoScroll, clr, STRING_THINGS.GetVb_CrLf, Color.DarkBlue, USER_THINGS.GetUserWindow.chkAntiFlicker, false });
                            }
                        }
                        else
                        {
                            DXC_FILTER_OPTIONS.DXC_Filters clsDXC_FILTERS = DXC_FILTER_OPTIONS.GetDXC_Filters("DXC", DXC_FILTER_OPTIONS.mDXF1, true);

                            if (clsDXC_FILTERS.boolApplyFiltersToWindows == true)
                            {
                                string strFREQUENCY_BAND = clsFilters_And_Prop.GET_FREQUENCY_BAND(orig_freq);

                                if (clsDXC_FILTERS.strfreq.IndexOf(strFREQUENCY_BAND) > -1)
                                {
                                    Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[] { rtfDXC, data, USER_THINGS.GetUserWindow.boolFormsAutoScroll, clr, STRING_THINGS.GetVb_CrLf, Color.DarkBlue, USER_THINGS.GetUserWindow.chkAntiFlicker, false });
                                }
                            }
                            else
                            {
                                Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[] { rtfDXC, data, USER_THINGS.GetUserWindow.boolFormsAutoScroll, clr, STRING_THINGS.GetVb_CrLf, Color.DarkBlue, USER_THINGS.GetUserWindow.chkAntiFlicker, false });
                            }
                        }
                    }
                    else
                    {
                        Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[] { rtfDXC, data, USER_THINGS.GetUserWindow.boolFormsAutoScroll, clr, STRING_THINGS.GetVb_CrLf, Color.DarkBlue, USER_THINGS.GetUserWindow.chkAntiFlicker, false });
                    }
                }
            }
            catch (Exception ex)
            {
                ERROR_THINGS err = new ERROR_THINGS();
                err.ERR_HND("frmData.ctxRtfMenu_Popup(" + ex.ToString() + ")");
            }
        }


        /// <summary>
        /// Aurora handler: no filtering, and both colour arguments are black.
        /// </summary>
        private void data_pull_AU_DATA(string data)
        {
            try
            {
                if (clsData_Type.strDataType == "AU")
                {
                    Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[] { rtfDXC, data, USER_THINGS.GetUserWindow.boolFormsAutoScroll, Color.Black, STRING_THINGS.GetVb_CrLf, Color.Black, USER_THINGS.GetUserWindow.chkAntiFlicker, false });
                }
            }
            catch
            {
                // ignored
            }
        }
        /// <summary>
        /// HF handler: same pattern as the aurora handler, keyed on "HF".
        /// </summary>
        private void data_pull_HF_DATA(string data)
        {
            try
            {
                if (clsData_Type.strDataType == "HF")
                {
                    Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[] { rtfDXC, data, USER_THINGS.GetUserWindow.boolFormsAutoScroll, Color.Black, STRING_THINGS.GetVb_CrLf, Color.Black, USER_THINGS.GetUserWindow.chkAntiFlicker, false });
                }
            }
            catch
            {
                // ignored
            }
        }
        /// <summary>
        /// VHF handler: same pattern, keyed on "VHF".
        /// </summary>
        private void data_pull_VHF_DATA(string data)
        {
            try
            {
                if (clsData_Type.strDataType == "VHF")
                {
                    Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[] { rtfDXC, data, USER_THINGS.GetUserWindow.boolFormsAutoScroll, Color.Black, STRING_THINGS.GetVb_CrLf, Color.Black, USER_THINGS.GetUserWindow.chkAntiFlicker, false });
                }
            }
            catch
            {
                // ignored
            }
        }
        /// <summary>
        /// Rebuilds the lookup items each time the menu opens. A selection of 1 to 15 trimmed
        /// characters is treated as a possible callsign. If VALIDATE_CALLSIGN returns more than 2
        /// characters, the first item and separator are shown. If a DXCC country is found, the item
        /// gains a locator and distance line and the second item shows country, prefix, ITU and CQ
        /// zones and continent.
        /// </summary>
        private void ctxRFT_Menu_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                USER_THINGS.User_Details clsUserDetail = USER_THINGS.GetUserDetail;

                // Hidden and blanked first so items from an earlier lookup never carry over when
                // this selection fails a check.
                mnuDxcc1.Text = "";
                mnuDxcc2.Text = "";
                mnuDxcc1.Visible = false;
                mnuDxcc2.Visible = false;
                mnuDxcc3.Visible = false;

                mnuCopy.Enabled = false;

                if (rtfDXC.SelectedText.Trim().Length > 0)
                {
                    strCopyText = rtfDXC.SelectedText;
                    mnuCopy.Enabled = true;
                }
                else
                {
                    strCopyText = "";
                }

                if (strCopyText.Trim().Length > 0 & strCopyText.Trim().Length < 16)
                {
                    clsLiveMufCalcs clsLiveMufCalcs = new clsLiveMufCalcs();
                    DXCC_ETC clsDXCC_ETC = new DXCC_ETC();
                    CALL_LOCS clsCALL_LOCS = new CALL_LOCS();

                    // Carriage returns are removed so a selection ending at a line break still
                    // fits on one menu line.
                    mnuDxcc1.Text = clsSTRING_THINGS.REMOVE_CARRIAGE_RETURN(strCopyText).Trim();


                    string strDECODED_CALLSIGN = clsCALL_LOCS.VALIDATE_CALLSIGN(mnuDxcc1.Text, false, 0, true);

                    if (strDECODED_CALLSIGN.Length > 2)
                    {
                        mnuDxcc1.Visible = true;
                        mnuDxcc3.Visible = true;

                        DXCC_ETC.DXCC_INFO strDXCC_RESULT = default;
                        strDXCC_RESULT = clsDXCC_ETC.FIND_DXCC(strDECODED_CALLSIGN);

                        if (strDXCC_RESULT.CountryName.Length > 0)
                        {
                            mnuDxcc1.Text = "Call?: " + mnuDxcc1.Text;

                            // The DXCC entry's locator is checked here, before strLocator is
                            // overwritten on the next line, to keep it as a fallback.
                            string strCalc_LOCATOR_APPROX = clsLiveMufCalcs.CHECK_LOCATOR_SYNTAX(strDXCC_RESULT.strLocator);


                            // Prefers the callsign's own locator from Find_Locator over the
                            // country's approximate one.
                            strDXCC_RESULT.strLocator = clsLiveMufCalcs.CHECK_LOCATOR_SYNTAX(clsCALL_LOCS.Find_Locator(strDECODED_CALLSIGN));

                            double dblQRB = 0;
                            double dblQTF = 0;
                            double dblbearing = 0;
                            // Only a 6-character locator is used for distance; the own locator is
                            // tried first, then the DXCC fallback, marked "??" as approximate.
                            if (strDXCC_RESULT.strLocator.Length == 6)
                            {
                                clsLiveMufCalcs.WGS84_QRB_QTF(clsLiveMufCalcs.CALCULATE_LATITUDE(clsUserDetail.strLocator), clsLiveMufCalcs.CALCULATE_LONGITUDE(clsUserDetail.strLocator), clsLiveMufCalcs.CALCULATE_LATITUDE(strDXCC_RESULT.strLocator), clsLiveMufCalcs.CALCULATE_LONGITUDE(strDXCC_RESULT.strLocator), true, false, ref dblQRB, ref dblQTF, ref dblbearing);
                                ToolStripMenuItem argsender = mnuDxcc1;
                                // Convert.ToInt32 rounds to the nearest whole number with ties to
                                // even, so a QRB of 1234.5 km shows as 1234 and 1235.5 as 1236.
                                argsender.Text = argsender.Text + " in " + strDXCC_RESULT.strLocator + ", QRB = " + Convert.ToInt32(dblQRB).ToString() + "km, QTF = " + Convert.ToInt32(dblQTF).ToString();

                            }
                            else if (strCalc_LOCATOR_APPROX.Length == 6)
                            {
                                clsLiveMufCalcs.WGS84_QRB_QTF(clsLiveMufCalcs.CALCULATE_LATITUDE(clsUserDetail.strLocator), clsLiveMufCalcs.CALCULATE_LONGITUDE(clsUserDetail.strLocator), clsLiveMufCalcs.CALCULATE_LATITUDE(strCalc_LOCATOR_APPROX), clsLiveMufCalcs.CALCULATE_LONGITUDE(strCalc_LOCATOR_APPROX), true, false, ref dblQRB, ref dblQTF, ref dblbearing);
                                ToolStripMenuItem argsender1 = mnuDxcc1;
                                argsender1.Text = argsender1.Text + " in " + strCalc_LOCATOR_APPROX + "??" + ", QRB = " + Convert.ToInt32(dblQRB).ToString() + "km, QTF = " + Convert.ToInt32(dblQTF).ToString();

                            }


                            mnuDxcc2.Text = "DXCC: " + strDXCC_RESULT.CountryName + " (" + strDXCC_RESULT.FirstPrefix + "), ITU: " + strDXCC_RESULT.ITU_Zone + ", CQ: " + strDXCC_RESULT.CQ_Zone + ", Area: " + strDXCC_RESULT.continent;
                            mnuDxcc2.Visible = true;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                ERROR_THINGS err = new ERROR_THINGS();
                err.ERR_HND("frmData.ctxRtfMenu_Popup(" + ex.ToString() + ")");
            }
        }
        /// <summary>
        /// Used above to strip carriage returns from the selected text.
        /// </summary>
        private STRING_THINGS clsSTRING_THINGS = new STRING_THINGS();

        /// <summary>
        /// Forces a full repaint after each text change so appended lines show at once.
        /// </summary>
        private void rtfDXC_TextChanged(object sender, EventArgs e)
        {
            try
            {
                rtfDXC.Refresh();
            }
            catch (Exception ex)
            {
                ERROR_THINGS err = new ERROR_THINGS();
                err.ERR_HND("frmData.rtfDXC_TextChanged(Redraw:  " + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Hiding and re-showing the box makes it redraw entirely, as a manual fallback when the
        /// display is out of date.
        /// </summary>
        private void mnuRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                rtfDXC.Visible = false;
                rtfDXC.Visible = true;
            }
            catch (Exception ex)
            {
                ERROR_THINGS err = new ERROR_THINGS();
                err.ERR_HND("frmData.mnuRefreshRTF_Click(Refresh:  " + ex.ToString() + ")");
            }
        }
    }
}
