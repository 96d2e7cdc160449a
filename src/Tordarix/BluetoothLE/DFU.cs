using System;

namespace Tordarix.BluetoothLE
{
    /// <summary>
    /// Builders for the 8-byte USB setup packets of DFU requests; every 16-bit field is written low
    /// byte first.
    /// </summary>
    public static class DFU
    {
        public const byte CHANNEL = 12;

        /// <summary>
        /// Request codes 0 to 6 follow the DFU class numbering; 7 to 9 carry extra wValue/wLength
        /// uses noted per entry.
        /// </summary>
        public enum Request : byte
        {
            DFU_DETACH    = 0, //wValue (wTimeout), wIndex (interface), wLength = 0
            DFU_DOWNLOAD  = 1, // wValue (wBlockNum), wIndex (interface), wLength (length of data)
            DFU_DNLOAD    = DFU_DOWNLOAD,
            DFU_UPLOAD    = 2, // wValue (wBlockNum), wIndex (interface), wLength (maximum number of bytes)
            DFU_GETSTATUS = 3, // wValue = 0, wIndex (interface), wLength 6
            DFU_CLRSTATUS = 4, // wValue = 0, wIndex (interface), wLength = 0
            DFU_GETSTATE  = 5, // wValue = 0, wIndex (interface), wLength = 1
            DFU_ABORT     = 6, // wValue = 0, wIndex (interface), wLength = 0
            DFU_RESET     = 7, // wValue = GpramOffset, wIndex = 0, wLength = 0
            DFU_GETDEVICE = 8, // wValue = 0, wIndex = 0, wLength = 12
            DFU_GETFUNCT  = 9, // wValue = 0, wIndex = 0, wLength = 6
            
        };

        /// <summary>
        /// State values 0 to 10 follow the DFU state numbering, so a byte read back from the device
        /// casts straight to this enum.
        /// </summary>
        public enum State : byte
        {
            appIDLE               = 0,
            appDETACH             = 1,
            dfuIDLE               = 2,
            dfuDNLOAD_SYNC        = 3,
            dfuDNBUSY             = 4,
            dfuDNLOAD_IDLE        = 5,
            dfuMANIFEST_SYNC      = 6,
            dfuMANIFEST           = 7,
            dfuMANIFEST_WAIT_RESET = 8,
            dfuUPLOAD_IDLE        = 9,
            dfuERROR              = 10,
        };

        /// <summary>
        /// Holds a decoded GETSTATUS reply; bwPollTimeout is a uint because the reply field is
        /// wider than two bytes.
        /// </summary>
        public struct Status
        {
            public byte   bStatus;
            public uint   bwPollTimeout;
            public State  bState;
            public ushort iString;
        };

        public struct DeviceDesc
        {
            public ushort bDeviceClass;
            public ushort bDeviceSubClass;
            public ushort bDeviceProtocol;
            public ushort idVendor;
            public ushort idProduct;
            public ushort bcdDevice;
        };

        public struct FuncDesc
        {
            public ushort bmAttributes;
            public ushort wDetachTimeout;
            public ushort wTransferSize;
        };

        /// <summary>
        /// Create Class and interface USB request (8bytes), including payload data
        /// </summary>
        /// <param name="request">DFU Request</param>
        /// <param name="wValue">wValue</param>
        /// <param name="wIndex">wIndex</param>
        /// <param name="data">Source data</param>
        /// <param name="offset">Index in array to start copy</param>
        /// <param name="length">Number of bytes to copy</param>
        public static byte[] ClassRequest(Request request, UInt16 wValue, UInt16 wIndex, byte[] data, int offset, int length)
        {
            // The 8 header bytes come first and the payload is copied after them, so the array is
            // always 8 + length long.
            byte[] bytes = new byte[8 + length];
            Array.Copy(data, offset, bytes, 8, length);
            // 0x21 marks a host-to-device, class, interface-recipient request.
            bytes[0] = 0x21;
            bytes[1] = (byte)request;
            bytes[2] = (byte)(wValue & 0xff);
            bytes[3] = (byte)(wValue >> 8);
            bytes[4] = (byte)(wIndex & 0xff);
            bytes[5] = (byte)(wIndex >> 8);
            // wLength takes only the low 16 bits of length; a length above 65535 would be
            // truncated here while the full payload is still appended.
            bytes[6] = (byte)(length & 0xff);
            bytes[7] = (byte)(length >> 8);

            return bytes;
        }

        /// <summary>
        /// Generate Class and interface request without data except wLength
        /// </summary>
        public static byte[] ClassRequest(Request request, UInt16 wValue, UInt16 wIndex)
        {
            byte[] bytes = new byte[8];
            // Same class/interface header as above, with wLength fixed at zero because no data
            // stage follows.
            bytes[0] = 0x21;
            bytes[1] = (byte)request;
            bytes[2] = (byte)(wValue & 0xff);
            bytes[3] = (byte)(wValue >> 8);
            bytes[4] = (byte)(wIndex & 0xff);
            bytes[5] = (byte)(wIndex >> 8);
            bytes[6] = 0x00;
            bytes[7] = 0x00;

            return bytes;
        }

        /// <summary>
        /// Generate Class and interface request
        /// </summary>
        public static byte[] ClassRequestFromDevice(Request request, UInt16 wValue, UInt16 wIndex, UInt16 wLength)
        {
            byte[] bytes = new byte[8];
            // 0xA1 sets the device-to-host bit, so wLength is the most the host expects to read
            // back.
            bytes[0] = 0xA1;
            bytes[1] = (byte)request;
            bytes[2] = (byte)(wValue & 0xff);
            bytes[3] = (byte)(wValue >> 8);
            bytes[4] = (byte)(wIndex & 0xff);
            bytes[5] = (byte)(wIndex >> 8);
            bytes[6] = (byte)(wLength & 0xff);
            bytes[7] = (byte)(wLength >> 8);

            return bytes;
        }

        /// <summary>
        /// Generate vendor and interface request
        /// </summary>
        public static byte[] VendorRequest(Request request, UInt16 wValue, UInt16 wIndex)
        {
            byte[] bytes = new byte[8];
            // 0x41 is a host-to-device vendor request to an interface, with no data stage.
            bytes[0] = 0x41;
            bytes[1] = (byte)request;
            bytes[2] = (byte)(wValue & 0xff);
            bytes[3] = (byte)(wValue >> 8);
            bytes[4] = (byte)(wIndex & 0xff);
            bytes[5] = (byte)(wIndex >> 8);
            bytes[6] = 0x00;
            bytes[7] = 0x00;

            return bytes;
        }

        /// <summary>
        /// Generate vendor and interface request from device
        /// </summary>
        public static byte[] VendorRequestFromDevice(Request request, UInt16 wValue, UInt16 wIndex, UInt16 wLength)
        {
            byte[] bytes = new byte[8];
            // 0xC1 is a device-to-host vendor request; for example DFU_GETDEVICE with wLength 12
            // gives bytes 6-7 = 0C 00.
            bytes[0] = 0xC1;
            bytes[1] = (byte)request;
            bytes[2] = (byte)(wValue & 0xff);
            bytes[3] = (byte)(wValue >> 8);
            bytes[4] = (byte)(wIndex & 0xff);
            bytes[5] = (byte)(wIndex >> 8);
            bytes[6] = (byte)(wLength & 0xff);
            bytes[7] = (byte)(wLength >> 8);

            return bytes;
        }
    }
}
