using System;
using System.IO;

namespace NavDarLibrary
{
    /// <summary>
    /// The native link to a Passport IQ: the unit's commands, its two data flashes, the lockout
    /// processor's boot loader and its file system. DeviceIO.CreateLink chooses the one in use.
    /// </summary>
    public interface INavDarLink
    {
        Guid DeviceGUID { get; }
        bool Connected { get; }

        /// <summary>
        /// The first of the names under which a unit is present, or null.
        /// </summary>
        string FindDeviceName(string[] names);
        bool Open(string deviceName);
        bool Close();

        bool Device_GetSDKVersion(ref byte major, ref ushort minor);
        bool Device_Unlock(byte[] password);
        bool Device_Reboot();
        bool Device_Close();
        bool Device_GetSerialNumber(ref byte[] serialNumber, ref byte[] serialNumberDate);

        // Chip select 0 is the boot flash, 1 the lockout flash; addresses are byte addresses.
        byte[] DataFlashRead(int chipSelect, uint address, uint length);
        bool DataFlashWritePage(int chipSelect, uint page, uint pageSize, byte[] data);
        bool DataFlashErase(int chipSelect);
        bool DataFlashErase(int chipSelect, uint page, uint pageSize);
        bool DataFlashGetStatus(int chipSelect, ref byte status);
        bool DataFlashGetID(int chipSelect, ref DeviceIO.DATAFLASH_ID id);

        bool LockoutSetAddress(uint wordAddress);
        bool LockoutReadEEPROM(ref byte data);
        bool LockoutWriteEEPROM(byte data);
        bool LockoutEraseEEPROM();
        bool LockoutBootloaderVersion(ref byte version);
        bool LockoutSignature(ref byte[] signature);
        bool LockoutChipErase();
        bool LockoutSync();

        // Win32 file semantics: a handle above 0, access/share/creation values as in CreateFile.
        int FileCreate(string devicePath, uint access, uint share, uint creation, uint flagsAndAttributes);
        bool FileSeek(int handle, uint count, uint origin);
        bool FileDelete(string devicePath);
        bool FileRead(int handle, uint length, ref byte[] data, ref uint bytesRead);
        bool FileWrite(int handle, byte[] data, ref uint bytesWritten);
        bool FileClose(int handle);
        bool DirectoryCreate(string devicePath, ref uint lastError);
        bool DirectoryDelete(string devicePath);
    }

    /// <summary>
    /// Device input/output of a NavDarDevice: the calls of the native link, plus whole-page reads
    /// and file copies between the unit and the host built from them.
    /// </summary>
    public class DeviceIO
    {
        public struct DATAFLASH_ID
        {
            public byte ManufacturerID;
            public byte DeviceID1;
        }

        /// <summary>
        /// The plug point of the native link. The unit's own native layer is not in the sources,
        /// so by default there is no link: no unit is found and every call fails. Another link is
        /// plugged in by assigning this before a NavDarDevice is made, or by naming an assembly
        /// that holds one in the environment variable NAVDAR_LINK.
        /// </summary>
        public static Func<INavDarLink> CreateLink = LinkFromEnvironment;

        private static INavDarLink LinkFromEnvironment()
        {
            string path = Environment.GetEnvironmentVariable("NAVDAR_LINK");
            if (!string.IsNullOrEmpty(path))
                foreach (Type type in System.Reflection.Assembly.LoadFrom(path).GetExportedTypes())
                    if (typeof(INavDarLink).IsAssignableFrom(type) && !type.IsAbstract)
                        return (INavDarLink)Activator.CreateInstance(type);
            return new NoLink();
        }

        private const uint COPY_CHUNK = 0x10000;

        private INavDarLink link;

        public DeviceIO()
        {
            link = CreateLink();
        }

        public bool Connected { get { return link.Connected; } }
        public Guid DeviceGUID { get { return link.DeviceGUID; } }

        public string FindDeviceName(string[] names) { return link.FindDeviceName(names); }

        /// <summary>
        /// Opens the first unit present under one of the names.
        /// </summary>
        public bool InitializeConnection(string[] names)
        {
            string name = link.FindDeviceName(names);
            return !string.IsNullOrEmpty(name) && link.Open(name);
        }

        public bool CloseConnection() { return link.Close(); }

