using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.IO.Ports;
using System.Windows.Forms;


namespace Tordarix.SerialLibrary
{
    /// <summary>
    /// Win32 constants, setupapi and user32 imports, and structures used to find devices and get
    /// WM_DEVICECHANGE arrivals and removals.
    /// </summary>
    public class SerialDeviceDeclarations
    {
        #region Constants
        // Required by device add/remove/config
        public const int DBT_DEVICEARRIVAL = 0x8000; // system detected a new device        
        /// <summary>
        /// Arrival and removal events arrive in the wParam of WM_DEVICECHANGE. The header at lParam
        /// then gives the device type, such as DBT_DEVTYP_DEVICEINTERFACE.
        /// </summary>
        public const int DBT_DEVICEREMOVECOMPLETE = 0x8004; // device is gone      
        public const int DBT_DEVTYP_DEVICEINTERFACE = 5; // device interface class     
        public const int DBT_DEVTYP_HANDLE = 6; // file system handle 
        /// <summary>
        /// This is only used together with DEVICE_NOTIFY_WINDOW_HANDLE. It sends events for every
        /// interface class and ignores the class GUID in the filter.
        /// </summary>
        public const int DEVICE_NOTIFY_ALL_INTERFACE_CLASSES = 4;
        public const int DEVICE_NOTIFY_SERVICE_HANDLE = 1;
        public const int DEVICE_NOTIFY_WINDOW_HANDLE = 0;
        public const int WM_DEVICECHANGE = 0x0219;

        // Needed for device notifications
        // used by SetupDiGetClassDevs
        public const int DIGCF_DEFAULT = 0x00000001; // only valid with DIGCF_DEVICEINTERFACE
        public const int DIGCF_PRESENT = 0x00000002;
        public const int DIGCF_ALLCLASSES = 0x00000004;
        public const int DIGCF_PROFILE = 0x00000008;
        public const int DIGCF_DEVICEINTERFACE = 0x00000010;
        #endregion

        #region Device notification functions
        /// <summary>
        /// The RegisterDeviceNotification function enables an application
        /// to return information about a specified device interface or
        /// handle class.
        /// </summary>
        /// <param name="hRecipient">
        /// Handle to the window or service that will receive 
        /// device events for the devices specified in the NotificationFilter
        /// parameter. The same window handle can be used in multiple calls to 
        /// RegisterDeviceNotification. 
        /// </param>
        /// <param name="NotificationFilter">
        /// Pointer to a block of data that specifies the type of device 
        /// for which notifications should be sent. May be 
        /// a DEV_BROADCAST_DEVICEINTERFACE or DEV_BROADCAST_HANDLE structure.
        /// </param>
        /// <param name="Flags">
        /// dword that specifies whether hRecipient is a window or 
        /// service handle. It can be one of 
        /// the following values: DEVICE_NOTIFY_SERVICE_HANDLE or 
        /// DEVICE_NOTIFY_WINDOW_HANDLE
        /// and possibly,
        /// DEVICE_NOTIFY_ALL_INTERFACE_CLASSES
        /// </param>
        /// <returns>
        /// If the function succeeds, it returns a device notification handle
        /// If the function fails, it returns NULL.
        /// </returns>
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern IntPtr RegisterDeviceNotification
            (IntPtr hRecipient, IntPtr NotificationFilter, Int32 Flags);

        /// <summary>
        /// The SetupDiCreateDeviceInfoList function creates an empty 
        /// device information set and optionally associates the set 
        /// with a device setup class.
        /// </summary>
        /// <param name="ClassGuid">
        /// GUID of the device setup class to associate with the 
        /// device information set.
        /// </param>
        /// <param name="hwndParent">
        /// Handle of the top-level window to use for any user 
        /// interface that is related to the device information set.
        /// </param>      
        /// <returns>
        /// If the function succeeds, it returns a handle to an 
        /// empty device information set.
        /// If the function fails, it returns INVALID_HANDLE_VALUE. 
        /// </returns>      
        [DllImport("setupapi.dll", SetLastError = true)]
        internal static extern IntPtr SetupDiCreateDeviceInfoList
            (ref Guid ClassGuid, IntPtr hwndParent);

        /// <summary>
        /// The SetupDiDestroyDeviceInfoList function deletes a device 
        /// information set and frees all associated memory.
        /// </summary>        
        /// <param name="DeviceInfoSet">
        /// Handle to the device information set to delete. 
        /// </param>              
        /// <returns>
        /// BOOL True if the function succeeds, False if the function fails.
        /// </returns>     
        [DllImport("setupapi.dll", SetLastError = true)]
        internal static extern Int32 SetupDiDestroyDeviceInfoList
            (IntPtr DeviceInfoSet);

