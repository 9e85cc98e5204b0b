/*
 * Runs SQL text, numbered SQL templates and stored procedures against MySQL. It can target either
 * a logger database or a main server database, chosen by DataBaseType. Every public method gets a
 * fresh connection from RETURN_SQL_CONN. That method rebuilds two shared static connection-string
 * builders from ADO_BASE.GetCon whenever blnResetConn is true, then clears the flag. Query results
 * are loaded into an in-memory DataTable and returned as a DataTable or DataTableReader, so
 * callers never hold an open connection. Exceptions are caught, passed to ERROR_THINGS.ERR_HND
 * with a method tag, and reported as null or false instead of being thrown.
 */
using System;
using System.Data;
using MySql.Data;
using MySql.Data.MySqlClient;
namespace Live_MUF
{
    public class ADO_MYSQL
    {
        /// <summary>
        /// Set this to true after changing ADO_BASE.GetCon settings, and the next connection
        /// request rebuilds both builders from them and clears the flag. It starts true so the
        /// first call builds them.
        /// </summary>
        public static bool blnResetConn = true;
        /// <summary>
        /// Connection settings for the logger database. They are shared by all instances and
        /// written only inside RETURN_SQL_CONN.
        /// </summary>
        private static MySqlConnectionStringBuilder McL = new MySqlConnectionStringBuilder();
        /// <summary>
        /// Connection settings for the main server database. They are identical to McL except for
        /// Database.
        /// </summary>
        private static MySqlConnectionStringBuilder McM = new MySqlConnectionStringBuilder();

        /// <summary>
        /// Returns a new, unopened connection for the requested database; callers open it
        /// themselves or let a data adapter do it. Any exception while building is logged and
        /// yields null. The caller's first use of that null connection then throws inside the
        /// caller's own try block.
        /// </summary>
        private MySqlConnection RETURN_SQL_CONN(ADO_BASE.DataBaseType databasetype)
        {
            try
            {
                if (blnResetConn)
                {
                    blnResetConn = false;

                    MySqlConnectionStringBuilder csb = new MySqlConnectionStringBuilder();
                    // Convert.ToUInt32 throws OverflowException on a negative value, which lands
                    // in the catch below and returns null.
                    csb.Port = System.Convert.ToUInt32(ADO_BASE.GetCon.intSqlPortNo);
                    csb.Server = ADO_BASE.GetCon.strSqlServerName;
                    csb.UserID = ADO_BASE.GetCon.strSqlUserName;
                    csb.Password = ADO_BASE.GetCon.strSqlPassword;
                    csb.ConnectionProtocol = MySqlConnectionProtocol.Socket;
                    csb.UseCompression = ADO_BASE.GetCon.DB_COMPRESS;
                    csb.Pooling = ADO_BASE.GetCon.DB_POOL;
                    // With pooling off, both pool sizes are forced to zero, so MINPOOL and MAXPOOL
                    // are read only when DB_POOL is true.
                    if (csb.Pooling)
                    {
                        csb.MinimumPoolSize = System.Convert.ToUInt32(ADO_BASE.GetCon.MINPOOL);
                        csb.MaximumPoolSize = System.Convert.ToUInt32(ADO_BASE.GetCon.MAXPOOL);
                    }
                    else
                    {
                        csb.MinimumPoolSize = 0;
                        csb.MaximumPoolSize = 0;
                    }
                    csb.ConnectionLifeTime = System.Convert.ToUInt32(ADO_BASE.GetCon.CONN_LIFETIME);
                    csb.ConnectionTimeout = System.Convert.ToUInt32(ADO_BASE.GetCon.CONN_TIMEOUT);
                    csb.ConnectionReset = ADO_BASE.GetCon.CONN_RESET;
                    // AllowBatch lets one command text carry several statements separated by
                    // semicolons.
                    csb.AllowBatch = true;

                    // Both builders are cleared and reloaded from the same string, so they differ
                    // only in the Database set just below. Keys from an earlier reset do not
                    // survive.
                    McL.Clear();
                    McL.ConnectionString = csb.ToString();

                    McM.Clear();
                    McM.ConnectionString = csb.ToString();

                    //Add Database
                    McL.Database = ADO_BASE.GetCon.strSqlLoggerName;
                    McM.Database = ADO_BASE.GetCon.strSqlServerDb;

                    csb = null;
                }
                // Any type other than logger selects the main database.
                if (databasetype == ADO_BASE.DataBaseType.logger)
                {
                    return new MySqlConnection(McL.ToString());
                }
                else
                {
                    return new MySqlConnection(McM.ToString());
                }
            }
            catch (Exception exp)
            {
                ERROR_THINGS err = new ERROR_THINGS();
                err.ERR_HND("MYS.RETURN_SQL_CONN(" + exp.ToString() + ")");
                return null;
            }
        }

