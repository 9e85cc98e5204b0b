/*
 * Edits distance limits in km and an enable flag for six HF band rows, held in the shared
 * ES_THINGS.clsHF_ES_OPTIONS. On load the form registers with FORM_THINGS under its window handle,
 * moves to the screen's top-left corner and copies the shared options into its boxes. UPDATE runs
 * SAVE_SETTINGS, which checks each band's pair through MIN_MAX and writes back only when every
 * pair passes. Most handlers swallow exceptions silently.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

namespace Live_MUF
{
	public class frmHfEs : System.Windows.Forms.Form
	{

		#region  Events 

		/// <summary>
		/// Every call to this object passes Handle.ToString() as the key, so load, activate and
		/// close all refer to the same entry.
		/// </summary>
		private FORM_THINGS clsFORM_THINGS = new FORM_THINGS();

		private void frmHfEs_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			try {
				clsFORM_THINGS.REMOVE_TABBED_FORM(Handle.ToString());
			} catch {
			}
		}

		private void frmHfEs_Activated(object sender, System.EventArgs e)
		{
			try {
				clsFORM_THINGS.FOCUS_TABBED_FORM(Handle.ToString());
			} catch {
			}
		}

		private void my_form_handlers()
		{
		}

		private void frmHfEs_Load(object sender, System.EventArgs e)
		{
			try {
				my_form_handlers();

				clsFORM_THINGS.ADD_TABBED_FORM(Handle.ToString(), "HF ES Settings");

				// The position holds because InitializeComponent sets StartPosition to Manual.
				Top = 0;
				Left = 0;

				// If reading any option throws, the catch leaves the remaining controls at their
				// designer defaults.
				LOAD_SETTINGS();
			} catch {
			}
		}

		#endregion

		#region Load / save

		private void LOAD_SETTINGS()
		{
			try {
				var l = ES_THINGS.clsHF_ES_OPTIONS;
				txt30mMin.Text = l.int30mMin.ToString();
				txt30mMax.Text = l.int30mMax.ToString();
				chk30m.Checked = l.bln30m;
				txt20mMin.Text = l.int20mMin.ToString();
				txt20mMax.Text = l.int20mMax.ToString();
				chk20m.Checked = l.bln20m;
				txt17mMin.Text = l.int17mMin.ToString();
				txt17mMax.Text = l.int17mMax.ToString();
				chk17m.Checked = l.bln17m;
				txt15mMin.Text = l.int15mMin.ToString();
				txt15mMax.Text = l.int15mMax.ToString();
				chk15m.Checked = l.bln15m;
				txt12mMin.Text = l.int12mMin.ToString();
				txt12mMax.Text = l.int12mMax.ToString();
				chk12m.Checked = l.bln12m;
				txt10mMin.Text = l.int10mMin.ToString();
				txt10mMax.Text = l.int10mMax.ToString();
				chk10m.Checked = l.bln10m;
			} catch {
			}
		}

		private void SAVE_SETTINGS()
		{
			try {
				ES_THINGS.HF_ES_OPTIONS l = ES_THINGS.clsHF_ES_OPTIONS;

				// Bands are checked from 30m down to 10m, and only the first failing band is
				// reported in the title bar; nothing is stored. Example: 30m 200/1500 passes, then
				// 20m 500/400 shows "20m Error, Max <= Min".
				if (MIN_MAX(txt30mMin.Text, txt30mMax.Text).Length > 0) {
					Text = "30m " + MIN_MAX(txt30mMin.Text, txt30mMax.Text);
					return;
				} else if (MIN_MAX(txt20mMin.Text, txt20mMax.Text).Length > 0) {
					Text = "20m " + MIN_MAX(txt20mMin.Text, txt20mMax.Text);
					return;
				} else if (MIN_MAX(txt17mMin.Text, txt17mMax.Text).Length > 0) {
					Text = "17m " + MIN_MAX(txt17mMin.Text, txt17mMax.Text);
					return;
				} else if (MIN_MAX(txt15mMin.Text, txt15mMax.Text).Length > 0) {
					Text = "15m " + MIN_MAX(txt15mMin.Text, txt15mMax.Text);
					return;
				} else if (MIN_MAX(txt12mMin.Text, txt12mMax.Text).Length > 0) {
					Text = "12m " + MIN_MAX(txt12mMin.Text, txt12mMax.Text);
					return;
				} else if (MIN_MAX(txt10mMin.Text, txt10mMax.Text).Length > 0) {
					Text = "10m " + MIN_MAX(txt10mMin.Text, txt10mMax.Text);
					return;
				} else {
					// An empty or non-integer box makes Convert.ToInt32 throw here, and the catch
					// then skips the write-back and the saver call without any message.
					l.int30mMin = Convert.ToInt32(txt30mMin.Text);
					l.int30mMax = Convert.ToInt32(txt30mMax.Text);
					l.bln30m = chk30m.Checked;
					l.int20mMin = Convert.ToInt32(txt20mMin.Text);
					l.int20mMax = Convert.ToInt32(txt20mMax.Text);
					l.bln20m = chk20m.Checked;
					l.int17mMin = Convert.ToInt32(txt17mMin.Text);
					l.int17mMax = Convert.ToInt32(txt17mMax.Text);
					l.bln17m = chk17m.Checked;
					l.int15mMin = Convert.ToInt32(txt15mMin.Text);
					l.int15mMax = Convert.ToInt32(txt15mMax.Text);
					l.bln15m = chk15m.Checked;
					l.int12mMin = Convert.ToInt32(txt12mMin.Text);
					l.int12mMax = Convert.ToInt32(txt12mMax.Text);
					l.bln12m = chk12m.Checked;
					l.int10mMin = Convert.ToInt32(txt10mMin.Text);
					l.int10mMax = Convert.ToInt32(txt10mMax.Text);
					l.bln10m = chk10m.Checked;
					// The shared options are assigned before the saver starts, so the saver sees
					// the new values.
					ES_THINGS.clsHF_ES_OPTIONS = l;
					var app = new CLOSE_APP();
					app.SETTINGS_SAVER_STARTER();
					// The time is UTC in HH:mm, and any "." that DATE_TO_STR produces is turned
					// into ":".
					this.Text = "Settings updated (" + STRING_THINGS.DATE_TO_STR(DateTime.UtcNow, "HH:mm").Replace(".", ":") + "z)";
				}
			} catch {
			}
		}

		/// <summary>
		/// Returns an empty string when the pair is acceptable, otherwise a message. The tests run
		/// in order: max must exceed min, max must be at most 14000, and min must be at least 100.
		/// Min 50 and max 20000 reports "Max &gt; 14000" first. Min 100 and max 14000 passes. An
		/// exception from STR_TO_NUM also yields "", so the pair counts as valid.
		/// </summary>
		private string MIN_MAX(string strMin, string strMax)
		{
			try {
				if (NUMBER_THINGS.STR_TO_NUM(strMax) <= NUMBER_THINGS.STR_TO_NUM(strMin)) {
					return "Error, Max <= Min";
				} else if (NUMBER_THINGS.STR_TO_NUM(strMax) > 14000) {
					return "Error, Max > 14000";
				} else if (NUMBER_THINGS.STR_TO_NUM(strMin) < 100) {
					return "Error, Min < 100";
				} else {
					return "";
				}
			} catch {
				return "";
			}
		}

		#endregion

		#region  Buttons 

		/// <summary>
		/// There is no try block here because SAVE_SETTINGS catches its own errors.
		/// </summary>
		private void cmdUpdate_Click(object sender, System.EventArgs e)
		{
			SAVE_SETTINGS();
		}

		private void cmdExit_Click(object sender, System.EventArgs e)
		{
			try {
				Close();
			} catch {
			}
		}

		#endregion

		public frmHfEs()
		{
			// The handlers are attached before InitializeComponent, so they are already in place
			// when Load fires.
			Load += new System.EventHandler(frmHfEs_Load);
			Activated += new System.EventHandler(frmHfEs_Activated);
			FormClosing += new System.Windows.Forms.FormClosingEventHandler(frmHfEs_FormClosing);

			//This call is required by the Windows Form Designer.

			InitializeComponent();

		}

		//Form overrides dispose to clean up the component list.
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			try {
				// Child components are released only on an explicit dispose, but base.Dispose
				// always runs because it sits in the finally block.
				if (disposing) {
					if ((components != null)) {
						components.Dispose();
					}
				}
			} finally {
				base.Dispose(disposing);
			}
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		private System.Windows.Forms.TextBox txt30mMin;
		private System.Windows.Forms.TextBox txt30mMax;
		private System.Windows.Forms.CheckBox chk30m;
		private System.Windows.Forms.TextBox txt20mMin;
		private System.Windows.Forms.TextBox txt15mMin;
		private System.Windows.Forms.TextBox txt17mMin;
		private System.Windows.Forms.CheckBox chk20m;
		private System.Windows.Forms.TextBox txt20mMax;
		private System.Windows.Forms.CheckBox chk15m;
		private System.Windows.Forms.TextBox txt15mMax;
		private System.Windows.Forms.CheckBox chk17m;
		private System.Windows.Forms.TextBox txt17mMax;
		private System.Windows.Forms.CheckBox chk12m;
		private System.Windows.Forms.TextBox txt12mMin;
		private System.Windows.Forms.TextBox txt12mMax;
		private System.Windows.Forms.CheckBox chk10m;
		private System.Windows.Forms.TextBox txt10mMin;
		private System.Windows.Forms.TextBox txt10mMax;
		/// <summary>
		/// Min boxes accept 4 characters and max boxes 5, which is enough for the 14000 limit in
		/// MIN_MAX. Each row holds a min box, a max box and an Enable check box, with a frequency
		/// label on the left.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.Label Label1;
			System.Windows.Forms.Label Label2;
			System.Windows.Forms.Label Label5;
			System.Windows.Forms.Label Label6;
			System.Windows.Forms.Label Label8;
			System.Windows.Forms.Label Label9;
			System.Windows.Forms.Label Label11;
			System.Windows.Forms.Label Label12;
			System.Windows.Forms.Label Label14;
			System.Windows.Forms.Label Label15;
			System.Windows.Forms.Label Label17;
			System.Windows.Forms.Label Label18;
			System.Windows.Forms.Button cmdUpdate;
			System.Windows.Forms.Button cmdExit;
			System.Windows.Forms.Label Label3;
			System.Windows.Forms.Label Label4;
			System.Windows.Forms.Label Label7;
			System.Windows.Forms.Label Label10;
			System.Windows.Forms.Label Label13;
			System.Windows.Forms.Label Label16;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHfEs));
			this.txt30mMax = new System.Windows.Forms.TextBox();
			this.txt30mMin = new System.Windows.Forms.TextBox();
			this.chk30m = new System.Windows.Forms.CheckBox();
			this.chk20m = new System.Windows.Forms.CheckBox();
			this.txt20mMin = new System.Windows.Forms.TextBox();
			this.txt20mMax = new System.Windows.Forms.TextBox();
			this.chk15m = new System.Windows.Forms.CheckBox();
			this.txt15mMin = new System.Windows.Forms.TextBox();
			this.txt15mMax = new System.Windows.Forms.TextBox();
			this.chk17m = new System.Windows.Forms.CheckBox();
			this.txt17mMin = new System.Windows.Forms.TextBox();
			this.txt17mMax = new System.Windows.Forms.TextBox();
			this.chk12m = new System.Windows.Forms.CheckBox();
			this.txt12mMin = new System.Windows.Forms.TextBox();
			this.txt12mMax = new System.Windows.Forms.TextBox();
			this.chk10m = new System.Windows.Forms.CheckBox();
			this.txt10mMin = new System.Windows.Forms.TextBox();
			this.txt10mMax = new System.Windows.Forms.TextBox();
			Label1 = new System.Windows.Forms.Label();
			Label2 = new System.Windows.Forms.Label();
			Label5 = new System.Windows.Forms.Label();
			Label6 = new System.Windows.Forms.Label();
			Label8 = new System.Windows.Forms.Label();
			Label9 = new System.Windows.Forms.Label();
			Label11 = new System.Windows.Forms.Label();
			Label12 = new System.Windows.Forms.Label();
			Label14 = new System.Windows.Forms.Label();
			Label15 = new System.Windows.Forms.Label();
			Label17 = new System.Windows.Forms.Label();
			Label18 = new System.Windows.Forms.Label();
			cmdUpdate = new System.Windows.Forms.Button();
			cmdExit = new System.Windows.Forms.Button();
			Label3 = new System.Windows.Forms.Label();
			Label4 = new System.Windows.Forms.Label();
			Label7 = new System.Windows.Forms.Label();
			Label10 = new System.Windows.Forms.Label();
			Label13 = new System.Windows.Forms.Label();
			Label16 = new System.Windows.Forms.Label();
			System.Windows.Forms.ToolTip ttFullName = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			//
			//Label1
			//
			Label1.Location = new System.Drawing.Point(80, 8);
			Label1.Name = "Label1";
			Label1.Size = new System.Drawing.Size(56, 16);
			Label1.TabIndex = 1;
			Label1.Text = "Min KM";
			Label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			ttFullName.SetToolTip(Label1, "Minimum km as whole number i.e. 200. Must be less than max KM or calculations will be silly");
			//
			//Label2
			//
			Label2.Location = new System.Drawing.Point(136, 8);
			Label2.Name = "Label2";
			Label2.Size = new System.Drawing.Size(48, 16);
			Label2.TabIndex = 3;
			Label2.Text = "Max KM";
			Label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			ttFullName.SetToolTip(Label2, "Maximum km as whole number i.e. 1500. Must be greater than min KM or calculations" + " will be silly");
			//
			//Label5
			//
			Label5.Location = new System.Drawing.Point(136, 48);
			Label5.Name = "Label5";
			Label5.Size = new System.Drawing.Size(48, 16);
			Label5.TabIndex = 9;
			Label5.Text = "Max KM";
			Label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			ttFullName.SetToolTip(Label5, "Maximum km as whole number i.e. 1500. Must be greater than min KM or calculations" + " will be silly");
			//
			//Label6
			//
			Label6.Location = new System.Drawing.Point(80, 48);
			Label6.Name = "Label6";
			Label6.Size = new System.Drawing.Size(56, 16);
			Label6.TabIndex = 7;
			Label6.Text = "Min KM";
			Label6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			ttFullName.SetToolTip(Label6, "Minimum km as whole number i.e. 200. Must be less than max KM or calculations will" + " be silly");
			//
			//Label8
			//
			Label8.Location = new System.Drawing.Point(136, 142);
			Label8.Name = "Label8";
			Label8.Size = new System.Drawing.Size(48, 16);
			Label8.TabIndex = 21;
			Label8.Text = "Max KM";
			Label8.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			ttFullName.SetToolTip(Label8, "Maximum km as whole number i.e. 1500. Must be greater than min KM or calculations" + " will be silly");
			//
			//Label9
			//
			Label9.Location = new System.Drawing.Point(80, 142);
			Label9.Name = "Label9";
			Label9.Size = new System.Drawing.Size(56, 16);
			Label9.TabIndex = 19;
			Label9.Text = "Min KM";
			Label9.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			ttFullName.SetToolTip(Label9, "Minimum km as whole number i.e. 200. Must be less than max KM or calculations will" + " be silly");
			//
			//Label11
			//
			Label11.Location = new System.Drawing.Point(136, 94);
			Label11.Name = "Label11";
			Label11.Size = new System.Drawing.Size(48, 16);
			Label11.TabIndex = 15;
			Label11.Text = "Max KM";
			Label11.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			ttFullName.SetToolTip(Label11, "Maximum km as whole number i.e. 1500. Must be greater than min KM or calculations" + " will be silly");
			//
			//Label12
			//
			Label12.Location = new System.Drawing.Point(80, 94);
			Label12.Name = "Label12";
			Label12.Size = new System.Drawing.Size(56, 16);
			Label12.TabIndex = 13;
			Label12.Text = "Min KM";
			Label12.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			ttFullName.SetToolTip(Label12, "Minimum km as whole number i.e. 200. Must be less than max KM or calculations will" + " be silly");
			//
			//Label14
			//
			Label14.Location = new System.Drawing.Point(136, 192);
			Label14.Name = "Label14";
			Label14.Size = new System.Drawing.Size(48, 16);
			Label14.TabIndex = 27;
			Label14.Text = "Max KM";
			Label14.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			ttFullName.SetToolTip(Label14, "Maximum km as whole number i.e. 1500. Must be greater than min KM or calculations" + " will be silly");
			//
			//Label15
			//
			Label15.Location = new System.Drawing.Point(80, 192);
			Label15.Name = "Label15";
			Label15.Size = new System.Drawing.Size(56, 16);
			Label15.TabIndex = 25;
			Label15.Text = "Min KM";
			Label15.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			ttFullName.SetToolTip(Label15, "Minimum km as whole number i.e. 200. Must be less than max KM or calculations will" + " be silly");
			//
			//Label17
			//
			Label17.Location = new System.Drawing.Point(136, 240);
			Label17.Name = "Label17";
			Label17.Size = new System.Drawing.Size(48, 16);
			Label17.TabIndex = 33;
			Label17.Text = "Max KM";
			Label17.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			ttFullName.SetToolTip(Label17, "Maximum km as whole number i.e. 1500. Must be greater than min KM or calculations" + " will be silly");
			//
			//Label18
			//
			Label18.Location = new System.Drawing.Point(80, 240);
			Label18.Name = "Label18";
			Label18.Size = new System.Drawing.Size(56, 16);
			Label18.TabIndex = 31;
			Label18.Text = "Min KM";
			Label18.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			ttFullName.SetToolTip(Label18, "Minimum km as whole number i.e. 200. Must be less than max KM or calculations will" + " be silly");
			//
			//cmdUpdate
			//
			cmdUpdate.Location = new System.Drawing.Point(24, 288);
			cmdUpdate.Name = "cmdUpdate";
			cmdUpdate.Size = new System.Drawing.Size(84, 32);
			cmdUpdate.TabIndex = 36;
			cmdUpdate.Text = "&UPDATE";
			ttFullName.SetToolTip(cmdUpdate, "Update the es rules you have set in this window");
			cmdUpdate.Click += new System.EventHandler(cmdUpdate_Click);
			//
			//cmdExit
			//
			cmdExit.Location = new System.Drawing.Point(160, 288);
			cmdExit.Name = "cmdExit";
			cmdExit.Size = new System.Drawing.Size(84, 32);
			cmdExit.TabIndex = 37;
			cmdExit.Text = "E&XIT";
			ttFullName.SetToolTip(cmdExit, "Update the es rules you have set in this window");
			cmdExit.Click += new System.EventHandler(cmdExit_Click);
			//
			//Label3
			//
			Label3.Location = new System.Drawing.Point(8, 24);
			Label3.Name = "Label3";
			Label3.Size = new System.Drawing.Size(72, 16);
			Label3.TabIndex = 0;
			Label3.Text = "10 to 14MHz:";
			//
			//Label4
			//
			Label4.Location = new System.Drawing.Point(8, 64);
			Label4.Name = "Label4";
			Label4.Size = new System.Drawing.Size(72, 16);
			Label4.TabIndex = 6;
			Label4.Text = "14 to 18MHz:";
			//
			//Label7
			//
			Label7.Location = new System.Drawing.Point(8, 158);
			Label7.Name = "Label7";
			Label7.Size = new System.Drawing.Size(72, 16);
			Label7.TabIndex = 18;
			Label7.Text = "21 to 24MHz:";
			//
			//Label10
			//
			Label10.Location = new System.Drawing.Point(8, 110);
			Label10.Name = "Label10";
			Label10.Size = new System.Drawing.Size(72, 16);
			Label10.TabIndex = 12;
			Label10.Text = "18 to 21MHz:";
			//
			//Label13
			//
			Label13.Location = new System.Drawing.Point(8, 208);
			Label13.Name = "Label13";
			Label13.Size = new System.Drawing.Size(72, 16);
			Label13.TabIndex = 24;
			Label13.Text = "24 to 28MHz:";
			//
			//Label16
			//
			Label16.Location = new System.Drawing.Point(8, 256);
			Label16.Name = "Label16";
			Label16.Size = new System.Drawing.Size(72, 16);
			Label16.TabIndex = 30;
			Label16.Text = "28 to 30MHz:";
			//
			//txt30mMax
			//
			this.txt30mMax.Location = new System.Drawing.Point(136, 24);
			this.txt30mMax.MaxLength = 5;
			this.txt30mMax.Name = "txt30mMax";
			this.txt30mMax.Size = new System.Drawing.Size(48, 20);
			this.txt30mMax.TabIndex = 4;
			ttFullName.SetToolTip(this.txt30mMax, "Maximum km as whole number (<14000). Must be greater than min KM or calculations " + "will be silly" + Convert.ToChar(13).ToString() + Convert.ToChar(10).ToString() + "I recommend only looking at single hop i.e. < 2700km ");
			//
			//txt30mMin
			//
			this.txt30mMin.Location = new System.Drawing.Point(80, 24);
			this.txt30mMin.MaxLength = 4;
			this.txt30mMin.Name = "txt30mMin";
			this.txt30mMin.Size = new System.Drawing.Size(40, 20);
			this.txt30mMin.TabIndex = 2;
			ttFullName.SetToolTip(this.txt30mMin, "Minimum km as whole number (>100). Must be less than max KM or calculations will " + "be silly");
			//
			//chk30m
			//
			this.chk30m.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chk30m.Location = new System.Drawing.Point(184, 24);
			this.chk30m.Name = "chk30m";
			this.chk30m.Size = new System.Drawing.Size(72, 16);
			this.chk30m.TabIndex = 5;
			this.chk30m.Text = "Enable?";
			this.chk30m.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			ttFullName.SetToolTip(this.chk30m, "Enable es calculations override on this frequency range?");
			//
			//chk20m
			//
			this.chk20m.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chk20m.Location = new System.Drawing.Point(184, 64);
			this.chk20m.Name = "chk20m";
			this.chk20m.Size = new System.Drawing.Size(72, 16);
			this.chk20m.TabIndex = 11;
			this.chk20m.Text = "Enable?";
			this.chk20m.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			ttFullName.SetToolTip(this.chk20m, "Enable es calculations override on this frequency range?");
			//
			//txt20mMin
			//
			this.txt20mMin.Location = new System.Drawing.Point(80, 64);
			this.txt20mMin.MaxLength = 4;
			this.txt20mMin.Name = "txt20mMin";
			this.txt20mMin.Size = new System.Drawing.Size(40, 20);
			this.txt20mMin.TabIndex = 8;
			ttFullName.SetToolTip(this.txt20mMin, "Minimum km as whole number (>100). Must be less than max KM or calculations will " + "be silly");
			//
			//txt20mMax
			//
			this.txt20mMax.Location = new System.Drawing.Point(136, 64);
			this.txt20mMax.MaxLength = 5;
			this.txt20mMax.Name = "txt20mMax";
			this.txt20mMax.Size = new System.Drawing.Size(48, 20);
			this.txt20mMax.TabIndex = 10;
			ttFullName.SetToolTip(this.txt20mMax, "Maximum km as whole number (<14000). Must be greater than min KM or calculations " + "will be silly" + Convert.ToChar(13).ToString() + Convert.ToChar(10).ToString() + "I recommend only looking at single hop i.e. < 2700km ");
			//
			//chk15m
			//
			this.chk15m.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chk15m.Location = new System.Drawing.Point(184, 158);
			this.chk15m.Name = "chk15m";
			this.chk15m.Size = new System.Drawing.Size(72, 16);
			this.chk15m.TabIndex = 23;
			this.chk15m.Text = "Enable?";
			this.chk15m.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			ttFullName.SetToolTip(this.chk15m, "Enable es calculations override on this frequency range?");
			//
			//txt15mMin
			//
			this.txt15mMin.Location = new System.Drawing.Point(80, 158);
			this.txt15mMin.MaxLength = 4;
			this.txt15mMin.Name = "txt15mMin";
			this.txt15mMin.Size = new System.Drawing.Size(40, 20);
			this.txt15mMin.TabIndex = 20;
			ttFullName.SetToolTip(this.txt15mMin, "Minimum km as whole number (>100). Must be less than max KM or calculations will " + "be silly");
			//
			//txt15mMax
			//
			this.txt15mMax.Location = new System.Drawing.Point(136, 158);
			this.txt15mMax.MaxLength = 5;
			this.txt15mMax.Name = "txt15mMax";
			this.txt15mMax.Size = new System.Drawing.Size(48, 20);
			this.txt15mMax.TabIndex = 22;
			ttFullName.SetToolTip(this.txt15mMax, "Maximum km as whole number (<14000). Must be greater than min KM or calculations " + "will be silly" + Convert.ToChar(13).ToString() + Convert.ToChar(10).ToString() + "I recommend only looking at single hop i.e. < 2700km ");
			//
			//chk17m
			//
			this.chk17m.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chk17m.Location = new System.Drawing.Point(184, 110);
			this.chk17m.Name = "chk17m";
			this.chk17m.Size = new System.Drawing.Size(72, 16);
			this.chk17m.TabIndex = 17;
			this.chk17m.Text = "Enable?";
			this.chk17m.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			ttFullName.SetToolTip(this.chk17m, "Enable es calculations override on this frequency range?");
			//
			//txt17mMin
			//
			this.txt17mMin.Location = new System.Drawing.Point(80, 110);
			this.txt17mMin.MaxLength = 4;
			this.txt17mMin.Name = "txt17mMin";
			this.txt17mMin.Size = new System.Drawing.Size(40, 20);
			this.txt17mMin.TabIndex = 14;
			ttFullName.SetToolTip(this.txt17mMin, "Minimum km as whole number (>100). Must be less than max KM or calculations will " + "be silly");
			//
			//txt17mMax
			//
			this.txt17mMax.Location = new System.Drawing.Point(136, 110);
			this.txt17mMax.MaxLength = 5;
			this.txt17mMax.Name = "txt17mMax";
			this.txt17mMax.Size = new System.Drawing.Size(48, 20);
			this.txt17mMax.TabIndex = 16;
			ttFullName.SetToolTip(this.txt17mMax, "Maximum km as whole number (<14000). Must be greater than min KM or calculations " + "will be silly" + Convert.ToChar(13).ToString() + Convert.ToChar(10).ToString() + "I recommend only looking at single hop i.e. < 2700km ");
			//
			//chk12m
			//
			this.chk12m.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chk12m.Location = new System.Drawing.Point(184, 208);
			this.chk12m.Name = "chk12m";
			this.chk12m.Size = new System.Drawing.Size(72, 16);
			this.chk12m.TabIndex = 29;
			this.chk12m.Text = "Enable?";
			this.chk12m.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			ttFullName.SetToolTip(this.chk12m, "Enable es calculations override on this frequency range?");
			//
			//txt12mMin
			//
			this.txt12mMin.Location = new System.Drawing.Point(80, 208);
			this.txt12mMin.MaxLength = 4;
			this.txt12mMin.Name = "txt12mMin";
			this.txt12mMin.Size = new System.Drawing.Size(40, 20);
			this.txt12mMin.TabIndex = 26;
			ttFullName.SetToolTip(this.txt12mMin, "Minimum km as whole number (>100). Must be less than max KM or calculations will " + "be silly");
			//
			//txt12mMax
			//
			this.txt12mMax.Location = new System.Drawing.Point(136, 208);
			this.txt12mMax.MaxLength = 5;
			this.txt12mMax.Name = "txt12mMax";
			this.txt12mMax.Size = new System.Drawing.Size(48, 20);
			this.txt12mMax.TabIndex = 28;
			ttFullName.SetToolTip(this.txt12mMax, "Maximum km as whole number (<14000). Must be greater than min KM or calculations " + "will be silly" + Convert.ToChar(13).ToString() + Convert.ToChar(10).ToString() + "I recommend only looking at single hop i.e. < 2700km ");
			//
			//chk10m
			//
			this.chk10m.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chk10m.Location = new System.Drawing.Point(184, 256);
			this.chk10m.Name = "chk10m";
			this.chk10m.Size = new System.Drawing.Size(72, 16);
			this.chk10m.TabIndex = 35;
			this.chk10m.Text = "Enable?";
			this.chk10m.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			ttFullName.SetToolTip(this.chk10m, "Enable es calculations override on this frequency range?");
			//
			//txt10mMin
			//
			this.txt10mMin.Location = new System.Drawing.Point(80, 256);
			this.txt10mMin.MaxLength = 4;
			this.txt10mMin.Name = "txt10mMin";
			this.txt10mMin.Size = new System.Drawing.Size(40, 20);
			this.txt10mMin.TabIndex = 32;
			ttFullName.SetToolTip(this.txt10mMin, "Minimum km as whole number (>100). Must be less than max KM or calculations will " + "be silly");
			//
			//txt10mMax
			//
			this.txt10mMax.Location = new System.Drawing.Point(136, 256);
			this.txt10mMax.MaxLength = 5;
			this.txt10mMax.Name = "txt10mMax";
			this.txt10mMax.Size = new System.Drawing.Size(48, 20);
			this.txt10mMax.TabIndex = 34;
			ttFullName.SetToolTip(this.txt10mMax, "Maximum km as whole number (<14000). Must be greater than min KM or calculations " + "will be silly" + Convert.ToChar(13).ToString() + Convert.ToChar(10).ToString() + "I recommend only looking at single hop i.e. < 2700km ");
			//
			//frmHfEs
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(272, 325);
			this.Controls.Add(cmdExit);
			this.Controls.Add(cmdUpdate);
			this.Controls.Add(Label16);
			this.Controls.Add(this.chk10m);
			this.Controls.Add(this.txt10mMin);
			this.Controls.Add(this.txt10mMax);
			this.Controls.Add(Label17);
			this.Controls.Add(Label18);
			this.Controls.Add(Label13);
			this.Controls.Add(this.chk12m);
			this.Controls.Add(this.txt12mMin);
			this.Controls.Add(this.txt12mMax);
			this.Controls.Add(Label14);
			this.Controls.Add(Label15);
			this.Controls.Add(Label7);
			this.Controls.Add(this.chk15m);
			this.Controls.Add(this.txt15mMin);
			this.Controls.Add(this.txt15mMax);
			this.Controls.Add(Label8);
			this.Controls.Add(Label9);
			this.Controls.Add(Label10);
			this.Controls.Add(this.chk17m);
			this.Controls.Add(this.txt17mMin);
			this.Controls.Add(this.txt17mMax);
			this.Controls.Add(Label11);
			this.Controls.Add(Label12);
			this.Controls.Add(Label4);
			this.Controls.Add(this.chk20m);
			this.Controls.Add(this.txt20mMin);
			this.Controls.Add(this.txt20mMax);
			this.Controls.Add(Label5);
			this.Controls.Add(Label6);
			this.Controls.Add(Label3);
			this.Controls.Add(this.chk30m);
			this.Controls.Add(this.txt30mMin);
			this.Controls.Add(this.txt30mMax);
			this.Controls.Add(Label2);
			this.Controls.Add(Label1);
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.Name = "frmHfEs";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "HF ES settings";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
