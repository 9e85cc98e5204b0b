/*
 * Starts the whole program for each xunit test through TestProgram.Run and drives its MDI windows
 * by reflection. Get reads private controls and fields by their Designer names, and Call invokes
 * private click, key and tick handlers directly. The program runs against Python helper processes
 * on loopback ports: a cluster server, a web page server and an aircraft feed. Each test checks
 * window text, text colours, helper logs, settings files and SQLite rows. The dat_files folder is
 * snapshotted per instance and restored in Dispose, and spot rows are deleted by spotter call
 * before and after the tests that store them. Every wait goes through Until, which pumps the UI so
 * the program's handlers run while the test waits.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Live_MUF;
using Xunit;

namespace LiveMufTests
{
    /// <summary>The DX cluster windows (frmTelCon) and their tools, driven from the program's start against the
    /// cluster stand-in stubs/cluster/server.py, which each test starts itself on a free 127.0.0.1 port.</summary>
    public class ClusterTests : IDisposable
    {
        /// <summary>
        /// Output folder of the test run; every program path used here (dat_files, DDE, LM_SQLite,
        /// muf_errors, and the stubs two folders up) is resolved from it.
        /// </summary>
        private static readonly string BaseDir = AppDomain.CurrentDomain.BaseDirectory;
        private static readonly string Dat = Path.Combine(BaseDir, "dat_files");
        /// <summary>
        /// Taken when the instance is built, before the test runs; an empty array when the folder
        /// is absent, so Dispose then has nothing to write back.
        /// </summary>
        private readonly string[] datNames = Directory.Exists(Dat) ? Directory.GetFiles(Dat) : new string[0];
        /// <summary>
        /// Filled in the constructor in the same order as datNames, so index i of both arrays
        /// refers to the same file.
        /// </summary>
        private readonly byte[][] datBytes;

        /// <summary>Each test starts from the settings files as they were and puts them back after (xunit makes one
        /// instance a test): windows and settings that a test saves don't reach the next test.</summary>
        public ClusterTests() { datBytes = datNames.Select(File.ReadAllBytes).ToArray(); }

        /// <summary>
        /// Runs after each test, pass or fail, because xunit disposes the per-test instance.
        /// </summary>
        public void Dispose()
        {
            // Any file in dat_files whose full path was not in the snapshot was created during the
            // test and is deleted first.
            if (Directory.Exists(Dat)) foreach (var f in Directory.GetFiles(Dat).Except(datNames)) File.Delete(f);
            // Every snapshot file is then rewritten byte for byte; a file the test deleted comes
            // back, and one it changed is overwritten.
            for (int i = 0; i < datNames.Length; i++) File.WriteAllBytes(datNames[i], datBytes[i]);
        }

        #region helpers

        /// <summary>The cluster stand-in as a child process on a free port.</summary>
        private sealed class Cluster : IDisposable
        {
            /// <summary>
            /// Chosen once and kept across Stop and Start, so settings saved with this port still
            /// point at the server after a restart.
            /// </summary>
            public readonly int Port;
            private Process proc;
            private readonly string extra;
            private readonly StringBuilder log = new StringBuilder();

            /// <summary>
            /// The extra text is appended to the script's command line unchanged, for options such
            /// as a required password or a node name.
            /// </summary>
            public Cluster(string extra = "")
            {
                // Binding to port 0 lets the operating system pick a free loopback port; the
                // listener is stopped at once so the script can bind that port itself.
                var l = new TcpListener(IPAddress.Loopback, 0);
                l.Start();
                Port = ((IPEndPoint)l.LocalEndpoint).Port;
                l.Stop();
                this.extra = extra;
                Start();
            }

            /// <summary>Starts (again) on the same port; the stand-in prints each login and received line.</summary>
            public void Start()
            {
                // The script lies two folders above the output folder, under stubs/cluster.
                string script = Path.GetFullPath(Path.Combine(BaseDir, "../../stubs/cluster/server.py"));
                // "-u" makes Python unbuffered, so each printed line reaches OutputDataReceived
                // when it is printed instead of when a buffer fills.
                proc = Process.Start(new ProcessStartInfo("python3", "-u " + script + " 127.0.0.1 " + Port + " " + extra)
                { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
                // The log keeps growing across restarts, so the number of "listening on" lines
                // already present is taken first; the wait below then needs one more than that. On
                // the first start this count is 0.
                int started = Count("listening on");
                // Output events arrive on a thread-pool thread while tests read Log on the UI
                // thread, so every access to the builder is under the same lock.
                proc.OutputDataReceived += (s, e) => { lock (log) log.AppendLine(e.Data); };
                // Standard error is redirected and read but discarded, so a full stderr pipe
                // cannot stall the script.
                proc.ErrorDataReceived += (s, e) => { };
                proc.BeginOutputReadLine();
                proc.BeginErrorReadLine();
                // Waits up to 5 s for the new "listening on" line; the result is not checked here,
                // and a server that never starts shows up in the later asserts instead.
                Until(() => Count("listening on") > started, 5000);
            }

            /// <summary>
            /// WaitForExit after Kill lets the process end before a restart rebinds the port. The
            /// empty catch absorbs Kill on a process that has already exited, as when Dispose
            /// follows an explicit Stop.
            /// </summary>
            public void Stop() { try { proc.Kill(); proc.WaitForExit(); } catch { } }

            /// <summary>
            /// Returns a copy made under the lock, so callers can search it while output keeps
            /// arriving.
            /// </summary>
            public string Log { get { lock (log) return log.ToString(); } }

            /// <summary>
            /// Splits the log into lines and counts the lines that contain the text; a line holding
            /// the text twice counts once. AppendLine's line end is Environment.NewLine, so any
            /// '\r' stays at the end of a line and does not affect Contains.
            /// </summary>
            public int Count(string text) => Log.Split('\n').Count(l => l.Contains(text));

            public void Dispose() { Stop(); }
        }

        /// <summary>A telnet client on this machine; as a second cluster user it logs in with its call.</summary>
        private sealed class User : IDisposable
        {
            /// <summary>
            /// A plain TCP connection with no telnet option handling; the cluster script and the
            /// program's telnet server are read as plain ASCII text.
            /// </summary>
            private readonly TcpClient tcp;
            private readonly NetworkStream s;
            /// <summary>
            /// Holds everything received since the connection opened; it is never cleared, so
            /// WaitFor and Regex counts below see the whole session.
            /// </summary>
            private readonly StringBuilder seen = new StringBuilder();

            /// <summary>
            /// With a call, it waits for "login:", sends the call and waits for the "&gt;" prompt,
            /// and the wait results are not checked. Without a call, the caller drives the login,
            /// as the telnet server test does.
            /// </summary>
            public User(int port, string call = null)
            {
                tcp = new TcpClient("127.0.0.1", port);
                s = tcp.GetStream();
                if (call == null) return;
                WaitFor("login:");
                Send(call);
                WaitFor(">");
            }

            /// <summary>True once the other end has closed the connection.</summary>
            public bool Closed
            {
                get
                {
                    // Poll with SelectRead returns true when data is waiting or when the peer has
                    // closed; no bytes available separates the closed case. Any exception, such as
                    // on a closed socket, also counts as closed.
                    try { return tcp.Client.Poll(0, SelectMode.SelectRead) && tcp.Available == 0; }
                    catch { return true; }
                }
            }

            public void Send(string line)
            {
                // Each line goes out as ASCII with CRLF, the line end telnet expects.
                byte[] b = Encoding.ASCII.GetBytes(line + "\r\n");
                s.Write(b, 0, b.Length);
            }

            /// <summary>
            /// Reading happens on every access, so each call returns all text received up to that
            /// moment.
            /// </summary>
            public string Text { get { Read(); return seen.ToString(); } }

            private void Read()
            {
                // Loops only while bytes are available, so Read never blocks on the socket. ASCII
                // decoding has no multi-byte characters that could be cut between two reads.
                var buf = new byte[4096];
                while (tcp.Available > 0) seen.Append(Encoding.ASCII.GetString(buf, 0, s.Read(buf, 0, buf.Length)));
            }

            /// <summary>
            /// Polls through Until, so the program's windows keep processing messages while a test
            /// waits for the server's answer; the default wait is 5 s.
            /// </summary>
            public bool WaitFor(string text, int ms = 5000) => Until(() => Text.Contains(text), ms);

            /// <summary>
            /// Closing the client also ends the connection the server sees.
            /// </summary>
            public void Dispose() { tcp.Close(); }
        }

        /// <summary>Pumps the UI until the condition holds or the time is up.</summary>
        private static bool Until(Func<bool> cond, int ms = 8000)
        {
            // Checks first and returns at once when the condition already holds, so a condition
            // that is met costs no pump or sleep.
            var sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < ms)
            {
                if (cond()) return true;
                // DoEvents runs queued WinForms messages on this thread, such as control updates
                // marshalled from socket threads and timer ticks; without it the program could not
                // change its windows while the test thread waits.
                Application.DoEvents();
                // With a 20 ms sleep each round, the default 8000 ms allows roughly 400 checks.
                Thread.Sleep(20);
            }
            // A last check after the time is up, so a condition that became true during the final
            // sleep still counts as met.
            return cond();
        }

        private static T Get<T>(object o, string name)
        {
            // Public and non-public instance members, so private Designer control fields and
            // private flags can both be read.
            const BindingFlags all = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public;
            var f = o.GetType().GetField(name, all);
            // A field of that name wins over a property; when neither exists GetProperty returns
            // null and the call throws. The cast throws when the member's type is not T.
            return (T)(f != null ? f.GetValue(o) : o.GetType().GetProperty(name, all).GetValue(o));
        }

        /// <summary>
        /// Only non-public instance methods are found, which matches Designer event handlers; the
        /// args must fit the handler's parameters, as (sender, EventArgs). An exception raised
        /// inside the handler reaches the test wrapped in TargetInvocationException.
        /// </summary>
        private static void Call(object o, string name, params object[] args) =>
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);

        /// <summary>
        /// Selects a node of the program's menu tree by parent and child text, then waits up to 3 s
        /// for a matching window and asserts it appeared.
        /// </summary>
        private static Form Open(frmMain main, string parent, string child, Type type)
        {
            // The true flag is passed exactly as the cluster window helper passes it; the window
            // opens as an MDI child of the main form.
            new FORM_LOADERS().MENU_NODE_SELECT(parent, child, true);
            Form f = null;
            // Matches the exact type, not a subclass, and skips disposed windows; if an earlier
            // window of that type is still open, that earlier one is returned.
            Until(() => (f = main.MdiChildren.FirstOrDefault(c => c.GetType() == type && !c.IsDisposed)) != null, 3000);
            Assert.NotNull(f);
            return f;
        }

        /// <summary>The settings window of the type (node "TYPE(Settings)"): fills host, port, login, saves.</summary>
        private static void SaveSettings(frmMain main, string type, int port, string user, string password = "", bool keepAlive = false, bool dupeCheck = false)
        {
            // The settings window is reached through the child node "Settings" under the window
            // type's node.
            var set = Open(main, type, "Settings", typeof(frmTelnetConnections));
            Get<TextBox>(set, "txtFriendlyName").Text = "stand-in " + type;
            Get<TextBox>(set, "txtHostname").Text = "127.0.0.1";
            Get<TextBox>(set, "txtPort").Text = port.ToString();
            Get<TextBox>(set, "txtUsername").Text = user;
            Get<TextBox>(set, "txtPassword").Text = password;
            Get<CheckBox>(set, "chkKeepAlive").Checked = keepAlive;
            // Connect-on-start stays off, so a later start of the program does not connect a
            // window on its own with these settings.
            Get<CheckBox>(set, "chkConnectOnStart").Checked = false;
            Get<CheckBox>(set, "chkDupeCheck").Checked = dupeCheck;
            Get<Button>(set, "cmdSave").PerformClick();
            // The status label must begin with "Settings Saved", otherwise the save did not go
            // through and the test stops here.
            Assert.StartsWith("Settings Saved", Get<Label>(set, "lblSettings").Text);
            set.Close();
        }

        /// <summary>Opens the cluster window of the type from the menu tree's node; it is closed when the test's
        /// main window closes (each test closes every window it opened, pass or fail).</summary>
        private static frmTelCon OpenCluster(frmMain main, string type = "DXC")
        {
            // Cluster windows of every type sit under "Available Windows" with the type as the
            // child text, as in "DXC", "WWC" or "BBS".
            new FORM_LOADERS().MENU_NODE_SELECT("Available Windows", type, true);
            frmTelCon w = null;
            // Windows of the same class are told apart by AccessibleDescription, which holds the
            // type text, so a DXC and a BBS window can be open together.
            Until(() => (w = main.MdiChildren.OfType<frmTelCon>().FirstOrDefault(c => c.AccessibleDescription == type && !c.IsDisposed)) != null, 3000);
            Assert.NotNull(w);
            // The handler captures this window, so it is closed with the main form even when an
            // assert has already failed.
            main.FormClosing += (s, e) => { if (!w.IsDisposed) w.Close(); };
            return w;
        }

        /// <summary>
        /// Plain text of the window's rich text box, without colours, so substring checks ignore
        /// formatting.
        /// </summary>
        private static string DxcText(frmTelCon w) => Get<RichTextBox>(w, "rtfDXC").Text;

        #endregion

        [Fact]
        public void Settings_saved_to_file_and_open_window_reconnects_with_them()
        {
            // The second server requires a password and announces a node name, so its greeting and
            // log differ from the first server's.
            using (var first = new Cluster())
            using (var second = new Cluster("--password s3cret --node XX1DXC"))
                TestProgram.Run(main =>
                {
                    SaveSettings(main, "DXC", first.Port, "G4ABC");
                    var w = OpenCluster(main);
                    // Handlers are invoked with a null sender, as they are here throughout.
                    Call(w, "mnuConnect_Click", null, EventArgs.Empty);
                    // The window's text is the assert message, so a failed wait shows what the
                    // cluster sent.
                    Assert.True(Until(() => DxcText(w).Contains("Hello G4ABC")), DxcText(w));

                    // the window's Settings menu opens the settings of its type; saving there reconnects the window
                    Call(w, "mnuSettings_Click", null, EventArgs.Empty);
                    // Saving while the cluster window is open switches it to the second server.
                    SaveSettings(main, "DXC", second.Port, "G4DEF", "s3cret");
                    // the settings file is written by the save's own thread
                    string dat = Path.Combine(BaseDir, "dat_files/DXC_telnet_details.dat");
                    // The file may not be written yet when the save returns, so the test waits up
                    // to 5 s for the new user name to appear.
                    Until(() => File.ReadAllText(dat).Contains("G4DEF"), 5000);
                    string[] file = File.ReadAllLines(dat);
                    // The first five lines of the file hold friendly name, host, port, user name
                    // and password in this order.
                    Assert.Equal(new[] { "stand-in DXC", "127.0.0.1", second.Port.ToString(), "G4DEF", "s3cret" }, file.Take(5));
                    Assert.True(Until(() => DxcText(w).Contains("Hello G4DEF, this is XX1DXC")), DxcText(w));
                    // The second server logs that the saved password was accepted.
                    Assert.Contains("G4DEF logged in with password ok", second.Log);
                    // The first server logs "bye" from the old login, so the switch sent a bye
                    // before reconnecting.
                    Assert.Contains("G4ABC> bye", first.Log);
                });
        }

        [Fact]
        public void Spot_and_command_sent_keep_alive_reconnect_and_bye()
        {
            using (var cluster = new Cluster())
                TestProgram.Run(main =>
                {
                    // Keep-alive on, so tmrKeepAlive_Tick sends text below.
                    SaveSettings(main, "DXC", cluster.Port, "G4ABC", keepAlive: true);
                    var w = OpenCluster(main);
                    Call(w, "mnuConnect_Click", null, EventArgs.Empty);
                    Assert.True(Until(() => DxcText(w).Contains("Hello G4ABC")), DxcText(w));
                    // A second login on the same server sees what the window sends and sends lines
                    // the window must show.
                    using (var other = new User(cluster.Port, "G4XYZ"))
                    {
                        // a spot typed into the spot boxes
                        Get<TextBox>(w, "txtSpotCall").Text = "OH2XX";
                        Get<TextBox>(w, "txtSpotFreq").Text = "50313";
                        Get<TextBox>(w, "txtSpotLoc").Text = "KP20LE";
                        Get<TextBox>(w, "txtSpotRst").Text = "-10";
                        Get<Button>(w, "cmdSubmitSpot").PerformClick();
                        // The server shows the frequency with one decimal, so 50313 typed into the
                        // box comes out as 50313.0 followed by two spaces and the call.
                        Assert.True(other.WaitFor("50313.0  OH2XX"), other.Text);
                        // The server echoes the spot back to its sender as well, so the window
                        // shows its own spot.
                        Assert.True(Until(() => DxcText(w).Contains("DX de G4ABC:     50313.0  OH2XX")), DxcText(w));

                        // a command typed into the command box, sent with Enter
                        var cbo = Get<ComboBox>(w, "cboTelCon");
                        cbo.Text = "announce hello from the window";
                        // A KeyPress with '\r' stands for Enter and sends the combo box text as a
                        // command.
                        Call(w, "cboTelCon_KeyPress", cbo, new KeyPressEventArgs('\r'));
                        Assert.True(other.WaitFor("To ALL de G4ABC: hello from the window"), other.Text);
                    }

                    // keep-alive: when the time is up the tick sends the keep-alive text (an empty line)
                    typeof(frmTelCon).GetField("intTimer", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(w, 1000000);
                    Call(w, "tmrKeepAlive_Tick", null, EventArgs.Empty);
                    // The server logs the empty line as the login's prompt followed by a line end;
                    // both "\n" and Environment.NewLine are checked because the log is joined with
                    // AppendLine.
                    Assert.True(Until(() => cluster.Log.Contains("G4ABC> \n") || cluster.Log.Contains("G4ABC> " + Environment.NewLine)), cluster.Log);

                    // the cluster goes away and comes back: the next tick reconnects
                    cluster.Stop();
                    // Waits for the window's socket to notice the dropped connection before the
                    // server comes back, so the next tick meets a disconnected window.
                    Assert.True(Until(() => !Get<socket_to_me>(w, "telnetSocket").tcpConnectState), "still connected: " + DxcText(w));
                    // The server restarts on the same port, which the saved settings still name.
                    cluster.Start();
                    typeof(frmTelCon).GetField("intTimer", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(w, 1000000);
                    // The tick now finds the connection down and reconnects instead of sending the
                    // keep-alive text.
                    Call(w, "tmrKeepAlive_Tick", null, EventArgs.Empty);
                    Assert.True(Until(() => DxcText(w).Contains("Connection lost")), DxcText(w));
                    // Two logins in the log: the one before the stop and the reconnect.
                    Assert.True(Until(() => cluster.Count("G4ABC logged in") == 2), cluster.Log);

                    // Disconnect sends the type's bye text
                    Call(w, "mnuDisconnect_Click", null, EventArgs.Empty);
                    Assert.True(Until(() => cluster.Log.Contains("G4ABC> bye")), cluster.Log);
                });
        }

        [Fact]
        public void Telnet_server_logs_in_a_client_sends_it_the_cluster_lines_as_filtered_and_drops_bad_logins()
        {
            // A free loopback port for the program's own telnet server, found the same way as the
            // cluster's.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int tnsPort = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            using (var cluster = new Cluster())
                TestProgram.Run(main =>
                {
                    SaveSettings(main, "DXC", cluster.Port, "G4ABC");
                    var w = OpenCluster(main);
                    Call(w, "mnuConnect_Click", null, EventArgs.Empty);
                    Assert.True(Until(() => DxcText(w).Contains("Hello G4ABC")), DxcText(w));

                    // node "DXC(Telnet Server)": enabled, login required, only DX spots passed on
                    var tns = Open(main, "DXC", "Telnet Server", typeof(frmTelnetServer));
                    Get<CheckBox>(tns, "chkenabled").Checked = true;
                    Get<CheckBox>(tns, "chkConnectOnStart").Checked = false;
                    Get<CheckBox>(tns, "chkRequiresLogin").Checked = true;
                    Get<CheckBox>(tns, "chkread_only").Checked = true;
                    // User filters off and onlyDX on, so lines pass to clients only by the DX-only
                    // rule.
                    Get<CheckBox>(tns, "chkUserFilters").Checked = false;
                    Get<CheckBox>(tns, "onlyDX").Checked = true;
                    Get<TextBox>(tns, "txtCallsign").Text = "G4TNS";
                    Get<TextBox>(tns, "txtPassword").Text = "pw77";
                    Get<TextBox>(tns, "txtPort").Text = tnsPort.ToString();
                    // Saving makes the window's TNS menu item appear.
                    Call(tns, "cmdSave_Click", null, EventArgs.Empty);
                    var mnuTns = Get<ToolStripMenuItem>(w, "mnuEnableTNS");
                    // Either Available or Visible is accepted as shown, so a menu that is not
                    // currently drawn still counts.
                    Assert.True(Until(() => mnuTns.Available || mnuTns.Visible), "TNS menu not shown");
                    tns.Close();
                    // The first click starts the server, and the menu text flips to offer the
                    // opposite action.
                    Call(w, "mnuEnableTNS_Click", null, EventArgs.Empty);
                    Assert.Equal("Disable TNS", mnuTns.Text);
                    // Gives the listener time to open before the clients connect.
                    Thread.Sleep(500);

                    // Two clients of the program's telnet server, one that logs in and one that
                    // fails, plus a user on the cluster who sends the lines.
                    using (var client = new User(tnsPort))
                    using (var bad = new User(tnsPort))
                    using (var other = new User(cluster.Port, "G4XYZ"))
                    {
                        Assert.True(client.WaitFor("login:"), client.Text);
                        client.Send("G4TNS");
                        Assert.True(client.WaitFor("password:"), client.Text);
                        client.Send("pw77");
                        // Login needs the call, then the password, and ends with "Successful
                        // connection!".
                        Assert.True(client.WaitFor("Successful connection!"), client.Text);

                        other.Send("announce not for the telnet client");
                        other.Send("DX 144300 SM7ABC tropo");
                        Assert.True(client.WaitFor("DX de G4XYZ:    144300.0  SM7ABC"), client.Text);
                        // Checked only after the DX line arrived: the announce was sent first, so
                        // by then it would have been passed on too.
                        Assert.DoesNotContain("not for the telnet client", client.Text);

                        // The failing client sees its first prompt before any attempt.
                        Assert.True(bad.WaitFor("login:"), bad.Text);
                        for (int i = 1; i <= 3; i++)
                        {
                            bad.Send("G4BAD");
                            // Each wrong call brings another "login:"; i + 1 counts the first
                            // prompt, so after the third wrong call there are four prompts.
                            Assert.True(Until(() => Regex.Matches(bad.Text, "login:").Count == i + 1), bad.Text);
                        }
                        // after three wrong logins even the right call is refused: the connection is dropped
                        bad.Send("G4TNS");
                        Assert.True(Until(() => bad.Closed), "open after 3 wrong logins: " + bad.Text);
                        // No password prompt and no DX line reached this client.
                        Assert.DoesNotContain("password:", bad.Text);
                        Assert.DoesNotContain("SM7ABC", bad.Text);
                    }
                    // The second click stops the server.
                    Call(w, "mnuEnableTNS_Click", null, EventArgs.Empty);
                    Assert.Equal("Enable TNS", mnuTns.Text);

                    // a password that starts with Q logs in (only q, quit, b, bye and the like are quits), and bye ends it
                    var l2 = new TcpListener(IPAddress.Loopback, 0);
                    l2.Start();
                    int qPort = ((IPEndPoint)l2.LocalEndpoint).Port;
                    l2.Stop();
                    // Only the password and the port change here; the saved check boxes keep the
                    // values set above.
                    tns = Open(main, "DXC", "Telnet Server", typeof(frmTelnetServer));
                    Get<TextBox>(tns, "txtPassword").Text = "qrp77";
                    Get<TextBox>(tns, "txtPort").Text = qPort.ToString();
                    Call(tns, "cmdSave_Click", null, EventArgs.Empty);
                    tns.Close();
                    // Starts the server again with the new settings.
                    Call(w, "mnuEnableTNS_Click", null, EventArgs.Empty);
                    Thread.Sleep(500);
                    using (var client = new User(qPort))
                    {
                        Assert.True(client.WaitFor("login:"), client.Text);
                        client.Send("G4TNS");
                        Assert.True(client.WaitFor("password:"), client.Text);
                        // A password beginning with q is taken as a password, not as a quit.
                        client.Send("qrp77");
                        Assert.True(client.WaitFor("Successful connection!"), client.Text);
                        client.Send("bye");
                        // "bye" after login ends the session, and the server closes the
                        // connection.
                        Assert.True(Until(() => client.Closed), "open after bye: " + client.Text);
                    }
                    Call(w, "mnuEnableTNS_Click", null, EventArgs.Empty);
                    Assert.Equal("Enable TNS", mnuTns.Text);
                    // server settings back to off
                    tns = Open(main, "DXC", "Telnet Server", typeof(frmTelnetServer));
                    // Saved disabled, so the server is not enabled in the settings left behind.
                    Get<CheckBox>(tns, "chkenabled").Checked = false;
                    Call(tns, "cmdSave_Click", null, EventArgs.Empty);
                    tns.Close();
                });
        }

        [Fact]
        public void Chat_window_answers_the_login_prompt_that_follows_the_welcome_banner()
        {
            using (var cluster = new Cluster())
                TestProgram.Run(main =>
                {
                    // the stand-in sends a blank line and its welcome banner before "login: "
                    SaveSettings(main, "WWC", cluster.Port, "G4WWC");
                    var w = OpenCluster(main, "WWC");
                    Call(w, "mnuConnect_Click", null, EventArgs.Empty);
                    // The server logs the login, so the window answered the login prompt that
                    // comes after the banner.
                    Assert.True(Until(() => cluster.Log.Contains("G4WWC logged in")), cluster.Log + DxcText(w));
                    Assert.True(Until(() => DxcText(w).Contains("Hello G4WWC")), DxcText(w));
                });
        }

        [Fact]
        public void Psk_decode_file_lines_become_cluster_spots()
        {
            // The decode file lives in the temp folder and is deleted in the finally block below.
            string decodes = Path.Combine(Path.GetTempPath(), "w6_psk_all.txt");
            // A decode line already in the file when the reader starts.
            File.WriteAllText(decodes, "261213_120000    14.074 Rx FT8    -10  0.1 1500 CQ G0OLD IO91\r\n");
            try
            {
                TestProgram.Run(main =>
                {
                    var psk = Open(main, "Misc Tools", "PSK", typeof(frmPSK));
                    Get<TextBox>(psk, "txtPSK").Text = decodes;
                    // Starts reading the decode file named in the text box.
                    Call(psk, "cmdStart_Click", null, EventArgs.Empty);
                    // Gives the reader time to start before the append, so the lines below are
                    // written after the start.
                    Thread.Sleep(1500);
                    // decodes written after the start are spotted; the one already there is not
                    File.AppendAllText(decodes, DateTime.UtcNow.ToString("yyMMdd_HHmmss") + "    50.313 Rx FT8    -12  0.2 1234 CQ OH2XX KP20\r\n"
                        + "not a decode line\r\n");
                    var lbl = Get<Label>(psk, "lblData");
                    Assert.True(Until(() => lbl.Text.Contains("1 spots"), 8000), lbl.Text);
                    // The spotter is the program user's own call, trimmed and upper-cased as in
                    // the shown spot.
                    string me = USER_THINGS.GetUserDetail.strCallsign.Trim().ToUpper();
                    // The spot frequency is the dial frequency plus the audio offset: 50.313 MHz
                    // is 50313.0 kHz, and 1234 Hz adds 1.234 kHz, giving 50314.234, shown as
                    // 50314.2.
                    Assert.Contains("DX de " + me + ":  50314.2  OH2XX  FT8 -12 dB KP20", lbl.Text);
                    // processed as a cluster spot: stored with its locators and propagation mode
                    Assert.True(Until(() => SpotRows(me).Any(r => r.Contains("|OH2XX|KP20")), 5000), string.Join("\n", SpotRows(me)));
                    // The stored rows are removed here, before the program closes.
                    SpotRows(me, delete: true);
                    Call(psk, "cmdStop_Click", null, EventArgs.Empty);
                    // After stopping, the status label reads exactly "Stopped".
                    Assert.True(Until(() => lbl.Text == "Stopped", 4000), lbl.Text);
                    psk.Close();
                });
            }
            finally { File.Delete(decodes); }
        }

        [Fact]
        public void Received_spots_are_shown_in_band_colours_stored_and_passed_to_the_data_windows()
        {
            // Rows left from an earlier run would break the exact count below, so they are removed
            // first.
            SpotRows("G4SPT", delete: true);
            using (var cluster = new Cluster())
                TestProgram.Run(main =>
                {
                    SaveSettings(main, "DXC", cluster.Port, "G4ABC");
                    // The HF data window is opened and waited for by type.
                    var hf = Open(main, "Available Windows", "HF", typeof(frmData));
                    new FORM_LOADERS().MENU_NODE_SELECT("Available Windows", "VHF and up", true);
                    // The VHF window is the frmData that is not the HF window; it is taken at once
                    // without a wait.
                    var vhfWin = main.MdiChildren.OfType<frmData>().First(f => f != hf);
                    var w = OpenCluster(main);
                    // the open maps take new spots from the mapping data's event
                    var mapped = new System.Collections.Concurrent.ConcurrentQueue<string>();
                    clsMapping.New_Spot_ArrivedEventHandler toMap = (f, m, muf) => mapped.Enqueue(f + "|" + m);
                    SHARED_MAPPING.clsMappingData.New_Spot_Arrived += toMap;
                    // The event is static, so the handler is removed when the main form closes
                    // instead of staying attached for later tests.
                    main.FormClosing += (s, e) => SHARED_MAPPING.clsMappingData.New_Spot_Arrived -= toMap;
                    Call(w, "mnuConnect_Click", null, EventArgs.Empty);
                    Assert.True(Until(() => DxcText(w).Contains("Hello G4ABC")), DxcText(w));
                    using (var other = new User(cluster.Port, "G4SPT"))
                    {
                        other.Send("DX 14074.0 DL1ABC FT8 -12 dB");
                        // The spot text holds two locators around a tag, which become the stored
                        // locators and mode below.
                        other.Send("DX 144300 SM7ABC JO01AB<TR>JO65KX tropo");
                        Assert.True(Until(() => DxcText(w).Contains("SM7ABC")), DxcText(w));
                    }
                    // a spot line cut short (as by a dropped link) is shown but not stored
                    Get<socket_to_me>(w, "telnetSocket").EXTERNAL_ADD_TO_QUEUE("DX de G4SPT:  50\r\n");
                    Assert.True(Until(() => DxcText(w).Contains("DX de G4SPT:  50")), DxcText(w));

                    // each spot in the colour of its band
                    var rtf = Get<RichTextBox>(w, "rtfDXC");
                    var flt = new Filters_And_Prop();
                    // The colour table for the DXC type, taken through the program's own filter
                    // options.
                    var colours = DXC_FILTER_OPTIONS.GetDxc_Spot_Colours("DXC", DXC_FILTER_OPTIONS.mDXc1, true);
                    foreach (var spot in new[] { Tuple.Create("DL1ABC", 14.074), Tuple.Create("SM7ABC", 144.3) })
                    {
                        // Selecting the first three letters of a call gives the colour that line
                        // was drawn in.
                        rtf.Select(rtf.Text.IndexOf(spot.Item1), 3);
                        // The expected colour comes from the program's own mapping: 14.074 MHz
                        // goes to its band and that band to its colour, and 144.3 likewise.
                        Assert.Equal(flt.GET_DXC_SPOT_COLOUR(flt.GET_FREQUENCY_BAND(spot.Item2), colours).ToArgb(), rtf.SelectionColor.ToArgb());
                    }

                    // stored with their locators and propagation mode
                    Assert.True(Until(() => SpotRows("G4SPT").Count == 2, 5000), string.Join("\n", SpotRows("G4SPT")));
                    // A short pause after two rows appear gives a wrongly stored cut line time to
                    // show up before the exact count.
                    Thread.Sleep(500);
                    var rows = SpotRows("G4SPT");
                    // Exactly two rows: the cut line was not stored.
                    Assert.Equal(2, rows.Count);
                    // The locator before the tag is the spotter's, the one after it the DX
                    // station's, and the mode is TROPO.
                    Assert.Contains("G4SPT|JO01AB|SM7ABC|JO65KX|144.3|TROPO", rows);
                    // That spot gave no locators, so the program fills them in; only their first
                    // two letters, the frequency and the F2 mode are checked.
                    Assert.Contains(rows, r => r.StartsWith("G4SPT|IO") && r.Contains("|DL1ABC|JO") && r.EndsWith("|14.074|F2"));

                    // and reach the HF and VHF data windows
                    Assert.True(Until(() => AllText(hf).Contains("DL1ABC")), AllText(hf));
                    Assert.True(Until(() => AllText(vhfWin).Contains("SM7ABC")), AllText(vhfWin));
                    // The open maps got the 2 m spot with its mode.
                    Assert.Contains("144.3|TROPO", mapped);
                });
            SpotRows("G4SPT", delete: true);
        }

        [Fact]
        public void Dde_writes_spots_to_tbl_dde_and_the_missing_dde_program_ends_in_its_message()
        {
            // The DDE spot table lives in its own SQLite file under the output folder.
            string dde = Path.Combine(BaseDir, "DDE/dde_spot.db3");
            Sql(dde, "DELETE FROM tbl_dde");
            string log = Path.Combine(BaseDir, "muf_errors/muf_errors.log");
            // The length of the error log before the test, so only text added during this test is
            // searched at the end.
            long logStart = File.Exists(log) ? new FileInfo(log).Length : 0;
            using (var cluster = new Cluster())
                TestProgram.Run(main =>
                {
                    SaveSettings(main, "DXC", cluster.Port, "G4ABC");
                    var w = OpenCluster(main);
                    // the window's DDE menu opens node "DXC(DDE)"
                    Call(w, "mnuDDE_Click", null, EventArgs.Empty);
                    var f = main.MdiChildren.OfType<frmDDE>().Single();
                    Get<CheckBox>(f, "chkDdeEnabled").Checked = true;
                    Get<CheckBox>(f, "chkDxcFilter").Checked = false;
                    // The spots written are the ones the DXC window receives.
                    Get<ComboBox>(f, "cboDdeDxc").Text = "DXC";
                    Call(f, "cmdUpdate_Click", null, EventArgs.Empty);
                    // After the update the form's title starts with "Settings saved".
                    Assert.StartsWith("Settings saved", f.Text);
                    f.Close();

                    Call(w, "mnuConnect_Click", null, EventArgs.Empty);
                    Assert.True(Until(() => DxcText(w).Contains("Hello G4ABC")), DxcText(w));
                    using (var other = new User(cluster.Port, "G4DDE"))
                    {
                        other.Send("DX 50110 ZS6DDE 59 es");
                        other.Send("DX 28074 VK2DDE FT8");
                        Assert.True(Until(() => DxcText(w).Contains("VK2DDE")), DxcText(w));
                    }
                    Assert.True(Until(() => Sql(dde, "SELECT DDE_SPOT FROM tbl_dde").Count == 2, 5000), string.Join("\n", Sql(dde, "SELECT DDE_SPOT FROM tbl_dde")));
                    // Joins each spot with its read flag in SQL, so each row checks both at once.
                    var spots = Sql(dde, "SELECT DDE_SPOT || '|' || DDE_READ FROM tbl_dde");
                    // Stored as the window shows it, with read flag 0, so not yet read.
                    Assert.Contains(spots, r => r.StartsWith("DX de G4DDE:     50110.0  ZS6DDE") && r.EndsWith("|0"));
                    Assert.Contains(spots, r => r.StartsWith("DX de G4DDE:     28074.0  VK2DDE") && r.EndsWith("|0"));
                    // DDE off again
                    Call(w, "mnuDDE_Click", null, EventArgs.Empty);
                    // The window from the first DDE menu click is closed and disposed, so only the
                    // new one matches.
                    f = main.MdiChildren.OfType<frmDDE>().Single(x => !x.IsDisposed);
                    Get<CheckBox>(f, "chkDdeEnabled").Checked = false;
                    Call(f, "cmdUpdate_Click", null, EventArgs.Empty);
                    f.Close();
                });
            // Spots written here are removed after the program has closed.
            Sql(dde, "DELETE FROM tbl_dde");
            // the DDE server program (a Windows program, not here) could not be started: the program says so in its log
            // (as "Cannot find the specified file", or earlier when a process ends while it looks for a running one)
            Assert.Contains("APP.START_SERVICE(", File.ReadAllText(log).Substring((int)logStart));
        }

        [Fact]
        public void Filters_call_watch_and_spoken_alarms_change_what_the_window_does_with_the_next_spot()
        {
            // the speech stand-in hands spoken text to espeak-ng: a stand-in espeak-ng on PATH keeps it in a file
            string bin = Path.Combine(Path.GetTempPath(), "w6_speech");
            string spoken = Path.Combine(bin, "spoken.txt");
            Directory.CreateDirectory(bin);
            // The script appends its standard input and a newline to spoken.txt, so each spoken
            // text becomes one entry.
            File.WriteAllText(Path.Combine(bin, "espeak-ng"), "#!/bin/sh\ncat >> " + spoken + "\necho >> " + spoken + "\n");
            // chmod +x makes the script runnable; the call waits for chmod to finish.
            Process.Start("chmod", "+x " + Path.Combine(bin, "espeak-ng")).WaitForExit();
            // Text left from an earlier run would satisfy the checks below, so the file is removed
            // first.
            File.Delete(spoken);
            string path = Environment.GetEnvironmentVariable("PATH");
            // The folder goes first on PATH, with ':' as the separator, so this script is found
            // before any installed espeak-ng.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                using (var cluster = new Cluster())
                    TestProgram.Run(main =>
                    {
                        SaveSettings(main, "DXC", cluster.Port, "G4ABC");
                        var w = OpenCluster(main);

                        // Filters: 20m off, 2m spots in magenta
                        Call(w, "mnuFilters_Click", null, EventArgs.Empty);
                        var flt = main.MdiChildren.OfType<frmDxcFilters>().Single();
                        var pnl = Get<Panel>(flt, "pnlFreq");
                        // The 20 m check box is found by its text among the frequency panel's
                        // check boxes.
                        var chk20 = pnl.Controls.OfType<CheckBox>().Single(c => c.Text == "20m");
                        chk20.Checked = false;
                        // A colour is chosen by setting the label's BackColor, which the update
                        // reads.
                        Get<Label>(flt, "lblColour2m").BackColor = Color.Magenta;
                        Call(flt, "cmdUpdate_Click", null, EventArgs.Empty);

                        // Call watch: VK0WAT on any band, in red
                        Call(w, "mnuCallWatch_Click", null, EventArgs.Empty);
                        var cw = main.MdiChildren.OfType<frmCallWatch>().Single();
                        // Row 0 of the call watch list, found by control name among the form's
                        // direct controls.
                        cw.Controls.OfType<TextBox>().Single(c => c.Name == "txtCall0").Text = "VK0WAT";
                        cw.Controls.OfType<Label>().Single(c => c.Name == "lblColour0").BackColor = Color.Red;
                        Call(cw, "cmdUpdate_Click", null, EventArgs.Empty);

                        // Alarms: speak the spots
                        Call(w, "mnuAlarms_Click", null, EventArgs.Empty);
                        var al = main.MdiChildren.OfType<frmDxAlarms>().Single();
                        // Sound must not be muted, or nothing would be spoken.
                        Get<CheckBox>(al, "chkKillSound").Checked = false;
                        Get<CheckBox>(al, "chkDxcSpeakSpots").Checked = true;
                        Get<CheckBox>(al, "chkDxcSpeakSpotter").Checked = false;
                        Call(al, "cmdUpdate_Click", null, EventArgs.Empty);

                        Call(w, "mnuConnect_Click", null, EventArgs.Empty);
                        Assert.True(Until(() => DxcText(w).Contains("Hello G4ABC")), DxcText(w));
                        using (var other = new User(cluster.Port, "G4FLT"))
                        {
                            // A 20 m spot, which the filter must hide.
                            other.Send("DX 14025 DL0FLT cw");
                            // A 2 m spot, which must be drawn in magenta.
                            other.Send("DX 144300 SM7FLT tropo");
                            // The watched call on 40 m, which must raise the call alarm.
                            other.Send("DX 7025 VK0WAT cw");
                            // Waits for the last line; the earlier ones were sent first.
                            Assert.True(Until(() => DxcText(w).Contains("VK0WAT")), DxcText(w));
                            // Extra time so lines still arriving are drawn before the text is
                            // read.
                            Thread.Sleep(300);
                        }
                        string text = DxcText(w);
                        Assert.DoesNotContain("DL0FLT", text);
                        var rtf = Get<RichTextBox>(w, "rtfDXC");
                        rtf.Select(text.IndexOf("SM7FLT"), 3);
                        Assert.Equal(Color.Magenta.ToArgb(), rtf.SelectionColor.ToArgb());
                        // The alarm line gives band and frequency, from 7025 kHz to 7.025 MHz on
                        // 40 m.
                        int alarm = text.IndexOf("!!CALL ALARM: VK0WAT on 40m - 7.025MHz");
                        Assert.True(alarm >= 0, text);
                        rtf.Select(alarm, 5);
                        Assert.Equal(Color.Red.ToArgb(), rtf.SelectionColor.ToArgb());
                        // spoken one after another, as the voice queues them
                        Assert.True(Until(() => File.Exists(spoken) && File.ReadAllText(spoken).Contains("DX. VICTOR KILO ZERO"), 8000),
                            File.Exists(spoken) ? File.ReadAllText(spoken) : "nothing spoken");
                        Assert.Contains("MEGAHERTZ", File.ReadAllText(spoken));

                        // back to the defaults
                        chk20.Checked = true;
                        Get<Label>(flt, "lblColour2m").BackColor = Color.Black;
                        Call(flt, "cmdUpdate_Click", null, EventArgs.Empty);
                        Call(cw, "cmdClear_Click", null, EventArgs.Empty);
                        Call(cw, "cmdUpdate_Click", null, EventArgs.Empty);
                        Get<CheckBox>(al, "chkDxcSpeakSpots").Checked = false;
                        Call(al, "cmdUpdate_Click", null, EventArgs.Empty);
                    });
            }
            finally
            {
                // The old PATH comes back and the script folder is removed, whether the test
                // passed or not.
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(bin, true);
            }
        }

        [Fact]
        public void Vor_list_fills_the_spot_boxes_and_text_watch_marks_the_watched_text()
        {
            using (var cluster = new Cluster())
                TestProgram.Run(main =>
                {
                    // VOR list (mapping/vor.dat) from the window's VOR menu: Enter on an entry fills the spot boxes
                    SaveSettings(main, "DXC", cluster.Port, "G4ABC");
                    var w = OpenCluster(main);
                    // The window's VOR menu opens the VOR list, titled with the window's type.
                    Call(w, "mnuVOR_Click", null, EventArgs.Empty);
                    var vor = main.MdiChildren.OfType<frmOIRT>().Single();
                    Assert.Equal("VOR List [DXC]", vor.Text);
                    var list = Get<ListView>(vor, "lstConnections");
                    // The entry is found by its second column; its first column is the frequency
                    // in MHz.
                    var dvr = list.Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == "DVR");
                    Assert.Equal("114.95", dvr.Text);
                    dvr.Selected = true;
                    // Enter on the selected entry copies it into the spot boxes of the window that
                    // opened the list.
                    Call(vor, "lstConnections_KeyPress", list, new KeyPressEventArgs('\r'));
                    Assert.True(Until(() => Get<TextBox>(w, "txtSpotCall").Text == "DVR"), Get<TextBox>(w, "txtSpotCall").Text);
                    // 114.95 MHz becomes 114950 kHz in the frequency box.
                    Assert.Equal("114950", Get<TextBox>(w, "txtSpotFreq").Text);
                    Assert.Equal("JO01QD", Get<TextBox>(w, "txtSpotLoc").Text);
                    Call(w, "mnuConnect_Click", null, EventArgs.Empty);
                    Assert.True(Until(() => DxcText(w).Contains("Hello G4ABC")), DxcText(w));
                    Get<Button>(w, "cmdSubmitSpot").PerformClick();
                    // The spot command carries the user's own locator cut to six characters, then
                    // the tag and the entry's locator.
                    Assert.True(Until(() => cluster.Log.Contains("G4ABC> DX DVR 114950 " + USER_THINGS.GetUserDetail.strLocator.Substring(0, 6) + "<ES>JO01QD")), cluster.Log);

                    // text watch of a BBS window ("BBS(Text Watch)"): a watched word marks the line in its colour
                    SaveSettings(main, "BBS", cluster.Port, "G4BBS");
                    var tw = Open(main, "BBS", "Text Watch", typeof(frmTextWatch));
                    // The watched word is lower case, and the line holding it capitalised must
                    // still be marked.
                    tw.Controls.OfType<TextBox>().Single(c => c.Name == "txt01").Text = "sporadic";
                    tw.Controls.OfType<Label>().Single(c => c.Name == "colour01").BackColor = Color.Green;
                    Call(tw, "cmdSave_Click", null, EventArgs.Empty);
                    var bbs = OpenCluster(main, "BBS");
                    Call(bbs, "mnuConnect_Click", null, EventArgs.Empty);
                    Assert.True(Until(() => DxcText(bbs).Contains("Hello G4BBS")), DxcText(bbs));
                    using (var other = new User(cluster.Port, "G4TXT"))
                    {
                        other.Send("announce no opening yet");
                        other.Send("announce Sporadic E to the south");
                        Assert.True(Until(() => DxcText(bbs).Contains("Sporadic E")), DxcText(bbs));
                    }
                    var rtf = Get<RichTextBox>(bbs, "rtfDXC");
                    // The line with the watched word is green.
                    rtf.Select(DxcText(bbs).IndexOf("Sporadic E"), 5);
                    Assert.Equal(Color.Green.ToArgb(), rtf.SelectionColor.ToArgb());
                    rtf.Select(DxcText(bbs).IndexOf("no opening"), 5);
                    // The other line is not green.
                    Assert.NotEqual(Color.Green.ToArgb(), rtf.SelectionColor.ToArgb());

                    // The watch text is cleared and saved again, so no watch stays set.
                    tw.Controls.OfType<TextBox>().Single(c => c.Name == "txt01").Text = "";
                    Call(tw, "cmdSave_Click", null, EventArgs.Empty);
                });
        }

        [Fact]
        public void Web_spots_are_fetched_rebuilt_as_dx_lines_and_pushed_into_the_cluster_window()
        {
            // the web spot stand-in serves the sources' pages from this folder
            string root = Path.Combine(Path.GetTempPath(), "w6_webspots");
            // The folder is served as the web root; pages sit at the paths the fetch URLs name.
            Directory.CreateDirectory(Path.Combine(root, "text"));
            // The spot's time is the current UTC time.
            string hhmm = DateTime.UtcNow.ToString("HHmm");
            // The spot sits in a PRE block; the date uses the invariant culture, so the month name
            // is English whatever the machine's culture.
            File.WriteAllText(Path.Combine(root, "text/dx25.html"), "<html><body><PRE>\n"
                + "OH2WEB     50110.0  ZS6WEB       es 559                         " + hhmm + " " + DateTime.UtcNow.ToString("dd MMM", System.Globalization.CultureInfo.InvariantCulture) + "\n</PRE></body></html>\n");
            // a DX Scape page without its pre block (an error page): only that source gives nothing
            File.WriteAllText(Path.Combine(root, "scape.html"), "<html><body>Service unavailable</body></html>\n");
            // This source already gives full DX lines.
            File.WriteAllText(Path.Combine(root, "rau.txt"), "DX de G4RAU:    144300.0  SM7WEB       JO01<TR>JO65 tropo             " + hhmm + "Z\n");
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            var log = new StringBuilder();
            // The page server takes the root folder and port, unbuffered, and prints "serving" and
            // one line per request.
            var web = Process.Start(new ProcessStartInfo("python3", "-u " + Path.GetFullPath(Path.Combine(BaseDir, "../../stubs/web_spots/serve.py")) + " " + root + " " + port)
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            web.OutputDataReceived += (s, e) => { lock (log) log.AppendLine(e.Data); };
            web.ErrorDataReceived += (s, e) => { };
            web.BeginOutputReadLine();
            web.BeginErrorReadLine();
            try
            {
                // Waits up to 5 s for the server to report before the program fetches.
                Until(() => { lock (log) return log.ToString().Contains("serving"); }, 5000);
                TestProgram.Run(main =>
                {
                    // The cluster window is opened but not connected; web spots reach it without a
                    // cluster.
                    var w = OpenCluster(main);
                    var f = Open(main, "Misc Tools", "Web DXC", typeof(frmWebSpots));
                    // The cluster type whose window receives the spots.
                    Get<ComboBox>(f, "cboDxc").Text = "DXC";
                    Get<TextBox>(f, "DXSUMM").Text = "http://127.0.0.1:" + port + "/text/dx25.html";
                    Get<CheckBox>(f, "iDXSUMM").Checked = true;
                    Get<TextBox>(f, "SCAPE").Text = "http://127.0.0.1:" + port + "/scape.html";
                    Get<CheckBox>(f, "iSCAPE").Checked = true;
                    // The request log holds the path without the query.
                    Get<TextBox>(f, "RAUDXC").Text = "http://127.0.0.1:" + port + "/rau.txt?RequestType=6";
                    Get<CheckBox>(f, "iRAUDXC").Checked = true;
                    // The first click starts fetching; the second click below stops it.
                    Call(f, "cmdEnable_Click", null, EventArgs.Empty);
                    // 15 s covers fetching all three sources.
                    Assert.True(Until(() => DxcText(w).Contains("ZS6WEB") && DxcText(w).Contains("SM7WEB"), 15000), DxcText(w) + log);
                    string text = DxcText(w);
                    // The patterns allow any run of spaces, so only order and values are checked.
                    Assert.Matches(@"DX de OH2WEB: +50110\.0 +ZS6WEB", text);
                    Assert.Matches(@"DX de G4RAU: +144300\.0 +SM7WEB", text);
                    Assert.Contains("GET /text/dx25.html 200", log.ToString());
                    Assert.Contains("GET /rau.txt 200", log.ToString());
                    // The page without spots was fetched too.
                    Assert.Contains("GET /scape.html 200", log.ToString());
                    Call(f, "cmdEnable_Click", null, EventArgs.Empty);
                    f.Close();
                });
            }
            finally
            {
                // Cleanup runs pass or fail; the server is killed, the pages are deleted, and
                // spots stored under the two spotter calls are removed.
                try { web.Kill(); web.WaitForExit(); } catch { }
                Directory.Delete(root, true);
                SpotRows("OH2WEB", delete: true);
                SpotRows("G4RAU", delete: true);
            }
        }

        [Fact]
        public void Aircraft_feed_lines_become_the_rows_that_the_ac_scatter_window_shows()
        {
            // the ADS-B feed stand-in on the feed's own port; its host name points here (/etc/hosts: 127.0.0.1 adsb.1090mhz.uk)
            string planes = Path.Combine(Path.GetTempPath(), "w6_aircraft.txt");
            // Two aircraft in the feed's CSV form.
            File.WriteAllText(planes, "4CA9F1,EIN7TS,51.90,-2.50,37000,0,460,95,A3,Ireland\n400B22,BAW3TS,52.40,0.80,35000,0,450,270,A5,United Kingdom\n");
            var log = new StringBuilder();
            Process feed = null;
            // the port is the code's own: another run on this machine may hold it for a while
            for (var sw = Stopwatch.StartNew(); (feed == null || feed.HasExited) && sw.ElapsedMilliseconds < 60000;)
            {
                feed = Process.Start(new ProcessStartInfo("python3", "-u " + Path.GetFullPath(Path.Combine(BaseDir, "../../stubs/adsb/feed.py")) + " " + planes + " --interval 0.5")
                { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
                feed.OutputDataReceived += (s, e) => { lock (log) log.AppendLine(e.Data); };
                feed.ErrorDataReceived += (s, e) => { lock (log) log.AppendLine(e.Data); };
                feed.BeginOutputReadLine();
                feed.BeginErrorReadLine();
                // Waits for either the feed's report of the two aircraft or its exit.
                Until(() => feed.HasExited || log.ToString().Contains("2 aircraft"), 5000);
                // Pauses before the next try when the feed has exited.
                if (feed.HasExited) Thread.Sleep(1000);
            }
            try
            {
                // Fails here when no feed ever reported the aircraft.
                Assert.True(Until(() => { lock (log) return log.ToString().Contains("2 aircraft"); }, 5000), log.ToString());
                TestProgram.Run(main =>
                {
                    var f = Open(main, "Misc Tools", "AC Scatter", typeof(frmAcScatter));
                    // The click handler starts the window fetching.
                    Call(f, "cmdGetSolar_Click", null, EventArgs.Empty);
                    var grid = Get<DataGridView>(f, "grid_acscatter");
                    // Up to 10 s for the object count to reach 2.
                    Assert.True(Until(() => Get<Label>(f, "lblObjectCount").Text == "2", 10000), Get<Label>(f, "lblObjectCount").Text + "|" + log);
                    var rows = grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                        .ToDictionary(r => Convert.ToString(r.Cells["ac_call"].Value), r => r);
                    // Maidenhead from 51.90 N, 2.50 W: longitude 177.5 gives I, 8 and S; latitude
                    // 141.9 gives O, 1 and V; so IO81SV.
                    Assert.Equal("IO81SV", Convert.ToString(rows["EIN7TS"].Cells["Ac_Loc"].Value).Substring(0, 6));
                    // The altitude from the feed line.
                    Assert.Equal("35000", Convert.ToString(rows["BAW3TS"].Cells["ac_alt"].Value));
                    // Each row carries the program user's own locator.
                    Assert.Equal(USER_THINGS.GetUserDetail.strLocator, Convert.ToString(rows["BAW3TS"].Cells["HomeLoc"].Value));
                    // A positive distance shows the distance column was computed.
                    Assert.True(Convert.ToDouble(rows["BAW3TS"].Cells["QRB1"].Value) > 0);
                    f.Close();
                });
            }
            finally
            {
                try { feed.Kill(); feed.WaitForExit(); } catch { }
                File.Delete(planes);
            }
        }

        [Fact]
        public void Frequency_popup_button_sends_its_frequency_to_the_logbook()
        {
            // the logbook opens only with "use logger" (line 14 of sql.dat) on
            string sql = Path.Combine(Dat, "sql.dat");
            if (File.Exists(sql))
            {
                var lines = File.ReadAllLines(sql);
                // Index 13 is the use-logger switch; without "True" the logbook does not open.
                lines[13] = "True";
                File.WriteAllLines(sql, lines);
            }
            TestProgram.Run(main =>
            {
                new FORM_LOADERS().MENU_NODE_SELECT("RAU Logger", "Logger-01", true);
                frmLogMain log = null;
                Assert.True(Until(() => (log = main.MdiChildren.OfType<frmLogMain>().FirstOrDefault()) != null, 8000), "no logbook");
                // initialStart is a private flag that turns true once the logbook finished
                // starting; the wait allows 15 s.
                Assert.True(Until(() => Get<bool>(log, "initialStart"), 15000), "logbook not started");
                Call(log, "mnuFreqPopup_Click", null, EventArgs.Empty);
                var pop = main.MdiChildren.OfType<frmFreqPopup>().Single();
                // The popup's title holds the logbook window's handle, tying the popup to that
                // logbook.
                Assert.Equal(log.Handle.ToString(), pop.Text);
                // The button sits inside a container, so the search goes through all nested
                // controls.
                AllControls(pop).OfType<Button>().Single(b => b.Name == "cmd20").PerformClick();
                // The 20 m button puts 14.05 in the logbook's frequency box.
                Assert.True(Until(() => Get<TextBox>(log, "txtFreq").Text == "14.05"), Get<TextBox>(log, "txtFreq").Text);
                // The popup closes itself after sending the frequency.
                Assert.True(pop.IsDisposed);
                log.Close();
            });
        }

        [Fact]
        public void Login_prompts_inside_cluster_traffic_are_not_answered_and_a_repeated_spot_is_stored_once()
        {
            SpotRows("G4DUP", delete: true);
            using (var cluster = new Cluster())
                TestProgram.Run(main =>
                {
                    // Dupe check on for this window.
                    SaveSettings(main, "DXC", cluster.Port, "G4ABC", dupeCheck: true);
                    var w = OpenCluster(main);
                    Call(w, "mnuConnect_Click", null, EventArgs.Empty);
                    Assert.True(Until(() => DxcText(w).Contains("Hello G4ABC")), DxcText(w));
                    using (var other = new User(cluster.Port, "G4DUP"))
                    {
                        // an announcement that holds a login prompt's text is shown, not answered
                        other.Send("announce login: and password: are asked at the node");
                        // the same spot twice within the dupe minutes
                        other.Send("DX 50150 OZ7DUP JO45<ES>JO01 559");
                        other.Send("DX 50150 OZ7DUP JO45<ES>JO01 559");
                        other.Send("DX 50160 OZ8DUP JO46<ES>JO01 559");
                        Assert.True(Until(() => DxcText(w).Contains("OZ8DUP")), DxcText(w));
                    }
                    // At least two rows first, then a pause so a late duplicate would be stored
                    // too.
                    Assert.True(Until(() => SpotRows("G4DUP").Count >= 2, 5000), string.Join("\n", SpotRows("G4DUP")));
                    Thread.Sleep(1000);
                    // Exactly one row per spotted call: the duplicate was not stored.
                    Assert.Single(SpotRows("G4DUP"), r => r.Contains("|OZ7DUP|"));
                    Assert.Single(SpotRows("G4DUP"), r => r.Contains("|OZ8DUP|"));
                    // One login only: the window did not log in again.
                    Assert.True(cluster.Count("G4ABC logged in") == 1, cluster.Log);
                    // The window did not send its call in reply to the announce.
                    Assert.DoesNotContain("G4ABC> G4ABC", cluster.Log);
                    // Nor did it send an empty line.
                    Assert.DoesNotContain("G4ABC> " + Environment.NewLine, cluster.Log);
                });
            SpotRows("G4DUP", delete: true);
        }

        /// <summary>Runs SQL on a SQLite file of the program; a query's rows come back as their first column.</summary>
        private static System.Collections.Generic.List<string> Sql(string file, string sql)
        {
            // Each call opens and closes its own connection, so no open handle stays on the file.
            var rows = new System.Collections.Generic.List<string>();
            using (var con = new System.Data.SQLite.SQLiteConnection("Data Source=" + file))
            {
                con.Open();
                using (var cmd = con.CreateCommand())
                {
                    cmd.CommandText = sql;
                    // A DELETE runs through the reader as well and returns no rows, so the list
                    // comes back empty.
                    using (var r = cmd.ExecuteReader())
                        while (r.Read()) rows.Add(Convert.ToString(r.GetValue(0)));
                }
            }
            return rows;
        }

        /// <summary>Rows of tblallspots (spots database) from this spotter as "call1|loc1|call2|loc2|freq|mode".</summary>
        private static System.Collections.Generic.List<string> SpotRows(string spotter, bool delete = false)
        {
            var rows = new System.Collections.Generic.List<string>();
            // The spots database lives under LM_SQLite in the output folder.
            using (var con = new System.Data.SQLite.SQLiteConnection("Data Source=" + Path.Combine(BaseDir, "LM_SQLite/spots.db3")))
            {
                con.Open();
                using (var cmd = con.CreateCommand())
                {
                    // The spotter's call is passed as a parameter, not spliced into the SQL.
                    cmd.Parameters.AddWithValue("@c", spotter);
                    if (delete)
                    {
                        // Deletes from two tables: tblallspots by Spot_Call1 and tblspot by
                        // DxCall1; both statements run in one command.
                        cmd.CommandText = "DELETE FROM tblallspots WHERE Spot_Call1 = @c; DELETE FROM tblspot WHERE DxCall1 = @c";
                        cmd.ExecuteNonQuery();
                        // The delete case returns the empty list.
                        return rows;
                    }
                    cmd.CommandText = "SELECT Spot_Call1, Spot_Loc1, Spot_Call2, Spot_Loc2, Spot_Freq, Spot_Mode FROM tblallspots WHERE Spot_Call1 = @c";
                    using (var r = cmd.ExecuteReader())
                        while (r.Read())
                            rows.Add(string.Join("|", Enumerable.Range(0, 6).Select(i => Convert.ToString(r.GetValue(i), System.Globalization.CultureInfo.InvariantCulture))));
                }
            }
            return rows;
        }

        /// <summary>
        /// Yields every nested control, depth first, each parent before its children.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                // Recursion makes the search reach any depth of containers.
                foreach (Control g in AllControls(c)) yield return g;
            }
        }

        /// <summary>
        /// Collects the text of text boxes, list boxes and labels, at any depth, for searching a
        /// data window.
        /// </summary>
        private static string AllText(Control parent)
        {
            var sb = new StringBuilder();
            foreach (Control c in parent.Controls)
            {
                // Other controls' own Text is skipped, but their children are still searched.
                if (c is TextBoxBase || c is ListBox || c is Label) sb.Append(c.Text).Append('\n');
                // A list box adds each item's string form as well as its own text.
                if (c is ListBox lb) foreach (var i in lb.Items) sb.Append(i).Append('\n');
                sb.Append(AllText(c));
            }
            return sb.ToString();
        }
    }
}
