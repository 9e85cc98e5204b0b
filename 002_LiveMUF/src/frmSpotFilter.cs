using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Data.Common;
using System.Data.SQLite;
using System.Data.Odbc;
using System.Web;
using System.Diagnostics;
using System.Data.SqlClient;

namespace Live_MUF
{
	public class frmSpotFilter : System.Windows.Forms.Form
	{
		
		private ListView_Sort lstSpotFilters;
		private ComboBox cboOrder1;
		private ComboBox cboOrder2;
		private ComboBox cboOrder3;
		private ComboBox cboPropTypes;
		private TextBox txtSpotDetail;
			
		private ADO_SQL_STRING clsADO_SQL_STRING = new ADO_SQL_STRING();
		private PROCESSED_DXC_DATA clsPROCESSED_DXC_DATA = new PROCESSED_DXC_DATA();
		private STRING_THINGS clsSTRING_THINGS = new STRING_THINGS();
		private FORM_THINGS clsFORM_THINGS = new FORM_THINGS();
		
		public frmSpotFilter()
		{
			this.Load += new EventHandler(frmSpotFilter_Load);
			this.Activated += new EventHandler(frmSpotFilter_Activated);
			this.FormClosing += new FormClosingEventHandler(frmSpotFilter_FormClosing);
			InitializeComponent();
		}
		
		private void FillListView(ListView_Sort MyListView, ref System.Data.DataTableReader myData, string selecteditem = "")
		{
			try {
				
				ColumnHeader objlistcol = default(ColumnHeader);
				ListViewItem objitem = default(ListViewItem);
				
				string s1 = null;
				int i = 0;
				MyListView.Clear();
				
                for (i = 0; i <= myData.FieldCount - 1; i++) {
					objlistcol = new ColumnHeader();
					objlistcol.Width = 95;
					objlistcol.Text = myData.GetName(i).ToString();
					MyListView.Columns.Add(objlistcol);
				}
				
				if (myData.HasRows == true) {
					
					while (myData.Read()) {
						
						objitem = new ListViewItem();
						
						if (myData.GetValue(0) == DBNull.Value) {
							s1 = "";
						} else {
							s1 = Convert.ToString(myData.GetValue(0));
						}
						
						objitem.Text = s1;
						for ( i = 1; i <= myData.FieldCount - 1; i++) {
							
							if (myData.GetValue(i) == DBNull.Value) {
								
								objitem.SubItems.Add("");
							} else {
								
								
								objitem.SubItems.Add(Convert.ToString(myData.GetValue(i)));
							}
							
						}
						
						MyListView.Items.Add(objitem);
					}
				}
				
				if (selecteditem.Length > 0) {
					
					ListViewItem itmX = MyListView.FindItemWithText(selecteditem);
					
					if (!(itmX == null)) {
						MyListView.SelectedItems.Clear();
						itmX.Selected = true;
						
						MyListView.Select();
						
						MyListView.EnsureVisible(itmX.Index);
					}
					
				}
				
			} catch (System.Exception excep) {
				ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
				clsERROR_THINGS.ERR_HND_MSG(excep.ToString(),"FillListView(" + excep.ToString() + ")");
			}
			
		}
		
		
		private void POPULATE_ALL_THE_LISTS(string selecteditem = "")
		{
			
            
            try
			{
			
				DataTableReader MyData = null;
				
				MyData = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL("9" + ADO_BASE.GetCon.strDatabaseType, "", "", "", "", "", "", "", "", "", ""), ADO_BASE.DataBaseType.spots);
				
				FillListView(lstSpotFilters, ref MyData, selecteditem);
				
				MyData.Close();
				MyData = null;
				
				POPULATE_ORDER_LIST(cboOrder1);
				
				POPULATE_ORDER_LIST(cboOrder2);
				
				POPULATE_ORDER_LIST(cboOrder3);

				clsPROCESSED_DXC_DATA.POPULATE_PROP_MODES(cboPropTypes);

			} 
			catch (System.Exception excep) {
				ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
				clsERROR_THINGS.ERR_HND("frmSpotFilter_POPULATE_ALL_THE_LISTS(" + excep.ToString() + ")");
			}
			
		}
		
		
		
