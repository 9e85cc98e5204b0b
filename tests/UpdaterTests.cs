using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace LiveMufTests
{
    public class UpdaterTests
    {
        private static readonly string BaseDir = AppDomain.CurrentDomain.BaseDirectory;

        private static Button UpdateButton(lm_updater.frmLmUpdate form, string name) =>
            (Button)typeof(lm_updater.frmLmUpdate).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

        private static void Run(string file, string args, string dir)
        {
            using (var p = Process.Start(new ProcessStartInfo(file, args) { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true }))
            {
                p.StandardOutput.ReadToEnd();
                p.WaitForExit();
            }
        }

        private static int[] MainProgramProcesses() =>
            Directory.GetDirectories("/proc").Select(d => Path.GetFileName(d)).Where(n => n.All(char.IsDigit))
                .Where(n => { try { return File.ReadAllText("/proc/" + n + "/cmdline").Contains(BaseDir + "Live_MUF.exe"); } catch { return false; } })
                .Select(int.Parse).ToArray();

        [Fact]
        public void Linux_update_fetches_extracts_and_starts_main_program()
        {
            // the update site's stand-in serves this folder (.ci/run starts it); the update holds one new file
            string downloads = Path.Combine(Environment.GetEnvironmentVariable("UPDATE_SITE"), "soft/downloads");
            string content = Path.Combine(Path.GetTempPath(), "lm_update_content");
            Directory.CreateDirectory(downloads);
            Directory.CreateDirectory(content);
            string stamp = Guid.NewGuid().ToString();
            File.WriteAllText(Path.Combine(content, "update_marker.txt"), stamp);
            foreach (string archive in new[] { "V73_updates.exe", "lm7_linux_dll.exe" })
            {
                File.Delete(Path.Combine(downloads, archive));
                File.Delete(Path.Combine(BaseDir, archive));
                Run("7za", "a -bd " + Path.Combine(downloads, archive) + " update_marker.txt", content);
            }
            Directory.CreateDirectory(Path.Combine(BaseDir, "dat_files"));
            string[] details = Enumerable.Repeat("", 18).ToArray();
            details[17] = "True";
            File.WriteAllLines(Path.Combine(BaseDir, "dat_files/user_details.dat"), details);
            foreach (int pid in MainProgramProcesses()) Process.GetProcessById(pid).Kill();

            var form = new lm_updater.frmLmUpdate();
            form.Show();
            var shown = Dialogs.Capture(() => UpdateButton(form, "cmdUpdate32").PerformClick());

            Assert.Empty(shown);
            Assert.Equal(stamp, File.ReadAllText(Path.Combine(BaseDir, "update_marker.txt")));
            int[] started = new int[0];
            for (int i = 0; i < 50 && started.Length == 0; i++) { Thread.Sleep(100); started = MainProgramProcesses(); }
            Assert.NotEmpty(started);
            foreach (int pid in started) Process.GetProcessById(pid).Kill();
            File.Delete(Path.Combine(BaseDir, "dat_files/user_details.dat"));
            File.Delete(Path.Combine(BaseDir, "dat_files/lock.dat"));
        }

        [Fact]
        public void Without_user_details_the_Windows_64_path_keeps_and_starts_the_main_program()
        {
            File.Delete(Path.Combine(BaseDir, "dat_files/user_details.dat"));
            File.Delete(Path.Combine(BaseDir, "V72_updates.exe"));
            File.Delete(Path.Combine(BaseDir, "V73_updates.exe"));
            foreach (int pid in MainProgramProcesses()) Process.GetProcessById(pid).Kill();
            File.Delete(Path.Combine(BaseDir, "Live_MUF32.exe"));
            var form = new lm_updater.frmLmUpdate();
            form.Show();
            List<string> shown;
            try
            {
                shown = Dialogs.Capture(() => UpdateButton(form, "cmdUpdate64").PerformClick());
            }
            finally
            {
                // put the main program back should the 64 bit path have moved it aside
                if (File.Exists(Path.Combine(BaseDir, "Live_MUF32.exe")) && !File.Exists(Path.Combine(BaseDir, "Live_MUF.exe")))
                    File.Move(Path.Combine(BaseDir, "Live_MUF32.exe"), Path.Combine(BaseDir, "Live_MUF.exe"));
            }

            // no Live_MUF64.exe beside it: the main program stays where it is and is started
            Assert.Empty(shown);
            Assert.False(File.Exists(Path.Combine(BaseDir, "Live_MUF32.exe")));
            int[] started = new int[0];
            for (int i = 0; i < 50 && started.Length == 0; i++) { Thread.Sleep(100); started = MainProgramProcesses(); }
            Assert.NotEmpty(started);
            foreach (int pid in started) Process.GetProcessById(pid).Kill();
            File.Delete(Path.Combine(BaseDir, "dat_files/lock.dat"));
        }

        [Fact]
        public void Linux_64_update_without_64_bit_exe_keeps_and_starts_main_program()
        {
            // the update holds no Live_MUF64.exe: the 64 bit button must leave Live_MUF.exe in place and start it
            string downloads = Path.Combine(Environment.GetEnvironmentVariable("UPDATE_SITE"), "soft/downloads");
            string content = Path.Combine(Path.GetTempPath(), "lm_update_content");
            Directory.CreateDirectory(downloads);
            Directory.CreateDirectory(content);
            File.WriteAllText(Path.Combine(content, "update_marker.txt"), Guid.NewGuid().ToString());
            foreach (string archive in new[] { "V73_updates.exe", "lm7_linux_dll.exe" })
            {
                File.Delete(Path.Combine(downloads, archive));
                File.Delete(Path.Combine(BaseDir, archive));
                Run("7za", "a -bd " + Path.Combine(downloads, archive) + " update_marker.txt", content);
            }
            Directory.CreateDirectory(Path.Combine(BaseDir, "dat_files"));
            string[] details = Enumerable.Repeat("", 18).ToArray();
            details[17] = "True";
            File.WriteAllLines(Path.Combine(BaseDir, "dat_files/user_details.dat"), details);
            foreach (int pid in MainProgramProcesses()) Process.GetProcessById(pid).Kill();
            File.Delete(Path.Combine(BaseDir, "Live_MUF32.exe"));

            var form = new lm_updater.frmLmUpdate();
            form.Show();
            List<string> shown;
            try
            {
                shown = Dialogs.Capture(() => UpdateButton(form, "cmdUpdate64").PerformClick());
            }
            finally
            {
                if (File.Exists(Path.Combine(BaseDir, "Live_MUF32.exe")) && !File.Exists(Path.Combine(BaseDir, "Live_MUF.exe")))
                    File.Move(Path.Combine(BaseDir, "Live_MUF32.exe"), Path.Combine(BaseDir, "Live_MUF.exe"));
                File.Delete(Path.Combine(BaseDir, "dat_files/user_details.dat"));
            }

            Assert.Empty(shown);
            Assert.False(File.Exists(Path.Combine(BaseDir, "Live_MUF32.exe")));
            int[] started = new int[0];
            for (int i = 0; i < 50 && started.Length == 0; i++) { Thread.Sleep(100); started = MainProgramProcesses(); }
            Assert.NotEmpty(started);
            foreach (int pid in started) Process.GetProcessById(pid).Kill();
            File.Delete(Path.Combine(BaseDir, "dat_files/lock.dat"));
        }
    }
}
