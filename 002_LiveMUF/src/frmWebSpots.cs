/*
 * Polls a user-chosen set of web spot sources on a timer and forwards any new spots to a chosen DX
 * cluster window. LOAD_SETTINGS fills a WEB_SETTINGS object from a settings file with one value
 * per line. The Load handler copies that object into the controls, each settings control's change
 * handler writes its value back, and SAVE_SETTINGS writes it out on close. A WinForms timer counts
 * intDots down from 60; at zero it stops itself and starts PULL_DXC on a background thread.
 * PULL_DXC fetches each ticked source in a fixed order, parses it by format, drops old and
 * duplicate spots, publishes the rebuilt lines and restarts the timer through Invoke; bKillIt is
 * the stop signal it reads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Live_MUF
{

    public class frmWebSpots : Form
    {
        /// <summary>
        /// Attaches the Load, FormClosing and Activated handlers before InitializeComponent builds
        /// the controls. Load is what creates clsWEB_SETTINGS, so no settings handler can run
        /// against a null object once the form is shown.
        /// </summary>
        public frmWebSpots()
        {
            Load += new EventHandler(frmWebSpots_Load);
            FormClosing += new FormClosingEventHandler(frmWebSpots_FormClosing);
            Activated += new EventHandler(frmWebSpots_Activated);
            InitializeComponent();
        }

        private FORM_THINGS clsFORM_THINGS = new FORM_THINGS();
        private STRING_THINGS clsSTRING_THINGS = new STRING_THINGS();

        private ERROR_THINGS clsERR = new ERROR_THINGS();

        /// <summary>
        /// Worker thread for PULL_DXC. It is kept so a tick can test IsAlive and avoid starting a
        /// second pull while one is still running.
        /// </summary>
        private Thread thrPullData;
        /// <summary>
        /// Shared between the UI handlers, which write it, and PULL_DXC, which reads it on the
        /// worker thread. It is null until LOAD_SETTINGS runs from the Load handler.
        /// </summary>
        private WEB_SETTINGS clsWEB_SETTINGS;
        private string strDXSUMM = "http://www.dxsummit.fi/text/dx25.html";
        private string strSCAPE = "http://www.dxscape.com/ww25.html";
        private string strFMLIST = "http://www.fmlist.org/livemuf.txt";
        /// <summary>
        /// The three strRau addresses share one base path from FILE_THINGS and differ only in their
        /// query flags. PULL_DXC appends "&amp;qhrs=" plus the hour limit to them when it fetches.
        /// </summary>
        private string strRauDxc = FILE_THINGS.clsFILE_PATHS.strWebPrirarixBase + "aspx_various/text_return_so.aspx?RequestType=6&skimmer=n&fml=y&spotcount=100&minfreq=50";
        private string strRauSkim = FILE_THINGS.clsFILE_PATHS.strWebPrirarixBase + "aspx_various/text_return_so.aspx?RequestType=6&skimmer=o&fml=n&spotcount=100&minfreq=50";
        private string strRauFmList = FILE_THINGS.clsFILE_PATHS.strWebPrirarixBase + "aspx_various/text_return_so.aspx?RequestType=6&skimmer=n&fml=o&spotcount=100&minfreq=50";
        private string strMWLIST = "http://www.mwlist.org/livemuf.txt";
        private string strPE1ITR = "";
        /// <summary>
        /// Countdown in timer ticks until the next pull. 60 means a full wait, and 0 or less makes
        /// the next tick start a pull. Disable, close and the end of every pull reset it to 60; the
        /// progress bar shows intDots * 3, so 60 fills the 180 maximum.
        /// </summary>
        private int intDots = 60;
        /// <summary>
        /// Set to true by disable and by closing, set to false by enable. PULL_DXC checks it after
        /// each parsed line and leaves the current source's line loop when it is set.
        /// </summary>
        private bool bKillIt;

        private IContainer components;
        private Label lblInfo;
        private System.Windows.Forms.Timer tmrWebPull;
        private Button cmdEnable;
        private ToolTip ttWebPull;
        private ComboBox cboDxc;
        private CheckBox chkAutoStart;
        private ComboBox cboTimeGap;
        private ProgressBar pbWebTime;
        private ComboBox cboHrs;
        private CheckBox iDXSUMM;
        private CheckBox iFMLIST;
        private TextBox FMLIST;
        private CheckBox iSCAPE;
        private TextBox SCAPE;
        private CheckBox iPE1ITR;
        private TextBox PE1ITR;
        private CheckBox iRAUSKIM;
        private TextBox RAUSKIM;
        private CheckBox iRAUDXC;
        private TextBox RAUDXC;
        private Label Label2;
        private CheckBox iDXCHTML;
        private TextBox DXCHTML;
        private TextBox DXSUMM;
        private CheckBox iRAUFML;
        private TextBox RAUFML;
        private TextBox MWLIST;
        private CheckBox iMWLIST;

        /// <summary>
        /// Holds every persisted setting as a URL and on/off pair per source, plus the general
        /// options. SAVE_SETTINGS writes the 23 fields in the same order LOAD_SETTINGS reads them,
        /// so a field added here must be added at the same position in both.
        /// </summary>
        internal class WEB_SETTINGS
        {
            internal string homepage;
            internal string dxc_type;
            internal bool autostart;
            internal string timegap;
            internal int int1Hr;
            internal string DXSUMM;
            internal bool iDXSUMM;
            internal string PE1ITR;
            internal bool iPE1ITR;
            internal string FMLIST;
            internal bool iFMLIST;
            internal string RAUDXC;
            internal bool iRAUDXC;
            internal string RAUSKIM;
            internal bool iRAUSKIM;
            internal string SCAPE;
            internal bool iSCAPE;
            internal string DXCHTML;
            internal bool iDXCHTML;
            internal string RAUFML;
            internal bool iRAUFML;
            internal string MWLIST;
            internal bool iMWLIST;

            /// <summary>
            /// Takes the values in the same order as the fields, which matches the line order of
            /// the settings file.
            /// </summary>
            public WEB_SETTINGS(string homepage, string dxc_type, bool autostart, string timegap, int int1Hr, string DXSUMM, bool iDXSUMM, string PE1ITR, bool iPE1ITR, string FMLIST, bool iFMLIST, string RAUDXC, bool iRAUDXC, string RAUSKIM, bool iRAUSKIM, string SCAPE, bool iSCAPE, string DXCHTML, bool iDXCHTML, string RAUFML, bool iRAUFML, string MWLIST, bool iMWLIST)
            {
                this.homepage = homepage;
                this.dxc_type = dxc_type;
                this.autostart = autostart;
                this.timegap = timegap;
                this.int1Hr = int1Hr;
                this.DXSUMM = DXSUMM;
                this.iDXSUMM = iDXSUMM;
                this.PE1ITR = PE1ITR;
                this.iPE1ITR = iPE1ITR;
                this.FMLIST = FMLIST;
                this.iFMLIST = iFMLIST;
                this.RAUDXC = RAUDXC;
                this.iRAUDXC = iRAUDXC;
                this.RAUSKIM = RAUSKIM;
                this.iRAUSKIM = iRAUSKIM;
                this.SCAPE = SCAPE;
                this.iSCAPE = iSCAPE;
                this.DXCHTML = DXCHTML;
                this.iDXCHTML = iDXCHTML;
                this.RAUFML = RAUFML;
                this.iRAUFML = iRAUFML;
                this.MWLIST = MWLIST;
                this.iMWLIST = iMWLIST;
            }
        }

        /// <summary>
        /// Fills the two drop-downs, builds default settings, then overlays whatever the settings
        /// file holds. Missing or short files leave the defaults in place. It ends by clamping the
        /// hour limit and cluster type so later code never sees 0 hours or a blank window name.
        /// </summary>
        private void LOAD_SETTINGS()
        {
            try
            {
                cboTimeGap.Items.Clear();
                cboHrs.Items.Clear();

                // Offers gaps of 60 to 1200 in steps of 5, which is 229 choices. The hours list is
                // filled in the same pass only while intI is below 300.
                for (int intI = 60; intI <= 1200; intI += 5)
                {
                                            cboTimeGap.Items.Add(intI.ToString());
                    if (intI < 300)
                    {
                        // Maps intI onto 1, 2, 3 and so on: 60 gives (60-60+5)/5 = 1 and 295 gives
                        // 240/5 = 48, so the hours list holds 1 to 48.
                        cboHrs.Items.Add(System.Convert.ToInt32((intI - 60.0d + 5.0d) / 5.0d).ToString());
                    }
                }

                    // Defaults apply when no file exists or a read fails part-way. Only the DXSUMM
                    // source starts ticked, with a gap of 60 and a 1-hour age limit. RAUFML and
                    // DXCHTML start empty here; Load later fills RAUFML from strRauFmList through
                    // DEFAULTS_IF_BLANK.
                    clsWEB_SETTINGS = new frmWebSpots.WEB_SETTINGS(strDXSUMM, "DXC", false, "60", 1, strDXSUMM, true, strPE1ITR, false, strFMLIST, false, strRauDxc, false, strRauSkim, false, strSCAPE, false, "", false, "", false, strMWLIST, false);
                string strWeb_dxc_pull = FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + @"web_dxc_pull.dat";
                if (File.Exists(strWeb_dxc_pull))
                {
                    var strmRead = new StreamReader(File.OpenRead(strWeb_dxc_pull), Encoding.Default);
                    strmRead.BaseStream.Seek(0, SeekOrigin.Begin);
                    // The lines must appear in exactly this order. When the file runs short,
                    // ReadLine returns null, and the next Replace throws NullReferenceException
                    // into the empty catch. Fields read before that point keep their file values
                    // and the rest keep the defaults above.
                    try
                    {
                        clsWEB_SETTINGS.homepage = strmRead.ReadLine();
                        clsWEB_SETTINGS.dxc_type = strmRead.ReadLine();
                        // Convert.ToBoolean and Convert.ToInt32 return false and 0 for a null
                        // string, so an end-of-file hit on these lines does not throw. A 0 hour
                        // value is raised to 1 further down.
                        clsWEB_SETTINGS.autostart = Convert.ToBoolean(strmRead.ReadLine());
                        clsWEB_SETTINGS.timegap = System.Convert.ToInt32(strmRead.ReadLine()).ToString();
                        clsWEB_SETTINGS.int1Hr = System.Convert.ToInt32(strmRead.ReadLine());

                        // Each stored URL has any occurrence of ERROR_THINGS.OLD_WEB_ADDR
                        // rewritten to NEW_WEB_ADDR. Older settings files therefore pick up the
                        // newer address on load without being edited.
                        clsWEB_SETTINGS.DXSUMM = strmRead.ReadLine().Replace(ERROR_THINGS.OLD_WEB_ADDR, ERROR_THINGS.NEW_WEB_ADDR);
                        clsWEB_SETTINGS.iDXSUMM = Convert.ToBoolean(strmRead.ReadLine());

                        clsWEB_SETTINGS.PE1ITR = strmRead.ReadLine().Replace(ERROR_THINGS.OLD_WEB_ADDR, ERROR_THINGS.NEW_WEB_ADDR);
                        clsWEB_SETTINGS.iPE1ITR = Convert.ToBoolean(strmRead.ReadLine());

                        clsWEB_SETTINGS.FMLIST = strmRead.ReadLine().Replace(ERROR_THINGS.OLD_WEB_ADDR, ERROR_THINGS.NEW_WEB_ADDR);
                        clsWEB_SETTINGS.iFMLIST = Convert.ToBoolean(strmRead.ReadLine());

                        clsWEB_SETTINGS.RAUDXC = strmRead.ReadLine().Replace(ERROR_THINGS.OLD_WEB_ADDR, ERROR_THINGS.NEW_WEB_ADDR);
                        clsWEB_SETTINGS.iRAUDXC = Convert.ToBoolean(strmRead.ReadLine());

                        clsWEB_SETTINGS.RAUSKIM = strmRead.ReadLine().Replace(ERROR_THINGS.OLD_WEB_ADDR, ERROR_THINGS.NEW_WEB_ADDR);
                        clsWEB_SETTINGS.iRAUSKIM = Convert.ToBoolean(strmRead.ReadLine());

                        clsWEB_SETTINGS.SCAPE = strmRead.ReadLine().Replace(ERROR_THINGS.OLD_WEB_ADDR, ERROR_THINGS.NEW_WEB_ADDR);
                        clsWEB_SETTINGS.iSCAPE = Convert.ToBoolean(strmRead.ReadLine());

                        clsWEB_SETTINGS.DXCHTML = strmRead.ReadLine().Replace(ERROR_THINGS.OLD_WEB_ADDR, ERROR_THINGS.NEW_WEB_ADDR);
                        clsWEB_SETTINGS.iDXCHTML = Convert.ToBoolean(strmRead.ReadLine());

                        clsWEB_SETTINGS.RAUFML = strmRead.ReadLine().Replace(ERROR_THINGS.OLD_WEB_ADDR, ERROR_THINGS.NEW_WEB_ADDR);
                        clsWEB_SETTINGS.iRAUFML = Convert.ToBoolean(strmRead.ReadLine());

                        clsWEB_SETTINGS.MWLIST = strmRead.ReadLine().Replace(ERROR_THINGS.OLD_WEB_ADDR, ERROR_THINGS.NEW_WEB_ADDR);
                        clsWEB_SETTINGS.iMWLIST = Convert.ToBoolean(strmRead.ReadLine());
                    }
                    catch
                    {
                    }
                    // The reader is closed outside the inner try, so a failed or partial read
                    // still releases the file before SAVE_SETTINGS rewrites it.
                    strmRead.Close();
                    strmRead = null;
                }

                    // PULL_DXC uses int1Hr both as the age cutoff in hours and as the qhrs query
                    // value, so it is kept at 1 or more.
                    if (clsWEB_SETTINGS.int1Hr < 1)
                    clsWEB_SETTINGS.int1Hr = 1;
                    // Both branches give the same result: a missing or empty cluster type falls
                    // back to "DXC", the first entry of cboDxc.
                    if (clsWEB_SETTINGS.dxc_type == null)
                    clsWEB_SETTINGS.dxc_type = "DXC";
                    else if (string.IsNullOrEmpty(clsWEB_SETTINGS.dxc_type))
                    clsWEB_SETTINGS.dxc_type = "DXC";
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("frmWebSpots.LOAD_SETTINGS(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Writes all 23 settings as CRLF-separated lines in the order LOAD_SETTINGS expects.
        /// Booleans are written with bool.ToString, which Convert.ToBoolean parses back, and
        /// exceptions go to the shared error handler.
        /// </summary>
        private void SAVE_SETTINGS()
        {
            try
            {
                string strWeb_dxc_pull = FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + @"web_dxc_pull.dat";
                var clsFT = new FILE_THINGS();
                clsFT.WRITE_TEXT_FILE(strWeb_dxc_pull, clsWEB_SETTINGS.homepage + STRING_THINGS.GetVb_CrLf + clsWEB_SETTINGS.dxc_type + STRING_THINGS.GetVb_CrLf + clsWEB_SETTINGS.autostart.ToString() + STRING_THINGS.GetVb_CrLf + clsWEB_SETTINGS.timegap + STRING_THINGS.GetVb_CrLf + clsWEB_SETTINGS.int1Hr.ToString() + STRING_THINGS.GetVb_CrLf + clsWEB_SETTINGS.DXSUMM + STRING_THINGS.GetVb_CrLf + clsWEB_SETTINGS.iDXSUMM.ToString() + STRING_THINGS.GetVb_CrLf + clsWEB_SETTINGS.PE1ITR + STRING_THINGS.GetVb_CrLf + clsWEB_SETTINGS.iPE1ITR.ToString() + STRING_THINGS.GetVb_CrLf + clsWEB_SETTINGS.FMLIST + STRING_THINGS.GetVb_CrLf + clsWEB_SETTINGS.iFMLIST.ToString() + STRING_THINGS.GetVb_CrLf + clsWEB_SETTINGS.RAUDXC + STRING_THINGS.GetVb_CrLf + clsWEB_SETTINGS.iRAUDXC.ToString() + STRING_THINGS.GetVb_CrLf + clsWEB_SETTINGS.RAUSKIM + STRING_THINGS.GetVb_CrLf + clsWEB_SETTINGS.iRAUSKIM.ToString() + STRING_THINGS.GetVb_CrLf + clsWEB_SETTINGS.SCAPE + STRING_THINGS.GetVb_CrLf + clsWEB_SETTINGS.iSCAPE.ToString() + STRING_THINGS.GetVb_CrLf + clsWEB_SETTINGS.DXCHTML + STRING_THINGS.GetVb_CrLf + clsWEB_SETTINGS.iDXCHTML.ToString() + STRING_THINGS.GetVb_CrLf + clsWEB_SETTINGS.RAUFML + STRING_THINGS.GetVb_CrLf + clsWEB_SETTINGS.iRAUFML.ToString() + STRING_THINGS.GetVb_CrLf + clsWEB_SETTINGS.MWLIST + STRING_THINGS.GetVb_CrLf + clsWEB_SETTINGS.iMWLIST.ToString(), false);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("frmWebSpots.SAVE_SETTINGS(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Reports this window's handle to the tabbed-form helper each time it gains focus.
        /// Failures are ignored so activation is never blocked.
        /// </summary>
        private void frmWebSpots_Activated(object sender, EventArgs e)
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
        /// Runs the same stop steps as disabling, then saves settings, stores the window position
        /// and removes the tab entry. The stop block has its own try, so a failure there still lets
        /// the settings be saved.
        /// </summary>
        private void frmWebSpots_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                try
                {
                    cmdEnable.Text = "Disabled";
                    // Setting bKillIt makes a pull that is in progress stop after its current
                    // line. The worker thread is a background thread, so it will not keep the
                    // process alive.
                    bKillIt = true;
                    tmrWebPull.Stop();
                    tmrWebPull.Interval = 1000;
                    tmrWebPull.Stop();
                    pbWebTime.Value = 0;
                    intDots = 60;
                }
                catch
                {
                }
                SAVE_SETTINGS();
                clsFORM_THINGS.Form_position_On_Close(this, "", false);
                clsFORM_THINGS.REMOVE_TABBED_FORM(this.Handle.ToString());
            }
            catch
            {
            }
        }

        private void my_form_handlers()
        {
        }

        /// <summary>
        /// Registers the form as a tab, restores its position, then loads settings before touching
        /// any control, because the handlers those controls fire write into clsWEB_SETTINGS.
        /// Assigning each control fires its change handler, which writes the same value back into
        /// the settings object.
        /// </summary>
        private void frmWebSpots_Load(object sender, EventArgs e)
        {
            try
            {
                my_form_handlers();
                clsFORM_THINGS.ADD_TABBED_FORM(this.Handle.ToString(), "Web DXC");
                clsFORM_THINGS.Form_position_On_Open(this, "", false);

                LOAD_SETTINGS();

                // 180 equals the largest bar value tmrWebPull_Tick sets: 60 remaining ticks times
                // 3.
                pbWebTime.Maximum = 180;
                pbWebTime.Minimum = 0;

                cboDxc.Text = clsWEB_SETTINGS.dxc_type;
                chkAutoStart.Checked = clsWEB_SETTINGS.autostart;

                cboTimeGap.Text = clsWEB_SETTINGS.timegap;
                // The interval is one sixtieth of the chosen gap in milliseconds, because a pull
                // needs 60 ticks. A gap of 60 gives 1000 ms per tick, and 120 gives 2000 ms, so
                // pulls are 120 seconds apart.
                tmrWebPull.Interval = Convert.ToInt32((Convert.ToInt32(cboTimeGap.Text) / 60.0d) * 1000);

                cboHrs.Text = clsWEB_SETTINGS.int1Hr.ToString();

                DXSUMM.Text = clsWEB_SETTINGS.DXSUMM;
                iDXSUMM.Checked = clsWEB_SETTINGS.iDXSUMM;

                PE1ITR.Text = clsWEB_SETTINGS.PE1ITR;
                iPE1ITR.Checked = clsWEB_SETTINGS.iPE1ITR;

                FMLIST.Text = clsWEB_SETTINGS.FMLIST;
                iFMLIST.Checked = clsWEB_SETTINGS.iFMLIST;

                MWLIST.Text = clsWEB_SETTINGS.MWLIST;
                iMWLIST.Checked = clsWEB_SETTINGS.iMWLIST;

                RAUDXC.Text = clsWEB_SETTINGS.RAUDXC;
                // If the file had both iRAUDXC and iRAUSKIM set, checking iRAUSKIM here trips the
                // exclusion in iCHK_CheckedChanged and unchecks it again. Only the RAUDXC source
                // remains on in that case.
                iRAUDXC.Checked = clsWEB_SETTINGS.iRAUDXC;

                RAUSKIM.Text = clsWEB_SETTINGS.RAUSKIM;
                iRAUSKIM.Checked = clsWEB_SETTINGS.iRAUSKIM;

                RAUFML.Text = clsWEB_SETTINGS.RAUFML;
                iRAUFML.Checked = clsWEB_SETTINGS.iRAUFML;

                SCAPE.Text = clsWEB_SETTINGS.SCAPE;
                iSCAPE.Checked = clsWEB_SETTINGS.iSCAPE;

                DXCHTML.Text = clsWEB_SETTINGS.DXCHTML;
                iDXCHTML.Checked = clsWEB_SETTINGS.iDXCHTML;

                // Runs after the saved URLs are shown, so it only refills boxes the file left
                // blank. The refilled text reaches clsWEB_SETTINGS through tDXC_TextChanged.
                DEFAULTS_IF_BLANK();
                // The button still shows the designer's "Disabled" text at this point, so the
                // simulated click takes the enable branch.
                if (chkAutoStart.Checked)
                    cmdEnable_Click(null, null);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("frmWebSpots.Load(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Toggles polling, using the button text as the on/off state; "Disabled" and "Running" are
        /// the only two values this form sets. The tick and close handlers compare the same text,
        /// so renaming it means changing every comparison.
        /// </summary>
        private void cmdEnable_Click(object sender, EventArgs e)
        {
            try
            {
                if (cmdEnable.Text == "Disabled")
                {
                    cmdEnable.Text = "Running";
                    // Recomputed here so a gap changed while polling was off takes effect at once
                    // (gap / 60 * 1000 ms per tick).
                    tmrWebPull.Interval = Convert.ToInt32((Convert.ToInt32(cboTimeGap.Text) / 60.0d) * 1000);
                    // With intDots at its reset value of 60, this direct call only draws a full
                    // bar and counts down to 59; no fetch happens here. Setting intDots to 0 next
                    // makes the first real timer tick start the pull.
                    tmrWebPull_Tick(null, null);
                    intDots = 0;
                    bKillIt = false;
                    tmrWebPull.Start();
                }
                else
                {
                    cmdEnable.Text = "Disabled";
                    bKillIt = true;
                    tmrWebPull.Stop();
                    // Stop is called on both sides of the interval change so the timer is left
                    // stopped whatever the Interval setter does. The interval goes back to 1000 ms
                    // and intDots to 60, so the next enable starts from a full countdown.
                    tmrWebPull.Interval = 1000;
                    tmrWebPull.Stop();
                    pbWebTime.Value = 0;
                    intDots = 60;
                }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("frmWebSpots.cmdEnable_Click(" + ex.ToString() + ")");
            }
        }


        /// <summary>
        /// Each tick either counts down one step or, once intDots reaches 0, starts a pull. The
        /// timer is stopped for the length of the pull and restarted only from the finally block of
        /// PULL_DXC.
        /// </summary>
        private void tmrWebPull_Tick(object sender, EventArgs e)
        {
            try
            {
                // Stopping the timer before the thread starts keeps ticks from piling up during a
                // slow fetch. If the previous thread is still alive, nothing new starts, and that
                // thread's finally block restarts the timer.
                if (intDots <= 0)
                {
                    tmrWebPull.Stop();
                    lblInfo.Text = "Retrieving web DXC data, please wait.....";
                    pbWebTime.Value = 0;
                    if (thrPullData != null)
                    {
                        if (!thrPullData.IsAlive)
                        {
                            thrPullData = new Thread(PULL_DXC);
                            // Priority comes from APP_THINGS using the "APP" key with Normal as
                            // the fallback. IsBackground lets the application exit without waiting
                            // for a fetch.
                            thrPullData.Priority = APP_THINGS.GetPriority("APP", ThreadPriority.Normal, true);
                            thrPullData.IsBackground = true;
                            thrPullData.Start();
                        }
                    }
                    else
                    {
                        thrPullData = new Thread(PULL_DXC);
                        thrPullData.Priority = APP_THINGS.GetPriority("APP", ThreadPriority.Normal, true);
                        thrPullData.IsBackground = true;
                        thrPullData.Start();
                    }
                }
                else
                {
                    if (intDots > 0)
                    {
                        // Shows the time left as a bar value: for example, 40 remaining ticks give
                        // 120 of the 180 maximum.
                        pbWebTime.Value = intDots * 3;
                    }
                    // After a pull ends, its finally block restarts the timer even if polling was
                    // switched off meanwhile. This check stops it again on the first tick and
                    // clears the bar.
                    if (cmdEnable.Text == "Disabled")
                    {
                        tmrWebPull.Stop();
                        pbWebTime.Value = 0;
                    }

                    intDots -= 1;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs on the worker thread. It walks source slots 0 to 8, fetches each ticked source,
        /// splits the reply into lines and turns each usable line into a cleaned spot record.
        /// Records newer than the hour limit that DX_SPOT_DUPE_CHECKER does not report as seen are
        /// collected. After each source, the collected lines are published to the chosen window and
        /// the label is updated through Invoke. Any exception ends the pull quietly; the finally
        /// block always resets the countdown and hands the timer back.
        /// </summary>
        private void PULL_DXC()
        {
            try
            {
                var a = new ADO_SQL_STRING();
                var clsSPOT = new PROCESSED_DXC_DATA();
                var clsDXC = new DXC_PROCESS();
                var clsSEL = new SPOT_ELEMENT_LOOKUPS();
                var clsSTR = new STRING_THINGS();
                var clsWPD = new WebUpdates();
                string WEB_DATA = "";
                string[] arrSPLIT_DXC = null;
                // intLOADED is not reset between sources, so it and the label show the total
                // loaded so far in this pull.
                int intLIMIT = 1;
                int intLOADED = 0;
                int j = 0;
                SPOT_ELEMENT_LOOKUPS.Spot_Elements lkup = new SPOT_ELEMENT_LOOKUPS.Spot_Elements();
                var clsCL = new CALL_LOCS();

                string strCLEAN_RECORD = "";
                string strNEW_RECORD = "";
                string strSPOT_TYPE = "";
                var sbAllLines = new StringBuilder();
                string strCALL1 = null;
                string strCALL2 = null;
                string HTML_LINE = clsWEB_SETTINGS.homepage;
                // The age limit is read once at the start, so a change to cboHrs during a pull
                // applies from the next pull.
                int intMAX_AGE = clsWEB_SETTINGS.int1Hr;

                // A homepage containing N0CALL ticks the N0CALL source's checkbox. Its handler
                // turns on iPE1ITR, so slot 6 is fetched in this same pass.
                if (HTML_LINE.IndexOf("N0CALL") > -1)
                    iPE1ITR.Checked = true;

                // Slots run in a fixed order: 0 SUM, 1 SCAPE, 2 FMLIST, 3 to 5 the three RAU
                // queries, 6 N0CALL, 7 DXCHTML and 8 MWLIST. Both locals are cleared first, so an
                // unticked slot is left with an empty spot type.
                for (int intI = 0; intI <= 8; intI++)
                {
                    strSPOT_TYPE = "";
                    HTML_LINE = "";
                    if (intI == 0)
                    {
                        if (clsWEB_SETTINGS.iDXSUMM)
                        {
                            strSPOT_TYPE = "SUM";
                            HTML_LINE = clsWEB_SETTINGS.DXSUMM;
                        }
                    }
                    else if (intI == 1)
                    {
                        if (clsWEB_SETTINGS.iSCAPE)
                        {
                            strSPOT_TYPE = "SCAPE";
                            HTML_LINE = clsWEB_SETTINGS.SCAPE;
                        }
                    }
                    else if (intI == 2)
                    {
                        if (clsWEB_SETTINGS.iFMLIST)
                        {
                            strSPOT_TYPE = "FMLIST";
                            HTML_LINE = clsWEB_SETTINGS.FMLIST;
                        }
                    }
                    else if (intI == 3)
                    {
                        if (clsWEB_SETTINGS.iRAUDXC)
                        {
                            strSPOT_TYPE = "RAU";
                            // The RAU queries get the current hour limit appended as qhrs. With
                            // int1Hr = 2, the request ends in "&qhrs=2".
                            HTML_LINE = clsWEB_SETTINGS.RAUDXC.Trim() + "&qhrs=" + clsWEB_SETTINGS.int1Hr;
                        }
                    }
                    else if (intI == 4)
                    {
                        if (clsWEB_SETTINGS.iRAUSKIM)
                        {
                            strSPOT_TYPE = "RAU";
                            HTML_LINE = clsWEB_SETTINGS.RAUSKIM.Trim() + "&qhrs=" + clsWEB_SETTINGS.int1Hr;
                        }
                    }
                    else if (intI == 5)
                    {
                        if (clsWEB_SETTINGS.iRAUFML)
                        {
                            strSPOT_TYPE = "RAU";
                            HTML_LINE = clsWEB_SETTINGS.RAUFML.Trim() + "&qhrs=" + clsWEB_SETTINGS.int1Hr;
                        }
                    }
                    else if (intI == 6)
                    {
                        if (clsWEB_SETTINGS.iPE1ITR)
                        {
                            strSPOT_TYPE = "N0CALL";
                            HTML_LINE = clsWEB_SETTINGS.PE1ITR;
                        }
                    }
                    else if (intI == 7)
                    {
                        if (clsWEB_SETTINGS.iDXCHTML)
                        {
                            strSPOT_TYPE = "RAU";
                            HTML_LINE = clsWEB_SETTINGS.DXCHTML.Trim();
                            // DXCHTML is parsed as RAU lines, but qhrs is added only when its
                            // address contains "aspx_various", the same path segment used by the
                            // strRau addresses.
                            if (clsWEB_SETTINGS.DXCHTML.Contains("aspx_various"))
                            { HTML_LINE = HTML_LINE + "&qhrs=" + clsWEB_SETTINGS.int1Hr; }
                        }
                    }
                    else if (intI == 8)
                    {
                        if (clsWEB_SETTINGS.iMWLIST)
                        {
                            strSPOT_TYPE = "MWLIST";
                            HTML_LINE = clsWEB_SETTINGS.MWLIST;
                        }
                    }

                    // An unticked slot or a blank address is given the same marker text that means
                    // a failed fetch, so both skip parsing without a separate flag.
                    if (string.IsNullOrEmpty(strSPOT_TYPE))
                    {
                        WEB_DATA = "SYSTEM.NET.WEBEXCEPTION";
                    }
                    else if (string.IsNullOrEmpty(HTML_LINE.Trim()))
                    {
                        WEB_DATA = "SYSTEM.NET.WEBEXCEPTION";
                    }
                    else
                    {
                        WEB_DATA = clsWPD.PULL_WEB_DXC_DATA(HTML_LINE);
                    }
                    // checking if there has been an exception error
                    sbAllLines = new StringBuilder();
                    // Any reply containing the failure marker, in any letter case, is skipped
                    // entirely. sbAllLines was replaced just before, so each source publishes only
                    // its own lines.
                    if (WEB_DATA.ToUpper().IndexOf("SYSTEM.NET.WEBEXCEPTION") == -1)
                    {
                        if (strSPOT_TYPE == "SCAPE")
                        {
                            try
                            {
                                // Keeps only the text between the first <pre> and </pre>, strips
                                // the fixed font and tt tags, and splits on LF. A reply lacking
                                // either tag makes Substring throw, and the catch then yields zero
                                // lines.
                                arrSPLIT_DXC = WEB_DATA.Substring(WEB_DATA.IndexOf("<pre>"), WEB_DATA.IndexOf("</pre>") - WEB_DATA.IndexOf("<pre>")).Replace("<pre><font face=" + Convert.ToChar(34) + "Curier New" + Convert.ToChar(34) + "><tt>", "").Replace("</tt></font>", "").Trim().Split(Convert.ToChar(STRING_THINGS.GetVb_Lf));
                            }
                            catch
                            {
                                arrSPLIT_DXC = new string[0];
                            }
                        }
                        else
                        {
                            arrSPLIT_DXC = WEB_DATA.Split(Convert.ToChar(STRING_THINGS.GetVb_Lf));
                        }

                        // The value passed to DX_SPOT_DUPE_CHECKER depends on how busy the process
                        // is: 1 when the process has more than 35 threads, otherwise 3.
                        if (System.Diagnostics.Process.GetCurrentProcess().Threads.Count > 35)
                        {
                            intLIMIT = 1;
                        }
                        else
                        {
                            intLIMIT = 3;
                        }

                        // Every branch below swallows or skips lines it cannot parse, so one bad
                        // line never ends the source. The branches differ only in how they pull
                        // call signs, frequency, info and time out of the line.
                        for (j = 0; j <= arrSPLIT_DXC.GetUpperBound(0); j++)
                        {
                            if (strSPOT_TYPE == "SCAPE")
                            {
                                try
                                {
                                    // Drops anything up to and including the first '>' plus a
                                    // closing </a>, leaving the plain fixed-column text that the
                                    // offsets below rely on.
                                    if (arrSPLIT_DXC[j].IndexOf(">") > -1)
                                        arrSPLIT_DXC[j] = arrSPLIT_DXC[j].Substring(arrSPLIT_DXC[j].IndexOf(">") + 1).Replace("</a>", "");
                                    // Fixed columns of the trimmed line: call1 is the last
                                    // space-separated token, call2 is characters 0 to 12, the time
                                    // is at 13 to 16, the frequency at 18 to 26 and the info at 27
                                    // to 56. A line shorter than these offsets throws and is
                                    // skipped by the catch.
                                    lkup.spot_call1 = clsCL.CLEAN_CALLSIGN(arrSPLIT_DXC[j].Trim().Substring(arrSPLIT_DXC[j].Trim().LastIndexOf(" ")).Replace("&#45;#", ""));
                                    lkup.spot_call2 = clsCL.CLEAN_CALLSIGN(arrSPLIT_DXC[j].Trim().Substring(0, 13).Replace("&#45;#", ""));
                                    // The raw frequency text is divided by 1000 for spot_freq. The
                                    // DX line built below reuses the raw text, so the stored and
                                    // printed values stay on their own scales.
                                    lkup.spot_freq = NUMBER_THINGS.STR_TO_NUM_DXC(arrSPLIT_DXC[j].Trim().Substring(18, 9).Trim(), arrSPLIT_DXC[j].Trim()) / 1000.0d;
                                    lkup.spot_Info = arrSPLIT_DXC[j].Trim().Substring(27, 30).Replace("&lt;", "<").Replace("&gt;", ">").Replace("&#45;", "-");
                                    // The line carries only HHMM, so today's UTC date is prefixed
                                    // before parsing.
                                    lkup.spot_date = Convert.ToDateTime(DateTime.UtcNow.ToShortDateString() + " " + arrSPLIT_DXC[j].Trim().Substring(13, 2) + ":" + arrSPLIT_DXC[j].Trim().Substring(15, 2) + ":00");
                                    // A spot more than one hour ahead of now must be from
                                    // yesterday. For example, at 00:10 UTC a spot marked 23:55
                                    // parses as today 23:55, about 23 hours ahead, and moves back
                                    // one day.
                                    if (lkup.spot_date.AddHours(-1d) > DateTime.UtcNow)
                                        lkup.spot_date = lkup.spot_date.AddDays(-1d);
                                    // Keeps spots no older than the limit. With a 2-hour limit at
                                    // 14:00 UTC, 12:00 passes and 11:59 is dropped.
                                    if (lkup.spot_date >= DateTime.UtcNow.AddHours(-intMAX_AGE))
                                    {
                                        // Before the duplicate check, call1 is cut to its first 7
                                        // characters and call2 to its first 8. Padding to 8 first
                                        // keeps Substring from throwing on short calls.
                                        strCALL1 = clsSTR.TRAILING_CHAR(lkup.spot_call1.PadRight(8, Convert.ToChar(32)).Substring(0, 7).Trim(), "/");
                                        strCALL2 = clsSTR.TRAILING_CHAR(lkup.spot_call2.PadRight(8, Convert.ToChar(32)).Substring(0, 8).Trim(), "/");
                                        // A spot is kept only if the duplicate checker does not
                                        // report it and its frequency is above zero. A frequency
                                        // that fails to parse to a positive number is dropped
                                        // here.
                                        if (!clsDXC.DX_SPOT_DUPE_CHECKER(lkup.spot_freq, lkup.spot_date, intLIMIT, "%", strCALL2, strCALL1, "38") && lkup.spot_freq > 0)
                                        {
                                            string DX_LINE = null;
                                            // Rebuilt as a standard "DX de CALL: FREQ DXCALL INFO"
                                            // line, with the info padded to 30 characters so
                                            // RECREATE_DX_SPOT receives a fixed-width field.
                                            DX_LINE = "DX de " + lkup.spot_call1 + ": " + arrSPLIT_DXC[j].Trim().Substring(18, 9).Trim() + " " + lkup.spot_call2 + " " + lkup.spot_Info.PadRight(30, Convert.ToChar(' '));
                                            strCLEAN_RECORD = clsSPOT.RECREATE_DX_SPOT(DX_LINE, lkup.spot_call1, lkup.spot_call2, lkup.spot_date, lkup.spot_freq, STRING_THINGS.GetVb_Lf, false, false, true);
                                            sbAllLines.Append(strCLEAN_RECORD);
                                            intLOADED += 1;
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            }
                            else if (strSPOT_TYPE == "SUM")
                            {
                                try
                                {
                                    // Drops the last six characters of the trimmed line and
                                    // appends "Z", so the rebuilt record ends in a Z-terminated
                                    // time. A line under six characters throws and is skipped.
                                    strCLEAN_RECORD = arrSPLIT_DXC[j].Trim().Substring(0, arrSPLIT_DXC[j].Trim().Length - 6).Trim() + "Z";
                                    // Text before a <PRE> tag is cut so the first spot line after
                                    // the HTML header parses like the rest.
                                    if (strCLEAN_RECORD.IndexOf("<PRE>") > -1)
                                        strCLEAN_RECORD = strCLEAN_RECORD.Substring(strCLEAN_RECORD.IndexOf("<PRE>") + 5).Trim();
                                    strCLEAN_RECORD = strCLEAN_RECORD.Replace("/K3/1250WATT-#", " ").Replace("-#", " ").Trim();

                                    // Lines containing "DX-Summit:" are not spots and are left
                                    // out.
                                    if (strCLEAN_RECORD.IndexOf("DX-Summit:") == -1)
                                    {
                                        // Spotter and DX call are joined by "-@" instead of a
                                        // colon here. "SPOTTER-@ 14025.0 DXCALL CW 1234Z" becomes
                                        // "DX de SPOTTER: 14025.0 DXCALL CW 1234Z": the spotter
                                        // part loses its spaces, and the rest has colons turned to
                                        // spaces.
                                        if (strCLEAN_RECORD.IndexOf(":") == -1 & strCLEAN_RECORD.IndexOf("-@") > -1)
                                        {
                                            strNEW_RECORD = strCLEAN_RECORD.Replace("-@", ":").Trim();
                                            strCLEAN_RECORD = strNEW_RECORD.Substring(strNEW_RECORD.IndexOf(":")).Replace(":", " ").Replace("-#", "");
                                            strNEW_RECORD = strNEW_RECORD.Substring(0, strNEW_RECORD.IndexOf(":")).Replace(":", "").Replace(" ", "");
                                            strNEW_RECORD = "DX de " + strNEW_RECORD.Trim() + ": " + strCLEAN_RECORD.Trim();
                                        }
                                        else
                                        {
                                            // Otherwise the first space-delimited token is the
                                            // spotter, so "SPOTTER 14025.0 DXCALL CW 1234Z"
                                            // becomes "DX de SPOTTER: 14025.0 DXCALL CW 1234Z". A
                                            // line with no space throws and is skipped.
                                            strNEW_RECORD = strCLEAN_RECORD.Substring(0, strCLEAN_RECORD.IndexOf(" ")).Trim() + ": ";
                                            strNEW_RECORD = strNEW_RECORD + strCLEAN_RECORD.Substring(strCLEAN_RECORD.IndexOf(" ")).Trim();
                                            strNEW_RECORD = "DX de " + strNEW_RECORD;
                                        }
                                        // Fields are parsed from the rebuilt DX line, with CR and
                                        // LF removed, using the current UTC time as the reference.
                                        lkup = clsSEL.GET_SPOT_ELEMENTS(strNEW_RECORD.Replace(STRING_THINGS.GetVb_Lf, "").Replace(STRING_THINGS.GetVb_Cr, ""), DateTime.UtcNow);
                                        if (lkup.spot_date.AddHours(-1d) > DateTime.UtcNow)
                                            lkup.spot_date = lkup.spot_date.AddDays(-1d);
                                        if (lkup.spot_date >= DateTime.UtcNow.AddHours(-intMAX_AGE))
                                        {
                                            strCALL1 = clsSTR.TRAILING_CHAR(lkup.spot_call1.PadRight(8, Convert.ToChar(32)).Substring(0, 7).Trim(), "/");
                                            strCALL2 = clsSTR.TRAILING_CHAR(lkup.spot_call2.PadRight(8, Convert.ToChar(32)).Substring(0, 8).Trim(), "/");
                                            if (!clsDXC.DX_SPOT_DUPE_CHECKER(lkup.spot_freq, lkup.spot_date, intLIMIT, "%", strCALL2, strCALL1, "38") && lkup.spot_freq > 0)
                                            {
                                                // The last five characters, the "1234Z" time in the
                                                // example above, are removed before
                                                // RECREATE_DX_SPOT. The time is passed separately as
                                                // spot_date.
                                                strCLEAN_RECORD = clsSPOT.RECREATE_DX_SPOT(strNEW_RECORD.Substring(0, strNEW_RECORD.Length - 5), lkup.spot_call1, lkup.spot_call2, lkup.spot_date, lkup.spot_freq, STRING_THINGS.GetVb_Lf, false, false, true);
                                                sbAllLines.Append(strCLEAN_RECORD);
                                                intLOADED += 1;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        strCLEAN_RECORD = "";
                                    }
                                }
                                catch
                                {
                                }
                            }
                            else if (strSPOT_TYPE == "RAU")
                            {
                                // Only lines that contain "DX de" in any letter case and do not
                                // carry the service's "ERROR, NOTHING TO DO" reply are parsed.
                                // Blank and header lines therefore never reach GET_SPOT_ELEMENTS.
                                if ((arrSPLIT_DXC[j].IndexOf("ERROR, NOTHING TO DO") == -1) && (arrSPLIT_DXC[j].ToUpper().IndexOf("DX DE ") > -1))
                                {
                                    lkup = clsSEL.GET_SPOT_ELEMENTS(arrSPLIT_DXC[j].Replace(STRING_THINGS.GetVb_Lf, "").Replace(STRING_THINGS.GetVb_Cr, ""), DateTime.UtcNow);
                                    if (lkup.spot_date.AddHours(-1d) > DateTime.UtcNow)
                                        lkup.spot_date = lkup.spot_date.AddDays(-1d);
                                    if (lkup.spot_date >= DateTime.UtcNow.AddHours(-intMAX_AGE))
                                    {
                                        strNEW_RECORD = arrSPLIT_DXC[j].Replace(STRING_THINGS.GetVb_Lf, "").Replace(STRING_THINGS.GetVb_Cr, "");
                                        strCALL1 = clsSTR.TRAILING_CHAR(lkup.spot_call1.PadRight(8, Convert.ToChar(32)).Substring(0, 7).Trim(), "/");
                                        strCALL2 = clsSTR.TRAILING_CHAR(lkup.spot_call2.PadRight(8, Convert.ToChar(32)).Substring(0, 8).Trim(), "/");
                                        if (!clsDXC.DX_SPOT_DUPE_CHECKER(lkup.spot_freq, lkup.spot_date, intLIMIT, "%", strCALL2, strCALL1, "38") && lkup.spot_freq > 0)
                                        {
                                            // As with SUM, the last five characters are cut from
                                            // the CR/LF-free line, and the time goes in as
                                            // spot_date.
                                            strCLEAN_RECORD = clsSPOT.RECREATE_DX_SPOT(strNEW_RECORD.Substring(0, strNEW_RECORD.Length - 5), lkup.spot_call1, lkup.spot_call2, lkup.spot_date, lkup.spot_freq, STRING_THINGS.GetVb_Lf, false, false, true);
                                            sbAllLines.Append(strCLEAN_RECORD);
                                            intLOADED += 1;
                                        }
                                    }
                                }
                            }
                            else if (strSPOT_TYPE == "FMLIST")
                            {
                                // These lines are pipe-delimited, so a line without '|' is skipped
                                // before GET_FMLIST_ELEMENTS sees it.
                                if ((arrSPLIT_DXC[j].IndexOf("ERROR, NOTHING TO DO") == -1) && (arrSPLIT_DXC[j].ToUpper().IndexOf("|") > -1))
                                {
                                    // The "FML" tag selects the FM parsing inside
                                    // GET_FMLIST_ELEMENTS. MWLIST passes "MW" and N0CALL passes an
                                    // empty tag.
                                    lkup = clsSEL.GET_FMLIST_ELEMENTS(arrSPLIT_DXC[j].Replace(STRING_THINGS.GetVb_Lf, "").Replace(STRING_THINGS.GetVb_Cr, ""), "FML");
                                    if (lkup.spot_date.AddHours(-1d) > DateTime.UtcNow)
                                        lkup.spot_date = lkup.spot_date.AddDays(-1d);
                                    // Both the age limit and any "SPOT_ERROR" text that
                                    // GET_FMLIST_ELEMENTS puts in spot_Info lead to the line being
                                    // dropped.
                                    if (!(lkup.spot_date < DateTime.UtcNow.AddHours(-intMAX_AGE)) && lkup.spot_Info.IndexOf("SPOT_ERROR") == -1)
                                    {
                                        strCALL1 = clsSTR.TRAILING_CHAR(lkup.spot_call1.PadRight(8).Substring(0, 7).Trim(), "/");
                                        strCALL2 = clsSTR.TRAILING_CHAR(lkup.spot_call2.PadRight(8).Substring(0, 8).Trim(), "/");
                                        if (!clsDXC.DX_SPOT_DUPE_CHECKER(lkup.spot_freq, lkup.spot_date, intLIMIT, "%", strCALL2, strCALL1, "38") && lkup.spot_freq > 0)
                                        {
                                            string DX_LINE = null;
                                            // Multiplies spot_freq by 1000, the reverse of the
                                            // division done when a raw frequency is parsed, so the
                                            // DX line carries the same scale as the SCAPE lines.
                                            DX_LINE = "DX de " + lkup.spot_call1 + ": " + (lkup.spot_freq * 1000).ToString() + " " + lkup.spot_call2 + " " + lkup.spot_Info.PadRight(30, ' ');
                                            strCLEAN_RECORD = clsSPOT.RECREATE_DX_SPOT(DX_LINE, lkup.spot_call1, lkup.spot_call2, lkup.spot_date, lkup.spot_freq, STRING_THINGS.GetVb_Lf, false, false, true);
                                            sbAllLines.Append(strCLEAN_RECORD);
                                            intLOADED += 1;
                                        }
                                    }
                                }
                            }
                            else if (strSPOT_TYPE == "MWLIST")
                            {
                                if ((arrSPLIT_DXC[j].IndexOf("ERROR, NOTHING TO DO") == -1) && (arrSPLIT_DXC[j].ToUpper().IndexOf("|") > -1))
                                {
                                    // " | by " is replaced with spaces so that part no longer
                                    // contains a pipe before the line is split. The propagation
                                    // words are rewritten: "night/DX" becomes "F2" and "day/DX"
                                    // becomes "GWAVE".
                                    lkup = clsSEL.GET_FMLIST_ELEMENTS(arrSPLIT_DXC[j].Replace(" | by ", "   by ").Replace(STRING_THINGS.GetVb_Lf, "").Replace(STRING_THINGS.GetVb_Cr, "").Replace("night/DX", "F2").Replace("day/DX", "GWAVE"), "MW");
                                    if (lkup.spot_date.AddHours(-1d) > DateTime.UtcNow)
                                        lkup.spot_date = lkup.spot_date.AddDays(-1d);
                                    if (!(lkup.spot_date < DateTime.UtcNow.AddHours(-intMAX_AGE)) && lkup.spot_Info.IndexOf("SPOT_ERROR") == -1)
                                    {
                                        strCALL1 = clsSTR.TRAILING_CHAR(lkup.spot_call1.PadRight(8).Substring(0, 7).Trim(), "/");
                                        strCALL2 = clsSTR.TRAILING_CHAR(lkup.spot_call2.PadRight(8).Substring(0, 8).Trim(), "/");
                                        if (!clsDXC.DX_SPOT_DUPE_CHECKER(lkup.spot_freq, lkup.spot_date, intLIMIT, "%", strCALL2, strCALL1, "38") && lkup.spot_freq > 0)
                                        {
                                            string DX_LINE = null;
                                            DX_LINE = "DX de " + lkup.spot_call1 + ": " + (lkup.spot_freq * 1000).ToString() + " " + lkup.spot_call2 + " " + lkup.spot_Info.PadRight(30, ' ');
                                            strCLEAN_RECORD = clsSPOT.RECREATE_DX_SPOT(DX_LINE, lkup.spot_call1, lkup.spot_call2, lkup.spot_date, lkup.spot_freq, STRING_THINGS.GetVb_Lf, false, false, true);
                                            sbAllLines.Append(strCLEAN_RECORD);
                                            intLOADED += 1;
                                        }
                                    }
                                }
                            }
                            else if (strSPOT_TYPE == "N0CALL")
                            {
                                if ((arrSPLIT_DXC[j].IndexOf("ERROR, NOTHING TO DO") == -1) && (arrSPLIT_DXC[j].ToUpper().IndexOf("|") > -1))
                                {
                                    // Uses the same pipe format as FMLIST, but with an empty tag
                                    // and without the MWLIST rewrites.
                                    lkup = clsSEL.GET_FMLIST_ELEMENTS(arrSPLIT_DXC[j].Replace(STRING_THINGS.GetVb_Lf, "").Replace(STRING_THINGS.GetVb_Cr, ""), "");
                                    if (lkup.spot_date.AddHours(-1d) > DateTime.UtcNow)
                                        lkup.spot_date = lkup.spot_date.AddDays(-1d);
                                    if (!(lkup.spot_date < DateTime.UtcNow.AddHours(-intMAX_AGE)) && lkup.spot_Info.IndexOf("SPOT_ERROR") == -1)
                                    {
                                        strCALL1 = clsSTR.TRAILING_CHAR(lkup.spot_call1.PadRight(8, Convert.ToChar(32)).Substring(0, 7).Trim(), "/");
                                        strCALL2 = clsSTR.TRAILING_CHAR(lkup.spot_call2.PadRight(8, Convert.ToChar(32)).Substring(0, 8).Trim(), "/");
                                        if (!clsDXC.DX_SPOT_DUPE_CHECKER(lkup.spot_freq, lkup.spot_date, intLIMIT, "%", strCALL2, strCALL1, "38") && lkup.spot_freq > 0)
                                        {
                                            string DX_LINE = null;
                                            DX_LINE = "DX de " + lkup.spot_call1 + ": " + (lkup.spot_freq * 1000).ToString() + " " + lkup.spot_call2 + " " + lkup.spot_Info.PadRight(30, Convert.ToChar(' '));
                                            strCLEAN_RECORD = clsSPOT.RECREATE_DX_SPOT(DX_LINE, lkup.spot_call1, lkup.spot_call2, lkup.spot_date, lkup.spot_freq, STRING_THINGS.GetVb_Lf, false, false, true);
                                            sbAllLines.Append(strCLEAN_RECORD);
                                            intLOADED += 1;
                                        }
                                    }
                                }
                            }
                            // A short pause after each line keeps the worker from holding the CPU
                            // on large replies; it is 2 ms when the user detail marks mono_linux
                            // and 5 ms otherwise.
                            if (!USER_THINGS.GetUserDetail.mono_linux)
                            {
                                Thread.Sleep(5);
                            }
                            else
                            {
                                Thread.Sleep(2);
                            }
                            // Leaves only this source's line loop. Later slots are still visited,
                            // and their records are still published to the chosen window.
                            if (bKillIt)
                            {
                                break;
                            }
                        }
                    }

                    // The publish runs on the worker thread, and the window it goes to comes from
                    // the dxc_type setting.
                    if (intLOADED > 0)
                    {
                        publish_data.Raise_WEBSPOT_TO_DX_WINDOW(sbAllLines.ToString(), clsWEB_SETTINGS.dxc_type);
                    }

                    // The label belongs to the UI thread, so the update goes through Invoke. The
                    // text shows the running count and a UTC timestamp built by
                    // CREATE_SQL_FRIENDLY_DATE.
                    this.Invoke(new FORM_THINGS.enableupdate_Label_text(clsFORM_THINGS.update_Label_text), new object[] { lblInfo, intLOADED.ToString() + " spots retrieved @ " + a.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow, "-", " ", ":", true) });
                }
            }
            catch
            {
            }

            finally
            {
                try
                {
                    // Resetting to 60 starts a full countdown. This runs even when the pull
                    // failed, so the next tick never sees an old zero and fetches again at once.
                    intDots = 60;
                    // The timer was stopped when the pull began, and this call on the UI thread
                    // hands it back with true. No other code restarts it after a pull, so without
                    // this call polling would stop after one pass.
                    this.Invoke(new FORM_THINGS.enableupdate_Timer_StartStop(clsFORM_THINGS.update_Timer_StartStop), new object[] { tmrWebPull, true });
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// An empty selection is ignored, so dxc_type never becomes blank from the UI.
        /// </summary>
        private void cboDxc_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(cboDxc.Text))
                    clsWEB_SETTINGS.dxc_type = cboDxc.Text;
            }
            catch
            {
            }
        }

        private void chkAutoStart_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                clsWEB_SETTINGS.autostart = chkAutoStart.Checked;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Saves the new gap, forces anything under 60 back to 60 and recomputes the tick length
        /// (gap / 60 * 1000 ms). A running timer picks up the new interval, so the countdown speed
        /// changes mid-wait.
        /// </summary>
        private void cboTimeGap_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                clsWEB_SETTINGS.timegap = cboTimeGap.Text;
                if (NUMBER_THINGS.STR_TO_NUM(clsWEB_SETTINGS.timegap) < 60)
                {
                    cboTimeGap.Text = "60";
                    clsWEB_SETTINGS.timegap = "60";
                }
                tmrWebPull.Interval = Convert.ToInt32((Convert.ToInt32(cboTimeGap.Text) / 60.0d) * 1000);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Refills the DXSUMM, SCAPE, FMLIST, RAUDXC, RAUSKIM, RAUFML and PE1ITR boxes from their
        /// default fields when they are blank or whitespace. MWLIST and DXCHTML are left as loaded.
        /// Each refill reaches clsWEB_SETTINGS through tDXC_TextChanged.
        /// </summary>
        private void DEFAULTS_IF_BLANK()
        {
            if (string.IsNullOrEmpty(DXSUMM.Text.Trim()))
                DXSUMM.Text = strDXSUMM;
            if (string.IsNullOrEmpty(SCAPE.Text.Trim()))
                SCAPE.Text = strSCAPE;
            if (string.IsNullOrEmpty(FMLIST.Text.Trim()))
                FMLIST.Text = strFMLIST;
            if (string.IsNullOrEmpty(RAUDXC.Text.Trim()))
                RAUDXC.Text = strRauDxc;
            if (string.IsNullOrEmpty(RAUSKIM.Text.Trim()))
                RAUSKIM.Text = strRauSkim;
            if (string.IsNullOrEmpty(RAUFML.Text.Trim()))
                RAUFML.Text = strRauFmList;
            if (string.IsNullOrEmpty(PE1ITR.Text.Trim()))
                PE1ITR.Text = strPE1ITR;
        }

        /// <summary>
        /// This button and the ones below only put a default address in the text box. The settings
        /// change arrives through tDXC_TextChanged.
        /// </summary>
        private void cmdDxSummit_Click(object sender, EventArgs e)
        {
            try
            {
                DXSUMM.Text = strDXSUMM;
            }
            catch
            {
            }
        }

        private void cmdScape_Click(object sender, EventArgs e)
        {
            try
            {
                SCAPE.Text = strSCAPE;
            }
            catch
            {
            }
        }

        private void cmdFML_Click(object sender, EventArgs e)
        {
            try
            {
                FMLIST.Text = strFMLIST;
            }
            catch
            {
            }
        }

        private void cmdMW_Click(object sender, EventArgs e)
        {
            try
            {
                MWLIST.Text = strMWLIST;
            }
            catch
            {
            }
        }

        private void cmdRAU_Click(object sender, EventArgs e)
        {
            try
            {
                RAUDXC.Text = strRauDxc;
            }
            catch
            {
            }
        }

        private void cmdRAUskim_Click(object sender, EventArgs e)
        {
            try
            {
                RAUSKIM.Text = strRauSkim;
            }
            catch
            {
            }
        }

        private void cmdRAUFML_Click(object sender, EventArgs e)
        {
            try
            {
                RAUFML.Text = strRauFmList;
            }
            catch
            {
            }
        }

        private void cmdPe1ITR_Click(object sender, EventArgs e)
        {
            try
            {
                PE1ITR.Text = strPE1ITR;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Non-numeric text makes Convert throw into the empty catch and leaves the old value in
        /// place. A value under 1 is forced back to 1.
        /// </summary>
        private void cboHrs_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                clsWEB_SETTINGS.int1Hr = System.Convert.ToInt32(cboHrs.Text);
                if (clsWEB_SETTINGS.int1Hr < 1)
                {
                    cboHrs.Text = "1";
                    clsWEB_SETTINGS.int1Hr = 1;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shared by all source checkboxes and keyed on the control's Name. The N0CALL box is named
        /// "iN0CALL" in the designer but stores into iPE1ITR.
        /// </summary>
        private void iCHK_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                string strNAME = ((CheckBox)sender).Name;
                switch (strNAME)
                {
                    case "iDXSUMM":
                        {
                            clsWEB_SETTINGS.iDXSUMM = ((CheckBox)sender).Checked;
                            break;
                        }
                    case "iSCAPE":
                        {
                            clsWEB_SETTINGS.iSCAPE = ((CheckBox)sender).Checked;
                            break;
                        }
                    case "iFMLIST":
                        {
                            clsWEB_SETTINGS.iFMLIST = ((CheckBox)sender).Checked;
                            break;
                        }
                    case "iRAUDXC":
                        {
                            clsWEB_SETTINGS.iRAUDXC = ((CheckBox)sender).Checked;
                            break;
                        }
                    case "iRAUSKIM":
                        {
                            clsWEB_SETTINGS.iRAUSKIM = ((CheckBox)sender).Checked;
                            break;
                        }
                    case "iN0CALL":
                        {
                            clsWEB_SETTINGS.iPE1ITR = ((CheckBox)sender).Checked;
                            break;
                        }
                    case "iDXCHTML":
                        {
                            clsWEB_SETTINGS.iDXCHTML = ((CheckBox)sender).Checked;
                            break;
                        }

                    case "iRAUFML":
                        {
                            clsWEB_SETTINGS.iRAUFML = ((CheckBox)sender).Checked;
                            break;
                        }
                    case "iMWLIST":
                        {
                            clsWEB_SETTINGS.iMWLIST = ((CheckBox)sender).Checked;
                            break;
                        }
                }

                // RAUDXC and RAUSKIM may not both be on. Unchecking the sender fires this handler
                // again, which clears that flag, so whichever box was ticked second ends up off.
                if ((clsWEB_SETTINGS.iRAUDXC && clsWEB_SETTINGS.iRAUSKIM))
                {
                    ((CheckBox)sender).Checked = false;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shared by all source address boxes and keyed on Name. The PE1ITR box is named "N0CALL"
        /// in the designer, which is why that case stores into PE1ITR.
        /// </summary>
        private void tDXC_TextChanged(object sender, EventArgs e)
        {
            try
            {
                string strNAME = ((TextBox)sender).Name;
                // The boxes are multiline, so carriage returns are stripped before storing. That
                // keeps a pasted line break from splitting one URL across two lines of the
                // settings file.
                string strVALUE = clsSTRING_THINGS.REMOVE_CARRIAGE_RETURN(((TextBox)sender).Text);
                switch (strNAME)
                {
                    case "DXSUMM":
                        {
                            clsWEB_SETTINGS.DXSUMM = strVALUE;
                            break;
                        }
                    case "SCAPE":
                        {
                            clsWEB_SETTINGS.SCAPE = strVALUE;
                            break;
                        }
                    case "FMLIST":
                        {
                            clsWEB_SETTINGS.FMLIST = strVALUE;
                            break;
                        }
                    case "RAUDXC":
                        {
                            clsWEB_SETTINGS.RAUDXC = strVALUE;
                            break;
                        }
                    case "RAUSKIM":
                        {
                            clsWEB_SETTINGS.RAUSKIM = strVALUE;
                            break;
                        }
                    case "RAUFML":
                        {
                            clsWEB_SETTINGS.RAUFML = strVALUE;
                            break;
                        }
                    case "N0CALL":
                        {
                            clsWEB_SETTINGS.PE1ITR = strVALUE;
                            break;
                        }
                    case "DXCHTML":
                        {
                            clsWEB_SETTINGS.DXCHTML = strVALUE;
                            break;
                        }
                    case "MWLIST":
                        {
                            clsWEB_SETTINGS.MWLIST = strVALUE;
                            break;
                        }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Disposes the designer container that owns the timer and tooltip, and calls the base
        /// Dispose in the finally block whatever happens.
        /// </summary>
        [DebuggerNonUserCode]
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
        /// Builds the control tree: status label, countdown bar, source checkboxes, default-address
        /// buttons and URL boxes. Several handlers depend on designer values here. The "Disabled"
        /// button text is the enable state; the Name values "N0CALL" and "iN0CALL" are the keys for
        /// the PE1ITR pair; the 60000 ms timer interval is replaced in Load.
        /// </summary>
        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Panel pnlBottom;
            System.Windows.Forms.Panel Panel1;
            System.Windows.Forms.Panel pnlbutton;
            System.Windows.Forms.Panel pnlTxt;
            System.Windows.Forms.Panel pnlB2;
            System.Windows.Forms.Button cmdMW;
            System.Windows.Forms.Button cmdDxSummit;
            System.Windows.Forms.Button cmdRAUFML;
            System.Windows.Forms.Button cmdRAU;
            System.Windows.Forms.Button cmdScape;
            System.Windows.Forms.Button cmdRAUskim;
            System.Windows.Forms.Button cmdFML;
            System.Windows.Forms.Button cmdN0CALL;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWebSpots));
            this.pbWebTime = new System.Windows.Forms.ProgressBar();
            this.MWLIST = new System.Windows.Forms.TextBox();
            this.DXSUMM = new System.Windows.Forms.TextBox();
            this.SCAPE = new System.Windows.Forms.TextBox();
            this.FMLIST = new System.Windows.Forms.TextBox();
            this.RAUDXC = new System.Windows.Forms.TextBox();
            this.RAUSKIM = new System.Windows.Forms.TextBox();
            this.RAUFML = new System.Windows.Forms.TextBox();
            this.PE1ITR = new System.Windows.Forms.TextBox();
            this.DXCHTML = new System.Windows.Forms.TextBox();
            this.iMWLIST = new System.Windows.Forms.CheckBox();
            this.iRAUFML = new System.Windows.Forms.CheckBox();
            this.cmdEnable = new System.Windows.Forms.Button();
            this.cboDxc = new System.Windows.Forms.ComboBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.chkAutoStart = new System.Windows.Forms.CheckBox();
            this.iDXCHTML = new System.Windows.Forms.CheckBox();
            this.cboTimeGap = new System.Windows.Forms.ComboBox();
            this.iPE1ITR = new System.Windows.Forms.CheckBox();
            this.iRAUSKIM = new System.Windows.Forms.CheckBox();
            this.cboHrs = new System.Windows.Forms.ComboBox();
            this.iDXSUMM = new System.Windows.Forms.CheckBox();
            this.iRAUDXC = new System.Windows.Forms.CheckBox();
            this.iSCAPE = new System.Windows.Forms.CheckBox();
            this.iFMLIST = new System.Windows.Forms.CheckBox();
            this.lblInfo = new System.Windows.Forms.Label();
            this.tmrWebPull = new System.Windows.Forms.Timer(this.components);
            this.ttWebPull = new System.Windows.Forms.ToolTip(this.components);
            pnlBottom = new System.Windows.Forms.Panel();
            Panel1 = new System.Windows.Forms.Panel();
            pnlbutton = new System.Windows.Forms.Panel();
            pnlTxt = new System.Windows.Forms.Panel();
            pnlB2 = new System.Windows.Forms.Panel();
            cmdMW = new System.Windows.Forms.Button();
            cmdDxSummit = new System.Windows.Forms.Button();
            cmdRAUFML = new System.Windows.Forms.Button();
            cmdRAU = new System.Windows.Forms.Button();
            cmdScape = new System.Windows.Forms.Button();
            cmdRAUskim = new System.Windows.Forms.Button();
            cmdFML = new System.Windows.Forms.Button();
            cmdN0CALL = new System.Windows.Forms.Button();
            pnlBottom.SuspendLayout();
            Panel1.SuspendLayout();
            pnlbutton.SuspendLayout();
            pnlTxt.SuspendLayout();
            pnlB2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            pnlBottom.Controls.Add(Panel1);
            pnlBottom.Controls.Add(pnlbutton);
            pnlBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlBottom.Location = new System.Drawing.Point(0, 29);
            pnlBottom.Name = "pnlBottom";
            pnlBottom.Size = new System.Drawing.Size(477, 211);
            pnlBottom.TabIndex = 2;
            // 
            // Panel1
            // 
            Panel1.Controls.Add(this.pbWebTime);
            Panel1.Dock = System.Windows.Forms.DockStyle.Top;
            Panel1.Location = new System.Drawing.Point(0, 0);
            Panel1.Name = "Panel1";
            Panel1.Size = new System.Drawing.Size(477, 15);
            Panel1.TabIndex = 5;
            // 
            // pbWebTime
            // 
            this.pbWebTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbWebTime.Location = new System.Drawing.Point(0, 0);
            this.pbWebTime.Name = "pbWebTime";
            this.pbWebTime.Size = new System.Drawing.Size(477, 15);
            this.pbWebTime.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pbWebTime.TabIndex = 0;
            this.ttWebPull.SetToolTip(this.pbWebTime, "Countdown until next web pull");
            // 
            // pnlbutton
            // 
            pnlbutton.AutoScroll = true;
            pnlbutton.Controls.Add(pnlTxt);
            pnlbutton.Controls.Add(pnlB2);
            pnlbutton.Dock = System.Windows.Forms.DockStyle.Bottom;
            pnlbutton.Location = new System.Drawing.Point(0, -122);
            pnlbutton.Name = "pnlbutton";
            pnlbutton.Size = new System.Drawing.Size(477, 333);
            pnlbutton.TabIndex = 2;
            // 
            // pnlTxt
            // 
            pnlTxt.Controls.Add(this.MWLIST);
            pnlTxt.Controls.Add(this.DXSUMM);
            pnlTxt.Controls.Add(this.SCAPE);
            pnlTxt.Controls.Add(this.FMLIST);
            pnlTxt.Controls.Add(this.RAUDXC);
            pnlTxt.Controls.Add(this.RAUSKIM);
            pnlTxt.Controls.Add(this.RAUFML);
            pnlTxt.Controls.Add(this.PE1ITR);
            pnlTxt.Controls.Add(this.DXCHTML);
            pnlTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlTxt.Location = new System.Drawing.Point(199, 0);
            pnlTxt.Name = "pnlTxt";
            pnlTxt.Size = new System.Drawing.Size(278, 333);
            pnlTxt.TabIndex = 30;
            // 
            // MWLIST
            // 
            this.MWLIST.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.MWLIST.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MWLIST.Location = new System.Drawing.Point(0, 135);
            this.MWLIST.Multiline = true;
            this.MWLIST.Name = "MWLIST";
            this.MWLIST.Size = new System.Drawing.Size(278, 22);
            this.MWLIST.TabIndex = 0;
            this.MWLIST.WordWrap = false;
            this.MWLIST.TextChanged += new System.EventHandler(this.tDXC_TextChanged);
            // 
            // DXSUMM
            // 
            this.DXSUMM.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.DXSUMM.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DXSUMM.Location = new System.Drawing.Point(0, 157);
            this.DXSUMM.Multiline = true;
            this.DXSUMM.Name = "DXSUMM";
            this.DXSUMM.Size = new System.Drawing.Size(278, 22);
            this.DXSUMM.TabIndex = 1;
            this.DXSUMM.WordWrap = false;
            this.DXSUMM.TextChanged += new System.EventHandler(this.tDXC_TextChanged);
            // 
            // SCAPE
            // 
            this.SCAPE.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.SCAPE.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SCAPE.Location = new System.Drawing.Point(0, 179);
            this.SCAPE.Multiline = true;
            this.SCAPE.Name = "SCAPE";
            this.SCAPE.Size = new System.Drawing.Size(278, 22);
            this.SCAPE.TabIndex = 2;
            this.SCAPE.WordWrap = false;
            this.SCAPE.TextChanged += new System.EventHandler(this.tDXC_TextChanged);
            // 
            // FMLIST
            // 
            this.FMLIST.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.FMLIST.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FMLIST.Location = new System.Drawing.Point(0, 201);
            this.FMLIST.Multiline = true;
            this.FMLIST.Name = "FMLIST";
            this.FMLIST.Size = new System.Drawing.Size(278, 22);
            this.FMLIST.TabIndex = 3;
            this.FMLIST.WordWrap = false;
            this.FMLIST.TextChanged += new System.EventHandler(this.tDXC_TextChanged);
            // 
            // RAUDXC
            // 
            this.RAUDXC.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.RAUDXC.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RAUDXC.Location = new System.Drawing.Point(0, 223);
            this.RAUDXC.Multiline = true;
            this.RAUDXC.Name = "RAUDXC";
            this.RAUDXC.Size = new System.Drawing.Size(278, 22);
            this.RAUDXC.TabIndex = 4;
            this.RAUDXC.WordWrap = false;
            this.RAUDXC.TextChanged += new System.EventHandler(this.tDXC_TextChanged);
            // 
            // RAUSKIM
            // 
            this.RAUSKIM.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.RAUSKIM.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RAUSKIM.Location = new System.Drawing.Point(0, 245);
            this.RAUSKIM.Multiline = true;
            this.RAUSKIM.Name = "RAUSKIM";
            this.RAUSKIM.Size = new System.Drawing.Size(278, 22);
            this.RAUSKIM.TabIndex = 5;
            this.RAUSKIM.WordWrap = false;
            this.RAUSKIM.TextChanged += new System.EventHandler(this.tDXC_TextChanged);
            // 
            // RAUFML
            // 
            this.RAUFML.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.RAUFML.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RAUFML.Location = new System.Drawing.Point(0, 267);
            this.RAUFML.Multiline = true;
            this.RAUFML.Name = "RAUFML";
            this.RAUFML.Size = new System.Drawing.Size(278, 22);
            this.RAUFML.TabIndex = 6;
            this.RAUFML.WordWrap = false;
            this.RAUFML.TextChanged += new System.EventHandler(this.tDXC_TextChanged);
            // 
            // PE1ITR
            // 
            this.PE1ITR.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PE1ITR.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PE1ITR.Location = new System.Drawing.Point(0, 289);
            this.PE1ITR.Multiline = true;
            this.PE1ITR.Name = "N0CALL";
            this.PE1ITR.Size = new System.Drawing.Size(278, 22);
            this.PE1ITR.TabIndex = 7;
            this.PE1ITR.WordWrap = false;
            this.PE1ITR.TextChanged += new System.EventHandler(this.tDXC_TextChanged);
            // 
            // DXCHTML
            // 
            this.DXCHTML.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.DXCHTML.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DXCHTML.Location = new System.Drawing.Point(0, 311);
            this.DXCHTML.Multiline = true;
            this.DXCHTML.Name = "DXCHTML";
            this.DXCHTML.Size = new System.Drawing.Size(278, 22);
            this.DXCHTML.TabIndex = 8;
            this.DXCHTML.WordWrap = false;
            this.DXCHTML.TextChanged += new System.EventHandler(this.tDXC_TextChanged);
            // 
            // pnlB2
            // 
            pnlB2.Controls.Add(cmdMW);
            pnlB2.Controls.Add(this.iMWLIST);
            pnlB2.Controls.Add(cmdDxSummit);
            pnlB2.Controls.Add(this.iRAUFML);
            pnlB2.Controls.Add(this.cmdEnable);
            pnlB2.Controls.Add(this.cboDxc);
            pnlB2.Controls.Add(cmdRAUFML);
            pnlB2.Controls.Add(cmdRAU);
            pnlB2.Controls.Add(this.Label2);
            pnlB2.Controls.Add(this.chkAutoStart);
            pnlB2.Controls.Add(this.iDXCHTML);
            pnlB2.Controls.Add(this.cboTimeGap);
            pnlB2.Controls.Add(cmdScape);
            pnlB2.Controls.Add(this.iPE1ITR);
            pnlB2.Controls.Add(cmdRAUskim);
            pnlB2.Controls.Add(cmdFML);
            pnlB2.Controls.Add(this.iRAUSKIM);
            pnlB2.Controls.Add(this.cboHrs);
            pnlB2.Controls.Add(this.iDXSUMM);
            pnlB2.Controls.Add(this.iRAUDXC);
            pnlB2.Controls.Add(cmdN0CALL);
            pnlB2.Controls.Add(this.iSCAPE);
            pnlB2.Controls.Add(this.iFMLIST);
            pnlB2.Dock = System.Windows.Forms.DockStyle.Left;
            pnlB2.Location = new System.Drawing.Point(0, 0);
            pnlB2.Name = "pnlB2";
            pnlB2.Size = new System.Drawing.Size(199, 333);
            pnlB2.TabIndex = 29;
            // 
            // cmdMW
            // 
            cmdMW.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cmdMW.Location = new System.Drawing.Point(90, 137);
            cmdMW.Name = "cmdMW";
            cmdMW.Size = new System.Drawing.Size(82, 20);
            cmdMW.TabIndex = 5;
            cmdMW.Text = "MWList?";
            cmdMW.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ttWebPull.SetToolTip(cmdMW, "Pull MW List spots from www.mwlist.org default");
            cmdMW.UseVisualStyleBackColor = true;
            cmdMW.Click += new System.EventHandler(this.cmdMW_Click);
            // 
            // iMWLIST
            // 
            this.iMWLIST.AutoSize = true;
            this.iMWLIST.Location = new System.Drawing.Point(177, 139);
            this.iMWLIST.Name = "iMWLIST";
            this.iMWLIST.Size = new System.Drawing.Size(15, 14);
            this.iMWLIST.TabIndex = 6;
            this.iMWLIST.UseVisualStyleBackColor = true;
            this.iMWLIST.CheckedChanged += new System.EventHandler(this.iCHK_CheckedChanged);
            // 
            // cmdDxSummit
            // 
            cmdDxSummit.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cmdDxSummit.Location = new System.Drawing.Point(91, 158);
            cmdDxSummit.Name = "cmdDxSummit";
            cmdDxSummit.Size = new System.Drawing.Size(82, 20);
            cmdDxSummit.TabIndex = 7;
            cmdDxSummit.Text = "SUMMIT?";
            this.ttWebPull.SetToolTip(cmdDxSummit, "Use DX Summit default");
            cmdDxSummit.UseVisualStyleBackColor = true;
            cmdDxSummit.Click += new System.EventHandler(this.cmdDxSummit_Click);
            // 
            // iRAUFML
            // 
            this.iRAUFML.AutoSize = true;
            this.iRAUFML.Location = new System.Drawing.Point(178, 269);
            this.iRAUFML.Name = "iRAUFML";
            this.iRAUFML.Size = new System.Drawing.Size(15, 14);
            this.iRAUFML.TabIndex = 18;
            this.iRAUFML.UseVisualStyleBackColor = true;
            this.iRAUFML.CheckedChanged += new System.EventHandler(this.iCHK_CheckedChanged);
            // 
            // cmdEnable
            // 
            this.cmdEnable.Location = new System.Drawing.Point(3, 159);
            this.cmdEnable.Name = "cmdEnable";
            this.cmdEnable.Size = new System.Drawing.Size(77, 24);
            this.cmdEnable.TabIndex = 0;
            this.cmdEnable.Text = "Disabled";
            this.ttWebPull.SetToolTip(this.cmdEnable, "Click to enable / disable. Pulls data every 60 seconds");
            this.cmdEnable.UseVisualStyleBackColor = true;
            this.cmdEnable.Click += new System.EventHandler(this.cmdEnable_Click);
            // 
            // cboDxc
            // 
            this.cboDxc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDxc.FormattingEnabled = true;
            this.cboDxc.Items.AddRange(new object[] { "DXC", "DX2", "DX3", "DX4", "DX5" });
            this.cboDxc.Location = new System.Drawing.Point(3, 189);
            this.cboDxc.Name = "cboDxc";
            this.cboDxc.Size = new System.Drawing.Size(62, 21);
            this.cboDxc.TabIndex = 1;
            this.ttWebPull.SetToolTip(this.cboDxc, "DXC window to display spots");
            this.cboDxc.SelectedIndexChanged += new System.EventHandler(this.cboDxc_SelectedIndexChanged);
            // 
            // cmdRAUFML
            // 
            cmdRAUFML.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cmdRAUFML.Location = new System.Drawing.Point(90, 266);
            cmdRAUFML.Name = "cmdRAUFML";
            cmdRAUFML.Size = new System.Drawing.Size(82, 20);
            cmdRAUFML.TabIndex = 17;
            cmdRAUFML.Text = "RAUFML?";
            cmdRAUFML.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ttWebPull.SetToolTip(cmdRAUFML, "Use PRIRARIX website (only FM List spots) default");
            cmdRAUFML.UseVisualStyleBackColor = true;
            cmdRAUFML.Click += new System.EventHandler(this.cmdRAUFML_Click);
            // 
            // cmdRAU
            // 
            cmdRAU.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cmdRAU.Location = new System.Drawing.Point(90, 224);
            cmdRAU.Name = "cmdRAU";
            cmdRAU.Size = new System.Drawing.Size(82, 20);
            cmdRAU.TabIndex = 13;
            cmdRAU.Text = "PRIRARIX?";
            cmdRAU.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ttWebPull.SetToolTip(cmdRAU, "Use PRIRARIX website default");
            cmdRAU.UseVisualStyleBackColor = true;
            cmdRAU.Click += new System.EventHandler(this.cmdRAU_Click);
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(72, 314);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(101, 13);
            this.Label2.TabIndex = 21;
            this.Label2.Text = "DXC format via web";
            this.ttWebPull.SetToolTip(this.Label2, "Standard spot format in a text file supplied via the web.");
            // 
            // chkAutoStart
            // 
            this.chkAutoStart.AutoSize = true;
            this.chkAutoStart.Location = new System.Drawing.Point(3, 268);
            this.chkAutoStart.Name = "chkAutoStart";
            this.chkAutoStart.Size = new System.Drawing.Size(77, 17);
            this.chkAutoStart.TabIndex = 4;
            this.chkAutoStart.Text = "Auto-start?";
            this.ttWebPull.SetToolTip(this.chkAutoStart, "Auto-start on load?");
            this.chkAutoStart.UseVisualStyleBackColor = true;
            this.chkAutoStart.CheckedChanged += new System.EventHandler(this.chkAutoStart_CheckedChanged);
            // 
            // iDXCHTML
            // 
            this.iDXCHTML.AutoSize = true;
            this.iDXCHTML.Location = new System.Drawing.Point(178, 313);
            this.iDXCHTML.Name = "iDXCHTML";
            this.iDXCHTML.Size = new System.Drawing.Size(15, 14);
            this.iDXCHTML.TabIndex = 22;
            this.iDXCHTML.UseVisualStyleBackColor = true;
            this.iDXCHTML.CheckedChanged += new System.EventHandler(this.iCHK_CheckedChanged);
            // 
            // cboTimeGap
            // 
            this.cboTimeGap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTimeGap.FormattingEnabled = true;
            this.cboTimeGap.Location = new System.Drawing.Point(3, 214);
            this.cboTimeGap.Name = "cboTimeGap";
            this.cboTimeGap.Size = new System.Drawing.Size(62, 21);
            this.cboTimeGap.TabIndex = 2;
            this.ttWebPull.SetToolTip(this.cboTimeGap, "Time gap between web pulls");
            this.cboTimeGap.SelectedIndexChanged += new System.EventHandler(this.cboTimeGap_SelectedIndexChanged);
            // 
            // cmdScape
            // 
            cmdScape.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cmdScape.Location = new System.Drawing.Point(91, 180);
            cmdScape.Name = "cmdScape";
            cmdScape.Size = new System.Drawing.Size(82, 20);
            cmdScape.TabIndex = 9;
            cmdScape.Text = "SCAPE?";
            this.ttWebPull.SetToolTip(cmdScape, "Use DX Scape Copyright (c) 1999- N1CALL default");
            cmdScape.UseVisualStyleBackColor = true;
            cmdScape.Click += new System.EventHandler(this.cmdScape_Click);
            // 
            // iPE1ITR
            // 
            this.iPE1ITR.AutoSize = true;
            this.iPE1ITR.Location = new System.Drawing.Point(178, 291);
            this.iPE1ITR.Name = "iN0CALL";
            this.iPE1ITR.Size = new System.Drawing.Size(15, 14);
            this.iPE1ITR.TabIndex = 20;
            this.iPE1ITR.UseVisualStyleBackColor = true;
            this.iPE1ITR.CheckedChanged += new System.EventHandler(this.iCHK_CheckedChanged);
            // 
            // cmdRAUskim
            // 
            cmdRAUskim.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cmdRAUskim.Location = new System.Drawing.Point(90, 246);
            cmdRAUskim.Name = "cmdRAUskim";
            cmdRAUskim.Size = new System.Drawing.Size(82, 20);
            cmdRAUskim.TabIndex = 15;
            cmdRAUskim.Text = "SKIMMER?";
            cmdRAUskim.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ttWebPull.SetToolTip(cmdRAUskim, "Use PRIRARIX website (only skimmer spots) default");
            cmdRAUskim.UseVisualStyleBackColor = true;
            cmdRAUskim.Click += new System.EventHandler(this.cmdRAUskim_Click);
            // 
            // cmdFML
            // 
            cmdFML.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cmdFML.Location = new System.Drawing.Point(91, 202);
            cmdFML.Name = "cmdFML";
            cmdFML.Size = new System.Drawing.Size(82, 20);
            cmdFML.TabIndex = 11;
            cmdFML.Text = "FMList?";
            cmdFML.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ttWebPull.SetToolTip(cmdFML, "Pull FM List spots from www.fmlist.org default");
            cmdFML.UseVisualStyleBackColor = true;
            cmdFML.Click += new System.EventHandler(this.cmdFML_Click);
            // 
            // iRAUSKIM
            // 
            this.iRAUSKIM.AutoSize = true;
            this.iRAUSKIM.Location = new System.Drawing.Point(178, 247);
            this.iRAUSKIM.Name = "iRAUSKIM";
            this.iRAUSKIM.Size = new System.Drawing.Size(15, 14);
            this.iRAUSKIM.TabIndex = 16;
            this.iRAUSKIM.UseVisualStyleBackColor = true;
            this.iRAUSKIM.CheckedChanged += new System.EventHandler(this.iCHK_CheckedChanged);
            // 
            // cboHrs
            // 
            this.cboHrs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboHrs.FormattingEnabled = true;
            this.cboHrs.Location = new System.Drawing.Point(3, 239);
            this.cboHrs.Name = "cboHrs";
            this.cboHrs.Size = new System.Drawing.Size(62, 21);
            this.cboHrs.TabIndex = 3;
            this.ttWebPull.SetToolTip(this.cboHrs, "Only process spots that  are less than xxx hours.\r\nPLEASE only use 1 hour if connecting to PRIRARIX or SKIMMER or you KILL my bandwidth!! ");
            this.cboHrs.SelectedIndexChanged += new System.EventHandler(this.cboHrs_SelectedIndexChanged);
            // 
            // iDXSUMM
            // 
            this.iDXSUMM.AutoSize = true;
            this.iDXSUMM.Location = new System.Drawing.Point(178, 159);
            this.iDXSUMM.Name = "iDXSUMM";
            this.iDXSUMM.Size = new System.Drawing.Size(15, 14);
            this.iDXSUMM.TabIndex = 8;
            this.iDXSUMM.UseVisualStyleBackColor = true;
            this.iDXSUMM.CheckedChanged += new System.EventHandler(this.iCHK_CheckedChanged);
            // 
            // iRAUDXC
            // 
            this.iRAUDXC.AutoSize = true;
            this.iRAUDXC.Location = new System.Drawing.Point(178, 225);
            this.iRAUDXC.Name = "iRAUDXC";
            this.iRAUDXC.Size = new System.Drawing.Size(15, 14);
            this.iRAUDXC.TabIndex = 14;
            this.iRAUDXC.UseVisualStyleBackColor = true;
            this.iRAUDXC.CheckedChanged += new System.EventHandler(this.iCHK_CheckedChanged);
            // 
            // cmdN0CALL
            // 
            cmdN0CALL.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cmdN0CALL.Location = new System.Drawing.Point(90, 288);
            cmdN0CALL.Name = "cmdN0CALL";
            cmdN0CALL.Size = new System.Drawing.Size(82, 20);
            cmdN0CALL.TabIndex = 19;
            cmdN0CALL.Text = "N0CALL?";
            cmdN0CALL.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ttWebPull.SetToolTip(cmdN0CALL, "Use N0CALL website default");
            cmdN0CALL.UseVisualStyleBackColor = true;
            cmdN0CALL.Click += new System.EventHandler(this.cmdPe1ITR_Click);
            // 
            // iSCAPE
            // 
            this.iSCAPE.AutoSize = true;
            this.iSCAPE.Location = new System.Drawing.Point(178, 182);
            this.iSCAPE.Name = "iSCAPE";
            this.iSCAPE.Size = new System.Drawing.Size(15, 14);
            this.iSCAPE.TabIndex = 10;
            this.iSCAPE.UseVisualStyleBackColor = true;
            this.iSCAPE.CheckedChanged += new System.EventHandler(this.iCHK_CheckedChanged);
            // 
            // iFMLIST
            // 
            this.iFMLIST.AutoSize = true;
            this.iFMLIST.Location = new System.Drawing.Point(178, 204);
            this.iFMLIST.Name = "iFMLIST";
            this.iFMLIST.Size = new System.Drawing.Size(15, 14);
            this.iFMLIST.TabIndex = 12;
            this.iFMLIST.UseVisualStyleBackColor = true;
            this.iFMLIST.CheckedChanged += new System.EventHandler(this.iCHK_CheckedChanged);
            // 
            // lblInfo
            // 
            this.lblInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblInfo.Location = new System.Drawing.Point(0, 0);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(477, 29);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "Status information (Tick the desired webpage pulls for each loop and click disabled to start.)";
            // 
            // tmrWebPull
            // 
            this.tmrWebPull.Interval = 60000;
            this.tmrWebPull.Tick += new System.EventHandler(this.tmrWebPull_Tick);
            // 
            // frmWebSpots
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(477, 240);
            this.Controls.Add(pnlBottom);
            this.Controls.Add(this.lblInfo);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(493, 279);
            this.Name = "frmWebSpots";
            this.Text = "Web Spots Puller";
            pnlBottom.ResumeLayout(false);
            Panel1.ResumeLayout(false);
            pnlbutton.ResumeLayout(false);
            pnlTxt.ResumeLayout(false);
            pnlTxt.PerformLayout();
            pnlB2.ResumeLayout(false);
            pnlB2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
