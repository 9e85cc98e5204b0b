/*
 * Process control, version text and a shared table of named thread priorities. STOP_SERVICE and
 * START_SERVICE scan the running processes by name to kill or launch a program, and both log
 * failures through ERROR_THINGS.ERR_HND instead of throwing. The static arrMufPriorities list is
 * built once by SetNames and is read or updated only through GetPriority, under its SyncRoot lock,
 * so callers on different threads share one table. string_priority turns the words in
 * strPriorityNames back into ThreadPriority values.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Threading;
using System.Diagnostics;

namespace Live_MUF
{
    public class APP_THINGS
    {
        /// <summary>
        /// Kills every process whose name equals App_Part_name (ignoring case). When none has that
        /// exact name, kills only the first process whose name contains App_Part_name.
        /// </summary>
        public void STOP_SERVICE(string App_Part_name)
        {
            try
            {
                // allow the change settings window to shutdown RBNSPOTS
                Process root;
                root = null;
                bool blnKilled = false;

                // prefer processes whose name is exactly App_Part_name
                foreach (Process proc in Process.GetProcesses())
                {
                    // Exact names are compared without case, so a part name "notepad" also matches
                    // "Notepad"; every exact match is killed, not only the first.
                    if (string.Equals(proc.ProcessName, App_Part_name, StringComparison.OrdinalIgnoreCase))
                    {
                        proc.Kill();
                        blnKilled = true;
                    }
                }

                // Returning here keeps the looser substring search below from running once an
                // exact match has been handled.
                if (blnKilled)
                {
                    return;
                }

                foreach (Process proc in Process.GetProcesses())
                {
                    root = proc;

                    // The fallback is a case-sensitive substring test and stops after the first
                    // hit, so for part name "SPOT" a process "MySPOTS" is killed but "myspots" is
                    // not.
                    if ((root.ProcessName.IndexOf(App_Part_name) > -1))
                    {
                        root.Kill();
                        break;

                    }
                }
            }
            catch (Exception ex)
            {
                ERROR_THINGS eRR_THINGS = new ERROR_THINGS();
                eRR_THINGS.ERR_HND("APP.STOP_SERVICE(" + ex.ToString() + ")");
            }
        }

        public void START_SERVICE(string App_Part_name, string App_path)
        {
            try
            {
                // restart RBNSPOTS on change settings close

                bool blnAlreadyThere = false;

                // check whether the process is already running
                foreach (Process proc in Process.GetProcesses())
                {

                    // Any process whose name contains App_Part_name, case-sensitively, counts as
                    // already running; the program at App_path is then not started at all,
                    // otherwise it is started once per call.
                    if ((proc.ProcessName.IndexOf(App_Part_name) > -1))
                    {
                        blnAlreadyThere = true;
                    }
                }

                if (blnAlreadyThere == false)
                {
                    Process.Start(@App_path);
                }

            }

            catch (Exception ex)
            {
                ERROR_THINGS eRR_THINGS = new ERROR_THINGS();
                eRR_THINGS.ERR_HND("APP.START_SERVICE(" + ex.ToString() + ")");
            }
        }

        public string Version_Details()
        {
            try
            {


                return Application.ProductName + ' ' + Application.ProductVersion + " (.net Framework " + FILE_THINGS.clsFILE_PATHS.intFrameworkMajor.ToString() + "." + FILE_THINGS.clsFILE_PATHS.intFrameworkMinor.ToString() + ")";
            }
            catch (Exception ex)
            {
                ERROR_THINGS eRR_THINGS = new ERROR_THINGS();
                eRR_THINGS.ERR_HND("Version_Details(" + ex.ToString() + ")");
                // An empty string, not null, is returned after the error is logged.
                return "";
            }
        }

        /// <summary>
        /// Ordered from highest to lowest, and each entry is a word that string_priority
        /// recognises.
        /// </summary>
        public string[] strPriorityNames = { "Highest", "AboveNormal", "Normal", "BelowNormal", "Lowest" };
        /// <summary>
        /// A reference type holding one name/priority pair; because the ArrayList stores
        /// references, the cast in GetPriority's set branch changes the stored entry in place
        /// rather than a copy.
        /// </summary>
        public class MUF_PRIORITIES
        {
            internal app_priorities app_priorities;

            public MUF_PRIORITIES(ThreadPriority thpApp, string strApp)
            {
                this.app_priorities.thpApp = thpApp;
                this.app_priorities.strApp = strApp;
            }


        }
        /// <summary>
        /// Payload of MUF_PRIORITIES; as a struct it lives inside its owner object and is changed
        /// through the owner's field.
        /// </summary>
        public struct app_priorities
        {
            public ThreadPriority thpApp;
            public string strApp;
        }

        /// <summary>
        /// Built once when the class is first used, with four entries, APP, NET, CALC and MAP, all
        /// starting at Normal.
        /// </summary>
        static ArrayList arrMufPriorities = SetNames();
        /// <summary>
        /// Acts as getter or setter depending on bGet. With bGet true it returns the stored
        /// priority for sNme, or myval1 when no entry matches; with bGet false it stores myval1 on
        /// the matching entry and returns myval1. Names match with case ignored and spaces removed
        /// from sNme, so "c a l c" finds CALC. Example: GetPriority("CALC", ThreadPriority.Highest,
        /// false) followed by GetPriority("calc") returns Highest.
        /// </summary>
        public static ThreadPriority GetPriority(string sNme, ThreadPriority myval1 = ThreadPriority.Normal, bool bGet = true)
        {


            object voSyncObject;
            if (bGet)
            {
                try
                {
                    voSyncObject = arrMufPriorities.SyncRoot;
                    bool bState = false;
                    try
                    {
                        // Enter with the ref flag sets bState only once the lock is held, so the
                        // finally block releases only a lock that was actually taken.
                        System.Threading.Monitor.Enter(voSyncObject, ref bState);

                        foreach (APP_THINGS.MUF_PRIORITIES root in arrMufPriorities)
                        {

                            if ((root.app_priorities.strApp.ToLower() == sNme.Replace(" ", "").ToLower()))
                            {
                                myval1 = root.app_priorities.thpApp;
                                break;
                            }
                        }
                    }
                    finally
                    {
                        if ((bState == true))
                        {
                            System.Threading.Monitor.Exit(voSyncObject);
                        }
                    }


                }
                catch (Exception ex)
                {
                    // An error such as a null sNme is logged and myval1 is returned as passed in.
                    ERROR_THINGS eRR_THINGS = new ERROR_THINGS();
                    eRR_THINGS.ERR_HND("PRIORITIES.GetName.GET(" + ex.ToString() + ")");
                }
            }
            else
            {
                try
                {

                    voSyncObject = arrMufPriorities.SyncRoot;
                    bool bState = false;
                    try
                    {
                        System.Threading.Monitor.Enter(voSyncObject, ref bState);

                        for (int i = 0, looptoValue = arrMufPriorities.Count - 1; i <= looptoValue; i++)
                        {
                            // An unknown name stores nothing; the method still returns myval1.
                            if (((MUF_PRIORITIES)arrMufPriorities[i]).app_priorities.strApp.ToLower() == sNme.Replace(" ", "").ToLower())
                            {
                                ((MUF_PRIORITIES)arrMufPriorities[i]).app_priorities.thpApp = myval1;
                                break;
                            }
                        }
                    }
                    finally
                    {
                        if ((bState == true))
                        {
                            System.Threading.Monitor.Exit(voSyncObject);
                        }
                    }
                }
                catch (Exception ex)
                {
                    ERROR_THINGS eRR_THINGS = new ERROR_THINGS();
                    eRR_THINGS.ERR_HND("PRIORITIES.GetName.SET(" + ex.ToString() + ")");

                }
            }


            // Nothing found, return the value passed in

            return myval1;


        }



        /// <summary>
        /// Whatever entries were added before a failure are returned; the list itself is never
        /// null.
        /// </summary>
        private static ArrayList SetNames()
        {
            ArrayList findpriorities = new ArrayList();

            try
            {

                findpriorities.Add(new MUF_PRIORITIES(ThreadPriority.Normal, "APP"));
                findpriorities.Add(new MUF_PRIORITIES(ThreadPriority.Normal, "NET"));
                findpriorities.Add(new MUF_PRIORITIES(ThreadPriority.Normal, "CALC"));
                findpriorities.Add(new MUF_PRIORITIES(ThreadPriority.Normal, "MAP"));




            }
            catch
            {
                        

            }
            return findpriorities;
        }

        public ThreadPriority string_priority(string text2thread)
        {
            try
            {

                // Input is lowercased, trimmed and stripped of spaces, so "Above Normal" matches
                // "abovenormal".
                if ((text2thread.ToLower().Trim().Replace(" ", "") == "highest"))
                {
                    return ThreadPriority.Highest;
                }

                if ((text2thread.ToLower().Trim().Replace(" ", "") == "abovenormal"))
                {
                    return ThreadPriority.AboveNormal;
                }

                if ((text2thread.ToLower().Trim().Replace(" ", "") == "normal"))
                {
                    return ThreadPriority.Normal;
                }

                if ((text2thread.ToLower().Trim().Replace(" ", "") == "belownormal"))
                {
                    return ThreadPriority.BelowNormal;
                }

                if ((text2thread.ToLower().Trim().Replace(" ", "") == "lowest"))
                {
                    return ThreadPriority.Lowest;
                }

                // Unrecognised text falls back to Normal.
                return ThreadPriority.Normal;
            }
            catch
            {
                // A null argument throws on ToLower and also ends here as Normal.
                return ThreadPriority.Normal;
            }
        }
    }
}
