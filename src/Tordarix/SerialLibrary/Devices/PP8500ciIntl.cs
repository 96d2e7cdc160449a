using System.Collections.Generic;

namespace Tordarix.SerialLibrary.Devices
{
    /// <summary>
    /// International variant of the 8500ci Plus. It keeps all of the base serial protocol and
    /// differs only in product id and names.
    /// </summary>
    class PP8500ciIntl : PP8500ci
    {
        #region Constructors

        /// <summary>
        /// PP8500ciIntl
        /// Basic constructor
        /// </summary>  
        public PP8500ciIntl()
        {
            #region Properties

            // Set the device vendor id for device detection
            this.m_nVendorId = 8931;

            // Set the device product id for device detection
            this.m_nProductId = 12;

            // Set whether the device database exists
            this.m_blDBExists = true;

            // Set whether the device bluetooth exists
            this.m_blBTExists = false;

            // Set whether the device supports settings
            this.m_blSettings = true;

            // Set the serial number
            this.m_strSerialNumber = this.Device_GetSerialNumber();

            #endregion

            #region Variables

            // Set the com port
            this.m_strComPort = string.Empty;

            // Set the boot version
            this.m_strBootVersion = string.Empty;

            // Set the transfer key
            this.m_naTransferKey = new uint[0];

            // Set the random key
            this.m_naRandomKey = new uint[0];

            // Set the RAMcode
            this.m_htRamCode = new System.Collections.Hashtable();

            // Set the module id list
            this.m_lstModules = new List<int>();
            // The module list and geometry repeat the base constructor. The base constructor has
            // already run, so these lines overwrite its values with the same ones.
            this.m_lstModules.Add((int)SerialResources.MODULES.FLASH);
            this.m_lstModules.Add((int)SerialResources.MODULES.REPROG);
            this.m_lstModules.Add((int)SerialResources.MODULES.DISPLAY);
            this.m_lstModules.Add((int)SerialResources.MODULES.ANTENNA);
            this.m_lstModules.Add((int)SerialResources.MODULES.GPS);
            this.m_lstModules.Add((int)SerialResources.MODULES.RAMTEST);

            // Set the version hashtable
            this.DeviceVersions = new System.Collections.Hashtable();
            SerialResources.VERSION_INFO vsnNA = new SerialResources.VERSION_INFO();
            this.DeviceVersions.Add(SerialResources.PROCESSORS.BOOT, vsnNA);
            this.DeviceVersions.Add(SerialResources.PROCESSORS.ANTENNA, vsnNA);
            this.DeviceVersions.Add(SerialResources.PROCESSORS.DISPLAY, vsnNA);
            this.DeviceVersions.Add(SerialResources.PROCESSORS.GPS, vsnNA);
            this.DeviceVersions.Add(SerialResources.PROCESSORS.MAIN, vsnNA);

            // Initialize the connected state
            this.m_blConnected = false;

            // Initialize the module command
            this.m_nModuleCommand = -1;

            // Initialize the response
            this.m_nResponse = 0;

            #endregion

            #region Create the information structs

            // Create and configure the xflash struct
            this.m_stXFlash = new SerialResources.XFlash_Information();
            this.m_stXFlash.NumPages = 2048;
            this.m_stXFlash.PageSize = 528;
            this.m_stXFlash.NumSectors = 512;
            this.m_stXFlash.PagePerSector = 8;
            this.m_stXFlash.NumPackets = 8448;
            this.m_stXFlash.PacketSize = 128;
            this.m_stXFlash.PacketPerSector = 33;

            // Create and configure the gps struct
            this.m_stGPS = new SerialResources.GPS_Information();
            this.m_stGPS.NumPages = 248;
            this.m_stGPS.PageSize = 256;
            this.m_stGPS.CommandSize = 264;

            // Create and configure the flash struct
            this.m_stFlash = new SerialResources.Flash_Information();
            this.m_stFlash.NumSectors = 114;
            this.m_stFlash.SectorSize = 1024;
            this.m_stFlash.StartAddress = 14336;
            this.m_stFlash.PacketSize = 128;

            #endregion
        }

        #endregion

        #region Properties

        /// <summary>
        /// DeviceName()
        /// Return the Device name
        /// </summary>
        /// <returns>Device name</returns>
        public override string DeviceName()
        {
            // DevicePublicName and RamCodeName are inherited. RamCodeName uses this override, so
            // RAM code lookups use "8500ci_Plus_Intl_" plus the boot version.
            return "8500ci Plus Intl";
        }

        /// <summary>
        /// DeviceWSName()
        /// Return the Queryable WebService Device name
        /// </summary>
        /// <returns>Device WebService name</returns>
        public override string DeviceWSName()
        {
            return "8500ci_Plus_Intl";
        }

        #endregion
    }
}
