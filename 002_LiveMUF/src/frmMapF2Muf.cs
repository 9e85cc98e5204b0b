/*
 * Provides one Windows Forms window with two roles, chosen by its title when it loads. Titled "F2
 * MUF Calc", it computes a 24-hour table of F-layer MUF results between two locators, for the
 * short path and then the long path, and writes the table into a rich text box. With any other
 * title it edits map settings instead. Load registers the window with the tabbed-form manager,
 * fills the combo lists, reads a shared settings object whose name comes from the title, and hides
 * the controls the other role uses. Save copies the control values into that object and hands
 * persistence to a background thread, which sends its UI updates back through Invoke. A context
 * menu on the output box copies the selection, saves the text to a file or clears it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Live_MUF
{
    /// <summary>
    /// Form holding both the settings editor and the MUF calculator; strMapType, set during Load,
    /// decides which controls stay visible.
    /// </summary>
    public class frmMapF2Muf : Form
    {
        private STRING_THINGS clsSTRING_THINGS = new STRING_THINGS();
        private FORM_THINGS clsFORM_THINGS = new FORM_THINGS();
        private APP_THINGS clsAPP_THINGS = new APP_THINGS();
        private ADO_SQL_STRING clsADO_SQL_STRING = new ADO_SQL_STRING();
        private ERROR_THINGS clsERR = new ERROR_THINGS();
        /// <summary>
        /// Shared settings object fetched by name. Load and Save each fetch it again, and the save
        /// thread reads it after Save has filled it.
        /// </summary>
        private clsMapping.MUF_MAPPING clsSaveMapSettings;
        private clsLiveMufCalcs clsMUF_CALCS = new clsLiveMufCalcs();
        /// <summary>
        /// Set to false by Save and passed to Raise_mapSettings as its redraw argument.
        /// </summary>
        private bool myLocalRedraw;
        private string MyHeader = "";
        private string myHandle = "";
        /// <summary>
        /// Settings name and role switch. Load replaces this default with a value derived from the
        /// title, and the save thread uses it both as the settings key and in the saved-message
        /// text.
        /// </summary>
        private string strMapType = "MUF MAP SETTINGS";
        private FILE_THINGS clsFILE_THINGS = new FILE_THINGS();
        /// <summary>
        /// Selection captured when the context menu opens, so Copy uses the text that was selected
        /// at that moment.
        /// </summary>
        private string strCopyText;

        private IContainer components;
        private ToolTip ToolTipFormPopups;
        private ComboBox FOT_f;
        private CheckBox blnHfMufLp;
        private ColorDialog dlgColours;
        private OpenFileDialog dlgOpenFile;
        private Label lblSettingSaved;
        private Button cmdSave;
        private CheckBox blnHfMuf;
        private ComboBox MIN_EL;
        private ComboBox dbw;
        private ComboBox NTEMP;
        private ComboBox dbd;
        private ComboBox DELTAF;
        private TextBox txtDate;
        private Button cmdMUF;
        private TextBox txtLocB;
        private TextBox txtLocA;
        private Panel pnlBottom;
        private Panel pnlBottomRight;
        private Panel pnlHfSettings;
        private Panel pnlCalcs;
        private RichTextBox rtfDXC;
        private SaveFileDialog dlgSaveFile;
        private ToolStripMenuItem mnuCopy;
        private TextBox txtSfi;
        private ComboBox cboSquareTransparancy;
        private Label lblMappingSquareFillColour;
        private Label lblsq2;
        private Label lblsq1;
        private ComboBox hF;
        private ComboBox strF2Type;
        private Label lblF2Type;
        private CheckBox chkScaleCentreTellow;
        private CheckBox blnF2Live;

        /// <summary>
        /// The handlers are attached before the controls are built; they don't fire until the form
        /// is loaded, shown and closed, so this order is harmless.
        /// </summary>
        public frmMapF2Muf()
        {
            Load += frmF2Muf_Load;
            Activated += frmF2Muf_Activated;
            FormClosing += frmF2Muf_FormClosing;
            InitializeComponent();
        }

        /// <summary>
        /// Stores the window position under its title, then removes the tab entry keyed by the
        /// handle string that Load registered.
        /// </summary>
        private void frmF2Muf_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                clsFORM_THINGS.Form_position_On_Close(this, this.Text, false);
                clsFORM_THINGS.REMOVE_TABBED_FORM(this.Handle.ToString());
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("frmF2Muf_FormClosing(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Brings the matching tab to the front, using the same handle-string key as Load and
        /// close.
        /// </summary>
        private void frmF2Muf_Activated(object sender, EventArgs e)
        {
            try
            {
                clsFORM_THINGS.FOCUS_TABBED_FORM(this.Handle.ToString());
            }
            catch (Exception ex)
            {
                // handle at form level
                clsERR.ERR_HND("frmF2Muf_Activated(" + ex.ToString() + ")");
            }
        }

        private void my_form_handlers()
        {
        }

        /// <summary>
        /// Registers the form, fills the list values, loads the saved settings into the controls
        /// and sets the role. It falls back to the defaults when the saved FOT value isn't one of
        /// the listed choices.
        /// </summary>
        private void frmF2Muf_Load(System.Object sender, System.EventArgs e)
        {
            try
            {
                this.my_form_handlers();
                // Failures here are swallowed so the rest of Load still runs when the form has no
                // tab host.
                try
                {
                    MyHeader = this.Text;
                    myHandle = this.Handle.ToString();
                    clsFORM_THINGS.ADD_TABBED_FORM(this.Handle.ToString(), this.Text);
                    // Derives the settings name from the title. For example, "HfMUF (F2)" becomes
                    // "GENERIC MAP (F2)" and then "GENERIC MAP", while "F2 MUF Calc" stays
                    // unchanged and selects calculator mode below.
                    strMapType = this.Text.Replace("HfMUF", "GENERIC MAP").Replace(" (F2)", "");
                    clsFORM_THINGS.Form_position_On_Open(this, this.Text, false);
                }
                catch
                {
                    // catch all form errors fro standalone QSO maps etc
                }

                // Attached here rather than in InitializeComponent; lblColourstuff_Click reads the
                // label from sender.
                lblMappingSquareFillColour.Click += lblColourstuff_Click;

                // combobox items
                for (int i = 1; i <= 200; i++)
                    DELTAF.Items.Add(i.ToString());
                // A single pass over -30..1000 builds every numeric list, and each band of i feeds
                // different combos. The results are: dbd -30..20, dbw -30..50, MIN_EL 0..40, FOT_f
                // 51..100, hF 41..500, cboSquareTransparancy 0..255, NTEMP 10..370 and 501..1000,
                // and DELTAF 1..200, then 210..3700 in steps of 10, then 5010..10000.
                for (int i = -30; i <= 1000; i++)
                {
                    if (i < 0)   // db down 
                    {
                        dbd.Items.Add(i.ToString());
                        dbw.Items.Add(i.ToString());
                    }

                    if (i >= 0)
                    {
                        if (i < 21)   // db down 
                        {
                            dbd.Items.Add(i.ToString());
                            MIN_EL.Items.Add(i.ToString());
                            dbw.Items.Add(i.ToString());
                            cboSquareTransparancy.Items.Add(i.ToString());
                            if (i > 9)
                                NTEMP.Items.Add(i.ToString());  // minimum setting
                        }
                        else if (i < 41)   // normal db down 
                        {
                            MIN_EL.Items.Add(i.ToString());
                            dbw.Items.Add(i.ToString());
                            NTEMP.Items.Add(i.ToString());
                            DELTAF.Items.Add((i * 10).ToString());
                            cboSquareTransparancy.Items.Add(i.ToString());
                        }
                        else if (i < 51)     // to 500w
                        {
                            dbw.Items.Add(i.ToString());
                            NTEMP.Items.Add(i.ToString());
                            DELTAF.Items.Add((i * 10).ToString());
                            cboSquareTransparancy.Items.Add(i.ToString());
                            hF.Items.Add(i.ToString());
                        }
                        else if (i < 86)    // up to 3000 watts
                        {
                            FOT_f.Items.Add(i.ToString());
                            NTEMP.Items.Add(i.ToString());
                            DELTAF.Items.Add((i * 10).ToString());
                            cboSquareTransparancy.Items.Add(i.ToString());
                            hF.Items.Add(i.ToString());
                        }
                        else if (i < 101)    // up to 10Kw
                        {
                            FOT_f.Items.Add(i.ToString());
                            NTEMP.Items.Add(i.ToString());
                            DELTAF.Items.Add((i * 10).ToString());
                            cboSquareTransparancy.Items.Add(i.ToString());
                            hF.Items.Add(i.ToString());
                        }
                        else if (i < 140)
                        {
                            cboSquareTransparancy.Items.Add(i.ToString());
                            NTEMP.Items.Add(i.ToString());
                            DELTAF.Items.Add((i * 10).ToString());
                            hF.Items.Add(i.ToString());
                        }
                        else if (i < 256)
                        {
                            cboSquareTransparancy.Items.Add(i.ToString());
                            NTEMP.Items.Add(i.ToString());
                            DELTAF.Items.Add((i * 10).ToString());
                            hF.Items.Add(i.ToString());
                        }
                        else if (i < 270)
                        {
                            NTEMP.Items.Add(i.ToString());
                            DELTAF.Items.Add((i * 10).ToString());
                            hF.Items.Add(i.ToString());
                        }
                        else if (i < 371)
                        {
                            NTEMP.Items.Add(i.ToString());
                            DELTAF.Items.Add((i * 10).ToString());
                            hF.Items.Add(i.ToString());
                        }
                        else if (i < 501)
                        {
                            hF.Items.Add(i.ToString());
                        }
                        else
                        {
                            NTEMP.Items.Add(i.ToString());
                            DELTAF.Items.Add((i * 10).ToString());
                        }
                    }
                }

                // These are the only values strF2Type accepts, because it is a drop-down list.
                strF2Type.Items.AddRange(new object[] { "Band", "Values", "Colours" });

                //SAVED SETTINGS
                clsSaveMapSettings = SHARED_MAPPING.GetName(strMapType.Replace("F2 MUF Calc", "MUF MAP SETTINGS"), SHARED_MAPPING.cMpNl, true);
                blnHfMuf.Checked = clsSaveMapSettings.blnHfMuf;
                blnHfMufLp.Checked = clsSaveMapSettings.blnHfMufLp;
                blnF2Live.Checked = clsSaveMapSettings.blnF2Live;
                // Stored numbers are converted to whole-number text so they match list entries. A
                // drop-down list only takes Text that equals one of its items, so a stored 10.0
                // becomes "10" and selects correctly.
                MIN_EL.Text = Convert.ToInt32(clsSaveMapSettings.MIN_EL).ToString();
                FOT_f.Text = Convert.ToInt32(clsSaveMapSettings.FOT_f).ToString();
                dbw.Text = Convert.ToInt32(clsSaveMapSettings.dBw).ToString();
                dbd.Text = Convert.ToInt32(clsSaveMapSettings.dBd).ToString();
                NTEMP.Text = Convert.ToInt32(clsSaveMapSettings.NTEMP).ToString();
                DELTAF.Text = Convert.ToInt32(clsSaveMapSettings.DELTAF).ToString();
                // The fill colour is stored as an HTML colour string; Save writes it back with
                // ColorTranslator.ToHtml.
                lblMappingSquareFillColour.BackColor = ColorTranslator.FromHtml(clsSaveMapSettings.lblMappingSquareFillColour);
                cboSquareTransparancy.Text = clsSaveMapSettings.cboSquareTransparancy.ToString(); ;
                hF.Text = Convert.ToInt32(clsSaveMapSettings.hF).ToString();
                txtLocA.Text = USER_THINGS.GetUserDetail.strLocator;
                txtLocB.Text = "";
                rtfDXC.Text = "";
                // Defaults the calculation start to the current UTC time in the same format
                // lblDate_DoubleClick uses.
                txtDate.Text = clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow, "-", " ", ":", true);
                strF2Type.Text = clsSaveMapSettings.strF2Type;
                chkScaleCentreTellow.Checked = clsSaveMapSettings.chkScaleCentreTellow;

                // Calculator mode hides the save button and the map-only controls. The calculator
                // still reads the "MUF MAP SETTINGS" values through the name substitution above.
                if (strMapType == "F2 MUF Calc")
                {
                    cmdSave.Visible = false;
                    blnHfMuf.Visible = false;
                    blnHfMufLp.Visible = false;
                    blnF2Live.Visible = false;
                    lblsq1.Visible = false;
                    lblsq2.Visible = false;
                    lblMappingSquareFillColour.Visible = false;
                    chkScaleCentreTellow.Visible = false;
                    cboSquareTransparancy.Visible = false;
                    lblF2Type.Visible = false;
                    strF2Type.Visible = false;
                }
                else
                {
                    // ONLY FOR F2 calc
                    pnlCalcs.Visible = false;
                    rtfDXC.Visible = false;
                    cmdMUF.Visible = false;
                }

                
                // An empty FOT_f means the stored value matched no item in 51..100, which is the
                // case before any settings have been saved, so the defaults are applied.
                if (string.IsNullOrEmpty(FOT_f.Text))
                {
                    cmdDefaults_Click(null, null);  // first load only
                }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("frmF2Muf_Load(" + ex.ToString() + ")");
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
                clsERR.ERR_HND("frmF2Muf.cmd_exit_Click(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Fetches the settings object again, copies every control into it, then disables Save and
        /// shows the busy cursor until the background save re-enables them.
        /// </summary>
        private void cmdSave_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                clsSaveMapSettings = SHARED_MAPPING.GetName(strMapType, SHARED_MAPPING.cMpNl, true);
                this.myLocalRedraw = false;
                clsSaveMapSettings.blnHfMuf = blnHfMuf.Checked;
                clsSaveMapSettings.blnHfMufLp = blnHfMufLp.Checked;
                clsSaveMapSettings.blnF2Live = blnF2Live.Checked;
                clsSaveMapSettings.MIN_EL = NUMBER_THINGS.STR_TO_NUM(MIN_EL.Text);
                clsSaveMapSettings.FOT_f = NUMBER_THINGS.STR_TO_NUM(FOT_f.Text);
                clsSaveMapSettings.dBw = NUMBER_THINGS.STR_TO_NUM(dbw.Text);
                clsSaveMapSettings.dBd = NUMBER_THINGS.STR_TO_NUM(dbd.Text);
                clsSaveMapSettings.NTEMP = NUMBER_THINGS.STR_TO_NUM(NTEMP.Text);
                clsSaveMapSettings.DELTAF = NUMBER_THINGS.STR_TO_NUM(DELTAF.Text);
                clsSaveMapSettings.lblMappingSquareFillColour = ColorTranslator.ToHtml(lblMappingSquareFillColour.BackColor);
                // An empty or non-numeric entry throws here, before the button is disabled, and
                // the catch below resets the cursor.
                clsSaveMapSettings.cboSquareTransparancy = Convert.ToInt32(cboSquareTransparancy.Text);
                clsSaveMapSettings.hF = NUMBER_THINGS.STR_TO_NUM(hF.Text);
                clsSaveMapSettings.strF2Type = strF2Type.Text;
                clsSaveMapSettings.chkScaleCentreTellow = chkScaleCentreTellow.Checked;
                this.Cursor = Cursors.AppStarting;
                cmdSave.Enabled = false;
                LOCAL_SAVER_STARTER();

            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("frmF2Muf_cmdSave_Click(" + ex.ToString() + ")");
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Runs the save on a background thread so the UI doesn't wait. Being a background thread,
        /// it won't hold the process open at exit; its priority comes from the application setting.
        /// </summary>
        private void LOCAL_SAVER_STARTER()
        {
            // start thread to save settings else slow
            try
            {
                Thread eventTH = new Thread(LOCAL_SAVER_THREAD);
                eventTH.Priority = APP_THINGS.GetPriority("APP", ThreadPriority.Normal, true);
                eventTH.IsBackground = true;
                eventTH.Start();
            }
            catch (Exception ex)
            {
                var clsERR = new ERROR_THINGS();
                clsERR.ERR_HND("frmMapSettings.LOCAL_SAVER_STARTER(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Runs on the worker thread. It passes the edited object back under the same name with the
        /// flag set to false, runs the full settings save, raises the map-settings event, and only
        /// then updates the UI. Every control change goes through Invoke because controls belong to
        /// the UI thread.
        /// </summary>
        private void LOCAL_SAVER_THREAD()
        {
            try
            {
                // save settings
                SHARED_MAPPING.GetName(strMapType, clsSaveMapSettings, false);
                var clsAppExit = new CLOSE_APP();
                clsAppExit.SETTINGS_SAVER(false, false); // save all as was slow
                publish_data.Raise_mapSettings(true, myLocalRedraw, strMapType);
                // Shows which settings were saved, turning "GENERIC MAP" back into "HfMUF", with
                // the UTC time, e.g. "HfMUF settings saved (14:05z)".
                this.Invoke(new FORM_THINGS.enableupdate_Label_text(clsFORM_THINGS.update_Label_text), lblSettingSaved, strMapType.Replace("GENERIC MAP", "HfMUF") + " settings saved (" + STRING_THINGS.DATE_TO_STR(DateTime.UtcNow, "HH:mm") + "z)");
                this.Invoke(new FORM_THINGS.enableupdate_cursor(clsFORM_THINGS.update_Cursor), this, Cursors.Default);
                this.Invoke(new FORM_THINGS.enableupdate_Cmd_enable(clsFORM_THINGS.update_Cmd_enable), cmdSave, true);
            }
            catch (Exception ex)
            {
                var clsERR = new ERROR_THINGS();
                clsERR.ERR_HND("frmF2Muf.LOCAL_SAVER_THREAD(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Resets the calculation inputs and map settings to fixed values, each of which is a valid
        /// list item. blnF2Live is left as it is, and nothing is saved until Save is pressed.
        /// </summary>
        private void cmdDefaults_Click(System.Object sender, System.EventArgs e)
        {
            blnHfMuf.Checked = false;
            blnHfMufLp.Checked = false;
            MIN_EL.Text = "10";
            FOT_f.Text = "85";
            dbw.Text = "20";
            dbd.Text = "0";
            NTEMP.Text = "290";
            DELTAF.Text = "100";
            txtLocA.Text = USER_THINGS.GetUserDetail.strLocator;
            txtLocB.Text = "";
            rtfDXC.Text = "";
            txtSfi.Text = "";
            txtDate.Text = clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow, "-", " ", ":", true);
            lblMappingSquareFillColour.BackColor = Color.Red;
            cboSquareTransparancy.Text = "120";
            hF.Text = "320";
            strF2Type.Text = "Band";
            chkScaleCentreTellow.Checked = false;
        }

        /// <summary>
        /// Builds the MUF model from the combo values, finds the short-path distance and bearing
        /// and the long-path equivalents, then fills the text box with two 24-row tables, short
        /// path and then long path, with one column per band.
        /// </summary>
        private void cmdMUF_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                // Identical locators give no path, so the method returns before any work; the
                // finally block still resets the cursor.
                if (txtLocA.Text == txtLocB.Text)
                    return;
                Cursor = Cursors.WaitCursor;


                int i;
                bool PlotF2Bands = false, Live = true;
                string L;
                double MUF = 0d;
                // There are 11 bands, the same count as the 11-row dat grid filled below.
                double[] hamBands = new double[] { 1.8, 3.5, 5, 7, 10.1, 14, 18.08, 21, 24.88, 28, 50 };
                double SFI = 0d;
                double azi = 0d;
                double dist = 0d;
                double QTF = 0d;
                double dist_2;
                double azi_2;
                DateTime date;
                var uk = new HFMUF(NUMBER_THINGS.STR_TO_NUM(MIN_EL.Text), NUMBER_THINGS.STR_TO_NUM(FOT_f.Text), NUMBER_THINGS.STR_TO_NUM(dbw.Text), NUMBER_THINGS.STR_TO_NUM(dbd.Text), NUMBER_THINGS.STR_TO_NUM(NTEMP.Text), NUMBER_THINGS.STR_TO_NUM(DELTAF.Text), NUMBER_THINGS.STR_TO_NUM(hF.Text));

                // A typed SFI is used for every hour only when it lies strictly between 64 and
                // 1000. For example, "150" fixes SFI at 150, while a blank entry or "50" keeps
                // Live true and takes a value per hour.
                if (NUMBER_THINGS.STR_TO_NUM(txtSfi.Text) > 64 && NUMBER_THINGS.STR_TO_NUM(txtSfi.Text) < 1000)
                {
                    Live = false;
                    SFI = NUMBER_THINGS.STR_TO_NUM(txtSfi.Text);
                }

                date = default;

                // A date that can't be parsed falls back to the current UTC time.
                if (STRING_THINGS.IS_DATE(txtDate.Text))
                {
                    date = Convert.ToDateTime(txtDate.Text);
                }
                else
                    date = DateTime.UtcNow;

                // The non-short-circuit | checks both locators; if either fails the syntax check,
                // the method returns with no output.
                if (string.IsNullOrEmpty(clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(txtLocA.Text)) | string.IsNullOrEmpty(clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(txtLocB.Text)))
                {
                    return;
                }
                // Returns the short-path distance in km and the azimuth through the ref arguments;
                // QTF is filled as well but isn't used below.
                clsMUF_CALCS.WGS84_QRB_QTF(clsMUF_CALCS.CALCULATE_LATITUDE(txtLocA.Text), clsMUF_CALCS.CALCULATE_LONGITUDE(txtLocA.Text), clsMUF_CALCS.CALCULATE_LATITUDE(txtLocB.Text), clsMUF_CALCS.CALCULATE_LONGITUDE(txtLocB.Text), true, false, ref dist, ref azi, ref QTF);
                dist_2 = dist;
                azi_2 = azi;
                // Converts degrees to radians (π/180) for LONG_PATH, which turns the short-path
                // distance and azimuth into long-path values. The next multiplication converts
                // back; for example, 90° is 1.5708 rad going in.
                azi_2 = azi_2 * 0.0174532925199433d;
                uk.LONG_PATH(ref dist_2, ref azi_2, ref MUF);
                azi_2 = azi_2 * 57.29577951308232d;

                // String output header
                rtfDXC.Text = "F layer Muf analysis for date starting " + clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(date, "-", " ", ":", false) + " " + date.Hour.ToString().PadLeft(2, Convert.ToChar("0")) + ":00:00" + STRING_THINGS.GetVb_CrLf;
                this.rtfDXC.Text += "Based on SP and LP paths between " + txtLocA.Text + " and " + txtLocB.Text + STRING_THINGS.GetVb_CrLf + STRING_THINGS.GetVb_CrLf;

                // Pass 0 writes the short-path table. Pass 1 writes the long-path table and sets
                // PlotF2Bands, which every analysis call in that pass receives.
                for (i = 0; i <= 1; i++)
                {
                    if (i == 0)
                        rtfDXC.Text += "Short path analysis over a " + Math.Round(dist, 0).ToString() + "km path Qtf " + Math.Round(azi, 0).ToString() + Convert.ToChar(186).ToString() + ":" + STRING_THINGS.GetVb_CrLf;
                    else
                    {
                        PlotF2Bands = true;
                        this.rtfDXC.Text += STRING_THINGS.GetVb_CrLf + "Long path analysis over a " + Math.Round(dist_2, 0).ToString() + "km path Qtf " + Math.Round(azi_2, 0).ToString() + Convert.ToChar(186).ToString() + ":" + STRING_THINGS.GetVb_CrLf;
                    }

                    rtfDXC.Text += "SFI UT ";
                    // The header prints each band to one decimal, padded to five characters, e.g.
                    // 18.08 prints as " 18.1".
                    for (int z = 0, loopTo1 = hamBands.GetUpperBound(0); z <= loopTo1; z++)
                        rtfDXC.Text += Math.Round(hamBands[z], 1).ToString().PadLeft(5, Convert.ToChar(" "));
                    rtfDXC.Text += STRING_THINGS.GetVb_CrLf;

                    // A fresh grid for each pass; each HF_MUF_ANALYSIS_DATA call writes into it,
                    // and only rows whose column 0 is 1 are read back.
                    double[,] dat = new double[11, 11];

                    // Carried across TEXT_DB_DETAIL calls within a pass and reset for the next
                    // pass.
                    int lastDb = 0;

                    DateTime st = default;
                    // Starts one hour early so the first AddHours lands on the chosen hour. The
                    // rows then cover 24 whole hours, with minutes dropped: a start of 14:37 gives
                    // rows 14:00 through 13:00 on the next day.
                    st = date.AddHours(-1d);
                    string strDate;
                    for (int z = 0; z <= 23; z++)
                    {
                        st = st.AddHours(1d);
                        strDate = st.Year.ToString() + "-" + st.Month.ToString().PadLeft(2, Convert.ToChar("0")) + "-" + st.Day.ToString().PadLeft(2, Convert.ToChar("0")) + " " + st.Hour.ToString().PadLeft(2, Convert.ToChar("0")) + ":00:00";

                        // create 24hr sfi values default 
                        if (Live)
                        {
                            // In live mode the SFI is looked up for each hour, so the last value
                            // looked up is the one the footer prints.
                            SFI = uk.SFI_VALUE(Convert.ToDateTime(strDate));
                        }
                        // Row prefix: the SFI padded to four characters, then the hour as two
                        // digits padded to three, e.g. SFI 150 at 07h gives "150 07 ".
                        rtfDXC.Text += Math.Round(SFI, 0).ToString().PadRight(4, Convert.ToChar(" ")) + st.Hour.ToString().PadLeft(2, Convert.ToChar("0")).PadRight(3, Convert.ToChar(" "));
                        for (int x = 0, loopTo2 = hamBands.GetUpperBound(0); x <= loopTo2; x++)
                        {
                            // Analyses one band at a time by passing a single-item band array, so
                            // each table cell comes from its own call.
                            uk.HF_MUF_ANALYSIS_DATA(SFI, clsMUF_CALCS.CALCULATE_LATITUDE(txtLocA.Text), clsMUF_CALCS.CALCULATE_LONGITUDE(txtLocA.Text), clsMUF_CALCS.CALCULATE_LATITUDE(txtLocB.Text), clsMUF_CALCS.CALCULATE_LONGITUDE(txtLocB.Text), new double[] { hamBands[x] }, Convert.ToDateTime(strDate), PlotF2Bands, dat, ref MUF, true);
                            // scan through each MUF value
                            L = "     ";
                            for (int y = 0, loopTo3 = dat.GetUpperBound(0); y <= loopTo3; y++)
                            {
                                // check it is the same band though. i.e. ignore 6m when your in 10m
                                if (dat[y, 0] == 1d)
                                {
                                    // Columns 7 and 4 of the matching row feed the cell text;
                                    // lastDb carries state between cells.
                                    uk.TEXT_DB_DETAIL(dat[y, 7], dat[y, 4], ref lastDb, ref L);
                                }
                            }

                            rtfDXC.Text += L.PadLeft(5, Convert.ToChar(" "));
                        }

                        rtfDXC.Text += STRING_THINGS.GetVb_CrLf;
                    }
                }



                // The footer lists the inputs used. SFI is the typed override or, in live mode,
                // the last hourly value from the long-path pass.
                rtfDXC.Text += "Variables used:" + STRING_THINGS.GetVb_CrLf;
                rtfDXC.Text += "Min elevation:" + MIN_EL.Text + "deg, FOT: " + FOT_f.Text + "%, dBw: " + dbw.Text + ", dBd: " + dbd.Text + STRING_THINGS.GetVb_CrLf;
                rtfDXC.Text += "Mean F2: " + hF.Text + "km, Rx temp: " + NTEMP.Text + "K, Bandwidth: " + DELTAF.Text + "Hz, SFI=" + SFI + "." + STRING_THINGS.GetVb_CrLf;
                rtfDXC.Text += STRING_THINGS.GetVb_CrLf + "(c) Jan Sample XX0XYZ 1997-" + DateTime.UtcNow.Year;
                return;

            }
            catch (Exception ex)
            {
                // Any failure replaces the output with the exception text rather than reporting
                // through the error handler.
                rtfDXC.Text = ex.ToString();
            }
            finally
            {
                // Runs on every exit, including the early returns, so the wait cursor never stays
                // on.
                Cursor = Cursors.Default;
            }
        }


        /// <summary>
        /// Copies the text captured when the menu opened, not the current selection. Exceptions are
        /// swallowed, in line with the comment inside.
        /// </summary>
        private void mnuCopy_Click(object sender, EventArgs e)
        {
            try
            {
                Clipboard.SetDataObject(strCopyText);
            }
            catch (Exception)
            {
                // throws weird dataerror but gets there!
            }
        }

        /// <summary>
        /// Only opens the dialog; the file is written in dlgSaveFile_FileOk.
        /// </summary>
        private void mnuSave_Click(object sender, EventArgs e)
        {
            try
            {
                dlgSaveFile.FileName = "F2 MUF Calc";
                dlgSaveFile.ShowDialog();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Clearing leaves a single line break rather than an empty box.
        /// </summary>
        private void mnuClear_Click(object sender, EventArgs e)
        {
            try
            {
                rtfDXC.Text = STRING_THINGS.GetVb_CrLf;
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// The last three characters of the chosen name decide the format. "out.TXT" gives "txt"
        /// and "log.dat" gives "dat"; both are written as plain text with every LF turned into
        /// CRLF. Any other name is saved as RTF by the RichTextBox.
        /// </summary>
        private void dlgSaveFile_FileOk(System.Object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                var currentExt = dlgSaveFile.FileName.Substring(dlgSaveFile.FileName.Length - 3, 3).ToLower().Trim();
                if (currentExt == "txt" | currentExt == "dat")
                {
                    var clsFILE_THINGS = new FILE_THINGS();
                    clsFILE_THINGS.WRITE_TEXT_FILE(dlgSaveFile.FileName, rtfDXC.Text.Replace(STRING_THINGS.GetVb_Lf, STRING_THINGS.GetVb_CrLf), false);
                }

                // if not a text or data file
                else
                    rtfDXC.SaveFile(dlgSaveFile.FileName);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Enables Copy only when the selection holds something other than whitespace, and stores
        /// that selection for mnuCopy_Click.
        /// </summary>
        private void ctxRFT_Menu_Opening(System.Object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                mnuCopy.Enabled = false;
                if (this.rtfDXC.SelectedText.Trim().Length > 0)
                {
                    strCopyText = this.rtfDXC.SelectedText;
                    mnuCopy.Enabled = true;
                }
                else
                    strCopyText = "";
            }
            catch (Exception ex)
            {
                rtfDXC.Text = ex.ToString();
            }
        }

        /// <summary>
        /// Double-clicking the Locator A label restores the user's own locator.
        /// </summary>
        private void lblHomeLoc_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                txtLocA.Text = USER_THINGS.GetUserDetail.strLocator;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Double-clicking the Date label resets the start time to the current UTC time.
        /// </summary>
        private void lblDate_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                txtDate.Text = clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow, "-", " ", ":", true);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shared colour picker. The clicked label is taken from sender and recoloured only when
        /// the dialog returns OK; Save later reads the colour back from that label.
        /// </summary>
        private void lblColourstuff_Click(object sender, EventArgs e)
        {
            try
            {
                Label lbl = (Label)sender;
                if (dlgColours.ShowDialog() == DialogResult.OK)
                    lbl.BackColor = dlgColours.Color;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Disposes the designer container, which holds the tooltip and the context menu, then
        /// always runs the base disposal.
        /// </summary>
        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Builds and lays out the controls and attaches the button, menu, label and dialog
        /// handlers. The title it sets, "F2 MUF Calc", puts the form in calculator mode unless Text
        /// is changed before Load runs.
        /// </summary>
        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            components = new Container();
            Label Label9;
            Button cmd_exit;
            Button cmdDefaults;
            Label Label1;
            Label Label2;
            Label Label3;
            Label Label4;
            Label Label5;
            Label lblDate;
            Label Label6;
            Label lblHomeLoc;
            ContextMenuStrip ctxRFT_Menu;
            ToolStripMenuItem mnuSave;
            ToolStripMenuItem mnuClear;
            Label Label7;
            Label Label8;
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmMapF2Muf));
            mnuCopy = new ToolStripMenuItem();
            cmdSave = new Button();
            ToolTipFormPopups = new ToolTip(components);
            FOT_f = new ComboBox();
            blnHfMufLp = new CheckBox();
            blnHfMuf = new CheckBox();
            MIN_EL = new ComboBox();
            dbw = new ComboBox();
            NTEMP = new ComboBox();
            dbd = new ComboBox();
            DELTAF = new ComboBox();
            txtSfi = new TextBox();
            cboSquareTransparancy = new ComboBox();
            lblMappingSquareFillColour = new Label();
            hF = new ComboBox();
            strF2Type = new ComboBox();
            lblF2Type = new Label();
            chkScaleCentreTellow = new CheckBox();
            dlgColours = new ColorDialog();
            dlgOpenFile = new OpenFileDialog();
            lblSettingSaved = new Label();
            txtDate = new TextBox();
            cmdMUF = new Button();
            txtLocB = new TextBox();
            txtLocA = new TextBox();
            pnlBottom = new Panel();
            pnlBottomRight = new Panel();
            pnlHfSettings = new Panel();
            blnF2Live = new CheckBox();
            lblsq2 = new Label();
            lblsq1 = new Label();
            pnlCalcs = new Panel();
            rtfDXC = new RichTextBox();
            dlgSaveFile = new SaveFileDialog();
            Label9 = new Label();
            cmd_exit = new Button();
            cmdDefaults = new Button();
            Label1 = new Label();
            Label2 = new Label();
            Label3 = new Label();
            Label4 = new Label();
            Label5 = new Label();
            lblDate = new Label();
            Label6 = new Label();
            lblHomeLoc = new Label();
            ctxRFT_Menu = new ContextMenuStrip(components);
            mnuSave = new ToolStripMenuItem();
            mnuClear = new ToolStripMenuItem();
            Label7 = new Label();
            Label8 = new Label();
            ctxRFT_Menu.SuspendLayout();
            pnlBottom.SuspendLayout();
            pnlBottomRight.SuspendLayout();
            pnlHfSettings.SuspendLayout();
            pnlCalcs.SuspendLayout();
            this.SuspendLayout();
            //
            // Label9
            //
            Label9.Location = new Point(85, 4);
            Label9.Name = "Label9";
            Label9.Size = new Size(97, 13);
            Label9.TabIndex = 8;
            Label9.Text = "FOT";
            Label9.TextAlign = ContentAlignment.BottomLeft;
            ToolTipFormPopups.SetToolTip(Label9, "Frequency of traffic (% of MUF)");
            //
            // cmd_exit
            //
            cmd_exit.Location = new Point(385, 40);
            cmd_exit.Name = "cmd_exit";
            cmd_exit.Size = new Size(64, 23);
            cmd_exit.TabIndex = 3;
            cmd_exit.Text = "E&xit";
            cmd_exit.Click += cmd_exit_Click;
            //
            // cmdDefaults
            //
            cmdDefaults.Location = new Point(308, 40);
            cmdDefaults.Name = "cmdDefaults";
            cmdDefaults.Size = new Size(71, 23);
            cmdDefaults.TabIndex = 1;
            cmdDefaults.Text = "D&efaults";
            cmdDefaults.Click += cmdDefaults_Click;
            //
            // Label1
            //
            Label1.Location = new Point(8, 4);
            Label1.Name = "Label1";
            Label1.Size = new Size(79, 13);
            Label1.TabIndex = 0;
            Label1.Text = "Ant EL";
            Label1.TextAlign = ContentAlignment.BottomLeft;
            ToolTipFormPopups.SetToolTip(Label1, "Take-off angle on your HF antenna. Default is 10 degrees.");
            //
            // Label2
            //
            Label2.Location = new Point(8, 43);
            Label2.Name = "Label2";
            Label2.Size = new Size(79, 13);
            Label2.TabIndex = 2;
            Label2.Text = "dBw";
            Label2.TextAlign = ContentAlignment.BottomLeft;
            ToolTipFormPopups.SetToolTip(Label2, "Power in dBw i.e. 20dBw is 100w");
            //
            // Label3
            //
            Label3.Location = new Point(8, 83);
            Label3.Name = "Label3";
            Label3.Size = new Size(79, 13);
            Label3.TabIndex = 4;
            Label3.Text = "Rx temp (K)";
            Label3.TextAlign = ContentAlignment.BottomLeft;
            ToolTipFormPopups.SetToolTip(Label3, "receiver noise temperature (K), default is  290K");
            //
            // Label4
            //
            Label4.Location = new Point(85, 43);
            Label4.Name = "Label4";
            Label4.Size = new Size(97, 13);
            Label4.TabIndex = 10;
            Label4.Text = "dBd";
            Label4.TextAlign = ContentAlignment.BottomLeft;
            ToolTipFormPopups.SetToolTip(Label4, "Antenna gain over a dipole (0dBw)");
            //
            // Label5
            //
            Label5.Location = new Point(85, 83);
            Label5.Name = "Label5";
            Label5.Size = new Size(97, 13);
            Label5.TabIndex = 12;
            Label5.Text = "Bandwidth";
            Label5.TextAlign = ContentAlignment.BottomLeft;
            ToolTipFormPopups.SetToolTip(Label5, "receiver bandwidth in Hz i.e. SSB is 2500, cw is 500. Default is 100 (Cw narrow filtered)");
            //
            // lblDate
            //
            lblDate.Location = new Point(11, 46);
            lblDate.Name = "lblDate";
            lblDate.Size = new Size(137, 14);
            lblDate.TabIndex = 4;
            lblDate.Text = "Date";
            lblDate.TextAlign = ContentAlignment.MiddleCenter;
            lblDate.DoubleClick += lblDate_DoubleClick;
            //
            // Label6
            //
            Label6.Location = new Point(121, 6);
            Label6.Name = "Label6";
            Label6.Size = new Size(80, 14);
            Label6.TabIndex = 2;
            Label6.Text = "Locator B";
            Label6.TextAlign = ContentAlignment.MiddleCenter;
            //
            // lblHomeLoc
            //
            lblHomeLoc.Location = new Point(11, 6);
            lblHomeLoc.Name = "lblHomeLoc";
            lblHomeLoc.Size = new Size(80, 14);
            lblHomeLoc.TabIndex = 0;
            lblHomeLoc.Text = "Locator A";
            lblHomeLoc.TextAlign = ContentAlignment.MiddleCenter;
            lblHomeLoc.DoubleClick += lblHomeLoc_DoubleClick;
            //
            // ctxRFT_Menu
            //
            ctxRFT_Menu.Items.AddRange(new ToolStripItem[] { mnuCopy, mnuSave, mnuClear });
            ctxRFT_Menu.Name = "ctxRFT_Menu";
            ctxRFT_Menu.RenderMode = ToolStripRenderMode.System;
            ctxRFT_Menu.ShowImageMargin = false;
            ctxRFT_Menu.Size = new Size(147, 70);
            ctxRFT_Menu.Opening += ctxRFT_Menu_Opening;
            //
            // mnuCopy
            //
            mnuCopy.Enabled = false;
            mnuCopy.Name = "mnuCopy";
            mnuCopy.Size = new Size(146, 22);
            mnuCopy.Text = "Copy selected text";
            mnuCopy.Click += mnuCopy_Click;
            //
            // mnuSave
            //
            mnuSave.Name = "mnuSave";
            mnuSave.Size = new Size(146, 22);
            mnuSave.Text = "Save to file";
            mnuSave.Click += mnuSave_Click;
            //
            // mnuClear
            //
            mnuClear.Name = "mnuClear";
            mnuClear.Size = new Size(146, 22);
            mnuClear.Text = "Clear Window";
            mnuClear.Click += mnuClear_Click;
            //
            // Label7
            //
            Label7.Location = new Point(144, 45);
            Label7.Name = "Label7";
            Label7.Size = new Size(57, 14);
            Label7.TabIndex = 226;
            Label7.Text = "SFI";
            Label7.TextAlign = ContentAlignment.MiddleCenter;
            ToolTipFormPopups.SetToolTip(Label7, "Solar flux override value if you don't want to use the data in the app.\r\nMinimum solar flux value is 65, max is 300");
            //
            // Label8
            //
            Label8.Location = new Point(158, 83);
            Label8.Name = "Label8";
            Label8.Size = new Size(79, 13);
            Label8.TabIndex = 18;
            Label8.Text = "F height";
            Label8.TextAlign = ContentAlignment.BottomLeft;
            ToolTipFormPopups.SetToolTip(Label8, "Mean F height in Km. Default 320");
            //
            // cmdSave
            //
            cmdSave.Location = new Point(177, 40);
            cmdSave.Name = "cmdSave";
            cmdSave.Size = new Size(96, 23);
            cmdSave.TabIndex = 2;
            cmdSave.Text = "S&ave";
            cmdSave.Click += cmdSave_Click;
            //
            // FOT_f
            //
            FOT_f.DropDownStyle = ComboBoxStyle.DropDownList;
            FOT_f.Location = new Point(86, 18);
            FOT_f.Name = "FOT_f";
            FOT_f.Size = new Size(69, 21);
            FOT_f.TabIndex = 9;
            ToolTipFormPopups.SetToolTip(FOT_f, "Frequency of traffic (% of MUF)");
            //
            // blnHfMufLp
            //
            blnHfMufLp.Location = new Point(272, 55);
            blnHfMufLp.Name = "blnHfMufLp";
            blnHfMufLp.Size = new Size(84, 20);
            blnHfMufLp.TabIndex = 7;
            blnHfMufLp.Text = "Draw LP?";
            blnHfMufLp.TextAlign = ContentAlignment.MiddleCenter;
            ToolTipFormPopups.SetToolTip(blnHfMufLp, "Plot the long path MUF If HF MUF is ticked.");
            //
            // blnHfMuf
            //
            blnHfMuf.Location = new Point(272, 37);
            blnHfMuf.Name = "blnHfMuf";
            blnHfMuf.Size = new Size(84, 20);
            blnHfMuf.TabIndex = 6;
            blnHfMuf.Text = "Draw F2?";
            blnHfMuf.TextAlign = ContentAlignment.MiddleCenter;
            ToolTipFormPopups.SetToolTip(blnHfMuf, "Plot the HF MUF for all paths from your QTH.\r\nOpacity increases signal strength.");
            //
            // MIN_EL
            //
            MIN_EL.DropDownStyle = ComboBoxStyle.DropDownList;
            MIN_EL.Location = new Point(11, 18);
            MIN_EL.Name = "MIN_EL";
            MIN_EL.Size = new Size(69, 21);
            MIN_EL.TabIndex = 1;
            ToolTipFormPopups.SetToolTip(MIN_EL, "Take-off angle on your HF antenna. Default is 10 degrees.");
            //
            // dbw
            //
            dbw.DropDownStyle = ComboBoxStyle.DropDownList;
            dbw.Location = new Point(11, 57);
            dbw.Name = "dbw";
            dbw.Size = new Size(69, 21);
            dbw.TabIndex = 3;
            ToolTipFormPopups.SetToolTip(dbw, "Power in dBw i.e. 20dBw is 100w");
            //
            // NTEMP
            //
            NTEMP.DropDownStyle = ComboBoxStyle.DropDownList;
            NTEMP.Location = new Point(11, 97);
            NTEMP.Name = "NTEMP";
            NTEMP.Size = new Size(69, 21);
            NTEMP.TabIndex = 5;
            ToolTipFormPopups.SetToolTip(NTEMP, "receiver noise temperature (K), default is  290K");
            //
            // dbd
            //
            dbd.DropDownStyle = ComboBoxStyle.DropDownList;
            dbd.Location = new Point(86, 57);
            dbd.Name = "dbd";
            dbd.Size = new Size(69, 21);
            dbd.TabIndex = 11;
            ToolTipFormPopups.SetToolTip(dbd, "Antenna gain over a dipole (0dBw)");
            //
            // DELTAF
            //
            DELTAF.DropDownStyle = ComboBoxStyle.DropDownList;
            DELTAF.Location = new Point(86, 97);
            DELTAF.Name = "DELTAF";
            DELTAF.Size = new Size(69, 21);
            DELTAF.TabIndex = 13;
            ToolTipFormPopups.SetToolTip(DELTAF, "receiver bandwidth in Hz i.e. SSB is 2500, cw is 500. Default is 100 (Cw narrow filtered)");
            //
            // txtSfi
            //
            txtSfi.CharacterCasing = CharacterCasing.Upper;
            txtSfi.Location = new Point(144, 60);
            txtSfi.MaxLength = 12;
            txtSfi.Name = "txtSfi";
            txtSfi.Size = new Size(57, 20);
            txtSfi.TabIndex = 227;
            ToolTipFormPopups.SetToolTip(txtSfi, "Solar flux override value if you don't want to use the data in the app.\r\nMinimum solar flux value is 65, max is 300");
            //
            // cboSquareTransparancy
            //
            cboSquareTransparancy.DropDownStyle = ComboBoxStyle.DropDownList;
            cboSquareTransparancy.Location = new Point(161, 57);
            cboSquareTransparancy.Name = "cboSquareTransparancy";
            cboSquareTransparancy.Size = new Size(56, 21);
            cboSquareTransparancy.TabIndex = 17;
            ToolTipFormPopups.SetToolTip(cboSquareTransparancy, "only for colour plots");
            //
            // lblMappingSquareFillColour
            //
            lblMappingSquareFillColour.BorderStyle = BorderStyle.FixedSingle;
            lblMappingSquareFillColour.Location = new Point(166, 20);
            lblMappingSquareFillColour.Name = "lblMappingSquareFillColour";
            lblMappingSquareFillColour.Size = new Size(16, 15);
            lblMappingSquareFillColour.TabIndex = 15;
            ToolTipFormPopups.SetToolTip(lblMappingSquareFillColour, "Only for band plots");
            //
            // hF
            //
            hF.DropDownStyle = ComboBoxStyle.DropDownList;
            hF.Location = new Point(161, 97);
            hF.Name = "hF";
            hF.Size = new Size(69, 21);
            hF.TabIndex = 19;
            ToolTipFormPopups.SetToolTip(hF, "Mean F height in Km. Default 320");
            //
            // strF2Type
            //
            strF2Type.DropDownStyle = ComboBoxStyle.DropDownList;
            strF2Type.Location = new Point(236, 97);
            strF2Type.Name = "strF2Type";
            strF2Type.Size = new Size(69, 21);
            strF2Type.TabIndex = 21;
            ToolTipFormPopups.SetToolTip(strF2Type, "Map type to plot in multimaps / search if \"Draw F2\" ticked.");
            //
            // lblF2Type
            //
            lblF2Type.Location = new Point(233, 83);
            lblF2Type.Name = "lblF2Type";
            lblF2Type.Size = new Size(79, 13);
            lblF2Type.TabIndex = 20;
            lblF2Type.Text = "Map";
            lblF2Type.TextAlign = ContentAlignment.BottomLeft;
            ToolTipFormPopups.SetToolTip(lblF2Type, "Map type to plot in multimaps / search if \"Draw F2\" ticked.");
            //
            // chkScaleCentreTellow
            //
            chkScaleCentreTellow.Location = new Point(200, 18);
            chkScaleCentreTellow.Name = "chkScaleCentreTellow";
            chkScaleCentreTellow.Size = new Size(244, 20);
            chkScaleCentreTellow.TabIndex = 22;
            chkScaleCentreTellow.Text = "Scale centre yellow to red? (LP Blue)";
            chkScaleCentreTellow.TextAlign = ContentAlignment.MiddleCenter;
            ToolTipFormPopups.SetToolTip(chkScaleCentreTellow, "Plot yellow to red in band maps, red being the highest RST\r\nIf another square colour chosen then based on RGB 0 to 255. \r\nNote LP will be Blue regardless of colour choice if scaled selected.");
            //
            // dlgColours
            //
            dlgColours.AnyColor = true;
            dlgColours.SolidColorOnly = true;
            //
            // dlgOpenFile
            //
            dlgOpenFile.Filter = "text Files|*.txt|csv Files|*.csv|data Files|*.dat|all Files|*.*";
            //
            // lblSettingSaved
            //
            lblSettingSaved.Location = new Point(168, 16);
            lblSettingSaved.Name = "lblSettingSaved";
            lblSettingSaved.Size = new Size(281, 21);
            lblSettingSaved.TabIndex = 207;
            lblSettingSaved.TextAlign = ContentAlignment.MiddleLeft;
            //
            // txtDate
            //
            txtDate.CharacterCasing = CharacterCasing.Upper;
            txtDate.Location = new Point(11, 60);
            txtDate.MaxLength = 25;
            txtDate.Name = "txtDate";
            txtDate.Size = new Size(127, 20);
            txtDate.TabIndex = 5;
            //
            // cmdMUF
            //
            cmdMUF.Location = new Point(7, 40);
            cmdMUF.Name = "cmdMUF";
            cmdMUF.Size = new Size(171, 23);
            cmdMUF.TabIndex = 0;
            cmdMUF.Text = "Calculate F2 MUF";
            cmdMUF.UseVisualStyleBackColor = true;
            cmdMUF.Click += cmdMUF_Click;
            //
            // txtLocB
            //
            txtLocB.CharacterCasing = CharacterCasing.Upper;
            txtLocB.Location = new Point(121, 21);
            txtLocB.MaxLength = 12;
            txtLocB.Name = "txtLocB";
            txtLocB.Size = new Size(80, 20);
            txtLocB.TabIndex = 3;
            //
            // txtLocA
            //
            txtLocA.CharacterCasing = CharacterCasing.Upper;
            txtLocA.Location = new Point(11, 21);
            txtLocA.MaxLength = 12;
            txtLocA.Name = "txtLocA";
            txtLocA.Size = new Size(80, 20);
            txtLocA.TabIndex = 1;
            //
            // pnlBottom
            //
            pnlBottom.Controls.Add(pnlBottomRight);
            pnlBottom.Dock = DockStyle.Bottom;
            pnlBottom.Location = new Point(0, 369);
            pnlBottom.Name = "pnlBottom";
            pnlBottom.Size = new Size(483, 66);
            pnlBottom.TabIndex = 227;
            //
            // pnlBottomRight
            //
            pnlBottomRight.Controls.Add(cmd_exit);
            pnlBottomRight.Controls.Add(cmdDefaults);
            pnlBottomRight.Controls.Add(lblSettingSaved);
            pnlBottomRight.Controls.Add(cmdSave);
            pnlBottomRight.Controls.Add(cmdMUF);
            pnlBottomRight.Dock = DockStyle.Right;
            pnlBottomRight.Location = new Point(23, 0);
            pnlBottomRight.Name = "pnlBottomRight";
            pnlBottomRight.Size = new Size(460, 66);
            pnlBottomRight.TabIndex = 0;
            //
            // pnlHfSettings
            //
            pnlHfSettings.Controls.Add(blnF2Live);
            pnlHfSettings.Controls.Add(chkScaleCentreTellow);
            pnlHfSettings.Controls.Add(strF2Type);
            pnlHfSettings.Controls.Add(lblF2Type);
            pnlHfSettings.Controls.Add(hF);
            pnlHfSettings.Controls.Add(Label8);
            pnlHfSettings.Controls.Add(cboSquareTransparancy);
            pnlHfSettings.Controls.Add(lblMappingSquareFillColour);
            pnlHfSettings.Controls.Add(lblsq2);
            pnlHfSettings.Controls.Add(lblsq1);
            pnlHfSettings.Controls.Add(blnHfMuf);
            pnlHfSettings.Controls.Add(FOT_f);
            pnlHfSettings.Controls.Add(Label9);
            pnlHfSettings.Controls.Add(blnHfMufLp);
            pnlHfSettings.Controls.Add(MIN_EL);
            pnlHfSettings.Controls.Add(Label1);
            pnlHfSettings.Controls.Add(dbw);
            pnlHfSettings.Controls.Add(Label2);
            pnlHfSettings.Controls.Add(Label5);
            pnlHfSettings.Controls.Add(NTEMP);
            pnlHfSettings.Controls.Add(DELTAF);
            pnlHfSettings.Controls.Add(Label3);
            pnlHfSettings.Controls.Add(Label4);
            pnlHfSettings.Controls.Add(dbd);
            pnlHfSettings.Dock = DockStyle.Top;
            pnlHfSettings.Location = new Point(0, 0);
            pnlHfSettings.Name = "pnlHfSettings";
            pnlHfSettings.Size = new Size(483, 127);
            pnlHfSettings.TabIndex = 228;
            //
            // blnF2Live
            //
            blnF2Live.CheckAlign = ContentAlignment.BottomLeft;
            blnF2Live.ImageAlign = ContentAlignment.BottomRight;
            blnF2Live.Location = new Point(272, 71);
            blnF2Live.Name = "blnF2Live";
            blnF2Live.Size = new Size(88, 20);
            blnF2Live.TabIndex = 8;
            blnF2Live.Text = "F2 live?";
            blnF2Live.TextAlign = ContentAlignment.BottomLeft;
            //
            // lblsq2
            //
            lblsq2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblsq2.Location = new Point(161, 41);
            lblsq2.Name = "lblsq2";
            lblsq2.Size = new Size(56, 16);
            lblsq2.TabIndex = 16;
            lblsq2.Text = "Opacity";
            lblsq2.TextAlign = ContentAlignment.MiddleLeft;
            //
            // lblsq1
            //
            lblsq1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblsq1.Location = new Point(158, 4);
            lblsq1.Name = "lblsq1";
            lblsq1.Size = new Size(104, 15);
            lblsq1.TabIndex = 14;
            lblsq1.Text = "Square Colouring";
            lblsq1.TextAlign = ContentAlignment.MiddleLeft;
            //
            // pnlCalcs
            //
            pnlCalcs.Controls.Add(txtSfi);
            pnlCalcs.Controls.Add(Label7);
            pnlCalcs.Controls.Add(txtDate);
            pnlCalcs.Controls.Add(txtLocA);
            pnlCalcs.Controls.Add(lblDate);
            pnlCalcs.Controls.Add(lblHomeLoc);
            pnlCalcs.Controls.Add(txtLocB);
            pnlCalcs.Controls.Add(Label6);
            pnlCalcs.Dock = DockStyle.Top;
            pnlCalcs.Location = new Point(0, 127);
            pnlCalcs.Name = "pnlCalcs";
            pnlCalcs.Size = new Size(483, 88);
            pnlCalcs.TabIndex = 229;
            //
            // rtfDXC
            //
            rtfDXC.BackColor = SystemColors.Info;
            rtfDXC.BorderStyle = BorderStyle.FixedSingle;
            rtfDXC.ContextMenuStrip = ctxRFT_Menu;
            rtfDXC.Dock = DockStyle.Fill;
            rtfDXC.Font = new Font("Courier New", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            rtfDXC.Location = new Point(0, 215);
            rtfDXC.Name = "rtfDXC";
            rtfDXC.ScrollBars = RichTextBoxScrollBars.Vertical;
            rtfDXC.Size = new Size(483, 154);
            rtfDXC.TabIndex = 0;
            rtfDXC.Text = "";
            //
            // dlgSaveFile
            //
            dlgSaveFile.DefaultExt = "rtf";
            dlgSaveFile.Filter = "RTF Files|*.rtf|Text Files|*.txt|Dat Files|*.dat";
            dlgSaveFile.Title = "Save Window to file";
            dlgSaveFile.FileOk += dlgSaveFile_FileOk;
            //
            // frmMapF2Muf
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(483, 435);
            this.Controls.Add(rtfDXC);
            this.Controls.Add(pnlCalcs);
            this.Controls.Add(pnlHfSettings);
            this.Controls.Add(pnlBottom);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MinimumSize = new Size(337, 39);
            this.Name = "frmMapF2Muf";
            this.Text = "F2 MUF Calc";
            ctxRFT_Menu.ResumeLayout(false);
            pnlBottom.ResumeLayout(false);
            pnlBottomRight.ResumeLayout(false);
            pnlHfSettings.ResumeLayout(false);
            pnlCalcs.ResumeLayout(false);
            pnlCalcs.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
