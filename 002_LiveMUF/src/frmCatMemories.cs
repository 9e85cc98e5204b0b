/*
 * Lets the user browse, search, add, edit, delete and bulk-import beacon memory records kept in
 * the spots database, and pass a chosen record on to other windows. Button clicks and list
 * selection run on the UI thread. Two publish_data events fill the edit fields from other parts of
 * the program; they are subscribed on Load and removed on FormClosing. Selecting a row copies its
 * columns into the edit fields, and the hidden lblID keeps that row's key so Update can replace
 * it. Add_Cat writes by deleting the key and then inserting it. Bulk import runs on a background
 * thread and reaches controls only through Invoke.
 */
namespace Live_MUF {
    using System;

    public class frmCatMemories : System.Windows.Forms.Form {

        /// <summary>
        /// The events are wired before InitializeComponent. None of them fire until the form is
        /// shown, so the controls exist by then.
        /// </summary>
        public frmCatMemories() {
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(frmCatMemories_FormClosing);
            Load += new System.EventHandler(frmCatMemories_Load);
            Activated += new System.EventHandler(frmCatMemories_Activated);
            InitializeComponent();
        }

        //Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Results grid. FillListView rebuilds its columns on every fill, and
        /// lstMemories_SelectedIndexChanged reads columns 0 to 5 by position, so the query's column
        /// order matters.
        /// </summary>
        private ListView_Sort lstMemories;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Button cmdReimport = new System.Windows.Forms.Button();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCatMemories));
            System.Windows.Forms.Button cmdMemToDxc = new System.Windows.Forms.Button();
            System.Windows.Forms.Button cmdUpdate = new System.Windows.Forms.Button();
            System.Windows.Forms.Button cmdSearch = new System.Windows.Forms.Button();
            System.Windows.Forms.Label Label1 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lCallsign = new System.Windows.Forms.Label();
            System.Windows.Forms.Label Label3 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label Label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Button cmdExit = new System.Windows.Forms.Button();
            System.Windows.Forms.Panel Panel2 = new System.Windows.Forms.Panel();
            System.Windows.Forms.Button cmdMemToLoggerDxc = new System.Windows.Forms.Button();
            this.lblID = new System.Windows.Forms.Label();
            this.chkImportFromWeb = new System.Windows.Forms.CheckBox();
            this.cboBand = new System.Windows.Forms.ComboBox();
            this.txtCallsign = new System.Windows.Forms.TextBox();
            System.Windows.Forms.Button cmdClear = new System.Windows.Forms.Button();
            System.Windows.Forms.Button cmdDelete = new System.Windows.Forms.Button();
            this.cboMode = new System.Windows.Forms.ComboBox();
            this.cmdVfoA = new System.Windows.Forms.Button();
            this.cmdVfoA.Click += new System.EventHandler(this.cmdVfoA_Click);
            this.cmdAdd = new System.Windows.Forms.Button();
            this.txtFreq = new System.Windows.Forms.TextBox();
            this.chkFreq = new System.Windows.Forms.CheckBox();
            System.Windows.Forms.Panel Panel1 = new System.Windows.Forms.Panel();
            this.txtInfo = new System.Windows.Forms.TextBox();
            this.ToolTipMems = new System.Windows.Forms.ToolTip(this.components);
            this.lstMemories = new ListView_Sort();
            this.lstMemories.SelectedIndexChanged += new System.EventHandler(this.lstMemories_SelectedIndexChanged);
            Panel2.SuspendLayout();
            Panel1.SuspendLayout();
            this.SuspendLayout();
            //
            //cmdReimport
            //
            cmdReimport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            cmdReimport.Location = new System.Drawing.Point(134, 61);
            cmdReimport.Name = "cmdReimport";
            cmdReimport.Size = new System.Drawing.Size(63, 23);
            cmdReimport.TabIndex = 1;
            cmdReimport.Text = "Import";
            this.ToolTipMems.SetToolTip(cmdReimport, resources.GetString("cmdReimport.ToolTip"));
            cmdReimport.UseVisualStyleBackColor = true;
            cmdReimport.Click += new System.EventHandler(this.cmdReimport_Click);
            //
            //cmdMemToDxc
            //
            cmdMemToDxc.Location = new System.Drawing.Point(202, 61);
            cmdMemToDxc.Name = "cmdMemToDxc";
            cmdMemToDxc.Size = new System.Drawing.Size(67, 23);
            cmdMemToDxc.TabIndex = 3;
            cmdMemToDxc.Text = ">> DXC";
            this.ToolTipMems.SetToolTip(cmdMemToDxc, resources.GetString("cmdMemToDxc.ToolTip"));
            cmdMemToDxc.UseVisualStyleBackColor = true;
            cmdMemToDxc.Click += new System.EventHandler(this.cmdMemToDxc_Click);
            //
            //cmdUpdate
            //
            cmdUpdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            cmdUpdate.ForeColor = System.Drawing.Color.Red;
            cmdUpdate.Location = new System.Drawing.Point(69, 87);
            cmdUpdate.Name = "cmdUpdate";
            cmdUpdate.Size = new System.Drawing.Size(62, 23);
            cmdUpdate.TabIndex = 0;
            cmdUpdate.Text = "Update";
            cmdUpdate.UseVisualStyleBackColor = true;
            cmdUpdate.Click += new System.EventHandler(this.cmdUpdate_Click);
            //
            //cmdSearch
            //
            cmdSearch.Location = new System.Drawing.Point(2, 61);
            cmdSearch.Name = "cmdSearch";
            cmdSearch.Size = new System.Drawing.Size(62, 23);
            cmdSearch.TabIndex = 20;
            cmdSearch.Text = "Search";
            this.ToolTipMems.SetToolTip(cmdSearch, "Search based on Callsign, band and mode");
            cmdSearch.UseVisualStyleBackColor = true;
            cmdSearch.Click += new System.EventHandler(this.cmdSearch_Click);
            //
            //Label1
            //
            Label1.AutoSize = true;
            Label1.Location = new System.Drawing.Point(75, 5);
            Label1.Name = "Label1";
            Label1.Size = new System.Drawing.Size(32, 13);
            Label1.TabIndex = 12;
            Label1.Text = "Band";
            //
            //lCallsign
            //
            lCallsign.AutoSize = true;
            lCallsign.Location = new System.Drawing.Point(5, 5);
            lCallsign.Name = "lCallsign";
            lCallsign.Size = new System.Drawing.Size(43, 13);
            lCallsign.TabIndex = 10;
            lCallsign.Text = "Callsign";
            //
            //Label3
            //
            Label3.AutoSize = true;
            Label3.Location = new System.Drawing.Point(205, 5);
            Label3.Name = "Label3";
            Label3.Size = new System.Drawing.Size(57, 13);
            Label3.TabIndex = 16;
            Label3.Text = "Frequency";
            //
            //Label2
            //
            Label2.AutoSize = true;
            Label2.Location = new System.Drawing.Point(136, 5);
            Label2.Name = "Label2";
            Label2.Size = new System.Drawing.Size(34, 13);
            Label2.TabIndex = 14;
            Label2.Text = "Mode";
            //
            //cmdExit
            //
            cmdExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            cmdExit.Location = new System.Drawing.Point(276, 86);
            cmdExit.Name = "cmdExit";
            cmdExit.Size = new System.Drawing.Size(67, 23);
            cmdExit.TabIndex = 8;
            cmdExit.Text = "E&xit";
            cmdExit.UseVisualStyleBackColor = true;
            cmdExit.Click += new System.EventHandler(this.cmdExit_Click);
            //
            //Panel2
            //
            Panel2.Controls.Add(cmdMemToLoggerDxc);
            Panel2.Controls.Add(this.lblID);
            Panel2.Controls.Add(this.chkImportFromWeb);
            Panel2.Controls.Add(cmdReimport);
            Panel2.Controls.Add(cmdMemToDxc);
            Panel2.Controls.Add(this.cboBand);
            Panel2.Controls.Add(this.txtCallsign);
            Panel2.Controls.Add(cmdUpdate);
            Panel2.Controls.Add(cmdClear);
            Panel2.Controls.Add(cmdSearch);
            Panel2.Controls.Add(this.cboMode);
            Panel2.Controls.Add(cmdExit);
            Panel2.Controls.Add(this.cmdVfoA);
            Panel2.Controls.Add(cmdDelete);
            Panel2.Controls.Add(this.cmdAdd);
            Panel2.Controls.Add(this.txtFreq);
            Panel2.Controls.Add(Label1);
            Panel2.Controls.Add(this.chkFreq);
            Panel2.Controls.Add(lCallsign);
            Panel2.Controls.Add(Label3);
            Panel2.Controls.Add(Label2);
            Panel2.Dock = System.Windows.Forms.DockStyle.Left;
            Panel2.Location = new System.Drawing.Point(0, 0);
            Panel2.Name = "Panel2";
            Panel2.Size = new System.Drawing.Size(348, 114);
            Panel2.TabIndex = 22;
            //
            //cmdMemToLoggerDxc
            //
            cmdMemToLoggerDxc.Location = new System.Drawing.Point(202, 86);
            cmdMemToLoggerDxc.Name = "cmdMemToLoggerDxc";
            cmdMemToLoggerDxc.Size = new System.Drawing.Size(67, 23);
            cmdMemToLoggerDxc.TabIndex = 4;
            cmdMemToLoggerDxc.Text = "DXC Log";
            this.ToolTipMems.SetToolTip(cmdMemToLoggerDxc, resources.GetString("cmdMemToLoggerDxc.ToolTip"));
            cmdMemToLoggerDxc.UseVisualStyleBackColor = true;
            cmdMemToLoggerDxc.Click += new System.EventHandler(this.cmdMemToLoggerDxc_Click);
            //
            //lblID
            //
            this.lblID.BackColor = System.Drawing.SystemColors.Info;
            this.lblID.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.lblID.ForeColor = System.Drawing.Color.Red;
            this.lblID.Location = new System.Drawing.Point(248, 3);
            this.lblID.Name = "lblID";
            this.lblID.Size = new System.Drawing.Size(58, 20);
            this.lblID.TabIndex = 18;
            this.lblID.Visible = false;
            //
            //chkImportFromWeb
            //
            this.chkImportFromWeb.AutoSize = true;
            this.chkImportFromWeb.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkImportFromWeb.Checked = true;
            this.chkImportFromWeb.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkImportFromWeb.Location = new System.Drawing.Point(158, 43);
            this.chkImportFromWeb.Name = "chkImportFromWeb";
            this.chkImportFromWeb.Size = new System.Drawing.Size(107, 17);
            this.chkImportFromWeb.TabIndex = 43;
            this.chkImportFromWeb.Text = "Import from web?";
            this.ToolTipMems.SetToolTip(this.chkImportFromWeb, "Tick this so when you import you pull the latest file from my website");
            this.chkImportFromWeb.UseVisualStyleBackColor = true;
            //
            //cboBand
            //
            this.cboBand.FormattingEnabled = true;
            this.cboBand.Location = new System.Drawing.Point(75, 21);
            this.cboBand.MaxLength = 10;
            this.cboBand.Name = "cboBand";
            this.cboBand.Size = new System.Drawing.Size(58, 21);
            this.cboBand.TabIndex = 13;
            //
            //txtCallsign
            //
            this.txtCallsign.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCallsign.Location = new System.Drawing.Point(2, 21);
            this.txtCallsign.MaxLength = 15;
            this.txtCallsign.Name = "txtCallsign";
            this.txtCallsign.Size = new System.Drawing.Size(67, 20);
            this.txtCallsign.TabIndex = 11;
            //
            //cmdClear
            //
            cmdClear.Location = new System.Drawing.Point(2, 87);
            cmdClear.Name = "cmdClear";
            cmdClear.Size = new System.Drawing.Size(62, 23);
            cmdClear.TabIndex = 21;
            cmdClear.Text = "Clear";
            cmdClear.UseVisualStyleBackColor = true;
            cmdClear.Click += new System.EventHandler(this.cmdClear_Click);
            //
            //cmdDelete
            //
            cmdDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            cmdDelete.ForeColor = System.Drawing.Color.Red;
            cmdDelete.Location = new System.Drawing.Point(135, 87);
            cmdDelete.Name = "cmdDelete";
            cmdDelete.Size = new System.Drawing.Size(62, 23);
            cmdDelete.TabIndex = 2;
            cmdDelete.Text = "Delete";
            cmdDelete.UseVisualStyleBackColor = true;
            cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
            //
            //cboMode
            //
            this.cboMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMode.FormattingEnabled = true;
            this.cboMode.Items.AddRange(new object[] { "", "USB", "LSB", "CW", "CW-R", "AM", "FM", "CW(N)", "CW(N)-R", "AM(N)", "FM(N)" });
            this.cboMode.Location = new System.Drawing.Point(139, 21);
            this.cboMode.MaxLength = 10;
            this.cboMode.Name = "cboMode";
            this.cboMode.Size = new System.Drawing.Size(58, 21);
            this.cboMode.TabIndex = 15;
            //
            //cmdVfoA
            //
            this.cmdVfoA.Location = new System.Drawing.Point(276, 9);
            this.cmdVfoA.Name = "cmdVfoA";
            this.cmdVfoA.Size = new System.Drawing.Size(67, 23);
            this.cmdVfoA.TabIndex = 5;
            this.cmdVfoA.Text = ">> VFO";
            this.ToolTipMems.SetToolTip(this.cmdVfoA, "Send selected memory to rig (based on log 01 being CAT activated)");
            this.cmdVfoA.UseVisualStyleBackColor = true;
            this.cmdVfoA.Visible = false;
            //
            //cmdAdd
            //
            this.cmdAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.cmdAdd.ForeColor = System.Drawing.Color.Red;
            this.cmdAdd.Location = new System.Drawing.Point(69, 61);
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.Size = new System.Drawing.Size(62, 23);
            this.cmdAdd.TabIndex = 22;
            this.cmdAdd.Text = "Add";
            this.cmdAdd.UseVisualStyleBackColor = true;
            //
            //txtFreq
            //
            this.txtFreq.Location = new System.Drawing.Point(202, 21);
            this.txtFreq.MaxLength = 15;
            this.txtFreq.Name = "txtFreq";
            this.txtFreq.Size = new System.Drawing.Size(67, 20);
            this.txtFreq.TabIndex = 17;
            //
            //chkFreq
            //
            this.chkFreq.AutoSize = true;
            this.chkFreq.Location = new System.Drawing.Point(2, 43);
            this.chkFreq.Name = "chkFreq";
            this.chkFreq.Size = new System.Drawing.Size(91, 17);
            this.chkFreq.TabIndex = 19;
            this.chkFreq.Text = "order by freq?";
            this.chkFreq.UseVisualStyleBackColor = true;
            //
            //Panel1
            //
            Panel1.Controls.Add(this.txtInfo);
            Panel1.Controls.Add(Panel2);
            Panel1.Dock = System.Windows.Forms.DockStyle.Top;
            Panel1.Location = new System.Drawing.Point(0, 0);
            Panel1.Name = "Panel1";
            Panel1.Size = new System.Drawing.Size(553, 114);
            Panel1.TabIndex = 16;
            //
            //txtInfo
            //
            this.txtInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInfo.Location = new System.Drawing.Point(348, 0);
            this.txtInfo.MaxLength = 7000;
            this.txtInfo.Multiline = true;
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.Size = new System.Drawing.Size(205, 114);
            this.txtInfo.TabIndex = 0;
            this.ToolTipMems.SetToolTip(this.txtInfo, "Info");
            //
            //lstMemories
            //
            this.lstMemories.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstMemories.FullRowSelect = true;
            this.lstMemories.Location = new System.Drawing.Point(0, 114);
            this.lstMemories.MultiSelect = false;
            this.lstMemories.Name = "lstMemories";
            this.lstMemories.Size = new System.Drawing.Size(553, 233);
            this.lstMemories.TabIndex = 18;
            this.lstMemories.UseCompatibleStateImageBehavior = false;
            this.lstMemories.View = System.Windows.Forms.View.Details;

            //
            //frmCatMemories
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(553, 347);
            this.Controls.Add(this.lstMemories);
            this.Controls.Add(Panel1);
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.MinimumSize = new System.Drawing.Size(526, 218);
            this.Name = "frmCatMemories";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Beacons";
            Panel2.ResumeLayout(false);
            Panel2.PerformLayout();
            Panel1.ResumeLayout(false);
            Panel1.PerformLayout();
            this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Read at the start of IMPORT_MEMS to decide whether mems.txt is overwritten with
        /// downloaded data before parsing.
        /// </summary>
        private System.Windows.Forms.CheckBox chkImportFromWeb;
        /// <summary>
        /// Editable dropdown refilled by BAND_DROPDOWN. An empty value becomes the "%" wildcard in
        /// searches.
        /// </summary>
        private System.Windows.Forms.ComboBox cboBand;
        private System.Windows.Forms.TextBox txtCallsign;
        /// <summary>
        /// DropDownList whose first item is empty. An empty mode becomes the "%" wildcard in
        /// searches.
        /// </summary>
        private System.Windows.Forms.ComboBox cboMode;
        /// <summary>
        /// Hidden by default. Load shows it only when the logger is on and galterio_log[1].catFT847
        /// is set.
        /// </summary>
        private System.Windows.Forms.Button cmdVfoA;
        private System.Windows.Forms.TextBox txtFreq;
        /// <summary>
        /// When ticked, cmdSearch_Click matches the callsign text against Mem_Freq instead of
        /// Mem_Callsign.
        /// </summary>
        private System.Windows.Forms.CheckBox chkFreq;
        /// <summary>
        /// Line breaks are stored as "&lt;BR&gt;" by Add and Update, and FillListView turns them
        /// back into CRLF.
        /// </summary>
        private System.Windows.Forms.TextBox txtInfo;
        /// <summary>
        /// Holds the selected record's key. Empty means the fields describe a new record, and
        /// cmdUpdate_Click uses this to choose between update and add.
        /// </summary>
        private System.Windows.Forms.Label lblID;
        private System.Windows.Forms.ToolTip ToolTipMems;
        #region "Extra Declartions"
        /// <summary>
        /// Helper instances shared by every method of the form, including the background import.
        /// </summary>
        FORM_THINGS clsFORM_THINGS = new FORM_THINGS();
        ADO_SQL_STRING clsADO_SQL_STRING = new ADO_SQL_STRING();
        FORM_LOADERS clsFORM_LOADERS = new FORM_LOADERS();
        #endregion

        #region "Form events and handlers"
        private System.Windows.Forms.Button cmdAdd;

        /// <summary>
        /// Brings this form's tab forward, keyed by the window handle string that Load registered.
        /// Errors are ignored.
        /// </summary>
        private void frmCatMemories_Activated(object sender, System.EventArgs e) {
            try {
                clsFORM_THINGS.FOCUS_TABBED_FORM(Handle.ToString());
            } catch {
            }
        }

        /// <summary>
        /// Each subscription here must be matched in FormClosing, or publish_data would keep
        /// calling into a closed form.
        /// </summary>
        private void my_form_handlers() {
            publish_data.DXC_TO_MEM += data_pull_DXC_TO_MEM;
            publish_data.VFO_TO_MEM += data_pull_VFO_TO_MEM;
        }

        private void frmCatMemories_Load(object sender, System.EventArgs e) {
            try {
                my_form_handlers();
                // The same handle string is later used by Activated to focus the tab and by
                // FormClosing to remove it.
                clsFORM_THINGS.Form_position_On_Open(this, "", false);
                clsFORM_THINGS.ADD_TABBED_FORM(Handle.ToString(), Text);
                BAND_DROPDOWN();
                //stop cat button being available if log01 is not CAT.
                if (publish_data.LOGGER_ON) {
                    // Index 1 is the log the ">> VFO" button targets with the "01" argument in
                    // cmdVfoA_Click.
                    cmdVfoA.Visible = cls_mirenex.galterio_log[1].catFT847;
                } else {
                    cmdVfoA.Visible = false;
                }
            } catch {
            }
        }

        /// <summary>
        /// Lets IMPORT_MEMS run BAND_DROPDOWN on the UI thread through Invoke.
        /// </summary>
        private delegate void enableupdate_BAND_DROPDOWN();
        /// <summary>
        /// Clears cboBand and adds the first column of each row the "52" query returns. If the
        /// query throws, the list stays cleared and the error is reported.
        /// </summary>
        private void BAND_DROPDOWN() {
            try {
                System.Data.DataTableReader myData = null;
                cboBand.Items.Clear();
                myData = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL("52" + ADO_BASE.GetCon.strDatabaseType, "", "", "", "", "", "", "", "", "", ""), ADO_BASE.DataBaseType.spots);
                if (myData.HasRows) {
                    while (myData.Read()) {
                        cboBand.Items.Add(myData[0].ToString());
                    }
                }
                myData.Close();
                myData = null;
            } catch (Exception ex) {
                ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
                clsERROR_THINGS.ERR_HND_MSG(ex.ToString(), "BAND_DROPDOWN(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Saves the position, unregisters the tab and removes both event handlers added in
        /// my_form_handlers.
        /// </summary>
        private void frmCatMemories_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
            try {
                clsFORM_THINGS.Form_position_On_Close(this, "", false);
                clsFORM_THINGS.REMOVE_TABBED_FORM(Handle.ToString());
                publish_data.DXC_TO_MEM -= data_pull_DXC_TO_MEM;
                publish_data.VFO_TO_MEM -= data_pull_VFO_TO_MEM;
            } catch {
            }
        }

        /// <summary>
        /// Lists records using the "42" query with the arguments shown and "%" as the mem_callsign
        /// pattern, then fills the grid.
        /// </summary>
        private void LOAD_LIST() {
            try {
                System.Data.DataTableReader myData = null;
                myData = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL("42" + ADO_BASE.GetCon.strDatabaseType, "DXC", "poo", "mem_callsign", "%", "", "", "", "", "", ""), ADO_BASE.DataBaseType.spots);
                FillListView(lstMemories, ref myData);
                myData.Close();
                myData = null;
            } catch (Exception ex) {
                ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
                clsERROR_THINGS.ERR_HND_MSG(ex.ToString(), "LOAD_LIST(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Clears all items and columns, adds one 85-pixel column per reader field named after the
        /// field, then reads every row into a preallocated array and adds them all at once. Field 0
        /// becomes the item text, and the other fields become subitems in order.
        /// </summary>
        private void FillListView(ListView_Sort MyListView, ref System.Data.DataTableReader myData) {
            try {
                this.Cursor = System.Windows.Forms.Cursors.AppStarting;

                //column header object

                System.Windows.Forms.ColumnHeader ColHead = null;
                //array to hold ListViewItems (speed enhancement)
                System.Windows.Forms.ListViewItem[] MyLi = null;

                //counters
                int C = 0;
                int I = 0;
                int T = 0;
                //maximum number of rows loaded
                int MyCount = 100000;
                // Clear also removes the columns, so a query with a different field list rebuilds
                // the header correctly.
                MyListView.Clear();
                //add columns to listview

                for (C = 0; C <= myData.FieldCount - 1; C++) {

                    ColHead = new System.Windows.Forms.ColumnHeader();

                    ColHead.Text = myData.GetName(C);
                    ColHead.Width = 85;

                    MyListView.Columns.Add(ColHead);
                }

                // Refreshes the band list on each fill so it matches the bands currently stored.
                BAND_DROPDOWN();
                //array sized to the maximum row count
                MyLi = new System.Windows.Forms.ListViewItem[MyCount];

                // T is the last field index, so a reader with three fields gives T = 2 and the
                // loop runs C = 0..2.
                T = myData.FieldCount - 1;

                while (myData.Read()) {
                    MyLi[I] = new System.Windows.Forms.ListViewItem();
                    //add subitems for all columns
                    for (C = 0; C <= T; C++) {
                        //first column is the text for the ListViewItem
                        if (C == 0)
                            MyLi[I].Text = myData[0].ToString();
                        else if (myData[C] == (object)System.DBNull.Value) {
                            // DBNull becomes an empty subitem, so every row has the same number of
                            // subitems and positional reads still line up.
                            MyLi[I].SubItems.Add("");
                        }
                        else {
                            // Normalises line breaks in three steps. CRLF and lone CR become LF,
                            // every LF then becomes CRLF, and "<BR>" becomes CRLF. For example
                            // "a\rb\r\nc<BR>d" ends as "a\r\nb\r\nc\r\nd". Replacing LF first
                            // would turn an existing CRLF into CR CR LF.
                            MyLi[I].SubItems.Add(myData[C].ToString().Replace(STRING_THINGS.GetVb_CrLf, STRING_THINGS.GetVb_Lf).Replace(STRING_THINGS.GetVb_Cr, STRING_THINGS.GetVb_Lf).Replace(STRING_THINGS.GetVb_Lf, STRING_THINGS.GetVb_CrLf).Replace("<BR>", STRING_THINGS.GetVb_CrLf));
                        }
                    }
                    I += 1;
                }
                //trim the array
                Array.Resize(ref MyLi, I);
                //add items to listview in one go (speed enhancement)
                MyListView.Items.AddRange(MyLi);

                this.Cursor = System.Windows.Forms.Cursors.Default;
            } catch (Exception ex) {
                this.Cursor = System.Windows.Forms.Cursors.Default;

                ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
                clsERROR_THINGS.ERR_HND_MSG(ex.ToString(), "FillListView(" + ex.ToString() + ")");
            }

        }

        /// <summary>
        /// Repeats the Load checks because the logger state can change after the button was shown.
        /// A comma in the frequency becomes a dot before STR_TO_NUM.
        /// </summary>
        private void cmdVfoA_Click(object sender, System.EventArgs e) {
            try {
                if (publish_data.LOGGER_ON) {
                    if (cls_mirenex.galterio_log[1].catFT847) {
                        publish_data.Raise_EYE_CAT_TO_RIG(NUMBER_THINGS.STR_TO_NUM(txtFreq.Text.Replace(",", ".")), "01");
                    }
                }
            } catch (Exception ex) {
                ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
                clsERROR_THINGS.ERR_HND_MSG(ex.ToString(), "cmdVfoAll_Click(" + ex.ToString() + ")");
            }
        }


        /// <summary>
        /// Runs on whatever thread raises DXC_TO_MEM, so each control update goes through Invoke.
        /// Clearing lblID makes the next Update or Add insert a new record instead of replacing the
        /// selected one.
        /// </summary>
        private void data_pull_DXC_TO_MEM(string sCall, string sFreq, string sLoc) {
            try {
                Invoke(new FORM_THINGS.enableupdate_Label_text(clsFORM_THINGS.update_Label_text), new object[] { lblID, "" });
                Invoke(new FORM_THINGS.enableupdate_textbox(clsFORM_THINGS.update_textbox), new object[] { txtCallsign, sCall });
                // Info becomes the locator, a line break, "updated: " plus the first 10 characters
                // of the UTC date as built by CREATE_SQL_FRIENDLY_DATE with "-" separators, and
                // the user's callsign.
                Invoke(new FORM_THINGS.enableupdate_textbox(clsFORM_THINGS.update_textbox), new object[] { txtInfo, sLoc + STRING_THINGS.GetVb_CrLf + "updated: " + clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE((System.DateTime.UtcNow), "-", " ", ":", true).Substring(0, 10) + " by " + USER_THINGS.GetUserDetail.strCallsign });
                // The incoming value is divided by 1000, so "14100" shows as 14.1.
                // cmdMemToDxc_Click multiplies by 1000 on the way back.
                Invoke(new FORM_THINGS.enableupdate_textbox(clsFORM_THINGS.update_textbox), new object[] { txtFreq, (NUMBER_THINGS.STR_TO_NUM(sFreq) / 1000d).ToString() });
                Filters_And_Prop clsPROP = new Filters_And_Prop();
                Invoke(new FORM_THINGS.enableupdate_Combo_text(clsFORM_THINGS.update_Combo_text), new object[] { cboBand, clsPROP.GET_FREQUENCY_BAND((NUMBER_THINGS.STR_TO_NUM(sFreq) / 1000d)) });
                // The mode is always set to CW for records coming from this event.
                Invoke(new FORM_THINGS.enableupdate_Combo_text(clsFORM_THINGS.update_Combo_text), new object[] { cboMode, "CW" });
                // Focus moves to Add so Enter saves the filled-in record.
                Invoke(new FORM_THINGS.enableupdate_Cmd_Focus(clsFORM_THINGS.update_Cmd_Focus), new object[] { cmdAdd });
            } catch (Exception ex) {
                ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
                clsERROR_THINGS.ERR_HND("frmCatMemories.data_pull_DXC_TO_MEM(" + ex.ToString() + ")");
            }
        }

        // A VFO from the FT847 CAT form: the frequency (MHz) and the radio's mode name.
        private void data_pull_VFO_TO_MEM(string sFreq, string sMode) {
            try {
                // Clears lblID for the same reason as the DXC path, so saving creates a new
                // record.
                Invoke(new FORM_THINGS.enableupdate_Label_text(clsFORM_THINGS.update_Label_text), new object[] { lblID, "" });
                // Unlike the DXC path, the frequency is not divided, so band lookup uses the value
                // as given.
                Invoke(new FORM_THINGS.enableupdate_textbox(clsFORM_THINGS.update_textbox), new object[] { txtFreq, NUMBER_THINGS.STR_TO_NUM(sFreq).ToString() });
                Filters_And_Prop clsPROP = new Filters_And_Prop();
                Invoke(new FORM_THINGS.enableupdate_Combo_text(clsFORM_THINGS.update_Combo_text), new object[] { cboBand, clsPROP.GET_FREQUENCY_BAND(NUMBER_THINGS.STR_TO_NUM(sFreq)) });
                Invoke(new FORM_THINGS.enableupdate_Combo_text(clsFORM_THINGS.update_Combo_text), new object[] { cboMode, sMode.Trim() });
                Invoke(new FORM_THINGS.enableupdate_Cmd_Focus(clsFORM_THINGS.update_Cmd_Focus), new object[] { cmdAdd });
            } catch (Exception ex) {
                ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
                clsERROR_THINGS.ERR_HND("frmCatMemories.data_pull_VFO_TO_MEM(" + ex.ToString() + ")");
            }
        }
        #endregion


        #region "Form control events"

        #region "My functions"
        /// <summary>
        /// Runs on the background thread started by cmdReimport_Click. It executes the "55"
        /// statement, optionally overwrites mems.txt from the web, then reads the file and adds
        /// each valid line through Add_Cat. The finally block always restores the band list, cursor
        /// and title.
        /// </summary>
        private void IMPORT_MEMS() {
            ERROR_THINGS lerr = new ERROR_THINGS();
            string sfilenm = FILE_THINGS.clsFILE_PATHS.strBaseMufPathMapping + "mems.txt";
            try {
                bool bupdatefromweb = this.chkImportFromWeb.Checked;
                Invoke(new FORM_THINGS.enableupdate_formtext(clsFORM_THINGS.update_formtext), new object[] { this, "Importing data....." });

                FILE_THINGS filethings = new FILE_THINGS();

                ADO_BASE.EXECUTE_NO_RETURN_SQL(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL("55" + ADO_BASE.GetCon.strDatabaseType, "", "", "", "", "", "", "", "", "", ""), ADO_BASE.DataBaseType.spots, false, true);
                if (bupdatefromweb) {
                    WebUpdates webupdates = new WebUpdates();
                    filethings.WRITE_TEXT_FILE(sfilenm, webupdates.PASS_WEB_DATA_TO_PRIRARIX(FILE_THINGS.clsFILE_PATHS.strWebMiniHtml + "mems.html"), false);
                }
                if (System.IO.File.Exists(sfilenm)) {
                    string[] sPARSE = null;
                    string[] sParseRetVal = null;
                    char sEDIT_DELIM_CHAR = Convert.ToChar("|");
                    STRING_THINGS stringthings = new STRING_THINGS();
                    string sMem_Info = "";
                    string sMem_Band = "";
                    string sMem_Mode = "";
                    string sMem_Freq = "";
                    string sMem_Loc = "";
                    string scall = "";
                    string sLastUpdaterDate = "";
                    sParseRetVal = filethings.READ_TEXT_FILE(sfilenm).Split(Convert.ToChar(10));

                    Invoke(new FORM_THINGS.enableupdate_msgbox(clsFORM_THINGS.update_msgbox),
                                               new object[] {
                                   "Import running (takes ~ 15 minutes to complete)",
                                   "Import",
                                   System.Windows.Forms.MessageBoxButtons.OK });

                    // The loop stops before the upper bound, so the last element is skipped. For
                    // example "a\nb\n" splits into three elements with upper bound 2, and only
                    // indices 0 and 1 are processed.
                    for (int psv = 0; psv < sParseRetVal.GetUpperBound(0); psv++) {
                        sPARSE = sParseRetVal[psv].Split(sEDIT_DELIM_CHAR);

                        // Each line has its own try, so a line with fewer than seven
                        // pipe-separated fields throws into the inner catch and the import moves
                        // on to the next line.
                        try {
                            sMem_Info = "";
                            sMem_Band = "";
                            sMem_Mode = "";
                            sMem_Freq = "";
                            sMem_Loc = "";
                            scall = "";
                            sLastUpdaterDate = "";

                            sMem_Info = sPARSE[0];
                            sMem_Band = sPARSE[1];
                            sMem_Mode = sPARSE[2];
                            sMem_Freq = sPARSE[3];
                            sMem_Loc = sPARSE[4];
                            scall = sPARSE[5];
                            sLastUpdaterDate = stringthings.REMOVE_CARRIAGE_RETURN(sPARSE[6]);

                            // The non-short-circuit & evaluates all three tests. A line is added
                            // only when the frequency is numeric and both band and mode are
                            // non-blank.
                            if (NUMBER_THINGS.IS_NUMBER(sMem_Freq) &
                                sMem_Band.Trim().Length > 0 &
                                sMem_Mode.Trim().Length > 0) {
                                // The file frequency is divided by 100000, so "1410000" becomes
                                // 14.1. Arguments map by position: the locator becomes Mem_Info,
                                // field 0 becomes mem_call, the date becomes Cust_ID and field 5
                                // becomes lID, the key that is deleted and reinserted.
                                Add_Cat(sMem_Band.Trim(),
                                        sMem_Mode.Trim(),
                                        (clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, NUMBER_THINGS.STR_TO_NUM(sMem_Freq.Trim()) / 100000d)),
                                        sMem_Loc.Trim(),
                                        sMem_Info,
                                        sLastUpdaterDate,
                                        true,
                                        scall);
                            } else {
                                lerr.ERR_HND("frmCatMemories.IMPORT_MEMS_MISSED_DATA(" + sPARSE[0] + "," + sPARSE[1] + "," + sPARSE[2] + "," + sPARSE[3] + "," + sPARSE[4] + "," + sPARSE[5] + "," + sPARSE[6] + ",)");
                            }
                            // When publish_data.blnRaise is false, psv is pushed past the bound so
                            // the loop ends after the current line.
                            if (!publish_data.blnRaise) psv = sParseRetVal.GetUpperBound(0) + 10;
                            Invoke(new FORM_THINGS.enableupdate_cursor(clsFORM_THINGS.update_Cursor), new object[] { this, System.Windows.Forms.Cursors.AppStarting });
                        } catch (Exception ex) {
                            lerr.ERR_HND("frmCatMemories.IMPORT_MEMS_DATA_CRUNCH(" + ex.ToString() + ")");
                        }
                    }
                }
                // The return still runs the finally block.
                return;
            } catch (Exception ex) {
                lerr.ERR_HND("frmCatMemories.IMPORT_MEMS(" + ex.ToString() + ")");
            } finally {
                try {
                    Invoke(new frmCatMemories.enableupdate_BAND_DROPDOWN(BAND_DROPDOWN));
                    Invoke(new FORM_THINGS.enableupdate_cursor(clsFORM_THINGS.update_Cursor), new object[] { this, System.Windows.Forms.Cursors.Default });
                    Invoke(new FORM_THINGS.enableupdate_formtext(clsFORM_THINGS.update_formtext), new object[] { this, "Beacons" });
                } catch (Exception ex1) {
                    lerr.ERR_HND("frmCatMemories.IMPORT_MEMS_TIDY_UP(" + ex1.ToString() + ")");
                }
            }
        }

        /// <summary>
        /// Doubles single quotes so values can sit inside quoted SQL literals; "O'NEIL" becomes
        /// "O''NEIL". Null is returned unchanged.
        /// </summary>
        private static string SQL_QUOTE_FIX(string sValue) {
            return sValue == null ? null : sValue.Replace("'", "''");
        }
        #endregion

        private void cmdExit_Click(object sender, System.EventArgs e) {
            try {
                Close();
            } catch {
            }
        }

        /// <summary>
        /// A blank band or mode becomes "%". The callsign is wrapped in "%" after quote doubling,
        /// so "G4" searches for "%G4%" and a blank callsign gives "%%", which matches every value.
        /// Resetting the title removes bearing text left by an earlier selection.
        /// </summary>
        private void cmdSearch_Click(object sender, System.EventArgs e) {
            try {
                this.Text = "Beacons";
                string sBand = this.cboBand.Text.Trim();
                if (string.IsNullOrEmpty(sBand.Trim())) {
                    sBand = "%";
                }
                string sMode = this.cboMode.Text.Trim();
                if (string.IsNullOrEmpty(sMode.Trim())) {
                    sMode = "%";
                }
                string sCall = this.txtCallsign.Text.Trim();

                string sSearchType = "Mem_Callsign";
                if (chkFreq.Checked) sSearchType = "Mem_Freq";
                sCall = "%" + SQL_QUOTE_FIX(sCall) + "%";
                System.Data.DataTableReader myData = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL("42" + ADO_BASE.GetCon.strDatabaseType, SQL_QUOTE_FIX(sBand), SQL_QUOTE_FIX(sMode), sSearchType, sCall, "", "", "", "", "", ""), ADO_BASE.DataBaseType.spots);
                FillListView(lstMemories, ref myData);
                myData.Close();
                myData = null;
            } catch {
            }
        }

        /// <summary>
        /// Only Yes starts the import; No and Cancel do nothing. Because the thread is a background
        /// thread, it does not keep the process alive on exit.
        /// </summary>
        private void cmdReimport_Click(object sender, System.EventArgs e) {
            try {
                if (clsFORM_THINGS.YN_MESSAGE("Live MUF will populate the beacons list with the base dataset from my listing (takes ~ 15 minutes, you can continue using other parts of Live MUF)." + STRING_THINGS.GetVb_CrLf + "Are you sure you want to do this?", "IMPORTING DATA", System.Windows.Forms.MessageBoxButtons.YesNoCancel) == System.Windows.Forms.DialogResult.Yes) {
                    System.Threading.Thread thdDATA = new System.Threading.Thread(IMPORT_MEMS) { IsBackground = true, Priority = APP_THINGS.GetPriority("CALC", System.Threading.ThreadPriority.Normal, true) };
                    thdDATA.Start();
                }
            } catch (Exception ex) {
                ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
                clsERROR_THINGS.ERR_HND("frmCatMemories.cmdReimport_Click(" + ex.ToString() + ")");
            }
        }

        private void cmdMemToDxc_Click(object sender, System.EventArgs e) {
            try {
                // Requires a callsign and a frequency, and skips OIRT and VOR bands.
                if ((this.txtCallsign.Text.Trim().Length > 0 & this.txtFreq.Text.Trim().Length > 0) & this.cboBand.Text.ToUpper() != "OIRT" & this.cboBand.Text.ToUpper() != "VOR") {
                    clsFORM_LOADERS.MENU_NODE_SELECT("Available Windows", "DXC", true);
                    // Selects the DXC window first, then publishes the record. The frequency is
                    // multiplied by 1000 and formatted "0.0" with a dot decimal, so "14.1" is sent
                    // as "14100.0".
                    publish_data.Raise_FORM_DATA(this.txtCallsign.Text, "CAT_MEM_TO_DXC", STRING_THINGS.NUMBER_TO_STR((NUMBER_THINGS.STR_TO_NUM(txtFreq.Text.Replace(",", ".")) * 1000), "0.0").Replace(",", "."), "", 0);
                }
            } catch {
            }
        }

        /// <summary>
        /// With a key in lblID, Add_Cat receives it as lID, deletes that record and reinserts it
        /// with the edited fields. Without a key it behaves as Add. The list is refreshed even if
        /// validation failed.
        /// </summary>
        private void cmdUpdate_Click(object sender, System.EventArgs e) {
            try {
                if (lblID.Text.Length > 0) {
                    if (NUMBER_THINGS.IS_NUMBER(txtFreq.Text.Trim()) &
                        cboBand.Text.Trim().Length > 0 &
                        cboMode.Text.Trim().Length > 0) {
                        Add_Cat(this.cboBand.Text.Trim(),
                            this.cboMode.Text.Trim(),
                            (clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, (NUMBER_THINGS.STR_TO_NUM(txtFreq.Text.Trim())))),
                            this.txtInfo.Text.Trim().Replace(STRING_THINGS.GetVb_CrLf, "<BR>"),
                            txtCallsign.Text,
                            "1",
                            true,
                            lblID.Text);
                    }
                    lstMemories.Clear();
                    cmdSearch_Click(null, null);
                } else {
                    cmdAdd_Click(null, null);
                }
            } catch {
            }
        }

        /// <summary>
        /// Copies the selected row into the edit fields by column position, with column 5 as the
        /// key. If the first six characters of Info pass the locator check, the title shows the
        /// bearing in whole degrees and the distance in km from the user's locator. Info shorter
        /// than six characters throws inside the try, and the title stays "Beacons".
        /// </summary>
        private void lstMemories_SelectedIndexChanged(object sender, System.EventArgs e) {
            try {
                this.Text = "Beacons";
                if (lstMemories.SelectedItems.Count > 0) {
                    this.lblID.Text = lstMemories.SelectedItems[0].SubItems[5].Text;
                    this.txtCallsign.Text = lstMemories.SelectedItems[0].SubItems[0].Text;
                    this.cboBand.Text = lstMemories.SelectedItems[0].SubItems[1].Text;
                    this.cboMode.Text = lstMemories.SelectedItems[0].SubItems[2].Text;
                    this.txtFreq.Text = lstMemories.SelectedItems[0].SubItems[3].Text;
                    this.txtInfo.Text = lstMemories.SelectedItems[0].SubItems[4].Text;
                    string sSQ = txtInfo.Text.Substring(0, 6).Trim().ToUpper();
                    clsLiveMufCalcs LIVE_MUF_CALCS_THINGS = new clsLiveMufCalcs();
                    if (LIVE_MUF_CALCS_THINGS.CHECK_LOCATOR_SYNTAX(sSQ).Length > 4) {
                        this.Text = "Beacons (" + this.txtCallsign.Text + " in " + sSQ + " - qtf: " + LIVE_MUF_CALCS_THINGS.CALCULATE_QTF_FAST(LIVE_MUF_CALCS_THINGS.CALCULATE_LATITUDE(USER_THINGS.GetUserDetail.strLocator), LIVE_MUF_CALCS_THINGS.CALCULATE_LONGITUDE(USER_THINGS.GetUserDetail.strLocator), LIVE_MUF_CALCS_THINGS.CALCULATE_LATITUDE(sSQ), LIVE_MUF_CALCS_THINGS.CALCULATE_LONGITUDE(sSQ)).ToString("0") + "deg, qrb: " + LIVE_MUF_CALCS_THINGS.CALCULATE_QRB(LIVE_MUF_CALCS_THINGS.CALCULATE_LATITUDE(USER_THINGS.GetUserDetail.strLocator), LIVE_MUF_CALCS_THINGS.CALCULATE_LONGITUDE(USER_THINGS.GetUserDetail.strLocator), LIVE_MUF_CALCS_THINGS.CALCULATE_LATITUDE(sSQ), LIVE_MUF_CALCS_THINGS.CALCULATE_LONGITUDE(sSQ)).ToString("0") + "km)";
                    }
                }
            } catch {
            }
        }

        /// <summary>
        /// Clears the key along with the fields, so the next Update adds instead of replacing. The
        /// grid is emptied too.
        /// </summary>
        private void cmdClear_Click(object sender, System.EventArgs e) {
            try {
                this.Text = "Beacons";
                this.lblID.Text = "";
                this.cboBand.Text = "";
                this.cboMode.Text = "";
                this.txtFreq.Text = "";
                this.txtCallsign.Text = "";
                this.txtInfo.Text = "";
                lstMemories.Clear();
            } catch {
            }
        }

        /// <summary>
        /// Deletes the record whose key is in lblID, then reruns the current search.
        /// </summary>
        private void cmdDelete_Click(object sender, System.EventArgs e) {
            try {
                if (System.Windows.Forms.MessageBox.Show("Are you sure?", "Delete Record", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes) {
                    Delete_Cat(this.lblID.Text, true);
                    cmdSearch_Click(null, null);
                }
            } catch {
            }
        }

        /// <summary>
        /// Passes no key, so Add_Cat builds one from the callsign and frequency. Adding the same
        /// callsign and frequency again replaces the earlier record.
        /// </summary>
        private void cmdAdd_Click(object sender, System.EventArgs e) {
            try {
                if (NUMBER_THINGS.IS_NUMBER(txtFreq.Text.Trim()) &
                        cboBand.Text.Trim().Length > 0 &
                        cboMode.Text.Trim().Length > 0) {
                    Add_Cat(this.cboBand.Text.Trim(),
                        this.cboMode.Text.Trim(),
                        (clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, (NUMBER_THINGS.STR_TO_NUM(txtFreq.Text.Trim())))),
                        this.txtInfo.Text.Trim().Replace(STRING_THINGS.GetVb_CrLf, "<BR>"),
                        this.txtCallsign.Text,
                        "1",
                        true,
                        "");
                }
                lstMemories.Clear();
                cmdSearch_Click(null, null);
            } catch {
            }
        }

        private void cmdMemToLoggerDxc_Click(object sender, System.EventArgs e) {
            try {
                // Same checks and frequency conversion as cmdMemToDxc_Click, but the data is
                // tagged for the logger and no window is selected.
                if ((this.txtCallsign.Text.Trim().Length > 0 & this.txtFreq.Text.Trim().Length > 0) & this.cboBand.Text.ToUpper() != "OIRT" & this.cboBand.Text.ToUpper() != "VOR") {
                    publish_data.Raise_FORM_DATA(this.txtCallsign.Text, "LOGGER_MEM_TO_DXC", STRING_THINGS.NUMBER_TO_STR((NUMBER_THINGS.STR_TO_NUM(txtFreq.Text.Replace(",", ".")) * 1000), "0.0").Replace(",", "."), "", 0);
                }
            } catch {
            }
        }
        #endregion

        #region "ADO Beacons"

        /// <summary>
        /// sqlWait chooses EXECUTE_NO_RETURN_SQL_NO_THREAD; otherwise EXECUTE_NO_RETURN_SQL runs.
        /// Every call in this form passes true. Errors are ignored.
        /// </summary>
        public void Delete_Cat(string mem_Id, bool sqlWait) {
            try {
                if (sqlWait) {
                    ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL("44" + ADO_BASE.GetCon.strDatabaseType, SQL_QUOTE_FIX(mem_Id), "", "", "", "", "", "", "", "", ""), ADO_BASE.DataBaseType.spots, false);
                } else {
                    ADO_BASE.EXECUTE_NO_RETURN_SQL(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL("44" + ADO_BASE.GetCon.strDatabaseType, SQL_QUOTE_FIX(mem_Id), "", "", "", "", "", "", "", "", ""), ADO_BASE.DataBaseType.spots, false, true);
                }
            } catch {
            }
        }

        /// <summary>
        /// Works as an upsert. It deletes the key and then inserts the row under that same key. The
        /// key is lID when given, otherwise the trimmed mem_call joined to the numeric frequency,
        /// e.g. "G4ABC" and 14.1 give "G4ABC14.1". Both steps build the key the same way, so they
        /// always match. Each step has its own try, so a failed delete still tries the insert.
        /// </summary>
        public void Add_Cat(string Mem_Band, string Mem_Mode, string Mem_Freq, string Mem_Info, string mem_call, string Cust_ID, bool sqlWait, string lID = "") {
            ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
            string sSQL = "";
            STRING_THINGS strEXTRA = new STRING_THINGS();
            try {
                try {
                    if (lID.Length > 0) {
                        Delete_Cat(lID, sqlWait);
                    } else {
                        Delete_Cat(mem_call.Trim() + (NUMBER_THINGS.STR_TO_NUM(Mem_Freq)), sqlWait);
                    }
                } catch {
                    clsERROR_THINGS.ERR_HND("MEMS_DB.Add_Cat1(" + Mem_Band + "," + Mem_Mode + "," + Mem_Freq + "," + Mem_Info + "," + mem_call + "," + Cust_ID + "," + lID + ",)");
                }

                try {
                    if (lID.Length > 0) {
                        // Mem_Freq is passed unchanged because it was already formatted by
                        // DBL_FIX. Mem_Info gets the same quote doubling as SQL_QUOTE_FIX.
                        sSQL = clsADO_SQL_STRING.SET_SQL("43" + ADO_BASE.GetCon.strDatabaseType, SQL_QUOTE_FIX(lID), SQL_QUOTE_FIX(Mem_Band), SQL_QUOTE_FIX(Mem_Mode), Mem_Freq, Mem_Info.Replace("'", "''"), SQL_QUOTE_FIX(mem_call), SQL_QUOTE_FIX(Cust_ID), "", "", "");
                    } else {
                        sSQL = clsADO_SQL_STRING.SET_SQL("43" + ADO_BASE.GetCon.strDatabaseType, SQL_QUOTE_FIX(mem_call.Trim() + (NUMBER_THINGS.STR_TO_NUM(Mem_Freq))), SQL_QUOTE_FIX(Mem_Band), SQL_QUOTE_FIX(Mem_Mode), Mem_Freq, Mem_Info.Replace("'", "''"), SQL_QUOTE_FIX(mem_call), SQL_QUOTE_FIX(Cust_ID), "", "", "");
                    }
                    if (sqlWait) {
                        ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, sSQL, ADO_BASE.DataBaseType.spots, false);
                    } else {
                        ADO_BASE.EXECUTE_NO_RETURN_SQL(ADO_BASE.GetCon.strDatabaseType, sSQL, ADO_BASE.DataBaseType.spots, false, false);
                    }
                } catch {
                    clsERROR_THINGS.ERR_HND("MEMS_DB.Add_Cat2(" + Mem_Band + "," + Mem_Mode + "," + Mem_Freq + "," + Mem_Info + "," + mem_call + "," + Cust_ID + "," + lID + ",)");
                }

            } catch {
            }
        }
        #endregion
    }
}
