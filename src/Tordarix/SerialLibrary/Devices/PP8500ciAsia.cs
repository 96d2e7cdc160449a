using System.Collections.Generic;

namespace Tordarix.SerialLibrary.Devices
{
    /// <summary>
    /// Asia variant of the 8500ci with its own USB product id, module list, version table and
    /// memory layout.
    /// </summary>
    class PP8500ciAsia : PP8500ci
    {
        public PP8500ciAsia()
        {
            m_nVendorId = 0x22e3;       // USB Specific
            m_nProductId = 0x001a;      // USB Specific
            // This model has the database and settings features and no Bluetooth.
            m_blDBExists = true;       // For Legal Reasons
            m_blBTExists = false;       // For Legal Reasons
            m_blSettings = true;        // For Legal Reasons

            //-- Readable --
            m_strSerialNumber = Device_GetSerialNumber();  //Serial Number
            m_strComPort = string.Empty;  // You need to know the com port
            m_strBootVersion = string.Empty; //You need to obtain
            m_naTransferKey = new uint[0];
            m_naRandomKey = new uint[0];
            m_htRamCode = new System.Collections.Hashtable();

            //-- Writable --
            m_lstModules = new List<int>();
            // Modules 0x04 to 0x06 are listed by number and come before the named processors.
            m_lstModules.Add(0x04);
            m_lstModules.Add(0x05);
            m_lstModules.Add(0x06);
            m_lstModules.Add((int)SerialResources.PROCESSORS.MAIN);
            m_lstModules.Add((int)SerialResources.PROCESSORS.TMA);
            m_lstModules.Add((int)SerialResources.PROCESSORS.XFLASH);


            //--Get Device Versions--
            DeviceVersions = new System.Collections.Hashtable();
            // The version table lists BOOT, ANTENNA, DISPLAY, GPS and MAIN, which differs from the
            // module list: TMA and XFLASH have no version entries.
            SerialResources.VERSION_INFO stVersion = new SerialResources.VERSION_INFO();
            DeviceVersions.Add(SerialResources.PROCESSORS.BOOT, stVersion);
            DeviceVersions.Add(SerialResources.PROCESSORS.ANTENNA, stVersion);
            DeviceVersions.Add(SerialResources.PROCESSORS.DISPLAY, stVersion);
            DeviceVersions.Add(SerialResources.PROCESSORS.GPS, stVersion);
            DeviceVersions.Add(SerialResources.PROCESSORS.MAIN, stVersion);

            m_blConnected = false;  // The system is currently Offline

            m_nModuleCommand = -1;
            m_nResponse = 0;        
            m_stXFlash = new SerialResources.XFlash_Information();
            m_stXFlash.NumPages = 4096;
            // Each page is 528 * 2 = 1056 bytes, so a sector of 8 pages is the 66 packets of 128
            // bytes below. With 8 pages per sector, 1024 sectors give 8192 pages, more than
            // NumPages (4096).
            m_stXFlash.PageSize = (528 * 2);
            m_stXFlash.NumSectors = 1024;
            m_stXFlash.PagePerSector = 8;
            // 33792 = 1024 sectors x 33 packets, yet PacketPerSector is 66 and 66 x 128 = 8448
            // bytes; keep these fields consistent with the device rather than working one out from
            // another.
            m_stXFlash.NumPackets = 33792;
            m_stXFlash.PacketSize = 128;
            m_stXFlash.PacketPerSector = 66;

            m_stGPS = new SerialResources.GPS_Information();
            // GPS memory is 248 pages of 256 bytes = 63488 bytes. CommandSize 528 is larger than
            // one page.
            m_stGPS.NumPages = 248;
            m_stGPS.PageSize = 256;
            m_stGPS.CommandSize = 528;

            m_stFlash = new SerialResources.Flash_Information();
            m_stFlash.NumSectors = 114;
            m_stFlash.SectorSize = 1024;
            m_stFlash.StartAddress = 14336;
            m_stFlash.PacketSize = 128;
        }

        public override string DeviceName()
        {
            return "8500ci Plus Asia";
        }

        public override string DeviceWSName()
        {
            return "8500ci_Plus_Asia";
        }
    }
}
