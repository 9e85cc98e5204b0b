/*
 * Entry point that shows the updater form modally on an STA thread and returns once the form
 * closes; any exception is swallowed, so the program exits quietly.
 */
using System;
using System.Windows.Forms;

namespace lm_updater
{
    public class OPEN_APP
    {
        
        [STAThread]
        public static void Main( string[] args )
        {
            try
            {
                frmLmUpdate frmLmU = new frmLmUpdate();
                frmLmU.ShowDialog();
            }
            catch (Exception) { }
        }

        public class DETECT_SHUTDOWN
        {
            public static void OnShuttingdown(object sender, Microsoft.Win32.SessionEndingEventArgs e)
            {
            }
        }

    }
}
