/*
 * Routes device plug and unplug messages from a WinForms control's window to a USBNotify object.
 * It follows the parent control's handle lifecycle. When the handle is created, it attaches to
 * that window and registers for device-interface notifications for one class GUID. When the handle
 * is destroyed, it detaches and unregisters. Each WM_DEVICECHANGE message goes to the notifier
 * before default processing, and a static helper reads the device path from such a message when
 * its interface class matches.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Tordarix.BulkUSBLibrary
{
    internal class DeviceNotifyHook : NativeWindow, IDisposable
    {
        internal const int WM_DEVICECHANGE = 0x0219; //this message is for what happens when a device is plugged in or removed

        internal const int DBT_DEVICEARRIVAL = 0x8000; // A device was inserted
        internal const int DBT_DEVICEREMOVECOMPLETE = 0x8004; // A device was removed
        private Control parent;
        private USBNotify notifier;
        private Guid guid;
        private IntPtr notifyHandle;

        /// <summary>
        /// Registration happens only in OnHandleCreated, so this hook must be built before the
        /// parent's handle is created, or no notifications are set up.
        /// </summary>
        public DeviceNotifyHook(USBNotify notifier, Control parent, Guid guid)
        {
            this.parent = parent;
            this.guid = guid;
            //both of these events were added in .net 2.0

            this.parent.HandleCreated += new EventHandler(OnHandleCreated);
            this.parent.HandleDestroyed += new EventHandler(OnHandleDestroyed);
            this.notifier = notifier;
        }

        ~DeviceNotifyHook()
        {
            Dispose(false);
        }

        internal void OnHandleCreated(object sender, EventArgs e)
        {
            IntPtr h = ((Control)sender).Handle;

            // Attaching to the control's handle makes this object's WndProc see the window's
            // messages.
            AssignHandle(h);

            // Make sure we didn't previously leave active handles
            if (notifyHandle != IntPtr.Zero)
            {
                SetupAPI.UnregisterDeviceNotification(notifyHandle);
                notifyHandle = IntPtr.Zero;
            }

            // Throws if the system refuses the registration, leaving notifyHandle zero.
            RegisterForDeviceNotifications(h, guid, ref notifyHandle);
        }

        internal void OnHandleDestroyed(object sender, EventArgs e)
        {
            // Detaches from the window first so no further messages reach WndProc, then drops the
            // notification registration.
            ReleaseHandle();

            SetupAPI.UnregisterDeviceNotification(notifyHandle);
            notifyHandle = IntPtr.Zero;
        }

        /// <summary>
        /// Only WM_DEVICECHANGE is forwarded to the notifier; every message, forwarded or not,
        /// still reaches the base handler.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_DEVICECHANGE:
                    //looks like this one message covers add, remove, and change
                    notifier.HandleDeviceChange(m);
                    break;
            }
            base.WndProc(ref m);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Touches only the unmanaged notification handle, so the same path serves both Dispose and
        /// the finalizer.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Make sure we didn't previously leave active handles
            if (notifyHandle != IntPtr.Zero)
            {
                SetupAPI.UnregisterDeviceNotification(notifyHandle);
            }
        }

        private void RegisterForDeviceNotifications(IntPtr controlHandle, Guid classGuid, ref IntPtr deviceNotificationHandle)
        {
            SetupAPI.DEV_BROADCAST_DEVICEINTERFACE DeviceBroadcastHeader = new SetupAPI.DEV_BROADCAST_DEVICEINTERFACE();
            IntPtr DeviceBroadcastHeaderBuffer = IntPtr.Zero;

            try
            {
                // dbcc_size must match the marshalled size of the filter structure that is passed
                // to the system.
                int Size = Marshal.SizeOf(DeviceBroadcastHeader);

                DeviceBroadcastHeader.dbcc_size = Size;
                DeviceBroadcastHeader.dbcc_devicetype = SetupAPI.DeviceType.DBT_DEVTYP_DEVICEINTERFACE;
                DeviceBroadcastHeader.dbcc_reserved = 0;
                DeviceBroadcastHeader.dbcc_classguid = classGuid;

                // The unmanaged buffer is needed only for the registration call, and the finally
                // block frees it even when that call throws.
                DeviceBroadcastHeaderBuffer = Marshal.AllocHGlobal(Size);
                Marshal.StructureToPtr(DeviceBroadcastHeader, DeviceBroadcastHeaderBuffer, true);

                deviceNotificationHandle = SetupAPI.RegisterDeviceNotification(controlHandle, DeviceBroadcastHeaderBuffer, (int)SetupAPI.DeviceNotification.DEVICE_NOTIFY_WINDOW_HANDLE);

                if (deviceNotificationHandle == IntPtr.Zero)
                {
                    throw (new Exception("Failed to register device notification"));
                }

                Marshal.PtrToStructure(DeviceBroadcastHeaderBuffer, DeviceBroadcastHeader);
            }
            finally
            {
                if (DeviceBroadcastHeaderBuffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(DeviceBroadcastHeaderBuffer);
                }
            }
        }

        internal static string GetNotifyMessageDeviceName(Message m, Guid checkGuid)
        {
            string deviceName;

            SetupAPI.DEV_BROADCAST_DEVICEINTERFACE_1 DeviceInterface = new SetupAPI.DEV_BROADCAST_DEVICEINTERFACE_1();
            SetupAPI.DEV_BROADCAST_HDR DeviceBroadcastHeader = new SetupAPI.DEV_BROADCAST_HDR();

            Marshal.PtrToStructure(m.LParam, DeviceBroadcastHeader);

            if (DeviceBroadcastHeader.dbch_devicetype == SetupAPI.DeviceType.DBT_DEVTYP_DEVICEINTERFACE)
            {
                // dbch_size counts bytes, and halving turns name bytes into UTF-16 chars. For
                // example, 100 bytes gives (100-32)/2 = 34 chars, in a 35-element array.
                int Size = Convert.ToInt32((DeviceBroadcastHeader.dbch_size - 32) / 2);

                DeviceInterface.dbcc_name = new char[Size + 1];

                // The message is read a second time, now into the larger structure whose name
                // array was just sized.
                Marshal.PtrToStructure(m.LParam, DeviceInterface);

                // A device interface from another class returns null so the caller can ignore it.
                if (DeviceInterface.dbcc_classguid != checkGuid)
                {
                    return null;
                }
                deviceName = new string(DeviceInterface.dbcc_name, 0, Size);
                return deviceName;
            }
            // Broadcasts that are not device interfaces, such as volumes or ports, also give null.
            return null;
        }
    }
}
