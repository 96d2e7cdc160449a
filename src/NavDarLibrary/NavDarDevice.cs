/*
 * Exposes a Passport IQ device as a designer component whose members forward to one DeviceIO
 * instance created in InitializeVariables. It covers device discovery from window messages,
 * reading and comparing versions, paged access to two data flash chips (chip select 0 for boot, 1
 * for lockout), byte-wise lockout EEPROM access, and file and directory work on the device. The
 * GetVersion methods fill the CurrentVersions cache, the IsVersion methods read it first, and
 * ParseMessages empties it when the device leaves or arrives. Flash geometry keeps its 264-byte,
 * 2048-page defaults until InitializeBootFlashInfo or InitializeLockoutFlashInfo reads the chip
 * ID, so page methods should follow those calls.
 */
using System;
using System.IO;
using System.Collections;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using NavDarLibrary.SQLite;
using Tordarix;
using Tordarix.SerialLibrary;

namespace NavDarLibrary
{
    #region =============================== DETECTOR TOOLS CLASS ===============================
    /// <summary>
    /// Component that forwards most calls to the private DeviceIO instance and adds flash geometry,
    /// version caching and argument translation on top. Both constructors run InitializeVariables
    /// first, so DeviceConnection, the flash defaults and the version cache exist before the
    /// component is added to a container or any member is used.
    /// </summary>
    [ToolboxBitmap(typeof(NavDarDevice), "NavDarIcon.bmp")]
    public class NavDarDevice : System.ComponentModel.Component
    {
        #region Data and Types

        #region Types

        public delegate void DataRecievedEventHandler(object Sender, byte[] Data);

        #endregion

        #region Enums

        /// <summary>
        /// Explicit values keep each identifier's integer fixed; Unknown sits at 10 between
        /// Receiver and the ATXMega entries, so numeric order does not follow chip family.
        /// </summary>
        public enum PROCESSOR_TYPE
        {
            ATMega8 = 0,
            ATMega16 = 1,
            ATMega164P = 2,
            ATMega32 = 3,
            ATMega324P = 4,
            ATMega64 = 5,
            ATMega644P = 6,
            ATMega128 = 7,
            C8051F326 = 8,
            Receiver = 9,
            Unknown = 10,
            ATXMega64A3 = 11,
            ATXMega128A3 = 12,
            ATXMega192A3 = 13,
            ATXMega256A3 = 14
        }

        public enum DB_TYPE
        {
            US = 0,
            EU = 1,
            AU = 2
        }

        /// <summary>
        /// Access bits for the raw FileCreate overload. The translating FileCreate maps
        /// FileAccess.Read to READ, Write to WRITE and ReadWrite to READ | WRITE, which is
        /// 0xC0000000.
        /// </summary>
        [FlagsAttribute]
        public enum FILE_ACCESS : uint
        {
            READ = 0x80000000,
            WRITE = 0x40000000,
            EXECUTE = 0x20000000,
            ALL = 0x10000000
        }

        /// <summary>
        /// Share bits are combined the same way, so FileShare.ReadWrite becomes READ | WRITE, value
        /// 3. The translating FileCreate never produces DELETE and returns -1 for any FileShare
        /// value it does not list.
        /// </summary>
        [FlagsAttribute]
        public enum FILE_SHARE : uint
        {
            NONE = 0x00000000,
            READ = 0x00000001,
            WRITE = 0x00000002,
            DELETE = 0x00000004
        }

        /// <summary>
        /// Not a flags enum: exactly one value is passed. The translating FileCreate maps
        /// CreateNew, Create, Open, OpenOrCreate and Truncate one to one, and maps Append to
        /// OPEN_ALWAYS followed by a seek to the end.
        /// </summary>
        public enum CREATION_DISPOSITION : uint
        {
            CREATE_NEW = 1,
            CREATE_ALWAYS = 2,
            OPEN_EXISTING = 3,
            OPEN_ALWAYS = 4,
            TRUNCATE_EXISTING = 5
        }

        /// <summary>
        /// NORMAL is the only attribute used in this class, by GetVersionFileSystem,
        /// ReceiverProcessorUpdate and FileExists; it reaches the device through the
        /// FlagsAndAttributes argument unchanged.
        /// </summary>
        [FlagsAttribute]
        public enum FILE_ATTRIBUTES : uint
        {
            READONLY = 0x00000001,
            HIDDEN = 0x00000002,
            SYSTEM = 0x00000004,
            DIRECTORY = 0x00000010,
            ARCHIVE = 0x00000020,
            DEVICE = 0x00000040,
            NORMAL = 0x00000080,
            TEMPORARY = 0x00000100,
            SPARSEFILE = 0x00000200,
            REPARSEPOINT = 0x00000400,
            COMPRESSED = 0x00000800,
            OFFLINE = 0x00001000,
            NOTCONTENTINDEXED = 0x00002000,
            ENCRYPTED = 0x00004000,
            VIRTUAL = 0x00010000
        }

        /// <summary>
        /// These values share the FlagsAndAttributes uint with FILE_ATTRIBUTES, which FileCreate
        /// passes to DeviceConnection without masking.
        /// </summary>
        [FlagsAttribute]
        public enum FILE_FLAGS : uint
        {
            FIRSTPIPEINSTANCE = 0x00080000,
            OPENNORECALL = 0x00100000,
            OPENREPARSEPOINT = 0x00200000,
            POSIXSEMANTICS = 0x01000000,
            BACKUPSEMANTICS = 0x02000000,
            DELETEONCLOSE = 0x04000000,
            SEQUENTIALSCAN = 0x08000000,
            RANDOMACCESS = 0x10000000,
            NOBUFFERING = 0x20000000,
            OVERLAPPED = 0x40000000,
            WRITE_THROUGH = 0x80000000
        }

        /// <summary>
        /// Origin values for FileSeek; the translating FileCreate uses END with an offset of 0 to
        /// place an Append-mode handle at the end of the file.
        /// </summary>
        public enum FILE_SEEK : uint
        {
            BEGIN = 0,
            CURRENT = 1,
            END = 2
        }

        public enum ERROR_CODE : int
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
            ALREADY_SET = 9,
            FAILED_READ = 10,
            FAILED_WRITE = 11
        }

        public enum MEGA_CMD : int
        {
            ADDRESS_WRITE = 0x41,
            PROG_READ_PAGE = 0x70,
            PROG_WRITE_PAGE = 0x50,
            PROG_ERASE_PAGE = 0x65,
            PROG_ERASE_CHIP = 0x45,

            LOCK_BITS_READ = 0x6C,
            LOCK_BITS_WRITE = 0x4C,
            FUSES_READ = 0x66,
            FUSES_WRITE = 0x46,
            RAM_READ = 0x72,
            EEPROM_READ = 0x6E,
            EEPROM_WRITE = 0x4E,
            EEPROM_ERASE = 0x44,
            ESCAPE = 0x1B,
            REVISION = 0x76,
            SIGNATURE = 0x73,
            EXIT_BOOTLOADER = 0x30,
            SYNC = 0x7e,
        }

        /// <summary>
        /// Each value packs a manufacturer ID into bits 16 to 23 and a device ID into bits 8 to 15,
        /// with the low byte zero. That is the layout InitializeBootFlashInfo and
        /// InitializeLockoutFlashInfo build from DATAFLASH_ID, so a chip that reports manufacturer
        /// 0x1F and device 0x26 yields 0x1F2600 and matches AT45DB161.
        /// </summary>
        public enum FLASH_TYPE
        {
            AT45DB041 = 0x1F2400,    // 4Mbit
            AT45DB081 = 0x1F2500,    // 8Mbit
            AT45DB161 = 0x1F2600,    // 16Mbit
            AT45DB321 = 0x1F2700     // 32Mbit
        }

        public enum COMMAND_ERROR
        {
            BAD_COMMAND = 0x08,
            NACKED_COMMAND = 0x09,
            COMMAND_FAILED = 0x0A
        }
        #endregion

        #region Structs
        /// <summary>
        /// The MarshalAs SizeConst values fix array lengths only when the struct is marshaled; a
        /// managed instance starts with null arrays until they are assigned.
        /// </summary>
        public struct DATAFLASH_SECURITY_REGISTER
        {
            SERIAL_NUMBER_INFO SerialNumberInfo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            byte[] AtmelUniqueID;
        };

