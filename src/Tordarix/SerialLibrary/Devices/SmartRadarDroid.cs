/*
 * Defines the SmartRadar Android device by setting inherited fields in its constructor: USB IDs,
 * capability flags, empty readable state, modules, version slots per processor and flash geometry.
 * Three overrides give its names. The setup matches SmartCord_DWDroid except for product ID
 * 0x0012, an added AUDIO module, and version slots for AUDIO and ANTENNA in place of XFLASH.
 */
using System.Collections.Generic;

namespace Tordarix.SerialLibrary.Devices
{
    class SmartRadarDroid : SmartRadar
    {
        public SmartRadarDroid()
        {
            m_nVendorId = 0x22e3;       // USB Specific
            m_nProductId = 0x0012;      // USB Specific
            m_blDBExists = false;       // No Database
            // m_blSettings is not assigned in this constructor, so it keeps whatever value it held
            // before.
            m_blBTExists = true;       // Has BlueTooth

            //-- Readable --
            m_strSerialNumber = Device_GetSerialNumber();  //Serial Number
            m_strComPort = string.Empty;  // You need to know the com port
            m_strBootVersion = string.Empty; //You need to obtain
            m_naTransferKey = new uint[0];
            m_naRandomKey = new uint[0];
            m_htRamCode = new System.Collections.Hashtable();
            m_lstModules = new List<int>();
            m_lstModules.Add(0x08);
            m_lstModules.Add((int)SerialResources.PROCESSORS.MAIN);
            m_lstModules.Add((int)SerialResources.PROCESSORS.XFLASH);
            m_lstModules.Add((int)SerialResources.PROCESSORS.AUDIO);

            //--Get Device Versions--
            DeviceVersions = new System.Collections.Hashtable();
            SerialResources.VERSION_INFO stVersion = new SerialResources.VERSION_INFO();
            DeviceVersions.Add(SerialResources.PROCESSORS.BOOT, stVersion);
            DeviceVersions.Add(SerialResources.PROCESSORS.MAIN, stVersion);
            DeviceVersions.Add(SerialResources.PROCESSORS.AUDIO, stVersion);
            DeviceVersions.Add(SerialResources.PROCESSORS.BLUETOOTH, stVersion);
            DeviceVersions.Add(SerialResources.PROCESSORS.ANTENNA, stVersion);

            m_blConnected = false;  // The system is currently Offline

            m_nModuleCommand = -1;
            m_nResponse = 0;        /// Initially Blank
            m_stXFlash = new SerialResources.XFlash_Information();
            m_stGPS = new SerialResources.GPS_Information();
            m_stFlash = new SerialResources.Flash_Information();
            // Flash geometry: 1024 / 128 = 8 packets per sector, and 114 sectors span 114 x 1024 =
            // 116736 starting at 14336.
            m_stFlash.NumSectors = 114;
            m_stFlash.SectorSize = 1024;
            m_stFlash.StartAddress = 14336;
            m_stFlash.PacketSize = 128;
        }

        public override string DevicePublicName()
        {
            return "SmartRadar";
        }

        public override string DeviceName()
        {
            return "SmartRadar Android";
        }

        public override string DeviceWSName()
        {
            return "SmartRadar_Android";
        }
    }
}
