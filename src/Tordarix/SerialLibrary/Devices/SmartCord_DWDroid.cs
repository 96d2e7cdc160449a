/*
 * Defines the SmartCord direct-wire Android device by filling inherited fields in its constructor:
 * USB vendor and product IDs, capability flags, empty readable state, the module list, version
 * slots per processor and flash geometry. Three overrides return its display name, internal name
 * and underscore-joined name.
 */
using System.Collections.Generic;

namespace Tordarix.SerialLibrary.Devices
{
    class SmartCord_DWDroid : SmartCord_DW
    {
        public SmartCord_DWDroid()
        {
            m_nVendorId = 0x22e3;       // USB Specific
            m_nProductId = 0x0011;      // USB Specific
            m_blDBExists = false;       // No Database
            m_blBTExists = true;        // Has BlueTooth 
            m_blSettings = false;       // Has the ability to change settings

            //-- Readable --
            m_strSerialNumber = Device_GetSerialNumber();  //Serial Number
            m_strComPort = string.Empty;  // You need to know the com port
            m_strBootVersion = string.Empty; //You need to obtain
            m_naTransferKey = new uint[0];
            m_naRandomKey = new uint[0];
            m_htRamCode = new System.Collections.Hashtable();
            // The list mixes a raw module number with PROCESSORS values cast to int, so every
            // entry is a plain int.
            m_lstModules = new List<int>();
            m_lstModules.Add(0x08);
            m_lstModules.Add((int)SerialResources.PROCESSORS.MAIN);
            m_lstModules.Add((int)SerialResources.PROCESSORS.XFLASH);


            //--Get Device Versions--
            DeviceVersions = new System.Collections.Hashtable();
            SerialResources.VERSION_INFO stVersion = new SerialResources.VERSION_INFO();
            // Hashtable.Add throws on a repeated key, so each processor may be listed only once;
            // all four keys start from the same VERSION_INFO value.
            DeviceVersions.Add(SerialResources.PROCESSORS.BOOT, stVersion);
            DeviceVersions.Add(SerialResources.PROCESSORS.MAIN, stVersion);
            DeviceVersions.Add(SerialResources.PROCESSORS.XFLASH, stVersion);
            DeviceVersions.Add(SerialResources.PROCESSORS.BLUETOOTH, stVersion);

            m_blConnected = false;

            m_nModuleCommand = -1;
            m_nResponse = 0;        /// Initially Blank
            // XFlash and GPS info are created but keep their default fields; only the flash info
            // below gets geometry.
            m_stXFlash = new SerialResources.XFlash_Information();
            m_stGPS = new SerialResources.GPS_Information();
            m_stFlash = new SerialResources.Flash_Information();
            m_stFlash.NumSectors = 114;
            m_stFlash.SectorSize = 1024;
            m_stFlash.StartAddress = 14336;
            m_stFlash.PacketSize = 128;

        }

        public override string DevicePublicName()
        {
            return "SmartCord Live Direct Wire";
        }

        public override string DeviceName()
        {
            return "SmartCord DW Android";
        }

        public override string DeviceWSName()
        {
            return "SmartCord_Directwire_Android";
        }
    }
}
