using System;

namespace NavDarLibrary
{
    public static class TimeDeclarations
    {
        /// <summary>
        /// Reads a Windows SYSTEMTIME at offset: eight little-endian 16-bit words, year, month,
        /// day of week, day, hour, minute, second and milliseconds. The day of week is not used.
        /// </summary>
        public static DateTime ConvertArrayToDateTime(byte[] data, int offset)
        {
            int[] w = new int[8];
            for (int i = 0; i < 8; i++)
                w[i] = BitConverter.ToUInt16(data, offset + i * 2);
            return new DateTime(w[0], w[1], w[3], w[4], w[5], w[6], w[7]);
        }
    }
}
