/*
 * Defines a family of serial device classes that share one vendor id and differ by product id,
 * names, module list, processor version table and flash geometry. C# runs each base constructor
 * first, so every derived constructor overwrites all of the same fields again, including another
 * call to Device_GetSerialNumber. SmartCord holds the only firmware version logic. The boot
 * version comes from a stored string or a default. Main and XFlash versions come from sending 'v'
 * after module access and parsing hex from the reply, and the Bluetooth version comes from a PS
 * key read. Subclasses inherit that logic and change only identity and configuration, so
 * RamCodeName and public names resolve through virtual dispatch to the most derived override.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Transactions;
using Tordarix.SerialLibrary.Devices;

namespace Tordarix.SerialLibrary.Devices
{
    /// <summary>
    /// Base model of the family: Bluetooth present, no settings support, LCD, FLASH and GPS
    /// modules, and version slots for four processors.
    /// </summary>
    class SmartCord : SerialDevice
    {
        /// <summary>
        /// Sets every field the base device relies on. Flash geometry: 114 sectors of 1024 bytes is
        /// 116736 bytes, so the range runs from 14336 up to 131072, sent in 128-byte packets (8 per
        /// sector).
        /// </summary>
        public SmartCord()
        {
            m_nVendorId = 0x22E3;
            m_nProductId = 0x0009;
            m_blDBExists = false;
            m_blBTExists = true;
            m_blSettings = false;
            // The serial number is read before the COM port and boot version are cleared below, so
            // it cannot depend on those two fields being empty.
            m_strSerialNumber = Device_GetSerialNumber();
            m_strComPort = String.Empty;
            m_strBootVersion = String.Empty;
            m_naTransferKey = new uint[0];
            m_naRandomKey = new uint[0];
            m_htRamCode = new Hashtable();
            m_lstModules = new List<int>();
            m_lstModules.Add((int)SerialResources.MODULES.LCD);
            m_lstModules.Add((int)SerialResources.MODULES.FLASH);
            m_lstModules.Add((int)SerialResources.MODULES.GPS);
            DeviceVersions = new Hashtable();
            SerialResources.VERSION_INFO versionInfo = new SerialResources.VERSION_INFO();
            DeviceVersions.Add(SerialResources.PROCESSORS.BOOT, versionInfo);
            DeviceVersions.Add(SerialResources.PROCESSORS.MAIN, versionInfo);
            DeviceVersions.Add(SerialResources.PROCESSORS.XFLASH, versionInfo);
            DeviceVersions.Add(SerialResources.PROCESSORS.BLUETOOTH, versionInfo);
            m_blConnected = false;
            m_nModuleCommand = -1;
            m_nResponse = 0;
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
            return "SmartCord Live";
        }

        public override string DeviceName()
        {
            return "SmartCord Live";
        }

        public override string DeviceWSName()
        {
            return "SmartCord_Live";
        }

        /// <summary>
        /// Uses DeviceWSName through virtual dispatch, so subclasses that keep this method get
        /// their own name plus "_0301", e.g. "SmartCord_Directwire_0301" for SmartCord_DW.
        /// </summary>
        public override string RamCodeName()
        {
            return DeviceWSName() + "_0301";
        }

        /// <summary>
        /// Returns 0 on success or an ERROR value cast to int. On failure returns the ref outputs
        /// are left as the caller passed them, except in the default case, which zeroes them. Parse
        /// and I/O exceptions are passed on to the caller rather than turned into codes.
        /// </summary>
        public override int GetFirmwareVersion(SerialResources.PROCESSORS eProc, ref byte bMaj, ref ushort uMin)
        {
            // Fallback used when no boot version string has been stored, so BOOT always yields a
            // version without talking to the device.
            String strVersion = "0301";
            String strProcVersion = String.Empty;
            switch (eProc)
            {
                case SerialResources.PROCESSORS.BOOT:
                    strProcVersion = m_strBootVersion;
                    if (String.IsNullOrEmpty(strProcVersion))
                    {
                        strProcVersion = strVersion;
                    }
                    SerialResources.VERSION_INFO bootVI = SerialResources.ProcessVersionString(strProcVersion);
                    bMaj = bootVI.Major;
                    uMin = bootVI.Minor;
                    return 0;
                case SerialResources.PROCESSORS.MAIN:
                    // Cleared so a stale code from an earlier BCSP call is not left in m_nResponse
                    // after this query.
                    m_nResponse = 0;
                    try
                    {
                        // The main processor's version is queried through FLASH module access, and
                        // the 'v' command only goes out once that access is granted.
                        if (GetModuleAccess(SerialResources.MODULES.FLASH))
                        {
                            if (!SerialDeviceIO.WriteChar(m_cPort, 'v'))
                            {
                                return (int)SerialResources.ERROR.RESPONSE_FAILED;
                            }
                            String strResponse = String.Empty;
                            char cResponse = '\0';
                            // The first character gets the longer wait. After it, characters are
                            // appended until ReadChar reports false, which ends the reply.
                            if (SerialDeviceIO.WaitForAnyChar(m_cPort, ref cResponse))
                            {
                                strResponse += cResponse.ToString();
                                while (SerialDeviceIO.ReadChar(m_cPort, ref cResponse))
                                {
                                    strResponse += cResponse.ToString();
                                }
                            }
                            // A reply lacking the substring "00" counts as a failed query even if
                            // characters arrived.
                            if (String.IsNullOrEmpty(strResponse) || !strResponse.Contains("00"))
                            {
                                return (int)SerialResources.ERROR.FAILED;
                            }
                            // Keeps only the text before '['. If there is no '[', IndexOf gives -1
                            // and Substring throws, which propagates through the catch below.
                            String strModResponse = strResponse.Substring(0, strResponse.IndexOf('['));
                            // Parses the first four characters as hex into a UInt16, then takes
                            // byte [0] of its BitConverter bytes. On a little-endian host that is
                            // the low byte, so "0103" gives major 3. The prefix must have at least
                            // eight characters or Substring throws.
                            bMaj = BitConverter.GetBytes(Convert.ToUInt16(UInt32.Parse(strModResponse.Substring(0, 4), System.Globalization.NumberStyles.HexNumber)))[0];
                            // The next four hex characters give the minor, e.g. "0012" gives 18.
                            // Four hex digits never exceed 0xFFFF, so the UInt16 conversion cannot
                            // overflow.
                            uMin = Convert.ToUInt16(UInt32.Parse(strModResponse.Substring(4, 4), System.Globalization.NumberStyles.HexNumber));
                        }
                        else
                        {
                            return (int)SerialResources.ERROR.MODULE_FAILED;
                        }
                    }
                    catch (Exception e)
                    {
                        // Rethrows to the caller, so exceptions here are not mapped to ERROR
                        // codes.
                        throw e;
                    }
                    return 0;
                // Same command, read and parse sequence as MAIN, but access is requested for the
                // XFLASH module.
                case SerialResources.PROCESSORS.XFLASH:
                    m_nResponse = 0;
                    try
                    {
                        if (GetModuleAccess(SerialResources.MODULES.XFLASH))
                        {
                            if (!SerialDeviceIO.WriteChar(m_cPort, 'v'))
                            {
                                return (int)SerialResources.ERROR.RESPONSE_FAILED;
                            }
                            String strResponse = String.Empty;
                            char cResponse = '\0';
                            if (SerialDeviceIO.WaitForAnyChar(m_cPort, ref cResponse))
                            {
                                strResponse += cResponse.ToString();
                                while (SerialDeviceIO.ReadChar(m_cPort, ref cResponse))
                                {
                                    strResponse += cResponse.ToString();
                                }
                            }
                            if (String.IsNullOrEmpty(strResponse) || !strResponse.Contains("00"))
                            {
                                return (int)SerialResources.ERROR.FAILED;
                            }
                            String strModResponse = strResponse.Substring(0, strResponse.IndexOf('['));
                            bMaj = BitConverter.GetBytes(Convert.ToUInt16(UInt32.Parse(strModResponse.Substring(0, 4), System.Globalization.NumberStyles.HexNumber)))[0];
                            uMin = Convert.ToUInt16(UInt32.Parse(strModResponse.Substring(4, 4), System.Globalization.NumberStyles.HexNumber));
                        }
                        else
                        {
                            return (int)SerialResources.ERROR.MODULE_FAILED;
                        }
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                    return 0;
                case SerialResources.PROCESSORS.BLUETOOTH:
                    m_nResponse = 0;
                    try
                    {
                        // PSConfigure(true) runs only when Bluetooth is not already configured,
                        // because of the short-circuit &&. A false result ends the query with
                        // BT_CONFIGURE_FAILED.
                        if (!m_blBTConfigure && !PSConfigure(true))
                        {
                            return (int)SerialResources.ERROR.BT_CONFIGURE_FAILED;
                        }
                        int nBTSize = 0;
                        // Reads the length of PS key 651 first, so the buffer below is sized to
                        // what the key holds.
                        m_nResponse = m_cBCSP.psGetSize(651, ref nBTSize);
                        if (m_nResponse != 0)
                        {
                            return (int)SerialResources.ERROR.BT_PS_FAILED;
                        }

                        // The size is narrowed to UInt16 for psRead. Sizes above 65535 would wrap.
                        UInt16 uBTSize = (UInt16)nBTSize;
                        Byte[] bBTVersion = new Byte[uBTSize];
                        // psRead takes the buffer and length by ref, so either may be replaced or
                        // adjusted by the call.
                        m_nResponse = m_cBCSP.psRead(651, ref bBTVersion, ref uBTSize);
                        if (m_nResponse != 0)
                        {
                            return (int)SerialResources.ERROR.BT_PS_FAILED;
                        }

                        // Major is byte 0 and minor is bytes 2–3 in host byte order. Byte 1 is not
                        // used. A buffer shorter than four bytes makes ToUInt16 throw.
                        bMaj = bBTVersion[0];
                        uMin = BitConverter.ToUInt16(bBTVersion, 2);
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                    return 0;
                // Any processor outside the four handled ones yields zero outputs and INVALID.
                default:
                    bMaj = 0;
                    uMin = 0;
                    return (int)SerialResources.ERROR.INVALID;
            }
        }

        /// <summary>
        /// Settings are not supported on this model (m_blSettings is false). The caller gets an
        /// empty array rather than null, along with INVALID.
        /// </summary>
        public override int GetUnitSettings(ref Byte[] Settings)
        {
            Settings = new Byte[0];
            return (int)SerialResources.ERROR.INVALID;
        }

        /// <summary>
        /// Rejects every write with INVALID, whatever the input, including null.
        /// </summary>
        public override int SetUnitSettings(Byte[] Settings)
        {
            return (int)SerialResources.ERROR.INVALID;
        }
    }

    /// <summary>
    /// Product 0x0010 variant. It inherits GetFirmwareVersion and RamCodeName, so its RAM code name
    /// becomes "SmartCord_Directwire_0301".
    /// </summary>
    class SmartCord_DW : SmartCord
    {
        /// <summary>
        /// Runs after the SmartCord constructor and reassigns every field. Only the product id and
        /// module order (GPS first) differ from the base values.
        /// </summary>
        public SmartCord_DW()
        {
            m_nVendorId = 0x22E3;
            m_nProductId = 0x0010;
            m_blDBExists = false;
            m_blBTExists = true;
            m_blSettings = false;
            m_strSerialNumber = Device_GetSerialNumber();
            m_strComPort = String.Empty;
            m_strBootVersion = String.Empty;
            m_naTransferKey = new uint[0];
            m_naRandomKey = new uint[0];
            m_htRamCode = new Hashtable();
            m_lstModules = new List<int>();
            m_lstModules.Add((int)SerialResources.MODULES.GPS);
            m_lstModules.Add((int)SerialResources.MODULES.LCD);
            m_lstModules.Add((int)SerialResources.MODULES.FLASH);
            DeviceVersions = new Hashtable();
            SerialResources.VERSION_INFO versionInfo = new SerialResources.VERSION_INFO();
            DeviceVersions.Add(SerialResources.PROCESSORS.BOOT, versionInfo);
            DeviceVersions.Add(SerialResources.PROCESSORS.MAIN, versionInfo);
            DeviceVersions.Add(SerialResources.PROCESSORS.XFLASH, versionInfo);
            DeviceVersions.Add(SerialResources.PROCESSORS.BLUETOOTH, versionInfo);
            m_blConnected = false;
            m_nModuleCommand = -1;
            m_nResponse = 0;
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
            return "SmartCord DW";
        }

        public override string DeviceWSName()
        {
            return "SmartCord_Directwire";
        }
    }

    /// <summary>
    /// Product 0x0013 variant without the FLASH module or an XFLASH version slot. It keeps the
    /// inherited public name "SmartCord Live Direct Wire" and RAM code name
    /// "SmartCord_9500ci_0301".
    /// </summary>
    class SmartCord_Ci : SmartCord_DW
    {
        /// <summary>
        /// Runs after both the SmartCord and SmartCord_DW constructors. DeviceVersions is rebuilt
        /// with three processors instead of four, and the flash geometry is set to the same values
        /// as the base.
        /// </summary>
        public SmartCord_Ci()
        {
            m_nVendorId = 0x22E3;
            m_nProductId = 0x0013;
            m_blDBExists = false;
            m_blBTExists = true;
            m_blSettings = false;
            m_strSerialNumber = Device_GetSerialNumber();
            m_strComPort = String.Empty;
            m_strBootVersion = String.Empty;
            m_naTransferKey = new uint[0];
            m_naRandomKey = new uint[0];
            m_htRamCode = new Hashtable();
            m_lstModules = new List<int>();
            m_lstModules.Add((int)SerialResources.MODULES.GPS);
            m_lstModules.Add((int)SerialResources.MODULES.LCD);
            DeviceVersions = new Hashtable();
            SerialResources.VERSION_INFO versionInfo = new SerialResources.VERSION_INFO();
            DeviceVersions.Add(SerialResources.PROCESSORS.BOOT, versionInfo);
            DeviceVersions.Add(SerialResources.PROCESSORS.MAIN, versionInfo);
            DeviceVersions.Add(SerialResources.PROCESSORS.BLUETOOTH, versionInfo);
            m_blConnected = false;
            m_nModuleCommand = -1;
            m_nResponse = 0;
            m_stXFlash = new SerialResources.XFlash_Information();
            m_stGPS = new SerialResources.GPS_Information();
            m_stFlash = new SerialResources.Flash_Information();
            m_stFlash.NumSectors = 114;
            m_stFlash.SectorSize = 1024;
            m_stFlash.StartAddress = 14336;
            m_stFlash.PacketSize = 128;
        }

        public override string DeviceName()
        {
            return "SmartCord Ci";
        }

        public override string DeviceWSName()
        {
            return "SmartCord_9500ci";
        }
    }

    /// <summary>
    /// Product 0x0014 variant identical in configuration to SmartCord_Ci. Only the id and names
    /// differ, giving the RAM code name "SmartCord_9500ci_Android_0301".
    /// </summary>
    class SmartCord_CiDroid : SmartCord_Ci
    {
        /// <summary>
        /// Fourth constructor in the chain, after SmartCord, SmartCord_DW and SmartCord_Ci. Each
        /// earlier one has already assigned these fields and read the serial number.
        /// </summary>
        public SmartCord_CiDroid()
        {
            m_nVendorId = 0x22E3;
            m_nProductId = 0x0014;
            m_blDBExists = false;
            m_blBTExists = true;
            m_blSettings = false;
            m_strSerialNumber = Device_GetSerialNumber();
            m_strComPort = String.Empty;
            m_strBootVersion = String.Empty;
            m_naTransferKey = new uint[0];
            m_naRandomKey = new uint[0];
            m_htRamCode = new Hashtable();
            m_lstModules = new List<int>();
            m_lstModules.Add((int)SerialResources.MODULES.GPS);
            m_lstModules.Add((int)SerialResources.MODULES.LCD);
            DeviceVersions = new Hashtable();
            SerialResources.VERSION_INFO versionInfo = new SerialResources.VERSION_INFO();
            DeviceVersions.Add(SerialResources.PROCESSORS.BOOT, versionInfo);
            DeviceVersions.Add(SerialResources.PROCESSORS.MAIN, versionInfo);
            DeviceVersions.Add(SerialResources.PROCESSORS.BLUETOOTH, versionInfo);
            m_blConnected = false;
            m_nModuleCommand = -1;
            m_nResponse = 0;
            m_stXFlash = new SerialResources.XFlash_Information();
            m_stGPS = new SerialResources.GPS_Information();
            m_stFlash = new SerialResources.Flash_Information();
            m_stFlash.NumSectors = 114;
            m_stFlash.SectorSize = 1024;
            m_stFlash.StartAddress = 14336;
            m_stFlash.PacketSize = 128;
        }

        public override string DeviceName()
        {
            return "SmartCord Ci Android";
        }

        public override string DeviceWSName()
        {
            return "SmartCord_9500ci_Android";
        }
    }

    /// <summary>
    /// Product 0x001B variant derived directly from SmartCord, with Bluetooth marked absent and no
    /// BLUETOOTH version slot. Its public name stays the inherited "SmartCord Live".
    /// </summary>
    class SmartCordPowerLink : SmartCord
    {
        /// <summary>
        /// The only constructor that fills XFlash geometry. 512 sectors × 16 pages gives the 8192
        /// pages, and 8192 × 256 bytes is 2097152 bytes in 2 packets per page. Internal flash is
        /// smaller: 56 × 1024 = 57344 bytes from 16384 up to 73728.
        /// </summary>
        public SmartCordPowerLink()
        {
            m_nVendorId = 0x22E3;
            m_nProductId = 0x001B;
            m_blDBExists = false;
            m_blBTExists = false;
            m_blSettings = false;
            m_strSerialNumber = Device_GetSerialNumber();
            m_strComPort = String.Empty;
            m_strBootVersion = String.Empty;
            m_naTransferKey = new uint[0];
            m_naRandomKey = new uint[0];
            m_htRamCode = new Hashtable();
            m_lstModules = new List<int>();
            m_lstModules.Add((int)SerialResources.MODULES.LCD);
            m_lstModules.Add((int)SerialResources.MODULES.FLASH);
            DeviceVersions = new Hashtable();
            SerialResources.VERSION_INFO versionInfo = new SerialResources.VERSION_INFO();
            DeviceVersions.Add(SerialResources.PROCESSORS.BOOT, versionInfo);
            DeviceVersions.Add(SerialResources.PROCESSORS.MAIN, versionInfo);
            DeviceVersions.Add(SerialResources.PROCESSORS.XFLASH, versionInfo);
            m_blConnected = false;
            m_nModuleCommand = -1;
            m_nResponse = 0;
            m_stXFlash = new SerialResources.XFlash_Information();
            m_stXFlash.NumPages = 8192;
            m_stXFlash.NumSectors = 512;
            m_stXFlash.PageSize = 256;
            m_stXFlash.PagePerSector = 16;
            m_stXFlash.PacketSize = 128;
            m_stGPS = new SerialResources.GPS_Information();
            m_stFlash = new SerialResources.Flash_Information();
            m_stFlash.NumSectors = 56;
            m_stFlash.SectorSize = 1024;
            m_stFlash.StartAddress = 16384;
            m_stFlash.PacketSize = 128;
        }

        public override string DeviceName()
        {
            return "SmartCord Live Power Link";
        }

        public override string DeviceWSName()
        {
            return "SmartCord_Live_Power_Link";
        }

        /// <summary>
        /// Overrides the "_0301" suffix, giving "SmartCord_Live_Power_Link_0000".
        /// </summary>
        public override string RamCodeName()
        {
            return DeviceWSName() + "_0000";
        }
    }
}
