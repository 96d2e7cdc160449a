using System;
using System.Windows.Forms;

namespace Tordarix.BulkUSBLibrary
{
    /// <summary>
    /// Watches one device interface class: lists its present devices and, on Windows, turns the
    /// parent window's WM_DEVICECHANGE notices into DeviceEvent calls. Elsewhere no notices come,
    /// so devices are found by listing them.
    /// </summary>
    public class USBNotify : IDisposable
    {
        private Guid guid;
        private DeviceNotifyHook hook;

        public event USBEventHandler DeviceEvent;

        public USBNotify(Control parent, Guid guid)
        {
            this.guid = guid;
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                hook = new DeviceNotifyHook(this, parent, guid);
        }

        public string[] FindDevices()
        {
            return WinUsbStream.Provider.FindDevices(guid);
        }

        internal void HandleDeviceChange(Message m)
        {
            int change = m.WParam.ToInt32();
            if (change != DeviceNotifyHook.DBT_DEVICEARRIVAL && change != DeviceNotifyHook.DBT_DEVICEREMOVECOMPLETE)
                return;

            // Notices of other interface classes or device types give no path and are ignored.
            string devicePath = DeviceNotifyHook.GetNotifyMessageDeviceName(m, guid);
            if (devicePath == null || DeviceEvent == null)
                return;

            USBEventType type = change == DeviceNotifyHook.DBT_DEVICEARRIVAL ? USBEventType.DeviceArrival : USBEventType.DeviceRemoval;
            DeviceEvent(this, new USBEvent(type, guid, devicePath));
        }

        public void Dispose()
        {
            if (hook != null)
                hook.Dispose();
            hook = null;
        }
    }
}
