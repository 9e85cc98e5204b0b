/*
 * Drives a radio over a serial port and shows its state: VFO A mirrors the radio, while VFO B and
 * the band-scope VFO C are kept only on this form and saved to .dat files. Changes to A are sent
 * through Cls_FT847 (START_FREQ, START_MODE, START_FREQ_MODE), and the radio's replies come back
 * as Cls_FT847 events that are marshalled onto the UI thread to redraw A's labels, the S-meter and
 * the scope. B and C are edited in their labels by step buttons, band and mode menus, and
 * publish_data messages from other forms. A timer starts repeated frequency scans across C plus a
 * span, and a click on the scope picture turns the click point into a signal level and a frequency
 * that can be sent to A or B. Load fills the lists, reads the saved files and sets which controls
 * are enabled; FormClosing stops the scan and closes the port; Dispose writes the files back.
 */
namespace Live_MUF {
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Windows.Forms;
  using Microsoft.VisualBasic;
  using System.Diagnostics;
  using System.IO;
  using System.Text;

  using Microsoft.VisualBasic.CompilerServices;

  [DesignerGenerated()]
  public partial class frmFT847 : System.Windows.Forms.Form
  {
    /// <summary>
    /// Event wiring is done before InitializeComponent, and FT847 is assigned through its property
    /// so the radio events are attached before any control exists. The VFO_FREQ_DATA subscription
    /// is removed again in frmFT847_FormClosing.
    /// </summary>
    public frmFT847()
    {
      Load += this.frmFT847_Load;
      FormClosing += this.frmFT847_FormClosing;
      FormClosing += this.RemoveTab_FormClosing;
      Activated += this.frmFT847_Activated;
      publish_data.VFO_FREQ_DATA += data_pull_VFO_FREQ_DATA;
      this.FT847 = new Cls_FT847();
      this.clsFORM_THINGS = new FORM_THINGS();
      this.clsVFO_B = default(Cls_FT847.VFO_B);
      this.clsFORM_LOADERS = new FORM_LOADERS();
      //This call is required by the Windows Form Designer.
      InitializeComponent();
    }

