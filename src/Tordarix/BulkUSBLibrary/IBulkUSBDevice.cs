using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Tordarix.BulkUSBLibrary.Devices;

namespace Tordarix.BulkUSBLibrary
{
    /// <summary>
    /// The program's bulk USB unit: finds and unlocks it, picks its model by the serial number's
    /// prefix, and runs the firmware, location and preference jobs on that model.
    /// </summary>
    public class IBulkUSBDevice : Component
    {
        /// <summary>
        /// The device interface class the units' driver exposes. The sources do not carry the
        /// driver package's value; this one is this build's own.
        /// </summary>
        public static readonly Guid DeviceInterfaceGuid = new Guid("5E4B0A47-1F1B-4C58-9E4A-6F1C8E2D7B31");

        /// <summary>
        /// The models by serial prefix. "69" stands for two models (PassportMaxIntl and
        /// SmartCordLive2); the first listed is taken.
        /// </summary>
        private static readonly Func<PassportStream, BaseBulkUSB>[] Models =
        {
            s => new ESC_iX(s), s => new PassportMaxIntl(s), s => new Passport(s), s => new Passport360(s),
            s => new Max360BLE(s), s => new Passport9500ix_LC_bl(s), s => new PassportIX(s), s => new PassportMax(s),
            s => new PassportMaxBT(s), s => new SmartCordDW2(s), s => new SmartCordDW2_CI(s), s => new SmartCordLive2(s)
        };

        /// <summary>
        /// The ramcode module through which GetVersion reads each processor.
        /// </summary>
        private static readonly Dictionary<BulkUSBProcessors, M5_RamcodeModule> VersionModules = new Dictionary<BulkUSBProcessors, M5_RamcodeModule>
        {
            { BulkUSBProcessors.BOOT, M5_RamcodeModule.FLASH }, { BulkUSBProcessors.MAIN, M5_RamcodeModule.FLASH },
            { BulkUSBProcessors.MASTER_VERSION, M5_RamcodeModule.FLASH }, { BulkUSBProcessors.AUDIO_FLASH, M5_RamcodeModule.AUDIO_FLASH },
            { BulkUSBProcessors.ANTENNA, M5_RamcodeModule.PASSTHROUGH }, { BulkUSBProcessors.ANTENNA_BOOT, M5_RamcodeModule.PASSTHROUGH },
            { BulkUSBProcessors.ANTENNA_EXTERNAL, M5_RamcodeModule.PASSTHROUGH }, { BulkUSBProcessors.RECEIVER, M5_RamcodeModule.PASSTHROUGH },
            { BulkUSBProcessors.RECEIVER_BOOT, M5_RamcodeModule.PASSTHROUGH }, { BulkUSBProcessors.BLUETOOTH, M5_RamcodeModule.BLUETOOTH },
            { BulkUSBProcessors.GPS, M5_RamcodeModule.GPS }, { BulkUSBProcessors.XFLASH, M5_RamcodeModule.XFLASH },
            { BulkUSBProcessors.BLUETOOTH_LE, M5_RamcodeModule.BLUETOOTH_LE }
        };

        private BaseBulkUSB m_cDevice;
        private USBNotify m_cNotify;

        public event EventHandler OnDeviceArrived;
        public event EventHandler OnDeviceRemoved;

        public IBulkUSBDevice()
        {
        }

        public IBulkUSBDevice(IContainer container)
        {
            container.Add(this);
        }

        public bool Connected
        {
            get { return m_cDevice != null; }
        }

        public bool HasDatabase
        {
            get { return Connected && m_cDevice.HasDatabase; }
        }

        /// <summary>
        /// The unit's USB serial number, whose prefix named its model.
        /// </summary>
        public string SerialNumber
        {
            get { return Connected ? m_cDevice.SerialNumber : string.Empty; }
        }

        /// <summary>
        /// The model's name (its class in Devices/), as the web services name its ramcode.
        /// </summary>
        public string DeviceName
        {
            get { return Connected ? m_cDevice.GetType().Name : string.Empty; }
        }

