using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Live_MUF
{
    public partial class frmBadSpotters : Form
    {
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer

        private IContainer components;

        private ListBox lstBadSpotter;
        private TextBox txtBadSpotter;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Button cmdAdd;
            System.Windows.Forms.Button cmdRemove;
            System.Windows.Forms.Button cmdExit;
            System.Windows.Forms.Label Label1;
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBadSpotters));
            lstBadSpotter = new ListBox();
            txtBadSpotter = new TextBox();
            System.Windows.Forms.ToolTip ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
            cmdAdd = new Button();
            cmdRemove = new Button();
            cmdExit = new Button();
            Label1 = new Label();
            SuspendLayout();
            // 
            // lstBadSpotter
            // 
            lstBadSpotter.Dock = DockStyle.Left;
            lstBadSpotter.FormattingEnabled = true;
            lstBadSpotter.Location = new Point(0, 0);
            lstBadSpotter.Name = "lstBadSpotter";
            lstBadSpotter.ScrollAlwaysVisible = true;
            lstBadSpotter.Size = new Size(128, 147);
            lstBadSpotter.TabIndex = 1;
            ToolTip1.SetToolTip(this.lstBadSpotter, "Bad spotter callsign list, click to retrieve");
            // 
            // txtBadSpotter
            // 
            txtBadSpotter.CharacterCasing = CharacterCasing.Upper;
            txtBadSpotter.Location = new Point(149, 24);
            txtBadSpotter.MaxLength = 15;
            txtBadSpotter.Name = "txtBadSpotter";
            txtBadSpotter.Size = new Size(100, 20);
            txtBadSpotter.TabIndex = 2;
            ToolTip1.SetToolTip(this.txtBadSpotter, "bad spotter callsign");
            // 
            // cmdAdd
            // 
            cmdAdd.Location = new Point(138, 68);
            cmdAdd.Name = "cmdAdd";
            cmdAdd.Size = new Size(61, 23);
            cmdAdd.TabIndex = 3;
            cmdAdd.Text = "Add";
            cmdAdd.UseVisualStyleBackColor = true;
            cmdAdd.Click += new EventHandler(cmdAdd_Click);
            // 
            // cmdRemove
            // 
            cmdRemove.Location = new Point(205, 68);
            cmdRemove.Name = "cmdRemove";
            cmdRemove.Size = new Size(57, 23);
            cmdRemove.TabIndex = 4;
            cmdRemove.Text = "Remove";
            cmdRemove.UseVisualStyleBackColor = true;
            cmdRemove.Click += new EventHandler(cmdRemove_Click);
            // 
            // cmdExit
            // 
            cmdExit.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cmdExit.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, Convert.ToByte(0));
            cmdExit.ForeColor = Color.Red;
            cmdExit.Location = new Point(187, 122);
            cmdExit.Name = "cmdExit";
            cmdExit.Size = new Size(75, 23);
            cmdExit.TabIndex = 5;
            cmdExit.Text = "E&xit";
            cmdExit.UseVisualStyleBackColor = true;
            cmdExit.Click += new EventHandler(cmdExit_Click);
            // 
            // Label1
            // 
            Label1.AutoSize = true;
            Label1.Location = new Point(146, 8);
            Label1.Name = "Label1";
            Label1.Size = new Size(108, 13);
            Label1.TabIndex = 0;
            Label1.Text = "Bad Spotter / DX call";
            // 
            // frmBadSpotters
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(268, 147);
            Controls.Add(cmdExit);
            Controls.Add(cmdRemove);
            Controls.Add(cmdAdd);
            Controls.Add(txtBadSpotter);
            Controls.Add(lstBadSpotter);
            Controls.Add(Label1);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "frmBadSpotters";
            StartPosition = FormStartPosition.Manual;
            Text = "Bad Spotters";
            ToolTip1.SetToolTip(this, "Block calls that always spot rubbish");
            lstBadSpotter.Click += new EventHandler(lstBadSpotter_Click);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
