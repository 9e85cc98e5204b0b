/*
 * Runs SQL against five SQLite database files (logger, callloc, dde, cat and spots), each held as
 * one static connection that every instance of the class shares. Writes go through
 * EXECUTE_NO_RETURN_SQL, which queues the statement and starts a background worker; the worker
 * drains the queue, groups the statements per database and runs each group in its own transaction.
 * EXECUTE_NO_RETURN_SQL_NO_THREAD runs a single write at once instead. Reads fill a DataTable and
 * hand back either the table or a reader over it. Five static busy flags mark which kind of
 * operation is running, and a queue worker only starts or proceeds while all of them are clear.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SQLite;
using MySql.Data.MySqlClient;

namespace Live_MUF
{
    public class ADO_SQLite
    {
        /// <summary>
        /// When true, the next DATABASE_CONNECTION call rebuilds all five connections from the
        /// current paths and settings, then resets this flag to false.
        /// </summary>
        public static bool bDBSETTINGS = false;
        public static int bDBSETTINGCount = 0;
        /// <summary>
        /// Set when queued statements are waiting for a worker: on enqueue, when the worker finds
        /// another operation busy or the database locked, and when it puts statements back.
        /// EXECUTE_NO_RETURN_SQL clears it when it starts a worker.
        /// </summary>
        public static bool spotstodo = false;

        /// <summary>
        /// Turns a numbered query key plus up to ten values into SQL text for RETURN_CONN_FOR_SQL
        /// and RETURN_DT_FOR_SQL.
        /// </summary>
        private ADO_SQL_STRING clsADO_SQL_STRING = new ADO_SQL_STRING();
        private ERROR_THINGS clsERR = new ERROR_THINGS();

        /// <summary>
        /// One connection per database file, static so every instance shares it. RETURN_SQL_CONN
        /// creates each one lazily, and DATABASE_DISCONNECTION sets it back to null so the next
        /// request builds a new one.
        /// </summary>
        private static SQLiteConnection sqC_logger;
        private static SQLiteConnection sqC_callloc;
        private static SQLiteConnection sqC_dde;
        private static SQLiteConnection sqC_cat;
        private static SQLiteConnection sqC_spots;

        /// <summary>
        /// Pending write statements as DB_DATA_TYPES items. Every access locks its SyncRoot, and
        /// the same lock also covers the worker's busy check.
        /// </summary>
        private static Queue myQueue = new Queue();
        /// <summary>
        /// Busy flags, one per kind of operation: sqL1 is the queue worker, sqL2
        /// EXECUTE_NO_RETURN_SQL_NO_THREAD, sqL3 RETURN_CONN_FOR_SQL, sqL4 RETURN_DT_FOR_SQL and
        /// sqL5 EXECUTE_SQL. Each is set on entry and cleared in a finally block.
        /// </summary>
        private static bool sqL1 = false;
        private static bool sqL2 = false;
        private static bool sqL3 = false;
        private static bool sqL4 = false;
        private static bool sqL5 = false;

        /// <summary>
        /// Returns the shared connection for a database type. It creates the connection when none
        /// exists or when DBSETTINGS asks for a rebuild, and calls OpenAsync when the connection is
        /// Closed. Any type other than logger, callloc, dde or cat is served by the spots
        /// connection. Errors are logged and give null.
        /// </summary>
        private SQLiteConnection RETURN_SQL_CONN(ADO_BASE.DataBaseType databasetype, bool DBSETTINGS)
        {
            try
            {
                // The builder is filled on every call, but it only becomes a connection string
                // when a connection is being created.
                SQLiteConnectionStringBuilder conn = new SQLiteConnectionStringBuilder();
                conn.Version = 3;
                conn.ReadOnly = false;
                conn.PageSize = 65536;
                conn.CacheSize = 16777216;
                conn.Add("SQLITE_OPEN_FULLMUTEX", 2);
                conn.Add("SQLITE_ENABLE_MEMORY_MANAGEMENT", 1);
                conn.Pooling = ADO_BASE.GetCon.DB_POOL;
                conn.LegacyFormat = false;
                conn.DefaultTimeout = ADO_BASE.GetCon.CONN_TIMEOUT;
                conn.JournalMode = SQLiteJournalModeEnum.Memory;
                conn.SyncMode = SynchronizationModes.Normal;
                conn.Enlist = true;
                // Only the exact lower-case value "off" switches synchronous writes off; the
                // journal stays in memory either way.
                if (ADO_BASE.GetCon.strSynchronous == "off")
                {
                    conn.SyncMode = SynchronizationModes.Off;
                    conn.JournalMode = SQLiteJournalModeEnum.Memory;
                 }
                // The database file must already exist, so a missing path makes opening fail
                // instead of creating an empty database.
                conn.FailIfMissing = true;

                if (databasetype == ADO_BASE.DataBaseType.logger)
                {
                    // The non-short-circuit | tests both sides. With DBSETTINGS true, a new
                    // connection replaces the stored one even when one already exists.
                    if (sqC_logger == null | DBSETTINGS)
                    {
                        conn.DataSource = ADO_BASE.GetCon.strDbPathLogger;
                        sqC_logger = new SQLiteConnection(conn.ToString());
                    }
                    // Only a Closed connection gets an open call; a connection in any other state
                    // is returned as it is.
                    if (sqC_logger.State == ConnectionState.Closed)
                        sqC_logger.OpenAsync();
                    return sqC_logger;
                }
                else if (databasetype == ADO_BASE.DataBaseType.callloc)
                {
                    if (sqC_callloc == null | DBSETTINGS)
                    {
                        conn.DataSource = ADO_BASE.GetCon.strDbPathCall;
                        sqC_callloc = new SQLiteConnection(conn.ToString());
                    }
                    if (sqC_callloc.State == ConnectionState.Closed)
                        sqC_callloc.OpenAsync();
                    return sqC_callloc;
                }
                else if (databasetype == ADO_BASE.DataBaseType.dde)
                {
                    if (sqC_dde == null | DBSETTINGS)
                    {
                        // The dde and cat files sit in the DDE data folder under fixed file names,
                        // while logger, callloc and spots take their paths from the settings.
                        conn.DataSource = FILE_THINGS.clsFILE_PATHS.strBaseMufPathDDE_Dat + "dde_spot.db3";
                        sqC_dde = new SQLiteConnection(conn.ToString());
                    }
                    if (sqC_dde.State == ConnectionState.Closed)
                        sqC_dde.OpenAsync();
                    return sqC_dde;
                }
                else if (databasetype == ADO_BASE.DataBaseType.cat)
                {
                    if (sqC_cat == null | DBSETTINGS)
                    {
                        conn.DataSource = FILE_THINGS.clsFILE_PATHS.strBaseMufPathDDE_Dat + "rs232.db3";
                        sqC_cat = new SQLiteConnection(conn.ToString());
                    }
                    if (sqC_cat.State == ConnectionState.Closed)
                        sqC_cat.OpenAsync();
                    return sqC_cat;
                }
                else
                {
                    // Fallback branch, reached by spots and by any other type value.
                    if (sqC_spots == null | DBSETTINGS)
                    {
                        conn.DataSource = ADO_BASE.GetCon.strDbPathSpots;
                        sqC_spots = new SQLiteConnection(conn.ToString());
                    }
                    if (sqC_spots.State == ConnectionState.Closed)
                        sqC_spots.OpenAsync();
                    return sqC_spots;
                }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("SQLT.RETURN_SQL_CONN(" + databasetype.ToString() + ": " + ex.ToString() + ")");
                return null;
            }
        }
        /// <summary>
        /// Every query in this class gets its connection here. It returns null while
        /// ADO_BASE.dbLocked is set, which makes the caller's command fail and land in the caller's
        /// catch block. Otherwise it applies a pending settings change, then returns the requested
        /// connection through RETURN_SQL_CONN without forcing a rebuild.
        /// </summary>
        private SQLiteConnection DATABASE_CONNECTION(ADO_BASE.DataBaseType databasetype)
        {
            try
            {
                if (ADO_BASE.dbLocked)
                    return null;

                // A settings change rebuilds all five connections in one pass, so none keeps an
                // old path. The flag is cleared in finally even if a rebuild throws.
                if (bDBSETTINGS)
                {
                    try
                    {
                        RETURN_SQL_CONN(ADO_BASE.DataBaseType.callloc, true);
                        RETURN_SQL_CONN(ADO_BASE.DataBaseType.cat, true);
                        RETURN_SQL_CONN(ADO_BASE.DataBaseType.logger, true);
                        RETURN_SQL_CONN(ADO_BASE.DataBaseType.dde, true);
                        RETURN_SQL_CONN(ADO_BASE.DataBaseType.spots, true);
                    }
                    catch (Exception ex)
                    {
                        clsERR.ERR_HND("SQLT.DATABASE_SETTING_CHANGED(" + databasetype.ToString() + ": " + ex.ToString() + ")");
                        return null;
                    }
                    finally
                    {
                        bDBSETTINGS = false;
                    }
                }

                // Types other than the four named here fall through to the spots connection,
                // matching RETURN_SQL_CONN.
                if (databasetype == ADO_BASE.DataBaseType.callloc)
                    return RETURN_SQL_CONN(ADO_BASE.DataBaseType.callloc, false);
                else if (databasetype == ADO_BASE.DataBaseType.cat)
                    return RETURN_SQL_CONN(ADO_BASE.DataBaseType.cat, false);
                else if (databasetype == ADO_BASE.DataBaseType.logger)
                    return RETURN_SQL_CONN(ADO_BASE.DataBaseType.logger, false);
                else if (databasetype == ADO_BASE.DataBaseType.dde)
                    return RETURN_SQL_CONN(ADO_BASE.DataBaseType.dde, false);
                else
                    return RETURN_SQL_CONN(ADO_BASE.DataBaseType.spots, false);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("SQLT.DATABASE_CONNECTION(" + databasetype.ToString() + ": " + ex.ToString() + ")");
                return null;
            }
            finally
            {
                // Cleared here as well, so a call that returned early because the database was
                // locked also drops a pending settings change without rebuilding anything.
                bDBSETTINGS = false;
            }
        }
        /// <summary>
        /// Queue worker, run on its own thread. It claims sqL1 only if no other operation is busy,
        /// drains the whole queue once, groups the statements by database and runs each group as
        /// one batch in its own transaction. Statements enqueued after the drain stay queued until
        /// a later EXECUTE_NO_RETURN_SQL call starts another worker.
        /// </summary>
        private void EXECUTE_NO_RETURN_THREAD_WIN()
        {
            // The busy check and the claim of sqL1 both happen under the queue lock. So if two
            // workers start close together, the second sees sqL1 set and leaves the statements
            // queued with spotstodo set.
            lock (myQueue.SyncRoot)
            {
                if (sqL1 | sqL2 | sqL3 | sqL4 | sqL5)
                {
                    spotstodo = true;
                    return;
                }

                sqL1 = true;
            }
            string qury = "";
            ArrayList listd = new ArrayList();
            // Database types whose batch has been started. After a failure, only statements for
            // types not in this list go back on the queue.
            ArrayList written = new ArrayList();

            try
            {
                // Nothing is dequeued while the database is locked. Returning here still runs the
                // finally block, so sqL1 is released.
                if (ADO_BASE.dbLocked)
                {
                    spotstodo = true;
                    return;
                }

                int i = 0;
                // Empties the queue in one step under the lock, keeping the arrival order.
                lock (myQueue.SyncRoot)
                {
                    for (i = 0; myQueue.Count > 0; i++)
                        listd.Add(myQueue.Dequeue() as ADO_BASE.DB_DATA_TYPES);
                }

                // Holds one StringBuilder and one statement count per database type, plus the type
                // of the first dequeued statement.
                ADO_BASE.DB_TRANSACTION stTRANS = new ADO_BASE.DB_TRANSACTION(ADO_BASE.DataBaseType.spots,
                    0, 0, 0, 0, 0, new System.Text.StringBuilder(),
                    new System.Text.StringBuilder(), new System.Text.StringBuilder(),
                    new System.Text.StringBuilder(), new System.Text.StringBuilder()
                    );

                SQLiteCommand cmd = null;

                int j = 0;
                string st = "";

                // Each statement is appended on its own line to its database's batch. Example: the
                // queue [logger A, spots B, logger C] gives firstDataBase logger, a logger batch
                // of A then C with count 2, and a spots batch of B with count 1.
                foreach (ADO_BASE.DB_DATA_TYPES it in listd)
                {
                    if (j == 0)
                    {
                        stTRANS.firstDataBase = it.AsyncDataBaseType;
                        j = j + 1;
                    }
                    if (it.AsyncDataBaseType == ADO_BASE.DataBaseType.callloc)
                    {
                        stTRANS.CountCallLoc = stTRANS.CountCallLoc + 1;
                        stTRANS.sqlCallLoc.AppendLine(it.AsyncSQL);
                    }
                    else if (it.AsyncDataBaseType == ADO_BASE.DataBaseType.spots)
                    {
                        stTRANS.CountsqlSpots = stTRANS.CountsqlSpots + 1;
                        stTRANS.sqlSpots.AppendLine(it.AsyncSQL);
                    }
                    else if (it.AsyncDataBaseType == ADO_BASE.DataBaseType.logger)
                    {
                        stTRANS.CountsqlLogger = stTRANS.CountsqlLogger + 1;
                        stTRANS.sqlLogger.AppendLine(it.AsyncSQL);
                    }
                    else if (it.AsyncDataBaseType == ADO_BASE.DataBaseType.dde)
                    {
                        stTRANS.CountsqlDDE = stTRANS.CountsqlDDE + 1;
                        stTRANS.sqlDDE.AppendLine(it.AsyncSQL);
                    }
                    else if (it.AsyncDataBaseType == ADO_BASE.DataBaseType.cat)
                    {
                        stTRANS.CountsqlCAT = stTRANS.CountsqlCAT + 1;
                        stTRANS.sqlCAT.AppendLine(it.AsyncSQL);
                    }
                }

                // The first statement's database is written first. The later blocks skip that type
                // so its batch does not run twice.
                if (stTRANS.firstDataBase == ADO_BASE.DataBaseType.callloc)
                    st = stTRANS.sqlCallLoc.ToString();
                else if (stTRANS.firstDataBase == ADO_BASE.DataBaseType.spots)
                    st = stTRANS.sqlSpots.ToString();
                else if (stTRANS.firstDataBase == ADO_BASE.DataBaseType.logger)
                    st = stTRANS.sqlLogger.ToString();
                else if (stTRANS.firstDataBase == ADO_BASE.DataBaseType.dde)
                    st = stTRANS.sqlDDE.ToString();
                else if (stTRANS.firstDataBase == ADO_BASE.DataBaseType.cat)
                    st = stTRANS.sqlCAT.ToString();

                // j is 0 only when the queue was empty; then every count is also 0 and nothing is
                // executed.
                if (j > 0)
                {
                    qury = st;

                    // While the database is locked, DATABASE_CONNECTION gives null.
                    // BeginTransaction then throws and control jumps to the outer catch before
                    // this type is added to written.
                    cmd = new SQLiteCommand(st, DATABASE_CONNECTION(stTRANS.firstDataBase));
                    cmd.CommandTimeout = ADO_BASE.GetCon.CMD_TIMEOUT;
                    // Each batch gets its own transaction on its own database's connection, so a
                    // failure in one batch does not undo batches already committed.
                    SQLiteTransaction sqLT = cmd.Connection.BeginTransaction();
                    written.Add(stTRANS.firstDataBase);

                    // A failing batch is logged and rolled back as a whole. Its statements are not
                    // requeued, because its type is already in written, and the remaining
                    // databases still run.
                    try
                    {
                        cmd.ExecuteNonQuery();

                        sqLT.Commit();
                    }
                    catch (Exception ex)
                    {
                        clsERR.ERR_HND("SQLT.EXECUTE_NO_RETURN_THREAD_WIN(stDB_TRANSACTION.firstDataBase:" + ex.ToString() + ")");
                        sqLT.Rollback();
                    }

                    sqLT.Dispose();
                    cmd.Dispose();
                }

                // The remaining batches run in the fixed order callloc, spots, logger, dde, cat.
                // In the example above, logger ran first, so only the spots block fires next.
                if (stTRANS.CountCallLoc > 0 & stTRANS.firstDataBase != ADO_BASE.DataBaseType.callloc)
                {
                    st = stTRANS.sqlCallLoc.ToString();
                    qury = st;

                    cmd = new SQLiteCommand(st, DATABASE_CONNECTION(ADO_BASE.DataBaseType.callloc));
                    cmd.CommandTimeout = ADO_BASE.GetCon.CMD_TIMEOUT;
                    SQLiteTransaction sqLT = cmd.Connection.BeginTransaction();
                    written.Add(ADO_BASE.DataBaseType.callloc);

                    try
                    {
                        cmd.ExecuteNonQuery();

                        sqLT.Commit();
                    }
                    catch (Exception ex)
                    {
                        clsERR.ERR_HND("SQLT.EXECUTE_NO_RETURN_THREAD_WIN(stDB_TRANSACTION.sqlCallLoc:" + ex.ToString() + ")");
                        sqLT.Rollback();
                    }

                    sqLT.Dispose();
                    cmd.Dispose();
                }

                if (stTRANS.CountsqlSpots > 0 & stTRANS.firstDataBase != ADO_BASE.DataBaseType.spots)
                {
                    st = stTRANS.sqlSpots.ToString();
                    qury = st;

                    cmd = new SQLiteCommand(st, DATABASE_CONNECTION(ADO_BASE.DataBaseType.spots));
                    cmd.CommandTimeout = ADO_BASE.GetCon.CMD_TIMEOUT;
                    SQLiteTransaction sqLT = cmd.Connection.BeginTransaction();
                    written.Add(ADO_BASE.DataBaseType.spots);

                    try
                    {
                        cmd.ExecuteNonQuery();

                        sqLT.Commit();
                    }
                    catch (Exception ex)
                    {
                        clsERR.ERR_HND("SQLT.EXECUTE_NO_RETURN_THREAD_WIN(stDB_TRANSACTION.spots:" + ex.ToString() + ")");
                        sqLT.Rollback();
                    }

                    sqLT.Dispose();
                    cmd.Dispose();
                }
                if (stTRANS.CountsqlLogger > 0 & stTRANS.firstDataBase != ADO_BASE.DataBaseType.logger)
                {
                    st = stTRANS.sqlLogger.ToString();
                    qury = st;

                    cmd = new SQLiteCommand(st, DATABASE_CONNECTION(ADO_BASE.DataBaseType.logger));
                    cmd.CommandTimeout = ADO_BASE.GetCon.CMD_TIMEOUT;
                    SQLiteTransaction sqLT = cmd.Connection.BeginTransaction();
                    written.Add(ADO_BASE.DataBaseType.logger);


                    try
                    {
                        cmd.ExecuteNonQuery();

                        sqLT.Commit();
                    }
                    catch (Exception ex)
                    {
                        clsERR.ERR_HND("SQLT.EXECUTE_NO_RETURN_THREAD_WIN(stDB_TRANSACTION.logger:" + ex.ToString() + ")");
                        sqLT.Rollback();
                    }

                    sqLT.Dispose();
                    cmd.Dispose();
                }
                if (stTRANS.CountsqlDDE > 0 & stTRANS.firstDataBase != ADO_BASE.DataBaseType.dde)
                {
                    st = stTRANS.sqlDDE.ToString();
                    qury = st;

                    cmd = new SQLiteCommand(st, DATABASE_CONNECTION(ADO_BASE.DataBaseType.dde));
                    cmd.CommandTimeout = ADO_BASE.GetCon.CMD_TIMEOUT;
                    SQLiteTransaction sqLT = cmd.Connection.BeginTransaction();
                    written.Add(ADO_BASE.DataBaseType.dde);


                    try
                    {
                        cmd.ExecuteNonQuery();

                        sqLT.Commit();
                    }
                    catch (Exception ex)
                    {
                        clsERR.ERR_HND("SQLT.EXECUTE_NO_RETURN_THREAD_WIN(stDB_TRANSACTION.dde:" + ex.ToString() + ")");
                        sqLT.Rollback();
                    }

                    sqLT.Dispose();
                    cmd.Dispose();
                }
                if (stTRANS.CountsqlCAT > 0 & stTRANS.firstDataBase != ADO_BASE.DataBaseType.cat)
                {
                    st = stTRANS.sqlCAT.ToString();
                    qury = st;

                    cmd = new SQLiteCommand(st, DATABASE_CONNECTION(ADO_BASE.DataBaseType.cat));
                    cmd.CommandTimeout = ADO_BASE.GetCon.CMD_TIMEOUT;
                    SQLiteTransaction sqLT = cmd.Connection.BeginTransaction();
                    written.Add(ADO_BASE.DataBaseType.cat);

                    try
                    {
                        cmd.ExecuteNonQuery();

                        sqLT.Commit();
                    }
                    catch (Exception ex)
                    {
                        clsERR.ERR_HND("SQLT.EXECUTE_NO_RETURN_THREAD_WIN(stDB_TRANSACTION.cat:" + ex.ToString() + ")");
                        sqLT.Rollback();
                    }

                    sqLT.Dispose();
                    cmd.Dispose();
                }

                cmd = null;
            }
            catch (Exception ex)
            {
                // qury holds the text of the batch being prepared when the exception arose, so
                // that batch is what gets logged.
                clsERR.ERR_HND("SQLT.EXECUTE_NO_RETURN_THREAD_WIN(SQL:" + qury + " Error:" + ex.ToString() + ")");
                // DATABASE_CONNECTION returns null while the database is locked: the statements of the
                // databases not yet written go back on the queue for a later run.
                if (ADO_BASE.dbLocked)
                {
                    lock (myQueue.SyncRoot)
                    {
                        // Requeued items keep their relative order but land after anything
                        // enqueued in the meantime.
                        foreach (ADO_BASE.DB_DATA_TYPES it in listd)
                            if (!written.Contains(it.AsyncDataBaseType))
                                myQueue.Enqueue(it);
                    }
                    spotstodo = true;
                }
            }
            finally
            {
                // sqL1 is released on every path, including the early return for a locked
                // database.
                sqL1 = false;
                // When mono_linux is set, the worker ends with a memory flush.
                if (USER_THINGS.GetUserDetail.mono_linux)
                {
                    MemoryManagement MemoryManagement = new MemoryManagement();
                    MemoryManagement.FlushMemory(1);
                }
            }
        }
        /// <summary>
        /// Queues one write and returns true once it is queued, not once it has run; it returns
        /// false only if queuing or starting the worker throws. A worker thread starts only when no
        /// busy flag is set. Otherwise the statement waits for the next call that finds all flags
        /// clear. error_stack is stored with the statement.
        /// </summary>
        public bool EXECUTE_NO_RETURN_SQL(string sqlText, ADO_BASE.DataBaseType databasetype, bool error_stack = false, bool bothered = true)
        {
            try
            {
                lock ( myQueue.SyncRoot)
                {
                    myQueue.Enqueue(new ADO_BASE.DB_DATA_TYPES(databasetype, sqlText, error_stack));
                }
                spotstodo = true;

                // The flags are read here without the lock, so the worker repeats this test under
                // the lock before doing any work.
                if (!(sqL1 | sqL2 | sqL3 | sqL4 | sqL5))
                {
                    spotstodo = false;

                    System.Threading.Thread rnThread =
                        new System.Threading.Thread(new System.Threading.ThreadStart(EXECUTE_NO_RETURN_THREAD_WIN));

                    // The worker is a single-threaded-apartment background thread, so it does not
                    // keep the process alive on exit. Its priority is looked up by
                    // APP_THINGS.GetPriority under the key CALC.
                    rnThread.SetApartmentState(System.Threading.ApartmentState.STA);
                    rnThread.IsBackground = true;
                    rnThread.Priority = APP_THINGS.GetPriority("CALC", System.Threading.ThreadPriority.Normal, true);
                    rnThread.Start();
                }

                return true;
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("SQLT.EXECUTE_NO_RETURN_SQL(SQL:" + sqlText + " Error:" + ex.ToString() + ")");
                return false;
            }
        }
        /// <summary>
        /// Runs one write at once on the calling thread, with no explicit transaction, after
        /// spinning with Sleep(0) until no busy flag is set. It holds sqL2 meanwhile so no queue
        /// worker starts. It returns true on success and false on any failure, including while the
        /// database is locked, and nothing is requeued.
        /// </summary>
        public bool EXECUTE_NO_RETURN_SQL_NO_THREAD(string sqlText, ADO_BASE.DataBaseType databasetype, bool error_stack = false)
        {
            while (sqL1 | sqL2 | sqL3 | sqL4 | sqL5) { System.Threading.Thread.Sleep(0); }
            sqL2 = true;
            try
            {
                SQLiteCommand cmd = new SQLiteCommand();
                cmd = new SQLiteCommand(sqlText, DATABASE_CONNECTION(databasetype));
                cmd.CommandTimeout = ADO_BASE.GetCon.CMD_TIMEOUT;

                cmd.ExecuteNonQuery();

                // When mono_linux is set, the connection is asked to release the memory it holds.
                if (USER_THINGS.GetUserDetail.mono_linux)
                {
                    cmd.Connection.ReleaseMemory();

                 }
                cmd.Dispose();

                cmd = null;

                return true;
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("SQLT.EXECUTE_NO_RETURN_SQL_NO_THREAD(SQL:" + sqlText + " Error:" + ex.ToString() + ")");
                return false;
            }
            finally
            {
                sqL2 = false;
            }
        }
        /// <summary>
        /// Builds the query from the key sql_num followed by "q" (42 becomes "42q") and up to ten
        /// values, runs it and returns a DataTableReader over the filled rows, or null after
        /// logging any error. sqL3 stops a queue worker from starting, but this read does not wait
        /// for a worker that is already running.
        /// </summary>
        public DataTableReader RETURN_CONN_FOR_SQL(int sql_num, ADO_BASE.DataBaseType databasetype, string value0 = "", string value1 = "", string value2 = "", string value3 = "", string value4 = "", string value5 = "", string value6 = "", string value7 = "", string value8 = "", string value9 = "")
        {
            sqL3 = true;
            string qury = "";
            try
            {
                // If SET_SQL throws, the logged query text is still empty.
                qury = clsADO_SQL_STRING.SET_SQL(sql_num.ToString() + "q", value0, value1, value2, value3, value4, value5, value6, value7, value8, value9);

                // A null connection while the database is locked makes the fill fail, which is
                // logged and returns null.
                SQLiteDataAdapter adpFill = new SQLiteDataAdapter(qury, DATABASE_CONNECTION(databasetype));
                adpFill.SelectCommand.CommandTimeout = ADO_BASE.GetCon.CMD_TIMEOUT;
                DataTable dt = new DataTable();
                adpFill.Fill(dt);
                adpFill.Dispose();

                DataTableReader drt = dt.CreateDataReader();

                dt.Dispose();
                dt = null;

                if (USER_THINGS.GetUserDetail.mono_linux)
                {
                    MemoryManagement MemoryManagement = new MemoryManagement();
                    MemoryManagement.FlushMemory(1);
                }
                return drt;
            }
            catch(Exception ex)
            {
                clsERR.ERR_HND("SQLT.RETURN_CONN_FOR_SQL(SQL:" + qury + " Error:" + ex.ToString() + ")");
                return null;
            }
            finally
            {
                sqL3 = false;
            }
        }
        /// <summary>
        /// Builds the query the same way as RETURN_CONN_FOR_SQL but returns the filled DataTable
        /// itself, which the caller then owns. It returns null after a logged error, and its busy
        /// flag is sqL4.
        /// </summary>
        public DataTable RETURN_DT_FOR_SQL(int sql_num, ADO_BASE.DataBaseType databasetype, string value0 = "", string value1 = "", string value2 = "", string value3 = "", string value4 = "", string value5 = "", string value6 = "", string value7 = "", string value8 = "", string value9 = "")
        {
            sqL4 = true;
            string qury = "";

            try
            {
                qury = clsADO_SQL_STRING.SET_SQL(sql_num.ToString() + "q", value0, value1, value2, value3, value4, value5, value6, value7, value8, value9);

                SQLiteDataAdapter adpFill = new SQLiteDataAdapter(qury, DATABASE_CONNECTION(databasetype));
                adpFill.SelectCommand.CommandTimeout = ADO_BASE.GetCon.CMD_TIMEOUT;
                DataTable dt = new DataTable();
                adpFill.Fill(dt);
                adpFill.Dispose();
                
                if (USER_THINGS.GetUserDetail.mono_linux)
                {
                    MemoryManagement MemoryManagement = new MemoryManagement();
                    MemoryManagement.FlushMemory(1);
                }
                return dt;
            }
            catch(Exception ex)
            {
                clsERR.ERR_HND("SQLT.RETURN_DT_FOR_SQL(SQL:" + qury + " Error:" + ex.ToString() + ")");
                return null;
            }
            finally
            {
                sqL4 = false;
            }

        }
        /// <summary>
        /// Runs the given SQL text as it is, without the numbered-query lookup, and returns a
        /// reader over the results or null after logging. Its busy flag is sqL5.
        /// </summary>
        public DataTableReader EXECUTE_SQL(string sqltext, ADO_BASE.DataBaseType databasetype)
        {
            sqL5 = true;
            try
            {
                SQLiteDataAdapter adpFill = new SQLiteDataAdapter(sqltext, DATABASE_CONNECTION(databasetype));
                adpFill.SelectCommand.CommandTimeout = ADO_BASE.GetCon.CMD_TIMEOUT;
                DataTable dt = new DataTable();
                adpFill.Fill(dt);
                adpFill.Dispose();

                DataTableReader drt = dt.CreateDataReader();

                dt.Dispose();
                dt = null;

                if (USER_THINGS.GetUserDetail.mono_linux)
                {
                    MemoryManagement MemoryManagement = new MemoryManagement();
                    MemoryManagement.FlushMemory(1);
                }
                return drt;
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("SQLT.EXECUTE_SQL(SQL:" + sqltext + " Error:" + ex.ToString() + ")");
                return null;
            }
            finally
            {
                sqL5 = false;
            }
        }
        /// <summary>
        /// Closes and disposes the shared connection for callloc, logger or spots, then clears the
        /// field so the next request creates a fresh connection from the current settings. For dde,
        /// cat or any other type, no connection is touched.
        /// </summary>
        public void DATABASE_DISCONNECTION(ADO_BASE.DataBaseType databasetype)
        {
            // Logs through a local ERROR_THINGS instance rather than the class field.
            ERROR_THINGS clsERR = new ERROR_THINGS();
            try
            {
                if (databasetype == ADO_BASE.DataBaseType.callloc)
                {
                    if (sqC_callloc != null)
                    {
                        // A closed connection only needs disposing; an open one is closed first.
                        if (sqC_callloc.State == ConnectionState.Closed)
                        {
                            sqC_callloc.Dispose();
                        }
                        else
                        {
                            sqC_callloc.Close();
                            sqC_callloc.Dispose();
                        }
                    }
                    sqC_callloc = null;
                    // When mono_linux is not set, closing callloc blocks the calling thread for 2
                    // seconds and then flushes memory.
                    if (!USER_THINGS.GetUserDetail.mono_linux)
                    {
                        System.Threading.Thread.Sleep(2000);
                        MemoryManagement MemoryManagement = new MemoryManagement();
                        MemoryManagement.FlushMemory(1);
                    }
                }
                else if (databasetype == ADO_BASE.DataBaseType.logger)
                {
                    if (sqC_logger != null)
                    {
                        if (sqC_logger.State == ConnectionState.Closed)
                        {
                            sqC_logger.Dispose();
                        }
                        else
                        {
                            sqC_logger.Close();
                            sqC_logger.Dispose();
                        }
                    }
                    sqC_logger = null;
                }
                else if (databasetype == ADO_BASE.DataBaseType.spots)
                {
                    if (sqC_spots != null)
                    {
                        if (sqC_spots.State == ConnectionState.Closed)
                        {
                            sqC_spots.Dispose();
                        }
                        else
                        {
                            sqC_spots.Close();
                            sqC_spots.Dispose();
                        }
                    }
                    sqC_spots = null;
                }

                // When mono_linux is set, every call ends with a memory flush, including calls for
                // types that closed nothing.
                if (USER_THINGS.GetUserDetail.mono_linux)
                {
                    MemoryManagement MemoryManagement = new MemoryManagement();
                    MemoryManagement.FlushMemory(1);
                }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("SQLT.DATABASE_DISCONNECTION(" + databasetype.ToString() + ": " + ex.ToString() + ")");
            }
        }
    }
}
