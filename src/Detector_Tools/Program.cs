/*
 * Starts the desktop tool. It loads the visual style, removes an old error log from the desktop
 * and takes the device type from a one-time setup file into saved settings. It then shows the
 * splash screen and either finishes an update that was just applied or asks a web service for
 * updates. When an update is accepted, it downloads and extracts it, then hands off to an external
 * updater process and returns without opening the main form. A cleanup flag read in the finally
 * block decides whether temporary update folders are deleted; otherwise startup ends in the main
 * form.
 */
using Tordarix.DetectorTools.Resources;
using Tordarix.Messaging;
using Infragistics.Win.AppStyling;
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Detector_Tools
{
    static class Program
    {
        /// <summary>
        /// The finally block of the update check reads ProgramUpdateDirectory from this field, so
        /// the field is assigned before that try block is entered.
        /// </summary>
        private static IUpdateForm m_frmUpdate;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            string strName = Assembly.GetExecutingAssembly().GetName().Name;
            AssemblyName appName = Assembly.GetExecutingAssembly().GetName();
            appName.ToString();

            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // The style file path is built from the startup folder, while setup.dat below is
                // resolved against the current working directory.
                StyleManager.Load(Application.StartupPath + "\\DetectorTools.isl");

                #region Remove Old Log File on Desktop
                // This try is nested so that a failure deleting the log is only reported and does
                // not stop startup.
                try
                {
                    if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\Detector Tools_ErrorLogs.txt"))
                    {
                        File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\Detector Tools_ErrorLogs.txt");
                    }
                }
                catch (Exception er)
                {
                    IMessage.SendToDesktop(IMessage.HandleException("Program Updates", er), true);
                }
                #endregion
                #region Setup Device Type
                // The first line of setup.dat picks the device type: Live if it contains the
                // marker text, Passport otherwise. The file is then deleted, so the choice is
                // applied once and later runs keep the saved setting.
                if (File.Exists("setup.dat"))
                {
                    string[] setupFile = File.ReadAllLines("setup.dat");
                    if (setupFile[0].Contains("Daldano"))
                    {
                        Properties.Settings.Default.LastDeviceType = (byte)Device_Objects.BtDevice.Tordarix_Live;
                    }
                    else
                    {
                        Properties.Settings.Default.LastDeviceType = (byte)Device_Objects.BtDevice.Tordarix_Passport;
                    }
                }
                File.Delete("setup.dat");

                // 0xFF is treated as an unset device type and replaced by 0x00.
                if (Properties.Settings.Default.LastDeviceType == 0xFF)
                {
                    Properties.Settings.Default.LastDeviceType = 0x00;
                }
                // The splash is shown before the update work so its status text can change during
                // download and extraction.
                SplashForm.ShowSplashScreen();
                #endregion

                #region Updates
                bool bCheckForUpdates = true;
                // The UPDATED argument marks a launch right after an update has been applied.
                // Checking is skipped and the update is finalized with a fixed identifier.
                if (args != null && args.Length > 0 && args[0].Equals("UPDATED"))
                {
                    bCheckForUpdates = false;
                    m_frmUpdate = new IUpdateForm("Detector Tools", 1, CUtilities.AppVersion());
                    try
                    {
                        m_frmUpdate.CompleteUpdate("{32035669-806B-4A6B-95C0-62A54BFE2A6D}");
                    }
                    catch (Exception er)
                    {
                        // A failure while finalizing only warns the user; startup still continues
                        // to the main form.
                        MessageBox.Show("Update Completed; but, failed to close out process.\r\nMake sure to have Administrative rights when running update.",
                            "Program Update Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        IMessage.SendToDesktop(IMessage.HandleException("Program Updates", er), true);
                    }
                }
                if (bCheckForUpdates)
                {
                    // The pauses add up. With no update available, this and the next sleep give 2
                    // s, plus 2 s before the main form, so 4 s in total. A full download and
                    // extract adds three more 1 s pauses.
                    Thread.Sleep(1000);
                    m_frmUpdate = new IUpdateForm("Detector Tools", 1, CUtilities.AppVersion());
                    bool bCleanUp = false;
                    try
                    {
                        SplashForm splashy = SplashForm.Splashy;
                        Thread.Sleep(1000);
                        String strURL = "";
                        NetworkCredential credUpdate = null;

                        // The check call and the download call below both use the service base URL
                        // plus the update endpoint, with credentials taken from resources.
                        strURL = Properties.Resources.URL_Tool_WS + Properties.Resources.WS_Update;
                        credUpdate = new NetworkCredential(Properties.Resources.WSCredsUser, Properties.Resources.WSCredsPass);

                        Console.WriteLine("strURL: {0}", strURL.ToString());
                        m_frmUpdate.CheckForUpdates(strURL, credUpdate);

                        // UpdatesAvailable is set by CheckForUpdates. The dialog is modal, so
                        // UpdateAnswer and RunAsAdmin are read after the user closes it.
                        if (m_frmUpdate.UpdatesAvailable)
                        {
                            m_frmUpdate.ShowDialog();
                            if (m_frmUpdate != null)
                            {
                                if (m_frmUpdate.UpdateAnswer)
                                {
                                    bool bRunAsAdmin = m_frmUpdate.RunAsAdmin;
                                    if (SplashForm.Splashy != null) { SplashForm.Splashy.UpdateStatus(LanguageResource.GetResourceString("Splash_Obtaining")); }
                                    Thread.Sleep(1000);
                                    // Starting from an empty array lets the check below also cover
                                    // a download that returns nothing. In that case nothing is
                                    // extracted, no cleanup runs, and startup reaches the main
                                    // form.
                                    byte[] baBinFile = new byte[0];
                                    try
                                    {
                                        strURL = "";
                                        credUpdate = null;
                                        strURL = Properties.Resources.URL_Tool_WS + Properties.Resources.WS_Update;
                                        credUpdate = new NetworkCredential(Properties.Resources.WSCredsUser, Properties.Resources.WSCredsPass);
                                        Console.WriteLine("strURL: {0}", strURL.ToString());
                                        baBinFile = m_frmUpdate.ObtainUpdates(strURL, credUpdate);
                                    }
                                    catch (Exception er)
                                    {
                                        IMessage.SendToDesktop(IMessage.HandleException("Program Updates", er), true);
                                        // This goes to the outer catch, which shows the error and
                                        // continues to the main form. bCleanUp is still false
                                        // here, so no folders are deleted.
                                        throw new Exception("Unable to obtain updates.");
                                    }
                                    Thread.Sleep(1000);
                                    if (baBinFile != null && baBinFile.Length > 0)
                                    {
                                        if (SplashForm.Splashy != null) { SplashForm.Splashy.UpdateStatus(LanguageResource.GetResourceString("Splash_Extracting")); }
                                        Thread.Sleep(1000);
                                        String strExtractor = String.Empty;

                                        try
                                        {
                                            // ExtractUpdates writes the extraction folder into
                                            // strExtractor through ref; a negative result counts
                                            // as failure.
                                            int iResult = m_frmUpdate.ExtractUpdates(baBinFile, ref strExtractor);
                                            if (iResult < 0)
                                            {
                                                MessageBox.Show("Update Failed to extract new files.\r\nMake sure to have Administrative rights when running update.",
                                                      "Program Update Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                                throw new Exception("Failed to Extract Updates");
                                            }
                                        }
                                        catch (Exception er)
                                        {
                                            // This catch also receives the exception thrown just
                                            // above. It sets the cleanup flag so the finally block
                                            // removes the temporary folders, then rethrows to the
                                            // outer handler.
                                            bCleanUp = true;
                                            IMessage.SendToDesktop(IMessage.HandleException("Program Updates", er), true);
                                            throw new Exception("Unable to extract updates.");
                                        }

                                        #region Run Auto Update
                                        // The updater starts only if the extraction folder
                                        // contains Update.ini. If the folder exists without that
                                        // file, cleanup is flagged. If the folder is missing,
                                        // nothing is deleted.
                                        if (Directory.Exists(strExtractor))
                                        {
                                            if (File.Exists(strExtractor + "\\Update.ini"))
                                            {
                                                Process runAutoUpdate = new Process();
                                                runAutoUpdate.StartInfo.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
                                                runAutoUpdate.EnableRaisingEvents = false;
                                                // The updater is started from the application base
                                                // folder with the arguments "1 DetectorTools" plus
                                                // an admin flag. On Windows with major version 6 and
                                                // RunAsAdmin true, this gives "1 DetectorTools 1"
                                                // with the runas verb. On major version 5 it always
                                                // gives " 0". The runas verb requires
                                                // UseShellExecute to be true.
                                                runAutoUpdate.StartInfo.FileName = "AutoUpdateTool.exe";
                                                runAutoUpdate.StartInfo.UseShellExecute = true;
                                                runAutoUpdate.StartInfo.Arguments = "1 DetectorTools";
                                                OperatingSystem os = Environment.OSVersion;
                                                Version ver = os.Version;
                                                if ((ver.Major > 5) && bRunAsAdmin)
                                                {
                                                    runAutoUpdate.StartInfo.Verb = "runas";
                                                    runAutoUpdate.StartInfo.Arguments += " 1"; //Run As Admin
                                                }
                                                else
                                                {
                                                    runAutoUpdate.StartInfo.Arguments += " 0"; //Don't Run As Admin
                                                }
                                                runAutoUpdate.Start();
                                                // Returning ends Main without starting the main
                                                // form. The finally block still runs, but bCleanUp
                                                // is false on this path, so the extracted files stay
                                                // for the updater.
                                                return;
                                            }
                                            else
                                                bCleanUp = true;
                                        }
                                        #endregion
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception er)
                    {
                        // The splash is hidden before the message box so the box is not covered.
                        // With only an OK button the result is never No, so the splash is always
                        // shown again afterwards.
                        SplashForm.Splashy.Hide(true);
                        if (!MessageBox.Show("Error checking for updates.", "Program Updates", MessageBoxButtons.OK, MessageBoxIcon.Asterisk).Equals(DialogResult.No))
                        {
                            SplashForm.Splashy.Hide(false);
                        }
                        IMessage.SendToDesktop(IMessage.HandleException("Program Updates", er), true);
                    }
                    finally // ALWAYS CHECK THIS, AND DELETE FILES AS NEEDED!
                    {
                        if (bCleanUp)
                        {
                            try
                            {
                                #region Check Before Deleting Temp Directories
                                // The parent of the update folder is deleted recursively first,
                                // which removes the update folder too. The second check then
                                // covers the case where only the update folder itself still
                                // exists.
                                if (Directory.Exists(Directory.GetParent(m_frmUpdate.ProgramUpdateDirectory).FullName))
                                    Directory.Delete(Directory.GetParent(m_frmUpdate.ProgramUpdateDirectory).FullName, true);
                                if (Directory.Exists(m_frmUpdate.ProgramUpdateDirectory))
                                    Directory.Delete(m_frmUpdate.ProgramUpdateDirectory, true);
                                #endregion
                            }
                            catch (Exception er)
                            {
                                IMessage.SendToDesktop(IMessage.HandleException("Program Updates", er), true);
                            }
                        }
                    }
                }
                #endregion

                // Pending window messages are processed and a 2 s pause follows before the main
                // form's message loop starts.
                Application.DoEvents();
                Thread.Sleep(2000);
                Application.Run(new ToolsMainForm());
            }
            catch (Exception er)
            {
                // The message is shown to the user and the exception is rethrown, so the process
                // still ends with the unhandled exception.
                MessageBox.Show(er.Message);
                throw er;
            }
        }
    }
}
