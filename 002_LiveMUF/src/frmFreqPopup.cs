/*
 * A borderless popup of preset frequency buttons; clicking one converts its caption to a number,
 * raises the logger frequency event and closes the popup. On Load, the screen position is read
 * from AccessibleName (top) and AccessibleDescription (left). AccessibleName is then replaced with
 * the form's Text, and that value is sent with the chosen frequency.
 */
using Live_MUF;
using System;
using System.Windows.Forms;

namespace Live_MUF
{
    public partial class frmFreqPopup : Form
    {
        private void cmdFreqs_Click(object sender, EventArgs e)
        {
            try
            {
                // Every frequency button shares this handler, so the caption alone, such as
                // "14.05", decides the value sent.
                publish_data.Raise_LOGGER_FREQ_FROM_CAT(NUMBER_THINGS.STR_TO_NUM(((Button)sender).Text), this.AccessibleName, false);
                Close();
            }
            catch
            {
            }
        }

        private void cmdExit_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch
            {
            }
        }

        private void my_form_handlers()
        {
        }

        public frmFreqPopup()
        {
            Load += frmFreqPopup_Load;

            InitializeComponent();
        }

        private void frmFreqPopup_Load(object sender, EventArgs e)
        {
            try
            {
                my_form_handlers();

                // Both position values must be read before the next lines overwrite
                // AccessibleName.
                Top = Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(this.AccessibleName));
                Left = Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(this.AccessibleDescription));
                this.AccessibleName = this.Text;        // save into accessible name
            }
            catch
            {
            }
        }
    }
}
