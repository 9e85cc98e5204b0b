/*
 * Shows a resizable digital clock and, for up to two chosen solar-system bodies, their azimuth and
 * elevation from a locator typed beside each. Load fills the body lists, sets both locators to the
 * user's locator, applies clock.dat and only then starts the 500 ms timer. Each tick formats the
 * time in local or UTC form, with or without seconds, and refreshes both body labels. The tick and
 * astro share dt_tm, and SizeLabelFont reads strTime. Closing stops the timer, writes the same six
 * values back and removes the form from the tabbed-form list by its handle string.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Live_MUF
{
	// VB clock.vb: Simple Clock Form 
	public class frmClock : System.Windows.Forms.Form
	{
		FORM_THINGS clsFORM_THINGS = new FORM_THINGS();
		/// <summary>
		/// Handlers are attached before InitializeComponent builds the controls. The timer stays
		/// off until the end of Load, so ticks only start once the combo boxes are filled.
		/// </summary>
		public frmClock() : base()
		{
			Load += frmClock_Load;
			FormClosing += frmClock_FormClosing;
			Activated += frmClock_Activated;
			InitializeComponent();
		}

		// VB.NET COMPLIANT
		private void frmClock_Activated(object sender, EventArgs e)
		{
			try
			{
				// The handle string is the key used to add, focus and remove this form in the
				// tabbed-form list.
				clsFORM_THINGS.FOCUS_TABBED_FORM(this.Handle.ToString());
			}
			catch
			{
			}
		}

		// VB.NET COMPLIANT
		private void frmClock_FormClosing(object sender, FormClosingEventArgs e)
		{	// On closing

			// The timer is stopped first so ticks do not touch controls while settings are saved
			// and the form is taken down. Every failure here is swallowed, so closing goes ahead.
			try
			{
				// Cancel timer
				tmrClock.Enabled = false;

				// Save the settings
				SAVE_SETTINGS();

				// VB.NET SAVE our stuff
				clsFORM_THINGS.Form_position_On_Close(this, "", false);
				clsFORM_THINGS.REMOVE_TABBED_FORM(this.Handle.ToString());
			}
			catch
			{
			}
		}

		private void my_form_handlers()
		{
		}

		// VB.NET COMPLIANT
		private void frmClock_Load(object sender, EventArgs e)
		{
			// On loading
			try
			{
				my_form_handlers();
				try
				{
					// VB.NET LOAD our stuff
					clsFORM_THINGS.Form_position_On_Open(this, "", false);

					// ADDED AFTER INITIAL BUILD OF AP
					clsFORM_THINGS.ADD_TABBED_FORM(this.Handle.ToString(), "Clock");

					// Each entry but IGNORE starts with a two-digit body number that the tick
					// reads back with Substring(0, 2), e.g. "04 Mars" gives 4. New entries must
					// keep that prefix.
					string[] strObjects = new string[] {"IGNORE", "00 Sun", "01 Moon", "02 Mercury", "03 Venus", "04 Mars","05 Jupiter","06 Saturn","07 Uranus","08 Neptune" };

					cboOb1.Items.AddRange(strObjects);
					cboOb2.Items.AddRange(strObjects);

					cboOb1.SelectedIndex = 0;
					cboOb2.SelectedIndex = 0;

					// LOAD_SETTINGS runs after these defaults, so saved locators and bodies
					// replace them.
					txtQra1.Text = USER_THINGS.GetUserDetail.strLocator;
					txtQra2.Text = USER_THINGS.GetUserDetail.strLocator;

					LOAD_SETTINGS();

					// Activate timer
					tmrClock.Enabled = true;
				}
				catch
				{
				}

			}
			catch
			{
			}
		}

		ERROR_THINGS clsERR = new ERROR_THINGS();

		string strTime = "00:00:00";
		/// <summary>
		/// Set by the tick and converted to UTC in place by astro before each lookup.
		/// </summary>
		System.DateTime dt_tm = DateTime.UtcNow;

		ASTRO_MAPPING clsASTRO_MAPPING = new ASTRO_MAPPING();
		clsLiveMufCalcs clsMUF_CALCS = new clsLiveMufCalcs();

		FILE_THINGS clsFILE_THINGS = new FILE_THINGS();

		void tmrClock_Tick(object sender, EventArgs e)
		{
			// Update the time onscreen
			try
			{
				dt_tm = DateTime.Now;

				// The two check boxes pick one of four formats. For example, seconds and UTC both
				// on give the long UTC time plus "z", and both off give the short local time.
				if (chkSec.Checked & chkUtc.Checked)
				{
					strTime = dt_tm.ToUniversalTime().ToLongTimeString() + "z";
				}
				else if (chkSec.Checked & !chkUtc.Checked)
				{
					strTime = dt_tm.ToLongTimeString();
				}
				else if (!chkSec.Checked & chkUtc.Checked)
				{
					strTime = dt_tm.ToUniversalTime().ToShortTimeString() + "z";
				}
				else
				{
					strTime = dt_tm.ToShortTimeString();
				}

				// The label is written only when the text differs, which spares a repaint on ticks
				// that would show the same time.
				if (lblTime.Text != strTime)
				{
					lblTime.Text = strTime;
				}

				// Ob 1
				if (cboOb1.Text != "IGNORE")
				{
					// A locator that is shorter than six characters after CHECK_LOCATOR_SYNTAX
					// shows question marks instead of a position.
					if (clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(txtQra1.Text).Length > 5)
					{
						astro(
                            Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(cboOb1.Text.Substring(0, 2))), 
                            clsMUF_CALCS.CALCULATE_LATITUDE(clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(txtQra1.Text)), 
                            clsMUF_CALCS.CALCULATE_LONGITUDE(clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(txtQra1.Text)), 
                            lblOb1);
					}
					else
					{
						lblOb1.Text = "Az: ? EL:?";
					}
				}

				// Ob 2
				if (cboOb2.Text != "IGNORE")
				{
					if (clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(txtQra2.Text).Length > 5)
					{
						astro(
                            Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(cboOb2.Text.Substring(0, 2))), 
                            clsMUF_CALCS.CALCULATE_LATITUDE(clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(txtQra2.Text)), 
                            clsMUF_CALCS.CALCULATE_LONGITUDE(clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(txtQra2.Text)), 
                            lblOb2);
					}
					else
					{
						lblOb2.Text = "Az: ? EL:?";
					}
				}
			}
			catch
			{
			}

		}

		/// <summary>
		/// Looks up one body at time dt_tm for the given position and writes its azimuth and
		/// elevation, each passed through RADIAN_DEGREES, into lbl. Any failure leaves the label
		/// unchanged.
		/// </summary>
		void astro(int obj, double hlat, double hlon, Label lbl)
		{
			// Astro Maps 0 - 8
			try
			{
				// dt_tm comes from DateTime.Now, so it is converted here. On the second body's
				// call it is already of UTC kind, and ToUniversalTime leaves it as it is.
				dt_tm = dt_tm.ToUniversalTime();

				string gap = " ";

				SOLAR.Astro_data xx = default(SOLAR.Astro_data);

				xx = clsASTRO_MAPPING.RETURN_OBJECT_DETAIL(obj, dt_tm, hlat, hlon);

				// Shows the EL -ve
				if (xx.Altitude < 0)
				{
					// A negative elevation drops the spacer so its minus sign takes that column.
					// For example, 12.3 shows as " 12.3" and -5.2 as "-05.2", both five characters
					// wide.
					gap = "";
				}

				lbl.Text = "Az: " + clsMUF_CALCS.RADIAN_DEGREES(xx.Azimuth).ToString("000.0") + "  EL: " + gap + (clsMUF_CALCS.RADIAN_DEGREES(xx.Altitude)).ToString("#00.0");
			}
			catch
			{
			}

		}


		/// <summary>
		/// Runs for the form's SizeChanged event and for a double-click on the time label.
		/// </summary>
		void Trigger_SizeChanged(object sender, EventArgs e)
		{
			// Resize the label
			SizeLabelFont(lblTime);
		}

		// Sub to size label 
		private void SizeLabelFont(Label lbl)
		{
			// VB SizeLabelFont() SHOULD BE OK
			try
			{
				// Text is swapped and restored on lblTime while the font is set on lbl, so callers
				// pass lblTime. The label is hidden while it holds the measuring text.
				if (strTime != "")
				{
					string prevText = lblTime.Text;

					// Measuring a fixed string of 8s keeps the chosen size independent of the
					// current digits. With seconds shown it becomes "88:88z:88z".
					string myText = "88:88z";
					lblTime.Visible = false;

					// Have time Seconds
					if (chkSec.Checked)
					{
						myText += ":88z";
					}

					lblTime.Text = myText;

					lbl.SuspendLayout();

					// These are the dimensions I need to fit into
					int fontSize = 100;
					int width = this.DisplayRectangle.Width - 3;
					int height = this.DisplayRectangle.Height - 33;

					using (Graphics g = lbl.CreateGraphics())
					{
						// Sizes are tried upward from 1, and the first one that overflows ends the
						// search with the size before it; e.g. if 41 is the first too large, 40 is
						// used. If even 500 fits, fontSize keeps 100. If size 1 already overflows,
						// the result is 0, which the check below raises to 1.
						for (int i = 1; i <= 500; i++)
						{
							using (Font f = new Font(lbl.Font.FontFamily, i))
							{
								// Test string width and height for this font
								SizeF textSize = g.MeasureString(myText, f);
								if ((textSize.Width > width) || (textSize.Height > height))
								{
									// Too big, set the return value and exit the loop
									fontSize = i - 1;
									break;
								}
							}
						}
					}

					// Ensure we have a valid font size
					if (fontSize < 0.5)
						fontSize = 1;
				
				// Apply the new size.
				lbl.Font = new Font(lbl.Font.FontFamily, fontSize);

					lbl.ResumeLayout();
					lbl.PerformLayout();

					// The saved time text comes back so the measuring string never stays on
					// screen.
					lblTime.Text = prevText;
					lblTime.Visible = true;
				}
			
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND(@"frmClock.SizeLabelFont(" + ex.ToString() + ")");
			}
		}

		#region " Load & Save "
		// On the Load event
		private void LOAD_SETTINGS()
		{
			// Load the saved settings
			try
			{
				// Build the path
				string fil = FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "clock.dat";

				// Is it there?
				if (File.Exists(fil))
				{
					// One value per line, in the order SAVE_SETTINGS writes them: seconds flag,
					// UTC flag, body 1, body 2, locator 1, locator 2. Blank lines keep the
					// control's current value, and lines past the sixth are ignored.
					string[] strAll = null;

					// Load everything into an array
					strAll = File.ReadAllLines(fil);

					// Lets go thru each one now and set it up
					for (int intC = 0; intC <= strAll.GetUpperBound(0); intC++)
					{
						// Start checking it off
						if (strAll[intC].Length > 0)
						{
							// Last End Check box
							if (intC == 0)
							{
								// Flags are saved as "True" or "False". Any other text throws
								// here, the lines after it are not applied, and the error is
								// logged.
								chkSec.Checked = Convert.ToBoolean(strAll[intC]);
							}
							else if (intC == 1)
							{
								chkUtc.Checked = Convert.ToBoolean(strAll[intC]);
							}
							else if (intC == 2)
							{
								// The tick takes the body number from this text's first two
								// characters, so a saved value must keep that prefix.
								cboOb1.Text = Convert.ToString(strAll[intC]);
							}
							else if (intC == 3)
							{
								cboOb2.Text = Convert.ToString(strAll[intC]);
							}
							else if (intC == 4)
							{
								txtQra1.Text = Convert.ToString(strAll[intC]);
							}
							else if (intC == 5)
							{
								txtQra2.Text = Convert.ToString(strAll[intC]);
							}

						}
					}
				}

			}
			catch (Exception ex)
			{
				clsERR.ERR_HND(@"frmClock.LOAD_SETTINGS(" + ex.ToString() + ")");
			}
		}

		/// <summary>
		/// Writes the six values in the order LOAD_SETTINGS reads them, each ending with a line
		/// break, with the booleans as "True" or "False".
		/// </summary>
		private void SAVE_SETTINGS()
		{
			// Save settings
			try
			{
				// Build the path
				string fil = FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "clock.dat";

				// Write the data
				clsFILE_THINGS.WRITE_TEXT_FILE(fil, chkSec.Checked + STRING_THINGS.GetVb_CrLf + chkUtc.Checked + STRING_THINGS.GetVb_CrLf + cboOb1.Text + STRING_THINGS.GetVb_CrLf + cboOb2.Text + STRING_THINGS.GetVb_CrLf + txtQra1.Text + STRING_THINGS.GetVb_CrLf + txtQra2.Text + STRING_THINGS.GetVb_CrLf, false);
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND(@"frmClock.SAVE_SETTINGS(" + ex.ToString() + ")");
			}
		}
		#endregion
		Filters_And_Prop clsFilters_And_Prop = new Filters_And_Prop();

		#region " Windows Form Designer generated code "
		System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel pnlMain;
		private System.Windows.Forms.Label lblTime;
		private System.Windows.Forms.CheckBox chkSec;
		private System.Windows.Forms.Timer tmrClock;
		private System.Windows.Forms.CheckBox chkUtc;
		private System.Windows.Forms.Label lblOb2;
		private System.Windows.Forms.Label lblOb1;
		private System.Windows.Forms.TextBox txtQra2;
		private System.Windows.Forms.TextBox txtQra1;
		private System.Windows.Forms.ComboBox cboOb2;
		private System.Windows.Forms.ComboBox cboOb1;

		/// <summary>
		/// Releases the designer container, which owns the timer, and then always lets the base
		/// form dispose its controls.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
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

		/// <summary>
		/// The timer gets a 500 ms interval but is left disabled until Load. Both resizing the form
		/// and double-clicking the time route to Trigger_SizeChanged.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.Panel pnlBottom;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmClock));
            this.lblOb2 = new System.Windows.Forms.Label();
            this.lblOb1 = new System.Windows.Forms.Label();
            this.txtQra2 = new System.Windows.Forms.TextBox();
            this.txtQra1 = new System.Windows.Forms.TextBox();
            this.cboOb2 = new System.Windows.Forms.ComboBox();
            this.cboOb1 = new System.Windows.Forms.ComboBox();
            this.chkUtc = new System.Windows.Forms.CheckBox();
            this.chkSec = new System.Windows.Forms.CheckBox();
            this.tmrClock = new System.Windows.Forms.Timer(this.components);
            this.pnlMain = new System.Windows.Forms.Panel();
            this.lblTime = new System.Windows.Forms.Label();
            pnlBottom = new System.Windows.Forms.Panel();
            pnlBottom.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            pnlBottom.Controls.Add(this.lblOb2);
            pnlBottom.Controls.Add(this.lblOb1);
            pnlBottom.Controls.Add(this.txtQra2);
            pnlBottom.Controls.Add(this.txtQra1);
            pnlBottom.Controls.Add(this.cboOb2);
            pnlBottom.Controls.Add(this.cboOb1);
            pnlBottom.Controls.Add(this.chkUtc);
            pnlBottom.Controls.Add(this.chkSec);
            pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            pnlBottom.Location = new System.Drawing.Point(0, 191);
            pnlBottom.Name = "pnlBottom";
            pnlBottom.Size = new System.Drawing.Size(447, 51);
            pnlBottom.TabIndex = 0;
            // 
            // lblOb2
            // 
            this.lblOb2.AutoSize = true;
            this.lblOb2.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblOb2.Location = new System.Drawing.Point(277, 28);
            this.lblOb2.Name = "lblOb2";
            this.lblOb2.Size = new System.Drawing.Size(88, 16);
            this.lblOb2.TabIndex = 8;
            this.lblOb2.Text = "Az: ? EL:?";
            // 
            // lblOb1
            // 
            this.lblOb1.AutoSize = true;
            this.lblOb1.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOb1.Location = new System.Drawing.Point(277, 6);
            this.lblOb1.Name = "lblOb1";
            this.lblOb1.Size = new System.Drawing.Size(88, 16);
            this.lblOb1.TabIndex = 7;
            this.lblOb1.Text = "Az: ? EL:?";
            // 
            // txtQra2
            // 
            this.txtQra2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtQra2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtQra2.Location = new System.Drawing.Point(193, 25);
            this.txtQra2.MaxLength = 12;
            this.txtQra2.Name = "txtQra2";
            this.txtQra2.Size = new System.Drawing.Size(77, 18);
            this.txtQra2.TabIndex = 6;
            // 
            // txtQra1
            // 
            this.txtQra1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtQra1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtQra1.Location = new System.Drawing.Point(193, 3);
            this.txtQra1.MaxLength = 12;
            this.txtQra1.Name = "txtQra1";
            this.txtQra1.Size = new System.Drawing.Size(77, 18);
            this.txtQra1.TabIndex = 5;
            // 
            // cboOb2
            // 
            this.cboOb2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboOb2.FormattingEnabled = true;
            this.cboOb2.Location = new System.Drawing.Point(104, 25);
            this.cboOb2.Name = "cboOb2";
            this.cboOb2.Size = new System.Drawing.Size(83, 20);
            this.cboOb2.TabIndex = 4;
            // 
            // cboOb1
            // 
            this.cboOb1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboOb1.FormattingEnabled = true;
            this.cboOb1.Location = new System.Drawing.Point(104, 2);
            this.cboOb1.Name = "cboOb1";
            this.cboOb1.Size = new System.Drawing.Size(83, 20);
            this.cboOb1.TabIndex = 3;
            // 
            // chkUtc
            // 
            this.chkUtc.AutoSize = true;
            this.chkUtc.Checked = true;
            this.chkUtc.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUtc.Location = new System.Drawing.Point(8, 25);
            this.chkUtc.Name = "chkUtc";
            this.chkUtc.Size = new System.Drawing.Size(54, 17);
            this.chkUtc.TabIndex = 2;
            this.chkUtc.Text = "UTC?";
            this.chkUtc.UseVisualStyleBackColor = true;
            // 
            // chkSec
            // 
            this.chkSec.AutoSize = true;
            this.chkSec.Checked = true;
            this.chkSec.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSec.Location = new System.Drawing.Point(8, 5);
            this.chkSec.Name = "chkSec";
            this.chkSec.Size = new System.Drawing.Size(74, 17);
            this.chkSec.TabIndex = 1;
            this.chkSec.Text = "Seconds?";
            this.chkSec.UseVisualStyleBackColor = true;
            // 
            // tmrClock
            // 
            this.tmrClock.Interval = 500;
            this.tmrClock.Tick += new System.EventHandler(this.tmrClock_Tick);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.lblTime);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(447, 191);
            this.pnlMain.TabIndex = 2;
            // 
            // lblTime
            // 
            this.lblTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 28F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTime.Location = new System.Drawing.Point(0, 0);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(447, 191);
            this.lblTime.TabIndex = 0;
            this.lblTime.Text = "        ";
            this.lblTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTime.DoubleClick += new System.EventHandler(this.Trigger_SizeChanged);
            // 
            // frmClock
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(447, 242);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(pnlBottom);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmClock";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Clock";
            this.SizeChanged += new System.EventHandler(this.Trigger_SizeChanged);
            pnlBottom.ResumeLayout(false);
            pnlBottom.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
