using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using Tordarix.DetectorTools.Resources;
using Tordarix.DetectorTools.Resources.WebUtilities;

namespace Detector_Tools
{
    /// <summary>
    /// The HID (Passport, M3) link's part of the main window's jobs. A command report names the
    /// chip in byte 0 (0x87 the interface processor, which also bridges the M3 link to the
    /// display, receiver and antenna) and the command in byte 1; the unit's stand-in
    /// (stubs/PassportLibrary/HidUnit.cs) sets the commands out.
    /// </summary>
    public partial class ToolsMainForm : Form
    {
        /// <summary>
        /// A HID unit: its model and serial number from its USB identity, its record geometry from
        /// its flash (ten records to each 264-byte sector of a page; the first quarter of the pages
        /// holds the records, the second quarter their copies, the upper half police data), its
        /// processors and their versions, and its picture. The EEPROM's copy of the serial number
        /// is checked.
        /// </summary>
        private void IdentifyHidDevice()
        {
            DeviceType = Passport.ProductID;
            m_strCompleteSN = Passport.SerialNumber;
            RecordsPerPage = Passport.FlashInfo.PageSize / 264 * 10;
            NumRecordPages = Passport.FlashInfo.NumPages / 4;
            PackedRecordSize = LocationRecordSize;
            GetVersionInfo();
            CheckEEPromSN();
            switch (DeviceType)
            {
                case 5:
                case 8:
                case 11:
                case 37:
                    connectedPictureBox.Image = Properties.Resources.Connected_STiRPlus;
                    break;
                case 32:
                case 33:
                case 34:
                    connectedPictureBox.Image = Properties.Resources.GX998_Connected;
                    break;
                default:
                    connectedPictureBox.Image = Properties.Resources.Connected_GX65;
                    break;
            }
        }

        /// <summary>
        /// Writes the settings page to the EEPROM in the layout GetUnitSettings reads for the model:
        /// V1 and a Gemini past interface minor 27 (K narrows in byte 11, eight Ka narrows in byte
        /// 12), or an older Gemini (five Ka narrows in byte 11, POP and SWS in byte 12). The bytes the
        /// page does not show keep their values. Other models have no settings layout here.
        /// </summary>
        private void SetHidUnitSettings()
        {
            bool older = DeviceType == (int)ProductCode.Gemini && CurrentVersion[0].Minor <= 27;
            if (DeviceType != (int)ProductCode.V1 && DeviceType != (int)ProductCode.Gemini)
                return;
            byte[] settings = Passport.ReadEEPROM(0, 2, 18);
            Func<Infragistics.Win.UltraWinEditors.UltraCheckEditor[], int> Bits = boxes =>
            {
                int bits = 0;
                for (int i = 0; i < boxes.Length; i++)
                    bits |= boxes[i] != null && boxes[i].Checked ? 1 << i : 0;
                return bits;
            };
            settings[0] = Convert.ToByte(sensitivityOptions.Value);
            settings[1] = Convert.ToByte(pilotOptions.Value);
            settings[2] = Convert.ToByte(brightnessOptions.Value);
            settings[3] = Convert.ToByte(meterOptions.Value);
            settings[4] = Convert.ToByte(gpsOptions.Value);
            settings[5] = Convert.ToByte(voiceOptions.Value);
            settings[6] = Convert.ToByte(autoLearnOptions.Value);
            settings[7] = (byte)(settings[7] & 0x10 | Bits(new[] { redLightCameraCheckEditor, speedCameraCheckEditor, speedTrapCheckEditor,
                otherCheckEditor, null, averageSpeedCamerasCheckEditor }));
            settings[8] = Convert.ToByte(unitsOptions.Value);
            settings[9] = Convert.ToByte(speedAlertOptions.Value);
            settings[10] = Convert.ToByte(autoMuteOptions.Value);
            if (older)
            {
                settings[11] = (byte)Bits(new[] { xBandCheckBox, kBandCheckBox, kaBandCheckBox, kaBandN1CheckBox, kaBandN2CheckBox,
                    kaBandN3CheckBox, kaBandN4CheckBox, kaBandN5CheckBox });
                settings[12] = (byte)(settings[12] & 0x80 | Bits(new[] { kaBandN6CheckBox, kaBandN7CheckBox, kaBandN8CheckBox,
                    kaBandN9CheckBox, kaBandN10CheckBox, popCheckBox, swsCheckBox }));
                settings[13] = (byte)(settings[13] & 0xFE | Bits(new[] { rdrCheckBox }));
            }
            else
            {
                settings[11] = (byte)Bits(new[] { xBandCheckBox, kBandCheckBox, kBandN1CheckBox, kBandN2CheckBox, kBandN3CheckBox,
                    kaBandCheckBox, kaBandN1CheckBox, kaBandN2CheckBox });
                settings[12] = (byte)Bits(new[] { kaBandN3CheckBox, kaBandN4CheckBox, kaBandN5CheckBox, kaBandN6CheckBox,
                    kaBandN7CheckBox, kaBandN8CheckBox, kaBandN9CheckBox, kaBandN10CheckBox });
                settings[13] = (byte)(settings[13] & 0xF4 | Bits(new[] { popCheckBox, swsCheckBox, null, rdrCheckBox }));
            }
            settings[15] = (byte)laserCheckBox.CheckState;
            Passport.WriteEEPROM(0, settings, 2, settings.Length);
            Passport.WriteEEPROM(0, new[] { Convert.ToByte(cruiseAlertComboEditor.Value) }, 2036, 1);
            Passport.WriteEEPROM(0, new[] { Convert.ToByte(userAlertsOptions.Value) }, 2038, 1);
            if (DeviceType == (int)ProductCode.V1)
                Passport.WriteEEPROM(0, new[] { Convert.ToByte(languageOptions.Value) }, 31, 1);
        }

