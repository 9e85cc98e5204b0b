/*
 * Runs a borderless, resizable map window and starts the drawing of one map type. Eight edge and
 * corner grips and the title label share the bActive flag: MouseDown sets it, MouseMove moves or
 * resizes the form by the cursor offset while it is set, and MouseUp clears it. On load the form
 * takes its map type from its caption, copies that map's settings out of SHARED_MAPPING through
 * GET_CLASS, fills its lists and menus, picks the title, image file and position key for the type,
 * and then starts the worker with START_THREAD(0). On close it unsubscribes from the same events
 * it joined on load, saves the current map picture and removes its tab entry. START_MAPPER waits
 * for the shared mapping data before it calls REPAINT_THREAD.
 */
using System;
using System.CodeDom;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Net.Mime;
using System.Runtime.Remoting;
using System.Threading;
using System.Windows.Forms;

namespace Live_MUF
{
    public partial class frmMap : Form
    {
        /// <summary>
        /// Creates the form and attaches its lifecycle handlers before the designer builds the
        /// controls; none of these events fire until the form is shown or sized, so attaching them
        /// first is harmless.
        /// </summary>
        public frmMap()
        {
            // Load, FormClosing and SizeChanged are hooked here instead of in the designer. Each
            // handler must keep its exact signature.
            Load += new EventHandler(frmMap_Load);
            FormClosing += new FormClosingEventHandler(frmMap_FormClosing);
            SizeChanged += new EventHandler(frmMap_SizeChanged);
            InitializeComponent();
        }

        #region scaling


        #region resize events

        /// <summary>
        /// Drag flag shared by every grip and the title label. Only MouseMove reads it, so the form
        /// moves or resizes only between a MouseDown and the matching MouseUp on the same control.
        /// </summary>
        private bool bActive;
        /// <summary>
        /// Cursor X inside the title label at MouseDown, kept as the grab offset so the form does
        /// not jump to the cursor when a drag starts.
        /// </summary>
        int iX001;
        /// <summary>
        /// Cursor Y inside the title label at MouseDown, the vertical half of the grab offset.
        /// </summary>
        int iY001;