    //Form overrides dispose to clean up the component list.
    [DebuggerNonUserCode()]
    protected override void Dispose(bool disposing)
    {
      // Saving happens here, so B, C and the port settings are written each time the form is
      // disposed, after FormClosing has already set FT847 to null. None of these three save
      // methods reads FT847.
      SAVE_VFO_B(this.clsVFO_B);
      SAVE_VFO_C();
      save_comm_port();
      clsFORM_THINGS.Form_position_On_Close(this, "", false);
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private System.ComponentModel.IContainer components;

    internal System.Windows.Forms.TextBox txtBaudrate;
    internal System.Windows.Forms.TextBox txtTimeout;
    internal System.Windows.Forms.Label lblCat;
    internal System.Windows.Forms.GroupBox grpRS232;
    internal System.Windows.Forms.GroupBox grpS_Meter;
    internal System.Windows.Forms.Label lblS_Digits;
    internal System.Windows.Forms.Label Label2;
    internal System.Windows.Forms.Label Label11;
    internal System.Windows.Forms.Label Label10;
    internal System.Windows.Forms.Label Label9;
    internal System.Windows.Forms.Label Label7;
    internal System.Windows.Forms.Label Label6;
    internal System.Windows.Forms.Label Label5;
    internal System.Windows.Forms.Label Label3;
    internal System.Windows.Forms.Label Label12;
    internal System.Windows.Forms.Label Label16;
    internal System.Windows.Forms.Label Label15;
    internal System.Windows.Forms.Label Label14;
    internal System.Windows.Forms.Label Label13;
    internal System.Windows.Forms.Timer TmrRepeat;
    internal System.Windows.Forms.CheckBox chkShowHideSettings;
    internal System.Windows.Forms.ToolTip ToolTip1;
    internal clsRepeatButton cmdFreqAMinus;
    internal clsRepeatButton cmdFreqAplus;
    /// <summary>
    /// Holds the eight step buttons for VFO A; optFa1_CheckedChanged turns the chosen one into
    /// freqChangeA and the repeat interval of the A +/- buttons.
    /// </summary>
    internal System.Windows.Forms.Panel pnlFreqA;
    internal System.Windows.Forms.RadioButton optFa1;
    internal System.Windows.Forms.RadioButton optFa2;
    internal System.Windows.Forms.RadioButton optFa8;
    internal System.Windows.Forms.RadioButton optFa7;
    internal System.Windows.Forms.RadioButton optFa6;
    internal System.Windows.Forms.RadioButton optFa5;
    internal System.Windows.Forms.RadioButton optFa4;
    internal System.Windows.Forms.RadioButton optFa3;
    internal clsRepeatButton cmdFreqBMinus;
    internal clsRepeatButton cmdFreqBplus;
    internal System.Windows.Forms.Panel pnlFreqB;
    internal System.Windows.Forms.RadioButton optFb1;
    internal System.Windows.Forms.RadioButton optFb2;
    internal System.Windows.Forms.RadioButton optFb8;
    internal System.Windows.Forms.RadioButton optFb7;
    internal System.Windows.Forms.RadioButton optFb6;
    internal System.Windows.Forms.RadioButton optFb5;
    internal System.Windows.Forms.RadioButton optFb4;
    internal System.Windows.Forms.RadioButton optFb3;
    internal System.Windows.Forms.Button cmd_B_TO_A;
    internal System.Windows.Forms.Button cmd_SWAP_A_B;
    internal System.Windows.Forms.Button cmd_A_TO_B;
    internal System.Windows.Forms.Label lblModeB;
    internal System.Windows.Forms.Label lblModeA;
    internal System.Windows.Forms.Label lblFreqB;
    internal System.Windows.Forms.Label lblFreqA;
    /// <summary>
    /// Fills the space below the VFO group: the scope picture (pnlImage) above its control strip
    /// (VFO C, span, step, pause, start and stop).
    /// </summary>
    internal System.Windows.Forms.Panel pnlBandScope;
    internal System.Windows.Forms.Panel pnlImage;
    internal clsRepeatButton cmdFreqCMinus;
    internal clsRepeatButton cmdFreqCplus;
    internal System.Windows.Forms.Panel pnlFreqC;
    internal System.Windows.Forms.RadioButton optFc1;
    internal System.Windows.Forms.RadioButton optFc2;
    internal System.Windows.Forms.RadioButton optFc8;
    internal System.Windows.Forms.RadioButton optFc7;
    internal System.Windows.Forms.RadioButton optFc6;
    internal System.Windows.Forms.RadioButton optFc5;
    internal System.Windows.Forms.RadioButton optFc4;
    internal System.Windows.Forms.RadioButton optFc3;
    internal System.Windows.Forms.Label lblFreqC;
    internal System.Windows.Forms.ComboBox cboScopeSpan;
    internal System.Windows.Forms.Label lblStepLbl;
    internal System.Windows.Forms.Label lblWidth;
    internal System.Windows.Forms.Button cmdStopScope;
    internal System.Windows.Forms.Button cmdStartScope;
    internal System.Windows.Forms.ComboBox cboScopeStep;
    internal System.Windows.Forms.ComboBox cboScopePause;
    internal System.Windows.Forms.Label lblScopePause;
    /// <summary>
    /// Ticks every 200 ms while a scan is wanted; each tick starts a new scan only when the
    /// previous one has finished.
    /// </summary>
    internal System.Windows.Forms.Timer tmrBandScope;
    internal System.Windows.Forms.ContextMenuStrip ContextBandScope;
    internal System.Windows.Forms.ToolStripMenuItem tsScopeInfo;
    internal System.Windows.Forms.ToolStripMenuItem tsVFO_A;
    internal System.Windows.Forms.ToolStripMenuItem tsVFO_B;
    internal System.Windows.Forms.Label Label18;
    internal System.Windows.Forms.Label lblModeC;
    internal System.Windows.Forms.Button cmdMemories;
    internal System.Windows.Forms.Button cmd_B_TO_MEM;
    internal System.Windows.Forms.Button cmd_A_TO_MEM;
    /// <summary>
    /// Lists ports 1 to 8, filled in frmFT847_Load; its text is parsed as an integer when the port
    /// is opened.
    /// </summary>
    internal System.Windows.Forms.ComboBox cboComPort;
    internal System.Windows.Forms.ContextMenuStrip ContextMode;
    internal System.Windows.Forms.ContextMenuStrip ContextFreq;
    internal System.Windows.Forms.Button cmdOpenCom;
    internal System.Windows.Forms.Button cmdCloseCom;

    /// <summary>
    /// Backing field for FT847; assign through the property so the four radio event handlers move
    /// with the object.
    /// </summary>
    private Cls_FT847 _FT847;
    private Cls_FT847 FT847 {
      get { return _FT847; }
      set {
        // The old handlers are detached before a new object is stored, so replacing it never
        // leaves a second subscription behind. This covers the radio's S-meter, mode, frequency
        // and scan events.
        if (_FT847 != null) {
          _FT847.S_MeterUpdate -= FT847_S_MeterUpdate;
          _FT847.ModeUpdate -= FT847_ModeUpdate;
          _FT847.FreqUpdate -= FT847_FreqUpdate;
          _FT847.ScanData -= FT847_ScanData;
        }
        _FT847 = value;
        if (_FT847 != null) {
          _FT847.S_MeterUpdate += FT847_S_MeterUpdate;
          _FT847.ModeUpdate += FT847_ModeUpdate;
          _FT847.FreqUpdate += FT847_FreqUpdate;
          _FT847.ScanData += FT847_ScanData;
        }
      }
    }

    /// <summary>
    /// Handlers are attached before control properties are set, so some designer settings already
    /// run form code: optFa7, optFb7 and optFc7 being checked sets each step to 0.0001 and each +/-
    /// Interval to 75 (replacing the 100 set earlier), and lblFreqB.Text = "0" runs
    /// lblFreqB_TextChanged, which turns the blank B mode into "CW".
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.Windows.Forms.Button cmdExit;
      System.Windows.Forms.GroupBox grpVFO;
      System.Windows.Forms.Label Label1;
      System.Windows.Forms.Label Label17;
      System.Windows.Forms.Label Label4;
      System.Windows.Forms.Label lblScopeFreqlbl;
      System.Windows.Forms.Label lblVFO_A_LBL;
      System.Windows.Forms.Label lblVFO_B_LBL;
      System.Windows.Forms.Panel pnlScopeCtrl;
      System.Windows.Forms.Panel pnlTop;
      System.Windows.Forms.Panel pnlTopRight;
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFT847));
      this.grpRS232 = new System.Windows.Forms.GroupBox();
      this.cboComPort = new System.Windows.Forms.ComboBox();
      this.txtBaudrate = new System.Windows.Forms.TextBox();
      this.cmdCloseCom = new System.Windows.Forms.Button();
      this.cmdOpenCom = new System.Windows.Forms.Button();
      this.txtTimeout = new System.Windows.Forms.TextBox();
      this.grpS_Meter = new System.Windows.Forms.GroupBox();
      this.Label16 = new System.Windows.Forms.Label();
      this.Label15 = new System.Windows.Forms.Label();
      this.Label14 = new System.Windows.Forms.Label();
      this.Label13 = new System.Windows.Forms.Label();
      this.Label11 = new System.Windows.Forms.Label();
      this.Label10 = new System.Windows.Forms.Label();
      this.Label9 = new System.Windows.Forms.Label();
      this.Label7 = new System.Windows.Forms.Label();
      this.Label6 = new System.Windows.Forms.Label();
      this.Label5 = new System.Windows.Forms.Label();
      this.Label3 = new System.Windows.Forms.Label();
      this.Label2 = new System.Windows.Forms.Label();
      this.lblS_Digits = new System.Windows.Forms.Label();
      this.Label12 = new System.Windows.Forms.Label();
      this.lblCat = new System.Windows.Forms.Label();
      this.chkShowHideSettings = new System.Windows.Forms.CheckBox();
      this.cmd_B_TO_MEM = new System.Windows.Forms.Button();
      this.cmd_A_TO_MEM = new System.Windows.Forms.Button();
      this.cmdMemories = new System.Windows.Forms.Button();
      this.cmdFreqAMinus = new clsRepeatButton();
      this.cmdFreqAplus = new clsRepeatButton();
      this.pnlFreqA = new System.Windows.Forms.Panel();
      this.optFa1 = new System.Windows.Forms.RadioButton();
      this.optFa2 = new System.Windows.Forms.RadioButton();
      this.optFa8 = new System.Windows.Forms.RadioButton();
      this.optFa7 = new System.Windows.Forms.RadioButton();
      this.optFa6 = new System.Windows.Forms.RadioButton();
      this.optFa5 = new System.Windows.Forms.RadioButton();
      this.optFa4 = new System.Windows.Forms.RadioButton();
      this.optFa3 = new System.Windows.Forms.RadioButton();
      this.cmdFreqBMinus = new clsRepeatButton();
      this.cmdFreqBplus = new clsRepeatButton();
      this.pnlFreqB = new System.Windows.Forms.Panel();
      this.optFb1 = new System.Windows.Forms.RadioButton();
      this.optFb2 = new System.Windows.Forms.RadioButton();
      this.optFb8 = new System.Windows.Forms.RadioButton();
      this.optFb7 = new System.Windows.Forms.RadioButton();
      this.optFb6 = new System.Windows.Forms.RadioButton();
      this.optFb5 = new System.Windows.Forms.RadioButton();
      this.optFb4 = new System.Windows.Forms.RadioButton();
      this.optFb3 = new System.Windows.Forms.RadioButton();
      this.cmd_B_TO_A = new System.Windows.Forms.Button();
      this.cmd_SWAP_A_B = new System.Windows.Forms.Button();
      this.cmd_A_TO_B = new System.Windows.Forms.Button();
      this.lblModeB = new System.Windows.Forms.Label();
      this.ContextMode = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.lblModeA = new System.Windows.Forms.Label();
      this.lblFreqB = new System.Windows.Forms.Label();
      this.ContextFreq = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.lblFreqA = new System.Windows.Forms.Label();
      this.Label18 = new System.Windows.Forms.Label();
      this.lblModeC = new System.Windows.Forms.Label();
      this.cboScopePause = new System.Windows.Forms.ComboBox();
      this.lblScopePause = new System.Windows.Forms.Label();
      this.cmdStopScope = new System.Windows.Forms.Button();
      this.cmdStartScope = new System.Windows.Forms.Button();
      this.cboScopeStep = new System.Windows.Forms.ComboBox();
      this.cboScopeSpan = new System.Windows.Forms.ComboBox();
      this.lblStepLbl = new System.Windows.Forms.Label();
      this.lblWidth = new System.Windows.Forms.Label();
      this.cmdFreqCMinus = new clsRepeatButton();
      this.cmdFreqCplus = new clsRepeatButton();
      this.pnlFreqC = new System.Windows.Forms.Panel();
      this.optFc1 = new System.Windows.Forms.RadioButton();
      this.optFc2 = new System.Windows.Forms.RadioButton();
      this.optFc8 = new System.Windows.Forms.RadioButton();
      this.optFc7 = new System.Windows.Forms.RadioButton();
      this.optFc6 = new System.Windows.Forms.RadioButton();
      this.optFc5 = new System.Windows.Forms.RadioButton();
      this.optFc4 = new System.Windows.Forms.RadioButton();
      this.optFc3 = new System.Windows.Forms.RadioButton();
      this.lblFreqC = new System.Windows.Forms.Label();
      this.TmrRepeat = new System.Windows.Forms.Timer(this.components);
      this.ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.pnlBandScope = new System.Windows.Forms.Panel();
      this.pnlImage = new System.Windows.Forms.Panel();
      this.ContextBandScope = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.tsScopeInfo = new System.Windows.Forms.ToolStripMenuItem();
      this.tsVFO_A = new System.Windows.Forms.ToolStripMenuItem();
      this.tsVFO_B = new System.Windows.Forms.ToolStripMenuItem();
      this.tmrBandScope = new System.Windows.Forms.Timer(this.components);
      Label1 = new System.Windows.Forms.Label();
      Label4 = new System.Windows.Forms.Label();
      Label17 = new System.Windows.Forms.Label();
      cmdExit = new System.Windows.Forms.Button();
      lblVFO_B_LBL = new System.Windows.Forms.Label();
      lblVFO_A_LBL = new System.Windows.Forms.Label();
      lblScopeFreqlbl = new System.Windows.Forms.Label();
      pnlTop = new System.Windows.Forms.Panel();
      pnlTopRight = new System.Windows.Forms.Panel();
      grpVFO = new System.Windows.Forms.GroupBox();
      pnlScopeCtrl = new System.Windows.Forms.Panel();
      //
      // event handlers
      //
      this.chkShowHideSettings.CheckedChanged += this.chkShowHideSettings_CheckedChanged;
      this.cmdFreqAMinus.Click += this.cmdFreqAplus_Click;
      this.cmdFreqAplus.Click += this.cmdFreqAplus_Click;
      this.optFa1.CheckedChanged += this.optFa1_CheckedChanged;
      this.optFa2.CheckedChanged += this.optFa1_CheckedChanged;
      this.optFa8.CheckedChanged += this.optFa1_CheckedChanged;
      this.optFa7.CheckedChanged += this.optFa1_CheckedChanged;
      this.optFa6.CheckedChanged += this.optFa1_CheckedChanged;
      this.optFa5.CheckedChanged += this.optFa1_CheckedChanged;
      this.optFa4.CheckedChanged += this.optFa1_CheckedChanged;
      this.optFa3.CheckedChanged += this.optFa1_CheckedChanged;
      this.cmdFreqBMinus.Click += this.cmdFreqplus_Click;
      this.cmdFreqBplus.Click += this.cmdFreqplus_Click;
      this.optFb1.CheckedChanged += this.optFb1_CheckedChanged;
      this.optFb2.CheckedChanged += this.optFb1_CheckedChanged;
      this.optFb8.CheckedChanged += this.optFb1_CheckedChanged;
      this.optFb7.CheckedChanged += this.optFb1_CheckedChanged;
      this.optFb6.CheckedChanged += this.optFb1_CheckedChanged;
      this.optFb5.CheckedChanged += this.optFb1_CheckedChanged;
      this.optFb4.CheckedChanged += this.optFb1_CheckedChanged;
      this.optFb3.CheckedChanged += this.optFb1_CheckedChanged;
      this.cmd_B_TO_A.Click += this.cmd_B_TO_A_Click;
      this.cmd_SWAP_A_B.Click += this.cmd_SWAP_A_B_Click;
      this.cmd_A_TO_B.Click += this.cmd_A_TO_B_Click;
      this.lblModeB.MouseDown += this.lblModeb_MouseDown;
      this.lblModeB.TextChanged += this.lblModeB_TextChanged;
      this.lblModeA.MouseDown += this.lblModeA_MouseDown;
      this.lblFreqB.TextChanged += this.lblFreqB_TextChanged;
      this.lblFreqB.MouseDown += this.lblFreqb_MouseDown;
      this.lblFreqA.MouseDown += this.lblFreqA_MouseDown;
      this.pnlImage.MouseDown += this.pnlImage_MouseDown;
      this.cmdFreqCMinus.Click += this.cmdFreqplus_Click;
      this.cmdFreqCplus.Click += this.cmdFreqplus_Click;
      this.optFc1.CheckedChanged += this.optFc1_CheckedChanged;
      this.optFc2.CheckedChanged += this.optFc1_CheckedChanged;
      this.optFc8.CheckedChanged += this.optFc1_CheckedChanged;
      this.optFc7.CheckedChanged += this.optFc1_CheckedChanged;
      this.optFc6.CheckedChanged += this.optFc1_CheckedChanged;
      this.optFc5.CheckedChanged += this.optFc1_CheckedChanged;
      this.optFc4.CheckedChanged += this.optFc1_CheckedChanged;
      this.optFc3.CheckedChanged += this.optFc1_CheckedChanged;
      this.lblFreqC.MouseDown += this.lblFreqc_MouseDown;
      this.cmdStopScope.Click += this.cmdStopScope_Click;
      this.cmdStartScope.Click += this.cmdStartScope_Click;
      this.tmrBandScope.Tick += this.tmrBandScope_Tick;
      this.ContextBandScope.ItemClicked += this.ContextBandScope_ItemClicked;
      this.tsVFO_A.Click += this.tsVFO_C_Click;
      this.tsVFO_B.Click += this.tsVFO_C_Click;
      this.lblModeC.MouseDown += this.lblModec_MouseDown;
      this.cmdMemories.Click += this.cmdMemories_Click;
      this.cmd_B_TO_MEM.Click += this.cmd_B_TO_MEM_Click;
      this.cmd_A_TO_MEM.Click += this.cmd_A_TO_MEM_Click;
      this.ContextMode.ItemClicked += this.ContextMode_ItemClicked;
      this.ContextFreq.ItemClicked += this.ContextFreq_ItemClicked;
      this.cmdOpenCom.Click += this.cmdOpenCom_Click;
      this.cmdCloseCom.Click += this.cmdCloseCom_Click;
      pnlTop.SuspendLayout();
      this.grpRS232.SuspendLayout();
      this.grpS_Meter.SuspendLayout();
      pnlTopRight.SuspendLayout();
      grpVFO.SuspendLayout();
      this.pnlFreqA.SuspendLayout();
      this.pnlFreqB.SuspendLayout();
      pnlScopeCtrl.SuspendLayout();
      this.pnlFreqC.SuspendLayout();
      this.pnlBandScope.SuspendLayout();
      this.ContextBandScope.SuspendLayout();
      this.SuspendLayout();
      //
      // Label1
      //
      Label1.Location = new System.Drawing.Point(79, 12);
      Label1.Name = "Label1";
      Label1.Size = new System.Drawing.Size(82, 14);
      Label1.TabIndex = 2;
      Label1.Text = "Timeout (ms)";
      //
      // Label4
      //
      Label4.Location = new System.Drawing.Point(76, 45);
      Label4.Name = "Label4";
      Label4.Size = new System.Drawing.Size(82, 14);
      Label4.TabIndex = 4;
      Label4.Text = "BaudRate";
      //
      // Label17
      //
      Label17.Location = new System.Drawing.Point(13, 17);
      Label17.Name = "Label17";
      Label17.Size = new System.Drawing.Size(48, 31);
      Label17.TabIndex = 11;
      Label17.Text = "COMM port:";
      Label17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      //
      // cmdExit
      //
      cmdExit.Location = new System.Drawing.Point(25, 25);
      cmdExit.Name = "cmdExit";
      cmdExit.Size = new System.Drawing.Size(56, 27);
      cmdExit.TabIndex = 11;
      cmdExit.Text = "E&xit";
      cmdExit.Click += this.cmdExit_Click;
      //
      // lblVFO_B_LBL
      //
      lblVFO_B_LBL.AutoSize = true;
      lblVFO_B_LBL.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
      lblVFO_B_LBL.Location = new System.Drawing.Point(288, 18);
      lblVFO_B_LBL.Name = "lblVFO_B_LBL";
      lblVFO_B_LBL.Size = new System.Drawing.Size(39, 14);
      lblVFO_B_LBL.TabIndex = 30;
      lblVFO_B_LBL.Text = "VFO B";
      lblVFO_B_LBL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      //
      // lblVFO_A_LBL
      //
      lblVFO_A_LBL.AutoSize = true;
      lblVFO_A_LBL.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
      lblVFO_A_LBL.Location = new System.Drawing.Point(7, 20);
      lblVFO_A_LBL.Name = "lblVFO_A_LBL";
      lblVFO_A_LBL.Size = new System.Drawing.Size(40, 14);
      lblVFO_A_LBL.TabIndex = 28;
      lblVFO_A_LBL.Text = "VFO A";
      lblVFO_A_LBL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      //
      // lblScopeFreqlbl
      //
      lblScopeFreqlbl.AutoSize = true;
      lblScopeFreqlbl.Location = new System.Drawing.Point(5, 6);
      lblScopeFreqlbl.Name = "lblScopeFreqlbl";
      lblScopeFreqlbl.Size = new System.Drawing.Size(134, 13);
      lblScopeFreqlbl.TabIndex = 50;
      lblScopeFreqlbl.Text = "Bandscope start frequency";
      //
      // pnlTop
      //
      pnlTop.Controls.Add(this.grpRS232);
      pnlTop.Controls.Add(this.grpS_Meter);
      pnlTop.Controls.Add(pnlTopRight);
      pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
      pnlTop.Location = new System.Drawing.Point(0, 0);
      pnlTop.Name = "pnlTop";
      pnlTop.Size = new System.Drawing.Size(457, 105);
      pnlTop.TabIndex = 30;
      //
      // grpRS232
      //
      this.grpRS232.BackColor = System.Drawing.SystemColors.Control;
      this.grpRS232.Controls.Add(this.cboComPort);
      this.grpRS232.Controls.Add(Label17);
      this.grpRS232.Controls.Add(this.txtBaudrate);
      this.grpRS232.Controls.Add(this.cmdCloseCom);
      this.grpRS232.Controls.Add(this.cmdOpenCom);
      this.grpRS232.Controls.Add(this.txtTimeout);
      this.grpRS232.Controls.Add(Label4);
      this.grpRS232.Controls.Add(Label1);
      this.grpRS232.Location = new System.Drawing.Point(-3, 1);
      this.grpRS232.Name = "grpRS232";
      this.grpRS232.Size = new System.Drawing.Size(255, 80);
      this.grpRS232.TabIndex = 4;
      this.grpRS232.TabStop = false;
      this.grpRS232.Text = "RS232 Connection";
      this.grpRS232.Visible = false;
      //
      // cboComPort
      //
      this.cboComPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboComPort.FormattingEnabled = true;
      this.cboComPort.Location = new System.Drawing.Point(17, 50);
      this.cboComPort.Name = "cboComPort";
      this.cboComPort.Size = new System.Drawing.Size(43, 21);
      this.cboComPort.TabIndex = 54;
      //
      // txtBaudrate
      //
      this.txtBaudrate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.txtBaudrate.Location = new System.Drawing.Point(75, 58);
      this.txtBaudrate.MaxLength = 5;
      this.txtBaudrate.Name = "txtBaudrate";
      this.txtBaudrate.Size = new System.Drawing.Size(67, 20);
      this.txtBaudrate.TabIndex = 5;
      this.txtBaudrate.Text = "57600";
      //
      // cmdCloseCom
      //
      this.cmdCloseCom.Enabled = false;
      this.cmdCloseCom.Location = new System.Drawing.Point(165, 47);
      this.cmdCloseCom.Name = "cmdCloseCom";
      this.cmdCloseCom.Size = new System.Drawing.Size(82, 27);
      this.cmdCloseCom.TabIndex = 10;
      this.cmdCloseCom.Text = "Close Comm";
      //
      // cmdOpenCom
      //
      this.cmdOpenCom.Location = new System.Drawing.Point(165, 14);
      this.cmdOpenCom.Name = "cmdOpenCom";
      this.cmdOpenCom.Size = new System.Drawing.Size(82, 27);
      this.cmdOpenCom.TabIndex = 9;
      this.cmdOpenCom.Text = "Open Comm";
      //
      // txtTimeout
      //
      this.txtTimeout.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.txtTimeout.Location = new System.Drawing.Point(79, 25);
      this.txtTimeout.Name = "txtTimeout";
      this.txtTimeout.Size = new System.Drawing.Size(63, 20);
      this.txtTimeout.TabIndex = 3;
      this.txtTimeout.Text = "1500";
      //
      // grpS_Meter
      //
      this.grpS_Meter.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
      this.grpS_Meter.Controls.Add(this.Label16);
      this.grpS_Meter.Controls.Add(this.Label15);
      this.grpS_Meter.Controls.Add(this.Label14);
      this.grpS_Meter.Controls.Add(this.Label13);
      this.grpS_Meter.Controls.Add(this.Label11);
      this.grpS_Meter.Controls.Add(this.Label10);
      this.grpS_Meter.Controls.Add(this.Label9);
      this.grpS_Meter.Controls.Add(this.Label7);
      this.grpS_Meter.Controls.Add(this.Label6);
      this.grpS_Meter.Controls.Add(this.Label5);
      this.grpS_Meter.Controls.Add(this.Label3);
      this.grpS_Meter.Controls.Add(this.Label2);
      this.grpS_Meter.Controls.Add(this.lblS_Digits);
      this.grpS_Meter.Controls.Add(this.Label12);
      this.grpS_Meter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.grpS_Meter.Location = new System.Drawing.Point(-1, 9);
      this.grpS_Meter.Name = "grpS_Meter";
      this.grpS_Meter.Size = new System.Drawing.Size(249, 54);
      this.grpS_Meter.TabIndex = 5;
      this.grpS_Meter.TabStop = false;
      this.grpS_Meter.Text = "S-Meter";
      //
      // Label16
      //
      this.Label16.AutoSize = true;
      this.Label16.Location = new System.Drawing.Point(116, 16);
      this.Label16.Name = "Label16";
      this.Label16.Size = new System.Drawing.Size(13, 13);
      this.Label16.TabIndex = 19;
      this.Label16.Text = "8";
      //
      // Label15
      //
      this.Label15.AutoSize = true;
      this.Label15.Location = new System.Drawing.Point(88, 16);
      this.Label15.Name = "Label15";
      this.Label15.Size = new System.Drawing.Size(13, 13);
      this.Label15.TabIndex = 18;
      this.Label15.Text = "6";
      //
      // Label14
      //
      this.Label14.AutoSize = true;
      this.Label14.Location = new System.Drawing.Point(60, 16);
      this.Label14.Name = "Label14";
      this.Label14.Size = new System.Drawing.Size(13, 13);
      this.Label14.TabIndex = 17;
      this.Label14.Text = "4";
      //
      // Label13
      //
      this.Label13.AutoSize = true;
      this.Label13.Location = new System.Drawing.Point(33, 16);
      this.Label13.Name = "Label13";
      this.Label13.Size = new System.Drawing.Size(13, 13);
      this.Label13.TabIndex = 16;
      this.Label13.Text = "2";
      //
      // Label11
      //
      this.Label11.AutoSize = true;
      this.Label11.Location = new System.Drawing.Point(203, 16);
      this.Label11.Name = "Label11";
      this.Label11.Size = new System.Drawing.Size(38, 13);
      this.Label11.TabIndex = 14;
      this.Label11.Text = "+60dB";
      //
      // Label10
      //
      this.Label10.AutoSize = true;
      this.Label10.Location = new System.Drawing.Point(174, 16);
      this.Label10.Name = "Label10";
      this.Label10.Size = new System.Drawing.Size(25, 13);
      this.Label10.TabIndex = 13;
      this.Label10.Text = "+40";
      //
      // Label9
      //
      this.Label9.AutoSize = true;
      this.Label9.Location = new System.Drawing.Point(146, 16);
      this.Label9.Name = "Label9";
      this.Label9.Size = new System.Drawing.Size(25, 13);
      this.Label9.TabIndex = 12;
      this.Label9.Text = "+20";
      //
      // Label7
      //
      this.Label7.AutoSize = true;
      this.Label7.Location = new System.Drawing.Point(130, 16);
      this.Label7.Name = "Label7";
      this.Label7.Size = new System.Drawing.Size(13, 13);
      this.Label7.TabIndex = 11;
      this.Label7.Text = "9";
      //
      // Label6
      //
      this.Label6.AutoSize = true;
      this.Label6.Location = new System.Drawing.Point(102, 16);
      this.Label6.Name = "Label6";
      this.Label6.Size = new System.Drawing.Size(13, 13);
      this.Label6.TabIndex = 10;
      this.Label6.Text = "7";
      //
      // Label5
      //
      this.Label5.AutoSize = true;
      this.Label5.Location = new System.Drawing.Point(74, 16);
      this.Label5.Name = "Label5";
      this.Label5.Size = new System.Drawing.Size(13, 13);
      this.Label5.TabIndex = 9;
      this.Label5.Text = "5";
      //
      // Label3
      //
      this.Label3.AutoSize = true;
      this.Label3.Location = new System.Drawing.Point(47, 16);
      this.Label3.Name = "Label3";
      this.Label3.Size = new System.Drawing.Size(13, 13);
      this.Label3.TabIndex = 8;
      this.Label3.Text = "3";
      //
      // Label2
      //
      this.Label2.AutoSize = true;
      this.Label2.Location = new System.Drawing.Point(20, 16);
      this.Label2.Name = "Label2";
      this.Label2.Size = new System.Drawing.Size(13, 13);
      this.Label2.TabIndex = 7;
      this.Label2.Text = "1";
      //
      // lblS_Digits
      //
      this.lblS_Digits.AutoSize = true;
      this.lblS_Digits.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
      this.lblS_Digits.ForeColor = System.Drawing.Color.Navy;
      this.lblS_Digits.Location = new System.Drawing.Point(4, 35);
      this.lblS_Digits.Name = "lblS_Digits";
      this.lblS_Digits.Size = new System.Drawing.Size(224, 14);
      this.lblS_Digits.TabIndex = 6;
      this.lblS_Digits.Text = "                               ";
      //
      // Label12
      //
      this.Label12.AutoSize = true;
      this.Label12.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
      this.Label12.Location = new System.Drawing.Point(5, 23);
      this.Label12.Name = "Label12";
      this.Label12.Size = new System.Drawing.Size(224, 14);
      this.Label12.TabIndex = 15;
      this.Label12.Text = "...............................";
      //
      // pnlTopRight
      //
      pnlTopRight.Controls.Add(cmdExit);
      pnlTopRight.Controls.Add(this.lblCat);
      pnlTopRight.Controls.Add(this.chkShowHideSettings);
      pnlTopRight.Dock = System.Windows.Forms.DockStyle.Right;
      pnlTopRight.Location = new System.Drawing.Point(363, 0);
      pnlTopRight.Name = "pnlTopRight";
      pnlTopRight.Size = new System.Drawing.Size(94, 105);
      pnlTopRight.TabIndex = 33;
      //
      // lblCat
      //
      this.lblCat.AutoSize = true;
      this.lblCat.BackColor = System.Drawing.Color.Black;
      this.lblCat.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.lblCat.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
      this.lblCat.ForeColor = System.Drawing.Color.Yellow;
      this.lblCat.Location = new System.Drawing.Point(15, 59);
      this.lblCat.Name = "lblCat";
      this.lblCat.Size = new System.Drawing.Size(73, 18);
      this.lblCat.TabIndex = 11;
      this.lblCat.Text = "CAT Live";
      this.lblCat.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      this.lblCat.Visible = false;
      //
      // chkShowHideSettings
      //
      this.chkShowHideSettings.AutoSize = true;
      this.chkShowHideSettings.Checked = true;
      this.chkShowHideSettings.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chkShowHideSettings.Location = new System.Drawing.Point(2, 3);
      this.chkShowHideSettings.Name = "chkShowHideSettings";
      this.chkShowHideSettings.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
      this.chkShowHideSettings.Size = new System.Drawing.Size(89, 17);
      this.chkShowHideSettings.TabIndex = 29;
      this.chkShowHideSettings.Text = "Show RS232";
      this.chkShowHideSettings.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.ToolTip1.SetToolTip(this.chkShowHideSettings, "Show / Hide the RS232 Connection Box / S Meter");
      this.chkShowHideSettings.UseVisualStyleBackColor = true;
      //
      // grpVFO
      //
      grpVFO.Controls.Add(this.cmd_B_TO_MEM);
      grpVFO.Controls.Add(this.cmd_A_TO_MEM);
      grpVFO.Controls.Add(this.cmdMemories);
      grpVFO.Controls.Add(this.cmdFreqAMinus);
      grpVFO.Controls.Add(this.cmdFreqAplus);
      grpVFO.Controls.Add(this.pnlFreqA);
      grpVFO.Controls.Add(this.cmdFreqBMinus);
      grpVFO.Controls.Add(this.cmdFreqBplus);
      grpVFO.Controls.Add(this.pnlFreqB);
      grpVFO.Controls.Add(this.cmd_B_TO_A);
      grpVFO.Controls.Add(this.cmd_SWAP_A_B);
      grpVFO.Controls.Add(this.cmd_A_TO_B);
      grpVFO.Controls.Add(this.lblModeB);
      grpVFO.Controls.Add(this.lblModeA);
      grpVFO.Controls.Add(this.lblFreqB);
      grpVFO.Controls.Add(this.lblFreqA);
      grpVFO.Controls.Add(lblVFO_B_LBL);
      grpVFO.Controls.Add(lblVFO_A_LBL);
      grpVFO.Dock = System.Windows.Forms.DockStyle.Top;
      grpVFO.Location = new System.Drawing.Point(0, 105);
      grpVFO.Name = "grpVFO";
      grpVFO.Size = new System.Drawing.Size(457, 128);
      grpVFO.TabIndex = 28;
      grpVFO.TabStop = false;
      grpVFO.Text = "VFO's";
      //
      // cmd_B_TO_MEM
      //
      this.cmd_B_TO_MEM.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
      this.cmd_B_TO_MEM.Location = new System.Drawing.Point(379, 65);
      this.cmd_B_TO_MEM.Name = "cmd_B_TO_MEM";
      this.cmd_B_TO_MEM.Size = new System.Drawing.Size(72, 23);
      this.cmd_B_TO_MEM.TabIndex = 50;
      this.cmd_B_TO_MEM.Text = "B >> Mem";
      this.cmd_B_TO_MEM.UseVisualStyleBackColor = true;
      //
      // cmd_A_TO_MEM
      //
      this.cmd_A_TO_MEM.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
      this.cmd_A_TO_MEM.Location = new System.Drawing.Point(379, 40);
      this.cmd_A_TO_MEM.Name = "cmd_A_TO_MEM";
      this.cmd_A_TO_MEM.Size = new System.Drawing.Size(72, 23);
      this.cmd_A_TO_MEM.TabIndex = 49;
      this.cmd_A_TO_MEM.Text = "A >> Mem";
      this.cmd_A_TO_MEM.UseVisualStyleBackColor = true;
      //
      // cmdMemories
      //
      this.cmdMemories.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
      this.cmdMemories.ForeColor = System.Drawing.SystemColors.ActiveCaption;
      this.cmdMemories.Location = new System.Drawing.Point(376, 11);
      this.cmdMemories.Name = "cmdMemories";
      this.cmdMemories.Size = new System.Drawing.Size(75, 23);
      this.cmdMemories.TabIndex = 48;
      this.cmdMemories.Text = "Memories";
      this.cmdMemories.UseVisualStyleBackColor = true;
      //
      // cmdFreqAMinus
      //
      this.cmdFreqAMinus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
      this.cmdFreqAMinus.Interval = 100;
      this.cmdFreqAMinus.Location = new System.Drawing.Point(47, 86);
      this.cmdFreqAMinus.Name = "cmdFreqAMinus";
      this.cmdFreqAMinus.Size = new System.Drawing.Size(28, 23);
      this.cmdFreqAMinus.TabIndex = 47;
      this.cmdFreqAMinus.Text = "-";
      this.cmdFreqAMinus.UseVisualStyleBackColor = true;
      //
      // cmdFreqAplus
      //
      this.cmdFreqAplus.Interval = 100;
      this.cmdFreqAplus.Location = new System.Drawing.Point(12, 86);
      this.cmdFreqAplus.Name = "cmdFreqAplus";
      this.cmdFreqAplus.Size = new System.Drawing.Size(29, 23);
      this.cmdFreqAplus.TabIndex = 46;
      this.cmdFreqAplus.Text = "+";
      this.cmdFreqAplus.UseVisualStyleBackColor = true;
      //
      // pnlFreqA
      //
      this.pnlFreqA.Controls.Add(this.optFa1);
      this.pnlFreqA.Controls.Add(this.optFa2);
      this.pnlFreqA.Controls.Add(this.optFa8);
      this.pnlFreqA.Controls.Add(this.optFa7);
      this.pnlFreqA.Controls.Add(this.optFa6);
      this.pnlFreqA.Controls.Add(this.optFa5);
      this.pnlFreqA.Controls.Add(this.optFa4);
      this.pnlFreqA.Controls.Add(this.optFa3);
      this.pnlFreqA.Location = new System.Drawing.Point(2, 64);
      this.pnlFreqA.Name = "pnlFreqA";
      this.pnlFreqA.Size = new System.Drawing.Size(120, 18);
      this.pnlFreqA.TabIndex = 45;
      //
      // optFa1
      //
      this.optFa1.AutoSize = true;
      this.optFa1.Location = new System.Drawing.Point(3, 3);
      this.optFa1.Name = "optFa1";
      this.optFa1.Size = new System.Drawing.Size(14, 13);
      this.optFa1.TabIndex = 49;
      this.optFa1.UseVisualStyleBackColor = true;
      //
      // optFa2
      //
      this.optFa2.AutoSize = true;
      this.optFa2.Location = new System.Drawing.Point(15, 3);
      this.optFa2.Name = "optFa2";
      this.optFa2.Size = new System.Drawing.Size(14, 13);
      this.optFa2.TabIndex = 48;
      this.optFa2.UseVisualStyleBackColor = true;
      //
      // optFa8
      //
      this.optFa8.AutoSize = true;
      this.optFa8.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
      this.optFa8.Location = new System.Drawing.Point(89, 3);
      this.optFa8.Name = "optFa8";
      this.optFa8.Size = new System.Drawing.Size(14, 13);
      this.optFa8.TabIndex = 47;
      this.optFa8.UseVisualStyleBackColor = true;
      //
      // optFa7
      //
      this.optFa7.AutoSize = true;
      this.optFa7.Checked = true;
      this.optFa7.Location = new System.Drawing.Point(78, 3);
      this.optFa7.Name = "optFa7";
      this.optFa7.Size = new System.Drawing.Size(14, 13);
      this.optFa7.TabIndex = 46;
      this.optFa7.TabStop = true;
      this.optFa7.UseVisualStyleBackColor = true;
      //
      // optFa6
      //
      this.optFa6.AutoSize = true;
      this.optFa6.Location = new System.Drawing.Point(66, 3);
      this.optFa6.Name = "optFa6";
      this.optFa6.Size = new System.Drawing.Size(14, 13);
      this.optFa6.TabIndex = 45;
      this.optFa6.UseVisualStyleBackColor = true;
      //
      // optFa5
      //
      this.optFa5.AutoSize = true;
      this.optFa5.Location = new System.Drawing.Point(55, 3);
      this.optFa5.Name = "optFa5";
      this.optFa5.Size = new System.Drawing.Size(14, 13);
      this.optFa5.TabIndex = 44;
      this.optFa5.UseVisualStyleBackColor = true;
      //
      // optFa4
      //
      this.optFa4.AutoSize = true;
      this.optFa4.Location = new System.Drawing.Point(43, 3);
      this.optFa4.Name = "optFa4";
      this.optFa4.Size = new System.Drawing.Size(14, 13);
      this.optFa4.TabIndex = 43;
      this.optFa4.UseVisualStyleBackColor = true;
      //
      // optFa3
      //
      this.optFa3.AutoSize = true;
      this.optFa3.Location = new System.Drawing.Point(27, 3);
      this.optFa3.Name = "optFa3";
      this.optFa3.Size = new System.Drawing.Size(14, 13);
      this.optFa3.TabIndex = 42;
      this.optFa3.UseVisualStyleBackColor = true;
      //
      // cmdFreqBMinus
      //
      this.cmdFreqBMinus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
      this.cmdFreqBMinus.Interval = 100;
      this.cmdFreqBMinus.Location = new System.Drawing.Point(254, 84);
      this.cmdFreqBMinus.Name = "cmdFreqBMinus";
      this.cmdFreqBMinus.Size = new System.Drawing.Size(28, 23);
      this.cmdFreqBMinus.TabIndex = 44;
      this.cmdFreqBMinus.Text = "-";
      this.cmdFreqBMinus.UseVisualStyleBackColor = true;
      //
      // cmdFreqBplus
      //
      this.cmdFreqBplus.Interval = 100;
      this.cmdFreqBplus.Location = new System.Drawing.Point(219, 84);
      this.cmdFreqBplus.Name = "cmdFreqBplus";
      this.cmdFreqBplus.Size = new System.Drawing.Size(29, 23);
      this.cmdFreqBplus.TabIndex = 43;
      this.cmdFreqBplus.Text = "+";
      this.cmdFreqBplus.UseVisualStyleBackColor = true;
      //
      // pnlFreqB
      //
      this.pnlFreqB.Controls.Add(this.optFb1);
      this.pnlFreqB.Controls.Add(this.optFb2);
      this.pnlFreqB.Controls.Add(this.optFb8);
      this.pnlFreqB.Controls.Add(this.optFb7);
      this.pnlFreqB.Controls.Add(this.optFb6);
      this.pnlFreqB.Controls.Add(this.optFb5);
      this.pnlFreqB.Controls.Add(this.optFb4);
      this.pnlFreqB.Controls.Add(this.optFb3);
      this.pnlFreqB.Location = new System.Drawing.Point(208, 62);
      this.pnlFreqB.Name = "pnlFreqB";
      this.pnlFreqB.Size = new System.Drawing.Size(120, 18);
      this.pnlFreqB.TabIndex = 42;
      //
      // optFb1
      //
      this.optFb1.AutoSize = true;
      this.optFb1.Location = new System.Drawing.Point(3, 3);
      this.optFb1.Name = "optFb1";
      this.optFb1.Size = new System.Drawing.Size(14, 13);
      this.optFb1.TabIndex = 49;
      this.optFb1.UseVisualStyleBackColor = true;
      //
      // optFb2
      //
      this.optFb2.AutoSize = true;
      this.optFb2.Location = new System.Drawing.Point(15, 3);
      this.optFb2.Name = "optFb2";
      this.optFb2.Size = new System.Drawing.Size(14, 13);
      this.optFb2.TabIndex = 48;
      this.optFb2.UseVisualStyleBackColor = true;
      //
      // optFb8
      //
      this.optFb8.AutoSize = true;
      this.optFb8.Location = new System.Drawing.Point(89, 3);
      this.optFb8.Name = "optFb8";
      this.optFb8.Size = new System.Drawing.Size(14, 13);
      this.optFb8.TabIndex = 47;
      this.optFb8.UseVisualStyleBackColor = true;
      //
      // optFb7
      //
      this.optFb7.AutoSize = true;
      this.optFb7.Checked = true;
      this.optFb7.Location = new System.Drawing.Point(79, 3);
      this.optFb7.Name = "optFb7";
      this.optFb7.Size = new System.Drawing.Size(14, 13);
      this.optFb7.TabIndex = 46;
      this.optFb7.TabStop = true;
      this.optFb7.UseVisualStyleBackColor = true;
      //
      // optFb6
      //
      this.optFb6.AutoSize = true;
      this.optFb6.Location = new System.Drawing.Point(68, 3);
      this.optFb6.Name = "optFb6";
      this.optFb6.Size = new System.Drawing.Size(14, 13);
      this.optFb6.TabIndex = 45;
      this.optFb6.UseVisualStyleBackColor = true;
      //
      // optFb5
      //
      this.optFb5.AutoSize = true;
      this.optFb5.Location = new System.Drawing.Point(57, 3);
      this.optFb5.Name = "optFb5";
      this.optFb5.Size = new System.Drawing.Size(14, 13);
      this.optFb5.TabIndex = 44;
      this.optFb5.UseVisualStyleBackColor = true;
      //
      // optFb4
      //
      this.optFb4.AutoSize = true;
      this.optFb4.Location = new System.Drawing.Point(46, 3);
      this.optFb4.Name = "optFb4";
      this.optFb4.Size = new System.Drawing.Size(14, 13);
      this.optFb4.TabIndex = 43;
      this.optFb4.UseVisualStyleBackColor = true;
      //
      // optFb3
      //
      this.optFb3.AutoSize = true;
      this.optFb3.Location = new System.Drawing.Point(28, 3);
      this.optFb3.Name = "optFb3";
      this.optFb3.Size = new System.Drawing.Size(14, 13);
      this.optFb3.TabIndex = 42;
      this.optFb3.UseVisualStyleBackColor = true;
      //
      // cmd_B_TO_A
      //
      this.cmd_B_TO_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
      this.cmd_B_TO_A.Location = new System.Drawing.Point(386, 102);
      this.cmd_B_TO_A.Name = "cmd_B_TO_A";
      this.cmd_B_TO_A.Size = new System.Drawing.Size(65, 23);
      this.cmd_B_TO_A.TabIndex = 35;
      this.cmd_B_TO_A.Text = "A << B";
      this.cmd_B_TO_A.UseVisualStyleBackColor = true;
      //
      // cmd_SWAP_A_B
      //
      this.cmd_SWAP_A_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
      this.cmd_SWAP_A_B.Location = new System.Drawing.Point(126, 38);
      this.cmd_SWAP_A_B.Name = "cmd_SWAP_A_B";
      this.cmd_SWAP_A_B.Size = new System.Drawing.Size(79, 23);
      this.cmd_SWAP_A_B.TabIndex = 34;
      this.cmd_SWAP_A_B.Text = "A <<>> B";
      this.cmd_SWAP_A_B.UseVisualStyleBackColor = true;
      //
      // cmd_A_TO_B
      //
      this.cmd_A_TO_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
      this.cmd_A_TO_B.Location = new System.Drawing.Point(315, 102);
      this.cmd_A_TO_B.Name = "cmd_A_TO_B";
      this.cmd_A_TO_B.Size = new System.Drawing.Size(65, 23);
      this.cmd_A_TO_B.TabIndex = 33;
      this.cmd_A_TO_B.Text = "A >> B";
      this.cmd_A_TO_B.UseVisualStyleBackColor = true;
      //
      // lblModeB
      //
      this.lblModeB.BackColor = System.Drawing.Color.Black;
      this.lblModeB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.lblModeB.ContextMenuStrip = this.ContextMode;
      this.lblModeB.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
      this.lblModeB.ForeColor = System.Drawing.Color.Yellow;
      this.lblModeB.Location = new System.Drawing.Point(212, 11);
      this.lblModeB.Name = "lblModeB";
      this.lblModeB.Size = new System.Drawing.Size(74, 23);
      this.lblModeB.TabIndex = 32;
      this.lblModeB.Text = "     ";
      this.lblModeB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      //
      // ContextMode
      //
      this.ContextMode.Name = "ContextMode";
      this.ContextMode.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
      this.ContextMode.ShowImageMargin = false;
      this.ContextMode.Size = new System.Drawing.Size(36, 4);
      //
      // lblModeA
      //
      this.lblModeA.BackColor = System.Drawing.Color.Black;
      this.lblModeA.ContextMenuStrip = this.ContextMode;
      this.lblModeA.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
      this.lblModeA.ForeColor = System.Drawing.Color.Yellow;
      this.lblModeA.Location = new System.Drawing.Point(50, 11);
      this.lblModeA.Name = "lblModeA";
      this.lblModeA.Size = new System.Drawing.Size(70, 23);
      this.lblModeA.TabIndex = 31;
      this.lblModeA.Text = "     ";
      this.lblModeA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      //
      // lblFreqB
      //
      this.lblFreqB.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
      this.lblFreqB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.lblFreqB.ContextMenuStrip = this.ContextFreq;
      this.lblFreqB.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
      this.lblFreqB.Location = new System.Drawing.Point(211, 36);
      this.lblFreqB.Name = "lblFreqB";
      this.lblFreqB.Size = new System.Drawing.Size(116, 25);
      this.lblFreqB.TabIndex = 29;
      this.lblFreqB.Text = "0";
      this.lblFreqB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // ContextFreq
      //
      this.ContextFreq.Name = "ContextMode";
      this.ContextFreq.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
      this.ContextFreq.ShowImageMargin = false;
      this.ContextFreq.Size = new System.Drawing.Size(36, 4);
      //
      // lblFreqA
      //
      this.lblFreqA.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
      this.lblFreqA.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.lblFreqA.ContextMenuStrip = this.ContextFreq;
      this.lblFreqA.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
      this.lblFreqA.Location = new System.Drawing.Point(5, 36);
      this.lblFreqA.Name = "lblFreqA";
      this.lblFreqA.Size = new System.Drawing.Size(116, 25);
      this.lblFreqA.TabIndex = 27;
      this.lblFreqA.Text = "0";
      this.lblFreqA.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // pnlScopeCtrl
      //
      pnlScopeCtrl.Controls.Add(this.Label18);
      pnlScopeCtrl.Controls.Add(this.lblModeC);
      pnlScopeCtrl.Controls.Add(this.cboScopePause);
      pnlScopeCtrl.Controls.Add(this.lblScopePause);
      pnlScopeCtrl.Controls.Add(this.cmdStopScope);
      pnlScopeCtrl.Controls.Add(this.cmdStartScope);
      pnlScopeCtrl.Controls.Add(this.cboScopeStep);
      pnlScopeCtrl.Controls.Add(this.cboScopeSpan);
      pnlScopeCtrl.Controls.Add(this.lblStepLbl);
      pnlScopeCtrl.Controls.Add(this.lblWidth);
      pnlScopeCtrl.Controls.Add(this.cmdFreqCMinus);
      pnlScopeCtrl.Controls.Add(this.cmdFreqCplus);
      pnlScopeCtrl.Controls.Add(this.pnlFreqC);
      pnlScopeCtrl.Controls.Add(this.lblFreqC);
      pnlScopeCtrl.Controls.Add(lblScopeFreqlbl);
      pnlScopeCtrl.Dock = System.Windows.Forms.DockStyle.Bottom;
      pnlScopeCtrl.Location = new System.Drawing.Point(0, 115);
      pnlScopeCtrl.MinimumSize = new System.Drawing.Size(0, 80);
      pnlScopeCtrl.Name = "pnlScopeCtrl";
      pnlScopeCtrl.Size = new System.Drawing.Size(457, 80);
      pnlScopeCtrl.TabIndex = 0;
      //
      // Label18
      //
      this.Label18.AutoSize = true;
      this.Label18.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
      this.Label18.Location = new System.Drawing.Point(133, 29);
      this.Label18.Name = "Label18";
      this.Label18.Size = new System.Drawing.Size(38, 14);
      this.Label18.TabIndex = 60;
      this.Label18.Text = "Mode";
      this.Label18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      //
      // lblModeC
      //
      this.lblModeC.BackColor = System.Drawing.Color.Black;
      this.lblModeC.ContextMenuStrip = this.ContextMode;
      this.lblModeC.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
      this.lblModeC.ForeColor = System.Drawing.Color.Yellow;
      this.lblModeC.Location = new System.Drawing.Point(129, 46);
      this.lblModeC.Name = "lblModeC";
      this.lblModeC.Size = new System.Drawing.Size(70, 23);
      this.lblModeC.TabIndex = 59;
      this.lblModeC.Text = "     ";
      this.lblModeC.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      //
      // cboScopePause
      //
      this.cboScopePause.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboScopePause.FormattingEnabled = true;
      this.cboScopePause.Location = new System.Drawing.Point(311, 17);
      this.cboScopePause.Name = "cboScopePause";
      this.cboScopePause.Size = new System.Drawing.Size(60, 21);
      this.cboScopePause.TabIndex = 58;
      this.ToolTip1.SetToolTip(this.cboScopePause, "Pause time between scans in seconds (listens to VFO A)");
      //
      // lblScopePause
      //
      this.lblScopePause.AutoSize = true;
      this.lblScopePause.Location = new System.Drawing.Point(314, 4);
      this.lblScopePause.Name = "lblScopePause";
      this.lblScopePause.Size = new System.Drawing.Size(37, 13);
      this.lblScopePause.TabIndex = 57;
      this.lblScopePause.Text = "Pause";
      this.ToolTip1.SetToolTip(this.lblScopePause, "Pause time between scans in seconds (listens to VFO A)");
      //
      // cmdStopScope
      //
      this.cmdStopScope.Enabled = false;
      this.cmdStopScope.Location = new System.Drawing.Point(379, 44);
      this.cmdStopScope.Name = "cmdStopScope";
      this.cmdStopScope.Size = new System.Drawing.Size(75, 23);
      this.cmdStopScope.TabIndex = 56;
      this.cmdStopScope.Text = "Stop";
      this.cmdStopScope.UseVisualStyleBackColor = true;
      //
      // cmdStartScope
      //
      this.cmdStartScope.Location = new System.Drawing.Point(379, 15);
      this.cmdStartScope.Name = "cmdStartScope";
      this.cmdStartScope.Size = new System.Drawing.Size(75, 23);
      this.cmdStartScope.TabIndex = 55;
      this.cmdStartScope.Text = "Start";
      this.cmdStartScope.UseVisualStyleBackColor = true;
      //
      // cboScopeStep
      //
      this.cboScopeStep.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboScopeStep.FormattingEnabled = true;
      this.cboScopeStep.Items.AddRange(new object[] {
        "0.01",
        "0.025",
        "0.05",
        "0.1",
        "0.25",
        "0.5",
        "1",
        "2",
        "3",
        "4",
        "5",
        "6",
        "7",
        "8",
        "9",
        "10",
        "25"});
      this.cboScopeStep.Location = new System.Drawing.Point(241, 54);
      this.cboScopeStep.Name = "cboScopeStep";
      this.cboScopeStep.Size = new System.Drawing.Size(60, 21);
      this.cboScopeStep.TabIndex = 54;
      //
      // cboScopeSpan
      //
      this.cboScopeSpan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboScopeSpan.FormattingEnabled = true;
      this.cboScopeSpan.Location = new System.Drawing.Point(242, 17);
      this.cboScopeSpan.Name = "cboScopeSpan";
      this.cboScopeSpan.Size = new System.Drawing.Size(60, 21);
      this.cboScopeSpan.TabIndex = 53;
      //
      // lblStepLbl
      //
      this.lblStepLbl.AutoSize = true;
      this.lblStepLbl.Location = new System.Drawing.Point(239, 41);
      this.lblStepLbl.Name = "lblStepLbl";
      this.lblStepLbl.Size = new System.Drawing.Size(58, 13);
      this.lblStepLbl.TabIndex = 52;
      this.lblStepLbl.Text = "Step (KHz)";
      //
      // lblWidth
      //
      this.lblWidth.AutoSize = true;
      this.lblWidth.Location = new System.Drawing.Point(239, 4);
      this.lblWidth.Name = "lblWidth";
      this.lblWidth.Size = new System.Drawing.Size(61, 13);
      this.lblWidth.TabIndex = 51;
      this.lblWidth.Text = "Span (KHz)";
      //
      // cmdFreqCMinus
      //
      this.cmdFreqCMinus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
      this.cmdFreqCMinus.Interval = 100;
      this.cmdFreqCMinus.Location = new System.Drawing.Point(204, 44);
      this.cmdFreqCMinus.Name = "cmdFreqCMinus";
      this.cmdFreqCMinus.Size = new System.Drawing.Size(28, 23);
      this.cmdFreqCMinus.TabIndex = 49;
      this.cmdFreqCMinus.Text = "-";
      this.cmdFreqCMinus.UseVisualStyleBackColor = true;
      //
      // cmdFreqCplus
      //
      this.cmdFreqCplus.Interval = 100;
      this.cmdFreqCplus.Location = new System.Drawing.Point(203, 20);
      this.cmdFreqCplus.Name = "cmdFreqCplus";
      this.cmdFreqCplus.Size = new System.Drawing.Size(29, 23);
      this.cmdFreqCplus.TabIndex = 48;
      this.cmdFreqCplus.Text = "+";
      this.cmdFreqCplus.UseVisualStyleBackColor = true;
      //
      // pnlFreqC
      //
      this.pnlFreqC.Controls.Add(this.optFc1);
      this.pnlFreqC.Controls.Add(this.optFc2);
      this.pnlFreqC.Controls.Add(this.optFc8);
      this.pnlFreqC.Controls.Add(this.optFc7);
      this.pnlFreqC.Controls.Add(this.optFc6);
      this.pnlFreqC.Controls.Add(this.optFc5);
      this.pnlFreqC.Controls.Add(this.optFc4);
      this.pnlFreqC.Controls.Add(this.optFc3);
      this.pnlFreqC.Location = new System.Drawing.Point(8, 51);
      this.pnlFreqC.Name = "pnlFreqC";
      this.pnlFreqC.Size = new System.Drawing.Size(120, 18);
      this.pnlFreqC.TabIndex = 47;
      //
      // optFc1
      //
      this.optFc1.AutoSize = true;
      this.optFc1.Location = new System.Drawing.Point(3, 3);
      this.optFc1.Name = "optFc1";
      this.optFc1.Size = new System.Drawing.Size(14, 13);
      this.optFc1.TabIndex = 49;
      this.optFc1.UseVisualStyleBackColor = true;
      //
      // optFc2
      //
      this.optFc2.AutoSize = true;
      this.optFc2.Location = new System.Drawing.Point(15, 3);
      this.optFc2.Name = "optFc2";
      this.optFc2.Size = new System.Drawing.Size(14, 13);
      this.optFc2.TabIndex = 48;
      this.optFc2.UseVisualStyleBackColor = true;
      //
      // optFc8
      //
      this.optFc8.AutoSize = true;
      this.optFc8.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
      this.optFc8.Location = new System.Drawing.Point(89, 3);
      this.optFc8.Name = "optFc8";
      this.optFc8.Size = new System.Drawing.Size(14, 13);
      this.optFc8.TabIndex = 47;
      this.optFc8.UseVisualStyleBackColor = true;
      //
      // optFc7
      //
      this.optFc7.AutoSize = true;
      this.optFc7.Checked = true;
      this.optFc7.Location = new System.Drawing.Point(78, 3);
      this.optFc7.Name = "optFc7";
      this.optFc7.Size = new System.Drawing.Size(14, 13);
      this.optFc7.TabIndex = 46;
      this.optFc7.TabStop = true;
      this.optFc7.UseVisualStyleBackColor = true;
      //
      // optFc6
      //
      this.optFc6.AutoSize = true;
      this.optFc6.Location = new System.Drawing.Point(66, 3);
      this.optFc6.Name = "optFc6";
      this.optFc6.Size = new System.Drawing.Size(14, 13);
      this.optFc6.TabIndex = 45;
      this.optFc6.UseVisualStyleBackColor = true;
      //
      // optFc5
      //
      this.optFc5.AutoSize = true;
      this.optFc5.Location = new System.Drawing.Point(55, 3);
      this.optFc5.Name = "optFc5";
      this.optFc5.Size = new System.Drawing.Size(14, 13);
      this.optFc5.TabIndex = 44;
      this.optFc5.UseVisualStyleBackColor = true;
      //
      // optFc4
      //
      this.optFc4.AutoSize = true;
      this.optFc4.Location = new System.Drawing.Point(43, 3);
      this.optFc4.Name = "optFc4";
      this.optFc4.Size = new System.Drawing.Size(14, 13);
      this.optFc4.TabIndex = 43;
      this.optFc4.UseVisualStyleBackColor = true;
      //
      // optFc3
      //
      this.optFc3.AutoSize = true;
      this.optFc3.Location = new System.Drawing.Point(27, 3);
      this.optFc3.Name = "optFc3";
      this.optFc3.Size = new System.Drawing.Size(14, 13);
      this.optFc3.TabIndex = 42;
      this.optFc3.UseVisualStyleBackColor = true;
      //
      // lblFreqC
      //
      this.lblFreqC.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
      this.lblFreqC.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.lblFreqC.ContextMenuStrip = this.ContextFreq;
      this.lblFreqC.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
      this.lblFreqC.Location = new System.Drawing.Point(11, 23);
      this.lblFreqC.Name = "lblFreqC";
      this.lblFreqC.Size = new System.Drawing.Size(116, 25);
      this.lblFreqC.TabIndex = 46;
      this.lblFreqC.Text = "0.000000";
      this.lblFreqC.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // TmrRepeat
      //
      this.TmrRepeat.Interval = 200;
      //
      // pnlBandScope
      //
      this.pnlBandScope.Controls.Add(this.pnlImage);
      this.pnlBandScope.Controls.Add(pnlScopeCtrl);
      this.pnlBandScope.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlBandScope.Location = new System.Drawing.Point(0, 233);
      this.pnlBandScope.Name = "pnlBandScope";
      this.pnlBandScope.Size = new System.Drawing.Size(457, 195);
      this.pnlBandScope.TabIndex = 53;
      //
      // pnlImage
      //
      this.pnlImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      this.pnlImage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.pnlImage.ContextMenuStrip = this.ContextBandScope;
      this.pnlImage.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlImage.Location = new System.Drawing.Point(0, 0);
      this.pnlImage.MinimumSize = new System.Drawing.Size(4, 93);
      this.pnlImage.Name = "pnlImage";
      this.pnlImage.Size = new System.Drawing.Size(457, 115);
      this.pnlImage.TabIndex = 53;
      //
      // ContextBandScope
      //
      this.ContextBandScope.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.tsScopeInfo,
        this.tsVFO_A,
        this.tsVFO_B});
      this.ContextBandScope.Name = "ContextBandScope";
      this.ContextBandScope.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
      this.ContextBandScope.ShowImageMargin = false;
      this.ContextBandScope.Size = new System.Drawing.Size(91, 70);
      //
      // tsScopeInfo
      //
      this.tsScopeInfo.Name = "tsScopeInfo";
      this.tsScopeInfo.Size = new System.Drawing.Size(90, 22);
      this.tsScopeInfo.Text = " ";
      //
      // tsVFO_A
      //
      this.tsVFO_A.Name = "tsVFO_A";
      this.tsVFO_A.Size = new System.Drawing.Size(90, 22);
      this.tsVFO_A.Text = "VFO A";
      //
      // tsVFO_B
      //
      this.tsVFO_B.Name = "tsVFO_B";
      this.tsVFO_B.Size = new System.Drawing.Size(90, 22);
      this.tsVFO_B.Text = "VFO B";
      //
      // tmrBandScope
      //
      this.tmrBandScope.Interval = 200;
      //
      // frmFT847
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.Control;
      this.ClientSize = new System.Drawing.Size(457, 428);
      this.Controls.Add(this.pnlBandScope);
      this.Controls.Add(grpVFO);
      this.Controls.Add(pnlTop);
      this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
      this.MinimumSize = new System.Drawing.Size(465, 455);
      this.Name = "frmFT847";
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.Text = "FT847 CAT Control";
      pnlTop.ResumeLayout(false);
      this.grpRS232.ResumeLayout(false);
      this.grpRS232.PerformLayout();
      this.grpS_Meter.ResumeLayout(false);
      this.grpS_Meter.PerformLayout();
      pnlTopRight.ResumeLayout(false);
      pnlTopRight.PerformLayout();
      grpVFO.ResumeLayout(false);
      grpVFO.PerformLayout();
      this.pnlFreqA.ResumeLayout(false);
      this.pnlFreqA.PerformLayout();
      this.pnlFreqB.ResumeLayout(false);
      this.pnlFreqB.PerformLayout();
      pnlScopeCtrl.ResumeLayout(false);
      pnlScopeCtrl.PerformLayout();
      this.pnlFreqC.ResumeLayout(false);
      this.pnlFreqC.PerformLayout();
      this.pnlBandScope.ResumeLayout(false);
      this.ContextBandScope.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    private void frmFT847_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
      // Shutdown order: the scan loop is told to stop, other forms are told the CAT form is gone,
      // and this form stops taking VFO data, all before the link is closed. Any exception ends the
      // sequence silently.
      try {
        FT847.KILL_BANDSCAN = true;
        publish_data.Raise_CAT_FORM(false);
        publish_data.VFO_FREQ_DATA -= data_pull_VFO_FREQ_DATA;
        FT847.CLOSE_COMM_CAT();
        // The serial port is closed 200 ms after CLOSE_COMM_CAT returns.
        System.Threading.Thread.Sleep(200);
        FT847.myRs232.Close();
        // Going through the property setter detaches the S-meter, mode, frequency and scan
        // handlers; later handlers that reach FT847 then throw and fall into their own catch
        // blocks.
        FT847 = null;
      } catch (Exception ex) {
      }
    }

    private void cmdOpenCom_Click(object sender, System.EventArgs e)
    {
      try {
        // int.Parse throws on an empty or non-numeric baud or timeout box, and
        // Conversions.ToInteger does the same for the port text; the message is shown by the catch
        // below. lblCat doubles as the connection flag that cmdStartScope_Click checks.
        if (this.FT847.OPEN_COMM_CAT(Conversions.ToInteger(this.cboComPort.Text), int.Parse(txtBaudrate.Text), 8, int.Parse(txtTimeout.Text))) {
          lblCat.Visible = true;
        } else {
          lblCat.Visible = false;
          MessageBox.Show("Connection failed", "Connection Error", MessageBoxButtons.OK);
        }
      } catch (Exception ex) {
        MessageBox.Show(ex.Message, "Connection Error", MessageBoxButtons.OK);
      } finally {
        // Runs on success, failure and exception alike, so the buttons always follow the port's
        // real IsOpen state.
        Set_enabled_stuff();
      }
    }

    private void Set_enabled_stuff()
    {
      try {
        // Every control here follows myRs232.IsOpen: Close is enabled only while open, and Open
        // only while closed. VFO B and C controls are left alone, as they do not talk to the
        // radio.
        this.cmdCloseCom.Enabled = this.FT847.myRs232.IsOpen;
        this.cmdOpenCom.Enabled = !this.FT847.myRs232.IsOpen;
        this.cmd_SWAP_A_B.Enabled = this.FT847.myRs232.IsOpen;
        this.cmd_A_TO_B.Enabled = this.FT847.myRs232.IsOpen;
        this.cmd_B_TO_A.Enabled = this.FT847.myRs232.IsOpen;
        this.cmdFreqAplus.Enabled = this.FT847.myRs232.IsOpen;
        this.cmdFreqAMinus.Enabled = this.FT847.myRs232.IsOpen;
        this.lblModeA.Enabled = this.FT847.myRs232.IsOpen;
        this.lblFreqA.Enabled = this.FT847.myRs232.IsOpen;
        this.pnlFreqA.Enabled = this.FT847.myRs232.IsOpen;
        this.cmdStartScope.Enabled = this.FT847.myRs232.IsOpen;
      } catch (Exception ex) {
        // Reached when FT847 or its port cannot be read, for example after FormClosing set FT847
        // to null; the radio-facing A controls are then disabled.
        try {
          this.cmd_SWAP_A_B.Enabled = false;
          this.cmd_A_TO_B.Enabled = false;
          this.cmd_B_TO_A.Enabled = false;
          this.cmdFreqAplus.Enabled = false;
          this.cmdFreqAMinus.Enabled = false;
          this.lblModeA.Enabled = false;
          this.lblFreqA.Enabled = false;
          this.pnlFreqA.Enabled = false;
        } catch (Exception eex) {
        }
      }
    }

    private void cmdCloseCom_Click(object sender, System.EventArgs e)
    {
      try {
        // lblCat stays visible if CLOSE_COMM_CAT reports failure, so the scope can still be
        // started against a port thought to be open.
        if (this.FT847.CLOSE_COMM_CAT()) {
          lblCat.Visible = false;
        } else {
          lblCat.Visible = true;
        }
      } catch (Exception ex) {
      } finally {
        try {
          Set_enabled_stuff();
        } catch (Exception eex) {
        }
      }
    }

    private void cmd_A_TO_B_Click(object sender, System.EventArgs e)
    {
      // Copies only B's labels; no command goes to the radio. The change runs lblFreqB_TextChanged
      // and lblModeB_TextChanged, which store the pair in clsVFO_B.
      lblFreqB.Text = lblFreqA.Text;
      lblModeB.Text = lblModeA.Text;
    }

    private void cmd_B_TO_A_Click(object sender, System.EventArgs e)
    {
      // Only sends B to the radio; lblFreqA and lblModeA change later, when the radio's FreqUpdate
      // and ModeUpdate events come back.
      FT847.START_FREQ_MODE(FT847.Convert_strFreq_To_Double(lblFreqB.Text), lblModeB.Text);
    }


    // Mono's ContextMenuStrip.Show(control, point) leaves SourceControl unset, so the label a menu was
    // shown on is kept here for the menu's ItemClicked handler.
    private System.Windows.Forms.Control menuShownOn;

    private void lblModeA_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Left) {
        // menuShownOn is stored before Show, so ContextMode_ItemClicked can tell which label
        // opened the shared menu.
        menuShownOn = lblModeA;
        this.ContextMode.Show(lblModeA, e.Location);
      }
    }

    private void lblModeb_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Left) {
        menuShownOn = lblModeB;
        this.ContextMode.Show(lblModeB, e.Location);
      }
    }

    private void lblModec_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Left) {
        menuShownOn = lblModeC;
        this.ContextMode.Show(lblModeC, e.Location);
      }
    }

    private void ContextMode_ItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
    {
      string strMode;
      System.Windows.Forms.ContextMenuStrip theContextMenu;
      strMode = e.ClickedItem.Text;
      theContextMenu = (System.Windows.Forms.ContextMenuStrip)sender;
      System.Windows.Forms.Control source = theContextMenu.SourceControl ?? menuShownOn;
      // Only VFO A's mode goes to the radio; for B and C the menu text is written into the label.
      // For B that runs lblModeB_TextChanged and updates clsVFO_B.
      if (source == lblModeA) {
        FT847.START_MODE(strMode);
      } else {
        source.Text = strMode;
      }
    }

    private void cmd_SWAP_A_B_Click(object sender, System.EventArgs e)
    {
      string[] sA;
      try {
        // The A values are read before B is overwritten. A is then set on the radio from B's old
        // values, so A's labels update only when the radio reports back.
        sA = new string[4];
        sA[0] = lblFreqA.Text;
        sA[1] = lblModeA.Text;
        sA[2] = lblFreqB.Text;
        sA[3] = lblModeB.Text;
        lblFreqB.Text = sA[0];
        lblModeB.Text = sA[1];
        FT847.START_FREQ_MODE(FT847.Convert_strFreq_To_Double(sA[2]), sA[3]);
      } catch (Exception ex) {
      }
    }
    private void cmdExit_Click(object sender, System.EventArgs e)
    {
      this.Close();
    }

    private void optFa1_CheckedChanged(object sender, System.EventArgs e)
    {
      // The step depends on which button raised the event, and the repeat interval grows with the
      // step: 1 → 100 at 2000 ms, 2 → 10 at 1000 ms, 3 → 1 at 500 ms, 4 → 0.1 at 200 ms, 5 → 0.01
      // at 150 ms, 6 → 0.001 at 100 ms, 7 → 0.0001 at 75 ms, 8 → 0.00001 at 50 ms. The same table
      // is repeated for B and C below.
      if (sender == this.optFa1) {
        this.freqChangeA = 100.0;
        this.cmdFreqAplus.Interval = 2000;
        this.cmdFreqAMinus.Interval = 2000;
      } else if (sender == this.optFa2) {
        this.freqChangeA = 10;
        this.cmdFreqAplus.Interval = 1000;
        this.cmdFreqAMinus.Interval = 1000;
      } else if (sender == optFa3) {
        this.freqChangeA = 1;
        this.cmdFreqAplus.Interval = 500;
        this.cmdFreqAMinus.Interval = 500;
      } else if (sender == this.optFa4) {
        this.freqChangeA = 0.1;
        this.cmdFreqAplus.Interval = 200;
        this.cmdFreqAMinus.Interval = 200;
      } else if (sender == this.optFa5) {
        this.freqChangeA = 0.01;
        this.cmdFreqAplus.Interval = 150;
        this.cmdFreqAMinus.Interval = 150;
      } else if (sender == this.optFa6) {
        this.freqChangeA = 0.001;
        this.cmdFreqAplus.Interval = 100;
        this.cmdFreqAMinus.Interval = 100;
      } else if (sender == this.optFa7) {
        this.freqChangeA = 0.0001;
        this.cmdFreqAplus.Interval = 75;
        this.cmdFreqAMinus.Interval = 75;
      } else if (sender == this.optFa8) {
        this.freqChangeA = 0.00001;
        this.cmdFreqAplus.Interval = 50;
        this.cmdFreqAMinus.Interval = 50;
      } else {
        // Any other sender sets a zero step, which makes + and − leave the frequency unchanged;
        // the intervals are not touched.
        this.freqChangeA = 0;
      }
    }
    private void optFb1_CheckedChanged(object sender, System.EventArgs e)
    {
      if (sender == optFb1) {
        this.freqChangeB = 100.0;
        cmdFreqBplus.Interval = 2000;
        this.cmdFreqBMinus.Interval = 2000;
      } else if (sender == this.optFb2) {
        this.freqChangeB = 10;
        cmdFreqBplus.Interval = 1000;
        this.cmdFreqBMinus.Interval = 1000;
      } else if (sender == optFb3) {
        this.freqChangeB = 1;
        cmdFreqBplus.Interval = 500;
        this.cmdFreqBMinus.Interval = 500;
      } else if (sender == this.optFb4) {
        this.freqChangeB = 0.1;
        this.cmdFreqBplus.Interval = 200;
        this.cmdFreqBMinus.Interval = 200;
      } else if (sender == this.optFb5) {
        this.freqChangeB = 0.01;
        this.cmdFreqBplus.Interval = 150;
        this.cmdFreqBMinus.Interval = 150;
      } else if (sender == this.optFb6) {
        this.freqChangeB = 0.001;
        this.cmdFreqBplus.Interval = 100;
        this.cmdFreqBMinus.Interval = 100;
      } else if (sender == this.optFb7) {
        this.freqChangeB = 0.0001;
        this.cmdFreqBplus.Interval = 75;
        this.cmdFreqBMinus.Interval = 75;
      } else if (sender == this.optFb8) {
        this.freqChangeB = 0.00001;
        this.cmdFreqBplus.Interval = 50;
        this.cmdFreqBMinus.Interval = 50;
      } else {
        this.freqChangeB = 0;
      }
    }
    private void optFc1_CheckedChanged(object sender, System.EventArgs e)
    {
      if (sender == optFc1) {
        this.freqChangeC = 100.0;
        cmdFreqCplus.Interval = 2000;
        this.cmdFreqCMinus.Interval = 2000;
      } else if (sender == this.optFc2) {
        this.freqChangeC = 10;
        this.cmdFreqCplus.Interval = 1000;
        this.cmdFreqCMinus.Interval = 1000;
      } else if (sender == optFc3) {
        this.freqChangeC = 1;
        this.cmdFreqCplus.Interval = 500;
        this.cmdFreqCMinus.Interval = 500;
      } else if (sender == this.optFc4) {
        this.freqChangeC = 0.1;
        this.cmdFreqCplus.Interval = 200;
        this.cmdFreqCMinus.Interval = 200;
      } else if (sender == this.optFc5) {
        this.freqChangeC = 0.01;
        this.cmdFreqCplus.Interval = 150;
        this.cmdFreqCMinus.Interval = 150;
      } else if (sender == this.optFc6) {
        this.freqChangeC = 0.001;
        this.cmdFreqCplus.Interval = 100;
        this.cmdFreqCMinus.Interval = 100;
      } else if (sender == this.optFc7) {
        this.freqChangeC = 0.0001;
        this.cmdFreqCplus.Interval = 75;
        this.cmdFreqCMinus.Interval = 75;
      } else if (sender == this.optFc8) {
        this.freqChangeC = 0.00001;
        this.cmdFreqCplus.Interval = 50;
        this.cmdFreqCMinus.Interval = 50;
      } else {
        this.freqChangeC = 0;
      }
    }

    /// <summary>
    /// Shared by A's + and − buttons; sender decides the direction. The new value is sent to the
    /// radio, and lblFreqA is updated only by the radio's reply.
    /// </summary>
    private void cmdFreqAplus_Click(object sender, System.EventArgs e)
    {
      try {
        double dblFreq;
        double dblChange;
        dblChange = this.freqChangeA;
        dblFreq = FT847.Convert_strFreq_To_Double(lblFreqA.Text);
        if (sender == cmdFreqAplus) {
          // Wraps at the top: 511.9 + 0.1 = 512.0 > 511.99999, so the radio is sent 0.1.
          if (dblFreq + dblChange > 511.99999) {
            dblFreq = 0.1;
          } else {
            dblFreq = dblFreq + dblChange;
          }
          FT847.START_FREQ(dblFreq);
        } else if (sender == this.cmdFreqAMinus) {
          // Wraps at the bottom: 0.05 − 0.1 < 0, so the radio is sent 511.999999.
          if (dblFreq - dblChange < 0) {
            dblFreq = 511.999999;
          } else {
            dblFreq = dblFreq - dblChange;
          }
          FT847.START_FREQ(dblFreq);
        }
      } catch (Exception ex) {
      }
    }
    /// <summary>
    /// Handles the B and C +/- buttons. Both only rewrite their label with six decimals, using the
    /// same wrap limits as cmdFreqAplus_Click, and send nothing to the radio.
    /// </summary>
    private void cmdFreqplus_Click(object sender, System.EventArgs e)
    {
      double dblChange;
      try {
        double dblFreq = 0;
        dblChange = 0;
        if (sender == this.cmdFreqBplus | sender == this.cmdFreqBMinus) {
          dblChange = this.freqChangeB;
          dblFreq = FT847.Convert_strFreq_To_Double(lblFreqB.Text);
          if (sender == cmdFreqBplus) {
            if (dblFreq + dblChange > 511.99999) {
              lblFreqB.Text = Strings.Format(0.1, "0.000000");
            } else {
              lblFreqB.Text = Strings.Format((dblFreq + dblChange), "0.000000");
            }
            // The returns end the B branch so it never reaches the C branch. The label change
            // alone updates clsVFO_B through lblFreqB_TextChanged.
            return;
          } else if (sender == cmdFreqBMinus) {
            if (dblFreq - dblChange < 0) {
              lblFreqB.Text = Strings.Format(511.999999, "0.000000");
            } else {
              lblFreqB.Text = Strings.Format((dblFreq - dblChange), "0.000000");
            }
            return;
          }
        } else if (sender == this.cmdFreqCplus | sender == this.cmdFreqCMinus) {
          dblChange = this.freqChangeC;
          dblFreq = FT847.Convert_strFreq_To_Double(lblFreqC.Text);
          if (sender == cmdFreqCplus) {
            if (dblFreq + dblChange > 511.99999) {
              lblFreqC.Text = Strings.Format(0.1, "0.000000");
            } else {
              lblFreqC.Text = Strings.Format((dblFreq + dblChange), "0.000000");
            }
          } else if (sender == this.cmdFreqCMinus) {
            if (dblFreq - dblChange < 0) {
              lblFreqC.Text = Strings.Format(511.999999, "0.000000");
            } else {
              lblFreqC.Text = Strings.Format((dblFreq - dblChange), "0.000000");
            }
          }
        }
      } catch (Exception ex) {
      }
    }
    private void lblFreqA_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Left) {
        menuShownOn = lblFreqA;
        this.ContextFreq.Show(lblFreqA, e.Location);
      }
    }
    private void lblFreqb_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Left) {
        menuShownOn = lblFreqB;
        this.ContextFreq.Show(lblFreqB, e.Location);
      }
    }

    private void lblFreqc_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Left) {
        menuShownOn = lblFreqC;
        this.ContextFreq.Show(lblFreqC, e.Location);
      }
    }
    private void ContextFreq_ItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
    {
      string strMETERS;
      System.Windows.Forms.ContextMenuStrip theContextMenu;
      Filters_And_Prop clsFilters_And_Prop;
      try {
        clsFilters_And_Prop = new Filters_And_Prop();
        strMETERS = e.ClickedItem.Text;
        theContextMenu = (System.Windows.Forms.ContextMenuStrip)sender;
        System.Windows.Forms.Control source = theContextMenu.SourceControl ?? menuShownOn;
        if (source == lblFreqA) {
          // The ordinal compare must match the text added to ContextFreq in frmFT847_Load exactly;
          // every other item is taken as a band name for METRES_TO_FREQ.
          if (string.CompareOrdinal(strMETERS, "TO DXC SPOT TOOL") == 0)  {
            // Turns a six-decimal frequency into one with three decimals in the next unit down:
            // "14.025000" becomes "0000000014025000", the first 13 characters give 14025, and the
            // last three give "14025.000". The zero padding keeps Substring in range for short
            // text. The label must have exactly six decimals for the point to land in the right
            // place.
            strMETERS = ("00000000" + lblFreqA.Text).Replace(".", "");
            strMETERS = Conversions.ToInteger(strMETERS.Substring(0, strMETERS.Length - 3)).ToString() + "." + strMETERS.Substring(strMETERS.Length - 3, 3);
            publish_data.Raise_FORM_DATA(strMETERS, "CAT_FREQ_TO_DXC", "", "", 0);
          } else {
            // Choosing a band on A retunes the radio; for B and C the band frequency is only
            // written into the label.
            FT847.START_FREQ(clsFilters_And_Prop.METRES_TO_FREQ(strMETERS));
          }

        } else {
          if (string.CompareOrdinal(strMETERS, "TO DXC SPOT TOOL") == 0) {
            // Same conversion as for A, with longer padding; it relies on B and C labels being
            // written with the "0.000000" format.
            strMETERS = ("000000000000" + source.Text).Replace(".", "");
            strMETERS = Conversions.ToInteger(strMETERS.Substring(0, strMETERS.Length - 3)).ToString() + "." + strMETERS.Substring(strMETERS.Length - 3, 3);
            publish_data.Raise_FORM_DATA(strMETERS, "CAT_FREQ_TO_DXC", "", "", 0);
          } else {
            source.Text = Strings.Format(clsFilters_And_Prop.METRES_TO_FREQ(strMETERS), "0.000000");
          }
        }
      } catch (Exception ex) {
      }
    }
    private void lblFreqB_TextChanged(object sender, System.EventArgs e)
    {
      try {
        // clsVFO_B is updated only for a positive frequency and a mode that has been set, so the
        // "0" written by the designer does not overwrite it. SAVE_VFO_B later writes clsVFO_B, not
        // the labels.
        if (FT847.Convert_strFreq_To_Double(lblFreqB.Text) > 0 & clsVFO_B.mode != null) {
          SET_VFO_B(ref clsVFO_B, lblModeB.Text, FT847.Convert_strFreq_To_Double(lblFreqB.Text));
        }
      } catch (Exception ex) {
      }
      // Runs even if the update above failed: a blank B mode always becomes "CW".
      if (string.CompareOrdinal(lblModeB.Text.Trim(), "") == 0) {
        lblModeB.Text = "CW";
      }
    }
    #region "FORM LOAD "
    private FORM_THINGS clsFORM_THINGS;
    /// <summary>
    /// Step sizes added or subtracted by the A, B and C +/- buttons, in the frequency labels'
    /// units; each is set by its step buttons' CheckedChanged handler.
    /// </summary>
    private double freqChangeA;
    private double freqChangeB;
    private double freqChangeC;
    /// <summary>
    /// B's last known mode and frequency; it is loaded from VFO_B.dat, kept in step with B's labels
    /// by their TextChanged handlers, and saved in Dispose.
    /// </summary>
    private Cls_FT847.VFO_B clsVFO_B;
    private FORM_LOADERS clsFORM_LOADERS;

    private void frmFT847_Load(System.Object sender, System.EventArgs e)
    {
      try {
        // The inner try lets a failure while loading files or tabs still run Set_enabled_stuff and
        // build both menus below.
        try {
          // Span and pause lists get 1 to 2000; the port list gets only 1 to 8.
          for (int i = 1; i <= 2000; i++) {
            cboScopeSpan.Items.Add(i.ToString());
            cboScopePause.Items.Add(i.ToString());
            if (i < 9) {
              cboComPort.Items.Add(i.ToString());
            }
          }
          cboComPort.Text = "1";
          publish_data.Raise_CAT_FORM(true);
          // LOAD_VFO_B fills clsVFO_B from the file or defaults, and GET_VFO_B then copies it into
          // B's labels, so the two must run in this order.
          LOAD_VFO_B(ref clsVFO_B);
          GET_VFO_B(ref clsVFO_B);
          LOAD_VFO_C();
          Load_comm_port();
          clsFORM_THINGS.ADD_TABBED_FORM(this.Handle.ToString(), "FT847");
          clsFORM_THINGS.Form_position_On_Open(this, "", false);
        } catch (Exception ex) {
        }
        Set_enabled_stuff();
        // Menus are built in code; ContextFreq_ItemClicked and ContextMode_ItemClicked act on the
        // item text, so changing these strings changes what they send.
        this.ContextFreq.Items.Add("TO DXC SPOT TOOL");
        this.ContextFreq.Items.Add("LF");
        this.ContextFreq.Items.Add("160m");
        this.ContextFreq.Items.Add("80m");
        this.ContextFreq.Items.Add("60m");
        this.ContextFreq.Items.Add("40m");
        this.ContextFreq.Items.Add("30m");
        this.ContextFreq.Items.Add("20m");
        this.ContextFreq.Items.Add("17m");
        this.ContextFreq.Items.Add("15m");
        this.ContextFreq.Items.Add("12m");
        this.ContextFreq.Items.Add("10m");
        this.ContextFreq.Items.Add("6m");
        this.ContextFreq.Items.Add("4m");
        this.ContextFreq.Items.Add("2m");
        this.ContextFreq.Items.Add("1m");
        this.ContextFreq.Items.Add("70cm");
        this.ContextMode.Items.Add("USB");
        this.ContextMode.Items.Add("LSB");
        this.ContextMode.Items.Add("CW");
        this.ContextMode.Items.Add("CW-R");
        this.ContextMode.Items.Add("AM");
        this.ContextMode.Items.Add("FM");
        this.ContextMode.Items.Add("-");
        this.ContextMode.Items.Add("CW(N)");
        this.ContextMode.Items.Add("CW(N)-R");
        this.ContextMode.Items.Add("AM(N)");
        this.ContextMode.Items.Add("FM(N)");
      } catch (Exception ex) {
      }
    }
    private void RemoveTab_FormClosing(System.Object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
      try {
        // A second FormClosing handler, attached after frmFT847_FormClosing, so it runs after that
        // one has shut the link.
        clsFORM_THINGS.REMOVE_TABBED_FORM(this.Handle.ToString());
      } catch (Exception ex) {
      }
    }
    #endregion
    private void frmFT847_Activated(System.Object sender, System.EventArgs e)
    {
      try {
        // Each activation asks FORM_THINGS to focus this form's tab, found by the window handle
        // used in ADD_TABBED_FORM.
        clsFORM_THINGS.FOCUS_TABBED_FORM(this.Handle.ToString());
      } catch (Exception ex) {
      }
    }

    private void Load_comm_port()
    {
      // Defaults are written first, so without comm_pt.dat the form opens on port 1, 1500 ms
      // timeout and 57600 baud.
      this.cboComPort.Text = "1";
      this.txtTimeout.Text = "1500";
      this.txtBaudrate.Text = "57600";
      if (File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "comm_pt.dat")) {
        System.IO.StreamReader objReader;
        FileStream fs;
        //Open file for reading
        fs = File.OpenRead(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "comm_pt.dat");
        objReader = new StreamReader(fs, Encoding.Default);
        objReader.BaseStream.Seek(0, SeekOrigin.Begin);
        // The file holds port, timeout and baud on three lines, in the order save_comm_port writes
        // them.
        try {
          cboComPort.Text = objReader.ReadLine();
          txtTimeout.Text = objReader.ReadLine();
          txtBaudrate.Text = objReader.ReadLine();
        } catch (Exception ex) {
        }
        objReader.Close();
        objReader = null;
        fs = null;
      }
    }

    private void save_comm_port()
    {
      FILE_THINGS clsFILE_THINGS;
      ERROR_THINGS clsERROR_THINGS;

      try {
        clsFILE_THINGS = new FILE_THINGS();
        // Conversion.Val reads the leading number, so "1500ms" is saved as 1500 and text with no
        // number as 0. A value beyond the int range makes the checked cast throw, and the error is
        // logged instead of saved.
        clsFILE_THINGS.WRITE_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "comm_pt.dat", this.cboComPort.Text + "\r\n" + checked((int)System.Math.Round(Conversion.Val(txtTimeout.Text))).ToString() + "\r\n" + checked((int)System.Math.Round(Conversion.Val(txtBaudrate.Text))).ToString(), false);
      } catch (Exception ex) {
        clsERROR_THINGS = new ERROR_THINGS();
        clsERROR_THINGS.ERROR_HANDLING(Information.Err().Number, "save_comm_port(" + Information.Err().Description + ")", EventLogEntryType.Error);
      }
    }
    private void LOAD_VFO_B(ref Cls_FT847.VFO_B cVFO_B)
    {
      try {
        // Defaults of CW at 14.0 are kept when VFO_B.dat is missing or a read fails before
        // overwriting them.
        cVFO_B.mode = "CW";
        cVFO_B.freq = 14.0;
        if (File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "VFO_B.dat")) {
          System.IO.StreamReader objReader;
          FileStream fs;
          //Open file for reading
          fs = File.OpenRead(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "VFO_B.dat");
          objReader = new StreamReader(fs, Encoding.Default);
          objReader.BaseStream.Seek(0, SeekOrigin.Begin);
          try {
            cVFO_B.mode = objReader.ReadLine();
            // The second line holds the value SAVE_VFO_B writes, the frequency times 1,000,000, so
            // Convert_strFreq_To_Double must read that scale back to the labels' scale.
            cVFO_B.freq = FT847.Convert_strFreq_To_Double(objReader.ReadLine());
          } catch (Exception ex) {
          }
          objReader.Close();
          objReader = null;
          fs = null;
        }
        // Stores the result into clsVFO_B through the ref parameter; GET_VFO_B shows it
        // afterwards.
        SET_VFO_B(ref cVFO_B, cVFO_B.mode, cVFO_B.freq);
      } catch (Exception ex) {
        ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
        clsERROR_THINGS.ERROR_HANDLING(Information.Err().Number, "LOAD_VFO_B(" + Information.Err().Description + ")", EventLogEntryType.Error);
      }

    }
    private void SAVE_VFO_B(Cls_FT847.VFO_B cVFO_B)
    {
      FILE_THINGS clsFILE_THINGS;
      ERROR_THINGS clsERROR_THINGS;

      try {
        clsFILE_THINGS = new FILE_THINGS();
        // Written as mode, then frequency times 1,000,000, for example "CW" and 14000000 for 14.0.
        clsFILE_THINGS.WRITE_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "VFO_B.dat", cVFO_B.mode + "\r\n" + (cVFO_B.freq * 1000000.0).ToString(), false);
      } catch (Exception ex) {
        clsERROR_THINGS = new ERROR_THINGS();
        clsERROR_THINGS.ERROR_HANDLING(Information.Err().Number, "SAVE_VFO_B(" + Information.Err().Description + ")", EventLogEntryType.Error);
      }
    }
    private void LOAD_VFO_C()
    {
      try {
        Cls_FT847.VFO_C cLS_VFO_C;
        cLS_VFO_C = new Cls_FT847.VFO_C();
        // Defaults used when VFO_C.dat is missing or incomplete: CW, 14.000000, 100 kHz span, 1
        // kHz step and a 10 s pause.
        cLS_VFO_C.mode = "CW";
        cLS_VFO_C.freq = "14.000000";
        cLS_VFO_C.sSpan = "100";
        cLS_VFO_C.sStep = "1";
        cLS_VFO_C.sPause = "10";
        if (File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "VFO_C.dat")) {
          System.IO.StreamReader objReader;
          FileStream fs;
          //Open file for reading
          fs = File.OpenRead(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "VFO_C.dat");
          objReader = new StreamReader(fs, Encoding.Default);
          objReader.BaseStream.Seek(0, SeekOrigin.Begin);
          // Five lines in the order SAVE_VFO_C writes them: mode, frequency, span, step, pause.
          try {
            cLS_VFO_C.mode = objReader.ReadLine();
            cLS_VFO_C.freq = objReader.ReadLine();
            cLS_VFO_C.sSpan = objReader.ReadLine();
            cLS_VFO_C.sStep = objReader.ReadLine();
            cLS_VFO_C.sPause = objReader.ReadLine();
          } catch (Exception ex) {
          }
          objReader.Close();
          objReader = null;
          fs = null;
        }
        lblModeC.Text = cLS_VFO_C.mode;
        lblFreqC.Text = cLS_VFO_C.freq;
        cboScopeSpan.Text = cLS_VFO_C.sSpan;
        cboScopeStep.Text = cLS_VFO_C.sStep;
        cboScopePause.Text = cLS_VFO_C.sPause;
      } catch (Exception ex) {
        ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
        clsERROR_THINGS.ERROR_HANDLING(Information.Err().Number, "LOAD_VFO_c(" + Information.Err().Description + ")", EventLogEntryType.Error);
      }

    }
    private void SAVE_VFO_C()
    {
      FILE_THINGS clsFILE_THINGS;
      ERROR_THINGS clsERROR_THINGS;

      try {
        clsFILE_THINGS = new FILE_THINGS();
        // The label and combo texts are saved as they stand, in the order LOAD_VFO_C reads them
        // back.
        clsFILE_THINGS.WRITE_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "VFO_C.dat", this.lblModeC.Text + "\r\n" + this.lblFreqC.Text + "\r\n" + this.cboScopeSpan.Text + "\r\n" + this.cboScopeStep.Text + "\r\n" + this.cboScopePause.Text, false);
      } catch (Exception ex) {
        clsERROR_THINGS = new ERROR_THINGS();
        clsERROR_THINGS.ERROR_HANDLING(Information.Err().Number, "SAVE_VFO_C(" + Information.Err().Description + ")", EventLogEntryType.Error);
      }
    }
    private void SET_VFO_B(ref Cls_FT847.VFO_B cVFO_B, string mode, double freq)
    {
      try {
        cVFO_B.mode = mode;
        cVFO_B.freq = freq;
      } catch (Exception ex) {
      }
    }
    private void GET_VFO_B(ref Cls_FT847.VFO_B cVFO_B)
    {
      try {
        // Reads the clsVFO_B field, not the cVFO_B parameter. The mode is set before the
        // frequency, and both label changes run their TextChanged handlers.
        lblModeB.Text = this.clsVFO_B.mode;
        lblFreqB.Text = Strings.Format(clsVFO_B.freq, "0.000000");
      } catch (Exception ex) {
      }
    }
    private void lblModeB_TextChanged(object sender, System.EventArgs e)
    {

      try {
        // Same guard as lblFreqB_TextChanged, but the frequency is checked with Conversion.Val
        // instead of Convert_strFreq_To_Double.
        if (Conversion.Val(lblFreqB.Text) > 0 & clsVFO_B.mode != null) {
          SET_VFO_B(ref clsVFO_B, lblModeB.Text, FT847.Convert_strFreq_To_Double(lblFreqB.Text));
        }
      } catch (Exception ex) {
      }
    }
    private void chkShowHideSettings_CheckedChanged(object sender, System.EventArgs e)
    {
      // The RS232 box is shown exactly while the checkbox is checked.
      if (this.chkShowHideSettings.Checked) {
        this.grpRS232.Visible = true;
      } else {
        this.grpRS232.Visible = false;
      }
    }
    private void CREATE_SCOPE(System.Object sender, System.EventArgs e)
    {
      Bitmap objBMP;
      Graphics objGraphics;
      // A blank cyan 300 × 93 picture, stretched over pnlImage, clears the scope before a new scan
      // is drawn.
      objBMP = new Bitmap(300, 93);
      objGraphics = Graphics.FromImage(objBMP);
      objGraphics.FillRectangle(new SolidBrush(Color.Cyan), 0, 0, objBMP.Width, objBMP.Height);
      // A copy is stored so the working bitmap and its Graphics can be disposed right away.
      this.pnlImage.BackgroundImage = new Bitmap(objBMP);
      objGraphics.Dispose();
      objBMP.Dispose();
    }
    private void cmdStartScope_Click(object sender, System.EventArgs e)
    {
      try {
        // lblCat's visibility is the form's flag for an open link, so Start does nothing while
        // disconnected.
        if (lblCat.Visible) {
          CREATE_SCOPE(null, null);
          // The flag is cleared before the timer starts, so the first tick's scan is not stopped
          // at once.
          FT847.KILL_BANDSCAN = false;
          tmrBandScope.Start();
        }
      } catch (Exception ex) {
      }
    }
    private void cmdStopScope_Click(object sender, System.EventArgs e)
    {
      try {
        // The scan is told to stop and the timer stopped; the scope controls are re-enabled in
        // finally even if this fails.
        FT847.KILL_BANDSCAN = true;
        tmrBandScope.Stop();
      } catch (Exception ex) {
      } finally {
        SCOPE_CONTROLS(true);
      }
    }
    private void SCOPE_CONTROLS(bool sEnabled)
    {
      try {
        // Disables the VFO C and scope settings during a scan, and enables Stop only then.
        lblFreqC.Enabled = sEnabled;
        pnlFreqC.Enabled = sEnabled;
        cmdFreqCplus.Enabled = sEnabled;
        cmdFreqCMinus.Enabled = sEnabled;
        cboScopeSpan.Enabled = sEnabled;
        cboScopeStep.Enabled = sEnabled;
        cboScopePause.Enabled = sEnabled;
        cmdStartScope.Enabled = sEnabled;
        cmdStopScope.Enabled = !sEnabled;
      } catch (Exception ex) {
      }
    }
    private void tmrBandScope_Tick(object sender, System.EventArgs e)
    {
      try {
        // A new scan starts only when none is running, and only when the span is at least one
        // step.
        if (!FT847.blnScanStart) {
          if (Conversion.Val(cboScopeSpan.Text) >= Conversion.Val(cboScopeStep.Text)) {
            FT847.Stop_S_METER();
            SCOPE_CONTROLS(false);
            // Span and step are in kHz and divided by 1000 to match the labels. For example, C =
            // 14.000000, span 100, step 1 and pause 10 scan from 14.0 to 14.1 in 0.001 steps with
            // a 10000 ms pause, listening on A's frequency and modes. Because the timer keeps
            // running, the scan repeats until Stop is pressed.
            FT847.START_FREQ_SCAN(FT847.Convert_strFreq_To_Double(lblFreqC.Text), FT847.Convert_strFreq_To_Double(this.lblFreqC.Text) + (Conversion.Val(cboScopeSpan.Text) / 1000), Conversion.Val(cboScopeStep.Text) / 1000, FT847.Convert_strFreq_To_Double(this.lblFreqA.Text), (int)System.Math.Round(Conversion.Val(cboScopePause.Text) * 1000.0), lblModeC.Text, lblModeA.Text);
          }
        }
      } catch (Exception ex) {
      }
    }
    private void pnlImage_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      try {
        int Y;
        int X;
        double dblPOINT;
        int intSTRENGTH;
        string strS_meter = "0";
        string strFreq_OFFSET = "0";
        Y = this.pnlImage.Height;
        X = this.pnlImage.Width;
        try {
          // Divides the panel height into 31 signal levels counted from the bottom. With a height
          // of 115, each level is Round(3.71) = 4 px, so a click at e.Y = 55 gives idx 60 and
          // level 15. On a panel under 16 px tall the pixel size rounds to 0, the checked cast
          // overflows, and the signal falls back to "0".
          intSTRENGTH = (int)System.Math.Round(Y / 31.0);
          int idx = Y - e.Y;
          intSTRENGTH = checked((int)System.Math.Round((double)idx / (double)intSTRENGTH));
          // Results are clamped to levels 0 to 31 before Signal_Strength turns them into text.
          if (idx <= 1) {
            strS_meter = FT847.Signal_Strength(31);
          } else if (idx <= 1) {
            strS_meter = FT847.Signal_Strength(31);
          } else if (intSTRENGTH <= 0) {
            strS_meter = FT847.Signal_Strength(0);
          } else if (intSTRENGTH > 31) {
            strS_meter = FT847.Signal_Strength(31);
          } else {
            strS_meter = FT847.Signal_Strength(intSTRENGTH);
          }
        } catch (Exception ex1) {
          strS_meter = "0";
        }
        //offset of cursor in KHz
        try {
          double dblWidth;
          double dblwIDTH1;
          double divider;
          double PXStep;
          int PXWidth;
          dblWidth = e.X;
          PXWidth = X;
          // The step cancels out, leaving offset = e.X × span / width in kHz. For example, a click
          // at x = 228 on a 457 px panel with a 100 kHz span gives 49.89 kHz, stored as 0.04989.
          divider = X / (Conversion.Val(cboScopeSpan.Text));
          dblwIDTH1 = dblWidth / (divider / Conversion.Val(cboScopeStep.Text)) / (Conversion.Val(cboScopeStep.Text));
          PXStep = PXWidth / (divider / Conversion.Val(cboScopeStep.Text)) / (Conversion.Val(cboScopeStep.Text));

          dblPOINT = (((dblwIDTH1 / PXStep) * Conversion.Val(cboScopeSpan.Text)));
          strFreq_OFFSET = (dblPOINT / 1000).ToString();
        } catch (Exception ex1) {
          strFreq_OFFSET = "0";
        }
        this.tsScopeInfo.Text = "Signal: " + strS_meter.Trim() + "";
        // Both menu entries show C's start plus the click offset, with five decimals.
        // tsVFO_C_Click parses that number back out of this text.
        this.tsVFO_A.Text = Strings.Format(FT847.Convert_strFreq_To_Double(lblFreqC.Text) + Conversion.Val(strFreq_OFFSET), "0.00000") + " (VFO A)";
        this.tsVFO_B.Text = Strings.Format(FT847.Convert_strFreq_To_Double(lblFreqC.Text) + Conversion.Val(strFreq_OFFSET), "0.00000") + " (VFO B)";
        if (e.Button == System.Windows.Forms.MouseButtons.Left) {
          // The menu opens only on a left click; the texts above are refreshed on any button.
          ContextBandScope.Show(pnlImage, e.Location);
        }
      } catch (Exception ex) {
        this.tsScopeInfo.Text = "0";
      }
    }
    private void tsVFO_C_Click(object sender, System.EventArgs e)
    {
      try {
        if (sender == this.tsVFO_A) {
          // Conversion.Val stops at the space before "(VFO A)", so "14.04989 (VFO A)" gives
          // 14.04989, sent as 14049.89. That is the unit data_pull_VFO_FREQ_DATA divides by 1000.
          // VFO C's mode goes with it for both A and B.
          publish_data.Raise_VFO_FREQ_DATA(Conversion.Val(this.tsVFO_A.Text) * 1000, "A", this.lblModeC.Text);
        } else if (sender == tsVFO_B) {
          publish_data.Raise_VFO_FREQ_DATA(Conversion.Val(this.tsVFO_B.Text) * 1000, "B", this.lblModeC.Text);
        }
      } catch (Exception ex) {
      }
    }
    private void ContextBandScope_ItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
    {
      try {
      } catch (Exception ex) {
      }
    }
    // Cls_FT847 raises these on its polling and scan threads, so each reading is handed to the
    // UI thread through Invoke and drawn by the matching Cls_FT847 method.
    private void FT847_S_MeterUpdate(int strData)
    {
      try {
        // Invoke waits for the UI thread to draw each reading. Once FT847 is null or the form is
        // gone, the call throws and the reading is dropped.
        this.Invoke(new Cls_FT847.enable_S_Meter_Update(FT847.S_Meter_Update), new object[] { lblS_Digits, strData });
      } catch (Exception ex) {
      }
    }
    private void FT847_ModeUpdate(string strData)
    {
      try {
        this.Invoke(new Cls_FT847.enable_Mode_Update(FT847.Mode_Update), new object[] { lblModeA, strData });
      } catch (Exception ex) {
      }
    }
    private void FT847_FreqUpdate(double strData)
    {
      try {
        this.Invoke(new Cls_FT847.enable_Freq_Update(FT847.Freq_Update), new object[] { lblFreqA, strData });
      } catch (Exception ex) {
      }
    }
    private void FT847_ScanData(double freq, int sStrngth)
    {
      try {
        // Each scan step is drawn on the band scope, whose range is VFO C plus the span.
        this.Invoke(new Cls_FT847.enable_Draw_Graph(FT847.Draw_Graph), new object[] { pnlImage, freq, sStrngth, lblFreqC, cboScopeSpan, cboScopeStep });
      } catch (Exception ex) {
      }
    }
    private void data_pull_VFO_FREQ_DATA(double freq, string vfo, string mode)
    {
      try {
        // freq is in kHz. As elsewhere on this form, VFO A goes to the radio and VFO B only to
        // its labels.
        if (vfo == "A") {
          // The frequency is divided by 1000 back to the labels' scale; for example, 14025 sets
          // the radio to 14.025.
          FT847.START_FREQ_MODE(freq / 1000, mode);
        } else if (vfo == "B") {
          lblFreqB.Text = Strings.Format((freq / 1000), "0.000000");
          lblModeB.Text = mode;
        }
      } catch (Exception ex) {
      }
    }
    private void cmdMemories_Click(object sender, System.EventArgs e)
    {
      try {
        // Asks FORM_LOADERS to select the "Misc Tools" / "Beacons" node.
        clsFORM_LOADERS.MENU_NODE_SELECT("Misc Tools", "Beacons", true);
      } catch (Exception ex) {
        ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
        clsERROR_THINGS.ERROR_HANDLING(Information.Err().Number, "frmFT847.cmdMemories_Click(" + Information.Err().Description + ")", EventLogEntryType.Error);
      }
    }

    private void cmd_A_TO_MEM_Click(object sender, EventArgs e)
    {
      try {
        // The node is selected before A's frequency and mode are published as VFO_TO_MEM;
        // cmd_B_TO_MEM_Click does the same with B's labels.
        clsFORM_LOADERS.MENU_NODE_SELECT("Misc Tools", "Beacons", true);
        publish_data.Raise_FORM_DATA(lblFreqA.Text, "VFO_TO_MEM", lblModeA.Text, "", 0);
      } catch (Exception ex) {
      }
    }

    private void cmd_B_TO_MEM_Click(object sender, EventArgs e)
    {
      try {
        clsFORM_LOADERS.MENU_NODE_SELECT("Misc Tools", "Beacons", true);
        publish_data.Raise_FORM_DATA(lblFreqB.Text, "VFO_TO_MEM", lblModeB.Text, "", 0);
      } catch (Exception ex) {
      }
    }
  }
}
