// ##### Serial protocol of the units #####
// The host side is this class and the models in Devices/; stubs/SerialUnit speaks the unit side.
//
// Link: 9600 8N1 with DTR and RTS raised (SerialDeviceIO.ConfigurePort). A command is an ASCII
// letter followed by fixed-width upper-case hex fields (h8 = 8 hex digits, h4 = 4, h2 = 2).
// A reply ends in the status trailer "[SS]*"; what comes before the trailer's '[' is the payload.
// SS is "01" (SERIAL_COMMAND_SUCESS) when a bootloader command worked, "00"
// (SERIAL_MODULE_SUCCESS) when a module command worked, and otherwise a COMMAND_CODE in hex
// ("0F" NO_ACCESS, "0D" FAIL_LOCK, "0B" FAIL_VERIFY, ...).
//
// Ciphering: the payloads of the FLASH and XFLASH modules (memory reads, settings, transfers) are
// XTEA-enciphered (XTEA.cs, DEFAULT_XTEA_ROUNDS) with the transfer key of the session. The host
// passes what it sends through XTEA.Decrypt, the unit enciphers it back; what the unit sends it
// enciphers and the host deciphers. Ramcode, GPS, display, antenna and Bluetooth traffic is plain.
//
// Bootloader (when the port opens, and after "JM Bldr" in any state):
//   JM Bldr (SERIAL_BOOTLOADER_CONTROL)  leave any module, back to the bootloader -> [01]*
//   s                 serial number                                      -> 21460001[01]*
//   v                 boot version, 4 decimal digits                     -> 0301[01]*
//   _ (RANDOM_NUMBER_TRIGGER)  new random key of 4 words                 -> <32 hex>[01]*
//   u<32 hex>         unlock: XTEA.Decrypt(random key, key = the 16-byte unlock code of
//                     ISerialDevice.UnlockDevice as 4 big-endian words). The unit enciphers it
//                     and compares with the random key -> [01]*, else [0D]*. From then on the
//                     random key is the transfer key.
//   L                 lock: the unit programs its unlock code from its own serial number -> [01]*
//   X<h2 module><h8 length><ramcode> (RAMCODE_EXECUTE_COMMAND) runs the ramcode of a MODULES
//                     value; only when unlocked (else [0F]*). The module answers [00]*.
//   Closing the port ends the session: the unit is locked and back in the bootloader.
// FLASH module (1):
//   r<h8 address><h4 length>  memory                    -> <hex of enciphered bytes>[00]*
//   e<h8 address>     erase the sector holding address  -> [00]*
//   x<h8 address>     XModem transfer (XModem.cs) to address, then [00]*
//   g                 16-byte settings block            -> <32 hex>[00]*
//   p<32 hex>         store the settings block          -> [00]*
//   v                 main version                      -> <h4 major><h4 minor>[00]*
// XFLASH module (2):
//   i                 geometry -> <h8 pages per bank><h8 page size><h8 sectors><h8 pages per
//                     sector><h8 packet size>[00]*
//   A<h8 page>        page where the next w starts (back to 0 after each w) -> [00]*
//   w                 XModem transfer from that page, then [00]*
//   r<h8 page><h8 length>  blocks of packet-size bytes, each followed by its CRC16 (high byte
//                     first); the host answers each with ACK 0x06 (next) or NAK 0x15 (again);
//                     after the last, [00]*
//   c<h8 page><h8 length><h4 crc>  CRC16 of that range compared -> [00]* or [0B]*
//   e                 erase every bank: one '.' per 16 sectors, then [00]*
//   v                 version of the XFlash contents (audio), as FLASH v
// GPS module (7), the USB_COMMANDS bytes, each answered with CR (RESPONSES.CR):
//   E erase; A<word address, 2 bytes low first>; P<page of GPSInfo.PageSize bytes>;
//   n answers the byte at the address instead of CR and moves on by one.
// DISPLAY (6) and ANTENNA (4) modules:
//   #<h4 first><h4 last>   memory -> [<first>:hh hh .. hh]
//   c                 erase: one '.' per sector, then '!'
//   l                 -> DOWNLOAD[00]*; then the Intel HEX image as plain text up to its end
//                     record, then [00]*
//   The antenna module sends a sign-on line (<text>[00]*) after its start reply.
// ANTENNA_TEST module (5): Y -> [<version> ...]. After its start reply it sends a sign-on line of
//   plain text (no '[' and no space).
// BLUETOOTH module (8): passes SLIP-framed BCSP (BcspLibrary.cs) to the Bluetooth chip;
//   "JM Bldr" outside a frame leaves it.

using System;
using System.Collections;
using System.Collections.Generic;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Text;
using Tordarix.SerialLibrary.Devices;

namespace Tordarix.SerialLibrary
{
    /// <summary>
    /// Base of the serial models in Devices/: connection, module (ramcode) access, unlock, serial
    /// number, flash, XFlash, GPS, peripheral and Bluetooth operations, and the factory that
    /// picks the model from its USB product id.
    /// </summary>
    internal abstract class SerialDevice
    {
        #region Constants

