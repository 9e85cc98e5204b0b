using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Live_MUF;
using Xunit;

namespace LiveMufTests
{
    /// <summary>The start, the main window and its general jobs, each run from the
    /// program's start (TestProgram.Run) through the forms that the menu tree opens.</summary>
    public class StartTests
    {
        private static readonly string BaseDir = AppDomain.CurrentDomain.BaseDirectory;
        private static string Dat(string name) => Path.Combine(BaseDir, "dat_files", name);
        private const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;

        #region helpers

        /// <summary>TestProgram.Run as at a fresh start: the close of an earlier start (CLOSE_APP) turned published
        /// events off and marked the data layer as shut down, which a new process would not carry over.</summary>
        private static void Start(Action<frmMain> body, params string[] args)
        {
            publish_data.blnRaise = true;
            ADO_BASE.APP_SHUTDOWN = false;
            TestProgram.Run(body, args);
        }

        private static T Get<T>(object o, string name) => (T)o.GetType().GetField(name, Any).GetValue(o);

        /// <summary>Runs a form's own (private) handler, as its button or menu item does.</summary>
        private static object Call(object o, string name, params object[] args) =>
            o.GetType().GetMethod(name, Any).Invoke(o, args);

        private static void Click(object o, string handler) => Call(o, handler, null, EventArgs.Empty);

        /// <summary>Opens a node as the menu tree does and returns its window.</summary>
        private static Form Open(frmMain main, string parent, string child)
        {
            new FORM_LOADERS().MENU_NODE_SELECT(parent, child, true);
            Pump(100);
            return main.MdiChildren.First(f => f.AccessibleDefaultActionDescription == parent + "|" + child);
        }

