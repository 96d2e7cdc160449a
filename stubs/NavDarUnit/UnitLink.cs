// Stand-in for the Passport IQ and its native link (the unit's own native layer behind
// NavDarLibrary's DeviceIO), which cannot be had here. The unit is a folder, named by the
// environment variable NAVDAR_UNIT; DeviceIO loads this assembly when NAVDAR_LINK names it.
//
//   unit.ini             name, serial number and its date, SDK and lockout boot loader versions
//   fs/                  the unit's file system: \Windows\..., \Storage Card\... (names match
//                        without regard to case, as on the unit)
//   boot-flash.bin       data flash on chip select 0 (the application processor's image; its
//                        version is the 3 bytes before page NumPages - 2)
//   lockout-flash.bin    data flash on chip select 1
//   lockout-eeprom.bin   the lockout processor's EEPROM (its version at byte 21, the receiver's
//                        at byte 26)
//
// A folder without unit.ini is filled from the seed data in Seed.cs first. Everything the program
// writes stays in the folder. Flash, EEPROM and file calls need the unit unlocked with its serial
// number (one byte per digit), as Device_Unlock does; a reboot locks it again.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NavDarLibrary;

namespace NavDarUnit
{
    public class UnitLink : INavDarLink
    {
        // AT45DB041: 2048 pages of 264 bytes; status "ready" with its density bits.
        internal const int PAGE_SIZE = 264, PAGES = 2048, EEPROM_SIZE = 512;
        const byte FLASH_STATUS = 0x9C, MANUFACTURER_ID = 0x1F, DEVICE_ID = 0x24;
        const uint ERROR_PATH_NOT_FOUND = 3, ERROR_ALREADY_EXISTS = 0xB7;

        readonly string dir = Environment.GetEnvironmentVariable("NAVDAR_UNIT");
        readonly Dictionary<int, FileStream> handles = new Dictionary<int, FileStream>();
        int nextHandle = 1;
        bool connected, unlocked;
        uint eepromAddress;

        public Guid DeviceGUID { get { return new Guid("5b0f3e8a-41c2-4d7e-9a0e-3c1d2f6b7a90"); } }
        public bool Connected { get { return connected; } }

        bool Ready { get { return connected && unlocked; } }

        string Ini(string key)
        {
            foreach (string line in File.ReadAllLines(Path.Combine(dir, "unit.ini")))
                if (line.StartsWith(key + "="))
                    return line.Substring(key.Length + 1);
            return null;
        }

        public string FindDeviceName(string[] names)
        {
            if (string.IsNullOrEmpty(dir))
                return null;
            if (!File.Exists(Path.Combine(dir, "unit.ini")))
                Seed.Fill(dir);
            string name = Ini("Name");
            return names.FirstOrDefault(n => n == name);
        }

        public bool Open(string deviceName)
        {
            connected = FindDeviceName(new[] { deviceName }) != null;
            unlocked = false;
            return connected;
        }

        public bool Close()
        {
            foreach (FileStream f in handles.Values)
                f.Dispose();
            handles.Clear();
            bool was = connected;
            connected = unlocked = false;
            return was;
        }

        public bool Device_GetSDKVersion(ref byte major, ref ushort minor)
        {
            if (!connected)
                return false;
            string[] v = Ini("SDK").Split('.');
            major = byte.Parse(v[0]);
            minor = ushort.Parse(v[1]);
            return true;
        }

        byte[] SerialDigits() { return Ini("Serial").Select(c => (byte)(c - '0')).ToArray(); }

        public bool Device_Unlock(byte[] password)
        {
            if (!connected)
                return false;
            unlocked = password != null && password.SequenceEqual(SerialDigits());
            return unlocked;
        }

        // The unit restarts: open files are dropped and it is locked again.
        public bool Device_Reboot()
        {
            if (!connected)
                return false;
            foreach (FileStream f in handles.Values)
                f.Dispose();
            handles.Clear();
            unlocked = false;
            return true;
        }

        public bool Device_Close() { return Close(); }

        public bool Device_GetSerialNumber(ref byte[] serialNumber, ref byte[] serialNumberDate)
        {
            if (!connected)
                return false;
            serialNumber = SerialDigits();
            // A SYSTEMTIME: year, month, day of week, day, hour, minute, second, milliseconds.
            DateTime d = DateTime.Parse(Ini("SerialDate"), System.Globalization.CultureInfo.InvariantCulture);
            serialNumberDate = new[] { d.Year, d.Month, (int)d.DayOfWeek, d.Day, d.Hour, d.Minute, d.Second, d.Millisecond }
                .SelectMany(w => BitConverter.GetBytes((ushort)w)).ToArray();
            return true;
        }

