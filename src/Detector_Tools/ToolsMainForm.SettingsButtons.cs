/*
 * Handles the main form's settings buttons: restoring factory defaults, reading settings from the
 * detector into the form, writing the form's settings to the detector and reading them back, and
 * exporting settings to a .prf file. The read and write handlers set PassportBusy around their
 * device calls. The write handler clears that flag again in a finally block. Export skips its work
 * while backgroundWorker is busy. When cBulkUSB is connected, export hands the file to the
 * library's BackupPreferences; otherwise it writes control values in a byte layout chosen by
 * DeviceType. Each handler shows completion by filling the progress bar, showing a status message,
 * blocking briefly and then clearing both.
 */
using System;
using System.IO;
using System.Media;
using System.Timers;
using System.Windows.Forms;
using Detector_Tools.Properties;
using Tordarix.BulkUSBLibrary;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Microsoft.Win32;

namespace Detector_Tools
{
    public partial class ToolsMainForm : Form
    {
        /// <summary>
        /// Restore Defaults button performs a "hard" reset of the detector
        /// settings back to their factory defaults.
        /// </summary>
        private void defaultsButton_Click(Object eventSender, EventArgs eventArgs)
        {
            // answer holds the completion text, read from resources before the dialog opens; it is
            // shown only if the user answers Yes.
            string answer;

            // Save indication of complete operation.
            answer = GetResourceValue("Prefs_ResetComplete");

            // Ask the user if they want to perform the reset operation.
            if (MessageBox.Show(GetResourceValue("Prefs_Reset"), GetResourceValue("Prefs_ResetTitle"),
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                // Set global defaults first, as it impacts how
                // unit specific defaults are set.
                SetDefaults();

                // Set detector to be default settings.
                SetUnitSettings();

                // Indicate completion.
                progressBar.Maximum = 100;
                // Filling the bar to its maximum of 100 gives a one-step completion signal;
                // nothing here advances it gradually.
                progressBar.Value = 100;
                statusBarLabel.Text = answer;
                // Refresh forces an immediate repaint of the label and bar, because the Sleep that
                // follows blocks the UI thread and the message loop could not paint the new values
                // until it ends.
                statusBarLabel.Refresh();
                progressBar.Refresh();
                // Blocks the UI thread for one second so the message stays visible, then clears
                // both indicators; the form does not respond to input during this pause.
                System.Threading.Thread.Sleep(1000);
                progressBar.Value = 0;
                statusBarLabel.Text = "";
            }
        }


        /// <summary>
        /// Reads the current settings from the device into the form while PassportBusy is set. If
        /// the read reports failure, ResetUnit is called to resynchronize. The completion message
        /// is shown whichever way the read went.
        /// </summary>
        private void downloadSettingsButton_Click(Object eventSender, EventArgs eventArgs)
        {
            // The flag is cleared only at the very end, so it stays set through both the device
            // read and the two-second status pause.
            PassportBusy = true;
            // Read the settings from the unit.
            if (!GetUnitSettings()) {
                // Unit isn't communicating - desync with device.
                ResetUnit();
            }

            // Indicate completion.
            progressBar.Maximum = 100;
            progressBar.Value = 100;
            statusBarLabel.Text = GetResourceValue("Prefs_ReviewComplete");
            statusBarLabel.Refresh();
            progressBar.Refresh();
            // A two-second blocking pause keeps the review message on screen before the bar and
            // label are reset.
            System.Threading.Thread.Sleep(2000);
            progressBar.Value = 0;
            statusBarLabel.Text = "";
            PassportBusy = false;
        }

        
        /// <summary>
        /// Writes the form's settings to the device, then reads them back so the form shows what
        /// the device holds. A failed read-back triggers ResetUnit.
        /// </summary>
        private void uploadSettingsButton_Click(Object eventSender, EventArgs eventArgs)
        {
            // The try/finally makes sure PassportBusy is cleared, the buttons are re-enabled and
            // the wait cursor is removed even if SetUnitSettings or GetUnitSettings throws.
            try {
                PassportBusy = true;

                // Save the settings to the unit.
                SetUnitSettings();

                // Retrieve the settings from the unit to make sure
                // they were correctly set.
                if (!GetUnitSettings()) {
                    // Unit isn't communicating - desync with device.
                    ResetUnit();
                }

                // Assume the operation passed for now...
                // Indicate completion.
                progressBar.Maximum = 100;
                // The success message is shown in every case; the read-back result only decides
                // whether ResetUnit runs and is not compared with the values written.
                progressBar.Value = 100;
                statusBarLabel.Text = GetResourceValue("Prefs_ChangeComplete");
                statusBarLabel.Refresh();
                progressBar.Refresh();
                // Two-second blocking pause, the same as in the download handler.
                System.Threading.Thread.Sleep(2000);
                progressBar.Value = 0;
                statusBarLabel.Text = "";
            }
            finally {
                PassportBusy = false;
                // ChangeButtonEnables(true) and WaitMouseCursor(false) restore the interactive
                // state; because they sit in finally, they run on both normal and exceptional
                // exit.
                ChangeButtonEnables(true);
                WaitMouseCursor(false);
            }
        }


        /// <summary>
        /// Saves settings to a .prf file. With a connected device, the library's BackupPreferences
        /// writes the file from the device. Otherwise the file is built here from the current
        /// control values, in a byte layout chosen per device type.
        /// </summary>
        private void exportSettingsButton_Click(Object eventSender, EventArgs eventArgs)
        {
            // band1, band2 and band3 are scratch bytes reused for each bitmask or three-state byte
            // written below; each is set to 0 before every reuse so no bits carry over.
            byte band1 = 0;
            byte band2 = 0;
            byte band3 = 0;
            int count = 0;
            // The default folder is the Detector Data subfolder of the user's Personal (Documents)
            // folder; the trailing backslash lets file names be appended directly.
            string DetectorPreferencesFile = Environment.GetFolderPath(
            Environment.SpecialFolder.Personal) + @"\Detector Data\";
            // The date stamp is a two-digit month, a two-digit day and a four-digit year with no
            // separators; month 3 and day 5 give "0305" followed by the year's four digits.
            string innerValue = "{0:00}{1:00}{2:0000}";
            string dateValue = string.Format(innerValue, DateTime.Today.Month, DateTime.Today.Day,
                DateTime.Today.Year);
            // The Prefs_FileName resource is a format string that receives the date stamp as its
            // {0} argument.
            string fileName = string.Format(GetResourceValue("Prefs_FileName"), dateValue);
            string indexName = string.Empty;
            SaveFileDialog FileExportDialog = new SaveFileDialog();
            string unitName = GetUnitName(DeviceType);
            // The whole export is skipped while backgroundWorker is running; the progress reset at
            // the end of the method still executes.
            if (backgroundWorker == null  ||  !backgroundWorker.IsBusy) {
                FileExportDialog.Title = GetResourceValue("SaveSettings_FileTitle");
                FileExportDialog.Filter = GetResourceValue("FileFilter_9500Settings");
                FileExportDialog.InitialDirectory = DetectorPreferencesFile;
                // A device name of "Unknown Device" adds no prefix; any other name is followed by
                // an underscore, so a name N gives files starting "N_".
                if (unitName == "Unknown Device") {
                    unitName = "";
                }
                else {
                    unitName = unitName + "_";
                }
                // Looks for the first unused file name in the default folder. Count 0 tries the
                // base name, then the suffixes _1, _2 and so on up to _9999. If every candidate
                // exists, the loop runs out and the last candidate, with suffix _9999, is
                // proposed.
                for (count = 0;  count < 10000;  count++) {
                    if (count != 0) {
                        indexName = string.Format("{0}{1}_{2:d}.prf", unitName, fileName, count);
                    }
                    else {
                        indexName = string.Format("{0}{1}.prf", unitName, fileName);
                    }
                    // Only the default folder is checked, so a different folder picked later in
                    // the dialog plays no part in choosing the suggestion.
                    if (!File.Exists(DetectorPreferencesFile + indexName)) {
                        break;
                    }
                }
                // The chosen name is only a suggestion; the user may change it, and the file
                // actually written is whatever the dialog returns.
                FileExportDialog.FileName = indexName;
                if (FileExportDialog.ShowDialog(this) == DialogResult.OK) {
                    // When connected, the settings come from the device through BackupPreferences
                    // rather than from the form controls, and this path shows no completion
                    // message.
                    if (cBulkUSB.Connected) {
                        cBulkUSB.BackupPreferences(FileExportDialog.FileName, DeviceType);
                    }
                    else {
                        // OpenFile opens the path chosen in the dialog for writing; the null check
                        // covers the case where no stream is returned.
                        Stream exportFileStream = FileExportDialog.OpenFile();
                        if (exportFileStream != null) {
                            // Each case writes the device type byte, then XenonParser.SETTINGS,
                            // then one byte per option value and packed bitmask bytes. The order
                            // and bit positions differ between device families, so a reader of
                            // these files must branch on the first byte in the same way. A
                            // DeviceType that matches no case writes nothing, yet still leaves an
                            // empty file and shows the completion message.
                            switch (DeviceType) {
                            case XenonParser.TORDARIX_3000_MD:
                            case XenonParser.RADAR_360R:
                            case XenonParser.PASSPORT_PLUS:
                            case XenonParser.TORDARIX_3000_MD_DEMO: {
                                // In this if chain the branch taken always writes the value that
                                // DeviceType already holds, so the first byte equals DeviceType.
                                if (DeviceType == XenonParser.TORDARIX_3000_MD) {
                                    exportFileStream.WriteByte(XenonParser.TORDARIX_3000_MD);
                                }
                                else if (DeviceType == XenonParser.RADAR_360R) {
                                    exportFileStream.WriteByte(XenonParser.RADAR_360R);
                                }
                                else if (DeviceType == XenonParser.PASSPORT_PLUS) {
                                    exportFileStream.WriteByte(XenonParser.PASSPORT_PLUS);
                                }
                                else if (DeviceType == XenonParser.TORDARIX_3000_MD_DEMO) {
                                    exportFileStream.WriteByte(XenonParser.TORDARIX_3000_MD_DEMO);
                                }
                                else if (DeviceType == XenonParser.JAVELIN) {
                                    exportFileStream.WriteByte(XenonParser.JAVELIN);
                                }
                                // SETTINGS is the second header byte in every layout below.
                                exportFileStream.WriteByte(XenonParser.SETTINGS);
                                // Option values are cast to byte, which keeps only the low eight
                                // bits. This family writes nine option bytes: sensitivity,
                                // brightness, GPS, pilot, speed alert, meter, auto-mute, units and
                                // voice.
                                exportFileStream.WriteByte((byte)sensitivityOptions.Value);
                                exportFileStream.WriteByte((byte)brightnessOptions.Value);
                                exportFileStream.WriteByte((byte)gpsOptions.Value);
                                exportFileStream.WriteByte((byte)pilotOptions.Value);
                                exportFileStream.WriteByte((byte)speedAlertOptions.Value);
                                exportFileStream.WriteByte((byte)meterOptions.Value);
                                exportFileStream.WriteByte((byte)autoMuteOptions.Value);
                                exportFileStream.WriteByte((byte)unitsOptions.Value);
                                exportFileStream.WriteByte((byte)voiceOptions.Value);
                                // band1 packs the band enables into bits 0x01 to 0x40 and leaves
                                // 0x80 clear for this family; with X and Ka checked and the rest
                                // clear, the byte is 0x01 | 0x08 = 0x09.
                                band1 = 0;
                                if (xBandCheckBox.Checked) {
                                    band1 |= 0x01;
                                }
                                if (kuBandCheckBox.Checked) {
                                    band1 |= 0x02;
                                }
                                if (kBandCheckBox.Checked) {
                                    band1 |= 0x04;
                                }
                                if (kaBandCheckBox.Checked) {
                                    band1 |= 0x08;
                                }
                                if (popCheckBox.Checked) {
                                    band1 |= 0x10;
                                }
                                if (swsCheckBox.Checked) {
                                    band1 |= 0x20;
                                }
                                if (laserCheckBox.Checked) {
                                    band1 |= 0x40;
                                }
                                exportFileStream.WriteByte(band1);
                                // band2 packs the four location alert categories into its low four
                                // bits.
                                band2 = 0;
                                if (speedTrapCheckEditor.Checked) {
                                    band2 |= 0x01;
                                }
                                if (speedCameraCheckEditor.Checked) {
                                    band2 |= 0x02;
                                }
                                if (redLightCameraCheckEditor.Checked) {
                                    band2 |= 0x04;
                                }
                                if (otherCheckEditor.Checked) {
                                    band2 |= 0x08;
                                }
                                exportFileStream.WriteByte(band2);
                                // The record ends with the shifter mode byte: 2 header bytes, 9
                                // options, 2 masks and this byte, 14 bytes in all.
                                exportFileStream.WriteByte((byte)shifterModeOptions.Value);
                            }
                            break;
                            // Same layout as the previous case, except that band1 also uses 0x80
                            // for the tsr box and a language byte follows shifter mode, making 15
                            // bytes.
                            case XenonParser.JAVELIN: {
                                exportFileStream.WriteByte(XenonParser.JAVELIN);
                                exportFileStream.WriteByte(XenonParser.SETTINGS);
                                exportFileStream.WriteByte((byte)sensitivityOptions.Value);
                                exportFileStream.WriteByte((byte)brightnessOptions.Value);
                                exportFileStream.WriteByte((byte)gpsOptions.Value);
                                exportFileStream.WriteByte((byte)pilotOptions.Value);
                                exportFileStream.WriteByte((byte)speedAlertOptions.Value);
                                exportFileStream.WriteByte((byte)meterOptions.Value);
                                exportFileStream.WriteByte((byte)autoMuteOptions.Value);
                                exportFileStream.WriteByte((byte)unitsOptions.Value);
                                exportFileStream.WriteByte((byte)voiceOptions.Value);
                                band1 = 0;
                                if (xBandCheckBox.Checked) {
                                    band1 |= 0x01;
                                }
                                if (kuBandCheckBox.Checked) {
                                    band1 |= 0x02;
                                }
                                if (kBandCheckBox.Checked) {
                                    band1 |= 0x04;
                                }
                                if (kaBandCheckBox.Checked) {
                                    band1 |= 0x08;
                                }
                                if (popCheckBox.Checked) {
                                    band1 |= 0x10;
                                }
                                if (swsCheckBox.Checked) {
                                    band1 |= 0x20;
                                }
                                if (laserCheckBox.Checked) {
                                    band1 |= 0x40;
                                }
                                if (tsrCheckBox.Checked) {
                                    band1 |= 0x80;
                                }
                                exportFileStream.WriteByte(band1);
                                band2 = 0;
                                if (speedTrapCheckEditor.Checked) {
                                    band2 |= 0x01;
                                }
                                if (speedCameraCheckEditor.Checked) {
                                    band2 |= 0x02;
                                }
                                if (redLightCameraCheckEditor.Checked) {
                                    band2 |= 0x04;
                                }
                                if (otherCheckEditor.Checked) {
                                    band2 |= 0x08;
                                }
                                exportFileStream.WriteByte(band2);
                                exportFileStream.WriteByte((byte)shifterModeOptions.Value);
                                exportFileStream.WriteByte((byte)languageOptions.Value);
                            }
                            break;
                            // These three device codes share one layout with ten option bytes.
                            // Pilot comes before GPS and an auto-learn byte follows GPS, so the
                            // offsets differ from the cases above.
                            case XenonParser.COBRA_XRS_9470_US:
                            case XenonParser.COBRA_XRS_9470_C:
                            case XenonParser.COBRA_XRS_9470_D: {
                                // Only the three listed codes enter this case, so the final else
                                // handles the third one.
                                if (DeviceType == XenonParser.COBRA_XRS_9470_US) {
                                    exportFileStream.WriteByte(XenonParser.COBRA_XRS_9470_US);
                                }
                                else if (DeviceType == XenonParser.COBRA_XRS_9470_C) {
                                    exportFileStream.WriteByte(XenonParser.COBRA_XRS_9470_C);
                                }
                                else {
                                    exportFileStream.WriteByte(XenonParser.COBRA_XRS_9470_D);
                                }
                                exportFileStream.WriteByte(XenonParser.SETTINGS);
                                exportFileStream.WriteByte((byte)sensitivityOptions.Value);
                                exportFileStream.WriteByte((byte)brightnessOptions.Value);
                                exportFileStream.WriteByte((byte)pilotOptions.Value);
                                exportFileStream.WriteByte((byte)gpsOptions.Value);
                                exportFileStream.WriteByte((byte)autoLearnOptions.Value);
                                exportFileStream.WriteByte((byte)speedAlertOptions.Value);
                                exportFileStream.WriteByte((byte)meterOptions.Value);
                                exportFileStream.WriteByte((byte)autoMuteOptions.Value);
                                exportFileStream.WriteByte((byte)unitsOptions.Value);
                                exportFileStream.WriteByte((byte)voiceOptions.Value);
                                // First band byte: X 0x01, K 0x02, Ka 0x04, Ka N1 and N2 at 0x20
                                // and 0x40, N3 and N4 at 0x08 and 0x10, and N5 at 0x80. The bits
                                // do not follow the numbering, so a reader must use this exact
                                // map.
                                band1 = 0;
                                if (xBandCheckBox.Checked) {
                                    band1 |= 0x01;
                                }
                                if (kBandCheckBox.Checked) {
                                    band1 |= 0x02;
                                }
                                if (kaBandCheckBox.Checked) {
                                    band1 |= 0x04;
                                }
                                if (kaBandN1CheckBox.Checked) {
                                    band1 |= 0x20;
                                }
                                if (kaBandN2CheckBox.Checked) {
                                    band1 |= 0x40;
                                }
                                if (kaBandN3CheckBox.Checked) {
                                    band1 |= 0x08;
                                }
                                if (kaBandN4CheckBox.Checked) {
                                    band1 |= 0x10;
                                }
                                if (kaBandN5CheckBox.Checked) {
                                    band1 |= 0x80;
                                }
                                exportFileStream.WriteByte(band1);
                                // Second band byte: Ka N6 to N10 in bits 0x01 to 0x10, then POP at
                                // 0x20 and SWS at 0x40.
                                band1 = 0;
                                if (kaBandN6CheckBox.Checked) {
                                    band1 |= 0x01;
                                }
                                if (kaBandN7CheckBox.Checked) {
                                    band1 |= 0x02;
                                }
                                if (kaBandN8CheckBox.Checked) {
                                    band1 |= 0x04;
                                }
                                if (kaBandN9CheckBox.Checked) {
                                    band1 |= 0x08;
                                }
                                if (kaBandN10CheckBox.Checked) {
                                    band1 |= 0x10;
                                }
                                if (popCheckBox.Checked) {
                                    band1 |= 0x20;
                                }
                                if (swsCheckBox.Checked) {
                                    band1 |= 0x40;
                                }
                                exportFileStream.WriteByte(band1);
                                // The third band byte carries only the rdr flag, in bit 0x01.
                                band1 = 0;
                                if (rdrCheckBox.Checked) {
                                    band1 |= 0x01;
                                }
                                exportFileStream.WriteByte(band1);
                                band3 = 0;
                                // Laser gets a byte of its own taken from the three-state check
                                // box (0 unchecked, 1 checked, 2 indeterminate) rather than a
                                // single bit.
                                switch (laserCheckBox.CheckState) {
                                case CheckState.Unchecked:
                                    band3 = 0;
                                    break;
                                case CheckState.Checked:
                                    band3 = 1;
                                    break;
                                case CheckState.Indeterminate:
                                    band3 = 2;
                                    break;
                                }
                                exportFileStream.WriteByte(band3);
                                band2 = 0;
                                if (speedTrapCheckEditor.Checked) {
                                    band2 |= 0x01;
                                }
                                if (speedCameraCheckEditor.Checked) {
                                    band2 |= 0x02;
                                }
                                if (redLightCameraCheckEditor.Checked) {
                                    band2 |= 0x04;
                                }
                                if (otherCheckEditor.Checked) {
                                    band2 |= 0x08;
                                }
                                // This family adds the average speed cameras flag as bit 0x10 of
                                // the alert byte.
                                if (averageSpeedCamerasCheckEditor.Checked) {
                                    band2 |= 0x10;
                                }
                                exportFileStream.WriteByte(band2);
                                // Only the _C code adds a language byte, so its record is 18 bytes
                                // against 17 for the other two codes of this case.
                                if (DeviceType == XenonParser.COBRA_XRS_9470_C) {
                                    exportFileStream.WriteByte((byte)languageOptions.Value);
                                }
                            }
                            break;
                            // Uses the same option order as the previous case, but spreads the
                            // band enables over three bytes covering the K sub-bands, Ka N1 to
                            // N10, POP, SWS, rdr and strelka. Laser, alerts, language, cruise
                            // alert and user alerts follow.
                            case XenonParser.COBRA_XRS_9570_US: {
                                exportFileStream.WriteByte(XenonParser.COBRA_XRS_9570_US);
                                exportFileStream.WriteByte(XenonParser.SETTINGS);
                                exportFileStream.WriteByte((byte)sensitivityOptions.Value);
                                exportFileStream.WriteByte((byte)brightnessOptions.Value);
                                exportFileStream.WriteByte((byte)pilotOptions.Value);
                                exportFileStream.WriteByte((byte)gpsOptions.Value);
                                exportFileStream.WriteByte((byte)autoLearnOptions.Value);
                                exportFileStream.WriteByte((byte)speedAlertOptions.Value);
                                exportFileStream.WriteByte((byte)meterOptions.Value);
                                exportFileStream.WriteByte((byte)autoMuteOptions.Value);
                                exportFileStream.WriteByte((byte)unitsOptions.Value);
                                exportFileStream.WriteByte((byte)voiceOptions.Value);
                                band1 = 0;
                                if (xBandCheckBox.Checked) {
                                    band1 |= 0x01;
                                }
                                if (kBandCheckBox.Checked) {
                                    band1 |= 0x02;
                                }
                                if (kBandN1CheckBox.Checked) {
                                    band1 |= 0x04;
                                }
                                if (kBandN2CheckBox.Checked) {
                                    band1 |= 0x08;
                                }
                                if (kBandN3CheckBox.Checked) {
                                    band1 |= 0x10;
                                }
                                if (kBandMCheckBox.Checked) {
                                    band1 |= 0x20;
                                }
                                if (kaBandCheckBox.Checked) {
                                    band1 |= 0x40;
                                }
                                if (kaBandN1CheckBox.Checked) {
                                    band1 |= 0x80;
                                }
                                exportFileStream.WriteByte(band1);
                                band1 = 0;
                                if (kaBandN2CheckBox.Checked) {
                                    band1 |= 0x01;
                                }
                                if (kaBandN3CheckBox.Checked) {
                                    band1 |= 0x02;
                                }
                                if (kaBandN4CheckBox.Checked) {
                                    band1 |= 0x04;
                                }
                                if (kaBandN5CheckBox.Checked) {
                                    band1 |= 0x08;
                                }
                                if (kaBandN6CheckBox.Checked) {
                                    band1 |= 0x10;
                                }
                                if (kaBandN7CheckBox.Checked) {
                                    band1 |= 0x20;
                                }
                                if (kaBandN8CheckBox.Checked) {
                                    band1 |= 0x40;
                                }
                                if (kaBandN9CheckBox.Checked) {
                                    band1 |= 0x80;
                                }
                                exportFileStream.WriteByte(band1);
                                // In this third band byte, bit 0x08 is left clear; rdr and strelka
                                // sit at 0x10 and 0x20.
                                band1 = 0;
                                if (kaBandN10CheckBox.Checked) {
                                    band1 |= 0x01;
                                }
                                if (popCheckBox.Checked) {
                                    band1 |= 0x02;
                                }
                                if (swsCheckBox.Checked) {
                                    band1 |= 0x04;
                                }
                                if (rdrCheckBox.Checked) {
                                    band1 |= 0x10;
                                }
                                if (strelkaCheckBox.Checked) {
                                    band1 |= 0x20;
                                }
                                exportFileStream.WriteByte(band1);
                                band3 = 0;
                                switch (laserCheckBox.CheckState) {
                                case CheckState.Unchecked:
                                    band3 = 0;
                                    break;
                                case CheckState.Checked:
                                    band3 = 1;
                                    break;
                                case CheckState.Indeterminate:
                                    band3 = 2;
                                    break;
                                }
                                exportFileStream.WriteByte(band3);
                                band2 = 0;
                                if (speedTrapCheckEditor.Checked) {
                                    band2 |= 0x01;
                                }
                                if (speedCameraCheckEditor.Checked) {
                                    band2 |= 0x02;
                                }
                                if (redLightCameraCheckEditor.Checked) {
                                    band2 |= 0x04;
                                }
                                if (otherCheckEditor.Checked) {
                                    band2 |= 0x08;
                                }
                                if (averageSpeedCamerasCheckEditor.Checked) {
                                    band2 |= 0x10;
                                }
                                exportFileStream.WriteByte(band2);
                                exportFileStream.WriteByte((byte)languageOptions.Value);
                                // Cruise alert is written from the combo box's SelectedIndex; with
                                // nothing selected, the index -1 converts to 0xFF.
                                exportFileStream.WriteByte((byte)cruiseAlertComboEditor.SelectedIndex);
                                // The full record is 2 header bytes, 10 options, 3 band bytes,
                                // laser, the alert mask, language, cruise alert and user alerts,
                                // 20 bytes in all.
                                exportFileStream.WriteByte((byte)userAlertsOptions.Value);
                            }
                            break;
                            // This layout adds an auto-power byte after auto-mute. It reads its
                            // band controls by name with Controls.Find, which searches nested
                            // controls; the first match is cast to the expected control type.
                            case XenonParser.COBRA_XRS_9470_USM: {
                                exportFileStream.WriteByte(XenonParser.COBRA_XRS_9470_USM);
                                exportFileStream.WriteByte(XenonParser.SETTINGS);
                                exportFileStream.WriteByte((byte)sensitivityOptions.Value);
                                exportFileStream.WriteByte((byte)brightnessOptions.Value);
                                exportFileStream.WriteByte((byte)gpsOptions.Value);
                                exportFileStream.WriteByte((byte)pilotOptions.Value);
                                exportFileStream.WriteByte((byte)speedAlertOptions.Value);
                                exportFileStream.WriteByte((byte)meterOptions.Value);
                                exportFileStream.WriteByte((byte)autoMuteOptions.Value);
                                exportFileStream.WriteByte((byte)autoPowerOptions.Value);
                                exportFileStream.WriteByte((byte)unitsOptions.Value);
                                exportFileStream.WriteByte((byte)voiceOptions.Value);
                                band1 = 0;
                                if (((UltraCheckEditor)Controls.Find("chkXBand", true)[0]).Checked) {
                                    band1 |= 0x01;
                                }
                                // When the whole K band is on, only bit 0x02 is set and the K1 to
                                // K3 bits are not written; the sub-bands are stored only when K is
                                // off. For example, K off with K1 and K3 on gives 0x04 | 0x10 =
                                // 0x14 from these boxes.
                                if (((UltraCheckEditor)Controls.Find("chkKBand", true)[0]).Checked) {
                                    band1 |= 0x02;
                                }
                                else {
                                    // If K-Band is turned off
                                    if (((UltraCheckEditor)Controls.Find("chkK1Band", true)[0]).Checked) {
                                        band1 |= 0x04;
                                    }
                                    if (((UltraCheckEditor)Controls.Find("chkK2Band", true)[0]).Checked) {
                                        band1 |= 0x08;
                                    }
                                    if (((UltraCheckEditor)Controls.Find("chkK3Band", true)[0]).Checked) {
                                        band1 |= 0x10;
                                    }
                                }
                                // The two K POP radio buttons each have a bit of their own, 0x20
                                // and 0x40.
                                if (((RadioButton)Controls.Find("rdKPOP1", true)[0]).Checked) {
                                    band1 |= 0x20;
                                }
                                if (((RadioButton)Controls.Find("rdKPOP2", true)[0]).Checked) {
                                    band1 |= 0x40;
                                }
                                // chkKaSw sets the top bit of the first byte, and below it also
                                // decides whether the Ka sub-band bits are stored.
                                if (((UltraCheckEditor)Controls.Find("chkKaSw", true)[0]).Checked) {
                                    band1 |= 0x80;
                                }
                                exportFileStream.WriteByte(band1);
                                band1 = 0;
                                // Same rule as for K: Ka1 to Ka4 go into bits 0x01 to 0x08 only
                                // when chkKaSw is unchecked; otherwise those bits stay 0.
                                if (!((UltraCheckEditor)Controls.Find("chkKaSw", true)[0]).Checked) {
                                    if (((UltraCheckEditor)Controls.Find("chkKa1Band", true)[0]).Checked) {
                                        band1 |= 0x01;
                                    }
                                    if (((UltraCheckEditor)Controls.Find("chkKa2Band", true)[0]).Checked) {
                                        band1 |= 0x02;
                                    }
                                    if (((UltraCheckEditor)Controls.Find("chkKa3Band", true)[0]).Checked) {
                                        band1 |= 0x04;
                                    }
                                    if (((UltraCheckEditor)Controls.Find("chkKa4Band", true)[0]).Checked) {
                                        band1 |= 0x08;
                                    }
                                }
                                if (((UltraCheckEditor)Controls.Find("chkKaPOP", true)[0]).Checked) {
                                    band1 |= 0x10;
                                }
                                // Laser here is a plain bit, 0x20, instead of the separate
                                // three-state byte used by the three-mask layouts above.
                                if (((UltraCheckEditor)Controls.Find("chkLaser", true)[0]).Checked) {
                                    band1 |= 0x20;
                                }
                                if (((UltraCheckEditor)Controls.Find("chkRDR", true)[0]).Checked) {
                                    band1 |= 0x40;
                                }
                                exportFileStream.WriteByte(band1);
                                band2 = 0;
                                if (speedTrapCheckEditor.Checked) {
                                    band2 |= 0x01;
                                }
                                if (speedCameraCheckEditor.Checked) {
                                    band2 |= 0x02;
                                }
                                if (redLightCameraCheckEditor.Checked) {
                                    band2 |= 0x04;
                                }
                                if (otherCheckEditor.Checked) {
                                    band2 |= 0x08;
                                }
                                exportFileStream.WriteByte(band2);
                                // The shifter mode byte closes a 16-byte record.
                                exportFileStream.WriteByte((byte)shifterModeOptions.Value);
                            }
                            break;
                            // Codes 33 and 34 share one layout and write DeviceType itself as the
                            // first byte.
                            case 33:
                            case 34: {
                                exportFileStream.WriteByte(DeviceType);
                                exportFileStream.WriteByte(XenonParser.SETTINGS);
                                exportFileStream.WriteByte((byte)sensitivityOptions.Value);
                                exportFileStream.WriteByte((byte)brightnessOptions.Value);
                                exportFileStream.WriteByte((byte)gpsOptions.Value);
                                exportFileStream.WriteByte((byte)pilotOptions.Value);
                                exportFileStream.WriteByte((byte)speedAlertOptions.Value);
                                exportFileStream.WriteByte((byte)meterOptions.Value);
                                exportFileStream.WriteByte((byte)autoMuteOptions.Value);
                                exportFileStream.WriteByte((byte)autoPowerOptions.Value);
                                exportFileStream.WriteByte((byte)unitsOptions.Value);
                                exportFileStream.WriteByte((byte)voiceOptions.Value);
                                // The first band byte holds X, K, Ka N5 to N7, tsr, Ka and Ka N1
                                // in bits 0x01 through 0x80, in that order.
                                band1 = 0;
                                if (xBandCheckBox.Checked) {
                                    band1 |= 0x01;
                                }
                                if (kBandCheckBox.Checked) {
                                    band1 |= 0x02;
                                }
                                if (kaBandN5CheckBox.Checked) {
                                    band1 |= 0x04;
                                }
                                if (kaBandN6CheckBox.Checked) {
                                    band1 |= 0x08;
                                }
                                if (kaBandN7CheckBox.Checked) {
                                    band1 |= 0x10;
                                }
                                if (tsrCheckBox.Checked) {
                                    band1 |= 0x20;
                                }
                                if (kaBandCheckBox.Checked) {
                                    band1 |= 0x40;
                                }
                                if (kaBandN1CheckBox.Checked) {
                                    band1 |= 0x80;
                                }
                                exportFileStream.WriteByte(band1);
                                // The second band byte holds Ka N2 to N4, POP, laser and rdr in
                                // bits 0x01 to 0x20.
                                band1 = 0;
                                if (kaBandN2CheckBox.Checked) {
                                    band1 |= 0x01;
                                }
                                if (kaBandN3CheckBox.Checked) {
                                    band1 |= 0x02;
                                }
                                if (kaBandN4CheckBox.Checked) {
                                    band1 |= 0x04;
                                }
                                if (popCheckBox.Checked) {
                                    band1 |= 0x08;
                                }
                                if (laserCheckBox.Checked) {
                                    band1 |= 0x10;
                                }
                                if (rdrCheckBox.Checked) {
                                    band1 |= 0x20;
                                }
                                exportFileStream.WriteByte(band1);
                                band2 = 0;
                                if (speedTrapCheckEditor.Checked) {
                                    band2 |= 0x01;
                                }
                                if (speedCameraCheckEditor.Checked) {
                                    band2 |= 0x02;
                                }
                                if (redLightCameraCheckEditor.Checked) {
                                    band2 |= 0x04;
                                }
                                if (otherCheckEditor.Checked) {
                                    band2 |= 0x08;
                                }
                                exportFileStream.WriteByte(band2);
                                // This closes a 16-byte record: 2 header bytes, 10 options, 2 band
                                // bytes, the alert mask and shifter mode.
                                exportFileStream.WriteByte((byte)shifterModeOptions.Value);
                            }
                            break;
                            }
                            // Close releases the file before the completion message is shown.
                            exportFileStream.Close();

                            // Indicate completion.
                            progressBar.Maximum = 100;
                            progressBar.Value = 100;
                            statusBarLabel.Text = GetResourceValue("Prefs_SaveComplete");
                            statusBarLabel.Refresh();
                            progressBar.Refresh();
                            // A one-second blocking pause keeps the save message visible; the bar
                            // and label are cleared after the enclosing blocks.
                            System.Threading.Thread.Sleep(1000);
                        }
                    }
                }
            }
            // This reset runs on every normal exit, including a busy worker, a cancelled dialog
            // and the device backup path.
            progressBar.Value = 0;
            statusBarLabel.Text = "";
        }
    }
}
