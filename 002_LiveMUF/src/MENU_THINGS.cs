/*
 * Builds a tree view and a dropdown menu from tab-indented menu text files. Each file is parsed
 * into a list of MENU_STUFF entries holding depth, parent, child, label key and visibility.
 * COMBINE_MENUS takes the non-mapping entries from file_name_base and the mapping entries from
 * file_name_dynamic, and WRITE_MENU_FILE saves the merged list back to file_name_dynamic.
 * LOAD_TREEVIEW_FROM_FILE runs that merge and write first, then rereads file_name_dynamic to build
 * the TreeView nodes and the menu items; Menu_click forwards item clicks to the form loader. Both
 * file names must be set before loading, and caught errors are logged through ERROR_THINGS.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Live_MUF
{
    /// <summary>
    ///     This class handles the Menu Loading from a separate file.
    /// </summary>
    public class MENU_THINGS
    {
        /// <summary>
        /// Logs the exception text caught by the methods below, which then return an empty list,
        /// false or nothing rather than rethrowing.
        /// </summary>
        private readonly ERROR_THINGS clsERR = new ERROR_THINGS();
        /// <summary>
        /// Parent(Child) pairs, matched by substring search in LOAD_TREEVIEW_FROM_FILE, for which
        /// no clickable "parent — child" leaf is added to the dropdown. For example, a "Mapping"
        /// line under "Available Windows" still gets its submenu but no click entry of its own.
        /// </summary>
        private readonly string strIgnore =
            "    General Options(DXspider)Available Windows(Mapping)Aurora / Solar(Settings)Analysis(Settings)Available Windows(Misc Tools)";

        public static WindowsOrder clsWindowsOrder;
        /// <summary>
        /// Path of the menu file whose non-mapping entries COMBINE_MENUS keeps; it must be set
        /// before LOAD_TREEVIEW_FROM_FILE runs.
        /// </summary>
        public string file_name_base;
        /// <summary>
        /// Path of the menu file that supplies the mapping entries. WRITE_MENU_FILE overwrites it,
        /// and it is then read back to build the tree and the menu.
        /// </summary>
        public string file_name_dynamic;
        /// <summary>
        ///     Writes a menu file to disk.
        ///     This allows a user to modify the menu to their own taste!
        /// </summary>
        /// <param name="myArray">ArrayList to be saved</param>
        /// <returns>It returns true/false regarding success.</returns>
        public bool WRITE_MENU_FILE(ArrayList myArray)
        {
            try
            {
                string outTxt = "";

                // Only visible entries are written, so generic maps that MENU_ARRAY marked hidden
                // drop out of the file. A non-empty label is appended as " <X>" after the tab
                // prefix and child text; MENU_ARRAY strips that suffix again when reading.
                foreach (MENU_STUFF stuff in myArray)
                    if (stuff.strLabel.Length > 0 & stuff.blnVisible)
                        outTxt = outTxt + stuff.strTabs + stuff.strChild + " <" + stuff.strLabel + ">" + STRING_THINGS.GetVb_CrLf;
                    else if (stuff.blnVisible)
                        outTxt = outTxt + stuff.strTabs + stuff.strChild + STRING_THINGS.GetVb_CrLf;

                FILE_THINGS clsFILE = new FILE_THINGS();
                // Drops the CR LF after the last line. If no entry was visible the text is empty,
                // LastIndexOf gives -1, and Substring throws, so the method returns false without
                // writing.
                outTxt = outTxt.Substring(0, outTxt.LastIndexOf(STRING_THINGS.GetVb_CrLf));
                clsFILE.WRITE_TEXT_FILE(file_name_dynamic, outTxt, false);

                return true;
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("MENU.WRITE_MENU_FILE(" + ex.ToString() + ")");
                return false;
            }
        }

        /// <summary>
        ///     Reads a menu file from disk.
        ///     This allows a user to modify the menu to their own taste!
        /// </summary>
        /// <returns>It returns the menu entries of the menu file.</returns>
        public ArrayList READ_MENU_FILE(string menufilename)
        {
            try
            {
                // MENU_ARRAY catches its own errors, so a bad file normally yields an empty list
                // here as well.
                return MENU_ARRAY(menufilename);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("MENU.READ_MENU_FILE(" + ex.ToString() + ")");
                return new ArrayList(0);
            }
        }

        /// <summary>
        /// Parses one tab-indented menu file into MENU_STUFF entries in file order, tracking the
        /// current parent at each level. On reaching the Help entry under Mapping, it replaces the
        /// file's generic map entries with a generated set of 99.
        /// </summary>
        private ArrayList MENU_ARRAY(string menufilename)
        {
            try
            {
                ArrayList retMenuObject = new ArrayList();

                FILE_THINGS clsFILE = new FILE_THINGS();
                STRING_THINGS clsSTRING = new STRING_THINGS();

                // Removing LF and then splitting on CR turns both CR LF and bare CR endings into
                // separate lines. Blank lines survive as empty strings and are skipped below.
                string strMenuText = clsFILE.READ_TEXT_FILE(menufilename).Replace(STRING_THINGS.GetVb_Lf, "");

                string[] strLines = strMenuText.Split(Convert.ToChar(STRING_THINGS.GetVb_Cr));

                int intTabs = 0;
                int intLtabs = 0;
                bool boolSkipMapping = false;
                string strParent = "";
                string strChild = "";
                string strSubParent = "";
                string strSubChild = "";
                string strLabel = "";
                string strRaw = "";

                // Go through the menu file and create a new menu object
                for (int intIndex = 0; intIndex <= strLines.GetUpperBound(0); intIndex++)
                {
                    strRaw = strLines[intIndex];

                    // The count GET_WORD_COUNT returns for the tab separator is used as the
                    // nesting depth of this line.
                    intTabs = clsSTRING.GET_WORD_COUNT(strRaw, STRING_THINGS.GetVb_Tab);

                    // Cuts off the " <label>" suffix that WRITE_MENU_FILE appends. The test is >
                    // 0, so a "<" in the first column is kept.
                    if (strRaw.IndexOf("<") > 0)
                        strRaw = strRaw.Substring(0, strRaw.IndexOf("<"));

                    strRaw = strRaw.Trim();

                    // CONSTRUCT MENU OBJECT

                    if (strRaw.Trim().Length != 0)
                    {
                        // Depth 0 starts a new top-level group: parent and child are both the line
                        // text, with no tab prefix and no label.
                        if (intTabs == 0)
                        {
                            strParent = strRaw.Trim();
                            retMenuObject.Add(new MENU_STUFF(intTabs, "", strParent, strParent, "", true));
                        }
                        else if (intTabs == 1)
                        {
                            strChild = strRaw.Trim();
                            // Label keys are the upper-case text with MAPPING turned into _MAP and
                            // spaces removed, then looked up by SHARED_MAPPING.GetLabelName. For
                            // example, "Generic 2 Mapping" becomes "GENERIC 2 _MAP" and then
                            // "GENERIC2_MAP". The same normalisation repeats in every branch
                            // below.
                            string checkLabel = strChild.ToUpper();
                            checkLabel = checkLabel.Replace("MAPPING", "_MAP");
                            checkLabel = checkLabel.Replace(" ", "");
                            strLabel = SHARED_MAPPING.GetLabelName(checkLabel);
                            retMenuObject.Add(new MENU_STUFF(intTabs, new string(Convert.ToChar(STRING_THINGS.GetVb_Tab), intTabs), strParent, strChild, strLabel, true));
                        }
                        else if (intTabs == 2)
                        {
                            // A depth-2 line always hangs under the most recent depth-1 child.
                            strSubParent = strChild;
                            strSubChild = strRaw.Replace(STRING_THINGS.GetVb_Tab, "");

                            string checkLabel = strSubChild.ToUpper();
                            checkLabel = checkLabel.Replace("MAPPING", "_MAP");
                            checkLabel = checkLabel.Replace(" ", "");
                            strLabel = SHARED_MAPPING.GetLabelName(checkLabel);
                            retMenuObject.Add(new MENU_STUFF(intTabs, new string(Convert.ToChar(STRING_THINGS.GetVb_Tab), intTabs), strSubParent, strSubChild, strLabel, true));
                        }
                        // HERE WE ARE SURVEYING THE TABS TO FIGURE OUT WHICH PARENT TO CREATE THE CHILD ON
                        else if (intLtabs == intTabs)
                        {
                            // From depth 3 on, a line at the same depth as the previous one keeps
                            // the current sub-parent, falling back to the depth-1 child when none
                            // is set yet.
                            if (string.IsNullOrEmpty(strSubParent)) strSubParent = strChild;
                            strSubChild = strRaw.Replace(STRING_THINGS.GetVb_Tab, "");
                            string checkLabel = strSubChild.ToUpper();
                            checkLabel = checkLabel.Replace("MAPPING", "_MAP");
                            checkLabel = checkLabel.Replace(" ", "");
                            strLabel = SHARED_MAPPING.GetLabelName(checkLabel);
                            retMenuObject.Add(new MENU_STUFF(intTabs, new string(Convert.ToChar(STRING_THINGS.GetVb_Tab), intTabs), strSubParent, strSubChild, strLabel, true));
                        }
                        else if (intLtabs > intTabs)
                        {
                            // A shallower line is handled like the equal-depth case: the
                            // sub-parent is not walked back up a level.
                            if (string.IsNullOrEmpty(strSubParent)) strSubParent = strChild;
                            strSubChild = strRaw.Replace(STRING_THINGS.GetVb_Tab, "");
                            string checkLabel = strSubChild.ToUpper();
                            checkLabel = checkLabel.Replace("MAPPING", "_MAP");
                            checkLabel = checkLabel.Replace(" ", "");
                            strLabel = SHARED_MAPPING.GetLabelName(checkLabel);
                            retMenuObject.Add(new MENU_STUFF(intTabs, new string(Convert.ToChar(STRING_THINGS.GetVb_Tab), intTabs), strSubParent, strSubChild, strLabel, true));
                        }
                        else if (intLtabs < intTabs)
                        {
                            // Here we use a priorChild
                            strSubParent = strSubChild;

                            // Going deeper makes the previous line's child the parent. For
                            // example, a depth-3 "Settings" after a depth-2 "Generic 2 Mapping"
                            // gets that map as its parent.
                            if (string.IsNullOrEmpty(strSubParent)) strSubParent = strChild;
                            strSubChild = strRaw.Replace(STRING_THINGS.GetVb_Tab, "");
                            string checkLabel = strSubChild.ToUpper();
                            checkLabel = checkLabel.Replace("MAPPING", "_MAP");
                            checkLabel = checkLabel.Replace(" ", "");
                            strLabel = SHARED_MAPPING.GetLabelName(checkLabel);
                            retMenuObject.Add(new MENU_STUFF(intTabs, new string(Convert.ToChar(STRING_THINGS.GetVb_Tab), intTabs), strSubParent, strSubChild, strLabel, true));
                        }
                    }

                    // CHECK PARENT CHILD BRANCHING
                    intLtabs = intTabs;


                    // DETERMINE IF WE SHOULD CREATE LIVE MAPPING SUBMENU ITEMS
                    // Or SKIP THEM FROM A MENU PERSPECTIVE
                    if (strChild == "Mapping" & strSubChild == "Help" & !boolSkipMapping)
                    {
                        // The check below runs after every line, blank ones included. This flag
                        // makes the generic map rebuild happen only once per file.
                        boolSkipMapping = true;

                        // REMOVE OLD MAPPING LIST
                        int intIndexForRemoval = retMenuObject.Count - 1;
                        // Drops the entry just added for the line that triggered this block (the
                        // Help entry), so it can be re-added after the generated maps.
                        retMenuObject.RemoveAt(intIndexForRemoval);

                        bool boolAnotherRemoval = true;
                        MENU_STUFF structMenuStuff1;
                        while (boolAnotherRemoval)
                        {
                            intIndexForRemoval = retMenuObject.Count - 1;
                            structMenuStuff1 = (MENU_STUFF) retMenuObject[intIndexForRemoval];
                            // Removes entries from the end while their parent or child contains
                            // "Generic", stopping at the first one that does not. This discards
                            // the file's own generic map entries that sit directly before Help.
                            if (structMenuStuff1.strParent.IndexOf("Generic") > -1 |
                                structMenuStuff1.strChild.IndexOf("Generic") > -1)
                            {
                                retMenuObject.RemoveAt(intIndexForRemoval);
                            }
                            else
                            {
                                boolAnotherRemoval = false;
                            }

                            if (intIndexForRemoval == 0)
                            {
                                boolSkipMapping = true;
                            }
                        }

                        string strMapIndex = "";
                        // Generates exactly 99 maps. Index 1 gets no number, and the double space
                        // is then collapsed, so the names run "Generic Mapping", "Generic 2
                        // Mapping" … "Generic 99 Mapping".
                        for (int intMapIndex = 1; intMapIndex <= 99; intMapIndex++)
                        {
                            strMapIndex = intMapIndex.ToString();
                            if (strMapIndex == "0" | strMapIndex == "1")
                            {
                                strMapIndex = "";
                            }
                            strMapIndex = "Generic " + strMapIndex + " Mapping";
                            strMapIndex = strMapIndex.Replace("  ", " ");

                            // A map is visible only if its name appears in the file text past the
                            // first character. Absent maps are still added but hidden, so
                            // WRITE_MENU_FILE leaves them out and they stay absent on later reads.
                            if (strMenuText.IndexOf(strMapIndex, 0) < 1)
                            {
                                string checkLabel = strMapIndex.ToUpper();
                                checkLabel = checkLabel.Replace("MAPPING", "_MAP");
                                checkLabel = checkLabel.Replace(" ", "");
                                strLabel = SHARED_MAPPING.GetLabelName(checkLabel);
                                // Each map contributes two entries: the map itself at depth 2
                                // under "Mapping", and a depth-3 "Settings" child under the map.
                                retMenuObject.Add(new MENU_STUFF(2, new string(Convert.ToChar(STRING_THINGS.GetVb_Tab), 2), "Mapping", strMapIndex, strLabel, false));
                                retMenuObject.Add(new MENU_STUFF(3, new string(Convert.ToChar(STRING_THINGS.GetVb_Tab), 3), strMapIndex, "Settings", "", false));
                            }
                            else
                            {
                                string checkLabel = strMapIndex.ToUpper();
                                checkLabel = checkLabel.Replace("MAPPING", "_MAP");
                                checkLabel = checkLabel.Replace(" ", "");
                                strLabel = SHARED_MAPPING.GetLabelName(checkLabel);
                                retMenuObject.Add(new MENU_STUFF(2, new string(Convert.ToChar(STRING_THINGS.GetVb_Tab), 2), "Mapping", strMapIndex, strLabel, true));
                                retMenuObject.Add(new MENU_STUFF(3, new string(Convert.ToChar(STRING_THINGS.GetVb_Tab), 3), strMapIndex, "Settings", "", true));
                            }
                        }


                        // Re-adds Help after all 99 maps, at the depth of the line that triggered
                        // this block.
                        retMenuObject.Add(new MENU_STUFF(intTabs, new string(Convert.ToChar(STRING_THINGS.GetVb_Tab), intTabs), "Mapping", "Help", "", true));
                    }
                }

                return retMenuObject;
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("MENU.MENU_ARRAY(" + ex.ToString() + ")");
                return new ArrayList(0);
            }
        }

        /// <summary>
        /// Merges the two files: non-mapping entries come from the base file and mapping entries
        /// from the dynamic file. The mapping entries are spliced in right after the "HF" entry
        /// under "Available Windows"; if that entry is missing, they are left out.
        /// </summary>
        private ArrayList COMBINE_MENUS()
        {
            try
            {
                ArrayList retMenuObject = MENU_ARRAY(file_name_base);
                ArrayList objMenuDynamic = MENU_ARRAY(file_name_dynamic);

                // FIRST WE REMOVE ALL MAPPINGS FROM THE
                // retMenuObject OBJECT AND KEEP ONLY THE MAPPINGS IN
                // the objMenuDynamic

                int intIndex = 0;
                // Enumerates a second parse of the same file, so removing items from retMenuObject
                // does not disturb the loop. IndexOf on the boxed struct matches by field values,
                // so it finds the equal entry from the first parse.
                foreach (MENU_STUFF structMenuStuff in MENU_ARRAY(file_name_base))
                {
                    if (structMenuStuff.strParent.IndexOf("Mapping") > -1 |
                        structMenuStuff.strChild.IndexOf("Mapping") > -1)
                    {
                        intIndex = retMenuObject.IndexOf(structMenuStuff);
                        retMenuObject.RemoveAt(intIndex);
                    }
                }

                foreach (MENU_STUFF structMenuStuff in MENU_ARRAY(file_name_dynamic))
                {
                    // Keeps only entries whose parent or child mentions "Mapping" in the dynamic
                    // list, using the same second-parse approach.
                    if (structMenuStuff.strParent.IndexOf("Mapping") == -1 &
                        structMenuStuff.strChild.IndexOf("Mapping") == -1)
                    {
                        intIndex = objMenuDynamic.IndexOf(structMenuStuff);
                        objMenuDynamic.RemoveAt(intIndex);
                    }
                }

                foreach (MENU_STUFF structMenuStuff in retMenuObject)
                {
                    // insert all the mapping files after the "HF" link
                    if (structMenuStuff.strParent == "Available Windows" & structMenuStuff.strChild == "HF")
                    {
                        retMenuObject.InsertRange(retMenuObject.IndexOf(structMenuStuff) + 1, objMenuDynamic);
                        // InsertRange changes the list being enumerated, so the loop must stop
                        // here or the next iteration would throw.
                        break;
                    }
                }

                return retMenuObject;
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("MENU.COMBINE_MENUS(" + ex.ToString() + ")");
                return new ArrayList(0);
            }
        }

        /// <summary>
        /// Refreshes the dynamic file from the merged menus, then reads it back line by line. It
        /// clears and rebuilds the tree view and the dropdown under mnuWinList, taking depth from
        /// leading tabs.
        /// </summary>
        public void LOAD_TREEVIEW_FROM_FILE(ref TreeView trv, ref MenuStrip mnuMain,
            ref ToolStripMenuItem mnuWinList, ref ToolStripMenuItem mnuWindows)
        {
            try
            {
                // The return value is ignored, so if the write fails the tree is built from
                // whatever the dynamic file already holds.
                WRITE_MENU_FILE(COMBINE_MENUS());

                bool isValid = false;
                ToolStripMenuItem theParent = null;
                // Item is replaced for each depth-1 line. Deeper lines add their clickable leaves
                // to whichever submenu Item last pointed to.
                ToolStripMenuItem Item = new ToolStripMenuItem("POO");

                FILE_THINGS clsFILE = new FILE_THINGS();

                string[] strLines =
                    clsFILE.READ_TEXT_FILE(file_name_dynamic).Replace(STRING_THINGS.GetVb_Lf, "").Split(Convert.ToChar(STRING_THINGS.GetVb_Cr));

                string strLine = null;
                int intTabCount = 0;

                // tnPar[d] holds the most recent tree node at depth d, so a line at depth d is
                // added under tnPar[d - 1]. Array.Resize keeps existing nodes when a deeper line
                // enlarges the array.
                TreeNode[] tnPar = null;

                int tnPlen = 0;
                tnPar = new TreeNode[tnPlen + 1];

                trv.Nodes.Clear();
                mnuWinList.DropDownItems.Clear();

                for (int intTabIndex = 0; intTabIndex <= strLines.GetUpperBound(0); intTabIndex++)
                {
                    strLine = strLines[intTabIndex];
                    isValid = true;

                    // When the logger is disabled, any line containing "Logger" or "QSL Cards" is
                    // left out of both the tree and the menu.
                    if (!ADO_BASE.enablelogger)
                    {
                        if (strLine.IndexOf("Logger") > -1)
                        {
                            isValid = false;
                        }
                        else if (strLine.IndexOf("QSL Cards") > -1)
                        {
                            isValid = false;
                        }
                    }


                    if (isValid && strLine.Trim().Length > 0)
                    {
                        // Depth is the number of leading tab characters; for example, two tabs
                        // before "Settings" give depth 2.
                        intTabCount = strLine.Length - strLine.TrimStart(Convert.ToChar(STRING_THINGS.GetVb_Tab)).Length;
                        if (intTabCount > tnPlen)
                        {
                            tnPlen = intTabCount;
                            Array.Resize(ref tnPar, tnPlen + 1);
                        }

                        if (intTabCount == 0)
                        {
                            tnPar[intTabCount] = trv.Nodes.Add(strLine.Trim());

                            try
                            {
                                // Each top-level line also becomes a dropdown item and the current
                                // parent for the menu entries that follow it.
                                theParent = new ToolStripMenuItem(strLine.Trim());
                                mnuWinList.DropDownItems.Add(theParent);
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            tnPar[intTabCount] = tnPar[intTabCount - 1].Nodes.Add(strLine.Trim());
                            try
                            {
                                try
                                {
                                    // A line whose tree parent has the same text as the current
                                    // top-level item is a depth-1 line and gets its own submenu.
                                    // If no top-level item exists yet, the comparison throws and
                                    // Item becomes null, so the menu step below fails and is
                                    // skipped.
                                    if (tnPar[intTabCount - 1].Text == theParent.Text)
                                    {
                                        Item = new ToolStripMenuItem(strLine.Trim());
                                        theParent.DropDownItems.Add(Item);
                                    }
                                }
                                catch
                                {
                                    Item = theParent;
                                }

                                // Unless the "Parent(Child)" pair is listed in strIgnore, this
                                // adds a clickable leaf titled "parent — child" (em dash) with a
                                // 1×1 bitmap. Menu_click later splits that title, e.g. "Mapping —
                                // Generic 2 Mapping".
                                if (strIgnore.IndexOf(tnPar[intTabCount - 1].Text.Trim() + "(" + strLine.Trim() + ")") == -1)
                                {
                                    Item.DropDownItems.Add(new ToolStripMenuItem(tnPar[intTabCount - 1].Text + " — " + strLine.Trim(), new
                                    Bitmap(1,1),
                                        Menu_click));
                                }
                            }
                            catch
                            {
                            }
                        }

                        tnPar[intTabCount].EnsureVisible();
                    }
                }

                if (trv.Nodes.Count > 0)
                {
                    trv.Nodes[0].EnsureVisible();
                }

                // Folds the whole tree again after the per-node EnsureVisible calls, which had
                // expanded the parents.
                trv.CollapseAll();
                // Hands mnuWindows to the main menu strip as its MDI window list item, so WinForms
                // lists the open child windows there.
                mnuMain.MdiWindowListItem = mnuWindows;
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("MENU.LOAD_TREEVIEW_FROM_FILE(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Splits the clicked leaf's "parent — child" title on the em dash and passes both trimmed
        /// halves to FORM_LOADERS.MENU_NODE_SELECT. A title without the dash, or any other failure,
        /// is silently ignored.
        /// </summary>
        private void Menu_click(object sender, EventArgs e)
        {
            try
            {
                string[] strArray = null;
                strArray = (sender as ToolStripMenuItem).Text.Split(Convert.ToChar("—"));
                FORM_LOADERS clsForms = new FORM_LOADERS();
                clsForms.MENU_NODE_SELECT(strArray[0].Trim(), strArray[1].Trim(), true);
            }
            catch
            {
            }
        }

        /// <summary>
        /// One parsed menu line: depth, tab prefix used when writing, parent text, child text,
        /// label key, and whether WRITE_MENU_FILE writes it. COMBINE_MENUS relies on value equality
        /// of these fields to locate entries.
        /// </summary>
        public struct MENU_STUFF
        {
            public int intTabCount;
            public string strTabs;
            public string strParent;
            public string strChild;
            public string strLabel;
            public bool blnVisible;

            public MENU_STUFF(int intTabCount, string strTabs, string strParent, string strChild, string strLabel, bool blnVisible)
            {
                this.intTabCount = intTabCount;
                this.strTabs = strTabs;
                this.strParent = strParent;
                this.strChild = strChild;
                this.strLabel = strLabel;
                this.blnVisible = blnVisible;
            }
        }

        public struct WindowsOrder
        {
            public string[] WindowsOrder1;
            public string[] WindowsOrder2;
            public string[] WindowsOrder3;
            public string[] WindowsOrder4;
            public string[] WindowsOrder5;
            public string[] WindowsOrder6;
            public string[] WindowsOrder7;
            public string[] WindowsOrder8;
            public string[] WindowsOrder9;
            public string[] WindowsOrder10;
        }
    }
}
