namespace Live_MUF
{
    partial class frmPriority
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox cboApp;
        private System.Windows.Forms.ComboBox cboNet;
        private System.Windows.Forms.ComboBox cboCalc;
        private System.Windows.Forms.ComboBox cboMap;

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
            System.Windows.Forms.Label Label1;
            System.Windows.Forms.Label Label2;
            System.Windows.Forms.Label Label3;
            System.Windows.Forms.Label Label4;
            System.Windows.Forms.Button cmdUpdate;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPriority));
            this.cboApp = new System.Windows.Forms.ComboBox();
            this.cboNet = new System.Windows.Forms.ComboBox();
            this.cboCalc = new System.Windows.Forms.ComboBox();
            this.cboMap = new System.Windows.Forms.ComboBox();
            Label1 = new System.Windows.Forms.Label();
            Label2 = new System.Windows.Forms.Label();
            Label3 = new System.Windows.Forms.Label();
            Label4 = new System.Windows.Forms.Label();
            cmdUpdate = new System.Windows.Forms.Button();
            System.Windows.Forms.ToolTip ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            //
            // Label1
            //
            Label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            Label1.Location = new System.Drawing.Point(24, 24);
            Label1.Name = "Label1";
            Label1.Size = new System.Drawing.Size(136, 16);
            Label1.TabIndex = 0;
            Label1.Text = "Application tasks";
            Label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            ToolTip1.SetToolTip(Label1, "Update the cpu thread priorities for the application tasks.. WARNING USE WITH CARE!");
            //
            // Label2
            //
            Label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            Label2.Location = new System.Drawing.Point(24, 120);
            Label2.Name = "Label2";
            Label2.Size = new System.Drawing.Size(136, 16);
            Label2.TabIndex = 4;
            Label2.Text = "Calculations";
            Label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            ToolTip1.SetToolTip(Label2, "Update the cpu thread priorities for the calculations.. WARNING USE WITH CARE!");
            //
            // Label3
            //
            Label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            Label3.Location = new System.Drawing.Point(24, 72);
            Label3.Name = "Label3";
            Label3.Size = new System.Drawing.Size(136, 16);
            Label3.TabIndex = 2;
            Label3.Text = "Network tasks";
            Label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            ToolTip1.SetToolTip(Label3, "Update the cpu thread priorities for the network tasks.. WARNING USE WITH CARE!");
            //
            // Label4
            //
            Label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            Label4.Location = new System.Drawing.Point(24, 168);
            Label4.Name = "Label4";
            Label4.Size = new System.Drawing.Size(136, 16);
            Label4.TabIndex = 6;
            Label4.Text = "Maps and drawing";
            Label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            ToolTip1.SetToolTip(Label4, "Update the cpu thread priorities for the mapping tasks.. WARNING USE WITH CARE!");
            //
            // cmdUpdate
            //
            cmdUpdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cmdUpdate.ForeColor = System.Drawing.Color.Red;
            cmdUpdate.Location = new System.Drawing.Point(56, 216);
            cmdUpdate.Name = "cmdUpdate";
            cmdUpdate.Size = new System.Drawing.Size(104, 32);
            cmdUpdate.TabIndex = 10;
            cmdUpdate.Text = "&UPDATE";
            cmdUpdate.Click += new System.EventHandler(this.cmdUpdate_Click);
            //
            // cboApp
            //
            this.cboApp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboApp.Location = new System.Drawing.Point(24, 40);
            this.cboApp.Name = "cboApp";
            this.cboApp.Size = new System.Drawing.Size(168, 21);
            this.cboApp.TabIndex = 1;
            ToolTip1.SetToolTip(this.cboApp, "Update the cpu thread priorities for the application tasks.. WARNING USE WITH CARE!");
            //
            // cboNet
            //
            this.cboNet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNet.Location = new System.Drawing.Point(24, 88);
            this.cboNet.Name = "cboNet";
            this.cboNet.Size = new System.Drawing.Size(168, 21);
            this.cboNet.TabIndex = 3;
            ToolTip1.SetToolTip(this.cboNet, "Update the cpu thread priorities for the network tasks.. WARNING USE WITH CARE!");
            //
            // cboCalc
            //
            this.cboCalc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCalc.Location = new System.Drawing.Point(24, 136);
            this.cboCalc.Name = "cboCalc";
            this.cboCalc.Size = new System.Drawing.Size(168, 21);
            this.cboCalc.TabIndex = 5;
            ToolTip1.SetToolTip(this.cboCalc, "Update the cpu thread priorities for the calculations.. WARNING USE WITH CARE!");
            //
            // cboMap
            //
            this.cboMap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMap.Location = new System.Drawing.Point(24, 184);
            this.cboMap.Name = "cboMap";
            this.cboMap.Size = new System.Drawing.Size(168, 21);
            this.cboMap.TabIndex = 7;
            ToolTip1.SetToolTip(this.cboMap, "Update the cpu thread priorities for the mapping tasks.. WARNING USE WITH CARE!");
            //
            // frmPriority
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(216, 253);
            this.Controls.Add(cmdUpdate);
            this.Controls.Add(Label4);
            this.Controls.Add(Label3);
            this.Controls.Add(Label2);
            this.Controls.Add(Label1);
            this.Controls.Add(this.cboMap);
            this.Controls.Add(this.cboCalc);
            this.Controls.Add(this.cboNet);
            this.Controls.Add(this.cboApp);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmPriority";
            this.Text = "Priority Settings";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
