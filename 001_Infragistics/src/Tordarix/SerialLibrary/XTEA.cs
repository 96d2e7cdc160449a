using System;

namespace Tordarix.SerialLibrary
{
    /// <summary>
    /// Standard XTEA (64-bit blocks, 128-bit key, delta 0x9E3779B9) as the serial link uses it.
    /// rounds is the cycle count of the reference code (32 there, DEFAULT_XTEA_ROUNDS here).
    /// Each 8-byte block is read as two big-endian words and deciphered on its own; a tail
    /// shorter than 8 bytes is copied unchanged. The host only ever deciphers: what it sends is
    /// passed through Decrypt and the unit enciphers it back, and what the unit sends it
    /// enciphered.
    /// </summary>
    internal static class XTEA
    {
        private const uint DELTA = 0x9E3779B9;

        public static byte[] Decrypt(uint rounds, byte[] data, uint[] key)
        {
            byte[] result = (byte[])data.Clone();
            for (int n = 0; n + 8 <= result.Length; n += 8)
            {
                uint v0 = ReadWord(result, n), v1 = ReadWord(result, n + 4);
                uint sum = unchecked(DELTA * rounds);
                for (uint i = 0; i < rounds; i++)
                {
                    v1 -= (((v0 << 4) ^ (v0 >> 5)) + v0) ^ (sum + key[(sum >> 11) & 3]);
                    sum -= DELTA;
                    v0 -= (((v1 << 4) ^ (v1 >> 5)) + v1) ^ (sum + key[sum & 3]);
                }
                WriteWord(result, n, v0);
                WriteWord(result, n + 4, v1);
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