        // Ports device setup class, whose members carry friendly names such as "SmartCord Live (COM5)".
        private static readonly Guid GUID_DEVCLASS_PORTS = new Guid("4D36E978-E325-11CE-BFC1-08002BE10318");

        // Interface class of COM ports, for arrival and removal notices.
        private static readonly Guid GUID_DEVINTERFACE_COMPORT = new Guid("86E0D1E0-8089-11D0-9CE4-08003E301F73");

        // Where there is no SetupDi (Mono on Linux) the same "friendly name (port)" entries are
        // read from this variable, separated by ';'.
        private const string PORTS_VARIABLE = "TORDARIX_SERIAL_PORTS";

        private const int NO_MODULE = -1;
        private const byte ACK = 0x06;
        private const byte NAK = 0x15;

        #endregion

        #region Variables

        protected SerialPort m_cPort;
        protected int m_nVendorId;
        protected int m_nProductId;
        protected int m_nModuleCommand;
        protected int m_nResponse;
        protected bool m_blDBExists;
        protected bool m_blBTExists;
        protected bool m_blSettings;
        protected bool m_blConnected;
        protected bool m_blBTConfigure;
        protected string m_strSerialNumber;
        protected string m_strComPort;
        protected string m_strBootVersion;
        protected uint[] m_naTransferKey;
        protected uint[] m_naRandomKey;
        protected Hashtable m_htRamCode;
        protected List<int> m_lstModules;
        protected SerialResources.XFlash_Information m_stXFlash;
        protected SerialResources.GPS_Information m_stGPS;
        protected SerialResources.Flash_Information m_stFlash;
        protected BcspLibrary m_cBCSP;

        private Exception m_exLastError;

        // Kept from the last unlock, so that a reset connection can unlock again.
        private byte[] m_baUnlockCode;

        #endregion

        protected SerialDevice()
        {
            m_strSerialNumber = string.Empty;
            m_strComPort = string.Empty;
            m_strBootVersion = string.Empty;
            m_naTransferKey = new uint[0];
            m_naRandomKey = new uint[0];
            m_htRamCode = new Hashtable();
            m_lstModules = new List<int>();
            m_nModuleCommand = NO_MODULE;
            DeviceVersions = new Hashtable();
        }

        #region Factory

        /// <summary>
        /// The type used before a device is known; every model call on it throws.
        /// </summary>
        public static SerialDevice RegisterInitType()
        {
            return new BaseDevice();
        }

        public static SerialDevice RegisterType(int nProductId)
        {
            switch ((SerialResources.PRODUCT_ID)nProductId)
            {
                case SerialResources.PRODUCT_ID.PP8500ciPlus: return new PP8500ci();
                case SerialResources.PRODUCT_ID.PP8500ciPlusIntl: return new PP8500ciIntl();
                case SerialResources.PRODUCT_ID.PP8500ciPlusESP: return new PP8500ciESP();
                case SerialResources.PRODUCT_ID.PP8500ciPlusAsia: return new PP8500ciAsia();
                case SerialResources.PRODUCT_ID.SmartCordLive: return new SmartCord();
                case SerialResources.PRODUCT_ID.SmartCordDroid: return new SmartCordDroid();
                case SerialResources.PRODUCT_ID.DW_SmartCord: return new SmartCord_DW();
                case SerialResources.PRODUCT_ID.DW_SmartCordDroid: return new SmartCord_DWDroid();
                case SerialResources.PRODUCT_ID.CI_SmartCord: return new SmartCord_Ci();
                case SerialResources.PRODUCT_ID.CI_SmartCordDroid: return new SmartCord_CiDroid();
                case SerialResources.PRODUCT_ID.SmartCordPowerLink: return new SmartCordPowerLink();
                case SerialResources.PRODUCT_ID.SmartCordPowerLinkDroid: return new SmartCordPowerLinkDroid();
                case SerialResources.PRODUCT_ID.SmartRadar: return new SmartRadar();
                case SerialResources.PRODUCT_ID.SmartRadarDroid: return new SmartRadarDroid();
                default: return RegisterInitType();
            }
        }

        #endregion

        #region Model members

        public abstract string DevicePublicName();
        public abstract string DeviceName();
        public abstract string DeviceWSName();
        public abstract string RamCodeName();
        public abstract int GetFirmwareVersion(SerialResources.PROCESSORS eProc, ref byte bMaj, ref ushort uMin);
        public abstract int GetUnitSettings(ref byte[] Settings);
        public abstract int SetUnitSettings(byte[] Settings);

        #endregion

        #region Properties

        public Hashtable DeviceVersions { get; set; }