        private static void Pump(int ms)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(20); }
        }

        private static bool WaitFor(Func<bool> done, int ms = 10000)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (!done() && DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(50); }
            return done();
        }

        /// <summary>Like Dialogs.Capture, but leaves the main window (shown modally by OPEN_APP.Main) open.</summary>
        private static List<string> AnswerBoxes(Action action, DialogResult answer = DialogResult.OK)
        {
            var seen = new List<string>();
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!f.Modal || f is frmMain) continue;
                    seen.Add(f.Text + "|" + string.Join("|", f.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                        .Where(x => x.FieldType == typeof(string)).Select(x => x.GetValue(f))));
                    f.DialogResult = answer;
                    f.Close();
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return seen;
        }

        /// <summary>Keeps the settings folder as it was before a test that needs a first start.</summary>
        private sealed class SettingsAside : IDisposable
        {
            private readonly string dir = Path.Combine(BaseDir, "dat_files"), keep = Path.Combine(BaseDir, "dat_files.keep");
            public SettingsAside()
            {
                if (Directory.Exists(keep)) Directory.Delete(keep, true);
                if (Directory.Exists(dir)) Directory.Move(dir, keep);
                Directory.CreateDirectory(dir);
            }
            public void Dispose()
            {
                Directory.Delete(dir, true);
                if (Directory.Exists(keep)) Directory.Move(keep, dir); else Directory.CreateDirectory(dir);
            }
        }

        private static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode n in nodes)
            {
                yield return n;
                foreach (TreeNode c in Nodes(n.Nodes)) yield return c;
            }
        }

        #endregion

        /// <summary>Loading screen, then the main window with tree, clock and tab; a first start opens
        /// User Details; a start while lock.dat exists asks first, and the lock goes at the end.</summary>
        [Fact]
        public void Start_FirstStartOpensUserDetails_AndLockFileAsks()
        {
            using (new SettingsAside())
            {
                File.WriteAllText(Dat("lock.dat"), "");
                bool loadupShown = false, userDetails = false;
                int nodes = 0; string clock = "", tabs = "";
                bool watching = true;
                var watch = new Thread(() => { while (watching) { try { loadupShown |= Application.OpenForms.OfType<frmLoadup>().Any(f => f.Visible); } catch { } Thread.Sleep(10); } });
                watch.Start();
                var boxes = AnswerBoxes(() => Start(main =>
                {
                    userDetails = WaitFor(() => main.MdiChildren.OfType<frmUserDetails>().Any());
                    nodes = Get<TreeView>(main, "treeLiveMuf").Nodes.Count;
                    clock = Get<TextBox>(main, "lblTime").Text;
                    tabs = string.Join(",", Get<Panel>(main, "pnlTabs").Controls.OfType<Button>().Select(b => b.Text));
                }, "plain"));
                watching = false; watch.Join();

                Assert.Contains(boxes, b => b.Contains("Live MUF already open?"));
                Assert.True(loadupShown);
                Assert.True(userDetails);
                Assert.Equal(2, nodes);                                   // Available Windows, General Options
                Assert.Contains(DateTime.UtcNow.Year.ToString(), clock);
                Assert.Contains("User Detail", tabs);
                Assert.False(File.Exists(Dat("lock.dat")));

                File.WriteAllText(Dat("lock.dat"), "");                      // /auto: no question
                Assert.DoesNotContain(AnswerBoxes(() => Start(main => { }, "/auto")), b => b.Contains("Live MUF already open?"));
            }
        }

        /// <summary>A tree node and a Windows-menu item open their windows, a second select brings one
        /// forward, tabs move and close, tile and cascade lay the windows out, and "load last windows" reopens them.</summary>
        [Fact]
        public void MenuTree_OpensBringsForwardTabsTileAndReloadsLastWindows()
        {
            var uw = USER_THINGS.GetUserWindow; uw.chkLoadLastWindows = true; USER_THINGS.GetUserWindow = uw;
            Start(main =>
            {
                var tree = Get<TreeView>(main, "treeLiveMuf");
                TreeNode Node(string p, string c) => Nodes(tree.Nodes).First(n => n.Parent?.Text == p && n.Text == c);
                foreach (Form f in main.MdiChildren) Dialogs.Capture(() => f.Close());
                // the start has read the settings file, which an earlier run may have left with the option off
                uw = USER_THINGS.GetUserWindow; uw.chkLoadLastWindows = true; USER_THINGS.GetUserWindow = uw;

                tree.SelectedNode = Node("MUF Data", "Hand Calc");          // AfterSelect opens it
                var winList = Get<ToolStripMenuItem>(main, "mnuWinList");                // Windows > Windows menu
                winList.DropDownItems.OfType<ToolStripMenuItem>().Single(m => m.Text == "General Options")
                    .DropDownItems.OfType<ToolStripMenuItem>().Single(m => m.Text == "Buffers")
                    .DropDownItems.OfType<ToolStripMenuItem>().Single(m => m.Text == "General Options — Buffers").PerformClick();
                Pump(300);
                Form calc = main.MdiChildren.Single(f => f is frmHandMufCalcs);
                Assert.Single(main.MdiChildren, f => f is frmBuffers);
                tree.SelectedNode = Node("MUF Data", "Hand Calc");
                Pump(300);
                Assert.Equal(2, main.MdiChildren.Length);
                Assert.Same(calc, main.ActiveMdiChild);

                var pnlTabs = Get<Panel>(main, "pnlTabs");
                Button Tab(Form f) => pnlTabs.Controls.OfType<Button>().Single(b => b.AccessibleName == f.Handle.ToString());
                Form buffers = main.MdiChildren.Single(f => f is frmBuffers);
                int before = pnlTabs.Controls.GetChildIndex(Tab(buffers));    // opened last: rightmost
                var moveL = Get<ToolStripMenuItem>(main, "mnuMoveL");
                moveL.AccessibleName = buffers.Handle.ToString();
                Call(main, "mnuMoveL_Click", moveL, EventArgs.Empty);
                Assert.Equal(before + 1, pnlTabs.Controls.GetChildIndex(Tab(buffers)));

                Click(main, "mnuTile1_Click");                             // vertical: side by side
                Pump(200);
                var a = main.MdiChildren[0].Bounds; var b = main.MdiChildren[1].Bounds;
                Assert.Equal(a.Top, b.Top); Assert.NotEqual(a.Left, b.Left);
                Click(main, "mnuTile2_Click");                             // cascade: stepped
                Pump(200);
                a = main.MdiChildren[0].Bounds; b = main.MdiChildren[1].Bounds;
                Assert.NotEqual(a.Top, b.Top); Assert.NotEqual(a.Left, b.Left);

                Get<ToolStripMenuItem>(main, "mnuCloseTab").AccessibleName = buffers.Handle.ToString();
                Click(main, "mnuCloseTab_Click");
                Assert.DoesNotContain(main.MdiChildren, f => f is frmBuffers && !f.IsDisposed);
                Assert.DoesNotContain(pnlTabs.Controls.OfType<Button>(), t => t.Visible && t.Text == "Buffers");

                // while a window load holds the guard, Map Tool's removal from the list and a second load run leave it held
                OPEN_APP.boolLoadingWindows = true;
                try
                {
                    new MDI_WINDOW().REMOVE_WINDOW_FROM_LOAD("Mapping", "Generic 2 Mapping");
                    Assert.True(OPEN_APP.boolLoadingWindows, "released by REMOVE_WINDOW_FROM_LOAD");
                    Call(main, "LOAD_WINDOW_STATUS");
                    Assert.True(OPEN_APP.boolLoadingWindows, "released by LOAD_WINDOW_STATUS");
                }
                finally { OPEN_APP.boolLoadingWindows = false; }
                Click(main, "mnuExit_Click");                              // File > Exit
            });
            Assert.Contains("MUF Data|Hand Calc", File.ReadAllText(Dat("form_load_list.dat")));

            Start(main =>
            {
                Assert.True(WaitFor(() => main.MdiChildren.Any(f => f is frmHandMufCalcs)));
                uw.chkLoadLastWindows = false; USER_THINGS.GetUserWindow = uw;   // as it was, for later starts
            });
        }

        private static Dictionary<string, string> SettingsFiles()
        {
            var files = Directory.GetFiles(Path.Combine(BaseDir, "dat_files"), "*.dat")
                .Concat(Directory.GetFiles(Path.Combine(BaseDir, "DDE"), "*.dat"))
                .Concat(Directory.GetFiles(Path.Combine(BaseDir, "mapping"), "*_MAP.dat"));
            return files.ToDictionary(f => f.Substring(BaseDir.Length), File.ReadAllText);
        }

        /// <summary>File > Save Settings and File > Exit write every settings file, Exit removes the lock; the
        /// next start reads the same values back, so its own exit writes the same files again.</summary>
        [Fact]
        public void Exit_WritesEverySettingsFile_NextStartReadsThemBack()
        {
            Dictionary<string, string> first = null, second = null;
            var ud0 = USER_THINGS.GetUserDetail; var bf0 = FORM_THINGS.GetBufferFont; var uw0 = USER_THINGS.GetUserWindow;
            Start(main =>
            {
                var ud = USER_THINGS.GetUserDetail; ud.strTown = "Exittown"; USER_THINGS.GetUserDetail = ud;
                var bf = FORM_THINGS.GetBufferFont; bf.intBufferMain = 4321; bf.intWebPageTimeOut = 17000; FORM_THINGS.GetBufferFont = bf;
                var uw = USER_THINGS.GetUserWindow; uw.blnUseMufDefaults = true; uw.chkAntiFlicker = true; USER_THINGS.GetUserWindow = uw;
                File.Delete(Dat("bufferfont.dat"));
                Click(main, "mnuSaveSettings_Click");                        // File > Save Settings
                Assert.True(WaitFor(() => File.Exists(Dat("bufferfont.dat")) && File.ReadAllText(Dat("bufferfont.dat")).StartsWith("4321")));
                Click(main, "mnuExit_Click");
            });
            Assert.False(File.Exists(Dat("lock.dat")));
            first = SettingsFiles();
            Start(main =>
            {
                Assert.Equal("Exittown", USER_THINGS.GetUserDetail.strTown);
                Click(main, "mnuExit_Click");
            });
            second = SettingsFiles();
            USER_THINGS.GetUserDetail = ud0; FORM_THINGS.GetBufferFont = bf0; USER_THINGS.GetUserWindow = uw0;
            new CLOSE_APP().SETTINGS_SAVER(true);                               // the settings as they were

            Assert.Contains("Exittown", first["dat_files/user_details.dat"]);
            Assert.StartsWith("4321", first["dat_files/bufferfont.dat"]);
            Assert.True(first.Count > 60, first.Count + " settings files");
            Assert.Equal(first.Keys.OrderBy(k => k), second.Keys.OrderBy(k => k));
            foreach (var f in first) Assert.True(f.Value == second[f.Key], f.Key + " changed:\n" + f.Value + "\n--\n" + second[f.Key]);
        }

        /// <summary>Priorities, Form / Data Options and Buffers each store their values, start the settings
        /// save (app_priorities.dat, User_WindowsData.dat, bufferfont.dat) and are applied.</summary>
        [Fact]
        public void PrioritiesFormOptionsBuffers_SaveAndApply()
        {
            var bf0 = FORM_THINGS.GetBufferFont; var uw0 = USER_THINGS.GetUserWindow;
            Start(main =>
            {
                var pri = Open(main, "General Options", "Live MUF Priorities");
                Get<ComboBox>(pri, "cboApp").Text = "Lowest";
                Click(pri, "cmdUpdate_Click");
                Assert.Equal(ThreadPriority.Lowest, APP_THINGS.GetPriority("APP", ThreadPriority.Normal, true));

                var opt = Open(main, "General Options", "Form / Data Options");
                Get<CheckBox>(opt, "chkLoadLastWindows").Checked = true;
                Click(opt, "cmdUpdate_Click");
                Assert.True(USER_THINGS.GetUserWindow.chkLoadLastWindows);

                var buf = Open(main, "General Options", "Buffers");
                Get<NumericUpDown>(buf, "nudBufferMain").Value = 7777;
                Get<NumericUpDown>(buf, "nudFontSize").Value = 13;
                Get<CheckBox>(buf, "chkForceMaxWin").Checked = true;
                Click(buf, "cmdUpdate_Click");
                try
                {
                    Assert.True(WaitFor(() => File.ReadAllText(Dat("bufferfont.dat")).StartsWith("7777\r\n13\r\n")));
                    // the Buffers save writes every settings file again on a thread: each is read once it is written
                    Assert.True(WaitFor(() => File.ReadAllText(Dat("app_priorities.dat")).StartsWith("Lowest\r\n")));
                    Assert.True(WaitFor(() => File.ReadAllLines(Dat("User_WindowsData.dat")).ElementAtOrDefault(17) == "True"));   // chkLoadLastWindows
                    // applied: a window opened now is maximised, and the help text takes the font size
                    Assert.Equal(FormWindowState.Maximized, Open(main, "MUF Data", "Hand Calc").WindowState);
                    new FORM_LOADERS().HELP_FORMS("history");
                    Assert.True(WaitFor(() => main.MdiChildren.OfType<frmHelp>().Any(), 3000), string.Join(",", main.MdiChildren.Select(f => f.GetType().Name + ":" + f.Text)));
                    Assert.Equal(13f, Get<RichTextBoxEx>(main.MdiChildren.OfType<frmHelp>().Single(), "rtfHelp").Font.Size);
                }
                finally
                {
                    FORM_THINGS.GetBufferFont = bf0; USER_THINGS.GetUserWindow = uw0;       // as they were, saved on the close
                    APP_THINGS.GetPriority("APP", ThreadPriority.Normal, false);
                }
            });
        }

        /// <summary>The printer stand-in (stubs/printer/ipp_printer.py) as a child process: a CUPS server with one
        /// printer that writes each job to a folder. libcups finds it through CUPS_SERVER (.ci/run may set it). Once
        /// Mono has seen the printer it keeps asking for it, so the stand-in stays up until this process ends.</summary>
        internal sealed class Printer
        {
            public static readonly Printer Shared = new Printer();
            public readonly string Dir = Path.Combine(BaseDir, "printed");
            private Printer()
            {
                string server = Environment.GetEnvironmentVariable("CUPS_SERVER");
                int port;
                if (server == null || !server.StartsWith("127.0.0.1:"))
                {
                    var l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
                    l.Start(); port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port; l.Stop();
                    Environment.SetEnvironmentVariable("CUPS_SERVER", "127.0.0.1:" + port);
                }
                else port = int.Parse(server.Substring(10));
                string script = Path.GetFullPath(Path.Combine(BaseDir, "../../stubs/printer/ipp_printer.py"));
                var proc = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("python3", "-u " + script + " " + Dir + " " + port)
                { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
                proc.StandardOutput.ReadLine();                               // "listening on ..."
                AppDomain.CurrentDomain.ProcessExit += (s, e) => { try { proc.Kill(); Directory.Delete(Dir, true); } catch { } };
            }
            /// <summary>The jobs printed from now on.</summary>
            public void Clear() { foreach (var f in Directory.GetFiles(Dir)) File.Delete(f); }
        }

        /// <summary>The help nodes and File > History show their texts, File > View Error File shows the log
        /// and Clear empties it, and Print sends the text, laid out on pages by RichTextBoxEx, to the printer.</summary>
        [Fact]
        public void Help_HistoryErrorsLog_ClearAndPrint()
        {
            var printer = Printer.Shared;
            printer.Clear();
            Start(main =>
            {
                var ud = USER_THINGS.GetUserDetail; ud.mono_linux = true; USER_THINGS.GetUserDetail = ud;   // "Running in Linux?"
                try
                {
                    string Shown(string title) => Get<RichTextBoxEx>(main.MdiChildren.OfType<frmHelp>().Single(f => f.Text == title), "rtfHelp").Text;
                    new FORM_LOADERS().MENU_NODE_SELECT("Available Windows", "Help", true);
                    new FORM_LOADERS().MENU_NODE_SELECT("DXC", "Help", true);
                    Click(main, "mnuHistory_Click");
                    Pump(300);
                    Assert.StartsWith("LIVE MUF GUIDE", Shown("Live MUF guide"));
                    Assert.StartsWith("DX CLUSTER", Shown("dxc help"));
                    Assert.StartsWith("HISTORY", Shown("history"));

                    new ERROR_THINGS().ERR_HND("StartTests error line");
                    Click(main, "mnuErrors_Click");
                    Pump(300);
                    Assert.Contains("StartTests error line", Shown("muf_errors"));
                    var log = main.MdiChildren.OfType<frmHelp>().Single(f => f.Text == "muf_errors");
                    Click(log, "mnuClear_Click");
                    Assert.Equal("", File.ReadAllText(Path.Combine(BaseDir, "muf_errors", "muf_errors.log")).Trim());

                    for (int i = 1; i <= 150; i++) new ERROR_THINGS().ERR_HND("StartTests line " + i + ".");
                    new ERROR_THINGS().ERR_HND("StartTests long line: " + string.Join(" ", Enumerable.Repeat("wrapped inside the margins", 12)) + " longlineend.");
                    Click(log, "mnuRefresh_Click");
                    int pages = 0;
                    Get<System.Drawing.Printing.PrintDocument>(log, "PrintDocument1").PrintPage += (s, e) => pages++;
                    Click(log, "MenuFilePrint_Click");
                    Assert.True(pages > 1, pages + " pages");                       // 150 lines do not fit one page
                    Assert.True(WaitFor(() => File.Exists(Path.Combine(printer.Dir, "jobs.log"))));
                    string job = File.ReadAllText(File.ReadAllLines(Path.Combine(printer.Dir, "jobs.log"))[0].Split('\t')[2]);
                    Assert.StartsWith("%!PS", job);
                    Assert.Contains("%%Pages: " + pages, job);
                    string shown = string.Concat(System.Text.RegularExpressions.Regex.Matches(job, @"\(((?:\\.|[^\\)])*)\)").Cast<System.Text.RegularExpressions.Match>().Select(m => m.Groups[1].Value));
                    Assert.All(Enumerable.Range(1, 150).Select(i => "StartTests line " + i + ".").Concat(new[] { "longlineend." }), t => Assert.Contains(t, shown));
                    Assert.DoesNotContain(" re W n", job);                      // no text lost below the margins nor clipped at them
                }
                finally
                {
                    ud.mono_linux = false; USER_THINGS.GetUserDetail = ud;
                }
            });
        }

        private static string StationLocator(string call)
        {
            using (var r = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, ADO_BASE.SQL_ENumber.iINSERT_DOWNLOADED_CALLSIGN_RETURN_IDS, ADO_BASE.DataBaseType.callloc, call))
                return r != null && r.Read() ? r["DxLocatorID"].ToString() : null;
        }

        /// <summary>User Details rejects an empty or malformed callsign and a malformed locator with the code's
        /// own messages; a good pair is saved to user_details.dat and written to tbldxstation.</summary>
        [Fact]
        public void UserDetails_ChecksCallAndLocator_SavesFileAndStation()
        {
            var saved = USER_THINGS.GetUserDetail;
            Start(main =>
            {
                var ud = (frmUserDetails)Open(main, "General Options", "User Details");
                var call = Get<TextBox>(ud, "txtUserCall");
                var loc = Get<TextBox>(ud, "txtUserQra");
                Get<TextBox>(ud, "strUpdatesPath").Text = "http://127.0.0.1:9/";   // no outside web post
                Get<TextBox>(ud, "txtTown").Text = "Testtown";

                call.Text = ""; loc.Text = "IO91WM";
                Assert.Contains(Dialogs.Capture(() => Click(ud, "cmdUpdate_Click")), m => m.Contains("IS NOT LONG ENOUGH"));
                call.Text = "G4*B"; 
                Assert.Contains(Dialogs.Capture(() => Click(ud, "cmdUpdate_Click")), m => m.Contains("invalid text for a callsign"));
                call.Text = "g4tst"; loc.Text = "IO9";
                Assert.Contains(Dialogs.Capture(() => Click(ud, "cmdUpdate_Click")), m => m.Contains("Incorrect format for a locator (IO9)"));
                Assert.DoesNotContain("Settings updated", ud.Text);             // nothing saved yet

                loc.Text = "io91wm";
                Assert.Empty(Dialogs.Capture(() => Click(ud, "cmdUpdate_Click")));
                Assert.True(WaitFor(() => File.Exists(Dat("user_details.dat")) && File.ReadAllText(Dat("user_details.dat")).StartsWith("G4TST\r\nIO91WM\r\nTesttown\r\n")));
                Assert.True(WaitFor(() => StationLocator("G4TST") == "IO91WM"));
                USER_THINGS.GetUserDetail = saved;
            });
        }

        /// <summary>Database Type with SQLite and another call/locator file, then with MySQL (MariaDB): sql.dat
        /// holds each choice and the program's next write goes to the chosen database.</summary>
        [Fact]
        public void DatabaseSettings_SQLiteOrMySql_WrittenAndUsed()
        {
            string orig = Path.Combine(BaseDir, "LM_SQLite", "call_loc.db3"), copy = Path.Combine(BaseDir, "LM_SQLite", "call_loc_other.db3");
            File.Copy(orig, copy, true);
            var before = ADO_BASE.GetCon;
            try
            {
                Start(main =>
                {
                    var db = Open(main, "General Options", "Database Type");
                    Get<CheckBox>(db, "chkSQLite").Checked = true;
                    Get<TextBox>(db, "txtDbPathCall").Text = copy;
                    Click(db, "cmdUpdate_Click");
                    Assert.True(WaitFor(() => File.ReadAllLines(Dat("sql.dat"))[10] == copy));
                    Assert.Equal("q", File.ReadAllLines(Dat("sql.dat"))[4]);

                    Assert.True(new CALL_LOCS().Add_update_Callsign_Locator_only_database("DL9DBS", "JO62QM", "", false));
                    Assert.Equal("JO62QM", StationLocator("DL9DBS"));
                    ADO_BASE.GetCon = before; ADO_SQLite.bDBSETTINGS = true;
                    Assert.Null(StationLocator("DL9DBS"));                     // not in the default file

                    // MySQL: the MariaDB that .ci/run starts (127.0.0.1:3306, livemuf/livemuf, livemuf_garage + rau_logger)
                    db = Open(main, "General Options", "Database Type");
                    Get<CheckBox>(db, "chkSQLite").Checked = false;
                    Get<CheckBox>(db, "chkMySqlSettings").Checked = true;
                    Get<TextBox>(db, "txtSqlName").Text = "127.0.0.1";
                    Get<TextBox>(db, "txtPort").Text = "3306";
                    Get<TextBox>(db, "txtSqlCatalog").Text = "livemuf_garage";
                    Get<TextBox>(db, "txtSqlUser").Text = "livemuf";
                    Get<TextBox>(db, "txtSqlPass").Text = "livemuf";
                    Get<TextBox>(db, "txtLogger").Text = "rau_logger";
                    Click(db, "cmdUpdate_Click");
                    Assert.True(WaitFor(() => File.ReadAllLines(Dat("sql.dat"))[4] == "m"));
                    Assert.Equal(new[] { "127.0.0.1", "livemuf_garage", "livemuf", "livemuf" }, File.ReadAllLines(Dat("sql.dat")).Take(4));
                    ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD("m", "delete from tbldxstation where DxCallsign='DL9DBS'", ADO_BASE.DataBaseType.callloc);
                    Assert.True(new CALL_LOCS().Add_update_Callsign_Locator_only_database("DL9DBS", "JO62QN", "", false));
                    Assert.Equal("JO62QN", StationLocator("DL9DBS"));         // read back from MariaDB
                    // a statement that runs returns true, also when its errors are logged (error_stack false)
                    Assert.True(ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD("m", "delete from tbldxstation where DxCallsign='DL9DBS'", ADO_BASE.DataBaseType.callloc));
                });
            }
            finally
            {
                ADO_BASE.GetCon = before; ADO_SQLite.bDBSETTINGS = true; ADO_MYSQL.blnResetConn = true;
                new CLOSE_APP().SETTINGS_SAVER(true);
                File.Delete(copy);
            }
        }

        private static int Count(string sql, ADO_BASE.DataBaseType db)
        {
            using (var r = ADO_BASE.EXECUTE_SQL("q", sql, db)) { r.Read(); return Convert.ToInt32(r[0]); }
        }

        /// <summary>Each Database Tools item does its work on the SQLite databases and reports it; the
        /// Access-to-SQLite upgrade ends in the code's own message.</summary>
        [Fact]
        public void DatabaseTools_EachItemDoesItsWork()
        {
            Start(main =>
            {
                var spots = ADO_BASE.DataBaseType.spots; var calls = ADO_BASE.DataBaseType.callloc;
                string log = Path.Combine(BaseDir, "muf_errors", "muf_errors.log");
                File.WriteAllText(log, "");
                List<string> Yes(string handler) => AnswerBoxes(() => Click(main, handler), DialogResult.Yes);
                IEnumerable<string> DbErrors() => File.ReadAllLines(log).Where(l => l.Contains("SQLT.") || l.Contains("ADO.") || l.Contains("ACS."));

                Assert.Contains(Yes("mnuConvertV6Db_Click"), m => m.Contains("Index update file available"));
                string done = File.ReadAllText(Path.Combine(BaseDir, "muf_errors", "UPDATE_INDEXES.txt"));
                Assert.Contains("CREATE INDEX order1 ON tblspot (DxDateTime);', NO ERRORS", done);
                Assert.DoesNotContain("ERRORS, see", done);

                ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD("q", "delete from tbldxstation where DxCallsign in ('NOCALL','G4OLD','G4NEW');", calls);
                ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD("q", "insert into tbldxstation values ('NOCALL','JO01AA','2020-01-01 00:00:00'), ('G4OLD','IO80AA','1900-01-01 00:00:00'), ('G4NEW','IO80BB','2020-01-01 00:00:00');", calls);
                Assert.Contains(Yes("mnuDelRubbishCall_Click"), m => m.Contains("Now check error file"));
                Assert.Equal(0, Count("select count(*) from tbldxstation where DxCallsign='NOCALL'", calls));
                Yes("mnuDeleteDerived_Click");
                Assert.True(WaitFor(() => Count("select count(*) from tbldxstation where DxCallsign='G4OLD'", calls) == 0));
                Assert.Equal(1, Count("select count(*) from tbldxstation where DxCallsign='G4NEW'", calls));

                Assert.Contains(Yes("mnuBeaconTable_Click"), m => m.Contains("Create beacon table complete"));
                Assert.Equal(0, Count("select count(*) from tbl_cat_mem", spots));
                Assert.Empty(DbErrors());
                // On SQLite (no text length to raise) this runs "select * from tblannounce limit 1" while SET_ANN_LENGTH
                // holds ADO_BASE.dbLocked, which gives it no connection: it logs that and reports completion.
                Assert.Contains(Yes("mnuAnnounceLength_Click"), m => m.Contains("Announce data length update complete"));
                File.WriteAllText(log, "");
                Assert.Contains(Yes("mnuDbUpdateDatatypes_Click"), m => m.Contains("Update complete"));
                Assert.Contains(Yes("mnuCompactDatabases_Click"), m => m.Contains("Compact complete"));

                ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD("q", "insert into tblchat values ('KST','2020-01-01 00:00:00','hello');", spots);
                string archived = Yes("mnuArchiveData_Click").Single(m => m.Contains("Data archived in"));
                string file = archived.Substring(archived.IndexOf("Data archived in ") + 17).Split('|')[0].Trim();
                Assert.True(File.Exists(file), file);
                Assert.Equal(0, Count("select count(*) from tblchat", spots));
                File.Delete(file);

                Assert.Empty(DbErrors());                                      // no tool logged a database error

                // Access needs Jet, which does not exist here: the upgrade ends in the code's own message, and the import of
                // old Access data in its thread's error line, with no OleDb object built (Mono's throw from their finalizer).
                Assert.Contains(Yes("mnuUpgradeToSQLite_Click"), m => m.Contains("Error, you are not using Microsoft Access....!"));
                var ud = USER_THINGS.GetUserDetail; ud.mono_linux = true; USER_THINGS.GetUserDetail = ud;   // "Running in Linux?"
                AnswerBoxes(() => Call(main, "dlgOpenSpots_FileOk", null, new System.ComponentModel.CancelEventArgs()), DialogResult.Yes);
                Assert.True(WaitFor(() => File.ReadAllText(log).Contains("ACS.IMPORT_ACCESS_DATA_THREAD(System.PlatformNotSupportedException")));
                GC.Collect(); GC.WaitForPendingFinalizers(); ud.mono_linux = false; USER_THINGS.GetUserDetail = ud;
                ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD("q", "delete from tbldxstation where DxCallsign='G4NEW';", calls);
            });
        }

        /// <summary>The menu tree's file (mapping/menu_map.dat, via menu_map_dynamic.dat): every node in it is one that
        /// FORM_LOADERS knows, and a generic map that Map Tool added to the dynamic file is in the tree at the next
        /// start, where it opens its map.</summary>
        [Fact]
        public void MenuMap_EveryNodeKnown_GenericMapKeptInDynamicFile()
        {
            string dyn = Path.Combine(BaseDir, "mapping", "menu_map_dynamic.dat");
            File.Delete(dyn);
            Start(main =>
            {
                var tree = Get<TreeView>(main, "treeLiveMuf");
                var unknown = new List<string>();
                var label = Get<TextBox>(main, "lblGeneral");
                foreach (TreeNode n in Nodes(tree.Nodes).Where(n => n.Parent != null))
                {
                    label.Text = "";
                    new FORM_LOADERS().MENU_NODE_SELECT(n.Parent.Text, n.Text, false);   // constructs, does not show
                    if (label.Text.StartsWith("????")) unknown.Add(label.Text);
                }
                Assert.Empty(unknown);
                Assert.True(Nodes(tree.Nodes).Count() > 190);

                // Map Tool turns on "Generic 2 Mapping" by writing the dynamic file
                var menu = new MENU_THINGS { file_name_base = Path.Combine(BaseDir, "mapping", "menu_map.dat"), file_name_dynamic = dyn };
                var rows = menu.READ_MENU_FILE(dyn).Cast<MENU_THINGS.MENU_STUFF>().Select(r =>
                    { if (r.strChild == "Generic 2 Mapping" || r.strParent == "Generic 2 Mapping") r.blnVisible = true; return r; });
                Assert.True(menu.WRITE_MENU_FILE(new System.Collections.ArrayList(rows.ToList())));
                Click(main, "mnuExit_Click");
            });
            Assert.Contains("\t\tGeneric 2 Mapping\r\n\t\t\tSettings", File.ReadAllText(dyn));
            Start(main =>
            {
                var tree = Get<TreeView>(main, "treeLiveMuf");
                TreeNode gen2 = Nodes(tree.Nodes).Single(n => n.Text.StartsWith("Generic 2 Mapping"));
                Assert.Equal("Mapping", gen2.Parent.Text);
                Assert.Equal("Settings", gen2.Nodes[0].Text);
                var ud = USER_THINGS.GetUserDetail; ud.mono_linux = true; USER_THINGS.GetUserDetail = ud;   // maps draw by the Linux path
                tree.SelectedNode = gen2;
                Pump(300);
                Assert.Contains(main.MdiChildren, f => f is frmMap && f.AccessibleName.StartsWith("GEN2_MAP"));
                Click(main, "mnuExit_Click");
                ud.mono_linux = false; USER_THINGS.GetUserDetail = ud;
            });
            File.Delete(dyn);
        }

        /// <summary>A menu line one level up after a deeper line keeps its name in the saved menu.</summary>
        [Fact]
        public void MenuKeepsLineAfterDeeperLevel()
        {
            string src = Path.Combine(Path.GetTempPath(), "w9_menu_in.dat"), dst = Path.Combine(Path.GetTempPath(), "w9_menu_out.dat");
            string text = "Top\r\n\tChild\r\n\t\tA\r\n\t\t\tB\r\n\t\t\t\tC\r\n\t\t\tD";
            File.WriteAllText(src, text);
            try
            {
                var menu = new MENU_THINGS { file_name_dynamic = dst };
                Assert.True(menu.WRITE_MENU_FILE(menu.READ_MENU_FILE(src)));
                Assert.Equal(text, File.ReadAllText(dst));
            }
            finally { File.Delete(src); File.Delete(dst); }
        }
    }
}
