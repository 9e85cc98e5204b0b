namespace Live_MUF
{
    partial class frmMapAstro
    {
        private System.ComponentModel.IContainer components;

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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label Label19;
            System.Windows.Forms.Label Label63;
            System.Windows.Forms.Button cmdFolder1;
            System.Windows.Forms.Label Label3;
            System.Windows.Forms.Label lblLoc;
            System.Windows.Forms.Label lblAstroFile1;
            System.Windows.Forms.Label lblAstroFile2;
            System.Windows.Forms.Button cmdFolder2;
            System.Windows.Forms.Label lblAstroFile3;
            System.Windows.Forms.Button cmdFolder3;
            System.Windows.Forms.Label Label6;
            System.Windows.Forms.Label Label7;
            System.Windows.Forms.Label Label8;
            System.Windows.Forms.Label Label9;
            System.Windows.Forms.Label Label12;
            System.Windows.Forms.Label Label14;
            System.Windows.Forms.Label Label16;
            System.Windows.Forms.Label Label18;
            System.Windows.Forms.Label Label4;
            System.Windows.Forms.Button cmd_exit;
            System.Windows.Forms.Button cmdDefaults;
            System.Windows.Forms.Label Label2;
            System.Windows.Forms.Label Label49;
            System.Windows.Forms.Label Label11;
            System.Windows.Forms.Label lblAstroFile4;
            System.Windows.Forms.Label lblAstroFile5;
            System.Windows.Forms.Label lblAstroFile6;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMapAstro));
            this.cmdSave = new System.Windows.Forms.Button();
            this.ToolTipFormPopups = new System.Windows.Forms.ToolTip(this.components);
            this.asMag = new System.Windows.Forms.ComboBox();
            this.lblMappingBackgroundColour = new System.Windows.Forms.Label();
            this.asAzOffset = new System.Windows.Forms.ComboBox();
            this.asFile1Draw = new System.Windows.Forms.CheckBox();
            this.asFile1Path = new System.Windows.Forms.TextBox();
            this.asFile1Label = new System.Windows.Forms.CheckBox();
            this.intDrawDistance = new System.Windows.Forms.ComboBox();
            this.strCentreLoc = new System.Windows.Forms.TextBox();
            this.asFile2Label = new System.Windows.Forms.CheckBox();
            this.asFile2Path = new System.Windows.Forms.TextBox();
            this.asFile2Draw = new System.Windows.Forms.CheckBox();
            this.asFile3Label = new System.Windows.Forms.CheckBox();
            this.asFile3Path = new System.Windows.Forms.TextBox();
            this.asFile3Draw = new System.Windows.Forms.CheckBox();
            this.asPlanetLabel = new System.Windows.Forms.CheckBox();
            this.asPlanetDraw = new System.Windows.Forms.CheckBox();
            this.asNoiseLabel = new System.Windows.Forms.CheckBox();
            this.asNoiseDraw = new System.Windows.Forms.CheckBox();
            this.cboMapRedrawTime = new System.Windows.Forms.ComboBox();
            this.asAutoDraw = new System.Windows.Forms.CheckBox();
            this.asConstLabel = new System.Windows.Forms.CheckBox();
            this.asConstDraw = new System.Windows.Forms.CheckBox();
            this.lblMappingLineAzColour = new System.Windows.Forms.Label();
            this.lblMappingTextAzColour = new System.Windows.Forms.Label();
            this.lblMappingTextasObj = new System.Windows.Forms.Label();
            this.lblMappingLineasCons = new System.Windows.Forms.Label();
            this.chkDrawAzimuthText = new System.Windows.Forms.CheckBox();
            this.chkDrawAzimuth = new System.Windows.Forms.CheckBox();
            this.dlgColours = new System.Windows.Forms.ColorDialog();
            this.dlgOpenFile = new System.Windows.Forms.OpenFileDialog();
            this.lblSettingSaved = new System.Windows.Forms.Label();
            this.chkDrawRadials1 = new System.Windows.Forms.CheckBox();
            this.lblMappingLineRad1Colour = new System.Windows.Forms.Label();
            this.cboAzimuthSpacing = new System.Windows.Forms.ComboBox();
            this.intMapSizeLimit = new System.Windows.Forms.ComboBox();
            this.lblMappingTextasCons = new System.Windows.Forms.Label();
            this.asSQL1Path = new System.Windows.Forms.TextBox();
            this.asSQL1draw = new System.Windows.Forms.CheckBox();
            this.asSQL1label = new System.Windows.Forms.CheckBox();
            this.asSQL2Path = new System.Windows.Forms.TextBox();
            this.asSQL2draw = new System.Windows.Forms.CheckBox();
            this.asSQL2label = new System.Windows.Forms.CheckBox();
            this.asSQL3Path = new System.Windows.Forms.TextBox();
            this.asSQL3draw = new System.Windows.Forms.CheckBox();
            this.asSQL3label = new System.Windows.Forms.CheckBox();
            Label19 = new System.Windows.Forms.Label();
            Label63 = new System.Windows.Forms.Label();
            cmdFolder1 = new System.Windows.Forms.Button();
            Label3 = new System.Windows.Forms.Label();
            lblLoc = new System.Windows.Forms.Label();
            lblAstroFile1 = new System.Windows.Forms.Label();
            lblAstroFile2 = new System.Windows.Forms.Label();
            cmdFolder2 = new System.Windows.Forms.Button();
            lblAstroFile3 = new System.Windows.Forms.Label();
            cmdFolder3 = new System.Windows.Forms.Button();
            Label6 = new System.Windows.Forms.Label();
            Label7 = new System.Windows.Forms.Label();
            Label8 = new System.Windows.Forms.Label();
            Label9 = new System.Windows.Forms.Label();
            Label12 = new System.Windows.Forms.Label();
            Label14 = new System.Windows.Forms.Label();
            Label16 = new System.Windows.Forms.Label();
            Label18 = new System.Windows.Forms.Label();
            Label4 = new System.Windows.Forms.Label();
            cmd_exit = new System.Windows.Forms.Button();
            cmdDefaults = new System.Windows.Forms.Button();
            Label2 = new System.Windows.Forms.Label();
            Label49 = new System.Windows.Forms.Label();
            Label11 = new System.Windows.Forms.Label();
            lblAstroFile4 = new System.Windows.Forms.Label();
            lblAstroFile5 = new System.Windows.Forms.Label();
            lblAstroFile6 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // Label19
            // 
            Label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            Label19.Location = new System.Drawing.Point(395, 58);
            Label19.Name = "Label19";
            Label19.Size = new System.Drawing.Size(107, 16);
            Label19.TabIndex = 42;
            Label19.Text = "Background";
            Label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label63
            // 
            Label63.Location = new System.Drawing.Point(9, 42);
            Label63.Name = "Label63";
            Label63.Size = new System.Drawing.Size(85, 16);
            Label63.TabIndex = 2;
            Label63.Text = "Azimuth offset";
            Label63.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // cmdFolder1
            // 
            cmdFolder1.AccessibleDescription = "asFile1Path";
            cmdFolder1.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cmdFolder1.Location = new System.Drawing.Point(225, 144);
            cmdFolder1.Name = "cmdFolder1";
            cmdFolder1.Size = new System.Drawing.Size(23, 21);
            cmdFolder1.TabIndex = 24;
            cmdFolder1.Tag = "";
            cmdFolder1.Text = "...";
            // 
            // Label3
            // 
            Label3.Location = new System.Drawing.Point(197, 42);
            Label3.Name = "Label3";
            Label3.Size = new System.Drawing.Size(105, 16);
            Label3.TabIndex = 8;
            Label3.Text = "Map draw elevation";
            Label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lblLoc
            // 
            lblLoc.Location = new System.Drawing.Point(7, 2);
            lblLoc.Name = "lblLoc";
            lblLoc.Size = new System.Drawing.Size(110, 16);
            lblLoc.TabIndex = 0;
            lblLoc.Text = "Centre locator";
            lblLoc.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.ToolTipFormPopups.SetToolTip(lblLoc, "The observer locator for the map.\r\nDouble click to set this to your home locator.");
            lblLoc.DoubleClick += new System.EventHandler(this.lblLoc_DoubleClick);
            // 
            // lblAstroFile1
            // 
            lblAstroFile1.AccessibleDescription = "asFile1Path";
            lblAstroFile1.Location = new System.Drawing.Point(3, 126);
            lblAstroFile1.Name = "lblAstroFile1";
            lblAstroFile1.Size = new System.Drawing.Size(105, 16);
            lblAstroFile1.TabIndex = 22;
            lblAstroFile1.Text = "Astro file 1";
            lblAstroFile1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.ToolTipFormPopups.SetToolTip(lblAstroFile1, "Double click to clear path");
            // 
            // lblAstroFile2
            // 
            lblAstroFile2.AccessibleDescription = "asFile2Path";
            lblAstroFile2.Location = new System.Drawing.Point(3, 166);
            lblAstroFile2.Name = "lblAstroFile2";
            lblAstroFile2.Size = new System.Drawing.Size(105, 15);
            lblAstroFile2.TabIndex = 27;
            lblAstroFile2.Text = "Astro file 2";
            lblAstroFile2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.ToolTipFormPopups.SetToolTip(lblAstroFile2, "Double click to clear path");
            // 
            // cmdFolder2
            // 
            cmdFolder2.AccessibleDescription = "asFile2Path";
            cmdFolder2.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cmdFolder2.Location = new System.Drawing.Point(225, 183);
            cmdFolder2.Name = "cmdFolder2";
            cmdFolder2.Size = new System.Drawing.Size(23, 21);
            cmdFolder2.TabIndex = 29;
            cmdFolder2.Tag = "";
            cmdFolder2.Text = "...";
            // 
            // lblAstroFile3
            // 
            lblAstroFile3.AccessibleDescription = "asFile3Path";
            lblAstroFile3.Location = new System.Drawing.Point(3, 204);
            lblAstroFile3.Name = "lblAstroFile3";
            lblAstroFile3.Size = new System.Drawing.Size(105, 16);
            lblAstroFile3.TabIndex = 33;
            lblAstroFile3.Text = "Astro file 3";
            lblAstroFile3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.ToolTipFormPopups.SetToolTip(lblAstroFile3, "Double click to clear path");
            // 
            // cmdFolder3
            // 
            cmdFolder3.AccessibleDescription = "asFile3Path";
            cmdFolder3.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cmdFolder3.Location = new System.Drawing.Point(225, 222);
            cmdFolder3.Name = "cmdFolder3";
            cmdFolder3.Size = new System.Drawing.Size(23, 21);
            cmdFolder3.TabIndex = 35;
            cmdFolder3.Tag = "";
            cmdFolder3.Text = "...";
            // 
            // Label6
            // 
            Label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            Label6.Location = new System.Drawing.Point(12, 87);
            Label6.Name = "Label6";
            Label6.Size = new System.Drawing.Size(105, 16);
            Label6.TabIndex = 15;
            Label6.Text = "Planets";
            Label6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // Label7
            // 
            Label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            Label7.Location = new System.Drawing.Point(196, 87);
            Label7.Name = "Label7";
            Label7.Size = new System.Drawing.Size(105, 16);
            Label7.TabIndex = 19;
            Label7.Text = "Noise sources";
            Label7.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // Label8
            // 
            Label8.Location = new System.Drawing.Point(306, 44);
            Label8.Name = "Label8";
            Label8.Size = new System.Drawing.Size(69, 13);
            Label8.TabIndex = 13;
            Label8.Text = "Magnitude";
            Label8.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.ToolTipFormPopups.SetToolTip(Label8, "Max magnitude of stars to view (Higher mag = dimmer stars)\r\nTrue magnitude = this value divide by 10");
            // 
            // Label9
            // 
            Label9.Location = new System.Drawing.Point(299, 6);
            Label9.Name = "Label9";
            Label9.Size = new System.Drawing.Size(97, 13);
            Label9.TabIndex = 10;
            Label9.Text = "Redraw Seconds";
            Label9.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // Label12
            // 
            Label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            Label12.Location = new System.Drawing.Point(395, 90);
            Label12.Name = "Label12";
            Label12.Size = new System.Drawing.Size(107, 16);
            Label12.TabIndex = 44;
            Label12.Text = "Azimuth line";
            Label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label14
            // 
            Label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            Label14.Location = new System.Drawing.Point(395, 122);
            Label14.Name = "Label14";
            Label14.Size = new System.Drawing.Size(107, 16);
            Label14.TabIndex = 47;
            Label14.Text = "Azimuth text";
            Label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label16
            // 
            Label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            Label16.Location = new System.Drawing.Point(395, 154);
            Label16.Name = "Label16";
            Label16.Size = new System.Drawing.Size(107, 16);
            Label16.TabIndex = 50;
            Label16.Text = "Object text";
            Label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label18
            // 
            Label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            Label18.Location = new System.Drawing.Point(395, 186);
            Label18.Name = "Label18";
            Label18.Size = new System.Drawing.Size(107, 16);
            Label18.TabIndex = 52;
            Label18.Text = "Constellation line";
            Label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label4
            // 
            Label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            Label4.Location = new System.Drawing.Point(395, 250);
            Label4.Name = "Label4";
            Label4.Size = new System.Drawing.Size(107, 16);
            Label4.TabIndex = 58;
            Label4.Text = "Horizon";
            Label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmd_exit
            // 
            cmd_exit.Location = new System.Drawing.Point(497, 352);
            cmd_exit.Name = "cmd_exit";
            cmd_exit.Size = new System.Drawing.Size(96, 23);
            cmd_exit.TabIndex = 0;
            cmd_exit.Text = "E&xit";
            cmd_exit.Click += new System.EventHandler(this.cmd_exit_Click);
            // 
            // cmdDefaults
            // 
            cmdDefaults.Location = new System.Drawing.Point(497, 312);
            cmdDefaults.Name = "cmdDefaults";
            cmdDefaults.Size = new System.Drawing.Size(96, 23);
            cmdDefaults.TabIndex = 61;
            cmdDefaults.Text = "D&efaults";
            cmdDefaults.Click += new System.EventHandler(this.cmdDefaults_Click);
            // 
            // Label2
            // 
            Label2.Location = new System.Drawing.Point(86, 41);
            Label2.Name = "Label2";
            Label2.Size = new System.Drawing.Size(90, 16);
            Label2.TabIndex = 4;
            Label2.Text = "Az spacing";
            Label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // Label49
            // 
            Label49.Location = new System.Drawing.Point(200, 4);
            Label49.Name = "Label49";
            Label49.Size = new System.Drawing.Size(72, 16);
            Label49.TabIndex = 6;
            Label49.Text = "Pixels";
            Label49.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // Label11
            // 
            Label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            Label11.Location = new System.Drawing.Point(395, 218);
            Label11.Name = "Label11";
            Label11.Size = new System.Drawing.Size(107, 16);
            Label11.TabIndex = 55;
            Label11.Text = "Constellation text";
            Label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmdSave
            // 
            this.cmdSave.Location = new System.Drawing.Point(395, 352);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(96, 23);
            this.cmdSave.TabIndex = 62;
            this.cmdSave.Text = "S&ave";
            // 
            // asMag
            // 
            this.asMag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.asMag.Location = new System.Drawing.Point(308, 58);
            this.asMag.Name = "asMag";
            this.asMag.Size = new System.Drawing.Size(69, 21);
            this.asMag.TabIndex = 14;
            this.ToolTipFormPopups.SetToolTip(this.asMag, "Max magnitude of stars to view (Higher mag = dimmer stars)\r\nTrue magnitude = this value divide by 10");
            // 
            // lblMappingBackgroundColour
            // 
            this.lblMappingBackgroundColour.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblMappingBackgroundColour.Location = new System.Drawing.Point(508, 59);
            this.lblMappingBackgroundColour.Name = "lblMappingBackgroundColour";
            this.lblMappingBackgroundColour.Size = new System.Drawing.Size(16, 16);
            this.lblMappingBackgroundColour.TabIndex = 43;
            // 
            // asAzOffset
            // 
            this.asAzOffset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.asAzOffset.Location = new System.Drawing.Point(12, 58);
            this.asAzOffset.Name = "asAzOffset";
            this.asAzOffset.Size = new System.Drawing.Size(55, 21);
            this.asAzOffset.TabIndex = 3;
            // 
            // asFile1Draw
            // 
            this.asFile1Draw.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.asFile1Draw.Location = new System.Drawing.Point(240, 145);
            this.asFile1Draw.Name = "asFile1Draw";
            this.asFile1Draw.Size = new System.Drawing.Size(64, 20);
            this.asFile1Draw.TabIndex = 25;
            this.asFile1Draw.Text = "Draw?";
            this.asFile1Draw.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // asFile1Path
            // 
            this.asFile1Path.Location = new System.Drawing.Point(6, 144);
            this.asFile1Path.MaxLength = 5000;
            this.asFile1Path.Name = "asFile1Path";
            this.asFile1Path.Size = new System.Drawing.Size(220, 20);
            this.asFile1Path.TabIndex = 23;
            // 
            // asFile1Label
            // 
            this.asFile1Label.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.asFile1Label.Location = new System.Drawing.Point(299, 145);
            this.asFile1Label.Name = "asFile1Label";
            this.asFile1Label.Size = new System.Drawing.Size(65, 20);
            this.asFile1Label.TabIndex = 26;
            this.asFile1Label.Text = "Label?";
            this.asFile1Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // intDrawDistance
            // 
            this.intDrawDistance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.intDrawDistance.Location = new System.Drawing.Point(199, 58);
            this.intDrawDistance.Name = "intDrawDistance";
            this.intDrawDistance.Size = new System.Drawing.Size(72, 21);
            this.intDrawDistance.TabIndex = 9;
            // 
            // strCentreLoc
            // 
            this.strCentreLoc.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.strCentreLoc.Location = new System.Drawing.Point(6, 19);
            this.strCentreLoc.MaxLength = 12;
            this.strCentreLoc.Name = "strCentreLoc";
            this.strCentreLoc.Size = new System.Drawing.Size(108, 20);
            this.strCentreLoc.TabIndex = 1;
            // 
            // asFile2Label
            // 
            this.asFile2Label.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.asFile2Label.Location = new System.Drawing.Point(299, 184);
            this.asFile2Label.Name = "asFile2Label";
            this.asFile2Label.Size = new System.Drawing.Size(65, 20);
            this.asFile2Label.TabIndex = 32;
            this.asFile2Label.Text = "Label?";
            this.asFile2Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // asFile2Path
            // 
            this.asFile2Path.Location = new System.Drawing.Point(6, 183);
            this.asFile2Path.MaxLength = 5000;
            this.asFile2Path.Name = "asFile2Path";
            this.asFile2Path.Size = new System.Drawing.Size(220, 20);
            this.asFile2Path.TabIndex = 28;
            // 
            // asFile2Draw
            // 
            this.asFile2Draw.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.asFile2Draw.Location = new System.Drawing.Point(240, 184);
            this.asFile2Draw.Name = "asFile2Draw";
            this.asFile2Draw.Size = new System.Drawing.Size(64, 20);
            this.asFile2Draw.TabIndex = 31;
            this.asFile2Draw.Text = "Draw?";
            this.asFile2Draw.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // asFile3Label
            // 
            this.asFile3Label.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.asFile3Label.Location = new System.Drawing.Point(299, 224);
            this.asFile3Label.Name = "asFile3Label";
            this.asFile3Label.Size = new System.Drawing.Size(65, 20);
            this.asFile3Label.TabIndex = 37;
            this.asFile3Label.Text = "Label?";
            this.asFile3Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // asFile3Path
            // 
            this.asFile3Path.Location = new System.Drawing.Point(6, 222);
            this.asFile3Path.MaxLength = 5000;
            this.asFile3Path.Name = "asFile3Path";
            this.asFile3Path.Size = new System.Drawing.Size(220, 20);
            this.asFile3Path.TabIndex = 34;
            // 
            // asFile3Draw
            // 
            this.asFile3Draw.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.asFile3Draw.Location = new System.Drawing.Point(240, 224);
            this.asFile3Draw.Name = "asFile3Draw";
            this.asFile3Draw.Size = new System.Drawing.Size(64, 20);
            this.asFile3Draw.TabIndex = 36;
            this.asFile3Draw.Text = "Draw?";
            this.asFile3Draw.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // asPlanetLabel
            // 
            this.asPlanetLabel.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.asPlanetLabel.Location = new System.Drawing.Point(66, 106);
            this.asPlanetLabel.Name = "asPlanetLabel";
            this.asPlanetLabel.Size = new System.Drawing.Size(65, 20);
            this.asPlanetLabel.TabIndex = 18;
            this.asPlanetLabel.Text = "Label?";
            this.asPlanetLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // asPlanetDraw
            // 
            this.asPlanetDraw.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.asPlanetDraw.Location = new System.Drawing.Point(1, 106);
            this.asPlanetDraw.Name = "asPlanetDraw";
            this.asPlanetDraw.Size = new System.Drawing.Size(64, 20);
            this.asPlanetDraw.TabIndex = 17;
            this.asPlanetDraw.Text = "Draw?";
            this.asPlanetDraw.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // asNoiseLabel
            // 
            this.asNoiseLabel.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.asNoiseLabel.Location = new System.Drawing.Point(250, 106);
            this.asNoiseLabel.Name = "asNoiseLabel";
            this.asNoiseLabel.Size = new System.Drawing.Size(65, 20);
            this.asNoiseLabel.TabIndex = 21;
            this.asNoiseLabel.Text = "Label?";
            this.asNoiseLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // asNoiseDraw
            // 
            this.asNoiseDraw.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.asNoiseDraw.Location = new System.Drawing.Point(185, 106);
            this.asNoiseDraw.Name = "asNoiseDraw";
            this.asNoiseDraw.Size = new System.Drawing.Size(64, 20);
            this.asNoiseDraw.TabIndex = 20;
            this.asNoiseDraw.Text = "Draw?";
            this.asNoiseDraw.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboMapRedrawTime
            // 
            this.cboMapRedrawTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMapRedrawTime.Location = new System.Drawing.Point(309, 20);
            this.cboMapRedrawTime.Name = "cboMapRedrawTime";
            this.cboMapRedrawTime.Size = new System.Drawing.Size(69, 21);
            this.cboMapRedrawTime.TabIndex = 11;
            // 
            // asAutoDraw
            // 
            this.asAutoDraw.Location = new System.Drawing.Point(381, 20);
            this.asAutoDraw.Name = "asAutoDraw";
            this.asAutoDraw.Size = new System.Drawing.Size(84, 20);
            this.asAutoDraw.TabIndex = 12;
            this.asAutoDraw.Text = "Auto draw?";
            this.asAutoDraw.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // asConstLabel
            // 
            this.asConstLabel.Location = new System.Drawing.Point(532, 217);
            this.asConstLabel.Name = "asConstLabel";
            this.asConstLabel.Size = new System.Drawing.Size(64, 20);
            this.asConstLabel.TabIndex = 57;
            this.asConstLabel.Text = "Draw?";
            this.asConstLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // asConstDraw
            // 
            this.asConstDraw.Location = new System.Drawing.Point(532, 185);
            this.asConstDraw.Name = "asConstDraw";
            this.asConstDraw.Size = new System.Drawing.Size(64, 20);
            this.asConstDraw.TabIndex = 54;
            this.asConstDraw.Text = "Draw?";
            this.asConstDraw.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMappingLineAzColour
            // 
            this.lblMappingLineAzColour.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblMappingLineAzColour.Location = new System.Drawing.Point(508, 91);
            this.lblMappingLineAzColour.Name = "lblMappingLineAzColour";
            this.lblMappingLineAzColour.Size = new System.Drawing.Size(16, 16);
            this.lblMappingLineAzColour.TabIndex = 45;
            // 
            // lblMappingTextAzColour
            // 
            this.lblMappingTextAzColour.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblMappingTextAzColour.Location = new System.Drawing.Point(508, 123);
            this.lblMappingTextAzColour.Name = "lblMappingTextAzColour";
            this.lblMappingTextAzColour.Size = new System.Drawing.Size(16, 16);
            this.lblMappingTextAzColour.TabIndex = 48;
            // 
            // lblMappingTextasObj
            // 
            this.lblMappingTextasObj.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblMappingTextasObj.Location = new System.Drawing.Point(508, 155);
            this.lblMappingTextasObj.Name = "lblMappingTextasObj";
            this.lblMappingTextasObj.Size = new System.Drawing.Size(16, 16);
            this.lblMappingTextasObj.TabIndex = 51;
            // 
            // lblMappingLineasCons
            // 
            this.lblMappingLineasCons.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblMappingLineasCons.Location = new System.Drawing.Point(508, 187);
            this.lblMappingLineasCons.Name = "lblMappingLineasCons";
            this.lblMappingLineasCons.Size = new System.Drawing.Size(16, 16);
            this.lblMappingLineasCons.TabIndex = 53;
            // 
            // chkDrawAzimuthText
            // 
            this.chkDrawAzimuthText.Location = new System.Drawing.Point(532, 122);
            this.chkDrawAzimuthText.Name = "chkDrawAzimuthText";
            this.chkDrawAzimuthText.Size = new System.Drawing.Size(64, 20);
            this.chkDrawAzimuthText.TabIndex = 49;
            this.chkDrawAzimuthText.Text = "Draw?";
            this.chkDrawAzimuthText.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkDrawAzimuth
            // 
            this.chkDrawAzimuth.Location = new System.Drawing.Point(532, 90);
            this.chkDrawAzimuth.Name = "chkDrawAzimuth";
            this.chkDrawAzimuth.Size = new System.Drawing.Size(64, 20);
            this.chkDrawAzimuth.TabIndex = 46;
            this.chkDrawAzimuth.Text = "Draw?";
            this.chkDrawAzimuth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dlgColours
            // 
            this.dlgColours.AnyColor = true;
            this.dlgColours.SolidColorOnly = true;
            // 
            // dlgOpenFile
            // 
            this.dlgOpenFile.Filter = "text Files|*.txt|csv Files|*.csv|data Files|*.dat|all Files|*.*";
            // 
            // lblSettingSaved
            // 
            this.lblSettingSaved.Location = new System.Drawing.Point(7, 353);
            this.lblSettingSaved.Name = "lblSettingSaved";
            this.lblSettingSaved.Size = new System.Drawing.Size(281, 21);
            this.lblSettingSaved.TabIndex = 207;
            this.lblSettingSaved.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkDrawRadials1
            // 
            this.chkDrawRadials1.Location = new System.Drawing.Point(532, 250);
            this.chkDrawRadials1.Name = "chkDrawRadials1";
            this.chkDrawRadials1.Size = new System.Drawing.Size(64, 20);
            this.chkDrawRadials1.TabIndex = 60;
            this.chkDrawRadials1.Text = "Draw?";
            this.chkDrawRadials1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMappingLineRad1Colour
            // 
            this.lblMappingLineRad1Colour.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblMappingLineRad1Colour.Location = new System.Drawing.Point(508, 251);
            this.lblMappingLineRad1Colour.Name = "lblMappingLineRad1Colour";
            this.lblMappingLineRad1Colour.Size = new System.Drawing.Size(16, 16);
            this.lblMappingLineRad1Colour.TabIndex = 59;
            // 
            // cboAzimuthSpacing
            // 
            this.cboAzimuthSpacing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAzimuthSpacing.Items.AddRange(new object[] { "5", "10", "15", "30", "45", "90" });
            this.cboAzimuthSpacing.Location = new System.Drawing.Point(89, 58);
            this.cboAzimuthSpacing.Name = "cboAzimuthSpacing";
            this.cboAzimuthSpacing.Size = new System.Drawing.Size(72, 21);
            this.cboAzimuthSpacing.TabIndex = 5;
            // 
            // intMapSizeLimit
            // 
            this.intMapSizeLimit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.intMapSizeLimit.Location = new System.Drawing.Point(200, 20);
            this.intMapSizeLimit.Name = "intMapSizeLimit";
            this.intMapSizeLimit.Size = new System.Drawing.Size(72, 21);
            this.intMapSizeLimit.TabIndex = 7;
            // 
            // lblMappingTextasCons
            // 
            this.lblMappingTextasCons.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblMappingTextasCons.Location = new System.Drawing.Point(508, 219);
            this.lblMappingTextasCons.Name = "lblMappingTextasCons";
            this.lblMappingTextasCons.Size = new System.Drawing.Size(16, 16);
            this.lblMappingTextasCons.TabIndex = 56;
            // 
            // lblAstroFile4
            // 
            lblAstroFile4.AccessibleDescription = "asSQL1Path";
            lblAstroFile4.Location = new System.Drawing.Point(3, 242);
            lblAstroFile4.Name = "lblAstroFile4";
            lblAstroFile4.Size = new System.Drawing.Size(105, 16);
            lblAstroFile4.TabIndex = 38;
            lblAstroFile4.Text = "SQL table 1";
            lblAstroFile4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.ToolTipFormPopups.SetToolTip(lblAstroFile4, "Double click to clear table");
            // 
            // asSQL1Path
            // 
            this.asSQL1Path.Location = new System.Drawing.Point(6, 260);
            this.asSQL1Path.MaxLength = 5000;
            this.asSQL1Path.Name = "asSQL1Path";
            this.asSQL1Path.Size = new System.Drawing.Size(220, 20);
            this.asSQL1Path.TabIndex = 39;
            // 
            // asSQL1draw
            // 
            this.asSQL1draw.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.asSQL1draw.Location = new System.Drawing.Point(240, 262);
            this.asSQL1draw.Name = "asSQL1draw";
            this.asSQL1draw.Size = new System.Drawing.Size(64, 20);
            this.asSQL1draw.TabIndex = 40;
            this.asSQL1draw.Text = "Draw?";
            this.asSQL1draw.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // asSQL1label
            // 
            this.asSQL1label.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.asSQL1label.Location = new System.Drawing.Point(299, 262);
            this.asSQL1label.Name = "asSQL1label";
            this.asSQL1label.Size = new System.Drawing.Size(65, 20);
            this.asSQL1label.TabIndex = 41;
            this.asSQL1label.Text = "Label?";
            this.asSQL1label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAstroFile5
            // 
            lblAstroFile5.AccessibleDescription = "asSQL2Path";
            lblAstroFile5.Location = new System.Drawing.Point(3, 277);
            lblAstroFile5.Name = "lblAstroFile5";
            lblAstroFile5.Size = new System.Drawing.Size(105, 16);
            lblAstroFile5.TabIndex = 208;
            lblAstroFile5.Text = "SQL table 2";
            lblAstroFile5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.ToolTipFormPopups.SetToolTip(lblAstroFile5, "Double click to clear table");
            // 
            // asSQL2Path
            // 
            this.asSQL2Path.Location = new System.Drawing.Point(6, 295);
            this.asSQL2Path.MaxLength = 5000;
            this.asSQL2Path.Name = "asSQL2Path";
            this.asSQL2Path.Size = new System.Drawing.Size(220, 20);
            this.asSQL2Path.TabIndex = 42;
            // 
            // asSQL2draw
            // 
            this.asSQL2draw.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.asSQL2draw.Location = new System.Drawing.Point(240, 297);
            this.asSQL2draw.Name = "asSQL2draw";
            this.asSQL2draw.Size = new System.Drawing.Size(64, 20);
            this.asSQL2draw.TabIndex = 43;
            this.asSQL2draw.Text = "Draw?";
            this.asSQL2draw.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // asSQL2label
            // 
            this.asSQL2label.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.asSQL2label.Location = new System.Drawing.Point(299, 297);
            this.asSQL2label.Name = "asSQL2label";
            this.asSQL2label.Size = new System.Drawing.Size(65, 20);
            this.asSQL2label.TabIndex = 44;
            this.asSQL2label.Text = "Label?";
            this.asSQL2label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAstroFile6
            // 
            lblAstroFile6.AccessibleDescription = "asSQL3Path";
            lblAstroFile6.Location = new System.Drawing.Point(3, 312);
            lblAstroFile6.Name = "lblAstroFile6";
            lblAstroFile6.Size = new System.Drawing.Size(105, 16);
            lblAstroFile6.TabIndex = 212;
            lblAstroFile6.Text = "SQL table 3";
            lblAstroFile6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.ToolTipFormPopups.SetToolTip(lblAstroFile6, "Double click to clear table");
            // 
            // asSQL3Path
            // 
            this.asSQL3Path.Location = new System.Drawing.Point(6, 330);
            this.asSQL3Path.MaxLength = 5000;
            this.asSQL3Path.Name = "asSQL3Path";
            this.asSQL3Path.Size = new System.Drawing.Size(220, 20);
            this.asSQL3Path.TabIndex = 45;
            // 
            // asSQL3draw
            // 
            this.asSQL3draw.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.asSQL3draw.Location = new System.Drawing.Point(240, 332);
            this.asSQL3draw.Name = "asSQL3draw";
            this.asSQL3draw.Size = new System.Drawing.Size(64, 20);
            this.asSQL3draw.TabIndex = 46;
            this.asSQL3draw.Text = "Draw?";
            this.asSQL3draw.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // asSQL3label
            // 
            this.asSQL3label.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.asSQL3label.Location = new System.Drawing.Point(299, 332);
            this.asSQL3label.Name = "asSQL3label";
            this.asSQL3label.Size = new System.Drawing.Size(65, 20);
            this.asSQL3label.TabIndex = 47;
            this.asSQL3label.Text = "Label?";
            this.asSQL3label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // frmMapAstro
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(598, 382);
            this.Controls.Add(lblAstroFile6);
            this.Controls.Add(this.asSQL3Path);
            this.Controls.Add(this.asSQL3draw);
            this.Controls.Add(this.asSQL3label);
            this.Controls.Add(lblAstroFile5);
            this.Controls.Add(this.asSQL2Path);
            this.Controls.Add(this.asSQL2draw);
            this.Controls.Add(this.asSQL2label);
            this.Controls.Add(lblAstroFile4);
            this.Controls.Add(this.asSQL1Path);
            this.Controls.Add(this.asSQL1draw);
            this.Controls.Add(this.asSQL1label);
            this.Controls.Add(this.lblMappingTextasCons);
            this.Controls.Add(Label11);
            this.Controls.Add(this.intMapSizeLimit);
            this.Controls.Add(Label49);
            this.Controls.Add(Label19);
            this.Controls.Add(this.cboAzimuthSpacing);
            this.Controls.Add(Label2);
            this.Controls.Add(this.chkDrawRadials1);
            this.Controls.Add(this.lblMappingLineRad1Colour);
            this.Controls.Add(Label4);
            this.Controls.Add(this.lblSettingSaved);
            this.Controls.Add(this.chkDrawAzimuthText);
            this.Controls.Add(this.chkDrawAzimuth);
            this.Controls.Add(cmdDefaults);
            this.Controls.Add(this.lblMappingLineasCons);
            this.Controls.Add(Label18);
            this.Controls.Add(this.lblMappingTextasObj);
            this.Controls.Add(Label16);
            this.Controls.Add(this.lblMappingTextAzColour);
            this.Controls.Add(Label14);
            this.Controls.Add(this.lblMappingLineAzColour);
            this.Controls.Add(Label12);
            this.Controls.Add(this.asConstLabel);
            this.Controls.Add(this.asConstDraw);
            this.Controls.Add(this.asAutoDraw);
            this.Controls.Add(Label9);
            this.Controls.Add(this.cboMapRedrawTime);
            this.Controls.Add(Label8);
            this.Controls.Add(this.asMag);
            this.Controls.Add(Label7);
            this.Controls.Add(this.asNoiseLabel);
            this.Controls.Add(this.asNoiseDraw);
            this.Controls.Add(Label6);
            this.Controls.Add(this.asPlanetLabel);
            this.Controls.Add(this.asPlanetDraw);
            this.Controls.Add(lblAstroFile3);
            this.Controls.Add(cmdFolder3);
            this.Controls.Add(this.asFile3Path);
            this.Controls.Add(this.asFile3Draw);
            this.Controls.Add(lblAstroFile2);
            this.Controls.Add(cmdFolder2);
            this.Controls.Add(this.asFile2Path);
            this.Controls.Add(this.asFile2Draw);
            this.Controls.Add(lblAstroFile1);
            this.Controls.Add(this.strCentreLoc);
            this.Controls.Add(lblLoc);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.intDrawDistance);
            this.Controls.Add(Label3);
            this.Controls.Add(cmdFolder1);
            this.Controls.Add(this.asFile1Path);
            this.Controls.Add(this.asFile1Draw);
            this.Controls.Add(this.asAzOffset);
            this.Controls.Add(Label63);
            this.Controls.Add(this.lblMappingBackgroundColour);
            this.Controls.Add(cmd_exit);
            this.Controls.Add(this.asFile3Label);
            this.Controls.Add(this.asFile2Label);
            this.Controls.Add(this.asFile1Label);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMapAstro";
            this.Text = "Astro settings";
            this.dlgOpenFile.FileOk += new System.ComponentModel.CancelEventHandler(this.dlgOpenFile_FileOk);
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolTip ToolTipFormPopups;
        private System.Windows.Forms.Label lblMappingBackgroundColour;
        private System.Windows.Forms.ComboBox asAzOffset;
        private System.Windows.Forms.CheckBox asFile1Draw;
        private System.Windows.Forms.TextBox asFile1Path;
        private System.Windows.Forms.CheckBox asFile1Label;
        private System.Windows.Forms.ComboBox intDrawDistance;
        private System.Windows.Forms.TextBox strCentreLoc;
        private System.Windows.Forms.CheckBox asFile2Label;
        private System.Windows.Forms.TextBox asFile2Path;
        private System.Windows.Forms.CheckBox asFile2Draw;
        private System.Windows.Forms.CheckBox asFile3Label;
        private System.Windows.Forms.TextBox asFile3Path;
        private System.Windows.Forms.CheckBox asFile3Draw;
        private System.Windows.Forms.CheckBox asPlanetLabel;
        private System.Windows.Forms.CheckBox asPlanetDraw;
        private System.Windows.Forms.CheckBox asNoiseLabel;
        private System.Windows.Forms.CheckBox asNoiseDraw;
        private System.Windows.Forms.ComboBox asMag;
        private System.Windows.Forms.ComboBox cboMapRedrawTime;
        private System.Windows.Forms.CheckBox asAutoDraw;
        private System.Windows.Forms.CheckBox asConstLabel;
        private System.Windows.Forms.CheckBox asConstDraw;
        private System.Windows.Forms.Label lblMappingLineAzColour;
        private System.Windows.Forms.Label lblMappingTextAzColour;
        private System.Windows.Forms.Label lblMappingTextasObj;
        private System.Windows.Forms.Label lblMappingLineasCons;
        private System.Windows.Forms.CheckBox chkDrawAzimuthText;
        private System.Windows.Forms.CheckBox chkDrawAzimuth;
        private System.Windows.Forms.ColorDialog dlgColours;
        private System.Windows.Forms.OpenFileDialog dlgOpenFile;
        private System.Windows.Forms.Label lblSettingSaved;
        private System.Windows.Forms.CheckBox chkDrawRadials1;
        private System.Windows.Forms.Label lblMappingLineRad1Colour;
        private System.Windows.Forms.ComboBox cboAzimuthSpacing;
        private System.Windows.Forms.Button cmdSave;
        private System.Windows.Forms.ComboBox intMapSizeLimit;
        private System.Windows.Forms.Label lblMappingTextasCons;
        private System.Windows.Forms.TextBox asSQL1Path;
        private System.Windows.Forms.CheckBox asSQL1draw;
        private System.Windows.Forms.CheckBox asSQL1label;
        private System.Windows.Forms.TextBox asSQL2Path;
        private System.Windows.Forms.CheckBox asSQL2draw;
        private System.Windows.Forms.CheckBox asSQL2label;
        private System.Windows.Forms.TextBox asSQL3Path;
        private System.Windows.Forms.CheckBox asSQL3draw;
        private System.Windows.Forms.CheckBox asSQL3label;
    }
}
