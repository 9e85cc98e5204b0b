/*
 * Edits the astro map settings of one map type, keyed by strMapType, which Load derives from the
 * window title. Load fills the drop-down lists with numeric ranges, wires handlers to labels and
 * buttons found by name, fetches the settings object through SHARED_MAPPING.GetName and copies its
 * values into the controls. Save compares the drawing-related fields to decide whether a redraw is
 * needed, copies every control back into the same object, then hands off to a background thread.
 * That thread stores and saves the settings, raises the change notice and reports back through
 * Invoke. Folder buttons and path labels find their target text box by the name held in their
 * AccessibleDescription.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using static Live_MUF.clsMapping;

namespace Live_MUF
{
    public partial class frmMapAstro : Form
    {
        /// <summary>
        /// The event handlers are attached before InitializeComponent; Load and Activated only fire
        /// once the form is shown, so all controls exist by then.
        /// </summary>
        public frmMapAstro()
        {
            Load += new EventHandler(frmMapAstro_Load);
            Activated += new EventHandler(frmMapAstro_Activated);
            FormClosing += new FormClosingEventHandler(frmMapAstro_FormClosing);
            InitializeComponent();
        }

        /// <summary>
        /// Saves the window position and removes the form from the tabbed-form list, using the same
        /// handle string that Load registered it under.
        /// </summary>
        private void frmMapAstro_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                clsFORM_THINGS.Form_position_On_Close(this, "", false);
                clsFORM_THINGS.REMOVE_TABBED_FORM(Handle.ToString());
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("frmMapAstro_FormClosing(" + ex.ToString() + ")");
            }
        }
        /// <summary>
        /// Brings this form's entry forward in the tabbed-form list, matched by the window handle
        /// string.
        /// </summary>
        private void frmMapAstro_Activated(object sender, EventArgs e)
        {
            try { clsFORM_THINGS.FOCUS_TABBED_FORM(this.Handle.ToString()); }
            catch (Exception ex) { clsERR.ERR_HND("frmMapAstro_Activated(" + ex.ToString() + ")"); }
        }

        /// <summary>
        /// Settings object fetched in Load and edited in place by Save and Defaults. It is null
        /// until Load reaches GetName, and Defaults writes to it directly.
        /// </summary>
        clsMapping.MUF_MAPPING clsSaveMapSettings;
        /// <summary>
        /// Set on the UI thread in cmdSave_Click before the saver thread starts. That thread then
        /// reads it to tell listeners whether the map must be redrawn.
        /// </summary>
        bool myLocalRedraw;

        STRING_THINGS clsSTRING_THINGS = new STRING_THINGS();
        FORM_THINGS clsFORM_THINGS = new FORM_THINGS();
        APP_THINGS clsAPP_THINGS = new APP_THINGS();
        ADO_SQL_STRING clsADO_SQL_STRING = new ADO_SQL_STRING();
        ERROR_THINGS clsERR = new ERROR_THINGS();
        clsLiveMufCalcs clsMUF_CALCS = new clsLiveMufCalcs();
        FILE_THINGS clsFILE_THINGS = new FILE_THINGS();

        string MyHeader = "";
        string myHandle = "";
        /// <summary>
        /// Key under which the settings are fetched and stored. Load replaces it with the title, so
        /// this value remains only if that step throws first.
        /// </summary>
        string strMapType = "GENERIC MAP 5 SETTINGS";

        private void my_form_handlers()
        {
        }
        private void frmMapAstro_Load(System.Object sender, System.EventArgs e)
        {
            try
            {
                my_form_handlers();
                try
                {
                    MyHeader = Text;
                    myHandle = this.Handle.ToString();
                    clsFORM_THINGS.ADD_TABBED_FORM(this.Handle.ToString(), this.Text);
                    // Replace is case-sensitive. Only an upper-case "ASTRO" in the title is
                    // swapped, and the saver thread reverses this swap for the status text.
                    strMapType = Text.Replace("ASTRO", "GENERIC MAP");
                }
                catch
                {
                }

                int i;
                int x;
                int y;
                // Colour swatch labels (names containing LBLMAPPING) open the colour dialog on
                // click. The path labels (LBLASTROFILE, including the three SQL table labels)
                // clear their box on double-click. Only direct children of the form are scanned,
                // and the type name must be exactly Label.
                for (i = 0; i <= Controls.Count - 1; i++)
                {
                    if ((Controls[i].GetType().Name == "Label") & (Controls[i].Name.ToUpper().IndexOf("LBLMAPPING") > -1))
                    {
                        ((Label)Controls[i]).Click += new EventHandler(lblColourstuff_Click);
                    }
                    if ((Controls[i].GetType().Name == "Label") & (Controls[i].Name.ToUpper().IndexOf("LBLASTROFILE") > -1))
                    {
                        ((Label)Controls[i]).DoubleClick += new EventHandler(FilePath_DoubleClick);
                    }

                }
                // Each "..." button whose name contains CMDFOLDER opens the file dialog for the
                // text box named in its AccessibleDescription.
                for (i = 0; i <= Controls.Count - 1; i++)
                {
                    if ((Controls[i].GetType().Name == "Button") & (Controls[i].Name.ToUpper().IndexOf("CMDFOLDER") > -1))
                    {
                        ((Button)Controls[i]).Click += new EventHandler(cmdOpenFile_Click);
                    }
                }
                // Map sizes start at 200 to 900 in steps of 100. The loop below then appends 1000,
                // 1500, 2000 … 7500, 8000, because y = 1..8 adds y*1000 and y = 1..7 also adds
                // y*1000+500.
                for (x = 200; x <= 900; x += 100)
                {
                    intMapSizeLimit.Items.Add(x.ToString());
                }
                // One pass over -90..1440 fills four lists. Magnitude gets -20..240, draw
                // elevation gets -90..89, azimuth offset gets 0..359 and redraw seconds get
                // 1..1440.
                for (y = -90; y <= 1440; y++)
                {
                    if (y > -21 & y < 241)
                    {
                        asMag.Items.Add(y.ToString());
                    }
                    if (y < 90)
                    {
                        intDrawDistance.Items.Add(y.ToString());
                    }
                    if (y > -1)
                    {
                        if (y < 360)
                        {
                            asAzOffset.Items.Add(y.ToString());
                        }
                        if (y > 0)
                        {
                            cboMapRedrawTime.Items.Add(y.ToString());
                            if (y < 9)
                            {
                                intMapSizeLimit.Items.Add((y * 1000).ToString());
                                if (y < 8)
                                {
                                    intMapSizeLimit.Items.Add((y * 1000 + 500).ToString());
                                }
                            }
                        }
                    }
                }


                // The same call is made again on the saver thread, with the edited object and
                // false, to store the result.
                clsSaveMapSettings = SHARED_MAPPING.GetName(strMapType, SHARED_MAPPING.cMpNl, true);
                // Colours are kept as HTML colour strings. Save turns the swatch colours back with
                // ColorTranslator.ToHtml, and those strings are what the redraw checks compare.
                lblMappingLineAzColour.BackColor = ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingLineAzColour);
                lblMappingTextAzColour.BackColor = ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingTextAzColour);
                lblMappingTextasObj.BackColor = ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingTextasObj);
                lblMappingLineasCons.BackColor = ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingLineasCons);
                lblMappingTextasCons.BackColor = ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingTextasCons);
                lblMappingBackgroundColour.BackColor = ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingBackgroundColour);
                chkDrawRadials1.Checked = clsSaveMapSettings.chkDrawRadials1;
                lblMappingLineRad1Colour.BackColor = ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingLineRad1Colour);
                cboAzimuthSpacing.Text = clsSaveMapSettings.cboAzimuthSpacing.ToString();
                chkDrawAzimuth.Checked = clsSaveMapSettings.chkDrawAzimuth;
                chkDrawAzimuthText.Checked = clsSaveMapSettings.chkDrawAzimuthText;
                strCentreLoc.Text = clsSaveMapSettings.strCentreLoc;
                // The stored draw distance becomes an elevation in degrees, with 20038 standing
                // for 180 degrees. For example, 10019 gives 90 - 90 = 0, and 0 gives 90, which is
                // clamped to 89 because the list stops at 89.
                int u = System.Convert.ToInt32(90d - clsSaveMapSettings.intDrawDistance * 180d / 20038d);
                if (u == 90)
                {
                    u = 89;
                }
                intDrawDistance.Text = u.ToString();
                // The offset is stored as 360 minus the shown value. Stored 90 shows 270, and
                // stored 0 gives "360", which becomes "0". Save applies the inverse.
                asAzOffset.Text = (360 - clsSaveMapSettings.asAzOffset).ToString().Replace("360", "0");
                asAutoDraw.Checked = clsSaveMapSettings.asAutoDraw;
                cboMapRedrawTime.Text = clsSaveMapSettings.cboMapRedrawTime.ToString();
                asMag.Text = clsSaveMapSettings.asMag.ToString();
                asPlanetDraw.Checked = clsSaveMapSettings.asPlanetDraw;
                asPlanetLabel.Checked = clsSaveMapSettings.asPlanetLabel;
                asNoiseDraw.Checked = clsSaveMapSettings.asNoiseDraw;
                asNoiseLabel.Checked = clsSaveMapSettings.asNoiseLabel;
                asConstDraw.Checked = clsSaveMapSettings.asConstDraw;
                asConstLabel.Checked = clsSaveMapSettings.asConstLabel;
                asFile1Draw.Checked = clsSaveMapSettings.asFile1Draw;
                asFile1Label.Checked = clsSaveMapSettings.asFile1Label;
                asFile1Path.Text = clsSaveMapSettings.asFile1Path;
                asFile2Draw.Checked = clsSaveMapSettings.asFile2Draw;
                asFile2Label.Checked = clsSaveMapSettings.asFile2Label;
                asFile2Path.Text = clsSaveMapSettings.asFile2Path;
                asFile3Draw.Checked = clsSaveMapSettings.asFile3Draw;
                asFile3Label.Checked = clsSaveMapSettings.asFile3Label;
                asFile3Path.Text = clsSaveMapSettings.asFile3Path;

                asSQL1draw.Checked = clsSaveMapSettings.asSQL1Draw;
                asSQL1label.Checked = clsSaveMapSettings.asSQL1Label;
                asSQL1Path.Text = clsSaveMapSettings.asSQL1Path;
                asSQL2draw.Checked = clsSaveMapSettings.asSQL2Draw;
                asSQL2label.Checked = clsSaveMapSettings.asSQL2Label;
                asSQL2Path.Text = clsSaveMapSettings.asSQL2Path;
                asSQL3draw.Checked = clsSaveMapSettings.asSQL3Draw;
                asSQL3label.Checked = clsSaveMapSettings.asSQL3Label;
                asSQL3Path.Text = clsSaveMapSettings.asSQL3Path;

                intMapSizeLimit.Text = clsSaveMapSettings.intMapSizeLimit.ToString();
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("frmMapAstro_Load(" + ex.ToString() + ")");
            }



        }

        private void cmd_exit_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("frmMapAstro.cmd_exit_Click(" + ex.ToString() + ")");
            }
        }


        /// <summary>
        /// The sender is the swatch that was clicked. Cancelling the dialog leaves its colour as it
        /// was, and Save later reads the swatch BackColor as the stored colour.
        /// </summary>
        private void lblColourstuff_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                Label th = (Label)sender;
                if (dlgColours.ShowDialog() == DialogResult.OK)
                {
                    th.BackColor = dlgColours.Color;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Name of the text box the open dialog fills. cmdOpenFile_Click sets it and
        /// dlgOpenFile_FileOk reads it, so it must be set before the dialog is shown.
        /// </summary>
        string myFdr;
        private void cmdOpenFile_Click(object sender, EventArgs e)
        {
            try
            {
                // The button's AccessibleDescription holds the target text box name, for example
                // asFile1Path.
                myFdr = ((Button)sender).AccessibleDescription;


                try
                {
                    // Controls looks the box up by name. If no box has that name, the lookup gives
                    // null and the resulting exception is swallowed here, so the dialog still
                    // opens.
                    string mypath = ((TextBox)Controls[myFdr]).Text;
                    // A blank path leaves the dialog's previous folder and file name in place.
                    // Otherwise the dialog starts in the file's folder with the file preselected.
                    if (mypath.Trim().Length > 0)
                    {
                        dlgOpenFile.InitialDirectory = clsFILE_THINGS.GET_FILE_PATH(mypath);
                        dlgOpenFile.FileName = clsFILE_THINGS.GET_FILE_NAME(mypath);
                    }
                }
                catch
                {
                }
                // The result is ignored here, because the FileOk handler writes the chosen path.
                dlgOpenFile.ShowDialog();
            }
            catch
            {
            }
        }


        /// <summary>
        /// Runs only when the user accepts a file, copying the full path into the box recorded in
        /// myFdr.
        /// </summary>
        private void dlgOpenFile_FileOk(System.Object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                ((TextBox)Controls[myFdr]).Text = dlgOpenFile.FileName;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Clears the text box named by the label's AccessibleDescription. For the SQL table
        /// labels, this clears the table name.
        /// </summary>
        private void FilePath_DoubleClick(System.Object sender, System.EventArgs e)
        {
            try
            {
                ((TextBox)Controls[((Label)sender).AccessibleDescription]).Text = "";
            }
            catch
            {
            }
        }

        /// <summary>
        /// First decides whether a redraw is needed, then copies every control into the settings
        /// object. Only colour, azimuth, radial, locator, elevation, offset and map size changes
        /// set the redraw flag; planet, noise, constellation, file, magnitude and timing changes do
        /// not.
        /// </summary>
        private void cmdSave_Click(System.Object sender, System.EventArgs e)
        {

            try
            {
                // The flag is reset on each Save, so it reflects only the changes in this click.
                myLocalRedraw = false;
                //check if redraw is needed to show setting changes
                if (clsSaveMapSettings.lblMappingLineAzColour != ColorTranslator.ToHtml(lblMappingLineAzColour.BackColor))
                {
                    myLocalRedraw = true;
                }
                if (clsSaveMapSettings.lblMappingTextAzColour != ColorTranslator.ToHtml(lblMappingTextAzColour.BackColor))
                {
                    myLocalRedraw = true;
                }
                if (clsSaveMapSettings.lblMappingBackgroundColour != ColorTranslator.ToHtml(lblMappingBackgroundColour.BackColor))
                {
                    myLocalRedraw = true;
                }
                if (clsSaveMapSettings.chkDrawAzimuth != chkDrawAzimuth.Checked)
                {
                    myLocalRedraw = true;
                }
                if (clsSaveMapSettings.chkDrawAzimuthText != chkDrawAzimuthText.Checked)
                {
                    myLocalRedraw = true;
                }
                // This conversion and the ones below throw on empty or non-numeric text, which
                // lands in the catch at the end. Fields already copied before the throw remain in
                // the object, and the saver thread is not started.
                if (clsSaveMapSettings.cboAzimuthSpacing != System.Convert.ToInt32(cboAzimuthSpacing.Text))
                {
                    myLocalRedraw = true;
                }

                if (clsSaveMapSettings.chkDrawRadials1 != chkDrawRadials1.Checked)
                {
                    myLocalRedraw = true;
                }
                if (clsSaveMapSettings.lblMappingLineRad1Colour != ColorTranslator.ToHtml(lblMappingLineRad1Colour.BackColor))
                {
                    myLocalRedraw = true;
                }

                // The locator is normalised by CHECK_LOCATOR_SYNTAX before comparing, so case or
                // format differences do not by themselves trigger a redraw.
                if (clsSaveMapSettings.strCentreLoc != clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(strCentreLoc.Text))
                {
                    myLocalRedraw = true;
                }
                // This is the inverse of the Load conversion. Shown 0 gives 90/180*20038 = 10019.
                // Shown 89 gives 111.32, rounded to 111, which Load turns back into 89.
                if (clsSaveMapSettings.intDrawDistance != System.Convert.ToInt32(((90d - System.Convert.ToInt32(intDrawDistance.Text)) / 180d * 20038d)))
                {
                    myLocalRedraw = true;
                }
                // Shown 0 gives 360, which is folded to 0. Shown 270 gives a stored 90.
                int myAzOffset = 360 - System.Convert.ToInt32(asAzOffset.Text);
                if (myAzOffset == 360)
                {
                    myAzOffset = 0;
                }
                if (clsSaveMapSettings.asAzOffset != myAzOffset)
                {
                    myLocalRedraw = true;
                }
                if (clsSaveMapSettings.intMapSizeLimit != System.Convert.ToInt32(intMapSizeLimit.Text))
                {
                    myLocalRedraw = true;
                }

                clsSaveMapSettings.lblMappingLineAzColour = ColorTranslator.ToHtml(lblMappingLineAzColour.BackColor);
                clsSaveMapSettings.lblMappingTextAzColour = ColorTranslator.ToHtml(lblMappingTextAzColour.BackColor);
                clsSaveMapSettings.lblMappingTextasObj = ColorTranslator.ToHtml(lblMappingTextasObj.BackColor);
                clsSaveMapSettings.lblMappingTextasCons = ColorTranslator.ToHtml(lblMappingTextasCons.BackColor);
                clsSaveMapSettings.lblMappingLineasCons = ColorTranslator.ToHtml(lblMappingLineasCons.BackColor);
                clsSaveMapSettings.lblMappingBackgroundColour = ColorTranslator.ToHtml(lblMappingBackgroundColour.BackColor);
                clsSaveMapSettings.chkDrawRadials1 = chkDrawRadials1.Checked;
                // Radial 1 distance is always written as 10019, the same value the elevation
                // conversion yields for 0 degrees.
                clsSaveMapSettings.txtRadialQrb1 = 10019;
                clsSaveMapSettings.lblMappingLineRad1Colour = ColorTranslator.ToHtml(lblMappingLineRad1Colour.BackColor);
                clsSaveMapSettings.cboAzimuthSpacing = System.Convert.ToInt32(cboAzimuthSpacing.Text);
                clsSaveMapSettings.chkDrawAzimuth = chkDrawAzimuth.Checked;
                clsSaveMapSettings.chkDrawAzimuthText = chkDrawAzimuthText.Checked;

                clsSaveMapSettings.asPlanetDraw = asPlanetDraw.Checked;
                clsSaveMapSettings.asPlanetLabel = asPlanetLabel.Checked;
                clsSaveMapSettings.asNoiseDraw = asNoiseDraw.Checked;
                clsSaveMapSettings.asNoiseLabel = asNoiseLabel.Checked;
                clsSaveMapSettings.asConstDraw = asConstDraw.Checked;
                clsSaveMapSettings.asConstLabel = asConstLabel.Checked;
                clsSaveMapSettings.asFile1Draw = asFile1Draw.Checked;
                clsSaveMapSettings.asFile1Label = asFile1Label.Checked;
                clsSaveMapSettings.asFile2Draw = asFile2Draw.Checked;
                clsSaveMapSettings.asFile2Label = asFile2Label.Checked;
                clsSaveMapSettings.asFile3Draw = asFile3Draw.Checked;
                clsSaveMapSettings.asFile3Label = asFile3Label.Checked;

                clsSaveMapSettings.asSQL1Draw = asSQL1draw.Checked;
                clsSaveMapSettings.asSQL1Label = asSQL1label.Checked;
                clsSaveMapSettings.asSQL1Path = asSQL1Path.Text.Trim();
                clsSaveMapSettings.asSQL2Draw = asSQL2draw.Checked;
                clsSaveMapSettings.asSQL2Label = asSQL2label.Checked;
                clsSaveMapSettings.asSQL2Path = asSQL2Path.Text.Trim();
                clsSaveMapSettings.asSQL3Draw = asSQL3draw.Checked;
                clsSaveMapSettings.asSQL3Label = asSQL3label.Checked;
                clsSaveMapSettings.asSQL3Path = asSQL3Path.Text.Trim();



                // A new locator is kept only when its normalised form is longer than 4 characters.
                // Shorter input leaves the previous locator in the object.
                if (clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(strCentreLoc.Text).Length > 4)
                {
                    if (clsSaveMapSettings.strCentreLoc != clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(strCentreLoc.Text))
                    {
                        clsSaveMapSettings.strCentreLoc = clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(strCentreLoc.Text);
                    }
                }
                clsSaveMapSettings.intDrawDistance = System.Convert.ToInt32(((90d - System.Convert.ToInt32(intDrawDistance.Text)) / 180d * 20038d));
                clsSaveMapSettings.asAzOffset = myAzOffset;
                // Save always clears this, so a true set by Defaults does not survive a later
                // Save.
                clsSaveMapSettings.chkForceHomeLoc = false;
                clsSaveMapSettings.asAutoDraw = asAutoDraw.Checked;
                clsSaveMapSettings.cboMapRedrawTime = System.Convert.ToInt32(cboMapRedrawTime.Text);
                clsSaveMapSettings.asMag = System.Convert.ToInt32(asMag.Text);
                clsSaveMapSettings.asFile1Path = asFile1Path.Text.Trim();
                clsSaveMapSettings.asFile2Path = asFile2Path.Text.Trim();
                clsSaveMapSettings.asFile3Path = asFile3Path.Text.Trim();
                clsSaveMapSettings.intMapSizeLimit = System.Convert.ToInt32(intMapSizeLimit.Text);

                // The busy cursor and disabled button are undone by the saver thread's Invoke
                // calls once its earlier steps finish.
                Cursor = Cursors.AppStarting;
                cmdSave.Enabled = false;
                LOCAL_SAVER_STARTER();
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("frmMapAstro_cmdSave_Click(" + ex.ToString() + ")");
                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Saving runs on a background thread so the form stays responsive. IsBackground means the
        /// thread does not keep the process alive on exit, and its priority comes from the app's
        /// priority setting.
        /// </summary>
        private void LOCAL_SAVER_STARTER()
        {
            try
            {
                System.Threading.Thread x = new System.Threading.Thread(LOCAL_SAVER_THREAD);
                x.Priority = APP_THINGS.GetPriority("APP", System.Threading.ThreadPriority.Normal, true);
                x.IsBackground = true;
                x.Start();
                x = null;
            }
            catch (Exception ex)
            {
                ERROR_THINGS myERR = new ERROR_THINGS();
                myERR.ERR_HND("frmMapSettings.LOCAL_SAVER_STARTER(" + ex.ToString() + ")");
            }
        }
        /// <summary>
        /// LOAD_BINS runs first because it takes the settings object by ref. The object is then
        /// stored under strMapType, written out by SETTINGS_SAVER, and announced with the redraw
        /// flag.
        /// </summary>
        private void LOCAL_SAVER_THREAD()
        {
            try
            {
                ASTRO_MAPPING loc = new ASTRO_MAPPING();
                loc.LOAD_BINS(ref clsSaveMapSettings);
                SHARED_MAPPING.GetName(strMapType, clsSaveMapSettings, false);
                CLOSE_APP Closer = new CLOSE_APP();
                Closer.SETTINGS_SAVER(false, false);
                publish_data.Raise_mapSettings(true, myLocalRedraw, strMapType);
                // Controls belong to the UI thread, so the status text, cursor and button are
                // updated through Invoke. The status shows the map type with "GENERIC MAP" turned
                // back into "ASTRO" and the UTC time as HH:mm.
                Invoke(new FORM_THINGS.enableupdate_Label_text(clsFORM_THINGS.update_Label_text), lblSettingSaved, strMapType.Replace("GENERIC MAP", "ASTRO") + " settings saved (" + STRING_THINGS.DATE_TO_STR(DateTime.UtcNow, "HH:mm") + "z)");
                Invoke(new FORM_THINGS.enableupdate_cursor(clsFORM_THINGS.update_Cursor), this, Cursors.Default);
                Invoke(new FORM_THINGS.enableupdate_Cmd_enable(clsFORM_THINGS.update_Cmd_enable), cmdSave, true);
            }
            catch (Exception ex)
            {
                ERROR_THINGS myERR = new ERROR_THINGS();
                myERR.ERR_HND("frmMapAstro.LOCAL_SAVER_THREAD(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Resets the controls only; nothing is stored until Save. Several hidden fields are
        /// written straight into the settings object instead, because no control on this form shows
        /// them.
        /// </summary>
        private void cmdDefaults_Click(object sender, EventArgs e)
        {
            cboAzimuthSpacing.Text = "45";
            chkDrawAzimuth.Checked = true;
            chkDrawAzimuthText.Checked = true;
            lblMappingBackgroundColour.BackColor = Color.Black;
            lblMappingLineAzColour.BackColor = ColorTranslator.FromHtml("#408080");
            lblMappingTextAzColour.BackColor = Color.LightYellow;
            lblMappingLineRad1Colour.BackColor = ColorTranslator.FromHtml("#408080");
            lblMappingLineasCons.BackColor = Color.LightYellow;
            lblMappingTextasObj.BackColor = Color.LightYellow;
            chkDrawRadials1.Checked = true;
            clsSaveMapSettings.chkDrawRadials2 = false;
            clsSaveMapSettings.chkForceHomeLoc = true;
            clsSaveMapSettings.chkDoGreyFootprint = false;
            clsSaveMapSettings.chkDoGreyline = false;
            // This locator goes into the object, not the text box. Save afterwards replaces it
            // with the text box value when that value normalises to more than 4 characters.
            clsSaveMapSettings.strCentreLoc = USER_THINGS.GetUserDetail.strLocator;
            clsSaveMapSettings.txtRadialQrb1 = 10019;
            // 10019 and the shown elevation "0" describe the same setting, so Save's conversion
            // stores the same value again.
            clsSaveMapSettings.intDrawDistance = 10019;
            intDrawDistance.Text = "0";
            asAutoDraw.Checked = false;
            cboMapRedrawTime.Text = "60";
            // 40 in the magnitude list; the tooltip states the true magnitude is this value
            // divided by 10.
            asMag.Text = "40";
            asPlanetDraw.Checked = true;
            asPlanetLabel.Checked = false;
            asNoiseDraw.Checked = false;
            asNoiseLabel.Checked = false;
            asConstDraw.Checked = false;
            asConstLabel.Checked = false;
            asFile1Draw.Checked = false;
            asFile1Label.Checked = false;
            asFile1Path.Text = "";
            asFile2Draw.Checked = false;
            asFile2Label.Checked = false;
            asFile2Path.Text = "";
            asFile3Draw.Checked = false;
            asFile3Label.Checked = false;
            asFile3Path.Text = "";
            intMapSizeLimit.Text = "1000";
            asSQL1draw.Checked = false;
            asSQL1label.Checked = false;
            asSQL1Path.Text = "";
            asSQL2draw.Checked = false;
            asSQL2label.Checked = false;
            asSQL2Path.Text = "";
            asSQL3draw.Checked = false;
            asSQL3label.Checked = false;
            asSQL3Path.Text = "";

        }

        /// <summary>
        /// Double-clicking the locator label copies the user's own locator into the centre box;
        /// errors are ignored.
        /// </summary>
        private void lblLoc_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                strCentreLoc.Text = USER_THINGS.GetUserDetail.strLocator;
            }
            catch
            {
            }

        }
    }
}