        // *** Execute SQL
        public bool EXECUTE_NO_RETURN_SQL(string sqlText, ADO_BASE.DataBaseType databasetype, bool error_stack)
        {
            try
            {
                // These placeholder objects are replaced at once by the real connection and
                // command.
                MySqlConnection conn = new MySqlConnection();
                MySqlCommand m_ADOSQLCMD = new MySqlCommand();
                conn = RETURN_SQL_CONN(databasetype);
                m_ADOSQLCMD = new MySqlCommand(sqlText, conn);
                m_ADOSQLCMD.CommandTimeout = ADO_BASE.GetCon.CMD_TIMEOUT;
                // The command's Connection is the same object as conn. If RETURN_SQL_CONN returned
                // null, this throws and the method returns false.
                m_ADOSQLCMD.Connection.Open();
                m_ADOSQLCMD.ExecuteNonQuery();
                m_ADOSQLCMD.Dispose();
                conn.Close();
                conn.Dispose();
                return true;
            }
            catch (Exception exp)
            {
                ERROR_THINGS err = new ERROR_THINGS();
                err.ERR_HND("MYS.EXECUTE_NO_RETURN_SQL_THREAD_DISPOSED(SQL:" + sqlText + " Error:" + exp.ToString() + ")");
                if (error_stack)
                {
                    return false;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Same steps as EXECUTE_NO_RETURN_SQL. Only the tag written to the error log differs, so
        /// log entries show which entry point was used.
        /// </summary>
        public bool EXECUTE_NO_RETURN_SQL_NO_THREAD(string sqlText, ADO_BASE.DataBaseType databasetype, bool error_stack)
        {
            try
            {
                MySqlConnection conn = new MySqlConnection();
                MySqlCommand m_ADOSQLCMD = new MySqlCommand();
                conn = RETURN_SQL_CONN(databasetype);
                m_ADOSQLCMD = new MySqlCommand(sqlText, conn);
                m_ADOSQLCMD.CommandTimeout = ADO_BASE.GetCon.CMD_TIMEOUT;
                m_ADOSQLCMD.Connection.Open();
                m_ADOSQLCMD.ExecuteNonQuery();
                m_ADOSQLCMD.Dispose();
                conn.Close();
                conn.Dispose();
                return true;
            }
            catch (Exception exp)
            {
                ERROR_THINGS err = new ERROR_THINGS();
                err.ERR_HND("MYS.EXECUTE_NO_RETURN_SQL_NO_THREAD(SQL:" + sqlText + " Error:" + exp.ToString() + ")");
                if (error_stack)
                {
                    return false;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Builds SQL from template number sql_num plus up to ten values and returns the rows as a
        /// detached reader, or null on any failure.
        /// </summary>
        public DataTableReader RETURN_CONN_FOR_SQL(int sql_num, ADO_BASE.DataBaseType databasetype, string value0 = "", string value1 = "", string value2 = "", string value3 = "", string value4 = "", string value5 = "", string value6 = "", string value7 = "", string value8 = "", string value9 = "")
        {
            try
            {
                ADO_SQL_STRING sqlstring = new ADO_SQL_STRING();
                // The key passed to SET_SQL is the number with an m suffix, so sql_num 12 looks up
                // "12m". Unused values default to empty strings.
                string sqlTXT = sqlstring.SET_SQL(sql_num + "m", value0, value1, value2, value3, value4, value5, value6, value7, value8, value9);

                MySqlConnection conn = RETURN_SQL_CONN(databasetype);
                MySqlDataAdapter MyDataAdapter = new MySqlDataAdapter(sqlTXT, conn);
                MyDataAdapter.SelectCommand.CommandTimeout = ADO_BASE.GetCon.CMD_TIMEOUT;
                DataTable dtbl = new DataTable();
                // Fill opens the closed connection itself and closes it again when done, so no
                // explicit Open is needed here.
                MyDataAdapter.Fill(dtbl);
                MyDataAdapter.Dispose();
                conn.Close();
                conn.Dispose();
                // The reader is created over the filled table before the table is disposed. It
                // walks rows already in memory, so it needs no database connection.
                DataTableReader dataReader = dtbl.CreateDataReader();
                dtbl.Dispose();

                return dataReader;
            }
            catch (Exception exp)
            {
                ERROR_THINGS err = new ERROR_THINGS();
                err.ERR_HND("MYS.RETURN_CONN_FOR_SQL( " + exp.ToString() + ")");
                return null;
            }
        }

        /// <summary>
        /// Same as RETURN_CONN_FOR_SQL but returns the DataTable itself. sqlTXT is declared outside
        /// the try so the log entry can include the generated SQL when something fails.
        /// </summary>
        public DataTable RETURN_DT_FOR_SQL(int sql_num, ADO_BASE.DataBaseType databasetype, string value0 = "", string value1 = "", string value2 = "", string value3 = "", string value4 = "", string value5 = "", string value6 = "", string value7 = "", string value8 = "", string value9 = "")
        {
            string sqlTXT = "";
            try
            {
                MySqlDataAdapter MyDataAdapter = new MySqlDataAdapter();
                DataTable dtbl = new DataTable();
                MySqlConnection conn = new MySqlConnection();
                conn = RETURN_SQL_CONN(databasetype);

                //Create SQL String
                ADO_SQL_STRING sqlstring = new ADO_SQL_STRING();
                sqlTXT = sqlstring.SET_SQL(sql_num + "m", value0, value1, value2, value3, value4, value5, value6, value7, value8, value9);
                MyDataAdapter = new MySqlDataAdapter(sqlTXT, conn);
                MyDataAdapter.SelectCommand.CommandTimeout = ADO_BASE.GetCon.CMD_TIMEOUT;
                MyDataAdapter.Fill(dtbl);
                MyDataAdapter.Dispose();
                conn.Close();
                conn.Dispose();
                return dtbl;
            }
            catch (Exception exp)
            {
                ERROR_THINGS err = new ERROR_THINGS();
                err.ERR_HND("MYS.RETURN_DT_FOR_SQL(SQL:" + sqlTXT + " Error:" + exp.ToString() + ")");
                return null;
            }
        }

        /// <summary>
        /// Runs sqltext through EXECUTE_SQL_IND and, if that returns null, retries up to three more
        /// times, logging each failed attempt. For example: the first call returns null and logs
        /// -1, attempts i=0 and i=1 return null and log 0 and 1, then attempt i=2 succeeds and
        /// breaks with its reader. If all four attempts fail, null is returned after logs -1, 0, 1
        /// and 2.
        /// </summary>
        public DataTableReader EXECUTE_SQL(string sqltext, ADO_BASE.DataBaseType databasetype)
        {
            ERROR_THINGS err = new ERROR_THINGS();
            try
            {
                DataTableReader dt = EXECUTE_SQL_IND(sqltext, databasetype);
                if (dt == null)
                {
                    err.ERR_HND("MYS.EXECUTE_SQL(System.Data.DataTableReader Is Nothing: -1)");
                    for (int i = 0; i <= 2; i++)
                    {
                        dt = EXECUTE_SQL_IND(sqltext, databasetype);
                        if (dt != null)
                        {
                            break;
                        }
                        err.ERR_HND("MYS.EXECUTE_SQL(System.Data.DataTableReader Is Nothing: " + i + ")");
                    }
                }
                return dt;
            }
            catch (Exception exp)
            {
                err.ERR_HND("MYS.EXECUTE_SQL(SQL:" + sqltext + " Error:" + exp.ToString() + ")");
                return null;
            }
        }

        /// <summary>
        /// Calls a stored procedure and returns its result rows as a detached reader, or null on
        /// failure.
        /// </summary>
        public DataTableReader PROC_RETURN_DATA(string proc_name, string[,] proc_input, ADO_BASE.DataBaseType databasetype)
        {
            try
            {
                MySqlConnection conn = new MySqlConnection();
                MySqlCommand m_ADOSQLCMD = new MySqlCommand();
                conn = RETURN_SQL_CONN(databasetype);
                m_ADOSQLCMD = new MySqlCommand(proc_name, conn);

                // A null array means a procedure called with no parameters.
                if (proc_input == null)
                {
                    m_ADOSQLCMD.CommandType = CommandType.StoredProcedure;
                }
                else
                {
                    // Each row of proc_input is one parameter: column 0 holds the name and column
                    // 1 the value, both passed as strings. Rows are read in order until the first
                    // null value, so a partly filled array ends early. For example, a 5x2 array
                    // with values only in rows 0 and 1 adds two parameters.
                    for (int i = proc_input.GetLowerBound(0); i <= proc_input.GetUpperBound(0); i++)
                    {
                        if (proc_input[i, 1] == null)
                        {
                            break;
                        }
                        m_ADOSQLCMD.CommandType = CommandType.StoredProcedure;
                        m_ADOSQLCMD.Parameters.Add(new MySqlParameter(proc_input[i, 0], proc_input[i, 1]));
                    }
                }
                m_ADOSQLCMD.CommandTimeout = ADO_BASE.GetCon.CMD_TIMEOUT;
                m_ADOSQLCMD.Connection.Open();
                DataTable dt = new DataTable();
                // CloseConnection ties the connection to the reader. DataTable.Load reads every
                // row and closes that reader, so the connection is already closed before the later
                // Close call.
                dt.Load(m_ADOSQLCMD.ExecuteReader(CommandBehavior.CloseConnection));
                m_ADOSQLCMD.Dispose();
                conn.Close();
                conn.Dispose();
                m_ADOSQLCMD = null;
                conn = null;
                return dt.CreateDataReader();
            }
            catch (Exception exp)
            {
                ERROR_THINGS err = new ERROR_THINGS();
                err.ERR_HND("PROC_RETURN_DATA( " + exp.ToString() + ")");
                return null;
            }
        }

        /// <summary>
        /// Same as PROC_RETURN_DATA but runs ExecuteNonQuery and keeps no result. Failures are only
        /// logged, so the caller cannot tell whether the procedure ran.
        /// </summary>
        public void PROC_NO_RETURN_DATA(string proc_name, string[,] proc_input, ADO_BASE.DataBaseType databasetype)
        {
            try
            {
                MySqlConnection conn = new MySqlConnection();
                MySqlCommand m_ADOSQLCMD = new MySqlCommand();
                conn = RETURN_SQL_CONN(databasetype);
                m_ADOSQLCMD = new MySqlCommand(proc_name, conn);

                if (proc_input == null)
                {
                    m_ADOSQLCMD.CommandType = CommandType.StoredProcedure;
                }
                else
                {
                    // Parameter rows follow the same rules as in PROC_RETURN_DATA: name in column
                    // 0, value in column 1, stopping at the first null value.
                    for (int i = proc_input.GetLowerBound(0); i <= proc_input.GetUpperBound(0); i++)
                    {
                        if (proc_input[i, 1] == null)
                        {
                            break;
                        }
                        m_ADOSQLCMD.CommandType = CommandType.StoredProcedure;
                        m_ADOSQLCMD.Parameters.Add(new MySqlParameter(proc_input[i, 0], proc_input[i, 1]));
                    }
                }
                m_ADOSQLCMD.CommandTimeout = ADO_BASE.GetCon.CMD_TIMEOUT;
                m_ADOSQLCMD.Connection.Open();
                m_ADOSQLCMD.ExecuteNonQuery();
                m_ADOSQLCMD.Dispose();
                conn.Close();
                conn.Dispose();
                m_ADOSQLCMD = null;
                conn = null;
            }
            catch (Exception exp)
            {
                ERROR_THINGS err = new ERROR_THINGS();
                err.ERR_HND("PROC_NO_RETURN_DATA( " + exp.ToString() + ")");
            }
        }

        // *** Execute SQL
        public DataTableReader EXECUTE_SQL_IND(string sqltext, ADO_BASE.DataBaseType databasetype)
        {
            try
            {
                // Single attempt used by EXECUTE_SQL: raw SQL text in, detached reader out, and
                // null on failure with the SQL text written to the log.
                MySqlConnection conn = new MySqlConnection();
                conn = RETURN_SQL_CONN(databasetype);
                MySqlDataAdapter MyDataAdapter = new MySqlDataAdapter(sqltext, conn);
                MyDataAdapter.SelectCommand.CommandTimeout = ADO_BASE.GetCon.CMD_TIMEOUT;
                DataTable dtbl = new DataTable();
                // As in the other query methods, Fill opens and closes the connection on its own.
                MyDataAdapter.Fill(dtbl);
                MyDataAdapter.Dispose();
                conn.Close();
                conn.Dispose();
                DataTableReader dtr = dtbl.CreateDataReader();
                dtbl.Dispose();
                return dtr;
            }
            catch (Exception exp)
            {
                ERROR_THINGS err = new ERROR_THINGS();
                err.ERR_HND("MYS.EXECUTE_SQL_IND(SQL:" + sqltext + " Error:" + exp.ToString() + ")");
                return null;
            }
        }
    }
}