        /// <summary>
        /// The ramcode modules of the model, each to be given with SetRamcodeModule.
        /// </summary>
        public M5_RamcodeModule[] RamcodeModules
        {
            get { return Connected ? new List<M5_RamcodeModule>(m_cDevice.Ramcode.Keys).ToArray() : new M5_RamcodeModule[0]; }
        }

        /// <summary>
        /// The boot loader's version, "major.minor", by which the ramcode that fits the unit is chosen.
        /// </summary>
        public string BootVersion
        {
            get
            {
                VERSION_INFO version = m_cDevice.GetBootVersion();
                return version.Major + "." + version.Minor;
            }
        }

        /// <summary>
        /// The unit's processor versions; a processor listed without a value has not been read.
        /// </summary>
        public Dictionary<BulkUSBProcessors, VERSION_INFO?> DeviceVersions
        {
            get { return Connected ? m_cDevice.Versions : new Dictionary<BulkUSBProcessors, VERSION_INFO?>(); }
        }

        /// <summary>
        /// Watches the parent window for units arriving and leaving, and connects a unit that is
        /// already there.
        /// </summary>
        public void RegisterHandle(Control parent)
        {
            m_cNotify = new USBNotify(parent, DeviceInterfaceGuid);
            m_cNotify.DeviceEvent += OnUSBEvent;
            Connect();
        }

        private void OnUSBEvent(object sender, USBEvent e)
        {
            if (e.Type == USBEventType.DeviceArrival && !Connected && Connect())
            {
                if (OnDeviceArrived != null)
                    OnDeviceArrived(this, new BulkUSBEventArgs("BulkUSB"));
            }
            else if (e.Type == USBEventType.DeviceRemoval && Connected)
            {
                Disconnect();
                if (OnDeviceRemoved != null)
                    OnDeviceRemoved(this, new BulkUSBEventArgs("BulkUSB"));
            }
        }

        /// <summary>
        /// Opens and unlocks the first present unit whose serial prefix names a model.
        /// </summary>
        public bool Connect()
        {
            if (Connected)
                return true;

            foreach (string devicePath in WinUsbStream.Provider.FindDevices(DeviceInterfaceGuid))
            {
                PassportStream stream = null;
                try
                {
                    stream = new PassportStream(devicePath);
                    BaseBulkUSB device = CreateModel(stream);
                    if (device != null && device.Open())
                    {
                        m_cDevice = device;
                        return true;
                    }
                }
                catch (Exception)
                {
                }
                if (stream != null)
                    stream.Dispose();
            }
            return false;
        }

        private static BaseBulkUSB CreateModel(PassportStream stream)
        {
            string serial = stream.SerialNumber ?? string.Empty;
            foreach (Func<PassportStream, BaseBulkUSB> model in Models)
            {
                BaseBulkUSB device = model(stream);
                if (serial.StartsWith(device.SERIAL_PREFIX, StringComparison.Ordinal))
                    return device;
            }
            return null;
        }

        public void Disconnect()
        {
            if (Connected)
                m_cDevice.CloseDevice();
            m_cDevice = null;
        }

