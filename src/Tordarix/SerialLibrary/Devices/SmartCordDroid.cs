using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Tordarix.SerialLibrary.Devices
{
    internal class SmartCordDroid : SmartCord
    {
        public SmartCordDroid()
            : base()
        {
            m_nVendorId = 0x22E3;	// SmartCord Droid = 8931 (22E3)
            m_nProductId = 0x000B;	// SmartCord Droid product id = 0x000B
            m_blDBExists = false;	// assume we don't have the DB
            m_blBTExists = true; 	// assume we have BT
            m_blSettings = false;	// no settings
            // This reads the serial number during construction, before the later fields below are
            // set.
            m_strSerialNumber = Device_GetSerialNumber();	// get the serial number, store it
            m_strComPort = string.Empty;	// clear the com port
            m_strBootVersion = string.Empty; // no boot version
            // Empty arrays rather than null mark the keys as not available.
            m_naTransferKey = new uint[0];  // init (not available set to zero)
            m_naRandomKey = new uint[0];    // init (not available, set to zero)
            m_htRamCode = new Hashtable();	// init the array for pieces of our RAM code
            m_lstModules = new List<int>(); // init this object
            m_lstModules.Add((int)SerialResources.MODULES.BLUETOOTH);	// add bluetooth module
            m_lstModules.Add((int)SerialResources.MODULES.GPS);
            m_lstModules.Add((int)SerialResources.MODULES.XFLASH);
            DeviceVersions = new Hashtable();
            // The same initial value is stored under all four processor keys, so every slot starts
            // out identical until real versions are read.
            SerialResources.VERSION_INFO temp = new SerialResources.VERSION_INFO(); // temp struct
            DeviceVersions.Add(SerialResources.PROCESSORS.BOOT, temp); // version of boot
            DeviceVersions.Add(SerialResources.PROCESSORS.MAIN, temp); // version of main board
            DeviceVersions.Add(SerialResources.PROCESSORS.XFLASH, temp); // version of module
            DeviceVersions.Add(SerialResources.PROCESSORS.BLUETOOTH, temp); // version of bt
            m_blConnected = false;	// not connected by default
            // A value of -1 means no module command is pending.
            m_nModuleCommand = -1;	// undefined currently
            m_nResponse = 0;	// M/S response flags are undefined
            this.m_stXFlash = new SerialResources.XFlash_Information();
            this.m_stGPS = new SerialResources.GPS_Information();
            // SmartCord Flash
            this.m_stFlash = new SerialResources.Flash_Information
            {
                NumSectors = 114,
                SectorSize = 1024,
                StartAddress = 14336,
                PacketSize = 128
            };
        }

        public override string DevicePublicName()
        {
            return "SmartCord Live";
        }

        public override string DeviceName()
        {
            return "SmartCord Android";
        }

        public override string DeviceWSName()
        {
            // This differs from the display names, with an underscore instead of a space, because
            // it is the name used for the web service.
            return "SmartCord_Android";
        }
    }
}
