/*
 * Downloads police-data records from the upper half of the device's flash pages into a CSV file,
 * erases that same upper half, and rewrites the serial number in EEPROM when it differs. It also
 * holds small form helpers for cursors, folders, settings layout and resource text. Download and
 * erase each build a new BackgroundWorker in the shared backgroundWorker field, but only when no
 * worker is running. The click handler sets PassportBusy, disables buttons and shows the wait
 * cursor before starting. The worker reports progress to UpdateProgressBar and returns an integer
 * in e.Result, and the matching Completed handler maps that integer to a message and restores the
 * UI.
 */
namespace Detector_Tools
{
  using System;
  using System.IO;
  using System.Text;
  using System.Timers;
  using System.Drawing;
  using System.Threading;
  using System.Windows.Forms;
  using System.Management;
  using System.Reflection;
  using System.Collections.Generic;
  using System.Runtime.InteropServices;
  using System.ComponentModel;
  using PassportLibrary;
  using Tordarix.Messaging;
  using Tordarix.DetectorTools.Resources;

  #region ToolsMainForm (class)
  public partial class ToolsMainForm : System.Windows.Forms.Form
  {
    #region Police Data Download

    /// <summary>
    /// Starts a download only when no worker exists or the last one has finished. Clicks made while
    /// a worker is busy are ignored.
    /// </summary>
    private void policeDataDownloadButton_Click(object sender, EventArgs e)
    {
      if ((backgroundWorker == null) || (!backgroundWorker.IsBusy))
      {
        int i = 0;

        string initDir = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Detector Data\";
        // Month and day are zero-padded to two digits and the year to four, joined with no
        // separators, so the names sort by neither date nor day.
        string dateTimeString = string.Format("{0:00}{1:00}{2:0000}", DateTime.Today.Month, DateTime.Today.Day, DateTime.Today.Year);
        string file_name = string.Format("policedata_{0}.csv", dateTimeString);
        SaveFileDialog fileDialog = new SaveFileDialog();
        string unit_name = GetUnitName(DeviceType);

        fileDialog.Title = "Police Data Download";
        fileDialog.Filter = "Comma Separated Value (*.csv)|*.csv|All files (*.*)|*.*";
        fileDialog.InitialDirectory = initDir;

        // Probes policedata_<date>.csv, then policedata_<date>_1.csv, _2 and so on, and stops at
        // the first name not yet in the folder. If all 10000 candidates exist, the _9999 name is
        // proposed anyway.
        for (i = 0; i < 10000; i++)
        {
          if (i == 0)
          {
            file_name = string.Format("policedata_{0}.csv", dateTimeString);
          }
          else
          {
            file_name = string.Format("policedata_{0}_{1:d}.csv", dateTimeString, i);
          }
          if (!System.IO.File.Exists(initDir + file_name))
          {
            break;
          }
        }

        fileDialog.FileName = file_name;

        if (fileDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
        {
          backgroundWorker = new BackgroundWorker();
          backgroundWorker.WorkerReportsProgress = true;
          backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(UpdateProgressBar);
          backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(DownloadPoliceDataCompleted);
          backgroundWorker.DoWork += new DoWorkEventHandler(DownloadPoliceData);

          // These three steps are undone in DownloadPoliceDataCompleted once the worker ends.
          PassportBusy = true;
          ChangeButtonEnables(false);
          WaitMouseCursor(true);
          // The stream opened for the chosen file becomes the worker argument. DownloadPoliceData
          // wraps it in a StreamWriter and closes it there.
          backgroundWorker.RunWorkerAsync(fileDialog.OpenFile());
        }
      }
    }

    /// <summary>
    /// Runs on the worker thread. It leaves e.Result at -1 on any failure and sets it to the number
    /// of CSV rows written on success. Exceptions are caught and sent to the desktop rather than
    /// rethrown, so the Completed handler sees e.Error as null and a result of -1.
    /// </summary>
    private void DownloadPoliceData(object sender, DoWorkEventArgs e)
    {
      e.Result = -1;
      try
      {
        StreamWriter csvFile = new System.IO.StreamWriter((Stream)e.Argument);
        if (csvFile != null)
        {
          string[] x_bands = new string[4];
          string[] k_bands = new string[2];
          string[] ka_bands = new string[2];
          byte[] buffer = new byte[Passport.FlashInfo.PageSize];

          DateTime dt = DateTime.Now;

          byte version = 2; // Assume V2 PassportData structure...
          // This header row is written first, and the variable is then reused to build each data
          // row.
          string buffer_str = "Date,Time,Latitude,Longitude,Heading,Speed,X0,X1,X2,X3,K0,K1,Ka0,Ka1,POP,Laser";

          // Get the police data pages only.
          int iPoliceDataStart = Passport.FlashInfo.NumPages / 2;

          // Only pages from NumPages/2 up to NumPages-1 are scanned.
          int iNumPages = Passport.FlashInfo.NumPages;
          byte[] PassportData = new byte[0];
          int records_found = 0;

          // Write the column names
          csvFile.WriteLine(buffer_str);

          //The the total number of pages to check.
          MethodInvoker setRange = delegate { progressBar.Maximum = iPoliceDataStart; };
          // The progress bar belongs to the UI thread, so its maximum is set through Invoke when
          // called from the worker.
          if (progressBar.InvokeRequired) progressBar.Invoke(setRange); else setRange();

          // Loop through each page
          for (long page = (iNumPages / 2); page < iNumPages; page++)
          {
            try
            {
              // A page read is retried until it returns exactly PageSize bytes. The check runs
              // before each read, so there are four reads at most (j = 0..3). After that the file
              // is closed as it stands and the result is -1.
              int j = 0;
              do
              {
                if (j++ > 3)
                {
                  csvFile.Flush();
                  csvFile.Close();
                  e.Result = -1;
                  return;
                }
                buffer = Passport.ReadFlashPage((int)page);
              }
              while (buffer.Length != Passport.FlashInfo.PageSize);

              // Each page is treated as 24 records of 22 bytes at offsets 0, 22, …, 506. Only
              // records for which DecryptRecord returns status 7 are written. All others are
              // skipped silently.
              for (int i = 0; i < 24; i++)
              {
                // Any exception inside one record, including an invalid DateTime, skips only that
                // record. The page loop carries on.
                try
                {
                  byte status = DecryptRecord(version, ref buffer, (i * 22), ref PassportData);

                  if (status == 7)
                  {
                    // get the date
                    int day_ctr = ((PassportData[10] << 8) | PassportData[9]);
                    // The 16-bit day counter counts 372 days per year (12 months of 31 days) from
                    // 1950. For example, 26000 gives year 69 with a remainder of 332, then month
                    // 10 with a remainder of 22, which yields year 2019, month 11, day 23.
                    int year = day_ctr / 372;
                    day_ctr -= (year * 372);
                    year += 1950;
                    int month = day_ctr / 31;
                    day_ctr -= (month * 31);
                    month += 1;
                    day_ctr += 1;

                    // get the time
                    ushort tod_ctr = (ushort)((PassportData[12] << 8) | PassportData[11]);
                    // The time counter holds seconds. For example, 4530 gives hour 1, minute 15,
                    // second 30. Bit 0x80 of byte 22 adds 12 hours. Each part is clamped (hour to
                    // 23, minute and second to 59), because a ushort can reach hour 18, or 30
                    // after the addition.
                    byte hour = (byte)(tod_ctr / 3600);
                    tod_ctr -= (ushort)(hour * 3600);
                    if ((PassportData[22] & 0x80) > 0) hour += 12;
                    if (hour > 23) hour = 23;
                    byte minute = (byte)(tod_ctr / 60);
                    tod_ctr -= (ushort)(minute * 60);
                    if (minute > 59) minute = 59;
                    byte second = (byte)tod_ctr;
                    if (second > 59) second = 59;

                    // create the date/time
                    dt = new DateTime(year, month, day_ctr, hour, minute, second);

                    double lat, lon;

                    // push the lat/long into a double
                    lat = (((PassportData[3] << 24) | (PassportData[2] << 16) | (PassportData[1] << 8) | PassportData[0]) * .0000256);
                    // Each coordinate is a little-endian 32-bit value assembled as a signed int,
                    // so a set top bit gives a negative number. It is scaled by 0.0000256.
                    lon = (((PassportData[7] << 24) | (PassportData[6] << 16) | (PassportData[5] << 8) | PassportData[4]) * .0000256);

                    // get the ascii representation for freq band/bar info
                    uint data = (uint)((PassportData[16] << 16) | (PassportData[15] << 8) | PassportData[14]);

                    // Bytes 14–16 form a 24-bit value holding four 6-bit fields. A nonzero field v
                    // is written as v + 10499, so 26 becomes 10525. A zero field leaves its column
                    // empty.
                    for (int b = 0; b < 4; ++b)
                    {
                      x_bands[b] = "";
                      uint val = (uint)(data >> (b * 6) & 0x3F);
                      if (val > 0) x_bands[b] = string.Format("{0}", val + 10499);
                    }

                    for (int b = 0; b < 2; ++b)
                    {
                      k_bands[b] = "";
                      // Bytes 17 and 18 are the two K values. Each nonzero byte is offset by
                      // 24049, and zero leaves the column empty.
                      if (PassportData[17 + b] > 0) k_bands[b] = string.Format("{0}", PassportData[17 + b] + 24049);
                    }

                    // Bytes 19–21 are split into two 12-bit fields. Nonzero values are offset by
                    // 33399.
                    data = (uint)((PassportData[21] << 16) | (PassportData[20] << 8) | PassportData[19]);
                    for (int b = 0; b < 2; ++b)
                    {
                      ka_bands[b] = "";
                      uint val = (uint)(data >> (b * 12) & 0xFFF);
                      if (val > 0) ka_bands[b] = string.Format("{0}", val + 33399);
                    }
                    // Builds the row in header order. The date is unpadded M/D/YYYY, the time
                    // comes from TimeSpan's string form, and latitude and longitude use the
                    // current culture's number format. Raw bytes 8 and 13 fill the Heading and
                    // Speed columns. "P" is written when bit 0x04 of byte 22 is set, and "L" when
                    // either of bits 0x03 is set.
                    buffer_str = dt.Month + "/" + dt.Day + "/" + dt.Year + "," + dt.TimeOfDay + "," + lat + "," + lon + "," + System.Convert.ToString(PassportData[8]) + "," + System.Convert.ToString(PassportData[13]) + "," + x_bands[0] + "," + x_bands[1] + "," + x_bands[2] + "," + x_bands[3] + "," + k_bands[0] + "," + k_bands[1] + "," + ka_bands[0] + "," + ka_bands[1] + "," + ((PassportData[22] & 0x04) > 0 ? "P" : "") + "," + ((PassportData[22] & 0x03) > 0 ? "L" : "");

                    csvFile.WriteLine(buffer_str);
                    records_found++;
                  }
                }
                catch (Exception)
                {
                }
              }

              // Progress is counted from the first police-data page, so it runs from 0 to
              // NumPages/2 - 1 and fits the maximum set above.
              backgroundWorker.ReportProgress((int)(page - (iNumPages / 2)), "Downloading Police Data...");
            }
            catch (Exception ex)
            {
              // Adds the page number to the message. The outer catch in this method reports it,
              // and e.Result stays -1.
              throw new Exception("ERROR: outer loop on page " + page + " -> " + ex.Message);
            }
          }
          // The final report fills the bar to its maximum.
          backgroundWorker.ReportProgress((Passport.FlashInfo.NumPages / 2));
          csvFile.Flush();
          csvFile.Close();
          e.Result = records_found;
        }
      }
      catch (Exception ex)
      {
        IMessage.SendToDesktop(IMessage.HandleException(m_strCompleteSN, "Detector Tools:" + MethodBase.GetCurrentMethod(), ex), true);
      }
    }

    /// <summary>
    /// Runs on the UI thread. -1 means failure, 0 means no status-7 records were found, and any
    /// positive value is the row count.
    /// </summary>
    private void DownloadPoliceDataCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
    {
      if (e.Error != null)
      {
        MessageBox.Show(this, "Download Exception: " + e.Error.ToString());
        return;
      }
      else
      {
        switch ((int)e.Result)
        {
          case -1:
            MessageBeep(0);
            MessageBox.Show(this, "Error downloading police data!", "Download Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            break;
          case 0:
            statusBarLabel.Text = "No police data found!";
            MessageBox.Show(this, "No police data found!", "Download Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
            break;
          default:
            statusBarLabel.Text = string.Format("Successfully download {0:d} police data records!", (int)e.Result);
            MessageBox.Show(this, string.Format("Successfully download {0:d} police data records!", (int)e.Result), GetResourceValue("Download_MessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            break;
        }
      }
      // Clears the busy state set in policeDataDownloadButton_Click.
      PassportBusy = false;
      ChangeButtonEnables(true);
      WaitMouseCursor(false);
      progressBar.Value = 0;
      statusBarLabel.Text = "";
    }
    #endregion

    #region Police Data Erase
    /// <summary>
    /// Asks for confirmation first. The worker is then started only if none is running.
    /// </summary>
    private void policeDataEraseButton_Click(object sender, EventArgs e)
    {

      if (MessageBox.Show(this, "This will remove all of the police data, do you want to continue?", "Remove Police Data?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
      {
        if ((backgroundWorker == null) || (!backgroundWorker.IsBusy))
        {
          backgroundWorker = new BackgroundWorker();
          backgroundWorker.WorkerReportsProgress = true;
          backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(UpdateProgressBar);
          backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(ErasePoliceDataCompleted);
          backgroundWorker.DoWork += new DoWorkEventHandler(ErasePoliceData);

          PassportBusy = true;
          ChangeButtonEnables(false);
          WaitMouseCursor(true);
          backgroundWorker.RunWorkerAsync();
        }
      }
    }

    /// <summary>
    /// Erases pages NumPages/2 through 2*(NumPages/2)-1. With 1024 pages, that is 512 to 1023. Each
    /// page gets one retry. A second failure stops the loop with a result of -1, leaving the pages
    /// before it erased.
    /// </summary>
    private void ErasePoliceData(object sender, DoWorkEventArgs e)
    {
      try
      {
        int iPageStart = Passport.FlashInfo.NumPages / 2;

        MethodInvoker setRange = delegate
        {
          progressBar.Step = 1;

          progressBar.Minimum = 0;
          progressBar.Maximum = iPageStart;
        };
        // The progress bar range is set on the UI thread, as in DownloadPoliceData.
        if (progressBar.InvokeRequired) progressBar.Invoke(setRange); else setRange();

        e.Result = -1;
        backgroundWorker.ReportProgress(0, "Removing Police Data...");
        for (int i = 0; i < iPageStart; i++)
        {
          if (!Passport.EraseFlash(iPageStart + i))
          {
            if (!Passport.EraseFlash(iPageStart + i))
            {
              e.Result = -1;
              return;
            }
          }
          backgroundWorker.ReportProgress(i, "Removing Police Data...");
        }

        backgroundWorker.ReportProgress(iPageStart, "Removing Police Data...");

        // 0 is the only success value. ErasePoliceDataCompleted treats -1 and any other value as
        // an error.
        e.Result = 0;
      }
      catch (Exception ex)
      {
        IMessage.SendToDesktop(IMessage.HandleException(m_strCompleteSN, "Detector Tools:" + MethodBase.GetCurrentMethod(), ex), true);
      }
    }

    /// <summary>
    /// Runs on the UI thread. It shows success only for a result of 0 and restores the busy state,
    /// buttons, cursor and progress bar.
    /// </summary>
    private void ErasePoliceDataCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
    {
      if (e.Error != null)
      {
        MessageBox.Show(this, "Upload Exception: " + e.Error.ToString());
        return;
      }
      else
      {
        switch ((int)e.Result)
        {
          case -1:
          default:
            MessageBeep(0);
            MessageBox.Show(this, "Error Removed Police Data!", "Remove Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            break;

          case 0:
            MessageBox.Show(this, "Successfully Removed Police Data!", "Remove Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
            break;
        }
      }
      PassportBusy = false;
      ChangeButtonEnables(true);
      WaitMouseCursor(false);
      progressBar.Value = 0;
      statusBarLabel.Text = "";
    }
    #endregion

    /// <summary>
    /// Picks the EEPROM address of the 8-byte serial number from DeviceType. 0xFF means the type
    /// has no known address, and nothing is done. An empty or short read gives an empty string,
    /// which never matches, so the serial is rewritten. The comparison ignores case.
    /// </summary>
    private void CheckEEPromSN()
    {
      try
      {
        // Check eeprom SN
        ushort serial_sn_eeprom_addr = 0xFF;
        if ((DeviceType == 2) || (DeviceType == 7) || (DeviceType == 10) || (DeviceType == 16) || (DeviceType == 32) || (DeviceType == 33) || (DeviceType == 34))
          serial_sn_eeprom_addr = 0x52;
        else if ((DeviceType == 3) || (DeviceType == 36) || (DeviceType == 22) || (DeviceType == 51) || (DeviceType == 53))
          serial_sn_eeprom_addr = 0x50;
        else if ((DeviceType == 1) || (DeviceType == 38) || (DeviceType == 35) || (DeviceType == 52))
          serial_sn_eeprom_addr = 0x4D;

        if (serial_sn_eeprom_addr != 0xFF)
        {
          byte[] sn_from_device = Passport.ReadEEPROM(0, serial_sn_eeprom_addr, 8);
          StringBuilder sn_string = new StringBuilder();

          if ((sn_from_device != null) && (sn_from_device.Length == 8))
          {
            foreach (byte sn_char in sn_from_device)
            {
              sn_string.Append(((char)sn_char).ToString());
            }
          }

          if (!sn_string.ToString().ToUpper().Equals(m_strCompleteSN.ToUpper()))
          {
            List<byte> dataBytes = new List<byte>();
            char[] charValues = m_strCompleteSN.ToCharArray();

            foreach (Char charValue in charValues)
            {
              // Each char is cast to a byte, keeping only its low 8 bits. Eight bytes are then
              // written at the selected address.
              dataBytes.Add((byte)charValue);
            }
            Passport.WriteEEPROM(0, dataBytes.ToArray(), serial_sn_eeprom_addr, 8);
          }
        }
      }
      catch (Exception ex)
      {
        IMessage.SendToDesktop(IMessage.HandleException(m_strCompleteSN, "Detector Tools:" + MethodBase.GetCurrentMethod(), ex), true);
      }
    }

    /// <summary>
    /// Removes ctrl from settingsPanel and moves every UltraGroupBox that sat below its top edge up
    /// by its height, closing the gap. Other control types are not moved. Nothing happens if ctrl
    /// is not in the panel.
    /// </summary>
    private void RemoveSettingsControl(System.Windows.Forms.Control ctrl)
    {
      if (settingsPanel.Controls.Contains(ctrl))
      {
        System.Drawing.Point location = ctrl.Location;
        int control_height = ctrl.Height;
        settingsPanel.Controls.Remove(ctrl);

        for (int i = 0; i < settingsPanel.Controls.Count; i++)
        {
          System.Windows.Forms.Control tempControl = settingsPanel.Controls[i];
          if (settingsPanel.Controls[i].GetType().Equals(typeof(Infragistics.Win.Misc.UltraGroupBox)))
          {
            if (settingsPanel.Controls[i].Location.Y > location.Y)
            {
              settingsPanel.Controls[i].Location = new System.Drawing.Point(settingsPanel.Controls[i].Location.X, settingsPanel.Controls[i].Location.Y - control_height);
            }
            tempControl = settingsPanel.Controls[i];
          }
        }
        settingsPanel.Refresh();
      }
    }

    /// <summary>
    /// Builds the temp path from the enum name of DeviceType and the serial number, then creates
    /// the folder if it is missing. If creation fails, the error is sent to the desktop and the
    /// path is still returned.
    /// </summary>
    private string TempDirectory
    {
      get
      {
        string tempPath = System.IO.Path.GetTempPath() + ((Tordarix.DetectorTools.Resources.CEnumerator.DEVICE_TYPE)System.Enum.ToObject(typeof(Tordarix.DetectorTools.Resources.CEnumerator.DEVICE_TYPE), DeviceType)).ToString() + "_" + m_strCompleteSN + @"\";

        try
        {
          if (!System.IO.Directory.Exists(tempPath))
          {
            System.IO.Directory.CreateDirectory(tempPath);
          }
        }
        catch (System.Exception exc)
        {
          IMessage.SendToDesktop(IMessage.HandleException(m_strCompleteSN, "Detector Tools:" + MethodBase.GetCurrentMethod(), exc), true);
        }
        return tempPath;
      }
    }
    /// <summary>
    /// Returns the Detector Data folder under the user's Documents and creates it when absent. This
    /// is the same folder that policeDataDownloadButton_Click uses as its initial directory.
    /// </summary>
    private string InitialDirectory
    {
      get
      {
        string path = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Detector Data\";

        try
        {
          if (!System.IO.Directory.Exists(path))
          {
            System.IO.Directory.CreateDirectory(path);
          }
        }
        catch (System.Exception exc)
        {
          IMessage.SendToDesktop(IMessage.HandleException(m_strCompleteSN, "Detector Tools:" + MethodBase.GetCurrentMethod(), exc), true);
        }
        return path;
      }
    }
    private string BackUpFile
    {
      get
      {
        return string.Empty;
      }
    }

    /// <summary>
    /// Switches the form, tabs 0–2 and 4 (tab 4 is skipped for DeviceType 51), the update button
    /// and the tab control between the wait cursor and their normal cursors. Tab 3 is never
    /// changed.
    /// </summary>
    private void WaitMouseCursor(bool Wait)
    {
      if (Wait)
      {
        this.Cursor = Cursors.WaitCursor;
        mainTabPageControl.Tabs[0].TabPage.Cursor = Cursors.WaitCursor;
        mainTabPageControl.Tabs[1].TabPage.Cursor = Cursors.WaitCursor;
        mainTabPageControl.Tabs[2].TabPage.Cursor = Cursors.WaitCursor;
        if (DeviceType != 51)
        {
          mainTabPageControl.Tabs[4].TabPage.Cursor = Cursors.WaitCursor;
        }
        updateButton.Cursor = Cursors.WaitCursor;
        mainTabPageControl.Cursor = Cursors.WaitCursor;
      }
      else
      {
        this.Cursor = Cursors.Default;
        mainTabPageControl.Tabs[0].TabPage.Cursor = Cursors.Arrow;
        mainTabPageControl.Tabs[1].TabPage.Cursor = Cursors.Arrow;
        mainTabPageControl.Tabs[2].TabPage.Cursor = Cursors.Arrow;
        if (DeviceType != 51)
        {
          mainTabPageControl.Tabs[4].TabPage.Cursor = Cursors.Arrow;
        }
        updateButton.Cursor = Cursors.Hand;
        mainTabPageControl.Cursor = Cursors.Hand;
      }

      mainTabPageControl.UseWaitCursor = Wait;
      settingsPanel.UseWaitCursor = Wait;
    }

    /// <summary>
    /// Shows the no-device state. It then builds preferences, tabs and settings from the last saved
    /// device type, so the UI still has a layout. It blocks the calling thread for two seconds
    /// before clearing the wait cursor.
    /// </summary>
    private void NoDeviceFound()
    {
      connectedPictureBox.Image = Detector_Tools.Properties.Resources.Connected_None;
      serialNumberLabel.Visible = false;
      ConnectForm.deviceInfoLabel.Appearance.ForeColor = System.Drawing.Color.Red;
      ConnectForm.deviceInfoLabel.Text = GetResourceValue("Splash_NoneFound");
      ConnectForm.okButton.Enabled = false;

      DeviceType = Detector_Tools.Properties.Settings.Default.LastDeviceType;

      this.eraseHovLaneCamerasCheckEditor.Enabled = false;
      this.eraseAirPatrolCheckEditor.Enabled = false;
      this.eraseRedLightSpeedCamerasCheckEditor.Enabled = false;

      InitPreferences(DeviceType);
      InitTabs(DeviceType);
      InitializeSettings(DeviceType);
      DefaultTabView(DeviceType);

      Thread.Sleep(2000);
      WaitMouseCursor(false);
    }

    private string GetResourceValue(string strProperty)
    {
      return LanguageResource.GetResourceString(strProperty);
    }

    /// <summary>
    /// Returns a new appearance with a bold font on each call, so callers do not share one
    /// instance.
    /// </summary>
    Infragistics.Win.AppearanceBase BoldOption()
    {
      Infragistics.Win.AppearanceBase T = new Infragistics.Win.Appearance();
      T.FontData.BoldAsString = "True";
      return T;
    }

  } //ToolsMainForm
  #endregion
} //Detector_Tools
