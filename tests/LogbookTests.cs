/*
 * Drives the logbook windows end to end through reflection: each test starts the program through
 * Run, opens forms as the menu tree would, types into controls by name, calls their event handlers
 * directly and then checks the rows that ADO_BASE reads back from the logger or spots database.
 * Get, Set, Call and Click reach private fields and handlers, while Pump and Until keep the UI
 * message loop turning during waits. Answer closes modal boxes from a timer on that same loop.
 * Each test deletes its own calls before and after it runs, and Run snapshots the settings files
 * first so that its edits to them are undone in its finally block.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Live_MUF;
using Xunit;

namespace LiveMufTests
{
    /// <summary>The logbook from the program's start: the logbook window "RAU Logger(Logger-01)" with its search,
    /// maintenance tabs and menu, its settings window, band map, ADIF window and contest exports, all on the logger
    /// database LM_SQLite/rau_logger.db3 (type q). Each test uses calls of its own and removes its rows again.</summary>
    public class LogbookTests
    {
        /// <summary>
        /// Resolved once; dat_files, mapping, Archive and templates are all looked up beneath this
        /// directory, so the tests expect those folders next to the test assembly.
        /// </summary>
        private static readonly string BaseDir = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Instance members of any visibility. Set and Call use these flags as they are, while Get
        /// adds DeclaredOnly so that it can walk the base types one at a time.
        /// </summary>
        private const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        #region helpers

        /// <summary>The logbook's settings files that a run writes (on close, or as the logbook's windows save them).</summary>
        private static readonly string[] DatFiles = { "sql.dat", "log01_settings.dat", "log01hidden.dat", "log01fieldtaborder.dat",
            "log02_settings.dat", "log02hidden.dat", "log02fieldtaborder.dat", "dxc_eye.dat", "dxc_eye_grid.dat", "log01DXCbandmap.dat", "Web01.dat", "frmWebBrowser.dat", "frmWebBrowser_cboRau.dat" };

        /// <summary>TestProgram.Run with the logbook on (boolUseLogger, sql.dat line 14); the settings files are put back
        /// as they were afterwards, so that other test classes start as before.</summary>
        private static void Run(Action<frmMain> body)
        {
            // Maps each full path to its bytes, or to null when the file is absent. It is taken
            // before sql.dat is edited below, so the edited sql.dat is also replaced by its
            // original bytes afterwards.
            var kept = DatFiles.Select(n => Path.Combine(BaseDir, "dat_files", n)).ToDictionary(p => p, p => File.Exists(p) ? File.ReadAllBytes(p) : null);
            string sql = Path.Combine(BaseDir, "dat_files", "sql.dat");
            var lines = File.Exists(sql) ? File.ReadAllLines(sql) : new string[0];
            // A missing sql.dat gives an empty array, and a file with fewer than fourteen lines is
            // left as it is, so the logbook switch is only written when index 13 exists.
            if (lines.Length > 13) { lines[13] = "True"; File.WriteAllLines(sql, lines); }
            // The finally block runs even when the body throws. A file that did not exist before
            // is deleted, and every other file is rewritten with its saved bytes.
            try { TestProgram.Run(body); }
            finally { foreach (var k in kept) if (k.Value == null) File.Delete(k.Key); else File.WriteAllBytes(k.Key, k.Value); }
        }

        /// <summary>
        /// Waits by draining the message queue every 20 ms instead of sleeping outright, so timers,
        /// TextChanged follow-ups and work queued to the UI thread can run during the pause.
        /// </summary>
        private static void Pump(int ms)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(20); }
        }

        /// <summary>
        /// Polls cond with the same 20 ms pumping and gives up after ms (10 s by default). The
        /// result is cond evaluated once more after the loop, so a condition that turns true right
        /// at the deadline still passes.
        /// </summary>
        private static bool Until(Func<bool> cond, int ms = 10000)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (!cond() && DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(20); }
            return cond();
        }

        /// <summary>A control or field of a form; designer locals are found by control name.</summary>
        private static T Get<T>(object o, string name)
        {
            // GetField with DeclaredOnly sees only what one type declares, so the loop climbs from
            // the runtime type towards object. A private field of a base form is found this way,
            // and a field in a derived type wins over one of the same name further up.
            for (var t = o.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, Any | BindingFlags.DeclaredOnly);
                // The cast throws InvalidCastException when T does not match the field's value,
                // for example when a Button is asked for and the field holds a TextBox.
                if (f != null) return (T)f.GetValue(o);
            }
            // Controls held only as designer locals have no field. Controls.Find with
            // searchAllChildren set to true looks through the whole control tree by Name, and the
            // first hit wins.
            if (o is Control c) { var found = c.Controls.Find(name, true); if (found.Length > 0) return (T)(object)found[0]; }
            // Neither a field nor a control of that name exists, so the test fails here and the
            // message names the form type and the member.
            throw new MissingMemberException(o.GetType().Name, name);
        }

        /// <summary>
        /// Looks only on the runtime type with the shared flags, so a private field declared on a
        /// base type is not found. GetField then returns null and the SetValue call throws
        /// NullReferenceException.
        /// </summary>
        private static void Set(object o, string name, object value) => o.GetType().GetField(name, Any).SetValue(o, value);

        /// <summary>
        /// GetMethod by name alone throws AmbiguousMatchException for an overloaded name, and an
        /// exception raised inside the handler reaches the test wrapped in
        /// TargetInvocationException.
        /// </summary>
        private static void Call(object o, string name, params object[] args) => o.GetType().GetMethod(name, Any).Invoke(o, args);

        /// <summary>
        /// Calls a handler with a null sender and EventArgs.Empty without going through the button,
        /// so a disabled or hidden button does not stop the call. A handler that reads its sender
        /// cannot be driven this way.
        /// </summary>
        private static void Click(object form, string handler) => Call(form, handler, null, EventArgs.Empty);

        private static string Text(Form f, string name) => Get<Control>(f, name).Text;

        /// <summary>
        /// Setting Text raises TextChanged at once, so any look-up a handler starts from it has
        /// begun before this returns.
        /// </summary>
        private static void Type(Form f, string name, string text) => Get<Control>(f, name).Text = text;

        /// <summary>Opens a menu tree node's window as the tree does.</summary>
        private static Form Open(frmMain main, string parent, string child)
        {
            // The last argument, true, is passed as the tree passes it. The form appears
            // asynchronously, so the next step waits up to 5 s for a live MDI child whose
            // AccessibleDefaultActionDescription reads "parent|child".
            new FORM_LOADERS().MENU_NODE_SELECT(parent, child, true);
            Form f = null;
            Assert.True(Until(() => (f = main.MdiChildren.FirstOrDefault(c => c.AccessibleDefaultActionDescription == parent + "|" + child && !c.IsDisposed)) != null, 5000), parent + "|" + child);
            // Gives the new form 300 ms of message pumping for its load work before the caller
            // touches its controls.
            Pump(300);
            return f;
        }

        /// <summary>
        /// Returns the first live MDI child of type T, or null when none is open. A disposed form
        /// still in the collection is skipped.
        /// </summary>
        private static Form Child<T>(frmMain main) => main.MdiChildren.FirstOrDefault(c => c is T && !c.IsDisposed);

        /// <summary>Runs an action and answers each message box it opens with the given button, returning their texts.</summary>
        private static List<string> Answer(Action action, DialogResult answer)
        {
            // Holds the texts of the boxes answered, in the order the timer met them.
            var seen = new List<string>();
            // A Windows Forms timer ticks on the UI thread, which keeps pumping messages while the
            // action waits inside ShowDialog, so a tick can find and close the very box that
            // blocks the action.
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // OpenForms is copied to a list first, because closing a form changes the
                // collection while it is being enumerated.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Only modal forms other than the main window are answered, so modeless MDI
                    // children such as the logbook are left alone.
                    if (!f.Modal || f is frmMain) continue;
                    // Records the title plus every private instance string field of the box,
                    // joined by '|'. Callers can then match on the message text with Contains.
                    seen.Add(f.Text + "|" + string.Join("|", f.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                        .Where(x => x.FieldType == typeof(string)).Select(x => x.GetValue(f))));
                    // Every box gets the same answer. Setting DialogResult before Close is what
                    // makes ShowDialog return that answer.
                    f.DialogResult = answer;
                    f.Close();
                }
            };
            timer.Start();
            // The finally block stops and disposes the timer even when the action throws, so no
            // later box is answered by a stale tick.
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return seen;
        }

        /// <summary>Rows of a query on one of the program's databases, through ADO_BASE, as "a|b|c".</summary>
        private static List<string> Rows(string sql, ADO_BASE.DataBaseType db = ADO_BASE.DataBaseType.logger)
        {
            // Uses the current connection's database type against the chosen database, which is
            // the logger database unless another is named.
            var r = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, sql, db);
            var rows = new List<string>();
            // A null reader yields an empty list. Each value is converted with the invariant
            // culture, so 144.300 reads back as "144.3" and a NULL column becomes an empty string,
            // as in "IO91WM||G".
            while (r != null && r.Read())
                rows.Add(string.Join("|", Enumerable.Range(0, r.FieldCount).Select(i => Convert.ToString(r.GetValue(i), CultureInfo.InvariantCulture))));
            // Closes the reader before the next query is run.
            r?.Close();
            return rows;
        }

        /// <summary>
        /// Runs a statement that returns no result set, against the logger database unless another
        /// is named.
        /// </summary>
        private static void Exec(string sql, ADO_BASE.DataBaseType db = ADO_BASE.DataBaseType.logger) =>
            ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, sql, db, false);

        private static void DeleteQsos(params string[] calls)
        {
            // Each call is wrapped in single quotes and the quoted calls are joined by commas, so
            // the calls A and B give 'A','B'.
            string inList = string.Join(",", calls.Select(c => "'" + c + "'"));
            // The QSL tables are cleared first because their rows are found through a subquery on
            // tbl_logbook, and that subquery finds nothing once the logbook rows are gone.
            Exec("DELETE FROM tbl_qsl WHERE qso_id IN (SELECT qso_id FROM tbl_logbook WHERE callsign IN (" + inList + "))");
            Exec("DELETE FROM tbl_qsl_extra WHERE qso_id IN (SELECT qso_id FROM tbl_logbook WHERE callsign IN (" + inList + "))");
            Exec("DELETE FROM tbl_logbook WHERE callsign IN (" + inList + ")");
            // The DX station table is keyed by call directly, so it can be cleared last.
            Exec("DELETE FROM tbl_dxcallsign WHERE callsign IN (" + inList + ")");
        }

        /// <summary>Opens a logbook (01 unless told) from its node with the settings a new logbook has.</summary>
        private static Form OpenLogbook(frmMain main, string nr = "01")
        {
            // Removes the logbook's settings, hidden and field order files so the form opens with
            // defaults. File.Delete does nothing for a missing file, and Run's snapshot brings any
            // removed file back afterwards.
            foreach (var n in new[] { "_settings.dat", "hidden.dat", "fieldtaborder.dat" })
                File.Delete(Path.Combine(BaseDir, "dat_files", "log" + nr + n));
            // The logbook node's child name is "Logger-" plus the number, so logbook 02 opens from
            // "Logger-02".
            var log = Open(main, "RAU Logger", "Logger-" + nr);
            Assert.IsType<frmLogMain>(log);
            return log;
        }

        /// <summary>Types a QSO into the logbook's QSO panel and saves it with "Save QSO".</summary>
        private static void LogQso(Form log, string call, string loc, string freq, string nrIn = "")
        {
            // Only these fields are set; every other field keeps whatever the form or the previous
            // QSO left in it.
            Type(log, "txtCallsign", call);
            // Gives the look-up started by the typed call 1.2 s to finish before the locator and
            // frequency are typed.
            Pump(1200);
            Type(log, "txtLoc", loc);
            Type(log, "txtFreq", freq);
            Type(log, "txtRstOut", "59");
            Type(log, "txtRstIn", "57");
            Type(log, "txtNrIn", nrIn);
            // Saves the QSO with a sent report of 59 and a received report of 57. nrIn defaults to
            // an empty string for QSOs outside a contest.
            Click(log, "cmdNextQso_Click");
            Pump(300);
        }

        #endregion

        /// <summary>A typed call is looked up (DXCC, zones, QRB from the locator), "Save QSO" writes tbl_logbook,
        /// the QSO is edited and deleted from the QSO grid's menu, a start date that cannot be read saves nothing, and an empty
        /// call is refused with the code's message.</summary>
        [Fact]
        public void Logbook_TypeSaveEditDeleteQso()
        {
            Run(main =>
            {
                // Removes rows left under the test call so that the Single() reads further down
                // see only this test's QSO.
                DeleteQsos("DL1LGB");
                var log = OpenLogbook(main);
                Type(log, "txtCallsign", "DL1LGB");
                // The DXCC label is filled by the look-up that typing the call starts, so the test
                // waits for the label rather than reading it at once.
                Assert.True(Until(() => Text(log, "lblDxccInfo") == "Germany"), Text(log, "lblDxccInfo"));
                Assert.EndsWith("DL", Text(log, "cboDXCC"));
                Assert.Equal("14", Text(log, "txtQsoCq"));
                Type(log, "txtLoc", "JO62QM");
                // The locator alone makes the form compute a distance, and the label holds that
                // number followed by "km".
                Assert.EndsWith("km", Text(log, "lblQrb"));
                string shown = Text(log, "lblQrb");
                Type(log, "txtName", "Hans");
                Click(log, "cmdNextQso_Click");
                Pump(300);
                // Single() fails if the save wrote no row or several rows. The fields come back in
                // the order qso_id, name, locator, dxcc_ref, dxcc_name, qrb.
                var row = Rows("SELECT qso_id, op_name, locator, dxcc_ref, dxcc_name, qrb FROM tbl_logbook WHERE callsign='DL1LGB'").Single().Split('|');
                Assert.Equal(new[] { "Hans", "JO62QM", "DL", "Germany" }, row.Skip(1).Take(4));
                Assert.True(double.Parse(row[5], CultureInfo.InvariantCulture) > 1000);
                // The stored distance, formatted with "0.0" and followed by "km", must equal the
                // label exactly.
                Assert.Equal(shown, STRING_THINGS.NUMBER_TO_STR(double.Parse(row[5], CultureInfo.InvariantCulture), "0.0") + "km");   // the distance the form showed, not 0
                Type(log, "txtLoc", "IO91WM");   // the next QSO's locator leaves the record handed to the save alone
                // clsUpdateRecord is read after the locator has changed, and its qrb must still
                // give the label that was shown at save time.
                Assert.Equal(shown, STRING_THINGS.NUMBER_TO_STR(Get<double>(Get<object>(log, "clsUpdateRecord"), "qrb"), "0.0") + "km");
                // A saved QSO leaves the call box empty, ready for the next QSO.
                Assert.Equal("", Text(log, "txtCallsign"));

                // edit: the QSO grid's row, then its menu's "Edit" and "Save edit"
                var grid = Get<DataGridView>(log, "grid_qso");
                // The grid row is found by qso_id rather than by position, because the grid's
                // order is set by the program.
                int r = grid.Rows.Cast<DataGridViewRow>().First(x => Convert.ToString(x.Cells["qso_id"].Value) == row[0]).Index;
                // Entering a cell makes that grid row the current one for the context menu's Edit
                // and Delete.
                Call(log, "grid_qso_CellEnter", grid, new DataGridViewCellEventArgs(0, r));
                Click(log, "mnuEditQso_Click");
                Assert.Equal("DL1LGB", Text(log, "txtCallsign"));
                // The record number label carries the qso_id being edited, and the saved edit must
                // land on that row.
                Assert.Equal(row[0], Text(log, "lblRecordNumber"));
                Type(log, "txtName", "Hansi");
                Click(log, "cmdSaveEdit_Click");
                Assert.Equal("Hansi", Rows("SELECT op_name FROM tbl_logbook WHERE qso_id=" + row[0]).Single());

                // delete, answering the code's question with Yes
                r = grid.Rows.Cast<DataGridViewRow>().First(x => Convert.ToString(x.Cells["qso_id"].Value) == row[0]).Index;
                Call(log, "grid_qso_CellEnter", grid, new DataGridViewCellEventArgs(0, r));
                var asked = Answer(() => Click(log, "mnuDeleteQso_Click"), DialogResult.Yes);
                // The confirmation text names the call that is about to be deleted.
                Assert.Contains(asked, a => a.Contains("DL1LGB"));
                Assert.Empty(Rows("SELECT qso_id FROM tbl_logbook WHERE qso_id=" + row[0]));

                // a start date that cannot be read is shown and nothing is written; the QSO stays in the form
                string date = Text(log, "txtDateStart");
                Type(log, "txtCallsign", "DL1LGB");
                Type(log, "txtDateStart", "no date");
                Dialogs.Capture(() => Click(log, "cmdNextQso_Click"));
                // No row is written for an unreadable start date, and the call stays in the form
                // so it can be corrected.
                Assert.Empty(Rows("SELECT qso_id FROM tbl_logbook WHERE callsign='DL1LGB'"));
                Assert.Equal("DL1LGB", Text(log, "txtCallsign"));
                Type(log, "txtDateStart", date);

                // an empty call is refused with the code's own message and nothing is written
                int before = Rows("SELECT qso_id FROM tbl_logbook").Count;
                Type(log, "txtCallsign", "");
                // Dialogs.Capture returns the texts of the boxes shown while the click ran, which
                // lets the next check match the refusal message.
                var boxes = Dialogs.Capture(() => Click(log, "cmdNextQso_Click"));
                Assert.Contains(boxes, b => b.Contains("Callsign \"\" is not valid"));
                Assert.Equal(before, Rows("SELECT qso_id FROM tbl_logbook").Count);
                DeleteQsos("DL1LGB");
            });
        }

        /// <summary>Each of the search tab's types fills the search grid from the log; "Sqr to map" writes the log's
        /// squares to mapping/RAU_LOGGER.txt and the map window draws them.</summary>
        [Fact]
        public void Search_TypesFillTheGrid()
        {
            Run(main =>
            {
                // Both calls are removed first so the searches below see exactly the two QSOs
                // logged here.
                DeleteQsos("DL1LGS", "G4LGS");
                var log = OpenLogbook(main);
                LogQso(log, "DL1LGS", "JO62QM", "144.300");
                LogQso(log, "G4LGS", "IO91WM", "50.150");
                var types = Get<ComboBox>(log, "Search_type");
                var grid = Get<DataGridView>(log, "grid_log_search");
                // The search type list holds fourteen entries.
                Assert.Equal(14, types.Items.Count);
                // Types whose text ends in "to map" open the map window instead of filling the
                // grid, so they are tried separately further down.
                foreach (string t in types.Items.Cast<object>().Select(o => o.ToString()).Where(t => !t.EndsWith("to map")))
                {
                    // The columns are cleared first, so a column count above zero can only come
                    // from this search type.
                    grid.Columns.Clear();
                    types.Text = t;
                    Click(log, "cmd_log_search_Click");
                    Assert.True(grid.ColumnCount > 0, t);
                }
                types.Text = "Normal";
                Type(log, "search_call", "DL1LGS");
                Click(log, "cmd_log_search_Click");
                // With "Normal" and a call typed, the grid's first row carries that call in its
                // callsign column.
                Assert.Equal("DL1LGS", Convert.ToString(grid.Rows[0].Cells["callsign"].Value));
                Type(log, "search_call", "");
                types.Text = "Locator";
                Click(log, "cmd_log_search_Click");
                // For the locator search, some cell in some row must start with the square of the
                // first QSO.
                Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), x => x.Cells.Cast<DataGridViewCell>().Any(c => Convert.ToString(c.Value).StartsWith("JO62")));

                // "Sqr to map" opens the map of the type chosen beside it, writes the squares to mapping/RAU_LOGGER.txt and
                // the map draws them once its top-left text is asked for
                types.Text = "Sqr to map";
                // mono_linux is set on the user detail and the changed detail is assigned back;
                // the finally block clears it the same way.
                var u = USER_THINGS.GetUserDetail; u.mono_linux = true; USER_THINGS.GetUserDetail = u;   // the maps' Linux path
                try
                {
                    // The click asks for the map's top-left text through a box, and Capture
                    // records that box's text.
                    var asked = Dialogs.Capture(() => Click(log, "cmd_log_search_Click"));
                    Assert.Contains(asked, a => a.Contains("text you want to appear on the top left"));
                    // The squares file holds each logged locator as its four-character square
                    // followed by MM, so JO62QM is written as JO62MM and IO91WM as IO91MM.
                    string squares = File.ReadAllText(Path.Combine(BaseDir, "mapping", "RAU_LOGGER.txt"));
                    Assert.Contains("JO62MM", squares);
                    Assert.Contains("IO91MM", squares);
                    var map = Child<frmMap>(main);
                    // Allows up to 30 s for the map's title to report that it drew the squares
                    // from the file.
                    Assert.True(Until(() => map.Text.Contains("squares drawn from RAU_LOGGER.txt"), 30000), map.Text);
                }
                finally
                {
                    // Each open map is closed, with any box it raises captured, and is waited on
                    // for up to 15 s so no map outlives the run.
                    foreach (var m in main.MdiChildren.OfType<frmMap>()) { Dialogs.Capture(() => m.Close()); Until(() => m.IsDisposed, 15000); }
                    u.mono_linux = false; USER_THINGS.GetUserDetail = u;
                }
                DeleteQsos("DL1LGS", "G4LGS");
            });
        }

        /// <summary>The maintenance tabs write their tables (equipment, home calls, DX stations, contests, IOTA,
        /// QSL extras, bands, DXCC, awards), the menu recomputes QRB and backs the database (type q, and type a) up into Archive/, and the
        /// call's web look-up opens the browser window with the look-up address.</summary>
        [Fact]
        public void MaintenanceTabsAndMenu_WriteTheirTables()
        {
            Run(main =>
            {
                // Removes rows from earlier runs in every table this test writes, so the Single()
                // and equality checks below see only this run's rows.
                DeleteQsos("OK1LGM", "OK2LGM");
                Exec("DELETE FROM tbl_equipment WHERE rig='LGM-RIG'");
                Exec("DELETE FROM tbl_home WHERE callsign='G4LGM'");
                Exec("DELETE FROM tbl_contest WHERE contest_name='LGM contest'");
                Exec("DELETE FROM tbl_iota WHERE iota_id='EU-999'");
                Exec("DELETE FROM tbl_band_settings WHERE freq=50.151");
                var log = OpenLogbook(main);
                // The QSO is saved with QSL out ticked, and the QSL table update further down is
                // checked against this QSO.
                Get<CheckBox>(log, "chk_qsl_out").Checked = true;
                LogQso(log, "OK1LGM", "JO70AA", "144.300");
                // Single() also proves that LogQso wrote exactly one row.
                string qso = Rows("SELECT qso_id FROM tbl_logbook WHERE callsign='OK1LGM'").Single();

                // the cluster pane shows what the cluster window publishes for the telnet type it follows
                publish_data.Raise_DXC_TO_LOGGER("DX de G4ABC:     144300.0  OK1LGM       tropo JO70<>IO91    1200Z", Text(log, "cboDXC_LIST"), System.Drawing.Color.Black);
                Assert.True(Until(() => Get<RichTextBox>(log, "rtfDXC").Text.Contains("OK1LGM"), 3000), "cluster pane");

                Type(log, "txt_equip_rig", "LGM-RIG"); Type(log, "txt_equip_notes", "Portable"); Type(log, "txt_equip_Watts", "10");
                Click(log, "cmd_equip_new_Click");
                // The equipment row stores notes and watts as typed, and Rows joins them with '|'.
                Assert.Equal("Portable|10", Rows("SELECT notes, watts FROM tbl_equipment WHERE rig='LGM-RIG'").Single());
                // The equipment list shows each rig followed by ": " and its notes.
                Assert.Contains(Get<ComboBox>(log, "cboEquip").Items.Cast<object>(), i => i.ToString().EndsWith(": Portable"));

                Type(log, "txt_home_call", "G4LGM"); Type(log, "txt_home_loc", "IO91WM");
                Click(log, "cmd_home_add_Click");
                Assert.Equal("IO91WM", Rows("SELECT locator FROM tbl_home WHERE callsign='G4LGM'").Single());

                Type(log, "txt_dxs_call", "OK1LGM");
                // Search loads the DX station for the call first, and the name is then changed and
                // saved with Update.
                Click(log, "cmd_dxs_search_Click");
                Type(log, "txt_dxs_name", "Petr");
                Click(log, "cmd_dxs_update_Click");
                // The name stored here in tbl_dxcallsign is the one the broken-names step below
                // reads back, so this step must run before that one.
                Assert.Equal("Petr", Rows("SELECT opname FROM tbl_dxcallsign WHERE callsign='OK1LGM'").Single());

                // The contest name is typed together with start and finish times in yyyy-MM-dd
                // HH:mm text.
                Type(log, "txt_ctest_name", "LGM contest"); Type(log, "txt_ctest_start", "2026-01-01 00:00"); Type(log, "txt_ctest_finish", "2026-01-02 00:00");
                Click(log, "cmd_ctest_new_Click");
                Assert.Single(Rows("SELECT contest_id FROM tbl_contest WHERE contest_name='LGM contest'"));

                // Continent and number are typed separately, and the stored iota_id joins them
                // with a hyphen, so EU and 999 become EU-999.
                Type(log, "cbo_iota_Cont", "EU"); Type(log, "cbo_iota_number", "999"); Type(log, "txt_iota_name", "Test isle"); Type(log, "txt_iota_dxcc", "1");
                Click(log, "cmd_iota_update_Click");
                Assert.Equal("Test isle", Rows("SELECT iota_name FROM tbl_iota WHERE iota_id='EU-999'").Single());

                Type(log, "txtQslXCallsign", "OK1LGM");
                Click(log, "cmdQslExtraSearch_Click");
                // Searching the QSL extras by call fills QslXid with that QSO's qso_id, and the
                // save below writes to that QSO.
                Assert.Equal(qso, Text(log, "QslXid"));
                Type(log, "qsl_comments", "card via bureau");
                Click(log, "cmdQslExtraSave_Click");
                Assert.Equal("card via bureau", Rows("SELECT qsl_comments FROM tbl_qsl_extra WHERE qso_id=" + qso).Single());

                Click(log, "mnuUpdateQsl_Click");
                // The QSL update runs in the background, so the table is polled. A QSO on 144.300
                // MHz gets the band text 2m.
                Assert.True(Until(() => Rows("SELECT callsign, band_desc FROM tbl_qsl WHERE qso_id=" + qso).SequenceEqual(new[] { "OK1LGM|2m" })), "QSL table");

                // With op_name made equal to the call, the broken-names item, answered Yes,
                // replaces it with the name stored for the call in tbl_dxcallsign.
                Exec("UPDATE tbl_logbook SET op_name=callsign WHERE qso_id=" + qso);
                Answer(() => Click(log, "mnuBrokenNames_Click"), DialogResult.Yes);
                Assert.Equal("Petr", Rows("SELECT op_name FROM tbl_logbook WHERE qso_id=" + qso).Single());

                // QRB is recomputed from the QSO's home call's locator (G4LGM, IO91WM, about 1000 km from JO70AA)
                Exec("UPDATE tbl_logbook SET qrb=0, HomeCall_ID=(SELECT callsign_id FROM tbl_home WHERE callsign='G4LGM') WHERE qso_id=" + qso);
                Click(log, "mnuUpdateQrb_Click");
                Assert.True(Until(() => double.Parse(Rows("SELECT qrb FROM tbl_logbook WHERE qso_id=" + qso).Single(), CultureInfo.InvariantCulture) > 900), "QRB");

                // Files already in Archive are listed first, so only the backup made now is
                // counted.
                var archive = Path.Combine(BaseDir, "Archive");
                var had = Directory.Exists(archive) ? Directory.GetFiles(archive).ToList() : new List<string>();
                var boxes = Answer(() => Click(log, "mnuBackupDatabase_Click"), DialogResult.Yes);
                var made = Directory.GetFiles(archive).Except(had).ToList();
                // There must be exactly one new, non-empty file; the captured box texts become the
                // failure message.
                Assert.True(made.Count == 1 && new FileInfo(made[0]).Length > 0, string.Join(";", boxes));
                made.ForEach(File.Delete);
                // ADO_BASE.GetCon is read, changed to type a and assigned back for the second
                // backup. The finally block restores it so later queries use the original type.
                var con = ADO_BASE.GetCon; var access = con; access.strDatabaseType = "a"; ADO_BASE.GetCon = access;   // an Access (type a) database too
                try { boxes = Answer(() => Click(log, "mnuBackupDatabase_Click"), DialogResult.Yes); }
                finally { ADO_BASE.GetCon = con; }
                made = Directory.GetFiles(archive).Except(had).ToList();
                Assert.True(made.Count == 1 && new FileInfo(made[0]).Length > 0, string.Join(";", boxes));
                made.ForEach(File.Delete);

                // bands tab: a preset row is loaded, added again as a new row on 6 m and that row is updated
                var bands = Get<DataGridView>(log, "grid_band");
                // Entering row 0 loads that preset into the bands tab's fields; only frequency and
                // power are changed before Add new.
                Call(log, "grid_band_CellEnter", bands, new DataGridViewCellEventArgs(0, 0));
                Type(log, "txt_bandset_freq", "50.151"); Type(log, "txt_band_pwr", "77");
                Click(log, "cmd_bandsettings_addnew_Click");
                // The new row is found by the frequency and power just typed, and Single() fails
                // if Add new wrote no row or several.
                string band = Rows("SELECT band_settings_id FROM tbl_band_settings WHERE freq=50.151 AND pwr=77").Single();
                // The added row is made current through its band_settings_id before Update is
                // clicked.
                Call(log, "grid_band_CellEnter", bands, new DataGridViewCellEventArgs(0, bands.Rows.Cast<DataGridViewRow>().First(x => Convert.ToString(x.Cells["band_settings_id"].Value) == band).Index));
                Type(log, "txt_band_pwr", "88");
                Click(log, "cmd_bandsettings_update_Click");
                Assert.Equal("88", Rows("SELECT pwr FROM tbl_band_settings WHERE band_settings_id=" + band).Single());
                Click(log, "cmd_bandsettings_make_current_Click");    // the preset goes to the QSO panel
                // Make current copies the preset's frequency and power to the QSO panel, which
                // joined with '|' gives "50.151|88".
                Assert.Equal("50.151|88", Text(log, "txtFreq") + "|" + Text(log, "txtPwr"));
                Exec("DELETE FROM tbl_band_settings WHERE band_settings_id=" + band);

                // DXCC tab: a row's prefix list is written back as a comma-bounded list
                var dxccGrid = Get<DataGridView>(log, "grid_dxcc");
                // The row is picked by dxcc_ref in the grid, and its dxcc_id is read from the
                // grid.
                var dl = dxccGrid.Rows.Cast<DataGridViewRow>().First(x => Convert.ToString(x.Cells["dxcc_ref"].Value) == "DL");
                string dlId = Convert.ToString(dl.Cells["dxcc_id"].Value);
                // prefix_lookup, date_start, date_finish and deleted are kept so the finally block
                // can write them back whatever the assertions do.
                string[] dlWas = Rows("SELECT prefix_lookup, date_start, date_finish, deleted FROM tbl_dxcc WHERE dxcc_id=" + dlId).Single().Split('|');
                try
                {
                    Call(log, "grid_dxcc_CellEnter", dxccGrid, new DataGridViewCellEventArgs(0, dl.Index));
                    // The outer commas are trimmed before the new prefix is appended. The stored
                    // text ending in ",DL9LGM," shows that the save puts a comma after the last
                    // prefix again.
                    Type(log, "txt_dxcc_prefix_lookup", Text(log, "txt_dxcc_prefix_lookup").Trim(',') + ",DL9LGM");
                    Click(log, "cmd_dxcc_update_Click");
                    Assert.EndsWith(",DL9LGM,", Rows("SELECT prefix_lookup FROM tbl_dxcc WHERE dxcc_id=" + dlId).Single());
                    Assert.Contains(dxccGrid.Rows.Cast<DataGridViewRow>(), x => Convert.ToString(x.Cells["prefix_lookup"].Value).EndsWith(",DL9LGM,"));  // its dates read back
                }
                finally
                {
                    // Rows returns a date as whatever text Convert.ToString gave it, such as
                    // month/day/year for a DateTime. d parses that text and rewrites it as
                    // yyyy-MM-dd HH:mm:ss for the UPDATE.
                    string d(string s) => DateTime.Parse(s, CultureInfo.InvariantCulture).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                    Exec("UPDATE tbl_dxcc SET prefix_lookup='" + dlWas[0] + "', date_start='" + d(dlWas[1]) + "', date_finish='" + d(dlWas[2]) + "', deleted='" + dlWas[3] + "' WHERE dxcc_id=" + dlId);
                }

                // awards tab: an award file is read into tbl_award, then a name is changed on the tab
                string awards = Path.Combine(Path.GetTempPath(), "lgm_awards.txt");
                // Writes one comment line marked with # and two records of '|'-separated fields:
                // award type, award id, name and one further field.
                File.WriteAllText(awards, "# test awards\nLGMAWD|LGM-01|First test award|230\nLGMAWD|LGM-02|Second test award|230\n");
                try
                {
                    // The file is handed to the dialog's FileName and its FileOk handler is called
                    // directly, as if the file had been picked.
                    Get<OpenFileDialog>(log, "dlgOpenAwardFile").FileName = awards;
                    Call(log, "dlgOpenAwardFile_FileOk", null, new CancelEventArgs());
                    // The import button is enabled again once the import has finished, so it
                    // serves as the completion signal.
                    Assert.True(Until(() => Get<Button>(log, "cmd_awd_from_file").Enabled), "award import");
                    Assert.Contains("LGMAWD", Get<ComboBox>(log, "cboAwardType1").Items.Cast<object>().Select(Convert.ToString));
                    Assert.Equal(new[] { "LGM-01|First test award", "LGM-02|Second test award" }, Rows("SELECT award_id, award_name FROM tbl_award WHERE award_type='LGMAWD' ORDER BY award_id"));
                    // The awards grid is set to the test award type, then the second award's row
                    // is selected by award_id and renamed with Update.
                    Get<ComboBox>(log, "cbo_awd_type").Text = "LGMAWD";
                    var awdGrid = Get<DataGridView>(log, "grid_awards");
                    Call(log, "grid_awards_CellEnter", awdGrid, new DataGridViewCellEventArgs(0, awdGrid.Rows.Cast<DataGridViewRow>().First(x => Convert.ToString(x.Cells["award_id"].Value) == "LGM-02").Index));
                    Type(log, "txt_awd_name", "Renamed award");
                    Click(log, "cmd_awd_update_Click");
                    Assert.Equal("Renamed award", Rows("SELECT award_name FROM tbl_award WHERE award_type='LGMAWD' AND award_id='LGM-02'").Single());
                    Type(log, "txt_awd_id", "LGM-02");                    // "to current QSO" puts it in the QSO's first award slot
                    Click(log, "cmd_awd_to_current_qso_Click");
                    LogQso(log, "OK2LGM", "JO70AA", "144.300");
                    // The award set with "to current QSO" before the save lands in the first award
                    // slot, award_type1 and award_id1.
                    Assert.Equal("LGMAWD|LGM-02", Rows("SELECT award_type1, award_id1 FROM tbl_logbook WHERE callsign='OK2LGM'").Single());
                }
                finally { Exec("DELETE FROM tbl_award WHERE award_type='LGMAWD'"); File.Delete(awards); }

                // the call's menu "QRZ.com" opens the program's browser window (strBrowserPath "Web01") with the look-up address
                var ud = USER_THINGS.GetUserDetail; string browserWas = ud.strBrowserPath;
                string link = null;
                publish_data.LINK_TO_BROWSEREventHandler caught = (l, b) => link = b + " " + l;
                publish_data.LINK_TO_BROWSER += caught;
                try
                {
                    // With the browser path set to Web01, links go to the program's own browser
                    // window of that name.
                    ud.strBrowserPath = "Web01"; USER_THINGS.GetUserDetail = ud;
                    Type(log, "txtCallsign", "ok1lgm");
                    // A right mouse button press on the call box comes before the menu click, as
                    // it does when the menu is opened on that box.
                    Call(log, "txtCall_MouseDown", Get<TextBox>(log, "txtCallsign"), new MouseEventArgs(MouseButtons.Right, 1, 2, 2, 0));
                    Dialogs.Capture(() => Click(log, "Web_Qrz_Click"));
                    // The call typed in lower case reaches the link in upper case, appended to
                    // strQRZPath and preceded by the browser name.
                    Assert.Equal("Web01 " + ud.strQRZPath + "OK1LGM", link);
                    // The browser window is found by its menu path "Misc Tools|Web01".
                    var web = main.MdiChildren.FirstOrDefault(c => c.AccessibleDefaultActionDescription == "Misc Tools|Web01" && !c.IsDisposed);
                    Assert.IsType<frmWebBrowser>(web);
                    Assert.Equal("Web01", Get<string>(web, "strNameText"));   // the name its link handler takes links for
                    Dialogs.Capture(() => web.Close());
                }
                finally { publish_data.LINK_TO_BROWSER -= caught; ud.strBrowserPath = browserWas; USER_THINGS.GetUserDetail = ud; }

                // Removes everything else this test added; the band preset was already deleted
                // after its own check.
                DeleteQsos("OK1LGM", "OK2LGM");
                Exec("DELETE FROM tbl_equipment WHERE rig='LGM-RIG'");
                Exec("DELETE FROM tbl_home WHERE callsign='G4LGM'");
                Exec("DELETE FROM tbl_contest WHERE contest_name='LGM contest'");
                Exec("DELETE FROM tbl_iota WHERE iota_id='EU-999'");
            });
        }

        /// <summary>The logbook's settings menu opens "Logger-01(Settings)"; a change there is saved to
        /// log01_settings.dat and applied to the open logbook (a field hidden through mapping/raul.dat, Enter saves).</summary>
        [Fact]
        public void Settings_SavedAndAppliedToTheOpenLogbook()
        {
            Run(main =>
            {
                // Removes any earlier row for the test call, because the Enter save below is
                // checked with Single().
                DeleteQsos("SP5LGT");
                var log = OpenLogbook(main);
                Click(log, "mnuLogSettings_Click");
                // The settings window opens as an MDI child of the main form.
                var set = Child<frmLogSettings>(main);
                Assert.Equal("Logger-01|Settings", set.AccessibleDefaultActionDescription);
                // In grid_fields, column 0 holds the display name, column 1 the hide tick and
                // column 3 the raul.dat key, as the lookups below use them.
                var fields = Get<DataGridView>(set, "grid_fields");
                Assert.Contains(fields.Rows.Cast<DataGridViewRow>(), r => Convert.ToString(r.Cells[0].Value) == "Call sign");
                // Hides the name field and the awards tab through their keys.
                fields.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[3].Value) == "Hide_Name").Cells[1].Value = true;
                fields.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[3].Value) == "Hide_Tab_Awards").Cells[1].Value = true;
                // With this box ticked, Enter in the QSO panel saves the QSO.
                Get<CheckBox>(set, "chkQsoOnReturn").Checked = true;
                Click(set, "cmdSave_Click");
                Pump(300);
                try
                {
                    Assert.True(File.Exists(Path.Combine(BaseDir, "dat_files", "log01_settings.dat")));
                    // Save writes the ticked keys to log01hidden.dat.
                    Assert.Contains("Hide_Name", File.ReadAllText(Path.Combine(BaseDir, "dat_files", "log01hidden.dat")));
                    // The open logbook takes the change without being reopened: the name box is
                    // hidden and the awards tab page is removed.
                    Assert.False(Get<Control>(log, "txtName").Visible);
                    Assert.DoesNotContain(Get<TabControl>(log, "tabLog").TabPages.Cast<TabPage>(), t => t.Name == "tab_awards");

                    Type(log, "txtCallsign", "SP5LGT");
                    // The look-up for the call gets a second before Enter is sent.
                    Pump(1000);
                    // A KeyPress carrying a carriage return on the call box is what pressing Enter
                    // delivers.
                    Call(log, "txtSubmitQso_KeyPress", Get<Control>(log, "txtCallsign"), new KeyPressEventArgs('\r'));
                    // Exactly one row shows that Enter saved the QSO once.
                    Assert.Single(Rows("SELECT qso_id FROM tbl_logbook WHERE callsign='SP5LGT'"));
                }
                finally
                {
                    // The settings files written by this test are removed, and Run's snapshot puts
                    // back any that existed before.
                    foreach (var n in new[] { "log01_settings.dat", "log01hidden.dat", "log01fieldtaborder.dat" })
                        File.Delete(Path.Combine(BaseDir, "dat_files", n));
                    DeleteQsos("SP5LGT");
                }
            });
        }

        /// <summary>"Logger-01(BandMap01)" lists the spotted calls in its range from tblallspots, and its menu's
        /// "spot to log" hands the chosen call to logbook 01.</summary>
        [Fact]
        public void BandMap_ListsSpotsAndSendsACallToTheLogbook()
        {
            Run(main =>
            {
                // Both spots are stamped with the current UTC time in yyyy-MM-dd HH:mm:ss text.
                string now = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                // Clears leftovers of the two test calls in the spots database.
                Exec("DELETE FROM tblallspots WHERE Spot_Call2 IN ('SP5LGB','W1LGB')", ADO_BASE.DataBaseType.spots);
                // Two spots from one spotter, one at 144.174 MHz and one at 14.074 MHz; only the
                // first lies in the 144 to 146 range set below.
                Exec("INSERT INTO tblallspots (Spot_Date, Spot_Call1, Spot_Call2, Spot_Freq, Spot_Detail, Spot_Mode) VALUES ('" + now + "','G4ABC','SP5LGB',144.174,'FT8','TR'),('" + now + "','G4ABC','W1LGB',14.074,'FT8','F2')", ADO_BASE.DataBaseType.spots);
                try
                {
                    var log = OpenLogbook(main);
                    var map = Open(main, "Logger-01", "BandMap01");
                    Assert.IsType<frmLogDxBandMap>(map);
                    Type(map, "tMinFreq", "144");
                    Type(map, "tMaxFreq", "146");
                    // Refresh reads the spots for the typed range into the list.
                    Click(map, "cmdRefresh_Click");
                    var lv = Get<ListView>(map, "lvBandMap");
                    ListViewItem item = null;
                    // The list is polled until some row has the call in any sub-item, and the
                    // failure message gives the row count.
                    Assert.True(Until(() => (item = lv.Items.Cast<ListViewItem>().FirstOrDefault(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Any(s => s.Text.Contains("SP5LGB")))) != null), lv.Items.Count + " rows");
                    // The item's own text is the spot frequency.
                    Assert.Equal("144.174", item.Text.Trim());
                    // The 14.074 MHz spot lies outside the range and must not be listed.
                    Assert.DoesNotContain(lv.Items.Cast<ListViewItem>(), i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Any(s => s.Text.Contains("W1LGB")));

                    // iLVSel is set to the item's index, and the Opening handler runs before the
                    // click as it would when the menu is shown.
                    Set(map, "iLVSel", item.Index);
                    Call(map, "ctxDXCC_Opening", null, new CancelEventArgs());
                    Click(map, "mnuSpotToLog_Click");
                    // The call arrives in logbook 01's call box, which is polled for up to 3 s.
                    Assert.True(Until(() => Text(log, "txtCallsign") == "SP5LGB", 3000), Text(log, "txtCallsign"));
                }
                finally
                {
                    Exec("DELETE FROM tblallspots WHERE Spot_Call2 IN ('SP5LGB','W1LGB')", ADO_BASE.DataBaseType.spots);
                }
            });
        }

        /// <summary>The logbook menu's "ADIF" item: an ADIF file is imported into tbl_logbook, an
        /// export writes the QSOs back as ADIF, and the two agree field by field.</summary>
        [Fact]
        public void Adif_ImportThenExportAgree()
        {
            string inFile = Path.Combine(Path.GetTempPath(), "lgb_in.adi"), outFile = Path.Combine(Path.GetTempPath(), "lgb_out.adi");
            // A free header line, ADIF_VER and EOH come first, then two records whose tags give a
            // name and a length followed by that many characters. The second record has no
            // TIME_OFF and no NAME.
            File.WriteAllText(inFile, "logbook test\r\n<ADIF_VER:5>3.1.0 <EOH>\r\n" +
                "<CALL:6>DL1LGA <QSO_DATE:8>20260301 <TIME_ON:6>101500 <TIME_OFF:6>101700 <FREQ:7>144.300 <BAND:2>2m <MODE:3>SSB <RST_SENT:2>59 <RST_RCVD:2>57 <GRIDSQUARE:6>JO62QM <NAME:4>Hans <EOR>\r\n" +
                "<CALL:5>G3LGA <QSO_DATE:8>20260301 <TIME_ON:6>183000 <FREQ:6>50.150 <BAND:2>6m <MODE:2>CW <RST_SENT:3>599 <RST_RCVD:3>579 <GRIDSQUARE:6>IO91WM <EOR>\r\n");
            Run(main =>
            {
                DeleteQsos("DL1LGA", "G3LGA");
                var log = OpenLogbook(main);
                Click(log, "mnuAdif_Click");
                var adif = Child<frmLogADIF>(main);
                Assert.NotNull(adif);

                // The file is passed through the dialog's FileName and its FileOk handler, as if
                // the file had been picked.
                Get<OpenFileDialog>(adif, "dlgOpenFile").FileName = inFile;
                Call(adif, "dlgOpenFile_FileOk", null, new CancelEventArgs());
                // cmdADIFPath enabled again marks the end of the import, with up to 30 s allowed;
                // the failure message shows the window's status texts.
                Assert.True(Until(() => Get<Button>(adif, "cmdADIFPath").Enabled, 30000), Text(adif, "lblIE") + Text(adif, "txtImportTest"));
                // Rows come in start order. Frequencies read back without trailing zeros, SSB is
                // stored with mode_id J3E and CW with A1A, the mode text is kept in mode_2,
                // dxcc_ref is filled from each call, and the second name is empty.
                Assert.Equal(new[] { "DL1LGA|144.3|J3E|SSB|59|57|JO62QM|Hans|DL", "G3LGA|50.15|A1A|CW|599|579|IO91WM||G" },
                    Rows("SELECT callsign, freq, mode_id, mode_2, rst_out, rst_in, locator, op_name, dxcc_ref FROM tbl_logbook WHERE callsign IN ('DL1LGA','G3LGA') ORDER BY start_date"));

                // the import's worker runs on a little after it reports; an export asked for meanwhile is dropped
                Assert.True(Until(() => !Get<Thread>(Get<ADIF>(adif, "clsADIF"), "thrLooper").IsAlive, 10000));
                File.Delete(outFile);
                // The export range covers the whole day of the two imported QSOs.
                Type(adif, "txtDateFrom", "2026-03-01 00:00:00");
                Type(adif, "txtDateTo", "2026-03-01 23:59:59");
                Get<SaveFileDialog>(adif, "dlgSaveFile").FileName = outFile;
                Call(adif, "dlgSaveFile_FileOk", null, new CancelEventArgs());
                // The export is finished when cmdAdiExport is enabled and the output file exists.
                Assert.True(Until(() => Get<Button>(adif, "cmdAdiExport").Enabled && File.Exists(outFile), 30000), "export: " + Text(adif, "txtImportTest"));

                // Everything after EOH is split on EOR, and only chunks with a CALL tag are kept,
                // so the header and the trailing line breaks drop out.
                var records = File.ReadAllText(outFile).Split(new[] { "<EOH>" }, StringSplitOptions.None)[1]
                    .Split(new[] { "<EOR>" }, StringSplitOptions.RemoveEmptyEntries).Where(r => r.Contains("<CALL:")).ToList();
                Assert.Equal(2, records.Count);
                Assert.Contains("<CALL:6>DL1LGA", records[0]);
                // The exporter writes its tags back to back without spaces, so the date and time
                // tags sit side by side.
                Assert.Contains("<QSO_DATE:8>20260301<TIME_ON:6>101500", records[0]);
                Assert.Contains("<TIME_OFF:6>101700", records[0]);
                // The frequency is written as stored, 144.3, and the length field counts its five
                // characters.
                Assert.Contains("<FREQ:5>144.3", records[0]);
                Assert.Contains("<MODE:3>SSB", records[0]);
                Assert.Contains("<RST_SENT:2>59<RST_RCVD:2>57", records[0]);
                Assert.Contains("<GRIDSQUARE:6>JO62QM", records[0]);
                Assert.Contains("<NAME:4>Hans", records[0]);
                Assert.Contains("<CALL:5>G3LGA", records[1]);
                Assert.Contains("<MODE:2>CW", records[1]);
                Assert.Contains("<FREQ:5>50.15", records[1]);
                DeleteQsos("DL1LGA", "G3LGA");
            });
            // The temp files are removed only after Run returns; a later run overwrites them with
            // WriteAllText in any case.
            File.Delete(inFile);
            File.Delete(outFile);
        }

        /// <summary>For a contest made on the contests tab, the VHF export writes an EDI file (LOG_EXPORTS), the HF
        /// export a Cabrillo file from the shipped template (CABRILLO), and "RAU Logger(Contest files)" shows, opens and saves the file.</summary>
        [Fact]
        public void ContestExports_EdiAndCabrillo()
        {
            string edi = Path.Combine(Path.GetTempPath(), "lgc.edi"), cbr = Path.Combine(Path.GetTempPath(), "lgc.log"), edited = Path.Combine(Path.GetTempPath(), "lgc2.edi");
            // Reads LOG_EXPORTS' public static filepath and filename through reflection; their
            // values are saved here and written back after the run.
            var exportFile = new[] { "filepath", "filename" }.Select(n => typeof(frmMain).Assembly.GetType("Live_MUF.LOG_EXPORTS").GetField(n)).ToList();
            var exportWas = exportFile.Select(f => f.GetValue(null)).ToList();     // the contest file the program remembers
            Run(main =>
            {
                DeleteQsos("DL1LGC", "OK1LGC");
                Exec("DELETE FROM tbl_contest WHERE contest_name='LGC contest'");
                var log = OpenLogbook(main);
                Type(log, "txt_ctest_name", "LGC contest");
                // The contest starts an hour before now (UTC) and ends two hours after, so the
                // current time lies inside it.
                Type(log, "txt_ctest_start", DateTime.UtcNow.AddHours(-1).ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture));
                Type(log, "txt_ctest_finish", DateTime.UtcNow.AddHours(2).ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture));
                Click(log, "cmd_ctest_new_Click");
                string id = Rows("SELECT contest_id FROM tbl_contest WHERE contest_name='LGC contest'").Single();
                // The new contest's id must be above 1.
                Assert.True(int.Parse(id) > 1);
                var grid = Get<DataGridView>(log, "grid_contest");
                // Selecting the contest's row and clicking current makes it the logbook's contest,
                // and ddl_Contest then shows its id.
                Call(log, "grid_contest_CellEnter", grid, new DataGridViewCellEventArgs(0, grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells["contest_id"].Value) == id).Index));
                Click(log, "cmd_ctest_current_Click");
                Assert.Equal(id, Text(log, "ddl_Contest"));
                // The received numbers are 001 and 012.
                LogQso(log, "DL1LGC", "JO62QM", "144.300", "001");
                LogQso(log, "OK1LGC", "JO70AA", "144.310", "012");
                // Both QSOs carry the contest id.
                Assert.Equal(2, Rows("SELECT qso_id FROM tbl_logbook WHERE contest_id=" + id).Count);

                // the export buttons' save dialog hands its file name to dlgSaveFileVHFContest_FileOk
                var dlg = Get<SaveFileDialog>(log, "dlgSaveFileVHFContest");
                // boolHFCtest picks the format in the shared FileOk handler: false gives EDI, and
                // true gives Cabrillo from strHFTemplate.
                Set(log, "boolHFCtest", false);
                dlg.FileName = edi;
                // The dialog itself is passed as the sender.
                Call(log, "dlgSaveFileVHFContest_FileOk", dlg, new CancelEventArgs());
                string ediText = File.ReadAllText(edi);
                Assert.Contains("TName=LGC contest", ediText);
                // The [QSORecords;2] header counts the QSOs, and each call appears between
                // semicolons.
                Assert.Contains("[QSORecords;2]", ediText);
                Assert.Contains(";DL1LGC;", ediText);
                Assert.Contains(";OK1LGC;", ediText);

                Set(log, "boolHFCtest", true);
                Set(log, "strHFTemplate", Path.Combine(BaseDir, "templates", "cabrillo_hf.txt"));
                dlg.FileName = cbr;
                Call(log, "dlgSaveFileVHFContest_FileOk", dlg, new CancelEventArgs());
                var qsoLines = File.ReadAllLines(cbr).Where(l => l.StartsWith("QSO:")).ToList();
                Assert.Equal(2, qsoLines.Count);
                // The first QSO line gives band 2M, PH for SSB, date and time, the own call, 59
                // with 0000 sent, the call, 57 received and the received number 001 padded to
                // 0001.
                Assert.Matches(@"^QSO: 2M\s+PH \d{4}-\d\d-\d\d \d{4} \S+\s+59\s+0000 DL1LGC\s+57\s+0001", qsoLines[0]);
                Assert.Contains("CONTEST: LGC contest", File.ReadAllText(cbr));

                // The Contest files window opens on the last exported file, the Cabrillo one,
                // which contains the second call.
                var files = Open(main, "RAU Logger", "Contest files");
                Assert.Contains("OK1LGC", Text(files, "txtContestFile"));

                // "Open" shows the chosen EDI file; its edited text is saved under a new name, which the window shows when it opens again
                Get<OpenFileDialog>(files, "dlgOpenContest").FileName = edi;
                // FileOk loads the chosen EDI file into the text box.
                Call(files, "dlgOpenContest_FileOk", null, new CancelEventArgs());
                Assert.Contains("[QSORecords;2]", Text(files, "txtContestFile"));
                Type(files, "txtContestFile", Text(files, "txtContestFile").Replace("TName=LGC contest", "TName=LGC contest edited"));
                Get<SaveFileDialog>(files, "dlgSaveContest").FileName = edited;
                Call(files, "dlgSaveContest_FileOk", null, new CancelEventArgs());
                // Saving writes the box text unchanged under the new name.
                Assert.Equal(Text(files, "txtContestFile"), File.ReadAllText(edited));
                Dialogs.Capture(() => files.Close());
                // Opened again, the window shows the file saved last, with the edited name.
                Assert.Contains("TName=LGC contest edited", Text(Open(main, "RAU Logger", "Contest files"), "txtContestFile"));
                DeleteQsos("DL1LGC", "OK1LGC");
                Exec("DELETE FROM tbl_contest WHERE contest_name='LGC contest'");
            });
            File.Delete(edi);
            File.Delete(cbr);
            File.Delete(edited);
            // The remembered export file is put back so other tests start with the value they had.
            for (int i = 0; i < 2; i++) exportFile[i].SetValue(null, exportWas[i]);
        }

        /// <summary>mapping/raul.dat as CHECK_HIDDEN and the settings window read it: every name is a control of the
        /// QSO panel or a tab page (which is matched by "tab_" in its name), no line is empty (an empty key matches
        /// every hidden.dat and throws on a missing field order file), and no key lies inside another key (hidden.dat is
        /// matched by substring, so such a key would be hidden with the other).</summary>
        [Fact]
        public void RaulDat_NamesAreTheLogbooksAndKeysStandApart()
        {
            // Splits on '\n' alone, so a trailing newline would leave an empty last element and
            // fail the next check. A '\r' from Windows line ends is removed by the Trim calls.
            var lines = File.ReadAllText(Path.Combine(BaseDir, "mapping", "raul.dat")).Split('\n');
            Assert.All(lines, l => Assert.False(string.IsNullOrWhiteSpace(l)));
            // The key is each line's first comma-separated field, and the remaining fields are
            // control names.
            var keys = lines.Select(l => l.Split(',')[0].Trim()).ToList();
            Assert.All(keys, k => Assert.StartsWith("Hide_", k));
            // Each key may be contained in only one key, itself: keys Hide_Name and Hide_Name2
            // would give two matches for Hide_Name.
            Assert.All(keys, k => Assert.Single(keys, o => o.Contains(k)));
            Run(main =>
            {
                var log = OpenLogbook(main);
                // Only direct children of pnlLog are listed, so a name must belong to a control
                // placed straight on the panel.
                var panel = Get<Panel>(log, "pnlLog").Controls.Cast<Control>().Select(c => c.Name).ToList();
                var tabs = Get<TabControl>(log, "tabLog").TabPages.Cast<TabPage>().Select(t => t.Name).ToList();
                // Names containing "tab_" are checked against the tab pages and the rest against
                // the panel's controls; the failing name becomes the message.
                foreach (var name in lines.SelectMany(l => l.Split(',').Skip(1)).Select(n => n.Trim()))
                    Assert.True(name.Contains("tab_") ? tabs.Contains(name) : panel.Contains(name), name);
            });
        }

        /// <summary>The logbook menu's "QSL Cards" item: "Print now" prints the unprinted tbl_qsl rows
        /// over the card image on the printer (the stand-in writes the job to a file) and marks them printed.</summary>
        [Fact]
        public void QslCards_PrintUnprintedAndMarkThem()
        {
            var printer = StartTests.Printer.Shared;
            // The shared printer is cleared before the run, and the first job line of its jobs.log
            // is read below.
            printer.Clear();
            string card = Path.Combine(Path.GetTempPath(), "lgq_card.png");
            // Saves a plain light-blue bitmap as the card image; the Graphics and Bitmap are
            // disposed after saving.
            using (var bmp = new System.Drawing.Bitmap(520, 370)) { using (var g = System.Drawing.Graphics.FromImage(bmp)) g.Clear(System.Drawing.Color.LightBlue); bmp.Save(card); }
            Run(main =>
            {
                DeleteQsos("OK1LGQ");
                var log = OpenLogbook(main);
                // The QSO is saved with QSL requested ticked, and after the QSL update its tbl_qsl
                // row reads qsl_printed 0.
                Get<CheckBox>(log, "chkQslRequested").Checked = true;
                LogQso(log, "OK1LGQ", "JO70AA", "144.300");
                string qso = Rows("SELECT qso_id FROM tbl_logbook WHERE callsign='OK1LGQ'").Single();
                Click(log, "mnuUpdateQsl_Click");
                Assert.True(Until(() => Rows("SELECT qsl_printed FROM tbl_qsl WHERE qso_id=" + qso).SequenceEqual(new[] { "0" })), "QSL table");
                // GetValue boxes an element that is a value type, so element 1 is changed through
                // reflection and then stored back with SetValue.
                Array settings = cls_mirenex.galterio_log;             // the card image of the logbook settings' QSL tab
                object s1 = settings.GetValue(1);
                s1.GetType().GetField("qsl_image_path", Any).SetValue(s1, card);
                settings.SetValue(s1, 1);

                Click(log, "mnuPrintQsl_Click");
                // The print window opens as an MDI child, which is polled for up to 3 s.
                Assert.True(Until(() => Child<frm_print_qsl>(main) != null, 3000));
                var qsl = Child<frm_print_qsl>(main);
                Assert.Equal("RAU Logger|QSL Cards", qsl.AccessibleDefaultActionDescription);
                Get<ComboBox>(qsl, "cboNoQSL").Text = "800";
                // Print now runs with its boxes captured; success shows as a status ending in
                // "completed" with no boxes shown.
                var boxes = Dialogs.Capture(() => Click(qsl, "btnPrintNow_Click"));
                Assert.EndsWith("completed", Text(qsl, "lblStatus"));
                Assert.Empty(boxes);
                Assert.True(Until(() => File.Exists(Path.Combine(printer.Dir, "jobs.log"))));
                // jobs.log lines are tab-separated, the third field is the job file's path, and
                // that file must begin with the PostScript header %!PS.
                string job = File.ReadAllText(File.ReadAllLines(Path.Combine(printer.Dir, "jobs.log"))[0].Split('\t')[2]);
                Assert.StartsWith("%!PS", job);
                // Printing sets both the QSL row's qsl_printed and the logbook's qsl_tx to -1.
                Assert.Equal("-1|-1", Rows("SELECT q.qsl_printed, l.qsl_tx FROM tbl_qsl q JOIN tbl_logbook l ON l.qso_id=q.qso_id WHERE q.qso_id=" + qso).Single());
                DeleteQsos("OK1LGQ");
            });
            File.Delete(card);
        }

        /// <summary>"RAU Logger(DX Eye)" flags a cluster spot whose square is new for the logbook chosen in it
        /// (logbook 02 here), spots queued together come in one batch, and "pass to log" hands the call to that logbook.</summary>
        [Fact]
        public void DxEye_FlagsNewSpotsAndPassesThemToTheChosenLogbook()
        {
            Run(main =>
            {
                // Removes DX Eye's settings file so the window starts without settings from an
                // earlier run.
                File.Delete(Path.Combine(BaseDir, "dat_files", "dxc_eye.dat"));
                // Opens logbook 02, which the eye is pointed at below.
                var log = OpenLogbook(main, "02");
                var eye = Open(main, "RAU Logger", "DX Eye");
                Assert.IsType<frmLoggerNewElements>(eye);
                var bands = Get<CheckedListBox>(eye, "chkBandList");
                // Ticks the 2m band in the band list.
                bands.SetItemChecked(bands.Items.IndexOf("2m"), true);
                Get<ComboBox>(eye, "cboLoggerNumber").Text = "02";
                Pump(1300);                                           // the band list is read a second after a change
                // Publishes three spots on 2m and one at 14.074 MHz, one straight after another.
                publish_data.Raise_LOGGER_DXC_EYE("G4ABC", "IO91WM", "SP5LGE", "KO02MF", 144.300, "tropo");
                publish_data.Raise_LOGGER_DXC_EYE("G4ABC", "IO91WM", "W1LGE", "FN42AA", 14.074, "FT8");
                publish_data.Raise_LOGGER_DXC_EYE("G4ABC", "IO91WM", "SP6LGE", "JO81LC", 144.310, "tropo");
                publish_data.Raise_LOGGER_DXC_EYE("G4ABC", "IO91WM", "SP7LGE", "KO01LS", 144.320, "tropo");
                var grid = Get<DataGridView>(eye, "grid_eye");
                Func<string, DataGridViewRow> find = c => grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Convert.ToString(r.Cells["Call"].Value) == c);
                var calls = new[] { "SP5LGE", "SP6LGE", "SP7LGE" };
                // Waits until any of the three 2m calls shows, then requires all three to be there
                // at that moment.
                Assert.True(Until(() => calls.Any(c => find(c) != null)), grid.Rows.Count + " rows");
                Assert.All(calls, c => Assert.NotNull(find(c)));   // the spots queued together come in one batch
                DataGridViewRow row = find("SP5LGE");
                // The new1 column reads YES for the first 2m spot.
                Assert.Equal("YES", Convert.ToString(row.Cells["new1"].Value));
                // The 14.074 MHz spot is not on a ticked band and is not listed.
                Assert.DoesNotContain(grid.Rows.Cast<DataGridViewRow>(), r => Convert.ToString(r.Cells["Call"].Value) == "W1LGE");

                // Selecting the row makes it the one the pass-to-log menu item sends.
                Call(eye, "grid_eye_CellEnter", grid, new DataGridViewCellEventArgs(0, row.Index));
                Click(eye, "mnuPassToLog_Click");
                Assert.True(Until(() => Text(log, "txtCallsign") == "SP5LGE", 3000), Text(log, "txtCallsign"));
                // The spot's locator is passed to the logbook along with the call.
                Assert.Equal("KO02MF", Text(log, "txtLoc"));
            });
        }

        /// <summary>ADIF import: a tag that begins like a shorter one (QSO_DATE_OFF, FREQ_RX, BAND_RX) standing before it
        /// leaves the shorter field its own value, and the eQSL sent flag reaches tbl_qsl_extra.</summary>
        [Fact]
        public void Adif_LongerTagFirstAndEqslSentFlag()
        {
            string inFile = Path.Combine(Path.GetTempPath(), "lgt_in.adi");
            // Each tag that begins like a shorter one is placed before it with a different value:
            // QSO_DATE_OFF before QSO_DATE, FREQ_RX before FREQ and BAND_RX before BAND.
            File.WriteAllText(inFile, "logbook test\r\n<ADIF_VER:5>3.1.0 <EOH>\r\n" +
                "<CALL:6>DL1LGT <QSO_DATE_OFF:8>20260302 <QSO_DATE:8>20260301 <TIME_ON:6>101500 <TIME_OFF:6>001000 <FREQ_RX:7>432.200 <FREQ:7>144.300 " +
                "<BAND_RX:4>70cm <BAND:2>2m <MODE:3>SSB <RST_SENT:2>59 <RST_RCVD:2>57 <EQSL_QSL_SENT:1>Y <EOR>\r\n");
            Run(main =>
            {
                DeleteQsos("DL1LGT");
                var log = OpenLogbook(main);
                Click(log, "mnuAdif_Click");
                var adif = Child<frmLogADIF>(main);
                Get<OpenFileDialog>(adif, "dlgOpenFile").FileName = inFile;
                Call(adif, "dlgOpenFile_FileOk", null, new CancelEventArgs());
                Assert.True(Until(() => Get<Button>(adif, "cmdADIFPath").Enabled, 30000), Text(adif, "lblIE") + Text(adif, "txtImportTest"));
                // The importer's thread must end before the rows are read.
                Assert.True(Until(() => !Get<Thread>(Get<ADIF>(adif, "clsADIF"), "thrLooper").IsAlive, 10000));
                var row = Rows("SELECT start_date, freq FROM tbl_logbook WHERE callsign='DL1LGT'").Single().Split('|');
                // The start date comes from QSO_DATE plus TIME_ON, not from QSO_DATE_OFF.
                Assert.Equal(new DateTime(2026, 3, 1, 10, 15, 0), DateTime.Parse(row[0], CultureInfo.InvariantCulture));
                // The frequency comes from FREQ, not from FREQ_RX.
                Assert.Equal("144.3", row[1]);
                // The eQSL sent flag Y reaches tbl_qsl_extra through the QSO's qso_id.
                Assert.Equal(new[] { "Y" }, Rows("SELECT e.eqsl_qsl_sent FROM tbl_qsl_extra e INNER JOIN tbl_logbook l ON l.qso_id=e.qso_id WHERE l.callsign='DL1LGT'"));
                DeleteQsos("DL1LGT");
            });
            File.Delete(inFile);
        }

        /// <summary>The Cabrillo export of a contest whose home call has a four-character locator still writes its QSOs.</summary>
        [Fact]
        public void Cabrillo_FourCharacterHomeLocator()
        {
            Run(main =>
            {
                DeleteQsos("DL1LGH", "OK1LGH");
                Exec("DELETE FROM tbl_contest WHERE contest_name='LGH contest'");
                var log = OpenLogbook(main);
                Type(log, "txt_ctest_name", "LGH contest");
                Type(log, "txt_ctest_start", DateTime.UtcNow.AddHours(-1).ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture));
                Type(log, "txt_ctest_finish", DateTime.UtcNow.AddHours(2).ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture));
                // The contest is created with a start and finish around the current time.
                Click(log, "cmd_ctest_new_Click");
                string id = Rows("SELECT contest_id FROM tbl_contest WHERE contest_name='LGH contest'").Single();
                var grid = Get<DataGridView>(log, "grid_contest");
                Call(log, "grid_contest_CellEnter", grid, new DataGridViewCellEventArgs(0, grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells["contest_id"].Value) == id).Index));
                // Makes the new contest the logbook's current one, so the two QSOs below are saved
                // under its id.
                Click(log, "cmd_ctest_current_Click");
                LogQso(log, "DL1LGH", "JO62QM", "144.300", "001");
                LogQso(log, "OK1LGH", "JO70AA", "144.310", "012");
                // Single() requires both QSOs to share one home call. Its locator is kept and then
                // cut to four characters.
                string home = Rows("SELECT DISTINCT homecall_id FROM tbl_logbook WHERE contest_id=" + id).Single();
                string locWas = Rows("SELECT locator FROM tbl_home WHERE callsign_id=" + home).Single();
                Exec("UPDATE tbl_home SET locator='IO91' WHERE callsign_id=" + home);
                try
                {
                    // EXPORT_CABRILLO is called directly with the contest id and the template and
                    // returns the file text.
                    string cab = new CABRILLO().EXPORT_CABRILLO(int.Parse(id), Path.Combine(BaseDir, "templates", "cabrillo_hf.txt"));
                    // Both QSOs still produce a QSO line.
                    Assert.Equal(2, cab.Split('\n').Count(l => l.StartsWith("QSO:")));
                }
                finally { Exec("UPDATE tbl_home SET locator='" + locWas + "' WHERE callsign_id=" + home); }
                // Removes the test QSOs and the contest after the home locator has been restored.
                DeleteQsos("DL1LGH", "OK1LGH");
                Exec("DELETE FROM tbl_contest WHERE contest_name='LGH contest'");
            });
        }

        /// <summary>Editing a QSO whose state id has no entry in the state list loads the rest of the QSO.</summary>
        [Fact]
        public void Logbook_EditQsoWithUnlistedState()
        {
            Run(main =>
            {
                DeleteQsos("DL1LGE");
                var log = OpenLogbook(main);
                LogQso(log, "DL1LGE", "JO62QM", "144.300");
                string qso = Rows("SELECT qso_id FROM tbl_logbook WHERE callsign='DL1LGE'").Single();
                // Sets state_id to 9999, which is not in the state list, and sets a remark to
                // check after loading.
                Exec("UPDATE tbl_logbook SET state_id=9999, remarks='lge remark' WHERE qso_id=" + qso);
                var grid = Get<DataGridView>(log, "grid_qso");
                int r = grid.Rows.Cast<DataGridViewRow>().First(x => Convert.ToString(x.Cells["qso_id"].Value) == qso).Index;
                Call(log, "grid_qso_CellEnter", grid, new DataGridViewCellEventArgs(0, r));
                Click(log, "mnuEditQso_Click");
                // Edit still loads the QSO: the record number shows its qso_id.
                Assert.Equal(qso, Text(log, "lblRecordNumber"));
                // The remark set above is loaded into the form even though the state id has no
                // entry in the state list.
                Assert.Equal("lge remark", Text(log, "txtRemarks"));
                DeleteQsos("DL1LGE");
            });
        }
    }
}
