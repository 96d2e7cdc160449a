using System;

namespace Tordarix.SerialLibrary
{
    /// <summary>
    /// CRC-16/XMODEM (CRC-16-CCITT, polynomial 0x1021, initial value 0, no reflection, no final
    /// XOR; "123456789" gives 0x31C3). The unit checks XFlash images, read-back blocks and XModem
    /// packets with the same CRC.
    /// </summary>
    internal static class CRC16
    {
        public static ushort CalculateCRC(byte[] data)
        {
            ushort crc = 0;
            foreach (byte b in data)
            {
                crc ^= (ushort)(b << 8);
                for (int i = 0; i < 8; i++)
                {
                    crc = (ushort)(((crc & 0x8000) != 0) ? ((crc << 1) ^ 0x1021) : (crc << 1));
                }
            }
            return crc;
        }
    }
}
