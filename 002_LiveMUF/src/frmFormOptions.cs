/*
 * Shows seven display and DX cluster preferences as check boxes, loads them from the shared
 * USER_THINGS.GetUserWindow record when the form loads, and writes them back when UPDATE is
 * clicked. The form also keeps an entry in a tabbed-form list through FORM_THINGS, keyed by its
 * window handle string. The entry is added on load, focused on activation and removed on closing.
 * After an update, the settings saver is started and the title shows the UTC time.
 */
using System;
using System.Windows.Forms;

namespace Live_MUF
{
    public class frmFormOptions : Form
    {
        /// <summary>
        /// Shared by the load, activate and closing handlers, which all pass Handle.ToString() as
        /// the key so they refer to the same tab entry.
        /// </summary>
        private FORM_THINGS clsFORM_THINGS = new FORM_THINGS();

        public frmFormOptions()
        {
            this.Load += new EventHandler(this.frmFormOptions_Load);
            this.Activated += new EventHandler(this.frmFormOptions_Activated);
            this.FormClosing += new FormClosingEventHandler(this.frmFormOptions_FormClosing);
            this.InitializeComponent();
        }

        private void frmFormOptions_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Any error is swallowed so a problem in the tab list cannot stop the form from
                // closing.
                clsFORM_THINGS.REMOVE_TABBED_FORM(this.Handle.ToString());
            }
            catch
            {
            }
        }

        private void frmFormOptions_Activated(object sender, EventArgs e)
        {
            try
            {
                // Errors are ignored here as well, so activation always goes ahead even if the tab
                // entry cannot be focused.
                clsFORM_THINGS.FOCUS_TABBED_FORM(this.Handle.ToString());
            }
            catch
            {
            }
        }

        private void my_form_handlers()
        {
        }

        private void frmFormOptions_Load(object sender, EventArgs e)
        {
            try
            {
                my_form_handlers();
                try
                {
                    // This has its own try block, so a failure to register the tab still lets the
                    // check boxes below be filled.
                    clsFORM_THINGS.ADD_TABBED_FORM(this.Handle.ToString(), "Form Options");
                }
                catch
                {
                }
                // Places the window at the top-left corner each time it loads, whatever its last
                // position was.
                this.Top = 0;
                this.Left = 0;
                chkFormsAutoScroll.Checked = USER_THINGS.GetUserWindow.boolFormsAutoScroll;
                chkLoadLastWindows.Checked = USER_THINGS.GetUserWindow.chkLoadLastWindows;
                chkAntiFlicker.Checked = USER_THINGS.GetUserWindow.chkAntiFlicker;
                blnUseLongSpotterCall.Checked = USER_THINGS.GetUserWindow.blnUseLongSpotterCall;
                chkMinToTray.Checked = USER_THINGS.GetUserWindow.chkMinToTray;
                blnUse30charInfo.Checked = USER_THINGS.GetUserWindow.blnUse30charInfo;
                blnUseMufDefaults.Checked = USER_THINGS.GetUserWindow.blnUseMufDefaults;
            }
            catch (Exception ex)
            {
                ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
                clsERROR_THINGS.ERR_HND_MSG(ex.ToString(), "frmFormOptions.frmFormOptions_Load(" + ex.ToString() + ")");
            }
        }

        private void cmdUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                // The record is read into a local and every field is changed. It is then assigned
                // back through the property, so the setter receives the whole updated record.
                USER_THINGS.User_WindowsData getUserWindow = USER_THINGS.GetUserWindow;
                getUserWindow.boolFormsAutoScroll = chkFormsAutoScroll.Checked;
                getUserWindow.chkLoadLastWindows = chkLoadLastWindows.Checked;
                getUserWindow.chkAntiFlicker = chkAntiFlicker.Checked;
                getUserWindow.blnUseLongSpotterCall = blnUseLongSpotterCall.Checked;
                getUserWindow.chkMinToTray = chkMinToTray.Checked;
                getUserWindow.blnUse30charInfo = blnUse30charInfo.Checked;
                getUserWindow.blnUseMufDefaults = blnUseMufDefaults.Checked;
                USER_THINGS.GetUserWindow = getUserWindow;
                CLOSE_APP clsCLOSE_APP = new CLOSE_APP();
                // Runs only after the record has been assigned back, so the saver sees the new
                // values.
                clsCLOSE_APP.SETTINGS_SAVER_STARTER();
                // Any '.' in the formatted time becomes ':'. For example, "14.05" gives the title
                // "Settings updated (14:05z)", with z marking UTC.
                this.Text = "Settings updated (" + STRING_THINGS.DATE_TO_STR(DateTime.UtcNow, "HH:mm").Replace(".", ":") + "z)";
            }
            catch (Exception ex)
            {
                ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
                clsERROR_THINGS.ERR_HND_MSG(ex.ToString(), "frmFormOptions.cmdUpdate_Click(" + ex.ToString() + ")");
            }
        }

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
                // Runs in finally, so the base form is disposed even if disposing the components
                // throws.
                base.Dispose(disposing);
            }
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox chkFormsAutoScroll;
        private System.Windows.Forms.CheckBox chkLoadLastWindows;
        private System.Windows.Forms.CheckBox chkAntiFlicker;
        private System.Windows.Forms.CheckBox blnUseLongSpotterCall;
        private System.Windows.Forms.CheckBox chkMinToTray;
        private System.Windows.Forms.CheckBox blnUse30charInfo;
        private System.Windows.Forms.CheckBox blnUseMufDefaults;

        /// <summary>
        /// The button and tooltip are locals here. The tooltip is created with the components
        /// container, so Dispose releases it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Button cmdUpdate;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFormOptions));
            this.chkFormsAutoScroll = new System.Windows.Forms.CheckBox();
            this.chkLoadLastWindows = new System.Windows.Forms.CheckBox();
            this.chkAntiFlicker = new System.Windows.Forms.CheckBox();
            this.blnUseLongSpotterCall = new System.Windows.Forms.CheckBox();
            this.chkMinToTray = new System.Windows.Forms.CheckBox();
            this.blnUse30charInfo = new System.Windows.Forms.CheckBox();
            this.blnUseMufDefaults = new System.Windows.Forms.CheckBox();
            cmdUpdate = new System.Windows.Forms.Button();
            System.Windows.Forms.ToolTip toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // cmdUpdate
            // 
            cmdUpdate.Location = new System.Drawing.Point(58, 148);
            cmdUpdate.Name = "cmdUpdate";
            cmdUpdate.Size = new System.Drawing.Size(152, 24);
            cmdUpdate.TabIndex = 7;
            cmdUpdate.Text = "&UPDATE";
            cmdUpdate.Click += new System.EventHandler(this.cmdUpdate_Click);
            // 
            // chkFormsAutoScroll
            // 
            this.chkFormsAutoScroll.Location = new System.Drawing.Point(8, 1);
            this.chkFormsAutoScroll.Name = "chkFormsAutoScroll";
            this.chkFormsAutoScroll.Size = new System.Drawing.Size(136, 22);
            this.chkFormsAutoScroll.TabIndex = 0;
            this.chkFormsAutoScroll.Text = "Auto Scroll Windows?";
            toolTip1.SetToolTip(this.chkFormsAutoScroll, "With this ticked the telnet and data windows will automatically scroll to the bot" +
        "tom on incoming data");
            // 
            // chkLoadLastWindows
            // 
            this.chkLoadLastWindows.Location = new System.Drawing.Point(8, 23);
            this.chkLoadLastWindows.Name = "chkLoadLastWindows";
            this.chkLoadLastWindows.Size = new System.Drawing.Size(233, 21);
            this.chkLoadLastWindows.TabIndex = 1;
            this.chkLoadLastWindows.Text = "Reload last open windows on app restart?";
            toolTip1.SetToolTip(this.chkLoadLastWindows, "On application exit remember the open windows for the next time the app is reload" +
        "ed");
            // 
            // chkAntiFlicker
            // 
            this.chkAntiFlicker.Location = new System.Drawing.Point(8, 44);
            this.chkAntiFlicker.Name = "chkAntiFlicker";
            this.chkAntiFlicker.Size = new System.Drawing.Size(233, 18);
            this.chkAntiFlicker.TabIndex = 2;
            this.chkAntiFlicker.Text = "Enable anti flicker?";
            toolTip1.SetToolTip(this.chkAntiFlicker, "Enabled this will stop flicker on the DXC / Data windows.\r\nOptional as this might" +
        " produce flickering in other apps.");
            // 
            // blnUseLongSpotterCall
            // 
            this.blnUseLongSpotterCall.Location = new System.Drawing.Point(8, 80);
            this.blnUseLongSpotterCall.Name = "blnUseLongSpotterCall";
            this.blnUseLongSpotterCall.Size = new System.Drawing.Size(268, 20);
            this.blnUseLongSpotterCall.TabIndex = 4;
            this.blnUseLongSpotterCall.Text = "Enable  DXC 12 character spotter callsigns?";
            toolTip1.SetToolTip(this.blnUseLongSpotterCall, "Enabled will use 12 character DXC spotter length throughout the application");
            // 
            // chkMinToTray
            // 
            this.chkMinToTray.Location = new System.Drawing.Point(8, 62);
            this.chkMinToTray.Name = "chkMinToTray";
            this.chkMinToTray.Size = new System.Drawing.Size(233, 18);
            this.chkMinToTray.TabIndex = 3;
            this.chkMinToTray.Text = "Minimize uses sys tray?";
            toolTip1.SetToolTip(this.chkMinToTray, resources.GetString("chkMinToTray.ToolTip"));
            // 
            // blnUse30charInfo
            // 
            this.blnUse30charInfo.Location = new System.Drawing.Point(8, 100);
            this.blnUse30charInfo.Name = "blnUse30charInfo";
            this.blnUse30charInfo.Size = new System.Drawing.Size(268, 20);
            this.blnUse30charInfo.TabIndex = 5;
            this.blnUse30charInfo.Text = "Enable  DXC 30 character spot info?";
            toolTip1.SetToolTip(this.blnUse30charInfo, "Enabled will use 30 character DXC spot info instead of 27.\r\nWarning, some dxc use" +
        " the last 3 characters for dxcc info so when calculating the prop mode dxcc ES=fa" +
        "lse spots!");
            // 
            // blnUseMufDefaults
            // 
            this.blnUseMufDefaults.Location = new System.Drawing.Point(8, 120);
            this.blnUseMufDefaults.Name = "blnUseMufDefaults";
            this.blnUseMufDefaults.Size = new System.Drawing.Size(268, 20);
            this.blnUseMufDefaults.TabIndex = 6;
            this.blnUseMufDefaults.Text = "Enable default MUF settings?";
            toolTip1.SetToolTip(this.blnUseMufDefaults, "Enabled will set MUF settings to N0CALL defaults.");
            // 
            // frmFormOptions
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(288, 176);
            this.Controls.Add(this.blnUseMufDefaults);
            this.Controls.Add(this.blnUse30charInfo);
            this.Controls.Add(this.chkMinToTray);
            this.Controls.Add(this.blnUseLongSpotterCall);
            this.Controls.Add(this.chkAntiFlicker);
            this.Controls.Add(this.chkLoadLastWindows);
            this.Controls.Add(this.chkFormsAutoScroll);
            this.Controls.Add(cmdUpdate);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(296, 207);
            this.Name = "frmFormOptions";
            this.Text = "Form Options";
            this.ResumeLayout(false);

        }
    }
}
