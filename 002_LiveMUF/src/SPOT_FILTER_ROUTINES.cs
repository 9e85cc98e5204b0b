/*
 * Keeps a spot filter table in memory, loaded from the spots database, plus a two-column string
 * array built from its rows. POPULATE_MEMORY_TABLES makes an empty three-column table and
 * POPULATE_SPOT_FILTER fills it from a data reader. If the table has rows, it goes to Gettbl in
 * set mode, which stores it in the static list under "SPOTFILTER" and rebuilds the array through
 * SetArray. Callers read the table back through Gettbl in get mode and the array through GetArray.
 * POPULATE_DISTINCT_PROP_MODES fills a combo box with the distinct propId values of whatever table
 * it is given.
 */
using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;

namespace Live_MUF
{
    public class SPOT_FILTER_ROUTINES
    {
        #region "SPOT_FILTER TABLE"
        #region "PRIVATE and PUBLIC FULLs"

        /// <summary>
        /// Pairs a table name with its DataTable; Gettbl finds entries by exact, case-sensitive
        /// name.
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
        /// Runs at type initialisation, so the list already holds a "SPOTFILTER" entry with an
        /// empty table before any population happens.
        /// </summary>
        private static ArrayList arrTables = SetNames();
        /// <summary>
        /// Stays null until a "SPOTFILTER" table is first stored through Gettbl in set mode, and
        /// becomes null again if SetArray fails.
        /// </summary>
        private static string[,] arrProp;
        public static DataTable dtNull;

        public static string[,] GetArray { get { try { return arrProp; } catch (Exception ex) { ERROR_THINGS err = new ERROR_THINGS(); err.ERR_HND("SFR.Getarray.GET(" + ex.ToString() + ")"); return null; } } }

