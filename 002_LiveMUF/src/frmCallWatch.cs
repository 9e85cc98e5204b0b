/*
 * Edits a grid of 45 call-watch rows (indices 0 to 44), each made of a callsign text box, a band
 * combo, a colour swatch label and an alarm check box. The row controls are locals in
 * InitializeComponent, so every later step finds them by exact name, such as "txtCall7", in the
 * Controls collection. On load the form registers a tab entry keyed by its window handle and fills
 * the rows from the watcher record chosen by DXC_TYPE. Update writes all rows back into that
 * record and starts the settings saver. Clear All only resets the controls and saves nothing.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

#pragma warning disable IDE1006
namespace Live_MUF
{
	public class frmCallWatch : System.Windows.Forms.Form
	{
		FORM_THINGS clsFORM_THINGS = new FORM_THINGS();

		/// <summary>
		/// Picks the watcher record that LOAD_CURRENT and SAVE_CURRENT read and write; Load
		/// replaces it with the first three characters of the caption.
		/// </summary>
		string DXC_TYPE = "DXC";

		public frmCallWatch()
		{
			Load += frmCallWatch_Load;
			Activated += frmCallWatch_Activated;
			FormClosing += frmCallWatch_FormClosing;
			InitializeComponent();
		}
		
		private void frmCallWatch_FormClosing(System.Object eventSender, System.Windows.Forms.FormClosingEventArgs eventArgs)
		{
			try
			{
				// The handle string must match the key passed to ADD_TABBED_FORM; errors are
				// swallowed so closing is never blocked.
				clsFORM_THINGS.REMOVE_TABBED_FORM(Handle.ToString());
			}
			catch
			{
			}

		}
		
		private void frmCallWatch_Activated(System.Object eventSender, System.EventArgs eventArgs)
		{
			try
			{
				clsFORM_THINGS.FOCUS_TABBED_FORM(Handle.ToString());
			}
			catch ( Exception ex )
			{
			}
		}

		private void my_form_handlers()
		{
		}

		private void frmCallWatch_Load(System.Object eventSender, System.EventArgs eventArgs)
		{
			try
			{
				this.my_form_handlers();

				try
				{
					// A caption shorter than three characters makes Substring throw, which also
					// skips ADD_TABBED_FORM and leaves DXC_TYPE at "DXC".
					DXC_TYPE = this.Text.Substring(0, 3);
					this.clsFORM_THINGS.ADD_TABBED_FORM(Handle.ToString(), DXC_TYPE + " CallWatch");
				}
				catch ( Exception ex )
				{
				}

				this.Left = 0;
				this.Top = 0;
				// Runs after DXC_TYPE is set so the rows load from the matching record.
				LOAD_CURRENT();
			}
			catch
			{
			}
		}

		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			try
			{
				if ( disposing && this.components  != null )
				{
					this.components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// A field because SAVE_CURRENT writes its status text; the per-row controls are reachable
		/// only through Controls.
		/// </summary>
		private System.Windows.Forms.Label lblSettings;
		private System.Windows.Forms.ColorDialog dlgColours;
		private System.Windows.Forms.Label lblColour14;
		private System.Windows.Forms.Label lblColour29;
		private System.Windows.Forms.Label lblColour44;

		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCallWatch));
			System.Windows.Forms.ToolTip toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.lblSettings = new System.Windows.Forms.Label();
			this.dlgColours = new System.Windows.Forms.ColorDialog();
			this.lblColour14 = new System.Windows.Forms.Label();
			this.lblColour29 = new System.Windows.Forms.Label();
			this.lblColour44 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label1 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label2 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label3 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label4 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label15 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label16 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label17 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label18 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label19 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label20 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label21 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label22 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label23 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label24 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label25 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label26 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label27 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label28 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label29 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label30 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label31 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label32 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label33 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label34 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label35 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label36 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label37 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label38 = new System.Windows.Forms.Label();
			System.Windows.Forms.Button cmdUpdate = new System.Windows.Forms.Button();
			System.Windows.Forms.Button cmdClear = new System.Windows.Forms.Button();
			System.Windows.Forms.CheckBox chkEn0 = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.CheckBox chkEn1 = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.CheckBox chkEn2 = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.CheckBox chkEn3 = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.CheckBox chkEn4 = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.CheckBox chkEn5 = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.CheckBox chkEn6 = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.CheckBox chkEn7 = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.CheckBox chkEn8 = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.CheckBox chkEn9 = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.CheckBox chkEn19 = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.CheckBox chkEn18 = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.CheckBox chkEn17 = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.CheckBox chkEn16 = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.CheckBox chkEn15 = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.CheckBox chkEn14 = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.CheckBox chkEn13 = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.CheckBox chkEn12 = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.CheckBox chkEn11 = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.CheckBox chkEn10 = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.TextBox txtCall0 = new System.Windows.Forms.TextBox();
			System.Windows.Forms.CheckBox chkEn29 = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.CheckBox chkEn28 = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.CheckBox chkEn27 = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.CheckBox chkEn26 = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.CheckBox chkEn25 = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.CheckBox chkEn24 = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.CheckBox chkEn23 = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.CheckBox chkEn22 = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.CheckBox chkEn21 = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.CheckBox chkEn20 = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.CheckBox chkEn44 = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.CheckBox chkEn43 = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.CheckBox chkEn42 = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.CheckBox chkEn41 = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.CheckBox chkEn40 = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.CheckBox chkEn39 = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.CheckBox chkEn38 = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.CheckBox chkEn37 = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.CheckBox chkEn36 = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.CheckBox chkEn35 = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.CheckBox chkEn34 = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.CheckBox chkEn33 = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.CheckBox chkEn32 = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.CheckBox chkEn31 = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.CheckBox chkEn30 = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.Label Label80 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label5 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label6 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label7 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label8 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label9 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label10 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label11 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label12 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label13 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label14 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label49 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label50 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label51 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label52 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label53 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label54 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label55 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label56 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label57 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label58 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label68 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label69 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label70 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label71 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label72 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label78 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label79 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label Label81 = new System.Windows.Forms.Label();
			System.Windows.Forms.ComboBox cboFreq0 = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.ComboBox cboFreq1 = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.ComboBox cboFreq2 = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.ComboBox cboFreq3 = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.ComboBox cboFreq4 = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.ComboBox cboFreq5 = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.ComboBox cboFreq6 = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.ComboBox cboFreq7 = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.ComboBox cboFreq8 = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.ComboBox cboFreq9 = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.TextBox txtCall1 = new System.Windows.Forms.TextBox();
			System.Windows.Forms.TextBox txtCall2 = new System.Windows.Forms.TextBox();
			System.Windows.Forms.TextBox txtCall3 = new System.Windows.Forms.TextBox();
			System.Windows.Forms.TextBox txtCall4 = new System.Windows.Forms.TextBox();
			System.Windows.Forms.TextBox txtCall5 = new System.Windows.Forms.TextBox();
			System.Windows.Forms.TextBox txtCall6 = new System.Windows.Forms.TextBox();
			System.Windows.Forms.TextBox txtCall7 = new System.Windows.Forms.TextBox();
			System.Windows.Forms.TextBox txtCall8 = new System.Windows.Forms.TextBox();
			System.Windows.Forms.TextBox txtCall9 = new System.Windows.Forms.TextBox();
			System.Windows.Forms.Label lblColour0 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lblColour1 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lblColour2 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lblColour3 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lblColour4 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lblColour5 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lblColour6 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lblColour7 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lblColour8 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lblColour9 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lblColour19 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lblColour18 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lblColour17 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lblColour16 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lblColour15 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lblColour13 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lblColour12 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lblColour11 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lblColour10 = new System.Windows.Forms.Label();
			System.Windows.Forms.TextBox txtCall19 = new System.Windows.Forms.TextBox();
			System.Windows.Forms.TextBox txtCall18 = new System.Windows.Forms.TextBox();
			System.Windows.Forms.TextBox txtCall17 = new System.Windows.Forms.TextBox();
			System.Windows.Forms.TextBox txtCall16 = new System.Windows.Forms.TextBox();
			System.Windows.Forms.TextBox txtCall15 = new System.Windows.Forms.TextBox();
			System.Windows.Forms.TextBox txtCall14 = new System.Windows.Forms.TextBox();
			System.Windows.Forms.TextBox txtCall13 = new System.Windows.Forms.TextBox();
			System.Windows.Forms.TextBox txtCall12 = new System.Windows.Forms.TextBox();
			System.Windows.Forms.TextBox txtCall11 = new System.Windows.Forms.TextBox();
			System.Windows.Forms.TextBox txtCall10 = new System.Windows.Forms.TextBox();
			System.Windows.Forms.ComboBox cboFreq19 = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.ComboBox cboFreq18 = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.ComboBox cboFreq17 = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.ComboBox cboFreq16 = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.ComboBox cboFreq15 = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.ComboBox cboFreq14 = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.ComboBox cboFreq13 = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.ComboBox cboFreq12 = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.ComboBox cboFreq11 = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.ComboBox cboFreq10 = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.Label lblColour28 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lblColour27 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lblColour26 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lblColour25 = new System.Windows.Forms.Label();
			System.Windows.Forms.TextBox txtCall29 = new System.Windows.Forms.TextBox();
			System.Windows.Forms.TextBox txtCall28 = new System.Windows.Forms.TextBox();
			System.Windows.Forms.TextBox txtCall27 = new System.Windows.Forms.TextBox();
			System.Windows.Forms.TextBox txtCall26 = new System.Windows.Forms.TextBox();
			System.Windows.Forms.TextBox txtCall25 = new System.Windows.Forms.TextBox();
			System.Windows.Forms.ComboBox cboFreq29 = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.ComboBox cboFreq28 = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.ComboBox cboFreq27 = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.ComboBox cboFreq26 = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.ComboBox cboFreq25 = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.Label lblColour24 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lblColour23 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lblColour22 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lblColour21 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lblColour20 = new System.Windows.Forms.Label();
			System.Windows.Forms.TextBox txtCall24 = new System.Windows.Forms.TextBox();
			System.Windows.Forms.TextBox txtCall23 = new System.Windows.Forms.TextBox();
			System.Windows.Forms.TextBox txtCall22 = new System.Windows.Forms.TextBox();
			System.Windows.Forms.TextBox txtCall21 = new System.Windows.Forms.TextBox();
			System.Windows.Forms.TextBox txtCall20 = new System.Windows.Forms.TextBox();
			System.Windows.Forms.ComboBox cboFreq24 = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.ComboBox cboFreq23 = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.ComboBox cboFreq22 = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.ComboBox cboFreq21 = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.ComboBox cboFreq20 = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.Label lblColour43 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lblColour42 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lblColour41 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lblColour40 = new System.Windows.Forms.Label();
			System.Windows.Forms.TextBox txtCall44 = new System.Windows.Forms.TextBox();
			System.Windows.Forms.TextBox txtCall43 = new System.Windows.Forms.TextBox();
			System.Windows.Forms.TextBox txtCall42 = new System.Windows.Forms.TextBox();
			System.Windows.Forms.TextBox txtCall41 = new System.Windows.Forms.TextBox();
			System.Windows.Forms.TextBox txtCall40 = new System.Windows.Forms.TextBox();
			System.Windows.Forms.ComboBox cboFreq44 = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.ComboBox cboFreq43 = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.ComboBox cboFreq42 = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.ComboBox cboFreq41 = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.ComboBox cboFreq40 = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.Label lblColour39 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lblColour38 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lblColour37 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lblColour36 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lblColour35 = new System.Windows.Forms.Label();
			System.Windows.Forms.TextBox txtCall39 = new System.Windows.Forms.TextBox();
			System.Windows.Forms.TextBox txtCall38 = new System.Windows.Forms.TextBox();
			System.Windows.Forms.TextBox txtCall37 = new System.Windows.Forms.TextBox();
			System.Windows.Forms.TextBox txtCall36 = new System.Windows.Forms.TextBox();
			System.Windows.Forms.TextBox txtCall35 = new System.Windows.Forms.TextBox();
			System.Windows.Forms.ComboBox cboFreq39 = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.ComboBox cboFreq38 = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.ComboBox cboFreq37 = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.ComboBox cboFreq36 = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.ComboBox cboFreq35 = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.Label lblColour34 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lblColour33 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lblColour32 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lblColour31 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lblColour30 = new System.Windows.Forms.Label();
			System.Windows.Forms.TextBox txtCall34 = new System.Windows.Forms.TextBox();
			System.Windows.Forms.TextBox txtCall33 = new System.Windows.Forms.TextBox();
			System.Windows.Forms.TextBox txtCall32 = new System.Windows.Forms.TextBox();
			System.Windows.Forms.TextBox txtCall31 = new System.Windows.Forms.TextBox();
			System.Windows.Forms.TextBox txtCall30 = new System.Windows.Forms.TextBox();
			System.Windows.Forms.ComboBox cboFreq34 = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.ComboBox cboFreq33 = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.ComboBox cboFreq32 = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.ComboBox cboFreq31 = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.ComboBox cboFreq30 = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.Button mnuExit = new System.Windows.Forms.Button();
			this.SuspendLayout();
			Label1.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label1.Location = new System.Drawing.Point(32, 8);
			Label1.Name = "Label1";
			Label1.Size = new System.Drawing.Size(56, 16);
			Label1.TabIndex = 0;
			Label1.Text = "Callsign";

			Label2.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label2.Location = new System.Drawing.Point(199, 8);
			Label2.Name = "Label2";
			Label2.Size = new System.Drawing.Size(48, 16);
			Label2.TabIndex = 3;
			Label2.Text = "Alarm?";
			toolTip1.SetToolTip(Label2, "Enable the audible alarm for this watch?");

			Label3.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label3.Location = new System.Drawing.Point(155, 8);
			Label3.Name = "Label3";
			Label3.Size = new System.Drawing.Size(46, 16);
			Label3.TabIndex = 2;
			Label3.Text = "Colour";

			Label4.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label4.Location = new System.Drawing.Point(96, 8);
			Label4.Name = "Label4";
			Label4.Size = new System.Drawing.Size(48, 16);
			Label4.TabIndex = 1;
			Label4.Text = "Band";

			Label17.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label17.Location = new System.Drawing.Point(448, 9);
			Label17.Name = "Label17";
			Label17.Size = new System.Drawing.Size(48, 16);
			Label17.TabIndex = 78;
			Label17.Text = "Alarm?";
			toolTip1.SetToolTip(Label17, "Enable the audible alarm for this watch?");

			Label15.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label15.Location = new System.Drawing.Point(345, 9);
			Label15.Name = "Label15";
			Label15.Size = new System.Drawing.Size(48, 16);
			Label15.TabIndex = 76;
			Label15.Text = "Band";

			Label16.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label16.Location = new System.Drawing.Point(403, 9);
			Label16.Name = "Label16";
			Label16.Size = new System.Drawing.Size(46, 16);
			Label16.TabIndex = 77;
			Label16.Text = "Colour";

			Label18.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label18.Location = new System.Drawing.Point(281, 9);
			Label18.Name = "Label18";
			Label18.Size = new System.Drawing.Size(56, 16);
			Label18.TabIndex = 75;
			Label18.Text = "Callsign";

			Label19.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Label19.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label19.Location = new System.Drawing.Point(2, 266);
			Label19.Name = "Label19";
			Label19.Size = new System.Drawing.Size(24, 16);
			Label19.TabIndex = 50;
			Label19.Text = "11";
			Label19.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			Label20.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Label20.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label20.Location = new System.Drawing.Point(2, 290);
			Label20.Name = "Label20";
			Label20.Size = new System.Drawing.Size(24, 16);
			Label20.TabIndex = 55;
			Label20.Text = "12";
			Label20.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			Label21.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Label21.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label21.Location = new System.Drawing.Point(2, 338);
			Label21.Name = "Label21";
			Label21.Size = new System.Drawing.Size(24, 16);
			Label21.TabIndex = 65;
			Label21.Text = "14";
			Label21.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			Label22.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Label22.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label22.Location = new System.Drawing.Point(2, 314);
			Label22.Name = "Label22";
			Label22.Size = new System.Drawing.Size(24, 16);
			Label22.TabIndex = 60;
			Label22.Text = "13";
			Label22.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			Label23.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Label23.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label23.Location = new System.Drawing.Point(251, 74);
			Label23.Name = "Label23";
			Label23.Size = new System.Drawing.Size(24, 16);
			Label23.TabIndex = 89;
			Label23.Text = "18";
			Label23.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			Label24.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Label24.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label24.Location = new System.Drawing.Point(251, 50);
			Label24.Name = "Label24";
			Label24.Size = new System.Drawing.Size(24, 16);
			Label24.TabIndex = 84;
			Label24.Text = "17";
			Label24.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			Label25.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Label25.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label25.Location = new System.Drawing.Point(251, 26);
			Label25.Name = "Label25";
			Label25.Size = new System.Drawing.Size(24, 16);
			Label25.TabIndex = 79;
			Label25.Text = "16";
			Label25.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			Label26.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Label26.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label26.Location = new System.Drawing.Point(2, 362);
			Label26.Name = "Label26";
			Label26.Size = new System.Drawing.Size(24, 16);
			Label26.TabIndex = 70;
			Label26.Text = "15";
			Label26.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			Label27.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Label27.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label27.Location = new System.Drawing.Point(251, 121);
			Label27.Name = "Label27";
			Label27.Size = new System.Drawing.Size(24, 16);
			Label27.TabIndex = 99;
			Label27.Text = "20";
			Label27.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			Label28.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Label28.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label28.Location = new System.Drawing.Point(251, 97);
			Label28.Name = "Label28";
			Label28.Size = new System.Drawing.Size(24, 16);
			Label28.TabIndex = 94;
			Label28.Text = "19";
			Label28.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			Label29.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Label29.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label29.Location = new System.Drawing.Point(2, 239);
			Label29.Name = "Label29";
			Label29.Size = new System.Drawing.Size(24, 16);
			Label29.TabIndex = 45;
			Label29.Text = "10";
			Label29.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			Label30.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Label30.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label30.Location = new System.Drawing.Point(2, 215);
			Label30.Name = "Label30";
			Label30.Size = new System.Drawing.Size(24, 16);
			Label30.TabIndex = 40;
			Label30.Text = "9";
			Label30.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			Label31.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Label31.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label31.Location = new System.Drawing.Point(2, 192);
			Label31.Name = "Label31";
			Label31.Size = new System.Drawing.Size(24, 16);
			Label31.TabIndex = 35;
			Label31.Text = "8";
			Label31.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			Label32.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Label32.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label32.Location = new System.Drawing.Point(2, 168);
			Label32.Name = "Label32";
			Label32.Size = new System.Drawing.Size(24, 16);
			Label32.TabIndex = 30;
			Label32.Text = "7";
			Label32.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			Label33.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Label33.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label33.Location = new System.Drawing.Point(2, 144);
			Label33.Name = "Label33";
			Label33.Size = new System.Drawing.Size(24, 16);
			Label33.TabIndex = 25;
			Label33.Text = "6";
			Label33.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			Label34.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Label34.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label34.Location = new System.Drawing.Point(2, 120);
			Label34.Name = "Label34";
			Label34.Size = new System.Drawing.Size(24, 16);
			Label34.TabIndex = 20;
			Label34.Text = "5";
			Label34.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			Label35.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Label35.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label35.Location = new System.Drawing.Point(2, 96);
			Label35.Name = "Label35";
			Label35.Size = new System.Drawing.Size(24, 16);
			Label35.TabIndex = 15;
			Label35.Text = "4";
			Label35.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			Label36.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Label36.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label36.Location = new System.Drawing.Point(2, 72);
			Label36.Name = "Label36";
			Label36.Size = new System.Drawing.Size(24, 16);
			Label36.TabIndex = 10;
			Label36.Text = "3";
			Label36.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			Label37.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Label37.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label37.Location = new System.Drawing.Point(2, 48);
			Label37.Name = "Label37";
			Label37.Size = new System.Drawing.Size(24, 16);
			Label37.TabIndex = 5;
			Label37.Text = "2";
			Label37.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			Label38.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Label38.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label38.Location = new System.Drawing.Point(2, 24);
			Label38.Name = "Label38";
			Label38.Size = new System.Drawing.Size(24, 16);
			Label38.TabIndex = 0;
			Label38.Text = "1";
			Label38.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			cmdUpdate.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			cmdUpdate.Location = new System.Drawing.Point(516, 390);
			cmdUpdate.Name = "cmdUpdate";
			cmdUpdate.Size = new System.Drawing.Size(104, 32);
			cmdUpdate.TabIndex = 235;
			cmdUpdate.Text = "&Update";
			cmdUpdate.Click += cmdUpdate_Click;
			cmdClear.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			cmdClear.Location = new System.Drawing.Point(406, 390);
			cmdClear.Name = "cmdClear";
			cmdClear.Size = new System.Drawing.Size(104, 32);
			cmdClear.TabIndex = 234;
			cmdClear.Text = "&Clear All";
			cmdClear.Click += cmdClear_Click;
			chkEn0.Location = new System.Drawing.Point(210, 28);
			chkEn0.Name = "chkEn0";
			chkEn0.Size = new System.Drawing.Size(16, 16);
			chkEn0.TabIndex = 4;
			toolTip1.SetToolTip(chkEn0, "Enable the audible alarm for this watch?");
			chkEn1.Location = new System.Drawing.Point(210, 52);
			chkEn1.Name = "chkEn1";
			chkEn1.Size = new System.Drawing.Size(16, 16);
			chkEn1.TabIndex = 9;
			toolTip1.SetToolTip(chkEn1, "Enable the audible alarm for this watch?");
			chkEn2.Location = new System.Drawing.Point(210, 76);
			chkEn2.Name = "chkEn2";
			chkEn2.Size = new System.Drawing.Size(16, 16);
			chkEn2.TabIndex = 14;
			toolTip1.SetToolTip(chkEn2, "Enable the audible alarm for this watch?");
			chkEn3.Location = new System.Drawing.Point(210, 100);
			chkEn3.Name = "chkEn3";
			chkEn3.Size = new System.Drawing.Size(16, 16);
			chkEn3.TabIndex = 19;
			toolTip1.SetToolTip(chkEn3, "Enable the audible alarm for this watch?");
			chkEn4.Location = new System.Drawing.Point(210, 124);
			chkEn4.Name = "chkEn4";
			chkEn4.Size = new System.Drawing.Size(16, 16);
			chkEn4.TabIndex = 24;
			toolTip1.SetToolTip(chkEn4, "Enable the audible alarm for this watch?");
			chkEn5.Location = new System.Drawing.Point(210, 148);
			chkEn5.Name = "chkEn5";
			chkEn5.Size = new System.Drawing.Size(16, 16);
			chkEn5.TabIndex = 29;
			toolTip1.SetToolTip(chkEn5, "Enable the audible alarm for this watch?");
			chkEn6.Location = new System.Drawing.Point(210, 172);
			chkEn6.Name = "chkEn6";
			chkEn6.Size = new System.Drawing.Size(16, 16);
			chkEn6.TabIndex = 34;
			toolTip1.SetToolTip(chkEn6, "Enable the audible alarm for this watch?");
			chkEn7.Location = new System.Drawing.Point(210, 196);
			chkEn7.Name = "chkEn7";
			chkEn7.Size = new System.Drawing.Size(16, 16);
			chkEn7.TabIndex = 39;
			toolTip1.SetToolTip(chkEn7, "Enable the audible alarm for this watch?");
			chkEn8.Location = new System.Drawing.Point(210, 220);
			chkEn8.Name = "chkEn8";
			chkEn8.Size = new System.Drawing.Size(16, 16);
			chkEn8.TabIndex = 44;
			toolTip1.SetToolTip(chkEn8, "Enable the audible alarm for this watch?");
			chkEn9.Location = new System.Drawing.Point(210, 244);
			chkEn9.Name = "chkEn9";
			chkEn9.Size = new System.Drawing.Size(16, 16);
			chkEn9.TabIndex = 49;
			toolTip1.SetToolTip(chkEn9, "Enable the audible alarm for this watch?");
			chkEn19.Location = new System.Drawing.Point(459, 126);
			chkEn19.Name = "chkEn19";
			chkEn19.Size = new System.Drawing.Size(16, 16);
			chkEn19.TabIndex = 103;
			toolTip1.SetToolTip(chkEn19, "Enable the audible alarm for this watch?");
			chkEn18.Location = new System.Drawing.Point(459, 102);
			chkEn18.Name = "chkEn18";
			chkEn18.Size = new System.Drawing.Size(16, 16);
			chkEn18.TabIndex = 98;
			toolTip1.SetToolTip(chkEn18, "Enable the audible alarm for this watch?");
			chkEn17.Location = new System.Drawing.Point(459, 78);
			chkEn17.Name = "chkEn17";
			chkEn17.Size = new System.Drawing.Size(16, 16);
			chkEn17.TabIndex = 93;
			toolTip1.SetToolTip(chkEn17, "Enable the audible alarm for this watch?");
			chkEn16.Location = new System.Drawing.Point(459, 54);
			chkEn16.Name = "chkEn16";
			chkEn16.Size = new System.Drawing.Size(16, 16);
			chkEn16.TabIndex = 88;
			toolTip1.SetToolTip(chkEn16, "Enable the audible alarm for this watch?");
			chkEn15.Location = new System.Drawing.Point(459, 30);
			chkEn15.Name = "chkEn15";
			chkEn15.Size = new System.Drawing.Size(16, 16);
			chkEn15.TabIndex = 83;
			toolTip1.SetToolTip(chkEn15, "Enable the audible alarm for this watch?");
			chkEn14.Location = new System.Drawing.Point(210, 365);
			chkEn14.Name = "chkEn14";
			chkEn14.Size = new System.Drawing.Size(16, 16);
			chkEn14.TabIndex = 74;
			toolTip1.SetToolTip(chkEn14, "Enable the audible alarm for this watch?");
			chkEn13.Location = new System.Drawing.Point(210, 341);
			chkEn13.Name = "chkEn13";
			chkEn13.Size = new System.Drawing.Size(16, 16);
			chkEn13.TabIndex = 69;
			toolTip1.SetToolTip(chkEn13, "Enable the audible alarm for this watch?");
			chkEn12.Location = new System.Drawing.Point(210, 317);
			chkEn12.Name = "chkEn12";
			chkEn12.Size = new System.Drawing.Size(16, 16);
			chkEn12.TabIndex = 64;
			toolTip1.SetToolTip(chkEn12, "Enable the audible alarm for this watch?");
			chkEn11.Location = new System.Drawing.Point(210, 293);
			chkEn11.Name = "chkEn11";
			chkEn11.Size = new System.Drawing.Size(16, 16);
			chkEn11.TabIndex = 59;
			toolTip1.SetToolTip(chkEn11, "Enable the audible alarm for this watch?");
			chkEn10.Location = new System.Drawing.Point(210, 269);
			chkEn10.Name = "chkEn10";
			chkEn10.Size = new System.Drawing.Size(16, 16);
			chkEn10.TabIndex = 54;
			toolTip1.SetToolTip(chkEn10, "Enable the audible alarm for this watch?");
			txtCall0.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			txtCall0.Location = new System.Drawing.Point(32, 24);
			txtCall0.MaxLength = 10;
			txtCall0.Name = "txtCall0";
			txtCall0.Size = new System.Drawing.Size(56, 20);
			txtCall0.TabIndex = 1;
			toolTip1.SetToolTip(txtCall0, "Note: If this entry removed then call watch is disabled.");

			this.lblSettings.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			this.lblSettings.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.lblSettings.Location = new System.Drawing.Point(124, 397);
			this.lblSettings.Name = "lblSettings";
			this.lblSettings.Size = new System.Drawing.Size(279, 19);
			this.lblSettings.TabIndex = 233;
			this.lblSettings.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			toolTip1.SetToolTip(this.lblSettings, "These DXC filters are based on the frequencies for digimodes set in ES options, USE WITH CARE!");
			chkEn29.Location = new System.Drawing.Point(459, 368);
			chkEn29.Name = "chkEn29";
			chkEn29.Size = new System.Drawing.Size(16, 16);
			chkEn29.TabIndex = 153;
			toolTip1.SetToolTip(chkEn29, "Enable the audible alarm for this watch?");
			chkEn28.Location = new System.Drawing.Point(459, 344);
			chkEn28.Name = "chkEn28";
			chkEn28.Size = new System.Drawing.Size(16, 16);
			chkEn28.TabIndex = 148;
			toolTip1.SetToolTip(chkEn28, "Enable the audible alarm for this watch?");
			chkEn27.Location = new System.Drawing.Point(459, 320);
			chkEn27.Name = "chkEn27";
			chkEn27.Size = new System.Drawing.Size(16, 16);
			chkEn27.TabIndex = 143;
			toolTip1.SetToolTip(chkEn27, "Enable the audible alarm for this watch?");
			chkEn26.Location = new System.Drawing.Point(459, 296);
			chkEn26.Name = "chkEn26";
			chkEn26.Size = new System.Drawing.Size(16, 16);
			chkEn26.TabIndex = 138;
			toolTip1.SetToolTip(chkEn26, "Enable the audible alarm for this watch?");
			chkEn25.Location = new System.Drawing.Point(459, 272);
			chkEn25.Name = "chkEn25";
			chkEn25.Size = new System.Drawing.Size(16, 16);
			chkEn25.TabIndex = 133;
			toolTip1.SetToolTip(chkEn25, "Enable the audible alarm for this watch?");
			chkEn24.Location = new System.Drawing.Point(459, 247);
			chkEn24.Name = "chkEn24";
			chkEn24.Size = new System.Drawing.Size(16, 16);
			chkEn24.TabIndex = 128;
			toolTip1.SetToolTip(chkEn24, "Enable the audible alarm for this watch?");
			chkEn23.Location = new System.Drawing.Point(459, 223);
			chkEn23.Name = "chkEn23";
			chkEn23.Size = new System.Drawing.Size(16, 16);
			chkEn23.TabIndex = 123;
			toolTip1.SetToolTip(chkEn23, "Enable the audible alarm for this watch?");
			chkEn22.Location = new System.Drawing.Point(459, 199);
			chkEn22.Name = "chkEn22";
			chkEn22.Size = new System.Drawing.Size(16, 16);
			chkEn22.TabIndex = 118;
			toolTip1.SetToolTip(chkEn22, "Enable the audible alarm for this watch?");
			chkEn21.Location = new System.Drawing.Point(459, 175);
			chkEn21.Name = "chkEn21";
			chkEn21.Size = new System.Drawing.Size(16, 16);
			chkEn21.TabIndex = 113;
			toolTip1.SetToolTip(chkEn21, "Enable the audible alarm for this watch?");
			chkEn20.Location = new System.Drawing.Point(459, 151);
			chkEn20.Name = "chkEn20";
			chkEn20.Size = new System.Drawing.Size(16, 16);
			chkEn20.TabIndex = 109;
			toolTip1.SetToolTip(chkEn20, "Enable the audible alarm for this watch?");
			chkEn44.Location = new System.Drawing.Point(708, 366);
			chkEn44.Name = "chkEn44";
			chkEn44.Size = new System.Drawing.Size(16, 16);
			chkEn44.TabIndex = 232;
			toolTip1.SetToolTip(chkEn44, "Enable the audible alarm for this watch?");
			chkEn43.Location = new System.Drawing.Point(708, 342);
			chkEn43.Name = "chkEn43";
			chkEn43.Size = new System.Drawing.Size(16, 16);
			chkEn43.TabIndex = 227;
			toolTip1.SetToolTip(chkEn43, "Enable the audible alarm for this watch?");
			chkEn42.Location = new System.Drawing.Point(708, 318);
			chkEn42.Name = "chkEn42";
			chkEn42.Size = new System.Drawing.Size(16, 16);
			chkEn42.TabIndex = 222;
			toolTip1.SetToolTip(chkEn42, "Enable the audible alarm for this watch?");
			chkEn41.Location = new System.Drawing.Point(708, 294);
			chkEn41.Name = "chkEn41";
			chkEn41.Size = new System.Drawing.Size(16, 16);
			chkEn41.TabIndex = 217;
			toolTip1.SetToolTip(chkEn41, "Enable the audible alarm for this watch?");
			chkEn40.Location = new System.Drawing.Point(708, 270);
			chkEn40.Name = "chkEn40";
			chkEn40.Size = new System.Drawing.Size(16, 16);
			chkEn40.TabIndex = 212;
			toolTip1.SetToolTip(chkEn40, "Enable the audible alarm for this watch?");
			chkEn39.Location = new System.Drawing.Point(708, 245);
			chkEn39.Name = "chkEn39";
			chkEn39.Size = new System.Drawing.Size(16, 16);
			chkEn39.TabIndex = 207;
			toolTip1.SetToolTip(chkEn39, "Enable the audible alarm for this watch?");
			chkEn38.Location = new System.Drawing.Point(708, 221);
			chkEn38.Name = "chkEn38";
			chkEn38.Size = new System.Drawing.Size(16, 16);
			chkEn38.TabIndex = 202;
			toolTip1.SetToolTip(chkEn38, "Enable the audible alarm for this watch?");
			chkEn37.Location = new System.Drawing.Point(708, 197);
			chkEn37.Name = "chkEn37";
			chkEn37.Size = new System.Drawing.Size(16, 16);
			chkEn37.TabIndex = 197;
			toolTip1.SetToolTip(chkEn37, "Enable the audible alarm for this watch?");
			chkEn36.Location = new System.Drawing.Point(708, 173);
			chkEn36.Name = "chkEn36";
			chkEn36.Size = new System.Drawing.Size(16, 16);
			chkEn36.TabIndex = 192;
			toolTip1.SetToolTip(chkEn36, "Enable the audible alarm for this watch?");
			chkEn35.Location = new System.Drawing.Point(708, 149);
			chkEn35.Name = "chkEn35";
			chkEn35.Size = new System.Drawing.Size(16, 16);
			chkEn35.TabIndex = 187;
			toolTip1.SetToolTip(chkEn35, "Enable the audible alarm for this watch?");
			chkEn34.Location = new System.Drawing.Point(708, 124);
			chkEn34.Name = "chkEn34";
			chkEn34.Size = new System.Drawing.Size(16, 16);
			chkEn34.TabIndex = 182;
			toolTip1.SetToolTip(chkEn34, "Enable the audible alarm for this watch?");
			chkEn33.Location = new System.Drawing.Point(708, 100);
			chkEn33.Name = "chkEn33";
			chkEn33.Size = new System.Drawing.Size(16, 16);
			chkEn33.TabIndex = 177;
			toolTip1.SetToolTip(chkEn33, "Enable the audible alarm for this watch?");
			chkEn32.Location = new System.Drawing.Point(708, 76);
			chkEn32.Name = "chkEn32";
			chkEn32.Size = new System.Drawing.Size(16, 16);
			chkEn32.TabIndex = 172;
			toolTip1.SetToolTip(chkEn32, "Enable the audible alarm for this watch?");
			chkEn31.Location = new System.Drawing.Point(708, 52);
			chkEn31.Name = "chkEn31";
			chkEn31.Size = new System.Drawing.Size(16, 16);
			chkEn31.TabIndex = 167;
			toolTip1.SetToolTip(chkEn31, "Enable the audible alarm for this watch?");
			chkEn30.Location = new System.Drawing.Point(708, 28);
			chkEn30.Name = "chkEn30";
			chkEn30.Size = new System.Drawing.Size(16, 16);
			chkEn30.TabIndex = 162;
			toolTip1.SetToolTip(chkEn30, "Enable the audible alarm for this watch?");
			Label80.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label80.Location = new System.Drawing.Point(699, 8);
			Label80.Name = "Label80";
			Label80.Size = new System.Drawing.Size(48, 16);
			Label80.TabIndex = 157;
			Label80.Text = "Alarm?";
			toolTip1.SetToolTip(Label80, "Enable the audible alarm for this watch?");

			Label5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Label5.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label5.Location = new System.Drawing.Point(251, 241);
			Label5.Name = "Label5";
			Label5.Size = new System.Drawing.Size(24, 16);
			Label5.TabIndex = 124;
			Label5.Text = "25";
			Label5.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			Label6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Label6.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label6.Location = new System.Drawing.Point(251, 217);
			Label6.Name = "Label6";
			Label6.Size = new System.Drawing.Size(24, 16);
			Label6.TabIndex = 119;
			Label6.Text = "24";
			Label6.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			Label7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Label7.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label7.Location = new System.Drawing.Point(251, 194);
			Label7.Name = "Label7";
			Label7.Size = new System.Drawing.Size(24, 16);
			Label7.TabIndex = 114;
			Label7.Text = "23";
			Label7.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			Label8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Label8.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label8.Location = new System.Drawing.Point(251, 170);
			Label8.Name = "Label8";
			Label8.Size = new System.Drawing.Size(24, 16);
			Label8.TabIndex = 109;
			Label8.Text = "22";
			Label8.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			Label9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Label9.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label9.Location = new System.Drawing.Point(251, 146);
			Label9.Name = "Label9";
			Label9.Size = new System.Drawing.Size(24, 16);
			Label9.TabIndex = 104;
			Label9.Text = "21";
			Label9.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			Label10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Label10.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label10.Location = new System.Drawing.Point(251, 364);
			Label10.Name = "Label10";
			Label10.Size = new System.Drawing.Size(24, 16);
			Label10.TabIndex = 149;
			Label10.Text = "30";
			Label10.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			Label11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Label11.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label11.Location = new System.Drawing.Point(251, 340);
			Label11.Name = "Label11";
			Label11.Size = new System.Drawing.Size(24, 16);
			Label11.TabIndex = 144;
			Label11.Text = "29";
			Label11.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			Label12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Label12.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label12.Location = new System.Drawing.Point(251, 316);
			Label12.Name = "Label12";
			Label12.Size = new System.Drawing.Size(24, 16);
			Label12.TabIndex = 139;
			Label12.Text = "28";
			Label12.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			Label13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Label13.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label13.Location = new System.Drawing.Point(251, 292);
			Label13.Name = "Label13";
			Label13.Size = new System.Drawing.Size(24, 16);
			Label13.TabIndex = 134;
			Label13.Text = "27";
			Label13.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			Label14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Label14.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label14.Location = new System.Drawing.Point(251, 268);
			Label14.Name = "Label14";
			Label14.Size = new System.Drawing.Size(24, 16);
			Label14.TabIndex = 129;
			Label14.Text = "26";
			Label14.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			Label49.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Label49.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label49.Location = new System.Drawing.Point(500, 240);
			Label49.Name = "Label49";
			Label49.Size = new System.Drawing.Size(24, 16);
			Label49.TabIndex = 203;
			Label49.Text = "40";
			Label49.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			Label50.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Label50.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label50.Location = new System.Drawing.Point(500, 216);
			Label50.Name = "Label50";
			Label50.Size = new System.Drawing.Size(24, 16);
			Label50.TabIndex = 198;
			Label50.Text = "39";
			Label50.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			Label51.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Label51.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label51.Location = new System.Drawing.Point(500, 193);
			Label51.Name = "Label51";
			Label51.Size = new System.Drawing.Size(24, 16);
			Label51.TabIndex = 193;
			Label51.Text = "38";
			Label51.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			Label52.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Label52.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label52.Location = new System.Drawing.Point(500, 169);
			Label52.Name = "Label52";
			Label52.Size = new System.Drawing.Size(24, 16);
			Label52.TabIndex = 188;
			Label52.Text = "37";
			Label52.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			Label53.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Label53.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label53.Location = new System.Drawing.Point(500, 145);
			Label53.Name = "Label53";
			Label53.Size = new System.Drawing.Size(24, 16);
			Label53.TabIndex = 183;
			Label53.Text = "36";
			Label53.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			Label54.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Label54.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label54.Location = new System.Drawing.Point(500, 363);
			Label54.Name = "Label54";
			Label54.Size = new System.Drawing.Size(24, 16);
			Label54.TabIndex = 228;
			Label54.Text = "45";
			Label54.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			Label55.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Label55.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label55.Location = new System.Drawing.Point(500, 339);
			Label55.Name = "Label55";
			Label55.Size = new System.Drawing.Size(24, 16);
			Label55.TabIndex = 223;
			Label55.Text = "44";
			Label55.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			Label56.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Label56.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label56.Location = new System.Drawing.Point(500, 315);
			Label56.Name = "Label56";
			Label56.Size = new System.Drawing.Size(24, 16);
			Label56.TabIndex = 218;
			Label56.Text = "43";
			Label56.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			Label57.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Label57.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label57.Location = new System.Drawing.Point(500, 291);
			Label57.Name = "Label57";
			Label57.Size = new System.Drawing.Size(24, 16);
			Label57.TabIndex = 213;
			Label57.Text = "42";
			Label57.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			Label58.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Label58.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label58.Location = new System.Drawing.Point(500, 267);
			Label58.Name = "Label58";
			Label58.Size = new System.Drawing.Size(24, 16);
			Label58.TabIndex = 208;
			Label58.Text = "41";
			Label58.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			Label68.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Label68.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label68.Location = new System.Drawing.Point(500, 120);
			Label68.Name = "Label68";
			Label68.Size = new System.Drawing.Size(24, 16);
			Label68.TabIndex = 178;
			Label68.Text = "35";
			Label68.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			Label69.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Label69.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label69.Location = new System.Drawing.Point(500, 96);
			Label69.Name = "Label69";
			Label69.Size = new System.Drawing.Size(24, 16);
			Label69.TabIndex = 173;
			Label69.Text = "34";
			Label69.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			Label70.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Label70.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label70.Location = new System.Drawing.Point(500, 73);
			Label70.Name = "Label70";
			Label70.Size = new System.Drawing.Size(24, 16);
			Label70.TabIndex = 168;
			Label70.Text = "33";
			Label70.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			Label71.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Label71.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label71.Location = new System.Drawing.Point(500, 49);
			Label71.Name = "Label71";
			Label71.Size = new System.Drawing.Size(24, 16);
			Label71.TabIndex = 163;
			Label71.Text = "32";
			Label71.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			Label72.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			Label72.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label72.Location = new System.Drawing.Point(500, 25);
			Label72.Name = "Label72";
			Label72.Size = new System.Drawing.Size(24, 16);
			Label72.TabIndex = 158;
			Label72.Text = "31";
			Label72.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			Label78.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label78.Location = new System.Drawing.Point(594, 8);
			Label78.Name = "Label78";
			Label78.Size = new System.Drawing.Size(48, 16);
			Label78.TabIndex = 155;
			Label78.Text = "Band";

			Label79.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label79.Location = new System.Drawing.Point(655, 8);
			Label79.Name = "Label79";
			Label79.Size = new System.Drawing.Size(46, 16);
			Label79.TabIndex = 156;
			Label79.Text = "Colour";

			Label81.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Label81.Location = new System.Drawing.Point(530, 8);
			Label81.Name = "Label81";
			Label81.Size = new System.Drawing.Size(56, 16);
			Label81.TabIndex = 154;
			Label81.Text = "Callsign";
			cboFreq0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboFreq0.Location = new System.Drawing.Point(96, 24);
			cboFreq0.Name = "cboFreq0";
			cboFreq0.Size = new System.Drawing.Size(64, 21);
			cboFreq0.TabIndex = 2;
			cboFreq1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboFreq1.Location = new System.Drawing.Point(96, 48);
			cboFreq1.Name = "cboFreq1";
			cboFreq1.Size = new System.Drawing.Size(64, 21);
			cboFreq1.TabIndex = 7;
			cboFreq2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboFreq2.Location = new System.Drawing.Point(96, 72);
			cboFreq2.Name = "cboFreq2";
			cboFreq2.Size = new System.Drawing.Size(64, 21);
			cboFreq2.TabIndex = 12;
			cboFreq3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboFreq3.Location = new System.Drawing.Point(96, 96);
			cboFreq3.Name = "cboFreq3";
			cboFreq3.Size = new System.Drawing.Size(64, 21);
			cboFreq3.TabIndex = 17;
			cboFreq4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboFreq4.Location = new System.Drawing.Point(96, 120);
			cboFreq4.Name = "cboFreq4";
			cboFreq4.Size = new System.Drawing.Size(64, 21);
			cboFreq4.TabIndex = 22;
			cboFreq5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboFreq5.Location = new System.Drawing.Point(96, 144);
			cboFreq5.Name = "cboFreq5";
			cboFreq5.Size = new System.Drawing.Size(64, 21);
			cboFreq5.TabIndex = 27;
			cboFreq6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboFreq6.Location = new System.Drawing.Point(96, 168);
			cboFreq6.Name = "cboFreq6";
			cboFreq6.Size = new System.Drawing.Size(64, 21);
			cboFreq6.TabIndex = 32;
			cboFreq7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboFreq7.Location = new System.Drawing.Point(96, 192);
			cboFreq7.Name = "cboFreq7";
			cboFreq7.Size = new System.Drawing.Size(64, 21);
			cboFreq7.TabIndex = 37;
			cboFreq8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboFreq8.Location = new System.Drawing.Point(96, 216);
			cboFreq8.Name = "cboFreq8";
			cboFreq8.Size = new System.Drawing.Size(64, 21);
			cboFreq8.TabIndex = 42;
			cboFreq9.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboFreq9.Location = new System.Drawing.Point(96, 240);
			cboFreq9.Name = "cboFreq9";
			cboFreq9.Size = new System.Drawing.Size(64, 21);
			cboFreq9.TabIndex = 47;
			txtCall1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			txtCall1.Location = new System.Drawing.Point(32, 48);
			txtCall1.MaxLength = 10;
			txtCall1.Name = "txtCall1";
			txtCall1.Size = new System.Drawing.Size(56, 20);
			txtCall1.TabIndex = 6;
			txtCall2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			txtCall2.Location = new System.Drawing.Point(32, 72);
			txtCall2.MaxLength = 10;
			txtCall2.Name = "txtCall2";
			txtCall2.Size = new System.Drawing.Size(56, 20);
			txtCall2.TabIndex = 11;
			txtCall3.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			txtCall3.Location = new System.Drawing.Point(32, 96);
			txtCall3.MaxLength = 10;
			txtCall3.Name = "txtCall3";
			txtCall3.Size = new System.Drawing.Size(56, 20);
			txtCall3.TabIndex = 16;
			txtCall4.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			txtCall4.Location = new System.Drawing.Point(32, 120);
			txtCall4.MaxLength = 10;
			txtCall4.Name = "txtCall4";
			txtCall4.Size = new System.Drawing.Size(56, 20);
			txtCall4.TabIndex = 21;
			txtCall5.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			txtCall5.Location = new System.Drawing.Point(32, 144);
			txtCall5.MaxLength = 10;
			txtCall5.Name = "txtCall5";
			txtCall5.Size = new System.Drawing.Size(56, 20);
			txtCall5.TabIndex = 26;
			txtCall6.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			txtCall6.Location = new System.Drawing.Point(32, 168);
			txtCall6.MaxLength = 10;
			txtCall6.Name = "txtCall6";
			txtCall6.Size = new System.Drawing.Size(56, 20);
			txtCall6.TabIndex = 31;
			txtCall7.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			txtCall7.Location = new System.Drawing.Point(32, 192);
			txtCall7.MaxLength = 10;
			txtCall7.Name = "txtCall7";
			txtCall7.Size = new System.Drawing.Size(56, 20);
			txtCall7.TabIndex = 36;
			txtCall8.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			txtCall8.Location = new System.Drawing.Point(32, 216);
			txtCall8.MaxLength = 10;
			txtCall8.Name = "txtCall8";
			txtCall8.Size = new System.Drawing.Size(56, 20);
			txtCall8.TabIndex = 41;
			txtCall9.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			txtCall9.Location = new System.Drawing.Point(32, 240);
			txtCall9.MaxLength = 10;
			txtCall9.Name = "txtCall9";
			txtCall9.Size = new System.Drawing.Size(56, 20);
			txtCall9.TabIndex = 46;
			lblColour0.BackColor = System.Drawing.SystemColors.Info;
			lblColour0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			lblColour0.Location = new System.Drawing.Point(184, 32);
			lblColour0.Name = "lblColour0";
			lblColour0.Size = new System.Drawing.Size(8, 8);
			lblColour0.TabIndex = 3;

			lblColour1.BackColor = System.Drawing.SystemColors.Info;
			lblColour1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			lblColour1.Location = new System.Drawing.Point(184, 56);
			lblColour1.Name = "lblColour1";
			lblColour1.Size = new System.Drawing.Size(8, 8);
			lblColour1.TabIndex = 8;

			lblColour2.BackColor = System.Drawing.SystemColors.Info;
			lblColour2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			lblColour2.Location = new System.Drawing.Point(184, 80);
			lblColour2.Name = "lblColour2";
			lblColour2.Size = new System.Drawing.Size(8, 8);
			lblColour2.TabIndex = 13;

			lblColour3.BackColor = System.Drawing.SystemColors.Info;
			lblColour3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			lblColour3.Location = new System.Drawing.Point(184, 104);
			lblColour3.Name = "lblColour3";
			lblColour3.Size = new System.Drawing.Size(8, 8);
			lblColour3.TabIndex = 18;

			lblColour4.BackColor = System.Drawing.SystemColors.Info;
			lblColour4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			lblColour4.Location = new System.Drawing.Point(184, 128);
			lblColour4.Name = "lblColour4";
			lblColour4.Size = new System.Drawing.Size(8, 8);
			lblColour4.TabIndex = 23;

			lblColour5.BackColor = System.Drawing.SystemColors.Info;
			lblColour5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			lblColour5.Location = new System.Drawing.Point(184, 152);
			lblColour5.Name = "lblColour5";
			lblColour5.Size = new System.Drawing.Size(8, 8);
			lblColour5.TabIndex = 28;

			lblColour6.BackColor = System.Drawing.SystemColors.Info;
			lblColour6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			lblColour6.Location = new System.Drawing.Point(184, 176);
			lblColour6.Name = "lblColour6";
			lblColour6.Size = new System.Drawing.Size(8, 8);
			lblColour6.TabIndex = 33;

			lblColour7.BackColor = System.Drawing.SystemColors.Info;
			lblColour7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			lblColour7.Location = new System.Drawing.Point(184, 200);
			lblColour7.Name = "lblColour7";
			lblColour7.Size = new System.Drawing.Size(8, 8);
			lblColour7.TabIndex = 38;

			lblColour8.BackColor = System.Drawing.SystemColors.Info;
			lblColour8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			lblColour8.Location = new System.Drawing.Point(184, 224);
			lblColour8.Name = "lblColour8";
			lblColour8.Size = new System.Drawing.Size(8, 8);
			lblColour8.TabIndex = 43;

			lblColour9.BackColor = System.Drawing.SystemColors.Info;
			lblColour9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			lblColour9.Location = new System.Drawing.Point(184, 248);
			lblColour9.Name = "lblColour9";
			lblColour9.Size = new System.Drawing.Size(8, 8);
			lblColour9.TabIndex = 48;

			lblColour19.BackColor = System.Drawing.SystemColors.Info;
			lblColour19.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			lblColour19.Location = new System.Drawing.Point(433, 129);
			lblColour19.Name = "lblColour19";
			lblColour19.Size = new System.Drawing.Size(8, 8);
			lblColour19.TabIndex = 102;

			lblColour18.BackColor = System.Drawing.SystemColors.Info;
			lblColour18.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			lblColour18.Location = new System.Drawing.Point(433, 105);
			lblColour18.Name = "lblColour18";
			lblColour18.Size = new System.Drawing.Size(8, 8);
			lblColour18.TabIndex = 97;

			lblColour17.BackColor = System.Drawing.SystemColors.Info;
			lblColour17.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			lblColour17.Location = new System.Drawing.Point(433, 81);
			lblColour17.Name = "lblColour17";
			lblColour17.Size = new System.Drawing.Size(8, 8);
			lblColour17.TabIndex = 92;

			lblColour16.BackColor = System.Drawing.SystemColors.Info;
			lblColour16.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			lblColour16.Location = new System.Drawing.Point(433, 57);
			lblColour16.Name = "lblColour16";
			lblColour16.Size = new System.Drawing.Size(8, 8);
			lblColour16.TabIndex = 87;

			lblColour15.BackColor = System.Drawing.SystemColors.Info;
			lblColour15.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			lblColour15.Location = new System.Drawing.Point(433, 33);
			lblColour15.Name = "lblColour15";
			lblColour15.Size = new System.Drawing.Size(8, 8);
			lblColour15.TabIndex = 82;

			lblColour13.BackColor = System.Drawing.SystemColors.Info;
			lblColour13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			lblColour13.Location = new System.Drawing.Point(184, 345);
			lblColour13.Name = "lblColour13";
			lblColour13.Size = new System.Drawing.Size(8, 8);
			lblColour13.TabIndex = 68;

			lblColour12.BackColor = System.Drawing.SystemColors.Info;
			lblColour12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			lblColour12.Location = new System.Drawing.Point(184, 321);
			lblColour12.Name = "lblColour12";
			lblColour12.Size = new System.Drawing.Size(8, 8);
			lblColour12.TabIndex = 63;

			lblColour11.BackColor = System.Drawing.SystemColors.Info;
			lblColour11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			lblColour11.Location = new System.Drawing.Point(184, 297);
			lblColour11.Name = "lblColour11";
			lblColour11.Size = new System.Drawing.Size(8, 8);
			lblColour11.TabIndex = 58;

			lblColour10.BackColor = System.Drawing.SystemColors.Info;
			lblColour10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			lblColour10.Location = new System.Drawing.Point(184, 273);
			lblColour10.Name = "lblColour10";
			lblColour10.Size = new System.Drawing.Size(8, 8);
			lblColour10.TabIndex = 53;

			txtCall19.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			txtCall19.Location = new System.Drawing.Point(281, 121);
			txtCall19.MaxLength = 10;
			txtCall19.Name = "txtCall19";
			txtCall19.Size = new System.Drawing.Size(56, 20);
			txtCall19.TabIndex = 100;

			txtCall18.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			txtCall18.Location = new System.Drawing.Point(281, 97);
			txtCall18.MaxLength = 10;
			txtCall18.Name = "txtCall18";
			txtCall18.Size = new System.Drawing.Size(56, 20);
			txtCall18.TabIndex = 95;

			txtCall17.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			txtCall17.Location = new System.Drawing.Point(281, 73);
			txtCall17.MaxLength = 10;
			txtCall17.Name = "txtCall17";
			txtCall17.Size = new System.Drawing.Size(56, 20);
			txtCall17.TabIndex = 90;

			txtCall16.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			txtCall16.Location = new System.Drawing.Point(281, 49);
			txtCall16.MaxLength = 10;
			txtCall16.Name = "txtCall16";
			txtCall16.Size = new System.Drawing.Size(56, 20);
			txtCall16.TabIndex = 85;

			txtCall15.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			txtCall15.Location = new System.Drawing.Point(281, 26);
			txtCall15.MaxLength = 10;
			txtCall15.Name = "txtCall15";
			txtCall15.Size = new System.Drawing.Size(56, 20);
			txtCall15.TabIndex = 80;

			txtCall14.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			txtCall14.Location = new System.Drawing.Point(32, 361);
			txtCall14.MaxLength = 10;
			txtCall14.Name = "txtCall14";
			txtCall14.Size = new System.Drawing.Size(56, 20);
			txtCall14.TabIndex = 71;

			txtCall13.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			txtCall13.Location = new System.Drawing.Point(32, 337);
			txtCall13.MaxLength = 10;
			txtCall13.Name = "txtCall13";
			txtCall13.Size = new System.Drawing.Size(56, 20);
			txtCall13.TabIndex = 66;

			txtCall12.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			txtCall12.Location = new System.Drawing.Point(32, 313);
			txtCall12.MaxLength = 10;
			txtCall12.Name = "txtCall12";
			txtCall12.Size = new System.Drawing.Size(56, 20);
			txtCall12.TabIndex = 61;

			txtCall11.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			txtCall11.Location = new System.Drawing.Point(32, 289);
			txtCall11.MaxLength = 10;
			txtCall11.Name = "txtCall11";
			txtCall11.Size = new System.Drawing.Size(56, 20);
			txtCall11.TabIndex = 56;

			txtCall10.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			txtCall10.Location = new System.Drawing.Point(32, 265);
			txtCall10.MaxLength = 10;
			txtCall10.Name = "txtCall10";
			txtCall10.Size = new System.Drawing.Size(56, 20);
			txtCall10.TabIndex = 51;

			cboFreq19.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboFreq19.Location = new System.Drawing.Point(345, 121);
			cboFreq19.Name = "cboFreq19";
			cboFreq19.Size = new System.Drawing.Size(64, 21);
			cboFreq19.TabIndex = 101;

			cboFreq18.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboFreq18.Location = new System.Drawing.Point(345, 97);
			cboFreq18.Name = "cboFreq18";
			cboFreq18.Size = new System.Drawing.Size(64, 21);
			cboFreq18.TabIndex = 96;

			cboFreq17.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboFreq17.Location = new System.Drawing.Point(345, 73);
			cboFreq17.Name = "cboFreq17";
			cboFreq17.Size = new System.Drawing.Size(64, 21);
			cboFreq17.TabIndex = 91;

			cboFreq16.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboFreq16.Location = new System.Drawing.Point(345, 49);
			cboFreq16.Name = "cboFreq16";
			cboFreq16.Size = new System.Drawing.Size(64, 21);
			cboFreq16.TabIndex = 86;

			cboFreq15.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboFreq15.Location = new System.Drawing.Point(345, 25);
			cboFreq15.Name = "cboFreq15";
			cboFreq15.Size = new System.Drawing.Size(64, 21);
			cboFreq15.TabIndex = 81;

			cboFreq14.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboFreq14.Location = new System.Drawing.Point(96, 361);
			cboFreq14.Name = "cboFreq14";
			cboFreq14.Size = new System.Drawing.Size(64, 21);
			cboFreq14.TabIndex = 72;

			cboFreq13.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboFreq13.Location = new System.Drawing.Point(96, 337);
			cboFreq13.Name = "cboFreq13";
			cboFreq13.Size = new System.Drawing.Size(64, 21);
			cboFreq13.TabIndex = 67;

			cboFreq12.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboFreq12.Location = new System.Drawing.Point(96, 313);
			cboFreq12.Name = "cboFreq12";
			cboFreq12.Size = new System.Drawing.Size(64, 21);
			cboFreq12.TabIndex = 62;

			cboFreq11.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboFreq11.Location = new System.Drawing.Point(96, 289);
			cboFreq11.Name = "cboFreq11";
			cboFreq11.Size = new System.Drawing.Size(64, 21);
			cboFreq11.TabIndex = 57;

			cboFreq10.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboFreq10.Location = new System.Drawing.Point(96, 265);
			cboFreq10.Name = "cboFreq10";
			cboFreq10.Size = new System.Drawing.Size(64, 21);
			cboFreq10.TabIndex = 52;

			lblColour28.BackColor = System.Drawing.SystemColors.Info;
			lblColour28.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			lblColour28.Location = new System.Drawing.Point(433, 347);
			lblColour28.Name = "lblColour28";
			lblColour28.Size = new System.Drawing.Size(8, 8);
			lblColour28.TabIndex = 147;

			lblColour27.BackColor = System.Drawing.SystemColors.Info;
			lblColour27.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			lblColour27.Location = new System.Drawing.Point(433, 323);
			lblColour27.Name = "lblColour27";
			lblColour27.Size = new System.Drawing.Size(8, 8);
			lblColour27.TabIndex = 142;

			lblColour26.BackColor = System.Drawing.SystemColors.Info;
			lblColour26.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			lblColour26.Location = new System.Drawing.Point(433, 299);
			lblColour26.Name = "lblColour26";
			lblColour26.Size = new System.Drawing.Size(8, 8);
			lblColour26.TabIndex = 137;

			lblColour25.BackColor = System.Drawing.SystemColors.Info;
			lblColour25.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			lblColour25.Location = new System.Drawing.Point(433, 275);
			lblColour25.Name = "lblColour25";
			lblColour25.Size = new System.Drawing.Size(8, 8);
			lblColour25.TabIndex = 132;

			txtCall29.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			txtCall29.Location = new System.Drawing.Point(281, 363);
			txtCall29.MaxLength = 10;
			txtCall29.Name = "txtCall29";
			txtCall29.Size = new System.Drawing.Size(56, 20);
			txtCall29.TabIndex = 150;

			txtCall28.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			txtCall28.Location = new System.Drawing.Point(281, 339);
			txtCall28.MaxLength = 10;
			txtCall28.Name = "txtCall28";
			txtCall28.Size = new System.Drawing.Size(56, 20);
			txtCall28.TabIndex = 145;

			txtCall27.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			txtCall27.Location = new System.Drawing.Point(281, 315);
			txtCall27.MaxLength = 10;
			txtCall27.Name = "txtCall27";
			txtCall27.Size = new System.Drawing.Size(56, 20);
			txtCall27.TabIndex = 140;

			txtCall26.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			txtCall26.Location = new System.Drawing.Point(281, 291);
			txtCall26.MaxLength = 10;
			txtCall26.Name = "txtCall26";
			txtCall26.Size = new System.Drawing.Size(56, 20);
			txtCall26.TabIndex = 135;

			txtCall25.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			txtCall25.Location = new System.Drawing.Point(281, 267);
			txtCall25.MaxLength = 10;
			txtCall25.Name = "txtCall25";
			txtCall25.Size = new System.Drawing.Size(56, 20);
			txtCall25.TabIndex = 130;

			cboFreq29.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboFreq29.Location = new System.Drawing.Point(345, 363);
			cboFreq29.Name = "cboFreq29";
			cboFreq29.Size = new System.Drawing.Size(64, 21);
			cboFreq29.TabIndex = 151;

			cboFreq28.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboFreq28.Location = new System.Drawing.Point(345, 339);
			cboFreq28.Name = "cboFreq28";
			cboFreq28.Size = new System.Drawing.Size(64, 21);
			cboFreq28.TabIndex = 146;

			cboFreq27.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboFreq27.Location = new System.Drawing.Point(345, 315);
			cboFreq27.Name = "cboFreq27";
			cboFreq27.Size = new System.Drawing.Size(64, 21);
			cboFreq27.TabIndex = 141;

			cboFreq26.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboFreq26.Location = new System.Drawing.Point(345, 291);
			cboFreq26.Name = "cboFreq26";
			cboFreq26.Size = new System.Drawing.Size(64, 21);
			cboFreq26.TabIndex = 136;

			cboFreq25.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboFreq25.Location = new System.Drawing.Point(345, 267);
			cboFreq25.Name = "cboFreq25";
			cboFreq25.Size = new System.Drawing.Size(64, 21);
			cboFreq25.TabIndex = 131;

			lblColour24.BackColor = System.Drawing.SystemColors.Info;
			lblColour24.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			lblColour24.Location = new System.Drawing.Point(433, 250);
			lblColour24.Name = "lblColour24";
			lblColour24.Size = new System.Drawing.Size(8, 8);
			lblColour24.TabIndex = 127;

			lblColour23.BackColor = System.Drawing.SystemColors.Info;
			lblColour23.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			lblColour23.Location = new System.Drawing.Point(433, 226);
			lblColour23.Name = "lblColour23";
			lblColour23.Size = new System.Drawing.Size(8, 8);
			lblColour23.TabIndex = 122;

			lblColour22.BackColor = System.Drawing.SystemColors.Info;
			lblColour22.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			lblColour22.Location = new System.Drawing.Point(433, 202);
			lblColour22.Name = "lblColour22";
			lblColour22.Size = new System.Drawing.Size(8, 8);
			lblColour22.TabIndex = 117;

			lblColour21.BackColor = System.Drawing.SystemColors.Info;
			lblColour21.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			lblColour21.Location = new System.Drawing.Point(433, 178);
			lblColour21.Name = "lblColour21";
			lblColour21.Size = new System.Drawing.Size(8, 8);
			lblColour21.TabIndex = 112;

			lblColour20.BackColor = System.Drawing.SystemColors.Info;
			lblColour20.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			lblColour20.Location = new System.Drawing.Point(433, 154);
			lblColour20.Name = "lblColour20";
			lblColour20.Size = new System.Drawing.Size(8, 8);
			lblColour20.TabIndex = 108;

			txtCall24.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			txtCall24.Location = new System.Drawing.Point(281, 242);
			txtCall24.MaxLength = 10;
			txtCall24.Name = "txtCall24";
			txtCall24.Size = new System.Drawing.Size(56, 20);
			txtCall24.TabIndex = 125;

			txtCall23.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			txtCall23.Location = new System.Drawing.Point(281, 218);
			txtCall23.MaxLength = 10;
			txtCall23.Name = "txtCall23";
			txtCall23.Size = new System.Drawing.Size(56, 20);
			txtCall23.TabIndex = 120;

			txtCall22.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			txtCall22.Location = new System.Drawing.Point(281, 194);
			txtCall22.MaxLength = 10;
			txtCall22.Name = "txtCall22";
			txtCall22.Size = new System.Drawing.Size(56, 20);
			txtCall22.TabIndex = 115;

			txtCall21.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			txtCall21.Location = new System.Drawing.Point(281, 170);
			txtCall21.MaxLength = 10;
			txtCall21.Name = "txtCall21";
			txtCall21.Size = new System.Drawing.Size(56, 20);
			txtCall21.TabIndex = 110;

			txtCall20.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			txtCall20.Location = new System.Drawing.Point(281, 146);
			txtCall20.MaxLength = 10;
			txtCall20.Name = "txtCall20";
			txtCall20.Size = new System.Drawing.Size(56, 20);
			txtCall20.TabIndex = 105;

			cboFreq24.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboFreq24.Location = new System.Drawing.Point(345, 242);
			cboFreq24.Name = "cboFreq24";
			cboFreq24.Size = new System.Drawing.Size(64, 21);
			cboFreq24.TabIndex = 126;

			cboFreq23.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboFreq23.Location = new System.Drawing.Point(345, 218);
			cboFreq23.Name = "cboFreq23";
			cboFreq23.Size = new System.Drawing.Size(64, 21);
			cboFreq23.TabIndex = 121;

			cboFreq22.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboFreq22.Location = new System.Drawing.Point(345, 194);
			cboFreq22.Name = "cboFreq22";
			cboFreq22.Size = new System.Drawing.Size(64, 21);
			cboFreq22.TabIndex = 116;

			cboFreq21.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboFreq21.Location = new System.Drawing.Point(345, 170);
			cboFreq21.Name = "cboFreq21";
			cboFreq21.Size = new System.Drawing.Size(64, 21);
			cboFreq21.TabIndex = 111;

			cboFreq20.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboFreq20.Location = new System.Drawing.Point(345, 146);
			cboFreq20.Name = "cboFreq20";
			cboFreq20.Size = new System.Drawing.Size(64, 21);
			cboFreq20.TabIndex = 106;

			lblColour43.BackColor = System.Drawing.SystemColors.Info;
			lblColour43.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			lblColour43.Location = new System.Drawing.Point(682, 346);
			lblColour43.Name = "lblColour43";
			lblColour43.Size = new System.Drawing.Size(8, 8);
			lblColour43.TabIndex = 226;

			lblColour42.BackColor = System.Drawing.SystemColors.Info;
			lblColour42.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			lblColour42.Location = new System.Drawing.Point(682, 322);
			lblColour42.Name = "lblColour42";
			lblColour42.Size = new System.Drawing.Size(8, 8);
			lblColour42.TabIndex = 221;

			lblColour41.BackColor = System.Drawing.SystemColors.Info;
			lblColour41.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			lblColour41.Location = new System.Drawing.Point(682, 298);
			lblColour41.Name = "lblColour41";
			lblColour41.Size = new System.Drawing.Size(8, 8);
			lblColour41.TabIndex = 216;

			lblColour40.BackColor = System.Drawing.SystemColors.Info;
			lblColour40.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			lblColour40.Location = new System.Drawing.Point(682, 274);
			lblColour40.Name = "lblColour40";
			lblColour40.Size = new System.Drawing.Size(8, 8);
			lblColour40.TabIndex = 211;

			txtCall44.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			txtCall44.Location = new System.Drawing.Point(530, 362);
			txtCall44.MaxLength = 10;
			txtCall44.Name = "txtCall44";
			txtCall44.Size = new System.Drawing.Size(56, 20);
			txtCall44.TabIndex = 229;

			txtCall43.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			txtCall43.Location = new System.Drawing.Point(530, 338);
			txtCall43.MaxLength = 10;
			txtCall43.Name = "txtCall43";
			txtCall43.Size = new System.Drawing.Size(56, 20);
			txtCall43.TabIndex = 224;

			txtCall42.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			txtCall42.Location = new System.Drawing.Point(530, 314);
			txtCall42.MaxLength = 10;
			txtCall42.Name = "txtCall42";
			txtCall42.Size = new System.Drawing.Size(56, 20);
			txtCall42.TabIndex = 219;

			txtCall41.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			txtCall41.Location = new System.Drawing.Point(530, 290);
			txtCall41.MaxLength = 10;
			txtCall41.Name = "txtCall41";
			txtCall41.Size = new System.Drawing.Size(56, 20);
			txtCall41.TabIndex = 214;

			txtCall40.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			txtCall40.Location = new System.Drawing.Point(530, 266);
			txtCall40.MaxLength = 10;
			txtCall40.Name = "txtCall40";
			txtCall40.Size = new System.Drawing.Size(56, 20);
			txtCall40.TabIndex = 209;

			cboFreq44.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboFreq44.Location = new System.Drawing.Point(594, 362);
			cboFreq44.Name = "cboFreq44";
			cboFreq44.Size = new System.Drawing.Size(64, 21);
			cboFreq44.TabIndex = 230;

			cboFreq43.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboFreq43.Location = new System.Drawing.Point(594, 338);
			cboFreq43.Name = "cboFreq43";
			cboFreq43.Size = new System.Drawing.Size(64, 21);
			cboFreq43.TabIndex = 225;

			cboFreq42.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboFreq42.Location = new System.Drawing.Point(594, 314);
			cboFreq42.Name = "cboFreq42";
			cboFreq42.Size = new System.Drawing.Size(64, 21);
			cboFreq42.TabIndex = 220;

			cboFreq41.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboFreq41.Location = new System.Drawing.Point(594, 290);
			cboFreq41.Name = "cboFreq41";
			cboFreq41.Size = new System.Drawing.Size(64, 21);
			cboFreq41.TabIndex = 215;

			cboFreq40.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboFreq40.Location = new System.Drawing.Point(594, 266);
			cboFreq40.Name = "cboFreq40";
			cboFreq40.Size = new System.Drawing.Size(64, 21);
			cboFreq40.TabIndex = 210;

			lblColour39.BackColor = System.Drawing.SystemColors.Info;
			lblColour39.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			lblColour39.Location = new System.Drawing.Point(682, 249);
			lblColour39.Name = "lblColour39";
			lblColour39.Size = new System.Drawing.Size(8, 8);
			lblColour39.TabIndex = 206;

			lblColour38.BackColor = System.Drawing.SystemColors.Info;
			lblColour38.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			lblColour38.Location = new System.Drawing.Point(682, 225);
			lblColour38.Name = "lblColour38";
			lblColour38.Size = new System.Drawing.Size(8, 8);
			lblColour38.TabIndex = 201;

			lblColour37.BackColor = System.Drawing.SystemColors.Info;
			lblColour37.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			lblColour37.Location = new System.Drawing.Point(682, 201);
			lblColour37.Name = "lblColour37";
			lblColour37.Size = new System.Drawing.Size(8, 8);
			lblColour37.TabIndex = 196;

			lblColour36.BackColor = System.Drawing.SystemColors.Info;
			lblColour36.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			lblColour36.Location = new System.Drawing.Point(682, 177);
			lblColour36.Name = "lblColour36";
			lblColour36.Size = new System.Drawing.Size(8, 8);
			lblColour36.TabIndex = 191;

			lblColour35.BackColor = System.Drawing.SystemColors.Info;
			lblColour35.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			lblColour35.Location = new System.Drawing.Point(682, 153);
			lblColour35.Name = "lblColour35";
			lblColour35.Size = new System.Drawing.Size(8, 8);
			lblColour35.TabIndex = 186;

			txtCall39.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			txtCall39.Location = new System.Drawing.Point(530, 241);
			txtCall39.MaxLength = 10;
			txtCall39.Name = "txtCall39";
			txtCall39.Size = new System.Drawing.Size(56, 20);
			txtCall39.TabIndex = 204;

			txtCall38.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			txtCall38.Location = new System.Drawing.Point(530, 217);
			txtCall38.MaxLength = 10;
			txtCall38.Name = "txtCall38";
			txtCall38.Size = new System.Drawing.Size(56, 20);
			txtCall38.TabIndex = 199;

			txtCall37.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			txtCall37.Location = new System.Drawing.Point(530, 193);
			txtCall37.MaxLength = 10;
			txtCall37.Name = "txtCall37";
			txtCall37.Size = new System.Drawing.Size(56, 20);
			txtCall37.TabIndex = 194;

			txtCall36.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			txtCall36.Location = new System.Drawing.Point(530, 169);
			txtCall36.MaxLength = 10;
			txtCall36.Name = "txtCall36";
			txtCall36.Size = new System.Drawing.Size(56, 20);
			txtCall36.TabIndex = 189;

			txtCall35.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			txtCall35.Location = new System.Drawing.Point(530, 145);
			txtCall35.MaxLength = 10;
			txtCall35.Name = "txtCall35";
			txtCall35.Size = new System.Drawing.Size(56, 20);
			txtCall35.TabIndex = 184;

			cboFreq39.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboFreq39.Location = new System.Drawing.Point(594, 241);
			cboFreq39.Name = "cboFreq39";
			cboFreq39.Size = new System.Drawing.Size(64, 21);
			cboFreq39.TabIndex = 205;

			cboFreq38.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboFreq38.Location = new System.Drawing.Point(594, 217);
			cboFreq38.Name = "cboFreq38";
			cboFreq38.Size = new System.Drawing.Size(64, 21);
			cboFreq38.TabIndex = 200;

			cboFreq37.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboFreq37.Location = new System.Drawing.Point(594, 193);
			cboFreq37.Name = "cboFreq37";
			cboFreq37.Size = new System.Drawing.Size(64, 21);
			cboFreq37.TabIndex = 195;

			cboFreq36.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboFreq36.Location = new System.Drawing.Point(594, 169);
			cboFreq36.Name = "cboFreq36";
			cboFreq36.Size = new System.Drawing.Size(64, 21);
			cboFreq36.TabIndex = 190;

			cboFreq35.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboFreq35.Location = new System.Drawing.Point(594, 145);
			cboFreq35.Name = "cboFreq35";
			cboFreq35.Size = new System.Drawing.Size(64, 21);
			cboFreq35.TabIndex = 185;

			lblColour34.BackColor = System.Drawing.SystemColors.Info;
			lblColour34.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			lblColour34.Location = new System.Drawing.Point(682, 128);
			lblColour34.Name = "lblColour34";
			lblColour34.Size = new System.Drawing.Size(8, 8);
			lblColour34.TabIndex = 181;

			lblColour33.BackColor = System.Drawing.SystemColors.Info;
			lblColour33.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			lblColour33.Location = new System.Drawing.Point(682, 104);
			lblColour33.Name = "lblColour33";
			lblColour33.Size = new System.Drawing.Size(8, 8);
			lblColour33.TabIndex = 176;

			lblColour32.BackColor = System.Drawing.SystemColors.Info;
			lblColour32.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			lblColour32.Location = new System.Drawing.Point(682, 80);
			lblColour32.Name = "lblColour32";
			lblColour32.Size = new System.Drawing.Size(8, 8);
			lblColour32.TabIndex = 171;

			lblColour31.BackColor = System.Drawing.SystemColors.Info;
			lblColour31.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			lblColour31.Location = new System.Drawing.Point(682, 56);
			lblColour31.Name = "lblColour31";
			lblColour31.Size = new System.Drawing.Size(8, 8);
			lblColour31.TabIndex = 166;

			lblColour30.BackColor = System.Drawing.SystemColors.Info;
			lblColour30.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			lblColour30.Location = new System.Drawing.Point(682, 32);
			lblColour30.Name = "lblColour30";
			lblColour30.Size = new System.Drawing.Size(8, 8);
			lblColour30.TabIndex = 161;

			txtCall34.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			txtCall34.Location = new System.Drawing.Point(530, 120);
			txtCall34.MaxLength = 10;
			txtCall34.Name = "txtCall34";
			txtCall34.Size = new System.Drawing.Size(56, 20);
			txtCall34.TabIndex = 179;

			txtCall33.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			txtCall33.Location = new System.Drawing.Point(530, 96);
			txtCall33.MaxLength = 10;
			txtCall33.Name = "txtCall33";
			txtCall33.Size = new System.Drawing.Size(56, 20);
			txtCall33.TabIndex = 174;

			txtCall32.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			txtCall32.Location = new System.Drawing.Point(530, 72);
			txtCall32.MaxLength = 10;
			txtCall32.Name = "txtCall32";
			txtCall32.Size = new System.Drawing.Size(56, 20);
			txtCall32.TabIndex = 169;

			txtCall31.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			txtCall31.Location = new System.Drawing.Point(530, 48);
			txtCall31.MaxLength = 10;
			txtCall31.Name = "txtCall31";
			txtCall31.Size = new System.Drawing.Size(56, 20);
			txtCall31.TabIndex = 164;

			txtCall30.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			txtCall30.Location = new System.Drawing.Point(530, 25);
			txtCall30.MaxLength = 10;
			txtCall30.Name = "txtCall30";
			txtCall30.Size = new System.Drawing.Size(56, 20);
			txtCall30.TabIndex = 159;

			cboFreq34.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboFreq34.Location = new System.Drawing.Point(594, 120);
			cboFreq34.Name = "cboFreq34";
			cboFreq34.Size = new System.Drawing.Size(64, 21);
			cboFreq34.TabIndex = 180;

			cboFreq33.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboFreq33.Location = new System.Drawing.Point(594, 96);
			cboFreq33.Name = "cboFreq33";
			cboFreq33.Size = new System.Drawing.Size(64, 21);
			cboFreq33.TabIndex = 175;

			cboFreq32.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboFreq32.Location = new System.Drawing.Point(594, 72);
			cboFreq32.Name = "cboFreq32";
			cboFreq32.Size = new System.Drawing.Size(64, 21);
			cboFreq32.TabIndex = 170;

			cboFreq31.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboFreq31.Location = new System.Drawing.Point(594, 48);
			cboFreq31.Name = "cboFreq31";
			cboFreq31.Size = new System.Drawing.Size(64, 21);
			cboFreq31.TabIndex = 165;

			cboFreq30.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboFreq30.Location = new System.Drawing.Point(594, 24);
			cboFreq30.Name = "cboFreq30";
			cboFreq30.Size = new System.Drawing.Size(64, 21);
			cboFreq30.TabIndex = 160;

			this.dlgColours.AnyColor = true;
			this.dlgColours.SolidColorOnly = true;

			this.lblColour14.BackColor = System.Drawing.SystemColors.Info;
			this.lblColour14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblColour14.Location = new System.Drawing.Point(184, 369);
			this.lblColour14.Name = "lblColour14";
			this.lblColour14.Size = new System.Drawing.Size(8, 8);
			this.lblColour14.TabIndex = 73;

			this.lblColour29.BackColor = System.Drawing.SystemColors.Info;
			this.lblColour29.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblColour29.Location = new System.Drawing.Point(433, 371);
			this.lblColour29.Name = "lblColour29";
			this.lblColour29.Size = new System.Drawing.Size(8, 8);
			this.lblColour29.TabIndex = 152;

			this.lblColour44.BackColor = System.Drawing.SystemColors.Info;
			this.lblColour44.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblColour44.Location = new System.Drawing.Point(682, 369);
			this.lblColour44.Name = "lblColour44";
			this.lblColour44.Size = new System.Drawing.Size(8, 8);
			this.lblColour44.TabIndex = 231;

			mnuExit.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			mnuExit.Location = new System.Drawing.Point(626, 390);
			mnuExit.Name = "mnuExit";
			mnuExit.Size = new System.Drawing.Size(104, 32);
			mnuExit.TabIndex = 236;
			mnuExit.Text = "E&xit";
			mnuExit.Click += mnuExit_Click;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(746, 427);
			this.Controls.Add(mnuExit);
			this.Controls.Add(this.lblColour44);
			this.Controls.Add(Label49);
			this.Controls.Add(Label50);
			this.Controls.Add(Label51);
			this.Controls.Add(Label52);
			this.Controls.Add(Label53);
			this.Controls.Add(Label54);
			this.Controls.Add(Label55);
			this.Controls.Add(Label56);
			this.Controls.Add(Label57);
			this.Controls.Add(Label58);
			this.Controls.Add(chkEn44);
			this.Controls.Add(chkEn43);
			this.Controls.Add(chkEn42);
			this.Controls.Add(chkEn41);
			this.Controls.Add(chkEn40);
			this.Controls.Add(lblColour43);
			this.Controls.Add(lblColour42);
			this.Controls.Add(lblColour41);
			this.Controls.Add(lblColour40);
			this.Controls.Add(txtCall44);
			this.Controls.Add(txtCall43);
			this.Controls.Add(txtCall42);
			this.Controls.Add(txtCall41);
			this.Controls.Add(txtCall40);
			this.Controls.Add(cboFreq44);
			this.Controls.Add(cboFreq43);
			this.Controls.Add(cboFreq42);
			this.Controls.Add(cboFreq41);
			this.Controls.Add(cboFreq40);
			this.Controls.Add(chkEn39);
			this.Controls.Add(chkEn38);
			this.Controls.Add(chkEn37);
			this.Controls.Add(chkEn36);
			this.Controls.Add(chkEn35);
			this.Controls.Add(lblColour39);
			this.Controls.Add(lblColour38);
			this.Controls.Add(lblColour37);
			this.Controls.Add(lblColour36);
			this.Controls.Add(lblColour35);
			this.Controls.Add(txtCall39);
			this.Controls.Add(txtCall38);
			this.Controls.Add(txtCall37);
			this.Controls.Add(txtCall36);
			this.Controls.Add(txtCall35);
			this.Controls.Add(cboFreq39);
			this.Controls.Add(cboFreq38);
			this.Controls.Add(cboFreq37);
			this.Controls.Add(cboFreq36);
			this.Controls.Add(cboFreq35);
			this.Controls.Add(Label68);
			this.Controls.Add(Label69);
			this.Controls.Add(Label70);
			this.Controls.Add(Label71);
			this.Controls.Add(Label72);
			this.Controls.Add(chkEn34);
			this.Controls.Add(chkEn33);
			this.Controls.Add(chkEn32);
			this.Controls.Add(chkEn31);
			this.Controls.Add(chkEn30);
			this.Controls.Add(lblColour34);
			this.Controls.Add(lblColour33);
			this.Controls.Add(lblColour32);
			this.Controls.Add(lblColour31);
			this.Controls.Add(lblColour30);
			this.Controls.Add(txtCall34);
			this.Controls.Add(txtCall33);
			this.Controls.Add(txtCall32);
			this.Controls.Add(txtCall31);
			this.Controls.Add(txtCall30);
			this.Controls.Add(cboFreq34);
			this.Controls.Add(cboFreq33);
			this.Controls.Add(cboFreq32);
			this.Controls.Add(cboFreq31);
			this.Controls.Add(cboFreq30);
			this.Controls.Add(Label78);
			this.Controls.Add(Label79);
			this.Controls.Add(Label80);
			this.Controls.Add(Label81);
			this.Controls.Add(Label5);
			this.Controls.Add(Label6);
			this.Controls.Add(Label7);
			this.Controls.Add(Label8);
			this.Controls.Add(Label9);
			this.Controls.Add(Label10);
			this.Controls.Add(Label11);
			this.Controls.Add(Label12);
			this.Controls.Add(Label13);
			this.Controls.Add(Label14);
			this.Controls.Add(chkEn29);
			this.Controls.Add(chkEn28);
			this.Controls.Add(chkEn27);
			this.Controls.Add(chkEn26);
			this.Controls.Add(chkEn25);
			this.Controls.Add(this.lblColour29);
			this.Controls.Add(lblColour28);
			this.Controls.Add(lblColour27);
			this.Controls.Add(lblColour26);
			this.Controls.Add(lblColour25);
			this.Controls.Add(txtCall29);
			this.Controls.Add(txtCall28);
			this.Controls.Add(txtCall27);
			this.Controls.Add(txtCall26);
			this.Controls.Add(txtCall25);
			this.Controls.Add(cboFreq29);
			this.Controls.Add(cboFreq28);
			this.Controls.Add(cboFreq27);
			this.Controls.Add(cboFreq26);
			this.Controls.Add(cboFreq25);
			this.Controls.Add(chkEn24);
			this.Controls.Add(chkEn23);
			this.Controls.Add(chkEn22);
			this.Controls.Add(chkEn21);
			this.Controls.Add(chkEn20);
			this.Controls.Add(lblColour24);
			this.Controls.Add(lblColour23);
			this.Controls.Add(lblColour22);
			this.Controls.Add(lblColour21);
			this.Controls.Add(lblColour20);
			this.Controls.Add(txtCall24);
			this.Controls.Add(txtCall23);
			this.Controls.Add(txtCall22);
			this.Controls.Add(txtCall21);
			this.Controls.Add(txtCall20);
			this.Controls.Add(cboFreq24);
			this.Controls.Add(cboFreq23);
			this.Controls.Add(cboFreq22);
			this.Controls.Add(cboFreq21);
			this.Controls.Add(cboFreq20);
			this.Controls.Add(this.lblSettings);
			this.Controls.Add(cmdClear);
			this.Controls.Add(Label29);
			this.Controls.Add(Label30);
			this.Controls.Add(Label31);
			this.Controls.Add(Label32);
			this.Controls.Add(Label33);
			this.Controls.Add(Label34);
			this.Controls.Add(Label35);
			this.Controls.Add(Label36);
			this.Controls.Add(Label37);
			this.Controls.Add(Label38);
			this.Controls.Add(Label27);
			this.Controls.Add(Label28);
			this.Controls.Add(Label23);
			this.Controls.Add(Label24);
			this.Controls.Add(Label25);
			this.Controls.Add(Label26);
			this.Controls.Add(Label21);
			this.Controls.Add(Label22);
			this.Controls.Add(Label20);
			this.Controls.Add(Label19);
			this.Controls.Add(chkEn19);
			this.Controls.Add(chkEn18);
			this.Controls.Add(chkEn17);
			this.Controls.Add(chkEn16);
			this.Controls.Add(chkEn15);
			this.Controls.Add(chkEn14);
			this.Controls.Add(chkEn13);
			this.Controls.Add(chkEn12);
			this.Controls.Add(chkEn11);
			this.Controls.Add(chkEn10);
			this.Controls.Add(lblColour19);
			this.Controls.Add(lblColour18);
			this.Controls.Add(lblColour17);
			this.Controls.Add(lblColour16);
			this.Controls.Add(lblColour15);
			this.Controls.Add(this.lblColour14);
			this.Controls.Add(lblColour13);
			this.Controls.Add(lblColour12);
			this.Controls.Add(lblColour11);
			this.Controls.Add(lblColour10);
			this.Controls.Add(txtCall19);
			this.Controls.Add(txtCall18);
			this.Controls.Add(txtCall17);
			this.Controls.Add(txtCall16);
			this.Controls.Add(txtCall15);
			this.Controls.Add(txtCall14);
			this.Controls.Add(txtCall13);
			this.Controls.Add(txtCall12);
			this.Controls.Add(txtCall11);
			this.Controls.Add(txtCall10);
			this.Controls.Add(cboFreq19);
			this.Controls.Add(cboFreq18);
			this.Controls.Add(cboFreq17);
			this.Controls.Add(cboFreq16);
			this.Controls.Add(cboFreq15);
			this.Controls.Add(cboFreq14);
			this.Controls.Add(cboFreq13);
			this.Controls.Add(cboFreq12);
			this.Controls.Add(cboFreq11);
			this.Controls.Add(cboFreq10);
			this.Controls.Add(Label15);
			this.Controls.Add(Label16);
			this.Controls.Add(Label17);
			this.Controls.Add(Label18);
			this.Controls.Add(cmdUpdate);
			this.Controls.Add(chkEn9);
			this.Controls.Add(chkEn8);
			this.Controls.Add(chkEn7);
			this.Controls.Add(chkEn6);
			this.Controls.Add(chkEn5);
			this.Controls.Add(chkEn4);
			this.Controls.Add(chkEn3);
			this.Controls.Add(chkEn2);
			this.Controls.Add(chkEn1);
			this.Controls.Add(chkEn0);
			this.Controls.Add(lblColour9);
			this.Controls.Add(lblColour8);
			this.Controls.Add(lblColour7);
			this.Controls.Add(lblColour6);
			this.Controls.Add(lblColour5);
			this.Controls.Add(lblColour4);
			this.Controls.Add(lblColour3);
			this.Controls.Add(lblColour2);
			this.Controls.Add(lblColour1);
			this.Controls.Add(lblColour0);
			this.Controls.Add(txtCall9);
			this.Controls.Add(txtCall8);
			this.Controls.Add(txtCall7);
			this.Controls.Add(txtCall6);
			this.Controls.Add(txtCall5);
			this.Controls.Add(txtCall4);
			this.Controls.Add(txtCall3);
			this.Controls.Add(txtCall2);
			this.Controls.Add(txtCall1);
			this.Controls.Add(txtCall0);
			this.Controls.Add(cboFreq9);
			this.Controls.Add(cboFreq8);
			this.Controls.Add(cboFreq7);
			this.Controls.Add(cboFreq6);
			this.Controls.Add(cboFreq5);
			this.Controls.Add(cboFreq4);
			this.Controls.Add(cboFreq3);
			this.Controls.Add(cboFreq2);
			this.Controls.Add(cboFreq1);
			this.Controls.Add(cboFreq0);
			this.Controls.Add(Label4);
			this.Controls.Add(Label3);
			this.Controls.Add(Label2);
			this.Controls.Add(Label1);
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.Name = "frmCallWatch";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "DXC Call Watcher";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void cmdUpdate_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			SAVE_CURRENT();
		}

		private void cmdClear_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			try
			{
				int iCntr = 0;
				int jCntr = 0;

				// For each row index, scans all controls; exact name equality keeps "lblColour1"
				// from matching "lblColour10".
				for ( iCntr = 0; iCntr <= 44; iCntr++ )
				{
					for ( jCntr = 0; jCntr <= this.Controls.Count - 1; jCntr++ )
					{
						if ( this.Controls[jCntr].GetType().Name == "TextBox" & this.Controls[jCntr].Name == "txtCall" + iCntr )
						{
							((TextBox)this.Controls[jCntr]).Text = "";
						}
						else if ( this.Controls[jCntr].GetType().Name == "ComboBox" & this.Controls[jCntr].Name == "cboFreq" + iCntr )
						{
							((ComboBox)this.Controls[jCntr]).Text = "ALL";
						}
						else if ( this.Controls[jCntr].GetType().Name == "Label" & this.Controls[jCntr].Name == "lblColour" + iCntr )
						{
							((Label)this.Controls[jCntr]).BackColor = Color.Black;
						}
						else if ( this.Controls[jCntr].GetType().Name == "CheckBox" & this.Controls[jCntr].Name == "chkEn" + iCntr )
						{
							((CheckBox)this.Controls[jCntr]).Checked = false;
						}
					}
				}
			}
			catch ( Exception ex )
			{
				var clsERROR_THINGS = new ERROR_THINGS();
				clsERROR_THINGS.ERR_HND("frmCallWatch.cmdClear_Click(" + ex.ToString() + ")");
			}
		}

		private void LOAD_CURRENT()
		{
			try
			{
				int iCntr = 0;
				int jCntr = 0;
				Filters_And_Prop clsFILT_N_PROP = new Filters_And_Prop();
				ComboBox cboBANDS = default;
				// Fetches the record for DXC_TYPE; SAVE_CURRENT passes the edited record back
				// through the same call with false.
				DXC_CALL_WATCHER.CALL_WATCHER CWr = DXC_CALL_WATCHER.GetName(DXC_TYPE, DXC_CALL_WATCHER.sCWr, true);

				for ( iCntr = 0; iCntr <= 44; iCntr++ )
				{
					for ( jCntr = 0; jCntr <= this.Controls.Count - 1; jCntr++ )
					{
						if ( this.Controls[jCntr].GetType().Name == "TextBox" & this.Controls[jCntr].Name == "txtCall" + iCntr )
						{
							((TextBox)this.Controls[jCntr]).Text = CWr.strWatch[iCntr];
						}
						else if ( this.Controls[jCntr].GetType().Name == "ComboBox" & this.Controls[jCntr].Name == "cboFreq" + iCntr )
						{
							cboBANDS = (ComboBox)this.Controls[jCntr];
							// Band items are added here rather than in the designer code, once per
							// load.
							cboBANDS.Items.AddRange(clsFILT_N_PROP.ARRAY_BANDS());
							// An empty stored band is shown as "ALL", the same value Clear All
							// sets.
							if (String.IsNullOrEmpty( CWr.strFreq[iCntr] ))
							{
								cboBANDS.Text = "ALL";
							}
							else
							{
								cboBANDS.Text = CWr.strFreq[iCntr];
							}
						}
						else if ( this.Controls[jCntr].GetType().Name == "Label" & this.Controls[jCntr].Name == "lblColour" + iCntr )
						{
							Label lblCols = (Label)this.Controls[jCntr];
							// Parses the stored HTML colour string (for example "#FF0000" gives
							// red); the click handler is attached only here, so swatches open the
							// colour dialog only after a load. Any exception stops the remaining
							// rows and goes to ERR_HND.
							lblCols.BackColor = ColorTranslator.FromHtml(CWr.strColour[iCntr]);
							lblCols.Click += lblColourstuff_Click;
						}
						else if ( this.Controls[jCntr].GetType().Name == "CheckBox" & this.Controls[jCntr].Name == "chkEn" + iCntr )
						{
							((CheckBox)this.Controls[jCntr]).Checked = Convert.ToBoolean(CWr.strEnabled[iCntr]);
						}
					}
				}
			}
			catch ( Exception ex )
			{
				var clsERROR_THINGS = new ERROR_THINGS();
				clsERROR_THINGS.ERR_HND("frmCallWatch.LOAD_CURRENT(" + ex.ToString() + ")");
			}
		}

		private void SAVE_CURRENT()
		{
			try
			{
				int iCntr = 0;
				int jCntr = 0;
				TextBox txtCALLs = default;
				ComboBox cboBANDS = default;
				Label lblCOLS = default;
				CheckBox chkENS = default;

				DXC_CALL_WATCHER.CALL_WATCHER CWs = DXC_CALL_WATCHER.GetName(DXC_TYPE, DXC_CALL_WATCHER.sCWr, true);

				for ( iCntr = 0; iCntr <= 44; iCntr++ )
				{
					for ( jCntr = 0; jCntr <= this.Controls.Count - 1; jCntr++ )
					{
						if ( this.Controls[jCntr].GetType().Name == "TextBox" & this.Controls[jCntr].Name == "txtCall" + iCntr )
						{
							txtCALLs = (TextBox)this.Controls[jCntr];
							// Non-blank text keeps its outer spaces and has double spaces
							// collapsed in one pass, so "A  B" becomes "A B" but four spaces
							// become two; blank or whitespace-only text is stored as "".
							if ( txtCALLs.Text.Trim().Length > 0 )
							{
								CWs.strWatch[iCntr] = txtCALLs.Text.Replace("  ", " ");
							}
							else
							{
								CWs.strWatch[iCntr] = txtCALLs.Text.Trim();
							}
						}
						else if ( this.Controls[jCntr].GetType().Name == "ComboBox" & this.Controls[jCntr].Name == "cboFreq" + iCntr )
						{
							cboBANDS = (ComboBox)this.Controls[jCntr];
							CWs.strFreq[iCntr] = cboBANDS.Text;
						}
						else if ( this.Controls[jCntr].GetType().Name == "Label" & this.Controls[jCntr].Name == "lblColour" + iCntr )
						{
							lblCOLS = (Label)this.Controls[jCntr];
							// Stores the HTML form of the colour, for example "#FF0000", or a name
							// such as "Black" for known colours; FromHtml in LOAD_CURRENT reads
							// either form.
							CWs.strColour[iCntr] = ColorTranslator.ToHtml(lblCOLS.BackColor);
						}
						else if ( this.Controls[jCntr].GetType().Name == "CheckBox" & this.Controls[jCntr].Name == "chkEn" + iCntr )
						{
							chkENS = (CheckBox)this.Controls[jCntr];
							// Stored as "True" or "False", which Convert.ToBoolean parses on load.
							CWs.strEnabled[iCntr] = chkENS.Checked.ToString();
						}
					}
				}


				var clsCLOSE_APP = new CLOSE_APP();
				// The record goes back under DXC_TYPE before the saver starts, so the saver sees
				// the new values.
				DXC_CALL_WATCHER.GetName(DXC_TYPE, CWs, false);

				clsCLOSE_APP.SETTINGS_SAVER_STARTER();

				// Shows the UTC save time, for example "Settings updated (14:05z)"; any "." in the
				// formatted time becomes ":".
				lblSettings.Text = "Settings updated (" + STRING_THINGS.DATE_TO_STR(DateTime.UtcNow, "HH:mm").Replace(".", ":") + "z)";
			}
			catch ( Exception ex )
			{
				var clsERROR_THINGS = new ERROR_THINGS();
				clsERROR_THINGS.ERR_HND("frmCallWatch.SAVE_CURRENT(" + ex.ToString() + ")");
			}
		}

		private void lblColourstuff_Click(object sender, EventArgs e)
		{
			try
			{
				// Only swatch labels are wired to this handler; a cancelled dialog leaves the
				// colour unchanged, and a new colour is kept only after Update.
				Label lblCOLS = (Label)sender;
				// Return clicked.
				if ( dlgColours.ShowDialog() == DialogResult.OK )
				{
					// Update BackColor.
					lblCOLS.BackColor = dlgColours.Color;
				}
			}
			catch
			{
			}
		}

		private void mnuExit_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			try
			{
				// Closing raises FormClosing, which removes this form's tab entry.
				this.Close();
			}
			catch ( Exception ex )
			{
				var clsERROR_THINGS = new ERROR_THINGS();
				clsERROR_THINGS.ERR_HND("frmCallWatch.mnuExit_Click(" + ex.ToString() + ")");
			}
		}
	}
}
#pragma warning restore IDE1006
