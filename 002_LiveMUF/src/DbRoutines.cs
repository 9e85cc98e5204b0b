/*
 * Builds the in-memory DataTables the program works with and keeps a small process-wide registry
 * of named tables. The registry is a static list of name/table pairs, filled when the class is
 * first used with one empty "SPOTFILTER" table. Gettbl reads or replaces an entry under a lock on
 * that list. POPULATE_MEMORY_TABLES fills a new filter table from the database through
 * POPULATE_SPOT_FILTER and only then swaps it into the registry, and POPULATE_DISTINCT_PROP_MODES
 * turns such a table into combo box items. Each instance also builds three empty tables with fixed
 * columns, and failures go to ERROR_THINGS.ERROR_HANDLING instead of being thrown.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Collections;
using Microsoft.VisualBasic;
using System.Windows.Forms;
 
namespace Live_MUF
{
    public class DbRoutines
    {
        /// <summary>
        /// is all spots displayed on the spot window
        /// </summary>
      public DataTable tblAllSpots;
        /// <summary>
        /// is announcements for testing purposes
        /// </summary>
        public DataTable tblAnnounceData;
        /// <summary>
        /// is the spots data
        /// </summary>
        public DataTable tblspot;
        /// <summary>
        /// Pairs a registry name with its table; dtData is writable so the setter overload of
        /// Gettbl can swap the table without replacing the entry.
        /// </summary>
        private class MEMORY_TABLES
        {
            internal string strTableName;
            internal DataTable dtData;
            public MEMORY_TABLES(string strTableName, DataTable dtData)
            {
                this.strTableName = strTableName;
                this.dtData = dtData;
            }
        }
		/// <summary>
		/// Built once by SetNames when the class is first used, so SetNames decides which names
		/// exist; the setter can only replace tables under these names, never add new ones. The
		/// list is also the lock object for every registry access.
		/// </summary>
		private static System.Collections.ArrayList arrTables = SetNames();

        /// <summary>
        /// Finds a table by exact, case-sensitive ordinal name match and returns the shared
        /// instance, not a copy; "SPOTFILTER" matches but "SpotFilter" gives null. The lock covers
        /// only the lookup, and a later swap does not change a table a caller already holds.
        /// </summary>
        public static System.Data.DataTable Gettbl(string cname)
        {
            System.Data.DataTable functionReturnValue = default(System.Data.DataTable);

            try {

                lock (arrTables) {

                    for (int a = 0; a <= arrTables.Count - 1; a++) {

                        if (string.CompareOrdinal(((MEMORY_TABLES)arrTables[a]).strTableName, cname) == 0) {
                            functionReturnValue = ((MEMORY_TABLES)arrTables[a]).dtData;
                            return functionReturnValue;
                        }
                    }
                }
                // Reached only when no entry's name matched.
                functionReturnValue = null;
                return functionReturnValue;
            }
            catch (Exception ex) {
                ERROR_THINGS ET = new ERROR_THINGS();
                ET.ERROR_HANDLING(Information.Err().Number, "DbRoutines.Gettbl.GET(" + ex.ToString() + ")", EventLogEntryType.Error);
                functionReturnValue = null;
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Replaces the table of the first entry with the given name; an unknown name is ignored
        /// silently, so a misspelt name leaves the old table in place and reports no error.
        /// </summary>
        public static void Gettbl(string cname, System.Data.DataTable value)
        {
            try {

                lock (arrTables) {

                    for (int a = 0; a <= arrTables.Count - 1; a++) {

                        if (string.CompareOrdinal(((MEMORY_TABLES)arrTables[a]).strTableName, cname) == 0) {
                            ((MEMORY_TABLES)arrTables[a]).dtData = value;
                            break;
                        }
                    }
                }

            }
            catch (Exception ex) {
                ERROR_THINGS ET = new ERROR_THINGS();
                ET.ERROR_HANDLING(Information.Err().Number, "DbRoutines.Gettbl.SET(" + ex.ToString() + ")", EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Each instance gets its own empty tables; they are not put into arrTables, so Gettbl
        /// cannot reach them.
        /// </summary>
        public DbRoutines()
		{
            tblAllSpots = DT_All_Spots_DataTable();
            tblAnnounceData = DT_Announce_DataTable();
            tblspot = CREATE_SPOTS_TABLE();
        }
        /// <summary>
        /// These are the memory tables created during startup....
        /// </summary>
        private static System.Collections.ArrayList SetNames()
        {
            System.Collections.ArrayList functionReturnValue = default(System.Collections.ArrayList);
            try {
                functionReturnValue = new System.Collections.ArrayList();

                // Each entry added here becomes a name Gettbl can find; SPOTFILTER stays an empty
                // three-column table until POPULATE_MEMORY_TABLES runs.
                functionReturnValue.Add(new MEMORY_TABLES("SPOTFILTER", new_Spot_Filter_DataTable()));
                // spot filter
               
            }
            catch (Exception ex) {
                functionReturnValue = null;
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Defines the three string columns that POPULATE_SPOT_FILTER fills from the database
        /// fields of the same names and POPULATE_DISTINCT_PROP_MODES reads by propId. Returns null
        /// if building fails.
        /// </summary>
        private static DataTable new_Spot_Filter_DataTable()
        {
            DataTable functionReturnValue = null;
            try {
                DataTable dtNew = new DataTable("tblAnnounce");
                dtNew.Columns.Add("propId", Type.GetType("System.String"));
                dtNew.Columns.Add("PropCheck", Type.GetType("System.String"));
                dtNew.Columns.Add("SortOrder", Type.GetType("System.String"));
               
                functionReturnValue = dtNew;
            }
            catch (Exception ex) {
                ERROR_THINGS ET = new ERROR_THINGS();
                ET.ERROR_HANDLING(Information.Err().Number, "new_Spot_Filter_DataTable(" + Information.Err().Description + ")", EventLogEntryType.Error);
                functionReturnValue = null;
            }
            return functionReturnValue;
        }
       
        public void POPULATE_MEMORY_TABLES()
        {
            try {
                // A new table is passed on each call, so the table already in the registry is
                // never cleared or partly filled while other code may be reading it.
                POPULATE_SPOT_FILTER(new_Spot_Filter_DataTable());
            }
            catch (Exception ex) {
                ERROR_THINGS ET = new ERROR_THINGS();
                ET.ERROR_HANDLING(Information.Err().Number, "POPULATE_MEMORY_TABLES(" + Information.Err().Description + ")", EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Does NOT used the Memory resident spot window.
        /// </summary>
        public void POPULATE_DISTINCT_PROP_MODES(DataTable dtSpotFilter, ComboBox cbobox, string defVal)
        {
            try{
            // Items are cleared first so repeated calls do not pile up entries; rows then come
            // from a wildcard Select sorted by propId ascending.
            cbobox.Items.Clear();

            //SPOT FILTER
            System.Data.DataRow[] r = dtSpotFilter.Select("propId like '%'", "propId ASC");

            // Holds the previous row's propId; because rows arrive sorted, equal ids are adjacent
            // and only the first of each run is added. Rows TROPO, RAIN, TROPO sort to RAIN,
            // TROPO, TROPO and give the items RS, TR.
            string strdisinctCallsign = "";
            for (int a = 0; a <= r.Length - 1; a++) {
				
                if (string.CompareOrdinal(strdisinctCallsign, Convert.ToString(r[a]["propId"])) != 0) {
                    // TROPO and RAIN are shown as TR and RS, but the default is matched against
                    // the full id, case-insensitively: defVal "tropo" selects TR, while defVal
                    // "TR" does not. A null defVal throws on ToUpper and ends up in the catch.
                    if (string.CompareOrdinal(Convert.ToString(r[a]["propId"]), "TROPO") == 0) {
                        cbobox.Items.Add("TR");
                        if (string.CompareOrdinal(Convert.ToString(r[a]["propId"]).ToUpper(), defVal.ToUpper()) == 0) {
                            cbobox.Text = "TR";
                        }
                    }
                    else if (string.CompareOrdinal(Convert.ToString(r[a]["propId"]), "RAIN") == 0) {
                        cbobox.Items.Add("RS");
                        if (string.CompareOrdinal(Convert.ToString(r[a]["propId"]).ToUpper(), defVal.ToUpper()) == 0) {
                            cbobox.Text = "RS";
                        }
                    }
                    else {
                        cbobox.Items.Add(Convert.ToString(r[a]["propId"]));
                        if (string.CompareOrdinal(Convert.ToString(r[a]["propId"]).ToUpper(), defVal.ToUpper()) == 0) {
                            cbobox.Text = Convert.ToString(r[a]["propId"]);
                        }
                    }
                }
                strdisinctCallsign = Convert.ToString(r[a]["propId"]);
            }
            // No item matched the default, so the first item is chosen. With no rows, Items[0]
            // throws, the catch logs it, and the box is left empty.
            if (string.CompareOrdinal(cbobox.Text, "") == 0) {
                cbobox.Text = Convert.ToString(cbobox.Items[0]);
            }
            cbobox.Refresh();
            r = null;
            }
            catch (Exception ex) {
                ERROR_THINGS ET = new ERROR_THINGS();
                ET.ERROR_HANDLING(Information.Err().Number, "POPULATE_DISTINCT_PROP_MODES(" + Information.Err().Description + ")", EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Fills dt from the database, then registers it as SPOTFILTER. The swap happens only after
        /// every row is copied, so if the query or a field read fails, the catch logs it and the
        /// registry keeps its previous table.
        /// </summary>
        private void POPULATE_SPOT_FILTER(DataTable dt)
 
        {
            try {

                SqlCommandText mySqlCommand = new SqlCommandText();
                dt.Clear();
                ADODB.Connection conn = DATA_CONNS.datLiveMuf;
                DataRow r = default(DataRow);

                object outVal = System.Reflection.Missing.Value;
                // The SQL text comes from SqlCommandText.SET_SQL, keyed by the configured database
                // type with "9" appended and given ten empty strings; outVal receives the
                // records-affected value from ADO's Execute.
                var _with4 = ((ADODB._Connection)conn).Execute(mySqlCommand.SET_SQL(DATA_CONNS.GetCon.strDatabaseType + "9", "", "", "", "", "", "", "", "", "", ""), out outVal, -1);
                // Copies propId, PropCheck and SortOrder from each record into a new row until
                // EOF; MoveNext is what advances the loop.
                while (!(((ADODB._Recordset)_with4).EOF)) {

                        r = dt.NewRow();
                        r["propId"] = _with4.Fields["propId"].Value;
                        r["PropCheck"] = _with4.Fields["PropCheck"].Value;
                        r["SortOrder"] = _with4.Fields["SortOrder"].Value;
                        dt.Rows.Add(r);
                        _with4.MoveNext();
                    

                }
                r = null;
                ((ADODB._Recordset)_with4).Close();
                _with4 = null;

                // Calls the setter overload, replacing whatever table SPOTFILTER held before.
                Gettbl("SPOTFILTER", dt);
            }
            catch (Exception ex) {
                ERROR_THINGS ET = new ERROR_THINGS();
                ET.ERROR_HANDLING(Information.Err().Number, "POPULATE_SPOT_FILTER(" + Information.Err().Description + ")", EventLogEntryType.Error);
            }
        }

        #region datatables

		#region create datatables


		/// <summary>
		/// Announcement table with two string columns and a Boolean DB_ADDED column; returns null
		/// if building fails.
		/// </summary>
		private DataTable DT_Announce_DataTable()
		{
			DataTable functionReturnValue = null;
			try {

                DataTable dtNew = new DataTable("tblAnnounce");
                dtNew.Columns.Add("ann_text", Type.GetType("System.String"));
                dtNew.Columns.Add("ann_date", Type.GetType("System.String"));
                dtNew.Columns.Add("DB_ADDED", Type.GetType("System.Boolean"));
			    functionReturnValue = dtNew;
			}
			catch (Exception ex)
			{
                ERROR_THINGS ET = new ERROR_THINGS();
                ET.ERROR_HANDLING(Information.Err().Number, "DT_Announce_DataTable(" + Information.Err().Description + ")", EventLogEntryType.Error);
			    functionReturnValue = null;
			}
			return functionReturnValue;
		}

		private DataTable DT_All_Spots_DataTable()
		{
			DataTable functionReturnValue = null;
			// Created outside the try, so on failure the catch returns this table with whatever
			// columns were added before the error, not null as the other builders do.
			DataTable dtNew = new DataTable("tblAllSpots");
			try {
                dtNew.Columns.Add("Spot_Date", Type.GetType("System.String"));
                dtNew.Columns.Add("Spot_Call1", Type.GetType("System.String"));
                dtNew.Columns.Add("Spot_Loc1", Type.GetType("System.String"));
                dtNew.Columns.Add("Spot_Call2", Type.GetType("System.String"));
                dtNew.Columns.Add("Spot_Loc2", Type.GetType("System.String"));
                dtNew.Columns.Add("Spot_Freq", Type.GetType("System.Double"));
                dtNew.Columns.Add("Spot_band", Type.GetType("System.String"));
                dtNew.Columns.Add("Spot_Detail", Type.GetType("System.String"));
                dtNew.Columns.Add("SpotInfo", Type.GetType("System.String"));
                dtNew.Columns.Add("Dupe_Detail", Type.GetType("System.String"));
                dtNew.Columns.Add("Spot_Mode", Type.GetType("System.String"));
                dtNew.Columns.Add("SPOTTER_TO_DX_TO_USER", Type.GetType("System.String"));
                dtNew.Columns.Add("PROCESSED", Type.GetType("System.Boolean"));
                dtNew.Columns.Add("ADDED_TO_WINDOW", Type.GetType("System.Boolean"));
                dtNew.Columns.Add("DB_ADDED", Type.GetType("System.Boolean"));
                dtNew.Columns.Add("QTF", Type.GetType("System.Double"));
                dtNew.Columns.Add("QRB", Type.GetType("System.Double"));
                dtNew.Columns.Add("LOCKED", Type.GetType("System.String"));
                functionReturnValue = dtNew;
			}
			catch (Exception ex)
			{
                ERROR_THINGS ET = new ERROR_THINGS();
                ET.ERROR_HANDLING(Information.Err().Number, "DT_All_Spots_DataTable(" + Information.Err().Description + ")", EventLogEntryType.Error);
				functionReturnValue =  dtNew;
			}
			return functionReturnValue;
		}

        /// <summary>
        /// Spot table with a DateTime DxDateTime, string call, locator and info columns, and Double
        /// numeric columns; returns null if building fails.
        /// </summary>
        private DataTable CREATE_SPOTS_TABLE()
        {
            DataTable functionReturnValue = null;
            try {
                DataTable dtNew = new DataTable("tblspot");
                dtNew.Columns.Add("DxDateTime", Type.GetType("System.DateTime"));
                dtNew.Columns.Add("DxCall1", Type.GetType("System.String"));
                dtNew.Columns.Add("dxloc1", Type.GetType("System.String"));
                dtNew.Columns.Add("DxCall2", Type.GetType("System.String"));
                dtNew.Columns.Add("dxloc2", Type.GetType("System.String"));
                dtNew.Columns.Add("Freq", Type.GetType("System.Double"));
                dtNew.Columns.Add("qtf1", Type.GetType("System.Double"));
                dtNew.Columns.Add("Elev1", Type.GetType("System.Double"));
                dtNew.Columns.Add("QRB1", Type.GetType("System.Double"));
                dtNew.Columns.Add("SpotInfo", Type.GetType("System.String"));
                dtNew.Columns.Add("centreloc", Type.GetType("System.String"));
                dtNew.Columns.Add("CritFreq", Type.GetType("System.Double"));
                dtNew.Columns.Add("MUF", Type.GetType("System.Double"));
                dtNew.Columns.Add("tryfrom", Type.GetType("System.String"));
                dtNew.Columns.Add("tryto", Type.GetType("System.String"));
                dtNew.Columns.Add("Qtf2", Type.GetType("System.Double"));
                dtNew.Columns.Add("Elev2", Type.GetType("System.Double"));
                dtNew.Columns.Add("QRB2", Type.GetType("System.Double"));
                dtNew.Columns.Add("FOT", Type.GetType("System.Double"));
                dtNew.Columns.Add("Qrb_To_Midpoint", Type.GetType("System.Double"));
                functionReturnValue = dtNew;
            }
            catch (Exception e) {
                Exception ex = e;
                ERROR_THINGS ET = new ERROR_THINGS();
                ET.ERROR_HANDLING(Information.Err().Number, "dbclass.CREATE_SPOTS_TABLE(" + ex.ToString() + ")", EventLogEntryType.Error);
                functionReturnValue = null;
            }
            return functionReturnValue;
        }
		#endregion

        #endregion
    }

}
