namespace Live_MUF
{
	public partial class frm_print_qsl : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnPrintNow;
		private System.Windows.Forms.Button btnPrintPreview;
		private System.Windows.Forms.PrintDialog dlgPrint;
		private System.Windows.Forms.PrintPreviewDialog dlgPrintPreview;
		private System.Windows.Forms.Button cmd_exit;
		private System.Windows.Forms.ComboBox cboNoQSL;
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.PrintDialog PrintDialog;
		private System.Windows.Forms.Button btnPrintWithDialog;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_print_qsl));
			this.btnPrintNow = new System.Windows.Forms.Button();
			this.btnPrintPreview = new System.Windows.Forms.Button();
			this.dlgPrint = new System.Windows.Forms.PrintDialog();
			this.dlgPrintPreview = new System.Windows.Forms.PrintPreviewDialog();
			this.cmd_exit = new System.Windows.Forms.Button();
			this.cboNoQSL = new System.Windows.Forms.ComboBox();
			this.lblStatus = new System.Windows.Forms.Label();
			this.PrintDialog = new System.Windows.Forms.PrintDialog();
			this.btnPrintWithDialog = new System.Windows.Forms.Button();
			Label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			//
			// Label1
			//
			Label1.AutoSize = true;
			Label1.Location = new System.Drawing.Point(39, 5);
			Label1.Name = "Label1";
			Label1.Size = new System.Drawing.Size(88, 13);
			Label1.TabIndex = 8;
			Label1.Text = "Number of QSLs:";
			//
			// btnPrintNow
			//
			this.btnPrintNow.Location = new System.Drawing.Point(39, 140);
			this.btnPrintNow.Name = "btnPrintNow";
			this.btnPrintNow.Size = new System.Drawing.Size(96, 23);
			this.btnPrintNow.TabIndex = 5;
			this.btnPrintNow.Text = "Print Now";
			//
			// btnPrintPreview
			//
			this.btnPrintPreview.Location = new System.Drawing.Point(39, 58);
			this.btnPrintPreview.Name = "btnPrintPreview";
			this.btnPrintPreview.Size = new System.Drawing.Size(96, 23);
			this.btnPrintPreview.TabIndex = 3;
			this.btnPrintPreview.Text = "Print Preview";
			//
			// dlgPrintPreview
			//
			this.dlgPrintPreview.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.dlgPrintPreview.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.dlgPrintPreview.ClientSize = new System.Drawing.Size(400, 300);
			this.dlgPrintPreview.Enabled = true;
			this.dlgPrintPreview.Icon = (System.Drawing.Icon)resources.GetObject("dlgPrintPreview.Icon");
			this.dlgPrintPreview.Name = "dlgPrintPreview";
			this.dlgPrintPreview.Visible = false;
			//
			// cmd_exit
			//
			this.cmd_exit.Location = new System.Drawing.Point(39, 191);
			this.cmd_exit.Name = "cmd_exit";
			this.cmd_exit.Size = new System.Drawing.Size(96, 23);
			this.cmd_exit.TabIndex = 6;
			this.cmd_exit.Text = "E&xitt";
			//
			// cboNoQSL
			//
			this.cboNoQSL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboNoQSL.FormattingEnabled = true;
			this.cboNoQSL.Location = new System.Drawing.Point(39, 21);
			this.cboNoQSL.Name = "cboNoQSL";
			this.cboNoQSL.Size = new System.Drawing.Size(96, 21);
			this.cboNoQSL.TabIndex = 7;
			//
			// lblStatus
			//
			this.lblStatus.AutoSize = true;
			this.lblStatus.Location = new System.Drawing.Point(44, 173);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(0, 13);
			this.lblStatus.TabIndex = 9;
			//
			// btnPrintWithDialog
			//
			this.btnPrintWithDialog.Location = new System.Drawing.Point(39, 101);
			this.btnPrintWithDialog.Name = "btnPrintWithDialog";
			this.btnPrintWithDialog.Size = new System.Drawing.Size(96, 23);
			this.btnPrintWithDialog.TabIndex = 10;
			this.btnPrintWithDialog.Text = "Print with dialog";
			//
			// frm_print_qsl
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(180, 226);
			this.Controls.Add(this.btnPrintWithDialog);
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(Label1);
			this.Controls.Add(this.cboNoQSL);
			this.Controls.Add(this.cmd_exit);
			this.Controls.Add(this.btnPrintNow);
			this.Controls.Add(this.btnPrintPreview);
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.Name = "frm_print_qsl";
			this.Text = "Print QSLs";
			this.dlgPrintPreview.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.dlgPrintPreview_FormClosing);
			this.btnPrintPreview.Click += new System.EventHandler(this.btnPrintPreview_Click);
			this.btnPrintNow.Click += new System.EventHandler(this.btnPrintNow_Click);
			this.btnPrintWithDialog.Click += new System.EventHandler(this.btnPrintWithDialog_Click);
			this.cmd_exit.Click += new System.EventHandler(this.cmd_exit_Click);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
