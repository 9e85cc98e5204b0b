using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Live_MUF
{
    public partial class frmData
    {
        private IContainer components;
        private RichTextBox rtfDXC;
        private ContextMenuStrip ctxRFT_Menu;
        private ToolStripMenuItem mnuCopy;
        private ToolStripMenuItem mnuDxcc1;
        private ToolStripMenuItem mnuDxcc2;
        private ToolStripSeparator mnuDxcc3;
        private SaveFileDialog dlgSaveFile;
        private ToolStripMenuItem mnuRefresh;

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
            components = new Container();
            ToolStripMenuItem mnuSave;
            ToolStripMenuItem mnuClear;
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmData));
            rtfDXC = new RichTextBox();
            ctxRFT_Menu = new ContextMenuStrip(components);
            mnuCopy = new ToolStripMenuItem();
            mnuDxcc3 = new ToolStripSeparator();
            mnuDxcc1 = new ToolStripMenuItem();
            mnuDxcc2 = new ToolStripMenuItem();
            dlgSaveFile = new SaveFileDialog();
            mnuRefresh = new ToolStripMenuItem();
            mnuSave = new ToolStripMenuItem();
            mnuClear = new ToolStripMenuItem();
            ctxRFT_Menu.SuspendLayout();
            this.SuspendLayout();
            //
            // mnuSave
            //
            mnuSave.Name = "mnuSave";
            mnuSave.Size = new Size(155, 22);
            mnuSave.Text = "Save to file";
            mnuSave.Click += mnuSave_Click;
            //
            // mnuClear
            //
            mnuClear.Name = "mnuClear";
            mnuClear.Size = new Size(155, 22);
            mnuClear.Text = "Clear Window";
            mnuClear.Click += mnuClear_Click;
            //
            // rtfDXC
            //
            rtfDXC.BackColor = Color.OldLace;
            rtfDXC.ContextMenuStrip = ctxRFT_Menu;
            rtfDXC.DetectUrls = false;
            rtfDXC.Dock = DockStyle.Fill;
            rtfDXC.Font = new Font("Courier New", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            rtfDXC.ForeColor = Color.DarkBlue;
            rtfDXC.Location = new Point(0, 0);
            rtfDXC.Name = "rtfDXC";
            rtfDXC.ScrollBars = RichTextBoxScrollBars.Vertical;
            rtfDXC.Size = new Size(544, 374);
            rtfDXC.TabIndex = 0;
            rtfDXC.Text = "";
            rtfDXC.TextChanged += rtfDXC_TextChanged;
            //
            // ctxRFT_Menu
            //
            ctxRFT_Menu.Items.AddRange(new ToolStripItem[] { mnuCopy, mnuSave, mnuClear, mnuRefresh, mnuDxcc3, mnuDxcc1, mnuDxcc2 });
            ctxRFT_Menu.Name = "ctxRFT_Menu";
            ctxRFT_Menu.RenderMode = ToolStripRenderMode.System;
            ctxRFT_Menu.ShowImageMargin = false;
            ctxRFT_Menu.Size = new Size(156, 164);
            ctxRFT_Menu.Opening += ctxRFT_Menu_Opening;
            //
            // mnuCopy
            //
            mnuCopy.Enabled = false;
            mnuCopy.Name = "mnuCopy";
            mnuCopy.Size = new Size(155, 22);
            mnuCopy.Text = "Copy selected text";
            mnuCopy.Click += mnuCopy_Click;
            //
            // mnuDxcc3
            //
            mnuDxcc3.Name = "mnuDxcc3";
            mnuDxcc3.Size = new Size(152, 6);
            //
            // mnuDxcc1
            //
            mnuDxcc1.Name = "mnuDxcc1";
            mnuDxcc1.Size = new Size(155, 22);
            //
            // mnuDxcc2
            //
            mnuDxcc2.Name = "mnuDxcc2";
            mnuDxcc2.Size = new Size(155, 22);
            //
            // dlgSaveFile
            //
            dlgSaveFile.DefaultExt = "rtf";
            dlgSaveFile.Filter = "RTF Files|*.rtf";
            dlgSaveFile.Title = "Save Window to file";
            dlgSaveFile.FileOk += dlgSaveFile_FileOk;
            //
            // mnuRefresh
            //
            mnuRefresh.Name = "mnuRefresh";
            mnuRefresh.Size = new Size(155, 22);
            mnuRefresh.Text = "Refresh";
            mnuRefresh.Click += mnuRefresh_Click;
            //
            // frmData
            //
            AutoScaleBaseSize = new Size(5, 13);
            this.AutoScroll = true;
            ClientSize = new Size(544, 374);
            this.Controls.Add(rtfDXC);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "frmData";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            this.Text = "Data";
            ctxRFT_Menu.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
