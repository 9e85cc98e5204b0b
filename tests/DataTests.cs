/*
 * Integration tests that start the whole program through TestProgram.Run, open its data windows
 * from the menu tree, and check what ends up in the databases and in the windows' text. Helpers
 * reach private controls and event handlers by reflection. They pump the message loop while
 * polling, and they read or delete rows through ADO_BASE for whichever database type
 * ADO_BASE.GetCon currently holds. The spot tests connect the cluster window to a local Python
 * server on a free port, then put lines into its socket's queue so that parsing, filtering and
 * storing run as for received data. Tests delete their own rows around their checks and put back
 * the settings files or connection settings they change.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Live_MUF;
using Xunit;

namespace LiveMufTests
{
    /// <summary>The databases (schema in 002_LiveMUF/app/schema, made into LM_SQLite/*.db3 and DDE/*.db3 by the build)
    /// and the data-layer windows, each driven from the program's start.</summary>
    public class DataTests
    {
        /// <summary>
        /// Folder the test host runs from. The error log, the dat_files folder and the temporary
        /// import files are all resolved against it.
        /// </summary>
        private static readonly string BaseDir = AppDomain.CurrentDomain.BaseDirectory;

        #region helpers

        /// <summary>
        /// Polls cond about every 20 ms and calls Application.DoEvents between tries, so that
        /// Invoke calls from worker threads, timers and other UI-thread work can run while the test
        /// waits on that same thread. Returns true as soon as cond holds. Returns false only if one
        /// last check after the timeout (8000 ms by default) also fails.
        /// </summary>
        private static bool Until(Func<bool> cond, int ms = 8000)
        {
            var sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < ms)
            {
                if (cond()) return true;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            // The final check still counts a condition that became true during the last sleep.
            return cond();
        }

        /// <summary>
        /// Reads a field or property by name, whether public or private, checking the runtime type
        /// first and then each base type in turn. At each level a field wins over a property of the
        /// same name. The result is cast to T, so a wrong T throws InvalidCastException, and a name
        /// found nowhere throws MissingMemberException.
        /// </summary>
        private static T Get<T>(object o, string name)
        {
            for (var t = o.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                if (f != null) return (T)f.GetValue(o);
                var p = t.GetProperty(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                if (p != null) return (T)p.GetValue(o);
            }
            throw new MissingMemberException(o.GetType().Name, name);
        }

        /// <summary>
        /// Invokes an instance method, public or private, found by name on the runtime type only.
        /// GetMethod throws AmbiguousMatchException if the name is overloaded, so handler names
        /// passed here must be unique on the form.
        /// </summary>
        private static void Call(object o, string name, params object[] args) =>
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(o, args);

        /// <summary>
        /// Runs an event handler with a null sender and EventArgs.Empty, so the handler's work runs
        /// without a real click; the handler must not need its sender.
        /// </summary>
        private static void Click(object form, string handler) => Call(form, handler, null, EventArgs.Empty);

        /// <summary>Opens a menu tree node's window as the tree does; it closes with the main window.</summary>
        private static Form Open(frmMain main, string parent, string child, Type type)
        {
            // The windows that were already open are noted first so that a new window of the
            // requested type is preferred over an older one.
            var before = main.MdiChildren.ToList();
            // Selects the menu node in the same way as the main window's tree does.
            new FORM_LOADERS().MENU_NODE_SELECT(parent, child, true);
            Form f = null;
            // If no new window appears (for example when the loader brings an existing one
            // forward), any open window of the type is accepted. Disposed windows are skipped in
            // both searches, and the wait lasts up to 3 s.
            Until(() => (f = main.MdiChildren.FirstOrDefault(c => c.GetType() == type && !c.IsDisposed && !before.Contains(c))
                                 ?? main.MdiChildren.FirstOrDefault(c => c.GetType() == type && !c.IsDisposed)) != null, 3000);
            Assert.NotNull(f);
            return f;
        }

        /// <summary>One value from a database of the running program, through ADO_BASE (so for the type in use).</summary>
        private static string Scalar(string sql, ADO_BASE.DataBaseType db)
        {
            // Uses the database type currently set in GetCon, so the same helper queries the
            // SQLite files or the MySQL server, depending on what a test has switched to.
            var r = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, sql, db);
            Assert.NotNull(r);
            // Only the first column of the first row is read, and it is null when there is no row.
            // Invariant culture keeps decimals as "144.3" on machines whose culture would write
            // "144,3".
            string v = r.Read() ? Convert.ToString(r.GetValue(0), System.Globalization.CultureInfo.InvariantCulture) : null;
            r.Close();
            return v;
        }

        /// <summary>
        /// Text of the program's error log, or empty when the log is absent. It is appended to
        /// assertion messages so that a failed wait shows what the program logged.
        /// </summary>
        private static string Errors() =>
            File.Exists(Path.Combine(BaseDir, "muf_errors/muf_errors.log")) ? File.ReadAllText(Path.Combine(BaseDir, "muf_errors/muf_errors.log")) : "";

        /// <summary>Rows of tblallspots for these DX calls as "spotter|dx|freq", through ADO_BASE.</summary>
        private static string[] SpotRows(params string[] calls)
        {
            // Builds a quoted IN list: the calls A and B become 'A','B'.
            string inList = string.Join(",", calls.Select(c => "'" + c + "'"));
            // Runs against the spots database. A null reader from EXECUTE_SQL gives an empty array
            // rather than an exception.
            var r = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, "SELECT Spot_Call1, Spot_Call2, Spot_Freq FROM tblallspots WHERE Spot_Call2 IN (" + inList + ")", ADO_BASE.DataBaseType.spots);
            var rows = new System.Collections.Generic.List<string>();
            while (r != null && r.Read())
                rows.Add(r[0] + "|" + r[1] + "|" + Convert.ToString(r[2], System.Globalization.CultureInfo.InvariantCulture));
            r?.Close();
            return rows.ToArray();
        }

        private static void DeleteSpots(params string[] calls)
        {
            string inList = string.Join(",", calls.Select(c => "'" + c + "'"));
            // Rows are removed from both spot tables, matched on the DX call column of each. This
            // keeps rows left by an earlier run from changing the counts the tests assert.
            ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, "DELETE FROM tblallspots WHERE Spot_Call2 IN (" + inList + ")", ADO_BASE.DataBaseType.spots);
            ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, "DELETE FROM tblspot WHERE DxCall2 IN (" + inList + ")", ADO_BASE.DataBaseType.spots);
        }

        /// <summary>The DXC cluster window from its menu node, connected as G4ABC to the cluster stand-in
        /// (stubs/cluster/server.py, started here on a free port and stopped when the main window closes); lines
        /// handed to its socket's queue are then processed as received cluster lines.</summary>
        private static frmTelCon OpenCluster(frmMain main)
        {
            // Binding to port 0 lets the operating system choose a free port. The listener is
            // stopped straight after its port is read so that the Python server can bind that
            // port.
            var l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            l.Start(); int port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port; l.Stop();
            // The script lies two folders above the output folder. The -u flag turns off Python's
            // output buffering, so the server's first line reaches the redirected stdout at once.
            var server = Process.Start(new ProcessStartInfo("python3", "-u " + Path.GetFullPath(Path.Combine(BaseDir, "../../stubs/cluster/server.py")) + " 127.0.0.1 " + port)
            { UseShellExecute = false, RedirectStandardOutput = true });
            // ReadLine blocks until the server prints that line, which means the cluster window
            // only connects once the server is listening.
            server.StandardOutput.ReadLine();   // "... listening on ..."
            // The server is killed when the main window closes. Errors are swallowed because the
            // process may already have exited.
            main.FormClosing += (s, e) => { try { server.Kill(); } catch { } };

            // The settings are saved through the settings window before the cluster window opens,
            // so it connects with this host, port and user name. Connect-on-start is off so that
            // only the explicit connect below starts the session.
            var set = Open(main, "DXC", "Settings", typeof(frmTelnetConnections));
            Get<TextBox>(set, "txtFriendlyName").Text = "stand-in DXC";
            Get<TextBox>(set, "txtHostname").Text = "127.0.0.1";
            Get<TextBox>(set, "txtPort").Text = port.ToString();
            Get<TextBox>(set, "txtUsername").Text = "G4ABC";
            Get<CheckBox>(set, "chkConnectOnStart").Checked = false;
            Get<Button>(set, "cmdSave").PerformClick();
            set.Close();

            var w = (frmTelCon)Open(main, "Available Windows", "DXC", typeof(frmTelCon));
            // Closes the cluster window together with the main window.
            main.FormClosing += (s, e) => { if (!w.IsDisposed) w.Close(); };
            Click(w, "mnuConnect_Click");
            // The user name showing up in the window's text is taken as the sign that the login
            // exchange with the server has happened. On a timeout, the window's text is reported.
            Assert.True(Until(() => Get<RichTextBox>(w, "rtfDXC").Text.Contains("G4ABC")), Get<RichTextBox>(w, "rtfDXC").Text);
            return w;
        }

        /// <summary>
        /// Appends the CRLF that ends a cluster line. A string holding several CRLF-separated lines
        /// queues them all in one call.
        /// </summary>
        private static void Receive(frmTelCon w, string line) => Get<socket_to_me>(w, "telnetSocket").EXTERNAL_ADD_TO_QUEUE(line + "\r\n");

        #endregion

        /// <summary>A spot received by the cluster window is stored, then read back by the analysis window (search
        /// "DXC" for the call) and by the MUF map's drawing from the database (DRAW_ES_FROM_HARDDISK_DB).</summary>
        private static void SpotWrittenByClusterIsReadByAnalysisAndMap(frmMain main)
        {
            // Clears the call first so that the count of exactly one row below cannot be met by an
            // old row.
            DeleteSpots("EA6XYZ");
            var cl = OpenCluster(main);
            // The time field uses the current UTC hour and minute, so the spot falls inside
            // today's date range that the map query uses below.
            Receive(cl, "DX de G4XYZ:    144300.0  EA6XYZ       IO91WM<ES>JM19HN               " + DateTime.UtcNow.ToString("HHmm") + "Z");
            Assert.True(Until(() => SpotRows("EA6XYZ").Length == 1, 20000), Get<RichTextBox>(cl, "rtfDXC").Text + Errors());
            // Worked example: the line from spotter G4XYZ for EA6XYZ at 144300.0 kHz is stored as
            // G4XYZ, EA6XYZ and 144.3.
            Assert.Equal("G4XYZ|EA6XYZ|144.3", SpotRows("EA6XYZ")[0]);

            var an = Open(main, "Available Windows", "Analysis", typeof(frmAnalysis));
            // The search is set to DXC spots, all propagation types, this one call, and all dates.
            Get<ComboBox>(an, "cboSearchType").Text = "DXC";
            Get<ComboBox>(an, "cboPropagation").Text = "ALL";
            Get<TextBox>(an, "txtCallsignSearch").Text = "EA6XYZ";
            Get<CheckBox>(an, "chkAllDates").Checked = true;
            Click(an, "cmdSearch_Click");
            var rtf = Get<RichTextBox>(an, "rtfDXC");
            // The wait needs both the Search button enabled and the call in the results, then
            // checks the spotter in the text.
            Assert.True(Until(() => Get<Button>(an, "cmdSearch").Enabled && rtf.Text.Contains("EA6XYZ"), 20000), rtf.Text);
            Assert.Contains("G4XYZ", rtf.Text);

            var map = Open(main, "Mapping", "MUF Mapping", typeof(frmMap));
            // The map window's own mapping data and map type are fed to the drawing routine, so
            // the query is built as the window would build it.
            var mapData = Get<clsMapping.MUF_MAPPING>(map, "clsMapAll");
            string today = DateTime.UtcNow.ToString("yyyy-MM-dd");
            using (var bmp = new System.Drawing.Bitmap(800, 600))
            {
                // Draws into an 800 by 600 off-screen bitmap for today from 00:00:00 to 23:59:59
                // with "%" as the last filter. mapData is passed by ref, and its sqlSearch is
                // shown if the check fails.
                string plotted = new DRAWING_SPOTS_FROM_DB().DRAW_ES_FROM_HARDDISK_DB(System.Drawing.Graphics.FromImage(bmp), 800, 600, today, today, "00:00:00", "23:59:59", ref mapData, Get<clsMapping.Map_Type>(map, "clsMap_Type"), "%");
                // An empty result or "0" means nothing was plotted.
                Assert.True(plotted.Length > 0 && plotted != "0", "plotted: " + plotted + "\n" + mapData.sqlSearch);
            }
            DeleteSpots("EA6XYZ");
        }

        [Fact]
        public void Sqlite_spot_from_cluster_window_is_read_by_analysis_and_map()
        {
            TestProgram.Run(main =>
            {
                // Confirms that the program started on type q with the spots database from the
                // LM_SQLite folder, so the shared steps run against that file.
                Assert.Equal("q", ADO_BASE.GetCon.strDatabaseType);
                Assert.EndsWith("LM_SQLite/spots.db3", ADO_BASE.GetCon.strDbPathSpots.Replace('\\', '/'));
                SpotWrittenByClusterIsReadByAnalysisAndMap(main);
            });
        }

        /// <summary>The same through MySQL (type m) against the MariaDB that .ci/run starts: 127.0.0.1:3306, user
        /// livemuf / password livemuf, databases livemuf_garage (spots, calls) and rau_logger (logbook), loaded
        /// from app/schema. The settings are those the database settings window keeps (ADO_BASE.GetCon).</summary>
        [Fact]
        public void Mysql_spot_from_cluster_window_is_read_by_analysis_and_map()
        {
            TestProgram.Run(main =>
            {
                // The connection settings are copied, changed and written back through GetCon. The
                // copy in saved is written back in finally even when an assertion fails.
                var saved = ADO_BASE.GetCon;
                var con = saved;
                con.strDatabaseType = "m"; con.strSqlServerName = "127.0.0.1"; con.intSqlPortNo = 3306;
                con.strSqlUserName = "livemuf"; con.strSqlPassword = "livemuf";
                con.strSqlServerDb = "livemuf_garage"; con.strSqlLoggerName = "rau_logger";
                ADO_BASE.GetCon = con;
                // blnResetConn is set after every change to GetCon, both here and in finally.
                ADO_MYSQL.blnResetConn = true;
                try
                {
                    // the same SQL keys read the tables of both MySQL databases
                    Assert.Equal("20m", new cls_LogLookups().LOOKUP_LM_BAND(14.074, "")[0]);
                    Assert.Equal("2m", new cls_LogLookups().LOOKUP_BAND_DESC(144.3));
                    // The same cluster-to-analysis-to-map steps as the SQLite test, now running on
                    // type m.
                    SpotWrittenByClusterIsReadByAnalysisAndMap(main);
                }
                finally { ADO_BASE.GetCon = saved; ADO_MYSQL.blnResetConn = true; }
            });
        }

        /// <summary>The analysis window closed while its search thread still runs: the thread ends and the program
        /// runs on (an unhandled exception on the thread would end the whole process).</summary>
        [Fact]
        public void Analysis_window_closed_during_a_search_leaves_the_program_running()
        {
            TestProgram.Run(main =>
            {
                // Searching on all dates with no call set makes the search long enough for the
                // window to be closed while it runs.
                var an = Open(main, "Available Windows", "Analysis", typeof(frmAnalysis));
                Get<ComboBox>(an, "cboSearchType").Text = "DXC";
                Get<ComboBox>(an, "cboPropagation").Text = "ALL";
                Get<CheckBox>(an, "chkAllDates").Checked = true;
                Click(an, "cmdSearch_Click");
                // The thread is read before closing, because the form's fields may no longer be
                // reachable once it is disposed.
                var thr = Get<Thread>(an, "thrAnalysisData");
                an.Close();   // before the thread's first Invoke can run
                // The search thread must end within 20 s after its window is gone.
                Assert.True(Until(() => !thr.IsAlive, 20000));
                // Pumps messages for one more second, using a condition that never holds, so that
                // any late Invoke or thread exception has time to act before the main window is
                // checked.
                Until(() => false, 1000);
                Assert.True(main.Visible);
            });
        }

        /// <summary>Logbook statistics "DXCC by mode" (query 1097) through MySQL: the per-band rows keep the band in
        /// band_desc and the mode in mode_id, as the "ALL" row does.</summary>
        [Fact]
        public void Mysql_dxcc_by_mode_statistics_keep_band_and_mode_in_their_columns()
        {
            TestProgram.Run(main =>
            {
                var saved = ADO_BASE.GetCon;
                var con = saved;
                con.strDatabaseType = "m"; con.strSqlServerName = "127.0.0.1"; con.intSqlPortNo = 3306;
                con.strSqlUserName = "livemuf"; con.strSqlPassword = "livemuf";
                con.strSqlServerDb = "livemuf_garage"; con.strSqlLoggerName = "rau_logger";
                ADO_BASE.GetCon = con;
                ADO_MYSQL.blnResetConn = true;
                try
                {
                    // Removes a leftover row from an earlier run before inserting.
                    ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD("m", "DELETE FROM tbl_logbook WHERE qso_id=990097", ADO_BASE.DataBaseType.logger);
                    // One QSO at 14.074 in FT8 on a fixed date, so that the statistics for that
                    // day contain exactly this row.
                    ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD("m", "INSERT INTO tbl_logbook (qso_id, start_date, callsign, locator, freq, prop_id, mode_id, dxcc_id, band_id) " +
                        "VALUES (990097, '2001-02-03 12:00:00', 'GM4TST', 'IO85', 14.074, 1, 'FT8', 2, 6)", ADO_BASE.DataBaseType.logger);
                    // Runs query 1097 on the logbook database for that single day.
                    var dt = ADO_BASE.RETURN_DT_FOR_SQL("m", 1097, ADO_BASE.DataBaseType.logger, "2001-02-03 00:00:00", "2001-02-03 23:59:59", "");
                    // Only rows with a mode are kept, and each becomes band|mode|count.
                    var rows = dt.Rows.Cast<System.Data.DataRow>().Where(r => Convert.ToString(r["mode_id"]) != "").Select(r => r["band_desc"] + "|" + r["mode_id"] + "|" + r["count_qso"]);
                    // Expected: one per-band row "20m|FT8|1" and one total row "ALL|FT8|1". The
                    // rows are sorted so that the order the query returns them in does not matter.
                    Assert.Equal(new[] { "20m|FT8|1", "ALL|FT8|1" }, rows.OrderBy(r => r));
                }
                finally
                {
                    ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD("m", "DELETE FROM tbl_logbook WHERE qso_id=990097", ADO_BASE.DataBaseType.logger);
                    ADO_BASE.GetCon = saved; ADO_MYSQL.blnResetConn = true;
                }
            });
        }

        // the update site's stand-in (.ci/run starts it on https://updates.example/ from $UPDATE_SITE)
        private static readonly string SiteUrl = Environment.GetEnvironmentVariable("UPDATE_SITE_URL") ?? "https://updates.example/";
        /// <summary>
        /// Empty when UPDATE_SITE is not set; the check on the site's CSV file is then skipped.
        /// </summary>
        private static readonly string SiteRoot = Environment.GetEnvironmentVariable("UPDATE_SITE") ?? "";

        [Fact]
        public void Call_locator_update_writes_tbldxstation_and_the_site_and_search_finds_it()
        {
            // The user details file is kept and put back in finally, or deleted if there was none.
            // The folder is created so that writing works in a fresh output folder.
            string details = Path.Combine(BaseDir, "dat_files/user_details.dat");
            string kept = File.Exists(details) ? File.ReadAllText(details) : null;
            Directory.CreateDirectory(Path.Combine(BaseDir, "dat_files"));
            // User Details as the program saves them: callsign, locator, ..., updates path (line 13), Linux (line 18: False,
            // else the main window only closes through its Exit menu)
            File.WriteAllLines(details, new[] { "G4TST", "IO91WM", "Town", "g4tst@example.org", "true", "", "", "", "", "", "False", "", SiteUrl,
                "http://www.qrz.com/db/", "", "", "", "False", "" });
            try
            {
                TestProgram.Run(main =>
                {
                    // Removes the call locally first so that the local write below is a fresh
                    // insert.
                    ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD("q", "DELETE FROM tbldxstation WHERE DxCallsign='PA3XYZ'", ADO_BASE.DataBaseType.callloc);
                    var w = Open(main, "General Options", "Call / Loc Search", typeof(frmCallLoc));
                    var rtf = Get<RichTextBox>(w, "rtfDXC");
                    // Lower-case input. The messages and the stored locator are expected in upper
                    // case: "pa3xyz" and "jo22ab" become "PA3XYZ IN JO22AB".
                    Get<TextBox>(w, "txtUserCall").Text = "pa3xyz";
                    Get<TextBox>(w, "txtUserQra").Text = "jo22ab";
                    Click(w, "cmdUpdate_Click");
                    // Waits for both the local message and the site's message.
                    Assert.True(Until(() => rtf.Text.Contains("CENTRAL DATABASE") && rtf.Text.Contains("PA3XYZ IN JO22AB ADDED TO DATABASE"), 20000), rtf.Text);
                    // Either ADDED or UPDATED is accepted, so a rerun passes when the site already
                    // holds the call.
                    Assert.True(System.Text.RegularExpressions.Regex.IsMatch(rtf.Text, @"PA3XYZ IN JO22AB ADDED TO CENTRAL DATABASE \((ADDED|UPDATED)\)"), rtf.Text);   // the site's answer
                    // The local row is polled for, because it may be written after the messages
                    // appear.
                    Assert.True(Until(() => Scalar("SELECT DxLocatorID FROM tbldxstation WHERE DxCallsign='PA3XYZ'", ADO_BASE.DataBaseType.callloc) == "JO22AB", 20000));
                    // The call and locator must also be in the site's CSV file when its folder is
                    // known.
                    if (SiteRoot.Length > 0)
                        Assert.Contains("PA3XYZ,JO22AB,", File.ReadAllText(Path.Combine(SiteRoot, "soft/live_muf_updates/call_loc.csv")));

                    // a bad locator (field letters run A-R) is refused and written nowhere
                    Get<TextBox>(w, "txtUserCall").Text = "PA3XYZ";
                    // "ZZ" is outside the A to R field letters, so the locator must be refused.
                    Get<TextBox>(w, "txtUserQra").Text = "ZZ22AB";
                    Click(w, "cmdUpdate_Click");
                    Assert.True(Until(() => rtf.Text.Contains("ERROR, INVALID LOCATOR")), rtf.Text);
                    // The stored locator is still the one from the first update.
                    Assert.Equal("JO22AB", Scalar("SELECT DxLocatorID FROM tbldxstation WHERE DxCallsign='PA3XYZ'", ADO_BASE.DataBaseType.callloc));

                    // search by part call finds the stored call with its locator
                    Get<TextBox>(w, "txtUserCall").Text = "PA3X%";
                    Get<TextBox>(w, "txtUserQra").Text = "";
                    Click(w, "cmdSearch_Click");
                    // "INVALID" must be absent, which means the search results replaced the
                    // earlier error text in the window.
                    Assert.True(Until(() => rtf.Text.Contains("PA3XYZ") && rtf.Text.Contains("JO22AB") && !rtf.Text.Contains("INVALID")), rtf.Text);
                    ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD("q", "DELETE FROM tbldxstation WHERE DxCallsign='PA3XYZ'", ADO_BASE.DataBaseType.callloc);
                });
            }
            finally
            {
                // Restores the user's details file, or deletes the file if the test created it.
                if (kept == null) File.Delete(details); else File.WriteAllText(details, kept);
            }
        }

        [Fact]
        public void Award_file_from_the_logbooks_button_fills_tbl_award()
        {
            // Lines in order: a header comment, three valid awards, one line with only three
            // fields, one with an empty id, and a repeat of G-001 with a new name.
            string file = Path.Combine(BaseDir, "w5_awards.txt");
            File.WriteAllLines(file, new[] {
                "# type|id|name|dxcc",
                "W5TST|G-001|Test summit one|223",
                "W5TST|G-002|Test summit two|223",
                "W5TST|F-001|Test summit three|227",
                "W5TST|BAD|only three fields",
                "W5TST||no id|223",
                "W5TST|G-001|Test summit one again|223" });
            try
            {
                TestProgram.Run(main =>
                {
                    // Clears the award type so that the count below is only this import's rows.
                    ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD("q", "DELETE FROM tbl_award WHERE award_type='W5TST'", ADO_BASE.DataBaseType.logger);
                    var log = Open(main, "RAU Logger", "Logger-01", typeof(frmLogMain));
                    // Closes the logger window together with the main window.
                    main.FormClosing += (s, e) => { if (!log.IsDisposed) log.Close(); };
                    var dlg = Get<OpenFileDialog>(log, "dlgOpenAwardFile");
                    dlg.FileName = file;
                    // The dialog is not shown. Its FileOk handler is called directly after
                    // FileName is set to the test file, as if that file had been chosen.
                    Call(log, "dlgOpenAwardFile_FileOk", null, new System.ComponentModel.CancelEventArgs());
                    var button = Get<Button>(log, "cmd_awd_from_file");
                    // The wait ends when the award button is enabled; on a timeout, its text is
                    // reported.
                    Assert.True(Until(() => button.Enabled, 20000), button.Text);
                    // Three rows: G-001, G-002 and F-001. The two malformed lines are dropped, and
                    // the repeated G-001 does not add a row.
                    Assert.Equal("3", Scalar("SELECT COUNT(*) FROM tbl_award WHERE award_type='W5TST'", ADO_BASE.DataBaseType.logger));
                    // The later G-001 line wins, giving "Test summit one again|223". The ||
                    // concatenation is SQLite syntax, matching type q used here.
                    Assert.Equal("Test summit one again|223", Scalar("SELECT award_name || '|' || dxcc_number FROM tbl_award WHERE award_type='W5TST' AND award_id='G-001'", ADO_BASE.DataBaseType.logger));
                    // the logbook's award lists are refreshed with the new type
                    Assert.Contains("W5TST", Get<ComboBox>(log, "cbo_awd_type").Items.Cast<object>().Select(o => o.ToString()));
                    ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD("q", "DELETE FROM tbl_award WHERE award_type='W5TST'", ADO_BASE.DataBaseType.logger);
                });
            }
            finally { File.Delete(file); }
        }

        /// <summary>An award file imported again with spaces round its type and id fields replaces the rows it made.</summary>
        [Fact]
        public void Award_file_imported_again_with_spaced_fields_replaces_its_rows()
        {
            string file = Path.Combine(BaseDir, "w5_awards2.txt");
            try
            {
                TestProgram.Run(main =>
                {
                    // Clears this award type so that the count of one below comes from the two
                    // imports alone.
                    ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD("q", "DELETE FROM tbl_award WHERE award_type='W5TSP'", ADO_BASE.DataBaseType.logger);
                    var log = Open(main, "RAU Logger", "Logger-01", typeof(frmLogMain));
                    main.FormClosing += (s, e) => { if (!log.IsDisposed) log.Close(); };
                    var dlg = Get<OpenFileDialog>(log, "dlgOpenAwardFile");
                    var button = Get<Button>(log, "cmd_awd_from_file");
                    // The second line has spaces around the type and id. It must still match the
                    // first row, so the fields are compared after trimming.
                    foreach (var line in new[] { "W5TSP|G-001|Test summit one|223", " W5TSP | G-001 |Test summit one again|223" })
                    {
                        // The file is rewritten on each pass, so each import sees exactly one
                        // line.
                        File.WriteAllLines(file, new[] { line });
                        dlg.FileName = file;
                        Call(log, "dlgOpenAwardFile_FileOk", null, new System.ComponentModel.CancelEventArgs());
                        // Each import must finish before the next one starts, so the loop waits on
                        // the button every time.
                        Assert.True(Until(() => button.Enabled, 20000), button.Text);
                    }
                    // One row after both imports shows that the second import replaced the row
                    // rather than adding one.
                    Assert.Equal("1", Scalar("SELECT COUNT(*) FROM tbl_award WHERE award_type='W5TSP'", ADO_BASE.DataBaseType.logger));
                    Assert.Equal("Test summit one again", Scalar("SELECT award_name FROM tbl_award WHERE award_type='W5TSP' AND award_id='G-001'", ADO_BASE.DataBaseType.logger));
                    ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD("q", "DELETE FROM tbl_award WHERE award_type='W5TSP'", ADO_BASE.DataBaseType.logger);
                });
            }
            finally { File.Delete(file); }
        }

        /// <summary>
        /// Propagation mode stored for a DX call, or null while no row exists. The tests use the
        /// null as the "not stored yet" signal.
        /// </summary>
        private static string SpotMode(string call) =>
            Scalar("SELECT Spot_Mode FROM tblallspots WHERE Spot_Call2='" + call + "'", ADO_BASE.DataBaseType.spots);

        [Fact]
        public void Propagation_filter_rule_added_in_window_is_applied_by_cluster_window_and_deleted()
        {
            TestProgram.Run(main =>
            {
                DeleteSpots("PA3AAA", "PA3BBB");
                // Removes a leftover FIREBALL rule so that the first spot below is classified
                // without it.
                ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD("q", "DELETE FROM tblprop WHERE PropCheck='#FIREBALL#'", ADO_BASE.DataBaseType.spots);
                // loaded from tblprop at start, in SortOrder
                var rules = SPOT_FILTER_ROUTINES.GetArray;
                Assert.Equal(new[] { "<ES>", "ES" }, new[] { rules[0, 0], rules[0, 1] });
                Assert.Contains(Enumerable.Range(0, rules.GetLength(0)), i => rules[i, 0] == "<TR>" && rules[i, 1] == "TROPO");

                var cl = OpenCluster(main);
                // Sent before the rule exists, so "FIREBALL" in the comment must not yet make this
                // spot MS.
                Receive(cl, "DX de G4XYZ:    144300.0  PA3AAA       big FIREBALL heard             " + DateTime.UtcNow.ToString("HHmm") + "Z");
                Assert.True(Until(() => SpotMode("PA3AAA") != null, 20000), Errors());
                Assert.NotEqual("MS", SpotMode("PA3AAA"));

                var w = Open(main, "General Options", "Propagation Filter", typeof(frmSpotFilter));
                // The rule maps "fireball" to MS with order parts 0, 0 and 5.
                Get<ComboBox>(w, "cboPropTypes").Text = "MS";
                Get<TextBox>(w, "txtSpotDetail").Text = "fireball";
                Get<ComboBox>(w, "cboOrder1").Text = "0";
                Get<ComboBox>(w, "cboOrder2").Text = "0";
                Get<ComboBox>(w, "cboOrder3").Text = "5";
                Click(w, "cmdAddUpdate_Click");
                // Worked example: the parts 0, 0 and 5 are stored as SortOrder '005', and the text
                // is upper-cased and wrapped in # as '#FIREBALL#'.
                Assert.Equal("MS", Scalar("SELECT propId FROM tblprop WHERE PropCheck='#FIREBALL#' AND SortOrder='005'", ADO_BASE.DataBaseType.spots));
                rules = SPOT_FILTER_ROUTINES.GetArray;
                // The rules are re-read after the add. With SortOrder 005 the new rule comes
                // first, held as "FIREBALL" without the # marks.
                Assert.Equal(new[] { "FIREBALL", "MS" }, new[] { rules[0, 0], rules[0, 1] });

                // Same comment text as before, but now sent after the rule exists.
                Receive(cl, "DX de G4XYZ:    144300.0  PA3BBB       big FIREBALL heard             " + DateTime.UtcNow.ToString("HHmm") + "Z");
                Assert.True(Until(() => SpotMode("PA3BBB") != null, 20000), Errors());
                // The cluster window applied the new rule from the refreshed list, so the second
                // spot is stored as MS.
                Assert.Equal("MS", SpotMode("PA3BBB"));

                // Delete acts on the rule still filled in the window's fields.
                Click(w, "cmdDelete_Click");
                Assert.Null(Scalar("SELECT propId FROM tblprop WHERE PropCheck='#FIREBALL#'", ADO_BASE.DataBaseType.spots));
                // After the delete, the first rule is "<ES>" again.
                Assert.Equal("<ES>", SPOT_FILTER_ROUTINES.GetArray[0, 0]);
                DeleteSpots("PA3AAA", "PA3BBB");
            });
        }

        [Fact]
        public void Bad_spotters_added_and_removed_are_saved_and_their_spots_dropped()
        {
            string file = Path.Combine(BaseDir, "dat_files/badspotters.dat");
            TestProgram.Run(main =>
            {
                DeleteSpots("DL8XYZ", "DL9XYZ");
                var w = Open(main, "DXC", "Bad DXC Spotters", typeof(frmBadSpotters));
                var txt = Get<TextBox>(w, "txtBadSpotter");
                var list = Get<ListBox>(w, "lstBadSpotter");
                // Adds a lower-case call, another call, then the first call in upper case. The
                // list keeps "ZZ9BAD" and "G0OK", which shows that calls are upper-cased and a
                // repeat is not added twice.
                foreach (var c in new[] { "zz9bad", "G0OK", "ZZ9BAD" }) { txt.Text = c; Click(w, "cmdAdd_Click"); }
                Assert.Equal(new[] { "ZZ9BAD", "G0OK" }, list.Items.Cast<object>().Select(o => o.ToString()));
                txt.Text = "G0OK";
                Click(w, "cmdRemove_Click");
                Assert.Equal(new[] { "ZZ9BAD" }, list.Items.Cast<object>().Select(o => o.ToString()));
                // The saved file is polled until it reflects the list after the removal.
                Assert.True(Until(() => File.Exists(file) && File.ReadAllText(file).Contains("ZZ9BAD") && !File.ReadAllText(file).Contains("G0OK")));

                // the cluster window drops the blocked spotter's spot and stores the other one
                var cl = OpenCluster(main);
                // Both lines are queued in one call: the first comes from the blocked spotter, the
                // second from an ordinary one.
                Receive(cl, "DX de ZZ9BAD:    14074.0  DL9XYZ       FT8 -10 dB                     1200Z\r\n" +
                            "DX de G4XYZ:     14074.0  DL8XYZ       FT8 -12 dB                     1200Z");
                // Waits for the ordinary spot, then gives the same batch another 500 ms before
                // checking that the blocked spot was never stored.
                Assert.True(Until(() => SpotRows("DL8XYZ").Length == 1, 20000), Get<RichTextBox>(cl, "rtfDXC").Text);
                Thread.Sleep(500);
                Assert.Empty(SpotRows("DL9XYZ"));

                txt.Text = "ZZ9BAD";
                Click(w, "cmdRemove_Click");
                Assert.Empty(list.Items);
                // Removing the last entry must also clear it from the saved file.
                Assert.True(Until(() => !File.ReadAllText(file).Contains("ZZ9BAD")));
                DeleteSpots("DL8XYZ", "DL9XYZ");
            });
        }

        [Fact]
        public void Dxcc_lookup_gives_entity_zones_and_qrb_from_the_users_locator()
        {
            TestProgram.Run(main =>
            {
                // The lookup measures distance and bearing from the user's locator, so that
                // locator is set here and restored in finally.
                var u = USER_THINGS.GetUserDetail; string home = u.strLocator; u.strLocator = "IO91WM"; USER_THINGS.GetUserDetail = u;
                try
                {
                    var w = Open(main, "DXC", "DXCC Lookup", typeof(frmDXCC));
                    var call = Get<TextBox>(w, "txtSpotCall");
                    var result = Get<TextBox>(w, "txtDXCC_Result");

                    // an empty call: the window keeps its own text
                    call.Text = "";
                    Click(w, "cmdCallLookup_Click");
                    // With no call, the result box keeps its initial text.
                    Assert.Equal("Lookup result", result.Text);

                    // a German call: entity 230, zones 28/14, Europe, QRB/QTF from IO91WM to the entity's locator
                    call.Text = "DL0QWZ";
                    Click(w, "cmdCallLookup_Click");
                    string t = result.Text;
                    Assert.Contains("DXCC (entity 230):", t);
                    Assert.Contains("Germany (DL)", t);
                    Assert.Contains("ITU=28, CQ=14, AREA=EU", t);
                    // Distance and bearing are taken from the result text with regular
                    // expressions, then checked against ranges rather than exact values.
                    int qrb = int.Parse(System.Text.RegularExpressions.Regex.Match(t, @"QRB = (\d+)km").Groups[1].Value);
                    int qtf = int.Parse(System.Text.RegularExpressions.Regex.Match(t, @"QTF = (\d+)").Groups[1].Value);
                    Assert.InRange(qrb, 700, 900);   // London to the middle of Germany
                    Assert.InRange(qtf, 80, 100);    // about east

                    // the longest prefix wins: a KL7 call is Alaska, not the USA; an unknown one gets the code's message
                    call.Text = "KL7XYZ";
                    Click(w, "cmdCallLookup_Click");
                    Assert.Contains("Alaska (KL7)", result.Text);
                    call.Text = "QQ1QQ";
                    Click(w, "cmdCallLookup_Click");
                    Assert.StartsWith("Nothing in database for:", result.Text);
                }
                finally { u.strLocator = home; USER_THINGS.GetUserDetail = u; }
            });
        }
        /// <summary>A folder of DX Spider spot files (freq kHz^call^unix time^comment^spotter^...), imported from the
        /// "Spot Importer" node: paused right after the start (nothing stored), resumed, then all spots stored; a second
        /// import of the same folder finds them all as dupes.</summary>
        [Fact]
        public void Spider_files_are_imported_as_spots_with_dupes_dropped_and_pause_resume()
        {
            string dir = Path.Combine(BaseDir, "w5_spider");
            Directory.CreateDirectory(dir);
            // Unix seconds for 30 hours before today's UTC midnight, which is 18:00 UTC two days
            // earlier. The other spots are 600 and 900 seconds later.
            long t = (long)(DateTime.UtcNow.Date.AddHours(-30) - new DateTime(1970, 1, 1)).TotalSeconds;
            // One spot ending in LF in the first file and two spots ending in CRLF in the second,
            // so both line endings are read.
            File.WriteAllText(Path.Combine(dir, "001.dat"), $"14025.0^SV1SPA^{t}^CQ DX^G4SPA^226^227^GB7DJK^14^14^27^27^^^\n");
            File.WriteAllText(Path.Combine(dir, "002.dat"), $"50110.0^SV2SPA^{t + 600}^tnx QSO^DL1SPA-2^230^236^DB0SDX^14^14^28^28^^^\r\n" +
                                                            $"144300.0^SV3SPA^{t + 900}^<ES> KM18^F4SPA^227^236^F1ABC^14^14^27^27^^^\r\n");
            // The importer's settings file is kept and put back in finally, or deleted if it did
            // not exist before.
            string saved = Path.Combine(BaseDir, "dat_files/frmspider_settings.dat");
            string kept = File.Exists(saved) ? File.ReadAllText(saved) : null;
            try
            {
                TestProgram.Run(main => ImportSpiderFolder(main, dir));
            }
            finally
            {
                // Removes the folder and its files.
                Directory.Delete(dir, true);
                if (kept == null) File.Delete(saved); else File.WriteAllText(saved, kept);
            }
        }

        /// <summary>The Spot Importer with no dupe window selected (the saved cluster dupe minutes are outside the list)
        /// still imports the folder and gives its Import button back.</summary>
        [Fact]
        public void Spider_import_with_no_dupe_window_selected_still_runs()
        {
            string dir = Path.Combine(BaseDir, "w5_spider2");
            Directory.CreateDirectory(dir);
            long t = (long)(DateTime.UtcNow.Date.AddHours(-30) - new DateTime(1970, 1, 1)).TotalSeconds;
            File.WriteAllText(Path.Combine(dir, "001.dat"), $"14025.0^SV4SPA^{t}^CQ DX^G4SPA^226^227^GB7DJK^14^14^27^27^^^\n");
            string saved = Path.Combine(BaseDir, "dat_files/frmspider_settings.dat");
            string kept = File.Exists(saved) ? File.ReadAllText(saved) : null;
            try
            {
                TestProgram.Run(main =>
                {
                    DeleteSpots("SV4SPA");
                    var w = Open(main, "DXspider", "Spot Importer", typeof(frmSpider));
                    Get<Label>(w, "txtSpiderPath").Text = dir;
                    // An index of -1 leaves the dupe list with no selection.
                    Get<ComboBox>(w, "cboDupes").SelectedIndex = -1;
                    var import = Get<Button>(w, "cmdImport");
                    import.PerformClick();
                    // Import coming back as the button's text marks the run as finished. The Exit
                    // button must also be usable again.
                    Assert.True(Until(() => import.Text == "Import", 30000), import.Text + " / " + Get<Label>(w, "lblIncoming").Text);
                    Assert.True(Get<Button>(w, "cmdExit").Enabled);
                    // The single spot must still be stored with no dupe window selected.
                    Assert.True(Until(() => SpotRows("SV4SPA").Length == 1, 20000), Errors());
                    DeleteSpots("SV4SPA");
                });
            }
            finally
            {
                Directory.Delete(dir, true);
                if (kept == null) File.Delete(saved); else File.WriteAllText(saved, kept);
            }
        }

        private static void ImportSpiderFolder(frmMain main, string dir)
        {
            DeleteSpots("SV1SPA", "SV2SPA", "SV3SPA");
            var w = Open(main, "DXspider", "Spot Importer", typeof(frmSpider));
            Get<Label>(w, "txtSpiderPath").Text = dir;
            // A dupe window of 5.
            Get<ComboBox>(w, "cboDupes").Text = "5";
            var import = Get<Button>(w, "cmdImport");
            import.PerformClick();
            import.PerformClick();
            Assert.Equal("Resume", import.Text);
            // 1.5 s with one message pump while paused; no spot may be stored in that time.
            Thread.Sleep(1500);
            Application.DoEvents();
            Assert.Empty(SpotRows("SV1SPA", "SV2SPA", "SV3SPA"));

            import.PerformClick();
            Assert.True(Until(() => import.Text == "Import", 30000), Get<Label>(w, "lblIncoming").Text);
            // Worked counts: 1 spot in the first file plus 2 in the second gives 3 spots in 2
            // files, with 0 dupes.
            Assert.Equal("3 dx spots in 2 file(s) now processing (0 dupes)", Get<Label>(w, "lblIncoming").Text);
            Assert.NotEqual("", Get<Label>(w, "lblTimeTaken").Text);
            Assert.True(Until(() => SpotRows("SV1SPA", "SV2SPA", "SV3SPA").Length == 3, 20000), Errors());
            // Sorted rows. 50110.0 kHz is stored as 50.11, and the "-2" after the second spotter's
            // call is absent from the stored spotter.
            Assert.Equal(new[] { "DL1SPA|SV2SPA|50.11", "F4SPA|SV3SPA|144.3", "G4SPA|SV1SPA|14.025" }, SpotRows("SV1SPA", "SV2SPA", "SV3SPA").OrderBy(r => r));

            import.PerformClick();
            Assert.True(Until(() => import.Text == "Import", 30000), Get<Label>(w, "lblIncoming").Text);
            Assert.Equal("0 dx spots in 2 file(s) now processing (3 dupes)", Get<Label>(w, "lblIncoming").Text);
            // Waits half a second, then confirms that the dupes added no rows.
            Thread.Sleep(500);
            Assert.Equal(3, SpotRows("SV1SPA", "SV2SPA", "SV3SPA").Length);
            DeleteSpots("SV1SPA", "SV2SPA", "SV3SPA");
        }

        /// <summary>The HF and VHF data windows ("Available Windows" nodes) show the spots that DXC_PROCESS publishes
        /// for their range; copy takes the selection, save writes the text, clear leaves the window's title line.</summary>
        [Fact]
        public void Data_windows_show_published_lines_and_copy_save_clear()
        {
            string file = Path.Combine(BaseDir, "w5_data.rtf");
            try
            {
                TestProgram.Run(main =>
                {
                    DeleteSpots("OH1DAT", "OH2DAT");
                    var hf = Open(main, "Available Windows", "HF", typeof(frmData));
                    var vhf = Open(main, "Available Windows", "VHF and up", typeof(frmData));
                    // The two windows are told apart by their titles.
                    Assert.Equal(new[] { "HF Data", "VHF and Up Data" }, new[] { hf.Text, vhf.Text });
                    var cl = OpenCluster(main);
                    // One spot at 14074.0 kHz and one at 144300.0 kHz, sent in a single call.
                    Receive(cl, "DX de G4XYZ:     14074.0  OH1DAT       FT8 -10 dB                     1200Z\r\n" +
                                "DX de G4XYZ:    144300.0  OH2DAT       tropo                          1200Z");
                    var hfText = Get<RichTextBox>(hf, "rtfDXC");
                    var vhfText = Get<RichTextBox>(vhf, "rtfDXC");
                    Assert.True(Until(() => hfText.Text.Contains("OH1DAT") && vhfText.Text.Contains("OH2DAT"), 20000), hfText.Text + "\n" + vhfText.Text);
                    // Each spot appears only in the window for its range.
                    Assert.DoesNotContain("OH2DAT", hfText.Text);
                    Assert.DoesNotContain("OH1DAT", vhfText.Text);

                    // Selects the six letters of the call, then runs the context menu's Opening
                    // handler before Copy, as opening the menu would.
                    hfText.Select(hfText.Text.IndexOf("OH1DAT"), 6);
                    Call(hf, "ctxRFT_Menu_Opening", null, new System.ComponentModel.CancelEventArgs());
                    Click(hf, "mnuCopy_Click");
                    Assert.Equal("OH1DAT", Clipboard.GetText());

                    // FileOk is called directly with the file name set, so the save runs without
                    // showing the dialog.
                    Get<SaveFileDialog>(hf, "dlgSaveFile").FileName = file;
                    Call(hf, "dlgSaveFile_FileOk", null, new System.ComponentModel.CancelEventArgs());
                    Assert.Contains("OH1DAT", File.ReadAllText(file));

                    // Clear leaves only the window's title line.
                    Click(hf, "mnuClear_Click");
                    Assert.Equal("Live MUF HF Window", hfText.Text.Trim());
                    DeleteSpots("OH1DAT", "OH2DAT");
                });
            }
            finally { File.Delete(file); }
        }
    }
}
