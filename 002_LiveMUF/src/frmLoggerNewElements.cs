/*
 * Watches incoming DX cluster spots and lists those that would give the chosen logbook a new
 * locator or a new DXCC. Spots arrive through publish_data.LOGGER_DXC_EYE and are checked against
 * the ticked bands. Those that pass are queued on the UI thread. Every two seconds a background
 * thread drains the queue, runs the log lookups for both the spotted call and the spotter, and
 * builds rows in a staging table. These rows are marshalled back to the UI thread, appended to the
 * grid's table, and trimmed to the chosen row count. Settings live in clsDX_EYE_SETTINGS and
 * persist in dxc_eye.dat; blnLoad stops control events from writing to them while the form fills
 * or closes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Live_MUF
{
    public class frmLoggerNewElements : System.Windows.Forms.Form
    {
        ADO_SQL_STRING clsADO_SQL_STRING = new ADO_SQL_STRING();
        FORM_THINGS clsFORM_THINGS = new FORM_THINGS();
        cls_LogLookups clsLogLookups = new cls_LogLookups();
        ERROR_THINGS clsERR = new ERROR_THINGS();
        FILE_THINGS clsFILE_THINGS = new FILE_THINGS();
        clsLiveMufCalcs clsMUF_CALCS = new clsLiveMufCalcs();
        Filters_And_Prop clsFilters_And_Prop = new Filters_And_Prop();
        CALL_LOCS clsCALL_LOCS = new CALL_LOCS();

        private IntPtr LoggerHandle = IntPtr.Zero;
        /// <summary>
        /// Two-digit logbook number such as "01". Convert.ToInt32 turns it into the index into
        /// cls_mirenex.galterio_log, and it is also passed to every publish_data raise. It is set
        /// from the settings on load and from cboLoggerNumber afterwards.
        /// </summary>
        private string logger_Number = "";


        /// <summary>
        /// Holds the values every filter reads: the band string, row count, logger number and the
        /// three tick options. LOAD_SETTINGS overwrites these constructor defaults when dxc_eye.dat
        /// exists, and SAVE_SETTINGS writes them back on close.
        /// </summary>
        EYE_PROCESS.DX_EYE_SETTINGS clsDX_EYE_SETTINGS = new EYE_PROCESS.DX_EYE_SETTINGS("", 20, "01", false, false, false);
        /// <summary>
        /// Set to true while the form loads and closes. Every control handler checks it, so setting
        /// controls from code does not feed values back into clsDX_EYE_SETTINGS.
        /// </summary>
        private bool blnLoad = true;

        /// <summary>
        /// Staging table that only the worker thread fills. It is cleared at the start of each
        /// batch and then handed to DATAGRID_RESUME, which copies its rows into the grid's own
        /// table.
        /// </summary>
        private DataTable tblUpdateTable;

        DXCC_ETC clsDXCC_ETC = new DXCC_ETC();
        /// <summary>
        /// Non-generic queue of EYE_PROCESS objects shared by two threads. ENQUEUE_DX adds items on
        /// the UI thread and PROCESS_INCOMING removes them on the worker thread, each under
        /// queIncoming.SyncRoot.
        /// </summary>
        private Queue queIncoming = new Queue();
        /// <summary>
        /// Comma-wrapped band list such as ",20m,15m,", built by LOAD_SETTINGS.
        /// data_pull_LOGGER_DXC_EYE uses a local of the same name and reads
        /// clsDX_EYE_SETTINGS.strBands directly.
        /// </summary>
        private string strBandList = "";
        /// <summary>
        /// The four pass fields below hold the last grid row entered. strCallPass1 and strLocPass1
        /// come from the Call and Loc columns, and the *2 fields come from Spotter and Loc2. The
        /// context menu handlers send these values on.
        /// </summary>
        private string strCallPass1 = "";
        private string strCallPass2 = "";
        private string strLocPass1 = "";
        private string strLocPass2 = "";
        /// <summary>
        /// Marker written into a DXCC column in place of "YES" when the all-time lookup also
        /// answers "YES". The filters in PROCESS_INCOMING compare against this field, so both sides
        /// must use the same value.
        /// </summary>
        private string strAllTimeNewDxcc = "!!!";
        /// <summary>
        /// The single worker thread. START_INCOMING only replaces it once the previous run has
        /// ended, so batches never overlap.
        /// </summary>
        private Thread thrIncoming;
        /// <summary>
        /// Counts MEM_MANAGE calls. It starts at 1 and a flush happens when it passes 300, so the
        /// first flush comes on the 300th timer start. After that the counter restarts from 0, so
        /// later flushes come every 301 starts, about ten minutes at the two-second interval.
        /// </summary>
        private int intMemManage = 1;

        private double dblFreqPass = 0.0;

        /// <summary>
        /// The cutoff row used by DATAGRID_RESUME when trimming. Rows at or before this time are
        /// deleted unless their spotter equals delete_call.
        /// </summary>
        private DateTime delete_date;
        private string delete_call;

        private object objGridData = new object();

        /// <summary>
        /// Delegate type used to invoke DATAGRID_RESUME on the UI thread, with the staging table as
        /// its argument.
        /// </summary>
        private delegate void enableupdate_DATAGRID_RESUME(DataTable dt);

        /// <summary>
        /// Delegate type used to invoke ENQUEUE_DX on the UI thread from the spot event.
        /// </summary>
        private delegate void enableupdate_ENQUEUE_DX(EYE_PROCESS ep);
        /// <summary>
        /// True from DATAGRID_SUSPEND until DATAGRID_RESUME finishes. While it is set,
        /// grid_eye_CellEnter does not cache row values and the Clear button does nothing.
        /// </summary>
        private bool blnGridUpdate;
        /// <summary>
        /// While true, tmrIncoming_Tick starts no worker. Spots keep being queued and are processed
        /// together once the pause ends.
        /// </summary>
        private bool blnGridPause = false;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox cboNumberSpot;
        private System.Windows.Forms.CheckedListBox chkBandList;
        private System.Windows.Forms.ComboBox cboLoggerNumber;
        private System.Windows.Forms.ToolTip frmTelConToolTips;
        private System.Windows.Forms.ContextMenuStrip ctxQso;
        private System.Windows.Forms.ToolStripMenuItem mnuPassToLog;
        private System.Windows.Forms.Timer tmrChanges;
        private System.Windows.Forms.Timer tmrIncoming;
        private System.Windows.Forms.ToolStripMenuItem mnuPassSpotterToLog;
        private System.Windows.Forms.DataGridView grid_eye;
        private System.Windows.Forms.CheckBox ignore_spotter;
        private System.Windows.Forms.Button cmdPause;
        private System.Windows.Forms.CheckBox ignore_HF_LOCS;
        private System.Windows.Forms.ToolStripMenuItem mnuPassFreqToRig;
        private System.Windows.Forms.ToolStripMenuItem mnuDxccLookup1;
        private System.Windows.Forms.ToolStripMenuItem mnuDxccLookup2;
        private System.Windows.Forms.ToolStripSeparator mnuSep1;
        private System.Windows.Forms.CheckBox HF_Only_All_time_Dxcc;

        /// <summary>
        /// The Load, FormClosing and Activated handlers are attached before the controls are built.
        /// Handlers for the controls themselves are attached inside InitializeComponent.
        /// </summary>
        public frmLoggerNewElements()
        {
            Load += new System.EventHandler(frmLoggerNewElements_Load);
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(frmLoggerNewElements_FormClosing);
            Activated += new System.EventHandler(frmLoggerNewElements_Activated);
            InitializeComponent();
        }
        /// <summary>
        /// Disposes the designer container, which owns the timers, tooltip and context menu. The
        /// base form is disposed in finally, so it still runs if that throws.
        /// </summary>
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
        /// Builds the layout: a top panel with the band list, combo boxes, tick boxes and buttons,
        /// a splitter, and the read-only grid filling the rest. Handlers for the list, combos,
        /// timers, grid, menu items and tick boxes are attached only after the property setup, so
        /// setting those properties above raises none of them. tmrChanges (1 s) and tmrIncoming (2
        /// s) are created disabled here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Panel pnlTop;
            System.Windows.Forms.Label Label3;
            System.Windows.Forms.Button cmdExit;
            System.Windows.Forms.Button cmdRefresh;
            System.Windows.Forms.Label Label2;
            System.Windows.Forms.Label Label1;
            System.Windows.Forms.Splitter Splitter1;
            System.Windows.Forms.Panel pnlBottom;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.ToolStripMenuItem mnuSearchCopy;
            System.Windows.Forms.ToolStripMenuItem mnuCopyWithHeads;
            System.Windows.Forms.ToolStripSeparator mnuSep2;
            System.Windows.Forms.ToolStripSeparator mnuSep3;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLoggerNewElements));
            this.HF_Only_All_time_Dxcc = new System.Windows.Forms.CheckBox();
            this.ignore_HF_LOCS = new System.Windows.Forms.CheckBox();
            this.cmdPause = new System.Windows.Forms.Button();
            this.ignore_spotter = new System.Windows.Forms.CheckBox();
            this.cboLoggerNumber = new System.Windows.Forms.ComboBox();
            this.cboNumberSpot = new System.Windows.Forms.ComboBox();
            this.chkBandList = new System.Windows.Forms.CheckedListBox();
            this.grid_eye = new System.Windows.Forms.DataGridView();
            this.ctxQso = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuPassToLog = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPassSpotterToLog = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPassFreqToRig = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuDxccLookup1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDxccLookup2 = new System.Windows.Forms.ToolStripMenuItem();
            this.frmTelConToolTips = new System.Windows.Forms.ToolTip(this.components);
            this.tmrChanges = new System.Windows.Forms.Timer(this.components);
            this.tmrIncoming = new System.Windows.Forms.Timer(this.components);
            pnlTop = new System.Windows.Forms.Panel();
            Label3 = new System.Windows.Forms.Label();
            cmdExit = new System.Windows.Forms.Button();
            cmdRefresh = new System.Windows.Forms.Button();
            Label2 = new System.Windows.Forms.Label();
            Label1 = new System.Windows.Forms.Label();
            Splitter1 = new System.Windows.Forms.Splitter();
            pnlBottom = new System.Windows.Forms.Panel();
            mnuSearchCopy = new System.Windows.Forms.ToolStripMenuItem();
            mnuCopyWithHeads = new System.Windows.Forms.ToolStripMenuItem();
            mnuSep2 = new System.Windows.Forms.ToolStripSeparator();
            mnuSep3 = new System.Windows.Forms.ToolStripSeparator();
            pnlTop.SuspendLayout();
            pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid_eye)).BeginInit();
            this.ctxQso.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            pnlTop.AutoScroll = true;
            pnlTop.Controls.Add(this.HF_Only_All_time_Dxcc);
            pnlTop.Controls.Add(this.ignore_HF_LOCS);
            pnlTop.Controls.Add(this.cmdPause);
            pnlTop.Controls.Add(this.ignore_spotter);
            pnlTop.Controls.Add(Label3);
            pnlTop.Controls.Add(this.cboLoggerNumber);
            pnlTop.Controls.Add(cmdExit);
            pnlTop.Controls.Add(cmdRefresh);
            pnlTop.Controls.Add(Label2);
            pnlTop.Controls.Add(Label1);
            pnlTop.Controls.Add(this.cboNumberSpot);
            pnlTop.Controls.Add(this.chkBandList);
            pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            pnlTop.Location = new System.Drawing.Point(0, 0);
            pnlTop.Name = "pnlTop";
            pnlTop.Size = new System.Drawing.Size(342, 83);
            pnlTop.TabIndex = 0;
            // 
            // HF_Only_All_time_Dxcc
            // 
            this.HF_Only_All_time_Dxcc.Location = new System.Drawing.Point(226, 41);
            this.HF_Only_All_time_Dxcc.Name = "HF_Only_All_time_Dxcc";
            this.HF_Only_All_time_Dxcc.Size = new System.Drawing.Size(115, 17);
            this.HF_Only_All_time_Dxcc.TabIndex = 10;
            this.HF_Only_All_time_Dxcc.Text = "Only atn DXCC?";
            this.frmTelConToolTips.SetToolTip(this.HF_Only_All_time_Dxcc, "Tick if only all time new DXCCs on HF is required");
            this.HF_Only_All_time_Dxcc.UseVisualStyleBackColor = true;
            // 
            // ignore_HF_LOCS
            // 
            this.ignore_HF_LOCS.Location = new System.Drawing.Point(124, 41);
            this.ignore_HF_LOCS.Name = "ignore_HF_LOCS";
            this.ignore_HF_LOCS.Size = new System.Drawing.Size(103, 17);
            this.ignore_HF_LOCS.TabIndex = 6;
            this.ignore_HF_LOCS.Text = "Ignore HF locs?";
            this.frmTelConToolTips.SetToolTip(this.ignore_HF_LOCS, "Tick to ignore new Locators on HF spots");
            this.ignore_HF_LOCS.UseVisualStyleBackColor = true;
            // 
            // cmdPause
            // 
            this.cmdPause.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdPause.Location = new System.Drawing.Point(124, 59);
            this.cmdPause.Name = "cmdPause";
            this.cmdPause.Size = new System.Drawing.Size(73, 22);
            this.cmdPause.TabIndex = 7;
            this.cmdPause.Text = "Pause";
            this.cmdPause.UseVisualStyleBackColor = true;
            // 
            // ignore_spotter
            // 
            this.ignore_spotter.Location = new System.Drawing.Point(269, 8);
            this.ignore_spotter.Name = "ignore_spotter";
            this.ignore_spotter.Size = new System.Drawing.Size(69, 30);
            this.ignore_spotter.TabIndex = 5;
            this.ignore_spotter.Text = "Ignore Spotter?";
            this.frmTelConToolTips.SetToolTip(this.ignore_spotter, "Tick to ignore new DXCC / Locator from the spotter detail");
            this.ignore_spotter.UseVisualStyleBackColor = true;
            // 
            // Label3
            // 
            Label3.Location = new System.Drawing.Point(198, 3);
            Label3.Name = "Label3";
            Label3.Size = new System.Drawing.Size(72, 13);
            Label3.TabIndex = 3;
            Label3.Text = "Data log No?";
            Label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.frmTelConToolTips.SetToolTip(Label3, "On right click event which logger will be passed the callisign");
            // 
            // cboLoggerNumber
            // 
            this.cboLoggerNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLoggerNumber.FormattingEnabled = true;
            this.cboLoggerNumber.Location = new System.Drawing.Point(191, 17);
            this.cboLoggerNumber.Name = "cboLoggerNumber";
            this.cboLoggerNumber.Size = new System.Drawing.Size(74, 21);
            this.cboLoggerNumber.TabIndex = 4;
            this.frmTelConToolTips.SetToolTip(this.cboLoggerNumber, "On right click event which logger will be passed the callisign");
            // 
            // cmdExit
            // 
            cmdExit.Location = new System.Drawing.Point(286, 59);
            cmdExit.Name = "cmdExit";
            cmdExit.Size = new System.Drawing.Size(48, 22);
            cmdExit.TabIndex = 9;
            cmdExit.Text = "E&xit";
            cmdExit.UseVisualStyleBackColor = true;
            cmdExit.Click += new System.EventHandler(this.cmdExit_Click);
            // 
            // cmdRefresh
            // 
            cmdRefresh.Location = new System.Drawing.Point(205, 59);
            cmdRefresh.Name = "cmdRefresh";
            cmdRefresh.Size = new System.Drawing.Size(71, 22);
            cmdRefresh.TabIndex = 8;
            cmdRefresh.Text = "C&lear";
            cmdRefresh.UseVisualStyleBackColor = true;
            cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
            // 
            // Label2
            // 
            Label2.Location = new System.Drawing.Point(3, 3);
            Label2.Name = "Label2";
            Label2.Size = new System.Drawing.Size(116, 13);
            Label2.TabIndex = 3;
            Label2.Text = "Select watch bands";
            Label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // Label1
            // 
            Label1.Location = new System.Drawing.Point(118, 3);
            Label1.Name = "Label1";
            Label1.Size = new System.Drawing.Size(87, 13);
            Label1.TabIndex = 1;
            Label1.Text = "Number in list?";
            Label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.frmTelConToolTips.SetToolTip(Label1, "Number to display below");
            // 
            // cboNumberSpot
            // 
            this.cboNumberSpot.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNumberSpot.FormattingEnabled = true;
            this.cboNumberSpot.Location = new System.Drawing.Point(124, 17);
            this.cboNumberSpot.Name = "cboNumberSpot";
            this.cboNumberSpot.Size = new System.Drawing.Size(61, 21);
            this.cboNumberSpot.TabIndex = 2;
            this.frmTelConToolTips.SetToolTip(this.cboNumberSpot, "Number to display below");
            // 
            // chkBandList
            // 
            this.chkBandList.CheckOnClick = true;
            this.chkBandList.FormattingEnabled = true;
            this.chkBandList.Location = new System.Drawing.Point(3, 17);
            this.chkBandList.Name = "chkBandList";
            this.chkBandList.ScrollAlwaysVisible = true;
            this.chkBandList.Size = new System.Drawing.Size(115, 64);
            this.chkBandList.TabIndex = 0;
            // 
            // Splitter1
            // 
            Splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            Splitter1.Location = new System.Drawing.Point(0, 83);
            Splitter1.Name = "Splitter1";
            Splitter1.Size = new System.Drawing.Size(342, 3);
            Splitter1.TabIndex = 2;
            Splitter1.TabStop = false;
            // 
            // pnlBottom
            // 
            pnlBottom.Controls.Add(this.grid_eye);
            pnlBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlBottom.Location = new System.Drawing.Point(0, 86);
            pnlBottom.Name = "pnlBottom";
            pnlBottom.Size = new System.Drawing.Size(342, 184);
            pnlBottom.TabIndex = 3;
            // 
            // grid_eye
            // 
            this.grid_eye.AllowUserToAddRows = false;
            this.grid_eye.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            this.grid_eye.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.grid_eye.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grid_eye.DefaultCellStyle = dataGridViewCellStyle2;
            this.grid_eye.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid_eye.Location = new System.Drawing.Point(0, 0);
            this.grid_eye.Name = "grid_eye";
            this.grid_eye.ReadOnly = true;
            this.grid_eye.RowHeadersWidth = 15;
            this.grid_eye.Size = new System.Drawing.Size(342, 184);
            this.grid_eye.TabIndex = 7;
            this.grid_eye.TabStop = false;
            // 
            // mnuSearchCopy
            // 
            mnuSearchCopy.Name = "mnuSearchCopy";
            mnuSearchCopy.Size = new System.Drawing.Size(188, 22);
            mnuSearchCopy.Text = "copy";
            mnuSearchCopy.Click += new System.EventHandler(this.mnuSearchCopy_Click);
            // 
            // mnuCopyWithHeads
            // 
            mnuCopyWithHeads.Name = "mnuCopyWithHeads";
            mnuCopyWithHeads.Size = new System.Drawing.Size(188, 22);
            mnuCopyWithHeads.Text = "copy (with headers)";
            mnuCopyWithHeads.Click += new System.EventHandler(this.mnuCopyWithHeads_Click);
            // 
            // mnuSep2
            // 
            mnuSep2.Name = "mnuSep2";
            mnuSep2.Size = new System.Drawing.Size(185, 6);
            // 
            // mnuSep3
            // 
            mnuSep3.Name = "mnuSep3";
            mnuSep3.Size = new System.Drawing.Size(185, 6);
            // 
            // ctxQso
            // 
            this.ctxQso.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPassToLog,
            this.mnuPassSpotterToLog,
            mnuSep2,
            this.mnuPassFreqToRig,
            mnuSep3,
            mnuSearchCopy,
            mnuCopyWithHeads,
            this.mnuSep1,
            this.mnuDxccLookup1,
            this.mnuDxccLookup2});
            this.ctxQso.Name = "ctxQso";
            this.ctxQso.ShowImageMargin = false;
            this.ctxQso.Size = new System.Drawing.Size(189, 176);
            // 
            // mnuPassToLog
            // 
            this.mnuPassToLog.Name = "mnuPassToLog";
            this.mnuPassToLog.Size = new System.Drawing.Size(188, 22);
            this.mnuPassToLog.Text = "Pass callsign / Freq to log?";
            // 
            // mnuPassSpotterToLog
            // 
            this.mnuPassSpotterToLog.Name = "mnuPassSpotterToLog";
            this.mnuPassSpotterToLog.Size = new System.Drawing.Size(188, 22);
            this.mnuPassSpotterToLog.Text = "Pass spotter / freq to log";
            // 
            // mnuPassFreqToRig
            // 
            this.mnuPassFreqToRig.Name = "mnuPassFreqToRig";
            this.mnuPassFreqToRig.Size = new System.Drawing.Size(188, 22);
            this.mnuPassFreqToRig.Text = "Pass freq to rig?";
            // 
            // mnuSep1
            // 
            this.mnuSep1.Name = "mnuSep1";
            this.mnuSep1.Size = new System.Drawing.Size(185, 6);
            this.mnuSep1.Visible = false;
            // 
            // mnuDxccLookup1
            // 
            this.mnuDxccLookup1.Name = "mnuDxccLookup1";
            this.mnuDxccLookup1.Size = new System.Drawing.Size(188, 22);
            this.mnuDxccLookup1.Text = "?";
            this.mnuDxccLookup1.Visible = false;
            // 
            // mnuDxccLookup2
            // 
            this.mnuDxccLookup2.Name = "mnuDxccLookup2";
            this.mnuDxccLookup2.Size = new System.Drawing.Size(188, 22);
            this.mnuDxccLookup2.Text = "?";
            this.mnuDxccLookup2.Visible = false;
            // 
            // frmTelConToolTips
            // 
            this.frmTelConToolTips.AutoPopDelay = 3000;
            this.frmTelConToolTips.InitialDelay = 500;
            this.frmTelConToolTips.ReshowDelay = 100;
            // 
            // tmrChanges
            // 
            this.tmrChanges.Interval = 1000;
            // 
            // tmrIncoming
            // 
            this.tmrIncoming.Interval = 2000;
            // 
            // frmLoggerNewElements
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(342, 270);
            this.Controls.Add(pnlBottom);
            this.Controls.Add(Splitter1);
            this.Controls.Add(pnlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmLoggerNewElements";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Logger DXC Spot Watcher";
            pnlTop.ResumeLayout(false);
            pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid_eye)).EndInit();
            this.ctxQso.ResumeLayout(false);
            this.chkBandList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chkBandList_ItemCheck);
            this.cboNumberSpot.SelectedIndexChanged += new System.EventHandler(this.cboNumberSpot_SelectedIndexChanged);
            this.cboLoggerNumber.SelectedIndexChanged += new System.EventHandler(this.cboLoggerNumber_SelectedIndexChanged);
            this.tmrChanges.Tick += new System.EventHandler(this.tmrChanges_Tick);
            this.tmrIncoming.Tick += new System.EventHandler(this.tmrIncoming_Tick);
            this.mnuPassToLog.Click += new System.EventHandler(this.mnuPassToLog_Click);
            this.grid_eye.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.grid_eye_CellMouseDoubleClick);
            this.grid_eye.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_eye_CellEnter);
            this.mnuPassSpotterToLog.Click += new System.EventHandler(this.mnuPassSpotterToLog_Click);
            this.mnuPassFreqToRig.Click += new System.EventHandler(this.mnuPassFreqToRig_Click);
            this.ctxQso.Opening += new System.ComponentModel.CancelEventHandler(this.ctxQso_Opening);
            this.ignore_spotter.CheckedChanged += new System.EventHandler(this.ignore_spotter_CheckedChanged);
            this.cmdPause.Click += new System.EventHandler(this.cmdPause_Click);
            this.ignore_HF_LOCS.CheckedChanged += new System.EventHandler(this.ignore_HF_LOCS_CheckedChanged);
            this.HF_Only_All_time_Dxcc.CheckedChanged += new System.EventHandler(this.HF_Only_All_time_Dxcc_CheckedChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        /// <summary>
        /// Builds the twelve-column schema shared by the staging table and the grid's table.
        /// DATAGRID_RESUME copies column by column and grid_eye_CellEnter reads cells by name, so a
        /// renamed column must change in all three places. If building fails, an empty table with
        /// no columns is returned.
        /// </summary>
        private DataTable CREATEDATATABLE()
        {
            try
            {
                DataTable dt = new DataTable("tblDxEye");
                dt.Columns.Add("Bnd", Type.GetType("System.String"));
                dt.Columns.Add("Call", Type.GetType("System.String"));
                dt.Columns.Add("Loc", Type.GetType("System.String"));
                dt.Columns.Add("new1", Type.GetType("System.String"));
                dt.Columns.Add("DXCC", Type.GetType("System.String"));
                dt.Columns.Add("Spotter", Type.GetType("System.String"));
                dt.Columns.Add("Loc2", Type.GetType("System.String"));
                dt.Columns.Add("new2", Type.GetType("System.String"));
                dt.Columns.Add("DXCC2", Type.GetType("System.String"));
                dt.Columns.Add("freq", Type.GetType("System.Double"));
                dt.Columns.Add("DX_Date", Type.GetType("System.DateTime"));
                dt.Columns.Add("spotinfo", Type.GetType("System.String"));
                return dt;
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("frmLoggerNewElements.CREATE_DATATABLE(" + ex.ToString() + ")");
                return new DataTable("tblDxEye");
            }
        }
        /// <summary>
        /// Called on every worker start. Each time the counter passes 300 it resets to 0 and asks
        /// MemoryManagement to flush. Any exception is swallowed so a failed flush never stops spot
        /// processing.
        /// </summary>
        private void MEM_MANAGE()
        {
            try
            {
                intMemManage += 1;
                if (intMemManage > 300)
                {
                    intMemManage = 0;
                    MemoryManagement m = new MemoryManagement();
                    m.FlushMemory(0);
                }
            }

            catch
            {
            }
        }
        /// <summary>
        /// Binds dt as the grid's data source, which replaces any earlier table and its rows, then
        /// sorts by DX_Date descending. It is used both for the first bind on load and by the Clear
        /// button with a new empty table.
        /// </summary>
        private void REFRESH_GRID(DataTable dt)
        {
            try
            {
                DataGridView dgv = this.grid_eye;
                dgv.AutoGenerateColumns = true;
                // Automatic sizing is switched off only if it is on. This leaves the column widths
                // that LOAD_SETTINGS restores.
                if (!(grid_eye.AutoSizeColumnsMode == DataGridViewAutoSizeColumnsMode.None))
                {
                    dgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
                    dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                }
                dgv.AllowUserToResizeColumns = true;
                dgv.AllowUserToResizeRows = true;
                dgv.DataSource = dt;
                dgv.BorderStyle = BorderStyle.Fixed3D;
                dgv.EditMode = DataGridViewEditMode.EditOnEnter;
                dgv.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithAutoHeaderText;
                // Sorting the bound data by date puts the newest spot at the top. DATAGRID_RESUME
                // relies on this when it scrolls to row 0.
                dgv.Sort(grid_eye.Columns["DX_Date"], ListSortDirection.Descending);
            }

            catch (Exception ex)
            {
                clsERR.ERR_HND("frmLoggerNewElements.REFRESH_GRID(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Tells the tabbed-form manager that this window, keyed by its handle text, is now
        /// focused.
        /// </summary>
        private void frmLoggerNewElements_Activated(object sender, System.EventArgs e)
        {
            try
            {
                clsFORM_THINGS.FOCUS_TABBED_FORM(this.Handle.ToString());
            }

            catch (Exception ex)
            {
                clsERR.ERR_HND("frmLoggerNewElements.frmLoggerNewElements_Activated(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Closing must undo what Load set up: the tab entry, the saved position and the event
        /// subscription.
        /// </summary>
        private void frmLoggerNewElements_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            try
            {
                // Raising blnLoad first means any control events raised during teardown cannot
                // change the settings about to be saved.
                this.blnLoad = true;
                SAVE_SETTINGS();
                clsFORM_THINGS.REMOVE_TABBED_FORM(this.Handle.ToString());
                clsFORM_THINGS.Form_position_On_Close(this, "", false);
                // Unsubscribing stops further spots from calling Invoke on a form that is going
                // away.
                publish_data.LOGGER_DXC_EYE -= data_pull_LOGGER_DXC_EYE;
            }

            catch (Exception ex)
            {
                clsERR.ERR_HND("frmLoggerNewElements.FormClosing_pnlInfo(" + ex.ToString() + ")");
            }
        }
        /// <summary>
        /// Subscribes to the spot event. The matching unsubscribe is in
        /// frmLoggerNewElements_FormClosing.
        /// </summary>
        private void my_form_handlers()
        {
            publish_data.LOGGER_DXC_EYE += data_pull_LOGGER_DXC_EYE;
        }
        /// <summary>
        /// The order matters here. The combo and band lists are filled before LOAD_SETTINGS so
        /// saved values can match existing items. blnLoad is cleared only after that, and the
        /// incoming timer is enabled last.
        /// </summary>
        private void frmLoggerNewElements_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Spots can arrive from this point on. They are only queued until tmrIncoming
                // starts the worker at the end of this method.
                this.my_form_handlers();


                this.blnLoad = true;
                clsFORM_THINGS.Form_position_On_Open(this, "", false);

                this.logger_Number = "01";
                this.LoggerHandle = this.Handle;
                clsFORM_THINGS.ADD_TABBED_FORM(this.Handle.ToString(), "DX Eye");
                // Two separate tables are created: one for worker staging and one bound to the
                // grid.
                this.tblUpdateTable = this.CREATEDATATABLE();
                this.REFRESH_GRID(this.CREATEDATATABLE());
                // Fills row counts 1 to 20 and logger numbers "01" to "20". The logger numbers are
                // zero-padded below 10, so n = 7 gives "07", matching the saved logger_number
                // format.
                int n = 0;
                n = 1;
                while (n <= 20)
                {
                    this.cboNumberSpot.Items.Add(n.ToString());
                    if (n < 10)
                    {
                        this.cboLoggerNumber.Items.Add("0" + n);
                    }
                    else
                    {
                        this.cboLoggerNumber.Items.Add(n.ToString());
                    }
                    n = n + 1;
                }
                // Adds row counts from 30 to 2000 in steps of 10, so the list reads 1–20 then 30,
                // 40, … 2000.
                n = 30;
                while (n <= 2000)
                {
                    this.cboNumberSpot.Items.Add(n.ToString());
                    n = n + 10;
                }
                // Shows the constructor defaults first. LOAD_SETTINGS replaces them if dxc_eye.dat
                // exists.
                this.cboNumberSpot.Text = this.clsDX_EYE_SETTINGS.row_count.ToString();
                this.cboLoggerNumber.Text = this.clsDX_EYE_SETTINGS.logger_number;
                string[] bands = clsFilters_And_Prop.ARRAY_BANDS();
                n = 0;
                while (n <= bands.GetUpperBound(0))
                {
                    this.chkBandList.Items.Add(bands[n]);
                    n = n + 1;
                }
                // Band entry "?". When it is ticked, data_pull_LOGGER_DXC_EYE tags each spot with
                // "?", and PROCESS_INCOMING then keeps spots whose frequency has no band
                // description.
                this.chkBandList.Items.Add("?");

                this.LOAD_SETTINGS();
                // Copies the loaded logger number so the lookups and menu actions use the saved
                // logbook.
                this.logger_Number = this.clsDX_EYE_SETTINGS.logger_number;
                this.blnLoad = false;
                this.tmrIncoming.Enabled = true;
            }

            catch (Exception ex)
            {
                clsERR.ERR_HND("frmLoggerNewElements.Load(" + ex.ToString() + ")");
            }
        }
        /// <summary>
        /// Reads dxc_eye.dat as six lines in the same order SAVE_SETTINGS writes them: bands, row
        /// count, logger number, then the three tick options. It then applies them to the controls
        /// and ticks the saved bands. Grid column widths are restored even if the file does not
        /// exist.
        /// </summary>
        private void LOAD_SETTINGS()
        {
            try
            {
                StreamReader r;
                if (System.IO.File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "dxc_eye.dat"))
                {
                    r = new StreamReader(System.IO.File.OpenRead(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "dxc_eye.dat"), Encoding.Default);
                    r.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
                    // A bad or short file is absorbed here. Fields read before the failure keep
                    // their new values and the rest keep their defaults. A missing line makes
                    // Convert.ToInt32 give 0 and Convert.ToBoolean give false.
                    try
                    {
                        this.clsDX_EYE_SETTINGS.strBands = System.Convert.ToString(r.ReadLine()).Trim();
                        this.clsDX_EYE_SETTINGS.row_count = System.Convert.ToInt32(r.ReadLine());
                        this.clsDX_EYE_SETTINGS.logger_number = System.Convert.ToString(r.ReadLine()).Trim();
                        this.clsDX_EYE_SETTINGS.ignore_spotter = System.Convert.ToBoolean(r.ReadLine());
                        this.clsDX_EYE_SETTINGS.ignore_HF_LOCS = System.Convert.ToBoolean(r.ReadLine());
                        this.clsDX_EYE_SETTINGS.HF_Only_All_time_Dxcc = System.Convert.ToBoolean(r.ReadLine());
                    }
                    catch
                    {
                    }

                    r.Close();
                    r = null;
                    this.cboNumberSpot.Text = this.clsDX_EYE_SETTINGS.row_count.ToString();
                    this.cboLoggerNumber.Text = this.clsDX_EYE_SETTINGS.logger_number;


                    this.ignore_spotter.Checked = this.clsDX_EYE_SETTINGS.ignore_spotter;
                    this.ignore_HF_LOCS.Checked = this.clsDX_EYE_SETTINGS.ignore_HF_LOCS;
                    this.HF_Only_All_time_Dxcc.Checked = this.clsDX_EYE_SETTINGS.HF_Only_All_time_Dxcc;
                    // The band string carries a trailing comma, so "20m,15m," splits into "20m",
                    // "15m" and "", and the empty part is skipped. The result is strBandList
                    // ",20m,15m," with those two items ticked. blnLoad is still true, so
                    // SetItemChecked does not start tmrChanges.
                    string[] a = this.clsDX_EYE_SETTINGS.strBands.Split(System.Convert.ToChar(","));
                    int n = 0;
                    this.strBandList = ",";
                    n = 0;
                    while (n <= a.GetUpperBound(0))
                    {
                        if (a[n] != null)
                        {
                            if (a[n].Length > 0)
                            {
                                this.strBandList = this.strBandList + a[n] + ",";
                                int n2 = 0;
                                n2 = 0;
                                while (n2 <= this.chkBandList.Items.Count - 1)
                                {
                                    if ((this.chkBandList.Items[n2].ToString()) == a[n])
                                    {
                                        this.chkBandList.SetItemChecked(n2, true); ;
                                    }
                                    n2 = n2 + 1;
                                }
                            }
                        }
                        n = n + 1;
                    }
                }
                // Loads column widths from dxc_eye_grid.dat regardless of whether the settings
                // file was found.
                clsFORM_THINGS.DATA_GRID_LOAD_COLUMN_SIZE(this.grid_eye, FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "dxc_eye_grid.dat");
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("frmLoggerNewElements.LOAD_SETTINGS(" + ex.ToString() + ")");
            }
        }
        /// <summary>
        /// Writes the six settings joined by CRLF in the order LOAD_SETTINGS reads them. Booleans
        /// are written as "True"/"False", which Convert.ToBoolean parses back. Column widths go to
        /// a separate file.
        /// </summary>
        private void SAVE_SETTINGS()
        {
            try
            {
                clsFILE_THINGS.WRITE_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "dxc_eye.dat", this.clsDX_EYE_SETTINGS.strBands + STRING_THINGS.GetVb_CrLf + this.clsDX_EYE_SETTINGS.row_count + STRING_THINGS.GetVb_CrLf + this.clsDX_EYE_SETTINGS.logger_number + STRING_THINGS.GetVb_CrLf + this.clsDX_EYE_SETTINGS.ignore_spotter + STRING_THINGS.GetVb_CrLf + this.clsDX_EYE_SETTINGS.ignore_HF_LOCS + STRING_THINGS.GetVb_CrLf + this.clsDX_EYE_SETTINGS.HF_Only_All_time_Dxcc, false);
                clsFORM_THINGS.DATA_GRID_SAVE_COLUMN_SIZE(this.grid_eye, FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "dxc_eye_grid.dat");
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("frmLoggerNewElements.SAVE_SETTINGS(" + ex.ToString() + ")");
            }
        }
        /// <summary>
        /// Copies the selected cells with headers always included, and leaves the grid in that copy
        /// mode. If the grid is not the active control, dgv is null and the resulting exception is
        /// logged.
        /// </summary>
        private void mnuCopyWithHeads_Click(object sender, System.EventArgs e)
        {
            try
            {
                DataGridView dgv = this.ActiveControl as DataGridView;
                dgv.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
                Clipboard.SetDataObject(dgv.GetClipboardContent());
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("frmLoggerNewElements.mnuCopyWithHeads_Click(" + ex.ToString() + ")");
            }
        }
        /// <summary>
        /// Copies the selected cells using the same copy mode REFRESH_GRID sets, which undoes the
        /// mode left behind by mnuCopyWithHeads_Click.
        /// </summary>
        private void mnuSearchCopy_Click(object sender, System.EventArgs e)
        {
            try
            {
                DataGridView dgv = this.ActiveControl as DataGridView;
                dgv.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithAutoHeaderText;
                Clipboard.SetDataObject(dgv.GetClipboardContent());
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("frmLoggerNewElements.mnuSearchCopy_Click(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Handler for each published spot, with frequency in MHz. It drops spots whose spotter
        /// starts with "FML1/" or "VOR/", then accepts the spot if its band or one of the range
        /// groups is ticked. Accepted spots are passed to ENQUEUE_DX on the UI thread, along with
        /// the "?" tag if that entry is ticked.
        /// </summary>
        private void data_pull_LOGGER_DXC_EYE(string spotter, string spotter_loc, string dxcall, string dxcall_loc, double freq, string spotinfo)
        {
            try
            {
                bool ok = false;
                // The saved string "20m,15m," becomes ",20m,15m,". If GET_FREQUENCY_BAND returns
                // "20m", the search key ",20m," is found. The commas stop a name from matching
                // inside a longer one.
                string strBandList = "," + this.clsDX_EYE_SETTINGS.strBands;
                string strBandSelect = "," + this.clsFilters_And_Prop.GET_FREQUENCY_BAND(freq) + ",";
                if (!((spotter.StartsWith("FML1/")) | (spotter.StartsWith("VOR/"))))
                {
                    if (strBandList.IndexOf(strBandSelect) > -1)
                    {
                        ok = true;
                    }
                    else if (strBandList.IndexOf(",ALL,") > -1)
                    {
                        ok = true;
                    }
                    else if ((strBandList.IndexOf(",LF,") > -1) & (freq <= 1))
                    {
                        ok = true;
                    }
                    else if ((strBandList.IndexOf(",HF,") > -1) & (freq <= 30))
                    {
                        ok = true;
                    }
                    else if ((strBandList.IndexOf(",12m up,") > -1) & (freq > 23))
                    {
                        ok = true;
                    }
                    else if ((strBandList.IndexOf(",10m up,") > -1) & (freq > 27))
                    {
                        ok = true;
                    }
                    else if ((strBandList.IndexOf(",VHF+,") > -1) & (freq > 30))
                    {
                        ok = true;
                    }
                    else if ((strBandList.IndexOf(",VHF,") > -1) & (freq > 30 & freq <= 300))
                    {
                        ok = true;
                    }
                    else if ((strBandList.IndexOf(",UHF,") > -1) & (freq > 300 & freq <= 1000))
                    {
                        ok = true;
                    }
                    else if ((strBandList.IndexOf(",SHF,") > -1) & (freq > 1000))
                    {
                        ok = true;
                    }
                }

                if ((ok))
                {
                    // The local variable is reused as the tag stored in EYE_PROCESS. It is "?" if
                    // that entry is ticked and empty otherwise, and PROCESS_INCOMING reads it as
                    // ep.strBands.
                    if (strBandList.IndexOf("?") > -1)
                    {
                        strBandList = "?";
                    }
                    else
                    {
                        strBandList = "";
                    }

                    if ((publish_data.blnRaise))
                    {

                        // Invoke runs ENQUEUE_DX on the UI thread and waits for it to finish.
                        // DX_Date is the UTC time the spot was received, and this is the time the
                        // grid sorts and trims by.
                        this.Invoke(new enableupdate_ENQUEUE_DX(ENQUEUE_DX), new object[] { new EYE_PROCESS(System.DateTime.UtcNow, spotter, spotter_loc, dxcall, dxcall_loc, freq, spotinfo, strBandList) });
                    }
                }
            }
            catch (Exception ex)
            {
                this.clsERR.ERR_HND("frmLoggerNewElements.data_pull_LOGGER_DXC_EYE(" + ex.ToString() + ")");
            }
        }
        /// <summary>
        /// Runs on each incoming tick. It starts a new worker only if none exists or the last one
        /// has finished, so a slow batch simply makes later ticks do nothing.
        /// </summary>
        private void START_INCOMING()
        {
            try
            {
                MEM_MANAGE();
                if ((thrIncoming != null))
                {
                    if (!thrIncoming.IsAlive)
                    {
                        thrIncoming = new Thread(PROCESS_INCOMING);
                        thrIncoming.IsBackground = true;
                        thrIncoming.Priority = (APP_THINGS.GetPriority("CALC", ThreadPriority.Normal, true));
                        thrIncoming.Start();
                    }
                }

                else
                {
                    thrIncoming = new Thread(PROCESS_INCOMING);
                    thrIncoming.IsBackground = true;
                    thrIncoming.Priority = (APP_THINGS.GetPriority("CALC", ThreadPriority.Normal, true));
                    thrIncoming.Start();
                }
            }

            catch (Exception ex)
            {
                clsERR.ERR_HND("frmLoggerNewElements.START_INCOMING(" + ex.ToString() + ")");
            }
        }
        /// <summary>
        /// Worker body. It drains the queue, then for each spot works out four status strings. s1
        /// and s3 are the new-locator and DXCC status of the spotted call (Call2/Loc2). s2 and s4
        /// are the same for the spotter (Call1/Loc1). It filters on these and the tick options,
        /// stages the kept rows, and hands them to the UI thread.
        /// </summary>
        private void PROCESS_INCOMING()
        {
            try
            {
                if (ADO_BASE.APP_SHUTDOWN)
                    return;

                ArrayList arrLocal = new ArrayList();
                // The queue is emptied into a local list under the lock, so ENQUEUE_DX is blocked
                // only for the copy and not for the slow lookups.
                lock (queIncoming.SyncRoot)
                {
                    if (queIncoming.Count > 0)
                    {
                        while (queIncoming.Count > 0)
                        {
                            arrLocal.Add(queIncoming.Dequeue() as EYE_PROCESS);
                        }
                    }
                }
                if (arrLocal.Count > 0)
                {
                    // Staging starts empty each batch. DATAGRID_SUSPEND then raises blnGridUpdate
                    // on the UI thread before any rows are built.
                    this.tblUpdateTable.Clear();
                    this.Invoke(new FORM_THINGS.enableupdate_LOAD_EMPTY_SUB(DATAGRID_SUSPEND));
                    string s1, s2, s3, s4;
                    bool blnOK = false;
                    CALL_LOCS cLocs = new CALL_LOCS();
                    int n = 0;
                    for (n = 0; n <= arrLocal.Count - 1; n++)
                    {
                        blnOK = false;
                        EYE_PROCESS ep = arrLocal[n] as EYE_PROCESS;
                        // The DXCC ids of both calls are looked up once per spot and reused in
                        // both DXCC lookups below.
                        int intDxcc = clsLogLookups.FIND_DXCC_ID(ep.Call1);
                        int intDxcc2 = clsLogLookups.FIND_DXCC_ID(ep.Call2);
                        // The logger index comes from logger_Number ("01" gives index 1), the
                        // logbook chosen in the combo box (clsDX_EYE_SETTINGS.logger_number).
                        string strFromHomeCall = clsLogLookups.LOOKUP_HOMECALL(cls_mirenex.galterio_log[System.Convert.ToInt32(this.logger_Number)].HomeCall_ID);
                        // Band description from the frequency. An empty result together with no
                        // "?" tag drops the spot further down.
                        string strBand = clsLogLookups.LOOKUP_BAND_DESC(ep.freq);
                        s1 = "";
                        s2 = "";
                        s3 = "";
                        s4 = "";

                        // An empty result from VALIDATE_CALLSIGN means the call is not valid. Both
                        // of that side's statuses become "NO", so that side can never make the
                        // spot qualify.
                        if (string.IsNullOrEmpty(cLocs.VALIDATE_CALLSIGN(ep.Call1, false, 0, true)))
                        {
                            s4 = "NO";
                            s2 = "NO";
                        }
                        else
                        {
                            // At least four characters are needed before a locator lookup is made.
                            // A shorter or empty locator gives "?", which never counts as new.
                            if (ep.Loc1.Length > 3)
                            {
                                s2 = cLocs.NEW_LOGGER_LOCATOR(ep.Loc1, strBand, strFromHomeCall).ToUpper();
                            }
                            else
                            {
                                s2 = "?";
                            }

                            // The first lookup sets the normal answer. If the second one, with the
                            // last argument true, says "YES", the marker replaces it. So s4 ends
                            // up "YES", the marker, or another uppercased answer.
                            s4 = clsLogLookups.LOOKUP_IF_NEW_DXCC(strFromHomeCall, ep.freq, intDxcc, false).ToUpper();
                            if (clsLogLookups.LOOKUP_IF_NEW_DXCC(strFromHomeCall, ep.freq, intDxcc, true).ToUpper() == "YES")
                            {
                                s4 = this.strAllTimeNewDxcc;
                            }
                        }

                        if (string.IsNullOrEmpty(cLocs.VALIDATE_CALLSIGN(ep.Call2, false, 0, true)))
                        {
                            s3 = "NO";
                            s1 = "NO";
                        }
                        else
                        {
                            if (ep.Loc2.Length > 3)
                            {
                                s1 = cLocs.NEW_LOGGER_LOCATOR(ep.Loc2, strBand, strFromHomeCall).ToUpper();
                            }
                            else
                            {
                                s1 = "?";
                            }

                            s3 = clsLogLookups.LOOKUP_IF_NEW_DXCC(strFromHomeCall, ep.freq, intDxcc2, false).ToUpper();
                            if (clsLogLookups.LOOKUP_IF_NEW_DXCC(strFromHomeCall, ep.freq, intDxcc2, true).ToUpper() == "YES")
                            {
                                s3 = this.strAllTimeNewDxcc;
                            }
                        }

                        // Above 30 MHz, or whenever HF locators are not ignored, any new item
                        // qualifies. With ignore_spotter ticked, only the spotted call's locator
                        // or DXCC (s1/s3) counts.
                        if ((ep.freq > 30) | (!this.clsDX_EYE_SETTINGS.ignore_HF_LOCS))
                        {
                            if ((s1 == "YES" | s2 == "YES" | s3 == "YES" | s4 == "YES" | s3 == this.strAllTimeNewDxcc | s4 == this.strAllTimeNewDxcc) & !clsDX_EYE_SETTINGS.ignore_spotter)
                            {
                                blnOK = true;
                            }
                            else if ((s1 == "YES" | s3 == "YES" | s3 == this.strAllTimeNewDxcc) & clsDX_EYE_SETTINGS.ignore_spotter)
                            {
                                blnOK = true;
                            }
                        }
                        else
                        {
                            if ((s3 == "YES" | s4 == "YES" | s3 == this.strAllTimeNewDxcc | s4 == this.strAllTimeNewDxcc) & !this.clsDX_EYE_SETTINGS.ignore_spotter)
                            {
                                if (this.clsDX_EYE_SETTINGS.HF_Only_All_time_Dxcc)
                                {
                                    if (s3 == this.strAllTimeNewDxcc | s4 == this.strAllTimeNewDxcc)
                                    {
                                        blnOK = true;
                                    }
                                }
                                else
                                {
                                    blnOK = true;
                                }
                            }
                            else if ((s3 == "YES" | s3 == this.strAllTimeNewDxcc) & this.clsDX_EYE_SETTINGS.ignore_spotter)
                            {
                                if (this.clsDX_EYE_SETTINGS.HF_Only_All_time_Dxcc)
                                {
                                    if (s3 == this.strAllTimeNewDxcc)
                                    {
                                        blnOK = true;
                                    }
                                }
                                else
                                {
                                    blnOK = true;
                                }
                            }
                        }

                        // A spot is dropped only when its frequency has no band description and
                        // the "?" entry was not ticked at receipt.
                        if (string.IsNullOrEmpty(strBand) & string.IsNullOrEmpty(ep.strBands))
                        {
                            blnOK = false;
                        }
                        if ((blnOK))
                        {
                            if (string.IsNullOrEmpty(strBand))
                            {
                                strBand = "?";
                            }
                            DataRow dtrow = this.tblUpdateTable.NewRow();
                            dtrow.BeginEdit();
                            dtrow["Bnd"] = strBand;
                            dtrow["Call"] = ep.Call2;
                            dtrow["Loc"] = ep.Loc2;
                            dtrow["new1"] = s1;
                            dtrow["DXCC"] = s3;
                            dtrow["Spotter"] = ep.Call1;
                            dtrow["Loc2"] = ep.Loc1;
                            dtrow["new2"] = s2;
                            dtrow["DXCC2"] = s4;
                            // Frequency is stored to four decimals, so 14.07412 is shown as
                            // 14.0741.
                            dtrow["freq"] = System.Math.Round(ep.freq, 4);
                            dtrow["DX_Date"] = ep.DX_Date;
                            dtrow["spotinfo"] = ep.spotinfo;
                            dtrow.EndEdit();
                            try
                            {
                                this.tblUpdateTable.Rows.Add(dtrow);
                            }

                            catch (Exception ex)
                            {
                                // During shutdown a failed add is not logged. The return then
                                // abandons the rest of the batch without calling DATAGRID_RESUME.
                                if (!ADO_BASE.APP_SHUTDOWN)
                                {
                                    this.clsERR.ERR_HND("frmLoggerNewElements.PROCESS_INCOMING-ADD(" + ex.ToString() + ")");
                                }
                                return;
                            }
                        }
                        // The 50 ms pause per spot sets a minimum batch time, so 20 spots take at
                        // least one second. Shutdown is checked after each spot so the thread
                        // exits promptly.
                        Thread.Sleep(50);
                        if (ADO_BASE.APP_SHUTDOWN)
                            return;

                    }
                    // Hands the staging table to the UI thread, where the rows are merged into the
                    // grid's table.
                    this.Invoke(new enableupdate_DATAGRID_RESUME(DATAGRID_RESUME), new object[] { this.tblUpdateTable });
                }
                return;
            }
            catch (Exception ex)
            {
                if (!ADO_BASE.APP_SHUTDOWN)
                {
                    this.clsERR.ERR_HND("frmLoggerNewElements.PROCESS_INCOMING(" + ex.ToString() + ")");
                }
            }
        }
        /// <summary>
        /// Runs on the UI thread before a batch is built. It raises blnGridUpdate so cell-enter
        /// caching and Clear stay off, and suspends grid layout until DATAGRID_RESUME.
        /// </summary>
        private void DATAGRID_SUSPEND()
        {
            try
            {
                this.blnGridUpdate = true;
                this.grid_eye.SuspendLayout();
            }

            catch (Exception ex)
            {
                this.clsERR.ERR_HND("frmLoggerNewElements.DATAGRID_SUSPEND(" + ex.ToString() + ")");
            }
        }
        /// <summary>
        /// Copies the staged rows into the grid's bound table and trims old rows. It then scrolls
        /// to the top, resumes layout and clears blnGridUpdate. Each row is copied field by field
        /// because a DataRow belongs to one table and cannot be added to another.
        /// </summary>
        private void DATAGRID_RESUME(DataTable dt)
        {
            try
            {
                int intDtRows = dt.Rows.Count;
                if (intDtRows > 0)
                {
                    lock (grid_eye.DataSource)
                    {
                        foreach (DataRow rw in dt.Rows)
                        {
                            DataRow dtrow = (grid_eye.DataSource as DataTable).NewRow();
                            dtrow.BeginEdit();
                            dtrow["Bnd"] = rw["Bnd"];
                            dtrow["Call"] = rw["Call"];
                            dtrow["Loc"] = rw["Loc"];
                            dtrow["new1"] = rw["new1"];
                            dtrow["DXCC"] = rw["DXCC"];
                            dtrow["Spotter"] = rw["Spotter"];
                            dtrow["Loc2"] = rw["Loc2"];
                            dtrow["new2"] = rw["new2"];
                            dtrow["DXCC2"] = rw["DXCC2"];
                            dtrow["freq"] = rw["freq"];
                            dtrow["DX_Date"] = rw["DX_Date"];
                            dtrow["spotinfo"] = rw["spotinfo"];
                            dtrow.EndEdit();
                            try
                            {
                                (grid_eye.DataSource as DataTable).Rows.Add(dtrow);
                            }

                            catch (Exception ex)
                            {
                                this.clsERR.ERR_HND("frmLoggerNewElements.DATAGRID_RESUME-1(" + ex.ToString() + ")");
                                return;
                            }
                            // The 5 ms pause per copied row runs on the UI thread. A batch of 40
                            // rows therefore holds the UI for at least 200 ms.
                            Thread.Sleep(5);
                        }
                        dt.Dispose();

                        // Trimming happens only when the table holds more rows than row_count, and
                        // is skipped when row_count is 0.
                        if ((grid_eye.DataSource as DataTable).Rows.Count > clsDX_EYE_SETTINGS.row_count)
                        {
                            DataRow[] dtRows = null;
                            dtRows = (grid_eye.DataSource as DataTable).Select("", "DX_Date DESC");

                            if (clsDX_EYE_SETTINGS.row_count > 0)
                            {
                                // The cutoff is the row_count-th newest row. Example: row_count 20
                                // with 23 rows takes the date and spotter of the 20th row in
                                // DX_Date DESC order.
                                delete_date = System.Convert.ToDateTime(dtRows[clsDX_EYE_SETTINGS.row_count - 1]["DX_Date"]);
                                delete_call = dtRows[clsDX_EYE_SETTINGS.row_count - 1]["Spotter"].ToString();
                                dtRows = null;
                                // Deletes rows at or before the cutoff time whose spotter differs
                                // from the cutoff row's. The cutoff row survives because its own
                                // spotter matches, and older rows from that spotter survive too,
                                // so the count can stay above row_count. Quotes in the call are
                                // doubled for the filter expression.
                                dtRows = (grid_eye.DataSource as DataTable).Select("DX_Date <= #" + clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(delete_date, "-", " ", ":", true) + "# and spotter <>'" + delete_call.Replace("'", "''") + "'", "");
                                int n = 0;
                                int count = dtRows.Length;
                                for (n = 0; n <= count - 1; n++)
                                {
                                    dtRows[n].Delete();
                                    Thread.Sleep(5);
                                }
                                dtRows = null;
                            }
                        }
                        try
                        {
                            if ((intDtRows > 0))
                            {
                                // New rows sort to the top by date, so scrolling to row 0 shows
                                // them.
                                this.grid_eye.FirstDisplayedScrollingRowIndex = 0;
                            }
                        }

                        catch (Exception ex)
                        {
                            this.clsERR.ERR_HND("frmLoggerNewElements.DATAGRID_RESUME-2(" + ex.ToString() + ")");
                        }
                    }
                }
                else
                {
                    dt.Dispose();
                }
                this.grid_eye.Refresh();
                this.grid_eye.ResumeLayout();
                blnGridUpdate = false;
            }

            catch (Exception ex)
            {
                this.clsERR.ERR_HND("frmLoggerNewElements.DATAGRID_RESUME-3(" + ex.ToString() + ")");
            }
        }
        /// <summary>
        /// Runs on the UI thread through Invoke. It is the only place spots enter the queue, and it
        /// uses the same lock PROCESS_INCOMING drains under.
        /// </summary>
        private void ENQUEUE_DX(EYE_PROCESS ep)
        {
            try
            {
                lock (queIncoming.SyncRoot)
                {
                    queIncoming.Enqueue(ep);
                }
            }

            catch (Exception ex)
            {
                this.clsERR.ERR_HND("frmLoggerNewElements.ENQUEUE_DX(" + ex.ToString() + ")");
            }
        }
        /// <summary>
        /// ItemCheck fires before the item's state changes, so the list is not read here. Instead
        /// tmrChanges reads it a second later in LIST_CHECK, when the new state is in place.
        /// </summary>
        private void chkBandList_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            try
            {
                if (!(this.blnLoad))
                {
                    this.tmrChanges.Enabled = true;
                }
            }

            catch (Exception ex)
            {
                this.clsERR.ERR_HND("frmLoggerNewElements.chkBandList_ItemCheck(" + ex.ToString() + ")");
            }
        }
        /// <summary>
        /// Rebuilds the band string from the ticked items as "20m,15m,", with a trailing comma.
        /// data_pull_LOGGER_DXC_EYE adds the leading comma.
        /// </summary>
        private void LIST_CHECK()
        {
            try
            {
                if (!(this.blnLoad))
                {
                    int n = 0;
                    string s = "";
                    n = 0;
                    while (n <= this.chkBandList.Items.Count - 1)
                    {
                        if (this.chkBandList.GetItemChecked(n))
                        {
                            s = s + this.chkBandList.Items[n] + ",";
                        }
                        n = n + 1;
                    }
                    this.clsDX_EYE_SETTINGS.strBands = s;
                }
            }

            catch (Exception ex)
            {
                clsERR.ERR_HND("frmLoggerNewElements.LIST_CHECK(" + ex.ToString() + ")");
            }
        }
        /// <summary>
        /// Takes the new row count from the combo text. Only positive values are kept, and the new
        /// count is applied at the next trim in DATAGRID_RESUME.
        /// </summary>
        private void cboNumberSpot_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (!(this.blnLoad))
                {
                    int n = System.Convert.ToInt32(this.cboNumberSpot.Text);
                    if (n > 0)
                    {
                        this.clsDX_EYE_SETTINGS.row_count = n;
                    }
                }
            }

            catch (Exception ex)
            {
                this.clsERR.ERR_HND("frmLoggerNewElements.cboNumberSpot_SelectedIndexChanged(" + ex.ToString() + ")");
            }
        }
        /// <summary>
        /// Switches the logbook used by the lookups, the menu actions and the saved settings.
        /// </summary>
        private void cboLoggerNumber_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (!(this.blnLoad))
                {
                    this.clsDX_EYE_SETTINGS.logger_number = this.cboLoggerNumber.Text;
                    this.logger_Number = this.cboLoggerNumber.Text;
                }
            }

            catch (Exception ex)
            {
                this.clsERR.ERR_HND("frmLoggerNewElements.cboLoggerNumber_SelectedIndexChanged(" + ex.ToString() + ")");
            }
        }
        /// <summary>
        /// One-shot tick. It rebuilds the band string from the list and then turns itself off until
        /// the next ItemCheck.
        /// </summary>
        private void tmrChanges_Tick(object sender, System.EventArgs e)
        {
            try
            {
                this.LIST_CHECK();
                this.tmrChanges.Enabled = false;
            }

            catch (Exception ex)
            {
                this.clsERR.ERR_HND("frmLoggerNewElements.tmrChanges_Tick(" + ex.ToString() + ")");
            }
        }
        private void cmdExit_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.Close();
            }

            catch
            {
            }
        }

        /// <summary>
        /// Every two seconds, unless paused, tries to start the worker.
        /// </summary>
        private void tmrIncoming_Tick(object sender, System.EventArgs e)
        {
            try
            {
                if (!this.blnGridPause)
                {
                    this.START_INCOMING();
                }
            }

            catch (Exception ex)
            {
                this.clsERR.ERR_HND("frmLoggerNewElements.tmrIncoming_Tick(" + ex.ToString() + ")");
            }
        }
        /// <summary>
        /// Sends the spotted call, its locator and the frequency cached by grid_eye_CellEnter to
        /// the chosen logbook.
        /// </summary>
        private void mnuPassToLog_Click(object sender, System.EventArgs e)
        {
            try
            {
                publish_data.Raise_EYE_TO_LOGGER(this.strCallPass1, this.strLocPass1, this.dblFreqPass, this.logger_Number);
            }

            catch (Exception ex)
            {
                this.clsERR.ERR_HND("frmLoggerNewElements.mnuPassToLog_Click(" + ex.ToString() + ")");
            }
        }
        /// <summary>
        /// A double-click on a cell opens the same context menu at the mouse position. The row
        /// values were already cached when the cell was entered.
        /// </summary>
        private void grid_eye_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                this.ctxQso.Show(Cursor.Position);
            }

            catch (Exception ex)
            {
                this.clsERR.ERR_HND("frmLoggerNewElements.grid_eye_CellMouseDoubleClick(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Caches the entered row's values for the context menu actions. It is skipped while a
        /// batch is being merged and for header clicks, where RowIndex is -1.
        /// </summary>
        private void grid_eye_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (!this.blnGridUpdate)
                {
                    if ((e.RowIndex > -1))
                    {
                        lock (this.grid_eye)
                        {
                            DataGridViewRow dProcess_Row = this.grid_eye.Rows[e.RowIndex];
                            this.strCallPass1 = dProcess_Row.Cells["Call"].Value.ToString();
                            this.strCallPass2 = dProcess_Row.Cells["Spotter"].Value.ToString();
                            this.strLocPass1 = dProcess_Row.Cells["Loc"].Value.ToString();
                            this.strLocPass2 = dProcess_Row.Cells["loc2"].Value.ToString();
                            this.dblFreqPass = System.Convert.ToDouble(dProcess_Row.Cells["Freq"].Value);
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                this.clsERR.ERR_HND("frmLoggerNewElements.grid_eye_CellEnter(" + ex.ToString() + ")");
            }
        }
        /// <summary>
        /// Sends the spotter's call and locator with the cached frequency to the chosen logbook.
        /// </summary>
        private void mnuPassSpotterToLog_Click(object sender, System.EventArgs e)
        {
            try
            {
                publish_data.Raise_EYE_TO_LOGGER(this.strCallPass2, this.strLocPass2, this.dblFreqPass, this.logger_Number);
            }

            catch (Exception ex)
            {
                this.clsERR.ERR_HND("frmLoggerNewElements.mnuPassSpotterToLog_Click(" + ex.ToString() + ")");
            }
        }
        /// <summary>
        /// Sends the cached frequency to the rig linked to the chosen logbook.
        /// </summary>
        private void mnuPassFreqToRig_Click(object sender, EventArgs e)
        {
            try
            {
                publish_data.Raise_EYE_CAT_TO_RIG(this.dblFreqPass, this.logger_Number);
            }

            catch (Exception ex)
            {
                this.clsERR.ERR_HND("frmLoggerNewElements.mnuPassSpotterToLog_Click(" + ex.ToString() + ")");
            }
        }
        /// <summary>
        /// Replaces the grid's table with a new empty one, removing all shown spots. Nothing
        /// happens while a batch merge is in progress.
        /// </summary>
        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                if (!this.blnGridUpdate)
                {
                    this.blnGridPause = true;
                    this.REFRESH_GRID(this.CREATEDATATABLE());
                    this.blnGridPause = false;
                }
            }

            catch (Exception ex)
            {
                this.clsERR.ERR_HND("frmLoggerNewElements.cmdRefresh_Click(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Rebuilds the menu text each time it opens, from the cached row values. The rig item is
        /// shown only when the chosen logbook's entry has its cat flag set. A DXCC line is shown
        /// for each call that validates to more than two characters, with bearing and distance from
        /// the home locator added when a locator is known.
        /// </summary>
        private void ctxQso_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                this.mnuPassToLog.Text = "Pass callsign " + this.strCallPass1 + " / " + STRING_THINGS.NUMBER_TO_STR(this.dblFreqPass, "0.0000") + "MHz to log?";
                this.mnuPassSpotterToLog.Text = "Pass spotter " + this.strCallPass2 + " / " + STRING_THINGS.NUMBER_TO_STR(this.dblFreqPass, "0.0000") + "MHz to log?";
                if (cls_mirenex.galterio_log[System.Convert.ToInt32(this.logger_Number)].catFT847)
                {
                    this.mnuPassFreqToRig.Visible = true;
                    this.mnuPassFreqToRig.Text = "Pass freq " + STRING_THINGS.NUMBER_TO_STR(this.dblFreqPass, "0.0000") + "MHz to rig (CAT)?";
                }
                else
                {
                    this.mnuPassFreqToRig.Visible = false;
                }
                try
                {
                    if ((this.strCallPass1.Length + this.strCallPass1.Length) > 0)
                    {
                        string s = this.clsCALL_LOCS.VALIDATE_CALLSIGN(this.strCallPass1, false, 0, true);
                        string s2 = this.clsCALL_LOCS.VALIDATE_CALLSIGN(this.strCallPass2, false, 0, true);
                        DXCC_ETC.DXCC_INFO dxx, dxx2;
                        dxx = new DXCC_ETC.DXCC_INFO();
                        dxx2 = new DXCC_ETC.DXCC_INFO();
                        string strFromHomeloc = clsLogLookups.LOOKUP_HOME_LOC(cls_mirenex.galterio_log[System.Convert.ToInt32(this.logger_Number)].HomeCall_ID);
                        dxx = this.clsDXCC_ETC.FIND_DXCC(s);
                        dxx2 = this.clsDXCC_ETC.FIND_DXCC(s2);
                        // A locator from the grid longer than four characters replaces the one
                        // from the DXCC lookup before the bearing and distance are worked out.
                        if (this.strLocPass1.Length > 4)
                        {
                            dxx.strLocator = this.strLocPass1;
                        }
                        if (this.strLocPass2.Length > 4)
                        {
                            dxx2.strLocator = this.strLocPass2;
                        }
                        if (s.Length > 2)
                        {
                            this.mnuDxccLookup1.Text = s + " = DXCC: " + dxx.CountryName + " (" + dxx.FirstPrefix + "), ITU: " + dxx.ITU_Zone + ", CQ: " + dxx.CQ_Zone + ", Area: " + dxx.continent;
                            if ((dxx.strLocator.Length) > 3)
                            {
                                // The bearing is rounded to whole degrees, with character 176 as
                                // the degree sign, and the distance to whole kilometres. Both are
                                // measured from the logbook's home locator.
                                this.mnuDxccLookup1.Text = mnuDxccLookup1.Text + " [Qtf: " + System.Math.Round(clsMUF_CALCS.CALCULATE_QTF_FROM_LOCS(strFromHomeloc, dxx.strLocator), 0) + System.Convert.ToChar(176) + ", Qrb: " + System.Math.Round(clsMUF_CALCS.CALCULATE_QRB_FROM_LOCS(strFromHomeloc, dxx.strLocator), 0) + "km]";
                            }
                            this.mnuDxccLookup1.Visible = true;
                            this.mnuSep1.Visible = true;
                        }
                        else
                        {
                            this.mnuDxccLookup1.Text = "";
                            this.mnuDxccLookup1.Visible = false;
                            // The separator follows only the first lookup line, so it is hidden
                            // when the spotted call does not validate, even if the spotter line
                            // shows.
                            this.mnuSep1.Visible = false;
                        }
                        if (s2.Length > 2)
                        {
                            this.mnuDxccLookup2.Text = s2 + " = DXCC: " + dxx2.CountryName + " (" + dxx2.FirstPrefix + "), ITU: " + dxx2.ITU_Zone + ", CQ: " + dxx2.CQ_Zone + ", Area: " + dxx2.continent;
                            if ((dxx2.strLocator.Length) > 3)
                            {
                                this.mnuDxccLookup2.Text = mnuDxccLookup2.Text + " [Qtf: " + System.Math.Round(clsMUF_CALCS.CALCULATE_QTF_FROM_LOCS(strFromHomeloc, dxx2.strLocator), 0) + System.Convert.ToChar(176) + ", Qrb: " + System.Math.Round(clsMUF_CALCS.CALCULATE_QRB_FROM_LOCS(strFromHomeloc, dxx2.strLocator), 0) + "km]";
                            }
                            this.mnuDxccLookup2.Visible = true;
                        }
                        else
                        {
                            this.mnuDxccLookup2.Text = "";
                            this.mnuDxccLookup2.Visible = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    this.clsERR.ERR_HND("frmLoggerNewElements.ctxQso_Opening_DXCC_Lookup(" + ex.ToString() + ")");
                }
            }

            catch (Exception ex)
            {
                this.clsERR.ERR_HND("frmLoggerNewElements.ctxQso_Opening(" + ex.ToString() + ")");
            }
        }
        
        /// <summary>
        /// After load, copies the tick into the settings. PROCESS_INCOMING reads it on the next
        /// batch.
        /// </summary>
        private void ignore_spotter_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (!(this.blnLoad))
                {
                    this.clsDX_EYE_SETTINGS.ignore_spotter = this.ignore_spotter.Checked;
                }
            }

            catch (Exception ex)
            {
                this.clsERR.ERR_HND("frmLoggerNewElements.ignore_spotter_CheckedChanged(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Toggles the pause and shows the state in the button text and colour. Comparing the text
        /// "Pause" decides the direction, so the text must stay exactly that.
        /// </summary>
        private void cmdPause_Click(object sender, System.EventArgs e)
        {
            try
            {
                if ((this.cmdPause.Text == "Pause"))
                {
                    this.blnGridPause = true;
                    this.cmdPause.Text = "Resume";
                    this.cmdPause.ForeColor = Color.Red;
                }
                else
                {
                    this.blnGridPause = false;
                    this.cmdPause.ForeColor = Color.Black;
                    this.cmdPause.Text = "Pause";
                }
            }

            catch
            {
            }
        }

        /// <summary>
        /// After load, copies the tick into the settings. At 30 MHz or below it limits qualifying
        /// statuses to DXCC only.
        /// </summary>
        private void ignore_HF_LOCS_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (!(this.blnLoad))
                {
                    this.clsDX_EYE_SETTINGS.ignore_HF_LOCS = this.ignore_HF_LOCS.Checked;
                }
            }

            catch (Exception ex)
            {
                this.clsERR.ERR_HND("frmLoggerNewElements.ignore_HF_LOCS_CheckedChanged(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// After load, copies the tick into the settings. It only affects spots at 30 MHz or below
        /// when ignore_HF_LOCS is also ticked.
        /// </summary>
        private void HF_Only_All_time_Dxcc_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (!(this.blnLoad))
                {
                    this.clsDX_EYE_SETTINGS.HF_Only_All_time_Dxcc = this.HF_Only_All_time_Dxcc.Checked;
                }
            }

            catch (Exception ex)
            {
                this.clsERR.ERR_HND("frmLoggerNewElements.HF_Only_All_time_Dxcc_CheckedChanged(" + ex.ToString() + ")");
            }
        }
    }
}
