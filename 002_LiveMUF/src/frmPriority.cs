/*
 * A form shows and changes CPU thread priorities for four task groups keyed "APP", "NET", "CALC"
 * and "MAP". On load it registers with FORM_THINGS under its window handle string, fills each
 * drop-down with strPriorityNames, and shows the value returned by APP_THINGS.GetPriority called
 * with true. Update converts each chosen name with string_priority and passes it to GetPriority
 * with false. Activation and closing focus or remove the FORM_THINGS entry under the same handle
 * string.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Live_MUF
{
    public partial class frmPriority : System.Windows.Forms.Form
    {
        FORM_THINGS clsFORM_THINGS = new FORM_THINGS();
        APP_THINGS clsAPP_THINGS = new APP_THINGS();
        public frmPriority()
        {
            this.Load += frmPriority_Load;
            this.Activated += frmPriority_Activated;
            this.FormClosing += frmPriority_FormClosing;
            InitializeComponent();
        }

        private void cmdUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                APP_THINGS.GetPriority("APP", clsAPP_THINGS.string_priority(this.cboApp.Text), false);
                APP_THINGS.GetPriority("NET", clsAPP_THINGS.string_priority(this.cboNet.Text), false);
                APP_THINGS.GetPriority("CALC", clsAPP_THINGS.string_priority(this.cboCalc.Text), false);
                APP_THINGS.GetPriority("MAP", clsAPP_THINGS.string_priority(this.cboMap.Text), false);
                // Stamps the title with the UTC time of the update, for example "Priorities
                // set(14:05z)".
                this.Text = "Priorities set(" + STRING_THINGS.DATE_TO_STR(DateTime.UtcNow, "HH:mm") + "z)";
            }
            catch (Exception ex)
            {
            }
        }

        private void frmPriority_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // The key must be the same handle string that was registered in frmPriority_Load.
                clsFORM_THINGS.REMOVE_TABBED_FORM(this.Handle.ToString());
            }
            catch (Exception ex)
            {
            }
        }

        private void frmPriority_Activated(object sender, EventArgs e)
        {
            try
            {
                clsFORM_THINGS.FOCUS_TABBED_FORM(this.Handle.ToString());
            }
            catch (Exception ex)
            {
            }
        }
        private void my_form_handlers()
        {

        }
        private void frmPriority_Load(object sender, EventArgs e)
        {
            try
            {
                my_form_handlers();
                // The handle string is the key that the Activated and FormClosing handlers also
                // use.
                clsFORM_THINGS.ADD_TABBED_FORM(this.Handle.ToString(), "Priorities");
                cboApp.Items.AddRange(clsAPP_THINGS.strPriorityNames);
                cboNet.Items.AddRange(clsAPP_THINGS.strPriorityNames);
                cboCalc.Items.AddRange(clsAPP_THINGS.strPriorityNames);
                cboMap.Items.AddRange(clsAPP_THINGS.strPriorityNames);
                // The lists are filled first because these are DropDownList boxes, whose Text only
                // takes a value that matches one of their items.
                this.cboApp.Text = APP_THINGS.GetPriority("APP", System.Threading.ThreadPriority.Normal, true).ToString();
                this.cboNet.Text = APP_THINGS.GetPriority("NET", System.Threading.ThreadPriority.Normal, true).ToString();
                this.cboCalc.Text = APP_THINGS.GetPriority("CALC", System.Threading.ThreadPriority.Normal, true).ToString();
                this.cboMap.Text = APP_THINGS.GetPriority("MAP", System.Threading.ThreadPriority.Normal, true).ToString();
                // Places the form at the top-left corner of the screen.
                this.Top = 0;
                this.Left = 0;
            }
            catch (Exception ex)
            {

            }
        }
    }
}
