using System;


namespace Live_MUF
{
    /// <summary>
    /// Holds one shared copy of the chart settings.
    /// </summary>
    public class GRAPHS
    {
        #region"Configuration"

        public struct muf_graphs
        {
            public string graphType;
            public int intMufScale;            // Mhz scale used per bar graph
            public int intMufspace;            // Vertical gap between each bar in the graphs
            public int intTimeScale;
            public int intMinuteSpace;         // Horizonal gap between every 15 minute chart divider
            public int intLeftMargin;          // Total gap on the left margin
            public int intRightMargin;         // Total gap on the right margin
            public int intBaseMargin;          // Total gap on the base (bottom) margin
            public int intTopMargin;           // Total gap on the top (top) margin
            public int intBarGap;              // Pixel gap between each bar (hour)
            public double dblVertScale;        // Number describing Vertical heigh of chart (Bar heights 300% means 3 times bigger than space)
            public bool boolLimit5000;         // Limits QRBs to 5000 kms for DX plots
            public int intMaxQrb;              // Max QRB to plot in a chart withough the Limit5000km setting
            public bool boolIncHF;             // Plots the whole HF bandpan in charts
            public bool boolHistorical;        // Used by Mufn calculator to disable logging to the sql DB to avoid DB corruption
            public string strDate;             // Date of the SSN record to lookup if boolHistorical = True
            public string strHourEnd;          // Hourly end of the SNN record to lookup if the boolHsitorical = True
            public bool boolIncRightScale;     // New - option to include scale on the right for Median D Region
        }

        /// <summary>
        /// Reference wrapper so the struct can be swapped whole under one lock.
        /// </summary>
        private class GRAPH_NEW
        {
            internal muf_graphs graphsettings;

            public GRAPH_NEW( muf_graphs graphsettings)
            {
                this.graphsettings = graphsettings;
            }
        }

        // Create new base class containing the shared struct
        private static GRAPH_NEW cGraph = SetNames();
        /// <summary>
        /// Guards cGraph so no reader sees a struct half replaced.
        /// </summary>
        private static object gLock = new object();

        private static GRAPH_NEW SetNames()
        {
            muf_graphs clsGraph = default;
            GRAPH_NEW base1 = new GRAPH_NEW(clsGraph);
            return base1;
        }

        /// <summary>
        /// Returns a copy of the struct; changing a field on it has no effect until the whole
        /// struct is set back.
        /// </summary>
        public static muf_graphs GetGraph
        {
            get
            {
                try
                {
                    lock (gLock)
                    {
                        return cGraph.graphsettings;
                    }
                }
                catch (Exception ex)
                {
                    ERROR_THINGS clsErrHandler = new ERROR_THINGS();
                    clsErrHandler.ERR_HND("GRAPHS.GetGraph.GET(" + ex.ToString() + ")");
                    // On error callers get an all-default settings struct, not an exception.
                    return new muf_graphs();
                }
            }

            set
            {
                try
                {
                    lock (gLock)
                    {
                        // Replaces every field at once; set a changed copy of GetGraph, not just
                        // the field you want.
                        cGraph.graphsettings = value;
                    }
                }
                    catch (Exception ex)
                {
                    ERROR_THINGS clsErrHandler = new ERROR_THINGS();
                    clsErrHandler.ERR_HND("GRAPHS.GetGraph.SET(" + ex.ToString() + ")");
                }
            }
        }
        #endregion
    }
}