        public bool Connected { get { return m_blConnected; } }
        public bool HasBluetooth { get { return m_blBTExists; } }
        public bool HasDatabase { get { return m_blDBExists; } }
        public bool HasSettings { get { return m_blSettings; } }
        public bool BluetoohConnection { get { return m_blBTConfigure; } }
        public string ComPort { get { return m_strComPort; } }
        public int DeviceId { get { return m_nProductId; } }
        public string SerialNumber { get { return m_strSerialNumber ?? string.Empty; } }
        public string BootVersion { get { return m_strBootVersion; } }
        public List<int> AvailableModules { get { return m_lstModules; } }
        public Hashtable RamCode { get { return m_htRamCode; } }
        public SerialResources.XFlash_Information XFlashInfo { get { return m_stXFlash; } }
        public SerialResources.Flash_Information MainInfo { get { return m_stFlash; } }
        public SerialResources.GPS_Information GPSInfo { get { return m_stGPS; } }
        public Exception LastError { get { return m_exLastError; } }
        public Guid DeviceGUID { get { return GUID_DEVINTERFACE_COMPORT; } }

        public event EventHandler SectorErased;

        #endregion

        #region Finding the port

        public string FindFriendlyName(string[] strNames)
        {
            string strName = string.Empty;
            FindPort(strNames, ref strName);
            return strName;
        }

        public string FindDevicePath(string[] strNames)
        {
            string strName = string.Empty;
            return FindPort(strNames, ref strName);
        }

        /// <summary>
        /// The port of the first present device whose friendly name ("Name (PORT)") has one of
        /// strNames as its name; strName gets that name.
        /// </summary>
        private string FindPort(string[] strNames, ref string strName)
        {
            List<string> lstPorts = new List<string>(SerialPort.GetPortNames());
            foreach (string strEntry in ListFriendlyNames())
            {
                int nOpen = strEntry.LastIndexOf(" (");
                if (nOpen < 0 || !strEntry.EndsWith(")")) continue;
                string strPort = strEntry.Substring(nOpen + 2, strEntry.Length - nOpen - 3);
                if (Array.IndexOf(strNames, strEntry.Substring(0, nOpen)) >= 0 && lstPorts.Contains(strPort))
                {
                    strName = strEntry.Substring(0, nOpen);
                    return strPort;
                }
            }
            return string.Empty;
        }

        private static string[] ListFriendlyNames()
        {
            List<string> lstNames = new List<string>();
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                string strPorts = Environment.GetEnvironmentVariable(PORTS_VARIABLE);
                if (!string.IsNullOrEmpty(strPorts)) lstNames.AddRange(strPorts.Split(';'));
                return lstNames.ToArray();
            }

            Guid guidPorts = GUID_DEVCLASS_PORTS;
            IntPtr hDevInfo = SerialDeviceDeclarations.SetupDiGetClassDevs(ref guidPorts, IntPtr.Zero, IntPtr.Zero, SerialDeviceDeclarations.DIGCF_PRESENT);
            if (hDevInfo.ToInt64() == SerialResources.INVALID_HANDLE_VALUE) return lstNames.ToArray();
            try
            {
                SerialDeviceDeclarations.SP_DEVINFO_DATA stInfo = new SerialDeviceDeclarations.SP_DEVINFO_DATA();
                stInfo.cbSize = Marshal.SizeOf(stInfo);
                byte[] baName = new byte[SerialResources.REG_BUFFER_SIZE];
                for (int i = 0; SerialDeviceDeclarations.SetupDiEnumDeviceInfo(hDevInfo, i, ref stInfo) != 0; i++)
                {
                    uint uType, uSize;
                    if (SerialDeviceDeclarations.SetupDiGetDeviceRegistryProperty(hDevInfo, ref stInfo, (uint)SerialDeviceDeclarations.SPDRP.FRIENDLYNAME, out uType, baName, (uint)baName.Length, out uSize))
                    {
                        lstNames.Add(Encoding.Unicode.GetString(baName, 0, (int)uSize).TrimEnd('\0'));
                    }
                }
            }
            finally
            {
                SerialDeviceDeclarations.SetupDiDestroyDeviceInfoList(hDevInfo);
            }
            return lstNames.ToArray();
        }

        #endregion

        #region Connection

        public bool InitializeConnection(string[] strNames)
        {
            try
            {
                string strName = string.Empty;
                string strPort = FindPort(strNames, ref strName);
                if (string.IsNullOrEmpty(strPort)) return false;
                if (m_cPort != null && m_cPort.IsOpen) SerialDeviceIO.ClosePort(m_cPort);
                m_cPort = new SerialPort(strPort);
                m_strComPort = strPort;
                SerialDeviceIO.ConfigurePort(ref m_cPort);
                return SerialDeviceIO.OpenPort(m_cPort) && OpenSession();
            }
            catch (Exception e)
            {
                m_exLastError = e;
                m_blConnected = false;
                return false;
            }
        }

        /// <summary>
        /// Takes the freshly opened port to the bootloader.
        /// </summary>
        private bool OpenSession()
        {
            m_nModuleCommand = NO_MODULE;
            m_blBTConfigure = false;
            string strPayload = string.Empty;
            m_blConnected = BootCommand(SerialResources.SERIAL_BOOTLOADER_CONTROL, ref strPayload);
            return m_blConnected;
        }

