/*
 * Shows a band map: a list of frequency steps across a chosen range, each paired with the first
 * spotted callsign found at that step. Load subscribes to CAT frequency events, restores the
 * window, takes a range from the last QSO and a per-logger settings file, fills the combo boxes,
 * then starts the first rebuild and the repeat timer. Each rebuild copies the control values into
 * the shared BM_SETTINGS object and starts a background thread. That thread queries spots, builds
 * the rows and hands them to the UI thread through Invoke. Clicking a row opens a menu with DXCC
 * details, distance and bearing, and lets the user send the spot to the log, the rig or both.
 * Closing stops the timer, unsubscribes and saves the settings.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Threading;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;

namespace Live_MUF
{
    /// <summary>
    /// Each instance is tied to one logger number, read at load. That number keys its settings
    /// file, its saved window position, its tabbed-form name and the galterio_log entry used for
    /// rig control.
    /// </summary>
    public class frmLogDxBandMap : Form
    {
        /// <summary>
        /// Holds the band map's filter and layout values. The UI thread writes these fields before
        /// each rebuild and the worker thread reads them while it runs. LOAD_SETTINGS and
        /// SAVE_SETTINGS move the fields to and from the file one per line, in the order the fields
        /// are declared here.
        /// </summary>
        internal class BM_SETTINGS
        {
            /// <summary>
            /// Lower and upper ends of the scanned range, in the same unit as the spot_freq column.
            /// The scan runs upward from THmin_freq and includes THmax_freq.
            /// </summary>
            internal double THmin_freq;
            internal double THmax_freq;
            /// <summary>
            /// When true, frequency steps with no spot are left out of the list instead of being
            /// shown with an empty call.
            /// </summary>
            internal bool bOnlySpotFreqs;
            /// <summary>
            /// Passed as the last argument of the spot lookup; it follows the Include skimmer box.
            /// </summary>
            internal bool bSkim;
            /// <summary>
            /// Number of decimals shown for each row and used for matching spots. The step size is
            /// 10 to the power minus this value, so 3 gives 0.001 and 1 gives 0.1.
            /// </summary>
            internal int THfreq_res;
            /// <summary>
            /// Minutes value from the Last ? mins box, passed to the spot lookup.
            /// </summary>
            internal int THClxMin;
            /// <summary>
            /// Count from the No spots box, passed to the spot lookup.
            /// </summary>
            internal int THspotcount;
            /// <summary>
            /// Number before the ':' in the cboContest entry. Any value above 1 turns on the
            /// contest call filter in POPULATE_LV_FREQS. The label's tool tip calls 1 the
            /// no-contest choice.
            /// </summary>
            internal int THContest;
            /// <summary>
            /// Width of the band map list in pixels, saved from the splitter position. Load applies
            /// it only when it is above zero.
            /// </summary>
            internal int lvWidth;
            /// <summary>
            /// Refresh period in seconds; the timer interval is this value times 1000.
            /// </summary>
            internal int iRefresh;
            /// <summary>
            /// Widths of the Freq and DX station columns. They are captured before the columns are
            /// rebuilt and reused when the columns are added again.
            /// </summary>
            internal int iCol1;
            internal int iCol2;
            /// <summary>
            /// Font size in points that CLEAR_LIST_VIEW applies to the list.
            /// </summary>
            internal int iFont;

            /// <summary>
            /// The parameters come in a different order from the fields and the file.
            /// bOnlySpotFreqs follows THContest, and bSkim follows iRefresh, so check argument
            /// positions when adding a setting.
            /// </summary>
            public BM_SETTINGS(double THmin_freq, double THmax_freq, int THfreq_res, int THClxMin, int THspotcount, int THContest, bool bOnlySpotFreqs, int lvWidth, int iRefresh, bool bSkim, int iCol1, int iCol2, int iFont)
            {
                this.THmin_freq = THmin_freq;
                this.THmax_freq = THmax_freq;
                this.THfreq_res = THfreq_res;
                this.THClxMin = THClxMin;
                this.THspotcount = THspotcount;
                this.THContest = THContest;
                this.bOnlySpotFreqs = bOnlySpotFreqs;
                this.lvWidth = lvWidth;
                this.iRefresh = iRefresh;
                this.bSkim = bSkim;
                this.iCol1 = iCol1;
                this.iCol2 = iCol2;
                this.iFont = iFont;
            }
        }

        private cls_LogLookups clsLogLookups = new cls_LogLookups();
        private FORM_THINGS clsFORM_THINGS = new FORM_THINGS();
        private ERROR_THINGS clsERR = new ERROR_THINGS();
        private STRING_THINGS clsSTRING_THINGS = new STRING_THINGS();

        /// <summary>
        /// Defaults, kept when no settings file exists or a file line fails to parse: range 14 to
        /// 14.35, 3 decimals, 30 minutes, 50 spots, contest 1, every step shown, list width 235, 60
        /// s refresh, skimmer off, columns 70 and 120, font 8.
        /// </summary>
        private BM_SETTINGS cls_BM_settings = new BM_SETTINGS(14d, 14.35d, 3, 30, 50, 1, false, 235, 60, false, 70, 120, 8);

        /// <summary>
        /// String form of the window handle. It is the key for the tabbed-form registration and is
        /// used to pick out the CAT frequency events meant for this window.
        /// </summary>
        private string myhandle;
        /// <summary>
        /// Index of the row under the last mouse release. Every mouse press resets it to -1, and it
        /// stays -1 when the release lands on no row.
        /// </summary>
        private int iLVSel;
        /// <summary>
        /// Home locator, the start point for distance and bearing in the context menu.
        /// POPULATE_HOME replaces it with the locator from the last QSO.
        /// </summary>
        private string tHomeLoc = "IN79JX";
        /// <summary>
        /// Call and frequency taken from the clicked row when the menu opens. The three menu click
        /// handlers act on these values, not on the list itself.
        /// </summary>
        private string strGrabSpotCall;
        private string strGrabSpotFreq;
        /// <summary>
        /// Worker thread that builds the rows. A new one starts only when none exists or the last
        /// one has finished, so a refresh requested during a rebuild starts no second thread.
        /// </summary>
        private Thread thrListView;
        private CAT_LOGGER clsCAT_LOGGER = new CAT_LOGGER();
        private clsLiveMufCalcs clsMUF_CALCS = new clsLiveMufCalcs();
        /// <summary>
        /// Two-character logger number cut from AccessibleDefaultActionDescription at load. It
        /// names the settings file and the position key, and it is passed with the log event and to
        /// the rig object.
        /// </summary>
        private string logger_Number = "";

        /// <summary>
        /// Integer form of logger_Number, used as the index into cls_mirenex.galterio_log for rig
        /// control.
        /// </summary>
        private int ilog_Num = 0;

        private IContainer components;
        private ContextMenuStrip ctxDXCC;
        private ListView_Sort lvBandMap;
        private TextBox tMinFreq;
        private ComboBox cboDec;
        private ComboBox cboMins;
        private ComboBox cboSpot;
        private TextBox tMaxFreq;
        private System.Windows.Forms.Timer tmrRepop;
        private ComboBox cboRefresh;
        private CheckBox chkOnlySpotFreqs;
        private ComboBox cboContest;
        private CheckBox chkIncludeSkimmer;
        private ComboBox cboFont;
        private ToolTip tt1;
        private Splitter Splitter1;

        /// <summary>
        /// Lifecycle handlers are attached before InitializeComponent, so they are in place before
        /// any control is created.
        /// </summary>
        public frmLogDxBandMap() : base()
        {
            Load += frmLogDxBandMap_Load;
            FormClosing += frmLogDxBandMap_FormClosing;
            Activated += frmLogDxBandMap_Activated;
            InitializeComponent();
        }

        /// <summary>
        /// Disposes the container that owns the context menu, timer and tool tip, then lets the
        /// base form dispose itself even if that step throws.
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
        /// Lays out the list docked left with a splitter, and a scrolling control panel filling the
        /// rest. The timer is created enabled at 60000 ms, and Load stops it and restarts it with
        /// the saved interval. List, menu, contest and timer handlers are attached at the end,
        /// after layout resumes.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            components = new Container();
            Label Label1;
            Label Label2;
            Label Label3;
            Label Label4;
            Label Label5;
            Label Label6;
            Label lblCtest;
            Button cmdBand;
            Button cmdRefresh;
            Button cmdExit;
            Button cmdLog;
            Panel pnlBase;
            Panel pnlCtrl;
            Label Label8;
            ToolStripMenuItem mnuSpotToLog;
            ToolStripMenuItem mnuFreqToRig;
            ToolStripMenuItem mnuLogRig;
            ToolStripSeparator mnuDxcc3;
            ToolStripMenuItem mnuDxcc1;
            ToolStripMenuItem mnuDxcc2;
            var resources = new ComponentResourceManager(typeof(frmLogDxBandMap));
            cboFont = new ComboBox();
            chkIncludeSkimmer = new CheckBox();
            tMinFreq = new TextBox();
            tMaxFreq = new TextBox();
            cboContest = new ComboBox();
            cboSpot = new ComboBox();
            chkOnlySpotFreqs = new CheckBox();
            cboMins = new ComboBox();
            cboRefresh = new ComboBox();
            cboDec = new ComboBox();
            Splitter1 = new Splitter();
            ctxDXCC = new ContextMenuStrip(components);
            tmrRepop = new System.Windows.Forms.Timer(components);
            tt1 = new ToolTip(components);
            lvBandMap = new ListView_Sort();
            Label1 = new Label();
            Label2 = new Label();
            Label3 = new Label();
            Label4 = new Label();
            Label5 = new Label();
            Label6 = new Label();
            lblCtest = new Label();
            cmdBand = new Button();
            cmdRefresh = new Button();
            cmdExit = new Button();
            cmdLog = new Button();
            pnlBase = new Panel();
            pnlCtrl = new Panel();
            Label8 = new Label();
            mnuSpotToLog = new ToolStripMenuItem();
            mnuFreqToRig = new ToolStripMenuItem();
            mnuLogRig = new ToolStripMenuItem();
            mnuDxcc3 = new ToolStripSeparator();
            mnuDxcc1 = new ToolStripMenuItem();
            mnuDxcc2 = new ToolStripMenuItem();
            pnlBase.SuspendLayout();
            pnlCtrl.SuspendLayout();
            ctxDXCC.SuspendLayout();
            SuspendLayout();
            // 
            // Label1
            // 
            Label1.AutoSize = true;
            Label1.Location = new Point(5, 6);
            Label1.Name = "Label1";
            Label1.Size = new Size(45, 13);
            Label1.TabIndex = 0;
            Label1.Text = "Min freq";
            // 
            // Label2
            // 
            Label2.AutoSize = true;
            Label2.Location = new Point(83, 6);
            Label2.Name = "Label2";
            Label2.Size = new Size(48, 13);
            Label2.TabIndex = 2;
            Label2.Text = "Max freq";
            // 
            // Label3
            // 
            Label3.AutoSize = true;
            Label3.Location = new Point(83, 51);
            Label3.Name = "Label3";
            Label3.Size = new Size(49, 13);
            Label3.TabIndex = 6;
            Label3.Text = "No spots";
            // 
            // Label4
            // 
            Label4.AutoSize = true;
            Label4.Location = new Point(6, 99);
            Label4.Name = "Label4";
            Label4.Size = new Size(60, 13);
            Label4.TabIndex = 8;
            Label4.Text = "Last ? mins";
            // 
            // Label5
            // 
            Label5.AutoSize = true;
            Label5.Location = new Point(5, 51);
            Label5.Name = "Label5";
            Label5.Size = new Size(48, 13);
            Label5.TabIndex = 4;
            Label5.Text = "decimals";
            // 
            // Label6
            // 
            Label6.AutoSize = true;
            Label6.Location = new Point(83, 99);
            Label6.Name = "Label6";
            Label6.Size = new Size(87, 13);
            Label6.TabIndex = 10;
            Label6.Text = "Refresh seconds";
            // 
            // lblCtest
            // 
            lblCtest.AutoSize = true;
            lblCtest.Location = new Point(6, 144);
            lblCtest.Name = "lblCtest";
            lblCtest.Size = new Size(43, 13);
            lblCtest.TabIndex = 12;
            lblCtest.Text = "Contest";
            tt1.SetToolTip(lblCtest, "Double click to set to 1 (no contest)");
            lblCtest.DoubleClick += lblCtest_DoubleClick;
            // 
            // cmdBand
            // 
            cmdBand.Location = new Point(9, 188);
            cmdBand.Name = "cmdBand";
            cmdBand.Size = new Size(72, 21);
            cmdBand.TabIndex = 14;
            cmdBand.Text = "Band?";
            cmdBand.UseVisualStyleBackColor = true;
            cmdBand.Click += cmdBand_Click;
            // 
            // cmdRefresh
            // 
            cmdRefresh.Location = new Point(8, 315);
            cmdRefresh.Name = "cmdRefresh";
            cmdRefresh.Size = new Size(162, 42);
            cmdRefresh.TabIndex = 20;
            cmdRefresh.Text = "Refresh";
            cmdRefresh.UseVisualStyleBackColor = true;
            cmdRefresh.Click += cmdRefresh_Click;
            // 
            // cmdExit
            // 
            cmdExit.Location = new Point(106, 363);
            cmdExit.Name = "cmdExit";
            cmdExit.Size = new Size(64, 27);
            cmdExit.TabIndex = 21;
            cmdExit.Text = "Exit";
            cmdExit.UseVisualStyleBackColor = true;
            cmdExit.Click += cmdExit_Click;
            // 
            // cmdLog
            // 
            cmdLog.Location = new Point(86, 188);
            cmdLog.Name = "cmdLog";
            cmdLog.Size = new Size(84, 21);
            cmdLog.TabIndex = 15;
            cmdLog.Text = "Log QRG?";
            cmdLog.UseVisualStyleBackColor = true;
            cmdLog.Click += cmdLog_Click;
            // 
            // pnlBase
            // 
            pnlBase.Controls.Add(pnlCtrl);
            pnlBase.Controls.Add(Splitter1);
            pnlBase.Controls.Add(lvBandMap);
            pnlBase.Dock = DockStyle.Fill;
            pnlBase.Location = new Point(0, 0);
            pnlBase.Name = "pnlBase";
            pnlBase.Size = new Size(380, 393);
            pnlBase.TabIndex = 3;
            // 
            // pnlCtrl
            // 
            pnlCtrl.AutoScroll = true;
            pnlCtrl.Controls.Add(cboFont);
            pnlCtrl.Controls.Add(Label8);
            pnlCtrl.Controls.Add(chkIncludeSkimmer);
            pnlCtrl.Controls.Add(cmdExit);
            pnlCtrl.Controls.Add(cmdLog);
            pnlCtrl.Controls.Add(tMinFreq);
            pnlCtrl.Controls.Add(Label1);
            pnlCtrl.Controls.Add(cmdBand);
            pnlCtrl.Controls.Add(tMaxFreq);
            pnlCtrl.Controls.Add(lblCtest);
            pnlCtrl.Controls.Add(Label2);
            pnlCtrl.Controls.Add(cboContest);
            pnlCtrl.Controls.Add(cboSpot);
            pnlCtrl.Controls.Add(chkOnlySpotFreqs);
            pnlCtrl.Controls.Add(Label3);
            pnlCtrl.Controls.Add(Label6);
            pnlCtrl.Controls.Add(cboMins);
            pnlCtrl.Controls.Add(cboRefresh);
            pnlCtrl.Controls.Add(Label4);
            pnlCtrl.Controls.Add(cmdRefresh);
            pnlCtrl.Controls.Add(cboDec);
            pnlCtrl.Controls.Add(Label5);
            pnlCtrl.Dock = DockStyle.Fill;
            pnlCtrl.Location = new Point(201, 0);
            pnlCtrl.Name = "pnlCtrl";
            pnlCtrl.Size = new Size(179, 393);
            pnlCtrl.TabIndex = 3;
            // 
            // cboFont
            // 
            cboFont.DropDownStyle = ComboBoxStyle.DropDownList;
            cboFont.FormattingEnabled = true;
            cboFont.Location = new Point(10, 234);
            cboFont.Name = "cboFont";
            cboFont.Size = new Size(72, 21);
            cboFont.TabIndex = 17;
            // 
            // Label8
            // 
            Label8.AutoSize = true;
            Label8.Location = new Point(7, 217);
            Label8.Name = "Label8";
            Label8.Size = new Size(49, 13);
            Label8.TabIndex = 16;
            Label8.Text = "Font size";
            // 
            // chkIncludeSkimmer
            // 
            chkIncludeSkimmer.AutoSize = true;
            chkIncludeSkimmer.Location = new Point(9, 293);
            chkIncludeSkimmer.Name = "chkIncludeSkimmer";
            chkIncludeSkimmer.Size = new Size(108, 17);
            chkIncludeSkimmer.TabIndex = 19;
            chkIncludeSkimmer.Text = "Include skimmer?";
            chkIncludeSkimmer.UseVisualStyleBackColor = true;
            // 
            // tMinFreq
            // 
            tMinFreq.Location = new Point(8, 23);
            tMinFreq.Name = "tMinFreq";
            tMinFreq.Size = new Size(72, 20);
            tMinFreq.TabIndex = 1;
            // 
            // tMaxFreq
            // 
            tMaxFreq.Location = new Point(86, 23);
            tMaxFreq.Name = "tMaxFreq";
            tMaxFreq.Size = new Size(72, 20);
            tMaxFreq.TabIndex = 3;
            // 
            // cboContest
            // 
            cboContest.DropDownStyle = ComboBoxStyle.DropDownList;
            cboContest.FormattingEnabled = true;
            cboContest.Location = new Point(9, 161);
            cboContest.Name = "cboContest";
            cboContest.Size = new Size(161, 21);
            cboContest.TabIndex = 13;
            // 
            // cboSpot
            // 
            cboSpot.DropDownStyle = ComboBoxStyle.DropDownList;
            cboSpot.FormattingEnabled = true;
            cboSpot.Location = new Point(86, 68);
            cboSpot.Name = "cboSpot";
            cboSpot.Size = new Size(72, 21);
            cboSpot.TabIndex = 7;
            // 
            // chkOnlySpotFreqs
            // 
            chkOnlySpotFreqs.AutoSize = true;
            chkOnlySpotFreqs.Location = new Point(10, 270);
            chkOnlySpotFreqs.Name = "chkOnlySpotFreqs";
            chkOnlySpotFreqs.Size = new Size(151, 17);
            chkOnlySpotFreqs.TabIndex = 18;
            chkOnlySpotFreqs.Text = "Only show freqs with spots";
            chkOnlySpotFreqs.UseVisualStyleBackColor = true;
            // 
            // cboMins
            // 
            cboMins.DropDownStyle = ComboBoxStyle.DropDownList;
            cboMins.FormattingEnabled = true;
            cboMins.Location = new Point(9, 116);
            cboMins.Name = "cboMins";
            cboMins.Size = new Size(72, 21);
            cboMins.TabIndex = 9;
            // 
            // cboRefresh
            // 
            cboRefresh.DropDownStyle = ComboBoxStyle.DropDownList;
            cboRefresh.FormattingEnabled = true;
            cboRefresh.Location = new Point(86, 116);
            cboRefresh.Name = "cboRefresh";
            cboRefresh.Size = new Size(72, 21);
            cboRefresh.TabIndex = 11;
            // 
            // cboDec
            // 
            cboDec.DropDownStyle = ComboBoxStyle.DropDownList;
            cboDec.FormattingEnabled = true;
            cboDec.Location = new Point(8, 68);
            cboDec.Name = "cboDec";
            cboDec.Size = new Size(72, 21);
            cboDec.TabIndex = 5;
            // 
            // Splitter1
            // 
            Splitter1.BackColor = Color.FromArgb(255, 255, 192);
            Splitter1.Location = new Point(198, 0);
            Splitter1.Name = "Splitter1";
            Splitter1.Size = new Size(3, 393);
            Splitter1.TabIndex = 2;
            Splitter1.TabStop = false;
            // 
            // ctxDXCC
            // 
            ctxDXCC.Items.AddRange(new ToolStripItem[] { mnuSpotToLog, mnuFreqToRig, mnuLogRig, mnuDxcc3, mnuDxcc1, mnuDxcc2 });
            ctxDXCC.Name = "ctxQso";
            ctxDXCC.ShowImageMargin = false;
            ctxDXCC.Size = new Size(153, 142);
            // 
            // mnuSpotToLog
            // 
            mnuSpotToLog.Enabled = false;
            mnuSpotToLog.Name = "mnuSpotToLog";
            mnuSpotToLog.Size = new Size(152, 22);
            mnuSpotToLog.Text = "Spot to log?";
            mnuSpotToLog.Click += mnuSpotToLog_Click;
            // 
            // mnuFreqToRig
            // 
            mnuFreqToRig.Enabled = false;
            mnuFreqToRig.Name = "mnuFreqToRig";
            mnuFreqToRig.Size = new Size(152, 22);
            mnuFreqToRig.Text = "Frequency to rig?";
            mnuFreqToRig.Click += mnuFreqToRig_Click;
            // 
            // mnuLogRig
            // 
            mnuLogRig.Enabled = false;
            mnuLogRig.Name = "mnuLogRig";
            mnuLogRig.Size = new Size(152, 22);
            mnuLogRig.Text = "Spot to log and rig?";
            mnuLogRig.Click += mnuLogRig_Click;
            // 
            // mnuDxcc3
            // 
            mnuDxcc3.Name = "mnuDxcc3";
            mnuDxcc3.Size = new Size(149, 6);
            // 
            // mnuDxcc1
            // 
            mnuDxcc1.Name = "mnuDxcc1";
            mnuDxcc1.Size = new Size(152, 22);
            // 
            // mnuDxcc2
            // 
            mnuDxcc2.Name = "mnuDxcc2";
            mnuDxcc2.Size = new Size(152, 22);
            // 
            // tmrRepop
            // 
            tmrRepop.Enabled = true;
            tmrRepop.Interval = 60000;
            // 
            // lvBandMap
            // 
            lvBandMap.ContextMenuStrip = ctxDXCC;
            lvBandMap.Dock = DockStyle.Left;
            lvBandMap.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lvBandMap.GridLines = true;
            lvBandMap.Location = new Point(0, 0);
            lvBandMap.Name = "lvBandMap";
            lvBandMap.ShowItemToolTips = true;
            lvBandMap.Size = new Size(198, 393);
            lvBandMap.TabIndex = 1;
            lvBandMap.UseCompatibleStateImageBehavior = false;
            lvBandMap.View = View.Details;
            // 
            // frmLogDxBandMap
            // 
            AutoScaleBaseSize = new Size(5, 13);
            AutoScroll = true;
            ClientSize = new Size(380, 393);
            Controls.Add(pnlBase);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "frmLogDxBandMap";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "DXC band map";
            pnlBase.ResumeLayout(false);
            pnlCtrl.ResumeLayout(false);
            pnlCtrl.PerformLayout();
            ctxDXCC.ResumeLayout(false);
            lvBandMap.MouseDown += lvBandMap_MouseDown;
            lvBandMap.MouseUp += lvBandMap_MouseUp;
            ctxDXCC.Opening += ctxDXCC_Opening;
            cboContest.SelectedIndexChanged += cboContest_SelectedIndexChanged;
            tmrRepop.Tick += tmrRepop_Tick;
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Brings this window's tab forward using the handle it registered under. Any error is
        /// ignored.
        /// </summary>
        private void frmLogDxBandMap_Activated(object sender, EventArgs e)
        {
            try
            {
                clsFORM_THINGS.FOCUS_TABBED_FORM(myhandle);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Steps in closing order: save the window position, stop the timer so no refresh starts
        /// during the close, drop the CAT subscription, save the settings while the controls still
        /// exist, then remove the tab. Errors are swallowed, so closing is never blocked.
        /// </summary>
        private void frmLogDxBandMap_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                clsFORM_THINGS.Form_position_On_Close(this, "Log" + logger_Number + "DXCbandmap", false);
                if (tmrRepop.Enabled == true)
                {
                    tmrRepop.Stop();
                }

                // Must match the subscription made in Load. Otherwise the event source keeps
                // calling into this form after it has closed.
                publish_data.LOGGER_FREQ_FROM_CAT -= data_pull_LOGGER_FREQ_FROM_CAT;
                // SAVE_SETTINGS reads the control values, so it must run before the form's
                // controls are disposed.
                SAVE_SETTINGS();
                try
                {
                    _ = USER_THINGS.GetUserWindow;
                    clsFORM_THINGS.REMOVE_TABBED_FORM(myhandle);
                }
                catch (Exception ex)
                {
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void my_form_handlers()
        {
        }

        /// <summary>
        /// The order matters. POPULATE_HOME sets a range from the last QSO, and LOAD_SETTINGS can
        /// overwrite it with the saved range. POPULATE_LOOKUPS then fills and selects the combo
        /// boxes that the first refresh parses, and only after that does the timer start. An
        /// exception at any step skips everything after it.
        /// </summary>
        private void frmLogDxBandMap_Load(object sender, EventArgs e)
        {
            my_form_handlers();
            try
            {
                // The subscription is made first, so CAT frequency events for this handle are
                // handled as soon as the form is up.
                publish_data.LOGGER_FREQ_FROM_CAT += data_pull_LOGGER_FREQ_FROM_CAT;

                myhandle = this.Handle.ToString();
                // The eighth and ninth characters of the description are the logger number. For
                // example, if they are "02", logger_Number is "02" and ilog_Num is 2. A shorter
                // description throws here and the rest of Load is skipped.
                logger_Number = this.AccessibleDefaultActionDescription.Substring(7, 2);
                ilog_Num = Convert.ToInt32(logger_Number);
                clsFORM_THINGS.Form_position_On_Open(this, "Log" + logger_Number + "DXCbandmap", false);

                clsFORM_THINGS.ADD_TABBED_FORM(myhandle, "BandMap" + logger_Number);

                // At this point cboContest has no items yet, so only the range and the home
                // locator from the last QSO take effect; the contest selection finds nothing.
                POPULATE_HOME();
                LOAD_SETTINGS();
                // A stored width of zero or less leaves the designer width of 198 and the splitter
                // where it is.
                if (cls_BM_settings.lvWidth > 0)
                {
                    lvBandMap.Width = cls_BM_settings.lvWidth;
                    Splitter1.Left = cls_BM_settings.lvWidth;
                }

                // Must come before the refresh below, which parses the combo texts. An empty
                // cboContest text makes IndexOf return -1, Substring throws, and the timer is
                // never started.
                POPULATE_LOOKUPS();
                // The contest id is the text before the first ':'. For example, an entry starting
                // "12: " gives 12.
                REFRESH_LISTVIEW(NUMBER_THINGS.STR_TO_NUM(tMinFreq.Text), NUMBER_THINGS.STR_TO_NUM(tMaxFreq.Text), Convert.ToInt32(cboDec.Text), Convert.ToInt32(cboMins.Text), Convert.ToInt32(cboSpot.Text), Convert.ToInt32(cboContest.Text.Substring(0, cboContest.Text.IndexOf(":"))), Convert.ToInt32(cboFont.Text));
                if (tmrRepop.Enabled == true)
                {
                    tmrRepop.Stop();
                }

                // The combo holds seconds, so 60 becomes 60000 ms.
                tmrRepop.Interval = Convert.ToInt32(cboRefresh.Text) * 1000;
                tmrRepop.Start();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Reads the 13 lines written by SAVE_SETTINGS, in the same order. A missing line makes
        /// ReadLine return null, so the ToString call throws. That throw, or a bad value, stops
        /// reading at that line and leaves the later fields at their defaults. Only the range boxes
        /// and the skimmer box are set here; the other values reach the controls through
        /// POPULATE_LOOKUPS and the width check in Load.
        /// </summary>
        private void LOAD_SETTINGS()
        {
            try
            {
                if (File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "log" + logger_Number + "DXCbandmap.dat") == true)
                {
                    var a_FileReader = new StreamReader(File.OpenRead(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "log" + logger_Number + "DXCbandmap.dat"), System.Text.Encoding.Default);
                    a_FileReader.BaseStream.Seek(0L, SeekOrigin.Begin);
                    try
                    {
                        cls_BM_settings.THmin_freq = NUMBER_THINGS.STR_TO_NUM(a_FileReader.ReadLine().ToString());
                        cls_BM_settings.THmax_freq = NUMBER_THINGS.STR_TO_NUM(a_FileReader.ReadLine().ToString());
                        cls_BM_settings.THfreq_res = Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(a_FileReader.ReadLine().ToString()));
                        cls_BM_settings.THClxMin = Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(a_FileReader.ReadLine().ToString()));
                        cls_BM_settings.THspotcount = Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(a_FileReader.ReadLine().ToString()));
                        cls_BM_settings.THContest = Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(a_FileReader.ReadLine().ToString()));
                        // The file stores booleans as bool.ToString writes them, "True" or
                        // "False", which Convert.ToBoolean parses back.
                        cls_BM_settings.bOnlySpotFreqs = Convert.ToBoolean(a_FileReader.ReadLine().ToString());
                        cls_BM_settings.lvWidth = Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(a_FileReader.ReadLine().ToString()));
                        cls_BM_settings.iRefresh = Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(a_FileReader.ReadLine().ToString()));
                        cls_BM_settings.bSkim = Convert.ToBoolean(a_FileReader.ReadLine().ToString());
                        cls_BM_settings.iCol1 = Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(a_FileReader.ReadLine().ToString()));
                        cls_BM_settings.iCol2 = Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(a_FileReader.ReadLine().ToString()));
                        cls_BM_settings.iFont = Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(a_FileReader.ReadLine().ToString()));
                    }
                    catch (Exception ex)
                    {
                    }

                    // The reader is closed even when a line fails, because the inner catch
                    // swallows parse errors before this point.
                    a_FileReader.Close();
                    a_FileReader = null;
                    tMinFreq.Text = cls_BM_settings.THmin_freq.ToString();
                    tMaxFreq.Text = cls_BM_settings.THmax_freq.ToString();
                    chkIncludeSkimmer.Checked = cls_BM_settings.bSkim;
                }
            }
            catch (Exception ex)
            {
                // Errors opening or reading the file are logged with the logger number, so each
                // band map window's failures can be told apart.
                clsERR.ERR_HND("cBM.LOAD_SETTINGS(logBM" + logger_Number + " " + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Copies the control values into the settings, then writes them one per line in the order
        /// LOAD_SETTINGS reads. A failure while parsing the controls, such as an empty contest
        /// text, aborts before the write, so the previous file is kept.
        /// </summary>
        private void SAVE_SETTINGS()
        {
            try
            {
                cls_BM_settings.THmin_freq = NUMBER_THINGS.STR_TO_NUM(tMinFreq.Text);
                cls_BM_settings.THmax_freq = NUMBER_THINGS.STR_TO_NUM(tMaxFreq.Text);
                cls_BM_settings.THfreq_res = Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(cboDec.Text));
                cls_BM_settings.THClxMin = Convert.ToInt32(cboMins.Text);
                cls_BM_settings.THspotcount = Convert.ToInt32(cboSpot.Text);
                cls_BM_settings.THContest = Convert.ToInt32(cboContest.Text.Substring(0, cboContest.Text.IndexOf(":")));
                cls_BM_settings.bOnlySpotFreqs = chkOnlySpotFreqs.Checked;
                // The splitter sits just right of the left-docked list, so its Left equals the
                // list width.
                cls_BM_settings.lvWidth = Splitter1.Left;
                cls_BM_settings.iRefresh = Convert.ToInt32(cboRefresh.Text);
                cls_BM_settings.iFont = Convert.ToInt32(cboFont.Text);
                cls_BM_settings.bSkim = chkIncludeSkimmer.Checked;
                // The columns exist only after the first rebuild. Before that, the widths already
                // in the settings are kept.
                if (lvBandMap.Columns.Count > 0)
                {
                    cls_BM_settings.iCol1 = lvBandMap.Columns[0].Width;
                    cls_BM_settings.iCol2 = lvBandMap.Columns[1].Width;
                }

                var a_FileDAT = new FILE_THINGS();
                var a_STRB = new System.Text.StringBuilder();
                a_STRB.AppendLine(cls_BM_settings.THmin_freq.ToString());
                a_STRB.AppendLine(cls_BM_settings.THmax_freq.ToString());
                a_STRB.AppendLine(cls_BM_settings.THfreq_res.ToString());
                a_STRB.AppendLine(cls_BM_settings.THClxMin.ToString());
                a_STRB.AppendLine(cls_BM_settings.THspotcount.ToString());
                a_STRB.AppendLine(cls_BM_settings.THContest.ToString());
                a_STRB.AppendLine(cls_BM_settings.bOnlySpotFreqs.ToString());
                a_STRB.AppendLine(cls_BM_settings.lvWidth.ToString());
                a_STRB.AppendLine(cls_BM_settings.iRefresh.ToString());
                a_STRB.AppendLine(cls_BM_settings.bSkim.ToString());
                a_STRB.AppendLine(cls_BM_settings.iCol1.ToString());
                a_STRB.AppendLine(cls_BM_settings.iCol2.ToString());
                a_STRB.AppendLine(cls_BM_settings.iFont.ToString());
                a_FileDAT.WRITE_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "log" + logger_Number + "DXCbandmap.dat", a_STRB.ToString(), false);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("cBM.SAVE_SETTINGS(logBM" + logger_Number + " " + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Takes the last QSO lookup. Element 2 is its frequency, and the band lookup's elements 1
        /// and 2 become the range boxes. Element 1 becomes the home locator, and element 3 chooses
        /// the contest entry. Load and the Log QRG button both use it.
        /// </summary>
        private void POPULATE_HOME()
        {
            try
            {
                string[] a_LU = clsLogLookups.LOOKUP_LAST_QSO();
                string[] a_HARRA = clsLogLookups.LOOKUP_LM_BAND(NUMBER_THINGS.STR_TO_NUM(a_LU[2]), "20m");
                {
                    tMinFreq.Text = a_HARRA[1];
                    tMaxFreq.Text = a_HARRA[2];
                    tHomeLoc = a_LU[1];
                }

                // FindString matches a prefix. Adding ": " to the id lets contest 3 match "3: ..."
                // but not "30: ...".
                if (cboContest.FindString(a_LU[3] + ": ") > -1)
                {
                    cboContest.Text = cboContest.Items[cboContest.FindString(a_LU[3] + ": ")].ToString();
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Fills the choice lists from one loop over 1 to 600. Values 1 to 4 go to decimals only, 5
        /// to 20 also go to font, and 5 to 600 go to minutes, spots and refresh. The saved values
        /// are then selected and the contest list is built around the saved contest id.
        /// </summary>
        private void POPULATE_LOOKUPS()
        {
            try
            {
                int i;
                cboDec.Items.Clear();
                cboMins.Items.Clear();
                cboSpot.Items.Clear();
                cboRefresh.Items.Clear();
                cboContest.Items.Clear();
                for (i = 1; i <= 600; i++)
                {
                    if (i < 5)
                    {
                        cboDec.Items.Add(i.ToString());
                    }
                    else if (i < 21)
                    {
                        cboFont.Items.Add(i.ToString());
                        cboMins.Items.Add(i.ToString());
                        cboSpot.Items.Add(i.ToString());
                        cboRefresh.Items.Add(i.ToString());
                    }
                    else
                    {
                        cboMins.Items.Add(i.ToString());
                        cboSpot.Items.Add(i.ToString());
                        cboRefresh.Items.Add(i.ToString());
                    }
                }

                // The spots list gets larger counts beyond 600; these entries are added after the
                // loop, so the list stays in ascending order.
                cboSpot.Items.AddRange(new object[] { "700", "800", "900", "1000", "2000", "3000", "4000", "5000" });
                // Each box is a drop-down list, so setting Text selects the item whose text
                // matches the saved value.
                cboDec.Text = cls_BM_settings.THfreq_res.ToString();
                cboMins.Text = cls_BM_settings.THClxMin.ToString();
                cboSpot.Text = cls_BM_settings.THspotcount.ToString();
                cboRefresh.Text = cls_BM_settings.iRefresh.ToString();
                cboFont.Text = cls_BM_settings.iFont.ToString();
                chkOnlySpotFreqs.Checked = cls_BM_settings.bOnlySpotFreqs;
                clsLogLookups.POPULATE_CONTEST_WITH_TITLE(cboContest, cls_BM_settings.THContest, 10000, true);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Stores the given values, plus the two check boxes, into the shared settings, then starts
        /// a worker only when min_freq is not above max_freq; an inverted range changes nothing on
        /// screen. If a worker is still running, no new one starts; that worker reads these fields
        /// as it goes, so it can pick up the new values partway through.
        /// </summary>
        private void REFRESH_LISTVIEW(double min_freq, double max_freq, int freq_res, int ClxMin, int spotcount, int Contestid, int iFont)
        {
            try
            {
                cls_BM_settings.THmin_freq = min_freq;
                cls_BM_settings.THmax_freq = max_freq;
                cls_BM_settings.THfreq_res = freq_res;
                cls_BM_settings.THClxMin = ClxMin;
                cls_BM_settings.THspotcount = spotcount;
                cls_BM_settings.THContest = Contestid;
                cls_BM_settings.iFont = iFont;
                cls_BM_settings.bOnlySpotFreqs = chkOnlySpotFreqs.Checked;
                cls_BM_settings.bSkim = chkIncludeSkimmer.Checked;
                if (min_freq <= max_freq)
                {
                    if (thrListView is not null)
                    {
                        if (thrListView.IsAlive == false)
                        {
                            thrListView = new Thread(POPULATE_LV_FREQS);
                            thrListView.IsBackground = true;
                            // The thread priority comes from the application's "CALC" setting,
                            // with Normal passed as the fallback.
                            thrListView.Priority = APP_THINGS.GetPriority("CALC", ThreadPriority.Normal, true);
                            thrListView.Start();
                        }
                    }
                    else
                    {
                        thrListView = new Thread(POPULATE_LV_FREQS);
                        thrListView.IsBackground = true;
                        thrListView.Priority = APP_THINGS.GetPriority("CALC", ThreadPriority.Normal, true);
                        thrListView.Start();
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Runs on the UI thread inside UPDATE_LIST_VIEW. It keeps the current column widths,
        /// empties items and columns, adds the two columns back at those widths, and applies the
        /// font size from the settings while keeping the current font family.
        /// </summary>
        private void CLEAR_LIST_VIEW()
        {
            try
            {
                if (lvBandMap.Columns.Count > 0)
                {
                    cls_BM_settings.iCol1 = lvBandMap.Columns[0].Width;
                    cls_BM_settings.iCol2 = lvBandMap.Columns[1].Width;
                }

                lvBandMap.Items.Clear();
                lvBandMap.Columns.Clear();
                lvBandMap.Columns.Add("Freq", cls_BM_settings.iCol1);
                lvBandMap.Columns.Add("DX station", cls_BM_settings.iCol2);
                var f_font = new Font(lvBandMap.Font.FontFamily, cls_BM_settings.iFont, FontStyle.Regular);
                lvBandMap.Font = f_font;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Signature used to marshal the finished row list from the worker thread to
        /// UPDATE_LIST_VIEW on the UI thread.
        /// </summary>
        private delegate void enableupdate_UPDATE_LIST_VIEW(ArrayList LVI);

        /// <summary>
        /// Replaces all rows while trying to keep the view in place. Starting at the top visible
        /// row, it walks down while each row's bottom is above the list's bottom edge, then steps
        /// back one. For example, if rows 10 to 24 pass and 25 does not, row 24 is scrolled into
        /// view after the rebuild. If every row passes, the walk stops at Count and the last row is
        /// used.
        /// </summary>
        private void UPDATE_LIST_VIEW(ArrayList LVI)
        {
            try
            {
                lvBandMap.BeginUpdate();
                int iTopPos = 0;
                try
                {
                    if (lvBandMap.Items.Count > 0)
                    {
                        var a_LVI = lvBandMap.TopItem;
                        // With no top item, the update ends early and the old rows stay until the
                        // next rebuild.
                        if (a_LVI is null)
                        {
                            lvBandMap.EndUpdate();
                            return;
                        }

                        iTopPos = a_LVI.Index;
                        while (lvBandMap.Items[iTopPos].Bounds.Bottom < lvBandMap.Bounds.Bottom)
                        {
                            iTopPos += 1;
                            if (lvBandMap.Items.Count == iTopPos)
                            {
                                break;
                            }
                        }

                        iTopPos -= 1;
                    }
                }
                catch (Exception ex)
                {
                    clsERR.ERR_HND("DXBAND.UPDATE_LIST_VIEW1(" + ex.ToString() + ")");
                }

                CLEAR_LIST_VIEW();
                // Every element of the ArrayList must be a ListViewItem for this array conversion
                // to work.
                lvBandMap.Items.AddRange((ListViewItem[])LVI.ToArray(typeof(ListViewItem)));
                try
                {
                    // Throws when the remembered index is past the end of a shorter new list or is
                    // negative. The throw is ignored, so the view is simply left as it is.
                    lvBandMap.EnsureVisible(iTopPos);
                }
                catch (Exception ex)
                {
                }

                lvBandMap.EndUpdate();
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("DXBAND.UPDATE_LIST_VIEW2(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Runs on the worker thread and reads only the shared settings and the spot lookups, never
        /// the controls. It walks the range in steps, labels each step, attaches the first spot
        /// that rounds to it, applies the contest and spots-only filters, then passes the row list
        /// back through Invoke.
        /// </summary>
        private void POPULATE_LV_FREQS()
        {
            try
            {
                double dtmpFreq = 0.0d;
                int ND = 0;
                string strFreq = null;
                var sbCall = new StringBuilder();
                string strCall = null;
                double ip;
                // "1" padded with zeros to THfreq_res + 1 characters gives the step's inverse. For
                // example, 3 gives "1000", so ip is 0.001, and 1 gives "10", so ip is 0.1.
                ip = 1.0d / NUMBER_THINGS.STR_TO_NUM("1".PadRight(cls_BM_settings.THfreq_res + 1, Convert.ToChar("0")));
                // The returned rows must have spot_freq and spot_call2 columns; both are read
                // below.
                DataTable a_DT = clsLogLookups.LOOKUP_LM_SPOT_FOR_BAND(cls_BM_settings.THmin_freq, cls_BM_settings.THmax_freq, cls_BM_settings.THClxMin, cls_BM_settings.THspotcount, cls_BM_settings.bSkim);
                var LVItems = new ArrayList();
                string contestInfo = "";
                // For a contest, the band containing the middle of the range supplies the bounds
                // for the contest call list. For example, 14 to 14.35 gives a midpoint of 14.175.
                // The calls come back in contestInfo and are matched below as "|CALL|".
                if (cls_BM_settings.THContest > 1)
                {
                    double dmidfreq = (cls_BM_settings.THmin_freq + cls_BM_settings.THmax_freq) / 2.0d;
                    string[] sa = clsLogLookups.LOOKUP_LM_BAND(dmidfreq, "");
                    clsLogLookups.POPULATE_CONTEST_CALLS_LIST(ref contestInfo, cls_BM_settings.THContest, NUMBER_THINGS.STR_TO_NUM(sa[1]), NUMBER_THINGS.STR_TO_NUM(sa[2]));
                }

                // The step is added again and again, so small floating-point errors build up.
                // Every comparison and label therefore rounds dblFreq to THfreq_res decimals.
                for (double dblFreq = cls_BM_settings.THmin_freq; dblFreq <= cls_BM_settings.THmax_freq; dblFreq += ip)
                {
                    ND = Convert.ToInt32(Math.Floor(dblFreq));
                    // The fractional part is rounded to the shown decimals. For example,
                    // 14.0249999 at 3 decimals gives an integer part of 14 and a fraction of
                    // 0.025.
                    dtmpFreq = Math.Round(dblFreq - ND, cls_BM_settings.THfreq_res);
                    // Removes the leading "0." or "0," so the label works with either decimal
                    // separator. For example, "0.025" becomes "025", and a fraction of 0 stays
                    // "0".
                    strFreq = dtmpFreq.ToString().Replace("0.", "").Replace("0,", "");
                    // Pads and cuts the digits to exactly THfreq_res. For example, "1" becomes
                    // "14.100", "0" becomes "14.000", and "025" becomes "14.025".
                    strFreq = ND.ToString() + "." + strFreq.PadRight(cls_BM_settings.THfreq_res, Convert.ToChar("0")).Substring(0, cls_BM_settings.THfreq_res);
                    sbCall.Length = 0;
                    // Spots match a step when both round to the same number of decimals. For
                    // example, at 3 decimals, 14.0251 and 14.025 match.
                    for (int i = 0, loopTo = a_DT.Rows.Count - 1; i <= loopTo; i++)
                    {
                        if (Math.Round(dblFreq, cls_BM_settings.THfreq_res) == Math.Round(NUMBER_THINGS.STR_TO_NUM(a_DT.Rows[i]["spot_freq"].ToString()), cls_BM_settings.THfreq_res))
                        {
                            sbCall.AppendLine(a_DT.Rows[i]["spot_call2"].ToString());
                            i = a_DT.Rows.Count; // nur bei ersten treffer suchen
                        }
                    }

                    // Removes the line break that AppendLine added, leaving just the call, or an
                    // empty string when no spot matched.
                    strCall = sbCall.ToString().Replace(STRING_THINGS.GetVb_Cr, "").Replace(STRING_THINGS.GetVb_Lf, "");
                    // With spots-only set, steps with no call are dropped. A call of one character
                    // counts as no spot.
                    if (cls_BM_settings.bOnlySpotFreqs) // if only frequencies with spots
                    {
                        if (strCall.Length > 1) // if there ARE...
                        {
                            if (cls_BM_settings.THContest > 1) // contest running
                            {
                                // During a contest, a spot whose call appears between pipes in the
                                // contest list is left out.
                                if (contestInfo.IndexOf("|" + strCall + "|") == -1)
                                {
                                    LVItems.Add(new ListViewItem(new[] { strFreq, strCall }));
                                }
                            }
                            else // no contest
                            {
                                LVItems.Add(new ListViewItem(new[] { strFreq, strCall }));
                            }
                        }
                    }
                    else // if entire range shown
                    {
                        // When every step is shown, a spotted step whose call is in the contest
                        // list is still left out entirely rather than shown empty. Steps with no
                        // spot are always added.
                        if (cls_BM_settings.THContest > 1 & strCall.Length > 1) // contest running and is there spot?
                        {
                            if (contestInfo.IndexOf("|" + strCall + "|") == -1)
                            {
                                LVItems.Add(new ListViewItem(new[] { strFreq, strCall }));
                            }
                        }
                        else // no contest running
                        {
                            LVItems.Add(new ListViewItem(new[] { strFreq, strCall }));
                        }
                    }
                }

                // Invoke blocks the worker until the UI thread has rebuilt the list. If the form
                // is already gone, the call throws and the error is logged.
                Invoke(new enableupdate_UPDATE_LIST_VIEW(UPDATE_LIST_VIEW), new object[] { LVItems });
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("DXBAND.POPULATE_LV_FREQS(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Each press clears the previous selection, so a release outside any row leaves no stale
        /// index behind.
        /// </summary>
        private void lvBandMap_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                iLVSel = -1;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// If the release hits no row, HitTest gives a null item, so reading its index throws.
        /// iLVSel then stays -1 and no menu is shown. A left click on a row opens the menu by hand;
        /// the right button uses the list's assigned context menu.
        /// </summary>
        private void lvBandMap_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                var iMyItem = lvBandMap.HitTest(e.X, e.Y);
                iLVSel = iMyItem.Item.Index;
                if (e.Button == MouseButtons.Left)
                {
                    ctxDXCC.Show(lvBandMap, new Point(e.X, e.Y));
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Rebuilds the menu for the clicked row each time. Every item is first reset to hidden or
        /// disabled. A numeric frequency enables the rig item and captures the call. A call of two
        /// or more characters enables the log items. A call of 1 to 15 characters gets DXCC,
        /// locator, distance and bearing lines.
        /// </summary>
        private void ctxDXCC_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                var DX_ETC = new DXCC_ETC();
                var CL = new CALL_LOCS();
                strGrabSpotCall = "";
                strGrabSpotFreq = "";
                clsFORM_THINGS.GET_TOOLSTRIPMENUITEM("mnuDxcc1", ctxDXCC).Text = "";
                clsFORM_THINGS.GET_TOOLSTRIPMENUITEM("mnuDxcc2", ctxDXCC).Text = "";
                clsFORM_THINGS.GET_TOOLSTRIPMENUITEM("mnuDxcc1", ctxDXCC).Visible = false;
                clsFORM_THINGS.GET_TOOLSTRIPMENUITEM("mnuDxcc2", ctxDXCC).Visible = false;
                clsFORM_THINGS.GET_TOOLSTRIPMENUITEM("mnuSpotToLog", ctxDXCC).Enabled = false;
                clsFORM_THINGS.GET_TOOLSTRIPMENUITEM("mnuFreqToRig", ctxDXCC).Enabled = false;
                clsFORM_THINGS.GET_TOOLSTRIPMENUITEM("mnuLogRig", ctxDXCC).Enabled = false;
                // With iLVSel at -1 this throws and is logged, and the menu opens with every
                // action disabled.
                string a_Freq = lvBandMap.Items[iLVSel].SubItems[0].Text;
                if (a_Freq.Length > 0)
                {
                    strGrabSpotFreq = a_Freq;
                    if (NUMBER_THINGS.IS_NUMBER(strGrabSpotFreq.Trim()))
                    {
                        // A comma is turned into a dot and the value rounded to 4 decimals. For
                        // example, "14,025" becomes 14.025.
                        strGrabSpotFreq = Math.Round(NUMBER_THINGS.STR_TO_NUM(strGrabSpotFreq.Trim().Replace(",", ".")), 4).ToString();
                        strGrabSpotCall = lvBandMap.Items[iLVSel].SubItems[1].Text;
                        clsFORM_THINGS.GET_TOOLSTRIPMENUITEM("mnuFreqToRig", ctxDXCC).Enabled = true;
                        if (cls_mirenex.galterio_log[1].catFT847)
                        {
                            clsFORM_THINGS.GET_TOOLSTRIPMENUITEM("mnuFreqToRig", ctxDXCC).Enabled = true;
                        }
                    }
                    else if (CL.VALIDATE_CALLSIGN(strGrabSpotCall, false, 0, true).Length > 0)
                    {
                        clsFORM_THINGS.GET_TOOLSTRIPMENUITEM("mnuSpotToLog", ctxDXCC).Enabled = true;
                    }
                }
                else
                {
                    strGrabSpotFreq = "";
                }

                // Only a call of two or more characters enables the log actions and puts the call
                // into their menu text.
                if (strGrabSpotCall.Trim().Length > 1)
                {
                    try
                    {
                        clsFORM_THINGS.GET_TOOLSTRIPMENUITEM("mnuSpotToLog", ctxDXCC).Enabled = true;
                        clsFORM_THINGS.GET_TOOLSTRIPMENUITEM("mnuLogRig", ctxDXCC).Enabled = true;
                        if (cls_mirenex.galterio_log[1].catFT847)
                        {
                            clsFORM_THINGS.GET_TOOLSTRIPMENUITEM("mnuFreqToRig", ctxDXCC).Enabled = true;
                        }

                        clsFORM_THINGS.GET_TOOLSTRIPMENUITEM("mnuSpotToLog", ctxDXCC).Text = "Spot - " + strGrabSpotCall + " to log?";
                        clsFORM_THINGS.GET_TOOLSTRIPMENUITEM("mnuLogRig", ctxDXCC).Text = "Spot " + strGrabSpotCall + " to log and freq to rig?";
                    }
                    catch (Exception ex)
                    {
                    }
                }
                else
                {
                    clsFORM_THINGS.GET_TOOLSTRIPMENUITEM("mnuSpotToLog", ctxDXCC).Text = "Spot to log?";
                    clsFORM_THINGS.GET_TOOLSTRIPMENUITEM("mnuLogRig", ctxDXCC).Text = "Spot to log and rig?";
                }

                // The DXCC lookup is tried only for trimmed calls of 1 to 15 characters.
                if (strGrabSpotCall.Trim().Length > 0 & strGrabSpotCall.Trim().Length < 16)
                {
                    var STXT = new STRING_THINGS();
                    clsFORM_THINGS.GET_TOOLSTRIPMENUITEM("mnuDxcc1", ctxDXCC).Text = STXT.REMOVE_CARRIAGE_RETURN(strGrabSpotCall).Trim();
                    // The cleaned call shown in the menu is validated, and the DXCC and locator
                    // lookups that follow use the validated form.
                    string strCall = CL.VALIDATE_CALLSIGN(clsFORM_THINGS.GET_TOOLSTRIPMENUITEM("mnuDxcc1", ctxDXCC).Text, false, 0, true);
                    if (strCall.Length > 1)
                    {
                        clsFORM_THINGS.GET_TOOLSTRIPMENUITEM("mnuDxcc1", ctxDXCC).Visible = true;
                        var Dxcc_Info = new DXCC_ETC.DXCC_INFO();
                        Dxcc_Info = DX_ETC.FIND_DXCC(strCall);
                        // An empty country name means no DXCC match, so both info lines stay
                        // hidden.
                        if (Dxcc_Info.CountryName.Length > 0)
                        {
                            clsFORM_THINGS.GET_TOOLSTRIPMENUITEM("mnuDxcc1", ctxDXCC).Text = "Call?: " + clsFORM_THINGS.GET_TOOLSTRIPMENUITEM("mnuDxcc1", ctxDXCC).Text;
                            // strLocC is the locator of the DXCC entity. The call's own locator
                            // from Find_Locator then replaces Dxcc_Info.strLocator, and only
                            // 6-character results are used for distance.
                            string strLocC = clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(Dxcc_Info.strLocator);
                            Dxcc_Info.strLocator = clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(CL.Find_Locator(strCall));
                            double QRB = 0.0d;
                            double QTFShort = 0.0d;
                            double QTFLong = 0.0d;
                            // The call's own 6-character locator is preferred, and the figures
                            // shown come from it.
                            if (Dxcc_Info.strLocator.Length == 6)
                            {
                                clsMUF_CALCS.WGS84_QRB_QTF(clsMUF_CALCS.CALCULATE_LATITUDE(tHomeLoc), clsMUF_CALCS.CALCULATE_LONGITUDE(tHomeLoc), clsMUF_CALCS.CALCULATE_LATITUDE(strLocC), clsMUF_CALCS.CALCULATE_LONGITUDE(strLocC), true, false, ref QRB, ref QTFShort, ref QTFLong);
                                clsMUF_CALCS.WGS84_QRB_QTF(clsMUF_CALCS.CALCULATE_LATITUDE(tHomeLoc), clsMUF_CALCS.CALCULATE_LONGITUDE(tHomeLoc), clsMUF_CALCS.CALCULATE_LATITUDE(Dxcc_Info.strLocator), clsMUF_CALCS.CALCULATE_LONGITUDE(Dxcc_Info.strLocator), true, false, ref QRB, ref QTFShort, ref QTFLong);
                                {
                                    var mnuDxcc1 = clsFORM_THINGS.GET_TOOLSTRIPMENUITEM("mnuDxcc1", ctxDXCC);
                                    // Convert.ToInt32 rounds to the nearest whole number, and
                                    // exact halves go to the even one. For example, a QRB of
                                    // 1234.5 shows as 1234km.
                                    mnuDxcc1.Text = mnuDxcc1.Text + " in " + Dxcc_Info.strLocator + ", QRB = " + Convert.ToInt32(QRB).ToString() + "km, QTF = " + Convert.ToInt32(QTFShort).ToString();
                                }
                            }
                            else if (strLocC.Length == 6)
                            {
                                clsMUF_CALCS.WGS84_QRB_QTF(clsMUF_CALCS.CALCULATE_LATITUDE(tHomeLoc), clsMUF_CALCS.CALCULATE_LONGITUDE(tHomeLoc), clsMUF_CALCS.CALCULATE_LATITUDE(strLocC), clsMUF_CALCS.CALCULATE_LONGITUDE(strLocC), true, false, ref QRB, ref QTFShort, ref QTFLong);
                                {
                                    var mnuDxcc1 = clsFORM_THINGS.GET_TOOLSTRIPMENUITEM("mnuDxcc1", ctxDXCC);
                                    mnuDxcc1.Text = mnuDxcc1.Text + " in " + strLocC + "??, QRB = " + Convert.ToInt32(QRB).ToString() + "km, QTF = " + Convert.ToInt32(QTFShort).ToString();
                                }
                            }

                            // The second info line shows the country with its first prefix, ITU
                            // and CQ zones, and continent.
                            clsFORM_THINGS.GET_TOOLSTRIPMENUITEM("mnuDxcc2", ctxDXCC).Text = "DXCC: " + Dxcc_Info.CountryName + " (" + Dxcc_Info.FirstPrefix + "), ITU: " + Dxcc_Info.ITU_Zone + ", CQ: " + Dxcc_Info.CQ_Zone + ", Area: " + Dxcc_Info.continent;
                            clsFORM_THINGS.GET_TOOLSTRIPMENUITEM("mnuDxcc2", ctxDXCC).Visible = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("DXBAND.ctxDXCC_Opening(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Sends the captured call, its frequency as a number, and this window's logger number to
        /// the logger, only while publish_data.blnRaise is set.
        /// </summary>
        private void mnuSpotToLog_Click(object sender, EventArgs e)
        {
            try
            {
                if (strGrabSpotCall.Length > 0 && publish_data.blnRaise)
                {
                    publish_data.Raise_LOGGER_CALL_FREQ_FROM_BANDMAP(strGrabSpotCall, NUMBER_THINGS.STR_TO_NUM(strGrabSpotFreq), logger_Number);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Sets the rig to the captured frequency. When the logger's CAT flag is on and the
        /// frequency is above zero, it uses the OmniRig-style object if OMNI is set and not on
        /// mono_linux. Otherwise it submits a CAT command with the logger's port, baud, stop bits,
        /// DTR and RTS settings.
        /// </summary>
        private void mnuFreqToRig_Click(object sender, EventArgs e)
        {
            try
            {
                if (publish_data.blnRaise == true)
                {
                    // The rig is chosen by this window's log number. Menu enabling above checks
                    // galterio_log[1].
                    if (cls_mirenex.galterio_log[ilog_Num].catFT847)
                    {
                        // An empty or non-numeric frequency gives no positive value, and the rig
                        // is left alone.
                        if (NUMBER_THINGS.STR_TO_NUM(strGrabSpotFreq.Trim()) > 0.0d)
                        {
                            if (USER_THINGS.GetUserDetail.mono_linux == false)
                            {
                                if (cls_mirenex.galterio_log[ilog_Num].OMNI == true)
                                {
                                    var Omni_Rig = new cls_omni(logger_Number, this.Handle.ToString());
                                    Omni_Rig.SET_RIG_FREQ(NUMBER_THINGS.STR_TO_NUM(strGrabSpotFreq.Trim()));
                                }
                                else
                                {
                                    clsCAT_LOGGER.SUBMIT_CAT(this.Handle.ToString(), cls_mirenex.galterio_log[ilog_Num].CatRig, DateTime.UtcNow, NUMBER_THINGS.STR_TO_NUM(strGrabSpotFreq.Trim()), "", cls_mirenex.galterio_log[ilog_Num].catCommPort, cls_mirenex.galterio_log[ilog_Num].catBaud, cls_mirenex.galterio_log[ilog_Num].catStopbit, 0, cls_mirenex.galterio_log[ilog_Num].DTR, cls_mirenex.galterio_log[ilog_Num].RTS);
                                }
                            }
                            else
                            {
                                clsCAT_LOGGER.SUBMIT_CAT(this.Handle.ToString(), cls_mirenex.galterio_log[ilog_Num].CatRig, DateTime.UtcNow, NUMBER_THINGS.STR_TO_NUM(strGrabSpotFreq.Trim()), "", cls_mirenex.galterio_log[ilog_Num].catCommPort, cls_mirenex.galterio_log[ilog_Num].catBaud, cls_mirenex.galterio_log[ilog_Num].catStopbit, 0, cls_mirenex.galterio_log[ilog_Num].DTR, cls_mirenex.galterio_log[ilog_Num].RTS);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("DXBAND.mnuFreqToRig_Click(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Runs only when both range boxes are numbers. The contest list is rebuilt around the
        /// current contest so the selection survives. The timer is stopped, the list rebuilt, and
        /// the timer restarted with the current interval, so the next automatic refresh is a full
        /// period away.
        /// </summary>
        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                if (NUMBER_THINGS.IS_NUMBER(tMinFreq.Text) & NUMBER_THINGS.IS_NUMBER(tMaxFreq.Text))
                {
                    clsLogLookups.POPULATE_CONTEST_WITH_TITLE(cboContest, cls_BM_settings.THContest, 10000, true);
                    if (tmrRepop.Enabled == true)
                    {
                        tmrRepop.Stop();
                    }

                    REFRESH_LISTVIEW(NUMBER_THINGS.STR_TO_NUM(tMinFreq.Text), NUMBER_THINGS.STR_TO_NUM(tMaxFreq.Text), Convert.ToInt32(cboDec.Text), Convert.ToInt32(cboMins.Text), Convert.ToInt32(cboSpot.Text), Convert.ToInt32(cboContest.Text.Substring(0, cboContest.Text.IndexOf(":"))), Convert.ToInt32(cboFont.Text));
                    tmrRepop.Interval = Convert.ToInt32(cboRefresh.Text) * 1000;
                    tmrRepop.Start();
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Refreshes only while publish_data.blnRaise is set. It also picks up a changed refresh
        /// choice: for example, switching to 30 makes 30000 differ from 60000, so the timer is
        /// restarted at the new interval.
        /// </summary>
        private void tmrRepop_Tick(object sender, EventArgs e)
        {
            try
            {
                if (publish_data.blnRaise)
                {
                    REFRESH_LISTVIEW(NUMBER_THINGS.STR_TO_NUM(tMinFreq.Text), NUMBER_THINGS.STR_TO_NUM(tMaxFreq.Text), Convert.ToInt32(cboDec.Text), Convert.ToInt32(cboMins.Text), Convert.ToInt32(cboSpot.Text), Convert.ToInt32(cboContest.Text.Substring(0, cboContest.Text.IndexOf(":"))), Convert.ToInt32(cboFont.Text));
                    if (tmrRepop.Interval != Convert.ToInt32(cboRefresh.Text) * 1000)
                    {
                        tmrRepop.Stop();
                        tmrRepop.Interval = Convert.ToInt32(cboRefresh.Text) * 1000;
                        tmrRepop.Start();
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Stores the new contest id at once, so a later rebuild of the contest list in
        /// cmdRefresh_Click or cmdLog_Click keeps this selection.
        /// </summary>
        private void cboContest_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                cls_BM_settings.THContest = Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(cboContest.Text.Substring(0, cboContest.Text.IndexOf(":"))));
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Opens the band popup and passes this window's handle plus a screen position built from
        /// the form, splitter and contest box offsets, as strings.
        /// </summary>
        private void cmdBand_Click(object sender, EventArgs e)
        {
            try
            {
                var clsFORM_LOADERS = new FORM_LOADERS();
                clsFORM_LOADERS.BAND_POPUP(this.Handle, Convert.ToString(Top + Splitter1.Top + cboContest.Top), Convert.ToString(Left + Splitter1.Left + cboContest.Left));
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Acts only on events for this window's handle. The range boxes are set to the bounds of
        /// the band containing the reported frequency, then the Refresh logic runs. Each step goes
        /// through Invoke, so it runs on the UI thread whichever thread raised the event.
        /// </summary>
        private void data_pull_LOGGER_FREQ_FROM_CAT(double freq, string handle, bool oPoll)
        {
            try
            {
                if (handle == myhandle)
                {
                    string[] a_Farb = clsLogLookups.LOOKUP_LM_BAND(freq, "20m");
                    Invoke(new FORM_THINGS.enableupdate_textbox(clsFORM_THINGS.update_textbox), new object[] { tMinFreq, a_Farb[1] });
                    Invoke(new FORM_THINGS.enableupdate_textbox(clsFORM_THINGS.update_textbox), new object[] { tMaxFreq, a_Farb[2] });
                    Invoke(new EventHandler(cmdRefresh_Click), new object[] { null, EventArgs.Empty });
                }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("log.data_pull_LOGGER_FREQ_FROM_CAT(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Closing runs frmLogDxBandMap_FormClosing, which saves the settings and releases the
        /// timer and event subscription.
        /// </summary>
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
        /// Rebuilds the contest list first, so POPULATE_HOME can find and select the last QSO's
        /// contest. The range boxes are reset from the last QSO, but the list itself changes only
        /// on the next refresh or timer tick.
        /// </summary>
        private void cmdLog_Click(object sender, EventArgs e)
        {
            try
            {
                clsLogLookups.POPULATE_CONTEST_WITH_TITLE(cboContest, cls_BM_settings.THContest, 10000, true);
                POPULATE_HOME();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Needs a captured call, a positive frequency and blnRaise. It raises the log event first,
        /// then sets the rig by the same route as mnuFreqToRig_Click when this logger's CAT flag is
        /// on.
        /// </summary>
        private void mnuLogRig_Click(object sender, EventArgs e)
        {
            try
            {
                if (strGrabSpotCall.Length > 0 & NUMBER_THINGS.STR_TO_NUM(strGrabSpotFreq.Trim()) > 0.0d && publish_data.blnRaise)
                {
                    publish_data.Raise_LOGGER_CALL_FREQ_FROM_BANDMAP(strGrabSpotCall, NUMBER_THINGS.STR_TO_NUM(strGrabSpotFreq), logger_Number);
                    if (cls_mirenex.galterio_log[ilog_Num].catFT847)
                    {
                        if (USER_THINGS.GetUserDetail.mono_linux == false)
                        {
                            if (cls_mirenex.galterio_log[ilog_Num].OMNI == true)
                            {
                                var Omni_Rig = new cls_omni(logger_Number, this.Handle.ToString());
                                Omni_Rig.SET_RIG_FREQ(NUMBER_THINGS.STR_TO_NUM(strGrabSpotFreq.Trim()));
                            }
                            else
                            {
                                clsCAT_LOGGER.SUBMIT_CAT(this.Handle.ToString(), cls_mirenex.galterio_log[ilog_Num].CatRig, DateTime.UtcNow, NUMBER_THINGS.STR_TO_NUM(strGrabSpotFreq.Trim()), "", cls_mirenex.galterio_log[ilog_Num].catCommPort, cls_mirenex.galterio_log[ilog_Num].catBaud, cls_mirenex.galterio_log[ilog_Num].catStopbit, 0, cls_mirenex.galterio_log[ilog_Num].DTR, cls_mirenex.galterio_log[ilog_Num].RTS);
                            }
                        }
                        else
                        {
                            clsCAT_LOGGER.SUBMIT_CAT(this.Handle.ToString(), cls_mirenex.galterio_log[ilog_Num].CatRig, DateTime.UtcNow, NUMBER_THINGS.STR_TO_NUM(strGrabSpotFreq.Trim()), "", cls_mirenex.galterio_log[ilog_Num].catCommPort, cls_mirenex.galterio_log[ilog_Num].catBaud, cls_mirenex.galterio_log[ilog_Num].catStopbit, 0, cls_mirenex.galterio_log[ilog_Num].DTR, cls_mirenex.galterio_log[ilog_Num].RTS);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// FindString matches a prefix, so "1: " selects entry 1 without matching entries such as
        /// "10: " or "12: ".
        /// </summary>
        private void lblCtest_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // set to 1 to avoid any contests on dblick
                if (cboContest.FindString("1: ") > -1)
                    cboContest.Text = cboContest.Items[cboContest.FindString("1: ")].ToString();
            }
            catch
            {
            }
        }
    }
}
