/*
 * Shows a bar graph of average and peak MUF over recent minutes, built from spot records read from
 * the database. Load, the 60-second timer, a double-click and the Draw Graph menu all call
 * START_GRAPH_THREAD. It runs POPULATE_CHART on a single background thread. That thread fills
 * AverageData through GetData_Hard, paints a bitmap of pctW by pctH pixels in DrawChart, and hands
 * it to the UI thread through update_PICBOX_THREADLESS. SizeChanged keeps pctW and pctH current so
 * the worker never reads the control's size itself. Copy and Save work on whatever image the
 * picture box currently holds.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
namespace Live_MUF
{
    public class frmAverageMUF : Form
    {
        // Form overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components is object)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // Required by the Windows Form Designer
        private IContainer components;
        private SaveFileDialog dlgSaveFile;
        private PictureBox pctAverageMuf;
        private System.Windows.Forms.Timer tmrGraph;
        private ContextMenuStrip ctxAVG;
        private ToolStripMenuItem mnuSettings;
        private ToolStripMenuItem mnuDrawMap;
        private ToolStripMenuItem mnuCopy;
        private ToolStripMenuItem mnuSave;
        private MenuStrip MenuStrip1;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAverageMUF));
            this.mnuSettings = new ToolStripMenuItem();
            this.mnuDrawMap = new ToolStripMenuItem();
            this.mnuCopy = new ToolStripMenuItem();
            this.mnuCopy.Click += new EventHandler(this.mnuCopy_Click);
            this.mnuSave = new ToolStripMenuItem();
            this.MenuStrip1 = new MenuStrip();
            this.pctAverageMuf = new PictureBox();
            this.ctxAVG = new ContextMenuStrip(this.components);
            this.dlgSaveFile = new SaveFileDialog();
            this.dlgSaveFile.FileOk += new System.ComponentModel.CancelEventHandler(this.dlgSaveFile_FileOk);
            this.tmrGraph = new System.Windows.Forms.Timer(this.components);
            this.mnuDrawMap.Click += new EventHandler(this.mnuDrawMap_Click);
            this.mnuSave.Click += new EventHandler(this.mnuSave_Click);
            this.pctAverageMuf.DoubleClick += new EventHandler(this.pctAverageMuf_DoubleClick);
            this.tmrGraph.Tick += new EventHandler(this.tmrGraph_Tick);
            this.mnuSettings.Click += new EventHandler(this.mnuSettings_Click);
            this.pctAverageMuf.SizeChanged += new EventHandler(this.pctAverageMuf_SizeChanged);
            this.MenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.pctAverageMuf).BeginInit();
            this.ctxAVG.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuSettings
            // 
            this.mnuSettings.Name = "mnuSettings";
            this.mnuSettings.Size = new Size(61, 22);
            this.mnuSettings.Text = "&Settings";
            // 
            // mnuDrawMap
            // 
            this.mnuDrawMap.Name = "mnuDrawMap";
            this.mnuDrawMap.Size = new Size(117, 22);
            this.mnuDrawMap.Text = "Draw Graph";
            // 
            // mnuCopy
            // 
            this.mnuCopy.Name = "mnuCopy";
            this.mnuCopy.Size = new Size(117, 22);
            this.mnuCopy.Text = "Copy Picture";
            // 
            // mnuSave
            // 
            this.mnuSave.Name = "mnuSave";
            this.mnuSave.Size = new Size(117, 22);
            this.mnuSave.Text = "Save to file";
            // 
            // MenuStrip1
            // 
            this.MenuStrip1.Anchor = AnchorStyles.None;
            this.MenuStrip1.Dock = DockStyle.None;
            this.MenuStrip1.GripStyle = ToolStripGripStyle.Visible;
            this.MenuStrip1.Items.AddRange(new ToolStripItem[] { this.mnuSettings });
            this.MenuStrip1.Location = new Point(-113, 0);
            this.MenuStrip1.Name = "MenuStrip1";
            this.MenuStrip1.Padding = new Padding(6, 1, 0, 1);
            this.MenuStrip1.Size = new Size(76, 24);
            this.MenuStrip1.TabIndex = 2;
            this.MenuStrip1.Text = "MenuStrip1";
            // 
            // pctAverageMuf
            // 
            this.pctAverageMuf.BackColor = System.Drawing.Color.LightGray;
            this.pctAverageMuf.ContextMenuStrip = this.ctxAVG;
            this.pctAverageMuf.Dock = DockStyle.Fill;
            this.pctAverageMuf.Location = new Point(0, 0);
            this.pctAverageMuf.Name = "pctAverageMuf";
            this.pctAverageMuf.Size = new Size(342, 273);
            this.pctAverageMuf.TabIndex = 1;
            this.pctAverageMuf.TabStop = false;
            // 
            // ctxAVG
            // 
            this.ctxAVG.Items.AddRange(new ToolStripItem[] { this.mnuDrawMap, this.mnuCopy, this.mnuSave });
            this.ctxAVG.Name = "ctxAVG";
            this.ctxAVG.RenderMode = ToolStripRenderMode.System;
            this.ctxAVG.ShowImageMargin = false;
            this.ctxAVG.Size = new Size(118, 70);
            // 
            // dlgSaveFile
            // 
            this.dlgSaveFile.DefaultExt = "png";
            this.dlgSaveFile.Filter = "PNG Files|*.png|GIF Files|*.gif|JPG Files|*.jpg|BMP Files|*.bmp|Tiff Files|*.tif|WMF Files|*.wmf|EMF Files|*.emf|eXIF Files|*.exif|Icon Files|*.ico";
            this.dlgSaveFile.Title = "Save Window to file";
            // 
            // tmrGraph
            // 
            this.tmrGraph.Interval = 60000;
            // 
            // frmAverageMUF
            // 
            this.AutoScaleBaseSize = new Size(5, 13);
            this.ClientSize = new Size(342, 273);
            this.Controls.Add(this.pctAverageMuf);
            this.Controls.Add(this.MenuStrip1);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MainMenuStrip = this.MenuStrip1;
            this.Name = "frmAverageMUF";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Average MUF Graph";
            this.MenuStrip1.ResumeLayout(false);
            this.MenuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.pctAverageMuf).EndInit();
            this.ctxAVG.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// One bar of the graph: TimeScale is the bucket's minutes-back label, MufAverage the mean
        /// MUF of its spots, and MufMax the highest MUF rounded to an int; all are zero for a
        /// bucket with no spots.
        /// </summary>
        public struct GraphData
        {
            public string TimeScale;
            public float MufAverage;
            public int MufMax;
            public GraphData(string TimeScale, float avgmuf, int maxmuf)
            {
                this.TimeScale = TimeScale;
                this.MufAverage = avgmuf;
                this.MufMax = maxmuf;
            }
        }

        // Set libraries
        private FORM_THINGS clsFORM_THINGS = new FORM_THINGS();
        private ADO_SQL_STRING clsADO_SQL_STRING = new ADO_SQL_STRING();
        /// <summary>
        /// Boxed GraphData entries, oldest bucket first. GetData_Hard rewrites it and DrawChart
        /// reads it, both on the worker thread.
        /// </summary>
        private ArrayList AverageData = new ArrayList();
        /// <summary>
        /// Holds the current worker so START_GRAPH_THREAD can refuse to start a second one while it
        /// is alive.
        /// </summary>
        private Thread thrLoadChart;                 // runs the data collection in background
        /// <summary>
        /// Cached picture box size, written on the UI thread by pctAverageMuf_SizeChanged and read
        /// by the worker and the copy and save handlers. It starts at 1 so a Bitmap can be created
        /// before the first resize.
        /// </summary>
        private int pctW = 1;
        private int pctH = 1;

        public frmAverageMUF() : base()
        {
            // Handlers are attached before InitializeComponent, so they are in place before the
            // form is shown.
            Load += frmAverageMUF_Load;
            Activated += frmAverageMUF_Activated;
            FormClosing += frmAverageMUF_FormClosing;
            InitializeComponent();
        }


        /// <summary>
        /// Gets the avg and max mufs for timescale for graph to draw. This is every x (mins) for timescale
        /// This routine is very SLOW
        /// </summary>
        /// <remarks>Type of graph is "HARD" which is the original average muf graph</remarks>
        private void GetData_Hard(GRAPHS.muf_graphs clgGrp)
        {
            try
            {
                AverageData.Clear();

                // (0 -> 1 -> # of times we need to collect over timescale) 

                // x=time space(mins), y title
                // average = sum of muf of time / count spot on time space
                // maximum mof = highest mof spot on  time space
                // index = 0 -> x samples= time space
                var intArrayMaxBar = Convert.ToInt32(clgGrp.intTimeScale / (double)clgGrp.intMinuteSpace);
                // One row per time bucket. Columns are: 0 the bucket's end in minutes back, 1 the
                // MUF total, 2 the spot count and 3 the maximum MUF. With intTimeScale 60 and
                // intMinuteSpace 5 there are 12 rows, timed 5, 10 … 60. Convert.ToInt32 rounds a
                // fractional ratio to the nearest int.
                var dblMufaverage = new double[intArrayMaxBar, 4];
                Int32 intIndex = 0;

                // setup times in the array (x value in min)
                intIndex = 0;
                var loopTo = Convert.ToInt32(clgGrp.intTimeScale / (double)clgGrp.intMinuteSpace - 1);
                for (intIndex = 0; intIndex <= loopTo; intIndex++)
                {
                    dblMufaverage[intIndex, 0] = (intIndex + 1) * clgGrp.intMinuteSpace;     // Time
                    dblMufaverage[intIndex, 1] = 0.0            // Total of MUFS (for the time sample)
                    ;
                    dblMufaverage[intIndex, 2] = 0.0            // count of spots (for the time sample)
                    ;
                    dblMufaverage[intIndex, 3] = 0.0;           // Max MUF
                }

                // Passed as the last SQL parameter: 49 normally, 10 when HF is included.
                int intSatLen = 49;    // normal default
                if (clgGrp.boolIncHF)
                {
                    intSatLen = 10;
                }


                // we need the date !!!!
                DateTime dDateOnly;
                dDateOnly = DateTime.UtcNow;
                string strWhere = null;
                // Historical mode anchors the window at the stored date and end hour; otherwise it
                // is anchored at the current UTC time. The query reaches back intTimeScale plus
                // one extra intMinuteSpace, so the oldest bucket is fully covered.
                if (GRAPHS.GetGraph.boolHistorical)
                {
                    dDateOnly = Convert.ToDateTime(GRAPHS.GetGraph.strDate + " " + GRAPHS.GetGraph.strHourEnd);
                    strWhere = " (DxDateTime>=@" + clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(dDateOnly.AddMinutes(-(clgGrp.intTimeScale + clgGrp.intMinuteSpace)), "-", " ", ":", true) + "@" + " AND  DxDateTime<=@" + GRAPHS.GetGraph.strDate + " " + GRAPHS.GetGraph.strHourEnd + "@) ";
                }
                else
                {
                    strWhere = " DxDateTime>=@" + clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow.AddMinutes(-(clgGrp.intTimeScale + clgGrp.intMinuteSpace)), "-", " ", ":", true) + "@ ";
                }

                DataTableReader rdr = null;
                // The SQL template is chosen by "37" plus the database type. The WHERE clause,
                // maximum QRB and satellite length fill its parameters.
                rdr = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL("37" + ADO_BASE.GetCon.strDatabaseType, strWhere, clgGrp.intMaxQrb.ToString(), intSatLen.ToString(), "", "", "", "", "", "", ""), ADO_BASE.DataBaseType.spots);          // Get spots

                int intMinute = 0;
                Int32 intTimeScale = 60;
                Int32 intMinuteSpace = 5;
                DateTime dSortOutDate = DateTime.UtcNow;
                int intArrayBucket = 0;
                int intTimeOfSpot = 0;

                // setup loop
                if (rdr.HasRows)
                {
                    while (rdr.Read())
                    {
                        dSortOutDate = Convert.ToDateTime(rdr["DxDateTime"]);

                        // setups (reset)
                        intMinute = 0;
                        intTimeScale = clgGrp.intTimeScale;
                        intMinuteSpace = clgGrp.intMinuteSpace;

                        // this is the time space  (500/10=50)( every 10 mins)
                        var loopTo1 = intTimeScale - intMinuteSpace;
                        // Finds the first bucket whose window holds the spot, counting from the
                        // newest. Bucket k covers [anchor − (k+1)·space, anchor − k·space). For
                        // example, with the anchor at 12:00 and space 5, a spot at 11:52 fails
                        // minute 0 ([11:55, 12:00)) and matches minute 5 ([11:50, 11:55)), so it
                        // lands in bucket 1, labelled 10.
                        for (intMinute = 0; intMinute <= loopTo1; intMinute += intMinuteSpace)
                        {                             // increments...every ten mins

                            // work out array bucket
                            if (intMinute == 0)
                            {
                                intArrayBucket = 0;
                            }
                            else
                            {
                                intArrayBucket = Convert.ToInt32(intMinute / (double)intMinuteSpace);
                            }

                            // fix bounds issues
                            if (intArrayBucket < 0)
                            {
                                intArrayBucket = 0;
                            }
                            else if (intArrayBucket > Convert.ToInt32(clgGrp.intTimeScale / (double)clgGrp.intMinuteSpace - 1))
                            {
                                // Clamps to the last row so a rounded bucket index cannot run past
                                // the array.
                                intArrayBucket = Convert.ToInt32(clgGrp.intTimeScale / (double)clgGrp.intMinuteSpace - 1);
                            }

                            // what time of spot
                            intTimeOfSpot = intMinute;

                            // check
                            if (dSortOutDate >= dDateOnly.AddMinutes(-(intMinute + clgGrp.intMinuteSpace)) & dSortOutDate < dDateOnly.AddMinutes(-intTimeOfSpot))
                            {
                                dblMufaverage[intArrayBucket, 1] += Convert.ToDouble(rdr["MUF"]);

                                // bump count by 1
                                dblMufaverage[intArrayBucket, 2] += 1.0;

                                // maxmuf
                                if (Convert.ToDouble(rdr["MUF"]) > dblMufaverage[intArrayBucket, 3])
                                {
                                    dblMufaverage[intArrayBucket, 3] = Convert.ToDouble(rdr["MUF"]);
                                }
                                // Each spot is counted in one bucket only; stop scanning once it
                                // is placed.
                                break;
                            }
                        }
                    }
                }
                rdr.Close();
                rdr = null;

                // fill the array
                for (intIndex = dblMufaverage.GetUpperBound(0); intIndex >= 0; intIndex += -1)
                {
                    if (dblMufaverage[intIndex, 2] > 0.0)
                    {
                        // For example, a total of 150 over 3 spots gives an average of 50. The
                        // maximum is rounded to an int for GraphData.MufMax.
                        AverageData.Add(new GraphData(dblMufaverage[intIndex, 0].ToString(), Convert.ToSingle(dblMufaverage[intIndex, 1] / dblMufaverage[intIndex, 2]), Convert.ToInt32(dblMufaverage[intIndex, 3])));
                    }
                    else
                    {
                        AverageData.Add(new GraphData(dblMufaverage[intIndex, 0].ToString(), 0f, 0));
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure before the fill loop leaves AverageData cleared, so the following draw
                // shows no bars.
                var erh = new ERROR_THINGS();
                erh.ERR_HND("avM.GetData_Hard(" + ex.ToString() + ")");
            }
        }

        private void DrawChart(int areaWidth, int areaHeight, Graphics g, GRAPHS.muf_graphs clgGrp)
        {
            try
            {
                int intBaseMargin = clgGrp.intBaseMargin;
                int intLeftMargin = clgGrp.intLeftMargin;
                int intRightMargin = clgGrp.intRightMargin;
                int intTopMargin = clgGrp.intTopMargin;            // added
                int intBarGap = clgGrp.intBarGap;
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                // create background
                var backgroundBrush = new SolidBrush(Color.LightGray);
                g.FillRectangle(backgroundBrush, 0, 0, areaWidth, areaHeight);

                // Create pen
                var pen1 = new Pen(Color.Black, 1.0f);

                // Draw axes
                // y axis

                var iHigh = Convert.ToInt32((areaHeight - (intBaseMargin + intTopMargin)) / (double)clgGrp.intMufspace);
                var iCentreMufRound = iHigh * clgGrp.intMufspace;
                var midPoint = new Point(intLeftMargin, iCentreMufRound + intTopMargin);
                g.DrawLine(pen1, intLeftMargin, intTopMargin - 5, intLeftMargin, iCentreMufRound + intTopMargin + 5);
                // The optional right-hand scale is placed 30 pixels right of the plot's inner
                // width measured from the left edge; its labels sit 5 pixels further right.
                int iRightScaleOffset = (int)(areaWidth - (intLeftMargin + intRightMargin) + 30);
                int iRightScaleSize = 5;
                if (clgGrp.boolIncRightScale)
                {
                    iRightScaleSize = 8;
                    g.DrawLine(pen1, iRightScaleOffset, intTopMargin - 5, iRightScaleOffset, iCentreMufRound + intTopMargin + 5);
                }

                // y axis labels / text
                var leftHS = new Point(intLeftMargin - 5, midPoint.Y - iHigh);
                var rightHS = new Point(intLeftMargin, midPoint.Y - iHigh);
                var rightHSprime = new Point(areaWidth + iRightScaleSize - intRightMargin, midPoint.Y - iHigh);
                var drawFont = new Font("Arial", 6.0f, FontStyle.Regular);
                var fntMufScale = new Font("Arial", 16.0f, FontStyle.Bold);
                int intMufScale;
                for (intMufScale = 1; intMufScale <= clgGrp.intMufspace; intMufScale++)
                {
                    g.DrawLine(new Pen(Color.Green), leftHS, rightHSprime);
                    g.DrawLine(new Pen(Color.Black), leftHS, rightHS);
                    g.DrawString(Convert.ToString(intMufScale * Convert.ToInt32(clgGrp.intMufScale / (double)clgGrp.intMufspace)), drawFont, Brushes.Black, 2.0f, (float)(leftHS.Y - drawFont.Size / 2.0));
                    if (clgGrp.boolIncRightScale)
                    {
                        g.DrawString(Convert.ToString(intMufScale * Convert.ToInt32(clgGrp.intMufScale / (double)clgGrp.intMufspace)), drawFont, Brushes.Black, (float)(areaWidth - (intLeftMargin + intRightMargin) + 35), (float)(leftHS.Y - drawFont.Size / 2.0));
                    }
                    leftHS.Y -= iHigh;
                    rightHS.Y -= iHigh;
                    rightHSprime.Y -= iHigh;
                }

                // X Axis
                g.DrawLine(pen1, intLeftMargin - 5, iCentreMufRound + intTopMargin, areaWidth + 5 - intRightMargin, iCentreMufRound + intTopMargin);
                // Bar width is a double: the plot width shared over the bars, minus the gap. It is
                // rounded for drawing and clamped to at least 1 pixel below.
                var intBarWidth = (areaWidth - (intLeftMargin + intRightMargin)) / (double)AverageData.Count - intBarGap;
                var barRect = new Rectangle();
                var xVal = intLeftMargin + intBarGap;
                // Rederives the base margin from the snapped plot height, so iBaseMargin1y is
                // exactly the x-axis y.
                intBaseMargin = areaHeight - iCentreMufRound - intTopMargin;
                int iBaseMargin1y = areaHeight - intBaseMargin;
                var barBrush = new SolidBrush(Color.BurlyWood);
                var miBlackText = new SolidBrush(Color.Black);
                var barScaling = 1.0;
                // Pixels per MUF unit. For example, a 220-pixel plot with a scale of 100 gives
                // 2.2, so an average of 50 draws a bar 110 pixels tall.
                barScaling = iCentreMufRound / (double)clgGrp.intMufScale;
                var intBarWidthString = 0;
                foreach (GraphData bar in AverageData)
                {
                    // work out height in units instead of area. can cope with other sized (larger)maps
                    barBrush = new SolidBrush(Bar_Colour(bar.MufAverage));
                    var intBarHeight = Convert.ToInt32(bar.MufAverage * barScaling);
                    intBarWidthString = Convert.ToInt32(intBarWidth);
                    if (intBarWidthString <= 0)
                    {
                        intBarWidthString = 1;
                    }
                    barRect = new Rectangle(xVal, iBaseMargin1y, intBarWidthString, intBarHeight);
                    // The rectangle is built at the axis and moved up by its own height, so the
                    // bar grows upward from the axis.
                    barRect.Offset(0, -intBarHeight);                // increase y bar
                    g.FillRectangle(barBrush, barRect);

                    // add mag * to graph if above scale
                    double iStar = iBaseMargin1y;
                    // A star marks buckets whose peak MUF exceeds 27. It is drawn at the peak's
                    // height, centred on the bar slot, even when that is above the top of the
                    // scale.
                    iStar = iStar - (bar.MufMax * barScaling + (double)fntMufScale.Size / 2);
                    if (bar.MufMax > 27)
                    {
                        g.DrawString("*", fntMufScale, miBlackText, (float)(xVal + Convert.ToSingle(Convert.ToInt32((intBarWidth + intBarGap) / 2.0) - fntMufScale.Size / 2.0)), (float)Convert.ToInt32(iStar));
                    }

                    // increment next one along
                    xVal += Convert.ToInt32(intBarWidth + intBarGap);
                }

                // scaling
                int xValue;
                // Labels start at the first bar's centre and advance by the same rounded step as
                // the bars. Each gets a leading "-" to read as minutes ago.
                xValue = intLeftMargin + intBarGap + Convert.ToInt32(intBarWidth / 2.0);
                var barBlack = new SolidBrush(Color.Black);
                var fntScaleFont = new Font("Arial", 6.0f, FontStyle.Regular);
                foreach (GraphData bar in AverageData)
                {
                    g.DrawString("-" + bar.TimeScale, fntScaleFont, barBlack, (float)(xValue - Convert.ToInt32((double)intBarGap + fntScaleFont.Size / 2.0)), (float)Convert.ToInt32(iCentreMufRound + intTopMargin + fntScaleFont.Size / 2.0));
                    xValue += Convert.ToInt32(intBarWidth + intBarGap);
                }

                // bottom label
                var bottomLabel = new Font("Arial", 8.0f, FontStyle.Bold);
                string strLabel = null;
                string strDateTime = DateTime.UtcNow.ToString();
                if (GRAPHS.GetGraph.boolHistorical)
                {
                    strDateTime = GRAPHS.GetGraph.strDate + " " + GRAPHS.GetGraph.strHourEnd;
                }
                strLabel = " Average es MUF (" + strDateTime + ") for -" + clgGrp.intTimeScale.ToString() + " mins";
                g.DrawString(strLabel, bottomLabel, barBlack, 2f, 2f);

                // copyright bottom right
                bottomLabel = new Font("Arial", 6.0f, FontStyle.Bold);
                strLabel = "(c) Copyright BelsaRio";
                // The x position is estimated from the string length and font size rather than
                // measured, so the text lands only roughly at the right edge.
                g.DrawString(strLabel, bottomLabel, new SolidBrush(Color.Gray), (float)(areaWidth - Convert.ToSingle(strLabel.Length / (double)bottomLabel.Size * strLabel.Length)), (float)Convert.ToSingle(areaHeight - bottomLabel.Height));


                // clean up
                pen1.Dispose();
                // Only the last bar brush is disposed here; the ones created per bar and the grid
                // pens are left to the garbage collector.
                barBrush.Dispose();
                drawFont.Dispose();
                fntScaleFont.Dispose();
                miBlackText.Dispose();
                bottomLabel.Dispose();
                fntMufScale.Dispose();
                backgroundBrush.Dispose();
            }
            catch (Exception ex)
            {
                var erh = new ERROR_THINGS();
                erh.ERR_HND("avM.DrawChart(" + ex.ToString() + ")");
            }
            finally
            {
                // release memory
                try
                {
                    // Runs after every draw, including a failed one; any error from it is ignored.
                    var memMgmt = new MemoryManagement();
                    memMgmt.FlushMemory();
                }
                catch 
                {
                }
            }
        }

        // set bar colour depending on MUF
        private Color Bar_Colour(float barValue)
        {
            Color barColour;
            try
            {
                if (barValue > 110f)
                {
                    barColour = Color.DarkRed;
                }
                else if (barValue > 75f)
                {
                    barColour = Color.Red;
                }
                else if (barValue > 70f)
                {
                    barColour = Color.DarkOrange;
                }
                else if (barValue > 65f)
                {
                    barColour = Color.Orange;
                }
                else if (barValue > 60f)
                {
                    barColour = Color.Yellow;
                }
                else if (barValue > 55f)
                {
                    barColour = Color.LightYellow;
                }
                else
                {
                    barColour = Color.White;
                }

                return barColour;
            }
            catch 
            {
                return Color.White;
            }
        }

        // copy the picture to the clip brd
        private void mnuCopy_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.AppStarting;
                var pct = new PictureBox();
                // Copies through a fresh pctW by pctH bitmap. If the box has no image, the
                // clipboard gets a blank bitmap of that size.
                var bitMap = new Bitmap(pctW, pctH);
                var gfxMap = Graphics.FromImage(bitMap);

                // put image into pct
                pct.Image = bitMap;

                // Copy preExisting bmp 
                if (!(pctAverageMuf.Image is null))
                {
                    gfxMap.DrawImage(new Bitmap(pctAverageMuf.Image), 0, 0);
                }

                // refresh pict (in case)
                pct.Refresh();
                // Passing true asks Windows Forms to keep the data on the clipboard after the
                // application exits.
                Clipboard.SetDataObject(pct.Image, true);
                pct.Dispose();
                gfxMap.Dispose();
                // Disposes only a new 1×1 placeholder; the copied bitmap stays referenced by the
                // clipboard data.
                bitMap = new Bitmap(1, 1);
                bitMap.Dispose();
            }
            catch (Exception ex)
            {
                var erh = new ERROR_THINGS();
                erh.ERR_HND("avM.mnuCopy_Click(" + ex.ToString() + ")");
            }
            finally
            {
                // release memory
                try
                {
                    var memMgmt = new MemoryManagement();
                    memMgmt.FlushMemory();
                }
                catch 
                {
                }
                Cursor = Cursors.Default;
            }
        }

        // save file based on filter extension
        private void dlgSaveFile_FileOk(object sender, CancelEventArgs e)
        {
            try
            {
                var filThg = new FILE_THINGS();
                // Throws if the box has no image yet; the empty catch then drops the save
                // silently.
                var bitMap = new Bitmap(pctAverageMuf.Image);
                // FilterIndex is 1-based and follows the order of the nine formats in the dialog's
                // Filter string.
                filThg.SAVE_MAP((int)dlgSaveFile.FilterIndex, dlgSaveFile.FileName, pctW, pctH, bitMap, new Bitmap(1, 1), true, 0, 0);
                bitMap = new Bitmap(1, 1);
                bitMap.Dispose();
            }
            catch 
            {
            }
        }


        private void mnuDrawMap_Click(object sender, EventArgs e)
        {
            START_GRAPH_THREAD();
        }

        /// <summary>
        /// Starts POPULATE_CHART unless a previous run is still alive. Requests made during a run
        /// are dropped, not queued, so a slow query can swallow timer ticks. The thread is a
        /// background thread, so it does not keep the process running on exit.
        /// </summary>
        private void START_GRAPH_THREAD()
        {
            try
            {
                if (thrLoadChart is object && thrLoadChart.IsAlive)
                {
                    return;
                }
                thrLoadChart = new Thread(POPULATE_CHART);
                thrLoadChart.IsBackground = true;
                // The priority is looked up under the "MAP" key, with Normal as the fallback.
                thrLoadChart.Priority = APP_THINGS.GetPriority("MAP", ThreadPriority.Normal);
                if (!thrLoadChart.IsAlive)
                {
                    thrLoadChart.Start();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs on the worker thread. Only the "HARD" graph type refreshes AverageData; for any
        /// other type the previous data is redrawn. The bitmap reaches the picture box only through
        /// Invoke, which marshals the call to the UI thread.
        /// </summary>
        private void POPULATE_CHART()
        {
            try
            {
                if (GRAPHS.GetGraph.graphType == "HARD")
                {
                    GetData_Hard(GRAPHS.GetGraph);
                }
                try
                {
                    Image bitMap = new Bitmap(pctW, pctH);
                    var gfxMap = Graphics.FromImage(bitMap);
                    DrawChart(pctW, pctH, gfxMap, GRAPHS.GetGraph);
                    if (InvokeRequired)
                    {
                        // The picture box takes ownership of bitMap here, so it must not be
                        // disposed after this call; only the 1×1 placeholder below is.
                        Invoke(new enableupdate_PICBOX_THREADLESS(update_PICBOX_THREADLESS), new object[] { pctAverageMuf, bitMap, false, false });
                    }
                    bitMap = new Bitmap(1, 1);
                    bitMap.Dispose();
                }
                catch 
                {
                }
            }
            catch 
            {
            }
        }

        // save dialog
        private void mnuSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Presets the file name; the real save happens in dlgSaveFile_FileOk once the user
                // confirms.
                dlgSaveFile.FileName = "Average MUF";
                dlgSaveFile.ShowDialog();
            }
            catch 
            {
            }
        }

        private void frmAverageMUF_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // save position
                clsFORM_THINGS.Form_position_On_Close(this);
                // The tab is keyed by the window handle string, the same key the Load handler
                // registered.
                clsFORM_THINGS.REMOVE_TABBED_FORM(this.Handle.ToString());
            }
            catch
            {
            }
        }

        private void frmAverageMUF_Activated(object sender, EventArgs e)
        {
            try
            {
                clsFORM_THINGS.FOCUS_TABBED_FORM(this.Handle.ToString());
            }
            catch 
            {
            }
        }

        // set handlers for form (if set)
        private void my_form_handlers()
        {

        }

        private void frmAverageMUF_Load(object sender, EventArgs e)
        {
            try
            {
                // set handlers
                my_form_handlers();
                // Registers the tab and restores the saved position before showing the form. The
                // first graph is then drawn at once instead of waiting a full timer interval.
                clsFORM_THINGS.ADD_TABBED_FORM(this.Handle.ToString(), "Graph");
                // get if it was open last close
                clsFORM_THINGS.Form_position_On_Open(this);
                // show form
                Show();
                START_GRAPH_THREAD();
                tmrGraph.Start();
            }
            catch 
            {
            }
        }

        /// <summary>
        /// Restarting the timer pushes the next automatic refresh a full interval past this manual
        /// one.
        /// </summary>
        private void pctAverageMuf_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    tmrGraph.Stop();
                    tmrGraph.Start();
                }
                catch 
                {
                }
                START_GRAPH_THREAD();
            }
            catch
            {
            }
        }

        private void tmrGraph_Tick(object sender, EventArgs e)
        {
            try
            {
                START_GRAPH_THREAD();
            }
            catch
            {
            }
        }

        // simulates a click on main menu - Settings - Average Muf.. this opens the form
        private void mnuSettings_Click(object sender, EventArgs e)
        {
            try
            {
                var frmFormLoader = new FORM_LOADERS();
                // Opens the Average MUF node under Settings through the shared menu loader.
                frmFormLoader.MENU_NODE_SELECT("Average MUF", "Settings", true);
            }
            catch (Exception ex)
            {
                var erh = new ERROR_THINGS();
                erh.ERR_HND("avM.mnuSettings_Click(" + ex.ToString() + ")");
            }
        }

        private void pctAverageMuf_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                // Bitmap needs positive dimensions, so a collapsed box falls back to 1×1. Only the
                // width is tested.
                pctW = pctAverageMuf.Width;
                pctH = pctAverageMuf.Height;

                // none zero
                if (pctW < 1)
                {
                    pctW = 1;
                    pctH = 1;
                }
            }
            catch
            {
            }
        }

        public delegate void enableupdate_PICBOX_THREADLESS(PictureBox pb, Bitmap imgData, Boolean is_back, Boolean refresh);

        /// <summary>
        /// Runs on the UI thread via Invoke. For a background image the bitmap is first converted
        /// to 24-bit PNG; otherwise it is set directly as Image.
        /// </summary>
        public void update_PICBOX_THREADLESS(PictureBox pb, Bitmap imgData, Boolean is_back, Boolean refresh)
        {
            try
            {
                if (is_back)
                {
                    var imgThg = new IMAGE_THINGS();
                    imgData = imgThg.CONVERT_PNG(ref imgData, PixelFormat.Format24bppRgb);
                    pb.BackgroundImage = imgData;
                }
                else
                {
                    pb.Image = imgData;
                }

                // Reassigning the local and disposing the new 1×1 bitmap leaves the image now
                // owned by the picture box untouched.
                imgData = new Bitmap(1, 1);
                imgData.Dispose();
                // Refresh forces an immediate repaint; POPULATE_CHART passes false and relies on
                // the Image setter to invalidate.
                if (refresh)
                {
                    pb.Refresh();
                }
            }
            catch (Exception ex)
            {
                var erh = new ERROR_THINGS();
                erh.ERR_HND("update_PICBOX_THREADLESS(" + ex.ToString() + ")");
            }
        }
    }
}
