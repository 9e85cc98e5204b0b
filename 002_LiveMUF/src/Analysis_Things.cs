/*
 * Keeps one shared set of analysis search settings for the whole process. A static ArrayList is
 * filled at type initialisation with a single ANALYSIS_SETUP whose AnalysisWindow holds defaults:
 * today's UTC date at both ends, 00:00 to 23:59, DXC, ALL for prop and band, 100 and DATE/TIME
 * ordering. The static GetName property reads and replaces that window under a lock on the list's
 * SyncRoot, and logs failures through ERROR_THINGS.
 */
namespace Live_MUF;
using System;


public class ANALYSIS_THINGS
{

    /// <summary>
    /// A value type: GetName hands out a copy, so changing a field has no effect until the whole
    /// struct is assigned back through GetName's setter.
    /// </summary>
    public struct AnalysisWindow
    {
        public string strDateStart;
        public string strDateFinish;
        public string strStart;
        public string strFinish;
        public string strSearchType;
        public string strProp;
        public string strBand;
        public string strNoRecords;
        public string strOrderBy;
        public string strSearchCallsign;
        //added 20th Nov 2011-----------
        public bool blnOrderDesc;
        public bool blnAllDates;
        public bool blnBufferOverride;
        public bool blnIgnoreSkimmer;
        public bool blnIgnoreFML;


        /// <summary>
        /// Takes all fifteen fields by position: the ten strings in field order, then the five
        /// flags.
        /// </summary>
        public AnalysisWindow(string strDateStart, string strDateFinish, string strStart, string strFinish, string strSearchType, string strProp, string strBand, string strNoRecords, string strOrderBy, string strSearchCallsign, bool blnOrderDesc, bool blnAllDates, bool blnBufferOverride, bool blnIgnoreSkimmer, bool blnIgnoreFML)
        {
            this.strDateStart = strDateStart;
            this.strDateFinish = strDateFinish;
            this.strStart = strStart;
            this.strFinish = strFinish;
            this.strSearchType = strSearchType;
            this.strProp = strProp;
            this.strBand = strBand;
            this.strNoRecords = strNoRecords;
            this.strOrderBy = strOrderBy;
            this.strSearchCallsign = strSearchCallsign;
            //added 20th Nov 2011---------
            this.blnOrderDesc = blnOrderDesc;
            this.blnAllDates = blnAllDates;
            this.blnBufferOverride = blnBufferOverride;
            this.blnIgnoreSkimmer = blnIgnoreSkimmer;
            this.blnIgnoreFML = blnIgnoreFML;

        }


    }

    /// <summary>
    /// A reference type, so the setter can change the window inside the list entry without
    /// replacing the entry. SetNames sets strAnalysis to ANALYSIS, and nothing in this class reads
    /// it.
    /// </summary>
    private class ANALYSIS_SETUP
    {
        internal AnalysisWindow clsAnalysisWindow = new AnalysisWindow();
        internal string strAnalysis;


        public ANALYSIS_SETUP(AnalysisWindow clsAnalysisWindow, string strAnalysis)
        {
            this.clsAnalysisWindow = clsAnalysisWindow;
            this.strAnalysis = strAnalysis;
        }

    }




    /// <summary>
    /// Filled once, by SetNames, when the class is initialised; it holds one entry, or none if
    /// SetNames failed.
    /// </summary>
    private static System.Collections.ArrayList arrAnalysis = SetNames();

    /// <summary>
    /// Both date strings are the first 10 characters of CREATE_SQL_FRIENDLY_DATE for UtcNow, so
    /// they follow that method's layout. If anything throws, an empty list is returned, and the
    /// getter then falls back to its own per-call default.
    /// </summary>
    private static System.Collections.ArrayList SetNames()
    {
        try
        {

            System.Collections.ArrayList s = new System.Collections.ArrayList();
            ADO_SQL_STRING clsADO = new ADO_SQL_STRING();

            s.Add(new ANALYSIS_SETUP(new AnalysisWindow(clsADO.CREATE_SQL_FRIENDLY_DATE(System.DateTime.UtcNow, "-", " ", ":", true).Substring(0, 10), clsADO.CREATE_SQL_FRIENDLY_DATE(System.DateTime.UtcNow, "-", " ", ":", true).Substring(0, 10), "00:00", "23:59", "DXC", "ALL", "ALL", "100", "DATE/TIME", "", false, false, false, false, false), "ANALYSIS"));
            return s;
        }
        catch
        { return new System.Collections.ArrayList(); }

    }



    public static AnalysisWindow GetName
    {
        get
        {
            ADO_SQL_STRING clsADO = new ADO_SQL_STRING();
            // This default mirrors SetNames, so callers still get today's settings when the list
            // is empty or the read fails.
            AnalysisWindow RetVal = new AnalysisWindow(clsADO.CREATE_SQL_FRIENDLY_DATE(System.DateTime.UtcNow, "-", " ", ":", true).Substring(0, 10), clsADO.CREATE_SQL_FRIENDLY_DATE(System.DateTime.UtcNow, "-", " ", ":", true).Substring(0, 10), "00:00", "23:59", "DXC", "ALL", "ALL", "100", "DATE/TIME", "", false, false, false, false, false);

            try
            {
                lock (ANALYSIS_THINGS.arrAnalysis.SyncRoot)
                {
                    // The loop runs at most once: it takes element 0 and breaks. On an empty list
                    // it never runs, and RetVal keeps the default.
                    foreach (object w in ANALYSIS_THINGS.arrAnalysis)
                    {
                        ANALYSIS_SETUP setvals = (ANALYSIS_SETUP)w;
                        RetVal = ((ANALYSIS_SETUP)ANALYSIS_THINGS.arrAnalysis[0]).clsAnalysisWindow;
                        break;
                    }
                    return RetVal;
                }

            }
            catch (Exception ex)
            {
                ERROR_THINGS clsERR = new ERROR_THINGS();
                clsERR.ERR_HND("AN.GetName.GET(" + ex.ToString() + ")");
                return RetVal;
            }
        }

        set
        {
            try
            {
                lock (ANALYSIS_THINGS.arrAnalysis.SyncRoot)
                {
                    // Each pass stores value into element 0's ANALYSIS_SETUP, a class, so the
                    // change is made in place. On an empty list the loop does not run, and value
                    // is dropped without a log entry.
                    for(int i=0;i<=ANALYSIS_THINGS.arrAnalysis.Count-1;i++) {
                        ANALYSIS_SETUP w = (ANALYSIS_SETUP)ANALYSIS_THINGS.arrAnalysis[0];
                        w.clsAnalysisWindow = value;
                        ANALYSIS_THINGS.arrAnalysis[0] = w;

                    }
                }

            }
            catch (Exception ex)
            {
                ERROR_THINGS clsERR = new ERROR_THINGS();
                clsERR.ERR_HND("AN.GetName.SET(" + ex.ToString() + ")");
            }
        }


    }

}