        /// <summary>An antenna the form can reprogram answers over the M3 link and holds its calibration (marker 0x55 at 19).</summary>
        private bool ValidateHidAntenna()
        {
            byte[] marker = ReadAntennaEEPROM(19, 1);
            return marker.Length == 1 && marker[0] == 0x55;
        }

        /// <summary>A receiver the form can reprogram gives a signature that names its flash size.</summary>
        private bool ValidateHidReceiver()
        {
            byte[] signature = ReadSignature((byte)ProcessorTypes.RECEIVER);
            return signature.Length == 3 && (signature[1] & 0xF0) == 0x90;
        }

        /// <summary>Sends a command report to the interface processor; returns its reply report when Answers (empty when none came).</summary>
        private byte[] HidCommand(bool Answers, byte Command, params byte[] Arguments)
        {
            byte[] report = new byte[Passport.WriteCmdSize];
            report[0] = 0x87;
            report[1] = Command;
            Array.Copy(Arguments, 0, report, 2, Arguments.Length);
            Passport.WriteCommand(report);
            byte[] reply = new byte[0];
            if (Answers)
                Passport.Read(ref reply);
            return reply;
        }

        /// <summary>The unit's M3 wiring (Tordarix.HID.M3M_MODE).</summary>
        private byte WhichM3Mode()
        {
            byte[] reply = HidCommand(true, 0x57);
            return reply.Length > 0 ? reply[0] : (byte)0;
        }

        /// <summary>Bridges the M3 link to the receiver (0x46) or the antenna (0x44); returns the mode the unit entered.</summary>
        private byte EnterM3Mode(byte Mode)
        {
            byte[] reply = HidCommand(true, 0x4D, Mode);
            return reply.Length > 0 ? reply[0] : (byte)0;
        }

        private void PutChar(byte Data)
        {
            PutChar(new[] { Data }, 0);
        }

        /// <summary>
        /// Sends Data[0] over the M3 link and the Length bytes that follow it: from Data when it
        /// holds them (an address), else from the next data report (a block).
        /// </summary>
        private void PutChar(byte[] Data, int Length)
        {
            bool inline = Length < Data.Length && Length <= Passport.WriteCmdSize - 6;
            byte[] arguments = new byte[inline ? 4 + Length : 4];
            arguments[0] = Data[0];
            arguments[1] = (byte)(Length & 0xFF);
            arguments[2] = (byte)(Length >> 8);
            arguments[3] = (byte)(inline ? 1 : 0);
            if (inline)
                Array.Copy(Data, 1, arguments, 4, Length);
            HidCommand(false, 0x54, arguments);
        }

