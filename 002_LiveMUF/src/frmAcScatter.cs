/*
 * Shows aircraft records pushed by the AcScatter feed in a grid, and holds the astronomy plotting
 * code for the Sun, Moon, planets, radio noise sources and objects read from a user file. On load
 * the form subscribes to publish_data.AC_DATA, restores seventeen settings lines from astronav.dat
 * into fields and controls, builds arrAstro and draws the azimuth/elevation background. On close
 * it saves the settings back, unsubscribes and sets AcScatter.ACstop. Aircraft lines arrive on the
 * feed's thread and are queued to the UI thread, where each one inserts or replaces a row of
 * dtAcScatter keyed by ac_id. THREAD_ASTRO turns arrAstro into grid rows, a summary text and a
 * transparent star bitmap, and hands them to POPULATE_DATAGRID through Invoke; several handlers
 * refuse to rebuild arrAstro while thrAstro is alive.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Live_MUF
{
    public partial class frmAcScatter : Form
    {
        #region Classes
        /// <summary>
        /// Shared helper used for tabbed-form registration, saving and restoring the form position,
        /// binding tables to the grid and re-enabling the Calculate button.
        /// </summary>
        private readonly FORM_THINGS clsFORM_THINGS = new FORM_THINGS();
        private readonly ERROR_THINGS clsERR = new ERROR_THINGS();
        /// <summary>
        /// Used by txtObs1_TextChanged to check the locator and turn it into rLat and rLon;
        /// THREAD_ASTRO declares a local variable of the same name and type that hides this field
        /// inside that method.
        /// </summary>
        private readonly clsLiveMufCalcs clsMUF_CALCS = new clsLiveMufCalcs();
        private readonly ADO_SQL_STRING clsADO_SQL_STRING = new ADO_SQL_STRING();
        private readonly FILE_THINGS clsFILE_THINGS = new FILE_THINGS();
        private readonly STRING_THINGS clsSTRING_THINGS = new STRING_THINGS();
        #endregion
        #region Variables
        /// <summary>
        /// Rows of six strings: index, name, RA text, Dec text, magnitude and hex colour.
        /// LOAD_ASTRO_OBJECTS rebuilds it and THREAD_ASTRO reads it. An RA of exactly 11 characters
        /// and a Dec of exactly 12 make THREAD_ASTRO use those coordinates; otherwise column 0 is
        /// passed on as the built-in body number.
        /// </summary>
        private string[,] arrAstro;
        /// <summary>
        /// The object-list and file handlers test this: when it is non-null and still alive they
        /// leave the flags and arrAstro unchanged, so the list is not swapped while a calculation
        /// is reading it.
        /// </summary>
        private System.Threading.Thread thrAstro;
        private string strDate;
        /// <summary>
        /// Observer locators for THREAD_ASTRO. An empty locator is skipped, so with loc2 empty only
        /// one set of positions is computed per object.
        /// </summary>
        private string loc1, loc2;
        /// <summary>
        /// Mirrors of checkbox states that the handlers keep in step and SAVE_SETTINGS writes out.
        /// </summary>
        private bool bTest, bfilestore, bAuto, bfileDisplay, bImageDisplay;
        private bool bPlanets = true, bNoiseSources = true;
        private string sfilename = "";
        /// <summary>
        /// True while the form loads, so the SizeChanged events raised by layout and by restoring
        /// settings do not draw the background before the settings are known.
        /// </summary>
        private bool blnPause;
        /// <summary>
        /// Pixel size THREAD_ASTRO uses for position mapping; the star bitmap itself is these
        /// values divided by iZoom.
        /// </summary>
        private int iHt = 1, iWdh = 1;
        private SOLAR clsSOLAR = new SOLAR();
        /// <summary>
        /// 1 shows the full 0..360 azimuth by -90..+90 elevation view, 2 shows half of it;
        /// LOAD_SETTINGS turns any stored value other than 2 into 1.
        /// </summary>
        private int iZoom = 1;
        private bool bLabelImage;
        private bool bShowAzRa;
        /// <summary>
        /// Azimuth drawn at the left edge of the image, taken from cboStartPos, which offers 0 to
        /// 315 in steps of 45.
        /// </summary>
        private int intDegStart;
        /// <summary>
        /// Observer 1 position for the mouse readout, set by txtObs1_TextChanged. Both zero means
        /// no valid locator, and the RA/Dec readout is skipped. The values are in radians, as
        /// THREAD_ASTRO turns the same calculation's result into degrees by multiplying with
        /// 180/pi.
        /// </summary>
        private double rLat, rLon;
        /// <summary>
        /// Magnitude limit times ten: 220 is 22.0, the top of the cboMag list. THREAD_ASTRO keeps
        /// objects whose magnitude is at most intMag/10.
        /// </summary>
        private int intMag = 220;
        private bool seeGrid = true;
        #endregion

        /// <summary>
        /// Signature used to marshal THREAD_ASTRO's table, summary text, row count and bitmap to
        /// the UI thread.
        /// </summary>
        private delegate void enableupdate_DATAGRID(DataTable dt, string strData, int recordcount, Bitmap bm);

        #region Functions and subs

        /// <summary>
        /// The handlers are attached before InitializeComponent; they only run once the form is
        /// shown or closed, after the controls exist.
        /// </summary>
        public frmAcScatter()
        {
            Load += frmAcScatter_Load;
            FormClosing += frmAcScatter_FormClosing;
            Activated += frmAcScatter_Activated;
            InitializeComponent();
        }

        /// <summary>
        /// Tells the tab manager that the form with this window handle has focus; any failure is
        /// ignored.
        /// </summary>
        private void frmAcScatter_Activated(object sender, EventArgs e)
        {
            try
            {
                clsFORM_THINGS.FOCUS_TABBED_FORM((Handle).ToString());
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// The settings are saved in their own try block so a failure there still lets the form
        /// unsubscribe from the feed. Unsubscribing first stops new lines being queued to a closing
        /// form, ACstop asks the aircraft process to stop, and the tab entry is removed last.
        /// </summary>
        private void frmAcScatter_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            try
            {
                try
                {
                    SAVE_SETTINGS();
                    clsFORM_THINGS.Form_position_On_Close(this, "", false);
                }
                catch (Exception ex)
                {
                }

                publish_data.AC_DATA -= data_pull_AC_DATA;
                AcScatter.ACstop = true;
                clsFORM_THINGS.REMOVE_TABBED_FORM((Handle).ToString());
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Fills the two combo lists, sets defaults, then overrides them from astronav.dat and
        /// copies the results into the controls. The file is read by line position, so its line
        /// order must match SAVE_SETTINGS.
        /// </summary>
        private void LOAD_SETTINGS()
        {
            try
            {
                int i;
                // Eight entries: 0, 45, 90 through 315.
                for (i = 0; i <= 359; i += 45)      // 45 degree intervals
                    cboStartPos.Items.Add(i.ToString());
                // 241 entries from -20 to 220, in tenths of a magnitude.
                for (i = -20; i <= 220; i += 1)     // -2.0 up to 22.0 mag
                    cboMag.Items.Add(i.ToString());
                strDate = clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow, "-", " ", ":", true);
                loc1 = USER_THINGS.GetUserDetail.strLocator;
                loc2 = "";
                var filename = FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "astronav.dat";
                if (File.Exists(filename))
                {
                    var data = default(string[]);
                    data = File.ReadAllLines(filename);
                    // Each line index maps to one setting. An empty line keeps the default. A
                    // value that fails to convert throws straight to the catch, which skips the
                    // remaining lines and the copying into the controls below.
                    for (i = 0; i <= data.GetUpperBound(0); i++)
                    {
                        if (data[i].Length > 0)
                        {
                            switch (i)
                            {
                                case 0:
                                    {
                                        bPlanets = Convert.ToBoolean(data[i]);
                                        break;
                                    }
                                case 1:
                                    {
                                        bNoiseSources = Convert.ToBoolean(data[i]);
                                        break;
                                    }
                                case 2:
                                    {
                                        sfilename = Convert.ToString(data[i]);
                                        break;
                                    }
                                case 3:
                                    {
                                        bfilestore = Convert.ToBoolean(data[i]);
                                        break;
                                    }
                                case 4:
                                    {
                                        bAuto = Convert.ToBoolean(data[i]);
                                        break;
                                    }
                                case 5:
                                    {
                                        strDate = Convert.ToString(data[i]);
                                        break;
                                    }
                                case 6:
                                    {
                                        loc1 = Convert.ToString(data[i]);
                                        break;
                                    }
                                case 7:
                                    {
                                        loc2 = Convert.ToString(data[i]);
                                        break;
                                    }
                                case 8:
                                    {
                                        bfileDisplay = Convert.ToBoolean(data[i]);
                                        break;
                                    }
                                case 9:
                                    {
                                        bImageDisplay = Convert.ToBoolean(data[i]);
                                        break;
                                    }
                                case 10:
                                    {
                                        bLabelImage = Convert.ToBoolean(data[i]);
                                        break;
                                    }
                                case 11:
                                    {
                                        // The stored grid panel height is applied as is, which
                                        // sets where the splitter sits between grid and image.
                                        pnlGrid.Height = Convert.ToInt32(data[i]);
                                        break;
                                    }
                                case 12:
                                    {
                                        bShowAzRa = Convert.ToBoolean(data[i]);
                                        break;
                                    }
                                case 13:
                                    {
                                        // Read through STR_TO_NUM and then Convert.ToInt32, so a
                                        // stored "90" becomes 90.
                                        intDegStart = Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(data[i]));
                                        break;
                                    }
                                case 14:
                                    {
                                        iZoom = Convert.ToInt32(data[i]);
                                        break;
                                    }
                                case 15:
                                    {
                                        intMag = Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(data[i]));
                                        break;
                                    }
                                case 16:
                                    {
                                        seeGrid = Convert.ToBoolean(data[i]);
                                        break;
                                    }
                            }
                        }
                    }
                }

                // Setting Checked to a new value raises the matching CheckedChanged handler, so
                // for example a stored true for auto-calc starts tmrAstro and the planet and noise
                // flags rebuild the object list.
                txtObs1.Text = loc1;
                txtObs2.Text = loc2;
                txtDate.Text = strDate;
                chkPlanets.Checked = bPlanets;
                chkNoiseSources.Checked = bNoiseSources;
                chkFileStore.Checked = bfilestore;
                chkAutoCalc.Checked = bAuto;
                chkFileDataDisplay.Checked = bfileDisplay;
                chkDisplayImg.Checked = bImageDisplay;
                chkLabelObjects.Checked = bLabelImage;
                pnlImg1.Visible = bImageDisplay;
                chkViewGrid.Checked = seeGrid;
                chkShowAzRa.Checked = bShowAzRa;
                cboStartPos.Text = intDegStart.ToString();
                cboMag.Text = intMag.ToString();
                // Only 2 is kept as the half view; any other stored value is reset to 1.
                if (iZoom == 2)
                {
                    ChkAboveZero.Checked = true;
                }
                else
                {
                    iZoom = 1;
                    ChkAboveZero.Checked = false;
                }

                // Picks the path separator for the initial folder of the open dialog when running
                // under Mono on Linux.
                string strTmp = "\\";
                if (USER_THINGS.GetUserDetail.mono_linux == true)
                {
                    strTmp = "/";
                }

                dlgOpenFile.InitialDirectory = FILE_THINGS.clsFILE_PATHS.strBaseMufPath + "astro" + strTmp;
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND((("frmSOLAR.LOAD_SETTINGS(" + ex.ToString()) + ")"));
            }
        }

        /// <summary>
        /// Writes the seventeen lines LOAD_SETTINGS reads, in the same order and joined with CR LF.
        /// The date and both locators come from the text boxes rather than from the fields, so
        /// whatever is typed there when the form closes is what comes back next time.
        /// </summary>
        private void SAVE_SETTINGS()
        {
            try
            {
                var filename = FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "astronav.dat";

                clsFILE_THINGS.WRITE_TEXT_FILE(filename,
                    bPlanets.ToString()
                    + STRING_THINGS.GetVb_CrLf
                    + bNoiseSources.ToString()
                    + STRING_THINGS.GetVb_CrLf
                    + sfilename.ToString()
                    + STRING_THINGS.GetVb_CrLf
                    + bfilestore.ToString()
                    + STRING_THINGS.GetVb_CrLf
                    + bAuto.ToString()
                    + STRING_THINGS.GetVb_CrLf
                    + txtDate.Text
                    + STRING_THINGS.GetVb_CrLf
                    + txtObs1.Text
                    + STRING_THINGS.GetVb_CrLf
                    + txtObs2.Text
                    + STRING_THINGS.GetVb_CrLf
                    + bfileDisplay.ToString()
                    + STRING_THINGS.GetVb_CrLf
                    + bImageDisplay.ToString()
                    + STRING_THINGS.GetVb_CrLf
                    + bLabelImage.ToString()
                    + STRING_THINGS.GetVb_CrLf
                    + pnlGrid.Height.ToString()
                    + STRING_THINGS.GetVb_CrLf
                    + bShowAzRa.ToString()
                    + STRING_THINGS.GetVb_CrLf
                    + intDegStart.ToString()
                    + STRING_THINGS.GetVb_CrLf
                    + iZoom.ToString()
                    + STRING_THINGS.GetVb_CrLf
                    + intMag.ToString()
                    + STRING_THINGS.GetVb_CrLf
                    + seeGrid.ToString(), false);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND((("frmSOLAR.SAVE_SETTINGS(" + ex.ToString()) + ")"));
            }
        }

        /// <summary>
        /// Paired with the unsubscription in frmAcScatter_FormClosing.
        /// </summary>
        private void my_form_handlers()
        {
            // always left here in case of future requirement of additional event handlers
            publish_data.AC_DATA += data_pull_AC_DATA;
        }

        // One row per aircraft, in the columns of the aircraft feed's own table.
        private readonly DataTable dtAcScatter = AcScatter.AC_DATA();

        /// <summary>
        /// Signature for queueing one aircraft line to POPULATE_AC_DATA.
        /// </summary>
        private delegate void enableupdate_AC_DATA(string data);

        /// <summary>
        /// The aircraft feed publishes each aircraft as one comma separated line, its columns in
        /// the order of AcScatter.AC_DATA. It arrives on the feed's thread, so it is handed to the
        /// UI thread.
        /// </summary>
        private void data_pull_AC_DATA(string data)
        {
            try
            {
                // BeginInvoke queues the call and returns without waiting, so the feed thread is
                // not held up by the grid. If the form handle is gone the exception is swallowed
                // and the line is dropped.
                BeginInvoke(new enableupdate_AC_DATA(POPULATE_AC_DATA), data);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs on the UI thread for each aircraft line and keeps one row per ac_id in dtAcScatter.
        /// </summary>
        private void POPULATE_AC_DATA(string data)
        {
            try
            {
                // A plain comma split with no quoting, so a value holding a comma adds a field.
                string[] cell = data.Split(Convert.ToChar(","));
                // A line whose field count differs from the table's column count, for example 13
                // fields against 12 columns, is dropped without a report.
                if (cell.Length != dtAcScatter.Columns.Count)
                    return;
                // The aircraft's row is replaced, keyed by ac_id as in the feed's table.
                DataRow[] drFound = dtAcScatter.Select("ac_id='" + cell[1].Replace("'", "''") + "'");
                // The first match is updated in place; if there is none, a fresh row is filled and
                // added below.
                DataRow dr = drFound.Length > 0 ? drFound[0] : dtAcScatter.NewRow();
                // Every column is overwritten. Empty fields become DBNull, and the other text
                // values are converted to the column types by the DataRow. A value that cannot be
                // converted throws to the catch, and a new row is then never added.
                for (int i = 0; i < cell.Length; i++)
                    dr[i] = cell[i].Length == 0 ? (object)DBNull.Value : cell[i];
                if (drFound.Length == 0)
                    dtAcScatter.Rows.Add(dr);
                // The same grid also shows astronomy results from POPULATE_DATAGRID. The aircraft
                // table is bound again unless the grid's DataSource is already this table object.
                if (grid_acscatter.DataSource != dtAcScatter)
                    clsFORM_THINGS.POPULATE_GRID_VIEW(dtAcScatter, grid_acscatter);
                lblObjectCount.Text = dtAcScatter.Rows.Count.ToString();
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("frmAcScatter.POPULATE_AC_DATA(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// The order of steps matters: the feed is subscribed and the tab registered first,
        /// settings load before the object list because its flags pick the list, and the background
        /// is drawn last.
        /// </summary>
        private void frmAcScatter_Load(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    my_form_handlers();
                    // Keeps pnlImg1_SizeChanged from drawing while the position restore and
                    // settings change sizes.
                    blnPause = true;
                    clsFORM_THINGS.ADD_TABBED_FORM((Handle).ToString(), "Astro");
                    clsFORM_THINGS.Form_position_On_Open(this, "", false);
                    LOAD_SETTINGS();
                    LOAD_ASTRO_OBJECTS();
                    blnPause = false;
                    // The size events raised during load were ignored, so the background and
                    // overlay are drawn once here with the final panel size.
                    pnlImg1_SizeChanged(null, null);
                }
                catch (Exception ex)
                {
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Picks one of four fixed lists from bPlanets and bNoiseSources; Sun and Moon are in every
        /// one. All built-in rows have magnitude -100, so they pass any limit in cboMag, whose
        /// lowest entry is -2.0. The noise sources carry 11- and 12-character RA/Dec text, so their
        /// index in column 0 is not used as a body number. The Moon is row 1 in every list, which
        /// THREAD_ASTRO relies on for the summary.
        /// </summary>
        private void LOAD_ASTRO_OBJECTS()
        {
            try
            {
                if (bPlanets & bNoiseSources)
                    arrAstro = new string[,] {
                {"0", "Sun", "", "", "-100", "FFFFFF"},
                {"1", "Moon", "", "", "-100", "FFFFFF"},
                {"2", "Mercury", "", "", "-100", "FFFFFF"},
                {"3", "Venus", "", "", "-100", "FFFFFF"},
                {"4", "Mars", "", "", "-100", "FFFFFF"},
                {"5", "Jupiter", "", "", "-100", "FFFFFF"},
                {"6", "Saturn", "", "", "-100", "FFFFFF"},
                {"7", "Uranus", "", "", "-100", "FFFFFF"},
                {"8", "Neptune", "", "", "-100", "FFFFFF"},
                {"9", "NOISE SOURCE Coldsky(+)", "09h30m00.0s", "+40d01m00.0s", "-100", "FFFFFF"},
                {"10", "NOISE SOURCE Coldsky(0)", "22h30m00.0s", "+00d00m00.0s", "-100", "FFFFFF"},
                {"11", "NOISE SOURCE Cassiopeia-A", "23h23m25.8s", "+58d48m53.4s", "-100", "FFFFFF"},
                {"12", "NOISE SOURCE Cygnus-A", "19h58m12.0s", "+40d36m00.0s", "-100", "FFFFFF"},
                {"13", "NOISE SOURCE Taurus-A", "05h31m48.0s", "+22d00m00.0s", "-100", "FFFFFF"},
                {"14", "NOISE SOURCE Virgo-A (M87)", "12h28m12.0s", "+12d42m00.0s", "-100", "FFFFFF"},
                {"15", "NOISE SOURCE Sagittarius-A", "17h43m12.0s", "-28d54m00.0s", "-100","FFFFFF"},
                {"16", "NOISE SOURCE Andromeda M31", "00h42m44.3s", "+41d16m09.0s", "-100","FFFFFF"}
                };
                else if (bNoiseSources)
                    arrAstro = new string[,] {
                {"0", "Sun", "", "", "-100", "FFFFFF"},
                {"1", "Moon", "", "", "-100", "FFFFFF"},
                {"2", "NOISE SOURCE Coldsky(+)", "09h30m00.0s", "+40d01m00.0s", "-100", "FFFFFF"},
                {"3", "NOISE SOURCE Coldsky(0)", "22h30m00.0s", "+00d00m00.0s", "-100", "FFFFFF"},
                {"4", "NOISE SOURCE Cassiopeia-A", "23h23m25.8s", "+58d48m53.4s", "-100", "FFFFFF"},
                {"5", "NOISE SOURCE Cygnus-A", "19h58m12.0s", "+40d36m00.0s", "-100", "FFFFFF"},
                {"6", "NOISE SOURCE Taurus-A", "05h31m48.0s", "+22d00m00.0s", "-100", "FFFFFF"},
                {"7", "NOISE SOURCE Virgo-A (M87)", "12h28m12.0s", "+12d42m00.0s", "-100", "FFFFFF"},
                {"8", "NOISE SOURCE Sagittarius-A", "17h43m12.0s", "-28d54m00.0s", "-100","FFFFFF"},
                {"9", "NOISE SOURCE Andromeda M31", "00h42m44.3s", "+41d16m09.0s", "-100","FFFFFF"}
                };
                else if (bPlanets)
                    arrAstro = new string[,] {
                {"0", "Sun", "", "", "-100", "FFFFFF"},
                {"1", "Moon", "", "", "-100", "FFFFFF"},
                {"2", "Mercury", "", "", "-100", "FFFFFF"},
                {"3", "Venus", "", "", "-100", "FFFFFF"},
                {"4", "Mars", "", "", "-100", "FFFFFF"},
                {"5", "Jupiter", "", "", "-100", "FFFFFF"},
                {"6", "Saturn", "", "", "-100", "FFFFFF"},
                {"7", "Uranus", "", "", "-100", "FFFFFF"},
                {"8", "Neptune", "", "", "-100", "FFFFFF"}
                };
                else
                    arrAstro = new string[,] {
                {"0", "Sun", "", "", "-100", "FFFFFF"},
                {"1", "Moon", "", "", "-100", "FFFFFF"}
                };

                // File objects are added only when storing is on, the file exists and file display
                // is on. Clicking OK in the open dialog sets the display flag but not the store
                // flag.
                if (bfilestore & File.Exists(sfilename) & bfileDisplay)
                    LOAD_ASTRO_OBJECTS_FROM_FILE(sfilename);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND((("frmSOLAR.LOAD_ASTRO_OBJECTS(" + ex.ToString()) + ")"));
            }
        }

        // Modified to accommodate coordinates if supplied eg: 101,Moon,12h01m30s,+0d59m59s
        private void LOAD_ASTRO_OBJECTS_FROM_FILE(string filename)
        {
            try
            {
                // The wait cursor is reset in both branches of the flush step below. The timer is
                // paused while the list is rebuilt and restarted at the end if auto-calc is on.
                this.Cursor = Cursors.WaitCursor;
                if (chkAutoCalc.Checked)
                    tmrAstro.Stop();
                int i;
                int J = 0;
                var arrX = default(string[]);
                var arrY = default(string[]);
                var strPerSepChar = Convert.ToChar(",");
                int lngMax = 0;
                if (File.Exists(filename))
                {
                    // Quotes, tabs and carriage data are removed before splitting on line feeds,
                    // so each element is one file line.
                    arrX = (clsSTRING_THINGS.CLEAN_CARRIAGE_DATA(clsSTRING_THINGS.REMOVE_QUOTES(clsFILE_THINGS.READ_TEXT_FILE(filename))).Replace(STRING_THINGS.GetVb_Tab, "")).Split(Convert.ToChar(STRING_THINGS.GetVb_Lf));
                    // Original object count + file count
                    lngMax = arrX.GetUpperBound(0) + arrAstro.GetUpperBound(0) + 1;
                }

                var data = new string[lngMax + 1, 6];

                // Copy current
                for (i = 0; i <= arrAstro.GetUpperBound(0); i++)
                {
                    // J equals i in this loop, so the built-in rows are copied to the same
                    // positions.
                    data[J, 0] = arrAstro[J, 0];
                    data[J, 1] = arrAstro[J, 1];
                    data[J, 2] = arrAstro[J, 2];
                    data[J, 3] = arrAstro[J, 3];
                    data[J, 4] = arrAstro[J, 4];
                    data[J, 5] = arrAstro[J, 5];
                    J += 1;
                }

                // Load new file
                if (File.Exists(filename))
                {
                    for (i = 0; i <= arrX.GetUpperBound(0); i++)
                    {
                        // Any line with a # anywhere in it is treated as a comment and skipped.
                        if (arrX[i].IndexOf("#") == -1)
                        {
                            arrY = arrX[i].Split(strPerSepChar);
                            // Needs at least three fields, with field 1 (RA) exactly 11 characters
                            // and field 2 (Dec) exactly 12 after trimming, for example
                            // "Cyg,19h59m28.3s,+40d44m02.0s". Lines that fail leave no row and are
                            // not reported.
                            if (arrY.GetUpperBound(0) >= 2 && arrY[1].Trim().Length == 11 & arrY[2].Trim().Length == 12)
                            {
                                // Column 0 is renumbered with the row position, so file rows
                                // follow on from the built-in indices.
                                data[J, 0] = J.ToString();
                                data[J, 1] = arrY[0].Trim();
                                data[J, 2] = arrY[1].Trim();
                                data[J, 3] = arrY[2].Trim();
                                // Five fields give magnitude and colour; four give magnitude with
                                // white; three, or six and more, give magnitude 0 with white.
                                if (arrY.GetUpperBound(0) == 4)
                                {
                                    data[J, 4] = arrY[3].Trim();
                                    data[J, 5] = arrY[4].Trim();
                                }
                                else if (arrY.GetUpperBound(0) == 3)
                                {
                                    data[J, 4] = arrY[3].Trim();
                                    data[J, 5] = "FFFFFF";
                                }
                                else
                                {
                                    data[J, 4] = "0";
                                    data[J, 5] = "FFFFFF";
                                }

                                J += 1;
                            }
                        }
                    }
                }

                // NOW we can safely subtract
                J -= 1;
                // Rows for rejected lines were left unused in data, so the result is cut to J + 1
                // rows. J is at least 1 because Sun and Moon are always copied first.
                var arrRtn = new string[J + 1, 6];
                for (i = 0; i <= J; i++)
                {
                    arrRtn[i, 0] = data[i, 0];
                    arrRtn[i, 1] = data[i, 1];
                    arrRtn[i, 2] = data[i, 2];
                    arrRtn[i, 3] = data[i, 3];
                    arrRtn[i, 4] = data[i, 4];
                    arrRtn[i, 5] = data[i, 5];
                }

                arrAstro = arrRtn;
                data = null;
                arrRtn = null;

                // flush the memory 
                try
                {
                    var FlushSysMemory = new MemoryManagement();
                    FlushSysMemory.FlushMemory(1);
                    this.Cursor = Cursors.Default;
                }
                catch (Exception ex)
                {
                    this.Cursor = Cursors.Default;
                }

                if (chkAutoCalc.Checked)
                    tmrAstro.Start();
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND((("frmSOLAR.LOAD_ASTRO_OBJECTS_FROM_FILE(" + ex.ToString()) + ")"));
            }
        }

        private void cmdExit_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// When publish_data.blnRaise is true, starts a new aircraft process with an empty
        /// argument. ACstop is cleared first because closing the form sets it true. tmrAstro_Tick
        /// calls this too, every five seconds while auto-calc is on.
        /// </summary>
        private void cmdGetSolar_Click(object sender, EventArgs e)
        {
            try
            {
                if (publish_data.blnRaise == true)
                {
                    AcScatter.ACstop = false;
                    var clsAcScatter = new AcScatter();
                    clsAcScatter.START_AC_PROCESS("");
                }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND((("frmSOLAR.THREAD_ASTRO(" + ex.ToString()) + ")"));
            }
        }

        /// <summary>
        /// Computes every listed object's position for each non-empty observer locator at strDate.
        /// It fills a table from CREATE_ASTRO_TABLE when the grid is shown, builds the summary text
        /// from the Moon row, and draws dots and labels into a transparent bitmap when the image is
        /// on. The results are handed to the UI thread with Invoke, and the Calculate button is
        /// re-enabled in the finally block. It reads fields that the UI handlers also write.
        /// </summary>
        private void THREAD_ASTRO()
        {
            try
            {
                DataTable dt = clsSOLAR.CREATE_ASTRO_TABLE();
                string strData = "";
                // An unparsable date throws to the catch, which only reports when
                // publish_data.blnRaise is true.
                DateTime dtDT = Convert.ToDateTime(strDate);
                var clsMUF_CALCS = new clsLiveMufCalcs();
                SOLAR.Astro_data d = default(SOLAR.Astro_data);
                var sb = new System.Text.StringBuilder();
                double lat = 0;
                double lon = 0;
                var arr = new string[2, 2];
                DataRow dr = null;
                int recordcount = 0;
                // A 1 by 1 placeholder keeps grStars valid when the image is off; it is replaced
                // with a full-size bitmap below when the image is on.
                Bitmap bmpStars = new Bitmap(1, 1);
                Graphics grStars = null;
                float pxWdh = 2;

                grStars = Graphics.FromImage(bmpStars);
                grStars.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                var fnt = new Font("Arial", 7, FontStyle.Bold);

                var brsh = Brushes.Yellow;
                SizeF szStr = new SizeF();
                Color pClr = Color.White;
                float val = 0;
                float val2 = 0;
                double dblMag = 0;
                string strObjdisplay = null;

                // Row k holds an observer's locator and the prefix put in front of the object
                // names for that observer.
                arr[0, 0] = loc1;
                arr[0, 1] = "(Obs1) ";
                arr[1, 0] = loc2;
                arr[1, 1] = "(Obs2) ";

                if (bImageDisplay)
                {
                    // Bitmap size is the mapping size divided by iZoom: with iWdh 800 and iZoom 2
                    // it is 400 wide. Positions are still mapped against the full iWdh and iHt, so
                    // at zoom 2 only the left half of the azimuth range and the upper half of
                    // elevation fall inside it.
                    bmpStars = new Bitmap(Convert.ToInt32(iWdh / Convert.ToDouble(iZoom)), Convert.ToInt32(iHt / Convert.ToDouble(iZoom)), System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                    bmpStars.MakeTransparent();
                    grStars = Graphics.FromImage(bmpStars);
                    grStars.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                }

                for (int i = 0; i <= arrAstro.GetUpperBound(0); i++)
                {
                    // Column 4 is the magnitude. With intMag 60 the limit is 6.0, so a file object
                    // of magnitude 7 is skipped while built-in rows at -100 pass.
                    dblMag = NUMBER_THINGS.STR_TO_NUM(arrAstro[i, 4]);
                    // display less than or equal to magnitude on form
                    if (dblMag <= intMag / 10d)
                    {
                        // Fixed colours and dot sizes are chosen by name, so a file row named like
                        // a planet is drawn in that planet's style.
                        if (arrAstro[i, 1] == "Sun")
                        {
                            pClr = Color.Yellow;
                            pxWdh = 6;
                        }
                        else if (arrAstro[i, 1] == "Moon")
                        {
                            pClr = Color.DarkGray;
                            pxWdh = 5;
                        }
                        else if (arrAstro[i, 1] == "Mercury")
                        {
                            pClr = Color.DarkGray;
                            pxWdh = 2;
                        }
                        else if (arrAstro[i, 1] == "Venus")
                        {
                            pClr = Color.Gold;
                            pxWdh = 4;
                        }
                        else if (arrAstro[i, 1] == "Mars")
                        {
                            pClr = Color.Red;
                            pxWdh = 4;
                        }
                        else if (arrAstro[i, 1] == "Jupiter")
                        {
                            pClr = Color.Orange;
                            pxWdh = 3.5f;
                        }
                        else if (arrAstro[i, 1] == "Saturn")
                        {
                            pClr = Color.LightYellow;
                            pxWdh = 3;
                        }
                        else if (arrAstro[i, 1] == "Uranus")
                        {
                            pClr = Color.Cyan;
                            pxWdh = 2.5f;
                        }
                        else if (arrAstro[i, 1] == "Neptune")
                        {
                            pClr = Color.LightBlue;
                            pxWdh = 2;
                        }
                        else
                        {
                            // try to get the object's individual color
                            try
                            {
                                // Column 5 is read as a hex colour. Text that FromHtml cannot
                                // parse falls back to white.
                                pClr = System.Drawing.ColorTranslator.FromHtml("#" + arrAstro[i, 5]);
                            }
                            catch (Exception ex)
                            {
                                // can't translate so default to white
                                pClr = System.Drawing.ColorTranslator.FromHtml("#FFFFFF");
                            }

                            // too bright, use fixed pixel size
                            if (dblMag < 0d)
                                pxWdh = 1.9f;
                            else if (dblMag > 10d)
                                pxWdh = Convert.ToSingle((22 - dblMag) * (9.0 / 990d) + 0.001);
                            // bright magnitude so bright star / dot
                            else
                                pxWdh = Convert.ToSingle((10 - dblMag) * (17 / 100d) + 0.001);
                        } // planet colors


                        // k = 0 is observer 1 and k = 1 is observer 2; each computed position
                        // becomes its own grid row and dot.
                        for (int k = 0, loopTo1 = 1; k <= loopTo1; k++)
                        {
                            // Sanity test as we may have 1 or 2 lat/lon arrays
                            if (arr[k, 0].Length > 0)
                            {
                                // Get locator lat and lon
                                if (arr[k, 0] == "JP70MA00AA00")
                                {
                                    // The test locator maps to a fixed 60 degrees north and 15
                                    // degrees east, given in radians, which are the values
                                    // chkTest's tooltip lists.
                                    lat = 60 / (180 / Math.PI);
                                    lon = 15 / (180 / Math.PI);
                                }
                                else
                                {
                                    lat = clsMUF_CALCS.CALCULATE_LATITUDE(arr[k, 0]);
                                    lon = clsMUF_CALCS.CALCULATE_LONGITUDE(arr[k, 0]);
                                }
                                // Process with one of celestial body Ra and Dec given
                                if ((arrAstro[i, 2].Length == 11) & (arrAstro[i, 3].Length == 12))
                                    d = clsSOLAR.OBJECT_POSITION(-1, dtDT.Year, dtDT.Month, dtDT.Day, dtDT.Hour, dtDT.Minute, dtDT.Second, dtDT.Millisecond, lat, lon, false, 0, arrAstro[i, 2], arrAstro[i, 3]);
                                else
                                    d = clsSOLAR.OBJECT_POSITION(Convert.ToInt32(arrAstro[i, 0]), dtDT.Year, dtDT.Month, dtDT.Day, dtDT.Hour, dtDT.Minute, dtDT.Second, dtDT.Millisecond, lat, lon, false, 0, "", "");
                                // Row 1 is the Moon in every built-in list. The summary is written
                                // once, from the first observer that gets this far, so lunar
                                // distance and phase come from the Moon's result.
                                if (i == 1)
                                {
                                    if (string.IsNullOrEmpty(strData))
                                    {
                                        sb.AppendLine("Julian date:     " + Math.Round(d.Julian, 5));
                                        // 57.29577951308232 is 180/pi and turns the radian results
                                        // into degrees.
                                        sb.AppendLine("Sidereal Time:   " + clsMUF_CALCS.DEGREES_HOURS(d.Sidereal * 57.29577951308232, "h", "m", "s", " ", false, true, 2));
                                        sb.AppendLine("Ecliptic:        " + Math.Round(d.Ecliptic * 57.29577951308232, 6) + " deg");
                                        sb.AppendLine("Solar Longitude: " + Math.Round(d.Longitude * 57.29577951308232, 6) + " deg");
                                        sb.AppendLine("Lunar Distance:  " + Math.Round(d.qrb, 2) + " km");
                                        sb.AppendLine("Lunar phase (i): " + Math.Round(d.SunAngDiff, 2) + " %");
                                        strData = sb.ToString();
                                    }
                                }

                                // Populate the datagrid if required
                                if (seeGrid)
                                {
                                    dr = dt.NewRow();
                                    // The object name gets its observer prefix, for example
                                    // "(Obs1) Venus".
                                    dr["Object"] = arr[k, 1] + arrAstro[i, 1];
                                    // Angles in Degrees
                                    dr["AZ deg"] = Math.Round(d.Azimuth * 57.29577951308232, 3);
                                    dr["EL deg"] = Math.Round(d.Altitude * 57.29577951308232, 3);
                                    dr["RA deg"] = Math.Round(d.RA * 57.29577951308232, 3);
                                    dr["RA hours"] = d.RaHours;
                                    dr["Dec deg"] = Math.Round(d.DEC * 57.29577951308232, 4);
                                    dr["GHA deg"] = Math.Round(d.gHA * 57.29577951308232, 4);
                                    dr["Data Date"] = clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(dtDT, "-", " ", ":", true);
                                    dr["Obs Lat deg"] = lat * 57.29577951308232;
                                    dr["Obs Lon deg"] = lon * 57.29577951308232;
                                    dr["Obs Locator"] = arr[k, 0];
                                    dr["Day Number"] = d.DayNumber;
                                    dr["Sidereal Time"] = d.Sidereal * 57.29577951308232;
                                    dr["Ecliptic deg"] = d.Ecliptic * 57.29577951308232;
                                    dr["Solar Lon deg"] = d.Longitude * 57.29577951308232;
                                    dr["Lunar distance"] = d.qrb;
                                    dr["Julian Day"] = d.Julian;
                                    // Object Number is the running count across both observers,
                                    // not the arrAstro index.
                                    dr["Object Number"] = recordcount;
                                    dr["Object lat deg"] = d.ObjLatitude * 57.29577951308232;
                                    dr["Object lon deg"] = d.ObjLongitude * 57.29577951308232;
                                    dr["Magnitude"] = dblMag;
                                    dr["Obj Lum"] = d.SunAngDiff;
                                    dt.Rows.Add(dr);
                                }

                                // Counts every computed position even when the grid is off;
                                // POPULATE_DATAGRID only updates the grid and image when this is
                                // above zero.
                                recordcount += 1;

                                if (bImageDisplay)
                                {
                                    val = Convert.ToSingle(d.Azimuth * 57.29577951308232);
                                    val2 = Convert.ToSingle(d.Altitude * 57.29577951308232);
                                    // The observer prefix is only kept when a second observer is
                                    // set. "(Obs1) " loses "Obs" and becomes "(1) ".
                                    if (arr[1, 0].Length == 0)
                                    {
                                        strObjdisplay = arrAstro[i, 1];
                                    }
                                    else
                                    {
                                        strObjdisplay = arr[k, 1].Replace("Obs", "") + arrAstro[i, 1];
                                    }

                                    strObjdisplay = strObjdisplay.Replace("NOISE SOURCE ", "");
                                    // Azimuth is shifted so intDegStart lands at x = 0, then
                                    // scaled and offset by half the dot width. With iWdh 720,
                                    // intDegStart 90 and azimuth 100: (100+270) mod 360 = 10, and
                                    // 720/360*10 = 20 pixels.
                                    val = Convert.ToSingle(iWdh / 360d * (((val) + (360d - intDegStart)) % 360) - pxWdh / 2d);     // change start degree
                                    // Elevation +90 maps to y = 0 and -90 to iHt; elevation 0
                                    // lands at iHt/2, which is the bottom edge of the half-height
                                    // bitmap at zoom 2.
                                    val2 = Convert.ToSingle(iHt - iHt / 180d * (val2 + 90) - pxWdh / 2d);
                                    {
                                        // The pen width and the ellipse size are both pxWdh, and
                                        // the earlier half-width offset centres the dot on the
                                        // position.
                                        Pen pen = new Pen(pClr, pxWdh);
                                        grStars.DrawEllipse(pen, val, val2, pxWdh, pxWdh);
                                    }    // display pixel/circle/dot object

                                    if (bLabelImage)
                                    {
                                        szStr = grStars.MeasureString(strObjdisplay, fnt);
                                        // The label is centred over the dot and raised by the dot
                                        // width plus 1.2 times the font size.
                                        grStars.DrawString(strObjdisplay, fnt, brsh, Convert.ToSingle(val - szStr.Width / 2d), Convert.ToSingle(val2 - (pxWdh + fnt.Size * 1.2d)));
                                    }
                                } // image display
                            } // check good data
                        } // Locator loop
                    } // intmag
                } // Astro data
                dr = null;

                // flush the memory
                grStars.Dispose();
                System.Threading.Thread.Sleep(5);
                try
                {
                    var FlushSysMemory = new MemoryManagement();
                    FlushSysMemory.FlushMemory(0);
                }
                catch (Exception ex)
                {
                }

                // Invoke waits until POPULATE_DATAGRID has run on the UI thread.
                Invoke(new enableupdate_DATAGRID(POPULATE_DATAGRID), new object[] { dt, strData, recordcount, bmpStars });  // call the population even for grid and msg box
            }

            catch (Exception ex)
            {
                if (publish_data.blnRaise == true)
                {
                    clsERR.ERR_HND("frmSOLAR.cmdGetSolar_Click(" + ex.ToString() + ")");
                }
            }
            finally
            {
                try
                {
                    if (publish_data.blnRaise == true)
                    {
                        // Being in finally, the button is re-enabled after both success and
                        // failure, as long as publish_data.blnRaise is true.
                        Invoke(new FORM_THINGS.enableupdate_Cmd_enable(clsFORM_THINGS.update_Cmd_enable), new object[] { cmdGetSolar, true });
                    }
                }
                catch (Exception ex)
                {
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread. The summary text and count are always updated; the grid and image
        /// only change when at least one position was computed.
        /// </summary>
        private void POPULATE_DATAGRID(DataTable dt, string strData, int recordcount, Bitmap bm)
        {
            try
            {
                txtSolar1.Text = strData;
                lblObjectCount.Text = recordcount.ToString();
                if (recordcount > 0)
                {
                    if (seeGrid)
                    {
                        clsFORM_THINGS.POPULATE_GRID_VIEW(dt, grid_acscatter);
                        grid_acscatter.Enabled = true;
                    }

                    if (bImageDisplay)
                    {
                        // The old overlay is disposed only after the panel points at the new one,
                        // so the panel never holds a disposed image.
                        Image oldImg2 = pnlImg2.BackgroundImage;
                        pnlImg2.BackgroundImage = bm;
                        if (oldImg2 != null)
                            oldImg2.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND((("frmSOLAR.POPULATE_DATAGRID(" + ex.ToString()) + ")"));
            }
        }

        /// <summary>
        /// A double-click fills in the current UTC time in the settings date format.
        /// </summary>
        private void lblDateTime_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                txtDate.Text = clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow, "-", " ", ":", true);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// The designer sets the interval to 5000 ms; each tick moves the date to now and runs the
        /// Calculate action.
        /// </summary>
        private void tmrAstro_Tick(object sender, EventArgs e)
        {
            try
            {
                if (chkAutoCalc.Checked)
                {
                    txtDate.Text = clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow, "-", " ", ":", true);
                    cmdGetSolar_Click(null, null);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Besides starting or stopping the timer, bAuto is updated so the choice is saved on
        /// close.
        /// </summary>
        private void chkAutoCalc_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bAuto = chkAutoCalc.Checked;
                if (chkAutoCalc.Checked)
                    tmrAstro.Start();
                else
                    tmrAstro.Stop();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Copies the selected grid cells. If the grid is not the active control, dgv is null, the
        /// exception is swallowed and nothing is copied. The mode set here stays on the grid for
        /// later copies.
        /// </summary>
        private void mnuSearchCopy_Click(object sender, EventArgs e)
        {
            try
            {
                var dgv = ActiveControl as System.Windows.Forms.DataGridView;
                dgv.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithAutoHeaderText;
                System.Windows.Forms.Clipboard.SetDataObject(dgv.GetClipboardContent());
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Same as mnuSearchCopy_Click, but the copy mode always includes column header text.
        /// </summary>
        private void mnuCopyWithHeads_Click(object sender, EventArgs e)
        {
            try
            {
                var dgv = ActiveControl as System.Windows.Forms.DataGridView;
                dgv.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
                System.Windows.Forms.Clipboard.SetDataObject(dgv.GetClipboardContent());
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// A double-click fills in the user's home locator, which in turn updates rLat and rLon.
        /// </summary>
        private void lblObs1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                txtObs1.Text = USER_THINGS.GetUserDetail.strLocator;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// The designer attaches this to lblObs2's double-click; it sets observer 2 to the home
        /// locator.
        /// </summary>
        private void Label2_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                txtObs2.Text = USER_THINGS.GetUserDetail.strLocator;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Checking loads the fixed test date and locator and clears observer 2; unchecking leaves
        /// the text boxes as they are.
        /// </summary>
        private void chkTest_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bTest = ((CheckBox)sender).Checked;
                if (bTest)
                {
                    txtDate.Text = "1990-04-19 00:00:00";
                    txtObs1.Text = "JP70MA00AA00";
                    txtObs2.Text = "";
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// While a calculation thread is alive the flag and list stay unchanged even though the box
        /// shows the new state.
        /// </summary>
        private void chkPlanets_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (thrAstro != null)
                {
                    if (!thrAstro.IsAlive)
                    {
                        bPlanets = chkPlanets.Checked;
                        LOAD_ASTRO_OBJECTS();
                    }
                }
                else
                {
                    bPlanets = chkPlanets.Checked;
                    LOAD_ASTRO_OBJECTS();
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void chkNoiseSources_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (thrAstro != null)
                {
                    if (!thrAstro.IsAlive)
                    {
                        bNoiseSources = chkNoiseSources.Checked;
                        LOAD_ASTRO_OBJECTS();
                    }
                }
                else
                {
                    bNoiseSources = chkNoiseSources.Checked;
                    LOAD_ASTRO_OBJECTS();
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Stores the flag only; the object list is rebuilt the next time one of the other object
        /// options changes.
        /// </summary>
        private void chkFileStore_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (thrAstro != null)
                {
                    if (!thrAstro.IsAlive)
                        bfilestore = chkFileStore.Checked;
                }
                else
                {
                    bfilestore = chkFileStore.Checked;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// The open dialog is shown only when no calculation thread is alive.
        /// </summary>
        private void cmdOpenFile_Click(object sender, EventArgs e)
        {
            try
            {
                if (thrAstro != null)
                {
                    if (!thrAstro.IsAlive)
                        dlgOpenFile.ShowDialog();
                }
                else
                {
                    dlgOpenFile.ShowDialog();
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// The chosen file is remembered and marked for display, then the list is rebuilt. The
        /// file's objects are merged only if Store file is also checked.
        /// </summary>
        private void dlgOpenFile_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                sfilename = dlgOpenFile.FileName;
                bfileDisplay = true;
                LOAD_ASTRO_OBJECTS();
            }
            catch (Exception ex)
            {
            }
        }

        private void chkFileDataDisplay_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (thrAstro != null)
                {
                    if (!thrAstro.IsAlive)
                    {
                        bfileDisplay = chkFileDataDisplay.Checked;
                        LOAD_ASTRO_OBJECTS();
                    }
                }
                else
                {
                    bfileDisplay = chkFileDataDisplay.Checked;
                    LOAD_ASTRO_OBJECTS();
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Draws the static grid on pnlImg1 and puts an empty transparent overlay on pnlImg2, which
        /// removes any plotted stars until the next calculation. It does nothing while loading,
        /// when the image is off or hidden, or when the panel is 150 pixels wide or less or the
        /// form 150 pixels tall or less.
        /// </summary>
        private void pnlImg1_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                if (!blnPause)
                {
                    if (bImageDisplay && pnlImg1.Visible && pnlImg1.Width > 150 & this.Height > 150)
                    {
                        Bitmap bm = new Bitmap(pnlImg1.Width, pnlImg1.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                        Graphics gr = null;
                        gr = Graphics.FromImage(bm);
                        gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                        gr.FillRectangle(new SolidBrush(Color.Black), 0, 0, pnlImg1.Width, pnlImg1.Height);
                        {
                            // Grid positions are scaled by iZoom. At zoom 2 a 800 by 300 panel
                            // gives a 1600 by 600 layout, so the horizon line falls on the bottom
                            // edge and the 180-degree line on the right edge.
                            float dblWdh = pnlImg1.Width * iZoom;
                            float dblHt = pnlImg1.Height * iZoom;
                            var fnt = new Font("Arial", 8, FontStyle.Bold);
                            var brsh = Brushes.Yellow;
                            SizeF szStr = new SizeF();
                            string str = null;
                            gr.DrawLine(new Pen(Color.Gray, 0.0001f), 0, Convert.ToSingle(dblHt * 0.5d), Convert.ToSingle(dblWdh), Convert.ToSingle(dblHt * 0.5d));
                            gr.DrawLine(new Pen(Color.Gray, 0.0001f), Convert.ToSingle(dblWdh * 0.25d), 0, Convert.ToSingle(dblWdh * 0.25d), Convert.ToSingle(dblHt));
                            gr.DrawLine(new Pen(Color.Gray, 0.0001f), Convert.ToSingle(dblWdh * 0.5d), 0, Convert.ToSingle(dblWdh * 0.5d), Convert.ToSingle(dblHt));
                            gr.DrawLine(new Pen(Color.Gray, 0.0001f), Convert.ToSingle(dblWdh * 0.75d), 0, Convert.ToSingle(dblWdh * 0.75d), Convert.ToSingle(dblHt));
                            // Character 176 is the degree sign.
                            str = "0" + Convert.ToChar(176).ToString() + " elevation, (horizon)";
                            if (iZoom != 1)
                            {
                                // 180 degrees
                                gr.DrawString(str, fnt, brsh, Convert.ToSingle(szStr.Width), Convert.ToSingle(dblHt * 0.5d - fnt.Height));
                            }
                            else
                            {
                                gr.DrawString(str, fnt, brsh, Convert.ToSingle(szStr.Width), Convert.ToSingle(dblHt * 0.5d - fnt.Height / 2d));
                            }

                            // Labels for the azimuths a quarter, half and three quarters across
                            // the full range from intDegStart. With intDegStart 90 the first label
                            // is (90+450) mod 360 = 180; with 270 it is 0.
                            str = ((90d + (360d + intDegStart)) % 360).ToString().Replace("360", "0") + Convert.ToChar(176).ToString();
                            szStr = gr.MeasureString(str, fnt);
                            gr.DrawString(str, fnt, brsh, Convert.ToSingle(dblWdh * 0.25d - szStr.Width / 2d), Convert.ToSingle(fnt.Height / 2d));
                            str = ((180d + (360d + intDegStart)) % 360).ToString().Replace("360", "0") + Convert.ToChar(176).ToString();
                            szStr = gr.MeasureString(str, fnt);
                            gr.DrawString(str, fnt, brsh, Convert.ToSingle(dblWdh * 0.5d - szStr.Width / 2d), Convert.ToSingle(fnt.Height / 2d));
                            str = ((270d + (360d + intDegStart)) % 360).ToString().Replace("360", "0") + Convert.ToChar(176).ToString();
                            szStr = gr.MeasureString(str, fnt);
                            gr.DrawString(str, fnt, brsh, Convert.ToSingle(dblWdh * 0.75d - szStr.Width / 2d), Convert.ToSingle(fnt.Height / 2d));
                            fnt = new Font("Arial", 6, FontStyle.Bold);
                            // A small grey notice is placed in the bottom-right corner of the
                            // visible panel; dividing by iZoom undoes the zoom scaling.
                            gr.DrawString("(c) N0AAA & N0BBB", fnt, new SolidBrush(Color.Gray), Convert.ToSingle(dblWdh / Convert.ToDouble(iZoom)) - gr.MeasureString("(c) N0AAA & N0BBB", fnt).Width, Convert.ToSingle(dblHt / Convert.ToDouble(iZoom)) - fnt.Height);
                        }
                        gr.Dispose();
                        // Swapped before disposing the old image so the panel never points at a
                        // disposed bitmap.
                        Image oldImg1 = pnlImg1.BackgroundImage;
                        pnlImg1.BackgroundImage = bm;
                        if (oldImg1 != null)
                            oldImg1.Dispose();

                        // This bmp must include width and height otherwise it loses transparency when we add the img1 to it.
                        bm = new Bitmap(pnlImg1.Width, pnlImg1.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                        bm.MakeTransparent();
                        Image oldImg2 = pnlImg2.BackgroundImage;
                        pnlImg2.BackgroundImage = bm;
                        if (oldImg2 != null)
                            oldImg2.Dispose();

                        // flush the memory
                        bm = new Bitmap(1, 1);
                        gr = Graphics.FromImage(bm);
                        gr.Dispose();
                        bm.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Keeps bImageDisplay, which is saved and read by THREAD_ASTRO, in step with the panel's
        /// visibility.
        /// </summary>
        private void chkDisplayImg_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkDisplayImg.Checked)
                {
                    bImageDisplay = true;
                    pnlImg1.Visible = true;
                }
                else
                {
                    bImageDisplay = false;
                    pnlImg1.Visible = false;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Turns the mouse position on the top image panel into azimuth and elevation by the
        /// inverse of THREAD_ASTRO's mapping. RA and Dec are added when the date parses and
        /// observer 1 has a position.
        /// </summary>
        private void pnlImg3_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (bShowAzRa)
                {
                    double Az = 0;
                    double El = 0;
                    double RA = 0;
                    double Dec = 0;
                    // With a 720-pixel panel, x = 180, zoom 1 and start 0 this gives 90; at zoom 2
                    // the same x gives 45 plus the start.
                    Az = ((e.X / Convert.ToDouble(((DoubleBufferPanel)sender).Width)) * 360 / Convert.ToDouble(iZoom) + intDegStart) % 360;
                    if (Az == 360d) // next cycle 0
                        Az = 0;
                    // y = 0 gives +90. The bottom edge gives -90 at zoom 1 and 0 at zoom 2.
                    El = e.Y / Convert.ToDouble(((DoubleBufferPanel)sender).Height) / Convert.ToDouble(iZoom) * (-180) + 90;
                    lblAz.Text = STRING_THINGS.NUMBER_TO_STR(Az, "0.0") + Convert.ToChar(176).ToString();
                    lblEl.Text = STRING_THINGS.NUMBER_TO_STR(El, "0.0") + Convert.ToChar(176).ToString();
                    if (STRING_THINGS.IS_DATE(txtDate.Text))
                    {
                        DateTime dt = Convert.ToDateTime(txtDate.Text);
                        if (rLat != 0 & rLon != 0)
                        {
                            // Azimuth and elevation go in as radians (times pi/180) along with the
                            // date and observer 1's position; RA and Dec come back by reference.
                            clsSOLAR.AZ_EL_TO_RA_DEC(Az * 0.017453292519943295, El * 0.017453292519943295, dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second, dt.Millisecond, rLat, rLon, ref RA, ref Dec);
                            lblRA.Text = STRING_THINGS.NUMBER_TO_STR(RA, "0.000");
                            lblDec.Text = STRING_THINGS.NUMBER_TO_STR(Dec, "0.000");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void chkLabelObjects_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bLabelImage = chkLabelObjects.Checked;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Both panel images are copied and passed with the chosen filter index, which selects the
        /// output format; the rest of the work is in FILE_THINGS.SAVE_MAP. A missing image throws,
        /// and the exception is swallowed.
        /// </summary>
        private void dlgSaveFile_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                var FILE_THINGS = new FILE_THINGS();
                FILE_THINGS.SAVE_MAP(dlgSaveFile.FilterIndex, dlgSaveFile.FileName, pnlImg1.Width, pnlImg1.Height, new Bitmap(pnlImg1.BackgroundImage), new Bitmap(pnlImg2.BackgroundImage), false, pnlImg1.Width, pnlImg1.Height);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Draws the grid background and then the star overlay into one bitmap and places it on the
        /// clipboard. Passing true keeps the data on the clipboard after the application exits.
        /// Errors are reported, and the cursor is reset in finally.
        /// </summary>
        private void mnuCopyImage_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    this.Cursor = Cursors.AppStarting;
                    var picbox = new System.Windows.Forms.PictureBox();
                    System.Drawing.Image image = new Bitmap(pnlImg1.Width, pnlImg1.Height);
                    Graphics gr = Graphics.FromImage(image);
                    picbox.Image = image;
                    gr.DrawImage(pnlImg1.BackgroundImage, 0, 0);
                    if (pnlImg2.BackgroundImage != null)
                        gr.DrawImage(pnlImg2.BackgroundImage, 0, 0);
                    picbox.Refresh();
                    System.Windows.Forms.Clipboard.SetDataObject(picbox.Image, true);
                    picbox.Image = new Bitmap(1, 1);
                    gr.Dispose();
                    image = new Bitmap(1, 1);
                    image.Dispose();
                    picbox.Dispose();
                }
                catch (Exception ex)
                {
                    var FORM_THINGS = new ERROR_THINGS();
                    FORM_THINGS.ERR_HND("frmAcScatter.mnuCopyImage_Click(" + ex.ToString() + ")");
                }
                finally
                {
                    try
                    {
                        this.Cursor = Cursors.Default;
                    }
                    catch (Exception ex)
                    {
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void mnuSaveImage_Click(object sender, EventArgs e)
        {
            try
            {
                dlgSaveFile.ShowDialog();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Only observer 1 feeds the mouse readout. A locator that CHECK_LOCATOR_SYNTAX rejects
        /// (empty result) zeroes both values, which turns the RA/Dec readout off.
        /// </summary>
        private void txtObs1_TextChanged(object sender, EventArgs e)
        {
            try
            {
                var strLocator = clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(txtObs1.Text.Trim());
                if (strLocator.Length > 0)
                {
                    rLat = clsMUF_CALCS.CALCULATE_LATITUDE(strLocator);  // Latitude 
                    rLon = clsMUF_CALCS.CALCULATE_LONGITUDE(strLocator); // longitude
                }
                else
                {
                    rLat = 0;
                    rLon = 0;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Turning the readout off clears all four labels to dots.
        /// </summary>
        private void chkShowAzRa_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bShowAzRa = chkShowAzRa.Checked;
                if (!bShowAzRa)
                {
                    lblAz.Text = ".....";
                    lblEl.Text = ".....";
                    lblRA.Text = ".....";
                    lblDec.Text = ".....";
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Redrawing the background also resets the overlay, so stars vanish until the next
        /// calculation.
        /// </summary>
        private void cboStartPos_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                intDegStart = Convert.ToInt32(cboStartPos.Text);
                pnlImg1_SizeChanged(null, null);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Switches between the full and half view and redraws at once; errors inside the redraw
        /// are caught there.
        /// </summary>
        private void ChkAboveZero_CheckedChanged(object sender, EventArgs e)
        {
            if (ChkAboveZero.Checked)
            {
                iZoom = 2;
            }
            else
            {
                iZoom = 1;
            }

            pnlImg1_SizeChanged(null, null);
        }

        /// <summary>
        /// For example "55" gives 55, a limit of 5.5, used from the next calculation on.
        /// </summary>
        private void cboMag_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                intMag = Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(cboMag.Text));
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Hides the grid panel; seeGrid also makes THREAD_ASTRO skip building rows.
        /// </summary>
        private void chkViewGrid_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                seeGrid = chkViewGrid.Checked;
                pnlGrid.Visible = seeGrid;
            }
            catch (Exception ex)
            {
            }
        }
        #endregion
    }
}
