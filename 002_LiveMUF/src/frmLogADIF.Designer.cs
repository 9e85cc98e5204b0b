namespace Live_MUF
{
    public partial class frmLogADIF : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.OpenFileDialog dlgOpenFile;
        private System.Windows.Forms.ToolTip logSetToolTip;
        private System.Windows.Forms.Button cmdADIFPath;
        private System.Windows.Forms.TextBox txtImportTest;
        private System.Windows.Forms.Panel Panel1;
        private System.Windows.Forms.Panel Panel3;
        private System.Windows.Forms.CheckBox chkRst;
        private System.Windows.Forms.CheckBox chkUpdate;
        private System.Windows.Forms.Button cmdAdiExport;
        private System.Windows.Forms.SaveFileDialog dlgSaveFile;
        private System.Windows.Forms.TextBox txtDateTo;
        private System.Windows.Forms.TextBox txtDateFrom;
        private System.Windows.Forms.ComboBox cboProp;
        private System.Windows.Forms.TextBox search_qrb;
        private System.Windows.Forms.ComboBox cboFrequency;
        private System.Windows.Forms.CheckBox chkLookupLoc;
        private System.Windows.Forms.CheckBox chkLookupUsa;
        private System.Windows.Forms.CheckBox chkMyRig;
        private System.Windows.Forms.CheckBox chkOnlyValidQsos;
        private System.Windows.Forms.ComboBox cboCTSTex;
        private System.Windows.Forms.ComboBox cboCALLSIGN;
        private System.Windows.Forms.Label lblIE;
        private System.Windows.Forms.CheckBox chkForce6Loc;
        private System.Windows.Forms.ComboBox cboCTSTIm;
        private System.Windows.Forms.CheckBox chk_export_eqsl;
        private System.Windows.Forms.CheckBox chkEqslOutBox;
        private System.Windows.Forms.CheckBox chkEqslInBox;
        private System.Windows.Forms.CheckBox chk_qsl_mode;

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
            System.Windows.Forms.Button cmdExit = null;
            System.Windows.Forms.Panel Panel2 = null;
            System.Windows.Forms.Label Label5 = null;
            System.Windows.Forms.Label Label1 = null;
            System.Windows.Forms.Label Label4 = null;
            System.Windows.Forms.Label Label3 = null;
            System.Windows.Forms.Label Label2 = null;
            System.Windows.Forms.Panel Panel4 = null;
            System.Windows.Forms.Label lblDateTimes = null;
            System.Windows.Forms.Splitter Splitter1 = null;
            System.Windows.Forms.Label Label6 = null;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLogADIF));
            chk_export_eqsl = new System.Windows.Forms.CheckBox();
            chkForce6Loc = new System.Windows.Forms.CheckBox();
            cboCTSTex = new System.Windows.Forms.ComboBox();
            cboCALLSIGN = new System.Windows.Forms.ComboBox();
            chkOnlyValidQsos = new System.Windows.Forms.CheckBox();
            cboFrequency = new System.Windows.Forms.ComboBox();
            search_qrb = new System.Windows.Forms.TextBox();
            cboProp = new System.Windows.Forms.ComboBox();
            txtDateTo = new System.Windows.Forms.TextBox();
            txtDateFrom = new System.Windows.Forms.TextBox();
            cmdAdiExport = new System.Windows.Forms.Button();
            cmdADIFPath = new System.Windows.Forms.Button();
            dlgOpenFile = new System.Windows.Forms.OpenFileDialog();
            logSetToolTip = new System.Windows.Forms.ToolTip(components);
            chkLookupUsa = new System.Windows.Forms.CheckBox();
            chkMyRig = new System.Windows.Forms.CheckBox();
            cboCTSTIm = new System.Windows.Forms.ComboBox();
            txtImportTest = new System.Windows.Forms.TextBox();
            Panel1 = new System.Windows.Forms.Panel();
            chkEqslOutBox = new System.Windows.Forms.CheckBox();
            chkEqslInBox = new System.Windows.Forms.CheckBox();
            lblIE = new System.Windows.Forms.Label();
            chkLookupLoc = new System.Windows.Forms.CheckBox();
            chkUpdate = new System.Windows.Forms.CheckBox();
            chkRst = new System.Windows.Forms.CheckBox();
            Panel3 = new System.Windows.Forms.Panel();
            dlgSaveFile = new System.Windows.Forms.SaveFileDialog();
            chk_qsl_mode = new System.Windows.Forms.CheckBox();
            cmdExit = new System.Windows.Forms.Button();
            Panel2 = new System.Windows.Forms.Panel();
            Label5 = new System.Windows.Forms.Label();
            Label1 = new System.Windows.Forms.Label();
            Label4 = new System.Windows.Forms.Label();
            Label3 = new System.Windows.Forms.Label();
            Label2 = new System.Windows.Forms.Label();
            Panel4 = new System.Windows.Forms.Panel();
            lblDateTimes = new System.Windows.Forms.Label();
            Splitter1 = new System.Windows.Forms.Splitter();
            Label6 = new System.Windows.Forms.Label();
            Panel2.SuspendLayout();
            Panel4.SuspendLayout();
            Panel1.SuspendLayout();
            Panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdExit
            // 
            cmdExit.Location = new System.Drawing.Point(18, 6);
            cmdExit.Name = "cmdExit";
            cmdExit.Size = new System.Drawing.Size(75, 29);
            cmdExit.TabIndex = 0;
            cmdExit.Text = "E&xit";
            cmdExit.UseVisualStyleBackColor = true;
            cmdExit.Click += new System.EventHandler(cmdExit_Click);
            // 
            // Panel2
            // 
            Panel2.Controls.Add(chk_qsl_mode);
            Panel2.Controls.Add(chk_export_eqsl);
            Panel2.Controls.Add(chkForce6Loc);
            Panel2.Controls.Add(cboCTSTex);
            Panel2.Controls.Add(Label5);
            Panel2.Controls.Add(Label1);
            Panel2.Controls.Add(cboCALLSIGN);
            Panel2.Controls.Add(chkOnlyValidQsos);
            Panel2.Controls.Add(Label4);
            Panel2.Controls.Add(cboFrequency);
            Panel2.Controls.Add(search_qrb);
            Panel2.Controls.Add(cboProp);
            Panel2.Controls.Add(Label3);
            Panel2.Controls.Add(Label2);
            Panel2.Controls.Add(Panel4);
            Panel2.Controls.Add(lblDateTimes);
            Panel2.Controls.Add(txtDateTo);
            Panel2.Controls.Add(txtDateFrom);
            Panel2.Controls.Add(cmdAdiExport);
            Panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            Panel2.Location = new System.Drawing.Point(0, 288);
            Panel2.Name = "Panel2";
            Panel2.Size = new System.Drawing.Size(661, 113);
            Panel2.TabIndex = 4;
            // 
            // chk_export_eqsl
            // 
            chk_export_eqsl.AutoSize = true;
            chk_export_eqsl.Location = new System.Drawing.Point(321, 29);
            chk_export_eqsl.Name = "chk_export_eqsl";
            chk_export_eqsl.Size = new System.Drawing.Size(91, 17);
            chk_export_eqsl.TabIndex = 2;
            chk_export_eqsl.Text = "eQSL export?";
            chk_export_eqsl.UseVisualStyleBackColor = true;
            // 
            // chkForce6Loc
            // 
            chkForce6Loc.AutoSize = true;
            chkForce6Loc.Location = new System.Drawing.Point(435, 6);
            chkForce6Loc.Name = "chkForce6Loc";
            chkForce6Loc.Size = new System.Drawing.Size(117, 17);
            chkForce6Loc.TabIndex = 1;
            chkForce6Loc.Text = "Force 6 char grids?";
            logSetToolTip.SetToolTip(chkForce6Loc, "Force grid squares to be a maximum of 6 characters i.e. IN79JX");
            chkForce6Loc.UseVisualStyleBackColor = true;
            // 
            // cboCTSTex
            // 
            cboCTSTex.BackColor = System.Drawing.SystemColors.Info;
            cboCTSTex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboCTSTex.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cboCTSTex.FormattingEnabled = true;
            cboCTSTex.Location = new System.Drawing.Point(281, 90);
            cboCTSTex.MaxLength = 20;
            cboCTSTex.Name = "cboCTSTex";
            cboCTSTex.Size = new System.Drawing.Size(57, 21);
            cboCTSTex.TabIndex = 17;
            cboCTSTex.TabStop = false;
            logSetToolTip.SetToolTip(cboCTSTex, "0 = all records");
            // 
            // Label5
            // 
            Label5.Location = new System.Drawing.Point(281, 73);
            Label5.Name = "Label5";
            Label5.Size = new System.Drawing.Size(57, 14);
            Label5.TabIndex = 16;
            Label5.Text = "ctest";
            Label5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            logSetToolTip.SetToolTip(Label5, "0 = all records");
            // 
            // Label1
            // 
            Label1.Location = new System.Drawing.Point(12, 7);
            Label1.Name = "Label1";
            Label1.Size = new System.Drawing.Size(49, 14);
            Label1.TabIndex = 8;
            Label1.Text = "callsign";
            Label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            logSetToolTip.SetToolTip(Label1, "0 = all records");
            // 
            // cboCALLSIGN
            // 
            cboCALLSIGN.BackColor = System.Drawing.SystemColors.Info;
            cboCALLSIGN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboCALLSIGN.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cboCALLSIGN.Location = new System.Drawing.Point(64, 6);
            cboCALLSIGN.Name = "cboCALLSIGN";
            cboCALLSIGN.Size = new System.Drawing.Size(238, 21);
            cboCALLSIGN.TabIndex = 9;
            logSetToolTip.SetToolTip(cboCALLSIGN, "0 = all records");
            // 
            // chkOnlyValidQsos
            // 
            chkOnlyValidQsos.AutoSize = true;
            chkOnlyValidQsos.Location = new System.Drawing.Point(321, 6);
            chkOnlyValidQsos.Name = "chkOnlyValidQsos";
            chkOnlyValidQsos.Size = new System.Drawing.Size(103, 17);
            chkOnlyValidQsos.TabIndex = 0;
            chkOnlyValidQsos.Text = "Only valid qsos?";
            chkOnlyValidQsos.UseVisualStyleBackColor = true;
            // 
            // Label4
            // 
            Label4.Location = new System.Drawing.Point(184, 74);
            Label4.Name = "Label4";
            Label4.Size = new System.Drawing.Size(91, 14);
            Label4.TabIndex = 14;
            Label4.Text = "Band";
            Label4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            logSetToolTip.SetToolTip(Label4, "ALL = all records");
            // 
            // cboFrequency
            // 
            cboFrequency.BackColor = System.Drawing.SystemColors.Info;
            cboFrequency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboFrequency.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cboFrequency.Location = new System.Drawing.Point(187, 90);
            cboFrequency.Name = "cboFrequency";
            cboFrequency.Size = new System.Drawing.Size(88, 21);
            cboFrequency.TabIndex = 15;
            logSetToolTip.SetToolTip(cboFrequency, "ALL = all records");
            // 
            // search_qrb
            // 
            search_qrb.BackColor = System.Drawing.SystemColors.Info;
            search_qrb.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            search_qrb.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            search_qrb.Location = new System.Drawing.Point(104, 91);
            search_qrb.MaxLength = 6;
            search_qrb.Name = "search_qrb";
            search_qrb.Size = new System.Drawing.Size(66, 18);
            search_qrb.TabIndex = 13;
            search_qrb.Text = "-1";
            logSetToolTip.SetToolTip(search_qrb, "-1 = all records");
            // 
            // cboProp
            // 
            cboProp.BackColor = System.Drawing.SystemColors.Info;
            cboProp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboProp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cboProp.FormattingEnabled = true;
            cboProp.Location = new System.Drawing.Point(12, 89);
            cboProp.MaxLength = 20;
            cboProp.Name = "cboProp";
            cboProp.Size = new System.Drawing.Size(68, 21);
            cboProp.TabIndex = 11;
            cboProp.TabStop = false;
            // 
            // Label3
            // 
            Label3.Location = new System.Drawing.Point(101, 74);
            Label3.Name = "Label3";
            Label3.Size = new System.Drawing.Size(69, 14);
            Label3.TabIndex = 12;
            Label3.Text = "Min QRB";
            Label3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // Label2
            // 
            Label2.Location = new System.Drawing.Point(8, 72);
            Label2.Name = "Label2";
            Label2.Size = new System.Drawing.Size(72, 14);
            Label2.TabIndex = 10;
            Label2.Text = "Prop Mode";
            Label2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // Panel4
            // 
            Panel4.Controls.Add(cmdExit);
            Panel4.Dock = System.Windows.Forms.DockStyle.Right;
            Panel4.Location = new System.Drawing.Point(558, 0);
            Panel4.Name = "Panel4";
            Panel4.Size = new System.Drawing.Size(103, 113);
            Panel4.TabIndex = 5;
            // 
            // lblDateTimes
            // 
            lblDateTimes.Location = new System.Drawing.Point(12, 37);
            lblDateTimes.Name = "lblDateTimes";
            lblDateTimes.Size = new System.Drawing.Size(230, 14);
            lblDateTimes.TabIndex = 4;
            lblDateTimes.Text = "Date / Time start - finish";
            lblDateTimes.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            logSetToolTip.SetToolTip(lblDateTimes, "Double click to populate dates from to with a sample date");
            lblDateTimes.DoubleClick += new System.EventHandler(lblDateTimes_DoubleClick);
            // 
            // txtDateTo
            // 
            txtDateTo.BackColor = System.Drawing.SystemColors.Info;
            txtDateTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtDateTo.Location = new System.Drawing.Point(129, 51);
            txtDateTo.MaxLength = 19;
            txtDateTo.Name = "txtDateTo";
            txtDateTo.Size = new System.Drawing.Size(113, 18);
            txtDateTo.TabIndex = 7;
            // 
            // txtDateFrom
            // 
            txtDateFrom.BackColor = System.Drawing.SystemColors.Info;
            txtDateFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtDateFrom.Location = new System.Drawing.Point(12, 51);
            txtDateFrom.MaxLength = 19;
            txtDateFrom.Name = "txtDateFrom";
            txtDateFrom.Size = new System.Drawing.Size(113, 18);
            txtDateFrom.TabIndex = 6;
            // 
            // cmdAdiExport
            // 
            cmdAdiExport.Location = new System.Drawing.Point(344, 83);
            cmdAdiExport.Name = "cmdAdiExport";
            cmdAdiExport.Size = new System.Drawing.Size(187, 28);
            cmdAdiExport.TabIndex = 18;
            cmdAdiExport.Text = "Export ADIF Log File";
            cmdAdiExport.UseVisualStyleBackColor = true;
            // 
            // Splitter1
            // 
            Splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            Splitter1.Location = new System.Drawing.Point(0, 283);
            Splitter1.Name = "Splitter1";
            Splitter1.Size = new System.Drawing.Size(661, 5);
            Splitter1.TabIndex = 5;
            Splitter1.TabStop = false;
            // 
            // Label6
            // 
            Label6.Location = new System.Drawing.Point(291, 11);
            Label6.Name = "Label6";
            Label6.Size = new System.Drawing.Size(43, 14);
            Label6.TabIndex = 14;
            Label6.Text = "ctest";
            Label6.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            logSetToolTip.SetToolTip(Label6, "0 = all records");
            // 
            // cmdADIFPath
            // 
            cmdADIFPath.Location = new System.Drawing.Point(5, 3);
            cmdADIFPath.Name = "cmdADIFPath";
            cmdADIFPath.Size = new System.Drawing.Size(251, 28);
            cmdADIFPath.TabIndex = 0;
            cmdADIFPath.Text = "Import ADIF Log File";
            cmdADIFPath.UseVisualStyleBackColor = true;
            // 
            // dlgOpenFile
            // 
            dlgOpenFile.Filter = "ADI Files|*.adi|ADI Files|*.adif|all Files|*.*";
            // 
            // chkLookupUsa
            // 
            chkLookupUsa.AutoSize = true;
            chkLookupUsa.Location = new System.Drawing.Point(244, 37);
            chkLookupUsa.Name = "chkLookupUsa";
            chkLookupUsa.Size = new System.Drawing.Size(199, 17);
            chkLookupUsa.TabIndex = 4;
            chkLookupUsa.Text = "Lookup US County if it doesn't exist?";
            logSetToolTip.SetToolTip(chkLookupUsa, "This is only available to MySQL database users who have asked me for the datatable.");
            chkLookupUsa.UseVisualStyleBackColor = true;
            // 
            // chkMyRig
            // 
            chkMyRig.AutoSize = true;
            chkMyRig.Location = new System.Drawing.Point(244, 58);
            chkMyRig.Name = "chkMyRig";
            chkMyRig.Size = new System.Drawing.Size(152, 17);
            chkMyRig.TabIndex = 5;
            chkMyRig.Text = "Use ADI RIG as MY_RIG?";
            logSetToolTip.SetToolTip(chkMyRig, "Some loggers export operator rig as field RIG instead of MY_RIG.\r\nRIG should be the worked stations equipment..\r\nIf ticked and MY_RIG field empty then the importer will use rig, BEWARE!");
            chkMyRig.UseVisualStyleBackColor = true;
            // 
            // cboCTSTIm
            // 
            cboCTSTIm.BackColor = System.Drawing.SystemColors.Info;
            cboCTSTIm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboCTSTIm.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cboCTSTIm.FormattingEnabled = true;
            cboCTSTIm.Location = new System.Drawing.Point(340, 7);
            cboCTSTIm.MaxLength = 20;
            cboCTSTIm.Name = "cboCTSTIm";
            cboCTSTIm.Size = new System.Drawing.Size(57, 21);
            cboCTSTIm.TabIndex = 15;
            cboCTSTIm.TabStop = false;
            logSetToolTip.SetToolTip(cboCTSTIm, "0 or 1 = NO contest");
            // 
            // txtImportTest
            // 
            txtImportTest.Dock = System.Windows.Forms.DockStyle.Fill;
            txtImportTest.Location = new System.Drawing.Point(0, 0);
            txtImportTest.Multiline = true;
            txtImportTest.Name = "txtImportTest";
            txtImportTest.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            txtImportTest.Size = new System.Drawing.Size(661, 180);
            txtImportTest.TabIndex = 2;
            // 
            // Panel1
            // 
            Panel1.Controls.Add(chkEqslOutBox);
            Panel1.Controls.Add(chkEqslInBox);
            Panel1.Controls.Add(cboCTSTIm);
            Panel1.Controls.Add(Label6);
            Panel1.Controls.Add(lblIE);
            Panel1.Controls.Add(chkMyRig);
            Panel1.Controls.Add(chkLookupUsa);
            Panel1.Controls.Add(chkLookupLoc);
            Panel1.Controls.Add(chkUpdate);
            Panel1.Controls.Add(chkRst);
            Panel1.Controls.Add(cmdADIFPath);
            Panel1.Dock = System.Windows.Forms.DockStyle.Top;
            Panel1.Location = new System.Drawing.Point(0, 0);
            Panel1.Name = "Panel1";
            Panel1.Size = new System.Drawing.Size(661, 103);
            Panel1.TabIndex = 3;
            // 
            // chkEqslOutBox
            // 
            chkEqslOutBox.AutoSize = true;
            chkEqslOutBox.Location = new System.Drawing.Point(334, 79);
            chkEqslOutBox.Name = "chkEqslOutBox";
            chkEqslOutBox.Size = new System.Drawing.Size(90, 17);
            chkEqslOutBox.TabIndex = 17;
            chkEqslOutBox.Text = "eQSL Outbox";
            chkEqslOutBox.UseVisualStyleBackColor = true;
            // 
            // chkEqslInBox
            // 
            chkEqslInBox.AutoSize = true;
            chkEqslInBox.Location = new System.Drawing.Point(244, 79);
            chkEqslInBox.Name = "chkEqslInBox";
            chkEqslInBox.Size = new System.Drawing.Size(82, 17);
            chkEqslInBox.TabIndex = 16;
            chkEqslInBox.Text = "eQSL Inbox";
            chkEqslInBox.UseVisualStyleBackColor = true;
            // 
            // lblIE
            // 
            lblIE.Location = new System.Drawing.Point(442, 7);
            lblIE.Name = "lblIE";
            lblIE.Size = new System.Drawing.Size(209, 89);
            lblIE.TabIndex = 6;
            lblIE.Text = "Import / Export information";
            // 
            // chkLookupLoc
            // 
            chkLookupLoc.AutoSize = true;
            chkLookupLoc.Checked = true;
            chkLookupLoc.CheckState = System.Windows.Forms.CheckState.Checked;
            chkLookupLoc.Location = new System.Drawing.Point(5, 79);
            chkLookupLoc.Name = "chkLookupLoc";
            chkLookupLoc.Size = new System.Drawing.Size(180, 17);
            chkLookupLoc.TabIndex = 3;
            chkLookupLoc.Text = "Lookup locator if it doesn't exist?";
            chkLookupLoc.UseVisualStyleBackColor = true;
            // 
            // chkUpdate
            // 
            chkUpdate.AutoSize = true;
            chkUpdate.Location = new System.Drawing.Point(5, 58);
            chkUpdate.Name = "chkUpdate";
            chkUpdate.Size = new System.Drawing.Size(163, 17);
            chkUpdate.TabIndex = 2;
            chkUpdate.Text = "If QSO exists then overwrite?";
            chkUpdate.UseVisualStyleBackColor = true;
            // 
            // chkRst
            // 
            chkRst.AutoSize = true;
            chkRst.Checked = true;
            chkRst.CheckState = System.Windows.Forms.CheckState.Checked;
            chkRst.Location = new System.Drawing.Point(5, 37);
            chkRst.Name = "chkRst";
            chkRst.Size = new System.Drawing.Size(220, 17);
            chkRst.TabIndex = 1;
            chkRst.Text = "Treat empty RST In / Out as NON QSO?";
            chkRst.UseVisualStyleBackColor = true;
            // 
            // Panel3
            // 
            Panel3.Controls.Add(txtImportTest);
            Panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            Panel3.Location = new System.Drawing.Point(0, 103);
            Panel3.Name = "Panel3";
            Panel3.Size = new System.Drawing.Size(661, 180);
            Panel3.TabIndex = 6;
            // 
            // dlgSaveFile
            // 
            dlgSaveFile.Filter = "ADI File|*.adi";
            // 
            // chk_qsl_mode
            // 
            chk_qsl_mode.AutoSize = true;
            chk_qsl_mode.Location = new System.Drawing.Point(435, 29);
            chk_qsl_mode.Name = "chk_qsl_mode";
            chk_qsl_mode.Size = new System.Drawing.Size(82, 17);
            chk_qsl_mode.TabIndex = 3;
            chk_qsl_mode.Text = "QSL mode?";
            chk_qsl_mode.UseVisualStyleBackColor = true;
            // 
            // frmLogADIF
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(661, 401);
            this.Controls.Add(Panel3);
            this.Controls.Add(Splitter1);
            this.Controls.Add(Panel2);
            this.Controls.Add(Panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(669, 431);
            this.Name = "frmLogADIF";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ADIF Import / Export";
            Panel2.ResumeLayout(false);
            Panel2.PerformLayout();
            Panel4.ResumeLayout(false);
            Panel1.ResumeLayout(false);
            Panel1.PerformLayout();
            Panel3.ResumeLayout(false);
            Panel3.PerformLayout();
            dlgOpenFile.FileOk += new System.ComponentModel.CancelEventHandler(dlgOpenFile_FileOk);
            cmdADIFPath.Click += new System.EventHandler(cmdADIFPath_Click);
            cmdAdiExport.Click += new System.EventHandler(cmdAdiExport_Click);
            dlgSaveFile.FileOk += new System.ComponentModel.CancelEventHandler(dlgSaveFile_FileOk);
            chkEqslInBox.CheckedChanged += new System.EventHandler(chkEqslInBox_CheckedChanged);
            chkEqslOutBox.CheckedChanged += new System.EventHandler(chkEqslOutBox_CheckedChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
