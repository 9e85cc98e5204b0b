using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using System.Web;
using System.IO.Ports;
using MySql.Data.MySqlClient;
using System.Security.Cryptography;
using System.Data.SqlTypes;
using System.Resources;

namespace Live_MUF
{
    public partial class frmMap : Form
    {
	  /// <summary>
	  /// Builds the borderless window: thin edge and corner picture boxes act as resize grips, and
	  /// the title label handles dragging.
	  /// </summary>
	  [System.Diagnostics.DebuggerStepThrough()]
	  private void InitializeComponent()
	  {
		    this.components = new System.ComponentModel.Container();
		    System.Windows.Forms.Label Label7;
		    System.Windows.Forms.Label Label6;
		    System.Windows.Forms.Label Label5;
		    System.Windows.Forms.Label lblDtFin;
		    System.Windows.Forms.Label Label1;
		    System.Windows.Forms.Label Label4;
		    System.Windows.Forms.Label lblDtSt;
		    System.Windows.Forms.Button cmdDrawAu;
		    System.Windows.Forms.Button cmdIso;
		    System.Windows.Forms.Button cmdTestDrawLine;
		    System.Windows.Forms.Label lblDtFinish;
		    System.Windows.Forms.Button cmdSearch;
		    System.Windows.Forms.Label Label2;
		    System.Windows.Forms.Label Label3;
		    System.Windows.Forms.Label lblDate;
		    System.Windows.Forms.ToolStripMenuItem mnuResetZoom;
		    System.Windows.Forms.ToolStripSeparator tss4;
		    System.Windows.Forms.ToolStripMenuItem mnuZoomMinus;
		    System.Windows.Forms.ToolStripMenuItem mnuZoomPlus;
		    System.Windows.Forms.ToolStripMenuItem mnuSettings;
		    System.Windows.Forms.ToolStripMenuItem mnuLoadSquares;
		    System.Windows.Forms.ToolStripMenuItem mnuLoadLocatorPairs;
		    System.Windows.Forms.ToolStripMenuItem mnuMultiMap;
		    System.Windows.Forms.ToolStripSeparator tss1;
		    System.Windows.Forms.ToolStripMenuItem mnuGoogleDxcc;
		    System.Windows.Forms.ToolStripSeparator tss2;
		    System.Windows.Forms.ToolStripMenuItem mnuHfMufSettings;
		    System.Windows.Forms.ToolStripSeparator tss3;
		    System.Windows.Forms.ToolStripMenuItem mnuHfMufPlot;
		    System.Windows.Forms.ToolStripMenuItem mnuHfMufValuesPlot;
		    System.Windows.Forms.ToolStripMenuItem mnuHfMufColourPlot;
		    System.Windows.Forms.ToolStripMenuItem mnuGeoEquator;
		    System.Windows.Forms.ToolStripMenuItem mnuNorthPole;
		    System.Windows.Forms.ToolStripMenuItem mnuSouthPole;
		    System.Windows.Forms.ToolStripMenuItem mnoObject;
		    System.Windows.Forms.ToolStripMenuItem mnuSun;
		    System.Windows.Forms.ToolStripMenuItem mnuMoon;
		    System.Windows.Forms.ToolStripMenuItem mnuMercury;
		    System.Windows.Forms.ToolStripMenuItem mnuVenus;
		    System.Windows.Forms.ToolStripMenuItem mnuMars;
		    System.Windows.Forms.ToolStripMenuItem mnuJupiter;
		    System.Windows.Forms.ToolStripMenuItem mnuSaturn;
		    System.Windows.Forms.ToolStripMenuItem mnuUranus;
		    System.Windows.Forms.ToolStripMenuItem mnuNeptune;
		    System.Windows.Forms.ToolStripMenuItem mnuHelp;
		    System.Windows.Forms.ToolStripMenuItem mnuExit;
		    System.Windows.Forms.ToolStripMenuItem mnuCopy;
		    System.Windows.Forms.ToolStripMenuItem mnuSave;
		    System.Windows.Forms.ToolStripSeparator tts2;
		    System.Windows.Forms.ToolStripMenuItem mnuClearScatter;
		    System.Windows.Forms.ToolStripSeparator tts1;
		    System.Windows.Forms.ToolStripMenuItem mnuDrawMapCentre;
		    System.Windows.Forms.Button cmdT1Min;
		    System.Windows.Forms.Button cmdT1Max;
		    System.Windows.Forms.Button cmdT1X;
		    System.Windows.Forms.PictureBox pctS;
		    System.Windows.Forms.PictureBox pctSE;
		    System.Windows.Forms.PictureBox pctSW;
		    System.Windows.Forms.PictureBox pctN;
		    System.Windows.Forms.PictureBox pctNE;
		    System.Windows.Forms.PictureBox pctNW;
		    System.Windows.Forms.PictureBox pctW;
		    System.Windows.Forms.PictureBox pctE;
		    System.Windows.Forms.Label lblAstInterval;
		    System.Windows.Forms.Button cmdDrawPot;
		    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMap));
		    this.pnlS = new System.Windows.Forms.Panel();
		    this.pnlN = new System.Windows.Forms.Panel();
		    this.pnlTitle = new System.Windows.Forms.Panel();
		    this.lblTitle = new System.Windows.Forms.Label();
		    this.pnlTitleBottom = new System.Windows.Forms.Panel();
		    this.cboInterval = new System.Windows.Forms.ComboBox();
		    this.txtTimeFinishMulti = new System.Windows.Forms.TextBox();
		    this.cmdBrowse = new System.Windows.Forms.Button();
		    this.txtTimeStartMulti = new System.Windows.Forms.TextBox();
		    this.txtDateFinish = new System.Windows.Forms.TextBox();
		    this.txtDateStart = new System.Windows.Forms.TextBox();
		    this.pnlMap = new System.Windows.Forms.Panel();
		    this.pnlMultiMap = new System.Windows.Forms.Panel();
		    this.cboIntervalAstro = new System.Windows.Forms.ComboBox();
		    this.cboMultiSpan = new System.Windows.Forms.ComboBox();
		    this.cboImageType = new System.Windows.Forms.ComboBox();
		    this.chkMakeTif = new System.Windows.Forms.CheckBox();
		    this.txtDateMultiFinish = new System.Windows.Forms.TextBox();
		    this.chkMakeFiles = new System.Windows.Forms.CheckBox();
		    this.cmdMultiMaps = new System.Windows.Forms.Button();
		    this.txtDateMultiStart = new System.Windows.Forms.TextBox();
		    this.pnlSquares = new System.Windows.Forms.Panel();
		    this.txtQTF = new System.Windows.Forms.TextBox();
		    this.chkAuOutOfBounds = new System.Windows.Forms.CheckBox();
		    this.txtLoc2 = new System.Windows.Forms.TextBox();
		    this.txtLoc1 = new System.Windows.Forms.TextBox();
		    this.pnlMapByDate = new System.Windows.Forms.Panel();
		    this.txtTimeFinish = new System.Windows.Forms.TextBox();
		    this.txtTimeStart = new System.Windows.Forms.TextBox();
		    this.pctMapping = new System.Windows.Forms.PictureBox();
		    this.pnlTT = new Live_MUF.TRANSPARENT_PANEL();
		    this.tmrDrawSpots = new System.Windows.Forms.Timer(this.components);
		    this.dlgSaveFile = new System.Windows.Forms.SaveFileDialog();
		    this.MnuFreqList = new System.Windows.Forms.ToolStripMenuItem();
		    this.mnuTest = new System.Windows.Forms.ToolStripMenuItem();
		    this.frmDxcToolTips = new System.Windows.Forms.ToolTip(this.components);
		    this.dlgOpenFile = new System.Windows.Forms.OpenFileDialog();
		    this.msMapper = new System.Windows.Forms.MenuStrip();
		    this.mnuZoom = new System.Windows.Forms.ToolStripMenuItem();
		    this.mnuTools = new System.Windows.Forms.ToolStripMenuItem();
		    this.mnuHideQraBox = new System.Windows.Forms.ToolStripMenuItem();
		    this.mnuShowSearch = new System.Windows.Forms.ToolStripMenuItem();
		    this.mnuGeo = new System.Windows.Forms.ToolStripMenuItem();
		    this.mnuAstroSettings = new System.Windows.Forms.ToolStripMenuItem();
		    this.ctxRFT_Menu = new System.Windows.Forms.ContextMenuStrip(this.components);
		    this.mnuClear = new System.Windows.Forms.ToolStripMenuItem();
		    this.mnuDrawMap = new System.Windows.Forms.ToolStripMenuItem();
		    this.ToolTipFormPopups = new System.Windows.Forms.ToolTip(this.components);
		    this.dlgfolderBrowser = new System.Windows.Forms.FolderBrowserDialog();
		    this.tmrDeletespots = new System.Windows.Forms.Timer(this.components);
		    this.tmrAutoSave = new System.Windows.Forms.Timer(this.components);
		    Label7 = new System.Windows.Forms.Label();
		    Label6 = new System.Windows.Forms.Label();
		    Label5 = new System.Windows.Forms.Label();
		    lblDtFin = new System.Windows.Forms.Label();
		    Label1 = new System.Windows.Forms.Label();
		    Label4 = new System.Windows.Forms.Label();
		    lblDtSt = new System.Windows.Forms.Label();
		    cmdDrawAu = new System.Windows.Forms.Button();
		    cmdIso = new System.Windows.Forms.Button();
		    cmdTestDrawLine = new System.Windows.Forms.Button();
		    lblDtFinish = new System.Windows.Forms.Label();
		    cmdSearch = new System.Windows.Forms.Button();
		    Label2 = new System.Windows.Forms.Label();
		    Label3 = new System.Windows.Forms.Label();
		    lblDate = new System.Windows.Forms.Label();
		    mnuResetZoom = new System.Windows.Forms.ToolStripMenuItem();
		    tss4 = new System.Windows.Forms.ToolStripSeparator();
		    mnuZoomMinus = new System.Windows.Forms.ToolStripMenuItem();
		    mnuZoomPlus = new System.Windows.Forms.ToolStripMenuItem();
		    mnuSettings = new System.Windows.Forms.ToolStripMenuItem();
		    mnuLoadSquares = new System.Windows.Forms.ToolStripMenuItem();
		    mnuLoadLocatorPairs = new System.Windows.Forms.ToolStripMenuItem();
		    mnuMultiMap = new System.Windows.Forms.ToolStripMenuItem();
		    tss1 = new System.Windows.Forms.ToolStripSeparator();
		    mnuGoogleDxcc = new System.Windows.Forms.ToolStripMenuItem();
		    tss2 = new System.Windows.Forms.ToolStripSeparator();
		    mnuHfMufSettings = new System.Windows.Forms.ToolStripMenuItem();
		    tss3 = new System.Windows.Forms.ToolStripSeparator();
		    mnuHfMufPlot = new System.Windows.Forms.ToolStripMenuItem();
		    mnuHfMufValuesPlot = new System.Windows.Forms.ToolStripMenuItem();
		    mnuHfMufColourPlot = new System.Windows.Forms.ToolStripMenuItem();
		    mnuGeoEquator = new System.Windows.Forms.ToolStripMenuItem();
		    mnuNorthPole = new System.Windows.Forms.ToolStripMenuItem();
		    mnuSouthPole = new System.Windows.Forms.ToolStripMenuItem();
		    mnoObject = new System.Windows.Forms.ToolStripMenuItem();
		    mnuSun = new System.Windows.Forms.ToolStripMenuItem();
		    mnuMoon = new System.Windows.Forms.ToolStripMenuItem();
		    mnuMercury = new System.Windows.Forms.ToolStripMenuItem();
		    mnuVenus = new System.Windows.Forms.ToolStripMenuItem();
		    mnuMars = new System.Windows.Forms.ToolStripMenuItem();
		    mnuJupiter = new System.Windows.Forms.ToolStripMenuItem();
		    mnuSaturn = new System.Windows.Forms.ToolStripMenuItem();
		    mnuUranus = new System.Windows.Forms.ToolStripMenuItem();
		    mnuNeptune = new System.Windows.Forms.ToolStripMenuItem();
		    mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
		    mnuExit = new System.Windows.Forms.ToolStripMenuItem();
		    mnuCopy = new System.Windows.Forms.ToolStripMenuItem();
		    mnuSave = new System.Windows.Forms.ToolStripMenuItem();
		    tts2 = new System.Windows.Forms.ToolStripSeparator();
		    mnuClearScatter = new System.Windows.Forms.ToolStripMenuItem();
		    tts1 = new System.Windows.Forms.ToolStripSeparator();
		    mnuDrawMapCentre = new System.Windows.Forms.ToolStripMenuItem();
		    cmdT1Min = new System.Windows.Forms.Button();
		    cmdT1Max = new System.Windows.Forms.Button();
		    cmdT1X = new System.Windows.Forms.Button();
		    pctS = new System.Windows.Forms.PictureBox();
		    pctSE = new System.Windows.Forms.PictureBox();
		    pctSW = new System.Windows.Forms.PictureBox();
		    pctN = new System.Windows.Forms.PictureBox();
		    pctNE = new System.Windows.Forms.PictureBox();
		    pctNW = new System.Windows.Forms.PictureBox();
		    pctW = new System.Windows.Forms.PictureBox();
		    pctE = new System.Windows.Forms.PictureBox();
		    lblAstInterval = new System.Windows.Forms.Label();
		    cmdDrawPot = new System.Windows.Forms.Button();
		    ((System.ComponentModel.ISupportInitialize)(pctS)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(pctSE)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(pctSW)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(pctN)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(pctNE)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(pctNW)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(pctW)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(pctE)).BeginInit();
		    this.pnlS.SuspendLayout();
		    this.pnlN.SuspendLayout();
		    this.pnlTitle.SuspendLayout();
		    this.pnlMap.SuspendLayout();
		    this.pnlMultiMap.SuspendLayout();
		    this.pnlSquares.SuspendLayout();
		    this.pnlMapByDate.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.pctMapping)).BeginInit();
		    this.msMapper.SuspendLayout();
		    this.ctxRFT_Menu.SuspendLayout();
		    this.SuspendLayout();
		    // 
		    // Label7
		    // 
		    Label7.Location = new System.Drawing.Point(309, 0);
		    Label7.Name = "Label7";
		    Label7.Size = new System.Drawing.Size(72, 16);
		    Label7.TabIndex = 22;
		    Label7.Text = "Type";
		    Label7.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
		    this.ToolTipFormPopups.SetToolTip(Label7, "Image file type for the files being written to the harddisk");
		    // 
		    // Label6
		    // 
		    Label6.Location = new System.Drawing.Point(255, 0);
		    Label6.Name = "Label6";
		    Label6.Size = new System.Drawing.Size(72, 16);
		    Label6.TabIndex = 21;
		    Label6.Text = "Span";
		    Label6.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
		    this.ToolTipFormPopups.SetToolTip(Label6, "Span (only used with span type minutes). Means you can set an overlap or underlap" +
		            " on the interval.");
		    // 
		    // Label5
		    // 
		    Label5.Location = new System.Drawing.Point(192, 0);
		    Label5.Name = "Label5";
		    Label5.Size = new System.Drawing.Size(72, 16);
		    Label5.TabIndex = 20;
		    Label5.Text = "Interval";
		    Label5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
		    this.ToolTipFormPopups.SetToolTip(Label5, "time interval for creating maps (based on span type)");
		    // 
		    // lblDtFin
		    // 
		    lblDtFin.Location = new System.Drawing.Point(8, 39);
		    lblDtFin.Name = "lblDtFin";
		    lblDtFin.Size = new System.Drawing.Size(72, 16);
		    lblDtFin.TabIndex = 18;
		    lblDtFin.Text = "Date finish:";
		    lblDtFin.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
		    this.ToolTipFormPopups.SetToolTip(lblDtFin, "Use date format yyyy-mm-dd i.e. 2004-12-31 other formats might work but this one" +
		            " will always work!  (Click here to set date to today and time to 00:00>23:59)\r\n" +
		            "For Astro maps you must use yyyy-mm-dd!");
		    lblDtFin.Click += new System.EventHandler(this.lblDtFin_Click);
		    // 
		    // Label1
		    // 
		    Label1.Location = new System.Drawing.Point(99, 39);
		    Label1.Name = "Label1";
		    Label1.Size = new System.Drawing.Size(74, 16);
		    Label1.TabIndex = 10;
		    Label1.Text = "Time finish:";
		    Label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
		    this.ToolTipFormPopups.SetToolTip(Label1, "Use only time format like HH:mm i.e. 14:22");
		    // 
		    // Label4
		    // 
		    Label4.Location = new System.Drawing.Point(99, 0);
		    Label4.Name = "Label4";
		    Label4.Size = new System.Drawing.Size(72, 16);
		    Label4.TabIndex = 8;
		    Label4.Text = "Time start:";
		    Label4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
		    this.ToolTipFormPopups.SetToolTip(Label4, "Use only time format like HH:mm i.e. 14:22");
		    // 
		    // lblDtSt
		    // 
		    lblDtSt.Location = new System.Drawing.Point(8, 0);
		    lblDtSt.Name = "lblDtSt";
		    lblDtSt.Size = new System.Drawing.Size(72, 16);
		    lblDtSt.TabIndex = 6;
		    lblDtSt.Text = "Date start:";
		    lblDtSt.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
		    this.ToolTipFormPopups.SetToolTip(lblDtSt, "Use date format yyyy-mm-dd i.e. 2004-12-31 other formats might work but this one" +
		            " will always work!  (Click here to set date to today and time to 00:00>23:59)\r\n" +
		            "For Astro maps you must use yyyy-mm-dd!");
		    lblDtSt.Click += new System.EventHandler(this.lblDtSt_Click);
		    // 
		    // cmdDrawAu
		    // 
		    cmdDrawAu.Location = new System.Drawing.Point(90, 23);
		    cmdDrawAu.Name = "cmdDrawAu";
		    cmdDrawAu.Size = new System.Drawing.Size(42, 24);
		    cmdDrawAu.TabIndex = 8;
		    cmdDrawAu.Text = "Au";
		    this.ToolTipFormPopups.SetToolTip(cmdDrawAu, "Draw isoflections for the 2 locators");
		    cmdDrawAu.UseVisualStyleBackColor = true;
		    cmdDrawAu.Click += new System.EventHandler(this.cmdDrawAu_Click);
		    // 
		    // cmdIso
		    // 
		    cmdIso.Location = new System.Drawing.Point(52, 23);
		    cmdIso.Name = "cmdIso";
		    cmdIso.Size = new System.Drawing.Size(34, 24);
		    cmdIso.TabIndex = 7;
		    cmdIso.Text = "ISO";
		    this.ToolTipFormPopups.SetToolTip(cmdIso, "Draw isoflections for the 2 locators");
		    cmdIso.UseVisualStyleBackColor = true;
		    cmdIso.Click += new System.EventHandler(this.cmdIso_Click);
		    // 
		    // cmdTestDrawLine
		    // 
		    cmdTestDrawLine.Location = new System.Drawing.Point(4, 23);
		    cmdTestDrawLine.Name = "cmdTestDrawLine";
		    cmdTestDrawLine.Size = new System.Drawing.Size(44, 24);
		    cmdTestDrawLine.TabIndex = 6;
		    cmdTestDrawLine.Text = "Line";
		    cmdTestDrawLine.Click += new System.EventHandler(this.cmdTestDrawLine_Click);
		    // 
		    // lblDtFinish
		    // 
		    lblDtFinish.Location = new System.Drawing.Point(8, 35);
		    lblDtFinish.Name = "lblDtFinish";
		    lblDtFinish.Size = new System.Drawing.Size(72, 16);
		    lblDtFinish.TabIndex = 14;
		    lblDtFinish.Text = "Date finish:";
		    lblDtFinish.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
		    this.ToolTipFormPopups.SetToolTip(lblDtFinish, "Use date format yyyy-mm-dd i.e. 2004-12-31 other formats might work but this one" +
		            " will always work!  (Click here to set date to today and time to 00:00>23:59)\r\n" +
		            "For Astro maps you must use yyyy-mm-dd!");
		    lblDtFinish.Click += new System.EventHandler(this.lblDtFinish_Click);
		    // 
		    // cmdSearch
		    // 
		    cmdSearch.Location = new System.Drawing.Point(166, 33);
		    cmdSearch.Name = "cmdSearch";
		    cmdSearch.Size = new System.Drawing.Size(88, 24);
		    cmdSearch.TabIndex = 13;
		    cmdSearch.Text = "Get Data";
		    cmdSearch.Click += new System.EventHandler(this.cmdSearch_Click);
		    // 
		    // Label2
		    // 
		    Label2.Location = new System.Drawing.Point(102, 35);
		    Label2.Name = "Label2";
		    Label2.Size = new System.Drawing.Size(74, 16);
		    Label2.TabIndex = 10;
		    Label2.Text = "Time finish:";
		    Label2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
		    this.ToolTipFormPopups.SetToolTip(Label2, "Use only time format like HH:mm i.e. 14:22");
		    // 
		    // Label3
		    // 
		    Label3.Location = new System.Drawing.Point(104, 0);
		    Label3.Name = "Label3";
		    Label3.Size = new System.Drawing.Size(72, 16);
		    Label3.TabIndex = 8;
		    Label3.Text = "Time start:";
		    Label3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
		    this.ToolTipFormPopups.SetToolTip(Label3, "Use only time format like HH:mm i.e. 14:22");
		    // 
		    // lblDate
		    // 
		    lblDate.Location = new System.Drawing.Point(8, 0);
		    lblDate.Name = "lblDate";
		    lblDate.Size = new System.Drawing.Size(72, 16);
		    lblDate.TabIndex = 6;
		    lblDate.Text = "Date start:";
		    lblDate.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
		    this.ToolTipFormPopups.SetToolTip(lblDate, "Use date format yyyy-mm-dd i.e. 2004-12-31 other formats might work but this one" +
		            " will always work!  (Click here to set date to today and time to 00:00>23:59)\r\n" +
		            "For Astro maps you must use yyyy-mm-dd!");
		    lblDate.Click += new System.EventHandler(this.lblDate_Click);
		    // 
		    // mnuResetZoom
		    // 
		    mnuResetZoom.Name = "mnuResetZoom";
		    mnuResetZoom.Size = new System.Drawing.Size(242, 22);
		    mnuResetZoom.Text = "Reset Zoom";
		    mnuResetZoom.Click += new System.EventHandler(this.mnuResetZoom_Click);
		    // 
		    // tss4
		    // 
		    tss4.Name = "tss4";
		    tss4.Size = new System.Drawing.Size(239, 6);
		    // 
		    // mnuZoomMinus
		    // 
		    mnuZoomMinus.BackColor = System.Drawing.SystemColors.Control;
		    mnuZoomMinus.Name = "mnuZoomMinus";
		    mnuZoomMinus.Padding = new System.Windows.Forms.Padding(0);
		    mnuZoomMinus.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.OemMinus)));
		    mnuZoomMinus.Size = new System.Drawing.Size(23, 24);
		    mnuZoomMinus.Text = "—";
		    mnuZoomMinus.Click += new System.EventHandler(this.mnuZoomMinus_Click);
		    // 
		    // mnuZoomPlus
		    // 
		    mnuZoomPlus.BackColor = System.Drawing.SystemColors.Control;
		    mnuZoomPlus.Name = "mnuZoomPlus";
		    mnuZoomPlus.Padding = new System.Windows.Forms.Padding(0);
		    mnuZoomPlus.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Oemplus)));
		    mnuZoomPlus.Size = new System.Drawing.Size(22, 24);
		    mnuZoomPlus.Text = "+ ";
		    mnuZoomPlus.Click += new System.EventHandler(this.mnuZoomPlus_Click);
		    // 
		    // mnuSettings
		    // 
		    mnuSettings.BackColor = System.Drawing.SystemColors.Control;
		    mnuSettings.Name = "mnuSettings";
		    mnuSettings.Padding = new System.Windows.Forms.Padding(0);
		    mnuSettings.Size = new System.Drawing.Size(53, 24);
		    mnuSettings.Text = "&Settings";
		    mnuSettings.Click += new System.EventHandler(this.mnuSettings_Click);
		    // 
		    // mnuLoadSquares
		    // 
		    mnuLoadSquares.Name = "mnuLoadSquares";
		    mnuLoadSquares.Size = new System.Drawing.Size(242, 22);
		    mnuLoadSquares.Text = "Load Squares";
		    mnuLoadSquares.Click += new System.EventHandler(this.mnuLoadSquares_Click);
		    // 
		    // mnuLoadLocatorPairs
		    // 
		    mnuLoadLocatorPairs.Name = "mnuLoadLocatorPairs";
		    mnuLoadLocatorPairs.Size = new System.Drawing.Size(242, 22);
		    mnuLoadLocatorPairs.Text = "Load Loc Pairs";
		    mnuLoadLocatorPairs.Click += new System.EventHandler(this.mnuLoadLocatorPairs_Click);
		    // 
		    // mnuMultiMap
		    // 
		    mnuMultiMap.Name = "mnuMultiMap";
		    mnuMultiMap.Size = new System.Drawing.Size(242, 22);
		    mnuMultiMap.Text = "Multi-Map";
		    mnuMultiMap.Click += new System.EventHandler(this.mnuMultiMap_Click);
		    // 
		    // tss1
		    // 
		    tss1.Name = "tss1";
		    tss1.Size = new System.Drawing.Size(239, 6);
		    // 
		    // mnuGoogleDxcc
		    // 
		    mnuGoogleDxcc.Name = "mnuGoogleDxcc";
		    mnuGoogleDxcc.Size = new System.Drawing.Size(242, 22);
		    mnuGoogleDxcc.Text = "Create GoogleEarth DXCC maps";
		    mnuGoogleDxcc.Click += new System.EventHandler(this.mnuGoogleDxcc_Click);
		    // 
		    // tss2
		    // 
		    tss2.Name = "tss2";
		    tss2.Size = new System.Drawing.Size(239, 6);
		    // 
		    // mnuHfMufSettings
		    // 
		    mnuHfMufSettings.Name = "mnuHfMufSettings";
		    mnuHfMufSettings.Size = new System.Drawing.Size(242, 22);
		    mnuHfMufSettings.Text = "HF MUF Settings";
		    mnuHfMufSettings.Click += new System.EventHandler(this.mnuHfMufSettings_Click);
		    // 
		    // tss3
		    // 
		    tss3.Name = "tss3";
		    tss3.Size = new System.Drawing.Size(239, 6);
		    // 
		    // mnuHfMufPlot
		    // 
		    mnuHfMufPlot.Name = "mnuHfMufPlot";
		    mnuHfMufPlot.Size = new System.Drawing.Size(242, 22);
		    mnuHfMufPlot.Text = "HF BAND (M)UF plot";
		    mnuHfMufPlot.ToolTipText = "Current possibilities for communication on the band selected";
		    mnuHfMufPlot.Click += new System.EventHandler(this.mnuHfMufPlot_Click);
		    // 
		    // mnuHfMufValuesPlot
		    // 
		    mnuHfMufValuesPlot.Name = "mnuHfMufValuesPlot";
		    mnuHfMufValuesPlot.Size = new System.Drawing.Size(242, 22);
		    mnuHfMufValuesPlot.Text = "HF MUF values plot";
		    mnuHfMufValuesPlot.ToolTipText = "Current MUF values in MHz";
		    mnuHfMufValuesPlot.Click += new System.EventHandler(this.mnuHfMufValuesPlot_Click);
		    // 
		    // mnuHfMufColourPlot
		    // 
		    mnuHfMufColourPlot.Name = "mnuHfMufColourPlot";
		    mnuHfMufColourPlot.Size = new System.Drawing.Size(242, 22);
		    mnuHfMufColourPlot.Text = "HF MUF colours plot";
		    mnuHfMufColourPlot.ToolTipText = "Current MUF values, yellow (7MHz) to deep red (50MHz)";
		    mnuHfMufColourPlot.Click += new System.EventHandler(this.mnuHfMufColourPlot_Click);
		    // 
		    // mnuGeoEquator
		    // 
		    mnuGeoEquator.Name = "mnuGeoEquator";
		    mnuGeoEquator.Size = new System.Drawing.Size(226, 22);
		    mnuGeoEquator.Text = "Draw Geomagnetic Equator";
		    mnuGeoEquator.Click += new System.EventHandler(this.mnuGeoEquator_Click);
		    // 
		    // mnuNorthPole
		    // 
		    mnuNorthPole.Name = "mnuNorthPole";
		    mnuNorthPole.Size = new System.Drawing.Size(226, 22);
		    mnuNorthPole.Text = "Get Geomagnetic North Pole";
		    mnuNorthPole.Click += new System.EventHandler(this.mnuNorthPole_Click);
		    // 
		    // mnuSouthPole
		    // 
		    mnuSouthPole.Name = "mnuSouthPole";
		    mnuSouthPole.Size = new System.Drawing.Size(226, 22);
		    mnuSouthPole.Text = "Get Geomagnetic South Pole";
		    mnuSouthPole.Click += new System.EventHandler(this.mnuSouthPole_Click);
		    // 
		    // mnoObject
		    // 
		    mnoObject.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
		            mnuSun,
		            mnuMoon,
		            mnuMercury,
		            mnuVenus,
		            mnuMars,
		            mnuJupiter,
		            mnuSaturn,
		            mnuUranus,
		            mnuNeptune});
		    mnoObject.Name = "mnoObject";
		    mnoObject.Size = new System.Drawing.Size(54, 24);
		    mnoObject.Text = "Object";
		    // 
		    // mnuSun
		    // 
		    mnuSun.Name = "mnuSun";
		    mnuSun.Size = new System.Drawing.Size(135, 22);
		    mnuSun.Text = "00 Sun";
		    mnuSun.Click += new System.EventHandler(this.mnuAstro_Click);
		    // 
		    // mnuMoon
		    // 
		    mnuMoon.Name = "mnuMoon";
		    mnuMoon.Size = new System.Drawing.Size(135, 22);
		    mnuMoon.Text = "01 Moon";
		    mnuMoon.Click += new System.EventHandler(this.mnuAstro_Click);
		    // 
		    // mnuMercury
		    // 
		    mnuMercury.Name = "mnuMercury";
		    mnuMercury.Size = new System.Drawing.Size(135, 22);
		    mnuMercury.Text = "02 Mercury";
		    mnuMercury.Click += new System.EventHandler(this.mnuAstro_Click);
		    // 
		    // mnuVenus
		    // 
		    mnuVenus.Name = "mnuVenus";
		    mnuVenus.Size = new System.Drawing.Size(135, 22);
		    mnuVenus.Text = "03 Venus";
		    mnuVenus.Click += new System.EventHandler(this.mnuAstro_Click);
		    // 
		    // mnuMars
		    // 
		    mnuMars.Name = "mnuMars";
		    mnuMars.Size = new System.Drawing.Size(135, 22);
		    mnuMars.Text = "04 Mars";
		    mnuMars.Click += new System.EventHandler(this.mnuAstro_Click);
		    // 
		    // mnuJupiter
		    // 
		    mnuJupiter.Name = "mnuJupiter";
		    mnuJupiter.Size = new System.Drawing.Size(135, 22);
		    mnuJupiter.Text = "05 Jupiter";
		    mnuJupiter.Click += new System.EventHandler(this.mnuAstro_Click);
		    // 
		    // mnuSaturn
		    // 
		    mnuSaturn.Name = "mnuSaturn";
		    mnuSaturn.Size = new System.Drawing.Size(135, 22);
		    mnuSaturn.Text = "06 Saturn";
		    mnuSaturn.Click += new System.EventHandler(this.mnuAstro_Click);
		    // 
		    // mnuUranus
		    // 
		    mnuUranus.Name = "mnuUranus";
		    mnuUranus.Size = new System.Drawing.Size(135, 22);
		    mnuUranus.Text = "07 Uranus";
		    mnuUranus.Click += new System.EventHandler(this.mnuAstro_Click);
		    // 
		    // mnuNeptune
		    // 
		    mnuNeptune.Name = "mnuNeptune";
		    mnuNeptune.Size = new System.Drawing.Size(135, 22);
		    mnuNeptune.Text = "08 Neptune";
		    mnuNeptune.Click += new System.EventHandler(this.mnuAstro_Click);
		    // 
		    // mnuHelp
		    // 
		    mnuHelp.BackColor = System.Drawing.SystemColors.Control;
		    mnuHelp.Name = "mnuHelp";
		    mnuHelp.Padding = new System.Windows.Forms.Padding(0);
		    mnuHelp.Size = new System.Drawing.Size(36, 24);
		    mnuHelp.Text = "&Help";
		    mnuHelp.Click += new System.EventHandler(this.mnuHelp_Click);
		    // 
		    // mnuExit
		    // 
		    mnuExit.BackColor = System.Drawing.SystemColors.Control;
		    mnuExit.Name = "mnuExit";
		    mnuExit.Padding = new System.Windows.Forms.Padding(0);
		    mnuExit.Size = new System.Drawing.Size(30, 24);
		    mnuExit.Text = "E&xit";
		    mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
		    // 
		    // mnuCopy
		    // 
		    mnuCopy.Name = "mnuCopy";
		    mnuCopy.Size = new System.Drawing.Size(231, 22);
		    mnuCopy.Text = "Copy Picture";
		    mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);
		    // 
		    // mnuSave
		    // 
		    mnuSave.Name = "mnuSave";
		    mnuSave.Size = new System.Drawing.Size(231, 22);
		    mnuSave.Text = "Save to file";
		    mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
		    // 
		    // tts2
		    // 
		    tts2.Name = "tts2";
		    tts2.Size = new System.Drawing.Size(228, 6);
		    // 
		    // mnuClearScatter
		    // 
		    mnuClearScatter.Name = "mnuClearScatter";
		    mnuClearScatter.Size = new System.Drawing.Size(231, 22);
		    mnuClearScatter.Text = "Clear stored scatter point";
		    mnuClearScatter.Click += new System.EventHandler(this.mnuClearScatter_Click);
		    // 
		    // tts1
		    // 
		    tts1.Name = "tts1";
		    tts1.Size = new System.Drawing.Size(228, 6);
		    // 
		    // mnuDrawMapCentre
		    // 
		    mnuDrawMapCentre.Name = "mnuDrawMapCentre";
		    mnuDrawMapCentre.Size = new System.Drawing.Size(231, 22);
		    mnuDrawMapCentre.Text = "Draw Map centred on this position";
		    mnuDrawMapCentre.Click += new System.EventHandler(this.mnuDrawMapCentre_Click);
		    // 
		    // cmdT1Min
		    // 
		    cmdT1Min.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
		    cmdT1Min.Dock = System.Windows.Forms.DockStyle.Right;
		    cmdT1Min.FlatAppearance.BorderColor = System.Drawing.Color.White;
		    cmdT1Min.FlatAppearance.BorderSize = 2;
		    cmdT1Min.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
		    cmdT1Min.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    cmdT1Min.Location = new System.Drawing.Point(451, 0);
		    cmdT1Min.Margin = new System.Windows.Forms.Padding(0);
		    cmdT1Min.Name = "cmdT1Min";
		    cmdT1Min.Size = new System.Drawing.Size(20, 21);
		    cmdT1Min.TabIndex = 7;
		    cmdT1Min.TabStop = false;
		    cmdT1Min.Text = "_";
		    cmdT1Min.TextAlign = System.Drawing.ContentAlignment.TopCenter;
		    cmdT1Min.UseVisualStyleBackColor = true;
		    cmdT1Min.Click += new System.EventHandler(this.cmdT1Min_Click);
		    // 
		    // cmdT1Max
		    // 
		    cmdT1Max.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
		    cmdT1Max.Dock = System.Windows.Forms.DockStyle.Right;
		    cmdT1Max.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
		    cmdT1Max.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    cmdT1Max.Location = new System.Drawing.Point(471, 0);
		    cmdT1Max.Name = "cmdT1Max";
		    cmdT1Max.Size = new System.Drawing.Size(20, 21);
		    cmdT1Max.TabIndex = 6;
		    cmdT1Max.TabStop = false;
		    cmdT1Max.Text = "+";
		    cmdT1Max.TextAlign = System.Drawing.ContentAlignment.TopCenter;
		    cmdT1Max.UseVisualStyleBackColor = true;
		    cmdT1Max.Click += new System.EventHandler(this.cmdT1Max_Click);
		    // 
		    // cmdT1X
		    // 
		    cmdT1X.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
		    cmdT1X.Dock = System.Windows.Forms.DockStyle.Right;
		    cmdT1X.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
		    cmdT1X.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    cmdT1X.Location = new System.Drawing.Point(491, 0);
		    cmdT1X.Name = "cmdT1X";
		    cmdT1X.Size = new System.Drawing.Size(20, 21);
		    cmdT1X.TabIndex = 5;
		    cmdT1X.TabStop = false;
		    cmdT1X.Text = "X";
		    cmdT1X.TextAlign = System.Drawing.ContentAlignment.TopCenter;
		    cmdT1X.UseVisualStyleBackColor = true;
		    cmdT1X.Click += new System.EventHandler(this.cmdT1X_Click);
		    // 
		    // pctS
		    // 
		    pctS.Cursor = System.Windows.Forms.Cursors.SizeNS;
		    pctS.Dock = System.Windows.Forms.DockStyle.Fill;
		    pctS.Location = new System.Drawing.Point(10, 0);
		    pctS.Margin = new System.Windows.Forms.Padding(0);
		    pctS.Name = "pctS";
		    pctS.Size = new System.Drawing.Size(497, 3);
		    pctS.TabIndex = 2;
		    pctS.TabStop = false;
		    pctS.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pctS_MouseDown);
		    pctS.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pctS_MouseMove);
		    pctS.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pctS_MouseUp);
		    // 
		    // pctSE
		    // 
		    pctSE.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
		    pctSE.Dock = System.Windows.Forms.DockStyle.Right;
		    pctSE.Location = new System.Drawing.Point(507, 0);
		    pctSE.Margin = new System.Windows.Forms.Padding(0);
		    pctSE.Name = "pctSE";
		    pctSE.Size = new System.Drawing.Size(10, 3);
		    pctSE.TabIndex = 1;
		    pctSE.TabStop = false;
		    pctSE.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pctSE_MouseDown);
		    pctSE.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pctSE_MouseMove);
		    pctSE.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pctSE_MouseUp);
		    // 
		    // pctSW
		    // 
		    pctSW.Cursor = System.Windows.Forms.Cursors.SizeNESW;
		    pctSW.Dock = System.Windows.Forms.DockStyle.Left;
		    pctSW.Location = new System.Drawing.Point(0, 0);
		    pctSW.Margin = new System.Windows.Forms.Padding(0);
		    pctSW.Name = "pctSW";
		    pctSW.Size = new System.Drawing.Size(10, 3);
		    pctSW.TabIndex = 0;
		    pctSW.TabStop = false;
		    pctSW.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pctSW_MouseDown);
		    pctSW.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pctSW_MouseMove);
		    pctSW.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pctSW_MouseUp);
		    // 
		    // pctN
		    // 
		    pctN.Cursor = System.Windows.Forms.Cursors.SizeNS;
		    pctN.Dock = System.Windows.Forms.DockStyle.Fill;
		    pctN.Location = new System.Drawing.Point(3, 0);
		    pctN.Margin = new System.Windows.Forms.Padding(0);
		    pctN.Name = "pctN";
		    pctN.Size = new System.Drawing.Size(504, 3);
		    pctN.TabIndex = 2;
		    pctN.TabStop = false;
		    pctN.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pctN_MouseDown);
		    pctN.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pctN_MouseMove);
		    pctN.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pctN_MouseUp);
		    // 
		    // pctNE
		    // 
		    pctNE.Cursor = System.Windows.Forms.Cursors.SizeNESW;
		    pctNE.Dock = System.Windows.Forms.DockStyle.Right;
		    pctNE.Location = new System.Drawing.Point(507, 0);
		    pctNE.Margin = new System.Windows.Forms.Padding(0);
		    pctNE.Name = "pctNE";
		    pctNE.Size = new System.Drawing.Size(10, 3);
		    pctNE.TabIndex = 1;
		    pctNE.TabStop = false;
		    pctNE.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pctNE_MouseDown);
		    pctNE.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pctNE_MouseMove);
		    pctNE.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pctNE_MouseUp);
		    // 
		    // pctNW
		    // 
		    pctNW.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
		    pctNW.Dock = System.Windows.Forms.DockStyle.Left;
		    pctNW.Location = new System.Drawing.Point(0, 0);
		    pctNW.Margin = new System.Windows.Forms.Padding(0);
		    pctNW.Name = "pctNW";
		    pctNW.Size = new System.Drawing.Size(3, 3);
		    pctNW.TabIndex = 0;
		    pctNW.TabStop = false;
		    pctNW.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pctNW_MouseDown);
		    pctNW.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pctNW_MouseMove);
		    pctNW.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pctNW_MouseUp);
		    // 
		    // pctW
		    // 
		    pctW.Cursor = System.Windows.Forms.Cursors.SizeWE;
		    pctW.Dock = System.Windows.Forms.DockStyle.Left;
		    pctW.Location = new System.Drawing.Point(0, 3);
		    pctW.Margin = new System.Windows.Forms.Padding(0);
		    pctW.Name = "pctW";
		    pctW.Size = new System.Drawing.Size(3, 272);
		    pctW.TabIndex = 2;
		    pctW.TabStop = false;
		    pctW.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pctW_MouseDown);
		    pctW.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pctW_MouseMove);
		    pctW.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pctW_MouseUp);
		    // 
		    // pctE
		    // 
		    pctE.Cursor = System.Windows.Forms.Cursors.SizeWE;
		    pctE.Dock = System.Windows.Forms.DockStyle.Right;
		    pctE.Location = new System.Drawing.Point(514, 3);
		    pctE.Margin = new System.Windows.Forms.Padding(0);
		    pctE.Name = "pctE";
		    pctE.Size = new System.Drawing.Size(3, 272);
		    pctE.TabIndex = 3;
		    pctE.TabStop = false;
		    pctE.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pctE_MouseDown);
		    pctE.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pctE_MouseMove);
		    pctE.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pctE_MouseUp);
		    // 
		    // lblAstInterval
		    // 
		    lblAstInterval.Location = new System.Drawing.Point(168, 40);
		    lblAstInterval.Name = "lblAstInterval";
		    lblAstInterval.Size = new System.Drawing.Size(64, 16);
		    lblAstInterval.TabIndex = 24;
		    lblAstInterval.Text = "span type";
		    lblAstInterval.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
		    this.ToolTipFormPopups.SetToolTip(lblAstInterval, "Choose year, day, min etc. This uses the Interval box as the step.\r\ni.e. select ye" +
		            "ar and interval 1000 to step in 1000 year intervals.");
		    // 
		    // cmdDrawPot
		    // 
		    cmdDrawPot.Location = new System.Drawing.Point(138, 23);
		    cmdDrawPot.Name = "cmdDrawPot";
		    cmdDrawPot.Size = new System.Drawing.Size(34, 24);
		    cmdDrawPot.TabIndex = 11;
		    cmdDrawPot.Text = "PTL";
		    this.frmDxcToolTips.SetToolTip(cmdDrawPot, "Draw radial based on the locator set in the 1st box in this tool and your radial s" +
		            "ettings");
		    cmdDrawPot.UseVisualStyleBackColor = true;
		    cmdDrawPot.Click += new System.EventHandler(this.cmdDrawPot_Click);
		    // 
		    // pnlS
		    // 
		    this.pnlS.Controls.Add(pctS);
		    this.pnlS.Controls.Add(pctSE);
		    this.pnlS.Controls.Add(pctSW);
		    this.pnlS.Dock = System.Windows.Forms.DockStyle.Bottom;
		    this.pnlS.Location = new System.Drawing.Point(0, 275);
		    this.pnlS.Margin = new System.Windows.Forms.Padding(0);
		    this.pnlS.Name = "pnlS";
		    this.pnlS.Size = new System.Drawing.Size(517, 3);
		    this.pnlS.TabIndex = 0;
		    // 
		    // pnlN
		    // 
		    this.pnlN.Controls.Add(pctN);
		    this.pnlN.Controls.Add(pctNE);
		    this.pnlN.Controls.Add(pctNW);
		    this.pnlN.Dock = System.Windows.Forms.DockStyle.Top;
		    this.pnlN.Location = new System.Drawing.Point(0, 0);
		    this.pnlN.Margin = new System.Windows.Forms.Padding(0);
		    this.pnlN.Name = "pnlN";
		    this.pnlN.Size = new System.Drawing.Size(517, 3);
		    this.pnlN.TabIndex = 1;
		    // 
		    // pnlTitle
		    // 
		    this.pnlTitle.Controls.Add(cmdT1Min);
		    this.pnlTitle.Controls.Add(cmdT1Max);
		    this.pnlTitle.Controls.Add(cmdT1X);
		    this.pnlTitle.Controls.Add(this.lblTitle);
		    this.pnlTitle.Controls.Add(this.pnlTitleBottom);
		    this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
		    this.pnlTitle.Location = new System.Drawing.Point(3, 3);
		    this.pnlTitle.Margin = new System.Windows.Forms.Padding(0);
		    this.pnlTitle.Name = "pnlTitle";
		    this.pnlTitle.Size = new System.Drawing.Size(511, 24);
		    this.pnlTitle.TabIndex = 4;
		    // 
		    // lblTitle
		    // 
		    this.lblTitle.BackColor = System.Drawing.Color.White;
		    this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
		    this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.lblTitle.Location = new System.Drawing.Point(0, 0);
		    this.lblTitle.Margin = new System.Windows.Forms.Padding(3);
		    this.lblTitle.Name = "lblTitle";
		    this.lblTitle.Size = new System.Drawing.Size(511, 21);
		    this.lblTitle.TabIndex = 4;
		    this.lblTitle.Text = "Tester";
		    this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		    this.lblTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblTitle_MouseDown);
		    this.lblTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblTitle_MouseMove);
		    this.lblTitle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblTitle_MouseUp);
		    // 
		    // pnlTitleBottom
		    // 
		    this.pnlTitleBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
		    this.pnlTitleBottom.Location = new System.Drawing.Point(0, 21);
		    this.pnlTitleBottom.Margin = new System.Windows.Forms.Padding(0);
		    this.pnlTitleBottom.Name = "pnlTitleBottom";
		    this.pnlTitleBottom.Size = new System.Drawing.Size(511, 3);
		    this.pnlTitleBottom.TabIndex = 3;
		    // 
		    // cboInterval
		    // 
		    this.cboInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.cboInterval.FormattingEnabled = true;
		    this.cboInterval.Location = new System.Drawing.Point(195, 15);
		    this.cboInterval.Name = "cboInterval";
		    this.cboInterval.Size = new System.Drawing.Size(61, 21);
		    this.cboInterval.TabIndex = 5;
		    this.ToolTipFormPopups.SetToolTip(this.cboInterval, "time interval for creating maps (based on span type)");
		    this.cboInterval.SelectedIndexChanged += new System.EventHandler(this.cboInterval_SelectedIndexChanged);
		    // 
		    // txtTimeFinishMulti
		    // 
		    this.txtTimeFinishMulti.Location = new System.Drawing.Point(115, 55);
		    this.txtTimeFinishMulti.MaxLength = 5;
		    this.txtTimeFinishMulti.Name = "txtTimeFinishMulti";
		    this.txtTimeFinishMulti.Size = new System.Drawing.Size(43, 20);
		    this.txtTimeFinishMulti.TabIndex = 3;
		    this.txtTimeFinishMulti.Text = "23:59";
		    this.ToolTipFormPopups.SetToolTip(this.txtTimeFinishMulti, "Use only time format like HH:mm i.e. 14:22");
		    // 
		    // cmdBrowse
		    // 
		    this.cmdBrowse.BackColor = System.Drawing.SystemColors.Info;
		    this.cmdBrowse.Location = new System.Drawing.Point(162, 15);
		    this.cmdBrowse.Name = "cmdBrowse";
		    this.cmdBrowse.Size = new System.Drawing.Size(29, 22);
		    this.cmdBrowse.TabIndex = 4;
		    this.cmdBrowse.Text = "...";
		    this.ToolTipFormPopups.SetToolTip(this.cmdBrowse, "Folder for saving files into");
		    this.cmdBrowse.UseVisualStyleBackColor = false;
		    this.cmdBrowse.Click += new System.EventHandler(this.cmdBrowse_Click);
		    // 
		    // txtTimeStartMulti
		    // 
		    this.txtTimeStartMulti.Location = new System.Drawing.Point(115, 16);
		    this.txtTimeStartMulti.MaxLength = 5;
		    this.txtTimeStartMulti.Name = "txtTimeStartMulti";
		    this.txtTimeStartMulti.Size = new System.Drawing.Size(43, 20);
		    this.txtTimeStartMulti.TabIndex = 2;
		    this.txtTimeStartMulti.Text = "00:00";
		    this.ToolTipFormPopups.SetToolTip(this.txtTimeStartMulti, "Use only time format like HH:mm i.e. 14:22");
		    // 
		    // txtDateFinish
		    // 
		    this.txtDateFinish.Location = new System.Drawing.Point(8, 52);
		    this.txtDateFinish.MaxLength = 10;
		    this.txtDateFinish.Name = "txtDateFinish";
		    this.txtDateFinish.Size = new System.Drawing.Size(103, 20);
		    this.txtDateFinish.TabIndex = 15;
		    this.ToolTipFormPopups.SetToolTip(this.txtDateFinish, "Use date format yyyy-mm-dd i.e. 2004-12-31 other formats might work but this one" +
		            " will always work! \r\nFor Astro maps you must use yyyy-mm-dd!");
		    // 
		    // txtDateStart
		    // 
		    this.txtDateStart.Location = new System.Drawing.Point(8, 15);
		    this.txtDateStart.MaxLength = 10;
		    this.txtDateStart.Name = "txtDateStart";
		    this.txtDateStart.Size = new System.Drawing.Size(103, 20);
		    this.txtDateStart.TabIndex = 7;
		    this.ToolTipFormPopups.SetToolTip(this.txtDateStart, "Use date format yyyy-mm-dd i.e. 2004-12-31 other formats might work but this one" +
		            " will always work! \r\nFor Astro maps you must use yyyy-mm-dd!");
		    // 
		    // pnlMap
		    // 
		    this.pnlMap.AutoScroll = true;
		    this.pnlMap.Controls.Add(this.pnlMultiMap);
		    this.pnlMap.Controls.Add(this.pnlSquares);
		    this.pnlMap.Controls.Add(this.pnlMapByDate);
		    this.pnlMap.Controls.Add(this.pctMapping);
		    this.pnlMap.Controls.Add(this.pnlTT);
		    this.pnlMap.Dock = System.Windows.Forms.DockStyle.Fill;
		    this.pnlMap.Location = new System.Drawing.Point(3, 27);
		    this.pnlMap.Name = "pnlMap";
		    this.pnlMap.Size = new System.Drawing.Size(511, 248);
		    this.pnlMap.TabIndex = 7;
		    // 
		    // pnlMultiMap
		    // 
		    this.pnlMultiMap.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		    this.pnlMultiMap.Controls.Add(this.cboIntervalAstro);
		    this.pnlMultiMap.Controls.Add(lblAstInterval);
		    this.pnlMultiMap.Controls.Add(this.cboMultiSpan);
		    this.pnlMultiMap.Controls.Add(this.cboImageType);
		    this.pnlMultiMap.Controls.Add(this.cboInterval);
		    this.pnlMultiMap.Controls.Add(Label7);
		    this.pnlMultiMap.Controls.Add(Label6);
		    this.pnlMultiMap.Controls.Add(Label5);
		    this.pnlMultiMap.Controls.Add(this.chkMakeTif);
		    this.pnlMultiMap.Controls.Add(this.txtDateMultiFinish);
		    this.pnlMultiMap.Controls.Add(lblDtFin);
		    this.pnlMultiMap.Controls.Add(this.chkMakeFiles);
		    this.pnlMultiMap.Controls.Add(this.cmdBrowse);
		    this.pnlMultiMap.Controls.Add(this.cmdMultiMaps);
		    this.pnlMultiMap.Controls.Add(this.txtTimeFinishMulti);
		    this.pnlMultiMap.Controls.Add(Label1);
		    this.pnlMultiMap.Controls.Add(this.txtTimeStartMulti);
		    this.pnlMultiMap.Controls.Add(Label4);
		    this.pnlMultiMap.Controls.Add(this.txtDateMultiStart);
		    this.pnlMultiMap.Controls.Add(lblDtSt);
		    this.pnlMultiMap.Location = new System.Drawing.Point(3, 122);
		    this.pnlMultiMap.Name = "pnlMultiMap";
		    this.pnlMultiMap.Size = new System.Drawing.Size(385, 85);
		    this.pnlMultiMap.TabIndex = 15;
		    this.pnlMultiMap.Visible = false;
		    // 
		    // cboIntervalAstro
		    // 
		    this.cboIntervalAstro.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.cboIntervalAstro.FormattingEnabled = true;
		    this.cboIntervalAstro.Items.AddRange(new object[] {
		            "year",
		            "month",
		            "day",
		            "hour",
		            "minute"});
		    this.cboIntervalAstro.Location = new System.Drawing.Point(166, 55);
		    this.cboIntervalAstro.Name = "cboIntervalAstro";
		    this.cboIntervalAstro.Size = new System.Drawing.Size(61, 21);
		    this.cboIntervalAstro.TabIndex = 23;
		    this.ToolTipFormPopups.SetToolTip(this.cboIntervalAstro, "Choose year, day, min etc. This uses the Interval box as the step.\r\ni.e. select ye" +
		            "ar and interval 1000 to step in 1000 year intervals.");
		    // 
		    // cboMultiSpan
		    // 
		    this.cboMultiSpan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.cboMultiSpan.FormattingEnabled = true;
		    this.cboMultiSpan.Location = new System.Drawing.Point(258, 15);
		    this.cboMultiSpan.Name = "cboMultiSpan";
		    this.cboMultiSpan.Size = new System.Drawing.Size(61, 21);
		    this.cboMultiSpan.TabIndex = 19;
		    this.ToolTipFormPopups.SetToolTip(this.cboMultiSpan, "Span (only used with span type minutes). Means you can set an overlap or underlap" +
		            " on the interval.");
		    // 
		    // cboImageType
		    // 
		    this.cboImageType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.cboImageType.FormattingEnabled = true;
		    this.cboImageType.Items.AddRange(new object[] {
		            "1-PNG",
		            "2-GIF",
		            "3-JPG",
		            "4-BMP",
		            "5-TIF",
		            "6-WMF"});
		    this.cboImageType.Location = new System.Drawing.Point(321, 15);
		    this.cboImageType.Name = "cboImageType";
		    this.cboImageType.Size = new System.Drawing.Size(60, 21);
		    this.cboImageType.TabIndex = 6;
		    this.ToolTipFormPopups.SetToolTip(this.cboImageType, "Image file type for the files being written to the harddisk");
		    // 
		    // chkMakeTif
		    // 
		    this.chkMakeTif.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
		    this.chkMakeTif.Location = new System.Drawing.Point(233, 59);
		    this.chkMakeTif.Name = "chkMakeTif";
		    this.chkMakeTif.Size = new System.Drawing.Size(53, 17);
		    this.chkMakeTif.TabIndex = 8;
		    this.chkMakeTif.Text = "Tif?";
		    this.ToolTipFormPopups.SetToolTip(this.chkMakeTif, resources.GetString("chkMakeTif.ToolTip"));
		    this.chkMakeTif.UseVisualStyleBackColor = true;
		    // 
		    // txtDateMultiFinish
		    // 
		    this.txtDateMultiFinish.Location = new System.Drawing.Point(8, 55);
		    this.txtDateMultiFinish.MaxLength = 10;
		    this.txtDateMultiFinish.Name = "txtDateMultiFinish";
		    this.txtDateMultiFinish.Size = new System.Drawing.Size(101, 20);
		    this.txtDateMultiFinish.TabIndex = 1;
		    this.ToolTipFormPopups.SetToolTip(this.txtDateMultiFinish, "Use date format yyyy-mm-dd i.e. 2004-12-31 other formats might work but this one" +
		            " will always work! \r\nFor Astro maps you must use yyyy-mm-dd!");
		    // 
		    // chkMakeFiles
		    // 
		    this.chkMakeFiles.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
		    this.chkMakeFiles.Location = new System.Drawing.Point(233, 41);
		    this.chkMakeFiles.Name = "chkMakeFiles";
		    this.chkMakeFiles.Size = new System.Drawing.Size(53, 17);
		    this.chkMakeFiles.TabIndex = 7;
		    this.chkMakeFiles.Text = "Files?";
		    this.ToolTipFormPopups.SetToolTip(this.chkMakeFiles, resources.GetString("chkMakeFiles.ToolTip"));
		    this.chkMakeFiles.UseVisualStyleBackColor = true;
		    // 
		    // cmdMultiMaps
		    // 
		    this.cmdMultiMaps.Location = new System.Drawing.Point(292, 51);
		    this.cmdMultiMaps.Name = "cmdMultiMaps";
		    this.cmdMultiMaps.Size = new System.Drawing.Size(88, 24);
		    this.cmdMultiMaps.TabIndex = 9;
		    this.cmdMultiMaps.Text = "Create";
		    this.ToolTipFormPopups.SetToolTip(this.cmdMultiMaps, "Create multiple maps");
		    this.cmdMultiMaps.Click += new System.EventHandler(this.cmdMultiMaps_Click);
		    // 
		    // txtDateMultiStart
		    // 
		    this.txtDateMultiStart.Location = new System.Drawing.Point(8, 16);
		    this.txtDateMultiStart.MaxLength = 10;
		    this.txtDateMultiStart.Name = "txtDateMultiStart";
		    this.txtDateMultiStart.Size = new System.Drawing.Size(101, 20);
		    this.txtDateMultiStart.TabIndex = 0;
		    this.ToolTipFormPopups.SetToolTip(this.txtDateMultiStart, "Use date format yyyy-mm-dd i.e. 2004-12-31 other formats might work but this one" +
		            " will always work! \r\nFor Astro maps you must use yyyy-mm-dd!");
		    // 
		    // pnlSquares
		    // 
		    this.pnlSquares.AutoScroll = true;
		    this.pnlSquares.BackColor = System.Drawing.Color.Transparent;
		    this.pnlSquares.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		    this.pnlSquares.Controls.Add(cmdDrawPot);
		    this.pnlSquares.Controls.Add(this.txtQTF);
		    this.pnlSquares.Controls.Add(this.chkAuOutOfBounds);
		    this.pnlSquares.Controls.Add(cmdDrawAu);
		    this.pnlSquares.Controls.Add(cmdIso);
		    this.pnlSquares.Controls.Add(cmdTestDrawLine);
		    this.pnlSquares.Controls.Add(this.txtLoc2);
		    this.pnlSquares.Controls.Add(this.txtLoc1);
		    this.pnlSquares.Location = new System.Drawing.Point(217, 73);
		    this.pnlSquares.Name = "pnlSquares";
		    this.pnlSquares.Size = new System.Drawing.Size(188, 85);
		    this.pnlSquares.TabIndex = 13;
		    this.frmDxcToolTips.SetToolTip(this.pnlSquares, "Enter to and from locators to draw a line on the screen");
		    this.pnlSquares.Visible = false;
		    // 
		    // txtQTF
		    // 
		    this.txtQTF.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
		    this.txtQTF.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.txtQTF.Location = new System.Drawing.Point(88, 48);
		    this.txtQTF.MaxLength = 7;
		    this.txtQTF.Name = "txtQTF";
		    this.txtQTF.Size = new System.Drawing.Size(44, 20);
		    this.txtQTF.TabIndex = 10;
		    this.ToolTipFormPopups.SetToolTip(this.txtQTF, resources.GetString("txtQTF.ToolTip"));
		    // 
		    // chkAuOutOfBounds
		    // 
		    this.chkAuOutOfBounds.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
		    this.chkAuOutOfBounds.Location = new System.Drawing.Point(7, 48);
		    this.chkAuOutOfBounds.Name = "chkAuOutOfBounds";
		    this.chkAuOutOfBounds.Size = new System.Drawing.Size(79, 17);
		    this.chkAuOutOfBounds.TabIndex = 9;
		    this.chkAuOutOfBounds.Text = "Au<>bnd?";
		    this.ToolTipFormPopups.SetToolTip(this.chkAuOutOfBounds, "Ticked this will make the aurora calculations biased towards outside of boundary " +
		            "points (based on the 2 locators set)\r\nNOTE!!! This is based on EXTREMES and not" +
		            " the normal type of auroras!");
		    this.chkAuOutOfBounds.UseVisualStyleBackColor = true;
		    // 
		    // txtLoc2
		    // 
		    this.txtLoc2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
		    this.txtLoc2.Location = new System.Drawing.Point(90, 3);
		    this.txtLoc2.MaxLength = 12;
		    this.txtLoc2.Name = "txtLoc2";
		    this.txtLoc2.Size = new System.Drawing.Size(82, 20);
		    this.txtLoc2.TabIndex = 5;
		    this.txtLoc2.Text = "JO56HH";
		    this.ToolTipFormPopups.SetToolTip(this.txtLoc2, "Enter to and from locators to draw a line (or isoflective plot) on the screen");
		    // 
		    // txtLoc1
		    // 
		    this.txtLoc1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
		    this.txtLoc1.Location = new System.Drawing.Point(4, 3);
		    this.txtLoc1.MaxLength = 12;
		    this.txtLoc1.Name = "txtLoc1";
		    this.txtLoc1.Size = new System.Drawing.Size(82, 20);
		    this.txtLoc1.TabIndex = 4;
		    this.txtLoc1.Text = "IN79JX";
		    this.ToolTipFormPopups.SetToolTip(this.txtLoc1, "Enter to and from locators to draw a line (or isoflective plot) on the screen");
		    // 
		    // pnlMapByDate
		    // 
		    this.pnlMapByDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		    this.pnlMapByDate.Controls.Add(this.txtDateFinish);
		    this.pnlMapByDate.Controls.Add(this.txtDateStart);
		    this.pnlMapByDate.Controls.Add(lblDtFinish);
		    this.pnlMapByDate.Controls.Add(cmdSearch);
		    this.pnlMapByDate.Controls.Add(this.txtTimeFinish);
		    this.pnlMapByDate.Controls.Add(Label2);
		    this.pnlMapByDate.Controls.Add(this.txtTimeStart);
		    this.pnlMapByDate.Controls.Add(Label3);
		    this.pnlMapByDate.Controls.Add(lblDate);
		    this.pnlMapByDate.Location = new System.Drawing.Point(29, 3);
		    this.pnlMapByDate.Name = "pnlMapByDate";
		    this.pnlMapByDate.Size = new System.Drawing.Size(263, 82);
		    this.pnlMapByDate.TabIndex = 14;
		    this.pnlMapByDate.Visible = false;
		    // 
		    // txtTimeFinish
		    // 
		    this.txtTimeFinish.Location = new System.Drawing.Point(117, 52);
		    this.txtTimeFinish.MaxLength = 5;
		    this.txtTimeFinish.Name = "txtTimeFinish";
		    this.txtTimeFinish.Size = new System.Drawing.Size(43, 20);
		    this.txtTimeFinish.TabIndex = 11;
		    this.txtTimeFinish.Text = "23:59";
		    this.ToolTipFormPopups.SetToolTip(this.txtTimeFinish, "Use only time format like HH:mm i.e. 14:22");
		    // 
		    // txtTimeStart
		    // 
		    this.txtTimeStart.Location = new System.Drawing.Point(117, 15);
		    this.txtTimeStart.MaxLength = 5;
		    this.txtTimeStart.Name = "txtTimeStart";
		    this.txtTimeStart.Size = new System.Drawing.Size(43, 20);
		    this.txtTimeStart.TabIndex = 9;
		    this.txtTimeStart.Text = "00:00";
		    this.ToolTipFormPopups.SetToolTip(this.txtTimeStart, "Use only time format like HH:mm i.e. 14:22");
		    // 
		    // pctMapping
		    // 
		    this.pctMapping.BackColor = System.Drawing.Color.LightSkyBlue;
		    this.pctMapping.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
		    this.pctMapping.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		    this.pctMapping.Enabled = false;
		    this.pctMapping.Location = new System.Drawing.Point(0, 0);
		    this.pctMapping.Name = "pctMapping";
		    this.pctMapping.Size = new System.Drawing.Size(414, 207);
		    this.pctMapping.TabIndex = 12;
		    this.pctMapping.TabStop = false;
		    this.pctMapping.DoubleClick += new System.EventHandler(this.pctMapping_DoubleClick);
		    this.pctMapping.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pctMapping_MouseDown);
		    this.pctMapping.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pctMapping_MouseMove);
		    this.pctMapping.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pctMapping_MouseUp);
		    // 
		    // pnlTT
		    // 
		    this.pnlTT.AutoSize = true;
		    this.pnlTT.BackColor = System.Drawing.Color.Transparent;
		    this.pnlTT.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
		    this.pnlTT.Dock = System.Windows.Forms.DockStyle.Fill;
		    this.pnlTT.ForeColor = System.Drawing.Color.Transparent;
		    this.pnlTT.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		    this.pnlTT.Location = new System.Drawing.Point(0, 0);
		    this.pnlTT.Name = "pnlTT";
		    this.pnlTT.Size = new System.Drawing.Size(511, 248);
		    this.pnlTT.TabIndex = 16;
		    this.pnlTT.DoubleClick += new System.EventHandler(this.pnlTT_DoubleClick);
		    this.pnlTT.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlTT_MouseDown);
		    this.pnlTT.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlTT_MouseMove);
		    this.pnlTT.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlTT_MouseUp);
		    // 
		    // tmrDrawSpots
		    // 
		    this.tmrDrawSpots.Enabled = true;
		    this.tmrDrawSpots.Interval = 3000;
		    this.tmrDrawSpots.Tick += new System.EventHandler(this.tmrDrawSpots_Tick);
		    // 
		    // dlgSaveFile
		    // 
		    this.dlgSaveFile.DefaultExt = "png";
		    this.dlgSaveFile.Filter = "PNG Files|*.png|GIF Files|*.gif|JPG Files|*.jpg|BMP Files|*.bmp|Tiff Files|*.tif|" +
		            "WMF Files|*.wmf|EMF Files|*.emf|eXIF Files|*.exif|Icon Files|*.ico";
		    this.dlgSaveFile.Title = "Save Window to file";
		    this.dlgSaveFile.FileOk += new System.ComponentModel.CancelEventHandler(this.dlgSaveFile_FileOk);
		    // 
		    // MnuFreqList
		    // 
		    this.MnuFreqList.Name = "MnuFreqList";
		    this.MnuFreqList.Size = new System.Drawing.Size(42, 24);
		    this.MnuFreqList.Text = "Freq";
		    // 
		    // mnuTest
		    // 
		    this.mnuTest.Name = "mnuTest";
		    this.mnuTest.Size = new System.Drawing.Size(87, 24);
		    this.mnuTest.Text = "Debug 12345";
		    this.mnuTest.Click += new System.EventHandler(this.mnuTest_Click);
		    // 
		    // frmDxcToolTips
		    // 
		    this.frmDxcToolTips.AutomaticDelay = 10;
		    this.frmDxcToolTips.AutoPopDelay = 10000;
		    this.frmDxcToolTips.InitialDelay = 10;
		    this.frmDxcToolTips.ReshowDelay = 20;
		    this.frmDxcToolTips.ShowAlways = true;
		    // 
		    // dlgOpenFile
		    // 
		    this.dlgOpenFile.DefaultExt = "*.txt";
		    this.dlgOpenFile.Filter = "Text Files|*.txt|Csv Files|*.csv|All Files|*.*";
		    this.dlgOpenFile.FileOk += new System.ComponentModel.CancelEventHandler(this.dlgOpenFile_FileOk);
		    // 
		    // msMapper
		    // 
		    this.msMapper.BackColor = System.Drawing.SystemColors.Control;
		    this.msMapper.Dock = System.Windows.Forms.DockStyle.None;
		    this.msMapper.GripMargin = new System.Windows.Forms.Padding(0);
		    this.msMapper.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
		            mnuZoomMinus,
		            this.mnuZoom,
		            mnuZoomPlus,
		            mnuSettings,
		            this.MnuFreqList,
		            this.mnuTools,
		            this.mnuGeo,
		            mnoObject,
		            this.mnuAstroSettings,
		            mnuHelp,
		            this.mnuTest,
		            mnuExit});
		    this.msMapper.Location = new System.Drawing.Point(-86, 16);
		    this.msMapper.Name = "msMapper";
		    this.msMapper.Padding = new System.Windows.Forms.Padding(0);
		    this.msMapper.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
		    this.msMapper.ShowItemToolTips = true;
		    this.msMapper.Size = new System.Drawing.Size(520, 24);
		    this.msMapper.TabIndex = 6;
		    // 
		    // mnuZoom
		    // 
		    this.mnuZoom.AutoSize = false;
		    this.mnuZoom.BackColor = System.Drawing.SystemColors.Control;
		    this.mnuZoom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
		    this.mnuZoom.Name = "mnuZoom";
		    this.mnuZoom.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
		    this.mnuZoom.Padding = new System.Windows.Forms.Padding(0);
		    this.mnuZoom.Size = new System.Drawing.Size(85, 24);
		    this.mnuZoom.Text = "Zoom x 100";
		    this.mnuZoom.ToolTipText = "Redraw Base Map";
		    this.mnuZoom.Click += new System.EventHandler(this.mnuDrawMap_Click);
		    // 
		    // mnuTools
		    // 
		    this.mnuTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
		            this.mnuHideQraBox,
		            this.mnuShowSearch,
		            mnuLoadSquares,
		            mnuLoadLocatorPairs,
		            mnuMultiMap,
		            tss1,
		            mnuResetZoom,
		            tss4,
		            mnuGoogleDxcc,
		            tss2,
		            mnuHfMufSettings,
		            tss3,
		            mnuHfMufPlot,
		            mnuHfMufValuesPlot,
		            mnuHfMufColourPlot});
		    this.mnuTools.Name = "mnuTools";
		    this.mnuTools.Size = new System.Drawing.Size(46, 24);
		    this.mnuTools.Text = "Tools";
		    // 
		    // mnuHideQraBox
		    // 
		    this.mnuHideQraBox.Name = "mnuHideQraBox";
		    this.mnuHideQraBox.Size = new System.Drawing.Size(242, 22);
		    this.mnuHideQraBox.Text = "Show QRA Box";
		    this.mnuHideQraBox.Click += new System.EventHandler(this.mnuHideQraBox_Click);
		    // 
		    // mnuShowSearch
		    // 
		    this.mnuShowSearch.Name = "mnuShowSearch";
		    this.mnuShowSearch.Size = new System.Drawing.Size(242, 22);
		    this.mnuShowSearch.Text = "Show Search";
		    this.mnuShowSearch.Click += new System.EventHandler(this.mnuShowSearch_Click);
		    // 
		    // mnuGeo
		    // 
		    this.mnuGeo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
		            mnuGeoEquator,
		            mnuNorthPole,
		            mnuSouthPole});
		    this.mnuGeo.Name = "mnuGeo";
		    this.mnuGeo.Size = new System.Drawing.Size(40, 24);
		    this.mnuGeo.Text = "Geo";
		    // 
		    // mnuAstroSettings
		    // 
		    this.mnuAstroSettings.Name = "mnuAstroSettings";
		    this.mnuAstroSettings.Size = new System.Drawing.Size(47, 24);
		    this.mnuAstroSettings.Text = "Astro";
		    this.mnuAstroSettings.Visible = false;
		    this.mnuAstroSettings.Click += new System.EventHandler(this.mnuAstroSettings_Click);
		    // 
		    // ctxRFT_Menu
		    // 
		    this.ctxRFT_Menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
		            this.mnuClear,
		            mnuCopy,
		            mnuSave,
		            tts2,
		            mnuClearScatter,
		            tts1,
		            this.mnuDrawMap,
		            mnuDrawMapCentre});
		    this.ctxRFT_Menu.Name = "ctxRFT_Menu";
		    this.ctxRFT_Menu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
		    this.ctxRFT_Menu.ShowImageMargin = false;
		    this.ctxRFT_Menu.Size = new System.Drawing.Size(232, 148);
		    // 
		    // mnuClear
		    // 
		    this.mnuClear.Name = "mnuClear";
		    this.mnuClear.Size = new System.Drawing.Size(231, 22);
		    this.mnuClear.Text = "Clear";
		    this.mnuClear.Click += new System.EventHandler(this.mnuClear_Click);
		    // 
		    // mnuDrawMap
		    // 
		    this.mnuDrawMap.Name = "mnuDrawMap";
		    this.mnuDrawMap.Size = new System.Drawing.Size(231, 22);
		    this.mnuDrawMap.Text = "Draw Map";
		    this.mnuDrawMap.Click += new System.EventHandler(this.mnuDrawMap_Click);
		    // 
		    // dlgfolderBrowser
		    // 
		    this.dlgfolderBrowser.RootFolder = System.Environment.SpecialFolder.MyComputer;
		    // 
		    // tmrDeletespots
		    // 
		    this.tmrDeletespots.Enabled = true;
		    this.tmrDeletespots.Interval = 299543;
		    this.tmrDeletespots.Tick += new System.EventHandler(this.tmrDeletespots_Tick);
		    // 
		    // tmrAutoSave
		    // 
		    this.tmrAutoSave.Interval = 600000;
		    this.tmrAutoSave.Tick += new System.EventHandler(this.tmrAutoSave_Tick);
		    // 
		    // frmMap
		    // 
		    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		    this.ClientSize = new System.Drawing.Size(517, 278);
		    this.Controls.Add(this.pnlMap);
		    this.Controls.Add(this.pnlTitle);
		    this.Controls.Add(pctE);
		    this.Controls.Add(pctW);
		    this.Controls.Add(this.pnlN);
		    this.Controls.Add(this.pnlS);
		    this.Controls.Add(this.msMapper);
		    this.DoubleBuffered = true;
		    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
		    this.MinimumSize = new System.Drawing.Size(151, 60);
		    this.Name = "frmMap";
		    ((System.ComponentModel.ISupportInitialize)(pctS)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(pctSE)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(pctSW)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(pctN)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(pctNE)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(pctNW)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(pctW)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(pctE)).EndInit();
		    this.pnlS.ResumeLayout(false);
		    this.pnlN.ResumeLayout(false);
		    this.pnlTitle.ResumeLayout(false);
		    this.pnlMap.ResumeLayout(false);
		    this.pnlMap.PerformLayout();
		    this.pnlMultiMap.ResumeLayout(false);
		    this.pnlMultiMap.PerformLayout();
		    this.pnlSquares.ResumeLayout(false);
		    this.pnlSquares.PerformLayout();
		    this.pnlMapByDate.ResumeLayout(false);
		    this.pnlMapByDate.PerformLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.pctMapping)).EndInit();
		    this.msMapper.ResumeLayout(false);
		    this.msMapper.PerformLayout();
		    this.ctxRFT_Menu.ResumeLayout(false);
		    this.ResumeLayout(false);
		    this.PerformLayout();

	  }
    }


}
