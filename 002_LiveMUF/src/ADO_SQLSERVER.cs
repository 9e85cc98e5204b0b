/*
 * Runs SQL Server statements against one of two databases, chosen by an ADO_BASE.DataBaseType
 * value, with every connection built from settings read through ADO_BASE.GetCon. RETURN_SQL_CONN
 * assembles the connection string, and each public method opens a connection, runs one statement
 * and releases it. EXECUTE_NO_RETURN_SQL starts a non-query without waiting and leaves the cleanup
 * to HandleAsyncCallback, while the NO_THREAD variant waits for it to finish. The query methods
 * fill a DataTable through a SqlDataAdapter and return either the table or a reader over it; two
 * of them get their SQL text from ADO_SQL_STRING by number. Failures go to ERROR_THINGS.ERR_HND
 * and reach the caller as false or null.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Live_MUF
{
    public class ADO_SQLSERVER
    {
        /// <summary>
        /// The string is built in three parts: pool and timeout settings, then credentials, then
        /// server, port and catalog placed in front of both. The connection is only created here,
        /// not opened. If anything throws, the error is logged and null is returned.
        /// </summary>
        private SqlConnection RETURN_SQL_CONN(bool Use_Pool, ADO_BASE.DataBaseType databasetype, bool mAsync = false)
        {
            try
            {
                // Booleans are lowercased because ToString gives "True"/"False"; for example
                // DB_POOL true, MINPOOL 0 and MAXPOOL 100 give "Pooling=true; Min Pool Size=0; Max
                // Pool Size=100; ...".
                string mySQLConfigStr = "Pooling=" + ADO_BASE.GetCon.DB_POOL.ToString().ToLower() + "; Min Pool Size=" + ADO_BASE.GetCon.MINPOOL.ToString() + "; Max Pool Size=" + ADO_BASE.GetCon.MAXPOOL.ToString() + "; Connection Lifetime=" + ADO_BASE.GetCon.CONN_LIFETIME.ToString() + "; Connect Timeout=" + ADO_BASE.GetCon.CONN_TIMEOUT.ToString() + "; connection reset=" + ADO_BASE.GetCon.CONN_RESET.ToString().ToLower() + ";";
                string mLogin = null; 
                // With SSPI the server sees the Windows identity of the running process, so
                // strSqlUserName and strSqlPassword are not read in that case.
                if (ADO_BASE.GetCon.blnSSPI)
                {
                    mLogin = "Integrated Security=SSPI;"; // With this, you not need login/pass
                }
                else
                {
                    mLogin = "User Id=" + ADO_BASE.GetCon.strSqlUserName + ";Password=" + ADO_BASE.GetCon.strSqlPassword + ";"; // Default, uses login/pass
                }
                // SqlClient's Begin/End command methods expect this setting on the connection.
                // Only EXECUTE_NO_RETURN_SQL passes true.
                if (mAsync)
                {
                    mLogin += ";Asynchronous Processing=true"; // Async settings
                }

                // Both branches join server and port with a comma, so "srv" with port 1433 gives
                // "Data Source=srv,1433;". The logger type selects strSqlLoggerName as the
                // catalog, and any other type selects strSqlServerDb.
                if (databasetype == ADO_BASE.DataBaseType.logger)
                {
                    mLogin = "Data Source=" + ADO_BASE.GetCon.strSqlServerName + "," + ADO_BASE.GetCon.intSqlPortNo.ToString() + ";Initial Catalog=" + ADO_BASE.GetCon.strSqlLoggerName + ";" + mySQLConfigStr + mLogin; // Build Connection Config string
                    return new SqlConnection(mLogin);
                }
                else
                {
                    mLogin = "Data Source=" + ADO_BASE.GetCon.strSqlServerName + "," + ADO_BASE.GetCon.intSqlPortNo.ToString() + ";Initial Catalog=" + ADO_BASE.GetCon.strSqlServerDb + ";" + mySQLConfigStr + mLogin; // Build Connection Config string
                    return new SqlConnection(mLogin);
                }
            }
            catch (Exception ex) // Something wrong, log error and return null connection
            {
                ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
                clsERROR_THINGS.ERR_HND("SQS.RETURN_SQL_CONN(" + ex.ToString() + ")");
                return default(SqlConnection);
            }
        } // End of RETURN_SQL_CONN
        /// <summary>
        /// Shared by RETURN_CONN_FOR_SQL and RETURN_DT_FOR_SQL to turn a query key and up to ten
        /// values into the SQL text they run.
        /// </summary>
        private ADO_SQL_STRING clsADO_SQL_STRING = new ADO_SQL_STRING(); // String set
        /// <summary>
        /// Executes SQL query that shouldn't return data
        /// </summary>
        /// <param name="sqlText">SQL Statement</param>
        /// <param name="databasetype">Target database</param>
        /// <param name="error_stack">Suppress error logging</param>
        public bool EXECUTE_NO_RETURN_SQL(string sqlText, ADO_BASE.DataBaseType databasetype, bool error_stack)
        {

            try
            {
                SqlConnection myConn = new SqlConnection();
                SqlCommand cmd = new SqlCommand();
                AsyncCallback myAsync = new AsyncCallback(HandleAsyncCallback); // Set callback


                // True requests the asynchronous setting, which the BeginExecuteNonQuery call
                // below relies on.
                myConn = RETURN_SQL_CONN(ADO_BASE.GetCon.DB_POOL, databasetype, true);
                cmd = new SqlCommand(sqlText, myConn);

                cmd.CommandTimeout = ADO_BASE.GetCon.CMD_TIMEOUT;
                // The connection stays open after this method returns. Closing it is the
                // callback's job.
                cmd.Connection.Open();
                // The command is passed as the async state so HandleAsyncCallback can get it back.
                // Returning true right after this means only that the statement was started.
                // Errors during execution surface in the callback and are logged there whatever
                // error_stack says.
                cmd.BeginExecuteNonQuery(myAsync, cmd);

                return true;
            }
            catch (Exception ex)
            {
                // error_stack true only suppresses the log entry. The caller still receives false.
                if (error_stack == false)
                {
                    ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
                    clsERROR_THINGS.ERR_HND("SQS.EXECUTE_NO_RETURN_SQL(SQL:" + sqlText + " Error:" + ex.ToString() + ")");
                }

                return false;
            }
        } // EXECUTE_NO_RETURN_SQL
        /// <summary>
        /// Runs when the started command completes. EndExecuteNonQuery rethrows any error raised
        /// during execution, which is then logged. The finally closes the connection and disposes
        /// the command on both success and failure. Each step has its own empty catch, so a failure
        /// in the close step does not stop disposal and no exception leaves the callback.
        /// </summary>
        private void HandleAsyncCallback(IAsyncResult result) // Async sql querry callback
        {
            SqlCommand cmd = null;
            try
            {
                cmd = result.AsyncState as SqlCommand; // Get original connection back
                cmd.EndExecuteNonQuery(result); // Close Async connection
            }
            catch (Exception ex)
            {
                ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
                clsERROR_THINGS.ERR_HND("SQS.HandleCallback(" + ex.ToString() + ")");
            }
            finally
            {
                try
                {
                    cmd.Connection.Close();
                }
                catch
                {
                }
                try
                {
                    cmd.Dispose();
                }
                catch
                {
                }
            }
        } // End of async connection
        /// <summary>
        /// Same flow as EXECUTE_NO_RETURN_SQL, but the connection has no async setting and the call
        /// blocks until ExecuteNonQuery returns. Here, true means the statement has finished.
        /// </summary>
        public bool EXECUTE_NO_RETURN_SQL_NO_THREAD(string sqlText, ADO_BASE.DataBaseType databasetype, bool error_stack)
        {
            try
            {
                SqlConnection myConn = new SqlConnection();
                SqlCommand cmd = new SqlCommand();
                myConn = RETURN_SQL_CONN(ADO_BASE.GetCon.DB_POOL, databasetype, false);
                cmd = new SqlCommand(sqlText, myConn);
                cmd.CommandTimeout = ADO_BASE.GetCon.CMD_TIMEOUT;
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                myConn.Close();
                myConn.Dispose();

                return true;
            }
            catch (Exception ex)
            {
                if (error_stack == false)
                {
                    ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
                    clsERROR_THINGS.ERR_HND("SQS.EXECUTE_NO_RETURN_SQL_NO_THREAD(SQL:" + sqlText + " Error:" + ex.ToString() + ")");
                }

                return false;
            }
        }
        /// <summary>
        /// The query key is the number followed by "s", so sql_num 12 looks up "12s". sql is
        /// declared outside the try so the catch can log it; it is still empty if SET_SQL threw.
        /// </summary>
        public DataTableReader RETURN_CONN_FOR_SQL(int sql_num, ADO_BASE.DataBaseType databasetype, string value0 = "", string value1 = "", string value2 = "", string value3 = "", string value4 = "", string value5 = "", string value6 = "", string value7 = "", string value8 = "", string value9 = "")
        {
            string sql = "";
            try
            {
                sql = clsADO_SQL_STRING.SET_SQL(sql_num + "s", value0, value1, value2, value3, value4, value5, value6, value7, value8, value9);
                SqlConnection myConn = RETURN_SQL_CONN(ADO_BASE.GetCon.DB_POOL, databasetype, false);

                SqlDataAdapter da = new SqlDataAdapter(sql, myConn);
                da.SelectCommand.CommandTimeout = ADO_BASE.GetCon.CMD_TIMEOUT;

                DataTable dts = new DataTable();
                // Fill opens the closed connection itself, reads every row into memory and closes
                // it again. This is why the connection can be released before the caller reads
                // anything.
                da.Fill(dts);

                da.Dispose();
                myConn.Close();
                myConn.Dispose();

                // The reader walks the in-memory table rather than the connection, so reading
                // needs no database access.
                var returninValue = dts.CreateDataReader();
                dts.Dispose();
                return returninValue;
            }
            catch (Exception ex)
            {
                ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
                clsERROR_THINGS.ERR_HND("SQS.RETURN_CONN_FOR_SQL(SQL:" + sql + " Error:" + ex.ToString() + ")");
                return null;
            }
        }
        /// <summary>
        /// Same lookup and fill as RETURN_CONN_FOR_SQL, but the DataTable itself is returned, so
        /// callers can index rows directly. On failure it returns null after logging.
        /// </summary>
        public DataTable RETURN_DT_FOR_SQL(int sql_num, ADO_BASE.DataBaseType databasetype, string value0 = "", string value1 = "", string value2 = "", string value3 = "", string value4 = "", string value5 = "", string value6 = "", string value7 = "", string value8 = "", string value9 = "")
        {
            string sql = "";
            try
            {
                SqlConnection myConn = RETURN_SQL_CONN(ADO_BASE.GetCon.DB_POOL, databasetype, false);
                sql = clsADO_SQL_STRING.SET_SQL(sql_num + "s", value0, value1, value2, value3, value4, value5, value6, value7, value8, value9);

                SqlDataAdapter da = new SqlDataAdapter(sql, myConn);
                da.SelectCommand.CommandTimeout = ADO_BASE.GetCon.CMD_TIMEOUT;
                
                DataTable dts = new DataTable();
                da.Fill(dts);

                da.Dispose();
                myConn.Close();
                myConn.Dispose();

                return dts;
            }
            catch (Exception ex)
            {
                ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
                clsERROR_THINGS.ERR_HND("SQS.RETURN_DT_FOR_SQL(SQL:" + sql + " Error:" + ex.ToString() + ")");
                return null;
            }
        }
        /// <summary>
        /// Runs the caller's text as given, with no key lookup, and returns an in-memory reader
        /// over the full result. Any failure is logged with the text and returns null.
        /// </summary>
        public DataTableReader EXECUTE_SQL(string sqltext, ADO_BASE.DataBaseType databasetype)
        {
            try 
            {
                // This placeholder is replaced on the next line by the connection built from
                // settings.
                SqlConnection myConn = new SqlConnection();
                myConn = RETURN_SQL_CONN(ADO_BASE.GetCon.DB_POOL, databasetype, false);

                SqlDataAdapter da = new SqlDataAdapter(sqltext, myConn);
                da.SelectCommand.CommandTimeout = ADO_BASE.GetCon.CMD_TIMEOUT;

                DataTable dts = new DataTable();
                da.Fill(dts);

                da.Dispose();
                myConn.Close();
                myConn.Dispose();

                var returninValue = dts.CreateDataReader();
                dts.Dispose();
                return returninValue;
            }
            catch (Exception ex)
            {
                ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
                clsERROR_THINGS.ERR_HND("SQS.EXECUTE_SQL(SQL:" + sqltext + " Error:" + ex.ToString() + ")");
                return null;
            }
        }
    } // End of ADO_SQLSERVER
} // End of Live_MUF
