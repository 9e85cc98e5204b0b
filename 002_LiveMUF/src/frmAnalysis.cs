/*
 * Searches stored DX spot, announcement, WCY/WWV, chat and logger records and shows formatted
 * reports in a rich text window. Pressing Search, or Enter in the callsign box, checks the inputs,
 * writes the corrected settings into the shared ANALYSIS_THINGS.GetName record, and starts one
 * background thread chosen by the search type. Each worker reads that record, builds SQL
 * fragments, runs a numbered query through ADO_BASE and formats the rows. Every change to the
 * window goes back to the UI thread through Invoke. Most workers fill the off-screen Announcetext
 * box, merge it into rtfDXC, and then re-enable the Search button. The context menu and the save
 * dialog then work on the text that is shown.
 */
using System;
using System.Diagnostics;
using System.Data;
using MySql.Data;
using System.Data.SQLite;
using System.Security;
using System.Threading;
using System.Drawing;
using System.Drawing.Drawing2D;
using Microsoft.Win32;
using System.Windows.Forms;

namespace Live_MUF
{
	/// <summary>
	/// Search settings last beyond this window through ANALYSIS_THINGS.GetName. They are loaded at
	/// Load, rewritten on each search and saved again at close. The window registers itself in a
	/// tab list keyed by its handle string, and Load, Activated and FormClosing all use that same
	/// key.
	/// </summary>
	public class frmAnalysis : System.Windows.Forms.Form
	{
		
