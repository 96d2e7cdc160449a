using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;

namespace Tordarix.SerialLibrary.Devices
{
    #region Live Power Link

    /************************** Live Power Link ************************************/
    internal class SmartCordPowerLinkDroid : SmartCord
    {
        /// <summary>
        /// Sets the USB identifiers and memory layout for this model. Nothing device-specific is
        /// read here apart from the serial number, which comes from the base class.
        /// </summary>
        public SmartCordPowerLinkDroid()
        {
            // Variables used by the executable code that are very specific to this device.
            m_nVendorId = 8931;
            // Vendor and product IDs are decimal here, not hex. Detection compares against these
            // exact values.
            m_nProductId = 28;

            // Variables used to identify the BlueTooth or base SmartCord
            m_blDBExists = false;
            m_blBTExists = false;
            m_blSettings = false;

            // Sticks the serial number from the device to the member
            m_strSerialNumber = Device_GetSerialNumber();
            // This value is generated AFTER the serial number User for setting the settings area on new units
            m_strComPort = string.Empty;
            // String that has the boot version in it
            m_strBootVersion = string.Empty;

            // Keys needed for the transfer progress
            m_naTransferKey = new uint[0];
            m_naRandomKey = new uint[0];

            // Used to track the code changes for a group of devices.
            m_htRamCode = new System.Collections.Hashtable();

            // Add support for which modules this device supports
            m_lstModules = new System.Collections.Generic.List<int>();
            m_lstModules.Add(1);
            m_lstModules.Add(2);

            // Create a version info for each processor and store it.
            DeviceVersions = new System.Collections.Hashtable();
            // Create a handle
            SerialResources.VERSION_INFO stVersion = new SerialResources.VERSION_INFO();
            // Until we get a valid version, this will fail out all processes dependent on it.
            DeviceVersions.Add(SerialResources.PROCESSORS.BOOT, stVersion);
            DeviceVersions.Add(SerialResources.PROCESSORS.MAIN, stVersion);
            DeviceVersions.Add(SerialResources.PROCESSORS.XFLASH, stVersion);

            // Set some base members
            m_blConnected = false;
            m_nModuleCommand = -1;
            m_nResponse = 0;

            m_stXFlash = new SerialResources.XFlash_Information();
            // 0x2000 pages of 0x100 bytes is 2 MiB. 0x200 sectors of 0x10 pages gives the same
            // 0x2000 pages, so these values must change together.
            m_stXFlash.NumPages = 0x2000;
            m_stXFlash.NumSectors = 0x200;
            m_stXFlash.PageSize = 0x100;
            m_stXFlash.PagePerSector = 0x10;
            // The packet size 0x80 divides the 0x100-byte page, so a page takes exactly two
            // packets.
            m_stXFlash.PacketSize = 0x80;

            m_stGPS = new SerialResources.GPS_Information();

            m_stFlash = new SerialResources.Flash_Information();
            // 56 sectors of 1024 bytes starting at 0x4000 run up to 0x12000.
            m_stFlash.NumSectors = 56;
            m_stFlash.SectorSize = 1024;
            m_stFlash.StartAddress = 0x4000;
            m_stFlash.PacketSize = 0x80;
        }

        public override String DeviceName() { return "SmartCord Live Power Link Android"; }
        public override String DeviceWSName() { return "SmartCord_Live_Power_Link_Android"; }
        /// <summary>
        /// The ram code name is built from the web-service name, so renaming DeviceWSName also
        /// changes the key for the ram code.
        /// </summary>
        public override String RamCodeName() { return DeviceWSName() + "_0000"; }
    }
    #endregion
}
