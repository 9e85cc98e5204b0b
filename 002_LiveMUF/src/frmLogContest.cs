/*
 * A form shows a contest log file as editable monospaced text and lets the user open another file
 * or save the text to a file. The static LOG_EXPORTS.filepath and filename hold the current file:
 * Load reads it if it exists, the button handlers use it to choose each dialog's starting folder
 * and name, and the dialogs' FileOk handlers do the reading or writing and then update it. Load
 * and Activated register and focus the form in tabbed docking, and FormClosing saves its position
 * and removes the tab.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Live_MUF
{
    public class frmLogContest : Form
    {
        /// <summary>
        /// Holds designer-created components so Dispose can release them with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button cmd_exit;
        private System.Windows.Forms.Button cmdSave;
        private System.Windows.Forms.Button cmdOpen;
        /// <summary>
        /// Its Text is exactly what Save writes, so any edits made here end up in the saved file.
        /// </summary>
        private System.Windows.Forms.TextBox txtContestFile;
        private System.Windows.Forms.SaveFileDialog dlgSaveContest;
        private System.Windows.Forms.OpenFileDialog dlgOpenContest;

        STRING_THINGS clsSTRING_THINGS = new STRING_THINGS();
        FORM_THINGS clsFORM_THINGS = new FORM_THINGS();
        APP_THINGS clsAPP_THINGS = new APP_THINGS();
        ERROR_THINGS clsERR = new ERROR_THINGS();
        clsLiveMufCalcs clsMUF_CALCS = new clsLiveMufCalcs();
        cls_LogLookups clsLogLookups = new cls_LogLookups();

        public frmLogContest()
        {
            // These handlers are attached before InitializeComponent, but none of these events can
            // fire until the form is shown.
            Load += frmLogVhfCtest_Load;
            Activated += frmLogVhfCtest_Activated;
            FormClosing += frmLogVhfCtest_FormClosing;
            InitializeComponent();
        }

        /// <summary>
        /// base.Dispose sits in finally so the form is still disposed if disposing the components
        /// throws.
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

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.Panel Panel1 = null;
            System.Windows.Forms.Panel Panel3 = null;
            System.Windows.Forms.Panel Panel2 = null;
            System.ComponentModel.ComponentResourceManager resources
                = new System.ComponentModel.ComponentResourceManager(typeof(frmLogContest));
            this.cmdSave = new System.Windows.Forms.Button();
            this.cmdOpen = new System.Windows.Forms.Button();
            this.cmd_exit = new System.Windows.Forms.Button();
            this.txtContestFile = new System.Windows.Forms.TextBox();
            this.dlgSaveContest = new System.Windows.Forms.SaveFileDialog();
            this.dlgOpenContest = new System.Windows.Forms.OpenFileDialog();
            Panel1 = new System.Windows.Forms.Panel();
            Panel3 = new System.Windows.Forms.Panel();
            Panel2 = new System.Windows.Forms.Panel();
            Panel1.SuspendLayout();
            Panel3.SuspendLayout();
            Panel2.SuspendLayout();
            this.SuspendLayout();
            //
            // Panel1
            //
            Panel1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            Panel1.AutoScroll = true;
            Panel1.Controls.Add(this.cmdSave);
            Panel1.Controls.Add(this.cmdOpen);
            Panel1.Controls.Add(this.cmd_exit);
            Panel1.Location = new System.Drawing.Point(425, 8);
            Panel1.Name = "Panel1";
            Panel1.Size = new System.Drawing.Size(239, 27);
            Panel1.TabIndex = 7;
            //
            // cmdSave
            //
            this.cmdSave.Location = new System.Drawing.Point(81, 1);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(75, 23);
            this.cmdSave.TabIndex = 8;
            this.cmdSave.Text = "&Save";
            //
            // cmdOpen
            //
            this.cmdOpen.Location = new System.Drawing.Point(0, 1);
            this.cmdOpen.Name = "cmdOpen";
            this.cmdOpen.Size = new System.Drawing.Size(75, 23);
            this.cmdOpen.TabIndex = 7;
            this.cmdOpen.Text = "&Open";
            //
            // cmd_exit
            //
            this.cmd_exit.Location = new System.Drawing.Point(162, 1);
            this.cmd_exit.Name = "cmd_exit";
            this.cmd_exit.Size = new System.Drawing.Size(75, 23);
            this.cmd_exit.TabIndex = 6;
            this.cmd_exit.Text = "E&xit";
            //
            // Panel3
            //
            Panel3.Controls.Add(this.txtContestFile);
            Panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            Panel3.Location = new System.Drawing.Point(0, 0);
            Panel3.Name = "Panel3";
            Panel3.Size = new System.Drawing.Size(667, 411);
            Panel3.TabIndex = 9;
            //
            // txtContestFile
            //
            this.txtContestFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtContestFile.Font = new System.Drawing.Font("Courier New", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtContestFile.Location = new System.Drawing.Point(0, 0);
            this.txtContestFile.MaxLength = 1000000;
            this.txtContestFile.Multiline = true;
            this.txtContestFile.Name = "txtContestFile";
            this.txtContestFile.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtContestFile.Size = new System.Drawing.Size(667, 411);
            this.txtContestFile.TabIndex = 0;
            this.txtContestFile.WordWrap = false;
            //
            // Panel2
            //
            Panel2.AutoScroll = true;
            Panel2.Controls.Add(Panel1);
            Panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            Panel2.Location = new System.Drawing.Point(0, 411);
            Panel2.Name = "Panel2";
            Panel2.Size = new System.Drawing.Size(667, 38);
            Panel2.TabIndex = 8;
            //
            // dlgSaveContest
            //
            this.dlgSaveContest.DefaultExt = "edi";
            this.dlgSaveContest.Filter = "EDI files|*.edi|Log files|*.log|All files|*.*";
            this.dlgSaveContest.Title = "Save log to file";
            //
            // dlgOpenContest
            //
            this.dlgOpenContest.Filter = "EDI Files|*.edi";
            //
            // frmLogContest
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(667, 449);
            this.Controls.Add(Panel3);
            this.Controls.Add(Panel2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmLogContest";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Contest files";
            Panel1.ResumeLayout(false);
            Panel3.ResumeLayout(false);
            Panel3.PerformLayout();
            Panel2.ResumeLayout(false);
            this.cmd_exit.Click += new System.EventHandler(this.cmd_exit_Click);
            this.dlgSaveContest.FileOk += new System.ComponentModel.CancelEventHandler(this.dlgSaveContest_FileOk);
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            this.cmdOpen.Click += new System.EventHandler(this.cmdOpen_Click);
            this.dlgOpenContest.FileOk += new System.ComponentModel.CancelEventHandler(this.dlgOpenContest_FileOk);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The window handle string is the key shared by ADD_TABBED_FORM on load, FOCUS_TABBED_FORM
        /// on activation and REMOVE_TABBED_FORM here.
        /// </summary>
        private void frmLogVhfCtest_FormClosing(
        object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            try
            {
                // save the form position
                clsFORM_THINGS.Form_position_On_Close(this, "", false);

                // remove from tabbed docking
                clsFORM_THINGS.REMOVE_TABBED_FORM(this.Handle.ToString());
            }
            catch (Exception Ex)
            {
                clsERR.ERR_HND(
                    "frmLogVhfCtest_FormClosing" + "(" + Ex.ToString() + ")");
            }
        }

        private void frmLogVhfCtest_Activated(object sender, System.EventArgs e)
        {
            try
            {
                // focus tabbed form
                clsFORM_THINGS.FOCUS_TABBED_FORM(this.Handle.ToString());
            }
            catch (Exception Ex)
            {
                clsERR.ERR_HND(
                    "frmLogVhfCtest_Activated" + "(" + Ex.ToString() + ")");
            }
        }

        private void my_form_handlers()
        {
        }

        private void frmLogVhfCtest_Load(
            object sender, System.EventArgs e)
        {
            try
            {
                my_form_handlers();

                // add to tabbed docking
                clsFORM_THINGS.ADD_TABBED_FORM
                    (this.Handle.ToString(), "Contest files");

                // position the form
                clsFORM_THINGS.Form_position_On_Open(this, "", false);

                // show the last contest file
                if (File.Exists(LOG_EXPORTS.filepath + LOG_EXPORTS.filename))
                {
                    // Path and name are joined with no separator because the FileOk handlers keep
                    // the trailing separator on filepath: "C:\logs\" + "G1ABC.edi".
                    this.txtContestFile.Text
                    = File.ReadAllText
                    (LOG_EXPORTS.filepath + LOG_EXPORTS.filename);
                }
            }
            catch (Exception Ex)
            {
                clsERR.ERR_HND(
                    "frmLogContest_Load" + "(" + Ex.ToString() + ")");
            }
        }

        private void cmd_exit_Click
            (object sender, System.EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception Ex)
            {
                clsERR.ERR_HND(
                    "frmLogContest.cmd_exit_Click" + "(" + Ex.ToString() + ")");
            }
        }

        private void dlgSaveContest_FileOk(
            object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                LOG_EXPORTS clsLOG_EXPORTS = new LOG_EXPORTS();
                // The separator depends on the mono_linux flag, so a path using the other
                // separator is not split and ends up whole in filename.
                string strPathSep = USER_THINGS.GetUserDetail.mono_linux
                    ? "/" : "\\";

                // The file is written before filepath and filename change, so a failed write
                // leaves the remembered file as it was; the catch below reports that failure to
                // the user and keeps the dialog open.
                File.WriteAllText
                    (dlgSaveContest.FileName, this.txtContestFile.Text, System.Text.Encoding.GetEncoding(28591));

                // For "C:\logs\G1ABC.edi" the last '\' is at index 7, giving filepath "C:\logs\"
                // and filename "G1ABC.edi". With no separator found, LastIndexOf gives -1, so
                // filepath becomes empty and filename is the whole name.
                LOG_EXPORTS.filepath = dlgSaveContest.FileName.Substring(
                    0, dlgSaveContest.FileName.LastIndexOf(strPathSep) + 1);
                LOG_EXPORTS.filename = dlgSaveContest.FileName.Substring
                    (dlgSaveContest.FileName.LastIndexOf(strPathSep) + 1);
            }
            catch (Exception Ex)
            {
                e.Cancel = true;
                MessageBox.Show(Ex.Message, "Save log to file", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            try
            {
                dlgSaveContest.FileName
                        = USER_THINGS.GetUserDetail.strCallsign.Replace("/", "-").Replace("\\", "-");

                // A remembered file name takes priority. Otherwise the callsign is used, with '/'
                // and '\' changed to '-' so that "G1ABC/P" becomes "G1ABC-P" and is not read as a
                // folder path.
                if (LOG_EXPORTS.filename.Length > 0)
                {
                    dlgSaveContest.FileName = LOG_EXPORTS.filename;
                }
                else
                {
                    dlgSaveContest.FileName
                            = USER_THINGS.GetUserDetail.strCallsign.Replace("/", "-").Replace("\\", "-");
                }

                // An empty or missing remembered folder fails this check, so the dialog opens in
                // the base path.
                if (Directory.Exists(LOG_EXPORTS.filepath))
                {
                    dlgSaveContest.InitialDirectory = LOG_EXPORTS.filepath;
                }
                else
                {
                    dlgSaveContest.InitialDirectory
                        = FILE_THINGS.clsFILE_PATHS.strBaseMufPath;
                }

                // The result of ShowDialog is not used; writing happens only in
                // dlgSaveContest_FileOk, which runs when the user confirms a name.
                dlgSaveContest.ShowDialog();
            }
            catch (Exception Ex)
            {
                clsERR.ERR_HND(
                    "frmLogContest.cmdSave_Click" + "(" + Ex.ToString() + ")");
            }
        }

        private void cmdOpen_Click(object sender, EventArgs e)
        {
            try
            {
                // The start folder is chosen the same way as for Save.
                if (Directory.Exists(LOG_EXPORTS.filepath))
                {
                    this.dlgOpenContest.InitialDirectory = LOG_EXPORTS.filepath;
                }
                else
                {
                    this.dlgOpenContest.InitialDirectory
                        = FILE_THINGS.clsFILE_PATHS.strBaseMufPath;
                }

                // Loading is done in dlgOpenContest_FileOk once the user confirms a file.
                this.dlgOpenContest.ShowDialog();
            }
            catch (Exception Ex)
            {
                clsERR.ERR_HND(
                    "frmLogContest.cmdOpen_Click" + "(" + Ex.ToString() + ")");
            }
        }

        private void dlgOpenContest_FileOk(
            object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                string strPathSep = USER_THINGS.GetUserDetail.mono_linux
                    ? "/" : "\\";

                // The path is split the same way as in the save handler, so a later Save proposes
                // this file's name and folder.
                if (File.Exists(dlgOpenContest.FileName))
                {
                    LOG_EXPORTS.filepath = dlgOpenContest.FileName.Substring(
                        0,
                        dlgOpenContest.FileName.LastIndexOf(strPathSep) + 1);
                    LOG_EXPORTS.filename
                        = dlgOpenContest.FileName.Substring
                        (dlgOpenContest.FileName.LastIndexOf(strPathSep) + 1);

                    // The file is read back from the joined filepath and filename just stored.
                    this.txtContestFile.Text = File.ReadAllText
                        (LOG_EXPORTS.filepath + LOG_EXPORTS.filename);
                }
            }
            catch
            {
            }
        }


    }

}