        public bool CloseConnection()
        {
            m_blConnected = false;
            m_blBTConfigure = false;
            m_nModuleCommand = NO_MODULE;
            if (m_cPort == null) return true;
            try
            {
                SerialDeviceIO.ClosePort(m_cPort);
                return !m_cPort.IsOpen;
            }
            catch (Exception e)
            {
                m_exLastError = e;
                return false;
            }
        }

        /// <summary>
        /// Returns the unit to its bootloader, then closes the port.
        /// </summary>
        public bool Device_Close()
        {
            if (m_blConnected) LeaveModule();
            return CloseConnection();
        }

        /// <summary>
        /// Closes and reopens the port, and unlocks again when the unit had been unlocked.
        /// </summary>
        public bool ResetConnection(string strPort)
        {
            try
            {
                m_blConnected = false;
                if (m_cPort == null || !m_cPort.PortName.Equals(strPort))
                {
                    if (m_cPort != null && m_cPort.IsOpen) SerialDeviceIO.ClosePort(m_cPort);
                    m_cPort = new SerialPort(strPort);
                    m_strComPort = strPort;
                    SerialDeviceIO.ConfigurePort(ref m_cPort);
                    if (!SerialDeviceIO.OpenPort(m_cPort)) return false;
                }
                else if (!SerialDeviceIO.ResetPort(ref m_cPort))
                {
                    return false;
                }
                return OpenSession() && (m_baUnlockCode == null || Device_Unlock(m_baUnlockCode));
            }
            catch (Exception e)
            {
                m_exLastError = e;
                return false;
            }
        }

        /// <summary>
        /// Gets a failed transfer going again: back to the bootloader (through a new connection
        /// if the unit does not answer) and into the module that had access.
        /// </summary>
        public bool ResetModuleAccess(string strPort)
        {
            int nModule = m_nModuleCommand;
            if (!LeaveModule() && !ResetConnection(strPort)) return false;
            return nModule == NO_MODULE || GetModuleAccess((SerialResources.MODULES)nModule);
        }

        /// <summary>
        /// False releases the unit after a job: it leaves its module for the bootloader. True
        /// opens the connection again when it is closed.
        /// </summary>
        public void ToggleConnection(bool blConnect)
        {
            if (!blConnect)
            {
                if (m_blConnected) LeaveModule();
            }
            else if (!m_blConnected && !string.IsNullOrEmpty(m_strComPort))
            {
                ResetConnection(m_strComPort);
            }
        }

        #endregion

        #region Unit

        public string Device_GetSerialNumber()
        {
            string strSerial = string.Empty;
            if (m_blConnected && LeaveModule() && BootCommand("s", ref strSerial))
            {
                m_strSerialNumber = strSerial;
            }
            return SerialNumber;
        }

        public bool Device_Unlock(byte[] baUnlockCode)
        {
            try
            {
                string strRandom = string.Empty, strPayload = string.Empty;
                if (!m_blConnected || !LeaveModule() || !BootCommand(SerialResources.RANDOM_NUMBER_TRIGGER.ToString(), ref strRandom))
                {
                    return false;
                }
                m_naRandomKey = SerialResources.ParseHexString(strRandom);
                uint[] naCodeKey = SerialResources.ParseHexString(ToHex(baUnlockCode));
                byte[] baAnswer = XTEA.Decrypt(SerialResources.DEFAULT_XTEA_ROUNDS, FromHex(SerialResources.CombineToHexnumber(m_naRandomKey)), naCodeKey);
                if (!BootCommand("u" + ToHex(baAnswer), ref strPayload)) return false;

                m_naTransferKey = m_naRandomKey;
                m_baUnlockCode = baUnlockCode;
                if (BootCommand("v", ref strPayload)) m_strBootVersion = strPayload;
                return true;
            }
            catch (Exception e)
            {
                m_exLastError = e;
                return false;
            }
        }

        /// <summary>
        /// Has the unit take its serial number as its unlock code. 0 or FAIL_LOCK.
        /// </summary>
        public int Device_LockSN()
        {
            string strPayload = string.Empty;
            if (m_blConnected && LeaveModule() && BootCommand("L", ref strPayload)) return 0;
            return (int)SerialResources.COMMAND_CODE.FAIL_LOCK;
        }

        #endregion

        #region Modules

        public void AddRamCode(int nModule, byte[] baCode)
        {
            m_htRamCode[(SerialResources.MODULES)nModule] = baCode;
        }

