/*
 * Describes one bulk USB device as a fixed-layout struct for native interop, with equality decided
 * by device path alone.
 */
using System;
using System.Runtime.InteropServices;

namespace Tordarix.BulkUSBLibrary
{
    public struct BulkDeviceInfo
    {
        public ushort vendor_id;
        public ushort product_id;
        public ushort version;
        /// <summary>
        /// Each string field is marshaled inline as a fixed buffer of SizeConst characters rather
        /// than as a pointer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string manufacturer;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string product;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string serial;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string devicePath;

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj is BulkDeviceInfo)
            {
                BulkDeviceInfo bulkInfo = (BulkDeviceInfo)obj;
                if (bulkInfo.devicePath.ToLower() == devicePath.ToLower())
                    return true;
            }

            return false;
        }
    }
}
