using System;
using System.IO;
using System.Linq;
using System.Text;
using Tordarix.BulkUSBLibrary;
using Xunit;
using UPDATE_CODES = Tordarix.SerialLibrary.Constants.UPDATE_CODES;

namespace DetectorTools.Tests
{
    /// <summary>IBulkUSBDevice against the stand-in bulk unit (stubs/BulkUnit), plugged in as the program plugs it.</summary>
    public class BulkUnitTests : IDisposable
    {
        readonly IWinUsbProvider saved = WinUsbStream.Provider;
        public void Dispose() { WinUsbStream.Provider = saved; }

        /// <summary>Plugs in a new stand-in unit as the program's start does (TORDARIX_WINUSB_PROVIDER).</summary>
        internal static void Plug(string unit)
        {
            Environment.SetEnvironmentVariable(WinUsbStream.PROVIDER_VARIABLE, Repo.Stubs("BulkUnit/bin/Debug/BulkUnit.dll"));
            Environment.SetEnvironmentVariable("TORDARIX_BULK_UNIT", unit);
            WinUsbStream.Provider = WinUsbStream.PluggedProvider();
        }

        static IBulkUSBDevice Connect(string unit)
        {
            Plug(unit);
            var device = new IBulkUSBDevice();
            Assert.True(device.Connect());
            return device;
        }

        /// <summary>The stand-in unit's ramcode image of a module: its name, then a 0 byte.</summary>
        static byte[] Ramcode(M5_RamcodeModule module) => Encoding.ASCII.GetBytes(module + "\0");

        static string Version(IBulkUSBDevice device, BulkUSBProcessors processor) => device.DeviceVersions[processor].Value.Major + "." + device.DeviceVersions[processor].Value.Minor;

        static string S3(uint address, params byte[] data)
        {
            byte[] record = new[] { (byte)(data.Length + 5), (byte)(address >> 24), (byte)(address >> 16), (byte)(address >> 8), (byte)address }.Concat(data).ToArray();
            return "S3" + BitConverter.ToString(record).Replace("-", "") + ((byte)~record.Sum(b => b)).ToString("X2") + "\r\n";
        }

        static string Hex(int address, params byte[] data)
        {
            byte[] record = new[] { (byte)data.Length, (byte)(address >> 8), (byte)address, (byte)0 }.Concat(data).ToArray();
            return ":" + BitConverter.ToString(record).Replace("-", "") + ((byte)-record.Sum(b => b)).ToString("X2") + "\n";
        }

        [Fact]
        public void ConnectsReadsVersionsAndReadsBackUpdatedFirmwareAndMasterVersion()
        {
            IBulkUSBDevice device = Connect("PassportMax 58004321");
            device.SetRamcodeModule(M5_RamcodeModule.FLASH, Ramcode(M5_RamcodeModule.FLASH));
            Assert.Equal(new[] { "2.3", "1.30", "1.0" }, new[] { BulkUSBProcessors.BOOT, BulkUSBProcessors.MAIN, BulkUSBProcessors.MASTER_VERSION }.Select(p => Version(device, p)));

            // Main program 1.31: the version pointer at 0x4020 and the record it points to.
            string version = S3(0x4100, 1, 0, 0, 0, 31, 0, 0, 0);
            string image = "S00600004844521B\r\n" + S3(0x4020, 0x00, 0x41, 0, 0) + version + "S70500000000FA\r\n";
            string damaged = image.Replace(version, version.Replace("1F000000", "20000000"));   // its checksum no longer fits
            Assert.Equal((int)ERROR_CODES.FAIL_WRITE, device.UpdateFirmware(BulkUSBProcessors.MAIN, Encoding.ASCII.GetBytes(damaged), null));
            Assert.Equal(0, device.UpdateFirmware(BulkUSBProcessors.MAIN, Encoding.ASCII.GetBytes(image), null));
            Assert.Equal(0, device.SetMasterVersion(3, 12));

            device.SetRamcodeModule(M5_RamcodeModule.FLASH, Ramcode(M5_RamcodeModule.FLASH));
            Assert.Equal("1.31", Version(device, BulkUSBProcessors.MAIN));
            Assert.Equal("3.12", Version(device, BulkUSBProcessors.MASTER_VERSION));
            device.Disconnect();
        }

        [Fact]
        public void LoadsTheLocationDatabaseAndReadsUserLocationsBack()
        {
            IBulkUSBDevice device = Connect("Max360BLE");
            Assert.True(device.HasDatabase);
            device.SetRamcodeModule(M5_RamcodeModule.GPS_FLASH, Ramcode(M5_RamcodeModule.GPS_FLASH));
            byte[] database = new byte[3000], read = null;
            new Random(3).NextBytes(database);

            Assert.Equal((int)UPDATE_CODES.UPDATE_SUCCESSFUL, device.LoadDefender(database, null));
            Assert.Equal(0, device.ReadUserLocations(ref read, null, null, false));
            Assert.Equal(database, read.Take(database.Length));
            Assert.True(read.Skip(database.Length).All(b => b == 0xFF));

            Assert.Equal(0, device.ReadUserLocations(ref read, null, false, true));
            Assert.Equal(2 * 0x10000, read.Length);
            Assert.True(read.Skip(5 * 8).All(b => b == 0xFF));                        // the unit's five user locations, the rest erased
        }

        [Fact]
        public void WrittenPreferencesReadBackAndBackUp()
        {
            IBulkUSBDevice device = Connect("SmartCordDW2");
            device.SetRamcodeModule(M5_RamcodeModule.FLASH, Ramcode(M5_RamcodeModule.FLASH));
            BulkPreference sensitivity = device.GetPreferences().Single(p => p.PrefType == PreferenceType.Sensitivity);
            Assert.Equal(new[] { "Auto", "AutoNox", "Highway" }, sensitivity.SupportedSettings.Select(s => s.Name));
            Assert.Equal(0u, sensitivity.Current);
            sensitivity.Current = 5;
            device.SetPreferences();

            string file = Path.GetTempFileName();
            device.BackupPreferences(file, 7);
            byte[] backup = File.ReadAllBytes(file);
            File.Delete(file);
            Assert.Equal(new byte[] { (byte)'E', (byte)'S', (byte)'C', 7, 1, 0, 0, 0, 5, 0, 0, 0 }, backup.Take(12));
            Assert.Equal(4 + 8 * device.GetPreferences().Length, backup.Length);
        }

        [Fact]
        public void BluetoothLEFirmwareGoesThroughLibbulkusbAndReadsBack()
        {
            IBulkUSBDevice device = Connect("ESC_iX");
            device.SetRamcodeModule(M5_RamcodeModule.BLUETOOTH_LE, Ramcode(M5_RamcodeModule.BLUETOOTH_LE));
            Assert.Equal("1.2", Version(device, BulkUSBProcessors.BLUETOOTH_LE));

            // An image from address 0 with version 3.4 in the configuration page (big-endian words at 0xC080).
            string hex = Hex(0, 1, 2, 3, 4) + Hex(0xC080, 0, 0, 0, 3, 0, 0, 0, 4) + ":00000001FF\n";
            Assert.Equal(0, device.UpdateFirmware(BulkUSBProcessors.BLUETOOTH_LE, Encoding.ASCII.GetBytes(hex), null));
            device.SetRamcodeModule(M5_RamcodeModule.BLUETOOTH_LE, Ramcode(M5_RamcodeModule.BLUETOOTH_LE));
            Assert.Equal("3.4", Version(device, BulkUSBProcessors.BLUETOOTH_LE));
        }
    }
}