        /// <summary>
        /// The SetupDiEnumDeviceInterfaces function enumerates the device 
        /// interfaces that are contained in a device information set.
        /// </summary> 
        /// <param name="DeviceInfoSet">
        /// Pointer to a device information set that contains the device 
        /// interfaces for which to return information. 
        /// </param>   
        /// <param name="DeviceInfoData">
        /// Pointer to an SP_DEVINFO_DATA structure that specifies a device 
        /// information element in DeviceInfoSet.
        /// </param>
        /// <param name="InterfaceClassGuid">
        /// GUID of the device interface class.
        /// </param>     
        /// <param name="MemberIndex">
        /// Zero-based index into the list of interfaces in the device 
        /// information set.
        /// </param>
        /// <param name="DeviceInterfaceData">
        /// Pointer to a caller-allocated buffer that contains, on 
        /// successful return, a completed SP_DEVICE_INTERFACE_DATA 
        /// structure that identifies an interface that meets the 
        /// search parameters. 
        /// </param> 
        /// <returns>
        /// BOOL, True if the function completed without error, 
        /// else False. 
        /// </returns>         
        [DllImport("setupapi.dll", SetLastError = true)]
        internal static extern Boolean SetupDiEnumDeviceInterfaces
            (IntPtr DeviceInfoSet,
            IntPtr DeviceInfoData,
            ref Guid InterfaceClassGuid,
            Int32 MemberIndex,
            ref SP_DEVICE_INTERFACE_DATA DeviceInterfaceData);

        /// <summary>
        /// The SetupDiEnumDeviceInfo function returns a SP_DEVINFO_DATA 
        /// structure that specifies a device information element in a 
        /// device information set.
        /// </summary>
        /// <param name="DeviceInfoSet">
        /// Handle to the device information set for which to return 
        /// information.
        /// </param>
        /// <param name="MemberIndex">
        /// Zero-based index of the device.
        /// </param>
        /// <param name="DeviceInterfaceData">
        /// Pointer to a variable that receives information about the device.
        /// </param>
        /// <returns>
        /// BOOL - True if the requested device information element was 
        /// retrieved successfully, else False.
        /// </returns>        
        [DllImport("setupapi.dll", SetLastError = true)]
        internal static extern Int32 SetupDiEnumDeviceInfo
            (IntPtr DeviceInfoSet,
            Int32 MemberIndex,
            ref SP_DEVINFO_DATA DeviceInterfaceData);

