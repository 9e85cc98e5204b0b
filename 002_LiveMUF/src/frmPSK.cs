/*
 * A window that starts and stops the PskReporter process for a user-entered file path and shows
 * the latest text raised through publish_data.PSK_DATA in a label. On load it subscribes to that
 * event and restores the path and the auto-start flag from psk.dat, starting the process at once
 * if the flag was saved as checked. The start button, auto-start, Stop and form closing share the
 * static PskReporter.PSKstop flag: starting clears it, and Stop and closing set it. Closing also
 * writes the settings back and removes the form from the tabbed-form list.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Live_MUF
{
    public class frmPSK : Form
    {
        #region variables

        #region boolean

        #endregion boolean

        #region integer

        #endregion integer

        #region object

        private FILE_THINGS clsFILE_THINGS = new FILE_THINGS();
        private PskReporter clsPskReporter = new PskReporter();
        private FORM_THINGS clsFORM_THINGS = new FORM_THINGS();
        private ERROR_THINGS clsERR = new ERROR_THINGS();

        #endregion object

        #region controls

        private System.ComponentModel.IContainer components;
        private Button cmdStart;
        private Button cmdStop;
        private TextBox txtPSK;
        private Label label1;
        private CheckBox chkStart;
        private Label lblData;
        private Panel panel1;

        #endregion controls

        #region string

        #endregion string

        #region array



        #endregion array

        #region constants

        #endregion constants

        #endregion variables

        #region form

        public frmPSK()
        {
            InitializeComponent();
        }

        private void cmdStart_Click(object sender, EventArgs e)
        {
            // The static stop flag is cleared before each start; Stop and form closing set it back
            // to true.
            PskReporter.PSKstop = false;
            clsPskReporter.START_PSK_PROCESS(txtPSK.Text);
            cmdStart.BackColor = Color.Red;
            // Start stays red and disabled until Stop restores it, so the button gives no second
            // start while one is running.
            cmdStart.Enabled = false;
        }

        private void SAVE_SETTINGS()
        {
            try
            {
                string filepath = FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "psk.dat";
                // psk.dat holds two lines, the path and then "True" or "False" from the check box;
                // LOAD_SETTINGS reads them back by line position, so this order must match.
                clsFILE_THINGS.WRITE_TEXT_FILE(filepath, txtPSK.Text + STRING_THINGS.GetVb_CrLf + chkStart.Checked.ToString(), false);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("frmSOLAR.SAVE_SETTINGS(" + ex.ToString() + ")");
            }
        }

        private void cmdStop_Click(object sender, EventArgs e)
        {
            // Copying Stop's back color returns Start to the default look it had before it turned
            // red.
            cmdStart.BackColor = cmdStop.BackColor;
            cmdStart.Enabled = true;
            PskReporter.PSKstop = true;
        }

        private void LOAD_SETTINGS()
        {
            try
            {
                string filepath = FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "psk.dat";
                if (File.Exists(filepath))
                {
                    string[] readText = null;
                    readText = File.ReadAllLines(filepath);

                    for (int indexx = 0; indexx <= readText.GetUpperBound(0); indexx++)
                    {
                        if (readText[indexx].Length > 0)
                        {
                            if (indexx == 0)
                            {
                                txtPSK.Text = readText[indexx].ToString();
                            }
                            if (indexx == 1)
                            {
                                chkStart.Checked = Convert.ToBoolean(readText[indexx]);
                            }
                        }
                    }
                }

                if (chkStart.Checked)
                {
                    PskReporter.PSKstop = false;
                    clsPskReporter.START_PSK_PROCESS(txtPSK.Text);
                    cmdStart.BackColor = Color.Red;
                    cmdStart.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("frmSOLAR.LOAD_SETTINGS(" + ex.ToString() + ")");
            }
        }

        private void my_form_handlers() //add publish_data handles to the local form for data publishing using events
        {
            publish_data.PSK_DATA += new publish_data.PSK_DATAEventHandler(data_pull_PSK_DATA);
        }

        private void frmPSK_Load(object sender, EventArgs e)
        {
            my_form_handlers();
            LOAD_SETTINGS();
            // The window handle, as a string, is the key for the tabbed-form list; Activated and
            // FormClosing use the same key.
            clsFORM_THINGS.ADD_TABBED_FORM(this.Handle.ToString(), this.Text);
            clsFORM_THINGS.Form_position_On_Open(this, "", false);
        }


        private void data_pull_PSK_DATA(string data) //main event handler for all publish_data.Raise_PSK_DATA
        {
            try
            {
                // The event may be raised from another thread, so Invoke runs the label update on
                // the UI thread; any exception, such as one from a form that is already closing,
                // is dropped.
                this.Invoke(
                    new FORM_THINGS.enableupdate_Label_text(clsFORM_THINGS.update_Label_text),
                    new object[] { this.lblData, data });
            }
            catch { }
        }

        private void frmPSK_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // The stop flag is set before the settings are saved and the form leaves the
                // tabbed list.
                PskReporter.PSKstop = true;
                SAVE_SETTINGS();
                clsFORM_THINGS.Form_position_On_Close(this, "", false);
                clsFORM_THINGS.REMOVE_TABBED_FORM(this.Handle.ToString());
            }
            catch { }
        }

        private void frmPSK_Activated(object sender, EventArgs e)
        {
            try
            {
                clsFORM_THINGS.FOCUS_TABBED_FORM(this.Handle.ToString());
            }
            catch { }
        }

        #endregion form

        #region designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPSK));
            this.cmdStart = new Button();
            this.cmdStop = new Button();
            this.txtPSK = new TextBox();
            this.label1 = new Label();
            this.chkStart = new CheckBox();
            this.lblData = new Label();
            this.panel1 = new Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdStart
            // 
            this.cmdStart.Location = new Point(240, 48);
            this.cmdStart.Name = "cmdStart";
            this.cmdStart.Size = new Size(75, 23);
            this.cmdStart.TabIndex = 0;
            this.cmdStart.Text = "Start";
            this.cmdStart.UseVisualStyleBackColor = true;
            this.cmdStart.Click += new EventHandler(this.cmdStart_Click);
            // 
            // cmdStop
            // 
            this.cmdStop.Location = new Point(321, 48);
            this.cmdStop.Name = "cmdStop";
            this.cmdStop.Size = new Size(75, 23);
            this.cmdStop.TabIndex = 1;
            this.cmdStop.Text = "Stop";
            this.cmdStop.UseVisualStyleBackColor = true;
            this.cmdStop.Click += new EventHandler(this.cmdStop_Click);
            // 
            // txtPSK
            // 
            this.txtPSK.Location = new Point(15, 22);
            this.txtPSK.Name = "txtPSK";
            this.txtPSK.Size = new Size(381, 20);
            this.txtPSK.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 4);
            this.label1.Name = "label1";
            this.label1.Size = new Size(81, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Path to PSK file";
            // 
            // chkStart
            // 
            this.chkStart.AutoSize = true;
            this.chkStart.Location = new Point(15, 53);
            this.chkStart.Name = "chkStart";
            this.chkStart.Size = new Size(158, 17);
            this.chkStart.TabIndex = 4;
            this.chkStart.Text = "Start PSK File on form load?";
            this.chkStart.UseVisualStyleBackColor = true;
            // 
            // lblData
            // 
            this.lblData.Dock = DockStyle.Top;
            this.lblData.Location = new Point(0, 0);
            this.lblData.Name = "lblData";
            this.lblData.Size = new Size(408, 85);
            this.lblData.TabIndex = 5;
            this.lblData.Text = "data";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chkStart);
            this.panel1.Controls.Add(this.cmdStart);
            this.panel1.Controls.Add(this.cmdStop);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txtPSK);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 88);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(408, 77);
            this.panel1.TabIndex = 6;
            // 
            // frmPSK
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(408, 165);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblData);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new Size(424, 204);
            this.Name = "frmPSK";
            this.Text = "PSK";
            this.Activated += new EventHandler(this.frmPSK_Activated);
            this.FormClosing += new FormClosingEventHandler(this.frmPSK_FormClosing);
            this.Load += new EventHandler(this.frmPSK_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion designer

    }
}