        /// <summary>
        /// Gives the unit a ramcode module and reads the versions of the processors it reaches.
        /// </summary>
        public void SetRamcodeModule(M5_RamcodeModule module, byte[] ramcode)
        {
            m_cDevice.SetRamcodeModule(module, ramcode);
            foreach (KeyValuePair<BulkUSBProcessors, M5_RamcodeModule> entry in VersionModules)
            {
                if (entry.Value != module || ramcode == null)
                    continue;
                try
                {
                    m_cDevice.Versions[entry.Key] = m_cDevice.GetVersion(entry.Key);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Null when the unit's version of the processor is not known or its major differs (no
        /// update applies), false when its minor is behind, true when it is current.
        /// </summary>
        public bool? IsVersionCurrent(BulkUSBProcessors processor, VERSION_INFO current)
        {
            VERSION_INFO? version;
            if (!DeviceVersions.TryGetValue(processor, out version) || !version.HasValue)
                return null;
            if (version.Value.Major != current.Major)
                return null;
            return version.Value.Minor >= current.Minor;
        }

        /// <summary>
        /// Writes a processor's firmware; 0 (ERROR_CODES.OK) on success.
        /// </summary>
        public int UpdateFirmware(BulkUSBProcessors processor, byte[] firmware, BulkUSBProgressDG progress)
        {
            return (int)m_cDevice.LoadProcessor(processor, firmware, Progress(progress));
        }

        public int SetMasterVersion(ushort major, ushort minor)
        {
            return (int)m_cDevice.SetOverallVersion(major, minor);
        }

        /// <summary>
        /// Replaces the unit's location database: erases its database area, then writes data.
        /// Returns the SerialLibrary.Constants.UPDATE_CODES value the database job's result switch reads.
        /// </summary>
        public int LoadDefender(byte[] data, BulkUSBProgressDG progress)
        {
            ERROR_CODES result = m_cDevice.EraseLocations(false, Progress(progress));
            if (result == ERROR_CODES.OK)
                result = m_cDevice.LoadLocations(false, data, Progress(progress));
            switch (result)
            {
                case ERROR_CODES.OK: return (int)SerialLibrary.Constants.UPDATE_CODES.UPDATE_SUCCESSFUL;
                case ERROR_CODES.FAIL_ERASE:
                case ERROR_CODES.FAIL_WRITE: return (int)SerialLibrary.Constants.UPDATE_CODES.ERROR_WRITING_PASSPORT;
                case ERROR_CODES.FAIL_VERIFY: return (int)SerialLibrary.Constants.UPDATE_CODES.ERROR_VERIFY_FAILED;
                case ERROR_CODES.INVALID_DATA: return (int)SerialLibrary.Constants.UPDATE_CODES.ERROR_DATABASE_INVALID;
                default: return (int)SerialLibrary.Constants.UPDATE_CODES.ERROR_UNKNOWN;
            }
        }

        /// <summary>
        /// Reads the user locations (or, with userDB false, the database area); userBackup reads
        /// the backup copy of the user area. 0 (ERROR_CODES.OK) on success.
        /// </summary>
        public int ReadUserLocations(ref byte[] data, BulkUSBProgressDG progress, bool? userBackup, bool userDB)
        {
            if (userDB)
                return (int)m_cDevice.ReadLocations(ref data, Progress(progress), userBackup);
            return (int)m_cDevice.ReadDatabaseLocations(ref data, Progress(progress));
        }

        /// <summary>
        /// Erases the user locations; 0 (ERROR_CODES.OK) on success.
        /// </summary>
        public int EraseUserLocations(BulkUSBProgressDG progress)
        {
            return (int)m_cDevice.EraseLocations(true, Progress(progress));
        }

        /// <summary>
        /// Writes the user locations into their erased area; 0 (ERROR_CODES.OK) on success.
        /// </summary>
        public int LoadUserLocations(byte[] data, BulkUSBProgressDG progress)
        {
            return (int)m_cDevice.LoadLocations(true, data, Progress(progress));
        }

        /// <summary>
        /// Reads the unit's preferences; the values set on them are what SetPreferences writes.
        /// </summary>
        public BulkPreference[] GetPreferences()
        {
            return m_cDevice.GetPreferences();
        }

        /// <summary>
        /// Writes the preference values held for the unit back to it.
        /// </summary>
        public void SetPreferences()
        {
            m_cDevice.SavePreferences();
        }

        /// <summary>
        /// Reads the unit's preferences and writes them to a backup file for the device type.
        /// </summary>
        public void BackupPreferences(string fileName, byte deviceType)
        {
            m_cDevice.GetPreferences();
            m_cDevice.BackupPreferences(fileName, deviceType);
        }

        /// <summary>
        /// Clears the Bluetooth module's paired (trusted) devices; false when it could not.
        /// </summary>
        public bool ClearTrustedDevices(BulkUSBProgressDG progress)
        {
            return m_cDevice.ClearTrustedDevices(progress);
        }

        /// <summary>
        /// Writes the preferences of a backup file made for the device type back to the unit.
        /// </summary>
        public void RestorePreferences(string fileName, byte deviceType)
        {
            m_cDevice.RestorePreferences(fileName, deviceType);
        }

        private static DataHandler Progress(BulkUSBProgressDG progress)
        {
            if (progress == null)
                return null;
            return (message, nProgress, nMax) => progress(message.ToString(), nProgress, nMax);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Disconnect();
                if (m_cNotify != null)
                    m_cNotify.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
