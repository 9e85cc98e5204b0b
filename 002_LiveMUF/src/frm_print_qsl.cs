/*
 * Runs a database query for the number of cards chosen in cboNoQSL, queues the rows as QSL_DATA
 * values, and draws them four per page, each card rotated into a quarter of the sheet. The three
 * print buttons all call PREPARE_DATA and then PreparePrintDocument; Print_PrintPage drains
 * queueQSL and records each drawn qso_id in arrPrintedOK. print_EndPrint then chooses by print
 * action: it runs UPDATE_QSL_TABLE at once, or, for the preview window, refills the queue and
 * leaves the update to dlgPrintPreview_FormClosing. queueQSL, arrPrintedOK and the two preview
 * flags are shared by these handlers, so each path clears or refills them before the next run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace Live_MUF
{
	public partial class frm_print_qsl
	{
		/// <summary>
		/// Load, Activated and FormClosing are attached here rather than in InitializeComponent,
		/// which only wires the button and preview-window events.
		/// </summary>
		public frm_print_qsl()
		{
			Load += frm_print_qsl_Load;
			this.Activated += frm_print_qsl_Activated;
			this.FormClosing += frm_print_qsl_FormClosing;
			InitializeComponent();
		}

		private STRING_THINGS clsSTRING_THINGS = new STRING_THINGS();
		private FORM_THINGS clsFORM_THINGS = new FORM_THINGS();
		private APP_THINGS clsAPP_THINGS = new APP_THINGS();
		private ADO_SQL_STRING clsADO_SQL_STRING = new ADO_SQL_STRING();
		private ERROR_THINGS clsERR = new ERROR_THINGS();
		private clsLiveMufCalcs clsMUF_CALCS = new clsLiveMufCalcs();
		private cls_LogLookups clsLogLookups = new cls_LogLookups();
		/// <summary>
		/// Holds boxed QSL_DATA values waiting to be drawn; PREPARE_DATA fills it and
		/// Print_PrintPage dequeues from it.
		/// </summary>
		private Queue queueQSL = new Queue();
		/// <summary>
		/// Boxed qso_id ints of every card drawn in the current run; UPDATE_QSL_TABLE removes each
		/// id whose updates succeed.
		/// </summary>
		private ArrayList arrPrintedOK = new ArrayList();

		private int PageCount = 0;
		/// <summary>
		/// is_print_preview marks a run started from the preview button. print_preview_success is
		/// set by print_EndPrint when a print from inside the preview window finishes, and is read
		/// when that window closes.
		/// </summary>
		private bool is_print_preview = false;
		private bool print_preview_success = false;

		/// <summary>
		/// The tabbed-form entry is keyed by the window handle as text, the same key
		/// ADD_TABBED_FORM received in Load, so both must use Handle.ToString().
		/// </summary>
		private void frm_print_qsl_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				clsFORM_THINGS.Form_position_On_Close(this, "", false);
				clsFORM_THINGS.REMOVE_TABBED_FORM(this.Handle.ToString());
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("frm_print_qsl_FormClosing(" + ex.ToString() + ")");
			}
		}

		private void frm_print_qsl_Activated(object sender, EventArgs e)
		{
			try {
				clsFORM_THINGS.FOCUS_TABBED_FORM(this.Handle.ToString());
			} catch (Exception ex) {
				clsERR.ERR_HND("frm_print_qsl_Activated(" + ex.ToString() + ")");
			}
		}

		private void my_form_handlers()
		{

		}

		private void frm_print_qsl_Load(object sender, EventArgs e)
		{
			try
			{
				my_form_handlers();
				clsFORM_THINGS.ADD_TABBED_FORM(Handle.ToString(), "qsl");
				clsFORM_THINGS.Form_position_On_Open(this, "", false);
				// Adds 200 choices, 4, 8, … 800, each a multiple of the four cards drawn per page.
				for (int i = 4; i <= 800; i += 4)
				{
					cboNoQSL.Items.Add(i.ToString());
				}
				// With the DropDownList style, setting Text selects the existing item "4" rather
				// than typing free text.
				cboNoQSL.Text = "4";
			}
			catch (Exception ex) {
				clsERR.ERR_HND("frm_print_qsl_Load(" + ex.ToString() + ")");
			}
		}

		/// <summary>
		/// The flags are set before PREPARE_DATA because rendering the preview runs PrintPage and
		/// EndPrint, and print_EndPrint branches on is_print_preview. The preview drains the queue,
		/// and its PrintToPreview end refills it so the preview window can still print.
		/// </summary>
		private void btnPrintPreview_Click(Object sender, EventArgs e)
		{
			try
			{
				is_print_preview = true;
				print_preview_success = false;
				PREPARE_DATA();
				dlgPrintPreview.Document = PreparePrintDocument();
				dlgPrintPreview.WindowState = FormWindowState.Maximized;
				dlgPrintPreview.ShowDialog();
			}
			catch (Exception ex) {
				clsERR.ERR_HND("frm_print_qsl.btnPrintPreview_Click(" + ex.ToString() + ")");
			}

		}

		/// <summary>
		/// If the dialog is not accepted, the queue and printed list are cleared, so the next
		/// button press starts from a fresh query.
		/// </summary>
		private void btnPrintWithDialog_Click(Object sender, EventArgs e)
		{
			try
			{
				PREPARE_DATA();
				dlgPrint.Document = PreparePrintDocument();
				if(dlgPrint.ShowDialog() == System.Windows.Forms.DialogResult.OK){
					dlgPrint.Document.Print();
				}else{
					queueQSL.Clear();
					arrPrintedOK.Clear();
				}
			}
			catch (Exception ex) {
				clsERR.ERR_HND("frm_print_qsl.btnPrintWithDialog_Click(" + ex.ToString() + ")");
			}

		}

		/// <summary>
		/// The database update is deferred to here for preview runs and happens only if a print
		/// from the window finished. The flags are always reset so later button presses take the
		/// non-preview branches in print_EndPrint.
		/// </summary>
		private void dlgPrintPreview_FormClosing(Object sender, FormClosingEventArgs e)
		{
			try
			{
				if (print_preview_success)
				{
					UPDATE_QSL_TABLE();
				}
				is_print_preview = false;
				print_preview_success = false;
			}
			catch (Exception ex) {
				clsERR.ERR_HND("frm_print_qsl.dlgPrintPreview_FormClosing(" + ex.ToString() + ")");
			}

		}

		/// <summary>
		/// Prints without any dialog, using the PrintDocument's default printer settings. If
		/// PreparePrintDocument returned null, the Print call throws and the catch below reports
		/// it.
		/// </summary>
		private void btnPrintNow_Click(Object sender, EventArgs e)
		{
			try
			{
				PREPARE_DATA();
				PreparePrintDocument().Print();
			}
			catch (Exception ex) {
				clsERR.ERR_HND("frm_print_qsl.btnPrintNow_Click(" + ex.ToString() + ")");
			}

		}

		/// <summary>
		/// Each run gets a new document, so PrintPage and EndPrint are each attached once. Reusing
		/// one document would stack the handlers.
		/// </summary>
		private PrintDocument PreparePrintDocument()
		{
			try
			{
				PrintDocument dc = new PrintDocument();
				dc.PrintPage += Print_PrintPage;
				dc.EndPrint += print_EndPrint;
				return dc;
			}
			catch (Exception ex) {
				clsERR.ERR_HND("frm_print_qsl.PreparePrintDocument(" + ex.ToString() + ")");
				return null;
			}
		}

		/// <summary>
		/// Runs once per print job, after the last page. A cancelled job discards both collections,
		/// so nothing gets updated. Output to the printer or a file from a normal run updates the
		/// database right away. From the preview window, it only refills the queue and sets
		/// print_preview_success, keeping arrPrintedOK for the update when the window closes.
		/// Rendering a preview clears the drawn ids, because drawing a preview is not a print, and
		/// refills the queue.
		/// </summary>
		private void print_EndPrint(object sender, PrintEventArgs e)
		{
			try
			{

				if (e.Cancel)
				{
					lblStatus.Text = "Print job Cancelled";
					arrPrintedOK.Clear();
					queueQSL.Clear();
				}
				else if (e.PrintAction == PrintAction.PrintToPrinter)
				{
					if (is_print_preview)
					{
						// The queue was drained by printing; refilling it lets the user print
						// again from the still-open preview window.
						queueQSL.Clear();
						PREPARE_DATA();
						print_preview_success = true;
					}
					else
					{
						UPDATE_QSL_TABLE();
					}
					lblStatus.Text = "Print job completed";
				}
				else if (e.PrintAction == PrintAction.PrintToPreview)
				{
					// Print_PrintPage added ids to arrPrintedOK while drawing the preview, so they
					// are discarded here.
					queueQSL.Clear();
					arrPrintedOK.Clear();
					PREPARE_DATA();
					lblStatus.Text = "Print preview";
				}
				else if(e.PrintAction == PrintAction.PrintToFile)
				{
					if (is_print_preview)
					{
						queueQSL.Clear();
						PREPARE_DATA();
						print_preview_success = true;
					}
					else
					{
						UPDATE_QSL_TABLE();
					}
                    lblStatus.Text = "Print to file completed";
				}
				else
				{
					lblStatus.Text = "wazzup!";
				}
			}
			catch (Exception ex) {
				clsERR.ERR_HND("frm_print_qsl.print_EndPrint(" + ex.ToString() + ")");
			}
		}

		/// <summary>
		/// Walks arrPrintedOK from the end, so removing index i never shifts an unvisited entry.
		/// Print_PrintPage stores each id once, so Remove by value takes out exactly index i. Both
		/// statements must succeed before an id is removed. Example with three ids: at i=2, Count
		/// is 3 and drops to 2 after a removal. The test 2 &gt; 2 is false, so the loop goes on. If
		/// either statement fails, Count stays 3, which is greater than 2, so the message shows and
		/// the loop stops with the unfinished ids still listed.
		/// </summary>
		private void UPDATE_QSL_TABLE()
		{
			try
			{
				int qso_id = 0;
				for (int i = arrPrintedOK.Count - 1; i >= 0; i += -1)
				{
					qso_id = Convert.ToInt32(arrPrintedOK[i]);
					// The second statement runs only when the first one succeeded for the same
					// qso_id.
					if (ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL(("1036" + ADO_BASE.GetCon.strDatabaseType), qso_id.ToString(), "", "", "", "", "", "", "", "", ""), ADO_BASE.DataBaseType.logger, true)) {
						if(ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL(("1037" + ADO_BASE.GetCon.strDatabaseType), qso_id.ToString(), "", "", "", "", "", "", "", "", ""), ADO_BASE.DataBaseType.logger, true)){
							arrPrintedOK.Remove(arrPrintedOK[i]);
						}
					}
					if (arrPrintedOK.Count > i)
					{
						MessageBox.Show("Errors occurred updating", "db update error", MessageBoxButtons.OK);
						break;
					}
				}
				if (arrPrintedOK.Count > 0)
				{
					MessageBox.Show("Errors occurred updating", "db update error", MessageBoxButtons.OK);
				}
				else
				{
					// Clearing the queue only after a full success leaves failed ids in
					// arrPrintedOK after an error.
					arrPrintedOK.Clear();
					queueQSL.Clear();
				}
			}
			catch (Exception ex) {
				clsERR.ERR_HND("frm_print_qsl.UPDATE_QSL_TABLE(" + ex.ToString() + ")");
			}

		}

		/// <summary>
		/// A value type, so the queue stores boxed copies. Queue.Contains compares them field by
		/// field, so a row counts as already queued only if every field matches.
		/// </summary>
		public struct QSL_DATA
		{
			public int qso_id;
			public string strQslSql;

			public DateTime dteQsoDate;
			public string strcall;
			public string strs_out;
			public string strfreq;
			public string strpropagation;
			public string strmode;
			public string strpwr;
			public string strequip;
			public string strmycall;
			public string strmyloc;
			public string strmywab;
			public string strmyopname;
			public string strmyiota;
			public int xband;
			public string address1;
			public string address2;
			public string city;
			public string postcode;
			public string county;
			public string country;
			public int qsl_rx;
			public string email;
			public string mode_2;
			public string DXmanager;
		}

		/// <summary>
		/// The galterio_log[1].qsl_order_dxcc setting picks one of two queries; both take the combo
		/// text as their first parameter. PageCount starts at 1 and rises each time count reaches
		/// 5, after which count resets to 1. With 8 rows, count reaches 4 then restarts at row 5,
		/// giving 2 pages. With 9 rows, row 9 makes count 5 again, giving 3 pages.
		/// </summary>
		private void PREPARE_DATA()
		{
			try
			{
				
				DataTableReader dtr = null;
				int count = 0;
				ADO_SQL_STRING ss = new ADO_SQL_STRING();
				if (cls_mirenex.galterio_log[1].qsl_order_dxcc){
					dtr = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, ss.SET_SQL(("1076" + ADO_BASE.GetCon.strDatabaseType), cboNoQSL.Text, "", "", "", "", "", "", "", "", ""), ADO_BASE.DataBaseType.logger);
				}else{
					dtr = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, ss.SET_SQL(("1053" + ADO_BASE.GetCon.strDatabaseType), cboNoQSL.Text, "", "", "", "", "", "", "", "", ""), ADO_BASE.DataBaseType.logger);
				}
				PageCount = 0;
				if (dtr.HasRows)
				{
					PageCount = 1;
					while (dtr.Read())
					{
						QSL_DATA q = new QSL_DATA();
						count += 1;
						// DBNull in qso_id, QsoDate, xband or qsl_rx makes Convert throw. That
						// ends the read at that row through the catch, and rows queued before it
						// stay queued. DBNull in the text columns becomes an empty string through
						// ToString.
						q.qso_id = Convert.ToInt32(dtr["qso_id"]);
						q.dteQsoDate = Convert.ToDateTime(dtr["QsoDate"]);
						q.strcall = dtr["call"].ToString();
						q.strs_out = dtr["s_out"].ToString();
						q.strfreq = dtr["Freq"].ToString();
						q.strpropagation = dtr["propagation"].ToString();
						q.strmode = dtr["mode"].ToString();
						q.strpwr = dtr["pwr"].ToString();
						// "N/A" and "NA" become "?" wherever they occur within the equipment text.
						q.strequip = dtr["equip"].ToString().Replace("N/A", "?").Replace("NA", "?");
						q.strmycall = dtr["mycall"].ToString();
						q.strmyloc = dtr["myloc"].ToString();
                        q.strmywab = dtr["wab"].ToString().Trim();
                        q.strmyopname = dtr["opname"].ToString().Trim();
						q.strmyiota = dtr["iota_id"].ToString();
						q.address1 = dtr["address1"].ToString();
						q.address2 = dtr["address2"].ToString();
						q.city = dtr["city"].ToString();
						q.postcode = dtr["postcode"].ToString();
						q.county = dtr["county"].ToString();
						q.country = dtr["country"].ToString();
						q.xband = Convert.ToInt32(dtr["xband"]);
						q.qsl_rx = Convert.ToInt32(dtr["qsl_rx"]);
						q.email = dtr["email"].ToString();
						q.mode_2 = dtr["mode_2"].ToString();
						q.DXmanager = dtr["DXmanager"].ToString();
						// Skips a row only when an identical value is already queued, for example
						// when the preview refill runs without clearing first.
						if(!queueQSL.Contains(q)){
                            queueQSL.Enqueue(q);
                        }
						if (count == 5)
						{
							PageCount += 1;
							count = 1;
						}
					}
				}
				else
				{
					PageCount = 0;
				}
				dtr.Close();
				dtr = null;
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("frm_print_qsl.PREPARE_DATA(" + ex.ToString() + ")");
			}
		}

		/// <summary>
		/// Draws a light gray cross that splits the page into quarters, then dequeues up to four
		/// cards into slots 1 to 4. These are top-left, top-right, bottom-left and bottom-right.
		/// Example with 6 queued: page one takes four and sets HasMorePages because 2 remain; page
		/// two takes two, and the empty slots 3 and 4 end the job. An empty queue at the start
		/// still produces one page, with no cards and no cross.
		/// </summary>
		private void Print_PrintPage(object sender, PrintPageEventArgs e)
		{
			try
			{
				if (queueQSL.Count > 0){
					QSL_DATA strQsl = new QSL_DATA();
					Pen p = new Pen(Color.LightGray, 0.5f);
                    e.Graphics.DrawLine(p, Convert.ToInt32((e.PageBounds.Width) / 2.0), 0, Convert.ToInt32((e.PageBounds.Width) / 2.0), e.PageBounds.Height);
					e.Graphics.DrawLine(p, 0, Convert.ToInt32((e.PageBounds.Height) / 2.0), e.PageBounds.Width, Convert.ToInt32((e.PageBounds.Height) / 2.0));
					for (int pos = 1; pos <= 4; pos++)
					{
						if (queueQSL.Count > 0)
						{
							strQsl = (QSL_DATA)queueQSL.Dequeue();
							CREATE_QSL_ON_PAGE(ref e, pos, strQsl);
							// Ids are recorded when drawn, for previews as well as real prints;
							// print_EndPrint decides which to keep.
							if(!arrPrintedOK.Contains(strQsl.qso_id)){
								arrPrintedOK.Add(strQsl.qso_id);
							}
						}
						else
						{
							e.HasMorePages = false;
						}
					}
					if(queueQSL.Count > 0){
						e.HasMorePages = true;
					}
				}else{
					e.HasMorePages = false;
				}
			}
			catch (Exception ex) {
				clsERR.ERR_HND("frm_print_qsl.Print_PrintPage(" + ex.ToString() + ")");
			}

		}

		/// <summary>
		/// Uses the image at galterio_log[1].qsl_image_path as the card background, or else a blank
		/// 520 by 370 bitmap. It draws the text through RETURN_QSL, rotates the card 90 degrees,
		/// and places it by slot number. The offsets treat the card's pixel size as page units.
		/// Example on an 850 by 1100 page with a rotated 370 by 520 card: horSpace = 425 − 370 = 55
		/// and vertSpace = 550 − 520 = 30. Slot 1 lands at (28, 15), since 27.5 rounds to the even
		/// 28. Slot 2's x is 370 + 55 + 28 = 453. The lower row's y is 520 + 30 + 10 = 560, using a
		/// third rather than half of vertSpace.
		/// </summary>
		private void CREATE_QSL_ON_PAGE(ref PrintPageEventArgs e, int pos, QSL_DATA structQSL)
		{
			try
			{
				e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
				Bitmap bmp_qsl = null;
				bool blank_image = true;
				if (System.IO.File.Exists(cls_mirenex.galterio_log[1].qsl_image_path))
				{
					Image fform = new Bitmap(cls_mirenex.galterio_log[1].qsl_image_path);
					bmp_qsl = new Bitmap(fform.Width, fform.Height);
					Graphics g = Graphics.FromImage(bmp_qsl);
					g.InterpolationMode = InterpolationMode.HighQualityBicubic;
					g.SmoothingMode = SmoothingMode.AntiAlias;
					g.DrawImage(fform, 0, 0, bmp_qsl.Width, bmp_qsl.Height);
					g.Dispose();
					fform.Dispose();
					blank_image = false;
				}
				else
				{
					bmp_qsl = new Bitmap(520, 370);
				}

				e.PageSettings.Margins.Top = 0;
				e.PageSettings.Margins.Bottom = 0;
				e.PageSettings.Margins.Left = 0;
				e.PageSettings.Margins.Right = 0;

				Image slots = new Bitmap(bmp_qsl);
				bmp_qsl.Dispose();
				int slot_width = slots.Width;
				int slot_height = slots.Height;
				// If RETURN_QSL fails and returns null, new Bitmap(qsl_card) throws. The catch
				// below then leaves this slot empty.
				Bitmap qsl_card = RETURN_QSL(slots, structQSL, blank_image);
				slots.Dispose();
				slots = new Bitmap(qsl_card);
				qsl_card.Dispose();
				slots.RotateFlip(RotateFlipType.Rotate90FlipNone);
				// Rotation swaps the sides, so the target bitmap is slot_height wide and
				// slot_width tall.
				Bitmap rotatedBmp = new Bitmap(slot_height, slot_width);
				Graphics g1 = Graphics.FromImage(rotatedBmp);
				g1.InterpolationMode = InterpolationMode.HighQualityBicubic;
				g1.SmoothingMode = SmoothingMode.AntiAlias;
				g1.DrawImage(slots, 0, 0, slot_height, slot_width);
				g1.Dispose();
				slots.Dispose();
				slots = new Bitmap(rotatedBmp);
				rotatedBmp.Dispose();
				int vertSpace = Convert.ToInt32((e.PageBounds.Height) / 2.0 - slots.Height);
				int horSpace = Convert.ToInt32((e.PageBounds.Width) / 2.0 - slots.Width);
				if (pos == 1)
				{
					e.Graphics.DrawImage(slots, Convert.ToInt32(horSpace / 2.0), Convert.ToInt32(vertSpace / 2.0));
				}
				else if (pos == 2)
				{
					e.Graphics.DrawImage(slots, slots.Width + horSpace + Convert.ToInt32(horSpace / 2.0), Convert.ToInt32(vertSpace / 2.0));
				}
				else if (pos == 3)
				{
					e.Graphics.DrawImage(slots, Convert.ToInt32(horSpace / 2.0), slots.Height + vertSpace + Convert.ToInt32(vertSpace / 3.0));
				}
				else if (pos == 4)
				{
					e.Graphics.DrawImage(slots, slots.Width + horSpace + Convert.ToInt32(horSpace / 2.0), slots.Height + vertSpace + Convert.ToInt32(vertSpace / 3.0));
				}
				slots.Dispose();
			}
			catch (Exception ex) {
				clsERR.ERR_HND("frm_print_qsl.CREATE_QSL_ON_PAGE(" + ex.ToString() + ")");
			}
		}

		/// <summary>
		/// Draws text at fixed pixel positions on a copy of the card image and returns that copy;
		/// the caller owns and disposes it. Address, name and email lines are right-aligned by
		/// measuring each string and starting it at the image width minus that width. A county line
		/// pushes the country down from y=98 to y=116.
		/// </summary>
		private Bitmap RETURN_QSL(Image qsl, QSL_DATA strQSL, bool blank_image)
		{
			try
			{
				Bitmap bmp_qsl = null;
				Graphics g = null;
				bmp_qsl = new Bitmap(qsl);
				g = Graphics.FromImage(bmp_qsl);
				g.InterpolationMode = InterpolationMode.HighQualityBicubic;
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
				g.DrawString("QSL from " + strQSL.strmycall, new Font("Arial", 18, FontStyle.Bold), new SolidBrush(Color.Black), 5, 5);
				// strQSL is a copied struct parameter, so rewriting strmyloc changes nothing
				// outside this method. The locator is padded and cut to six characters: "JO01"
				// becomes "JO01  " and trims to "JO01", and "IO91WM12" becomes "IO91WM". A WAB
				// value longer than two characters is appended inside the same brackets.
				strQSL.strmyloc = "(Loc: " + (strQSL.strmyloc + "      ").Substring(0, 6).Trim();
				if (strQSL.strmywab.Length > 2){
					strQSL.strmyloc += (", WAB: " + strQSL.strmywab + ")");
				}else{
					strQSL.strmyloc += (")");
				}
				g.DrawString(strQSL.strmyloc, new Font("Arial", 14, FontStyle.Bold), new SolidBrush(Color.DarkBlue), 5, 235);
				if (strQSL.strmyiota.Length > 3 & strQSL.strmyiota != "NONE")
				{
					g.DrawString("IOTA: " + strQSL.strmyiota, new Font("Arial", 18, FontStyle.Bold), new SolidBrush(Color.DarkBlue), 5, 260);
				}
				// When a manager is named, the station line moves up from y=45 to y=31 to leave
				// room for the manager line at y=50.
				if (strQSL.DXmanager.Trim().Length > 2)
				{
					g.DrawString("To Station: " + strQSL.strcall, new Font("Arial", 14, FontStyle.Bold), new SolidBrush(Color.DarkBlue), 5, 31);
					g.DrawString("(QSL Manager - " + strQSL.DXmanager.Trim() + ")", new Font("Arial", 10, FontStyle.Bold), new SolidBrush(Color.DarkBlue), 50, 50);
				}
				else
				{
					g.DrawString("To Station: " + strQSL.strcall, new Font("Arial", 14, FontStyle.Bold), new SolidBrush(Color.DarkBlue), 5, 45);
				}
				if (strQSL.xband > 0)
				{
					g.DrawString("Confirming our " + strQSL.strfreq + " qso (Xb " + strQSL.xband.ToString() + "MHz)", new Font("Arial", 14, FontStyle.Bold), new SolidBrush(Color.DarkBlue), 5, 65);
				}
				else
				{
					g.DrawString("Confirming our " + strQSL.strfreq + " qso", new Font("Arial", 14, FontStyle.Bold), new SolidBrush(Color.DarkBlue), 5, 65);
				}
				g.DrawString("Propagation mode: " + strQSL.strpropagation, new Font("Arial", 14, FontStyle.Bold), new SolidBrush(Color.DarkBlue), 5, 85);
				g.DrawString("QSO Date: " + STRING_THINGS.DATE_TO_STR(strQSL.dteQsoDate, "dd MMMMM yyyy"), new Font("Arial", 14, FontStyle.Bold), new SolidBrush(Color.DarkBlue), 5, 105);
				// Any '.' separators in the formatted time become ':' before the trailing "z".
				g.DrawString("QSO Time: " + STRING_THINGS.DATE_TO_STR(strQSL.dteQsoDate, "HH:mm:ss").Replace(".", ":") + "z", new Font("Arial", 14, FontStyle.Bold), new SolidBrush(Color.DarkBlue), 5, 125);
				if (strQSL.mode_2.Length > 1)
				{
					g.DrawString("RST: " + strQSL.strs_out + ", Mode: " + strQSL.strmode + " (" + strQSL.mode_2 + ")", new Font("Arial", 14, FontStyle.Bold), new SolidBrush(Color.DarkBlue), 5, 145);
				}
				else
				{
					g.DrawString("RST: " + strQSL.strs_out + ", Mode: " + strQSL.strmode, new Font("Arial", 14, FontStyle.Bold), new SolidBrush(Color.DarkBlue), 5, 145);
				}
				g.DrawString("Power: " + strQSL.strpwr + "w", new Font("Arial", 14, FontStyle.Bold), new SolidBrush(Color.DarkBlue), 5, 165);
				g.DrawString("Equip: " + strQSL.strequip, new Font("Arial", 14, FontStyle.Bold), new SolidBrush(Color.DarkBlue), 5, 185);
				g.DrawString("Many thanks for the QSO", new Font("Arial", 12, FontStyle.Bold), new SolidBrush(Color.Black), 240, 220);
				if (strQSL.qsl_rx == 0)
				{
					g.DrawString("(Please QSL)", new Font("Arial", 12, FontStyle.Bold), new SolidBrush(Color.Black), 240, 240);
				}
				else
				{
					g.DrawString("(TNX QSL)", new Font("Arial", 12, FontStyle.Bold), new SolidBrush(Color.Black), 240, 240);
				}
				g.DrawString("73 de " + strQSL.strmycall + " " + strQSL.strmyopname, new Font("Arial", 12, FontStyle.Bold), new SolidBrush(Color.Black), 240, 260);

				SizeF sized = new SizeF();
				sized = g.MeasureString(strQSL.strmyopname + " (" + strQSL.strmycall + ")", new Font("Arial", 12, FontStyle.Bold));
				g.DrawString(strQSL.strmyopname + " (" + strQSL.strmycall + ")", new Font("Arial", 12, FontStyle.Bold), new SolidBrush(Color.Black), qsl.Width - sized.Width, 10);

				sized = g.MeasureString(strQSL.address1, new Font("Arial", 12, FontStyle.Bold));
				g.DrawString(strQSL.address1, new Font("Arial", 12, FontStyle.Bold), new SolidBrush(Color.Black), qsl.Width - sized.Width, 28);

				sized = g.MeasureString(strQSL.address2, new Font("Arial", 12, FontStyle.Bold));
				g.DrawString(strQSL.address2, new Font("Arial", 12, FontStyle.Bold), new SolidBrush(Color.Black), qsl.Width - sized.Width, 46);

				sized = g.MeasureString(strQSL.city, new Font("Arial", 12, FontStyle.Bold));
				g.DrawString(strQSL.city, new Font("Arial", 12, FontStyle.Bold), new SolidBrush(Color.Black), qsl.Width - sized.Width, 62);

				sized = g.MeasureString(strQSL.postcode, new Font("Arial", 12, FontStyle.Bold));
				g.DrawString(strQSL.postcode, new Font("Arial", 12, FontStyle.Bold), new SolidBrush(Color.Black), qsl.Width - sized.Width, 80);

				if (strQSL.county.Length > 0)
				{
					sized = g.MeasureString(strQSL.county, new Font("Arial", 12, FontStyle.Bold));
					g.DrawString(strQSL.county, new Font("Arial", 12, FontStyle.Bold), new SolidBrush(Color.Black), qsl.Width - sized.Width, 98);
					sized = g.MeasureString(strQSL.country, new Font("Arial", 12, FontStyle.Bold));
					g.DrawString(strQSL.country, new Font("Arial", 12, FontStyle.Bold), new SolidBrush(Color.Black), qsl.Width - sized.Width, 116);
				}
				else
				{
					sized = g.MeasureString(strQSL.country, new Font("Arial", 12, FontStyle.Bold));
					g.DrawString(strQSL.country, new Font("Arial", 12, FontStyle.Bold), new SolidBrush(Color.Black), qsl.Width - sized.Width, 98);
				}

				// The email line is drawn only for text longer than six characters that contains
				// both "@" and ".".
				if (strQSL.email.Length > 6 & strQSL.email.IndexOf("@") > -1 & strQSL.email.IndexOf(".") > -1)
				{
					sized = g.MeasureString("Email: " + strQSL.email, new Font("Arial", 12, FontStyle.Bold));
					g.DrawString("Email: " + strQSL.email, new Font("Arial", 12, FontStyle.Bold), new SolidBrush(Color.Black), qsl.Width - sized.Width, 168);
				}

				g.Dispose();
				return bmp_qsl;
			}
			catch (Exception ex) {
				clsERR.ERR_HND("frm_print_qsl.RETURN_QSL(" + ex.ToString() + ")");
				return null;
			}
		}

		private void cmd_exit_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				// Closing raises FormClosing, which saves the form position and removes the
				// tabbed-form entry.
				this.Close();
			}
			catch (Exception ex) {
				clsERR.ERR_HND("frm_print_qsl.cmd_exit_Click(" + ex.ToString() + ")");
			}
		}
	}
}
