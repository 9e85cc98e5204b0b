/*
 * A Windows Forms window for editing ten telnet text watches. Each watch is a row made of a
 * textbox (txtNN), an alarm checkbox (chkNN) and a colour swatch label (colourNN). On Load the
 * window registers with the tabbed-form helper, restores its position and wires the swatches to a
 * colour picker. It takes its connection type from the first three caption characters and requests
 * that type's settings. Values reach the controls through the publish_data populate event and
 * update_Data, and Save copies them back into the same arrays before persisting them. Both
 * directions find controls by their two-digit name suffix, so renaming a control detaches it from
 * its array slot.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Live_MUF
{
	public class frmTextWatch : Form
	{
		private System.ComponentModel.IContainer components;
		private ColorDialog dlgColours;
		private Label lblSettings;

		/// <summary>
		/// Set during Load and empty until then. It keys loading and saving, filters incoming
		/// populate events and tags error messages.
		/// </summary>
		private string strConnType = "";
		
		ADO_SQL_STRING clsADO_SQL_STRING = new ADO_SQL_STRING();
		STRING_THINGS clsSTRING_THINGS = new STRING_THINGS();
		FORM_THINGS clsFORM_THINGS = new FORM_THINGS();
		/// <summary>
		/// Holds tnw_collection, whose strWatch, strColour and strEnabled arrays are shared by
		/// update_Data and cmdSave_Click. It is set to null on close, and the trigger handler
		/// checks for that.
		/// </summary>
		TELNET_WATCH  clsTELNET_WATCH = new TELNET_WATCH();

		public frmTextWatch()
		{
			FormClosing += frmTextWatch_FormClosing;
			Load += frmTextWatch_Load;
            Activated += frmTextWatch_Activated;
            InitializeComponent();
		}

		#region "   Form Events"

		private void frmTextWatch_Activated(System.Object sender, System.EventArgs e)
		{
			try
			{
				// Tells the tabbed-form helper, keyed by window handle, that this window is
				// active. Any exception is ignored.
				clsFORM_THINGS.FOCUS_TABBED_FORM(Handle.ToString());
			}
			catch 
			{
			}
		}
		
		private void frmTextWatch_FormClosing(System.Object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			try
			{
				clsFORM_THINGS.REMOVE_TABBED_FORM(Handle.ToString());
				clsFORM_THINGS.Form_position_On_Close(this, strConnType, false);
				// After this, the null check in clsTELNET_WATCH_TRIGGER_POPULATE_TELWATCH drops
				// any later populate events for this form.
				clsTELNET_WATCH = null;
			}
			catch 
			{
			}
		}
		
		private void my_form_handlers()
		{
			// Called first in Load, ahead of LOAD_CURRENT_SETTINGS, so the handler is attached
			// before settings are requested.
			publish_data.TRIGGER_POPULATE_TELWATCH += clsTELNET_WATCH_TRIGGER_POPULATE_TELWATCH;
		}

		private void frmTextWatch_Load(System.Object sender, System.EventArgs e)
		{
			try
			{
				my_form_handlers();

				clsFORM_THINGS.ADD_TABBED_FORM(Handle.ToString(), (Text.Substring(0, 3) + " Telnet Text Watch"));
				clsFORM_THINGS.Form_position_On_Open(this, Text.Substring(0, 3), false);

				int intControl = 0;
				for (intControl = 0; intControl <= (Controls.Count - 1); intControl++)
				{
					// Only labels whose name is longer than six characters and starts with
					// "colour" get the picker. For example, "colour03" qualifies, while "Label3"
					// and "lblSettings" do not.
					if (Controls[intControl].GetType().Name == "Label" & Controls[intControl].Name.Length > 6 && Controls[intControl].Name.Substring(0, 6) == "colour")
					{
						((Label)Controls[intControl]).Click += lblColourstuff_Click;
					}
				}

				// A caption of at least three characters gives its first three, e.g. "Telnet Text
				// Watch" gives "Tel". Shorter captions leave strConnType empty.
				if (Text.Length > 2)
				{
					strConnType = Text.Substring(0, 3);
				}
				else
				{
					strConnType = "";
				}

				LOAD_CURRENT_SETTINGS();
			}
			catch (Exception ex)
			{
				ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
				clsERROR_THINGS.ERR_HND("frmTextWatch.frmTextWatch_Load_" + strConnType + "(" + ex.ToString() + ")");
			}
		}
		#endregion

		#region "   Subroutines"
		private void LOAD_CURRENT_SETTINGS()
		{
			try
			{
				// The controls are not filled here. They change only when update_Data runs from
				// the populate event handler.
				clsTELNET_WATCH.POPULATE_TELNET_WATCH(9, strConnType, FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat);
			}
			catch (Exception ex)
			{
				ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
				clsERROR_THINGS.ERR_HND("frmTextWatch.LOAD_CURRENT_SETTINGS_" + strConnType + "(" + ex.ToString() + ")");
			}
		}
		#endregion
		#region "   Button Events"
		private void cmdSave_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				int i = 1;
				int j = 0;

				// GetUpperBound(0) is the last index, so i runs from 1 to length. With ten slots,
				// i=3 matches "txt03", "colour03" and "chk03" and writes index 2.
				int MAX_INT = clsTELNET_WATCH.tnw_collection.strWatch.GetUpperBound(0);

				TextBox txtControl = null;
				Label lblControl = null;
				CheckBox chkControl = null;

				for (i = 1; i <= MAX_INT + 1; i++)
				{
					for (j = 0; j <= Controls.Count - 1; j++)
					{
						if (Controls[j].GetType().Name == "TextBox" & Controls[j].Name == "txt" + i.ToString().PadLeft(2, Convert.ToChar("0")))
						{
							txtControl = (TextBox)Controls[j];

							// Non-blank text has each double space collapsed once and backslashes
							// turned into forward slashes. For example, "a   b" with three spaces
							// becomes "a  b", and "x\y" becomes "x/y". Whitespace-only text is
							// stored as an empty string.
							if (txtControl.Text.Trim().Length > 0)
							{
							    clsTELNET_WATCH.tnw_collection.strWatch[(i - 1)] = txtControl.Text.Replace("  ", " ").Replace(@"\", "/");
							}
							else
							{
							    clsTELNET_WATCH.tnw_collection.strWatch[i - 1] = txtControl.Text.Trim();
							}
						}
						else if (Controls[j].GetType().Name == "Label" & Controls[j].Name == "colour" + i.ToString().PadLeft(2, Convert.ToChar("0")))
						{
							lblControl = (Label)Controls[j];

							// The swatch colour is stored as an HTML colour string, which
							// ColorTranslator.FromHtml reads back in update_Data.
							clsTELNET_WATCH.tnw_collection.strColour[(i - 1)] = ColorTranslator.ToHtml(lblControl.BackColor);
						}
						else if (Controls[j].GetType().Name == "CheckBox" & Controls[j].Name == "chk" + i.ToString().PadLeft(2, Convert.ToChar("0")))
						{
							chkControl = (CheckBox)Controls[j];

							// Stored as "True" or "False", the form Convert.ToBoolean expects when
							// reloading.
							clsTELNET_WATCH.tnw_collection.strEnabled[(i - 1)] = chkControl.Checked.ToString();
						}
					}
				}

				clsTELNET_WATCH.SAVE_TELNET_WATCH(clsTELNET_WATCH.tnw_collection, strConnType, FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat);

				// The save time is shown in UTC as HH:mm followed by "z".
				lblSettings.Text = "Settings Saved (" + STRING_THINGS.DATE_TO_STR(DateTime.UtcNow, "HH:mm") + "z)";

				publish_data.Raise_FORM_DATA(strConnType, "TELNET_WATCH", "", "", 0d);
			}
			catch (Exception ex)
			{
				ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
				clsERROR_THINGS.ERR_HND("frmTextWatch.cmdSave_Click_" + strConnType + "(" + ex.ToString() + ")");
			}
		}
		private void cmdExit_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				Close();
			}
			catch (Exception ex)
			{
				ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
				clsERROR_THINGS.ERR_HND("frmTextWatch.cmdExit_Click_" + strConnType + "(" + ex.ToString() + ")");
			}
		}

		private void clsTELNET_WATCH_TRIGGER_POPULATE_TELWATCH(string tnw_type, TELNET_WATCH.TELNET_WATCHER tnw)
		{
			try
			{
				// Ignores events for other connection types and events arriving after the window
				// has closed.
				if (clsTELNET_WATCH != null && tnw_type != null && tnw_type == strConnType)
				{
					clsTELNET_WATCH.tnw_collection = tnw;

					// Invoke runs update_Data on the UI thread and blocks the caller until it
					// finishes. The new Label only satisfies the delegate signature and is
					// disposed at the start of update_Data.
					Invoke((enableupdate_Data)update_Data, new Label());
				}
			}
			catch (Exception ex)
			{
				ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
				clsERROR_THINGS.ERR_HND("frmTextWatch.clsTELNET_WATCH_TRIGGER_POPULATE_TELWATCH_" + strConnType + "(" + ex.ToString() + ")");
			}
		}

		private delegate void enableupdate_Data(Label lbl1);
		/// <summary>
		/// Uses the same suffix-to-index mapping as cmdSave_Click. If an enabled string is not a
		/// valid boolean, Convert.ToBoolean throws, and the catch leaves the remaining controls
		/// unchanged.
		/// </summary>
		private void update_Data(Label lbl1)
		{
			try
			{
				lbl1.Dispose();

				int i = 0;
				int j = 0;

				for (i = 1; i <= (clsTELNET_WATCH.tnw_collection.strWatch.GetUpperBound(0) + 1); i++)
				{
					for (j = 0; j <= (Controls.Count - 1); j++)
					{
						if (Controls[j].GetType().Name == "TextBox" & Controls[j].Name == "txt" + i.ToString().PadLeft(2, Convert.ToChar("0")))
						{
							((TextBox)Controls[j]).Text = clsTELNET_WATCH.tnw_collection.strWatch[i - 1];
						}
						else if (Controls[j].GetType().Name == "Label" & Controls[j].Name == "colour" + i.ToString().PadLeft(2, Convert.ToChar("0")))
						{
							((Label)Controls[j]).BackColor = ColorTranslator.FromHtml(clsTELNET_WATCH.tnw_collection.strColour[i - 1]);
						}
						else if (Controls[j].GetType().Name == "CheckBox" & Controls[j].Name == "chk" + i.ToString().PadLeft(2, Convert.ToChar("0")))
						{
							((CheckBox)Controls[j]).Checked = Convert.ToBoolean(clsTELNET_WATCH.tnw_collection.strEnabled[i - 1]);
						}
					}
				}
			}
			catch (Exception ex)
			{
				ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
				clsERROR_THINGS.ERR_HND("frmTextWatch.update_Data_" + strConnType + "(" + ex.ToString() + ")");
			}
		}
		#endregion

		#region "   Label Colour Events"

		private void lblColourstuff_Click(System.Object sender, System.EventArgs e)
		{

			try
			{
				// Cancelling the dialog keeps the old colour. The new colour is only stored when
				// Save is clicked.
				Label ctl = (Label)sender;
				if (dlgColours.ShowDialog() == DialogResult.OK)
				{
					((Label)ctl).BackColor = dlgColours.Color;
				}
			}
			catch
			{
			}
		}

		#endregion

		#region "   Designer"

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds a 13x13 swatch at x=238 in the given row. It shows the Desktop system colour
		/// until data or the picker changes it.
		/// </summary>
		private Label NEW_COLOUR_LABEL(ToolTip toolTip, string strName, int intTop, int intTabIndex)
		{
			Label lblColour = new Label();
			lblColour.BackColor = SystemColors.Desktop;
			lblColour.Location = new Point(238, intTop);
			lblColour.Name = strName;
			lblColour.Size = new Size(13, 13);
			lblColour.TabIndex = intTabIndex;
			toolTip.SetToolTip(lblColour, "Text Colour");
			return lblColour;
		}

		/// <summary>
		/// Builds the alarm checkbox at x=217, sitting between the textbox and the swatch.
		/// </summary>
		private CheckBox NEW_ALARM_CHECKBOX(ToolTip toolTip, string strName, int intTop, int intTabIndex)
		{
			CheckBox chkAlarm = new CheckBox();
			chkAlarm.AutoSize = true;
			chkAlarm.Location = new Point(217, intTop);
			chkAlarm.Name = strName;
			chkAlarm.Size = new Size(15, 14);
			chkAlarm.TabIndex = intTabIndex;
			toolTip.SetToolTip(chkAlarm, "Alarm?");
			chkAlarm.UseVisualStyleBackColor = true;
			return chkAlarm;
		}

		/// <summary>
		/// Builds the watch textbox at x=31. Input is limited to 60 characters, and the name must
		/// keep the txtNN form so Save and update_Data can find it.
		/// </summary>
		private TextBox NEW_WATCH_TEXTBOX(ToolTip toolTip, string strName, int intTop, int intTabIndex, string strToolTip)
		{
			TextBox txtWatch = new TextBox();
			txtWatch.Location = new Point(31, intTop);
			txtWatch.MaxLength = 60;
			txtWatch.Name = strName;
			txtWatch.Size = new Size(178, 20);
			txtWatch.TabIndex = intTabIndex;
			toolTip.SetToolTip(txtWatch, strToolTip);
			return txtWatch;
		}

		/// <summary>
		/// Builds the bold, right-aligned row number shown left of each textbox.
		/// </summary>
		private Label NEW_NUMBER_LABEL(string strName, string strText, int intLeft, int intTop, int intWidth, int intTabIndex)
		{
			Label lblNumber = new Label();
			lblNumber.AutoSize = true;
			lblNumber.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, Convert.ToByte(0));
			lblNumber.Location = new Point(intLeft, intTop);
			lblNumber.Name = strName;
			lblNumber.Size = new Size(intWidth, 13);
			lblNumber.TabIndex = intTabIndex;
			lblNumber.Text = strText;
			lblNumber.TextAlign = ContentAlignment.MiddleRight;
			return lblNumber;
		}

		/// <summary>
		/// Rows run down the form, and tab order within a row goes number label, textbox, checkbox,
		/// swatch. Row 1 uses tab indexes 0 to 3, row 2 uses 4 to 7, and so on up to row 10 at 36
		/// to 39. Save and Exit follow at 40 and 41.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			dlgColours = new ColorDialog();
			lblSettings = new Label();
			Button cmdExit = new Button();
			Button cmdSave = new Button();
			ToolTip toolTip = new ToolTip(components);

			SuspendLayout();

			cmdExit.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, Convert.ToByte(0));
			cmdExit.Location = new Point(158, 297);
			cmdExit.Name = "cmdExit";
			cmdExit.Size = new Size(75, 23);
			cmdExit.TabIndex = 41;
			cmdExit.Text = "Exit";
			cmdExit.Click += cmdExit_Click;

			cmdSave.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, Convert.ToByte(0));
			cmdSave.Location = new Point(31, 297);
			cmdSave.Name = "cmdSave";
			cmdSave.Size = new Size(75, 23);
			cmdSave.TabIndex = 40;
			cmdSave.Text = "Save";
			cmdSave.Click += cmdSave_Click;

			toolTip.AutoPopDelay = 5000;
			toolTip.InitialDelay = 100;
			toolTip.ReshowDelay = 100;
			toolTip.StripAmpersands = true;

			Label colour01 = NEW_COLOUR_LABEL(toolTip, "colour01", 15, 3);
			CheckBox chk01 = NEW_ALARM_CHECKBOX(toolTip, "chk01", 15, 2);
			CheckBox chk02 = NEW_ALARM_CHECKBOX(toolTip, "chk02", 42, 6);
			Label colour02 = NEW_COLOUR_LABEL(toolTip, "colour02", 42, 7);
			CheckBox chk03 = NEW_ALARM_CHECKBOX(toolTip, "chk03", 67, 10);
			Label colour03 = NEW_COLOUR_LABEL(toolTip, "colour03", 67, 11);
			CheckBox chk04 = NEW_ALARM_CHECKBOX(toolTip, "chk04", 92, 14);
			Label colour04 = NEW_COLOUR_LABEL(toolTip, "colour04", 92, 15);
			CheckBox chk05 = NEW_ALARM_CHECKBOX(toolTip, "chk05", 118, 18);
			Label colour05 = NEW_COLOUR_LABEL(toolTip, "colour05", 118, 19);
			CheckBox chk10 = NEW_ALARM_CHECKBOX(toolTip, "chk10", 248, 38);
			Label colour10 = NEW_COLOUR_LABEL(toolTip, "colour10", 248, 39);
			CheckBox chk09 = NEW_ALARM_CHECKBOX(toolTip, "chk09", 222, 34);
			Label colour09 = NEW_COLOUR_LABEL(toolTip, "colour09", 222, 35);
			CheckBox chk08 = NEW_ALARM_CHECKBOX(toolTip, "chk08", 197, 30);
			Label colour08 = NEW_COLOUR_LABEL(toolTip, "colour08", 197, 31);
			CheckBox chk07 = NEW_ALARM_CHECKBOX(toolTip, "chk07", 172, 26);
			Label colour07 = NEW_COLOUR_LABEL(toolTip, "colour07", 172, 27);
			CheckBox chk06 = NEW_ALARM_CHECKBOX(toolTip, "chk06", 145, 22);
			Label colour06 = NEW_COLOUR_LABEL(toolTip, "colour06", 145, 23);

			string strWatchTip = "Enter the text to watch in the telnet window";
			TextBox txt01 = NEW_WATCH_TEXTBOX(toolTip, "txt01", 12, 1, strWatchTip + "\r\n" + "If this top field is left blank then all watches are disabled!");
			TextBox txt02 = NEW_WATCH_TEXTBOX(toolTip, "txt02", 38, 5, strWatchTip);
			TextBox txt03 = NEW_WATCH_TEXTBOX(toolTip, "txt03", 64, 9, strWatchTip);
			TextBox txt04 = NEW_WATCH_TEXTBOX(toolTip, "txt04", 90, 13, strWatchTip);
			TextBox txt05 = NEW_WATCH_TEXTBOX(toolTip, "txt05", 116, 17, strWatchTip);
			TextBox txt10 = NEW_WATCH_TEXTBOX(toolTip, "txt10", 246, 37, strWatchTip);
			TextBox txt09 = NEW_WATCH_TEXTBOX(toolTip, "txt09", 220, 33, strWatchTip);
			TextBox txt08 = NEW_WATCH_TEXTBOX(toolTip, "txt08", 194, 29, strWatchTip);
			TextBox txt07 = NEW_WATCH_TEXTBOX(toolTip, "txt07", 168, 25, strWatchTip);
			TextBox txt06 = NEW_WATCH_TEXTBOX(toolTip, "txt06", 142, 21, strWatchTip);

			Label Label1 = NEW_NUMBER_LABEL("Label1", "1:", 9, 14, 18, 0);
			Label Label2 = NEW_NUMBER_LABEL("Label2", "2:", 9, 40, 18, 4);
			Label Label3 = NEW_NUMBER_LABEL("Label3", "3:", 9, 66, 18, 8);
			Label Label4 = NEW_NUMBER_LABEL("Label4", "4:", 9, 92, 18, 12);
			Label Label5 = NEW_NUMBER_LABEL("Label5", "5:", 9, 118, 18, 16);
			Label Label11 = NEW_NUMBER_LABEL("Label11", "10:", 2, 248, 25, 36);
			Label Label12 = NEW_NUMBER_LABEL("Label12", "9:", 9, 222, 18, 32);
			Label Label13 = NEW_NUMBER_LABEL("Label13", "8:", 9, 196, 18, 28);
			Label Label14 = NEW_NUMBER_LABEL("Label14", "7:", 9, 170, 18, 24);
			Label Label15 = NEW_NUMBER_LABEL("Label15", "6:", 9, 144, 18, 20);

			dlgColours.AnyColor = true;
			dlgColours.SolidColorOnly = true;

			lblSettings.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(0));
			lblSettings.ImageAlign = ContentAlignment.TopLeft;
			lblSettings.Location = new Point(13, 274);
			lblSettings.Name = "lblSettings";
			lblSettings.Size = new Size(238, 19);
			lblSettings.TabIndex = 112;

			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(267, 327);
			Controls.Add(lblSettings);
			Controls.Add(chk10);
			Controls.Add(colour10);
			Controls.Add(chk09);
			Controls.Add(colour09);
			Controls.Add(chk08);
			Controls.Add(colour08);
			Controls.Add(chk07);
			Controls.Add(colour07);
			Controls.Add(chk06);
			Controls.Add(colour06);
			Controls.Add(Label11);
			Controls.Add(txt10);
			Controls.Add(Label12);
			Controls.Add(txt09);
			Controls.Add(Label13);
			Controls.Add(txt08);
			Controls.Add(Label14);
			Controls.Add(txt07);
			Controls.Add(Label15);
			Controls.Add(txt06);
			Controls.Add(chk05);
			Controls.Add(colour05);
			Controls.Add(chk04);
			Controls.Add(colour04);
			Controls.Add(chk03);
			Controls.Add(colour03);
			Controls.Add(chk02);
			Controls.Add(colour02);
			Controls.Add(chk01);
			Controls.Add(colour01);
			Controls.Add(Label5);
			Controls.Add(txt05);
			Controls.Add(Label4);
			Controls.Add(txt04);
			Controls.Add(Label3);
			Controls.Add(txt03);
			Controls.Add(Label2);
			Controls.Add(txt02);
			Controls.Add(Label1);
			Controls.Add(txt01);
			Controls.Add(cmdExit);
			Controls.Add(cmdSave);
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			Name = "frmTextWatch";
			StartPosition = FormStartPosition.Manual;
			Text = "Telnet Text Watch";
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion
	}
}
