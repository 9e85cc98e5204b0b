/*
 * Imports DX spider spot files from a chosen folder and shows the run's progress. On load the form
 * subscribes to the shared publish_data events, restores the saved folder and fills the
 * dupe-window list. The Import button copies the settings into fields and starts a background
 * thread that hands them to a DX_SPIDER_FILES reader. Progress, SQL and end-of-run text come back
 * through the events, are held in fields, and are written to the labels on the form's thread
 * through Invoke. Closing the form saves the folder and unsubscribes the handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;
using System.Threading;


namespace Live_MUF
{
	public class frmSpider: System.Windows.Forms.Form
	{

		private System.Windows.Forms.Button cmdImport;

		private System.Windows.Forms.Button cmdSelectPath;

		private System.Windows.Forms.FolderBrowserDialog dlgFindFolder;
		
		private System.Windows.Forms.ComboBox cboDupes;
		
		private System.Windows.Forms.Label txtSpiderPath;
		private FORM_THINGS clsFORM_THINGS = new FORM_THINGS();
		private System.Windows.Forms.CheckBox chkCustomFile;
		private System.Windows.Forms.Label lblSQL;
		/// <summary>
		/// UTC stamps set when a run starts and ends; their difference is the divisor of the
		/// spots-per-second figure.
		/// </summary>
		private DateTime dtStart;
		private DateTime dtFinish;
		private System.Windows.Forms.Label lblLastProc;
		private System.Windows.Forms.Label lblStart;
		private System.Windows.Forms.Button cmdExit;
		private System.Windows.Forms.Label lblTimeTaken;
		/// <summary>
		/// A new worker thread is created for each Import click and runs START_SPIDER_THREAD.
		/// </summary>
		private Thread thrSpiderCrawler_Update;
		private string strUpdateTxt = "";//text sent with the SPIDER_INFO event
		private System.Windows.Forms.Label lblIncoming;
		/// <summary>
		/// Dupe window in minutes passed to the reader; it stays 2 until an Import click parses a
		/// number from cboDupes.
		/// </summary>
		private int iDupe = 2;
		private string sSpidPath = "";
		/// <summary>
		/// Holds the text from the latest SQL_DATA or READY_FOR_MORE event so that RESET_ITEMS can
		/// read it after the Invoke.
		/// </summary>
		private string sSpidData = "";
		private bool bChk = false;
		private System.Windows.Forms.Label lblFinish;
		/// <summary>
		/// One instance serves every run, so the pause flag set by the buttons is on the same
		/// object whose reader the worker thread runs.
		/// </summary>
		DX_SPIDER_FILES spider = new DX_SPIDER_FILES();

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		public frmSpider()
		{
			this.Load += new System.EventHandler(this.frmSpider_Load);
			this.Activated += new System.EventHandler(this.frmSpider_Activated);
			this.FormClosing += new FormClosingEventHandler(this.frmSpider_FormClosing);
			InitializeComponent();
		}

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

		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.Label Label1 = null;
			System.Windows.Forms.Label Label2 = null;
			System.Windows.Forms.Label Label3 = null;
			System.Windows.Forms.Label Label6 = null;
			System.Windows.Forms.Label Label5 = null;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSpider));
			this.cmdImport = new System.Windows.Forms.Button();
			this.cboDupes = new System.Windows.Forms.ComboBox();
			this.cmdSelectPath = new System.Windows.Forms.Button();
			this.txtSpiderPath = new System.Windows.Forms.Label();
			this.chkCustomFile = new System.Windows.Forms.CheckBox();
			this.lblSQL = new System.Windows.Forms.Label();
			this.dlgFindFolder = new System.Windows.Forms.FolderBrowserDialog();
			this.cmdExit = new System.Windows.Forms.Button();
			this.lblLastProc = new System.Windows.Forms.Label();
			this.lblStart = new System.Windows.Forms.Label();
			this.lblFinish = new System.Windows.Forms.Label();
			this.lblTimeTaken = new System.Windows.Forms.Label();
			this.lblIncoming = new System.Windows.Forms.Label();
			Label1 = new System.Windows.Forms.Label();
			Label2 = new System.Windows.Forms.Label();
			Label3 = new System.Windows.Forms.Label();
			Label6 = new System.Windows.Forms.Label();
			System.Windows.Forms.ToolTip toolTip = new System.Windows.Forms.ToolTip(this.components);
			Label5 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// Label1
			// 
			Label1.Location = new System.Drawing.Point(8, 8);
			Label1.Name = "Label1";
			Label1.Size = new System.Drawing.Size(296, 24);
			Label1.TabIndex = 0;
			Label1.Text = "Path to dx spider dat files:";
			toolTip.SetToolTip(Label1, "The path to the folder that contains the .dat dx spider cluster files.");
			// 
			// Label2
			// 
			Label2.Location = new System.Drawing.Point(24, 85);
			Label2.Name = "Label2";
			Label2.Size = new System.Drawing.Size(208, 23);
			Label2.TabIndex = 3;
			Label2.Text = "Dupe check (+/- minutes selected here)";
			toolTip.SetToolTip(Label2, "You can set dupe checking to save getting repeated spots, the greater the value (in minutes) the less chance of dupes but the longer it takes to process.");
			// 
			// Label3
			// 
			Label3.Location = new System.Drawing.Point(352, 210);
			Label3.Name = "Label3";
			Label3.Size = new System.Drawing.Size(56, 19);
			Label3.TabIndex = 10;
			Label3.Text = "Start:";
			Label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// Label6
			// 
			Label6.Location = new System.Drawing.Point(352, 253);
			Label6.Name = "Label6";
			Label6.Size = new System.Drawing.Size(56, 19);
			Label6.TabIndex = 12;
			Label6.Text = "Finish:";
			Label6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// cmdImport
			// 
			this.cmdImport.Location = new System.Drawing.Point(341, 396);
			this.cmdImport.Name = "cmdImport";
			this.cmdImport.Size = new System.Drawing.Size(75, 23);
			this.cmdImport.TabIndex = 6;
			this.cmdImport.Text = "Import";
			toolTip.SetToolTip(this.cmdImport, "Process spot files based on the settings above");
			// 
			// cboDupes
			// 
			this.cboDupes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDupes.Location = new System.Drawing.Point(80, 100);
			this.cboDupes.Name = "cboDupes";
			this.cboDupes.Size = new System.Drawing.Size(80, 21);
			this.cboDupes.TabIndex = 4;
			toolTip.SetToolTip(this.cboDupes, "You can set dupe checking to save getting repeated spots, the greater the value (in minutes) the less chance of dupes but the longer it takes to process.");
			// 
			// cmdSelectPath
			// 
			this.cmdSelectPath.Location = new System.Drawing.Point(272, 40);
			this.cmdSelectPath.Name = "cmdSelectPath";
			this.cmdSelectPath.Size = new System.Drawing.Size(144, 24);
			this.cmdSelectPath.TabIndex = 2;
			this.cmdSelectPath.Text = "... Select dat files folder";
			toolTip.SetToolTip(this.cmdSelectPath, "The path to the folder that contains the .dat dx spider cluster files.");
			// 
			// txtSpiderPath
			// 
			this.txtSpiderPath.ForeColor = System.Drawing.Color.Navy;
			this.txtSpiderPath.Location = new System.Drawing.Point(8, 32);
			this.txtSpiderPath.Name = "txtSpiderPath";
			this.txtSpiderPath.Size = new System.Drawing.Size(264, 48);
			this.txtSpiderPath.TabIndex = 7;
			toolTip.SetToolTip(this.txtSpiderPath, "The path to the folder that contains the .dat dx spider cluster files.");
			// 
			// chkCustomFile
			// 
			this.chkCustomFile.Location = new System.Drawing.Point(264, 100);
			this.chkCustomFile.Name = "chkCustomFile";
			this.chkCustomFile.Size = new System.Drawing.Size(128, 16);
			this.chkCustomFile.TabIndex = 5;
			this.chkCustomFile.Text = "custom spot file";
			toolTip.SetToolTip(this.chkCustomFile, "With  this checked the files will need to be in a special format, please read the manual");
			// 
			// lblSQL
			// 
			this.lblSQL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblSQL.Location = new System.Drawing.Point(8, 187);
			this.lblSQL.Name = "lblSQL";
			this.lblSQL.Size = new System.Drawing.Size(320, 272);
			this.lblSQL.TabIndex = 8;
			this.lblSQL.Text = "Incoming sql for data being processed....";
			toolTip.SetToolTip(this.lblSQL, "This will show you the sql being executed by the application. The faster the database the quicker thie import process will complete");
			// 
			// Label5
			// 
			Label5.Location = new System.Drawing.Point(352, 299);
			Label5.Name = "Label5";
			Label5.Size = new System.Drawing.Size(56, 28);
			Label5.TabIndex = 15;
			Label5.Text = "Spots per second:";
			Label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// cmdExit
			// 
			this.cmdExit.Location = new System.Drawing.Point(341, 436);
			this.cmdExit.Name = "cmdExit";
			this.cmdExit.Size = new System.Drawing.Size(75, 23);
			this.cmdExit.TabIndex = 7;
			this.cmdExit.Text = "E&xit";
			// 
			// lblLastProc
			// 
			this.lblLastProc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblLastProc.Location = new System.Drawing.Point(8, 146);
			this.lblLastProc.Name = "lblLastProc";
			this.lblLastProc.Size = new System.Drawing.Size(408, 40);
			this.lblLastProc.TabIndex = 9;
			this.lblLastProc.Text = "The final processed spot from an import run goes in here for checking against the sql below (They will be the same unless a dupe)";
			// 
			// lblStart
			// 
			this.lblStart.Location = new System.Drawing.Point(352, 230);
			this.lblStart.Name = "lblStart";
			this.lblStart.Size = new System.Drawing.Size(64, 18);
			this.lblStart.TabIndex = 11;
			this.lblStart.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblFinish
			// 
			this.lblFinish.Location = new System.Drawing.Point(352, 273);
			this.lblFinish.Name = "lblFinish";
			this.lblFinish.Size = new System.Drawing.Size(64, 16);
			this.lblFinish.TabIndex = 13;
			this.lblFinish.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblTimeTaken
			// 
			this.lblTimeTaken.Location = new System.Drawing.Point(355, 327);
			this.lblTimeTaken.Name = "lblTimeTaken";
			this.lblTimeTaken.Size = new System.Drawing.Size(61, 20);
			this.lblTimeTaken.TabIndex = 14;
			this.lblTimeTaken.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblIncoming
			// 
			this.lblIncoming.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblIncoming.Location = new System.Drawing.Point(8, 124);
			this.lblIncoming.Name = "lblIncoming";
			this.lblIncoming.Size = new System.Drawing.Size(408, 20);
			this.lblIncoming.TabIndex = 16;
			this.lblIncoming.Text = "info on current import";
			// 
			// frmSpider
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(426, 465);
			this.Controls.Add(this.lblIncoming);
			this.Controls.Add(Label5);
			this.Controls.Add(this.lblTimeTaken);
			this.Controls.Add(this.lblFinish);
			this.Controls.Add(Label6);
			this.Controls.Add(this.lblStart);
			this.Controls.Add(Label3);
			this.Controls.Add(this.lblLastProc);
			this.Controls.Add(this.chkCustomFile);
			this.Controls.Add(this.txtSpiderPath);
			this.Controls.Add(this.cmdSelectPath);
			this.Controls.Add(this.cmdExit);
			this.Controls.Add(this.cboDupes);
			this.Controls.Add(this.cmdImport);
			this.Controls.Add(Label2);
			this.Controls.Add(Label1);
			this.Controls.Add(this.lblSQL);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmSpider";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "DXspider spots importer ";
			this.cmdSelectPath.Click += new System.EventHandler(this.cmdSelectPath_Click);
			this.cmdImport.Click += new System.EventHandler(this.cmdImport_Click);
			this.cmdExit.Click += new System.EventHandler(this.cmdExit_Click);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

        /// <summary>
        /// Saves the folder and window position, drops the tab, and unsubscribes all three handlers
        /// so the shared events stop calling into a closed form; any failure is ignored so closing
        /// still goes ahead.
        /// </summary>
        private void frmSpider_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                save_spider_path();
                clsFORM_THINGS.Form_position_On_Close(this, "", false);
                clsFORM_THINGS.REMOVE_TABBED_FORM(this.Handle.ToString());
                // Removing a new delegate works because delegates compare equal by target and
                // method.
                publish_data.SPIDER_INFO -= new publish_data.SPIDER_INFOEventHandler(DX_SPIDER_FILES_SPIDER_INFO);
                publish_data.SPIDER_READY_FOR_MORE -= new publish_data.SPIDER_READY_FOR_MOREEventHandler(DX_SPIDER_FILES_READY_FOR_MORE);
                publish_data.SQL_DATA -= new publish_data.SQL_DATAEventHandler(data_pull_SQL_DATA);

            }
            catch { }
        }

        private void frmSpider_Activated(object sender, System.EventArgs e)
        {
            try
            {
                clsFORM_THINGS.FOCUS_TABBED_FORM(this.Handle.ToString());
            }
            catch { }
        }
        /// <summary>
        /// The three handlers are attached here on load and detached in frmSpider_FormClosing; the
        /// two lists must stay matched.
        /// </summary>
        private void my_form_handlers()
        {
            publish_data.SPIDER_INFO += new publish_data.SPIDER_INFOEventHandler(DX_SPIDER_FILES_SPIDER_INFO);
            publish_data.SPIDER_READY_FOR_MORE += new publish_data.SPIDER_READY_FOR_MOREEventHandler(DX_SPIDER_FILES_READY_FOR_MORE);
            publish_data.SQL_DATA += new publish_data.SQL_DATAEventHandler(data_pull_SQL_DATA);

        }

		private void frmSpider_Load(object sender, System.EventArgs e)
		{
			try
			{
                my_form_handlers();
                clsFORM_THINGS.ADD_TABBED_FORM(this.Handle.ToString(), "Spots Import");
                clsFORM_THINGS.Form_position_On_Open(this, "", false);
                
                
                // The dupe list holds the values 0 to 120, and the current choice comes from the
                // DXC connection's dupe_minutes setting.
                Load_spider_path(txtSpiderPath);
                int i=0;
                cboDupes.Items.Clear();
                for (i = 0; i <= 120; i++)
                {
                    cboDupes.Items.Add(i.ToString());
                }

                publish_data.PULL_SQL_DATA = true;
                socket_to_me.ALL_telnet_connect dxc = socket_to_me.GetName("DXC", socket_to_me.sAt1, true);
                cboDupes.Text = dxc.dupe_minutes.ToString();
			}
			catch{}
		}
		private void Load_spider_path(System.Windows.Forms.Label SpiderPath)
		{
			try
			{
                // Without the settings file, the base path is shown.
                if (System.IO.File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "frmspider_settings.dat"))
                {
                    System.IO.FileStream fs = System.IO.File.OpenRead(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "frmspider_settings.dat");
                    System.IO.StreamReader sr = new System.IO.StreamReader(fs, System.Text.Encoding.Default);
                    sr.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
                    // Every line is read in turn, so the last line of the file is the folder that
                    // is used; a failed read falls back to the base path.
                    while (sr.Peek() > -1)
                    {
                        try
                        {
                            SpiderPath.Text = Convert.ToString(sr.ReadLine().ToString());
                        }
                        catch
                        {
                            SpiderPath.Text = FILE_THINGS.clsFILE_PATHS.strBaseMufPath;
                        }
                    }
                    sr.Close(); sr = null;
                }
                else
                {
                    SpiderPath.Text = FILE_THINGS.clsFILE_PATHS.strBaseMufPath;
                }
			}
			catch(Exception ex)
			{
                ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
				clsERROR_THINGS.ERR_HND("frmspider_Load_spider_path(" + ex.ToString() +  ")");
				// The fallback is used only if nothing was loaded before the error.
				if(string.IsNullOrEmpty(SpiderPath.Text)) 
				{
					SpiderPath.Text = FILE_THINGS.clsFILE_PATHS.strBaseMufPath;
				}
			}

		}
		private void save_spider_path()
		{
			try
			{
                FILE_THINGS clsFILE_THINGS = new FILE_THINGS();
				// Whatever the path label shows is written to the settings file that
				// Load_spider_path reads next time.
				clsFILE_THINGS.WRITE_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "frmspider_settings.dat", txtSpiderPath.Text, false);

			}
			catch(Exception ex)
			{
                ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
				clsERROR_THINGS.ERR_HND("frmspider_save_spider_path(" + ex.ToString() +  ")");
			}
		}


		#region DX_SPIDER

		//inform user whats happening
		private void DX_SPIDER_FILES_SPIDER_INFO(string strData)
		{
			try
			{
				strUpdateTxt = strData;
				// Invoke runs Update_Label on the form's thread, which lets this handler be called
				// from the worker thread; strUpdateTxt must be set before the call.
				this.Invoke(new FORM_THINGS.enableupdate_LOAD_EMPTY_SUB(Update_Label));
			}
			catch(Exception ex)
			{
                ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
				clsERROR_THINGS.ERR_HND("frmspider_SPIDER_INFO" +  ex.ToString() + ")");
			}
		}
		private void Update_Label()
		{
            try
            {
                lblIncoming.Text = strUpdateTxt;
            }
            catch { }

		}
		#endregion

		#region Buttons
		private void cmdSelectPath_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				if(txtSpiderPath.Text.Length > 0)
				{
					// The dialog opens at the current folder, or at the base path when none is
					// set.
					dlgFindFolder.SelectedPath = txtSpiderPath.Text;
				}
				else
				{
					dlgFindFolder.SelectedPath = FILE_THINGS.clsFILE_PATHS.strBaseMufPath;
				}
				dlgFindFolder.ShowDialog();
				// Cancelling the dialog leaves SelectedPath at its starting value, so the label is
				// unchanged.
				txtSpiderPath.Text = dlgFindFolder.SelectedPath;
			}
			catch{}
		}

		private void cmdImport_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				// The button caption acts as the run state: Import starts a run, then it toggles
				// between Pause and Resume, and RESET_ITEMS sets it back to Import when the run
				// ends.
				if(cmdImport.Text == "Import")
				{
					lblIncoming.Text = "Please wait, processing folder...";
                    cmdImport.Text = "Pause";
					// Settings and Exit stay disabled until RESET_ITEMS re-enables them, so they
					// cannot change during a run.
					cmdExit.Enabled = false;
					cmdSelectPath.Enabled = false;
					chkCustomFile.Enabled = false;
					cboDupes.Enabled = false;
					//=== DX SPIDER ===
					publish_data.PULL_SQL_DATA = true;
					dtStart = DateTime.UtcNow;
					lblStart.Text = STRING_THINGS.DATE_TO_STR(DateTime.UtcNow, "HH:mm:ss");
					lblFinish.Text = "";
					lblTimeTaken.Text = "";
                    lblLastProc.Text = "The final processed spot from an import run goes in here for checking against the sql below (They should be the same...)";
					lblSQL.Text = "Incoming sql for data being processed....";
					// The dupe window, path and custom-file flag are copied into fields here, on
					// the UI thread, so that the worker thread never reads the controls. The dupe
					// list holds 0 to 120; if it has no value, the previous dupe window is kept.
					int iParsedDupe;
					if (int.TryParse(cboDupes.Text, out iParsedDupe))
					{
						iDupe = iParsedDupe;
					}
					sSpidPath = txtSpiderPath.Text;
					bChk = chkCustomFile.Checked;
					thrSpiderCrawler_Update = new Thread(new ThreadStart(START_SPIDER_THREAD));
					thrSpiderCrawler_Update.Priority = APP_THINGS.GetPriority("CALC", System.Threading.ThreadPriority.Normal, true);
					// A background thread does not keep the process alive, so the application can
					// exit while an import is still running.
					thrSpiderCrawler_Update.IsBackground = true; //this counts
					thrSpiderCrawler_Update.Start();
				}
                else if (cmdImport.Text == "Pause")
                {
                    cmdImport.Text = "Resume";
                    // Pausing only sets boolPauseResume on the shared spider instance; the thread
                    // itself is not suspended.
                    spider.boolPauseResume = true;
                }
                else if (cmdImport.Text == "Resume")
                {
                    cmdImport.Text = "Pause";
                    spider.boolPauseResume = false;
                }			
            }
			catch{}
		}

		#endregion

		#region SPIDER

		private void START_SPIDER_THREAD()
		{
			try
			{
				// Runs on the worker thread with the values copied on the UI thread; any exception
				// is swallowed, so the end-of-run reset depends on the reader raising
				// READY_FOR_MORE.
				spider.CREATE_RAW_SPIDER_SPOT_READER(iDupe, sSpidPath, bChk);
			}
			catch{}
		}

		#endregion

		private void cmdExit_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				// Load and Import set this flag to true; Exit clears it before closing.
				publish_data.PULL_SQL_DATA = false;//used by both update and spider routines
				Close();
			}
			catch{}
		}
		private void data_pull_SQL_DATA(string data)
		{
			try
			{
				//needed to trigger this event from the dxspider class to update the gui
				sSpidData = data;
				// Type 1 tells RESET_ITEMS to show the incoming SQL text.
				this.Invoke(new myRESET_ITEMS(RESET_ITEMS), new object[] {1});
			}
			catch{}
		}

		
		private void DX_SPIDER_FILES_READY_FOR_MORE(string strData)
		{
			try
			{
				sSpidData = strData;
				// Type 2 tells RESET_ITEMS that the run has finished and the form should be reset.
				this.Invoke(new myRESET_ITEMS(RESET_ITEMS), new object[] {2});
			}
			catch(Exception ex)
			{		
                ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
				clsERROR_THINGS.ERR_HND("frmspider_READY_FOR_MORE" +  ex.ToString() + ")");
			}
		}
		
		private delegate void myRESET_ITEMS(int myType);
		private void RESET_ITEMS(int myType)
		{
			try
			{
				if(myType == 1)// update sql info
				{
					lblSQL.Text = sSpidData;
				}
				else if(myType == 2)// spider spot read complete, reset things for another read
				{
					// Restores the Import caption and re-enables the controls that were disabled
					// when the run started.
					cmdImport.Text = "Import";
					cmdExit.Enabled = true;
					cmdSelectPath.Enabled = true;
					chkCustomFile.Enabled = true;
					cboDupes.Enabled = true;
					lblLastProc.Text = sSpidData.Trim();
					dtFinish = DateTime.UtcNow;
					lblFinish.Text = STRING_THINGS.DATE_TO_STR(DateTime.UtcNow, "HH:mm:ss");
					//get no of spots
					string sNO_OF_SPOTS = lblIncoming.Text;
					if(sNO_OF_SPOTS.IndexOf(" ") > -1)
					{
						sNO_OF_SPOTS = sNO_OF_SPOTS.Substring(0, sNO_OF_SPOTS.IndexOf(" ")).Trim();
					}
					//get no of dupes
					string sNO_OF_DUPES = lblIncoming.Text.ToUpper().Substring((lblIncoming.Text.ToUpper().IndexOf("NOW PROCESSING (") + "NOW Processing (".Length)).Trim();
					if(sNO_OF_DUPES.IndexOf(" ") > -1)
					{
						sNO_OF_DUPES = sNO_OF_DUPES.Substring(0, sNO_OF_DUPES.IndexOf(" ")).Trim();
					}

					//time taken
					try
					{

						// Spots per second is (spots + dupes) / elapsed seconds, rounded to one
						// decimal; for example 500 spots and 20 dupes over 40 s give 13.0. The
						// inner catch leaves the label blank if either count does not parse.
						lblTimeTaken.Text = Math.Round((NUMBER_THINGS.STR_TO_NUM(sNO_OF_SPOTS) + NUMBER_THINGS.STR_TO_NUM(sNO_OF_DUPES)) / (Convert.ToDateTime(dtFinish) - Convert.ToDateTime(dtStart)).TotalSeconds + 0.000001, 1).ToString();
					}
					catch{}
				}
			}
			catch(Exception ex)
			{
                ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
				clsERROR_THINGS.ERR_HND("frmspider_RESET_ITEMS" + ex.ToString() + ")");
			}

		}

	}
}
