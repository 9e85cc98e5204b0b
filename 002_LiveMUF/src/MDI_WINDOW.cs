using System;
using System.Collections;

namespace Live_MUF
{
    /// <summary>
    /// Static methods for getting up mdi stuff
    /// </summary>
    public class MDI_WINDOW
    {
        /// <summary>
        /// The main mdi form options are created here
        /// It will only set the one so far
        /// ONE TO MANY OR NESTED CAN BE ADDED
        /// </summary>
        private static ArrayList SetNames()
        {
            try
            {
                // Builds the single settings entry that GetMDI reads at index 0. If construction
                // throws, an empty list is returned and GetMDI then fails on index 0, logs the
                // error and hands back default values.
                return new ArrayList { new MDI_SETTINGS(new MainForm_General_Settings(144, true, 0, 0, 0, 0, true, false, false, false, false), "ONE")};
            }
            catch
            {
                return new ArrayList();
            }
        }

        /// <summary>
        /// The main mdi form settings
        /// </summary>
        /// <see cref="MainForm_General_Settings"/>
        public struct MainForm_General_Settings
        {
            public int MenuWidth;
            public System.Boolean MenuVisible;
            public int mnuMainTimer;
            public int mnuShowHideClock;
            public int mnuShowHideMufLabel;
            public int mnuShowHideAvgMufLabel;
            public System.Boolean tabViewVisible;
            public System.Boolean mBSNone;
            public System.Boolean mBSMAX;
            public System.Boolean mBSMIN;

            /// <summary>
            /// Sets the main mdi form settings
            /// </summary>
            /// <param name="MenuWidth">The width of the main menu</param>
            /// <param name="MenuVisible">Should the main menu be visible on startup</param>
            /// <param name="mnuMainTimer">The interval of the main menu timer</param>
            /// <param name="mnuShowHideClock">Should the clock be hidden or visible</param>
            /// <param name="mnuShowHideMufLabel">Should the current muf label be hidden or visible</param>
            /// <param name="mnuShowHideAvgMufLabel">Should the average muf label be hidden or visible</param>
            /// <param name="tabViewVisible">Should the tabControl be hidden or visible</param>
            /// <param name="mBorderStyle">forms border sytle visible or not</param>
            /// <param name="mBSNone">forms border sytle visible or not</param>
            /// <param name="mBSMAX">forms border sytle visible or not</param>
            /// <param name="mBSMIN">forms border sytle visible or not</param>
            public MainForm_General_Settings(int MenuWidth, System.Boolean MenuVisible, int mnuMainTimer, int mnuShowHideClock, int mnuShowHideMufLabel, int mnuShowHideAvgMufLabel, System.Boolean tabViewVisible, System.Boolean mBorderStyle, System.Boolean mBSNone, System.Boolean mBSMAX, System.Boolean mBSMIN)
            {
                // The mBorderStyle argument is accepted but never stored, so callers cannot
                // persist it through this struct.
                this.MenuWidth = MenuWidth;
                this.MenuVisible = MenuVisible;
                this.mnuMainTimer = mnuMainTimer;
                this.mnuShowHideClock = mnuShowHideClock;
                this.mnuShowHideMufLabel = mnuShowHideMufLabel;
                this.mnuShowHideAvgMufLabel = mnuShowHideAvgMufLabel;
                this.tabViewVisible = tabViewVisible;
                this.mBSNone = mBSNone;
                this.mBSMAX = mBSMAX;
                this.mBSMIN = mBSMIN;
            }
        }

        /// <summary>
        /// The main mdi form settings
        /// </summary>
        /// <see cref="MDI_SETTINGS"/>
        private class MDI_SETTINGS
        {
            internal MainForm_General_Settings clsMainForm_General_Settings;
            internal string clsMainForm_Type;

            /// <summary>
            /// The class constructor
            /// </summary>
            public MDI_SETTINGS(MainForm_General_Settings clsMainForm_General_Settings, string clsMainForm_Type)
            {
                this.clsMainForm_General_Settings = clsMainForm_General_Settings;
                this.clsMainForm_Type = clsMainForm_Type;
            }
        }

