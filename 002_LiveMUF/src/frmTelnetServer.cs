/*
 * Edits the settings of the telnet server record keyed by the first three characters of the form's
 * title. Load places the form, registers it as a tab and copies the record's fields into the
 * controls. Save copies the controls back into the record, hands it back through GetName with
 * false, stamps the save time on lblSettings, then starts a background thread that saves settings
 * and raises the enable event. Closing stores the form position and removes the tab.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace Live_MUF
{
    public partial class frmTelnetServer : Form
    {
        /// <summary>
        /// Key for GetName and the form-position calls; Load sets it before LOAD_CURRENT_SETTINGS
        /// reads it.
        /// </summary>
        string strConnType;
        
        private FORM_THINGS clsFORM_THINGS = new FORM_THINGS();

        private void frmTelnetServer_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                clsFORM_THINGS.Form_position_On_Close(this, strConnType, false);
                clsFORM_THINGS.REMOVE_TABBED_FORM(this.Handle.ToString());
                // After this, Activated's call would throw, and its empty catch would swallow it.
                clsFORM_THINGS = null;
            }
            catch { }
        }

        private void frmTelnetServer_Activated(object sender, EventArgs e)
        {
            try { clsFORM_THINGS.FOCUS_TABBED_FORM(this.Handle.ToString()); } catch { }
        }

        private void my_form_handlers()
        {
           
        }

        private void frmTelnetServer_Load(object sender, EventArgs e)
        {
            try
            {
                my_form_handlers();
                this.Left = 0;
                this.Top = 0;
                // Text is set to "Telnet Server" in InitializeComponent, so this yields "Tel"; a
                // title shorter than three characters would throw and skip the rest of this block.
                strConnType = this.Text.Substring(0, 3);
                clsFORM_THINGS.Form_position_On_Open(this, strConnType, false);
                clsFORM_THINGS.ADD_TABBED_FORM(this.Handle.ToString(), "Telnet Server");
            }
            catch { }
            
            // Kept in its own try so the controls are still filled if positioning or tab
            // registration fails.
            try { LOAD_CURRENT_SETTINGS();} catch { }
        }

        private void LOAD_CURRENT_SETTINGS()
        {
            try
            {
                // Reads the record for strConnType from sTss with the flag true; each field below
                // maps one-to-one onto a control, matching the order used in
                // SET_TELNET_CURRENT_CONNECTION.
                var tsstemp = Live_MUF_SOCKET_SERVER.GetName(strConnType, Live_MUF_SOCKET_SERVER.sTss, true);

                chkenabled.Checked = tsstemp.enabled;
                chkConnectOnStart.Checked = tsstemp.ConnectOnStart;
                chkread_only.Checked = tsstemp.read_only;
                chkechoBack.Checked = tsstemp.echoBack;
                chkServerEcho.Checked = tsstemp.serverEcho;
                chkRequiresLogin.Checked = tsstemp.loginRequired;
                txtCallsign.Text = tsstemp.Callsign;
                txtPassword.Text = tsstemp.password;
                txtPort.Text = tsstemp.port.ToString();
                chkUserFilters.Checked = tsstemp.use_filters;
                Push_MUF.Checked = tsstemp.Push_MUF;
                Use_Pipe.Checked = tsstemp.Use_Pipe;
                chkMireNex.Checked = tsstemp.chkMireNex;
                ipv6.Checked = tsstemp.ipv6;
                onlyskimmer.Checked = tsstemp.onlyskimmer;
                onlyFML.Checked = tsstemp.onlyFML;
                onlyDX.Checked = tsstemp.onlyDX;
            }
            catch (Exception ex)
            {
                ERROR_THINGS clsERR = new ERROR_THINGS();
                clsERR.ERR_HND("frmTelnetServer.LOAD_CURRENT_SETTINGS(" + ex.ToString() + ")");
            }
        }

        private void SET_TELNET_CURRENT_CONNECTION()
        {
            try
            {
                var tsstemp = Live_MUF_SOCKET_SERVER.GetName(strConnType, Live_MUF_SOCKET_SERVER.sTss, true);
                tsstemp.enabled = chkenabled.Checked;
                tsstemp.ConnectOnStart = chkConnectOnStart.Checked;
                tsstemp.read_only = chkread_only.Checked;
                tsstemp.echoBack = chkechoBack.Checked;
                tsstemp.serverEcho = chkServerEcho.Checked;
                tsstemp.loginRequired = chkRequiresLogin.Checked;
                tsstemp.Callsign = txtCallsign.Text;
                tsstemp.password = txtPassword.Text;
                // A non-numeric or out-of-range port throws here, so the catch runs and nothing
                // below happens: the record is not handed back, the label is not updated and no
                // save thread starts.
                tsstemp.port = Convert.ToInt32(txtPort.Text);
                tsstemp.use_filters = chkUserFilters.Checked;
                tsstemp.Push_MUF = Push_MUF.Checked;
                tsstemp.Use_Pipe = Use_Pipe.Checked;
                tsstemp.chkMireNex = chkMireNex.Checked;
                tsstemp.ipv6 = ipv6.Checked;
                tsstemp.onlyskimmer = onlyskimmer.Checked;
                tsstemp.onlyFML = onlyFML.Checked;
                tsstemp.onlyDX = onlyDX.Checked;

                // The same lookup with false and the edited record in place of sTss.
                Live_MUF_SOCKET_SERVER.GetName(strConnType, tsstemp, false);
                
                // For a save at 14:05 UTC the label reads "Settings Saved (14:05z)".
                lblSettings.Text = "Settings Saved (" + STRING_THINGS.DATE_TO_STR(DateTime.UtcNow, "HH:mm") + "z)";

                // Started only after the record is handed back, so the thread works with the
                // edited values.
                LOCAL_SAVER_STARTER();
            }
            catch (Exception ex)
            {
                ERROR_THINGS clsERR = new ERROR_THINGS();
                clsERR.ERR_HND("frmTelnetServer.SET_TELNET_CURRENT_CONNECTION(" + ex.ToString() + ")");
            }
        }

        private void LOCAL_SAVER_STARTER()
        {
            try
            {
                // IsBackground means this thread will not keep the process alive on exit; its
                // priority comes from APP_THINGS for the "APP" key.
                Thread thrSAVE = new Thread(LOCAL_SAVER_THREAD)
                {
                    Priority = APP_THINGS.GetPriority("APP", ThreadPriority.Normal, true),
                    IsBackground = true
                };
                thrSAVE.Start();
            }
            catch (Exception ex)
            {
                ERROR_THINGS clsERR = new ERROR_THINGS();
                clsERR.ERR_HND("frmTelnetServer.LOCAL_SAVER_STARTER(" + ex.ToString() + ")");
            }
        }
        private void LOCAL_SAVER_THREAD()
        {
            try
            {
                CLOSE_APP clsCLOSE_APP = new CLOSE_APP();
                clsCLOSE_APP.SETTINGS_SAVER(false, true);
                // Re-reads the record rather than using the checkbox, and passes its enabled flag
                // with strConnType.
                publish_data.Raise_ENABLE_TNS(Live_MUF_SOCKET_SERVER.GetName(strConnType, Live_MUF_SOCKET_SERVER.sTss, true).enabled, strConnType);
            }
            catch (Exception ex)
            {
                ERROR_THINGS clsERR = new ERROR_THINGS();
                clsERR.ERR_HND("frmTelnetServer.LOCAL_SAVER_THREAD(" + ex.ToString() + ")");
            }
        }

        public frmTelnetServer()
        {
            // Handlers are attached before InitializeComponent, which sets Text that Load later
            // slices into strConnType.
            Load += new EventHandler(frmTelnetServer_Load);
            Activated += new EventHandler(frmTelnetServer_Activated);
            FormClosing += new FormClosingEventHandler(frmTelnetServer_FormClosing);
            InitializeComponent();
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            SET_TELNET_CURRENT_CONNECTION();
        }

        private void cmdExit_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, which saves the position and removes the tab.
            Close();
        }
    }
}