        /// <summary>
        /// Gives the module access: true when it already has it, otherwise its ramcode (added
        /// with AddRamCode) is run from the bootloader.
        /// </summary>
        public bool GetModuleAccess(SerialResources.MODULES eModule)
        {
            if (!m_blConnected) return false;
            if (m_nModuleCommand == (int)eModule) return true;
            if (!m_htRamCode.ContainsKey(eModule) || !LeaveModule()) return false;
            try
            {
                byte[] baCode = (byte[])m_htRamCode[eModule];
                string strCommand = ((char)SerialResources.RAMCODE_EXECUTE_COMMAND).ToString() + ((int)eModule).ToString("X2") + baCode.Length.ToString("X8");
                SerialDeviceIO.ClearCommPort(m_cPort);
                if (!SerialDeviceIO.WriteString(m_cPort, strCommand) || !SerialDeviceIO.WriteBytes(m_cPort, baCode, baCode.Length)) return false;
                if (!ReadStatus()) return false;
                m_nModuleCommand = (int)eModule;
                return true;
            }
            catch (Exception e)
            {
                m_exLastError = e;
                return false;
            }
        }

        /// <summary>
        /// Back to the bootloader (closing the Bluetooth link first).
        /// </summary>
        private bool LeaveModule()
        {
            if (m_nModuleCommand == NO_MODULE) return true;
            m_nModuleCommand = NO_MODULE;
            m_blBTConfigure = false;
            string strPayload = string.Empty;
            return BootCommand(SerialResources.SERIAL_BOOTLOADER_CONTROL, ref strPayload);
        }

        #endregion

        #region XFlash

        /// <summary>
        /// Reads the XFlash geometry from the unit.
        /// </summary>
        public bool XFlash_Info()
        {
            string strPayload = string.Empty;
            if (!GetModuleAccess(SerialResources.MODULES.XFLASH) || !ModuleCommand("i", ref strPayload)) return false;
            uint[] naInfo = SerialResources.ParseHexString(strPayload);
            if (naInfo.Length < 5 || naInfo[4] == 0) return false;
            m_stXFlash.NumPages = (int)naInfo[0];
            m_stXFlash.PageSize = (int)naInfo[1];
            m_stXFlash.NumSectors = (int)naInfo[2];
            m_stXFlash.PagePerSector = (int)naInfo[3];
            m_stXFlash.PacketSize = (int)naInfo[4];
            m_stXFlash.NumPackets = m_stXFlash.NumPages * m_stXFlash.PageSize / m_stXFlash.PacketSize;
            m_stXFlash.PacketPerSector = m_stXFlash.PagePerSector * m_stXFlash.PageSize / m_stXFlash.PacketSize;
            return true;
        }

        /// <summary>
        /// Erases every bank. Returns the number of sectors erased, or -1.
        /// </summary>
        public int XFlash_Erase()
        {
            if (!GetModuleAccess(SerialResources.MODULES.XFLASH)) return -1;
            SerialDeviceIO.ClearCommPort(m_cPort);
            if (!SerialDeviceIO.WriteChar(m_cPort, 'e')) return -1;
            int nErased = 0;
            byte b = 0;
            while (SerialDeviceIO.WaitForAnyByte(m_cPort, ref b) && b == '.')
            {
                // One dot is 16 sectors across the banks; progress counts the sectors of a bank.
                nErased += 16;
                for (int i = 0; i < 16 / XFlashInfo.NumBanks; i++) SectorHandler();
            }
            return (b == '[' && ReadStatus("[")) ? nErased : -1;
        }

        /// <summary>
        /// Writes data from the start of a page. 0, or a positive COMMAND_CODE.
        /// </summary>
        public int XFlash_Write(byte[] baData, int nPage, EventHandler evPacketSent)
        {
            string strPayload = string.Empty;
            if (!GetModuleAccess(SerialResources.MODULES.XFLASH)) return (int)SerialResources.COMMAND_CODE.NO_ACCESS;
            if (!ModuleCommand("A" + nPage.ToString("X8"), ref strPayload)) return (int)SerialResources.COMMAND_CODE.FAIL_WRITE;
            SerialDeviceIO.ClearCommPort(m_cPort);
            if (!SerialDeviceIO.WriteChar(m_cPort, 'w')) return (int)SerialResources.COMMAND_CODE.FAIL_WRITE;
            return Transfer(baData, evPacketSent);
        }