		private void frmSpotFilter_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			try {
				clsFORM_THINGS.REMOVE_TABBED_FORM(this.Handle.ToString());
			} catch (System.Exception) {
			}
			
		}
		
		
		private void frmSpotFilter_Activated(object sender, System.EventArgs e)
		{
			try {
				clsFORM_THINGS.FOCUS_TABBED_FORM(this.Handle.ToString());
			} catch (System.Exception) {
			}
		}
		
		
		private void my_form_handlers()
		{
		}
		
		private void frmSpotFilter_Load(System.Object sender, System.EventArgs e)
		{
			try {
				
				my_form_handlers();
				
				clsFORM_THINGS.ADD_TABBED_FORM(this.Handle.ToString(), "Spot filter");
				
				this.Top = 0;
				this.Left = 0;
				
				POPULATE_ALL_THE_LISTS("");
				
			} catch (System.Exception excep) {
				ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
				clsERROR_THINGS.ERR_HND("frmSpotFilter_Load(" + excep.ToString() + ")");
			}
		}
		
        
		private void POPULATE_ORDER_LIST(ComboBox combo)
		{
			try {
				int i = 0;
				string oLetters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
				
				
				combo.Items.Clear();
				
				for (i = 0; i <= 9;i++) {
					combo.Items.Add(i);
				}
				
				for (i = 0; i <= oLetters.Length - 1;i++) {
					combo.Items.Add(oLetters.Substring(i, 1));
				}
				
				combo.Text = Convert.ToString(combo.Items[0]);
			} catch (System.Exception excep) {
				
				ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
				clsERROR_THINGS.ERR_HND("frmSpotFilter_POPULATE_ORDER_LIST(" + excep.ToString() + ")");
			}
		}
		
		
		private void cmdExit_Click(System.Object sender, System.EventArgs e)
		{
			
			try {
				
				this.Close();
				
			} catch (System.Exception) {
			}
		}
		
		private void lstSpotFilters_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			
			try {
				
				string i = null;
				
				if (lstSpotFilters.SelectedItems.Count > 0) {
					cboPropTypes.Text = lstSpotFilters.SelectedItems[0].SubItems[0].Text.Trim().ToUpper();
					txtSpotDetail.Text = lstSpotFilters.SelectedItems[0].SubItems[1].Text.Replace("#","");
					i = lstSpotFilters.SelectedItems[0].SubItems[2].Text;
					cboOrder1.Text = i.Substring(0, 1);
					cboOrder2.Text = i.Substring(1, 1);
					cboOrder3.Text = i.Substring(i.Length - 1, 1);
				}
				
			} catch (System.Exception excep) {
				
				ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
				clsERROR_THINGS.ERR_HND("frmSpotFilter_lstSpotFilters_SelectedIndexChanged(" + excep.ToString() + ")");
			}
		}
		
		private void cmdNewPropType_Click(System.Object sender, System.EventArgs e)
		{
			string s = "";
			
			try {
				
                s = InputBoxNew.Show("Please type the new prop type  MAX 6 char, only A to Z, no numbers etc).", " New propagation type", "").Text;

				s = s.Trim().ToUpper().Replace(" ","");

				if (s.Length < 1) {
					return;
				}
				
				if (s.Length > 6) {
					MessageBox.Show("Sorry, >>" + s + "<< does not fit the criteria", "An error occured", MessageBoxButtons.OK);
					return;
				}
				
				int i = 0;
				
				for (i = 0; i <= s.Length - 1; i++) {
					if (STRING_THINGS.STR_TO_ASC(s.Substring(i, 1)) < 65 | STRING_THINGS.STR_TO_ASC(s.Substring(i, 1)) > 90) {
						MessageBox.Show("Sorry, >>" + s + "<< does not fit the criteria", "An error occured", MessageBoxButtons.OK);
						return;
					}
				}
				
				ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL("7" + ADO_BASE.GetCon.strDatabaseType, s, clsADO_SQL_STRING.PAD_QUOTES("#" + s + "#"), "000", "", "", "", "", "", "", ""), ADO_BASE.DataBaseType.spots, false);
				
				SPOT_FILTER_ROUTINES clsSPOT_FILTER_ROUTINES = new SPOT_FILTER_ROUTINES();
				
				clsSPOT_FILTER_ROUTINES.POPULATE_MEMORY_TABLES();
				
				POPULATE_ALL_THE_LISTS("");
				
				this.Text = "Propagation type " + s + " added to list (Item No 000 with value '" + s + "')";
				
			} catch (System.Exception) {
				
				MessageBox.Show("Sorry, >>" + s + "<< does not fit the criteria", "An error occured", MessageBoxButtons.OK);
			
			}
		}
		
		
		
		private void cmdDelete_Click(System.Object sender, System.EventArgs e)
		{
			
			try {
				
				string s = txtSpotDetail.Text.ToUpper() + " deleted from position " + cboOrder1.Text + cboOrder2.Text + cboOrder3.Text + " on propagation mode: " + cboPropTypes.Text;
				
				ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL("20" + ADO_BASE.GetCon.strDatabaseType, cboPropTypes.Text, clsADO_SQL_STRING.PAD_QUOTES("#" + txtSpotDetail.Text.ToUpper() + "#"), cboOrder1.Text + cboOrder2.Text + cboOrder3.Text, "", "", "", "", "", "", ""), ADO_BASE.DataBaseType.spots, false);
				
				POPULATE_ALL_THE_LISTS("");

                SPOT_FILTER_ROUTINES clsSPOT_FILTER_ROUTINES = new SPOT_FILTER_ROUTINES();
                clsSPOT_FILTER_ROUTINES.POPULATE_MEMORY_TABLES();
				
				this.Text = s;
				
				txtSpotDetail.Text = "";
				cboOrder1.Text = "0";
				cboOrder2.Text = "0";
				cboOrder3.Text = "0";
				cboPropTypes.Text = "AU";
				
			} catch (System.Exception excep) {
				
				ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
				clsERROR_THINGS.ERR_HND("frmSpotFilter_cmdDelete_Click(" + excep.ToString() + ")");
			}
			
			
		}
		
		
		private void cmdAddUpdate_Click(System.Object sender, System.EventArgs e)
		{
			try {
				
				
				if (txtSpotDetail.Text.Trim().Length == 0) {
					return;
				}
				
				
				string s1 = null;
				string s2 = null;
				string s3 = null;
				string s4 = null;
				
				s1 = cboOrder1.Text;
				s2 = cboOrder2.Text;
				s3 = cboOrder3.Text;
				s4 = cboPropTypes.Text;
				
				
				ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL("6" + ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.PAD_QUOTES("#" + txtSpotDetail.Text.ToUpper() + "#"), "", "", "", "", "", "", "", "", ""), ADO_BASE.DataBaseType.spots, false);
				
				
				ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, clsADO_SQL_STRING.SET_SQL("7" + ADO_BASE.GetCon.strDatabaseType, cboPropTypes.Text, clsADO_SQL_STRING.PAD_QUOTES("#" + txtSpotDetail.Text.ToUpper() + "#"), cboOrder1.Text + cboOrder2.Text + cboOrder3.Text, "", "", "", "", "", "", ""), ADO_BASE.DataBaseType.spots, false);
				
				this.Text = txtSpotDetail.Text.ToUpper() + " added / updated at position " + cboOrder1.Text + cboOrder2.Text + cboOrder3.Text + " on propagation mode: " + cboPropTypes.Text + " (" + STRING_THINGS.DATE_TO_STR(DateTime.UtcNow, "HH:mm") + "z)";
				
				SPOT_FILTER_ROUTINES clsSPOT_FILTER_ROUTINES = new SPOT_FILTER_ROUTINES();
				
				clsSPOT_FILTER_ROUTINES.POPULATE_MEMORY_TABLES();
				
				POPULATE_ALL_THE_LISTS(clsADO_SQL_STRING.PAD_QUOTES("#" + txtSpotDetail.Text.ToUpper() + "#"));
				
				cboOrder1.Text = s1;
				cboOrder2.Text = s2;
				cboOrder3.Text = s3;
				cboPropTypes.Text = s4;
				
				
			} catch (System.Exception excep) {
				ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
				clsERROR_THINGS.ERR_HND_MSG("frmSpotFilter_cmdDelete_Click(" + excep.ToString() + ")","frmSpotFilter_cmdDelete_Click(" + excep.ToString() + ")");
			}
		}
		
		
        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;

        [System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			try {
				if (disposing && components != null) {
					components.Dispose();
				}
			} finally {
				base.Dispose(disposing);
			}
		}
		
        [System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSpotFilter));
            this.lstSpotFilters = new ListView_Sort();
            this.txtSpotDetail = new System.Windows.Forms.TextBox();
            this.cboOrder1 = new System.Windows.Forms.ComboBox();
            this.cboOrder2 = new System.Windows.Forms.ComboBox();
            this.cboOrder3 = new System.Windows.Forms.ComboBox();
            this.cboPropTypes = new System.Windows.Forms.ComboBox();
            System.Windows.Forms.Label Label1 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label Label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label Label3 = new System.Windows.Forms.Label();
            System.Windows.Forms.Button cmdAddUpdate = new System.Windows.Forms.Button();
            System.Windows.Forms.Button cmdNewPropType = new System.Windows.Forms.Button();
            System.Windows.Forms.Button cmdDelete = new System.Windows.Forms.Button();
            System.Windows.Forms.Button cmdExit = new System.Windows.Forms.Button();
            System.Windows.Forms.Label Label4 = new System.Windows.Forms.Label();
            System.Windows.Forms.ToolTip ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // Label1
            // 
            Label1.CausesValidation = false;
            Label1.Location = new System.Drawing.Point(8, 8);
            Label1.Name = "Label1";
            Label1.Size = new System.Drawing.Size(248, 32);
            Label1.TabIndex = 0;
            Label1.Text = "Click on an item in the list to edit it and change the order.";
            Label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Label2
            // 
            Label2.CausesValidation = false;
            Label2.Location = new System.Drawing.Point(264, 64);
            Label2.Name = "Label2";
            Label2.Size = new System.Drawing.Size(144, 16);
            Label2.TabIndex = 4;
            Label2.Text = "Propagation Type Ordering";
            Label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Label3
            // 
            Label3.CausesValidation = false;
            Label3.Location = new System.Drawing.Point(408, 64);
            Label3.Name = "Label3";
            Label3.Size = new System.Drawing.Size(104, 16);
            Label3.TabIndex = 8;
            Label3.Text = "Propagation Type";
            Label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmdAddUpdate
            // 
            cmdAddUpdate.Location = new System.Drawing.Point(288, 144);
            cmdAddUpdate.Name = "cmdAddUpdate";
            cmdAddUpdate.Size = new System.Drawing.Size(104, 40);
            cmdAddUpdate.TabIndex = 10;
            cmdAddUpdate.Text = "Add / Update";
            ToolTip1.SetToolTip(cmdAddUpdate, "Add / update the current Propagation type detail based on the selected ordering /" +
                    " propagation type");
            cmdAddUpdate.Click += new System.EventHandler(this.cmdAddUpdate_Click);
            // 
            // cmdNewPropType
            // 
            cmdNewPropType.Location = new System.Drawing.Point(288, 200);
            cmdNewPropType.Name = "cmdNewPropType";
            cmdNewPropType.Size = new System.Drawing.Size(104, 40);
            cmdNewPropType.TabIndex = 12;
            cmdNewPropType.Text = "New Prop Type";
            ToolTip1.SetToolTip(cmdNewPropType, "Add your own progation mode to the database, use with GREAT CAUTION.. if in doubt" +
                    " STAY AWAY");
            cmdNewPropType.Click += new System.EventHandler(this.cmdNewPropType_Click);
            // 
            // cmdDelete
            // 
            cmdDelete.Location = new System.Drawing.Point(416, 144);
            cmdDelete.Name = "cmdDelete";
            cmdDelete.Size = new System.Drawing.Size(104, 40);
            cmdDelete.TabIndex = 11;
            cmdDelete.Text = "Delete";
            ToolTip1.SetToolTip(cmdDelete, "Warning, this will delete the currently selected item!" + Convert.ToChar(13) + Convert.ToChar(10) + "If this is the last item for say ES propagation type then Live MUF will no longer" +
                    " process ES data... YOU HAVE BEEN WARNED!");
            cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
            // 
            // cmdExit
            // 
            cmdExit.Location = new System.Drawing.Point(416, 200);
            cmdExit.Name = "cmdExit";
            cmdExit.Size = new System.Drawing.Size(104, 40);
            cmdExit.TabIndex = 13;
            cmdExit.Text = "Exit";
            cmdExit.Click += new System.EventHandler(this.cmdExit_Click);
            // 
            // Label4
            // 
            Label4.CausesValidation = false;
            Label4.Location = new System.Drawing.Point(272, 16);
            Label4.Name = "Label4";
            Label4.Size = new System.Drawing.Size(216, 24);
            Label4.TabIndex = 2;
            Label4.Text = "Change the Propagation Type Detail here.";
            Label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lstSpotFilters
            // 
            this.lstSpotFilters.FullRowSelect = true;
            this.lstSpotFilters.Location = new System.Drawing.Point(8, 40);
            this.lstSpotFilters.MultiSelect = false;
            this.lstSpotFilters.Name = "lstSpotFilters";
            this.lstSpotFilters.Size = new System.Drawing.Size(248, 200);
            this.lstSpotFilters.TabIndex = 1;
            ToolTip1.SetToolTip(this.lstSpotFilters, "Click on an item to Update / Edit / Delete it");
            this.lstSpotFilters.UseCompatibleStateImageBehavior = false;
            this.lstSpotFilters.View = System.Windows.Forms.View.Details;
            this.lstSpotFilters.SelectedIndexChanged += new System.EventHandler(this.lstSpotFilters_SelectedIndexChanged);
            // 
            // txtSpotDetail
            // 
            this.txtSpotDetail.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSpotDetail.Location = new System.Drawing.Point(264, 40);
            this.txtSpotDetail.MaxLength = 30;
            this.txtSpotDetail.Name = "txtSpotDetail";
            this.txtSpotDetail.Size = new System.Drawing.Size(256, 20);
            this.txtSpotDetail.TabIndex = 3;
            // 
            // cboOrder1
            // 
            this.cboOrder1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOrder1.Location = new System.Drawing.Point(264, 80);
            this.cboOrder1.Name = "cboOrder1";
            this.cboOrder1.Size = new System.Drawing.Size(48, 21);
            this.cboOrder1.TabIndex = 5;
            ToolTip1.SetToolTip(this.cboOrder1, resources.GetString("cboOrder1.ToolTip"));
            // 
            // cboOrder2
            // 
            this.cboOrder2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOrder2.Location = new System.Drawing.Point(312, 80);
            this.cboOrder2.Name = "cboOrder2";
            this.cboOrder2.Size = new System.Drawing.Size(48, 21);
            this.cboOrder2.TabIndex = 6;
            ToolTip1.SetToolTip(this.cboOrder2, resources.GetString("cboOrder2.ToolTip"));
            // 
            // cboOrder3
            // 
            this.cboOrder3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOrder3.Location = new System.Drawing.Point(360, 80);
            this.cboOrder3.Name = "cboOrder3";
            this.cboOrder3.Size = new System.Drawing.Size(48, 21);
            this.cboOrder3.TabIndex = 7;
            ToolTip1.SetToolTip(this.cboOrder3, resources.GetString("cboOrder3.ToolTip"));
            // 
            // cboPropTypes
            // 
            this.cboPropTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPropTypes.Location = new System.Drawing.Point(416, 80);
            this.cboPropTypes.Name = "cboPropTypes";
            this.cboPropTypes.Size = new System.Drawing.Size(88, 21);
            this.cboPropTypes.TabIndex = 9;
            ToolTip1.SetToolTip(this.cboPropTypes, "The propagation type is self explanatory, make sure you have relevant detail atta" +
                    "ched to the propagation type!");
            // 
            // frmSpotFilter
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(528, 245);
            this.Controls.Add(Label4);
            this.Controls.Add(cmdExit);
            this.Controls.Add(cmdDelete);
            this.Controls.Add(cmdNewPropType);
            this.Controls.Add(cmdAddUpdate);
            this.Controls.Add(Label3);
            this.Controls.Add(Label2);
            this.Controls.Add(this.cboPropTypes);
            this.Controls.Add(this.cboOrder3);
            this.Controls.Add(this.cboOrder2);
            this.Controls.Add(this.cboOrder1);
            this.Controls.Add(this.txtSpotDetail);
            this.Controls.Add(Label1);
            this.Controls.Add(this.lstSpotFilters);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmSpotFilter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Spot / Propagation Filter";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        #endregion
    }
}
