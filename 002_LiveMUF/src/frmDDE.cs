/*
 * Edits the DDE link settings held by MY_DDE: executable name, topic, item, an enable flag, two
 * filter flags and a chosen entry. On load the controls are filled from MY_DDE.GetDDE called with
 * the stored dDDE and true. Update copies the controls into a fetched copy and hands it back
 * through GetDDE with false, then stops or starts the server app and data source by the enable
 * flag. The form registers, focuses and removes itself in the tabbed-form list, keyed by its
 * window handle. Another button downloads and runs an ODBC driver installer.
 */
#pragma warning disable IDE0044, CA1416, CS8632, IDE0060, IDE1006, CA1418, CA1416, IDE0060, IDE1006, CS8618, CS0105, CS0162, IDE0017, IDE1006, CS8618, IDE1006, IDE1006, IDE0060, IDE1006, CS8607, CS8605, CS8602, CS0465, CS8600, IDE1006, CA1416, CS0168, CS8600, CS8602, IDE0044, IDE0051, CS0162, CA1416, CS8618, CS0168, IDE0044, IDE0051, CA1416, IDE0060, IDE1006, IDE0044, IDE0051, CA1416, IDE0060, IDE1006, IDE0044, IDE0060, CA1416, IDE0051, IDE0044, IDE0044, IDE0017, IDE1006, IDE0060, CA1416, IDE0044, IDE0044, IDE0060, CA1416, CS8618, IDE1006, CS8618, IDE1006, IDE0060, IDE0060, IDE0060, IDE0060, IDE1006, CA1416, IDE0044, IDE0044, CA1416, IDE0044, CS8618, CS8605, IDE1006, CS8625, CA1416, IDE0044, IDE0044, CS0168
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;

namespace Live_MUF
{
	public class frmDDE : Form
	{
	FORM_THINGS clsFORM_THINGS = new FORM_THINGS();
	ERROR_THINGS clsERR = new ERROR_THINGS();

		private System.ComponentModel.IContainer components;
		private TextBox DDE_ITEM;
		private TextBox DDE_EXE;
		private CheckBox chkDdeEnabled;
		private CheckBox chkDxcFilter;
		private CheckBox chkOnlyWhenBlank;
		private ComboBox cboDdeDxc;
		private TextBox DDE_TOPIC;

		public frmDDE()
		{
			Load += new EventHandler(frmDDE_Load);
			Activated += new EventHandler(frmDDE_Activated);
			FormClosing += new FormClosingEventHandler(frmDDE_FormClosing);
			InitializeComponent();
		}
		
		private void cmdUpdate_Click(object sender, EventArgs e)
		{
			try
			{
				// Starts from the current settings so the call on the save line receives every
				// field, not only those this form edits.
				MY_DDE.DDE ddeCurSettings = MY_DDE.GetDDE("DDE", MY_DDE.dDDE, true);
				Cursor = Cursors.WaitCursor;
				ddeCurSettings.strDDE_EXE = DDE_EXE.Text;
				ddeCurSettings.strDDE_TOPIC = DDE_TOPIC.Text;
				ddeCurSettings.strDDE_ITEM = DDE_ITEM.Text;
				ddeCurSettings.blnDDE_ENABLED = chkDdeEnabled.Checked;
				ddeCurSettings.chkDxcFilter = chkDxcFilter.Checked;
				ddeCurSettings.chkOnlyWhenBlank = chkOnlyWhenBlank.Checked;
				ddeCurSettings.cboDdeDxc = cboDdeDxc.Text;
				MY_DDE.GetDDE("DDE", ddeCurSettings, false);
				// The data source is closed whatever the flag. When disabled, the server app is
				// stopped first. When enabled, the app is started and then the source is reopened,
				// so a save while enabled reconnects with the new values.
				if ((ddeCurSettings.blnDDE_ENABLED == false))
				{
					MY_DDE.STOP_DDE_SERVER_APP();
				}
				MY_DDE.CLOSE_DDE_DATASOURCE();
				if ((ddeCurSettings.blnDDE_ENABLED == true))
				{
					MY_DDE.START_DDE_SERVER_APP();
				}
				if ((ddeCurSettings.blnDDE_ENABLED == true))
				{
					MY_DDE.OPEN_DDE_DATASOURCE();
				}
				CLOSE_APP clsCloseApp = new CLOSE_APP();
				clsCloseApp.SETTINGS_SAVER_STARTER();
					// The title shows the UTC save time with a trailing z, with dots turned into
					// colons: a formatted 14.05 reads "Settings saved (14:05z)".
					Text = $"Settings saved ({STRING_THINGS.DATE_TO_STR(System.DateTime.UtcNow, "HH:mm").Replace(".", ":").Replace(".", ":")}z)";
				Cursor = Cursors.Default;
			}
			catch (Exception ex)
			{
				// Resets the cursor here too, so a failed save does not leave the wait cursor
				// showing.
				Cursor = Cursors.Default;
				clsERR.ERR_HND($"frmDDE.cmdUpdate_Click({ex.ToString()})");
			}
		}


