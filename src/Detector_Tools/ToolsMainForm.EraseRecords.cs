/*
 * Removes chosen categories of stored location records from a connected detector's flash and keeps
 * the rest, as two pairs of BackgroundWorker handlers. EraseRecords and EraseCompleted drive the
 * Passport object, and QiEraseRecords and QiEraseCompleted drive cSerial. Each worker either
 * erases the whole flash when the check boxes call for it, or takes a partial path. On that path
 * it reads every page, classifies each packed record with DecryptRecord and GetMarkerType, and
 * packs the records whose box is unchecked into one dense buffer. It then saves that buffer as
 * Backup.loc, erases the flash, writes the kept records back and verifies them. The workers report
 * progress through backgroundWorker and pass an integer code in e.Result, which the matching
 * completion handler turns into a message box. They share form state such as RecordsPerPage,
 * PackedRecordSize, NumRecordPages, DeviceType and the erase check boxes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using Tordarix.DetectorTools.Resources;
using Tordarix.Messaging;
using Tordarix.SerialLibrary;

using PassportLibrary;

namespace Detector_Tools
{
    public partial class ToolsMainForm : Form
    {
        #region Event Handlers

        /// <summary>
        /// Erases records out of a DG or a Passport.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EraseRecords(object sender, DoWorkEventArgs e)
        {
            // Runs as a DoWork handler; e.Result ends as 0 on success or as one of the negative
            // codes declared below, which EraseCompleted maps to messages. An exception raised
            // inside is caught at the end of the method, so the worker finishes without setting
            // e.Error.
            try
            {
                // Starts as true, so any DeviceType not listed in the checks below erases the
                // whole flash whatever boxes are checked.
                Boolean CompleteErase = true;
                Stream strm = (Stream)e.Argument;
                byte[] Scratch = new byte[0];
                byte[] Page = new byte[0];
                byte[] CopyPage = new byte[0];

                // RecordPage collects the records kept from one flash page. NewImage holds all
                // kept records back to back with no gaps and is sized for every record slot of
                // every record page.
                byte[] RecordPage = new byte[RecordsPerPage * PackedRecordSize];
                byte[] NewImage = new byte[RecordsPerPage * PackedRecordSize * NumRecordPages];

                // ErrReadingFlash is also returned when an erase or a page write fails, not only
                // when a read fails.
                const int ErrUnknown = -1;
                const int ErrReadingFlash = -2;
                const int ErrFlashVerify = -3;

                // During the download phase the progress bar counts record pages, and
                // ReportProgress is given the page index as its percentage argument.
                progressBar.Step = 1;
                progressBar.Minimum = 0;
                progressBar.Maximum = NumRecordPages;
                // Preset so that an early return or a caught exception leaves a failure code in
                // e.Result rather than no value.
                e.Result = ErrUnknown;

                // perform the logic to determine if a complete erase
                if (DeviceType == 3 || DeviceType == 36 || DeviceType == 22 || DeviceType == 53)
                {
                    // For these device types a full erase needs these eight boxes checked. The
                    // average speed camera, HOV lane, air patrol and red light / speed camera
                    // boxes play no part in the decision.
                    if (!(eraseOthersCheckEditor.Checked && eraseRedLightsCheckEditor.Checked
                        && eraseRedLightsDBCheckEditor.Checked && eraseSpeedCamerasCheckEditor.Checked
                        && eraseSpeedCamerasDBCheckEditor.Checked && eraseSpeedTrapsCheckEditor.Checked
                        && eraseSpeedTrapsDBCheckEditor.Checked && eraseTrueLocksCheckEditor.Checked))
                    {
                        CompleteErase = false;
                    }
                }
                else if (DeviceType == 51)
                {
                    // Device type 51 also needs the average speed camera box, nine boxes in all.
                    if (!(eraseOthersCheckEditor.Checked && eraseRedLightsCheckEditor.Checked
                        && eraseRedLightsDBCheckEditor.Checked && eraseSpeedCamerasCheckEditor.Checked
                        && eraseSpeedCamerasDBCheckEditor.Checked && eraseSpeedTrapsCheckEditor.Checked
                        && eraseSpeedTrapsDBCheckEditor.Checked && eraseTrueLocksCheckEditor.Checked
                        && eraseAverageSpeedCamerasCheckEditor.Checked))
                    {
                        CompleteErase = false;
                    }
                }
                else if (DeviceType == 5 || DeviceType == 8)
                {
                    // Device types 5 and 8 use the same nine-box rule as the branch above.
                    if (!(eraseOthersCheckEditor.Checked && eraseRedLightsCheckEditor.Checked
                        && eraseRedLightsDBCheckEditor.Checked && eraseSpeedCamerasCheckEditor.Checked
                        && eraseSpeedCamerasDBCheckEditor.Checked && eraseSpeedTrapsCheckEditor.Checked
                        && eraseSpeedTrapsDBCheckEditor.Checked && eraseTrueLocksCheckEditor.Checked
                        && eraseAverageSpeedCamerasCheckEditor.Checked))
                    {
                        CompleteErase = false;
                    }
                }
                // A partial erase saves the records to keep, erases the flash and writes those
                // records back. A full erase goes straight to the erase in the else branch, and no
                // backup file is written on that path.
                if (!CompleteErase)
                {
                    // Download all records
                    backgroundWorker.ReportProgress(0, GetResourceValue("LocationErase_Download"));
                    // Every byte starts as 0xFF, so the slots past the last kept record are
                    // written as 0xFF bytes when whole pages are uploaded.
                    for (int Index = 0; Index < NewImage.Length; Index++)
                    {
                        NewImage[Index] = 0xFF;
                    }
                    int NumTotalRecords = 0;
                    long Page_ = 0;
                    bool OtherHalf;
                    bool UseOtherHalf;
                    bool ReadOtherHalf;
                    long CurrentPage;
                    int NumRecords;
                    int CurrentOffset;
                    bool Write;
                    Byte Command;
                    Byte MarkerType;

                    // The write phase below stores each page both at Index and at NumRecordPages +
                    // Index. Reading starts at the first location and moves to the second one only
                    // when a blank record turns up in the first.
                    for (Page_ = 0; Page_ < NumRecordPages; Page_++)
                    {
                        OtherHalf = false;
                        UseOtherHalf = false;
                        // Each pass scans one page. A pass ends with the break at the bottom, or
                        // with continue to rescan the page from the second copy or to retry after
                        // failed reads.
                        while (true)
                        {
                            CurrentPage = Page_;
                            if (OtherHalf)
                            {
                                CurrentPage = Page_ + NumRecordPages;
                            }
                            // A read that returns fewer bytes than FlashInfo.PageSize counts as
                            // failed and is tried once more straight away.
                            CopyPage = Passport.ReadFlashPage((int)CurrentPage);
                            if (CopyPage.Length != Passport.FlashInfo.PageSize)
                            {
                                CopyPage = Passport.ReadFlashPage((int)CurrentPage);
                                if (CopyPage.Length != Passport.FlashInfo.PageSize)
                                {
                                    // After two short reads UseOtherHalf is set and the loop
                                    // repeats. OtherHalf is unchanged, so the same page is read
                                    // twice again, and a fourth short read ends the work with
                                    // ErrUnknown.
                                    if (UseOtherHalf)
                                    {
                                        e.Result = ErrUnknown;
                                        return;
                                    }
                                    else
                                    {
                                        UseOtherHalf = true;
                                        continue;
                                    }
                                }
                            }
                            // The counters restart on every pass. Records gathered from the first
                            // copy before a blank record are therefore dropped, and the whole page
                            // is collected again from the second copy.
                            NumRecords = 0;
                            CurrentOffset = 0;
                            ReadOtherHalf = false;
                            for (int Index = 0; Index < RecordsPerPage; Index++)
                            {
                                Write = false;
                                // On 528-byte pages the slots sit in two halves. Slot
                                // RecordsPerPage / 2 always starts at 528 / 2 = 264, wherever the
                                // first half ended.
                                if (Passport.FlashInfo.PageSize == 528 && Index == RecordsPerPage / 2)
                                {
                                    CurrentOffset = Passport.FlashInfo.PageSize / 2;
                                }
                                // DecryptRecord returns the record kind and receives CopyPage by
                                // ref. The bytes copied out below are whatever CopyPage holds
                                // after that call.
                                Command = DecryptRecord(ref CopyPage, CurrentOffset, ref Scratch);
                                // Write turns true only for a recognised kind whose box is
                                // unchecked. Kinds 3 and 4, unlisted marker types and the reserved
                                // 0xEA marker are dropped from the rewritten image.
                                switch (Command)
                                {
                                    case 0:
                                        // lockloc
                                        if (eraseTrueLocksCheckEditor.Checked == false)
                                        {
                                            Write = true;
                                        }
                                        break;
                                    case 1:

                                        // packed marker
                                        MarkerType = GetMarkerType(ref CopyPage, CurrentOffset);
                                        switch (MarkerType)
                                        {
                                            case 0xF5:

                                                // red light
                                                if (eraseRedLightsCheckEditor.Checked == false)
                                                {
                                                    Write = true;
                                                }
                                                break;

                                            case 0xF6:
                                                // speed camera
                                                if (eraseSpeedCamerasCheckEditor.Checked == false)
                                                {
                                                    Write = true;
                                                }
                                                break;

                                            case 0xFE:
                                                // speed trap
                                                if (eraseSpeedTrapsCheckEditor.Checked == false)
                                                {
                                                    Write = true;
                                                }
                                                break;

                                            case 0xFF:
                                                // other
                                                if (eraseOthersCheckEditor.Checked == false)
                                                {
                                                    Write = true;
                                                }
                                                break;
                                        }
                                        break;
                                    case 2:
                                        // ext packed marker
                                        MarkerType = GetMarkerType(ref CopyPage, CurrentOffset);
                                        switch (MarkerType)
                                        {
                                            case 0xE9:
                                                // HOV lane camera
                                                if (eraseHovLaneCamerasCheckEditor.Checked == false)
                                                {
                                                    Write = true;
                                                }
                                                break;
                                            case 0xEA:
                                                // reserved
                                                break;
                                            case 0xF4:
                                                // average speed cam
                                                if (eraseAverageSpeedCamerasCheckEditor.Checked == false)
                                                {
                                                    Write = true;
                                                }
                                                break;
                                            case 0xF5:
                                                // red light cam db
                                                if (eraseRedLightsDBCheckEditor.Checked == false)
                                                {
                                                    Write = true;
                                                }
                                                break;
                                            case 0xF6:
                                                // speed cam db
                                                if (eraseSpeedCamerasDBCheckEditor.Checked == false)
                                                {
                                                    Write = true;
                                                }
                                                break;
                                            case 0xF7:
                                                // red light / speed cam
                                                if (eraseRedLightSpeedCamerasCheckEditor.Checked == false)
                                                {
                                                    Write = true;
                                                }
                                                break;
                                            case 0xFE:
                                                // speed trap db
                                                if (eraseSpeedTrapsDBCheckEditor.Checked == false)
                                                {
                                                    Write = true;
                                                }
                                                break;
                                            case 0xEB:
                                                // air patrol
                                                if (eraseAirPatrolCheckEditor.Checked == false)
                                                {
                                                    Write = true;
                                                }
                                                break;
                                        }
                                        break;

                                    case 3:
                                        //invalid
                                        break;
                                    case 4:
                                        //gpszone
                                        break;

                                    // The first blank record in the first copy switches the scan
                                    // to the second copy. A blank record met while already on the
                                    // second copy is skipped, and scanning goes on with the next
                                    // slot.
                                    case 5:
                                        // blank record
                                        if (OtherHalf == false)
                                        {
                                            OtherHalf = true;
                                            ReadOtherHalf = true;
                                        }
                                        break;
                                    default:
                                        break;
                                }
                                // Leaves the slot loop at once so that the enclosing while loop
                                // can restart this page from the second copy.
                                if (ReadOtherHalf)
                                {
                                    break;
                                }
                                if (Write)
                                {
                                    // Kept records are packed from the start of RecordPage, which
                                    // closes the gaps left by erased records.
                                    Array.Copy(CopyPage, CurrentOffset, RecordPage, NumRecords * PackedRecordSize, PackedRecordSize);
                                    NumRecords++;
                                }
                                // The offset advances for every slot, kept or not, so it follows
                                // the slot position in the flash page while NumRecords follows the
                                // packed position.
                                CurrentOffset += PackedRecordSize;
                            }
                            if (ReadOtherHalf)
                            {
                                continue;
                            }
                            break;
                        }
                        // Appends this page's kept records after those already in NewImage. For
                        // example, with 10 records kept so far and 3 kept here, they land in slots
                        // 10 to 12 and NumTotalRecords becomes 13.
                        if (NumRecords > 0)
                        {
                            Array.Copy(RecordPage, 0, NewImage, NumTotalRecords * PackedRecordSize, NumRecords * PackedRecordSize);
                            NumTotalRecords += NumRecords;
                        }
                        backgroundWorker.ReportProgress((int)Page_);
                    }
                    backgroundWorker.ReportProgress(NumRecordPages);
                    // The backup holds only the kept records, NumTotalRecords * PackedRecordSize
                    // bytes taken from NewImage. FileMode.Create replaces any earlier Backup.loc
                    // in InitialDirectory.
                    string BackupFile = InitialDirectory + "Backup.loc";
                    FileStream fs = new FileStream(BackupFile, System.IO.FileMode.Create);
                    fs.Write(NewImage, 0, NumTotalRecords * PackedRecordSize);
                    fs.Close();


                    // Erase Passport
                    backgroundWorker.ReportProgress(0, GetResourceValue("LocationErase_Erasing"));
                    // For device types 5 and 8, EraseFlash is called with 0 and half of
                    // FlashInfo.NumPages; other types call it with no arguments. The || calls the
                    // second EraseFlash only when the first returns false, so each erase is tried
                    // at most twice, and the empty statement leaves the failure to the else
                    // branch.
                    if (DeviceType == 5 || DeviceType == 8)
                    {
                        if (Passport.EraseFlash(0, Passport.FlashInfo.NumPages / 2) || Passport.EraseFlash(0, Passport.FlashInfo.NumPages / 2))
                        {
                            ;
                        }
                        else
                        {
                            e.Result = ErrReadingFlash;
                            return;
                        }
                    }
                    else
                    {
                        if (Passport.EraseFlash() || Passport.EraseFlash())
                        {
                            ;
                        }
                        else
                        {
                            e.Result = ErrReadingFlash;
                            return;
                        }
                    }
                    // Upload records, unencrypted
                    int NumWritePages = NumTotalRecords / RecordsPerPage;
                    if ((NumTotalRecords % RecordsPerPage) > 0)
                    {
                        NumWritePages++;
                    }
                    progressBar.Step = 1;
                    progressBar.Minimum = 0;
                    progressBar.Maximum = NumWritePages;
                    backgroundWorker.ReportProgress(0, GetResourceValue("LocationErase_Upload"));
                    // CopyPage is reused as the write buffer. It keeps the size of the last page
                    // read and is filled with 0xFF, so bytes not covered by record data are
                    // written as 0xFF.
                    for (int Index = 0; Index < CopyPage.Length; Index++)
                    {
                        CopyPage[Index] = 0xFF;
                    }
                    for (int Index = 0; Index < NumWritePages; Index++)
                    {
                        // Pages larger than 264 bytes take the first half of the page's records at
                        // offset 0 and the second half at offset 264, matching the split the
                        // reader applies to 528-byte pages. With 16 records per page, for example,
                        // records 0 to 7 go at offset 0 and records 8 to 15 at offset 264. Smaller
                        // pages take all records back to back.
                        if (Passport.FlashInfo.PageSize > 264)
                        {
                            Array.Copy(NewImage, Index * RecordsPerPage * PackedRecordSize, CopyPage, 0, RecordsPerPage / 2 * PackedRecordSize);
                            Array.Copy(NewImage, (Index * RecordsPerPage + RecordsPerPage / 2) * PackedRecordSize, CopyPage, 264, RecordsPerPage / 2 * PackedRecordSize);
                        }
                        else
                        {
                            Array.Copy(NewImage, Index * RecordsPerPage * PackedRecordSize, CopyPage, 0, RecordsPerPage * PackedRecordSize);
                        }
                        // Each page goes to Index and to NumRecordPages + Index, the two locations
                        // the reader above chooses between. If either write fails, the work ends
                        // with ErrReadingFlash.
                        if (Passport.WriteFlashPage(Index, CopyPage) == false)
                        {
                            e.Result = ErrReadingFlash;
                            return;
                        }
                        if (Passport.WriteFlashPage(NumRecordPages + Index, CopyPage) == false)
                        {
                            e.Result = ErrReadingFlash;
                            return;
                        }
                        backgroundWorker.ReportProgress(Index);
                    }
                    backgroundWorker.ReportProgress(NumWritePages);
                    // Verify
                    if (NumTotalRecords > 0)
                    {
                        // Verification runs only when something was written. With no kept records
                        // the flash is left erased and the method reaches the success code at the
                        // end.
                        backgroundWorker.ReportProgress(0, GetResourceValue("Upload_Verifying"));
                        int NumCheckedRecords = 0;
                        int CheckOffset = 0;
                        bool UseOtherCopy;
                        // Each written page is checked three ways. Page (from Index) and CopyPage
                        // (from Index + NumRecordPages) must both read in full, the two must match
                        // byte for byte, and every record of kinds 0 to 2 in Page must equal its
                        // counterpart in NewImage.
                        for (int Index = 0; Index < NumWritePages; Index++)
                        {
                            UseOtherHalf = false;
                            UseOtherCopy = false;
                            // The primary page gets up to four reads: two per pass, with one extra
                            // pass allowed through UseOtherHalf, which is reset for each page.
                            // After that the result is ErrFlashVerify.
                            while (true)
                            {
                                Page = Passport.ReadFlashPage(Index);
                                if (Page.Length >= Passport.FlashInfo.PageSize)
                                    break;
                                Page = Passport.ReadFlashPage(Index);
                                if (Page.Length >= Passport.FlashInfo.PageSize)
                                    break;
                                if (!UseOtherHalf)
                                {
                                    UseOtherHalf = true;
                                    continue;
                                }
                                e.Result = ErrFlashVerify;
                                return;
                            }
                            // The second copy gets the same four-read allowance, tracked by
                            // UseOtherCopy.
                            while (true)
                            {
                                CopyPage = Passport.ReadFlashPage(Index + NumRecordPages);
                                if (CopyPage.Length >= Passport.FlashInfo.PageSize)
                                    break;
                                CopyPage = Passport.ReadFlashPage(Index + NumRecordPages);
                                if (CopyPage.Length >= Passport.FlashInfo.PageSize)
                                    break;
                                if (!UseOtherCopy)
                                {
                                    UseOtherCopy = true;
                                    continue;
                                }
                                e.Result = ErrFlashVerify;
                                return;
                            }
                            // The comparison covers FlashInfo.PageSize bytes, and the read loops
                            // above guarantee both buffers are at least that long.
                            for (int Index2 = 0; Index2 < Passport.FlashInfo.PageSize; Index2++)
                            {
                                if (Page[Index2] != CopyPage[Index2])
                                {
                                    e.Result = ErrFlashVerify;
                                    return;
                                }
                            }
                            // The slots are walked with the same 264-byte split used when reading.
                            // CheckOffset steps through NewImage one record width per slot across
                            // all pages, so slot n of page Index is compared with record Index *
                            // RecordsPerPage + n.
                            CurrentOffset = 0;
                            for (int Index5 = 0; Index5 < RecordsPerPage; Index5++)
                            {
                                if (Passport.FlashInfo.PageSize == 528 && Index5 == RecordsPerPage / 2)
                                {
                                    CurrentOffset = Passport.FlashInfo.PageSize / 2;
                                }
                                // Page passes through DecryptRecord before the comparison, just as
                                // the source pages did before their records were copied into
                                // NewImage.
                                Command = DecryptRecord(ref Page, CurrentOffset, ref Scratch);
                                switch (Command)
                                {
                                    case 0:
                                    case 1:
                                    case 2:
                                        for (int Index6 = 0; Index6 < PackedRecordSize; Index6++)
                                        {
                                            if (Page[CurrentOffset + Index6] != NewImage[CheckOffset + Index6])
                                            {
                                                e.Result = ErrFlashVerify;
                                                return;
                                            }
                                        }
                                        NumCheckedRecords++;
                                        break;
                                    // An invalid slot inside a written page fails the verify. The
                                    // erased slots after the last record do not; the count below
                                    // still catches a record that is missing.
                                    case 3:
                                        e.Result = ErrFlashVerify;
                                        return;
                                    case 4:
                                    // Kind 4 and blank slots are not compared, so only records of
                                    // kinds 0 to 2 add to NumCheckedRecords.
                                    case 5:
                                        break;
                                    default:
                                        break;
                                }
                                // CurrentOffset jumps to 264 at the middle slot of 528-byte pages,
                                // but CheckOffset does not, because NewImage has no gap between
                                // the halves.
                                CurrentOffset += PackedRecordSize;
                                CheckOffset += PackedRecordSize;
                            }
                            backgroundWorker.ReportProgress(Index);
                        }
                        backgroundWorker.ReportProgress(NumWritePages);
                        // Comparing the number found with the number written catches a record that
                        // read back as blank or as kind 4.
                        if (NumCheckedRecords != NumTotalRecords)
                        {
                            e.Result = ErrFlashVerify;
                            return;
                        }
                        e.Result = 0;
                    }
                }
                else
                {
                    // Erase Passport
                    if (DeviceType == 5 || DeviceType == 8)
                    {
                        if (Passport.EraseFlash(0, Passport.FlashInfo.NumPages / 2) || Passport.EraseFlash(0, Passport.FlashInfo.NumPages / 2))
                        {
                            ;
                        }
                        else
                        {
                            e.Result = ErrReadingFlash;
                            return;
                        }
                    }
                    else
                    {
                        if (Passport.EraseFlash() || Passport.EraseFlash())
                        {
                            ;
                        }
                        else
                        {
                            e.Result = ErrReadingFlash;
                            return;
                        }
                    }
                }
                // Reached after a full erase, after a partial erase with no kept records, or after
                // a verified partial erase.
                e.Result = 0;
                return;
            }
            catch (Exception ex)
            {
                // Reports the exception through IMessage with the serial number and method name.
                // e.Result keeps the ErrUnknown preset, so EraseCompleted shows the general error.
                IMessage.SendToDesktop(IMessage.HandleException(m_strCompleteSN, "Detector Tools:" + MethodBase.GetCurrentMethod(), ex), true);
            }
        }

        /// <summary>
        /// Handles the RunWorkerCompleted event of the backgroundWorker control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.RunWorkerCompletedEventArgs"/> instance containing the event data.</param>
        private void EraseCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An exception that escaped the worker arrives as e.Error and is shown in full, stack
            // trace included, through ToString.
            if (e.Error != null)
            {
                MessageBox.Show(this, "Upload Exception: " + e.Error.ToString());
                return;
            }
            else
            {
                // The codes follow EraseRecords: -3 is a failed verify, -2 a failed erase or
                // write, and 0 success. Anything else, -1 included, gets the general erase error,
                // and both -3 and -2 are followed by the RestoreBackupFile message.
                int Result = (int)e.Result;
                switch (Result)
                {
                    case -3:	// Verification
                        MessageBeep(0);
                        MessageBox.Show(this, GetResourceValue("Upload_VerifyFailed"), GetResourceValue("LocationErase_MessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        MessageBox.Show(this, GetResourceValue("RestoreBackupFile"), GetResourceValue("LocationErase_MessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        break;
                    case -2:	// Erasing
                        MessageBeep(0);
                        MessageBox.Show(this, GetResourceValue("LocationErase_Error"), GetResourceValue("LocationErase_MessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        MessageBox.Show(this, GetResourceValue("RestoreBackupFile"), GetResourceValue("LocationErase_MessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        break;
                    case 0:	// No Error
                        MessageBox.Show(this, GetResourceValue("LocationErase_Complete"), GetResourceValue("LocationErase_MessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    default:
                        MessageBeep(0);
                        MessageBox.Show(this, GetResourceValue("LocationErase_Error"), GetResourceValue("LocationErase_MessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        break;
                }
            }
            // Hands the device back and restores the form once the outcome has been shown.
            PassportBusy = false;
            ChangeButtonEnables(true);
            WaitMouseCursor(false);
            progressBar.Value = 0;
            statusBarLabel.Text = "";
        }

        /// <summary>
        /// DoWork handler for devices reached through cSerial. Its codes are -1 for a failed erase,
        /// -2 for a failed flash read, -3 for a backup that could not be saved or a failed upload,
        /// -4 for a failed verify, and 0 for success. Exceptions are rethrown and reach
        /// QiEraseCompleted as e.Error, and the finally block calls ToggleUIConnection(false) on
        /// every exit.
        /// </summary>
        private void QiEraseRecords(object sender, DoWorkEventArgs e)
        {
            // Lists the categories to remove; ALL on its own stands for the whole flash.
            List<CEnumerator.ERASE_OPTIONS> sEraseOptions = new List<CEnumerator.ERASE_OPTIONS>();
            FileEncryption crypt = new FileEncryption();
            // Key passed to FileEncryption.Encrypt when the backup file is written.
            string CryptKey = "<backup-encryption-key>";

            int NumRead = 0;
            int CurrentOffset = 0;
            int OutOffset = 0;

            byte[] Scratch = new byte[0];
            byte[] Buffer = new byte[0];
            byte[] Buffer2 = new byte[0];
            // OutBuffer gathers one page's kept records. RestoreFileBuffer gathers all of them
            // back to back, is trimmed to the kept count for the backup, and is then padded to
            // whole pages for the upload.
            byte[] OutBuffer = new byte[PackedRecordSize * RecordsPerPage];
            byte[] RestoreFileBuffer = new byte[(PackedRecordSize * NumRecordPages * RecordsPerPage)];
            bool Write = false;

            try
            {
                e.Result = -1;
                // The same delegate is passed to every cSerial flash call so that each call can
                // report progress through BackgroundProgress.
                ProgressDG dele = new ProgressDG(BackgroundProgress);
                // When all nine boxes, the average speed camera box included, are checked, only
                // ALL is added and the whole flash is erased.
                if (
                        eraseOthersCheckEditor.Checked &&
                        eraseRedLightsCheckEditor.Checked &&
                        eraseRedLightsDBCheckEditor.Checked &&
                        eraseSpeedCamerasCheckEditor.Checked &&
                        eraseSpeedCamerasDBCheckEditor.Checked &&
                        eraseSpeedTrapsCheckEditor.Checked &&
                        eraseSpeedTrapsDBCheckEditor.Checked &&
                        eraseTrueLocksCheckEditor.Checked &&
                        eraseAverageSpeedCamerasCheckEditor.Checked
                    )
                    sEraseOptions.Add(CEnumerator.ERASE_OPTIONS.ALL);
                else
                {
                    // Otherwise each checked box adds its own option. The record loop below tests
                    // membership in this list rather than reading the boxes.
                    if (eraseOthersCheckEditor.Checked)
                        sEraseOptions.Add(CEnumerator.ERASE_OPTIONS.OTHERS);
                    if (eraseRedLightsCheckEditor.Checked)
                        sEraseOptions.Add(CEnumerator.ERASE_OPTIONS.RED_LIGHT);
                    if (eraseRedLightsDBCheckEditor.Checked)
                        sEraseOptions.Add(CEnumerator.ERASE_OPTIONS.RED_LIGHT_DB);
                    if (eraseSpeedCamerasCheckEditor.Checked)
                        sEraseOptions.Add(CEnumerator.ERASE_OPTIONS.SPEED_CAMERA);
                    if (eraseSpeedCamerasDBCheckEditor.Checked)
                        sEraseOptions.Add(CEnumerator.ERASE_OPTIONS.SPEED_CAMERA_DB);
                    if (eraseSpeedTrapsCheckEditor.Checked)
                        sEraseOptions.Add(CEnumerator.ERASE_OPTIONS.SPEED_TRAP);
                    if (eraseSpeedTrapsDBCheckEditor.Checked)
                        sEraseOptions.Add(CEnumerator.ERASE_OPTIONS.SPEED_TRAP_DB);
                    if (eraseTrueLocksCheckEditor.Checked)
                        sEraseOptions.Add(CEnumerator.ERASE_OPTIONS.LOCK_LOCATIONS);
                    if (eraseAverageSpeedCamerasCheckEditor.Checked)
                        sEraseOptions.Add(CEnumerator.ERASE_OPTIONS.AVG_SPEED_CAMERA);
                }

                if (sEraseOptions.Contains(CEnumerator.ERASE_OPTIONS.ALL))
                {
                    //erase all
                    backgroundWorker.ReportProgress(0, GetResourceValue("Upload_Erasing"));
                    // A full erase is a single EraseXFlash call, and any nonzero return becomes
                    // -1.
                    int iReturn = cSerial.EraseXFlash(dele);
                    if (iReturn == 0)
                    {
                        // Returns success at once; no backup file is written on this path.
                        e.Result = 0;
                        return;
                    }
                    else
                    {
                        e.Result = -1;
                        return;
                    }
                }
                else//we read in the old image, determine what we want to erase, then rewrite only those records back to the unit
                {
                    //backup logic
                    m_baScratch = new byte[100000];
                    //Populate device
                    if (m_baScratch[0] == new byte())
                        m_baScratch[0] = DeviceType;
                    //Read flash
                    backgroundWorker.ReportProgress(0, GetResourceValue("LocationErase_Download"));
                    // Fills Buffer with the flash image that the loop below slices page by page,
                    // and a nonzero return ends the work with -2. The same call with true fills
                    // Buffer2, which the loop uses when it falls back from this image.
                    if (cSerial.ReadXFlash(dele, false, ref Buffer) != 0)
                    {
                        e.Result = -2;
                        return;
                    }

                    //Work though the read in buffer.  Any record types that we want to keep we put into another buffer
                    progressBar.Step = 1;
                    progressBar.Minimum = 0;
                    // The progress bar and the page loop cover every page counted by
                    // XFlashInfo.NumPages.
                    progressBar.Maximum = cSerial.XFlashInfo.NumPages;
                    backgroundWorker.ReportProgress(0, "Analyzing your Locations...");

                    int CurrentRecord = 0;
                    bool OtherHalf = false;
                    bool UseOtherHalf = false;
                    bool ReadOtherHalf;

                    //loop through the read in flash
                    for (long lCurrentPage = 0; lCurrentPage < cSerial.XFlashInfo.NumPages; lCurrentPage++)
                    {
                        OtherHalf = false;
                        UseOtherHalf = false;

                        // Each pass takes one page from Buffer, or from Buffer2 once OtherHalf is
                        // set, using the same page index in both images.
                        while (true) //this loop will always get broken
                        {
                            Byte[] CopyPage = new byte[cSerial.XFlashInfo.PageSize];
                            if (OtherHalf)
                            {
                                // Buffer2 starts as an empty array, so the second image is read
                                // only the first time a page falls back to it and is reused for
                                // every later page.
                                if (Buffer2 == null || Buffer2.Length < 1)
                                {
                                    backgroundWorker.ReportProgress(0, "Rereading Your Locations...");
                                    if (cSerial.ReadXFlash(dele, true, ref Buffer2) != 0)
                                    {
                                        e.Result = -2;
                                        return;
                                    }
                                    backgroundWorker.ReportProgress(0, "Analyzing your Locations...");
                                }
                                // Copies the page found at lCurrentPage * PageSize; with 528-byte
                                // pages, for example, page 3 starts at byte 1584.
                                Array.Copy(Buffer2, (lCurrentPage * cSerial.XFlashInfo.PageSize), CopyPage, 0, cSerial.XFlashInfo.PageSize);
                            }
                            else
                                Array.Copy(Buffer, (lCurrentPage * cSerial.XFlashInfo.PageSize), CopyPage, 0, cSerial.XFlashInfo.PageSize);


                            //check to see if we used all the data in the other page
                            if (CopyPage.Length < cSerial.XFlashInfo.PageSize)
                            {
                                if (UseOtherHalf)
                                {
                                    e.Result = -2;
                                    return;
                                }
                                else
                                {
                                    UseOtherHalf = true;
                                    continue;
                                }
                            }

                            //populate local variables
                            NumRead = 0;
                            // The counters restart on each pass, so a page rescanned from Buffer2
                            // is collected afresh and anything gathered from Buffer before the
                            // blank record is dropped.
                            CurrentOffset = 0;
                            ReadOtherHalf = false;

                            for (int iCurrentRecord = 0; iCurrentRecord < RecordsPerPage; iCurrentRecord++)
                            {
                                Write = false;

                                //determine if we are analyzing properly
                                if (iCurrentRecord == RecordsPerPage / 2) // half way though the page
                                {
                                    // Only 528-byte pages jump to offset 264 at the middle slot;
                                    // on other page sizes the slots run back to back.
                                    if (cSerial.XFlashInfo.PageSize == 528) //larger flash
                                        CurrentOffset = cSerial.XFlashInfo.PageSize / 2;    //start on the second half of the page
                                }

                                //lets find out what record type were dealing with and decrypt it
                                byte bCommand = DecryptRecord(ref CopyPage, CurrentOffset, ref Scratch);

                                //Check to see what type of record we're dealing with and set the flag apprpropriately
                                switch (bCommand)
                                {
                                    case 0: //lockloc
                                        if (sEraseOptions.Contains(CEnumerator.ERASE_OPTIONS.LOCK_LOCATIONS) == false)
                                            Write = true;
                                        break;

                                    case 1: // packed marker
                                        byte MarkerType = GetMarkerType(ref CopyPage, CurrentOffset);
                                        // Packed marker types not listed here leave Write false
                                        // and are dropped.
                                        switch (MarkerType)
                                        {
                                            case 0xF5:// red light
                                                if (sEraseOptions.Contains(CEnumerator.ERASE_OPTIONS.RED_LIGHT) == false)
                                                    Write = true;
                                                break;

                                            case 0xF6:
                                                if (sEraseOptions.Contains(CEnumerator.ERASE_OPTIONS.SPEED_CAMERA) == false)
                                                    Write = true;
                                                break;

                                            case 0xFE:
                                                if (sEraseOptions.Contains(CEnumerator.ERASE_OPTIONS.SPEED_TRAP) == false)
                                                    Write = true;
                                                break;

                                            case 0xFF:
                                                if (sEraseOptions.Contains(CEnumerator.ERASE_OPTIONS.OTHERS) == false)
                                                    Write = true;
                                                break;
                                        }
                                        break;

                                    case 2: // ext packed marker
                                        MarkerType = GetMarkerType(ref CopyPage, CurrentOffset);
                                        // Only these four extended marker types can be kept. Any
                                        // other extended marker is left out of the rewritten image
                                        // whatever boxes are checked.
                                        switch (MarkerType)
                                        {
                                            case 0xF4:
                                                if (sEraseOptions.Contains(CEnumerator.ERASE_OPTIONS.AVG_SPEED_CAMERA) == false)
                                                    Write = true;
                                                break;
                                            case 0xF5:
                                                if (sEraseOptions.Contains(CEnumerator.ERASE_OPTIONS.RED_LIGHT_DB) == false)
                                                    Write = true;
                                                break;
                                            case 0xF6:
                                                if (sEraseOptions.Contains(CEnumerator.ERASE_OPTIONS.SPEED_CAMERA_DB) == false)
                                                    Write = true;
                                                break;
                                            case 0xFE:
                                                if (sEraseOptions.Contains(CEnumerator.ERASE_OPTIONS.SPEED_TRAP_DB) == false)
                                                    Write = true;
                                                break;
                                        }
                                        break;

                                    case 3:
                                        //invalid
                                        break;
                                    case 4:
                                        //gpszone
                                        break;

                                    case 5: // blank record
                                        // The first blank record in Buffer's page switches the
                                        // scan to Buffer2 for the same page. A blank record met in
                                        // Buffer2 is skipped.
                                        if (OtherHalf == false)
                                        {
                                            OtherHalf = true;
                                            ReadOtherHalf = true;
                                        }
                                        break;
                                    default:
                                        break;
                                }

                                if (ReadOtherHalf)
                                    break;

                                //if we set our write flag, lets add it to our outgoing buffer
                                if (Write)
                                {
                                    //we've found a valid record, lets add it to our buffer
                                    OutOffset = NumRead * PackedRecordSize;

                                    // Kept records are packed from the start of OutBuffer, which
                                    // closes the gaps left by dropped records.
                                    Array.Copy(CopyPage, CurrentOffset, OutBuffer, OutOffset, PackedRecordSize);

                                    NumRead++;
                                }
                                //move to the next record
                                CurrentOffset += PackedRecordSize;
                            }
                            if (ReadOtherHalf)
                                continue;
                            break;//break the while since we're done                                
                        }
                        if (NumRead > 0)
                        {
                            // Appends this page's kept records at slot CurrentRecord of
                            // RestoreFileBuffer.
                            Array.Copy(OutBuffer, 0, RestoreFileBuffer, (CurrentRecord * PackedRecordSize), (NumRead * PackedRecordSize));
                            CurrentRecord += NumRead;
                        }
                        backgroundWorker.ReportProgress((int)lCurrentPage);
                    }
                    backgroundWorker.ReportProgress(cSerial.XFlashInfo.NumPages);

                    String BackupFile;
                    try
                    {
                        // The backup goes to a fixed path under the user's Personal folder. Any
                        // exception in this block, from trimming or encrypting, ends the work with
                        // -3 before the flash is erased.
                        BackupFile = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Detector Data" + @"\Backup.loc";

                        // Trims the buffer to exactly the kept records, so the backup holds
                        // CurrentRecord * PackedRecordSize bytes.
                        Array.Resize(ref RestoreFileBuffer, (CurrentRecord * PackedRecordSize));

                        crypt.Encrypt(RestoreFileBuffer, BackupFile, CryptKey);
                    }
                    catch (Exception)
                    {
                        e.Result = -3;
                        return;
                    }

                    //Write back in the records
                    // Erase Passport (quietly)
                    backgroundWorker.ReportProgress(0, GetResourceValue("LocationErase_Erasing"));
                    // The flash is erased before the kept records are uploaded, and a nonzero
                    // return ends the work with -1.
                    int iReturn = cSerial.EraseXFlash(dele);
                    int iResult = 0;
                    byte[] sWnvData = new byte[0];
                    if (iReturn == 0)
                    {
                        // Rounds the kept count up to whole pages; 35 records at 16 per page, for
                        // example, give 2 full pages plus 3 records, so 3 pages.
                        long lWritePages = (CurrentRecord / RecordsPerPage);
                        if ((CurrentRecord % RecordsPerPage) != 0)
                            lWritePages++;

                        // pad the kept records with blank records up to whole pages
                        Array.Resize(ref RestoreFileBuffer, (int)(lWritePages * RecordsPerPage * PackedRecordSize));
                        // Array.Resize fills new bytes with zero, so the slots after the last kept
                        // record are set to 0xFF here. With 35 records at 16 per page, slots 35 to
                        // 47 become 0xFF.
                        for (int iIndex = CurrentRecord * PackedRecordSize; iIndex < RestoreFileBuffer.Length; iIndex++)
                            RestoreFileBuffer[iIndex] = 0xFF;

                        // Upload records, unencrypted
                        Byte[] Page = new byte[cSerial.XFlashInfo.PageSize];

                        // Page is filled with 0xFF once. Each pass overwrites the same two record
                        // areas, so the bytes outside them stay 0xFF on every page.
                        for (int iIndex = 0; iIndex < Page.Length; iIndex++)
                        {
                            Page[iIndex] = 0xFF;
                        }
                        List<Byte> PageChunk = new List<byte>();
                        // Each page takes its first half of records at offset 0 and its second
                        // half at offset 264, whatever XFlashInfo.PageSize is. AddRange copies
                        // Page's bytes at that moment, so reusing Page on the next pass leaves the
                        // pages already added unchanged.
                        for (int Index = 0; Index < lWritePages; Index++)
                        {
                            Array.Copy(RestoreFileBuffer, Index * RecordsPerPage * PackedRecordSize, Page, 0, RecordsPerPage / 2 * PackedRecordSize);
                            Array.Copy(RestoreFileBuffer, (Index * RecordsPerPage + RecordsPerPage / 2) * PackedRecordSize, Page, 264, RecordsPerPage / 2 * PackedRecordSize);
                            PageChunk.AddRange(Page);
                        }
                        // sWnvData is the whole upload image, lWritePages pages laid end to end;
                        // with no kept records it is empty.
                        sWnvData = PageChunk.ToArray();
                        Thread.Sleep(1000);
                        backgroundWorker.ReportProgress(0, GetResourceValue("LocationErase_Upload"));
                        // UpdateDatabase writes the image, and a nonzero return leads to -3 below.
                        iResult = cSerial.UpdateDatabase(sWnvData, dele);
                    }
                    else
                    {
                        e.Result = -1;
                        return;
                    }

                    if (iResult == 0)
                    {
                        Thread.Sleep(1000);
                        backgroundWorker.ReportProgress(0, "Verifying Your Saved Locations...");
                        // VerifyDatabase is given the same image that was uploaded, and a nonzero
                        // return becomes -4.
                        int iVerify = cSerial.VerifyDatabase(sWnvData, dele);
                        if (iVerify != 0)
                        {
                            e.Result = -4;
                            return;
                        }
                        else
                        {
                            e.Result = 0;
                        }
                    }
                    else
                    {
                        e.Result = -3;
                        return;
                    }
                    //let our device get back to "normal" activity
                    Thread.Sleep(1000);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs on every exit, whether the work succeeded, stopped with a failure code or
                // threw.
                cSerial.ToggleUIConnection(false);
            }
            return;

        }

        /// <summary>
        /// Resets PassportBusy, the buttons, the cursor, the progress bar and the status text
        /// before showing any message, so the reset happens even when the worker threw.
        /// </summary>
        private void QiEraseCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            PassportBusy = false;
            ChangeButtonEnables(true);
            WaitMouseCursor(false);
            progressBar.Value = 0;
            statusBarLabel.Text = "";

            if (e.Error != null)
            {
                MessageBox.Show(this, "Upload Exception: " + e.Error.ToString());
            }
            else
            {
                // The codes follow QiEraseRecords: -4 is a failed verify, -3 a backup or upload
                // failure, -2 a read failure and -1 an erase failure. Each of these four codes is
                // followed by the RestoreBackupFile message; any other nonzero value gets the
                // general erase error.
                int Result = (int)e.Result;
                switch (Result)
                {
                    case -4:	// Verification
                        MessageBeep(0);
                        MessageBox.Show(this, GetResourceValue("Upload_VerifyFailed"), GetResourceValue("LocationErase_MessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        MessageBox.Show(this, GetResourceValue("RestoreBackupFile"), GetResourceValue("LocationErase_MessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        break;
                    case -3:	// Writing
                        MessageBeep(0);
                        MessageBox.Show(this, GetResourceValue("Upload_ErrorUploading"), GetResourceValue("LocationErase_MessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        MessageBox.Show(this, GetResourceValue("RestoreBackupFile"), GetResourceValue("LocationErase_MessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        break;
                    case -2:    // Downloading
                        MessageBeep(0);
                        MessageBox.Show(this, GetResourceValue("Upload_DownloadError"), GetResourceValue("LocationErase_MessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        MessageBox.Show(this, GetResourceValue("RestoreBackupFile"), GetResourceValue("LocationErase_MessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        break;
                    case -1:	// Erasing
                        MessageBeep(0);
                        MessageBox.Show(this, GetResourceValue("Upload_ErrorErasing"), GetResourceValue("LocationErase_MessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        MessageBox.Show(this, GetResourceValue("RestoreBackupFile"), GetResourceValue("LocationErase_MessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        break;
                    case 0:	// No Error
                        MessageBox.Show(this, GetResourceValue("LocationErase_Complete"), GetResourceValue("LocationErase_MessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    default:
                        MessageBeep(0);
                        MessageBox.Show(this, GetResourceValue("LocationErase_Error"), GetResourceValue("LocationErase_MessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        break;
                }
            }
            return;
        }
        #endregion Event Handlers
    }
}
