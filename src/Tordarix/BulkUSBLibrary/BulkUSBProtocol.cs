using System;

namespace Tordarix.BulkUSBLibrary
{
    /// <summary>
    /// Reply codes of the bulk USB bootloader and its ramcode modules.
    /// </summary>
    internal static class BulkUSBProtocol
    {
        /// <summary>
        /// First byte of a reply that accepted its command.
        /// </summary>
        internal const byte RESPONSE_ACK = 0x06;
    }

    /// <summary>
    /// State of the parallel (GPS) flash, sent in byte 1 of a PFlashLoader reply.
    /// </summary>
    internal enum BulkUSBReturnCode : byte
    {
        FLASH_UNKNOWN = 0,
        FLASH_READY = 1,
        FLASH_SUSPENDED = 2,
        FLASH_TIMEOUT = 3,
        FLASH_BUSY = 4,
        FLASH_ERROR = 5
    }

    /// <summary>
    /// CRC of a Passport packet's payload. The sources do not name the variant; this is
    /// CRC-16/CCITT-FALSE (polynomial 0x1021, initial value 0xFFFF, no reflection, no final XOR),
    /// so "123456789" gives 0x29B1.
    /// </summary>
    public static class CRC16_Boot
    {
        public static ushort CalculateCRC(byte[] data)
        {
            return CalculateCRC(data, 0, data.Length);
        }

        public static ushort CalculateCRC(byte[] data, int offset, int count)
        {
            ushort crc = 0xFFFF;
            for (int i = offset; i < offset + count; i++)
            {
                crc ^= (ushort)(data[i] << 8);
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
            }
            return crc;
        }
    }
}
