/*
 * Shows a help, message or error-log text in a rich text box that fills the form, picking the file
 * to load from the window caption when the form loads. While open, the form keeps itself in a
 * shared tabbed-form list keyed by its window handle: it adds itself on load, focuses that entry
 * on activation and removes it on close. A context menu offers copying, refreshing or clearing the
 * error log, page setup, preview and printing. All three print dialogs share one PrintDocument,
 * whose begin, page and end events page through the text with the box's FormatRange call.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

namespace Live_MUF
{
    public class frmHelp : Form
    {
        /// <summary>
        /// Shared helper used here for window position, the tabbed-form list, font creation and
        /// starting the browser.
        /// </summary>
        private FORM_THINGS         clsFORM_THINGS = new FORM_THINGS();
        private FILE_THINGS         clsFILE_THINGS = new FILE_THINGS();
        /// <summary>
        /// Character index in rtfHelp where the next printed page begins. BeginPrint sets it to
        /// zero and each PrintPage moves it forward.
        /// </summary>
        private int                 m_nFirstCharOnPage;

        private IContainer          components;
        private ContextMenuStrip    ctxRFT_Menu;
        private ToolStripMenuItem   mnuCopy;
        private ToolStripMenuItem   mnuRefresh;
        private ToolStripMenuItem   mnuClear;
        private PageSetupDialog     PageSetupDialog1;
        private PrintDocument       PrintDocument1;
        private PrintDialog         PrintDialog1;
        private PrintPreviewDialog  PrintPreviewDialog1;
        private RichTextBoxEx       rtfHelp;

        /// <summary>
        /// The handlers are attached before the controls exist, but none of these events can fire
        /// until the form is shown, so rtfHelp is ready by then.
        /// </summary>
        public frmHelp()
        {
            Load += frmHelp_Load;
            Activated += frmHelp_Activated;
            FormClosing += frmHelp_FormClosing;

            InitializeComponent();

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

        /// <summary>
        /// Refresh and Clear start hidden and only GET_ERROR_FILE makes them visible. The page
        /// setup, preview and print items are locals, so they can be reached only through the
        /// context menu. Setup, preview and print all point at PrintDocument1, so margins chosen in
        /// setup also apply to preview and printing.
        /// </summary>
        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            components = new Container();
            ToolStripMenuItem MenuFilePageSetup;
            ToolStripMenuItem MenuFilePrintPreview;
            ToolStripMenuItem MenuFilePrint;
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmHelp));
            ToolStripSeparator ToolStripSeparator1;
            ctxRFT_Menu = new ContextMenuStrip(components);
            mnuCopy = new ToolStripMenuItem();
            mnuRefresh = new ToolStripMenuItem();
            mnuClear = new ToolStripMenuItem();
            PageSetupDialog1 = new PageSetupDialog();
            PrintDocument1 = new PrintDocument();
            PrintDialog1 = new PrintDialog();
            PrintPreviewDialog1 = new PrintPreviewDialog();
            rtfHelp = new RichTextBoxEx();
            MenuFilePageSetup = new ToolStripMenuItem();
            MenuFilePrintPreview = new ToolStripMenuItem();
            MenuFilePrint = new ToolStripMenuItem();
            ToolStripSeparator1 = new ToolStripSeparator();
            ctxRFT_Menu.SuspendLayout();
            this.SuspendLayout();
            //
            // ctxRFT_Menu
            //
            ctxRFT_Menu.Items.AddRange(new ToolStripItem[] { mnuCopy, mnuRefresh, mnuClear, ToolStripSeparator1, MenuFilePageSetup, MenuFilePrintPreview, MenuFilePrint });
            ctxRFT_Menu.Name = "ctxRFT_Menu";
            ctxRFT_Menu.RenderMode = ToolStripRenderMode.System;
            ctxRFT_Menu.ShowImageMargin = false;
            ctxRFT_Menu.Size = new Size(146, 164);
            //
            // mnuCopy
            //
            mnuCopy.Name = "mnuCopy";
            mnuCopy.Size = new Size(145, 22);
            mnuCopy.Text = "Copy selected text";
            //
            // mnuRefresh
            //
            mnuRefresh.Name = "mnuRefresh";
            mnuRefresh.Size = new Size(145, 22);
            mnuRefresh.Text = "Refresh Error Log";
            mnuRefresh.Visible = false;
            //
            // mnuClear
            //
            mnuClear.Name = "mnuClear";
            mnuClear.Size = new Size(145, 22);
            mnuClear.Text = "Clear Error Log";
            mnuClear.Visible = false;
            //
            // MenuFilePageSetup
            //
            MenuFilePageSetup.Name = "MenuFilePageSetup";
            MenuFilePageSetup.Size = new Size(145, 22);
            MenuFilePageSetup.Text = "Page Setup";
            MenuFilePageSetup.Click += MenuFilePageSetup_Click;
            //
            // MenuFilePrintPreview
            //
            MenuFilePrintPreview.Name = "MenuFilePrintPreview";
            MenuFilePrintPreview.Size = new Size(145, 22);
            MenuFilePrintPreview.Text = "Print preview";
            MenuFilePrintPreview.Click += MenuFilePrintPreview_Click;
            //
            // MenuFilePrint
            //
            MenuFilePrint.Name = "MenuFilePrint";
            MenuFilePrint.Size = new Size(145, 22);
            MenuFilePrint.Text = "Print";
            MenuFilePrint.Click += MenuFilePrint_Click;
            //
            // PageSetupDialog1
            //
            PageSetupDialog1.Document = PrintDocument1;
            //
            // PrintDialog1
            //
            PrintDialog1.Document = PrintDocument1;
            //
            // PrintPreviewDialog1
            //
            PrintPreviewDialog1.AutoScrollMargin = new Size(0, 0);
            PrintPreviewDialog1.AutoScrollMinSize = new Size(0, 0);
            PrintPreviewDialog1.ClientSize = new Size(400, 300);
            PrintPreviewDialog1.Document = PrintDocument1;
            PrintPreviewDialog1.Enabled = true;
            PrintPreviewDialog1.Icon = (Icon)resources.GetObject("PrintPreviewDialog1.Icon");
            PrintPreviewDialog1.Name = "PrintPreviewDialog1";
            PrintPreviewDialog1.Visible = false;
            //
            // rtfHelp
            //
            rtfHelp.ContextMenuStrip = ctxRFT_Menu;
            rtfHelp.Dock = DockStyle.Fill;
            rtfHelp.Location = new Point(0, 0);
            rtfHelp.Name = "rtfHelp";
            rtfHelp.Size = new Size(292, 273);
            rtfHelp.TabIndex = 0;
            rtfHelp.Text = "";
            //
            // ToolStripSeparator1
            //
            ToolStripSeparator1.Name = "ToolStripSeparator1";
            ToolStripSeparator1.Size = new Size(142, 6);
            //
            // frmHelp
            //
            AutoScaleBaseSize = new Size(5, 13);
            ClientSize = new Size(292, 273);
            this.Controls.Add(rtfHelp);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "frmHelp";
            this.Text = "Help";
            TopMost = true;
            ctxRFT_Menu.ResumeLayout(false);
            rtfHelp.LinkClicked += rtfHelp_LinkClicked;
            mnuCopy.Click += mnuCopy_Click;
            mnuClear.Click += mnuClear_Click;
            mnuRefresh.Click += mnuRefresh_Click;
            PrintDocument1.BeginPrint += PrintDocument1_BeginPrint;
            PrintDocument1.PrintPage += PrintDocument1_PrintPage;
            PrintDocument1.EndPrint += PrintDocument1_EndPrint;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Any exception is swallowed so that saving the position or unregistering can never stop
        /// the form from closing.
        /// </summary>
        private void frmHelp_FormClosing(System.Object sender, System.Windows.Forms.FormClosingEventArgs e)
        {

            try
            {
                clsFORM_THINGS.Form_position_On_Close(this);

                clsFORM_THINGS.REMOVE_TABBED_FORM(this.Handle.ToString());
            }
            catch
            {
            }
        }

        private void frmHelp_Activated(System.Object sender, System.EventArgs e)
        {

            try
            {
                // The handle string is the same key ADD_TABBED_FORM used in frmHelp_Load.
                clsFORM_THINGS.FOCUS_TABBED_FORM(this.Handle.ToString());
            }
            catch
            {
            }
        }

        private void my_form_handlers()
        {
        }


        /// <summary>
        /// The caption is compared in lower case, but file names are built from the caption as
        /// written. For example, a caption of "Setup" loads help\Setup.rtf on Windows. On
        /// mono_linux it tries help/Setup.txt first and then help/Setup.rtf. If no file exists, the
        /// box stays empty.
        /// </summary>
        private void frmHelp_Load(System.Object sender, System.EventArgs e)
        {
            my_form_handlers();

            string strPathSep = "\\";

            // The separator only affects the help paths built below; the error-log path is used as
            // given.
            if (USER_THINGS.GetUserDetail.mono_linux)
            {
                strPathSep = "/";
            }

            try
            {

                clsFORM_THINGS.ADD_TABBED_FORM(this.Handle.ToString(), this.Text);
                clsFORM_THINGS.Form_position_On_Open(this);

                // The error log uses its own directory and is the only case that reveals the
                // Refresh and Clear items.
                if (this.Text.ToLower() == "muf_errors")
                {
                    GET_ERROR_FILE();
                }
                else if (this.Text.ToLower() == "history")
                {
                    if (File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseMufPath + "help" + strPathSep + this.Text + ".txt") == true)
                    {
                        rtfHelp.Font = clsFORM_THINGS.CREATE_FONT(FORM_THINGS.GetBufferFont.objFontType, FORM_THINGS.GetBufferFont.sngFontSize, FontStyle.Regular);
                        rtfHelp.Text = clsFILE_THINGS.READ_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPath + "help" + strPathSep + this.Text + ".txt");
                    }
                }
                else if (this.Text.ToLower() == "new-user")
                {
                    if (File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseMufPath + "help" + strPathSep + "newuser.txt") == true)
                    {
                        rtfHelp.Font = clsFORM_THINGS.CREATE_FONT(FORM_THINGS.GetBufferFont.objFontType, FORM_THINGS.GetBufferFont.sngFontSize, FontStyle.Regular);
                        rtfHelp.Text = clsFILE_THINGS.READ_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPath + "help" + strPathSep + "newuser.txt");
                    }
                }
                else if (this.Text.ToLower() == "message")
                {
                    if (File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseMufPath + "help" + strPathSep + "message.rtf") == true)
                    {
                        rtfHelp.Font = clsFORM_THINGS.CREATE_FONT(FORM_THINGS.GetBufferFont.objFontType, FORM_THINGS.GetBufferFont.sngFontSize, FontStyle.Regular);
                        rtfHelp.LoadFile(FILE_THINGS.clsFILE_PATHS.strBaseMufPath + "help" + strPathSep + "message.rtf");
                        // The file is deleted once it has been loaded, so a message appears only
                        // once and later openings show the fallback text below.
                        File.Delete(FILE_THINGS.clsFILE_PATHS.strBaseMufPath + "help" + strPathSep + "message.rtf");
                    }
                    else
                    {
                        rtfHelp.Text = "There are no messages from PRIRARIX, you can close this window.";
                    }
                }
                else if (USER_THINGS.GetUserDetail.mono_linux)
                {
                    if (File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseMufPath + "help" + strPathSep + this.Text + ".txt") == true)
                    {
                        rtfHelp.Font = clsFORM_THINGS.CREATE_FONT(FORM_THINGS.GetBufferFont.objFontType, FORM_THINGS.GetBufferFont.sngFontSize, FontStyle.Regular);
                        rtfHelp.Text = clsFILE_THINGS.READ_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPath + "help" + strPathSep + this.Text + ".txt");
                    }
                    else if (File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseMufPath + "help" + strPathSep + this.Text + ".rtf") == true)
                    {
                        rtfHelp.Font = clsFORM_THINGS.CREATE_FONT(FORM_THINGS.GetBufferFont.objFontType, FORM_THINGS.GetBufferFont.sngFontSize, FontStyle.Regular);
                        // Plain-text files are read as text, while .rtf files go through LoadFile
                        // so their formatting is kept.
                        rtfHelp.LoadFile(FILE_THINGS.clsFILE_PATHS.strBaseMufPath + "help" + strPathSep + this.Text + ".rtf");
                    }
                }
                else
                {
                    if (File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseMufPath + "help" + strPathSep + this.Text + ".rtf") == true)
                    {
                        rtfHelp.Font = clsFORM_THINGS.CREATE_FONT(FORM_THINGS.GetBufferFont.objFontType, FORM_THINGS.GetBufferFont.sngFontSize, FontStyle.Regular);
                        rtfHelp.LoadFile(FILE_THINGS.clsFILE_PATHS.strBaseMufPath + "help" + strPathSep + this.Text + ".rtf");
                    }
                }
            }
            catch (Exception ex)
            {

                // Unlike the other handlers, load failures are reported, and the full exception
                // text goes into the log entry.
                ERROR_THINGS clsERRORS = new ERROR_THINGS();
                clsERRORS.ERR_HND("frmHelp.frmHelp_Load(" + ex.ToString() + ")");
            }
        }
        private void rtfHelp_LinkClicked(System.Object sender, System.Windows.Forms.LinkClickedEventArgs e)
        {

            try
            {
                // Links open in the browser configured for the user rather than the system
                // default.
                clsFORM_THINGS.START_INTERNET_EXPLORER_ETC(USER_THINGS.GetUserDetail.strBrowserPath, e.LinkText);

            }
            catch
            {
            }
        }
        private void mnuCopy_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                Clipboard.SetDataObject(rtfHelp.SelectedText);
            }
            catch
            {
            }
        }

        private void mnuClear_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                // Clearing only applies to the error-log window, even though the menu items are
                // hidden elsewhere anyway.
                if (this.Text.ToLower() == "muf_errors")
                {
                    if (File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseMufPathErrors + "muf_errors.log") == true)
                    {
                        rtfHelp.Text = "";
                        // Saving the now-empty box as plain text truncates the log on disk.
                        // Nothing is written if the file is missing.
                        rtfHelp.SaveFile(FILE_THINGS.clsFILE_PATHS.strBaseMufPathErrors + "muf_errors.log", RichTextBoxStreamType.PlainText);
                    }
                }
            }
            catch
            {
            }
        }

        private void mnuRefresh_Click(System.Object sender, System.EventArgs e)
        {
            GET_ERROR_FILE();
        }

        /// <summary>
        /// The font is set before the text is assigned. The menu items are shown even when the log
        /// file does not exist, so the user can refresh later.
        /// </summary>
        private void GET_ERROR_FILE()
        {
            try
            {

                if (File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseMufPathErrors + "muf_errors.log") == true)
                {
                    rtfHelp.Font = clsFORM_THINGS.CREATE_FONT(FORM_THINGS.GetBufferFont.objFontType, FORM_THINGS.GetBufferFont.sngFontSize, FontStyle.Regular);
                    rtfHelp.Text = clsFILE_THINGS.READ_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathErrors + "muf_errors.log");
                }

                mnuClear.Visible = true;
                mnuRefresh.Visible = true;
            }
            catch
            {
            }
        }


        private void PrintDocument1_BeginPrint(object sender, PrintEventArgs e)
        {
            // Preview and print each fire BeginPrint, so every run starts again at the first
            // character.
            m_nFirstCharOnPage = 0;
        }

        private void PrintDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            try
            {
                // A blue frame is drawn around the margin area on every page, in the preview as
                // well as on paper.
                e.Graphics.DrawRectangle(Pens.Blue, e.MarginBounds);

                // The returned index is where the next page starts. For example, in a
                // 5000-character text where the first page ends at 2100, 2100 is below 5000, so
                // another page is requested starting at 2100. The next call might reach 5000,
                // which ends the job.
                m_nFirstCharOnPage = rtfHelp.FormatRange(false, e, m_nFirstCharOnPage, rtfHelp.TextLength);

                if (m_nFirstCharOnPage < rtfHelp.TextLength)
                {
                    e.HasMorePages = true;
                }
                else
                {
                    e.HasMorePages = false;
                }
            }
            catch
            {
            }

        }

        private void PrintDocument1_EndPrint(object sender, PrintEventArgs e)
        {
            try
            {
                // Called once after the last page, when the job ends, so the paging state held by
                // the rich text box is released.
                rtfHelp.FormatRangeDone();
            }
            catch
            {
            }
        }

        private void MenuFilePageSetup_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                PageSetupDialog1.ShowDialog();
            }
            catch
            {
            }
        }

        private void MenuFilePrintPreview_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                // After the preview closes with OK, the same document is sent to the printer,
                // which starts a new BeginPrint run.
                if (PrintPreviewDialog1.ShowDialog() == DialogResult.OK)
                {
                    PrintDocument1.Print();
                }
            }
            catch
            {
            }
        }

        private void MenuFilePrint_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                // Prints straight away with the printer and page settings currently held by
                // PrintDocument1, including any chosen in page setup.
                PrintDocument1.Print();
            }
            catch
            {
            }
        }

    }
}
