/*
 * Shows a topmost list of commands read from a text file and hands the chosen one to the rest of
 * the program. Load restores the window position, fills the list with load_list and registers the
 * form in the tabbed-form list under its handle string. The form title chooses both the file,
 * through REPLACE_DXC, and the three-letter tag sent with the command. Enter or a double-click
 * passes the selected line to SELECT_COMMAND, which publishes it through publish_data and closes
 * the form. Closing saves the position and removes the form from the tabbed-form list.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Live_MUF
{
    // VB 'commands.vb': Sub-Form list of Commands listview
    // KST or DXC
    public class frmCommands : Form
    {
        FORM_THINGS clsFORM_THINGS = new FORM_THINGS();

        /// <summary>
        /// SizeChanged is attached before InitializeComponent sets the client size, so its handler
        /// can run before the list has a column. The handler's try/catch absorbs that.
        /// </summary>
        public frmCommands() : base()
        {
            SizeChanged += frmCommands_SizeChanged;
            Load += frmCommands_Load;
            Activated += frmCommands_Activated;
            FormClosing += frmCommands_FormClosing;

            InitializeComponent();
        }

        // VB.NET COMPLIANT
        private void frmCommands_FormClosing(object sender, FormClosingEventArgs e)
        {
            // VB.NET SAVE our stuff
            try
            {
                clsFORM_THINGS.Form_position_On_Close(this, "", false);
                // This is the same handle-string key that ADD_TABBED_FORM used in Load.
                clsFORM_THINGS.REMOVE_TABBED_FORM(this.Handle.ToString());
            }
            catch
            {
            }
        }

        private void frmCommands_Activated(object sender, EventArgs e)
        {
            try
            {
                clsFORM_THINGS.FOCUS_TABBED_FORM(this.Handle.ToString());
            }
            catch
            {
            }
        }

        private void my_form_handlers()
        {            
        }

        // VB.NET COMPLIANT
        private void frmCommands_Load(object sender, EventArgs e)
        {
            // VB.NET LOAD our stuff
            try
            {
                my_form_handlers();
                clsFORM_THINGS.Form_position_On_Open(this, "", false);

                // The list is filled before registration. The ADD_TABBED_FORM call has its own
                // try, so a failure there is swallowed and the loaded list stays.
                load_list(lstCommands);
                // ADDED AFTER INITIAL BUILD OF AP
                try
                {
                    clsFORM_THINGS.ADD_TABBED_FORM(this.Handle.ToString(), this.Text);
                }
                catch
                {
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Maps a title to a command file name by its first two letters, e.g. "DX..." gives "DXC
        /// Commands" and "KS..." gives "KST Commands". Other titles are used as they are. A title
        /// under two characters throws in Substring and is also returned unchanged.
        /// </summary>
        private string REPLACE_DXC(string s)
        {
            try
            {
                if (s.Substring(0, 2) == "DX")
                {
                    return "DXC Commands";
                }
                else if (s.Substring(0, 2) == "KS")
                {
                    return "KST Commands";
                }
                return s;
            }
            catch
            {
                return s;
            }
        }

        private void load_list(ListView listToDo)
        {
            // VB load_list()
            try
            {
                listToDo.Items.Clear();
                string strMyDetails = null;
                // The file is Commands/<name>.txt under the base path, read with the system
                // default encoding.
                if (File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseMufPath + @"Commands/" + REPLACE_DXC(this.Text) + ".txt"))
                {
                    ColumnHeader objHeader = null;
                    StreamReader qs = new StreamReader(File.OpenRead(FILE_THINGS.clsFILE_PATHS.strBaseMufPath + @"Commands/" + REPLACE_DXC(this.Text) + ".txt"), System.Text.Encoding.Default);
                    qs.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);

                    // The single column is added only when the file exists, and the width step
                    // after sorting depends on it.
                    objHeader = new ColumnHeader();
                    objHeader.Text = "Commands";
                    objHeader.Width = this.Width;
                    listToDo.Columns.Add(objHeader);

                    // Each line is trimmed. Blank lines and any line containing "#" anywhere are
                    // skipped, so "SH/DX #spots" is dropped entirely.
                    while (qs.Peek() > -1)
                    {
                        // VB: Get the string remove leading and duplicate spaces.
                        strMyDetails = Convert.ToString(qs.ReadLine()).Trim(); if (strMyDetails.IndexOf("#") == -1 & strMyDetails.Length > 0)
                        {
                            ListViewItem lvi = new ListViewItem();
                            lvi.Text = strMyDetails;
                            listToDo.Items.Add(strMyDetails);
                        }
                    }

                    qs.Close();
                    qs = null;
                }
                // The whole list is sorted ascending after loading, so file order is not kept.
                listToDo.Sorting = SortOrder.Ascending;
                listToDo.Sort();
                // Keeps the column 30 pixels narrower than the form, the same rule
                // frmCommands_SizeChanged applies on resize.
                listToDo.Columns[0].Width = (this.Width - 30);
            }
            catch(Exception ex)
            {
                ERROR_THINGS clsERROR = new ERROR_THINGS();
                clsERROR.ERR_HND(@"frmCommands.load_list(" + ex.ToString() + ")");
            }
        }

        private void SELECT_COMMAND(string strText)
        {
            try
            {
                // The title is padded with three spaces before three characters are taken. So "DXC
                // Commands" gives "DXC", and a one-letter title such as "K" gives "K" plus two
                // spaces without throwing.
                publish_data.Raise_FORM_DATA(strText, "COMMAND", (this.Text + "   ").Substring(0, 3), "", 0d);
                Close();
            }
            catch (Exception ex)
            {
                ERROR_THINGS clsERROR = new ERROR_THINGS();
                clsERROR.ERR_HND(@"frmCommands.SELECT_COMMAND(" + ex.ToString() + ")");
            }
        }

        private void lstCommands_KeyPress(object sender, KeyPressEventArgs e)
        {
            // VB lstCommands_KeyPress()
            try
            {
                // Character code 13 is carriage return, sent by Enter. With a selection the
                // command is sent; with or without one, the form then closes.
                if (STRING_THINGS.STR_TO_ASC(e.KeyChar.ToString()) == 13)
                {
                    // Return Key
                    if (lstCommands.SelectedItems.Count > 0)
                    {
                        string column1 = Convert.ToString(lstCommands.SelectedItems[0].SubItems[0].Text) + " ";
                        // DO IT
                        SELECT_COMMAND(column1);
                        // OK
                        e.Handled = true;
                    }
                    // SAFETY
                    e.Handled = true;
                    // CLOSE
                    Close();
                }
            }
            catch
            {
            }
        }

        private void lstCommands_DoubleClick(object sender, EventArgs e)
        {
            // VB lstCommands_DoubleClick()
            try
            {
                if (lstCommands.SelectedItems.Count > 0)
                {
                    // A trailing space is appended to the selected text before it is sent.
                    string column1 = Convert.ToString(lstCommands.SelectedItems[0].SubItems[0].Text) + " ";
                    // DO IT
                    SELECT_COMMAND(column1);
                    // CLOSE
                    Close();
                }
            }
            catch
            {
            }
        }

        private void frmCommands_SizeChanged(object sender, EventArgs e)
        {
            // VB frmCommands_SizeChanged()
            try 
            {
                lstCommands.Columns[0].Width = (this.Width - 30);
            }
            catch
            {
            }
        }
        #region " Windows Form Designer generated code"
        /// <summary>
        /// Releases the designer container, which owns the tooltip, and then always lets the base
        /// form dispose.
        /// </summary>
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

        /// <summary>
        /// Builds a single-selection details-view list that fills the form. The title starts as
        /// "Commands", which REPLACE_DXC passes through unchanged, giving "Commands.txt".
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCommands));
            this.lstCommands = new ListView_Sort();
            System.Windows.Forms.ToolTip ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // lstCommands
            // 
            this.lstCommands.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstCommands.FullRowSelect = true;
            this.lstCommands.Location = new System.Drawing.Point(0, 0);
            this.lstCommands.MultiSelect = false;
            this.lstCommands.Name = "lstCommands";
            this.lstCommands.Size = new System.Drawing.Size(250, 157);
            this.lstCommands.TabIndex = 48;
            ToolTip1.SetToolTip(this.lstCommands, "Double left click or hit the return key to get command");
            this.lstCommands.UseCompatibleStateImageBehavior = false;
            this.lstCommands.View = System.Windows.Forms.View.Details;
            // 
            // frmCommands
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(250, 157);
            this.Controls.Add(this.lstCommands);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmCommands";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Commands";
            this.TopMost = true;
            this.lstCommands.KeyPress += lstCommands_KeyPress;
            this.lstCommands.DoubleClick += lstCommands_DoubleClick;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        System.ComponentModel.IContainer components;
        private ListView_Sort lstCommands = null;
    }
}
