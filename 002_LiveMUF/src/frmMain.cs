/*
 * Main MDI window of the application. It hosts a tree menu on the left, a clock line, a status box
 * and a strip of buttons that act as tabs for the open child forms, and it carries out requests to
 * open, rename, focus and close those children. Handlers attached to publish_data events move each
 * request onto the UI thread with Invoke. They then add, rename, focus or remove the matching tab
 * button, whose AccessibleName holds the child form's handle as a string. Layout flags live in
 * MDI_WINDOW.GetMDI, and each change is read, edited and assigned back through that property.
 * Startup runs in Load and then on the first tmrStartup tick, which reopens the forms listed in
 * form_load_list.dat. Shutdown goes through Close_DND, which closes every tabbed form and writes
 * that list again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Data.SQLite;

namespace Live_MUF
{
    /// <summary>
    /// Tab state lives in pnlTabs as one left-docked Button per open child. WinForms docks controls
    /// in reverse z-order, so the button at the highest child index sits leftmost. A new button
    /// placed at index 0 therefore appears at the right end. The bool fields below coordinate
    /// startup, Linux exit handling and shutdown across the handlers.
    /// </summary>
    public class frmMain : Form
    {
        /// <summary>
        /// boolStartupForms stays true only until the first tmrStartup tick, so the one-off
        /// TIMER_STARTUP work runs a single time. boolSetWindowFocus is raised when a tree node
        /// opens a form and is consumed by the next clock tick, which then focuses the active MDI
        /// child.
        /// </summary>
        private bool boolStartupForms = true,
            boolSetWindowFocus;

        /// <summary>
        /// Set at the start of Close_DND. While it is true, TabButton_Click and LastVisitedTab
        /// return at once, so closing the tabbed forms one by one does not re-highlight or
        /// re-activate other tabs.
        /// </summary>
        private bool blnShutdown;

        //General class calls
        private int intTreeSize = 3;

        /// <summary>
        /// Helper instances kept for the form's lifetime; the load, clock, menu and shutdown
        /// handlers below call into them.
        /// </summary>
        private FORM_THINGS clsFORM_THINGS = new FORM_THINGS();
        private WebUpdates clsWebUpdates = new WebUpdates();
        private FORM_LOADERS clsFORM_LOADERS = new FORM_LOADERS();
        private MENU_THINGS clsMENU_THINGS = new MENU_THINGS();
        private CLOSE_APP clsCLOSE_APP = new CLOSE_APP();
        private MDI_WINDOW clsMDI_WINDOW = new MDI_WINDOW();
        /// <summary>
        /// blnExitClose becomes true once Close_DND has finished, and later calls to it return at
        /// once. blnExitLin and blnLin2 are set only by mnuExit_Click on Linux, and they are what
        /// let FormClosing proceed there. lblGenVis mirrors lblGeneral.Visible and decides whether
        /// status text goes into the box or into the title.
        /// </summary>
        private bool blnExitClose, blnExitLin, lblGenVis = true, blnLin2;
        /// <summary>
        /// Last-visited tab history as text/handle pairs: [0],[1] hold the current tab, [2],[3] the
        /// one before and [4],[5] the one before that. TabButton_Click shifts the pairs down on
        /// each click. Clicking A, then B, then C leaves C in [0..1], B in [2..3] and A in [4..5].
        /// </summary>
        private string[] tabLV = new string[6];

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Splitter Splitter1;
        private System.Windows.Forms.ImageList imgNodeList;
        private System.Windows.Forms.Timer tmrStartup;
        private System.Windows.Forms.Timer tmrUpdateClock;
        private System.Windows.Forms.Splitter Splitter2;
        private System.Windows.Forms.MenuStrip mnuMain;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuWindows;
        private System.Windows.Forms.ToolStripMenuItem mnuEnableTabs;
        private System.Windows.Forms.ToolStripMenuItem mnuWinList;
        private System.Windows.Forms.ToolStripMenuItem mnuMiscStuff;
        private System.Windows.Forms.ToolStripSeparator ToolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem mnuLeftMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuHideClock;
        private System.Windows.Forms.ToolStripMenuItem mnuShowHideMuf;
        private System.Windows.Forms.ToolStripMenuItem mnuBlank;
        private System.Windows.Forms.ToolStripContainer mnuCONTAINER;
        private System.Windows.Forms.ContextMenuStrip ctxRFT_Menu;
        private System.Windows.Forms.ToolStripMenuItem mnuCloseTab;
        private System.Windows.Forms.ToolStripMenuItem mnuCloseAllOtherTabs;
        private System.Windows.Forms.NotifyIcon nfiLM;
        private System.Windows.Forms.ContextMenuStrip ctxSystray;
        private System.Windows.Forms.OpenFileDialog dlgOpenSpots;
        /// <summary>
        /// Borderless TextBox used as the status line. It is internal, so code elsewhere in the
        /// assembly can reach it, and its TextChanged handler copies MUF readings into the window
        /// title.
        /// </summary>
        internal System.Windows.Forms.TextBox lblGeneral;
        private System.Windows.Forms.TextBox lblTime;
        private System.Windows.Forms.ToolStripMenuItem mnuMoveL;
        private System.Windows.Forms.ToolStripMenuItem mnuMoveR;
        private System.Windows.Forms.Panel pnlBtnHolder;
        /// <summary>
        /// Holds the &lt; and &gt; buttons; tabShowButtons shows it only while pnlTabs has a
        /// horizontal scroll bar.
        /// </summary>
        private System.Windows.Forms.Panel pnlBtn;
        /// <summary>
        /// Splitter beside the tree whose back colour doubles as state. Yellow means the tree is
        /// collapsed to the left edge; LightGray means the tree is shown.
        /// </summary>
        private System.Windows.Forms.Splitter sptMainSplit;
        /// <summary>
        /// Left-hand menu tree filled by LOAD_TREE from the menu map files. Selecting or
        /// double-clicking a child node opens the matching form.
        /// </summary>
        private System.Windows.Forms.TreeView treeLiveMuf;
        private System.Windows.Forms.Panel pnlTabHolder;
        /// <summary>
        /// Holds one Button per tabbed child form. Each button's AccessibleName is the child's
        /// window handle as a decimal string, the key every tab method searches on.
        /// </summary>
        private System.Windows.Forms.Panel pnlTabs;
        /// <summary>
        /// Minimise, maximise and close buttons, shown only while the title bar is hidden.
        /// </summary>
        private System.Windows.Forms.Panel pnlCloseBtns;
        /// <summary>
        /// 15-second timer started in Load only for database types "m" and "q"; its tick does work
        /// only for "q".
        /// </summary>
        private System.Windows.Forms.Timer tmrMySQL;
        private System.Windows.Forms.ToolStripMenuItem mnuMainTimer;

        /// <summary>
        /// Window-level events are attached here, before InitializeComponent. Handlers for the
        /// tree, splitter, labels and publish_data events are attached later in Load through
        /// my_form_handlers, so none of them fire before loading starts.
        /// </summary>
        public frmMain()
        {
            this.SizeChanged += new System.EventHandler(frmMain_SizeChanged);
            this.TextChanged += new System.EventHandler(frmMain_TextChanged);
            Activated += new System.EventHandler(frmMain_Activated);
            this.LostFocus += new System.EventHandler(frmMain_LostFocus);
            Load += new System.EventHandler(frmMain_Load);
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(frmMain_FormClosing);
            InitializeComponent();
        }

        /// <summary>
        /// Entry point for other code that asks the application to close. On Linux it does nothing,
        /// so exiting there stays tied to the Exit menu item and the flags it sets.
        /// </summary>
        internal void mnuExitExternal_Click()
        {
            try
            {
                if (USER_THINGS.GetUserDetail.mono_linux == false)
                {
                    mnuExit_Click(null, null);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Exit path shared by the File menu and the custom close button. On Linux it first sets
        /// blnExitLin and blnLin2; without them FormClosing would cancel the close. Close_DND then
        /// closes the child forms and saves their list before Close raises FormClosing. There
        /// Close_DND returns at once because blnExitClose is already set.
        /// </summary>
        private void mnuExit_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (USER_THINGS.GetUserDetail.mono_linux)
                {
                    blnExitLin = true;
                    blnLin2 = true;
                }

                Close_DND();
                Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// The order of steps matters here. On Linux a close is cancelled unless mnuExit_Click
        /// allowed it. Close_DND runs when it has not run yet and blnLin2 equals the platform flag.
        /// On Windows both are false, so closes from the title bar or tray menu still save the open
        /// forms. A pending application update launches lm_updater.exe from the base folder.
        /// close_Live_Muf sits in its own try, so, unless the close was cancelled, it runs even
        /// when the earlier steps fail.
        /// </summary>
        private void frmMain_FormClosing(System.Object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            try
            {
                if (USER_THINGS.GetUserDetail.mono_linux)
                {
                    if (blnExitLin == false)
                    {
                        e.Cancel = true;
                        return;
                    }
                }

                if (blnExitClose == false)
                {
                    if (blnLin2 == USER_THINGS.GetUserDetail.mono_linux)
                    {
                        Close_DND();
                    }
                }

                if (WebUpdates.blnAppUpdate)
                {
                    try
                    {
                        System.Diagnostics.Process.Start(FILE_THINGS.clsFILE_PATHS.strBaseMufPath + @"lm_updater.exe");
                    }
                    catch (Exception ex)
                    {
                        ERROR_THINGS clsERROR = new ERROR_THINGS();
                        clsERROR.ERR_HND("frmMain.RunAppUpdateOnAppExit(" + ex.ToString() + ")");
                    }
                }
            }
            catch
            {
            }

            try
            {
                clsCLOSE_APP.close_Live_Muf();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Loads from menu_map_dynamic.dat. When only menu_map.dat exists, it is first copied to
        /// the dynamic file so the same load path follows. With neither file present the tree stays
        /// empty. Both file names are set on clsMENU_THINGS, and the tree and three menu items are
        /// passed by ref to LOAD_TREEVIEW_FROM_FILE.
        /// </summary>
        private void LOAD_TREE()
        {
            try
            {
                if (System.IO.File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseMufPathMapping + "menu_map_dynamic.dat"))
                {
                    clsMENU_THINGS.file_name_base = FILE_THINGS.clsFILE_PATHS.strBaseMufPathMapping + "menu_map.dat";
                    clsMENU_THINGS.file_name_dynamic = FILE_THINGS.clsFILE_PATHS.strBaseMufPathMapping + "menu_map_dynamic.dat";
                    clsMENU_THINGS.LOAD_TREEVIEW_FROM_FILE(ref treeLiveMuf, ref mnuMain, ref mnuWinList, ref mnuWindows);
                }
                else if (System.IO.File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseMufPathMapping + "menu_map.dat"))
                {
                    FILE_THINGS clsFILE_THINGS = new FILE_THINGS();
                    clsFILE_THINGS.WRITE_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathMapping + "menu_map_dynamic.dat", clsFILE_THINGS.READ_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathMapping + "menu_map.dat"), false);
                    clsMENU_THINGS.file_name_base = FILE_THINGS.clsFILE_PATHS.strBaseMufPathMapping + "menu_map.dat";
                    clsMENU_THINGS.file_name_dynamic = FILE_THINGS.clsFILE_PATHS.strBaseMufPathMapping + "menu_map_dynamic.dat";
                    clsMENU_THINGS.LOAD_TREEVIEW_FROM_FILE(ref treeLiveMuf, ref mnuMain, ref mnuWinList, ref mnuWindows);
                }
            }
            catch (Exception ex)
            {
                ERROR_THINGS clsERROR = new ERROR_THINGS();
                clsERROR.ERR_HND("frmMain.LOAD_TREE(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Subscribes to the publish_data events that let other code add, rename, focus and remove
        /// tabs, push status text, reload the menu, and open or close forms. It then wires the
        /// tree, splitter and label events. It runs once from Load; a second call would attach
        /// every handler twice, since += does not check for duplicates.
        /// </summary>
        private void my_form_handlers()
        {
            publish_data.ADD_TABBED_FORM += data_pull_ADD_TABBED_FORM;
            publish_data.CHANGE_TABBED_FORM_TEXT += data_pull_CHANGE_TABBED_FORM_TEXT;
            publish_data.FOCUS_TABBED_FORM += data_pull_FOCUS_TABBED_FORM;
            publish_data.REMOVE_TABBED_FORM += data_pull_REMOVE_TABBED_FORM;
            publish_data.MAIN_DATA += data_pull_MAIN_DATA;
            publish_data.MENU_CHANGE += data_pull_MENU_CHANGE;
            publish_data.REMOTE_OPEN_FORM += data_pull_REMOTE_OPEN_FORM;
            publish_data.REMOVE_FORM_BY_HANDLE += data_pull_REMOVE_FORM_BY_HANDLE;

            treeLiveMuf.SizeChanged += new System.EventHandler(treeLiveMuf_SizeChanged);
            treeLiveMuf.DoubleClick += new System.EventHandler(treeLiveMuf_DoubleClick);
            treeLiveMuf.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(treeLiveMuf_AfterSelect);

            sptMainSplit.DoubleClick += new System.EventHandler(sptMainSplit_DoubleClick);
            sptMainSplit.MouseUp += new System.Windows.Forms.MouseEventHandler(sptMainSplit_MouseUp);

            lblGeneral.Click += new System.EventHandler(lblGeneral_Click);
            lblGeneral.TextChanged += new System.EventHandler(lblGeneral_TextChanged);
            lblTime.Click += new System.EventHandler(lblTime_Click);
        }

        /// <summary>
        /// Each startup step sits in its own try, so one failure does not stop the rest. The steps
        /// run in this order: restore position and tree, handle the message file, and apply the
        /// border and min/max flags. Then come tabs, clock, menu width, and clock and status box
        /// visibility. Next, tmrStartup is started, which later reopens saved forms, and the tree
        /// is shown or collapsed. Last come the silent web update, the database keep-alive timer
        /// and the new executable check.
        /// </summary>
        private void frmMain_Load(System.Object sender, System.EventArgs e)
        {
            try
            {
                my_form_handlers();

                // tmpForm holds the layout settings read from MDI_WINDOW.GetMDI. It is read again
                // after LOAD_MAIN_MENU_POSITION and assigned back near the end of Load.
                MDI_WINDOW.MainForm_General_Settings tmpForm;
                tmpForm = MDI_WINDOW.GetMDI;

                //set-up size and position
                try
                {
                    clsFORM_THINGS.Form_position_On_Open(this, "", false);
                    LOAD_TREE();
                    if (USER_THINGS.GetUserWindow.chkMinToTray)
                    {
                        nfiLM.Visible = true;
                    }
                }
                catch
                {
                }

                //make sure there is no message file if the user does not exist
                try
                {
                    // Paths are built by hand, so the separator follows the platform flag: a
                    // backslash on Windows, a slash on Linux.
                    string strSlash = @"\";
                    if (USER_THINGS.GetUserDetail.mono_linux)
                    {
                        strSlash = "/";
                    }

                    if (System.IO.File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseMufPath + @"help" + strSlash + "message.rtf"))
                    {
                        if (!System.IO.File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "user_details.dat"))
                        {
                            System.IO.File.Delete(FILE_THINGS.clsFILE_PATHS.strBaseMufPath + @"help" + strSlash + "message.rtf");
                        }
                        else
                        {
                            // With a user details file present, the message file is shown instead,
                            // through HELP_FORMS with the key "message".
                            FORM_LOADERS clsFORM_LOADERS = new FORM_LOADERS();
                            clsFORM_LOADERS.HELP_FORMS("message");
                        }
                    }
                }
                catch
                {
                }

                try
                {
                    //get all tileing info
                    clsMDI_WINDOW.LOAD_MAIN_MENU_POSITION(tmpForm, FILE_THINGS.clsFILE_PATHS);
                    tmpForm = MDI_WINDOW.GetMDI;
                    //Borders
                    if (tmpForm.mBSNone)
                    {
                        // Without a border the window has no caption buttons, so pnlCloseBtns
                        // supplies minimise, maximise and close.
                        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                        pnlCloseBtns.Visible = true;
                    }
                    if (tmpForm.mBSMAX)
                    {
                        // The Start maximised and Start minimised items are locals of
                        // InitializeComponent, so they are looked up by Name in mnuMiscStuff's
                        // drop-down. Red text marks the option that is on.
                        this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                        ((System.Windows.Forms.ToolStripMenuItem)this.mnuMiscStuff.DropDownItems["mnuStrtMax"]).ForeColor = System.Drawing.Color.Red;
                    }
                    else if (tmpForm.mBSMIN)
                    {
                        this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
                        ((System.Windows.Forms.ToolStripMenuItem)this.mnuMiscStuff.DropDownItems["mnuStrtMin"]).ForeColor = System.Drawing.Color.Red;
                    }

                }
                catch
                {
                    //no mdi file
                }

                //sort out tab buttons position
                try
                {
                    // Applies the saved tab strip visibility and sets the Enable/Disable Tabs
                    // caption to match.
                    TAB_STARTUP(tmpForm.tabViewVisible);
                }
                catch
                {
                }

                //set_clock_interval
                try
                {
                    SET_CLOCK_INTERVAL();
                }
                catch
                {
                }

                //WIDTH OF THE LEFT MENU
                try
                {
                    // Restores the saved tree width; SHOW_HIDE_MENU(1) further down may still
                    // replace it.
                    treeLiveMuf.Width = tmpForm.MenuWidth;
                }
                catch
                {
                }
                //show hide the clock label
                try
                {
                    // startup=1 makes both methods apply the saved flags instead of toggling from
                    // the current menu caption.
                    SHOW_HIDE_CLOCK(1);
                    SHOW_HIDE_MUF_LABEL(1);
                }
                catch
                {
                }

                try
                {
                    //lets start with the min / max option
                    if (this.WindowState == System.Windows.Forms.FormWindowState.Minimized & tmpForm.mBSMIN == false)
                    {
                        this.WindowState = System.Windows.Forms.FormWindowState.Normal;
                    }
                }
                catch
                {
                }

                //enable the timer
                try
                {
                    // tmrStartup first fires 300 ms after this; that tick reopens the saved forms
                    // once the window is up.
                    tmrStartup.Enabled = true;
                }
                catch
                {
                }

                try
                {
                    treeLiveMuf.Visible = tmpForm.MenuVisible;
                    // A tree narrower than 4 pixels counts as collapsed. The splitter is pinned to
                    // the left edge, made 3 pixels wide and coloured Yellow, and the Yellow check
                    // below then hides the tree and records it as hidden.
                    if (treeLiveMuf.Width < 4)
                    {
                        sptMainSplit.BackColor = Color.Yellow;
                        sptMainSplit.Left = 0;
                        sptMainSplit.Width = 3;
                    }
                    if (sptMainSplit.BackColor == Color.Yellow)
                    {
                        treeLiveMuf.Visible = false;
                        tmpForm.MenuVisible = treeLiveMuf.Visible;
                    }

                    // With startup=1 and dblLeft false, the hide branch is skipped. A hidden tree
                    // only gets its menu caption. A visible one is opened by the grow animation to
                    // intTreeSize, which is still 3 here and so is replaced by 150 pixels.
                    SHOW_HIDE_MENU(1);
                }
                catch
                {
                }

                //Webupdates

                try
                {
                    USER_THINGS.User_Details censored = USER_THINGS.GetUserDetail;
                    USER_THINGS.User_WindowsData clsWinData = USER_THINGS.GetUserWindow;

                    if (System.IO.File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "user_details.dat"))
                    {
                        // Web updates start only once a user details file exists. When the stored
                        // email equals the literal checked here, updateTime becomes NEVER, which
                        // the clock tick's HH:mm:ss comparison never matches, so scheduled updates
                        // stay off. Otherwise SILENT_UPDATE_STARTER(true) starts one now.
                        if (censored.strEmail.Trim().ToUpper() == "POO")
                        {
                            clsWinData.updateTime = "NEVER";
                            censored.strEmail = "POO";
                            USER_THINGS.GetUserDetail = censored;
                            USER_THINGS.GetUserWindow = clsWinData;
                        }
                        else
                        {
                            //only if user exists (after this the updater kicks in!)
                            clsWebUpdates.SILENT_UPDATE_STARTER(true);
                        }
                    }

                    try
                    {
                        // Keep-alive timer for the "m" and "q" database types; the tick itself
                        // acts only for "q".
                        if (ADO_BASE.GetCon.strDatabaseType == "m")
                        {
                            tmrMySQL.Start();
                        }
                        else if (ADO_BASE.GetCon.strDatabaseType == "q")
                        {
                            tmrMySQL.Start();
                        }
                    }
                    catch
                    {
                    }

                    // Writes the layout settings held in tmpForm back to the shared property.
                    MDI_WINDOW.GetMDI = tmpForm;
                    try
                    {
                        // When a newer executable is reported, the notice goes into both the
                        // status box and the title. The MUF Updates form under General Options is
                        // then opened.
                        if ((clsWebUpdates.CHECK_FOR_NEW_EXE(10000)))
                        {
                            lblGeneral.Text = "NEW EXE FILE AVAILABLE!, Go to menu General Options / Live MUF Updates and application UPDATE";
                            this.Text = "NEW EXE FILE AVAILABLE!, Go to menu General Options / Live MUF Updates and application UPDATE";
                            clsFORM_LOADERS.MENU_NODE_SELECT("General Options", "MUF Updates", true);
                        }
                    }
                    catch
                    {
                    }
                }
                catch (Exception ex)
                {
                    ERROR_THINGS clsERROR = new ERROR_THINGS();
                    clsERROR.ERR_HND("frmMain.OnLoad.SilentUpdate(" + ex.ToString() + ")");
                }
            }
            catch
            {
                //general form errors
            }
        }

        /// <summary>
        /// The three Tile menu items map to the Horizontal, Vertical and Cascade MDI layouts.
        /// </summary>
        private void mnuTile0_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                LayoutMdi(System.Windows.Forms.MdiLayout.TileHorizontal);
            }
            catch
            {
            }
        }

        private void mnuTile1_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                LayoutMdi(System.Windows.Forms.MdiLayout.TileVertical);
            }
            catch
            {
            }
        }

        private void mnuTile2_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                LayoutMdi(System.Windows.Forms.MdiLayout.Cascade);
            }
            catch
            {
            }
        }

        /// <summary>
        /// The first tick clears boolStartupForms and runs TIMER_STARTUP, which stretches the
        /// interval to one hour. Every later tick only reaches the finally block, so from then on
        /// the timer just calls FlushMemory(2) once an hour.
        /// </summary>
        private void tmrStartup_Tick(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (boolStartupForms)
                {
                    boolStartupForms = false;
                    // The tick already runs on the form's thread, so Invoke calls TIMER_STARTUP
                    // directly and returns before the finally block.
                    this.Invoke(new FORM_THINGS.enableupdate_LOAD_EMPTY_SUB(TIMER_STARTUP));
                }
            }

            catch
            {
            }

            finally
            {
                try
                {
                    MemoryManagement myMEM = new MemoryManagement();
                    myMEM.FlushMemory(2);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Reopens the saved forms, then focuses every tab in order so the leftmost ends active.
        /// tmrStartup is stopped, given an interval of 3,600,000 ms (one hour) and restarted.
        /// </summary>
        private void TIMER_STARTUP()
        {
            try
            {
                LOAD_WINDOW_STATUS();

                //lets reverse load the tab strip now all done
                REVERSE_TAB_LOAD(this.pnlTabs);

                tmrStartup.Stop();
                tmrStartup.Interval = 3600000;
                tmrStartup.Start();
            }
            catch
            {
            }
        }

        private void mnuHelp_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                clsFORM_LOADERS.HELP_FORMS("Live MUF guide");
            }
            catch
            {
            }
        }

        private void mnuLeftMenu_Click(object sender, EventArgs e)
        {
            try
            {
                // dblLeft=true lets SHOW_HIDE_MENU collapse a visible tree; a hidden tree is
                // opened instead.
                SHOW_HIDE_MENU(0, true);
            }
            catch
            {
            }
        }

        private void mnuErrors_Click(object sender, EventArgs e)
        {
            try
            {
                clsFORM_LOADERS.HELP_FORMS("muf_errors");
            }
            catch
            {
            }
        }

        //Clock event
        private void tmrUpdateClock_Tick(object sender, EventArgs e)
        {
            // Runs every 1000 ms, the interval set in InitializeComponent.
            try
            {
                //set focus here
                if (boolSetWindowFocus)
                {
                    // Applies the focus request set by OPEN_MENU_EVENT, up to one tick after the
                    // node was opened. The flag is cleared before the active MDI child's handle
                    // goes to RTF_CONTROL.SetFocus, so a failure is not retried.
                    boolSetWindowFocus = false;
                    RTF_CONTROL.SetFocus(OPEN_APP.frmLiveMufmain.ActiveMdiChild.Handle);
                }

                // Mode 0 shows minutes and rewrites the label only when the local clock's second
                // is 0, that is once a minute. Mode 1 shows seconds and rewrites it on every tick.
                // Times are UTC with a trailing z, and any '.' in DATE_TO_STR's output becomes
                // ':'.
                if (MDI_WINDOW.GetMDI.mnuMainTimer == 0)
                {
                    if (DateTime.Now.Second == 0)
                    {
                        lblTime.Text = STRING_THINGS.DATE_TO_STR(DateTime.UtcNow, "dddd dd MMMM yyyy - HH:mm").Replace(".", ":") + "z";
                    }
                }
                else if (MDI_WINDOW.GetMDI.mnuMainTimer == 1)
                {
                    lblTime.Text = STRING_THINGS.DATE_TO_STR(DateTime.UtcNow, "dddd dd MMMM yyyy - HH:mm:ss").Replace(".", ":") + "z";
                }
                // Scheduled update check: updateTime holds a UTC HH:mm:ss string. With updateTime
                // "03:15:00", the tick at 03:15:00 starts the silent update. The loop then spins
                // on the UI thread until the string reads 03:15:01, so the check cannot fire twice
                // for the same second.
                USER_THINGS.User_WindowsData clsWinData = USER_THINGS.GetUserWindow;
                if (STRING_THINGS.DATE_TO_STR(DateTime.UtcNow, "HH:mm:ss").Replace(".", ":") == clsWinData.updateTime)
                {
                    string strTime = STRING_THINGS.DATE_TO_STR(DateTime.UtcNow, "HH:mm:ss").Replace(".", ":");
                    clsWebUpdates.SILENT_UPDATE_STARTER(false);
                    while (strTime == clsWinData.updateTime)
                    {
                        strTime = STRING_THINGS.DATE_TO_STR(DateTime.UtcNow, "HH:mm:ss").Replace(".", ":");
                    }
                }

            }
            catch
            {
            }
        }

        //Clock
        private void mnuMainTimer_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                // Flips the clock mode between 0 (minutes) and 1 (seconds) and stores it.
                // SET_CLOCK_INTERVAL then relabels the menu and redraws the clock.
                MDI_WINDOW.MainForm_General_Settings tmpFORM;
                tmpFORM = MDI_WINDOW.GetMDI;
                if (tmpFORM.mnuMainTimer == 0)
                {
                    tmpFORM.mnuMainTimer = 1;
                }
                else
                {
                    tmpFORM.mnuMainTimer = 0;
                }
                MDI_WINDOW.GetMDI = tmpFORM;
                SET_CLOCK_INTERVAL();
            }
            catch
            {
            }
        }

        /// <summary>
        /// The timer interval is not touched; it stays at 1000 ms. What changes is the menu
        /// caption, which names the other mode, and the clock text, drawn at once so the label need
        /// not wait for the next minute. Any mode other than 1 is normalised to 0 and saved. The
        /// finally block restarts the timer even if the update above throws.
        /// </summary>
        private void SET_CLOCK_INTERVAL()
        {
            try
            {
                MDI_WINDOW.MainForm_General_Settings tmpFORM;
                tmpFORM = MDI_WINDOW.GetMDI;
                if (tmrUpdateClock.Enabled == true)
                {
                    tmrUpdateClock.Stop();
                }

                if (tmpFORM.mnuMainTimer == 1)
                {
                    mnuMainTimer.Text = "View clock with minutes";
                    lblTime.Text = STRING_THINGS.DATE_TO_STR(DateTime.UtcNow, "dddd dd MMMM yyyy - HH:mm:ss") + "z";
                }
                else
                {
                    mnuMainTimer.Text = "View clock with seconds";
                    tmpFORM.mnuMainTimer = 0;
                    lblTime.Text = STRING_THINGS.DATE_TO_STR(DateTime.UtcNow, "dddd dd MMMM yyyy - HH:mm") + "z";
                    MDI_WINDOW.GetMDI = tmpFORM;
                }

            }
            catch
            {
            }
            finally
            {
                if (tmrUpdateClock.Enabled == false)
                {
                    tmrUpdateClock.Start();
                }
            }
        }

        /// <summary>
        /// Stores every width change of the tree into MenuWidth, including each step of the
        /// SHOW_HIDE_MENU animation, since each step raises SizeChanged.
        /// </summary>
        private void treeLiveMuf_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                MDI_WINDOW.MainForm_General_Settings tmpFORM;
                tmpFORM = MDI_WINDOW.GetMDI;
                tmpFORM.MenuWidth = Math.Abs(treeLiveMuf.Width);
                MDI_WINDOW.GetMDI = tmpFORM;
            }
            catch
            {
            }
        }


        /// <summary>
        /// Copies MUF readings into the title. With the box visible, only the reading is taken. For
        /// "MUF @ 50 MHz" the start is 0+6, and the length is the index of "MHZ" in the upper-cased
        /// text (9) minus 3. Substring(6, 6) gives "50 MHz", and the title becomes "MUF @ 50 MHz
        /// Live MUF calculator V7". With the box hidden, the whole text is used. Text without "MUF
        /// @ " leaves the title alone, and a range running past the end throws and is swallowed.
        /// </summary>
        private void lblGeneral_TextChanged(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (lblGeneral.Text.ToUpper().IndexOf("MUF @ ") > -1)
                {
                    if (lblGenVis)
                    {
                        this.Text = "MUF @ " + lblGeneral.Text.Substring(lblGeneral.Text.IndexOf("MUF @ ") + 6, lblGeneral.Text.ToUpper().IndexOf("MHZ") - 3) + "     Live MUF calculator V7";
                    }
                    else
                    {
                        this.Text = lblGeneral.Text + "     Live MUF calculator V7";
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Clicking the clock line hands focus to the tree instead of leaving it in the text box;
        /// lblGeneral_Click does the same for the status box.
        /// </summary>
        private void lblTime_Click(object sender, EventArgs e)
        {
            try
            {
                treeLiveMuf.Focus();
            }
            catch
            {
            }
        }

        private void lblGeneral_Click(object sender, EventArgs e)
        {
            try
            {
                treeLiveMuf.Focus();
            }
            catch
            {
            }
        }

        private void mnuLoadWinState_Click(object sender, EventArgs e)
        {
            try
            {
                // Manual rerun of the startup reload from the Windows menu. LOAD_WINDOW_STATUS's
                // own guard stops it overlapping a load already running.
                LOAD_WINDOW_STATUS();

                //lets reverse load the tab strip now all done
                REVERSE_TAB_LOAD(this.pnlTabs);
            }
            catch
            {
            }
        }

        private void treeLiveMuf_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                OPEN_MENU_EVENT();
            }
            catch
            {
            }
        }

        private void treeLiveMuf_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                OPEN_MENU_EVENT();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Only child nodes open anything. The parent node's text and the node's own text form the
        /// menu path passed to MENU_NODE_SELECT. boolSetWindowFocus then asks the next clock tick
        /// to focus the new child. Top-level nodes are ignored, and a null selection throws and is
        /// swallowed. AfterSelect and DoubleClick both land here, so double-clicking a node just
        /// selected sends the same request twice.
        /// </summary>
        private void OPEN_MENU_EVENT()
        {
            try
            {
                if (treeLiveMuf.SelectedNode.Parent != null)
                {
                    clsFORM_LOADERS.MENU_NODE_SELECT(treeLiveMuf.SelectedNode.Parent.Text, treeLiveMuf.SelectedNode.Text, true);
                    boolSetWindowFocus = true;
                }
            }
            catch
            {
            }
        }

        private void mnuHideClock_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                SHOW_HIDE_CLOCK();
            }
            catch
            {
            }
        }

        /// <summary>
        /// startup=1 applies the saved mnuShowHideClock value: 1 means hidden, and anything else
        /// means shown and is normalised to 0. Otherwise the current menu caption decides the
        /// toggle. "Hide clock" means the clock is showing now, so it is hidden and 1 is stored.
        /// Either way the result is written back to GetMDI.
        /// </summary>
        private void SHOW_HIDE_CLOCK(int startup = 0)
        {
            try
            {
                MDI_WINDOW.MainForm_General_Settings tmpFORM;
                tmpFORM = MDI_WINDOW.GetMDI;
                if (startup == 1)
                {
                    if (tmpFORM.mnuShowHideClock == 1)
                    {
                        lblTime.Visible = false;
                        mnuHideClock.Text = "Show clock";
                    }
                    else
                    {
                        lblTime.Visible = true;
                        mnuHideClock.Text = "Hide clock";
                        tmpFORM.mnuShowHideClock = 0;
                    }
                }
                else
                {
                    if (mnuHideClock.Text == "Hide clock")
                    {
                        lblTime.Visible = false;
                        mnuHideClock.Text = "Show clock";
                        tmpFORM.mnuShowHideClock = 1;
                    }
                    else
                    {
                        lblTime.Visible = true;
                        mnuHideClock.Text = "Hide clock";
                        tmpFORM.mnuShowHideClock = 0;
                    }
                }
                MDI_WINDOW.GetMDI = tmpFORM;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same scheme as SHOW_HIDE_CLOCK, applied to the status box with mnuShowHideMufLabel and
        /// the "Hide MUF box" caption. Each branch also copies the new visibility into lblGenVis,
        /// which data_pull_MAIN_DATA and mnuVersion_Click read.
        /// </summary>
        private void SHOW_HIDE_MUF_LABEL(int startup = 0)
        {
            try
            {
                MDI_WINDOW.MainForm_General_Settings tmpFORM;
                tmpFORM = MDI_WINDOW.GetMDI;
                if (startup == 1)
                {
                    if (tmpFORM.mnuShowHideMufLabel == 1)
                    {
                        lblGeneral.Visible = false;
                        lblGenVis = lblGeneral.Visible;
                        mnuShowHideMuf.Text = "Show MUF box";
                    }
                    else
                    {
                        lblGeneral.Visible = true;
                        lblGenVis = lblGeneral.Visible;
                        mnuShowHideMuf.Text = "Hide MUF box";
                        tmpFORM.mnuShowHideMufLabel = 0;
                    }
                }
                else
                {
                    if (mnuShowHideMuf.Text == "Hide MUF box")
                    {
                        lblGeneral.Visible = false;
                        lblGenVis = lblGeneral.Visible;
                        mnuShowHideMuf.Text = "Show MUF box";
                        tmpFORM.mnuShowHideMufLabel = 1;
                    }
                    else
                    {
                        lblGeneral.Visible = true;
                        lblGenVis = lblGeneral.Visible;
                        mnuShowHideMuf.Text = "Hide MUF box";
                        tmpFORM.mnuShowHideMufLabel = 0;
                    }
                }
                MDI_WINDOW.GetMDI = tmpFORM;
            }
            catch
            {
            }
        }

        private void mnuShowHideMuf_Click(object sender, EventArgs e)
        {
            try
            {
                SHOW_HIDE_MUF_LABEL();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Searches the children for one whose ActiveMdiChild equals this form's active child and
        /// focuses it. Errors here are logged through ERR_HND rather than ignored.
        /// </summary>
        private void frmMain_LostFocus(object sender, EventArgs e)
        {
            try
            {
                foreach (System.Windows.Forms.Form F in MdiChildren)
                {
                    if (F.ActiveMdiChild == this.ActiveMdiChild)
                    {
                        F.Focus();
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                ERROR_THINGS clsERROR = new ERROR_THINGS();
                clsERROR.ERR_HND("frmMain.LostFocus(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// On activation, the active child is sent to the back and brought straight to the front
        /// again, so it ends on top of the other children, and then takes focus.
        /// </summary>
        private void frmMain_Activated(System.Object sender, System.EventArgs e)
        {
            try
            {
                foreach (System.Windows.Forms.Form mdichild in this.MdiChildren)
                {
                    if (mdichild == this.ActiveMdiChild)
                    {
                        mdichild.SendToBack();
                        mdichild.BringToFront();
                        mdichild.Focus();
                        break;
                    }
                }
            }
            catch
            {
            }
        }

        //form pulling the supporting subs up
        private void data_pull_ADD_TABBED_FORM(string strTabName, string myHandle)
        {
            try
            {
                // publish_data handlers may be raised from any thread. Invoke runs AddTabPage on
                // the thread that owns the form and waits for it, so the tab strip is only changed
                // there. Any failure, such as a form without a handle yet, is swallowed and the
                // tab is not added.
                this.Invoke(new FORM_THINGS.enableupdate_ADD_TABBED_FORM(AddTabPage), new System.Object[] {
                    strTabName,
                    myHandle
                });
            }
            catch
            {
            }
        }

        private void data_pull_CHANGE_TABBED_FORM_TEXT(string strTabName, string myHandle)
        {
            try
            {
                this.Invoke(new FORM_THINGS.enableupdate_CHANGE_TABBED_FORM_TITLE(ChangeTabPage), new System.Object[] {
                    strTabName,
                    myHandle
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Delegate shape for the one-argument handle calls; data_pull_REMOVE_TABBED_FORM reuses it
        /// for RemoveTabPage.
        /// </summary>
        private delegate void enableupdate_SubFocusTabPage(string myHandle);

        private void data_pull_FOCUS_TABBED_FORM(string myHandle)
        {
            try
            {
                this.Invoke(new enableupdate_SubFocusTabPage(FocusTabPage), new System.Object[] {
                    myHandle
                });
            }
            catch
            {
            }
        }

        private void data_pull_REMOVE_TABBED_FORM(string myHandle)
        {
            try
            {
                this.Invoke(new enableupdate_SubFocusTabPage(RemoveTabPage), new System.Object[] {
                    myHandle
                });
            }
            catch
            {
            }
        }

        private void data_pull_MAIN_DATA(string data)
        {
            try
            {
                // The text always goes to the title through update_formtext, but goes into
                // lblGeneral only while the box is visible.
                this.Invoke(new FORM_THINGS.enableupdate_formtext(clsFORM_THINGS.update_formtext), new System.Object[] {
                    this,
                    data
                });
                if (lblGenVis)
                {
                    this.Invoke(new FORM_THINGS.enableupdate_textbox(clsFORM_THINGS.update_textbox), new System.Object[] {
                        lblGeneral,
                        data
                    });
                }

            }
            catch
            {
            }
        }

        private void data_pull_MENU_CHANGE(bool changedstuff)
        {
            try
            {
                if (changedstuff == true)
                {
                    // A true flag reloads the tree from the map files on the UI thread; false is
                    // ignored.
                    this.Invoke(new FORM_THINGS.enableupdate_LOAD_EMPTY_SUB(LOAD_TREE));
                }
            }
            catch
            {
            }
        }

        private delegate void dOPENCLOSE_A_FORM(string p, string c);

        /// <summary>
        /// Lets other code open a form by menu path, parent node text then child node text, carried
        /// over to the UI thread.
        /// </summary>
        private void data_pull_REMOTE_OPEN_FORM(string fParent, string fChild)
        {
            try
            {
                this.Invoke(new dOPENCLOSE_A_FORM(OPEN_A_FORM), new System.Object[] {
                    fParent,
                    fChild
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens the form through the same MENU_NODE_SELECT path a tree click uses.
        /// </summary>
        private void OPEN_A_FORM(string p, string c)
        {
            try
            {
                clsFORM_LOADERS.MENU_NODE_SELECT(p, c, true);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Keeps FORM_THINGS.Header_Text in step with every title change, including the progress
        /// messages Close_DND writes during shutdown.
        /// </summary>
        private void frmMain_TextChanged(object sender, EventArgs e)
        {
            try
            {
                FORM_THINGS.Header_Text = this.Text;
            }
            catch
            {
            }
        }

        //shutdown events11
        private void Close_DND()
        {
            // blnExitClose is set in the finally block, so Close_DND does its work only once. A
            // second call, such as FormClosing after mnuExit_Click, returns here.
            if (blnExitClose)
            {
                return;
            }
            try
            {
                // Raised before anything closes, so TabButton_Click and LastVisitedTab stop
                // reacting; publish_data.blnRaise is switched off at the same point.
                blnShutdown = true;
                publish_data.blnRaise = false;
            }
            catch
            {
            }

            try
            {
                // Window position is saved and both timers stopped before the children close. The
                // DoEvents loop below would otherwise let their ticks run during the close.
                clsFORM_THINGS.Form_position_On_Close(this, "", false);
                //tidy up timers
                tmrUpdateClock.Stop();
                tmrStartup.Stop();
            }
            catch
            {
            }

            //close all possible forms opened..
            try
            {
                string STR_TABS_OPEN = "";
                this.Text = "Closing down Live MUF.....";
                this.Refresh();
                System.Windows.Forms.Form tmpFRM = null;
                string c = "";
                FILE_THINGS clsFILE_THINGS = new FILE_THINGS();

                // STR_TABS_OPEN collects each tabbed form's AccessibleDefaultActionDescription,
                // which LOAD_WINDOW_STATUS later splits at '|' into a menu path. Entries are
                // prepended while the buttons are walked from index 0, the rightmost, upwards, so
                // the file lists the leftmost tab first. Reopening adds each form at the right end
                // and rebuilds the same order. Tabs A B C on screen are visited C, B, A and saved
                // as A, B, C.
                STR_TABS_OPEN = "";

                //close tabbed forms
                foreach (Control ctl in pnlTabs.Controls)
                {
                    if (ctl is Button)
                    {
                        try
                        {
                            if (ctl.AccessibleName != null && ctl.AccessibleName.Length > 0)
                            {
                                // The handle string is parsed back into a window handle, and
                                // Control.FromHandle finds the live form. Forms with an empty
                                // description are still closed but are left out of the saved list.
                                tmpFRM = (Form)Control.FromHandle((IntPtr)Convert.ToInt32(ctl.AccessibleName));
                                if (tmpFRM.AccessibleDefaultActionDescription != null && tmpFRM.AccessibleDefaultActionDescription.Length > 0)
                                {
                                    STR_TABS_OPEN = tmpFRM.AccessibleDefaultActionDescription + STRING_THINGS.GetVb_CrLf + STR_TABS_OPEN;
                                }
                                c = ctl.AccessibleName;

                                if (c.Length > 0)
                                {
                                    tmpFRM = (Form)Control.FromHandle((IntPtr)Convert.ToInt32(c));
                                    if (tmpFRM != null)
                                    {
                                        this.Text = "Closing " + tmpFRM.Name + ".....";
                                        try
                                        {
                                            // Activate and Select come before Close. The loop then
                                            // pumps messages and sleeps 50 ms at a time until the
                                            // form reports IsDisposed, so each child finishes
                                            // closing before the next one starts.
                                            tmpFRM.Activate();
                                            tmpFRM.Select();
                                            tmpFRM.Close();

                                            try
                                            {
                                                while (tmpFRM.IsDisposed == false)
                                                {
                                                    Application.DoEvents();
                                                    Thread.Sleep(50);
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                        catch
                                        {
                                        }
                                        try
                                        {
                                            tmpFRM = default;
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            ERROR_THINGS clsERROR = new ERROR_THINGS();
                            clsERROR.ERR_HND("frmMain_Close_DND_tabloop1(Tab:'" + ctl.Text + "' " + ex.ToString() + ")");
                        }
                    }
                    // Every control is hidden and the strip repainted as it is handled, so the
                    // tabs disappear one by one. An error on one tab is logged with its caption
                    // and the loop moves on.
                    ctl.Visible = false;
                    pnlTabs.Refresh();
                }

                //save list of forms to disk for loading on next start up
                clsFILE_THINGS.WRITE_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "form_load_list.dat", STR_TABS_OPEN, false);

                this.Text = "All forms closed down, now quitting.....";
                this.Refresh();
            }
            catch (Exception ex)
            {
                try
                {
                    ERROR_THINGS clsERROR = new ERROR_THINGS();
                    clsERROR.ERR_HND("frmMain_Close_DND(" + ex.ToString() + ")");
                    // Whatever failed, the finally block still sets blnExitClose, so the exit
                    // carries on.
                    this.Text = "Errors occured but still attempting to quit.....";
                }
                catch
                {
                }
            }
            finally
            {
                blnExitClose = true;
            }
        }

        //to tabs or not to tabs that is the question

        private void mnuEnableTabs_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                // The caption names the action the item will take, so it also shows which state
                // the strip is in now.
                if (mnuEnableTabs.Text == "Enable Tabs")
                {
                    TAB_STARTUP(true);
                }
                else
                {
                    TAB_STARTUP(false);
                }
            }
            catch
            {
            }
        }


        private void mnuMoveL_Click(object sender, EventArgs e)
        {
            try
            {
                // The handle is the AccessibleName that TabButton_MouseDown copied onto this menu
                // item on right-click.
                TabMoveLeft(((System.Windows.Forms.ToolStripMenuItem)sender).AccessibleName);
            }
            catch
            {
            }
        }

        private void mnuMoveR_Click(object sender, EventArgs e)
        {
            try
            {
                TabMoveRight(((System.Windows.Forms.ToolStripMenuItem)sender).AccessibleName);
            }
            catch
            {
            }
        }

        /// <summary>
        /// With left docking the highest index is leftmost, so moving a tab left raises its index
        /// by one. With 4 tabs, a tab at index 1 goes to index 2, and a tab already at index 3
        /// stays put. A null or empty handle does nothing.
        /// </summary>
        private void TabMoveLeft(string Myhandle)
        {
            try
            {
                if (Myhandle is object && Myhandle.Length > 0)
                {
                    foreach (Control ctl in pnlTabs.Controls)
                    {
                        if (ctl is Button && ctl.AccessibleName is object)
                        {
                            if (ctl.AccessibleName == Myhandle)
                            {
                                int c = pnlTabs.Controls.IndexOf(ctl);
                                if (c + 1 < pnlTabs.Controls.Count)
                                {
                                    pnlTabs.Controls.SetChildIndex(ctl, c + 1);
                                }

                                break;
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Mirror of TabMoveLeft: lowering the index by one moves the tab one place right. The tab
        /// at index 0 is already rightmost and stays.
        /// </summary>
        private void TabMoveRight(string Myhandle)
        {
            try
            {
                if (Myhandle is object && Myhandle.Length > 0)
                {
                    foreach (Control ctl in pnlTabs.Controls)
                    {
                        if (ctl is Button && ctl.AccessibleName is object)
                        {
                            if (ctl.AccessibleName == Myhandle)
                            {
                                int c = pnlTabs.Controls.IndexOf(ctl);
                                if (c - 1 > -1)
                                {
                                    pnlTabs.Controls.SetChildIndex(ctl, c - 1);
                                }

                                break;
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// bBegin scans from the highest index down, meeting the leftmost tab first; otherwise the
        /// scan runs up from 0, the rightmost. The first button with a handle is clicked and
        /// scrolled into view. The loop condition flips with the sign of the step, so one for
        /// statement covers both directions, and an empty strip runs no iteration.
        /// </summary>
        private void TabToBeginEnd(bool bBegin)
        {
            try
            {
                int Istart, Ifinish, Istep;
                if (bBegin)
                {
                    Istart = pnlTabs.Controls.Count - 1;
                    Ifinish = 0;
                    Istep = -1;
                }
                else
                {
                    Istart = 0;
                    Ifinish = pnlTabs.Controls.Count - 1;
                    Istep = 1;
                }

                Button btn = null;
                for (int i = Istart; Istep > 0 ? i <= Ifinish : i >= Ifinish; i += Istep)
                {
                    if (pnlTabs.Controls[i] is Button && pnlTabs.Controls[i].AccessibleName is object)
                    {
                        btn = (Button)pnlTabs.Controls[i];
                        TabButton_Click(btn, null);
                        pnlTabs.ScrollControlIntoView(btn);
                        pnlTabs.Update();
                        break;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// mnuScrollBegin and mnuScrollEnd share this handler; the sender's Name picks the
        /// direction.
        /// </summary>
        private void mnuScrollBegin_Click(object sender, EventArgs e)
        {
            try
            {
                if (((System.Windows.Forms.ToolStripMenuItem)sender).Name == "mnuScrollBegin")
                {
                    TabToBeginEnd(true);
                }
                else
                {
                    TabToBeginEnd(false);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The &lt; button goes to the previous tab on the left and &gt; to the next tab on the
        /// right, through TabToPrevNext.
        /// </summary>
        private void cmdTabL_Click(object sender, EventArgs e)
        {
            try
            {
                TabToPrevNext(true);
            }
            catch
            {
            }
        }

        private void cmdTabR_Click(object sender, EventArgs e)
        {
            try
            {
                TabToPrevNext(false);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Starts from the current tab's handle in tabLV[1]. bPrev steps one index higher, to the
        /// tab on the left; otherwise the step is one lower, to the right. With the current tab at
        /// index 2, previous is index 3 and next is index 1. At either end, or with no current tab,
        /// nothing happens.
        /// </summary>
        private void TabToPrevNext(bool bPrev)
        {
            try
            {
                int iCount = 0;
                if (bPrev)
                {
                    iCount = 1;
                }
                else
                {
                    iCount = -1;
                }

                for (int i = 0, loopTo = pnlTabs.Controls.Count - 1; i <= loopTo; i++)
                {
                    if (pnlTabs.Controls[i].AccessibleName is object && tabLV[1] == pnlTabs.Controls[i].AccessibleName)
                    {
                        if (i + iCount >= 0 && i + iCount < pnlTabs.Controls.Count)
                        {
                            if (pnlTabs.Controls[i + iCount] is Button && pnlTabs.Controls[i + iCount].AccessibleName is object)
                            {
                                FocusTabPage(pnlTabs.Controls[i + iCount].AccessibleName);
                            }
                        }

                        break;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// mnuScrollNext and mnuScrollPrev share this handler, split by the sender's Name.
        /// </summary>
        private void mnuScrollNext_Click(object sender, EventArgs e)
        {
            try
            {
                if (((ToolStripMenuItem)sender).Name == "mnuScrollNext")
                {
                    TabToPrevNext(false);
                }
                else
                {
                    TabToPrevNext(true);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Clicks every tab from index 0 upwards. Each click activates its child and pushes it into
        /// the tabLV history. The last click, on the leftmost tab, leaves that tab active with its
        /// form on top. The history then holds the three leftmost tabs when at least three exist.
        /// </summary>
        private void REVERSE_TAB_LOAD(Panel t)
        {
            try
            {
                string strHandle = "";
                for (int i = 0, loopTo = t.Controls.Count - 1; i <= loopTo; i++)
                {
                    if (t.Controls[i].AccessibleName is not null)
                    {
                        strHandle = t.Controls[i].AccessibleName;
                        if (strHandle.Length > 0)
                        {
                            FocusTabPage(strHandle);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ERROR_THINGS clsERROR = new ERROR_THINGS();
                clsERROR.ERR_HND("REVERSE_TAB_LOAD(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Shows or hides the tab strip and sets the menu caption to the opposite action. The
        /// choice is stored in tabViewVisible for the next start.
        /// </summary>
        private void TAB_STARTUP(bool seevalue)
        {
            try
            {
                MDI_WINDOW.MainForm_General_Settings tmpFORM;
                tmpFORM = MDI_WINDOW.GetMDI;
                if (seevalue == true)
                {
                    pnlBtnHolder.Visible = true;
                    mnuEnableTabs.Text = "Disable Tabs";
                    tmpFORM.tabViewVisible = true;
                }
                else
                {
                    pnlBtnHolder.Visible = false;
                    mnuEnableTabs.Text = "Enable Tabs";
                    tmpFORM.tabViewVisible = false;
                }
                MDI_WINDOW.GetMDI = tmpFORM;
            }
            catch
            {
            }
        }


        /// <summary>
        /// Focusing a tab is done by simulating a click on its button; an unknown handle does
        /// nothing.
        /// </summary>
        private void FocusTabPage(string Myhandle)
        {
            try
            {
                foreach (Control ctl in pnlTabs.Controls)
                {
                    if (ctl is Button && ctl.AccessibleName is not null)
                    {
                        if (ctl.AccessibleName == Myhandle)
                        {
                            TabButton_Click((Button)ctl, null);
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ERROR_THINGS clsERROR = new ERROR_THINGS();
                clsERROR.ERR_HND("frmMain.SubFocusTabPage(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Builds an auto-sized, left-docked button captioned with the tab name, with underscores
        /// shown as spaces, and keyed by the handle. It is added hidden while layout is suspended.
        /// It is then moved to index 0 so it docks at the right end, clicked so it becomes the
        /// current tab, and shown.
        /// </summary>
        private void AddTabPage(string strTabName, string Myhandle)
        {
            try
            {
                System.Windows.Forms.Button tmpBTN = new System.Windows.Forms.Button();
                //autosize
                tmpBTN.MaximumSize = new Size(1000, 20);
                tmpBTN.AutoSize = true;
                tmpBTN.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                tmpBTN.Text = strTabName.Replace("_", " ");
                tmpBTN.AccessibleName = Myhandle;
                tmpBTN.Dock = DockStyle.Left;
                tmpBTN.BackColor = pnlTabs.BackColor;
                tmpBTN.Margin = new Padding(0, 0, 0, 0);
                tmpBTN.Padding = new Padding(0, 0, 0, 0);
                tmpBTN.TextAlign = ContentAlignment.TopCenter;
                tmpBTN.UseVisualStyleBackColor = true;
                tmpBTN.UseCompatibleTextRendering = true;
                tmpBTN.Font = new System.Drawing.Font("Arial", 7.3f, FontStyle.Regular);
                tmpBTN.Visible = false;

                tmpBTN.Click += TabButton_Click;
                tmpBTN.MouseDown += TabButton_MouseDown;
                tmpBTN.MouseMove += TabButton_MouseMove;
                tmpBTN.MouseUp += TabButton_MouseUp;

                pnlTabHolder.SuspendLayout();
                pnlTabs.SuspendLayout();
                pnlTabs.Controls.Add(tmpBTN);
                // pnlTabs is made taller than its 20-pixel holder by the scroll bar height, so its
                // horizontal scroll bar lies below the holder's edge and is cut off. The < and >
                // buttons in pnlBtn stand in for it, and tabShowButtons shows them only while the
                // scroll bar is present.
                pnlTabs.Height = 20 + SystemInformation.HorizontalScrollBarHeight;
                pnlTabHolder.Size = new Size(pnlTabs.Width - SystemInformation.VerticalScrollBarWidth, 20);
                pnlTabs.Controls.SetChildIndex(tmpBTN, 0);
                TabButton_Click(tmpBTN, null);
                tmpBTN.Visible = true;
                pnlTabs.ResumeLayout();
                pnlTabHolder.ResumeLayout();
                //me.size to have autoscroll
                pnlTabs.Refresh();
                this.Refresh();
                pnlTabs.Refresh();
                // Scroll state is read only after the repaints above, once layout has run for the
                // new button.
                tabShowButtons(pnlTabs.HorizontalScroll.Visible, pnlBtn);
            }
            catch (Exception ex)
            {
                ERROR_THINGS clsERROR = new ERROR_THINGS();
                clsERROR.ERR_HND("frmMain.AddTabPage(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Makes pnl visible exactly when bScroll is true, setting Visible only when it differs
        /// from the wanted value.
        /// </summary>
        private void tabShowButtons(bool bScroll, Panel pnl)
        {
            try
            {
                if (bScroll)
                {
                    if (pnl.Visible == false)
                    {
                        pnl.Visible = true;
                    }
                }
                else
                {
                    if (pnl.Visible == true)
                    {
                        pnl.Visible = false;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Drag state for one tab button. StartDrag is set on mouse down and dragging once the
        /// mouse moves before release. startX and startY are the press point inside the button.
        /// EndPoint is the button's would-be position in panel coordinates.
        /// </summary>
        internal class TAB_MOVE
        {
            internal bool StartDrag;
            internal bool dragging;
            internal int startX, startY;
            internal Point EndPoint;

            public TAB_MOVE(bool StartDrag, bool dragging, int startX, int startY, Point EndPoint)
            {
                try
                {
                    this.StartDrag = StartDrag;
                    this.dragging = dragging;
                    this.startX = startX;
                    this.startY = startY;
                    this.EndPoint = EndPoint;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Replaced with a fresh idle state after every mouse-up.
        /// </summary>
        private TAB_MOVE stTAB = new TAB_MOVE(false, false, 0, 0, new Point(0, 0));

        /// <summary>
        /// Every press starts a possible drag. A right press also copies the button's caption into
        /// the Close item and its handle onto the close, close-others and move items, then attaches
        /// ctxRFT_Menu, so the menu acts on the tab that was pressed.
        /// </summary>
        private void TabButton_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                stTAB = new TAB_MOVE(true, false, e.X, e.Y, new Point(0, 0));
                if ((e.Button == MouseButtons.Right))
                {
                    mnuCloseTab.Text = "Close " + ((Button)sender).Text + "?";
                    mnuCloseTab.AccessibleName = ((Button)sender).AccessibleName;
                    mnuCloseAllOtherTabs.AccessibleName = ((Button)sender).AccessibleName;
                    mnuMoveL.AccessibleName = ((Button)sender).AccessibleName;
                    mnuMoveR.AccessibleName = ((Button)sender).AccessibleName;
                    ((Button)sender).ContextMenuStrip = ctxRFT_Menu;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// While dragging, EndPoint is the button's location shifted by how far the mouse has moved
        /// from the press point. The cursor shows PanEast or PanWest for the direction, or Default
        /// when there is no horizontal shift.
        /// </summary>
        private void TabButton_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (stTAB.StartDrag)
                {
                    ((Button)sender).Cursor = Cursors.SizeAll;
                    stTAB.dragging = true;
                    stTAB.EndPoint = new Point(((Button)sender).Location.X + (e.X - stTAB.startX), ((Button)sender).Location.Y + (e.Y - stTAB.startY));
                    if (stTAB.EndPoint.X > ((Button)sender).Location.X)
                    {
                        ((Button)sender).Cursor = Cursors.PanEast;
                    }
                    else if (stTAB.EndPoint.X < ((Button)sender).Location.X)
                    {
                        ((Button)sender).Cursor = Cursors.PanWest;
                    }
                    else
                    {
                        ((Button)sender).Cursor = Cursors.Default;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// A drop counts only if the mouse moved at least 15 pixels horizontally from the press
        /// point. A tab's midpoint is Location.X plus half its width. Index 0, the rightmost, is
        /// chosen if the drop lies right of its midpoint. Any other index is chosen if the drop
        /// lies left of its midpoint, and the last match wins. With midpoints 250, 150, 50 and a
        /// drop at X 120, index 1 matches and index 2 does not, so the button moves to index 1.
        /// </summary>
        private void TabButton_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                Button btn = (Button)sender;
                if (stTAB.dragging)
                {
                    Panel newPnl = (Panel)btn.Parent;
                    int iNext = 1, iSwitch = -1;
                    if (Math.Abs(Math.Abs(stTAB.startX) - Math.Abs(e.X)) >= 15)
                    {
                        for (int i = 0, loopTo = newPnl.Controls.Count - 1; i <= loopTo; i++)
                        {
                            if (newPnl.Controls[i] is Button && newPnl.Controls[i].AccessibleName is not null)
                            {
                                iNext = ((Button)newPnl.Controls[i]).Location.X + Convert.ToInt32(((Button)newPnl.Controls[i]).Width / 2);
                                if (i == 0)
                                {
                                    if (stTAB.EndPoint.X > iNext)
                                    {
                                        iSwitch = i;
                                    }
                                }
                                else if (stTAB.EndPoint.X < iNext)
                                {
                                    iSwitch = i;
                                }
                            }
                        }

                        if (iSwitch > -1)
                        {
                            pnlTabs.SuspendLayout();
                            pnlTabs.Controls.SetChildIndex(btn, iSwitch);
                            TabButton_Click(btn, null);
                            pnlTabs.ResumeLayout();
                        }
                    }
                }

                btn.Cursor = Cursors.Default;
                stTAB = new TAB_MOVE(false, false, 0, 0, new Point(0, 0));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Highlights the clicked button in LightYellow and resets any other highlighted button to
        /// the strip's colour, then shifts the tabLV history. It finds the MDI child whose handle
        /// string matches, restores it if minimised, and brings it to the front, activated and
        /// focused. A button with no handle text skips activation.
        /// </summary>
        private void TabButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (blnShutdown)
                {
                    return;
                }

                Button btn = (Button)sender;
                Panel newPnl = (Panel)btn.Parent;
                string strTab = "", Myhandle = "";

                foreach (Control ctl in newPnl.Controls)
                {
                    if (ctl is Button && ctl.AccessibleName is not null)
                    {
                        if ((Button)ctl == btn)
                        {
                            ((Button)ctl).BackColor = Color.LightYellow;
                            Myhandle = ((Button)ctl).AccessibleName;
                            strTab = ((Button)ctl).Text;
                        }
                        else if (((Button)ctl).BackColor != ((Button)ctl).Parent.BackColor)
                        {
                            ((Button)ctl).BackColor = ((Button)ctl).Parent.BackColor;
                            ((Button)ctl).Refresh();
                        }
                    }
                }

                int I = 0;

                // History shift: [2..3] move to [4..5], [0..1] move to [2..3], and the clicked tab
                // takes [0..1]. Clicking the current tab again still shifts, so it can appear in
                // two slots.
                tabLV[4] = tabLV[2];
                tabLV[5] = tabLV[3];

                tabLV[2] = tabLV[0];
                tabLV[3] = tabLV[1];

                tabLV[0] = strTab;
                tabLV[1] = Myhandle;

                if (Myhandle.Length > 0)
                {
                    MDI_WINDOW.MainForm_General_Settings tmpMF;
                    tmpMF = MDI_WINDOW.GetMDI;
                    I = 0;
                    for (; I <= MdiChildren.Length - 1; I++)
                    {
                        if (MdiChildren[I].Handle.ToString() == Myhandle)
                        {
                            if (MdiChildren[I].WindowState == FormWindowState.Minimized)
                            {
                                MdiChildren[I].WindowState = FormWindowState.Normal;
                            }

                            MdiChildren[I].BringToFront();
                            MdiChildren[I].Activate();
                            MdiChildren[I].Focus();
                            break;
                        }
                    }

                    pnlTabs.ScrollControlIntoView(btn);
                    btn.Refresh();
                    newPnl.Refresh();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Renames the button keyed by the handle. An auto-sized button may change width, so the
        /// need for scroll buttons is checked again.
        /// </summary>
        private void ChangeTabPage(string strTab, string Myhandle)
        {
            try
            {
                foreach (Control ctl in pnlTabs.Controls)
                {
                    if (ctl is Button && ctl.AccessibleName is not null)
                    {
                        if (ctl.AccessibleName == Myhandle)
                        {
                            ((Button)ctl).Text = strTab;
                            break;
                        }
                    }
                }

                tabShowButtons(pnlTabs.HorizontalScroll.Visible, pnlBtn);
            }
            catch (Exception ex)
            {
                ERROR_THINGS clsERROR = new ERROR_THINGS();
                clsERROR.ERR_HND("frmMain.ChangeTabPage(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Focuses the tab stored in tabLV[5], the one visited two clicks before the current one,
        /// if a button with that handle still exists. Empty history or a closed tab does nothing.
        /// </summary>
        private void LastVisitedTab()
        {
            try
            {
                if (blnShutdown)
                {
                    return;
                }

                if (!string.IsNullOrEmpty(tabLV[5]))
                {
                    foreach (Control ctl in pnlTabs.Controls)
                    {
                        if (ctl is Button && ctl.AccessibleName is not null)
                        {
                            if (ctl.AccessibleName == tabLV[5])
                            {
                                FocusTabPage(tabLV[5]);
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ERROR_THINGS clsERROR = new ERROR_THINGS();
                clsERROR.ERR_HND("frmMain.tab_last_visited(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Removes the first button keyed by the handle, then moves focus to the older tab in the
        /// history and checks again whether scroll buttons are needed. An unknown handle removes
        /// nothing but still runs both follow-up steps.
        /// </summary>
        private void RemoveTabPage(string Myhandle)
        {
            try
            {
                int iRemove = -1;
                for (int i = 0; i <= pnlTabs.Controls.Count - 1; i++)
                {
                    if (pnlTabs.Controls[i] is Button)
                    {
                        if (pnlTabs.Controls[i].AccessibleName != null)
                        {
                            if (pnlTabs.Controls[i].AccessibleName == Myhandle)
                            {
                                iRemove = i;
                                break;
                            }
                        }
                    }
                }

                if (iRemove > -1)
                {
                    pnlTabs.SuspendLayout();
                    Button btn = (Button)pnlTabs.Controls[iRemove];
                    pnlTabs.Controls.Remove(btn);
                    btn = new Button();
                    btn.Dispose();
                    pnlTabs.ResumeLayout();
                }

                LastVisitedTab();
                tabShowButtons(pnlTabs.HorizontalScroll.Visible, pnlBtn);
            }
            catch (Exception ex)
            {
                ERROR_THINGS clsERROR = new ERROR_THINGS();
                clsERROR.ERR_HND("frmMain.RemoveTabPage(" + ex.ToString() + ")");
            }
        }

        private void sptMainSplit_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Double-clicking the splitter collapses a visible tree or opens a hidden one.
                SHOW_HIDE_MENU(0, true);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Collapses or opens the tree with a stepped animation, calling DoEvents between steps so
        /// each width is drawn. It collapses only when the tree is visible, wider than 3 pixels and
        /// dblLeft is set. A startup call with the tree hidden only fixes the menu caption; every
        /// other call opens the tree. MenuVisible and MenuWidth are written back to GetMDI at the
        /// end.
        /// </summary>
        private void SHOW_HIDE_MENU(int startup = 0, bool dblLeft = false)
        {
            try
            {
                MDI_WINDOW.MainForm_General_Settings tmp_MF;
                tmp_MF = MDI_WINDOW.GetMDI;
                tmp_MF.MenuVisible = treeLiveMuf.Visible;
                if (treeLiveMuf.Visible == true & treeLiveMuf.Width > 3 && dblLeft == true)
                {
                    // Collapse example: width 150 is kept in intTreeSize, then stepped through
                    // 150, 140 and on down to 20. At 10 the loop stops, since any value under 12
                    // ends it. The tree is then set to 3 pixels, the splitter turns Yellow and the
                    // tree is hidden.
                    intTreeSize = treeLiveMuf.Width;
                    int I = 0;
                    //hide the menu
                    sptMainSplit.Refresh();
                    treeLiveMuf.Refresh();
                    this.ResetMouseEventArgs();
                    I = intTreeSize;
                    for (; I >= 3; I += -10)
                    {
                        if (I < 12)
                        {
                            break;
                        }

                        treeLiveMuf.Width = I;
                        Application.DoEvents();
                    }

                    treeLiveMuf.Width = 3;
                    sptMainSplit.Width = 3;

                    sptMainSplit.BackColor = Color.Yellow;
                    tmp_MF.MenuVisible = false;
                    mnuLeftMenu.Text = "Show Left Menu";
                    treeLiveMuf.Visible = false;
                }
                else if (startup == 1 & treeLiveMuf.Visible == false)
                {
                    mnuLeftMenu.Text = "Show Left Menu";
                }
                else
                {
                    //show the menu    
                    sptMainSplit.BackColor = Color.LightGray;
                    sptMainSplit.Width = 2;
                    // Open example: a remembered width outside 30..250 becomes 150. Widths 3, 13
                    // and on up to 143 are drawn, then the width is set to exactly 150 and stored
                    // as MenuWidth.
                    if (intTreeSize < 30)
                    {
                        intTreeSize = 150;
                    }
                    else if (intTreeSize > 250)
                    {
                        intTreeSize = 150;
                    }

                    int I = 0;
                    treeLiveMuf.Width = 3;
                    treeLiveMuf.Visible = true;

                    I = 3;
                    for (; I <= intTreeSize; I += 10)
                    {
                        treeLiveMuf.Width = I;
                        Application.DoEvents();
                    }

                    treeLiveMuf.Width = intTreeSize;
                    tmp_MF.MenuVisible = true;
                    tmp_MF.MenuWidth = treeLiveMuf.Width;
                    mnuLeftMenu.Text = "Hide Left Menu";
                }

                MDI_WINDOW.GetMDI = tmp_MF;
                // After either change, a focus request is sent with this form's own handle, and
                // the splitter width is reset to 2.
                clsFORM_THINGS.FOCUS_TABBED_FORM(this.Handle.ToString());
                sptMainSplit.Width = 2;
            }
            catch
            {
            }
        }

        /// <summary>
        /// e.X is measured from the splitter, so e.X plus the tree width estimates where the drag
        /// ended. A hidden tree of width 3 released at e.X 20 gives 23 &gt; 10 and is opened. A
        /// visible tree of width 30 released at e.X 10 gives 40 &lt; 50 and is collapsed.
        /// </summary>
        private void sptMainSplit_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.X + treeLiveMuf.Width > 10 & treeLiveMuf.Visible == false)
                {
                    SHOW_HIDE_MENU();
                }
                else if (e.X + treeLiveMuf.Width < 50 & treeLiveMuf.Visible == true)
                {
                    sptMainSplit.SplitPosition = treeLiveMuf.Width;
                    SHOW_HIDE_MENU(0, true);
                }
            }
            catch
            {
            }
        }

        //main menu buttons
        private void mnuVersion_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                // Version details go into the status box when it is visible, otherwise into the
                // title. That text lacks "MUF @ ", so the box's TextChanged handler leaves the
                // title alone.
                APP_THINGS clsAPP_THINGS = new APP_THINGS();
                if (lblGenVis == true)
                {
                    lblGeneral.Text = "Version Information: " + clsAPP_THINGS.Version_Details();

                }
                else
                {
                    this.Text = "Version Information: " + clsAPP_THINGS.Version_Details() + "     Live MUF calculator V7";
                }

            }
            catch
            {
            }
        }

        private void mnuHistory_Click(object sender, EventArgs e)
        {
            try
            {
                clsFORM_LOADERS.HELP_FORMS("history");
            }
            catch
            {
            }
        }

        private void mnuDesktopShortcut_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                // The cursor shows AppStarting while the shortcut is created and is reset in
                // finally, whether or not the step worked.
                this.Cursor = Cursors.AppStarting;
                WSHELL_OBJECTS objSHELL = new WSHELL_OBJECTS();
                objSHELL.CREATE_DESKTOP_ICON();
            }
            catch (Exception ex)
            {
                ERROR_THINGS clsERROR = new ERROR_THINGS();
                clsERROR.ERR_HND("mnuDesktopShortcut_Click(" + ex.ToString() + ")");
            }

            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void mnuSaveSettings_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                try
                {
                    // Exceptions from SETTINGS_SAVER_STARTER are swallowed here, so the status box
                    // reports Settings saved either way.
                    clsCLOSE_APP.SETTINGS_SAVER_STARTER();
                }
                catch
                {
                }
                this.Cursor = Cursors.Default;
                lblGeneral.Text = "Settings saved";
            }
            catch (Exception ex)
            {
                ERROR_THINGS clsERROR = new ERROR_THINGS();
                clsERROR.ERR_HND("mnuSaveSettings_Click(" + ex.ToString() + ")");
            }
        }

        private void mnuConvertV6Db_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                // Applies the statements in indexes.dat through ADO_BASE.APPLY_INDEXES and shows
                // whatever text that call returns.
                System.Windows.Forms.MessageBox.Show("This may take a few seconds, please wait", "UPDATE INDEXES (SQLite only)", MessageBoxButtons.OK);
                this.Cursor = Cursors.AppStarting;
                System.Windows.Forms.MessageBox.Show(ADO_BASE.APPLY_INDEXES(FILE_THINGS.clsFILE_PATHS.strBaseMufPathMapping + "indexes.dat"), "COMPLETED INDEX UPDATE", MessageBoxButtons.OK);
                this.Cursor = Cursors.Default;
            }
            catch
            {
            }
        }

        private void mnuMainHelp_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                clsFORM_LOADERS.HELP_FORMS("Live MUF guide");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Closes the form behind the right-clicked tab. If the handle no longer maps to a live
        /// form, only the orphaned button is removed. Otherwise the form is activated, selected and
        /// closed. The method then waits in 50 ms steps, pumping messages, until the form is
        /// disposed.
        /// </summary>
        private void mnuCloseTab_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                Form tmpFRM = null;
                try
                {
                    tmpFRM = (Form)Control.FromHandle((IntPtr)Convert.ToInt32(mnuCloseTab.AccessibleName));
                }
                catch
                {
                }
                if (tmpFRM == null)
                {
                    RemoveTabPage(mnuCloseTab.AccessibleName);
                }
                else
                {
                    try
                    {
                        tmpFRM.Activate();
                        tmpFRM.Select();
                        tmpFRM.Close();
                        try
                        {
                            while (tmpFRM.IsDisposed == false)
                            {
                                Application.DoEvents();
                                Thread.Sleep(50);
                            }
                        }
                        catch
                        {
                        }
                    }
                    catch
                    {
                    }
                    try
                    {
                        tmpFRM = default;
                    }
                    catch
                    {
                        this.Refresh();
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Closes every MDI child except the one behind the right-clicked tab, one at a time. Each
        /// form's Name shows in the title, and the code waits until that form is disposed before
        /// moving on. The title saved first is restored at the end. A handle with no live form only
        /// removes that tab.
        /// </summary>
        private void mnuCloseAllOtherTabs_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                Form tmpFRM = null;

                try
                {
                    tmpFRM = (Form)Control.FromHandle((IntPtr)Convert.ToInt32(mnuCloseAllOtherTabs.AccessibleName));
                }
                catch
                {
                }
                string strText = this.Text;

                if (tmpFRM is null)
                {
                    RemoveTabPage(mnuCloseAllOtherTabs.AccessibleName);
                }
                else
                {
                    foreach (Form c in this.MdiChildren)
                    {
                        if (tmpFRM != c)
                        {
                            this.Text = "Closing " + c.Name + ".....";
                            pnlTabs.Refresh();
                            try
                            {
                                c.Activate();
                                c.Select();
                                c.Close();
                                try
                                {
                                    while (c.IsDisposed == false)
                                    {
                                        Application.DoEvents();
                                        Thread.Sleep(50);
                                    }
                                }
                                catch
                                {
                                }
                            }
                            catch
                            {
                            }
                            try
                            {
                                c.Dispose();
                            }
                            catch
                            {
                                this.Refresh();
                            }
                        }
                    }
                }
                this.Text = strText;
            }
            catch (Exception ex)
            {
                ERROR_THINGS clsERROR = new ERROR_THINGS();
                clsERROR.ERR_HND("mnuCloseAllOtherTabs_Click(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Every 15 s, while the database type is "q" and ADO_SQLite.spotstodo is set, a trivial
        /// SELECT runs against the spots database. When that call reports failure, spotstodo is
        /// cleared and later ticks do nothing until something sets it again.
        /// </summary>
        private void tmrMySQL_Tick(object sender, EventArgs e)
        {
            ERROR_THINGS clsERROR = new ERROR_THINGS();
            //MAKE SURE THAT SQLite is kept open
            try
            {
                if (ADO_BASE.GetCon.strDatabaseType == "q")
                {
                    if (ADO_SQLite.spotstodo)
                    {
                        if (!ADO_BASE.EXECUTE_NO_RETURN_SQL("q", "Select 1+1 as TEST;", ADO_BASE.DataBaseType.spots, true, true))
                        {
                            ADO_SQLite.spotstodo = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                clsERROR.ERR_HND("tmrMySQL_Tick(" + ex.ToString() + ")");
            }
        }

        private void mnuCompactDatabases_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing happens unless the user answers Yes. The callsign database is compacted
                // only for type "a". The spots database is passed to MS_ACCESS_COMPACT for every
                // database type.
                if (clsFORM_THINGS.YN_MESSAGE("This will compact your callsign and spot databases." +
                STRING_THINGS.GetVb_CrLf + "Please check the error file after this as this could trash the files.." + STRING_THINGS.GetVb_CrLf + "ARE YOU REALLY SURE YOU WANT TO DO THIS?????", "Compact MS Access / SQLite databases", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
                {
                    this.Cursor = Cursors.WaitCursor;
                    if (ADO_BASE.GetCon.strDatabaseType == "a")
                    {
                        ADO_ACCESS.MS_ACCESS_COMPACT(ADO_BASE.GetCon.strDbPathCall, ADO_BASE.DataBaseType.callloc);
                    }

                    ADO_ACCESS.MS_ACCESS_COMPACT(ADO_BASE.GetCon.strDbPathSpots, ADO_BASE.DataBaseType.spots);
                    this.Cursor = Cursors.Default;
                    System.Windows.Forms.MessageBox.Show("Compact complete, please check the error file just in case...", "Compact MS Access / SQLite databases", MessageBoxButtons.OK);
                }
            }
            catch (Exception ex)
            {
                ERROR_THINGS clsERROR = new ERROR_THINGS();
                clsERROR.ERR_HND("mnuCompactDatabases_Click(" + ex.ToString() + ")");
                this.Cursor = Cursors.Default;
            }
        }

        private void mnuCompactDDE_Click(object sender, EventArgs e)
        {
            try
            {
                if (clsFORM_THINGS.YN_MESSAGE("This will compact your DDE and AGW databases." + 
                STRING_THINGS.GetVb_CrLf + "Please check the error file after this as this could trash the files.." + STRING_THINGS.GetVb_CrLf + "ARE YOU REALLY SURE YOU WANT TO DO THIS?????", "Compact SQLite databases", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
                {
                    this.Cursor = Cursors.WaitCursor;
                    //unhook DDE just in case
                    MY_DDE.STOP_DDE_SERVER_APP();
                    MY_DDE.CLOSE_DDE_DATASOURCE();

                    //compact databases
                    ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD("q", "delete from tbl_dde;", ADO_BASE.DataBaseType.dde, false);
                    ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD("q", "vacuum;", ADO_BASE.DataBaseType.dde, false);
                    if (MY_DDE.GetDDE("DDE", MY_DDE.dDDE, true).blnDDE_ENABLED == true)
                    {
                        MY_DDE.START_DDE_SERVER_APP();
                    }

                    if (MY_DDE.GetDDE("DDE", MY_DDE.dDDE, true).blnDDE_ENABLED == true)
                    {
                        MY_DDE.OPEN_DDE_DATASOURCE();
                    }

                    MY_DDE.STOP_AGW_SERVER_APP();
                    ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD("q", "delete from tbl_agw;", ADO_BASE.DataBaseType.dde, false);
                    ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD("q", "vacuum;", ADO_BASE.DataBaseType.dde, false);
                    if (socket_to_me.GetName("DXC", socket_to_me.sAt1, true).chkEnableAGW == true)
                    {
                        MY_DDE.START_AGW_SERVER_APP();
                    }

                    this.Cursor = Cursors.Default;
                    System.Windows.Forms.MessageBox.Show("Compact complete, please check the error file just in case...", "Compact SQLite databases", MessageBoxButtons.OK);
                }
            }
            catch (Exception ex)
            {
                ERROR_THINGS clsERROR = new ERROR_THINGS();
                clsERROR.ERR_HND("mnuCompactDatabases_Click(" + ex.ToString() + ")");
                this.Cursor = Cursors.Default;
            }
        }

        private void mnuWebsite_Click(object sender, EventArgs e)
        {
            try
            {
                //open the main forum webpage
                USER_THINGS.User_Details myUser = USER_THINGS.GetUserDetail;
                // The forum address is the stored web base plus a query string carrying the user's
                // callsign and forum key. It is opened with the browser path from the user
                // details.
                clsFORM_THINGS.START_INTERNET_EXPLORER_ETC(myUser.strBrowserPath, FILE_THINGS.clsFILE_PATHS.strWebPrirarixBase + "default.aspx?menu=26000&LOGINID=" + myUser.strCallsign + "&LOGINKEY=" + myUser.txtForumKey);
            }
            catch
            {
            }
        }

        private void mnuArchiveData_Click(object sender, EventArgs e)
        {
            try
            {
                // Runs only for database types "a" and "q", compared in lower case. After
                // ARCHIVE_DATA returns the archive path, SQLite gets VACUUM and Access gets both
                // databases compacted. The path is shown at the end.
                if ((ADO_BASE.GetCon.strDatabaseType.ToLower() == "a") | (ADO_BASE.GetCon.strDatabaseType.ToLower() == "q"))
                {
                    if (clsFORM_THINGS.YN_MESSAGE("This will archive the spot database. The app will be locked during the process and this could take some time.." + 
                    STRING_THINGS.GetVb_CrLf + "A copy of the database will be made then all spot, chat,announce, wwv, muf data etc will be deleted.." + STRING_THINGS.GetVb_CrLf + "If your data is important to you I would recommend you click cancel and manually make a " + STRING_THINGS.GetVb_CrLf + "copy of the file spots.mdb then return here..... " + STRING_THINGS.GetVb_CrLf + "ARE YOU REALLY SURE YOU WANT TO DO THIS?????", "Archive spot database", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
                    {
                        this.Cursor = Cursors.WaitCursor;
                        string strPath = ADO_ACCESS.ARCHIVE_DATA(ADO_BASE.GetCon.strDbPathSpots, ADO_BASE.DataBaseType.spots);
                        if (ADO_BASE.GetCon.strDatabaseType.ToLower() == "q")
                        {
                            ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, "VACUUM;", ADO_BASE.DataBaseType.spots, true);
                        }
                        else if (ADO_BASE.GetCon.strDatabaseType.ToLower() == "a")
                        {
                            ADO_ACCESS.MS_ACCESS_COMPACT(ADO_BASE.GetCon.strDbPathCall, ADO_BASE.DataBaseType.callloc);
                            ADO_ACCESS.MS_ACCESS_COMPACT(ADO_BASE.GetCon.strDbPathSpots, ADO_BASE.DataBaseType.spots);
                        }
                        this.Cursor = Cursors.Default;
                        System.Windows.Forms.MessageBox.Show("Archive complete, please check the error file just in case... " + STRING_THINGS.GetVb_CrLf + "Data archived in " + strPath, "Archive spot database", MessageBoxButtons.OK);
                    }
                }
            }
            catch (Exception ex)
            {
                ERROR_THINGS clsERROR = new ERROR_THINGS();
                clsERROR.ERR_HND("mnuCompactDatabases_Click(" + ex.ToString() + ")");
                this.Cursor = Cursors.Default;
            }
        }
        private void mnuDbUpdateDatatypes_Click(object sender, EventArgs e)
        {
            try
            {
                // After a Yes, calls ADO_BASE.SET_LOCATOR_LENGTH, then tells the user to compact
                // the databases.
                if (clsFORM_THINGS.YN_MESSAGE("This will change the precision of the numeric data storage to double (Only data after this update will be double precision) and locators will be stored as 12 characters. The app will be locked during the process and this could take some time.." + STRING_THINGS.GetVb_CrLf + "If your data is important to you I would recommend you click cancel and manually make a " + STRING_THINGS.GetVb_CrLf + "copy of the file spots.mdb then return here..... " + STRING_THINGS.GetVb_CrLf + "ARE YOU REALLY SURE YOU WANT TO DO THIS?????", "Alter precision in the databases", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
                {
                    this.Cursor = Cursors.WaitCursor;
                    ADO_BASE.SET_LOCATOR_LENGTH();
                    this.Cursor = Cursors.Default;
                    System.Windows.Forms.MessageBox.Show("Update complete, please check the error file just in case... " + STRING_THINGS.GetVb_CrLf + "You will need to run the compact main databases now or you will find data access is slow!", "Alter precision in MS Access spot database", MessageBoxButtons.OK);
                }
            }
            catch (Exception ex)
            {
                ERROR_THINGS clsERROR = new ERROR_THINGS();
                clsERROR.ERR_HND("mnuDbUpdateDatatypes_Click(" + ex.ToString() + ")");
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Closes the form for myHandle only when some tab button carries that handle; a form
        /// without a tab is left open. The loop stops at the match whether or not Close succeeds.
        /// </summary>
        private void KILL_FORM_BY_HANDLE(string myHandle)
        {
            try
            {
                Form tmpFRM = null;
                string c = null;
                try
                {
                    foreach (Control ctl in pnlTabs.Controls)
                    {
                        if (ctl is Button)
                        {
                            c = ctl.AccessibleName;
                            if (c.Length > 0)
                            {
                                tmpFRM = (Form)Control.FromHandle((IntPtr)Convert.ToInt32(myHandle));
                                if (myHandle == c)
                                {
                                    try
                                    {
                                        tmpFRM.Activate();
                                        tmpFRM.Select();
                                        tmpFRM.Close();
                                        break;
                                    }
                                    catch
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    ERROR_THINGS clsERROR = new ERROR_THINGS();
                    clsERROR.ERR_HND("frmMain.KILL_FORM_BY_HANDLE(" + ex.ToString() + ")");
                }
            }
            catch
            {
            }
        }

        private void data_pull_REMOVE_FORM_BY_HANDLE(string myHandle)
        {
            try
            {
                // Sends a close-by-handle request to KILL_FORM_BY_HANDLE on the UI thread.
                this.Invoke(new FORM_THINGS.enableupdate_SubText(KILL_FORM_BY_HANDLE), new System.Object[] {
                    myHandle
                });
            }
            catch
            {
            }
        }

        private void mnuAnnounceLength_Click(object sender, EventArgs e)
        {
            try
            {
                // Runs ADO_BASE.SET_ANN_LENGTH under a wait cursor and reports completion.
                this.Cursor = Cursors.WaitCursor;
                ADO_BASE.SET_ANN_LENGTH();
                this.Cursor = Cursors.Default;
                System.Windows.Forms.MessageBox.Show("Announce data length update complete, please check the error file just in case... ", "Announce data length update", MessageBoxButtons.OK);
            }
            catch (Exception ex)
            {
                ERROR_THINGS clsERROR = new ERROR_THINGS();
                clsERROR.ERR_HND("frmMain.KILL_FORM_BY_HANDLE(" + ex.ToString() + ")");
                this.Cursor = Cursors.Default;
            }
        }

        private void mnuBeaconTable_Click(object sender, EventArgs e)
        {
            // Runs three statements fetched from SET_SQL, each keyed by a code followed by the
            // database type letter. The first runs only for "q", the second for every type and the
            // third for every type except "q". The first two share a try, so a failure there skips
            // the second. The third has its own try and still runs. The cursor is reset in
            // finally.
            ADO_SQL_STRING clsSQL_CREATE_RBNDATA = new ADO_SQL_STRING();
            ERROR_THINGS clsERROR = new ERROR_THINGS();
            try
            {
                this.Cursor = Cursors.WaitCursor;
                try
                {
                    if ((ADO_BASE.GetCon.strDatabaseType == "q"))
                    {
                        ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, clsSQL_CREATE_RBNDATA.SET_SQL("64" + ADO_BASE.GetCon.strDatabaseType), ADO_BASE.DataBaseType.spots, false);
                    }
                    ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, clsSQL_CREATE_RBNDATA.SET_SQL("41" + ADO_BASE.GetCon.strDatabaseType), ADO_BASE.DataBaseType.spots, false);
                }
                catch (Exception ex)
                {
                    clsERROR.ERR_HND("frmMain.mnuBeaconTable_Click1(" + ex.ToString() + ")");
                    Thread.Sleep(10);
                }

                try
                {
                    if ((ADO_BASE.GetCon.strDatabaseType != "q"))
                    {
                        ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, clsSQL_CREATE_RBNDATA.SET_SQL("54" + ADO_BASE.GetCon.strDatabaseType), ADO_BASE.DataBaseType.spots, false);
                    }
                }
                catch (Exception ex)
                {
                    clsERROR.ERR_HND("frmMain.mnuBeaconTable_Click(2" + ex.ToString() + ")");
                    Thread.Sleep(10);
                }
                System.Windows.Forms.MessageBox.Show("Create beacon table complete, please check the error file just in case... ", "Create beacon table", MessageBoxButtons.OK);
            }
            catch (Exception ex)
            {
                clsERROR.ERR_HND("frmMain.mnuBeaconTable_Click3(" + ex.ToString() + ")");
                Thread.Sleep(10);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void mnuUpgradeToSQLite_Click(object sender, EventArgs e)
        {
            try
            {
                // After a Yes, shows the text returned by UPGRADE_FROM_ACCESS_TO_SQLite for the
                // current database type.
                if (clsFORM_THINGS.YN_MESSAGE("This will change the database used from MS Access to SQLite. The app will be locked during the process and this could take some time.." + STRING_THINGS.GetVb_CrLf + "Your MS Access database will left intact and all spot, chat,announce, wwv, muf data etc will not be passed across to SQLite as this would take too long.." + STRING_THINGS.GetVb_CrLf + "You can always swap back to MS Access to look at historical data." + STRING_THINGS.GetVb_CrLf + "ARE YOU REALLY SURE YOU WANT TO DO THIS?????", "Change database system from MS Access to SQLite", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
                {
                    this.Cursor = Cursors.WaitCursor;
                    System.Windows.Forms.MessageBox.Show(ADO_BASE.UPGRADE_FROM_ACCESS_TO_SQLite(ADO_BASE.GetCon.strDatabaseType), "Upgrade process finished...", MessageBoxButtons.OK);
                    this.Cursor = Cursors.Default;
                }
            }
            catch
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void mnuDownloadSQLiteLogger_Click(object sender, EventArgs e)
        {
            try
            {
                // Runs only for SQLite ("q"). The download is refused while any child's
                // AccessibleDefaultActionDescription contains "Logger". An existing logger file
                // needs an extra Yes before DOWNLOAD_LOGGER runs; a missing one does not.
                if ((ADO_BASE.GetCon.strDatabaseType == "q"))
                {
                    bool blnOpenForm = false;
                    foreach (Form frmc in this.MdiChildren)
                    {
                        try
                        {
                            if (frmc.AccessibleDefaultActionDescription != null && (frmc.AccessibleDefaultActionDescription.IndexOf("Logger") > -1))
                            {
                                blnOpenForm = true;
                                break;
                            }
                        }
                        catch
                        {
                        }
                    }

                    if (blnOpenForm == true)
                    {
                        System.Windows.Forms.MessageBox.Show("Cannot proceed as logger or associated forms are open, please close and try again.", "GALTERIO Logger open...", MessageBoxButtons.OK);
                        return;
                    }

                    if (System.IO.File.Exists(ADO_BASE.GetCon.strDbPathLogger))
                    {
                        if (clsFORM_THINGS.YN_MESSAGE("You already have a logger file, this will attempt to archive and then REMOVE THE CURRENT FILE." + STRING_THINGS.GetVb_CrLf + "ARE YOU REALLY SURE YOU WANT TO DO THIS?????!!", "Get SQLite logger file", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
                        {
                            this.Cursor = Cursors.WaitCursor;
                            System.Windows.Forms.MessageBox.Show(ADO_BASE.DOWNLOAD_LOGGER(), "Download GALTERIO Logger completed...", MessageBoxButtons.OK);
                            this.Cursor = Cursors.Default;
                        }
                    }
                    else
                    {
                        this.Cursor = Cursors.WaitCursor;
                        System.Windows.Forms.MessageBox.Show(ADO_BASE.DOWNLOAD_LOGGER(), "Download GALTERIO Logger completed...", MessageBoxButtons.OK);
                        this.Cursor = Cursors.Default;
                    }
                }
            }
            catch
            {
            }
        }

        private void mnuDeleteDerived_Click(object sender, EventArgs e)
        {
            try
            {
                // Calls ADO_BASE.DELETE_DERIVED_LOCATORS with no prompt; failures are swallowed.
                ADO_BASE.DELETE_DERIVED_LOCATORS();
            }
            catch
            {
            }
        }

        private void mnuStMax_Click(object sender, EventArgs e)
        {
            try
            {
                // Toggles between minimised and maximised; double-clicking the tray icon uses the
                // same toggle.
                if (this.WindowState != FormWindowState.Minimized)
                {
                    this.WindowState = FormWindowState.Minimized;
                }
                else
                {
                    this.WindowState = FormWindowState.Maximized;
                }
            }
            catch (Exception ex)
            {
                ERROR_THINGS clsERROR = new ERROR_THINGS();
                clsERROR.ERR_HND("frmMain.nfiLM_MouseDoubleClick(" + ex.ToString() + ")");
            }
        }

        private void mnuStExit_Click(object sender, EventArgs e)
        {
            try
            {
                // The tray's Close item goes straight to Close. FormClosing then runs Close_DND on
                // Windows; on Linux that close is cancelled.
                this.Close();
            }
            catch
            {
            }
        }

        private void nfiLM_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                mnuStMax_Click(null, null);
            }
            catch
            {
            }
        }

        private void mnuImportOldAccess_Click(object sender, EventArgs e)
        {
            try
            {
                // The import itself runs in dlgOpenSpots_FileOk once a file is picked.
                dlgOpenSpots.ShowDialog();
            }
            catch
            {
            }
        }

        private void dlgOpenSpots_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                //make sure it not access files and just importing
                if ((ADO_BASE.GetCon.strDatabaseType == "a"))
                {
                    System.Windows.Forms.MessageBox.Show("You cannot import old access into access......", "No!", MessageBoxButtons.OK);
                    return;
                }

                string myfile = dlgOpenSpots.FileName;
                int minfreq = 0;
                bool dupecheck = false;

                if (clsFORM_THINGS.YN_MESSAGE("Dupe check the data? If you say yes this will take many many hours!", "Dupe check?", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
                {
                    dupecheck = true;
                }

                minfreq = Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(InputBoxNew.Show("Please enter the minimum frequency to import your old Access data." + Convert.ToChar(13) + "NOTE: input as an integer i.e. 0 for all, 30 for VHF+.", "minimum frequency ?", "0").Text));
                if (minfreq < 0 | minfreq > 100000)
                {
                    minfreq = 0;
                }

                if (clsFORM_THINGS.YN_MESSAGE("This could take a very long time and only works if you are using the 32bit version of Live MUF. Once this has completed it will write a message in the error file so check there to see if all OK.." + STRING_THINGS.GetVb_CrLf + "ARE YOU REALLY SURE YOU WANT TO DO THIS?????!!", "Get old Access data", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
                {
                    ADO_ACCESS CLASS_ADO_ACCESS = new ADO_ACCESS();
                    CLASS_ADO_ACCESS.IMPORT_ACCESS_DATA(myfile, minfreq, dupecheck);
                }
            }
            catch
            {
            }
        }

        private void mnuDelRubbishCall_Click(object sender, EventArgs e)
        {
            try
            {
                // Runs DELETE_BAD_CALLS, then points the user to the error file.
                ADO_BASE.DELETE_BAD_CALLS();
                System.Windows.Forms.MessageBox.Show("Now check error file in case of errors", "Delete rubbish callsigns", MessageBoxButtons.OK);
            }
            catch (Exception ex)
            {
                ERROR_THINGS clsERROR = new ERROR_THINGS();
                clsERROR.ERR_HND("frmMain.mnuDelRubbishCall_Click(" + ex.ToString() + ")");
            }
        }

        private void LOAD_WINDOW_STATUS()
        {
            // OPEN_APP.boolLoadingWindows blocks overlapping runs and is cleared in finally. If
            // form_load_list.dat exists and chkLoadLastWindows is on, each line containing '|' is
            // split, and its first two parts open a form through MENU_NODE_SELECT; other lines are
            // skipped. Without user_details.dat the user is marked as a first timer, the window is
            // maximised and the User Details form is opened.
            ERROR_THINGS clsERROR = new ERROR_THINGS();
            //to prevent double or triple load runs...
            if (OPEN_APP.boolLoadingWindows)
            {
                return;
            }
            try
            {
                OPEN_APP.boolLoadingWindows = true;

                //load any forms open from last time
                try
                {
                    if (System.IO.File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "form_load_list.dat") && USER_THINGS.GetUserWindow.chkLoadLastWindows)
                    {
                        string tmpFORM;
                        string[] split = new string[2];

                        System.IO.StreamReader inStream;
                        object defaultEncoding = System.Text.Encoding.Default;
                        inStream = new System.IO.StreamReader(System.IO.File.OpenRead(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "form_load_list.dat"), (System.Text.Encoding)defaultEncoding);
                        inStream.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);

                        while (inStream.Peek() > -1)
                        {
                            tmpFORM = inStream.ReadLine();
                            if (tmpFORM.IndexOf("|") > -1)
                            {
                                split = tmpFORM.Split(Convert.ToChar("|"));
                                clsFORM_LOADERS.MENU_NODE_SELECT(split[0], split[1], true);
                            }
                        }
                        inStream.Close();
                        inStream = null;
                    }
                }
                catch (Exception ex)
                {
                    clsERROR.ERR_HND("LOAD_WINDOW_STATUS.LIST(" + ex.ToString() + ")");
                }

                //first time ever open..
                if (System.IO.File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "user_details.dat") == false)
                {
                    USER_THINGS.User_Details censored = USER_THINGS.GetUserDetail;
                    censored.blnFirstTimer = true;
                    USER_THINGS.GetUserDetail = censored;
                    this.WindowState = FormWindowState.Maximized;
                    clsFORM_LOADERS.MENU_NODE_SELECT("General Options", "User Details", true);
                }
            }
            catch (Exception ex)
            {
                clsERROR.ERR_HND("LOAD_WINDOW_STATUS(" + ex.ToString() + ")");
            }
            finally
            {
                OPEN_APP.boolLoadingWindows = false;
            }
        }

        private void mnuHideTitle_Click(object sender, EventArgs e)
        {
            try
            {
                // Toggles between no border and a sizable border. The custom caption buttons show
                // only while the border is off, and the choice is stored in mBSNone.
                MDI_WINDOW.MainForm_General_Settings tmpFORM;
                tmpFORM = MDI_WINDOW.GetMDI;
                //form style
                if (FormBorderStyle == FormBorderStyle.None)
                {
                    FormBorderStyle = FormBorderStyle.Sizable;
                    tmpFORM.mBSNone = false;
                    pnlCloseBtns.Visible = false;
                }
                else
                {
                    FormBorderStyle = FormBorderStyle.None;
                    tmpFORM.mBSNone = true;
                    pnlCloseBtns.Visible = true;
                }
                MDI_WINDOW.GetMDI = tmpFORM;
            }
            catch
            {
            }
        }

        private void mnuStrtMax_Click(object sender, EventArgs e)
        {
            try
            {
                // Turning Start maximised on also clears mBSMIN and maximises the window now;
                // turning it off only clears the flag. Red text marks the option as on and black
                // as off.
                ToolStripMenuItem tmpTSMI = (ToolStripMenuItem)sender;
                MDI_WINDOW.MainForm_General_Settings tmpFORM;
                tmpFORM = MDI_WINDOW.GetMDI;

                if (tmpFORM.mBSMAX == false)
                {
                    tmpFORM.mBSMAX = true;
                    tmpFORM.mBSMIN = false;
                    if (this.WindowState != FormWindowState.Maximized)
                    {
                        this.WindowState = FormWindowState.Maximized;
                    }

                    tmpTSMI.ForeColor = Color.Red;
                }
                else
                {
                    tmpFORM.mBSMAX = false;
                    tmpTSMI.ForeColor = Color.Black;
                }
                MDI_WINDOW.GetMDI = tmpFORM;
            }
            catch
            {
            }
        }

        private void mnuStrtMin_Click(object sender, EventArgs e)
        {
            try
            {
                // Counterpart of mnuStrtMax_Click for Start minimised: turning it on clears mBSMAX
                // and minimises the window now.
                ToolStripMenuItem tmpTSMI = (ToolStripMenuItem)sender;
                MDI_WINDOW.MainForm_General_Settings tmpFORM;
                tmpFORM = MDI_WINDOW.GetMDI;
                if (tmpFORM.mBSMIN == false)
                {
                    tmpFORM.mBSMIN = true;
                    tmpFORM.mBSMAX = false;
                    if (this.WindowState != FormWindowState.Minimized)
                    {
                        this.WindowState = FormWindowState.Minimized;
                    }

                    tmpTSMI.ForeColor = Color.Red;

                }
                else
                {
                    tmpFORM.mBSMIN = false;
                    tmpTSMI.ForeColor = Color.Black;

                }
                MDI_WINDOW.GetMDI = tmpFORM;
            }
            catch
            {
            }
        }

        private void frmMain_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                // A resize can add or remove the tab strip's scroll bar, so the < > buttons are
                // checked again.
                tabShowButtons(pnlTabs.HorizontalScroll.Visible, pnlBtn);
            }
            catch
            {
            }
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            try
            {
                // Shared by the three caption buttons and dispatched on Name. cmdClose takes the
                // full exit path through mnuExit_Click, while cmdMini and cmdMaxi only change
                // WindowState.
                if (((Button)sender).Name == "cmdClose")
                {
                    mnuExit_Click(null, null);
                }
                else if (((Button)sender).Name == "cmdMini")
                {
                    this.WindowState = FormWindowState.Minimized;
                }
                else if (((Button)sender).Name == "cmdMaxi")
                {
                    this.WindowState = FormWindowState.Maximized;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Disposes the components created with the container (timers, image list, context menus,
        /// tray icon and tool tip) before the base Form disposal, which runs in finally.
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

        /// <summary>
        /// Designer layout. Top-docked controls are added in reverse visual order, so the menu,
        /// clock, status box and tab strip stack from the top, with the tree and splitter docked
        /// left below them. Several menu items exist only as locals and reach their handlers
        /// through Click wiring. mnuScrollEnd and mnuScrollPrev reuse the handlers of
        /// mnuScrollBegin and mnuScrollNext, and the three caption buttons share cmdClose_Click.
        /// The timers run at 300 ms, 1000 ms and 15000 ms. The tree, pnlCloseBtns and pnlBtn start
        /// hidden.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmMain));
            sptMainSplit = new Splitter();
            mnuMoveL = new ToolStripMenuItem();
            mnuMoveR = new ToolStripMenuItem();
            tmrUpdateClock = new System.Windows.Forms.Timer(components);
            Splitter1 = new Splitter();
            imgNodeList = new ImageList(components);
            tmrStartup = new System.Windows.Forms.Timer(components);
            Splitter2 = new Splitter();
            mnuMain = new MenuStrip();
            mnuFile = new ToolStripMenuItem();
            mnuWindows = new ToolStripMenuItem();
            mnuEnableTabs = new ToolStripMenuItem();
            mnuWinList = new ToolStripMenuItem();
            mnuMiscStuff = new ToolStripMenuItem();
            ToolStripMenuItem3 = new ToolStripSeparator();
            mnuHideClock = new ToolStripMenuItem();
            mnuMainTimer = new ToolStripMenuItem();
            mnuLeftMenu = new ToolStripMenuItem();
            mnuShowHideMuf = new ToolStripMenuItem();
            mnuBlank = new ToolStripMenuItem();
            mnuCONTAINER = new ToolStripContainer();
            pnlCloseBtns = new Panel();
            ctxRFT_Menu = new ContextMenuStrip(components);
            mnuCloseTab = new ToolStripMenuItem();
            mnuCloseAllOtherTabs = new ToolStripMenuItem();
            tmrMySQL = new System.Windows.Forms.Timer(components);
            nfiLM = new NotifyIcon(components);
            ctxSystray = new ContextMenuStrip(components);
            dlgOpenSpots = new OpenFileDialog();
            lblGeneral = new TextBox();
            lblTime = new TextBox();
            pnlBtnHolder = new Panel();
            pnlTabHolder = new Panel();
            pnlTabs = new Panel();
            pnlBtn = new Panel();
            treeLiveMuf = new TreeView();
            ToolTip tipMain = new ToolTip(components);
            ToolStripMenuItem mnuConvertV6Db = new ToolStripMenuItem();
            ToolStripMenuItem mnuCompactDatabases = new ToolStripMenuItem();
            ToolStripMenuItem mnuVersion = new ToolStripMenuItem();
            ToolStripMenuItem mnuMainHelp = new ToolStripMenuItem();
            ToolStripMenuItem mnuHistory = new ToolStripMenuItem();
            ToolStripSeparator ToolStripMenuItem1 = new ToolStripSeparator();
            ToolStripMenuItem mnuDesktopShortcut = new ToolStripMenuItem();
            ToolStripMenuItem mnuSaveSettings = new ToolStripMenuItem();
            ToolStripSeparator ToolStripMenuItem2 = new ToolStripSeparator();
            ToolStripMenuItem mnuExit = new ToolStripMenuItem();
            ToolStripMenuItem mnuTileOptions = new ToolStripMenuItem();
            ToolStripMenuItem mnuTile0 = new ToolStripMenuItem();
            ToolStripMenuItem mnuTile1 = new ToolStripMenuItem();
            ToolStripMenuItem mnuTile2 = new ToolStripMenuItem();
            ToolStripMenuItem mnuLoadWinState = new ToolStripMenuItem();
            ToolStripSeparator ToolStripMenuItem4 = new ToolStripSeparator();
            ToolStripMenuItem mnuDatabaseTools = new ToolStripMenuItem();
            ToolStripMenuItem mnuCompactDDE = new ToolStripMenuItem();
            ToolStripSeparator sep_db1 = new ToolStripSeparator();
            ToolStripMenuItem mnuArchiveData = new ToolStripMenuItem();
            ToolStripMenuItem mnuDeleteDerived = new ToolStripMenuItem();
            ToolStripMenuItem mnuDelRubbishCall = new ToolStripMenuItem();
            ToolStripMenuItem mnuBeaconTable = new ToolStripMenuItem();
            ToolStripSeparator sep_db2 = new ToolStripSeparator();
            ToolStripMenuItem mnuDbUpdateDatatypes = new ToolStripMenuItem();
            ToolStripMenuItem mnuAnnounceLength = new ToolStripMenuItem();
            ToolStripSeparator sep_db3 = new ToolStripSeparator();
            ToolStripMenuItem mnuUpgradeToSQLite = new ToolStripMenuItem();
            ToolStripMenuItem mnuImportOldAccess = new ToolStripMenuItem();
            ToolStripSeparator sep_db4 = new ToolStripSeparator();
            ToolStripMenuItem mnuDownloadSQLiteLogger = new ToolStripMenuItem();
            ToolStripSeparator ToolStripMenuItem5 = new ToolStripSeparator();
            ToolStripMenuItem mnuErrors = new ToolStripMenuItem();
            ToolStripSeparator ToolStripMenuItem6 = new ToolStripSeparator();
            ToolStripMenuItem mnuWebsite = new ToolStripMenuItem();
            ToolStripSeparator mnuSepST = new ToolStripSeparator();
            ToolStripMenuItem mnuStMax = new ToolStripMenuItem();
            ToolStripMenuItem mnuStExit = new ToolStripMenuItem();
            ToolStripMenuItem mnuHideTitle = new ToolStripMenuItem();
            ToolStripMenuItem mnuStrtMax = new ToolStripMenuItem();
            ToolStripMenuItem mnuStrtMin = new ToolStripMenuItem();
            ToolStripSeparator ToolStripMenuItem7 = new ToolStripSeparator();
            ToolStripSeparator ToolStripSeparator1 = new ToolStripSeparator();
            ToolStripSeparator ToolStripSeparator2 = new ToolStripSeparator();
            ToolStripMenuItem mnuScrollBegin = new ToolStripMenuItem();
            ToolStripMenuItem mnuScrollEnd = new ToolStripMenuItem();
            ToolStripMenuItem mnuScrollNext = new ToolStripMenuItem();
            ToolStripMenuItem mnuScrollPrev = new ToolStripMenuItem();
            ToolStripSeparator ToolStripSeparator3 = new ToolStripSeparator();
            Button cmdTabL = new Button();
            Button cmdTabR = new Button();
            Button cmdClose = new Button();
            Button cmdMaxi = new Button();
            Button cmdMini = new Button();
            mnuMain.SuspendLayout();
            mnuCONTAINER.ContentPanel.SuspendLayout();
            mnuCONTAINER.SuspendLayout();
            pnlCloseBtns.SuspendLayout();
            ctxRFT_Menu.SuspendLayout();
            ctxSystray.SuspendLayout();
            pnlBtnHolder.SuspendLayout();
            pnlTabHolder.SuspendLayout();
            pnlBtn.SuspendLayout();
            this.SuspendLayout();
            //
            // tipMain
            //
            tipMain.AutomaticDelay = 100;
            tipMain.AutoPopDelay = 10000;
            tipMain.InitialDelay = 100;
            tipMain.ReshowDelay = 20;
            //
            // sptMainSplit
            //
            sptMainSplit.BackColor = Color.LightGray;
            sptMainSplit.Cursor = Cursors.VSplit;
            sptMainSplit.Location = new Point(153, 70);
            sptMainSplit.MinExtra = 3;
            sptMainSplit.MinSize = 3;
            sptMainSplit.Name = "sptMainSplit";
            sptMainSplit.Size = new Size(2, 446);
            sptMainSplit.TabIndex = 87;
            sptMainSplit.TabStop = false;
            tipMain.SetToolTip(sptMainSplit, "Double click to show or hide left menu");
            //
            // mnuConvertV6Db
            //
            mnuConvertV6Db.Name = "mnuConvertV6Db";
            mnuConvertV6Db.Padding = new Padding(0);
            mnuConvertV6Db.Size = new Size(284, 20);
            mnuConvertV6Db.Text = "Re-create indexes in SQLite spots database";
            mnuConvertV6Db.Click += new System.EventHandler(mnuConvertV6Db_Click);
            //
            // mnuCompactDatabases
            //
            mnuCompactDatabases.Name = "mnuCompactDatabases";
            mnuCompactDatabases.Size = new Size(284, 22);
            mnuCompactDatabases.Text = "Compact main databases";
            mnuCompactDatabases.Click += new System.EventHandler(mnuCompactDatabases_Click);
            //
            // mnuVersion
            //
            mnuVersion.BackgroundImageLayout = ImageLayout.None;
            mnuVersion.DisplayStyle = ToolStripItemDisplayStyle.Text;
            mnuVersion.ImageScaling = ToolStripItemImageScaling.None;
            mnuVersion.Name = "mnuVersion";
            mnuVersion.Overflow = ToolStripItemOverflow.AsNeeded;
            mnuVersion.Padding = new Padding(0);
            mnuVersion.Size = new Size(157, 20);
            mnuVersion.Text = "&Version";
            mnuVersion.TextAlign = ContentAlignment.MiddleLeft;
            mnuVersion.TextImageRelation = TextImageRelation.TextBeforeImage;
            mnuVersion.Click += new System.EventHandler(mnuVersion_Click);
            //
            // mnuMainHelp
            //
            mnuMainHelp.Name = "mnuMainHelp";
            mnuMainHelp.ShortcutKeys = Keys.F1;
            mnuMainHelp.Size = new Size(157, 22);
            mnuMainHelp.Text = "&Help";
            mnuMainHelp.Click += new System.EventHandler(mnuMainHelp_Click);
            //
            // mnuHistory
            //
            mnuHistory.BackgroundImageLayout = ImageLayout.None;
            mnuHistory.DisplayStyle = ToolStripItemDisplayStyle.Text;
            mnuHistory.ImageScaling = ToolStripItemImageScaling.None;
            mnuHistory.Name = "mnuHistory";
            mnuHistory.Overflow = ToolStripItemOverflow.AsNeeded;
            mnuHistory.Padding = new Padding(0);
            mnuHistory.Size = new Size(157, 20);
            mnuHistory.Text = "History";
            mnuHistory.TextAlign = ContentAlignment.MiddleLeft;
            mnuHistory.TextImageRelation = TextImageRelation.TextBeforeImage;
            mnuHistory.Click += new System.EventHandler(mnuHistory_Click);
            //
            // ToolStripMenuItem1
            //
            ToolStripMenuItem1.Name = "ToolStripMenuItem1";
            ToolStripMenuItem1.Size = new Size(154, 6);
            //
            // mnuDesktopShortcut
            //
            mnuDesktopShortcut.BackgroundImageLayout = ImageLayout.None;
            mnuDesktopShortcut.DisplayStyle = ToolStripItemDisplayStyle.Text;
            mnuDesktopShortcut.ImageScaling = ToolStripItemImageScaling.None;
            mnuDesktopShortcut.Name = "mnuDesktopShortcut";
            mnuDesktopShortcut.Overflow = ToolStripItemOverflow.AsNeeded;
            mnuDesktopShortcut.Padding = new Padding(0);
            mnuDesktopShortcut.Size = new Size(157, 20);
            mnuDesktopShortcut.Text = "Desktop Shortcut";
            mnuDesktopShortcut.TextAlign = ContentAlignment.MiddleLeft;
            mnuDesktopShortcut.TextImageRelation = TextImageRelation.TextBeforeImage;
            mnuDesktopShortcut.Click += new System.EventHandler(mnuDesktopShortcut_Click);
            //
            // mnuSaveSettings
            //
            mnuSaveSettings.BackgroundImageLayout = ImageLayout.None;
            mnuSaveSettings.DisplayStyle = ToolStripItemDisplayStyle.Text;
            mnuSaveSettings.ImageScaling = ToolStripItemImageScaling.None;
            mnuSaveSettings.Name = "mnuSaveSettings";
            mnuSaveSettings.Overflow = ToolStripItemOverflow.AsNeeded;
            mnuSaveSettings.Padding = new Padding(0);
            mnuSaveSettings.Size = new Size(157, 20);
            mnuSaveSettings.Text = "Save Settings";
            mnuSaveSettings.TextAlign = ContentAlignment.MiddleLeft;
            mnuSaveSettings.TextImageRelation = TextImageRelation.TextBeforeImage;
            mnuSaveSettings.Click += new System.EventHandler(mnuSaveSettings_Click);
            //
            // ToolStripMenuItem2
            //
            ToolStripMenuItem2.Name = "ToolStripMenuItem2";
            ToolStripMenuItem2.Size = new Size(154, 6);
            //
            // mnuExit
            //
            mnuExit.BackgroundImageLayout = ImageLayout.None;
            mnuExit.DisplayStyle = ToolStripItemDisplayStyle.Text;
            mnuExit.ImageScaling = ToolStripItemImageScaling.None;
            mnuExit.Name = "mnuExit";
            mnuExit.Overflow = ToolStripItemOverflow.AsNeeded;
            mnuExit.Padding = new Padding(0);
            mnuExit.Size = new Size(157, 20);
            mnuExit.Text = "E&xit";
            mnuExit.TextAlign = ContentAlignment.MiddleLeft;
            mnuExit.TextImageRelation = TextImageRelation.TextBeforeImage;
            mnuExit.Click += new System.EventHandler(mnuExit_Click);
            //
            // mnuTileOptions
            //
            mnuTileOptions.DropDownItems.AddRange(new ToolStripItem[] { mnuTile0, mnuTile1, mnuTile2 });
            mnuTileOptions.Name = "mnuTileOptions";
            mnuTileOptions.Padding = new Padding(0);
            mnuTileOptions.Size = new Size(205, 20);
            mnuTileOptions.Text = "Tile Windows";
            //
            // mnuTile0
            //
            mnuTile0.Name = "mnuTile0";
            mnuTile0.Padding = new Padding(0);
            mnuTile0.Size = new Size(122, 20);
            mnuTile0.Text = "Horizontal";
            mnuTile0.TextAlign = ContentAlignment.MiddleLeft;
            mnuTile0.Click += new System.EventHandler(mnuTile0_Click);
            //
            // mnuTile1
            //
            mnuTile1.Name = "mnuTile1";
            mnuTile1.Padding = new Padding(0);
            mnuTile1.Size = new Size(122, 20);
            mnuTile1.Text = "Vertical";
            mnuTile1.TextAlign = ContentAlignment.MiddleLeft;
            mnuTile1.Click += new System.EventHandler(mnuTile1_Click);
            //
            // mnuTile2
            //
            mnuTile2.Name = "mnuTile2";
            mnuTile2.Padding = new Padding(0);
            mnuTile2.Size = new Size(122, 20);
            mnuTile2.Text = "Cascade";
            mnuTile2.TextAlign = ContentAlignment.MiddleLeft;
            mnuTile2.Click += new System.EventHandler(mnuTile2_Click);
            //
            // mnuLoadWinState
            //
            mnuLoadWinState.Name = "mnuLoadWinState";
            mnuLoadWinState.Padding = new Padding(0);
            mnuLoadWinState.Size = new Size(205, 20);
            mnuLoadWinState.Text = "Load startup Window State";
            mnuLoadWinState.Click += new System.EventHandler(mnuLoadWinState_Click);
            //
            // ToolStripMenuItem4
            //
            ToolStripMenuItem4.Name = "ToolStripMenuItem4";
            ToolStripMenuItem4.Size = new Size(202, 6);
            //
            // mnuDatabaseTools
            //
            mnuDatabaseTools.DropDownItems.AddRange(new ToolStripItem[] { mnuCompactDatabases, mnuCompactDDE, sep_db1, mnuArchiveData, mnuDeleteDerived, mnuDelRubbishCall, mnuBeaconTable, sep_db2, mnuDbUpdateDatatypes, mnuAnnounceLength, mnuConvertV6Db, sep_db3, mnuUpgradeToSQLite, mnuImportOldAccess, sep_db4, mnuDownloadSQLiteLogger });
            mnuDatabaseTools.Name = "V6ToV7ToolsToolStripMenuItem";
            mnuDatabaseTools.Padding = new Padding(0);
            mnuDatabaseTools.Size = new Size(187, 20);
            mnuDatabaseTools.Text = "Database Tools";
            //
            // mnuCompactDDE
            //
            mnuCompactDDE.Name = "mnuCompactDDE";
            mnuCompactDDE.Size = new Size(284, 22);
            mnuCompactDDE.Text = "Compact DDE/AGW databases";
            mnuCompactDDE.Click += new System.EventHandler(mnuCompactDDE_Click);
            //
            // sep_db1
            //
            sep_db1.Name = "sep_db1";
            sep_db1.Size = new Size(281, 6);
            //
            // mnuArchiveData
            //
            mnuArchiveData.Name = "mnuArchiveData";
            mnuArchiveData.Size = new Size(284, 22);
            mnuArchiveData.Text = "Archive Data";
            mnuArchiveData.Click += new System.EventHandler(mnuArchiveData_Click);
            //
            // mnuDeleteDerived
            //
            mnuDeleteDerived.Name = "mnuDeleteDerived";
            mnuDeleteDerived.Size = new Size(284, 22);
            mnuDeleteDerived.Text = "Delete Info derived locators from database";
            mnuDeleteDerived.Click += new System.EventHandler(mnuDeleteDerived_Click);
            //
            // mnuDelRubbishCall
            //
            mnuDelRubbishCall.Name = "mnuDelRubbishCall";
            mnuDelRubbishCall.Size = new Size(284, 22);
            mnuDelRubbishCall.Text = "Delete rubbish callsigns";
            mnuDelRubbishCall.Click += new System.EventHandler(mnuDelRubbishCall_Click);
            //
            // mnuBeaconTable
            //
            mnuBeaconTable.Name = "mnuBeaconTable";
            mnuBeaconTable.Size = new Size(284, 22);
            mnuBeaconTable.Text = "Create Beacon Table";
            mnuBeaconTable.Click += new System.EventHandler(mnuBeaconTable_Click);
            //
            // sep_db2
            //
            sep_db2.Name = "sep_db2";
            sep_db2.Size = new Size(281, 6);
            //
            // mnuDbUpdateDatatypes
            //
            mnuDbUpdateDatatypes.Name = "mnuDbUpdateDatatypes";
            mnuDbUpdateDatatypes.Size = new Size(284, 22);
            mnuDbUpdateDatatypes.Text = "Update data-types to double precision";
            mnuDbUpdateDatatypes.Click += new System.EventHandler(mnuDbUpdateDatatypes_Click);
            //
            // mnuAnnounceLength
            //
            mnuAnnounceLength.Name = "mnuAnnounceLength";
            mnuAnnounceLength.Size = new Size(284, 22);
            mnuAnnounceLength.Text = "Increase announce text length";
            mnuAnnounceLength.Click += new System.EventHandler(mnuAnnounceLength_Click);
            //
            // sep_db3
            //
            sep_db3.Name = "sep_db3";
            sep_db3.Size = new Size(281, 6);
            //
            // mnuUpgradeToSQLite
            //
            mnuUpgradeToSQLite.Name = "mnuUpgradeToSQLite";
            mnuUpgradeToSQLite.Size = new Size(284, 22);
            mnuUpgradeToSQLite.Text = "Upgrade from Access to SQLite database";
            mnuUpgradeToSQLite.Click += new System.EventHandler(mnuUpgradeToSQLite_Click);
            //
            // mnuImportOldAccess
            //
            mnuImportOldAccess.Name = "mnuImportOldAccess";
            mnuImportOldAccess.Size = new Size(284, 22);
            mnuImportOldAccess.Text = "Import old Access data";
            mnuImportOldAccess.Click += new System.EventHandler(mnuImportOldAccess_Click);
            //
            // sep_db4
            //
            sep_db4.Name = "sep_db4";
            sep_db4.Size = new Size(281, 6);
            //
            // mnuDownloadSQLiteLogger
            //
            mnuDownloadSQLiteLogger.Name = "mnuDownloadSQLiteLogger";
            mnuDownloadSQLiteLogger.Size = new Size(284, 22);
            mnuDownloadSQLiteLogger.Text = "Download GALTERIO Logger database";
            mnuDownloadSQLiteLogger.Click += new System.EventHandler(mnuDownloadSQLiteLogger_Click);
            //
            // ToolStripMenuItem5
            //
            ToolStripMenuItem5.Name = "ToolStripMenuItem5";
            ToolStripMenuItem5.Size = new Size(184, 6);
            //
            // mnuErrors
            //
            mnuErrors.Name = "mnuErrors";
            mnuErrors.Padding = new Padding(0);
            mnuErrors.Size = new Size(187, 20);
            mnuErrors.Text = "View Error File";
            mnuErrors.Click += new System.EventHandler(mnuErrors_Click);
            //
            // ToolStripMenuItem6
            //
            ToolStripMenuItem6.Name = "ToolStripMenuItem6";
            ToolStripMenuItem6.Size = new Size(184, 6);
            //
            // mnuWebsite
            //
            mnuWebsite.Name = "mnuWebsite";
            mnuWebsite.Size = new Size(157, 22);
            mnuWebsite.Text = "Website Forum";
            mnuWebsite.Click += new System.EventHandler(mnuWebsite_Click);
            //
            // mnuSepST
            //
            mnuSepST.Name = "mnuSepST";
            mnuSepST.Size = new Size(161, 6);
            //
            // mnuStMax
            //
            mnuStMax.Name = "mnuStMax";
            mnuStMax.Size = new Size(164, 22);
            mnuStMax.Text = "Show / hide Live MUF";
            mnuStMax.Click += new System.EventHandler(mnuStMax_Click);
            //
            // mnuStExit
            //
            mnuStExit.Name = "mnuStExit";
            mnuStExit.Size = new Size(164, 22);
            mnuStExit.Text = "Close Live MUF";
            mnuStExit.Click += new System.EventHandler(mnuStExit_Click);
            //
            // mnuHideTitle
            //
            mnuHideTitle.Name = "mnuHideTitle";
            mnuHideTitle.Size = new Size(187, 22);
            mnuHideTitle.Text = "Show/Hide title bar";
            mnuHideTitle.Click += new System.EventHandler(mnuHideTitle_Click);
            //
            // mnuStrtMax
            //
            mnuStrtMax.Name = "mnuStrtMax";
            mnuStrtMax.Size = new Size(187, 22);
            mnuStrtMax.Text = "Start maximised";
            mnuStrtMax.Click += new System.EventHandler(mnuStrtMax_Click);
            //
            // mnuStrtMin
            //
            mnuStrtMin.Name = "mnuStrtMin";
            mnuStrtMin.Size = new Size(187, 22);
            mnuStrtMin.Text = "Start minimised";
            mnuStrtMin.Click += new System.EventHandler(mnuStrtMin_Click);
            //
            // ToolStripMenuItem7
            //
            ToolStripMenuItem7.Name = "ToolStripMenuItem7";
            ToolStripMenuItem7.Size = new Size(157, 6);
            //
            // ToolStripSeparator1
            //
            ToolStripSeparator1.Name = "ToolStripSeparator1";
            ToolStripSeparator1.Size = new Size(157, 6);
            //
            // ToolStripSeparator2
            //
            ToolStripSeparator2.Name = "ToolStripSeparator2";
            ToolStripSeparator2.Size = new Size(157, 6);
            //
            // mnuScrollBegin
            //
            mnuScrollBegin.Name = "mnuScrollBegin";
            mnuScrollBegin.Size = new Size(160, 22);
            mnuScrollBegin.Text = "Scroll to first tab";
            mnuScrollBegin.Click += new System.EventHandler(mnuScrollBegin_Click);
            //
            // mnuScrollEnd
            //
            mnuScrollEnd.Name = "mnuScrollEnd";
            mnuScrollEnd.Size = new Size(160, 22);
            mnuScrollEnd.Text = "Scroll to last tab";
            mnuScrollEnd.Click += new System.EventHandler(mnuScrollBegin_Click);
            //
            // mnuScrollNext
            //
            mnuScrollNext.Name = "mnuScrollNext";
            mnuScrollNext.Size = new Size(160, 22);
            mnuScrollNext.Text = "Scroll to next tab";
            mnuScrollNext.Click += new System.EventHandler(mnuScrollNext_Click);
            //
            // mnuScrollPrev
            //
            mnuScrollPrev.Name = "mnuScrollPrev";
            mnuScrollPrev.Size = new Size(160, 22);
            mnuScrollPrev.Text = "Scroll to previous tab";
            mnuScrollPrev.Click += new System.EventHandler(mnuScrollNext_Click);
            //
            // ToolStripSeparator3
            //
            ToolStripSeparator3.Name = "ToolStripSeparator3";
            ToolStripSeparator3.Size = new Size(157, 6);
            //
            // cmdTabL
            //
            cmdTabL.AutoSize = true;
            cmdTabL.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            cmdTabL.Dock = DockStyle.Right;
            cmdTabL.Font = new Font("Microsoft Sans Serif", 7.5f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            cmdTabL.Location = new Point(0, 0);
            cmdTabL.Margin = new Padding(0);
            cmdTabL.Name = "cmdTabL";
            cmdTabL.Size = new Size(24, 20);
            cmdTabL.TabIndex = 1;
            cmdTabL.Text = "<";
            cmdTabL.UseVisualStyleBackColor = true;
            cmdTabL.Click += new System.EventHandler(cmdTabL_Click);
            //
            // cmdTabR
            //
            cmdTabR.AutoSize = true;
            cmdTabR.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            cmdTabR.Dock = DockStyle.Right;
            cmdTabR.Font = new Font("Microsoft Sans Serif", 7.5f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            cmdTabR.Location = new Point(24, 0);
            cmdTabR.Margin = new Padding(0);
            cmdTabR.Name = "cmdTabR";
            cmdTabR.Size = new Size(24, 20);
            cmdTabR.TabIndex = 0;
            cmdTabR.Text = ">";
            cmdTabR.UseVisualStyleBackColor = true;
            cmdTabR.Click += new System.EventHandler(cmdTabR_Click);
            //
            // cmdClose
            //
            cmdClose.AutoSize = true;
            cmdClose.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            cmdClose.Dock = DockStyle.Right;
            cmdClose.Font = new Font("Microsoft Sans Serif", 5f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            cmdClose.Location = new Point(35, 0);
            cmdClose.Margin = new Padding(0);
            cmdClose.Name = "cmdClose";
            cmdClose.Size = new Size(19, 18);
            cmdClose.TabIndex = 90;
            cmdClose.Text = "x";
            cmdClose.TextAlign = ContentAlignment.TopCenter;
            cmdClose.UseVisualStyleBackColor = true;
            cmdClose.Click += new System.EventHandler(cmdClose_Click);
            //
            // cmdMaxi
            //
            cmdMaxi.AutoSize = true;
            cmdMaxi.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            cmdMaxi.Dock = DockStyle.Right;
            cmdMaxi.Font = new Font("Microsoft Sans Serif", 5f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            cmdMaxi.Location = new Point(18, 0);
            cmdMaxi.Margin = new Padding(0);
            cmdMaxi.Name = "cmdMaxi";
            cmdMaxi.Size = new Size(17, 18);
            cmdMaxi.TabIndex = 93;
            cmdMaxi.Text = "^";
            cmdMaxi.TextAlign = ContentAlignment.TopCenter;
            cmdMaxi.UseVisualStyleBackColor = true;
            cmdMaxi.Click += new System.EventHandler(cmdClose_Click);
            //
            // cmdMini
            //
            cmdMini.AutoSize = true;
            cmdMini.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            cmdMini.Dock = DockStyle.Right;
            cmdMini.Font = new Font("Microsoft Sans Serif", 6f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            cmdMini.Location = new Point(0, 0);
            cmdMini.Margin = new Padding(0);
            cmdMini.Name = "cmdMini";
            cmdMini.Size = new Size(18, 18);
            cmdMini.TabIndex = 94;
            cmdMini.Text = "-";
            cmdMini.TextAlign = ContentAlignment.BottomCenter;
            cmdMini.UseVisualStyleBackColor = true;
            cmdMini.Click += new System.EventHandler(cmdClose_Click);
            //
            // mnuMoveL
            //
            mnuMoveL.Name = "mnuMoveL";
            mnuMoveL.Size = new Size(160, 22);
            mnuMoveL.Text = "Move tab left";
            mnuMoveL.Click += new System.EventHandler(mnuMoveL_Click);
            //
            // mnuMoveR
            //
            mnuMoveR.Name = "mnuMoveR";
            mnuMoveR.Size = new Size(160, 22);
            mnuMoveR.Text = "Move tab right";
            mnuMoveR.Click += new System.EventHandler(mnuMoveR_Click);
            //
            // tmrUpdateClock
            //
            tmrUpdateClock.Interval = 1000;
            tmrUpdateClock.Tick += new System.EventHandler(tmrUpdateClock_Tick);
            //
            // Splitter1
            //
            Splitter1.Dock = DockStyle.Top;
            Splitter1.Location = new Point(0, 0);
            Splitter1.Name = "Splitter1";
            Splitter1.Size = new Size(782, 1);
            Splitter1.TabIndex = 36;
            Splitter1.TabStop = false;
            Splitter1.Visible = false;
            //
            // imgNodeList
            //
            imgNodeList.ImageStream = (ImageListStreamer)resources.GetObject("imgNodeList.ImageStream");
            // the resources hold no folder icons: the tree's two images are drawn from the system icon
            imgNodeList.Images.Add(SystemIcons.Application);
            imgNodeList.Images.Add(SystemIcons.Application);
            imgNodeList.TransparentColor = Color.Transparent;
            imgNodeList.Images.SetKeyName(0, "CLSDFOLD.ICO");
            imgNodeList.Images.SetKeyName(1, "OPENFOLD.ICO");
            //
            // tmrStartup
            //
            tmrStartup.Interval = 300;
            tmrStartup.Tick += new System.EventHandler(tmrStartup_Tick);
            //
            // Splitter2
            //
            Splitter2.Dock = DockStyle.Top;
            Splitter2.Location = new Point(0, 1);
            Splitter2.Name = "Splitter2";
            Splitter2.Size = new Size(782, 1);
            Splitter2.TabIndex = 38;
            Splitter2.TabStop = false;
            Splitter2.Visible = false;
            //
            // mnuMain
            //
            mnuMain.AllowItemReorder = true;
            mnuMain.BackColor = SystemColors.Control;
            mnuMain.BackgroundImageLayout = ImageLayout.Stretch;
            mnuMain.Dock = DockStyle.Fill;
            mnuMain.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            mnuMain.GripMargin = new Padding(0);
            mnuMain.Items.AddRange(new ToolStripItem[] { mnuFile, mnuWindows, mnuMiscStuff, mnuBlank });
            mnuMain.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            mnuMain.Location = new Point(0, 0);
            mnuMain.Name = "mnuMain";
            mnuMain.Padding = new Padding(0);
            mnuMain.RenderMode = ToolStripRenderMode.System;
            mnuMain.Size = new Size(728, 18);
            mnuMain.TabIndex = 47;
            //
            // mnuFile
            //
            mnuFile.BackgroundImageLayout = ImageLayout.None;
            mnuFile.DisplayStyle = ToolStripItemDisplayStyle.Text;
            mnuFile.DropDownItems.AddRange(new ToolStripItem[] { mnuVersion, mnuMainHelp, mnuHistory, mnuWebsite, ToolStripMenuItem1, mnuDesktopShortcut, mnuSaveSettings, ToolStripMenuItem2, mnuExit });
            mnuFile.Name = "mnuFile";
            mnuFile.Padding = new Padding(0);
            mnuFile.Size = new Size(27, 18);
            mnuFile.Text = "&File";
            mnuFile.TextAlign = ContentAlignment.MiddleLeft;
            mnuFile.TextImageRelation = TextImageRelation.TextBeforeImage;
            //
            // mnuWindows
            //
            mnuWindows.DropDownItems.AddRange(new ToolStripItem[] { mnuTileOptions, mnuEnableTabs, mnuLoadWinState, mnuWinList, ToolStripMenuItem4 });
            mnuWindows.Name = "mnuWindows";
            mnuWindows.Padding = new Padding(0);
            mnuWindows.Size = new Size(54, 18);
            mnuWindows.Text = "&Windows";
            //
            // mnuEnableTabs
            //
            mnuEnableTabs.Name = "mnuEnableTabs";
            mnuEnableTabs.Padding = new Padding(0);
            mnuEnableTabs.Size = new Size(205, 20);
            mnuEnableTabs.Text = "Enable Tabs";
            mnuEnableTabs.Click += new System.EventHandler(mnuEnableTabs_Click);
            //
            // mnuWinList
            //
            mnuWinList.Name = "mnuWinList";
            mnuWinList.Padding = new Padding(0);
            mnuWinList.Size = new Size(205, 20);
            mnuWinList.Text = "Windows menu";
            //
            // mnuMiscStuff
            //
            mnuMiscStuff.DropDownItems.AddRange(new ToolStripItem[] { mnuDatabaseTools, ToolStripMenuItem3, mnuHideClock, mnuMainTimer, ToolStripMenuItem5, mnuErrors, ToolStripMenuItem6, mnuLeftMenu, mnuShowHideMuf, mnuHideTitle, mnuStrtMax, mnuStrtMin });
            mnuMiscStuff.Name = "mnuMiscStuff";
            mnuMiscStuff.Padding = new Padding(0);
            mnuMiscStuff.Size = new Size(31, 18);
            mnuMiscStuff.Text = "Misc";
            //
            // ToolStripMenuItem3
            //
            ToolStripMenuItem3.Name = "ToolStripMenuItem3";
            ToolStripMenuItem3.Size = new Size(184, 6);
            //
            // mnuHideClock
            //
            mnuHideClock.Name = "mnuHideClock";
            mnuHideClock.Padding = new Padding(0);
            mnuHideClock.Size = new Size(187, 20);
            mnuHideClock.Text = "Hide clock";
            mnuHideClock.Click += new System.EventHandler(mnuHideClock_Click);
            //
            // mnuMainTimer
            //
            mnuMainTimer.Name = "mnuMainTimer";
            mnuMainTimer.Padding = new Padding(0);
            mnuMainTimer.Size = new Size(187, 20);
            mnuMainTimer.Text = "View clock with seconds";
            mnuMainTimer.Click += new System.EventHandler(mnuMainTimer_Click);
            //
            // mnuLeftMenu
            //
            mnuLeftMenu.Name = "mnuLeftMenu";
            mnuLeftMenu.Padding = new Padding(0);
            mnuLeftMenu.Size = new Size(187, 20);
            mnuLeftMenu.Text = "Hide Left Menu";
            mnuLeftMenu.Click += new System.EventHandler(mnuLeftMenu_Click);
            //
            // mnuShowHideMuf
            //
            mnuShowHideMuf.Name = "mnuShowHideMuf";
            mnuShowHideMuf.Padding = new Padding(0);
            mnuShowHideMuf.Size = new Size(187, 20);
            mnuShowHideMuf.Text = "Hide MUF box";
            mnuShowHideMuf.Click += new System.EventHandler(mnuShowHideMuf_Click);
            //
            // mnuBlank
            //
            mnuBlank.BackColor = SystemColors.Control;
            mnuBlank.DisplayStyle = ToolStripItemDisplayStyle.Text;
            mnuBlank.Name = "mnuBlank";
            mnuBlank.Padding = new Padding(0);
            mnuBlank.Size = new Size(4, 18);
            //
            // mnuCONTAINER
            //
            mnuCONTAINER.BottomToolStripPanelVisible = false;
            mnuCONTAINER.ContentPanel.Controls.Add(mnuMain);
            mnuCONTAINER.ContentPanel.Controls.Add(pnlCloseBtns);
            mnuCONTAINER.ContentPanel.Margin = new Padding(0);
            mnuCONTAINER.ContentPanel.Size = new Size(782, 18);
            mnuCONTAINER.Dock = DockStyle.Top;
            mnuCONTAINER.LeftToolStripPanelVisible = false;
            mnuCONTAINER.Location = new Point(0, 2);
            mnuCONTAINER.Margin = new Padding(0);
            mnuCONTAINER.Name = "mnuCONTAINER";
            mnuCONTAINER.RightToolStripPanelVisible = false;
            mnuCONTAINER.Size = new Size(782, 18);
            mnuCONTAINER.TabIndex = 49;
            mnuCONTAINER.Text = "ToolStripContainer1";
            mnuCONTAINER.TopToolStripPanel.RenderMode = ToolStripRenderMode.System;
            mnuCONTAINER.TopToolStripPanelVisible = false;
            //
            // pnlCloseBtns
            //
            pnlCloseBtns.AutoSize = true;
            pnlCloseBtns.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            pnlCloseBtns.Controls.Add(cmdMini);
            pnlCloseBtns.Controls.Add(cmdMaxi);
            pnlCloseBtns.Controls.Add(cmdClose);
            pnlCloseBtns.Dock = DockStyle.Right;
            pnlCloseBtns.Location = new Point(728, 0);
            pnlCloseBtns.Margin = new Padding(0);
            pnlCloseBtns.Name = "pnlCloseBtns";
            pnlCloseBtns.Size = new Size(54, 18);
            pnlCloseBtns.TabIndex = 89;
            pnlCloseBtns.Visible = false;
            //
            // ctxRFT_Menu
            //
            ctxRFT_Menu.Items.AddRange(new ToolStripItem[] { mnuCloseTab, ToolStripMenuItem7, mnuCloseAllOtherTabs, ToolStripSeparator1, mnuMoveL, mnuMoveR, ToolStripSeparator2, mnuScrollBegin, mnuScrollEnd, ToolStripSeparator3, mnuScrollPrev, mnuScrollNext });
            ctxRFT_Menu.Name = "ctxRFT_Menu";
            ctxRFT_Menu.RenderMode = ToolStripRenderMode.System;
            ctxRFT_Menu.ShowImageMargin = false;
            ctxRFT_Menu.Size = new Size(161, 204);
            //
            // mnuCloseTab
            //
            mnuCloseTab.Name = "mnuCloseTab";
            mnuCloseTab.Size = new Size(160, 22);
            mnuCloseTab.Text = "Close Tab";
            mnuCloseTab.Click += new System.EventHandler(mnuCloseTab_Click);
            //
            // mnuCloseAllOtherTabs
            //
            mnuCloseAllOtherTabs.Name = "mnuCloseAllOtherTabs";
            mnuCloseAllOtherTabs.Size = new Size(160, 22);
            mnuCloseAllOtherTabs.Text = "Close all other tabs?";
            mnuCloseAllOtherTabs.Click += new System.EventHandler(mnuCloseAllOtherTabs_Click);
            //
            // tmrMySQL
            //
            tmrMySQL.Interval = 15000;
            tmrMySQL.Tick += new System.EventHandler(tmrMySQL_Tick);
            //
            // nfiLM
            //
            nfiLM.ContextMenuStrip = ctxSystray;
            nfiLM.Icon = (Icon)resources.GetObject("nfiLM.Icon");
            nfiLM.Text = "Live MUF V7\r\nRight click for options, dbl left for restoring.";
            nfiLM.MouseDoubleClick += new MouseEventHandler(nfiLM_MouseDoubleClick);
            //
            // ctxSystray
            //
            ctxSystray.Items.AddRange(new ToolStripItem[] { mnuStMax, mnuSepST, mnuStExit });
            ctxSystray.Name = "ctxSystray";
            ctxSystray.ShowImageMargin = false;
            ctxSystray.ShowItemToolTips = false;
            ctxSystray.Size = new Size(165, 54);
            //
            // dlgOpenSpots
            //
            dlgOpenSpots.Filter = "Access Files|*.mdb";
            dlgOpenSpots.RestoreDirectory = true;
            dlgOpenSpots.ShowReadOnly = true;
            dlgOpenSpots.SupportMultiDottedExtensions = true;
            dlgOpenSpots.Title = "Import old Access data - select an Mdb..";
            dlgOpenSpots.FileOk += new CancelEventHandler(dlgOpenSpots_FileOk);
            //
            // lblGeneral
            //
            lblGeneral.BackColor = SystemColors.Control;
            lblGeneral.BorderStyle = BorderStyle.None;
            lblGeneral.Dock = DockStyle.Top;
            lblGeneral.Font = new Font("Arial", 9.5f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            lblGeneral.Location = new Point(0, 35);
            lblGeneral.Name = "lblGeneral";
            lblGeneral.Size = new Size(782, 15);
            lblGeneral.TabIndex = 64;
            lblGeneral.TabStop = false;
            lblGeneral.Text = "Live Muf Calculations For Sporadic e Propagation";
            lblGeneral.TextAlign = HorizontalAlignment.Center;
            //
            // lblTime
            //
            lblTime.BackColor = SystemColors.Control;
            lblTime.BorderStyle = BorderStyle.None;
            lblTime.Dock = DockStyle.Top;
            lblTime.Font = new Font("Arial", 9.5f, FontStyle.Italic, GraphicsUnit.Point, (byte)0);
            lblTime.Location = new Point(0, 20);
            lblTime.Name = "lblTime";
            lblTime.Size = new Size(782, 15);
            lblTime.TabIndex = 63;
            lblTime.TabStop = false;
            lblTime.Text = "TIME GOES HERE";
            lblTime.TextAlign = HorizontalAlignment.Center;
            //
            // pnlBtnHolder
            //
            pnlBtnHolder.Controls.Add(pnlTabHolder);
            pnlBtnHolder.Controls.Add(pnlBtn);
            pnlBtnHolder.Dock = DockStyle.Top;
            pnlBtnHolder.Location = new Point(0, 50);
            pnlBtnHolder.Margin = new Padding(0);
            pnlBtnHolder.Name = "pnlBtnHolder";
            pnlBtnHolder.Size = new Size(782, 20);
            pnlBtnHolder.TabIndex = 85;
            //
            // pnlTabHolder
            //
            pnlTabHolder.Controls.Add(pnlTabs);
            pnlTabHolder.Dock = DockStyle.Top;
            pnlTabHolder.Location = new Point(0, 0);
            pnlTabHolder.Margin = new Padding(0);
            pnlTabHolder.Name = "pnlTabHolder";
            pnlTabHolder.Size = new Size(734, 20);
            pnlTabHolder.TabIndex = 82;
            //
            // pnlTabs
            //
            pnlTabs.AllowDrop = true;
            pnlTabs.AutoScroll = true;
            pnlTabs.Dock = DockStyle.Top;
            pnlTabs.Location = new Point(0, 0);
            pnlTabs.Margin = new Padding(0);
            pnlTabs.Name = "pnlTabs";
            pnlTabs.Size = new Size(734, 20);
            pnlTabs.TabIndex = 77;
            //
            // pnlBtn
            //
            pnlBtn.AutoSize = true;
            pnlBtn.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            pnlBtn.Controls.Add(cmdTabL);
            pnlBtn.Controls.Add(cmdTabR);
            pnlBtn.Dock = DockStyle.Right;
            pnlBtn.Location = new Point(734, 0);
            pnlBtn.Margin = new Padding(0);
            pnlBtn.Name = "pnlBtn";
            pnlBtn.Size = new Size(48, 20);
            pnlBtn.TabIndex = 0;
            pnlBtn.Visible = false;
            //
            // treeLiveMuf
            //
            treeLiveMuf.BackColor = Color.LightCyan;
            treeLiveMuf.Dock = DockStyle.Left;
            treeLiveMuf.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            treeLiveMuf.ImageIndex = 0;
            treeLiveMuf.ImageList = imgNodeList;
            treeLiveMuf.Indent = 19;
            treeLiveMuf.Location = new Point(0, 70);
            treeLiveMuf.Name = "treeLiveMuf";
            treeLiveMuf.SelectedImageIndex = 1;
            treeLiveMuf.Size = new Size(153, 446);
            treeLiveMuf.TabIndex = 86;
            treeLiveMuf.TabStop = false;
            treeLiveMuf.Tag = "";
            treeLiveMuf.Visible = false;
            //
            // frmMain
            //
            AutoScaleBaseSize = new Size(5, 13);
            ClientSize = new Size(782, 516);
            this.Controls.Add(sptMainSplit);
            this.Controls.Add(treeLiveMuf);
            this.Controls.Add(pnlBtnHolder);
            this.Controls.Add(lblGeneral);
            this.Controls.Add(lblTime);
            this.Controls.Add(mnuCONTAINER);
            this.Controls.Add(Splitter2);
            this.Controls.Add(Splitter1);
            this.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            IsMdiContainer = true;
            MainMenuStrip = mnuMain;
            this.Name = "frmMain";
            StartPosition = FormStartPosition.Manual;
            this.Text = "Live MUF calculator V7";
            mnuMain.ResumeLayout(false);
            mnuMain.PerformLayout();
            mnuCONTAINER.ContentPanel.ResumeLayout(false);
            mnuCONTAINER.ContentPanel.PerformLayout();
            mnuCONTAINER.ResumeLayout(false);
            mnuCONTAINER.PerformLayout();
            pnlCloseBtns.ResumeLayout(false);
            pnlCloseBtns.PerformLayout();
            ctxRFT_Menu.ResumeLayout(false);
            ctxSystray.ResumeLayout(false);
            pnlBtnHolder.ResumeLayout(false);
            pnlBtnHolder.PerformLayout();
            pnlTabHolder.ResumeLayout(false);
            pnlBtn.ResumeLayout(false);
            pnlBtn.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