        /// <summary>
        /// Reads nSize bytes from the start of a page, raising evPacket for each packet. On a
        /// failure baData holds the packets received so far.
        /// </summary>
        public int XFlash_Read(int nPage, int nSize, EventHandler evPacket, ref byte[] baData)
        {
            List<byte> lstData = new List<byte>();
            baData = new byte[0];
            if (!GetModuleAccess(SerialResources.MODULES.XFLASH)) return (int)SerialResources.COMMAND_CODE.NO_ACCESS;
            try
            {
                int nPacketSize = m_stXFlash.PacketSize;
                SerialDeviceIO.ClearCommPort(m_cPort);
                if (!SerialDeviceIO.WriteString(m_cPort, "r" + nPage.ToString("X8") + nSize.ToString("X8"))) return (int)SerialResources.COMMAND_CODE.FAIL_WRITE;
                byte[] baBlock = new byte[nPacketSize + 2];
                byte[] baPacket = new byte[nPacketSize];
                while (lstData.Count < nSize)
                {
                    int nTry = 3;
                    while (true)
                    {
                        if (ReadExact(baBlock))
                        {
                            Array.Copy(baBlock, baPacket, nPacketSize);
                            if (CRC16.CalculateCRC(baPacket) == ((baBlock[nPacketSize] << 8) | baBlock[nPacketSize + 1])) break;
                        }
                        if (--nTry == 0)
                        {
                            baData = lstData.ToArray();
                            return (int)SerialResources.COMMAND_CODE.FAIL_READ_PAGE;
                        }
                        SerialDeviceIO.ClearCommPort(m_cPort);
                        SerialDeviceIO.WriteByte(m_cPort, NAK);
                    }
                    lstData.AddRange(XTEA.Decrypt(SerialResources.DEFAULT_XTEA_ROUNDS, baPacket, m_naTransferKey));
                    SerialDeviceIO.WriteByte(m_cPort, ACK);
                    if (evPacket != null) evPacket(this, EventArgs.Empty);
                }
                baData = lstData.GetRange(0, nSize).ToArray();
                return ReadStatus() ? 0 : (int)SerialResources.COMMAND_CODE.FAIL_READ;
            }
            catch (Exception e)
            {
                m_exLastError = e;
                baData = lstData.ToArray();
                return (int)SerialResources.COMMAND_CODE.FAIL_READ;
            }
        }

        /// <summary>
        /// 0 when the unit's CRC16 of the range matches strCRC, -1 when it does not, 1 when the
        /// unit could not be asked.
        /// </summary>
        public int XFlash_Verify(int nPage, int nLength, string strCRC)
        {
            string strPayload = string.Empty, strStatus;
            if (!GetModuleAccess(SerialResources.MODULES.XFLASH)) return 1;
            SerialDeviceIO.ClearCommPort(m_cPort);
            if (!SerialDeviceIO.WriteString(m_cPort, "c" + nPage.ToString("X8") + nLength.ToString("X8") + strCRC)) return 1;
            if (!ReadReply(ref strPayload, out strStatus)) return 1;
            return strStatus.Equals(SerialResources.SERIAL_MODULE_SUCCESS) ? 0 : -1;
        }

        #endregion

        #region Flash

        public int Flash_Erase(int nAddress)
        {
            string strPayload = string.Empty;
            if (GetModuleAccess(SerialResources.MODULES.FLASH) && ModuleCommand("e" + nAddress.ToString("X8"), ref strPayload)) return 0;
            return (int)SerialResources.COMMAND_CODE.FAIL_ERASE;
        }

        /// <summary>
        /// Reads one packet of main flash from nAddress.
        /// </summary>
        public int Flash_Dump(int nAddress, ref byte[] baData)
        {
            string strPayload = string.Empty;
            if (!GetModuleAccess(SerialResources.MODULES.FLASH) || !ModuleCommand("r" + nAddress.ToString("X8") + m_stFlash.PacketSize.ToString("X4"), ref strPayload))
            {
                return (int)SerialResources.COMMAND_CODE.FAIL_READ;
            }
            baData = XTEA.Decrypt(SerialResources.DEFAULT_XTEA_ROUNDS, FromHex(strPayload), m_naTransferKey);
            return 0;
        }

        public int Flash_XTransfer(byte[] baData, int nAddress, EventHandler evPacketSent)
        {
            if (!GetModuleAccess(SerialResources.MODULES.FLASH)) return (int)SerialResources.COMMAND_CODE.NO_ACCESS;
            SerialDeviceIO.ClearCommPort(m_cPort);
            if (!SerialDeviceIO.WriteString(m_cPort, "x" + nAddress.ToString("X8"))) return (int)SerialResources.COMMAND_CODE.FAIL_WRITE;
            return Transfer(baData, evPacketSent);
        }

        #endregion

        #region GPS

        public int GPS_Erase()
        {
            if (GetModuleAccess(SerialResources.MODULES.GPS) && SerialDeviceIO.WriteChar(m_cPort, 'E') && WaitForCR()) return 0;
            return (int)SerialResources.COMMAND_CODE.FAIL_ERASE;
        }

        /// <summary>
        /// Writes the GPS image page by page, raising evPage after each.
        /// </summary>
        public int GPS_Transfer(byte[] baData, EventHandler evPage)
        {
            if (!GetModuleAccess(SerialResources.MODULES.GPS)) return (int)SerialResources.COMMAND_CODE.NO_ACCESS;
            byte[] baPage = new byte[m_stGPS.PageSize + 1];
            baPage[0] = (byte)'P';
            for (int nPage = 0; nPage < m_stGPS.NumPages; nPage++)
            {
                int nWord = nPage * m_stGPS.PageSize / 2;
                byte[] baAddress = { (byte)'A', (byte)(nWord & 0xFF), (byte)(nWord >> 8) };
                Array.Copy(baData, nPage * m_stGPS.PageSize, baPage, 1, m_stGPS.PageSize);
                if (!SerialDeviceIO.WriteBytes(m_cPort, baAddress, baAddress.Length) || !WaitForCR()
                    || !SerialDeviceIO.WriteBytes(m_cPort, baPage, baPage.Length) || !WaitForCR())
                {
                    return (int)SerialResources.COMMAND_CODE.FAIL_WRITE_PAGE;
                }
                if (evPage != null) evPage(this, EventArgs.Empty);
            }
            return 0;
        }

