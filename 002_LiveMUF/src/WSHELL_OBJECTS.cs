using System;

namespace Live_MUF
{
    public class WSHELL_OBJECTS
    {
        /// <summary>
        /// Saves a shortcut to the running executable on the user's desktop, overwriting one of the
        /// same name.
        /// </summary>
        public void CREATE_DESKTOP_ICON()
        {
            try
            {
                //create Microsoft Scripting wshshell object
                IWshRuntimeLibrary.IWshShell_Class wshShell = new IWshRuntimeLibrary.IWshShell_Class();
                FILE_THINGS objFileThings = new FILE_THINGS();
                string strSEP = @"\";

                // On Mono under Linux the path separator is a forward slash instead of a
                // backslash.
                if (USER_THINGS.GetUserDetail.mono_linux)
                {
                    strSEP = @"/";
                }

                string strFilePath = System.Reflection.Assembly.GetExecutingAssembly().Location;
                // Shortcut name comes from the executable name in upper case, without ".EXE", with
                // underscores turned into spaces and " V7.lnk" added.
                string strCreatedDesktopShortCutPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory) + strSEP + objFileThings.GET_FILE_NAME(strFilePath).ToUpper().Replace(".EXE", "").Replace("_", " ") + " V7.lnk";

                //Desktop Shortcut Object
                IWshRuntimeLibrary.IWshShortcut shortcut = wshShell.CreateShortcut(strCreatedDesktopShortCutPath) as IWshRuntimeLibrary.IWshShortcut;

                //set the shortcut target file
                shortcut.TargetPath = strFilePath;
                //set the shortcut property
                shortcut.WindowStyle = 1;
                //set the shortcut hotkey CTRL+SHIFT+L
                shortcut.Hotkey = "CTRL+SHIFT+L";
                //setting the shortcut icon location
                shortcut.IconLocation = strFilePath + ", 0";
                //set the shortcut description
                shortcut.Description = objFileThings.GET_FILE_NAME(strFilePath).ToUpper().Replace(".EXE", "").Replace("_", " ") + " V7";
                //set the shortcut working directory
                shortcut.WorkingDirectory = objFileThings.GET_FILE_PATH(strFilePath);
                //save the shortcut
                shortcut.Save();
                strFilePath = "";
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing desktop folder or the shell object being
                // unavailable, is logged and no shortcut is left behind.
                new ERROR_THINGS().ERR_HND("WSHELL_OBJECTS.CREATE_DESKTOP_ICON(" + ex.ToString() + ")");
            }
        }
    } 
}
