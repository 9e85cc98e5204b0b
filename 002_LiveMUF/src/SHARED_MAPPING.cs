/*
 * Keeps one process-wide list of map slots, built once by a static initializer: five named maps
 * followed by GENERIC2 through GENERIC99. Each slot pairs a MUF_MAPPING object with the names it
 * can be found by, and every lookup compares the given text with mapperRef, mapperFile or
 * strSettingsTitle and stops at the first match. GetName reads or replaces slot objects; the other
 * methods read labels, display names or the reference list from the same entries.
 */
using System;
using System.Collections;

namespace Live_MUF
{
    public class SHARED_MAPPING
    {
        /// <summary>
        /// Every mapperFile value followed by '^', filled by SetNames, e.g.
        /// "MUF_MAP^FAI_MAP^...^GENERIC99_MAP^".
        /// </summary>
        public static string strMapList;
        /// <summary>
        /// One slot; mapperObj starts at the type's default value and is replaced through GetName
        /// with bGet false.
        /// </summary>
        private class mapstuff
        {
            public mapstuff(clsMapping.MUF_MAPPING mapperObj, string mapperName, string mapperRef, int mapperNumber, string mapperFile, string strSettingsTitle)
            {
                this.mapperObj = mapperObj;
                this.mapperName = mapperName;
                this.mapperRef = mapperRef;
                this.mapperNumber = mapperNumber;
                this.mapperFile = mapperFile;
                this.strSettingsTitle = strSettingsTitle;
            }

            public clsMapping.MUF_MAPPING mapperObj;
            public string mapperName;
            public string mapperRef;
            public int mapperNumber;
            public string mapperFile;
            public string strSettingsTitle;
        }

        public static clsMapping clsMappingData = new clsMapping();

        /// <summary>
        /// Built when the class is first used; static field initializers run in textual order, so
        /// clsMappingData exists before this list.
        /// </summary>
        private static ArrayList AllMapsData = SetNames();

        /// <summary>
        /// Writes the same locator to each slot's object, so each slot needs an object stored
        /// through GetName first.
        /// </summary>
        public static void SET_CENTRE_LOC(string strLoc)
        {
            try
            {
                for (int m = 0; m <= AllMapsData.Count - 1; m++)
                    ((mapstuff)AllMapsData[m]).mapperObj.strCentreLoc = strLoc;
            } catch (Exception ee)
            {
                var clsERR = new ERROR_THINGS();
                clsERR.ERR_HND("SHARED_MAPPING.SET_CENTRE_LOC(" + ee.ToString() + ")");
            }
        }