        private bool WaitForCR()
        {
            byte b = 0;
            return SerialDeviceIO.WaitForAnyByte(m_cPort, ref b) && b == (byte)SerialResources.RESPONSES.CR;
        }

        #endregion

        #region Peripherals and audio

        /// <summary>
        /// Erases a display or antenna processor. Returns its sector count, -1 on failure, -18
        /// without access.
        /// </summary>
        public virtual int Peripheral_Erase(SerialResources.MODULES eMod)
        {
            if (!GetModuleAccess(eMod)) return -18;
            SerialDeviceIO.ClearCommPort(m_cPort);
            if (!SerialDeviceIO.WriteChar(m_cPort, 'c')) return -1;
            int nSectors = 0;
            byte b = 0;
            while (SerialDeviceIO.WaitForAnyByte(m_cPort, ref b))
            {
                if (b == '.')
                {
                    nSectors++;
                    SectorHandler();
                }
                else if (b == '!')
                {
                    return nSectors;
                }
            }
            return -1;
        }

        /// <summary>
        /// Cuts the image into packets of the flash packet size.
        /// </summary>
        public virtual int Peripheral_SetTransfer(byte[] Data, ref byte[][] Transfer)
        {
            int nSize = m_stFlash.PacketSize;
            Transfer = new byte[(Data.Length + nSize - 1) / nSize][];
            for (int i = 0; i < Transfer.Length; i++)
            {
                Transfer[i] = new byte[Math.Min(nSize, Data.Length - i * nSize)];
                Array.Copy(Data, i * nSize, Transfer[i], 0, Transfer[i].Length);
            }
            return 0;
        }

        /// <summary>
        /// Sends the image after the processor's DOWNLOAD prompt and waits for it to be
        /// programmed. 0 or a COMMAND_CODE.
        /// </summary>
        public virtual int Peripheral_Write(byte[][] Transfer, SerialResources.MODULES eMod, EventHandler PageHandler)
        {
            string strPayload = string.Empty;
            if (!GetModuleAccess(eMod)) return (int)SerialResources.COMMAND_CODE.BAD_RAM;
            if (!ModuleCommand("l", ref strPayload) || !strPayload.ToUpper().Contains("DOWNLOAD")) return (int)SerialResources.COMMAND_CODE.INVALID_RESPONSE;
            foreach (byte[] baPacket in Transfer)
            {
                if (!SerialDeviceIO.WriteBytes(m_cPort, baPacket, baPacket.Length)) return (int)SerialResources.COMMAND_CODE.FAIL_WRITE_PAGE;
                if (PageHandler != null) PageHandler(this, EventArgs.Empty);
            }
            return ReadStatus() ? 0 : (int)SerialResources.COMMAND_CODE.FAIL_WRITE;
        }

        /// <summary>
        /// The audio lives in the XFlash. Returns the sectors erased (more than 0 on success).
        /// </summary>
        public virtual int Audio_Erase()
        {
            return XFlash_Erase();
        }

        public virtual int Audio_Write(byte[] Data, EventHandler PacketSentHandler)
        {
            return XFlash_Write(Data, 0, PacketSentHandler);
        }

        #endregion

        #region Bluetooth

        /// <summary>
        /// Enters (BLUETOOTH module, BCSP link) or leaves Bluetooth configuration.
        /// </summary>
        public bool PSConfigure(bool blConfigure)
        {
            if (!blConfigure)
            {
                return m_nModuleCommand != (int)SerialResources.MODULES.BLUETOOTH || LeaveModule();
            }
            if (m_blBTConfigure) return true;
            if (!GetModuleAccess(SerialResources.MODULES.BLUETOOTH)) return false;
            m_cBCSP = new BcspLibrary(m_cPort);
            m_blBTConfigure = m_cBCSP.Open();
            return m_blBTConfigure;
        }

        public int Bluetooth_ReadKeys(ushort uKey, ref byte[] baValues)
        {
            if (!PSConfigure(true)) return (int)SerialResources.COMMAND_CODE.NOT_CONNECTED;
            int nSize = 0;
            int nResult = m_cBCSP.psGetSize(uKey, ref nSize);
            if (nResult != 0) return nResult;
            ushort uSize = (ushort)nSize;
            byte[] baKey = new byte[nSize];
            nResult = m_cBCSP.psRead(uKey, ref baKey, ref uSize);
            if (nResult == 0) baValues = baKey;
            return nResult;
        }

