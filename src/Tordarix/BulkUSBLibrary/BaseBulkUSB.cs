/*
 * Drives firmware updates, location-database transfers, preference access and version queries for
 * a bulk USB device. Each operation loads a ramcode module into device RAM through the Bootloader,
 * runs a loader object over the same PassportStream, and then leaves ramcode. Module images are
 * registered first with SetRamcodeModule or LoadRamcodeModule and looked up by key, so an
 * operation whose module was never registered throws KeyNotFoundException; some methods catch it
 * as an error code and others let it propagate. Firmware goes through LoadProcessor, location
 * operations are gated by HasDatabase and use GPS_FLASH with a PFlashLoader, and preferences live
 * in a cached list whose order matches the device's 4-byte EEPROM slots. The flash and database
 * operations record whether ramcode was loaded and exit it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Tordarix.BulkUSBLibrary
{
    /// <summary>
    /// Base for the bulk USB device drivers. Every device operation loads a ramcode module at
    /// RAMCODE_LOAD_ADDRESS, talks to it through a loader built on the same stream, and exits
    /// ramcode when done.
    /// </summary>
    internal abstract class BaseBulkUSB
    {
        #region constants

        /// <summary>
        /// Every LoadRamModule call in this class passes this one address. No method here chooses
        /// another load address, so the module that was loaded most recently is the one the next
        /// loader talks to.
        /// </summary>
        protected const int RAMCODE_LOAD_ADDRESS = 0x20000000;

        /// <summary>
        /// Used only as the lower bound of the range check in GetSupportedPreferences, which
        /// decides whether the EEPROM preference pointer points into the main program area or
        /// counts as not stored.
        /// </summary>
        protected const int MAIN_BASE_ADDRESS = 0x00004000;
        /// <summary>
        /// Size of every packet buffer in this class. Internal-flash writes, database writes and
        /// all reads split data into chunks of at most this many bytes, so 2500 bytes go as 1024,
        /// 1024 and 452.
        /// </summary>
        protected const int MAX_PACKET_SIZE = 1024;
        /// <summary>
        /// Fixed byte offset of the database area in the GPS flash. It is used when the flash
        /// reports the old info layout (sector_size of zero), and by ReadAllDatabase and the
        /// two-array LoadAllData whatever the layout is.
        /// </summary>
        protected const int DATABASE_ADDRESS = 0x01F80000;
        /// <summary>
        /// Flash offset that ReadDatabase reads from in place of its computed start when userBackup
        /// is true. The byte count still comes from the user or database sector count.
        /// </summary>
        protected const int USER_BACKUP_DATABASE_ADDRESS = 0x00FC0000;


        /// <summary>
        /// Address of the version word that GetBootVersion and the ANTENNA_BOOT case of GetVersion
        /// read. The word is split into two 16-bit halves, major first.
        /// </summary>
        protected const int BOOTLOADER_VERSION = 0x00000200;
        /// <summary>
        /// Address of a 4-byte pointer to the main program's version record.
        /// GetSupportedPreferences follows it only when the EEPROM holds no usable preference
        /// pointer.
        /// </summary>
        protected const int MAIN_VERSION = 0x00004020;
        /// <summary>
        /// Address of the pointer to the antenna version record, read through the bootloader in the
        /// ANTENNA case of GetVersion.
        /// </summary>
        protected const int ANT_VERSION = 0x00001820;
        protected const int SERIAL_NUMBER_ADDRESS = 0x000001E0;
        /* eeprom defines */
        protected const int EEPROM_REVISION_0 = 0x00000000;
        protected const int EEPROM_REVISION_1 = 0x00000001;
        /// <summary>
        /// EEPROM words at the major and minor revision offsets hold the overall version.
        /// GetOverallVersion reads them and SetOverallVersion writes them, each as a full 32-bit
        /// word.
        /// </summary>
        protected const int EEPROM_MAJOR_REVISION_OFFSET = 0x00000008;
        protected const int EEPROM_MINOR_REVISION_OFFSET = 0x0000000C;
        /// <summary>
        /// Offset of the number of 12-byte preference records. It is read together with the pointer
        /// stored at EEPROM_PREF_SUPPORT_POINTER_OFFSET, and it is only used when that pointer
        /// passes the range check.
        /// </summary>
        protected const int EEPROM_PREF_SUPPORT_COUNT_OFFSET = 0x00000014;
        protected const int EEPROM_PREF_SUPPORT_POINTER_OFFSET = 0x00000018;
        /// <summary>
        /// First 4-byte preference value slot. Slot i sits at this offset plus 4*i in
        /// LoadPreferences, SavePreferences and SetPreferenceDefaults, so index 22 is at 0x24 + 88
        /// = 0x7C.
        /// </summary>
        protected const int EEPROM_PREFERENCES_OFFSET = 0x00000024;

        /*Receiver Software Version */
        protected const int RECEIVER_BOOT_VERSION = 0x0000F000;
        /// <summary>
        /// This and RECEIVER_BOOT_VERSION above are bootloader addresses of 4-byte version words.
        /// GetVersion reads them in big-endian order for the RECEIVER and RECEIVER_BOOT processors.
        /// </summary>
        protected const int RECEIVER_VERSION = 0x0000EE84;

        #region Defined Bits

        /// <summary>
        /// Single-bit masks used to test the supported-settings word of each preference record and
        /// as setting values for bitmask preferences. BIT31 needs unchecked because 0x80000000 does
        /// not fit in a signed int.
        /// </summary>
        protected const int BIT0 = (0x00000001);
        protected const int BIT1 = (0x00000002);
        protected const int BIT2 = (0x00000004);
        protected const int BIT3 = (0x00000008);
        protected const int BIT4 = (0x00000010);
        protected const int BIT5 = (0x00000020);
        protected const int BIT6 = (0x00000040);
        protected const int BIT7 = (0x00000080);
        protected const int BIT8 = (0x00000100);
        protected const int BIT9 = (0x00000200);
        protected const int BIT10 = (0x00000400);
        protected const int BIT11 = (0x00000800);
        protected const int BIT12 = (0x00001000);
        protected const int BIT13 = (0x00002000);
        protected const int BIT14 = (0x00004000);
        protected const int BIT15 = (0x00008000);
        protected const int BIT16 = (0x00010000);
        protected const int BIT17 = (0x00020000);
        protected const int BIT18 = (0x00040000);
        protected const int BIT19 = (0x00080000);
        protected const int BIT20 = (0x00100000);
        protected const int BIT21 = (0x00200000);
        protected const int BIT22 = (0x00400000);
        protected const int BIT23 = (0x00800000);
        protected const int BIT24 = (0x01000000);
        protected const int BIT25 = (0x02000000);
        protected const int BIT26 = (0x04000000);
        protected const int BIT27 = (0x08000000);
        protected const int BIT28 = (0x10000000);
        protected const int BIT29 = (0x20000000);
        protected const int BIT30 = (0x40000000);
        protected const int BIT31 = (unchecked((int)0x80000000));
        #endregion

        #endregion

        /// <summary>
        /// One stream shared by the Bootloader and by every loader object created here. Open and
        /// Close act on it, and all ramcode traffic, loading included, passes through it.
        /// </summary>
        protected PassportStream _port;
        /// <summary>
        /// Built once in the constructor on the same stream. Every ramcode load and exit in this
        /// class goes through this object, as do the raw version reads.
        /// </summary>
        protected Bootloader _boot;

        /// <summary>
        /// Module images keyed by module. Operations index the dictionary directly, so the image
        /// must be registered before the first call that needs it; only ClearTrustedDevices and
        /// HasDatabase test for the key first.
        /// </summary>
        protected Dictionary<M5_RamcodeModule, byte[]> _dictRamcodeModules = new Dictionary<M5_RamcodeModule, byte[]>();
        /// <summary>
        /// Versions is keyed by processor. A processor's presence in the map, not its value, is
        /// what IsUpdateable checks.
        /// </summary>
        protected Dictionary<BulkUSBProcessors, VERSION_INFO?> _dictVersions = new Dictionary<BulkUSBProcessors, VERSION_INFO?>();
        /// <summary>
        /// Cached preference list whose positions match the device's EEPROM slots.
        /// GetSupportedPreferences fills it once, and RestorePreferences clears it to force a new
        /// fetch.
        /// </summary>
        protected List<BulkPreference> _preferences = new List<BulkPreference>();
        /// <summary>
        /// Set from the stream's own Open result. Close and CloseDevice check it, so both do
        /// nothing unless Open succeeded, and a second Close after the first is a no-op.
        /// </summary>
        protected bool _blOpen;
        /// <summary>
        /// Backs HasBluetooth. Nothing in this class assigns it, so it reads false unless a derived
        /// class sets it.
        /// </summary>
        protected bool blBTExists;
        private IntPtr device;
        public string SERIAL_PREFIX;

        /// <summary>
        /// The constructor does not open the stream. Open does that, and the bootloader built here
        /// works over whatever state the stream is in.
        /// </summary>
        public BaseBulkUSB(PassportStream stream)
        {            
            _port = stream;
            _boot = new Bootloader(stream);
        }

        /// <summary>
        /// The setter replaces the whole map, so entries added earlier through the getter are lost.
        /// LoadProcessor accepts only processors present in the current map.
        /// </summary>
        public Dictionary<BulkUSBProcessors, VERSION_INFO?> Versions { get { return _dictVersions; } set { _dictVersions = value; } }

        /// <summary>
        /// Returns the live dictionary rather than a copy. Modules added or removed through it are
        /// seen at once by HasDatabase and by every later operation.
        /// </summary>
        public Dictionary<M5_RamcodeModule, byte[]> Ramcode { get { return _dictRamcodeModules; } }

        /// <summary>
        /// Location-database operations are allowed only once a GPS_FLASH ramcode module has been
        /// supplied. Otherwise they return UNKNOWN.
        /// </summary>
        public bool HasDatabase { get { return _dictRamcodeModules.ContainsKey(M5_RamcodeModule.GPS_FLASH); } }

        public bool HasBluetooth { get { return blBTExists; } }

        public bool Cancel { get; set; }

        #region Port Interface
        /// <summary>
        /// The stored flag mirrors what the stream reports, so a failed open leaves Close and
        /// CloseDevice with nothing to do.
        /// </summary>
        public bool Open()
        {
            _blOpen = _port.Open();
            return _blOpen;
        }

        /// <summary>
        /// The stream is only closed when Open had succeeded. Clearing the flag afterwards makes
        /// repeated calls safe no-ops, and the stream can still be reopened with Open.
        /// </summary>
        public void Close()
        {
            if (_blOpen)
            {
                _port.Close();
                _blOpen = false;
            }
        }

        /// <summary>
        /// Unlike Close, this also disposes the stream, so the object cannot reopen it afterwards.
        /// </summary>
        public void CloseDevice()
        {
            // Nothing happens when the stream was never opened. In that case the stream is not
            // disposed either.
            if (_blOpen)
            {
                _port.Close();
                if (_port != null)
                    _port.Dispose();
                _blOpen = false;
            }
        }
        #endregion

        #region Ramcode

        /// <summary>
        /// Replaces any image already stored for the module. Nothing is sent to the device; the
        /// image is only used by the next operation that loads this module.
        /// </summary>
        public void SetRamcodeModule(M5_RamcodeModule module, byte[] ramcode)
        {
            _dictRamcodeModules[module] = ramcode;
        }

        /// <summary>
        /// The module is stored first, so later operations can reload it from the dictionary by
        /// key.
        /// </summary>
        public bool LoadRamcodeModule(M5_RamcodeModule module, byte[] ramcode)
        {
            // Unlike the other operations, this method leaves the module running. Nothing here
            // calls ExitRamcode, so Reset or ResetBoot has to end the session.
            SetRamcodeModule(module, ramcode);
            // Every module is loaded at the same RAM address, so only one can be active at a time.
            return _boot.LoadRamModule(_dictRamcodeModules[module], RAMCODE_LOAD_ADDRESS);
        }                               
        #endregion

        #region Generic BulkUSB Commands

        #region Reset Commands
        /// <summary>
        /// The device leaves Ramcode and goes back to temporary Flash boot process.  This allows
        /// the device to be updated once again after loading program into Flash
        /// </summary>
        /// <returns></returns>
        public bool Reset()
        {
            // Both reset methods send the same ExitRamcode request. Only this one passes the
            // bootloader's result back to the caller.
            return _boot.ExitRamcode();
        }
        
        /// <summary>
        /// The device leaves Ramcode and goes back to permanent Flash boot process.  This differs 
        /// from Reset in that a single update to the main program will force a device reset
        /// </summary>
        public void ResetBoot()
        {
            // The ExitRamcode result is dropped, so this method cannot tell the caller whether
            // leaving ramcode worked.
            _boot.ExitRamcode();
        }
        #endregion
        #endregion

        #region Generic Functions
        /// <summary>
        /// Erases both internal flash regions page by page through a loader whose ramcode the
        /// caller has already loaded. Progress counts erased bytes against the combined length of
        /// the two regions. Any page failure or exception returns false at once, and pages already
        /// erased stay erased.
        /// </summary>
        private bool EraseInternalFlash(FlashLoader loader, InternalFlashInfo info, DataHandler ProgressHandler)
        {
            bool usingRamcode = false;
            int addr;
            try
            {
                // Region bounds and page sizes come from the flash info that FlashLoader holds for
                // the running ramcode. They are not checked against each other here.
                int flash1_Start = info.flash1_StartAddress;
                int flash1_End = info.flash1_EndAddress;
                int flash2_Start = info.flash2_StartAddress;
                int flash2_End = info.flash2_EndAddress;

                addr = flash1_Start;
                // Progress covers both regions as one total. It assumes the end addresses are
                // exclusive, since the loops stop before them.
                int size = (flash1_End - flash1_Start) + (flash2_End - flash2_Start);
                int erased = 0;
                if (ProgressHandler != null)
                    ProgressHandler(ProcessMessages.Erasing, erased, size);

                // The address steps by whole pages. A region whose length is not a page multiple
                // still erases the page that holds its last byte.
                while (addr < flash1_End)
                {
                    // One failing page aborts the whole erase with false. LoadInternalFlash then
                    // returns FAIL_ERASE before any byte of the image is written.
                    if (!loader.ErasePage(addr))
                        return false;
                    // With a page size of 2048 and a region from 0x4000 to 0x9000, pages at
                    // 0x4000, 0x4800 and so on up to 0x8800 are erased: ten pages, 20480 bytes.
                    addr += info.flash1_PageSize;
                    // erased grows by whole pages, so it can run past size when a region's length
                    // is not a page multiple. The report after both loops sets progress to exactly
                    // size.
                    erased += info.flash1_PageSize;
                    if (ProgressHandler != null)
                        ProgressHandler(ProcessMessages.Erasing, erased, size);
                }

                // If the second region's start and end are both zero, the loop below never runs,
                // because 0 < 0 is false. Only the first region is then erased.
                addr = flash2_Start;

                if (ProgressHandler != null)
                    ProgressHandler(ProcessMessages.Erasing, erased, size);

                while (addr < flash2_End)
                {
                    if (!loader.ErasePage(addr))
                        return false;
                    addr += info.flash2_PageSize;
                    erased += info.flash2_PageSize;

                    if (ProgressHandler != null)
                        ProgressHandler(ProcessMessages.Erasing, erased, size);
                }

                // Progress is forced to completion here, whatever total erased reached in the
                // loops.
                if (ProgressHandler != null)
                    ProgressHandler(ProcessMessages.Erasing, size, size);
            }
            catch(Exception)
            {
				// An exception from the loader becomes a plain false, which the caller reports as
				// FAIL_ERASE like any failed page.
				return false;
			} 
			finally 
			{
				if (usingRamcode)
					_boot.ExitRamcode();
			}
            return true;
        }

        /// <summary>
        /// Programs an S19 image into the internal flash behind the given ramcode module. The steps
        /// are parse, load ramcode, erase both regions, write each region in 1024-byte packets, and
        /// initialise EEPROM when the module is FLASH. Failures map to FAILED_TO_LOAD_RAM,
        /// FAIL_ERASE or FAIL_WRITE, and the finally block exits ramcode whenever it is still
        /// loaded.
        /// </summary>
        protected ERROR_CODES LoadInternalFlash(byte[] data, DataHandler ProgressHandler,
            M5_RamcodeModule ramcode)
        {
            bool usingRamcode = false;
            S19File s19;
            try
            {
                s19 = new S19File(data);
                // The S19 image is parsed before the ramcode is loaded. A bad image is caught and
                // reported as FAIL_WRITE without the device leaving its current state.
                usingRamcode = _boot.LoadRamModule(_dictRamcodeModules[ramcode], RAMCODE_LOAD_ADDRESS);
                // A failed load returns before anything else happens. usingRamcode is still false,
                // so the finally block sends no ExitRamcode.
                if (!usingRamcode)
                    return ERROR_CODES.FAILED_TO_LOAD_RAM;
                string eep = System.IO.Path.GetTempFileName();

                // The loader is created only after the ramcode is running. Its FlashInfo supplies
                // the region bounds and page sizes that both the erase and the filtering use.
                FlashLoader loader = new FlashLoader(_port);
                InternalFlashInfo Info = loader.FlashInfo;

                // The erase comes before any write, so a failed erase returns FAIL_ERASE with the
                // image untouched on the device.
                if (!EraseInternalFlash(loader, Info, ProgressHandler))
                    return ERROR_CODES.FAIL_ERASE;

                // The image is split by the two flash ranges the ramcode reports. Records outside
                // both ranges are not written.
                FilteredDataSet flash1 = s19.FilteredData((uint)Info.flash1_StartAddress, (uint)Info.flash1_EndAddress);
                FilteredDataSet flash2 = s19.FilteredData((uint)Info.flash2_StartAddress, (uint)Info.flash2_EndAddress);

                byte[] f1Data = flash1.data;
                byte[] f2Data = flash2.data;
                // The first region is written from the lowest address present in the filtered
                // data, not from the region start.
                int addr = (int)flash1.baseAddress;
                // ttlSize counts only image bytes, not region sizes. With 3000 bytes in region one
                // and 1000 in region two, progress is reported against 4000.
                int ttlSize = f1Data.Length + f2Data.Length;
                int progressed = 0;
                // write the first chip 1k at a time
                int offset = 0;
                int numToWrite = f1Data.Length;
                // A single buffer is reused for every packet. Each Write is told count, so bytes
                // left over from an earlier, longer packet sit beyond count.
                byte[] buffer = new byte[MAX_PACKET_SIZE];
                if (ProgressHandler != null)
                    ProgressHandler(ProcessMessages.Writing, 0, ttlSize);
                while (numToWrite > 0)
                {
                    // For 2500 bytes starting at 0x4000, this writes 1024 bytes at 0x4000, then
                    // 1024 at 0x4400, then 452 at 0x4800.
                    int count = Math.Min(MAX_PACKET_SIZE, numToWrite);
                    Array.Copy(f1Data, offset, buffer, 0, count);
                    // A short write, where the loader reports fewer bytes than requested, ends the
                    // update with FAIL_WRITE. Flash already written stays as it is, and the
                    // finally block exits ramcode.
                    if (loader.Write(addr, buffer, count) != count)
                        return ERROR_CODES.FAIL_WRITE;
                    addr += count;
                    numToWrite -= count;
                    offset += count;
                    progressed += count;
                    if (ProgressHandler != null)
                        ProgressHandler(ProcessMessages.Writing, progressed, ttlSize);
                }
                // A second region is written only when the flash reports nonzero start and end
                // addresses.
                if (Info.flash2_StartAddress != 0 && Info.flash2_EndAddress != 0)
                {
                    // As with the first region, writing starts at the lowest address found in the
                    // filtered data for the second region.
                    addr = (int)flash2.baseAddress;
                    numToWrite = f2Data.Length;
                    offset = 0;
                    if (ProgressHandler != null)
                        ProgressHandler(ProcessMessages.Writing, progressed, ttlSize);
                    while (numToWrite > 0)
                    {
                        int count = Math.Min(MAX_PACKET_SIZE, numToWrite);
                        Array.Copy(f2Data, offset, buffer, 0, count);
                        if (loader.Write(addr, buffer, count) != count)
                            return ERROR_CODES.FAIL_WRITE;
                        addr += count;
                        numToWrite -= count;
                        offset += count;
                        progressed += count;
                        if (ProgressHandler != null)
                            ProgressHandler(ProcessMessages.Writing, progressed, ttlSize);
                    }
                }
                if (ProgressHandler != null)
                    ProgressHandler(ProcessMessages.Writing, ttlSize, ttlSize);

                // Only for the main FLASH module, a successful EEPROM init is followed by leaving
                // ramcode at once. The flag is then cleared so the finally block does not exit a
                // second time.
                if (ramcode == M5_RamcodeModule.FLASH)
                {
                    // If InitEEPROM fails, ramcode stays loaded and the finally block exits it
                    // instead. The method still returns OK in that case.
                    if (loader.InitEEPROM())
                    {
                        _boot.ExitRamcode();
                        usingRamcode = false;
                    }
                }
                System.IO.File.Delete(eep);
            }
            catch (Exception)
            {
				// Any exception, whether from S19 parsing, a missing module key or the transport,
				// is reported as FAIL_WRITE.
				return ERROR_CODES.FAIL_WRITE;
			} 
			finally 
			{
				if (usingRamcode)
					_boot.ExitRamcode();
			}
            return ERROR_CODES.OK;
        }

        /// <summary>
        /// Writes a raw image, not an S19 file, to an external flash chip through the given
        /// ramcode. The chip is erased in full first and then written from address 0. Erase
        /// progress is shown only as 0 and 100 of 100 because EraseChip is a single call.
        /// </summary>
        protected ERROR_CODES LoadExternalFlash(byte[] data, DataHandler ProgressHandler,
            M5_RamcodeModule ramcode)
        {
            bool usingRamcode = false;
            try
            {
                usingRamcode = _boot.LoadRamModule(_dictRamcodeModules[ramcode], RAMCODE_LOAD_ADDRESS);
                if (!usingRamcode)
                    return ERROR_CODES.FAILED_TO_LOAD_RAM;

                XFlashLoader loader = new XFlashLoader(_port);
                // Only pageSize from this info is used below. The chip size is not compared with
                // data.Length before writing.
                XFlashInfo Info = loader.GetFlashInfo();
                if (ProgressHandler != null)
                    ProgressHandler(ProcessMessages.Erasing, 0, 100);
                // The whole external chip is erased before writing, so any image shorter than the
                // chip leaves the rest erased.
                if (!loader.EraseChip())
                    return ERROR_CODES.FAIL_ERASE;
                if (ProgressHandler != null)
                    ProgressHandler(ProcessMessages.Erasing, 100, 100);

                // addr is both the offset into data and the chip address, so byte i of the image
                // lands at chip address i.
                int addr = 0;
                int ttlWrite = data.Length;
                byte[] buffer = new byte[MAX_PACKET_SIZE];

                // An empty image skips the loop and returns OK, leaving the chip erased.
                while (addr < data.Length)
                {
                    // Writes go one page at a time into a MAX_PACKET_SIZE buffer, so the reported
                    // page size must not exceed 1024. A larger page throws inside Array.Copy, and
                    // the method returns FAIL_VALIDATE.
                    int count = Math.Min((int)Info.pageSize, ttlWrite);
                    Array.Copy(data, addr, buffer, 0, count);
                    // With a 256-byte page and a 600-byte image, pages go to 0, 256 and 512 with
                    // 256, 256 and 88 bytes.
                    if (loader.WritePage(addr, buffer, count) != count)
                        return ERROR_CODES.FAIL_WRITE;
                    addr += count;
                    ttlWrite -= count;
                    if (ProgressHandler != null)
                        ProgressHandler(ProcessMessages.Writing, addr, data.Length);
                }
                if (ProgressHandler != null)
                    ProgressHandler(ProcessMessages.Writing, data.Length, data.Length);
            }
            catch (Exception)
            {
				// Any exception, a missing module key included, becomes FAIL_VALIDATE here, unlike
				// the FAIL_WRITE of LoadInternalFlash.
				return ERROR_CODES.FAIL_VALIDATE;
			}
			finally
			{
				if (usingRamcode)
					_boot.ExitRamcode();
			}
            return ERROR_CODES.OK;
        }

        /// <summary>
        /// Updates the GPS module by loading the GPS ramcode and handing the whole image to a GPS
        /// loader. The loader's result is returned unchanged.
        /// </summary>
        protected ERROR_CODES LoadGPS(byte[] data, DataHandler ProgressHandler)
        {
            // This ramcode load is outside the try, so a failed load returns without calling
            // ExitRamcode.
            if (!_boot.LoadRamModule(_dictRamcodeModules[M5_RamcodeModule.GPS], RAMCODE_LOAD_ADDRESS))
                return ERROR_CODES.FAILED_TO_LOAD_RAM;

            ERROR_CODES eRetVal = ERROR_CODES.OK;
            // There is no catch. An exception from the GPS loader propagates to the caller of
            // LoadProcessor after the finally block has exited ramcode.
            try
            {
                GPS loader = new GPS(_port, ProgressHandler,null);
                // GPS loading runs at 115200; Bluetooth uses 57600. The ramcode is always exited
                // afterwards, even when Load throws.
                eRetVal = loader.Load(data, 115200);
            }
            finally
            {
                _boot.ExitRamcode();
            }
            return eRetVal;
        }        
        /// <summary>
        /// Same shape as LoadGPS, but with the BLUETOOTH module and a Bluetooth loader at 57600. A
        /// missing BLUETOOTH key throws before any device traffic.
        /// </summary>
        protected ERROR_CODES LoadBluetooth(byte[] data, DataHandler ProgressHandler)
        {
            // A failed load returns before the try, so no ExitRamcode is sent for a module that
            // never started.
            if (!_boot.LoadRamModule(_dictRamcodeModules[M5_RamcodeModule.BLUETOOTH], RAMCODE_LOAD_ADDRESS))
                return ERROR_CODES.FAILED_TO_LOAD_RAM;

            ERROR_CODES eRetVal = ERROR_CODES.OK;
            try
            {
                Bluetooth loader = new Bluetooth(_port, ProgressHandler);
                eRetVal = loader.Load(data, 57600);
            }
            finally
            {
                _boot.ExitRamcode();
            }
            return eRetVal;
        }

        /// <summary>
        /// Loads the BLUETOOTH_LE ramcode over the stream, then writes through a BluetoothLE loader
        /// at 57600. Ramcode is exited even when the loader throws, and that exception is not
        /// caught.
        /// </summary>
        protected ERROR_CODES LoadBluetoothLE(byte[] data, DataHandler ProgressHandler)
        {
            if (!_boot.LoadRamModule(_dictRamcodeModules[M5_RamcodeModule.BLUETOOTH_LE], RAMCODE_LOAD_ADDRESS))
                return ERROR_CODES.FAILED_TO_LOAD_RAM;

            ERROR_CODES eRetVal = ERROR_CODES.OK;
            try
            {
                // The BLE loader is built from the native device handle, not from the stream that
                // the other loaders use.
                BluetoothLE loader = new BluetoothLE(device);
                eRetVal = loader.Load(data, 57600);
            }
            finally
            {
                _boot.ExitRamcode();
            }
            return eRetVal;
        }

        /// <summary>
        /// Clears the paired devices of the Bluetooth module through the BLUETOOTH ramcode; false
        /// when the model has no Bluetooth module or the link to it does not come up.
        /// </summary>
        public bool ClearTrustedDevices(BulkUSBProgressDG progress)
        {
            // ContainsKey is checked first, so a model without a BLUETOOTH module returns false
            // instead of throwing, unlike LoadBluetooth. A failed load also returns false without
            // an exit.
            if (!_dictRamcodeModules.ContainsKey(M5_RamcodeModule.BLUETOOTH)
                || !_boot.LoadRamModule(_dictRamcodeModules[M5_RamcodeModule.BLUETOOTH], RAMCODE_LOAD_ADDRESS))
                return false;

            // The loader is created outside the try, so the finally block always has an object to
            // close.
            Bluetooth loader = new Bluetooth(_port, null);
            try
            {
                // Short-circuit evaluation skips ClearTrustedDevices when Open fails. Close and
                // ExitRamcode still run in the finally block either way.
                return loader.Open() && loader.ClearTrustedDevices(progress);
            }
            finally
            {
                // Close is issued first, while the BLUETOOTH ramcode is still loaded, and only
                // then is ramcode left.
                loader.Close();
                _boot.ExitRamcode();
            }
        }

        /// <summary>
        /// Erases the GPS flash with a single EraseChip call through the GPS_FLASH ramcode.
        /// Progress is reported only as 0 of 1 and then 1 of 1.
        /// </summary>
        protected ERROR_CODES EraseWholeDatabase(DataHandler ProgressHandler)
        {
            bool usingRamcode = false;
            try
            {
                usingRamcode = _boot.LoadRamModule(_dictRamcodeModules[M5_RamcodeModule.GPS_FLASH], RAMCODE_LOAD_ADDRESS);
                if (!usingRamcode)
                    return ERROR_CODES.FAILED_TO_LOAD_RAM;

                if (ProgressHandler != null)
                    ProgressHandler(ProcessMessages.Erasing, 0, 1);

                PFlashLoader loader = new PFlashLoader(_port);
                // A whole-chip erase gets a port timeout of 300000, against 5000 for the
                // sector-by-sector erases.
                loader.PortTimeout = 300000;
                // A chip erase that reports false returns FAIL_ERASE, while an exception returns
                // FAIL_VALIDATE through the catch below.
                if (!loader.EraseChip())
                    return ERROR_CODES.FAIL_ERASE;

                if (ProgressHandler != null)
                    ProgressHandler(ProcessMessages.Erasing, 1, 1);
            }
            catch (Exception)
            {
				return ERROR_CODES.FAIL_VALIDATE;
			}
			finally
			{
				if (usingRamcode)
					_boot.ExitRamcode();
			}
            return ERROR_CODES.OK;
        }

        /// <summary>
        /// Erases every sector of the GPS flash one at a time. The sector count and size come from
        /// whichever info layout the device reports. Sector i starts at i times the sector size, so
        /// with 4096-byte sectors sector 3 is at 12288.
        /// </summary>
        protected ERROR_CODES EraseDatabase(DataHandler ProgressHandler)
        {
            bool usingRamcode = false;
            try
            {
                usingRamcode = _boot.LoadRamModule(_dictRamcodeModules[M5_RamcodeModule.GPS_FLASH], RAMCODE_LOAD_ADDRESS);
                if (!usingRamcode)
                    return ERROR_CODES.FAILED_TO_LOAD_RAM;

                PFlashLoader loader = new PFlashLoader(_port);
                loader.PortTimeout = 5000;
                // Both info queries run on every call. The new one wins whenever its sector_size
                // is nonzero, for both the count and the offsets.
                OldPFlashInfo Info = loader.GetOFlashInfo();
                PFlashInfo NewInfo = loader.GetFlashInfo();

                long offset = 0;
                int count;
                // A nonzero sector_size in the new info marks a device that reports the new
                // layout. Otherwise the old info block is used.
                if (NewInfo.sector_size > 0)
                    count = NewInfo.num_sectors;
                else
                    count = (int)Info.numberOfSectors;
                for (int i = 0; i < count; i++)
                {
                    if (ProgressHandler != null)
                        ProgressHandler(ProcessMessages.Erasing, i, count);
                    // This uses the same sector_size test as the count above, so the count and the
                    // offsets always come from one layout.
                    if (NewInfo.sector_size > 0)
                        offset = NewInfo.sector_size * i;
                    else 
                        offset = Info.sectorSize * i;
                    // The offset is cast to int before it is sent. An erase that reports false
                    // throws, which the catch turns into FAIL_ERASE, and later sectors are left
                    // unerased.
                    if (!loader.EraseSector((int)offset))
                        throw new Exception("GPSFlashsector erase failed at " + (i).ToString());
                }
                if (ProgressHandler != null)
                    ProgressHandler(ProcessMessages.Erasing, count, count);
            }
            catch (Exception)
            {
				return ERROR_CODES.FAIL_ERASE;
			}
			finally
			{
				if (usingRamcode)
					_boot.ExitRamcode();
			}
            return ERROR_CODES.OK;            
        }

        /// <summary>
        /// Erases either the user sectors or the database sectors of the GPS flash, chosen by
        /// userDB. The count and start offset come from the new info layout when its sector_size is
        /// nonzero and from the old one otherwise.
        /// </summary>
        protected ERROR_CODES EraseDatabase(bool userDB, DataHandler ProgressHandler)
        {
            bool usingRamcode = false;
            try
            {
                usingRamcode = _boot.LoadRamModule(_dictRamcodeModules[M5_RamcodeModule.GPS_FLASH], RAMCODE_LOAD_ADDRESS);
                if (!usingRamcode)
                    return ERROR_CODES.FAILED_TO_LOAD_RAM;

                PFlashLoader loader = new PFlashLoader(_port);
                loader.PortTimeout = 5000;
                OldPFlashInfo Info = loader.GetOFlashInfo();
                PFlashInfo NewInfo = loader.GetFlashInfo();
                int count = 0;
                long offset = 0;

                // User sectors are counted from offset 0, and database sectors follow separately
                // below.
                if (userDB)
                {
                    if (NewInfo.sector_size > 0)
                        count = NewInfo.user_count;
                    else
                        count = (int)Info.userSectors;

                    // With the new layout and 4096-byte sectors, user sectors 0, 1 and 2 are
                    // erased at offsets 0, 4096 and 8192.
                    for (int i = 0; i < count; i++)
                    {
                        if (ProgressHandler != null)
                            ProgressHandler(ProcessMessages.Erasing, i, count);
                        if (NewInfo.sector_size > 0)
                            offset = NewInfo.sector_size * i;
                        else
                            offset = Info.sectorSize * i;
                        if (!loader.EraseSector((int)offset))
                            throw new Exception("GPSFlashsector erase failed at " + (i).ToString());
                    }
                }
                else
                {
                    if (NewInfo.sector_size > 0)
                        count = NewInfo.database_count;
                    else
                        count = (int)Info.dataSectors;

                    for (int i = 0; i < count; i++)
                    {
                        if (ProgressHandler != null)
                            ProgressHandler(ProcessMessages.Erasing, i, count);
                        // Database sectors begin at sector database_start. Sector i is at
                        // sector_size * (database_start + i).
                        if (NewInfo.sector_size > 0)
                            offset = (int)(NewInfo.sector_size * (NewInfo.database_start + i));
                        else
                            offset = DATABASE_ADDRESS + Info.sectorSize * i;

                        // In the old layout with 4096-byte sectors, database sector 2 is at
                        // DATABASE_ADDRESS + 8192, which is 0x01F82000.
                        if (!loader.EraseSector((int)offset))
                            throw new Exception("GPSFlashsector erase failed at " + (i).ToString());
                    }
                }
                if (ProgressHandler != null)
                    ProgressHandler(ProcessMessages.Erasing, count, count);
            }
            catch (Exception)
            {
				// Both a thrown sector failure and any other exception end as FAIL_ERASE, and the
				// finally block still exits ramcode.
				return ERROR_CODES.FAIL_ERASE;
			}
			finally
			{
				if (usingRamcode)
					_boot.ExitRamcode();
			}
            return ERROR_CODES.OK;
        }

        /// <summary>
        /// Writes a database image to the GPS flash in 1024-byte packets, starting at the database
        /// area. This method does not erase that area first.
        /// </summary>
        protected ERROR_CODES LoadDatabase(byte[] data, DataHandler ProgressHandler)
        {
            bool usingRamcode = false;
            try
            {
                usingRamcode = _boot.LoadRamModule(_dictRamcodeModules[M5_RamcodeModule.GPS_FLASH], RAMCODE_LOAD_ADDRESS);
                if (!usingRamcode)
                    return ERROR_CODES.FAILED_TO_LOAD_RAM;

                PFlashLoader loader = new PFlashLoader(_port);

                OldPFlashInfo Info = loader.GetOFlashInfo();
                PFlashInfo NewInfo = loader.GetFlashInfo();
                // Here addr indexes the source array and offset is the flash address, the reverse
                // of how LoadUser uses the two names.
                int addr = 0;
                int offset = 0;

                // Newer flash info gives the database start as a sector index. With sector_size
                // 4096 and database_start 512, writing starts at 0x200000. Older info uses the
                // fixed DATABASE_ADDRESS.
                if (NewInfo.sector_size > 0)
                    offset = NewInfo.database_start * (int)NewInfo.sector_size;
                else
                {
                    offset = DATABASE_ADDRESS;
                }

                int ttlWrite = data.Length;
                byte[] buffer = new byte[MAX_PACKET_SIZE];

                while (ttlWrite > 0)
                {
                    // Progress is reported before each packet, so the last report inside the loop
                    // is one packet short. The report after the loop completes it.
                    if (ProgressHandler != null)
                        ProgressHandler(ProcessMessages.Writing_Locations, addr, data.Length);
                    int count = Math.Min(MAX_PACKET_SIZE, ttlWrite);
                    Array.Copy(data, addr, buffer, 0, count);
                    // With 2500 bytes and a start of 0x200000, the packets land at 0x200000,
                    // 0x200400 and 0x200800 with 1024, 1024 and 452 bytes.
                    if (loader.WritePage(offset, buffer, count) != count)
                        return ERROR_CODES.FAIL_WRITE;
                    offset += count;
                    ttlWrite -= count;
                    addr += count;
                }
                if (ProgressHandler != null)
                    ProgressHandler(ProcessMessages.Writing_Locations, data.Length, data.Length);
            }
            catch (Exception)
            {
				return ERROR_CODES.FAIL_VALIDATE;
			}
			finally
			{
				if (usingRamcode)
					_boot.ExitRamcode();
			}
            return ERROR_CODES.OK;
        }


        /// <summary>
        /// Writes the user image twice in a row from flash address 0, first copy and then second
        /// copy, through the GPS_FLASH ramcode, without erasing first. A 4096-byte image thus fills
        /// 0 to 8191.
        /// </summary>
        protected ERROR_CODES LoadUser(byte[] data, DataHandler ProgressHandler)
        {
            bool usingRamcode = false;
            try
            {
                usingRamcode = _boot.LoadRamModule(_dictRamcodeModules[M5_RamcodeModule.GPS_FLASH], RAMCODE_LOAD_ADDRESS);
                if (!usingRamcode)
                    return ERROR_CODES.FAILED_TO_LOAD_RAM;

                // The user data is written twice back to back, so progress is measured against
                // twice its length.
                int ttlData = data.Length * 2;

                PFlashLoader loader = new PFlashLoader(_port);
                OldPFlashInfo Info = loader.GetOFlashInfo();
                PFlashInfo NewInfo = loader.GetFlashInfo();
                // addr is the flash address and keeps counting across both loops. This is what
                // places the second copy right after the first.
                int addr = 0;
                
                //user data base
                int ttlWrite = 0;
                int offset = 0;
                ttlWrite = data.Length;

                byte[] buffer = new byte[MAX_PACKET_SIZE];
                if (ProgressHandler != null)
                    ProgressHandler(ProcessMessages.Writing, addr, ttlData);

                while (ttlWrite > 0)
                {
                    if (ProgressHandler != null)
                        ProgressHandler(ProcessMessages.Writing_Locations, offset, ttlData);
                    int count = Math.Min(MAX_PACKET_SIZE, ttlWrite);
                    Array.Copy(data, offset, buffer, 0, count);
                    if (loader.WritePage(addr, buffer, count) != count)
                        return ERROR_CODES.FAIL_WRITE;
                    addr += count;
                    ttlWrite -= count;
                    offset += count;
                }
                // offset1 restarts at 0 so the same source bytes are read again, while addr keeps
                // advancing on the device.
                int offset1 = 0;

                ttlWrite = data.Length;
                buffer = new byte[MAX_PACKET_SIZE];
                // The second copy starts at the address where the first one ended. With 8192 bytes
                // of data, it is written to 8192 to 16383.
                while (ttlWrite > 0)
                {
                    if (ProgressHandler != null)
                        ProgressHandler(ProcessMessages.Writing_Locations, offset1 + offset, ttlData);
                    int count = Math.Min(MAX_PACKET_SIZE, ttlWrite);
                    Array.Copy(data, offset1, buffer, 0, count);
                    if (loader.WritePage(addr, buffer, count) != count)
                        return ERROR_CODES.FAIL_WRITE;
                    addr += count;
                    ttlWrite -= count;
                    offset1 += count;
                }
                if( ProgressHandler != null )
                    ProgressHandler(ProcessMessages.Writing_Locations, ttlData, ttlData);
            }
            catch (Exception)
            {
				return ERROR_CODES.FAIL_VALIDATE;
			}
			finally
			{
				if (usingRamcode)
					_boot.ExitRamcode();
			}
            return ERROR_CODES.OK;
        }

        /// <summary>
        /// Reads the whole user area or the whole database area of the GPS flash in 1024-byte
        /// packets and returns it through data. The size comes from the sector geometry, not from
        /// the content stored there.
        /// </summary>
        protected ERROR_CODES ReadDatabase(ref byte[] data, bool userDB, DataHandler ProgressHandler, 
            bool? userBackup=null)
        {
            bool usingRamcode = false;
            try
            {
                usingRamcode = _boot.LoadRamModule(_dictRamcodeModules[M5_RamcodeModule.GPS_FLASH], RAMCODE_LOAD_ADDRESS);
                if (!usingRamcode)
                    return ERROR_CODES.FAILED_TO_LOAD_RAM;

                PFlashLoader loader = new PFlashLoader(_port);
                OldPFlashInfo Info = loader.GetOFlashInfo();
                PFlashInfo NewInfo = loader.GetFlashInfo();
                int addr = 0;
                // The user area starts at 0 and the database at DATABASE_ADDRESS, or at sector
                // database_start when the new flash info is reported. A userBackup of
                // true overrides either with USER_BACKUP_DATABASE_ADDRESS but keeps the size
                // chosen by userDB.
                int offset = userDB ? 0 : DATABASE_ADDRESS;
                int numBytes = 0;

                // The size is the sector size times the sector count. For example, 4096 * 64 =
                // 262144 bytes, read in 256 packets of 1024.
                if (NewInfo.sector_size > 0)
                {
                    // The product is computed in int. For example, 4096-byte sectors times 512
                    // database sectors gives 2097152 bytes.
                    numBytes = (int)NewInfo.sector_size * (userDB ? NewInfo.user_count : NewInfo.database_count);
                    if (!userDB)
                        offset = NewInfo.database_start * (int)NewInfo.sector_size;
                }
                else
                    numBytes = (int)Info.sectorSize * (userDB ? (int)Info.userSectors : (int)Info.dataSectors);

                if (userBackup.HasValue && userBackup.Value)
                    offset = USER_BACKUP_DATABASE_ADDRESS;

                int ttlRead = numBytes;
                List<byte> ldata = new List<byte>();
                // A size of zero, such as when the chosen sector count is 0, skips the loop and
                // returns an empty array with OK.
                while (ttlRead > 0)
                {
                    if (ProgressHandler != null)
                        ProgressHandler(ProcessMessages.Reading_Locations, addr, numBytes);
                    int count = Math.Min(MAX_PACKET_SIZE, ttlRead);
                    byte[] buffer = new byte[MAX_PACKET_SIZE];
                    // A short read returns FAIL_READ and leaves data as the caller passed it,
                    // because data is assigned only after the loop.
                    if (loader.ReadPage(offset, ref buffer, count) != count)
                        return ERROR_CODES.FAIL_READ;
                    // The full packet buffer is appended on every read.
                    ldata.AddRange(buffer);
                    offset += count;
                    ttlRead -= count;
                    addr += count;
                }
                if (ProgressHandler != null)
                    ProgressHandler(ProcessMessages.Reading_Locations, numBytes, numBytes);
                data = ldata.ToArray();
            }
            catch(Exception)
            {
				// An exception also leaves data unchanged and returns FAIL_VALIDATE, with ramcode
				// exited in the finally block.
				return ERROR_CODES.FAIL_VALIDATE;
			}
			finally
			{
				if (usingRamcode)
					_boot.ExitRamcode();
			}
            return ERROR_CODES.OK;
        }

        /// <summary>
        /// Reads the user area and then the database area in one GPS_FLASH ramcode session, so both
        /// arrays come from the same load. Progress runs across both reads as one total.
        /// </summary>
        protected ERROR_CODES ReadAllDatabase(ref byte[] data, ref byte[] userData, DataHandler ProgressHandler)
        {
            bool usingRamcode = false;
            try
            {
                usingRamcode = _boot.LoadRamModule(_dictRamcodeModules[M5_RamcodeModule.GPS_FLASH], RAMCODE_LOAD_ADDRESS);
                if (!usingRamcode)
                    return ERROR_CODES.FAILED_TO_LOAD_RAM;

                PFlashLoader loader = new PFlashLoader(_port);
                OldPFlashInfo Info = loader.GetOFlashInfo();
                PFlashInfo NewInfo = loader.GetFlashInfo();
                int addr = 0;
                int addrData = 0;
                int numBytesUser = 0;
                int numBytesData = 0;
                int addr1 = 0;
                // The two areas are read separately: the user area from 0 and the database from
                // DATABASE_ADDRESS. They fill userData and data respectively.
                int addr2 = DATABASE_ADDRESS;
                // Unlike ReadDatabase, this method never uses database_start. The database is read
                // from DATABASE_ADDRESS even when the new layout is reported.
                if (NewInfo.sector_size > 0)
                {
                    numBytesUser = (int)NewInfo.sector_size * (int)NewInfo.user_count;
                    numBytesData = (int)NewInfo.sector_size * (int)NewInfo.database_count;
                }
                else
                {
                    numBytesUser = (int)Info.sectorSize * (int)Info.userSectors;
                    numBytesData = (int)Info.sectorSize * (int)Info.dataSectors;
                }
                // The combined size is used only to scale one progress bar across both reads.
                int numBytes = numBytesUser + numBytesData;

                // With 4096-byte sectors, 16 user sectors and 48 database sectors, 65536 user
                // bytes are read first and then 196608 database bytes, out of 262144.
                int ttlRead = numBytesUser;
                List<byte> ldata = new List<byte>();
                while (ttlRead > 0)
                {
                    if (ProgressHandler != null)
                        ProgressHandler(ProcessMessages.Reading_Locations, addr, numBytes);

                    int count = Math.Min(MAX_PACKET_SIZE, ttlRead);
                    byte[] buffer = new byte[MAX_PACKET_SIZE];
                    if (loader.ReadPage(addr1, ref buffer, count) != count)
                        return ERROR_CODES.FAIL_READ;
                    ldata.AddRange(buffer);
                    addr1 += count;
                    ttlRead -= count;
                    addr += count;
                }
                // userData is assigned before the database read starts. A failure in the second
                // loop therefore returns with userData already replaced and data unchanged.
                userData = ldata.ToArray();

                //read the database


                ttlRead = numBytesData;
                ldata = new List<byte>();
                while (ttlRead > 0)
                {
                    if (ProgressHandler != null)
                        ProgressHandler(ProcessMessages.Reading_Locations, addrData + addr, numBytes);

                    int count = Math.Min(MAX_PACKET_SIZE, ttlRead);
                    byte[] buffer = new byte[MAX_PACKET_SIZE];
                    if (loader.ReadPage(addr2, ref buffer, count) != count)
                        return ERROR_CODES.FAIL_READ;
                    ldata.AddRange(buffer);
                    addr2 += count;
                    ttlRead -= count;
                    addrData += count;
                }
                data = ldata.ToArray();
                if (ProgressHandler != null)
                    ProgressHandler(ProcessMessages.Reading_Locations, numBytes, numBytes);
            }
			catch (Exception)
			{
				return ERROR_CODES.FAIL_VALIDATE;
			}
			finally
			{
				if (usingRamcode)
					_boot.ExitRamcode();
			}
            return ERROR_CODES.OK;
        }

        /// <summary>
        /// Reads the GPS flash from offset 0 for numberOfSectors times sectorSize bytes and returns
        /// all of it as one array.
        /// </summary>
        protected ERROR_CODES ReadAllDatabase(ref byte[] data, DataHandler ProgressHandler)
        {
            bool usingRamcode = false;
            try
            {
                usingRamcode = _boot.LoadRamModule(_dictRamcodeModules[M5_RamcodeModule.GPS_FLASH], RAMCODE_LOAD_ADDRESS);
                if (!usingRamcode)
                    return ERROR_CODES.FAILED_TO_LOAD_RAM;

                PFlashLoader loader = new PFlashLoader(_port);
                OldPFlashInfo Info = loader.GetOFlashInfo();
                PFlashInfo NewInfo = loader.GetFlashInfo();
                int addr = 0;
                int offset = 0;
                // Only the old info block is used for the size here. The whole flash is read from
                // offset 0.
                int numBytes = (int)(Info.sectorSize * Info.numberOfSectors);

                // When the old info reports zero sectors, the loop does not run and data becomes
                // an empty array with OK.
                int ttlRead = numBytes;
                List<byte> ldata = new List<byte>();
                while (ttlRead > 0)
                {
                    if (ProgressHandler != null)
                        ProgressHandler(ProcessMessages.Reading_Locations, addr, numBytes);

                    int count = Math.Min(MAX_PACKET_SIZE, ttlRead);
                    byte[] buffer = new byte[MAX_PACKET_SIZE];
                    // Reads advance one packet at a time from offset 0, so byte k of data comes
                    // from flash offset k.
                    if (loader.ReadPage(offset, ref buffer, count) != count)
                        return ERROR_CODES.FAIL_READ;
                    ldata.AddRange(buffer);
                    offset += count;
                    ttlRead -= count;
                    addr += count;
                }
                data = ldata.ToArray();
                if (ProgressHandler != null)
                    ProgressHandler(ProcessMessages.Reading_Locations, numBytes, numBytes);
            }
			catch (Exception)
			{
				return ERROR_CODES.FAIL_VALIDATE;
			}
			finally
			{
				if (usingRamcode)
					_boot.ExitRamcode();
			}
            return ERROR_CODES.OK;
        }

        /// <summary>
        /// In one GPS_FLASH ramcode session, writes the user image twice from address 0 and then
        /// the database image at DATABASE_ADDRESS. Nothing is erased beforehand.
        /// </summary>
        protected ERROR_CODES LoadAllData(byte[] userData, byte[] defenderData, DataHandler ProgressHandler)
        {
            bool usingRamcode = false;
            try
            {
                usingRamcode = _boot.LoadRamModule(_dictRamcodeModules[M5_RamcodeModule.GPS_FLASH], RAMCODE_LOAD_ADDRESS);
                if (!usingRamcode)
                    return ERROR_CODES.FAILED_TO_LOAD_RAM;

                PFlashLoader loader = new PFlashLoader(_port);
                OldPFlashInfo Info = loader.GetOFlashInfo();
                PFlashInfo NewInfo = loader.GetFlashInfo();

                // addr is the running flash address. It is shared by the two user copies and then
                // reset for the database.
                int addr = 0;

                int ttlData = 0;
                // The total comes from the whole flash geometry and is used only for progress. It
                // need not equal the number of bytes actually written.
                if (NewInfo.sector_size > 0)
                    ttlData = NewInfo.num_sectors * (int)NewInfo.sector_size;
                else
                {
                    ttlData = (int)Info.numberOfSectors * (int)Info.sectorSize;
                }

                //user data base
                int ttlWrite = 0;
                int offset = 0;
                // A null userData or defenderData throws at its Length, and the catch reports
                // FAIL_VALIDATE.
                ttlWrite = userData.Length;
                byte[] buffer = new byte[MAX_PACKET_SIZE];
                if (ProgressHandler != null)
                    ProgressHandler(ProcessMessages.Writing_Locations, 0, ttlData);

                // With 2048 bytes of user data, the first copy lands at 0 to 2047 and the second
                // at 2048 to 4095, because addr is not reset between the loops.
                while (ttlWrite > 0)
                {
                    if (ProgressHandler != null)
                        ProgressHandler(ProcessMessages.Writing_Locations, offset, ttlData);

                    int count = Math.Min(MAX_PACKET_SIZE, ttlWrite);
                    Array.Copy(userData, offset, buffer, 0, count);
                    if (loader.WritePage(addr, buffer, count) != count)
                        return ERROR_CODES.FAIL_WRITE;

                    addr += count;
                    ttlWrite -= count;
                    offset += count;
                }
                int offset1 = 0;

                // As in LoadUser, the user data is written a second time right after the first
                // copy. It starts at device offset 0.
                ttlWrite = userData.Length;
                buffer = new byte[MAX_PACKET_SIZE];
                while (ttlWrite > 0)
                {
                    if (ProgressHandler != null)
                        ProgressHandler(ProcessMessages.Writing_Locations, offset1 + offset, ttlData);

                    int count = Math.Min(MAX_PACKET_SIZE, ttlWrite);
                    Array.Copy(userData, offset1, buffer, 0, count);

                    if (loader.WritePage(addr, buffer, count) != count)
                        return ERROR_CODES.FAIL_WRITE;

                    addr += count;
                    ttlWrite -= count;
                    offset1 += count;
                }

                /*For Database ID*/
                int offset2 = 0;

                // Database data always goes to DATABASE_ADDRESS here, whatever the flash reports
                // about database_start.
                addr = DATABASE_ADDRESS;
                // Database bytes are taken from defenderData index 0. With 3000 bytes, the packets
                // go to DATABASE_ADDRESS, DATABASE_ADDRESS + 1024 and DATABASE_ADDRESS + 2048.
                ttlWrite = defenderData.Length;
                buffer = new byte[MAX_PACKET_SIZE];
                while (ttlWrite > 0)
                {
                    if (ProgressHandler != null)
                        ProgressHandler(ProcessMessages.Writing_Locations, offset2 + offset1 + offset, ttlData);

                    int count = Math.Min(MAX_PACKET_SIZE, ttlWrite);
                    Array.Copy(defenderData, offset2, buffer, 0, count);
                    if (loader.WritePage(addr, buffer, count) != count)
                        return ERROR_CODES.FAIL_WRITE;

                    addr += count;
                    ttlWrite -= count;
                    offset2 += count;
                }
                if (ProgressHandler != null)
                    ProgressHandler(ProcessMessages.Writing_Locations, ttlData, ttlData);
            }
            catch (Exception)
            {
				return ERROR_CODES.FAIL_VALIDATE;
			}
			finally
			{
				if (usingRamcode)
					_boot.ExitRamcode();
			}
            return ERROR_CODES.OK;
        }
        /// <summary>
        /// Writes one combined image byte for byte from flash address 0, with no duplication or
        /// relocation. Any user/database layout must already be present inside allData.
        /// </summary>
        protected ERROR_CODES LoadAllData(byte[] allData, DataHandler ProgressHandler)
        {
            bool usingRamcode = false;
            try
            {
                usingRamcode = _boot.LoadRamModule(_dictRamcodeModules[M5_RamcodeModule.GPS_FLASH], RAMCODE_LOAD_ADDRESS);
                if (!usingRamcode)
                    return ERROR_CODES.FAILED_TO_LOAD_RAM;

                PFlashLoader loader = new PFlashLoader(_port);
                OldPFlashInfo Info = loader.GetOFlashInfo();
                PFlashInfo NewInfo = loader.GetFlashInfo();

                int addr = 0;

                // As in the two-array overload, this total is the full flash size and only scales
                // progress.
                int ttlData = 0;
                if (NewInfo.sector_size > 0)
                {
                    ttlData = NewInfo.num_sectors * (int)NewInfo.sector_size;
                }
                else
                {
                    ttlData = (int)Info.numberOfSectors * (int)Info.sectorSize;
                }

                int ttlWrite = 0;
                int offset = 0;
                ttlWrite = allData.Length;
                byte[] buffer = new byte[MAX_PACKET_SIZE];
                if (ProgressHandler != null)
                    ProgressHandler(ProcessMessages.Writing_Locations, 0, ttlData);

                while (ttlWrite > 0)
                {
                    if (ProgressHandler != null)
                        ProgressHandler(ProcessMessages.Writing_Locations, offset, ttlData);

                    int count = Math.Min(MAX_PACKET_SIZE, ttlWrite);
                    Array.Copy(allData, offset, buffer, 0, count);
                    // Byte k of allData goes to flash address k. A short write stops with
                    // FAIL_WRITE and leaves the remainder unwritten.
                    if (loader.WritePage(addr, buffer, count) != count)
                        return ERROR_CODES.FAIL_WRITE;

                    addr += count;
                    ttlWrite -= count;
                    offset += count;
                }
                if (ProgressHandler != null)
                    ProgressHandler(ProcessMessages.Writing_Locations, ttlData, ttlData);
            }
            catch (Exception)
            {
				return ERROR_CODES.FAIL_VALIDATE;
			}
			finally
			{
				if (usingRamcode)
					_boot.ExitRamcode();
			}
            return ERROR_CODES.OK;
        }

        #endregion

        #region Quantum Preferences
        /// <summary>
        /// Throws, rather than returning an error code, when ramcode loading or any EEPROM access
        /// fails, because LoadPreferences throws on each failure.
        /// </summary>
        public BulkPreference[] GetPreferences()
        {
            // Every call reads current values from the device again, and the returned array is a
            // copy of the cached list.
            LoadPreferences();
            return _preferences.ToArray();
        }

        /// <summary>
        /// Builds the cached list of supported preferences in one of two ways. Either it reads
        /// 12-byte records from device flash, located through an EEPROM pointer, or, when that
        /// pointer is out of range, it takes a built-in table chosen by the main program's version.
        /// Entries are appended to _preferences, and its only caller runs it when the list is
        /// empty.
        /// </summary>
        private void GetSupportedPreferences()
        {
            // Stays 0.0 unless the version path below finds a pointer it can follow.
            VERSION_INFO version = new VERSION_INFO();

            // The FLASH ramcode must be loaded before EEPROM or flash access through FlashLoader.
            // The finally block always exits it, even if reading fails.
            if (!_boot.LoadRamModule(_dictRamcodeModules[M5_RamcodeModule.FLASH], RAMCODE_LOAD_ADDRESS))
                throw new Exception("Failed to load Flash ramcode module");

            try
            {
                FlashLoader flashLoader = new FlashLoader(_port);

                // The pointer and count live in EEPROM and must be read in EEPROM mode. That mode
                // is left before the preference records are read from flash.
                if (!flashLoader.EnableEEPROM(true))
                    throw new Exception("Failed to enable EEPROM mode");

                uint address = 0;
                uint supportedPrefCount = 0;

                // The pointer is read before the count. Both are needed to decide between the
                // stored table and the built-in tables.
                if (!flashLoader.ReadEEPROM(EEPROM_PREF_SUPPORT_POINTER_OFFSET, ref address))
                    throw new Exception("Failed to read preference support pointer");

                if (!flashLoader.ReadEEPROM(EEPROM_PREF_SUPPORT_COUNT_OFFSET, ref supportedPrefCount))
                    throw new Exception("Failed to read preference support count");

                if (!flashLoader.EnableEEPROM(false))
                    throw new Exception("Failed to exit EEPROM mode");

                // A pointer below MAIN_BASE_ADDRESS or above 0x1003FFFF is treated as not stored.
                // The supported set is then inferred from the main program's version instead of
                // being read from flash.
                if ((address < MAIN_BASE_ADDRESS) || (address > 0x1003FFFF))
                {
                    version.Major = 0;
                    version.Minor = 0;
                    // One 8-byte buffer serves both the 4-byte pointer read and the 8-byte version
                    // record read.
                    byte[] versionBuffer = new byte[8];

                    // on devices created before version 1.27, the location of the preferences was not stored in EEPROM
                    // to determine the supported preferences on these devices, we look at their revision to see which preferences
                    // were supported.
                    flashLoader.Read(MAIN_VERSION, ref versionBuffer, 4);
                    // MAIN_VERSION holds a pointer to the version record, not the version itself.
                    // A pointer of 0x00100000 or above is not followed, and the version stays 0.0.
                    // With minor 0, that selects the version 1 table.
                    address = BitConverter.ToUInt32(versionBuffer, 0);
                    if (address < 0x00100000)
                    {
                        flashLoader.Read((int)address, ref versionBuffer, 8);
                        // Both halves are uint32 values on the device, truncated to 16 bits.
                        version.Major = (ushort)BitConverter.ToUInt32(versionBuffer, 0);
                        version.Minor = (ushort)BitConverter.ToUInt32(versionBuffer, 4);
                    }

                    // monaco preference support:
                    // <=1.26 v1 prefs
                    // 1.27 == 2,1.28 == 2
                    // >=1.30 == 3
                    BulkPreference[] prefs = null;
                    // Only Minor is compared; Major is ignored. Minor 26 gives table 1, 27 or 28
                    // give table 2, and 29 or higher give table 3.
                    if (version.Minor < 27)
                        prefs = GetDefaultSupportedPreferences(1);
                    else if (version.Minor == 27 || version.Minor == 28)
                        prefs = GetDefaultSupportedPreferences(2);
                    else
                        prefs = GetDefaultSupportedPreferences(3);

                    // The table entries are appended as built. LoadPreferences then overwrites
                    // each Current with the EEPROM slot at the same index.
                    _preferences.AddRange(prefs);
                }
                else
                {
                    byte[] prefBuffer = new byte[12];
                    // Each record is 12 bytes: the preference type, the current setting and a
                    // supported-settings word, each a little-endian uint32. The pointer advances
                    // by 12 per record, for supportedPrefCount records.
                    for (int i = 0; i < supportedPrefCount; i++)
                    {
                        // A short read throws. The finally block still exits ramcode, and records
                        // added before the failure stay in _preferences, so the next
                        // LoadPreferences does not refetch the list.
                        if (flashLoader.Read((int)address, ref prefBuffer, 12) != 12)
                            throw new Exception("Failed to read from device flash");

                        // A pointer of 0x00008000 with a count of 3 reads records at 0x8000,
                        // 0x800C and 0x8018.
                        address += 12;
                        uint prefType = BitConverter.ToUInt32(prefBuffer, 0);
                        uint currentSetting = BitConverter.ToUInt32(prefBuffer, 4);
                        uint supportedSettings = BitConverter.ToUInt32(prefBuffer, 8);

                        // Current starts as the value in the flash record. LoadPreferences later
                        // overwrites it from EEPROM.
                        BulkPreference pref = new BulkPreference((PreferenceType)prefType, currentSetting);

                        // The switch only sets the name and lists the settings whose bit is set in
                        // supportedSettings. For example, a Sensitivity word of 0x21 offers Auto
                        // and Highway only.
                        switch ((PreferenceType)prefType)
                        {
                            case PreferenceType.Sensitivity:
                                pref.Name = "Sensitivity";
                                if ((supportedSettings & BIT0) != 0)
                                    pref.AddSetting("Auto", 0);
                                if ((supportedSettings & BIT1) != 0)
                                    pref.AddSetting("AutoNox", 1);
                                if ((supportedSettings & BIT2) != 0)
                                    pref.AddSetting("City", 2);
                                if ((supportedSettings & BIT3) != 0)
                                    pref.AddSetting("CityLox", 3);
                                if ((supportedSettings & BIT4) != 0)
                                    pref.AddSetting("CityNox", 4);
                                if ((supportedSettings & BIT5) != 0)
                                    pref.AddSetting("Highway", 5);
                                break;
                            case PreferenceType.Brightness:
                                pref.Name = "Brightness";
                                if ((supportedSettings & BIT0) != 0)
                                    pref.AddSetting("Dark", 0);
                                if ((supportedSettings & BIT1) != 0)
                                    pref.AddSetting("Minimum", 1);
                                if ((supportedSettings & BIT2) != 0)
                                    pref.AddSetting("Medium", 2);
                                if ((supportedSettings & BIT3) != 0)
                                    pref.AddSetting("Maximum", 3);
                                if ((supportedSettings & BIT4) != 0)
                                    pref.AddSetting("Auto", 4);
                                if ((supportedSettings & BIT5) != 0)
                                    pref.AddSetting("Last", 5);
                                break;
                            case PreferenceType.DarkMode:
                                pref.Name = "Dark Mode";
                                if ((supportedSettings & BIT0) != 0)
                                    pref.AddSetting("Standard", 0);
                                if ((supportedSettings & BIT1) != 0)
                                    pref.AddSetting("Full", 1);
                                break;
                            // Pilot checks nine bits, BIT0 to BIT8, so a word of 0x1FF offers all
                            // nine display modes.
                            case PreferenceType.Pilot:
                                pref.Name = "Pilot Mode";
                                if ((supportedSettings & BIT0) != 0)
                                    pref.AddSetting("FullWord", 0);
                                if ((supportedSettings & BIT1) != 0)
                                    pref.AddSetting("SingleLetter", 1);
                                if ((supportedSettings & BIT2) != 0)
                                    pref.AddSetting("LetterScanningDot", 2);
                                if ((supportedSettings & BIT3) != 0)
                                    pref.AddSetting("Symbol", 3);
                                if ((supportedSettings & BIT4) != 0)
                                    pref.AddSetting("SymbolScanningDot", 4);
                                if ((supportedSettings & BIT5) != 0)
                                    pref.AddSetting("ScanningSymbol", 5);
                                if ((supportedSettings & BIT6) != 0)
                                    pref.AddSetting("VehicleVoltage", 6);
                                if ((supportedSettings & BIT7) != 0)
                                    pref.AddSetting("VehicleSpeed", 7);
                                if ((supportedSettings & BIT8) != 0)
                                    pref.AddSetting("SpeedAndCompass", 8);
                                break;
                            case PreferenceType.PowerOnSequence:
                                pref.Name = "Power On Sequence";
                                if ((supportedSettings & BIT0) != 0)
                                    pref.AddSetting("Standard", 0);
                                if ((supportedSettings & BIT1) != 0)
                                    pref.AddSetting("Full", 1);
                                break;
                            case PreferenceType.MeterMode:
                                pref.Name = "Meter Mode";
                                if ((supportedSettings & BIT0) != 0)
                                    pref.AddSetting("Standard", 0);
                                if ((supportedSettings & BIT1) != 0)
                                    pref.AddSetting("ExpertThreat", 1);
                                if ((supportedSettings & BIT2) != 0)
                                    pref.AddSetting("SpecTech", 2);
                                if ((supportedSettings & BIT3) != 0)
                                    pref.AddSetting("Simple", 3);
                                break;
                            case PreferenceType.AutoMute:
                                pref.Name = "Auto Mute";
                                if ((supportedSettings & BIT0) != 0)
                                    pref.AddSetting("Off", 0);
                                if ((supportedSettings & BIT1) != 0)
                                    pref.AddSetting("On", 1);
                                break;
                            case PreferenceType.AudioTones:
                                pref.Name = "Audio Tones";
                                if ((supportedSettings & BIT0) != 0)
                                    pref.AddSetting("Standard", 0);
                                if ((supportedSettings & BIT1) != 0)
                                    pref.AddSetting("Loud", 1);
                                if ((supportedSettings & BIT2) != 0)
                                    pref.AddSetting("Mild", 2);
                                break;
                            case PreferenceType.ZrxMode:
                                pref.Name = "ZRx Mode";
                                if ((supportedSettings & BIT0) != 0)
                                    pref.AddSetting("Off", 0);
                                if ((supportedSettings & BIT1) != 0)
                                    pref.AddSetting("ReceiveOnly", 1);
                                if ((supportedSettings & BIT2) != 0)
                                    pref.AddSetting("Shifting", 2);
                                break;
                            case PreferenceType.Voice:
                                pref.Name = "Voice";
                                if ((supportedSettings & BIT0) != 0)
                                    pref.AddSetting("Off", 0);
                                if ((supportedSettings & BIT1) != 0)
                                    pref.AddSetting("On", 1);
                                break;
                            case PreferenceType.SpeedAlert:
                                pref.Name = "Speed Alert";
                                if ((supportedSettings & BIT0) != 0)
                                    pref.AddSetting("Off", 0);
                                if ((supportedSettings & BIT1) != 0)
                                    pref.AddSetting("On", 1);
                                break;
                            case PreferenceType.AutoVolume:
                                pref.Name = "Auto Volume";
                                if ((supportedSettings & BIT0) != 0)
                                    pref.AddSetting("Off", 0);
                                if ((supportedSettings & BIT1) != 0)
                                    pref.AddSetting("On", 1);
                                break;
                            // Here the bit number equals the setting value. A word of 0x3D offers
                            // Off, One Hour, Two Hours, Four Hours and Eight Hours, but not On.
                            case PreferenceType.AutoPower:
                                pref.Name = "Auto Power";
                                if ((supportedSettings & BIT0) != 0)
                                    pref.AddSetting("Off", 0);
                                if ((supportedSettings & BIT1) != 0)
                                    pref.AddSetting("On", 1);
                                if ((supportedSettings & BIT2) != 0)
                                    pref.AddSetting("One Hour", 2);
                                if ((supportedSettings & BIT3) != 0)
                                    pref.AddSetting("Two Hours", 3);
                                if ((supportedSettings & BIT4) != 0)
                                    pref.AddSetting("Four Hours", 4);
                                if ((supportedSettings & BIT5) != 0)
                                    pref.AddSetting("Eight Hours", 5);
                                break;
                            case PreferenceType.Units:
                                pref.Name = "Units";
                                if ((supportedSettings & BIT0) != 0)
                                    pref.AddSetting("English", 0);
                                if ((supportedSettings & BIT1) != 0)
                                    pref.AddSetting("Metric", 1);
                                break;
                            case PreferenceType.GpsFilter:
                                pref.Name = "GPS Filter";
                                if ((supportedSettings & BIT0) != 0)
                                    pref.AddSetting("Off", 0);
                                if ((supportedSettings & BIT1) != 0)
                                    pref.AddSetting("On", 1);
                                break;
                            case PreferenceType.AutoLearn:
                                pref.Name = "Auto Learn";
                                if ((supportedSettings & BIT0) != 0)
                                    pref.AddSetting("Off", 0);
                                if ((supportedSettings & BIT1) != 0)
                                    pref.AddSetting("On", 1);
                                break;
                            case PreferenceType.AlertLamp:
                                pref.Name = "Alert Lamp";
                                if ((supportedSettings & BIT0) != 0)
                                    pref.AddSetting("Off", 0);
                                if ((supportedSettings & BIT1) != 0)
                                    pref.AddSetting("On", 1);
                                break;
                            case PreferenceType.DisplayOrientation:
                                pref.Name = "DisplayOrientation";
                                if ((supportedSettings & BIT0) != 0)
                                    pref.AddSetting("Standard", 0);
                                if ((supportedSettings & BIT1) != 0)
                                    pref.AddSetting("Inverted", 1);
                                break;
                            case PreferenceType.CruiseAlert:
                                pref.Name = "Cruise Alert";
                                // For range preferences, the supported word packs maximum, minimum
                                // and step into its top three bytes. The low byte is unused here.
                                // For example, 0x5A140500 gives maximum 90, minimum 20 and step 5.
                                pref.Maximum = (byte)((supportedSettings >> 24) & 0x000000FF);
                                pref.Minimum = (byte)((supportedSettings >> 16) & 0x000000FF);
                                pref.Step = (byte)((supportedSettings >> 8) & 0x000000FF);
                                break;
                            // Decoded the same way as Cruise Alert. Range preferences get limits
                            // from the top three bytes and no named settings.
                            case PreferenceType.OverSpeedAlert:
                                pref.Name = "Overspeed Alert";
                                pref.Maximum = (byte)((supportedSettings >> 24) & 0x000000FF);
                                pref.Minimum = (byte)((supportedSettings >> 16) & 0x000000FF);
                                pref.Step = (byte)((supportedSettings >> 8) & 0x000000FF);
                                break;
                            case PreferenceType.Language:
                                pref.Name = "Language";
                                if ((supportedSettings & BIT0) != 0)
                                    pref.AddSetting("English", 0);
                                if ((supportedSettings & BIT1) != 0)
                                    pref.AddSetting("Spanish", 1);
                                if ((supportedSettings & BIT2) != 0)
                                    pref.AddSetting("Russian", 2);
                                if ((supportedSettings & BIT3) != 0)
                                    pref.AddSetting("Chinese", 3);
                                break;
                            case PreferenceType.DisplayColor:
                                pref.Name = "Display Color";
                                if ((supportedSettings & BIT0) != 0)
                                    pref.AddSetting("Amber", 0);
                                if ((supportedSettings & BIT1) != 0)
                                    pref.AddSetting("Red", 1);
                                if ((supportedSettings & BIT2) != 0)
                                    pref.AddSetting("Green", 2);
                                if ((supportedSettings & BIT3) != 0)
                                    pref.AddSetting("Blue", 3);
                                break;
                            case PreferenceType.DisplayActualSpeed:
                                pref.Name = "Display Actual Speed";
                                if ((supportedSettings & BIT0) != 0)
                                    pref.AddSetting("Off", 0);
                                if ((supportedSettings & BIT1) != 0)
                                    pref.AddSetting("On", 1);
                                break;
                            // A word of 0x64000100 gives maximum 100, minimum 0 and step 1.
                            case PreferenceType.SpeakerVolume:
                                pref.Name = "Speaker Volume";
                                pref.Maximum = (byte)((supportedSettings >> 24) & 0x000000FF);
                                pref.Minimum = (byte)((supportedSettings >> 16) & 0x000000FF);
                                pref.Step = (byte)((supportedSettings >> 8) & 0x000000FF);
                                break;
                            case PreferenceType.HeadsetVolume:
                                pref.Name = "Headset Volume";
                                pref.Maximum = (byte)((supportedSettings >> 24) & 0x000000FF);
                                pref.Minimum = (byte)((supportedSettings >> 16) & 0x000000FF);
                                pref.Step = (byte)((supportedSettings >> 8) & 0x000000FF);
                                break;
                            case PreferenceType.UserMode:
                                pref.Name = "User Mode";
                                if ((supportedSettings & BIT0) != 0)
                                    pref.AddSetting("Novice", 0);
                                if ((supportedSettings & BIT1) != 0)
                                    pref.AddSetting("Advanced", 1);
                                break;
                            // For example, a word of 0x10009 offers X, Ka and Ka Narrow 1, each
                            // stored with its bit value 1, 8 and 0x10000 as the setting.
                            case PreferenceType.BandEnables:
                                pref.Name = "Band Enables";
                                // For bitmask preferences, each setting's value is its bit rather
                                // than its index, so several can be set at once in Current.
                                pref.SettingIsBitmask = true;
                                if ((supportedSettings & BIT0) != 0)
                                    pref.AddSetting("X", BIT0);
                                if ((supportedSettings & BIT1) != 0)
                                    pref.AddSetting("Ku", BIT1);
                                if ((supportedSettings & BIT2) != 0)
                                    pref.AddSetting("K", BIT2);
                                if ((supportedSettings & BIT3) != 0)
                                    pref.AddSetting("Ka", BIT3);
                                if ((supportedSettings & BIT4) != 0)
                                    pref.AddSetting("Pop", BIT4);
                                if ((supportedSettings & BIT5) != 0)
                                    pref.AddSetting("SWS", BIT5);
                                if ((supportedSettings & BIT6) != 0)
                                    pref.AddSetting("Laser", BIT6);
                                if ((supportedSettings & BIT7) != 0)
                                    pref.AddSetting("Laser MSB", BIT7);
                                if ((supportedSettings & BIT8) != 0)
                                    pref.AddSetting("RDR", BIT8);
                                if ((supportedSettings & BIT9) != 0)
                                    pref.AddSetting("TSR", BIT9);
                                if ((supportedSettings & BIT10) != 0)
                                    pref.AddSetting("K Pulse", BIT10);
                                if ((supportedSettings & BIT11) != 0)
                                    pref.AddSetting("K Hyper", BIT11);
                                if ((supportedSettings & BIT12) != 0)
                                    pref.AddSetting("Strelka", BIT12);
                                // Bits 13 to 15 are not offered as band settings, even if the
                                // device sets them in the supported word.
                                if ((supportedSettings & BIT16) != 0)
                                    pref.AddSetting("Ka Narrow 1", BIT16);
                                if ((supportedSettings & BIT17) != 0)
                                    pref.AddSetting("Ka Narrow 2", BIT17);
                                if ((supportedSettings & BIT18) != 0)
                                    pref.AddSetting("Ka Narrow 3", BIT18);
                                if ((supportedSettings & BIT19) != 0)
                                    pref.AddSetting("Ka Narrow 4", BIT19);
                                if ((supportedSettings & BIT20) != 0)
                                    pref.AddSetting("Ka Narrow 5", BIT20);
                                if ((supportedSettings & BIT21) != 0)
                                    pref.AddSetting("Ka Narrow 6", BIT21);
                                if ((supportedSettings & BIT22) != 0)
                                    pref.AddSetting("Ka Narrow 7", BIT22);
                                if ((supportedSettings & BIT23) != 0)
                                    pref.AddSetting("Ka Narrow 8", BIT23);
                                if ((supportedSettings & BIT24) != 0)
                                    pref.AddSetting("Ka Narrow 9", BIT24);
                                if ((supportedSettings & BIT25) != 0)
                                    pref.AddSetting("Ka Narrow 10", BIT25);
                                if ((supportedSettings & BIT26) != 0)
                                    pref.AddSetting("K Narrow 1", BIT26);
                                if ((supportedSettings & BIT27) != 0)
                                    pref.AddSetting("K Narrow 2", BIT27);
                                if ((supportedSettings & BIT28) != 0)
                                    pref.AddSetting("K Narrow 3", BIT28);
                                break;
                            // Only bits 0 to 11 are checked. For example, 0x240 offers Redlight
                            // Camera and Speed Camera.
                            case PreferenceType.MarkerEnables:
                                pref.Name = "Marker Enables";
                                pref.SettingIsBitmask = true;
                                if ((supportedSettings & BIT0) != 0)
                                    pref.AddSetting("Camera", BIT0);
                                if ((supportedSettings & BIT1) != 0)
                                    pref.AddSetting("Other", BIT1);
                                if ((supportedSettings & BIT2) != 0)
                                    pref.AddSetting("Accident Blackspot", BIT2);
                                if ((supportedSettings & BIT3) != 0)
                                    pref.AddSetting("Average Speed Camera", BIT3);
                                if ((supportedSettings & BIT4) != 0)
                                    pref.AddSetting("Hov Lane Camera", BIT4);
                                if ((supportedSettings & BIT5) != 0)
                                    pref.AddSetting("Railway Camera", BIT5);
                                if ((supportedSettings & BIT6) != 0)
                                    pref.AddSetting("Redlight Camera", BIT6);
                                if ((supportedSettings & BIT7) != 0)
                                    pref.AddSetting("Redlight And Speed Camera", BIT7);
                                if ((supportedSettings & BIT8) != 0)
                                    pref.AddSetting("School Zone", BIT8);
                                if ((supportedSettings & BIT9) != 0)
                                    pref.AddSetting("Speed Camera", BIT9);
                                if ((supportedSettings & BIT10) != 0)
                                    pref.AddSetting("Speed Trap", BIT10);
                                if ((supportedSettings & BIT11) != 0)
                                    pref.AddSetting("Strelka", BIT11);
                                break;
                            // Unknown preference types still fall through to the Add below.
                            // Without them, the list index would stop matching the EEPROM slot
                            // that LoadPreferences and SavePreferences reach by position.
                            default:
                                break;
                        }
                        _preferences.Add(pref);
                    }
                }
            }
            finally
            {
                _boot.ExitRamcode();
            }
        }

        /// <summary>
        /// Fills the cached list if it is empty, then reads each preference's current value from
        /// its EEPROM slot. It throws on any failure, including an EEPROM that was never written.
        /// </summary>
        public void LoadPreferences()
        {
            // The supported list is fetched once and cached. Later calls only refresh the current
            // values, and clearing the list forces a new fetch.
            if (_preferences.Count == 0)
                GetSupportedPreferences();

            // This is a second ramcode session. GetSupportedPreferences has already exited its
            // own, so FLASH is loaded again here.
            if (!_boot.LoadRamModule(_dictRamcodeModules[M5_RamcodeModule.FLASH], RAMCODE_LOAD_ADDRESS))
                throw new Exception("Failed to load Flash ramcode module");

            try
            {
                FlashLoader flashLoader = new FlashLoader(_port);

                if (!flashLoader.EnableEEPROM(true))
                    throw new Exception("Failed to enable EEPROM mode");

                uint address = 0;

                // The word at EEPROM_REVISION_0 is read into address only to test whether the
                // EEPROM was ever written. An all-ones word counts as unwritten.
                if (!flashLoader.ReadEEPROM(EEPROM_REVISION_0, ref address))
                    throw new Exception("Failed to read initialized status of EEPROM");

                // if the EEPROM is not written, we do not touch the preferences
                if (((uint)address) != 0xFFFFFFFF)
                {
                    uint value = 0;
                    address = EEPROM_PREFERENCES_OFFSET;
                    // Preferences sit in 4-byte EEPROM slots in list order, starting at
                    // EEPROM_PREFERENCES_OFFSET. Index i is at 0x24 + 4*i, so index 3 reads offset
                    // 0x30. The list order must therefore match the device's slot order exactly.
                    for (int i = 0; i < _preferences.Count; i++)
                    {
                        if (!flashLoader.ReadEEPROM((int)address, ref value))
                            throw new Exception(string.Format("Read EEPROM @ offset 0x{0:X8} failed", address));

                        // Values are stored as read. They are not checked against the preference's
                        // settings or range.
                        _preferences[i].Current = value;
                        address += 4;
                    }
                }
                else
                    throw new Exception("Unwritten or invalid EEPROM settings");

                // EEPROM mode is only switched off on the success path. A throw above skips this
                // call, and only the ExitRamcode in the finally block runs.
                if (!flashLoader.EnableEEPROM(false))
                    throw new Exception("Failed to disable EEPROM mode");
            }
            finally
            {
                _boot.ExitRamcode();
            }
        }

        /// <summary>
        /// Writes the cached list to a binary file that RestorePreferences can read back, without
        /// refreshing it from the device first. The file is created or overwritten, and an empty
        /// cache gives a 4-byte header-only file.
        /// </summary>
        public void BackupPreferences(string fileName, byte deviceType)
        {
            BinaryWriter bw = null;
            try
            {
                bw = new BinaryWriter(new FileStream(fileName, FileMode.Create));
                // The backup file starts with the three ASCII bytes 'E','S','C' and the device
                // type byte. RestorePreferences rejects any file whose header does not match all
                // four.
                bw.Write((byte)'E');
                bw.Write((byte)'S');
                bw.Write((byte)'C');
                bw.Write((byte)deviceType);
                foreach (BulkPreference pref in _preferences)
                {
                    // Each record is written as two little-endian uint32 values, type then current
                    // value, in the order of the cached list.
                    bw.Write((uint)pref.PrefType);
                    // With 21 cached preferences, the file is 4 + 21 * 8 = 172 bytes.
                    bw.Write((uint)pref.Current);
                }
            }
            finally
            {
                // Closing the writer also closes the FileStream it wraps, and this runs even when
                // a write throws.
                if (bw != null)
                    bw.Close();
            }
        }

        /// <summary>
        /// Reads a backup file and checks its header against the given device type. It then
        /// re-reads the supported preferences, merges the file's values by preference type and
        /// writes the result to EEPROM through SavePreferences.
        /// </summary>
        public void RestorePreferences(string fileName, byte deviceType)
        {
            Dictionary<PreferenceType, uint> restoredPrefs = new Dictionary<PreferenceType, uint>();

            BinaryReader br = null;
            try
            {
                br = new BinaryReader(new FileStream(fileName, FileMode.Open));

                // For a file shorter than 4 bytes, ReadBytes returns fewer bytes and indexing the
                // header throws IndexOutOfRangeException.
                byte[] header = br.ReadBytes(4);
                // Matching is by type, not by position. A file written for a different slot order
                // still puts each value on the right preference, as long as the device byte
                // matches.
                if (header[0] == 'E' && header[1] == 'S' && header[2] == 'C' && header[3] == deviceType)
                {
                    // The file is a 4-byte header followed by 8-byte records of type and value.
                    // The record count comes from the file length, so 4 + 23*8 = 188 bytes gives
                    // 23 records. A trailing partial record is ignored.
                    int numPref = (int)((br.BaseStream.Length - 4) / 8);
                    for (int i = 0; i < numPref; i++)
                    {
                        // Types are cast without checking, so values the enum does not define are
                        // kept and matched only by number.
                        PreferenceType prefType = (PreferenceType)br.ReadUInt32();
                        uint value = br.ReadUInt32();
                        // If a type appears twice in the file, the later value wins.
                        restoredPrefs[prefType] = value;
                    }
                    // The cached list is cleared so LoadPreferences re-reads the supported set
                    // from the device. Restored values are then applied only to types the device
                    // reports; types in the file that the device lacks are dropped.
                    _preferences.Clear();
                    LoadPreferences();
                    foreach (BulkPreference pref in _preferences)
                    {
                        if (restoredPrefs.ContainsKey(pref.PrefType))
                            pref.Current = restoredPrefs[pref.PrefType];
                    }
                    // This writes the merged values back. Preferences absent from the file keep
                    // the value just read from the device.
                    SavePreferences();
                }
                else
                {
                    // A header mismatch throws before the cached list is cleared, so neither the
                    // cache nor the device changes.
                    throw new Exception("Invalid file for preference restore");
                }
            }
            finally
            {
                if (br != null)
                    br.Close();
            }
        }
        #endregion

        /// <summary>
        /// The EEPROM is left through EnableEEPROM(false) before ExitRamcode. The result of
        /// ExitRamcode is what the caller sees.
        /// </summary>
        public bool SavePreferences()
        {
            // Writes whatever Current holds in the cached entries, for example the values merged
            // by RestorePreferences, into the slots in list order.
            if (!_boot.LoadRamModule(_dictRamcodeModules[M5_RamcodeModule.FLASH], RAMCODE_LOAD_ADDRESS))
                throw new Exception("Failed to load Flash ramcode module");

            FlashLoader flashLoader = new FlashLoader(_port);

            if (!flashLoader.EnableEEPROM(true))
                throw new Exception("Failed to enable EEPROM mode");

            int address = EEPROM_PREFERENCES_OFFSET;
            for (int i = 0; i < _preferences.Count; i++)
            {
                uint value = 0;
                // If slot 2 at 0x2C already holds 4 and Current is 4, no write happens. If Current
                // is 3, that slot alone is written.
                if (!flashLoader.ReadEEPROM(address, ref value))
                    throw new Exception(string.Format("Read EEPROM @ offset 0x{0:X8} failed", address));

                // Each slot is read first and written only when it differs, which avoids rewriting
                // unchanged EEPROM words.
                if (_preferences[i].Current != value)
                {
                    if (!flashLoader.WriteEEPROM(address, _preferences[i].Current))
                        throw new Exception(string.Format("Write EEPROM @ offset 0x{0:X8} failed", address));
                }
                address += 4;
            }

            if (!flashLoader.EnableEEPROM(false))
                throw new Exception("Failed to disable EEPROM mode");

            return _boot.ExitRamcode();
        }

        /// <summary>
        /// This uses the cached list, so LoadPreferences or GetPreferences must have run for
        /// defaults to be written.
        /// </summary>
        public void SetPreferenceDefaults()
        {
            if (!_boot.LoadRamModule(_dictRamcodeModules[M5_RamcodeModule.FLASH], RAMCODE_LOAD_ADDRESS))
                throw new Exception("Failed to load Flash ramcode module");

            FlashLoader flashLoader = new FlashLoader(_port);

            if (!flashLoader.EnableEEPROM(true))
                throw new Exception("Failed to enable EEPROM mode");

            int address = EEPROM_PREFERENCES_OFFSET;
            // Slot i gets the Default of cached entry i, so the list order decides which slot
            // receives which default.
            for (int i = 0; i < _preferences.Count; i++)
            {
                // Every slot is written with its default, whether or not it changed. With an empty
                // cached list, nothing is written.
                if (!flashLoader.WriteEEPROM(address, _preferences[i].Default))
                    throw new Exception(string.Format("Write EEPROM @ offset 0x{0:X8} failed", address));
            
                address += 4;
            }

            if (!flashLoader.EnableEEPROM(false))
                throw new Exception("Failed to disable EEPROM mode");

            // The ExitRamcode result is discarded here, unlike in SavePreferences, which returns
            // it.
            _boot.ExitRamcode();
        }

        /// <summary>
        /// Returns one of three fixed preference tables by number. Only 1, 2 and 3 are handled, and
        /// any other value returns null.
        /// </summary>
        private BulkPreference[] GetDefaultSupportedPreferences(uint version)
        {
            BulkPreference[] pref = null;

            if (version == 1)
            {
                // The array order here stands for the EEPROM slot order of devices that do not
                // store a preference table. Reordering entries would shift which slot each value
                // is read from and written to.
                pref = new BulkPreference[21];

                // Each entry is constructed from its type and a value, here 1 for UserMode, which
                // the settings list then labels Advanced.
                pref[0] = new BulkPreference(PreferenceType.UserMode,1);
                pref[0].Name = "User Mode";
                pref[0].AddSetting("Novice", 0);
                pref[0].AddSetting("Advanced", 1);

                pref[1] = new BulkPreference(PreferenceType.Sensitivity, 0);
                pref[1].Name = "Sensitivity";
                pref[1].AddSetting("Auto", 0);
                pref[1].AddSetting("AutoNox", 1);
                // Sensitivity offers only Auto, AutoNox and Highway here. The values 2 to 4 that
                // the flash-record path can offer are not listed.
                pref[1].AddSetting("Highway", 5);

                pref[2] = new BulkPreference(PreferenceType.Brightness, 4);
                pref[2].Name = "Brightness";
                pref[2].AddSetting("Dark", 0);
                pref[2].AddSetting("Minimum", 1);
                pref[2].AddSetting("Medium", 2);
                pref[2].AddSetting("Maximum", 3);
                pref[2].AddSetting("Auto", 4);

                pref[3] = new BulkPreference(PreferenceType.MeterMode, 0);
                pref[3].Name = "Meter Mode";
                pref[3].AddSetting("Standard", 0);
                pref[3].AddSetting("Expert Threat", 1);
                pref[3].AddSetting("Spec Tech", 2);
                pref[3].AddSetting("Simple", 3);

                pref[4] = new BulkPreference(PreferenceType.AutoMute, 1);
                pref[4].Name = "Auto Mute";
                pref[4].AddSetting("Off", 0);
                pref[4].AddSetting("On", 1);

                pref[5] = new BulkPreference(PreferenceType.AudioTones, 0);
                pref[5].Name = "Audio Tones";
                pref[5].AddSetting("Standard", 0);
                // Audio Tones skips value 1, so only Standard and Mild are offered.
                pref[5].AddSetting("Mild", 2);

                pref[6] = new BulkPreference(PreferenceType.Voice, 1);
                pref[6].Name = "Voice";
                pref[6].AddSetting("Off", 0);
                pref[6].AddSetting("On", 1);

                // No settings are added for AutoVolume in this table, so it carries only its
                // default of 1.
                pref[7] = new BulkPreference(PreferenceType.AutoVolume, 1);
                pref[7].Name = "Auto Volume";

                pref[8] = new BulkPreference(PreferenceType.AutoPower, 4);
                pref[8].Name = "Auto Power";
                pref[8].AddSetting("Off", 0);
                // Auto Power skips value 1, so On is not offered. The default 4 is the 4 Hours
                // setting.
                pref[8].AddSetting("1 Hour", 2);
                pref[8].AddSetting("2 Hours", 3);
                pref[8].AddSetting("4 Hours", 4);
                pref[8].AddSetting("8 Hours", 5);

                pref[9] = new BulkPreference(PreferenceType.Units, 0);
                pref[9].Name = "Units";
                pref[9].AddSetting("English", 0);
                pref[9].AddSetting("Metric", 1);

                pref[10] = new BulkPreference(PreferenceType.GpsFilter, 1);
                pref[10].Name = "GPS Filter";
                pref[10].AddSetting("Off", 0);
                pref[10].AddSetting("On", 1);

                pref[11] = new BulkPreference(PreferenceType.AutoLearn, 1);
                pref[11].Name = "Auto Learn";
                pref[11].AddSetting("Off", 0);
                pref[11].AddSetting("On", 1);

                pref[12] = new BulkPreference(PreferenceType.CruiseAlert, 20);
                pref[12].Name = "Cruise Alert";
                // Range preferences get limits instead of settings. From 20 to 90 in steps of 5
                // there are 15 allowed values.
                pref[12].Minimum = 20;
                pref[12].Maximum = 90;
                pref[12].Step = 5;

                pref[13] = new BulkPreference(PreferenceType.OverSpeedAlert, 70);
                pref[13].Name = "Overspeed Alert";
                pref[13].Minimum = 20;
                pref[13].Maximum = 90;
                pref[13].Step = 5;

                pref[14] = new BulkPreference(PreferenceType.Language, 0);
                pref[14].Name = "Language";
                pref[14].AddSetting("English", 0);
                pref[14].AddSetting("Spanish", 1);

                // The default 3 selects Blue.
                pref[15] = new BulkPreference(PreferenceType.DisplayColor, 3);
                pref[15].Name = "Display Color";
                pref[15].AddSetting("Amber", 0);
                pref[15].AddSetting("Red", 1);
                pref[15].AddSetting("Green", 2);
                pref[15].AddSetting("Blue", 3);

                pref[16] = new BulkPreference(PreferenceType.DisplayActualSpeed, 1);
                pref[16].Name = "Display Actual Speed";
                pref[16].AddSetting("Off", 0);
                pref[16].AddSetting("On", 1);

                // The default 65 lies within 0 to 100 with step 1.
                pref[17] = new BulkPreference(PreferenceType.SpeakerVolume, 65);
                pref[17].Name = "Speaker Volume";
                pref[17].Minimum = 0;
                pref[17].Maximum = 100;
                pref[17].Step = 1;

                pref[18] = new BulkPreference(PreferenceType.HeadsetVolume, 65);
                pref[18].Name = "Headset Volume";
                pref[18].Minimum = 0;
                pref[18].Maximum = 100;
                pref[18].Step = 1;

                // The default 589 is 0x24D, which sets X, K, Ka, Laser and TSR. These are exactly
                // the settings offered below.
                pref[19] = new BulkPreference(PreferenceType.BandEnables, 589);
                pref[19].Name = "Band Enables";
                pref[19].AddSetting("X", 0x00000001);
                pref[19].AddSetting("K", 0x00000004);
                pref[19].AddSetting("Ka", 0x00000008);
                // Pop is offered although bit 4 is not set in the default 589, so it starts
                // disabled.
                pref[19].AddSetting("Pop", 0x00000010);
                pref[19].AddSetting("Laser", 0x00000040);
                pref[19].AddSetting("TSR", 0x00000200);

                // The default 1730 is 0x6C2, which sets Other, Redlight Camera, Redlight and Speed
                // Camera, Speed Camera and Speed Trap. These are the settings listed below.
                pref[20] = new BulkPreference(PreferenceType.MarkerEnables, 1730);
                pref[20].Name = "Marker Enables";
                pref[20].AddSetting("Other", 0x00000002);
                pref[20].AddSetting("Redlight Camera", 0x00000040);
                pref[20].AddSetting("Redlight and Speed Camera", 0x00000080);
                pref[20].AddSetting("Speed Camera", 0x00000200);
                pref[20].AddSetting("Speed Trap", 0x00000400);
            }
            else if (version == 2)
            {
                // 22 entries: table 1 with AutoLearn defaulting to 0 and ZrxMode added.
                pref = new BulkPreference[22];

                pref[0] = new BulkPreference(PreferenceType.UserMode, 1);
                pref[0].Name = "User Mode";
                pref[0].AddSetting("Novice", 0);
                pref[0].AddSetting("Advanced", 1);

                pref[1] = new BulkPreference(PreferenceType.Sensitivity, 0);
                pref[1].Name = "Sensitivity";
                pref[1].AddSetting("Auto", 0);
                pref[1].AddSetting("AutoNox", 1);
                pref[1].AddSetting("Highway", 5);

                pref[2] = new BulkPreference(PreferenceType.Brightness, 4);
                pref[2].Name = "Brightness";
                pref[2].AddSetting("Dark", 0);
                pref[2].AddSetting("Minimum", 1);
                pref[2].AddSetting("Medium", 2);
                pref[2].AddSetting("Maximum", 3);
                pref[2].AddSetting("Auto", 4);

                pref[3] = new BulkPreference(PreferenceType.MeterMode, 0);
                pref[3].Name = "Meter Mode";
                pref[3].AddSetting("Standard", 0);
                pref[3].AddSetting("Expert Threat", 1);
                pref[3].AddSetting("Spec Tech", 2);
                pref[3].AddSetting("Simple", 3);

                pref[4] = new BulkPreference(PreferenceType.AutoMute, 1);
                pref[4].Name = "Auto Mute";
                pref[4].AddSetting("Off", 0);
                pref[4].AddSetting("On", 1);

                pref[5] = new BulkPreference(PreferenceType.AudioTones, 0);
                pref[5].Name = "Audio Tones";
                pref[5].AddSetting("Standard", 0);
                pref[5].AddSetting("Mild", 2);

                pref[6] = new BulkPreference(PreferenceType.Voice, 1);
                pref[6].Name = "Voice";
                pref[6].AddSetting("Off", 0);
                pref[6].AddSetting("On", 1);

                pref[7] = new BulkPreference(PreferenceType.AutoVolume, 1);
                pref[7].Name = "Auto Volume";

                pref[8] = new BulkPreference(PreferenceType.AutoPower, 4);
                pref[8].Name = "Auto Power";
                pref[8].AddSetting("Off", 0);
                pref[8].AddSetting("1 Hour", 2);
                pref[8].AddSetting("2 Hours", 3);
                pref[8].AddSetting("4 Hours", 4);
                pref[8].AddSetting("8 Hours", 5);

                pref[9] = new BulkPreference(PreferenceType.Units, 0);
                pref[9].Name = "Units";
                pref[9].AddSetting("English", 0);
                pref[9].AddSetting("Metric", 1);

                pref[10] = new BulkPreference(PreferenceType.GpsFilter, 1);
                pref[10].Name = "GPS Filter";
                pref[10].AddSetting("Off", 0);
                pref[10].AddSetting("On", 1);

                // In table 2 the AutoLearn default is 0, whereas table 1 uses 1.
                pref[11] = new BulkPreference(PreferenceType.AutoLearn, 0);
                pref[11].Name = "Auto Learn";
                pref[11].AddSetting("Off", 0);
                pref[11].AddSetting("On", 1);

                pref[12] = new BulkPreference(PreferenceType.CruiseAlert, 20);
                pref[12].Name = "Cruise Alert";
                pref[12].Minimum = 20;
                pref[12].Maximum = 90;
                pref[12].Step = 5;

                pref[13] = new BulkPreference(PreferenceType.OverSpeedAlert, 70);
                pref[13].Name = "Overspeed Alert";
                pref[13].Minimum = 20;
                pref[13].Maximum = 90;
                pref[13].Step = 5;

                pref[14] = new BulkPreference(PreferenceType.Language, 0);
                pref[14].Name = "Language";
                pref[14].AddSetting("English", 0);
                pref[14].AddSetting("Spanish", 1);

                pref[15] = new BulkPreference(PreferenceType.DisplayColor, 3);
                pref[15].Name = "Display Color";
                pref[15].AddSetting("Amber", 0);
                pref[15].AddSetting("Red", 1);
                pref[15].AddSetting("Green", 2);
                pref[15].AddSetting("Blue", 3);

                pref[16] = new BulkPreference(PreferenceType.DisplayActualSpeed, 1);
                pref[16].Name = "Display Actual Speed";
                pref[16].AddSetting("Off", 0);
                pref[16].AddSetting("On", 1);

                pref[17] = new BulkPreference(PreferenceType.SpeakerVolume, 65);
                pref[17].Name = "Speaker Volume";
                pref[17].Minimum = 0;
                pref[17].Maximum = 100;
                pref[17].Step = 1;

                pref[18] = new BulkPreference(PreferenceType.HeadsetVolume, 65);
                pref[18].Name = "Headset Volume";
                pref[18].Minimum = 0;
                pref[18].Maximum = 100;
                pref[18].Step = 1;

                pref[19] = new BulkPreference(PreferenceType.BandEnables, 589);
                pref[19].Name = "Band Enables";
                pref[19].AddSetting("X", 0x00000001);
                pref[19].AddSetting("K", 0x00000004);
                pref[19].AddSetting("Ka", 0x00000008);
                pref[19].AddSetting("Pop", 0x00000010);
                pref[19].AddSetting("Laser", 0x00000040);
                pref[19].AddSetting("TSR", 0x00000200);

                // Table 2 differs from table 1 by adding ZrxMode before MarkerEnables. This moves
                // MarkerEnables to slot 21.
                pref[20] = new BulkPreference(PreferenceType.ZrxMode, 2);
                pref[20].Name = "ZRx Mode";
                pref[20].AddSetting("Off", 0);
                pref[20].AddSetting("Receive Only", 1);
                // ZrxMode defaults to 2, which is the Shifting setting.
                pref[20].AddSetting("Shifting", 2);

                pref[21] = new BulkPreference(PreferenceType.MarkerEnables, 1730);
                pref[21].Name = "Marker Enables";
                pref[21].AddSetting("Other", 0x00000002);
                pref[21].AddSetting("Redlight Camera", 0x00000040);
                pref[21].AddSetting("Redlight and Speed Camera", 0x00000080);
                pref[21].AddSetting("Speed Camera", 0x00000200);
                pref[21].AddSetting("Speed Trap", 0x00000400);
            }
            else if (version == 3)
            {
                // 23 entries, each one slot higher than in table 2 from index 1 on. MarkerEnables
                // ends at slot 22, EEPROM offset 0x24 + 88 = 0x7C.
                pref = new BulkPreference[23];

                pref[0] = new BulkPreference(PreferenceType.UserMode, 1);
                pref[0].Name = "User Mode";
                pref[0].AddSetting("Novice", 0);
                pref[0].AddSetting("Advanced", 1);

                // Table 3 inserts Pilot at slot 1, which moves every later preference one slot
                // down compared with table 2.
                pref[1] = new BulkPreference(PreferenceType.Pilot, 2);
                pref[1].Name = "Pilot Mode";
                pref[1].AddSetting("Full Word", 0);
                // Pilot offers only values 0 and 2, and its default 2 is Scanning Dot.
                pref[1].AddSetting("Scanning Dot", 2);

                pref[2] = new BulkPreference(PreferenceType.Sensitivity, 0);
                pref[2].Name = "Sensitivity";
                pref[2].AddSetting("Auto", 0);
                pref[2].AddSetting("AutoNox", 1);
                pref[2].AddSetting("Highway", 5);

                pref[3] = new BulkPreference(PreferenceType.Brightness, 4);
                pref[3].Name = "Brightness";
                pref[3].AddSetting("Dark", 0);
                pref[3].AddSetting("Minimum", 1);
                pref[3].AddSetting("Medium", 2);
                pref[3].AddSetting("Maximum", 3);
                pref[3].AddSetting("Auto", 4);

                pref[4] = new BulkPreference(PreferenceType.MeterMode, 0);
                pref[4].Name = "Meter Mode";
                pref[4].AddSetting("Standard", 0);
                pref[4].AddSetting("Expert Threat", 1);
                pref[4].AddSetting("Spec Tech", 2);
                pref[4].AddSetting("Simple", 3);

                pref[5] = new BulkPreference(PreferenceType.AutoMute, 1);
                pref[5].Name = "Auto Mute";
                pref[5].AddSetting("Off", 0);
                pref[5].AddSetting("On", 1);

                pref[6] = new BulkPreference(PreferenceType.AudioTones, 0);
                pref[6].Name = "Audio Tones";
                pref[6].AddSetting("Standard", 0);
                pref[6].AddSetting("Mild", 2);

                pref[7] = new BulkPreference(PreferenceType.Voice, 1);
                pref[7].Name = "Voice";
                pref[7].AddSetting("Off", 0);
                pref[7].AddSetting("On", 1);

                pref[8] = new BulkPreference(PreferenceType.AutoVolume, 1);
                pref[8].Name = "Auto Volume";

                pref[9] = new BulkPreference(PreferenceType.AutoPower, 4);
                pref[9].Name = "Auto Power";
                pref[9].AddSetting("Off", 0);
                pref[9].AddSetting("1 Hour", 2);
                pref[9].AddSetting("2 Hours", 3);
                pref[9].AddSetting("4 Hours", 4);
                pref[9].AddSetting("8 Hours", 5);

                pref[10] = new BulkPreference(PreferenceType.Units, 0);
                pref[10].Name = "Units";
                pref[10].AddSetting("English", 0);
                pref[10].AddSetting("Metric", 1);

                pref[11] = new BulkPreference(PreferenceType.GpsFilter, 1);
                pref[11].Name = "GPS Filter";
                pref[11].AddSetting("Off", 0);
                pref[11].AddSetting("On", 1);

                pref[12] = new BulkPreference(PreferenceType.AutoLearn, 0);
                pref[12].Name = "Auto Learn";
                pref[12].AddSetting("Off", 0);
                pref[12].AddSetting("On", 1);

                pref[13] = new BulkPreference(PreferenceType.CruiseAlert, 20);
                pref[13].Name = "Cruise Alert";
                pref[13].Minimum = 20;
                pref[13].Maximum = 90;
                pref[13].Step = 5;

                pref[14] = new BulkPreference(PreferenceType.OverSpeedAlert, 70);
                pref[14].Name = "Overspeed Alert";
                pref[14].Minimum = 20;
                pref[14].Maximum = 90;
                pref[14].Step = 5;

                pref[15] = new BulkPreference(PreferenceType.Language, 0);
                pref[15].Name = "Language";
                pref[15].AddSetting("English", 0);
                pref[15].AddSetting("Spanish", 1);

                pref[16] = new BulkPreference(PreferenceType.DisplayColor, 3);
                pref[16].Name = "Display Color";
                pref[16].AddSetting("Amber", 0);
                pref[16].AddSetting("Red", 1);
                pref[16].AddSetting("Green", 2);
                pref[16].AddSetting("Blue", 3);

                pref[17] = new BulkPreference(PreferenceType.DisplayActualSpeed, 1);
                pref[17].Name = "Display Actual Speed";
                pref[17].AddSetting("Off", 0);
                pref[17].AddSetting("On", 1);

                pref[18] = new BulkPreference(PreferenceType.SpeakerVolume, 65);
                pref[18].Name = "Speaker Volume";
                pref[18].Minimum = 0;
                pref[18].Maximum = 100;
                pref[18].Step = 1;

                pref[19] = new BulkPreference(PreferenceType.HeadsetVolume, 65);
                pref[19].Name = "Headset Volume";
                pref[19].Minimum = 0;
                pref[19].Maximum = 100;
                pref[19].Step = 1;

                pref[20] = new BulkPreference(PreferenceType.BandEnables, 589);
                pref[20].Name = "Band Enables";
                pref[20].AddSetting("X", 0x00000001);
                pref[20].AddSetting("K", 0x00000004);
                pref[20].AddSetting("Ka", 0x00000008);
                pref[20].AddSetting("Pop", 0x00000010);
                pref[20].AddSetting("Laser", 0x00000040);
                pref[20].AddSetting("TSR", 0x00000200);

                pref[21] = new BulkPreference(PreferenceType.ZrxMode, 2);
                pref[21].Name = "ZRx Mode";
                pref[21].AddSetting("Off", 0);
                pref[21].AddSetting("Receive Only", 1);
                pref[21].AddSetting("Shifting", 2);

                pref[22] = new BulkPreference(PreferenceType.MarkerEnables, 1730);
                pref[22].Name = "Marker Enables";
                pref[22].AddSetting("Other", 0x00000002);
                pref[22].AddSetting("Redlight Camera", 0x00000040);
                pref[22].AddSetting("Redlight and Speed Camera", 0x00000080);
                pref[22].AddSetting("Speed Camera", 0x00000200);
                pref[22].AddSetting("Speed Trap", 0x00000400);
            }

            return pref;
        }
       
        #region Version
        /// <summary>
        /// The USB serial number of the unit.
        /// </summary>
        public string SerialNumber { get { return _port.SerialNumber; } }

        /// <summary>
        /// The boot loader's own version, read through the boot loader (no ramcode) from its
        /// version word as ANTENNA_BOOT is read, so that the ramcode fitting it can be chosen.
        /// </summary>
        public VERSION_INFO GetBootVersion()
        {
            VERSION_INFO ver = new VERSION_INFO();
            byte[] verBuffer = new byte[4];
            // If the bootloader returns fewer than 4 bytes, the version stays 0.0.
            if (_boot.Read(BOOTLOADER_VERSION, ref verBuffer, 4) == 4)
            {
                // The halves are little-endian: bytes 03 00 01 00 give version 3.1.
                ver.Major = BitConverter.ToUInt16(verBuffer, 0);
                ver.Minor = BitConverter.ToUInt16(verBuffer, 2);
            }
            return ver;
        }

        /// <summary>
        /// Reads one processor's version. It loads the ramcode module that reaches that processor,
        /// queries it through the matching loader or a raw bootloader read, and exits ramcode. The
        /// encoding differs between processors, as the cases show.
        /// </summary>
        public VERSION_INFO GetVersion(BulkUSBProcessors processor)
        {
            VERSION_INFO ver = new VERSION_INFO();
            ver.Major = 0;
            ver.Minor = 0;
            // 24 bytes covers every read below, the largest of which is 8 bytes.
            byte[] verBuffer = new byte[24];
            // Processors without a case here return version 0.0.
            uint address = 0;
            switch (processor)
            {                        
                case BulkUSBProcessors.BOOT:
                    // Each case loads the ramcode that can reach that processor and exits it
                    // before returning. A load failure throws instead of returning 0.0.
                    if (!_boot.LoadRamModule(_dictRamcodeModules[M5_RamcodeModule.FLASH], RAMCODE_LOAD_ADDRESS))
                        throw new Exception("Failed to load flash ramcode module");

                    FlashLoader flashLoader = new FlashLoader(_port);
                    flashLoader.GetVersionInfo(BulkUSBProcessors.BOOT, out ver);

                    _boot.ExitRamcode();
                    break;                                                   
                
                case BulkUSBProcessors.MAIN:
                    if (!_boot.LoadRamModule(_dictRamcodeModules[M5_RamcodeModule.FLASH], RAMCODE_LOAD_ADDRESS))
                        throw new Exception("Failed to load flash ramcode module");

                    flashLoader = new FlashLoader(_port);
                    flashLoader.GetVersionInfo(BulkUSBProcessors.MAIN, out ver);

                    _boot.ExitRamcode();
                    break;                
                
                case BulkUSBProcessors.AUDIO_FLASH:
                    if (!_boot.LoadRamModule(_dictRamcodeModules[M5_RamcodeModule.AUDIO_FLASH], RAMCODE_LOAD_ADDRESS))
                        throw new Exception("Failed to load Audio flash ramcode module");

                    XFlashLoader xFlashLoader = new XFlashLoader(_port);
                    xFlashLoader.GetVersionInfo(BulkUSBProcessors.AUDIO_FLASH, out ver);

                    _boot.ExitRamcode();
                    break;
                
                case BulkUSBProcessors.ANTENNA:
                    if (!_boot.LoadRamModule(_dictRamcodeModules[M5_RamcodeModule.PASSTHROUGH], RAMCODE_LOAD_ADDRESS))
                        throw new Exception("Failed to load Audio flash ramcode module");  
                  
                    _boot.Read(ANT_VERSION, ref verBuffer, 4);
                    address = BitConverter.ToUInt32(verBuffer, 0);
                    // As in GetSupportedPreferences, ANT_VERSION holds a pointer to an 8-byte
                    // record of two uint32 values. Pointers of 0x00100000 or above leave the
                    // version at 0.0.
                    if (address < 0x00100000)
                    {
                        _boot.Read((int)address, ref verBuffer, 8);
                        // Record words of 2 and 15 give version 2.15.
                        ver.Major = (ushort)BitConverter.ToUInt32(verBuffer, 0);
                        ver.Minor = (ushort)BitConverter.ToUInt32(verBuffer, 4);
                    }

                    _boot.ExitRamcode();
                    break;
                
                case BulkUSBProcessors.ANTENNA_BOOT:
                    if (!_boot.LoadRamModule(_dictRamcodeModules[M5_RamcodeModule.PASSTHROUGH], RAMCODE_LOAD_ADDRESS))
                        throw new Exception("Failed to load Audio flash ramcode module");

                    // Bytes 00 03 02 00 give a major of 0x0300, which is shifted down to 3, and a
                    // minor of 2.
                    _boot.Read(BOOTLOADER_VERSION, ref verBuffer, 4);

                    // Major and minor come from the two little-endian halves of the word at
                    // BOOTLOADER_VERSION.
                    ver.Major = BitConverter.ToUInt16(verBuffer, 0);

                    // To be compatible with M4 version scheme, right shift the value if it is too large
                    if (ver.Major > 0xFF)
                        ver.Major >>= 8;

                    ver.Minor = BitConverter.ToUInt16(verBuffer, 2);

                    _boot.ExitRamcode();
                    break;
                
                case BulkUSBProcessors.ANTENNA_EXTERNAL:
                    if (!_boot.LoadRamModule(_dictRamcodeModules[M5_RamcodeModule.PASSTHROUGH], RAMCODE_LOAD_ADDRESS))
                        throw new Exception("Failed to load Audio flash ramcode module");

                    // Only PASSTHROUGH is loaded, yet the read goes through an XFlashLoader, as
                    // LoadExternalFlash does for ANTENNA_EXTERNAL.
                    xFlashLoader = new XFlashLoader(_port);
                    // The external version is the first 4 bytes at 0x180000 of the external flash.
                    xFlashLoader.ReadPage(0x180000, ref verBuffer, 4);
                    string verString = System.Text.Encoding.ASCII.GetString(verBuffer);

                    // The external version bytes are taken in big-endian order. Bytes 01 02 00 05
                    // give version 258.5.
                    ver.Major = (ushort)((verBuffer[0] << 8) | (verBuffer[1]));
                    ver.Minor = (ushort)((verBuffer[2] << 8) | (verBuffer[3]));
                    
                    _boot.ExitRamcode();
                    break;
                
                case BulkUSBProcessors.MASTER_VERSION:
                    if (!_boot.LoadRamModule(_dictRamcodeModules[M5_RamcodeModule.FLASH], RAMCODE_LOAD_ADDRESS))
                        throw new Exception("Failed to load flash ramcode module");

                    flashLoader = new FlashLoader(_port);
                    flashLoader.GetVersionInfo(BulkUSBProcessors.MASTER_VERSION, out ver);

                    _boot.ExitRamcode();
                    break;
                
                case BulkUSBProcessors.BLUETOOTH:
                    if (!_boot.LoadRamModule(_dictRamcodeModules[M5_RamcodeModule.BLUETOOTH], RAMCODE_LOAD_ADDRESS))
                        throw new Exception("Failed to load Bluetooth ramcode module");

                    // The loader is built without a progress handler and is not opened first,
                    // unlike in ClearTrustedDevices.
                    Bluetooth loader = new Bluetooth(_port,null);
                    ver = loader.GetVersion();
                    _boot.ExitRamcode();
                    break;

                case BulkUSBProcessors.GPS:
                    if (!_boot.LoadRamModule(_dictRamcodeModules[M5_RamcodeModule.GPS], RAMCODE_LOAD_ADDRESS))
                        throw new Exception("Failed to load GPS ramcode module");

                    GPS gps = new GPS(_port,null,null);
                    ver = gps.GetVersion();

                    _boot.ExitRamcode();
                    // A half-second pause follows leaving the GPS ramcode, before the caller
                    // issues its next command.
                    System.Threading.Thread.Sleep(500);
                    break;
                // PASSTHROUGH also serves the receiver. The version word is read through the
                // bootloader at RECEIVER_VERSION.
                case BulkUSBProcessors.RECEIVER:
                    if (!_boot.LoadRamModule(_dictRamcodeModules[M5_RamcodeModule.PASSTHROUGH], RAMCODE_LOAD_ADDRESS))
                        throw new Exception("Failed to load Receiver flash ramcode module");

                    if (_boot.Read(RECEIVER_VERSION, ref verBuffer, 4) == 4)
                    {
                        // Receiver versions are also big-endian. If fewer than 4 bytes are read,
                        // the result stays 0.0.
                        ver.Major = (ushort)((verBuffer[0] << 8) | verBuffer[1]);
                        ver.Minor = (ushort)((verBuffer[2] << 8) | verBuffer[3]);
                    }

                    _boot.ExitRamcode();
                    break;
                case BulkUSBProcessors.RECEIVER_BOOT:
                    if (!_boot.LoadRamModule(_dictRamcodeModules[M5_RamcodeModule.PASSTHROUGH], RAMCODE_LOAD_ADDRESS))
                        throw new Exception("Failed to load Receiver Boot ramcode module");

                    if (_boot.Read(RECEIVER_BOOT_VERSION, ref verBuffer, 4) == 4)
                    {
                        ver.Major = (ushort)((verBuffer[0] << 8) | verBuffer[1]);
                        ver.Minor = (ushort)((verBuffer[2] << 8) | verBuffer[3]);
                    }

                    _boot.ExitRamcode();
                    break;

                case BulkUSBProcessors.XFLASH:
                    if (!_boot.LoadRamModule(_dictRamcodeModules[M5_RamcodeModule.XFLASH], RAMCODE_LOAD_ADDRESS))
                        throw new Exception("Failed to load XFlash ramcode module");

                    xFlashLoader = new XFlashLoader(_port);
                    xFlashLoader.GetVersionInfo(BulkUSBProcessors.XFLASH, out ver);

                    _boot.ExitRamcode();
                    break;

                case BulkUSBProcessors.BLUETOOTH_LE:
                    if (!_boot.LoadRamModule(_dictRamcodeModules[M5_RamcodeModule.BLUETOOTH_LE], RAMCODE_LOAD_ADDRESS))
                        throw new Exception("Failed to load Bluetooth ramcode module");

                    BluetoothLE loaderle = new BluetoothLE(device);
                    ver = loaderle.GetVersion();
                    _boot.ExitRamcode();
                    break;
            }

            return ver;
        }

        /// <summary>
        /// Dispatches a firmware image to the update path for the processor. BOOT, ANTENNA_BOOT and
        /// RECEIVER_BOOT have no case and fall to default, so they return UNKNOWN even when
        /// updateable.
        /// </summary>
        public ERROR_CODES LoadProcessor(BulkUSBProcessors processor, byte[] data, DataHandler ProgressHandler)
        {
            ERROR_CODES eRetVal = ERROR_CODES.UNKNOWN;

            // A processor counts as updateable only if a version entry exists for it in Versions.
            // MASTER_VERSION never counts. A processor that is not updateable returns UNKNOWN
            // without touching the device.
            if (IsUpdateable(processor))
            {
                switch (processor)
                {                    
                    case BulkUSBProcessors.MAIN:
                        // MAIN takes an S19 image. Because the module is FLASH, LoadInternalFlash
                        // also runs its EEPROM init step afterwards.
                        eRetVal = LoadInternalFlash(data, ProgressHandler, M5_RamcodeModule.FLASH);
                        break;

                    case BulkUSBProcessors.AUDIO_FLASH:
                        eRetVal = LoadExternalFlash(data, ProgressHandler, M5_RamcodeModule.AUDIO_FLASH);
                        break;
                    
                    case BulkUSBProcessors.ANTENNA:
                    // Antenna and receiver both use the internal-flash path through the
                    // PASSTHROUGH ramcode, so FlashInfo describes whichever chip that module
                    // reports.
                    case BulkUSBProcessors.RECEIVER:
                        eRetVal = LoadInternalFlash(data, ProgressHandler, M5_RamcodeModule.PASSTHROUGH);
                        break;

                    case BulkUSBProcessors.ANTENNA_EXTERNAL:
                        // ANTENNA_EXTERNAL takes a raw image through the same PASSTHROUGH module,
                        // written to external flash from address 0.
                        eRetVal = LoadExternalFlash(data, ProgressHandler, M5_RamcodeModule.PASSTHROUGH);
                        break;

                    case BulkUSBProcessors.BLUETOOTH:
                        // BLUETOOTH and GPS can throw out of this method, since a missing module
                        // key or a loader exception is not caught on those paths.
                        eRetVal = LoadBluetooth(data, ProgressHandler);
                        break;

                    case BulkUSBProcessors.GPS:
                        eRetVal = LoadGPS(data, ProgressHandler);
                        break;

                    case BulkUSBProcessors.XFLASH:
                        eRetVal = LoadExternalFlash(data, ProgressHandler, M5_RamcodeModule.XFLASH);
                        break;

                    case BulkUSBProcessors.BLUETOOTH_LE:
                        eRetVal = LoadBluetoothLE(data, ProgressHandler);
                        break;

                    default:
                        break;
                }
            }
            return eRetVal;
        }

        /// <summary>
        /// Reads the overall version from two EEPROM words through the FLASH ramcode. Each failure
        /// returns its own code, and ramcode is exited in the finally block.
        /// </summary>
        public ERROR_CODES GetOverallVersion(out ushort major, out ushort minor)
        {
            bool usingRamcode = false;
            // There is no catch, so an exception from the loader propagates after the finally
            // block has exited ramcode.
            try
            {
                major = 0;
                minor = 0;
                // The out values are zeroed first, so they are defined even on the early error
                // returns.
                usingRamcode = _boot.LoadRamModule(_dictRamcodeModules[M5_RamcodeModule.FLASH],
                    RAMCODE_LOAD_ADDRESS);
                if (!usingRamcode)
                    return ERROR_CODES.FAILED_TO_LOAD_RAM;
                FlashLoader loader = new FlashLoader(_port);
                if (!loader.EnableEEPROM(true))
                    return ERROR_CODES.FAIL_ENABLE;
                uint reg0 = 0;
                uint reg1 = 0;
                // If the major word reads 0x00010003, major becomes 3 after truncation to 16 bits.
                if (!loader.ReadEEPROM(EEPROM_MAJOR_REVISION_OFFSET, ref reg0))
                    return ERROR_CODES.FAIL_READ;
                if (!loader.ReadEEPROM(EEPROM_MINOR_REVISION_OFFSET, ref reg1))
                    return ERROR_CODES.FAIL_READ;
                // Only the low 16 bits of each EEPROM word are returned.
                major = (ushort)reg0;
                minor = (ushort)reg1;
            }
			finally 
			{
				if (usingRamcode)
					this._boot.ExitRamcode();
			}
            
            return ERROR_CODES.OK;
        }

        /// <summary>
        /// Writes major and minor, widened to 32 bits, into the two EEPROM revision words that
        /// GetOverallVersion reads.
        /// </summary>
        public ERROR_CODES SetOverallVersion(ushort major, ushort minor)
        {
            bool usingRamcode = false;
			try 
			{
				usingRamcode = _boot.LoadRamModule(_dictRamcodeModules[M5_RamcodeModule.FLASH],
					RAMCODE_LOAD_ADDRESS);
				if (!usingRamcode)
					return ERROR_CODES.FAILED_TO_LOAD_RAM;
				FlashLoader loader = new FlashLoader(_port);
				// If EEPROM mode cannot be enabled, nothing is written and FAIL_ENABLE is
				// returned.
				if (!loader.EnableEEPROM(true))
					return ERROR_CODES.FAIL_ENABLE;

				if (!loader.WriteEEPROM(EEPROM_MAJOR_REVISION_OFFSET, (uint)major))
					return ERROR_CODES.FAIL_READ;
				if (!loader.WriteEEPROM(EEPROM_MINOR_REVISION_OFFSET, (uint)minor))
					return ERROR_CODES.FAIL_READ;
            }
			finally 
			{
				if (usingRamcode)
					this._boot.ExitRamcode();
			}
            return ERROR_CODES.OK;
        }

        #endregion

        public bool IsUpdateable(BulkUSBProcessors processor)
        {
            switch (processor)
            {
                // MASTER_VERSION is refused even when Versions holds an entry for it.
                case BulkUSBProcessors.MASTER_VERSION:
                    return false;
                default:
                    // The caller must fill Versions for a processor before LoadProcessor will
                    // accept it.
                    return _dictVersions.ContainsKey(processor);
            }
        }

        //database functions
        public ERROR_CODES EraseAllLocations(DataHandler ProgressHandler)
        {
            ERROR_CODES eRetVal = ERROR_CODES.UNKNOWN;

            // Without GPS_FLASH ramcode, UNKNOWN is returned and the device is not touched.
            if (HasDatabase)
            {                
                eRetVal = EraseWholeDatabase(ProgressHandler);
            }

            return eRetVal;
        }



        /// <summary>
        /// This erases every sector one by one, unlike EraseAllLocations, which issues a single
        /// chip erase.
        /// </summary>
        public ERROR_CODES EraseAllLocationsBySector(DataHandler ProgressHandler)
        {
            ERROR_CODES eRetVal = ERROR_CODES.UNKNOWN;

            if (HasDatabase)
            {
                // This erase ignores the split between user and database areas and walks all
                // sectors of the flash from offset 0.
                eRetVal = EraseDatabase(ProgressHandler);
            }

            return eRetVal;
        }

        public ERROR_CODES EraseLocations(bool userDB, DataHandler ProgressHandler)
        {
            ERROR_CODES eRetVal = ERROR_CODES.UNKNOWN;

            if (HasDatabase)
            {
                // userDB true erases the user sectors from offset 0; false erases only the
                // database sectors.
                eRetVal = EraseDatabase(userDB, ProgressHandler);
            }

            return eRetVal;
        }

        public ERROR_CODES LoadLocations(bool userDB, byte[] data, DataHandler ProgressHandler)
        {
            ERROR_CODES eRetVal = ERROR_CODES.UNKNOWN;

            if (HasDatabase)
            {
                // The user area goes through LoadUser, which writes the data twice; the database
                // goes to its own start address.
                if (userDB)
                    eRetVal = LoadUser(data, ProgressHandler);
                else
                    eRetVal = LoadDatabase(data, ProgressHandler);

            }

            return eRetVal;
        }

        public ERROR_CODES LoadAllLocations(byte[] userData, byte[] defData, DataHandler ProgressHandler)
        {
            ERROR_CODES eRetVal = ERROR_CODES.UNKNOWN;

            if (HasDatabase)
            {
                // The user image is written twice from address 0, then the database image at
                // DATABASE_ADDRESS.
                eRetVal = LoadAllData(userData, defData, ProgressHandler);
            }
            return eRetVal;
        }
        public ERROR_CODES LoadAllLocations(byte[] allData, DataHandler ProgressHandler)
        {
            ERROR_CODES eRetVal = ERROR_CODES.UNKNOWN;

            if (HasDatabase)
            {
                // The combined image is written as one block from address 0.
                eRetVal = LoadAllData(allData, ProgressHandler);
            }
            return eRetVal;
        }

        public ERROR_CODES ReadLocations(ref byte[] data, DataHandler ProgressHandler,
            bool? userBackup = null)
        {
            ERROR_CODES eRetVal = ERROR_CODES.UNKNOWN;

            if (HasDatabase)
            {
                // Only the user area is read here, or its backup copy when userBackup is true.
                eRetVal = ReadDatabase(ref data, true, ProgressHandler, userBackup);
            }

            return eRetVal;
        }

        public ERROR_CODES ReadDatabaseLocations(ref byte[] data, DataHandler ProgressHandler)
        {
            ERROR_CODES eRetVal = ERROR_CODES.UNKNOWN;

            if (HasDatabase)
            {
                // false selects the database area. userBackup is left null, so no backup offset
                // applies.
                eRetVal = ReadDatabase(ref data, false, ProgressHandler);
            }

            return eRetVal;
        }
        public ERROR_CODES ReadAllLocations(ref byte[] userData, ref byte[] data, DataHandler ProgressHandler)
        {
            ERROR_CODES eRetVal = ERROR_CODES.UNKNOWN;

            if (HasDatabase)
            {
                // The argument order differs from the public one: the database goes into data and
                // the user area into userData.
                eRetVal = ReadAllDatabase(ref data, ref userData, ProgressHandler);
            }

            return eRetVal;
        }

        public ERROR_CODES ReadAllLocations(ref byte[] data, DataHandler ProgressHandler)
        {
            ERROR_CODES eRetVal = ERROR_CODES.UNKNOWN;

            if (HasDatabase)
            {
                // This reads numberOfSectors times sectorSize from the old info, starting at
                // offset 0.
                eRetVal = ReadAllDatabase(ref data, ProgressHandler);
            }

            return eRetVal;
        }
    }
}
