using System;
using System.Threading;

namespace Live_MUF
{
    internal partial class PskReporter
    {
        #region References and Declarations

        private Thread thrLooper;
        public static bool PSKstop = false;

        private string filepath = "";
        private socket_to_me.ALL_telnet_connect clsTelnetTypeSettings = socket_to_me.GetName("DXC", socket_to_me.sAt1);
        private string[] arrBadCalls = BAD_CALLS.GetName("DXC", BAD_CALLS.sBd1);
        private string THspotdata, THspotdate;
        private bool iBadD = false;

        private Live_MUF.ERROR_THINGS clsERR = new Live_MUF.ERROR_THINGS();

        #endregion

        /// <summary>
        /// Stores the path and starts the worker. The caller blocks for the one-second pause in
        /// CREATE_PSK_PROCESS_THREAD.
        /// </summary>
        public void START_PSK_PROCESS(string filep)
        {
            try
            {
                this.filepath = filep;
                CREATE_PSK_PROCESS_THREAD();
            }
            catch (Exception ex)
            {
                ERROR_THINGS cErr = new ERROR_THINGS();
                cErr.ERR_HND("CREATE_DX_SPOT_PROCESS_THREAD(" + ex.ToString() + ")");
            }
        }

        private void CREATE_PSK_PROCESS_THREAD()
        {
            try
            {
                Thread.Sleep(1000);
                // The thread is a background thread, so it ends with the application.
                thrLooper = new Thread(CREATE_PSK_PROCESS)
                {
                    IsBackground = true,
                    Priority = APP_THINGS.GetPriority("CALC", ThreadPriority.Normal)
                };

                thrLooper.Start();
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("CREATE_PSK_PROCESS_THREAD(" + ex.ToString() + ")");
            }
        }

        private void DXC_FT8_SPOT()
        {
            try
            {
                DXC_PROCESS clsDXC = new DXC_PROCESS();
                // THspotdata and THspotdate must be set before this call. Duplicate filtering and
                // database storage follow the settings loaded at construction, and any exception
                // here is swallowed.
                clsDXC.CLEAN_DXC_DATA(THspotdata, clsTelnetTypeSettings.dupe_check, clsTelnetTypeSettings.dupe_minutes, clsTelnetTypeSettings.chkAddDataToDb, THspotdate, "");
            }
            catch
            {
            }
        }
    }
}
