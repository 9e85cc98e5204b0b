/*
 * Stores telnet watch lists per type in text files named from a path, the type and _tel_watch.dat,
 * and announces each list through publish_data.Raise_TRIGGER_POPULATE_TELWATCH.
 * POPULATE_TELNET_WATCH loads a file into parallel watch, colour and enabled arrays. When no file
 * exists, it builds default entries and hands them to SAVE_TELNET_WATCH, which writes the file and
 * raises the same event.
 */
namespace Live_MUF;
using System;


public class TELNET_WATCH
{

    
    /// <summary>
    /// The three arrays are parallel: index i in each is one watch entry.
    /// </summary>
    public struct TELNET_WATCHER
    {
        public string[] strWatch;
        public string[] strColour;
        public string[] strEnabled;
    }
    public TELNET_WATCH.TELNET_WATCHER tnw_collection;


    /// <summary>
    /// Writes each entry as one line of watch, colour and enabled, joined by the character with
    /// code 7, with lines joined by CrLf, so no field may contain either of those. The file is
    /// overwritten, and then the event is raised with tnw.
    /// </summary>
    public void SAVE_TELNET_WATCH(TELNET_WATCH.TELNET_WATCHER tnw, string tnw_type, string tnw_path)
    {

        try
        {
            FILE_THINGS clsFile = new FILE_THINGS();
            string saveString = "";

            for (int ll = 0; ll <= tnw.strWatch.GetUpperBound(0); ll++)
            {

                // Every line holds two separators and so is never empty, which puts the CrLf
                // before every entry except the first.
                if (!String.IsNullOrEmpty(saveString))
                {
                    saveString += STRING_THINGS.GetVb_CrLf;//NEED DATA ON NEW LINE BUT EACH WATCH ONE LINE EACH

                }

                saveString += tnw.strWatch[ll] + System.Convert.ToChar(7).ToString() + tnw.strColour[ll] + System.Convert.ToChar(7).ToString() + tnw.strEnabled[ll];

            }
            clsFile.WRITE_TEXT_FILE(tnw_path + tnw_type + "_tel_watch.dat", saveString, false);

            publish_data.Raise_TRIGGER_POPULATE_TELWATCH(tnw_type, tnw);
        }
        catch (Exception ex)
        {
            ERROR_THINGS clsERR = new ERROR_THINGS();
            clsERR.ERR_HND(tnw_type + "_TNW.SAVE_TELNET_WATCH(" + ex.ToString() + ")");
        }
    }//SUB

    /// <summary>
    /// Gives the arrays Arr_len + 1 slots, indices 0 to Arr_len. File lines fill the slots in
    /// order, and slots past the last line stay null. More lines than slots, or a line with fewer
    /// than three fields, throws; the error is logged and no event is raised.
    /// </summary>
    public void POPULATE_TELNET_WATCH(int Arr_len, string tnw_type, string tnw_path)
    {
        //UPDATE TeL watch arrays
        try
        {
            TELNET_WATCH.TELNET_WATCHER tnw = new TELNET_WATCH.TELNET_WATCHER();
            tnw.strWatch = new string[Arr_len+1];
            tnw.strColour = new string[Arr_len + 1];
            tnw.strEnabled = new string[Arr_len + 1];

            int n = 0;
            if (System.IO.File.Exists(tnw_path + tnw_type + "_tel_watch.dat"))
            {
                string[] lines = null;
                System.IO.StreamReader reader = new System.IO.StreamReader(System.IO.File.OpenRead(tnw_path + tnw_type + "_tel_watch.dat"), System.Text.Encoding.Default);
                reader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);

                while ((reader.Peek() > -1))
                {

                    lines = reader.ReadLine().Replace(STRING_THINGS.GetVb_CrLf, "").Split(Convert.ToChar(7));

                    tnw.strWatch[n] = lines[0];
                    tnw.strColour[n] = lines[1];
                    tnw.strEnabled[n] = lines[2];

                    n++;
                }
                reader.Close();
                reader = null;
                publish_data.Raise_TRIGGER_POPULATE_TELWATCH(tnw_type, tnw);
            }
            else
            {
               
                // These defaults match those of DXC_CALL_WATCHER.CALL_WATCHER: an empty watch,
                // black in HTML colour form and False.
                for (n = 0; n <= Arr_len; n++)
                {
                    tnw.strWatch[n] = "";
                    tnw.strColour[n] = System.Drawing.ColorTranslator.ToHtml(System.Drawing.Color.Black);
                    tnw.strEnabled[n] = "False";
                }
                SAVE_TELNET_WATCH(tnw, tnw_type, tnw_path);
            }
          
        }
        catch (Exception ex)
        {
            ERROR_THINGS clsERR = new ERROR_THINGS();
            clsERR.ERR_HND(tnw_type + "_TNW.POPULATE_TELNET_WATCH(" + ex.ToString() + ")");
        }
    }//SUB
}
