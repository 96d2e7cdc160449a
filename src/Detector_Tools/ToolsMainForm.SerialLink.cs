using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Ionic.Zip;
using Tordarix.DetectorTools.Resources;
using Tordarix.Messaging;
using Tordarix.SerialLibrary;

namespace Detector_Tools
{
    // Location records, as a unit's location flash and the .loc files hold them (the serial and
    // HID links share the format). A record is LocationRecordSize bytes. Its last byte is the check
    // byte, the low 8 bits of the sum of the other plain bytes; the others are enciphered from the
    // end to the start with the rolling key of the location database's pointers
    // (CLocationManagement): the key's high byte starts as the plain check byte, its low byte as
    // 0x55, it steps four times before each byte, and each byte is XORed with its low byte; the
    // check byte is stored XOR 0xBA. Plain byte 0 is the record's kind, the MarkerType number
    // DecryptRecord returns: 0 a TrueLock location, 1 a location the driver marked, 2 a database
    // location, 4 a GPS zone, 8 to 10 GPS points, waypoints and locations. Plain byte 1 is its
    // marker type (GetMarkerType): 0xF5 red light camera, 0xF6 speed camera, 0xFE speed trap,
    // 0xFF other, 0xF4 average speed camera, 0xF7 red light and speed camera, 0xE9 HOV lane camera,
    // 0xEA reserved, 0xEB air patrol. Bytes 2 to 9 are the latitude and longitude (32-bit, low byte
    // first, units of 0.0000256 degrees); the rest belongs to the kind. An erased record (all 0xFF)
    // is 5 (FlashEnd): the end of the records, where the copy in the second bank is read instead;
    // a record that fails its check, a zeroed one or one of another kind is 3 (invalid).
    //
    // Police data records (version 2) are PoliceRecordSize bytes, enciphered and checked the same
    // way: latitude and longitude (24-bit, signed), heading, day counter (2), time of day (2),
    // speed, X band slots (3), K slots (2), Ka slots (3) and flags. DecryptRecord unpacks them to
    // the 23 bytes the police data export reads, with 32-bit latitude and longitude, and returns 7
    // (Config) for a good record.

    /// <summary>The serial link's part of the main window's jobs, and the location-record format.</summary>
    public partial class ToolsMainForm : Form
    {
        private const int LocationRecordSize = 24;
        private const int PoliceRecordSize = 22;

        /// <summary>
        /// The serial units the link connects, by the friendly name of their port ("Name (COM5)"),
        /// with their product ids. Set before the window registers with the link.
        /// </summary>
        private void AllowSerialUnits()
        {
            object[] units = { SerialResources.PORT_PP8500ciPlus, SerialResources.PRODUCT_ID.PP8500ciPlus,
                SerialResources.PORT_PP8500ciPlusIntl, SerialResources.PRODUCT_ID.PP8500ciPlusIntl,
                SerialResources.PORT_PP8500ciPlusESP, SerialResources.PRODUCT_ID.PP8500ciPlusESP,
                SerialResources.PORT_PP8500ciPlusAsia, SerialResources.PRODUCT_ID.PP8500ciPlusAsia,
                SerialResources.PORT_SmartCordLive, SerialResources.PRODUCT_ID.SmartCordLive,
                SerialResources.PORT_SmartCordDroid, SerialResources.PRODUCT_ID.SmartCordDroid,
                SerialResources.PORT_DWCord, SerialResources.PRODUCT_ID.DW_SmartCord,
                SerialResources.PORT_DWCordDroid, SerialResources.PRODUCT_ID.DW_SmartCordDroid,
                SerialResources.PORT_CiCord, SerialResources.PRODUCT_ID.CI_SmartCord,
                SerialResources.PORT_CiCordDroid, SerialResources.PRODUCT_ID.CI_SmartCordDroid,
                SerialResources.PORT_SmartCordLivePowerLink, SerialResources.PRODUCT_ID.SmartCordPowerLink,
                SerialResources.PORT_SmartCordLivePowerLinkAndroid, SerialResources.PRODUCT_ID.SmartCordPowerLinkDroid,
                SerialResources.PORT_SmartRadar, SerialResources.PRODUCT_ID.SmartRadar,
                SerialResources.PORT_SmartRadarDroid, SerialResources.PRODUCT_ID.SmartRadarDroid };
            for (int i = 0; i < units.Length; i += 2)
                cSerial.AllowableNames[units[i]] = (int)units[i + 1];
        }