        // ---- data flashes --------------------------------------------------------------------

        string FlashFile(int chipSelect)
        {
            return chipSelect == 0 ? Path.Combine(dir, "boot-flash.bin") : chipSelect == 1 ? Path.Combine(dir, "lockout-flash.bin") : null;
        }

        public byte[] DataFlashRead(int chipSelect, uint address, uint length)
        {
            string file = FlashFile(chipSelect);
            if (!Ready || file == null || address >= PAGES * PAGE_SIZE)
                return new byte[0];
            byte[] data = new byte[Math.Min(length, PAGES * PAGE_SIZE - address)];
            using (FileStream f = File.OpenRead(file))
            {
                f.Position = address;
                f.Read(data, 0, data.Length);
            }
            return data;
        }

        bool WriteFlash(int chipSelect, uint address, byte[] data)
        {
            string file = FlashFile(chipSelect);
            if (!Ready || file == null || address + data.Length > PAGES * PAGE_SIZE)
                return false;
            using (FileStream f = File.OpenWrite(file))
            {
                f.Position = address;
                f.Write(data, 0, data.Length);
            }
            return true;
        }

        static byte[] Erased(long length) { return Enumerable.Repeat((byte)0xFF, (int)length).ToArray(); }

        // A page program goes through the chip's buffer with its built-in erase: the whole page
        // is replaced, short data leaving the rest erased.
        public bool DataFlashWritePage(int chipSelect, uint page, uint pageSize, byte[] data)
        {
            byte[] buffer = Erased(pageSize);
            Array.Copy(data, buffer, Math.Min(data.Length, buffer.Length));
            return WriteFlash(chipSelect, page * pageSize, buffer);
        }

        public bool DataFlashErase(int chipSelect) { return WriteFlash(chipSelect, 0, Erased(PAGES * PAGE_SIZE)); }
        public bool DataFlashErase(int chipSelect, uint page, uint pageSize) { return WriteFlash(chipSelect, page * pageSize, Erased(pageSize)); }

        public bool DataFlashGetStatus(int chipSelect, ref byte status)
        {
            if (!Ready || FlashFile(chipSelect) == null)
                return false;
            status = FLASH_STATUS;
            return true;
        }

        public bool DataFlashGetID(int chipSelect, ref DeviceIO.DATAFLASH_ID id)
        {
            if (!Ready || FlashFile(chipSelect) == null)
                return false;
            id.ManufacturerID = MANUFACTURER_ID;
            id.DeviceID1 = DEVICE_ID;
            return true;
        }

        // ---- lockout processor (its boot loader: EEPROM with an address that steps per byte) --

        string EepromFile { get { return Path.Combine(dir, "lockout-eeprom.bin"); } }

        public bool LockoutSetAddress(uint wordAddress)
        {
            if (!Ready || wordAddress * 2 >= EEPROM_SIZE)
                return false;
            eepromAddress = wordAddress * 2;
            return true;
        }

        public bool LockoutReadEEPROM(ref byte data)
        {
            if (!Ready || eepromAddress >= EEPROM_SIZE)
                return false;
            data = File.ReadAllBytes(EepromFile)[eepromAddress++];
            return true;
        }

        public bool LockoutWriteEEPROM(byte data)
        {
            if (!Ready || eepromAddress >= EEPROM_SIZE)
                return false;
            byte[] eeprom = File.ReadAllBytes(EepromFile);
            eeprom[eepromAddress++] = data;
            File.WriteAllBytes(EepromFile, eeprom);
            return true;
        }

        public bool LockoutEraseEEPROM()
        {
            if (!Ready)
                return false;
            File.WriteAllBytes(EepromFile, Erased(EEPROM_SIZE));
            return true;
        }

        public bool LockoutBootloaderVersion(ref byte version)
        {
            if (!Ready)
                return false;
            version = byte.Parse(Ini("Bootloader"));
            return true;
        }

        public bool LockoutSignature(ref byte[] signature)
        {
            if (!Ready)
                return false;
            string hex = Ini("Signature");
            signature = Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
            return true;
        }