        /// <summary>
        /// Forgets the paired devices: the link keys (PS keys 691-699) and the trusted device
        /// list (9783-9791), in all stores.
        /// </summary>
        public int Bluetooth_ClearKeys(ProgressDG dgProgress)
        {
            ushort[] uaFirstKeys = { 691, 9783 };
            if (!PSConfigure(true)) return (int)SerialResources.COMMAND_CODE.NOT_CONNECTED;
            for (int i = 0; i < 18; i++)
            {
                int nResult = m_cBCSP.psClear(uaFirstKeys[i / 9] + i % 9, SerialResources.BLUETOOTH_CLEAR_ALLSTORES);
                if (nResult != 0) return nResult;
                if (dgProgress != null) dgProgress(i + 1, 18);
            }
            return 0;
        }

        public int Bluetooth_Download(byte[] baData, EventHandler evProgress)
        {
            if (!PSConfigure(true)) return (int)SerialResources.COMMAND_CODE.NOT_CONNECTED;
            return m_cBCSP.Download(baData, evProgress);
        }

        #endregion

        #region Helpers for the models

        protected void SectorHandler()
        {
            EventHandler evHandler = SectorErased;
            if (evHandler != null) evHandler(this, EventArgs.Empty);
        }

        /// <summary>
        /// nCount bytes from nIndex as one number, most significant first.
        /// </summary>
        protected int ReadNumberFromBuffer(ref byte[] baBuffer, int nIndex, int nCount)
        {
            int nNumber = 0;
            for (int i = nIndex; i < nIndex + nCount; i++) nNumber = (nNumber << 8) | baBuffer[i];
            return nNumber;
        }

        #endregion

        #region Link helpers

        private bool BootCommand(string strCommand, ref string strPayload)
        {
            return Command(strCommand, SerialResources.SERIAL_COMMAND_SUCESS, ref strPayload);
        }

        private bool ModuleCommand(string strCommand, ref string strPayload)
        {
            return Command(strCommand, SerialResources.SERIAL_MODULE_SUCCESS, ref strPayload);
        }

        private bool Command(string strCommand, string strSuccess, ref string strPayload)
        {
            try
            {
                SerialDeviceIO.ClearCommPort(m_cPort);
                string strStatus;
                return SerialDeviceIO.WriteString(m_cPort, strCommand) && ReadReply(ref strPayload, out strStatus) && strStatus.Equals(strSuccess);
            }
            catch (Exception e)
            {
                m_exLastError = e;
                return false;
            }
        }

        /// <summary>
        /// Reads up to the '*' of the status trailer; strStart is what has been read of it already.
        /// </summary>
        private bool ReadReply(ref string strPayload, out string strStatus, string strStart = "")
        {
            strStatus = string.Empty;
            StringBuilder sb = new StringBuilder(strStart);
            char ch = '\0';
            if (strStart.Length == 0)
            {
                if (!SerialDeviceIO.WaitForAnyChar(m_cPort, ref ch)) return false;
                sb.Append(ch);
            }
            while (ch != '*')
            {
                if (!SerialDeviceIO.ReadChar(m_cPort, ref ch)) return false;
                if (ch != '*') sb.Append(ch);
            }
            string strReply = sb.ToString();
            int nOpen = strReply.LastIndexOf('[');
            if (nOpen < 0 || !strReply.EndsWith("]")) return false;
            strPayload = strReply.Substring(0, nOpen);
            strStatus = strReply.Substring(nOpen + 1, strReply.Length - nOpen - 2);
            return true;
        }

        private bool ReadStatus(string strStart = "")
        {
            string strPayload = string.Empty, strStatus;
            return ReadReply(ref strPayload, out strStatus, strStart) && strStatus.Equals(SerialResources.SERIAL_MODULE_SUCCESS);
        }

        /// <summary>
        /// XModem transfer of the (ciphered) data after w or x, then the unit's status.
        /// </summary>
        private int Transfer(byte[] baData, EventHandler evPacketSent)
        {
            byte[] baSend = XTEA.Decrypt(SerialResources.DEFAULT_XTEA_ROUNDS, baData, m_naTransferKey);
            XModem cXModem = new XModem(m_strComPort);
            if (evPacketSent != null) cXModem.PacketSent += evPacketSent;
            if (cXModem.XmodemTransmit(baSend, baSend.Length, ref m_cPort) < 0) return (int)SerialResources.COMMAND_CODE.FAIL_XTRANSFER;
            return ReadStatus() ? 0 : (int)SerialResources.COMMAND_CODE.FAIL_WRITE;
        }

        private bool ReadExact(byte[] baBuffer)
        {
            int nRead = 0;
            try
            {
                while (nRead < baBuffer.Length) nRead += m_cPort.Read(baBuffer, nRead, baBuffer.Length - nRead);
                return true;
            }
            catch (TimeoutException)
            {
                return false;
            }
        }

        private static string ToHex(byte[] baData)
        {
            return BitConverter.ToString(baData).Replace("-", string.Empty);
        }

        private static byte[] FromHex(string strHex)
        {
            byte[] baData = new byte[strHex.Length / 2];
            for (int i = 0; i < baData.Length; i++) baData[i] = byte.Parse(strHex.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber);
            return baData;
        }

        #endregion
    }
}
