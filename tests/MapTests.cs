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
    /// <summary>The map windows (frmMap) and their settings, astro, F2 MUF and tool windows, opened from the program's
    /// start through the menu tree's loader, with spots put in the database by the cluster's own spot code.</summary>
    public class MapTests
    {
        private static string MapDir => FILE_THINGS.clsFILE_PATHS.strBaseMufPathMapping;

        #region helpers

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

        private static object Call(object o, string name, params object[] args) =>
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(o, args);

        /// <summary>Opens a node of the menu tree as frmMain's tree does and returns the new window.</summary>
        private static Form Open(frmMain main, string parent, string child, Type type)
        {
            var before = main.MdiChildren.ToList();
            new FORM_LOADERS().MENU_NODE_SELECT(parent, child, true);
            Form f = null;
            Until(() => (f = main.MdiChildren.FirstOrDefault(c => c.GetType() == type && !c.IsDisposed && !before.Contains(c))) != null, 3000);
            Assert.NotNull(f);
            return f;
        }

        /// <summary>Runs a body in the program on Linux: the user ticks "Running in Linux?" (User Details), so the maps
        /// take the code's Linux paths (flood fill); no saved map picture of an earlier test is reused. The windows the
        /// body left open are closed and the box unticked before the main window closes (on Linux only its Exit menu
        /// may close it).</summary>
        private static void RunLinux(Action<frmMain> body)
        {
            TestProgram.Run(main =>
            {
                var u = USER_THINGS.GetUserDetail;
                try
                {
                    foreach (var f in Directory.GetFiles(MapDir, "frmMapping*.png")) File.Delete(f);
                    u.mono_linux = true; USER_THINGS.GetUserDetail = u;
                    body(main);
                }
                finally
                {
                    foreach (var f in main.MdiChildren) if (!f.IsDisposed) CloseMap(f);
                    u.mono_linux = false; USER_THINGS.GetUserDetail = u;
                }
            });
        }

        /// <summary>A DX cluster spot line as the cluster window hands it on (DXC_PROCESS), which writes tblspot.</summary>
        private static void Spot(string spotter, double khz, string dx, string loc1, string loc2)
        {
            string line = "DX de " + spotter + ":".PadRight(16 - spotter.Length) + khz.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture).PadLeft(8)
                + "  " + dx.PadRight(13) + loc1 + "<ES>" + loc2 + "            " + DateTime.UtcNow.ToString("HHmm") + "Z";
            // off the window thread, which keeps pumping: the spot code hands its results to the main window by Invoke
            var t = System.Threading.Tasks.Task.Run(() => new DXC_PROCESS().CLEAN_DXC_DATA(line, false, 0, true, "", "N0CALL"));
            Assert.True(Until(() => t.IsCompleted, 30000), "spot not processed");
        }

        private static void ClearSpots()
        {
            ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, "delete from tblspot;", ADO_BASE.DataBaseType.spots, false);
            ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD(ADO_BASE.GetCon.strDatabaseType, "delete from tblallspots;", ADO_BASE.DataBaseType.spots, false);
        }

        /// <summary>Waits until the map window has drawn its base map and its spot layer.</summary>
        private static PictureBox Drawn(Form map, int ms = 60000)
        {
            var pct = Get<PictureBox>(map, "pctMapping");
            Assert.True(Until(() => pct.BackgroundImage != null && pct.Image != null && Get<bool>(map, "blnStart"), ms), "map not drawn: " + map.Text);
            Until(() => false, 1500);
            return pct;
        }

        /// <summary>Counts the pixels of a colour in a picture.</summary>
        private static int Count(Image img, Color c)
        {
            using var b = new Bitmap(img);
            int n = 0;
            for (int y = 0; y < b.Height; y += 2)
                for (int x = 0; x < b.Width; x += 2)
                    if (b.GetPixel(x, y).ToArgb() == c.ToArgb()) n++;
            return n;
        }

        /// <summary>Counts the drawn (not transparent) pixels of a picture.</summary>
        private static int Drawn(Image img)
        {
            using var b = new Bitmap(img);
            int n = 0;
            for (int y = 0; y < b.Height; y += 2)
                for (int x = 0; x < b.Width; x += 2)
                    if (b.GetPixel(x, y).A != 0) n++;
            return n;
        }

        /// <summary>The base map's colour at a latitude/longitude (degrees), placed as the map places its points.</summary>
        private static Color Pixel(PictureBox pct, clsMapping.MUF_MAPPING m, double lat, double lon)
        {
            var lc = new clsLiveMufCalcs();
            using var b = new Bitmap(pct.BackgroundImage);
            var pt = new XY_CONVERSIONS().LATLON_CONVERT_TO_XY_PT(lat * Math.PI / 180, lon * Math.PI / 180, lc.CALCULATE_LATITUDE(m.strCentreLoc), lc.CALCULATE_LONGITUDE(m.strCentreLoc), m.intZoomLevel, b.Width, b.Height);
            return b.GetPixel((int)pt.X, (int)pt.Y);
        }

        /// <summary>Runs a body on the program with a map's stored settings, which are put back afterwards (memory and file).</summary>
        private static void KeepMap(string name, string file, Action body)
        {
            file = MapDir + file;
            byte[] saved = File.Exists(file) ? File.ReadAllBytes(file) : null;
            var old = SHARED_MAPPING.GetName(name, SHARED_MAPPING.cMpNl, true);
            try { body(); }
            finally
            {
                SHARED_MAPPING.GetName(name, old, false);
                if (saved != null) File.WriteAllBytes(file, saved); else File.Delete(file);
            }
        }

        private static void CloseMap(Form map)
        {
            Dialogs.Capture(() => map.Close());
            Until(() => map.IsDisposed, 15000);
        }

        #endregion

        /// <summary>The MUF map draws land, sea and the spots of the database; a new spot redraws it on the timer;
        /// the title carries the average MUF.</summary>
        [Fact]
        public void MufMapDrawsLandAndSpots()
        {
            RunLinux(main =>
            {
                ClearSpots();
                Spot("G4ABC", 50110, "EA8XYZ", "IO91VL", "IL18QI");
                Spot("DL1AAA", 50125, "I0ABC", "JO62QM", "JN61FW");
                var map = Open(main, "Mapping", "MUF Mapping", typeof(frmMap));
                var pct = Drawn(map);
                var m = SHARED_MAPPING.GetName("ES_MAP", SHARED_MAPPING.cMpNl, true);
                // sea filled from mapping/mapfiller.txt, land left in the coast colour
                Assert.True(Count(pct.BackgroundImage, ColorTranslator.FromHtml(m.lblMappingBackgroundColour)) > 1000);
                // the fill stops at the coast: Germany keeps the land colour, the Ionian Sea is sea
                Assert.NotEqual(ColorTranslator.FromHtml(m.lblMappingBackgroundColour).ToArgb(), Pixel(pct, m, 50.5, 10).ToArgb());
                Assert.Equal(ColorTranslator.FromHtml(m.lblMappingBackgroundColour).ToArgb(), Pixel(pct, m, 35.5, 19.5).ToArgb());
                // the spots are drawn over it on the map's timer
                Until(() => !string.IsNullOrEmpty(SHARED_MAPPING.GetName("ES_MAP", SHARED_MAPPING.cMpNl, true).sqlSearch), 30000);
                Until(() => false, 2000);
                // the main window's header carries the average MUF of the spots; the map's title follows it on its timer
                Assert.True(Until(() => map.Text.Contains("MUF @"), 30000), map.Text);
                var before = pct.Image;
                Spot("F5XYZ", 50150, "9H1AB", "JN18DQ", "JM75FV");
                Assert.True(Until(() => pct.Image != before, 30000), "no redraw after a new spot");
                CloseMap(map);
            });
        }

        /// <summary>The MUF map's average squares ("Draw avg MUF?") take the colour band of their squares' average MUF
        /// also when the title does not show the average MUF, and the spots are drawn over them.</summary>
        [Fact]
        public void AverageSquaresColouredWithoutTitleMuf()
        {
            KeepMap("ES_MAP", "MUF_MAP.dat", () => RunLinux(main =>
            {
                ClearSpots();
                Spot("G4ABC", 50110, "EA8XYZ", "IO91VL", "IL18QI");
                Spot("DL1AAA", 50125, "I0ABC", "JO62QM", "JN61FW");
                SetMap("ES_MAP", m => { m.chkAverageDrawSquare = true; m.chkForceAllMode = false; m.chkTitleMuf = false; m.chkScaleCentrePoint = false;
                    m.cboSquareTransparancy = 255; m.boolLINES = true; m.lblMappingLine6mColour = "#0000FF"; m.cboLineWidth = 40; m.boolPOINTS = false; m.boolCENTRE = false;
                    m.chkDoGreyline = false; m.chkDoGreyFootprint = false; return m; });
                var map = Open(main, "Mapping", "MUF Mapping", typeof(frmMap));
                var pct = Drawn(map);
                // 50 MHz spots: squares of 31 MHz and more are yellow, orange or red, not the white of 0 MHz
                Func<int> banded = () => Count(pct.Image, Color.Yellow) + Count(pct.Image, Color.Orange) + Count(pct.Image, Color.Red);
                Assert.True(Until(() => banded() > 0, 30000), "white: " + Count(pct.Image, Color.White));
                // the spots' 6 m lines are drawn over the squares
                Assert.True(Count(pct.Image, Color.Blue) > 0, "no spot lines");
                CloseMap(map);
            }));
        }

        /// <summary>The FAI, Aurora and Generic maps draw their base map and spot layer.</summary>
        [Fact]
        public void OtherMapsDraw()
        {
            RunLinux(main =>
            {
                ClearSpots();
                Spot("G4ABC", 50110, "EA8XYZ", "IO91VL", "IL18QI");
                Spot("DL1AAA", 50125, "I0ABC", "JO62QM", "JN61FW");
                foreach (var node in new[] { "FAI Mapping", "Aurora Mapping", "Generic Mapping" })
                {
                    var map = Open(main, "Mapping", node, typeof(frmMap));
                    var pct = Drawn(map);
                    Assert.True(Drawn(pct.BackgroundImage) > 10000, node);
                    CloseMap(map);
                }
            });
        }

        /// <summary>Sets a map's stored settings through a change and gives back the old ones.</summary>
        private static clsMapping.MUF_MAPPING SetMap(string name, Func<clsMapping.MUF_MAPPING, clsMapping.MUF_MAPPING> change)
        {
            var old = SHARED_MAPPING.GetName(name, SHARED_MAPPING.cMpNl, true);
            SHARED_MAPPING.GetName(name, change(old), false);
            return old;
        }

        /// <summary>Zoom, re-centre, clear, save as an image, and autosave to a folder.</summary>
        [Fact]
        public void MapToolsZoomClearSave()
        {
            string dir = Path.Combine(Path.GetTempPath(), "w8maps" + Environment.TickCount) + "/";
            Directory.CreateDirectory(dir);
            string file = MapDir + "MUF_MAP.dat";
            byte[] saved = File.Exists(file) ? File.ReadAllBytes(file) : null;
            var old = SHARED_MAPPING.GetName("ES_MAP", SHARED_MAPPING.cMpNl, true);
            try
            {
                RunLinux(main =>
                {
                    ClearSpots();
                    Spot("G4ABC", 50110, "EA8XYZ", "IO91VL", "IL18QI");
                    SetMap("ES_MAP", m => { m.chkAutoSave = true; m.cboAutoSaveInterval = 2; m.txtAutoSaveFolder = dir; m.cboAutoSaveType = "png"; m.chkAutoSaveIncrement = false; return m; });
                    var map = Open(main, "Mapping", "MUF Mapping", typeof(frmMap));
                    var pct = Drawn(map);
                    // autosave on its timer
                    Assert.True(Until(() => File.Exists(dir + "ES_MAP_AutoSave.png"), 20000), "no autosave");
                    // zoom in: the picture grows
                    var size = pct.Size;
                    Call(map, "mnuZoomPlus_Click", null, EventArgs.Empty);
                    Assert.True(pct.Width > size.Width, pct.Size + " / " + size);
                    // re-centre on a clicked point redraws the map
                    var back = pct.BackgroundImage;
                    Call(map, "mnuDrawMapCentre_Click", null, EventArgs.Empty);
                    Assert.True(Until(() => pct.BackgroundImage != back, 30000), "no redraw on re-centre");
                    pct = Drawn(map);
                    // save as an image file
                    var dlg = Get<SaveFileDialog>(map, "dlgSaveFile");
                    dlg.FileName = dir + "saved.png";
                    Call(map, "dlgSaveFile_FileOk", null, new System.ComponentModel.CancelEventArgs());
                    Assert.True(File.Exists(dir + "saved.png"));
                    // clear the spots
                    Call(map, "mnuClear_Click", null, EventArgs.Empty);
                    Assert.True(Until(() => Drawn(pct.Image) == 0, 10000), "spots not cleared");
                    CloseMap(map);
                });
            }
            finally
            {
                SHARED_MAPPING.GetName("ES_MAP", old, false);
                if (saved != null) File.WriteAllBytes(file, saved); else File.Delete(file);
                Directory.Delete(dir, true);
            }
        }

        /// <summary>A change in the map settings window is saved to mapping/MUF_MAP.dat, the open map redraws
        /// with it, and the next start reads it back.</summary>
        [Fact]
        public void MapSettingsSaveAndRedraw()
        {
            string file = MapDir + "MUF_MAP.dat";
            byte[] saved = File.Exists(file) ? File.ReadAllBytes(file) : null;
            var old = SHARED_MAPPING.GetName("ES_MAP", SHARED_MAPPING.cMpNl, true);
            try
            {
                RunLinux(main =>
                {
                    var map = Open(main, "Mapping", "MUF Mapping", typeof(frmMap));
                    var pct = Drawn(map);
                    var set = Open(main, "MUF Mapping", "Settings", typeof(frmMapSettings));
                    Get<ComboBox>(set, "cboMapDistanceFromCentre").Text = "2000";
                    var back = pct.BackgroundImage;
                    Dialogs.Capture(() => Call(set, "cmdSave_Click", null, EventArgs.Empty));
                    Assert.True(Until(() => File.Exists(file) && File.ReadAllText(file).Contains("2000"), 20000), "not saved");
                    Assert.True(Until(() => pct.BackgroundImage != back, 30000), "map not redrawn");
                    Dialogs.Capture(() => set.Close());
                    CloseMap(map);
                });
                RunLinux(main => Assert.Equal(2000, SHARED_MAPPING.GetName("ES_MAP", SHARED_MAPPING.cMpNl, true).intDrawDistance));
            }
            finally
            {
                SHARED_MAPPING.GetName("ES_MAP", old, false);
                if (saved != null) File.WriteAllBytes(file, saved); else File.Delete(file);
            }
        }

        /// <summary>The F2 MUF window gives the short- and long-path MUF table for two locators.</summary>
        [Fact]
        public void F2MufTable()
        {
            RunLinux(main =>
            {
                var f2 = Open(main, "MUF Data", "F2 MUF Calc", typeof(frmMapF2Muf));
                Get<TextBox>(f2, "txtLocA").Text = "IO91VL";
                Get<TextBox>(f2, "txtLocB").Text = "FN20XR";
                Call(f2, "cmdMUF_Click", null, EventArgs.Empty);
                string table = Get<RichTextBox>(f2, "rtfDXC").Text;
                Assert.Contains("SP and LP", table);
                Assert.Matches(@"\d+\.\d", table.Substring(table.IndexOf("SP and LP")));
                Get<TextBox>(f2, "txtLocA").Text = "IO91WM"; Call(f2, "cmdMUF_Click", null, EventArgs.Empty);
                Assert.Matches(@"Short path analysis over a 558\dkm path Qtf 28[6-8]", Get<RichTextBox>(f2, "rtfDXC").Text);   // the bearing, not 0
                Dialogs.Capture(() => f2.Close());
            });
        }

        /// <summary>The map tool switches generic map 2 on in the menu tree and copies settings between maps.</summary>
        [Fact]
        public void MapToolSwitchesAndCopies()
        {
            string dyn = MapDir + "menu_map_dynamic.dat";
            byte[] saved = File.Exists(dyn) ? File.ReadAllBytes(dyn) : null;
            var old = SHARED_MAPPING.GetName("GEN2_MAP", SHARED_MAPPING.cMpNl, true);
            try
            {
                RunLinux(main =>
                {
                    var tool = Open(main, "Mapping", "Map Tool", typeof(frmMapTool));
                    var list = Get<ListView>(tool, "lstGenericMapView");
                    var item = list.Items.Cast<ListViewItem>().First(x => x.SubItems[1].Text == "Generic 2 Mapping");
                    item.Checked = !item.Checked;
                    bool on = item.Checked;
                    Assert.True(Until(() => File.Exists(dyn) && File.ReadAllText(dyn).Contains("Generic 2 Mapping") == on, 5000));
                    var a = Get<ComboBox>(tool, "cboMapA"); var b = Get<ComboBox>(tool, "cboMapB");
                    SetMap("GENERIC_MAP", m => { m.intDrawDistance = 1234; return m; });
                    a.Text = "Generic Mapping"; b.Text = "Generic 2 Mapping";
                    Call(tool, "cmdCopy_Click", null, EventArgs.Empty);
                    Assert.Equal(1234, SHARED_MAPPING.GetName("GEN2_MAP", SHARED_MAPPING.cMpNl, true).intDrawDistance);
                    item.Checked = !item.Checked;
                    Dialogs.Capture(() => tool.Close());
                });
            }
            finally
            {
                SHARED_MAPPING.GetName("GEN2_MAP", old, false);
                if (saved != null) File.WriteAllBytes(dyn, saved); else File.Delete(dyn);
            }
        }

        /// <summary>The date map's search draws the spots of the chosen date range, and none for a range without spots.</summary>
        [Fact]
        public void DateMapSearchUsesRange()
        {
            RunLinux(main =>
            {
                ClearSpots();
                Spot("G4MAP", 50110, "EA8XYZ", "IO91VL", "IL18QI");
                Spot("DL1AAA", 50125, "I0ABC", "JO62QM", "JN61FW");
                var map = Open(main, "Mapping", "Date Mapping", typeof(frmMap));
                Drawn(map);
                foreach (var (day, found) in new[] { (DateTime.UtcNow.ToString("yyyy-MM-dd"), "2 MUF Spots Found"), ("2001-01-01", "No MUF spots found!") })
                {
                    Get<TextBox>(map, "txtDateStart").Text = day; Get<TextBox>(map, "txtDateFinish").Text = day;
                    Get<TextBox>(map, "txtTimeStart").Text = "00:00"; Get<TextBox>(map, "txtTimeFinish").Text = "23:59";
                    // a search asked for while the map is busy is turned away: ask again
                    Assert.True(Until(() => { Call(map, "cmdSearch_Click", null, EventArgs.Empty); return Until(() => map.Text == found, 5000); }, 30000), day + ": " + map.Text);
                }
                CloseMap(map);
            });
        }

        /// <summary>The date map writes one picture per interval of the chosen range.</summary>
        [Fact]
        public void MultiMapWritesFrames()
        {
            string dir = Path.Combine(Path.GetTempPath(), "w8frames" + Environment.TickCount) + "/";
            Directory.CreateDirectory(dir);
            KeepMap("DATE_MAP", "DATE_MAP.dat", () => RunLinux(main =>
            {
                ClearSpots();
                Spot("G4ABC", 50110, "EA8XYZ", "IO91VL", "IL18QI");
                SetMap("DATE_MAP", m => { m.txtMultiMapPath = dir; return m; });
                var map = Open(main, "Mapping", "Date Mapping", typeof(frmMap));
                Drawn(map);
                Call(map, "mnuMultiMap_Click", null, EventArgs.Empty);
                string day = DateTime.UtcNow.ToString("yyyy-MM-dd");
                Get<TextBox>(map, "txtDateMultiStart").Text = day; Get<TextBox>(map, "txtDateMultiFinish").Text = day;
                Get<TextBox>(map, "txtTimeStartMulti").Text = "00:00"; Get<TextBox>(map, "txtTimeFinishMulti").Text = "23:59";
                Get<ComboBox>(map, "cboImageType").Text = "1-PNG";
                Get<ComboBox>(map, "cboInterval").Text = "720"; Get<ComboBox>(map, "cboMultiSpan").Text = "720";
                Get<CheckBox>(map, "chkMakeFiles").Checked = true; Get<CheckBox>(map, "chkMakeTif").Checked = false;
                Call(map, "cmdMultiMaps_Click", null, EventArgs.Empty);
                // a 12-hour interval over one day gives two frames
                Assert.True(Until(() => Directory.GetFiles(dir, "*_ES_0002.png").Length == 1, 60000), string.Join(",", Directory.GetFiles(dir)) + " " + map.Text);
                Assert.Single(Directory.GetFiles(dir, DateTime.UtcNow.ToString("yyyyMMdd") + "000000_ES_0001.png"));
                CloseMap(map);
            }));
            Directory.Delete(dir, true);
        }

        /// <summary>The astro settings of a generic map draw the planets and the constellations (astro/con_*.dat)
        /// on the map for a chosen moment.</summary>
        [Fact]
        public void AstroMapDrawsPlanetsAndConstellations()
        {
            KeepMap("GENERIC_MAP", "GENERIC_MAP.dat", () => RunLinux(main =>
            {
                ClearSpots();
                SetMap("GENERIC_MAP", m => { m.blnAstro = true; return m; });
                var map = Open(main, "Mapping", "Generic Mapping", typeof(frmMap));
                var pct = Drawn(map);
                var astro = Open(main, "Generic Mapping", "Astro", typeof(frmMapAstro));
                Get<ComboBox>(astro, "intDrawDistance").Text = "0";   // down to the horizon
                Get<CheckBox>(astro, "asAutoDraw").Checked = false;
                Get<CheckBox>(astro, "asPlanetDraw").Checked = true;
                Func<bool, (string, int)> draw = cons =>
                {
                    Get<CheckBox>(astro, "asConstDraw").Checked = cons;
                    Get<CheckBox>(astro, "asConstLabel").Checked = cons;
                    Call(astro, "cmdSave_Click", null, EventArgs.Empty);
                    Until(() => Get<Button>(astro, "cmdSave").Enabled, 10000);
                    Until(() => false, 2500);
                    Get<TextBox>(map, "txtDateStart").Text = Get<TextBox>(map, "txtDateFinish").Text = "2024-01-01";
                    Get<TextBox>(map, "txtTimeFinish").Text = "00:00";
                    map.Text = "";
                    Assert.True(Until(() => { Call(map, "cmdSearch_Click", null, EventArgs.Empty); return Until(() => map.Text.Contains("Object(s) Found"), 5000); }, 30000), map.Text);
                    return (map.Text, Drawn(pct.Image));
                };
                var (planets, without) = draw(false);
                var (same, with) = draw(true);
                Assert.Matches(@"^[1-9]\d* Object\(s\) Found", planets);
                Assert.Equal(planets, same);
                Assert.True(with > without + 300, without + " -> " + with);
                Dialogs.Capture(() => astro.Close());
                CloseMap(map);
            }));
        }

        /// <summary>The HF MUF settings of a generic map ("Generic Mapping" > "HfMUF") lay the MUF overlay on the map.</summary>
        [Fact]
        public void HfMufOverlayOnMap()
        {
            KeepMap("GENERIC_MAP", "GENERIC_MAP.dat", () => RunLinux(main =>
            {
                ClearSpots();
                SetMap("GENERIC_MAP", m => { m.blnAstro = false; return m; });
                var map = Open(main, "Mapping", "Generic Mapping", typeof(frmMap));
                var pct = Drawn(map);
                Assert.True(Drawn(pct.Image) < 20000);
                var f2 = Open(main, "Generic Mapping", "HfMUF", typeof(frmMapF2Muf));
                Get<CheckBox>(f2, "blnF2Live").Checked = true;
                Get<ComboBox>(f2, "strF2Type").Text = "Colours";
                Call(f2, "cmdSave_Click", null, EventArgs.Empty);
                // the coloured MUF squares cover the map
                Image seen = null; int px = 0;
                Assert.True(Until(() => pct.Image == seen ? false : (px = Drawn(seen = pct.Image)) > 50000, 60000), "no overlay: " + px);
                Dialogs.Capture(() => f2.Close());
                CloseMap(map);
            }));
        }

        /// <summary>Ticked in the aurora map's settings, the home aurora zone is drawn on the map; the logbook's
        /// squares and lines file (mapping/RAU_LOGGER.txt, sent under a map name the logbook offers) is drawn on the MUF map.</summary>
        [Fact]
        public void AuroraZoneAndLogbookOnMap()
        {
            string log = MapDir + "RAU_LOGGER.txt";
            bool logger = publish_data.LOGGER_ON;
            // pixels that differ between a copy taken before and the picture now
            Func<Bitmap, Image, int> diff = (x, b) =>
            {
                using Bitmap y = new Bitmap(b);
                int n = 0;
                for (int j = 0; j < x.Height; j += 2) for (int i = 0; i < x.Width; i += 2) if (x.GetPixel(i, j) != y.GetPixel(i, j)) n++;
                return n;
            };
            try
            {
                KeepMap("AU_MAP", "AURORA_MAP.dat", () => RunLinux(main =>
                {
                    // the aurora map's home aurora zone
                    var map = Open(main, "Mapping", "Aurora Mapping", typeof(frmMap));
                    var pct = Drawn(map);
                    var set = Open(main, "Aurora Mapping", "Settings", typeof(frmMapSettings));
                    Get<CheckBox>(set, "blnHomeAuTriangle").Checked = true;
                    var spots = pct.Image; var spots0 = new Bitmap(spots);
                    Dialogs.Capture(() => Call(set, "cmdSave_Click", null, EventArgs.Empty));
                    Assert.True(Until(() => pct.Image != spots && diff(spots0, pct.Image) > 1000, 60000), "no aurora zone: " + diff(spots0, pct.Image));
                    Dialogs.Capture(() => set.Close());
                    CloseMap(map);
                    map = Open(main, "Mapping", "MUF Mapping", typeof(frmMap));
                    pct = Drawn(map);
                    // the logbook's "Sqr to map" and "Qso to map" files
                    publish_data.LOGGER_ON = true;   // the logbook is open
                    foreach (var (type, text, seen) in new[] { ("SQR", "JO62QM\r\nIO91VL\r\n", "2 squares drawn"), ("LINE", "IO91VL,JO62QM\r\n", "1 paths drawn") })
                    {
                        File.WriteAllText(log, text);
                        Assert.True(Until(() => { Dialogs.Capture(() => publish_data.Raise_LOGGER_TO_MAP(log, type, "ES_MAP")); return Until(() => map.Text.StartsWith(seen), 5000); }, 30000), type + ": " + map.Text);
                    }
                    CloseMap(map);
                }));
            }
            finally { File.Delete(log); publish_data.LOGGER_ON = logger; }
        }

        /// <summary>Aurora area of a station pair south of the equator (45S 170E and 40S 175E, 1000 km), as the aurora
        /// map fills it for each pair: its outline is found as for a pair in the north (55N 0E and 52N 5E).</summary>
        [Fact]
        public void AuroraAreaOfSouthernPair()
        {
            double r = Math.PI / 180;
            var m = new clsMapping.MUF_MAPPING { MaxAuQRB = 1000 };
            using var bmp = new Bitmap(800, 400);
            using var g = Graphics.FromImage(bmp);
            var au = new AURORA_MAPPING();
            Assert.NotNull(au.STATION_A_B_POTENTIAL_POINTS(55 * r, 0, 52 * r, 5 * r, 800, 400, 1f, 50 * r, 0, g, m));
            PointF[] south = au.STATION_A_B_POTENTIAL_POINTS(-45 * r, 170 * r, -40 * r, 175 * r, 800, 400, 1f, -40 * r, 170 * r, g, m);
            Assert.NotNull(south);
            Assert.True(south.Length > 100, south.Length.ToString());
        }

        /// <summary>Map detail fill (islands, lakes): the last line of the array is filled like the others.</summary>
        [Fact]
        public void MapDetailFillsTheLastLine()
        {
            double r = Math.PI / 180;
            // one island, a square of 20 degrees around the centre (0,0); rows [1]=line id, [2]=quality, [3]=lat, [4]=lon
            var arr = new double[,] { { 2, 1, 1, -10 * r, -10 * r }, { 2, 1, 1, -10 * r, 10 * r }, { 2, 1, 1, 10 * r, 10 * r }, { 2, 1, 1, 10 * r, -10 * r } };
            var m = new clsMapping.MUF_MAPPING { lblMappingLineIsland = "#FF0000", intMapQuality = 0, intDrawDistance = 20000, intZoomLevel = 1 };
            using var bmp = new Bitmap(400, 400);
            new FILL_MAP_DETAIL().FILL_INTO_MAP_DETAIL_ARRAY_DATA(400, 400, bmp, "2", ref arr, 0, 0, m);
            Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(200, 200).ToArgb());
        }

        /// <summary>Prefixes on the map: a prefix within the draw distance is written, one beyond it is not.</summary>
        [Fact]
        public void PrefixesOnlyWithinDrawDistance()
        {
            var m = new clsMapping.MUF_MAPPING { lblMappingTextPrefixColour = "#000000", intDrawDistance = 2000, intZoomLevel = 1 };
            double r = Math.PI / 180;
            Func<string, string, string, int> draw = (pfx, lat, lon) =>
            {
                var arr = new string[1, 16];
                arr[0, 0] = pfx; arr[0, 1] = lat; arr[0, 2] = lon; arr[0, 15] = "";
                using var bmp = new Bitmap(800, 800);
                var g = Graphics.FromImage(bmp);
                new TEXT_FOR_MAPS().WRITE_PREFIXES(arr, 51.5 * r, 0, m, ref g, 800, 800);
                g.Dispose();
                return Drawn(bmp);
            };
            // G (52N 1W) is about 80 km from the centre (51.5N 0), SV (35N 30E) about 2900 km, still on the picture
            var xy = new XY_CONVERSIONS().LATLON_CONVERT_TO_XY_PT(35 * r, 30 * r, 51.5 * r, 0, 1, 800, 800);
            Assert.InRange(xy.X, 50, 750); Assert.InRange(xy.Y, 50, 750);
            Assert.True(draw("G", "52000", "-1000") > 0);
            Assert.Equal(0, draw("SV", "35000", "30000"));
        }
    }
}
