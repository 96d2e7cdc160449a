/*
 * Runs firmware updates for a connected unit on a BackgroundWorker and reports the outcome on the
 * form. UpdateQiFiles takes an ArrayList of processor names as the worker argument. For each name
 * it fetches an image through GetCurrentSerialFiles, erases and writes it through cSerial (XFLASH
 * also gets a verify step), and leaves an integer code in e.Result. UpdateQiFilesCompleted runs
 * after that worker: it re-enables the form, reports new versions to the web service on success,
 * and maps each failure code to a message. UpdateBulkUSBFiles follows the same per-file loop for
 * the bulk USB path, passing each image to cBulkUSB.UpdateFirmware, and each successful part
 * replaces its entry in the device's version table with the expected version.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO.Ports;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using Tordarix;
using Tordarix.BulkUSBLibrary;
using Tordarix.SerialLibrary;
using Tordarix.Messaging;

namespace Detector_Tools
{
  public partial class ToolsMainForm : Form
  {
    #region Serial Comm Functions

    /// <summary>
    /// Worker body for the serial path. Files are handled in list order, and the first failure or
    /// empty image ends the whole list. Only a run that gets through every entry sets 1, the only
    /// positive value, which the completed handler treats as success. The codes are -4 verify, -3
    /// write, -2 erase, -1 unhandled processor and 0 nothing written.
    /// </summary>
    private void UpdateQiFiles(object sender, DoWorkEventArgs e)
    {
      ArrayList arrFiles = new ArrayList();
      // Passed to each cSerial erase and write call below that takes a progress argument; it wraps
      // BackgroundProgress.
      ProgressDG updateProgressDG = new ProgressDG(BackgroundProgress);

      try
      {
        arrFiles = (ArrayList)e.Argument;

        // A null or empty list yields 0 without touching the device, and the completed handler
        // shows that as an invalid-file error. The finally block still runs.
        if ((arrFiles == null) || (arrFiles.Count < 1))
        {
          e.Result = 0;
          return;
        }

        for (int pos = 0; pos < arrFiles.Count; pos++)
        {
          // The range 0..2 covers the three fetch stages reported below: 0 at start, 1 once the
          // name is parsed and 2 once the image is fetched.
          progressBar.Step = 1;
          progressBar.Minimum = 0;
          progressBar.Maximum = 2;

          // Status arguments are one-based, so the first of three files formats as 1 and 3.
          backgroundWorker.ReportProgress(0, string.Format(GetResourceValue("Obtain_Update"), (pos + 1).ToString(), arrFiles.Count.ToString()));

          // The name is upper-cased before parsing, so "gps" matches GPS. A name not in PROCESSORS
          // makes Enum.Parse throw ArgumentException, which leaves through the outer catch and the
          // finally and reaches the completed handler as e.Error.
          SerialResources.PROCESSORS eProcessorFile = (SerialResources.PROCESSORS)Enum.Parse(typeof(SerialResources.PROCESSORS), arrFiles[pos].ToString().ToUpper());
          backgroundWorker.ReportProgress(1);

          byte[] rgbFlash = GetCurrentSerialFiles(eProcessorFile);
          // The bar is filled to its maximum once the fetch returns, even if the image is null or
          // empty; each case below handles that on its own.
          backgroundWorker.ReportProgress(progressBar.Maximum);
          Thread.Sleep(1000);

          string strFileVer = null;
          // The same buffer is passed by ref to SerialSettings twice, with true before the erase
          // and with false after the write.
          byte[] rgbCurrSettings = new byte[0];
          int iError;
          switch (eProcessorFile)
          {
            case SerialResources.PROCESSORS.MAIN:
              backgroundWorker.ReportProgress(0,string.Format(GetResourceValue("Update_Status"),(pos+1).ToString(),arrFiles.Count.ToString()));
              // Settings are read before the erase when the device has them. The write-success,
              // write-failure and empty-image paths call SerialSettings(false) with the same
              // buffer, while the erase-failure path returns without that call.
              if(cSerial.HasSettings)
                SerialSettings(true, ref rgbCurrSettings);
              if (rgbFlash != null && rgbFlash.Length > 0)
              {
                // The step text is joined to the status template before formatting, so the step
                // numbers are already filled in and the file position and count fill the remaining
                // placeholders.
                backgroundWorker.ReportProgress(0, string.Format(GetResourceValue("Update_Status") + string.Format(GetResourceValue("Update_Step"), "1", "2"), (pos+1).ToString(), arrFiles.Count.ToString()));
                // Erase must return 0 before any write is tried; a non-zero code is turned into
                // text by ErrorCode.
                iError = cSerial.EraseFlash(updateProgressDG);
                if (iError == 0)
                {
                  backgroundWorker.ReportProgress(0, string.Format(GetResourceValue("Update_Status") + string.Format(GetResourceValue("Update_Step"), "2", "2"), (pos+1).ToString(), arrFiles.Count.ToString()));
                  Thread.Sleep(1000);
                  int nErr = cSerial.WriteFlash(rgbFlash, true, updateProgressDG);
                  if (nErr != 0)
                  {
                    // Throwing and catching at once turns the error text into an exception, so it
                    // can go through HandleException with the serial number and module name. The
                    // result is prefixed and sent to the desktop log, and execution continues
                    // below the catch.
                    try 
                    {
                      throw new Exception(cSerial.ErrorCode(nErr));
                    }
                    catch(Exception exc) 
                    {
                      IMessage.SendToDesktop("ERROR Updating Main-> " + IMessage.HandleException(m_strCompleteSN, ToolsMainForm.ModuleName, exc), true);
                    }
                    e.Result = -3; //write error
                    if(cSerial.HasSettings)
                      SerialSettings(false, ref rgbCurrSettings);
                    return;
                  }
                  // This 0 lasts only until the loop moves on; 1 is set only after the last entry.
                  e.Result = 0;
                  if(cSerial.HasSettings)
                    SerialSettings(false, ref rgbCurrSettings);
                }
                else
                {
                  try
                  {
                    throw new Exception(cSerial.ErrorCode(iError));
                  }
                  catch(Exception exc) 
                  {
                    IMessage.SendToDesktop("ERROR Erasing Main-> " + IMessage.HandleException(m_strCompleteSN, ToolsMainForm.ModuleName, exc), true);
                  }
                  e.Result = -2; //erase error
                  return;
                }
              }
              else
              {
                // An empty or null image ends the whole list with 0. Later entries are not
                // processed, and the handler reports an invalid file.
                e.Result = 0; //nothing to do
                if(cSerial.HasSettings)
                  SerialSettings(false, ref rgbCurrSettings);
                return;
              }
              // The version entry is replaced by removing and re-adding it; the same replacement
              // runs again after the switch for MAIN.
              cSerial.DeviceVersions.Remove(eProcessorFile);
              strFileVer = m_htCurrentQiVer[eProcessorFile].ToString();
              cSerial.DeviceVersions.Add(eProcessorFile, strFileVer);

              Thread.Sleep(1000);
              break;
            case SerialResources.PROCESSORS.GPS:
              backgroundWorker.ReportProgress(0,string.Format(GetResourceValue("Update_Status"),(pos+1).ToString(),arrFiles.Count.ToString()));
              if (rgbFlash != null && rgbFlash.Length > 0)
              {
                // GPS resets the range to 0..1 because EraseGPS takes no progress delegate. The
                // single ReportProgress(1) after the erase fills the bar.
                progressBar.Step = 1;
                progressBar.Minimum = 0;
                progressBar.Maximum = 1;
                backgroundWorker.ReportProgress(0, string.Format(GetResourceValue("Update_Status") + string.Format(GetResourceValue("Update_Step"), "1", "2"), (pos+1).ToString(), arrFiles.Count.ToString()));
                iError = cSerial.EraseGPS();
                backgroundWorker.ReportProgress(1);
                Thread.Sleep(1000);
                if (iError == 0)
                {
                  backgroundWorker.ReportProgress(0, string.Format(GetResourceValue("Update_Status") + string.Format(GetResourceValue("Update_Step"), "2", "2"), (pos+1).ToString(), arrFiles.Count.ToString()));
                  Thread.Sleep(1000);
                  int nErr = cSerial.UpdateGPS(rgbFlash, updateProgressDG);
                  if (nErr == 0)
                  {
                    // The indexer stores the expected version object as it is. The code after the
                    // switch then replaces it with its string form, so the entry ends as a string.
                    cSerial.DeviceVersions[eProcessorFile] = m_htCurrentQiVer[eProcessorFile];
                    Thread.Sleep(1000);
                  }
                  else
                  {
                    try
                    {
                      throw new Exception("ERROR Updating GPS-> " + cSerial.ErrorCode(nErr));
                    }
                    catch(Exception exc) 
                    {
                      IMessage.SendToDesktop("ERROR Updating GPS-> " + IMessage.HandleException(m_strCompleteSN, ToolsMainForm.ModuleName, exc), true);
                    }
                    e.Result = -3; //write error
                    return;
                  }
                }
                else
                {
                  try
                  {
                    throw new Exception("ERROR Erasing GPS-> " + cSerial.ErrorCode(iError));
                  }
                  catch(Exception exc) 
                  {
                    IMessage.SendToDesktop("ERROR Erasing GPS-> " + IMessage.HandleException(m_strCompleteSN, ToolsMainForm.ModuleName, exc), true);
                  }
                  e.Result = -2; //erase error
                  return;
                }
              }
              else
              {
                e.Result = 0; //nothing to do
                return;
              }
              break;
            case SerialResources.PROCESSORS.ANTENNA:
              backgroundWorker.ReportProgress(0,string.Format(GetResourceValue("Update_Status"),(pos+1).ToString(),arrFiles.Count.ToString()));
              if (rgbFlash != null && rgbFlash.Length > 0)
              {
                backgroundWorker.ReportProgress(0, string.Format(GetResourceValue("Update_Status") + string.Format(GetResourceValue("Update_Step"), "1", "2"), (pos+1).ToString(), arrFiles.Count.ToString()));
                iError = cSerial.EraseAntenna(updateProgressDG);
                if (iError == 0)
                {
                  backgroundWorker.ReportProgress(0, string.Format(GetResourceValue("Update_Status") + string.Format(GetResourceValue("Update_Step"), "2", "2"), (pos+1).ToString(), arrFiles.Count.ToString()));
                  Thread.Sleep(1000);
                  int nErr = cSerial.WriteAntenna(rgbFlash, updateProgressDG);
                  // On success this leaves 0 in the result. On failure it is replaced by -4, so a
                  // failed antenna write reaches the handler as a verify error, not a write error.
                  e.Result = nErr;
                  if (nErr == 0)
                  {
                    cSerial.DeviceVersions[eProcessorFile] = m_htCurrentQiVer[eProcessorFile];
                    Thread.Sleep(1000);
                  }
                  else
                  {
                    try
                    {
                      throw new Exception("ERROR Verifying Antenna-> " + cSerial.ErrorCode(nErr));
                    }
                    catch(Exception exc) 
                    {
                      IMessage.SendToDesktop("ERROR Updating Antenna-> " + IMessage.HandleException(m_strCompleteSN, ToolsMainForm.ModuleName, exc), true);
                    }
                    e.Result = -4; //verify error
                    return;
                  }
                }
                else
                {
                  try
                  {
                    throw new Exception("ERROR Erasing Antenna-> " + cSerial.ErrorCode(iError));
                  }
                  catch(Exception exc) 
                  {
                    IMessage.SendToDesktop("ERROR Erasing Antenna-> " + IMessage.HandleException(m_strCompleteSN, ToolsMainForm.ModuleName, exc), true);
                  }
                  e.Result = -2; //erase error
                  return;
                }
              }
              else
              {
                e.Result = 0; //nothing to do
                return;
              }
              break;
            case SerialResources.PROCESSORS.XFLASH:
              backgroundWorker.ReportProgress(0,string.Format(GetResourceValue("Update_Status"),(pos+1).ToString(),arrFiles.Count.ToString()));
              if (rgbFlash != null && rgbFlash.Length > 0)
              {
                // XFLASH has three steps: erase, write, then VerifyXFlash with the same image, and
                // the step text counts out of 3.
                backgroundWorker.ReportProgress(0, string.Format(GetResourceValue("Update_Status") + string.Format(GetResourceValue("Update_Step"), "1", "3"), (pos+1).ToString(), arrFiles.Count.ToString()));
                iError = cSerial.EraseXFlash(updateProgressDG);
                if (iError == 0)
                {
                  backgroundWorker.ReportProgress(0, string.Format(GetResourceValue("Update_Status") + string.Format(GetResourceValue("Update_Step"), "2", "3"), (pos+1).ToString(), arrFiles.Count.ToString()));
                  Thread.Sleep(1000);
                  int nErr = cSerial.WriteXFlash(rgbFlash, updateProgressDG);
                  if (nErr == 0)
                  {
                    backgroundWorker.ReportProgress(0, string.Format(GetResourceValue("Update_Status") + string.Format(GetResourceValue("Update_Step"), "3", "3"), (pos+1).ToString(), arrFiles.Count.ToString()));
                    Thread.Sleep(1000);
                    int nVrfy = cSerial.VerifyXFlash(rgbFlash, updateProgressDG);
                    // A verify failure returns -4 after the write has already succeeded, and the
                    // version entry is left as it was.
                    if (nVrfy != 0)
                    {
                      try
                      {
                        throw new Exception("ERROR Verifying XFlash-> " + cSerial.ErrorCode(nVrfy));
                      }
                      catch(Exception exc) 
                      {
                        IMessage.SendToDesktop("ERROR Verifying XFlash-> " + IMessage.HandleException(m_strCompleteSN, ToolsMainForm.ModuleName, exc), true);
                      }
                      e.Result = -4; //verify error
                      return;
                    }
                    e.Result = 0;
                  }
                  else
                  {
                    try
                    {
                      throw new Exception("ERROR Updating XFlash-> " + cSerial.ErrorCode(nErr));
                    }
                    catch(Exception exc) 
                    {
                      IMessage.SendToDesktop("ERROR Updating XFlash-> " + IMessage.HandleException(m_strCompleteSN, ToolsMainForm.ModuleName, exc), true);
                    }
                    e.Result = -3; //write error
                    return;
                  }
                  // Reached only after erase, write and verify have all returned 0.
                  cSerial.DeviceVersions[eProcessorFile] = m_htCurrentQiVer[eProcessorFile];
                  Thread.Sleep(1000);
                }
                else
                {
                  try
                  {
                    throw new Exception("ERROR Erasing XFlash-> " + cSerial.ErrorCode(iError));
                  }
                  catch(Exception exc) 
                  {
                    IMessage.SendToDesktop("ERROR Erasing XFlash-> " + IMessage.HandleException(m_strCompleteSN, ToolsMainForm.ModuleName, exc), true);
                  }
                  e.Result = -2; //erase error
                  return;
                }
              }
              else
              {
                e.Result = 0; //nothing to do
                return;
              }
              break;
            case SerialResources.PROCESSORS.AUDIO:
              backgroundWorker.ReportProgress(0,string.Format(GetResourceValue("Update_Status"),(pos+1).ToString(),arrFiles.Count.ToString()));
              if (rgbFlash != null && rgbFlash.Length > 0)
              {
                backgroundWorker.ReportProgress(0, string.Format(GetResourceValue("Update_Status") + string.Format(GetResourceValue("Update_Step"), "1", "2"), (pos+1).ToString(), arrFiles.Count.ToString()));
                iError = cSerial.EraseAudio(updateProgressDG);
                if (iError == 0)
                {
                  backgroundWorker.ReportProgress(0, string.Format(GetResourceValue("Update_Status") + string.Format(GetResourceValue("Update_Step"), "2", "2"), (pos+1).ToString(), arrFiles.Count.ToString()));
                  Thread.Sleep(1000);
                  // Audio has no separate verify call, so a write failure is reported with -4, the
                  // verify-error code.
                  int nErr = cSerial.WriteAudio(rgbFlash, updateProgressDG);
                  if (nErr == 0)
                  {
                    e.Result = 0;
                  }
                  else
                  {
                    try
                    {
                      throw new Exception("ERROR Verifying Audio-> " + cSerial.ErrorCode(nErr));
                    }
                    catch(Exception exc) 
                    {
                      IMessage.SendToDesktop("ERROR Updating Audio-> " + IMessage.HandleException(m_strCompleteSN, ToolsMainForm.ModuleName, exc), true);
                    }
                    e.Result = -4; //verify error
                    return;
                  }
                  cSerial.DeviceVersions[eProcessorFile] = m_htCurrentQiVer[eProcessorFile];
                  Thread.Sleep(1000);
                }
                else
                {
                  try
                  {
                    throw new Exception("ERROR Erasing Audio-> " + cSerial.ErrorCode(iError));
                  }
                  catch(Exception exc) 
                  {
                    IMessage.SendToDesktop("ERROR Erasing Audio-> " + IMessage.HandleException(m_strCompleteSN, ToolsMainForm.ModuleName, exc), true);
                  }
                  e.Result = -2; //erase error
                  return;
                }
              }
              else
              {
                e.Result = 0; //nothing to do
                return;
              }
              break;
            case SerialResources.PROCESSORS.BLUETOOTH:
              // Here any exception is logged and stops the list with a write error (-3). An empty
              // image does not return early, unlike the other cases.
              try
              {
                  if (rgbFlash != null && rgbFlash.Length > 0)
                  {
                      // -1 stays the result only until the download call returns. Success leads
                      // to 0 below.
                      e.Result = -1;
                      progressBar.Step = 1;
                      progressBar.Minimum = 0;
                      progressBar.Maximum = 1;
                      backgroundWorker.ReportProgress(0, string.Format(GetResourceValue("Update_Status") + string.Format(GetResourceValue("Update_Step"), "1", "1"), (pos + 1).ToString(), arrFiles.Count.ToString()));
                      // Bluetooth has a single step with no erase call; the image goes straight to
                      // DownloadToBluetooth.
                      int iErr = cSerial.DownloadToBluetooth(rgbFlash, updateProgressDG);
                      if (iErr != 0)
                      {
                          try
                          {
                              throw new Exception("ERROR Updating Bluetooth-> " + cSerial.ErrorCode(iErr));
                          }
                          catch (Exception exc)
                          {
                              IMessage.SendToDesktop("ERROR Updating Bluetooth-> " + IMessage.HandleException(m_strCompleteSN, ToolsMainForm.ModuleName, exc), true);
                          }
                          e.Result = -3; //write error
                          return;
                      }
                  }

              }
              catch (Exception exc)
              {
                  IMessage.SendToDesktop("ERROR Updating Bluetooth-> " + IMessage.HandleException(m_strCompleteSN, ModuleName, exc), true);
                  e.Result = -3; //write error
                  return;
              }
              // Reached after a successful download or an empty image; in both cases the version
              // entry below is still replaced.
              e.Result = 0;
              break;
            default:
              // A name that parses as PROCESSORS but has no case here ends the list with -1, which
              // the handler shows as an invalid or corrupted update.
              e.Result = -1;
              return;
          }

          // Runs for every case that reaches break. It replaces the entry with the string form of
          // the expected version from m_htCurrentQiVer.
          cSerial.DeviceVersions.Remove(eProcessorFile);
          strFileVer = m_htCurrentQiVer[eProcessorFile].ToString();
          cSerial.DeviceVersions.Add(eProcessorFile, strFileVer);

          Thread.Sleep(1000);
          // Invoke runs the label update on the form's thread and waits for it. pos is read inside
          // the delegate while the worker is blocked, so it still holds the current index.
          this.Invoke((MethodInvoker)delegate { statusBarLabel.Text = string.Format(GetResourceValue("Update_Step_Complete"),(pos+1).ToString(),arrFiles.Count.ToString()); });
        }
        // Set only after every entry succeeds; any return inside the loop leaves its own code.
        e.Result = 1;
      }
      catch (Exception exc)
      {
        // Rethrowing passes the exception to the BackgroundWorker, which delivers it to the
        // completed handler as e.Error.
        throw exc;
      }
      finally
      {
        // Runs on every exit, including the early returns and exceptions above, so
        // ToggleUIConnection(false) is called whatever the outcome.
        cSerial.ToggleUIConnection(false);
      }
    }

    /// <summary>
    /// Completion handler for UpdateQiFiles. It first restores the form's idle state, then branches
    /// on error, cancellation and the result code.
    /// </summary>
    private void UpdateQiFilesCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      try
      {
        // Busy flag, buttons, cursor, bar and label are reset before any branch, so the form is
        // usable again after success, failure or cancellation.
        PassportBusy = false;
        ChangeButtonEnables(true);
        WaitMouseCursor(false);
        progressBar.Value = 0;
        statusBarLabel.Text = "";

        // Error and Cancelled are checked before e.Result is read, because
        // RunWorkerCompletedEventArgs.Result throws when either is set.
        if (e.Error == null)
        {
          if (e.Cancelled == false)
          {
            // Only the 1 from a full run is positive here.
            if ((int)e.Result > 0)
            {
              try
              {
                DT_WS.DTInterim wsDT = this.GetWSConnection;
                int iErr = 0;
                //prepare call
                string strDecryptVersions = null;
                // The date is built as month/day/year from separate parts with no zero padding,
                // then encrypted like the other arguments.
                string strEncryptedDate = EncryptString(DateTime.Now.Month.ToString()
                                                      + "/" + DateTime.Now.Day.ToString()
                                                      + "/" + DateTime.Now.Year.ToString());
                // Any non-empty reply is treated as encrypted error text: it is decrypted and
                // thrown, and the catch logs it to documents. The up-to-date message below is
                // shown either way.
                strDecryptVersions = wsDT.UpdateVersions(EncryptSerial(m_strCompleteSN), EncryptString("DBSW"), strEncryptedDate, ref iErr);
                if (!string.IsNullOrEmpty(strDecryptVersions))
                {
                  throw new Exception(DecryptString(strDecryptVersions));
                }
              }
              catch (Exception updExc)
              {
                IMessage.SendToDocuments(IMessage.HandleException(ToolsMainForm.ModuleName, updExc), true);
              }

              MessageBox.Show(this, string.Format(GetResourceValue("Update_UpToDate"), GetUnitName(DeviceType)),
                            GetResourceValue("Update_MessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else//already know its fail or !=0 but not success
            {
              // Each failure code gets its own message. 0 comes from an empty list or an empty
              // image and is reported as an invalid file needing a restart; any other value gets
              // the generic update error.
              switch((int)e.Result)
              {
                case -4:  //verify error
                  MessageBeep(0x00000000);
                  MessageBox.Show(this, GetResourceValue("Update_Error_Verify"), GetResourceValue("Update_ErrorTitle"),
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                  break;
                case -3:  //write error
                  MessageBeep(0x00000000);
                  MessageBox.Show(this, GetResourceValue("Update_Error_Write"), GetResourceValue("Update_ErrorTitle"),
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                  break;
                case -2:  //erase error
                  MessageBeep(0x00000000);
                  MessageBox.Show(this, GetResourceValue("Update_Error_Erase"), GetResourceValue("Update_ErrorTitle"),
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                  break;
                case -1: //Invalid/corrupted ie wrong part number or file did not check out
                  MessageBeep(0x00000000);
                  MessageBox.Show(this, GetResourceValue("Update_Error_Invalid"), GetResourceValue("Update_ErrorTitle"),
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                  break;
                case 0:
                  MessageBeep(0x00000000);
                  MessageBox.Show(this, GetResourceValue("Update_ErrorInvalidFile") + GetResourceValue("Update_ErrorRestart"), GetResourceValue("Update_ErrorTitle"),
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                  break;
                default:
                  MessageBeep(0x00000000);
                  MessageBox.Show(this, string.Format(GetResourceValue("Update_Error"),GetUnitName(DeviceType)), GetResourceValue("Update_ErrorTitle"),
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                  break;
              }
            }
          }
          else
          {
            // Cancellation is reported as a warning that names the action and the unit.
            MessageBox.Show(this, string.Format(GetResourceValue("Cancel_Action"), GetResourceValue("Update_Action")+GetUnitName(DeviceType)),
                            GetResourceValue("Update_ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
          }
        }
        else
        {
          // A worker exception is rethrown here, so the catch below logs it with the serial number
          // and shows the generic update error.
          Exception exc = e.Error;
          throw exc;
        }
      }

      catch (Exception exc)
      {
        IMessage.SendToDesktop(IMessage.HandleException(m_strCompleteSN, ToolsMainForm.ModuleName, exc), true);
        MessageBox.Show(this, string.Format(GetResourceValue("Update_Error"), GetUnitName(DeviceType)),
                          GetResourceValue("Update_ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }
    #endregion

    #region Private Methods For BulkUSB

    /// <summary>
    /// Bulk USB update worker. e.Result holds the last value from UpdateFirmware, -5 when a file
    /// could not be obtained, -3 when an update throws, or 0 for an empty list. A non-zero firmware
    /// result stops the list and is returned as it stands.
    /// </summary>
    private void UpdateBulkUSBFiles(object sender, DoWorkEventArgs e)
    {
      ArrayList arrFiles = new ArrayList();
      // Passed to UpdateFirmware for each file; it wraps BulkUSBProgress.
      BulkUSBProgressDG progDG = new BulkUSBProgressDG(BulkUSBProgress);

      try
      {
        arrFiles = (ArrayList)e.Argument;

        if ((arrFiles == null) || (arrFiles.Count < 1))
        {
          e.Result = 0;
          return;
        }

        for (int pos = 0; pos < arrFiles.Count; pos++)
        {
          byte[] rgbFirmware = new byte[0];
          // As in the serial worker, the name is upper-cased and parsed. A name not in
          // BulkUSBProcessors throws and leaves through the outer catch, which logs it and
          // rethrows it as e.Error.
          BulkUSBProcessors eProcessorFile = (BulkUSBProcessors)Enum.Parse(typeof(BulkUSBProcessors), arrFiles[pos].ToString().ToUpper());
          progressBar.Step = 1;
          progressBar.Minimum = 0;
          progressBar.Maximum = 2;
          // A fresh Progress object for each file holds the status text, which is passed as the
          // user state of each ReportProgress call.
          m_stProgress = new Progress();
          m_stProgress.Status = string.Format(GetResourceValue("Obtain_Update"), (pos + 1).ToString(), arrFiles.Count.ToString());
          try
          {
            backgroundWorker.ReportProgress(1, m_stProgress.Status);
            // Fetch failures are caught separately, so they end the list with -5 instead of
            // reaching the outer catch.
            rgbFirmware = GetCurrentBulkUSBFiles(eProcessorFile);
            backgroundWorker.ReportProgress(progressBar.Maximum, m_stProgress.Status);
          }
          catch (Exception exc)
          {
            IMessage.SendToDesktop("ERROR Obtaining Update for " + eProcessorFile.ToString() + "-> " + IMessage.HandleException(m_strCompleteSN, ToolsMainForm.ModuleName, exc), true);
            e.Result = -5;
            return;
          }
          Thread.Sleep(1000);
          progressBar.Step = 1;
          progressBar.Minimum = 0;
          // The range switches to 0..100 for the firmware transfer, whose progress arrives through
          // progDG.
          progressBar.Maximum = 100;
          m_stProgress.Status = string.Format(GetResourceValue("Update_Status"), (pos + 1).ToString(), arrFiles.Count.ToString());
          backgroundWorker.ReportProgress(0, m_stProgress.Status);
          try
          {
            e.Result = cBulkUSB.UpdateFirmware(eProcessorFile, rgbFirmware, progDG);
            if ((int)e.Result == 0)
            {
              //With the new BULKUSB will fail the updates if the error is not correct
              Tordarix.BulkUSBLibrary.VERSION_INFO htLookup = (Tordarix.BulkUSBLibrary.VERSION_INFO)m_htCurrentBulkUSBVer[eProcessorFile];
              // After a 0 result, the expected VERSION_INFO from m_htCurrentBulkUSBVer replaces
              // the device's entry for that processor.
              cBulkUSB.DeviceVersions[eProcessorFile] = htLookup;
            }
            else
            {//stop look for successful update on return
              // A non-zero result returns at once, leaving later files untouched and the code in
              // e.Result.
              return;
            }
            Thread.Sleep(1000);
          }
          catch (Exception exc)
          {
            // An exception from the update is logged and stops the list with -3, which the
            // completed handler shows through its default message.
            IMessage.SendToDesktop("ERROR Updating " + eProcessorFile.ToString() + "-> " + IMessage.HandleException(m_strCompleteSN, ToolsMainForm.ModuleName, exc), true);
            e.Result = -3;
            return;
          }
          // After the last file, e.Result keeps the final UpdateFirmware value, which is 0 on a
          // full run; no separate success code is set in this method.
          statusBarLabel.Text = string.Format(GetResourceValue("Update_Step_Complete"), (pos + 1).ToString(), arrFiles.Count.ToString());
        }
      }
      catch (Exception exc)
      {
        IMessage.SendToDesktop(IMessage.HandleException(m_strCompleteSN, ToolsMainForm.ModuleName, exc), true);
        // The exception is logged here and then rethrown, so the BackgroundWorker passes the same
        // exception on as e.Error.
        throw exc;
      }
    }
    #endregion
  }
}
