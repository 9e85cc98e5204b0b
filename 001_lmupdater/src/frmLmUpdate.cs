/*
 * Presents a two-button window that applies an update to the main application in the program's
 * base directory and then launches it. Either button calls UPDATE_APP with a 64-bit flag and
 * closes the form afterwards. UPDATE_APP first reads a settings file to choose a route. The Linux
 * route downloads and extracts archives with wget and 7za and swaps in the 64-bit executable. The
 * Windows route runs a self-extracting update and, for 64-bit, moves the 32-bit executable and
 * SQLite libraries aside and the 64-bit copies into the standard names. Every path is built from
 * the base directory, and errors are shown in message boxes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;


namespace lm_updater
{
    public class frmLmUpdate : Form
    {
        /// <summary>
        /// Holds designer-created components; Dispose releases them when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button cmdUpdate32;
        private System.Windows.Forms.Button cmdUpdate64;
        private System.Windows.Forms.Label Label1;

        public frmLmUpdate()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Runs the update with the 32-bit files left in place. Close sits in finally so the form
        /// closes even on error, which ends ShowDialog in Main and so ends the program.
        /// </summary>
        private void cmdUpdate32_Click(object sender, EventArgs e)
        {
            try
            {
                 UPDATE_APP(false);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            finally 
            {                
                Close();
            }
        }

        /// <summary>
        /// Same as the 32-bit handler but passes true, so UPDATE_APP also swaps the 64-bit files
        /// into the standard names before the launch.
        /// </summary>
        private void cmdUpdate64_Click(object sender, EventArgs e)
        {
            try
            {
               
                UPDATE_APP(true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            finally
            {            
                
                Close();
            }
        }

        /// <summary>
        /// Each path is the base directory plus a file name; the *_32 and *_64 names are the slots
        /// the renames below move files between.
        /// </summary>
        private void UPDATE_APP(bool is64)
        {
            try
                {
                    // Default installer name, replaced below by the V73 installer when that file
                    // exists.
                    string update = AppDomain.CurrentDomain.BaseDirectory.ToString() + "V72_updates.exe";
                    string main_app = AppDomain.CurrentDomain.BaseDirectory.ToString() + "Live_MUF.exe";
                    string main_app_32 = AppDomain.CurrentDomain.BaseDirectory.ToString() + "Live_MUF32.exe";
                    string main_app_64 = AppDomain.CurrentDomain.BaseDirectory.ToString() + "Live_MUF64.exe";

                    string map_interop_bin = AppDomain.CurrentDomain.BaseDirectory.ToString() + "SQLite.Interop.dll";
                    string map_sqlite = AppDomain.CurrentDomain.BaseDirectory.ToString() + "System.Data.SQLite.dll";

                    string map_interop_bin_32 = AppDomain.CurrentDomain.BaseDirectory.ToString() + "SQLite.Interop32.dll";
                    string map_sqlite_32 = AppDomain.CurrentDomain.BaseDirectory.ToString() + "System.Data.SQLite32.dll";

                    string map_interop_bin_64 = AppDomain.CurrentDomain.BaseDirectory.ToString() + "SQLite.Interop64.dll";
                    string map_sqlite_64 = AppDomain.CurrentDomain.BaseDirectory.ToString() + "System.Data.SQLite64.dll";

                    // Selects the route; it stays false if the settings file is missing or cannot
                    // be read.
                    bool is_linux_dlls = false;
                    string bf_linux_dash = "";
                    
                    try
                    {
                        if (System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory.ToString() + "dat_files/user_details.dat"))
                        {
                            string[] luser_details = System.IO.File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory.ToString() + "dat_files/user_details.dat");

                            // The 18th line (index 17) of the settings file is the switch. After
                            // upper-casing, any line containing TRUE counts, e.g. " true" becomes
                            // "TRUE" and matches at 0. A file with fewer than 18 lines throws
                            // here, the catch shows the error, and the Windows route runs.
                            if (luser_details[17].ToUpper().Trim().IndexOf("TRUE") > -1)
                            {
                                is_linux_dlls = true;
                            }
                        }
                    }
                    catch (Exception error)
                    {
                        MessageBox.Show(error.ToString());
                    }


                    if (is_linux_dlls)
                    {
                        try
                        {
                            // Builds a shell-style script of the same steps that run below and
                            // writes it to lin_ud1 in the base directory; Convert.ToChar(34) puts
                            // a double quote around each echo text. This code writes the script
                            // but starts each step directly as its own process.
                            System.Text.StringBuilder bf_lines = new System.Text.StringBuilder();
                            bf_lines.AppendLine("echo " + Convert.ToChar(34).ToString() + "........Root path where Live MUF lives........" + Convert.ToChar(34).ToString());
                            bf_lines.AppendLine("cd " + AppDomain.CurrentDomain.BaseDirectory.ToString());
                            bf_lines.AppendLine("sleep 2");

                            bf_lines.AppendLine("echo " + Convert.ToChar(34).ToString() + "........Download new update from PRIRARIX........" + Convert.ToChar(34).ToString());
                            bf_lines.AppendLine("wget -N https://updates.example/soft/downloads/V73_updates.exe");

                            bf_lines.AppendLine("echo " + Convert.ToChar(34).ToString() + "........Download linux dll from PRIRARIX........" + Convert.ToChar(34).ToString());
                            bf_lines.AppendLine("wget -N https://updates.example/soft/downloads/lm7_linux_dll.exe");

                            bf_lines.AppendLine("echo " + Convert.ToChar(34).ToString() + "........Extract new exe etc over the top of the old files........" + Convert.ToChar(34).ToString());
                            bf_lines.AppendLine(@"7za x -y V73_updates.exe");
                            bf_lines.AppendLine("sleep 2");

                            bf_lines.AppendLine("echo " + Convert.ToChar(34).ToString() + "........Extract linux dlls over Windows dlls........" + Convert.ToChar(34).ToString());
                            bf_lines.AppendLine(@"7za x -y lm7_linux_dll.exe");

                            bf_lines.AppendLine();

                            bf_linux_dash = AppDomain.CurrentDomain.BaseDirectory.ToString() + "lin_ud1";

                            System.IO.File.WriteAllText(bf_linux_dash, bf_lines.ToString());

                            // One ProcessStartInfo is reused for the four steps, with FileName and
                            // Arguments reset each time. WorkingDirectory is the base directory,
                            // so downloads and extracted files land beside the application. Each
                            // step waits for exit so the next step sees its result.
                            System.Diagnostics.ProcessStartInfo P_INFO_linux_dash = new System.Diagnostics.ProcessStartInfo();

                            P_INFO_linux_dash.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory.ToString();
                            P_INFO_linux_dash.FileName = "wget";
                            // wget -N downloads only when the remote copy is newer than the local
                            // file.
                            P_INFO_linux_dash.Arguments = " -N https://updates.example/soft/downloads/V73_updates.exe ";


                            // Each step runs only if the script file exists, which holds once
                            // WriteAllText has succeeded.
                            if (System.IO.File.Exists(bf_linux_dash))
                            {
                                using (System.Diagnostics.Process proc_linux_dash = System.Diagnostics.Process.Start(P_INFO_linux_dash))
                                {
                                    proc_linux_dash.WaitForExit();
                                }
                            }

                            P_INFO_linux_dash.FileName = "wget";
                            P_INFO_linux_dash.Arguments = " -N https://updates.example/soft/downloads/lm7_linux_dll.exe ";


                            if (System.IO.File.Exists(bf_linux_dash))
                            {
                                using (System.Diagnostics.Process proc_linux_dash = System.Diagnostics.Process.Start(P_INFO_linux_dash))
                                {
                                    proc_linux_dash.WaitForExit();
                                }
                            }


                            // 7za x -y extracts with full paths and answers yes to every overwrite
                            // prompt, so the archive's files replace the old ones.
                            P_INFO_linux_dash.FileName = "7za";
                            P_INFO_linux_dash.Arguments = " x -y V73_updates.exe ";

                            if (System.IO.File.Exists(bf_linux_dash))
                            {
                                using (System.Diagnostics.Process proc_linux_dash = System.Diagnostics.Process.Start(P_INFO_linux_dash))
                                {
                                    proc_linux_dash.WaitForExit();
                                }
                            }
                         

                            P_INFO_linux_dash.FileName = "7za";
                            P_INFO_linux_dash.Arguments = " x -y lm7_linux_dll.exe ";

                            if (System.IO.File.Exists(bf_linux_dash))
                            {
                                using (System.Diagnostics.Process proc_linux_dash = System.Diagnostics.Process.Start(P_INFO_linux_dash))
                                {
                                    proc_linux_dash.WaitForExit();
                                }
                            }


                           
                          
                            // Only the executable is swapped on this route; the SQLite files are
                            // not renamed here.
                            if (is64 && System.IO.File.Exists(main_app_64))
                            {
                                // The old 32-bit copy is deleted first because FileInfo.MoveTo
                                // throws when the destination already exists.
                                if (System.IO.File.Exists(main_app))
                                {
                                    if (System.IO.File.Exists(main_app_32))
                                    {
                                        System.IO.File.Delete(main_app_32);
                                    }

                                    System.IO.FileInfo fi = new System.IO.FileInfo(main_app);

                                    fi.MoveTo(main_app_32);

                                }

                                System.IO.FileInfo fi1 = new System.IO.FileInfo(main_app_64);

                                fi1.MoveTo(main_app);

                            }
        

                            System.Diagnostics.Process.Start(main_app);


                            // Returns after the launch so the Windows route does not run. The
                            // return after the catch likewise stops it when any Linux step throws.
                            return;


                       

                        }
                        catch (Exception error)
                        {
                            MessageBox.Show(error.ToString());
                        }

                        return;
                    }


                    







                    // The V73 installer is used in place of the default V72 one whenever the V73
                    // file exists.
                    if (System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory.ToString() + "V73_updates.exe"))
                    {
                        update = AppDomain.CurrentDomain.BaseDirectory.ToString() + "V73_updates.exe";
                    }

                    // Runs the installer and waits for it, so its files are in place before the
                    // renames. With no installer present, the swap and the launch still go ahead.
                    if (System.IO.File.Exists(update))
                    {
                        using (System.Diagnostics.Process p1 = System.Diagnostics.Process.Start(update))
                        {
                            p1.WaitForExit();
                        }
                    }


                    // Swap example: with main_app, main_app_64 and an old main_app_32 present, the
                    // old main_app_32 is deleted, main_app becomes main_app_32, and main_app_64
                    // becomes main_app. On the 32-bit button, or if main_app_64 is absent, nothing
                    // is renamed.
                    if (is64 && System.IO.File.Exists(main_app_64))
                    {
                        if (System.IO.File.Exists(main_app))
                        {
                            if (System.IO.File.Exists(main_app_32))
                            {
                                System.IO.File.Delete(main_app_32);
                            }

                            System.IO.FileInfo fi = new System.IO.FileInfo(main_app);

                            fi.MoveTo(main_app_32);

                        }

                        System.IO.FileInfo fi1 = new System.IO.FileInfo(main_app_64);

                        fi1.MoveTo(main_app);


                        // The SQLite interop and managed libraries are swapped the same way as the
                        // executable.
                        if (System.IO.File.Exists(map_interop_bin))
                        {
                            if (System.IO.File.Exists(map_interop_bin_32))
                            {
                                System.IO.File.Delete(map_interop_bin_32);
                            }

                            System.IO.FileInfo fi = new System.IO.FileInfo(map_interop_bin);

                            fi.MoveTo(map_interop_bin_32);

                        }

                        // Runs whether or not map_interop_bin existed. If map_interop_bin_64 is
                        // missing, MoveTo throws, the outer catch shows the error, and the main
                        // app is not started; renames already made stay in place.
                        System.IO.FileInfo fi3 = new System.IO.FileInfo(map_interop_bin_64);

                        fi3.MoveTo(map_interop_bin);

                        //sqlite
                        if (System.IO.File.Exists(map_sqlite))
                        {
                            if (System.IO.File.Exists(map_sqlite_32))
                            {
                                System.IO.File.Delete(map_sqlite_32);
                            }

                            System.IO.FileInfo fi = new System.IO.FileInfo(map_sqlite);

                            fi.MoveTo(map_sqlite_32);

                        }

                        System.IO.FileInfo fi4 = new System.IO.FileInfo(map_sqlite_64);

                        fi4.MoveTo(map_sqlite);
                    }       

                    // only starts up MAIN app
                    System.Diagnostics.Process.Start(main_app);
                }
                catch (Exception error)
                {
                    // Any failure on the Windows route ends here, so the main app is not launched
                    // after an error.
                    MessageBox.Show(error.ToString());
                }
        }

        /// <summary>
        /// Designer components are released only on explicit disposal. base.Dispose sits in finally
        /// so the form's own resources are released even if that step throws.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Designer layout: the 32-bit button sits above the explanatory label and the 64-bit
        /// button below it, each wired to its click handler. The label text and the icon come from
        /// the form's resources.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLmUpdate));
            this.cmdUpdate32 = new System.Windows.Forms.Button();
            this.cmdUpdate64 = new System.Windows.Forms.Button();
            this.Label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cmdUpdate32
            // 
            this.cmdUpdate32.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.cmdUpdate32.FlatAppearance.BorderSize = 5;
            this.cmdUpdate32.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdUpdate32.ForeColor = System.Drawing.Color.Navy;
            this.cmdUpdate32.Location = new System.Drawing.Point(12, 12);
            this.cmdUpdate32.Name = "cmdUpdate32";
            this.cmdUpdate32.Size = new System.Drawing.Size(334, 66);
            this.cmdUpdate32.TabIndex = 0;
            this.cmdUpdate32.Text = "MS ACCESS/SQLITE/MYSQL/SQL SERVER VERSION\r\n(32 bit operating system only! i.e. XP Professional)\r\nClick here if Live MUF is NOT OPEN";
            this.cmdUpdate32.UseVisualStyleBackColor = false;
            this.cmdUpdate32.Click += new System.EventHandler(this.cmdUpdate32_Click);
            // 
            // cmdUpdate64
            // 
            this.cmdUpdate64.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            this.cmdUpdate64.FlatAppearance.BorderSize = 5;
            this.cmdUpdate64.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdUpdate64.ForeColor = System.Drawing.Color.Maroon;
            this.cmdUpdate64.Location = new System.Drawing.Point(12, 196);
            this.cmdUpdate64.Name = "cmdUpdate64";
            this.cmdUpdate64.Size = new System.Drawing.Size(334, 65);
            this.cmdUpdate64.TabIndex = 1;
            this.cmdUpdate64.Text = "SQLITE/MYSQL/SQL SERVER VERSION \r\n(64 bit operating system only! i.e. Vista-64)\r\nClick here if Live MUF is NOT OPEN";
            this.cmdUpdate64.UseVisualStyleBackColor = false;
            this.cmdUpdate64.Click += new System.EventHandler(this.cmdUpdate64_Click);
            // 
            // Label1
            // 
            this.Label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label1.Location = new System.Drawing.Point(13, 85);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(333, 108);
            this.Label1.TabIndex = 2;
            this.Label1.Text = resources.GetString("Label1.Text");
            // 
            // frmLmUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 273);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.cmdUpdate64);
            this.Controls.Add(this.cmdUpdate32);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLmUpdate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Live MUF updater";
            this.ResumeLayout(false);
        }

    }
}
