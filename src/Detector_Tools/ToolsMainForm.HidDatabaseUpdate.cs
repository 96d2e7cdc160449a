/*
 * Finishes a bulk USB firmware update, and runs and finishes a database update on a Passport unit
 * through a BackgroundWorker. UpdateBulkUSBFilesCompleted resets the UI, checks the device
 * versions held by cBulkUSB against m_htCurrentBulkUSBVer, can set a new master version from the
 * web service, and maps non-zero results to error dialogs. UpdateDatabase runs on the worker
 * thread and takes the packed new database as its argument. It validates the records, keeps some
 * existing flash records, backs them up to disk, erases the flash, writes the kept and new records
 * to primary and mirror pages, and then verifies both. UpdateDatabaseCompleted turns the result
 * into a dialog or, on success, records the sync in settings and reports it to the web service.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Transactions;
using Microsoft.VisualBasic;
using Microsoft.Win32;
using Tordarix;
using Tordarix.BulkUSBLibrary;
using Tordarix.Messaging;
using PassportLibrary;
using Detector_Tools.Properties;
using Detector_Tools.DT_WS;

using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.Misc;

namespace Detector_Tools
{
    public partial class ToolsMainForm : System.Windows.Forms.Form
    {
        #region Bulk USB
        /// <summary>
        /// RunWorkerCompleted handler for the bulk USB update. The busy flag, buttons, cursor,
        /// progress bar and status text are reset before the result is read, so they are restored
        /// even when the result handling below throws. Every exception, including a worker error
        /// rethrown here, ends in the outer catch, which logs it and shows the generic update
        /// error.
        /// </summary>
        private void UpdateBulkUSBFilesCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                PassportBusy = false;
                ChangeButtonEnables(true);
                WaitMouseCursor(false);
                progressBar.Value = 0;
                statusBarLabel.Text = "";

                if (e.Error == null)
                {
                    if (e.Cancelled == false)
                    {
                        // A result of 0 means the update succeeded; any other value is one of the
                        // UpdateResult codes handled in the switch below.
                        if ((int)e.Result == 0)
                        {
                            // Check versions
                            bool blnNewVersions = true;
                            // blnNewVersions stays true only if every processor in
                            // m_htCurrentBulkUSBVer has an entry in cBulkUSB.DeviceVersions and
                            // IsVersionCurrent does not return false for it. A null answer,
                            // meaning the state is unknown, leaves the flag true. For example,
                            // with two processors where one is current and one returns null, the
                            // master version may still be set.
                            foreach (Tordarix.BulkUSBLibrary.BulkUSBProcessors item in m_htCurrentBulkUSBVer.Keys)
                            {
                                if (!cBulkUSB.DeviceVersions.ContainsKey(item))
                                {
                                    blnNewVersions = false;
                                }
                                else
                                {
                                    bool? isVersionCurrent = cBulkUSB.IsVersionCurrent(item, (Tordarix.BulkUSBLibrary.VERSION_INFO)m_htCurrentBulkUSBVer[item]);

                                    if (isVersionCurrent.HasValue && !isVersionCurrent.Value)
                                    {
                                        blnNewVersions = false;
                                    }
                                }
                            }

                            // If Master Version changed, Update Master Version
                            try
                            {
                                DT_WS.DTInterim cWS = GetWSConnection;

                                string sMasterVersion = String.Empty;
                                // The web service returns an empty string on success. Any other
                                // return is an encrypted error text, which is decrypted and thrown
                                // into the local catch. A failure here therefore skips only the
                                // master version step.
                                string sReturn = cWS.GetMasterVersionsByType(DeviceType, ref sMasterVersion);
                                if (!String.IsNullOrEmpty(sReturn))
                                    throw new Exception(DecryptString(sReturn));

                                if (!String.IsNullOrEmpty(sMasterVersion))
                                {
                                    // Only the first two dot-separated parts are used. "3.7.1"
                                    // gives SetMasterVersion(3, 7), and a value with no dot is
                                    // skipped. A part that is not a number makes UInt16.Parse
                                    // throw, and the local catch logs it.
                                    string[] arsVersion = sMasterVersion.Split(new char[] { '.' });
                                    if (arsVersion != null && arsVersion.Length > 1 && blnNewVersions)
                                        cBulkUSB.SetMasterVersion(UInt16.Parse(arsVersion[0]), UInt16.Parse(arsVersion[1]));
                                }
                            }
                            catch (Exception excPart)
                            {
                                Tordarix.Messaging.IMessage.SendToDesktop("ERROR Updating Master Version-> " + Tordarix.Messaging.IMessage.HandleException(m_strCompleteSN, ModuleName, excPart), true);
                            }

                            // Update Versions
                            try
                            {
                                DT_WS.DTInterim cWS = GetWSConnection;

                                int iResult = 0;
                                // The version string is month, day and year separated by slashes,
                                // with no zero padding, so it marks when this software update was
                                // applied.
                                string sVersion = DateTime.Now.Month.ToString() + "/" + DateTime.Now.Day.ToString() + "/" + DateTime.Now.Year.ToString();
                                // The serial number and each field are encrypted before they are
                                // sent. "DBSW" labels the version kind being reported.
                                string sReturn = cWS.UpdateVersions(EncryptSerial(m_strCompleteSN), EncryptString("DBSW"), EncryptString(sVersion), ref iResult);
                                if (!String.IsNullOrEmpty(sReturn))
                                    throw new Exception(DecryptString(sReturn));
                            }
                            catch (Exception excPart)
                            {
                                // A failed version report is logged and swallowed, so the success
                                // message below is still shown.
                                Tordarix.Messaging.IMessage.SendToDocuments(Tordarix.Messaging.IMessage.HandleException(ModuleName, excPart), true);
                            }

                            // This message appears whenever the worker returned 0, even if both
                            // web service steps above failed.
                            MessageBox.Show(this, String.Format(GetResourceValue("Update_UpToDate"), GetUnitName(DeviceType)), GetResourceValue("Update_MessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            // Each known failure code gets its own text after a beep. Any unlisted
                            // code falls to the generic update error for the device type.
                            switch ((int)e.Result)
                            {
                                case (int)UpdateResult.INVALID_FILE:
                                    MessageBeep(0);
                                    MessageBox.Show(this, GetResourceValue("Update_ErrorInvalidFile") + GetResourceValue("Update_ErrorRestart"), GetResourceValue("Update_ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                                case (int)UpdateResult.VERIFY_FAILED:
                                    MessageBeep(0);
                                    MessageBox.Show(this, GetResourceValue("Update_Error_Verify"), GetResourceValue("Update_ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                                case (int)UpdateResult.WRITE_FAILED:
                                    MessageBeep(0);
                                    MessageBox.Show(this, GetResourceValue("Update_Error_Write"), GetResourceValue("Update_ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                                case (int)UpdateResult.ERASE_FAILED:
                                    MessageBeep(0);
                                    MessageBox.Show(this, GetResourceValue("Update_Error_Erase"), GetResourceValue("Update_ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                                case (int)UpdateResult.INVALID_IMAGE:
                                    MessageBeep(0);
                                    MessageBox.Show(this, GetResourceValue("Update_Error_Invalid"), GetResourceValue("Update_ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                                default:
                                    MessageBeep(0);
                                    MessageBox.Show(this, String.Format(GetResourceValue("Update_Error"), GetUnitName(DeviceType)), GetResourceValue("Update_ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // The worker was cancelled, so a warning is shown instead of a result.
                        MessageBox.Show(this, String.Format(GetResourceValue("Cancel_Action"), GetResourceValue("Update_Action") + GetUnitName(DeviceType)), GetResourceValue("Update_ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    // Rethrowing sends worker errors to the same catch as local failures, which
                    // gives one logging and message path.
                    throw e.Error;
                }
            }
            catch (Exception ex)
            {
                IMessage.SendToDesktop(IMessage.HandleException(m_strCompleteSN, ModuleName, ex), true);
                MessageBox.Show(this, String.Format(GetResourceValue("Update_Error"), GetUnitName(DeviceType)), GetResourceValue("Update_ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Passport Update
        /// <summary>
        /// DoWork handler for the database update; e.Argument must be a byte array of records, each
        /// PackedRecordSize bytes long. e.Result ends as the number of new records on success, or
        /// as a PassportResult code. Steps must run in this order: validate input, read flash,
        /// write backup, check capacity, erase, write primary and mirror pages, verify. Every early
        /// return before the erase leaves the flash untouched.
        /// </summary>
        private void UpdateDatabase(object sender, DoWorkEventArgs e)
        {
            try
            {
                bool blnCheckSecondPage = false;
                bool blnFlashReadFailed = false;
                bool blnMirrorReadFailed = false;
                bool blnStoreRecord = false;
                byte[] tmpFlash;
                // If the argument is null or not a byte array, the resulting exception is caught
                // below and reported as ERROR_DOWNLOAD_WRITE.
                byte[] comDatabase = (byte[])e.Argument;
                byte[] recordPage = new byte[0];
                byte[] tmpRecord = new byte[0];

                byte[] pageRecords = new byte[RecordsPerPage * PackedRecordSize];
                // saveBuffer is sized for one full record area: NumRecordPages pages of
                // RecordsPerPage records each. It holds the kept flash records and then the new
                // ones.
                byte[] saveBuffer = new byte[PackedRecordSize * NumRecordPages * RecordsPerPage];

                tmpFlash = new byte[0];

                // If an exception escapes to the catch at the end, e.Result is set to an error
                // code there.
                e.Result = 0;
                int DatabaseRecordCount;
                byte marker;

                if (comDatabase.Length > 0)
                {
                    // Integer division drops any trailing partial record. A buffer 3.5 records
                    // long yields 3 records, and the extra bytes are never written.
                    DatabaseRecordCount = comDatabase.Length / PackedRecordSize;
                    // Initialize the progress bar
                    progressBar.Step = 1;
                    progressBar.Minimum = 0;
                    progressBar.Maximum = DatabaseRecordCount;
                    backgroundWorker.ReportProgress(0, GetResourceValue("UpdateDatabase_Reading"));

                    // Scan the incoming data to verify formatting, for each record
                    for (int i = 0; i < DatabaseRecordCount; i++)
                    {
                        // Decrypt the record to the tmpFlash byte array
                        marker = DecryptRecord(ref comDatabase, i * PackedRecordSize, ref tmpFlash);
                        // Only radar code and the three GPS record kinds are accepted in the
                        // incoming database. One record of any other kind aborts with ERROR_DATA
                        // before the device is read.
                        switch (marker)
                        {
                            case (byte)MarkerType.RadarCode:
                            case (byte)MarkerType.GPS_Point:
                            case (byte)MarkerType.GPS_Waypoint:
                            case (byte)MarkerType.GPS_Location:
                                break;
                            default:
                                e.Result = (int)PassportResult.ERROR_DATA;
                                return;
                        }
                        // Record marker that we parsed
                        if (i == 0)
                        {
                            // The type of the first record is taken as the type of the whole
                            // database.
                            LastDatabaseType = GetMarkerType(ref comDatabase, 0);
                        }
                        // Update the progress bar
                        backgroundWorker.ReportProgress(i);
                    }
                    // Make sure the progress bar is completed
                    backgroundWorker.ReportProgress(DatabaseRecordCount);
                }
                else
                {
                    // An empty database is rejected as invalid data without touching the device.
                    backgroundWorker.ReportProgress(0);
                    e.Result = (int)PassportResult.ERROR_DATA;
                    return;
                }

                // Pauses for one second between the input check and reading the device's flash.
                Thread.Sleep(1000);

                progressBar.Step = 1;
                progressBar.Minimum = 0;
                progressBar.Maximum = NumRecordPages;
                backgroundWorker.ReportProgress(0, GetResourceValue("UpdateDatabase_Downloading"));

                // Set the save buffer to null markers.
                for (int i = 0; i < saveBuffer.Length; i++)
                {
                    // With 0xFF filling every slot past the stored records, the write loop can
                    // copy whole sectors without writing stale bytes.
                    saveBuffer[i] = 0xFF;
                }

                // this is the number of records written into the ram buffer          
                int saveBufferRecordCount = 0;

                // Only Passport_Max and TaserCam_HD get an extra one-second pause before the flash
                // read.
                if ((this.DeviceType == (byte)DetectorType.Passport_Max) || (this.DeviceType == (byte)DetectorType.TaserCam_HD))
                {
                    Thread.Sleep(1000);
                }

                // Read the objectFlash from the Passport
                for (long i = 0; i < NumRecordPages; i++)
                {
                    // Flags reset for each page: the mirror switch and the read-failure budget,
                    // which is shared by the primary and mirror reads of this page.
                    blnCheckSecondPage = false;
                    blnFlashReadFailed = false;
                    int pageRecordCount = 0;
                    bool blnReadPage = true;

                    // Each pass reads the page twice if the first read is short. A second short
                    // pass returns ERROR_DOWNLOAD_READ, so a page gets at most four reads. A
                    // FlashEnd marker on the primary page sets blnCheckSecondPage and loops again
                    // to read the mirror page instead.
                    while (blnReadPage)
                    {
                        blnReadPage = false;

                        long pageOffset = i;
                        if (blnCheckSecondPage == true)
                        {
                            // The mirror copy of page i lives NumRecordPages pages further on,
                            // matching where the write loop puts its second copy.
                            pageOffset = i + NumRecordPages;
                        }
                        System.Threading.Thread.Sleep(3);
                        // Read the page of data
                        recordPage = Passport.ReadFlashPage((int)pageOffset);
                        if (recordPage.Length < Passport.FlashInfo.PageSize)
                        {
                            recordPage = Passport.ReadFlashPage((int)pageOffset);
                            if (recordPage.Length < Passport.FlashInfo.PageSize)
                            {
                                if (blnFlashReadFailed == true)
                                {
                                    e.Result = (int)PassportResult.ERROR_DOWNLOAD_READ;
                                    return;
                                }
                                else
                                {
                                    blnFlashReadFailed = true;
                                    blnReadPage = true;
                                    continue;
                                }
                            }
                        }

                        // cycle through all of the records in the record page
                        pageRecordCount = 0;
                        int memoryOffset = 0;
                        // Records are packed into 264-byte sectors, and the offset jumps to each
                        // sector start, skipping the unused tail of the sector before it. On a
                        // 528-byte page the second half of the records starts at byte 264. On a
                        // 1056-byte page, records 10, 20 and 30 start at bytes 264, 528 and 792.
                        for (int record = 0; record < RecordsPerPage; record++)
                        {
                            // check if the flash record either in one or two pages so we need to compensate with an offset
                            if ((this.Passport.FlashInfo.PageSize == 528) && (record == RecordsPerPage / 2))
                            {
                                memoryOffset = 264;
                            }
                            else if ((this.Passport.FlashInfo.PageSize == 1056) && (record == 10))
                            {
                                memoryOffset = 264;
                            }
                            else if ((this.Passport.FlashInfo.PageSize == 1056) && (record == 20))
                            {
                                memoryOffset = 528;
                            }
                            else if ((this.Passport.FlashInfo.PageSize == 1056) && (record == 30))
                            {
                                memoryOffset = 792;
                            }
                            /// <summary>
                            /// Only Blank records, and records that decrypt to Null but carry a GPS
                            /// validation or camera mode marker, are kept. Radar, laser, GPS point
                            /// and other kinds are dropped, so after the update the flash holds the
                            /// kept records followed by the incoming database.
                            /// </summary>
                            blnStoreRecord = false;
                            // Decrypt and check the record
                            marker = DecryptRecord(ref recordPage, memoryOffset, ref tmpFlash);

                            switch (marker)
                            {
                                case (byte)MarkerType.Blank:
                                    blnStoreRecord = true;
                                    break;
                                case (byte)MarkerType.Null:
                                    switch (GetMarkerType(ref recordPage, memoryOffset))
                                    {
                                        case (byte)MarkerType.GPS_VALIDATION_OLD:
                                        case (byte)MarkerType.GPS_VALIDATION:
                                        case (byte)MarkerType.CAMERAMODE:
                                        case (byte)MarkerType.CAMERAMODEB:
                                            blnStoreRecord = true;
                                            break;
                                        default:
                                            break;
                                    }
                                    break;
                                case (byte)MarkerType.RadarCode:
                                    break;
                                case (byte)MarkerType.LaserCode:
                                    break;
                                case (byte)MarkerType.FlashEnd:
                                    // FlashEnd sends the reader to the mirror page only once. On
                                    // the mirror page the marker is ignored and the scan goes on.
                                    if (blnCheckSecondPage == false)
                                    {
                                        blnCheckSecondPage = true;
                                        blnReadPage = true;
                                    }
                                    break;
                                case (byte)MarkerType.GPS_Lock:
                                    break;
                                case (byte)MarkerType.CameraDate:
                                    break;
                                case (byte)MarkerType.Config:
                                    break;
                                case (byte)MarkerType.GPS_Point:
                                    break;
                                case (byte)MarkerType.GPS_Waypoint:
                                    break;
                                case (byte)MarkerType.GPS_Location:
                                    break;
                            }

                            /// <summary>
                            /// Leaves the record loop at once so the while loop re-reads this page
                            /// from the mirror.
                            /// </summary>
                            if (blnReadPage)
                            {
                                break;
                            }

                            if (blnStoreRecord == true)
                            {
                                // Mark this record for the flash save
                                int RecordOffset1 = (pageRecordCount * PackedRecordSize);
                                // Kept records are packed together at the front of pageRecords in
                                // their page order, with no gaps left by dropped records.
                                Array.Copy(recordPage, memoryOffset, pageRecords, RecordOffset1, PackedRecordSize);
                                pageRecordCount++;
                            }

                            // next record offset
                            memoryOffset += PackedRecordSize;
                        }
                    }

                    if (pageRecordCount > 0)
                    {
                        // Kept records are appended to saveBuffer. A page adds at most
                        // RecordsPerPage records, so the buffer cannot overflow over
                        // NumRecordPages pages.
                        Array.Copy(pageRecords, 0, saveBuffer, saveBufferRecordCount * PackedRecordSize, pageRecordCount * PackedRecordSize);
                        saveBufferRecordCount += pageRecordCount;
                    }

                    // Update the progress bar
                    backgroundWorker.ReportProgress((int)i);
                }

                // Make sure the Progress Bar is Completed
                backgroundWorker.ReportProgress(NumRecordPages);

                // Backup the save buffer to a file on disk
                string saveBufferFileName = InitialDirectory + "Backup.loc";
                // The backup is written before the erase, so the kept records survive a failed
                // erase or write. FileMode.Create replaces any earlier Backup.loc; InitialDirectory
                // makes the Detector Data folder when it is missing.
                FileStream saveFile = new FileStream(saveBufferFileName, FileMode.Create);
                // Only the filled part of the buffer is saved, so the backup size is the kept
                // record count times PackedRecordSize.
                saveFile.Write(saveBuffer, 0, saveBufferRecordCount * PackedRecordSize);
                saveFile.Close();

                System.Threading.Thread.Sleep(3);

                // The kept and new records must fit in the save buffer before the flash is erased.
                if ((saveBufferRecordCount + DatabaseRecordCount) * PackedRecordSize > saveBuffer.Length)
                {
                    // This check runs after the backup and before the erase, so a database too
                    // large still leaves the flash unchanged. For example, if saveBuffer holds 100
                    // records, 30 kept plus 80 new records (110) is rejected.
                    e.Result = (int)PassportResult.ERROR_DATA;
                    return;
                }

                backgroundWorker.ReportProgress(0, GetResourceValue("UpdateDatabase_Erasing"));
                // Passport_Max2, Passport_Max360 and both Redflex_Gatso types erase a range that
                // starts at page 0 and is bounded by half of FlashInfo.NumPages. Every other type
                // erases the whole flash with the no-argument call.
                if ((this.DeviceType == (byte)DetectorType.Passport_Max2) || (this.DeviceType == (byte)DetectorType.Passport_Max360) || (this.DeviceType == (byte)DetectorType.Redflex_Gatso) || (this.DeviceType == (byte)DetectorType.Redflex_Gatso_with_Mini_Display))
                {
                    // this is a 64MB or 32MB unit so we only want to erase half the flash
                    if (!Passport.EraseFlash(0, Passport.FlashInfo.NumPages / 2))
                    {
                        e.Result = (int)PassportResult.ERROR_ERASE;
                        return;
                    }
                }
                else
                {

                    // Erase and reset the flash to defaults
                    if (!Passport.EraseFlash())
                    {
                        e.Result = (int)PassportResult.ERROR_ERASE;
                        return;
                    }
                }

                //combine what is already in the flash with the new database we need to put in
                Array.Copy(comDatabase, 0, saveBuffer, saveBufferRecordCount * PackedRecordSize, DatabaseRecordCount * PackedRecordSize);
                int CombinedRecordCount = saveBufferRecordCount + DatabaseRecordCount;
                // calculate the total number of Record pages that will need to be written to flash based on the number of records waiting
                long RecordPages = CombinedRecordCount / RecordsPerPage;
                if ((CombinedRecordCount % RecordsPerPage) != 0)
                {
                    RecordPages = RecordPages + 1;
                }
                // reinitialize the progress bar
                progressBar.Step = 1;
                progressBar.Minimum = 0;
                progressBar.Maximum = (int)(RecordPages);
                backgroundWorker.ReportProgress(0, GetResourceValue("UpdateDatabase_Uploading"));

                // create a flash page to move the data onto
                recordPage = new byte[Passport.FlashInfo.PageSize];
                for (int i = 0; i < recordPage.Length; i++)
                {
                    recordPage[i] = 0xFF;
                }

                // Write the data into the Passport
                for (int i = 0; i < RecordPages; i++)
                {
                    // account for memory page difference in P525 (528 bytes) and P545 (1056 bytes)
                    int sectorCount = Passport.FlashInfo.PageSize / 264;
                    // calculate where the offset in our save buffer should start from
                    int saveBufferOffset = i * RecordsPerPage * PackedRecordSize;
                    int pageOffset = 0;
                    int recordsPerPageTemp = 10;

                    System.Threading.Thread.Sleep(3);

                    // for each page we need to look at each page sector and combine the correct data to it
                    for (int sector = 0; sector < sectorCount; sector++)
                    {
                        // if there are records left to be written, transfer them...this excludes the end pad
                        if (saveBufferOffset < saveBuffer.Length)
                        {
                            // copy the correct ammount of records which is either all of the records the sector can hold or whats left
                            int tempPackedRecordSize = recordsPerPageTemp * PackedRecordSize;
                            // Clamps the last copy to the end of saveBuffer. A sector that starts
                            // past the end is skipped and keeps the bytes left in the page array.
                            if ((tempPackedRecordSize + saveBufferOffset) > saveBuffer.Length)
                            {
                                // last recordset page has less records than recordsPerPage
                                tempPackedRecordSize = saveBuffer.Length - saveBufferOffset;
                            }
                            Array.Copy(saveBuffer, saveBufferOffset, recordPage, pageOffset, tempPackedRecordSize);
                        }
                        // set the page and save buffer offset based on the sector count.
                        pageOffset += 264;
                        saveBufferOffset += (recordsPerPageTemp * PackedRecordSize);
                    }

                    // Write the record page 
                    if (!Passport.WriteFlashPage(i, recordPage)) // original MEM2
                    {
                        e.Result = (int)PassportResult.ERROR_DOWNLOAD_WRITE;
                        return;
                    }
                    // Write the record page 
                    if (!Passport.WriteFlashPage(NumRecordPages + i, recordPage)) // Added for MEM3
                    {
                        e.Result = (int)PassportResult.ERROR_DOWNLOAD_WRITE;
                        return;
                    }
                    // Update progress bar
                    backgroundWorker.ReportProgress(i);
                }

                // Make sure the Progress Bar is Completed
                backgroundWorker.ReportProgress((int)(RecordPages));

                // Verification re-reads only the pages just written, RecordPages of them, from
                // both the primary and mirror ranges.
                backgroundWorker.ReportProgress(0, GetResourceValue("Upload_Verifying"));
                // Verify the flash data
                int VerificationRecordCount = 0;
                int verifyBufferOffset = 0;
                for (int i = 0; i < RecordPages; i++)
                {
                    blnFlashReadFailed = false;
                    blnMirrorReadFailed = false;
                    System.Threading.Thread.Sleep(3);
                    // As in the read phase, each pass reads twice, and two failed passes (four
                    // short reads) return ERROR_WRITE_VERIFY.
                    while (true)
                    {
                        // Read the first page of data
                        recordPage = Passport.ReadFlashPage(i);
                        if (recordPage.Length >= Passport.FlashInfo.PageSize)
                        {
                            break;
                        }
                        // retry one time to read the flash page
                        recordPage = Passport.ReadFlashPage(i);
                        if (recordPage.Length >= Passport.FlashInfo.PageSize)
                        {
                            break;
                        }
                        if (blnFlashReadFailed == true)
                        {
                            e.Result = (int)PassportResult.ERROR_WRITE_VERIFY;
                            return;
                        }
                        blnFlashReadFailed = true;
                    }
                    System.Threading.Thread.Sleep(3);
                    // The same retry rule applies to the mirror page, with its own failure flag.
                    while (true)
                    {
                        // Read the repeat page of data
                        tmpRecord = Passport.ReadFlashPage((int)(NumRecordPages + i));
                        if (tmpRecord.Length >= Passport.FlashInfo.PageSize)
                        {
                            break;
                        }
                        // retry one time to read the flash page
                        tmpRecord = Passport.ReadFlashPage((int)(NumRecordPages + i));
                        if (tmpRecord.Length >= Passport.FlashInfo.PageSize)
                        {
                            break;
                        }
                        if (blnMirrorReadFailed == true)
                        {
                            e.Result = (int)PassportResult.ERROR_WRITE_VERIFY;
                            return;
                        }
                        blnMirrorReadFailed = true;
                    }
                    // check initial flash to mirrored page to make sure they are the same
                    for (int j = 0; j < Passport.FlashInfo.PageSize; j++)
                    {
                        if (recordPage[j] != tmpRecord[j])
                        {
                            e.Result = (int)PassportResult.ERROR_WRITE_VERIFY;
                            return;  //  mirrored page failed so abort writing rest of database to flash
                        }
                    }


                    // cycle through all of the records in the record page
                    int memoryOffset = 0;

                    // Uses the same sector offsets as the read phase, so each slot lines up with
                    // the record written from saveBuffer.
                    for (int record = 0; record < RecordsPerPage; record++)
                    {
                        // check if the flash record either in one or two pages so we need to compensate with an offset
                        if ((this.Passport.FlashInfo.PageSize == 528) && (record == RecordsPerPage / 2))
                        {
                            memoryOffset = 264;
                        }
                        else if ((this.Passport.FlashInfo.PageSize == 1056) && (record == 10))
                        {
                            memoryOffset = 264;
                        }
                        else if ((this.Passport.FlashInfo.PageSize == 1056) && (record == 20))
                        {
                            memoryOffset = 528;
                        }
                        else if ((this.Passport.FlashInfo.PageSize == 1056) && (record == 30))
                        {
                            memoryOffset = 792;
                        }
                        // Decrypt and check the record
                        marker = DecryptRecord(ref recordPage, memoryOffset, ref tmpFlash);

                        /// <summary>
                        /// Blank, Null and radar code slots are compared byte for byte with the
                        /// saveBuffer record at the same position, then counted.
                        /// </summary>
                        switch (marker)
                        {
                            case (byte)MarkerType.Blank:
                            case (byte)MarkerType.Null:
                            case (byte)MarkerType.RadarCode:
                                // Make sure the record was written correctly
                                for (int j = 0; j < PackedRecordSize; j++)
                                {
                                    if (recordPage[memoryOffset + j] != saveBuffer[verifyBufferOffset + j])
                                    {
                                        e.Result = (int)PassportResult.ERROR_WRITE_VERIFY;  //  verify failed so abort writing rest of database to flash
                                        return;
                                    }
                                }
                                // The counted slots include Blank and Null ones, which must add up
                                // with the GPS kinds to the combined total.
                                VerificationRecordCount++;
                                break;
                            // An invalid record means flash does not hold what was written.
                            case (byte)MarkerType.LaserCode:
                                e.Result = (int)PassportResult.ERROR_WRITE_VERIFY;
                                return;
                            // These kinds are accepted without being compared or counted; so are
                            // the erased slots after the last record of the last page, while the
                            // count below still catches a record that is missing.
                            case (byte)MarkerType.FlashEnd:
                            case (byte)MarkerType.GPS_Lock:
                            case (byte)MarkerType.CameraDate:
                            case (byte)MarkerType.Config:
                                break;
                            case (byte)MarkerType.GPS_Point:
                            case (byte)MarkerType.GPS_Waypoint:
                            case (byte)MarkerType.GPS_Location:
                                // GPS records are counted without a byte comparison; the
                                // primary-against-mirror check above is their only content check.
                                VerificationRecordCount++;
                                break;
                        }

                        // next record offset
                        memoryOffset += PackedRecordSize;
                        /// <summary>
                        /// verifyBufferOffset advances once per slot across all pages, so it tracks
                        /// saveBuffer in the same order the write loop used.
                        /// </summary>
                        verifyBufferOffset += PackedRecordSize;
                    }
                    // Update the progress bar
                    backgroundWorker.ReportProgress(i);
                }
                // Make sure the Progress Bar is Completed
                backgroundWorker.ReportProgress((int)(RecordPages));
                // The number of counted slots must equal the records written. For example, 45
                // combined records must give 45 counted slots across the 3 pages.
                if (VerificationRecordCount != CombinedRecordCount)
                {
                    e.Result = (int)PassportResult.ERROR_WRITE_VERIFY;
                    return;
                }

                // On success the result is the new record count. The completion handler treats any
                // value that does not match an error code as success.
                e.Result = DatabaseRecordCount;
            }
            catch (Exception ex)
            {
                // After an exception the result is set to an error code, and the exception is
                // logged rather than passed to the completion handler.
                e.Result = (int)PassportResult.ERROR_DOWNLOAD_WRITE;
                // The log entry includes the current method name to identify where the failure
                // came from.
                IMessage.SendToDesktop(IMessage.HandleException(m_strCompleteSN, "Detector Tools:" + MethodInfo.GetCurrentMethod(), ex), true);
            }
        }

        /// <summary>
        /// RunWorkerCompleted handler for the database update. It maps UpdateDatabase's result
        /// codes to dialogs and finishes a successful update. The UI reset at the end runs on every
        /// path except the early return when e.Error is set.
        /// </summary>
        private void UpdateDatabaseCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                // Shows the full exception text after the Update_Exception prefix, then returns at
                // once.
                MessageBox.Show(this, GetResourceValue("Update_Exception") + e.Error.ToString());
                return;
            }
            else
            {
                switch ((int)e.Result)
                {
                    case (int)PassportResult.ERROR_DOWNLOAD_READ:
                        MessageBeep(0);
                        MessageBox.Show(this, GetResourceValue("UpdateDatabase_ErrorDownloading") + GetResourceValue("Update_ErrorRestart"), GetResourceValue("UpdateDatabase_ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    case (int)PassportResult.ERROR_WRITE_VERIFY:
                        MessageBeep(0);
                        MessageBox.Show(this, GetResourceValue("Upload_VerifyFailed") + GetResourceValue("Update_ErrorRestart"), GetResourceValue("UpdateDatabase_ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Failures that can happen after the erase (verify, write and erase
                        // errors) get a second message about the backup file. Read and data errors
                        // happen before the erase, so they do not.
                        MessageBox.Show(this, GetResourceValue("RestoreBackupFile"), GetResourceValue("UpdateDatabase_ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    case (int)PassportResult.ERROR_DOWNLOAD_WRITE:
                        MessageBeep(0);
                        MessageBox.Show(this, GetResourceValue("UpdateDatabase_ErrorUploading") + GetResourceValue("Update_ErrorRestart"), GetResourceValue("UpdateDatabase_ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        MessageBox.Show(this, GetResourceValue("RestoreBackupFile"), GetResourceValue("UpdateDatabase_ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    // 0 is the worker's result when it stopped on an exception.
                    case 0:
                    case (int)PassportResult.ERROR_ERASE:
                        MessageBeep(0);
                        MessageBox.Show(this, GetResourceValue("UpdateDatabase_ErrorUploading") + GetResourceValue("Update_ErrorRestart"), GetResourceValue("UpdateDatabase_ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        MessageBox.Show(this, GetResourceValue("RestoreBackupFile"), GetResourceValue("UpdateDatabase_ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    case (int)PassportResult.ERROR_DATA:
                        MessageBeep(0);
                        MessageBox.Show(this, GetResourceValue("UpdateDatabase_ErrorDataBaseInvalid") + GetResourceValue("Update_ErrorRestart"), GetResourceValue("UpdateDatabase_ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    // Any result not listed above is a record count, meaning the update succeeded.
                    default:
                        // Update last database sync
                        string strMNum = m_strCompleteSN;
                        // Entries to drop are collected first and removed afterwards, because
                        // removing inside the index loop would skip items. The list covers the
                        // literal "new" and every entry whose text contains the serial number.
                        List<string> lstRemove = new List<string>();
                        lstRemove.Add("new");
                        for (int i = 0; i < Settings.Default.DBUpdate.Count; i++)
                        {
                            if (Settings.Default.DBUpdate[i].Contains(strMNum))
                            {
                                lstRemove.Add(Settings.Default.DBUpdate[i]);
                            }
                        }
                        for (int i = 0; i < lstRemove.Count; i++)
                        {
                            Settings.Default.DBUpdate.Remove(lstRemove[i]);
                        }
                        // After the removals, DBUpdate holds one entry for this serial in the form
                        // serial_date.
                        Settings.Default.DBUpdate.Add(strMNum + "_" + m_strCurrentDBDate);

                        statusBarLabel.Text = GetResourceValue("UpdateDatabase_Completed");

                        try
                        {
                            DT_WS.DTInterim cWS = GetWSConnection;

                            int iResult = 0;
                            // Reports the database version to the web service as kind "DB" with
                            // the current database date. A failure is logged and swallowed, so the
                            // completion message still appears.
                            string sReturn = cWS.UpdateVersions(EncryptSerial(m_strCompleteSN), EncryptString("DB"), EncryptString(m_strCurrentDBDate), ref iResult);
                            if (!String.IsNullOrEmpty(sReturn))
                                throw new Exception(DecryptString(sReturn));
                        }
                        catch (Exception excPart)
                        {
                            IMessage.SendToDocuments(IMessage.HandleException(ModuleName, excPart), true);
                        }

                        MessageBox.Show(this, GetResourceValue("UpdateDatabase_Completed") + String.Format(GetResourceValue("UpdateDatabase_Version"), m_strCurrentDBDate), GetResourceValue("UpdateDatabase_MessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                }
            }
            // Resets the busy flag, buttons, cursor, progress bar and status text, which also
            // clears the completed status set above.
            PassportBusy = false;
            ChangeButtonEnables(true);
            WaitMouseCursor(false);
            progressBar.Value = 0;
            statusBarLabel.Text = "";
        }

        #endregion
    }
}
