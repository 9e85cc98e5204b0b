/*
 * Looks up a typed callsign or prefix and shows its DXCC entity, its zones and, when a
 * six-character locator is known, its position and distance and bearing from the user's own
 * locator. The Lookup click handler does all the work: it normalises the input through CALL_LOCS,
 * gets entity details from DXCC_ETC, and uses clsLiveMufCalcs to check locators and compute the
 * WGS84 distance. Load, Activated and FormClosing restore and save the window position, and add,
 * focus and remove the form in FORM_THINGS' tab list under its window handle string.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
namespace Live_MUF
{
	public class frmDXCC : Form
	{
		private clsLiveMufCalcs clsMUF_CALCS = new clsLiveMufCalcs();
		private DXCC_ETC clsDXCC_ETC = new DXCC_ETC();
		private CALL_LOCS clsCALL_LOCS = new CALL_LOCS();
		private FORM_THINGS clsFORM_THINGS = new FORM_THINGS();
		[DebuggerNonUserCode()]
		public frmDXCC() : base()
		{
			Load += frmDXCC_Load;
			Activated += frmDXCC_Activated;
			FormClosing += frmDXCC_FormClosing;
			InitializeComponent();
		}

		//Form overrides dispose to clean up the component list.
		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components is object)
					components.Dispose();
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Besides layout, this wires the Lookup click. Controls are added bottom panel first, so
		/// WinForms docking places pnlTop at the top, the splitter under it, and pnlBott in the
		/// remaining space.
		/// </summary>
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Button cmdCallLookup;
			Label Label1;
			Panel pnlTop;
			Splitter Splitter1;
			Panel pnlBott;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDXCC));
			this.txtSpotCall = new TextBox();
			this.txtDXCC_Result = new TextBox();
			cmdCallLookup = new Button();
			Label1 = new Label();
			pnlTop = new Panel();
			Splitter1 = new Splitter();
			pnlBott = new Panel();
			pnlTop.SuspendLayout();
			pnlBott.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdCallLookup
			// 
			cmdCallLookup.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			cmdCallLookup.Location = new Point(16, 56);
			cmdCallLookup.Name = "cmdCallLookup";
			cmdCallLookup.Size = new Size(80, 23);
			cmdCallLookup.TabIndex = 5;
			cmdCallLookup.Text = "Lookup";
			cmdCallLookup.Click += cmdCallLookup_Click;
			// 
			// Label1
			// 
			Label1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			Label1.Location = new Point(8, 8);
			Label1.Name = "Label1";
			Label1.Size = new Size(96, 16);
			Label1.TabIndex = 3;
			Label1.Text = "Call or part call";
			Label1.TextAlign = ContentAlignment.BottomCenter;
			// 
			// pnlTop
			// 
			pnlTop.Controls.Add(cmdCallLookup);
			pnlTop.Controls.Add(this.txtSpotCall);
			pnlTop.Controls.Add(Label1);
			pnlTop.Dock = DockStyle.Top;
			pnlTop.Location = new Point(0, 0);
			pnlTop.Name = "pnlTop";
			pnlTop.Size = new Size(168, 104);
			pnlTop.TabIndex = 7;
			// 
			// txtSpotCall
			// 
			this.txtSpotCall.CharacterCasing = CharacterCasing.Upper;
			this.txtSpotCall.Location = new Point(8, 24);
			this.txtSpotCall.MaxLength = 14;
			this.txtSpotCall.Name = "txtSpotCall";
			this.txtSpotCall.Size = new Size(104, 20);
			this.txtSpotCall.TabIndex = 4;
			// 
			// Splitter1
			// 
			Splitter1.Dock = DockStyle.Top;
			Splitter1.Location = new Point(0, 104);
			Splitter1.Name = "Splitter1";
			Splitter1.Size = new Size(168, 3);
			Splitter1.TabIndex = 9;
			Splitter1.TabStop = false;
			// 
			// pnlBott
			// 
			pnlBott.BackColor = SystemColors.Info;
			pnlBott.Controls.Add(this.txtDXCC_Result);
			pnlBott.Dock = DockStyle.Fill;
			pnlBott.Location = new Point(0, 107);
			pnlBott.Name = "pnlBott";
			pnlBott.Size = new Size(168, 178);
			pnlBott.TabIndex = 10;
			// 
			// txtDXCC_Result
			// 
			this.txtDXCC_Result.BackColor = SystemColors.Info;
			this.txtDXCC_Result.BorderStyle = BorderStyle.None;
			this.txtDXCC_Result.Dock = DockStyle.Fill;
			this.txtDXCC_Result.ForeColor = Color.DarkBlue;
			this.txtDXCC_Result.Location = new Point(0, 0);
			this.txtDXCC_Result.Multiline = true;
			this.txtDXCC_Result.Name = "txtDXCC_Result";
			this.txtDXCC_Result.ReadOnly = true;
			this.txtDXCC_Result.ScrollBars = ScrollBars.Vertical;
			this.txtDXCC_Result.Size = new Size(168, 178);
			this.txtDXCC_Result.TabIndex = 6;
			this.txtDXCC_Result.Text = "Lookup result";
			// 
			// frmDXCC
			// 
			this.AutoScaleBaseSize = new Size(5, 13);
			this.ClientSize = new Size(168, 285);
			this.Controls.Add(pnlBott);
			this.Controls.Add(Splitter1);
			this.Controls.Add(pnlTop);
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.Name = "frmDXCC";
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "DXCC lookup";
			pnlTop.ResumeLayout(false);
			pnlTop.PerformLayout();
			pnlBott.ResumeLayout(false);
			pnlBott.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private TextBox _txtSpotCall;

		internal TextBox txtSpotCall
		{
			get
			{
				return _txtSpotCall;
			}

			set
			{
				_txtSpotCall = value;
			}
		}

		private TextBox _txtDXCC_Result;

		internal TextBox txtDXCC_Result
		{
			get
			{
				return _txtDXCC_Result;
			}

			set
			{
				_txtDXCC_Result = value;
			}
		}

		private void cmdCallLookup_Click(object sender, EventArgs e)
		{
			try
			{
				// Empty or whitespace-only input returns before the result box is cleared, so the
				// previous result stays on screen.
				string inStr = this.txtSpotCall.Text.Trim();
				var userd = USER_THINGS.GetUserDetail;
				if (inStr.Length < 1)
					return;
				this.txtDXCC_Result.Text = "";
				// unpack prefix or call
				string strWrkCall = clsCALL_LOCS.VALIDATE_CALLSIGN(inStr, false, 1, true);
				DXCC_ETC.DXCC_INFO Details;
				// call details
				Details = clsDXCC_ETC.FIND_DXCC(strWrkCall);
				// A blank CountryName means no entity matched, and the else branch then reports
				// the raw trimmed input.
				if (Details.CountryName.Length > 0)
				{
					this.txtDXCC_Result.Text = strWrkCall + ": " + STRING_THINGS.GetVb_CrLf + this.txtDXCC_Result.Text;
					// The entity's own locator is checked and kept as a fallback. The per-call
					// locator from Find_Locator wins whenever it comes back from the syntax check
					// with six characters.
					string strWrkLocator = clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(Details.strLocator);
					// see if we have it in the locator records
					Details.strLocator = clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(clsCALL_LOCS.Find_Locator(strWrkCall));
					// if we have listed a locator
					if (Details.strLocator.Length == 6)
					{
						double qrb = default, qtf = default, bearing = default;
						clsMUF_CALCS.WGS84_QRB_QTF(clsMUF_CALCS.CALCULATE_LATITUDE(userd.strLocator), clsMUF_CALCS.CALCULATE_LONGITUDE(userd.strLocator), clsMUF_CALCS.CALCULATE_LATITUDE(Details.strLocator), clsMUF_CALCS.CALCULATE_LONGITUDE(Details.strLocator), true, false, ref qrb, ref qtf, ref bearing);
						this.txtDXCC_Result.Text += "  Loc: " + Details.strLocator + STRING_THINGS.GetVb_CrLf;
						// 57.29577951308232 is 180/π, so the radian values become degrees, rounded
						// to one decimal place.
						this.txtDXCC_Result.Text += "  Lat=" + Math.Round(clsMUF_CALCS.CALCULATE_LATITUDE(Details.strLocator) * 57.29577951308232, 1).ToString() + ",  Long=" + Math.Round(clsMUF_CALCS.CALCULATE_LONGITUDE(Details.strLocator) * 57.29577951308232, 1).ToString() + STRING_THINGS.GetVb_CrLf;
						// Convert.ToInt32 rounds QRB and QTF to whole numbers, with ties going to
						// even. The QTF line gets no trailing line break.
						this.txtDXCC_Result.Text += "  QRB = " + Convert.ToInt32(qrb).ToString() + "km." + STRING_THINGS.GetVb_CrLf + "  QTF = " + Convert.ToInt32(qtf).ToString();
					}
					else if (strWrkLocator.Length == 6)
					{
						// use the locator returned in dxcc
						double qrb = default, qtf = default, bearing = default;
						clsMUF_CALCS.WGS84_QRB_QTF(clsMUF_CALCS.CALCULATE_LATITUDE(userd.strLocator), clsMUF_CALCS.CALCULATE_LONGITUDE(userd.strLocator), clsMUF_CALCS.CALCULATE_LATITUDE(strWrkLocator), clsMUF_CALCS.CALCULATE_LONGITUDE(strWrkLocator), true, false, ref qrb, ref qtf, ref bearing);
						// The trailing "??" marks this as the entity-level fallback locator, not
						// one held for this call.
						this.txtDXCC_Result.Text += "  Loc: " + strWrkLocator + "??" + STRING_THINGS.GetVb_CrLf;
						this.txtDXCC_Result.Text += "  Lat=" + Math.Round(clsMUF_CALCS.CALCULATE_LATITUDE(strWrkLocator) * 57.29577951308232, 1).ToString() + ",  Long=" + Math.Round(clsMUF_CALCS.CALCULATE_LONGITUDE(strWrkLocator) * 57.29577951308232, 1).ToString() + STRING_THINGS.GetVb_CrLf;
						this.txtDXCC_Result.Text += "  QRB = " + Convert.ToInt32(qrb).ToString() + "km." + STRING_THINGS.GetVb_CrLf + "  QTF = " + Convert.ToInt32(qtf).ToString();
					}

					// we have a result
					string strWrkText = "";
					// The text is built by prepending, so the final order is the DXCC header, the
					// zone line, a blank line, the "CALL:" line, and then any locator, lat/long
					// and QRB/QTF lines.
					this.txtDXCC_Result.Text = " ITU=" + Details.ITU_Zone + ", CQ=" + Details.CQ_Zone + ", AREA=" + Details.continent + ", Time Zone=" + Details.TimeZone + STRING_THINGS.GetVb_CrLf + STRING_THINGS.GetVb_CrLf + this.txtDXCC_Result.Text;
					strWrkText = "DXCC (entity " + Details.strDXCC_entity + "):" + STRING_THINGS.GetVb_CrLf + " " + Details.CountryName + " (" + Details.FirstPrefix + ") ";
					// Hyphens in the region count as spaces for this comparison, so region "A-B"
					// matches country "A B" and no region line is added.
					if (Details.strRegion.Replace("-", " ") != Details.CountryName)
					{
						strWrkText += "region: " + Details.strRegion + STRING_THINGS.GetVb_CrLf;
					}
					else
					{
						strWrkText += STRING_THINGS.GetVb_CrLf;
					}

					this.txtDXCC_Result.Text = strWrkText + this.txtDXCC_Result.Text;
				}
				else
				{
					this.txtDXCC_Result.Text = "Nothing in database for:" + STRING_THINGS.GetVb_CrLf + inStr;
				}
			}
			catch (Exception ex)
			{
				var clsERRORS = new ERROR_THINGS();
				clsERRORS.ERR_HND("frmDXC.ctxRtfMenu_Popup(" + ex.ToString() + ")");
			}
		}

		/// <summary>
		/// The position is saved before the tab entry is removed. Exceptions are swallowed, so
		/// closing still goes ahead.
		/// </summary>
		private void frmDXCC_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				this.clsFORM_THINGS.Form_position_On_Close(this, "", false);
				this.clsFORM_THINGS.REMOVE_TABBED_FORM(Handle.ToString());
			}
			catch
			{
			}
		}

		private void frmDXCC_Activated(object sender, EventArgs e)
		{
			try
			{
				this.clsFORM_THINGS.FOCUS_TABBED_FORM(Handle.ToString());
			}
			catch
			{
			}
		}

		private void my_form_handlers()
		{
		}

		/// <summary>
		/// Position restore and tab registration have separate try blocks, so a failure in one
		/// still lets the other run.
		/// </summary>
		private void frmDXCC_Load(object sender, EventArgs e)
		{
			try
			{
				my_form_handlers();
				this.clsFORM_THINGS.Form_position_On_Open(this, "", false);
			}
			catch
			{
			}

			try
			{
				this.clsFORM_THINGS.ADD_TABBED_FORM(Handle.ToString(), "DXCC");
			}
			catch
			{
			}
		}
	}
}