        public bool Device_GetSDKVersion(ref byte major, ref ushort minor) { return link.Device_GetSDKVersion(ref major, ref minor); }
        public bool Device_Unlock(byte[] password) { return link.Device_Unlock(password); }
        public bool Device_Reboot() { return link.Device_Reboot(); }
        public bool Device_Close() { return link.Device_Close(); }
        public bool Device_GetSerialNumber(ref byte[] serialNumber, ref byte[] serialNumberDate) { return link.Device_GetSerialNumber(ref serialNumber, ref serialNumberDate); }

        public byte[] DataFlashRead(int chipSelect, uint address, uint length) { return link.DataFlashRead(chipSelect, address, length); }

        /// <summary>
        /// One whole page: pageSize bytes from byte address page * pageSize.
        /// </summary>
        public byte[] DataFlashReadPage(int chipSelect, uint page, uint pageSize) { return link.DataFlashRead(chipSelect, page * pageSize, pageSize); }

        public bool DataFlashWritePage(int chipSelect, uint page, uint pageSize, byte[] data) { return link.DataFlashWritePage(chipSelect, page, pageSize, data); }
        public bool DataFlashErase(int chipSelect) { return link.DataFlashErase(chipSelect); }
        public bool DataFlashErase(int chipSelect, uint page, uint pageSize) { return link.DataFlashErase(chipSelect, page, pageSize); }
        public bool DataFlashGetStatus(int chipSelect, ref byte status) { return link.DataFlashGetStatus(chipSelect, ref status); }
        public bool DataFlashGetID(int chipSelect, ref DATAFLASH_ID id) { return link.DataFlashGetID(chipSelect, ref id); }

        public bool LockoutSetAddress(uint wordAddress) { return link.LockoutSetAddress(wordAddress); }
        public bool LockoutReadEEPROM(ref byte data) { return link.LockoutReadEEPROM(ref data); }
        public bool LockoutWriteEEPROM(byte data) { return link.LockoutWriteEEPROM(data); }
        public bool LockoutEraseEEPROM() { return link.LockoutEraseEEPROM(); }
        public bool LockoutBootloaderVersion(ref byte version) { return link.LockoutBootloaderVersion(ref version); }
        public bool LockoutSignature(ref byte[] signature) { return link.LockoutSignature(ref signature); }
        public bool LockoutChipErase() { return link.LockoutChipErase(); }
        public bool LockoutSync() { return link.LockoutSync(); }

        public int FileCreate(string devicePath, uint access, uint share, uint creation, uint flagsAndAttributes) { return link.FileCreate(devicePath, access, share, creation, flagsAndAttributes); }
        public bool FileSeek(int handle, uint count, uint origin) { return link.FileSeek(handle, count, origin); }
        public bool FileDelete(string devicePath) { return link.FileDelete(devicePath); }
        public bool FileRead(int handle, uint length, ref byte[] data, ref uint bytesRead) { return link.FileRead(handle, length, ref data, ref bytesRead); }
        public bool FileWrite(int handle, byte[] data, ref uint bytesWritten) { return link.FileWrite(handle, data, ref bytesWritten); }
        public bool FileClose(int handle) { return link.FileClose(handle); }
        public bool DirectoryCreate(string devicePath, ref uint lastError) { return link.DirectoryCreate(devicePath, ref lastError); }
        public bool DirectoryDelete(string devicePath) { return link.DirectoryDelete(devicePath); }

        /// <summary>
        /// Reads a whole file of the unit; bytesRead is its length.
        /// </summary>
        public bool FileCopyFromDevice(string devicePath, ref byte[] data, ref uint bytesRead)
        {
            int handle = link.FileCreate(devicePath, (uint)NavDarDevice.FILE_ACCESS.READ, (uint)NavDarDevice.FILE_SHARE.READ,
                (uint)NavDarDevice.CREATION_DISPOSITION.OPEN_EXISTING, (uint)NavDarDevice.FILE_ATTRIBUTES.NORMAL);
            if (handle < 1)
                return false;
            try
            {
                MemoryStream file = new MemoryStream();
                while (true)
                {
                    byte[] chunk = new byte[COPY_CHUNK];
                    uint read = 0;
                    if (!link.FileRead(handle, COPY_CHUNK, ref chunk, ref read))
                        return false;
                    if (read == 0)
                        break;
                    file.Write(chunk, 0, (int)read);
                }
                data = file.ToArray();
                bytesRead = (uint)data.Length;
                return true;
            }
            finally
            {
                link.FileClose(handle);
            }
        }

