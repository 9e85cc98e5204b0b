/*
 * Holds the single user profile for the process: personal and lookup settings in User_Details, and
 * window options in User_WindowsData. Both sit in one USER_SETUP inside a static ArrayList that is
 * built with defaults at type initialisation. The static properties GetUserDetail and
 * GetUserWindow read or replace them under a lock on the list's SyncRoot and log errors through
 * ERROR_THINGS. FILE_THINGS, for example, reads GetUserDetail.mono_linux to pick its path
 * separator.
 */
namespace Live_MUF;
using System;


public class USER_THINGS
{


    /// <summary>
    /// A struct, so GetUserDetail returns a copy: to change one field, read it, change the copy and
    /// assign it back through the setter.
    /// </summary>
    public struct User_Details
    {
        public string strCallsign;
        public string strLocator;
        public string strTown;
        public string strEmail;
        public string strBrowserPath;
        public string strProxyName;
        public string strProxyPort;
        public string strProxyUser;
        public string strProxyPass;
        public string strProxyDomain;
        public bool chkErrorsToEventLog;
        public string txtForumKey;
        public bool blnFirstTimer;
        public string strUpdatesPath;
        public string strQRZPath;
        public string strHAMCALLPath;
        public string strMMMPath;
        public string strHamQTHPath;
        public string strQRZCqPath;
        public bool mono_linux;

        /// <summary>
        /// mono_linux comes before strQRZCqPath in this parameter list, the reverse of the field
        /// order, so positional calls must follow this list.
        /// </summary>
        public User_Details(string strCallsign, string strLocator, string strTown, string strEmail, string strBrowserPath, string strProxyName, string strProxyPort, string strProxyUser, string strProxyPass, string strProxyDomain, bool chkErrorsToEventLog, string txtForumKey, bool blnFirstTimer, string strUpdatesPath, string strQRZPath, string strHAMCALLPath, string strMMMPath, string strHamQTHPath, bool mono_linux, string strQRZCqPath)
        {
            this.strCallsign = strCallsign;
            this.strLocator = strLocator;
            this.strTown = strTown;
            this.strEmail = strEmail;
            this.strBrowserPath = strBrowserPath;
            this.strProxyName = strProxyName;
            this.strProxyPort = strProxyPort;
            this.strProxyUser = strProxyUser;
            this.strProxyPass = strProxyPass;
            this.strProxyDomain = strProxyDomain;
            this.chkErrorsToEventLog = chkErrorsToEventLog;
            this.txtForumKey = txtForumKey;
            this.blnFirstTimer = blnFirstTimer;
            this.strUpdatesPath = strUpdatesPath;
            this.strQRZPath = strQRZPath;
            this.strHAMCALLPath = strHAMCALLPath;
            this.strMMMPath = strMMMPath;
            this.strHamQTHPath = strHamQTHPath;
            this.mono_linux = mono_linux;
            this.strQRZCqPath = strQRZCqPath;
        }

    }

    /// <summary>
    /// Also a struct, so the same read, change and assign-back pattern applies through
    /// GetUserWindow.
    /// </summary>
    public struct User_WindowsData
    {
        public bool boolMUF;
        public bool boolVHF;
        public bool boolHF;
        public bool boolAURORA;
        public bool boolFormsAutoScroll;
        public string updateTime;
        public bool chkLogSilentToFile;
        public bool chkLoadLastWindows;
        public bool chkAntiFlicker;
        public bool blnUseLongSpotterCall;
        public bool chkMinToTray;
        public bool blnUse30charInfo;
        public bool blnUseMufDefaults;

        public User_WindowsData(bool boolMUF, bool boolVHF, bool boolHF, bool boolAURORA, bool boolFormsAutoScroll, string updateTime, bool chkLogSilentToFile, bool chkLoadLastWindows, bool chkAntiFlicker, bool blnUseLongSpotterCall, bool chkMinToTray, bool blnUse30charInfo, bool blnUseMufDefaults)
        {
            this.boolMUF = boolMUF;
            this.boolVHF = boolVHF;
            this.boolHF = boolHF;
            this.boolAURORA = boolAURORA;
            this.boolFormsAutoScroll = boolFormsAutoScroll;
            this.updateTime = updateTime;
            this.chkLogSilentToFile = chkLogSilentToFile;
            this.chkLoadLastWindows = chkLoadLastWindows;
            this.chkAntiFlicker = chkAntiFlicker;
            this.blnUseLongSpotterCall = blnUseLongSpotterCall;
            this.chkMinToTray = chkMinToTray;
            this.blnUse30charInfo = blnUse30charInfo;
            this.blnUseMufDefaults = blnUseMufDefaults;
        }
    }


