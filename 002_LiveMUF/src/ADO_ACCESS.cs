/*
 * Reads and writes three Jet databases (callloc, logger and spots), chosen by
 * ADO_BASE.DataBaseType, and copies data from another Access file into the spots database.
 * Fire-and-forget SQL goes into a static queue that one background worker at a time drains over
 * cached static connections, one per database type. Query helpers and the synchronous writer build
 * a fresh connection for each call. Compacting and archiving set ADO_BASE.dbLocked while the file
 * is replaced or copied; while it is set, the cached connections are not handed out and the worker
 * stops. The import runs on its own thread, reads two source tables and sends the INSERTs one by
 * one or in batches of 200 through ADO_BASE.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Threading;
using System.Text;
using MySql.Data.MySqlClient;
using System.Runtime.InteropServices;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
namespace Live_MUF
{
    public class ADO_ACCESS
    {
        /// <summary>
        /// Provider name used only for the import source file; every other connection takes its
        /// provider from ADO_BASE.GetCon.strDrivername.
        /// </summary>
        public const string strJetOle = "Microsoft.Jet.Oledb.4.0";
        /// <summary>
        /// Used by EXECUTE_NO_RETURN_SQL_NO_THREAD and EXECUTE_SQL to call FlushMemory(0) after
        /// their work; the import thread creates its own instance.
        /// </summary>
        private MemoryManagement clsMM = new MemoryManagement();
        /// <summary>
        /// Turns a numbered statement key plus up to ten values into SQL text for the two numbered
        /// query helpers.
        /// </summary>
        private ADO_SQL_STRING clsADO_SQL_STRING = new ADO_SQL_STRING();

        /// <summary>
        /// Static, so every instance sees the same worker. It holds the most recent queued-SQL
        /// worker, and IMPORT_ACCESS_DATA checks IsAlive on it before starting an import.
        /// </summary>
        private static Thread thrAsync = null;
        /// <summary>
        /// Holds the most recently started import thread; it is assigned on each start and replaced
        /// by the next one.
        /// </summary>
        private static Thread thrAccessImport = null;

        // SHARED THREAD OLE CONNECTIONS
        private static System.Data.OleDb.OleDbConnection oleThrCallLoc = null;
        /// <summary>
        /// These connection fields are static, so all ADO_ACCESS instances share them, including
        /// the temporary instances that MS_ACCESS_COMPACT and ARCHIVE_DATA create to drop and
        /// rebuild a connection.
        /// </summary>
        private static System.Data.OleDb.OleDbConnection oleThrSpots = null;
        private static System.Data.OleDb.OleDbConnection oleThrLogger = null;

        /// <summary>
        /// Hands out the cached connection for a database type and builds a new one when the field
        /// is null or its state is Closed. RETURN_SQL_CONN returns an unopened connection, so the
        /// caller must open it. A cached connection that was closed after use is swapped for a new
        /// object on the next call. Types other than callloc and logger fall through to spots. It
        /// returns null while the database is locked, or when building throws.
        /// </summary>
        private OleDbConnection DATABASE_CONNECTION(ADO_BASE.DataBaseType databasetype)
        {
            ERROR_THINGS clsError = new ERROR_THINGS();
            try
            {
                // MS_ACCESS_COMPACT and ARCHIVE_DATA set this lock while the file is compacted or
                // copied. No connection is handed out until they clear it.
                if (ADO_BASE.dbLocked == true)
                {
                    return null;
                }

                if (databasetype == ADO_BASE.DataBaseType.callloc)
                {
                    if (oleThrCallLoc == null)
                    {
                        oleThrCallLoc = RETURN_SQL_CONN(false, ADO_BASE.DataBaseType.callloc);
                    }
                    else
                    {
                        if (oleThrCallLoc.State == ConnectionState.Closed)
                        {
                            oleThrCallLoc = RETURN_SQL_CONN(false, ADO_BASE.DataBaseType.callloc);
                        }
                    }

                    return oleThrCallLoc;
                }
                else if (databasetype == ADO_BASE.DataBaseType.logger)
                {
                    if (oleThrLogger == null)
                    {
                        oleThrLogger = RETURN_SQL_CONN(false, ADO_BASE.DataBaseType.logger);
                    }
                    else
                    {
                        if (oleThrLogger.State == ConnectionState.Closed)
                        {
                            oleThrLogger = RETURN_SQL_CONN(false, ADO_BASE.DataBaseType.logger);
                        }
                    }

                    return oleThrLogger;
                }
                else
                {
                    if (oleThrSpots == null)
                    {
                        oleThrSpots = RETURN_SQL_CONN(false, ADO_BASE.DataBaseType.spots);
                    }
                    else
                    {
                        if (oleThrSpots.State == ConnectionState.Closed)
                        {
                            oleThrSpots = RETURN_SQL_CONN(false, ADO_BASE.DataBaseType.spots);
                        }
                    }

                    return oleThrSpots;
                }
            }
            catch (Exception ex)
            {

                // The type is part of the log text so the failing database can be identified. The
                // null result reaches EXECUTE_NO_RETURN_THREAD, whose per-item catch logs the
                // resulting failure.
                clsError.ERR_HND("ACS.DATABASE_CONNECTION(" + databasetype.ToString() +": " + ex.ToString() + ")");
                return null;


            }

        }

        /// <summary>
        /// Closes the cached connection for the given type if it is open, disposes it and clears
        /// the static field, so the next DATABASE_CONNECTION builds a new object. This method does
        /// not check dbLocked; the compact and archive routines call it after they set the lock, so
        /// the worker cannot grab a connection in between.
        /// </summary>
        private void DATABASE_DISCONNECTION(ADO_BASE.DataBaseType databasetype)
        {
            ERROR_THINGS clsError = new ERROR_THINGS();
            try
            {

                if (databasetype == ADO_BASE.DataBaseType.callloc)
                {
                    if (oleThrCallLoc != null)
                    {
                        // Dispose alone is enough for a connection that is already closed; an open
                        // one is closed first and then disposed.
                        if (oleThrCallLoc.State == ConnectionState.Closed)
                        {
                            oleThrCallLoc.Dispose();
                        }
                        else
                        {
                            oleThrCallLoc.Close();
                            oleThrCallLoc.Dispose();
                        }

                    }

                    // The field is cleared even when it was already null, so after this call the
                    // next request always goes through RETURN_SQL_CONN.
                    oleThrCallLoc = null;

                }
                else if (databasetype == ADO_BASE.DataBaseType.logger)
                {
                    if (oleThrLogger != null)
                    {
                        if (oleThrLogger.State == ConnectionState.Closed)
                        {
                            oleThrLogger.Dispose();
                        }
                        else
                        {
                            oleThrLogger.Close();
                            oleThrLogger.Dispose();
                        }

                    }
                    oleThrLogger = null;
                    
                }
                else
                {
                    if (oleThrSpots == null)
                    {
                        oleThrSpots = RETURN_SQL_CONN(false, ADO_BASE.DataBaseType.spots);
                    }
                    else
                    {
                        if (oleThrSpots.State == ConnectionState.Closed)
                        {
                            oleThrSpots.Dispose();
                        }
                        else
                        {
                            oleThrSpots.Close();
                            oleThrSpots.Dispose();
                        }

                    }
                    oleThrSpots = null;
                }
            }
            catch (Exception ex)
            {

                clsError.ERR_HND("ACS.DATABASE_DISCONNECTION(" + databasetype.ToString() +": " + ex.ToString() + ")");


            }
       }

        /// <summary>
        /// Builds the connection string from the provider name and the per-type file path in
        /// ADO_BASE.GetCon. The connection is returned unopened. If the OleDbConnection constructor
        /// rejects the string, the exception is logged here and null is returned.
        /// </summary>
        private OleDbConnection RETURN_SQL_CONN(bool Use_Pool, ADO_BASE.DataBaseType databasetype)
        {
            try
            {
                string strCon = "";
                if (databasetype == ADO_BASE.DataBaseType.callloc)
                {
            
                    // Each branch differs only in the Data Source path: strDbPathCall,
                    // strDbPathLogger or strDbPathSpots.
                    strCon = "Provider=" + ADO_BASE.GetCon.strDrivername + ";Data Source=" + ADO_BASE.GetCon.strDbPathCall + ";Jet OLEDB:Database Password=YOUR_DB_PASSWORD;";

                }
                else if (databasetype == ADO_BASE.DataBaseType.logger)
                {
         
                    strCon = "Provider=" + ADO_BASE.GetCon.strDrivername + ";Data Source=" + ADO_BASE.GetCon.strDbPathLogger + ";Jet OLEDB:Database Password=YOUR_DB_PASSWORD;";
                   

                }
                else
                {
               
                    strCon = "Provider=" + ADO_BASE.GetCon.strDrivername + ";Data Source=" + ADO_BASE.GetCon.strDbPathSpots + ";Jet OLEDB:Database Password=YOUR_DB_PASSWORD;";
 
                }
                

                    // Constructing the connection only checks the string format; no file is
                    // touched until Open or an adapter Fill.
                    return new OleDbConnection(strCon);




            }
            catch (Exception ex)
            {

                ERROR_THINGS clsError = new ERROR_THINGS();
                clsError.ERR_HND("ACS.RETURN_SQL_CONN(" + ex.ToString() + ")");
                return null;
            }


        }

        // THIS LOADS UP THE SQL AND ALLOCATES IT TO A THREAD TO BE WRITTEN TO THE DATABASE
        // THE COMMANDS ARE NOT REQUIRING A RELEVANT RESPONSE
        private static Queue myQueue = new Queue();
        /// <summary>
        /// Set while a worker is inside its drain loop and cleared when it leaves. If the flag is
        /// already set on entry, the worker yields its time slice once with Sleep(0) and then
        /// carries on.
        /// </summary>
        private static bool blnDbLock = false;
        /// <summary>
        /// Guarded by myQueue.SyncRoot on every read and write. The enqueue side sets it when it
        /// decides to start a worker. The worker clears it, under the same lock, only when it sees
        /// an empty queue or a lock. So an enqueue either finds a worker that will recheck the
        /// queue or becomes the caller that starts a new one.
        /// </summary>
        private static bool blnWorkerActive = false;
        /// <summary>
        ///  THIS EXECUTES A SQL STING
        /// </summary>
        private void EXECUTE_NO_RETURN_THREAD()
        {
            string strSql = "";
            bool blnReleased = false;

            try
            {

                // Returning here leaves the queue as it is. blnReleased is still false, so the
                // finally block clears blnWorkerActive, and the next EXECUTE_NO_RETURN_SQL call
                // starts a new worker that retries the waiting items.
                if (ADO_BASE.dbLocked == true)
                {
                    return;
                }

                if (blnDbLock == true)
                {
                    System.Threading.Thread.Sleep(0);
                }

                blnDbLock = true;

                do
                {
                ArrayList datalist = new ArrayList();
                int i = 0;
                // The count is read once under the lock. Example: 3 items are queued, so 3 are
                // dequeued. A 4th item enqueued while those run stays in the queue and is taken in
                // the next pass, after the release check below finds it.
                lock (myQueue.SyncRoot)
                {
                    int count = myQueue.Count;
                    for (i = 0; i < count; i++)
                    {
                        // Only EXECUTE_NO_RETURN_SQL and the requeue below add to this private
                        // queue, and both add DB_DATA_TYPES, so the cast yields the item itself.
                        datalist.Add(myQueue.Dequeue() as ADO_BASE.DB_DATA_TYPES);
                    }
                }

                // SHARED OleDbConnection

                OleDbConnection connSQL = null;
                OleDbCommand cmd = null;

                foreach (ADO_BASE.DB_DATA_TYPES data in datalist)
                {

                    // Returns the shared static connection for that database type and reopens a
                    // fresh one when the cached one is closed. It returns null while
                    // ADO_BASE.dbLocked is set; the command then goes back on the queue.
                    try
                    {
                    connSQL = DATABASE_CONNECTION(data.AsyncDataBaseType);

                    // The item is put back at the end of the queue instead of being dropped.
                    // Because dbLocked is set, the release check after this pass ends the worker.
                    // The requeued items then wait for the next enqueue to start another worker.
                    if (connSQL == null && ADO_BASE.dbLocked == true)
                    {
                        lock (myQueue.SyncRoot)
                        {
                            myQueue.Enqueue(data);
                        }
                        continue;
                    }

                    strSql = data.AsyncSQL;

                    // If DATABASE_CONNECTION returned null without the lock being set, the command
                    // gets a null connection. The State check below then throws, and the per-item
                    // catch logs it with the SQL text.
                    cmd = new OleDbCommand(strSql, connSQL);
                    cmd.CommandTimeout = ADO_BASE.GetCon.CMD_TIMEOUT;

                    // The cached connection is normally closed at this point, because each command
                    // closes it after running. The check avoids calling Open on one that is
                    // already open.
                    if (cmd.Connection.State == ConnectionState.Closed)
                    {
                        cmd.Connection.Open();
                    }

                    cmd.ExecuteNonQuery();

                    // Closing after each command means DATABASE_CONNECTION sees Closed on the next
                    // item and supplies a new connection object.
                    cmd.Connection.Close();
                    }
                    catch (Exception exc)
                    {
                        ERROR_THINGS clsError = new ERROR_THINGS();
                        clsError.ERR_HND("ACS.EXECUTE_NO_RETURN_THREAD(SQL: " + strSql + "  " + exc.ToString() + ")");
                        // A failed item closes its connection, so one bad statement does not leave
                        // an open connection for the items after it; the loop goes on to the next
                        // item.
                        if (connSQL != null && connSQL.State != ConnectionState.Closed)
                        {
                            connSQL.Close();
                        }
                    }




                }


                // This cleanup runs once per pass, on the command and connection of the last item
                // handled. The disposed connection is still referenced by the static field;
                // DATABASE_CONNECTION replaces it on the next call when its state reports Closed.
                if (cmd != null)
                {
                    cmd.Dispose();
                }


                if (connSQL != null)
                {

                    if (connSQL.State == ConnectionState.Open)
                    {
                        connSQL.Close();
                    }

                    connSQL.Dispose();

                }

                // The recheck uses the same lock as the enqueue. The worker either sees a newly
                // added item and loops, or clears blnWorkerActive before that enqueue can test it.
                // A set dbLocked also releases the worker, leaving the items queued.
                lock (myQueue.SyncRoot)
                {
                    blnReleased = myQueue.Count == 0 || ADO_BASE.dbLocked == true;
                    blnWorkerActive = !blnReleased;
                }
                } while (!blnReleased);

                // Cleared only after the loop ends normally; the outer catch clears it on a
                // failure.
                blnDbLock = false;

            }
            catch (Exception ex)
            {
                ERROR_THINGS clsError = new ERROR_THINGS();
                clsError.ERR_HND("ACS.EXECUTE_NO_RETURN_THREAD(SQL: " + strSql + "  " + ex.ToString() + ")");
                blnDbLock = false;

            }
            finally
            {
                // If the worker ends without a normal release (the dbLocked early return or an
                // exception), this clears blnWorkerActive so the next enqueue starts a new worker.
                if (!blnReleased)
                {
                    lock (myQueue.SyncRoot)
                    {
                        blnWorkerActive = false;
                    }
                }
            }


        }

        /// <summary>
        /// Public entry point for dropping the cached connection of one database type; the next use
        /// builds a new one.
        /// </summary>
        public void KILL_DATABASE_CONNECTION(ADO_BASE.DataBaseType databasetype)
        {
            try
            {
                DATABASE_DISCONNECTION(databasetype);

            }
            catch (Exception ex)
            {

                ERROR_THINGS clsError = new ERROR_THINGS();
                clsError.ERR_HND("ACS.KILL_DATABASE_CONNECTION(" + ex.ToString() + ")");

            }

        }

        /// <summary>
        /// Queues the SQL for the background worker and returns at once. It starts a new worker
        /// thread only when the worker flag was clear at the moment of enqueueing. The flag is
        /// tested and set inside the lock, so at most one caller per idle period creates the
        /// thread.
        /// </summary>
        public bool EXECUTE_NO_RETURN_SQL(string sqlText, ADO_BASE.DataBaseType databasetype, bool error_stack = false, bool bothered = true)
        {
            try
            {
                bool blnStart = false;
                lock (myQueue.SyncRoot)
                {
                    // The item carries the database type, the SQL text and the error_stack flag;
                    // the worker reads the type and the SQL.
                    myQueue.Enqueue(new ADO_BASE.DB_DATA_TYPES(databasetype, sqlText, error_stack));
                    if (!blnWorkerActive)
                    {
                        blnWorkerActive = true;
                        blnStart = true;
                    }
                }

                // A new worker starts only when no worker is active. An active worker checks the
                // queue again before it stops, so an item enqueued now is picked up by it.
                if (thrAsync != null)
                {
                    // When a start is due, both branches start the worker the same way; the
                    // reference in thrAsync is replaced by the new thread either way.
                    if (blnStart)
                    {
                        thrAsync = new System.Threading.Thread(EXECUTE_NO_RETURN_THREAD);
                        thrAsync.SetApartmentState(ApartmentState.STA);
                        // A background thread does not keep the process alive, so SQL still queued
                        // when the application exits is not written.
                        thrAsync.IsBackground = true;
                        thrAsync.Priority = APP_THINGS.GetPriority("CALC", ThreadPriority.Normal, true);
                        thrAsync.Start();
                    }
                }
                else if (blnStart)
                {
                    thrAsync = new System.Threading.Thread(EXECUTE_NO_RETURN_THREAD);
                    thrAsync.SetApartmentState(ApartmentState.STA);
                    thrAsync.IsBackground = true;
                    thrAsync.Priority = APP_THINGS.GetPriority("CALC", ThreadPriority.Normal, true);
                    thrAsync.Start();
                }

                // Returns true once queued. The only sign of a failure inside the
                // worker is the error log, because the command runs after this method has
                // returned.
                return true;




            }
            catch (Exception ex)
            {
                // When the caller stacks errors, a failure returns false and nothing is logged.
                // Otherwise the failure is logged and false is returned.
                if (error_stack == true)
                {
                    return false;
                }
                else
                {
                    ERROR_THINGS clsError = new ERROR_THINGS();
                    clsError.ERR_HND("ACS.EXECUTE_NO_RETURN_SQL(SQL: " + sqlText + "  " + ex.ToString() + ")");
                    return false;
                }

            }

        }

        /// <summary>
        /// Runs one statement on the calling thread over a connection of its own, not the cached
        /// one. Opening is tried up to three times, with pauses of 100 ms and then 200 ms; a third
        /// failure goes to the outer catch. The command and connection are released in a finally
        /// block even when the statement throws. It returns true once the statement has run.
        /// </summary>
        public bool EXECUTE_NO_RETURN_SQL_NO_THREAD(string sqlText, ADO_BASE.DataBaseType databasetype, bool error_stack)
        {
            try
            {

                System.Data.OleDb.OleDbConnection conSql = new System.Data.OleDb.OleDbConnection();
                System.Data.OleDb.OleDbCommand dCmd = new System.Data.OleDb.OleDbCommand();

                conSql = RETURN_SQL_CONN(ADO_BASE.GetCon.DB_POOL, databasetype);

                dCmd = new System.Data.OleDb.OleDbCommand(sqlText, conSql);
                dCmd.CommandTimeout = ADO_BASE.GetCon.CMD_TIMEOUT;

                try
                {
                    dCmd.Connection.Open();
                }
                catch (Exception ex)
                {
                    try
                    {
                        // First retry: wait 100 ms, then build a new connection and command with
                        // the same SQL and open again.
                        System.Threading.Thread.Sleep(100);

                        conSql = new System.Data.OleDb.OleDbConnection();
                        conSql = RETURN_SQL_CONN(ADO_BASE.GetCon.DB_POOL, databasetype);

                        dCmd = new System.Data.OleDb.OleDbCommand(sqlText, conSql);
                        dCmd.CommandTimeout = ADO_BASE.GetCon.CMD_TIMEOUT;

                        dCmd.Connection.Open();
                    }
                    catch (Exception eez)
                    {
                        // Second retry after a further 200 ms. This attempt is not wrapped, so its
                        // failure ends the method through the outer catch with false.
                        System.Threading.Thread.Sleep(200);

                        conSql = new System.Data.OleDb.OleDbConnection();
                        conSql = RETURN_SQL_CONN(ADO_BASE.GetCon.DB_POOL, databasetype);

                        dCmd = new System.Data.OleDb.OleDbCommand(sqlText, conSql);
                        dCmd.CommandTimeout = ADO_BASE.GetCon.CMD_TIMEOUT;

                        dCmd.Connection.Open();

                    }

                }



                // The finally block disposes the command and closes the connection before an
                // ExecuteNonQuery exception reaches the outer catch.
                try
                {
                    dCmd.ExecuteNonQuery();
                }
                finally
                {
                    dCmd.Dispose();
                    conSql.Close();
                    conSql.Dispose();
                }
                dCmd = null;
                conSql = null;
                try
                {
                    // A failure of FlushMemory is logged under its own tag and does not change the
                    // true result.
                    clsMM.FlushMemory(0);
                }
                catch (Exception exe)
                {
                    ERROR_THINGS clsError = new ERROR_THINGS();
                    clsError.ERR_HND("ACS.EXECUTE_NO_RETURN_SQL_NO_THREAD.flush(" + exe.ToString() + ")");
                }


                // True on success; the failure path below returns false.
                return true;

            }
            catch (Exception ex)
            {
                // With error_stack set, a failure returns false without a log entry.
                if (error_stack == true)
                {
                    return false;
                }
                else
                {
                    ERROR_THINGS clsError = new ERROR_THINGS();
                    clsError.ERR_HND("ACS.EXECUTE_NO_RETURN_SQL_NO_THREAD(SQL: " + sqlText + "  " + ex.ToString() + ")");
                    return false;
                }

            }

        }

        /// <summary>
        /// Builds the SQL from the statement key (sql_num followed by "a"; for example 12 gives
        /// "12a") and the supplied values. It loads the result into a DataTable through an adapter
        /// and returns a reader over those rows held in memory. The adapter opens and closes the
        /// new connection itself during Fill. It returns null on failure, with the SQL logged.
        /// </summary>
        public DataTableReader RETURN_CONN_FOR_SQL(int sql_num, ADO_BASE.DataBaseType databasetype, string value0 = "", string value1 = "", string value2 = "", string value3 = "", string value4 = "", string value5 = "", string value6 = "", string value7 = "", string value8 = "", string value9 = "")
        {
            string sqlText = "";

            try
            {
                sqlText = clsADO_SQL_STRING.SET_SQL(sql_num + "a", value0, value1, value2, value3, value4, value5, value6, value7, value8, value9);

                var oledbAdapter = new OleDbDataAdapter(sqlText, RETURN_SQL_CONN(ADO_BASE.GetCon.DB_POOL, databasetype));
                oledbAdapter.SelectCommand.CommandTimeout = ADO_BASE.GetCon.CMD_TIMEOUT;

                var databaseTable = new DataTable();
                oledbAdapter.Fill(databaseTable);
                oledbAdapter.Dispose();
                // The reader walks the rows already loaded into the table, so it needs no open
                // connection after Fill.
                DataTableReader data = databaseTable.CreateDataReader();
                databaseTable.Dispose();

                return data;
            }
            catch (Exception ex)
            {
                ERROR_THINGS clsError = new ERROR_THINGS();
                clsError.ERR_HND("ACS.RETURN_CONN_FOR_SQL(SQL: " + sqlText + " Error:" + ex.ToString() + ")");
                return null;

            }

        }

        /// <summary>
        /// Same lookup as RETURN_CONN_FOR_SQL but returns the filled DataTable. It closes and
        /// disposes its own connection after Fill, and returns null, with the SQL logged, on
        /// failure.
        /// </summary>
        public DataTable RETURN_DT_FOR_SQL(int sql_num, ADO_BASE.DataBaseType databasetype, string value0 = "", string value1 = "", string value2 = "", string value3 = "", string value4 = "", string value5 = "", string value6 = "", string value7 = "", string value8 = "", string value9 = "")
        {
            string sqlText = "";

            try
            {

                System.Data.OleDb.OleDbConnection conSql = new System.Data.OleDb.OleDbConnection();

                conSql = RETURN_SQL_CONN(ADO_BASE.GetCon.DB_POOL, databasetype);
                sqlText = clsADO_SQL_STRING.SET_SQL(sql_num + "a", value0, value1, value2, value3, value4, value5, value6, value7, value8, value9);

                var oledbAdapter = new OleDbDataAdapter(sqlText, conSql);
                oledbAdapter.SelectCommand.CommandTimeout = ADO_BASE.GetCon.CMD_TIMEOUT;

                var databaseTable = new DataTable();
                oledbAdapter.Fill(databaseTable);
                oledbAdapter.Dispose();
                conSql.Close();
                conSql.Dispose();

                return databaseTable;
            }
            catch (Exception ex)
            {
                ERROR_THINGS clsError = new ERROR_THINGS();
                clsError.ERR_HND("ACS.RETURN_DT_FOR_SQL(SQL: " + sqlText + " Error:" + ex.ToString() + ")");
                return null;

            }

        }

        /// <summary>
        /// Runs caller-supplied SQL text directly, with no statement key, and returns a reader over
        /// the loaded rows. FlushMemory(0) then runs, and its failure is only logged. It returns
        /// null on a query failure.
        /// </summary>
        public DataTableReader EXECUTE_SQL(string sqlText, ADO_BASE.DataBaseType databasetype)
        {

            try
            {

                var oledbAdapter = new OleDbDataAdapter(sqlText, RETURN_SQL_CONN(ADO_BASE.GetCon.DB_POOL, databasetype));
                oledbAdapter.SelectCommand.CommandTimeout = ADO_BASE.GetCon.CMD_TIMEOUT;

                var databaseTable = new DataTable();
                oledbAdapter.Fill(databaseTable);
                oledbAdapter.Dispose();
                DataTableReader data = databaseTable.CreateDataReader();
                databaseTable.Dispose();
                try
                {
                    clsMM.FlushMemory(0);
                }
                catch (Exception exe)
                {
                    ERROR_THINGS clsError = new ERROR_THINGS();
                    clsError.ERR_HND("ACS.EXECUTE_SQL.flush(" + exe.ToString() + ")");
                }


                return data;

            }
            catch (Exception ex)
            {
                ERROR_THINGS clsError = new ERROR_THINGS();
                clsError.ERR_HND("ACS.EXECUTE_SQL(SQL: " + sqlText + " Error:" + ex.ToString() + ")");
                return null;
            }
        }

        /// <summary>
        /// Compacts the database file. Types "s" and "m" do nothing. Type "q" runs "vacuum;"
        /// through ADO_BASE. Any other type compacts the Jet file with the JRO COM engine into
        /// filepath plus ".tmp", deletes the original and renames the copy into its place.
        /// Throughout this, dbLocked keeps the worker and DATABASE_CONNECTION away from the file.
        /// </summary>
        public static void MS_ACCESS_COMPACT(string filepath, ADO_BASE.DataBaseType databasetype)
        {
            try
            {
                // The single "|" evaluates both comparisons; the result is the same as with "||"
                // here.
                if (ADO_BASE.GetCon.strDatabaseType.ToLower() == "s" | ADO_BASE.GetCon.strDatabaseType.ToLower() == "m")
                {
                    return;
                }

                if (ADO_BASE.GetCon.strDatabaseType.ToLower() == "q")
                {
                    ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD("q", "vacuum;", databasetype, false);

                }
                else
                {

                    // The lock is set before the connection is dropped, so no worker can rebuild a
                    // connection to the file while it is being replaced.
                    ADO_BASE.dbLocked = true;
                    ADO_ACCESS clsAccess = new ADO_ACCESS();
                    clsAccess.DATABASE_DISCONNECTION(databasetype);

                    string strCon = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + filepath;
                    object jro = Activator.CreateInstance(Type.GetTypeFromProgID("JRO.JetEngine"));
                    object[] oParams = { strCon, "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + filepath + ".tmp ;Jet OLEDB:Engine Type=5" };
                    // CompactDatabase is called late-bound through reflection on the COM object
                    // created from the ProgID.
                    jro.GetType().InvokeMember("CompactDatabase", BindingFlags.InvokeMethod, null, jro, oParams);

                    // The original is deleted only after CompactDatabase returns. If compacting
                    // throws, the original file stays and the catch clears the lock.
                    System.IO.File.Delete(filepath);
                    System.IO.File.Move(filepath + ".tmp", filepath);
                    Marshal.ReleaseComObject(jro);
                    jro = null;

                    // The lock is cleared first because DATABASE_CONNECTION returns null while it
                    // is set; the call after it then repopulates the cache with a new unopened
                    // connection.
                    ADO_BASE.dbLocked = false;

                    clsAccess.DATABASE_CONNECTION(databasetype);

                }


            }
            catch (Exception ex)
            {
                ERROR_THINGS clsError = new ERROR_THINGS();
                clsError.ERR_HND("ACS.MS_ACCESS_COMPACT(" + ex.ToString() + ")");
                // Any failure clears the lock, so queued SQL and connections can resume.
                ADO_BASE.dbLocked = false;
            }


        }

        /// <summary>
        /// Copies the given database file into an Archive folder under the base path with a
        /// timestamped name, then empties four spot tables. It returns the archive path; an empty
        /// string for types "m" and "s"; or an error string when something throws.
        /// </summary>
        public static string ARCHIVE_DATA(string filepath, ADO_BASE.DataBaseType databasetype)
        {
            try
            {

                // Types "m" and "s" return straight away, before the lock is set.
                if (ADO_BASE.GetCon.strDatabaseType.ToLower() == "m" | ADO_BASE.GetCon.strDatabaseType.ToLower() == "s")
                {
                    return "";
                }

                // The lock keeps the queued-SQL worker and DATABASE_CONNECTION off the file while
                // it is copied.
                ADO_BASE.dbLocked = true;

                FILE_THINGS clsFile = new FILE_THINGS();
                ADO_ACCESS clsAccess = new ADO_ACCESS();

                // Only type "a" drops its cached connection before the copy and rebuilds it
                // afterwards.
                if (ADO_BASE.GetCon.strDatabaseType.ToLower() == "a")
                {
                    clsAccess.DATABASE_DISCONNECTION(databasetype);
                }

                string strArchive = null;

                // The folder separator follows the platform: "/" when running under Mono on Linux,
                // "\" otherwise.
                if (USER_THINGS.GetUserDetail.mono_linux == true)
                {
                    strArchive = FILE_THINGS.clsFILE_PATHS.strBaseMufPath + @"Archive/";
                }
                else
                {
                    strArchive = FILE_THINGS.clsFILE_PATHS.strBaseMufPath + @"Archive\";
                }

                ADO_SQL_STRING clsSQL = new ADO_SQL_STRING();
                try
                {
                    // An existing folder is not an error for CreateDirectory. Any other failure is
                    // swallowed here and shows up when the copy fails and reaches the outer catch.
                    System.IO.Directory.CreateDirectory(strArchive);
                }
                catch (Exception exi)
                {
                }

                // The name is "Spot_archive_" plus a date string built from the current UTC time,
                // plus the extension of the source file.
                strArchive = strArchive + @"Spot_archive_" + clsSQL.CREATE_DATE_STRING(DateTime.UtcNow) + clsFile.GET_FILE_EXTENSION(filepath);

                clsFile.COPY_FILE_FROM_TO(filepath, strArchive);

                // The lock is cleared before reconnecting, because DATABASE_CONNECTION returns
                // null while it is set.
                ADO_BASE.dbLocked = false;

                if (ADO_BASE.GetCon.strDatabaseType.ToLower() == "a")
                {
                    clsAccess.DATABASE_CONNECTION(databasetype);
                }

                // The deletes run only after the copy has succeeded, so the archive holds the rows
                // that are removed here. They target the spots database whatever databasetype was
                // passed, and they run synchronously.
                ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, "delete from tblannounce;", ADO_BASE.DataBaseType.spots, false);
                ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, "delete from tblchat;", ADO_BASE.DataBaseType.spots, false);
                ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, "delete from tblspot;", ADO_BASE.DataBaseType.spots, false);
                ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, "delete from tblallspots;", ADO_BASE.DataBaseType.spots, false);
                return strArchive;


            }
            catch (Exception ex)
            {
                ERROR_THINGS clsError = new ERROR_THINGS();
                clsError.ERR_HND("ACS.ARCHIVE_DATA(" + ex.ToString() + ")");
                ADO_BASE.dbLocked = false;
                return "ERRORS OCCURED!!!!!";
            }
        }

        /// <summary>
        /// These fields carry the import arguments to the thread, because the thread method takes
        /// no parameters. They are instance fields, so each ADO_ACCESS instance's import reads its
        /// own values.
        /// </summary>
        private int AccMinFreq = 0;
        private bool AccDoDupeCheck = false;
        private string AccFilepath = "";

        public void IMPORT_ACCESS_DATA(string filepath, int minFreq, bool duping)
        {
            try
            {
                // The import thread starts only when thrAsync, the queued SQL worker, is not
                // alive. It does not check thrAccessImport itself. If the worker is busy, the
                // request is refused and the refusal is written to the error file.
                if (thrAsync != null)
                {
                    if (!thrAsync.IsAlive)
                    {
                       thrAccessImport = new System.Threading.Thread(IMPORT_ACCESS_DATA_THREAD);
                         thrAccessImport.SetApartmentState(ApartmentState.STA);
                         thrAccessImport.IsBackground = true;
                         thrAccessImport.Priority = APP_THINGS.GetPriority("CALC", ThreadPriority.Normal, true);
                            // The fields are assigned before Start, so the new thread reads the
                            // values of this request.
                            AccDoDupeCheck = duping;
                            AccFilepath = filepath;
                            AccMinFreq = minFreq;
                            thrAccessImport.Start();
                    }
                    else
                    {
                        ERROR_THINGS clsError = new ERROR_THINGS();
                        clsError.ERR_HND("ACS.IMPORT_ACCESS_DATA(import not started: the database is busy writing queued SQL, try again later)");
                    }
                }
                else
                {
                     thrAccessImport = new System.Threading.Thread(IMPORT_ACCESS_DATA_THREAD);
                        thrAccessImport.SetApartmentState(ApartmentState.STA);
                        thrAccessImport.IsBackground = true;
                        thrAccessImport.Priority = APP_THINGS.GetPriority("CALC", ThreadPriority.Normal, true);
                    
                    AccDoDupeCheck = duping;
                    AccFilepath = filepath;
                    AccMinFreq = minFreq;
                    thrAccessImport.Start();
                }


   
                    
            }
            catch (Exception ex)
            {
                ERROR_THINGS clsError = new ERROR_THINGS();
                clsError.ERR_HND("ACS.IMPORT_ACCESS_DATA(" + ex.ToString() + ")");
            }
        }
        /// <summary>
        /// Reads tblallspots rows, then tblSpot rows, at or above the minimum frequency from the
        /// source Access file. It optionally dupe-checks each row and builds one INSERT per row for
        /// the current database. For types "q" and "m" the inserts are batched and flushed every
        /// 200 rows. Otherwise each insert runs on its own: synchronously when dupe checking,
        /// queued when not. Progress is logged and published every 5000 rows.
        /// </summary>
        private void IMPORT_ACCESS_DATA_THREAD()
        {
            ERROR_THINGS clsError = new ERROR_THINGS();
            try
            {
                MemoryManagement clsMM = new MemoryManagement();

                ADO_ACCESS dbcontrols = new ADO_ACCESS();
                ADO_SQL_STRING clsADO_SQL_STRING = new ADO_SQL_STRING();
                System.Data.OleDb.OleDbConnection Ole_conn_to_Import_database = null;
                System.Data.OleDb.OleDbCommand Ole_Command = null;

                System.Data.DataTable tbl1 = new DataTable();
                System.Data.DataTable tbl2 = new DataTable();
                System.Data.DataRow[] rws = null;

                int i = 0;
                int j = 0;
                int tot = 0;
                StringBuilder strToImport = new StringBuilder();
                StringBuilder strBulk = new StringBuilder();
                bool blnMysql = false;
                // Both "q" and "m" take the batched path; each row's INSERT is appended to strBulk
                // instead of being run alone.
                if (ADO_BASE.GetCon.strDatabaseType == "q" | ADO_BASE.GetCon.strDatabaseType == "m")
                {
                    blnMysql = true;
                }


                // Stays false when dupe checking is off, so in that case every row is inserted.
                bool blnDupe = false;
                DXC_PROCESS clsDxc = new DXC_PROCESS();

                // Jet exists only on Windows; under Mono (Linux) an OleDb object throws when built and again from its
                // finalizer, which ends the program, so there the import ends in the catch's error line instead.
                if (USER_THINGS.GetUserDetail.mono_linux == true)
                {
                    throw new PlatformNotSupportedException();
                }
                Ole_conn_to_Import_database = new System.Data.OleDb.OleDbConnection("Provider=" + ADO_ACCESS.strJetOle + ";Data Source=" + AccFilepath + ";Jet OLEDB:Database Password=YOUR_DB_PASSWORD;");
                Ole_Command = new System.Data.OleDb.OleDbCommand("Select * from tblallspots where spot_freq>=" + AccMinFreq, Ole_conn_to_Import_database);
                Ole_Command.CommandTimeout = ADO_BASE.GetCon.CMD_TIMEOUT;
                Ole_Command.Connection.Open();

                // CloseConnection ties the connection's closing to the reader, so the connection
                // is closed again when the tblSpot query opens it.
                tbl2.Load(Ole_Command.ExecuteReader(CommandBehavior.CloseConnection));

                // Select with no filter returns every loaded row as an array.
                rws = tbl2.Select();
                for (i = 0; i <= rws.Length - 1; i++)
                {

                    if (AccDoDupeCheck)
                    {
                        blnDupe = clsDxc.DX_SPOT_DUPE_CHECKER(Convert.ToDouble(rws[i]["Spot_Freq"]), Convert.ToDateTime(rws[i]["Spot_Date"].ToString()), 5, "%", rws[i]["Spot_Call2"].ToString(), rws[i]["Spot_Call1"].ToString(), "38");  // STANDARD SPOTS

                    }

                    if (blnDupe == false)
                    {

                        try
                        {

                            strToImport = new StringBuilder();
                            
                            strToImport.AppendLine("INSERT INTO ");
                            strToImport.AppendLine("tblallspots (Spot_Date,Spot_Call1,Spot_Loc1,");
                            strToImport.AppendLine("Spot_Call2,Spot_Loc2,Spot_Freq,Spot_Detail,Spot_Mode) values ( ");
                            // The date is formatted for the target database type, using "-", " "
                            // and ":" as the separators.
                            strToImport.AppendLine(clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE_ENCAPS(Convert.ToDateTime(rws[i]["Spot_Date"]), ADO_BASE.GetCon.strDatabaseType, "-", " ", ":") + ",");
                            strToImport.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(rws[i]["Spot_Call1"].ToString()) + "',");
                            strToImport.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(rws[i]["Spot_Loc1"].ToString()) + "' ,");
                            strToImport.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(rws[i]["Spot_Call2"].ToString()) + "' ,");
                            strToImport.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(rws[i]["Spot_Loc2"].ToString()) + "' ,");
                            // The frequency goes through DBL_FIX for the target database type and
                            // is inserted as a quoted literal, like the text columns.
                            strToImport.AppendLine("'" + clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, Convert.ToDouble(rws[i]["Spot_Freq"])) + "',");
                            strToImport.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(rws[i]["Spot_Detail"].ToString()) + "' ,");
                            strToImport.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(rws[i]["Spot_Mode"].ToString()) + "');");

                            if (blnMysql == true)
                            {
                                strBulk.AppendLine(strToImport.ToString());
                            }
                            else
                            {
                                // Without batching, dupe checking runs each insert synchronously
                                // before the next row is checked; otherwise the insert is queued
                                // for the background worker.
                                if (AccDoDupeCheck)
                                {
                                    ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, strToImport.ToString(), ADO_BASE.DataBaseType.spots, false);
                                }
                                else
                                {
                                    ADO_BASE.EXECUTE_NO_RETURN_SQL(ADO_BASE.GetCon.strDatabaseType, strToImport.ToString(), ADO_BASE.DataBaseType.spots, false);
                                }

                            }



                            // tot counts the rows handed on for insertion, not rows confirmed
                            // written, because queued statements run later.
                            tot++;

                            // Example: on the 200th, 400th, 600th row the batch is sent and
                            // restarted. It runs synchronously when dupe checking or for type "q",
                            // and is queued for "m" without dupe checking.
                            if ((tot % 200) == 0)
                            {
                                if (blnMysql == true)
                                {

                                    if ((AccDoDupeCheck == true) | (ADO_BASE.GetCon.strDatabaseType == "q"))
                                    {
                                        ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, strBulk.ToString(), ADO_BASE.DataBaseType.spots, false);
                                    }
                                    else
                                    {
                                        ADO_BASE.EXECUTE_NO_RETURN_SQL(ADO_BASE.GetCon.strDatabaseType, strBulk.ToString(), ADO_BASE.DataBaseType.spots, false);
                                    }
                                    strBulk = new StringBuilder();
                                }

                                // 5000 is a multiple of 200, so this nested test still triggers on
                                // rows 5000, 10000 and so on.
                                if ((tot % 5000) == 0)
                                {
                                    clsError.ERR_HND("IMPORT ACCESS DATA. " + tot + " standard spots imported so far, still plodding away....");
                                    Live_MUF.publish_data.Raise_FORM_DATA("IMPORT ACCESS DATA. " + tot + " standard spots imported so far, still plodding away....", "MAIN", "", "", 0.0);
                                }
                            }

                            // When SQL echoing is on, each statement is published with its line
                            // breaks replaced by spaces.
                            if (Live_MUF.publish_data.PULL_SQL_DATA == true)
                            {
                                Live_MUF.publish_data.Raise_FORM_DATA("Spot Db Sql executed; Data = " + STRING_THINGS.GetVb_CrLf + strToImport.ToString().Replace(STRING_THINGS.GetVb_CrLf, " "), "SQL", "", "", 0.0);
                            }



                        }
                        catch (Exception ex)
                        {
                            // After a row error both builders are reset, so the rows batched since
                            // the last flush (up to 199) are discarded along with the failing one,
                            // and the loop moves on.
                            clsError.ERR_HND("ACS.IMPORT_ACCESS_DATA_THREAD(error on standard spot: " + ex.ToString() + ")");


                            strToImport = new StringBuilder();
                            strBulk = new StringBuilder();

                            clsMM.FlushMemory(1);

                        }

                    }

                    // On shutdown the thread returns at once; a partial batch is not sent.
                    if (ADO_BASE.APP_SHUTDOWN == true)
                    {
                        return;
                    }

                    // The 5 ms pause per row adds up: 10,000 source rows spend at least 50 seconds
                    // sleeping.
                    System.Threading.Thread.Sleep(5);
                }

                rws = null;

                tbl2.Dispose();

                // get remaining in strBulk

                if (strBulk.ToString().Length > 10)
                {
                    if ((AccDoDupeCheck == true) | (ADO_BASE.GetCon.strDatabaseType == "q"))
                    {
                        ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, strBulk.ToString(), ADO_BASE.DataBaseType.spots, false);
                    }
                    else
                    {
                        ADO_BASE.EXECUTE_NO_RETURN_SQL(ADO_BASE.GetCon.strDatabaseType, strBulk.ToString(), ADO_BASE.DataBaseType.spots, false);
                    }
                    clsError.ERR_HND("IMPORT ACCESS DATA. " + tot + " standard spots imported so far, still plodding away....");
                }

                // The second source table uses the column freq for the same minimum-frequency
                // filter, over the same source connection.
                Ole_Command = new System.Data.OleDb.OleDbCommand("Select * from tblSpot where freq>=" + AccMinFreq, Ole_conn_to_Import_database);
                Ole_Command.CommandTimeout = ADO_BASE.GetCon.CMD_TIMEOUT;
                Ole_Command.Connection.Open();

                tbl1.Load(Ole_Command.ExecuteReader(CommandBehavior.CloseConnection));

                Ole_Command.Dispose();

                // Starts the second table with an empty batch; the first table's leftovers were
                // sent just above.
                strBulk = new StringBuilder();

                rws = tbl1.Select();
                for (i = 0; i <= rws.Length - 1; i++)
                {
                    if (AccDoDupeCheck)
                    {
                        // Same dupe check as the first table, applied to the MUF spot columns and
                        // passing its own last argument.
                        blnDupe = clsDxc.DX_SPOT_DUPE_CHECKER(Convert.ToDouble(rws[i]["Freq"]), Convert.ToDateTime(rws[i]["DxDateTime"].ToString()), 5, "%", rws[i]["DxCall2"].ToString(), rws[i]["DxCall1"].ToString(), "71"); // MUF SPOTS

                    }

                    if (blnDupe == false)
                    {

                        try
                        {

                            strToImport = new StringBuilder();
                            strToImport.AppendLine("INSERT INTO ");
                            strToImport.AppendLine("tblspot (DxDateTime,DxCall1,DxLoc1,DxCall2,DxLoc2,Freq,qtf1,Elev1,QRB1,SpotInfo,CentreLoc,CritFreq,MUF,TryFrom,TryTo,Qtf2,Elev2,QRB2,FOT,Qrb_To_Midpoint) values ( ");
                            strToImport.AppendLine(clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE_ENCAPS(Convert.ToDateTime(rws[i]["DxDateTime"]), ADO_BASE.GetCon.strDatabaseType, "-", " ", ":") + ",");
                            strToImport.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(rws[i]["DxCall1"].ToString()) + "' ,");
                            strToImport.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(rws[i]["DxLoc1"].ToString()) + "' ,");
                            strToImport.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(rws[i]["DxCall2"].ToString()) + "' ,");
                            strToImport.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(rws[i]["DxLoc2"].ToString()) + "' ,");
                            strToImport.AppendLine("'" + clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, Convert.ToDouble(rws[i]["Freq"])) + "' ,");
                            strToImport.AppendLine("'" + clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, Convert.ToDouble(rws[i]["qtf1"])) + "' ,");
                            strToImport.AppendLine("'" + clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, Convert.ToDouble(rws[i]["Elev1"])) + "' ,");
                            strToImport.AppendLine("'" + clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, Convert.ToDouble(rws[i]["QRB1"])) + "' ,");
                            strToImport.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(rws[i]["SpotInfo"].ToString().Trim()) + "',");
                            strToImport.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(rws[i]["CentreLoc"].ToString()) + "',");
                            strToImport.AppendLine("'" + clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, Convert.ToDouble(rws[i]["CritFreq"])) + "' ,");
                            strToImport.AppendLine("'" + clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, Convert.ToDouble(rws[i]["muf"])) + "' ,");
                            strToImport.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(rws[i]["TryFrom"].ToString()) + "',");
                            strToImport.AppendLine("'" + clsADO_SQL_STRING.PAD_QUOTES(rws[i]["TryTo"].ToString()) + "' ,");
                            strToImport.AppendLine("'" + clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, Convert.ToDouble(rws[i]["Qtf2"])) + "' ,");
                            strToImport.AppendLine("'" + clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, Convert.ToDouble(rws[i]["Elev2"])) + "' ,");
                            strToImport.AppendLine("'" + clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, Convert.ToDouble(rws[i]["QRB2"])) + "',");
                            strToImport.AppendLine("'" + clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, Convert.ToDouble(rws[i]["FOT"])) + "' ,");
                            strToImport.AppendLine("'" + clsADO_SQL_STRING.DBL_FIX(ADO_BASE.GetCon.strDatabaseType, Convert.ToDouble(rws[i]["Qrb_To_Midpoint"])) + "');");

                            if (blnMysql == true)
                            {
                                strBulk.AppendLine(strToImport.ToString());
                            }
                            else
                            {
                                if (AccDoDupeCheck)
                                {
                                    ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, strToImport.ToString(), ADO_BASE.DataBaseType.spots, false);
                                }
                                else
                                {
                                    ADO_BASE.EXECUTE_NO_RETURN_SQL(ADO_BASE.GetCon.strDatabaseType, strToImport.ToString(), ADO_BASE.DataBaseType.spots, false);
                                }

                            }

                            // j counts MUF rows handed on, separately from tot.
                            j++;


                            // Same batching as the first table: a flush every 200 rows and a
                            // progress message every 5000.
                            if ((j % 200) == 0)
                            {
                                if (blnMysql == true)
                                {

                                    if ((AccDoDupeCheck == true) | (ADO_BASE.GetCon.strDatabaseType == "q"))
                                    {
                                        ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, strBulk.ToString(), ADO_BASE.DataBaseType.spots, false);
                                    }
                                    else
                                    {
                                        ADO_BASE.EXECUTE_NO_RETURN_SQL(ADO_BASE.GetCon.strDatabaseType, strBulk.ToString(), ADO_BASE.DataBaseType.spots, false);
                                    }

                                    strBulk = new StringBuilder();
                                }

                                if ((j % 5000) == 0)
                                {
                                    clsError.ERR_HND("IMPORT ACCESS DATA. " + j + " MUF spots imported so far, still plodding away....");
                                    Live_MUF.publish_data.Raise_FORM_DATA("IMPORT ACCESS DATA. " + j + " MUF spots imported so far, still plodding away....", "MAIN", "", "", 0.0);
                                }
                            }

                            if (Live_MUF.publish_data.PULL_SQL_DATA == true)
                            {
                                Live_MUF.publish_data.Raise_FORM_DATA("MUF Db Sql executed; Data = " + STRING_THINGS.GetVb_CrLf + strToImport.ToString().Replace(STRING_THINGS.GetVb_CrLf, ""), "SQL", "", "", 0.0);
                            }



                        }
                        catch (Exception ex)
                        {
                            clsError.ERR_HND("ACS.IMPORT_ACCESS_DATA_THREAD(error on MUF spot: " + ex.ToString() + ")");

                            // As in the first loop, a failing row discards both builders, and with
                            // them any batched rows not yet sent.
                            strToImport = new StringBuilder();
                            strBulk = new StringBuilder();

                            clsMM.FlushMemory(1);

                        }

                    }

                    if (ADO_BASE.APP_SHUTDOWN == true)
                    {
                        return;
                    }

                    System.Threading.Thread.Sleep(5);
                }

                rws = null;

                tbl1.Dispose();

                Ole_Command.Dispose();

                // The source file connection is closed only on this normal path; the shutdown
                // return and the catch leave it as it is.
                Ole_conn_to_Import_database.Close();
                Ole_conn_to_Import_database.Dispose();

                // one more time

                if (blnMysql == true)
                {
                    if (strBulk.ToString().Length > 10)
                    {
                        ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, strBulk.ToString(), ADO_BASE.DataBaseType.spots, false);

                        clsError.ERR_HND("IMPORT ACCESS DATA. " + j + " Now complete!");
                        Live_MUF.publish_data.Raise_FORM_DATA("IMPORT ACCESS DATA. " + j + " Now complete!", "MAIN", "", "", 0.0);
                    }


                }


                strBulk = null;
                strToImport = null;

                // The closing log line reports both counters, which include rows queued for the
                // worker but not yet written.
                clsError.ERR_HND("IMPORT ACCESS DATA COMPLETE.(" + tot + " standard spots imported, " + j + " MUF spots imported)");
                Live_MUF.publish_data.Raise_FORM_DATA("IMPORT ACCESS DATA. Now complete!", "MAIN", "", "", 0.0);
                clsMM.FlushMemory(1);



                return;



            }
            catch (Exception ex)
            {
                // Any failure outside the per-row catches ends the import here with one log line.
                // That includes the PlatformNotSupportedException thrown under Mono and failures
                // opening or reading the source file.
                clsError.ERR_HND("ACS.IMPORT_ACCESS_DATA_THREAD(" + ex.ToString() + ")");
            }
        }

    }
}