        /// <summary>
        /// Only names containing "GEN" are looked up, e.g. "GEN7_MAP" or "GENERIC MAP 7 SETTINGS";
        /// any other name, or no match, returns an empty string.
        /// </summary>
        public static string GetLabelName(string lb_nm)
        {
            string returnValue = "";
            if (lb_nm.IndexOf("GEN") > -1)
            {
                foreach (mapstuff map in AllMapsData)
                {
                    if (map.mapperRef == lb_nm | map.mapperFile == lb_nm | map.strSettingsTitle == lb_nm)
                    {
                        returnValue = map.mapperObj.txtGenMapLabel;
                        break;
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Derives a display name from the matched slot's settings title, e.g. "GENERIC MAP 7
        /// SETTINGS" → "GENERIC MAP 7" → "Generic MAP 7" → "Generic Mapping 7" → "Generic 7" →
        /// "Generic 7 Mapping", and "MUF MAP SETTINGS" → "MUF Mapping"; no match gives an empty
        /// string.
        /// </summary>
        public static string GetFriendlyName(string fn_nm)
        {
            string returnValue = "" ;
            foreach (mapstuff map in AllMapsData)
            {
                if (map.mapperRef == fn_nm | map.mapperFile == fn_nm | map.strSettingsTitle == fn_nm)
                {
                    returnValue = map.strSettingsTitle;
                    returnValue = returnValue.Replace(" SETTINGS", "");
                    returnValue = returnValue.Replace("DATE ", "Date ").Replace("AURORA ", "Aurora ").Replace("GENERIC ", "Generic ");
                    returnValue = returnValue.Replace(" MAP", " Mapping").Trim();
                    returnValue = returnValue.Replace(" Mapping", "").Trim();
                    returnValue += " Mapping";
                    break;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Reference names in list order, from ES_MAP to GEN99_MAP.
        /// </summary>
        public static Queue GetMapList()
        {
            var myRetVal = new Queue();
            foreach (mapstuff map in AllMapsData)
            {
                myRetVal.Enqueue(map.mapperRef);
            }
            return myRetVal;
        }

        /// <summary>
        /// With bGet true returns the first matching slot's object, or myval1 unchanged when none
        /// matches; with bGet false stores myval1 in the first matching slot and returns it. Both
        /// branches hold the list's SyncRoot lock and log errors instead of throwing.
        /// </summary>
        public static clsMapping.MUF_MAPPING GetName(string sm_nm, clsMapping.MUF_MAPPING myval1, bool bGet)
        {
            if (bGet)
            {
                try
                {
                    lock (AllMapsData.SyncRoot)
                    {
                        foreach (mapstuff map in AllMapsData)
                        {
                            if ((map.mapperRef == sm_nm | map.mapperFile == sm_nm | map.strSettingsTitle == sm_nm))
                            {
                                myval1 = map.mapperObj;
                                break;
                            }
                        }
                    }
                }
                catch (Exception ee)
                {
                    var clsERR = new ERROR_THINGS();
                    clsERR.ERR_HND("SHARED_MAPPING.GetName.GET(cn=" + sm_nm + ", " + ee.ToString() + ")");
                }
            } else
            {
                try
                {
                    lock (AllMapsData.SyncRoot)
                    {
                        for (int i = 0; i <= AllMapsData.Count - 1; i++)
                        {
                            if (((mapstuff)AllMapsData[i]).mapperRef == sm_nm | ((mapstuff)AllMapsData[i]).mapperFile == sm_nm | (((mapstuff)AllMapsData[i]).strSettingsTitle == sm_nm))
                            {
                                ((mapstuff)AllMapsData[i]).mapperObj = myval1;
                                break;
                            }
                        }
                    }
                }
                catch (Exception ee)
                {

                    var clsERR = new ERROR_THINGS();
                    clsERR.ERR_HND("SHARED_MAPPING.GetName.SET(cn=" + sm_nm + ", " + ee.ToString() + ")");
                }
            }
            return myval1;
        }

        /// <summary>
        /// Slot numbers run 0–4 for the named maps and i + 3 for GENERIC i, so GENERIC2 is 5 and
        /// GENERIC99 is 102, giving 103 slots.
        /// </summary>
        private static ArrayList SetNames()
        {
            var _myval1 = new ArrayList();
            strMapList = "";
            _myval1.Add(new mapstuff(default(clsMapping.MUF_MAPPING), "CLSMUFMAPMAPPING", "ES_MAP", 0, "MUF_MAP", "MUF MAP SETTINGS"));
            strMapList += "MUF_MAP" + "^";
            _myval1.Add(new mapstuff(default(clsMapping.MUF_MAPPING), "CLSFAIMAPMAPPING", "FAI_MAP", 1, "FAI_MAP", "FAI MAP SETTINGS"));
            strMapList += "FAI_MAP" + "^";
            _myval1.Add(new mapstuff(default(clsMapping.MUF_MAPPING), "CLSDATEMAPMAPPING", "DATE_MAP", 2, "DATE_MAP", "DATE MAP SETTINGS"));
            strMapList += "DATE_MAP" + "^";
            _myval1.Add(new mapstuff(default(clsMapping.MUF_MAPPING), "CLSAURORAMAPMAPPING", "AU_MAP", 3, "AURORA_MAP", "AURORA MAP SETTINGS"));
            strMapList += "AURORA_MAP" + "^";
            _myval1.Add(new mapstuff(default(clsMapping.MUF_MAPPING), "CLSGENERICMAPMAPPING", "GEN_MAP", 4, "GENERIC_MAP", "GENERIC MAP SETTINGS"));
            strMapList += "GENERIC_MAP" + "^";
            for (int i = 2; i <= 99; i++)
            {
                _myval1.Add(new mapstuff(default(clsMapping.MUF_MAPPING), "CLSGENERIC" + i.ToString() + "MAPMAPPING" , "GEN" + i.ToString() + "_MAP", i + 3, "GENERIC" + i.ToString()+ "_MAP", "GENERIC MAP " + i.ToString() + " SETTINGS" ));
                strMapList = strMapList + "GENERIC" + i.ToString() + "_MAP" + "^";
            }
            return _myval1;
        }

        public static bool boolUserDrawMap = false;
        public static clsMapping.MUF_MAPPING cMpNl = default(clsMapping.MUF_MAPPING);

    }
}
