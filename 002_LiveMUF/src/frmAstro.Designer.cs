namespace Live_MUF
{
    public partial class frmAstro : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox txtDate;
        private System.Windows.Forms.TextBox txtObs1;
        private System.Windows.Forms.TextBox txtObs2;
        private System.Windows.Forms.CheckBox chkAutoCalc;
        private System.Windows.Forms.Timer tmrAstro;
        private System.Windows.Forms.DataGridView grid_astro;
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

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.ToolTip ToolTip1;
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
            DoubleBufferPanel pnlImg3;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAstro));
            txtDate = new System.Windows.Forms.TextBox();
            txtObs1 = new System.Windows.Forms.TextBox();
            txtObs2 = new System.Windows.Forms.TextBox();
            chkAutoCalc = new System.Windows.Forms.CheckBox();
            chkPlanets = new System.Windows.Forms.CheckBox();
            chkNoiseSources = new System.Windows.Forms.CheckBox();
            chkFileStore = new System.Windows.Forms.CheckBox();
            chkFileDataDisplay = new System.Windows.Forms.CheckBox();
            lblObjectCount = new System.Windows.Forms.Label();
            lblEl = new System.Windows.Forms.Label();
            lblAz = new System.Windows.Forms.Label();
            chkDisplayImg = new System.Windows.Forms.CheckBox();
            chkLabelObjects = new System.Windows.Forms.CheckBox();
            lblDec = new System.Windows.Forms.Label();
            lblRA = new System.Windows.Forms.Label();
            chkShowAzRa = new System.Windows.Forms.CheckBox();
            cboStartPos = new System.Windows.Forms.ComboBox();
            ChkAboveZero = new System.Windows.Forms.CheckBox();
            cboMag = new System.Windows.Forms.ComboBox();
            chkViewGrid = new System.Windows.Forms.CheckBox();
            cmdGetSolar = new System.Windows.Forms.Button();
            txtSolar1 = new System.Windows.Forms.TextBox();
            ctxImg = new System.Windows.Forms.ContextMenuStrip(components);
            splImgGrid = new System.Windows.Forms.Splitter();
            pnlGrid = new System.Windows.Forms.Panel();
            grid_astro = new System.Windows.Forms.DataGridView();
            ctxGrid = new System.Windows.Forms.ContextMenuStrip(components);
            tmrAstro = new System.Windows.Forms.Timer(components);
            dlgOpenFile = new System.Windows.Forms.OpenFileDialog();
            dlgSaveFile = new System.Windows.Forms.SaveFileDialog();
            pnlImg1 = new DoubleBufferPanel();
            pnlImg2 = new DoubleBufferPanel();
            ToolTip1 = new System.Windows.Forms.ToolTip(components);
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
            pnlImg3 = new DoubleBufferPanel();
            Paneltop.SuspendLayout();
            pnlTopRight.SuspendLayout();
            Panelbottom.SuspendLayout();
            pnlMid1.SuspendLayout();
            ctxImg.SuspendLayout();
            pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)grid_astro).BeginInit();
            ctxGrid.SuspendLayout();
            pnlImg1.SuspendLayout();
            pnlImg2.SuspendLayout();
            SuspendLayout();
            // 
            // txtDate
            // 
            txtDate.Location = new System.Drawing.Point(6, 17);
            txtDate.MaxLength = 19;
            txtDate.Name = "txtDate";
            txtDate.Size = new System.Drawing.Size(107, 20);
            txtDate.TabIndex = 1;
            txtDate.Text = "1990-04-19 00:00:00";
            ToolTip1.SetToolTip(txtDate, "Use date format YYYY-MM-DD hh:mm:ss i.e. 2007-09-17 13:14:59");
            // 
            // lblDateTime
            // 
            lblDateTime.Location = new System.Drawing.Point(3, 3);
            lblDateTime.Name = "lblDateTime";
            lblDateTime.Size = new System.Drawing.Size(77, 13);
            lblDateTime.TabIndex = 0;
            lblDateTime.Text = "Date and time  ";
            lblDateTime.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            ToolTip1.SetToolTip(lblDateTime, "Use date format YYYY-MM-DD hh:mm:ss i.e. 2007-09-17 13:14:59" + "\r\n" + "Double left click for current date / time.");
            lblDateTime.DoubleClick += lblDateTime_DoubleClick;
            // 
            // lblObs1
            // 
            lblObs1.Location = new System.Drawing.Point(114, 3);
            lblObs1.Name = "lblObs1";
            lblObs1.Size = new System.Drawing.Size(91, 13);
            lblObs1.TabIndex = 2;
            lblObs1.Text = "Observer 1 loc";
            lblObs1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            ToolTip1.SetToolTip(lblObs1, "up to 12 character locator i.e. IN79JX44DD65" + "\r\n" + "Double click for home locator");
            lblObs1.DoubleClick += lblObs1_DoubleClick;
            // 
            // txtObs1
            // 
            txtObs1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtObs1.Location = new System.Drawing.Point(117, 17);
            txtObs1.MaxLength = 12;
            txtObs1.Name = "txtObs1";
            txtObs1.Size = new System.Drawing.Size(88, 20);
            txtObs1.TabIndex = 3;
            txtObs1.Text = "JP70MA00AA00";
            ToolTip1.SetToolTip(txtObs1, "up to 12 character locator i.e. IN79JX44DD65");
            // 
            // txtObs2
            // 
            txtObs2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtObs2.Location = new System.Drawing.Point(210, 17);
            txtObs2.MaxLength = 12;
            txtObs2.Name = "txtObs2";
            txtObs2.Size = new System.Drawing.Size(88, 20);
            txtObs2.TabIndex = 6;
            ToolTip1.SetToolTip(txtObs2, "up to 12 character locator i.e. IN79JX44DD65");
            // 
            // lblObs2
            // 
            lblObs2.Location = new System.Drawing.Point(211, 3);
            lblObs2.Name = "lblObs2";
            lblObs2.Size = new System.Drawing.Size(84, 13);
            lblObs2.TabIndex = 5;
            lblObs2.Text = "Observer 2 loc";
            lblObs2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            ToolTip1.SetToolTip(lblObs2, "up to 12 character locator i.e. IN79JX44DD65" + "\r\n" + "Double click for home locator");
            lblObs2.DoubleClick += Label2_DoubleClick;
            // 
            // chkAutoCalc
            // 
            chkAutoCalc.Location = new System.Drawing.Point(255, 59);
            chkAutoCalc.Name = "chkAutoCalc";
            chkAutoCalc.Size = new System.Drawing.Size(101, 18);
            chkAutoCalc.TabIndex = 13;
            chkAutoCalc.Text = "Auto Calculate?";
            ToolTip1.SetToolTip(chkAutoCalc, "Recalculate every 5 seconds");
            chkAutoCalc.UseVisualStyleBackColor = true;
            // 
            // chkTest
            // 
            chkTest.Location = new System.Drawing.Point(255, 43);
            chkTest.Name = "chkTest";
            chkTest.Size = new System.Drawing.Size(79, 18);
            chkTest.TabIndex = 12;
            chkTest.Text = "Test Data?";
            ToolTip1.SetToolTip(chkTest, "Test data is:" + "\r\n" + "60 deg lat" + "\r\n" + "15 deg lon" + "\r\n" + "Date: 1990-04-19 00:00:00");
            chkTest.UseVisualStyleBackColor = true;
            chkTest.CheckedChanged += chkTest_CheckedChanged;
            // 
            // chkPlanets
            // 
            chkPlanets.Checked = true;
            chkPlanets.CheckState = System.Windows.Forms.CheckState.Checked;
            chkPlanets.Location = new System.Drawing.Point(255, 75);
            chkPlanets.Name = "chkPlanets";
            chkPlanets.Size = new System.Drawing.Size(67, 18);
            chkPlanets.TabIndex = 14;
            chkPlanets.Text = "Planets?";
            ToolTip1.SetToolTip(chkPlanets, "See planet data?");
            chkPlanets.UseVisualStyleBackColor = true;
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
            cmdOpenFile.Click += cmdOpenFile_Click;
            // 
            // chkNoiseSources
            // 
            chkNoiseSources.Checked = true;
            chkNoiseSources.CheckState = System.Windows.Forms.CheckState.Checked;
            chkNoiseSources.Location = new System.Drawing.Point(255, 91);
            chkNoiseSources.Name = "chkNoiseSources";
            chkNoiseSources.Size = new System.Drawing.Size(103, 18);
            chkNoiseSources.TabIndex = 15;
            chkNoiseSources.Text = "Noise sources?";
            ToolTip1.SetToolTip(chkNoiseSources, "See noise source data?");
            chkNoiseSources.UseVisualStyleBackColor = true;
            // 
            // chkFileStore
            // 
            chkFileStore.Location = new System.Drawing.Point(129, 6);
            chkFileStore.Name = "chkFileStore";
            chkFileStore.Size = new System.Drawing.Size(88, 18);
            chkFileStore.TabIndex = 1;
            chkFileStore.Text = "Store file?";
            ToolTip1.SetToolTip(chkFileStore, "Store filename in the application?");
            chkFileStore.UseVisualStyleBackColor = true;
            // 
            // chkFileDataDisplay
            // 
            chkFileDataDisplay.Location = new System.Drawing.Point(255, 108);
            chkFileDataDisplay.Name = "chkFileDataDisplay";
            chkFileDataDisplay.Size = new System.Drawing.Size(103, 18);
            chkFileDataDisplay.TabIndex = 16;
            chkFileDataDisplay.Text = "File data?";
            ToolTip1.SetToolTip(chkFileDataDisplay, "See file data?");
            chkFileDataDisplay.UseVisualStyleBackColor = true;
            // 
            // lblObjectCount
            // 
            lblObjectCount.Location = new System.Drawing.Point(55, 7);
            lblObjectCount.Name = "lblObjectCount";
            lblObjectCount.Size = new System.Drawing.Size(55, 13);
            lblObjectCount.TabIndex = 1;
            lblObjectCount.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            ToolTip1.SetToolTip(lblObjectCount, "Number of objects in list");
            // 
            // lblEl
            // 
            lblEl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblEl.Location = new System.Drawing.Point(55, 39);
            lblEl.Name = "lblEl";
            lblEl.Size = new System.Drawing.Size(55, 13);
            lblEl.TabIndex = 5;
            lblEl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            ToolTip1.SetToolTip(lblEl, "Mouse position for elevation on image display");
            // 
            // lblAz
            // 
            lblAz.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblAz.Location = new System.Drawing.Point(55, 23);
            lblAz.Name = "lblAz";
            lblAz.Size = new System.Drawing.Size(55, 13);
            lblAz.TabIndex = 3;
            lblAz.TextAlign = System.Drawing.ContentAlignment.TopRight;
            ToolTip1.SetToolTip(lblAz, "Mouse position for azimuth on image display");
            // 
            // chkDisplayImg
            // 
            chkDisplayImg.Location = new System.Drawing.Point(358, 43);
            chkDisplayImg.Name = "chkDisplayImg";
            chkDisplayImg.Size = new System.Drawing.Size(107, 18);
            chkDisplayImg.TabIndex = 17;
            chkDisplayImg.Text = "Display image?";
            ToolTip1.SetToolTip(chkDisplayImg, "Display the objects in an image");
            chkDisplayImg.UseVisualStyleBackColor = true;
            // 
            // chkLabelObjects
            // 
            chkLabelObjects.Location = new System.Drawing.Point(358, 59);
            chkLabelObjects.Name = "chkLabelObjects";
            chkLabelObjects.Size = new System.Drawing.Size(107, 18);
            chkLabelObjects.TabIndex = 18;
            chkLabelObjects.Text = "Label objects?";
            ToolTip1.SetToolTip(chkLabelObjects, "Label objects when displaying image");
            chkLabelObjects.UseVisualStyleBackColor = true;
            // 
            // lblDec
            // 
            lblDec.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblDec.Location = new System.Drawing.Point(32, 75);
            lblDec.Name = "lblDec";
            lblDec.Size = new System.Drawing.Size(78, 13);
            lblDec.TabIndex = 9;
            lblDec.TextAlign = System.Drawing.ContentAlignment.TopRight;
            ToolTip1.SetToolTip(lblDec, "Mouse position for declination on image display");
            // 
            // lblRA
            // 
            lblRA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblRA.Location = new System.Drawing.Point(32, 59);
            lblRA.Name = "lblRA";
            lblRA.Size = new System.Drawing.Size(78, 13);
            lblRA.TabIndex = 7;
            lblRA.TextAlign = System.Drawing.ContentAlignment.TopRight;
            ToolTip1.SetToolTip(lblRA, "Mouse position for right ascension on image display");
            // 
            // chkShowAzRa
            // 
            chkShowAzRa.Location = new System.Drawing.Point(358, 75);
            chkShowAzRa.Name = "chkShowAzRa";
            chkShowAzRa.Size = new System.Drawing.Size(107, 18);
            chkShowAzRa.TabIndex = 19;
            chkShowAzRa.Text = "Mouse position?";
            ToolTip1.SetToolTip(chkShowAzRa, "Display object azimuth, elevation, RA and DEC for mouse position.");
            chkShowAzRa.UseVisualStyleBackColor = true;
            // 
            // cboStartPos
            // 
            cboStartPos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboStartPos.FormattingEnabled = true;
            cboStartPos.Location = new System.Drawing.Point(303, 17);
            cboStartPos.Name = "cboStartPos";
            cboStartPos.Size = new System.Drawing.Size(69, 21);
            cboStartPos.TabIndex = 8;
            ToolTip1.SetToolTip(cboStartPos, "Start azimuth of image (0 to 359)");
            // 
            // ChkAboveZero
            // 
            ChkAboveZero.Location = new System.Drawing.Point(358, 91);
            ChkAboveZero.Name = "ChkAboveZero";
            ChkAboveZero.Size = new System.Drawing.Size(107, 18);
            ChkAboveZero.TabIndex = 20;
            ChkAboveZero.Text = "+0 elevation?";
            ToolTip1.SetToolTip(ChkAboveZero, "Only display 180 degrees of azimuth and elevation 0 to 90");
            ChkAboveZero.UseVisualStyleBackColor = true;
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
            ToolTip1.SetToolTip(Label7, "Max magnitude of stars to view (Higher mag = dimmer stars)" + "\r\n" + "True magnitude = this value divide by 10");
            // 
            // cboMag
            // 
            cboMag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboMag.FormattingEnabled = true;
            cboMag.Location = new System.Drawing.Point(378, 17);
            cboMag.Name = "cboMag";
            cboMag.Size = new System.Drawing.Size(69, 21);
            cboMag.TabIndex = 10;
            ToolTip1.SetToolTip(cboMag, "Max magnitude of stars to view (Higher mag = dimmer stars)" + "\r\n" + "True magnitude = this value divide by 10");
            // 
            // chkViewGrid
            // 
            chkViewGrid.Checked = true;
            chkViewGrid.CheckState = System.Windows.Forms.CheckState.Checked;
            chkViewGrid.Location = new System.Drawing.Point(358, 108);
            chkViewGrid.Name = "chkViewGrid";
            chkViewGrid.Size = new System.Drawing.Size(107, 18);
            chkViewGrid.TabIndex = 21;
            chkViewGrid.Text = "Display grid?";
            ToolTip1.SetToolTip(chkViewGrid, "Display the objects in a data grid");
            chkViewGrid.UseVisualStyleBackColor = true;
            // 
            // cmdExit
            // 
            cmdExit.Dock = System.Windows.Forms.DockStyle.Right;
            cmdExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cmdExit.ForeColor = System.Drawing.Color.Red;
            cmdExit.Location = new System.Drawing.Point(500, 0);
            cmdExit.Name = "cmdExit";
            cmdExit.Size = new System.Drawing.Size(75, 28);
            cmdExit.TabIndex = 2;
            cmdExit.Text = "E&xit";
            cmdExit.UseVisualStyleBackColor = true;
            cmdExit.Click += cmdExit_Click;
            // 
            // Paneltop
            // 
            Paneltop.Controls.Add(pnlTopRight);
            Paneltop.Controls.Add(chkViewGrid);
            Paneltop.Controls.Add(Label7);
            Paneltop.Controls.Add(cboMag);
            Paneltop.Controls.Add(ChkAboveZero);
            Paneltop.Controls.Add(Label5);
            Paneltop.Controls.Add(cboStartPos);
            Paneltop.Controls.Add(chkShowAzRa);
            Paneltop.Controls.Add(chkLabelObjects);
            Paneltop.Controls.Add(chkDisplayImg);
            Paneltop.Controls.Add(chkFileDataDisplay);
            Paneltop.Controls.Add(chkNoiseSources);
            Paneltop.Controls.Add(chkPlanets);
            Paneltop.Controls.Add(chkTest);
            Paneltop.Controls.Add(chkAutoCalc);
            Paneltop.Controls.Add(txtSolar1);
            Paneltop.Controls.Add(txtObs2);
            Paneltop.Controls.Add(lblObs2);
            Paneltop.Controls.Add(txtObs1);
            Paneltop.Controls.Add(lblObs1);
            Paneltop.Controls.Add(lblDateTime);
            Paneltop.Controls.Add(txtDate);
            Paneltop.Dock = System.Windows.Forms.DockStyle.Top;
            Paneltop.Location = new System.Drawing.Point(0, 0);
            Paneltop.Name = "Paneltop";
            Paneltop.Size = new System.Drawing.Size(575, 133);
            Paneltop.TabIndex = 6;
            // 
            // pnlTopRight
            // 
            pnlTopRight.Controls.Add(Label4);
            pnlTopRight.Controls.Add(lblDec);
            pnlTopRight.Controls.Add(Label6);
            pnlTopRight.Controls.Add(lblRA);
            pnlTopRight.Controls.Add(Label2);
            pnlTopRight.Controls.Add(lblEl);
            pnlTopRight.Controls.Add(Label3);
            pnlTopRight.Controls.Add(lblAz);
            pnlTopRight.Controls.Add(lblObjectCount);
            pnlTopRight.Controls.Add(cmdGetSolar);
            pnlTopRight.Controls.Add(Label1);
            pnlTopRight.Dock = System.Windows.Forms.DockStyle.Right;
            pnlTopRight.Location = new System.Drawing.Point(462, 0);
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
            // cmdGetSolar
            // 
            cmdGetSolar.Location = new System.Drawing.Point(8, 100);
            cmdGetSolar.Name = "cmdGetSolar";
            cmdGetSolar.Size = new System.Drawing.Size(97, 26);
            cmdGetSolar.TabIndex = 10;
            cmdGetSolar.Text = "Calculate";
            cmdGetSolar.UseVisualStyleBackColor = true;
            cmdGetSolar.Click += cmdGetSolar_Click;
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
            // txtSolar1
            // 
            txtSolar1.BackColor = System.Drawing.Color.White;
            txtSolar1.Font = new System.Drawing.Font("Courier New", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtSolar1.Location = new System.Drawing.Point(6, 38);
            txtSolar1.MaxLength = 15;
            txtSolar1.Multiline = true;
            txtSolar1.Name = "txtSolar1";
            txtSolar1.ReadOnly = true;
            txtSolar1.Size = new System.Drawing.Size(243, 92);
            txtSolar1.TabIndex = 11;
            txtSolar1.TabStop = false;
            txtSolar1.Text = "Day Number" + "\r\n" + "Sidereal Time" + "\r\n" + "Ecliptic" + "\r\n" + "Solar Longitude" + "\r\n" + "Lunar distance" + "\r\n" + "Lunar phase (i)";
            // 
            // Panelbottom
            // 
            Panelbottom.Controls.Add(chkFileStore);
            Panelbottom.Controls.Add(cmdExit);
            Panelbottom.Controls.Add(cmdOpenFile);
            Panelbottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            Panelbottom.Location = new System.Drawing.Point(0, 380);
            Panelbottom.Name = "Panelbottom";
            Panelbottom.Size = new System.Drawing.Size(575, 28);
            Panelbottom.TabIndex = 7;
            // 
            // mnuSearchCopy
            // 
            mnuSearchCopy.Name = "mnuSearchCopy";
            mnuSearchCopy.Size = new System.Drawing.Size(153, 22);
            mnuSearchCopy.Text = "copy";
            mnuSearchCopy.Click += mnuSearchCopy_Click;
            // 
            // mnuCopyWithHeads
            // 
            mnuCopyWithHeads.Name = "mnuCopyWithHeads";
            mnuCopyWithHeads.Size = new System.Drawing.Size(153, 22);
            mnuCopyWithHeads.Text = "copy (with headers)";
            mnuCopyWithHeads.Click += mnuCopyWithHeads_Click;
            // 
            // pnlMid1
            // 
            pnlMid1.Controls.Add(pnlImg1);
            pnlMid1.Controls.Add(splImgGrid);
            pnlMid1.Controls.Add(pnlGrid);
            pnlMid1.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlMid1.Location = new System.Drawing.Point(0, 133);
            pnlMid1.Name = "pnlMid1";
            pnlMid1.Size = new System.Drawing.Size(575, 247);
            pnlMid1.TabIndex = 8;
            // 
            // ctxImg
            // 
            ctxImg.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { mnuCopyImage, mnuSaveImage });
            ctxImg.Name = "ctxQso";
            ctxImg.ShowImageMargin = false;
            ctxImg.Size = new System.Drawing.Size(114, 48);
            // 
            // mnuCopyImage
            // 
            mnuCopyImage.Name = "mnuCopyImage";
            mnuCopyImage.Size = new System.Drawing.Size(113, 22);
            mnuCopyImage.Text = "Copy Image";
            mnuCopyImage.Click += mnuCopyImage_Click;
            // 
            // mnuSaveImage
            // 
            mnuSaveImage.Name = "mnuSaveImage";
            mnuSaveImage.Size = new System.Drawing.Size(113, 22);
            mnuSaveImage.Text = "Save image";
            mnuSaveImage.Click += mnuSaveImage_Click;
            // 
            // splImgGrid
            // 
            splImgGrid.BackColor = System.Drawing.Color.White;
            splImgGrid.Dock = System.Windows.Forms.DockStyle.Top;
            splImgGrid.Location = new System.Drawing.Point(0, 202);
            splImgGrid.Margin = new System.Windows.Forms.Padding(0);
            splImgGrid.Name = "splImgGrid";
            splImgGrid.Size = new System.Drawing.Size(575, 2);
            splImgGrid.TabIndex = 1;
            splImgGrid.TabStop = false;
            // 
            // pnlGrid
            // 
            pnlGrid.Controls.Add(grid_astro);
            pnlGrid.Dock = System.Windows.Forms.DockStyle.Top;
            pnlGrid.Location = new System.Drawing.Point(0, 0);
            pnlGrid.Name = "pnlGrid";
            pnlGrid.Size = new System.Drawing.Size(575, 202);
            pnlGrid.TabIndex = 0;
            // 
            // grid_astro
            // 
            grid_astro.AllowUserToAddRows = false;
            grid_astro.AllowUserToDeleteRows = false;
            grid_astro.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            grid_astro.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grid_astro.ContextMenuStrip = ctxGrid;
            grid_astro.Dock = System.Windows.Forms.DockStyle.Fill;
            grid_astro.Location = new System.Drawing.Point(0, 0);
            grid_astro.Name = "grid_astro";
            grid_astro.ReadOnly = true;
            grid_astro.RowHeadersWidth = 20;
            grid_astro.Size = new System.Drawing.Size(575, 202);
            grid_astro.TabIndex = 2;
            grid_astro.TabStop = false;
            // 
            // ctxGrid
            // 
            ctxGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { mnuSearchCopy, mnuCopyWithHeads });
            ctxGrid.Name = "ctxQso";
            ctxGrid.ShowImageMargin = false;
            ctxGrid.Size = new System.Drawing.Size(154, 48);
            // 
            // tmrAstro
            // 
            tmrAstro.Interval = 5000;
            // 
            // dlgOpenFile
            // 
            dlgOpenFile.Filter = "text Files|*.txt|csv Files|*.csv|data Files|*.dat|all Files|*.*";
            // 
            // dlgSaveFile
            // 
            dlgSaveFile.DefaultExt = "png";
            dlgSaveFile.FileName = "Astro_Image";
            dlgSaveFile.Filter = "PNG Files|*.png|GIF Files|*.gif|JPG Files|*.jpg|BMP Files|*.bmp|Tiff Files|*.tif|WMF Files|*.wmf|EMF Files|*.emf|eXIF Files|*.exif|Icon Files|*.ico";
            dlgSaveFile.Title = "Save image to file";
            // 
            // pnlImg1
            // 
            pnlImg1.BackColor = System.Drawing.Color.Black;
            pnlImg1.Controls.Add(pnlImg2);
            pnlImg1.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlImg1.Location = new System.Drawing.Point(0, 204);
            pnlImg1.Margin = new System.Windows.Forms.Padding(0);
            pnlImg1.Name = "pnlImg1";
            pnlImg1.Size = new System.Drawing.Size(575, 43);
            pnlImg1.TabIndex = 2;
            pnlImg1.Visible = false;
            // 
            // pnlImg2
            // 
            pnlImg2.AutoScroll = true;
            pnlImg2.BackColor = System.Drawing.Color.Transparent;
            pnlImg2.Controls.Add(pnlImg3);
            pnlImg2.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlImg2.Location = new System.Drawing.Point(0, 0);
            pnlImg2.Margin = new System.Windows.Forms.Padding(0);
            pnlImg2.Name = "pnlImg2";
            pnlImg2.Size = new System.Drawing.Size(575, 43);
            pnlImg2.TabIndex = 3;
            // 
            // pnlImg3
            // 
            pnlImg3.BackColor = System.Drawing.Color.Transparent;
            pnlImg3.ContextMenuStrip = ctxImg;
            pnlImg3.Cursor = System.Windows.Forms.Cursors.Cross;
            pnlImg3.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlImg3.Location = new System.Drawing.Point(0, 0);
            pnlImg3.Margin = new System.Windows.Forms.Padding(0);
            pnlImg3.Name = "pnlImg3";
            pnlImg3.Size = new System.Drawing.Size(575, 43);
            pnlImg3.TabIndex = 3;
            pnlImg3.MouseMove += pnlImg3_MouseMove;
            // 
            // frmAstro
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(575, 408);
            Controls.Add(pnlMid1);
            Controls.Add(Panelbottom);
            Controls.Add(Paneltop);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "frmAstro";
            StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            Text = "Astro objects by Belvabex Fennovia (ZALNELIN)";
            Paneltop.ResumeLayout(false);
            Paneltop.PerformLayout();
            pnlTopRight.ResumeLayout(false);
            Panelbottom.ResumeLayout(false);
            pnlMid1.ResumeLayout(false);
            ctxImg.ResumeLayout(false);
            pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)grid_astro).EndInit();
            ctxGrid.ResumeLayout(false);
            pnlImg1.ResumeLayout(false);
            pnlImg2.ResumeLayout(false);
            tmrAstro.Tick += tmrAstro_Tick;
            chkAutoCalc.CheckedChanged += chkAutoCalc_CheckedChanged;
            chkPlanets.CheckedChanged += chkPlanets_CheckedChanged;
            chkNoiseSources.CheckedChanged += chkNoiseSources_CheckedChanged;
            chkFileStore.CheckedChanged += chkFileStore_CheckedChanged;
            chkFileDataDisplay.CheckedChanged += chkFileDataDisplay_CheckedChanged;
            dlgOpenFile.FileOk += dlgOpenFile_FileOk;
            pnlImg1.SizeChanged += pnlImg1_SizeChanged;
            chkDisplayImg.CheckedChanged += chkDisplayImg_CheckedChanged;
            chkLabelObjects.CheckedChanged += chkLabelObjects_CheckedChanged;
            dlgSaveFile.FileOk += dlgSaveFile_FileOk;
            txtObs1.TextChanged += txtObs1_TextChanged;
            chkShowAzRa.CheckedChanged += chkShowAzRa_CheckedChanged;
            cboStartPos.SelectedIndexChanged += cboStartPos_SelectedIndexChanged;
            ChkAboveZero.CheckedChanged += ChkAboveZero_CheckedChanged;
            cboMag.SelectedIndexChanged += cboMag_SelectedIndexChanged;
            chkViewGrid.CheckedChanged += chkViewGrid_CheckedChanged;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
