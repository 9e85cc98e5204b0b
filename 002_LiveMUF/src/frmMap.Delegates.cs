/*
 * Declares private delegate types inside the partial frmMap form. Each signature fixes the
 * arguments a call must carry, such as bitmaps, sizes, a mapping object or controls, so any method
 * with matching parameters can be wrapped and called through it.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Live_MUF
{
    public partial class frmMap : Form
    {
        // Delegates for UI thread operations
        private delegate void enableupdate_map_event(bool redraw_map);
        private delegate void enableupdate_map_WH(int w, int h);
        private delegate void enableupdate_IMG_THREADLESS(Bitmap imgData, bool is_back, bool refresh);
        private delegate void enableupdate_REFRESH_TIME(int z);
        private delegate void enableupdate_LOGGER_TO_MAP(string filename, string draw_type);
        private delegate void enableupdate_CHECK_TIME_INTERVAL(clsMapping.MUF_MAPPING clsMap);
        /// <summary>
        /// A target method must accept all four values, in this order, in a single call.
        /// </summary>
        private delegate void enableupdate_PIC_ZOOM(Size fmSize, float zoom, int drawdistance, int maxsize);
        private delegate void enableupdate_REFRESHER(ToolStripMenuItem menuitem);
        private delegate void enableupdate_my_tool(ToolTip tt, Panel mypnl, PictureBox myc, string mytext);
    }
}
