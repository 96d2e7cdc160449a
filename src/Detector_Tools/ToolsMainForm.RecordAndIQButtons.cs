/*
 * Handles the form's download, erase, clear-trusted, and settings save and restore buttons. Each
 * one builds a fresh BackgroundWorker and wires its progress, work and completion handlers.
 * Handlers are picked from the attached device: DeviceType 6 first, then a connected serial link
 * with a database, then a connected bulk USB link with a database, and otherwise a default path.
 * Before RunWorkerAsync every action marks the form busy, disables the buttons and shows the wait
 * cursor, and a completion handler undoes that. The settings worker moves device files into an
 * encrypted zip or back again, returning a mode and status pair for its completion handler.
 * Serial-number validation asks a web service and colors the serial label by the returned
 * validation type.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using Detector_Tools;
using Detector_Tools.DT_WS;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Ionic.Zip;
using Ionic.Zlib;
using Tordarix.Messaging;
using NavDarLibrary;

using Tordarix.DetectorTools.Resources;

namespace Detector_Tools
{
	public partial class ToolsMainForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Proposes a unique .loc file name in the data folder, asks where to save, then starts the
        /// download worker with the chosen path as its argument. While the shared worker is busy
        /// the click does nothing at all, not even showing the dialog.
        /// </summary>
        private void downloadButton_Click(object sender, EventArgs e)
		{
            // Built by string concatenation, so the trailing backslash matters: File.Exists below
            // appends the file name straight onto this folder.
            string InitialDirectory = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\Detector Data\";  //Match Patroller/BDVWIN 
            // Zero-padded two-digit month, two-digit day and four-digit year with no separators.
            // Month 3 and day 7 start the stamp with 0307, followed by the year.
            string DateStamp = string.Format("{0:00}{1:00}{2:0000}", DateTime.Today.Month, DateTime.Today.Day, DateTime.Today.Year);

            SaveFileDialog saveFileDialog = new SaveFileDialog();

            if (backgroundWorker == null || !backgroundWorker.IsBusy)
			{
                int iIndex = 0;
                // Only a seed: both branches below overwrite it before it reaches the dialog, and
                // neither keeps this form without a unit name.
                string fileName = String.Format("{0}_{1}.loc", GetResourceValue("Locks"), DateStamp);
                string unitName = GetUnitName(DeviceType);

                saveFileDialog.Title = GetResourceValue("Download_FileTitle");
                saveFileDialog.Filter = GetResourceValue("FileFilter_TrueLock");
                saveFileDialog.InitialDirectory = InitialDirectory;

                if (DeviceType != 6)
                {
                    // A device the form can't name adds nothing to the file name; a known name
                    // gets an underscore so it stays apart from the Locks text.
                    if (unitName == "Unknown Device")
                    {
                        unitName = String.Empty;
                    }
                    else
                    {
                        unitName += '_';
                    }

                    // Probes up to 10000 names. Index 0 has no suffix and later ones add _index,
                    // so with unit name U and an existing U_<Locks>_<stamp>.loc the next try is
                    // U_<Locks>_<stamp>_1.loc. If every name exists, the loop ends still holding
                    // the _9999 name.
                    for (iIndex = 0; iIndex < 10000; iIndex++)
                    {
                        if (iIndex != 0)
                        {
                            fileName = String.Format("{0}{1}_{2}_{3:d}.loc", unitName, GetResourceValue("Locks"), DateStamp, iIndex);
                        }
                        else
                        {
                            fileName = String.Format("{0}{1}_{2}.loc", unitName, GetResourceValue("Locks"), DateStamp);
                        }
                        if (!File.Exists(InitialDirectory + fileName))
                        {
                            break;
                        }
                    }
                }
                else
                {
                    // Type 6 skips the uniqueness search and uses the unit name exactly as
                    // GetUnitName returned it, with no separator added.
                    fileName = String.Format("{0}{1}_{2}.loc", unitName, GetResourceValue("Locks"), DateStamp);
                }

                saveFileDialog.FileName = fileName;

                if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // A new worker every time, so handlers attached for an earlier action are
                    // never carried over; the shared field simply points at the new one.
                    backgroundWorker = new System.ComponentModel.BackgroundWorker();
                    backgroundWorker.WorkerReportsProgress = true;
                    backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.UpdateProgressBar);

                    // Order matters: type 6 wins whatever the link states are, and a connected
                    // serial link with a database is preferred over bulk USB. Everything else
                    // falls to the default handlers.
                    if (DeviceType == 6)
                    {
                        backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.NavdarDownloadCompleted);
                        backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.NavdarDownloadRecords);
                    }
                    else if ((this.cSerial.Connected == true) && (this.cSerial.HasDatabase == true))
                    {
                        backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.QiDownloadCompleted);
                        backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.QiDownloadRecords);
                    }
                    else if ((this.cBulkUSB.Connected == true) && (this.cBulkUSB.HasDatabase == true))
                    {
                        backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BulkUSBDownloadCompleted);
                        backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BulkUSBDownloadRecords);
                    }
                    else
                    {
                        backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.DownloadCompleted);
                        backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.DownloadRecords);
                    }
                    // Busy state is set only after the user picks a file, so cancelling the dialog
                    // leaves the form untouched. NavDarSettingsCompleted shows how a completion
                    // handler reverses these three calls.
                    PassportBusy = true;
                    ChangeButtonEnables(false);
                    this.WaitMouseCursor(true);
                    /*** runs only when all the above has been set
                     * invokes thread on a new thread which can be used to perform asynchronous operations during file transfer
                     * we can determine when the process is completed by checking IsBusy 
                    */
                    backgroundWorker.RunWorkerAsync(saveFileDialog.FileName);
                }
            }
        }

        /// <summary>
        /// Requires at least one location type checked and a Yes answer, then starts the erase
        /// worker for the active device path. For bulk USB the checked boxes become a list of
        /// ERASE_OPTIONS passed as the worker argument; the other paths start with no argument.
        /// </summary>
        private void eraseButton_Click(object sender, EventArgs e)
        {
            if (!eraseTrueLocksCheckEditor.Checked
                && !eraseOthersCheckEditor.Checked
                && !eraseRedLightsCheckEditor.Checked
                && !eraseRedLightsDBCheckEditor.Checked
                && !eraseSpeedCamerasCheckEditor.Checked
                && !eraseSpeedCamerasDBCheckEditor.Checked
                && !eraseSpeedTrapsCheckEditor.Checked
                && !eraseSpeedTrapsDBCheckEditor.Checked
                && !eraseAverageSpeedCamerasCheckEditor.Checked
                && !eraseRedLightSpeedCamerasCheckEditor.Checked
                && !eraseHovLaneCamerasCheckEditor.Checked
                && !eraseAirPatrolCheckEditor.Checked)
            {
                // Early return: no worker is created and no confirmation is asked.
                MessageBox.Show(this, GetResourceValue("LocationErase_NoSelections"), "No Location Types Selected", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (MessageBox.Show(this, GetResourceValue("LocationErase_Question"), GetResourceValue("LocationErase_Question"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // If the worker is still busy, a confirmed Yes is dropped without any message.
                if (backgroundWorker == null || !backgroundWorker.IsBusy)
                {
                    backgroundWorker = new System.ComponentModel.BackgroundWorker();
                    backgroundWorker.WorkerReportsProgress = true;
                    backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.UpdateProgressBar);
                    // Busy state is set before the branch is chosen, and every branch below starts
                    // the worker, so one of the completion handlers is always left to clear it.
                    PassportBusy = true;
                    ChangeButtonEnables(false);
                    this.WaitMouseCursor(true);

                    if (DeviceType == 6)
                    {
                        backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.NavdarEraseCompleted);
                        backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.NavdarEraseRecords);
                        // No argument here, unlike the bulk USB branch, which receives the checked
                        // types as a list.
                        backgroundWorker.RunWorkerAsync();
                    }
                    else if ((this.cSerial.Connected == true) && (this.cSerial.HasDatabase == true))
                    {
                        backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.QiEraseCompleted);
                        backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.QiEraseRecords);
                        /*** runs only when all the above has been set
                        * invokes thread on a new thread which can be used to perform asynchronous operations during file transfer
                        * we can determine when the process is completed by checking IsBusy 
                        */
                        backgroundWorker.RunWorkerAsync();
                    }
                    else if ((this.cBulkUSB.Connected == true) && (this.cBulkUSB.HasDatabase == true))
                    {
                        // Built on the UI thread so the worker gets a finished list and does not
                        // need to read the check editors itself.
                        List<CEnumerator.ERASE_OPTIONS> eraseOptionsList = new List<CEnumerator.ERASE_OPTIONS>();
                        // The single ALL option is used only when every box is checked. Otherwise
                        // the list holds one entry per checked box, in the order tested below;
                        // checking red lights and speed traps gives RED_LIGHT then SPEED_TRAP.
                        if (eraseOthersCheckEditor.Checked
                                && eraseRedLightsCheckEditor.Checked
                                && eraseRedLightsDBCheckEditor.Checked
                                && eraseSpeedCamerasCheckEditor.Checked
                                && eraseSpeedCamerasDBCheckEditor.Checked
                                && eraseSpeedTrapsCheckEditor.Checked
                                && eraseSpeedTrapsDBCheckEditor.Checked
                                && eraseTrueLocksCheckEditor.Checked
                                && eraseRedLightSpeedCamerasCheckEditor.Checked
                                && eraseTrueLocksCheckEditor.Checked
                                && eraseAverageSpeedCamerasCheckEditor.Checked
                                && eraseHovLaneCamerasCheckEditor.Checked
                                && eraseAirPatrolCheckEditor.Checked)
                        {
                            eraseOptionsList.Add(CEnumerator.ERASE_OPTIONS.ALL);
                        }
                        else
                        {
                            if (eraseTrueLocksCheckEditor.Checked)
                            {
                                eraseOptionsList.Add(CEnumerator.ERASE_OPTIONS.LOCK_LOCATIONS);
                            }
                            if (eraseOthersCheckEditor.Checked)
                            {
                                eraseOptionsList.Add(CEnumerator.ERASE_OPTIONS.OTHERS);
                            }
                            if (eraseRedLightsCheckEditor.Checked)
                            {
                                eraseOptionsList.Add(CEnumerator.ERASE_OPTIONS.RED_LIGHT);
                            }
                            if (eraseRedLightsDBCheckEditor.Checked)
                            {
                                eraseOptionsList.Add(CEnumerator.ERASE_OPTIONS.RED_LIGHT_DB);
                            }
                            if (eraseSpeedCamerasCheckEditor.Checked)
                            {
                                eraseOptionsList.Add(CEnumerator.ERASE_OPTIONS.SPEED_CAMERA);
                            }
                            if (eraseSpeedCamerasDBCheckEditor.Checked)
                            {
                                eraseOptionsList.Add(CEnumerator.ERASE_OPTIONS.SPEED_CAMERA_DB);
                            }
                            if (eraseSpeedTrapsCheckEditor.Checked)
                            {
                                eraseOptionsList.Add(CEnumerator.ERASE_OPTIONS.SPEED_TRAP);
                            }
                            if (eraseSpeedTrapsDBCheckEditor.Checked)
                            {
                                eraseOptionsList.Add(CEnumerator.ERASE_OPTIONS.SPEED_TRAP_DB);
                            }
                            if (eraseRedLightSpeedCamerasCheckEditor.Checked)
                            {
                                // The red-light speed camera box maps to a DB option, as do the
                                // HOV lane and air patrol boxes below; these three have no non-DB
                                // counterpart here.
                                eraseOptionsList.Add(CEnumerator.ERASE_OPTIONS.RED_LIGHT_SPEED_CAMERAS_DB);
                            }
                            if (eraseAverageSpeedCamerasCheckEditor.Checked)
                            {
                                eraseOptionsList.Add(CEnumerator.ERASE_OPTIONS.AVG_SPEED_CAMERA);
                            }
                            
                            if (eraseHovLaneCamerasCheckEditor.Checked) 
                            {
                                eraseOptionsList.Add(CEnumerator.ERASE_OPTIONS.HOV_LANE_CAMERA_DB);
                            }
                            if (eraseAirPatrolCheckEditor.Checked)
                            {
                                eraseOptionsList.Add(CEnumerator.ERASE_OPTIONS.AIR_PATROL_DB);
                            }
                        }

                        // The list is passed as the worker argument so BulkUSBEraseRecords
                        // receives the selection.
                        backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BulkUSBEraseCompleted);
                        backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BulkUSBEraseRecords);
                        /*** runs only when all the above has been set
                        * invokes thread on a new thread which can be used to perform asynchronous operations during file transfer
                        * we can determine when the process is completed by checking IsBusy 
                        */
                        backgroundWorker.RunWorkerAsync(eraseOptionsList);
                    }
                    else
                    {
                        backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.EraseCompleted);
                        backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.EraseRecords);
                        /*** runs only when all the above has been set
                        * invokes thread on a new thread which can be used to perform asynchronous operations during file transfer
                        * we can determine when the process is completed by checking IsBusy 
                        */
                        backgroundWorker.RunWorkerAsync();
                    }
                }
            }
        }

        /// <summary>
        /// Starts the clear-trusted worker through whichever link qualifies: a connected, unlocked
        /// serial link first, otherwise a connected bulk USB link. With neither link, or with a
        /// busy worker, the click does nothing.
        /// </summary>
        private void btnClearTrusted_Click(object sender, EventArgs e)
        {
            // Null checks come first so Connected is never read on a missing object. The serial
            // branch also requires Unlocked, which the bulk USB branch does not.
            if (this.cSerial != null 
                && this.cSerial.Connected == true 
                && this.cSerial.Unlocked == true)
            {
                if (backgroundWorker == null || !backgroundWorker.IsBusy)
                {
                    backgroundWorker = new System.ComponentModel.BackgroundWorker();
                    backgroundWorker.WorkerReportsProgress = true;
                    backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.UpdateProgressBar);
                    // Each link has its own work and completion pair; the serial pair is ClearBT
                    // with ClearBTCompleted, and the bulk USB pair is separate.
                    backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.ClearBTCompleted);
                    backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.ClearBT);
                    PassportBusy = true;
                    ChangeButtonEnables(false);
                    this.WaitMouseCursor(true);
                    // Start Thread on a new thread
                    backgroundWorker.RunWorkerAsync();
                }
            }
            else if (this.cBulkUSB != null && this.cBulkUSB.Connected == true)
            {
                if (backgroundWorker == null || !backgroundWorker.IsBusy)
                {
                    backgroundWorker = new BackgroundWorker();
                    backgroundWorker.WorkerReportsProgress = true;
                    backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(this.UpdateProgressBar);
                    backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.ClearTrustedBluetoothCompleted);
                    backgroundWorker.DoWork += new DoWorkEventHandler(this.ClearTrustedBluetooth);
                    PassportBusy = true;
                    ChangeButtonEnables(false);
                    this.WaitMouseCursor(true);
                    // Start Thread on a new thread
                    backgroundWorker.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// Suggests &lt;unit name&gt;_preferences_&lt;date stamp&gt;.prf in the data folder, then
        /// starts the shared settings worker with the pair SAVE and the chosen path.
        /// </summary>
        private void settingsButton_Click(object sender, EventArgs e)
        {
            string InitialDirectory = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\Detector Data\";  //Match Patroller/BDVWIN 
            string DateStamp = string.Format("{0:00}{1:00}{2:0000}", DateTime.Today.Month, DateTime.Today.Day, DateTime.Today.Year);

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = GetResourceValue("SaveSettings_FileTitle");
            saveFileDialog.Filter = GetResourceValue("FileFilter_9500Settings");
            saveFileDialog.InitialDirectory = InitialDirectory;
            saveFileDialog.CheckPathExists = true;
            saveFileDialog.AddExtension = true;
            saveFileDialog.DefaultExt = ".prf";

            string fileName = String.Format("{0}_preferences_{1}.prf", GetUnitName(DeviceType), DateStamp);

            saveFileDialog.FileName = fileName;

            // Unlike the download button, the dialog is shown first and the worker is checked
            // afterwards, so a chosen path is dropped silently if a job is still running.
            if (saveFileDialog.ShowDialog(this).Equals(DialogResult.OK))
            {
                if (backgroundWorker == null || !backgroundWorker.IsBusy)
                {
                    backgroundWorker = new System.ComponentModel.BackgroundWorker();
                    backgroundWorker.WorkerReportsProgress = true;
                    backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.UpdateProgressBar);
                    backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.NavDarSettingsCompleted);
                    backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.NavDarSettings);
                    PassportBusy = true;
                    ChangeButtonEnables(false);
                    this.WaitMouseCursor(true);

                    // The maximum matches the highest value a save reports when every listed file
                    // is on the device. With N names, the worker reports values up to N + 4.
                    progressBar.Minimum = 0;
                    progressBar.Maximum = NavDarConstants.IQ_SAVE_SETTINGS_FILE_NAMES.Length + 4;

                    /*** runs only when all the above has been set
                    * invokes thread on a new thread which can be used to perform asynchronous operations during file transfer
                    * we can determine when the process is completed by checking IsBusy 
                    */
                    backgroundWorker.RunWorkerAsync(new string[] { "SAVE", saveFileDialog.FileName });
                }
            }
        }

        /// <summary>
        /// Restore counterpart of the save button: the user picks an existing .prf file, and the
        /// same worker and completion handler run with the pair RESTORE and that path.
        /// </summary>
        private void settingsRestoreButton_Click(object sender, EventArgs e)
        {
            string InitialDirectory = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\Detector Data\";  //Match Patroller/BDVWIN 

            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = GetResourceValue("OpenSettings_FileTitle");
            openFileDialog.Filter = GetResourceValue("FileFilter_9500Settings");
            openFileDialog.InitialDirectory = InitialDirectory;
            openFileDialog.CheckPathExists = true;
            openFileDialog.AddExtension = true;
            openFileDialog.DefaultExt = ".prf";

            if (openFileDialog.ShowDialog(this).Equals(DialogResult.OK))
            {
                if (backgroundWorker == null || !backgroundWorker.IsBusy)
                {
                    backgroundWorker = new System.ComponentModel.BackgroundWorker();
                    backgroundWorker.WorkerReportsProgress = true;
                    backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.UpdateProgressBar);
                    backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.NavDarSettingsCompleted);
                    backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.NavDarSettings);
                    PassportBusy = true;
                    ChangeButtonEnables(false);
                    this.WaitMouseCursor(true);

                    progressBar.Minimum = 0;
                    progressBar.Maximum = NavDarConstants.IQ_SAVE_SETTINGS_FILE_NAMES.Length + 4;

                    /*** runs only when all the above has been set
                    * invokes thread on a new thread which can be used to perform asynchronous operations during file transfer
                    * we can determine when the process is completed by checking IsBusy 
                    */
                    backgroundWorker.RunWorkerAsync(new string[] { "RESTORE", openFileDialog.FileName });
                }
            }
        }

        /// <summary>
        /// Worker body for both settings buttons; the argument is a mode and a path, and any mode
        /// other than SAVE is treated as a restore. Status goes back in finalResult as text: 1
        /// success, 0 empty or invalid input, -1 output missing after writing, -2 a device copy
        /// failed, -3 zipping, encrypting or writing failed, -4 no settings files on the device.
        /// </summary>
        private void NavDarSettings(System.Object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            string eventType = string.Empty;
            string fileName = string.Empty;
            // The same value is used to encrypt on save and decrypt on restore, so a restore only
            // reads files written with this value.
            string pk = "YOUR_SETTINGS_FILE_KEY";
            FileEncryption fEncrypt = new FileEncryption();
            // Filled in stages: element 0 as soon as the arguments pass, and element 1 only once a
            // status is decided.
            string[] finalResult = new string[2];

            try
            {
                int iProgress = 0;
                String[] args = (String[])e.Argument;

                // Bad arguments yield a plain int rather than the string pair, so the completion
                // handler's cast to String[] fails and it shows its generic error.
                if ((args == null) || (args.Length < 2))
                {
                    e.Result = 0;
                    return;
                }
                else
                {
                    finalResult[0] = args[0];
                }

                // On a save with N device files found, this reports 0, then 1 to N while copying,
                // then N+1 through N+4 at the later steps. That ends exactly at the progress bar
                // maximum when every listed file exists.
                backgroundWorker.ReportProgress(iProgress++);

                eventType = args[0];
                fileName = args[1];

                if (eventType.Equals("SAVE"))
                {
                    backgroundWorker.ReportProgress(iProgress, "Saving PASSPORTiQ Settings ...");

                    uint iVersion = 0;
                    // Staging folder for copies pulled off the device; it is created on demand,
                    // and one left from an earlier run is reused.
                    string tmpDir = TempDirectory + "_tempPref";
                    if (!Directory.Exists(tmpDir))
                    {
                        Directory.CreateDirectory(tmpDir);
                    }

                    ZipFile zip = new ZipFile();
                    zip.CompressionLevel = Ionic.Zlib.CompressionLevel.BestCompression;

                    // Only names present on the device are copied; absent ones are skipped without
                    // error, so a saved file can hold fewer entries than the list.
                    foreach (string strFile in NavDarConstants.IQ_SAVE_SETTINGS_FILE_NAMES)
                    {
                        string strDestFilePath = Path.Combine(tmpDir, strFile);
                        if (NavDar.FileExists(@"\Storage Card\WLNANavi480_272\" + strFile))
                        {
                            // One failed copy aborts the whole save with -2, and nothing is
                            // written to the chosen path.
                            if (!NavDar.FileCopyFromDevice(@"\Storage Card\WLNANavi480_272\" + strFile, strDestFilePath, ref iVersion))
                            {
                                finalResult[1] = (-2).ToString();
                                e.Result = finalResult;
                                return;
                            }

                            // An empty directory path stores each file at the archive root. The
                            // restore relies on this because it copies only top-level files from
                            // the extraction folder.
                            zip.AddFile(strDestFilePath, string.Empty);
                            backgroundWorker.ReportProgress(iProgress++);
                        }
                    }

                    // Every listed name was missing from the device, so there is nothing to save.
                    if ((zip.Entries == null) || (zip.Entries.Count < 1))  //nothing to zip
                    {
                        finalResult[1] = (-4).ToString();
                        e.Result = finalResult;
                        return;
                    }

                    //Handles encryption
                    MemoryStream ms = null;
                    // The zip is saved to memory and encrypted as one block, so the chosen path
                    // receives only the encrypted bytes, in a single write.
                    try
                    {
                        ms = new MemoryStream();
                        zip.Save(ms);
                        byte[] fileToSave = EncryptIQFile(ms.ToArray(), pk);
                        System.IO.File.WriteAllBytes(fileName, fileToSave);
                        backgroundWorker.ReportProgress(iProgress++);
                    }
                    catch (Exception)
                    {
                        finalResult[1] = (-3).ToString();
                        e.Result = finalResult;
                        return;
                    }
                    finally
                    {
                        if (ms != null)
                        {
                            ms.Close();
                        }
                    }

                    // Confirms the file exists before reporting success; otherwise the save
                    // reports -1.
                    if (File.Exists(fileName))
                    {
                        finalResult[1] = (1).ToString();
                        e.Result = finalResult;
                        backgroundWorker.ReportProgress(iProgress++);
                    }
                    else
                    {
                        finalResult[1] = (-1).ToString();
                        e.Result = finalResult;
                        return;
                    }

                    backgroundWorker.ReportProgress(iProgress++);
                }
                else
                {
                    // Decrypts the whole chosen file first. An empty result is reported as an
                    // invalid file with code 0, not as an exception.
                    backgroundWorker.ReportProgress(iProgress, "Restoring PASSPORTiQ Settings ...");
                    byte[] dataDec = DecryptIQFile(File.ReadAllBytes(fileName), pk);
                    backgroundWorker.ReportProgress(iProgress++);

                    if ((dataDec == null) || (dataDec.Length < 1))  //nothing
                    {
                        finalResult[1] = (0).ToString();
                        e.Result = finalResult;
                        return;
                    }

                    // The decrypted bytes go to a temporary archive file because the zip is then
                    // opened from a path.
                    string strArchiveFile = TempDirectory + "_pref.cmp";
                    File.WriteAllBytes(strArchiveFile, dataDec);
                    backgroundWorker.ReportProgress(iProgress++);

                    ZipFile zip = new ZipFile(strArchiveFile);
                    var strExtractTo = TempDirectory + "_pref\\";
                    // Clears any earlier extraction so stale files from a previous restore are not
                    // pushed to the device.
                    if (Directory.Exists(strExtractTo))
                    {
                        Directory.Delete(strExtractTo, true);
                    }

                    // An archive with no entries also yields code 0. The zip is disposed here
                    // because this return skips the later Dispose.
                    if ((zip.Entries == null) || (zip.Entries.Count < 1))  //nothing to extract
                    {
                        finalResult[1] = (0).ToString();                        
                        e.Result = finalResult;
                        zip.Dispose();
                        return;
                    }

                    zip.ExtractAll(strExtractTo);
                    backgroundWorker.ReportProgress(iProgress++);

                    // Lists the extracted top-level files before disposing the zip; each is then
                    // copied to the device folder under its own name.
                    string[] files = Directory.GetFiles(strExtractTo);
                    zip.Dispose();

                    if (files != null)
                    {
                        foreach (string file in files)
                        {
                            FileInfo fInfo = new FileInfo(file);
                            uint iVersion = 0;
                            // A failed copy stops the restore with -2; files already copied stay
                            // on the device.
                            if (!NavDar.FileCopyToDevice(@"\Storage Card\WLNANavi480_272\" + fInfo.Name, File.ReadAllBytes(fInfo.FullName), ref iVersion))
                            {
                                finalResult[1] = (-2).ToString();
                                e.Result = finalResult;
                                return;
                            }
                            backgroundWorker.ReportProgress(iProgress++);
                        }
                    }
                    finalResult[1] = (1).ToString();
                    e.Result = finalResult;
                    backgroundWorker.ReportProgress(iProgress++);
                }
                backgroundWorker.ReportProgress(iProgress++);
            }
            catch (Exception ex)
            {
                // Sets the value of the Result property to the string array so messages can be retrived.
                // This would enable the developer of the client code to send messages from here
                e.Result = finalResult;
                // Rethrowing makes the worker pass the exception to the completion handler as
                // e.Error.
                throw ex;
            }
            finally
            {
                // Runs on every exit, including early returns and exceptions, and removes the temp
                // directory with everything under it.
                if (Directory.Exists(TempDirectory))
                {
                    Directory.Delete(TempDirectory, true);
                }
            }
            // Reached only when the try block runs to its end; early returns and exceptions skip
            // this pause.
            System.Threading.Thread.Sleep(1000);
        }

        /// <summary>
        /// Runs after the settings worker ends. It restores the idle UI first, then turns the
        /// status pair into a message. On success the title and text use the mode plus D, so SAVE
        /// shows SAVED and RESTORE shows RESTORED.
        /// </summary>
        private void NavDarSettingsCompleted(System.Object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            String[] rslt = new string[] { };
            try
            {
                PassportBusy = false;
                ChangeButtonEnables(true);
                this.WaitMouseCursor(false);
                progressBar.Value = 0;
                statusBarLabel.Text = String.Empty;

                // If the worker threw, reading Result raises an exception, so rslt stays empty and
                // the catch shows the generic error titled SETTINGS Error.
                rslt = (String[])e.Result;

                // if no error, make sure to let user know  
                if (e.Error == null)
                {
                    if (!e.Cancelled)
                    {
                        // Any positive code counts as success; the worker only produces 1.
                        if (Convert.ToInt32(rslt[1]) > 0)
                        {
                            MessageBox.Show(this, "PASSPORTiQ settings have been " + rslt[0] + "D", rslt[0] + " SETTINGS", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            // Cases mirror the codes set in NavDarSettings; any other value gets
                            // the default message naming the unit.
                            switch (Convert.ToInt32(rslt[1]))
                            {
                                case (int)(-4):
                                    MessageBeep(0);
                                    MessageBox.Show(this, "No settings files were found.", 
                                        rslt[0] + " SETTINGS", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    break;
                                case (int)(-3):
                                    MessageBeep(0);
                                    MessageBox.Show(this, "Unable to write settings file to your computer.", 
                                        rslt[0] + " SETTINGS Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                                case (int)(-2):
                                    MessageBeep(0);
                                    MessageBox.Show(this, "Unable to communicate with device.", 
                                        rslt[0] + " SETTINGS Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                                case (int)(-1):
                                    MessageBeep(0);
                                    MessageBox.Show(this, "Unable to save settings file.", 
                                        rslt[0] + " SETTINGS Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                                case (int)(0):
                                    MessageBeep(0);
                                    MessageBox.Show(this, "Invalid settings file." + GetResourceValue("Update_ErrorRestart"), 
                                        rslt[0] + " SETTINGS Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                                default:
                                    MessageBeep(0);
                                    MessageBox.Show(this, string.Format("Error working with your {0}!", GetUnitName(DeviceType)), 
                                        rslt[0] + " SETTINGS Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, string.Format(GetResourceValue("Cancel_Action"), rslt[0] + " settings file"), 
                            rslt[0] + " SETTINGS", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
                // determine if exception, which was saved from DoWorker, needs to be thrown again
                else
                {
                    Exception eSys = e.Error;
                    // Rethrown so the catch below logs it and shows the generic error.
                    throw eSys;
                }
            }
            catch (Exception ex)
            {
                // Logs through IMessage before telling the user. The title falls back to plain
                // SETTINGS Error when no mode could be read.
                IMessage.SendToDesktop(IMessage.HandleException(m_strCompleteSN, ModuleName, ex), true);
                MessageBox.Show(this, "Error working with your PASSPORTiQ settings file.", 
                    (rslt.Length > 0 ? rslt[0] + " " : string.Empty) + "SETTINGS Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Checks the serial number with the web service when the serial is known, the device type
        /// is non-zero, and every link is either disconnected or has a database. It then colors
        /// serialNumberLabel: green for a positive validation type, red plus a ValidationForm for 0
        /// down to Int32.MinValue + 1, and red alone for Int32.MinValue.
        /// </summary>
        private void ValidateSerialNumber()
        {
            ValidationForm valF = null;
            string sRespMessage = string.Empty; // Message from Web Service

            try
            {
                // All three gates must pass for the web check; the nested link conditions reduce
                // to each link being disconnected or having a database.
                if (!string.IsNullOrEmpty(m_strCompleteSN)
                    && DeviceType != 0)
                {
                    if ((!cSerial.Connected) ||
                        (cSerial.Connected && cSerial.HasDatabase))
                    {
                        if ((!cBulkUSB.Connected) ||
                            (cBulkUSB.Connected && cBulkUSB.HasDatabase))
                        {
                            if (SplashForm.Splashy != null)
                            {
                                SplashForm.Splashy.UpdateStatus(LanguageResource.GetResourceString("Splash_Validating"));
                            }

                            string sSerialNumber = m_strCompleteSN;
                            // The serial is sent encrypted. A non-empty response is encrypted
                            // error text, which is decrypted and thrown so the catch handles it
                            // like any failure.
                            string sEnSerialNumber = EncryptSerial(sSerialNumber);

                            DTInterim dtWS = this.GetBelWSConnection;
                            // m_nDBValidationType is passed by ref so the service call sets the
                            // value tested below.
                            sRespMessage = dtWS.ValidateSerialNumber(sEnSerialNumber, ref m_nDBValidationType);
                            if (!string.IsNullOrEmpty(sRespMessage))
                            {
                                string sMessage = DecryptString(sRespMessage);
                                throw new Exception(sMessage);
                            }

                            // Three bands: above 0 is valid; 0 down to Int32.MinValue + 1 shows
                            // the form with that type; exactly Int32.MinValue turns the label red
                            // without a form.
                            if (m_nDBValidationType > 0)
                            {
                                serialNumberLabel.BackColor = Color.LimeGreen;
                            }
                            else if ((m_nDBValidationType < 1) && (m_nDBValidationType > Int32.MinValue))
                            {
                                serialNumberLabel.BackColor = Color.Red;
                                valF = new ValidationForm(this.GetUnitName(DeviceType), m_strCompleteSN, m_nDBValidationType);
                                valF.Show();
                                valF.BringToFront();
                                valF.TopMost = true;
                            }
                            else
                            {
                                serialNumberLabel.BackColor = Color.Red;
                            }
                            // Returning skips the fallback below, which would otherwise turn the
                            // label green.
                            return;
                        }
                    }
                }

                // Reached when the web check was skipped. Device type 0, or a link without a
                // database, counts as valid with type 0. An empty serial with a known type and
                // usable links leaves the label and type unchanged.
                if (DeviceType == 0
                    || (cSerial.Connected && !cSerial.HasDatabase)
                    || (cBulkUSB.Connected && !cBulkUSB.HasDatabase))
                {
                    serialNumberLabel.BackColor = Color.LimeGreen;
                    m_nDBValidationType = 0;
                }
            }
            catch (Exception ex)
            {
                // The inner catch swallows failures in logging or showing the form, so this method
                // never throws to its caller.
                try
                {
                    IMessage.SendToDesktop(IMessage.HandleException(m_strCompleteSN, ModuleName, ex), true);

                    // Int32.MinValue marks a failed check, and that value is passed on to
                    // ValidationForm.
                    m_nDBValidationType = Int32.MinValue;
                    serialNumberLabel.BackColor = Color.Red;
                    valF = new ValidationForm(this.GetUnitName(DeviceType), m_strCompleteSN, m_nDBValidationType);
                    valF.Show();
                    valF.BringToFront();
                    valF.TopMost = true;
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
