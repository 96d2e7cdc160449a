using System;

namespace Tordarix.SerialLibrary
{
    /// <summary>
    /// The byte-array form of XTEA the serial link uses, over the block cipher of
    /// Tordarix.BulkUSBLibrary.XTEA. rounds is the cycle count of the reference code (32 there,
    /// DEFAULT_XTEA_ROUNDS here). Each 8-byte block is read as two big-endian words and
    /// deciphered on its own; a tail shorter than 8 bytes is copied unchanged. The host only ever
    /// deciphers: what it sends is passed through Decrypt and the unit enciphers it back, and what
    /// the unit sends it enciphered.
    /// </summary>
    internal static class XTEA
    {
        public static byte[] Decrypt(uint rounds, byte[] data, uint[] key)
        {
            byte[] result = (byte[])data.Clone();
            for (int n = 0; n + 8 <= result.Length; n += 8)
            {
                uint[] block = { ReadWord(result, n), ReadWord(result, n + 4) };
                Tordarix.BulkUSBLibrary.XTEA.Decrypt((int)rounds, ref block, key);
                WriteWord(result, n, block[0]);
                WriteWord(result, n + 4, block[1]);
            }
            return result;
        }

        private static uint ReadWord(byte[] ba, int n)
        {
            return ((uint)ba[n] << 24) | ((uint)ba[n + 1] << 16) | ((uint)ba[n + 2] << 8) | ba[n + 3];
        }

        private static void WriteWord(byte[] ba, int n, uint v)
        {
            ba[n] = (byte)(v >> 24);
            ba[n + 1] = (byte)(v >> 16);
            ba[n + 2] = (byte)(v >> 8);
            ba[n + 3] = (byte)v;
        }
    }
}
