/*
 * Keeps an editable list of callsigns that is read and written through BAD_CALLS.GetName, under a
 * key cut from the form title. Load derives the key, registers the form with FORM_THINGS by its
 * handle string, restores its position and fills the list box. Add and Remove both go through
 * SAVE_LIST, which edits the box, copies it to an array, stores it, starts the settings saver and
 * reloads. Activated and FormClosing reuse the same handle string to focus and unregister the
 * form, and empty catch blocks end any failing step silently.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace Live_MUF
{
    public partial class frmBadSpotters : Form
    {
        private FORM_THINGS clsFORM_THINGS = new FORM_THINGS();

        /// <summary>
        /// Key for position and list storage; stays "" if Load cannot derive it.
        /// </summary>
        private string strType = "";

        public frmBadSpotters()
        {
            Load += new EventHandler(frmBadSpotters_Load);
            FormClosing += new FormClosingEventHandler(frmBadSpotters_FormClosing);
            Activated += new EventHandler(frmBadSpotters_Activated);
            InitializeComponent();
        }

        private void frmBadSpotters_Activated(object sender, EventArgs e)
        {
            try
            {
                clsFORM_THINGS.FOCUS_TABBED_FORM(this.Handle.ToString());
            }
            catch
            {
            }
        }

        private void frmBadSpotters_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Position is saved under strType before the form is unregistered with the handle
                // string used in Load.
                clsFORM_THINGS.Form_position_On_Close(this, strType, false);
                clsFORM_THINGS.REMOVE_TABBED_FORM(this.Handle.ToString());
            }
            catch
            {
            }
        }

        private void my_form_handlers()
        {
        }

        private void frmBadSpotters_Load(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    my_form_handlers();
                    // With the title "Bad Spotters" this gives "Spo". A title shorter than seven
                    // characters throws here, and the inner catch lets LOAD_LIST still run with
                    // strType "".
                    strType = this.Text.Substring(4, 3);
                    clsFORM_THINGS.ADD_TABBED_FORM(this.Handle.ToString(), this.Text);
                    clsFORM_THINGS.Form_position_On_Open(this, strType, false);
                }
                catch
                {
                }

                LOAD_LIST();
            }
            catch
            {
            }
        }

        private void LOAD_LIST()
        {
            try
            {
                lstBadSpotter.Items.Clear();
                string[] sb = BAD_CALLS.GetName(strType, BAD_CALLS.sBd1, true);

                for (int i = 0, loopTo = sb.GetUpperBound(0); i <= loopTo; i++)
                {
                    // Entries of zero or one character, including the "" that SAVE_LIST stores for
                    // an empty list, are not shown.
                    if (sb[i].Length > 1)
                        lstBadSpotter.Items.Add(sb[i]);
                }
            }
            catch
            {
            }
        }

        private void SAVE_LIST(bool deletecall)
        {
            try
            {
                string x = null;
                var i = 0;
                x = txtBadSpotter.Text.Trim().ToUpper();
                try
                {
                    // need to check if call is already in the list
                    bool found = false;
                    // The duplicate search runs only for calls longer than one character, so a
                    // shorter entry is added unchecked.
                    if (x.Length > 1)
                    {
                        for (i = 0; i <= lstBadSpotter.Items.Count - 1; i++)
                        {
                            string zz = lstBadSpotter.Items[i].ToString();
                            if (x == zz)
                            {
                                found = true;
                                break;
                            }
                        }
                    }

                    // This also runs for Remove: an absent call is added here, then dropped by the
                    // copy below.
                    if (!found)
                        lstBadSpotter.Items.Add(x);
                }
                catch
                {
                }

                // The capacity is fixed at 1001. More items throw here, and the outer catch then
                // skips storing and reloading.
                var i2 = new string[1001];
                int i1 = 0;
                i2[0] = "";
                i = 0;
                for (var loopTo1 = lstBadSpotter.Items.Count - 1; i <= loopTo1; i++)
                {
                    string zz = lstBadSpotter.Items[i].ToString();
                    // With deletecall set, every item equal to x is left out of the copy.
                    if (!(x == zz & deletecall))
                    {
                        i2[i1] = zz;
                        i1 += 1;
                    }
                }

                // Shrinks the array to the copied count. For example, three items with one removed
                // gives i1 = 2, then 1, so the length is 2. If nothing was copied, one "" element
                // remains, which is why i2[0] was set.
                if (i1 > 0)
                    i1 -= 1;

                Array.Resize(ref i2, i1 + 1);
                // This is the same call LOAD_LIST makes, but passing the rebuilt array and false.
                BAD_CALLS.GetName(strType, i2, false);

                var c = new CLOSE_APP();
                c.SETTINGS_SAVER_STARTER();
                // Reloading shows what BAD_CALLS now returns, not the edited box.
                LOAD_LIST();
            }
            catch
            {
            }
        }

        private void cmdAdd_Click(object sender, EventArgs e)
        {
            SAVE_LIST(false);
            txtBadSpotter.Text = "";
        }

        private void cmdRemove_Click(object sender, EventArgs e)
        {
            SAVE_LIST(true);
            txtBadSpotter.Text = "";
        }

        private void lstBadSpotter_Click(object sender, EventArgs e)
        {
            try
            {
                // A click with no selection gives SelectedIndex -1. The indexer then throws and
                // the text box keeps its text.
                txtBadSpotter.Text = lstBadSpotter.Items[lstBadSpotter.SelectedIndex].ToString();
            }
            catch
            {
            }
        }

        private void cmdExit_Click(object sender, EventArgs e)
        {
            try
            {
                // Close raises FormClosing, which saves the position.
                Close();
            }
            catch
            {
            }
        }
    }
}
