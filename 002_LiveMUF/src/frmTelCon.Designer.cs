using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace Live_MUF
{
	public partial class frmTelCon : Form
	{
		/// <summary>
		/// Designer-built layout; handlers are wired as each control is created, before its
		/// properties are set.
		/// </summary>
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTelCon));
			this.Panel1 = new System.Windows.Forms.Panel();
			this.cboTelCon = new System.Windows.Forms.ComboBox();
			this.cboTelCon.Enter += new System.EventHandler(this.cboTelCon_Enter);
			this.cboTelCon.GotFocus += new System.EventHandler(this.cboTelCon_GotFocus);
			this.cboTelCon.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboTelCon_KeyPress);
			this.cboTelConUsers = new System.Windows.Forms.ComboBox();
			this.cboTelConUsers.TextChanged += new System.EventHandler(this.cboTelConUsers_TextChanged);
			this.pnlDxcTools = new System.Windows.Forms.Panel();
			this.cmdSubmitSpot = new System.Windows.Forms.Button();
			this.cmdSubmitSpot.Click += new System.EventHandler(this.cmdSubmitSpot_Click);
			this.lblSpotterCall = new System.Windows.Forms.Label();
			this.txtSpotterCall = new System.Windows.Forms.TextBox();
			this.lblMufInd = new System.Windows.Forms.Label();
			this.lblQRB = new System.Windows.Forms.Label();
			this.lblQTF = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label5 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label4 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label3 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label1 = new System.Windows.Forms.Label();
			this.txtSpotRst = new System.Windows.Forms.TextBox();
			this.txtSpotRst.Enter += new System.EventHandler(this.txtSpotRst_Enter);
			this.txtSpotRst.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSpotRst_KeyPress);
			this.txtSpotRst.MouseHover += new System.EventHandler(this.txtSpotRst_MouseHover);
			this.txtSpotLoc = new System.Windows.Forms.TextBox();
			this.txtSpotLoc.TextChanged += new System.EventHandler(this.txtSpotLoc_TextChanged);
			this.txtSpotFreq = new System.Windows.Forms.TextBox();
			this.txtSpotFreq.TextChanged += new System.EventHandler(this.txtSpotFreq_TextChanged);
			this.txtSpotCall = new System.Windows.Forms.TextBox();
			this.txtSpotCall.TextChanged += new System.EventHandler(this.txtSpotCall_TextChanged);
			this.txtSpotMode = new System.Windows.Forms.ComboBox();
			this.txtSpotMode.SelectedIndexChanged += new System.EventHandler(this.txtSpotMode_SelectedIndexChanged);
			System.Windows.Forms.Button cmdCfm = new System.Windows.Forms.Button();
			cmdCfm.Click += new System.EventHandler(this.cmdCfm_Click);
			System.Windows.Forms.Label lblDxcFreqLabel = new System.Windows.Forms.Label();
			lblDxcFreqLabel.DoubleClick += new System.EventHandler(this.lblDxcFreqLabel_DoubleClick);
			this.ctxRFT_Menu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.ctxRFT_Menu.Opening += new System.ComponentModel.CancelEventHandler(this.ctxRFT_Menu_Opening);
			this.mnuCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);
			System.Windows.Forms.ToolStripMenuItem mnuSave = new System.Windows.Forms.ToolStripMenuItem();
			mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
			System.Windows.Forms.ToolStripMenuItem mnuClear = new System.Windows.Forms.ToolStripMenuItem();
			mnuClear.Click += new System.EventHandler(this.mnuClear_Click);
			this.mnuRefreshRTF = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuRefreshRTF.Click += new System.EventHandler(this.mnuRefreshRTF_Click);
			System.Windows.Forms.ToolStripMenuItem mnuTalkWindow = new System.Windows.Forms.ToolStripMenuItem();
			mnuTalkWindow.Click += new System.EventHandler(this.mnuTalkWindow_Click);
			this.mnuDxcc3 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuDxcc1 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDxcc2 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSpotToSpotTool = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSpotToSpotTool.Click += new System.EventHandler(this.mnuSpotToSpotTool_Click);
			this.mnuSpotToBeacon = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSpotToBeacon.Click += new System.EventHandler(this.mnuSpotToBeacon_Click);
			this.frmTelConToolTips = new System.Windows.Forms.ToolTip(this.components);
			this.tmrKeepAlive = new System.Windows.Forms.Timer(this.components);
			this.tmrKeepAlive.Tick += new System.EventHandler(this.tmrKeepAlive_Tick);
			this.dlgSaveFile = new System.Windows.Forms.SaveFileDialog();
			this.dlgSaveFile.FileOk += new System.ComponentModel.CancelEventHandler(this.dlgSaveFile_FileOk);
			this.tmrAGW = new System.Windows.Forms.Timer(this.components);
			this.tmrAGW.Tick += new System.EventHandler(this.tmrAGW_Tick);
			this.MenuStrip1 = new System.Windows.Forms.MenuStrip();
			System.Windows.Forms.ToolStripMenuItem mnuConnect = new System.Windows.Forms.ToolStripMenuItem();
			mnuConnect.Click += new System.EventHandler(this.mnuConnect_Click);
			System.Windows.Forms.ToolStripMenuItem mnuDisconnect = new System.Windows.Forms.ToolStripMenuItem();
			mnuDisconnect.Click += new System.EventHandler(this.mnuDisconnect_Click);
			System.Windows.Forms.ToolStripMenuItem mnuSettings = new System.Windows.Forms.ToolStripMenuItem();
			mnuSettings.Click += new System.EventHandler(this.mnuSettings_Click);
			this.mnuFilters = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFilters.Click += new System.EventHandler(this.mnuFilters_Click);
			this.mnuTelnetCommands = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuTelnetCommands.Click += new System.EventHandler(this.mnuTelnetCommands_Click);
			this.mnuAlarms = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuAlarms.Click += new System.EventHandler(this.mnuAlarms_Click);
			this.mnuDDE = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDDE.Click += new System.EventHandler(this.mnuDDE_Click);
			this.mnuCallWatch = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuCallWatch.Click += new System.EventHandler(this.mnuCallWatch_Click);
			this.mnuFreeze = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFreeze.Click += new System.EventHandler(this.mnuFreeze_Click);
			this.mnuSimulate = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSimulate.Click += new System.EventHandler(this.mnuSimulate_Click);
			this.mnuEnableTNS = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEnableTNS.Click += new System.EventHandler(this.mnuEnableTNS_Click);
			this.mnuOIRT = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuOIRT.Click += new System.EventHandler(this.mnuOIRT_Click);
			this.mnuVOR = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuVOR.Click += new System.EventHandler(this.mnuVOR_Click);
			this.mnuTelnetText = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuTelnetText.Click += new System.EventHandler(this.mnuTelnetText_Click);
			System.Windows.Forms.ToolStripMenuItem mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
			mnuHelp.Click += new System.EventHandler(this.mnuHelp_Click);
			System.Windows.Forms.ToolStripMenuItem mnuExit = new System.Windows.Forms.ToolStripMenuItem();
			mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
			this.rtfTalk = new System.Windows.Forms.RichTextBox();
			this.rtfTalk.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.rtfDXC_LinkClicked);
			this.rtfTalk.MouseUp += new System.Windows.Forms.MouseEventHandler(this.rtfDXC_MouseUp);
			this.splTalk = new System.Windows.Forms.Splitter();
			System.Windows.Forms.Splitter Splitter1 = new System.Windows.Forms.Splitter();
			this.rtfDXC = new System.Windows.Forms.RichTextBox();
			this.rtfDXC.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.rtfDXC_LinkClicked);
			this.rtfDXC.MouseUp += new System.Windows.Forms.MouseEventHandler(this.rtfDXC_MouseUp);
			this.Panel1.SuspendLayout();
			this.pnlDxcTools.SuspendLayout();
			this.ctxRFT_Menu.SuspendLayout();
			this.MenuStrip1.SuspendLayout();
			this.SuspendLayout();
			//
			//Panel1
			//
			this.Panel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Panel1.Controls.Add(this.cboTelCon);
			this.Panel1.Controls.Add(this.cboTelConUsers);
			this.Panel1.Controls.Add(this.pnlDxcTools);
			this.Panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.Panel1.Location = new System.Drawing.Point(0, 392);
			this.Panel1.Margin = new System.Windows.Forms.Padding(0);
			this.Panel1.Name = "Panel1";
			this.Panel1.Size = new System.Drawing.Size(646, 69);
			this.Panel1.TabIndex = 2;
			//
			//cboTelCon
			//
			this.cboTelCon.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cboTelCon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.cboTelCon.FormattingEnabled = true;
			this.cboTelCon.ItemHeight = 13;
			this.cboTelCon.Location = new System.Drawing.Point(111, 0);
			this.cboTelCon.Margin = new System.Windows.Forms.Padding(300);
			this.cboTelCon.Name = "cboTelCon";
			this.cboTelCon.Size = new System.Drawing.Size(535, 21);
			this.cboTelCon.TabIndex = 1;
			this.frmTelConToolTips.SetToolTip(this.cboTelCon, "Freetext  Commands");
			//
			//cboTelConUsers
			//
			this.cboTelConUsers.AllowDrop = true;
			this.cboTelConUsers.BackColor = System.Drawing.Color.LightGray;
			this.cboTelConUsers.CausesValidation = false;
			this.cboTelConUsers.Dock = System.Windows.Forms.DockStyle.Left;
			this.cboTelConUsers.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.cboTelConUsers.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cboTelConUsers.Location = new System.Drawing.Point(0, 0);
			this.cboTelConUsers.Margin = new System.Windows.Forms.Padding(90);
			this.cboTelConUsers.MaxDropDownItems = 10;
			this.cboTelConUsers.MaxLength = 20;
			this.cboTelConUsers.Name = "cboTelConUsers";
			this.cboTelConUsers.Size = new System.Drawing.Size(111, 21);
			this.cboTelConUsers.TabIndex = 0;
			this.frmTelConToolTips.SetToolTip(this.cboTelConUsers, "Any text in this box is added to the beginning of your main type box.\r\ne.g. if y" + "ou place in here /msg n0call in WWC or T n0call in DXC then all text in the main b" + "ox will be directed at n0call");
			this.cboTelConUsers.Visible = false;
			//
			//pnlDxcTools
			//
			this.pnlDxcTools.AutoScroll = true;
			this.pnlDxcTools.AutoSize = true;
			this.pnlDxcTools.Controls.Add(cmdCfm);
			this.pnlDxcTools.Controls.Add(this.lblSpotterCall);
			this.pnlDxcTools.Controls.Add(this.txtSpotterCall);
			this.pnlDxcTools.Controls.Add(this.lblMufInd);
			this.pnlDxcTools.Controls.Add(this.lblQRB);
			this.pnlDxcTools.Controls.Add(this.lblQTF);
			this.pnlDxcTools.Controls.Add(Label5);
			this.pnlDxcTools.Controls.Add(Label4);
			this.pnlDxcTools.Controls.Add(Label3);
			this.pnlDxcTools.Controls.Add(lblDxcFreqLabel);
			this.pnlDxcTools.Controls.Add(Label1);
			this.pnlDxcTools.Controls.Add(this.cmdSubmitSpot);
			this.pnlDxcTools.Controls.Add(this.txtSpotRst);
			this.pnlDxcTools.Controls.Add(this.txtSpotLoc);
			this.pnlDxcTools.Controls.Add(this.txtSpotFreq);
			this.pnlDxcTools.Controls.Add(this.txtSpotCall);
			this.pnlDxcTools.Controls.Add(this.txtSpotMode);
			this.pnlDxcTools.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlDxcTools.Location = new System.Drawing.Point(0, 25);
			this.pnlDxcTools.Margin = new System.Windows.Forms.Padding(0);
			this.pnlDxcTools.Name = "pnlDxcTools";
			this.pnlDxcTools.Size = new System.Drawing.Size(646, 44);
			this.pnlDxcTools.TabIndex = 2;
			this.pnlDxcTools.Visible = false;
			//
			//cmdSubmitSpot
			//
			this.cmdSubmitSpot.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.cmdSubmitSpot.Location = new System.Drawing.Point(435, 6);
			this.cmdSubmitSpot.Name = "cmdSubmitSpot";
			this.cmdSubmitSpot.Size = new System.Drawing.Size(70, 34);
			this.cmdSubmitSpot.TabIndex = 11;
			this.cmdSubmitSpot.Text = "Add Spot";
			this.frmTelConToolTips.SetToolTip(this.cmdSubmitSpot, "Add spot to DX Cluster");
			//
			//lblSpotterCall
			//
			this.lblSpotterCall.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblSpotterCall.Location = new System.Drawing.Point(514, 4);
			this.lblSpotterCall.Name = "lblSpotterCall";
			this.lblSpotterCall.Size = new System.Drawing.Size(80, 16);
			this.lblSpotterCall.TabIndex = 12;
			this.lblSpotterCall.Text = "Spotter Call?";
			this.lblSpotterCall.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.lblSpotterCall.Visible = false;
			//
			//txtSpotterCall
			//
			this.txtSpotterCall.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtSpotterCall.Location = new System.Drawing.Point(514, 20);
			this.txtSpotterCall.MaxLength = 7;
			this.txtSpotterCall.Name = "txtSpotterCall";
			this.txtSpotterCall.Size = new System.Drawing.Size(80, 20);
			this.txtSpotterCall.TabIndex = 13;
			this.frmTelConToolTips.SetToolTip(this.txtSpotterCall, "Callsign of DX worked / hrd");
			this.txtSpotterCall.Visible = false;
			//
			//lblMufInd
			//
			this.lblMufInd.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblMufInd.Location = new System.Drawing.Point(506, 33);
			this.lblMufInd.Name = "lblMufInd";
			this.lblMufInd.Size = new System.Drawing.Size(106, 10);
			this.lblMufInd.TabIndex = 16;
			this.lblMufInd.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			//
			//lblQRB
			//
			this.lblQRB.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblQRB.Location = new System.Drawing.Point(506, 20);
			this.lblQRB.Name = "lblQRB";
			this.lblQRB.Size = new System.Drawing.Size(106, 10);
			this.lblQRB.TabIndex = 15;
			this.lblQRB.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			//
			//lblQTF
			//
			this.lblQTF.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblQTF.Location = new System.Drawing.Point(506, 6);
			this.lblQTF.Name = "lblQTF";
			this.lblQTF.Size = new System.Drawing.Size(106, 10);
			this.lblQTF.TabIndex = 14;
			this.lblQTF.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			//
			//Label5
			//
			Label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			Label5.Location = new System.Drawing.Point(352, 5);
			Label5.Name = "Label5";
			Label5.Size = new System.Drawing.Size(80, 16);
			Label5.TabIndex = 9;
			Label5.Text = "RST / Info?";
			Label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.frmTelConToolTips.SetToolTip(Label5, "Add info, hit return key to submit DX spot\r\nIf Au then spot QTF 1st like QTF090 " + "59A");
			//
			//Label4
			//
			Label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			Label4.Location = new System.Drawing.Point(277, 3);
			Label4.Name = "Label4";
			Label4.Size = new System.Drawing.Size(55, 16);
			Label4.TabIndex = 7;
			Label4.Text = "Prop?";
			Label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.frmTelConToolTips.SetToolTip(Label4, "Qso Propagation Mode");
			//
			//Label3
			//
			Label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			Label3.Location = new System.Drawing.Point(162, 4);
			Label3.Name = "Label3";
			Label3.Size = new System.Drawing.Size(56, 16);
			Label3.TabIndex = 4;
			Label3.Text = "DX Loc?";
			Label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.frmTelConToolTips.SetToolTip(Label3, "Dx Callsign Locator\r\nIf the locator is wrong THEN CHANGE IT BEFORE SUBMITTING SP" + "OT!!!");
			//
			//Label1
			//
			Label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			Label1.Location = new System.Drawing.Point(2, 4);
			Label1.Name = "Label1";
			Label1.Size = new System.Drawing.Size(80, 16);
			Label1.TabIndex = 0;
			Label1.Text = "DX Callsign?";
			Label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			//
			//txtSpotRst
			//
			this.txtSpotRst.Location = new System.Drawing.Point(352, 21);
			this.txtSpotRst.MaxLength = 30;
			this.txtSpotRst.Name = "txtSpotRst";
			this.txtSpotRst.Size = new System.Drawing.Size(80, 20);
			this.txtSpotRst.TabIndex = 10;
			this.frmTelConToolTips.SetToolTip(this.txtSpotRst, "Add info, hit return key to submit DX spot\r\nIf Au then spot QTF 1st like QTF090 " + "59A");
			//
			//txtSpotLoc
			//
			this.txtSpotLoc.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtSpotLoc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.txtSpotLoc.Location = new System.Drawing.Point(162, 20);
			this.txtSpotLoc.MaxLength = 6;
			this.txtSpotLoc.Name = "txtSpotLoc";
			this.txtSpotLoc.Size = new System.Drawing.Size(64, 20);
			this.txtSpotLoc.TabIndex = 5;
			this.frmTelConToolTips.SetToolTip(this.txtSpotLoc, "Dx Callsign Locator\r\nIf the locator is wrong THEN CHANGE IT BEFORE SUBMITTING SP" + "OT!!!");
			//
			//txtSpotFreq
			//
			this.txtSpotFreq.Location = new System.Drawing.Point(90, 20);
			this.txtSpotFreq.MaxLength = 30;
			this.txtSpotFreq.Name = "txtSpotFreq";
			this.txtSpotFreq.Size = new System.Drawing.Size(72, 20);
			this.txtSpotFreq.TabIndex = 3;
			this.frmTelConToolTips.SetToolTip(this.txtSpotFreq, "Freq of DX (i.e. 144.3 is 144300)");
			//
			//txtSpotCall
			//
			this.txtSpotCall.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtSpotCall.Location = new System.Drawing.Point(2, 20);
			this.txtSpotCall.MaxLength = 20;
			this.txtSpotCall.Name = "txtSpotCall";
			this.txtSpotCall.Size = new System.Drawing.Size(88, 20);
			this.txtSpotCall.TabIndex = 1;
			this.frmTelConToolTips.SetToolTip(this.txtSpotCall, "Callsign of DX worked / hrd");
			//
			//txtSpotMode
			//
			this.txtSpotMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.txtSpotMode.Location = new System.Drawing.Point(277, 19);
			this.txtSpotMode.Name = "txtSpotMode";
			this.txtSpotMode.Size = new System.Drawing.Size(72, 21);
			this.txtSpotMode.TabIndex = 8;
			this.frmTelConToolTips.SetToolTip(this.txtSpotMode, "Qso Propagation Mode");
			//
			//cmdCfm
			//
			cmdCfm.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			cmdCfm.Location = new System.Drawing.Point(229, 19);
			cmdCfm.Name = "cmdCfm";
			cmdCfm.Size = new System.Drawing.Size(45, 21);
			cmdCfm.TabIndex = 6;
			cmdCfm.Text = "cfm?";
			cmdCfm.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.frmTelConToolTips.SetToolTip(cmdCfm, "Click here if you can confirm the locator is accurate otherwise DO NOT CLICK!");
			//
			//lblDxcFreqLabel
			//
			lblDxcFreqLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			lblDxcFreqLabel.Location = new System.Drawing.Point(90, 4);
			lblDxcFreqLabel.Name = "lblDxcFreqLabel";
			lblDxcFreqLabel.Size = new System.Drawing.Size(64, 16);
			lblDxcFreqLabel.TabIndex = 2;
			lblDxcFreqLabel.Text = "Freq?";
			lblDxcFreqLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.frmTelConToolTips.SetToolTip(lblDxcFreqLabel, "Freq of DX (i.e. 144.3 is 144300)\r\nDouble click here to pull frequency from rig " + "(logger needs to be enabled)");
			//
			//ctxRFT_Menu
			//
			this.ctxRFT_Menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuCopy,
				mnuSave,
				mnuClear,
				this.mnuRefreshRTF,
				mnuTalkWindow,
				this.mnuDxcc3,
				this.mnuDxcc1,
				this.mnuDxcc2,
				this.mnuSpotToSpotTool,
				this.mnuSpotToBeacon
			});
			this.ctxRFT_Menu.Name = "ctxRFT_Menu";
			this.ctxRFT_Menu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.ctxRFT_Menu.ShowImageMargin = false;
			this.ctxRFT_Menu.Size = new System.Drawing.Size(185, 208);
			//
			//mnuCopy
			//
			this.mnuCopy.Enabled = false;
			this.mnuCopy.Name = "mnuCopy";
			this.mnuCopy.Size = new System.Drawing.Size(184, 22);
			this.mnuCopy.Text = "Copy selected text";
			//
			//mnuSave
			//
			mnuSave.Name = "mnuSave";
			mnuSave.Size = new System.Drawing.Size(184, 22);
			mnuSave.Text = "Save to file";
			//
			//mnuClear
			//
			mnuClear.Name = "mnuClear";
			mnuClear.Size = new System.Drawing.Size(184, 22);
			mnuClear.Text = "Clear Window";
			//
			//mnuRefreshRTF
			//
			this.mnuRefreshRTF.Name = "mnuRefreshRTF";
			this.mnuRefreshRTF.Size = new System.Drawing.Size(184, 22);
			this.mnuRefreshRTF.Text = "Refresh";
			//
			//mnuTalkWindow
			//
			mnuTalkWindow.Name = "mnuTalkWindow";
			mnuTalkWindow.Size = new System.Drawing.Size(184, 22);
			mnuTalkWindow.Text = "Show / Hide Talk Window";
			//
			//mnuDxcc3
			//
			this.mnuDxcc3.Name = "mnuDxcc3";
			this.mnuDxcc3.Size = new System.Drawing.Size(181, 6);
			//
			//mnuDxcc1
			//
			this.mnuDxcc1.Name = "mnuDxcc1";
			this.mnuDxcc1.Size = new System.Drawing.Size(184, 22);
			//
			//mnuDxcc2
			//
			this.mnuDxcc2.Name = "mnuDxcc2";
			this.mnuDxcc2.Size = new System.Drawing.Size(184, 22);
			//
			//mnuSpotToSpotTool
			//
			this.mnuSpotToSpotTool.Name = "mnuSpotToSpotTool";
			this.mnuSpotToSpotTool.Size = new System.Drawing.Size(184, 22);
			this.mnuSpotToSpotTool.Visible = false;
			//
			//mnuSpotToBeacon
			//
			this.mnuSpotToBeacon.Name = "mnuSpotToBeacon";
			this.mnuSpotToBeacon.Size = new System.Drawing.Size(184, 22);
			this.mnuSpotToBeacon.Visible = false;
			//
			//frmTelConToolTips
			//
			this.frmTelConToolTips.AutoPopDelay = 3000;
			this.frmTelConToolTips.InitialDelay = 500;
			this.frmTelConToolTips.ReshowDelay = 100;
			//
			//tmrKeepAlive
			//
			this.tmrKeepAlive.Interval = 1000;
			//
			//dlgSaveFile
			//
			this.dlgSaveFile.DefaultExt = "rtf";
			this.dlgSaveFile.Filter = "RTF Files|*.rtf";
			this.dlgSaveFile.RestoreDirectory = true;
			this.dlgSaveFile.Title = "Save Window to file";
			//
			//tmrAGW
			//
			this.tmrAGW.Enabled = true;
			this.tmrAGW.Interval = 5000;
			//
			//MenuStrip1
			//
			this.MenuStrip1.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.MenuStrip1.BackColor = System.Drawing.SystemColors.Control;
			this.MenuStrip1.Dock = System.Windows.Forms.DockStyle.None;
			this.MenuStrip1.GripMargin = new System.Windows.Forms.Padding(0);
			this.MenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				mnuConnect,
				mnuDisconnect,
				mnuSettings,
				this.mnuFilters,
				this.mnuTelnetCommands,
				this.mnuAlarms,
				this.mnuDDE,
				this.mnuCallWatch,
				this.mnuFreeze,
				this.mnuSimulate,
				this.mnuEnableTNS,
				this.mnuOIRT,
				this.mnuVOR,
				this.mnuTelnetText,
				mnuHelp,
				mnuExit
			});
			this.MenuStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
			this.MenuStrip1.Location = new System.Drawing.Point(467, 8);
			this.MenuStrip1.Name = "MenuStrip1";
			this.MenuStrip1.Padding = new System.Windows.Forms.Padding(0);
			this.MenuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.MenuStrip1.Size = new System.Drawing.Size(465, 24);
			this.MenuStrip1.TabIndex = 4;
			//
			//mnuConnect
			//
			mnuConnect.Name = "mnuConnect";
			mnuConnect.Padding = new System.Windows.Forms.Padding(0);
			mnuConnect.Size = new System.Drawing.Size(56, 24);
			mnuConnect.Text = "&Connect";
			//
			//mnuDisconnect
			//
			mnuDisconnect.Name = "mnuDisconnect";
			mnuDisconnect.Padding = new System.Windows.Forms.Padding(0);
			mnuDisconnect.Size = new System.Drawing.Size(70, 24);
			mnuDisconnect.Text = "&Disconnect";
			//
			//mnuSettings
			//
			mnuSettings.Name = "mnuSettings";
			mnuSettings.Padding = new System.Windows.Forms.Padding(0);
			mnuSettings.Size = new System.Drawing.Size(53, 24);
			mnuSettings.Text = "&Settings";
			//
			//mnuFilters
			//
			this.mnuFilters.Name = "mnuFilters";
			this.mnuFilters.Padding = new System.Windows.Forms.Padding(0);
			this.mnuFilters.Size = new System.Drawing.Size(42, 24);
			this.mnuFilters.Text = "Filters";
			this.mnuFilters.Visible = false;
			//
			//mnuTelnetCommands
			//
			this.mnuTelnetCommands.Name = "mnuTelnetCommands";
			this.mnuTelnetCommands.Padding = new System.Windows.Forms.Padding(0);
			this.mnuTelnetCommands.Size = new System.Drawing.Size(99, 24);
			this.mnuTelnetCommands.Text = "DXC Commands";
			//
			//mnuAlarms
			//
			this.mnuAlarms.Name = "mnuAlarms";
			this.mnuAlarms.Padding = new System.Windows.Forms.Padding(0);
			this.mnuAlarms.Size = new System.Drawing.Size(48, 24);
			this.mnuAlarms.Text = "Alarms";
			this.mnuAlarms.Visible = false;
			//
			//mnuDDE
			//
			this.mnuDDE.Name = "mnuDDE";
			this.mnuDDE.Padding = new System.Windows.Forms.Padding(0);
			this.mnuDDE.Size = new System.Drawing.Size(33, 24);
			this.mnuDDE.Text = "DDE";
			this.mnuDDE.Visible = false;
			//
			//mnuCallWatch
			//
			this.mnuCallWatch.Name = "mnuCallWatch";
			this.mnuCallWatch.Padding = new System.Windows.Forms.Padding(0);
			this.mnuCallWatch.Size = new System.Drawing.Size(71, 24);
			this.mnuCallWatch.Text = "Call  Watch";
			this.mnuCallWatch.Visible = false;
			//
			//mnuFreeze
			//
			this.mnuFreeze.Name = "mnuFreeze";
			this.mnuFreeze.Padding = new System.Windows.Forms.Padding(0);
			this.mnuFreeze.Size = new System.Drawing.Size(42, 24);
			this.mnuFreeze.Text = "Pause";
			//
			//mnuSimulate
			//
			this.mnuSimulate.Name = "mnuSimulate";
			this.mnuSimulate.Padding = new System.Windows.Forms.Padding(0);
			this.mnuSimulate.Size = new System.Drawing.Size(57, 24);
			this.mnuSimulate.Text = "Simulate";
			this.mnuSimulate.Visible = false;
			//
			//mnuEnableTNS
			//
			this.mnuEnableTNS.Name = "mnuEnableTNS";
			this.mnuEnableTNS.Padding = new System.Windows.Forms.Padding(0);
			this.mnuEnableTNS.Size = new System.Drawing.Size(70, 24);
			this.mnuEnableTNS.Text = "Enable TNS";
			this.mnuEnableTNS.Visible = false;
			//
			//mnuOIRT
			//
			this.mnuOIRT.Name = "mnuOIRT";
			this.mnuOIRT.Padding = new System.Windows.Forms.Padding(0);
			this.mnuOIRT.Size = new System.Drawing.Size(35, 24);
			this.mnuOIRT.Text = "OIRT";
			this.mnuOIRT.Visible = false;
			//
			//mnuVOR
			//
			this.mnuVOR.Name = "mnuVOR";
			this.mnuVOR.Padding = new System.Windows.Forms.Padding(0);
			this.mnuVOR.Size = new System.Drawing.Size(34, 24);
			this.mnuVOR.Text = "VOR";
			this.mnuVOR.Visible = false;
			//
			//mnuTelnetText
			//
			this.mnuTelnetText.Name = "mnuTelnetText";
			this.mnuTelnetText.Size = new System.Drawing.Size(77, 24);
			this.mnuTelnetText.Text = "Text Watch";
			//
			//mnuHelp
			//
			mnuHelp.Name = "mnuHelp";
			mnuHelp.Padding = new System.Windows.Forms.Padding(0);
			mnuHelp.Size = new System.Drawing.Size(36, 24);
			mnuHelp.Text = "&Help";
			//
			//mnuExit
			//
			mnuExit.Name = "mnuExit";
			mnuExit.Padding = new System.Windows.Forms.Padding(0);
			mnuExit.Size = new System.Drawing.Size(30, 24);
			mnuExit.Text = "E&xit";
			//
			//rtfTalk
			//
			this.rtfTalk.BackColor = System.Drawing.SystemColors.HighlightText;
			this.rtfTalk.ContextMenuStrip = this.ctxRFT_Menu;
			this.rtfTalk.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.rtfTalk.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.rtfTalk.Location = new System.Drawing.Point(0, 344);
			this.rtfTalk.Name = "rtfTalk";
			this.rtfTalk.ReadOnly = true;
			this.rtfTalk.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
			this.rtfTalk.ShowSelectionMargin = true;
			this.rtfTalk.Size = new System.Drawing.Size(646, 48);
			this.rtfTalk.TabIndex = 2;
			this.rtfTalk.Text = "Live MUF DXC Talk, Personal and Chat Window\n";
			this.rtfTalk.TextChanged += new System.EventHandler(this.rtfTalk_TextChanged);
			//
			//splTalk
			//
			this.splTalk.BackColor = System.Drawing.SystemColors.Control;
			this.splTalk.Cursor = System.Windows.Forms.Cursors.SizeNS;
			this.splTalk.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splTalk.Location = new System.Drawing.Point(0, 342);
			this.splTalk.Name = "splTalk";
			this.splTalk.Size = new System.Drawing.Size(646, 2);
			this.splTalk.TabIndex = 1;
			this.splTalk.TabStop = false;
			//
			//Splitter1
			//
			Splitter1.Dock = System.Windows.Forms.DockStyle.Top;
			Splitter1.Location = new System.Drawing.Point(0, 0);
			Splitter1.Name = "Splitter1";
			Splitter1.Size = new System.Drawing.Size(646, 2);
			Splitter1.TabIndex = 1;
			Splitter1.TabStop = false;
			Splitter1.Visible = false;
			//
			//rtfDXC
			//
			this.rtfDXC.BackColor = System.Drawing.SystemColors.HighlightText;
			this.rtfDXC.ContextMenuStrip = this.ctxRFT_Menu;
			this.rtfDXC.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rtfDXC.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.rtfDXC.Location = new System.Drawing.Point(0, 2);
			this.rtfDXC.Name = "rtfDXC";
			this.rtfDXC.ReadOnly = true;
			this.rtfDXC.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
			this.rtfDXC.ShowSelectionMargin = true;
			this.rtfDXC.Size = new System.Drawing.Size(646, 342);
			this.rtfDXC.TabIndex = 0;
			this.rtfDXC.Text = "Live MUF DXC Window\n";
			this.rtfDXC.TextChanged += new System.EventHandler(this.rtfDXC_TextChanged);
			//
			//frmTelCon
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(646, 461);
			this.Controls.Add(this.splTalk);
			this.Controls.Add(this.rtfDXC);
			this.Controls.Add(this.rtfTalk);
			this.Controls.Add(this.Panel1);
			this.Controls.Add(Splitter1);
			this.Controls.Add(this.MenuStrip1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.MenuStrip1;
			this.MinimumSize = new System.Drawing.Size(200, 150);
			this.Name = "frmTelCon";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "DX Cluster";
			this.Panel1.ResumeLayout(false);
			this.Panel1.PerformLayout();
			this.pnlDxcTools.ResumeLayout(false);
			this.pnlDxcTools.PerformLayout();
			this.ctxRFT_Menu.ResumeLayout(false);
			this.MenuStrip1.ResumeLayout(false);
			this.MenuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
