/*
 * Implements a tabbed web browser window around a WebBrowser control, with an address combo box,
 * back, forward and home buttons, and one context menu shared by all of them. On load it builds
 * its name "Web" plus a two-character number, registers with FORM_THINGS under its handle,
 * restores its position and combo history, reads its settings file and goes to the homepage. Typed
 * addresses, menu items, popups and links from publish_data.LINK_TO_BROWSER all reach the page
 * through NAVIGATE. The WEB_SETTINGS instance is shared by the menu handlers and is written back
 * to disk when the form closes, after which the event handler is detached.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Live_MUF
{
    public class frmWebBrowser : Form
    {
        /// <summary>
        /// "Web" plus strNumber. It names the settings file, is the key for the tabbed-form
        /// registration and is matched against the target name in data_pull_LINK_TO_BROWSER.
        /// </summary>
        string strNameText;
        /// <summary>
        /// The last two characters of AccessibleDefaultActionDescription, also used to tag error
        /// messages from this window.
        /// </summary>
        string strNumber;
        /// <summary>
        /// Created in LOAD_SETTINGS and null until then; handlers that touch it earlier throw
        /// inside their own try blocks.
        /// </summary>
        WEB_SETTINGS clsWEB_SETTINGS;

        FORM_THINGS clsFORM_THINGS = new FORM_THINGS();
        FILE_THINGS clsFILE_THINGS = new FILE_THINGS();
        STRING_THINGS clsSTRING_THINGS = new STRING_THINGS();
        ERROR_THINGS clsERR = new ERROR_THINGS();

        #region form controls
        private IContainer components;
        internal ContextMenuStrip ctxRFT_Menu;
        internal ComboBox cboRau;
        internal ToolTip frmWebToolTips;
        internal Button cmdHome;
        internal ToolStripMenuItem mnuEnableIe;
        internal WebBrowser wbRau;
        internal SaveFileDialog dlgSaveFile;
        #endregion

        public frmWebBrowser()
        {
            Load += frmWebBrowser_Load;
            FormClosing += frmWebBrowser_FormClosing;
            Activated += frmWebBrowser_Activated;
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
            components = new Container();
            ToolStripSeparator ToolStripSeparator1;
            ToolStripMenuItem mnuGoHome, mnuSetHomePage, mnuForward, mnuBack;
            ToolStripSeparator ToolStripSeparator2;
            Panel pnlB1;
            ToolStripMenuItem mnuCopy, mnuPaste, mnuUrlToClip, mnuChangeTabName;
            Panel pnlB2;
            Button cmdGoFwd, cmdGoBack;
            Panel pnlWeb;
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmWebBrowser));
            cboRau = new ComboBox();
            ctxRFT_Menu = new ContextMenuStrip(components);
            mnuEnableIe = new ToolStripMenuItem();
            cmdHome = new Button();
            wbRau = new WebBrowser();
            dlgSaveFile = new SaveFileDialog();
            frmWebToolTips = new ToolTip(components);
            ToolStripSeparator1 = new ToolStripSeparator();
            mnuGoHome = new ToolStripMenuItem();
            mnuSetHomePage = new ToolStripMenuItem();
            mnuForward = new ToolStripMenuItem();
            mnuBack = new ToolStripMenuItem();
            ToolStripSeparator2 = new ToolStripSeparator();
            pnlB1 = new Panel();
            mnuCopy = new ToolStripMenuItem();
            mnuPaste = new ToolStripMenuItem();
            mnuUrlToClip = new ToolStripMenuItem();
            mnuChangeTabName = new ToolStripMenuItem();
            pnlB2 = new Panel();
            cmdGoFwd = new Button();
            cmdGoBack = new Button();
            pnlWeb = new Panel();
            pnlB1.SuspendLayout();
            ctxRFT_Menu.SuspendLayout();
            pnlB2.SuspendLayout();
            pnlWeb.SuspendLayout();
            SuspendLayout();
            // 
            // ToolStripSeparator1
            // 
            ToolStripSeparator1.Name = "ToolStripSeparator1";
            ToolStripSeparator1.Size = new Size(143, 6);
            // 
            // mnuGoHome
            // 
            mnuGoHome.Name = "mnuGoHome";
            mnuGoHome.Size = new Size(146, 22);
            mnuGoHome.Text = "Goto homepage";
            mnuGoHome.Click += mnuGoHome_Click;
            // 
            // mnuSetHomePage
            // 
            mnuSetHomePage.Name = "mnuSetHomePage";
            mnuSetHomePage.Size = new Size(146, 22);
            mnuSetHomePage.Text = "Set as homepage";
            mnuSetHomePage.Click += mnuSetHomePage_Click;
            // 
            // mnuForward
            // 
            mnuForward.Name = "mnuForward";
            mnuForward.Size = new Size(146, 22);
            mnuForward.Text = "Forward";
            mnuForward.Click += mnuForward_Click;
            // 
            // mnuBack
            // 
            mnuBack.Name = "mnuBack";
            mnuBack.Size = new Size(146, 22);
            mnuBack.Text = "Back";
            mnuBack.Click += mnuBack_Click;
            // 
            // ToolStripSeparator2
            // 
            ToolStripSeparator2.Name = "ToolStripSeparator2";
            ToolStripSeparator2.Size = new Size(143, 6);
            // 
            // pnlB1
            // 
            pnlB1.Controls.Add(cboRau);
            pnlB1.Controls.Add(pnlB2);
            pnlB1.Dock = DockStyle.Bottom;
            pnlB1.Location = new Point(0, 349);
            pnlB1.Name = "pnlB1";
            pnlB1.Size = new Size(544, 25);
            pnlB1.TabIndex = 3;
            // 
            // cboRau
            // 
            cboRau.ContextMenuStrip = ctxRFT_Menu;
            cboRau.Dock = DockStyle.Fill;
            cboRau.FormattingEnabled = true;
            cboRau.Location = new Point(120, 0);
            cboRau.Name = "cboRau";
            cboRau.Size = new Size(424, 21);
            cboRau.TabIndex = 2;
            cboRau.KeyPress += cboRau_KeyPress;
            // 
            // ctxRFT_Menu
            // 
            ctxRFT_Menu.Items.AddRange(new ToolStripItem[] { mnuGoHome, ToolStripSeparator2, mnuForward, mnuBack, mnuCopy, mnuPaste, mnuUrlToClip, ToolStripSeparator1, mnuSetHomePage, mnuEnableIe, mnuChangeTabName });
            ctxRFT_Menu.Name = "ctxRFT_Menu";
            ctxRFT_Menu.RenderMode = ToolStripRenderMode.System;
            ctxRFT_Menu.ShowImageMargin = false;
            ctxRFT_Menu.Size = new Size(147, 214);
            // 
            // mnuCopy
            // 
            mnuCopy.Name = "mnuCopy";
            mnuCopy.Size = new Size(146, 22);
            mnuCopy.Text = "Copy selected text";
            mnuCopy.Click += mnuCopy_Click;
            // 
            // mnuPaste
            // 
            mnuPaste.Name = "mnuPaste";
            mnuPaste.Size = new Size(146, 22);
            mnuPaste.Text = "Paste";
            mnuPaste.Click += mnuPaste_Click;
            // 
            // mnuUrlToClip
            // 
            mnuUrlToClip.Name = "mnuUrlToClip";
            mnuUrlToClip.Size = new Size(146, 22);
            mnuUrlToClip.Text = "Copy page URL";
            mnuUrlToClip.Click += mnuUrlToClip_Click;
            // 
            // mnuEnableIe
            // 
            mnuEnableIe.Name = "mnuEnableIe";
            mnuEnableIe.Size = new Size(146, 22);
            mnuEnableIe.Text = "Enable IE menu";
            mnuEnableIe.Click += mnuEnableIe_Click;
            // 
            // mnuChangeTabName
            // 
            mnuChangeTabName.Name = "mnuChangeTabName";
            mnuChangeTabName.Size = new Size(146, 22);
            mnuChangeTabName.Text = "Change tab text";
            mnuChangeTabName.Click += mnuChangeTabName_Click;
            // 
            // pnlB2
            // 
            pnlB2.Controls.Add(cmdHome);
            pnlB2.Controls.Add(cmdGoFwd);
            pnlB2.Controls.Add(cmdGoBack);
            pnlB2.Dock = DockStyle.Left;
            pnlB2.Location = new Point(0, 0);
            pnlB2.Name = "pnlB2";
            pnlB2.Size = new Size(120, 25);
            pnlB2.TabIndex = 0;
            // 
            // cmdHome
            // 
            cmdHome.ContextMenuStrip = ctxRFT_Menu;
            cmdHome.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            cmdHome.ForeColor = SystemColors.ActiveCaption;
            cmdHome.Location = new Point(47, 3);
            cmdHome.Name = "cmdHome";
            cmdHome.Size = new Size(28, 20);
            cmdHome.TabIndex = 2;
            cmdHome.Text = "H";
            frmWebToolTips.SetToolTip(cmdHome, "Go to home page");
            cmdHome.UseVisualStyleBackColor = true;
            cmdHome.Click += cmdHome_Click;
            // 
            // cmdGoFwd
            // 
            cmdGoFwd.ContextMenuStrip = ctxRFT_Menu;
            cmdGoFwd.Location = new Point(78, 3);
            cmdGoFwd.Name = "cmdGoFwd";
            cmdGoFwd.Size = new Size(41, 20);
            cmdGoFwd.TabIndex = 1;
            cmdGoFwd.Text = ">>>";
            frmWebToolTips.SetToolTip(cmdGoFwd, "Go forward a page");
            cmdGoFwd.UseVisualStyleBackColor = true;
            cmdGoFwd.Click += cmdGoFwd_Click;
            // 
            // cmdGoBack
            // 
            cmdGoBack.ContextMenuStrip = ctxRFT_Menu;
            cmdGoBack.Location = new Point(3, 3);
            cmdGoBack.Name = "cmdGoBack";
            cmdGoBack.Size = new Size(41, 20);
            cmdGoBack.TabIndex = 1;
            cmdGoBack.Text = "<<<";
            frmWebToolTips.SetToolTip(cmdGoBack, "Go back a page");
            cmdGoBack.UseVisualStyleBackColor = true;
            cmdGoBack.Click += cmdGoBack_Click;
            // 
            // pnlWeb
            // 
            pnlWeb.Controls.Add(wbRau);
            pnlWeb.Dock = DockStyle.Fill;
            pnlWeb.Location = new Point(0, 0);
            pnlWeb.Name = "pnlWeb";
            pnlWeb.Size = new Size(544, 349);
            pnlWeb.TabIndex = 4;
            // 
            // wbRau
            // 
            wbRau.ContextMenuStrip = ctxRFT_Menu;
            wbRau.Dock = DockStyle.Fill;
            wbRau.IsWebBrowserContextMenuEnabled = false;
            wbRau.Location = new Point(0, 0);
            wbRau.MinimumSize = new Size(20, 20);
            wbRau.Name = "wbRau";
            wbRau.ScriptErrorsSuppressed = true;
            wbRau.Size = new Size(544, 349);
            wbRau.TabIndex = 4;
            wbRau.Navigated += wbRau_Navigated;
            wbRau.NewWindow += wbRau_NewWindow;
            // 
            // dlgSaveFile
            // 
            dlgSaveFile.DefaultExt = "rtf";
            dlgSaveFile.Filter = "RTF Files|*.rtf";
            dlgSaveFile.Title = "Save Window to file";
            // 
            // frmWebToolTips
            // 
            frmWebToolTips.AutoPopDelay = 3000;
            frmWebToolTips.InitialDelay = 500;
            frmWebToolTips.ReshowDelay = 100;
            // 
            // frmWebBrowser
            // 
            AutoScaleBaseSize = new Size(5, 13);
            AutoScroll = true;
            ClientSize = new Size(544, 374);
            Controls.Add(pnlWeb);
            Controls.Add(pnlB1);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "frmWebBrowser";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "Web Browser";
            pnlB1.ResumeLayout(false);
            ctxRFT_Menu.ResumeLayout(false);
            pnlB2.ResumeLayout(false);
            pnlWeb.ResumeLayout(false);
            ResumeLayout(false);
        }


        /// <summary>
        /// Uses the handle string as the key, the same key passed to ADD_TABBED_FORM on load and
        /// REMOVE_TABBED_FORM on closing.
        /// </summary>
        private void frmWebBrowser_Activated(object sender, EventArgs e)
        {
            // for Alt+tab between forms
            try
            {
                clsFORM_THINGS.FOCUS_TABBED_FORM(Handle.ToString());
            }
            catch
            {
            }
        }

        private void NAVIGATE(string myadd)
        {
            // try and navigate to the url specified
            try
            {
                Uri myuri = null;

                if (!string.IsNullOrEmpty(myadd) && !(myadd == "about:blank"))
                {
                    if ((myadd.StartsWith("http://") == false & myadd.StartsWith("https://") == false))
                    {
                        myadd = "http://" + myadd;
                    }
                    try
                    {
                        myuri = new Uri(myadd);
                        wbRau.Navigate(myuri);
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// All steps share one try block, so an exception in an early step skips the later ones,
        /// including saving settings and detaching the LINK_TO_BROWSER handler.
        /// </summary>
        private void frmWebBrowser_FormClosing(object sender, FormClosingEventArgs e)
        {
            // save the buffer
            try
            {
                try
                {
                    // remove on close
                    clsFORM_THINGS.REMOVE_TABBED_FORM(Handle.ToString());

                    // buffer text
                    clsFORM_THINGS.SAVE_COMBO_BUFFER_TEXT(this, cboRau, "");

                    // position
                    clsFORM_THINGS.Form_position_On_Close(this, "", false);

                    // save the settings
                    SAVE_SETTINGS();

                    // remove data pull handlers - this is critical without it keeps the form open
                    publish_data.LINK_TO_BROWSER -= data_pull_LINK_TO_BROWSER;
                }
                catch
                {
                }
            }
            catch
            {
            }
        }

        void LOAD_SETTINGS()
        {
            // load the saved settings or default if none

            try
            {
                clsWEB_SETTINGS = new WEB_SETTINGS(USER_THINGS.GetUserDetail.strUpdatesPath, false, strNameText);
                string fpath = FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + strNameText + ".dat";
                if (System.IO.File.Exists(fpath))
                {
                    string[] houtput = null;
                    houtput = System.IO.File.ReadAllLines(fpath);
                    for (int i = 0; i <= houtput.GetUpperBound(0); i++)
                    {
                        if (houtput[i].Length > 0)
                        {
                            if (i == 0)
                            {
                                // homepage
                                clsWEB_SETTINGS.homepage = houtput[i];
                            }
                            else if (i == 1)
                            {
                                // use ie menu
                                clsWEB_SETTINGS.use_ie_menu = Convert.ToBoolean(houtput[i]);
                            }
                            else if (i == 2)
                            {
                                // tab name
                                clsWEB_SETTINGS.webtab_name = houtput[i];
                            }
                        }
                    }

                    // The tab title is refreshed only when a settings file exists; otherwise the
                    // tab keeps whatever ADD_TABBED_FORM gave it.
                    Invoke(new FORM_THINGS.enableupdate_TABBED_FORM_TITLE(clsFORM_THINGS.update_TABBED_FORM_TITLE),
this, clsWEB_SETTINGS.webtab_name);
                }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("frmWebBrowser.LOAD_SETTINGS(" + strNumber + "," + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Writes the three values in the order LOAD_SETTINGS reads them. The bool is concatenated
        /// as "True" or "False", which Convert.ToBoolean reads back. Nothing is written if
        /// clsWEB_SETTINGS is null; the exception is logged instead.
        /// </summary>
        void SAVE_SETTINGS()
        {
            // save the various things

            try
            {
                string fpath = FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + strNameText + ".dat";
                clsFILE_THINGS.WRITE_TEXT_FILE(fpath,
clsWEB_SETTINGS.homepage +
STRING_THINGS.GetVb_CrLf +
clsWEB_SETTINGS.use_ie_menu +
STRING_THINGS.GetVb_CrLf +
clsWEB_SETTINGS.webtab_name
, false);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("frmWebBrowser.SAVE_SETTINGS(" + strNumber + "," + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Paired with the unsubscription in frmWebBrowser_FormClosing; the event is reached
        /// through the type name, so it is not tied to this instance.
        /// </summary>
        void my_form_handlers()
        {
            publish_data.LINK_TO_BROWSER += data_pull_LINK_TO_BROWSER;
        }

        /// <summary>
        /// The order matters. LOAD_SETTINGS must run before ENABLE_IE_MENU and the homepage check,
        /// because both read clsWEB_SETTINGS.
        /// </summary>
        private void frmWebBrowser_Load(object sender, EventArgs e)
        {
            try
            {
                my_form_handlers();

                // this is so we are able to determine which form this is.

                // there is a rare bug that messes up the code if we use text from text.text (the label for the form)
                // so we key off the accessible description which is always the same and then use the text for
                // the form header. ( for messages LOAD_FORM)
                strNumber = this.AccessibleDefaultActionDescription.Substring(
                    this.AccessibleDefaultActionDescription.Length - 2, 2);
                // For example, a description ending in "07" gives strNumber "07" and the name
                // "Web07". A description shorter than two characters makes Substring throw, so
                // nothing after it runs, settings included.
                strNameText = "Web" + strNumber;

                clsFORM_THINGS.ADD_TABBED_FORM(Handle.ToString(), strNameText);
                // This caption lasts only until the first page loads, when wbRau_Navigated
                // replaces it with the URL.
                Text = strNameText;
                // set the border text, not needed for forms

                // position ourself according to our saved data
                clsFORM_THINGS.Form_position_On_Open(this, "", false);

                clsFORM_THINGS.LOAD_COMBO_BUFFER_TEXT(this, cboRau, "");

                // load our settings
                LOAD_SETTINGS();

                // set the ie menu on or off
                ENABLE_IE_MENU(clsWEB_SETTINGS.use_ie_menu);

                // no home saved ?
                if (string.IsNullOrEmpty(clsWEB_SETTINGS.homepage.Trim()))
                {
                    // Applies when both the saved value and the strUpdatesPath default are blank
                    // or whitespace.
                    clsWEB_SETTINGS.homepage = "http://www.google.com/";
                }

                // goto homepage
                NAVIGATE(clsWEB_SETTINGS.homepage);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("frmWebBrowser.frmData_Load(" + strNumber + "," + ex.ToString() + ")");
            }
        }


        /// <summary>
        /// Enter (character code 13) navigates to the typed text. Empty text is passed too, and
        /// NAVIGATE ignores it.
        /// </summary>
        private void cboRau_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // return?
                if (STRING_THINGS.STR_TO_ASC(e.KeyChar.ToString()) == 13)
                {
                    // go ahead and collect
                    NAVIGATE(cboRau.Text);

                    // add command history
                    if (cboRau.Text.Length > 0)
                    {
                        // History is recorded only for non-empty text, and it is recorded whether
                        // or not the navigation succeeded.
                        clsFORM_THINGS.User_Command_Add_Data(cboRau, true, true);
                    }

                    e.Handled = true; // process the item otherwise a beep is generated
                }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("frmWebBrowser.cboRau_KeyPress(" + strNumber + "," + ex.ToString() + ")");
            }
        }

        private void wbRau_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            // query the url and display it
            try
            {
                // If Url is null the exception is swallowed and the caption keeps its old text.
                Text = wbRau.Url.ToString();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Every new window is cancelled. The current status-bar text of the control is treated as
        /// the link and opened in this same control. Text that does not parse as a URL simply
        /// leaves the popup suppressed.
        /// </summary>
        private void wbRau_NewWindow(object sender, CancelEventArgs e)
        {
            // popup in the current browser
            try
            {
                string strehref = wbRau.StatusText;
                e.Cancel = true;
                NAVIGATE(strehref);
                strehref = "";
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("frmWebBrowser.wbRau_NewWindow(" + strNumber + "," + ex.ToString() + ")");
            }
        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("frmWebBrowser.mnuExit_Click(" + strNumber + "," + ex.ToString() + ")");
            }
        }

        private void mnuGoHome_Click(object sender, EventArgs e)
        {
            try
            {
                NAVIGATE(clsWEB_SETTINGS.homepage);
            }
            catch
            {
            }
        }

        private void mnuSetHomePage_Click(object sender, EventArgs e)
        {
            try
            {
                // The homepage is changed only in memory; it reaches the .dat file when
                // SAVE_SETTINGS runs at close.
                clsWEB_SETTINGS.homepage = wbRau.Url.ToString();
            }
            catch
            {
            }
        }

        private void mnuForward_Click(object sender, EventArgs e)
        {
            try
            {
                wbRau.GoForward();
            }
            catch
            {
            }
        }

        private void mnuBack_Click(object sender, EventArgs e)
        {
            try
            {
                wbRau.GoBack();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reuses the menu handler with null arguments, which it ignores; cmdGoFwd_Click and
        /// cmdHome_Click do the same.
        /// </summary>
        private void cmdGoBack_Click(object sender, EventArgs e)
        {
            try
            {
                mnuBack_Click(null, null);
            }
            catch
            {
            }
        }

        private void cmdGoFwd_Click(object sender, EventArgs e)
        {
            try
            {
                mnuForward_Click(null, null);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Flips the control's current property rather than the stored setting; ENABLE_IE_MENU then
        /// brings both back into step.
        /// </summary>
        private void mnuEnableIe_Click(object sender, EventArgs e)
        {
            // turn ie menu on or off
            try
            {
                bool mystate;
                if (wbRau.IsWebBrowserContextMenuEnabled)
                {
                    mystate = false;
                }
                else
                {
                    mystate = true;
                }

                ENABLE_IE_MENU(mystate);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Keeps three things in step: the stored flag, the menu caption (which names the action
        /// the next click will take) and the control's IsWebBrowserContextMenuEnabled.
        /// </summary>
        private void ENABLE_IE_MENU(bool ieenable)
        {

            // set the ie menu(s) accordingly
            try
            {
                clsWEB_SETTINGS.use_ie_menu = ieenable;
                if (ieenable)
                {
                    // turn on
                    mnuEnableIe.Text = "Disable IE menu";
                }
                else
                {
                    // turn off
                    mnuEnableIe.Text = "Enable IE menu";
                }

                // set it
                wbRau.IsWebBrowserContextMenuEnabled = clsWEB_SETTINGS.use_ie_menu;
            }
            catch
            {
            }
        }

        private void cmdHome_Click(object sender, EventArgs e)
        {
            try
            {
                mnuGoHome_Click(null, null);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Every open browser window receives each event, and only the one whose strNameText equals
        /// the target name acts on it. Invoke runs OPEN_LINK on the thread that owns the form's
        /// handle and waits for it to finish.
        /// </summary>
        private void data_pull_LINK_TO_BROWSER(string weblink, string webbrowser)
        {
            try
            {
                if (webbrowser == strNameText)
                {
                    var targ = Handle;
                    Invoke(new FORM_THINGS.enableupdate_LOAD_STRING_SUB(OPEN_LINK), weblink);
                }
            }
            catch
            {
            }
        }

        private void OPEN_LINK(string weblink)
        {
            try
            {
                NAVIGATE(weblink);
            }
            catch
            {
            }
        }

        private void mnuUrlToClip_Click(object sender, EventArgs e)
        {
            try
            {
                // With no page loaded, Url is null and ToString throws, so the clipboard is left
                // unchanged.
                Clipboard.SetDataObject(wbRau.Url.ToString());
            }
            catch
            {
            }
        }

        /// <summary>
        /// Copies the page's current selection to the clipboard through the document's "copy"
        /// command; nothing happens if no document is loaded.
        /// </summary>
        private void mnuCopy_Click(object sender, EventArgs e)
        {
            try
            {
                HtmlDocument myDoc = wbRau.Document;
                object obj = null;
                myDoc.ExecCommand("copy", true, obj);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Uses the context menu's SourceControl to see which control was right-clicked. On the
        /// browser, the clipboard text replaces the InnerText of the focused element; on the combo
        /// box or a button it replaces that control's Text entirely. If the clipboard holds no
        /// text, GetData returns null and ToString throws, so nothing is pasted.
        /// </summary>
        private void mnuPaste_Click(object sender, EventArgs e)
        {

            try
            {
                // get export obj?
                IDataObject objData = Clipboard.GetDataObject();
                string strText = objData.GetData(DataFormats.Text).ToString();

                // get the right control to paste at
                if (((ContextMenuStrip)((ToolStripMenuItem)sender).Owner).SourceControl.GetType().Name.ToString().ToLower() == "webbrowser")
                {
                    wbRau.Document.ActiveElement.InnerText = strText;
                }
                else
                {
                    ((ContextMenuStrip)((ToolStripMenuItem)sender).Owner).SourceControl.Text = strText;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// A blank or whitespace-only answer keeps the old name, but the tab title is refreshed
        /// either way. The new name is saved to disk only at close.
        /// </summary>
        private void mnuChangeTabName_Click(object sender, EventArgs e)
        {
            try
            {
                string message;
                string Title;
                string strAns;

                // show the input box
                message = "Input the text you want displayed on the tab, use only letters and numbers";
                Title = "Change the tab text";
                strAns = Convert.ToString(InputBoxNew.Show(message, Title, clsWEB_SETTINGS.webtab_name).Text);

                // did we get a change?
                if (strAns.Trim().Length > 0)
                {
                    clsWEB_SETTINGS.webtab_name = strAns.Trim();
                }

                Invoke(new FORM_THINGS.enableupdate_TABBED_FORM_TITLE(clsFORM_THINGS.update_TABBED_FORM_TITLE),
this, clsWEB_SETTINGS.webtab_name);
            }
            catch
            {
            }
        }

        /// <summary>
        /// A plain holder for the three per-window values, one field per line of the .dat file read
        /// in LOAD_SETTINGS and written in SAVE_SETTINGS.
        /// </summary>
        internal class WEB_SETTINGS
        {
            internal string homepage;

            internal bool use_ie_menu;

            internal string webtab_name;

            public WEB_SETTINGS(string homepage, bool use_ie_menu, string webtab_name)
            {
                this.homepage = homepage;
                this.use_ie_menu = use_ie_menu;
                this.webtab_name = webtab_name;
            }
        }
    }
}