        /// <summary>
        /// Connects and unlocks the serial unit, gives it the ramcode modules of its boot version and
        /// reads its versions; its device type, serial number and record geometry follow. The
        /// ramcode package (GetRamCodeFile) is a zip with one entry per module, named by its
        /// SerialResources.MODULES name. A unit with a location database lays the pages out as
        /// the band control's model (ProductCode.BLITZ), the others as a Live cord.
        /// </summary>
        private void IdentifySerialDevice()
        {
            if (!cSerial.Connect() || !cSerial.UnlockDevice())
                throw new DeviceException(GetResourceValue("Splash_ErrorConnecting"));
            try
            {
                byte[] package = new byte[0];
                string boot = cSerial.DeviceRamCodeName.Substring(cSerial.DeviceWSName.Length + 1);
                string result = GetWSConnection.GetRamCodeFile(cSerial.DeviceWSName, boot, ref package);
                if (!string.IsNullOrEmpty(result))
                    throw new Exception(DecryptString(result));
                using (ZipFile zip = ZipFile.Read(new MemoryStream(IEncryption.DecryptFile(package, Tordarix.DetectorTools.Constants.FIRMWARE_PASSWORD))))
                {
                    foreach (ZipEntry entry in zip)
                    {
                        MemoryStream code = new MemoryStream();
                        entry.Extract(code);
                        cSerial.SetModuleCommand((int)Enum.Parse(typeof(SerialResources.MODULES), entry.FileName), code.ToArray());
                    }
                }
                cSerial.ReadFirmwareVersions(null);
            }
            catch (Exception exc)
            {
                IMessage.SendToDesktop(IMessage.HandleException(cSerial.GetSerialNumber(), ModuleName, exc), true);
                MessageBox.Show(this, GetResourceValue("Obtain_Ram_Error"), GetResourceValue("Obtain_Ram_Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            m_strCompleteSN = cSerial.GetSerialNumber();
            DeviceType = cSerial.HasDatabase ? (byte)ProductCode.BLITZ : (byte)ProductCode.TordarixLive;
            if (cSerial.HasDatabase)
                connectedPictureBox.Image = Properties.Resources.GX998_Connected;
            // Ten records in each 264-byte half of a page, in each bank's pages.
            PackedRecordSize = LocationRecordSize;
            RecordsPerPage = cSerial.XFlashInfo.PageSize / 264 * 10;
            NumRecordPages = cSerial.XFlashInfo.NumPages;
        }

        /// <summary>
        /// Writes the settings page to the unit's 16 settings bytes in the layout GetUnitSettings
        /// reads for it (ProductCode.RedLion): options 0-8, markers 9, bands 11-12, shifter 13, auto
        /// volume 14 and auto power 15. The bands come from the band control where the page has
        /// it, else from the page's own boxes (K narrows in the Ka 5-7 boxes). Byte 10 keeps the
        /// unit's value.
        /// </summary>
        private void SetSerialUnitSettings()
        {
            byte[] settings = new byte[0];
            if (SerialSettings(true, ref settings) != 0 || settings.Length != 16)
                settings = new byte[16];
            OptionValues(settings, 0, sensitivityOptions, pilotOptions, brightnessOptions, meterOptions, gpsOptions, voiceOptions,
                unitsOptions, speedAlertOptions, autoMuteOptions);
            settings[9] = Flags(redLightCameraCheckEditor, speedCameraCheckEditor, null, speedTrapCheckEditor, otherCheckEditor);
            settings[11] = Flags(Band("chkXBand", xBandCheckBox), Band("chkKBand", kBandCheckBox), Band("chkK1Band", kaBandN5CheckBox),
                Band("chkK2Band", kaBandN6CheckBox), Band("chkK3Band", kaBandN7CheckBox), Band("rdKPOP2", null), Band("rdKPOP1", null),
                Band("chkKaSw", kaBandCheckBox));
            if ((settings[11] & 0x20) != 0)
                settings[11] |= 0x40;
            settings[12] = Flags(Band("chkKa1Band", kaBandN1CheckBox), Band("chkKa2Band", kaBandN2CheckBox), Band("chkKa3Band", kaBandN3CheckBox),
                Band("chkKa4Band", kaBandN4CheckBox), Band("chkKaPOP", popCheckBox), Band("chkLaser", laserCheckBox), Band("chkRDR", rdrCheckBox));
            OptionValues(settings, 13, shifterModeOptions, autoVolumeOptions, autoPowerOptions);
            SerialSettings(false, ref settings);
        }

        private static void OptionValues(byte[] Settings, int Index, params Infragistics.Win.UltraWinEditors.UltraOptionSet[] Options)
        {
            foreach (Infragistics.Win.UltraWinEditors.UltraOptionSet options in Options)
                Settings[Index++] = Convert.ToByte(options.Value);
        }

        /// <summary>The band control's box of that name, or the page's own box.</summary>
        private Control Band(string Name, Control Plain)
        {
            Control[] found = Controls.Find(Name, true);
            return found.Length > 0 ? found[0] : Plain;
        }

        /// <summary>A byte of flags: bit n is set when the n-th box or radio button is checked.</summary>
        private static byte Flags(params Control[] Boxes)
        {
            int flags = 0;
            for (int bit = 0; bit < Boxes.Length; bit++)
            {
                if ((Boxes[bit] is CheckBox && ((CheckBox)Boxes[bit]).Checked) || (Boxes[bit] is RadioButton && ((RadioButton)Boxes[bit]).Checked))
                    flags |= 1 << bit;
            }
            return (byte)flags;
        }

        /// <summary>
        /// The newest software of each of the unit's parts (GetDistributedSoftwareVersions):
        /// m_htCurrentQiVer by SerialResources.PROCESSORS, each "M.m".
        /// </summary>
        private bool GetCurrentSerialVersions()
        {
            try
            {
                statusBarLabel.Text = GetResourceValue("Obtain_Versions");
                statusBarLabel.Refresh();
                string versions = string.Empty;
                string result = GetWSConnection.GetDistributedSoftwareVersions(cSerial.DeviceWSName, ref versions);
                if (!string.IsNullOrEmpty(result))
                    throw new Exception(DecryptString(result));
                m_htCurrentQiVer = new Hashtable();
                foreach (string part in versions.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] pair = part.Split('=');
                    m_htCurrentQiVer[Enum.Parse(typeof(SerialResources.PROCESSORS), pair[0].Trim().ToUpper())] = pair[1].Trim();
                }
                return true;
            }
            catch (Exception exc)
            {
                IMessage.SendToDesktop(IMessage.HandleException(m_strCompleteSN, ModuleName, exc), true);
                MessageBox.Show(this, string.Format(GetResourceValue("Update_Error"), GetUnitName(DeviceType)), GetResourceValue("Update_MessageBoxTitle"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                statusBarLabel.Text = "";
            }
        }

        /// <summary>The newest file of a part (GetDistributedSoftwareFiles, by the major of its newest version).</summary>
        private byte[] GetCurrentSerialFiles(SerialResources.PROCESSORS Processor)
        {
            byte[] file = new byte[0];
            byte major = byte.Parse(m_htCurrentQiVer[Processor].ToString().Split('.')[0]);
            string result = GetWSConnection.GetDistributedSoftwareFiles(cSerial.DeviceWSName, Processor.ToString(), major, ref file);
            if (!string.IsNullOrEmpty(result))
                throw new Exception(DecryptString(result));
            return IEncryption.DecryptFile(file, Tordarix.DetectorTools.Constants.FIRMWARE_PASSWORD);
        }

        /// <summary>Decrypts the record at the offset into Record; returns its MarkerType.</summary>
        private byte DecryptRecord(ref byte[] Data, int Offset, ref byte[] Record)
        {
            Record = UnpackRecord(Data, Offset, LocationRecordSize);
            switch (RecordState(Data, Offset, LocationRecordSize, Record))
            {
                case 0xFF:
                    return (byte)MarkerType.FlashEnd;
                case 0:
                    return Array.IndexOf(new byte[] { 0, 1, 2, 4, 8, 9, 10 }, Record[0]) >= 0 ? Record[0] : (byte)MarkerType.LaserCode;
                default:
                    return (byte)MarkerType.LaserCode;
            }
        }

        private byte DecryptRecord(byte Version, ref byte[] Data, int Offset, ref byte[] Record)
        {
            byte[] plain = UnpackRecord(Data, Offset, PoliceRecordSize);
            int state = RecordState(Data, Offset, PoliceRecordSize, plain);
            if (state == 0xFF)
                return (byte)MarkerType.FlashEnd;
            if (state != 0 || Version != 2)
                return (byte)MarkerType.LaserCode;
            Record = new byte[23];
            for (int i = 0; i < 2; i++)
            {
                Array.Copy(plain, i * 3, Record, i * 4, 3);
                Record[i * 4 + 3] = (byte)((plain[i * 3 + 2] & 0x80) != 0 ? 0xFF : 0);
            }
            Array.Copy(plain, 6, Record, 8, 15);
            return (byte)MarkerType.Config;
        }

        /// <summary>The raw marker byte of the record at the offset.</summary>
        private byte GetMarkerType(ref byte[] Data, int Offset)
        {
            return UnpackRecord(Data, Offset, LocationRecordSize)[1];
        }

        /// <summary>The number of valid records in a location file's data, or a negative code.</summary>
        private int VerifyRecordData(ref byte[] Data)
        {
            byte[] record = new byte[0];
            int count = 0;
            for (int offset = 0; offset + LocationRecordSize <= Data.Length; offset += LocationRecordSize, count++)
            {
                byte kind = DecryptRecord(ref Data, offset, ref record);
                if (kind != (byte)MarkerType.Blank && kind != (byte)MarkerType.Null)
                    return -1;
            }
            return count;
        }

        /// <summary>The record's bytes deciphered; its check byte plain.</summary>
        private static byte[] UnpackRecord(byte[] Data, int Offset, int Size)
        {
            byte[] plain = new byte[Size];
            Array.Copy(Data, Offset, plain, 0, Size);
            plain[Size - 1] ^= 0xBA;
            int key = (plain[Size - 1] << 8) | 0x55;
            for (int i = Size - 2; i >= 0; i--)
            {
                for (int n = 0; n < 4; n++)
                {
                    int high = key >> 8;
                    key = (key + 1) & 0xFFFF;
                    if ((((high << 3) ^ high) & 0x80) != 0)
                        key |= 1;
                }
                plain[i] ^= (byte)key;
            }
            return plain;
        }

        /// <summary>0xFF for an erased record, 0 for one whose check byte holds, 1 otherwise.</summary>
        private static int RecordState(byte[] Data, int Offset, int Size, byte[] Plain)
        {
            int erased = 0, zero = 0, sum = 0;
            for (int i = 0; i < Size; i++)
            {
                erased += Data[Offset + i] == 0xFF ? 1 : 0;
                zero += Data[Offset + i] == 0 ? 1 : 0;
                sum += i < Size - 1 ? Plain[i] : 0;
            }
            if (erased == Size)
                return 0xFF;
            return zero < Size && (sum & 0xFF) == Plain[Size - 1] ? 0 : 1;
        }
    }
}