        /// <summary>The bytes the bridged processor sent back since the last read; empty when none.</summary>
        private byte[] GetChar()
        {
            byte[] reply = HidCommand(true, 0x52);
            byte[] bytes = new byte[reply.Length > 0 ? reply[0] : 0];
            Array.Copy(reply, 1, bytes, 0, bytes.Length);
            return bytes;
        }

        private void Flush()
        {
            HidCommand(false, 0x46);
        }

        /// <summary>The first byte the bridged processor sends back, waiting about 100 ms; 0xFF when none comes.</summary>
        private byte WaitForEcho()
        {
            for (int i = 0; i < 100; i++)
            {
                byte[] echo = GetChar();
                if (echo.Length > 0)
                    return echo[0];
                Thread.Sleep(1);
            }
            return 0xFF;
        }

        /// <summary>The three signature bytes of the processor of that type; empty when it gives none.</summary>
        private byte[] ReadSignature(byte Register)
        {
            byte[] reply = HidCommand(true, 0x73, Register);
            if (reply.Length < 3)
                return new byte[0];
            byte[] signature = new byte[3];
            Array.Copy(reply, signature, 3);
            return signature;
        }

        /// <summary>
        /// The unit's processors and their versions into Processors; CurrentVersion holds them by
        /// type (the settings read the interface's there) until GetCurrentHidVersions puts the
        /// newest there. The interface does not know the antenna's version: it is read from the
        /// antenna.
        /// </summary>
        private void GetVersionInfo()
        {
            byte[] reply = HidCommand(true, 0x56);
            Processors = new ProcessorInfo[reply.Length > 0 ? reply[0] : 0];
            CurrentVersion = new CStructs.VersionInfo[CurrentVersion.Length];
            for (int i = 0; i < Processors.Length; i++)
            {
                ProcessorInfo processor = new ProcessorInfo();
                processor.Type = reply[1 + 4 * i];
                processor.Version.Major = reply[2 + 4 * i];
                processor.Version.Minor = (short)(reply[3 + 4 * i] | reply[4 + 4 * i] << 8);
                if (processor.Type == (byte)ProcessorTypes.ANTENNA && GetAntennaVersion(0, 0) == 0)
                    processor.Version = CurrentVersion[processor.Type];
                CurrentVersion[processor.Type] = processor.Version;
                Processors[i] = processor;
            }
        }

        /// <summary>
        /// The model's newest software from the web service: each processor type's newest version
        /// into CurrentVersion (0.0 where the file has none) and its image to the unit's processor
        /// of that type.
        /// </summary>
        private void GetCurrentHidVersions()
        {
            byte[] file = new byte[0];
            string result = GetWSConnection.GetAssembledSoftwareFile(GetUnitName(DeviceType), ref file);
            if (!string.IsNullOrEmpty(result))
                throw new Exception(DecryptString(result));
            DecryptedFileParser parser = new DecryptedFileParser(IEncryption.DecryptFile(file, Tordarix.DetectorTools.Constants.FIRMWARE_PASSWORD), DeviceType);
            if (!parser.ValidFile)
                throw new Exception("The software file of the " + GetUnitName(DeviceType) + " is not valid: " + parser.eInvalidFile);
            CurrentVersion = new CStructs.VersionInfo[CurrentVersion.Length];
            foreach (Tordarix.DetectorTools.Resources.ProcessorInfo newest in parser.ReadAllProcessors())
            {
                Tordarix.DetectorTools.Resources.ProcessorInfo image = newest;
                parser.GetProcessorFirmware(ref image);
                CurrentVersion[newest.ProcessorType] = newest.UnitVersion;
                foreach (ProcessorInfo processor in Processors)
                {
                    if (processor.Type == newest.ProcessorType)
                    {
                        processor.Firmware = image.Firmware;
                        processor.FirmwareLength = image.FirmwareLength;
                    }
                }
            }
        }

