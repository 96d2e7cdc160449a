/*
 * Background-worker handlers that load a new location database into a connected detector over
 * three transports and report the outcome. UpdateQiDatabase checks every input record, reads the
 * serial unit's flash, keeps the device records the decrypt step accepts and saves them to a
 * backup file. It then appends the input records, lays them out in page-sized blocks, and erases,
 * writes and verifies the flash. UpdateBulkUSBDatabase hands the input straight to
 * cBulkUSB.LoadDefender; UpdateSQLiteDatabase, through InitializeIQDefender, copies the unit's
 * SQLite database to a temp file, replaces its Alerts rows and version, and copies it back. Each
 * worker leaves an UPDATE_CODES value or a count in e.Result, which the matching Completed handler
 * turns into a message box and, on success, a stored and reported version taken from
 * m_strCurrentDBDate.
 */
using System;
using System.Reflection;

using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Data.SQLite;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

using Tordarix;
using Tordarix.SerialLibrary;
using Tordarix.DetectorTools.Resources;
using Tordarix.Messaging;

using Detector_Tools.DT_WS;

using SerialLibrary = Tordarix.SerialLibrary;
using BulkUSBLibrary = Tordarix.BulkUSBLibrary;

namespace Detector_Tools
{
    public partial class ToolsMainForm : Form
    {
        /// <summary>
        /// BackgroundWorker DoWork handler; e.Argument must be the new database as a byte array of
        /// PackedRecordSize-byte records. e.Result starts as ERROR_DATABASE_INVALID and is
        /// reassigned only right before a return or on success, so an exception caught below leaves
        /// that code in place. The new flash image holds the device's kept records first and then
        /// every input record, so the backup written midway holds only the device part.
        /// </summary>
        private void UpdateQiDatabase(object sender, DoWorkEventArgs e)
        {
            int retCode = 0, packIndex = 0, outputOffset = 0;
            byte[] packedRecord = new byte[0];
            byte[] xflashContents = new byte[0];
            byte[] reservedRecords = new byte[0];

            byte[] inputArray = (byte[])e.Argument;
            
            // Scratch space for one flash page: the records kept from that page, packed from
            // offset 0, before they are appended to outputArray.
            byte[] pagedRecords = new byte[RecordsPerPage * PackedRecordSize];
            // Room for NumRecordPages * RecordsPerPage records; the first j slots are filled in
            // order and the rest is set to 0xFF before the blocks are built.
            byte[] outputArray = new byte[(PackedRecordSize * NumRecordPages) * RecordsPerPage];

            try
            {
                e.Result = (int)SerialLibrary.Constants.UPDATE_CODES.ERROR_DATABASE_INVALID;

                // The flash reads, the erase, the write and the verify all report progress through
                // this delegate.
                Tordarix.SerialLibrary.ProgressDG BackgroundProgressDel = new Tordarix.SerialLibrary.ProgressDG(BackgroundProgress);

                int recordCount;

                if (inputArray.Length > 0)
                {
                    // Integer division drops trailing bytes short of a whole record: if
                    // PackedRecordSize were 8, a 20-byte input would give 2 records.
                    recordCount = inputArray.Length / PackedRecordSize;

                    MethodInvoker setRange = delegate
                    {
                        progressBar.Step = 1;
                        progressBar.Minimum = 0;
                        progressBar.Maximum = recordCount;
                    };
                    // Control properties are set through Invoke whenever the control reports that
                    // the call comes from another thread.
                    if (progressBar.InvokeRequired) progressBar.Invoke(setRange); else setRange();
                    backgroundWorker.ReportProgress(0, GetResourceValue("UpdateDatabase_Reading"));

                    for (int i = 0; i < recordCount; i++)
                    {
                        // Every input record must give code 2; any other code rejects the whole
                        // file with ERROR_DATABASE_INVALID before the unit is read or touched.
                        retCode = DecryptRecord(ref inputArray, i * PackedRecordSize, ref packedRecord);
                        if (retCode != 2)
                        {
                            e.Result = (int)SerialLibrary.Constants.UPDATE_CODES.ERROR_DATABASE_INVALID;
                            return;
                        }

                        if (i == 0)
                        {
                            // Only the first record's marker type is stored in LastDatabaseType.
                            LastDatabaseType = GetMarkerType(ref inputArray, 0);
                        }

                        backgroundWorker.ReportProgress(i);
                    }
                    backgroundWorker.ReportProgress(recordCount);
                }
                else
                {
                    backgroundWorker.ReportProgress(0);
                    e.Result = (int)SerialLibrary.Constants.UPDATE_CODES.ERROR_DATABASE_INVALID;
                    return;
                }

                backgroundWorker.ReportProgress(0, GetResourceValue("UpdateDatabase_Downloading"));

                // Reads the unit's whole flash into xflashContents; the loop below slices it into
                // pages by page index.
                int comState = cSerial.ReadXFlash(BackgroundProgressDel, false, ref xflashContents);
                if (comState != 0)
                {
                    e.Result = (int)SerialLibrary.Constants.UPDATE_CODES.ERROR_DOWNLOADING_DATABASE;
                    return;
                }

                MethodInvoker setPages = delegate
                {
                    progressBar.Step = 1;
                    progressBar.Minimum = 0;
                    progressBar.Maximum = cSerial.XFlashInfo.NumPages;
                };
                if (progressBar.InvokeRequired) progressBar.Invoke(setPages); else setPages();
                backgroundWorker.ReportProgress(0, GetResourceValue("UpdateDatabase_Erasing"));

                // j counts records placed in outputArray; it keeps growing across pages and later
                // through the appended input.
                int j = 0;
                bool rereadReservedRecs = false;
                bool concludeOp = false;
                // Each page is scanned once, or twice when a record calls for the reread copy; the
                // inner while loop exists only to restart a page.
                for (long i = 0; i < cSerial.XFlashInfo.NumPages; i++)
                {
                    // Both flags are reset per page, so every page starts from xflashContents even
                    // after an earlier page switched to the reread copy.
                    rereadReservedRecs = false;
                    concludeOp = false;
                    int numPackedRecords = 0;

                    while (true)
                    {
                        byte[] xflashPage = new byte[cSerial.XFlashInfo.PageSize];
                        if (rereadReservedRecs)
                        {
                            // reservedRecords starts empty, so the first page that needs the
                            // reread copy triggers the read and later pages reuse its result.
                            if (reservedRecords == null || reservedRecords.Length < 1)
                            {
                                backgroundWorker.ReportProgress(0, "Rereading Your TrueLock & Marked Locations...");
                                // The second read passes true where the first passed false; a
                                // failure here stops with ERROR_UNKNOWN before anything is erased.
                                int rereadState = cSerial.ReadXFlash(BackgroundProgressDel, true, ref reservedRecords);
                                if (rereadState != 0)
                                {
                                    e.Result = (int)SerialLibrary.Constants.UPDATE_CODES.ERROR_UNKNOWN;
                                    return;
                                }

                                backgroundWorker.ReportProgress(0, GetResourceValue("UpdateDatabase_Erasing"));
                            }

                            // Takes page i from the reread copy instead of the first read.
                            Array.Copy(reservedRecords, i * cSerial.XFlashInfo.PageSize, xflashPage, 0, cSerial.XFlashInfo.PageSize);
                        }
                        else
                        {
                            Array.Copy(xflashContents, i * cSerial.XFlashInfo.PageSize, xflashPage, 0, cSerial.XFlashInfo.PageSize);
                        }

                        if (xflashPage.Length < cSerial.XFlashInfo.PageSize)
                        {
                            if (concludeOp)
                            {
                                e.Result = (int)SerialLibrary.Constants.UPDATE_CODES.ERROR_DOWNLOADING_DATABASE;
                                return;
                            }
                            else
                            {
                                concludeOp = true;
                            }
                        }
                        else
                        {
                            // Reset here so that a restarted page drops whatever its first pass
                            // collected.
                            numPackedRecords = 0;
                            bool restartPage = false;
                            for (int k = 0; k < RecordsPerPage; k++)
                            {
                                // Records in a page sit in two halves: the first RecordsPerPage /
                                // 2 from byte 0, the rest from PageSize / 2. With RecordsPerPage 4
                                // and PackedRecordSize 8, k = 0, 1, 2, 3 map to 0, 8, PageSize / 2
                                // and PageSize / 2 + 8.
                                packIndex = (k < RecordsPerPage / 2 ? 0 : cSerial.XFlashInfo.PageSize / 2) + k % (RecordsPerPage / 2) * PackedRecordSize;
                                bool bAdd = false;

                                retCode = DecryptRecord(ref xflashPage, packIndex, ref packedRecord);
                                // Which decrypt codes keep a device record: 0 always, 1 only for
                                // marker types 245, 246, 254 and 255, and 2, 3, 4 or any unlisted
                                // code never.
                                switch (retCode)
                                {
                                    case 0:
                                        {
                                            bAdd = true;
                                            break;
                                        }
                                    case 1:
                                        {
                                            byte type = GetMarkerType(ref xflashPage, packIndex);
                                            switch (type)
                                            {
                                                case 245:
                                                case 246:
                                                case 254:
                                                case 255:
                                                    bAdd = true;
                                                    break;
                                            }

                                            break;
                                        }
                                    case 2:
                                    case 3:
                                    case 4:
                                        {
                                            break;
                                        }
                                    // Code 5 on the first pass restarts the page from the reread
                                    // copy; on that copy the record is dropped like codes 2 to 4.
                                    case 5:
                                        {
                                            if (!rereadReservedRecs)
                                            {
                                                rereadReservedRecs = true;
                                                restartPage = true;
                                            }

                                            break;
                                        }
                                }

                                if (restartPage)
                                    break;

                                // Kept records are packed without gaps, so a dropped record leaves
                                // no hole.
                                if (bAdd)
                                {
                                    outputOffset = numPackedRecords++ * PackedRecordSize;
                                    Array.Copy(xflashPage, packIndex, pagedRecords, outputOffset, PackedRecordSize);
                                }
                            }

                            if (restartPage)
                                continue;

                            break;
                        }
                    }

                    // The page's kept records go right after those of the earlier pages.
                    if (numPackedRecords > 0)
                    {
                        Array.Copy(pagedRecords, 0, outputArray, j * PackedRecordSize, numPackedRecords * PackedRecordSize);
                        j += numPackedRecords;
                    }

                    backgroundWorker.ReportProgress((int)i);
                }

                backgroundWorker.ReportProgress(cSerial.XFlashInfo.NumPages);

                // The backup holds just the j records kept from the unit, before the input is
                // added, and is written before the erase below.
                FileStream fsBackup = null;
                try
                {
                    // Goes to a Detector Data folder under the user's Documents folder;
                    // FileMode.Create overwrites an older backup.
                    string backupFile = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Detector Data\Backup.loc";
                    fsBackup = new FileStream(backupFile, System.IO.FileMode.Create);
                    fsBackup.Write(outputArray, 0, j * PackedRecordSize);
                    if (fsBackup != null)
                        fsBackup.Close();
                }
                catch (Exception exc)
                {
                    // A backup failure, such as a missing folder, is only logged; the update goes
                    // on without the file.
                    IMessage.SendToDesktop(IMessage.HandleException(m_strCompleteSN, "Detector Tools:" + MethodInfo.GetCurrentMethod(), exc), true);
                }
                finally
                {
                    if (fsBackup != null)
                        fsBackup.Close();
                }

                // The input records are appended raw after the device records. If together they
                // pass NumRecordPages * RecordsPerPage slots, Array.Copy throws and the catch
                // below leaves ERROR_DATABASE_INVALID, still before any erase.
                Array.Copy(inputArray, 0, outputArray, j * PackedRecordSize, recordCount * PackedRecordSize);
                j += recordCount;

                // Rounds up to whole pages: j = 130 with RecordsPerPage 64 gives 2 full pages plus
                // 2 records, so 3 blocks.
                long numBlocks = j / RecordsPerPage;
                if ((j % RecordsPerPage) != 0)
                    numBlocks++;

                // Bytes not overwritten by record data stay 0xFF, the slots after the last record too.
                for (int i = j * PackedRecordSize; i < outputArray.Length; i++)
                    outputArray[i] = 0xFF;
                // block is filled with 0xFF once; each pass overwrites the same two record ranges,
                // so its other bytes stay 0xFF in every block.
                byte[] block = new byte[cSerial.XFlashInfo.PageSize];
                for (int i = 0; i < block.Length; i++)
                    block[i] = 0xFF;

                List<byte> dataRecords = new List<byte>();
                for (int i = 0; i < numBlocks; i++)
                {
                    // Restores the half-page layout read above: the block's first half of records
                    // goes to byte 0 and the second half to byte 264. Each block adds PageSize
                    // bytes to dataRecords, so dataArray is numBlocks * PageSize bytes long.
                    Array.Copy(outputArray, i * RecordsPerPage * PackedRecordSize, block, 0, (RecordsPerPage / 2) * PackedRecordSize);
                    Array.Copy(outputArray, (i * RecordsPerPage + RecordsPerPage / 2) * PackedRecordSize, block, 264, (RecordsPerPage / 2) * PackedRecordSize);
                    dataRecords.AddRange(block);
                }

                byte[] dataArray = dataRecords.ToArray();

                backgroundWorker.ReportProgress(0, GetResourceValue("Upload_Erasing"));
                // The whole flash is erased before the write; any failure after this point leaves
                // the unit without its old records, and the completion handler then points the
                // user to the backup file.
                int eraseRetCode = cSerial.EraseXFlash(BackgroundProgressDel);

                int rc = 0;
                if (eraseRetCode == 0)
                {
                    Thread.Sleep(1000);
                    backgroundWorker.ReportProgress(0, GetResourceValue("UpdateDatabase_Uploading"));
                    rc = cSerial.UpdateDatabase(dataArray, BackgroundProgressDel);
                }
                else
                {
                    e.Result = (int)SerialLibrary.Constants.UPDATE_CODES.ERROR_UNKNOWN;
                    return;
                }
                
                if (rc == 0)
                {
                    Thread.Sleep(1000);
                    backgroundWorker.ReportProgress(0, GetResourceValue("Upload_Verifying"));
                    // Verify is given the same dataArray that was just written.
                    int verifyRC = cSerial.VerifyDatabase(dataArray, BackgroundProgressDel);

                    if (verifyRC != 0)
                    {
                        e.Result = (int)SerialLibrary.Constants.UPDATE_CODES.ERROR_VERIFY_FAILED;
                        return;
                    }

                    // The success value is outputArray.Length / PackedRecordSize, which is
                    // NumRecordPages * RecordsPerPage and not j.
                    e.Result = outputArray.Length / PackedRecordSize;
                }
                else
                {
                    e.Result = (int)SerialLibrary.Constants.UPDATE_CODES.ERROR_WRITING_PASSPORT;
                    return;
                }

                Thread.Sleep(1000);
            }
            catch (Exception exc)
            {
                // Exceptions are logged, not rethrown, so RunWorkerCompletedEventArgs.Error stays
                // null and the result code carries the failure.
                IMessage.SendToDesktop(IMessage.HandleException(m_strCompleteSN, "Detector Tools:" + MethodInfo.GetCurrentMethod(), exc), true);
            }
            finally
            {
                // Runs on every exit, the early returns included.
                cSerial.ToggleUIConnection(false);
            }

            return;
        }