        public struct SERIAL_NUMBER_INFO
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] SerialNumber;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public DateTime SerialNumberTime;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] Password;
        };

        public struct SERIAL_NUMBER_INFO_FLASH_PAGE
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] SerialNumber;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public DateTime SerialNumberTime;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] Password;
        };

        public struct SERIAL_NUMBER_FLASH_PAGE
        {
            SERIAL_NUMBER_INFO SerialNumberInfo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            byte[] AtmelUniqueID;
        };

        public struct SERIAL_NUMBER_INFO_SEC_REG
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] SerialNumber;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public DateTime SerialNumberTime;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] Password;
        };

        /// <summary>
        /// Geometry of one data flash chip. In every table in this class NumBlocks is NumPages
        /// divided by 8, for example 4096 pages and 512 blocks, and PageSize is either 264 or 528
        /// bytes. Because this is a struct, BootFlashInfo and LockoutFlashInfo return copies of it.
        /// </summary>
        public struct Flash_Information
        {
            public int NumPages;
            public int PageSize;
            public int NumBlocks;
        }

        /// <summary>
        /// Filled from three raw bytes in GetVersionProcessor: the first byte is Major and the next
        /// two form Minor through BitConverter. It is cached as Major, a dot, then Minor in
        /// decimal.
        /// </summary>
        public struct VERSION_INFO
        {
            public byte Major;
            public UInt16 Minor;
        };

        #endregion
        private const int LOCKOUT_MAX_RETRIES = 5;
        /// <summary>
        /// Prefix for the messages given to DeviceException.GenerateWithWinError, joined with the
        /// current method as ClassName:method.
        /// </summary>
        private const string ClassName = "NavDarDevice";
        public static System.Diagnostics.TextWriterTraceListener Tracer;

        /// <summary>
        /// Friendly names DeviceIO accepts when it searches for or opens a device; they are passed
        /// to InitializeConnection and FindDeviceName. Replacing them through AllowableNames
        /// affects later searches only, not a connection that is already open.
        /// </summary>
        private string[] allowable_device_names;

        /// <summary>
        /// Receives the notification handle from DeviceManagement.RegisterForDeviceNotifications
        /// through its ref argument.
        /// </summary>
        private IntPtr event_handle = IntPtr.Zero;
        /// <summary>
        /// Window handle last given to RegisterHandle.
        /// </summary>
        private IntPtr handle = IntPtr.Zero;

        /// <summary>
        /// The single DeviceIO behind every device operation. It is created once in
        /// InitializeVariables and kept across disconnects, so CloseConnection and
        /// InitializeConnection reuse the same object.
        /// </summary>
        private DeviceIO DeviceConnection;

        /// <summary>
        /// Geometry for chip select 0. BootFlashUpdate, BootFlashWritePage and both BootFlashErase
        /// overloads keep the last two pages out of reach, and GetVersionProcessor reads the
        /// application version from the three bytes just before that reserved area.
        /// </summary>
        Flash_Information bootFlashInfo = new Flash_Information();
        /// <summary>
        /// Geometry for chip select 1. Unlike the boot flash methods, the lockout page methods
        /// apply no upper page bound of their own.
        /// </summary>
        Flash_Information lockFlashInfo = new Flash_Information();

        /// <summary>
        /// Version strings keyed by the NavDarConstants type number, such as 2.15 for a processor
        /// or 0.7 for the receiver. The GetVersion methods add or overwrite entries, and the
        /// IsVersion methods read them before asking the device. ParseMessages replaces the table
        /// with an empty one on arrival or removal.
        /// </summary>
        private Hashtable CurrentVersions;

        /// <summary>
        /// Last error code from the database copy helpers. FileCopyDBFromDevice and
        /// FileCopyDBToDevice reset it to 0 just before opening the host database and store
        /// SQLiteException.ErrorCode cast to a byte when that fails, so only the low eight bits of
        /// a larger code survive.
        /// </summary>
        public byte eCode;

        private System.ComponentModel.IContainer components;

        #region Events and Event Handlers
        /// <summary>
        /// Raised by ParseMessages after the connection has been opened and the version cache
        /// emptied; the sender is this component and the arguments are a NavDarEventArgs.
        /// </summary>
        [DisplayName("OnDeviceArrived"),
        Category("Embedded Event"),
        Description("The event that occurs when a usb hid device with the specified vendor id and product id is found on the bus")]
        public event System.EventHandler OnDeviceArrived;

        /// <summary>
        /// Raised by ParseMessages after the connection has been closed and the version cache
        /// emptied. With no subscriber, ParseMessages does not close the connection either.
        /// </summary>
        [DisplayName("OnDeviceRemoved"), 
        Category("Embedded Event"), 
        Description("The event that occurs when a usb hid device with the specified vendor id and product id is removed from the bus")]
        public event System.EventHandler OnDeviceRemoved;

        #endregion

        #endregion

        #region Construction and Management

        public NavDarDevice()
        {
            InitializeVariables();
            InitializeComponent();
        }

        /// <summary>
        /// Designer constructor; the container disposes this component together with its other
        /// members.
        /// </summary>
        public NavDarDevice(IContainer container)
        {
            InitializeVariables();
            container.Add(this);
            InitializeComponent();
        }


        /// <summary>
        /// Sets the defaults that hold until a flash chip is probed. Both chips are assumed to have
        /// 264-byte pages, 2048 pages and 256 blocks, which are the same values the two Initialize
        /// flash methods fall back to.
        /// </summary>
        private void InitializeVariables()
        {
            allowable_device_names = new String[] { "TORDARIX Passport IQ" };

            //Initialize boot flash info
            bootFlashInfo.PageSize = 264;
            bootFlashInfo.NumPages = 2048;
            bootFlashInfo.NumBlocks = 256;

            //Initialize lockout flash info
            lockFlashInfo.PageSize = 264;
            lockFlashInfo.NumPages = 2048;
            lockFlashInfo.NumBlocks = 256;

            DeviceConnection = new DeviceIO();

            CurrentVersions = new Hashtable();

            eCode = 0;
        }

        #endregion

        #region Device Properties

        [DefaultValue("TORDARIX Passport IQ")]
        [Category("Embedded Details"),
         Description("A list of allowable friendly names to connect to.")]
        public string[] AllowableNames
        {
            get
            {
                return allowable_device_names;
            }
            set
            {
                allowable_device_names = value;
            }
        }

        [DefaultValue("(none)")]
        [Category("Embedded Details"),
         Description("Indicates if a Passport device is currently connected to the application.")]
        public bool Connected
        {
            get
            {
                if(DeviceConnection != null)
                    return DeviceConnection.Connected;

                return false;
            }
        }

        [Description("Boot Flash Information.")]
        [DefaultValue("(none)")]
        [Category("Embedded Details")]
        public Flash_Information BootFlashInfo
        {
            // Returns a copy of the struct, so assigning to its fields changes nothing inside this
            // component; only InitializeBootFlashInfo changes the stored boot geometry.
            get
            {
                return bootFlashInfo;
            }
        }


        [Description("Lockout Flash Information.")]
        [Category("Embedded Details")]
        [DefaultValue("(none)")]
        public Flash_Information LockoutFlashInfo
        {
            get
            {
                return lockFlashInfo;
            }
        }

        #endregion

        #region NavDar Device Specific Methods


        /**************************************************************************/
        /*! Register / Open Input-Output with the Given Handle
            @param Handle Handle To Open Input-Output
            @return N/A
        */
        /**************************************************************************/
        public void RegisterHandle(IntPtr Handle)
        {
            // Opens the connection before registering because the registration reads
            // DeviceConnection.DeviceGUID. Registration goes ahead whether or not a device was
            // found.
            DeviceConnection.InitializeConnection(allowable_device_names);
            DeviceManagement.RegisterForDeviceNotifications(Handle, DeviceConnection.DeviceGUID, ref event_handle);
            handle = Handle;
        }


        /**************************************************************************/
        /*! Unregister / Close Input-Output with the Given Handle
            @param Handle Handle To Close Input-Output
            @return true / false
        */
        /**************************************************************************/
        public bool UnregisterHandle(IntPtr Handle)
        {
            // Passes the given handle straight to DeviceManagement; the device connection stays
            // open.
            return DeviceManagement.UnregisterForDeviceNotifications(Handle);
        }


        /**************************************************************************/
        /*! Intermediates Messages Between The Hid Device and the PC:P2
            @param m Window Message
            @return N/A
        */
        /**************************************************************************/
        public void ParseMessages(ref Message m)
        {
            // Only WM_DEVICECHANGE is examined, and each such message triggers a fresh FindDevice
            // scan. A change is detected by comparing DeviceConnection.Connected with whether an
            // allowed device is now present: connected with none found means removal, and not
            // connected with one found means arrival. A message that changes neither state matches
            // neither branch.
            if (m.Msg == DeviceManagement.WM_DEVICECHANGE)
            {
                // FindDevice runs here only when Connected is true and again in the else branch,
                // so one message can scan the bus twice.
                if (DeviceConnection.Connected && FindDevice() == false)
                {
                    if(OnDeviceRemoved != null)
                    {
                        // Closing first and emptying the cache lets the handler see a disconnected
                        // component, and later IsVersion calls read fresh values instead of values
                        // from the removed unit.
                        DeviceConnection.CloseConnection();

                        CurrentVersions = new Hashtable();
                        OnDeviceRemoved(this, new NavDarEventArgs("NavDar"));
                    }
                }
                else if (DeviceConnection.Connected == false && FindDevice())
                {
                    if (OnDeviceArrived != null)
                    {
                        // The arrival event is raised whatever InitializeConnection returns, so a
                        // handler can read Connected to learn whether the open succeeded.
                        DeviceConnection.InitializeConnection(allowable_device_names);

                        CurrentVersions = new Hashtable();
                        OnDeviceArrived(this, new NavDarEventArgs("NavDar"));
                    }
                }
            }
        }

        #endregion

        #region Device Methods

        /**************************************************************************/
        /*! Connect to Passport IQ Device
            @param N/A
            @return true if Passport IQ device connected / false otherwise
        */
        /**************************************************************************/
        public bool Connect()
        {
            // Repeats the same search and open with the current AllowableNames and returns what
            // InitializeConnection reports.
            return DeviceConnection.InitializeConnection(allowable_device_names);
        }


        /**************************************************************************/
        /*! Disconnect from Passport IQ Device
            @param N/A
            @return N/A
        */
        /**************************************************************************/
        public bool Disconnect()
        {
            return DeviceConnection.CloseConnection();
        }


        /**************************************************************************/
        /*! Get NavDar SDK Version of a Passport IQ Device
            @param N/A
            @return string represnting the NavDar SDK version. null on error.
        */
        /**************************************************************************/
        public string GetNavDarSDKVersion()
        {
            byte bMajor = 0;
            UInt16 wMinor = 0;
            if (!DeviceConnection.Device_GetSDKVersion(ref bMajor, ref wMinor))
                return null;

            // Both parts are formatted in decimal, so major 2 and minor 15 give 2.15, and minor 5
            // gives 2.5.
            return String.Format("{0}.{1}", bMajor, wMinor);
        }


        /**************************************************************************/
        /*! Unlock Read / Write to Passport IQ Device
            @param Password The device's serial number
            @return true if unlocked / false otherwise
        */
        /**************************************************************************/
        public bool UnlockDevice(byte[] Password)
        {
            return DeviceConnection.Device_Unlock(Password);
        }


        /**************************************************************************/
        /*! Reboots the device
            @param N/A
            @return true if device rebooted without error and false otherwise
        */
        /**************************************************************************/
        public bool RebootDevice()
        {
            return DeviceConnection.Device_Reboot();
        }


        /**************************************************************************/
        /*! Closes the device and ends connection.
            @param N/A
            @return true if device closed without error / false otherwise
        */
        /**************************************************************************/
        public bool CloseDevice()
        {
            return DeviceConnection.Device_Close();
        }


        /**************************************************************************/
        /*! Finds Passport IQ Device
            @param N/A
            @return true if Passport IQ device is found / false otherwise
        */
        /**************************************************************************/
        public bool FindDevice()
        {
            bool DeviceFound = false;

            // Any non-empty name returned by FindDeviceName counts as found; a null or empty name
            // means no allowed device is on the bus.
            if (!String.IsNullOrEmpty(DeviceConnection.FindDeviceName(allowable_device_names)))
                DeviceFound = true;
            else
                DeviceFound = false;

            return DeviceFound;
        }

        /**************************************************************************/
        /*! Gets the serial number and the serial number
            @param SerialNumber
            @param SerialNumberDate
            @return true if SerialNumber and SerialNumberDate are valid / false otherwise
        */
        /**************************************************************************/
        public bool GetSerialNumber(ref byte[] SerialNumber, ref DateTime SerialNumberDate)
        {
            bool Success = false;
            byte[] SN, SND;
            try
            {
                // The device returns the serial number and its date as two raw arrays, and the
                // date array is decoded from offset 0 by TimeDeclarations.ConvertArrayToDateTime.
                // When the device call returns false, neither ref argument changes. If decoding
                // the date throws, SerialNumber has already been replaced, and the exception
                // becomes a DeviceException named after this class and method.
                Trace.WriteLine(System.Reflection.MethodBase.GetCurrentMethod(), "2");
                SN = new byte[0];
                SND = new byte[0];

                Success = DeviceConnection.Device_GetSerialNumber(ref SN, ref SND);

                if (Success == false)
                    return false;

                SerialNumber = SN;

                SerialNumberDate = TimeDeclarations.ConvertArrayToDateTime(SND, 0);

                Success = true;
            }
            catch
            {
                throw DeviceException.GenerateWithWinError(ClassName + ":" + System.Reflection.MethodBase.GetCurrentMethod());
            }

            return Success;
        }

        /**************************************************************************/
        /*! Gets the version from the file system
            @param nType
            @param strVersion
            @return true if Version obtained successfully / false otherwise
        */
        /**************************************************************************/
        public bool GetVersionFileSystem(int nType, ref string strVersion)
        {
            // Reads a version text file from the device path chosen by nType and normalizes it
            // into dot-separated parts. An nType outside the three cases leaves path empty. The
            // handle is closed in finally whenever FileCreate returned a positive value, including
            // on early returns.
            int nFilehandle = int.MinValue;
            strVersion = string.Empty;
            try
            {
                string path = string.Empty;
                switch (nType)
                {
                    case NavDarConstants.BACKSCREEN: path = @"\Windows\NK_Version.txt"; break;
                    case NavDarConstants.NAVIGATION: path = @"\Storage Card\WLNANavi480_272\Version.txt"; break;
                    case NavDarConstants.VOICE: path = @"\Storage Card\Loquendo\Version.txt"; break;
                }

                nFilehandle = FileCreate(path,
                                         System.IO.FileAccess.Read,
                                         System.IO.FileShare.Read,
                                         System.IO.FileMode.Open,
                                         (uint)NavDarDevice.FILE_ATTRIBUTES.NORMAL);
                // FileCreate returns 0 or less on failure, including -1 for a share mode it cannot
                // translate.
                if (nFilehandle < 1)
                    return false;

                // Text longer than 25 bytes is cut at 25. The end of shorter text is found from
                // the zero fill of this freshly allocated buffer rather than from nRead.
                byte[] buffer = new byte[25];
                UInt32 nRead = 0;

                if (!FileRead(nFilehandle, 25, ref buffer, ref nRead))
                    return false;


                strVersion = StringFromByteArray(buffer);
                string[] values = strVersion.Split('.');
                // String.Split never returns null or an empty array, so this test fires when the
                // text is empty or starts with a dot. In that case the NavDarConstants default for
                // this type is used, and it then goes through the same clean-up.
                if (values == null || values.Length < 1 || values[0].Equals(string.Empty))
                    strVersion = NavDarConstants.IQ_DEFAULT_VERSIONS[nType];

                // Example: text 1.2(3) followed by a space becomes 1.2.3) after this replace and
                // 1.2.3. after the next one. The space is then removed, and the trailing dot is
                // dropped to give 1.2.3.
                if (strVersion.Contains("("))
                    strVersion = strVersion.Replace("(", ".");

                if (strVersion.Contains(")"))
                    strVersion = strVersion.Replace(")", ".");

                if (strVersion.Contains(" "))
                    strVersion = strVersion.Replace(" ", string.Empty);

                // Only one trailing dot is removed; LastIndexOf finds that final dot because the
                // string ends with it.
                if (strVersion.EndsWith("."))
                    strVersion = strVersion.Remove(strVersion.LastIndexOf('.'));

                // A successful read overwrites the cache entry, so IsVersionCurrent and
                // IsVersionEqual later compare against this cleaned text instead of reading the
                // file again.
                if (CurrentVersions.Contains(nType))
                    CurrentVersions[nType] = strVersion;
                else
                    CurrentVersions.Add(nType, strVersion);

                return true;
            }
            catch (Exception)
            {
                // strVersion keeps whatever was set before the failure, and the cache keeps its
                // previous value.
                return false;
            }
            finally
            {
                if (nFilehandle > 0)
                    FileClose(nFilehandle);
            }
        }

        /**************************************************************************/
        /*! Gets the version from the embedded processor
            @param nType
            @return VERSION_INFO
        */
        /**************************************************************************/
        public VERSION_INFO GetVersionProcessor(int nType)
        {
            // Returns 0.0 for an unrecognized type or a short read and caches the result either
            // way, so a failed read is remembered as 0.0 until the cache is emptied.
            VERSION_INFO pVersionInformation = new VERSION_INFO();

            byte[] byVersion = new byte[0];
            switch (nType)
            {
                case NavDarConstants.APPLICATION_PROCESSOR:
                    //Read the version from the last page of the flash
                    uint uiAddress = (uint)((bootFlashInfo.NumPages - 2) * bootFlashInfo.PageSize - 3);

                    byVersion = DeviceConnection.DataFlashRead(0, uiAddress, 3);
                    if (byVersion.Length == 3)
                    {
                        pVersionInformation.Major = byVersion[0];
                        // BitConverter follows host byte order: on a little-endian PC the bytes 2,
                        // 0x05, 0x01 give Major 2 and Minor 0x0105, which is 261.
                        pVersionInformation.Minor = BitConverter.ToUInt16(byVersion, 1);
                    }
                    else
                    {
                        pVersionInformation.Major = 0;
                        pVersionInformation.Minor = 0;
                    }


                    break;
                case NavDarConstants.LOCKOUT_PROCESSOR:

                    int nRead = 0;
                    byVersion = new byte[3];
                    // The lockout version is read from EEPROM byte address 21, an odd address, so
                    // LockoutProcessorReadEEPROM spends one extra read to reach it.
                    LockoutProcessorReadEEPROM(21, 3, ref byVersion, ref nRead);

                    // byVersion was allocated with 3 bytes and is not replaced by the read, so
                    // nRead equal to 3 is what shows that the read completed.
                    if (byVersion.Length == 3 && nRead == 3)
                    {
                        pVersionInformation.Major = byVersion[0];
                        pVersionInformation.Minor = BitConverter.ToUInt16(byVersion, 1);
                    }
                    else
                    {
                        pVersionInformation.Major = 0;
                        pVersionInformation.Minor = 0;
                    }
                    break;

                default: pVersionInformation.Major = 0;
                    pVersionInformation.Minor = 0;
                    break;

            }

            // The cached text uses decimal numbers, such as 2.15, and IsVersionCurrent and
            // IsVersionEqual later split it back into Major and Minor.
            if (CurrentVersions.Contains(nType))
                CurrentVersions[nType] = pVersionInformation.Major.ToString() + "." + pVersionInformation.Minor.ToString();
            else
                CurrentVersions.Add(nType, pVersionInformation.Major.ToString() + "." + pVersionInformation.Minor.ToString());

            return pVersionInformation;
        }

        /**************************************************************************/
        /*! Gets the version from the Receiver
            @param N/A
            @return byte
        */
        /**************************************************************************/
        public byte GeVersionReceiver()
        {
            // Reads one byte at EEPROM address 26, which is even, so no extra read is needed, and
            // treats any failure as version 0. The result is cached as 0.N, for example 0.7 for
            // byte 7, with the receiver's major part fixed at 0.
            int nRead = 0;
            byte[] byVersion = new byte[1];
            byte byDesiredVersion = 0;

            if (!LockoutProcessorReadEEPROM(26, 1, ref byVersion, ref nRead))
                byDesiredVersion = 0;
            else
                byDesiredVersion = byVersion[0];

            if (CurrentVersions.Contains(NavDarConstants.RECEIVER))
                CurrentVersions[NavDarConstants.RECEIVER] = "0." + byDesiredVersion;
            else
                CurrentVersions.Add(NavDarConstants.RECEIVER, "0." + byDesiredVersion);

            return byDesiredVersion;
        }

        /**************************************************************************/
        /*! Gets the version of Defender from the database
            @param strPath
            @param strSerialNumber
            @param strVersion
            @return true if Version obtained successfully / false otherwise
        */
        /**************************************************************************/
        public bool GetVersionDefender(string strPath, string strSerialNumber, ref string strVersion)
        {
            try
            {
                // Reads the version from a database file already on the host at strPath. The
                // finally block deletes that file whether or not the read worked. It then caches
                // the value read, or the NavDarConstants default when the read threw.
                strVersion = SQLiteMgt.GetDBVersion(strPath, strSerialNumber);
                return true;
            }
            catch (Exception)
            {
                strVersion = NavDarConstants.IQ_DEFAULT_VERSIONS[NavDarConstants.DEFENDER];
                return false;
            }
            finally
            {
                if (File.Exists(strPath))
                    File.Delete(strPath);

                if (CurrentVersions.Contains(NavDarConstants.DEFENDER))
                    CurrentVersions[NavDarConstants.DEFENDER] = strVersion;
                else
                    CurrentVersions.Add(NavDarConstants.DEFENDER, strVersion);
            }
        }

        /**************************************************************************/
        /*! Determines if the current version of the receiver is current or not
            @param strCurrentVersion Values in the form of 000.000.0000.0000(.0000)
            @param nType
            @return nullable bool, with true = up to date, false = can update, null = cannot update.
        */
        /**************************************************************************/
        public bool? IsVersionCurrent(string strCurrentVersion, int nType)
        {
            try
            {
                // Returns true when the device is at or above the given version, false when it is
                // older with the same leading part, and null when the leading parts differ, the
                // input is malformed, the type is DEFENDER or unrecognized, or any conversion
                // throws. The device version comes from CurrentVersions when present; otherwise it
                // is read now, which also fills the cache.
                string[] strupdateversions = strCurrentVersion.Split('.');
                string strVersion = string.Empty;
                string[] strDevVersions = new string[0];

                // Int32.MinValue marks a part that was not parsed. An update string with fewer
                // than two parts leaves major_update at this value, which never equals a parsed
                // device major, so the result is null.
                int major_update = Int32.MinValue,
                    minor_update = Int32.MinValue,
                    major_dev = Int32.MinValue,
                    minor_dev = Int32.MinValue;

                switch (nType)
                {
                    case NavDarConstants.BACKSCREEN:
                    case NavDarConstants.VOICE:
                        // GetVersionFileSystem is called for its effect on strVersion and the
                        // cache; if it fails before any text is read, strVersion stays empty and
                        // the default below is used.
                        if (CurrentVersions.Contains(nType))
                            strVersion = CurrentVersions[nType].ToString();
                        else
                            GetVersionFileSystem(nType, ref strVersion);

                        if (strupdateversions != null && strupdateversions.Length > 1)
                        {
                            major_update = Convert.ToInt32(strupdateversions[0]);
                            minor_update = Convert.ToInt32(strupdateversions[1]);
                        }

                        if (String.IsNullOrEmpty(strVersion))
                            strVersion = NavDarConstants.IQ_DEFAULT_VERSIONS[nType];

                        strDevVersions = strVersion.Split('.');
                        if (strDevVersions != null || strDevVersions.Length > 1)
                        {
                            major_dev = Convert.ToInt32(strDevVersions[0]);
                            minor_dev = Convert.ToInt32(strDevVersions[1]);
                        }

                        // Only the first two parts count. Example: update 3.4 against device 3.2
                        // gives false, against 3.4 or 3.9 gives true, and against 4.0 gives null;
                        // 3.4.1 and 3.4.9 compare as equal.
                        if (major_dev != major_update)
                            return null;
                        else
                        {
                            if (minor_dev < minor_update)
                                return false;
                            return true;
                        }

                    case NavDarConstants.NAVIGATION:
                        if (CurrentVersions.Contains(nType))
                            strVersion = CurrentVersions[nType].ToString();
                        else
                            GetVersionFileSystem(nType, ref strVersion);

                        // Navigation versions need at least five parts on both sides and the same
                        // number of parts, and only the first five take part. For example, two
                        // six-part versions that differ only in the sixth part compare as equal.
                        if (strupdateversions == null || strupdateversions.Length < 5)
                            return null;

                        if (String.IsNullOrEmpty(strVersion))
                            strVersion = NavDarConstants.IQ_DEFAULT_VERSIONS[nType];

                        strDevVersions = strVersion.Split('.');

                        if (strDevVersions == null || strDevVersions.Length < 5)
                            return null;

                        if (strDevVersions.Length != strupdateversions.Length)
                            return null;

                        // The first part is compared as text, so 01 against 1 gives null, while
                        // the later parts are compared as integers.
                        if (strDevVersions[0] != strupdateversions[0])
                            return null;

                        // The parts are compared one after another, and the first part that differs
                        // decides: an older device part returns false and a newer one returns true.
                        // For example, a device at 1.3.0.0.0 against an update at 1.2.5.0.0 returns
                        // true.
                        if (Convert.ToInt32(strDevVersions[1]) < Convert.ToInt32(strupdateversions[1]))
                            return false;
                        if (Convert.ToInt32(strDevVersions[1]) > Convert.ToInt32(strupdateversions[1]))
                            return true;

                        if (Convert.ToInt32(strDevVersions[2]) < Convert.ToInt32(strupdateversions[2]))
                            return false;
                        if (Convert.ToInt32(strDevVersions[2]) > Convert.ToInt32(strupdateversions[2]))
                            return true;

                        if (Convert.ToInt32(strDevVersions[3]) < Convert.ToInt32(strupdateversions[3]))
                            return false;
                        if (Convert.ToInt32(strDevVersions[3]) > Convert.ToInt32(strupdateversions[3]))
                            return true;

                        if (Convert.ToInt32(strDevVersions[4]) < Convert.ToInt32(strupdateversions[4]))
                            return false;

                        // When the first four parts are equal and the device's fifth part is at or
                        // above the update's, the result is true, so identical versions count as
                        // current.
                        return true;

                    case NavDarConstants.DEFENDER:
                        // DEFENDER is dated rather than numbered and has its own check in
                        // IsVersionCurrentDefender; here it breaks out to the final null.
                        break;

                    case NavDarConstants.RECEIVER:
                    case NavDarConstants.PROCESSOR1:
                    case NavDarConstants.PROCESSOR2:
                        // Cached processor and receiver entries have the Major.Minor form written
                        // by GetVersionProcessor and GeVersionReceiver, so a cached receiver 0.7
                        // becomes Major 0 and Minor 7. Without a cache entry, the receiver is read
                        // as 0 plus its EEPROM byte, and the other two types go through
                        // GetVersionProcessor, which also caches them.
                        VERSION_INFO pVersionInformation = new VERSION_INFO();;
                        if(CurrentVersions.Contains(nType))
                        {
                            strVersion = CurrentVersions[nType].ToString();
                            strDevVersions = strVersion.Split('.');
                            if (strDevVersions != null && strDevVersions.Length > 1)
                            {
                                pVersionInformation.Major = (byte)Convert.ToInt32(strDevVersions[0]);
                                pVersionInformation.Minor = (byte)Convert.ToInt32(strDevVersions[1]);
                            }
                        }
                        else if(nType == NavDarConstants.RECEIVER)
                        {
                            pVersionInformation.Major = 0;
                            pVersionInformation.Minor = GeVersionReceiver();
                        }
                        else
                            pVersionInformation = GetVersionProcessor(nType);

                        if (strupdateversions != null && strupdateversions.Length > 1)
                        {
                            major_update = Convert.ToInt32(strupdateversions[0]);
                            minor_update = Convert.ToInt32(strupdateversions[1]);
                        }

                        // Example: update 0.7 against receiver byte 5 gives false, against 7 or 9
                        // gives true, and update 1.7 gives null because the receiver major read
                        // here is 0.
                        if (pVersionInformation.Major != major_update)
                            return null;
                        else
                        {
                            if (pVersionInformation.Minor < minor_update)
                                return false;
                            return true;
                        }
                }

                return null;
            }
            catch(Exception)
            {
                return null;
            }
        }

        /**************************************************************************/
        /*! Determines if the current version of the device is equal to the db version
            @param strCurrentVersion Values in the form of 000.000.0000.0000(.0000)
            @param nType
            @return nullable bool, with true = up to date, false = not current, null = incompatible.
        */
        /**************************************************************************/
        public bool? IsVersionEqual(string strCurrentVersion, int nType)
        {
            // Uses the same lookups and null cases as IsVersionCurrent, but any difference after
            // the leading part gives false instead of an ordering, so a device newer than the
            // update also reports false. Example: update 3.4 against device 3.5 gives false here
            // and true in IsVersionCurrent.
            try
            {
                string[] strupdateversions = strCurrentVersion.Split('.');
                string strVersion = string.Empty;
                string[] strDevVersions = new string[0];

                int major_update = Int32.MinValue,
                    minor_update = Int32.MinValue,
                    major_dev = Int32.MinValue,
                    minor_dev = Int32.MinValue;

                switch (nType)
                {
                    case NavDarConstants.BACKSCREEN:
                    case NavDarConstants.VOICE:
                        if (CurrentVersions.Contains(nType))
                            strVersion = CurrentVersions[nType].ToString();
                        else
                            GetVersionFileSystem(nType, ref strVersion);

                        if (strupdateversions != null && strupdateversions.Length > 1)
                        {
                            major_update = Convert.ToInt32(strupdateversions[0]);
                            minor_update = Convert.ToInt32(strupdateversions[1]);
                        }

                        if (String.IsNullOrEmpty(strVersion))
                            strVersion = NavDarConstants.IQ_DEFAULT_VERSIONS[nType];

                        strDevVersions = strVersion.Split('.');
                        if (strDevVersions != null || strDevVersions.Length > 1)
                        {
                            major_dev = Convert.ToInt32(strDevVersions[0]);
                            minor_dev = Convert.ToInt32(strDevVersions[1]);
                        }

                        if (major_dev != major_update)
                            return null;
                        else
                        {
                            if (minor_dev != minor_update)
                                return false;
                            return true;
                        }

                    case NavDarConstants.NAVIGATION:
                        if (CurrentVersions.Contains(nType))
                            strVersion = CurrentVersions[nType].ToString();
                        else
                            GetVersionFileSystem(nType, ref strVersion);

                        if (strupdateversions == null || strupdateversions.Length < 5)
                            return null;

                        if (String.IsNullOrEmpty(strVersion))
                            strVersion = NavDarConstants.IQ_DEFAULT_VERSIONS[nType];

                        strDevVersions = strVersion.Split('.');

                        if (strDevVersions == null || strDevVersions.Length < 5)
                            return null;

                        if (strDevVersions.Length != strupdateversions.Length)
                            return null;

                        // The first part is compared as text as in IsVersionCurrent, and the other
                        // four as integers, so second parts 010 and 10 match.
                        if (strDevVersions[0] != strupdateversions[0])
                            return null;

                        if (Convert.ToInt32(strDevVersions[1]) != Convert.ToInt32(strupdateversions[1]))
                            return false;

                        if (Convert.ToInt32(strDevVersions[2]) != Convert.ToInt32(strupdateversions[2]))
                            return false;

                        if (Convert.ToInt32(strDevVersions[3]) != Convert.ToInt32(strupdateversions[3]))
                            return false;

                        if (Convert.ToInt32(strDevVersions[4]) != Convert.ToInt32(strupdateversions[4]))
                            return false;

                        return true;

                    case NavDarConstants.DEFENDER:
                        break;

                    case NavDarConstants.RECEIVER:
                    case NavDarConstants.PROCESSOR1:
                    case NavDarConstants.PROCESSOR2:
                        VERSION_INFO pVersionInformation = new VERSION_INFO(); ;
                        if (CurrentVersions.Contains(nType))
                        {
                            strVersion = CurrentVersions[nType].ToString();
                            strDevVersions = strVersion.Split('.');
                            if (strDevVersions != null && strDevVersions.Length > 1)
                            {
                                pVersionInformation.Major = (byte)Convert.ToInt32(strDevVersions[0]);
                                pVersionInformation.Minor = (byte)Convert.ToInt32(strDevVersions[1]);
                            }
                        }
                        else if (nType == NavDarConstants.RECEIVER)
                        {
                            pVersionInformation.Major = 0;
                            pVersionInformation.Minor = GeVersionReceiver();
                        }
                        else
                            pVersionInformation = GetVersionProcessor(nType);

                        if (strupdateversions != null && strupdateversions.Length > 1)
                        {
                            major_update = Convert.ToInt32(strupdateversions[0]);
                            minor_update = Convert.ToInt32(strupdateversions[1]);
                        }

                        if (pVersionInformation.Major != major_update)
                            return null;
                        else
                        {
                            if (pVersionInformation.Minor != minor_update)
                                return false;
                            return true;
                        }
                }

                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }


        /**************************************************************************/
        /*! Determines if the current version of the defender is the same as the db one
            @param strPath
            @param strSerialNumber
            @param strCurrentVersion Values in the form of MM-dd-yy
            @if the date given is larger than the date of the version, returns false 
             else returns true
        */
        /**************************************************************************/
        public bool IsVersionCurrentDefender(string strPath, string strSerialNumber, string strCurrentVersion)
        {
            // Both sides are parsed with Convert.ToDateTime under the current culture, so how
            // MM-dd-yy text is read depends on the machine's date settings. Returns false when the
            // device date is earlier than strCurrentVersion, true when it is equal or later, and
            // false on any parse or database failure. Unlike GetVersionDefender, this neither
            // caches the value nor deletes the file at strPath.
            try
            {
                DateTime dtCurrent = new DateTime();

                if (CurrentVersions.Contains(NavDarConstants.DEFENDER))
                    dtCurrent = Convert.ToDateTime(CurrentVersions[NavDarConstants.DEFENDER].ToString());
                else
                    dtCurrent = Convert.ToDateTime(SQLiteMgt.GetDBVersion(strPath, strSerialNumber));

                if (dtCurrent < Convert.ToDateTime(strCurrentVersion))
                    return false;

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /**************************************************************************/
        /*! Gets the version of the lockout processor
            @param BootVersion
            @return true if Version obtained successfully / false otherwise
        */
        /**************************************************************************/
        public bool GetVersionLockoutProcessorBootloader(ref byte BootVersion)
        {
            // Returns the same result as LockoutProcessorBootloaderVersion, since both forward to
            // DeviceConnection.LockoutBootloaderVersion.
            return DeviceConnection.LockoutBootloaderVersion(ref BootVersion);
        }


        /**************************************************************************/
        /*! Gets if the current version of the lockout processor is the same as the latest version
            @param strCurrentVersion
            @return true if a version is given / false otherwise
        */
        /**************************************************************************/
        public bool IsVersionCurrentLockoutProcessorBootloader(string strCurrentVersion)
        {
            // Only tests for a non-empty string; no device value is read or compared.
            if(String.IsNullOrEmpty(strCurrentVersion))
                return false;
            return true;
        }

        #endregion

        #region External Boot Flash Methods

        /**************************************************************************/
        /*! Boot Flash Initialization
            @param ReadFromDevice Boolean to read Data Flash information from device
            @return true if flash initiated successfully / false otherwise
        */
        /**************************************************************************/
        public bool InitializeBootFlashInfo(bool ReadFromDevice)
        {
            // Probes chip select 0. The status byte must come back with bit 0x80 set before the ID
            // is read, and a failed status or ID read restores the defaults and returns false. A
            // recognized ID picks one of four geometries. Calling with ReadFromDevice false sets
            // the defaults and returns true without touching the device.
            byte Status;
            uint DataFlashID;
            bool Success = false;

            try
            {
                Trace.WriteLine(System.Reflection.MethodBase.GetCurrentMethod(), "2");
                if (ReadFromDevice == true)
                {
                    // Status starts at 0xFF, so if the call leaves it unchanged, the check below
                    // depends on Success alone.
                    Status = 0xFF;
                    Success = DeviceConnection.DataFlashGetStatus(0, ref Status);
                    if ((Status & 0x80) == 0 || Success == false)
                    {
                        bootFlashInfo.PageSize = 264;
                        bootFlashInfo.NumPages = 2048;
                        bootFlashInfo.NumBlocks = 256;
                        return false;
                    }

                    DeviceIO.DATAFLASH_ID DeviceID = new DeviceIO.DATAFLASH_ID();

                    Success = DeviceConnection.DataFlashGetID(0, ref DeviceID);
                    if (Success == false)
                    {
                        bootFlashInfo.PageSize = 264;
                        bootFlashInfo.NumPages = 2048;
                        bootFlashInfo.NumBlocks = 256;
                        return false;
                    }

                    // Only ManufacturerID and DeviceID1 form the key, and the low byte stays zero
                    // to line up with the FLASH_TYPE values; for example 0x1F and 0x25 give
                    // 0x1F2500.
                    DataFlashID = ((uint)DeviceID.ManufacturerID << 16) | ((uint)DeviceID.DeviceID1 << 8);

                    switch (DataFlashID)
                    {
                        case (uint)FLASH_TYPE.AT45DB041:
                            bootFlashInfo.PageSize = 264;
                            bootFlashInfo.NumPages = 2048;
                            bootFlashInfo.NumBlocks = 256;
                            break;

                        case (uint)FLASH_TYPE.AT45DB081:
                            bootFlashInfo.PageSize = 264;
                            bootFlashInfo.NumPages = 4096;
                            bootFlashInfo.NumBlocks = 512;
                            break;

                        case (uint)FLASH_TYPE.AT45DB161:
                            bootFlashInfo.PageSize = 528;
                            bootFlashInfo.NumPages = 4096;
                            bootFlashInfo.NumBlocks = 512;
                            break;

                        case (uint)FLASH_TYPE.AT45DB321:
                            bootFlashInfo.PageSize = 528;
                            bootFlashInfo.NumPages = 8192;
                            bootFlashInfo.NumBlocks = 1024;
                            break;

                        // Any other ID, including one from a different manufacturer, lands here
                        // with the default geometry, and the method still returns true, so true
                        // does not prove the chip was recognized.
                        default:
                            bootFlashInfo.PageSize = 264;
                            bootFlashInfo.NumPages = 2048;
                            bootFlashInfo.NumBlocks = 256;
                            break;
                    }
                }
                else
                {
                    bootFlashInfo.PageSize = 264;
                    bootFlashInfo.NumPages = 2048;
                    bootFlashInfo.NumBlocks = 256;
                }

                return true;
            }
            catch
            {
                // Any exception from the device calls becomes a DeviceException named after this
                // class and method.
                throw DeviceException.GenerateWithWinError(ClassName + ":" + System.Reflection.MethodBase.GetCurrentMethod());
            }
        }

        /**************************************************************************/
        /*! Boot Flash Read File at Given Byte Address and Length
            @param ByteAddress
            @param LengthToRead
            @return byte[] of data to be read from device
        */
        /**************************************************************************/
        public byte[] BootFlashRead(UInt32 ByteAddress, UInt32 LengthToRead)
        {
            // ByteAddress is a linear byte offset, the same kind GetVersionProcessor computes from
            // page count times PageSize; no range check is made here.
            return DeviceConnection.DataFlashRead(0, ByteAddress, LengthToRead);
        }


        /**************************************************************************/
        /*! Boot Flash Read File at Given Page Address
            @param PageAddress
            @return byte[] of data to be read from device
        */
        /**************************************************************************/
        public byte[] BootFlashReadPage(UInt32 PageAddress)
        {
            // The length requested is the current PageSize, so on a 528-byte chip only 264 bytes
            // per page are requested unless InitializeBootFlashInfo has read the chip first.
            return DeviceConnection.DataFlashReadPage(0, PageAddress, (uint)bootFlashInfo.PageSize);
        }


        /**************************************************************************/
        /*! Boot Flash Update to Device
            @param WriteData
            @param ForceWrite
            @return true if file updated without errors / false otherwise
        */
        /**************************************************************************/
        public bool BootFlashUpdate(byte[] WriteData, bool ForceWrite, ProgressDG dgProgress)
        {
            int i;
            byte[] buf_ptr;
            int NumberOfPages;

            // figure out the number of pages we need to write
            NumberOfPages = (int)Math.Ceiling((double)WriteData.Length / (double)bootFlashInfo.PageSize);

            // If the number of pages is greater than the pages available
            if (NumberOfPages > bootFlashInfo.NumPages - 2)
            {
                // An oversized image fails unless ForceWrite is set, in which case only the first
                // NumPages - 2 pages are written; with 2048 pages that is 2046 pages, or 540144
                // bytes.
                if (ForceWrite == true)
                    NumberOfPages = bootFlashInfo.NumPages - 2;
                else
                    return false;
            }

            // make sure length of WriteData is divisible by PAGE_SIZE
            if ((WriteData.Length % bootFlashInfo.PageSize) != 0)
                Array.Resize(ref WriteData, (NumberOfPages * bootFlashInfo.PageSize));

            // start the file writing at page 0
            buf_ptr = new byte[bootFlashInfo.PageSize];

            if (dgProgress != null)
                dgProgress(0, NumberOfPages);

            for (i = 0; i < NumberOfPages; i++)
            {
                Array.Copy(WriteData, i * bootFlashInfo.PageSize, buf_ptr, 0, bootFlashInfo.PageSize);
                // The first failed page write ends the update with lower pages already written, so
                // the flash can hold a partial image.
                if (DeviceConnection.DataFlashWritePage(0, (uint)i, (uint)bootFlashInfo.PageSize, buf_ptr) == false)
                {
                    return false;
                }

                if (dgProgress != null)
                    dgProgress(i, NumberOfPages);
            }

            if (dgProgress != null)
                dgProgress(NumberOfPages, NumberOfPages);

            return true;
        }


        /**************************************************************************/
        /*! Boot Flash Write Page at Specified Address
            @param PageAddress
            @param WriteData
            @return true if page written without errors / false otherwise
        */
        /**************************************************************************/
        public bool BootFlashWritePage(UInt32 PageAddress, byte[] WriteData)
        {
            // Pages from NumPages - 2 upward are refused, so with 2048 pages the highest writable
            // page is 2045. The length passed down is PageSize, whatever WriteData.Length is.
            if (PageAddress >= (bootFlashInfo.NumPages - 2))
                return false;

            return DeviceConnection.DataFlashWritePage(0, PageAddress, (uint)bootFlashInfo.PageSize, WriteData);
        }


        /**************************************************************************/
        /*! Boot Flash Erase All
            @param N/A
            @return true if erased without errors / false otherwise
        */
        /**************************************************************************/
        public bool BootFlashErase()
        {
            // Erases pages one at a time up to NumPages - 3 and leaves the two reserved pages
            // alone; a failure stops the loop with lower pages already erased.
            for (int i = 0; i < bootFlashInfo.NumPages - 2; i++)
            {
                if (DeviceConnection.DataFlashErase(0, (uint)i, (uint)bootFlashInfo.PageSize) == false)
                    return false;
            }

            return true;
        }


        /**************************************************************************/
        /*! Boot Flash Erase at Specified Address
            @param PageAddress
            @return true if page written without errors / false otherwise
        */
        /**************************************************************************/
        public bool BootFlashErase(UInt32 PageAddress)
        {
            // Uses the same bound as BootFlashWritePage, so the reserved last two pages cannot be
            // erased one at a time either.
            if (PageAddress >= (bootFlashInfo.NumPages - 2))
                return false;

            return DeviceConnection.DataFlashErase(0, PageAddress, (uint)bootFlashInfo.PageSize);
        }

        #endregion

        #region External Lockout Flash Methods

        /**************************************************************************/
        /*! Lockout Flash Initialization
            @param ReadFromDevice Boolean to read Data Flash information from device
            @return true if flash initiated successfully / false otherwise
        */
        /**************************************************************************/
        public bool InitializeLockoutFlashInfo(bool ReadFromDevice)
        {
            // Same probe as InitializeBootFlashInfo, but on chip select 1 and stored into
            // lockFlashInfo, with the same fallbacks and return values.
            byte Status;
            bool Success = true;
            uint DataFlashID;

            try
            {
                Trace.WriteLine(System.Reflection.MethodBase.GetCurrentMethod(), "2");
                if (ReadFromDevice == true)
                {
                    Status = 0xFF;
                    Success = DeviceConnection.DataFlashGetStatus(1, ref Status);
                    if ((Status & 0x80) == 0 || Success == false)
                    {
                        lockFlashInfo.PageSize = 264;
                        lockFlashInfo.NumPages = 2048;
                        lockFlashInfo.NumBlocks = 256;
                        return false;
                    }

                    DeviceIO.DATAFLASH_ID DeviceID = new DeviceIO.DATAFLASH_ID();

                    Success = DeviceConnection.DataFlashGetID(1, ref DeviceID);
                    if (Success == false)
                    {
                        lockFlashInfo.PageSize = 264;
                        lockFlashInfo.NumPages = 2048;
                        lockFlashInfo.NumBlocks = 256;
                        return false;
                    }

                    DataFlashID = ((uint)DeviceID.ManufacturerID << 16) | ((uint)DeviceID.DeviceID1 << 8);

                    switch (DataFlashID)
                    {
                        case (uint)FLASH_TYPE.AT45DB041:
                            lockFlashInfo.PageSize = 264;
                            lockFlashInfo.NumPages = 2048;
                            lockFlashInfo.NumBlocks = 256;
                            break;

                        case (uint)FLASH_TYPE.AT45DB081:
                            lockFlashInfo.PageSize = 264;
                            lockFlashInfo.NumPages = 4096;
                            lockFlashInfo.NumBlocks = 512;
                            break;

                        case (uint)FLASH_TYPE.AT45DB161:
                            lockFlashInfo.PageSize = 528;
                            lockFlashInfo.NumPages = 4096;
                            lockFlashInfo.NumBlocks = 512;
                            break;

                        case (uint)FLASH_TYPE.AT45DB321:
                            lockFlashInfo.PageSize = 528;
                            lockFlashInfo.NumPages = 8192;
                            lockFlashInfo.NumBlocks = 1024;
                            break;

                        default:
                            lockFlashInfo.PageSize = 264;
                            lockFlashInfo.NumPages = 2048;
                            lockFlashInfo.NumBlocks = 256;
                            break;
                    }
                }
                else
                {
                    lockFlashInfo.PageSize = 264;
                    lockFlashInfo.NumPages = 2048;
                    lockFlashInfo.NumBlocks = 256;
                }

                return true;
            }
            catch
            {
                throw DeviceException.GenerateWithWinError(ClassName + ":" + System.Reflection.MethodBase.GetCurrentMethod());
            }
        }


        /**************************************************************************/
        /*! Lockout Flash Read File at Given Byte Address and Length
            @param ByteAddress
            @param LengthToRead
            @return byte[] of data to be read from device
        */
        /**************************************************************************/
        public byte[] LockoutFlashRead(UInt32 ByteAddress, UInt32 LengthToRead)
        {
            // Reads from chip select 1 with the same linear addressing as BootFlashRead and no
            // bound check.
            return DeviceConnection.DataFlashRead(1, ByteAddress, LengthToRead);
        }


        /**************************************************************************/
        /*! Lockout Flash Read File at Given Page Address
            @param PageAddress
            @return byte[] of data to be read from device
        */
        /**************************************************************************/
        public byte[] LockoutFlashReadPage(UInt32 PageAddress)
        {
            return DeviceConnection.DataFlashReadPage(1, PageAddress, (uint)lockFlashInfo.PageSize);
        }


        /**************************************************************************/
        /*! Lockout Flash Write Page at Specified Address
            @param PageAddress
            @param WriteData
            @return true if read without errors / false otherwise
        */
        /**************************************************************************/
        public bool LockoutFlashWritePage(UInt32 PageAddress, byte[] WriteData)
        {
            // Unlike BootFlashWritePage, any page number is passed through, including the last
            // two.
            return DeviceConnection.DataFlashWritePage(1, PageAddress, (uint)lockFlashInfo.PageSize, WriteData);
        }


        /**************************************************************************/
        /*! Lockout Flash Erase All
            @param N/A
            @return true if read without errors / false otherwise
        */
        /**************************************************************************/
        public bool LockoutFlashErase()
        {
            // Uses the whole-chip overload of DataFlashErase, whereas BootFlashErase clears pages
            // one by one and keeps the last two.
            return DeviceConnection.DataFlashErase(1);
        }


        /**************************************************************************/
        /*! Lockout Flash Erase at Specified Address
            @param PageAddress
            @return true if page written without errors / false otherwise
        */
        /**************************************************************************/
        public bool LockoutFlashErase(UInt32 PageAddress)
        {
            return DeviceConnection.DataFlashErase(1, PageAddress, (uint)lockFlashInfo.PageSize);
        }

        #endregion

        #region Processor Methods

        /**************************************************************************/
        /*! Lockout Read of the Internal EEPROM
            @param Address                 Address to Read From
            @param Length                  Number of Bytes to Read
            @param Buffer                  Buffer to Read to.
            @param Read                    Number of Bytes Read
            @return true if read without errors / false otherwise
        */
        /**************************************************************************/
        public bool LockoutProcessorReadEEPROM(UInt32 Address,  UInt32 Length, ref byte[] Buffer, ref int nRead)
        {
            // The address sent to the processor is Address / 2, and an odd Address costs one extra
            // read that consumes the byte before it. Example: Address 21 sets 10, discards one
            // byte, then reads from byte 21. Buffer needs at least Length elements, or indexing
            // past its end throws. After a false return, nRead tells how many bytes were stored.
            UInt32 Low = Address / 2;

            if(DeviceConnection.LockoutSetAddress(Low) == false)
                return false;

            if(Address % 2 > 0)
            {
                byte Dummy = 0;
                if(DeviceConnection.LockoutReadEEPROM(ref Dummy) == false)
                    return false;
            }

            nRead = 0;
            while (nRead < Length)
            {
                if (DeviceConnection.LockoutReadEEPROM(ref Buffer[nRead]) == false)
                    return false;
                
                nRead++;
            }

            return true;
        }


        /**************************************************************************/
        /*! Lockout Program to the Internal EEPROM
            @param Address                 Address to Write To
            @param Length                  Number of Bytes to Write
            @param Buffer                  Buffer to Write From
            @param Write                   Number of Bytes Written
            @return true if written without errors / false otherwise
        */
        /**************************************************************************/
        public bool LockoutProcessorWriteEEPROM(UInt32 Address, UInt32 Length, byte[] Buffer, ref int nWritten)
        {
            // Positioning works as in LockoutProcessorReadEEPROM: Address / 2, plus one discarded
            // read for an odd address, then one write call per byte. Example: Address 7 with
            // Length 2 sets 3, reads one byte, then writes two bytes starting at byte 7. nWritten
            // reports progress on failure, and Buffer must hold at least Length bytes.
            UInt32 Low = Address / 2;

            if(DeviceConnection.LockoutSetAddress(Low) == false)
                return false;

            if(Address % 2 > 0)
            {
                byte Dummy = 0;
                if(DeviceConnection.LockoutReadEEPROM(ref Dummy) == false)
                    return false;
            }

            nWritten = 0;
            while(nWritten < Length)
            {
                if(DeviceConnection.LockoutWriteEEPROM(Buffer[nWritten]) == false)
                    return false;

                nWritten++;
            }

            return true;
        }


        /**************************************************************************/
        /*! Lockout Erase to the Internal EEPROM
            @param N/A
            @return true if eaased without errors / false otherwise
        */
        /**************************************************************************/
        public bool LockoutProcessorEraseEEPROM()
        {
            return DeviceConnection.LockoutEraseEEPROM();
        }


        /**************************************************************************/
        /*! Gets Lockout Processor Boot Version
            @param BootVersion
            @return true if version retrieved without errors / false otherwise
        */
        /**************************************************************************/
        public bool LockoutProcessorBootloaderVersion(ref byte BootVersion)
        {
            return DeviceConnection.LockoutBootloaderVersion(ref BootVersion);
        }


        /**************************************************************************/
        /*! Gets Lockout Processor Singature
            @param Signature
            @return true if version retrieved without errors / false otherwise
        */
        /**************************************************************************/
        public bool LockoutProcessorSignature(ref byte[] Signature)
        {
            return DeviceConnection.LockoutSignature(ref Signature);
        }


        /**************************************************************************/
        /*! Erases Lockout Processor
            @param N/A
            @return true if erased without errors / false otherwise
        */
        /**************************************************************************/
        public bool LockoutProcessorChipErase()
        {
            return DeviceConnection.LockoutChipErase();
        }

        /**************************************************************************/
        /*! Syncs with lockout hardware
            @param N/A
            @return true if synced without errors / false otherwise
        */
        /**************************************************************************/
        public bool LockoutProcessorSync()
        {
            return DeviceConnection.LockoutSync();
        }

        #endregion
        #region Receiver Methods
        /**************************************************************************/
        /*! Updates the receiver processor
            @param UpdateData
            @param dgProgress
            @return true if update File written without errors / false otherwise
        */
        /**************************************************************************/
        public bool ReceiverProcessorUpdate(byte[] UpdateData, ProgressDG dgProgress)
        {
            // Progress is reported as 0, 1 and 2 out of 3: before the file is created, after it
            // opens, and after the write. The handle is closed in finally whenever FileCreate
            // returned a positive value, including after a failed write.
            int nFileHandle = int.MinValue;
            int nBytesWritten = 0;

            try
            {
                if(dgProgress != null)
                    dgProgress(nBytesWritten++, 3);
                
                // The receiver update is placed as a file on the storage card for the device to
                // use. Create replaces any existing file, so a shorter image leaves no old bytes
                // at the end of the file.
                nFileHandle = FileCreate(@"\Storage Card\iq_Receiver_Update.swu",
                                     System.IO.FileAccess.ReadWrite,
                                     System.IO.FileShare.ReadWrite,
                                     System.IO.FileMode.Create,
                                     (uint)NavDarDevice.FILE_ATTRIBUTES.NORMAL);

                if (nFileHandle < 1)
                    return false;

                if(dgProgress != null)
                    dgProgress(nBytesWritten++, 3);

                UInt32 BytesWritten = 0;
                // Only FileWrite's return value decides success; BytesWritten is not compared with
                // UpdateData.Length.
                if (!FileWrite(nFileHandle, UpdateData, ref BytesWritten))
                    return false;

                if(dgProgress != null)
                    dgProgress(nBytesWritten++, 3);

                return true;
            }
            catch(Exception)
            {
                return false;
            }
            finally
            {
                if (nFileHandle > 0)
                    FileClose(nFileHandle);
            }
        }
        #endregion

        #region External File I/O Methods
        /**************************************************************************/
        /*! Determines if the specified file exists
            @param DevicePath
            @return true if file exits without errors / false otherwise
        */
        /**************************************************************************/
        public bool FileExists(string DevicePath)
        {
            int FileHandle = 0;

            try
            {
                // Opens the path read-only with OPEN_EXISTING through the raw overload. A positive
                // handle means the file is there and is closed at once in finally, and any failure
                // to open reports false.
                FileHandle = DeviceConnection.FileCreate(DevicePath, 
                    (uint)FILE_ACCESS.READ, 
                    (uint)FILE_SHARE.READ, 
                    (uint)CREATION_DISPOSITION.OPEN_EXISTING, 
                    (uint)FILE_ATTRIBUTES.NORMAL);

                if(FileHandle > 0)
                    return true;

                return false;
            }
            catch(Exception)
            {
                return false;
            }
            finally
            {
                if (FileHandle > 0)
                    FileClose(FileHandle);
            }
        }


        /**************************************************************************/
        /*! Creates the specified file
            @param DevicePath
            @param DesiredAccess
            @param ShareMode
            @param CreationDisposition
            @param FlagsAndAttributes
            @return value greater than 0 if created without errors / <= 0 otherwise
        */
        /**************************************************************************/
        public int FileCreate(string DevicePath, FileAccess DesiredAccess, FileShare ShareMode, FileMode CreationDisposition, uint FlagsAndAttributes)
        {
            // Translates System.IO enums into the raw values and calls the raw FileCreate.
            // Example: ReadWrite, FileShare.Read and FileMode.Create give 0xC0000000, 1 and 2. A
            // FileShare value outside the four listed, such as FileShare.Delete, returns -1
            // without touching the device.
            uint nDesiredAccess = 0;
            switch (DesiredAccess)
            {
                case System.IO.FileAccess.Read: nDesiredAccess = (uint)NavDarDevice.FILE_ACCESS.READ; break;
                case System.IO.FileAccess.Write: nDesiredAccess = (uint)NavDarDevice.FILE_ACCESS.WRITE; break;
                case System.IO.FileAccess.ReadWrite: nDesiredAccess = (uint)(NavDarDevice.FILE_ACCESS.READ | NavDarDevice.FILE_ACCESS.WRITE); break;
            }

            uint nShareMode = 0;
            switch (ShareMode)
            {
                case System.IO.FileShare.None: nShareMode = (uint)NavDarDevice.FILE_SHARE.NONE; break;
                case System.IO.FileShare.Read: nShareMode = (uint)NavDarDevice.FILE_SHARE.READ; break;
                case System.IO.FileShare.Write: nShareMode = (uint)NavDarDevice.FILE_SHARE.WRITE; break;
                case System.IO.FileShare.ReadWrite: nShareMode = (uint)(NavDarDevice.FILE_SHARE.READ | NavDarDevice.FILE_SHARE.WRITE); break;
                default: return -1;
            }


            uint nCreateDisp =0;
            switch (CreationDisposition)
            {
                case System.IO.FileMode.CreateNew: nCreateDisp = (uint)NavDarDevice.CREATION_DISPOSITION.CREATE_NEW; break;
                case System.IO.FileMode.Create: nCreateDisp = (uint)NavDarDevice.CREATION_DISPOSITION.CREATE_ALWAYS; break;
                case System.IO.FileMode.Open: nCreateDisp = (uint)NavDarDevice.CREATION_DISPOSITION.OPEN_EXISTING; break;
                case System.IO.FileMode.OpenOrCreate: nCreateDisp = (uint)NavDarDevice.CREATION_DISPOSITION.OPEN_ALWAYS; break;
                case System.IO.FileMode.Truncate: nCreateDisp = (uint)NavDarDevice.CREATION_DISPOSITION.TRUNCATE_EXISTING; break;
                // Append has no raw disposition of its own, so it opens or creates the file, and
                // the seek after the call moves to the end; the seek's result does not change the
                // handle returned.
                case System.IO.FileMode.Append: nCreateDisp = (uint)NavDarDevice.CREATION_DISPOSITION.OPEN_ALWAYS; break;
            }

            uint nFlagAndAttributes = FlagsAndAttributes;
            int nFilehandle = DeviceConnection.FileCreate(DevicePath, nDesiredAccess, nShareMode, nCreateDisp, nFlagAndAttributes);
            if (nFilehandle > 0 && CreationDisposition == System.IO.FileMode.Append)
                DeviceConnection.FileSeek(nFilehandle, 0, (uint)FILE_SEEK.END);
            
            return nFilehandle;
        }


        /**************************************************************************/
        /*! Creates the specified File
            @param DevicePath
            @param DesiredAccess
            @param ShareMode
            @param CreationDisposition
            @param FlagsAndAttributes
            @return value greater than 0 if created without errors / <= 0 otherwise
        */
        /**************************************************************************/
        public int FileCreate(string DevicePath, UInt32 DesiredAccess, UInt32 ShareMode, UInt32 CreationDisposition, UInt32 FlagsAndAttributes)
        {
            // Values reach DeviceConnection unchanged; callers combine FILE_ACCESS, FILE_SHARE,
            // CREATION_DISPOSITION and FILE_ATTRIBUTES themselves.
            return DeviceConnection.FileCreate(DevicePath, DesiredAccess, ShareMode, CreationDisposition, FlagsAndAttributes);
        }


        /**************************************************************************/
        /*! Device Seek
            @param FileHandle
            @param SeekCount
            @Param SeekOrigin
            @return true if seeked without errors / false otherwise
        */
        /**************************************************************************/
        public bool FileSeek(int FileHandle, UInt32 SeekCount, UInt32 SeekOrigin)
        {
            return DeviceConnection.FileSeek(FileHandle, SeekCount, SeekOrigin);
        }


        /**************************************************************************/
        /*! Deletes the specified File
            @param DevicePath
            @return true if deleted without errors / false otherwise
        */
        /**************************************************************************/
        public bool FileDelete(string DevicePath)
        {
            return DeviceConnection.FileDelete(DevicePath);
        }


        /**************************************************************************/
        /*! Reads from the specified File
            @param FileHandle
            @param Length
            @param FileData
            @param BytesRead
            @return true if read without errors / false otherwise
        */
        /**************************************************************************/
        public bool FileRead(int FileHandle, UInt32 Length, ref byte[] FileData, ref UInt32 BytesRead)
        {
            return DeviceConnection.FileRead(FileHandle, Length, ref FileData, ref BytesRead);
        }


        /**************************************************************************/
        /*! Writes to the specified File
            @param FileHandle
            @param HostFileData
            @param BytesWritten
            @return true if write without errors / false otherwise
        */
        /**************************************************************************/
        public bool FileWrite(int FileHandle, byte[] HostFileData, ref UInt32 BytesWritten)
        {
            return DeviceConnection.FileWrite(FileHandle, HostFileData, ref BytesWritten);
        }


        /**************************************************************************/
        /*! Closes the specified File
            @param FileHandle
            @return true if closed without errors / false otherwise
        */
        /**************************************************************************/
        public bool FileClose(int FileHandle)
        {
            return DeviceConnection.FileClose(FileHandle);
        }


        /**************************************************************************/
        /*! Copies the specified File from Device to Host (PC)
            @param DevicePath
            @param HostPath
            @param FileSize
            @return true if copied without errors / false otherwise
        */
        /**************************************************************************/
        public bool FileCopyFromDevice(string DevicePath, string HostPath, ref UInt32 FileSize)
        {
            return DeviceConnection.FileCopyFromDevice(DevicePath, HostPath, ref FileSize);
        }

        /**************************************************************************/
        /*! Reads the specified File from Device and converts it to an array
            @param DevicePath
            @param HostFileData
            @param BytesRead
            @return true if copied without errors / false otherwise
        */
        /**************************************************************************/
        public bool FileCopyFromDevice(string DevicePath, ref byte[] HostFileData, ref UInt32 BytesRead)
        {
            return DeviceConnection.FileCopyFromDevice(DevicePath, ref HostFileData, ref BytesRead);
        }


        /**************************************************************************/
        /*! Copies the specified database File from Device to Host (PC)
            @param DevicePath
            @param HostPath
            @param FileSize
            @return true if copied without errors / false otherwise
        */
        /**************************************************************************/
        public bool FileCopyDBFromDevice(string DevicePath, string HostPath, ref UInt32 FileSize)
        {
            // After a successful copy, the host copy is opened with SQLiteData,
            // ProtectSQLiteFile(false) is applied, and the writer is closed, so only the host file
            // gets that setting. An SQLite failure stores its code in eCode and returns false, and
            // the copied file stays on the host.
            SQLiteData sqlWriter;
            try
            {
                if (DeviceConnection.FileCopyFromDevice(DevicePath, HostPath, ref FileSize))
                {
                    eCode = 0;
                    sqlWriter = new SQLiteData(HostPath);
                    sqlWriter.ProtectSQLiteFile(false);
                    sqlWriter.Close();
                    
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Data.SQLite.SQLiteException sql)
            {
                eCode = (byte)sql.ErrorCode;
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }


        /**************************************************************************/
        /*! Moves the specified File from Device to Host (PC)
            @param DevicePath
            @param HostPath
            @param FileSize
            @param BytesWritten
            @return true if moved without errors / false otherwise
        */
        /**************************************************************************/
        public bool FileMoveFromDevice(string DevicePath, string HostPath, ref UInt32 FileSize, ref UInt32 BytesWritten)
        {
            // Copy the file
            if (DeviceConnection.FileCopyFromDevice(DevicePath, HostPath, ref FileSize) == false)
                return false;

            // Delete the flie from the device
            if (DeviceConnection.FileDelete(DevicePath) == false)
                return false;

            // Reached only when both the copy and the delete on the device succeed; a failed
            // delete returns false after the host copy has already been made.
            return true;
        }


        /**************************************************************************/
        /*! Copies the specified File from Host (PC) to Device
            @param DevicePath
            @param HostPath
            @param FileSize
            @param BytesWritten
            @return true if copied without errors / false otherwise
        */
        /**************************************************************************/
        public bool FileCopyToDevice(string DevicePath, string HostPath, ref UInt32 FileSize, ref UInt32 BytesWritten)
        {
            return DeviceConnection.FileCopyToDevice(DevicePath, HostPath, ref FileSize, ref BytesWritten);
        }

        /**************************************************************************/
        /*! Copies the specified database File from Host (PC) to Device
            @param DevicePath
            @param HostPath
            @param FileSize
            @param BytesWritten
            @return true if copied without errors / false otherwise
        */
        /**************************************************************************/
        public bool FileCopyDBToDevice(string DevicePath, string HostPath, ref UInt32 FileSize, ref UInt32 BytesWritten)
        {
            // Applies ProtectSQLiteFile(true) to the host file before copying it, so both the host
            // file and its copy on the device carry that setting. The writer is disposed before
            // the copy starts. If the host file is missing, this step is skipped and the copy is
            // still attempted.
            SQLiteData sqlWriter = null;
            try
            {
                if (File.Exists(HostPath))
                {
                    eCode = 0;
                    sqlWriter = new SQLiteData(HostPath);
                    sqlWriter.ProtectSQLiteFile(true);
                }
            }
            catch (System.Data.SQLite.SQLiteException sql)
            {
                eCode = (byte)sql.ErrorCode;
                return false;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (sqlWriter != null)
                    sqlWriter.Dispose();
            }

            return DeviceConnection.FileCopyToDevice(DevicePath, HostPath, ref FileSize, ref BytesWritten);
        }


        /**************************************************************************/
        /*! Copies the specified File from Host (PC) to Device
            @param DevicePath
            @param HostFileData
            @param BytesWritten
            @return true if copied without errors / false otherwise
        */
        /**************************************************************************/
        public bool FileCopyToDevice(string DevicePath, byte[] HostFileData, ref UInt32 BytesWritten)
        {
            return DeviceConnection.FileCopyToDevice(DevicePath, HostFileData, ref BytesWritten);
        }


        /**************************************************************************/
        /*! Moves the specified File from Host (PC) to Device
            @param DevicePath
            @param HostPath
            @param FileSize
            @param BytesWritten
            @return true if moved without errors / false otherwise
        */
        /**************************************************************************/
        public bool FileMoveToDevice(string DevicePath, string HostPath, ref UInt32 FileSize, ref UInt32 BytesWritten)
        {
            // The host file is deleted only after the device copy succeeds; if File.Delete throws,
            // false is returned even though the device already holds the copy.
            try
            {
                // Copy the File
                if (DeviceConnection.FileCopyToDevice(DevicePath, HostPath, ref FileSize, ref BytesWritten) == false)
                    return false;

                // Delete the flie from the host
                File.Delete(HostPath);

                return true;
            }
            catch
            {
                return false;
            }
        }


        /**************************************************************************/
        /*! Determines if a directory exists
            @param DevicePath
            @return true if directory exists / false otherwise
        */
        /**************************************************************************/
        public bool DirectoryExists(string DevicePath)
        {
            // Probes by trying to create the directory. If that succeeds, the directory was not
            // there, so it is removed again and false is returned. A failure with LastError 0xB7
            // is taken as the directory already existing and returns true; any other failure
            // returns false.
            uint LastError = 0;
            if (DeviceConnection.DirectoryCreate(DevicePath, ref LastError) == true)
            {
                // We do not want to keep the directory, so just remove it
                DeviceConnection.DirectoryDelete(DevicePath);
            }
            else
            {
                if (LastError == 0xB7)
                    return true;
            }

            return false;
        }


        /**************************************************************************/
        /*! Creates a directory
            @param DevicePath
            @return true if directory is created / false otherwise
        */
        /**************************************************************************/
        public bool DirectoryCreate(string DevicePath)
        {
            uint LastError = 0;
            // LastError is discarded, so callers get the same false for an existing directory and
            // for any other failure.
            return DeviceConnection.DirectoryCreate(DevicePath, ref LastError);
        }


        /**************************************************************************/
        /*! Deletes a directory
            @param DevicePath
            @return true if directory is Deleted / false otherwise
        */
        /**************************************************************************/
        public bool DirectoryDelete(string DevicePath)
        {
            return DeviceConnection.DirectoryDelete(DevicePath);
        }


        /**************************************************************************/
        /*! Gets the parent directory
            @param DevicePath
            @return parent directory / directory name if provided is a root
        */
        /**************************************************************************/
        public string ParentDirectory(string DevicePath)
        {
            // Remove any trailing backslashes
            if (DevicePath.EndsWith(@"\"))
                DevicePath = DevicePath.Remove(DevicePath.LastIndexOf('\\'));

            // Example: \Storage Card\Dir\ loses its single trailing backslash and then everything
            // from the last backslash on, giving \Storage Card. \Windows gives an empty string,
            // and a path with no backslash makes Remove throw ArgumentOutOfRangeException.
            return DevicePath.Remove(DevicePath.LastIndexOf('\\'));
        }

        #endregion

        #region Misc

        /**************************************************************************/
        /*! Determines if the passed in error code is a corrupt error code
            @param bCode
            @return true if corrupt / false otherwise
        */
        /**************************************************************************/
        public bool IsDefenderCorrupt(byte bCode)
        {
            // Only the byte 0xB returns true; a value such as eCode after a failed database copy
            // can be passed in.
            if (bCode == 0xB)
                return true;
            else return false;
        }


        /**************************************************************************/
        /*! Takes a string and converts it into a byte stream
            @param str
            @return byte array
        */
        /**************************************************************************/
        public static byte[] StringToByteArray(string str, bool blUTF8)
        {
            // With blUTF8 set, the text is UTF-8 encoded. Otherwise each character becomes its
            // distance from '0' as a byte, so 0429 gives 0, 4, 2, 9. A non-digit such as A gives
            // 17, and a character below '0' wraps through the byte cast, so a space gives 240.
            if (blUTF8)
                return new UTF8Encoding().GetBytes(str);

            System.Collections.Generic.List<byte> arr = new System.Collections.Generic.List<byte>();

            for (int i = 0; i < str.Length; i++)
                arr.Insert(i, (byte)(str[i] - '0'));

            return arr.ToArray();
        }


        /**************************************************************************/
        /*! Takes a byte array and converts it to a string
            @param ba
            @return string
        */
        /**************************************************************************/
        public static string StringFromByteArray(byte[] ba)
        {
            // Get the correct length of the original string
            int nSize = 0;
            // Counts the nonzero bytes anywhere in the array and keeps that many from the start,
            // which trims trailing zero padding: the bytes of 1.2 followed by two zeros give 1.2.
            // If a zero sits between nonzero bytes, the kept prefix includes it and later bytes
            // are dropped. Resize changes only the local reference, so the caller's array is left
            // as it was.
            foreach (byte b in ba)
                if (b != 0x00)
                    nSize++;

            // Create an array of that size
            Array.Resize(ref ba, nSize);

            // Put the original string into that sized array
            return System.Text.Encoding.ASCII.GetString(ba);
        }

        #endregion

        /// <summary>
        /// Disposes the designer container created in InitializeComponent when called from Dispose,
        /// then lets the base component finish.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
    #endregion
}