        /// <summary>
        /// Background worker: loads the processors given in e.Argument with their newest images,
        /// each through its own loader; the antenna's calibration is backed up first. Result: 1
        /// when all were loaded, 0 when the software file has no image for one, else the failed
        /// loader's negative code.
        /// </summary>
        private void UpdateProcessors(object sender, DoWorkEventArgs e)
        {
            ProcessorInfo[] update = (ProcessorInfo[])e.Argument;
            for (int i = 0; i < update.Length; i++)
            {
                ProcessorInfo processor = update[i];
                if (processor.Firmware == null)
                {
                    e.Result = 0;
                    return;
                }
                backgroundWorker.ReportProgress(0, string.Format(GetResourceValue("Update_Status"), i + 1, update.Length));
                // The interface loader writes the version of the image it sends to the EEPROM.
                processor.Version = CurrentVersion[processor.Type];
                int result;
                switch (processor.Type)
                {
                    case (byte)ProcessorTypes.ANTENNA:
                        // The backup is headed with the antenna's own version.
                        GetAntennaVersion(0, 0);
                        result = SaveCalibrationData() < 0 ? -1 : ProgramReceiverProcessors(processor);
                        break;
                    case (byte)ProcessorTypes.RECEIVER:
                        result = ProgramReceiverProcessors(processor);
                        break;
                    case 2:
                        result = ProgramDisplayProcessor(processor);
                        break;
                    case 7:
                        result = ProgramAudioFlash(processor);
                        break;
                    default:
                        result = ProgramInterfaceProcessors(processor);
                        break;
                }
                if (result != 0)
                {
                    e.Result = result < 0 ? result : -1;
                    return;
                }
            }
            e.Result = 1;
        }

        private void UpdateCompleted(object sender, RunWorkerCompletedEventArgs e) { UpdateQiFilesCompleted(sender, e); }

        /// <summary>
        /// Background worker: reads the record pages (a page's copy when the page shows a blank
        /// record), keeps the TrueLock records and the user's marked locations, and encrypts them
        /// into the file named in e.Argument. Result: record count, 0 for none, -1 for no file
        /// name, -2 for a read failure, -3 for a save failure.
        /// </summary>
        private void DownloadRecords(object sender, DoWorkEventArgs e)
        {
            string fileName = (string)e.Argument;
            e.Result = -1;
            if (string.IsNullOrEmpty(fileName))
                return;
            byte[] records = new byte[PackedRecordSize * RecordsPerPage * NumRecordPages];
            byte[] record = new byte[0];
            int count = 0;
            progressBar.Step = 1;
            progressBar.Minimum = 0;
            progressBar.Maximum = NumRecordPages;
            backgroundWorker.ReportProgress(0, GetResourceValue("Download_Downloading"));
            for (int page = 0; page < NumRecordPages; page++)
            {
                bool copy = false, reread = true;
                int kept = 0;
                while (reread)
                {
                    byte[] data = Passport.ReadFlashPage(copy ? page + NumRecordPages : page);
                    if (data.Length < Passport.FlashInfo.PageSize)
                        data = Passport.ReadFlashPage(copy ? page + NumRecordPages : page);
                    if (data.Length < Passport.FlashInfo.PageSize)
                    {
                        e.Result = -2;
                        return;
                    }
                    kept = 0;
                    reread = false;
                    for (int i = 0; i < RecordsPerPage && !reread; i++)
                    {
                        int offset = i / 10 * 264 + i % 10 * PackedRecordSize;
                        bool keep = false;
                        switch (DecryptRecord(ref data, offset, ref record))
                        {
                            case 0:
                                keep = true;
                                break;
                            case 1:
                                byte marker = GetMarkerType(ref data, offset);
                                keep = marker == 245 || marker == 246 || marker == 254 || marker == 255;
                                break;
                            case 5:
                                reread = !copy;
                                copy = true;
                                break;
                        }
                        if (keep)
                            Array.Copy(data, offset, records, (count + kept++) * PackedRecordSize, PackedRecordSize);
                    }
                }
                count += kept;
                backgroundWorker.ReportProgress(page);
            }
            backgroundWorker.ReportProgress(NumRecordPages);
            try
            {
                Array.Resize(ref records, count * PackedRecordSize);
                new FileEncryption().Encrypt(records, fileName, "ENCRYPTION_KEY_PLACEHOLDER");
                e.Result = count;
            }
            catch (Exception)
            {
                e.Result = -3;
            }
        }

        private void DownloadCompleted(object sender, RunWorkerCompletedEventArgs e) { QiDownloadCompleted(sender, e); }
    }
}
