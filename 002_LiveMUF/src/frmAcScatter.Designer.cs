namespace Live_MUF
{
    partial class frmAcScatter
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label lblDateTime;
            System.Windows.Forms.Label lblObs1;
            System.Windows.Forms.Label lblObs2;
            System.Windows.Forms.CheckBox chkTest;
            System.Windows.Forms.Button cmdOpenFile;
            System.Windows.Forms.Label Label5;
            System.Windows.Forms.Label Label7;
            System.Windows.Forms.Button cmdExit;
            System.Windows.Forms.Panel Paneltop;
            System.Windows.Forms.Panel pnlTopRight;
            System.Windows.Forms.Label Label4;
            System.Windows.Forms.Label Label6;
            System.Windows.Forms.Label Label2;
            System.Windows.Forms.Label Label3;
            System.Windows.Forms.Label Label1;
            System.Windows.Forms.Panel Panelbottom;
            System.Windows.Forms.ToolStripMenuItem mnuSearchCopy;
            System.Windows.Forms.ToolStripMenuItem mnuCopyWithHeads;
            System.Windows.Forms.Panel pnlMid1;
            System.Windows.Forms.ToolStripMenuItem mnuCopyImage;
            System.Windows.Forms.ToolStripMenuItem mnuSaveImage;
            Live_MUF.DoubleBufferPanel pnlImg3;
            System.Windows.Forms.ToolTip ToolTip1;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAcScatter));
            this.txtDate = new System.Windows.Forms.TextBox();
            this.txtObs1 = new System.Windows.Forms.TextBox();
            this.txtObs2 = new System.Windows.Forms.TextBox();
            this.chkAutoCalc = new System.Windows.Forms.CheckBox();
            this.chkPlanets = new System.Windows.Forms.CheckBox();
            this.chkNoiseSources = new System.Windows.Forms.CheckBox();
            this.chkFileStore = new System.Windows.Forms.CheckBox();
            this.chkFileDataDisplay = new System.Windows.Forms.CheckBox();
            this.lblObjectCount = new System.Windows.Forms.Label();
            this.lblEl = new System.Windows.Forms.Label();
            this.lblAz = new System.Windows.Forms.Label();
            this.chkDisplayImg = new System.Windows.Forms.CheckBox();
            this.chkLabelObjects = new System.Windows.Forms.CheckBox();
            this.lblDec = new System.Windows.Forms.Label();
            this.lblRA = new System.Windows.Forms.Label();
            this.chkShowAzRa = new System.Windows.Forms.CheckBox();
            this.cboStartPos = new System.Windows.Forms.ComboBox();
            this.ChkAboveZero = new System.Windows.Forms.CheckBox();
            this.cboMag = new System.Windows.Forms.ComboBox();
            this.chkViewGrid = new System.Windows.Forms.CheckBox();
            this.cmdGetSolar = new System.Windows.Forms.Button();
            this.txtSolar1 = new System.Windows.Forms.TextBox();
            this.ctxImg = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.splImgGrid = new System.Windows.Forms.Splitter();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.grid_acscatter = new System.Windows.Forms.DataGridView();
            this.ctxGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tmrAstro = new System.Windows.Forms.Timer(this.components);
            this.dlgOpenFile = new System.Windows.Forms.OpenFileDialog();
            this.dlgSaveFile = new System.Windows.Forms.SaveFileDialog();
            this.pnlImg1 = new Live_MUF.DoubleBufferPanel();
            this.pnlImg2 = new Live_MUF.DoubleBufferPanel();
            ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
            lblDateTime = new System.Windows.Forms.Label();
            lblObs1 = new System.Windows.Forms.Label();
            lblObs2 = new System.Windows.Forms.Label();
            chkTest = new System.Windows.Forms.CheckBox();
            cmdOpenFile = new System.Windows.Forms.Button();
            Label5 = new System.Windows.Forms.Label();
            Label7 = new System.Windows.Forms.Label();
            cmdExit = new System.Windows.Forms.Button();
            Paneltop = new System.Windows.Forms.Panel();
            pnlTopRight = new System.Windows.Forms.Panel();
            Label4 = new System.Windows.Forms.Label();
            Label6 = new System.Windows.Forms.Label();
            Label2 = new System.Windows.Forms.Label();
            Label3 = new System.Windows.Forms.Label();
            Label1 = new System.Windows.Forms.Label();
            Panelbottom = new System.Windows.Forms.Panel();
            mnuSearchCopy = new System.Windows.Forms.ToolStripMenuItem();
            mnuCopyWithHeads = new System.Windows.Forms.ToolStripMenuItem();
            pnlMid1 = new System.Windows.Forms.Panel();
            mnuCopyImage = new System.Windows.Forms.ToolStripMenuItem();
            mnuSaveImage = new System.Windows.Forms.ToolStripMenuItem();
            pnlImg3 = new Live_MUF.DoubleBufferPanel();
            Paneltop.SuspendLayout();
            pnlTopRight.SuspendLayout();
            Panelbottom.SuspendLayout();
            pnlMid1.SuspendLayout();
            this.ctxImg.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid_acscatter)).BeginInit();
            this.ctxGrid.SuspendLayout();
            this.pnlImg1.SuspendLayout();
            this.pnlImg2.SuspendLayout();
            this.SuspendLayout();
            // 
            // Label5
            // 
            Label5.Location = new System.Drawing.Point(301, 3);
            Label5.Name = "Label5";
            Label5.Size = new System.Drawing.Size(69, 13);
            Label5.TabIndex = 7;
            Label5.Text = "Grid start";
            Label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            ToolTip1.SetToolTip(Label5, "Start azimuth of image (0 to 359)");
            // 
            // Label7
            // 
            Label7.Location = new System.Drawing.Point(376, 3);
            Label7.Name = "Label7";
            Label7.Size = new System.Drawing.Size(69, 13);
            Label7.TabIndex = 9;
            Label7.Text = "Magnitude";
            Label7.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            ToolTip1.SetToolTip(Label7, "Max magnitude of stars to view (Higher mag = dimmer stars)\r\nTrue magnitude = this" +
        " value divide by 10");
            // 
            // Paneltop
            // 
            Paneltop.Controls.Add(pnlTopRight);
            Paneltop.Controls.Add(this.chkViewGrid);
            Paneltop.Controls.Add(Label7);
            Paneltop.Controls.Add(this.cboMag);
            Paneltop.Controls.Add(this.ChkAboveZero);
            Paneltop.Controls.Add(Label5);
            Paneltop.Controls.Add(this.cboStartPos);
            Paneltop.Controls.Add(this.chkShowAzRa);
            Paneltop.Controls.Add(this.chkLabelObjects);
            Paneltop.Controls.Add(this.chkDisplayImg);
            Paneltop.Controls.Add(this.chkFileDataDisplay);
            Paneltop.Controls.Add(this.chkNoiseSources);
            Paneltop.Controls.Add(this.chkPlanets);
            Paneltop.Controls.Add(chkTest);
            Paneltop.Controls.Add(this.chkAutoCalc);
            Paneltop.Controls.Add(this.txtSolar1);
            Paneltop.Controls.Add(this.txtObs2);
            Paneltop.Controls.Add(lblObs2);
            Paneltop.Controls.Add(this.txtObs1);
            Paneltop.Controls.Add(lblObs1);
            Paneltop.Controls.Add(lblDateTime);
            Paneltop.Controls.Add(this.txtDate);
            Paneltop.Dock = System.Windows.Forms.DockStyle.Top;
            Paneltop.Location = new System.Drawing.Point(0, 0);
            Paneltop.Name = "Paneltop";
            Paneltop.Size = new System.Drawing.Size(774, 133);
            Paneltop.TabIndex = 6;
            // 
            // pnlTopRight
            // 
            pnlTopRight.Controls.Add(Label4);
            pnlTopRight.Controls.Add(this.lblDec);
            pnlTopRight.Controls.Add(Label6);
            pnlTopRight.Controls.Add(this.lblRA);
            pnlTopRight.Controls.Add(Label2);
            pnlTopRight.Controls.Add(this.lblEl);
            pnlTopRight.Controls.Add(Label3);
            pnlTopRight.Controls.Add(this.lblAz);
            pnlTopRight.Controls.Add(this.lblObjectCount);
            pnlTopRight.Controls.Add(this.cmdGetSolar);
            pnlTopRight.Controls.Add(Label1);
            pnlTopRight.Dock = System.Windows.Forms.DockStyle.Right;
            pnlTopRight.Location = new System.Drawing.Point(661, 0);
            pnlTopRight.Margin = new System.Windows.Forms.Padding(0);
            pnlTopRight.Name = "pnlTopRight";
            pnlTopRight.Size = new System.Drawing.Size(113, 133);
            pnlTopRight.TabIndex = 15;
            // 
            // Label4
            // 
            Label4.Location = new System.Drawing.Point(3, 59);
            Label4.Name = "Label4";
            Label4.Size = new System.Drawing.Size(38, 13);
            Label4.TabIndex = 6;
            Label4.Text = "RA:";
            // 
            // Label6
            // 
            Label6.Location = new System.Drawing.Point(3, 75);
            Label6.Name = "Label6";
            Label6.Size = new System.Drawing.Size(38, 13);
            Label6.TabIndex = 8;
            Label6.Text = "DEC:";
            // 
            // Label2
            // 
            Label2.Location = new System.Drawing.Point(4, 22);
            Label2.Name = "Label2";
            Label2.Size = new System.Drawing.Size(56, 13);
            Label2.TabIndex = 2;
            Label2.Text = "Azimuth:";
            Label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // Label3
            // 
            Label3.Location = new System.Drawing.Point(4, 38);
            Label3.Name = "Label3";
            Label3.Size = new System.Drawing.Size(56, 13);
            Label3.TabIndex = 4;
            Label3.Text = "Elevation:";
            Label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // Panelbottom
            // 
            Panelbottom.Controls.Add(this.chkFileStore);
            Panelbottom.Controls.Add(cmdExit);
            Panelbottom.Controls.Add(cmdOpenFile);
            Panelbottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            Panelbottom.Location = new System.Drawing.Point(0, 440);
            Panelbottom.Name = "Panelbottom";
            Panelbottom.Size = new System.Drawing.Size(774, 28);
            Panelbottom.TabIndex = 7;
            // 
            // cmdGetSolar
            // 
            this.cmdGetSolar.Location = new System.Drawing.Point(8, 100);
            this.cmdGetSolar.Name = "cmdGetSolar";
            this.cmdGetSolar.Size = new System.Drawing.Size(97, 26);
            this.cmdGetSolar.TabIndex = 10;
            this.cmdGetSolar.Text = "Calculate";
            this.cmdGetSolar.UseVisualStyleBackColor = true;
            this.cmdGetSolar.Click += new System.EventHandler(this.cmdGetSolar_Click);
            // 
            // mnuSearchCopy
            // 
            mnuSearchCopy.Name = "mnuSearchCopy";
            mnuSearchCopy.Size = new System.Drawing.Size(153, 22);
            mnuSearchCopy.Text = "copy";
            mnuSearchCopy.Click += new System.EventHandler(this.mnuSearchCopy_Click);
            // 
            // mnuCopyWithHeads
            // 
            mnuCopyWithHeads.Name = "mnuCopyWithHeads";
            mnuCopyWithHeads.Size = new System.Drawing.Size(153, 22);
            mnuCopyWithHeads.Text = "copy (with headers)";
            mnuCopyWithHeads.Click += new System.EventHandler(this.mnuCopyWithHeads_Click);
            // 
            // pnlMid1
            // 
            pnlMid1.Controls.Add(this.pnlImg1);
            pnlMid1.Controls.Add(this.splImgGrid);
            pnlMid1.Controls.Add(this.pnlGrid);
            pnlMid1.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlMid1.Location = new System.Drawing.Point(0, 133);
            pnlMid1.Name = "pnlMid1";
            pnlMid1.Size = new System.Drawing.Size(774, 307);
            pnlMid1.TabIndex = 8;
            // 
            // mnuCopyImage
            // 
            mnuCopyImage.Name = "mnuCopyImage";
            mnuCopyImage.Size = new System.Drawing.Size(113, 22);
            mnuCopyImage.Text = "Copy Image";
            mnuCopyImage.Click += new System.EventHandler(this.mnuCopyImage_Click);
            // 
            // mnuSaveImage
            // 
            mnuSaveImage.Name = "mnuSaveImage";
            mnuSaveImage.Size = new System.Drawing.Size(113, 22);
            mnuSaveImage.Text = "Save image";
            mnuSaveImage.Click += new System.EventHandler(this.mnuSaveImage_Click);
            // 
            // Label1
            // 
            Label1.Location = new System.Drawing.Point(4, 7);
            Label1.Name = "Label1";
            Label1.Size = new System.Drawing.Size(56, 13);
            Label1.TabIndex = 0;
            Label1.Text = "Count:";
            Label1.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // lblObs1
            // 
            lblObs1.Location = new System.Drawing.Point(114, 3);
            lblObs1.Name = "lblObs1";
            lblObs1.Size = new System.Drawing.Size(91, 13);
            lblObs1.TabIndex = 2;
            lblObs1.Text = "Observer 1 loc";
            lblObs1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            ToolTip1.SetToolTip(lblObs1, "up to 12 character locator i.e. IN79JX44DD65\r\nDouble click for home locator");
            lblObs1.DoubleClick += new System.EventHandler(this.lblObs1_DoubleClick);
            // 
            // txtDate
            // 
            this.txtDate.Location = new System.Drawing.Point(6, 17);
            this.txtDate.MaxLength = 19;
            this.txtDate.Name = "txtDate";
            this.txtDate.Size = new System.Drawing.Size(107, 20);
            this.txtDate.TabIndex = 1;
            this.txtDate.Text = "1990-04-19 00:00:00";
            ToolTip1.SetToolTip(this.txtDate, "Use date format YYYY-MM-DD hh:mm:ss i.e. 2007-09-17 13:14:59");
            // 
            // lblDateTime
            // 
            lblDateTime.Location = new System.Drawing.Point(3, 3);
            lblDateTime.Name = "lblDateTime";
            lblDateTime.Size = new System.Drawing.Size(77, 13);
            lblDateTime.TabIndex = 0;
            lblDateTime.Text = "Date and time  ";
            lblDateTime.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            ToolTip1.SetToolTip(lblDateTime, "Use date format YYYY-MM-DD hh:mm:ss i.e. 2007-09-17 13:14:59\r\nDouble left click f" +
        "or current date / time.");
            lblDateTime.DoubleClick += new System.EventHandler(this.lblDateTime_DoubleClick);
            // 
            // txtObs1
            // 
            this.txtObs1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtObs1.Location = new System.Drawing.Point(117, 17);
            this.txtObs1.MaxLength = 12;
            this.txtObs1.Name = "txtObs1";
            this.txtObs1.Size = new System.Drawing.Size(88, 20);
            this.txtObs1.TabIndex = 3;
            this.txtObs1.Text = "JP70MA00AA00";
            ToolTip1.SetToolTip(this.txtObs1, "up to 12 character locator i.e. IN79JX44DD65");
            this.txtObs1.TextChanged += new System.EventHandler(this.txtObs1_TextChanged);
            // 
            // lblObs2
            // 
            lblObs2.Location = new System.Drawing.Point(211, 3);
            lblObs2.Name = "lblObs2";
            lblObs2.Size = new System.Drawing.Size(84, 13);
            lblObs2.TabIndex = 5;
            lblObs2.Text = "Observer 2 loc";
            lblObs2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            ToolTip1.SetToolTip(lblObs2, "up to 12 character locator i.e. IN79JX44DD65\r\nDouble click for home locator");
            lblObs2.DoubleClick += new System.EventHandler(this.Label2_DoubleClick);
            // 
            // txtObs2
            // 
            this.txtObs2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtObs2.Location = new System.Drawing.Point(210, 17);
            this.txtObs2.MaxLength = 12;
            this.txtObs2.Name = "txtObs2";
            this.txtObs2.Size = new System.Drawing.Size(88, 20);
            this.txtObs2.TabIndex = 6;
            ToolTip1.SetToolTip(this.txtObs2, "up to 12 character locator i.e. IN79JX44DD65");
            // 
            // chkAutoCalc
            // 
            this.chkAutoCalc.Location = new System.Drawing.Point(255, 59);
            this.chkAutoCalc.Name = "chkAutoCalc";
            this.chkAutoCalc.Size = new System.Drawing.Size(101, 18);
            this.chkAutoCalc.TabIndex = 13;
            this.chkAutoCalc.Text = "Auto Calculate?";
            ToolTip1.SetToolTip(this.chkAutoCalc, "Recalculate every 5 seconds");
            this.chkAutoCalc.UseVisualStyleBackColor = true;
            this.chkAutoCalc.CheckedChanged += new System.EventHandler(this.chkAutoCalc_CheckedChanged);
            // 
            // chkTest
            // 
            chkTest.Location = new System.Drawing.Point(255, 43);
            chkTest.Name = "chkTest";
            chkTest.Size = new System.Drawing.Size(79, 18);
            chkTest.TabIndex = 12;
            chkTest.Text = "Test Data?";
            ToolTip1.SetToolTip(chkTest, "Test data is:\r\n60 deg lat\r\n15 deg lon\r\nDate: 1990-04-19 00:00:00");
            chkTest.UseVisualStyleBackColor = true;
            chkTest.CheckedChanged += new System.EventHandler(this.chkTest_CheckedChanged);
            // 
            // chkPlanets
            // 
            this.chkPlanets.Checked = true;
            this.chkPlanets.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPlanets.Location = new System.Drawing.Point(255, 75);
            this.chkPlanets.Name = "chkPlanets";
            this.chkPlanets.Size = new System.Drawing.Size(67, 18);
            this.chkPlanets.TabIndex = 14;
            this.chkPlanets.Text = "Planets?";
            ToolTip1.SetToolTip(this.chkPlanets, "See planet data?");
            this.chkPlanets.UseVisualStyleBackColor = true;
            this.chkPlanets.CheckedChanged += new System.EventHandler(this.chkPlanets_CheckedChanged);
            // 
            // chkNoiseSources
            // 
            this.chkNoiseSources.Checked = true;
            this.chkNoiseSources.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNoiseSources.Location = new System.Drawing.Point(255, 91);
            this.chkNoiseSources.Name = "chkNoiseSources";
            this.chkNoiseSources.Size = new System.Drawing.Size(103, 18);
            this.chkNoiseSources.TabIndex = 15;
            this.chkNoiseSources.Text = "Noise sources?";
            ToolTip1.SetToolTip(this.chkNoiseSources, "See noise source data?");
            this.chkNoiseSources.UseVisualStyleBackColor = true;
            this.chkNoiseSources.CheckedChanged += new System.EventHandler(this.chkNoiseSources_CheckedChanged);
            // 
            // chkFileStore
            // 
            this.chkFileStore.Location = new System.Drawing.Point(129, 6);
            this.chkFileStore.Name = "chkFileStore";
            this.chkFileStore.Size = new System.Drawing.Size(88, 18);
            this.chkFileStore.TabIndex = 1;
            this.chkFileStore.Text = "Store file?";
            ToolTip1.SetToolTip(this.chkFileStore, "Store filename in the application?");
            this.chkFileStore.UseVisualStyleBackColor = true;
            this.chkFileStore.CheckedChanged += new System.EventHandler(this.chkFileStore_CheckedChanged);
            // 
            // chkFileDataDisplay
            // 
            this.chkFileDataDisplay.Location = new System.Drawing.Point(255, 108);
            this.chkFileDataDisplay.Name = "chkFileDataDisplay";
            this.chkFileDataDisplay.Size = new System.Drawing.Size(103, 18);
            this.chkFileDataDisplay.TabIndex = 16;
            this.chkFileDataDisplay.Text = "File data?";
            ToolTip1.SetToolTip(this.chkFileDataDisplay, "See file data?");
            this.chkFileDataDisplay.UseVisualStyleBackColor = true;
            this.chkFileDataDisplay.CheckedChanged += new System.EventHandler(this.chkFileDataDisplay_CheckedChanged);
            // 
            // lblObjectCount
            // 
            this.lblObjectCount.Location = new System.Drawing.Point(55, 7);
            this.lblObjectCount.Name = "lblObjectCount";
            this.lblObjectCount.Size = new System.Drawing.Size(55, 13);
            this.lblObjectCount.TabIndex = 1;
            this.lblObjectCount.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            ToolTip1.SetToolTip(this.lblObjectCount, "Number of objects in list");
            // 
            // lblEl
            // 
            this.lblEl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEl.Location = new System.Drawing.Point(55, 39);
            this.lblEl.Name = "lblEl";
            this.lblEl.Size = new System.Drawing.Size(55, 13);
            this.lblEl.TabIndex = 5;
            this.lblEl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            ToolTip1.SetToolTip(this.lblEl, "Mouse position for elevation on image display");
            // 
            // lblAz
            // 
            this.lblAz.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAz.Location = new System.Drawing.Point(55, 23);
            this.lblAz.Name = "lblAz";
            this.lblAz.Size = new System.Drawing.Size(55, 13);
            this.lblAz.TabIndex = 3;
            this.lblAz.TextAlign = System.Drawing.ContentAlignment.TopRight;
            ToolTip1.SetToolTip(this.lblAz, "Mouse position for azimuth on image display");
            // 
            // chkDisplayImg
            // 
            this.chkDisplayImg.Location = new System.Drawing.Point(358, 43);
            this.chkDisplayImg.Name = "chkDisplayImg";
            this.chkDisplayImg.Size = new System.Drawing.Size(107, 18);
            this.chkDisplayImg.TabIndex = 17;
            this.chkDisplayImg.Text = "Display image?";
            ToolTip1.SetToolTip(this.chkDisplayImg, "Display the objects in an image");
            this.chkDisplayImg.UseVisualStyleBackColor = true;
            this.chkDisplayImg.CheckedChanged += new System.EventHandler(this.chkDisplayImg_CheckedChanged);
            // 
            // chkLabelObjects
            // 
            this.chkLabelObjects.Location = new System.Drawing.Point(358, 59);
            this.chkLabelObjects.Name = "chkLabelObjects";
            this.chkLabelObjects.Size = new System.Drawing.Size(107, 18);
            this.chkLabelObjects.TabIndex = 18;
            this.chkLabelObjects.Text = "Label objects?";
            ToolTip1.SetToolTip(this.chkLabelObjects, "Label objects when displaying image");
            this.chkLabelObjects.UseVisualStyleBackColor = true;
            this.chkLabelObjects.CheckedChanged += new System.EventHandler(this.chkLabelObjects_CheckedChanged);
            // 
            // lblDec
            // 
            this.lblDec.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDec.Location = new System.Drawing.Point(32, 75);
            this.lblDec.Name = "lblDec";
            this.lblDec.Size = new System.Drawing.Size(78, 13);
            this.lblDec.TabIndex = 9;
            this.lblDec.TextAlign = System.Drawing.ContentAlignment.TopRight;
            ToolTip1.SetToolTip(this.lblDec, "Mouse position for declination on image display");
            // 
            // lblRA
            // 
            this.lblRA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRA.Location = new System.Drawing.Point(32, 59);
            this.lblRA.Name = "lblRA";
            this.lblRA.Size = new System.Drawing.Size(78, 13);
            this.lblRA.TabIndex = 7;
            this.lblRA.TextAlign = System.Drawing.ContentAlignment.TopRight;
            ToolTip1.SetToolTip(this.lblRA, "Mouse position for right ascension on image display");
            // 
            // chkShowAzRa
            // 
            this.chkShowAzRa.Location = new System.Drawing.Point(358, 75);
            this.chkShowAzRa.Name = "chkShowAzRa";
            this.chkShowAzRa.Size = new System.Drawing.Size(107, 18);
            this.chkShowAzRa.TabIndex = 19;
            this.chkShowAzRa.Text = "Mouse position?";
            ToolTip1.SetToolTip(this.chkShowAzRa, "Display object azimuth, elevation, RA and DEC for mouse position.");
            this.chkShowAzRa.UseVisualStyleBackColor = true;
            this.chkShowAzRa.CheckedChanged += new System.EventHandler(this.chkShowAzRa_CheckedChanged);
            // 
            // cboStartPos
            // 
            this.cboStartPos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStartPos.FormattingEnabled = true;
            this.cboStartPos.Location = new System.Drawing.Point(303, 17);
            this.cboStartPos.Name = "cboStartPos";
            this.cboStartPos.Size = new System.Drawing.Size(69, 21);
            this.cboStartPos.TabIndex = 8;
            ToolTip1.SetToolTip(this.cboStartPos, "Start azimuth of image (0 to 359)");
            this.cboStartPos.SelectedIndexChanged += new System.EventHandler(this.cboStartPos_SelectedIndexChanged);
            // 
            // ChkAboveZero
            // 
            this.ChkAboveZero.Location = new System.Drawing.Point(358, 91);
            this.ChkAboveZero.Name = "ChkAboveZero";
            this.ChkAboveZero.Size = new System.Drawing.Size(107, 18);
            this.ChkAboveZero.TabIndex = 20;
            this.ChkAboveZero.Text = "+0 elevation?";
            ToolTip1.SetToolTip(this.ChkAboveZero, "Only display 180 degrees of azimuth and elevation 0 to 90");
            this.ChkAboveZero.UseVisualStyleBackColor = true;
            this.ChkAboveZero.CheckedChanged += new System.EventHandler(this.ChkAboveZero_CheckedChanged);
            // 
            // cboMag
            // 
            this.cboMag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMag.FormattingEnabled = true;
            this.cboMag.Location = new System.Drawing.Point(378, 17);
            this.cboMag.Name = "cboMag";
            this.cboMag.Size = new System.Drawing.Size(69, 21);
            this.cboMag.TabIndex = 10;
            ToolTip1.SetToolTip(this.cboMag, "Max magnitude of stars to view (Higher mag = dimmer stars)\r\nTrue magnitude = this" +
        " value divide by 10");
            this.cboMag.SelectedIndexChanged += new System.EventHandler(this.cboMag_SelectedIndexChanged);
            // 
            // chkViewGrid
            // 
            this.chkViewGrid.Checked = true;
            this.chkViewGrid.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkViewGrid.Location = new System.Drawing.Point(358, 108);
            this.chkViewGrid.Name = "chkViewGrid";
            this.chkViewGrid.Size = new System.Drawing.Size(107, 18);
            this.chkViewGrid.TabIndex = 21;
            this.chkViewGrid.Text = "Display grid?";
            ToolTip1.SetToolTip(this.chkViewGrid, "Display the objects in a data grid");
            this.chkViewGrid.UseVisualStyleBackColor = true;
            this.chkViewGrid.CheckedChanged += new System.EventHandler(this.chkViewGrid_CheckedChanged);
            // 
            // txtSolar1
            // 
            this.txtSolar1.BackColor = System.Drawing.Color.White;
            this.txtSolar1.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSolar1.Location = new System.Drawing.Point(6, 38);
            this.txtSolar1.MaxLength = 15;
            this.txtSolar1.Multiline = true;
            this.txtSolar1.Name = "txtSolar1";
            this.txtSolar1.ReadOnly = true;
            this.txtSolar1.Size = new System.Drawing.Size(243, 92);
            this.txtSolar1.TabIndex = 11;
            this.txtSolar1.TabStop = false;
            this.txtSolar1.Text = "Day Number\r\nSidereal Time\r\nEcliptic\r\nSolar Longitude\r\nLunar distance\r\nLunar phas" +
    "e (i)";
            // 
            // splImgGrid
            // 
            this.splImgGrid.BackColor = System.Drawing.Color.White;
            this.splImgGrid.Dock = System.Windows.Forms.DockStyle.Top;
            this.splImgGrid.Location = new System.Drawing.Point(0, 202);
            this.splImgGrid.Margin = new System.Windows.Forms.Padding(0);
            this.splImgGrid.Name = "splImgGrid";
            this.splImgGrid.Size = new System.Drawing.Size(774, 2);
            this.splImgGrid.TabIndex = 1;
            this.splImgGrid.TabStop = false;
            // 
            // pnlGrid
            // 
            this.pnlGrid.Controls.Add(this.grid_acscatter);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlGrid.Location = new System.Drawing.Point(0, 0);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Size = new System.Drawing.Size(774, 202);
            this.pnlGrid.TabIndex = 0;
            // 
            // grid_acscatter
            // 
            this.grid_acscatter.AllowUserToAddRows = false;
            this.grid_acscatter.AllowUserToDeleteRows = false;
            this.grid_acscatter.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            this.grid_acscatter.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid_acscatter.ContextMenuStrip = this.ctxGrid;
            this.grid_acscatter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid_acscatter.Location = new System.Drawing.Point(0, 0);
            this.grid_acscatter.Name = "grid_acscatter";
            this.grid_acscatter.ReadOnly = true;
            this.grid_acscatter.RowHeadersWidth = 20;
            this.grid_acscatter.Size = new System.Drawing.Size(774, 202);
            this.grid_acscatter.TabIndex = 2;
            this.grid_acscatter.TabStop = false;
            // 
            // ctxGrid
            // 
            this.ctxGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            mnuSearchCopy,
            mnuCopyWithHeads});
            this.ctxGrid.Name = "ctxQso";
            this.ctxGrid.ShowImageMargin = false;
            this.ctxGrid.Size = new System.Drawing.Size(154, 48);
            // 
            // tmrAstro
            // 
            this.tmrAstro.Interval = 5000;
            this.tmrAstro.Tick += new System.EventHandler(this.tmrAstro_Tick);
            // 
            // dlgOpenFile
            // 
            this.dlgOpenFile.Filter = "text Files|*.txt|csv Files|*.csv|data Files|*.dat|all Files|*.*";
            this.dlgOpenFile.FileOk += new System.ComponentModel.CancelEventHandler(this.dlgOpenFile_FileOk);
            // 
            // dlgSaveFile
            // 
            this.dlgSaveFile.DefaultExt = "png";
            this.dlgSaveFile.FileName = "Astro_Image";
            this.dlgSaveFile.Filter = "PNG Files|*.png|GIF Files|*.gif|JPG Files|*.jpg|BMP Files|*.bmp|Tiff Files|*.tif|" +
        "WMF Files|*.wmf|EMF Files|*.emf|eXIF Files|*.exif|Icon Files|*.ico";
            this.dlgSaveFile.Title = "Save image to file";
            this.dlgSaveFile.FileOk += new System.ComponentModel.CancelEventHandler(this.dlgSaveFile_FileOk);
            // 
            // pnlImg1
            // 
            this.pnlImg1.BackColor = System.Drawing.Color.Black;
            this.pnlImg1.Controls.Add(this.pnlImg2);
            this.pnlImg1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlImg1.Location = new System.Drawing.Point(0, 204);
            this.pnlImg1.Margin = new System.Windows.Forms.Padding(0);
            this.pnlImg1.Name = "pnlImg1";
            this.pnlImg1.Size = new System.Drawing.Size(774, 103);
            this.pnlImg1.TabIndex = 2;
            this.pnlImg1.Visible = false;
            this.pnlImg1.SizeChanged += new System.EventHandler(this.pnlImg1_SizeChanged);
            // 
            // pnlImg2
            // 
            this.pnlImg2.AutoScroll = true;
            this.pnlImg2.BackColor = System.Drawing.Color.Transparent;
            this.pnlImg2.Controls.Add(pnlImg3);
            this.pnlImg2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlImg2.Location = new System.Drawing.Point(0, 0);
            this.pnlImg2.Margin = new System.Windows.Forms.Padding(0);
            this.pnlImg2.Name = "pnlImg2";
            this.pnlImg2.Size = new System.Drawing.Size(774, 103);
            this.pnlImg2.TabIndex = 3;
            // 
            // pnlImg3
            // 
            pnlImg3.BackColor = System.Drawing.Color.Transparent;
            pnlImg3.ContextMenuStrip = this.ctxImg;
            pnlImg3.Cursor = System.Windows.Forms.Cursors.Cross;
            pnlImg3.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlImg3.Location = new System.Drawing.Point(0, 0);
            pnlImg3.Margin = new System.Windows.Forms.Padding(0);
            pnlImg3.Name = "pnlImg3";
            pnlImg3.Size = new System.Drawing.Size(774, 103);
            pnlImg3.TabIndex = 3;
            pnlImg3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlImg3_MouseMove);
            // 
            // cmdOpenFile
            // 
            cmdOpenFile.Dock = System.Windows.Forms.DockStyle.Left;
            cmdOpenFile.Location = new System.Drawing.Point(0, 0);
            cmdOpenFile.Name = "cmdOpenFile";
            cmdOpenFile.Size = new System.Drawing.Size(123, 28);
            cmdOpenFile.TabIndex = 0;
            cmdOpenFile.Text = "Open File";
            ToolTip1.SetToolTip(cmdOpenFile, "Open an astro object file so you can view your own objects");
            cmdOpenFile.UseVisualStyleBackColor = true;
            cmdOpenFile.Click += new System.EventHandler(this.cmdOpenFile_Click);
            // 
            // cmdExit
            // 
            cmdExit.Dock = System.Windows.Forms.DockStyle.Right;
            cmdExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cmdExit.ForeColor = System.Drawing.Color.Red;
            cmdExit.Location = new System.Drawing.Point(699, 0);
            cmdExit.Name = "cmdExit";
            cmdExit.Size = new System.Drawing.Size(75, 28);
            cmdExit.TabIndex = 2;
            cmdExit.Text = "E&xit";
            cmdExit.UseVisualStyleBackColor = true;
            cmdExit.Click += new System.EventHandler(this.cmdExit_Click);
            // 
            // ctxImg
            // 
            this.ctxImg.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            mnuCopyImage,
            mnuSaveImage});
            this.ctxImg.Name = "ctxQso";
            this.ctxImg.ShowImageMargin = false;
            this.ctxImg.Size = new System.Drawing.Size(114, 48);
            // 
            // frmAcScatter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(774, 468);
            this.Controls.Add(pnlMid1);
            this.Controls.Add(Panelbottom);
            this.Controls.Add(Paneltop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmAcScatter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "AC Scatter - Data from John Smith (N0CCC)";
            Paneltop.ResumeLayout(false);
            Paneltop.PerformLayout();
            pnlTopRight.ResumeLayout(false);
            Panelbottom.ResumeLayout(false);
            pnlMid1.ResumeLayout(false);
            this.ctxImg.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid_acscatter)).EndInit();
            this.ctxGrid.ResumeLayout(false);
            this.pnlImg1.ResumeLayout(false);
            this.pnlImg2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TextBox txtDate;
        private System.Windows.Forms.TextBox txtObs1;
        private System.Windows.Forms.TextBox txtObs2;
        private System.Windows.Forms.CheckBox chkAutoCalc;
        private System.Windows.Forms.Timer tmrAstro;
        private System.Windows.Forms.DataGridView grid_acscatter;
        private System.Windows.Forms.ContextMenuStrip ctxGrid;
        private System.Windows.Forms.CheckBox chkPlanets;
        private System.Windows.Forms.OpenFileDialog dlgOpenFile;
        private System.Windows.Forms.CheckBox chkNoiseSources;
        private System.Windows.Forms.CheckBox chkFileStore;
        private System.Windows.Forms.CheckBox chkFileDataDisplay;
        private System.Windows.Forms.Label lblObjectCount;
        private System.Windows.Forms.Splitter splImgGrid;
        private DoubleBufferPanel pnlImg1;
        private DoubleBufferPanel pnlImg2;
        private System.Windows.Forms.Label lblEl;
        private System.Windows.Forms.Label lblAz;
        private System.Windows.Forms.CheckBox chkLabelObjects;
        private System.Windows.Forms.CheckBox chkDisplayImg;
        private System.Windows.Forms.SaveFileDialog dlgSaveFile;
        private System.Windows.Forms.ContextMenuStrip ctxImg;
        private System.Windows.Forms.Panel pnlGrid;
        private System.Windows.Forms.Button cmdGetSolar;
        private System.Windows.Forms.Label lblDec;
        private System.Windows.Forms.Label lblRA;
        private System.Windows.Forms.CheckBox chkShowAzRa;
        private System.Windows.Forms.ComboBox cboStartPos;
        private System.Windows.Forms.CheckBox ChkAboveZero;
        private System.Windows.Forms.ComboBox cboMag;
        private System.Windows.Forms.TextBox txtSolar1;
        private System.Windows.Forms.CheckBox chkViewGrid;
    }
}