        // The processor's program is not kept; a chip erase (EESAVE not set) clears its EEPROM too.
        public bool LockoutChipErase() { return LockoutEraseEEPROM(); }

        public bool LockoutSync() { return Ready; }

        // ---- file system ---------------------------------------------------------------------

        // The host path of a device path: each part matched without regard to case.
        string HostPath(string devicePath)
        {
            string path = Path.Combine(dir, "fs");
            foreach (string part in devicePath.Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string found = Directory.Exists(path)
                    ? Directory.GetFileSystemEntries(path).Select(Path.GetFileName).FirstOrDefault(n => string.Equals(n, part, StringComparison.OrdinalIgnoreCase))
                    : null;
                path = Path.Combine(path, found ?? part);
            }
            return path;
        }

        public int FileCreate(string devicePath, uint access, uint share, uint creation, uint flagsAndAttributes)
        {
            if (!Ready || string.IsNullOrEmpty(devicePath))
                return -1;
            string path = HostPath(devicePath);
            FileAccess fileAccess = (access & (uint)NavDarDevice.FILE_ACCESS.WRITE) != 0
                ? ((access & (uint)NavDarDevice.FILE_ACCESS.READ) != 0 ? FileAccess.ReadWrite : FileAccess.Write)
                : FileAccess.Read;
            FileMode mode;
            switch ((NavDarDevice.CREATION_DISPOSITION)creation)
            {
                case NavDarDevice.CREATION_DISPOSITION.CREATE_NEW: mode = FileMode.CreateNew; break;
                case NavDarDevice.CREATION_DISPOSITION.CREATE_ALWAYS: mode = FileMode.Create; break;
                case NavDarDevice.CREATION_DISPOSITION.OPEN_EXISTING: mode = FileMode.Open; break;
                case NavDarDevice.CREATION_DISPOSITION.OPEN_ALWAYS: mode = FileMode.OpenOrCreate; break;
                case NavDarDevice.CREATION_DISPOSITION.TRUNCATE_EXISTING: mode = FileMode.Truncate; break;
                default: return -1;
            }
            if (Directory.Exists(path))
                return -1;
            try
            {
                handles[nextHandle] = new FileStream(path, mode, fileAccess, (FileShare)(share & 3));
                return nextHandle++;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException) { return -1; }
        }

        public bool FileSeek(int handle, uint count, uint origin)
        {
            if (!handles.ContainsKey(handle))
                return false;
            handles[handle].Seek(count, (SeekOrigin)origin);
            return true;
        }

        public bool FileDelete(string devicePath)
        {
            string path = HostPath(devicePath);
            if (!Ready || !File.Exists(path))
                return false;
            File.Delete(path);
            return true;
        }

        public bool FileRead(int handle, uint length, ref byte[] data, ref uint bytesRead)
        {
            if (!handles.ContainsKey(handle) || !handles[handle].CanRead)
                return false;
            if (data == null || data.Length < length)
                data = new byte[length];
            bytesRead = (uint)handles[handle].Read(data, 0, (int)length);
            return true;
        }

        public bool FileWrite(int handle, byte[] data, ref uint bytesWritten)
        {
            if (!handles.ContainsKey(handle) || !handles[handle].CanWrite)
                return false;
            handles[handle].Write(data, 0, data.Length);
            handles[handle].Flush();
            bytesWritten = (uint)data.Length;
            return true;
        }

        public bool FileClose(int handle)
        {
            if (!handles.ContainsKey(handle))
                return false;
            handles[handle].Dispose();
            handles.Remove(handle);
            return true;
        }

        public bool DirectoryCreate(string devicePath, ref uint lastError)
        {
            if (!Ready)
                return false;
            string path = HostPath(devicePath);
            if (Directory.Exists(path) || File.Exists(path))
                lastError = ERROR_ALREADY_EXISTS;
            else if (!Directory.Exists(Path.GetDirectoryName(path)))
                lastError = ERROR_PATH_NOT_FOUND;
            else
            {
                Directory.CreateDirectory(path);
                return true;
            }
            return false;
        }

        // As RemoveDirectory: only an empty directory goes.
        public bool DirectoryDelete(string devicePath)
        {
            string path = HostPath(devicePath);
            if (!Ready || !Directory.Exists(path) || Directory.EnumerateFileSystemEntries(path).Any())
                return false;
            Directory.Delete(path);
            return true;
        }
    }
}
