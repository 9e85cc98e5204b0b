/*
 * Provides a window with five manual update actions and the silent-update settings, and writes
 * every progress and result message into one read-only rich text box. The weekly callsign import,
 * the spot filter update, the application update check and the DXCC download run on background
 * threads and reach the controls only through Invoke. The full callsign database update runs on
 * the UI thread and closes the database connection while it swaps the file. Each action builds a
 * result string and colours it red or dark blue by searching it for an error marker. The
 * silent-update time and the log-to-file choice are written straight back into the user window
 * settings whenever they change.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Live_MUF
{
	/// <summary>
	/// Window-level handlers keep this form in the app's tabbed-form list, keyed by its window
	/// handle as a string.
	/// </summary>
	public class frmWebUpdates : Form
	{
		/// <summary>
		/// Shared helper for writing to the rich text box and changing button state. Worker threads
		/// reach it only through Invoke.
		/// </summary>
		private readonly FORM_THINGS clsFORM_THINGS = new FORM_THINGS();

		private readonly WebUpdates clsWebUpdates = new WebUpdates();

		/// <summary>
		/// Holds the thread that is running the spot filter download.
		/// </summary>
		private Thread thrSpotFilterUpdate;

		/// <summary>
		/// Reused by three actions: the callsign web import, the application update check and the
		/// DXCC update. It holds whichever of those was started last.
		/// </summary>
		private Thread thrWebUpdate;

		/// <summary>
		/// Copy of cboWebUpdate's text, taken on the UI thread before the worker starts. The worker
		/// converts it to an int number of weeks, for example "26" becomes 26.
		/// </summary>
		private string mySTRcboWebUpdate;

		private IContainer components;

		private RichTextBox rtfDXC;

		private Button cmdWebImport;

		private Button cmdFullCallDbUpdate;

		private Button cmdUpdateSpotFilter;

		private CheckBox chkFilterDelAll;

		private SaveFileDialog dlgSaveFile;

		private ComboBox cboSilentUpdate;

		private CheckBox chkLogSilentToFile;

		private Button cmdMainAppUpdate;

		private ComboBox cboWebUpdate;

		private ContextMenuStrip ctxRFT_Menu;

		private Button cmdDxccUpdate;

		/// <summary>
		/// Load, Activated and FormClosing are attached before InitializeComponent. The control
		/// events are attached at the end of InitializeComponent.
		/// </summary>
		public frmWebUpdates()
		{
			Load += frmWebUpdates_Load;
			Activated += frmWebUpdates_Activated;
			FormClosing += frmWebUpdates_FormClosing;
			InitializeComponent();
		}

		/// <summary>
		/// Shows a "downloading" line, captures the chosen week count, then starts WEBUPDATE_THREAD
		/// as a background thread so the window stays responsive.
		/// </summary>
		private void cmdWebImport_Click(object sender, EventArgs e)
		{
			try
			{
				var userWindow = USER_THINGS.GetUserWindow;
				cmdWebImport.Refresh();
				mySTRcboWebUpdate = cboWebUpdate.Text;
				clsFORM_THINGS.update_RTF(rtfDXC,
					"Downloading an update for Live MUF callsign db, please be patient....",
					userWindow.boolFormsAutoScroll, Color.DarkBlue,
					STRING_THINGS.GetVb_CrLf, Color.Black, userWindow.chkAntiFlicker, false);
				thrWebUpdate = new Thread(WEBUPDATE_THREAD);
				thrWebUpdate.Priority = APP_THINGS.GetPriority("APP", ThreadPriority.Normal, true);
				thrWebUpdate.IsBackground = true;
				thrWebUpdate.Start();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Runs off the UI thread, so every control change goes through Invoke. It passes false
		/// with a "Please wait....." caption before the download and true with the normal captions
		/// afterwards. Both callsign database buttons are set this way, so a full update can't
		/// start during an import.
		/// </summary>
		private void WEBUPDATE_THREAD()
		{
			try
			{
				var text = (string)null;
				var userWindow = USER_THINGS.GetUserWindow;
				Invoke(new FORM_THINGS.enableupdate_anal_box(clsFORM_THINGS.anal_box), false, cmdWebImport,
					"Please wait.....");
				Invoke(new FORM_THINGS.enableupdate_anal_box(clsFORM_THINGS.anal_box), false,
					cmdFullCallDbUpdate,
					cmdFullCallDbUpdate.Text);
				text = "";
				var uniDT = default(DateTime);
				// The time is taken before the download, so START marks its beginning and the
				// later FINISH marks its end, both in UTC.
				uniDT = DateTime.UtcNow;
				try
				{
					// If the week count fails to convert or the update throws, text stays "". The
					// report then has only its header and FINISH line, and because "" has no
					// "Update Error" it is shown in dark blue.
					text = clsWebUpdates.UPDATE_CALLSIGNS_FROM_WEB(Convert.ToInt32(mySTRcboWebUpdate), false) +
					       STRING_THINGS.GetVb_CrLf + "START:  " + STRING_THINGS.GetVb_Tab + uniDT;
				}
				catch
				{
				}

				var color = default(Color);
				if (text.IndexOf("Update Error") > -1)
					color = Color.Red;
				else
					color = Color.DarkBlue;
				try
				{
					Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), rtfDXC,
						"CALLSIGN / LOCATOR DATABASE UPDATE RESULTS:" + STRING_THINGS.GetVb_CrLf + text +
						STRING_THINGS.GetVb_CrLf + "FINISH:" + STRING_THINGS.GetVb_Tab + DateTime.UtcNow,
						userWindow.boolFormsAutoScroll, color, STRING_THINGS.GetVb_CrLf + STRING_THINGS.GetVb_CrLf,
						Color.Black, userWindow.chkAntiFlicker, true);
				}
				catch
				{
				}

				Invoke(new FORM_THINGS.enableupdate_anal_box(clsFORM_THINGS.anal_box), true, cmdWebImport,
					"&WEB IMPORT");
				Invoke(new FORM_THINGS.enableupdate_anal_box(clsFORM_THINGS.anal_box), true,
					cmdFullCallDbUpdate,
					cmdFullCallDbUpdate.Text);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Replaces the hourly list set up in the designer with "NEVER" followed by every minute of
		/// the day. That makes 1 + 24 × 60 = 1441 entries, for example i=7 and j=5 give "07:05:00".
		/// </summary>
		private void POPULATE_AUTO_UPDATE_TIMES()
		{
			try
			{
				cboSilentUpdate.Items.Clear();
				cboSilentUpdate.Items.Add("NEVER");
				for (var i = 0; i <= 23; i++)
				{
					for (var j = 0; j <= 59; j++)
						cboSilentUpdate.Items.Add(i.ToString().PadLeft(2, Convert.ToChar("0")) + ":" +
						                          j.ToString().PadLeft(2, Convert.ToChar("0")) + ":00");
				}
			}
			catch (Exception ex)
			{
				var eRROR_THINGS = new ERROR_THINGS();
				eRROR_THINGS.ERR_HND("frmWebUpdates.POPULATE_AUTO_UPDATE_TIMES(" + ex + ")");
			}
		}

		/// <summary>
		/// Saves the window position and removes this form's tab entry, using the same handle key
		/// that Load registered.
		/// </summary>
		private void frmWebUpdates_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				clsFORM_THINGS.Form_position_On_Close(this, "", false);
				clsFORM_THINGS.REMOVE_TABBED_FORM(Handle.ToString());
			}
			catch
			{
			}
		}

		private void frmWebUpdates_Activated(object sender, EventArgs e)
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

		/// <summary>
		/// Order matters here. The form is registered and the time list is rebuilt before
		/// cboSilentUpdate.Text is set. A DropDownList combo only selects text that is already one
		/// of its items, so a stored time such as "07:05:00" would find no match in the hourly
		/// list. Setting the text and the checkbox raises their change handlers, which write the
		/// same values back to the settings.
		/// </summary>
		private void frmWebUpdates_Load(object sender, EventArgs e)
		{
			try
			{
				my_form_handlers();
				var userWindow = USER_THINGS.GetUserWindow;
				clsFORM_THINGS.ADD_TABBED_FORM(Handle.ToString(), "MUF Updates");
				clsFORM_THINGS.Form_position_On_Open(this, "", false);
				POPULATE_AUTO_UPDATE_TIMES();
				clsFORM_THINGS.SET_FORM_WINDOW_BUFFER_FONT(rtfDXC, "notdxc");
				cboWebUpdate.Text = "1";
				cboSilentUpdate.Text = userWindow.updateTime;
				chkLogSilentToFile.Checked = userWindow.chkLogSilentToFile;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Runs on the UI thread, so the window blocks until it finishes, as the red label beside
		/// the button warns. The lower-cased database type picks text2, the file to download, and
		/// text3, the file to move into place. For "m" and "s" both names are the same downloaded
		/// exe.
		/// </summary>
		private void cmdFullCallDbUpdate_Click(object sender, EventArgs e)
		{
			try
			{
				var userWindow = USER_THINGS.GetUserWindow;
				var fILE_THINGS = new FILE_THINGS();
				Cursor = Cursors.WaitCursor;
				var text = "";
				var text2 = "";
				var text3 = "";
				if (ADO_BASE.GetCon.strDatabaseType.ToLower() == "q")
				{
					text2 = "call_loc.exe";
					text3 = "call_loc.db3";
				}
				else if (ADO_BASE.GetCon.strDatabaseType.ToLower() == "a")
				{
					text2 = "data_muf.exe";
					text3 = "call_loc.mdb";
				}
				else if (ADO_BASE.GetCon.strDatabaseType.ToLower() == "m")
				{
					text2 = "MYSQL_call_locs.exe";
					text3 = "MYSQL_call_locs.exe";
				}
				else if (ADO_BASE.GetCon.strDatabaseType.ToLower() == "s")
				{
					text2 = "lm_sqlserver.exe";
					text3 = "lm_sqlserver.exe";
				}

				try
				{
					// Deletes any copies left in the web-updates folder from a previous run, so
					// the steps below work on the fresh download.
					if (File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseWebUpdates + text2))
						File.Delete(FILE_THINGS.clsFILE_PATHS.strBaseWebUpdates + text2);
					if (File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseWebUpdates + text3))
						File.Delete(FILE_THINGS.clsFILE_PATHS.strBaseWebUpdates + text3);
				}
				catch
				{
				}

				try
				{
					clsFORM_THINGS.update_RTF(rtfDXC,
						"Downloading an update for Live MUF callsign db, please be patient....",
						userWindow.boolFormsAutoScroll, Color.DarkBlue,
						STRING_THINGS.GetVb_CrLf, Color.Black, userWindow.chkAntiFlicker, false);
					// The download's returned message starts the report. If the download throws, a
					// message beginning with "Unable" is used instead, which the final check
					// treats as a failure.
					text = clsWebUpdates.DOWNLOAD_FILE_FROM_INTERNET(FILE_THINGS.clsFILE_PATHS.strWebExeUpdatePath + text2,
						FILE_THINGS.clsFILE_PATHS.strBaseWebUpdates + text2);
				}
				catch (Exception exDl)
				{
					text = "Unable to download " + text2 + " (" + exDl.Message + ")";
				}

				var color = default(Color);
				// Only the "a" and "q" database files are replaced here. The other types only get
				// the downloaded file plus a pointer to the help guide.
				if (ADO_BASE.GetCon.strDatabaseType.ToLower() == "a" | ADO_BASE.GetCon.strDatabaseType.ToLower() == "q")
				{
					try
					{
						try
						{
							// dbLocked stays true from here until the finally block clears it,
							// even if the update throws. The call/locator connection is closed
							// first so the database file can be replaced.
							ADO_BASE.dbLocked = true;
							ADO_BASE.DISCONNECT_DATABASE(ADO_BASE.GetCon.strDatabaseType.ToLower(),
								ADO_BASE.DataBaseType.callloc);
							// On Linux the download is unpacked by running 7za with "x -y" in the
							// web-updates folder, and only if the file exists. On other platforms
							// the downloaded exe is started directly. In both cases the code waits
							// for the process to exit before it moves the file.
							if (USER_THINGS.GetUserDetail.mono_linux)
							{
								var val = new ProcessStartInfo();
								val.WorkingDirectory = FILE_THINGS.clsFILE_PATHS.strBaseWebUpdates;
								val.FileName = "7za";
								val.Arguments = " x -y " + text2 + " ";
								if (File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseWebUpdates + text2))
								{
									using (var process = Process.Start(val))
									{
										process.WaitForExit();
									}
								}
							}
							else
							{
								using (var process2 =
								       Process.Start(FILE_THINGS.clsFILE_PATHS.strBaseWebUpdates + text2))
								{
									process2.WaitForExit();
								}
							}

							// Disconnects again just before the move, in case anything reopened
							// the connection while the process ran. The message returned by the
							// move is appended to the report.
							ADO_BASE.DISCONNECT_DATABASE(ADO_BASE.GetCon.strDatabaseType.ToLower(),
								ADO_BASE.DataBaseType.callloc);
							text = text + STRING_THINGS.GetVb_CrLf +
							       fILE_THINGS.MOVE_FILE_FROM_TO(FILE_THINGS.clsFILE_PATHS.strBaseWebUpdates + text3,
								       ADO_BASE.GetCon.strDbPathCall);
						}
						catch (Exception exUpd)
						{
							text = text + STRING_THINGS.GetVb_CrLf + "Unable to update the database (" +
							       exUpd.Message + ")";
						}
					}
					finally
					{
						ADO_BASE.dbLocked = false;
					}
				}
				else if (ADO_BASE.GetCon.strDatabaseType.ToLower() == "m")
				{
					text = text + STRING_THINGS.GetVb_CrLf +
					       "Read the help guide for updating your MySQL Live MUF database with this downloaded file.";
				}
				else if (ADO_BASE.GetCon.strDatabaseType.ToLower() == "s")
				{
					text = text + STRING_THINGS.GetVb_CrLf +
					       "Read the help guide for updating your SQL Server Live MUF database with this downloaded file.";
				}

				// Failure is decided by "Unable" appearing anywhere in the accumulated text. For
				// example, a successful download followed by a move message containing "Unable"
				// ends as "Update Failed." in red.
				color = Color.Red;
				try
				{
					if (text.IndexOf("Unable") > -1)
					{
						text = text + STRING_THINGS.GetVb_CrLf + "Update Failed.";
						color = Color.Red;
					}
					else
					{
						text = text + STRING_THINGS.GetVb_CrLf + "Updated Succeeded.";
						color = Color.DarkBlue;
					}
				}
				catch
				{
				}

				// No Invoke is needed here because this method is already on the UI thread.
				clsFORM_THINGS.update_RTF(rtfDXC, text, userWindow.boolFormsAutoScroll, color,
					STRING_THINGS.GetVb_CrLf + STRING_THINGS.GetVb_CrLf, Color.Black, userWindow.chkAntiFlicker, false);
			}
			catch
			{
			}
			finally
			{
				// Runs in finally, so the wait cursor is cleared even after an unexpected
				// exception.
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Shows the "downloading" line on the UI thread, then hands the work to
		/// UPDATE_SPOT_FILTER_THREAD on a background thread.
		/// </summary>
		private void cmdUpdateSpotFilter_Click(object sender, EventArgs e)
		{
			try
			{
				cmdUpdateSpotFilter.Refresh();
			}
			catch
			{
			}

			try
			{
				var userWindow = USER_THINGS.GetUserWindow;
				clsFORM_THINGS.update_RTF(rtfDXC,
					"Downloading an update for Live MUF spot filters, please be patient....",
					userWindow.boolFormsAutoScroll, Color.DarkBlue, STRING_THINGS.GetVb_CrLf,
					Color.Black, userWindow.chkAntiFlicker, false);
				thrSpotFilterUpdate = new Thread(UPDATE_SPOT_FILTER_THREAD);
				thrSpotFilterUpdate.Priority = APP_THINGS.GetPriority("APP", ThreadPriority.Normal, true);
				thrSpotFilterUpdate.IsBackground = true;
				thrSpotFilterUpdate.Start();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Sets the button and the "delete all" checkbox through Invoke both before and after the
		/// download. The checkbox state is passed to the update as its only argument.
		/// </summary>
		private void UPDATE_SPOT_FILTER_THREAD()
		{
			try
			{
				var text = (string)null;
				var uniDT = default(DateTime);
				Invoke(new FORM_THINGS.enableupdate_anal_box(clsFORM_THINGS.anal_box), false, cmdUpdateSpotFilter,
					"Please wait.....");
				Invoke(new FORM_THINGS.enableupdate_chk_box(clsFORM_THINGS.chk_box), false, chkFilterDelAll);
				text = "";
				uniDT = DateTime.UtcNow;
				try
				{
					text = clsWebUpdates.UPDATE_SPOT_FILTER_FROM_WEB(chkFilterDelAll.Checked) + STRING_THINGS.GetVb_CrLf +
					       "START:  " + STRING_THINGS.GetVb_Tab + uniDT;
				}
				catch
				{
				}

				// Red is the fallback, but for a normal string the check below picks red only if
				// the text contains "Update Error" and dark blue otherwise.
				var color = Color.Red;
				try
				{
					if (text.IndexOf("Update Error") > -1)
						color = Color.Red;
					else
						color = Color.DarkBlue;
				}
				catch
				{
				}

				try
				{
					var userWindow = USER_THINGS.GetUserWindow;
					Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), rtfDXC,
						"SPOT FILTER DATABASE UPDATE RESULTS:" + STRING_THINGS.GetVb_CrLf + text +
						STRING_THINGS.GetVb_CrLf + "FINISH:" + STRING_THINGS.GetVb_Tab + DateTime.UtcNow,
						userWindow.boolFormsAutoScroll, color, STRING_THINGS.GetVb_CrLf + STRING_THINGS.GetVb_CrLf,
						Color.Black, userWindow.chkAntiFlicker, false);
				}
				catch
				{
				}

				// POPULATE_MEMORY_TABLES is called after the database update whether or not the
				// update reported an error.
				try
				{
					var sPOT_FILTER_ROUTINES = new SPOT_FILTER_ROUTINES();
					sPOT_FILTER_ROUTINES.POPULATE_MEMORY_TABLES();
				}
				catch
				{
				}

				Invoke(new FORM_THINGS.enableupdate_anal_box(clsFORM_THINGS.anal_box), true,
					cmdUpdateSpotFilter, "&WEB IMPORT");
				Invoke(new FORM_THINGS.enableupdate_chk_box(clsFORM_THINGS.chk_box), true, chkFilterDelAll);
			}
			catch
			{
			}
		}

		private void mnuCopy_Click(object sender, EventArgs e)
		{
			try
			{
				Clipboard.SetDataObject(rtfDXC.SelectedText);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Only opens the dialog. The actual write happens in dlgSaveFile_FileOk once the user
		/// confirms a path.
		/// </summary>
		private void mnuSave_Click(object sender, EventArgs e)
		{
			try
			{
				dlgSaveFile.FileName = "Web Updates";
				dlgSaveFile.InitialDirectory = FILE_THINGS.clsFILE_PATHS.strBaseMufPath;
				dlgSaveFile.ShowDialog();
			}
			catch
			{
			}
		}

		/// <summary>
		/// RichTextBox.SaveFile(string) writes the whole window in rich text format to the chosen
		/// path.
		/// </summary>
		private void dlgSaveFile_FileOk(object sender, CancelEventArgs e)
		{
			try
			{
				rtfDXC.SaveFile(dlgSaveFile.FileName);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Reads the settings, changes one field and assigns the whole value back, so the change
		/// goes through the GetUserWindow setter even if the getter hands out a copy.
		/// </summary>
		private void cboSilentUpdate_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				var gSetting_STRUCT = USER_THINGS.GetUserWindow;
				gSetting_STRUCT.updateTime = cboSilentUpdate.Text;
				USER_THINGS.GetUserWindow = gSetting_STRUCT;
			}
			catch
			{
			}
		}

		private void chkLogSilentToFile_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				var gSetting_STRUCT = USER_THINGS.GetUserWindow;
				gSetting_STRUCT.chkLogSilentToFile = chkLogSilentToFile.Checked;
				USER_THINGS.GetUserWindow = gSetting_STRUCT;
			}
			catch
			{
			}
		}

		/// <summary>
		/// The button's caption acts as its state. "&amp;WEB IMPORT" starts the check in
		/// UPDATE_MAIN_EXE. "&amp;RUN UPDATE", set by that check when an update is available, backs
		/// up the exe, sets WebUpdates.blnAppUpdate and closes the active form. Any other caption,
		/// such as "Please wait.....", makes the click do nothing.
		/// </summary>
		private void cmdMainAppUpdate_Click(object sender, EventArgs e)
		{
			try
			{
				var fILE_THINGS = new FILE_THINGS();
				if (cmdMainAppUpdate.Text.ToUpper() == "&WEB IMPORT")
				{
					cmdWebImport.Refresh();
					thrWebUpdate = new Thread(UPDATE_MAIN_EXE);
					thrWebUpdate.Priority = APP_THINGS.GetPriority("APP", ThreadPriority.Normal, true);
					thrWebUpdate.IsBackground = true;
					thrWebUpdate.Start();
				}
				else if (cmdMainAppUpdate.Text.ToUpper() == "&RUN UPDATE")
				{
					try
					{
						// Live_MUF.exe is copied to Live_MUF.bak in the base folder, and the
						// copy's result message is shown before the flag is set and the form
						// closes.
						MessageBox.Show(
							"For recovering this version: " + "Current EXE " +
							fILE_THINGS.COPY_FILE_FROM_TO(FILE_THINGS.clsFILE_PATHS.strBaseMufPath + "Live_MUF.exe",
								FILE_THINGS.clsFILE_PATHS.strBaseMufPath + "Live_MUF.bak"),
							"App restart for EXE update...", MessageBoxButtons.OK);
					}
					catch
					{
					}

					WebUpdates.blnAppUpdate = true;
					ActiveForm.Close();
				}
			}
			catch (Exception ex)
			{
				// Errors are logged only when not running under mono_linux.
				if (!USER_THINGS.GetUserDetail.mono_linux)
				{
					var eRROR_THINGS = new ERROR_THINGS();
					eRROR_THINGS.ERR_HND("frmWebUpdates.cmdMainAppUpdate_Click(" + ex + ")");
				}
			}
		}

		/// <summary>
		/// Sorts the result of GET_LATEST_EXE by substring. "FAILED UPDATE, exe file is the same"
		/// must be tested first because it also contains "FAILED UPDATE". An up-to-date result or a
		/// general failure puts the button back to "&amp;WEB IMPORT". Any other result switches it
		/// to "&amp;RUN UPDATE", and on Linux also downloads lm_updater.exe into the base folder.
		/// </summary>
		private void UPDATE_MAIN_EXE()
		{
			// Read outside the try so the catch block can still use its display settings.
			var userWindow = USER_THINGS.GetUserWindow;
			try
			{
				var text = (string)null;
				Invoke(new FORM_THINGS.enableupdate_anal_box(clsFORM_THINGS.anal_box), false, cmdMainAppUpdate,
					"Please wait.....");
				text = "";
				var color = Color.DarkBlue;
				try
				{
					Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), rtfDXC,
						"Looking for an update for Live MUF...........", userWindow.boolFormsAutoScroll, color,
						STRING_THINGS.GetVb_CrLf, Color.Black, userWindow.chkAntiFlicker, false);
				}
				catch
				{
				}

				try
				{
					text = clsWebUpdates.GET_LATEST_EXE();
				}
				catch (Exception exGet)
				{
					text = "FAILED UPDATE (" + exGet.Message + ")";
				}

				if (text.IndexOf("FAILED UPDATE, exe file is the same") > -1)
				{
					text = "Your version of Live-MUF is up to date, no updates available.";
					color = Color.DarkBlue;
					Invoke(new FORM_THINGS.enableupdate_anal_box(clsFORM_THINGS.anal_box), true, cmdMainAppUpdate,
						"&WEB IMPORT");
				}
				else if (text.IndexOf("FAILED UPDATE") > -1)
				{
					color = Color.Red;
					Invoke(new FORM_THINGS.enableupdate_anal_box(clsFORM_THINGS.anal_box), true, cmdMainAppUpdate,
						"&WEB IMPORT");
				}
				else
				{
					color = Color.DarkBlue;
					Invoke(new FORM_THINGS.enableupdate_anal_box(clsFORM_THINGS.anal_box), true, cmdMainAppUpdate,
						"&RUN UPDATE");
					try
					{
						if (USER_THINGS.GetUserDetail.mono_linux)
							clsWebUpdates.DOWNLOAD_FILE_FROM_INTERNET(
								FILE_THINGS.clsFILE_PATHS.strWebExeUpdatePath + "lm_updater.exe",
								FILE_THINGS.clsFILE_PATHS.strBaseMufPath + "lm_updater.exe");
					}
					catch (Exception ex2)
					{
						var eRROR_THINGS2 = new ERROR_THINGS();
						eRROR_THINGS2.ERR_HND("GET_LATEST_EXE.linux.lm_updater.exe failed_to_download(" + ex2 + ")");
					}
				}

				try
				{
					Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), rtfDXC,
						"EXE UPDATE PACKAGE RESULTS:" + STRING_THINGS.GetVb_CrLf + text, userWindow.boolFormsAutoScroll,
						color, STRING_THINGS.GetVb_CrLf + STRING_THINGS.GetVb_CrLf, Color.Black,
						userWindow.chkAntiFlicker, false);
				}
				catch
				{
				}
			}
			catch (Exception ex3)
			{
				// Resets the button to "&WEB IMPORT", logs the exception and points the user to
				// the error file.
				try
				{
					Invoke(new FORM_THINGS.enableupdate_anal_box(clsFORM_THINGS.anal_box), true,
						cmdMainAppUpdate, "&WEB IMPORT");
					var eRROR_THINGS3 = new ERROR_THINGS();
					eRROR_THINGS3.ERR_HND("frmWebUpdates.UPDATE_MAIN_EXE(" + ex3 + ")");
					Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), rtfDXC,
						"ERROR! Please look at the error file", userWindow.boolFormsAutoScroll, Color.Red,
						STRING_THINGS.GetVb_CrLf + STRING_THINGS.GetVb_CrLf, Color.Black, userWindow.chkAntiFlicker,
						false);
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Opens a clicked link in the browser whose path is stored in the user details.
		/// </summary>
		private void rtfDXC_LinkClicked(object sender, LinkClickedEventArgs e)
		{
			try
			{
				clsFORM_THINGS.START_INTERNET_EXPLORER_ETC(USER_THINGS.GetUserDetail.strBrowserPath, e.LinkText);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Changes the button directly because this handler runs on the UI thread. DXCC_UPDATE
		/// restores the button through Invoke.
		/// </summary>
		private void cmdDxccUpdate_Click(object sender, EventArgs e)
		{
			try
			{
				cmdDxccUpdate.Text = "Please wait.....";
				cmdDxccUpdate.Enabled = false;
				cmdDxccUpdate.Refresh();
				thrWebUpdate = new Thread(DXCC_UPDATE);
				thrWebUpdate.Priority = APP_THINGS.GetPriority("APP", ThreadPriority.Normal, true);
				thrWebUpdate.IsBackground = true;
				thrWebUpdate.Start();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Shows the result in black unless it contains "Error..", in which case it is shown in
		/// red. The finally block re-enables the button even when the update throws.
		/// </summary>
		private void DXCC_UPDATE()
		{
			try
			{
				var text = clsWebUpdates.UPDATE_DXCC_FILE_FROM_WEB();
				var userWindow = USER_THINGS.GetUserWindow;
				if (text.IndexOf("Error..") == -1)
					Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), rtfDXC, text,
						userWindow.boolFormsAutoScroll, Color.Black, STRING_THINGS.GetVb_CrLf + STRING_THINGS.GetVb_CrLf,
						Color.Black, userWindow.chkAntiFlicker, false);
				else
					Invoke(new FORM_THINGS.enableupdate_RTF(clsFORM_THINGS.update_RTF), rtfDXC, text,
						userWindow.boolFormsAutoScroll, Color.Red, STRING_THINGS.GetVb_CrLf + STRING_THINGS.GetVb_CrLf,
						Color.Black, userWindow.chkAntiFlicker, false);
			}
			catch (Exception ex)
			{
				var eRROR_THINGS = new ERROR_THINGS();
				eRROR_THINGS.ERR_HND("frmWebUpdates.DXCC_UPDATE(" + ex + ")");
			}
			finally
			{
				Invoke(new FORM_THINGS.enableupdate_anal_box(clsFORM_THINGS.anal_box), true, cmdDxccUpdate,
					"&WEB IMPORT");
			}
		}

		/// <summary>
		/// Resets the window to its heading line followed by a line break.
		/// </summary>
		private void mnuClear_Click(object sender, EventArgs e)
		{
			try
			{
				rtfDXC.Text = "Live MUF Updates Window" + STRING_THINGS.GetVb_CrLf;
			}
			catch
			{
			}
		}

		[DebuggerNonUserCode]
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components != null) components.Dispose();
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// Builds six group boxes in a left-docked panel, a splitter and a fill-docked read-only
		/// rich text box with a Copy/Save/Clear context menu. cboWebUpdate offers 1, 2, 3, 4, 8,
		/// 26, 52 and 99 weeks.
		/// </summary>
		[DebuggerStepThrough]
		private void InitializeComponent()
		{
			components = new Container();
			var label = new Label();
			var label2 = new Label();
			var label3 = new Label();
			var label4 = new Label();
			var label5 = new Label();
			var toolTip = new ToolTip(components);
			var groupBox = new GroupBox();
			var groupBox2 = new GroupBox();
			var groupBox3 = new GroupBox();
			var groupBox4 = new GroupBox();
			var groupBox5 = new GroupBox();
			var groupBox6 = new GroupBox();
			var panel = new Panel();
			var splitter = new Splitter();
			var toolStripMenuItem = new ToolStripMenuItem();
			var toolStripMenuItem2 = new ToolStripMenuItem();
			var toolStripMenuItem3 = new ToolStripMenuItem();
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWebUpdates));
			cmdDxccUpdate = new Button();
			cmdMainAppUpdate = new Button();
			cboSilentUpdate = new ComboBox();
			chkLogSilentToFile = new CheckBox();
			cmdUpdateSpotFilter = new Button();
			cmdFullCallDbUpdate = new Button();
			cmdWebImport = new Button();
			chkFilterDelAll = new CheckBox();
			cboWebUpdate = new ComboBox();
			rtfDXC = new RichTextBox();
			ctxRFT_Menu = new ContextMenuStrip(components);
			dlgSaveFile = new SaveFileDialog();
			groupBox.SuspendLayout();
			groupBox2.SuspendLayout();
			groupBox3.SuspendLayout();
			groupBox4.SuspendLayout();
			groupBox5.SuspendLayout();
			groupBox6.SuspendLayout();
			panel.SuspendLayout();
			ctxRFT_Menu.SuspendLayout();
			SuspendLayout();
			label.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			label.ForeColor = SystemColors.WindowText;
			label.Location = new Point(8, 24);
			label.Name = "Label5";
			label.Size = new Size(162, 37);
			label.TabIndex = 0;
			label.Text = "This will need to connect to the internet to d/l the file";
			label2.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			label2.ForeColor = Color.Red;
			label2.Location = new Point(8, 24);
			label2.Name = "Label1";
			label2.Size = new Size(152, 32);
			label2.TabIndex = 0;
			label2.Text = "WARNING! This will need to restart live MUF!";
			label3.Location = new Point(51, 15);
			label3.Name = "Label2";
			label3.Size = new Size(151, 21);
			label3.TabIndex = 0;
			label3.Text = "Silent update time:";
			label3.TextAlign = ContentAlignment.MiddleLeft;
			label4.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			label4.ForeColor = Color.Red;
			label4.Location = new Point(8, 16);
			label4.Name = "Label4";
			label4.Size = new Size(178, 45);
			label4.TabIndex = 0;
			label4.Text = "WARNING! The app will not respond while this is running!";
			label5.Location = new Point(16, 24);
			label5.Name = "Label3";
			label5.Size = new Size(50, 37);
			label5.TabIndex = 0;
			label5.Text = "No of Weeks?";
			cmdDxccUpdate.BackColor = SystemColors.InactiveBorder;
			cmdDxccUpdate.Cursor = Cursors.Default;
			cmdDxccUpdate.Font = new Font("Arial", 9f, FontStyle.Bold);
			cmdDxccUpdate.Location = new Point(176, 24);
			cmdDxccUpdate.Name = "cmdDxccUpdate";
			cmdDxccUpdate.Size = new Size(104, 24);
			cmdDxccUpdate.TabIndex = 1;
			cmdDxccUpdate.Text = "&WEB IMPORT";
			toolTip.SetToolTip(cmdDxccUpdate, "Update the DXCC list from the latest data from PRIRARIX");
			cmdDxccUpdate.UseVisualStyleBackColor = false;
			cmdMainAppUpdate.BackColor = SystemColors.InactiveBorder;
			cmdMainAppUpdate.Cursor = Cursors.Default;
			cmdMainAppUpdate.Font = new Font("Arial", 9f, FontStyle.Bold);
			cmdMainAppUpdate.Location = new Point(176, 24);
			cmdMainAppUpdate.Name = "cmdMainAppUpdate";
			cmdMainAppUpdate.Size = new Size(104, 24);
			cmdMainAppUpdate.TabIndex = 1;
			cmdMainAppUpdate.Text = "&WEB IMPORT";
			toolTip.SetToolTip(cmdMainAppUpdate, "Update the call / locator database from the latest data from PRIRARIX");
			cmdMainAppUpdate.UseVisualStyleBackColor = false;
			cboSilentUpdate.DropDownStyle = ComboBoxStyle.DropDownList;
			cboSilentUpdate.Items.AddRange(new object[25]
			{
				"NEVER", "00:00:00", "01:00:00", "02:00:00", "03:00:00", "04:00:00", "05:00:00", "06:00:00", "07:00:00",
				"08:00:00", "09:00:00", "10:00:00", "11:00:00", "12:00:00", "13:00:00", "14:00:00", "15:00:00", "16:00:00",
				"17:00:00", "18:00:00", "19:00:00", "20:00:00", "21:00:00", "22:00:00", "23:00:00"
			});
			cboSilentUpdate.Location = new Point(192, 16);
			cboSilentUpdate.Name = "cboSilentUpdate";
			cboSilentUpdate.Size = new Size(88, 21);
			cboSilentUpdate.TabIndex = 1;
			toolTip.SetToolTip(cboSilentUpdate,
				"Select a time for the app to autoupdate, NEVER = never! The program must be running to update.");
			chkLogSilentToFile.CheckAlign = ContentAlignment.MiddleRight;
			chkLogSilentToFile.Location = new Point(120, 39);
			chkLogSilentToFile.Name = "chkLogSilentToFile";
			chkLogSilentToFile.Size = new Size(160, 17);
			chkLogSilentToFile.TabIndex = 2;
			chkLogSilentToFile.Text = "Log update To File?";
			toolTip.SetToolTip(chkLogSilentToFile,
				"If ticked a file is kept in the folder web_updates to tell you what silent updates were performed\r\nUnticked will just enter the date / time the update was performed.");
			cmdUpdateSpotFilter.BackColor = SystemColors.InactiveBorder;
			cmdUpdateSpotFilter.Cursor = Cursors.Default;
			cmdUpdateSpotFilter.Font = new Font("Arial", 9f, FontStyle.Bold);
			cmdUpdateSpotFilter.Location = new Point(176, 24);
			cmdUpdateSpotFilter.Name = "cmdUpdateSpotFilter";
			cmdUpdateSpotFilter.Size = new Size(104, 24);
			cmdUpdateSpotFilter.TabIndex = 1;
			cmdUpdateSpotFilter.Text = "&WEB IMPORT";
			toolTip.SetToolTip(cmdUpdateSpotFilter, "Update the spot filter database with the latest data from PRIRARIX");
			cmdUpdateSpotFilter.UseVisualStyleBackColor = false;
			cmdFullCallDbUpdate.BackColor = SystemColors.InactiveBorder;
			cmdFullCallDbUpdate.Cursor = Cursors.Default;
			cmdFullCallDbUpdate.Font = new Font("Arial", 9f, FontStyle.Bold);
			cmdFullCallDbUpdate.Location = new Point(176, 24);
			cmdFullCallDbUpdate.Name = "cmdFullCallDbUpdate";
			cmdFullCallDbUpdate.Size = new Size(104, 24);
			cmdFullCallDbUpdate.TabIndex = 1;
			cmdFullCallDbUpdate.Text = "&WEB IMPORT";
			toolTip.SetToolTip(cmdFullCallDbUpdate,
				"Update the call / locator database from the latest data from PRIRARIX\r\nNote: MySQL and SQL Server files are only downloaded, the update is up to you!");
			cmdFullCallDbUpdate.UseVisualStyleBackColor = false;
			cmdWebImport.BackColor = SystemColors.InactiveBorder;
			cmdWebImport.Cursor = Cursors.Default;
			cmdWebImport.Font = new Font("Arial", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
			cmdWebImport.Location = new Point(176, 24);
			cmdWebImport.Name = "cmdWebImport";
			cmdWebImport.Size = new Size(104, 24);
			cmdWebImport.TabIndex = 2;
			cmdWebImport.Text = "&WEB IMPORT";
			toolTip.SetToolTip(cmdWebImport, "Update the call / locator database from 1 to 99 weeks recent data from PRIRARIX");
			cmdWebImport.UseVisualStyleBackColor = false;
			groupBox5.Controls.Add(label);
			groupBox5.Controls.Add(cmdDxccUpdate);
			groupBox5.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			groupBox5.ForeColor = Color.Black;
			groupBox5.Location = new Point(8, 368);
			groupBox5.Name = "GroupBox5";
			groupBox5.Size = new Size(288, 64);
			groupBox5.TabIndex = 5;
			groupBox5.TabStop = false;
			groupBox5.Text = "DXCC File Update";
			groupBox4.Controls.Add(label2);
			groupBox4.Controls.Add(cmdMainAppUpdate);
			groupBox4.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			groupBox4.ForeColor = Color.Black;
			groupBox4.Location = new Point(8, 224);
			groupBox4.Name = "GroupBox4";
			groupBox4.Size = new Size(288, 64);
			groupBox4.TabIndex = 3;
			groupBox4.TabStop = false;
			groupBox4.Text = "Application Update";
			groupBox3.Controls.Add(cboSilentUpdate);
			groupBox3.Controls.Add(chkLogSilentToFile);
			groupBox3.Controls.Add(label3);
			groupBox3.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			groupBox3.Location = new Point(8, 296);
			groupBox3.Name = "GroupBox3";
			groupBox3.Size = new Size(288, 64);
			groupBox3.TabIndex = 4;
			groupBox3.TabStop = false;
			groupBox3.Text = "Call/Loc/DXCC/Filter Auto-Updates";
			groupBox2.Controls.Add(chkFilterDelAll);
			groupBox2.Controls.Add(cmdUpdateSpotFilter);
			groupBox2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			groupBox2.Location = new Point(8, 152);
			groupBox2.Name = "GroupBox2";
			groupBox2.Size = new Size(288, 64);
			groupBox2.TabIndex = 2;
			groupBox2.TabStop = false;
			groupBox2.Text = "Spot Filter Database Updates";
			chkFilterDelAll.CheckAlign = ContentAlignment.MiddleRight;
			chkFilterDelAll.Location = new Point(8, 24);
			chkFilterDelAll.Name = "chkFilterDelAll";
			chkFilterDelAll.Size = new Size(136, 32);
			chkFilterDelAll.TabIndex = 0;
			chkFilterDelAll.Text = "Delete all current spot filters?";
			groupBox6.Controls.Add(cmdFullCallDbUpdate);
			groupBox6.Controls.Add(label4);
			groupBox6.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			groupBox6.Location = new Point(8, 80);
			groupBox6.Name = "GroupBox1";
			groupBox6.Size = new Size(288, 64);
			groupBox6.TabIndex = 1;
			groupBox6.TabStop = false;
			groupBox6.Text = "Callsign / Locator Database Full Update";
			groupBox.Controls.Add(cmdWebImport);
			groupBox.Controls.Add(cboWebUpdate);
			groupBox.Controls.Add(label5);
			groupBox.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			groupBox.Location = new Point(8, 8);
			groupBox.Name = "grpCallLocUpdates";
			groupBox.Size = new Size(288, 64);
			groupBox.TabIndex = 0;
			groupBox.TabStop = false;
			groupBox.Text = "Callsign / Locator Database Updates";
			cboWebUpdate.DisplayMember = "1";
			cboWebUpdate.DropDownStyle = ComboBoxStyle.DropDownList;
			cboWebUpdate.Items.AddRange(new object[8] { "1", "2", "3", "4", "8", "26", "52", "99" });
			cboWebUpdate.Location = new Point(72, 24);
			cboWebUpdate.Name = "cboWebUpdate";
			cboWebUpdate.Size = new Size(48, 21);
			cboWebUpdate.TabIndex = 1;
			cboWebUpdate.Tag = "";
			panel.AutoScroll = true;
			panel.BackColor = Color.Cyan;
			panel.Controls.Add(groupBox5);
			panel.Controls.Add(groupBox4);
			panel.Controls.Add(groupBox3);
			panel.Controls.Add(groupBox2);
			panel.Controls.Add(groupBox6);
			panel.Controls.Add(groupBox);
			panel.Dock = DockStyle.Left;
			panel.Location = new Point(0, 0);
			panel.Name = "pnlCallSearch";
			panel.Size = new Size(304, 445);
			panel.TabIndex = 0;
			splitter.Location = new Point(304, 0);
			splitter.Name = "Splitter1";
			splitter.Size = new Size(2, 445);
			splitter.TabIndex = 9;
			splitter.TabStop = false;
			toolStripMenuItem.Name = "mnuClear";
			toolStripMenuItem.Size = new Size(145, 22);
			toolStripMenuItem.Text = "Clear Window";
			toolStripMenuItem.Click += mnuClear_Click;
			rtfDXC.BackColor = Color.LightCyan;
			rtfDXC.BorderStyle = BorderStyle.None;
			rtfDXC.ContextMenuStrip = ctxRFT_Menu;
			rtfDXC.Dock = DockStyle.Fill;
			rtfDXC.Font = new Font("Courier New", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			rtfDXC.Location = new Point(306, 0);
			rtfDXC.Name = "rtfDXC";
			rtfDXC.ReadOnly = true;
			rtfDXC.ScrollBars = RichTextBoxScrollBars.ForcedVertical;
			rtfDXC.ShowSelectionMargin = true;
			rtfDXC.Size = new Size(302, 445);
			rtfDXC.TabIndex = 1;
			rtfDXC.TabStop = false;
			rtfDXC.Text = "Live MUF Updates Window";
			ctxRFT_Menu.Items.AddRange(new ToolStripItem[3] { toolStripMenuItem2, toolStripMenuItem3, toolStripMenuItem });
			ctxRFT_Menu.Name = "ctxRFT_Menu";
			ctxRFT_Menu.RenderMode = ToolStripRenderMode.System;
			ctxRFT_Menu.ShowImageMargin = false;
			ctxRFT_Menu.Size = new Size(146, 92);
			toolStripMenuItem2.Name = "mnuCopy";
			toolStripMenuItem2.Size = new Size(145, 22);
			toolStripMenuItem2.Text = "Copy selected text";
			toolStripMenuItem2.Click += mnuCopy_Click;
			toolStripMenuItem3.Name = "mnuSave";
			toolStripMenuItem3.Size = new Size(145, 22);
			toolStripMenuItem3.Text = "Save to file";
			toolStripMenuItem3.Click += mnuSave_Click;
			dlgSaveFile.DefaultExt = "rtf";
			dlgSaveFile.Filter = "RTF Files|*.rtf";
			dlgSaveFile.Title = "Save Window to file";
			base.AutoScaleBaseSize = new Size(5, 13);
			AutoScroll = true;
			base.ClientSize = new Size(608, 445);
			Controls.Add(rtfDXC);
			Controls.Add(splitter);
			Controls.Add(panel);
			Icon = (Icon)resources.GetObject("$this.Icon");
			base.Name = "frmWebUpdates";
			base.StartPosition = FormStartPosition.Manual;
			Text = "Live Muf Updates";
			groupBox5.ResumeLayout(false);
			groupBox4.ResumeLayout(false);
			groupBox3.ResumeLayout(false);
			groupBox2.ResumeLayout(false);
			groupBox6.ResumeLayout(false);
			groupBox.ResumeLayout(false);
			panel.ResumeLayout(false);
			ctxRFT_Menu.ResumeLayout(false);
			cmdWebImport.Click += cmdWebImport_Click;
			cmdFullCallDbUpdate.Click += cmdFullCallDbUpdate_Click;
			cmdUpdateSpotFilter.Click += cmdUpdateSpotFilter_Click;
			dlgSaveFile.FileOk += dlgSaveFile_FileOk;
			cboSilentUpdate.SelectedIndexChanged += cboSilentUpdate_SelectedIndexChanged;
			chkLogSilentToFile.CheckedChanged += chkLogSilentToFile_CheckedChanged;
			cmdMainAppUpdate.Click += cmdMainAppUpdate_Click;
			rtfDXC.LinkClicked += rtfDXC_LinkClicked;
			cmdDxccUpdate.Click += cmdDxccUpdate_Click;
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
