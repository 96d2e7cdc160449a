using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace Tordarix.SerialLibrary
{

    /// <summary>
    /// SerialLibrary.SerialResources.cs - Contains the definition for all the communication resources.
    /// </summary>
    public class SerialResources
    {
        public const int INVALID_HANDLE_VALUE = -1;

        // ##### Scanner Serial Command Contents ##### //
        public const byte RESPONSE_START_INDICATOR = 0x5B;
        public const byte RESPONSE_STOP_INDICATOR = 0x5D;
        public const char RANDOM_NUMBER_TRIGGER = '_';
        public const byte RAMCODE_EXECUTE_COMMAND = 0x58;
        /// <summary>
        /// Round count passed to every XTEA call on this link; both ends must agree on it.
        /// </summary>
        public const int DEFAULT_XTEA_ROUNDS = 35;
        public const ushort BLUETOOTH_STORE = 0;
        public const ushort BLUETOOTH_CLEAR_ALLSTORES = 11;
        
        // ##### Register Settings ##### //
        public const uint REG_BUFFER_SIZE = 1024;

        // ##### General SmartCord Serial Commands ##### //
        public const string SERIAL_BOOTLOADER_CONTROL = "JM Bldr";
        public const string SERIAL_COMMAND_SUCESS =     "01";
        /// <summary>
        /// Module replies report success with this status text, which the parsers look for inside
        /// bracketed or star-terminated replies.
        /// </summary>
        public const string SERIAL_MODULE_SUCCESS =     "00";

        // ##### USB Status ##### //
        public const string USB_INDICATOR = "USB\\\\VID_";
        public const string PID_INDICATOR = "&PID_";
        public const int PID_SIZE = 4;

        // ##### General Port Info ##### //
        public const string PORT_PP8500ciPlus = "PASSPORT 8500ci Plus";
        public const string PORT_SmartCordLive = "SmartCord Live";
        public const string PORT_SmartCordDroid = "SmartCord Live Android";
        public const string PORT_PP8500ciPlusIntl = "PASSPORT 8500ci Plus International";
        public const string PORT_SmartRadar = "SmartRadar";
        public const string PORT_DWCord = "SmartCord DW";
        public const string PORT_DWCordDroid = "SmartCord DW Android";
        public const string PORT_SmartRadarDroid = "SmartRadar Android";
        public const string PORT_CiCord = "SmartCord DW 9500ci";
        public const string PORT_CiCordDroid = "SmartCord DW 9500ci Android";
        public const string PORT_PP8500ciPlusESP = "PASSPORT 8500ci Plus International ESP";
        public const string PORT_PP8500ciPlusAsia = "PASSPORT 8500ci Plus Asia";
        public const string PORT_SmartCordLivePowerLink = "SmartCord Live Power Link";
        public const string PORT_SmartCordLivePowerLinkAndroid = "SmartCord Live Power Link Android";
        public const string PORT_SmartCordLive2 = "SmartCord Live 2";

        // ##### Bluetooth UART Gas Gauge Commands ##### //
        public enum BLUETOOTH_ADDRESSES
        {
            BT_ADDRESS = 0x0001,
            FRIENDLY_NAME = 0x0108,
            SERIAL_NUMBER = 0x028C,
            BT_VERSION = 0x028B,
            INITIAL_BOOTMODE = 0x03CD,
        }

        /// <summary>
        /// Splits a decimal version string into its first two digits and the rest, for example
        /// "0312" gives 3.12. Needs at least 2 chars; values over 255 are truncated by the byte
        /// casts.
        /// </summary>
        public static VERSION_INFO ProcessVersionString(string strVersion)
        {
            string strMajor = strVersion.Substring(0, 2);
            string strMinor = strVersion.Substring(2);

            VERSION_INFO info = new VERSION_INFO();
            info.Major = (byte)(int.Parse(strMajor));
            info.Minor = (byte)(int.Parse(strMinor));

            return info;
        }

        /// <summary>
        /// Strips '[', ']' and '*' from a reply, for example "[00]*" gives "00".
        /// </summary>
        public static string ClearBrackets(string str)
        {
            str = str.Replace("[", string.Empty);
            str = str.Replace("]", string.Empty);
            str = str.Replace("*", string.Empty);

            return str;
        }

        /// <summary>
        /// With blUTF8 set the result is UTF-8 bytes. Otherwise each char becomes its offset from
        /// '0', so "12" gives {1, 2}. Non-digits wrap through the byte cast.
        /// </summary>
        public static byte[] StringToByteArray(string str, bool blUTF8)
        {
            if (blUTF8)
            {
                UTF8Encoding utf8 = new UTF8Encoding();
                return utf8.GetBytes(str);
            }

            System.Collections.Generic.List<byte> lstBytes = new System.Collections.Generic.List<byte>();
            for (int i = 0; i < str.Length; i++)
                lstBytes.Insert(i, (byte)(Int16)(str[i] - '0'));

            return lstBytes.ToArray();
        }

        /// <summary>
        /// Counts the non-zero bytes, then keeps only that many from the start. A zero inside the
        /// data therefore truncates the tail rather than removing that byte; for example
        /// {'A',0,'B'} gives "A".
        /// </summary>
        public static string StringFromByteArray(byte[] ba)
        {
            int i = 0;
            foreach (byte b in ba)
            {
                if (b != '\0')
                    i++;
            }
            Array.Resize<byte>(ref ba, i);
            return Encoding.ASCII.GetString(ba);
        }

        /// <summary>
        /// The caller owns the returned memory and must free it with ReleasePointer.
        /// </summary>
        public static IntPtr MarshalToPointer(object StructObject)
        {
            int MemSize = Marshal.SizeOf(StructObject);
            IntPtr ptr = Marshal.AllocHGlobal(MemSize);
            Marshal.StructureToPtr(StructObject, ptr, false);
            return ptr;
        }

        /// <summary>
        /// Unmanaged copy of Buffer; it must be freed with ReleasePointer.
        /// </summary>
        public static IntPtr BufferToPointer(byte[] Buffer)
        {
            IntPtr ptr = Marshal.AllocHGlobal(Buffer.Length);
            Marshal.Copy(Buffer, 0, ptr, Buffer.Length);
            return ptr;
        }

        public static void ReleasePointer(IntPtr ptr)
        {
            Marshal.FreeHGlobal(ptr);
        }

        /// <summary>
        /// Right-pads with '0' to a multiple of 8 and parses each 8 hex digits into a uint. For
        /// example "ABC" becomes "ABC00000" and gives {0xABC00000}. An empty string gives an empty
        /// array.
        /// </summary>
        public static uint[] ParseHexString(string HexNumber)
        {
            string HexString = HexNumber;
            List<string> StringParts = new List<string>();
            while (HexString.Length % 8 != 0)
                HexString += "0";

            while (HexString.Length > 8)
            {
                string hex = HexString.Substring(0, 8);
                StringParts.Add(hex);
                HexString = HexString.Substring(8);
            }
            if (HexString.Length == 8)
                StringParts.Add(HexString);

            uint[] Values = new uint[StringParts.Count];
            for (int i = 0; i < StringParts.Count; i++)
                Values[i] = uint.Parse(StringParts[i], System.Globalization.NumberStyles.HexNumber);

            return Values;
        }

        /// <summary>
        /// Inverse of ParseHexString for padded input: each value becomes 8 uppercase hex digits.
        /// </summary>
        public static string CombineToHexnumber(uint[] Values)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i < Values.Length; i++)
                sb.Append(Values[i].ToString("X8"));
          
            return sb.ToString();
        }

        public enum TEST_PROCESSORS
        {
            ANTENNA_TEST = 0,
            MAIN_TEST = 1,
        }
        /// <summary>
        /// These values key DeviceVersions and select a branch of GetFirmwareVersion.
        /// </summary>
        public enum PROCESSORS
        {
            BOOT = 0,
            MAIN = 1,
            GPS = 2,
            DISPLAY = 3,
            ANTENNA = 4,
            XFLASH = 5,
            AUDIO = 6,
            BLUETOOTH = 7,
            TMA = 8
        }

        /// <summary>
        /// Results of the device classes' own operations. Where SmartRadar returns a bare number for
        /// the same case, the value is that number, so both read the same through ErrorCode().
        /// </summary>
        public enum ERROR
        {
            SUCCESS = 0,
            BT_PS_FAILED = 4,
            BT_CONFIGURE_FAILED = 17,
            INVALID_ACCESS = 18,
            MODULE_FAILED = 18,
            SEND_FAILED = 19,
            RESPONSE_FAILED = 19,
            RECEIVE_FAILED = 21,
            FAILED = 21,
            INVALID_SIZE = 22,
            INVALID = 23,
            NOT_SUPPORTED = 23,
        }

        // Single-byte acknowledgements of the GPS module (USB_COMMANDS.USB_OK).
        public enum RESPONSES
        {
            CR = 0x0D,
        }

        // Return Codes
        public enum COMMAND_CODE
        {
            SUCCESS = 0,
            INVALID_HANDLE = 1,
            FAIL_CONFIG_PORT = 2,
            FAIL_CONFIG_TO = 3,
            FAIL_READ = 4,
            FAIL_READ_TO = 5,
            FAIL_WRITE = 6,
            FAIL_WRITE_TO = 7,
            FAIL_WRITE_PAGE = 8, 
            FAIL_READ_PAGE = 9,
            FAIL_MAXATTEMPTS = 10,
            FAIL_VERIFY = 11,
            FAIL_XTRANSFER = 12,
            FAIL_LOCK = 13,
            FAIL_ERASE = 14,
            NO_ACCESS = 15,
            BAD_CRC = 16,
            FAILED_COMMAND = 17,
            BAD_RAM = 18,
            BAD_COMMAND = 19,
            NOT_CONNECTED = 20,
            INVALID_RESPONSE = 21,
            INVALID_DATA = 22,
            INVALID_COMMAND = 23,
            CONNECTION_CLOSED = 24,
            IO_TIMEOUT = 25,
            PORT_NOT_AVAILABLE = 26,
            CORRUPT_DATA = 27,
            PROTECTED_MEMORY = 28,
        }

        public enum ERROR_CODE
        {
            SUCCESS = 0,
            FILE_OPEN = 1,
            FILE_WRITE = 2,
            BAD_CRC = 3,
            INVALID_CHIP_SELECT = 4,
            CONNECTION = 5,
            INVALID_PARAM = 6,
            SYSTEM_ERROR = 7,
            CORRUPT_DATA = 8,
            FAILED_COMMAND = 9,
            FAILED_READ = 10,
            FAILED_WRITE = 11,
        }

        public enum PRODUCT_ID
        {
            PP8500ciPlus = 0x06,
            SmartCordLive = 0x09,
            BluetoothApple = 0x0A,
            SmartCordDroid = 0x0B,
            PP8500ciPlusIntl = 0x0C,
            SmartRadar = 0x0D,
            BluetoothDroid = 0x0E,
            DW_SmartCord = 0x10,
            DW_SmartCordDroid = 0x11,
            SmartRadarDroid = 0x12,
            CI_SmartCord = 0x13,
            CI_SmartCordDroid = 0x14,
            SmartCordPowerLink = 0x1B,
            SmartCordPowerLinkDroid = 0x1C,
            PP8500ciPlusESP = 0x18,
            PP8500ciPlusAsia = 0x1A,
            SmartCordLive2 = 0x2A
        }
    
        public enum DB_TYPE
        {
            US = 0,
            EU = 1,
            AU = 2,
        }

        // Firmware Information 
        public enum FLASH_TYPE
        {
            AT45DB041 = 0x1F2100, // 4Mbits or 512kBytes
            AT45DB081 = 0x1F2200, // 8Mbits or 1MByte
            AT45DB161 = 0x1F2300, // 16Mbits or 2MBytes
            AT45DB321 = 0x1F2400, // 32Mbits or 4MBytes
        }

        public enum PROCESSOR_TYPE
        {
            ATMega8,
            ATMega16,
            ATMega164P,
            ATMega32,
            ATMega324P,
            ATMega64,
            ATMega644P,
            ATMega128,
            C8051F326,
            Receiver,
            Unknown,
            ATXMega64A3,
            ATXMega128A3,
            ATXMega192A3,
            ATXMega256A3,
        }

        /// <summary>
        /// Sequential layout keeps the field order for marshalling. The byte[] field has no
        /// MarshalAs size, so Marshal.SizeOf would reject this struct.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct PROCESSOR_INFO
        {
            [MarshalAs(UnmanagedType.I4)]
            public int Processor;

            public int ProcessorType;

            [MarshalAs(UnmanagedType.I1)]
            public bool Updateable;

            public VERSION_INFO DeviceVersion;

            public byte[] Firmware;

            public VERSION_INFO FirmwareVersion;
        }

        /// <summary>
        /// With sequential layout and default packing, Minor is aligned to 2 bytes, so the struct
        /// takes 4 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct VERSION_INFO
        {
            public byte Major;

            public ushort Minor;
        }

        public enum USB_COMMANDS
        {
            EEPROM_READ = 0x6E,
            ADDRESS_WRITE = 0x41,
            USB_OK = 0x0D,

            PROG_ERASE_CHIP = 0x45,
            PROG_WRITE_PAGE = 0x50,
            PROG_ERASE_PAGE = 0x65,
        }

        /// <summary>
        /// Several names share a letter, such as erase 0x65 and verify/peripheral-erase 0x63. The
        /// meaning depends on which module currently has access.
        /// </summary>
        public enum COMMANDS
        {
            DB_ERASE = 0x65, // All e or E chars will be DB Erase commands
            DB_WRITE = 0x77, // All w or W chars will be DB Write commands
            DB_READ = 0x72, // All r or R chars will be DB Read commands
            DB_VERIFY = 0x63, // All c or C chars will be DB Verify commands
            DB_INFO = 0x69, // All i or I chars will be DB Info commands

            FLASH_ERASE = 0x65, // All e or E chars will be Flash Erase commands
            FLASH_WRITE = 0x77, // All w or W chars will be Flash Write commands
            FLASH_READ = 0x72, // All r or R chars will be Flash Read commands
            FLASH_DUMP = 0x64, // All d or D chars will be Flash Dump commands
            FLASH_Transfer = 0x78, // All x or X chars will be Flash Transfer commands
            FLASH_GetSettings = 0x67, // All g or G chars will be Code Settings Get commands
            FLASH_SetSettings = 0x70, // All p or P chars will be Code Settings Set commands
            FLASH_Version = 0x76, // All v or V chars will be Version commands
            FLASH_Information = 0x69, // All i or I chars will be Flash Information commands

            PERIPHERAL_ERASE = 0x63, // All c or C chars will be flash erase commands.
            PERIPHERAL_WRITE = 0x6C, // All l or L chars will be flash write commands.
        }

        // Flash Information Structure
        public struct Flash_Information
        {
            [MarshalAs(UnmanagedType.I4)]
            public int NumSectors;

            [MarshalAs(UnmanagedType.I4)]
            public int SectorSize;

            [MarshalAs(UnmanagedType.I4)]
            public int StartAddress;

            [MarshalAs(UnmanagedType.I4)]
            public int PacketSize;
        }

        public struct XFlash_Information
        {
            [MarshalAs(UnmanagedType.I4)]
            public int NumPages;

            [MarshalAs(UnmanagedType.I4)]
            public int PageSize;

            [MarshalAs(UnmanagedType.I4)]
            public int NumSectors;

            [MarshalAs(UnmanagedType.I4)]
            public int NumPackets;

            [MarshalAs(UnmanagedType.I4)]
            public int PagePerSector;

            [MarshalAs(UnmanagedType.I4)]
            public int PacketSize;

            [MarshalAs(UnmanagedType.I4)]
            public int PacketPerSector;

            /// <summary>
            /// Banks of NumPages pages each (2 on the 8500ci family, 1 on the cords); 1 while the
            /// geometry is unknown.
            /// </summary>
            public int NumBanks
            {
                get { return (NumPages > 0) ? (NumSectors * PagePerSector) / NumPages : 1; }
            }
        }

        public struct GPS_Information
        {
            [MarshalAs(UnmanagedType.I4)]
            public int NumPages;

            [MarshalAs(UnmanagedType.I4)]
            public int PageSize;

            [MarshalAs(UnmanagedType.I4)]
            public int CommandSize;
        }

        // Modules that can be Configured Individually
        public enum MODULES
        {
            BOOT = 0,
            FLASH = 1,
            XFLASH = 2,
            CAN = 3,
            ANTENNA = 4,
            ANTENNA_TEST = 5,
            DISPLAY = 6,
            GPS = 7,
            BLUETOOTH = 8,
            LCD = 9,
            REPROG = 10,
            RAMTEST = 11
        }
    }
}
