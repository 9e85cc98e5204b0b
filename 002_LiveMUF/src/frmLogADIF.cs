/*
 * Runs an ADIF log import and export window. On load it subscribes to two publish_data events,
 * registers itself as a tabbed form and fills the filter combo boxes. Import and export start from
 * the file dialogs' FileOk handlers, which disable the buttons and pass the checkbox and combo
 * values to the ADIF object along with this form's handle. The event handlers act only when the
 * pointer they receive equals that handle, and they update the controls through Invoke. Closing
 * removes the handlers and the tab registration.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.IO;

namespace Live_MUF
{
    public partial class frmLogADIF
    {
        /// <summary>
        /// This form's window handle, copied in Load. It is passed to ADI_IMPORT and ADI_EXPORT and
        /// compared with the pointer in each published event, so only the instance that started a
        /// job reacts to its events. It stays zero until Load runs.
        /// </summary>
        private nint LoggerHandle;
        public frmLogADIF()
        {
            Load += frmLogADIF_Load;
            FormClosing += frmLogADIF_FormClosing;
            Activated += frmLogADIF_Activated;
            InitializeComponent();

        }
        FORM_THINGS clsFORM_THINGS = new FORM_THINGS();
        cls_LogLookups clsLogLookups = new cls_LogLookups();
        ERROR_THINGS clsERR = new ERROR_THINGS();
        ADIF clsADIF = new ADIF( );
         /// <summary>
         /// The tab registry is keyed by the handle's string form, the same key used in Load and
         /// FormClosing. Any exception here is swallowed.
         /// </summary>
         private void frmLogADIF_Activated(object sender, EventArgs e)
        {
            try
            {
                clsFORM_THINGS.FOCUS_TABBED_FORM(this.Handle.ToString());
            }
            catch
            {
            }
        }

        /// <summary>
        /// This removes exactly the two handlers that Load added, so a closed form is no longer
        /// called back by later import events.
        /// </summary>
        private void frmLogADIF_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                clsFORM_THINGS.Form_position_On_Close(this, "", false);
                clsFORM_THINGS.REMOVE_TABBED_FORM(this.Handle.ToString());
                publish_data.LOGGER_ADIF_IMPORT -= data_pull_LOGGER_ADIF_IMPORT;
                publish_data.LOGGER_ADIF_IMPORT_NUMBER -= data_pull_LOGGER_ADIF_IMPORT_NUMBER;
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("frmLogADIF.FormClosing(" + ex.ToString() + ")");
            }
        }
        private   void my_form_handlers()
        {
        }

        private void frmLogADIF_Load(object sender, EventArgs e)
        {
            try
            {
                my_form_handlers();

                // The handlers are attached before the import or export buttons can be used, so no
                // completion event for this form can be missed.
                publish_data.LOGGER_ADIF_IMPORT += data_pull_LOGGER_ADIF_IMPORT;
                publish_data.LOGGER_ADIF_IMPORT_NUMBER += data_pull_LOGGER_ADIF_IMPORT_NUMBER;

                clsFORM_THINGS.ADD_TABBED_FORM(this.Handle.ToString(), "ADIF");
                clsFORM_THINGS.Form_position_On_Open( this, "", false);
                LoggerHandle = this.Handle;
                // Each filter combo is filled first, and then a catch-all entry is appended and
                // selected. That entry is "ALL" for propagation and band, and "0" for the export
                // contest and the callsign, matching the tooltips "ALL = all records" and "0 = all
                // records".
                clsLogLookups.POPULATE_PROP(cboProp, Live_MUF.cls_mirenex.galterio_log[1].prop_LM);
                cboProp.Items.Add("ALL");
                cboProp.Text = "ALL";

                Filters_And_Prop setup_filters = new Filters_And_Prop();
                cboFrequency.Items.AddRange(setup_filters.ARRAY_BANDS());
                cboFrequency.Text = "ALL";
                clsLogLookups.POPULATE_CONTEST(cboCTSTex, 1, 1000000, false);
                cboCTSTex.Items.Add("0");
                cboCTSTex.Text = "0";
                // Unlike cboCTSTex, the import contest list gets no extra default entry here.
                clsLogLookups.POPULATE_CONTEST(cboCTSTIm, 1, 1000000, false);

                clsLogLookups.POPULATE_HOMECALL(cboCALLSIGN,1);
                cboCALLSIGN.Items.Add("0: ALLOPS - IO00OO");
                cboCALLSIGN.Text = "0: ALLOPS - IO00OO";
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("frmLogADIF.Load(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Starts the import after the user confirms a file. On success the buttons stay disabled
        /// with the "please wait" text. Only data_pull_LOGGER_ADIF_IMPORT re-enables them, when an
        /// event arrives carrying this form's handle. The catch restores them at once if the call
        /// throws.
        /// </summary>
        private void dlgOpenFile_FileOk(object sender, CancelEventArgs e)
        {
            try
            {
                cmdADIFPath.Enabled = false;
                cmdADIFPath.Text = "Importing, please wait...";
                txtImportTest.Text = "";
                cmdAdiExport.Enabled = false;
                // The contest number must be numeric text. Convert.ToInt32 throws on an empty or
                // non-numeric value; the catch below restores the buttons and reports it.
                clsADIF.ADI_IMPORT(dlgOpenFile.FileName, LoggerHandle,chkRst.Checked,chkUpdate.Checked,chkLookupLoc.Checked,chkLookupUsa.Checked,chkMyRig.Checked,false,Convert.ToInt32(cboCTSTIm.Text),chkEqslInBox.Checked,chkEqslOutBox.Checked);
            }
            catch (Exception ex)
            {
                cmdADIFPath.Enabled = true;
                cmdADIFPath.Text = "Import ADIF Log File";
                cmdAdiExport.Enabled = true;
                clsERR.ERR_HND("frmLogADIF.dlgOpenFile_FileOk(" + ex.ToString() + ")");
            }
        }

        private void cmdExit_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("frmLogADIF.cmdExit_Click(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// ShowDialog blocks until the dialog closes. Choosing OK raises FileOk, which is where the
        /// import actually begins.
        /// </summary>
        private void cmdADIFPath_Click(object sender, EventArgs e)
        {
            try
            {
                dlgOpenFile.ShowDialog();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Restores both buttons, shows strHeader in the text box and resets the form title. Invoke
        /// runs each update on the thread that owns the form, one synchronous call per control.
        /// Events for other handles are ignored, and any exception, for example once the form's
        /// handle is gone, is swallowed.
        /// </summary>
        private void data_pull_LOGGER_ADIF_IMPORT(string strHeader,nint LoggerPointer)
        {
            try
            {
                 
                if (LoggerPointer == LoggerHandle)
                {
                    this.Invoke(new  FORM_THINGS.enableupdate_textbox(clsFORM_THINGS.update_textbox), new object[] { txtImportTest, strHeader });
                    this.Invoke(new FORM_THINGS.enableupdate_Cmd_enable(clsFORM_THINGS.update_Cmd_enable), new object[] { cmdAdiExport, true });
                    this.Invoke(new FORM_THINGS.enableupdate_Cmd_enable(clsFORM_THINGS.update_Cmd_enable), new object[] { cmdADIFPath, true });
                    this.Invoke(new FORM_THINGS.enableupdate_Cmd_text(clsFORM_THINGS.update_Cmd_text), new object[] { cmdADIFPath, "Import ADIF Log File" });
                    this.Invoke(new FORM_THINGS.enableupdate_Cmd_text(clsFORM_THINGS.update_Cmd_text), new object[] { cmdAdiExport, "Export ADIF Log File" });
                    this.Invoke(new FORM_THINGS.enableupdate_formtext(clsFORM_THINGS.update_formtext), new object[] { this, "ADIF Import / Export" });


                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes each progress text it receives into lblIE, but only for events tagged with this
        /// form's handle.
        /// </summary>
        private void data_pull_LOGGER_ADIF_IMPORT_NUMBER(string strHeader, nint LoggerPointer)
        {
            try
            {

                if (LoggerPointer == LoggerHandle)
                {
                    this.Invoke(new FORM_THINGS.enableupdate_Label_text(clsFORM_THINGS.update_Label_text), new object[] { lblIE, strHeader });
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Choosing OK in the save dialog raises dlgSaveFile_FileOk, which runs the export.
        /// </summary>
        private void cmdAdiExport_Click(object sender, EventArgs e)
        {
            try
            {
                dlgSaveFile.ShowDialog();
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("frmLogADIF.cmdAdiExport_Click(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Disables both buttons for the export; they are re-enabled by
        /// data_pull_LOGGER_ADIF_IMPORT.
        /// </summary>
        private void dlgSaveFile_FileOk(object sender, CancelEventArgs e)
        {
            try 
            {
                cmdADIFPath.Enabled = false;
                txtImportTest.Text = "";
                cmdAdiExport.Enabled = false;
                cmdAdiExport.Text = "Exporting, please wait...";

                // Both date boxes are tested, and the typed range is used only if both pass
                // IS_DATE. Otherwise the fixed range from 1800-01-01 to 2999-12-31 is passed, so
                // the date filter has no effect. Either way, Min QRB goes through STR_TO_NUM
                // before Convert.ToInt32; its default "-1" means all records.
                if (STRING_THINGS.IS_DATE(txtDateFrom.Text) & (STRING_THINGS.IS_DATE(txtDateTo.Text)))
                { 
                clsADIF.ADI_EXPORT(dlgSaveFile.FileName, Convert.ToDateTime(txtDateFrom.Text), Convert.ToDateTime(txtDateTo.Text), LoggerHandle,
                    cboProp.Text, Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(search_qrb.Text)), cboFrequency.Text, chkOnlyValidQsos.Checked,
                    Convert.ToInt32(cboCTSTex.Text), cboCALLSIGN.Text, chkForce6Loc.Checked, chk_export_eqsl.Checked, chk_qsl_mode.Checked
                    );
                    }
                else
                    {
                    clsADIF.ADI_EXPORT(dlgSaveFile.FileName, Convert.ToDateTime("1800-01-01 00:00:00"), Convert.ToDateTime("2999-12-31 23:59:59"), LoggerHandle,
                    cboProp.Text, Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(search_qrb.Text)), cboFrequency.Text, chkOnlyValidQsos.Checked,
                    Convert.ToInt32(cboCTSTex.Text), cboCALLSIGN.Text, chkForce6Loc.Checked, chk_export_eqsl.Checked, chk_qsl_mode.Checked
                    );
                        
                    }

            }
            catch
            {

            }
        }

        /// <summary>
        /// Fills a sample range from three days before the current UTC time up to now. Both values
        /// are formatted by CREATE_SQL_FRIENDLY_DATE with the separators "-", " " and ":", so the
        /// export handler's IS_DATE check can accept them.
        /// </summary>
        private void lblDateTimes_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                ADO_SQL_STRING clsSQLSTRING = new   ADO_SQL_STRING();

                txtDateFrom.Text=clsSQLSTRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow.AddDays(-3),"-"," ",":", true);
                txtDateTo.Text = clsSQLSTRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow, "-", " ", ":", true);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Together with chkEqslOutBox_CheckedChanged, this keeps the two eQSL boxes from being
        /// ticked together, while still allowing both to be clear. Clearing the other box raises
        /// its CheckedChanged, but that handler does nothing for an unchecked box, so the two
        /// handlers do not loop.
        /// </summary>
        private void chkEqslInBox_CheckedChanged(object sender, EventArgs e)
        {
            try 
                {
                
                if (chkEqslInBox.Checked)
                    {
                    chkEqslOutBox.Checked = false;
                    }

                }
            catch 
                {
                }
        }

        /// <summary>
        /// This mirrors the Inbox handler: ticking Outbox clears Inbox.
        /// </summary>
        private void chkEqslOutBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {

                if (chkEqslOutBox.Checked)
                {
                    chkEqslInBox.Checked = false;
                }
            }
            catch
            {
            }
        }
    }
}