        /// <summary>
        /// Runs when the worker ends and turns e.Result into a message for the user;
        /// UpdateSQLiteDatabaseCompleted also routes here.
        /// </summary>
        private void UpdateQiDatabaseCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            // Reading e.Result throws when Error is set, so that case is handled first; it returns
            // before PassportBusy, the buttons, the cursor and the progress bar are reset.
            if (e.Error != null)
            {
                MessageBox.Show(this, GetResourceValue("Update_Exception") + e.Error.ToString());
                return;
            }
            else
            {
                // Only the listed UPDATE_CODES count as failures; any other value, such as a
                // record count from the worker, takes the success branch.
                switch ((int)e.Result)
                {
                    case (int)SerialLibrary.Constants.UPDATE_CODES.ERROR_DOWNLOADING_DATABASE:
                        MessageBeep(0);
                        MessageBox.Show(this, GetResourceValue("UpdateDatabase_ErrorDownloading") + GetResourceValue("Update_ErrorRestart"), GetResourceValue("UpdateDatabase_ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        break;

                    case (int)SerialLibrary.Constants.UPDATE_CODES.ERROR_VERIFY_FAILED:
                        MessageBeep(0);
                        MessageBox.Show(this, GetResourceValue("Upload_VerifyFailed") + GetResourceValue("Update_ErrorRestart"), GetResourceValue("UpdateDatabase_ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        // Verify, write and unknown failures add a second box that points to the
                        // backup file.
                        MessageBox.Show(this, GetResourceValue("RestoreBackupFile"), GetResourceValue("UpdateDatabase_ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        break;

                    case (int)SerialLibrary.Constants.UPDATE_CODES.ERROR_WRITING_PASSPORT:
                        MessageBeep(0);
                        MessageBox.Show(this, GetResourceValue("UpdateDatabase_ErrorUploading") + GetResourceValue("Update_ErrorRestart"), GetResourceValue("UpdateDatabase_ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        MessageBox.Show(this, GetResourceValue("RestoreBackupFile"), GetResourceValue("UpdateDatabase_ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        break;

                    case (int)SerialLibrary.Constants.UPDATE_CODES.ERROR_UNKNOWN:
                        MessageBeep(0);
                        MessageBox.Show(this, GetResourceValue("UpdateDatabase_ErrorUploading") + GetResourceValue("Update_ErrorRestart"), GetResourceValue("UpdateDatabase_ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        MessageBox.Show(this, GetResourceValue("RestoreBackupFile"), GetResourceValue("UpdateDatabase_ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        break;

                    case (int)SerialLibrary.Constants.UPDATE_CODES.ERROR_DATABASE_INVALID:
                        MessageBeep(0);
                        MessageBox.Show(this, GetResourceValue("UpdateDatabase_ErrorDataBaseInvalid") + GetResourceValue("Update_ErrorRestart"), GetResourceValue("UpdateDatabase_ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        break;

                    case (int)SerialLibrary.Constants.UPDATE_CODES.UPDATE_SUCCESSFUL:
                    default:

                        // Update the database versions
                        string sn = m_strCompleteSN;
                        // The DBUpdate setting keeps one serial_date entry per unit: the "new"
                        // entry and every entry containing this serial are removed, then sn + "_"
                        // + m_strCurrentDBDate is added. The match is a substring test, so any
                        // entry whose text contains sn goes too.
                        List<string> listVersion = new List<string>();
                        listVersion.Add("new");
                        for (int i = 0; i < Properties.Settings.Default.DBUpdate.Count; i++)
                        {
                            if (Properties.Settings.Default.DBUpdate[i].Contains(sn))
                                listVersion.Add(Properties.Settings.Default.DBUpdate[i]);
                        }
                        // Removal happens after the scan, since removing inside the index loop
                        // would skip entries.
                        for (int i = 0; i < listVersion.Count; i++)
                            Properties.Settings.Default.DBUpdate.Remove(listVersion[i]);
                        Properties.Settings.Default.DBUpdate.Add(sn + "_" + m_strCurrentDBDate);

                        statusBarLabel.Text = GetResourceValue("UpdateDatabase_Completed");

                        try
                        {
                            // Reports the new version to the web service; a non-empty return is an
                            // encrypted error message, decrypted and thrown only so it is logged.
                            // A failure here doesn't change the success message below.
                            DTInterim dts = GetWSConnection;
                            int outval = 0;
                            string rc = dts.UpdateVersions(EncryptSerial(m_strCompleteSN), EncryptString("DB"), EncryptString(m_strCurrentDBDate), ref outval);
                            if (!string.IsNullOrEmpty(rc))
                                throw new Exception(DecryptString(rc));

                        }
                        catch (Exception exc)
                        {
                            IMessage.SendToDocuments(IMessage.HandleException(ModuleName, exc), true);
                        }

                        MessageBox.Show(this, GetResourceValue("UpdateDatabase_Completed") + String.Format(GetResourceValue("UpdateDatabase_Version"), m_strCurrentDBDate), GetResourceValue("UpdateDatabase_MessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                }

                // Reached only when e.Error is null.
                PassportBusy = false;
                ChangeButtonEnables(true);
            }

            WaitMouseCursor(false);
            progressBar.Value = 0;
            statusBarLabel.Text = "";
        }

        /// <summary>
        /// BackgroundWorker DoWork for the bulk-USB link: the input goes unchanged to
        /// cBulkUSB.LoadDefender, whose return value becomes e.Result and is read by the switch in
        /// UpdateBulkUSBDatabaseCompleted. An exception is logged and leaves
        /// ERROR_DATABASE_INVALID.
        /// </summary>
        private void UpdateBulkUSBDatabase(object sender, DoWorkEventArgs e)
        {
            try
            {
                byte[] inputArray = (byte[])e.Argument;

                e.Result = (int)SerialLibrary.Constants.UPDATE_CODES.ERROR_DATABASE_INVALID;
                // Progress goes through BulkUSBProgress and m_stProgress, which is recreated for
                // each run.
                BulkUSBLibrary.BulkUSBProgressDG BackgroundProgressDel = new BulkUSBLibrary.BulkUSBProgressDG(BulkUSBProgress);

                m_stProgress = new Progress();

                if (inputArray.Length <= 0)
                {
                    backgroundWorker.ReportProgress(0);
                    e.Result = (int)SerialLibrary.Constants.UPDATE_CODES.ERROR_DATABASE_INVALID;
                    return;
                }

                progressBar.Step = 1;
                progressBar.Minimum = 0;
                progressBar.Maximum = 100;
                string msg1 = "Defender Record Count: ";
                // The valid record count is only written to the console; it doesn't decide whether
                // the load runs.
                int count1 = CLocationManagement.GetValidRecordCount(CEnumerator.DB_FILE_TYPE.lcb, false, inputArray, null);
                Console.WriteLine(msg1 + count1.ToString());
                // string.Format with no arguments returns the resource text as it is.
                m_stProgress.Status = string.Format(GetResourceValue("UpdateDatabase_Erasing"));
                e.Result = cBulkUSB.LoadDefender(inputArray, BackgroundProgressDel);

                Thread.Sleep(1000);
            }
            catch (Exception exc)
            {
                IMessage.SendToDesktop(IMessage.HandleException(m_strCompleteSN, "Detector Tools:" + MethodInfo.GetCurrentMethod(), exc), true);
            }

            return;
        }

        /// <summary>
        /// Handles the bulk-USB result with the same messages, settings change and web-service
        /// report as UpdateQiDatabaseCompleted.
        /// </summary>
        private void UpdateBulkUSBDatabaseCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(this, GetResourceValue("Update_Exception") + e.Error.ToString());
                return;
            }
            else
            {
                switch ((int)e.Result)
                {
                    case (int)SerialLibrary.Constants.UPDATE_CODES.ERROR_DOWNLOADING_DATABASE:
                        MessageBeep(0);
                        MessageBox.Show(this, GetResourceValue("UpdateDatabase_ErrorDownloading") + GetResourceValue("Update_ErrorRestart"), GetResourceValue("UpdateDatabase_ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        break;

                    case (int)SerialLibrary.Constants.UPDATE_CODES.ERROR_VERIFY_FAILED:
                        MessageBeep(0);
                        MessageBox.Show(this, GetResourceValue("Upload_VerifyFailed") + GetResourceValue("Update_ErrorRestart"), GetResourceValue("UpdateDatabase_ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        MessageBox.Show(this, GetResourceValue("RestoreBackupFile"), GetResourceValue("UpdateDatabase_ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        break;

                    case (int)SerialLibrary.Constants.UPDATE_CODES.ERROR_WRITING_PASSPORT:
                        MessageBeep(0);
                        MessageBox.Show(this, GetResourceValue("UpdateDatabase_ErrorUploading") + GetResourceValue("Update_ErrorRestart"), GetResourceValue("UpdateDatabase_ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        MessageBox.Show(this, GetResourceValue("RestoreBackupFile"), GetResourceValue("UpdateDatabase_ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        break;

                    case (int)SerialLibrary.Constants.UPDATE_CODES.ERROR_UNKNOWN:
                        MessageBeep(0);
                        MessageBox.Show(this, GetResourceValue("UpdateDatabase_ErrorUploading") + GetResourceValue("Update_ErrorRestart"), GetResourceValue("UpdateDatabase_ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        MessageBox.Show(this, GetResourceValue("RestoreBackupFile"), GetResourceValue("UpdateDatabase_ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        break;

                    case (int)SerialLibrary.Constants.UPDATE_CODES.ERROR_DATABASE_INVALID:
                        MessageBeep(0);
                        MessageBox.Show(this, GetResourceValue("UpdateDatabase_ErrorDataBaseInvalid") + GetResourceValue("Update_ErrorRestart"), GetResourceValue("UpdateDatabase_ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        break;

                    case (int)SerialLibrary.Constants.UPDATE_CODES.UPDATE_SUCCESSFUL:
                    default:

                        // Update the database versions
                        string sn = m_strCompleteSN;
                        List<string> listVersion = new List<string>();
                        listVersion.Add("new");
                        for (int i = 0; i < Properties.Settings.Default.DBUpdate.Count; i++)
                        {
                            if (Properties.Settings.Default.DBUpdate[i].Contains(sn))
                                listVersion.Add(Properties.Settings.Default.DBUpdate[i]);
                        }
                        for (int i = 0; i < listVersion.Count; i++)
                            Properties.Settings.Default.DBUpdate.Remove(listVersion[i]);
                        Properties.Settings.Default.DBUpdate.Add(sn + "_" + m_strCurrentDBDate);

                        statusBarLabel.Text = GetResourceValue("UpdateDatabase_Completed");

                        try
                        {
                            DTInterim dts = GetWSConnection;
                            int outval = 0;
                            string rc = dts.UpdateVersions(EncryptSerial(m_strCompleteSN), EncryptString("DB"), EncryptString(m_strCurrentDBDate), ref outval);
                            if (!string.IsNullOrEmpty(rc))
                                throw new Exception(DecryptString(rc));

                        }
                        catch (Exception exc)
                        {
                            IMessage.SendToDocuments(IMessage.HandleException(ModuleName, exc), true);
                        }

                        MessageBox.Show(this, GetResourceValue("UpdateDatabase_Completed") + String.Format(GetResourceValue("UpdateDatabase_Version"), m_strCurrentDBDate), GetResourceValue("UpdateDatabase_MessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                }

                PassportBusy = false;
                ChangeButtonEnables(true);
            }

            WaitMouseCursor(false);
            progressBar.Value = 0;
            statusBarLabel.Text = "";


            return;
        }

        /// <summary>
        /// Background worker for the PASSPORT iQ: the argument is the location database (8-byte
        /// records), which replaces the records of the unit's Defender database (SQLite, table
        /// Alerts); its date becomes the database's version for the unit's serial number. The
        /// unit's database is copied off it, changed on the host and copied back; if that fails,
        /// the copy taken first goes back. Result: the record count, or an UPDATE_CODES failure.
        /// </summary>
        private void UpdateSQLiteDatabase(object sender, DoWorkEventArgs e)
        {
            // Both temp files are deleted in the finally block on every exit.
            string strOriginalFile = TempDirectory + "NAM_Alerts.RMQ";
            // Holds an unmodified copy of the unit's database, sent back if the changed one can't
            // be written.
            string strFallbackFile = TempDirectory + "temp_DB.RMQ";
            byte[] inputArray = (byte[])e.Argument;
            // Set before the try, so a null or empty input, or one with no valid record, returns
            // this code.
            e.Result = (int)SerialLibrary.Constants.UPDATE_CODES.ERROR_DATABASE_INVALID;
            try
            {
                // A database none of whose records checks out is refused before the unit is touched.
                if (inputArray == null || inputArray.Length < 1
                    || CLocationManagement.GetValidRecordCount(CEnumerator.DB_FILE_TYPE.lcb, false, inputArray, null) < 1)
                    return;

                backgroundWorker.ReportProgress(0, GetResourceValue("UpdateDatabase_Downloading"));
                string strVersion = string.Empty;
                // InitializeIQDefender with true leaves the unit's database at strOriginalFile;
                // strVersion is read but not used here.
                if (!InitializeIQDefender(true, ref strVersion))
                {
                    e.Result = (int)SerialLibrary.Constants.UPDATE_CODES.ERROR_DOWNLOADING_DATABASE;
                    return;
                }
                // The fallback is taken before any change; true overwrites a file left from an
                // earlier run.
                File.Copy(strOriginalFile, strFallbackFile, true);

                backgroundWorker.ReportProgress(0, GetResourceValue("UpdateDatabase_Erasing"));
                int nRecords = 0;
                DateTime dtDate;
                // A date that parses with the invariant culture is rewritten as two-digit month,
                // day and year joined by dashes; anything else is stored as it is.
                string strNewVersion = DateTime.TryParse(m_strCurrentDBDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out dtDate)
                    ? dtDate.ToString("MM-dd-yy", CultureInfo.InvariantCulture) : m_strCurrentDBDate;
                // With Pooling=False the file is released when the connection closes, so it can be
                // copied to the unit and deleted afterwards.
                using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + strOriginalFile + ";Pooling=False"))
                {
                    conn.Open();
                    // All changes share one transaction: an exception before Commit rolls them
                    // back when the transaction is disposed, the catch sets ERROR_UNKNOWN, and the
                    // unit is never written.
                    using (SQLiteTransaction trans = conn.BeginTransaction())
                    {
                        new SQLiteCommand("DELETE FROM Alerts", conn, trans).ExecuteNonQuery();
                        using (SQLiteCommand cmd = new SQLiteCommand("INSERT INTO Alerts (Record) VALUES (@Record)", conn, trans))
                        {
                            SQLiteParameter record = cmd.Parameters.Add("@Record", System.Data.DbType.Binary);
                            // Walks whole 8-byte records; trailing bytes, for example the last 4
                            // of 20, are ignored.
                            for (int i = 0; i + 8 <= inputArray.Length; i += 8)
                            {
                                // A fresh array for each record, bound to the one reused
                                // parameter.
                                byte[] bytes = new byte[8];
                                Array.Copy(inputArray, i, bytes, 0, 8);
                                // Erased records (all 0xFF) are the empty end of the database.
                                if (Array.TrueForAll(bytes, b => b == 0xFF))
                                    continue;
                                record.Value = bytes;
                                cmd.ExecuteNonQuery();
                                nRecords++;
                            }
                        }
                        // The version row for this serial is written in the same transaction, so
                        // the records and the version change together; an existing row is replaced
                        // only if it conflicts on a unique key.
                        using (SQLiteCommand cmd = new SQLiteCommand("INSERT OR REPLACE INTO DBVersion (SerialNumber, Version) VALUES (@SerialNumber, @Version)", conn, trans))
                        {
                            cmd.Parameters.AddWithValue("@SerialNumber", m_strCompleteSN);
                            cmd.Parameters.AddWithValue("@Version", strNewVersion);
                            cmd.ExecuteNonQuery();
                        }
                        trans.Commit();
                    }
                }

                backgroundWorker.ReportProgress(0, GetResourceValue("UpdateDatabase_Uploading"));
                uint nSize = 0, nWritten = 0;
                // On a failed write the unmodified copy is sent back; that copy's outcome is not
                // checked and the result is ERROR_WRITING_PASSPORT.
                if (!NavDar.FileCopyDBToDevice(IQ_DEFENDER_FILE, strOriginalFile, ref nSize, ref nWritten))
                {
                    NavDar.FileCopyDBToDevice(IQ_DEFENDER_FILE, strFallbackFile, ref nSize, ref nWritten);
                    e.Result = (int)SerialLibrary.Constants.UPDATE_CODES.ERROR_WRITING_PASSPORT;
                    return;
                }
                // The cached Defender version changes only after a successful write.
                m_htIQVer[NavDarLibrary.NavDarConstants.NAVDAR_VERSION_TYPE.DEFENDER.ToString()] = strNewVersion;
                // Counts only the inserted records; erased ones are excluded.
                e.Result = nRecords;
            }
            catch (Exception exc)
            {
                IMessage.SendToDesktop(IMessage.HandleException(m_strCompleteSN, "Detector Tools:" + MethodInfo.GetCurrentMethod(), exc), true);
                e.Result = (int)SerialLibrary.Constants.UPDATE_CODES.ERROR_UNKNOWN;
            }
            finally
            {
                // File.Delete doesn't throw for a missing file, so this also holds after the early
                // returns.
                File.Delete(strOriginalFile);
                File.Delete(strFallbackFile);
            }
        }

        /// <summary>
        /// Shares UpdateQiDatabaseCompleted, so the SQLite record count takes its success branch
        /// and the version is stored and reported the same way.
        /// </summary>
        private void UpdateSQLiteDatabaseCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            UpdateQiDatabaseCompleted(sender, e);
        }

        /// <summary>
        /// Copies the PASSPORT iQ's Defender database off the unit, made readable, to the
        /// temporary folder (NAM_Alerts.RMQ) and reads its version for the unit's serial number
        /// into strVersion. blStart keeps the copy for the update that starts on it; otherwise
        /// only the version is read and the copy goes. False, with the default version, when the
        /// database can't be copied or read (NavDar.eCode tells a damaged one).
        /// </summary>
        private bool InitializeIQDefender(bool blStart, ref string strVersion)
        {
            string strFile = TempDirectory + "NAM_Alerts.RMQ";
            uint nSize = 0;
            // Set first, so every false return leaves the default version.
            strVersion = NavDarLibrary.NavDarConstants.IQ_DEFAULT_VERSIONS[NavDarLibrary.NavDarConstants.DEFENDER];
            if (!NavDar.FileCopyDBFromDevice(IQ_DEFENDER_FILE, strFile, ref nSize))
                return false;
            // Without blStart the version comes from NavDar.GetVersionDefender, and its return
            // value is the result.
            if (!blStart)
                return NavDar.GetVersionDefender(strFile, m_strCompleteSN, ref strVersion);
            try
            {
                // With blStart the version is read by SQLiteMgt.GetDBVersion; an exception gives
                // false and leaves strVersion at the default.
                strVersion = NavDarLibrary.SQLite.SQLiteMgt.GetDBVersion(strFile, m_strCompleteSN);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

    }


}