		private void frmDDE_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				// The handle string is the same key used by ADD_TABBED_FORM and FOCUS_TABBED_FORM.
				clsFORM_THINGS.REMOVE_TABBED_FORM(Handle.ToString());
			}
			catch
			{
			}
		}

		private void frmDDE_Activated(object sender, EventArgs e)
		{
			try
			{
				clsFORM_THINGS.FOCUS_TABBED_FORM(Handle.ToString());
			}
			catch
			{
			}
		}

		private void my_form_handlers()
		{
		}

		private void frmDDE_Load(object sender, EventArgs e)
		{

			try
			{
				my_form_handlers();
				// A separate try lets the fields still load if registering the tab fails.
				try
				{
					clsFORM_THINGS.ADD_TABBED_FORM(Handle.ToString(), "DDE");
				}
				catch
				{
				}

				// Each control re-reads the settings. An exception on one line is swallowed by the
				// outer catch, and the controls after it keep their designer defaults.
				DDE_EXE.Text = MY_DDE.GetDDE("DDE", MY_DDE.dDDE, true).strDDE_EXE;
				DDE_TOPIC.Text = MY_DDE.GetDDE("DDE", MY_DDE.dDDE, true).strDDE_TOPIC;
				DDE_ITEM.Text = MY_DDE.GetDDE("DDE", MY_DDE.dDDE, true).strDDE_ITEM;
				chkDdeEnabled.Checked = MY_DDE.GetDDE("DDE", MY_DDE.dDDE, true).blnDDE_ENABLED;
				chkDxcFilter.Checked = MY_DDE.GetDDE("DDE", MY_DDE.dDDE, true).chkDxcFilter;
				chkOnlyWhenBlank.Checked = MY_DDE.GetDDE("DDE", MY_DDE.dDDE, true).chkOnlyWhenBlank;
				cboDdeDxc.Text = MY_DDE.GetDDE("DDE", MY_DDE.dDDE, true).cboDdeDxc;
			}
			catch
			{
			}

		}

		private void cmdExit_Click(object sender, EventArgs e)
		{
			try
			{
				Close();
			}
			catch
			{
			}
		}

		private void cmdInstallDriver_Click(object sender, EventArgs e)
		{
			try
			{
				// The inner catch logs download and install failures, so the cursor reset after it
				// still runs.
				try
				{
					WebUpdates clsUpdate = new WebUpdates();
					MessageBox.Show("Please be patient while I download the driver (3Mb)", "SQLite ODBC Driver", MessageBoxButtons.OK);
					Cursor = Cursors.WaitCursor;
					// The installer is saved under the dde folder of the base path and then
					// launched from that same path.
					clsUpdate.DOWNLOAD_FILE_FROM_INTERNET(FILE_THINGS.clsFILE_PATHS.strWebExeUpdatePath + "sqliteodbc_install.exe", FILE_THINGS.clsFILE_PATHS.strBaseMufPath + "dde\\sqliteodbc_install.exe");
					using (var exeProcess = System.Diagnostics.Process.Start(FILE_THINGS.clsFILE_PATHS.strBaseMufPath + "dde\\sqliteodbc_install.exe"))
					{
						// Blocks the UI thread until the installer process exits.
						exeProcess.WaitForExit();
					}
				}
				catch (Exception ex)
				{
					clsERR.ERR_HND($"GET_LATEST_EXE.lm_updater_failed_to_download({ex.ToString()})");
				}
				Cursor = Cursors.Default;
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND($"frmDDE.cmdInstallDriver_Click({ex.ToString()})");
			}
		}

		[DebuggerNonUserCode]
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

		[DebuggerStepThrough]
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDDE));
			DDE_ITEM = new TextBox();
			DDE_TOPIC = new TextBox();
			DDE_EXE = new TextBox();
			chkDdeEnabled = new CheckBox();
			chkDxcFilter = new CheckBox();
			chkOnlyWhenBlank = new CheckBox();
			cboDdeDxc = new ComboBox();
			Button cmdExit = new Button();
			Button cmdUpdate = new Button();
			Label lblPoker_2 = new Label();
			Label lblPoker_1 = new Label();
			Label lblPoker_0 = new Label();
			Button cmdInstallDriver = new Button();
			Label Label1 = new Label();
			SuspendLayout();

			cmdExit.BackColor = SystemColors.Control;
			cmdExit.Cursor = Cursors.Default;
			cmdExit.ForeColor = SystemColors.ControlText;
			cmdExit.Location = new Point(160, 227);
			cmdExit.Name = "cmdExit";
			cmdExit.RightToLeft = RightToLeft.No;
			cmdExit.Size = new Size(57, 25);
			cmdExit.TabIndex = 13;
			cmdExit.Text = "E&xit";
			cmdExit.UseVisualStyleBackColor = false;
			cmdExit.Click += new EventHandler(cmdExit_Click);

			cmdUpdate.BackColor = SystemColors.Control;
			cmdUpdate.Cursor = Cursors.Default;
			cmdUpdate.ForeColor = SystemColors.ControlText;
			cmdUpdate.Location = new Point(96, 227);
			cmdUpdate.Name = "cmdUpdate";
			cmdUpdate.RightToLeft = RightToLeft.No;
			cmdUpdate.Size = new Size(57, 25);
			cmdUpdate.TabIndex = 12;
			cmdUpdate.Text = "&Update";
			cmdUpdate.UseVisualStyleBackColor = false;
			cmdUpdate.Click += new EventHandler(cmdUpdate_Click);

			lblPoker_2.BackColor = Color.Transparent;
			lblPoker_2.Cursor = Cursors.Default;
			lblPoker_2.ForeColor = SystemColors.ControlText;
			lblPoker_2.Location = new Point(8, 80);
			lblPoker_2.Name = "lblPoker_2";
			lblPoker_2.RightToLeft = RightToLeft.No;
			lblPoker_2.Size = new Size(209, 17);
			lblPoker_2.TabIndex = 4;
			lblPoker_2.Text = "Link Item (Case Sensitive!!):";

			lblPoker_1.BackColor = Color.Transparent;
			lblPoker_1.Cursor = Cursors.Default;
			lblPoker_1.ForeColor = SystemColors.ControlText;
			lblPoker_1.Location = new Point(8, 41);
			lblPoker_1.Name = "lblPoker_1";
			lblPoker_1.RightToLeft = RightToLeft.No;
			lblPoker_1.Size = new Size(209, 17);
			lblPoker_1.TabIndex = 2;
			lblPoker_1.Text = "Link Topic (Case Sensitive!!):";

			lblPoker_0.BackColor = Color.Transparent;
			lblPoker_0.Cursor = Cursors.Default;
			lblPoker_0.ForeColor = SystemColors.ControlText;
			lblPoker_0.Location = new Point(8, 1);
			lblPoker_0.Name = "lblPoker_0";
			lblPoker_0.RightToLeft = RightToLeft.No;
			lblPoker_0.Size = new Size(209, 17);
			lblPoker_0.TabIndex = 0;
			lblPoker_0.Text = "EXE Name: (Case Sensitive!!)";

			cmdInstallDriver.BackColor = SystemColors.Control;
			cmdInstallDriver.Cursor = Cursors.Default;
			cmdInstallDriver.ForeColor = SystemColors.ControlText;
			cmdInstallDriver.Location = new Point(8, 227);
			cmdInstallDriver.Name = "cmdInstallDriver";
			cmdInstallDriver.RightToLeft = RightToLeft.No;
			cmdInstallDriver.Size = new Size(82, 25);
			cmdInstallDriver.TabIndex = 11;
			cmdInstallDriver.Text = "&Install driver";
			cmdInstallDriver.UseVisualStyleBackColor = false;
			cmdInstallDriver.Click += new EventHandler(cmdInstallDriver_Click);

			DDE_ITEM.AcceptsReturn = true;
			DDE_ITEM.AllowDrop = true;
			DDE_ITEM.BackColor = SystemColors.Window;
			DDE_ITEM.Cursor = Cursors.IBeam;
			DDE_ITEM.ForeColor = SystemColors.WindowText;
			DDE_ITEM.Location = new Point(8, 96);
			DDE_ITEM.MaxLength = 0;
			DDE_ITEM.Name = "DDE_ITEM";
			DDE_ITEM.RightToLeft = RightToLeft.No;
			DDE_ITEM.Size = new Size(209, 20);
			DDE_ITEM.TabIndex = 5;

			DDE_TOPIC.AcceptsReturn = true;
			DDE_TOPIC.BackColor = SystemColors.Window;
			DDE_TOPIC.Cursor = Cursors.IBeam;
			DDE_TOPIC.ForeColor = SystemColors.WindowText;
			DDE_TOPIC.Location = new Point(8, 57);
			DDE_TOPIC.MaxLength = 0;
			DDE_TOPIC.Name = "DDE_TOPIC";
			DDE_TOPIC.RightToLeft = RightToLeft.No;
			DDE_TOPIC.Size = new Size(209, 20);
			DDE_TOPIC.TabIndex = 3;

			DDE_EXE.AcceptsReturn = true;
			DDE_EXE.BackColor = SystemColors.Window;
			DDE_EXE.Cursor = Cursors.IBeam;
			DDE_EXE.ForeColor = SystemColors.WindowText;
			DDE_EXE.Location = new Point(8, 17);
			DDE_EXE.MaxLength = 0;
			DDE_EXE.Name = "DDE_EXE";
			DDE_EXE.RightToLeft = RightToLeft.No;
			DDE_EXE.Size = new Size(209, 20);
			DDE_EXE.TabIndex = 1;

			chkDdeEnabled.CheckAlign = ContentAlignment.MiddleRight;
			chkDdeEnabled.Location = new Point(16, 119);
			chkDdeEnabled.Name = "chkDdeEnabled";
			chkDdeEnabled.Size = new Size(200, 24);
			chkDdeEnabled.TabIndex = 6;
			chkDdeEnabled.Text = "DDE Enabled?";

			chkDxcFilter.CheckAlign = ContentAlignment.MiddleRight;
			chkDxcFilter.Location = new Point(16, 141);
			chkDxcFilter.Name = "chkDxcFilter";
			chkDxcFilter.Size = new Size(200, 23);
			chkDxcFilter.TabIndex = 7;
			chkDxcFilter.Text = "Use DXC Filters?";

			chkOnlyWhenBlank.CheckAlign = ContentAlignment.MiddleRight;
			chkOnlyWhenBlank.Location = new Point(16, 163);
			chkOnlyWhenBlank.Name = "chkOnlyWhenBlank";
			chkOnlyWhenBlank.Size = new Size(200, 20);
			chkOnlyWhenBlank.TabIndex = 8;
			chkOnlyWhenBlank.Text = "Only pass when logger blank?";

			cboDdeDxc.DropDownStyle = ComboBoxStyle.DropDownList;
			cboDdeDxc.FormattingEnabled = true;
			cboDdeDxc.Items.AddRange(new object[] { "DXC", "DX2", "DX3", "DX4", "DX5" });
			cboDdeDxc.Location = new Point(145, 188);
			cboDdeDxc.Name = "cboDdeDxc";
			cboDdeDxc.Size = new Size(70, 21);
			cboDdeDxc.TabIndex = 10;

			Label1.BackColor = Color.Transparent;
			Label1.Cursor = Cursors.Default;
			Label1.ForeColor = SystemColors.ControlText;
			Label1.Location = new Point(8, 192);
			Label1.Name = "Label1";
			Label1.RightToLeft = RightToLeft.No;
			Label1.Size = new Size(131, 17);
			Label1.TabIndex = 9;
			Label1.Text = "DXC to push DDE?";

			AutoScaleBaseSize = new Size(5, 13);
			ClientSize = new Size(224, 252);
			Controls.Add(Label1);
			Controls.Add(cboDdeDxc);
			Controls.Add(cmdInstallDriver);
			Controls.Add(chkOnlyWhenBlank);
			Controls.Add(chkDxcFilter);
			Controls.Add(chkDdeEnabled);
			Controls.Add(DDE_ITEM);
			Controls.Add(DDE_TOPIC);
			Controls.Add(cmdExit);
			Controls.Add(cmdUpdate);
			Controls.Add(DDE_EXE);
			Controls.Add(lblPoker_2);
			Controls.Add(lblPoker_1);
			Controls.Add(lblPoker_0);
			Icon = (Icon)resources.GetObject("$this.Icon");
			Name = "frmDDE";
			StartPosition = FormStartPosition.Manual;
			Text = "DDE Logger Link";
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