        /// <summary>
        /// Copies a file of the unit to hostPath; fileSize is its length.
        /// </summary>
        public bool FileCopyFromDevice(string devicePath, string hostPath, ref uint fileSize)
        {
            byte[] data = null;
            uint read = 0;
            if (!FileCopyFromDevice(devicePath, ref data, ref read))
                return false;
            File.WriteAllBytes(hostPath, data);
            fileSize = read;
            return true;
        }

        /// <summary>
        /// Writes data as the whole of a file of the unit, replacing one that is there.
        /// </summary>
        public bool FileCopyToDevice(string devicePath, byte[] data, ref uint bytesWritten)
        {
            int handle = link.FileCreate(devicePath, (uint)NavDarDevice.FILE_ACCESS.WRITE, (uint)NavDarDevice.FILE_SHARE.NONE,
                (uint)NavDarDevice.CREATION_DISPOSITION.CREATE_ALWAYS, (uint)NavDarDevice.FILE_ATTRIBUTES.NORMAL);
            if (handle < 1)
                return false;
            try
            {
                return link.FileWrite(handle, data, ref bytesWritten) && bytesWritten == data.Length;
            }
            finally
            {
                link.FileClose(handle);
            }
        }

        /// <summary>
        /// Copies the host file at hostPath to the unit; fileSize is its length.
        /// </summary>
        public bool FileCopyToDevice(string devicePath, string hostPath, ref uint fileSize, ref uint bytesWritten)
        {
            if (!File.Exists(hostPath))
                return false;
            byte[] data = File.ReadAllBytes(hostPath);
            fileSize = (uint)data.Length;
            return FileCopyToDevice(devicePath, data, ref bytesWritten);
        }

        /// <summary>
        /// No native link: finds no unit and fails every call.
        /// </summary>
        private class NoLink : INavDarLink
        {
            public Guid DeviceGUID { get { return Guid.Empty; } }
            public bool Connected { get { return false; } }
            public string FindDeviceName(string[] names) { return null; }
            public bool Open(string deviceName) { return false; }
            public bool Close() { return false; }
            public bool Device_GetSDKVersion(ref byte major, ref ushort minor) { return false; }
            public bool Device_Unlock(byte[] password) { return false; }
            public bool Device_Reboot() { return false; }
            public bool Device_Close() { return false; }
            public bool Device_GetSerialNumber(ref byte[] serialNumber, ref byte[] serialNumberDate) { return false; }
            public byte[] DataFlashRead(int chipSelect, uint address, uint length) { return new byte[0]; }
            public bool DataFlashWritePage(int chipSelect, uint page, uint pageSize, byte[] data) { return false; }
            public bool DataFlashErase(int chipSelect) { return false; }
            public bool DataFlashErase(int chipSelect, uint page, uint pageSize) { return false; }
            public bool DataFlashGetStatus(int chipSelect, ref byte status) { return false; }
            public bool DataFlashGetID(int chipSelect, ref DATAFLASH_ID id) { return false; }
            public bool LockoutSetAddress(uint wordAddress) { return false; }
            public bool LockoutReadEEPROM(ref byte data) { return false; }
            public bool LockoutWriteEEPROM(byte data) { return false; }
            public bool LockoutEraseEEPROM() { return false; }
            public bool LockoutBootloaderVersion(ref byte version) { return false; }
            public bool LockoutSignature(ref byte[] signature) { return false; }
            public bool LockoutChipErase() { return false; }
            public bool LockoutSync() { return false; }
            public int FileCreate(string devicePath, uint access, uint share, uint creation, uint flagsAndAttributes) { return -1; }
            public bool FileSeek(int handle, uint count, uint origin) { return false; }
            public bool FileDelete(string devicePath) { return false; }
            public bool FileRead(int handle, uint length, ref byte[] data, ref uint bytesRead) { return false; }
            public bool FileWrite(int handle, byte[] data, ref uint bytesWritten) { return false; }
            public bool FileClose(int handle) { return false; }
            public bool DirectoryCreate(string devicePath, ref uint lastError) { return false; }
            public bool DirectoryDelete(string devicePath) { return false; }
        }
    }
}