    /// <summary>
    /// A class, so the setters can replace either struct inside the list entry without replacing
    /// the entry itself.
    /// </summary>
    private class USER_SETUP
    {
        internal User_Details clsUser_Details = new User_Details();
        internal User_WindowsData clsUser_WindowsData = new User_WindowsData();

        public USER_SETUP(User_Details clsUser_Details, User_WindowsData clsUser_WindowsData)
        {
            this.clsUser_Details = clsUser_Details;
            this.clsUser_WindowsData = clsUser_WindowsData;

        }
    }

   

    private static System.Collections.ArrayList arrUser = SetNames();

    /// <summary>
    /// Seeds the profile with empty identity and proxy fields, a browser name, lookup address
    /// prefixes, mono_linux false, updateTime NEVER and a fixed set of window flags. On an
    /// exception the list stays empty, and every later property access then fails and is logged.
    /// </summary>
    private static System.Collections.ArrayList SetNames()
    {
        try
        {

            System.Collections.ArrayList s = new System.Collections.ArrayList();
            ADO_SQL_STRING clsADO = new ADO_SQL_STRING();

            s.Add(new USER_SETUP(new User_Details("", "", "", "", "iexplore.exe", "", "", "", "", "", false, "", false, "https://" + ERROR_THINGS.NEW_WEB_ADDR + "/", "http://www.qrz.com/db/", "http://hamcall.net/cgi-bin/do_hamcallexe?callsign=", "http://www.mmmonvhf.de/dbase.php?stichwort=", "http://www.hamqth.com/", false, "http://qrzcq.com/call/"), new User_WindowsData(false, false, false, false, true, "NEVER", false, true, true, true, false, true, true)));
            return s;
        }
        catch
        { return new System.Collections.ArrayList(); }

    }


    /// <summary>
    /// Reads and writes entry 0 only, the one entry SetNames adds.
    /// </summary>
    public static User_WindowsData GetUserWindow
    {
        get
        {
            try
            {
                lock (USER_THINGS.arrUser.SyncRoot)
                {
             return ((USER_SETUP)USER_THINGS.arrUser[0]).clsUser_WindowsData;
                }

            }
            catch (Exception ex)
            {
                ERROR_THINGS clsERR = new ERROR_THINGS();
                clsERR.ERR_HND("USER.GetUserWindow.GET(" + ex.ToString() + ")");
                // Reached when the list is empty or the read fails; the caller then gets all-false
                // flags and a null updateTime instead of the seeded defaults.
                return new User_WindowsData();
            }
        }

        set
        {
            try
            {
                // On an empty list the index throws, and value is discarded after the error is
                // logged.
                lock (USER_THINGS.arrUser.SyncRoot)
                {
                    ((USER_SETUP)USER_THINGS.arrUser[0]).clsUser_WindowsData = value;
                }

            }
            catch (Exception ex)
            {
                ERROR_THINGS clsERR = new ERROR_THINGS();
                clsERR.ERR_HND("USER.GetUserWindow.SET(" + ex.ToString() + ")");
            }
        }


    }

    public static User_Details GetUserDetail
    {
        get
        {
            try
            {
                lock (USER_THINGS.arrUser.SyncRoot)
                {
                    return ((USER_SETUP)USER_THINGS.arrUser[0]).clsUser_Details;
                }

            }
            catch (Exception ex)
            {
                ERROR_THINGS clsERR = new ERROR_THINGS();
                clsERR.ERR_HND("USER.GetUserDetail.GET(" + ex.ToString() + ")");
                // A default User_Details has null strings and mono_linux false, so the FILE_THINGS
                // path helpers fall back to the backslash.
                return new User_Details();
            }
        }

        set
        {
            try
            {
                lock (USER_THINGS.arrUser.SyncRoot)
                {
                    ((USER_SETUP)USER_THINGS.arrUser[0]).clsUser_Details = value;
                }

            }
            catch (Exception ex)
            {
                ERROR_THINGS clsERR = new ERROR_THINGS();
                clsERR.ERR_HND("USER.GetUserDetail.SET(" + ex.ToString() + ")");
            }
        }


    }

}
