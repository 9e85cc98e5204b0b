using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Live_MUF;
using Xunit;

namespace LiveMufTests
{
    /// <summary>Radio control (CAT) from the program's start against the FT-847 stand-in (stubs/radio/ft847.py) on a
    /// socat pseudo-terminal pair. The program opens "COM1" relative to its working directory, so a test opens the port
    /// with the stand-in's folder as the current directory (Radio.InDir). The pty preload shim (stubs/radio/ptyshim.c) must be in effect
    /// for this process (LD_PRELOAD on the xunit run), or Mono's SerialPort can't open the pty.</summary>
    public class RadioTests
    {
        private static readonly string BaseDir = AppDomain.CurrentDomain.BaseDirectory;

        #region helpers

        /// <summary>socat + the FT-847 stand-in in a temp folder, whose COM1 is the program's port while InDir runs.</summary>
        private sealed class Radio : IDisposable
        {
            public readonly string Dir = Path.Combine(Path.GetTempPath(), "ft847_" + Guid.NewGuid().ToString("N"));
            private readonly Process socat, radio;

            public Radio(string freqMode = "14.07400 02")
            {
                Directory.CreateDirectory(Dir);
                File.WriteAllText(Path.Combine(Dir, "state"), freqMode + "\n");
                socat = Process.Start(new ProcessStartInfo("socat", "pty,rawer,link=" + Dir + "/COM1 pty,rawer,link=" + Dir + "/ft847.tty") { UseShellExecute = false });
                Assert.True(Wait(() => File.Exists(Path.Combine(Dir, "COM1")) && File.Exists(Path.Combine(Dir, "ft847.tty")), 5000));
                string script = Path.GetFullPath(Path.Combine(BaseDir, "../../stubs/radio/ft847.py"));
                radio = Process.Start(new ProcessStartInfo("python3", script + " " + Dir + "/ft847.tty --state " + Dir + "/state --log " + Dir + "/ft847.log") { UseShellExecute = false });
                Assert.True(Wait(() => File.Exists(Path.Combine(Dir, "ft847.log")), 5000));
            }

            /// <summary>Runs the action with the stand-in's folder as the current directory, where "COM1" is its pty.</summary>
            public void InDir(Action action)
            {
                string old = Environment.CurrentDirectory;
                Environment.CurrentDirectory = Dir;
                try { action(); }
                finally { Environment.CurrentDirectory = old; }
            }

            /// <summary>What the radio was set to: "MHz MODEHEX".</summary>
            public string State { get { try { return File.ReadAllText(Path.Combine(Dir, "state")).Trim(); } catch (IOException) { return ""; } } }

            public string Log { get { try { return File.ReadAllText(Path.Combine(Dir, "ft847.log")); } catch (IOException) { return ""; } } }

            /// <summary>Stops (or lets go on) the stand-in, so that the radio stays silent as one switched off.</summary>
            public void Silent(bool on) => Process.Start("kill", (on ? "-STOP " : "-CONT ") + radio.Id).WaitForExit();

            public void Dispose()
            {
                foreach (var p in new[] { radio, socat }) { try { p.Kill(); p.WaitForExit(); } catch { } }
                try { Directory.Delete(Dir, true); } catch { }
            }
        }

        /// <summary>Waits for CAT_LOGGER's worker to end: a request made while it still runs is dropped, as the code means.</summary>
        private static void CatIdle()
        {
            var f = typeof(CAT_LOGGER).GetField("thrRig_control", BindingFlags.NonPublic | BindingFlags.Static);
            Assert.True(Until(() => !(f.GetValue(null) is Thread t) || !t.IsAlive));
        }

        private static bool Wait(Func<bool> cond, int ms)
        {
            var sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < ms) { if (cond()) return true; Thread.Sleep(20); }
            return cond();
        }

        /// <summary>Pumps the UI until the condition holds or the time is up.</summary>
        private static bool Until(Func<bool> cond, int ms = 8000)
        {
            var sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < ms)
            {
                if (cond()) return true;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return cond();
        }

        private static T Get<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(o);