        /// <summary>
        /// The SetupDiGetClassDevs function returns a handle to a 
        /// device information set that contains requested device 
        /// information elements for a local machine.
        /// </summary>
        /// <param name="ClassGuid">
        /// GUID for a device setup class or a device interface class.
        /// </param>
        /// <param name="Enumerator">
        /// Pointer to a NULL-terminated string that supplies the name 
        /// of a PnP enumerator or a PnP device instance identifier, if 
        /// any.
        /// </param>
        /// <param name="hwndParent">
        /// Handle of the top-level window to use for any user interface
        /// that is related to the device information set, if 
        /// required.
        /// </param>
        /// <param name="Flags">
        /// Variable of type DWORD that specifies control options that filter the 
        /// device information elements that are added to the device information 
        /// set. The value of this parameter is one or more of the following: 
        /// DIGCF_ALLCLASSES, DIGCF_DEFAULT, DIGCF_DEVICEINTERFACE, DIGCF_PRESENT,
        /// DIGCF_PROFILE.
        /// </param>
        /// <returns>
        /// If the function succeeds, the return value is the handle to a 
        /// device information set that contains all installed devices that matched 
        /// the supplied parameters. 
        /// If the function fails, the return value is INVALID_HANDLE_VALUE.
        /// Call the SetupDiGetInfGlassDevsEx function to extended error information.
        /// </returns>
        /// 
        [DllImport("setupapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern IntPtr SetupDiGetClassDevs
            (
            ref System.Guid ClassGuid,
            System.IntPtr Enumerator,
            System.IntPtr hwndParent,
            Int32 Flags
            );

        /// <summary>
        /// The SetupDiGetDeviceInterfaceDetail function returns details about 
        /// a device interface.
        /// </summary>
        /// <param name="DeviceInfoSet">
        /// Pointer to the device information set that contains the interface 
        /// for which to retrieve details. 
        /// </param>
        /// <param name="DeviceInterfaceData">
        /// Pointer to an SP_DEVICE_INTERFACE_DATA structure that specifies 
        /// the interface in DeviceInfoSet for which to retrieve details.
        /// A caller must set DeviceInterfaceData.cbSize to 
        /// sizeof(SP_DEVICE_INTERFACE_DATA) before calling this function.
        ///</param>   
        /// <param name="DeviceInterfaceDetailData">
        /// Pointer to an SP_DEVICE_INTERFACE_DETAIL_DATA structure to receive 
        /// information about the specified interface. This parameter is 
        /// optional and can be NULL. This parameter must be NULL if 
        /// DeviceInterfaceDetailSize is zero.
        /// If this parameter is specified, the caller must set 
        /// DeviceInterfaceDetailData.cbSize to 
        /// sizeof(SP_DEVICE_INTERFACE_DETAIL_DATA) before calling this function. 
        /// The cbSize member always contains the size of the fixed part of the
        /// data structure, not a size reflecting the variable-length string at
        /// the end. 
        /// </param>
        /// <param name="DeviceInterfaceDetailDataSize">
        /// Size of the DeviceInterfaceDetailData buffer. The buffer must be at 
        /// least (offsetof(SP_DEVICE_INTERFACE_DETAIL_DATA, DevicePath) + sizeof(TCHAR)
        /// ) bytes in size.
        /// This parameter must be zero if DeviceInterfaceDetailData is NULL.
        /// </param>
        /// <param name="RequiredSize">
        /// Pointer to a variable that receives the required size of the 
        /// DeviceInterfaceDetailData buffer. This parameter is optional and can 
        /// be NULL.
        /// </param>
        /// <param name="DeviceInfoData">
        /// Pointer to a buffer to receive information about the device that 
        /// supports the requested interface. The caller must set 
        /// DeviceInfoData.cbSize to sizeof(SP_DEVINFO_DATA).
        /// This parameter is optional and can be NULL.
        /// </param>
        /// <returns>
        /// BOOL - True if the function completed without error, 
        /// else False. 
        /// </returns>  
        [DllImport("setupapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern Boolean SetupDiGetDeviceInterfaceDetail
            (
            IntPtr DeviceInfoSet,
            ref SP_DEVICE_INTERFACE_DATA DeviceInterfaceData,
            IntPtr DeviceInterfaceDetailData,
            Int32 DeviceInterfaceDetailDataSize,
            ref Int32 RequiredSize,
            IntPtr DeviceInfoData
            );

        /// <summary>
        /// The SetupDiClassGuidsFromName function retrieves the class 
        /// GUIDs associated with the specified class name. This function 
        /// can return the GUIDs of all classes currently installed on 
        /// the system.
        /// </summary>      
        /// <param name="ClassName">
        /// Pointer to a NULL-terminated string containing the name of the
        /// setup class for which to retrieve the associated class GUID(s).
        /// Alternatively, if the caller supplies a NULL ClassName pointer, 
        /// the function returns the GUIDs of all currently-installed device 
        /// setup classes.
        /// </param> 
        /// <param name="ClassGuidArray1stItem">
        /// A GUID structure or the first item in an array of GUID structures.
        /// The function copies the GUIDs of the corresponding setup 
        /// classes to this buffer. 
        /// </param>
        /// <param name="ClassGuidArraySize">
        /// Number of GUID structures in the buffer pointed to by the ClassGuidArray 
        /// pointer.
        /// If ClassGuidArray is too small to hold all the GUIDs to be returned, 
        /// RequiredSize receives the number of setup class GUIDs associated with 
        /// ClassName. 
        /// </param>
        /// <param name="RequiredSize">
        /// Variable of type DWORD that receives the number of GUIDs that are 
        /// copied to the ClassGuidArray buffer or the number 
        /// of GUIDs that would be returned if the buffer is large enough to 
        /// contain all of the matching GUIDs. This parameter is optional 
        /// and can be NULL.
        /// </param>
        /// <returns>
        /// BOOL - True if the function completed without error, 
        /// else False. 
        /// </returns>  
        [DllImport("setupapi.dll", SetLastError = true)]
        internal static extern Boolean SetupDiClassGuidsFromName
                (
                String ClassName,
                ref Guid ClassGuidArray1stItem,
                UInt32 ClassGuidArraySize,
                out UInt32 RequiredSize
                );

        /// <summary>
        /// The UnregisterDeviceNotification function closes the resources 
        /// associated with a device notification.
        /// </summary>
        /// <param name="Handle">
        /// Device notification handle returned by the 
        /// RegisterDeviceNotification function.
        /// </param>      
        /// <returns>
        /// BOOL - True if the function completed without error, 
        /// else False. 
        /// </returns>  
        [DllImport("user32.dll", SetLastError = true)]
        internal static extern Boolean UnregisterDeviceNotification
            (IntPtr Handle);

        /// <summary>
        /// The SetupDiGetDeviceRegistryProperty function retrieves a 
        /// specified Plug and Play device property.
        /// </summary>
        /// <param name="DeviceInfoSet">
        /// Handle to the device information set that contains the device.
        /// </param>
        /// <param name="DeviceInfoData">
        /// SP_DEVINFO_DATA structure that specifies the device in DeviceInfoSet.
        /// </param>
        /// <param name="Property">
        /// One of the SPDRP values that selects the property to retrieve.
        /// </param>
        /// <param name="PropertyRegDataType">
        /// Receives the registry data type of the property.
        /// </param>
        /// <param name="PropertyBuffer">
        /// Buffer that receives the property value.
        /// </param>
        /// <param name="PropertyBufferSize">
        /// Size of PropertyBuffer in bytes.
        /// </param>
        /// <param name="RequiredSize">
        /// Receives the size in bytes needed to hold the property value.
        /// </param>
        /// <returns>
        /// BOOL - True if the function completed without error, 
        /// else False. 
        /// </returns>  
        [DllImport("setupapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern Boolean SetupDiGetDeviceRegistryProperty
            (
            IntPtr DeviceInfoSet,
            ref SP_DEVINFO_DATA DeviceInfoData,
            UInt32 Property,
            out UInt32 PropertyRegDataType,
            byte[] PropertyBuffer,
            UInt32 PropertyBufferSize,
            out UInt32 RequiredSize
            );

        /// <summary>
        /// DEV_BROADCAST_DEVICEINTERFACE designates the Unicode version of
        /// the DEV_BROADCAST_DEVICEINTERFACE structure, 
        /// which receives information about a class of devices.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class DEV_BROADCAST_DEVICEINTERFACE
        {
            /// <summary>
            /// dbcc_size must be set to the marshalled size of the structure before
            /// RegisterDeviceNotification is called. The call fails if the size is wrong.
            /// </summary>
            public Int32 dbcc_size;
            public Int32 dbcc_devicetype;
            public Int32 dbcc_reserved;
            public Guid dbcc_classguid;
            /// <summary>
            /// Only the first character of the name is declared. The full name runs past the end of
            /// the structure in unmanaged memory, so it must be read from the pointer.
            /// </summary>
            public Int16 dbcc_name;
        }

        /// <summary>
        /// A fixed-size version that is used to marshal the device name from lParam. The 255 UTF-16
        /// characters cover the variable-length name, and the name is cut off at the first NUL.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public class DEV_BROADCAST_DEVICEINTERFACE_1
        {
            public Int32 dbcc_size;
            public Int32 dbcc_devicetype;
            public Int32 dbcc_reserved;

            /// <summary>
            /// The GUID is kept as 16 raw bytes. Pass them to new Guid(byte[]) to compare it with
            /// an interface class.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16, ArraySubType = UnmanagedType.U1)]
            public byte[] dbcc_classguid;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 255)]
            public char[] dbcc_name;
        }

        /// <summary>
        /// DEV_BROADCAST_HANDLE contains information about a
        /// handle to be monitored. This structure is a member
        /// of the DEV_BROADCAST structure.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class DEV_BROADCAST_HANDLE
        {
            public Int32 dbch_size;
            public Int32 dbch_devicetype;
            public Int32 dbch_reserved;
            /// <summary>
            /// Int32 handle fields match only a 32-bit process layout. On 64-bit Windows the real
            /// handles are pointer-sized.
            /// </summary>
            public Int32 dbch_handle;
            public Int32 dbch_hdevnotify;
        }

        /// <summary>
        /// DEV_BROADCAST_HDR contains information about a
        /// class of devices. This structure is a member
        /// of the DEV_BROADCAST structure.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class DEV_BROADCAST_HDR
        {
            public Int32 dbch_size;
            public Int32 dbch_devicetype;
            public Int32 dbch_reserved;
        }
        #endregion
        #region Enums
        /// <summary>        
        /// Friendly names for the type of information that may be retrieved
        /// via queries that involve SetupDiGetDeviceRegistryProperty.
        /// </summary>
        public enum SPDRP
        {
            /// <summary>
            /// Device description.
            /// </summary>
            DEVICEDESC = (0x00000000), // DeviceDesc (R/W) 

            /// <summary>
            /// Hardware ID.
            /// </summary>
            HARDWAREID = (0x00000001), // HardwareID (R/W) 

            /// <summary>
            /// Compatible device IDs.
            /// </summary>
            COMPATIBLEIDS = (0x00000002), // CompatibleIDs (R/W) 

            /// <summary>
            /// NT device paths.
            /// </summary>
            NTDEVICEPATHS = (0x00000003), // NT Device Paths (R-) 

            /// <summary>
            ///  Device service name
            /// </summary>
            SERVICE = (0x00000004), // Service (R/W) 

            /// <summary>
            /// Device configuration.
            /// </summary>
            CONFIGURATION = (0x00000005),

            /// <summary>
            /// Device configuration vector.
            /// </summary>
            CONFIGURATIONVECTOR = (0x00000006),

            /// <summary>
            /// Device class.
            /// </summary>
            CLASS = (0x00000007), // Class (R--) tied to ClassGUID 

            /// <summary>
            /// Setup class GUID.
            /// </summary>
            CLASSGUID = (0x00000008), // ClassGUID (R/W) 

            /// <summary>
            /// Key for device driver.
            /// </summary>
            DRIVER = (0x00000009), // Driver (R/W) 

            /// <summary>
            /// Device bit flags.
            /// </summary>
            CONFIGFLAGS = (0x0000000A), // ConfigFlags (R/W) 

            /// <summary>
            /// Device manufacturer.
            /// </summary>
            MFG = (0x0000000B), // Mfg (R/W) 

            /// <summary>
            /// Nick name of device. 
            /// </summary>
            FRIENDLYNAME = (0x0000000C), // FriendlyName (R/W) 

            /// <summary>
            /// Hardware location.
            /// </summary>
            LOCATION_INFORMATION = (0x0000000D), // LocationInformation (R/W) 

            /// <summary>
            /// Unused.
            /// </summary>
            PHYSICAL_DEVICE_OBJECT_NAME = (0x0000000E), // PhysicalDeviceObjectName (R) 

            /// <summary>
            /// Useful capability bit flags.
            /// </summary>
            CAPABILITIES = (0x0000000F), // Capabilities (R) 

            /// <summary>
            /// User interface number.
            /// </summary>
            UI_NUMBER = (0x00000010), // UiNumber (R) 

            /// <summary>
            /// Upper filter service names.
            /// </summary>
            UPPERFILTERS = (0x00000011), // UpperFilters (R/W) 

            /// <summary>
            /// Lower filter service names.
            /// </summary>
            LOWERFILTERS = (0x00000012), // LowerFilters (R/W) 

            /// <summary>
            /// Unused.
            /// </summary>
            MAXIMUM_PROPERTY = (0x00000013)  // Upper bound on ordinals 
        }

        /// <summary>
        /// SP_DEVICE_INTERFACE_DATA contains information about a 
        /// device interface. 
        /// </summary>
        public struct SP_DEVICE_INTERFACE_DATA
        {
            /// <summary>
            /// cbSize must be set to the marshalled size before the structure is passed to
            /// SetupDiEnumDeviceInterfaces, or setupapi rejects the call.
            /// </summary>
            public int cbSize;
            public System.Guid InterfaceClassGuid;
            public int Flags;
            public IntPtr Reserved;
        }

        /// <summary>
        /// SP_DEVICE_INTERFACE_DETAIL_DATA contains the path for a device interface.
        /// This structure is returned by the SetupDiGetDeviceInterfaceDetail function.
        /// </summary>
        public struct SP_DEVICE_INTERFACE_DETAIL_DATA
        {
            public int cbSize;
            /// <summary>
            /// The path is a variable-length inline string in unmanaged memory. A managed string
            /// field cannot receive it directly, so the detail is read into a raw buffer from
            /// IntPtr.
            /// </summary>
            public string DevicePath;
        }

        /// <summary>
        /// SP_DEVINFO_DATA defines a device instance that is a 
        /// member of a device information set.
        /// </summary>
        public struct SP_DEVINFO_DATA
        {
            /// <summary>
            /// As with the other setupapi structures, cbSize must hold the marshalled size before
            /// SetupDiEnumDeviceInfo is called.
            /// </summary>
            public int cbSize;
            public System.Guid ClassGuid;
            public int DevInst;
            public IntPtr Reserved;
        }

        #endregion
    }
}
