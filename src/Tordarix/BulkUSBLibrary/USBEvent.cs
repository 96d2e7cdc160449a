using System;
using System.Runtime.InteropServices;

namespace Tordarix.BulkUSBLibrary
{
    /// <summary>
    /// Event class containing information about plug/unplug events
    /// </summary>
    public class USBEvent : EventArgs
    {
        /// <summary>
        /// the product id of teh device that generated the event
        /// </summary>
        public int ProductId;

        /// <summary>
        /// the vendor id of the device that generated the event
        /// </summary>
        public int VendorId;

        /// <summary>
        /// the guid of the device
        /// </summary>
        public Guid Guid;

        /// <summary>
        /// the device path of the device that generated the event
        /// </summary>
        public string DevicePath;

        /// <summary>
        /// the type of event that has occurred (device arrival or device removal)
        /// </summary>
        public USBEventType Type;

        /// <summary>
        /// Parses the four hex digits after "PID_" in DevicePath. For example,
        /// "...VID_1A2B&amp;PID_ABCD..." gives 0xABCD = 43981. Returns 0 for an empty path or for
        /// digits that are not hex.
        /// </summary>
        private int FindProductId
        {
            get
            {
                if (!string.IsNullOrEmpty(DevicePath))
                {
                    string prodString = "PID_";
                    int numChars = 4;
                    int product;

                    //extract the product information from the device path
                    if (int.TryParse(DevicePath.Substring(
                        DevicePath.IndexOf
                        (prodString) + prodString.Length,
                        numChars),
                        System.Globalization.NumberStyles.HexNumber,
                        System.Globalization.CultureInfo.InvariantCulture,
                        out product))
                    {
                        return product;
                    }
                    else
                        return 0;
                }
                else
                    return 0;
            }
        }

        /// <summary>
        /// Parses the four hex digits after "VID_". For example, "VID_1A2B" gives 6699. Returns 0
        /// for an empty path or for digits that are not hex.
        /// </summary>
        private int FindVendorId
        {
            get
            {
                if (!string.IsNullOrEmpty(DevicePath))
                {
                    //create our vendor string
                    string vendorString = "VID_";
                    int numChars = 4;
                    int vendor;

                    //extract the vendor information from the device path
                    if (int.TryParse(DevicePath.Substring(
                        DevicePath.IndexOf
                        (vendorString) + vendorString.Length,
                        numChars),
                        System.Globalization.NumberStyles.HexNumber,
                        System.Globalization.CultureInfo.InvariantCulture,
                        out vendor))
                    {
                        return vendor;
                    }
                    else
                        return 0;
                }
                else
                    return 0;
            }
        }


        /// <summary>
        /// The ids are parsed once here from devicePath. DevicePath must therefore be set before
        /// the Find calls, and later changes to DevicePath do not update ProductId or VendorId.
        /// </summary>
        internal USBEvent(USBEventType type, Guid guid, string devicePath)
        {
            //set the properties
            Guid = guid;
            DevicePath = devicePath;
            Type = type;
            ProductId = this.FindProductId;
            VendorId = this.FindVendorId;
        }

    }
}
