/*
 * Builds the web update locations by appending fixed subfolders for update pages and executable
 * downloads to the user's updates path, passing any exception to the shared error handler.
 */
namespace Live_MUF
{
    /// <summary>
    /// Sets down all IO locations
    /// </summary>
    public class SETTING_PATHS
    {
        public void File_IO_WEB_Paths(ref FILE_THINGS.Muf_paths webpaths, USER_THINGS.User_Details user_det)
        {
            try
            {
                //Web Site Locations
                webpaths.strWebPrirarixBase = user_det.strUpdatesPath;
                // Plain concatenation, so strUpdatesPath must end with "/" to give a path like
                // base + "soft/live_muf_updates/".
                webpaths.strWebMiniHtml = webpaths.strWebPrirarixBase + "soft/live_muf_updates/";
                webpaths.strWebExeUpdatePath = webpaths.strWebPrirarixBase + "soft/downloads/";
            }
            catch (System.Exception ex)
            {
                ERROR_THINGS clsError = new ERROR_THINGS();
                clsError.ERR_HND("SETTING_PATHS.File_IO_WEB_Paths(" + ex.ToString() + ")");
            }
        }
    }
}