        /// <summary>
        /// Starts an east-edge resize.
        /// </summary>
        private void pctE_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                bActive = true;
            }
            catch
            {
            }
        }
        private void pctE_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (bActive)
                {
                    // e.X is measured from the grip's own left edge, so a move reported at X = 7
                    // widens an 800-pixel form to 807, and X = -3 narrows it to 797.
                    Size = new Size(Width + e.Location.X, Height);
                    // Repaints at once so the frame keeps up with the cursor during the drag.
                    Refresh();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Ends the east-edge drag so later moves over the grip do nothing.
        /// </summary>
        private void pctE_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                bActive = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Starts a south-edge resize.
        /// </summary>
        private void pctS_MouseDown(object sender, MouseEventArgs e)
        {
            bActive = true;
        }

        private void pctS_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (bActive)
                {
                    // Only the height changes; a move at Y = 4 takes a 600-pixel form to 604, and
                    // a negative Y shrinks it.
                    Size = new Size(Width, Height + e.Y);
                    Refresh();
                }
            }
            catch
            {
            }
        }

        private void pctS_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                bActive = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Starts a south-east corner resize.
        /// </summary>
        private void pctSE_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                bActive = true;
            }
            catch
            {
            }
        }

        private void pctSE_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (bActive)
                {
                    // Both dimensions grow by the cursor offset inside the corner grip, for
                    // example 800x600 with (5, 3) becomes 805x603.
                    Size = new Size(Width + e.X, Height + e.Y);
                    Refresh();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Ends the south-east drag.
        /// </summary>
        private void pctSE_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                bActive = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Starts a west-edge resize.
        /// </summary>
        private void pctW_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                bActive = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Moves the left edge while keeping the right edge fixed: Left 100, Width 800 and e.X =
        /// -10 give Left 90, Width 810, still ending at 900.
        /// </summary>
        private void pctW_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (bActive)
                {
                    Refresh();
                    // The order of the two steps keeps the interim frame inside the final right
                    // edge. When widening it moves first (90 to 890, then 900). When narrowing
                    // (e.X = 10) it shrinks first (100 to 890, then 110 to 900). The reverse order
                    // would briefly overshoot to 910.
                    if (e.X < 0)
                    {
                        Location = new Point(Left + e.X, Top);
                        Size = new Size(Width - e.X, Height);
                    }
                    else
                    {
                        Size = new Size(Width - e.X, Height);
                        Location = new Point(Left + e.X, Top);
                    }

                    Refresh();
                }
            }
            catch
            {
            }
        }

        private void pctW_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                bActive = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Starts a south-west corner resize.
        /// </summary>
        private void pctSW_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                bActive = true;
            }
            catch
            {
            }
        }

        private void pctSW_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (bActive)
                {
                    // The horizontal part follows the west-edge rule and its step order; the
                    // height also grows by e.Y, so (-10, 4) on Left 100, 800x600 gives Left 90 and
                    // 810x604.
                    if (e.X < 0)
                    {

                        Location = new Point(Left + e.Location.X, Top);
                        Size = new Size(Width - e.Location.X, Height + e.Location.Y);
                    }
                    else
                    {
                        Size = new Size(Width - e.Location.X, Height + e.Location.Y);
                        Location = new Point(Left + e.Location.X, Top);
                    }

                    Refresh();
                }
            }
            catch
            {
            }
        }

        private void pctSW_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                bActive = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Starts a north-edge resize.
        /// </summary>
        private void pctN_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                bActive = true;
            }
            catch
            {
            }
        }

        private void pctN_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (bActive)
                {
                    // Moves the top edge while keeping the bottom fixed: Top 50, Height 600 and
                    // e.Y = -8 give Top 42, Height 608. When growing it moves before resizing;
                    // when shrinking it resizes first, so the interim frame never reaches below
                    // the old bottom edge.
                    if (e.Y > 0)
                    {
                        Size = new Size(Width, Height - e.Y);
                        Location = new Point(Left, Top + e.Y);
                    }
                    else
                    {
                        Location = new Point(Left, Top + e.Y);
                        Size = new Size(Width, Height - e.Y);
                    }

                    Refresh();
                }
            }
            catch
            {
            }
        }

        private void pctN_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                bActive = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Starts a north-east corner resize.
        /// </summary>
        private void pctNE_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                bActive = true;
            }
            catch
            {
            }
        }

        private void pctNE_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (bActive)
                {
                    // The width grows by e.X as on the east edge, while the top edge follows the
                    // north-edge rule and its step order.
                    if (e.Y < 0)
                    {
                        Location = new Point(Left, Top + e.Y);
                        Size = new Size(Width + e.X, Height - e.Y);
                    }
                    else
                    {
                        Size = new Size(Width + e.X, Height - e.Y);
                        Location = new Point(Left, Top + e.Y);
                    }

                    Refresh();
                }
            }
            catch
            {
            }
        }

        private void pctNE_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                bActive = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Starts a north-west corner resize.
        /// </summary>
        private void pctNW_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                bActive = true;
            }
            catch
            {
            }
        }

        private void pctNW_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (bActive)
                {
                    // Uses the non-short-circuit |, so both checks run. If either offset is
                    // negative the form moves before it resizes; otherwise it resizes first. Left
                    // and top shift by the offsets, and width and height shrink by the same
                    // amounts.
                    if (e.Y < 0 | e.X < 0)
                    {
                        Location = new Point(Left + e.X, Top + e.Y);
                        Size = new Size(Width - e.X, Height - e.Y);
                    }
                    else
                    {
                        Size = new Size(Width - e.X, Height - e.Y);
                        Location = new Point(Left + e.X, Top + e.Y);
                    }

                    Refresh();
                }
            }
            catch
            {
            }
        }

        private void pctNW_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                bActive = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reports the east grip's width as the border width. Controls.Find searches nested
        /// controls too; when nothing is found, indexing [0] throws and the getter returns 1.
        /// </summary>
        public int BorderWidth
        {
            get
            {
                try
                {
                    return Controls.Find("pctE", true)[0].Width;
                }
                catch
                {
                    return 1;
                }
            }

            // Applies the width to the side grips and the height to the top and bottom panels. If
            // any lookup finds nothing, the exception stops the remaining assignments and is
            // swallowed.
            set
            {
                try
                {
                    Controls.Find("pctE", true)[0].Width = value;
                    Controls.Find("pctW", true)[0].Width = value;
                    Controls.Find("pnlS", true)[0].Height = value;
                    Controls.Find("pnlN", true)[0].Height = value;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Paints all eight grips and both title panels in one colour, all reached by name. A
        /// missing grip throws and the assignments after it, including the title panels, are
        /// skipped.
        /// </summary>
        public Color BorderColor
        {
            set
            {
                try
                {
                    Controls.Find("pctE", true)[0].BackColor = value;
                    Controls.Find("pctW", true)[0].BackColor = value;
                    Controls.Find("pctS", true)[0].BackColor = value;
                    Controls.Find("pctN", true)[0].BackColor = value;
                    Controls.Find("pctNE", true)[0].BackColor = value;
                    Controls.Find("pctNW", true)[0].BackColor = value;
                    Controls.Find("pctSE", true)[0].BackColor = value;
                    Controls.Find("pctSW", true)[0].BackColor = value;
                    pnlTitle.BackColor = value;
                    pnlTitleBottom.BackColor = value;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Hides the direct child picture boxes except the map picture; nested controls are not
        /// visited.
        /// </summary>
        public void HideBorders()
        {
            try
            {
                for (int i = 0; i <= Controls.Count - 1; i++)
                {
                    // Compares the exact runtime type name, so a class derived from PictureBox
                    // does not match and stays visible.
                    if (Controls[i].GetType().Name == "PictureBox" && !(Controls[i].Name == "pctMapping"))
                    {
                        ((PictureBox)Controls[i]).Visible = false;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Mirror of HideBorders: makes the same direct child picture boxes visible again.
        /// </summary>
        public void ShowBorders()
        {
            try
            {
                for (int i = 0; i <= Controls.Count - 1; i++)
                {
                    if (Controls[i].GetType().Name == "PictureBox" && !(Controls[i].Name == "pctMapping"))
                    {
                        ((PictureBox)Controls[i]).Visible = true;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Starts a title-bar drag only in the Normal window state, so a maximized or minimized
        /// form cannot be dragged. It records where in the label the press happened.
        /// </summary>
        private void lblTitle_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (WindowState == FormWindowState.Normal)
                {
                    bActive = true;
                    iX001 = e.X;
                    iY001 = e.Y;
                }
            }
            catch
            {
            }
        }

        private void lblTitle_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (bActive)
                {
                    // New position = current position + cursor offset - grab offset; Left 200,
                    // grab at X = 30 and a move at X = 45 give Left 215.
                    Point myp = new Point(Left + e.X - iX001, Top + e.Y - iY001);
                    // Keeps the form's top-left corner from going to zero or below on either axis:
                    // (-20, 40) becomes (0, 40), (50, -5) becomes (50, 0), and (-3, -3) becomes
                    // (0, 0).
                    if (myp.X > 0 & myp.Y > 0)
                    {
                        Location = myp;
                    }
                    else if (myp.X > 0)
                    {
                        Location = new Point(myp.X, 0);
                    }

                    else if (myp.Y > 0)
                    {
                        Location = new Point(0, myp.Y);
                    }

                    else
                    {
                        Location = new Point(0, 0);
                    }

                    Refresh();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Ends the title-bar drag.
        /// </summary>
        private void lblTitle_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                bActive = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Closes the form through the normal close path, so frmMap_FormClosing still saves and
        /// unsubscribes.
        /// </summary>
        private void cmdT1X_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Toggles between maximized and normal. The button caption shows "-" while maximized and
        /// "+" while normal.
        /// </summary>
        private void cmdT1Max_Click(object sender, EventArgs e)
        {
            try
            {
                if (WindowState == FormWindowState.Maximized)
                {
                    WindowState = FormWindowState.Normal;
                    ((Button)sender).Text = "+";
                }
                else
                {
                    WindowState = FormWindowState.Maximized;
                    ((Button)sender).Text = "-";
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Toggles between minimized and normal.
        /// </summary>
        private void cmdT1Min_Click(object sender, EventArgs e)
        {
            try
            {
                if (WindowState == FormWindowState.Minimized)
                {
                    WindowState = FormWindowState.Normal;
                }
                else
                {
                    WindowState = FormWindowState.Minimized;
                }
            }
            catch
            {
            }
        }



        #endregion resize events


        #endregion scaling

        /// <summary>
        /// Closes the form the same way as the title close button.
        /// </summary>
        private void mnuExit_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch
            {
            }
        }

        private Bitmap imgTemp;
        private Thread thrLoadMainMap;
        // here for map variables
        private Thread thrDrawTry;
        /// <summary>
        /// Set once scrollbar mode has been switched on in frmMap_SizeChanged, so that switch runs
        /// only once.
        /// </summary>
        private bool boolScrollMode = false;
        private float sng_PIC_X_COORD = default;
        private float sng_PIC_Y_COORD = default;
        private bool blnLoadPictureFile = false;
        private string strLocatorFiles;
        private string strPotLoc;
        /// <summary>
        /// Settings for this map. LOAD_MAP_SETTINGS replaces this initial instance through
        /// GET_CLASS, and every later read uses that result.
        /// </summary>
        private clsMapping.MUF_MAPPING clsMapAll = new clsMapping.MUF_MAPPING();
        private string strFilename;
        private string txtComments;
        /// <summary>
        /// Holds the map type taken from the caption plus the title, image file name, tree node
        /// name, tooltip kind, position key and settings title chosen for that type.
        /// </summary>
        private clsMapping.Map_Type clsMap_Type = new clsMapping.Map_Type();
        private bool boolMapReadyForSpots = false;
        private int intSpotCounterMain = 0;
        private int intSpotCounterCheck = 0;
        private bool blnAttemptMapRedraw = false;
        private string multiExt = "PNG";
        private string multiAstInt = "minute";
        private int multiTypeNum = 0;
        /// <summary>
        /// Raised first thing in FormClosing.
        /// </summary>
        private bool meClosing = false;
        private bool blnDeleteSpot = false;
        private bool Multicancel = false;
        private int intBlankMap = 0;
        private string MultiDateStart;
        private string MultiTimeStart;
        private string MultiDateFinish;
        private string MultiTimeFinish;
        /// <summary>
        /// Written as 1d / 4d so the division is floating point; integer 1 / 4 would be 0. The
        /// value is 0.25.
        /// </summary>
        private const double dblZoomStepMid = 1d / 4d;
        /// <summary>
        /// Likewise 0.01 rather than the integer result 0.
        /// </summary>
        private const double dblZoomStepSmall = 1d / 100d;
        private int ChkWidth;
        private int ChkHeight;
        private float Xoff;
        private float Yoff;
        private double TT_MapLat;
        private double TT_MapLon;
        private bool TT_CountClick;

        private DateTime TT_Timer;
        private TimeSpan tsp;
        private bool blnStart = false;
        private bool blnThrWait = false;
        private double fMuf = 0;
        private System.DateTime fDate = default;
        private int intMapRetry = 0;

        FORM_THINGS clsFORM_THINGS = new FORM_THINGS();
        ADO_SQL_STRING clsADO_SQL_STRING = new ADO_SQL_STRING();
        clsLiveMufCalcs clsMUF_CALCS = new clsLiveMufCalcs();
        FILE_THINGS clsFILE_THINGS = new FILE_THINGS();
        Filters_And_Prop clsFilters_And_Prop = new Filters_And_Prop();

        /// <summary>
        /// The caption with any " &lt;...&gt;" suffix removed, as set in frmMap_Load.
        /// </summary>
        string MyHeader = "";
        /// <summary>
        /// Window handle as text; LOAD_MAP_SETTINGS and FormClosing also key the tabbed-form entry
        /// on Handle.ToString().
        /// </summary>
        string myHandle = "";
        /// <summary>
        /// On Linux the picture box itself takes the mouse, the tooltip and the context menu;
        /// elsewhere the transparent overlay pnlTT does.
        /// </summary>
        private bool is_linux = USER_THINGS.GetUserDetail.mono_linux;
        /// <summary>
        /// Raised when spots arrive or the map is redrawn; the spot timer draws the live spots
        /// and clears it.
        /// </summary>
        private bool blnNewSpotsArrived = false;
        /// <summary>
        /// The size of the control that takes the mouse (pctMapping on Linux, pnlTT elsewhere),
        /// used for the pixel to locator conversions.
        /// </summary>
        private Size pnlSize;
        /// <summary>
        /// The picture size worked out from the zoom settings for the map being drawn.
        /// </summary>
        private Size pbSize;
        /// <summary>
        /// The form size taken on the UI thread before a drawing thread starts.
        /// </summary>
        private Size fmSize;
        private Bitmap imgBmpMultiBack;
        private Bitmap imgBmpSaveBack;
        private Bitmap imgBmpSaveLines;
        private string strTitleText = "";
        /// <summary>
        /// The sky date shown in the astro tooltip. Empty means the current UTC time.
        /// </summary>
        private string ttAstroDate = "";

        /// <summary>
        /// Controls built by InitializeComponent. The edge grips are reached by name through
        /// Controls.Find in BorderWidth and BorderColor.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlS;
        private System.Windows.Forms.Panel pnlN;
        private System.Windows.Forms.Panel pnlTitle;
        private System.Windows.Forms.ComboBox cboInterval;
        private System.Windows.Forms.ToolTip ToolTipFormPopups;
        private System.Windows.Forms.TextBox txtTimeFinishMulti;
        private System.Windows.Forms.Button cmdBrowse;
        private TRANSPARENT_PANEL pnlTT;
        private System.Windows.Forms.TextBox txtTimeStartMulti;
        private System.Windows.Forms.TextBox txtDateFinish;
        private System.Windows.Forms.TextBox txtDateStart;
        private System.Windows.Forms.Panel pnlMap;
        private System.Windows.Forms.Panel pnlMultiMap;
        private System.Windows.Forms.ComboBox cboIntervalAstro;
        private System.Windows.Forms.ComboBox cboMultiSpan;
        private System.Windows.Forms.ComboBox cboImageType;
        private System.Windows.Forms.CheckBox chkMakeTif;
        private System.Windows.Forms.TextBox txtDateMultiFinish;
        private System.Windows.Forms.CheckBox chkMakeFiles;
        private System.Windows.Forms.Button cmdMultiMaps;
        private System.Windows.Forms.TextBox txtDateMultiStart;
        private System.Windows.Forms.Panel pnlSquares;
        private System.Windows.Forms.TextBox txtQTF;
        private System.Windows.Forms.CheckBox chkAuOutOfBounds;
        private System.Windows.Forms.TextBox txtLoc2;
        private System.Windows.Forms.TextBox txtLoc1;
        private System.Windows.Forms.ToolTip frmDxcToolTips;
        private System.Windows.Forms.Panel pnlMapByDate;
        private System.Windows.Forms.TextBox txtTimeFinish;
        private System.Windows.Forms.TextBox txtTimeStart;
        private System.Windows.Forms.PictureBox pctMapping;
        private System.Windows.Forms.Timer tmrDrawSpots;
        private System.Windows.Forms.SaveFileDialog dlgSaveFile;
        private System.Windows.Forms.ToolStripMenuItem MnuFreqList;
        private System.Windows.Forms.ToolStripMenuItem mnuTest;
        private System.Windows.Forms.OpenFileDialog dlgOpenFile;
        private System.Windows.Forms.MenuStrip msMapper;
        private System.Windows.Forms.ToolStripMenuItem mnuZoom;
        private System.Windows.Forms.ToolStripMenuItem mnuTools;
        private System.Windows.Forms.ToolStripMenuItem mnuHideQraBox;
        private System.Windows.Forms.ToolStripMenuItem mnuShowSearch;
        private System.Windows.Forms.ToolStripMenuItem mnuGeo;
        private System.Windows.Forms.ToolStripMenuItem mnuAstroSettings;
        private System.Windows.Forms.ContextMenuStrip ctxRFT_Menu;
        private System.Windows.Forms.ToolStripMenuItem mnuClear;
        private System.Windows.Forms.ToolStripMenuItem mnuDrawMap;
        private System.Windows.Forms.FolderBrowserDialog dlgfolderBrowser;
        private System.Windows.Forms.Timer tmrDeletespots;
        private System.Windows.Forms.Timer tmrAutoSave;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel pnlTitleBottom;

        /// <summary>
        /// Marks the form as closing and stores its position under the per-type key. It then
        /// detaches from the shared events, saves the map picture unless the window is maximized or
        /// forced to full size, and removes the tab entry.
        /// </summary>
        private void frmMap_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            try
            {
                meClosing = true;
                clsFORM_THINGS.Form_position_On_Close(this, clsMap_Type.addOnForDat, false);

                // The publishers are static, so they keep a reference to this form until each
                // handler is removed. Without these removals the handlers could still run after
                // the form is gone. The list must match my_form_handlers exactly.
                SHARED_MAPPING.clsMappingData.New_Spot_Arrived -= SHARED_MAPPING_New_Spot_Arrived;
                publish_data.LOGGER_TO_MAP -= data_pull_LOGGER_TO_MAP;
                publish_data.mapSettings -= data_pull_mapSettings;
                publish_data.ZOOM_CHANGE -= data_pull_ZOOM_CHANGE;
                publish_data.REMOTE_CLOSE_FORM -= data_pull_REMOTE_CLOSE_FORM;
                try
                {
                    // The | evaluates both operands; the save is skipped if either the
                    // forced-maximize setting or the Maximized state is true.
                    if (!(FORM_THINGS.GetBufferFont.chkForceMaxWin | WindowState == FormWindowState.Maximized))
                    {
                        Text = "Saving map, please wait.....";
                        // Copies the background image so the copy, not the displayed image, is
                        // handed to SAVE_MAP. With no background image the copy throws and the
                        // inner catch skips the save.
                        var b = new Bitmap(pctMapping.BackgroundImage);
                        // Saves to the mapping folder under the file name chosen for this map type
                        // in LOAD_MAP_SETTINGS.
                        clsFILE_THINGS.SAVE_MAP(1, FILE_THINGS.clsFILE_PATHS.strBaseMufPathMapping + clsMap_Type.strMapFileName, pctMapping.Width, pctMapping.Height, b, new Bitmap(1, 1), true, 0, 0);
                        b = new Bitmap(1, 1);
                        b.Dispose();
                        b = null;
                    }
                }
                catch
                {
                }

                // Uses the same handle key as ADD_TABBED_FORM in LOAD_MAP_SETTINGS, so the
                // matching entry is removed.
                clsFORM_THINGS.REMOVE_TABBED_FORM(Handle.ToString());
            }
            catch
            {
            }
        }

        /// <summary>
        /// Switches the picture into scrollable mode once scrollbars are enabled. Before that, it
        /// waits briefly if the map loading thread is busy.
        /// </summary>
        private void frmMap_SizeChanged(object sender, System.EventArgs e)
        {
            {
                try
                {
                    // The map type is set only in frmMap_Load, so size changes that occur before
                    // the form loads return here.
                    if (clsMap_Type.strMapType is null)
                        return;
                    if (thrLoadMainMap is object)
                    {
                        // Only the exact Running state triggers the pause; a thread that is
                        // sleeping or blocked reports another state and is not waited for. The
                        // 4-second sleep blocks the UI thread and does not join.
                        if (thrLoadMainMap.ThreadState == System.Threading.ThreadState.Running)
                            System.Threading.Thread.Sleep(4000);
                    }
                }
                catch
                {
                }

                try
                {
                    // The unary ! binds first, so this compares the negated flag with the setting;
                    // with scrollbars enabled it runs once, until boolScrollMode is set.
                    if (!boolScrollMode == clsMapAll.chkEnableScrollbars)
                    {
                        boolScrollMode = true;
                        // Undocking lets the picture grow past the panel so that AutoScroll on
                        // pnlMap can show scrollbars.
                        pctMapping.Dock = DockStyle.None;
                        if (SHARED_MAPPING.clsMappingData.mapping_array_loaded)
                        {
                            // The zoomed size is worked out only once the shared mapping array has
                            // loaded; before that the picture keeps its current size.
                            pctMapping.Size = RESIZE_PICTURE_TO_ZOOM(Width, Height, clsMapAll.intZoomLevel, clsMapAll.intDrawDistance, clsMapAll.intMapSizeLimit);
                        }

                        pnlMap.AutoScroll = true;
                    }
                }
                catch (Exception ex)
                {
                    // Logs the failure with a tag naming this handler and keeps the form running.
                    var clsERROR = new ERROR_THINGS();
                    clsERROR.ERR_HND("map_SizeChanged(" + ex.ToString() + ")");
                }
            }
        }


        /// <summary>
        /// subscribes this form to the mapping and publishing events
        /// </summary>
        private void my_form_handlers()
        {
            // Every handler attached here must have a matching removal in frmMap_FormClosing, or
            // the static publishers keep calling into a closed form.
            SHARED_MAPPING.clsMappingData.New_Spot_Arrived += SHARED_MAPPING_New_Spot_Arrived;
            publish_data.LOGGER_TO_MAP += data_pull_LOGGER_TO_MAP;
            publish_data.mapSettings += data_pull_mapSettings;
            publish_data.ZOOM_CHANGE += data_pull_ZOOM_CHANGE;
            publish_data.REMOTE_CLOSE_FORM += data_pull_REMOTE_CLOSE_FORM;
        }

        /// <summary>
        /// handles the MUF/FAI map loader
        /// </summary>
        private void frmMap_Load(object sender, EventArgs e)
        {
            // Subscribes before anything else, so updates published while the rest of the load
            // runs already reach this form.
            try
            {
                my_form_handlers();

                BorderColor = Color.LightGray;

                mnuTest.Visible = false;
                try
                {
                    myHandle = Handle.ToString();
                    try
                    {
                        // anything at all between "<" and ">" is auto removed
                        if (Text.IndexOf("<") > -1 & Text.IndexOf(">") > -1)
                        {
                            // For a caption like "ES_MAP <2>", this removes from " <" through ">"
                            // inclusive and leaves "ES_MAP". A caption with "<" but no " <" makes
                            // IndexOf return -1, so Remove throws and the catch keeps the whole
                            // caption.
                            clsMap_Type.strMapType = Text.Remove(Text.IndexOf(" <"), Text.IndexOf(">") + 1 - Text.IndexOf(" <"));
                        }
                        else
                        {
                            clsMap_Type.strMapType = Text;
                        }
                    }
                    catch
                    {
                        clsMap_Type.strMapType = Text;
                    }

                    // LOAD_MAP_SETTINGS below reads strMapType, so it must be set before that
                    // call.
                    MyHeader = clsMap_Type.strMapType;
                    LOAD_MAP_SETTINGS();
                    // On Linux the overlay is disabled and sent back, so the picture box itself
                    // gets the mouse and the context menu.
                    if (is_linux)
                    {
                        pnlTT.Enabled = false;
                        pnlTT.Visible = false;
                        pnlTT.SendToBack();
                        pctMapping.Enabled = true;
                        pctMapping.ContextMenuStrip = ctxRFT_Menu;
                    }
                    else
                    {
                        // Each later BringToFront lands on top. The final order from the top is
                        // pnlSquares, pnlMapByDate, pnlMultiMap, then the pnlTT overlay above the
                        // map.
                        pnlTT.BringToFront();
                        pnlMultiMap.BringToFront();
                        pnlMapByDate.BringToFront();
                        pnlSquares.BringToFront();
                        pnlTT.ContextMenuStrip = ctxRFT_Menu;
                    }
                }
                catch
                {
                }

                try
                {
                    cboIntervalAstro.Text = "minute";
                    // clsMapAll is the instance GET_CLASS fetched inside LOAD_MAP_SETTINGS, so
                    // these reads come from the shared store.
                    MnuFreqList.Text = clsMapAll.strSpotFreq;
                    clsMapAll.strHomeLoc = USER_THINGS.GetUserDetail.strLocator;
                }
                catch
                {
                }

                try
                {
                    // Clears any search text left in the shared settings, so each load starts
                    // without a search.
                    clsMapAll.sqlSearch = "";
                    SHARED_MAPPING.clsMappingData.LOAD_FILLER_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathMapping);
                    // The first locator box starts at the stored centre locator.
                    txtLoc1.Text = clsMapAll.strCentreLoc;
                }
                catch
                {
                }

                try
                {
                    CHECK_TIME_INTERVAL(clsMapAll);
                }

                catch
                {
                }

                try
                {
                    if (clsMapAll.chkEnableScrollbars)
                    {
                        // With scrollbars enabled the picture starts 10 pixels larger than the
                        // form in each direction.
                        pctMapping.Size = new Size(Width + 10, Height + 10);
                    }
                }
                catch
                {
                }

                try
                {
                    // Shows the stored zoom level in the menu, for example "Zoom*3".
                    mnuZoom.Text = "Zoom*" + clsMapAll.intZoomLevel;
                    ASTRO_DATE_LENGTH(clsMapAll.blnAstro);
                    // All four date boxes start from the same current UTC date text.
                    txtDateStart.Text = clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow, "-", " ", ":", false);
                    txtDateMultiStart.Text = txtDateStart.Text;
                    txtDateMultiFinish.Text = txtDateStart.Text;
                    txtDateFinish.Text = txtDateStart.Text;
                }
                catch
                {
                }

                // The drawing work starts last, after the settings, locators and dates above are
                // in place.
                START_THREAD(0);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fills the interval lists and the band menu, loads this map's settings, registers the tab
        /// and picks the per-type titles. It then restores the form position under the type's key.
        /// Any exception it does not catch in an inner block is logged, and the remaining steps are
        /// skipped.
        /// </summary>
        private void LOAD_MAP_SETTINGS()
        {
            try
            {
                int i;
                cboMultiSpan.Items.Clear();
                cboInterval.Items.Clear();
                // Both lists receive the same values: 1 to 180 in steps of 1 (180 items), then 190
                // to 1440 in steps of 10 (126 items).
                i = 1;
                while (i <= 180)
                {
                    cboMultiSpan.Items.Add(i.ToString());
                    cboInterval.Items.Add(i.ToString());
                    i += 1;
                }

                i = 190;
                while (i <= 1440)
                {
                    cboMultiSpan.Items.Add(i.ToString());
                    cboInterval.Items.Add(i.ToString());
                    i += 10;
                }

                // Next come multiples of 1440 from 2880 to 44640 (30 values) plus 525600, then
                // 2000 to 100000 in steps of 1000 (99 values).
                cboMultiSpan.Items.AddRange(new object[] { "2880", "4320", "5760", "7200", "8640", "10080", "11520", "12960", "14400", "15840", "17280", "18720", "20160", "21600", "23040", "24480", "25920", "27360", "28800", "30240", "31680", "33120", "34560", "36000", "37440", "38880", "40320", "41760", "43200", "44640", "525600" });
                cboInterval.Items.AddRange(new object[] { "2880", "4320", "5760", "7200", "8640", "10080", "11520", "12960", "14400", "15840", "17280", "18720", "20160", "21600", "23040", "24480", "25920", "27360", "28800", "30240", "31680", "33120", "34560", "36000", "37440", "38880", "40320", "41760", "43200", "44640", "525600" });
                i = 2000;
                while (i <= 100000)
                {
                    cboMultiSpan.Items.Add(i.ToString());
                    cboInterval.Items.Add(i.ToString());
                    i += 1000;
                }

                var clsF_Props = new Filters_And_Prop();
                string[] arrBANDS = { };
                // Each band string becomes a menu item wired to ctrl_freqs_Click; an empty array
                // has upper bound -1, so no items are added.
                arrBANDS = clsF_Props.ARRAY_BANDS();
                ToolStripMenuItem objMI = null;
                for (i = 0; i <= arrBANDS.GetUpperBound(0); i++)
                {
                    objMI = new ToolStripMenuItem(arrBANDS[i]);
                    MnuFreqList.DropDownItems.Add(objMI);
                    objMI.Click += ctrl_freqs_Click;
                }

                // Only cboInterval is sorted as integers; cboMultiSpan keeps insertion order, with
                // the 1440-multiples before 2000.
                clsFORM_THINGS.SORT_COMBO_BOX_INT(cboInterval);
                this.AccessibleName = clsMap_Type.strMapType;
                // Replaces clsMapAll with the shared settings for this type; everything after this
                // line reads those settings.
                GET_CLASS(clsMap_Type.strMapType);

                try
                {
                    // The tab is labelled with the stored generic map label when there is one,
                    // otherwise with the caption. At this point the caption still carries any "
                    // <...>" suffix, because that is stripped just below.
                    if (clsMapAll.txtGenMapLabel.Length > 0)
                    {
                        clsFORM_THINGS.ADD_TABBED_FORM(Handle.ToString(), clsMapAll.txtGenMapLabel);
                    }
                    else
                    {
                        clsFORM_THINGS.ADD_TABBED_FORM(Handle.ToString(), Text);
                    }

                    try
                    {
                        // anything at all between "<" and ">" is auto removed
                        if (Text.IndexOf("<") > -1 & Text.IndexOf(">") > -1)
                        {
                            Text = Text.Remove(Text.IndexOf(" <"), Text.IndexOf(">") + 1 - Text.IndexOf(" <"));
                        }
                    }
                    catch
                    {
                    }
                }
                catch (Exception ex)
                {
                    var clsERROR = new ERROR_THINGS();
                    clsERROR.ERR_HND("map.LOAD_MAP_SETTINGS.AddTab(" + ex.ToString() + ")");
                }

                // Each known type gets its own image file and addOnForDat key. That key is also
                // passed to Form_position_On_Open and Form_position_On_Close, so every map type
                // keeps its own saved position.
                if (clsMap_Type.strMapType == "ES_MAP")
                {
                    clsMap_Type.strMapTitle = "Live MUF Mapping by Chris Marlow";
                    clsMap_Type.strMapFileName = "frmMapping.png";
                    clsMap_Type.MapNode1 = "MUF Mapping";
                    clsMap_Type.ToolTipType = "MUF";
                    clsMap_Type.addOnForDat = "ping";
                    clsMap_Type.strSettingsTitle = "MUF MAP SETTINGS";
                }
                else if (clsMap_Type.strMapType == "AU_MAP")
                {
                    clsMap_Type.strMapTitle = "Live Aurora Mapping by Chris Marlow, Aurora calculations by Robin Hale";
                    clsMap_Type.strMapFileName = "frmMappingAurora.png";
                    clsMap_Type.MapNode1 = "Aurora Mapping";
                    clsMap_Type.ToolTipType = "FAI";
                    clsMap_Type.addOnForDat = "pingAurora";
                    clsMap_Type.strSettingsTitle = "AURORA MAP SETTINGS";
                }
                else if (clsMap_Type.strMapType == "DATE_MAP")
                {
                    clsMap_Type.strMapTitle = "Live MUF Date Mapping by Chris Marlow";
                    clsMap_Type.strMapFileName = "frmMappingDate.png";
                    clsMap_Type.MapNode1 = "Date Mapping";
                    clsMap_Type.ToolTipType = "MUF";
                    clsMap_Type.addOnForDat = "pingDat";
                    clsMap_Type.strSettingsTitle = "DATE MAP SETTINGS";
                }
                else if (clsMap_Type.strMapType == "FAI_MAP")
                {
                    clsMap_Type.strMapTitle = "Live MUF Mapping by Chris Marlow (FAI Hotspots)";
                    clsMap_Type.strMapFileName = "frmMappingFAI.png";
                    clsMap_Type.MapNode1 = "FAI Mapping";
                    clsMap_Type.ToolTipType = "FAI";
                    clsMap_Type.addOnForDat = "pingFAI";
                    clsMap_Type.strSettingsTitle = "FAI MAP SETTINGS";
                }
                else
                {
                    // A type shorter than three characters makes Substring throw; the outer catch
                    // logs it and skips the rest, including the position restore.
                    if (clsMap_Type.strMapType.Substring(0, 3) == "GEN")
                    {
                        string num123 = "";
                        // Takes a two-character number when both characters pass IS_NUMBER,
                        // otherwise one character, otherwise nothing. "GEN12" gives "12",
                        // frmMappingGeneric12.png and pingGeneric12. A plain "GEN" throws on
                        // Substring(3, 1) and is caught by the outer handler.
                        if (clsMap_Type.strMapType.Length >= 5 && NUMBER_THINGS.IS_NUMBER(clsMap_Type.strMapType.Substring(3, 2)))
                        {
                            num123 = clsMap_Type.strMapType.Substring(3, 2);
                        }
                        else if (NUMBER_THINGS.IS_NUMBER(clsMap_Type.strMapType.Substring(3, 1)))
                        {
                            num123 = clsMap_Type.strMapType.Substring(3, 1);
                        }

                        // With an empty number the text would hold a double space, which Replace
                        // collapses: "Live Generic Mapping by …".
                        clsMap_Type.strMapTitle = ("Live Generic " + num123 + " Mapping by Chris Marlow").Replace("  ", " ");
                        clsMap_Type.strMapFileName = "frmMappingGeneric" + num123 + ".png";
                        clsMap_Type.MapNode1 = ("Generic " + num123 + " Mapping").Replace("  ", " ");
                        clsMap_Type.ToolTipType = "MUF";
                        clsMap_Type.addOnForDat = "pingGeneric" + num123;
                        clsMap_Type.strSettingsTitle = ("GENERIC MAP " + num123 + " SETTINGS").Replace("  ", " ");
                    }
                }

                try
                {
                    IMAGE_THINGS objIMG = new IMAGE_THINGS();
                    // Setting Size raises SizeChanged, which now passes its map-type check because
                    // strMapType is already set.
                    Size = new Size(Width + 1, Width + 1);
                    // Lays a transparent image slightly larger than the form over the picture; the
                    // map itself is read back from BackgroundImage when the form closes.
                    pctMapping.Image = objIMG.TRANSPARENT_BITMAP(Convert.ToInt32(Width + 5), Convert.ToInt32(Height + 5));
                    if (is_linux)
                    {
                        // The tooltip goes on whichever control takes the mouse, the picture on
                        // Linux and the overlay elsewhere.
                        frmDxcToolTips.SetToolTip(pctMapping, "Loading mapper");
                    }
                    else
                    {
                        frmDxcToolTips.SetToolTip(pnlTT, "Loading mapper");
                    }
                }
                catch
                {
                }

                // Must run after the type branches, because addOnForDat is the key the position is
                // read under.
                clsFORM_THINGS.Form_position_On_Open(this, clsMap_Type.addOnForDat, false);
                // The astro settings menu is shown only when astro mode is on for this map.
                mnuAstroSettings.Visible = clsMapAll.blnAstro;
            }
            catch (Exception ex)
            {
                var clsERROR = new ERROR_THINGS();
                clsERROR.ERR_HND("map.LOAD_MAP_SETTINGS.end(" + ex.ToString() + ")");
            }
        }

        private void GET_CLASS(string maptype)
        {
            try
            {
                // With true, the call returns the settings object that clsMapAll then holds; on an
                // exception clsMapAll keeps its previous instance and the error is logged.
                clsMapAll = SHARED_MAPPING.GetName(maptype, SHARED_MAPPING.cMpNl, true);
            }
            catch (Exception ex)
            {
                var clsERROR = new ERROR_THINGS();
                clsERROR.ERR_HND("map.GET_CLASS(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// this puts all variables back to the array
        /// </summary>
        /// <param name="maptype"></param>
        /// <remarks></remarks>
        private void SET_CLASS(string maptype)
        {
            try
            {
                // Makes the same call with false and the current clsMapAll, storing this form's
                // settings back under the type name.
                SHARED_MAPPING.GetName(maptype, clsMapAll, false);
            }
            catch (Exception ex)
            {
                var clsERROR = new ERROR_THINGS();
                clsERROR.ERR_HND("map.SET_CLASS(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Waits for the shared mapping data to load and for any user-started draw to finish, then
        /// redraws. blnStart is false during the wait and true only after REPAINT_THREAD returns.
        /// </summary>
        private void START_MAPPER()
        {
            try
            {
                blnStart = false;
                // When an image saved by an earlier close exists for this type, it is flagged to
                // be loaded.
                if (File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseMufPathMapping + clsMap_Type.strMapFileName))
                {
                    blnLoadPictureFile = true;
                }

                // Polls every 2.5 seconds and writes progress to the caption through Invoke, which
                // runs the update on the UI thread. If Invoke fails, for example after the form is
                // gone, the catch ends the method and blnStart stays false.
                while (SHARED_MAPPING.clsMappingData.mapping_array_loaded == false)
                {
                    Invoke(new FORM_THINGS.enableupdate_formtext(clsFORM_THINGS.update_formtext), this, "Still loading, please wait");
                    System.Threading.Thread.Sleep(2500);
                }

                // Keeps waiting while a user-started draw of the shared map is under way, so this
                // redraw does not run alongside it.
                while (SHARED_MAPPING.boolUserDrawMap == true)
                {
                    Invoke(new FORM_THINGS.enableupdate_formtext(clsFORM_THINGS.update_formtext), this, "Still loading, please wait");
                    System.Threading.Thread.Sleep(2544);
                }

                // Runs only after both waits have ended, so the redraw uses the fully loaded
                // shared data.
                REPAINT_THREAD();
                blnStart = true;
            }
            catch
            {
            }
        }
    }
}