		#region "Windows Form Designer generated code "
		/// <summary>
		/// Disposes the designer's component container, which owns the tooltip and the context
		/// menu, only when called with disposing set to true. The finally block makes the base Form
		/// cleanup run even if that disposal throws.
		/// </summary>
		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					if (components != null)
					{
						components.Dispose();
					}
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.ToolTip ToolTip1;
			System.Windows.Forms.Label Label9;
			System.Windows.Forms.Label Label8;
			System.Windows.Forms.Label Label7;
			System.Windows.Forms.Label Label6;
			System.Windows.Forms.Label Label5;
			System.Windows.Forms.Label Label4;
			System.Windows.Forms.ContextMenuStrip ctxRFT_Menu;
			System.Windows.Forms.ToolStripMenuItem mnuSave;
			System.Windows.Forms.ToolStripMenuItem mnuClear;
			System.Windows.Forms.Panel Panel1;
			System.Windows.Forms.Splitter Splitter1;
			System.Windows.Forms.Splitter Splitter2;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAnalysis));
			this.chkBufferOverride = new System.Windows.Forms.CheckBox();
			this.cmdSearch = new System.Windows.Forms.Button();
			this.txtCallsignSearch = new System.Windows.Forms.TextBox();
			this.cboSearchType = new System.Windows.Forms.ComboBox();
			this.chkAllDates = new System.Windows.Forms.CheckBox();
			this.chkOrder = new System.Windows.Forms.CheckBox();
			this.cboOrderBy = new System.Windows.Forms.ComboBox();
			this.cboNoOfRecords = new System.Windows.Forms.ComboBox();
			this.cboFrequency = new System.Windows.Forms.ComboBox();
			this.cboPropagation = new System.Windows.Forms.ComboBox();
			this.txtTimeFinish = new System.Windows.Forms.TextBox();
			this.lblTimeFinish = new System.Windows.Forms.Label();
			this.txtTimeStart = new System.Windows.Forms.TextBox();
			this.lblTimeStarts = new System.Windows.Forms.Label();
			this.txtDateStart = new System.Windows.Forms.TextBox();
			this.lblDateStarts = new System.Windows.Forms.Label();
			this.txtDateFinish = new System.Windows.Forms.TextBox();
			this.lblDateFinish = new System.Windows.Forms.Label();
			this.blnIgnoreSkimmer = new System.Windows.Forms.CheckBox();
			this.blnIgnoreFML = new System.Windows.Forms.CheckBox();
			this.mnuCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDxcc3 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuDxcc1 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDxcc2 = new System.Windows.Forms.ToolStripMenuItem();
			this.rtfDXC = new System.Windows.Forms.RichTextBox();
			this.dlgSaveFile = new System.Windows.Forms.SaveFileDialog();
			ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
			Label9 = new System.Windows.Forms.Label();
			Label8 = new System.Windows.Forms.Label();
			Label7 = new System.Windows.Forms.Label();
			Label6 = new System.Windows.Forms.Label();
			Label5 = new System.Windows.Forms.Label();
			Label4 = new System.Windows.Forms.Label();
			ctxRFT_Menu = new System.Windows.Forms.ContextMenuStrip(this.components);
			mnuSave = new System.Windows.Forms.ToolStripMenuItem();
			mnuClear = new System.Windows.Forms.ToolStripMenuItem();
			Panel1 = new System.Windows.Forms.Panel();
			Splitter1 = new System.Windows.Forms.Splitter();
			Splitter2 = new System.Windows.Forms.Splitter();
			ctxRFT_Menu.SuspendLayout();
			Panel1.SuspendLayout();
			this.SuspendLayout();
			//
			//chkBufferOverride
			//
			this.chkBufferOverride.Location = new System.Drawing.Point(260, 105);
			this.chkBufferOverride.Name = "chkBufferOverride";
			this.chkBufferOverride.Size = new System.Drawing.Size(124, 16);
			this.chkBufferOverride.TabIndex = 20;
			this.chkBufferOverride.Text = "Buffer Override?";
			this.chkBufferOverride.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			ToolTip1.SetToolTip(this.chkBufferOverride, "Override the buffer for the maximum amount of text that can be displayed in the analysis window.");
			//
			//cmdSearch
			//
			this.cmdSearch.Location = new System.Drawing.Point(390, 101);
			this.cmdSearch.Name = "cmdSearch";
			this.cmdSearch.Size = new System.Drawing.Size(101, 28);
			this.cmdSearch.TabIndex = 25;
			this.cmdSearch.Text = "&Search";
			ToolTip1.SetToolTip(this.cmdSearch, "Conduct a search based on the rules you have set.");
			this.cmdSearch.Click += new System.EventHandler(cmdSearch_Click);
			//
			//txtCallsignSearch
			//
			this.txtCallsignSearch.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtCallsignSearch.Location = new System.Drawing.Point(8, 105);
			this.txtCallsignSearch.MaxLength = 18;
			this.txtCallsignSearch.Name = "txtCallsignSearch";
			this.txtCallsignSearch.Size = new System.Drawing.Size(151, 20);
			this.txtCallsignSearch.TabIndex = 5;
			ToolTip1.SetToolTip(this.txtCallsignSearch, "Full callsign you wish to retrieve from the database (% is the wildcard)");
			this.txtCallsignSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txtCallsignSearch_KeyPress);
			//
			//Label9
			//
			Label9.Location = new System.Drawing.Point(4, 89);
			Label9.Name = "Label9";
			Label9.Size = new System.Drawing.Size(104, 16);
			Label9.TabIndex = 4;
			Label9.Text = "Search Callsign:";
			Label9.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			ToolTip1.SetToolTip(Label9, "Full callsign you wish to retrieve from the database (% is the wildcard)");
			//
			//Label8
			//
			Label8.Location = new System.Drawing.Point(174, 8);
			Label8.Name = "Label8";
			Label8.Size = new System.Drawing.Size(72, 16);
			Label8.TabIndex = 10;
			Label8.Text = "Search Type:";
			Label8.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			ToolTip1.SetToolTip(Label8, "Type of  search required i.e. search Announce spots");
			//
			//cboSearchType
			//
			this.cboSearchType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSearchType.Items.AddRange(new object[] {"DXC", "DXC CALCS", "ES CALCS", "ANNOUNCE", "WCY/WWV", "KST CHAT", "BBS CHAT", "WWC CHAT", "DXC GENERAL", "DXC CHAT", "DXC TALK", "WX", "SPIDER", "SQUARES", "LOC PAIRS", "DXC RAW", "LOG SPIDER", "ADIF", "DXC CSV"});
			this.cboSearchType.Location = new System.Drawing.Point(166, 24);
			this.cboSearchType.Name = "cboSearchType";
			this.cboSearchType.Size = new System.Drawing.Size(88, 21);
			this.cboSearchType.TabIndex = 11;
			ToolTip1.SetToolTip(this.cboSearchType, "Type of  search required i.e. search Announce spots");
			//
			//chkAllDates
			//
			this.chkAllDates.Location = new System.Drawing.Point(372, 33);
			this.chkAllDates.Name = "chkAllDates";
			this.chkAllDates.Size = new System.Drawing.Size(121, 16);
			this.chkAllDates.TabIndex = 22;
			this.chkAllDates.Text = "All Dates?";
			this.chkAllDates.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			ToolTip1.SetToolTip(this.chkAllDates, "Default search is only on one date but with this ticked all dates will be retrieved");
			//
			//chkOrder
			//
			this.chkOrder.Location = new System.Drawing.Point(372, 9);
			this.chkOrder.Name = "chkOrder";
			this.chkOrder.Size = new System.Drawing.Size(121, 16);
			this.chkOrder.TabIndex = 21;
			this.chkOrder.Text = "Order desc?";
			this.chkOrder.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			ToolTip1.SetToolTip(this.chkOrder, "Default ordering is ascending but with this ticked it retrieves in  descending order");
			//
			//Label7
			//
			Label7.Location = new System.Drawing.Point(286, 48);
			Label7.Name = "Label7";
			Label7.Size = new System.Drawing.Size(72, 16);
			Label7.TabIndex = 18;
			Label7.Text = "Order By:";
			Label7.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			ToolTip1.SetToolTip(Label7, "How you want to order the results of the search");
			//
			//cboOrderBy
			//
			this.cboOrderBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboOrderBy.Items.AddRange(new object[] {"MUF", "FOT", "DATE/TIME"});
			this.cboOrderBy.Location = new System.Drawing.Point(278, 64);
			this.cboOrderBy.Name = "cboOrderBy";
			this.cboOrderBy.Size = new System.Drawing.Size(88, 21);
			this.cboOrderBy.TabIndex = 19;
			ToolTip1.SetToolTip(this.cboOrderBy, "How you want to order the results of the search");
			//
			//Label6
			//
			Label6.Location = new System.Drawing.Point(278, 8);
			Label6.Name = "Label6";
			Label6.Size = new System.Drawing.Size(88, 16);
			Label6.TabIndex = 16;
			Label6.Text = "No Of Records:";
			Label6.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			ToolTip1.SetToolTip(Label6, "No of records to retrieve from the database");
			//
			//cboNoOfRecords
			//
			this.cboNoOfRecords.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboNoOfRecords.Location = new System.Drawing.Point(278, 24);
			this.cboNoOfRecords.Name = "cboNoOfRecords";
			this.cboNoOfRecords.Size = new System.Drawing.Size(88, 21);
			this.cboNoOfRecords.TabIndex = 17;
			ToolTip1.SetToolTip(this.cboNoOfRecords, "No of records to retrieve from the database");
			//
			//Label5
			//
			Label5.Location = new System.Drawing.Point(174, 90);
			Label5.Name = "Label5";
			Label5.Size = new System.Drawing.Size(72, 16);
			Label5.TabIndex = 14;
			Label5.Text = "Band:";
			Label5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			ToolTip1.SetToolTip(Label5, "Band (freq range) to search on in DXC spots");
			//
			//cboFrequency
			//
			this.cboFrequency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFrequency.Location = new System.Drawing.Point(166, 106);
			this.cboFrequency.Name = "cboFrequency";
			this.cboFrequency.Size = new System.Drawing.Size(88, 21);
			this.cboFrequency.TabIndex = 15;
			ToolTip1.SetToolTip(this.cboFrequency, "Band (freq range) to search on in DXC spots");
			//
			//Label4
			//
			Label4.Location = new System.Drawing.Point(174, 48);
			Label4.Name = "Label4";
			Label4.Size = new System.Drawing.Size(72, 16);
			Label4.TabIndex = 12;
			Label4.Text = "Propagation:";
			Label4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			ToolTip1.SetToolTip(Label4, "Type of propagation to search on I.E. ES");
			//
			//cboPropagation
			//
			this.cboPropagation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPropagation.Location = new System.Drawing.Point(166, 64);
			this.cboPropagation.Name = "cboPropagation";
			this.cboPropagation.Size = new System.Drawing.Size(88, 21);
			this.cboPropagation.TabIndex = 13;
			ToolTip1.SetToolTip(this.cboPropagation, "Type of propagation to search on I.E. ES");
			//
			//txtTimeFinish
			//
			this.txtTimeFinish.Location = new System.Drawing.Point(87, 64);
			this.txtTimeFinish.MaxLength = 5;
			this.txtTimeFinish.Name = "txtTimeFinish";
			this.txtTimeFinish.Size = new System.Drawing.Size(72, 20);
			this.txtTimeFinish.TabIndex = 9;
			this.txtTimeFinish.Text = "23:59";
			ToolTip1.SetToolTip(this.txtTimeFinish, "Use only time format like HH:mm i.e. 14:22");
			//
			//lblTimeFinish
			//
			this.lblTimeFinish.Location = new System.Drawing.Point(95, 48);
			this.lblTimeFinish.Name = "lblTimeFinish";
			this.lblTimeFinish.Size = new System.Drawing.Size(56, 16);
			this.lblTimeFinish.TabIndex = 8;
			this.lblTimeFinish.Text = "Finish:";
			this.lblTimeFinish.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			ToolTip1.SetToolTip(this.lblTimeFinish, "Use only time format like HH:mm i.e. 14:22");
			this.lblTimeFinish.Click += new System.EventHandler(lblDateStarts_Click);
			//
			//txtTimeStart
			//
			this.txtTimeStart.Location = new System.Drawing.Point(87, 24);
			this.txtTimeStart.MaxLength = 5;
			this.txtTimeStart.Name = "txtTimeStart";
			this.txtTimeStart.Size = new System.Drawing.Size(72, 20);
			this.txtTimeStart.TabIndex = 7;
			this.txtTimeStart.Text = "00:00";
			ToolTip1.SetToolTip(this.txtTimeStart, "Use only time format like HH:mm i.e. 14:22");
			//
			//lblTimeStarts
			//
			this.lblTimeStarts.Location = new System.Drawing.Point(95, 8);
			this.lblTimeStarts.Name = "lblTimeStarts";
			this.lblTimeStarts.Size = new System.Drawing.Size(56, 16);
			this.lblTimeStarts.TabIndex = 6;
			this.lblTimeStarts.Text = "Start:";
			this.lblTimeStarts.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			ToolTip1.SetToolTip(this.lblTimeStarts, "Use only time format like HH:mm i.e. 14:22");
			this.lblTimeStarts.Click += new System.EventHandler(lblDateStarts_Click);
			//
			//txtDateStart
			//
			this.txtDateStart.Location = new System.Drawing.Point(8, 24);
			this.txtDateStart.MaxLength = 10;
			this.txtDateStart.Name = "txtDateStart";
			this.txtDateStart.Size = new System.Drawing.Size(72, 20);
			this.txtDateStart.TabIndex = 1;
			ToolTip1.SetToolTip(this.txtDateStart, "Use date format yyyy-mm-dd i.e. 2004-12-31 other formats might work but this one will always work! ");
			//
			//lblDateStarts
			//
			this.lblDateStarts.Location = new System.Drawing.Point(8, 8);
			this.lblDateStarts.Name = "lblDateStarts";
			this.lblDateStarts.Size = new System.Drawing.Size(72, 16);
			this.lblDateStarts.TabIndex = 0;
			this.lblDateStarts.Text = "Date start:";
			this.lblDateStarts.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			ToolTip1.SetToolTip(this.lblDateStarts, "Use date format yyyy-mm-dd i.e. 2004-12-31 other formats might work but this one will always work!  (Click here to set date to today and time to 00:00>23:59)");
			this.lblDateStarts.Click += new System.EventHandler(lblDateStarts_Click);
			//
			//txtDateFinish
			//
			this.txtDateFinish.Location = new System.Drawing.Point(8, 65);
			this.txtDateFinish.MaxLength = 10;
			this.txtDateFinish.Name = "txtDateFinish";
			this.txtDateFinish.Size = new System.Drawing.Size(72, 20);
			this.txtDateFinish.TabIndex = 3;
			ToolTip1.SetToolTip(this.txtDateFinish, "Use date format yyyy-mm-dd i.e. 2004-12-31 other formats might work but this one will always work! ");
			//
			//lblDateFinish
			//
			this.lblDateFinish.Location = new System.Drawing.Point(8, 49);
			this.lblDateFinish.Name = "lblDateFinish";
			this.lblDateFinish.Size = new System.Drawing.Size(72, 16);
			this.lblDateFinish.TabIndex = 2;
			this.lblDateFinish.Text = "Date finish:";
			this.lblDateFinish.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			ToolTip1.SetToolTip(this.lblDateFinish, "Use date format yyyy-mm-dd i.e. 2004-12-31 other formats might work but this one will always work!  (Click here to set date to today and time to 00:00>23:59)");
			this.lblDateFinish.Click += new System.EventHandler(lblDateStarts_Click);
			//
			//blnIgnoreSkimmer
			//
			this.blnIgnoreSkimmer.Location = new System.Drawing.Point(372, 55);
			this.blnIgnoreSkimmer.Name = "blnIgnoreSkimmer";
			this.blnIgnoreSkimmer.Size = new System.Drawing.Size(121, 18);
			this.blnIgnoreSkimmer.TabIndex = 23;
			this.blnIgnoreSkimmer.Text = "Ignore skimmer?";
			this.blnIgnoreSkimmer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			ToolTip1.SetToolTip(this.blnIgnoreSkimmer, "Remove skimmer data in the DX spot searches.");
			//
			//blnIgnoreFML
			//
			this.blnIgnoreFML.Location = new System.Drawing.Point(372, 79);
			this.blnIgnoreFML.Name = "blnIgnoreFML";
			this.blnIgnoreFML.Size = new System.Drawing.Size(121, 19);
			this.blnIgnoreFML.TabIndex = 24;
			this.blnIgnoreFML.Text = "Ignore FML?";
			this.blnIgnoreFML.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			ToolTip1.SetToolTip(this.blnIgnoreFML, "Remove FM List data in the DX spot searches.");
			//
			//ctxRFT_Menu
			//
			ctxRFT_Menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.mnuCopy, mnuSave, mnuClear, this.mnuDxcc3, this.mnuDxcc1, this.mnuDxcc2});
			ctxRFT_Menu.Name = "ctxRFT_Menu";
			ctxRFT_Menu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			ctxRFT_Menu.ShowImageMargin = false;
			ctxRFT_Menu.Size = new System.Drawing.Size(147, 120);
			ctxRFT_Menu.Opening += new System.ComponentModel.CancelEventHandler(ctxRFT_Menu_Opening);
			//
			//mnuCopy
			//
			this.mnuCopy.Enabled = false;
			this.mnuCopy.Name = "mnuCopy";
			this.mnuCopy.Size = new System.Drawing.Size(146, 22);
			this.mnuCopy.Text = "Copy selected text";
			this.mnuCopy.Click += new System.EventHandler(mnuCopy_Click);
			//
			//mnuSave
			//
			mnuSave.Name = "mnuSave";
			mnuSave.Size = new System.Drawing.Size(146, 22);
			mnuSave.Text = "Save to file";
			mnuSave.Click += new System.EventHandler(mnuSave_Click);
			//
			//mnuClear
			//
			mnuClear.Name = "mnuClear";
			mnuClear.Size = new System.Drawing.Size(146, 22);
			mnuClear.Text = "Clear Window";
			mnuClear.Click += new System.EventHandler(mnuClear_Click);
			//
			//mnuDxcc3
			//
			this.mnuDxcc3.Name = "mnuDxcc3";
			this.mnuDxcc3.Size = new System.Drawing.Size(143, 6);
			//
			//mnuDxcc1
			//
			this.mnuDxcc1.Name = "mnuDxcc1";
			this.mnuDxcc1.Size = new System.Drawing.Size(146, 22);
			//
			//mnuDxcc2
			//
			this.mnuDxcc2.Name = "mnuDxcc2";
			this.mnuDxcc2.Size = new System.Drawing.Size(146, 22);
			//
			//Panel1
			//
			Panel1.AutoScroll = true;
			Panel1.BackColor = System.Drawing.SystemColors.Control;
			Panel1.Controls.Add(this.blnIgnoreFML);
			Panel1.Controls.Add(this.blnIgnoreSkimmer);
			Panel1.Controls.Add(this.txtDateFinish);
			Panel1.Controls.Add(this.lblDateFinish);
			Panel1.Controls.Add(this.chkBufferOverride);
			Panel1.Controls.Add(this.cmdSearch);
			Panel1.Controls.Add(this.txtCallsignSearch);
			Panel1.Controls.Add(Label9);
			Panel1.Controls.Add(Label8);
			Panel1.Controls.Add(this.cboSearchType);
			Panel1.Controls.Add(this.chkAllDates);
			Panel1.Controls.Add(this.chkOrder);
			Panel1.Controls.Add(Label7);
			Panel1.Controls.Add(this.cboOrderBy);
			Panel1.Controls.Add(Label6);
			Panel1.Controls.Add(this.cboNoOfRecords);
			Panel1.Controls.Add(Label5);
			Panel1.Controls.Add(this.cboFrequency);
			Panel1.Controls.Add(Label4);
			Panel1.Controls.Add(this.cboPropagation);
			Panel1.Controls.Add(this.txtTimeFinish);
			Panel1.Controls.Add(this.lblTimeFinish);
			Panel1.Controls.Add(this.txtTimeStart);
			Panel1.Controls.Add(this.lblTimeStarts);
			Panel1.Controls.Add(this.txtDateStart);
			Panel1.Controls.Add(this.lblDateStarts);
			Panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			Panel1.Location = new System.Drawing.Point(0, 230);
			Panel1.Name = "Panel1";
			Panel1.Size = new System.Drawing.Size(496, 135);
			Panel1.TabIndex = 9;
			//
			//Splitter1
			//
			Splitter1.Dock = System.Windows.Forms.DockStyle.Top;
			Splitter1.Location = new System.Drawing.Point(0, 0);
			Splitter1.Name = "Splitter1";
			Splitter1.Size = new System.Drawing.Size(496, 2);
			Splitter1.TabIndex = 2;
			Splitter1.TabStop = false;
			Splitter1.Visible = false;
			//
			//Splitter2
			//
			Splitter2.Dock = System.Windows.Forms.DockStyle.Bottom;
			Splitter2.Location = new System.Drawing.Point(0, 228);
			Splitter2.Name = "Splitter2";
			Splitter2.Size = new System.Drawing.Size(496, 2);
			Splitter2.TabIndex = 3;
			Splitter2.TabStop = false;
			Splitter2.Visible = false;
			//
			//rtfDXC
			//
			this.rtfDXC.AllowDrop = true;
			this.rtfDXC.BackColor = System.Drawing.Color.PapayaWhip;
			this.rtfDXC.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.rtfDXC.ContextMenuStrip = ctxRFT_Menu;
			this.rtfDXC.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rtfDXC.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			this.rtfDXC.Location = new System.Drawing.Point(0, 2);
			this.rtfDXC.Name = "rtfDXC";
			this.rtfDXC.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
			this.rtfDXC.ShowSelectionMargin = true;
			this.rtfDXC.Size = new System.Drawing.Size(496, 226);
			this.rtfDXC.TabIndex = 13;
			this.rtfDXC.TabStop = false;
			this.rtfDXC.Text = "Live MUF Analysis Window";
			this.rtfDXC.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(rtfDXC_LinkClicked);
			//
			//dlgSaveFile
			//
			this.dlgSaveFile.DefaultExt = "rtf";
			this.dlgSaveFile.Filter = "RTF Files|*.rtf|Text Files|*.txt|Dat Files|*.dat|ADIF Files|*.adi|CSV Files|*.csv";
			this.dlgSaveFile.Title = "Save Window to file";
			this.dlgSaveFile.FileOk += new System.ComponentModel.CancelEventHandler(dlgSaveFile_FileOk);
			//
			//frmAnalysis
			//
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(496, 365);
			this.Controls.Add(this.rtfDXC);
			this.Controls.Add(Splitter2);
			this.Controls.Add(Panel1);
			this.Controls.Add(Splitter1);
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.Name = "frmAnalysis";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Analysis Window";
			ctxRFT_Menu.ResumeLayout(false);
			Panel1.ResumeLayout(false);
			Panel1.PerformLayout();
			this.ResumeLayout(false);
		}
		private System.Windows.Forms.TextBox txtDateStart;
		private System.Windows.Forms.RichTextBox rtfDXC;
		private System.Windows.Forms.TextBox txtTimeStart;
		private System.Windows.Forms.TextBox txtTimeFinish;
		private System.Windows.Forms.SaveFileDialog dlgSaveFile;
		private System.Windows.Forms.ComboBox cboPropagation;
		private System.Windows.Forms.ComboBox cboFrequency;
		private System.Windows.Forms.ComboBox cboOrderBy;
		private System.Windows.Forms.CheckBox chkOrder;
		private System.Windows.Forms.Button cmdSearch;
		private System.Windows.Forms.ComboBox cboNoOfRecords;
		private System.Windows.Forms.TextBox txtCallsignSearch;
		private System.Windows.Forms.ComboBox cboSearchType;
		private System.Windows.Forms.CheckBox chkAllDates;
		#endregion
		private System.Windows.Forms.ToolStripMenuItem mnuCopy;
		private System.Windows.Forms.ToolStripSeparator mnuDxcc3;
		private System.Windows.Forms.ToolStripMenuItem mnuDxcc1;
		private System.Windows.Forms.ToolStripMenuItem mnuDxcc2;
		private System.Windows.Forms.TextBox txtDateFinish;
		private System.Windows.Forms.Label lblTimeFinish;
		private System.Windows.Forms.Label lblTimeStarts;
		private System.Windows.Forms.Label lblDateStarts;
		private System.Windows.Forms.Label lblDateFinish;
		/// <summary>
		/// Holds the most recently started worker. Each search overwrites this reference, and
		/// nothing here joins or stops an earlier worker.
		/// </summary>
		private System.Threading.Thread thrAnalysisData;
		/// <summary>
		/// Set each time the context menu opens. It holds the current selection, or an empty string
		/// when the selection is blank, and it decides whether the callsign lookup entries appear.
		/// </summary>
		private string strCopyText;
		
		/// <summary>
		/// Helper objects created once per window. The worker threads call their formatting and
		/// calculation methods directly, off the UI thread, and touch controls only through Invoke.
		/// </summary>
		private PROCESSED_DXC_DATA clsPROCESSED_DXC_DATA = new PROCESSED_DXC_DATA();
		private ERROR_THINGS clsERR = new ERROR_THINGS();
		private clsLiveMufCalcs clsMUF_CALCS = new clsLiveMufCalcs();
		private DXCC_ETC clsDXCC_ETC = new DXCC_ETC();
		private Filters_And_Prop clsFilters_And_Prop = new Filters_And_Prop();
		private CALL_LOCS clsCALL_LOCS = new CALL_LOCS();
		private ADO_SQL_STRING clsADO_SQL_STRING = new ADO_SQL_STRING();
		private STRING_THINGS clsSTRING_THINGS = new STRING_THINGS();
		private FORM_THINGS clsFORM_THINGS = new FORM_THINGS();
		private APP_THINGS clsAPP_THINGS = new APP_THINGS();
		/// <summary>
		/// Off-screen buffer that most workers fill with report lines. cmdSearch_Click replaces it
		/// with a fresh box on every search, and at the end it is merged into rtfDXC with
		/// update_MERGE_RTF. While that runs, rtfDXC shows only progress and the header.
		/// </summary>
		private RichTextBox Announcetext = new RichTextBox();
		/// <summary>
		/// Chat source code chosen in cmdSearch_Click from the search type and read by
		/// MAIN_CHAT_THREAD. It is left empty for types that have no chat source, and then no chat
		/// thread starts.
		/// </summary>
		private string strChatString = "";
		private CheckBox blnIgnoreSkimmer;
		private CheckBox chkBufferOverride;
		private CheckBox blnIgnoreFML;
		
		/// <summary>
		/// Hooks Load, Activated and FormClosing before InitializeComponent builds the controls.
		/// The handlers only fire after construction, so the controls exist by the time they run.
		/// </summary>
		public frmAnalysis()
		{
			Load += new System.EventHandler(frmAnalysis_Load);
			Activated += new System.EventHandler(frmAnalysis_Activated);
			FormClosing += new System.Windows.Forms.FormClosingEventHandler(frmAnalysis_FormClosing);
			InitializeComponent();
		}
		
		/// <summary>
		/// Turns Enter in the callsign box into a search. The key character is converted to its
		/// character code and compared with the value of Keys.Enter (13), and then the Search
		/// button's handler runs. Setting Handled stops the text box from also processing the Enter
		/// character.
		/// </summary>
		private void txtCallsignSearch_KeyPress(System.Object eventSender, System.Windows.Forms.KeyPressEventArgs eventArgs)
		{
			try
			{
				if (STRING_THINGS.STR_TO_ASC(eventArgs.KeyChar.ToString()) == System.Convert.ToInt32(System.Windows.Forms.Keys.Enter))
				{
					cmdSearch_Click(eventSender, eventArgs);
					eventArgs.Handled = true;
				}
			}
			catch (Exception ex)
			{
				// Errors are passed to ERR_HND with the exception text, so a failing search
				// started from the keyboard does not escape the event.
				clsERR.ERR_HND("log.txtSubmitQso_KeyPress(" + ex.ToString() + ")");
			}
		}
		/// <summary>
		/// Set by cmdSearch_Click before a worker starts. It is true only when a specific
		/// propagation mode, a non-empty callsign and All Dates are all chosen. The spot workers
		/// read it to pick base query 501 instead of 25.
		/// </summary>
		private bool blnModQuery;
		/// <summary>
		/// Base query number chosen by the spot workers from blnModQuery. The dated variant of each
		/// query is this number plus one, so 25 becomes 26 and 501 becomes 502.
		/// </summary>
		private int intQueryNumber;
		
		/// <summary>
		/// Saves the controls into the shared settings, stores the window position and removes this
		/// window's tab entry. Any exception is swallowed so that closing is not blocked.
		/// </summary>
		private void frmAnalysis_FormClosing(System.Object eventSender, System.Windows.Forms.FormClosingEventArgs eventArgs)
		{
			try
			{
				SAVE_USER_SETTINGS();
				
				// The empty second argument and false are passed as given to the position helper.
				// Load uses the same pair when it restores the position.
				clsFORM_THINGS.Form_position_On_Close(this, "", false);
				
				clsFORM_THINGS.REMOVE_TABBED_FORM(this.Handle.ToString());
			}
			catch
			{
			}
		}
		
		/// <summary>
		/// Each time the form gains focus, brings its entry forward in the tab list, using the
		/// handle string that Load registered.
		/// </summary>
		private void frmAnalysis_Activated(System.Object eventSender, System.EventArgs eventArgs)
		{
			try
			{
				clsFORM_THINGS.FOCUS_TABBED_FORM(this.Handle.ToString());
			}
			catch
			{
			}
		}
		
		private void my_form_handlers()
		{
		}
		
		
		/// <summary>
		/// Each setup step sits in its own try block, so one failing step, such as the spot filter
		/// table lookup, does not stop the others. The saved settings are applied last, after every
		/// drop-down list has its items.
		/// </summary>
		private void frmAnalysis_Load(System.Object eventSender, System.EventArgs eventArgs)
		{
			try
			{
				my_form_handlers();
				// The window handle as text is the tab key. Activated and FormClosing look it up
				// with exactly the same value.
				clsFORM_THINGS.ADD_TABBED_FORM(this.Handle.ToString(), "Analysis");
				
				clsFORM_THINGS.Form_position_On_Open(this, "", false);
			}
			catch
			{
			}
			
			
			try
			{
				// Applies the user's buffer font for "dxc" windows to the results box.
				// cmdSearch_Click does the same to each new Announcetext, so merged text matches.
				clsFORM_THINGS.SET_FORM_WINDOW_BUFFER_FONT(rtfDXC, "dxc");
			}
			catch
			{
			}
			
			try
			{
				// Replaces the designer placeholder with the banner plus a line break, which is
				// the same text Clear Window writes.
				rtfDXC.Text = "Live MUF Analysis Window" + STRING_THINGS.GetVb_CrLf;
			}
			catch
			{
			}
			
			int i = 0;
			try
			{
				// Builds the record-count choices: 1, 5, 10, 25 and 50; then 100 to 10,000 in
				// steps of 100 (100 entries); then 50,000 to 950,000 in steps of 50,000 (19
				// entries); then 1,000,000 to 20,000,000 in steps of 1,000,000 (20 entries). That
				// makes 144 in all.
				cboNoOfRecords.Items.Add("1");
				cboNoOfRecords.Items.Add("5");
				cboNoOfRecords.Items.Add("10");
				cboNoOfRecords.Items.Add("25");
				cboNoOfRecords.Items.Add("50");
				for (i = 100; i <= 10000; i += 100)
				{
					
					cboNoOfRecords.Items.Add(i.ToString());
				}
				// The bound is "< 1000000", not "<=", so 1,000,000 is added only once, by the next
				// loop.
				for (i = 50000; i < 1000000; i += 50000)
				{
					cboNoOfRecords.Items.Add(i.ToString());
				}
				for (i = 1000000; i <= 20000000; i += 1000000)
				{
					cboNoOfRecords.Items.Add(i.ToString());
				}
				
				
				
			}
			catch
			{
			}
			
			try
			{
				SPOT_FILTER_ROUTINES clsSPOT_FILTER_ROUTINES = new SPOT_FILTER_ROUTINES();
				// Fills the propagation list with the distinct modes found in the SPOTFILTER
				// table. The "TROPO" argument is passed through as given.
				clsSPOT_FILTER_ROUTINES.POPULATE_DISTINCT_PROP_MODES(SPOT_FILTER_ROUTINES.Gettbl("SPOTFILTER", SPOT_FILTER_ROUTINES.dtNull, true), cboPropagation, "TROPO");
			}
			catch
			{
			}
			
			try
			{
				// "ALL" is added after the table modes, and then the list is sorted, so "ALL"
				// takes its alphabetical place rather than the top. The spot workers treat "ALL"
				// as a match-anything mode.
				cboPropagation.Items.Add("ALL");
				cboPropagation.Sorted = true;
				// This local Filters_And_Prop hides the field of the same name, only while the
				// band list is built.
				Filters_And_Prop clsFilters_And_Prop = new Filters_And_Prop();
				cboFrequency.Items.AddRange(clsFilters_And_Prop.ARRAY_BANDS());
			}
			catch
			{
			}
			
			try
			{
				// Runs after every list is filled, so the saved texts can select entries in the
				// drop-down lists.
				LOAD_USER_SETTINGS();
			}
			catch
			{
			}
			
			
		}
		
		/// <summary>
		/// Copies the stored search settings into the controls. A stored "DXC INFO" search type is
		/// rewritten to "DXC CALCS" so that it matches an item in the search type list.
		/// </summary>
		private void LOAD_USER_SETTINGS()
		{
			try
			{
				txtDateStart.Text = ANALYSIS_THINGS.GetName.strDateStart;
				txtDateFinish.Text = ANALYSIS_THINGS.GetName.strDateFinish;
				txtTimeStart.Text = ANALYSIS_THINGS.GetName.strStart;
				txtTimeFinish.Text = ANALYSIS_THINGS.GetName.strFinish;
				cboSearchType.Text = ANALYSIS_THINGS.GetName.strSearchType.Replace("DXC INFO", "DXC CALCS");
				cboPropagation.Text = ANALYSIS_THINGS.GetName.strProp;
				cboFrequency.Text = ANALYSIS_THINGS.GetName.strBand;
				cboNoOfRecords.Text = ANALYSIS_THINGS.GetName.strNoRecords;
				cboOrderBy.Text = ANALYSIS_THINGS.GetName.strOrderBy;
				
				txtCallsignSearch.Text = ANALYSIS_THINGS.GetName.strSearchCallsign;
				chkOrder.Checked = ANALYSIS_THINGS.GetName.blnOrderDesc;
				chkAllDates.Checked = ANALYSIS_THINGS.GetName.blnAllDates;
				chkBufferOverride.Checked = ANALYSIS_THINGS.GetName.blnBufferOverride;
				
				
				blnIgnoreSkimmer.Checked = ANALYSIS_THINGS.GetName.blnIgnoreSkimmer;
				blnIgnoreFML.Checked = ANALYSIS_THINGS.GetName.blnIgnoreFML;
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("frmAnalysis_LOAD_USER_SETTINGS(" + ex.ToString() + ")");
			}
		}
		
		/// <summary>
		/// Builds a new AnalysisWindow from the current controls and assigns it whole to
		/// ANALYSIS_THINGS.GetName, replacing the stored record. It runs at close. cmdSearch_Click
		/// writes the same record itself after it has checked the inputs.
		/// </summary>
		private void SAVE_USER_SETTINGS()
		{
			try
			{
				ANALYSIS_THINGS.AnalysisWindow mAnalysisWindow;
				mAnalysisWindow = new ANALYSIS_THINGS.AnalysisWindow();
				
				mAnalysisWindow.strDateStart = txtDateStart.Text;
				mAnalysisWindow.strDateFinish = txtDateFinish.Text;
				mAnalysisWindow.strStart = txtTimeStart.Text;
				mAnalysisWindow.strFinish = txtTimeFinish.Text;
				mAnalysisWindow.strSearchType = cboSearchType.Text.Replace("DXC INFO", "DXC CALCS");
				mAnalysisWindow.strProp = cboPropagation.Text;
				mAnalysisWindow.strBand = cboFrequency.Text;
				mAnalysisWindow.strNoRecords = cboNoOfRecords.Text;
				mAnalysisWindow.strOrderBy = cboOrderBy.Text;
				mAnalysisWindow.strSearchCallsign = txtCallsignSearch.Text;
				mAnalysisWindow.blnOrderDesc = chkOrder.Checked;
				mAnalysisWindow.blnAllDates = chkAllDates.Checked;
				mAnalysisWindow.blnBufferOverride = chkBufferOverride.Checked;
				mAnalysisWindow.blnBufferOverride = chkBufferOverride.Checked;
				mAnalysisWindow.blnIgnoreSkimmer = blnIgnoreSkimmer.Checked;
				mAnalysisWindow.blnIgnoreFML = blnIgnoreFML.Checked;
				
				
				ANALYSIS_THINGS.GetName = mAnalysisWindow;
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("frmAnalysis_SAVE_USER_SETTINGS(" + ex.ToString() + ")");
			}
		}
		
		/// <summary>
		/// Called through Invoke in the finally block of every worker, after the results are shown.
		/// It asks MemoryManagement to flush memory with argument 0, and any error is ignored.
		/// </summary>
		private void MEM_MANAGE()
		{
			try
			{
				MemoryManagement clsMemoryManagement = new MemoryManagement();
				clsMemoryManagement.FlushMemory(0);
			}
			catch
			{
			}
		}
		
		/// <summary>
		/// Copies the selected text of the results box to the clipboard. The Opening handler
		/// enables this item only when the selection is not blank.
		/// </summary>
		private void mnuCopy_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			try
			{
				System.Windows.Forms.Clipboard.SetDataObject(rtfDXC.SelectedText);
			}
			catch
			{
			}
		}
		
		
		/// <summary>
		/// Reorders the save filter so that the format suited to the current search comes first:
		/// .csv for DXC CSV, .adi for ADIF, .dat for SPIDER and LOG SPIDER, .txt for SQUARES, LOC
		/// PAIRS and DXC RAW, and .rtf otherwise. The dialog offers the first filter as its
		/// starting choice. The file itself is written in dlgSaveFile_FileOk.
		/// </summary>
		private void mnuSave_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			try
			{
				dlgSaveFile.FileName = "Live MUF Analysis";
				if (cboSearchType.Text == "DXC CSV")
				{
					dlgSaveFile.Filter = "CSV Files |*.csv| RTF Files |*.rtf| Text Files |*.txt| Dat Files |*.dat| ADIF Files |*.adi";
				}
				else if (cboSearchType.Text == "ADIF")
				{
					dlgSaveFile.Filter = "ADIF Files |*.adi| CSV Files |*.csv| RTF Files |*.rtf| Text Files |*.txt| Dat Files |*.dat";
				}
				else if (cboSearchType.Text == "SPIDER" || cboSearchType.Text == "LOG SPIDER")
				{
					
					dlgSaveFile.Filter = "Dat Files |*.dat| ADIF Files |*.adi| CSV Files |*.csv| RTF Files |*.rtf| Text Files |*.txt";
				}
				else if (cboSearchType.Text == "SQUARES" || cboSearchType.Text == "LOC PAIRS" || cboSearchType.Text == "DXC RAW")
				{
					
					dlgSaveFile.Filter = "Text Files |*.txt| Dat Files |*.dat| ADIF Files |*.adi| CSV Files |*.csv| RTF Files |*.rtf";
					
				}
				else
				{
					dlgSaveFile.Filter = "RTF Files |*.rtf| Text Files |*.txt| Dat Files |*.dat| ADIF Files |*.adi| CSV Files |*.csv";
				}
				// ShowDialog's result is not checked. Writing happens only in the FileOk handler,
				// which fires only when the user confirms a name.
				dlgSaveFile.ShowDialog();
			}
			catch
			{
			}
		
		}
		
		/// <summary>
		/// Resets the results box to the banner line and drops all earlier output. Announcetext and
		/// any running worker are left alone.
		/// </summary>
		private void mnuClear_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			try
			{
				rtfDXC.Text = "Live MUF Analysis Window" + STRING_THINGS.GetVb_CrLf;
			}
			catch
			{
			}
		}
		
		
		
		private void dlgSaveFile_FileOk(System.Object eventSender, System.ComponentModel.CancelEventArgs eventArgs)
		{
			try
			{
				// The last three characters of the file name pick the format: txt, csv, dat and adi
				// are written as plain text with LF turned into CRLF, and every other extension is
				// saved as RTF.
				string strLast = dlgSaveFile.FileName.Substring(dlgSaveFile.FileName.Length - 3, 3).ToLower().Trim();
				if (strLast == "txt" || strLast == "csv" || strLast == "dat" || strLast == "adi")
				{
					FILE_THINGS clsFILE_THINGS = new FILE_THINGS();
					// The CRLF conversion is needed because RichTextBox.Text separates lines with
					// a bare LF.
					clsFILE_THINGS.WRITE_TEXT_FILE(dlgSaveFile.FileName, rtfDXC.Text.Replace(STRING_THINGS.GetVb_Lf, STRING_THINGS.GetVb_CrLf), false);
				}
				else
				{
					// RichTextBox.SaveFile with only a path writes Rich Text Format, which keeps
					// the colours the workers applied.
					rtfDXC.SaveFile(dlgSaveFile.FileName);
				}
			}
			catch
			{
			}
		
		}
		
		/// <summary>
		/// Checks and corrects the inputs, writing fixed values back into the controls and into a
		/// copy of the stored settings. It then saves that copy as ANALYSIS_THINGS.GetName and only
		/// after that starts the worker for the chosen search type. Workers read GetName rather
		/// than the controls, so the save must come before Start.
		/// </summary>
		private void cmdSearch_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			try
			{
				ANALYSIS_THINGS.AnalysisWindow mAnalysis = ANALYSIS_THINGS.GetName;
				//uses utc date range
				
				blnModQuery = false;
				
				// A start date that IS_DATE rejects becomes the current UTC date in SQL-friendly
				// form. A finish date that is invalid, or earlier than the start, falls back to
				// the start date, so the range cannot end before it begins.
				if (STRING_THINGS.IS_DATE(txtDateStart.Text))
				{
					mAnalysis.strDateStart = txtDateStart.Text;
				}
				else
				{
					txtDateStart.Text = clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow, "-", " ", ":", false);
					mAnalysis.strDateStart = txtDateStart.Text;
				}
				
				if (STRING_THINGS.IS_DATE(txtDateFinish.Text))
				{
					mAnalysis.strDateFinish = txtDateFinish.Text;
				}
				else
				{
					txtDateFinish.Text = txtDateStart.Text;
					mAnalysis.strDateFinish = txtDateStart.Text;
				}
				
				// Both texts are parsed with Convert.ToDateTime. A start date that passed IS_DATE
				// but fails here throws, and the outer catch reports it.
				if (Convert.ToDateTime(txtDateFinish.Text) < Convert.ToDateTime(txtDateStart.Text))
				{
					txtDateFinish.Text = txtDateStart.Text;
					mAnalysis.strDateFinish = txtDateStart.Text;
				}
				
				// A time is kept only when it is exactly five characters and IS_DATE accepts it.
				// Otherwise the start becomes 00:00 and the finish becomes 23:59. For example,
				// "9:30" has four characters and is reset to 00:00, while "09:30" is kept.
				if (txtTimeStart.Text.Length == 5)
				{
					if (!STRING_THINGS.IS_DATE(txtTimeStart.Text))
					{
						txtTimeStart.Text = "00:00";
					}
					mAnalysis.strStart = txtTimeStart.Text;
				}
				else
				{
					txtTimeStart.Text = "00:00";
					mAnalysis.strStart = txtTimeStart.Text;
				}
				
				if (txtTimeFinish.Text.Length == 5)
				{
					if (!STRING_THINGS.IS_DATE(txtTimeFinish.Text))
					{
						txtTimeFinish.Text = "23:59";
					}
					mAnalysis.strFinish = txtTimeFinish.Text;
				}
				else
				{
					txtTimeFinish.Text = "23:59";
					mAnalysis.strFinish = txtTimeFinish.Text;
				}
				
				mAnalysis.strSearchType = cboSearchType.Text.Replace("DXC INFO", "DXC CALCS");
				mAnalysis.strProp = cboPropagation.Text;
				mAnalysis.strBand = cboFrequency.Text;
				mAnalysis.strNoRecords = cboNoOfRecords.Text;
				
				// Only ES CALCS builds an ORDER BY from this setting. Every other type gets
				// DATE/TIME written into the box before the value is stored.
				if (mAnalysis.strSearchType != "ES CALCS")
				{
					cboOrderBy.Text = "DATE/TIME";
				}
				mAnalysis.strOrderBy = cboOrderBy.Text;
				
				//SEARCH DETAILS
				txtCallsignSearch.Text = clsADO_SQL_STRING.PAD_QUOTES(txtCallsignSearch.Text.Trim().ToString()) ?? "";
				// PAD_QUOTES is applied to the trimmed callsign, and the ?? "" fallback guarantees
				// a non-null string. Every worker tests strSearchCallsign.Length without a null
				// check.
				mAnalysis.strSearchCallsign = clsADO_SQL_STRING.PAD_QUOTES(txtCallsignSearch.Text.Trim()) ?? "";
				
				
				
				mAnalysis.blnOrderDesc = chkOrder.Checked;
				mAnalysis.blnAllDates = chkAllDates.Checked;
				mAnalysis.blnIgnoreSkimmer = blnIgnoreSkimmer.Checked;
				mAnalysis.blnIgnoreFML = blnIgnoreFML.Checked;
				
				// Example: mode "ES", callsign "%" with All Dates ticked sets the flag. The same
				// search with mode "ALL", an empty callsign, or a dated range leaves it false.
				if (mAnalysis.strProp != "ALL" && mAnalysis.strSearchCallsign.Length > 0 && mAnalysis.blnAllDates)
				{
					blnModQuery = true;
				}
				
				try
				{
					// A fresh Announcetext per search means text from an earlier search is not
					// merged into this one. It gets the same buffer font as the visible box.
					Announcetext = new RichTextBox();
					clsFORM_THINGS.SET_FORM_WINDOW_BUFFER_FONT(Announcetext, "dxc");
				}
				catch
				{
				}
				
				// Stored before any thread starts, because each worker takes its own copy of
				// GetName as its first data step.
				ANALYSIS_THINGS.GetName = mAnalysis;
				
				// Each branch starts a background thread, so it does not keep the process alive
				// after the main window closes. The thread runs at the priority
				// APP_THINGS.GetPriority returns for "APP". The click handler returns at once, and
				// the worker reports back through Invoke.
				if (mAnalysis.strSearchType == "DXC")
				{
					
					thrAnalysisData = new System.Threading.Thread(new ThreadStart(ANALYSIS_DXC_THREAD));
					thrAnalysisData.Priority = APP_THINGS.GetPriority("APP", ThreadPriority.Normal, true);
					
					thrAnalysisData.IsBackground = true;
					thrAnalysisData.Start();
					
				}
				else if (mAnalysis.strSearchType == "DXC RAW")
				{
					
					thrAnalysisData = new System.Threading.Thread(new ThreadStart(ANALYSIS_DXC_RAW_THREAD));
					thrAnalysisData.Priority = APP_THINGS.GetPriority("APP", ThreadPriority.Normal, true);
					
					thrAnalysisData.IsBackground = true;
					thrAnalysisData.Start();
					
				}
				else if (mAnalysis.strSearchType == "DXC CSV")
				{
					
					thrAnalysisData = new System.Threading.Thread(new ThreadStart(ANALYSIS_DXC_CSV_THREAD));
					thrAnalysisData.Priority = APP_THINGS.GetPriority("APP", ThreadPriority.Normal, true);
					
					thrAnalysisData.IsBackground = true;
					thrAnalysisData.Start();
					
				}
				else if (mAnalysis.strSearchType == "SPIDER")
				{
					
					thrAnalysisData = new System.Threading.Thread(new ThreadStart(ANALYSIS_DXC_SPIDER_THREAD));
					thrAnalysisData.Priority = APP_THINGS.GetPriority("APP", ThreadPriority.Normal, true);
					
					thrAnalysisData.IsBackground = true;
					thrAnalysisData.Start();
					
				}
				else if (mAnalysis.strSearchType == "LOG SPIDER")
				{
					
					
					// LOG SPIDER runs only when the logger database is enabled in the connection
					// settings. Otherwise nothing starts and the button stays as it was.
					if (ADO_BASE.GetCon.boolUseLogger)
					{
						thrAnalysisData = new System.Threading.Thread(new ThreadStart(ANALYSIS_LOG_SPIDER_THREAD));
						thrAnalysisData.Priority = APP_THINGS.GetPriority("APP", ThreadPriority.Normal, true);
						
						thrAnalysisData.IsBackground = true;
						thrAnalysisData.Start();
						
					}
					
				}
				else if (mAnalysis.strSearchType == "SQUARES")
				{
					
					thrAnalysisData = new System.Threading.Thread(new ThreadStart(ANALYSIS_DXC_SQUARES_THREAD));
					thrAnalysisData.Priority = APP_THINGS.GetPriority("APP", ThreadPriority.Normal, true);
					
					thrAnalysisData.IsBackground = true;
					thrAnalysisData.Start();
					
				}
				else if (mAnalysis.strSearchType == "LOC PAIRS")
				{
					
					thrAnalysisData = new System.Threading.Thread(new ThreadStart(ANALYSIS_DXC_LOC_PAIRS_THREAD));
					thrAnalysisData.Priority = APP_THINGS.GetPriority("APP", ThreadPriority.Normal, true);
					
					thrAnalysisData.IsBackground = true;
					thrAnalysisData.Start();
					
				}
				else if (mAnalysis.strSearchType == "DXC CALCS")
				{
					
					thrAnalysisData = new System.Threading.Thread(new ThreadStart(ANALYSIS_DXC_CALCS_THREAD));
					thrAnalysisData.Priority = APP_THINGS.GetPriority("APP", ThreadPriority.Normal, true);
					
					thrAnalysisData.IsBackground = true;
					thrAnalysisData.Start();
					
				}
				else if (mAnalysis.strSearchType == "ES CALCS")
				{
					
					thrAnalysisData = new System.Threading.Thread(new ThreadStart(ANALYSIS_ES_CALCS_THREAD));
					thrAnalysisData.Priority = APP_THINGS.GetPriority("APP", ThreadPriority.Normal, true);
					
					thrAnalysisData.IsBackground = true;
					thrAnalysisData.Start();
					
				}
				else if (mAnalysis.strSearchType == "ANNOUNCE" || mAnalysis.strSearchType == "WX")
				{
					
					thrAnalysisData = new System.Threading.Thread(new ThreadStart(ANALYSIS_ANNOUNCE_THREAD));
					thrAnalysisData.Priority = APP_THINGS.GetPriority("APP", ThreadPriority.Normal, true);
					
					thrAnalysisData.IsBackground = true;
					thrAnalysisData.Start();
					
				}
				else if (mAnalysis.strSearchType == "WCY/WWV")
				{
					
					thrAnalysisData = new System.Threading.Thread(new ThreadStart(ANALYSIS_WWV_WCY_THREAD));
					thrAnalysisData.Priority = APP_THINGS.GetPriority("APP", ThreadPriority.Normal, true);
					
					thrAnalysisData.IsBackground = true;
					thrAnalysisData.Start();
					
				}
				else if (mAnalysis.strSearchType == "ADIF")
				{
					
					
					thrAnalysisData = new System.Threading.Thread(new ThreadStart(ANALYSIS_DXC_ADIF_THREAD));
					thrAnalysisData.Priority = APP_THINGS.GetPriority("APP", ThreadPriority.Normal, true);
					
					thrAnalysisData.IsBackground = true;
					thrAnalysisData.Start();
				}
				else
				{
					// The remaining search types map to a chat source code for MAIN_CHAT_THREAD,
					// and unlisted types get an empty string. Every listed code is longer than two
					// characters ("DXC" has three), so the length test below starts a thread only
					// for a listed type.
					if (mAnalysis.strSearchType == "KST CHAT")
					{
						strChatString = "KST";
					}
					else if (mAnalysis.strSearchType == "WWC CHAT")
					{
						strChatString = "WWC";
					}
					else if (mAnalysis.strSearchType == "BBS CHAT")
					{
						strChatString = "BBS";
					}
					else if (mAnalysis.strSearchType == "DXC GENERAL")
					{
						strChatString = "DXC";
					}
					else if (mAnalysis.strSearchType == "DXC CHAT")
					{
						strChatString = "DXC_CHAT";
					}
					else if (mAnalysis.strSearchType == "DXC TALK")
					{
						strChatString = "DXC_TALK";
					}
					else
					{
						strChatString = "";
					}
					if (strChatString.Length > 2)
					{
						
						
						
						
						thrAnalysisData = new System.Threading.Thread(new ThreadStart(MAIN_CHAT_THREAD));
						thrAnalysisData.Priority = APP_THINGS.GetPriority("APP", ThreadPriority.Normal, true);
						
						thrAnalysisData.IsBackground = true;
						thrAnalysisData.Start();
						
					}
				}
			}
			catch (Exception ex)
			{
				// ERR_HND_MSG receives the same text twice, once for the log and once for the
				// message, so a failed validation or thread start is reported to the user.
				clsERR.ERR_HND_MSG("frmAnalysis_cmdSearch_Click(" + ex.ToString() + ")", "frmAnalysis_cmdSearch_Click(" + ex.ToString() + ")");
			}
		}
		
		/// <summary>
		/// Lists the rows that carry MUF calculation data. For each row it rebuilds the spot line,
		/// then appends a summary from the stored bearings, distances, elevations, MUF, FOT,
		/// critical frequency and the try-from, try-to and centre locators. Up to 500 requested
		/// records are written one row at a time so rows above the ES alarm can be coloured. Above
		/// 500, the text is collected and written once.
		/// </summary>
		private void ANALYSIS_ES_CALCS_THREAD()
		{
			
			try
			{
				// The button is disabled and shows "please wait" through Invoke because this code
				// runs off the UI thread. The finally block puts "&Search" back.
				this.Invoke(new FORM_THINGS.enableupdate_anal_box(clsFORM_THINGS.anal_box), new object[]{false, cmdSearch, "please wait"});
				
				System.Data.DataTableReader dtrDXC = null;
				
				int i = 0;
				
				string strDXCall = null;
				string gsFreqRange = null;
				string strTemp = null;
				string strOrderBy = "";
				
				
				//Lat/long Distances
				double gdblFreqs = 0;
				double d1QTF = 0;
				double d1QRB = 0;
				double d1Elev = 0;
				double d2QTF = 0;
				double d2QRB = 0;
				double d2Elev = 0;
				double d1MUF = 0;
				double d1FOT = 0;
				double d1CritFreq = 0;
				System.Text.StringBuilder s = new System.Text.StringBuilder();
				
				
				
				ANALYSIS_THINGS.AnalysisWindow mAnalysis = ANALYSIS_THINGS.GetName;
				
				
				// An empty callsign matches any pair of calls. Otherwise a row matches when either
				// DxCall1 or DxCall2 fits the LIKE pattern, so a "%" typed in the callsign box
				// works as a wildcard.
				if (mAnalysis.strSearchCallsign.Length == 0)
				{
					strDXCall = "(DxCall1 LIKE '%' and DxCall2 LIKE '%')";
				}
				else
				{
					strDXCall = "(DxCall1 LIKE '" + mAnalysis.strSearchCallsign + "' or DxCall2 LIKE '" + mAnalysis.strSearchCallsign + "')";
				}
				
				// Curly and straight single quotes are removed from the band's frequency clause
				// before it is passed to SET_SQL.
				gsFreqRange = clsFilters_And_Prop.GET_FREQ_RANGE(mAnalysis.strBand, mAnalysis.strSearchType).Replace("’", "'").Replace("'", "");
				
				
				// The "#S#" tag in the spot text marks the rows that Ignore skimmer drops. Calls
				// starting "FML1/" are the rows that Ignore FML drops. Both conditions are
				// appended to the callsign clause.
				if (mAnalysis.blnIgnoreSkimmer)
				{
					strDXCall += " AND SpotInfo not like '%#S#%' ";
				}
				if (mAnalysis.blnIgnoreFML)
				{
					strDXCall += " AND dxcall1 not like 'FML1/%' ";
				}
				
				// Builds the ORDER BY tail from the chosen column and the Order desc box.
				// bool.ToString gives "True" or "False", which is upper-cased and then replaced.
				// For example, MUF with Order desc ticked gives " Order by MUF DESC ".
				if (mAnalysis.strOrderBy == "MUF")
				{
					strOrderBy = " Order by MUF ";
				}
				else if (mAnalysis.strOrderBy == "FOT")
				{
					strOrderBy = " Order by FOT ";
				}
				else if (mAnalysis.strOrderBy == "DATE/TIME")
				{
					strOrderBy = " Order by dxdatetime ";
				}
				strOrderBy = strOrderBy + mAnalysis.blnOrderDesc.ToString().ToUpper().Replace("TRUE", "DESC").Replace("FALSE", "ASC") + " ";
				
				
				// Query 27 has no date range. Query 28 adds bounds padded to whole minutes. For
				// example, start 14:22 and finish 23:59 become "… 14:22:00" and "… 23:59:59", so
				// the whole finish minute is included.
				if (mAnalysis.blnAllDates)
				{
					dtrDXC = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL("27" + ADO_BASE.GetCon.strDatabaseType, strDXCall, "", "", strOrderBy, mAnalysis.strNoRecords.ToString(), gsFreqRange, "", "", "", ""), ADO_BASE.DataBaseType.spots);
				}
				else
				{
					
					dtrDXC = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL("28" + ADO_BASE.GetCon.strDatabaseType, strDXCall, mAnalysis.strDateStart + " " + mAnalysis.strStart + ":00", mAnalysis.strDateFinish + " " + mAnalysis.strFinish + ":59", strOrderBy, mAnalysis.strNoRecords.ToString(), gsFreqRange, "", "", "", ""), ADO_BASE.DataBaseType.spots);
				}
				
				
				
				// With no rows the loop is skipped, but the header is still written, reporting
				// zero results.
				if (dtrDXC.HasRows)
				{
					while (dtrDXC.Read())
					{
						strTemp = "";
						
						strTemp = STRING_THINGS.GetVb_CrLf + "----------------------------------------------------------------------------------------" + STRING_THINGS.GetVb_CrLf;
						// Each row starts with a dashed separator, then the rebuilt spot line with
						// its SQL-friendly timestamp, and then the MUF summary added below.
						strTemp = strTemp + clsPROCESSED_DXC_DATA.RECREATE_DX_SPOT(Convert.ToString(dtrDXC["Spotinfo"]), Convert.ToString(dtrDXC["dxCall1"]), Convert.ToString(dtrDXC["dxCall2"]), Convert.ToDateTime(dtrDXC["dxdatetime"]), Convert.ToDouble(dtrDXC["Freq"]), " ", false, false, false) + clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(Convert.ToDateTime(dtrDXC["dxdatetime"]), "-", " ", ":", false) + STRING_THINGS.GetVb_CrLf;
						
						
						//Lat/long Distances and bearings
						
						gdblFreqs = Convert.ToDouble(dtrDXC["freq"]);
						
						d1QTF = Convert.ToDouble(dtrDXC["qtf1"]);
						
						d1QRB = Convert.ToDouble(dtrDXC["qrb1"]);
						
						d1Elev = Convert.ToDouble(dtrDXC["elev1"]);
						
						d2QTF = Convert.ToDouble(dtrDXC["qtf2"]);
						
						d2QRB = Convert.ToDouble(dtrDXC["qrb2"]);
						
						d2Elev = Convert.ToDouble(dtrDXC["elev2"]);
						
						d1MUF = Convert.ToDouble(dtrDXC["muf"]);
						
						d1FOT = Convert.ToDouble(dtrDXC["fot"]);
						
						d1CritFreq = Convert.ToDouble(dtrDXC["critfreq"]);
						
						
						strTemp = strTemp + clsPROCESSED_DXC_DATA.RECREATE_MUF_SPOT(gdblFreqs, Convert.ToString(dtrDXC["dxloc1"]), Convert.ToString(dtrDXC["dxloc2"]), d1QTF, d1QRB, d1Elev, d2QTF, d2QRB, d2Elev, "", false, d1MUF, d1FOT, Convert.ToString(dtrDXC["tryfrom"]), Convert.ToString(dtrDXC["tryto"]), Convert.ToString(dtrDXC["centreloc"]), d1CritFreq);
						
						
						// The record count comes from the drop-down text. A non-numeric value
						// makes Convert.ToInt32 throw, which ends in the catch block.
						if (Convert.ToInt32(mAnalysis.strNoRecords) > 500)
						{
							s.Append(strTemp);
							
						}
						else
						{
							// Rows whose MUF is above the ES alarm setting are drawn in dark red,
							// and the rest in dark blue. This colouring happens only on the path
							// for 500 or fewer records.
							if (Convert.ToDouble(dtrDXC["muf"]) > ES_THINGS.clsES_OPTIONS.cbo_ES_Alarm)
							{
								this.Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[]{Announcetext, strTemp, false, Color.DarkRed, "", Color.DarkBlue, USER_THINGS.GetUserWindow.chkAntiFlicker, chkBufferOverride.Checked});
							}
							else
							{
								this.Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[]{Announcetext, strTemp, false, Color.DarkBlue, "", Color.DarkBlue, USER_THINGS.GetUserWindow.chkAntiFlicker, chkBufferOverride.Checked});
								
							}
							
						}
						
						
						i++;
						
						// Overwrites rtfDXC with a running "Processing Record n" line. The 2 ms
						// sleep on every row means 10,000 rows spend at least 20 seconds sleeping.
						this.Invoke(new FORM_THINGS.enableupdate_RTF_text_wipe(clsFORM_THINGS.update_RTF_text_wipe), new object[]{rtfDXC, "Processing Record " + i.ToString()});
						System.Threading.Thread.Sleep(2);
						
					}
					
				}
				
				//Empty the rtf
				if (Convert.ToInt32(mAnalysis.strNoRecords) > 500)
				{
					// On the path for more than 500 records, the whole body is written in one
					// Invoke in dark blue, so the MUF alarm colouring is not applied.
					this.Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[]{Announcetext, s.ToString(), false, Color.DarkBlue, "", Color.DarkBlue, USER_THINGS.GetUserWindow.chkAntiFlicker, chkBufferOverride.Checked});
				}
				
				// Clears the progress line so that the header below starts an empty rtfDXC.
				this.Invoke(new FORM_THINGS.enableupdate_RTF_text_wipe(clsFORM_THINGS.update_RTF_text_wipe), new object[]{rtfDXC, ""});
				
				// The version footer goes at the end of Announcetext. It is the only write here
				// that passes true as the third argument.
				this.Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[]{Announcetext, STRING_THINGS.GetVb_CrLf + STRING_THINGS.GetVb_CrLf + "++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++" + STRING_THINGS.GetVb_CrLf + "Version Information: " + clsAPP_THINGS.Version_Details() + ", Copyright PRIRARIX (Sam Sample)", true, Color.Black, "", Color.Black, USER_THINGS.GetUserWindow.chkAntiFlicker, chkBufferOverride.Checked});
				// The header shows the count i, the frequency clause and the callsign clause
				// exactly as sent to the query. It is written into rtfDXC, which update_MERGE_RTF
				// then joins with the body held in Announcetext.
				if (mAnalysis.blnAllDates)
				{
					this.Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[]{rtfDXC, "ES ANALYSIS REPORT CREATED ON " + STRING_THINGS.DATE_TO_STR(DateTime.UtcNow, "dddd dd MMMM yyyy - HH:mm:ss").Replace(".", ":") + "z" + STRING_THINGS.GetVb_CrLf + i.ToString() + " ES RESULTS FOR ALL DATES" + STRING_THINGS.GetVb_CrLf + "Propagation Mode:(ES), Frequency Range :" + gsFreqRange + STRING_THINGS.GetVb_CrLf + "Callsign:" + strDXCall + STRING_THINGS.GetVb_CrLf, false, Color.Black, "", Color.Black, USER_THINGS.GetUserWindow.chkAntiFlicker, chkBufferOverride.Checked});
				}
				else if (!mAnalysis.blnAllDates)
				{
					this.Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[]{rtfDXC, "ES ANALYSIS REPORT CREATED ON " + STRING_THINGS.DATE_TO_STR(DateTime.UtcNow, "dddd dd MMMM yyyy - HH:mm:ss").Replace(".", ":") + "z" + STRING_THINGS.GetVb_CrLf + i.ToString() + " ES RESULTS FOR DATES BETWEEN: " + STRING_THINGS.DATE_TO_STR(Convert.ToDateTime(mAnalysis.strDateStart), "dddd dd MMMM yyyy") + " " + mAnalysis.strStart + " AND " + STRING_THINGS.DATE_TO_STR(Convert.ToDateTime(mAnalysis.strDateFinish), "dddd dd MMMM yyyy") + " " + mAnalysis.strFinish + STRING_THINGS.GetVb_CrLf + "Propagation Mode:(ES), Frequency Range :" + gsFreqRange + STRING_THINGS.GetVb_CrLf + "Callsign:" + strDXCall + STRING_THINGS.GetVb_CrLf, false, Color.Black, "", Color.Black, USER_THINGS.GetUserWindow.chkAntiFlicker, chkBufferOverride.Checked});
				}
				
				System.Threading.Thread.Sleep(2);
				
				// The reader is closed before the merge. If an earlier step threw, the catch path
				// skips this call.
				dtrDXC.Close();
				dtrDXC = null;
				
				// Merging first and then calling update_DISP_RTF on Announcetext finishes the
				// report. Both run on the UI thread through Invoke.
				this.Invoke(new FORM_THINGS.enableupdate_MERGE_RTF(clsFORM_THINGS.update_MERGE_RTF), new object[]{rtfDXC, Announcetext});
				
				this.Invoke(new FORM_THINGS.enableupdate_DISP_RTF(clsFORM_THINGS.update_DISP_RTF), new object[]{Announcetext});
				
			}
			catch (Exception ex)
			{
				try
				{
					// The error is shown in red in the results box if the form can still be
					// invoked, and it is logged through ERR_HND in either case.
					this.Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[]{rtfDXC, "Error: - frmAnalysis_ANALYSIS_ES_CALCS_THREAD(" + ex.ToString() + ")", false, Color.Red, STRING_THINGS.GetVb_CrLf, Color.Black, USER_THINGS.GetUserWindow.chkAntiFlicker, chkBufferOverride.Checked});
				}
				catch
				{
				}
				
				clsERR.ERR_HND("frmAnalysis_ANALYSIS_ES_CALCS_THREAD(" + ex.ToString() + ")");
			}
			finally
			{
				// Runs even after an error, so the button always comes back and memory is freed;
				// if the window was closed meanwhile, the failing Invoke is ignored.
				try
				{
					this.Invoke(new FORM_THINGS.enableupdate_anal_box(clsFORM_THINGS.anal_box), new object[]{true, cmdSearch, "&Search"});
					this.Invoke(new FORM_THINGS.enableupdate_LOAD_EMPTY_SUB(MEM_MANAGE));
				}
				catch
				{
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Lists DX spots, each followed by a calculation block from RECREATE_DX_CALC. That method
		/// receives the rebuilt spot line, both calls, the time, frequency and mode, both locators
		/// and the user's own locator. The filters, query choice and buffering above 500 records
		/// follow the same scheme as the other spot workers.
		/// </summary>
		private void ANALYSIS_DXC_CALCS_THREAD()
		{
			
			try
			{
				this.Invoke(new FORM_THINGS.enableupdate_anal_box(clsFORM_THINGS.anal_box), new object[]{false, cmdSearch, "please wait"});
				
				System.Data.DataTableReader dtrDXC = null;
				
				int intCount = 0;
				
				string strDXCall = null;
				string strDXSpotter = null;
				string strBandSel = null;
				string strTemp = null;
				
				// The user's own locator is read once, before the loop, and passed to every
				// calculation.
				string gMyPosition = USER_THINGS.GetUserDetail.strLocator;
				System.Text.StringBuilder s = new System.Text.StringBuilder();
				
				ANALYSIS_THINGS.AnalysisWindow mAnalysis = ANALYSIS_THINGS.GetName;
				
				if (mAnalysis.strSearchCallsign.Length == 0)
				{
					strDXCall = "Spot_Call1 LIKE '%'";
				}
				else
				{
					strDXCall = "(Spot_Call1 LIKE '" + mAnalysis.strSearchCallsign + "' or Spot_Call2 LIKE '" + mAnalysis.strSearchCallsign + "')";
				}
				
				// "ALL" matches any Spot_Mode. Any other choice is compared exactly, after "TR"
				// and "RS" are expanded, so choosing "RS" queries Spot_Mode = 'RAIN'.
				if (mAnalysis.strProp == "ALL")
				{
					strDXSpotter = "Spot_Mode like '%'";
				}
				else
				{
					strDXSpotter = "Spot_Mode = '" + mAnalysis.strProp.Replace("TR", "TROPO").Replace("RS", "RAIN") + "'";
				}
				
				// Parentheses and quotes are stripped from the frequency clause. The skimmer and
				// FML conditions are then appended to it, so they reach SET_SQL in the same
				// argument.
				strBandSel = clsFilters_And_Prop.GET_FREQ_RANGE(mAnalysis.strBand, mAnalysis.strSearchType).Replace("(", "").Replace(")", "").Trim().Replace("’", "'").Replace("'", "");
				
				if (mAnalysis.blnIgnoreSkimmer)
				{
					strBandSel += " AND Spot_detail not like '%#S#%' ";
				}
				if (mAnalysis.blnIgnoreFML)
				{
					strBandSel += " AND Spot_call1 not like 'FML1/%' ";
				}
				
				// blnModQuery picks base query 501 instead of 25. Below, the all-dates call passes
				// the base number and the dated call passes base + 1, each followed by the
				// database type text.
				if (blnModQuery)
				{
					intQueryNumber = 501;
				}
				else
				{
					intQueryNumber = 25;
				}
				
				if (mAnalysis.blnAllDates)
				{
					// Argument order for these spot queries: band clause, mode clause, callsign
					// clause, ASC or DESC, record count, and then the two date bounds when dated.
					dtrDXC = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL(intQueryNumber.ToString() + ADO_BASE.GetCon.strDatabaseType, strBandSel, strDXSpotter, strDXCall, mAnalysis.blnOrderDesc.ToString().ToUpper().Replace("TRUE", "DESC").Replace("FALSE", "ASC"), mAnalysis.strNoRecords.ToString(), "", "", "", "", ""), ADO_BASE.DataBaseType.spots);
				}
				else
				{
					
					dtrDXC = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL((intQueryNumber + 1).ToString() + ADO_BASE.GetCon.strDatabaseType, strBandSel, strDXSpotter, strDXCall, mAnalysis.blnOrderDesc.ToString().ToUpper().Replace("TRUE", "DESC").Replace("FALSE", "ASC"), mAnalysis.strNoRecords.ToString(), mAnalysis.strDateStart + " " + mAnalysis.strStart + ":00", mAnalysis.strDateFinish + " " + mAnalysis.strFinish + ":59", "", "", ""), ADO_BASE.DataBaseType.spots);
					
				}
				
				
				if (dtrDXC.HasRows)
				{
					while (dtrDXC.Read())
					{
						
						strTemp = clsPROCESSED_DXC_DATA.RECREATE_DX_SPOT(Convert.ToString(dtrDXC["Spot_Detail"]), Convert.ToString(dtrDXC["Spot_Call1"]), Convert.ToString(dtrDXC["Spot_Call2"]), Convert.ToDateTime(dtrDXC["Spot_Date"]), Convert.ToDouble(dtrDXC["Spot_Freq"]), " ", false, false, false) + clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(Convert.ToDateTime(dtrDXC["Spot_Date"]), "-", " ", ":", false) + STRING_THINGS.GetVb_CrLf;
						// The spot line built just above is passed into RECREATE_DX_CALC, and its
						// result is prefixed with a dashed separator line.
						strTemp = "-----------------------------------------------------------------------------------------" + STRING_THINGS.GetVb_CrLf + clsPROCESSED_DXC_DATA.RECREATE_DX_CALC(strTemp, Convert.ToString(dtrDXC["Spot_Call1"]), Convert.ToString(dtrDXC["Spot_Call2"]), Convert.ToDateTime(dtrDXC["Spot_Date"]), Convert.ToDouble(dtrDXC["Spot_Freq"]), "", Convert.ToString(dtrDXC["Spot_Mode"]), Convert.ToString(dtrDXC["Spot_loc1"]), Convert.ToString(dtrDXC["Spot_loc2"]), gMyPosition) + STRING_THINGS.GetVb_CrLf;
						
						if (Convert.ToInt32(mAnalysis.strNoRecords) > 500)
						{
							s.Append(strTemp);
						}
						else
						{
							
							// Each row is coloured by its frequency band through
							// GET_DXC_SPOT_COLOUR and the DXC spot colour table.
							this.Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[]{Announcetext, strTemp, false, clsFilters_And_Prop.GET_DXC_SPOT_COLOUR(clsFilters_And_Prop.GET_FREQUENCY_BAND(Convert.ToDouble(dtrDXC["Spot_Freq"])), DXC_FILTER_OPTIONS.GetDxc_Spot_Colours("DXC", DXC_FILTER_OPTIONS.mDXc1, true)), "", Color.Black, USER_THINGS.GetUserWindow.chkAntiFlicker, chkBufferOverride.Checked});
						}
						
						
						intCount++;
						
						this.Invoke(new FORM_THINGS.enableupdate_RTF_text_wipe(clsFORM_THINGS.update_RTF_text_wipe), new object[]{rtfDXC, "Processing Record " + intCount.ToString()});
						System.Threading.Thread.Sleep(2);
						
					}
					
				}
				
				//Empty the rtf
				if (Convert.ToInt32(mAnalysis.strNoRecords) > 500)
				{
					// The buffered body for more than 500 records is written in dark blue in one
					// step, without colours per band.
					this.Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[]{Announcetext, s.ToString(), false, Color.DarkBlue, "", Color.DarkBlue, USER_THINGS.GetUserWindow.chkAntiFlicker, chkBufferOverride.Checked});
				}
				
				this.Invoke(new FORM_THINGS.enableupdate_RTF_text_wipe(clsFORM_THINGS.update_RTF_text_wipe), new object[]{rtfDXC, ""});
				
				this.Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[]{Announcetext, STRING_THINGS.GetVb_CrLf + "++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++" + STRING_THINGS.GetVb_CrLf + "Version Information: " + clsAPP_THINGS.Version_Details() + ", Copyright PRIRARIX (Sam Sample)", true, Color.Black, "", Color.Black, USER_THINGS.GetUserWindow.chkAntiFlicker, chkBufferOverride.Checked});
				if (mAnalysis.blnAllDates)
				{
					// The header repeats the mode, the frequency clause with skimmer and FML
					// conditions, and the callsign clause, giving the count in intCount.
					this.Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[]{rtfDXC, "DXC ANALYSIS REPORT CREATED ON " + STRING_THINGS.DATE_TO_STR(DateTime.UtcNow, "dddd dd MMMM yyyy - HH:mm:ss").Replace(".", ":") + "z" + STRING_THINGS.GetVb_CrLf + intCount.ToString() + " DXC RESULTS FOR ALL DATES" + STRING_THINGS.GetVb_CrLf + "Propagation Mode:(" + mAnalysis.strProp + "), Frequency Range :" + strBandSel + STRING_THINGS.GetVb_CrLf + "Callsign:" + strDXCall + STRING_THINGS.GetVb_CrLf + STRING_THINGS.GetVb_CrLf, false, Color.Black, "", Color.Black, USER_THINGS.GetUserWindow.chkAntiFlicker, chkBufferOverride.Checked});
				}
				else if (!mAnalysis.blnAllDates)
				{
					this.Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[]{rtfDXC, "DXC ANALYSIS REPORT CREATED ON " + STRING_THINGS.DATE_TO_STR(DateTime.UtcNow, "dddd dd MMMM yyyy - HH:mm:ss").Replace(".", ":") + "z" + STRING_THINGS.GetVb_CrLf + intCount.ToString() + " DXC RESULTS FOR DATES BETWEEN: " + STRING_THINGS.DATE_TO_STR(Convert.ToDateTime(mAnalysis.strDateStart), "dddd dd MMMM yyyy") + " " + mAnalysis.strStart + " AND " + STRING_THINGS.DATE_TO_STR(Convert.ToDateTime(mAnalysis.strDateFinish), "dddd dd MMMM yyyy") + " " + mAnalysis.strFinish + STRING_THINGS.GetVb_CrLf + "Propagation Mode:(" + mAnalysis.strProp + "), Frequency Range :" + strBandSel + STRING_THINGS.GetVb_CrLf + "Info:" + strDXCall + STRING_THINGS.GetVb_CrLf + STRING_THINGS.GetVb_CrLf, false, Color.Black, "", Color.Black, USER_THINGS.GetUserWindow.chkAntiFlicker, chkBufferOverride.Checked});
				}
				
				dtrDXC.Close();
				dtrDXC = null;
				
				this.Invoke(new FORM_THINGS.enableupdate_MERGE_RTF(clsFORM_THINGS.update_MERGE_RTF), new object[]{rtfDXC, Announcetext});
				
				this.Invoke(new FORM_THINGS.enableupdate_DISP_RTF(clsFORM_THINGS.update_DISP_RTF), new object[]{Announcetext});
				
				
			}
			catch (Exception ex)
			{
				try
				{
					this.Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[]{rtfDXC, "Error: - frmAnalysis_ANALYSIS_DXC_INFO_THREAD(" + ex.ToString() + ")", false, Color.Red, STRING_THINGS.GetVb_CrLf, Color.Black, USER_THINGS.GetUserWindow.chkAntiFlicker, true});
				}
				catch
				{
				}
				
				clsERR.ERR_HND("frmAnalysis_ANALYSIS_DXC_CALCS_THREAD(" + ex.ToString() + ")");
			}
			finally
			{
				try
				{
					this.Invoke(new FORM_THINGS.enableupdate_anal_box(clsFORM_THINGS.anal_box), new object[]{true, cmdSearch, "&Search"});
					this.Invoke(new FORM_THINGS.enableupdate_LOAD_EMPTY_SUB(MEM_MANAGE));
				}
				catch
				{
				}
				
			}
			
		}
		
		/// <summary>
		/// Lists rebuilt spot lines with RECREATE_DX_SPOT's last flag set to true; that flag is the
		/// only change in row text from ANALYSIS_DXC_THREAD. It ends with no report header or
		/// version footer, and the band clause is always looked up as "DXC".
		/// </summary>
		private void ANALYSIS_DXC_RAW_THREAD()
		{
			
			try
			{
				this.Invoke(new FORM_THINGS.enableupdate_anal_box(clsFORM_THINGS.anal_box), new object[]{false, cmdSearch, "please wait"});
				
				System.Data.DataTableReader dtrDXC = null;
				
				
				int intCount = 0;
				
				string strDXCall = null;
				string strDXSpotter = null;
				string strBandSel = null;
				
				
				System.Text.StringBuilder s = new System.Text.StringBuilder();
				
				
				
				ANALYSIS_THINGS.AnalysisWindow mAnalysis = ANALYSIS_THINGS.GetName;
				
				if (mAnalysis.strSearchCallsign.Length == 0)
				{
					strDXCall = "Spot_Call1 LIKE '%'";
				}
				else
				{
					strDXCall = "(Spot_Call1 LIKE '" + mAnalysis.strSearchCallsign + "' or Spot_Call2 LIKE '" + mAnalysis.strSearchCallsign + "')";
				}
				
				if (mAnalysis.strProp == "ALL")
				{
					strDXSpotter = "Spot_Mode like '%'";
				}
				else
				{
					strDXSpotter = "Spot_Mode = '" + mAnalysis.strProp.Replace("TR", "TROPO").Replace("RS", "RAIN") + "'";
				}
				
				strBandSel = clsFilters_And_Prop.GET_FREQ_RANGE(mAnalysis.strBand, "DXC").Replace("(", "").Replace(")", "").Trim().Replace("’", "'").Replace("'", "");
				if (mAnalysis.blnIgnoreSkimmer)
				{
					strBandSel += " AND Spot_detail not like '%#S#%' ";
				}
				if (mAnalysis.blnIgnoreFML)
				{
					strBandSel += " AND Spot_call1 not like 'FML1/%' ";
				}
				
				// Same choice as in the other spot workers: base 501 with blnModQuery set,
				// otherwise 25, and plus one for the dated query.
				if (blnModQuery)
				{
					intQueryNumber = 501;
				}
				else
				{
					intQueryNumber = 25;
					
				}
				
				
				if (mAnalysis.blnAllDates)
				{
					dtrDXC = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL(intQueryNumber.ToString() + ADO_BASE.GetCon.strDatabaseType, strBandSel, strDXSpotter, strDXCall, mAnalysis.blnOrderDesc.ToString().ToUpper().Replace("TRUE", "DESC").Replace("FALSE", "ASC"), mAnalysis.strNoRecords.ToString(), "", "", "", "", ""), ADO_BASE.DataBaseType.spots);
				}
				else
				{
					
					dtrDXC = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL((intQueryNumber + 1).ToString() + ADO_BASE.GetCon.strDatabaseType, strBandSel, strDXSpotter, strDXCall, mAnalysis.blnOrderDesc.ToString().ToUpper().Replace("TRUE", "DESC").Replace("FALSE", "ASC"), mAnalysis.strNoRecords.ToString(), mAnalysis.strDateStart + " " + mAnalysis.strStart + ":00", mAnalysis.strDateFinish + " " + mAnalysis.strFinish + ":59", "", "", ""), ADO_BASE.DataBaseType.spots);
					
				}
				
				
				
				
				if (dtrDXC.HasRows)
				{
					while (dtrDXC.Read())
					{
						
						// For more than 500 records, lines are collected without colour. Otherwise
						// each line is written at once in its band colour.
						if (Convert.ToInt32(mAnalysis.strNoRecords) > 500)
						{
							s.Append(clsPROCESSED_DXC_DATA.RECREATE_DX_SPOT(Convert.ToString(dtrDXC["Spot_Detail"]), Convert.ToString(dtrDXC["Spot_Call1"]), Convert.ToString(dtrDXC["Spot_Call2"]), Convert.ToDateTime(dtrDXC["Spot_Date"]), Convert.ToDouble(dtrDXC["Spot_Freq"]), " ", false, false, true) + clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(Convert.ToDateTime(dtrDXC["Spot_Date"]), "-", " ", ":", false) + STRING_THINGS.GetVb_CrLf);
							
						}
						else
						{
							this.Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[]{Announcetext, clsPROCESSED_DXC_DATA.RECREATE_DX_SPOT(Convert.ToString(dtrDXC["Spot_Detail"]), Convert.ToString(dtrDXC["Spot_Call1"]), Convert.ToString(dtrDXC["Spot_Call2"]), Convert.ToDateTime(dtrDXC["Spot_Date"]), Convert.ToDouble(dtrDXC["Spot_Freq"]), " ", false, false, true) + clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(Convert.ToDateTime(dtrDXC["Spot_Date"]), "-", " ", ":", false) + STRING_THINGS.GetVb_CrLf, false, clsFilters_And_Prop.GET_DXC_SPOT_COLOUR(clsFilters_And_Prop.GET_FREQUENCY_BAND(Convert.ToDouble(dtrDXC["Spot_Freq"])), DXC_FILTER_OPTIONS.GetDxc_Spot_Colours("DXC", DXC_FILTER_OPTIONS.mDXc1, true)), "", Color.Black, USER_THINGS.GetUserWindow.chkAntiFlicker, chkBufferOverride.Checked});
							
						}
						
						
						intCount++;
						
						this.Invoke(new FORM_THINGS.enableupdate_RTF_text_wipe(clsFORM_THINGS.update_RTF_text_wipe), new object[]{rtfDXC, "Processing Record " + intCount.ToString()});
						System.Threading.Thread.Sleep(2);
						
					}
					
				}
				//Empty the rtf
				if (Convert.ToInt32(mAnalysis.strNoRecords) > 500)
				{
					// Writes the collected body in one dark-blue block before the progress line is
					// cleared.
					this.Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[]{Announcetext, s.ToString(), false, Color.DarkBlue, "", Color.DarkBlue, USER_THINGS.GetUserWindow.chkAntiFlicker, chkBufferOverride.Checked});
				}
				
				this.Invoke(new FORM_THINGS.enableupdate_RTF_text_wipe(clsFORM_THINGS.update_RTF_text_wipe), new object[]{rtfDXC, ""});
				
				dtrDXC.Close();
				dtrDXC = null;
				
				this.Invoke(new FORM_THINGS.enableupdate_MERGE_RTF(clsFORM_THINGS.update_MERGE_RTF), new object[]{rtfDXC, Announcetext});
				
				this.Invoke(new FORM_THINGS.enableupdate_DISP_RTF(clsFORM_THINGS.update_DISP_RTF), new object[]{Announcetext});
				
				
			}
			catch (Exception ex)
			{
				try
				{
					this.Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[]{rtfDXC, "Error: - frmAnalysis_ANALYSIS_DXC_THREAD(" + ex.ToString() + ")", false, Color.Red, STRING_THINGS.GetVb_CrLf, Color.Black, USER_THINGS.GetUserWindow.chkAntiFlicker, true});
				}
				catch
				{
				}
				
				clsERR.ERR_HND("ANALYSIS_DXC_RAW_THREAD(" + ex.ToString() + ")");
			}
			finally
			{
				try
				{
					this.Invoke(new FORM_THINGS.enableupdate_anal_box(clsFORM_THINGS.anal_box), new object[]{true, cmdSearch, "&Search"});
					this.Invoke(new FORM_THINGS.enableupdate_LOAD_EMPTY_SUB(MEM_MANAGE));
				}
				catch
				{
				}
				
			}
			
		}
		
		/// <summary>
		/// Plain spot listing. It uses the same filters and query keys as the other spot workers.
		/// Rows are rebuilt with RECREATE_DX_SPOT (last flag false) plus the spot time, coloured by
		/// band when 500 or fewer records are asked for, and finished with a header and the version
		/// footer.
		/// </summary>
		private void ANALYSIS_DXC_THREAD()
		{
			
			try
			{
				this.Invoke(new FORM_THINGS.enableupdate_anal_box(clsFORM_THINGS.anal_box), new object[]{false, cmdSearch, "please wait"});
				
				System.Data.DataTableReader dtrDXC = null;
				
				int intCount = 0;
				
				string strDXCall = null;
				string strDXSpotter = null;
				string strBandSel = null;
				System.Text.StringBuilder s = new System.Text.StringBuilder();
				
				ANALYSIS_THINGS.AnalysisWindow mAnalysis = ANALYSIS_THINGS.GetName;
				
				if (mAnalysis.strSearchCallsign.Length == 0)
				{
					strDXCall = "Spot_Call1 LIKE '%'";
				}
				else
				{
					strDXCall = "(Spot_Call1 LIKE '" + mAnalysis.strSearchCallsign + "' or Spot_Call2 LIKE '" + mAnalysis.strSearchCallsign + "')";
				}
				
				if (mAnalysis.strProp == "ALL")
				{
					strDXSpotter = "Spot_Mode like '%'";
				}
				else
				{
					strDXSpotter = "Spot_Mode = '" + mAnalysis.strProp.Replace("TR", "TROPO").Replace("RS", "RAIN") + "'";
				}
				
				// The search type passed here is "DXC", because this worker is started only for
				// that type.
				strBandSel = clsFilters_And_Prop.GET_FREQ_RANGE(mAnalysis.strBand, mAnalysis.strSearchType).Replace("(", "").Replace(")", "").Trim().Replace("’", "'").Replace("'", "");
				
				if (mAnalysis.blnIgnoreSkimmer)
				{
					strBandSel += " AND Spot_detail not like '%#S#%' ";
				}
				if (mAnalysis.blnIgnoreFML)
				{
					strBandSel += " AND Spot_call1 not like 'FML1/%' ";
				}
				
				if (blnModQuery)
				{
					intQueryNumber = 501;
				}
				else
				{
					intQueryNumber = 25;
					
				}
				
				if (mAnalysis.blnAllDates)
				{
					dtrDXC = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL(intQueryNumber.ToString() + ADO_BASE.GetCon.strDatabaseType, strBandSel, strDXSpotter, strDXCall, mAnalysis.blnOrderDesc.ToString().ToUpper().Replace("TRUE", "DESC").Replace("FALSE", "ASC"), mAnalysis.strNoRecords.ToString(), "", "", "", "", ""), ADO_BASE.DataBaseType.spots);
				}
				else
				{
					
					dtrDXC = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL((intQueryNumber + 1).ToString() + ADO_BASE.GetCon.strDatabaseType, strBandSel, strDXSpotter, strDXCall, mAnalysis.blnOrderDesc.ToString().ToUpper().Replace("TRUE", "DESC").Replace("FALSE", "ASC"), mAnalysis.strNoRecords.ToString(), mAnalysis.strDateStart + " " + mAnalysis.strStart + ":00", mAnalysis.strDateFinish + " " + mAnalysis.strFinish + ":59", "", "", ""), ADO_BASE.DataBaseType.spots);
					
				}
				
				
				if (dtrDXC.HasRows)
				{
					while (dtrDXC.Read())
					{
						
						// The threshold is 500 requested records, not rows returned. A request for
						// 1,000 that returns 10 rows still takes the buffered, single-colour path.
						if (Convert.ToInt32(mAnalysis.strNoRecords) > 500)
						{
							s.Append(clsPROCESSED_DXC_DATA.RECREATE_DX_SPOT(Convert.ToString(dtrDXC["Spot_Detail"]), Convert.ToString(dtrDXC["Spot_Call1"]), Convert.ToString(dtrDXC["Spot_Call2"]), Convert.ToDateTime(dtrDXC["Spot_Date"]), Convert.ToDouble(dtrDXC["Spot_Freq"]), " ", false, false, false) + clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(Convert.ToDateTime(dtrDXC["Spot_Date"]), "-", " ", ":", false) + STRING_THINGS.GetVb_CrLf);
						}
						else
						{
							this.Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[]{Announcetext, clsPROCESSED_DXC_DATA.RECREATE_DX_SPOT(Convert.ToString(dtrDXC["Spot_Detail"]), Convert.ToString(dtrDXC["Spot_Call1"]), Convert.ToString(dtrDXC["Spot_Call2"]), Convert.ToDateTime(dtrDXC["Spot_Date"]), Convert.ToDouble(dtrDXC["Spot_Freq"]), " ", false, false, false) + clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(Convert.ToDateTime(dtrDXC["Spot_Date"]), "-", " ", ":", false) + STRING_THINGS.GetVb_CrLf, false, clsFilters_And_Prop.GET_DXC_SPOT_COLOUR(clsFilters_And_Prop.GET_FREQUENCY_BAND(Convert.ToDouble(dtrDXC["Spot_Freq"])), DXC_FILTER_OPTIONS.GetDxc_Spot_Colours("DXC", DXC_FILTER_OPTIONS.mDXc1, true)), "", Color.Black, USER_THINGS.GetUserWindow.chkAntiFlicker, chkBufferOverride.Checked});
							
						}
						
						intCount++;
						
						this.Invoke(new FORM_THINGS.enableupdate_RTF_text_wipe(clsFORM_THINGS.update_RTF_text_wipe), new object[]{rtfDXC, "Processing Record " + intCount.ToString()});
						System.Threading.Thread.Sleep(2);
						
					}
					
				}
				
				//Empty the rtf
				
				if (Convert.ToInt32(mAnalysis.strNoRecords) > 500)
				{
					this.Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[]{Announcetext, s.ToString(), false, Color.DarkBlue, "", Color.DarkBlue, USER_THINGS.GetUserWindow.chkAntiFlicker, chkBufferOverride.Checked});
				}
				
				this.Invoke(new FORM_THINGS.enableupdate_RTF_text_wipe(clsFORM_THINGS.update_RTF_text_wipe), new object[]{rtfDXC, ""});
				
				this.Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[]{Announcetext, STRING_THINGS.GetVb_CrLf + "++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++" + STRING_THINGS.GetVb_CrLf + "Version Information: " + clsAPP_THINGS.Version_Details() + ", Copyright PRIRARIX (Sam Sample)", true, Color.Black, "", Color.Black, USER_THINGS.GetUserWindow.chkAntiFlicker, chkBufferOverride.Checked});
				if (mAnalysis.blnAllDates)
				{
					// For an all-dates search the header omits the date range but still lists the
					// mode, the frequency clause and the callsign clause.
					this.Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[]{rtfDXC, "DXC ANALYSIS REPORT CREATED ON " + STRING_THINGS.DATE_TO_STR(DateTime.UtcNow, "dddd dd MMMM yyyy - HH:mm:ss").Replace(".", ":") + "z" + STRING_THINGS.GetVb_CrLf + intCount.ToString() + " DXC RESULTS FOR ALL DATES" + STRING_THINGS.GetVb_CrLf + "Propagation Mode:(" + mAnalysis.strProp + "), Frequency Range :" + strBandSel + STRING_THINGS.GetVb_CrLf + "Callsign:" + strDXCall + STRING_THINGS.GetVb_CrLf + STRING_THINGS.GetVb_CrLf, false, Color.Black, "", Color.Black, USER_THINGS.GetUserWindow.chkAntiFlicker, chkBufferOverride.Checked});
				}
				else if (!mAnalysis.blnAllDates)
				{
					this.Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[]{rtfDXC, "DXC ANALYSIS REPORT CREATED ON " + STRING_THINGS.DATE_TO_STR(DateTime.UtcNow, "dddd dd MMMM yyyy - HH:mm:ss").Replace(".", ":") + "z" + STRING_THINGS.GetVb_CrLf + intCount.ToString() + " DXC RESULTS FOR DATES BETWEEN: " + STRING_THINGS.DATE_TO_STR(Convert.ToDateTime(mAnalysis.strDateStart), "dddd dd MMMM yyyy") + " " + mAnalysis.strStart + " AND " + STRING_THINGS.DATE_TO_STR(Convert.ToDateTime(mAnalysis.strDateFinish), "dddd dd MMMM yyyy") + " " + mAnalysis.strFinish + STRING_THINGS.GetVb_CrLf + "Propagation Mode:(" + mAnalysis.strProp + "), Frequency Range :" + strBandSel + STRING_THINGS.GetVb_CrLf + "Callsign:" + strDXCall + STRING_THINGS.GetVb_CrLf + STRING_THINGS.GetVb_CrLf, false, Color.Black, "", Color.Black, USER_THINGS.GetUserWindow.chkAntiFlicker, chkBufferOverride.Checked});
				}
				
				dtrDXC.Close();
				dtrDXC = null;
				
				this.Invoke(new FORM_THINGS.enableupdate_MERGE_RTF(clsFORM_THINGS.update_MERGE_RTF), new object[]{rtfDXC, Announcetext});
				
				this.Invoke(new FORM_THINGS.enableupdate_DISP_RTF(clsFORM_THINGS.update_DISP_RTF), new object[]{Announcetext});
				
				
			}
			catch (Exception ex)
			{
				try
				{
					this.Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[]{rtfDXC, "Error: - frmAnalysis_ANALYSIS_DXC_THREAD(" + ex.ToString() + ")", false, Color.Red, STRING_THINGS.GetVb_CrLf, Color.Black, USER_THINGS.GetUserWindow.chkAntiFlicker, true});
				}
				catch
				{
				}
				
				clsERR.ERR_HND("frmAnalysis_ANALYSIS_DXC_THREAD(" + ex.ToString() + ")");
			}
			finally
			{
				try
				{
					this.Invoke(new FORM_THINGS.enableupdate_anal_box(clsFORM_THINGS.anal_box), new object[]{true, cmdSearch, "&Search"});
					this.Invoke(new FORM_THINGS.enableupdate_LOAD_EMPTY_SUB(MEM_MANAGE));
				}
				catch
				{
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Reads the logger database instead of the spot database, through a query that uses table
		/// aliases h, l and p. The callsign is matched on h.callsign or l.callsign. The mode is
		/// compared exactly as chosen, without the TR/RS expansion, and the skimmer and FML options
		/// are not applied. Query 1077 is the all-dates form and 1078 is the dated form.
		/// </summary>
		private void ANALYSIS_LOG_SPIDER_THREAD()
		{
			
			try
			{
				
				this.Invoke(new FORM_THINGS.enableupdate_anal_box(clsFORM_THINGS.anal_box), new object[]{false, cmdSearch, "please wait"});
				
				System.Data.DataTableReader dtrDXC = null;
				
				int i = 0;
				
				string strDXCall = null;
				string strDXSpotter = null;
				
				string strBandSel = null;
				System.Text.StringBuilder s = new System.Text.StringBuilder();
				
				
				ANALYSIS_THINGS.AnalysisWindow mAnalysis = ANALYSIS_THINGS.GetName;
				
				if (mAnalysis.strSearchCallsign.Length == 0)
				{
					strDXCall = "(h.callsign LIKE '%')";
				}
				else
				{
					
					strDXCall = "(h.callsign LIKE '" + mAnalysis.strSearchCallsign + "' or l.callsign LIKE '" + mAnalysis.strSearchCallsign + "')";
				}
				
				if (mAnalysis.strProp == "ALL")
				{
					strDXSpotter = "(p.prop_lm like '%')";
				}
				else
				{
					strDXSpotter = "(p.prop_lm = '" + mAnalysis.strProp + "')";
				}
				
				// The band clause is looked up as "ES CALCS" and only its quotes are removed, so
				// any parentheses stay in the clause.
				strBandSel = clsFilters_And_Prop.GET_FREQ_RANGE(mAnalysis.strBand, "ES CALCS").Replace("’", "'").Replace("'", "");
				
				if (mAnalysis.blnAllDates)
				{
					dtrDXC = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL("1077" + ADO_BASE.GetCon.strDatabaseType, strBandSel, strDXSpotter, strDXCall, mAnalysis.blnOrderDesc.ToString().ToUpper().Replace("TRUE", "DESC").Replace("FALSE", "ASC"), mAnalysis.strNoRecords.ToString(), "", "", "", "", ""), ADO_BASE.DataBaseType.logger);
					
				}
				else
				{
					
					dtrDXC = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL("1078" + ADO_BASE.GetCon.strDatabaseType, strBandSel, strDXSpotter, strDXCall, mAnalysis.blnOrderDesc.ToString().ToUpper().Replace("TRUE", "DESC").Replace("FALSE", "ASC"), mAnalysis.strNoRecords.ToString(), mAnalysis.strDateStart + " " + mAnalysis.strStart + ":00", mAnalysis.strDateFinish + " " + mAnalysis.strFinish + ":59", "", "", ""), ADO_BASE.DataBaseType.logger);
					
				}
				
				
				if (dtrDXC.HasRows)
				{
					while (dtrDXC.Read())
					{
						// Every row is collected whatever the record count, so the body reaches
						// Announcetext in one dark-blue write after the loop.
						s.Append(clsPROCESSED_DXC_DATA.RECREATE_SPIDER_SPOT(Convert.ToString(dtrDXC["Spot_Detail"]), Convert.ToString(dtrDXC["Spot_Call1"]), Convert.ToString(dtrDXC["Spot_Call2"]), Convert.ToDateTime(dtrDXC["Spot_Date"]), Convert.ToDouble(dtrDXC["Spot_Freq"]), true) + STRING_THINGS.GetVb_CrLf);
						
						i++;
						
						this.Invoke(new FORM_THINGS.enableupdate_RTF_text_wipe(clsFORM_THINGS.update_RTF_text_wipe), new object[]{rtfDXC, "Processing Record " + i.ToString()});
						System.Threading.Thread.Sleep(2);
						
					}
					
				}
				
				//Empty the rtf
				
				this.Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[]{Announcetext, s.ToString(), false, Color.DarkBlue, "", Color.DarkBlue, USER_THINGS.GetUserWindow.chkAntiFlicker, chkBufferOverride.Checked});
				
				this.Invoke(new FORM_THINGS.enableupdate_RTF_text_wipe(clsFORM_THINGS.update_RTF_text_wipe), new object[]{rtfDXC, ""});
				
				dtrDXC.Close();
				dtrDXC = null;
				
				
				
				this.Invoke(new FORM_THINGS.enableupdate_MERGE_RTF(clsFORM_THINGS.update_MERGE_RTF), new object[]{rtfDXC, Announcetext});
				
				this.Invoke(new FORM_THINGS.enableupdate_DISP_RTF(clsFORM_THINGS.update_DISP_RTF), new object[]{Announcetext});
				
				
			}
			catch (Exception ex)
			{
				try
				{
					this.Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[]{rtfDXC, "Error: - frmAnalysis_ANALYSIS_SPIDER_THREAD(" + ex.ToString() + ")", false, Color.Red, STRING_THINGS.GetVb_CrLf, Color.Black, USER_THINGS.GetUserWindow.chkAntiFlicker, true});
				}
				catch
				{
				}
				
				clsERR.ERR_HND("ANALYSIS_DXC_SPIDER_THREAD(" + ex.ToString() + ")");
			}
			finally
			{
				try
				{
					this.Invoke(new FORM_THINGS.enableupdate_anal_box(clsFORM_THINGS.anal_box), new object[]{true, cmdSearch, "&Search"});
					this.Invoke(new FORM_THINGS.enableupdate_LOAD_EMPTY_SUB(MEM_MANAGE));
				}
				catch
				{
				}
				
			}
			
		}
		
		/// <summary>
		/// Runs the same spot query as the DXC listing, but rebuilds each row with
		/// RECREATE_SPIDER_SPOT. All rows are collected and written once, with no header or footer.
		/// </summary>
		private void ANALYSIS_DXC_SPIDER_THREAD()
		{
			
			try
			{
				
				this.Invoke(new FORM_THINGS.enableupdate_anal_box(clsFORM_THINGS.anal_box), new object[]{false, cmdSearch, "please wait"});
				
				System.Data.DataTableReader dtrDXC = null;
				
				int i = 0;
				
				string strDXCall = null;
				string strDXSpotter = null;
				
				string strBandSel = null;
				
				System.Text.StringBuilder s = new System.Text.StringBuilder();
				
				ANALYSIS_THINGS.AnalysisWindow mAnalysis = ANALYSIS_THINGS.GetName;
				
				if (mAnalysis.strSearchCallsign.Length == 0)
				{
					strDXCall = "Spot_Call1 LIKE '%'";
				}
				else
				{
					strDXCall = "(Spot_Call1 LIKE '" + mAnalysis.strSearchCallsign + "' or Spot_Call2 LIKE '" + mAnalysis.strSearchCallsign + "')";
				}
				
				if (mAnalysis.strProp == "ALL")
				{
					strDXSpotter = "Spot_Mode like '%'";
				}
				else
				{
					strDXSpotter = "Spot_Mode = '" + mAnalysis.strProp.Replace("TR", "TROPO").Replace("RS", "RAIN") + "'";
				}
				
				strBandSel = clsFilters_And_Prop.GET_FREQ_RANGE(mAnalysis.strBand, "DXC").Replace("(", "").Replace(")", "").Trim().Replace("’", "'").Replace("'", "");
				
				if (mAnalysis.blnIgnoreSkimmer)
				{
					strBandSel += " AND Spot_detail not like '%#S#%' ";
				}
				if (mAnalysis.blnIgnoreFML)
				{
					strBandSel += " AND Spot_call1 not like 'FML1/%' ";
				}
				
				if (blnModQuery)
				{
					intQueryNumber = 501;
				}
				else
				{
					intQueryNumber = 25;
					
				}
				
				if (mAnalysis.blnAllDates)
				{
					// Query key and argument order match the other spot workers: base 25 or 501
					// for all dates, and the next number up with the date bounds appended.
					dtrDXC = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL(intQueryNumber.ToString() + ADO_BASE.GetCon.strDatabaseType, strBandSel, strDXSpotter, strDXCall, mAnalysis.blnOrderDesc.ToString().ToUpper().Replace("TRUE", "DESC").Replace("FALSE", "ASC"), mAnalysis.strNoRecords.ToString(), "", "", "", "", ""), ADO_BASE.DataBaseType.spots);
				}
				else
				{
					
					dtrDXC = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL((intQueryNumber + 1).ToString() + ADO_BASE.GetCon.strDatabaseType, strBandSel, strDXSpotter, strDXCall, mAnalysis.blnOrderDesc.ToString().ToUpper().Replace("TRUE", "DESC").Replace("FALSE", "ASC"), mAnalysis.strNoRecords.ToString(), mAnalysis.strDateStart + " " + mAnalysis.strStart + ":00", mAnalysis.strDateFinish + " " + mAnalysis.strFinish + ":59", "", "", ""), ADO_BASE.DataBaseType.spots);
					
				}
				
				
				
				if (dtrDXC.HasRows)
				{
					while (dtrDXC.Read())
					{
						s.Append(clsPROCESSED_DXC_DATA.RECREATE_SPIDER_SPOT(Convert.ToString(dtrDXC["Spot_Detail"]), Convert.ToString(dtrDXC["Spot_Call1"]), Convert.ToString(dtrDXC["Spot_Call2"]), Convert.ToDateTime(dtrDXC["Spot_Date"]), Convert.ToDouble(dtrDXC["Spot_Freq"]), true) + STRING_THINGS.GetVb_CrLf);
						i++;
						
						this.Invoke(new FORM_THINGS.enableupdate_RTF_text_wipe(clsFORM_THINGS.update_RTF_text_wipe), new object[]{rtfDXC, "Processing Record " + i.ToString()});
						System.Threading.Thread.Sleep(2);
						
					}
					
				}
				
				//Empty the rtf
				
				this.Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[]{Announcetext, s.ToString(), false, Color.DarkBlue, "", Color.DarkBlue, USER_THINGS.GetUserWindow.chkAntiFlicker, chkBufferOverride.Checked});
				
				this.Invoke(new FORM_THINGS.enableupdate_RTF_text_wipe(clsFORM_THINGS.update_RTF_text_wipe), new object[]{rtfDXC, ""});
				
				dtrDXC.Close();
				dtrDXC = null;
				
				
				
				this.Invoke(new FORM_THINGS.enableupdate_MERGE_RTF(clsFORM_THINGS.update_MERGE_RTF), new object[]{rtfDXC, Announcetext});
				
				this.Invoke(new FORM_THINGS.enableupdate_DISP_RTF(clsFORM_THINGS.update_DISP_RTF), new object[]{Announcetext});
				
				
			}
			catch (Exception ex)
			{
				try
				{
					this.Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[]{rtfDXC, "Error: - frmAnalysis_ANALYSIS_SPIDER_THREAD(" + ex.ToString() + ")", false, Color.Red, STRING_THINGS.GetVb_CrLf, Color.Black, USER_THINGS.GetUserWindow.chkAntiFlicker, true});
				}
				catch
				{
				}
				
				clsERR.ERR_HND("ANALYSIS_DXC_SPIDER_THREAD(" + ex.ToString() + ")");
			}
			finally
			{
				try
				{
					this.Invoke(new FORM_THINGS.enableupdate_anal_box(clsFORM_THINGS.anal_box), new object[]{true, cmdSearch, "&Search"});
					this.Invoke(new FORM_THINGS.enableupdate_LOAD_EMPTY_SUB(MEM_MANAGE));
				}
				catch
				{
				}
				
			}
			
		}
		
		
		
		/// <summary>
		/// Produces comma-separated rows with spotter, spotter locator, DX, DX locator, frequency,
		/// mode, info, date-time and QRB. QRB is computed from the two locators with
		/// CALCULATE_QRB_FROM_LOCS. The column header replaces the progress text in rtfDXC, and the
		/// rows are merged in after it from Announcetext.
		/// </summary>
		private void ANALYSIS_DXC_CSV_THREAD()
		{
			
			try
			{
				
				this.Invoke(new FORM_THINGS.enableupdate_anal_box(clsFORM_THINGS.anal_box), new object[]{false, cmdSearch, "please wait"});
				
				System.Data.DataTableReader dtrDXC = null;
				
				int i = 0;
				
				string strDXCall = null;
				string strDXSpotter = null;
				string strTemp = null;
				string strBandSel = null;
				SPOT_ELEMENT_LOOKUPS clsSPOT_ELEMENT_LOOKUPS = new SPOT_ELEMENT_LOOKUPS();
				USER_THINGS.User_Details gMyDetails = USER_THINGS.GetUserDetail;
				System.Text.StringBuilder s = new System.Text.StringBuilder();
				
				ANALYSIS_THINGS.AnalysisWindow mAnalysis = ANALYSIS_THINGS.GetName;
				
				if (mAnalysis.strSearchCallsign.Length == 0)
				{
					strDXCall = "Spot_Call1 LIKE '%'";
				}
				else
				{
					strDXCall = "(Spot_Call1 LIKE '" + mAnalysis.strSearchCallsign + "' or Spot_Call2 LIKE '" + mAnalysis.strSearchCallsign + "')";
				}
				
				if (mAnalysis.strProp == "ALL")
				{
					strDXSpotter = "Spot_Mode like '%'";
				}
				else
				{
					strDXSpotter = "Spot_Mode = '" + mAnalysis.strProp.Replace("TR", "TROPO").Replace("RS", "RAIN") + "'";
				}
				
				// " CSV" is removed from the search type, so the band lookup receives "DXC".
				strBandSel = clsFilters_And_Prop.GET_FREQ_RANGE(mAnalysis.strBand, mAnalysis.strSearchType.Replace(" CSV", "")).Replace("(", "").Replace(")", "").Trim().Replace("’", "'").Replace("'", "");
				
				
				if (mAnalysis.blnIgnoreSkimmer)
				{
					strBandSel += " AND Spot_detail not like '%#S#%' ";
				}
				if (mAnalysis.blnIgnoreFML)
				{
					strBandSel += " AND Spot_call1 not like 'FML1/%' ";
				}
				
				if (blnModQuery)
				{
					intQueryNumber = 501;
				}
				else
				{
					intQueryNumber = 25;
					
				}
				
				if (mAnalysis.blnAllDates)
				{
					dtrDXC = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL(intQueryNumber.ToString() + ADO_BASE.GetCon.strDatabaseType, strBandSel, strDXSpotter, strDXCall, mAnalysis.blnOrderDesc.ToString().ToUpper().Replace("TRUE", "DESC").Replace("FALSE", "ASC"), mAnalysis.strNoRecords.ToString(), "", "", "", "", ""), ADO_BASE.DataBaseType.spots);
				}
				else
				{
					
					dtrDXC = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL((intQueryNumber + 1).ToString() + ADO_BASE.GetCon.strDatabaseType, strBandSel, strDXSpotter, strDXCall, mAnalysis.blnOrderDesc.ToString().ToUpper().Replace("TRUE", "DESC").Replace("FALSE", "ASC"), mAnalysis.strNoRecords.ToString(), mAnalysis.strDateStart + " " + mAnalysis.strStart + ":00", mAnalysis.strDateFinish + " " + mAnalysis.strFinish + ":59", "", "", ""), ADO_BASE.DataBaseType.spots);
					
				}
				
				
				if (dtrDXC.HasRows)
				{
					while (dtrDXC.Read())
					{
						// Each row begins with CRLF instead of ending with one, so the first row
						// follows the header line directly and the text does not end with a blank
						// line.
						strTemp = STRING_THINGS.GetVb_CrLf + Convert.ToString(dtrDXC["Spot_Call1"]);
						strTemp = strTemp + "," + Convert.ToString(dtrDXC["Spot_Loc1"]);
						strTemp = strTemp + "," + Convert.ToString(dtrDXC["Spot_Call2"]);
						strTemp = strTemp + "," + Convert.ToString(dtrDXC["Spot_Loc2"]);
						// The frequency is formatted in the current culture, and any "," decimal
						// separator becomes ".". For example, 144,3 becomes 144.3 and does not
						// split into two CSV fields.
						strTemp = strTemp + "," + Convert.ToDouble(dtrDXC["Spot_Freq"]).ToString().Replace(",", ".");
						strTemp = strTemp + "," + Convert.ToString(dtrDXC["Spot_Mode"]);
						// Commas in the spot detail become ";" before GET_INFO_FROM_SPOT extracts
						// the info text, keeping every row at nine fields.
						strTemp = strTemp + "," + clsSPOT_ELEMENT_LOOKUPS.GET_INFO_FROM_SPOT(Convert.ToString(dtrDXC["Spot_Detail"]).Replace(",", ";").Trim());
						strTemp = strTemp + "," + clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(Convert.ToDateTime(dtrDXC["Spot_Date"]), "-", " ", ":", true);
						// The distance is rounded to two decimal places and gets the same "," to
						// "." change as the frequency.
						strTemp = strTemp + "," + Math.Round(clsMUF_CALCS.CALCULATE_QRB_FROM_LOCS(Convert.ToString(dtrDXC["Spot_Loc1"]), Convert.ToString(dtrDXC["Spot_Loc2"])), 2).ToString().Replace(",", ".");
						
						s.Append(strTemp);
						
						i++;
						
						this.Invoke(new FORM_THINGS.enableupdate_RTF_text_wipe(clsFORM_THINGS.update_RTF_text_wipe), new object[]{rtfDXC, "Processing Record " + i.ToString()});
						// This worker sleeps 1 ms per row, half the delay of the other workers.
						System.Threading.Thread.Sleep(1);
						
					}
					
				}
				
				//Empty the rtf
				this.Invoke(new FORM_THINGS.enableupdate_RTF_text_wipe(clsFORM_THINGS.update_RTF_text_wipe), new object[]{rtfDXC, "Spotter,Spotter Loc, DX, DX Loc,Freq,Prop Mode, Info, Date time, QRB"});
				
				this.Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[]{Announcetext, s.ToString(), false, Color.Black, "", Color.Black, USER_THINGS.GetUserWindow.chkAntiFlicker, chkBufferOverride.Checked});
				
				dtrDXC.Close();
				dtrDXC = null;
				
				this.Invoke(new FORM_THINGS.enableupdate_MERGE_RTF(clsFORM_THINGS.update_MERGE_RTF), new object[]{rtfDXC, Announcetext});
				// Merge and display finish the CSV report. Saving it through the context menu with
				// a .csv name writes it as plain text.
				this.Invoke(new FORM_THINGS.enableupdate_DISP_RTF(clsFORM_THINGS.update_DISP_RTF), new object[]{Announcetext});
				
				
			}
			catch (Exception ex)
			{
				try
				{
					this.Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[]{rtfDXC, "Error: - frmAnalysis_ANALYSIS_DXC_CSV_THREAD(" + ex.ToString() + ")", false, Color.Red, STRING_THINGS.GetVb_CrLf, Color.Black, USER_THINGS.GetUserWindow.chkAntiFlicker, true});
				}
				catch
				{
				}
				
				clsERR.ERR_HND("frmAnalysis_ANALYSIS_DXC_CSV_THREAD(" + ex.ToString() + ")");
			}
			finally
			{
				try
				{
					this.Invoke(new FORM_THINGS.enableupdate_anal_box(clsFORM_THINGS.anal_box), new object[]{true, cmdSearch, "&Search"});
					this.Invoke(new FORM_THINGS.enableupdate_LOAD_EMPTY_SUB(MEM_MANAGE));
				}
				catch
				{
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Exports the matching spots as ADIF text. The header field is ADIF_VER with length 4 and
		/// value 1.00, closed by &lt;EOH&gt;, followed by one record per row from
		/// RECREATE_ADI_SPOT. All rows are collected and written once.
		/// </summary>
		private void ANALYSIS_DXC_ADIF_THREAD()
		{
			
			try
			{
				this.Invoke(new FORM_THINGS.enableupdate_anal_box(clsFORM_THINGS.anal_box), new object[]{false, cmdSearch, "please wait"});
				
				System.Data.DataTableReader dtrDXC = null;
				
				int i = 0;
				
				string strDXCall = null;
				string strDXSpotter = null;
				
				string strBandSel = null;
				System.Text.StringBuilder s = new System.Text.StringBuilder();
				
				
				ANALYSIS_THINGS.AnalysisWindow mAnalysis = ANALYSIS_THINGS.GetName;
				
				if (mAnalysis.strSearchCallsign.Length == 0)
				{
					strDXCall = "Spot_Call1 LIKE '%'";
				}
				else
				{
					strDXCall = "(Spot_Call1 LIKE '" + mAnalysis.strSearchCallsign + "' or Spot_Call2 LIKE '" + mAnalysis.strSearchCallsign + "')";
				}
				
				if (mAnalysis.strProp == "ALL")
				{
					strDXSpotter = "Spot_Mode like '%'";
				}
				else
				{
					strDXSpotter = "Spot_Mode = '" + mAnalysis.strProp.Replace("TR", "TROPO").Replace("RS", "RAIN") + "'";
				}
				
				strBandSel = clsFilters_And_Prop.GET_FREQ_RANGE(mAnalysis.strBand, "DXC").Replace("(", "").Replace(")", "").Trim().Replace("’", "'").Replace("'", "");
				
				if (mAnalysis.blnIgnoreSkimmer)
				{
					strBandSel += " AND Spot_detail not like '%#S#%' ";
				}
				if (mAnalysis.blnIgnoreFML)
				{
					strBandSel += " AND Spot_call1 not like 'FML1/%' ";
				}
				
				if (blnModQuery)
				{
					intQueryNumber = 501;
				}
				else
				{
					intQueryNumber = 25;
					
				}
				
				if (mAnalysis.blnAllDates)
				{
					dtrDXC = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL(intQueryNumber.ToString() + ADO_BASE.GetCon.strDatabaseType, strBandSel, strDXSpotter, strDXCall, mAnalysis.blnOrderDesc.ToString().ToUpper().Replace("TRUE", "DESC").Replace("FALSE", "ASC"), mAnalysis.strNoRecords.ToString(), "", "", "", "", ""), ADO_BASE.DataBaseType.spots);
				}
				else
				{
					
					dtrDXC = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL((intQueryNumber + 1).ToString() + ADO_BASE.GetCon.strDatabaseType, strBandSel, strDXSpotter, strDXCall, mAnalysis.blnOrderDesc.ToString().ToUpper().Replace("TRUE", "DESC").Replace("FALSE", "ASC"), mAnalysis.strNoRecords.ToString(), mAnalysis.strDateStart + " " + mAnalysis.strStart + ":00", mAnalysis.strDateFinish + " " + mAnalysis.strFinish + ":59", "", "", ""), ADO_BASE.DataBaseType.spots);
					
				}
				
				// The header is added before the rows are read, so even an empty result gives a
				// text that holds only the ADIF header.
				s.Append("<ADIF_VER:4>1.00<EOH>" + STRING_THINGS.GetVb_CrLf);
				
				if (dtrDXC.HasRows)
				{
					
					while (dtrDXC.Read())
					{
						// IndexOf finds the search text anywhere inside Spot_Call2, not only as
						// the whole call. When a call is found there, the second call and locator
						// are passed first, putting the searched station in the leading position.
						if (mAnalysis.strSearchCallsign.Length > 0 && Convert.ToString(dtrDXC["Spot_Call2"]).IndexOf(mAnalysis.strSearchCallsign) > -1)
						{
							
							//swap them in this instance if the searched callsign exists as Spot_Call2
							
							s.Append(clsPROCESSED_DXC_DATA.RECREATE_ADI_SPOT(Convert.ToString(dtrDXC["Spot_Call2"]), Convert.ToString(dtrDXC["Spot_Call1"]), Convert.ToString(dtrDXC["Spot_Loc2"]), Convert.ToString(dtrDXC["Spot_Loc1"]), Convert.ToDateTime(dtrDXC["Spot_Date"]), Convert.ToDouble(dtrDXC["Spot_Freq"]), Convert.ToString(dtrDXC["Spot_Mode"]), STRING_THINGS.GetVb_CrLf));
							
						}
						else
						{
							s.Append(clsPROCESSED_DXC_DATA.RECREATE_ADI_SPOT(Convert.ToString(dtrDXC["Spot_Call1"]), Convert.ToString(dtrDXC["Spot_Call2"]), Convert.ToString(dtrDXC["Spot_Loc1"]), Convert.ToString(dtrDXC["Spot_Loc2"]), Convert.ToDateTime(dtrDXC["Spot_Date"]), Convert.ToDouble(dtrDXC["Spot_Freq"]), Convert.ToString(dtrDXC["Spot_Mode"]), STRING_THINGS.GetVb_CrLf));
						}
						
						i++;
						
						this.Invoke(new FORM_THINGS.enableupdate_RTF_text_wipe(clsFORM_THINGS.update_RTF_text_wipe), new object[]{rtfDXC, "Processing Record " + i.ToString()});
						System.Threading.Thread.Sleep(2);
						
					}
					
				}
				
				//Empty the rtf
				
				this.Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[]{Announcetext, s.ToString(), false, Color.DarkBlue, "", Color.DarkBlue, USER_THINGS.GetUserWindow.chkAntiFlicker, chkBufferOverride.Checked});
				
				this.Invoke(new FORM_THINGS.enableupdate_RTF_text_wipe(clsFORM_THINGS.update_RTF_text_wipe), new object[]{rtfDXC, ""});
				
				dtrDXC.Close();
				dtrDXC = null;
				
				
				this.Invoke(new FORM_THINGS.enableupdate_MERGE_RTF(clsFORM_THINGS.update_MERGE_RTF), new object[]{rtfDXC, Announcetext});
				
				this.Invoke(new FORM_THINGS.enableupdate_DISP_RTF(clsFORM_THINGS.update_DISP_RTF), new object[]{Announcetext});
				
				
			}
			catch (Exception ex)
			{
				try
				{
					this.Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[]{rtfDXC, "Error: - frmAnalysis_ANALYSIS_ADIF_THREAD(" + ex.ToString() + ")", false, Color.Red, STRING_THINGS.GetVb_CrLf, Color.Black, USER_THINGS.GetUserWindow.chkAntiFlicker, true});
				}
				catch
				{
				}
				
				clsERR.ERR_HND("ANALYSIS_DXC_SPIDER_THREAD(" + ex.ToString() + ")");
			}
			finally
			{
				try
				{
					this.Invoke(new FORM_THINGS.enableupdate_anal_box(clsFORM_THINGS.anal_box), new object[]{true, cmdSearch, "&Search"});
					this.Invoke(new FORM_THINGS.enableupdate_LOAD_EMPTY_SUB(MEM_MANAGE));
				}
				catch
				{
				}
				
				
			}
			
		}
		
		/// <summary>
		/// Lists the four-character squares from both ends of each matching spot, one per line; for
		/// example, "IO91WM" gives "IO91". Filters are built as in the other spot workers. Queries
		/// 62 and 63 get "or" as an extra argument, where LOC PAIRS passes "and".
		/// </summary>
		private void ANALYSIS_DXC_SQUARES_THREAD()
		{
			
			try
			{
				
				this.Invoke(new FORM_THINGS.enableupdate_anal_box(clsFORM_THINGS.anal_box), new object[]{false, cmdSearch, "please wait"});
				
				System.Data.DataTableReader dtrDXC = null;
				
				int i = 0;
				
				string strDXCall = null;
				string strDXSpotter = null;
				
				string strBandSel = null;
				System.Text.StringBuilder s = new System.Text.StringBuilder();
				
				
				ANALYSIS_THINGS.AnalysisWindow mAnalysis = ANALYSIS_THINGS.GetName;
				
				int j = 0;
				if (mAnalysis.strSearchCallsign.Length == 0)
				{
					strDXCall = "Spot_Call1 LIKE '%'";
				}
				else
				{
					strDXCall = "(Spot_Call1 LIKE '" + mAnalysis.strSearchCallsign + "' or Spot_Call2 LIKE '" + mAnalysis.strSearchCallsign + "')";
				}
				
				// One LIKE covers every choice. "ALL" becomes "%", and "TR" and "RS" are expanded
				// as in the other workers.
				strDXSpotter = "Spot_Mode LIKE '" + mAnalysis.strProp.Replace("TR", "TROPO").Replace("RS", "RAIN").Replace("ALL", "%") + "'";
				
				// Unlike LOC PAIRS, this worker keeps the parentheses in the band clause and
				// removes only the quotes.
				strBandSel = clsFilters_And_Prop.GET_FREQ_RANGE(mAnalysis.strBand, "DXC").Trim().Replace("’", "'").Replace("'", "");
				
				if (mAnalysis.blnIgnoreSkimmer)
				{
					strBandSel += " AND Spot_detail not like '%#S#%' ";
				}
				if (mAnalysis.blnIgnoreFML)
				{
					strBandSel += " AND Spot_call1 not like 'FML1/%' ";
				}
				
				
				if (mAnalysis.blnAllDates)
				{
					// The argument order differs from the spot listings: callsign clause, mode
					// clause, band clause, ASC or DESC, record count, date bounds, and then "or".
					dtrDXC = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL("62" + ADO_BASE.GetCon.strDatabaseType, strDXCall, strDXSpotter, strBandSel, mAnalysis.blnOrderDesc.ToString().ToUpper().Replace("TRUE", "DESC").Replace("FALSE", "ASC"), mAnalysis.strNoRecords.ToString(), "", "", "or", "", ""), ADO_BASE.DataBaseType.spots);
					
				}
				else
				{
					
					dtrDXC = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL("63" + ADO_BASE.GetCon.strDatabaseType, strDXCall, strDXSpotter, strBandSel, mAnalysis.blnOrderDesc.ToString().ToUpper().Replace("TRUE", "DESC").Replace("FALSE", "ASC"), mAnalysis.strNoRecords.ToString(), mAnalysis.strDateStart + " " + mAnalysis.strStart + ":00", mAnalysis.strDateFinish + " " + mAnalysis.strFinish + ":59", "or", "", ""), ADO_BASE.DataBaseType.spots);
					
				}
				
				
				
				if (dtrDXC.HasRows)
				{
					while (dtrDXC.Read())
					{
						// j counts the squares this row adds: 0, 1 or 2. Locators of three
						// characters or fewer are skipped, so the progress count i counts squares,
						// not rows. Ten rows with both locators show 20.
						j = 0;
						if (Convert.ToString(dtrDXC["Spot_loc1"]).Length > 3)
						{
							s.Append(Convert.ToString(dtrDXC["Spot_loc1"]).Substring(0, 4) + STRING_THINGS.GetVb_CrLf);
							j++;
						}
						if (Convert.ToString(dtrDXC["Spot_loc2"]).Length > 3)
						{
							s.Append(Convert.ToString(dtrDXC["Spot_loc2"]).Substring(0, 4) + STRING_THINGS.GetVb_CrLf);
							j++;
						}
						
						i = i + j;
						
						this.Invoke(new FORM_THINGS.enableupdate_RTF_text_wipe(clsFORM_THINGS.update_RTF_text_wipe), new object[]{rtfDXC, "Processing Record " + i.ToString()});
						System.Threading.Thread.Sleep(2);
						
					}
					
				}
				
				//Empty the rtf
				
				this.Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[]{Announcetext, s.ToString(), false, Color.DarkBlue, "", Color.DarkBlue, USER_THINGS.GetUserWindow.chkAntiFlicker, chkBufferOverride.Checked});
				
				this.Invoke(new FORM_THINGS.enableupdate_RTF_text_wipe(clsFORM_THINGS.update_RTF_text_wipe), new object[]{rtfDXC, ""});
				
				dtrDXC.Close();
				dtrDXC = null;
				
				
				
				this.Invoke(new FORM_THINGS.enableupdate_MERGE_RTF(clsFORM_THINGS.update_MERGE_RTF), new object[]{rtfDXC, Announcetext});
				
				this.Invoke(new FORM_THINGS.enableupdate_DISP_RTF(clsFORM_THINGS.update_DISP_RTF), new object[]{Announcetext});
				
				
			}
			catch (Exception ex)
			{
				try
				{
					this.Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[]{rtfDXC, "Error: - frmAnalysis_ANALYSIS_DXC_SQUARES_THREAD(" + ex.ToString() + ")", false, Color.Red, STRING_THINGS.GetVb_CrLf, Color.Black, USER_THINGS.GetUserWindow.chkAntiFlicker, true});
				}
				catch
				{
				}
				
				clsERR.ERR_HND("ANALYSIS_DXC_SQUARES_THREAD(" + ex.ToString() + ")");
			}
			finally
			{
				try
				{
					this.Invoke(new FORM_THINGS.enableupdate_anal_box(clsFORM_THINGS.anal_box), new object[]{true, cmdSearch, "&Search"});
					this.Invoke(new FORM_THINGS.enableupdate_LOAD_EMPTY_SUB(MEM_MANAGE));
				}
				catch
				{
				}
				
			}
			
		}
		
		/// <summary>
		/// Lists each matching spot's two full locators as "loc1,loc2", one pair per line. The
		/// filters are the same as SQUARES, except that the band clause has its parentheses removed
		/// and the query gets "and".
		/// </summary>
		private void ANALYSIS_DXC_LOC_PAIRS_THREAD()
		{
			
			try
			{
				
				this.Invoke(new FORM_THINGS.enableupdate_anal_box(clsFORM_THINGS.anal_box), new object[]{false, cmdSearch, "please wait"});
				
				System.Data.DataTableReader dtrDXC = null;
				
				int i = 0;
				
				string strDXCall = null;
				string strDXSpotter = null;
				
				string strBandSel = null;
				System.Text.StringBuilder s = new System.Text.StringBuilder();
				
				
				ANALYSIS_THINGS.AnalysisWindow mAnalysis = ANALYSIS_THINGS.GetName;
				
				if (mAnalysis.strSearchCallsign.Length == 0)
				{
					strDXCall = "Spot_Call1 LIKE '%'";
				}
				else
				{
					strDXCall = "(Spot_Call1 LIKE '" + mAnalysis.strSearchCallsign + "' or Spot_Call2 LIKE '" + mAnalysis.strSearchCallsign + "')";
				}
				
				strDXSpotter = "Spot_Mode LIKE '" + mAnalysis.strProp.Replace("TR", "TROPO").Replace("RS", "RAIN").Replace("ALL", "%") + "'";
				
				strBandSel = clsFilters_And_Prop.GET_FREQ_RANGE(mAnalysis.strBand, "DXC").Replace("(", "").Replace(")", "").Trim().Replace("’", "'").Replace("'", "");
				
				if (mAnalysis.blnIgnoreSkimmer)
				{
					strBandSel += " AND Spot_detail not like '%#S#%' ";
				}
				if (mAnalysis.blnIgnoreFML)
				{
					strBandSel += " AND Spot_call1 not like 'FML1/%' ";
				}
				
				if (mAnalysis.blnAllDates)
				{
					dtrDXC = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL("62" + ADO_BASE.GetCon.strDatabaseType, strDXCall, strDXSpotter, strBandSel, mAnalysis.blnOrderDesc.ToString().ToUpper().Replace("TRUE", "DESC").Replace("FALSE", "ASC"), mAnalysis.strNoRecords.ToString(), "", "", "and", "", ""), ADO_BASE.DataBaseType.spots);
					
				}
				else
				{
					
					dtrDXC = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL("63" + ADO_BASE.GetCon.strDatabaseType, strDXCall, strDXSpotter, strBandSel, mAnalysis.blnOrderDesc.ToString().ToUpper().Replace("TRUE", "DESC").Replace("FALSE", "ASC"), mAnalysis.strNoRecords.ToString(), mAnalysis.strDateStart + " " + mAnalysis.strStart + ":00", mAnalysis.strDateFinish + " " + mAnalysis.strFinish + ":59", "and", "", ""), ADO_BASE.DataBaseType.spots);
					
				}
				
				
				
				if (dtrDXC.HasRows)
				{
					while (dtrDXC.Read())
					{
						
						// No length check is made here, so an empty locator shows up as an empty
						// field beside the comma.
						s.Append(Convert.ToString(dtrDXC["Spot_loc1"]) + "," + Convert.ToString(dtrDXC["Spot_loc2"]) + STRING_THINGS.GetVb_CrLf);
						
						i++;
						
						this.Invoke(new FORM_THINGS.enableupdate_RTF_text_wipe(clsFORM_THINGS.update_RTF_text_wipe), new object[]{rtfDXC, "Processing Record " + i.ToString()});
						System.Threading.Thread.Sleep(2);
						
					}
					
				}
				
				//Empty the rtf
				
				this.Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[]{Announcetext, s.ToString(), false, Color.DarkBlue, "", Color.DarkBlue, USER_THINGS.GetUserWindow.chkAntiFlicker, chkBufferOverride.Checked});
				
				this.Invoke(new FORM_THINGS.enableupdate_RTF_text_wipe(clsFORM_THINGS.update_RTF_text_wipe), new object[]{rtfDXC, ""});
				
				dtrDXC.Close();
				dtrDXC = null;
				
				
				
				this.Invoke(new FORM_THINGS.enableupdate_MERGE_RTF(clsFORM_THINGS.update_MERGE_RTF), new object[]{rtfDXC, Announcetext});
				
				this.Invoke(new FORM_THINGS.enableupdate_DISP_RTF(clsFORM_THINGS.update_DISP_RTF), new object[]{Announcetext});
				
				
			}
			catch (Exception ex)
			{
				try
				{
					this.Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[]{rtfDXC, "Error: - frmAnalysis_ANALYSIS_DXC_LOC_PAIRS_THREAD(" + ex.ToString() + ")", false, Color.Red, STRING_THINGS.GetVb_CrLf, Color.Black, USER_THINGS.GetUserWindow.chkAntiFlicker, true});
				}
				catch
				{
				}
				
				clsERR.ERR_HND("ANALYSIS_DXC_LOC_PAIRS_THREAD(" + ex.ToString() + ")");
			}
			finally
			{
				try
				{
					this.Invoke(new FORM_THINGS.enableupdate_anal_box(clsFORM_THINGS.anal_box), new object[]{true, cmdSearch, "&Search"});
				
					this.Invoke(new FORM_THINGS.enableupdate_LOAD_EMPTY_SUB(MEM_MANAGE));
				}
				catch
				{
				}
			}
			
		}
		
		
		
		
		/// <summary>
		/// Lists WCY/WWV bulletins from queries 23 and 24, which take only the record count, the
		/// order and, when dated, the date bounds. Rows are collected, and the whole report, header
		/// first, is written straight into rtfDXC. Announcetext is not used and no merge follows.
		/// </summary>
		private void ANALYSIS_WWV_WCY_THREAD()
		{
			
			try
			{
				
				this.Invoke(new FORM_THINGS.enableupdate_anal_box(clsFORM_THINGS.anal_box), new object[]{false, cmdSearch, "please wait"});
				
				System.Data.DataTableReader dtrDXC = null;
				
				System.Text.StringBuilder s = new System.Text.StringBuilder();
				int i = 0;
				
				ANALYSIS_THINGS.AnalysisWindow mAnalysis = ANALYSIS_THINGS.GetName;
				
				if (mAnalysis.blnAllDates)
				{
					
					dtrDXC = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL("23" + ADO_BASE.GetCon.strDatabaseType, mAnalysis.strNoRecords, mAnalysis.blnOrderDesc.ToString().ToUpper().Replace("TRUE", "DESC").Replace("FALSE", "ASC"), "", "", "", "", "", "", "", ""), ADO_BASE.DataBaseType.spots);
					
				}
				else
				{
					
					dtrDXC = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL("24" + ADO_BASE.GetCon.strDatabaseType, mAnalysis.strNoRecords, mAnalysis.blnOrderDesc.ToString().ToUpper().Replace("TRUE", "DESC").Replace("FALSE", "ASC"), mAnalysis.strDateStart + " " + mAnalysis.strStart + ":00", mAnalysis.strDateFinish + " " + mAnalysis.strFinish + ":59", "", "", "", "", "", ""), ADO_BASE.DataBaseType.spots);
					
				}
				
				
				if (dtrDXC.HasRows)
				{
					while (dtrDXC.Read())
					{
						// Each line has the form "(HH:mm) text [full timestamp]". The "."
						// replacement turns a culture's "." time separator, which .NET uses for
						// ":" in format strings, back into ":".
						s.Append("(" + STRING_THINGS.DATE_TO_STR(Convert.ToDateTime(dtrDXC["ann_date"]), "HH:mm").Replace(".", ":") + ") " + Convert.ToString(dtrDXC["ann_text"]) + " [" + clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(Convert.ToDateTime(dtrDXC["ann_Date"]), "-", " ", ":", false) + "]" + STRING_THINGS.GetVb_CrLf);
						
						i++;
						
						this.Invoke(new FORM_THINGS.enableupdate_RTF_text_wipe(clsFORM_THINGS.update_RTF_text_wipe), new object[]{rtfDXC, "Processing Record " + i.ToString()});
						System.Threading.Thread.Sleep(2);
						
					}
					
				}
				
				//Empty the rtf
				this.Invoke(new FORM_THINGS.enableupdate_RTF_text_wipe(clsFORM_THINGS.update_RTF_text_wipe), new object[]{rtfDXC, ""});
				
				// The version footer is added to the end of the body, because this report does not
				// pass through Announcetext.
				s.Append(STRING_THINGS.GetVb_CrLf + "++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++" + STRING_THINGS.GetVb_CrLf + "Version Information: " + clsAPP_THINGS.Version_Details() + ", Copyright PRIRARIX (Sam Sample)");
				
				if (mAnalysis.blnAllDates)
				{
					this.Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[]{rtfDXC, "WCY/WWV ANALYSIS REPORT CREATED ON " + STRING_THINGS.DATE_TO_STR(DateTime.UtcNow, "dddd dd MMMM yyyy - HH:mm:ss").Replace(".", ":") + "z" + STRING_THINGS.GetVb_CrLf + i.ToString() + " WCY/WWV RESULTS FOR ALL DATES" + STRING_THINGS.GetVb_CrLf + STRING_THINGS.GetVb_CrLf + s.ToString(), false, Color.Black, "", Color.Black, USER_THINGS.GetUserWindow.chkAntiFlicker, chkBufferOverride.Checked});
				}
				else if (!mAnalysis.blnAllDates)
				{
					this.Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[]{rtfDXC, "WCY/WWV ANALYSIS REPORT CREATED ON " + STRING_THINGS.DATE_TO_STR(DateTime.UtcNow, "dddd dd MMMM yyyy - HH:mm:ss").Replace(".", ":") + "z" + STRING_THINGS.GetVb_CrLf + i.ToString() + " WCY/WWV RESULTS FOR DATES BETWEEN: " + STRING_THINGS.DATE_TO_STR(Convert.ToDateTime(mAnalysis.strDateStart), "dddd dd MMMM yyyy") + " " + mAnalysis.strStart + " AND " + STRING_THINGS.DATE_TO_STR(Convert.ToDateTime(mAnalysis.strDateFinish), "dddd dd MMMM yyyy") + " " + mAnalysis.strFinish + STRING_THINGS.GetVb_CrLf + STRING_THINGS.GetVb_CrLf + s.ToString(), false, Color.Black, "", Color.Black, USER_THINGS.GetUserWindow.chkAntiFlicker, chkBufferOverride.Checked});
				}
				
				
				dtrDXC.Close();
				dtrDXC = null;
				
				
				
			}
			catch (Exception ex)
			{
				try
				{
					this.Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[]{rtfDXC, "Error: - frmAnalysis_ANALYSIS_WWV_WCY_THREAD(" + ex.ToString() + ")", false, Color.Red, STRING_THINGS.GetVb_CrLf, Color.Black, USER_THINGS.GetUserWindow.chkAntiFlicker, true});
				}
				catch
				{
				}
				
				clsERR.ERR_HND("frmAnalysis_ANALYSIS_WWV_WCY_THREAD(" + ex.ToString() + ")");
			}
			finally
			{
				try
				{
					this.Invoke(new FORM_THINGS.enableupdate_anal_box(clsFORM_THINGS.anal_box), new object[]{true, cmdSearch, "&Search"});
					this.Invoke(new FORM_THINGS.enableupdate_LOAD_EMPTY_SUB(MEM_MANAGE));
				}
				catch
				{
				}
				
			}
			
		}
		
		/// <summary>
		/// Serves both ANNOUNCE and WX. WX uses queries 56 and 57, and the other type uses 21 and
		/// 22. Here the callsign box is a free-text search: its text is wrapped in "%" on both
		/// sides and matched anywhere in ann_text.
		/// </summary>
		private void ANALYSIS_ANNOUNCE_THREAD()
		{
			
			try
			{
				
				this.Invoke(new FORM_THINGS.enableupdate_anal_box(clsFORM_THINGS.anal_box), new object[]{false, cmdSearch, "please wait"});
				
				System.Data.DataTableReader dtrDXC = null;
				
				System.Text.StringBuilder s = new System.Text.StringBuilder();
				int i = 0;
				
				ANALYSIS_THINGS.AnalysisWindow mAnalysis = ANALYSIS_THINGS.GetName;
				string strSearch = null;
				// An empty search gives a single space, which adds no condition to the query.
				if (mAnalysis.strSearchCallsign.Length == 0)
				{
					strSearch = " ";
				}
				else
				{
					strSearch = " AND (ann_text LIKE '%" + mAnalysis.strSearchCallsign + "%') ";
				}
				
				if (mAnalysis.blnAllDates)
				{
					if (mAnalysis.strSearchType == "WX")
					{
						dtrDXC = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL("56" + ADO_BASE.GetCon.strDatabaseType, mAnalysis.strNoRecords, mAnalysis.blnOrderDesc.ToString().ToUpper().Replace("TRUE", "DESC").Replace("FALSE", "ASC"), "", "", "", strSearch, "", "", "", ""), ADO_BASE.DataBaseType.spots);
					}
					else
					{
						dtrDXC = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL("21" + ADO_BASE.GetCon.strDatabaseType, mAnalysis.strNoRecords, mAnalysis.blnOrderDesc.ToString().ToUpper().Replace("TRUE", "DESC").Replace("FALSE", "ASC"), "", "", "", strSearch, "", "", "", ""), ADO_BASE.DataBaseType.spots);
					}
				}
				else
				{
					if (mAnalysis.strSearchType == "WX")
					{
						dtrDXC = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL("57" + ADO_BASE.GetCon.strDatabaseType, mAnalysis.strNoRecords, mAnalysis.blnOrderDesc.ToString().ToUpper().Replace("TRUE", "DESC").Replace("FALSE", "ASC"), mAnalysis.strDateStart + " " + mAnalysis.strStart + ":00", mAnalysis.strDateFinish + " " + mAnalysis.strFinish + ":59", "", strSearch, "", "", "", ""), ADO_BASE.DataBaseType.spots);
					}
					else
					{
						
						dtrDXC = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL("22" + ADO_BASE.GetCon.strDatabaseType, mAnalysis.strNoRecords, mAnalysis.blnOrderDesc.ToString().ToUpper().Replace("TRUE", "DESC").Replace("FALSE", "ASC"), mAnalysis.strDateStart + " " + mAnalysis.strStart + ":00", mAnalysis.strDateFinish + " " + mAnalysis.strFinish + ":59", "", strSearch, "", "", "", ""), ADO_BASE.DataBaseType.spots);
					}
				}
				
				// strSearch is reused for the header after the query runs. The single space trims
				// to nothing and becomes "". A clause becomes a "Searching for …" line that shows
				// the clause text itself.
				if (strSearch.Trim().Length > 0)
				{
					strSearch = STRING_THINGS.GetVb_CrLf + " Searching for '" + strSearch + "' ";
				}
				else
				{
					strSearch = "";
				}
				
				
				if (dtrDXC.HasRows)
				{
					while (dtrDXC.Read())
					{
						
						
						s.Append("(" + STRING_THINGS.DATE_TO_STR(Convert.ToDateTime(dtrDXC["ann_date"]), "HH:mm").Replace(".", ":") + ") " + Convert.ToString(dtrDXC["ann_text"]) + " [" + clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(Convert.ToDateTime(dtrDXC["ann_Date"]), "-", " ", ":", false) + "]" + STRING_THINGS.GetVb_CrLf);
						
						i++;
						
						this.Invoke(new FORM_THINGS.enableupdate_RTF_text_wipe(clsFORM_THINGS.update_RTF_text_wipe), new object[]{rtfDXC, "Processing Record " + i.ToString()});
						System.Threading.Thread.Sleep(2);
						
					}
					
				}
				
				//Empty the rtf
				this.Invoke(new FORM_THINGS.enableupdate_RTF_text_wipe(clsFORM_THINGS.update_RTF_text_wipe), new object[]{rtfDXC, ""});
				
				s.Append(STRING_THINGS.GetVb_CrLf + "++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++" + STRING_THINGS.GetVb_CrLf + "Version Information: " + clsAPP_THINGS.Version_Details() + ", Copyright PRIRARIX (Sam Sample)");
				if (mAnalysis.blnAllDates)
				{
					// The header names the actual search type, for example "WX ANALYSIS REPORT …",
					// and the body with its footer follows it in the same write.
					this.Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[]{rtfDXC, mAnalysis.strSearchType + " ANALYSIS REPORT CREATED ON " + STRING_THINGS.DATE_TO_STR(DateTime.UtcNow, "dddd dd MMMM yyyy - HH:mm:ss").Replace(".", ":") + "z" + STRING_THINGS.GetVb_CrLf + i.ToString() + " " + mAnalysis.strSearchType + " RESULTS FOR ALL DATES" + strSearch + STRING_THINGS.GetVb_CrLf + STRING_THINGS.GetVb_CrLf + s.ToString(), false, Color.Black, "", Color.Black, USER_THINGS.GetUserWindow.chkAntiFlicker, chkBufferOverride.Checked});
				}
				else if (!mAnalysis.blnAllDates)
				{
					this.Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[]{rtfDXC, mAnalysis.strSearchType + " ANALYSIS REPORT CREATED ON " + STRING_THINGS.DATE_TO_STR(DateTime.UtcNow, "dddd dd MMMM yyyy - HH:mm:ss").Replace(".", ":") + "z" + STRING_THINGS.GetVb_CrLf + i.ToString() + " " + mAnalysis.strSearchType + " RESULTS FOR DATES BETWEEN: " + STRING_THINGS.DATE_TO_STR(Convert.ToDateTime(mAnalysis.strDateStart), "dddd dd MMMM yyyy") + " " + mAnalysis.strStart + " AND " + STRING_THINGS.DATE_TO_STR(Convert.ToDateTime(mAnalysis.strDateFinish), "dddd dd MMMM yyyy") + " " + mAnalysis.strFinish + strSearch + STRING_THINGS.GetVb_CrLf + STRING_THINGS.GetVb_CrLf + s.ToString(), false, Color.Black, "", Color.Black, USER_THINGS.GetUserWindow.chkAntiFlicker, chkBufferOverride.Checked});
				}
				
				
				dtrDXC.Close();
				dtrDXC = null;
				
				
			}
			catch (Exception ex)
			{
				try
				{
					this.Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[]{rtfDXC, "Error: - frmAnalysis_ANALYSIS_ANNOUNCE_THREAD(" + ex.ToString() + ")", false, Color.Red, STRING_THINGS.GetVb_CrLf, Color.Black, USER_THINGS.GetUserWindow.chkAntiFlicker, true});
				}
				catch
				{
				}
				
				clsERR.ERR_HND("frmAnalysis_ANALYSIS_ANNOUNCE_THREAD(" + ex.ToString() + ")");
			}
			finally
			{
				try
				{
					this.Invoke(new FORM_THINGS.enableupdate_anal_box(clsFORM_THINGS.anal_box), new object[]{true, cmdSearch, "&Search"});
					this.Invoke(new FORM_THINGS.enableupdate_LOAD_EMPTY_SUB(MEM_MANAGE));
				}
				catch
				{
				}
				
			}
			
		}
		
		/// <summary>
		/// Lists chat messages from the source chosen in cmdSearch_Click. strChatString is copied
		/// into a local at the start, so a later search that changes it does not alter this run.
		/// </summary>
		private void MAIN_CHAT_THREAD()
		{
			string strBaseChatType = strChatString;
			
			try
			{
				
				this.Invoke(new FORM_THINGS.enableupdate_anal_box(clsFORM_THINGS.anal_box), new object[]{false, cmdSearch, "please wait"});
				
				System.Data.DataTableReader dtrDXC = null;
				
				System.Text.StringBuilder s = new System.Text.StringBuilder();
				int i = 0;
				
				ANALYSIS_THINGS.AnalysisWindow mAnalysis = ANALYSIS_THINGS.GetName;
				string strSearch = null;
				if (mAnalysis.strSearchCallsign.Length == 0)
				{
					strSearch = " ";
				}
				else
				{
					// The chat text is searched for the box content anywhere in chat_data, the
					// same way announcements use ann_text.
					strSearch = " AND (chat_data LIKE '%" + mAnalysis.strSearchCallsign + "%') ";
				}
				
				if (mAnalysis.blnAllDates)
				{
					// Queries 33 and 34 take the chat source code as the fifth argument, after the
					// two date bounds, which are empty for all dates.
					dtrDXC = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL("33" + ADO_BASE.GetCon.strDatabaseType, mAnalysis.strNoRecords, mAnalysis.blnOrderDesc.ToString().ToUpper().Replace("TRUE", "DESC").Replace("FALSE", "ASC"), "", "", strBaseChatType, strSearch, "", "", "", ""), ADO_BASE.DataBaseType.spots);
				}
				else
				{
					dtrDXC = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL("34" + ADO_BASE.GetCon.strDatabaseType, mAnalysis.strNoRecords, mAnalysis.blnOrderDesc.ToString().ToUpper().Replace("TRUE", "DESC").Replace("FALSE", "ASC"), mAnalysis.strDateStart + " " + mAnalysis.strStart + ":00", mAnalysis.strDateFinish + " " + mAnalysis.strFinish + ":59", strBaseChatType, strSearch, "", "", "", ""), ADO_BASE.DataBaseType.spots);
				}
				
				if (strSearch.Trim().Length > 0)
				{
					strSearch = STRING_THINGS.GetVb_CrLf + " Searching for '" + strSearch + "' ";
				}
				else
				{
					strSearch = "";
				}
				
				
				if (dtrDXC.HasRows)
				{
					while (dtrDXC.Read())
					{
						
						
						// Each message is written as "[CODE timestamp]" followed by the text from
						// REPLACE_CR_TO_WEB with mode 1. No line break is added here.
						s.Append("[" + strBaseChatType + " " + clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(Convert.ToDateTime(dtrDXC["chat_date"]), "-", " ", ":", true) + "]" + clsSTRING_THINGS.REPLACE_CR_TO_WEB(Convert.ToString(dtrDXC["chat_data"]), 1));
						
						i++;
						
						this.Invoke(new FORM_THINGS.enableupdate_RTF_text_wipe(clsFORM_THINGS.update_RTF_text_wipe), new object[]{rtfDXC, "Processing Record " + i.ToString()});
						System.Threading.Thread.Sleep(2);
						try
						{
							// Stops after the requested number of rows even if the query returns
							// more; for example, a count of 5 ends the loop after the fifth row. A
							// non-numeric count is caught here, and the loop then runs to the end
							// of the rows.
							if (Convert.ToInt32(mAnalysis.strNoRecords) == i)
							{
								break;
							}
						}
						catch
						{
							
						}
						
					}
					
				}
				
				//Empty the rtf
				this.Invoke(new FORM_THINGS.enableupdate_RTF_text_wipe(clsFORM_THINGS.update_RTF_text_wipe), new object[]{rtfDXC, ""});
				
				s.Append(STRING_THINGS.GetVb_CrLf + "++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++" + STRING_THINGS.GetVb_CrLf + "Version Information: " + clsAPP_THINGS.Version_Details() + ", Copyright PRIRARIX (Sam Sample)");
				if (mAnalysis.blnAllDates)
				{
					this.Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[]{rtfDXC, strBaseChatType + " ANALYSIS REPORT CREATED ON " + STRING_THINGS.DATE_TO_STR(DateTime.UtcNow, "dddd dd MMMM yyyy - HH:mm:ss").Replace(".", ":") + "z" + STRING_THINGS.GetVb_CrLf + i.ToString() + " " + strBaseChatType + " RESULTS FOR ALL DATES" + strSearch + STRING_THINGS.GetVb_CrLf + STRING_THINGS.GetVb_CrLf + s.ToString(), false, Color.Black, "", Color.Black, USER_THINGS.GetUserWindow.chkAntiFlicker, chkBufferOverride.Checked});
				}
				else if (!mAnalysis.blnAllDates)
				{
					this.Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[]{rtfDXC, strBaseChatType + " ANALYSIS REPORT CREATED ON " + STRING_THINGS.DATE_TO_STR(DateTime.UtcNow, "dddd dd MMMM yyyy - HH:mm:ss").Replace(".", ":") + "z" + STRING_THINGS.GetVb_CrLf + i.ToString() + " " + strBaseChatType + " RESULTS FOR DATES BETWEEN: " + STRING_THINGS.DATE_TO_STR(Convert.ToDateTime(mAnalysis.strDateStart), "dddd dd MMMM yyyy") + " " + mAnalysis.strStart + " AND " + STRING_THINGS.DATE_TO_STR(Convert.ToDateTime(mAnalysis.strDateFinish), "dddd dd MMMM yyyy") + " " + mAnalysis.strFinish + strSearch + STRING_THINGS.GetVb_CrLf + STRING_THINGS.GetVb_CrLf + s.ToString(), false, Color.Black, "", Color.Black, USER_THINGS.GetUserWindow.chkAntiFlicker, chkBufferOverride.Checked});
				}
				
				
				dtrDXC.Close();
				dtrDXC = null;
				
				
			}
			catch (Exception ex)
			{
				try
				{
					// The error line names the chat source code, so a failing source can be told
					// apart in the window and in the log.
					this.Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), new object[]{rtfDXC, "Error " + strBaseChatType + ": - frmAnalysis.MAIN_CHAT_THREAD(" + ex.ToString() + ")", false, Color.Red, STRING_THINGS.GetVb_CrLf, Color.Black, USER_THINGS.GetUserWindow.chkAntiFlicker, true});
				}
				catch
				{
				}
				
				clsERR.ERR_HND("frmAnalysis.MAIN_CHAT_THREAD(" + strBaseChatType + ":" + ex.ToString() + ")");
			}
			finally
			{
				try
				{
					this.Invoke(new FORM_THINGS.enableupdate_anal_box(clsFORM_THINGS.anal_box), new object[]{true, cmdSearch, "&Search"});
					this.Invoke(new FORM_THINGS.enableupdate_LOAD_EMPTY_SUB(MEM_MANAGE));
				}
				catch
				{
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Opens a clicked link with START_INTERNET_EXPLORER_ETC, using the browser path stored in
		/// the user details. Failures are ignored.
		/// </summary>
		private void rtfDXC_LinkClicked(System.Object eventSender, System.Windows.Forms.LinkClickedEventArgs eventArgs)
		{
			try
			{
				clsFORM_THINGS.START_INTERNET_EXPLORER_ETC(USER_THINGS.GetUserDetail.strBrowserPath, eventArgs.LinkText);
			}
			catch
			{
			}
		}
		
		/// <summary>
		/// Resets the range to today in UTC. The first ten characters of the SQL-friendly date go
		/// into both date boxes and the stored settings, and the time boxes become 00:00 and 23:59.
		/// The times are written only to the boxes; cmdSearch_Click copies them into the settings
		/// on the next search.
		/// </summary>
		private void DEFAULT_DATES()
		{
			try
			{
				ANALYSIS_THINGS.AnalysisWindow mAnalysis = ANALYSIS_THINGS.GetName;
				
				txtDateStart.Text = clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow, "-", " ", ":", true).Substring(0, 10);
				mAnalysis.strDateStart = txtDateStart.Text;
				
				txtDateFinish.Text = txtDateStart.Text;
				mAnalysis.strDateFinish = txtDateStart.Text;
				
				txtTimeStart.Text = "00:00";
				txtTimeFinish.Text = "23:59";
				
				ANALYSIS_THINGS.GetName = mAnalysis;
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("frmAnalysis.DEFAULT_DATES(" + ex.ToString() + ")");
			}
		}
		
		/// <summary>
		/// Rebuilds the context menu each time it opens. Copy is enabled only for a non-blank
		/// selection. A selection of 1 to 15 characters after trimming is treated as a possible
		/// callsign and looked up for DXCC details, locator, distance and bearing.
		/// </summary>
		private void ctxRFT_Menu_Opening(System.Object eventSender, System.ComponentModel.CancelEventArgs eventArgs)
		{
			try
			{
				USER_THINGS.User_Details gMyDetail = USER_THINGS.GetUserDetail;
				
				
				//VISIBILITY
				mnuDxcc1.Text = "";
				// The lookup entries start hidden and empty, so a previous lookup does not show
				// when the new selection does not qualify.
				mnuDxcc2.Text = "";
				mnuDxcc1.Visible = false;
				mnuDxcc2.Visible = false;
				mnuDxcc3.Visible = false;
				
				mnuCopy.Enabled = false;
				if (rtfDXC.SelectedText.Trim().Length > 0)
				{
					strCopyText = rtfDXC.SelectedText;
					mnuCopy.Enabled = true;
				}
				else
				{
					strCopyText = "";
				}
				
				
				// "&" evaluates both length tests, which only read lengths here. A 6-character
				// selection qualifies, while a whole report line of 40 characters does not.
				if (strCopyText.Trim().Length > 0 & strCopyText.Trim().Length < 16)
				{
					mnuDxcc1.Text = clsSTRING_THINGS.REMOVE_CARRIAGE_RETURN(strCopyText).Trim();
					// VALIDATE_CALLSIGN's result must be longer than two characters before the
					// lookup entries are shown.
					string strCheckCall = clsCALL_LOCS.VALIDATE_CALLSIGN(mnuDxcc1.Text, false, 0, true);
					
					if (strCheckCall.Length > 2)
					{
						mnuDxcc1.Visible = true;
						mnuDxcc3.Visible = true;
						DXCC_ETC.DXCC_INFO rtnDXInfo;
						rtnDXInfo = new DXCC_ETC.DXCC_INFO();
						// DXCC details are added only when FIND_DXCC returns a non-empty country
						// name. Otherwise only the raw selection is shown in the first entry.
						rtnDXInfo = clsDXCC_ETC.FIND_DXCC(strCheckCall);
						if (rtnDXInfo.CountryName.Length > 0)
						{
							mnuDxcc1.Text = "Call?: " + mnuDxcc1.Text;
							// Two locators are tried. The call's own locator from Find_Locator is
							// written into rtnDXInfo.strLocator, and the DXCC record's locator is
							// kept in strLOcator2. The call's locator is used when it has six
							// characters. Otherwise the DXCC one is used, marked with "??".
							string strLOcator2 = clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(rtnDXInfo.strLocator);
							rtnDXInfo.strLocator = clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(clsCALL_LOCS.Find_Locator(strCheckCall));
							
							//add Q.T.H and Q.R.B.
							if (rtnDXInfo.strLocator.Length == 6)
							{
								double gdblQRB0 = 0;
								double gdblQTF0 = 0;
								double gdblGISB0 = 0;
								// Distance and bearing come back through the ref arguments,
								// measured from the user's own locator to the chosen one.
								clsMUF_CALCS.WGS84_QRB_QTF(clsMUF_CALCS.CALCULATE_LATITUDE(gMyDetail.strLocator), clsMUF_CALCS.CALCULATE_LONGITUDE(gMyDetail.strLocator), clsMUF_CALCS.CALCULATE_LATITUDE(rtnDXInfo.strLocator), clsMUF_CALCS.CALCULATE_LONGITUDE(rtnDXInfo.strLocator), true, false, ref gdblQRB0, ref gdblQTF0, ref gdblGISB0);
								
								// Convert.ToInt32 rounds to the nearest whole number and sends
								// halves to the even number, so a QRB of 412.5 km shows as 412 and
								// 413.5 shows as 414.
								mnuDxcc1.Text = mnuDxcc1.Text + " in " + rtnDXInfo.strLocator + ", QRB = " + Convert.ToInt32(gdblQRB0).ToString() + "km, QTF = " + Convert.ToInt32(gdblQTF0).ToString();
							}
							else if (strLOcator2.Length == 6)
							{
								double gdblQRB2 = 0;
								double gdblQTF2 = 0;
								double gdblGISB2 = 0;
								clsMUF_CALCS.WGS84_QRB_QTF(clsMUF_CALCS.CALCULATE_LATITUDE(gMyDetail.strLocator), clsMUF_CALCS.CALCULATE_LONGITUDE(gMyDetail.strLocator), clsMUF_CALCS.CALCULATE_LATITUDE(strLOcator2), clsMUF_CALCS.CALCULATE_LONGITUDE(strLOcator2), true, false, ref gdblQRB2, ref gdblQTF2, ref gdblGISB2);
								
								mnuDxcc1.Text = mnuDxcc1.Text + " in " + strLOcator2 + "??, QRB = " + Convert.ToInt32(gdblQRB2).ToString() + "km, QTF = " + Convert.ToInt32(gdblQTF2).ToString();
							}
							
							// The second entry shows country, first prefix, ITU zone, CQ zone and
							// continent from the same DXCC lookup.
							mnuDxcc2.Text = "DXCC: " + rtnDXInfo.CountryName + " (" + rtnDXInfo.FirstPrefix + "), ITU: " + rtnDXInfo.ITU_Zone + ", CQ: " + rtnDXInfo.CQ_Zone + ", Area: " + rtnDXInfo.continent;
							mnuDxcc2.Visible = true;
							
						}
					}
				}
				
				
				
			}
			catch (Exception ex)
			{
				// Errors are logged and the menu still opens, possibly with entries filled only in
				// part.
				clsERR.ERR_HND("frmAnalysis.ctxRtfMenu_Popup(" + ex.ToString() + ")");
			}
		}
		
		/// <summary>
		/// Shared Click handler for all four date and time labels. Each one restores today's
		/// default range through DEFAULT_DATES.
		/// </summary>
		private void lblDateStarts_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			DEFAULT_DATES();
		}
	}
	
}
