using System;

namespace Tordarix.DetectorTools.Resources.WebUtilities
{
    public static class Utilities
    {
        /// <summary>
        /// Reads a length-byte unsigned number at idx, most significant byte first (the sources
        /// do not say which order the files use; this build reads them big-endian). For example
        /// 00 00 01 02 gives 258.
        /// </summary>
        public static int ReadNumberFromBuffer(ref byte[] buffer, int idx, int length)
        {
            int nValue = 0;
            for (int i = 0; i < length; i++)
                nValue = (nValue << 8) | buffer[idx + i];
            return nValue;
        }

        /// <summary>
        /// Maps a 3-byte device signature to a CEnumerator.PROCESSOR_TYPE. The second byte is the
        /// flash size code of the standard AVR signature (0x93 = 8 KB up to 0x96 = 64 KB), and the
        /// first type of that size is returned; any other code gives 0xFF, which takes the largest
        /// firmware buffer.
        /// </summary>
        public static byte GetProcessorType(byte[] signature)
        {
            switch (signature[1])
            {
                case 0x93: return (byte)CEnumerator.PROCESSOR_TYPE.XPRESR2;
                case 0x94: return (byte)CEnumerator.PROCESSOR_TYPE.XPR44B;
                case 0x95: return (byte)CEnumerator.PROCESSOR_TYPE.XPR56B;
                case 0x96: return (byte)CEnumerator.PROCESSOR_TYPE.XPR112HT;
                default: return 0xFF;
            }
        }

        /// <summary>
        /// Today's date as used in log file names, for example 20240131.
        /// </summary>
        public static string GetDateStamp()
        {
            return DateTime.Now.ToString("yyyyMMdd");
        }
    }
}
