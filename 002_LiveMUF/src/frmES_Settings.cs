/*
 * Shows and edits the shared ES options held in ES_THINGS.clsES_OPTIONS. On Load the form
 * registers itself with FORM_THINGS under its window-handle string, fills the combo lists and
 * copies each stored option into its control. Activated and FormClosing use the same handle key to
 * focus and then remove that entry. The Update button reads the controls into a local options
 * value and range-checks the numeric fields in a fixed order, stopping at the first rejected
 * field. Only when every check passes does it assign the options back and start the settings
 * saver. The Defaults button only resets controls, so nothing is stored until Update is pressed.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;



namespace Live_MUF
{
	public class frmES_Settings : Form
	{


		#region VariableDeclarations
		/// <summary>
		/// Load, Activated and FormClosing are wired here, not in InitializeComponent. The controls
		/// they touch already exist by the time any of them fires, because InitializeComponent runs
		/// before the form can be shown.
		/// </summary>
		public frmES_Settings()
		{
			Load += frmES_Settings_Load;

			Activated += frmES_Settings_Activated;
			FormClosing += frmES_Settings_FormClosing;
			InitializeComponent();
		}
		//Form Overrides dispose to clean up the component list.
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			try {
				if (disposing && components != null) {
					components.Dispose();
				}
			} finally {
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// One instance shared by the Load, Activated and FormClosing handlers, which all key the
		/// tabbed-form list by this form's handle string.
		/// </summary>
		FORM_THINGS clsFORM_THINGS = new FORM_THINGS();
		private void frmES_Settings_FormClosing(System.Object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Failures while removing the tabbed entry are swallowed so they cannot stop the form
			// from closing.
			try {
				clsFORM_THINGS.REMOVE_TABBED_FORM(this.Handle.ToString());
			} catch {
			}

		}

		private void frmES_Settings_Activated(System.Object sender, System.EventArgs e)
		{
			try {
				clsFORM_THINGS.FOCUS_TABBED_FORM(this.Handle.ToString());
			} catch {
			}

		}
		#endregion
		#region FormHandlers
		private void my_form_handlers()
		{

		}
		#endregion

		#region ButtonandFunctions
		/// <summary>
		/// Sets every control to a fixed default; the shared options stay unchanged until
		/// cmdUpdate_Click runs.
		/// </summary>
		private void cmdDefaults_Click(System.Object sender, System.EventArgs e)
		{
			try {
				chkES_144050.Checked = true;
				chkES_144200.Checked = true;
				chkES_144300.Checked = true;
				chkES_50JT6M.Checked = true;
				chkES_70JT6M.Checked = true;
				chkES_144WSJT.Checked = true;
				chkES_144JT65.Checked = true;
				chkEsWithFreq.Checked = true;


				// These texts are entries that the Load handler adds to the drop-down lists: 110
				// lies within 40..500, 150 within 1..5000 and 80 within 14..144.
				cboE_Layer_Height.Text = "110";
				cboMASL.Text = "150";

				cbo_ES_Alarm.Text = "80";

				chk_6m_Double.Checked = false;
				chk_4m_Double.Checked = false;
				chk_2m_Double.Checked = true;

				chkCutMuf.Checked = false;
				chkMufFilter.Checked = true;

				txt_6m_MIN_QRB.Text = "500";
				txt_4m_MIN_QRB.Text = "750";
				txt_2m_MIN_QRB.Text = "1300";
				txt_6m_MAX_QRB.Text = "12500";
				txt_ALL_MIN_QRB_DOUBLE.Text = "2700";


				chk_SHOW_ES_WORLDWIDE.Checked = true;

				// 0 is the first entry of the alarm-QRB list and, per its tooltip, means the alarm
				// sounds at any distance.
				cbo_es_alarm_qrb.Text = "0";
				chkForceMskAuto.Checked = false;


			} catch {

			}

		}

		private void cmdUpdate_Click(System.Object sender, System.EventArgs e)
		{
			try {
				// Working copy: values are written into it field by field and assigned back to the
				// shared options only after all range checks pass.
				ES_THINGS.ES_OPTIONS temp_es = ES_THINGS.clsES_OPTIONS;
				temp_es.chkES_144050 = chkES_144050.Checked;
				temp_es.chkES_144200 = chkES_144200.Checked;
				temp_es.chkES_144300 = chkES_144300.Checked;
				temp_es.chkES_50JT6M = chkES_50JT6M.Checked;
				temp_es.chkES_70JT6M = chkES_70JT6M.Checked;
				temp_es.chkES_144WSJT = chkES_144WSJT.Checked;
				temp_es.chkES_144JT65 = chkES_144JT65.Checked;

				temp_es.chk_6m_Double = chk_6m_Double.Checked;
				temp_es.chk_4m_Double = chk_4m_Double.Checked;
				temp_es.chk_2m_Double = chk_2m_Double.Checked;
				temp_es.chkCutMuf = chkCutMuf.Checked;
				temp_es.chkMufFilter = chkMufFilter.Checked;
				temp_es.chk_SHOW_ES_WORLDWIDE = chk_SHOW_ES_WORLDWIDE.Checked;

				temp_es.cbo_es_alarm_qrb = Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(cbo_es_alarm_qrb.Text));

				temp_es.chkEsWithFreq = chkEsWithFreq.Checked;
				temp_es.chkForceMskAuto = chkForceMskAuto.Checked;


				// Values from 81 to 159 are accepted without warning; values outside that, such as
				// 80 or 200, are still stored after a warning. Non-numeric text shows an error but
				// does not return, so no height is written and the later checks still run.
				if (NUMBER_THINGS.IS_NUMBER(cboE_Layer_Height.Text)) {
					if (Convert.ToInt32(cboE_Layer_Height.Text) > 80 & Convert.ToInt32(cboE_Layer_Height.Text) < 160) {
						temp_es.cboE_Layer_Height = Convert.ToInt32(cboE_Layer_Height.Text);
					} else {
						MessageBox.Show("WARNING: E Layer Height SHOULD be between 80 and 160", "WARNING....", MessageBoxButtons.OK);
						// Should be error but need to ensure people can see auroral es
						temp_es.cboE_Layer_Height = Convert.ToInt32(cboE_Layer_Height.Text);
					}
				} else {
					MessageBox.Show("ERROR: E Layer Height Must be between 80 and 160 (numeric i.e. 110)", "Error....", MessageBoxButtons.OK);
				}

				if (NUMBER_THINGS.IS_NUMBER(cbo_ES_Alarm.Text)) {
					// The strict comparisons make the accepted range 14..144 inclusive. Anything
					// else focuses the field and returns before the shared options are assigned.
					if (Convert.ToInt32(cbo_ES_Alarm.Text) > 13 & Convert.ToInt32(cbo_ES_Alarm.Text) < 145) {
						temp_es.cbo_ES_Alarm = Convert.ToInt32(cbo_ES_Alarm.Text);
					} else {
						MessageBox.Show("ERROR: ES Alarm Must be between 14 and 144", "Error....", MessageBoxButtons.OK);
						cbo_ES_Alarm.Focus();
						return;
					}
				} else {
					MessageBox.Show("ERROR: ES Alarm Must be between 14 and 144 (numeric i.e. 80)", "Error....", MessageBoxButtons.OK);
					cbo_ES_Alarm.Focus();
					return;
				}

				// There is no numeric check here; a parse failure goes to the outer catch, which
				// shows and logs the exception.
				temp_es.cboE_USER_MASL = Convert.ToInt32(cboMASL.Text);

				// This is checked before the per-band minimums because each of them uses this
				// value as its exclusive upper bound. The accepted range is 1000..5200.
				if (NUMBER_THINGS.IS_NUMBER(txt_ALL_MIN_QRB_DOUBLE.Text)) {
					if (Convert.ToInt32(txt_ALL_MIN_QRB_DOUBLE.Text) > 999 & Convert.ToInt32(txt_ALL_MIN_QRB_DOUBLE.Text) < 5201) {
						temp_es.txt_ALL_MIN_QRB_DOUBLE = Convert.ToInt32(txt_ALL_MIN_QRB_DOUBLE.Text);
					} else {
						MessageBox.Show("ERROR: Min Double hop Must be between 1000 and 5200", "Error....", MessageBoxButtons.OK);
						txt_ALL_MIN_QRB_DOUBLE.Focus();
						return;
					}
				} else {
					MessageBox.Show("ERROR: Min Double hop Must be between 1000 and 5200 (numeric i.e. 2700)", "Error....",
					                MessageBoxButtons.OK);
					txt_ALL_MIN_QRB_DOUBLE.Focus();
					return;
				}

				if (NUMBER_THINGS.IS_NUMBER(txt_6m_MIN_QRB.Text)) {
					// Accepts 100 up to one below the double-hop minimum; for example, with 2700
					// the range is 100..2699.
					if (Convert.ToInt32(txt_6m_MIN_QRB.Text) > 99 & Convert.ToInt32(txt_6m_MIN_QRB.Text) < temp_es.txt_ALL_MIN_QRB_DOUBLE) {
						temp_es.txt_6m_MIN_QRB = Convert.ToInt32(txt_6m_MIN_QRB.Text);
					} else {
						MessageBox.Show("ERROR: 6m Min QRB Must be between 100 and " + temp_es.txt_ALL_MIN_QRB_DOUBLE.ToString(), "Error....", MessageBoxButtons.OK);
						txt_6m_MIN_QRB.Focus();
						return;
					}
				} else {
					MessageBox.Show("ERROR: 6m Min QRB Must be between 100 and " + temp_es.txt_ALL_MIN_QRB_DOUBLE.ToString() + " (numeric i.e. 180)",
					                "Error....", MessageBoxButtons.OK);
					txt_6m_MIN_QRB.Focus();
					return;
				}


				if (NUMBER_THINGS.IS_NUMBER(txt_4m_MIN_QRB.Text)) {
					// Same pattern as 6m with a lower bound of 280, so with 2700 the default 750
					// passes.
					if (Convert.ToInt32(txt_4m_MIN_QRB.Text) > 279 & Convert.ToInt32(txt_4m_MIN_QRB.Text) < temp_es.txt_ALL_MIN_QRB_DOUBLE) {
						temp_es.txt_4m_MIN_QRB = Convert.ToInt32(txt_4m_MIN_QRB.Text);
					} else {
						MessageBox.Show("ERROR: 4m Min QRB Must be between 280 and " + temp_es.txt_ALL_MIN_QRB_DOUBLE.ToString(), "Error....",
						                MessageBoxButtons.OK);
						txt_4m_MIN_QRB.Focus();
						return;
					}
				} else {
					MessageBox.Show("ERROR: 4m Min QRB Must be between 280 and " + temp_es.txt_ALL_MIN_QRB_DOUBLE.ToString() + " (numeric i.e. 700)",
					                "Error....", MessageBoxButtons.OK);
					txt_4m_MIN_QRB.Focus();
					return;
				}


				if (NUMBER_THINGS.IS_NUMBER(txt_2m_MIN_QRB.Text)) {
					// The lower bound is 720, and the default 1300 sits below the default
					// double-hop 2700, so the defaults pass every check.
					if (Convert.ToInt32(txt_2m_MIN_QRB.Text) > 719 & Convert.ToInt32(txt_2m_MIN_QRB.Text) < temp_es.txt_ALL_MIN_QRB_DOUBLE) {
						temp_es.txt_2m_MIN_QRB = Convert.ToInt32(txt_2m_MIN_QRB.Text);
					} else {
						MessageBox.Show("ERROR: 2m Min QRB Must be between 720 and " + temp_es.txt_ALL_MIN_QRB_DOUBLE.ToString(), "Error....",
						                MessageBoxButtons.OK);
						txt_2m_MIN_QRB.Focus();
						return;
					}
				} else {
					MessageBox.Show("ERROR: 2m Min QRB Must be between 720 and " + temp_es.txt_ALL_MIN_QRB_DOUBLE.ToString() + " (numeric i.e. 1500)",
					                "Error....", MessageBoxButtons.OK);
					txt_2m_MIN_QRB.Focus();
					return;
				}


				if (NUMBER_THINGS.IS_NUMBER(txt_6m_MAX_QRB.Text)) {
					// The accepted range here is 30..14000 and does not depend on the double-hop
					// value; the default 12500 passes.
					if (Convert.ToInt32(txt_6m_MAX_QRB.Text) > 29 & Convert.ToInt32(txt_6m_MAX_QRB.Text) < 14001) {
						temp_es.txt_6m_MAX_QRB = Convert.ToInt32(txt_6m_MAX_QRB.Text);
					} else {
						MessageBox.Show("ERROR: 6m MAX QRB Must be between 5200 and 14000", "Error....", MessageBoxButtons.OK);
						txt_6m_MAX_QRB.Focus();
						return;
					}
				} else {
					MessageBox.Show("ERROR: 6m MAX QRB Must be between 5200 and 14000 (numeric i.e. 5300)", "Error....", MessageBoxButtons.OK);
					txt_6m_MAX_QRB.Focus();
					return;
				}

				// Reached only when no check returned early.
				ES_THINGS.clsES_OPTIONS = temp_es;


				// The title shows the UTC time of the successful update, with any '.' in the
				// formatted time turned into ':' before the 'z' suffix.
				this.Text = "Valid Settings updated (" + STRING_THINGS.DATE_TO_STR(DateTime.UtcNow, "HH:mm").Replace(".", ":") + "z)";

				// Runs only after the shared options hold the accepted values.
				CLOSE_APP akv = new CLOSE_APP();
				akv.SETTINGS_SAVER_STARTER();

			} catch (Exception ex) {
				// An unexpected exception is both shown to the user and passed to ERROR_THINGS,
				// prefixed with the method name.
				MessageBox.Show("Error() " + ex.ToString(), "error...", MessageBoxButtons.OK);
				ERROR_THINGS jhj = new ERROR_THINGS();
				jhj.ERR_HND("ES_SETTINGS.cmdUpdate_Click(" + ex.ToString() + ")");
			}
		}

		private void mnuHelp_Click(System.Object sender, System.EventArgs e)
		{
			try {
				FORM_LOADERS myHelps = new FORM_LOADERS();
				myHelps.HELP_FORMS("MUF");
			} catch {
			}
		}
		#endregion


		#region Windows Form Designer generated code

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;


		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.
		//Do not modify it using the code editor.
		private CheckBox chkES_144050;

		private CheckBox chkES_144300;

		private CheckBox chkES_50JT6M;

		private CheckBox chkES_144WSJT;

		private ComboBox cboE_Layer_Height;

		private ComboBox cbo_ES_Alarm;

		private CheckBox chk_6m_Double;

		private CheckBox chk_4m_Double;

		private CheckBox chk_2m_Double;

		/// <summary>
		/// MaxLength 4 caps the three per-band minimums at 9999, while the double-hop and 6m
		/// maximum boxes allow 5 digits.
		/// </summary>
		private TextBox txt_6m_MIN_QRB;

		private TextBox txt_4m_MIN_QRB;

		private TextBox txt_2m_MIN_QRB;

		private TextBox txt_ALL_MIN_QRB_DOUBLE;

		private TextBox txt_6m_MAX_QRB;

		private CheckBox chk_SHOW_ES_WORLDWIDE;

		private CheckBox chkES_144JT65;

		private ComboBox cboMASL;

		private ToolStripMenuItem mnuHelp;

		private CheckBox chkES_144200;

		private ComboBox cbo_es_alarm_qrb;


		private CheckBox chkCutMuf;

		private MenuStrip MenuStrip1;

		private CheckBox chkEsWithFreq;

		private CheckBox chkMufFilter;

		private CheckBox chkES_70JT6M;

		private CheckBox chkForceMskAuto;

		/// <summary>
		/// Labels, buttons and the tooltip are locals, so later code reaches them only through the
		/// Click handlers wired here. The four combo boxes use DropDownList style, which is why
		/// Load fills their items before setting their Text.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.Label Label1;
			System.Windows.Forms.Label Label2;
			System.Windows.Forms.Label Label3;
			System.Windows.Forms.Label Label4;
			System.Windows.Forms.Label Label5;
			System.Windows.Forms.Label Label6;
			System.Windows.Forms.Label Label7;
			System.Windows.Forms.Label Label8;
			System.Windows.Forms.Label Label9;
			System.Windows.Forms.Label Label10;
			System.Windows.Forms.Button cmdUpdate;
			System.Windows.Forms.Label Label11;
			System.Windows.Forms.ToolTip ToolTip1;
			System.Windows.Forms.Label Label12;
			System.Windows.Forms.Button cmdDefaults;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmES_Settings));
			this.chkES_144050 = new System.Windows.Forms.CheckBox();
			this.chkES_144300 = new System.Windows.Forms.CheckBox();
			this.chkES_50JT6M = new System.Windows.Forms.CheckBox();
			this.chkES_144WSJT = new System.Windows.Forms.CheckBox();
			this.cboE_Layer_Height = new System.Windows.Forms.ComboBox();
			this.cbo_ES_Alarm = new System.Windows.Forms.ComboBox();
			this.chk_6m_Double = new System.Windows.Forms.CheckBox();
			this.chk_4m_Double = new System.Windows.Forms.CheckBox();
			this.chk_2m_Double = new System.Windows.Forms.CheckBox();
			this.txt_6m_MIN_QRB = new System.Windows.Forms.TextBox();
			this.txt_4m_MIN_QRB = new System.Windows.Forms.TextBox();
			this.txt_2m_MIN_QRB = new System.Windows.Forms.TextBox();
			this.txt_ALL_MIN_QRB_DOUBLE = new System.Windows.Forms.TextBox();
			this.txt_6m_MAX_QRB = new System.Windows.Forms.TextBox();
			this.chk_SHOW_ES_WORLDWIDE = new System.Windows.Forms.CheckBox();
			this.chkES_144JT65 = new System.Windows.Forms.CheckBox();
			this.cboMASL = new System.Windows.Forms.ComboBox();
			this.chkES_144200 = new System.Windows.Forms.CheckBox();
			this.cbo_es_alarm_qrb = new System.Windows.Forms.ComboBox();
			this.chkCutMuf = new System.Windows.Forms.CheckBox();
			this.chkEsWithFreq = new System.Windows.Forms.CheckBox();
			this.chkMufFilter = new System.Windows.Forms.CheckBox();
			this.chkES_70JT6M = new System.Windows.Forms.CheckBox();
			this.MenuStrip1 = new System.Windows.Forms.MenuStrip();
			this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.chkForceMskAuto = new System.Windows.Forms.CheckBox();
			Label1 = new System.Windows.Forms.Label();
			Label2 = new System.Windows.Forms.Label();
			Label3 = new System.Windows.Forms.Label();
			Label4 = new System.Windows.Forms.Label();
			Label5 = new System.Windows.Forms.Label();
			Label6 = new System.Windows.Forms.Label();
			Label7 = new System.Windows.Forms.Label();
			Label8 = new System.Windows.Forms.Label();
			Label9 = new System.Windows.Forms.Label();
			Label10 = new System.Windows.Forms.Label();
			cmdUpdate = new System.Windows.Forms.Button();
			Label11 = new System.Windows.Forms.Label();
			ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
			Label12 = new System.Windows.Forms.Label();
			cmdDefaults = new System.Windows.Forms.Button();
			this.MenuStrip1.SuspendLayout();
			this.SuspendLayout();
			//
			//Label1
			//
			Label1.Location = new System.Drawing.Point(75, 249);
			Label1.Name = "Label1";
			Label1.Size = new System.Drawing.Size(152, 24);
			Label1.TabIndex = 16;
			Label1.Text = "E layer height";
			Label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			ToolTip1.SetToolTip(Label1, "The height of the e layer. Min is 80, max is 160 (qrb in km)");
			//
			//Label2
			//
			Label2.Location = new System.Drawing.Point(75, 297);
			Label2.Name = "Label2";
			Label2.Size = new System.Drawing.Size(152, 24);
			Label2.TabIndex = 20;
			Label2.Text = "ES Alarm min MUF";
			Label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			ToolTip1.SetToolTip(Label2, "This is the min MUF the ES alarm will sound, value between 14 and 144");
			//
			//Label3
			//
			Label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label3.Location = new System.Drawing.Point(0, 0);
			Label3.Name = "Label3";
			Label3.Size = new System.Drawing.Size(267, 24);
			Label3.TabIndex = 0;
			Label3.Text = "GENERAL";
			//
			//Label4
			//
			Label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label4.Location = new System.Drawing.Point(265, 0);
			Label4.Name = "Label4";
			Label4.Size = new System.Drawing.Size(243, 23);
			Label4.TabIndex = 25;
			Label4.Text = "DOUBLE HOP";
			//
			//Label5
			//
			Label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label5.Location = new System.Drawing.Point(281, 105);
			Label5.Name = "Label5";
			Label5.Size = new System.Drawing.Size(223, 20);
			Label5.TabIndex = 32;
			Label5.Text = "MIN / MAX QRBs";
			//
			//Label6
			//
			Label6.Location = new System.Drawing.Point(369, 152);
			Label6.Name = "Label6";
			Label6.Size = new System.Drawing.Size(136, 24);
			Label6.TabIndex = 36;
			Label6.Text = "4m Min ES Qrb";
			Label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			ToolTip1.SetToolTip(Label6, "Min 4m es qrb in km, values between 280 and the max (taken from the minimum doub" + "le hop) qrb. WARNING, setting this too low WILL GIVE FALSE CALCS.. YOU HAVE BEEN " + "WARNED");
			//
			//Label7
			//
			Label7.Location = new System.Drawing.Point(369, 128);
			Label7.Name = "Label7";
			Label7.Size = new System.Drawing.Size(136, 24);
			Label7.TabIndex = 34;
			Label7.Text = "6m Min ES Qrb";
			Label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			ToolTip1.SetToolTip(Label7, "Min 6m es qrb in km, values between 100 and the max (taken from the minimum doub" + "le hop) qrb. WARNING, setting this too low WILL GIVE FALSE CALCS.. YOU HAVE BEEN " + "WARNED");
			//
			//Label8
			//
			Label8.Location = new System.Drawing.Point(369, 176);
			Label8.Name = "Label8";
			Label8.Size = new System.Drawing.Size(136, 24);
			Label8.TabIndex = 2;
			Label8.Text = "2m Min ES Qrb";
			Label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			ToolTip1.SetToolTip(Label8, "Min 2m es qrb in km, values between 720 and the max (taken from the minimum doub" + "le hop) qrb. WARNING, setting this too low WILL GIVE FALSE CALCS.. YOU HAVE BEEN " + "WARNED");
			//
			//Label9
			//
			Label9.Location = new System.Drawing.Point(369, 224);
			Label9.Name = "Label9";
			Label9.Size = new System.Drawing.Size(136, 24);
			Label9.TabIndex = 5;
			Label9.Text = "Min ES Double hop Qrb";
			Label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			ToolTip1.SetToolTip(Label9, "Min ES qrb in km for double hop ES, values between 1000 and 5200");
			//
			//Label10
			//
			Label10.Location = new System.Drawing.Point(369, 200);
			Label10.Name = "Label10";
			Label10.Size = new System.Drawing.Size(136, 24);
			Label10.TabIndex = 3;
			Label10.Text = "Max 6m ES Qrb";
			Label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			ToolTip1.SetToolTip(Label10, "Max 6m es qrb in km, values between  the  minimum double hop qrb and 14000");
			//
			//cmdUpdate
			//
			cmdUpdate.Location = new System.Drawing.Point(372, 313);
			cmdUpdate.Name = "cmdUpdate";
			cmdUpdate.Size = new System.Drawing.Size(136, 31);
			cmdUpdate.TabIndex = 9;
			cmdUpdate.Text = "&UPDATE";
			ToolTip1.SetToolTip(cmdUpdate, "Update the es rules you have set in this window");
			cmdUpdate.Click += new System.EventHandler(cmdUpdate_Click);
			//
			//Label11
			//
			Label11.Location = new System.Drawing.Point(75, 273);
			Label11.Name = "Label11";
			Label11.Size = new System.Drawing.Size(152, 24);
			Label11.TabIndex = 18;
			Label11.Text = "User MASL";
			Label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			ToolTip1.SetToolTip(Label11, "This is your height above sea level");
			//
			//chkES_144050
			//
			this.chkES_144050.Location = new System.Drawing.Point(8, 24);
			this.chkES_144050.Name = "chkES_144050";
			this.chkES_144050.Size = new System.Drawing.Size(224, 16);
			this.chkES_144050.TabIndex = 2;
			this.chkES_144050.Text = "Count 144.045<>144.065 as es?";
			ToolTip1.SetToolTip(this.chkES_144050, "Count any spots that fit the QRB for es but do not state ES in the DX spot");
			//
			//chkES_144300
			//
			this.chkES_144300.Location = new System.Drawing.Point(8, 68);
			this.chkES_144300.Name = "chkES_144300";
			this.chkES_144300.Size = new System.Drawing.Size(224, 16);
			this.chkES_144300.TabIndex = 4;
			this.chkES_144300.Text = "Count 144.260<>144.340 as es?";
			ToolTip1.SetToolTip(this.chkES_144300, "Count any spots that fit the QRB for es but do not state ES in the DX spot");
			//
			//chkES_50JT6M
			//
			this.chkES_50JT6M.Location = new System.Drawing.Point(8, 90);
			this.chkES_50JT6M.Name = "chkES_50JT6M";
			this.chkES_50JT6M.Size = new System.Drawing.Size(224, 18);
			this.chkES_50JT6M.TabIndex = 5;
			this.chkES_50JT6M.Text = "Count 50.260<>50.300 as Digi?";
			ToolTip1.SetToolTip(this.chkES_50JT6M, "Count spots in this range as digital modes as most are spotted excluding mode");
			//
			//chkES_144WSJT
			//
			this.chkES_144WSJT.Location = new System.Drawing.Point(8, 138);
			this.chkES_144WSJT.Name = "chkES_144WSJT";
			this.chkES_144WSJT.Size = new System.Drawing.Size(224, 16);
			this.chkES_144WSJT.TabIndex = 7;
			this.chkES_144WSJT.Text = "Count 144.340<>144.400 as WSJT?";
			ToolTip1.SetToolTip(this.chkES_144WSJT, "Count spots in this range as digital modes as most are spotted excluding mode");
			//
			//cboE_Layer_Height
			//
			this.cboE_Layer_Height.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboE_Layer_Height.Location = new System.Drawing.Point(3, 252);
			this.cboE_Layer_Height.Name = "cboE_Layer_Height";
			this.cboE_Layer_Height.Size = new System.Drawing.Size(64, 21);
			this.cboE_Layer_Height.TabIndex = 15;
			ToolTip1.SetToolTip(this.cboE_Layer_Height, "The height of the e layer. Min is 80, max is 160 (qrb in km)");
			//
			//cbo_ES_Alarm
			//
			this.cbo_ES_Alarm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbo_ES_Alarm.Location = new System.Drawing.Point(3, 300);
			this.cbo_ES_Alarm.Name = "cbo_ES_Alarm";
			this.cbo_ES_Alarm.Size = new System.Drawing.Size(64, 21);
			this.cbo_ES_Alarm.TabIndex = 19;
			ToolTip1.SetToolTip(this.cbo_ES_Alarm, "This is the min MUF the ES alarm will sound, value between 14 and 144");
			//
			//chk_6m_Double
			//
			this.chk_6m_Double.Location = new System.Drawing.Point(265, 28);
			this.chk_6m_Double.Name = "chk_6m_Double";
			this.chk_6m_Double.Size = new System.Drawing.Size(224, 18);
			this.chk_6m_Double.TabIndex = 26;
			this.chk_6m_Double.Text = "Calculate 50MHz double hop?";
			ToolTip1.SetToolTip(this.chk_6m_Double, "If you wish to Calculate 50MHz double hop then tick this");
			//
			//chk_4m_Double
			//
			this.chk_4m_Double.Location = new System.Drawing.Point(265, 50);
			this.chk_4m_Double.Name = "chk_4m_Double";
			this.chk_4m_Double.Size = new System.Drawing.Size(224, 18);
			this.chk_4m_Double.TabIndex = 27;
			this.chk_4m_Double.Text = "Calculate 70MHz double hop?";
			ToolTip1.SetToolTip(this.chk_4m_Double, "If you wish to Calculate 70MHz double hop then tick this");
			//
			//chk_2m_Double
			//
			this.chk_2m_Double.Location = new System.Drawing.Point(265, 71);
			this.chk_2m_Double.Name = "chk_2m_Double";
			this.chk_2m_Double.Size = new System.Drawing.Size(224, 19);
			this.chk_2m_Double.TabIndex = 28;
			this.chk_2m_Double.Text = "Calculate 144MHz double hop?";
			ToolTip1.SetToolTip(this.chk_2m_Double, "If you wish to Calculate 144MHz double hop then tick this");
			//
			//txt_6m_MIN_QRB
			//
			this.txt_6m_MIN_QRB.Location = new System.Drawing.Point(281, 128);
			this.txt_6m_MIN_QRB.MaxLength = 4;
			this.txt_6m_MIN_QRB.Name = "txt_6m_MIN_QRB";
			this.txt_6m_MIN_QRB.Size = new System.Drawing.Size(80, 20);
			this.txt_6m_MIN_QRB.TabIndex = 33;
			ToolTip1.SetToolTip(this.txt_6m_MIN_QRB, "Min 6m es qrb in km, values between 100 and the max (taken from the minimum doub" + "le hop) qrb. \r\nWARNING, setting this too low WILL GIVE FALSE CALCS.. YOU HAVE BEE" + "N WARNED");
			//
			//txt_4m_MIN_QRB
			//
			this.txt_4m_MIN_QRB.Location = new System.Drawing.Point(281, 152);
			this.txt_4m_MIN_QRB.MaxLength = 4;
			this.txt_4m_MIN_QRB.Name = "txt_4m_MIN_QRB";
			this.txt_4m_MIN_QRB.Size = new System.Drawing.Size(80, 20);
			this.txt_4m_MIN_QRB.TabIndex = 35;
			ToolTip1.SetToolTip(this.txt_4m_MIN_QRB, "Min 4m es qrb in km, values between 280 and the max (taken from the minimum doub" + "le hop) qrb.\r\nWARNING, setting this too low WILL GIVE FALSE CALCS.. YOU HAVE BEEN" + " WARNED");
			//
			//txt_2m_MIN_QRB
			//
			this.txt_2m_MIN_QRB.Location = new System.Drawing.Point(281, 176);
			this.txt_2m_MIN_QRB.MaxLength = 4;
			this.txt_2m_MIN_QRB.Name = "txt_2m_MIN_QRB";
			this.txt_2m_MIN_QRB.Size = new System.Drawing.Size(80, 20);
			this.txt_2m_MIN_QRB.TabIndex = 37;
			ToolTip1.SetToolTip(this.txt_2m_MIN_QRB, "Min 2m es qrb in km, values between 720 and the max (taken from the minimum doub" + "le hop) qrb.\r\nWARNING, setting this too low WILL GIVE FALSE CALCS.. YOU HAVE BEEN" + " WARNED");
			//
			//txt_ALL_MIN_QRB_DOUBLE
			//
			this.txt_ALL_MIN_QRB_DOUBLE.Location = new System.Drawing.Point(281, 224);
			this.txt_ALL_MIN_QRB_DOUBLE.MaxLength = 5;
			this.txt_ALL_MIN_QRB_DOUBLE.Name = "txt_ALL_MIN_QRB_DOUBLE";
			this.txt_ALL_MIN_QRB_DOUBLE.Size = new System.Drawing.Size(80, 20);
			this.txt_ALL_MIN_QRB_DOUBLE.TabIndex = 4;
			ToolTip1.SetToolTip(this.txt_ALL_MIN_QRB_DOUBLE, "Min ES qrb in km for double hop ES, values between 1000 and 5200");
			//
			//txt_6m_MAX_QRB
			//
			this.txt_6m_MAX_QRB.Location = new System.Drawing.Point(281, 200);
			this.txt_6m_MAX_QRB.MaxLength = 5;
			this.txt_6m_MAX_QRB.Name = "txt_6m_MAX_QRB";
			this.txt_6m_MAX_QRB.Size = new System.Drawing.Size(80, 20);
			this.txt_6m_MAX_QRB.TabIndex = 1;
			ToolTip1.SetToolTip(this.txt_6m_MAX_QRB, "Max 6m es qrb in km, values between  the  minimum double hop qrb and 14000");
			//
			//chk_SHOW_ES_WORLDWIDE
			//
			this.chk_SHOW_ES_WORLDWIDE.Location = new System.Drawing.Point(281, 252);
			this.chk_SHOW_ES_WORLDWIDE.Name = "chk_SHOW_ES_WORLDWIDE";
			this.chk_SHOW_ES_WORLDWIDE.Size = new System.Drawing.Size(224, 16);
			this.chk_SHOW_ES_WORLDWIDE.TabIndex = 6;
			this.chk_SHOW_ES_WORLDWIDE.Text = "Show ES >5000km from U?";
			ToolTip1.SetToolTip(this.chk_SHOW_ES_WORLDWIDE, "Do you wish to show worldwide es");
			//
			//chkES_144JT65
			//
			this.chkES_144JT65.Location = new System.Drawing.Point(8, 160);
			this.chkES_144JT65.Name = "chkES_144JT65";
			this.chkES_144JT65.Size = new System.Drawing.Size(224, 16);
			this.chkES_144JT65.TabIndex = 8;
			this.chkES_144JT65.Text = "Count 144.100<>144.150 as JT65?";
			ToolTip1.SetToolTip(this.chkES_144JT65, "Count spots in this range as digital modes as most are spotted excluding mode");
			//
			//cboMASL
			//
			this.cboMASL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboMASL.Location = new System.Drawing.Point(3, 276);
			this.cboMASL.Name = "cboMASL";
			this.cboMASL.Size = new System.Drawing.Size(64, 21);
			this.cboMASL.TabIndex = 17;
			ToolTip1.SetToolTip(this.cboMASL, "This is your height above sea level");
			//
			//chkES_144200
			//
			this.chkES_144200.Location = new System.Drawing.Point(8, 46);
			this.chkES_144200.Name = "chkES_144200";
			this.chkES_144200.Size = new System.Drawing.Size(251, 16);
			this.chkES_144200.TabIndex = 3;
			this.chkES_144200.Text = "Count 144.165<>144.240 as es? (Americas)";
			ToolTip1.SetToolTip(this.chkES_144200, "Count any spots that fit the QRB for es but do not state ES in the DX spot.\r\nTh" + "is is intended for USA, Canada and South America users.");
			//
			//Label12
			//
			Label12.Location = new System.Drawing.Point(75, 321);
			Label12.Name = "Label12";
			Label12.Size = new System.Drawing.Size(152, 24);
			Label12.TabIndex = 22;
			Label12.Text = "ES Alarm max QRB";
			Label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			ToolTip1.SetToolTip(Label12, "This is the MAX qrb the ES alarm will sound based on distance from you to the ce" + "ntre-point.\r\nSet to zero to alarm on all.");
			//
			//cbo_es_alarm_qrb
			//
			this.cbo_es_alarm_qrb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbo_es_alarm_qrb.Location = new System.Drawing.Point(3, 324);
			this.cbo_es_alarm_qrb.Name = "cbo_es_alarm_qrb";
			this.cbo_es_alarm_qrb.Size = new System.Drawing.Size(64, 21);
			this.cbo_es_alarm_qrb.TabIndex = 21;
			ToolTip1.SetToolTip(this.cbo_es_alarm_qrb, "This is the MAX qrb the ES alarm will sound based on distance from you to the ce" + "ntre-point.\r\nSet to zero to alarm on all.");
			//
			//chkCutMuf
			//
			this.chkCutMuf.Location = new System.Drawing.Point(8, 182);
			this.chkCutMuf.Name = "chkCutMuf";
			this.chkCutMuf.Size = new System.Drawing.Size(224, 16);
			this.chkCutMuf.TabIndex = 9;
			this.chkCutMuf.Text = "Use cut down info in MUF data window?";
			ToolTip1.SetToolTip(this.chkCutMuf, "When ticked only the try from tyry to and MUF data displayed");
			//
			//chkEsWithFreq
			//
			this.chkEsWithFreq.Location = new System.Drawing.Point(281, 274);
			this.chkEsWithFreq.Name = "chkEsWithFreq";
			this.chkEsWithFreq.Size = new System.Drawing.Size(224, 17);
			this.chkEsWithFreq.TabIndex = 7;
			this.chkEsWithFreq.Text = "ES Alarm with originating spot freq?";
			ToolTip1.SetToolTip(this.chkEsWithFreq, "When ticked ES will be shouted plus where the originating spot came from i.e. ES" + "!! spot from 6m");
			//
			//chkMufFilter
			//
			this.chkMufFilter.Location = new System.Drawing.Point(8, 204);
			this.chkMufFilter.Name = "chkMufFilter";
			this.chkMufFilter.Size = new System.Drawing.Size(224, 17);
			this.chkMufFilter.TabIndex = 10;
			this.chkMufFilter.Text = "Apply DXC 1 filters to MUF window?";
			ToolTip1.SetToolTip(this.chkMufFilter, "When ticked frequency filters set in DXC 1 will apply to the MUF data window.");
			//
			//chkES_70JT6M
			//
			this.chkES_70JT6M.Location = new System.Drawing.Point(8, 114);
			this.chkES_70JT6M.Name = "chkES_70JT6M";
			this.chkES_70JT6M.Size = new System.Drawing.Size(224, 18);
			this.chkES_70JT6M.TabIndex = 6;
			this.chkES_70JT6M.Text = "Count 70.260<>70.295 as Digi?";
			ToolTip1.SetToolTip(this.chkES_70JT6M, "Count spots in this range as digital modes as most are spotted excluding mode");
			//
			//cmdDefaults
			//
			cmdDefaults.Location = new System.Drawing.Point(225, 313);
			cmdDefaults.Name = "cmdDefaults";
			cmdDefaults.Size = new System.Drawing.Size(136, 31);
			cmdDefaults.TabIndex = 8;
			cmdDefaults.Text = "&DEFAULTS";
			ToolTip1.SetToolTip(cmdDefaults, "Update the es rules to PRIRARIX default settings");
			cmdDefaults.Click += new System.EventHandler(cmdDefaults_Click);
			//
			//MenuStrip1
			//
			this.MenuStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
			this.MenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuHelp
		});
			this.MenuStrip1.Location = new System.Drawing.Point(0, 0);
			this.MenuStrip1.Name = "MenuStrip1";
			this.MenuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.MenuStrip1.Size = new System.Drawing.Size(517, 24);
			this.MenuStrip1.Stretch = false;
			this.MenuStrip1.TabIndex = 1;
			this.MenuStrip1.Text = "MenuStrip1";
			//
			//mnuHelp
			//
			this.mnuHelp.Name = "mnuHelp";
			this.mnuHelp.Size = new System.Drawing.Size(104, 20);
			this.mnuHelp.Text = "ES Settings Help";
			this.mnuHelp.Click += new System.EventHandler(this.mnuHelp_Click);
			//
			//chkForceMskAuto
			//
			this.chkForceMskAuto.Location = new System.Drawing.Point(8, 226);
			this.chkForceMskAuto.Name = "chkForceMskAuto";
			this.chkForceMskAuto.Size = new System.Drawing.Size(267, 17);
			this.chkForceMskAuto.TabIndex = 11;
			this.chkForceMskAuto.Text = "Force MSK/FSK mode calcs by qrb (not wise!)?";
			ToolTip1.SetToolTip(this.chkForceMskAuto, "When ticked the prop mode will be calculated by QRB. Only use this if people are" + " using FSK/MS144 duringh es openings.");
			//
			//frmES_Settings
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(517, 348);
			this.Controls.Add(this.chkForceMskAuto);
			this.Controls.Add(cmdDefaults);
			this.Controls.Add(this.chkES_70JT6M);
			this.Controls.Add(this.chkMufFilter);
			this.Controls.Add(this.chkEsWithFreq);
			this.Controls.Add(this.chkCutMuf);
			this.Controls.Add(Label12);
			this.Controls.Add(this.cbo_es_alarm_qrb);
			this.Controls.Add(this.chkES_144200);
			this.Controls.Add(cmdUpdate);
			this.Controls.Add(Label11);
			this.Controls.Add(this.cboMASL);
			this.Controls.Add(this.chkES_144JT65);
			this.Controls.Add(this.chk_SHOW_ES_WORLDWIDE);
			this.Controls.Add(Label10);
			this.Controls.Add(Label8);
			this.Controls.Add(Label9);
			this.Controls.Add(this.txt_6m_MAX_QRB);
			this.Controls.Add(this.txt_ALL_MIN_QRB_DOUBLE);
			this.Controls.Add(this.txt_2m_MIN_QRB);
			this.Controls.Add(this.txt_4m_MIN_QRB);
			this.Controls.Add(this.txt_6m_MIN_QRB);
			this.Controls.Add(Label7);
			this.Controls.Add(Label6);
			this.Controls.Add(this.chk_2m_Double);
			this.Controls.Add(this.chk_4m_Double);
			this.Controls.Add(this.chk_6m_Double);
			this.Controls.Add(Label5);
			this.Controls.Add(Label4);
			this.Controls.Add(Label3);
			this.Controls.Add(Label2);
			this.Controls.Add(this.cbo_ES_Alarm);
			this.Controls.Add(Label1);
			this.Controls.Add(this.cboE_Layer_Height);
			this.Controls.Add(this.chkES_144WSJT);
			this.Controls.Add(this.chkES_50JT6M);
			this.Controls.Add(this.chkES_144300);
			this.Controls.Add(this.chkES_144050);
			this.Controls.Add(this.MenuStrip1);
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.MainMenuStrip = this.MenuStrip1;
			this.Name = "frmES_Settings";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "ES Settings";
			this.MenuStrip1.ResumeLayout(false);
			this.MenuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Copies the shared options into the controls, filling each combo list before its Text is
		/// set so that the stored value has a matching entry.
		/// </summary>
		private void frmES_Settings_Load(System.Object sender, System.EventArgs e)
		{
			try {
				my_form_handlers();
				ES_THINGS.ES_OPTIONS temp_es = ES_THINGS.clsES_OPTIONS;
				try {
					// A registration failure is ignored so the settings still load.
					clsFORM_THINGS.ADD_TABBED_FORM(this.Handle.ToString(), "ES Settings");
				} catch {
				}

				// Placed at the top-left explicitly, since StartPosition is Manual.
				this.Left = 0;
				this.Top = 0;
				int x = 0;
				try {
					chkES_144050.Checked = temp_es.chkES_144050;
					chkES_144200.Checked = temp_es.chkES_144200;
					chkES_144300.Checked = temp_es.chkES_144300;
					chkES_50JT6M.Checked = temp_es.chkES_50JT6M;
					chkES_70JT6M.Checked = temp_es.chkES_70JT6M;
					chkES_144WSJT.Checked = temp_es.chkES_144WSJT;
					chkES_144JT65.Checked = temp_es.chkES_144JT65;
					chkEsWithFreq.Checked = temp_es.chkEsWithFreq;
				} catch {

				}

				try {
					x = 40;
					// Adds heights 40..500 as strings, a wider range than the 81..159 that Update
					// accepts without warning.
					while (x <= 500) {
						cboE_Layer_Height.Items.Add(x.ToString());
						x = x + 1;
					}
				} catch {
				}

				try {
					cboE_Layer_Height.Text = temp_es.cboE_Layer_Height.ToString();
				} catch {

				}

				try {
					x = 14;
					while (x <= 144) {
						cbo_ES_Alarm.Items.Add(x.ToString());
						x = x + 1;
					}
				} catch {
				}
				//0 is no alarm sound set by distance
				cbo_es_alarm_qrb.Items.Add("0");
				// One pass fills MASL with 1..5000 and the alarm-QRB list with 1201..5000, after
				// the 0 entry added above.
				try {
					x = 1;
					while (x <= 5000) {
						cboMASL.Items.Add(x.ToString());
						if (x > 1200) {
							cbo_es_alarm_qrb.Items.Add(x.ToString());
						}
						x = x + 1;
					}
				} catch {
				}

				// These assignments sit outside the inner try blocks, so a failure here skips the
				// remaining fields and is handled by the outer catch.
				cboMASL.Text = temp_es.cboE_USER_MASL.ToString();

				cbo_ES_Alarm.Text = temp_es.cbo_ES_Alarm.ToString();

				chk_6m_Double.Checked = temp_es.chk_6m_Double;
				chk_4m_Double.Checked = temp_es.chk_4m_Double;
				chk_2m_Double.Checked = temp_es.chk_2m_Double;

				chkCutMuf.Checked = temp_es.chkCutMuf;
				chkMufFilter.Checked = temp_es.chkMufFilter;

				txt_6m_MIN_QRB.Text = temp_es.txt_6m_MIN_QRB.ToString();
				txt_4m_MIN_QRB.Text = temp_es.txt_4m_MIN_QRB.ToString();
				txt_2m_MIN_QRB.Text = temp_es.txt_2m_MIN_QRB.ToString();
				txt_6m_MAX_QRB.Text = temp_es.txt_6m_MAX_QRB.ToString();
				txt_ALL_MIN_QRB_DOUBLE.Text = temp_es.txt_ALL_MIN_QRB_DOUBLE.ToString();

				chk_SHOW_ES_WORLDWIDE.Checked = temp_es.chk_SHOW_ES_WORLDWIDE;

				cbo_es_alarm_qrb.Text = temp_es.cbo_es_alarm_qrb.ToString();

				chkForceMskAuto.Checked = temp_es.chkForceMskAuto;
			} catch (Exception ex) {
				// Load errors are logged through ERROR_THINGS only, not shown to the user.
				ERROR_THINGS myerr = new ERROR_THINGS();
				myerr.ERR_HND("ES_SETTINGS.frmES_Settings_Load(" + ex.ToString() + ")");
			}
		}
	}

}
