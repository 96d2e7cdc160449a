/*
 * Registers and unregisters a window handle for Windows device-interface arrival and removal
 * notices through RegisterDeviceNotification. RegisterForDeviceNotifications builds a
 * DEV_BROADCAST_DEVICEINTERFACE filter for one interface class GUID, copies it to unmanaged memory
 * and returns the notification handle through a ref parameter. UnregisterForDeviceNotifications
 * later takes that handle. Both methods report failure as false instead of throwing, and pass a
 * class-and-method label to HandleException when they catch an exception.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Tordarix.SerialLibrary
{
    public class DeviceManagement
    {
        private const string ClassName = "DeviceManagement";

        /// <summary>
        /// The window message that brings device arrival and removal notices.
        /// </summary>
        public const int WM_DEVICECHANGE = 0x0219;

        #region Device Event Registration & Handling Methods

        public static  bool RegisterForDeviceNotifications(IntPtr hWnd, Guid classGuid, ref IntPtr deviceNotificationHandle)
        {
            // The filter is built in managed memory first and copied out below once its fields are
            // set.
            SerialDeviceDeclarations.DEV_BROADCAST_DEVICEINTERFACE deviceInterface = new  SerialDeviceDeclarations.DEV_BROADCAST_DEVICEINTERFACE(); 
                                                                                                                                                                              
            try
            {
                // dbcc_size must equal the marshaled size of the structure, which is also the
                // number of unmanaged bytes allocated below.
                int size = Marshal.SizeOf(deviceInterface);
                deviceInterface.dbcc_size = size;
                deviceInterface.dbcc_devicetype = SerialDeviceDeclarations.DBT_DEVTYP_DEVICEINTERFACE;
                deviceInterface.dbcc_reserved = 0;
                // Only devices whose interface class matches classGuid produce notices on hWnd.
                deviceInterface.dbcc_classguid = classGuid;
                IntPtr devBroadcastDeviceInterfaceBuffer = Marshal.AllocHGlobal(size);
                Marshal.StructureToPtr(deviceInterface, devBroadcastDeviceInterfaceBuffer, true);
                deviceNotificationHandle = SerialDeviceDeclarations.RegisterDeviceNotification(hWnd, devBroadcastDeviceInterfaceBuffer, SerialDeviceDeclarations.DEVICE_NOTIFY_WINDOW_HANDLE);

                Marshal.PtrToStructure(devBroadcastDeviceInterfaceBuffer, deviceInterface);
                Marshal.FreeHGlobal(devBroadcastDeviceInterfaceBuffer);

                // A zero handle means Windows refused the registration. If an exception is caught
                // instead, false is returned.
                if (deviceNotificationHandle.ToInt32() == IntPtr.Zero.ToInt32())
                {
                    return false;
                }

            }
            catch
            {
                // The label passed on is the class name, a colon, and the current method's
                // signature from reflection.
                HandleException(ClassName + ":" + MethodBase.GetCurrentMethod());
                return false;
            }
            return true;

        }

        // Wants the method to stop listening for Device notifications'
        public static bool UnregisterForDeviceNotifications(IntPtr deviceNotificationHandle)
        {
            
            try
            {
                return SerialDeviceDeclarations.UnregisterDeviceNotification(deviceNotificationHandle);
            }
            catch
            {
                HandleException(ClassName + ":" + MethodBase.GetCurrentMethod());
            }

            return false;

        }
        #endregion

         public static void HandleException(string ModuleName)
        {
        }
    }
}
