/*
 * Hand-entry calculator for an E-layer radio path: the user types a from locator, a to locator, a
 * home locator and a frequency, and Calculate checks the locators, fills the shared string array
 * arrHandDxData through clsMUF_CALCS and writes the results into the labels. The Calculate
 * button's caption doubles as a state: when the double-hop menu item is checked and the path is
 * long enough, it steps through "Show 1st Hop" and "Show 2nd Hop", reloading the boxes with the
 * start-to-centre and centre-to-end legs, while intDoubleHopStatus guards each step. Layer height,
 * station height, the double-hop distance, the checkbox state and the window position are read
 * from handmuf.dat on load, range-checked, and written back in the same six-line order on close.
 * On load, activation and closing, the form registers, focuses or removes itself with a
 * tabbed-form tracker, keyed by its window handle.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
namespace Live_MUF
{
	public class frmHandMufCalcs : Form
	{
		/// <summary>
		/// Start locator of the full path, saved when a double hop is detected so the 1st-hop step
		/// can restore it.
		/// </summary>
		private string strFromLoc;
		/// <summary>
		/// Path centre locator (arrHandDxData[11]), the end of the 1st leg and the start of the
		/// 2nd.
		/// </summary>
		private string strCentreLoc;
		private string strToLoc;
		/// <summary>
		/// Double-hop step: 0 means idle or finished, 1 means the full path was shown and the 1st
		/// leg is next, 2 means the 1st leg was shown and the 2nd is next.
		/// </summary>
		private int intDoubleHopStatus;
		/// <summary>
		/// Error code set by CHECK_LOCSYNTAX and decoded by ERR_BAD_LOC: 1–4 for missing or short
		/// locators, 1x for the from locator and 2x for the to locator, where x is the 1-based
		/// position of the bad character; 0 means no error.
		/// </summary>
		private int intErrorLoc;
		private string strErrorLocDesc;
		/// <summary>
		/// Minimum path distance in km for a double hop. Paths shorter than this stay single hop.
		/// </summary>
		private float sin2xHopQrb;
		/// <summary>
		/// Station height above sea level in metres, range 1–5000, default 150.
		/// </summary>
		private int dblUserMasl;
		/// <summary>
		/// Reflecting layer height in km, range 40–500, default 110.
		/// </summary>
		private int dblUserEsHeightKM;
		private void cmdCalcMUF_Click(object eventSender, EventArgs eventArgs)
		{
			// The caption is read once before any branch changes it, so a single click runs
			// exactly one state step.
			string strcmdText = cmdCalcMUF.Text;
			try
			{
				if (strcmdText == "&Calculate")
				{
					// A non-numeric frequency aborts without a message. The TextChanged handler
					// normally clears such text first.
					if (!NUMBER_THINGS.IS_NUMBER(txtFreq.Text))
					{
						return;
					}
					// CHECK_LOCSYNTAX both checks the locators and, when they are valid, runs the
					// whole calculation and fills the labels. The double-hop test below relies on
					// the arrHandDxData values it has just written.
					CHECK_LOCSYNTAX();
					if (intErrorLoc != 0)
					{
						ERR_BAD_LOC();
						return;
					}
					txtFromLoc.Focus();
					if (mnuCalc2xHop.Checked && intDoubleHopStatus == 0)
					{
						// arrHandDxData[9] is the path distance. With the default 2700, a 3100 km
						// path switches to double-hop mode, and a 2000 km path returns with the
						// single-hop result only.
						if (System.Convert.ToDouble(arrHandDxData[9]) < sin2xHopQrb)
						{
							return;
						}
						cmdCalcMUF.Text = "Show 1st Hop";
						// The legs are taken from the array and not from the text boxes, so they
						// use the normalised 6-character locators.
						strFromLoc = arrHandDxData[1];
						strCentreLoc = arrHandDxData[11];
						strToLoc = arrHandDxData[4];
						intDoubleHopStatus = 1;
						lblAZResult.Text = lblAZResult.Text + " - double hop";
					}
				}
				else if (strcmdText == "Show 1st Hop")
				{
					if (intDoubleHopStatus == 1)
					{
						// The 1st leg runs from the original start to the path centre.
						// Recalculating through CHECK_LOCSYNTAX overwrites arrHandDxData with this
						// leg's values.
						txtFromLoc.Text = strFromLoc;
						txtToLoc.Text = strCentreLoc;
						intDoubleHopStatus = 2;
						CHECK_LOCSYNTAX();
						cmdCalcMUF.Text = "Show 2nd Hop";
						this.Text += " - 1st hop";
						cmdCalcMUF.Focus();
					}
				}
				else if (strcmdText == "Show 2nd Hop")
				{
					if (intDoubleHopStatus == 2)
					{
						// The 2nd leg runs from the centre to the original end. The caption goes
						// back to "&Calculate", so the next click starts a fresh calculation.
						txtFromLoc.Text = strCentreLoc;
						txtToLoc.Text = strToLoc;
						intDoubleHopStatus = 0;
						cmdCalcMUF.Text = "&Calculate";
						CHECK_LOCSYNTAX();
						this.Text += " - 2nd hop";
						intDoubleHopStatus = 0;
					}
				}
			}
			catch (Exception ex)
			{
				ERROR_THINGS objError = new ERROR_THINGS();
				objError.ERR_HND_MSG(ex.ToString(), "frmHandMufCalcs.cmdCalcMUF_Click(" + ex.ToString() + ")");
			}
		}
		/// <summary>
		/// Turns intErrorLoc into a message, focuses the offending box, blanks the result labels
		/// and resets intErrorLoc to 0 so that a later check starts clean.
		/// </summary>
		private void ERR_BAD_LOC()
		{
			try
			{
				if (intErrorLoc == 1)
				{
					strErrorLocDesc = "From Locator missing!";
					txtFromLoc.Focus();
				}
				else if (intErrorLoc == 2)
				{
					strErrorLocDesc = "To Locator missing!";
					txtToLoc.Focus();
				}
				else if (intErrorLoc == 3)
				{
					strErrorLocDesc = "From Locator < 4 Characters!";
					txtFromLoc.Focus();
				}
				else if (intErrorLoc == 4)
				{
					strErrorLocDesc = "To Locator < 4 Characters!";
					txtToLoc.Focus();
				}
				else if (intErrorLoc == 144)
				{
					strErrorLocDesc = "No working Frequency..!!";
					txtFreq.Focus();
				}
				else if (intErrorLoc > 10 & intErrorLoc < 17)
				{
					// Keeps only the last digit of the code as the character position. For example
					// 13 becomes 3, giving "From Locator Character 3!".
					intErrorLoc = System.Convert.ToInt32(intErrorLoc.ToString().Substring(intErrorLoc.ToString().Length - 1, 1));
					strErrorLocDesc = "From Locator Character " + intErrorLoc.ToString() + "!";
					txtFromLoc.Focus();
				}
				else if (intErrorLoc > 20 & intErrorLoc < 27)
				{
					intErrorLoc = System.Convert.ToInt32(intErrorLoc.ToString().Substring(intErrorLoc.ToString().Length - 1, 1));
					strErrorLocDesc = "To Locator Character " + intErrorLoc.ToString() + "!";
					txtToLoc.Focus();
				}
				else if (intErrorLoc > 30 & intErrorLoc < 37)
				{
					intErrorLoc = System.Convert.ToInt32(intErrorLoc.ToString().Substring(intErrorLoc.ToString().Length - 1, 1));
					strErrorLocDesc = "Home Locator Character " + intErrorLoc.ToString() + "!";
					txtHomeLoc.Focus();
				}
				// The other result labels are copied from the now-empty lblAZResult, so only
				// lblMUFqth shows text, namely the error message.
				lblAZResult.Text = "";
				lblAzResult2.Text = lblAZResult.Text;
				lblMidPoint.Text = lblAZResult.Text;
				lblMUFqth.Text = "ERROR!! " + strErrorLocDesc;
				lblMUFqth2.Text = lblAZResult.Text;
				lblFOT.Text = lblAZResult.Text;
				// Reset here because cmdCalcMUF_Click tests intErrorLoc against 0 after every
				// CHECK_LOCSYNTAX.
				intErrorLoc = 0;
			}
			catch (Exception ex)
			{
			}
		}
		private void frmHandMufCalcs_FormClosing(Object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			try
			{
				// Uses the window handle as the key, matching the key passed to ADD_TABBED_FORM in
				// frmMUF_Load.
				clsFORM_THINGS.REMOVE_TABBED_FORM(this.Handle.ToString());
			}
			catch (Exception ex)
			{
			}
		}
		private void frmHandMufCalcs_Activated(Object sender, EventArgs e)
		{
			try
			{
				clsFORM_THINGS.FOCUS_TABBED_FORM(this.Handle.ToString());
			}
			catch (Exception ex)
			{
			}
		}
		private void my_form_handlers()
		{
		}
		private void frmMUF_Load(object eventSender, EventArgs eventArgs)
		{
			my_form_handlers();
			try
			{
				// The separator depends on the mono_linux flag, so the file path suits either
				// platform.
				string strFsep = "\\";
				if (USER_THINGS.GetUserDetail.mono_linux)
				{
					strFsep = "/";
				}
				clsFORM_THINGS.ADD_TABBED_FORM(this.Handle.ToString(), "Hand MUF");
				txtHomeLoc.Text = USER_THINGS.GetUserDetail.strLocator;
				// Default top-left position, used when handmuf.dat is missing or has no saved
				// position.
				this.Left = 0;
				this.Top = 0;
				//DEFAULTS
				if (File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + strFsep + "handmuf.dat") == true)
				{
					// handmuf.dat holds six lines in a fixed order: layer height, station height,
					// the double-hop checkbox state, the double-hop distance, then the window Left
					// and Top. This order must match the write in frmMUF_Closed. Any parse failure
					// jumps to the catch and leaves the remaining values unread.
					StreamReader sr_file_data = new StreamReader(File.OpenRead(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + strFsep + "handmuf.dat"), System.Text.Encoding.Default);
					sr_file_data.BaseStream.Seek(0, SeekOrigin.Begin);
					dblUserEsHeightKM = System.Convert.ToInt32(sr_file_data.ReadLine());
					dblUserMasl = System.Convert.ToInt32(sr_file_data.ReadLine());
					mnuCalc2xHop.Checked = System.Convert.ToBoolean(sr_file_data.ReadLine());
					sin2xHopQrb = System.Convert.ToInt32(sr_file_data.ReadLine());
					this.Left = System.Convert.ToInt32(sr_file_data.ReadLine());
					this.Top = System.Convert.ToInt32(sr_file_data.ReadLine());
					sr_file_data.Close();
					sr_file_data = null;
				}
				// Also covers a missing file. The fields start at 0, so 0 < 40 falls back to 110.
				if (dblUserEsHeightKM < 40 | dblUserEsHeightKM > 500)
				{
					dblUserEsHeightKM = 110;
				}
				lblEsLayerHeight.Text = "e layer height = " + dblUserEsHeightKM.ToString() + "km";
				// The field is an int, so this rejects 0 and negatives as well as anything over
				// 5000.
				if (dblUserMasl < 0.001 | dblUserMasl > 5000)
				{
					dblUserMasl = 150;
				}
				lblMASL.Text = "MASL = " + dblUserMasl.ToString() + "m";
				// A saved value below 1000, including 0, is replaced with 2700 on load.
				if (sin2xHopQrb < 1000)
				{
					sin2xHopQrb = 2700;
				}
			}
			catch (Exception ex)
			{
				ERROR_THINGS objError = new ERROR_THINGS();
				objError.ERR_HND_MSG(ex.ToString(), "frmHandMufCalcs.frmMUF_Load(" + ex.ToString() + ")");
			}
		}
		private void frmMUF_Closed(object eventSender, EventArgs eventArgs)
		{
			try
			{
				FILE_THINGS fileThings = new FILE_THINGS();
				// Writes the same six values in the order frmMUF_Load reads them, joined with
				// CR/LF and overwriting the file. The value false is passed as the last argument.
				fileThings.WRITE_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "handmuf.dat", System.Convert.ToString(dblUserEsHeightKM) + STRING_THINGS.GetVb_CrLf + System.Convert.ToString(dblUserMasl) + STRING_THINGS.GetVb_CrLf + System.Convert.ToString(mnuCalc2xHop.Checked) + STRING_THINGS.GetVb_CrLf + System.Convert.ToString(sin2xHopQrb) + STRING_THINGS.GetVb_CrLf + System.Convert.ToString(this.Left) + STRING_THINGS.GetVb_CrLf + System.Convert.ToString(this.Top), false);
			}
			catch (Exception ex)
			{
			}
		}
		private void mnu2xHopQrb_Click(object eventSender, EventArgs eventArgs)
		{
			int dbltemp = 0;
			string strtemp = null;
			try
			{
				// Keeps the current value so it can be restored when the input is empty, not
				// numeric, or over 5400.
				dbltemp = System.Convert.ToInt32(sin2xHopQrb);
				strtemp = InputBoxNew.Show("Please type the number in km (Min 1000, max 5400) for  what you want the  minimum double hop distance to be.", "es 2x hop min qrb", System.Convert.ToString(sin2xHopQrb)).Text;
				if (strtemp.Trim().Length < 1 | !NUMBER_THINGS.IS_NUMBER(strtemp))
				{
					sin2xHopQrb = dbltemp;
					return;
				}
				else
				{
					sin2xHopQrb = System.Convert.ToSingle(strtemp);
					if (sin2xHopQrb < 1000)
					{
						// An entry below 1000 becomes 0, so for the rest of this session every
						// path distance passes the double-hop test. The next load turns the saved
						// 0 into 2700.
						sin2xHopQrb = 0;
					}
					if (sin2xHopQrb > 5400)
					{
						sin2xHopQrb = dbltemp;
					}
				}
			}
			catch (Exception ex)
			{
			}
		}
		/// <summary>
		/// Toggles the check mark by hand. The checked state decides whether Calculate may enter
		/// double-hop mode, and it is saved on close.
		/// </summary>
		private void mnuCalc2xHop_Click(object eventSender, EventArgs eventArgs)
		{
			try
			{
				if (mnuCalc2xHop.Checked)
				{
					mnuCalc2xHop.Checked = false;
				}
				else
				{
					mnuCalc2xHop.Checked = true;
				}
			}
			catch (Exception ex)
			{
			}
		}
		private void mnuDefaults_Click(object eventSender, EventArgs eventArgs)
		{
			try
			{
				// Resets only the three numeric settings. The double-hop checkbox and the window
				// position stay as they are.
				dblUserEsHeightKM = 110;
				lblEsLayerHeight.Text = "e layer height = " + dblUserEsHeightKM.ToString() + "km";
				dblUserMasl = 150;
				lblMASL.Text = "MASL = " + System.Convert.ToString(dblUserMasl) + "m";
				sin2xHopQrb = 2700;
			}
			catch (Exception ex)
			{
			}
		}
		private void mnuEsLayer_Click(object eventSender, EventArgs eventArgs)
		{
			try
			{
				int dblTemp = 0;
				// STR_TO_NUM converts the text before ToInt32. Values outside 40–500, the same
				// range the load check uses, are ignored and the old height stays.
				dblTemp = System.Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(InputBoxNew.Show("Please enter a number between 90 and 130", "es Layer Height?", System.Convert.ToString(dblUserEsHeightKM)).Text));
				if (!(dblTemp < 40 | dblTemp > 500))
				{
					dblUserEsHeightKM = dblTemp;
					lblEsLayerHeight.Text = "e layer height = " + System.Convert.ToString(dblUserEsHeightKM) + "km";
				}
			}
			catch (Exception ex)
			{
			}
		}
		private void mnuExit_Click(object eventSender, EventArgs eventArgs)
		{
			try
			{
				Close();
			}
			catch (Exception ex)
			{
			}
		}
		private void mnuHelp_Click(object eventSender, EventArgs eventArgs)
		{
			try
			{
				string txt = null;
				txt = "MUF Calc from PRIRARIX-Alex, I in no way take responsibility for inaccuracies in the calculations or any problems encountered with using this program ";
				// Character 13 is the only line break between the parts of the message.
				txt = txt + System.Convert.ToChar(13).ToString() + System.Convert.ToChar(13) + "USING OBNOLIX CALC" + System.Convert.ToChar(13) + "It's easy, just put in dx spots and the frequency from the cluster and hit calculate." + System.Convert.ToChar(13) + "Make sure you have set the home locator.." + System.Convert.ToChar(13) + System.Convert.ToChar(13) + "Many thanks to Tom Baker (X1TBA), Sam Ford (X2SFO), Luis (X3LUI) & Ray Cole (X4RCO)," + System.Convert.ToChar(13) + "Parts of the maths were solved by these guys :-)" + System.Convert.ToChar(13) + "Email alex@" + ERROR_THINGS.NEW_WEB_ADDR + " with bugs etc";
				MessageBox.Show(txt, "PRIRARIX's MUF Calc", MessageBoxButtons.OK);
			}
			catch (Exception ex)
			{
			}
		}
		private void mnuHomeLoc_Click(object eventSender, EventArgs eventArgs)
		{
			try
			{
				txtHomeLoc.Focus();
			}
			catch (Exception ex)
			{
			}
		}
		public void mnuMASL_Click(object eventSender, EventArgs eventArgs)
		{
			try
			{
				int dblTemp = 0;
				// ToInt32 throws on non-numeric text. The empty catch then leaves dblUserMasl
				// unchanged, and values outside 1–5000 are ignored too.
				dblTemp = System.Convert.ToInt32(InputBoxNew.Show("Please enter a number between 1 and 5000." + System.Convert.ToChar(13) + "NOTE: this only sets your masl, the dx masl is set at 150m.", "Height above sea level?", System.Convert.ToString(dblUserMasl)).Text);
				if (!(dblTemp < 1 | dblTemp > 5000))
				{
					dblUserMasl = dblTemp;
					lblMASL.Text = "MASL = " + System.Convert.ToString(dblUserMasl) + "m";
				}
			}
			catch (Exception ex)
			{
			}
		}
		private void txtFreq_TextChanged(object eventSender, EventArgs eventArgs)
		{
			try
			{
				// Empty text is allowed so the box can be cleared. Any other text that is not a
				// number is wiped right after it is typed or pasted.
				if (!string.IsNullOrEmpty(txtFreq.Text) && !NUMBER_THINGS.IS_NUMBER(txtFreq.Text))
				{
					MessageBox.Show("ONLY FREQUENCY NUMBER!!!!", "Number......", MessageBoxButtons.OK);
					txtFreq.Text = "";
					txtFreq.Focus();
				}
			}
			catch (Exception ex)
			{
			}
		}
		private void txtFreq_KeyPress(object eventSender, KeyPressEventArgs eventArgs)
		{
			try
			{
				int kchar = STRING_THINGS.STR_TO_ASC(eventArgs.KeyChar.ToString());
				// Every keystroke resets the window title, removing a shown MUF or hop suffix left
				// over from the last result.
				this.Text = "MUF Calc by PRIRARIX";
				// A space is mapped to 0 so that it falls into the Handled branch below and is
				// swallowed.
				if (kchar == 32)
				{
					kchar = 0;
				}
				// Enter moves on to the Calculate button. The Enter key chain runs home, from, to,
				// frequency, then Calculate.
				if (kchar == 13)
				{
					cmdCalcMUF.Focus();
				}
				if (kchar == 0)
				{
					eventArgs.Handled = true;
				}
			}
			catch (Exception ex)
			{
			}
		}
		private void txtHomeLoc_KeyPress(object eventSender, KeyPressEventArgs eventArgs)
		{
			try
			{
				int kchar = STRING_THINGS.STR_TO_ASC(eventArgs.KeyChar.ToString());
				this.Text = "MUF Calc by PRIRARIX";
				// Uppercasing does not change space (32) or Enter (13), the only codes tested
				// below. The box itself is set to upper-case character casing.
				kchar = STRING_THINGS.STR_TO_ASC(System.Convert.ToChar(kchar).ToString().ToUpper());
				if (kchar == 32)
				{
					kchar = 0;
				}
				if (kchar == 13)
				{
					txtFromLoc.Focus();
				}
				if (kchar == 0)
				{
					eventArgs.Handled = true;
				}
			}
			catch (Exception ex)
			{
			}
		}
		private void txtToLoc_KeyPress(object eventSender, KeyPressEventArgs eventArgs)
		{
			try
			{
				int kchar = STRING_THINGS.STR_TO_ASC(eventArgs.KeyChar.ToString());
				this.Text = "MUF Calc by PRIRARIX";
				kchar = STRING_THINGS.STR_TO_ASC(System.Convert.ToChar(kchar).ToString().ToUpper());
				if (kchar == 32)
				{
					kchar = 0;
				}
				if (kchar == 13)
				{
					txtFreq.Focus();
				}
				if (kchar == 0)
				{
					eventArgs.Handled = true;
				}
			}
			catch (Exception ex)
			{
			}
		}
		private void txtFromLoc_KeyPress(object eventSender, KeyPressEventArgs eventArgs)
		{
			try
			{
				int kchar = STRING_THINGS.STR_TO_ASC(eventArgs.KeyChar.ToString());
				this.Text = "MUF Calc by PRIRARIX";
				kchar = STRING_THINGS.STR_TO_ASC(System.Convert.ToChar(kchar).ToString().ToUpper());
				if (kchar == 32)
				{
					kchar = 0;
				}
				if (kchar == 13)
				{
					txtToLoc.Focus();
				}
				if (kchar == 0)
				{
					eventArgs.Handled = true;
				}
			}
			catch (Exception ex)
			{
			}
		}
		/// <summary>
		/// Runs the checks in order: empty from box, empty to box, from shorter than 4, to shorter
		/// than 4, then per character. Only when everything passes does it call ProcessMufData and
		/// fill the labels, so a caller must check intErrorLoc afterwards.
		/// </summary>
		private void CHECK_LOCSYNTAX()
		{
			try
			{
				if (txtFromLoc.Text.Length == 0)
				{
					intErrorLoc = 1;
				}
				else if (txtToLoc.Text.Length == 0)
				{
					intErrorLoc = 2;
				}
				else if (txtFromLoc.Text.Length < 4)
				{
					intErrorLoc = 3;
					strErrorLocDesc = "From Locator < 4 characters";
				}
				else if (txtToLoc.Text.Length < 4)
				{
					intErrorLoc = 4;
				}
				else
				{
					// Pads 4-character locators to 6 and writes them back to the boxes. For
					// example "IO90" becomes "IO90MM", and a 6-character "JN77EX" is kept by the
					// Substring(0, 6).
					txtFromLoc.Text = txtFromLoc.Text + "MM";
					txtToLoc.Text = txtToLoc.Text + "MM";
					txtFromLoc.Text = txtFromLoc.Text.Substring(0, 6);
					txtToLoc.Text = txtToLoc.Text.Substring(0, 6);
					// At each position the from locator is checked before the to locator, so the
					// code reports the first bad position, with from winning a tie. Positions 1–2
					// must be A–R (65–82), positions 3–4 must be 0–9 (48–57), and positions 5–6
					// must be A–X (65–88).
					if (STRING_THINGS.STR_TO_ASC(txtFromLoc.Text.Substring(0, 1)) < 65 | STRING_THINGS.STR_TO_ASC(txtFromLoc.Text.Substring(0, 1)) > 82)
					{
						intErrorLoc = 11;
					}
					else if (STRING_THINGS.STR_TO_ASC(txtToLoc.Text.Substring(0, 1)) < 65 | STRING_THINGS.STR_TO_ASC(txtToLoc.Text.Substring(0, 1)) > 82)
					{
						intErrorLoc = 21;
					}
					else if (STRING_THINGS.STR_TO_ASC(txtFromLoc.Text.Substring(1, 1)) < 65 | STRING_THINGS.STR_TO_ASC(txtFromLoc.Text.Substring(1, 1)) > 82)
					{
						intErrorLoc = 12;
					}
					else if (STRING_THINGS.STR_TO_ASC(txtToLoc.Text.Substring(1, 1)) < 65 | STRING_THINGS.STR_TO_ASC(txtToLoc.Text.Substring(1, 1)) > 82)
					{
						intErrorLoc = 22;
					}
					else if (STRING_THINGS.STR_TO_ASC(txtFromLoc.Text.Substring(2, 1)) < 48 | STRING_THINGS.STR_TO_ASC(txtFromLoc.Text.Substring(2, 1)) > 57)
					{
						intErrorLoc = 13;
					}
					else if (STRING_THINGS.STR_TO_ASC(txtToLoc.Text.Substring(2, 1)) < 48 | STRING_THINGS.STR_TO_ASC(txtToLoc.Text.Substring(2, 1)) > 57)
					{
						intErrorLoc = 23;
					}
					else if (STRING_THINGS.STR_TO_ASC(txtFromLoc.Text.Substring(3, 1)) < 48 | STRING_THINGS.STR_TO_ASC(txtFromLoc.Text.Substring(3, 1)) > 57)
					{
						intErrorLoc = 14;
					}
					else if (STRING_THINGS.STR_TO_ASC(txtToLoc.Text.Substring(3, 1)) < 48 | STRING_THINGS.STR_TO_ASC(txtToLoc.Text.Substring(3, 1)) > 57)
					{
						intErrorLoc = 24;
					}
					else if (STRING_THINGS.STR_TO_ASC(txtFromLoc.Text.Substring(4, 1)) < 65 | STRING_THINGS.STR_TO_ASC(txtFromLoc.Text.Substring(4, 1)) > 88)
					{
						intErrorLoc = 15;
					}
					else if (STRING_THINGS.STR_TO_ASC(txtToLoc.Text.Substring(4, 1)) < 65 | STRING_THINGS.STR_TO_ASC(txtToLoc.Text.Substring(4, 1)) > 88)
					{
						intErrorLoc = 25;
					}
					else if (STRING_THINGS.STR_TO_ASC(txtFromLoc.Text.Substring(5, 1)) < 65 | STRING_THINGS.STR_TO_ASC(txtFromLoc.Text.Substring(5, 1)) > 88)
					{
						intErrorLoc = 16;
					}
					else if (STRING_THINGS.STR_TO_ASC(txtToLoc.Text.Substring(5, 1)) < 65 | STRING_THINGS.STR_TO_ASC(txtToLoc.Text.Substring(5, 1)) > 88)
					{
						intErrorLoc = 26;
					}
					else
					{
						ProcessMufData();
						//display the results..
						lblAZResult.Text = "es from " + txtFromLoc.Text + " to " + txtToLoc.Text + " on " + txtFreq.Text + "MHz";
						// Index 8 is shown as azimuth, 10 as elevation and 9 as distance, all for
						// the from-to path.
						lblAzResult2.Text = "(Azimuth = " + STRING_THINGS.NUMBER_TO_STR(System.Convert.ToDouble(arrHandDxData[8]), "0.0") + ")   (Elevation = " + STRING_THINGS.NUMBER_TO_STR(System.Convert.ToDouble(arrHandDxData[10]), "0.0") + "deg)   (Distance = " + STRING_THINGS.NUMBER_TO_STR(System.Convert.ToDouble(arrHandDxData[9]), "0.0") + "km)";
						lblMidPoint.Text = "Centre of path = " + arrHandDxData[11].Substring(0, 6) + "  Critical Freq = " + STRING_THINGS.NUMBER_TO_STR(System.Convert.ToDouble(arrHandDxData[12]), "0.0") + "  MUF = " + STRING_THINGS.NUMBER_TO_STR(System.Convert.ToDouble(arrHandDxData[13]), "0.0") + "MHz";
						// Indexes 14 and 15 are the home locator and the suggested target locator.
						// Indexes 16–18 give the azimuth, distance and elevation from home towards
						// that target.
						lblMUFqth.Text = "From " + arrHandDxData[14] + " try towards " + arrHandDxData[15];
						this.Text = "MUF = " + STRING_THINGS.NUMBER_TO_STR(System.Convert.ToDouble(arrHandDxData[13]), "0.0") + "MHz,  try towards " + arrHandDxData[15];
						lblMUFqth2.Text = "(Azimuth = " + STRING_THINGS.NUMBER_TO_STR(System.Convert.ToDouble(arrHandDxData[16]), "0.0") + ")   (Elevation = " + STRING_THINGS.NUMBER_TO_STR(System.Convert.ToDouble(arrHandDxData[18]), "0.0") + "deg)   (Distance = " + STRING_THINGS.NUMBER_TO_STR(System.Convert.ToDouble(arrHandDxData[17]), "0.0") + "km)";
						lblFOT.Text = "Frequency of traffic = " + STRING_THINGS.NUMBER_TO_STR(System.Convert.ToDouble(arrHandDxData[19]), "0.0") + "MHz";
						// Only a strictly negative elevation gets the note. ProcessMufData already
						// replaced the value at an elevation of 0 or less.
						if (System.Convert.ToDouble(arrHandDxData[18]) < 0)
						{
							lblFOT.Text = lblFOT.Text + " (Below horizon..)";
						}
					}
				}
			}
			catch (Exception ex)
			{
				ERROR_THINGS clsError = new ERROR_THINGS();
				clsError.ERR_HND("CHECK_LOCSYNTAX()");
			}
		}
		/// <summary>
		/// Fills arrHandDxData from the current text boxes: index 1 from, 2 frequency in 0.000
		/// format, 4 to, then 8–13 for the from-to path and 14–19 for the home-based values. Later
		/// entries reuse earlier ones as inputs, so the order of the assignments matters. If either
		/// locator comes back empty, only indexes 1, 2 and 4 are updated.
		/// </summary>
		private void ProcessMufData()
		{
			try
			{
				arrHandDxData[1] = clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(txtFromLoc.Text);
				arrHandDxData[2] = STRING_THINGS.NUMBER_TO_STR(NUMBER_THINGS.STR_TO_NUM(txtFreq.Text), "0.000");
				arrHandDxData[4] = clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(txtToLoc.Text);
				if (!string.IsNullOrEmpty(arrHandDxData[1]) & !string.IsNullOrEmpty(arrHandDxData[4]))
				{
					arrHandDxData[8] = System.Convert.ToString(clsMUF_CALCS.CALCULATE_QTF_FAST(clsMUF_CALCS.CALCULATE_LATITUDE(arrHandDxData[1]), clsMUF_CALCS.CALCULATE_LONGITUDE(arrHandDxData[1]), clsMUF_CALCS.CALCULATE_LATITUDE(arrHandDxData[4]), clsMUF_CALCS.CALCULATE_LONGITUDE(arrHandDxData[4])));
					arrHandDxData[9] = System.Convert.ToString(clsMUF_CALCS.CALCULATE_QRB(clsMUF_CALCS.CALCULATE_LATITUDE(arrHandDxData[1]), clsMUF_CALCS.CALCULATE_LONGITUDE(arrHandDxData[1]), clsMUF_CALCS.CALCULATE_LATITUDE(arrHandDxData[4]), clsMUF_CALCS.CALCULATE_LONGITUDE(arrHandDxData[4])));
					arrHandDxData[10] = System.Convert.ToString(clsMUF_CALCS.CALCULATE_ELEVATION(System.Convert.ToDouble(dblUserEsHeightKM), clsMUF_CALCS.CALCULATE_LATITUDE(arrHandDxData[1]), clsMUF_CALCS.CALCULATE_LONGITUDE(arrHandDxData[1]), clsMUF_CALCS.CALCULATE_LATITUDE(arrHandDxData[4]), clsMUF_CALCS.CALCULATE_LONGITUDE(arrHandDxData[4])));
					arrHandDxData[11] = clsMUF_CALCS.CALCULATE_MIDLOCATOR(clsMUF_CALCS.CALCULATE_LATITUDE(arrHandDxData[1]), clsMUF_CALCS.CALCULATE_LONGITUDE(arrHandDxData[1]), clsMUF_CALCS.CALCULATE_LATITUDE(arrHandDxData[4]), clsMUF_CALCS.CALCULATE_LONGITUDE(arrHandDxData[4]));
					arrHandDxData[12] = System.Convert.ToString(clsMUF_CALCS.CALCULATE_CRITFREQ(clsMUF_CALCS.CALCULATE_LATITUDE(arrHandDxData[1]), clsMUF_CALCS.CALCULATE_LONGITUDE(arrHandDxData[1]), clsMUF_CALCS.CALCULATE_LATITUDE(arrHandDxData[4]), clsMUF_CALCS.CALCULATE_LONGITUDE(arrHandDxData[4]), System.Convert.ToDouble(arrHandDxData[9]), System.Convert.ToDouble(arrHandDxData[10]), System.Convert.ToDouble(arrHandDxData[2]), System.Convert.ToDouble(dblUserEsHeightKM), System.Convert.ToDouble(dblUserMasl)));
					arrHandDxData[13] = System.Convert.ToString(clsMUF_CALCS.CALCULATE_MUF(clsMUF_CALCS.CALCULATE_LATITUDE(arrHandDxData[1]), clsMUF_CALCS.CALCULATE_LONGITUDE(arrHandDxData[1]), clsMUF_CALCS.CALCULATE_LATITUDE(arrHandDxData[4]), clsMUF_CALCS.CALCULATE_LONGITUDE(arrHandDxData[4]), System.Convert.ToDouble(arrHandDxData[9]), System.Convert.ToDouble(dblUserEsHeightKM), System.Convert.ToDouble(arrHandDxData[2]), System.Convert.ToDouble(dblUserMasl)));
					arrHandDxData[14] = clsMUF_CALCS.CHECK_LOCATOR_SYNTAX(txtHomeLoc.Text);
					// The target is derived from the home position and the path centre's X and Y
					// values (selector 0 and 1), at 6-character precision.
					arrHandDxData[15] = clsMUF_CALCS.CALCULATE_DESTINATION_LOCATOR(clsMUF_CALCS.CALCULATE_LATITUDE(arrHandDxData[14]), clsMUF_CALCS.CALCULATE_LONGITUDE(arrHandDxData[14]), clsMUF_CALCS.CALCULATE_MIDLOCATOR_XY(clsMUF_CALCS.CALCULATE_LATITUDE(arrHandDxData[1]), clsMUF_CALCS.CALCULATE_LONGITUDE(arrHandDxData[1]), clsMUF_CALCS.CALCULATE_LATITUDE(arrHandDxData[4]), clsMUF_CALCS.CALCULATE_LONGITUDE(arrHandDxData[4]), 0), clsMUF_CALCS.CALCULATE_MIDLOCATOR_XY(clsMUF_CALCS.CALCULATE_LATITUDE(arrHandDxData[1]), clsMUF_CALCS.CALCULATE_LONGITUDE(arrHandDxData[1]), clsMUF_CALCS.CALCULATE_LATITUDE(arrHandDxData[4]), clsMUF_CALCS.CALCULATE_LONGITUDE(arrHandDxData[4]), 1), 6);
					// When home equals one path end, the target is simply the other end. For
					// example, with home equal to from, index 15 becomes the to locator.
					if (arrHandDxData[14] == arrHandDxData[1])
					{
						arrHandDxData[15] = arrHandDxData[4];
					}
					if (arrHandDxData[14] == arrHandDxData[4])
					{
						arrHandDxData[15] = arrHandDxData[1];
					}
					arrHandDxData[16] = System.Convert.ToString(clsMUF_CALCS.CALCULATE_QTF_FAST(clsMUF_CALCS.CALCULATE_LATITUDE(arrHandDxData[14]), clsMUF_CALCS.CALCULATE_LONGITUDE(arrHandDxData[14]), clsMUF_CALCS.CALCULATE_LATITUDE(arrHandDxData[15]), clsMUF_CALCS.CALCULATE_LONGITUDE(arrHandDxData[15])));
					arrHandDxData[17] = System.Convert.ToString(clsMUF_CALCS.CALCULATE_QRB(clsMUF_CALCS.CALCULATE_LATITUDE(arrHandDxData[14]), clsMUF_CALCS.CALCULATE_LONGITUDE(arrHandDxData[14]), clsMUF_CALCS.CALCULATE_LATITUDE(arrHandDxData[15]), clsMUF_CALCS.CALCULATE_LONGITUDE(arrHandDxData[15])));
					arrHandDxData[18] = System.Convert.ToString(clsMUF_CALCS.CALCULATE_ELEVATION(System.Convert.ToDouble(dblUserEsHeightKM), clsMUF_CALCS.CALCULATE_LATITUDE(arrHandDxData[14]), clsMUF_CALCS.CALCULATE_LONGITUDE(arrHandDxData[14]), clsMUF_CALCS.CALCULATE_LATITUDE(arrHandDxData[15]), clsMUF_CALCS.CALCULATE_LONGITUDE(arrHandDxData[15])));
					arrHandDxData[19] = System.Convert.ToString(clsMUF_CALCS.CALCULATE_FOT(System.Convert.ToDouble(arrHandDxData[17]), System.Convert.ToDouble(arrHandDxData[9]), System.Convert.ToDouble(arrHandDxData[18]), System.Convert.ToDouble(dblUserEsHeightKM), System.Convert.ToDouble(arrHandDxData[13]), System.Convert.ToDouble(arrHandDxData[2]), System.Convert.ToDouble(dblUserMasl), System.Convert.ToDouble(arrHandDxData[12])));
					// At an elevation of 0 or less, the traffic frequency falls back to the MUF in
					// index 13.
					if (System.Convert.ToDouble(arrHandDxData[18]) <= 0)
					{
						arrHandDxData[19] = arrHandDxData[13];
					}
				}
			}
			catch (Exception ex)
			{
				ERROR_THINGS clsError = new ERROR_THINGS();
				clsError.ERR_HND("ProcessMufData()");
			}
		}
		private void cmdCalcMUF_2_Click(Object sender, EventArgs e)
		{
			try
			{
				// Clearing also resets the caption and intDoubleHopStatus, so a half-finished
				// double-hop sequence is abandoned.
				txtFromLoc.Text = "";
				txtToLoc.Text = "";
				txtFreq.Text = "";
				lblAZResult.Text = "";
				lblAzResult2.Text = "";
				lblMidPoint.Text = "";
				lblMUFqth.Text = "";
				lblMUFqth2.Text = "";
				lblFOT.Text = "";
				this.Text = "MUF Calc by PRIRARIX";
				cmdCalcMUF.Text = "&Calculate";
				intDoubleHopStatus = 0;
				txtFromLoc.Focus();
			}
			catch (Exception ex)
			{
			}
		}
		/// <summary>
		/// Holds the path calculation methods used by ProcessMufData.
		/// </summary>
		clsLiveMufCalcs clsMUF_CALCS = new clsLiveMufCalcs();
		/// <summary>
		/// Result slots, written by ProcessMufData and read by CHECK_LOCSYNTAX and
		/// cmdCalcMUF_Click. Indexes 0, 3, 5–7 and 20 are not written here.
		/// </summary>
		string[] arrHandDxData = new string[21];
		private FORM_THINGS clsFORM_THINGS = new FORM_THINGS();
		public frmHandMufCalcs()
		{
			// The handlers are attached before InitializeComponent builds the controls that they
			// touch.
			this.Closed += new System.EventHandler(frmMUF_Closed);
			this.Load += new System.EventHandler(frmMUF_Load);
			this.Activated += frmHandMufCalcs_Activated;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(frmHandMufCalcs_FormClosing);
			InitializeComponent();
		}
		//Form overrides dispose to clean up the component list.
		[System.Diagnostics.DebuggerNonUserCode()]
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
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		private System.Windows.Forms.TextBox txtToLoc;
		private System.Windows.Forms.TextBox txtHomeLoc;
		/// <summary>
		/// Its Text is matched exactly in cmdCalcMUF_Click ("&amp;Calculate", "Show 1st Hop", "Show
		/// 2nd Hop"), so changing the caption here changes the click behaviour.
		/// </summary>
		private System.Windows.Forms.Button cmdCalcMUF;
		private System.Windows.Forms.TextBox txtFreq;
		private System.Windows.Forms.TextBox txtFromLoc;
		private System.Windows.Forms.MenuStrip MenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem mnuFile;
		private System.Windows.Forms.ToolStripMenuItem mnuHomeLoc;
		private System.Windows.Forms.ToolStripMenuItem mnuEsLayer;
		private System.Windows.Forms.ToolStripMenuItem mnuMASL;
		private System.Windows.Forms.ToolStripMenuItem mnuDefaults;
		private System.Windows.Forms.ToolStripMenuItem mnuExit;
		private System.Windows.Forms.ToolStripMenuItem mnu2xHopQrb;
		private System.Windows.Forms.ToolStripMenuItem mnuCalc2xHop;
		private System.Windows.Forms.Panel Panel1;
		private System.Windows.Forms.Label lblMASL;
		private System.Windows.Forms.Label lblEsLayerHeight;
		private System.Windows.Forms.Label lblFOT;
		private System.Windows.Forms.Label lblMUFqth2;
		private System.Windows.Forms.Label lblAzResult2;
		private System.Windows.Forms.Label lblMUFqth;
		private System.Windows.Forms.Label lblMidPoint;
		private System.Windows.Forms.Label lblAZResult;
		private System.Windows.Forms.ToolStripMenuItem mnuHelp;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Builds the layout. Both locator boxes take up to 6 upper-case characters, the home box
		/// up to 12, and the frequency box up to 7. The Clear button and the caption labels are
		/// local here, so only their event wiring reaches the rest of the form.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHandMufCalcs));
			this.components = new System.ComponentModel.Container();
			this.cmdCalcMUF = new System.Windows.Forms.Button();
			System.Windows.Forms.Button cmdCalcMUF_2 = new System.Windows.Forms.Button();
			this.txtToLoc = new System.Windows.Forms.TextBox();
			this.txtHomeLoc = new System.Windows.Forms.TextBox();
			this.txtFreq = new System.Windows.Forms.TextBox();
			this.txtFromLoc = new System.Windows.Forms.TextBox();
			this.MenuStrip1 = new System.Windows.Forms.MenuStrip();
			this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuHomeLoc = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEsLayer = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuMASL = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDefaults = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu2xHopQrb = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuCalc2xHop = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
			this.Panel1 = new System.Windows.Forms.Panel();
			this.lblMASL = new System.Windows.Forms.Label();
			this.lblEsLayerHeight = new System.Windows.Forms.Label();
			this.lblFOT = new System.Windows.Forms.Label();
			this.lblMUFqth2 = new System.Windows.Forms.Label();
			this.lblAzResult2 = new System.Windows.Forms.Label();
			this.lblMUFqth = new System.Windows.Forms.Label();
			this.lblMidPoint = new System.Windows.Forms.Label();
			this.lblAZResult = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lblHomeLoc = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lblFreq = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lblToLoc = new System.Windows.Forms.Label();
			System.Windows.Forms.Label lblFromLoc = new System.Windows.Forms.Label();
			System.Windows.Forms.ToolTip ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.MenuStrip1.SuspendLayout();
			this.Panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtToLoc
			// 
			this.txtToLoc.AcceptsReturn = true;
			this.txtToLoc.BackColor = System.Drawing.SystemColors.Info;
			this.txtToLoc.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtToLoc.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.txtToLoc.ForeColor = System.Drawing.SystemColors.Highlight;
			this.txtToLoc.Location = new System.Drawing.Point(148, 24);
			this.txtToLoc.MaxLength = 6;
			this.txtToLoc.Name = "txtToLoc";
			this.txtToLoc.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txtToLoc.Size = new System.Drawing.Size(65, 20);
			this.txtToLoc.TabIndex = 20;
			this.txtToLoc.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			ToolTip1.SetToolTip(this.txtToLoc, "Enter a 4 digit or 6 digit locator like IO90 or JN77EX");
			this.txtToLoc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtToLoc_KeyPress);
			// 
			// txtHomeLoc
			// 
			this.txtHomeLoc.AcceptsReturn = true;
			this.txtHomeLoc.BackColor = System.Drawing.SystemColors.Info;
			this.txtHomeLoc.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtHomeLoc.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.txtHomeLoc.ForeColor = System.Drawing.SystemColors.Highlight;
			this.txtHomeLoc.Location = new System.Drawing.Point(345, 24);
			this.txtHomeLoc.MaxLength = 12;
			this.txtHomeLoc.Name = "txtHomeLoc";
			this.txtHomeLoc.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txtHomeLoc.Size = new System.Drawing.Size(92, 20);
			this.txtHomeLoc.TabIndex = 22;
			this.txtHomeLoc.TabStop = false;
			this.txtHomeLoc.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			ToolTip1.SetToolTip(this.txtHomeLoc, "Enter a 4 digit or 6 digit locator like IO90 or JN77EX");
			this.txtHomeLoc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtHomeLoc_KeyPress);
			// 
			// txtFreq
			// 
			this.txtFreq.AcceptsReturn = true;
			this.txtFreq.BackColor = System.Drawing.SystemColors.Info;
			this.txtFreq.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.txtFreq.ForeColor = System.Drawing.SystemColors.Highlight;
			this.txtFreq.Location = new System.Drawing.Point(260, 24);
			this.txtFreq.MaxLength = 7;
			this.txtFreq.Name = "txtFreq";
			this.txtFreq.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txtFreq.Size = new System.Drawing.Size(57, 20);
			this.txtFreq.TabIndex = 21;
			this.txtFreq.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			ToolTip1.SetToolTip(this.txtFreq, "Enter a frequency like 50.2 or 122.7");
			this.txtFreq.TextChanged += new System.EventHandler(this.txtFreq_TextChanged);
			this.txtFreq.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFreq_KeyPress);
			// 
			// txtFromLoc
			// 
			this.txtFromLoc.AcceptsReturn = true;
			this.txtFromLoc.BackColor = System.Drawing.SystemColors.Info;
			this.txtFromLoc.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtFromLoc.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.txtFromLoc.ForeColor = System.Drawing.SystemColors.Highlight;
			this.txtFromLoc.Location = new System.Drawing.Point(36, 24);
			this.txtFromLoc.MaxLength = 6;
			this.txtFromLoc.Name = "txtFromLoc";
			this.txtFromLoc.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txtFromLoc.Size = new System.Drawing.Size(65, 20);
			this.txtFromLoc.TabIndex = 19;
			this.txtFromLoc.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			ToolTip1.SetToolTip(this.txtFromLoc, "Enter a 4 digit or 6 digit locator like IO90 or JN77EX");
			this.txtFromLoc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFromLoc_KeyPress);
			// 
			// cmdCalcMUF_2
			// 
			cmdCalcMUF_2.BackColor = System.Drawing.SystemColors.Control;
			cmdCalcMUF_2.Cursor = System.Windows.Forms.Cursors.Default;
			cmdCalcMUF_2.ForeColor = System.Drawing.SystemColors.ControlText;
			cmdCalcMUF_2.Location = new System.Drawing.Point(356, 56);
			cmdCalcMUF_2.Name = "cmdCalcMUF_2";
			cmdCalcMUF_2.RightToLeft = System.Windows.Forms.RightToLeft.No;
			cmdCalcMUF_2.Size = new System.Drawing.Size(57, 25);
			cmdCalcMUF_2.TabIndex = 23;
			cmdCalcMUF_2.TabStop = false;
			cmdCalcMUF_2.Text = "C&lear";
			cmdCalcMUF_2.UseVisualStyleBackColor = false;
			cmdCalcMUF_2.Click += new System.EventHandler(this.cmdCalcMUF_2_Click);
			// 
			// lblHomeLoc
			// 
			lblHomeLoc.BackColor = System.Drawing.Color.Transparent;
			lblHomeLoc.Cursor = System.Windows.Forms.Cursors.Default;
			lblHomeLoc.ForeColor = System.Drawing.Color.FromArgb(System.Convert.ToInt32(System.Convert.ToByte(255)), System.Convert.ToInt32(System.Convert.ToByte(255)), System.Convert.ToInt32(System.Convert.ToByte(192)));
			lblHomeLoc.Location = new System.Drawing.Point(340, 8);
			lblHomeLoc.Name = "lblHomeLoc";
			lblHomeLoc.RightToLeft = System.Windows.Forms.RightToLeft.No;
			lblHomeLoc.Size = new System.Drawing.Size(105, 17);
			lblHomeLoc.TabIndex = 28;
			lblHomeLoc.Text = "Home locator";
			lblHomeLoc.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblFreq
			// 
			lblFreq.BackColor = System.Drawing.Color.Transparent;
			lblFreq.Cursor = System.Windows.Forms.Cursors.Default;
			lblFreq.ForeColor = System.Drawing.Color.FromArgb(System.Convert.ToInt32(System.Convert.ToByte(255)), System.Convert.ToInt32(System.Convert.ToByte(255)), System.Convert.ToInt32(System.Convert.ToByte(192)));
			lblFreq.Location = new System.Drawing.Point(252, 8);
			lblFreq.Name = "lblFreq";
			lblFreq.RightToLeft = System.Windows.Forms.RightToLeft.No;
			lblFreq.Size = new System.Drawing.Size(73, 17);
			lblFreq.TabIndex = 27;
			lblFreq.Text = "Frequency";
			lblFreq.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblToLoc
			// 
			lblToLoc.BackColor = System.Drawing.Color.Transparent;
			lblToLoc.Cursor = System.Windows.Forms.Cursors.Default;
			lblToLoc.ForeColor = System.Drawing.Color.FromArgb(System.Convert.ToInt32(System.Convert.ToByte(255)), System.Convert.ToInt32(System.Convert.ToByte(255)), System.Convert.ToInt32(System.Convert.ToByte(192)));
			lblToLoc.Location = new System.Drawing.Point(140, 8);
			lblToLoc.Name = "lblToLoc";
			lblToLoc.RightToLeft = System.Windows.Forms.RightToLeft.No;
			lblToLoc.Size = new System.Drawing.Size(81, 17);
			lblToLoc.TabIndex = 26;
			lblToLoc.Text = "To locator";
			lblToLoc.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblFromLoc
			// 
			lblFromLoc.BackColor = System.Drawing.Color.Transparent;
			lblFromLoc.Cursor = System.Windows.Forms.Cursors.Default;
			lblFromLoc.ForeColor = System.Drawing.Color.FromArgb(System.Convert.ToInt32(System.Convert.ToByte(255)), System.Convert.ToInt32(System.Convert.ToByte(255)), System.Convert.ToInt32(System.Convert.ToByte(192)));
			lblFromLoc.Location = new System.Drawing.Point(20, 8);
			lblFromLoc.Name = "lblFromLoc";
			lblFromLoc.RightToLeft = System.Windows.Forms.RightToLeft.No;
			lblFromLoc.Size = new System.Drawing.Size(97, 17);
			lblFromLoc.TabIndex = 24;
			lblFromLoc.Text = "From locator";
			lblFromLoc.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// MenuStrip1
			// 
			this.MenuStrip1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.MenuStrip1.BackColor = System.Drawing.SystemColors.Highlight;
			this.MenuStrip1.Dock = System.Windows.Forms.DockStyle.None;
			this.MenuStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
			this.MenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuFile,
			this.mnuExit});
			this.MenuStrip1.Location = new System.Drawing.Point(-116, 303);
			this.MenuStrip1.Name = "MenuStrip1";
			this.MenuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.MenuStrip1.Size = new System.Drawing.Size(82, 24);
			this.MenuStrip1.Stretch = false;
			this.MenuStrip1.TabIndex = 19;
			this.MenuStrip1.Text = "MenuStrip1";
			// 
			// mnuFile
			// 
			this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuHomeLoc,
			this.mnuEsLayer,
			this.mnuMASL,
			this.mnuDefaults,
			this.mnu2xHopQrb,
			this.mnuCalc2xHop,
			this.mnuHelp});
			this.mnuFile.Name = "mnuFile";
			this.mnuFile.Size = new System.Drawing.Size(35, 20);
			this.mnuFile.Text = "&File";
			// 
			// mnuHomeLoc
			// 
			this.mnuHomeLoc.Name = "mnuHomeLoc";
			this.mnuHomeLoc.Size = new System.Drawing.Size(170, 22);
			this.mnuHomeLoc.Text = "&Set Home Loc";
			this.mnuHomeLoc.Click += new System.EventHandler(this.mnuHomeLoc_Click);
			// 
			// mnuEsLayer
			// 
			this.mnuEsLayer.Name = "mnuEsLayer";
			this.mnuEsLayer.Size = new System.Drawing.Size(170, 22);
			this.mnuEsLayer.Text = "Set &e layer height";
			this.mnuEsLayer.Click += new System.EventHandler(this.mnuEsLayer_Click);
			// 
			// mnuMASL
			// 
			this.mnuMASL.Name = "mnuMASL";
			this.mnuMASL.Size = new System.Drawing.Size(170, 22);
			this.mnuMASL.Text = "Set &MASL";
			this.mnuMASL.Click += new System.EventHandler(this.mnuMASL_Click);
			// 
			// mnuDefaults
			// 
			this.mnuDefaults.Name = "mnuDefaults";
			this.mnuDefaults.Size = new System.Drawing.Size(170, 22);
			this.mnuDefaults.Text = "Set De&faults";
			this.mnuDefaults.Click += new System.EventHandler(this.mnuDefaults_Click);
			// 
			// mnu2xHopQrb
			// 
			this.mnu2xHopQrb.Name = "mnu2xHopQrb";
			this.mnu2xHopQrb.Size = new System.Drawing.Size(170, 22);
			this.mnu2xHopQrb.Text = "Set 2 x hop qrb";
			this.mnu2xHopQrb.Click += new System.EventHandler(this.mnu2xHopQrb_Click);
			// 
			// mnuCalc2xHop
			// 
			this.mnuCalc2xHop.Name = "mnuCalc2xHop";
			this.mnuCalc2xHop.Size = new System.Drawing.Size(170, 22);
			this.mnuCalc2xHop.Text = "Calculate 2x hop";
			this.mnuCalc2xHop.Click += new System.EventHandler(this.mnuCalc2xHop_Click);
			// 
			// mnuHelp
			// 
			this.mnuHelp.Name = "mnuHelp";
			this.mnuHelp.Size = new System.Drawing.Size(170, 22);
			this.mnuHelp.Text = "&Help";
			this.mnuHelp.Click += new System.EventHandler(this.mnuHelp_Click);
			// 
			// mnuExit
			// 
			this.mnuExit.Name = "mnuExit";
			this.mnuExit.Size = new System.Drawing.Size(37, 20);
			this.mnuExit.Text = "E&xit";
			this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
			// 
			// Panel1
			// 
			this.Panel1.Controls.Add(this.txtToLoc);
			this.Panel1.Controls.Add(cmdCalcMUF_2);
			this.Panel1.Controls.Add(this.txtHomeLoc);
			this.Panel1.Controls.Add(this.cmdCalcMUF);
			this.Panel1.Controls.Add(this.txtFreq);
			this.Panel1.Controls.Add(this.txtFromLoc);
			this.Panel1.Controls.Add(this.lblMASL);
			this.Panel1.Controls.Add(this.lblEsLayerHeight);
			this.Panel1.Controls.Add(this.lblFOT);
			this.Panel1.Controls.Add(this.lblMUFqth2);
			this.Panel1.Controls.Add(this.lblAzResult2);
			this.Panel1.Controls.Add(this.lblMUFqth);
			this.Panel1.Controls.Add(this.lblMidPoint);
			this.Panel1.Controls.Add(this.lblAZResult);
			this.Panel1.Controls.Add(lblHomeLoc);
			this.Panel1.Controls.Add(lblFreq);
			this.Panel1.Controls.Add(lblToLoc);
			this.Panel1.Controls.Add(lblFromLoc);
			this.Panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel1.Location = new System.Drawing.Point(0, 0);
			this.Panel1.Name = "Panel1";
			this.Panel1.Size = new System.Drawing.Size(451, 246);
			this.Panel1.TabIndex = 20;
			// 
			// cmdCalcMUF
			// 
			this.cmdCalcMUF.BackColor = System.Drawing.SystemColors.Control;
			this.cmdCalcMUF.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmdCalcMUF.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cmdCalcMUF.Location = new System.Drawing.Point(164, 56);
			this.cmdCalcMUF.Name = "cmdCalcMUF";
			this.cmdCalcMUF.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.cmdCalcMUF.Size = new System.Drawing.Size(89, 25);
			this.cmdCalcMUF.TabIndex = 25;
			this.cmdCalcMUF.Text = "&Calculate";
			this.cmdCalcMUF.UseVisualStyleBackColor = false;
			this.cmdCalcMUF.Click += new System.EventHandler(this.cmdCalcMUF_Click);
			// 
			// lblMASL
			// 
			this.lblMASL.BackColor = System.Drawing.Color.Transparent;
			this.lblMASL.Cursor = System.Windows.Forms.Cursors.Default;
			this.lblMASL.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblMASL.ForeColor = System.Drawing.Color.FromArgb(System.Convert.ToInt32(System.Convert.ToByte(255)), System.Convert.ToInt32(System.Convert.ToByte(255)), System.Convert.ToInt32(System.Convert.ToByte(192)));
			this.lblMASL.Location = new System.Drawing.Point(268, 56);
			this.lblMASL.Name = "lblMASL";
			this.lblMASL.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblMASL.Size = new System.Drawing.Size(105, 17);
			this.lblMASL.TabIndex = 36;
			this.lblMASL.Text = "Label2";
			// 
			// lblEsLayerHeight
			// 
			this.lblEsLayerHeight.BackColor = System.Drawing.Color.Transparent;
			this.lblEsLayerHeight.Cursor = System.Windows.Forms.Cursors.Default;
			this.lblEsLayerHeight.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblEsLayerHeight.ForeColor = System.Drawing.Color.FromArgb(System.Convert.ToInt32(System.Convert.ToByte(255)), System.Convert.ToInt32(System.Convert.ToByte(255)), System.Convert.ToInt32(System.Convert.ToByte(192)));
			this.lblEsLayerHeight.Location = new System.Drawing.Point(12, 56);
			this.lblEsLayerHeight.Name = "lblEsLayerHeight";
			this.lblEsLayerHeight.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblEsLayerHeight.Size = new System.Drawing.Size(137, 17);
			this.lblEsLayerHeight.TabIndex = 35;
			this.lblEsLayerHeight.Text = "Label1";
			this.lblEsLayerHeight.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblFOT
			// 
			this.lblFOT.BackColor = System.Drawing.Color.Transparent;
			this.lblFOT.Cursor = System.Windows.Forms.Cursors.Default;
			this.lblFOT.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblFOT.ForeColor = System.Drawing.Color.Yellow;
			this.lblFOT.Location = new System.Drawing.Point(4, 216);
			this.lblFOT.Name = "lblFOT";
			this.lblFOT.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblFOT.Size = new System.Drawing.Size(441, 17);
			this.lblFOT.TabIndex = 34;
			this.lblFOT.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblMUFqth2
			// 
			this.lblMUFqth2.BackColor = System.Drawing.Color.Transparent;
			this.lblMUFqth2.Cursor = System.Windows.Forms.Cursors.Default;
			this.lblMUFqth2.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblMUFqth2.ForeColor = System.Drawing.Color.FromArgb(System.Convert.ToInt32(System.Convert.ToByte(255)), System.Convert.ToInt32(System.Convert.ToByte(255)), System.Convert.ToInt32(System.Convert.ToByte(192)));
			this.lblMUFqth2.Location = new System.Drawing.Point(12, 192);
			this.lblMUFqth2.Name = "lblMUFqth2";
			this.lblMUFqth2.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblMUFqth2.Size = new System.Drawing.Size(425, 17);
			this.lblMUFqth2.TabIndex = 33;
			this.lblMUFqth2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblAzResult2
			// 
			this.lblAzResult2.BackColor = System.Drawing.Color.Transparent;
			this.lblAzResult2.Cursor = System.Windows.Forms.Cursors.Default;
			this.lblAzResult2.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAzResult2.ForeColor = System.Drawing.Color.FromArgb(System.Convert.ToInt32(System.Convert.ToByte(255)), System.Convert.ToInt32(System.Convert.ToByte(255)), System.Convert.ToInt32(System.Convert.ToByte(192)));
			this.lblAzResult2.Location = new System.Drawing.Point(12, 112);
			this.lblAzResult2.Name = "lblAzResult2";
			this.lblAzResult2.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblAzResult2.Size = new System.Drawing.Size(425, 17);
			this.lblAzResult2.TabIndex = 32;
			this.lblAzResult2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblMUFqth
			// 
			this.lblMUFqth.BackColor = System.Drawing.Color.Transparent;
			this.lblMUFqth.Cursor = System.Windows.Forms.Cursors.Default;
			this.lblMUFqth.Font = new System.Drawing.Font("Arial", 11.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblMUFqth.ForeColor = System.Drawing.Color.Yellow;
			this.lblMUFqth.Location = new System.Drawing.Point(12, 160);
			this.lblMUFqth.Name = "lblMUFqth";
			this.lblMUFqth.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblMUFqth.Size = new System.Drawing.Size(425, 25);
			this.lblMUFqth.TabIndex = 31;
			this.lblMUFqth.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblMidPoint
			// 
			this.lblMidPoint.BackColor = System.Drawing.Color.Transparent;
			this.lblMidPoint.Cursor = System.Windows.Forms.Cursors.Default;
			this.lblMidPoint.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblMidPoint.ForeColor = System.Drawing.Color.FromArgb(System.Convert.ToInt32(System.Convert.ToByte(255)), System.Convert.ToInt32(System.Convert.ToByte(255)), System.Convert.ToInt32(System.Convert.ToByte(192)));
			this.lblMidPoint.Location = new System.Drawing.Point(12, 136);
			this.lblMidPoint.Name = "lblMidPoint";
			this.lblMidPoint.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblMidPoint.Size = new System.Drawing.Size(425, 17);
			this.lblMidPoint.TabIndex = 30;
			this.lblMidPoint.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblAZResult
			// 
			this.lblAZResult.BackColor = System.Drawing.Color.Transparent;
			this.lblAZResult.Cursor = System.Windows.Forms.Cursors.Default;
			this.lblAZResult.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAZResult.ForeColor = System.Drawing.Color.FromArgb(System.Convert.ToInt32(System.Convert.ToByte(255)), System.Convert.ToInt32(System.Convert.ToByte(255)), System.Convert.ToInt32(System.Convert.ToByte(192)));
			this.lblAZResult.Location = new System.Drawing.Point(12, 88);
			this.lblAZResult.Name = "lblAZResult";
			this.lblAZResult.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblAZResult.Size = new System.Drawing.Size(425, 17);
			this.lblAZResult.TabIndex = 29;
			this.lblAZResult.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// frmHandMufCalcs
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Highlight;
			this.ClientSize = new System.Drawing.Size(451, 246);
			this.Controls.Add(this.Panel1);
			this.Controls.Add(this.MenuStrip1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = new System.Drawing.Point(11, 37);
			this.MainMenuStrip = this.MenuStrip1;
			this.Name = "frmHandMufCalcs";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "MUF Calc by PRIRARIX";
			this.TopMost = true;
			this.MenuStrip1.ResumeLayout(false);
			this.MenuStrip1.PerformLayout();
			this.Panel1.ResumeLayout(false);
			this.Panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
