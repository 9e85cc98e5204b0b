/*
 * Shows where the Sun, Moon, planets, fixed radio noise sources and objects from a user file sit
 * in the sky for one or two grid locators at a chosen time, as a data grid, a text summary and an
 * azimuth/elevation plot. On load, astronav.dat restores the options into fields and controls, and
 * LOAD_ASTRO_OBJECTS builds arrAstro from the checkbox choices, optionally appending rows read
 * from the file. Calculate, or the 5-second timer, checks the inputs on the UI thread, copies them
 * into fields and starts THREAD_ASTRO. That worker fills a DataTable, a summary string and a
 * transparent bitmap, then hands them back through Invoke to POPULATE_DATAGRID. The plot is three
 * stacked panels: pnlImg1 holds the grid background drawn by pnlImg1_SizeChanged, pnlImg2 holds
 * the plotted objects, and pnlImg3 receives mouse moves for the position readout.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using static Live_MUF.FILE_THINGS;
using static Live_MUF.FORM_THINGS;
using static Live_MUF.STRING_THINGS;
using static Live_MUF.clsLiveMufCalcs;

namespace Live_MUF
{
    public partial class frmAstro
    {
        /// <summary>
        /// Load, FormClosing and Activated are attached here before InitializeComponent runs; every
        /// control event is wired inside the designer method itself.
        /// </summary>
        public frmAstro()
        {
            Load += frmAstro_Load;
            FormClosing += frmAstro_FormClosing;
            Activated += frmAstro_Activated;
            InitializeComponent();
        }

        /// <summary>
        /// Helper instances kept for the form's lifetime; clsFORM_THINGS registers the form in the
        /// tabbed-window list and saves and restores its position.
        /// </summary>
        private readonly FORM_THINGS clsFORM_THINGS = new FORM_THINGS();
        private readonly ERROR_THINGS clsERR = new ERROR_THINGS();
        private readonly clsLiveMufCalcs clsMUF_CALCS = new clsLiveMufCalcs();
        private readonly ADO_SQL_STRING clsADO_SQL_STRING = new ADO_SQL_STRING();
        private readonly FILE_THINGS clsFILE_THINGS = new FILE_THINGS();
        private readonly STRING_THINGS clsSTRING_THINGS = new STRING_THINGS();

        /// <summary>
        /// Object table shared by the UI thread and the worker, one row per object, six text
        /// columns: index or object number, display name, RA text (11 characters such as
        /// "09h30m00.0s") or empty, Dec text (12 characters such as "+40d01m00.0s") or empty,
        /// magnitude, and colour as hex RGB without '#'. It is only ever replaced as a whole, never
        /// edited in place.
        /// </summary>
        private string[,] arrAstro;
        /// <summary>
        /// Worker running THREAD_ASTRO; null until the first Calculate. Handlers test IsAlive so
        /// that only one calculation runs and arrAstro is not swapped while the worker loops over
        /// it.
        /// </summary>
        private Thread thrAstro;
        private bool bPlanets = true;
        private bool bNoiseSources = true;
        private string sfilename = "";
        /// <summary>
        /// Plot size in pixels multiplied by iZoom, captured on the UI thread before the worker
        /// starts; both start at 1 so they are never zero.
        /// </summary>
        private int iHt = 1;
        private int iWdh = 1;
        /// <summary>
        /// Used both by the worker (OBJECT_POSITION) and by the mouse handler on the UI thread
        /// (AZ_EL_TO_RA_DEC).
        /// </summary>
        private SOLAR clsSOLAR = new SOLAR();
        private int iZoom = 1;

        private void frmAstro_Activated(object sender, EventArgs e)
        {
            try
            {
                // Keyed by the window handle text, the same key that ADD_TABBED_FORM and
                // REMOVE_TABBED_FORM use.
                clsFORM_THINGS.FOCUS_TABBED_FORM(Handle.ToString());
            }
            catch
            {
            }
        }

        private void frmAstro_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Saving runs in its own try so that REMOVE_TABBED_FORM still runs when writing
                // the settings or position throws.
                try
                {
                    SAVE_SETTINGS();
                    clsFORM_THINGS.Form_position_On_Close(this, "", false);
                }
                catch
                {
                }

                clsFORM_THINGS.REMOVE_TABBED_FORM(Handle.ToString());
            }
            catch
            {
            }
        }

        /// <summary>
        /// Working copies of the inputs and options. cmdGetSolar_Click rewrites strDate, loc1 and
        /// loc2 just before the worker starts, and the worker reads these fields instead of the
        /// controls. blnPause holds back background redraws while the form loads.
        /// </summary>
        private string strDate;
        private string loc1;
        private string loc2;
        private bool bTest;
        private bool bfilestore;
        private bool bAuto;
        private bool bfileDisplay;
        private bool bImageDisplay;
        private bool blnPause;
        private bool bLabelImage;
        private bool bShowAzRa;
        private int intDegStart;

        /// <summary>
        /// Fills the combo boxes, sets defaults, reads astronav.dat line by line and then pushes
        /// every value into its control.
        /// </summary>
        private void LOAD_SETTINGS()
        {
            try
            {
                // Grid start choices are 0, 45, ... 315 (eight items). Magnitude choices run from
                // -20 to 220 (241 items) in tenths, which is -2.0 to 22.0.
                for (int i = 0; i <= 359; i += 45)
                    cboStartPos.Items.Add(i.ToString());
                for (float i = -20f; i <= 220f; i++)
                    cboMag.Items.Add(i.ToString());
                // Defaults used when the file is missing or a line is blank: the current UTC time,
                // the user's home locator for observer 1, and no observer 2.
                strDate = clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow, "-", " ", ":", true);
                loc1 = USER_THINGS.GetUserDetail.strLocator;
                loc2 = "";
                string strFileName = FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "astronav.dat";
                if (File.Exists(strFileName))
                {
                    string[] line = null;
                    line = File.ReadAllLines(strFileName);
                    // A line's position decides which setting it holds, in the same order
                    // SAVE_SETTINGS writes them. A blank line keeps the default, and lines after
                    // index 16 are ignored. A value that does not parse (for example "yes" for a
                    // bool) throws into the catch, which skips all the control assignments below,
                    // so the controls keep their designer values.
                    for (int i = 0, loopTo = line.GetUpperBound(0); i <= loopTo; i++)
                    {
                        if (line[i].Length > 0)
                        {
                            if ((i == 0))
                                bPlanets = Convert.ToBoolean(line[i]);
                            else if ((i == 1))
                                bNoiseSources = Convert.ToBoolean(line[i]);
                            else if ((i == 2))
                                sfilename = Convert.ToString(line[i]);
                            else if ((i == 3))
                                bfilestore = Convert.ToBoolean(line[i]);
                            else if ((i == 4))
                                bAuto = Convert.ToBoolean(line[i]);
                            else if ((i == 5))
                                strDate = Convert.ToString(line[i]);
                            else if ((i == 6))
                                loc1 = Convert.ToString(line[i]);
                            else if ((i == 7))
                                loc2 = Convert.ToString(line[i]);
                            else if ((i == 8))
                                bfileDisplay = Convert.ToBoolean(line[i]);
                            else if ((i == 9))
                                bImageDisplay = Convert.ToBoolean(line[i]);
                            else if ((i == 10))
                                bLabelImage = Convert.ToBoolean(line[i]);
                            else if ((i == 11))
                                pnlGrid.Height = Convert.ToInt32(line[i]);
                            else if ((i == 12))
                                bShowAzRa = Convert.ToBoolean(line[i]);
                            else if ((i == 13))
                                intDegStart = Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(line[i]));
                            else if ((i == 14))
                                iZoom = Convert.ToInt32(line[i]);
                            else if ((i == 15))
                                intMag = Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(line[i]));
                            else if ((i == 16))
                                seeGrid = Convert.ToBoolean(line[i]);
                        }
                    }
                }

                // Assigning these controls raises their change handlers when the value changes.
                // For example, chkPlanets reloads objects, chkAutoCalc starts the timer and
                // txtObs1 recomputes rLat/rLon. frmAstro_Load keeps blnPause set so the handlers
                // that redraw the background do nothing yet.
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
                // Only 2 is kept as a zoom; any other stored value becomes 1, so iZoom is always 1
                // or 2 after loading.
                if ((iZoom == 2))
                    ChkAboveZero.Checked = true;
                else
                {
                    iZoom = 1;
                    ChkAboveZero.Checked = false;
                }

                // The path separator follows the platform flag so the open dialog starts in the
                // astro subfolder on either system.
                string sep = @"\";
                if (USER_THINGS.GetUserDetail.mono_linux)
                    sep = @"/";
                dlgOpenFile.InitialDirectory = FILE_THINGS.clsFILE_PATHS.strBaseMufPath + "astro" + sep;
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("frmSOLAR.LOAD_SETTINGS(" + ex.ToString() + ")");
            }
        }

        private void SAVE_SETTINGS()
        {
            try
            {
                // Writes 17 lines whose order must match the index branches in LOAD_SETTINGS; a
                // new setting has to be added at the same position in both. The date and locators
                // come from the text boxes as currently typed, not from the last checked
                // strDate/loc1/loc2.
                string p = FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "astronav.dat";
                clsFILE_THINGS.WRITE_TEXT_FILE(p, bPlanets.ToString() + STRING_THINGS.GetVb_CrLf + bNoiseSources.ToString() + STRING_THINGS.GetVb_CrLf + sfilename.ToString() + STRING_THINGS.GetVb_CrLf + bfilestore.ToString() + STRING_THINGS.GetVb_CrLf + bAuto.ToString() + STRING_THINGS.GetVb_CrLf + txtDate.Text + STRING_THINGS.GetVb_CrLf + txtObs1.Text + STRING_THINGS.GetVb_CrLf + txtObs2.Text + STRING_THINGS.GetVb_CrLf + bfileDisplay.ToString() + STRING_THINGS.GetVb_CrLf + bImageDisplay.ToString() + STRING_THINGS.GetVb_CrLf + bLabelImage.ToString() + STRING_THINGS.GetVb_CrLf + pnlGrid.Height.ToString() + STRING_THINGS.GetVb_CrLf + bShowAzRa.ToString() + STRING_THINGS.GetVb_CrLf + intDegStart.ToString() + STRING_THINGS.GetVb_CrLf + iZoom.ToString() + STRING_THINGS.GetVb_CrLf + intMag.ToString() + STRING_THINGS.GetVb_CrLf + seeGrid.ToString(), false);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("frmSOLAR.SAVE_SETTINGS(" + ex.ToString() + ")");
            }
        }

        private void my_form_handlers()
        {
        }

        /// <summary>
        /// Order matters. blnPause is set before LOAD_SETTINGS so that handlers raised while the
        /// controls fill do not draw at the designer size. LOAD_ASTRO_OBJECTS follows because it
        /// reads bPlanets, bNoiseSources, bfilestore, bfileDisplay and sfilename. One explicit
        /// redraw is done after unpausing.
        /// </summary>
        private void frmAstro_Load(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    my_form_handlers();
                    blnPause = true;
                    clsFORM_THINGS.ADD_TABBED_FORM(Handle.ToString(), "Astro");
                    clsFORM_THINGS.Form_position_On_Open(this, "", false);
                    LOAD_SETTINGS();
                    LOAD_ASTRO_OBJECTS();
                    blnPause = false;
                    pnlImg1_SizeChanged(null, null);
                }
                catch
                {
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Picks one of four built-in lists (17, 10, 9 or 2 rows, depending on the planet and noise
        /// checkboxes). Sun is 0 and Moon is 1 in every list, and the planets keep 2..8 wherever
        /// they appear. This matters because rows without RA/Dec pass column 0 to OBJECT_POSITION
        /// as the object number. Built-ins carry magnitude -100, so they pass any magnitude setting
        /// in the combo range.
        /// </summary>
        private void LOAD_ASTRO_OBJECTS()
        {
            try
            {
                if (bPlanets & bNoiseSources)
                {
                    arrAstro = new[,]
                    {
                        {
                            "0",
                            "Sun",
                            "",
                            "",
                            "-100",
                            "FFFFFF"
                        },
                        {
                            "1",
                            "Moon",
                            "",
                            "",
                            "-100",
                            "FFFFFF"
                        },
                        {
                            "2",
                            "Mercury",
                            "",
                            "",
                            "-100",
                            "FFFFFF"
                        },
                        {
                            "3",
                            "Venus",
                            "",
                            "",
                            "-100",
                            "FFFFFF"
                        },
                        {
                            "4",
                            "Mars",
                            "",
                            "",
                            "-100",
                            "FFFFFF"
                        },
                        {
                            "5",
                            "Jupiter",
                            "",
                            "",
                            "-100",
                            "FFFFFF"
                        },
                        {
                            "6",
                            "Saturn",
                            "",
                            "",
                            "-100",
                            "FFFFFF"
                        },
                        {
                            "7",
                            "Uranus",
                            "",
                            "",
                            "-100",
                            "FFFFFF"
                        },
                        {
                            "8",
                            "Neptune",
                            "",
                            "",
                            "-100",
                            "FFFFFF"
                        },
                        {
                            "9",
                            "NOISE SOURCE Coldsky(+)",
                            "09h30m00.0s",
                            "+40d01m00.0s",
                            "-100",
                            "FFFFFF"
                        },
                        {
                            "10",
                            "NOISE SOURCE Coldsky(0)",
                            "22h30m00.0s",
                            "+00d00m00.0s",
                            "-100",
                            "FFFFFF"
                        },
                        {
                            "11",
                            "NOISE SOURCE Cassiopeia-A",
                            "23h23m25.8s",
                            "+58d48m53.4s",
                            "-100",
                            "FFFFFF"
                        },
                        {
                            "12",
                            "NOISE SOURCE Cygnus-A",
                            "19h58m12.0s",
                            "+40d36m00.0s",
                            "-100",
                            "FFFFFF"
                        },
                        {
                            "13",
                            "NOISE SOURCE Taurus-A",
                            "05h31m48.0s",
                            "+22d00m00.0s",
                            "-100",
                            "FFFFFF"
                        },
                        {
                            "14",
                            "NOISE SOURCE Virgo-A (M87)",
                            "12h28m12.0s",
                            "+12d42m00.0s",
                            "-100",
                            "FFFFFF"
                        },
                        {
                            "15",
                            "NOISE SOURCE Sagittarius-A",
                            "17h43m12.0s",
                            "-28d54m00.0s",
                            "-100",
                            "FFFFFF"
                        },
                        {
                            "16",
                            "NOISE SOURCE Andromeda M31",
                            "00h42m44.3s",
                            "+41d16m09.0s",
                            "-100",
                            "FFFFFF"
                        }
                    };
                }
                else if (bNoiseSources)
                {
                    arrAstro = new[,]
                    {
                        {
                            "0",
                            "Sun",
                            "",
                            "",
                            "-100",
                            "FFFFFF"
                        },
                        {
                            "1",
                            "Moon",
                            "",
                            "",
                            "-100",
                            "FFFFFF"
                        },
                        {
                            "2",
                            "NOISE SOURCE Coldsky(+)",
                            "09h30m00.0s",
                            "+40d01m00.0s",
                            "-100",
                            "FFFFFF"
                        },
                        {
                            "3",
                            "NOISE SOURCE Coldsky(0)",
                            "22h30m00.0s",
                            "+00d00m00.0s",
                            "-100",
                            "FFFFFF"
                        },
                        {
                            "4",
                            "NOISE SOURCE Cassiopeia-A",
                            "23h23m25.8s",
                            "+58d48m53.4s",
                            "-100",
                            "FFFFFF"
                        },
                        {
                            "5",
                            "NOISE SOURCE Cygnus-A",
                            "19h58m12.0s",
                            "+40d36m00.0s",
                            "-100",
                            "FFFFFF"
                        },
                        {
                            "6",
                            "NOISE SOURCE Taurus-A",
                            "05h31m48.0s",
                            "+22d00m00.0s",
                            "-100",
                            "FFFFFF"
                        },
                        {
                            "7",
                            "NOISE SOURCE Virgo-A (M87)",
                            "12h28m12.0s",
                            "+12d42m00.0s",
                            "-100",
                            "FFFFFF"
                        },
                        {
                            "8",
                            "NOISE SOURCE Sagittarius-A",
                            "17h43m12.0s",
                            "-28d54m00.0s",
                            "-100",
                            "FFFFFF"
                        },
                        {
                            "9",
                            "NOISE SOURCE Andromeda M31",
                            "00h42m44.3s",
                            "+41d16m09.0s",
                            "-100",
                            "FFFFFF"
                        }
                    };
                }
                else if (bPlanets)
                {
                    arrAstro = new[,]
                    {
                        {
                            "0",
                            "Sun",
                            "",
                            "",
                            "-100",
                            "FFFFFF"
                        },
                        {
                            "1",
                            "Moon",
                            "",
                            "",
                            "-100",
                            "FFFFFF"
                        },
                        {
                            "2",
                            "Mercury",
                            "",
                            "",
                            "-100",
                            "FFFFFF"
                        },
                        {
                            "3",
                            "Venus",
                            "",
                            "",
                            "-100",
                            "FFFFFF"
                        },
                        {
                            "4",
                            "Mars",
                            "",
                            "",
                            "-100",
                            "FFFFFF"
                        },
                        {
                            "5",
                            "Jupiter",
                            "",
                            "",
                            "-100",
                            "FFFFFF"
                        },
                        {
                            "6",
                            "Saturn",
                            "",
                            "",
                            "-100",
                            "FFFFFF"
                        },
                        {
                            "7",
                            "Uranus",
                            "",
                            "",
                            "-100",
                            "FFFFFF"
                        },
                        {
                            "8",
                            "Neptune",
                            "",
                            "",
                            "-100",
                            "FFFFFF"
                        }
                    };
                }
                else
                {
                    arrAstro = new[,]
                    {
                        {
                            "0",
                            "Sun",
                            "",
                            "",
                            "-100",
                            "FFFFFF"
                        },
                        {
                            "1",
                            "Moon",
                            "",
                            "",
                            "-100",
                            "FFFFFF"
                        }
                    };
                }

                // File rows are appended only when all three hold: store-file is on, the stored
                // file exists, and file display is on.
                if ((bfilestore & File.Exists(sfilename) & bfileDisplay))
                    LOAD_ASTRO_OBJECTS_FROM_FILE(sfilename);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("frmSOLAR.LOAD_ASTRO_OBJECTS(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Merges valid rows from a text file after the current arrAstro rows, building a new array
        /// and swapping it in. The auto-calc timer is paused during the load so a tick cannot start
        /// a calculation on a half-built table.
        /// </summary>
        private void LOAD_ASTRO_OBJECTS_FROM_FILE(string filename)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                if (chkAutoCalc.Checked)
                    tmrAstro.Stop();
                int i = 0;
                int j = 0;
                string[] line = null;
                string[] v = null;
                var sep = Convert.ToChar(",");
                int lines = 0;
                if (File.Exists(filename))
                {
                    // The text has quotes and the characters handled by CLEAN_CARRIAGE_DATA
                    // removed and its tabs deleted, and is then split on line feeds, one candidate
                    // object per line.
                    line = clsSTRING_THINGS.CLEAN_CARRIAGE_DATA(clsSTRING_THINGS.REMOVE_QUOTES(clsFILE_THINGS.READ_TEXT_FILE(filename))).Replace(STRING_THINGS.GetVb_Tab, "").Split(Convert.ToChar(STRING_THINGS.GetVb_Lf));
                    // Capacity is the file's upper bound plus arrAstro's upper bound plus 1, and
                    // the allocation adds 1 more, giving file lines plus existing rows. Example:
                    // 17 built-ins and 5 file lines give 4+16+1=21, so 22 rows, enough even if
                    // every line is accepted.
                    lines = line.GetUpperBound(0) + arrAstro.GetUpperBound(0) + 1;
                }

                string[,] temparrAstro = new string[lines + 1, 6];
                // Existing rows are copied first so that the built-ins keep their indexes;
                // afterwards j points at the next free row.
                for (i = 0; i <= arrAstro.GetUpperBound(0); i++)
                {
                    temparrAstro[j, 0] = arrAstro[j, 0];
                    temparrAstro[j, 1] = arrAstro[j, 1];
                    temparrAstro[j, 2] = arrAstro[j, 2];
                    temparrAstro[j, 3] = arrAstro[j, 3];
                    temparrAstro[j, 4] = arrAstro[j, 4];
                    temparrAstro[j, 5] = arrAstro[j, 5];
                    j += 1;
                }

                if (File.Exists(filename))
                {
                    for (i = 0; i <= line.GetUpperBound(0); i++)
                    {
                        // A '#' anywhere in the line skips it, not only at the start.
                        if (line[i].IndexOf("#") == -1)
                        {
                            v = line[i].Split(sep);
                            // A line is accepted when it has at least three comma fields, the
                            // trimmed RA is 11 characters and the trimmed Dec is 12. & binds
                            // tighter than &&, so both length tests run only after the field count
                            // passes. Example: "Vega, 18h36m56.3s, +38d47m01.3s, 0.03, AABBFF" is
                            // accepted with magnitude 0.03 and colour AABBFF.
                            if ((v.GetUpperBound(0) >= 2 && v[1].Trim().Length == 11 & v[2].Trim().Length == 12))
                            {
                                // Column 0 is renumbered with the running j, so file objects
                                // continue after the built-ins. Because these rows always carry
                                // RA/Dec, THREAD_ASTRO positions them from coordinates and never
                                // uses this number as an object number.
                                temparrAstro[j, 0] = j.ToString();
                                temparrAstro[j, 1] = v[0].Trim();
                                temparrAstro[j, 2] = v[1].Trim();
                                temparrAstro[j, 3] = v[2].Trim();
                                // Five fields give a magnitude and a colour, four give a magnitude
                                // with white, and three or more than five give magnitude 0 with
                                // white.
                                if ((v.GetUpperBound(0) == 4))
                                {
                                    temparrAstro[j, 4] = v[3].Trim();
                                    temparrAstro[j, 5] = v[4].Trim();
                                }
                                else if ((v.GetUpperBound(0) == 3))
                                {
                                    temparrAstro[j, 4] = v[3].Trim();
                                    temparrAstro[j, 5] = "FFFFFF";
                                }
                                else
                                {
                                    temparrAstro[j, 4] = "0";
                                    temparrAstro[j, 5] = "FFFFFF";
                                }

                                j += 1;
                            }
                        }
                    }
                }

                // j ended one past the last filled row. Stepping back lets newAstro be sized to
                // exactly the accepted rows, which drops the unused capacity.
                j -= 1;
                string[,] newAstro = new string[j + 1, 6];
                for (i = 0; i <= j; i++)
                {
                    newAstro[i, 0] = temparrAstro[i, 0];
                    newAstro[i, 1] = temparrAstro[i, 1];
                    newAstro[i, 2] = temparrAstro[i, 2];
                    newAstro[i, 3] = temparrAstro[i, 3];
                    newAstro[i, 4] = temparrAstro[i, 4];
                    newAstro[i, 5] = temparrAstro[i, 5];
                }

                arrAstro = newAstro;
                temparrAstro = null;
                newAstro = null;
                try
                {
                    var cls = new MemoryManagement();
                    cls.FlushMemory(1);
                    Cursor = Cursors.Default;
                }
                catch
                {
                    Cursor = Cursors.Default;
                }

                // Restarts the timer only if auto-calc is on, mirroring the stop at the top.
                if (chkAutoCalc.Checked)
                    tmrAstro.Start();
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("frmSOLAR.LOAD_ASTRO_OBJECTS_FROM_FILE(" + ex.ToString() + ")");
            }
        }

        private void cmdExit_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Checks the inputs on the UI thread, stores them in fields and starts the worker. The
        /// timer also calls it with null arguments. Nothing happens while publish_data.blnRaise is
        /// false.
        /// </summary>
        private void cmdGetSolar_Click(object sender, EventArgs e)
        {
            try
            {
                if ((publish_data.blnRaise))
                {
                    if (STRING_THINGS.IS_DATE(txtDate.Text))
                    {
                        // The date is normalised into the text form that THREAD_ASTRO later parses
                        // back with Convert.ToDateTime.
                        strDate = clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(Convert.ToDateTime(txtDate.Text), "-", " ", ":", true);
                        // An empty result from CHECK_LOCATOR_SYNTAX counts as no observer; at
                        // least one of the two must be non-empty to calculate.
                        loc1 = clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(txtObs1.Text);
                        loc2 = clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(txtObs2.Text);
                        // Captured here because the worker must not read control sizes. The worker
                        // divides by iZoom again to size its bitmap. Example: a 575x43 panel at
                        // zoom 2 gives iWdh 1150 and iHt 86, and a 575x43 bitmap.
                        iHt = pnlImg2.Height * iZoom;
                        iWdh = pnlImg2.Width * iZoom;
                        // A zero size, as with a collapsed panel, is replaced by 1 so that bitmap
                        // creation and the divisions stay valid.
                        if ((iHt == 0 | iWdh == 0))
                        {
                            iHt = 1;
                            iWdh = 1;
                        }

                        if ((loc1.Length > 0 | loc2.Length > 0))
                        {
                            // A new worker starts only when none is alive, so a click or tick
                            // during a long run is dropped. The button is re-enabled in the
                            // worker's finally block, and the grid only in POPULATE_DATAGRID.
                            if (thrAstro != null)
                            {
                                if (!thrAstro.IsAlive)
                                {
                                    cmdGetSolar.Enabled = false;
                                    grid_astro.Enabled = false;
                                    thrAstro = new Thread(THREAD_ASTRO);
                                    // A background thread does not keep the process running after
                                    // the form closes.
                                    thrAstro.IsBackground = true;
                                    thrAstro.Priority = ThreadPriority.Normal;
                                    thrAstro.Start();
                                }
                            }
                            else
                            {
                                cmdGetSolar.Enabled = false;
                                grid_astro.Enabled = false;
                                thrAstro = new Thread(THREAD_ASTRO);
                                thrAstro.IsBackground = true;
                                thrAstro.Priority = ThreadPriority.Normal;
                                thrAstro.Start();
                            }
                        }
                        else
                        {
                            // Errors are reported in the summary box instead of a dialog.
                            txtSolar1.Text = "Invalid locator(s)!!";
                        }
                    }
                    else
                    {
                        txtSolar1.Text = "Invalid Date!!";
                    }
                }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("frmSOLAR.THREAD_ASTRO(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Runs off the UI thread. For each object that passes the magnitude filter and each
        /// observer with a locator, it computes the position, optionally adds a grid row and
        /// optionally plots a point, then passes everything to POPULATE_DATAGRID through Invoke. It
        /// reads only fields set before the thread started.
        /// </summary>
        private void THREAD_ASTRO()
        {
            try
            {
                var dt = clsSOLAR.CREATE_ASTRO_TABLE();
                string strData = "";
                var dte = Convert.ToDateTime(strDate);
                var cls = new clsLiveMufCalcs();
                SOLAR.Astro_data astrodata;
                var sb = new StringBuilder();
                double ObsLat = 0;
                double ObsLon = 0;
                var arrLoc = new string[2, 2];
                DataRow dr = null;
                int recordCount = 0;
                // A 1x1 placeholder keeps gImage valid and bmImage non-null when image display is
                // off.
                var bmImage = new Bitmap(1, 1);
                Graphics gImage = null;
                float pointSize = 2f;
                gImage = Graphics.FromImage(bmImage);
                gImage.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                var fnt = new Font("Arial", 7, FontStyle.Bold);
                var brsh = Brushes.Yellow;
                SizeF mysize = default;
                var pthPen = Color.White;
                float x = 0;
                float y = 0;
                double maglevel = 0;
                string str = null;
                // Two observer slots, each with a locator and the prefix used in grid object
                // names; an empty locator is skipped inside the loop.
                arrLoc[0, 0] = loc1;
                arrLoc[0, 1] = "(Obs1) ";
                arrLoc[1, 0] = loc2;
                arrLoc[1, 1] = "(Obs2) ";
                if (bImageDisplay)
                {
                    // The bitmap is pnlImg2's size, because iWdh and iHt were scaled by iZoom. It
                    // is transparent so the pnlImg1 grid shows through beneath the points.
                    bmImage = new Bitmap(Convert.ToInt32(iWdh / (double)iZoom), Convert.ToInt32(iHt / (double)iZoom), System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                    bmImage.MakeTransparent();
                    gImage = Graphics.FromImage(bmImage);
                    gImage.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                }

                for (int j = 0, loopTo = arrAstro.GetUpperBound(0); j <= loopTo; j++)   // objects loop
                {
                    // intMag is in tenths. Example: a combo value of 60 allows magnitudes up to
                    // 6.0, so a 6.5 star is skipped and a 5.8 star is kept. Built-ins at -100
                    // always pass within the combo range.
                    maglevel = NUMBER_THINGS.STR_TO_NUM(arrAstro[j, 4]);
                    if (maglevel <= intMag / 10d)
                    {
                        // Styling matches the name exactly, so a file object named "Sun" or "Mars"
                        // also gets that colour and size.
                        if ((arrAstro[j, 1] == "Sun"))
                        {
                            pthPen = Color.Yellow;
                            pointSize = 6f;
                        }
                        else if ((arrAstro[j, 1] == "Moon"))
                        {
                            pthPen = Color.DarkGray;
                            pointSize = 5f;
                        }
                        else if ((arrAstro[j, 1] == "Mercury"))
                        {
                            pthPen = Color.DarkGray;
                            pointSize = 2f;
                        }
                        else if ((arrAstro[j, 1] == "Venus"))
                        {
                            pthPen = Color.Gold;
                            pointSize = 4f;
                        }
                        else if ((arrAstro[j, 1] == "Mars"))
                        {
                            pthPen = Color.Red;
                            pointSize = 4f;
                        }
                        else if ((arrAstro[j, 1] == "Jupiter"))
                        {
                            pthPen = Color.Orange;
                            pointSize = 3.5f;
                        }
                        else if ((arrAstro[j, 1] == "Saturn"))
                        {
                            pthPen = Color.LightYellow;
                            pointSize = 3f;
                        }
                        else if ((arrAstro[j, 1] == "Uranus"))
                        {
                            pthPen = Color.Cyan;
                            pointSize = 2.5f;
                        }
                        else if ((arrAstro[j, 1] == "Neptune"))
                        {
                            pthPen = Color.LightBlue;
                            pointSize = 2f;
                        }
                        else // stars
                        {
                            try
                            {
                                // The colour comes from column 5 with '#' added; text that is not
                                // valid hex falls back to white.
                                pthPen = ColorTranslator.FromHtml("#" + arrAstro[j, 5]);
                            }
                            catch
                            {
                                pthPen = ColorTranslator.FromHtml("#FFFFFF");
                            }

                            // Brighter stars are drawn larger. Below 0 the size is 1.9. From 0 to
                            // 10 it is (10-m)*0.17+0.001, so m=0 gives 1.701, m=5 gives 0.851 and
                            // m=10 gives 0.001. Above 10 it is (22-m)*0.01/1.1+0.001, so m=12
                            // gives about 0.092.
                            if ((maglevel < 0))
                                pointSize = 1.9f;
                            else if ((maglevel > 10))
                                pointSize = Convert.ToSingle((22d - maglevel) * .01d / 1.1d + .001d);
                            else
                                pointSize = Convert.ToSingle((10d - maglevel) * .17d + .001d);
                        }

                        // k=0 is observer 1 and k=1 is observer 2.
                        for (int k = 0; k <= 1; k++)   // each observer
                        {
                            {
                                if (arrLoc[k, 0].Length > 0)
                                {
                                    // The test locator skips locator conversion and uses fixed
                                    // radians of π/3 and π/12, the 60° latitude and 15° longitude
                                    // given in the Test Data tooltip.
                                    if ((arrLoc[k, 0] == "JP70MA00AA00"))
                                    {
                                        ObsLat = 1.0471975511965976d;
                                        ObsLon = .2617993877991494d;
                                    }
                                    else
                                    {
                                        ObsLat = cls.CALCULATE_LATITUDE(arrLoc[k, 0]);
                                        ObsLon = cls.CALCULATE_LONGITUDE(arrLoc[k, 0]);
                                    }

                                    // Rows with 11/12-character RA/Dec are positioned from that
                                    // text with object number -1; all other rows pass column 0 as
                                    // the object number with empty coordinates. Noise sources and
                                    // file rows take the first path, and the Sun, Moon and planets
                                    // the second.
                                    if ((arrAstro[j, 2].Length == 11 & arrAstro[j, 3].Length == 12))
                                    {
                                        astrodata = clsSOLAR.OBJECT_POSITION(-1, Convert.ToInt32(dte.Year), Convert.ToInt32(dte.Month), Convert.ToInt32(dte.Day), Convert.ToInt32(dte.Hour), Convert.ToInt32(dte.Minute), Convert.ToInt32(dte.Second), Convert.ToInt32(dte.Millisecond), ObsLat, ObsLon, false, 0, arrAstro[j, 2], arrAstro[j, 3]);
                                    }
                                    else
                                    {
                                        astrodata = clsSOLAR.OBJECT_POSITION(Convert.ToInt32(arrAstro[j, 0]), Convert.ToInt32(dte.Year), Convert.ToInt32(dte.Month), Convert.ToInt32(dte.Day), Convert.ToInt32(dte.Hour), Convert.ToInt32(dte.Minute), Convert.ToInt32(dte.Second), Convert.ToInt32(dte.Millisecond), ObsLat, ObsLon, false, 0, "", "");
                                    }

                                    // The summary is built once, from the row at index 1 (the Moon
                                    // in every built-in list) for the first observer processed;
                                    // after that strData is non-empty and the block is skipped. It
                                    // supplies lunar distance and phase.
                                    if ((j == 1) && string.IsNullOrEmpty(strData))
                                    {
                                        sb.AppendLine("Julian date:     " + Math.Round(astrodata.Julian, 5));
                                        // Radians become degrees through *360/2π (π/2 gives 90).
                                        // Sidereal time is turned into degrees and then formatted
                                        // as h/m/s.
                                        sb.AppendLine("Sidereal Time:   " + cls.DEGREES_HOURS(astrodata.Sidereal * 360d / (2d * Math.PI), "h", "m", "s", " ", false, true, 2));
                                        sb.AppendLine("Ecliptic:        " + Math.Round(astrodata.Ecliptic * 360d / (2d * Math.PI), 6) + " deg");
                                        sb.AppendLine("Solar Longitude: " + Math.Round(astrodata.Longitude * 360d / (2d * Math.PI), 6) + " deg");
                                        sb.AppendLine("Lunar Distance:  " + Math.Round(astrodata.qrb, 2) + " km");
                                        sb.AppendLine("Lunar phase (i): " + Math.Round(astrodata.SunAngDiff, 2) + " %");
                                        strData = sb.ToString();
                                    }

                                    // Rows are built only when the grid is shown. recordCount
                                    // grows either way, so the count label and the plot still work
                                    // with the grid hidden.
                                    if (seeGrid)
                                    {
                                        dr = dt.NewRow();
                                        dr["Object"] = arrLoc[k, 1] + arrAstro[j, 1];
                                        dr["AZ deg"] = Math.Round(astrodata.Azimuth * 360d / (2d * Math.PI), 3);
                                        dr["EL deg"] = Math.Round(astrodata.Altitude * 360d / (2d * Math.PI), 3);
                                        dr["RA deg"] = Math.Round(astrodata.RA * 360d / (2d * Math.PI), 3);
                                        dr["RA hours"] = astrodata.RaHours;
                                        dr["Dec deg"] = Math.Round(astrodata.DEC * 360d / (2d * Math.PI), 4);
                                        dr["GHA deg"] = Math.Round(astrodata.gHA * 360d / (2d * Math.PI), 4);
                                        dr["Data Date"] = clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(dte, "-", " ", ":", true);
                                        dr["Obs Lat deg"] = ObsLat * 360d / (2d * Math.PI);
                                        dr["Obs Lon deg"] = ObsLon * 360d / (2d * Math.PI);
                                        dr["Obs Locator"] = arrLoc[k, 0];
                                        dr["Day Number"] = astrodata.DayNumber;
                                        dr["Sidereal Time"] = astrodata.Sidereal * 360d / (2d * Math.PI);
                                        dr["Ecliptic deg"] = astrodata.Ecliptic * 360d / (2d * Math.PI);
                                        dr["Solar Lon deg"] = astrodata.Longitude * 360d / (2d * Math.PI);
                                        dr["Lunar distance"] = astrodata.qrb;
                                        dr["Julian Day"] = astrodata.Julian;
                                        // Holds the running count before its increment, so numbers
                                        // run 0, 1, 2... across both observers.
                                        dr["Object Number"] = recordCount;
                                        dr["Object lat deg"] = astrodata.ObjLatitude * 360d / (2d * Math.PI);
                                        dr["Object lon deg"] = astrodata.ObjLongitude * 360d / (2d * Math.PI);
                                        dr["Magnitude"] = maglevel;
                                        dr["Obj Lum"] = astrodata.SunAngDiff;
                                        dt.Rows.Add(dr);
                                    }

                                    recordCount += 1;
                                    if (bImageDisplay)
                                    {
                                        x = Convert.ToSingle(astrodata.Azimuth * 360d / (2d * Math.PI));
                                        y = Convert.ToSingle(astrodata.Altitude * 360d / (2d * Math.PI));
                                        // With one observer the label is the plain name. With two,
                                        // "(Obs1) " becomes "(1) " and "(Obs2) " becomes "(2) ".
                                        // The "NOISE SOURCE " prefix is dropped to keep labels
                                        // short.
                                        if ((arrLoc[1, 0].Length == 0))
                                            str = arrAstro[j, 1];
                                        else
                                            str = arrLoc[k, 1].Replace("Obs", "") + arrAstro[j, 1];
                                        str = str.Replace("NOISE SOURCE ", "");

                                        // x = iWdh/360 * ((az + 360 - start) % 360), less half a
                                        // point so the ellipse is centred. Example: iWdh 720,
                                        // start 90, az 45 gives (45+270)%360 = 315, so x is 630.
                                        // At zoom 2 iWdh is twice the bitmap width, so azimuths
                                        // more than 180° past the start fall off the right edge.
                                        x = Convert.ToSingle(iWdh / 360d * ((x + (360d - intDegStart)) % 360d) - pointSize / 2d);
                                        // y = iHt - iHt/180*(el+90). Example with iHt 200 at zoom
                                        // 1: el 90 gives 0, el 0 gives 100 and el -90 gives 200.
                                        // At zoom 2 (iHt twice the height), el 0 lands on the
                                        // bottom edge, so objects below the horizon fall outside
                                        // the bitmap.
                                        y = Convert.ToSingle(iHt - (iHt / 180d) * (y + 90d) - pointSize / 2d);
                                        gImage.DrawEllipse(new Pen(pthPen, pointSize), x, y, pointSize, pointSize);

                                        if (bLabelImage)
                                        {
                                            mysize = gImage.MeasureString(str, fnt);
                                            // The label is centred horizontally on the point using
                                            // its measured width and raised by the point size plus
                                            // 1.2 times the font size.
                                            gImage.DrawString(str, fnt, brsh, Convert.ToSingle(x - mysize.Width / 2d), Convert.ToSingle(y - (pointSize + fnt.Size * 1.2d)));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                dr = null;
                // The Graphics object is disposed before the bitmap is handed to the UI thread,
                // which then owns the bitmap.
                gImage.Dispose();
                Thread.Sleep(5);
                try
                {
                    var cls2 = new MemoryManagement();
                    cls2.FlushMemory(0);
                }
                catch
                {
                }

                // Invoke blocks the worker until POPULATE_DATAGRID has run on the UI thread; the
                // results travel as arguments, not through shared fields.
                Invoke(new enableupdate_DATAGRID(POPULATE_DATAGRID), new object[]{dt,strData, recordCount, bmImage});
            }
            catch (Exception ex)
            {
                // Errors are reported only while blnRaise is true and are silent otherwise.
                if (publish_data.blnRaise)
                {
                    clsERR.ERR_HND("frmSOLAR.cmdGetSolar_Click(" + ex.ToString() + ")");
                }
            }
            finally
            {
                try
                {
                    // In finally so that Calculate is re-enabled even after a failure. It is
                    // marshalled to the UI thread and skipped when blnRaise is false.
                    if (publish_data.blnRaise)   // closing?
                        Invoke(new FORM_THINGS.enableupdate_Cmd_enable(clsFORM_THINGS.update_Cmd_enable), cmdGetSolar, true);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Its signature must match POPULATE_DATAGRID for the Invoke call in THREAD_ASTRO.
        /// </summary>
        private delegate void enableupdate_DATAGRID(DataTable dt, string strData, int recordcount, Bitmap bm);

        /// <summary>
        /// Runs on the UI thread. The summary text and count always update. The grid and image
        /// update only when at least one record was produced, so a run with none leaves the
        /// previous grid and plot in place. grid_astro is re-enabled only on the grid path here.
        /// </summary>
        private void POPULATE_DATAGRID(DataTable dt, string strData, int recordcount, Bitmap bm)
        {
            try
            {
                txtSolar1.Text = strData;
                lblObjectCount.Text = recordcount.ToString();
                if ((recordcount > 0))
                {
                    if (seeGrid)
                    {
                        clsFORM_THINGS.POPULATE_GRID_VIEW(dt, grid_astro);
                        grid_astro.Enabled = true;
                    }

                    if (bImageDisplay)
                    {
                        // The new plot is swapped in before the old bitmap is disposed, so the
                        // panel never paints a disposed image.
                        Image oldImg2 = pnlImg2.BackgroundImage;
                        pnlImg2.BackgroundImage = bm;
                        if (oldImg2 != null)
                            oldImg2.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("frmSOLAR.POPULATE_DATAGRID(" + ex.ToString() + ")");
            }
        }

        private void lblDateTime_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Double-clicking the label fills in the current UTC time in the same format the
                // calculation expects.
                txtDate.Text = clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow, "-", " ", ":", true);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fires every 5000 ms (designer interval). It stamps the current UTC time, then calls
        /// Calculate, which starts nothing new if the previous worker is still running.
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
            catch
            {
            }
        }

        private void chkAutoCalc_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // bAuto is what SAVE_SETTINGS stores; the timer follows the checkbox directly.
                bAuto = chkAutoCalc.Checked;
                if (chkAutoCalc.Checked)
                    tmrAstro.Start();
                else
                    tmrAstro.Stop();
            }
            catch
            {
            }
        }

        private void mnuSearchCopy_Click(object sender, EventArgs e)
        {
            try
            {
                // The grid must be the active control. Otherwise the cast gives null, the
                // exception is swallowed and nothing is copied. The mode set here stays on the
                // grid for later keyboard copies.
                var dgv = ActiveControl as DataGridView;
                dgv.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithAutoHeaderText;
                Clipboard.SetDataObject(dgv.GetClipboardContent());   // Copy to the clipboard.
            }
            catch
            {
            }
        }

        private void mnuCopyWithHeads_Click(object sender, EventArgs e)
        {
            try
            {
                var dgv = ActiveControl as DataGridView;
                // Headers are always included, the same mode the designer sets as the grid's
                // default.
                dgv.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
                Clipboard.SetDataObject(dgv.GetClipboardContent());   // Copy to the clipboard.
            }
            catch
            {
            }
        }

        private void lblObs1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Setting the text raises txtObs1_TextChanged, which updates rLat/rLon for the
                // mouse readout.
                txtObs1.Text = USER_THINGS.GetUserDetail.strLocator;
            }
            catch
            {
            }
        }

        private void Label2_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Wired in the designer to lblObs2's DoubleClick; puts the home locator into
                // observer 2.
                txtObs2.Text = USER_THINGS.GetUserDetail.strLocator;
            }
            catch
            {
            }
        }

        private void chkTest_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Checking loads the test date and locator and clears observer 2; unchecking
                // leaves the fields as they are. Nothing is recalculated until Calculate.
                bTest = ((CheckBox)sender).Checked;
                if ((bTest))
                {
                    txtDate.Text = "1990-04-19 00:00:00";
                    txtObs1.Text = "JP70MA00AA00";
                    txtObs2.Text = "";
                }
            }
            catch
            {
            }
        }

        private void chkPlanets_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The table is reloaded only when no worker is alive; during a run the click is
                // ignored and bPlanets keeps its old value while the checkbox shows the new state.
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
            catch
            {
            }
        }

        private void chkNoiseSources_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Same rule as the planets checkbox: changes apply only when no worker is running.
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
            catch
            {
            }
        }

        private void chkFileStore_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Only the flag changes; it takes effect at the next LOAD_ASTRO_OBJECTS.
                if (thrAstro != null)
                {
                    if (!thrAstro.IsAlive)
                    {
                        bfilestore = chkFileStore.Checked;
                    }
                }
                else
                {
                    bfilestore = chkFileStore.Checked;
                }
            }
            catch
            {
            }
        }

        private void cmdOpenFile_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog opens only when no worker is alive, because its FileOk handler
                // replaces arrAstro.
                if (thrAstro != null)
                {
                    if (!thrAstro.IsAlive)
                    {
                        dlgOpenFile.ShowDialog();
                    }
                }
                else
                {
                    dlgOpenFile.ShowDialog();
                }
            }
            catch
            {
            }
        }

        private void dlgOpenFile_FileOk(object sender, CancelEventArgs e)
        {
            try
            {
                // The path is stored and file display is forced on without ticking
                // chkFileDataDisplay. The file rows are added only if store-file is also on, since
                // LOAD_ASTRO_OBJECTS checks bfilestore as well.
                sfilename = dlgOpenFile.FileName;
                bfileDisplay = true;
                LOAD_ASTRO_OBJECTS();
            }
            catch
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
            catch
            {
            }
        }

        /// <summary>
        /// In tenths of a magnitude; the default 220 means 22.0, the top of the combo range.
        /// </summary>
        private int intMag = 220;

        /// <summary>
        /// Draws the static grid layer on pnlImg1 and resets pnlImg2 to transparent. Besides
        /// resizes, it is called directly with nulls after loading and after grid start or zoom
        /// changes. It does nothing while paused, when image display is off or hidden, or unless
        /// the panel is over 150 wide and the form over 150 high.
        /// </summary>
        private void pnlImg1_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                if ((!blnPause & bImageDisplay & pnlImg1.Visible & pnlImg1.Width > 150 & Height > 150))
                {
                    var bm1 = new Bitmap(pnlImg1.Width, pnlImg1.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                    Graphics g1 = null;
                    g1 = Graphics.FromImage(bm1);
                    g1.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    g1.FillRectangle(new SolidBrush(Color.Black), 0, 0, pnlImg1.Width, pnlImg1.Height);
                    // The drawing is scaled by zoom. At zoom 2 the horizon line at ht*0.5 falls on
                    // the bottom edge and the wd*0.25 line on the middle, while the half and
                    // three-quarter lines lie at or beyond the right edge. The lines mark the
                    // horizon and the quarter-azimuth points.
                    float wd = pnlImg1.Width * iZoom;
                    float ht = pnlImg1.Height * iZoom;
                    var fnt = new Font("Arial", 8, FontStyle.Bold);
                    var brsh = Brushes.Yellow;
                    SizeF mysize = default;
                    string str = null;
                    g1.DrawLine(new Pen(Color.Gray, 0.0001f), 0f, Convert.ToSingle(ht * .5d), wd, Convert.ToSingle(ht * .5d));
                    g1.DrawLine(new Pen(Color.Gray, 0.0001f), Convert.ToSingle(wd * .25d), 0f, Convert.ToSingle(wd * .25d), ht);
                    g1.DrawLine(new Pen(Color.Gray, 0.0001f), Convert.ToSingle(wd * .5d), 0f, Convert.ToSingle(wd * .5d), ht);
                    g1.DrawLine(new Pen(Color.Gray, 0.0001f), Convert.ToSingle(wd * .75d), 0f, Convert.ToSingle(wd * .75d), ht);
                    str = "0" + Convert.ToChar(176) + " elevation, (horizon)";

                    // The horizon caption starts at x 0 because mysize is still empty at this
                    // point. At zoom 2 it is raised a full font height to stay above the bottom
                    // edge; at zoom 1 it is centred on the line.
                    if ((iZoom != 1))
                        g1.DrawString(str, fnt, brsh, Convert.ToSingle(mysize.Width), Convert.ToSingle(ht * .5d - fnt.Height));
                    else
                        g1.DrawString(str, fnt, brsh, Convert.ToSingle(mysize.Width), Convert.ToSingle(ht * .5d - fnt.Height / 2d));
                    // Each quarter line is labelled with start plus 90, 180 or 270, modulo 360;
                    // adding 360 first keeps the sum positive. Example: a start of 315 gives
                    // 765%360=45, 855%360=135 and 945%360=225.
                    str = ((90d + (360d + intDegStart)) % 360d).ToString().Replace("360", "0") + Convert.ToChar(176);
                    mysize = g1.MeasureString(str, fnt);
                    g1.DrawString(str, fnt, brsh, Convert.ToSingle(wd * .25d - mysize.Width / 2d), Convert.ToSingle(fnt.Height / 2d));
                    str = ((180d + (360d + intDegStart)) % 360d).ToString().Replace("360", "0") + Convert.ToChar(176);
                    mysize = g1.MeasureString(str, fnt);
                    g1.DrawString(str, fnt, brsh, Convert.ToSingle(wd * .5d - mysize.Width / 2d), Convert.ToSingle(fnt.Height / 2d));
                    str = ((270d + (360d + intDegStart)) % 360d).ToString().Replace("360", "0") + Convert.ToChar(176);
                    mysize = g1.MeasureString(str, fnt);
                    g1.DrawString(str, fnt, brsh, Convert.ToSingle(wd * .75d - mysize.Width / 2d), Convert.ToSingle(fnt.Height / 2d));
                    fnt = new Font("Arial", 6, FontStyle.Bold);
                    // Small grey text in the panel's bottom-right corner; dividing by iZoom
                    // cancels the zoom so the corner is the real panel corner.
                    g1.DrawString("(c) ZALNELIN & PRIRARIX", fnt, new SolidBrush(Color.Gray), Convert.ToSingle(wd / (double)iZoom) - g1.MeasureString("(c) ZALNELIN & PRIRARIX", fnt).Width, Convert.ToSingle(ht / (double)iZoom) - fnt.Height);
                    g1.Dispose();
                    // Swapped in before the old background is disposed, as with the plot layer.
                    Image oldImg1 = pnlImg1.BackgroundImage;
                    pnlImg1.BackgroundImage = bm1;
                    if (oldImg1 != null)
                        oldImg1.Dispose();
                    // Clearing the plot layer erases the previous points; they come back at the
                    // next Calculate.
                    bm1 = new Bitmap(pnlImg1.Width, pnlImg1.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                    bm1.MakeTransparent();
                    Image oldImg2 = pnlImg2.BackgroundImage;
                    pnlImg2.BackgroundImage = bm1;
                    if (oldImg2 != null)
                        oldImg2.Dispose();
                    bm1 = new Bitmap(1, 1);
                    g1 = Graphics.FromImage(bm1);
                    g1.Dispose();
                    bm1.Dispose();
                }
            }
            catch
            {
            }
        }

        private void chkDisplayImg_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Only the flag and the panel's visibility change; points are drawn at the next
                // Calculate.
                if ((chkDisplayImg.Checked))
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
            catch
            {
            }
        }

        /// <summary>
        /// Mouse readout, the inverse of the plot mapping. az = (X/width*360/zoom + start) % 360;
        /// for example width 720, X 180, zoom 1, start 270 gives 90+270 = 360, so 0. el =
        /// (Y/height/zoom)*-180+90; Y 0 gives 90, Y equal to the height gives -90 at zoom 1 and 0
        /// at zoom 2.
        /// </summary>
        private void pnlImg3_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if ((bShowAzRa))
                {
                    double az = 0;
                    double el = 0;
                    double ra = 0;
                    double dec = 0;
                    az = (e.X / (double)((DoubleBufferPanel)sender).Width * 360d / (double)iZoom + intDegStart) % 360d;
                    if ((az == 360d))
                        az = 0d;
                    el = (e.Y / (double)((DoubleBufferPanel)sender).Height / (double)iZoom) * -180d + 90d;
                    lblAz.Text = NUMBER_TO_STR(az, "0.0") + Convert.ToChar(176);
                    lblEl.Text = NUMBER_TO_STR(el, "0.0") + Convert.ToChar(176);
                    // RA/Dec use observer 1's location and the date text as typed, not the time of
                    // the last calculation. If either coordinate is exactly zero, it counts as no
                    // location and the RA/Dec labels keep their last text.
                    if (STRING_THINGS.IS_DATE(txtDate.Text))
                    {
                        var dte = Convert.ToDateTime(txtDate.Text);
                        if ((!(rLat == 0d) & !(rLon == 0d)))
                        {
                            clsSOLAR.AZ_EL_TO_RA_DEC(az * (2d * Math.PI) / 360d, el * (2d * Math.PI) / 360d, dte.Year, dte.Month, dte.Day, dte.Hour, dte.Minute, dte.Second, dte.Millisecond, rLat, rLon, ref ra, ref dec);
                            lblRA.Text = NUMBER_TO_STR(ra, "0.000");
                            lblDec.Text = NUMBER_TO_STR(dec, "0.000");
                        }
                    }
                }
            }
            catch
            {
            }
        }

        private void chkLabelObjects_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Takes effect at the next Calculate.
                bLabelImage = chkLabelObjects.Checked;
            }
            catch
            {
            }
        }

        private void dlgSaveFile_FileOk(object sender, CancelEventArgs e)
        {
            try
            {
                var cls = new FILE_THINGS();
                // Both layers are copied into new bitmaps and passed with FilterIndex, the 1-based
                // position of the chosen entry in the save dialog's filter list.
                cls.SAVE_MAP(dlgSaveFile.FilterIndex, dlgSaveFile.FileName, pnlImg1.Width, pnlImg1.Height, new Bitmap(pnlImg1.BackgroundImage), new Bitmap(pnlImg2.BackgroundImage), false, pnlImg1.Width, pnlImg1.Height);
            }
            catch
            {
            }
        }

        private void mnuCopyImage_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    Cursor = Cursors.AppStarting;
                    var pb = new PictureBox();
                    // The background and then the transparent plot are composited into a
                    // panel-sized bitmap. SetDataObject with true leaves the image on the
                    // clipboard after the program exits. With no background image DrawImage
                    // throws, the error is reported, and finally restores the cursor.
                    Image img = new Bitmap(pnlImg1.Width, pnlImg1.Height);
                    Graphics bgraphics = Graphics.FromImage(img);
                    pb.Image = img;
                    bgraphics.DrawImage(pnlImg1.BackgroundImage, 0, 0);
                    if (pnlImg2.BackgroundImage != null)
                        bgraphics.DrawImage(pnlImg2.BackgroundImage, 0, 0);
                    pb.Refresh();
                    Clipboard.SetDataObject(pb.Image, true);
                    pb.Image = new Bitmap(1, 1);
                    bgraphics.Dispose();
                    img = new Bitmap(1, 1);
                    img.Dispose();
                    pb.Dispose();
                    return;
                }
                catch (Exception ex)
                {
                    var cls = new ERROR_THINGS();
                    cls.ERR_HND("frmAstro.mnuCopyImage_Click(" + ex.ToString() + ")");
                }
                finally
                {
                    try
                    {
                        Cursor = Cursors.Default;
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
        }

        private void mnuSaveImage_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog's FileOk handler does the saving.
                dlgSaveFile.ShowDialog();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Observer 1's coordinates as returned by CALCULATE_LATITUDE/LONGITUDE, used only by the
        /// mouse readout; zero means no valid locator.
        /// </summary>
        private double rLat = 0d;
        private double rLon = 0d;

        private void txtObs1_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Recomputed on every text change; a locator that fails CHECK_LOCATOR_SYNTAX sets
                // both to zero.
                string t = clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(txtObs1.Text.Trim());
                if ((t.Length > 0))
                {
                    rLat = clsMUF_CALCS.CALCULATE_LATITUDE(t);
                    rLon = clsMUF_CALCS.CALCULATE_LONGITUDE(t);
                }
                else
                {
                    rLat = 0d;
                    rLon = 0d;
                }
            }
            catch
            {
            }
        }

        private void chkShowAzRa_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                bShowAzRa = chkShowAzRa.Checked;
                // Hiding the readout puts placeholders in all four labels, so no stale values stay
                // on screen.
                if (!bShowAzRa)
                {
                    lblAz.Text = ".....";
                    lblEl.Text = ".....";
                    lblRA.Text = ".....";
                    lblDec.Text = ".....";
                }
            }
            catch
            {
            }
        }

        private void cboStartPos_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The background redraws at once with the new azimuth labels, but plotted points
                // keep the old start until the next Calculate.
                intDegStart = Convert.ToInt32(cboStartPos.Text);
                pnlImg1_SizeChanged(null, null);
            }
            catch
            {
            }
        }

        private void ChkAboveZero_CheckedChanged(object sender, EventArgs e)
        {
            // The background redraw also clears the plot layer; iWdh and iHt pick up the new zoom
            // at the next Calculate.
            if (ChkAboveZero.Checked)
            {
                iZoom = 2;
                pnlImg1_SizeChanged(null, null);
            }
            else
            {
                iZoom = 1;
                pnlImg1_SizeChanged(null, null);
            }
        }

        private void cboMag_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Tenths of a magnitude; used at the next Calculate.
                intMag = Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(cboMag.Text));
            }
            catch
            {
            }
        }

        private bool seeGrid = true;

        private void chkViewGrid_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                seeGrid = chkViewGrid.Checked;
                // A hidden grid keeps its old rows until a later Calculate runs with it shown.
                pnlGrid.Visible = seeGrid;
            }
            catch
            {
            }
        }
    }
}
