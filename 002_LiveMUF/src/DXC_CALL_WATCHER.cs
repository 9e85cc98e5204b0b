/*
 * Keeps a table of watch entries (watch text, frequency, colour and enabled flag) for each DX
 * cluster type. At type initialisation, strCallwatchList is split on carets into five type names,
 * and each gets a CALL_WATCHER with 45 slots. GetName then either reads a type's table or replaces
 * it, always under a lock on the list's SyncRoot.
 */
namespace Live_MUF;
using System;


public class DXC_CALL_WATCHER
{

    public const string strCallwatchList = "DXC^DX2^DX3^DX4^DX5^";
    /// <summary>
    /// The four arrays are parallel: index i in each one describes the same watch entry.
    /// </summary>
    public struct CALL_WATCHER
    {
        public string[] strWatch;
        public string[] strFreq;
        public string[] strColour;
        public string[] strEnabled;

        /// <summary>
        /// Allocates array_size + 1 slots, so valid indices run from 0 to array_size;
        /// CALL_WATCHER(44) gives 45. Each slot starts with an empty watch, black in HTML colour
        /// form and the text False.
        /// </summary>
        public CALL_WATCHER(int array_size)
        {

            strWatch = new string[array_size + 1];
            strFreq = new string[array_size + 1];
            strColour = new string[array_size + 1];
            strEnabled = new string[array_size + 1];

            for (int i = 0; i <= strColour.Length - 1; i++)
            {
                strWatch[i] = "";
                strFreq[i] = "";
                strColour[i] = System.Drawing.ColorTranslator.ToHtml(System.Drawing.Color.Black);
                strEnabled[i] = "False";
            }


        }//Sub
    }//STRUCTURE

    private class DXC_CALL_WATCH
    {
        internal string DXC_TYPE;
        /// <summary>
        /// The constructor always overwrites this initial value.
        /// </summary>
        internal CALL_WATCHER dxcCALL_WATCHER = new CALL_WATCHER(19);

        public DXC_CALL_WATCH(string DXC_TYPE, DXC_CALL_WATCHER.CALL_WATCHER dxcCALL_WATCHER)
        {
            this.DXC_TYPE = DXC_TYPE;
            this.dxcCALL_WATCHER = dxcCALL_WATCHER;
        }


    }

    private static System.Collections.ArrayList arrCallwatchStuff = SetNames();

    private static System.Collections.ArrayList SetNames()
    {
        try
        {

            System.Collections.ArrayList s = new System.Collections.ArrayList();

            // The trailing caret leaves an empty last piece, which the Length check skips.
            string[] arrVals = strCallwatchList.Split(Convert.ToChar("^"));

            for (int i = 0; i <= arrVals.GetUpperBound(0); i++)
            {
                if (arrVals[i].Length > 0)
                { s.Add(new DXC_CALL_WATCH(arrVals[i], new CALL_WATCHER(44))); }
            }


            return s;
        }
        catch
        { return new System.Collections.ArrayList(); }

    }

    /// <summary>
    /// CALL_WATCHER is a struct that holds arrays, so the returned copy shares its arrays with the
    /// stored entry. Writing to an element therefore changes the stored table even without a set
    /// call. An unknown w_nme leaves myval1 as it was passed, in either mode.
    /// </summary>
    public static CALL_WATCHER GetName(string w_nme, CALL_WATCHER myval1, bool bGet)
    {

        //USAGE
        //myval1= GetName(dxcType, myval1, True)
        //RETURNS THE WATCH LIST HELD FOR THE DX CLUSTER TYPE <w_nme>


        if (bGet)
        {
            try
            {
                lock (arrCallwatchStuff.SyncRoot)
                {
                    // There is no break, so the last match wins; the names in strCallwatchList are
                    // distinct, so at most one matches.
                    foreach (DXC_CALL_WATCH w_s in arrCallwatchStuff)
                    {
                        if ((w_s.DXC_TYPE == w_nme))
                        { myval1 = w_s.dxcCALL_WATCHER; }

                    }
                }//LOCK

            }
            catch (Exception ex)
            {
                ERROR_THINGS clsERR = new ERROR_THINGS();
                clsERR.ERR_HND("DXC_CW.GetName.GET(cn=" + w_nme + ", " + ex.ToString() + ")");

            }


        }//BGET
        else
        {
            //SET

            try
            {

                lock (arrCallwatchStuff.SyncRoot)
                {
                    for (int n = 0; n <= arrCallwatchStuff.Count - 1; n++)
                    {
                        // Replaces the first entry whose type matches; a name not in the list
                        // changes nothing.
                        if ((((DXC_CALL_WATCH)arrCallwatchStuff[n]).DXC_TYPE == w_nme))
                        { ((DXC_CALL_WATCH)arrCallwatchStuff[n]).dxcCALL_WATCHER = myval1; break; };

                    }

                }

            }
            catch (Exception ex)
            {
                ERROR_THINGS clsERR = new ERROR_THINGS();
                clsERR.ERR_HND("DXC_CW.GetName.SET(cn=" + w_nme + ", " + ex.ToString() + ")");

            }


        }

        return myval1;

    }//END


    /// <summary>
    /// A static two-slot table, indices 0 and 1, built with the same defaults as any CALL_WATCHER.
    /// </summary>
    public static CALL_WATCHER sCWr = new CALL_WATCHER(1);
}