        /// <summary>
        /// Filled once when the class is first used. Holds exactly one MDI_SETTINGS entry, tagged
        /// "ONE".
        /// </summary>
        internal static ArrayList arrMDI = SetNames();
        /// <summary>
        /// The main mdi form settings
        /// </summary>
        /// <returns>The mdi forms general settings</returns>
        public static MainForm_General_Settings GetMDI
        {
            get
            {
                // Stays at default (all zeros and false) if the list is empty or the cast fails,
                // so callers must tolerate a blank setup.
                MainForm_General_Settings mdiReturn = default;
                try
                {
                    // Rebuilds the list if it was cleared, so the getter does not fail on null.
                    // The setter has no such guard.
                    if (arrMDI == null)
                        arrMDI = SetNames();
                    lock (arrMDI.SyncRoot)
                    {
                        //Grabbing the first instance - there is only one setup
                        mdiReturn = ((MDI_SETTINGS)arrMDI[0]).clsMainForm_General_Settings;
                    }
                }
                catch (Exception ex)
                {
                    ERROR_THINGS clsError = new ERROR_THINGS();
                    clsError.ERR_HND("MDI_WINDOW.GetMDI.GET(" + ex.ToString() + ")");
                }

                return mdiReturn;
            }
            set
            {
                try
                {
                    // Since MainForm_General_Settings is a struct, callers must assign the whole
                    // value back here. Editing a copy returned by the getter changes nothing
                    // stored.
                    lock (arrMDI.SyncRoot)
                    {
                        //Grabbing the first instance - there is only one setup
                        ((MDI_SETTINGS)arrMDI[0]).clsMainForm_General_Settings = value;
                    }
                }
                catch (Exception ex)
                {
                    ERROR_THINGS clsError = new ERROR_THINGS();
                    clsError.ERR_HND("MDI_WINDOW.GetMDI.SET(" + ex.ToString() + ")");
                }
            }
        }