        private static void Call(object o, string name, params object[] args) =>
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);

        private static Form Open(frmMain main, string parent, string child, Type type)
        {
            new FORM_LOADERS().MENU_NODE_SELECT(parent, child, true);
            Form f = null;
            Until(() => (f = main.MdiChildren.FirstOrDefault(c => c.GetType() == type && !c.IsDisposed)) != null, 3000);
            Assert.NotNull(f);
            return f;
        }

        /// <summary>A left click on a label of the window, which shows its menu, then a pick of one item of that menu
        /// (Mono's ToolStripItem.PerformClick doesn't raise the menu's ItemClicked, so the handler is run as a click does).</summary>
        private static void Pick(Form frm, string label, string menuName, string item)
        {
            var on = Get<Label>(frm, label);
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(on, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0) });
            var menu = Get<ContextMenuStrip>(frm, menuName);
            Call(frm, menuName + "_ItemClicked", menu, new ToolStripItemClickedEventArgs(menu.Items.Cast<ToolStripItem>().First(i => i.Text == item)));
            menu.Close();
        }

        /// <summary>Runs the body and removes the settings files the FT-847 window writes when it closes.</summary>
        private static void KeepDatFiles(Action body)
        {
            string dat = FILE_THINGS.clsFILE_PATHS.strBaseMufPathDat;
            string[] names = { "comm_pt.dat", "VFO_B.dat", "VFO_C.dat" };
            bool[] had = names.Select(n => File.Exists(dat + n)).ToArray();
            try { body(); }
            finally
            {
                for (int i = 0; i < names.Length; i++)
                    if (!had[i]) try { File.Delete(dat + names[i]); } catch { }
            }
        }

        /// <summary>Runs the action and answers each modal window it opens (a question box) with the given result, until
        /// the condition holds.</summary>
        private static void Answer(DialogResult result, Action action, Func<bool> until = null)
        {
            var known = Application.OpenForms.Cast<Form>().ToList();
            var timer = new System.Windows.Forms.Timer { Interval = 150 };
            timer.Tick += (s, e) =>
            {
                foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !known.Contains(f)).ToList())
                {
                    f.DialogResult = result;
                    f.Close();
                }
            };
            timer.Start();
            try { action(); if (until != null) Assert.True(Until(until, 30000)); }
            finally { timer.Stop(); timer.Dispose(); }
        }

        private static string[] Rows(Form frm) =>
            Get<ListView>(frm, "lstMemories").Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(x => x.Text))).ToArray();

        private static string[] Search(Form frm, string band, string mode, string call)
        {
            Get<ComboBox>(frm, "cboBand").Text = band;
            Get<ComboBox>(frm, "cboMode").Text = mode;
            Get<TextBox>(frm, "txtCallsign").Text = call;
            Call(frm, "cmdSearch_Click", null, EventArgs.Empty);
            return Rows(frm);
        }

        #endregion

        /// <summary>The FT-847 window switches CAT on, shows what the radio reads, tunes it with the + button,
        /// the mode and band menus and B→A, and its band scope sweeps the radio and draws the signal it hears.</summary>
        [Fact]
        public void Ft847WindowReadsAndTunesTheRadio()
        {
            using (var radio = new Radio("14.07400 02"))
                KeepDatFiles(() => TestProgram.Run(main =>
                {
                    var frm = Open(main, "Misc Tools", "FT847", typeof(frmFT847));
                    Get<ComboBox>(frm, "cboComPort").Text = "1";
                    var shown = Dialogs.Capture(() => radio.InDir(() => Call(frm, "cmdOpenCom_Click", null, EventArgs.Empty)));
                    Assert.Empty(shown);
                    Assert.True(Get<Label>(frm, "lblCat").Visible);
                    var freqA = Get<Label>(frm, "lblFreqA");
                    var modeA = Get<Label>(frm, "lblModeA");
                    Assert.True(Until(() => freqA.Text == "14.074000" && modeA.Text == "CW"), freqA.Text + " " + modeA.Text);
                    Assert.True(Until(() => Get<Label>(frm, "lblS_Digits").Text.Length > 0));

                    Get<RadioButton>(frm, "optFa5").Checked = true;            // 0.01 MHz steps
                    Get<Button>(frm, "cmdFreqAplus").PerformClick();
                    Assert.True(Until(() => radio.State == "14.08400 02" && freqA.Text == "14.084000"), radio.State);
                    Pick(frm, "lblModeA", "ContextMode", "USB");
                    Assert.True(Until(() => radio.State == "14.08400 01" && modeA.Text == "USB"), radio.State);
                    Pick(frm, "lblFreqA", "ContextFreq", "2m");
                    Assert.True(Until(() => radio.State.StartsWith("144.") && freqA.Text.StartsWith("144.")), radio.State);

                    Get<Button>(frm, "cmd_A_TO_B").PerformClick();
                    Assert.Equal(freqA.Text + " USB", Get<Label>(frm, "lblFreqB").Text + " " + Get<Label>(frm, "lblModeB").Text);
                    Get<Label>(frm, "lblFreqB").Text = "21.150000";
                    Get<Label>(frm, "lblModeB").Text = "CW(N)";
                    Get<Button>(frm, "cmd_B_TO_A").PerformClick();
                    Assert.True(Until(() => radio.State == "21.15000 82" && freqA.Text == "21.150000" && modeA.Text == "CW(N)"), radio.State);

                    // band scope: 21.140 .. 21.160 in 1 kHz steps; the beacon on 21.150 stands out of the noise
                    Get<Label>(frm, "lblFreqC").Text = "21.140000";
                    Get<Label>(frm, "lblModeC").Text = "CW";
                    Get<ComboBox>(frm, "cboScopeSpan").Text = "20";
                    Get<ComboBox>(frm, "cboScopeStep").Text = "1";
                    Get<ComboBox>(frm, "cboScopePause").Text = "1";
                    Get<Button>(frm, "cmdStartScope").PerformClick();
                    Assert.True(Until(() => radio.Log.Contains("set freq 21.16000"), 15000), radio.Log);
                    Get<Button>(frm, "cmdStopScope").PerformClick();
                    var scope = (Bitmap)Get<Panel>(frm, "pnlImage").BackgroundImage;
                    int Bar(int x) { int n = 0; for (int y = 0; y < scope.Height; y++) if (scope.GetPixel(x, y).ToArgb() == Color.Black.ToArgb()) n++; return n; }
                    Assert.True(Bar(150 + 7) > Bar(15 * 2 + 7) + 30, Bar(157) + " / " + Bar(37));   // 21.150 vs 21.142
                    // the radio goes back to VFO A after the sweep
                    Assert.True(Until(() => radio.State == "21.15000 82" && freqA.Text == "21.150000" && modeA.Text == "CW(N)", 5000), radio.State + " " + freqA.Text + " " + modeA.Text);

                    // swap: the radio goes to B's 144.300 USB and B keeps A's; A's menu hands it to the cluster window
                    Get<Label>(frm, "lblFreqB").Text = "144.300000";
                    Get<Label>(frm, "lblModeB").Text = "USB";
                    Get<Button>(frm, "cmd_SWAP_A_B").PerformClick();
                    Assert.True(Until(() => radio.State == "144.30000 01" && freqA.Text == "144.300000"), radio.State);
                    Assert.Equal("21.150000 CW(N)", Get<Label>(frm, "lblFreqB").Text + " " + Get<Label>(frm, "lblModeB").Text);
                    new FORM_LOADERS().MENU_NODE_SELECT("Available Windows", "DXC", true);
                    var dxc = main.MdiChildren.OfType<frmTelCon>().First(f => !f.IsDisposed);
                    Pick(frm, "lblFreqA", "ContextFreq", "TO DXC SPOT TOOL");
                    Assert.Equal("144300.000", Get<TextBox>(dxc, "txtSpotFreq").Text);
                    Get<Label>(frm, "lblFreqC").Text = "28.500000";            // VFO C's menu hands C's frequency, not B's
                    Pick(frm, "lblFreqC", "ContextFreq", "TO DXC SPOT TOOL");
                    Assert.Equal("28500.000", Get<TextBox>(dxc, "txtSpotFreq").Text);
                    dxc.Close();
                    frm.Close();
                    Assert.Contains("CAT off", radio.Log);
                }));
        }
        /// <summary>The Beacons window reimports the memories from mapping/mems.txt, finds them by band, mode and
        /// call, adds, updates and deletes a memory of tbl_cat_mem, and hands a memory to the cluster window.</summary>
        [Fact]
        public void BeaconsReimportSearchEditAndSendToCluster()
        {
            TestProgram.Run(main =>
            {
                var frm = Open(main, "Misc Tools", "Beacons", typeof(frmCatMemories));
                Get<CheckBox>(frm, "chkImportFromWeb").Checked = false;
                bool importing = false;   // the window's title tells while the import runs (a search sets it back too)
                Answer(DialogResult.Yes, () => Call(frm, "cmdReimport_Click", null, EventArgs.Empty),
                       () => (importing |= frm.Text.StartsWith("Importing")) && frm.Text == "Beacons" && Search(frm, "%", "%", "").Length == 90);
                var beacons = Search(frm, "20m", "CW", "4U1");
                Assert.Equal(new[] { "4U1UN|20m|CW|14.1|FN30AS United Nations, New York, NCDXF/IARU beacon|4U1UN14100|0" }, beacons);

                Call(frm, "cmdClear_Click", null, EventArgs.Empty);
                Get<ComboBox>(frm, "cboBand").Text = "2m";
                Get<ComboBox>(frm, "cboMode").Text = "CW";
                Get<TextBox>(frm, "txtFreq").Text = "144.43";
                Get<TextBox>(frm, "txtCallsign").Text = "GB3VHF";
                Get<TextBox>(frm, "txtInfo").Text = "JO01EH Wrotham";
                Call(frm, "cmdAdd_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "GB3VHF|2m|CW|144.43|JO01EH Wrotham|GB3VHF144.43|1" }, Rows(frm));

                var list = Get<ListView>(frm, "lstMemories");
                list.Items[0].Selected = true;
                Call(frm, "lstMemories_SelectedIndexChanged", list, EventArgs.Empty);
                Assert.Equal("GB3VHF144.43", Get<Label>(frm, "lblID").Text);
                Assert.StartsWith("Beacons (GB3VHF in JO01EH - qtf: ", frm.Text);
                Get<TextBox>(frm, "txtInfo").Text = "JO01EH Wrotham, Kent";
                Call(frm, "cmdUpdate_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "GB3VHF|2m|CW|144.43|JO01EH Wrotham, Kent|GB3VHF144.43|1" }, Rows(frm));
                Answer(DialogResult.Yes, () => Call(frm, "cmdDelete_Click", null, EventArgs.Empty));
                Assert.Empty(Rows(frm));

                Assert.Single(Search(frm, "15m", "CW", "ZS6DN"));
                list.Items[0].Selected = true;
                Call(frm, "lstMemories_SelectedIndexChanged", list, EventArgs.Empty);
                Call(frm, "cmdMemToDxc_Click", null, EventArgs.Empty);
                var dxc = main.MdiChildren.OfType<frmTelCon>().FirstOrDefault(f => !f.IsDisposed);
                Assert.NotNull(dxc);
                Assert.True(Until(() => Get<TextBox>(dxc, "txtSpotCall").Text == "ZS6DN" && Get<TextBox>(dxc, "txtSpotFreq").Text == "21150.0"),
                            Get<TextBox>(dxc, "txtSpotCall").Text + " " + Get<TextBox>(dxc, "txtSpotFreq").Text);
                dxc.Close();
                frm.Close();
            });
        }

        /// <summary>CAT switched on in logbook 01's settings (rig FT847 of DDE/rs232.db3, COM1): the logbook reads
        /// the radio's frequency and mode, the cluster window reads its spot frequency, and a band-map spot and the
        /// Beacons window's "VFO A" tune the radio.</summary>
        [Fact]
        public void LogbookClusterAndBandMapUseCat()
        {
            string dat = Path.Combine(BaseDir, "dat_files"), now = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss");
            void Spots(string sql) => ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, sql, ADO_BASE.DataBaseType.spots, false);
            // the band map writes its file when the program closes, so the files are put back after TestProgram.Run
            var kept = new[] { "log01_settings.dat", "log01hidden.dat", "log01fieldtaborder.dat", "log01DXCbandmap.dat" }.Select(n => Path.Combine(dat, n))
                .ToDictionary(f => f, f => File.Exists(f) ? File.ReadAllBytes(f) : null);
            foreach (var f in kept.Keys) File.Delete(f);
            try
            {
            using (var radio = new Radio("7.05500 01"))
                TestProgram.Run(main =>
                {
                    Spots("DELETE FROM tblallspots WHERE Spot_Call2='ZS6CAT'");
                    Spots("INSERT INTO tblallspots (Spot_Date, Spot_Call1, Spot_Call2, Spot_Freq, Spot_Detail, Spot_Mode) VALUES ('" + now + "','G4ABC','ZS6CAT',14.025,'CW','F2')");
                    try
                    {
                        var log = Open(main, "RAU Logger", "Logger-01", typeof(frmLogMain));
                        Call(log, "mnuLogSettings_Click", null, EventArgs.Empty);
                        var set = main.MdiChildren.OfType<frmLogSettings>().Single(f => !f.IsDisposed);
                        Assert.Contains("FT847", Get<ComboBox>(set, "cboCatRig").Items.Cast<object>());
                        Get<CheckBox>(set, "chkCatFT847").Checked = true;
                        Get<CheckBox>(set, "chkCatPoll").Checked = false;
                        Call(set, "cmdSave_Click", null, EventArgs.Empty);
                        set.Close();

                        radio.InDir(() =>
                        {
                            CatIdle();
                            Call(log, "lblGetQrgCat_Click", null, EventArgs.Empty);
                            Assert.True(Until(() => Get<TextBox>(log, "txtFreq").Text == "7.055" && Get<ComboBox>(log, "cboMode1").Text == "J3E"),
                                        Get<TextBox>(log, "txtFreq").Text + " " + Get<ComboBox>(log, "cboMode1").Text);
                        });

                        new FORM_LOADERS().MENU_NODE_SELECT("Available Windows", "DXC", true);
                        var dxc = main.MdiChildren.OfType<frmTelCon>().First(f => !f.IsDisposed);
                        radio.InDir(() =>
                        {
                            CatIdle();
                            Call(dxc, "lblDxcFreqLabel_DoubleClick", null, EventArgs.Empty);
                            Assert.True(Until(() => Get<TextBox>(dxc, "txtSpotFreq").Text == "7055.0"), Get<TextBox>(dxc, "txtSpotFreq").Text);
                        });
                        dxc.Close();

                        var map = Open(main, "Logger-01", "BandMap01", typeof(frmLogDxBandMap));
                        var busy = typeof(frmLogDxBandMap).GetField("thrListView", BindingFlags.NonPublic | BindingFlags.Instance);
                        Assert.True(Until(() => !(busy.GetValue(map) is Thread t) || !t.IsAlive));   // a refresh while the load's list is built is dropped
                        Get<TextBox>(map, "tMinFreq").Text = "14";
                        Get<TextBox>(map, "tMaxFreq").Text = "14.35";
                        Call(map, "cmdRefresh_Click", null, EventArgs.Empty);
                        var lv = Get<ListView>(map, "lvBandMap");
                        ListViewItem spot = null;
                        Assert.True(Until(() => (spot = lv.Items.Cast<ListViewItem>().FirstOrDefault(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Any(x => x.Text.Contains("ZS6CAT")))) != null));
                        map.GetType().GetField("iLVSel", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(map, spot.Index);
                        Call(map, "ctxDXCC_Opening", null, new System.ComponentModel.CancelEventArgs());
                        radio.InDir(() =>
                        {
                            CatIdle();
                            Call(map, "mnuFreqToRig_Click", null, EventArgs.Empty);
                            Assert.True(Until(() => radio.State == "14.02500 01"), radio.State);
                        });

                        var mem = Open(main, "Misc Tools", "Beacons", typeof(frmCatMemories));
                        Get<TextBox>(mem, "txtFreq").Text = "28.2";
                        radio.InDir(() =>
                        {
                            CatIdle();
                            Call(mem, "cmdVfoA_Click", null, EventArgs.Empty);
                            Assert.True(Until(() => radio.State == "28.20000 01"), radio.State);
                        });
                        mem.Close();
                    }
                    finally { Spots("DELETE FROM tblallspots WHERE Spot_Call2='ZS6CAT'"); }
                });
            }
            finally
            {
                foreach (var k in kept) { if (k.Value == null) File.Delete(k.Key); else File.WriteAllBytes(k.Key, k.Value); }
                cls_mirenex.galterio_log[1] = cls_mirenex.LOAD_USER_LOGBOOK_SETTINGS("01");
            }
        }

        /// <summary>Stop on the band scope while the radio doesn't answer (switched off) ends the sweep; once the radio
        /// answers again the window reads it and tunes it as before.</summary>
        [Fact]
        public void StopScopeWhileTheRadioIsSilentEndsTheSweep()
        {
            using (var radio = new Radio("21.15000 02"))
                KeepDatFiles(() => TestProgram.Run(main =>
                {
                    var frm = Open(main, "Misc Tools", "FT847", typeof(frmFT847));
                    Get<ComboBox>(frm, "cboComPort").Text = "1";
                    radio.InDir(() => Call(frm, "cmdOpenCom_Click", null, EventArgs.Empty));
                    var freqA = Get<Label>(frm, "lblFreqA");
                    Assert.True(Until(() => freqA.Text == "21.150000"), freqA.Text);
                    var ft = Get<Cls_FT847>(frm, "_FT847");
                    Get<Label>(frm, "lblFreqC").Text = "21.140000";
                    Get<Label>(frm, "lblModeC").Text = "CW";
                    Get<ComboBox>(frm, "cboScopeSpan").Text = "20";
                    Get<ComboBox>(frm, "cboScopeStep").Text = "1";
                    Get<ComboBox>(frm, "cboScopePause").Text = "1";
                    radio.Silent(true);
                    try
                    {
                        Get<Button>(frm, "cmdStartScope").PerformClick();
                        Assert.True(Until(() => ft.blnScanStart, 5000));
                        Until(() => false, 500);
                        Get<Button>(frm, "cmdStopScope").PerformClick();
                        Assert.True(Until(() => !ft.blnScanStart, 3000), "the sweep still waits for the radio");
                    }
                    finally { radio.Silent(false); }
                    // the stand-in, stopped, reads none of what was sent meanwhile, so the purges of the port may drop the
                    // sweep's last commands: the window shows whatever the radio is on once it answers, then tunes it
                    string on = null;
                    Assert.True(Until(() => (on = radio.State.Split(' ')[0]).Length > 0 && freqA.Text.StartsWith(on), 15000), radio.State + " " + freqA.Text);
                    string next = (double.Parse(on, System.Globalization.CultureInfo.InvariantCulture) + 0.01).ToString("0.00000", System.Globalization.CultureInfo.InvariantCulture);
                    Get<RadioButton>(frm, "optFa5").Checked = true;
                    Get<Button>(frm, "cmdFreqAplus").PerformClick();
                    Assert.True(Until(() => radio.State.StartsWith(next + " ") && freqA.Text == next + "0"), radio.State + " " + freqA.Text);
                    frm.Close();
                }));
        }

        /// <summary>A rig that sends its frequency digits reversed (rev_freq=1): the reply "00047041" of a rig with the
        /// reply layout "********" and the format "FFFFF.FFF" is 14074.000, as the logbook reads it.</summary>
        [Fact]
        public void ReversedFrequencyDigitsReadAsTheFrequency()
        {
            var rig = new RIG_STRUCTURE("REV", 1, 9600, 8, 1, 1, 1, 1, 1, "", "", "", "********", "FFFFF.FFF|;", "", "**", "", "rev-test", DateTime.UtcNow, -1, "", 0, 0, 1, false, false);
            var got = new System.Collections.Generic.List<double>();
            publish_data.LOGGER_FREQ_FROM_CATEventHandler h = (f, handle, poll) => { if (handle == "rev-test") got.Add(f); };
            bool on = publish_data.LOGGER_ON, raise = publish_data.blnRaise;
            publish_data.LOGGER_FREQ_FROM_CAT += h;
            publish_data.LOGGER_ON = publish_data.blnRaise = true;
            try
            {
                var cat = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(CAT_LOGGER));
                Call(cat, "data_pull_RS232_PASSBACK", "00047041", "", rig);
            }
            finally { publish_data.LOGGER_FREQ_FROM_CAT -= h; publish_data.LOGGER_ON = on; publish_data.blnRaise = raise; }
            Assert.Equal(new[] { 14074.0 }, got);
        }

        /// <summary>Opening the port when no radio is on it (COM2 leads nowhere) reports the failure, keeps CAT off
        /// and leaves the radio controls disabled.</summary>
        [Fact]
        public void OpenCommWithoutARadioReportsTheFailure()
        {
            using (var radio = new Radio())
                KeepDatFiles(() => TestProgram.Run(main =>
                {
                    var frm = Open(main, "Misc Tools", "FT847", typeof(frmFT847));
                    Get<ComboBox>(frm, "cboComPort").Text = "2";
                    var shown = Dialogs.Capture(() => radio.InDir(() => Call(frm, "cmdOpenCom_Click", null, EventArgs.Empty)));
                    Assert.Contains(shown, t => t.Contains("Connection failed"));
                    Assert.False(Get<Label>(frm, "lblCat").Visible);
                    Assert.True(Get<Button>(frm, "cmdOpenCom").Enabled);
                    Assert.False(Get<Button>(frm, "cmdFreqAplus").Enabled);
                    frm.Close();
                    Assert.DoesNotContain("CAT on", radio.Log);
                }));
        }
    }
}
