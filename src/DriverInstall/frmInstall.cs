/*
 * Extracts a driver package installer and its driver files from embedded resources into a folder
 * at the root of the drive the program runs from. It then runs that installer through a hidden cmd
 * process to install or uninstall each package. The constructor does all the extraction and picks
 * the 32- or 64-bit installer, storing its file name in a static field that INSTALLPath reads, so
 * it must run before Run builds any command. Run builds one command per INF_TYPES name and waits
 * for each to finish, and Clean deletes the extraction folder and closes the form.
 */
using System;
using Microsoft.Win32;
using System.IO;
using System.Diagnostics;
using System.Globalization;
using System.Drawing;
using System.Windows.Forms;

namespace Daldano.DriverInstall
{
    public class frmInstall : System.Windows.Forms.Form
    {
        /// <summary>
        /// Member names double as the folder and file base names of each package, so a new member
        /// makes Run look for InstallDirectory\Name\Name.inf, which the constructor writes only for
        /// DaldanoBoot.
        /// </summary>
        private enum INF_TYPES
        {
            DaldanoBoot = 0
        }
        /// <summary>
        /// Run treats INSTALL (0) as install and any larger value as uninstall; a negative value
        /// runs nothing.
        /// </summary>
        private enum INSTALL_TYPE
        {
            INSTALL = 0,
            UNINSTALL
        }

        #region INITIALIZE
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Holds only the installer's file name; INSTALLPath joins it to InstallDirectory, so it
        /// must be set before that property is read.
        /// </summary>
        static private string m_strExecFile;
        #endregion

        #region FORM
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container ();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "Form1";
        }

        #endregion 