        /// <summary>
        /// With bGet true it returns the table stored under tb_nm, or myval1 unchanged if no entry
        /// matches. With bGet false it replaces the table of an existing entry; a name not in the
        /// list is not added. Either way myval1 is what comes back unless a match replaced it, and
        /// exceptions are logged rather than thrown.
        /// </summary>
        public static DataTable Gettbl(string tb_nm, DataTable myval1, bool bGet)
        {
            if (bGet)
            {   //Get
                try
                {
                    lock (arrTables.SyncRoot)
                    {
                        for (int i = 0; i <= (arrTables.Count - 1); ++i)
                        {
                            if (((MEMORY_TABLES)arrTables[i]).strTableName == tb_nm)
                            {
                                myval1 = ((MEMORY_TABLES)arrTables[i]).dtData;
                                break;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    ERROR_THINGS err = new ERROR_THINGS();
                    err.ERR_HND("SFR.Gettbl.GET(" + ex.ToString() + ")");
                }
            }
            else
            {   //Set
                try
                {
                    lock (arrTables.SyncRoot)
                    {
                        for (int i = 0; i <= (arrTables.Count - 1); ++i)
                        {
                            if (((MEMORY_TABLES)arrTables[i]).strTableName == tb_nm)
                            {
                                ((MEMORY_TABLES)arrTables[i]).dtData = myval1;
                                // Only the "SPOTFILTER" entry has a derived array, and it is
                                // rebuilt while the list lock is still held.
                                if (tb_nm == "SPOTFILTER")
                                {
                                    arrProp = SetArray(myval1);
                                }
                                break;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    ERROR_THINGS err = new ERROR_THINGS();
                    err.ERR_HND("SFR.Gettbl.SET(" + ex.ToString() + ")");
                }
            }
            return myval1;
        }

        #endregion "PRIVATE and PUBLIC FULLs"

        #region "POPULATION LOGIC"

        /// <summary>
        /// Arraylist of tables
        /// </summary>
        /// <returns></returns>
        private static ArrayList SetNames()
        {
            try
            {
                return new ArrayList
                {
                    new MEMORY_TABLES("SPOTFILTER", FILTER_DT())
                };
            }
            catch
            {
                return new ArrayList();
            }
        }

        /// <summary>
        /// Returns one row per selected record, ordered by SortOrder. Column 0 holds the cleaned
        /// PropCheck text and column 1 holds propId.
        /// </summary>
        private static string[,] SetArray(DataTable CustDt)         
        {
            try
            {
                DataRow[] dtRow = null;

                // SortOrder is a string column, so the ordering is textual: "10" sorts before "2".
                dtRow = CustDt.Select("propId like '%'", "SortOrder ASC");
                int max = dtRow.Length - 1;
                // An empty selection still yields a 1×2 array whose cells are null, never a
                // zero-length array.
                if (max < 0)
                {
                    max = 0;
                }

                string[,] strTemp = new string[max + 1, 2];
                for (int i = 0; i <= dtRow.Length - 1; i++)
                {
                    // Strips '#', turns ’ into a plain apostrophe, then doubles every apostrophe,
                    // so "it’s#" becomes "it''s".
                    strTemp[i, 0] = Convert.ToString(dtRow[i]["PropCheck"]).Replace("#", "").Replace("’", "'").Replace("'", "''");
                    strTemp[i, 1] = Convert.ToString(dtRow[i]["propId"]);
                }

                dtRow = null;
                CustDt.Dispose();
                CustDt = null;

                return strTemp;
            }
            catch
            {
                // Any failure returns null, and Gettbl then stores that null as the array.
                return null;
            }
        }

        /// <summary>
        /// Each call builds a fresh table named "tblAnnounce" with three string columns, propId,
        /// PropCheck and SortOrder. These are the column names that POPULATE_SPOT_FILTER and
        /// SetArray read.
        /// </summary>
        private static DataTable FILTER_DT()
        {
            try
            {
                return new DataTable("tblAnnounce")
                {
                    Columns = { { "propId", System.Type.GetType("System.String") },
                        { "PropCheck", System.Type.GetType("System.String") },
                        { "SortOrder", System.Type.GetType("System.String") },
                    }
                };
            }
            catch (Exception ex)
            {
                ERROR_THINGS err = new ERROR_THINGS();
                err.ERR_HND("SFR.FILTER_DT(" + Convert.ToString(ex.ToString()) + ")");
                return null;
            }
        }
        #endregion "POPULATION LOGIC"

        /// <summary>
        /// Populates the datatables that are being used in memory
        /// </summary>
        public void POPULATE_MEMORY_TABLES()
        {
            try
            {
                // A new empty table is passed each time, so a population run never writes into the
                // table already held in the list.
                POPULATE_SPOT_FILTER(FILTER_DT());
            }
            catch (Exception ex)
            {
                ERROR_THINGS err = new ERROR_THINGS();
                err.ERR_HND("SFR.POPULATE_MEMORY_TABLES(" + Convert.ToString(ex.ToString()) + ")");
            }
        }

        /// <summary>
        /// Clears the combo box and adds each distinct propId once, shown as "TR" for TROPO, "RS"
        /// for RAIN, or otherwise as is. When defVal matches the raw propId ignoring case, that
        /// entry becomes the box's text, so "tropo" selects "TR".
        /// </summary>
        public void POPULATE_DISTINCT_PROP_MODES(DataTable dtSpotFilter, ComboBox cbobox, string defVal)
        {
            ERROR_THINGS err = new ERROR_THINGS();
            try
            {
                cbobox.Items.Clear();
                DataRow[] foundRows = null;

                // Sorting by propId puts duplicates next to each other, which is what lets the
                // single-previous-value check below skip repeats.
                foundRows = dtSpotFilter.Select("propId like '%'", "propId ASC");
                int j = 0;
                string strTemp1 = "";
                for (j = 0; j <= (foundRows.Length - 1); ++j)
                {
                    if (strTemp1 != Convert.ToString(foundRows[j]["propId"]))
                    {
                        if (Convert.ToString(foundRows[j]["propId"]) == "TROPO")
                        {
                            cbobox.Items.Add("TR");
                            // A null defVal throws here on the first row; the exception is logged
                            // and the box keeps only the items added before it.
                            if (Convert.ToString(foundRows[j]["propId"]).ToUpper() == defVal.ToUpper())
                            {
                                cbobox.Text = "TR";
                            }
                        }
                        else if (Convert.ToString(foundRows[j]["propId"]) == "RAIN")
                        {
                            cbobox.Items.Add("RS");
                            if (Convert.ToString(foundRows[j]["propId"]).ToUpper() == defVal.ToUpper())
                            {
                                cbobox.Text = "RS";
                            }
                        }
                        else
                        {
                            cbobox.Items.Add(Convert.ToString(foundRows[j]["propId"]));
                            if (Convert.ToString(foundRows[j]["propId"]).ToUpper() == defVal.ToUpper())
                            {
                                cbobox.Text = Convert.ToString(foundRows[j]["propId"]);
                            }
                        }
                    }
                    // Remembers the current value so the next row is added only if it differs from
                    // this one.
                    strTemp1 = Convert.ToString(foundRows[j]["propId"]);
                }
                cbobox.Refresh();
                foundRows = null;
            }
            catch (Exception ex)
            {
                err.ERR_HND("SFR.POPULATE_DISTINCT_PROP_MODES(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Called from POPULATE_MEMORY_TABLES to populate the SPOT_FILTER table in memory
        /// </summary>
        /// <param name="dt"></param>
        private void POPULATE_SPOT_FILTER(DataTable dt)
        {
            try
            {
                ADO_SQL_STRING sqs = new ADO_SQL_STRING();
                dt.Clear();

                DataRow dr = null;
                // Asks for the FILTER_TABLE query against the spots database using the current
                // connection's database type; the trailing empty strings fill the remaining
                // arguments.
                System.Data.DataTableReader oSqlDataReader = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ADO_SQL_STRING.SQL_TYPE.FILTER_TABLE, ADO_BASE.DataBaseType.spots, "", "", "", "", "", "", "", "", "", "");
                if (oSqlDataReader.HasRows)
                {
                    while (oSqlDataReader.Read())
                    {
                        dr = dt.NewRow();
                        dr["propId"] = oSqlDataReader["propId"];
                        dr["PropCheck"] = oSqlDataReader["PropCheck"];
                        dr["SortOrder"] = oSqlDataReader["SortOrder"];                           
                        dt.Rows.Add(dr);
                    }
                }
                dr = null;
                oSqlDataReader.Close();
                oSqlDataReader = null;
                // An empty result is not stored, so the previously held table and array stay in
                // place.
                if (dt.Rows.Count > 0)
                {
                    Gettbl("SPOTFILTER", dt, false);
                }
            }
            catch (Exception ex)
            {
                ERROR_THINGS err = new ERROR_THINGS();
                err.ERR_HND("SFR.POPULATE_SPOT_FILTER(" + ex.ToString() + ")");
            }
        }

        #endregion "SPOT_FILTER TABLE"
    }
}
