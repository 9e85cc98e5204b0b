/*
 * Runs a user-chosen script or program on a schedule and shows what it writes to standard output.
 * A 900 ms WinForms timer calls frmScriptRunner_Tick. Each tick first calls StartStopTimer to pick
 * up changes from the controls, then counts up toward the chosen number of seconds or, when
 * txtTime holds a valid time, counts down to that UTC time of day. When a run is due,
 * RUN_SCRIPT_THREAD starts on a background thread, captures the process output and raises
 * publish_data.SCRIPT_DATA, which data_pull_SCRIPT_DATA writes into TxtOutput on the UI thread.
 * Settings are read from ScriptRunner.dat on load and written back on close.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using System.IO;
using System.Diagnostics;
using System.Threading;
using System.ComponentModel;

namespace Live_MUF
{
    public class frmScriptRunner : Form
    {
        #region "Variables"

            #region "Boolean"
            /// <summary>
            /// True while the runner is enabled, has a path and has an interval above zero;
            /// StartStopTimer recomputes it on every tick.
            /// </summary>
            private bool blnRunTimer;
            /// <summary>
            /// True only for the tick on which a run is due; StartStopTimer clears it at the start
            /// of every tick.
            /// </summary>
            private bool blnRunTime;
            #endregion "Boolean"

            #region "Integer"
            /// <summary>
            /// Interval between runs in seconds, taken from cboSeconds.
            /// </summary>
            private double iTimeLen;
            /// <summary>
            /// Seconds counted since the last run or reset, advanced by 0.9 per tick to match the
            /// timer's 900 ms interval.
            /// </summary>
            private double iCounter;
            /// <summary>
            /// Number of due runs skipped because the previous run's thread was still alive;
            /// RUN_SCRIPT_THREAD resets it, and at 3 the running script is killed.
            /// </summary>
            private Int16 iTHrCnt;
            #endregion "Integer"

            #region "Object"

                private ERROR_THINGS clsERR = new ERROR_THINGS();
                private FORM_THINGS clsFORM_THINGS = new FORM_THINGS();
                private Filters_And_Prop clsFilters_And_Prop = new Filters_And_Prop();
                private clsLiveMufCalcs clsMUF_CALCS = new clsLiveMufCalcs();
                private FILE_THINGS clsFILE_THINGS = new FILE_THINGS();
                private ADO_SQL_STRING clsADO_SQL_STRING = new ADO_SQL_STRING();
                private Thread thrScriptData;
                /// <summary>
                /// Set by the worker thread once the process starts, so that the tick handler can
                /// kill it from the UI thread.
                /// </summary>
                private Process procScript;

            #endregion "Object"

            #region "Controls"
                private IContainer components;
                private Panel pnlMain;
                private System.Windows.Forms.Timer tmrScriptRunner;
                private TextBox TxtOutput;
                private OpenFileDialog dlgOpenFile;
                private TextBox txt_script_path;
                private ComboBox cboSeconds;
                private CheckBox chkEnabled;
                private Label lblCountDown;
                private Label label2;
                private TextBox txtTime;
            #endregion "Controls"

            #region "String"
                /// <summary>
                /// Path used by the worker thread; StartStopTimer copies it from txt_script_path so
                /// that a changed path restarts the count.
                /// </summary>
                private string sScript = "";
                /// <summary>
                /// UTC second, formatted as text, of the last run in time-override mode, so that
                /// two ticks inside the same second start only one run.
                /// </summary>
                private string sLastRunSecond = "";
            #endregion "String"

            #region "Array"
            #endregion "Array"

            #region "Constants"
            #endregion "Constants"

            #region "Dates"
            #endregion "Dates"

            #region "Structures"
            #endregion "Structures"

        #endregion "Variables"

        #region "Form"

        public frmScriptRunner()
        {
            // These handlers are attached here, before InitializeComponent; the designer code
            // wires only the timer, the path button and the dialog.
            this.Load += new EventHandler(frmScriptRunner_Load);
            this.FormClosing += new FormClosingEventHandler(frmScriptRunner_FormClosing);
            this.Activated += new EventHandler(frmScriptRunner_Activated);
            InitializeComponent();
        }

        private void frmScriptRunner_Activated(object sender, EventArgs e)
        {
            try
            {
                clsFORM_THINGS.FOCUS_TABBED_FORM(this.Handle.ToString());
            }
            catch { }
        }

        private void frmScriptRunner_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // The timer is stopped first so that no tick can start a run while the settings
                // are saved and the form is closing.
                tmrScriptRunner.Enabled = false;
                SAVE_SETTINGS();
                clsFORM_THINGS.Form_position_On_Close(this, "", false);
                clsFORM_THINGS.REMOVE_TABBED_FORM(this.Handle.ToString());
                // Detaching from the static event keeps it from calling a closed form.
                publish_data.SCRIPT_DATA -= new publish_data.SCRIPT_DATAEventHandler(data_pull_SCRIPT_DATA);
            }
            catch { }
        }

        private void my_form_handlers() //add publish_data handles to the local form for data publishing using events
        {
            publish_data.SCRIPT_DATA += new publish_data.SCRIPT_DATAEventHandler(data_pull_SCRIPT_DATA);
        }

        private void frmScriptRunner_Load(object sender, EventArgs e)
        {
            try
            {
                my_form_handlers();

                try
                {
                    clsFORM_THINGS.Form_position_On_Open(this, "", false);
                    clsFORM_THINGS.ADD_TABBED_FORM(this.Handle.ToString(), "Scripts");
                    LOAD_SETTINGS();
                }
                catch { }
            }
            catch { }
        }

        private void frmScriptRunner_Tick(object sender, EventArgs e)
        {
            try
            {
                StartStopTimer();
                if (blnRunTimer)
                {
                    // In interval mode, a 60 s interval reaches iCounter >= 60 on the 67th tick
                    // (66 × 0.9 = 59.4, 67 × 0.9 = 60.3).
                    iCounter = iCounter + 0.9;
                    //using the time override
                    if (STRING_THINGS.IS_DATE(txtTime.Text))
                    {
                        // The counter is unused in override mode, so it is held at zero.
                        iCounter = 0;
                        DateTime utc_date = DateTime.UtcNow;
                        Int32 sec_len = 0;

                        string sNewTime = Convert.ToDateTime(txtTime.Text).ToString(@"HH:mm:ss");
                        // The target is today's UTC date, built by CREATE_SQL_FRIENDLY_DATE,
                        // joined with the override time normalised to HH:mm:ss.
                        DateTime next_time = Convert.ToDateTime(clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow, @"-", " ", ":", false) + " " + sNewTime);

                        //if the new time <0, its the next day, otherwise its today
                        if ((next_time - utc_date).TotalSeconds < 0)
                        {
                            // A target already past today moves to tomorrow: for an override of
                            // 06:30:00 at 07:00:00 UTC, the difference is -1800 s, so the
                            // countdown becomes 86400 - 1800 = 84600 s.
                            sec_len = Convert.ToInt32(Math.Ceiling((next_time.AddDays(1) - utc_date).TotalSeconds));
                        }
                        else
                        {
                            sec_len = Convert.ToInt32(Math.Ceiling((next_time - utc_date).TotalSeconds));
                        }
                         
                        lblCountDown.Text = sec_len.ToString();
                        // The run fires only when the current UTC second equals the target second
                        // as text, and only once for that second.
                        if (utc_date.ToString(@"yyyy-MM-dd HH:mm:ss") == next_time.ToString(@"yyyy-MM-dd HH:mm:ss") && sLastRunSecond != utc_date.ToString(@"yyyy-MM-dd HH:mm:ss"))
                        {
                            sLastRunSecond = utc_date.ToString(@"yyyy-MM-dd HH:mm:ss");
                            blnRunTime = true;
                        }
                    }
                    else
                    {
                        // The countdown rounds up: with 60 seconds chosen and iCounter at 5.4, it
                        // shows ceil(54.6) = 55.
                        lblCountDown.Text = Convert.ToString(Math.Ceiling(Convert.ToDouble(cboSeconds.Text) - iCounter));
                        if (iCounter >= iTimeLen)
                        {
                            blnRunTime = true;
                        }
                    }
                }
                if (blnRunTime)
                {
                    // The count restarts from the moment a run is due, whether or not a new thread
                    // actually starts.
                    iCounter = 0;
                    TxtOutput.Text = "";

                    // The thread is null only before the first run.
                    if (thrScriptData != null)
                    {

                        if (!thrScriptData.IsAlive)
                        {
                            thrScriptData = new Thread(RUN_SCRIPT_THREAD);
                            thrScriptData.Priority = APP_THINGS.GetPriority("APP", ThreadPriority.Normal, true);
                            thrScriptData.IsBackground = true;
                            thrScriptData.Start();
                        }
                        else
                        {
                            // The message shows the skips left before the kill: after the first
                            // skip it reads 2, after the second 1.
                            iTHrCnt = Convert.ToInt16(iTHrCnt + 1);
                            TxtOutput.Text = TxtOutput.Text + DateTime.UtcNow.ToString() + ": Ignored another " + Convert.ToString(3 - iTHrCnt) + " time(s), script still running!";
                            if (iTHrCnt == 3)
                            {
                                try
                                {
                                    // The script process is ended first, since Thread.Abort ends
                                    // only the managed thread.
                                    try
                                    {
                                        if (procScript != null && !procScript.HasExited)
                                        {
                                            procScript.Kill();
                                        }
                                    }
                                    catch { }
                                    // A new thread is started after the kill and abort attempt,
                                    // whether or not these steps succeeded.
                                    thrScriptData.Abort();
                                    clsERR.ERR_HND("frmScriptRunner.Abort SCRIPT(Script still running after 3 loops)");
                                }
                                catch (Exception ex)
                                {
                                    clsERR.ERR_HND("frmScriptRunner.Abort SCRIPT(" + ex.ToString() + ")");
                                }

                                thrScriptData = new Thread(RUN_SCRIPT_THREAD);
                                thrScriptData.Priority = APP_THINGS.GetPriority("APP", ThreadPriority.Normal, true);
                                thrScriptData.IsBackground = true;
                                thrScriptData.Start();
                            }
                        }
                    }
                    else
                    {
                        thrScriptData = new Thread(RUN_SCRIPT_THREAD);
                        thrScriptData.Priority = APP_THINGS.GetPriority("APP", ThreadPriority.Normal, true);
                        thrScriptData.IsBackground = true;
                        thrScriptData.Start();
                    }
                }
            }
            catch { }
        }

        #region "Threading"

        private void RUN_SCRIPT_THREAD()
        {
            try
            {
                // Each run that starts clears the skip count.
                iTHrCnt = 0;

                // A missing file means no process and no published output, and the tick handler
                // still sees the thread end normally.
                if (File.Exists(sScript))
                {

                    string filename = sScript;
                    string output = "Started at " + DateTime.UtcNow.ToString() + ". Script: " + sScript + STRING_THINGS.GetVb_CrLf;

                    // Redirecting standard output requires UseShellExecute to be false. The
                    // working directory is the script's own folder.
                    using (Process proc = Process.Start(new ProcessStartInfo
                    {
                        WorkingDirectory = clsFILE_THINGS.GET_FILE_PATH(sScript),
                        FileName = filename,
                        Arguments = "",
                        UseShellExecute = false,
                        RedirectStandardOutput = true,
                        CreateNoWindow = true
                    }))
                    {
                        // This lets the tick handler kill the process if it overruns three due
                        // times.
                        procScript = proc;
                        // ReadToEnd blocks until the process closes its output. Reading before
                        // WaitForExit keeps a full output pipe from stalling both sides. Standard
                        // error is not captured.
                        string text = proc.StandardOutput.ReadToEnd();
                        output = output + text + STRING_THINGS.GetVb_CrLf;
                        proc.WaitForExit();
                    }
                    output = output + "Finished script at " + DateTime.UtcNow.ToString();

                    // The event is raised on this worker thread; data_pull_SCRIPT_DATA marshals it
                    // to the UI.
                    publish_data.Raise_SCRIPT_DATA(output);
                }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("frmScriptRunner.RUN SCRIPT(" + ex.ToString() + ")");
            }

        }

        private void data_pull_SCRIPT_DATA(string data) //main event handler for all publish_data.Raise_SCRIPT_DATA
        {
            try
            {
                // Invoke runs the text box update on the UI thread; errors, such as those from a
                // form that is closing, are dropped.
                this.Invoke(
                    new FORM_THINGS.enableupdate_textbox(clsFORM_THINGS.update_textbox),
                    new object[] { this.TxtOutput, data });
            }
            catch { }
        }

        #endregion


        #region "other subs"

        private void StartStopTimer()
        {
            try
            {
                // Both flags are cleared on every tick, so turning the runner off stops the count
                // on the next tick. A due run is then set again later in the same tick.
                blnRunTimer = false;
                blnRunTime = false;
                // A script runs only when the interval is above zero, the path is not empty and
                // Enabled is checked; otherwise the counter stays at zero, so re-enabling starts a
                // full interval.
                if ((iTimeLen > 0) && (txt_script_path.Text.Length > 0) && chkEnabled.Checked)
                {
                    // Non-integer text in cboSeconds makes Convert.ToInt32 throw; the catch leaves
                    // blnRunTimer false, so nothing counts until the text is fixed. A changed
                    // interval restarts the count.
                    if ((Convert.ToInt32(cboSeconds.Text) > 0) && (Convert.ToInt32(cboSeconds.Text) != iTimeLen))
                    {
                        iTimeLen = Convert.ToDouble(cboSeconds.Text);
                        iCounter = 0;
                    }

                    if (sScript != txt_script_path.Text)
                    {
                        sScript = txt_script_path.Text;
                        iCounter = 0;
                    }
                    blnRunTimer = true;
                }
                else
                {
                    iCounter = 0;
                }
            }
            catch { }
        }

        private void LOAD_SETTINGS()
        {
            try
            {
                string filepath = FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "ScriptRunner.dat";
                // Defaults apply when the file is missing or a line is blank: disabled, 60
                // seconds.
                chkEnabled.Checked = false;
                iTimeLen = 60;
                cboSeconds.Text = "60";

                if (File.Exists(filepath))
                {
                    string[] readText = null;
                    readText = File.ReadAllLines(filepath);

                    // The line order is enabled flag, seconds, script path and override time, the
                    // same order SAVE_SETTINGS writes. A value that fails to convert throws, which
                    // skips the lines after it and the StartStopTimer call below.
                    for (int indexx = 0; indexx <= readText.GetUpperBound(0); indexx++)
                    {
                        if (readText[indexx].Length > 0)
                        {
                            if (indexx == 0)
                            {
                                chkEnabled.Checked = Convert.ToBoolean(readText[indexx]);
                            }
                            else
                            if (indexx == 1)
                            {
                                iTimeLen = Convert.ToInt32(readText[indexx]);
                                cboSeconds.Text = Convert.ToString(readText[indexx]);
                            }
                            else
                            if (indexx == 2)
                            {
                                txt_script_path.Text = Convert.ToString(readText[indexx]);
                                sScript = txt_script_path.Text;
                            }
                            else
                            if (indexx == 3)
                            {
                                txtTime.Text = Convert.ToString(readText[indexx]);
                            }
                        }
                    }
                }
                // This applies the loaded settings at once, rather than waiting for the first
                // tick.
                StartStopTimer();
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("frmScriptRunner.LOAD_SETTINGS(" + ex.ToString() + ")");
            }
        }

        private void SAVE_SETTINGS()
        {
            try
            {
                string filepath = FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "ScriptRunner.dat";
                // Each value ends with CRLF, so the file has four lines in the order LOAD_SETTINGS
                // expects.
                clsFILE_THINGS.WRITE_TEXT_FILE(filepath, chkEnabled.Checked.ToString() + STRING_THINGS.GetVb_CrLf + cboSeconds.Text + STRING_THINGS.GetVb_CrLf + txt_script_path.Text + STRING_THINGS.GetVb_CrLf + txtTime.Text + STRING_THINGS.GetVb_CrLf, false);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("frmScriptRunner.SAVE_SETTINGS(" + ex.ToString() + ")");
            }
        }
        #endregion
        
        #region "Controls"
        private void cmdScriptPath_Click(object sender, EventArgs e)
        {
            try
            {
                FILE_THINGS clsfiles = new FILE_THINGS();
                // The dialog opens in the current script's folder, or in the base folder when the
                // path gives none.
                string file_path = clsfiles.GET_FILE_PATH(txt_script_path.Text) ;
                if (file_path.Length > 0)
                {
                    dlgOpenFile.InitialDirectory = file_path;
                }
                else
                {
                    dlgOpenFile.InitialDirectory = FILE_THINGS.clsFILE_PATHS.strBaseMufPath;
                }

                dlgOpenFile.ShowDialog();
            }
            catch { }
        }

        private void dlgOpenFile_FileOk(object sender, CancelEventArgs e)
        {
            // FileOk fires only when a file is confirmed, so cancelling keeps the old path.
            txt_script_path.Text = dlgOpenFile.FileName;
        }

        #endregion


        #endregion "Form"

        #region "Designer"

        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            // The finally block runs the base Dispose even if disposing the components throws.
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
        /// The timer is created enabled with a 900 ms interval, the value the tick handler's 0.9
        /// second step assumes. txtTime allows 8 characters, the length of HH:mm:ss.
        /// </summary>
        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.components = new Container();
            Panel pnlBottom;
            Label label1;
            Panel pnlBotIn1;
            Button cmdScriptPath;
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmScriptRunner));
            this.label2 = new Label();
            this.txtTime = new TextBox();
            this.cboSeconds = new ComboBox();
            this.chkEnabled = new CheckBox();
            this.lblCountDown = new Label();
            this.txt_script_path = new TextBox();
            this.tmrScriptRunner = new System.Windows.Forms.Timer(this.components);
            this.pnlMain = new Panel();
            this.TxtOutput = new TextBox();
            this.dlgOpenFile = new OpenFileDialog();
            pnlBottom = new Panel();
            label1 = new Label();
            pnlBotIn1 = new Panel();
            cmdScriptPath = new Button();
            pnlBottom.SuspendLayout();
            pnlBotIn1.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            pnlBottom.Controls.Add(this.label2);
            pnlBottom.Controls.Add(this.txtTime);
            pnlBottom.Controls.Add(this.cboSeconds);
            pnlBottom.Controls.Add(this.chkEnabled);
            pnlBottom.Controls.Add(label1);
            pnlBottom.Controls.Add(this.lblCountDown);
            pnlBottom.Controls.Add(pnlBotIn1);
            pnlBottom.Dock = DockStyle.Bottom;
            pnlBottom.Location = new Point(0, 203);
            pnlBottom.Name = "pnlBottom";
            pnlBottom.Size = new Size(375, 68);
            pnlBottom.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(96, 49);
            this.label2.Name = "label2";
            this.label2.Size = new Size(71, 13);
            this.label2.TabIndex = 20;
            this.label2.Text = "Time override";
            // 
            // txtTime
            // 
            this.txtTime.Location = new Point(184, 45);
            this.txtTime.MaxLength = 8;
            this.txtTime.Name = "txtTime";
            this.txtTime.Size = new Size(56, 20);
            this.txtTime.TabIndex = 19;
            this.txtTime.Text = "time here";
            this.txtTime.TextAlign = HorizontalAlignment.Center;
            // 
            // cboSeconds
            // 
            this.cboSeconds.FormattingEnabled = true;
            this.cboSeconds.Items.AddRange(new object[] {
            "5",
            "10",
            "15",
            "20",
            "25",
            "30",
            "35",
            "40",
            "45",
            "50",
            "55",
            "60",
            "120",
            "180",
            "240",
            "300",
            "400",
            "500",
            "600",
            "700",
            "800",
            "900",
            "1800",
            "3600",
            "7200",
            "14400",
            "43200",
            "86400"});
            this.cboSeconds.Location = new Point(95, 24);
            this.cboSeconds.Name = "cboSeconds";
            this.cboSeconds.Size = new Size(83, 21);
            this.cboSeconds.TabIndex = 18;
            // 
            // chkEnabled
            // 
            this.chkEnabled.AutoSize = true;
            this.chkEnabled.Location = new Point(184, 25);
            this.chkEnabled.Name = "chkEnabled";
            this.chkEnabled.Padding = new Padding(0, 0, 10, 0);
            this.chkEnabled.RightToLeft = RightToLeft.Yes;
            this.chkEnabled.Size = new Size(81, 17);
            this.chkEnabled.TabIndex = 17;
            this.chkEnabled.Text = "?Enabled";
            this.chkEnabled.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            label1.Dock = DockStyle.Left;
            label1.Location = new Point(0, 20);
            label1.Name = "label1";
            label1.Padding = new Padding(5, 0, 5, 0);
            label1.Size = new Size(89, 48);
            label1.TabIndex = 15;
            label1.Text = "Seconds between runs";
            label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblCountDown
            // 
            this.lblCountDown.BorderStyle = BorderStyle.FixedSingle;
            this.lblCountDown.Dock = DockStyle.Right;
            this.lblCountDown.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblCountDown.Location = new Point(296, 20);
            this.lblCountDown.Name = "lblCountDown";
            this.lblCountDown.Size = new Size(79, 48);
            this.lblCountDown.TabIndex = 16;
            this.lblCountDown.Text = "000000";
            this.lblCountDown.TextAlign = ContentAlignment.MiddleRight;
            // 
            // pnlBotIn1
            // 
            pnlBotIn1.Controls.Add(this.txt_script_path);
            pnlBotIn1.Controls.Add(cmdScriptPath);
            pnlBotIn1.Dock = DockStyle.Top;
            pnlBotIn1.Location = new Point(0, 0);
            pnlBotIn1.Name = "pnlBotIn1";
            pnlBotIn1.Size = new Size(375, 20);
            pnlBotIn1.TabIndex = 9;
            // 
            // txt_script_path
            // 
            this.txt_script_path.Dock = DockStyle.Fill;
            this.txt_script_path.Location = new Point(45, 0);
            this.txt_script_path.Name = "txt_script_path";
            this.txt_script_path.Size = new Size(330, 20);
            this.txt_script_path.TabIndex = 5;
            // 
            // cmdScriptPath
            // 
            cmdScriptPath.Dock = DockStyle.Left;
            cmdScriptPath.Location = new Point(0, 0);
            cmdScriptPath.Name = "cmdScriptPath";
            cmdScriptPath.Size = new Size(45, 20);
            cmdScriptPath.TabIndex = 3;
            cmdScriptPath.Text = "...";
            cmdScriptPath.UseVisualStyleBackColor = true;
            cmdScriptPath.Click += new EventHandler(this.cmdScriptPath_Click);
            // 
            // tmrScriptRunner
            // 
            this.tmrScriptRunner.Enabled = true;
            this.tmrScriptRunner.Interval = 900;
            this.tmrScriptRunner.Tick += new EventHandler(this.frmScriptRunner_Tick);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.TxtOutput);
            this.pnlMain.Dock = DockStyle.Fill;
            this.pnlMain.Location = new Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new Size(375, 203);
            this.pnlMain.TabIndex = 2;
            // 
            // TxtOutput
            // 
            this.TxtOutput.Dock = DockStyle.Fill;
            this.TxtOutput.Location = new Point(0, 0);
            this.TxtOutput.MaxLength = 0;
            this.TxtOutput.Multiline = true;
            this.TxtOutput.Name = "TxtOutput";
            this.TxtOutput.ScrollBars = ScrollBars.Vertical;
            this.TxtOutput.Size = new Size(375, 203);
            this.TxtOutput.TabIndex = 0;
            // 
            // dlgOpenFile
            // 
            this.dlgOpenFile.FileName = "openFileDialog1";
            this.dlgOpenFile.FileOk += new CancelEventHandler(this.dlgOpenFile_FileOk);
            // 
            // frmScriptRunner
            // 
            this.AutoScaleBaseSize = new Size(5, 13);
            this.AutoScroll = true;
            this.ClientSize = new Size(375, 271);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(pnlBottom);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmScriptRunner";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Script Runner";
            pnlBottom.ResumeLayout(false);
            pnlBottom.PerformLayout();
            pnlBotIn1.ResumeLayout(false);
            pnlBotIn1.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion "Designer"

    }
}