        public frmInstall()
        {
            this.Hide();
            this.Visible = false;
            try
            {
                // IntPtr.Size is 8 only in a 64-bit process, so the choice follows the process's
                // bitness: a 32-bit process on 64-bit Windows extracts the x86 installer.
                if (IntPtr.Size == 8)
                {
                    // Assigned before the write below because INSTALLPath reads this field to
                    // build the target path.
                    m_strExecFile = "dpinst_x64.exe";
                    File.WriteAllBytes(INSTALLPath, Daldano.DriverInstall.Properties.Resources.dpinst_x64);
                }
                else
                {
                    m_strExecFile = "dpinst_x86.exe";
                    File.WriteAllBytes(INSTALLPath, Daldano.DriverInstall.Properties.Resources.dpinst_x86);
                }

                // The folder and file names come from the enum member name, and Run rebuilds the
                // same path from Enum.GetNames, giving
                // InstallDirectory\DaldanoBoot\DaldanoBoot.inf.
                string strInstallDrivePath = Path.Combine(InstallDirectory, INF_TYPES.DaldanoBoot.ToString());
                if (!Directory.Exists(strInstallDrivePath))
                    Directory.CreateDirectory(strInstallDrivePath);

                // The INF is a string resource written as text, while the catalog and DLLs are
                // byte resources written as is.
                File.WriteAllText(Path.Combine(strInstallDrivePath, INF_TYPES.DaldanoBoot.ToString() + ".inf"), Daldano.DriverInstall.Properties.Resources.DaldanoBoot_inf);
                File.WriteAllBytes(Path.Combine(strInstallDrivePath, INF_TYPES.DaldanoBoot.ToString() + ".cat"), Daldano.DriverInstall.Properties.Resources.DaldanoBoot_cat);

                // Both architecture folders are written whatever the process bitness, so the
                // package on disk is the same for either installer.
                string strX86Path = Path.Combine(strInstallDrivePath, "x86");
                if (!Directory.Exists(strX86Path))
                    Directory.CreateDirectory(strX86Path);

                File.WriteAllBytes(Path.Combine(strX86Path, "WdfCoInstaller01009.dll"), Daldano.DriverInstall.Properties.Resources.x86_WdfCoInstaller01009);
                File.WriteAllBytes(Path.Combine(strX86Path, "winusbcoinstaller2.dll"), Daldano.DriverInstall.Properties.Resources.x86_winusbcoinstaller2);
                File.WriteAllBytes(Path.Combine(strX86Path, "WUDFUpdate_01009.dll"), Daldano.DriverInstall.Properties.Resources.x86_WUDFUpdate_01009);

                string strAMD64Path = Path.Combine(strInstallDrivePath, "amd64");
                if (!Directory.Exists(strAMD64Path))
                    Directory.CreateDirectory(strAMD64Path);

                File.WriteAllBytes(Path.Combine(strAMD64Path, "WdfCoInstaller01009.dll"), Daldano.DriverInstall.Properties.Resources.amd64_WdfCoInstaller01009);
                File.WriteAllBytes(Path.Combine(strAMD64Path, "winusbcoinstaller2.dll"), Daldano.DriverInstall.Properties.Resources.amd64_winusbcoinstaller2);
                File.WriteAllBytes(Path.Combine(strAMD64Path, "WUDFUpdate_01009.dll"), Daldano.DriverInstall.Properties.Resources.amd64_WUDFUpdate_01009);
            }
            catch (Exception ex)
            {
                // The error is logged and shown but not rethrown, so construction still completes
                // even when only some files were written.
                WriteLine("INSTALL ERROR: " + ex.Message);
                WriteLine(ex);
                MessageBox.Show("Driver installation failed.", "DriverInstall.exe", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #region PUBLIC FUNCTIONS
        /// <summary>
        /// For each package, ArgInstallDriver or ArgUninstallDriver returns an empty string when
        /// the INF is absent, and RunCommand then returns without starting anything.
        /// </summary>
        public void Run(int InstallType)
        {
            string strInf = string.Empty;

            foreach (string typeFile in Enum.GetNames(typeof(INF_TYPES)))
            {
                strInf = typeFile + ".inf";
                // Backslash concatenation yields the same path that Path.Combine produced in the
                // constructor.
                string strCandidate = InstallDirectory + @"\" + typeFile + @"\" + strInf;
                if (InstallType == (int)INSTALL_TYPE.INSTALL)
                {
                    String strCMD = ArgInstallDriver(strCandidate);                    
                    RunCommand(strCMD);
                }
                else if (InstallType > (int)INSTALL_TYPE.INSTALL)
                {
                    RunCommand(ArgUninstallDriver(strCandidate));
                }
            }
        }

        /// <summary>
        /// Removes the whole extraction tree, including the installer, so Run cannot work after
        /// this; an error from the delete propagates and the form is not closed.
        /// </summary>
        public void Clean()
        {
            if (Directory.Exists(InstallDirectory))
            {
                Directory.Delete(InstallDirectory, true);
            }
            this.Close();
        }
        #endregion

        #region PRIVATE FUNCTIONS
        /// <summary>
        /// The argument string goes to cmd, whose /c switch makes it run the installer and exit.
        /// </summary>
        private void RunCommand(string strArg)
        {
            if (string.IsNullOrEmpty(strArg))
                return;
            if (strArg.Contains("/l "))
                strArg = strArg.Replace("/l ", "/L ");

            ProcessStartInfo commandInfo = new ProcessStartInfo ();
            commandInfo.RedirectStandardInput = true;
            commandInfo.RedirectStandardOutput = true;
            commandInfo.RedirectStandardError = true;
            commandInfo.UseShellExecute = false;
            commandInfo.CreateNoWindow = true;
            commandInfo.FileName = "cmd";
            // The whole argument is lowercased, paths included; Windows file names are
            // case-insensitive, so the paths still resolve.
            commandInfo.Arguments = strArg.ToLowerInvariant ();            
            commandInfo.WindowStyle = ProcessWindowStyle.Hidden;
            
            using (Process commandProcess = Process.Start(commandInfo))
            {
                // Blocks until cmd and the installer finish, so Run handles packages one after
                // another.
                commandProcess.WaitForExit();
            }
        }
        /// <summary>
        /// Example: on a Chinese UI with OS major version 6 and the x64 installer, this returns "/c
        /// c:\daldano\driverinstallation\dpinst_x64.exe /l 0x804 /sw /f /path
        /// c:\daldano\driverinstallation\daldanoboot". Install is given the package folder, not the
        /// INF.
        /// </summary>
        private string ArgInstallDriver(string infFile)
        {
            string strCommand = string.Empty;

            try
            {
                if (File.Exists(infFile))
                {
                    CultureInfo cultureWinInfo = CultureInfo.CurrentUICulture;
                    bool bIsChinese = false;
                    // CHS and CHT are the Windows three-letter names for Simplified and
                    // Traditional Chinese; both get the same /L switch.
                    if ((cultureWinInfo.ThreeLetterWindowsLanguageName.Equals("CHS"))
                        || (cultureWinInfo.ThreeLetterWindowsLanguageName.Equals("CHT")))
                        bIsChinese = true;

                    strCommand = "/c " + INSTALLPath.ToLowerInvariant();
                    if (bIsChinese)
                        strCommand += " /L 0x804";

                    // Only when LegacyOS is true is /lm added ahead of the common switches.
                    if (LegacyOS)
                        strCommand += " /lm /sw /f /path " + Path.GetDirectoryName(infFile).ToLowerInvariant();
                    else
                        strCommand += " /sw /f /path " + Path.GetDirectoryName(infFile).ToLowerInvariant();

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return strCommand.ToLowerInvariant();
        }
        /// <summary>
        /// Unlike install, uninstall is passed the INF file itself, giving for example " /c
        /// c:\daldano\driverinstallation\dpinst_x64.exe /u
        /// c:\daldano\driverinstallation\daldanoboot\daldanoboot.inf /d" followed by the language
        /// switch on a Chinese UI.
        /// </summary>
        private static string ArgUninstallDriver(string infFile)
        {
            string strCommand = string.Empty;
            try
            {
                if (File.Exists(infFile))
                {
                    strCommand = " /c  " + INSTALLPath + " /u " + infFile.ToLowerInvariant() + " /d";

                    CultureInfo cultureWinInfo = CultureInfo.CurrentUICulture;
                    bool bIsChinese = false;
                    if ((cultureWinInfo.ThreeLetterWindowsLanguageName.Equals("CHS"))
                        || (cultureWinInfo.ThreeLetterWindowsLanguageName.Equals("CHT")))
                        bIsChinese = true;

                    if (bIsChinese)
                        strCommand += " /l 0x804";
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return strCommand.ToLowerInvariant();
        }
        #endregion

        #region PROPERTIES
        /// <summary>
        /// Starts at true, and only Win32NT with major version 6 sets it to false; every other
        /// platform or major version, such as 5 or 10, leaves it true.
        /// </summary>
        private static bool LegacyOS
        {
            get
            {
                OperatingSystem os = Environment.OSVersion;
                Version vs = os.Version;

                bool bLegacy = true;
                if (os.Platform == PlatformID.Win32Windows)
                {
                    /* Win9x */
                    bLegacy = true;
                }
                else if (os.Platform == PlatformID.Win32NT)
                {
                    switch (vs.Major)
                    {
                        case 3:
                        case 4:
                        case 5:
                        {
                            bLegacy = true;
                        } break;
                        case 6:

                            bLegacy = false;
                            break;
                    }
                }
                return bLegacy;
            }
        }
        /// <summary>
        /// Rooted on the drive of the application's base directory: a base of D:\Apps\Tool\ gives
        /// D:\DALDANO\DriverInstallation. GetDirectoryRoot returns "D:\" with its trailing
        /// backslash, so plain concatenation needs no separator. The folder is created on every
        /// read if it is missing.
        /// </summary>
        static private string InstallDirectory
        {
            get
            {                
                // this path is not guaranteed DALDANO folder is located in working partition
                // so use a working directory partition wrapper
                string strInstallDirectory =  Directory.GetDirectoryRoot(AppDomain.CurrentDomain.BaseDirectory) + @"DALDANO\DriverInstallation";
                if (!Directory.Exists (strInstallDirectory))
                {
                    Directory.CreateDirectory (strInstallDirectory);
                }
                return strInstallDirectory;
            }
        }
        static private string EXECPath
        {
            get
            {
                return "C:\\Program Files (x86)\\Daldano\\DetectorTools\\Drivers";
            }
        }

        /// <summary>
        /// Reading this also creates InstallDirectory, which is why the constructor's first write
        /// needs no separate folder creation.
        /// </summary>
        static private string INSTALLPath
        {
            get
            {
                return Path.Combine(InstallDirectory, m_strExecFile);
            }
        }
        #endregion

        #region HELP
        /// <summary>
        /// Joins a header with the failing method, message and inner message, each added only when
        /// non-empty, then writes them as one log entry.
        /// </summary>
        static private void WriteLine(Exception e)
        {
            string msg = "Detector Tools Exception: Module:DriverInstall";

            if (!string.IsNullOrEmpty(e.TargetSite.Name))
            {
                msg += Environment.NewLine + "Method: " + e.TargetSite.Name;
            }

            if (!string.IsNullOrEmpty(e.Message))
            {
                msg += Environment.NewLine + "Message: " + e.Message;
            }

            if ((e.InnerException != null)
                 && !string.IsNullOrEmpty(e.InnerException.Message))
            {
                msg += Environment.NewLine + "Inner Exception: " + e.InnerException.Message;
            }

            WriteLine(msg);
        }

        /// <summary>
        /// Appends one timestamped line to a log file on the desktop; an empty or null string
        /// writes nothing. Every failure is swallowed, so logging never throws into the caller. The
        /// finally block closes the writer if an exception struck between opening and the explicit
        /// Close.
        /// </summary>
        static private void WriteLine(String str)
        {
            StreamWriter log = null;
            try
            {
                if (!string.IsNullOrEmpty(str))
                {
                    string strFilename = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + @"\DetectorToolsInstall_ErrorLogs.txt";
                    log = File.AppendText(strFilename);
                    log.WriteLine("*" + DateTime.Now.ToString() + " -- " + str);
                    log.Flush();
                    log.Close();
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (log != null) log.Close();
            }
        }
        #endregion
    }
}