        /// <summary>
        /// Loads the main form main menu width from file
        /// </summary>
        /// <param name="form_settings">Mdi form settings </param>
        /// <param name="path_settings">File and Io settings</param>
        public void LOAD_MAIN_MENU_POSITION(MainForm_General_Settings form_settings, FILE_THINGS.Muf_paths path_settings)
        {
            // This struct parameter is a copy, so the changes below reach the shared settings only
            // through the GetMDI assignment at the end.
            try
            {
                // Defaults used when the file is missing. mBSNone and mBSMAX are not reset and
                // keep whatever the caller passed.
                form_settings.MenuWidth = 144;
                form_settings.MenuVisible = true;
                form_settings.mnuMainTimer = 0;
                form_settings.mnuShowHideClock = 0;
                form_settings.mnuShowHideMufLabel = 0;
                form_settings.mnuShowHideAvgMufLabel = 0;
                form_settings.tabViewVisible = true;
                form_settings.mBSMIN = false;

                if (System.IO.File.Exists(path_settings.strBaseMufPathDat + "main_menu_width.dat"))
                {
                    var objReader = new System.IO.StreamReader(System.IO.File.OpenRead(path_settings.strBaseMufPathDat + "main_menu_width.dat"), System.Text.Encoding.Default);
                    objReader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);

                    // The file holds one value per line in a fixed order: width, visible flag,
                    // timer, then the optional fields below. Math.Abs turns a saved -200 into 200.
                    form_settings.MenuWidth = System.Convert.ToInt32(Math.Abs(Convert.ToInt32(objReader.ReadLine())));
                    form_settings.MenuVisible = System.Convert.ToBoolean(objReader.ReadLine());
                    // A missing or unparsable line among these first three throws to the outer
                    // catch, and GetMDI is then never updated.
                    form_settings.mnuMainTimer = System.Convert.ToInt32(Math.Abs(Convert.ToInt32(objReader.ReadLine())));

                    // Later lines are optional so that shorter, older files still load. Parsing
                    // stops at the first bad line, and the fields not yet read keep their
                    // defaults.
                    try
                    {
                        form_settings.mnuShowHideClock = System.Convert.ToInt32(Math.Abs(Convert.ToInt32(objReader.ReadLine())));
                        form_settings.mnuShowHideMufLabel = System.Convert.ToInt32(Math.Abs(Convert.ToInt32(objReader.ReadLine())));
                        form_settings.mnuShowHideAvgMufLabel = System.Convert.ToInt32(Math.Abs(Convert.ToInt32(objReader.ReadLine())));
                        form_settings.tabViewVisible = System.Convert.ToBoolean(objReader.ReadLine());
                        form_settings.mBSNone = System.Convert.ToBoolean(objReader.ReadLine());
                        form_settings.mBSMAX = System.Convert.ToBoolean(objReader.ReadLine());
                        form_settings.mBSMIN = System.Convert.ToBoolean(objReader.ReadLine());
                    }
                    catch
                    {
                    }
                    objReader.Close();
                    objReader = null;
                }

                // A width of 0 or 1 would leave the menu unusable. Note that the fallback here is
                // 150, not the default of 144.
                if (form_settings.MenuWidth < 2) form_settings.MenuWidth = 150;

                // Only reached when every required read succeeded.
                GetMDI = form_settings;
            }
            catch (Exception ex)
            {
                ERROR_THINGS clsError = new ERROR_THINGS();
                clsError.ERR_HND("LOAD_MAIN_MENU_POSITION(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// The form load class instance
        /// </summary>
        private FORM_LOADERS clsFORM_LOADERS = new FORM_LOADERS();

        /// <summary>
        /// Removes a window from the load patterns in the form_load_list.dat file
        /// </summary>
        /// <param name="strParent">The parent form in the load list IE. FORM_NAME</param>
        /// <param name="strChild">The child form in the load list IE. OTHER_FORM_NAME</param>
        public void REMOVE_WINDOW_FROM_LOAD(string strParent, string strChild)
        {
            ERROR_THINGS clsError = new ERROR_THINGS();
            //Prevent new windows use during load
            if (OPEN_APP.boolLoadingWindows) return;
            try
            {
                OPEN_APP.boolLoadingWindows = true;

                try
                {
                    if (System.IO.File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "form_load_list.dat"))
                    {
                        FILE_THINGS clsFile = new FILE_THINGS();
                        string strData = clsFile.READ_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "form_load_list.dat");

                        // Split on LF only, so any CR left on a line is stripped when the file is
                        // rebuilt.
                        string[] strLines = strData.Split(Convert.ToChar(STRING_THINGS.GetVb_Lf));
                        string[] strSplit = null;
                        bool boolFound = false;

                        //Search the data for a match
                        for (int intLoop = 0; intLoop <= strLines.GetUpperBound(0); intLoop++)
                        {
                            if (strLines[intLoop].IndexOf("|", 0) > -1)
                            {
                                strSplit = strLines[intLoop].Split(Convert.ToChar("|"));

                                // This is a substring match, not equality. For example, parent
                                // "FORM" matches "MAIN_FORM". Only the first matching line is
                                // removed. A line with no text after "|" would throw at index 1.
                                if (strSplit[0].IndexOf(strParent, 0) > -1 & strSplit[1].IndexOf(strChild, 0) > -1)
                                {
                                    strLines[intLoop] = ("");
                                    boolFound = true;
                                    break;
                                }
                            }
                        }

                        //remove match and write data back to file
                        if (boolFound)
                        {
                            strData = "";
                            for (int intLoop = strLines.GetLowerBound(0); intLoop <= strLines.GetUpperBound(0); intLoop++)
                            {
                                // Blank lines and stray CR/LF characters are dropped, so the
                                // rewritten file is compacted.
                                if ((strLines[intLoop].Replace(STRING_THINGS.GetVb_Cr, "").Replace(STRING_THINGS.GetVb_Lf, "")).Length > 0)
                                    strData = strData + strLines[intLoop].Replace(STRING_THINGS.GetVb_Cr, "").Replace(STRING_THINGS.GetVb_Lf, "") + STRING_THINGS.GetVb_CrLf;
                            }

                            // Trims the trailing CRLF so the file does not end with a blank line.
                            int intEnd = strData.LastIndexOf(STRING_THINGS.GetVb_CrLf);
                            if (intEnd > -1)
                                strData = strData.Substring(0, intEnd);

                            clsFile.WRITE_TEXT_FILE(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat + "form_load_list.dat", strData, false);
                        }
                    }
                }
                catch (Exception ex)
                {

                    clsError.ERR_HND("REMOVE_WINDOW_FROM_LOAD.LIST(" + ex.ToString() + ")");
                }
            }
            catch (Exception ex)
            {
                clsError.ERR_HND("REMOVE_WINDOW_FROM_LOAD(" + ex.ToString() + ")");
            }
            finally
            {
                // Always clears the flag, even after an error, so later calls are not blocked.
                OPEN_APP.boolLoadingWindows = false;
            }
        }
    }
}
